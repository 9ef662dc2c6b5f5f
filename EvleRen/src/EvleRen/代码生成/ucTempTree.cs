/*
 * Shows the current project's template library as a tree and lets the user edit it. Root node 0
 * stands for the library, and each level-1 child is one .mst file found in the library's MstPath
 * folder. RefreshTemplate rebuilds the tree from that folder listing and from the group loaded
 * from _MST.xml, and leaves the group in tg and its path in mstListFile. The menu handlers read
 * the selected node's TempRecord tag, change tg.LsTempRecord, save the group and announce a
 * Templates change through PluginMsg. A node's image index doubles as its state: 3 marks a file
 * listed in the group and 4 a file outside it. Opening and selecting files are passed to FrmMain
 * as posted messages.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using EvleRen.Common;
using DevExpress.XtraBars;
using EvleRen.ProjectManage;
using System.IO;

namespace EvleRen.代码生成
{
    /// <summary>
    /// 模板树
    /// </summary>
    public class ucTempTree : UserControl
    {
        /// <summary>
        /// When true, RefreshTemplate adds a second root listing the templates from the
        /// application's own S_系统模板 folder after the library root.
        /// </summary>
        private bool showSystem;
        /// <summary>
        /// Group loaded from _MST.xml by RefreshTemplate; it stays null until a load succeeds.
        /// Include, remove, delete and properties all change its LsTempRecord and write it back.
        /// </summary>
        private TempGroup tg;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ImageList imageList1;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.Bar bar1;
        private DevExpress.XtraBars.BarButtonItem btnRefresh;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private System.Windows.Forms.ImageList imageList2;
        private DevExpress.XtraBars.BarButtonItem barButtonItem1;
        private System.Windows.Forms.Panel panel1;
        private DevExpress.XtraEditors.LabelControl labelControl14;
        private DevExpress.XtraEditors.LabelControl lbInfo;
        /// <summary>
        /// Level 0 holds the roots and level 1 the template files; most handlers act only on
        /// level-1 nodes and read their Tag as a TempRecord.
        /// </summary>
        private DevExpress.Utils.Design.DXTreeView tvTemp;
        private System.Windows.Forms.ContextMenuStrip cmTemple;
        private System.Windows.Forms.ToolStripMenuItem iOpen;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem3;
        private System.Windows.Forms.ToolStripMenuItem iProp;
        private System.Windows.Forms.ContextMenuStrip cmMng;
        private System.Windows.Forms.ToolStripMenuItem iMng;
        private System.Windows.Forms.ToolStripMenuItem iDir;
        private System.Windows.Forms.ToolStripMenuItem iMDir;
        private System.Windows.Forms.ToolStripMenuItem iNewTemp;
        private System.Windows.Forms.ToolStripMenuItem iInclude;
        private System.Windows.Forms.ToolStripMenuItem iRemoved;
        private System.Windows.Forms.ToolStripMenuItem iDelete;
        /// <summary>
        /// Check-style toolbar button that starts Down; while it is down, .mst files missing from
        /// the group are still listed, with image 4.
        /// </summary>
        private DevExpress.XtraBars.BarButtonItem bAll;
        private System.Windows.Forms.ToolStripMenuItem iRename;

        /// <summary>
        /// 构造函数
        /// </summary>
        public ucTempTree()
        {
            // The subscription comes after InitializeComponent because the handler rebuilds
            // tvTemp, which must already exist.
            InitializeComponent();

            //资源管理器项目变更信息
            PluginMsg.PluginMsgInstance.ProjectInfoChanged += new ProjectInfoChangedHandler(PluginMsgInstance_ProjectInfoChanged);
        }

        /// <summary>
        /// Full path of _MST.xml inside MstPath, set by RefreshTemplate; iProp_Click saves the
        /// group back to this path.
        /// </summary>
        private string mstListFile = string.Empty;//模板信息文件
        /// <summary>
        /// 加载
        /// </summary>
        private void ucTempTree_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// 来自其他插件的变更
        /// </summary>
        private void PluginMsgInstance_ProjectInfoChanged(object sender, ProjectChangedEventArgs e)
        {
            // All, DataBase and Templates rebuild the tree; Schema, Empty and DataBaseSetting
            // leave it as it is.
            switch (e.Type)
            {
                case emMessageType.All:
                case emMessageType.DataBase:
                    RefreshTemplate();
                    break;
                case emMessageType.Templates:
                    RefreshTemplate();
                    break;
                case emMessageType.Schema:
                case emMessageType.Empty:
                case emMessageType.DataBaseSetting:
                    break;
            }
        }

        /// <summary>
        /// 建立
        /// </summary>
        public void RefreshTemplate()
        {
            // With no project open, the tree is not rebuilt: the first root is relabelled as
            // empty, loses its children and its menu, and any other root is left in place.
            if (ProjectHelper.CurrentProject.ProjectName == "")
            {
                if (tvTemp.Nodes.Count != 0)
                {
                    tvTemp.Nodes[0].Text = "模板库(空)";
                    tvTemp.Nodes[0].Nodes.Clear();
                    tvTemp.Nodes[0].ContextMenuStrip = null;
                }
                return;
            }
            // Clears every root, including the designer's 系统模板 node, so a second root exists
            // afterwards only if showSystem adds it again.
            tvTemp.Nodes.Clear();

            #region 库
            // The root carries cmMng (add template, manage, open folder), while file nodes get
            // cmTemple.
            TreeNode root = tvTemp.Nodes.Add("模板库:");
            root.ContextMenuStrip = cmMng;

            // With no architecture loaded, only a warning is written to the main form's message
            // line and the root stays as "模板库:" with no children.
            if (ProjectHelper.Instance.CurrProjectArchitec == null)
            {
                if (ProjectHelper.CurrentProject.ProjectName != "")
                {
                    FrmMain.Instance.MsgLineInfo("[警告] 不存在模板库 \"" + ProjectHelper.CurrentProject.ProjectArchitecture + "\"", true);
                }
            }
            else
            {
                // lbInfo sits in panel1, which the designer leaves hidden.
                lbInfo.Text = ProjectHelper.Instance.CurrProjectArchitec.TemplateName;
                #region 添加新模块

                string TempDirectory = ProjectHelper.Instance.CurrProjectArchitec.MstPath;
                mstListFile = Path.Combine(TempDirectory, "_MST.xml");

                string[] lsMstFiles = Directory.GetFiles(TempDirectory, "*.mst");

                // Without _MST.xml the method returns here, so the root keeps no children and the
                // system-template section is skipped.
                if (!File.Exists(mstListFile)) { return; }

                try
                {
                    this.tvTemp.Nodes[0].Nodes.Clear();

                    this.tvTemp.Nodes[0].Text = ProjectHelper.Instance.CurrProjectArchitec.TemplateName ;
                    // Image 2 is folder.png in imageList2; 3 is mst.png and 4 is mst_1.png.
                    this.tvTemp.Nodes[0].ImageIndex = this.tvTemp.Nodes[0].SelectedImageIndex = 2;

                    //返回模板对象
                    tg =
                    ProjectHelper.Instance.CurrentTempGroup =
                    ProjectHelper.Instance.LoadFile<TempGroup>(mstListFile);

                    // Keyed by FileName for lookup against the folder listing. If _MST.xml lists
                    // the same FileName twice, Add throws, the catch below shows the message, and
                    // the root ends up with no children.
                    Dictionary<string, TempRecord> dic = new Dictionary<string, TempRecord>();

                    // The loop runs over the group's records only to build the lookup; a record
                    // whose file is gone from the folder gets no node, because nodes come from the
                    // files.
                    foreach (TempRecord item in tg.LsTempRecord)
                    {
                        dic.Add(item.FileName, item);
                    }

                    //设置树节点 文件列表
                    foreach (string ff in lsMstFiles)
                    {
                        // A file matches only when a record's FileName equals exactly what
                        // GetShortFileName returns for its path.
                        var fName = FileHelper.GetShortFileName(ff);
                        // Example: the folder holds a.mst and b.mst and _MST.xml lists only a.mst;
                        // a.mst gets image 3 and its record as Tag, while b.mst appears with image
                        // 4 only when bAll is down.
                        if (dic.ContainsKey(fName))
                        {
                            //已加入模板库
                            TreeNode tn = new TreeNode();
                            // The Tag is the very record object inside tg, so later List.Remove
                            // calls on tg.LsTempRecord find it.
                            TempRecord tr1 = dic[fName];
                            tn.Text = tr1.FileName;
                            tn.ContextMenuStrip = cmTemple;
                            tn.ImageIndex = tn.SelectedImageIndex = 3;
                            tn.Tag = tr1;
                            this.tvTemp.Nodes[0].Nodes.Add(tn);
                        }
                        else
                        {
                            //未加入模板库
                            if (this.bAll.Down)
                            {
                                TreeNode tn = new TreeNode();
                                // The placeholder record is not added to tg, and only its FileName
                                // is set; it joins the group only through iInclude_Click.
                                TempRecord tr1 = new TempRecord();
                                tr1.FileName = fName;
                                tn.Text = tr1.FileName;
                                tn.ContextMenuStrip = cmTemple;
                                tn.ImageIndex = tn.SelectedImageIndex = 4;
                                tn.Tag = tr1;
                                this.tvTemp.Nodes[0].Nodes.Add(tn);
                            }
                        }
                    }
                    // Expands the root so the file nodes are visible straight after every rebuild.
                    this.tvTemp.Nodes[0].ExpandAll();
                }
                catch (Exception ex)
                {
                    // A failure while loading or matching is reported in a dialog, and the rest of
                    // the method still runs.
                    MessageHelper.MessageError(ex.Message);
                }
                #endregion
            }
            #endregion
            #region 系统模板
            // Because the tree was cleared above, the root added here is at index 1 and starts
            // empty, so its children are filled from the application folder's own _MST.xml.
            if (showSystem)
            {
                root = tvTemp.Nodes.Add("系统模板");
                if (tvTemp.Nodes[1].Nodes.Count == 0)
                {
                    string mstList1 = System.Windows.Forms.Application.StartupPath + "\\S_系统模板\\MST\\_MST.xml";
                    var tg1 = ProjectHelper.Instance.LoadFile<TempGroup>(mstList1);
                    foreach (TempRecord item in tg1.LsTempRecord)
                    {
                        TreeNode tn = new TreeNode();
                        // These nodes are labelled "Alise<FileName>" and use image 3 and the same
                        // cmTemple menu as library files.
                        tn.Text = item.Alise + "<" + item.FileName + ">";
                        tn.ContextMenuStrip = cmTemple;
                        tn.ImageIndex = tn.SelectedImageIndex = 3;
                        tn.Tag = item;
                        this.tvTemp.Nodes[1].Nodes.Add(tn);
                    }
                }
            }
            #endregion
        }

        /// <summary>
        /// 刷新
        /// </summary>
        private void btnRefresh_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // The toolbar refresh refuses with a notice when no project is open, whereas
            // RefreshTemplate itself just blanks the root in that case.
            if (string.IsNullOrEmpty(ProjectHelper.CurrentProject.ProjectName))
            { MessageHelper.MessageInfo("请先新建或打开项目"); return; }
            RefreshTemplate();
        }
        /// <summary>
        /// 建立
        /// </summary>
        public void BuildTree()
        {
            // Same as RefreshTemplate; kept as a second public entry point.
            RefreshTemplate();
        }

        /// <summary>
        /// 显示模板管理
        /// </summary>
        protected void OpenMSTmanage()
        {
            // Reads CurrProjectArchitec without a null check, so a library must be loaded first.
            FrmMain.Instance.PostMessage(new MessageTemplateMng(ProjectHelper.Instance.CurrProjectArchitec.TemplateName));
        }

        /// <summary>
        /// 模板管理
        /// </summary>
        private void barButtonItem1_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            OpenMSTmanage();
        }

        /// <summary>
        /// 双击，开启模板文件
        /// </summary>
        private void tvTemp_DoubleClick(object sender, EventArgs e)
        {
            DouClick();
        }

        /// <summary>
        /// 管理模板
        /// </summary>
        private void iMng_Click(object sender, EventArgs e)
        {
            OpenMSTmanage();
        }

        /// <summary>
        /// 属性
        /// </summary>
        private void iProp_Click(object sender, EventArgs e)
        {
            // MouseDown selects the right-clicked node first, so this is the node whose menu was
            // opened.
            TreeNode tn = tvTemp.SelectedNode;
            FrmTmplateNew frm = new FrmTmplateNew();
            frm.TempGroup = tg;
            frm.TempRecord = (TempRecord)tn.Tag;
            if (frm.ShowDialog() == DialogResult.OK)
            {
                // On OK the whole group is written to mstListFile and the tree is rebuilt from
                // disk.
                ProjectHelper.Instance.SaveFile<TempGroup>(tg, mstListFile);
                RefreshTemplate();
            }
        }

        /// <summary>
        /// 选中节点
        /// </summary>
        private void tvTemp_MouseDown(object sender, MouseEventArgs e)
        {
            // A right click moves the selection to the node under the pointer; without this, menu
            // actions would act on whichever node was selected before.
            if (e.Button == MouseButtons.Right)
            {
                TreeNode node = tvTemp.GetNodeAt(e.X, e.Y);
                if (node != null)
                {
                    tvTemp.SelectedNode = node;
                }
            }
            //如果鼠标左键按下的是当前选定的节点则使该节点处于可编辑状态，进入节点Label文本的编辑状态
            if (e.Button == MouseButtons.Left)
            {
                // A left click on the node that is already selected turns on LabelEdit so that a
                // second click edits its text; AfterLabelEdit turns it off again.
                TreeNode CurrentNode = tvTemp.GetNodeAt(e.X, e.Y);

                if (CurrentNode != null && CurrentNode.IsSelected && !tvTemp.LabelEdit)
                {
                    tvTemp.LabelEdit = true;
                }
            }
        }
        private void tvTemp_MouseUp(object sender, MouseEventArgs e)
        {
        }

        /// <summary>
        /// 打开文件
        /// </summary>
        private void iOpen_Click(object sender, EventArgs e)
        {
            DouClick();
        }
        /// <summary>
        /// Shared by double-click and the Edit menu item; root nodes are ignored.
        /// </summary>
        private void DouClick()
        {
            #region 如果已经打开，转到指定窗口
            TreeNode tn = tvTemp.SelectedNode;
            if (tn.Level == 1)
            {
                TempRecord tr1 = tn.Tag as TempRecord;
                // The path is plain string joining, so MstPath must end with a separator: "D:\T\"
                // plus "a.mst" gives "D:\T\a.mst".
                string strFile = ProjectHelper.Instance.CurrProjectArchitec.MstPath + tr1.FileName;
                FrmMain.Instance.PostMessage(new BaseMessage(MessageType.TemplateFileOpen, strFile));
            }
            #endregion
        }

        /// <summary>
        /// 文件目录
        /// </summary>
        private void iDir_Click(object sender, EventArgs e)
        {
            // Explorer's /select switch opens the parent of MstPath with the library folder
            // highlighted.
            System.Diagnostics.Process.Start("explorer", "/select,\"" + ProjectHelper.Instance.CurrProjectArchitec.MstPath.TrimEnd('\\') + "\"");
        }

        /// <summary>
        /// 菜单：打开目录
        /// </summary>
        private void iMDir_Click(object sender, EventArgs e)
        {
            TreeNode tn = tvTemp.SelectedNode;
            if (tn.Level == 1)
            {
                TempRecord tr1 = tn.Tag as TempRecord;
                var strFile = ProjectHelper.Instance.CurrProjectArchitec.MstPath + tr1.FileName;
                // Opens the library folder with this template file highlighted.
                System.Diagnostics.Process.Start("explorer", "/select,\"" + strFile + "\"");
            }
        }

        /// <summary>
        /// 添加新模板
        /// </summary>
        private void iNewTemp_Click(object sender, EventArgs e)
        {
            FrmTempFileNew frm = new FrmTempFileNew();
            // The dialog gets the current architecture; on OK the new file is opened for editing
            // first and then given a node.
            frm.DefaultDataBase = ProjectHelper.Instance.CurrProjectArchitec;
            if (frm.ShowDialog() == DialogResult.OK)
            {
                FrmMain.Instance.PostMessage(new BaseMessage(MessageType.TemplateFileOpen, frm.FullFileName));
                // The new file is not added to tg; it shows as outside the group until included.
                TemplateAddNewNode(frm.FullFileName);
            }
        }
        /// <summary>
        /// 新模板 添加节点
        /// </summary>
        /// <param name="filename"></param>
        private void TemplateAddNewNode(string filename)
        {
            TreeNode tn = new TreeNode();
            TempRecord tr1 = new TempRecord();
            // Unlike nodes built by RefreshTemplate, this record also keeps the full path in
            // FullFileName.
            tr1.FileName = Path.GetFileName(filename);
            tr1.FullFileName = filename;
            tn.Text = tr1.FileName;
            tn.ContextMenuStrip = cmTemple;
            tn.ImageIndex = tn.SelectedImageIndex = 4;
            tn.Tag = tr1;
            // The node is appended whatever bAll's state is.
            this.tvTemp.Nodes[0].Nodes.Add(tn);
            // Setting SelectedNode fires AfterSelect, which posts a TemplateChangeView message for
            // the new file.
            tvTemp.SelectedNode = tn;
        }

        /// <summary>
        /// 添加到模板库
        /// </summary>
        private void iInclude_Click(object sender, EventArgs e)
        {
            // Only reachable on image-4 nodes, because cmTemple_Opening hides this item otherwise;
            // this prevents the same record from being added to tg twice.
            TreeNode tn = tvTemp.SelectedNode;
            FrmTmplateNew frm = new FrmTmplateNew();
            frm.State = emState.Add;
            frm.TempGroup = tg;
            frm.TempRecord = (TempRecord)tn.Tag;
            if (frm.ShowDialog() == DialogResult.OK)
            {
                // On OK the node is switched to the listed state, image 3, before the group is
                // saved to MstFileName and the change is announced.
                tn.ImageIndex = tn.SelectedImageIndex = 3;
                SetTextName(tn, frm.TempRecord);
                tg.LsTempRecord.Add(frm.TempRecord);
                ProjectHelper.Instance.SaveFile<TempGroup>(tg, ProjectHelper.Instance.CurrProjectArchitec.MstFileName);

                PluginMsg.PluginMsgInstance.OnProjectInfoChanged(ProjectHelper.CurrentProject, emMessageType.Templates);
            }
        }

        private void SetTextName(TreeNode td, TempRecord tr)
        {
            // Example: Alise "Model" with FileName "a.mst" gives "Model<a.mst>".
            td.Text = tr.Alise + "<" + tr.FileName + ">";
        }

        /// <summary>
        /// 从模板库中移出
        /// </summary>
        private void iRemoved_Click(object sender, EventArgs e)
        {
            // The user confirms first; declining leaves both the tree and the group untouched.
            if (!MessageHelper.MessageAsk(string.Format("\"{0}\"将排除到模板库外。", tvTemp.SelectedNode.Text)))
            { return; }
            try
            {
                TreeNode tn = tvTemp.SelectedNode;
                TempRecord tr = tn.Tag as TempRecord;
                tn.ImageIndex = tn.SelectedImageIndex = 4;
                // The node stays in the tree as a file outside the group, with image 4, so it can
                // be included again.
                tn.Text = "<" + tr.FileName + ">";
                // List.Remove compares with Equals; for nodes built from the group, the Tag is the
                // same object held in the list.
                tg.LsTempRecord.Remove(tr);
                ProjectHelper.Instance.SaveFile<TempGroup>(tg, ProjectHelper.Instance.CurrProjectArchitec.MstFileName);

                PluginMsg.PluginMsgInstance.OnProjectInfoChanged(ProjectHelper.CurrentProject, emMessageType.Templates);
            }
            catch (Exception ex)
            {
                MessageHelper.MessageError(ex.Message);
            }
        }
        /// <summary>
        /// 删除模板文件
        /// </summary>
        private void iDelete_Click(object sender, EventArgs e)
        {
            // Also reached from the Delete key.
            if (!MessageHelper.MessageAsk(string.Format("\"{0}\"将排除将永久性删除。", tvTemp.SelectedNode.Text)))
            { return; }
            try
            {
                TreeNode tn = tvTemp.SelectedNode;
                TempRecord tr = tn.Tag as TempRecord;

                //删除
                File.Delete(ProjectHelper.Instance.CurrProjectArchitec.MstPath + tr.FileName);
                //排除
                tg.LsTempRecord.Remove(tr);
                tn.Parent.Nodes.Remove(tn);

                // The group is saved only after the file and the node are gone.
                ProjectHelper.Instance.SaveFile<TempGroup>(tg, ProjectHelper.Instance.CurrProjectArchitec.MstFileName);
                PluginMsg.PluginMsgInstance.OnProjectInfoChanged(ProjectHelper.CurrentProject, emMessageType.Templates);
            }
            catch (Exception ex)
            {
                MessageHelper.MessageError(ex.Message);
            }
        }

        private void bCheck_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Rebuilds so that bAll's new state decides whether unlisted files appear.
            RefreshTemplate();
        }

        /// <summary>
        /// 即将打开菜单
        /// </summary>
        private void cmTemple_Opening(object sender, CancelEventArgs e)
        {
            if (tvTemp.SelectedNode == null) { return; }
            // The image index is the only inclusion flag read here; any other index leaves both
            // items as they were last set.
            if (tvTemp.SelectedNode.ImageIndex == 4)
            { iInclude.Visible = true; iRemoved.Visible = false; }
            else if (tvTemp.SelectedNode.ImageIndex == 3)
            { iInclude.Visible = false; iRemoved.Visible = true; }
        }

        /// <summary>
        /// Also fires on programmatic selection, as in TemplateAddNewNode and the right-click
        /// handling in MouseDown.
        /// </summary>
        private void tvTemp_AfterSelect(object sender, TreeViewEventArgs e)
        {
            if (tvTemp.SelectedNode == null) { return; }
            #region 如果已经打开，转到指定窗口
            TreeNode tn = tvTemp.SelectedNode;
            if (tn.Level == 1)
            {
                TempRecord tr1 = tn.Tag as TempRecord;
                string strFile = ProjectHelper.Instance.CurrProjectArchitec.MstPath + tr1.FileName;
                // Selection only asks FrmMain to switch the view to this file; opening it needs a
                // double-click or the Edit item.
                FrmMain.Instance.PostMessage(new BaseMessage(MessageType.TemplateChangeView, strFile));
            }
            #endregion
        }

        /// <summary>
        /// 模板名称-重命名
        /// </summary>
        private void iRename_Click(object sender, EventArgs e)
        {
            if (tvTemp.SelectedNode == null) { return; }
            TreeNode tn = tvTemp.SelectedNode;
            if (tn.Level == 1)
            {
                //重命名
                tvTemp.LabelEdit = true;
                // BeginEdit throws unless LabelEdit is already true, hence the order of these two
                // steps.
                tvTemp.SelectedNode.BeginEdit();
            }
        }
        private void tvTemp_BeforeLabelEdit(object sender, NodeLabelEditEventArgs e)
        {
            TreeNode tn = tvTemp.SelectedNode;
            // Only level-1 file nodes may be renamed; the roots keep their text.
            if (tn.Level != 1)
            { e.CancelEdit = true; }
        }
        private void tvTemp_BeforeSelect(object sender, TreeViewCancelEventArgs e)
        {
        }
        private void tvTemp_AfterLabelEdit(object sender, NodeLabelEditEventArgs e)
        {
            // Label is null when the user cancels or leaves the text unchanged, and then only
            // LabelEdit is reset.
            if (e.Label != null)
            {
                TreeNode td = e.Node;
                var v = td.Tag as TempRecord;
                // Typing back the same name is treated as no change and the file is not touched.
                if (e.Label == v.FileName)
                { e.CancelEdit = true; return; }

                var oldPath = v.FullFileName;

                // The new name is used as typed, extension included. Example: FullFileName
                // "D:\T\a.mst" with label "b.mst" gives "D:\T\b.mst".
                var newPath =Path.Combine(Path.GetDirectoryName(v.FullFileName),e.Label);

                // An existing target is refused before any move, so no file is overwritten.
                if (File.Exists(newPath))
                {
                    //文件已存在
                    MessageHelper.MessageInfo("已经存在名为" + e.Label + "的文件.");
                    e.CancelEdit = true;
                    tvTemp.LabelEdit = false;
                    return;
                }
                try
                {
                    File.Move(oldPath, newPath);
                    // A template of the library keeps its record under the new name.
                    if (tg.LsTempRecord.Contains(v))
                    {
                        v.FileName = e.Label;
                        ProjectHelper.Instance.SaveFile<TempGroup>(tg, ProjectHelper.Instance.CurrProjectArchitec.MstFileName);
                        PluginMsg.PluginMsgInstance.OnProjectInfoChanged(ProjectHelper.CurrentProject, emMessageType.Templates);
                    }
                    // The tree is rebuilt from the files on disk, so the list shows the renamed
                    // file.
                    RefreshTemplate();
                }
                catch (Exception ee)
                {
                    MessageHelper.MessageWarnning(ee.Message, "重命名失败");
                    e.CancelEdit = true;
                }
            }
            // Switches editing off so that ordinary clicks don't start a rename; MouseDown turns
            // it on again only when the selected node is clicked.
            tvTemp.LabelEdit = false;
            return;
        }


        /// <summary>
        /// 键盘事件
        /// </summary>
        private void tvTemp_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.F2:
                    iRename_Click(this, null);
                    break;
                case Keys.Delete:
                    // While LabelEdit is on, Delete is left to the label editor instead of
                    // deleting the file.
                    if (this.tvTemp.SelectedNode != null && tvTemp.LabelEdit) 
                    {  return; }
                    // The handlers don't use their event arguments, so null is passed.
                    iDelete_Click(this, null);
                    break;
            }
        }

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                // The container owns the menus, image lists and bar manager that were created with
                // it in InitializeComponent.
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer setup. The tree starts with two roots, "模板库:" and "系统模板", until the first
        /// rebuild, and bAll starts Down. imageList2 supplies the tree images and bar icons by
        /// index, panel1 starts hidden, and the tree events are wired to the handlers above.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucTempTree));
            System.Windows.Forms.TreeNode treeNode1 = new System.Windows.Forms.TreeNode("模板库:", 2, 2);
            System.Windows.Forms.TreeNode treeNode2 = new System.Windows.Forms.TreeNode("系统模板", 2, 2);
            this.cmMng = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.iNewTemp = new System.Windows.Forms.ToolStripMenuItem();
            this.iMng = new System.Windows.Forms.ToolStripMenuItem();
            this.iDir = new System.Windows.Forms.ToolStripMenuItem();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.bar1 = new DevExpress.XtraBars.Bar();
            this.btnRefresh = new DevExpress.XtraBars.BarButtonItem();
            this.bAll = new DevExpress.XtraBars.BarButtonItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.imageList2 = new System.Windows.Forms.ImageList(this.components);
            this.barButtonItem1 = new DevExpress.XtraBars.BarButtonItem();
            this.panel1 = new System.Windows.Forms.Panel();
            this.lbInfo = new DevExpress.XtraEditors.LabelControl();
            this.labelControl14 = new DevExpress.XtraEditors.LabelControl();
            this.tvTemp = new DevExpress.Utils.Design.DXTreeView();
            this.cmTemple = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.iOpen = new System.Windows.Forms.ToolStripMenuItem();
            this.iInclude = new System.Windows.Forms.ToolStripMenuItem();
            this.iRemoved = new System.Windows.Forms.ToolStripMenuItem();
            this.iDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripSeparator();
            this.iProp = new System.Windows.Forms.ToolStripMenuItem();
            this.iMDir = new System.Windows.Forms.ToolStripMenuItem();
            this.iRename = new System.Windows.Forms.ToolStripMenuItem();
            this.cmMng.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            this.panel1.SuspendLayout();
            this.cmTemple.SuspendLayout();
            this.SuspendLayout();
            // 
            // cmMng
            // 
            this.cmMng.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.iNewTemp,
            this.iMng,
            this.iDir});
            this.cmMng.Name = "cmServer";
            this.cmMng.Size = new System.Drawing.Size(139, 70);
            // 
            // iNewTemp
            // 
            this.iNewTemp.Image = global::EvleRen.代码生成.Properties.Resources.mst;
            this.iNewTemp.Name = "iNewTemp";
            this.iNewTemp.Size = new System.Drawing.Size(138, 22);
            this.iNewTemp.Text = "添加模板(&A)";
            this.iNewTemp.Click += new System.EventHandler(this.iNewTemp_Click);
            // 
            // iMng
            // 
            this.iMng.Name = "iMng";
            this.iMng.Size = new System.Drawing.Size(138, 22);
            this.iMng.Text = "模板管理(&M)";
            this.iMng.Click += new System.EventHandler(this.iMng_Click);
            // 
            // iDir
            // 
            this.iDir.Image = global::EvleRen.代码生成.Properties.Resources.folder;
            this.iDir.Name = "iDir";
            this.iDir.Size = new System.Drawing.Size(138, 22);
            this.iDir.Text = "打开目录(&O)";
            this.iDir.Click += new System.EventHandler(this.iDir_Click);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Magenta;
            this.imageList1.Images.SetKeyName(0, "");
            this.imageList1.Images.SetKeyName(1, "");
            this.imageList1.Images.SetKeyName(2, "");
            // 
            // barManager1
            // 
            this.barManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.bar1});
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.Images = this.imageList2;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.btnRefresh,
            this.barButtonItem1,
            this.bAll});
            this.barManager1.MaxItemId = 7;
            // 
            // bar1
            // 
            this.bar1.BarName = "Custom 2";
            this.bar1.CanDockStyle = DevExpress.XtraBars.BarCanDockStyle.Top;
            this.bar1.DockCol = 0;
            this.bar1.DockRow = 0;
            this.bar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.bar1.FloatLocation = new System.Drawing.Point(70, 177);
            this.bar1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.btnRefresh, DevExpress.XtraBars.BarItemPaintStyle.Standard),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.bAll, DevExpress.XtraBars.BarItemPaintStyle.Standard)});
            this.bar1.OptionsBar.AllowQuickCustomization = false;
            this.bar1.OptionsBar.DrawDragBorder = false;
            this.bar1.OptionsBar.RotateWhenVertical = false;
            this.bar1.Text = "Custom 2";
            // 
            // btnRefresh
            // 
            this.btnRefresh.Id = 0;
            this.btnRefresh.ImageIndex = 0;
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnRefresh_ItemClick);
            // 
            // bAll
            // 
            this.bAll.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.bAll.Caption = "显示";
            this.bAll.Down = true;
            this.bAll.Id = 6;
            this.bAll.ImageIndex = 1;
            this.bAll.Name = "bAll";
            this.bAll.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bCheck_ItemClick);
            // 
            // imageList2
            // 
            this.imageList2.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList2.ImageStream")));
            this.imageList2.TransparentColor = System.Drawing.Color.Magenta;
            this.imageList2.Images.SetKeyName(0, "");
            this.imageList2.Images.SetKeyName(1, "");
            this.imageList2.Images.SetKeyName(2, "folder.png");
            this.imageList2.Images.SetKeyName(3, "mst.png");
            this.imageList2.Images.SetKeyName(4, "mst_1.png");
            // 
            // barButtonItem1
            // 
            this.barButtonItem1.Caption = "模板管理";
            this.barButtonItem1.Id = 1;
            this.barButtonItem1.Name = "barButtonItem1";
            this.barButtonItem1.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem1_ItemClick);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.lbInfo);
            this.panel1.Controls.Add(this.labelControl14);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 26);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(198, 28);
            this.panel1.TabIndex = 5;
            this.panel1.Visible = false;
            // 
            // lbInfo
            // 
            this.lbInfo.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.lbInfo.Appearance.Options.UseFont = true;
            this.lbInfo.Location = new System.Drawing.Point(83, 6);
            this.lbInfo.Name = "lbInfo";
            this.lbInfo.Size = new System.Drawing.Size(0, 14);
            this.lbInfo.TabIndex = 29;
            // 
            // labelControl14
            // 
            this.labelControl14.Location = new System.Drawing.Point(3, 6);
            this.labelControl14.Name = "labelControl14";
            this.labelControl14.Size = new System.Drawing.Size(72, 14);
            this.labelControl14.TabIndex = 28;
            this.labelControl14.Text = "当前模板库：";
            // 
            // tvTemp
            // 
            this.tvTemp.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tvTemp.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tvTemp.ImageIndex = 0;
            this.tvTemp.ImageList = this.imageList2;
            this.tvTemp.Location = new System.Drawing.Point(0, 54);
            this.tvTemp.Name = "tvTemp";
            treeNode1.ImageIndex = 2;
            treeNode1.Name = "节点0";
            treeNode1.SelectedImageIndex = 2;
            treeNode1.Text = "模板库:";
            treeNode2.ImageIndex = 2;
            treeNode2.Name = "节点0";
            treeNode2.SelectedImageIndex = 2;
            treeNode2.Text = "系统模板";
            this.tvTemp.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
            treeNode1,
            treeNode2});
            this.tvTemp.SelectedImageIndex = 0;
            this.tvTemp.SelectionMode = DevExpress.Utils.Design.DXTreeSelectionMode.MultiSelectChildrenSameBranch;
            this.tvTemp.Size = new System.Drawing.Size(198, 289);
            this.tvTemp.TabIndex = 6;
            this.tvTemp.AfterLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this.tvTemp_AfterLabelEdit);
            this.tvTemp.DoubleClick += new System.EventHandler(this.tvTemp_DoubleClick);
            this.tvTemp.MouseUp += new System.Windows.Forms.MouseEventHandler(this.tvTemp_MouseUp);
            this.tvTemp.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvTemp_AfterSelect);
            this.tvTemp.MouseDown += new System.Windows.Forms.MouseEventHandler(this.tvTemp_MouseDown);
            this.tvTemp.BeforeLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this.tvTemp_BeforeLabelEdit);
            this.tvTemp.BeforeSelect += new System.Windows.Forms.TreeViewCancelEventHandler(this.tvTemp_BeforeSelect);
            this.tvTemp.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tvTemp_KeyDown);
            // 
            // cmTemple
            // 
            this.cmTemple.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.iOpen,
            this.iInclude,
            this.iRemoved,
            this.iDelete,
            this.toolStripMenuItem3,
            this.iProp,
            this.iMDir,
            this.iRename});
            this.cmTemple.Name = "cmServer";
            this.cmTemple.Size = new System.Drawing.Size(171, 164);
            this.cmTemple.Opening += new System.ComponentModel.CancelEventHandler(this.cmTemple_Opening);
            // 
            // iOpen
            // 
            this.iOpen.Name = "iOpen";
            this.iOpen.Size = new System.Drawing.Size(170, 22);
            this.iOpen.Text = "编辑模板(&E)";
            this.iOpen.Click += new System.EventHandler(this.iOpen_Click);
            // 
            // iInclude
            // 
            this.iInclude.Name = "iInclude";
            this.iInclude.Size = new System.Drawing.Size(170, 22);
            this.iInclude.Text = "包含到模板库中(&I)";
            this.iInclude.Click += new System.EventHandler(this.iInclude_Click);
            // 
            // iRemoved
            // 
            this.iRemoved.Name = "iRemoved";
            this.iRemoved.Size = new System.Drawing.Size(170, 22);
            this.iRemoved.Text = "移除模板(&R)";
            this.iRemoved.Click += new System.EventHandler(this.iRemoved_Click);
            // 
            // iDelete
            // 
            this.iDelete.Name = "iDelete";
            this.iDelete.Size = new System.Drawing.Size(170, 22);
            this.iDelete.Text = "删除项(&D)";
            this.iDelete.Click += new System.EventHandler(this.iDelete_Click);
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            this.toolStripMenuItem3.Size = new System.Drawing.Size(167, 6);
            // 
            // iProp
            // 
            this.iProp.Name = "iProp";
            this.iProp.Size = new System.Drawing.Size(170, 22);
            this.iProp.Text = "属性(&P)";
            this.iProp.Click += new System.EventHandler(this.iProp_Click);
            // 
            // iMDir
            // 
            this.iMDir.Name = "iMDir";
            this.iMDir.Size = new System.Drawing.Size(170, 22);
            this.iMDir.Text = "打开目录(&O)";
            this.iMDir.Click += new System.EventHandler(this.iMDir_Click);
            // 
            // iRename
            // 
            this.iRename.Name = "iRename";
            this.iRename.Size = new System.Drawing.Size(170, 22);
            this.iRename.Text = "重命名";
            this.iRename.Click += new System.EventHandler(this.iRename_Click);
            // 
            // ucTempTree
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tvTemp);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "ucTempTree";
            this.Size = new System.Drawing.Size(198, 343);
            this.Load += new System.EventHandler(this.ucTempTree_Load);
            this.cmMng.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.cmTemple.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
