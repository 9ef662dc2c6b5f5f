/*
 * Edits a database connection held in a DBInfo. The caller assigns DBInfo, which picks the
 * database type, shows the matching panel and splits the stored connection string into its fields.
 * The four panels share one position, and ShowPanel reveals one of them. Edits to the fields set
 * sqlconnnchange. Entering the database combo, 测试连接 and 确定 each rebuild the string from the
 * visible fields with GetConntectString, store it and the type in PersistenceProperty, and open a
 * connection through DataAccessFactory. 确定 writes the string and type name back into the DBInfo
 * and closes the dialog with OK.
 */
using System;
using System.Data;
using System.Text;
using System.Collections;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.Utils;
using EvleRen.Common;
using EvleRen.ProjectManage;
using EvleRen.Data;
using Skynet = EvleRen;

namespace EvleRen.代码生成
{
    public partial class FrmDBSet : DevExpress.XtraEditors.XtraForm
    {
        #region 构造函数
        /// <summary>
        /// Set whenever a connection field, the authentication mode or the chosen catalog changes,
        /// and cleared after a connect attempt. While it is false, cboMsDataBases_Enter skips the
        /// reload, and btnOK_Click keeps the existing string without rebuilding or testing it.
        /// </summary>
        private bool sqlconnnchange = true;//更改了连接字符,需要重新获得服务器上的数据库  

        /// <summary>
        /// Decides which panel is shown and which checks btnOK_Click applies. It is set together
        /// with PersistenceProperty.DatabaseType, which GetConntectString and GetAllDataBasefromIP
        /// read instead.
        /// </summary>
        private Skynet.Data.DatabaseType currentdatabasetype = DatabaseType.ms;

        public FrmDBSet()
        {
            InitializeComponent();

            // All four panels are moved to the SQL Server panel's position so that they overlap
            // and only the visible one is seen. SQL Server is the starting choice, matching the
            // initial currentdatabasetype.
            gcorc.Location = gcMSSqlServer.Location;
            gcOLEDB.Location = gcMSSqlServer.Location;
            gcDB2.Location = gcMSSqlServer.Location;

            gcMSSqlServer.Visible = true;
            gcOLEDB.Visible = false;
            gcorc.Visible = false;
            gcDB2.Visible = false;

            ClientSize = new System.Drawing.Size(350, 333);
            ClientSize = new System.Drawing.Size(350, 399);



        }
        #endregion
        #region //利用DBInfo取得数据库连接

        ProjectManage.DBInfo _DBinfo;
        /// <summary>
        /// Must be assigned before the form loads, because FrmDBSet_Load reads DBInfo.DbType and
        /// btnOK_Click writes Dbconn and DbType into the stored object.
        /// </summary>
        public ProjectManage.DBInfo DBInfo
        {
            get
            {
                return _DBinfo;
            }
            set
            {
                _DBinfo = value;

                // Assigning a value fills the panels at once. Assigning null only stores it,
                // because SetDbInfos returns early on null.
                SetDbInfos(_DBinfo);
            }
        }

        #endregion
        #region //打开更改连接数据库 btnDBtypes_Click

        private void btnDBtypes_Click(object sender, EventArgs e)
        {
            FrmChangeDB f = new FrmChangeDB();

            // The current type name is passed in so the chooser can start from it. On OK the
            // chosen name is mapped to a DatabaseType, and both the form and PersistenceProperty
            // switch to it.
            f.SelectData = txtDBtype.Text;

            if (f.ShowDialog() == DialogResult.OK)
            {
                txtDBtype.Text = f.SelectData;
                currentdatabasetype = DBconfig.Instance.GetDatabyName(f.SelectData);
                PersistenceProperty.DatabaseType = currentdatabasetype;

                // The shown connection string is cleared because it belongs to the previous type,
                // and 确定 builds it again.
                txtConnect.Text = string.Empty;
                sqlconnnchange = true;

                ShowPanel(currentdatabasetype);
            }
        }

