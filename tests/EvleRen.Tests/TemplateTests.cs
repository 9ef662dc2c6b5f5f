/*
 * Exercises the template tree, the template editor and the debugging window of the shared main
 * window by driving their menus, keys and dialogs as a user would. Each instance builds a library
 * with a.mst, which _MST.xml lists with an output path in the temp folder, and b.mst, which the
 * list leaves out. It then creates project "P" from that library and sets FrmMain.CurrentEntity to
 * an entity named "Users" so running a template has data. The helpers find menu items by their
 * text, raise key events through the protected OnKeyDown, and answer dialogs from a timer, so a
 * test must arm Modal before the call that opens a dialog. Results are checked by reading _MST.xml
 * back, looking at files on disk and inspecting the active MDI child.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using EvleRen.Data.Schema;
using EvleRen.ProjectManage;
using EvleRen.代码生成;
using Xunit;

namespace EvleRen.Tests
{
    [Collection("Program")]
    public class TemplateTests : IDisposable
    {
        readonly string dir = Path.Combine(Path.GetTempPath(), "tmpl" + Guid.NewGuid().ToString("N"));
        readonly string lib = "T_tt" + Guid.NewGuid().ToString("N").Substring(0, 8);
        readonly string mst;
        readonly FrmMain frm;
        readonly TreeView tree;

        public TemplateTests(MainWindow main)
        {
            mst = Path.Combine(Application.StartupPath, lib, "MST");
            Directory.CreateDirectory(mst);
            File.WriteAllText(Path.Combine(mst, "a.mst"), "class {%=EntityDefinition/EntityTypeName%}");
            File.WriteAllText(Path.Combine(mst, "b.mst"), "B");
            File.WriteAllText(Path.Combine(mst, "_MST.xml"), "<TempGroup><LsTempRecord><TempRecord><FileName>a.mst</FileName><GenPath>" + dir + "/a.cs</GenPath></TempRecord></LsTempRecord></TempGroup>");
            frm = main.Form;
            foreach (Form f in frm.MdiChildren) f.Close();
            frm.CreateProject("P", dir, ProjectHelper.Instance.FindTempDBbyName(lib));
            tree = MainWindow.All(frm).OfType<TreeView>().Single(t => t.Parent is ucTempTree);
            FrmMain.CurrentEntity = new EntityDefinition { EntityTypeName = "Users" };
        }

        public void Dispose()
        {
            Directory.Delete(Path.Combine(Application.StartupPath, lib), true);
        }

        static ToolStripItem Find(ToolStripItemCollection items, string text)
        {
            foreach (ToolStripItem i in items)
            {
                // Depth-first search where the first match wins; drop-down items are searched
                // recursively, and null means no item at any level has the text.
                ToolStripItem f = i.Text == text ? i : i is ToolStripDropDownItem ? Find(((ToolStripDropDownItem)i).DropDownItems, text) : null;
                if (f != null) return f;
            }
            return null;
        }

        static void Click(Control c, string text)
        {
            // Searches every ToolStrip and context menu of c's descendants and then of c itself;
            // First throws if no item with that text exists anywhere.
            MainWindow.All(c).Concat(new[] { c }).SelectMany(x => new[] { x as ToolStrip, x.ContextMenuStrip }).Where(s => s != null)
                .Select(s => Find(s.Items, text)).First(i => i != null).PerformClick();
        }

        static void Key(Control c, Keys k)
        {
            // OnKeyDown is protected, so reflection calls it directly; the control's key handling
            // runs without focus or a real keystroke.
            typeof(Control).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(c, new object[] { new KeyEventArgs(k) });
        }

        /// <summary>Acts on the next modal window (dialog or message box) once it is open.</summary>
        internal static void Modal(Action<Form> act)
        {
            // A WinForms timer ticks on the UI thread, and a modal dialog's own message loop keeps
            // dispatching it, so the tick fires while ShowDialog blocks the test. It polls every
            // 100 ms, takes the most recently opened modal form, and is disposed before acting so
            // it fires only once; until a modal window appears it keeps ticking.
            Timer t = new Timer { Interval = 100 };
            t.Tick += delegate
            {
                Form f = Application.OpenForms.Cast<Form>().LastOrDefault(x => x.Modal);
                if (f == null) return;
                t.Dispose();
                act(f);
            };
            t.Start();
        }

        static void Fill(Form f, params string[] texts)
        {
            // Texts fill the text boxes in the order All yields them; more texts than boxes
            // throws, and boxes beyond the texts are left alone.
            var boxes = MainWindow.All(f).OfType<TextBox>().ToList();
            for (int i = 0; i < texts.Length; i++) boxes[i].Text = texts[i];
            MainWindow.All(f).OfType<Button>().First(b => b.Text == "确定").PerformClick();
        }

        TreeNode Node(string name)
        {
            // Matches by Contains among the root's direct children and returns the first hit, or
            // null when none matches.
            return tree.Nodes[0].Nodes.Cast<TreeNode>().FirstOrDefault(n => n.Text.Contains(name));
        }

        TempGroup Group()
        {
            // The list is read back from disk so the assertions see what the tree actually saved.
            return ProjectHelper.Instance.LoadFile<TempGroup>(Path.Combine(mst, "_MST.xml"));
        }

        FrmTmpEdit Editor()
        {
            return (FrmTmpEdit)frm.ActiveMdiChild;
        }

        [Fact]
        public void TreeListsIncludesEditsRemovesAndDeletesTemplates()
        {
            // Both files show even though only a.mst is in the list.
            Assert.Equal(new[] { "a.mst", "b.mst" }, tree.Nodes[0].Nodes.Cast<TreeNode>().Select(n => n.Text).OrderBy(s => s));
            // After the first click b.mst, which the list leaves out, is gone; the second click
            // brings it back so it can be selected.
            Click(this.tree.Parent, "显示");
            Assert.Null(Node("b.mst"));
            Click(this.tree.Parent, "显示");
            tree.SelectedNode = Node("b.mst");
            // Fills the file name and the Alise "B类" in the include dialog.
            Modal(f => Fill(f, "b.mst", "B类"));
            Click(tree.SelectedNode.ContextMenuStrip, "包含到模板库中(&I)");
            Assert.Equal("B类", Group()["b.mst"].Alise);
            tree.SelectedNode = Node("a.mst");
            Modal(f => Fill(f, "a.mst", "A类", "x/[NAME].cs"));
            Click(tree.SelectedNode.ContextMenuStrip, "属性(&P)");
            Assert.Equal("x/[NAME].cs", Group()["a.mst"].GenPath);
            tree.SelectedNode = Node("a.mst");
            // Yes confirms the removal; removing only drops the list entry, while the file stays
            // on disk.
            Modal(f => f.DialogResult = DialogResult.Yes);
            Click(tree.SelectedNode.ContextMenuStrip, "移除模板(&R)");
            Assert.Null(Group()["a.mst"]);
            Assert.True(File.Exists(Path.Combine(mst, "a.mst")));
            tree.SelectedNode = Node("b.mst");
            Modal(f => f.DialogResult = DialogResult.Yes);
            // The Delete key, unlike removal, deletes the file as well as any list entry.
            Key(tree, Keys.Delete);
            Assert.False(File.Exists(Path.Combine(mst, "b.mst")));
            Assert.Null(Group()["b.mst"]);
        }

        [Fact]
        public void TreeAddsOpensAndManagesTemplates()
        {
            Modal(f => Fill(f, "c"));
            // The name is typed without an extension; the new file becomes c.mst and opens in an
            // editor.
            Click(tree.Nodes[0].ContextMenuStrip, "添加模板(&A)");
            Assert.True(File.Exists(Path.Combine(mst, "c.mst")));
            Assert.EndsWith("c.mst", Editor().FilePath);
            tree.SelectedNode = Node("a.mst");
            Click(tree.SelectedNode.ContextMenuStrip, "编辑模板(&E)");
            Assert.EndsWith("a.mst", Editor().FilePath);
            Click(tree.Nodes[0].ContextMenuStrip, "模板管理(&M)");
            Assert.EndsWith("_MST.xml", Editor().FilePath);
            // Three editors are open: c.mst, a.mst and _MST.xml.
            Assert.Equal(3, frm.MdiChildren.Length);
        }

        [Fact]
        public void RenameMovesTheFileAndRefusesAnExistingName()
        {
            // F2 starts a label edit whose only TextBox is the edit box; EndEdit(false) commits
            // it. The result is whether the old file still exists, so true means the rename was
            // refused.
            Func<string, string, bool> rename = (from, name) =>
            {
                tree.SelectedNode = Node(from);
                Key(tree, Keys.F2);
                MainWindow.All(tree).OfType<TextBox>().Single().Text = name;
                tree.SelectedNode.EndEdit(false);
                return File.Exists(Path.Combine(mst, from));
            };
            // Armed once, for the refusal message of the first rename only, since the timer stops
            // after one dialog.
            Modal(f => f.DialogResult = DialogResult.OK);
            // Renaming b.mst onto the existing a.mst is refused and b.mst keeps its content.
            Assert.True(rename("b.mst", "a.mst"));
            Assert.Equal("B", File.ReadAllText(Path.Combine(mst, "b.mst")));
            Assert.False(rename("b.mst", "d.mst"));
            Assert.NotNull(Node("d.mst"));
            // a template of the library stays in it under its new name
            Assert.False(rename("a.mst", "e.mst"));
            Assert.NotNull(Group()["e.mst"]);
        }

        [Fact]
        public void EditorSavesChecksAndRunsTheTemplate()
        {
            string path = Path.Combine(mst, "a.mst");
            frm.PostMessage(new BaseMessage(MessageType.TemplateFileOpen, path));
            FrmTmpEdit ed = Editor();
            // The editor holds more than one TextEditorControl; the visible one is the one being
            // typed in.
            var area = MainWindow.All(ed).OfType<ICSharpCode.TextEditor.TextEditorControl>().Single(c => c.Visible).ActiveTextAreaControl.TextArea;
            area.Document.Insert(0, "// ");
            // A trailing "*" in the title marks unsaved changes, and Ctrl+S clears it after
            // writing the file.
            Assert.EndsWith("*", ed.Text);
            Key(area, Keys.Control | Keys.S);
            Assert.Equal("a.mst", ed.Text);
            Assert.StartsWith("// class", File.ReadAllText(path));
            // With the caret at the start, each insertion lands after the previous one, giving the
            // asserted prefix ahead of the original text.
            area.SelectionStart = 0;
            Click(ed, "&Name");
            Click(ed, "项目名");
            Key(area, Keys.Alt | Keys.D1);
            Assert.StartsWith("{%=Name%}{%=SYSNAME%}{%//", ed.InnerText);
            ed.InnerText = "class {%=EntityDefinition/EntityTypeName%}";
            // F5 runs the template against CurrentEntity and shows the output in the visible
            // editor, here "class Users"; F4 returns to the source area.
            Key(area, Keys.F5);
            Assert.Equal("class Users", MainWindow.All(ed).OfType<ICSharpCode.TextEditor.TextEditorControl>().Single(c => c.Visible).Text.Trim());
            Key(area, Keys.F4);
            Assert.True(area.Visible);
            // 执行 after 打开 runs the opened file
            Modal(f =>
            {
                // The editable combo box takes the path of the file to open.
                MainWindow.All(f).OfType<ComboBox>().Single(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = Path.Combine(mst, "b.mst");
                ((Button)f.AcceptButton).PerformClick();
            });
            Click(ed, "打开&O");
            // After opening another file, the insert menu read from the private field iinsert
            // still holds exactly one 项目名 item.
            Assert.Single(((ToolStripMenuItem)typeof(FrmTmpEdit).GetField("iinsert", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(ed)).DropDownItems.Cast<ToolStripItem>(), i => i.Text == "项目名");
            // b.mst is plain text, so running it yields "B".
            Click(ed, "执行");
            Assert.Equal("B", MainWindow.All(ed).OfType<ICSharpCode.TextEditor.TextEditorControl>().Single(c => c.Visible).Text.Trim());
        }

        [Fact]
        public void CheckReportsASyntaxErrorOnTheStatusLine()
        {
            frm.PostMessage(new BaseMessage(MessageType.TemplateFileOpen, Path.Combine(mst, "b.mst")));
            // A foreach closed by "end if" is a mismatch; the error lands in the first item of the
            // status strip.
            Editor().InnerText = "{%foreach x%}{%end if%}";
            Click(Editor(), "检查");
            Assert.StartsWith("类型不匹配", MainWindow.All(frm).OfType<StatusStrip>().Single().Items[0].Text);
        }

        [Fact]
        public void DebuggerShowsTheTransformedText()
        {
            string xml = Path.Combine(dir, "d.xml"), xsl = Path.Combine(dir, "d.xsl");
            File.WriteAllText(xml, "<r><n>Users</n></r>");
            File.WriteAllText(xsl, "<xsl:stylesheet version='1.0' xmlns:xsl='http://www.w3.org/1999/XSL/Transform'><xsl:output method='text'/><xsl:template match='/'>class <xsl:value-of select='r/n'/></xsl:template></xsl:stylesheet>");
            // 调试 transforms the XML through the XSLT and shows the resulting text in the memo box.
            testMerge t = new testMerge { XmlFile = xml, XsltFile = xsl };
            t.Show();
            MainWindow.All(t).OfType<Button>().Single(b => b.Text == "调试").PerformClick();
            Assert.Equal("class Users", MainWindow.All(t).OfType<DevExpress.XtraEditors.MemoEdit>().Single().Text);
            t.Close();
        }
    }
}
