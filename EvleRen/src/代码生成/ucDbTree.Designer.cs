namespace 代码生成
{
    partial class ucDbTree
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            if (disposing)
                PluginMsg.PluginMsgInstance.ProjectInfoChanged -= new ProjectInfoChangedHandler(PluginMsgInstance_ProjectInfoChanged);
            base.Dispose(disposing);
        }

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
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.btnRefresh, DevExpress.XtraBars.BarItemPaintStyle.Standard),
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

        private System.Windows.Forms.ImageList imageList1;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.Bar bar1;
        private DevExpress.XtraBars.BarButtonItem btnRefresh;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private System.Windows.Forms.ImageList imageList2;
        private DevExpress.XtraBars.BarButtonItem iOpenSetting;
        private DevExpress.XtraBars.PopupMenu popupMenu1;
        private DevExpress.Utils.Design.DXTreeView tvDataBase;
        private System.Windows.Forms.ContextMenuStrip cmServer;
        private System.Windows.Forms.ToolStripMenuItem iEditConn;
        private System.Windows.Forms.ToolStripMenuItem iCutConn;
        private System.Windows.Forms.ContextMenuStrip cmTable;
        private System.Windows.Forms.ToolStripMenuItem iTableDef;
        private System.Windows.Forms.ToolStripMenuItem iTableGenSql;
        private System.Windows.Forms.ToolStripMenuItem iTableShowData;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem3;
        private System.Windows.Forms.ToolStripMenuItem iGenCode;
        private System.Windows.Forms.ToolStripMenuItem iMGenCode;
        private System.Windows.Forms.ContextMenuStrip cmEntity;
        private System.Windows.Forms.ToolStripMenuItem iAddEntity;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem iEntityFresh;
        private System.Windows.Forms.ToolStripMenuItem iDeleteTable;
        private System.Windows.Forms.ToolStripMenuItem iWithDB;
        private System.Windows.Forms.ToolStripMenuItem iProjecttemp;
        private DevExpress.XtraBars.BarButtonItem btnConnedit;
    }
}
