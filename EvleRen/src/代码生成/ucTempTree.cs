/*
 * Builds a tree of the current project's templates by matching the .mst files in the template
 * folder against the records in the folder's _MST.xml list, and lets the user edit, include,
 * exclude, delete and locate them through context menus. RefreshTemplate rebuilds the whole tree
 * and reloads the list into tg, which the menu handlers then change and save. Each template node
 * carries its TempRecord in Tag, and its image index (3 listed, 4 unlisted) decides which menu
 * items appear. After changing the list, handlers raise ProjectInfoChanged, which this control
 * also listens to, so the tree is rebuilt from the saved file.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Common;
using System.IO;
using ProjectManage;
using System.Diagnostics;

namespace 代码生成
{
    /// <summary>
    /// 模板分组
    /// </summary>
    public partial class ucTempTree : UserControl
    {
        /// <summary>
        /// When true, RefreshTemplate adds a second root listing the records from the system
        /// template list under the startup folder.
        /// </summary>
        private bool showSystem = false;
        /// <summary>
        /// 模板清单文件路径
        /// </summary>
        private string mstListFile = string.Empty;

        /// <summary>
        /// List loaded by the last successful refresh and shared with
        /// ProjectHelper.Instance.CurrentTempGroup; null until then, and the include, exclude,
        /// delete and properties handlers use it.
        /// </summary>
        TempGroup tg = null;

        public ucTempTree()
        {
            InitializeComponent();
            // The control hears its own change notifications too, so every include, exclude or
            // delete ends in a full rebuild.
            PluginMsg.PluginMsgInstance.ProjectInfoChanged += new ProjectInfoChangedHandler(PluginMsgInstance_ProjectInfoChanged);
        }

        private void ucTempTree_Load(object sender, EventArgs e)
        {

        }

        void PluginMsgInstance_ProjectInfoChanged(object sender, ProjectChangedEventArgs e)
        {
            switch (e.Type)
            {
                // Only whole-project, database and template changes rebuild the tree;
                // DataBaseSetting changes leave it as it is.
                case emMessageType.All:
                case emMessageType.DataBase:
                    RefreshTemplate();
                    break;
                case emMessageType.DataBaseSetting:
                    break;
                case emMessageType.Templates:
                    RefreshTemplate();
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// 加载Template
        /// </summary>
        public void RefreshTemplate()
        {
            if (FrmMain.CurrentProject.ProjectName == "")
            {
                // With no project open the tree is not rebuilt: the first root is only renamed and
                // emptied, so any other root stays.
                if (tvTemp.Nodes.Count != 0)
                {
                    tvTemp.Nodes[0].Text = "模板库(空)";
                    tvTemp.Nodes[0].Nodes.Clear();
                    tvTemp.Nodes[0].ContextMenuStrip = null;
                }
                return;
            }

            tvTemp.Nodes.Clear();
            TreeNode tn = tvTemp.Nodes.Add("模板库:");
            // The root gets the manager menu while template nodes get cmTemple, so the template
            // handlers never see the root's null Tag.
            tn.ContextMenuStrip = cmMng;
            if (ProjectHelper.Instance.CurrProjectArchitec == null)
            {
                // A missing architecture leaves just the empty root and a warning in the main
                // window's message line.
                if (FrmMain.CurrentProject.ProjectName != "")
                    FrmMain.Instance.MsgLineInfo("[警告] 不存在模板库 \"" + FrmMain.CurrentProject.ProjectArchitecture + "\"", true);
            }
            else
            {
                lbInfo.Text = ProjectHelper.Instance.CurrProjectArchitec.TemplateName;
                string mstPath = ProjectHelper.Instance.CurrProjectArchitec.MstPath;

                mstListFile = Path.Combine(mstPath, "_MST.xml");
                string[] lsMstFiles = Directory.GetFiles(mstPath, "*.mst");

                // Without the list file the tree keeps an empty root and the system-template part
                // below is skipped.
                if (!File.Exists(mstListFile))
                {
                    return;
                }

                try
                {
                    tvTemp.Nodes[0].Nodes.Clear();
                    tvTemp.Nodes[0].Text = "模板库:" + ProjectHelper.Instance.CurrProjectArchitec.TemplateName;
                    tvTemp.Nodes[0].SelectedImageIndex = tvTemp.Nodes[0].ImageIndex = 2;
                    tg = ProjectHelper.Instance.CurrentTempGroup = ProjectHelper.Instance.LoadFile<TempGroup>(mstListFile);
                    Dictionary<string, TempRecord> dic = new Dictionary<string, TempRecord>();

                    // Indexes records by FileName; a duplicate FileName makes Dictionary.Add
                    // throw, and the catch below shows the error with the root already cleared.
                    foreach (TempRecord tr in tg.LsTempRecord)
                    {
                        dic.Add(tr.FileName, tr);
                    }
                    // Only files present on disk become nodes, so a listed record without its file
                    // is not shown. A file matches only if its short name equals a record's
                    // FileName under the default case-sensitive comparer.
                    foreach (string sf in lsMstFiles)
                    {
                        string fName = FileHelper.GetShortFileName(sf);
                        if (dic.ContainsKey(fName))
                        {
                            TreeNode td = new TreeNode();
                            TempRecord t2 = dic[fName];
                            // For example, a record with alias "实体" for A.mst shows as "实体<A.mst>"
                            // with image 3.
                            td.Text = t2.Alise + "<" + t2.FileName + ">";
                            td.ContextMenuStrip = cmTemple;
                            td.SelectedImageIndex = td.ImageIndex = 3;
                            td.Tag = t2;

                            tvTemp.Nodes[0].Nodes.Add(td);
                            continue;
                        }
                        // Unlisted files appear only while the check button is down, as "<B.mst>"
                        // with image 4 and a fresh record holding just FileName.
                        if (bAll.Down)
                        {
                            TreeNode td = new TreeNode();
                            TempRecord t2 = new TempRecord();
                            t2.FileName = fName;
                            td.Text = "<" + fName + ">";
                            td.ContextMenuStrip = cmTemple;
                            td.SelectedImageIndex = td.ImageIndex = 4;
                            td.Tag = t2;
                            tvTemp.Nodes[0].Nodes.Add(td);
                        }
                    }
                    tvTemp.Nodes[0].ExpandAll();
                }
                catch (Exception ex)
                {
                    MessageHelper.MessageError(ex.Message);
                }
            }

            if (showSystem)
            {
                tn = tvTemp.Nodes.Add("系统模板");
                if (tvTemp.Nodes[1].Nodes.Count == 0)
                {
                    // Unlike the project list above, load errors here go back to the caller.
                    try
                    {
                        string systemMstFile = Application.StartupPath + "\\S_系统模板\\MST\\_MST.xml";
                        TempGroup tgSystem = ProjectHelper.Instance.LoadFile<TempGroup>(systemMstFile);
                        foreach (TempRecord tr in tgSystem.LsTempRecord)
                        {
                            TreeNode td = new TreeNode();
                            td.Text = tr.Alise + "<" + tr.FileName + ">";
                            td.ContextMenuStrip = cmTemple;
                            td.SelectedImageIndex = td.ImageIndex = 3;
                            td.Tag = tr;
                            tvTemp.Nodes[1].Nodes.Add(td);
                        }
                    }
                    catch (Exception)
                    {
                        throw;
                    }
                }
            }
        }


        private void btnRefresh_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            RefreshTemplate();

        }

        /// <summary>
        /// Public entry that rebuilds the tree the same way as the refresh button.
        /// </summary>
        public void BuildTree()
        {
            RefreshTemplate();
        }

        private void barButtonItem1_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            FrmTmplateMng frm = new FrmTmplateMng();
            // Expects an architecture to be loaded; CurrProjectArchitec is dereferenced without a
            // check.
            frm.DefaultArchitec = ProjectHelper.Instance.CurrProjectArchitec.TemplateName;
            frm.ShowDialog();
        }

        private void tvTemp_DoubleClick(object sender, EventArgs e)
        {
            DouClick();
        }

        private void iMng_Click(object sender, EventArgs e)
        {
            FrmTmplateMng frm = new FrmTmplateMng();
            frm.DefaultArchitec = ProjectHelper.Instance.CurrProjectArchitec.TemplateName;
            frm.ShowDialog();
        }

        private void iProp_Click(object sender, EventArgs e)
        {
            TreeNode td = tvTemp.SelectedNode;
            FrmTmplateNew frm = new FrmTmplateNew();
            frm.TempGroup = tg;
            frm.TempRecord = (TempRecord)td.Tag;
            // The dialog edits the selected record in place, so on OK the whole shared list is
            // saved to the path found by the last refresh and the tree is rebuilt.
            if (frm.ShowDialog() == DialogResult.OK)
            {
                ProjectHelper.Instance.SaveFile<TempGroup>(tg, mstListFile);
                RefreshTemplate();
            }
        }

        private void tvTemp_MouseDown(object sender, MouseEventArgs e)
        {
            // Right-click selects the node under the cursor so menu handlers, which all read
            // SelectedNode, act on the clicked node.
            if (e.Button == MouseButtons.Right)
            {
                TreeNode t = tvTemp.GetNodeAt(e.X, e.Y);
                if (t != null)
                    tvTemp.SelectedNode = t;
            }
        }

        private void iOpen_Click(object sender, EventArgs e)
        {
            DouClick();
        }

        private void DouClick()
        {
            TreeNode td = tvTemp.SelectedNode;
            // Level 1 means a template node under a root; double-clicking a root does nothing.
            if (td.Level == 1)
            {
                TempRecord t = td.Tag as TempRecord;
                // MstPath and FileName are joined without a separator, so this works only when
                // MstPath ends with one.
                string fname = ProjectHelper.Instance.CurrProjectArchitec.MstPath + t.FileName;
                FrmMain.Instance.ShowEditExplorer("系统模板", "模板", fname);
            }
        }

        private void iDir_Click(object sender, EventArgs e)
        {
            System.Diagnostics.Process.Start("explorer", ProjectHelper.Instance.CurrProjectArchitec.MstPath);
        }

        private void iMDir_Click(object sender, EventArgs e)
        {
            TreeNode td = tvTemp.SelectedNode;
            if (td.Level == 1)
            {
                TempRecord t = td.Tag as TempRecord;
                string fname = ProjectHelper.Instance.CurrProjectArchitec.MstPath + t.FileName;
                // The /select, switch makes Explorer open the folder with the file highlighted.
                Process.Start("explorer", "/select," + fname);
            }
        }

        private void iNewTemp_Click(object sender, EventArgs e)
        {
            FrmTempFileNew frm = new FrmTempFileNew();
            frm.DefaultDataBase = ProjectHelper.Instance.CurrProjectArchitec;
            if (frm.ShowDialog() == DialogResult.OK)
            {
                // This handler does not rebuild the tree; the new file is listed on a later
                // refresh.
                FrmMain.Instance.ShowEditExplorer("系统模板", "模板", frm.FullFileName);
            }
        }

        private void iInclude_Click(object sender, EventArgs e)
        {
            TreeNode td = tvTemp.SelectedNode;
            FrmTmplateNew frm = new FrmTmplateNew();
            // Opens the dialog in Add state on the placeholder record that the refresh made for an
            // unlisted file.
            frm.State = emState.Add;
            frm.TempGroup = tg;
            frm.TempRecord = (TempRecord)td.Tag;
            if (frm.ShowDialog() == DialogResult.OK)
            {
                // Image 3 also makes the menu offer Exclude instead of Include the next time it
                // opens.
                td.ImageIndex = td.SelectedImageIndex = 3;
                SetTextName(td, frm.TempRecord);
                tg.LsTempRecord.Add(frm.TempRecord);
                ProjectHelper.Instance.SaveFile<TempGroup>(tg, ProjectHelper.Instance.CurrProjectArchitec.MstFileName);
                // Raising Templates here rebuilds this tree through its own subscription.
                PluginMsg.PluginMsgInstance.OnProjectInfoChanged(FrmMain.CurrentProject, emMessageType.Templates);
            }
        }

        private void SetTextName(TreeNode td, TempRecord tr)
        {
            td.Text = tr.Alise + "<" + tr.FileName + ">";
        }

        /// <summary>
        /// 排除到模板 tg 外(元素项还存在)
        /// </summary>
        private void iRemoved_Click(object sender, EventArgs e)
        {
            if (!MessageHelper.MessageAsk(string.Format("\"{0}\"将排除到模板库外。", tvTemp.SelectedNode.Text)))
            { return; }

            try
            {
                TreeNode td = tvTemp.SelectedNode;
                TempRecord tr = td.Tag as TempRecord;
                // The file stays on disk; after the rebuild it shows only while the check button
                // is down.
                td.ImageIndex = td.SelectedImageIndex = 4;
                td.Text = "<" + tr.FileName + ">";
                // List.Remove drops the first element equal to tr and changes nothing if none
                // matches.
                tg.LsTempRecord.Remove(tr);
                ProjectHelper.Instance.SaveFile<TempGroup>(tg, ProjectHelper.Instance.CurrProjectArchitec.MstFileName);
                PluginMsg.PluginMsgInstance.OnProjectInfoChanged(FrmMain.CurrentProject, emMessageType.Templates);
            }
            catch (Exception ex)
            {
                MessageHelper.MessageError(ex.Message);
            }
        }

        private void iDelete_Click(object sender, EventArgs e)
        {
            if (!MessageHelper.MessageAsk(string.Format("\"{0}\"将排除将永久性删除。", tvTemp.SelectedNode.Text)))
            { return; }

            try
            {
                TreeNode td = tvTemp.SelectedNode;
                TempRecord tr = td.Tag as TempRecord;
                // If the delete fails, the record stays in tg, the list is not saved and the node
                // stays.
                File.Delete(ProjectHelper.Instance.CurrProjectArchitec.MstPath + tr.FileName);
                tg.LsTempRecord.Remove(tr);
                td.Parent.Nodes.Remove(td);
                ProjectHelper.Instance.SaveFile<TempGroup>(tg, ProjectHelper.Instance.CurrProjectArchitec.MstFileName);
                PluginMsg.PluginMsgInstance.OnProjectInfoChanged(FrmMain.CurrentProject, emMessageType.Templates);
            }
            catch (Exception ex)
            {
                MessageHelper.MessageError(ex.Message);
            }
        }

        private void bCheck_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // bAll is a check-style button, so each click flips Down before this rebuild reads it.
            RefreshTemplate();
        }

        private void cmTemple_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (tvTemp.SelectedNode == null) return;
            // Image 4 marks a file outside the list and image 3 a listed one; any other index
            // keeps the previous visibility.
            if (tvTemp.SelectedNode.ImageIndex == 4)
            {
                iInclude.Visible = true;
                iRemoved.Visible = false;
            }
            else if (tvTemp.SelectedNode.ImageIndex == 3)
            {
                iInclude.Visible = false;
                iRemoved.Visible = true;
            }
        }
    }
}
