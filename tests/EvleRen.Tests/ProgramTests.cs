/*
 * Drives the real main window through xUnit, with one shown FrmMain shared by every test class in
 * the "Program" collection. Parallel runs are off for the whole assembly, so tests that share that
 * window and ProjectHelper.Instance run one at a time. Each test instance first writes a throwaway
 * template library under the startup folder: an MST folder holding one template and its _MST.xml
 * list. It also makes a temp folder for projects and data and closes MDI children left by an
 * earlier test. The tests open or create projects and post messages, then check the two trees, the
 * current project and the child windows; Dispose deletes only the library folder.
 */
using System;
using System.Data.Common;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using EvleRen.ProjectManage;
using EvleRen.代码生成;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace EvleRen.Tests
{
    /// <summary>The one main window of the program, shared by the tests of the collection, as the
    /// trees of every window stay subscribed to the program-wide messages.</summary>
    public class MainWindow : IDisposable
    {
        public readonly FrmMain Form;

        /// <summary>
        /// xUnit builds this once for the whole collection; showing the form creates its handles
        /// and child controls so later lookups through All can find the trees.
        /// </summary>
        public MainWindow()
        {
            GlobalVariable.Init();
            ProjectHelper.Instance.Init();
            Form = new FrmMain();
            Form.Show();
        }

        public void Dispose()
        {
            Form.Close();
        }

        /// <summary>A control and all the controls within it.</summary>
        public static System.Collections.Generic.IEnumerable<Control> All(Control c)
        {
            // Walks depth-first, yielding each child before its own children; c itself is not
            // included, so callers that need it must add it.
            return c.Controls.Cast<Control>().SelectMany(x => new[] { x }.Concat(All(x)));
        }
    }

    /// <summary>
    /// Ties the MainWindow fixture to the name "Program"; every class marked
    /// [Collection("Program")] receives the same instance through its constructor.
    /// </summary>
    [CollectionDefinition("Program")]
    public class ProgramCollection : ICollectionFixture<MainWindow> { }

    [Collection("Program")]
    public class ProgramTests : IDisposable
    {
        /// <summary>
        /// A fresh GUID per test instance keeps folders of different tests from clashing.
        /// </summary>
        readonly string dir = Path.Combine(Path.GetTempPath(), "prog" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// The "T_" prefix is stripped by Substring(2) wherever the library is named, e.g.
        /// "T_test1a2b3c4d" shows up as template "test1a2b3c4d" in the tree and in
        /// FindAllTempDataBase.
        /// </summary>
        readonly string lib = "T_test" + Guid.NewGuid().ToString("N").Substring(0, 8);
        readonly FrmMain frm;

        public ProgramTests(MainWindow main)
        {
            Directory.CreateDirectory(dir);
            string mst = Path.Combine(Application.StartupPath, lib, "MST");
            Directory.CreateDirectory(mst);
            File.WriteAllText(Path.Combine(mst, "Entity.mst"), "class {%=EntityDefinition/EntityTypeName%}");
            // One record lists Entity.mst with a generation path built from the [WEBPATH] and
            // [NAME] placeholders.
            File.WriteAllText(Path.Combine(mst, "_MST.xml"), "<TempGroup><LsTempRecord><TempRecord><FileName>Entity.mst</FileName><GenPath>[WEBPATH]\\[NAME].cs</GenPath><Alise>实体</Alise></TempRecord></LsTempRecord></TempGroup>");
            frm = main.Form;
            // Closing leftover editors makes the MdiChildren counts in the assertions start from
            // zero.
            foreach (Form f in frm.MdiChildren) f.Close();
        }

        public void Dispose()
        {
            Directory.Delete(Path.Combine(Application.StartupPath, lib), true);
        }

        TreeView Tree<T>() where T : Control
        {
            // Single throws unless exactly one TreeView sits directly inside a control of type T.
            return MainWindow.All(frm).OfType<TreeView>().Single(t => t.Parent is T);
        }

        [Fact]
        public void MainWindowOpensAProjectIntoBothTrees()
        {
            // Create=true makes the database with a Users table in the temp folder before the
            // project points at it, so the database tree has a table to show.
            using (DbConnection c = DbProviderFactories.GetFactory("EvleRen.Data.ms").CreateConnection())
            {
                c.ConnectionString = "Data Source=" + dir + ";Initial Catalog=demo;Create=true";
                c.Open();
                DbCommand cmd = c.CreateCommand();
                cmd.CommandText = "CREATE TABLE Users (Id int NOT NULL PRIMARY KEY)";
                cmd.ExecuteNonQuery();
            }
            Project pro = new Project();
            pro.ProjectName = "Demo";
            // The path is given with a trailing separator.
            pro.ProjectPath = dir + Path.DirectorySeparatorChar;
            pro.ProjectArchitecture = lib.Substring(2);
            pro.DBInfo = new DBInfo("ms", "Data Source=" + dir + ";Initial Catalog=demo;User ID=sa;Password=x");
            ProjectHelper.Instance.SaveProject(pro);

            frm.OpenProject(pro.FullProjectName);
            Assert.Equal("Demo", ProjectHelper.CurrentProject.ProjectName);
            // The table sits three levels down: root, then Nodes[0], then the first table.
            Assert.Equal("Users", Tree<ucDbTree>().Nodes[0].Nodes[0].Nodes[0].Text);
            Assert.Equal(lib.Substring(2), Tree<ucTempTree>().Nodes[0].Text);
            // Only the text before the first '<' or space is compared, so the check doesn't depend
            // on what the tree adds after the file name.
            Assert.Equal("Entity.mst", Tree<ucTempTree>().Nodes[0].Nodes[0].Text.Split('<', ' ')[0]);

            // a library list that fails to load opens as an empty one, with the tree's error shown
            File.WriteAllText(Path.Combine(Application.StartupPath, lib, "MST", "_MST.xml"), "");
            // The timer is armed before OpenProject because the error dialog blocks that call;
            // answering OK lets it return with an empty list.
            TemplateTests.Modal(f => f.DialogResult = DialogResult.OK);
            frm.OpenProject(pro.FullProjectName);
            Assert.Empty(ProjectHelper.Instance.CurrentTempGroup.LsTempRecord);
        }

        [Fact]
        public void NewProjectFromAnArchitectureLibraryCreatesItsFileAndFolders()
        {
            TempDataBase arch = ProjectHelper.Instance.FindAllTempDataBase().Single(t => t.TemplateName == lib.Substring(2));
            // Creating from an architecture makes Shop.prj plus the Web and Schema folders, and
            // makes the new project and architecture current.
            Project pro = frm.CreateProject("Shop", Path.Combine(dir, "Shop"), arch);
            Assert.True(File.Exists(Path.Combine(dir, "Shop", "Shop.prj")));
            Assert.True(Directory.Exists(Path.Combine(dir, "Shop", "Web")));
            Assert.True(Directory.Exists(Path.Combine(dir, "Shop", "Schema")));
            Assert.Same(pro, ProjectHelper.CurrentProject);
            Assert.Same(arch, ProjectHelper.Instance.CurrProjectArchitec);
        }

        [Fact]
        public void TemplateFileOpenOpensOneEditorAndBringsItForward()
        {
            string a = Path.Combine(dir, "a.mst"), b = Path.Combine(dir, "b.mst");
            File.WriteAllText(a, "A");
            File.WriteAllText(b, "B");
            // Posting a again after b reuses the open editor instead of adding a third, and makes
            // it the active child.
            frm.PostMessage(new BaseMessage(MessageType.TemplateFileOpen, a));
            frm.PostMessage(new BaseMessage(MessageType.TemplateFileOpen, b));
            frm.PostMessage(new BaseMessage(MessageType.TemplateFileOpen, a));
            Assert.Equal(2, frm.MdiChildren.Length);
            Assert.Equal(a, ((FrmTmpEdit)frm.ActiveMdiChild).FilePath);
        }
    }
}
