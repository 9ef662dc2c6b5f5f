/*
 * Shows the current project's tables under the 表 folder of a tree, loads a table's columns only
 * when its node is first expanded, opened or used, and starts code generation for the selected
 * table. RefreshData gives each table node a "-1" placeholder child. FillColumn replaces that
 * placeholder with column nodes and stores an EntityDefinition in the table node's Tag, read from
 * a cached .ed file in the project schema folder or built from the database. Selecting,
 * double-clicking or picking a generate item hands that EntityDefinition to the main form's editor
 * or to GenCodes. Project messages from PluginMsg trigger reloads of tables, templates or
 * connection settings, and the allowToggle flag lets a double-click open a table without toggling its
 * expansion.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Common;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraTreeList;
using System.Data;
using System.Collections;
using ProjectManage;
using DevExpress.Utils.Design;

namespace 代码生成
{
    public partial class ucDbTree : UserControl
    {
        /// <summary>
        /// One-shot flag set to false by a multi-click mouse down; the next BeforeExpand or
        /// BeforeCollapse is cancelled and sets it back to true, so a double-click does not toggle
        /// the node.
        /// </summary>
        bool allowToggle = true;

        /// <summary>
        /// 构造
        /// </summary>
        public ucDbTree()
        {
            InitializeComponent();
            // The subscription lasts until the control is disposed, so project changes raised
            // anywhere, including by SettingDB here, come back through
            // PluginMsgInstance_ProjectInfoChanged.
            PluginMsg.PluginMsgInstance.ProjectInfoChanged += new ProjectInfoChangedHandler(PluginMsgInstance_ProjectInfoChanged);
        }

        private void ucDbTree_Load(object sender, EventArgs e)
        {
            // Node layout fixed by the designer: Nodes[0] is the 数据库 root at level 0, and its
            // first child is the 表 folder at level 1, so table nodes sit at level 2 and column
            // nodes at level 3.
            tvDataBase.Nodes[0].ExpandAll();
            tvDataBase.Nodes[0].ContextMenuStrip = cmServer;
            tvDataBase.Nodes[0].Nodes[0].ContextMenuStrip = cmEntity;
            RefreshTemplate();
        }

        /// <summary>
        /// Rebuilds the two template submenus: system templates come from the system template
        /// database, and project templates come from the current template group.
        /// </summary>
        private void RefreshTemplate()
        {
            TempGroup tg = ProjectHelper.Instance.GetTGroupFromDataBase(ProjectHelper.Instance.SystemTempDataBase);
            iTableGenSql.DropDown.Items.Clear();
            foreach (TempRecord record in tg.LsTempRecord)
            {
                // Each item keeps its TempRecord in Tag and shares tempItem_Click, which reads the
                // template back from Tag when clicked.
                ToolStripItem item = new ToolStripMenuItem(record.Alise);
                item.Tag = record;
                item.Click += new EventHandler(tempItem_Click);
                iTableGenSql.DropDown.Items.Add(item);
            }
            tg = ProjectHelper.Instance.CurrentTempGroup;
            iProjecttemp.DropDown.Items.Clear();
            foreach (TempRecord record in tg.LsTempRecord)
            {
                // Project template items show the alias followed by the file name, for example
                // "实体<Entity.cs>".
                ToolStripItem item = new ToolStripMenuItem(record.Alise + "<" + record.FileName + ">");
                item.Tag = record;
                item.Click += new EventHandler(tempItem_Click);
                iProjecttemp.DropDown.Items.Add(item);
            }
        }

        /// <summary>
        /// Generates code from one template: the clicked record is wrapped in a new single-record
        /// TempGroup and run against the selected table's EntityDefinition.
        /// </summary>
        private void tempItem_Click(object sender, EventArgs e)
        {
            // Tag is still null when the table's columns were never loaded, so FillColumn is
            // called first to create the EntityDefinition.
            if (tvDataBase.SelectedNode.Tag == null)
            {
                FillColumn(tvDataBase.SelectedNode);
            }
            var item = sender as ToolStripItem;
            var rec = item.Tag as TempRecord;
            TempGroup tg = new TempGroup();
            tg.LsTempRecord.Add(rec);
            EntityDefinition ed = tvDataBase.SelectedNode.Tag as EntityDefinition;
            GenCodes.Instance.RunWorkerAsync(ed, tg);
        }

        private void PluginMsgInstance_ProjectInfoChanged(object sender, ProjectChangedEventArgs e)
        {
            // DataBaseSetting opens the connection dialog, DataBase and All reload the table list,
            // and Templates rebuilds only the generation submenus; other message types are
            // ignored.
            switch (e.Type)
            {
                case emMessageType.DataBaseSetting:
                    SettingDB();
                    break;
                case emMessageType.DataBase:
                case emMessageType.All:
                    RefreshData();
                    break;
                case emMessageType.Templates:
                    RefreshTemplate();
                    break;
            }

        }

        private void treeDB_BeforeExpand(object sender, BeforeExpandEventArgs e)
        {
            if (e.Node.Level == 1)
            {
                if (e.Node.Tag == null)
                {
                    Cursor ltempCursor = Cursor.Current;
                    Cursor.Current = Cursors.WaitCursor;
                    Cursor.Current = ltempCursor;
                }
            }
        }

        private void btnRefresh_ItemClick(object sender, ItemClickEventArgs e)
        {
            RefreshData();
        }



        /// <summary>
        /// Reloads the table list. It clears the tables when no project or connection string is
        /// set, stops early on a missing database type or a failed connection test, and shows any
        /// exception as an error message.
        /// </summary>
        private void RefreshData()
        {
            TreeNode tnTable;
            try
            {
                tnTable = tvDataBase.Nodes[0].Nodes[0];
                if (FrmMain.CurrentProject.ProjectName == string.Empty || FrmMain.CurrentProject.DBInfo.Dbconn == string.Empty)
                {
                    tnTable.Nodes.Clear();
                    return;
                }

                try
                {
                    if (string.IsNullOrEmpty(FrmMain.CurrentProject.DBInfo.Dbconn) || string.IsNullOrEmpty(FrmMain.CurrentProject.DBInfo.DbType))
                    {
                        return;
                    }

                    // The shared persistence settings are rewritten only when the project's
                    // connection string or database type differs from the current one, and the
                    // database type is changed together with it.
                    if (string.IsNullOrEmpty(Skynet.Data.PersistenceProperty.ConnectionString) || Skynet.Data.PersistenceProperty.ConnectionString !=
                                                               FrmMain.CurrentProject.DBInfo.Dbconn
                        || Skynet.Data.PersistenceProperty.DatabaseType != DBconfig.Instance.GetDatabyName(FrmMain.CurrentProject.DBInfo.DbType))
                    {
                        Skynet.Data.PersistenceProperty.ConnectionString = FrmMain.CurrentProject.DBInfo.Dbconn;
                        Skynet.Data.PersistenceProperty.DatabaseType =
                            DBconfig.Instance.GetDatabyName(FrmMain.CurrentProject.DBInfo.DbType);
                    }

                    // The connection test result also sets whether the 断开连接 menu item is enabled.
                    if (!ProjectHelper.Instance.ConntectedTest())
                    {
                        iCutConn.Enabled = false;
                        return;
                    }
                    else
                        iCutConn.Enabled = true;
                }
                catch (Exception ex)
                {
                    MessageHelper.MessageError(ex.Message);
                    return;
                }

                ArrayList lstTable = ProjectHelper.Instance.GetTables();
                tnTable = tvDataBase.Nodes[0].Nodes[0];
                tnTable.Nodes.Clear();
                foreach (string tb in lstTable)
                {
                    // Every table starts unloaded: the "-1" child gives it an expand arrow, and
                    // BeforeExpand, DoubleClick and iGenCode_Click check for this exact
                    // placeholder before calling FillColumn.
                    TreeNode node = new TreeNode(tb);
                    node.Nodes.Add("-1");
                    tnTable.Nodes.Add(node);
                    node.SelectedImageIndex = node.ImageIndex = 3;
                    node.ContextMenuStrip = cmTable;
                }
                if (tvDataBase.Nodes[0].Nodes[0].Nodes.Count > 0)
                    tvDataBase.Nodes[0].Nodes[0].Expand();
            }
            catch (Exception ex)
            {
                MessageHelper.MessageError(ex.Message);
            }
            return;
        }

        private void iOpenSetting_ItemClick(object sender, ItemClickEventArgs e)
        {
        }

        /// <summary>
        /// A right-click selects the node under the pointer, on its icon as on its label, so the
        /// context menu and AfterSelect act on that node.
        /// </summary>
        private void tvDataBase_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                var td = tvDataBase.GetNodeAt(e.Location);
                if (td != null)
                    tvDataBase.SelectedNode = td;
            }
        }

        private void iEditConn_Click(object sender, EventArgs e)
        {
            SettingDB();
        }

        /// <summary>
        /// On OK the edited connection info is saved with the project, then a DataBase message is
        /// raised, which makes this control run RefreshData through its own subscription.
        /// </summary>
        private void SettingDB()
        {
            FrmDBSet db = new FrmDBSet();
            db.DBInfo = FrmMain.CurrentProject.DBInfo;
            if (db.ShowDialog() == DialogResult.OK)
            {
                FrmMain.CurrentProject.DBInfo = db.DBInfo;
                ProjectHelper.Instance.SaveProject(FrmMain.CurrentProject);
                PluginMsg.PluginMsgInstance.OnProjectInfoChanged(FrmMain.CurrentProject, emMessageType.DataBase);
            }
            db.Dispose();
        }



        private void cmServer_Opening(object sender, CancelEventArgs e)
        {

            if (string.IsNullOrEmpty(FrmMain.CurrentProject.ProjectName))
            {
                iEditConn.Enabled = false;
                iCutConn.Enabled = false;
            }
            else
            {
                iEditConn.Enabled = true; iCutConn.Enabled = true;
            }
        }

        /// <summary>
        /// Expanding a table node for the first time loads its columns just before the tree shows
        /// them.
        /// </summary>
        private void tvDataBase_BeforeExpand(object sender, TreeViewCancelEventArgs e)
        {
            if (!allowToggle)
            {
                e.Cancel = true;
                allowToggle = true;
            }
            else
            {
                if (e.Node.Level == 2)
                {
                    if (e.Node.Nodes.Count == 1 && e.Node.Nodes[0].Text == "-1")
                    {
                        FillColumn(e.Node);
                    }
                }
            }

        }

        private void tvDataBase_BeforeCollapse(object sender, TreeViewCancelEventArgs e)
        {
            if (!allowToggle)
            {
                e.Cancel = true;
                allowToggle = true;
            }
        }

        private void iTableDef_Click(object sender, EventArgs e)
        {
            iGenCode_Click(this, null);
        }

        private void FillColumn(TreeNode td)
        {
            FillColumn(td, false);
        }

        /// <summary>
        /// When isForce is true the cached .ed file is ignored and the entity is rebuilt from the
        /// database; when the file exists but fails to load, the error is shown and the entity is
        /// rebuilt the same way.
        /// </summary>
        private void FillColumn(TreeNode td, bool isForce)
        {
            this.Cursor = Cursors.WaitCursor;
            // Clearing first removes the "-1" placeholder or old column nodes, so calling this
            // again never duplicates columns.
            td.Nodes.Clear();
            EntityDefinition ed;
            string tablename = td.Text;
            string fileName = FrmMain.CurrentProject.ProjectSchemaPath + tablename + ".ed";
            if (!isForce && System.IO.File.Exists(fileName))
            {
                try
                {
                    ed = ProjectHelper.Instance.LoadFile<EntityDefinition>(fileName);
                }
                catch (Exception ex)
                {
                    MessageHelper.MessageError("字段加载失败,原因:" + ex.Message + "\n同步数据库字段!");
                    ed = ProjectHelper.Instance.BuildEntity(tablename, TableType.数据表);
                }
            }
            else
            {
                ed = ProjectHelper.Instance.BuildEntity(tablename, TableType.数据表);
            }
            td.Tag = ed;


            TreeNode treenode;
            string ctext;

            // Columns come from the first TableDefinition only.
            foreach (Fieldex fieldex in ed.TableDefinition[0].Fields)
            {
                treenode = new TreeNode();
                treenode.Tag = fieldex;
                ctext = fieldex.Name + " (";
                if (fieldex.IsPrimary)
                {
                    treenode.ImageIndex = treenode.SelectedImageIndex = 7;
                    ctext += "PK ";
                }
                else
                    treenode.ImageIndex = treenode.SelectedImageIndex = 4;

                ctext += fieldex.DataType;
                // The length is added only when it is non-zero and below 8000, so a primary key
                // int of length 4 shows as "Id (PK int 4 NOT NULL)", while a column with length 0
                // shows no number.
                if (fieldex.Length < 8000 && fieldex.Length != 0)
                    ctext = ctext + " " + fieldex.Length;
                if (!fieldex.IsNull)
                    ctext += " NOT NULL";

                ctext += ")";
                treenode.Text = ctext;
                td.Nodes.Add(treenode);
            }
            this.Cursor = Cursors.Default;
        }



        /// <summary>
        /// Opening a table makes sure its entity is loaded, stores it as the main form's current
        /// entity and shows it in the generation editor.
        /// </summary>
        private void tvDataBase_DoubleClick(object sender, EventArgs e)
        {
            var td = tvDataBase.SelectedNode;
            if (td == null) return;
            if (tvDataBase.SelectedNode.Level == 2)
            {
                if (tvDataBase.SelectedNode.Tag == null)
                {
                    if (td.Nodes.Count == 1 && td.Nodes[0].Text == "-1")
                    {
                        FillColumn(td);
                    }
                }
                EntityDefinition ed = tvDataBase.SelectedNode.Tag as EntityDefinition;
                FrmMain.CurrentEntity = ed;
                FrmMain.Instance.ShowEditExplorer("生成", "表", ed);

            }
        }

        private void tvDataBase_MouseDown(object sender, MouseEventArgs e)
        {
            // A second click of a double-click on a node with children clears allowToggle so the expand or
            // collapse that the tree does next is cancelled; a node without children is not toggled.
            TreeNode tn = tvDataBase.GetNodeAt(e.X, e.Y);
            if (e.Clicks > 1 && tn != null && tn.Nodes.Count > 0) allowToggle = false;
        }

        /// <summary>
        /// Also runs on every selection change through AfterSelect; only table nodes at level 2
        /// open the editor, other levels do nothing.
        /// </summary>
        private void iGenCode_Click(object sender, EventArgs e)
        {
            TreeNode tn = tvDataBase.SelectedNode;
            if (tvDataBase.SelectedNode.Level == 2)
            {
                this.Cursor = Cursors.WaitCursor;
                if (tvDataBase.SelectedNode.Tag == null)
                {
                    if (tn.Nodes.Count == 1 && tn.Nodes[0].Text == "-1")
                    {
                        FillColumn(tn);
                    }
                }

                EntityDefinition ed = tvDataBase.SelectedNode.Tag as EntityDefinition;
                FrmMain.Instance.ShowEditExplorer("生成", "表", ed);
                this.Cursor = Cursors.Default;
                FrmMain.CurrentEntity = ed;

            }
        }

        /// <summary>
        /// Resyncs a table with the database: after confirmation the cached .ed file is deleted,
        /// the columns are rebuilt from the live schema with isForce, and the table is reopened
        /// through the double-click handler.
        /// </summary>
        private void iWithDB_Click(object sender, EventArgs e)
        {
            TreeNode tn = tvDataBase.SelectedNode;
            if (!MessageHelper.MessageAsk("同步数据库将会丢失相关设置信息,是否继续?")) return;
            string fileName = FrmMain.CurrentProject.ProjectSchemaPath + tn.Text + ".ed";
            System.IO.File.Delete(fileName);
            if (tvDataBase.SelectedNode.Level == 2)
            {
                FillColumn(tn, true);
                MessageHelper.MessageInfo("与数据库架构同步完成");
                tvDataBase_DoubleClick(tvDataBase, null);
            }
        }

        /// <summary>
        /// Opens the batch generation dialog modally; nothing else happens here after it closes.
        /// </summary>
        private void iMGenCode_Click(object sender, EventArgs e)
        {
            FrmGenALL frm = new FrmGenALL();
            if (frm.ShowDialog() == DialogResult.OK)
            {

            }
            frm.Dispose();
        }

        private void tvDataBase_AfterSelect(object sender, TreeViewEventArgs e)
        {
            iGenCode_Click(this, null);
        }

        /// <summary>
        /// Editing the connection needs an open project, because SettingDB reads and saves the
        /// current project's database info.
        /// </summary>
        private void btnConnedit_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (string.IsNullOrEmpty(FrmMain.CurrentProject.ProjectName))
            {
                MessageHelper.MessageInfo("请先新建或打开项目");
                return;
            }
            SettingDB();
        }
    }
}
