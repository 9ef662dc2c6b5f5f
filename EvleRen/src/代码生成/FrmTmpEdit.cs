/*
 * Edits one template or text file in a syntax-coloured editor and, for .mst templates, runs code
 * generation against the currently selected entity and shows the result in a second editor that is
 * created on first use. Loading goes through FirstLoadFile, which uses the .mst extension to
 * decide which template menus and buttons appear, and points the file watcher at the file. Edits
 * are tracked by a document-change handler that detaches itself after the first change and is
 * reattached by SaveFile, so the title gains one star per unsaved stretch. The watcher records
 * outside changes only while the form is inactive, and Activated then offers to reload. Snippet
 * insertion relies on the first/length fields that ResetStartLocation fills.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using DevExpress.XtraBars;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using Common;

namespace 代码生成
{
    public class FrmTmpEdit : DevExpress.XtraEditors.XtraForm, ICoreForm, IEdit
    {
        #region 构造函数

        /// <summary>
        /// Sets C# colouring only; it loads no file, hooks no change or key handlers and leaves
        /// filefullname empty, so saving or generating needs FilePath set first.
        /// </summary>
        public FrmTmpEdit()
        {
            InitializeComponent();
            this.textEditorControl1.Document.HighlightingStrategy = ICSharpCode.TextEditor.Document.HighlightingStrategyFactory.CreateHighlightingStrategy("C#");
        }
        /// <summary>
        /// Watcher events count only while this is true. Deactivate sets it and Activated clears
        /// it, so changes made while the form has focus, including its own saves, are not reported.
        /// </summary>
        private bool IsListen = false;
        /// <summary>
        /// Set by FirstLoadFile from the .mst extension; the view-switch buttons do nothing while
        /// it is false.
        /// </summary>
        private bool IsMstFile = false;
        /// <summary>
        /// Set by the watcher handler and consumed, then cleared, by Activated.
        /// </summary>
        private bool IsFileChanged = false;
        /// <summary>
        /// True once generation has produced output and the template has not been edited since; F5
        /// or Run then only shows the existing output instead of generating again.
        /// </summary>
        private bool IsComplate = false;
        /// <summary>
        /// The display switches below override the values InitializeComponent set (EOL markers,
        /// spaces, tabs and the vertical ruler are all on there), so they must run after it.
        /// </summary>
        public FrmTmpEdit(string filename)
        {
            InitializeComponent();
            this.textEditorControl1.ShowEOLMarkers = false;
            this.textEditorControl1.ShowHRuler = false;
            this.textEditorControl1.ShowInvalidLines = false;
            this.textEditorControl1.ShowSpaces = false;
            this.textEditorControl1.ShowTabs = false;
            this.textEditorControl1.ShowVRuler = false;
            this.textEditorControl1.Font = GlobalVariable.Font;
            this.textEditorControl1.ForeColor = GlobalVariable.ForeColor;
            this.textEditorControl1.ActiveTextAreaControl.TextArea.BackColor = GlobalVariable.BackColor;
            FirstLoadFile(filename);
            // The text area is cached only after FirstLoadFile. Its document is the one the change
            // handler attaches to and the one the snippet methods edit.
            this.textArea = this.textEditorControl1.ActiveTextAreaControl.TextArea;
            // The delegate is kept in a field so the same instance can be removed by the handler
            // and added again by SaveFile.
            documentChangedHandler = new ICSharpCode.TextEditor.Document.DocumentEventHandler(Document_DocumentChanged);
            this.textArea.Document.DocumentChanged += this.documentChangedHandler;
            this.textEditorControl1.ActiveTextAreaControl.TextArea.KeyDown += new System.Windows.Forms.KeyEventHandler(this.TextArea_KeyDown);
            // Deactivate is wired here, while Activated is wired in InitializeComponent. Only this
            // constructor watches for outside changes while the form is inactive.
            this.Deactivate +=new EventHandler(FrmTmpEdit_Deactivate);
        }

        /// <summary>
        /// Runs on the first change after a load or save. It marks the form dirty, appends one star
        /// to the title, invalidates any generated output, and then unsubscribes itself, so later
        /// keystrokes do not add more stars until SaveFile reattaches it.
        /// </summary>
        private void Document_DocumentChanged(object sender, ICSharpCode.TextEditor.Document.DocumentEventArgs e)
        {
            EditChanged = true;
            this.Text = this.Text + "*";
            IsComplate = false;
            textArea.Document.DocumentChanged -= this.documentChangedHandler;
        }

        private void FrmTmpEdit_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// 打开自己编写的编辑器
        /// </summary>
        /// <param name="filename"></param>
        private void FirstLoadFile(string filename)
        {
            // filefullname stays the single path used by save, reload, generation and the syntax
            // check; the record and the output of an earlier file are dropped.
            filefullname = filename;
            tr = null;
            IsComplate = false;
            this.Text = FileHelper.GetShortFileName(filefullname);
            // Any file not ending in .mst gets plain-editor behaviour. The insert and wrap menus
            // are hidden, the output view is disabled, and Check and Run are never shown.
            if (!filefullname.EndsWith(".mst"))
            {
                this.iinsert.Visible = false;
                this.iinclude.Visible = false;
                this.iiSplite.Visible = false;
                this.btnOut.Enabled = false;
                this.iCheke.Visibility = BarItemVisibility.Never;
                this.iRun.Visibility = BarItemVisibility.Never;
                IsMstFile = false;
            }
            else
            {
                this.iinsert.Visible = true;
                this.iinclude.Visible = true;
                this.iiSplite.Visible = true;
                this.btnOut.Enabled = true;
                this.iCheke.Visibility = BarItemVisibility.Always;
                this.iRun.Visibility = BarItemVisibility.Always;
                IsMstFile = true;
                // The user shortcut words are only added to the menus for template files.
                InitRightMenu();
            }
            this.textEditorControl1.LoadFile(System.IO.Path.GetFullPath(filename));
            // The watcher is narrowed to exactly this file: its folder as Path and its file name
            // as Filter. With EnableRaisingEvents on, changes to that one file raise Changed.
            this.fileSystemWatcher1.Path = System.IO.Path.GetDirectoryName(filename);
            this.fileSystemWatcher1.Filter = System.IO.Path.GetFileName(filename);
            this.fileSystemWatcher1.EnableRaisingEvents = true;
        }


        public string Language
        {
            // Write-only. It swaps the colouring scheme by name through the editor's highlighting
            // factory, and the loaded text is kept.
            set { this.textEditorControl1.Document.HighlightingStrategy = ICSharpCode.TextEditor.Document.HighlightingStrategyFactory.CreateHighlightingStrategy(value); }
        }

        public DevExpress.XtraBars.Bar publicbar
        {
            get
            {
                return this.bar1;
            }
            set
            {
                this.bar1 = value;
            }
        }

        /// <summary>
        /// Reads and writes the whole text of the source editor, as InnerText does. The output
        /// editor is never touched.
        /// </summary>
        public string SendText
        {
            get
            {
                return this.textEditorControl1.Text;
            }
            set
            {
                this.textEditorControl1.Text = value;
            }
        }

        public object Message
        {
            set
            {
                throw new Exception("Message 没有实现");
            }
        }

        public void Exe()
        {
            this.Show();
        }

        /// <summary>
        /// Opens the form as an MDI child of the given main window; the parameterless overload
        /// shows it without a parent.
        /// </summary>
        public void Exe(FrmMain frm)
        {
            this.MdiParent = frm;
            this.Show();
        }

        private void bLoad_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            OpenFileDialog openFile = new OpenFileDialog();
            // RestoreDirectory puts the process working directory back after the dialog closes, so
            // relative paths used elsewhere are not moved.
            openFile.RestoreDirectory = true;
            openFile.Filter = "模板文件(*.mst)|*.mst|所有文件(*.*)|*.*";
            if (openFile.ShowDialog() == DialogResult.OK)
            {
                // Reuses the first-load path, so the title, menus and watcher are re-pointed to
                // the newly chosen file.
                FirstLoadFile(openFile.FileName);
            }

        }

        #endregion

        #region IForm 成员

        public string InnerText
        {
            get
            {
                return this.textEditorControl1.Text;
            }
            set
            {
                this.textEditorControl1.Text = value;
            }
        }

        #endregion

        /// <summary>
        /// 保存文件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void iSave_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            SaveFile();
        }

        /// <summary>
        /// Saves to the current path and removes the single trailing star. Example: a title of
        /// "a.mst*" becomes "a.mst".
        /// </summary>
        private void SaveFile()
        {
            this.textEditorControl1.SaveFile(filefullname);
            if (this.Text.EndsWith("*")) this.Text = this.Text.Remove(this.Text.Length - 1);

            // The change handler is reattached only when an edit actually detached it. Adding it
            // again while it is still attached would subscribe it twice, so the next edit would
            // add two stars.
            if (EditChanged)
            {
                EditChanged = false;
                this.textArea.Document.DocumentChanged += this.documentChangedHandler;
            }
        }

        #region 监控文件系统并载入文件

        /// <summary>
        /// 文件外部更新数据后，重新载入文件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void FrmTmpEdit_Activated(object sender, EventArgs e)
        {
            // While the form is active the watcher is switched off, so saves made from this window
            // never set IsFileChanged.
            this.fileSystemWatcher1.EnableRaisingEvents = false;
            IsListen = false;
            if (IsFileChanged)
            {
                // The flag is cleared whether or not the user chooses to reload, so one outside
                // change prompts at most once.
                if (MessageHelper.MessageAsk("文件已经被改变,是否重新载入?", true))
                {
                    this.textEditorControl1.LoadFile(filefullname);
                }
                IsFileChanged = false;
            }
        }

        /// <summary>
        /// 窗体为可编辑状态，文件监控状态开启
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void FrmTmpEdit_Deactivate(object sender, EventArgs e)
        {
            // Watching resumes only when the watcher was switched off, which means after an
            // Activated. The first deactivation after FirstLoadFile finds it already on and leaves
            // IsListen unchanged.
            if (!this.fileSystemWatcher1.EnableRaisingEvents)
            {
                this.fileSystemWatcher1.EnableRaisingEvents = true;
                IsListen = true;
            }
        }
        private void fileSystemWatcher1_Changed(object sender, FileSystemEventArgs e)
        {
            if (IsListen)
            {
                // Only content changes count; renames, creations and deletions of the watched name
                // are ignored. IsListen is cleared after the first hit, so a burst of Changed
                // events from one outside save is recorded once.
                if (e.ChangeType == WatcherChangeTypes.Changed)
                {
                    IsFileChanged = true;
                    IsListen = false;
                }
            }
        }

        #endregion


        private void textEditorControl1_KeyDown(object sender, KeyEventArgs e)
        {
        }

        private void textEditorControl1_KeyPress(object sender, KeyPressEventArgs e)
        {
        }


        /// <summary>
        /// Keys for the source editor: F4 shows the source view, F5 generates or shows the output,
        /// Ctrl+S saves. Alt+1, Alt+2 and Alt+3 type template delimiters at the caret.
        /// </summary>
        private void TextArea_KeyDown(object sender, KeyEventArgs e)
        {
            Keys k = e.KeyCode;
            switch (k)
            {
                case Keys.F4:
                    btnGen_ItemClick(this, null);
                    break;
                case Keys.F5:
                    mChange_ItemClick(this, null);
                    break;
                default:
                    if (e.Control)
                    {
                        k = e.KeyCode;
                        switch (k)
                        {
                            case Keys.S:
                                SaveFile();
                                break;
                            default:
                                break;
                        }
                    }
                    else if (e.Alt)
                    {
                        k = e.KeyCode;
                        switch (k)
                        {
                            case Keys.D1:
                                // SelectionStart is read again after the insert, and SetPosition
                                // subtracts the current caret offset, so the net effect is always
                                // to move the caret two columns right. Example: caret offset 40,
                                // so pos is 42, offset is 2, and the column goes up by 2.
                                this.textEditorControl1.Document.Insert(SelectionStart, "{%");
                                SetPosition(SelectionStart + 2);
                                break;
                            case Keys.D2:
                                this.textEditorControl1.Document.Insert(SelectionStart, "%}");
                                SetPosition(SelectionStart + 2);
                                break;
                            case Keys.D3:
                                this.textEditorControl1.Document.Insert(SelectionStart, "{%=%}");
                                // Moves three columns, leaving the caret between "{%=" and "%}" so
                                // the expression can be typed straight in.
                                SetPosition(SelectionStart + 3);
                                break;
                        }
                    }

                    break;
            }
        }

        /// <summary>
        /// Key handler for the output editor. It has the same view, generate and save keys but no
        /// delimiter insertion; Ctrl+S saves the template file, not the output.
        /// </summary>
        private void OutputTextArea_KeyDown(object sender, KeyEventArgs e)
        {
            Keys k = e.KeyCode;
            switch (k)
            {
                case Keys.F4:
                    btnGen_ItemClick(this, null);
                    break;
                case Keys.F5:
                    mChange_ItemClick(this, null);
                    break;
                default:
                    if (e.Control)
                    {
                        k = e.KeyCode;
                        switch (k)
                        {
                            case Keys.S:
                                SaveFile();
                                break;
                            default:
                                break;
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// Moves the caret by changing only its column, by the difference between pos and the
        /// current offset. It therefore assumes the target lies on the caret's own line. Example:
        /// caret at offset 100 on column 8, pos 95, so the column becomes 3. Any selection is then
        /// cleared.
        /// </summary>
        public void SetPosition(int pos)
        {
            ICSharpCode.TextEditor.TextArea ta = this.textEditorControl1.ActiveTextAreaControl.TextArea;
            ta.Caret.Position = ta.Document.OffsetToPosition(pos);
            ta.Caret.UpdateCaretPosition();
            ta.SelectionManager.ClearSelection();
        }
        /// <summary>
        /// The current caret offset in the source editor; the setter stores nothing.
        /// </summary>
        public int SelectionStart
        {
            get
            {
                return this.textEditorControl1.ActiveTextAreaControl.Caret.Offset;
            }
            set
            {

            }
        }


        /// <summary>
        /// 关闭
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void iClose_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            this.Close();
        }
        /// <summary>
        /// 剪切
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void iicut_Click(object sender, EventArgs e)
        {
            // The context menu, the toolbar buttons and the IEdit methods all act on the source
            // editor's clipboard handler, never on the output editor.
            this.textEditorControl1.ActiveTextAreaControl.TextArea.ClipboardHandler.Cut(this, null);
        }
        /// <summary>
        /// 复制
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void iicopy_Click(object sender, EventArgs e)
        {
            this.textEditorControl1.ActiveTextAreaControl.TextArea.ClipboardHandler.Copy(this, null);
        }
        /// <summary>
        /// 粘贴
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void iipaste_Click(object sender, EventArgs e)
        {
            this.textEditorControl1.ActiveTextAreaControl.TextArea.ClipboardHandler.Paste(this, null);
        }
        /// <summary>
        /// 撤销
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void iiundo_Click(object sender, EventArgs e)
        {
            this.textEditorControl1.Undo();
        }
        private void pCut_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            this.textEditorControl1.ActiveTextAreaControl.TextArea.ClipboardHandler.Cut(this, null);
        }

        private void pCopy_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            this.textEditorControl1.ActiveTextAreaControl.TextArea.ClipboardHandler.Copy(this, null);
        }

        private void pPaste_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            this.textEditorControl1.ActiveTextAreaControl.TextArea.ClipboardHandler.Paste(this, null);
        }

        private void pUndo_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            this.textEditorControl1.Undo();
        }

        /*--------------------------------------*/
        List<ProjectManage.ShortcutWord> lsw = new List<ProjectManage.ShortcutWord>();

        private void InitRightMenu()
        {
            // The fetched list is kept in lsw because tm_Click looks up the clicked item's name
            // there. Type "替换" items go under the insert menu, type "封装" items go under the wrap
            // menu, and any other type is skipped.
            // The menus are built once for each window.
            if (lsw.Count > 0) return;
            lsw = ProjectManage.ProjectHelper.Instance.GetALLShortcutWord();
            ToolStripMenuItem tm;
            foreach (ProjectManage.ShortcutWord sw in lsw)
            {
                switch (sw.Type)
                {
                    case "替换":
                        tm = new ToolStripMenuItem(sw.Name);
                        tm.Click += new EventHandler(tm_Click);
                        this.iinsert.DropDownItems.Add(tm);
                        break;
                    case "封装":
                        tm = new ToolStripMenuItem(sw.Name);
                        tm.Click += new EventHandler(tm_Click);
                        this.iinclude.DropDownItems.Add(tm);
                        break;
                }
            }
        }

        private void tm_Click(object sender, EventArgs e)
        {
            // Items are matched by their displayed name. If several shortcut words share a name,
            // each one's action runs in list order.
            string shortcutname = (sender as ToolStripMenuItem).Text;
            foreach (ProjectManage.ShortcutWord sw in lsw)
            {
                if (sw.Name == shortcutname)
                {
                    switch (sw.Type)
                    {
                        case "替换":
                            insertString(sw.Value1);
                            break;
                        case "封装":
                            include(sw.Value1, sw.Value2);
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Shared scratch range for the snippet methods: start offset and length of the selected
        /// text. ResetStartLocation must run before each use.
        /// </summary>
        int first = 0, length = 0;
        private void ResetStartLocation()
        {
            // Only the first selection is used. With no selection the range is empty at the caret.
            // Example: caret at offset 57 gives first 57 and length 0.
            if (this.textArea.SelectionManager.SelectionCollection.Count > 0)
            {
                first = this.textArea.SelectionManager.SelectionCollection[0].Offset;
                length = this.textArea.SelectionManager.SelectionCollection[0].Length;
            }
            else
            {
                first = this.textArea.Caret.Offset;
                length = 0;
            }
        }

        private void mName_Click(object sender, EventArgs e)
        {
            insertString("{%=Name%}");
        }
        private void mEntityName_Click(object sender, EventArgs e)
        {
            insertString("{%=实体名%}");
        }
        private void mKeyName_Click(object sender, EventArgs e)
        {
            insertString("{%=主键%}");
        }

        private void mdbconn_Click(object sender, EventArgs e)
        {
            insertString("{%=SYSCONN%}");
        }

        private void mdbtype_Click(object sender, EventArgs e)
        {
            insertString("{%=SYSDBTYPE%}");
        }

        /// <summary>
        /// Replaces the selected text, or inserts at the caret, and leaves the caret after the new
        /// text. Example: selection at 20 with length 4, inserting "{%=Name%}" (9 chars), replaces
        /// offsets 20–23 and puts the caret at 29.
        /// </summary>
        private void insertString(string text)
        {
            ResetStartLocation();
            textArea.Document.Replace(first, length, text);
            SetPosition(first + text.Length);

        }
        private void mForeach_Click(object sender, EventArgs e)
        {
            ResetStartLocation();

            // The closing tag is inserted at the end of the range first. Inserting the opening tag
            // first would shift the end offset by the opener's length, and first + length would
            // then land inside the selected text. Example: selection 10–15, so the closer goes at
            // 15 and the opener at 10.
            textArea.Document.Replace(first + length, 0, "{%end foreach%}");
            textArea.Document.Replace(first, 0, "{%foreach 列集合%}");
            // After both inserts the caret is moved back toward the range start, that is, onto the
            // opening tag.
            SetPosition(first);
        }
        private void mForeachKey_Click(object sender, EventArgs e)
        {
            ResetStartLocation();

            textArea.Document.Replace(first + length, 0, "{%end foreach%}");
            textArea.Document.Replace(first, 0, "{%foreach 主键集合%}");
            SetPosition(first);
        }

        private void mIf_Click(object sender, EventArgs e)
        {
            ResetStartLocation();

            textArea.Document.Replace(first + length, 0, "{%end if%}");
            textArea.Document.Replace(first, 0, "{%if \"Display = 0\"%}");
            SetPosition(first);

        }
        private void mForeachSplit_Click(object sender, EventArgs e)
        {
            ResetStartLocation();
            textArea.Document.Replace(first + length, 0, ")%}");
            textArea.Document.Replace(first, 0, "{%=$split(");
            SetPosition(first);
        }

        /// <summary>
        /// Unlike the wrap commands this replaces the selection with the tag, the same way
        /// insertString does.
        /// </summary>
        private void mCSharptype_Click(object sender, EventArgs e)
        {
            ResetStartLocation();
            textArea.Document.Replace(first, length, "{%=CSType%}");
            SetPosition(first + "{%=CSType%}".Length);
        }

        /// <summary>
        /// 在原来的材料上，前后包装
        /// </summary>
        /// <param name="begin"></param>
        /// <param name="end"></param>
        private void include(string begin, string end)
        {
            ResetStartLocation();
            textArea.Document.Replace(first + length, 0, end);
            textArea.Document.Replace(first, 0, begin);
            SetPosition(first);

        }

        /// <summary>
        /// 执行生成
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mChange_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // When output for the unchanged template already exists, this only switches to the
            // output view.
            if (this.IsComplate)
            {

                this.btnOut_ItemClick(this, null);

            }
            else
            {
                // The template is saved first, so generation reads the text currently on screen.
                SaveFile();
                // The template record is looked up once and cached in tr for later runs. A record
                // in the current template group with the same short file name is used when one
                // exists.
                if (tr == null)
                {
                    string filename = FileHelper.GetShortFileName(filefullname);
                    if (ProjectManage.ProjectHelper.Instance.CurrentTempGroup[filename] != null)
                    {
                        tr = ProjectManage.ProjectHelper.Instance.CurrentTempGroup[filename];
                    }
                    else
                    {
                        // Otherwise a throwaway record is made: the name is the current time as
                        // HHmmss followed by the second extension, and the output goes to the
                        // system temp folder. Example: at 14:03:09 the name starts "140309".
                        string exname = FileHelper.GetSecondExtName(filefullname);
                        tr = new ProjectManage.TempRecord();
                        tr.FileName = DateTime.Now.ToString("HHmmss") + exname;
                        tr.Alise = "未指定";
                        tr.GenPath = System.IO.Path.GetTempPath() + "\\" + tr.FileName;
                        tr.FullFileName = filefullname;
                        FileInfo f = new FileInfo(tr.GenPath);
                        f.Create().Close();
                    }
                }
                // Generation needs an entity selected in the main window. Without one, only a
                // message is shown and IsComplate stays false.
                if (FrmMain.CurrentEntity == null)
                {
                    MessageHelper.MessageInfo("请先选中要操作的数据实体!");
                }
                else
                {
                    // RunWorker returns the path of the generated file, which is loaded into the
                    // output editor (created here if needed) and shown.
                    string outfilename = GenCodes.Instance.RunWorker(FrmMain.CurrentEntity, tr);
                    CheckExist();
                    this.textEditOut.LoadFile(System.IO.Path.GetFullPath(outfilename));
                    this.btnOut_ItemClick(this, null);
                    this.IsComplate = true;
                }

            }
        }

        private void btnGen_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // The two status-bar buttons act as a pair: one is pressed and the other released.
            // Both editors are docked Fill, so visibility decides which one shows.
            if (!IsMstFile) return; btnGen.Down = true;
            btnOut.Down = false;
            
            CheckExist();
            this.textEditorControl1.Visible = true;
            this.textEditOut.Visible = false;
        }

        private void btnOut_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (!IsMstFile) return; btnGen.Down = false;
            btnOut.Down = true;
            
            CheckExist();
            this.textEditorControl1.Visible = false;
            this.textEditOut.Visible = true;
        }

        /// <summary>
        /// Creates the output editor the first time it is needed and reuses it afterwards. It takes
        /// the source editor's encoding resource and the global colours, and gets the reduced key
        /// handler so F4, F5 and Ctrl+S also work from the output view.
        /// </summary>
        private void CheckExist()
        {
            if (this.textEditOut == null)
            {
                this.textEditOut = new ICSharpCode.TextEditor.TextEditorControl();
                this.textEditOut.Dock = System.Windows.Forms.DockStyle.Fill;
                System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmTmpEdit));
                this.textEditOut.Encoding = ((System.Text.Encoding)(resources.GetObject("textEditorControl1.Encoding")));
                this.textEditOut.Name = "textEditOut";
                this.textEditOut.ShowEOLMarkers = false;
                this.textEditOut.ShowSpaces = false;
                this.textEditOut.ShowTabs = false;
                this.textEditOut.ShowVRuler = false;
                this.textEditOut.ShowInvalidLines = false;

                this.textEditOut.Font=new Font("黑体",15F);
                this.textEditOut.Font =   GlobalVariable.Font;
                this.textEditOut.ForeColor = GlobalVariable.ForeColor;
                this.textEditOut.BackColor = GlobalVariable.BackColor;

                this.textEditOut.ActiveTextAreaControl.TextArea.KeyDown +=new KeyEventHandler(OutputTextArea_KeyDown);

                this.Controls.Add(this.textEditOut);
            }
        }


        /// <summary>
        /// Runs the template text through the translator only as a check. A failure clears the main
        /// window's message list and shows the exception message there, and nothing is reported
        /// when the text passes.
        /// </summary>
        private void iCheke_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            //检查语法
            if (filefullname.EndsWith(".mst"))
            {
                ILEngine.Translator translator = new ILEngine.Translator();
                try
                {
                    translator.Tranfile(this.textEditorControl1.Text);
                }
                catch (Exception ex)
                {
                    FrmMain.Instance.MsgClear();
                    FrmMain.Instance.MsgLineInfo(ex.Message, true);
                    this.textEditorControl1.SaveFile(filefullname);
                }
            }
        }

        /// <summary>
        /// Reports unsaved edits using the same flag the change handler sets and SaveFile clears.
        /// </summary>
        public bool DataChanged
        {
            get { return EditChanged; }
        }

        #region IEdit 成员


        /// <summary>
        /// Set only by the document-change handler and cleared only by SaveFile. Its true-to-false
        /// transition is what reattaches the change handler.
        /// </summary>
        public bool EditChanged = false;

        public void Save()
        {
            SaveFile();
        }



        #endregion

        private void FrmTmpEdit_FormClosing(object sender, FormClosingEventArgs e)
        {
        }



        #region IEdit 成员


        public void Cut()
        {
            this.textEditorControl1.ActiveTextAreaControl.TextArea.ClipboardHandler.Cut(this, null);
        }

        public void Copy()
        {
            this.textEditorControl1.ActiveTextAreaControl.TextArea.ClipboardHandler.Copy(this, null);
        }

        public void Paste()
        {
            this.textEditorControl1.ActiveTextAreaControl.TextArea.ClipboardHandler.Paste(this, null);
        }

        public void Undo()
        {
            this.textEditorControl1.Undo();
        }

        public void Delete()
        {
            this.textEditorControl1.ActiveTextAreaControl.TextArea.ClipboardHandler.Delete(this, null);
        }

        #endregion

        /// <summary>
        /// Setting this changes only the path used for later saves, reloads and generation. It does
        /// not reload the text or move the watcher.
        /// </summary>
        public string FilePath
        {
            get
            {
                return filefullname;
            }
            set
            {
                filefullname = value;
            }
        }

        string filefullname = string.Empty;
        string fileType = string.Empty;
        /// <summary>
        /// Cached in the file-loading constructor and used by the snippet methods and the change
        /// handler; it stays null when the parameterless constructor is used.
        /// </summary>
        ICSharpCode.TextEditor.TextArea textArea = null;
        ICSharpCode.TextEditor.Document.DocumentEventHandler documentChangedHandler = null;
        /// <summary>
        /// Null until CheckExist creates the output editor.
        /// </summary>
        ICSharpCode.TextEditor.TextEditorControl textEditOut = null;
        /// <summary>
        /// Cached template record for generation, filled on the first F5 or Run and reused after
        /// that.
        /// </summary>
        ProjectManage.TempRecord tr = null;

        #region Windows 窗体设计器生成的代码

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Disposes the designer components container; the output editor is owned through the
        /// form's Controls collection.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. bar1 holds the file and edit buttons, and bar3 is the status bar with
        /// the source and output view toggles. The watcher's SynchronizingObject is the form, so
        /// its Changed events arrive on the UI thread, and the change handler can touch form state.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            DevExpress.Utils.SuperToolTip superToolTip1 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem1 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip2 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem2 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip3 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem3 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip4 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem4 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip5 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem5 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip6 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem6 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem1 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip7 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem7 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip8 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem8 = new DevExpress.Utils.ToolTipTitleItem();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmTmpEdit));
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.bar1 = new DevExpress.XtraBars.Bar();
            this.iSave = new DevExpress.XtraBars.BarLargeButtonItem();
            this.bLoad = new DevExpress.XtraBars.BarLargeButtonItem();
            this.icut = new DevExpress.XtraBars.BarLargeButtonItem();
            this.iCopy = new DevExpress.XtraBars.BarLargeButtonItem();
            this.iPast = new DevExpress.XtraBars.BarLargeButtonItem();
            this.iundo = new DevExpress.XtraBars.BarLargeButtonItem();
            this.iRun = new DevExpress.XtraBars.BarButtonItem();
            this.iCheke = new DevExpress.XtraBars.BarButtonItem();
            this.iClose = new DevExpress.XtraBars.BarLargeButtonItem();
            this.bar3 = new DevExpress.XtraBars.Bar();
            this.btnGen = new DevExpress.XtraBars.BarButtonItem();
            this.btnOut = new DevExpress.XtraBars.BarButtonItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.imageList2 = new System.Windows.Forms.ImageList(this.components);
            this.pUndo = new DevExpress.XtraBars.BarButtonItem();
            this.pCut = new DevExpress.XtraBars.BarButtonItem();
            this.pCopy = new DevExpress.XtraBars.BarButtonItem();
            this.pPaste = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem1 = new DevExpress.XtraBars.BarButtonItem();
            this.repositoryItemProgressBar1 = new DevExpress.XtraEditors.Repository.RepositoryItemProgressBar();
            this.repositoryItemTextEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.textEditorControl1 = new ICSharpCode.TextEditor.TextEditorControl();
            this.cmTemp = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.iinsert = new System.Windows.Forms.ToolStripMenuItem();
            this.mName = new System.Windows.Forms.ToolStripMenuItem();
            this.mCSharptype = new System.Windows.Forms.ToolStripMenuItem();
            this.mEntityName = new System.Windows.Forms.ToolStripMenuItem();
            this.mKeyName = new System.Windows.Forms.ToolStripMenuItem();
            this.iinclude = new System.Windows.Forms.ToolStripMenuItem();
            this.mForeach = new System.Windows.Forms.ToolStripMenuItem();
            this.mForeachSplit = new System.Windows.Forms.ToolStripMenuItem();
            this.mIf = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.mForeachKey = new System.Windows.Forms.ToolStripMenuItem();
            this.iiSplite = new System.Windows.Forms.ToolStripSeparator();
            this.iicut = new System.Windows.Forms.ToolStripMenuItem();
            this.iicopy = new System.Windows.Forms.ToolStripMenuItem();
            this.iipaste = new System.Windows.Forms.ToolStripMenuItem();
            this.iiundo = new System.Windows.Forms.ToolStripMenuItem();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.fileSystemWatcher1 = new System.IO.FileSystemWatcher();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            this.mdbconn = new System.Windows.Forms.ToolStripMenuItem();
            this.mdbtype = new System.Windows.Forms.ToolStripMenuItem();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemProgressBar1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).BeginInit();
            this.cmTemp.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.fileSystemWatcher1)).BeginInit();
            this.SuspendLayout();
            // 
            // barManager1
            // 
            this.barManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.bar1,
            this.bar3});
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.Images = this.imageList2;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.btnGen,
            this.bLoad,
            this.iSave,
            this.icut,
            this.iCopy,
            this.iPast,
            this.iundo,
            this.pUndo,
            this.pCut,
            this.pCopy,
            this.pPaste,
            this.iClose,
            this.iRun,
            this.barButtonItem1,
            this.btnOut,
            this.iCheke});
            this.barManager1.MaxItemId = 22;
            this.barManager1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemProgressBar1,
            this.repositoryItemTextEdit1});
            this.barManager1.StatusBar = this.bar3;
            // 
            // bar1
            // 
            this.bar1.BarName = "Custom 2";
            this.bar1.DockCol = 0;
            this.bar1.DockRow = 0;
            this.bar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.bar1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.iSave, DevExpress.XtraBars.BarItemPaintStyle.Standard),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.bLoad, DevExpress.XtraBars.BarItemPaintStyle.Standard),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.icut, "", true, true, true, 0, null, DevExpress.XtraBars.BarItemPaintStyle.Standard),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.iCopy, DevExpress.XtraBars.BarItemPaintStyle.Standard),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.iPast, DevExpress.XtraBars.BarItemPaintStyle.Standard),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.iundo, DevExpress.XtraBars.BarItemPaintStyle.Standard),
            new DevExpress.XtraBars.LinkPersistInfo(this.iRun, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.iCheke),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.iClose, DevExpress.XtraBars.BarItemPaintStyle.Standard)});
            this.bar1.Offset = 1;
            this.bar1.Text = "Custom 2";
            // 
            // iSave
            // 
            this.iSave.Caption = "保存&S";
            this.iSave.Id = 4;
            this.iSave.ImageIndex = 10;
            this.iSave.Name = "iSave";
            toolTipTitleItem1.Text = "保存 Ctrl+S";
            superToolTip1.Items.Add(toolTipTitleItem1);
            this.iSave.SuperTip = superToolTip1;
            this.iSave.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.iSave_ItemClick);
            // 
            // bLoad
            // 
            this.bLoad.Caption = "打开&O";
            this.bLoad.Id = 2;
            this.bLoad.ImageIndex = 7;
            this.bLoad.Name = "bLoad";
            toolTipTitleItem2.Text = "打开文件";
            superToolTip2.Items.Add(toolTipTitleItem2);
            this.bLoad.SuperTip = superToolTip2;
            this.bLoad.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bLoad_ItemClick);
            // 
            // icut
            // 
            this.icut.Caption = "剪切&X";
            this.icut.Id = 5;
            this.icut.ImageIndex = 2;
            this.icut.Name = "icut";
            toolTipTitleItem3.Text = "剪切 Ctrl+X";
            superToolTip3.Items.Add(toolTipTitleItem3);
            this.icut.SuperTip = superToolTip3;
            this.icut.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.pCut_ItemClick);
            // 
            // iCopy
            // 
            this.iCopy.Caption = "复制&C";
            this.iCopy.Id = 6;
            this.iCopy.ImageIndex = 1;
            this.iCopy.Name = "iCopy";
            toolTipTitleItem4.Text = "复制 Ctrl+C";
            superToolTip4.Items.Add(toolTipTitleItem4);
            this.iCopy.SuperTip = superToolTip4;
            this.iCopy.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.pCopy_ItemClick);
            // 
            // iPast
            // 
            this.iPast.Caption = "粘贴&P";
            this.iPast.Id = 7;
            this.iPast.ImageIndex = 8;
            this.iPast.Name = "iPast";
            this.iPast.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.pPaste_ItemClick);
            // 
            // iundo
            // 
            this.iundo.Caption = "撤销&Z";
            this.iundo.Id = 8;
            this.iundo.ImageIndex = 11;
            this.iundo.Name = "iundo";
            toolTipTitleItem5.Text = "撤销 Ctrl+Z";
            superToolTip5.Items.Add(toolTipTitleItem5);
            this.iundo.SuperTip = superToolTip5;
            this.iundo.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.pUndo_ItemClick);
            // 
            // iRun
            // 
            this.iRun.Caption = "执行";
            this.iRun.Id = 18;
            this.iRun.ImageIndex = 28;
            this.iRun.Name = "iRun";
            toolTipTitleItem6.Text = "执行生成 ";
            toolTipItem1.LeftIndent = 6;
            toolTipItem1.Text = "F5 生成输出 F4切换到源文件 ";
            superToolTip6.Items.Add(toolTipTitleItem6);
            superToolTip6.Items.Add(toolTipItem1);
            this.iRun.SuperTip = superToolTip6;
            this.iRun.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mChange_ItemClick);
            // 
            // iCheke
            // 
            this.iCheke.Caption = "检查";
            this.iCheke.Id = 21;
            this.iCheke.ImageIndex = 29;
            this.iCheke.Name = "iCheke";
            toolTipTitleItem7.Text = "进行检查语法";
            superToolTip7.Items.Add(toolTipTitleItem7);
            this.iCheke.SuperTip = superToolTip7;
            this.iCheke.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.iCheke_ItemClick);
            // 
            // iClose
            // 
            this.iClose.Caption = "关闭&E";
            this.iClose.Description = "关闭";
            this.iClose.Id = 17;
            this.iClose.ImageIndex = 27;
            this.iClose.Name = "iClose";
            toolTipTitleItem8.Text = "关闭";
            superToolTip8.Items.Add(toolTipTitleItem8);
            this.iClose.SuperTip = superToolTip8;
            this.iClose.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.iClose_ItemClick);
            // 
            // bar3
            // 
            this.bar3.BarName = "Custom 4";
            this.bar3.CanDockStyle = DevExpress.XtraBars.BarCanDockStyle.Bottom;
            this.bar3.DockCol = 0;
            this.bar3.DockRow = 0;
            this.bar3.DockStyle = DevExpress.XtraBars.BarDockStyle.Bottom;
            this.bar3.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.btnGen, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.btnOut, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph)});
            this.bar3.OptionsBar.AllowQuickCustomization = false;
            this.bar3.OptionsBar.DrawDragBorder = false;
            this.bar3.OptionsBar.UseWholeRow = true;
            this.bar3.Text = "Custom 4";
            // 
            // btnGen
            // 
            this.btnGen.Border = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.btnGen.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.btnGen.Caption = "普通视图";
            this.btnGen.Down = true;
            this.btnGen.Id = 0;
            this.btnGen.ImageIndex = 22;
            this.btnGen.Name = "btnGen";
            this.btnGen.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnGen_ItemClick);
            // 
            // btnOut
            // 
            this.btnOut.Border = DevExpress.XtraEditors.Controls.BorderStyles.Office2003;
            this.btnOut.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.btnOut.Caption = "输出视图";
            this.btnOut.Id = 20;
            this.btnOut.ImageIndex = 21;
            this.btnOut.Name = "btnOut";
            this.btnOut.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnOut_ItemClick);
            // 
            // imageList2
            // 
            this.imageList2.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList2.ImageStream")));
            this.imageList2.TransparentColor = System.Drawing.Color.Magenta;
            this.imageList2.Images.SetKeyName(0, "");
            this.imageList2.Images.SetKeyName(1, "");
            this.imageList2.Images.SetKeyName(2, "");
            this.imageList2.Images.SetKeyName(3, "");
            this.imageList2.Images.SetKeyName(4, "");
            this.imageList2.Images.SetKeyName(5, "");
            this.imageList2.Images.SetKeyName(6, "");
            this.imageList2.Images.SetKeyName(7, "");
            this.imageList2.Images.SetKeyName(8, "");
            this.imageList2.Images.SetKeyName(9, "");
            this.imageList2.Images.SetKeyName(10, "");
            this.imageList2.Images.SetKeyName(11, "");
            this.imageList2.Images.SetKeyName(12, "");
            this.imageList2.Images.SetKeyName(13, "");
            this.imageList2.Images.SetKeyName(14, "");
            this.imageList2.Images.SetKeyName(15, "");
            this.imageList2.Images.SetKeyName(16, "");
            this.imageList2.Images.SetKeyName(17, "");
            this.imageList2.Images.SetKeyName(18, "");
            this.imageList2.Images.SetKeyName(19, "");
            this.imageList2.Images.SetKeyName(20, "");
            this.imageList2.Images.SetKeyName(21, "");
            this.imageList2.Images.SetKeyName(22, "");
            this.imageList2.Images.SetKeyName(23, "");
            this.imageList2.Images.SetKeyName(24, "");
            this.imageList2.Images.SetKeyName(25, "");
            this.imageList2.Images.SetKeyName(26, "");
            this.imageList2.Images.SetKeyName(27, "close.png");
            this.imageList2.Images.SetKeyName(28, "run.png");
            this.imageList2.Images.SetKeyName(29, "check.png");
            // 
            // pUndo
            // 
            this.pUndo.Caption = "撤销";
            this.pUndo.Id = 13;
            this.pUndo.ImageIndex = 11;
            this.pUndo.Name = "pUndo";
            this.pUndo.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.pUndo_ItemClick);
            // 
            // pCut
            // 
            this.pCut.Caption = "剪切";
            this.pCut.Id = 14;
            this.pCut.ImageIndex = 2;
            this.pCut.Name = "pCut";
            this.pCut.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.pCut_ItemClick);
            // 
            // pCopy
            // 
            this.pCopy.Caption = "复制";
            this.pCopy.Id = 15;
            this.pCopy.ImageIndex = 1;
            this.pCopy.Name = "pCopy";
            this.pCopy.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.pCopy_ItemClick);
            // 
            // pPaste
            // 
            this.pPaste.Caption = "粘贴";
            this.pPaste.Id = 16;
            this.pPaste.ImageIndex = 8;
            this.pPaste.Name = "pPaste";
            this.pPaste.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.pPaste_ItemClick);
            // 
            // barButtonItem1
            // 
            this.barButtonItem1.Caption = "输出视图";
            this.barButtonItem1.Id = 19;
            this.barButtonItem1.Name = "barButtonItem1";
            // 
            // repositoryItemProgressBar1
            // 
            this.repositoryItemProgressBar1.Name = "repositoryItemProgressBar1";
            // 
            // repositoryItemTextEdit1
            // 
            this.repositoryItemTextEdit1.AutoHeight = false;
            this.repositoryItemTextEdit1.Name = "repositoryItemTextEdit1";
            // 
            // textEditorControl1
            // 
            this.textEditorControl1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.textEditorControl1.ContextMenuStrip = this.cmTemp;
            this.textEditorControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textEditorControl1.Encoding = ((System.Text.Encoding)(resources.GetObject("textEditorControl1.Encoding")));
            this.textEditorControl1.Location = new System.Drawing.Point(0, 26);
            this.textEditorControl1.Name = "textEditorControl1";
            this.textEditorControl1.ShowEOLMarkers = true;
            this.textEditorControl1.ShowInvalidLines = false;
            this.textEditorControl1.ShowSpaces = true;
            this.textEditorControl1.ShowTabs = true;
            this.textEditorControl1.ShowVRuler = true;
            this.textEditorControl1.Size = new System.Drawing.Size(655, 366);
            this.textEditorControl1.TabIndex = 4;
            // 
            // cmTemp
            // 
            this.cmTemp.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.iinsert,
            this.iinclude,
            this.iiSplite,
            this.iicut,
            this.iicopy,
            this.iipaste,
            this.iiundo});
            this.cmTemp.Name = "cmTemp";
            this.cmTemp.Size = new System.Drawing.Size(153, 164);
            // 
            // iinsert
            // 
            this.iinsert.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mName,
            this.mCSharptype,
            this.mEntityName,
            this.mKeyName,
            this.toolStripMenuItem2,
            this.mdbconn,
            this.mdbtype});
            this.iinsert.Name = "iinsert";
            this.iinsert.Size = new System.Drawing.Size(152, 22);
            this.iinsert.Text = "插入元素";
            // 
            // mName
            // 
            this.mName.Name = "mName";
            this.mName.Size = new System.Drawing.Size(152, 22);
            this.mName.Text = "&Name";
            this.mName.Click += new System.EventHandler(this.mName_Click);
            // 
            // mCSharptype
            // 
            this.mCSharptype.Name = "mCSharptype";
            this.mCSharptype.Size = new System.Drawing.Size(152, 22);
            this.mCSharptype.Text = "CSharp类型";
            this.mCSharptype.Click += new System.EventHandler(this.mCSharptype_Click);
            // 
            // mEntityName
            // 
            this.mEntityName.Name = "mEntityName";
            this.mEntityName.Size = new System.Drawing.Size(152, 22);
            this.mEntityName.Text = "实体名 ";
            this.mEntityName.Click += new System.EventHandler(this.mEntityName_Click);
            // 
            // mKeyName
            // 
            this.mKeyName.Name = "mKeyName";
            this.mKeyName.Size = new System.Drawing.Size(152, 22);
            this.mKeyName.Text = "主键";
            this.mKeyName.Click += new System.EventHandler(this.mKeyName_Click);
            // 
            // iinclude
            // 
            this.iinclude.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mForeach,
            this.mForeachSplit,
            this.mIf,
            this.toolStripMenuItem1,
            this.mForeachKey});
            this.iinclude.Name = "iinclude";
            this.iinclude.Size = new System.Drawing.Size(152, 22);
            this.iinclude.Text = "封装";
            // 
            // mForeach
            // 
            this.mForeach.Name = "mForeach";
            this.mForeach.Size = new System.Drawing.Size(172, 22);
            this.mForeach.Text = "循环 Foreach 列";
            this.mForeach.Click += new System.EventHandler(this.mForeach_Click);
            // 
            // mForeachSplit
            // 
            this.mForeachSplit.Name = "mForeachSplit";
            this.mForeachSplit.Size = new System.Drawing.Size(172, 22);
            this.mForeachSplit.Text = "循环间隔符";
            this.mForeachSplit.Click += new System.EventHandler(this.mForeachSplit_Click);
            // 
            // mIf
            // 
            this.mIf.Name = "mIf";
            this.mIf.Size = new System.Drawing.Size(172, 22);
            this.mIf.Text = "条件(&I)  IF";
            this.mIf.Click += new System.EventHandler(this.mIf_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(169, 6);
            // 
            // mForeachKey
            // 
            this.mForeachKey.Name = "mForeachKey";
            this.mForeachKey.Size = new System.Drawing.Size(172, 22);
            this.mForeachKey.Text = "循环 Foreach 主键";
            this.mForeachKey.Click += new System.EventHandler(this.mForeachKey_Click);
            // 
            // iiSplite
            // 
            this.iiSplite.Name = "iiSplite";
            this.iiSplite.Size = new System.Drawing.Size(149, 6);
            // 
            // iicut
            // 
            this.iicut.Name = "iicut";
            this.iicut.Size = new System.Drawing.Size(152, 22);
            this.iicut.Text = "剪切(&T)";
            this.iicut.Click += new System.EventHandler(this.iicut_Click);
            // 
            // iicopy
            // 
            this.iicopy.Name = "iicopy";
            this.iicopy.Size = new System.Drawing.Size(152, 22);
            this.iicopy.Text = "复制(&Y)";
            this.iicopy.Click += new System.EventHandler(this.iicopy_Click);
            // 
            // iipaste
            // 
            this.iipaste.Name = "iipaste";
            this.iipaste.Size = new System.Drawing.Size(152, 22);
            this.iipaste.Text = "粘贴(&P)";
            this.iipaste.Click += new System.EventHandler(this.iipaste_Click);
            // 
            // iiundo
            // 
            this.iiundo.Name = "iiundo";
            this.iiundo.Size = new System.Drawing.Size(152, 22);
            this.iiundo.Text = "撤销(&U)";
            this.iiundo.Click += new System.EventHandler(this.iiundo_Click);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Magenta;
            this.imageList1.Images.SetKeyName(0, "");
            this.imageList1.Images.SetKeyName(1, "");
            this.imageList1.Images.SetKeyName(2, "");
            this.imageList1.Images.SetKeyName(3, "");
            // 
            // fileSystemWatcher1
            // 
            this.fileSystemWatcher1.EnableRaisingEvents = true;
            this.fileSystemWatcher1.SynchronizingObject = this;
            this.fileSystemWatcher1.Changed += new System.IO.FileSystemEventHandler(this.fileSystemWatcher1_Changed);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(149, 6);
            // 
            // mdbconn
            // 
            this.mdbconn.Name = "mdbconn";
            this.mdbconn.Size = new System.Drawing.Size(152, 22);
            this.mdbconn.Text = "数据库连接串";
            this.mdbconn.Click += new System.EventHandler(this.mdbconn_Click);
            // 
            // mdbtype
            // 
            this.mdbtype.Name = "mdbtype";
            this.mdbtype.Size = new System.Drawing.Size(152, 22);
            this.mdbtype.Text = "数据库类型";
            this.mdbtype.Click += new System.EventHandler(this.mdbtype_Click);
            // 
            // FrmTmpEdit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(655, 420);
            this.Controls.Add(this.textEditorControl1);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "FrmTmpEdit";
            this.Text = "模板编辑";
            this.Load += new System.EventHandler(this.FrmTmpEdit_Load);
            this.Activated += new System.EventHandler(this.FrmTmpEdit_Activated);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmTmpEdit_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemProgressBar1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).EndInit();
            this.cmTemp.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.fileSystemWatcher1)).EndInit();
            this.ResumeLayout(false);
        }

        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.Bar bar3;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.BarLargeButtonItem bLoad;
        private DevExpress.XtraBars.BarButtonItem btnGen;
        private System.Windows.Forms.ImageList imageList1;
        /// <summary>
        /// Public so the host can reach it, also through publicbar.
        /// </summary>
        public DevExpress.XtraBars.Bar bar1;
        private ICSharpCode.TextEditor.TextEditorControl textEditorControl1;
        private System.Windows.Forms.ImageList imageList2;
        private DevExpress.XtraBars.BarLargeButtonItem iSave;
        private DevExpress.XtraEditors.Repository.RepositoryItemProgressBar repositoryItemProgressBar1;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit1;
        /// <summary>
        /// Points at the loaded file only after FirstLoadFile sets its Path and Filter.
        /// </summary>
        private System.IO.FileSystemWatcher fileSystemWatcher1;
        private DevExpress.XtraBars.BarButtonItem pUndo;
        private DevExpress.XtraBars.BarButtonItem pCut;
        private DevExpress.XtraBars.BarButtonItem pCopy;
        private DevExpress.XtraBars.BarButtonItem pPaste;
        private DevExpress.XtraBars.BarLargeButtonItem iClose;
        private DevExpress.XtraBars.BarLargeButtonItem icut;
        private DevExpress.XtraBars.BarLargeButtonItem iCopy;
        private DevExpress.XtraBars.BarLargeButtonItem iPast;
        private DevExpress.XtraBars.BarLargeButtonItem iundo;
        private System.Windows.Forms.ContextMenuStrip cmTemp;
        private System.Windows.Forms.ToolStripMenuItem iinsert;
        private System.Windows.Forms.ToolStripMenuItem mEntityName;
        private System.Windows.Forms.ToolStripMenuItem mName;
        private System.Windows.Forms.ToolStripMenuItem iinclude;
        private System.Windows.Forms.ToolStripMenuItem mForeach;
        private System.Windows.Forms.ToolStripMenuItem mIf;
        private System.Windows.Forms.ToolStripSeparator iiSplite;
        private System.Windows.Forms.ToolStripMenuItem iicut;
        private System.Windows.Forms.ToolStripMenuItem iicopy;
        private System.Windows.Forms.ToolStripMenuItem iipaste;
        private System.Windows.Forms.ToolStripMenuItem iiundo;
        private System.Windows.Forms.ToolStripMenuItem mForeachSplit;
        private System.Windows.Forms.ToolStripMenuItem mCSharptype;
        private DevExpress.XtraBars.BarButtonItem iRun;
        private DevExpress.XtraBars.BarButtonItem btnOut;
        private DevExpress.XtraBars.BarButtonItem barButtonItem1;
        private DevExpress.XtraBars.BarButtonItem iCheke;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem mForeachKey;
        private System.Windows.Forms.ToolStripMenuItem mKeyName;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem mdbconn;
        private System.Windows.Forms.ToolStripMenuItem mdbtype;

        #endregion
    }
}
