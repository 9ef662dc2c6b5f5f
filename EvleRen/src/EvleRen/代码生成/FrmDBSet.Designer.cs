namespace EvleRen.代码生成
{
    partial class FrmDBSet
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        private void InitializeComponent()
        {
            this.btnOK = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.txtDBtype = new DevExpress.XtraEditors.TextEdit();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.btnDBtypes = new DevExpress.XtraEditors.SimpleButton();
            this.gcMSSqlServer = new DevExpress.XtraEditors.GroupControl();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.ckUseS = new System.Windows.Forms.RadioButton();
            this.ckUserW = new System.Windows.Forms.RadioButton();
            this.lbpasswd = new DevExpress.XtraEditors.LabelControl();
            this.txtPwd = new DevExpress.XtraEditors.TextEdit();
            this.lbusername = new DevExpress.XtraEditors.LabelControl();
            this.txtUserID = new DevExpress.XtraEditors.TextEdit();
            this.cboMsDataBases = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelControl7 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.txtIP = new DevExpress.XtraEditors.TextEdit();
            this.btnConntest = new DevExpress.XtraEditors.SimpleButton();
            this.txtConnect = new DevExpress.XtraEditors.MemoEdit();
            this.labelControl8 = new DevExpress.XtraEditors.LabelControl();
            this.gcOLEDB = new DevExpress.XtraEditors.GroupControl();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.txtAccessPwd = new DevExpress.XtraEditors.TextEdit();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.txtAccessUser = new DevExpress.XtraEditors.TextEdit();
            this.btnAccessBrowse = new DevExpress.XtraEditors.SimpleButton();
            this.txtAccessPath = new DevExpress.XtraEditors.TextEdit();
            this.labelControl12 = new DevExpress.XtraEditors.LabelControl();
            this.gcDB2 = new DevExpress.XtraEditors.GroupControl();
            this.labelControl11 = new DevExpress.XtraEditors.LabelControl();
            this.db2Pwd = new DevExpress.XtraEditors.TextEdit();
            this.labelControl13 = new DevExpress.XtraEditors.LabelControl();
            this.db2User = new DevExpress.XtraEditors.TextEdit();
            this.labelControl14 = new DevExpress.XtraEditors.LabelControl();
            this.db2DataBase = new DevExpress.XtraEditors.TextEdit();
            this.labelControl15 = new DevExpress.XtraEditors.LabelControl();
            this.db2IP = new DevExpress.XtraEditors.TextEdit();
            this.gcorc = new DevExpress.XtraEditors.GroupControl();
            this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
            this.txtOraclePwd = new DevExpress.XtraEditors.TextEdit();
            this.labelControl9 = new DevExpress.XtraEditors.LabelControl();
            this.txtOracleUserid = new DevExpress.XtraEditors.TextEdit();
            this.labelControl16 = new DevExpress.XtraEditors.LabelControl();
            this.txtOracleIP = new DevExpress.XtraEditors.TextEdit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDBtype.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gcMSSqlServer)).BeginInit();
            this.gcMSSqlServer.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtPwd.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtUserID.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboMsDataBases.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtIP.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtConnect.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gcOLEDB)).BeginInit();
            this.gcOLEDB.SuspendLayout();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtAccessPwd.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtAccessUser.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtAccessPath.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gcDB2)).BeginInit();
            this.gcDB2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.db2Pwd.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.db2User.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.db2DataBase.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.db2IP.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gcorc)).BeginInit();
            this.gcorc.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtOraclePwd.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtOracleUserid.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtOracleIP.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.Location = new System.Drawing.Point(522, 457);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 6;
            this.btnOK.Text = "确定";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(603, 457);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 7;
            this.btnCancel.Text = "取消";
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(12, 12);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(326, 14);
            this.labelControl1.TabIndex = 2;
            this.labelControl1.Text = "输入信息以连接到选定的数据源,或点击\"更改\"选择另一数据源";
            // 
            // txtDBtype
            // 
            this.txtDBtype.EditValue = "";
            this.txtDBtype.Location = new System.Drawing.Point(87, 32);
            this.txtDBtype.Name = "txtDBtype";
            this.txtDBtype.Properties.ReadOnly = true;
            this.txtDBtype.Size = new System.Drawing.Size(169, 21);
            this.txtDBtype.TabIndex = 0;
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(12, 35);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(57, 14);
            this.labelControl2.TabIndex = 4;
            this.labelControl2.Text = "数据源(&S):";
            // 
            // btnDBtypes
            // 
            this.btnDBtypes.Location = new System.Drawing.Point(262, 31);
            this.btnDBtypes.Name = "btnDBtypes";
            this.btnDBtypes.Size = new System.Drawing.Size(75, 23);
            this.btnDBtypes.TabIndex = 5;
            this.btnDBtypes.Text = "更改(&C)..";
            this.btnDBtypes.Click += new System.EventHandler(this.btnDBtypes_Click);
            // 
            // gcMSSqlServer
            // 
            this.gcMSSqlServer.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.gcMSSqlServer.Appearance.Options.UseBackColor = true;
            this.gcMSSqlServer.Controls.Add(this.groupBox1);
            this.gcMSSqlServer.Controls.Add(this.cboMsDataBases);
            this.gcMSSqlServer.Controls.Add(this.labelControl7);
            this.gcMSSqlServer.Controls.Add(this.labelControl5);
            this.gcMSSqlServer.Controls.Add(this.txtIP);
            this.gcMSSqlServer.Location = new System.Drawing.Point(12, 60);
            this.gcMSSqlServer.Name = "gcMSSqlServer";
            this.gcMSSqlServer.Size = new System.Drawing.Size(325, 228);
            this.gcMSSqlServer.TabIndex = 1;
            this.gcMSSqlServer.Text = "Microsoft SQL Server";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.ckUseS);
            this.groupBox1.Controls.Add(this.ckUserW);
            this.groupBox1.Controls.Add(this.lbpasswd);
            this.groupBox1.Controls.Add(this.txtPwd);
            this.groupBox1.Controls.Add(this.lbusername);
            this.groupBox1.Controls.Add(this.txtUserID);
            this.groupBox1.Location = new System.Drawing.Point(8, 57);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(312, 122);
            this.groupBox1.TabIndex = 29;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "登录服务器";
            // 
            // ckUseS
            // 
            this.ckUseS.AutoSize = true;
            this.ckUseS.Location = new System.Drawing.Point(14, 42);
            this.ckUseS.Name = "ckUseS";
            this.ckUseS.Size = new System.Drawing.Size(158, 18);
            this.ckUseS.TabIndex = 28;
            this.ckUseS.Text = "使用SQL Server身份验证";
            this.ckUseS.UseVisualStyleBackColor = true;
            // 
            // ckUserW
            // 
            this.ckUserW.AutoSize = true;
            this.ckUserW.Checked = true;
            this.ckUserW.Location = new System.Drawing.Point(14, 20);
            this.ckUserW.Name = "ckUserW";
            this.ckUserW.Size = new System.Drawing.Size(147, 18);
            this.ckUserW.TabIndex = 27;
            this.ckUserW.TabStop = true;
            this.ckUserW.Text = "使用Windows身份验证";
            this.ckUserW.UseVisualStyleBackColor = true;
            this.ckUserW.CheckedChanged += new System.EventHandler(this.CheckChange);
            // 
            // lbpasswd
            // 
            this.lbpasswd.Enabled = false;
            this.lbpasswd.Location = new System.Drawing.Point(34, 91);
            this.lbpasswd.Name = "lbpasswd";
            this.lbpasswd.Size = new System.Drawing.Size(45, 14);
            this.lbpasswd.TabIndex = 11;
            this.lbpasswd.Text = "密码(&P):";
            // 
            // txtPwd
            // 
            this.txtPwd.Enabled = false;
            this.txtPwd.Location = new System.Drawing.Point(100, 87);
            this.txtPwd.Name = "txtPwd";
            this.txtPwd.Properties.PasswordChar = '*';
            this.txtPwd.Size = new System.Drawing.Size(194, 21);
            this.txtPwd.TabIndex = 1;
            this.txtPwd.EditValueChanged += new System.EventHandler(this.txtPwd_EditValueChanged);
            // 
            // lbusername
            // 
            this.lbusername.Enabled = false;
            this.lbusername.Location = new System.Drawing.Point(34, 64);
            this.lbusername.Name = "lbusername";
            this.lbusername.Size = new System.Drawing.Size(58, 14);
            this.lbusername.TabIndex = 9;
            this.lbusername.Text = "用户名(&U):";
            // 
            // txtUserID
            // 
            this.txtUserID.Enabled = false;
            this.txtUserID.Location = new System.Drawing.Point(100, 60);
            this.txtUserID.Name = "txtUserID";
            this.txtUserID.Size = new System.Drawing.Size(194, 21);
            this.txtUserID.TabIndex = 0;
            this.txtUserID.EditValueChanged += new System.EventHandler(this.txtUserID_EditValueChanged);
            // 
            // cboMsDataBases
            // 
            this.cboMsDataBases.Location = new System.Drawing.Point(75, 192);
            this.cboMsDataBases.Name = "cboMsDataBases";
            this.cboMsDataBases.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cboMsDataBases.Properties.PopupBorderStyle = DevExpress.XtraEditors.Controls.PopupBorderStyles.Style3D;
            this.cboMsDataBases.Size = new System.Drawing.Size(245, 21);
            this.cboMsDataBases.TabIndex = 1;
            this.cboMsDataBases.SelectedIndexChanged += new System.EventHandler(this.cboMsDataBases_SelectedIndexChanged);
            this.cboMsDataBases.Enter += new System.EventHandler(this.cboMsDataBases_Enter);
            // 
            // labelControl7
            // 
            this.labelControl7.Location = new System.Drawing.Point(8, 195);
            this.labelControl7.Name = "labelControl7";
            this.labelControl7.Size = new System.Drawing.Size(70, 14);
            this.labelControl7.TabIndex = 13;
            this.labelControl7.Text = "数据库名(&D):";
            // 
            // labelControl5
            // 
            this.labelControl5.Location = new System.Drawing.Point(8, 31);
            this.labelControl5.Name = "labelControl5";
            this.labelControl5.Size = new System.Drawing.Size(69, 14);
            this.labelControl5.TabIndex = 7;
            this.labelControl5.Text = "服务器名(&E):";
            // 
            // txtIP
            // 
            this.txtIP.Location = new System.Drawing.Point(83, 28);
            this.txtIP.Name = "txtIP";
            this.txtIP.Size = new System.Drawing.Size(237, 21);
            this.txtIP.TabIndex = 0;
            this.txtIP.EditValueChanged += new System.EventHandler(this.txtIP_EditValueChanged);
            // 
            // btnConntest
            // 
            this.btnConntest.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnConntest.Location = new System.Drawing.Point(356, 457);
            this.btnConntest.Name = "btnConntest";
            this.btnConntest.Size = new System.Drawing.Size(90, 23);
            this.btnConntest.TabIndex = 5;
            this.btnConntest.Text = "测试连接(&T)";
            this.btnConntest.Click += new System.EventHandler(this.Conntest_Click);
            // 
            // txtConnect
            // 
            this.txtConnect.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.txtConnect.Location = new System.Drawing.Point(12, 407);
            this.txtConnect.Name = "txtConnect";
            this.txtConnect.Properties.ReadOnly = true;
            this.txtConnect.Size = new System.Drawing.Size(325, 40);
            this.txtConnect.TabIndex = 4;
            // 
            // labelControl8
            // 
            this.labelControl8.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.labelControl8.Location = new System.Drawing.Point(12, 387);
            this.labelControl8.Name = "labelControl8";
            this.labelControl8.Size = new System.Drawing.Size(64, 14);
            this.labelControl8.TabIndex = 25;
            this.labelControl8.Text = "连接字符串:";
            // 
            // gcOLEDB
            // 
            this.gcOLEDB.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.gcOLEDB.Appearance.Options.UseBackColor = true;
            this.gcOLEDB.Controls.Add(this.groupBox2);
            this.gcOLEDB.Controls.Add(this.btnAccessBrowse);
            this.gcOLEDB.Controls.Add(this.txtAccessPath);
            this.gcOLEDB.Controls.Add(this.labelControl12);
            this.gcOLEDB.Location = new System.Drawing.Point(354, 60);
            this.gcOLEDB.Name = "gcOLEDB";
            this.gcOLEDB.Size = new System.Drawing.Size(325, 154);
            this.gcOLEDB.TabIndex = 2;
            this.gcOLEDB.Text = "Microsoft Access 数据文件";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.labelControl3);
            this.groupBox2.Controls.Add(this.txtAccessPwd);
            this.groupBox2.Controls.Add(this.labelControl4);
            this.groupBox2.Controls.Add(this.txtAccessUser);
            this.groupBox2.Location = new System.Drawing.Point(6, 57);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(313, 89);
            this.groupBox2.TabIndex = 30;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "登录到数据库";
            // 
            // labelControl3
            // 
            this.labelControl3.Location = new System.Drawing.Point(8, 51);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(45, 14);
            this.labelControl3.TabIndex = 11;
            this.labelControl3.Text = "密码(&P):";
            // 
            // txtAccessPwd
            // 
            this.txtAccessPwd.Location = new System.Drawing.Point(77, 46);
            this.txtAccessPwd.Name = "txtAccessPwd";
            this.txtAccessPwd.Properties.PasswordChar = '*';
            this.txtAccessPwd.Size = new System.Drawing.Size(194, 21);
            this.txtAccessPwd.TabIndex = 1;
            this.txtAccessPwd.EditValueChanged += new System.EventHandler(this.txtIP_EditValueChanged);
            // 
            // labelControl4
            // 
            this.labelControl4.Location = new System.Drawing.Point(8, 22);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(58, 14);
            this.labelControl4.TabIndex = 9;
            this.labelControl4.Text = "用户名(&U):";
            // 
            // txtAccessUser
            // 
            this.txtAccessUser.EditValue = "Admin";
            this.txtAccessUser.Location = new System.Drawing.Point(77, 17);
            this.txtAccessUser.Name = "txtAccessUser";
            this.txtAccessUser.Size = new System.Drawing.Size(194, 21);
            this.txtAccessUser.TabIndex = 0;
            this.txtAccessUser.EditValueChanged += new System.EventHandler(this.txtIP_EditValueChanged);
            // 
            // btnAccessBrowse
            // 
            this.btnAccessBrowse.Location = new System.Drawing.Point(252, 28);
            this.btnAccessBrowse.Name = "btnAccessBrowse";
            this.btnAccessBrowse.Size = new System.Drawing.Size(67, 23);
            this.btnAccessBrowse.TabIndex = 20;
            this.btnAccessBrowse.Text = "浏览(&B)..";
            this.btnAccessBrowse.Click += new System.EventHandler(this.btnAccessBrowse_Click);
            // 
            // txtAccessPath
            // 
            this.txtAccessPath.Location = new System.Drawing.Point(81, 28);
            this.txtAccessPath.Name = "txtAccessPath";
            this.txtAccessPath.Size = new System.Drawing.Size(165, 21);
            this.txtAccessPath.TabIndex = 0;
            this.txtAccessPath.EditValueChanged += new System.EventHandler(this.txtIP_EditValueChanged);
            // 
            // labelControl12
            // 
            this.labelControl12.Location = new System.Drawing.Point(9, 32);
            this.labelControl12.Name = "labelControl12";
            this.labelControl12.Size = new System.Drawing.Size(58, 14);
            this.labelControl12.TabIndex = 7;
            this.labelControl12.Text = "文件名:(&D)";
            // 
            // gcDB2
            // 
            this.gcDB2.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.gcDB2.Appearance.Options.UseBackColor = true;
            this.gcDB2.Controls.Add(this.labelControl11);
            this.gcDB2.Controls.Add(this.db2Pwd);
            this.gcDB2.Controls.Add(this.labelControl13);
            this.gcDB2.Controls.Add(this.db2User);
            this.gcDB2.Controls.Add(this.labelControl14);
            this.gcDB2.Controls.Add(this.db2DataBase);
            this.gcDB2.Controls.Add(this.labelControl15);
            this.gcDB2.Controls.Add(this.db2IP);
            this.gcDB2.Location = new System.Drawing.Point(354, 212);
            this.gcDB2.Name = "gcDB2";
            this.gcDB2.Size = new System.Drawing.Size(328, 154);
            this.gcDB2.TabIndex = 3;
            this.gcDB2.Text = "IBM DB2 数据库";
            // 
            // labelControl11
            // 
            this.labelControl11.Location = new System.Drawing.Point(27, 110);
            this.labelControl11.Name = "labelControl11";
            this.labelControl11.Size = new System.Drawing.Size(45, 14);
            this.labelControl11.TabIndex = 20;
            this.labelControl11.Text = "密码(&P):";
            // 
            // db2Pwd
            // 
            this.db2Pwd.Location = new System.Drawing.Point(102, 106);
            this.db2Pwd.Name = "db2Pwd";
            this.db2Pwd.Size = new System.Drawing.Size(150, 21);
            this.db2Pwd.TabIndex = 3;
            this.db2Pwd.EditValueChanged += new System.EventHandler(this.txtIP_EditValueChanged);
            // 
            // labelControl13
            // 
            this.labelControl13.Location = new System.Drawing.Point(27, 83);
            this.labelControl13.Name = "labelControl13";
            this.labelControl13.Size = new System.Drawing.Size(58, 14);
            this.labelControl13.TabIndex = 11;
            this.labelControl13.Text = "用户名(&U):";
            // 
            // db2User
            // 
            this.db2User.Location = new System.Drawing.Point(102, 79);
            this.db2User.Name = "db2User";
            this.db2User.Size = new System.Drawing.Size(150, 21);
            this.db2User.TabIndex = 2;
            this.db2User.EditValueChanged += new System.EventHandler(this.txtIP_EditValueChanged);
            // 
            // labelControl14
            // 
            this.labelControl14.Location = new System.Drawing.Point(27, 56);
            this.labelControl14.Name = "labelControl14";
            this.labelControl14.Size = new System.Drawing.Size(52, 14);
            this.labelControl14.TabIndex = 9;
            this.labelControl14.Text = "数据库名:";
            // 
            // db2DataBase
            // 
            this.db2DataBase.Location = new System.Drawing.Point(102, 52);
            this.db2DataBase.Name = "db2DataBase";
            this.db2DataBase.Size = new System.Drawing.Size(150, 21);
            this.db2DataBase.TabIndex = 1;
            this.db2DataBase.EditValueChanged += new System.EventHandler(this.txtIP_EditValueChanged);
            // 
            // labelControl15
            // 
            this.labelControl15.Location = new System.Drawing.Point(27, 29);
            this.labelControl15.Name = "labelControl15";
            this.labelControl15.Size = new System.Drawing.Size(69, 14);
            this.labelControl15.TabIndex = 7;
            this.labelControl15.Text = "服务器名(&E):";
            // 
            // db2IP
            // 
            this.db2IP.Location = new System.Drawing.Point(102, 25);
            this.db2IP.Name = "db2IP";
            this.db2IP.Size = new System.Drawing.Size(150, 21);
            this.db2IP.TabIndex = 0;
            this.db2IP.EditValueChanged += new System.EventHandler(this.txtIP_EditValueChanged);
            // 
            // gcorc
            // 
            this.gcorc.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.gcorc.Appearance.Options.UseBackColor = true;
            this.gcorc.Controls.Add(this.labelControl6);
            this.gcorc.Controls.Add(this.txtOraclePwd);
            this.gcorc.Controls.Add(this.labelControl9);
            this.gcorc.Controls.Add(this.txtOracleUserid);
            this.gcorc.Controls.Add(this.labelControl16);
            this.gcorc.Controls.Add(this.txtOracleIP);
            this.gcorc.Location = new System.Drawing.Point(223, 297);
            this.gcorc.Name = "gcorc";
            this.gcorc.Size = new System.Drawing.Size(328, 154);
            this.gcorc.TabIndex = 26;
            this.gcorc.Text = "Oracle 数据库";
            // 
            // labelControl6
            // 
            this.labelControl6.Location = new System.Drawing.Point(27, 83);
            this.labelControl6.Name = "labelControl6";
            this.labelControl6.Size = new System.Drawing.Size(45, 14);
            this.labelControl6.TabIndex = 20;
            this.labelControl6.Text = "密码(&P):";
            // 
            // txtOraclePwd
            // 
            this.txtOraclePwd.Location = new System.Drawing.Point(102, 79);
            this.txtOraclePwd.Name = "txtOraclePwd";
            this.txtOraclePwd.Size = new System.Drawing.Size(150, 21);
            this.txtOraclePwd.TabIndex = 3;
            this.txtOraclePwd.EditValueChanged += new System.EventHandler(this.txtIP_EditValueChanged);
            // 
            // labelControl9
            // 
            this.labelControl9.Location = new System.Drawing.Point(27, 56);
            this.labelControl9.Name = "labelControl9";
            this.labelControl9.Size = new System.Drawing.Size(58, 14);
            this.labelControl9.TabIndex = 11;
            this.labelControl9.Text = "用户名(&U):";
            // 
            // txtOracleUserid
            // 
            this.txtOracleUserid.Location = new System.Drawing.Point(102, 52);
            this.txtOracleUserid.Name = "txtOracleUserid";
            this.txtOracleUserid.Size = new System.Drawing.Size(150, 21);
            this.txtOracleUserid.TabIndex = 2;
            this.txtOracleUserid.EditValueChanged += new System.EventHandler(this.txtIP_EditValueChanged);
            // 
            // labelControl16
            // 
            this.labelControl16.Location = new System.Drawing.Point(27, 29);
            this.labelControl16.Name = "labelControl16";
            this.labelControl16.Size = new System.Drawing.Size(69, 14);
            this.labelControl16.TabIndex = 7;
            this.labelControl16.Text = "服务器名(&E):";
            // 
            // txtOracleIP
            // 
            this.txtOracleIP.Location = new System.Drawing.Point(102, 25);
            this.txtOracleIP.Name = "txtOracleIP";
            this.txtOracleIP.Size = new System.Drawing.Size(150, 21);
            this.txtOracleIP.TabIndex = 0;
            this.txtOracleIP.EditValueChanged += new System.EventHandler(this.txtIP_EditValueChanged);
            // 
            // FrmDBSet
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(690, 492);
            this.Controls.Add(this.gcorc);
            this.Controls.Add(this.gcDB2);
            this.Controls.Add(this.gcOLEDB);
            this.Controls.Add(this.txtConnect);
            this.Controls.Add(this.labelControl8);
            this.Controls.Add(this.btnConntest);
            this.Controls.Add(this.gcMSSqlServer);
            this.Controls.Add(this.btnDBtypes);
            this.Controls.Add(this.labelControl2);
            this.Controls.Add(this.txtDBtype);
            this.Controls.Add(this.labelControl1);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmDBSet";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "修改连接";
            this.Load += new System.EventHandler(this.FrmDBSet_Load);
            ((System.ComponentModel.ISupportInitialize)(this.txtDBtype.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gcMSSqlServer)).EndInit();
            this.gcMSSqlServer.ResumeLayout(false);
            this.gcMSSqlServer.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtPwd.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtUserID.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboMsDataBases.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtIP.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtConnect.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gcOLEDB)).EndInit();
            this.gcOLEDB.ResumeLayout(false);
            this.gcOLEDB.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtAccessPwd.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtAccessUser.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtAccessPath.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gcDB2)).EndInit();
            this.gcDB2.ResumeLayout(false);
            this.gcDB2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.db2Pwd.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.db2User.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.db2DataBase.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.db2IP.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gcorc)).EndInit();
            this.gcorc.ResumeLayout(false);
            this.gcorc.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtOraclePwd.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtOracleUserid.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtOracleIP.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevExpress.XtraEditors.SimpleButton btnOK;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.TextEdit txtDBtype;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.SimpleButton btnDBtypes;
        private DevExpress.XtraEditors.GroupControl gcMSSqlServer;
        private DevExpress.XtraEditors.ComboBoxEdit cboMsDataBases;
        private DevExpress.XtraEditors.LabelControl labelControl7;
        private DevExpress.XtraEditors.LabelControl lbpasswd;
        private DevExpress.XtraEditors.TextEdit txtPwd;
        private DevExpress.XtraEditors.LabelControl lbusername;
        private DevExpress.XtraEditors.TextEdit txtUserID;
        private DevExpress.XtraEditors.LabelControl labelControl5;
        private DevExpress.XtraEditors.TextEdit txtIP;
        private DevExpress.XtraEditors.SimpleButton btnConntest;
        private DevExpress.XtraEditors.MemoEdit txtConnect;
        private DevExpress.XtraEditors.LabelControl labelControl8;
        private DevExpress.XtraEditors.GroupControl gcOLEDB;
        private DevExpress.XtraEditors.LabelControl labelControl12;
        private DevExpress.XtraEditors.GroupControl gcDB2;
        private DevExpress.XtraEditors.LabelControl labelControl11;
        private DevExpress.XtraEditors.TextEdit db2Pwd;
        private DevExpress.XtraEditors.LabelControl labelControl13;
        private DevExpress.XtraEditors.TextEdit db2User;
        private DevExpress.XtraEditors.LabelControl labelControl14;
        private DevExpress.XtraEditors.TextEdit db2DataBase;
        private DevExpress.XtraEditors.LabelControl labelControl15;
        private DevExpress.XtraEditors.TextEdit db2IP;
        private System.Windows.Forms.RadioButton ckUseS;
        private System.Windows.Forms.RadioButton ckUserW;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox2;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.TextEdit txtAccessPwd;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraEditors.TextEdit txtAccessUser;
        private DevExpress.XtraEditors.SimpleButton btnAccessBrowse;
        private DevExpress.XtraEditors.TextEdit txtAccessPath;
        private DevExpress.XtraEditors.GroupControl gcorc;
        private DevExpress.XtraEditors.LabelControl labelControl6;
        private DevExpress.XtraEditors.TextEdit txtOraclePwd;
        private DevExpress.XtraEditors.LabelControl labelControl9;
        private DevExpress.XtraEditors.TextEdit txtOracleUserid;
        private DevExpress.XtraEditors.LabelControl labelControl16;
        private DevExpress.XtraEditors.TextEdit txtOracleIP;
    }
}