        /// <summary>
        /// Hides every panel, then shows the one for dtype and resizes the window: 350x399 for SQL
        /// Server, whose panel is taller, and 350x333 for the other three. A type outside these
        /// four cases leaves all panels hidden and the size unchanged.
        /// </summary>
        private void ShowPanel(Skynet.Data.DatabaseType dtype)
        {
            gcMSSqlServer.Visible = false;
            gcorc.Visible = false;
            gcOLEDB.Visible = false;
            gcDB2.Visible = false;

            switch (dtype)
            {
                case DatabaseType.ms: gcMSSqlServer.Visible = true; ClientSize = new System.Drawing.Size(350, 399); break;
                case DatabaseType.oledb: gcOLEDB.Visible = true; ClientSize = new System.Drawing.Size(350, 333);; break;
                case DatabaseType.db2: gcDB2.Visible = true; ClientSize = new System.Drawing.Size(350, 333);; break;
                case DatabaseType.orc: gcorc.Visible = true; ClientSize = new System.Drawing.Size(350, 333);; break;

            }
        }

        #endregion
        #region //载入FrmDb

        private void FrmDBSet_Load(object sender, EventArgs e)
        {
            // An empty stored type falls back to the global default name. Only the text box
            // changes here; the visible panel still follows the type set when DBInfo was assigned.
            if (!string.IsNullOrEmpty(DBInfo.DbType))
            {
                txtDBtype.Text = DBInfo.DbType;
            }
            else
            {
                txtDBtype.Text = GlobalVariable.DefaultDataType;
            }
        }

        #endregion
        #region //改变数据库服务器身份验证方式 -- Windows身份验证 or SQL Server身份验证
        /// <summary>
        /// Wired only to the Windows option. Both radio buttons sit in the same group box, so
        /// checking either one unchecks the other and raises this handler. The user and password
        /// fields are enabled only for SQL Server authentication.
        /// </summary>
        private void CheckChange(object sender, EventArgs e)
        {
            //改变一次可以连接数据库一次
            sqlconnnchange = true;
            if (ckUserW.Checked)
            {
                //使用windows的身份验证
                lbusername.Enabled = false;
                lbpasswd.Enabled = false;
                txtUserID.Enabled = false;
                txtPwd.Enabled = false;
            }
            else
            {
                //使用SQL server的身份验证
                lbusername.Enabled = true;
                lbpasswd.Enabled = true;
                txtUserID.Enabled = true;
                txtPwd.Enabled = true;
            }
        }
        #endregion
        #region //指定选择框获取焦点cboMsDataBases -- 刷新数据库
        /// <summary>
        /// 更新服务器上的数据库list
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cboMsDataBases_Enter(object sender, EventArgs e)
        {
            // The string is rebuilt and stored before the factory creates the accessor. Opening
            // the accessor checks that the string works, and then the catalog list is replaced
            // with the database names found on the server.
            if (!sqlconnnchange) return; 
            txtConnect.Text = GetConntectString();
            PersistenceProperty.ConnectionString = txtConnect.Text;
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            try
            {
                dataAccess.Open();
                cboMsDataBases.Properties.Items.Clear();
                string[] strArr = GetAllDataBasefromIP();
                for (int i = 0; i < strArr.Length; i++)
                {
                    cboMsDataBases.Properties.Items.Add(strArr[i]);
                }
            }
            catch (Exception ex)
            {
                MessageHelper.MessageError("连接失败:原因" + ex.Message, "系统提示");
            }
            finally
            {
                dataAccess.Close();
                // The flag is cleared even when the connection failed, so re-entering the combo
                // does not retry until an input changes.
                sqlconnnchange = false;
            }

        }

         
        /// <summary>
        /// Builds the string from the fields for PersistenceProperty.DatabaseType, and an unlisted
        /// type gives an empty string. For example, SQL Server authentication with user u1,
        /// password p, server srv and catalog db1 gives Persist Security Info=False;User
        /// ID=u1;Password=p;Server=srv;Initial Catalog=db1. Windows authentication with no catalog
        /// gives Persist Security Info=False;Integrated Security=true;Server=srv.
        /// </summary>
        private string GetConntectString()
        {
            //根据不同数据库类型生成不同的字符串
            var sb = new StringBuilder(100);
            switch (PersistenceProperty.DatabaseType)
            {
                case DatabaseType.ms:
                    sb.Append("Persist Security Info=False;");
                        if (ckUserW.Checked)
                        {
                            //使用windows的身份验证
                            sb.Append("Integrated Security=true");
                        }
                        else
                        {
                            //使用SQL server 的身份验证
                            sb.Append("User ID=");
                            sb.Append(txtUserID.Text);
                            sb.Append(";Password=");
                            sb.Append(txtPwd.Text);
                        }
                        //连接服务器 
                        sb.Append(";Server=");
                        sb.Append(this.txtIP.Text);
                        // With no catalog chosen, the Initial Catalog part is left out. This lets
                        // a string be built and opened to list the databases before one is picked.
                        if (!string.IsNullOrEmpty(cboMsDataBases.Text))
                        {
                            sb.Append(";Initial Catalog=");
                            sb.Append(cboMsDataBases.Text);
                        }
                       
                    break;
                case DatabaseType.oledb:
                    // The user field starts as Admin from the designer, and the path comes from
                    // the text box or the browse dialog. The string ends with a ';', which
                    // SetDbInfos has to tolerate when it splits the string.
                    sb.Append("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=");
                    sb.Append(txtAccessPath.Text);
                    sb.Append(";User ID=");
                    sb.Append(txtAccessUser.Text);
                    sb.Append(";Password=");
                    sb.Append(txtAccessPwd.Text);
                    sb.Append(";");
                    break;
                case DatabaseType.db2:
                    sb.Append(string.Format("Database={0};User id={1};Password={2};Server={3}",
                        db2DataBase.Text ,db2User.Text ,db2Pwd.Text ,db2IP.Text ));  
                    break;
                case DatabaseType.orc:
                    sb.Append("Data Source=");
                    sb.Append(txtOracleIP.Text);
                    sb.Append(";User ID=");
                    sb.Append(txtOracleUserid.Text);
                    sb.Append(";Password=");
                    sb.Append(txtOraclePwd.Text);
                    sb.Append(";Persist Security Info=True;Unicode=True");  
                    break;
                default: 
                    break;
            }
            return sb.ToString();
        }
        #endregion
        #region //测试连接

