/*
 * A side-panel user control that shows the current project's database as a tree. The root holds
 * fixed folder nodes, and only the first folder is filled with table names. Each table node gets
 * its columns lazily on first expand, select or open: they come from a saved schema file or are
 * built from the database, and the resulting EntityDefinition is kept in the node's Tag, where the
 * open, select and template handlers read it. Project-change messages drive the table list
 * refresh, the connection dialog and the rebuilding of the template menus. A flag set on
 * double-click cancels the next expand or collapse, so double-clicking a table opens it without
 * toggling it.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using EvleRen.Data.Schema;
using EvleRen.ProjectManage;
using EvleRen.Common;
using EvleRen.Data;


namespace EvleRen.代码生成
{
    /// <summary>
    /// 数据库结构的树形列表用户控件
    /// </summary>
    public class ucDbTree : System.Windows.Forms.UserControl
    {
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.ImageList imageList2;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.PopupMenu popupMenu1;
        private DevExpress.Utils.Design.DXTreeView tvDataBase;
        private System.Windows.Forms.ContextMenuStrip cmServer;
        private ToolStripMenuItem iEditConn;
        private ToolStripMenuItem iCutConn;
        private ContextMenuStrip cmTable;
        private ToolStripMenuItem iTableDef;
        private ToolStripMenuItem iGenCode;
        private ToolStripMenuItem iTableShowData;
        private ToolStripMenuItem iTableGenSql;
        private ToolStripMenuItem iMGenCode;
        private ToolStripMenuItem iWithDB;
        private DevExpress.XtraBars.BarButtonItem btnConnedit;
        private IContainer components;
        private ToolStripSeparator toolStripMenuItem3;
        private DevExpress.XtraBars.BarButtonItem iOpenSetting;
        private ContextMenuStrip cmEntity;
        private ToolStripMenuItem iAddEntity;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem iEntityFresh;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.Bar bar1;
        private DevExpress.XtraBars.BarButtonItem btnRefresh;
        private ToolStripMenuItem iDeleteTable;
        private ToolStripMenuItem iProjecttemp;
        /// <summary>
        /// Cleared by MouseDown on a double-click of a node with children and set back to true by
        /// the next BeforeExpand or BeforeCollapse, which cancels that single toggle so the
        /// double-click only opens the definition.
        /// </summary>
        bool allowToggle = true;

        public ucDbTree()
        {
            InitializeComponent();

            // Every project-level message reaches PluginMsgInstance_ProjectInfoChanged, which
            // picks the refresh to run by message type.
            PluginMsg.PluginMsgInstance.ProjectInfoChanged += new ProjectInfoChangedHandler(PluginMsgInstance_ProjectInfoChanged);
        }

        private void ucDbTree_Load(object sender, EventArgs e)
        {
            // Nodes[0] is the designer-built root and Nodes[0].Nodes[0] is the table folder; the
            // rest of the control relies on these fixed indexes.
            tvDataBase.Nodes[0].ExpandAll();
            tvDataBase.Nodes[0].ContextMenuStrip = cmServer;
            tvDataBase.Nodes[0].Nodes[0].ContextMenuStrip = cmEntity;

            // Template menus are built once here and rebuilt when a Templates or All message
            // arrives.
            RefreshTemplate();
        }

        /// <summary>
        /// Both template menus are cleared and rebuilt; each item's Tag holds its TempRecord, which
        /// tempItem_Click reads back when the item is clicked.
        /// </summary>
        private void RefreshTemplate()
        {
            TempGroup tg = ProjectHelper.Instance.GetTGroupFromDataBase(ProjectHelper.Instance.SystemTempDataBase);
            iTableGenSql.DropDown.Items.Clear();
            foreach (TempRecord tr in tg.LsTempRecord)
            {
                ToolStripItem tTemp = new ToolStripMenuItem(tr.Alise);
                tTemp.Tag = tr;
                tTemp.Click += new EventHandler(tempItem_Click);
                iTableGenSql.DropDown.Items.Add(tTemp);
            }

            // Project templates come from the current template group rather than the system
            // template database.
            tg = ProjectHelper.Instance.CurrentTempGroup;
            iProjecttemp.DropDown.Items.Clear();
            foreach (TempRecord tr in tg.LsTempRecord)
            {
                // Each item is created on its own and added to the project menu only. A record
                // with Alise "A" and FileName "b.cs" is labelled "A<b.cs>".
                ToolStripItem tTemp = new ToolStripMenuItem(tr.Alise + "<" + tr.FileName + ">");
                tTemp.Tag = tr;
                tTemp.Click += new EventHandler(tempItem_Click);
                iProjecttemp.DropDown.Items.Add(tTemp);
            }
        }

        private void tempItem_Click(object sender, EventArgs e)
        {
            // A table that was never expanded or selected has no entity in Tag yet, so columns are
            // loaded first to make the cast below yield an EntityDefinition.
            if (tvDataBase.SelectedNode.Tag == null)
            {
                FillColumn(tvDataBase.SelectedNode);
            }
            ToolStripItem obj = sender as ToolStripItem;
            TempRecord tr = obj.Tag as TempRecord;
            // Wrapping the one clicked template in a fresh group makes generation run for just
            // that template and the selected table, on a background worker.
            TempGroup tg = new TempGroup();
            tg.LsTempRecord.Add(tr);
            EntityDefinition entity = tvDataBase.SelectedNode.Tag as EntityDefinition;
            GenCodes.Instance.RunWorkerAsync(entity, tg);
        }

        private void PluginMsgInstance_ProjectInfoChanged(object sender, ProjectChangedEventArgs e)
        {
            // SettingDB broadcasts DataBase after saving, so editing the connection comes back
            // here and reloads the table list; Schema and Empty messages change nothing in this
            // control.
            switch (e.Type)
            {
                case emMessageType.All:
                    this.RefreshTemplate();
                    goto case emMessageType.DataBase;
                case emMessageType.DataBase:
                    this.RefreshData();
                    break;
                case emMessageType.DataBaseSetting:
                    SettingDB();
                    break;
                case emMessageType.Templates:
                    this.RefreshTemplate();
                    break;
                case emMessageType.Schema:

                    break;
                case emMessageType.Empty:

                    break;
            }
        }

        private void treeDB_BeforeExpand(object sender, DevExpress.XtraTreeList.BeforeExpandEventArgs e)
        {
            //如果选的是表
            if (e.Node.Level == 1 && e.Node.Tag == null)
            {
                Cursor ltempCursor = Cursor.Current;
                Cursor.Current = Cursors.WaitCursor;
                Cursor.Current = ltempCursor;

            }

        }

        private void btnRefresh_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            this.RefreshData();
        }

        /// <summary>
        /// Rebuilds the table folder from the live database. It clears the folder when no project
        /// or connection string is set. It returns early, keeping existing nodes, when the database
        /// type is missing, the test fails or setup throws.
        /// </summary>
        private void RefreshData()
        {
            try
            {
                TreeNode tnTable = tvDataBase.Nodes[0].Nodes[0];

                if (ProjectHelper.CurrentProject.ProjectName == string.Empty || ProjectHelper.CurrentProject.DBInfo.Dbconn == string.Empty)
                {
                    tnTable.Nodes.Clear();

                    return;
                }
                try
                {
                    if (string.IsNullOrEmpty(ProjectHelper.CurrentProject.DBInfo.Dbconn) || string.IsNullOrEmpty(ProjectHelper.CurrentProject.DBInfo.DbType))
                    {
                        return;
                    }
                    // The global persistence settings are switched to the project's connection
                    // only when its string or type differs from them.
                    if (string.IsNullOrEmpty(EvleRen.Data.PersistenceProperty.ConnectionString) || EvleRen.Data.PersistenceProperty.ConnectionString != ProjectHelper.CurrentProject.DBInfo.Dbconn
                        || EvleRen.Data.PersistenceProperty.DatabaseType != DBconfig.Instance.GetDatabyName(ProjectHelper.CurrentProject.DBInfo.DbType))
                    {
                        EvleRen.Data.PersistenceProperty.ConnectionString = ProjectHelper.CurrentProject.DBInfo.Dbconn;
                        EvleRen.Data.PersistenceProperty.DatabaseType = DBconfig.Instance.GetDatabyName(ProjectHelper.CurrentProject.DBInfo.DbType);
                    }

                    if (!ProjectHelper.Instance.ConntectedTest())
                    {
                        // The disconnect item reflects the last connection test result.
                        iCutConn.Enabled = false;
                        return;
                    }
                    else
                    {
                        iCutConn.Enabled = true;
                    }
                }
                catch (Exception ex)
                {
                    MessageHelper.MessageError(ex.Message);
                    return;
                }

                ArrayList arrTables = ProjectHelper.Instance.GetTables();
                tnTable = tvDataBase.Nodes[0].Nodes[0];
                tnTable.Nodes.Clear();
                foreach (string tn in arrTables)
                {
                    TreeNode nd = new TreeNode(tn);
                    // The "-1" placeholder child gives the table node an expand glyph and marks it
                    // as not yet loaded; BeforeExpand and DefinitionOpen test for exactly one
                    // child with this text.
                    nd.Nodes.Add("-1");
                    tnTable.Nodes.Add(nd);
                    // Index 3 in imageList2 is the table icon.
                    nd.SelectedImageIndex = nd.ImageIndex = 3;
                    nd.ContextMenuStrip = cmTable;
                }
                if (tvDataBase.Nodes[0].Nodes[0].Nodes.Count > 0)
                {
                    tvDataBase.Nodes[0].Nodes[0].Expand();
                }
            }
            catch (Exception ex)
            {
                MessageHelper.MessageError(ex.Message);
            }
        }

        private void iOpenSetting_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {

        }

        /// <summary>
        /// Right-click selects the node under the cursor, on its icon as on its label, so menu
        /// handlers that read SelectedNode act on the clicked table.
        /// </summary>
        private void tvDataBase_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                TreeNode tn = tvDataBase.GetNodeAt(e.Location);
                if (tn != null)
                {
                    tvDataBase.SelectedNode = tn;
                }
            }
        }

        private void iEditConn_Click(object sender, EventArgs e)
        {
            SettingDB();
        }

        /// <summary>
        /// Shows the connection dialog seeded with the project's DBInfo; only on OK is the new
        /// value stored, the project saved and a DataBase message broadcast.
        /// </summary>
        private void SettingDB()
        {
            FrmDBSet lForm = new FrmDBSet();
            lForm.DBInfo = ProjectHelper.CurrentProject.DBInfo;
            if (lForm.ShowDialog() == DialogResult.OK)
            {
                ProjectHelper.CurrentProject.DBInfo = lForm.DBInfo;
                ProjectHelper.Instance.SaveProject(ProjectHelper.CurrentProject);
                PluginMsg.PluginMsgInstance.OnProjectInfoChanged(ProjectHelper.CurrentProject, emMessageType.DataBase);
            }
            lForm.Dispose();
        }

        private void cmServer_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Without an open project both server menu items are disabled.
            if (string.IsNullOrEmpty(ProjectHelper.CurrentProject.ProjectName))
            {
                iEditConn.Enabled = iCutConn.Enabled = false;
                return;
            }
            else
            {
                iEditConn.Enabled = iCutConn.Enabled = true;
            }
        }

        private void tvDataBase_BeforeExpand(object sender, TreeViewCancelEventArgs e)
        {
            // Cancels the toggle caused by a double-click and re-arms the flag so later expands
            // work normally.
            if (!allowToggle)
            {
                e.Cancel = true;
                allowToggle = true;
                return;
            }
            //如果选的是表
            if (e.Node.Level == 2 && e.Node.Nodes.Count == 1 && e.Node.Nodes[0].Text == "-1")
            {
                FillColumn(e.Node);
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
            DefinitionOpen();
        }

        /// <summary>
        /// 填充字段信息
        /// </summary>
        private void FillColumn(TreeNode td)
        {
            FillColumn(td, false);
        }
        /// <summary>
        /// Replaces the node's children with one child per column and stores the entity in Tag.
        /// With isForce false and a saved file present, the entity is read from ProjectSchemaPath +
        /// table + ".ed", so the schema path must end with a separator; table "Orders" reads
        /// "Orders.ed". A failed read shows an error and falls back to building from the database.
        /// </summary>
        private void FillColumn(TreeNode td, bool isForce)
        {
            this.Cursor = Cursors.WaitCursor;
            td.Nodes.Clear();
            EntityDefinition entity;
            string tableName = td.Text;
            string path = ProjectHelper.CurrentProject.ProjectSchemaPath + tableName + ".ed";
            if (!isForce && File.Exists(path))
            {
                try
                {
                    entity = ProjectHelper.Instance.LoadFile<EntityDefinition>(path);
                }
                catch (Exception ex)
                {
                    MessageHelper.MessageError("字段加载失败,原因:" + ex.Message + "\n同步数据库字段!");
                    entity = ProjectHelper.Instance.BuildEntity(tableName, TableType.Normal);
                }
            }
            else
            {
                entity = ProjectHelper.Instance.BuildEntity(tableName, TableType.Normal);
            }

            td.Tag = entity;
            // Only the first table definition of the entity is listed.
            foreach (Fieldex field in entity.TableDefinition[0].Fields)
            {
                TreeNode cnode = new TreeNode();
                cnode.Tag = field;
                string ft = field.Name + " (";
                if (field.IsPrimary)
                {
                    // Index 7 is the key icon for primary key columns; index 4 below is the plain
                    // column icon.
                    cnode.SelectedImageIndex = cnode.ImageIndex = 7;
                    ft += "PK ";
                }
                else
                {
                    cnode.SelectedImageIndex = cnode.ImageIndex = 4;
                }
                ft += field.DataType;
                // Length is shown only when nonzero and under 8000. A non-key varchar of length 50
                // that is not nullable becomes "Name (varchar 50 NOT NULL)". A nullable primary
                // key int with length 0 becomes "Id (PK int)".
                if (field.Length < 8000 && field.Length != 0)
                {
                    ft += " " + field.Length;
                }
                if (!field.IsNull)
                {
                    ft += " NOT NULL";
                }
                ft += ")";
                cnode.Text = ft;
                td.Nodes.Add(cnode);
            }
            this.Cursor = Cursors.Default;
        }

        private void tvDataBase_DoubleClick(object sender, EventArgs e)
        {
            DefinitionOpen();
        }

        private void tvDataBase_MouseDown(object sender, MouseEventArgs e)
        {
            // More than one click on a node with children marks a double-click, so the expand or
            // collapse it triggers is cancelled; a node without children is not toggled.
            TreeNode tn = tvDataBase.GetNodeAt(e.X, e.Y);
            if (e.Clicks > 1 && tn != null && tn.Nodes.Count > 0)
                allowToggle = false;
        }

        /// <summary>
        /// Acts only on table nodes: loads columns if still placeholder-only, sets the main form's
        /// current entity and posts an open message carrying it.
        /// </summary>
        private void DefinitionOpen()
        {
            TreeNode tni = tvDataBase.SelectedNode;
            if (tvDataBase.SelectedNode.Level == 2)
            {
                this.Cursor = Cursors.WaitCursor;
                if (tvDataBase.SelectedNode.Tag == null && tni.Nodes.Count == 1 && tni.Nodes[0].Text == "-1")
                {
                    FillColumn(tni);
                }
                EntityDefinition ed = tvDataBase.SelectedNode.Tag as EntityDefinition;
                this.Cursor = Cursors.Default;
                FrmMain.CurrentEntity = ed;
                FrmMain.Instance.PostMessage(new MessageEntity() { EntityDefinition = ed });
            }
        }

        /// <summary>
        /// Same loading path as DefinitionOpen, but posts an entity-changed message instead of an
        /// open message; it runs on every selection.
        /// </summary>
        private void DefinitionChangeView()
        {
            TreeNode tni = tvDataBase.SelectedNode;
            if (tvDataBase.SelectedNode.Level == 2)
            {
                this.Cursor = Cursors.WaitCursor;
                if (tvDataBase.SelectedNode.Tag == null && tni.Nodes.Count == 1 && tni.Nodes[0].Text == "-1")
                {
                    FillColumn(tni);
                }
                EntityDefinition ed = tvDataBase.SelectedNode.Tag as EntityDefinition;
                this.Cursor = Cursors.Default;
                FrmMain.CurrentEntity = ed;
                FrmMain.Instance.PostMessage(new MessageEntityChanged(ed));
            }
        }

        private void iGenCode_Click(object sender, EventArgs e)
        {
            DefinitionOpen();
        }

        private void iWithDB_Click(object sender, EventArgs e)
        {
            TreeNode tni = tvDataBase.SelectedNode;
            // Resync discards the saved schema file, so per-field settings stored in it are lost;
            // hence the confirmation.
            if (!MessageHelper.MessageAsk("同步数据库将会丢失相关设置信息,是否继续?"))
            {
                return;
            }
            string path = ProjectHelper.CurrentProject.ProjectSchemaPath + tni.Text + ".ed";
            // File.Delete does not throw when the file is absent, so a table that was never saved
            // can be resynced too.
            File.Delete(path);
            if (tvDataBase.SelectedNode.Level == 2)
            {
                // Forcing skips the file check and rebuilds the entity from the database even if a
                // file exists.
                FillColumn(tni, true);
                MessageHelper.MessageInfo("与数据库架构同步完成");
                // Calling the handler directly bypasses MouseDown, so the double-click flag is
                // untouched and the node does not collapse.
                this.tvDataBase_DoubleClick(tvDataBase, null);
            }
        }

        /// <summary>
        /// 批量代码生成
        /// </summary>
        private void iMGenCode_Click(object sender, EventArgs e)
        {
            // Batch generation runs entirely in its own modal dialog.
            FrmGenALL lForm = new FrmGenALL();
            lForm.ShowDialog();
            lForm.Dispose();
        }

        private void tvDataBase_AfterSelect(object sender, TreeViewEventArgs e)
        {
            DefinitionChangeView();
        }

        private void btnConnedit_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // The connection cannot be edited before a project exists, since SettingDB reads and
            // saves the current project.
            if (string.IsNullOrEmpty(ProjectHelper.CurrentProject.ProjectName))
            {
                MessageHelper.MessageInfo("请先新建或打开项目");
                return;
            }
            SettingDB();
        }

        #region Component Designer generated code
        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            if (disposing)
                PluginMsg.PluginMsgInstance.ProjectInfoChanged -= new ProjectInfoChangedHandler(PluginMsgInstance_ProjectInfoChanged);
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the root node with four folders: tables, views, stored procedures and functions.
        /// Only the table folder is filled at run time. The server menu is attached to the root and
        /// the entity menu to the table folder on load, and the table menu to each table node in
        /// RefreshData.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            DevExpress.Utils.SuperToolTip superToolTip1 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem1 = new DevExpress.Utils.ToolTipTitleItem();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucDbTree));
            System.Windows.Forms.TreeNode treeNode1 = new System.Windows.Forms.TreeNode("表", 2, 2);
            System.Windows.Forms.TreeNode treeNode2 = new System.Windows.Forms.TreeNode("视图", 2, 2);
            System.Windows.Forms.TreeNode treeNode3 = new System.Windows.Forms.TreeNode("存储过程", 2, 2);
            System.Windows.Forms.TreeNode treeNode4 = new System.Windows.Forms.TreeNode("函数", 2, 2);
            System.Windows.Forms.TreeNode treeNode5 = new System.Windows.Forms.TreeNode("数据库", 1, 1, new System.Windows.Forms.TreeNode[] {
            treeNode1,
            treeNode2,
            treeNode3,
            treeNode4});
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.bar1 = new DevExpress.XtraBars.Bar();
            this.btnRefresh = new DevExpress.XtraBars.BarButtonItem();
            this.btnConnedit = new DevExpress.XtraBars.BarButtonItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.imageList2 = new System.Windows.Forms.ImageList(this.components);
            this.iOpenSetting = new DevExpress.XtraBars.BarButtonItem();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.popupMenu1 = new DevExpress.XtraBars.PopupMenu(this.components);
            this.tvDataBase = new DevExpress.Utils.Design.DXTreeView();
            this.cmServer = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.iEditConn = new System.Windows.Forms.ToolStripMenuItem();
            this.iCutConn = new System.Windows.Forms.ToolStripMenuItem();
            this.cmTable = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.iGenCode = new System.Windows.Forms.ToolStripMenuItem();
            this.iProjecttemp = new System.Windows.Forms.ToolStripMenuItem();
            this.iTableGenSql = new System.Windows.Forms.ToolStripMenuItem();
            this.iMGenCode = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripSeparator();
            this.iTableShowData = new System.Windows.Forms.ToolStripMenuItem();
            this.iTableDef = new System.Windows.Forms.ToolStripMenuItem();
            this.iWithDB = new System.Windows.Forms.ToolStripMenuItem();
            this.iDeleteTable = new System.Windows.Forms.ToolStripMenuItem();
            this.cmEntity = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.iAddEntity = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.iEntityFresh = new System.Windows.Forms.ToolStripMenuItem();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenu1)).BeginInit();
            this.cmServer.SuspendLayout();
            this.cmTable.SuspendLayout();
            this.cmEntity.SuspendLayout();
            this.SuspendLayout();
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
            this.iOpenSetting,
            this.btnConnedit});
            this.barManager1.MaxItemId = 3;
            // 
            // bar1
            // 
            this.bar1.BarName = "Custom 2";
            this.bar1.CanDockStyle = DevExpress.XtraBars.BarCanDockStyle.Top;
            this.bar1.DockCol = 0;
            this.bar1.DockRow = 0;
            this.bar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.bar1.FloatLocation = new System.Drawing.Point(53, 102);
            this.bar1.FloatSize = new System.Drawing.Size(29, 21);
            this.bar1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.Glyph, this.btnRefresh, DevExpress.XtraBars.BarItemPaintStyle.Standard),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnConnedit)});
            this.bar1.Offset = 2;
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
            // btnConnedit
            // 
            this.btnConnedit.Caption = "设置";
            this.btnConnedit.Id = 2;
            this.btnConnedit.ImageIndex = 8;
            this.btnConnedit.Name = "btnConnedit";
            toolTipTitleItem1.Text = "设置数据连接";
            superToolTip1.Items.Add(toolTipTitleItem1);
            this.btnConnedit.SuperTip = superToolTip1;
            this.btnConnedit.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnConnedit_ItemClick);
            // 
            // imageList2
            // 
            this.imageList2.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList2.ImageStream")));
            this.imageList2.TransparentColor = System.Drawing.Color.Magenta;
            this.imageList2.Images.SetKeyName(0, "");
            this.imageList2.Images.SetKeyName(1, "db.png");
            this.imageList2.Images.SetKeyName(2, "folder.png");
            this.imageList2.Images.SetKeyName(3, "table2.png");
            this.imageList2.Images.SetKeyName(4, "column.png");
            this.imageList2.Images.SetKeyName(5, "key.png");
            this.imageList2.Images.SetKeyName(6, "key3.png");
            this.imageList2.Images.SetKeyName(7, "key2.png");
            this.imageList2.Images.SetKeyName(8, "db_set2.png");
            // 
            // iOpenSetting
            // 
            this.iOpenSetting.Caption = "打开生成设置页";
            this.iOpenSetting.Id = 1;
            this.iOpenSetting.Name = "iOpenSetting";
            this.iOpenSetting.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.iOpenSetting_ItemClick);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Magenta;
            this.imageList1.Images.SetKeyName(0, "");
            this.imageList1.Images.SetKeyName(1, "");
            this.imageList1.Images.SetKeyName(2, "");
            // 
            // popupMenu1
            // 
            this.popupMenu1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.iOpenSetting)});
            this.popupMenu1.Manager = this.barManager1;
            this.popupMenu1.Name = "popupMenu1";
            // 
            // tvDataBase
            // 
            this.tvDataBase.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tvDataBase.ImageIndex = 0;
            this.tvDataBase.ImageList = this.imageList2;
            this.tvDataBase.Location = new System.Drawing.Point(0, 26);
            this.tvDataBase.Name = "tvDataBase";
            treeNode1.ImageIndex = 2;
            treeNode1.Name = "tnTable";
            treeNode1.SelectedImageIndex = 2;
            treeNode1.Text = "表";
            treeNode2.ImageIndex = 2;
            treeNode2.Name = "节点2";
            treeNode2.SelectedImageIndex = 2;
            treeNode2.Text = "视图";
            treeNode3.ImageIndex = 2;
            treeNode3.Name = "节点3";
            treeNode3.SelectedImageIndex = 2;
            treeNode3.Text = "存储过程";
            treeNode4.ImageIndex = 2;
            treeNode4.Name = "节点4";
            treeNode4.SelectedImageIndex = 2;
            treeNode4.Text = "函数";
            treeNode5.ImageIndex = 1;
            treeNode5.Name = "节点0";
            treeNode5.SelectedImageIndex = 1;
            treeNode5.Text = "数据库";
            this.tvDataBase.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
            treeNode5});
            this.tvDataBase.SelectedImageIndex = 0;
            this.tvDataBase.Size = new System.Drawing.Size(172, 315);
            this.tvDataBase.TabIndex = 4;
            this.tvDataBase.MouseClick += new System.Windows.Forms.MouseEventHandler(this.tvDataBase_MouseClick);
            this.tvDataBase.BeforeExpand += new System.Windows.Forms.TreeViewCancelEventHandler(this.tvDataBase_BeforeExpand);
            this.tvDataBase.DoubleClick += new System.EventHandler(this.tvDataBase_DoubleClick);
            this.tvDataBase.BeforeCollapse += new System.Windows.Forms.TreeViewCancelEventHandler(this.tvDataBase_BeforeCollapse);
            this.tvDataBase.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvDataBase_AfterSelect);
            this.tvDataBase.MouseDown += new System.Windows.Forms.MouseEventHandler(this.tvDataBase_MouseDown);
            // 
            // cmServer
            // 
            this.cmServer.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.iEditConn,
            this.iCutConn});
            this.cmServer.Name = "cmServer";
            this.cmServer.Size = new System.Drawing.Size(119, 48);
            this.cmServer.Opening += new System.ComponentModel.CancelEventHandler(this.cmServer_Opening);
            // 
            // iEditConn
            // 
            this.iEditConn.Name = "iEditConn";
            this.iEditConn.Size = new System.Drawing.Size(118, 22);
            this.iEditConn.Text = "修改连接";
            this.iEditConn.Click += new System.EventHandler(this.iEditConn_Click);
            // 
            // iCutConn
            // 
            this.iCutConn.Name = "iCutConn";
            this.iCutConn.Size = new System.Drawing.Size(118, 22);
            this.iCutConn.Text = "断开连接";
            this.iCutConn.Visible = false;
            // 
            // cmTable
            // 
            this.cmTable.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.iGenCode,
            this.iProjecttemp,
            this.iTableGenSql,
            this.iMGenCode,
            this.toolStripMenuItem3,
            this.iTableShowData,
            this.iTableDef,
            this.iWithDB,
            this.iDeleteTable});
            this.cmTable.Name = "cmServer";
            this.cmTable.Size = new System.Drawing.Size(173, 186);
            // 
            // iGenCode
            // 
            this.iGenCode.Name = "iGenCode";
            this.iGenCode.Size = new System.Drawing.Size(172, 22);
            this.iGenCode.Text = "先设置参数生成(&G)";
            this.iGenCode.Click += new System.EventHandler(this.iGenCode_Click);
            // 
            // iProjecttemp
            // 
            this.iProjecttemp.Name = "iProjecttemp";
            this.iProjecttemp.Size = new System.Drawing.Size(172, 22);
            this.iProjecttemp.Text = "直接从模板生成";
            // 
            // iTableGenSql
            // 
            this.iTableGenSql.Name = "iTableGenSql";
            this.iTableGenSql.Size = new System.Drawing.Size(172, 22);
            this.iTableGenSql.Text = "系统模板(&T)";
            // 
            // iMGenCode
            // 
            this.iMGenCode.Name = "iMGenCode";
            this.iMGenCode.Size = new System.Drawing.Size(172, 22);
            this.iMGenCode.Text = "批量生成代码(&A)";
            this.iMGenCode.Click += new System.EventHandler(this.iMGenCode_Click);
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            this.toolStripMenuItem3.Size = new System.Drawing.Size(169, 6);
            // 
            // iTableShowData
            // 
            this.iTableShowData.Name = "iTableShowData";
            this.iTableShowData.Size = new System.Drawing.Size(172, 22);
            this.iTableShowData.Text = "显示表数据(&S)";
            this.iTableShowData.Visible = false;
            // 
            // iTableDef
            // 
            this.iTableDef.Name = "iTableDef";
            this.iTableDef.Size = new System.Drawing.Size(172, 22);
            this.iTableDef.Text = "结构设计器(&O)";
            this.iTableDef.Visible = false;
            this.iTableDef.Click += new System.EventHandler(this.iTableDef_Click);
            // 
            // iWithDB
            // 
            this.iWithDB.Name = "iWithDB";
            this.iWithDB.Size = new System.Drawing.Size(172, 22);
            this.iWithDB.Text = "同步数据字段(&Z)";
            this.iWithDB.Click += new System.EventHandler(this.iWithDB_Click);
            // 
            // iDeleteTable
            // 
            this.iDeleteTable.Name = "iDeleteTable";
            this.iDeleteTable.Size = new System.Drawing.Size(172, 22);
            this.iDeleteTable.Text = "删除此实体(&D)";
            this.iDeleteTable.Visible = false;
            // 
            // cmEntity
            // 
            this.cmEntity.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.iAddEntity,
            this.toolStripSeparator1,
            this.iEntityFresh});
            this.cmEntity.Name = "cmServer";
            this.cmEntity.Size = new System.Drawing.Size(137, 54);
            // 
            // iAddEntity
            // 
            this.iAddEntity.Name = "iAddEntity";
            this.iAddEntity.Size = new System.Drawing.Size(136, 22);
            this.iAddEntity.Text = "添加实体(&A)";
            this.iAddEntity.Visible = false;
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(133, 6);
            // 
            // iEntityFresh
            // 
            this.iEntityFresh.Name = "iEntityFresh";
            this.iEntityFresh.Size = new System.Drawing.Size(136, 22);
            this.iEntityFresh.Text = "刷新(&F)";
            this.iEntityFresh.Click += delegate { this.RefreshData(); };
            // 
            // ucDbTree
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tvDataBase);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "ucDbTree";
            this.Size = new System.Drawing.Size(172, 341);
            this.Load += new System.EventHandler(this.ucDbTree_Load);
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenu1)).EndInit();
            this.cmServer.ResumeLayout(false);
            this.cmTable.ResumeLayout(false);
            this.cmEntity.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
