namespace 代码生成
{
    partial class ucTempTree
    {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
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
            this.cmMng.Size = new System.Drawing.Size(137, 70);
            // 
            // iNewTemp
            // 
            this.iNewTemp.Image = global::代码生成.Properties.Resources.mst;
            this.iNewTemp.Name = "iNewTemp";
            this.iNewTemp.Size = new System.Drawing.Size(136, 22);
            this.iNewTemp.Text = "添加模板(&A)";
            this.iNewTemp.Click += new System.EventHandler(this.iNewTemp_Click);
            // 
            // iMng
            // 
            this.iMng.Name = "iMng";
            this.iMng.Size = new System.Drawing.Size(136, 22);
            this.iMng.Text = "模板管理(&M)";
            this.iMng.Click += new System.EventHandler(this.iMng_Click);
            // 
            // iDir
            // 
            this.iDir.Image = global::代码生成.Properties.Resources.folder;
            this.iDir.Name = "iDir";
            this.iDir.Size = new System.Drawing.Size(136, 22);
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
            this.tvTemp.SelectionMode = DevExpress.Utils.Design.DXTreeSelectionMode.MultiSelectSameRootBranch;
            this.tvTemp.Size = new System.Drawing.Size(198, 289);
            this.tvTemp.TabIndex = 6;
            this.tvTemp.DoubleClick += new System.EventHandler(this.tvTemp_DoubleClick);
            this.tvTemp.MouseDown += new System.Windows.Forms.MouseEventHandler(this.tvTemp_MouseDown);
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
            this.iMDir});
            this.cmTemple.Name = "cmServer";
            this.cmTemple.Size = new System.Drawing.Size(173, 142);
            this.cmTemple.Opening += new System.ComponentModel.CancelEventHandler(this.cmTemple_Opening);
            // 
            // iOpen
            // 
            this.iOpen.Name = "iOpen";
            this.iOpen.Size = new System.Drawing.Size(172, 22);
            this.iOpen.Text = "编辑模板(&E)";
            this.iOpen.Click += new System.EventHandler(this.iOpen_Click);
            // 
            // iInclude
            // 
            this.iInclude.Name = "iInclude";
            this.iInclude.Size = new System.Drawing.Size(172, 22);
            this.iInclude.Text = "包含到模板库中(&I)";
            this.iInclude.Click += new System.EventHandler(this.iInclude_Click);
            // 
            // iRemoved
            // 
            this.iRemoved.Name = "iRemoved";
            this.iRemoved.Size = new System.Drawing.Size(172, 22);
            this.iRemoved.Text = "移除模板(&R)";
            this.iRemoved.Click += new System.EventHandler(this.iRemoved_Click);
            // 
            // iDelete
            // 
            this.iDelete.Name = "iDelete";
            this.iDelete.Size = new System.Drawing.Size(172, 22);
            this.iDelete.Text = "删除项(&D)";
            this.iDelete.Click += new System.EventHandler(this.iDelete_Click);
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            this.toolStripMenuItem3.Size = new System.Drawing.Size(169, 6);
            // 
            // iProp
            // 
            this.iProp.Name = "iProp";
            this.iProp.Size = new System.Drawing.Size(172, 22);
            this.iProp.Text = "属性(&P)";
            this.iProp.Click += new System.EventHandler(this.iProp_Click);
            // 
            // iMDir
            // 
            this.iMDir.Name = "iMDir";
            this.iMDir.Size = new System.Drawing.Size(172, 22);
            this.iMDir.Text = "打开目录(&O)";
            this.iMDir.Click += new System.EventHandler(this.iMDir_Click);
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

        #endregion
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
        private DevExpress.Utils.Design.DXTreeView tvTemp;
        private System.Windows.Forms.ContextMenuStrip cmMng;
        private System.Windows.Forms.ContextMenuStrip cmTemple;
        private System.Windows.Forms.ToolStripMenuItem iOpen;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem3;
        private System.Windows.Forms.ToolStripMenuItem iProp;
        private System.Windows.Forms.ToolStripMenuItem iMng;
        private System.Windows.Forms.ToolStripMenuItem iDir;
        private System.Windows.Forms.ToolStripMenuItem iMDir;
        private System.Windows.Forms.ToolStripMenuItem iNewTemp;
        private System.Windows.Forms.ToolStripMenuItem iInclude;
        private System.Windows.Forms.ToolStripMenuItem iRemoved;
        private System.Windows.Forms.ToolStripMenuItem iDelete;
        private DevExpress.XtraBars.BarButtonItem bAll;
    }
}