        /// <summary>
        /// Follows the same steps as cboMsDataBases_Enter but runs whether or not sqlconnnchange is
        /// set. It shows a success message before refilling the catalog list.
        /// </summary>
        private void Conntest_Click(object sender, EventArgs e)
        {
            txtConnect.Text = GetConntectString();
            PersistenceProperty.ConnectionString = txtConnect.Text;
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            try
            {
                dataAccess.Open();
                MessageHelper.MessageInfo("测试连接成功");
                cboMsDataBases.Properties.Items.Clear();
                string[] strArr = GetAllDataBasefromIP();
                for (int i = 0; i < strArr.Length; i++)
                {
                    cboMsDataBases.Properties.Items.Add(strArr[i]);
                }
            }
            catch (Exception ex)
            {
                MessageHelper.MessageError("连接失败:原因" + ex.Message, "系统提示");
            }
            finally
            {
                dataAccess.Close();
                sqlconnnchange = false;  
            }
        }

        #region 获得当前服务器上的数据库集
        /// <summary>
        /// 当前服务器应该分为本地连接和远程连接
        /// WINDOW验证似乎不能支持远程连接
        /// </summary>
        /// <returns></returns>
        private string[] GetAllDataBasefromIP()
        {
            // Opens a second accessor from the string stored in PersistenceProperty and returns
            // the database names. Only SQL Server is queried, reading the name column of
            // master.dbo.sysdatabases, so every other type returns an empty array. Failures to
            // open or query are not caught here; they reach the caller's catch, which shows the
            // message.
            IDataAccess access = DataAccessFactory.instance.CreateDataAccess();
          
            var sqlfilelist = new ArrayList();
            access.Open();
            string sql = " ";
            switch (PersistenceProperty.DatabaseType)
            {
                case DatabaseType.ms:
                    //只用一个参数构造
                    sql = @"select name, name from master.dbo.sysdatabases ";
                    DataTable dt = access.ExecuteDataset(sql).Tables[0];

                    IDataReader dr = access.ExecuteReader(sql);

                    while (dr.Read())
                        sqlfilelist.Add(dr["name"].ToString());

                    dr.Close();
                     
                    break;
                case DatabaseType.oledb:

                    break;
                case DatabaseType.db2:

                    break;
                case DatabaseType.orc:

                    break;
                default:

                    break;
            }
            access.Close();


            // Converts the collected names into a string[]. With no names it returns an empty
            // array, and the callers' loops then add nothing to the combo.
            return (string[])sqlfilelist.ToArray(typeof(string));

        }
        #endregion

