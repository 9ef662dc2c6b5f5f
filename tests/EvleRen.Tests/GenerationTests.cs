/*
 * Drives the real main window through its forms and menus, as a user would, to test database
 * browsing, the connection dialog and code generation from templates. Each test gets a new temp
 * folder holding an SQLite database with Users and Orders, its own copy of the shipped template
 * library under the startup folder, and a Shop project created from that copy. Private controls
 * and handlers are reached by reflection through F. Modal dialogs are answered through
 * TemplateTests.Modal or the message-box timer. Wait pumps the message loop until the background
 * generator or the batch form finishes.
 */
using System;
using System.Data.Common;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using EvleRen.ProjectManage;
using EvleRen.代码生成;
using Xunit;

namespace EvleRen.Tests
{
    /// <summary>
    /// Tests in one xUnit collection run one after another, so these never drive the shared
    /// MainWindow's form at the same time.
    /// </summary>
    [Collection("Program")]
    public class GenerationTests : IDisposable
    {
        readonly string dir = Path.Combine(Path.GetTempPath(), "gen" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// An eight-hex-digit suffix gives each test its own library folder, so the Bad.mst written
        /// by one test never shows up in another.
        /// </summary>
        readonly string lib = "T_gen" + Guid.NewGuid().ToString("N").Substring(0, 8);
        readonly FrmMain frm;
        readonly Project pro;
        /// <summary>
        /// A WinForms timer ticks only while messages are pumped, such as inside a message box's
        /// own loop, a modal dialog or Wait's DoEvents. That is enough to dismiss the boxes the
        /// program shows.
        /// </summary>
        readonly Timer boxes = new Timer { Interval = 100 };

        public GenerationTests(MainWindow main)
        {
            // message boxes are answered with their first button (OK / Yes)
            boxes.Tick += delegate
            {
                Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "MessageBoxForm");
                // Ordering by Left picks the leftmost button, which is the OK or Yes button.
                if (box != null) box.Controls.OfType<Button>().OrderBy(b => b.Left).First().PerformClick();
            };
            boxes.Start();
            Directory.CreateDirectory(dir);
            // Users gets an identity key and Orders a plain key, so both cases reach the tree and
            // the generators.
            Sql("CREATE TABLE Users (Id int IDENTITY(1,1) PRIMARY KEY, UserName nvarchar(50) NOT NULL)", "CREATE TABLE Orders (OrderId int NOT NULL PRIMARY KEY, Total int)");
            new EvleRen.ProjecBuildTool.CopyDirectory(Path.Combine(Application.StartupPath, "T_简单实体"), Path.Combine(Application.StartupPath, lib)).Run();
            frm = main.Form;
            // The project is built from the copied library into dir/Shop.
            // ShippedLibrariesMakeTheProjectAndTheTableSql relies on this to find Web/web.config
            // there.
            pro = frm.CreateProject("Shop", Path.Combine(dir, "Shop"), ProjectHelper.Instance.FindTempDBbyName(lib));
        }

        public void Dispose()
        {
            boxes.Dispose();
            ProjectHelper.Instance.CurrProjectArchitec = null;
            // The copied library is removed recursively, together with any file a test added to
            // it.
            Directory.Delete(Path.Combine(Application.StartupPath, lib), true);
        }

        string Conn { get { return "Persist Security Info=False;User ID=sa;Password=x;Server=" + dir + ";Initial Catalog=demo"; } }

        void Sql(params string[] sqls)
        {
            using (DbConnection c = DbProviderFactories.GetFactory("EvleRen.Data.ms").CreateConnection())
            {
                // Only the first call creates demo.db. Later calls, such as the ALTER in
                // TablesShowColumnsResyncAndRefresh, change the same file the program is reading.
                c.ConnectionString = "Data Source=" + dir + ";Initial Catalog=demo;Create=true";
                c.Open();
                foreach (string s in sqls)
                {
                    DbCommand cmd = c.CreateCommand();
                    cmd.CommandText = s;
                    cmd.ExecuteNonQuery();
                }
            }
        }

        static object F(object o, string name)
        {
            // GetField returns null for a name that doesn't exist, so a renamed field shows up
            // here as a NullReferenceException.
            return o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
        }

        static void Wait(Func<bool> done)
        {
            // Gives up silently after 20 seconds, so the asserts that follow report a run that
            // never finished.
            DateTime end = DateTime.Now.AddSeconds(20);
            while (!done() && DateTime.Now < end)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(20);
            }
        }

        ucDbTree DbTree { get { return (ucDbTree)F(frm, "dbTree"); } }
        /// <summary>
        /// The first child of the tree's first root node is the node that holds the tables.
        /// </summary>
        TreeNode Tables { get { return ((TreeView)F(DbTree, "tvDataBase")).Nodes[0].Nodes[0]; } }
        string Status { get { return ((ToolStripStatusLabel)F(frm, "lbMsg")).Text; } }
        string Web(string file) { return Path.Combine(dir, "Shop", "Web", "Model", file); }