        #endregion
        //以下用于检查修改的数据库集合重新连接    
        #region //ip地址改变了 -- 需要重新获得连接数据库  
        /// <summary>
        /// 改变连接服务器,重新刷新connectstring
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtIP_EditValueChanged(object sender, EventArgs e)
        {
            // Shared by the server field and by every Access, DB2 and Oracle field, so an edit in
            // any of them makes 确定 rebuild and test the string.
            sqlconnnchange = true;
        }
        #endregion
        #region //userid改变了 -- 需要重新获得连接数据库  
        private void txtUserID_EditValueChanged(object sender, EventArgs e)
        {
            sqlconnnchange = true;
        }
        #endregion
        #region //password改变了 -- 需要重新获得连接数据库  
        private void txtPwd_EditValueChanged(object sender, EventArgs e)
        {
            sqlconnnchange = true;
        }
        #endregion
        #region //确定连接 btnOK_Click
        private void btnOK_Click(object sender, EventArgs e)
        {
            // Only the Access type has a required field checked here. The other types go straight
            // on to the connection check.
            switch (currentdatabasetype)
            {
                case DatabaseType.ms:
                    //不强制要求选择主数据库    
                    break;
                case DatabaseType.orc:
                    break;
                case DatabaseType.oledb:
                    if (txtAccessPath.Text.Length == 0)
                    {
                        MessageHelper.MessageInfo("请选择数据库");
                        return;
                    }
                    break;
                case DatabaseType.db2:
                    break;
                default:
                    break;
            }
            // btnOK_Click never clears the flag itself. When no input changed after the last
            // connect attempt, the text already in txtConnect is used without testing.
            if (sqlconnnchange)
            {
                try
                {
                    txtConnect.Text = GetConntectString();
                    PersistenceProperty.ConnectionString = txtConnect.Text;
                    IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess(); 
                    dataAccess.Open();
                    // Opening and then closing at once only checks the string. On failure the
                    // message is shown and the dialog stays open.
                    dataAccess.Close();
                }
                catch (Exception ex)
                {
                    MessageHelper.MessageError("连接错误:" + ex.Message);
                    return;
                }
            }
            // An empty string or empty type name keeps the dialog open. Otherwise both values are
            // written into the DBInfo, and setting DialogResult to OK closes the modal dialog.
            if (string.IsNullOrEmpty(txtConnect.Text) || string.IsNullOrEmpty(txtDBtype.Text))
            {
                MessageHelper.MessageInfo("还没有填写完整");
            }
            else
            {
                _DBinfo.Dbconn = txtConnect.Text ;
                _DBinfo.DbType = txtDBtype.Text;
               
                DialogResult = DialogResult.OK;
                
            }
        }
        #endregion
        #region //根据选择的数据库类型 --- 来填写连接字符串