        void Connect()
        {
            pro.DBInfo = new DBInfo("ms", Conn);
            // The tests rely on this message to load the database tree, because they read Tables
            // right after it.
            PluginMsg.PluginMsgInstance.OnProjectInfoChanged(pro, emMessageType.DataBase);
        }

        static void Click(ContextMenuStrip menu, string text)
        {
            menu.Items.Cast<ToolStripItem>().Single(i => i.Text == text).PerformClick();
        }

        /// <summary>修改连接 with the dialog filled by fill, then 确定.</summary>
        void EditConnection(Action<FrmDBSet> fill)
        {
            TemplateTests.Modal(f =>
            {
                fill((FrmDBSet)f);
                ((Button)F(f, "btnOK")).PerformClick();
                // If validation kept the dialog open, closing it lets the modal call return, so
                // the test fails on its asserts instead of hanging.
                if (f.DialogResult != DialogResult.OK) f.Close();
            });
            // This click opens the dialog modally, and the callback registered above then runs on
            // it.
            Click(((TreeView)F(DbTree, "tvDataBase")).Nodes[0].ContextMenuStrip, "修改连接");
        }

        [Fact]
        public void ConnectionDialogStoresTheDatabaseAndTheTreeListsItsTables()
        {
            EditConnection(f =>
            {
                ((Control)F(f, "txtIP")).Text = dir;
                ((RadioButton)F(f, "ckUseS")).Checked = true;
                ((Control)F(f, "txtUserID")).Text = "sa";
                f.GetType().GetMethod("cboMsDataBases_Enter", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(f, new object[] { null, null });
                var dbs = (ComboBox)F(f, "cboMsDataBases");
                dbs.Text = dbs.Items.Cast<string>().Single();
            });
            Assert.Contains("Initial Catalog=demo", ProjectHelper.Instance.OpenProject(pro.FullProjectName).DBInfo.Dbconn);
            Assert.Equal(new[] { "Orders", "Users" }, Tables.Nodes.Cast<TreeNode>().Select(n => n.Text).OrderBy(s => s));

            // an Access path changed after a successful 测试连接 is the one stored
            File.Copy(Path.Combine(dir, "demo.db"), Path.Combine(dir, "other.db"));
            ProjectHelper.CurrentProject.DBInfo = new DBInfo("oledb", "Data Source=" + dir + "/demo.mdb");
            EditConnection(f =>
            {
                ((Button)F(f, "btnConntest")).PerformClick();
                ((Control)F(f, "txtAccessPath")).Text = dir + "/other.mdb";
            });
            Assert.Contains("Data Source=" + dir + "/other.mdb;", ProjectHelper.Instance.OpenProject(pro.FullProjectName).DBInfo.Dbconn);

            // 更改 after 测试连接 clears the string, which 确定 builds again
            ProjectHelper.CurrentProject.DBInfo = new DBInfo("oledb", "Data Source=" + dir + "/demo.mdb");
            EditConnection(f =>
            {
                ((Button)F(f, "btnConntest")).PerformClick();
                // 更改 asks for confirmation, and this answers it with OK before the button is
                // clicked.
                TemplateTests.Modal(c => c.DialogResult = DialogResult.OK);
                ((Button)F(f, "btnDBtypes")).PerformClick();
            });
            Assert.Contains("Data Source=" + dir + "/demo.mdb;", ProjectHelper.Instance.OpenProject(pro.FullProjectName).DBInfo.Dbconn);
        }

        [Fact]
        public void TablesShowColumnsResyncAndRefresh()
        {
            Connect();
            TreeNode users = Tables.Nodes.Cast<TreeNode>().Single(n => n.Text == "Users");
            users.Expand();
            Assert.Equal(new[] { "Id (PK int 8 NOT NULL)", "UserName (nvarchar 50 NOT NULL)" }, users.Nodes.Cast<TreeNode>().Select(n => n.Text));
            // These changes happen behind the tree. The sync must add Email to Users only, and the
            // refresh must then list three tables.
            Sql("ALTER TABLE Users ADD Email nvarchar(80)", "CREATE TABLE Items (Id int)");
            users.TreeView.SelectedNode = users;
            Click(users.ContextMenuStrip, "同步数据字段(&Z)");
            Assert.Equal("Email (nvarchar 80)", users.Nodes[2].Text);
            Click(Tables.ContextMenuStrip, "刷新(&F)");
            Assert.Equal(3, Tables.Nodes.Count);
        }

        [Fact]
        public void OneTemplateGeneratesOneTable()
        {
            Connect();
            ProjectHelper.Instance.SaveProject(pro);
            frm.OpenProject(pro.FullProjectName);
            frm.OpenProject(pro.FullProjectName);
            TreeNode users = Tables.Nodes.Cast<TreeNode>().Single(n => n.Text == "Users");
            // a right click on the table's icon, left of its label, selects it
            typeof(Control).GetMethod("OnMouseClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(users.TreeView, new object[] { new MouseEventArgs(MouseButtons.Right, 1, users.Bounds.Left - 8, users.Bounds.Top + 2, 0) });
            Assert.Same(FrmMain.CurrentEntity, users.Tag);
            var sys = (ToolStripMenuItem)users.ContextMenuStrip.Items.Cast<ToolStripItem>().Single(i => i.Text == "系统模板(&T)");
            Assert.Equal(new[] { "建表脚本" }, sys.DropDownItems.Cast<ToolStripItem>().Select(i => i.Text));
            var menu = (ToolStripMenuItem)users.ContextMenuStrip.Items.Cast<ToolStripItem>().Single(i => i.Text == "直接从模板生成");
            Assert.Equal(new[] { "实体类<Entity.mst>", "实体列表<EntityList.mst>" }, menu.DropDownItems.Cast<ToolStripItem>().Select(i => i.Text));
            menu.DropDownItems.Cast<ToolStripItem>().Single(i => i.Text == "实体类<Entity.mst>").PerformClick();
            // Generation runs on GenCodes' BackgroundWorker, so the file and status line are only
            // final once it is idle.
            Wait(() => !GenCodes.Instance.worker.IsBusy);
            Assert.Contains("public class Users", File.ReadAllText(Web("Users.cs")));
            Assert.Contains("public int Id { get; set; }", File.ReadAllText(Web("Users.cs")));
            Assert.StartsWith("using System;", File.ReadAllText(Web("Users.cs")));
            // ProjectWebPath loses its trailing backslash before \Model\Users.cs is appended, so
            // the status ends with exactly one separator.
            Assert.EndsWith("成功,位置:" + pro.ProjectWebPath.TrimEnd('\\') + "\\Model\\Users.cs", Status);
            Assert.Equal(100, frm.barProg.EditValue);
        }

        [Fact]
        public void BatchGeneratesEveryTableAndTheList()
        {
            Connect();
            FrmGenALL f = new FrmGenALL();
            f.Show();
            ((Button)F(f, "btnallright")).PerformClick();
            ((Button)F(f, "btnRun")).PerformClick();
            Wait(() => ((Button)F(f, "btnRun")).Enabled);
            f.Close();
            Assert.Contains("public class Orders", File.ReadAllText(Web("Orders.cs")));
            Assert.Contains("public string UserName", File.ReadAllText(Web("Users.cs")));
            // The list file must name every generated table's file, each followed by a comma.
            Assert.Contains("\"Orders.cs\",", File.ReadAllText(Web("EntityList.cs")));
            Assert.Contains("\"Users.cs\",", File.ReadAllText(Web("EntityList.cs")));
        }

        [Fact]
        public void ShippedLibrariesMakeTheProjectAndTheTableSql()
        {
            Assert.Equal("简单实体: 由表生成实体类与实体列表", ProjectHelper.Instance.FindTempDBbyName(lib).TemplateDisc);
            Assert.True(File.Exists(Path.Combine(dir, "Shop", "Web", "web.config")));
            TempDataBase sys = ProjectHelper.Instance.SystemTempDataBase;
            TempRecord tr = ProjectHelper.Instance.GetTGroupFromDataBase(sys).LsTempRecord[0];
            // FullFileName is built from the system library's MST folder and the record's file
            // name before RunWorker uses it.
            tr.FullFileName = sys.MstPath + tr.FileName;
            Connect();
            // RunWorker runs synchronously and returns the generated file's path. Its backslashes
            // are turned into slashes so File can read it on this platform.
            string sql = GenCodes.Instance.RunWorker(ProjectHelper.Instance.BuildEntity("Users", EvleRen.Data.Schema.TableType.Table), tr);
            // The script must write Id as NOT NULL PRIMARY KEY with no identity clause, although
            // Id was declared as IDENTITY without NOT NULL.
            Assert.Contains("[Id] int NOT NULL PRIMARY KEY,\n    [UserName] nvarchar(50) NOT NULL\n)", File.ReadAllText(sql.Replace('\\', '/')));
        }

        [Fact]
        public void AFailingTemplateReportsOnTheStatusLineAndStopsTheRun()
        {
            Connect();
            // A foreach closed by an end if cannot compile, so this template always fails.
            File.WriteAllText(Path.Combine(Application.StartupPath, lib, "MST", "Bad.mst"), "{%foreach X%}{%end if%}");
            TempGroup tg = new TempGroup();
            tg.LsTempRecord.Add(new TempRecord { FileName = "Bad.mst", Alise = "坏", GenPath = "[WEBPATH]\\Model\\Bad.cs" });
            // The failing template comes first and a working one second. Because the run stops at
            // the failure, Orders.cs must never be written.
            tg.LsTempRecord.Add(ProjectHelper.Instance.CurrentTempGroup.LsTempRecord[0]);
            GenCodes.Instance.RunWorkerAsync(ProjectHelper.Instance.BuildEntity("Orders", EvleRen.Data.Schema.TableType.Table), tg);
            Wait(() => !GenCodes.Instance.worker.IsBusy);
            // The status line starts with the table name, the template's alias and file name, then
            // the compile error.
            Assert.StartsWith("Orders 坏<Bad.mst>编译出错原因:类型不匹配", Status);
            Assert.False(File.Exists(Web("Orders.cs")));
        }
    }
}