        /// <summary>
        /// 根据连接字符串和数据库类型 -- 获取里面的每一个参数
        /// </summary>
        /// <param name="dbinfo"></param>
        private void SetDbInfos(DBInfo dbinfo)
        {
            // Maps the stored type name to a DatabaseType, shows its panel, and stores the type
            // and string in PersistenceProperty before splitting the string into fields. Keys are
            // matched by substring with IndexOf, so the order of the tests decides which field a
            // piece fills.
            if (dbinfo == null) return;
            currentdatabasetype = DBconfig.Instance.GetDatabyName(dbinfo.DbType);
            ShowPanel(currentdatabasetype);
            PersistenceProperty.DatabaseType = currentdatabasetype;
            PersistenceProperty.ConnectionString = dbinfo.Dbconn;
            txtDBtype.Text = dbinfo.DbType;    //数据库类型
            string[] strArr = null;
            string strarr = null;
            string[] str2 = null;
            switch (currentdatabasetype)
            {
                case DatabaseType.db2:
                    // Each "key=value" piece is split at its first '=', so a value that itself
                    // contains ';' is cut short. A trailing empty piece has key "" and matches none of
                    // the tests.
                    strArr = dbinfo.Dbconn.Split(';');
                    foreach (string str in strArr)
                    {
                        strarr = str; //当前要分析的字符串      
                        str2 = strarr.Split(new char[] { '=' }, 2);
                        if (str2[0].IndexOf("Server") > -1) { db2IP.Text = str2[1]; }
                        else if (str2[0].IndexOf("Database") > -1) { db2DataBase.Text = str2[1]; }
                        else if (str2[0].IndexOf("User") > -1) { db2User.Text = str2[1]; }
                        else if (str2[0].IndexOf("Password") > -1) { db2Pwd.Text = str2[1]; }
                    }
                    txtConnect.Text = dbinfo.Dbconn; 
                    break;
                case DatabaseType.ms:
                    strArr = dbinfo.Dbconn.Split(';');
                    foreach (string str in strArr)
                    {
                        strarr = str; //当前要分析的字符串      
                        str2 = strarr.Split(new char[] { '=' }, 2);
                        // Setting ckUseS unchecks ckUserW through the radio group, which enables
                        // the user and password fields. An Integrated piece checks ckUserW again.
                        // For the Windows example above, Server=srv fills txtIP, Integrated
                        // Security=true checks ckUserW, and the Persist piece matches no test.
                        if (str2[0].IndexOf("Server") > -1) { txtIP.Text = str2[1]; }// 服务器名称
                        else if (str2[0].IndexOf("Catalog") > -1) { cboMsDataBases.Text = str2[1]; }//数据库名
                        else if (str2[0].IndexOf("User") > -1)
                        {
                            ckUseS.Checked = true;  //用户id
                            txtUserID.Text = str2[1];
                        }
                        else if (str2[0].IndexOf("Password") > -1)
                        {
                            txtPwd.Text = str2[1];//密码
                        }
                        else if (str2[0].IndexOf("Integrated") > -1) { ckUserW.Checked = true; }//windows集成安全认证
                    }
                    txtConnect.Text = dbinfo.Dbconn;
                    break;
                case DatabaseType.oledb:
                    strArr = dbinfo.Dbconn.Split(';');
                    foreach (string str in strArr)
                    {
                        strarr = str; //当前要分析的字符串      
                        str2 = strarr.Split(new char[] { '=' }, 2);
                        // The Password test comes before the User test. A Provider=... piece
                        // matches none of the keys, while Data Source=... fills the path.
                        if (str2[0].IndexOf("Data") > -1) { txtAccessPath.Text = str2[1]; }// access路径
                        else if (str2[0].IndexOf("Password") > -1)
                        {
                            txtAccessPwd.Text = str2[1];//密码
                        }
                        else if (str2[0].IndexOf("User") > -1)//用户id
                        {
                            txtAccessUser.Text = str2[1];
                        }

                    }
                    txtConnect.Text = dbinfo.Dbconn;
                    break;
                case DatabaseType.orc:
                    strArr = dbinfo.Dbconn.Split(';');
                    foreach (string str in strArr)
                    {
                        strarr = str; //当前要分析的字符串      
                        str2 = strarr.Split(new char[] { '=' }, 2);
                        // Persist Security Info and Unicode pieces match no test, so only the
                        // server, user and password written by GetConntectString are restored.
                        if (str2[0].IndexOf("Data") > -1) { txtOracleIP.Text = str2[1]; }// sid串
                        else if (str2[0].IndexOf("Password") > -1)
                        {
                            txtOraclePwd.Text = str2[1];//密码
                        }
                        else if (str2[0].IndexOf("User") > -1)//用户id
                        {
                            txtOracleUserid.Text = str2[1];
                        }

                    }
                    txtConnect.Text = dbinfo.Dbconn;
                    break;
            }

        }
        #endregion
        #region //改变文件地址 btnAccessBrowse_Click

        private void btnAccessBrowse_Click(object sender, EventArgs e)
        {
            OpenFileDialog openFileDialog = new OpenFileDialog();
            // RestoreDirectory puts the process's current directory back after the dialog closes.
            // The chosen path goes into txtAccessPath, whose change handler sets sqlconnnchange.
            openFileDialog.Filter = "Microsoft Access 数据库(*.mdb;*.accdb)|*.mdb;*.accdb|所有文件(*.*)|*.*";
            openFileDialog.RestoreDirectory = true;
            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                txtAccessPath.Text = openFileDialog.FileName;
            }
        }

        #endregion
        #region //切换数据库 -- 需要重新获得连接  
        /// <summary>
        /// 切换数据库,需要重新连接  
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cboMsDataBases_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A new catalog changes the Initial Catalog part, so 确定 rebuilds and re-tests the
            // string, and the next entry into the combo reloads the list.
            sqlconnnchange = true;
        }
        #endregion 
    }
}
