/*
 * Hosts one file in a text editor for editing and, for ".mst" templates, turns the template into
 * generated code for the currently selected entity. Loading a file sets the editor, the
 * template-only menus and a file watcher scoped to that one file. Edits mark the window title with
 * "*" once, and saving clears the mark and re-arms that detection. Running a template saves first,
 * resolves or creates a TempRecord, calls the generator, and loads its output file into a second
 * editor that is created on first use; F4 and F5 switch between the template view and the output
 * view. Right-click menus and Alt shortcuts insert template tags at the caret or around the
 * selection.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using ICSharpCode.TextEditor;
using ICSharpCode.TextEditor.Document;
using ICSharpCode.TextEditor.Gui.CompletionWindow;
using EvleRen.代码生成.Completion;
using EvleRen.Data.Schema;
using System.Drawing;
using DevExpress.XtraBars;
using EvleRen.ProjectManage;
using EvleRen.Common;

namespace EvleRen.代码生成
{
    public class FrmTmpEdit : DevExpress.XtraEditors.XtraForm, ICoreForm,IEdit
    {
        /// <summary>
        /// Sets only C# highlighting; no file is loaded and none of the document, key or deactivate
        /// handlers that the filename constructor attaches are attached here.
        /// </summary>
        public FrmTmpEdit()
        {
            InitializeComponent();
            this.textEditorControl1.Document.HighlightingStrategy = ICSharpCode.TextEditor.Document.HighlightingStrategyFactory.CreateHighlightingStrategy("C#");
        }
        #region 属性
        private string filefullname = string.Empty;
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
        #endregion
        #region 变量
        private string fileType = string.Empty;
        /// <summary>
        /// True only while the window is inactive and waiting for the first outside change to the
        /// file; cleared on activation and again once a change is recorded.
        /// </summary>
        private bool IsListen;
        /// <summary>
        /// Set by FirstLoadFile from the file extension; when false, both view-switch methods
        /// return at once.
        /// </summary>
        private bool IsMstFile;
        /// <summary>
        /// Shortcut words used to build the Insert and Selection submenus; tm_Click searches it by
        /// menu text, so it must stay filled for those menu items to work.
        /// </summary>
        private List<ShortcutWord> lsw = new List<ShortcutWord>();
        /// <summary>
        /// Replaced with a new provider every time a completion window is opened from a key press.
        /// </summary>
        private Completion.CompletionDataProvider cdp = new Completion.CompletionDataProvider();
        /// <summary>
        /// Set by the watcher while the window is inactive; checked and reset on the next
        /// activation.
        /// </summary>
        private bool IsFileChanged;
        private bool IsComplate; //已经编译了一次模板
        /// <summary>
        /// The one subscription to DocumentChanged; at most one copy should be attached at any
        /// time.
        /// </summary>
        private DocumentEventHandler documentChangedHandler;
        /// <summary>
        /// Output editor for generated code; it stays null until CheckExist first creates it.
        /// </summary>
        private TextEditorControl textEditOut;
        /// <summary>
        /// True from the first edit until a successful save; DataChanged reports it to the host.
        /// </summary>
        public bool EditChanged;
        #endregion

        /// <summary>
        /// Applies the shared font and colours, loads the file, then attaches handlers. The file
        /// must be loaded before the DocumentChanged handler is attached, so that loading does not
        /// count as an edit.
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
            this.FirstLoadFile(filename);
            
            // Cached because the insert helpers and the change-tracking handler all work through
            // this text area and its document.
            textArea = this.textEditorControl1.ActiveTextAreaControl.TextArea;
            // Kept in a field so the same delegate instance can be removed on the first edit and
            // added again after a save.
            documentChangedHandler = new DocumentEventHandler(Document_DocumentChanged);
            this.textArea.Document.DocumentChanged += documentChangedHandler;
            this.textEditorControl1.ActiveTextAreaControl.TextArea.KeyDown += new System.Windows.Forms.KeyEventHandler(TextArea_KeyDown);
            // Deactivate turns file watching back on; Activated, wired in the designer, turns it
            // off again.
            this.Deactivate += new EventHandler(FrmTmpEdit_Deactivate);
        }

        #region 事件

       

        /// <summary>
        /// Runs once per edit cycle. It marks the form dirty, adds one "*" to the title and then
        /// unsubscribes itself, so later keystrokes do not add more stars. SaveFile subscribes it
        /// again.
        /// </summary>
        private void Document_DocumentChanged(object sender, ICSharpCode.TextEditor.Document.DocumentEventArgs e)
        {
            this.EditChanged = true;
            this.Text = this.Text + "*";
            IsComplate = false;
            textArea.Document.DocumentChanged -= documentChangedHandler;
          
        }

        private void FrmTmpEdit_Load(object sender, EventArgs e)
        {
        }
      
      
        #endregion

        #region  公共方法
        #region 公共方法
        /// <summary>
        /// Also used by the Open button, so it resets tr so that the next run looks up or creates a
        /// record for the new file.
        /// </summary>
        private void FirstLoadFile(string filename)
        {
            filefullname = filename;
            tr = null;
            this.Text = EvleRen.Common.FileHelper.GetShortFileName(filefullname);
            // The check is case-sensitive: "a.mst" gets the template menus and commands, while
            // "a.MST" is treated as a plain text file.
            if (!filefullname.EndsWith(".mst"))
            {
                iinsert.Visible = false;
                iinclude.Visible = false;
                iiSplite.Visible = false;
                this.btnOut.Enabled = false;
                iCheke.Visibility = BarItemVisibility.Never;
                iRun.Visibility = BarItemVisibility.Never;
                IsMstFile = false;
            }
            else
            {
                iinsert.Visible = true;
                iinclude.Visible = true;
                iiSplite.Visible = true;
                this.btnOut.Enabled = true;
                iCheke.Visibility = BarItemVisibility.Always;
                iRun.Visibility = BarItemVisibility.Always;
                IsMstFile = true;
                // Runs only for templates. It builds the shortcut submenus the first time only.
                InitRightMenu();
            }
            this.textEditorControl1.LoadFile(System.IO.Path.GetFullPath(filename));
            // The watcher is narrowed to this one file: the directory goes to Path and the bare
            // file name goes to Filter.
            this.fileSystemWatcher1.Path = System.IO.Path.GetDirectoryName(filename);
            this.fileSystemWatcher1.Filter = System.IO.Path.GetFileName(filename);
            this.fileSystemWatcher1.EnableRaisingEvents = true;
        }
        /// <summary>
        /// Write-only. The value is passed to the highlighting factory by name, for example "C#" as
        /// in the parameterless constructor.
        /// </summary>
        public string Language
        {
            set
            {
                this.textEditorControl1.Document.HighlightingStrategy = ICSharpCode.TextEditor.Document.HighlightingStrategyFactory.CreateHighlightingStrategy(value);
            }
        }
        /// <summary>
        /// Exposes the main toolbar so a host can use it; setting it replaces the field only and
        /// does not relink the bar manager.
        /// </summary>
        public Bar publicbar
        {
            set
            {
                bar1 = value;
            }
            get
            {
                return bar1;
            }
        }
        /// <summary>
        /// 将文件内容保存到内存
        /// </summary>
        public string SendText
        {
            // Reads or replaces the whole text of the template editor, not the output editor.
            get
            {
                return this.textEditorControl1.Text;
            }
            set
            {
                this.textEditorControl1.Text = value;
            }
        }
        /// <summary>
        /// 外部消息接口
        /// </summary>
        public BaseMessage Message
        {
            // Maps host messages onto views: opening a template shows the source, and a view
            // change or entity use reruns the template. Other message types are ignored. A null
            // value would throw on value.Type.
            set
            {
                switch (value.Type)
                {
                    case MessageType.TemplateFileOpen:
                        ViewtoTemplate();
                        break;
                    case MessageType.TemplateChangeView:
                        TemplateRun();
                        break;
                    case MessageType.EntityUsed:
                        TemplateRun();
                        break;
                    case MessageType.TemplateManagerOpen:
                        break;
                    case MessageType.EntityDefinitionOpen:
                        break;
                    default:
                        break;
                }

            }
        }
        /// <summary>
        /// Shows the form without a parent; the overload below makes it an MDI child of the main
        /// form first.
        /// </summary>
        public void Exe()
        {
            this.Show();
        }
        public void Exe(FrmMain frm)
        {
            this.MdiParent = frm;
            this.Show();
        }
        #endregion

        #endregion
        #region 组件事件
        #region 工具栏
        /// <summary>
        /// Cancelling the dialog leaves the current file loaded. Choosing a file reloads
        /// everything, including the template menus and watcher, through FirstLoadFile.
        /// </summary>
        private void bLoad_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.RestoreDirectory = true;
            ofd.Filter = "模板文件(*.mst)|*.mst|所有文件(*.*)|*.*";
            if (ofd.ShowDialog() == DialogResult.OK)
            {
                FirstLoadFile(ofd.FileName);
            }

        }
       
        /// <summary>
        /// Same editor text as SendText.
        /// </summary>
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
        #region 保存 
        private void iSave_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            SaveFile();
        }
        /// <summary>
        /// Returns false and keeps the dirty state when writing fails, so callers such as
        /// TemplateRun can stop. On success it removes the trailing "*" from the title. Only when
        /// EditChanged was set does it attach the change handler again, because only then had that
        /// handler unsubscribed itself, so a second copy is never added.
        /// </summary>
        private bool SaveFile()
        {
            try
            {

                this.textEditorControl1.SaveFile(filefullname); 
            }
            catch (Exception )
            {


                MessageHelper.MessageInfo("文件有变动,保存失败,请重新打开后重试");
                return false;
            }
            if (this.Text.EndsWith("*"))
            {
                this.Text = this.Text.Remove(this.Text.Length - 1);
            }
            if (this.EditChanged)
            {
                this.EditChanged = false;
                textArea.Document.DocumentChanged += documentChangedHandler;
            }
            return true;
        }
        #endregion
        #region 当前文件修改检查
        /// <summary>
        /// Turns watching off while the form is active so that the form's own saves are not
        /// reported as outside changes. It then offers a reload if a change was seen while the form
        /// was inactive. The flag is cleared whether or not the user reloads.
        /// </summary>
        public void FrmTmpEdit_Activated(object sender, EventArgs e)
        {
            fileSystemWatcher1.EnableRaisingEvents = false;
            IsListen = false;
            if (IsFileChanged)
            {
                if (MessageHelper.MessageAsk("文件已经被改变,是否重新载入?", true))
                {
                    this.textEditorControl1.LoadFile(filefullname);
                }
                IsFileChanged = false;
            }
        }
        /// <summary>
        /// Re-enables the watcher only if activation turned it off, and starts listening for the
        /// next outside change.
        /// </summary>
        public void FrmTmpEdit_Deactivate(object sender, EventArgs e)
        {
            if (!fileSystemWatcher1.EnableRaisingEvents)
            {
                fileSystemWatcher1.EnableRaisingEvents = true;
                IsListen = true;
            }

        }
        /// <summary>
        /// Only a Changed event seen while listening counts. Listening stops after the first one,
        /// so several writes by another program lead to only one prompt on activation. Because
        /// SynchronizingObject is the form, this runs on the UI thread.
        /// </summary>
        private void fileSystemWatcher1_Changed(object sender, System.IO.FileSystemEventArgs e)
        {
            if (IsListen)
            {
                if (e.ChangeType == System.IO.WatcherChangeTypes.Changed)
                {
                    IsFileChanged = true;
                    IsListen = false;
                }
            }
        }
        #endregion
        #region 键盘事件

        private void textEditorControl1_KeyDown(object sender, KeyEventArgs e)
        {

           
        }
        private void textEditorControl1_KeyPress(object sender, KeyPressEventArgs e)
        {
           
        }
        /// <summary>
        /// KeyDown fires before the typed character reaches the document, so leftchar(1) is the
        /// character just before the caret before the new key is inserted.
        /// </summary>
        private void TextArea_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
             
                //{% %} {%=%}
                case Keys.F4:
                    btnGen_ItemClick(this, null);
                    break;
                case Keys.F5:
                    mChange_ItemClick(this, null);
                    break;
                // Shift+5 gives '%' on a standard layout. If '{' is just before the caret, the
                // completion window opens with '%' as the character being typed.
                case Keys.D5:
                    if (e.Shift)
                    {
                        if (leftchar(1) == '{')
                        {
                            cdp = new CompletionDataProvider();
                            cdp.ImageList = imageList1;
                            cdp.DefaultIndex = 1;
                            cdp.PreSelection = null;
                            cdp.InsertSpace = false;
                            ICSharpCode.TextEditor.Gui.CompletionWindow.CodeCompletionWindow.ShowCompletionWindow(this, textEditorControl1, "d:\\1.txt", cdp, '%');
                        }
                    }
                    break;
                // The unshifted '=' key after "{%" opens completion for an output tag. It checks
                // two characters back: leftchar(1) must be '%' and leftchar(2) must be '{'.
                case Keys.Oemplus:
                    if (leftchar(1) == '%')
                    {
                        if (leftchar(2) == '{')
                        {
                            cdp = new CompletionDataProvider();
                            cdp.ImageList = imageList1;
                            cdp.DefaultIndex = 1;
                            cdp.PreSelection = null;
                            cdp.InsertSpace = false;
                            ICSharpCode.TextEditor.Gui.CompletionWindow.CodeCompletionWindow.ShowCompletionWindow(this, textEditorControl1, "d:\\1.txt", cdp, '=');
                        }
                    }
                    break;

                default:
                    if (e.Control)//ctrl+
                    {
                        switch (e.KeyCode)
                        {

                            case Keys.S:
                                SaveFile();
                                break;

                        }
                    }
                    else if (e.Alt)
                    {
                        switch (e.KeyCode)
                        {
                            // Example: with the caret at offset 10, "{%" goes in at 10 and the
                            // caret moves to 12, just after the inserted text.
                            case Keys.D1://开始
                                this.textEditorControl1.Document.Insert(this.SelectionStart, "{%");
                                SetPosition(this.SelectionStart + 2);
                                break;
                            case Keys.D2://结束
                                this.textEditorControl1.Document.Insert(this.SelectionStart, "%}");
                                SetPosition(this.SelectionStart + 2);
                                break;
                            // Inserts the full output tag and moves the caret 3 places, so it sits
                            // between "=" and "%}". Example: caret at 10 becomes 13, ready to type
                            // the expression.
                            case Keys.D3://%= =%}
                                this.textEditorControl1.Document.Insert(this.SelectionStart, "{%=%}");
                                SetPosition(this.SelectionStart + 3); 
                                break;
                        }
                    }
                    break;
            }

        }

        /// <summary>
        /// Key handling for the output editor: F4/F5 switch and rerun, and Ctrl+S saves the
        /// template file, not the generated output. The tag shortcuts are not handled here.
        /// </summary>
        private void OutputTextArea_KeyDown(object sender, KeyEventArgs e)
        {


            switch (e.KeyCode)
            {

                //{% %} {%=%}
                case Keys.F4:
                    btnGen_ItemClick(this, null);
                    break;
                case Keys.F5:
                    mChange_ItemClick(this, null);
                    break;

                default:
                    if (e.Control)//ctrl+
                    {
                        switch (e.KeyCode)
                        {

                            case Keys.S:
                                SaveFile();
                                break;

                        }
                    }
                    break;
            }

        }

        /// <summary>
        /// Takes a character offset, turns it into a line and column for the caret, and drops any
        /// selection so the caret alone marks the insert point.
        /// </summary>
        public void SetPosition(int pos)
        {
            TextArea textArea = this.textEditorControl1.ActiveTextAreaControl.TextArea;
            textArea.Caret.Position = textArea.Document.OffsetToPosition(pos);
            textArea.Caret.UpdateCaretPosition();
            textArea.SelectionManager.ClearSelection();
        }
        /// <summary>
        /// Reads the caret offset in the active text area; the setter does nothing.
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
        #endregion


        #region 实体编辑器关闭

        private void iClose_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            this.Close();
           
        }

        #endregion
        #endregion
        #region 右键菜单
        //剪切
        private void iicut_Click(object sender, EventArgs e)
        {
            // The context-menu, toolbar and public edit methods all act on the template editor,
            // even when the output view is showing.
            this.textEditorControl1.ActiveTextAreaControl.TextArea.ClipboardHandler.Cut(this, null);
        }//复制
        private void iicopy_Click(object sender, EventArgs e)
        {
            this.textEditorControl1.ActiveTextAreaControl.TextArea.ClipboardHandler.Copy(this, null);
        }//粘贴
        private void iipaste_Click(object sender, EventArgs e)
        {
            this.textEditorControl1.ActiveTextAreaControl.TextArea.ClipboardHandler.Paste(this, null);
        }//撤销
        private void iiundo_Click(object sender, EventArgs e)
        {
            this.textEditorControl1.Undo();
        }
        #region 工具栏关联事件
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

        #endregion
        /// <summary>
        /// The template editor's text area, set in the filename constructor; the insert helpers
        /// rely on it.
        /// </summary>
        private TextArea textArea;

        /// <summary>
        /// Start offset of the current selection, or the caret offset when nothing is selected; set
        /// by ResetStartLocation.
        /// </summary>
        private int first;
        /// <summary>
        /// Length of the current selection, or 0 with no selection, so insert helpers work the same
        /// way with or without a selection.
        /// </summary>
        private int length;


        #region 菜单创建
        /// <summary>
        /// Returns early when lsw already holds entries, so reloading a template in the same window
        /// does not add the items twice. An empty result from the lookup leaves lsw empty, and the
        /// next template load queries again.
        /// </summary>
        private void InitRightMenu()
        {
            //替换菜单,每个窗口只建一次
            if (lsw.Count > 0) return;
            lsw = ProjectHelper.Instance.GetALLShortcutWord();
            foreach (ShortcutWord sw in lsw)
            {
                switch (sw.Type)
                {

                    case "替换":
                        // A name of "-" becomes a separator with no click handler and no lookup
                        // entry.
                        if (sw.Name == "-")
                        {
                            this.iinsert.DropDownItems.Add(new ToolStripSeparator());
                            continue;
                        }
                        ToolStripMenuItem tm = new ToolStripMenuItem(sw.Name);
                        tm.Click += new EventHandler(tm_Click);
                        this.iinsert.DropDownItems.Add(tm);
                        break;

                    case "封装":
                        if (sw.Name == "-")
                        {
                            this.iinclude.DropDownItems.Add(new ToolStripSeparator());
                            continue;
                        }
                        ToolStripMenuItem tmm = new ToolStripMenuItem(sw.Name);
                        tmm.Click += new EventHandler(tm_Click);
                        this.iinclude.DropDownItems.Add(tmm);
                        break;
                }
            }
        }

        /// <summary>
        /// Matches on the menu text. Every entry with that name runs in list order, so duplicate
        /// names would each insert.
        /// </summary>
        private void tm_Click(object sender, EventArgs e)
        {
            string mname = (sender as ToolStripMenuItem).Text;
            foreach (ShortcutWord sw in lsw)
            {
                if (sw.Name == mname)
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
        #endregion
        #region 常用插入项

        //设置当前位置
        private void ResetStartLocation()
        {
            // Only the first selection is used; with no selection the zero-length span at the
            // caret makes a replace behave like an insert.
            if (textArea.SelectionManager.SelectionCollection.Count > 0)
            {

                first = textArea.SelectionManager.SelectionCollection[0].Offset;
                length = textArea.SelectionManager.SelectionCollection[0].Length;
            }
            else
            {
                first = textArea.Caret.Offset;
                length = 0;
            }
        }
        //名称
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
        //插入文本
        private void insertString(string text)
        {
            ResetStartLocation();
            textArea.Document.Replace(first, length, text);
            SetPosition(first + text.Length);
        }
        //循环
        private void mForeach_Click(object sender, EventArgs e)
        {

            // The closing tag is inserted at the end first, because inserting the opening tag
            // first would shift the offset first + length. Example: selection at 5 of length 4
            // gets the end tag at 9, then the opening tag at 5, so the four selected characters
            // end up between the tags.
            ResetStartLocation();
            textArea.Document.Replace(first + length, 0, "{%end foreach%}");

            textArea.Document.Replace(first, 0, "{%foreach 列集合%}");

            // The caret goes back to first, in front of the opening tag, not inside the wrapped
            // block.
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
            // Same end-then-start order as the loops: the selection becomes the argument between
            // "{%=$split(" and ")%}".
            textArea.Document.Replace(first + length, 0, ")%}");

            textArea.Document.Replace(first, 0, "{%=$split(");

            SetPosition(first);
        }

        private void mCSharptype_Click(object sender, EventArgs e)
        {
            ResetStartLocation();
            textArea.Document.Replace(first, length, "{%=CSType%}");

            SetPosition(first + "{%=CSType%}".Length);
        }
        //包含
        private void include(string begin, string end)
        {
            ResetStartLocation();
            textArea.Document.Replace(first + length, 0, end);

            textArea.Document.Replace(first, 0, begin);

            SetPosition(first);
        }
        #endregion

        #region       模板执行与代码生成

        /// <summary>
        /// Record that drives generation for the open file. It is reused across runs and cleared
        /// only when a file is loaded.
        /// </summary>
        TempRecord tr = null;


        private void mChange_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            TemplateRun();
        }
        
        /// <summary>
        /// Saving comes first so the generator works on the text shown in the editor; if saving
        /// fails, nothing is run.
        /// </summary>
        private void TemplateRun()
        {
            if (SaveFile() == false)
            {
                return;
                
            }
            //草稿模式
            if (tr == null) 
            {
               
                string filename = FileHelper.GetShortFileName(filefullname);
                // A record registered in the current template group under the file's short name
                // takes priority over a draft.
                if (ProjectHelper.Instance.CurrentTempGroup[filename]!=null)
                {
                    tr = ProjectHelper.Instance.CurrentTempGroup[filename];
                }
                else
                {
                    //第二扩展名
                    string exname = FileHelper.GetSecondExtName(filename);
                    //目标文件随机
                    tr = new TempRecord();

                    // Draft output gets a name made from the time of day plus the template's
                    // second extension. Example: at 14:03:22.517, if that extension is ".cs", the
                    // name is "140322517.cs".
                    tr.FileName = (DateTime.Now.ToString("HHmmssfff"))+exname;
                    tr.Alise = "未指定";
                    tr.GenPath = System.IO.Path.GetTempPath() +"\\"+ tr.FileName;
                    tr.FullFileName = filefullname;
                    System.IO.FileInfo fi = new System.IO.FileInfo(tr.GenPath);
                    // Creates the empty output file in the temp folder now; this happens even if
                    // the entity check below then stops the run.
                    fi.Create().Close();

                }
                
            }
            if (FrmMain.CurrentEntity == null)
            {
                MessageHelper.MessageInfo("请先选中要操作的数据实体!");
                return;
            }
            string outfilename;
            try
            {
                 // The generator returns the path of the file it wrote. Any exception stops here:
                 // the main message area is cleared and shows the error, and the current view is
                 // kept.
                 outfilename = GenCodes.Instance.RunWorker(FrmMain.CurrentEntity, tr);
            }
            catch (Exception ex)
            {
                FrmMain.Instance.MsgClear();
                FrmMain.Instance.MsgLineInfo("编译失败:"+ex.Message,true);
                return;
            }
            // The output editor must exist before loading into it, because it is created only on
            // demand.
            CheckExist();
            this.textEditOut.LoadFile(System.IO.Path.GetFullPath(outfilename));
            //直接切换到编辑器
            ViewtoCodeGen();
            // Set only after a run finishes; the change handler clears it on the next edit.
            IsComplate = true;
        }
        #endregion

        #region 视图


        private void btnGen_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            ViewtoTemplate();
        }

        private void btnOut_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            TemplateRun();
           
        }

        /// <summary>
        /// Does nothing for non-template files. Otherwise it checks the output button, unchecks the
        /// source button and shows the output editor in place of the template editor.
        /// </summary>
        private void ViewtoCodeGen()
        {
            if (!IsMstFile)
            {
                return;
            }
            this.btnGen.Down = false;
            this.btnOut.Down = true;
            CheckExist();
           
            this.textEditorControl1.Visible = false;
            this.textEditOut.Visible = true;
        }

        /// <summary>
        /// The reverse of ViewtoCodeGen. It also creates the output editor on first use so later
        /// switches have both controls.
        /// </summary>
        private void ViewtoTemplate()
        {
            if (!IsMstFile)
            {
                return;
            }
            this.btnGen.Down = true;
            this.btnOut.Down = false;
            CheckExist();
     
            this.textEditorControl1.Visible = true;
            this.textEditOut.Visible = false;
        }
        /// <summary>
        /// Builds the output editor once, using the same encoding resource and global font and
        /// colours as the template editor. It is docked to fill and brought to the front so it
        /// takes the same client area. Its own key handler gives it F4/F5/Ctrl+S.
        /// </summary>
        private void CheckExist()
        {
            if (this.textEditOut==null)
            {
                this.textEditOut = new TextEditorControl();
                this.textEditOut.Dock = System.Windows.Forms.DockStyle.Fill;
                System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmTmpEdit));
                this.textEditOut.Encoding = ((System.Text.Encoding)(resources.GetObject("textEditorControl1.Encoding")));
                this.textEditOut.Name = "textEditOut";
                this.textEditOut.ShowEOLMarkers = false;
                this.textEditOut.ShowSpaces = false;
                this.textEditOut.ShowTabs = false;
                this.textEditOut.ShowVRuler = false;
                this.textEditOut.ShowInvalidLines = false;
                this.textEditOut.Font = new System.Drawing.Font("黑体", 15F);
                this.textEditOut.Font = GlobalVariable.Font;
                this.textEditOut.ForeColor = GlobalVariable.ForeColor;
                this.textEditOut.BackColor = GlobalVariable.BackColor;
                this.textEditOut.ActiveTextAreaControl.TextArea.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OutputTextArea_KeyDown);
                this.Controls.Add(this.textEditOut);
                this.textEditOut.BringToFront();
            }
        }
        #endregion

    
        #endregion
        #endregion

        #region 附加按钮

        /// <summary>
        /// Only for ".mst" names. It runs the translator over the editor text to check syntax. If
        /// translation throws, the message goes to the main message area and the current text is
        /// also written to the file.
        /// </summary>
        private void iCheke_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (filefullname.EndsWith(".mst"))
            {
                EvleRen.ILEngine.Translator trans = new EvleRen.ILEngine.Translator();
                try
                {
                    trans.Tranfile(this.textEditorControl1.Text);
                }
                catch (Exception ex)
                {
                    FrmMain.Instance.MsgClear();
                    FrmMain.Instance.MsgLineInfo(ex.Message,true);
                    this.textEditorControl1.SaveFile(this.filefullname);
                    
                }
            }
        }

       

        #endregion

        #region ICoreForm
          /// <summary>
          /// Host-facing dirty flag; it mirrors EditChanged.
          /// </summary>
          public bool DataChanged
        {
            get { return EditChanged; }
        }

        /// <summary>
        /// Lets the host save through the same path as the toolbar, including title and handler
        /// reset; the success result is dropped.
        /// </summary>
        public void Save()
        {
            SaveFile();
        }
        #endregion

        private void FrmTmpEdit_FormClosing(object sender, FormClosingEventArgs e)
        {

        }

      
        #region 编辑菜单

        /// <summary>
        /// Edit commands for the host's menu; they all target the template editor.
        /// </summary>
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
        /// <summary>
        /// Removes the selection through the clipboard handler.
        /// </summary>
        public void Delete()
        {
            this.textEditorControl1.ActiveTextAreaControl.TextArea.ClipboardHandler.Delete(this, null);
        }
        #endregion

        /// <summary>
        /// Returns the character i places left of the caret, or '\0' when that would be before the
        /// start. Example: caret at 1 with i = 2 gives offset -1 and so '\0'.
        /// </summary>
        char leftchar(int i)
        {
            int l = textEditorControl1.ActiveTextAreaControl.Caret.Offset - i;
            if (l>=0)
            {
                return textEditorControl1.Document.GetCharAt(l);
            }
            return '\0';
        }

        /// <summary>
        /// Copies only the generated output; it does nothing if no run has created the output
        /// editor or if it is empty.
        /// </summary>
        private void btnCopyAll_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (this.textEditOut == null || string.IsNullOrEmpty(this.textEditOut.Text))
            {
                return;
            }
            Clipboard.SetText(this.textEditOut.Text);
            MessageHelper.MessageInfo("输出内容复制成功");
        }

        #region 窗体设计器生成的代码

        private System.ComponentModel.IContainer components;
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
        /// Public and also exposed through publicbar; it holds the save, open, edit, run, check and
        /// close items.
        /// </summary>
        public DevExpress.XtraBars.Bar bar1;
        private ICSharpCode.TextEditor.TextEditorControl textEditorControl1;
        private System.Windows.Forms.ImageList imageList2;
        private DevExpress.XtraBars.BarLargeButtonItem iSave;
        private DevExpress.XtraEditors.Repository.RepositoryItemProgressBar repositoryItemProgressBar1;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit1;
        /// <summary>
        /// Configured in the designer with the form as SynchronizingObject, so its events are
        /// raised on the UI thread. FirstLoadFile points it at the loaded file.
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
        private System.Windows.Forms.ToolStripMenuItem iinclude;
        private System.Windows.Forms.ToolStripSeparator iiSplite;
        private System.Windows.Forms.ToolStripMenuItem iicut;
        private System.Windows.Forms.ToolStripMenuItem iicopy;
        private System.Windows.Forms.ToolStripMenuItem iipaste;
        private System.Windows.Forms.ToolStripMenuItem iiundo;
        private System.Windows.Forms.ToolStripMenuItem mName;
        private System.Windows.Forms.ToolStripMenuItem mCSharptype;
        private System.Windows.Forms.ToolStripMenuItem mEntityName;
        private System.Windows.Forms.ToolStripMenuItem mKeyName;
        private System.Windows.Forms.ToolStripMenuItem mdbconn;
        private System.Windows.Forms.ToolStripMenuItem mdbtype;
        private System.Windows.Forms.ToolStripMenuItem mForeach;
        private System.Windows.Forms.ToolStripMenuItem mForeachSplit;
        private System.Windows.Forms.ToolStripMenuItem mIf;
        private System.Windows.Forms.ToolStripMenuItem mForeachKey;
        private DevExpress.XtraBars.BarButtonItem iRun;
        private DevExpress.XtraBars.BarButtonItem btnOut;
        private DevExpress.XtraBars.BarButtonItem barButtonItem1;
        private DevExpress.XtraBars.BarButtonItem iCheke;
        private DevExpress.XtraBars.BarButtonItem btnCopyAll;

        /// <summary>
        /// Disposes the designer container, which owns the bar manager, image lists and context
        /// menu created with it.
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
        /// Creates the toolbars, context menu, image lists, template editor and watcher and wires
        /// their events. The large toolbar buttons reuse the p* handlers, and the Run button calls
        /// the same handler as F5.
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
            this.btnCopyAll = new DevExpress.XtraBars.BarButtonItem();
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
            this.iinclude = new System.Windows.Forms.ToolStripMenuItem();
            this.iiSplite = new System.Windows.Forms.ToolStripSeparator();
            this.iicut = new System.Windows.Forms.ToolStripMenuItem();
            this.iicopy = new System.Windows.Forms.ToolStripMenuItem();
            this.iipaste = new System.Windows.Forms.ToolStripMenuItem();
            this.iiundo = new System.Windows.Forms.ToolStripMenuItem();
            this.mName = new System.Windows.Forms.ToolStripMenuItem();
            this.mCSharptype = new System.Windows.Forms.ToolStripMenuItem();
            this.mEntityName = new System.Windows.Forms.ToolStripMenuItem();
            this.mKeyName = new System.Windows.Forms.ToolStripMenuItem();
            this.mdbconn = new System.Windows.Forms.ToolStripMenuItem();
            this.mdbtype = new System.Windows.Forms.ToolStripMenuItem();
            this.mForeach = new System.Windows.Forms.ToolStripMenuItem();
            this.mForeachSplit = new System.Windows.Forms.ToolStripMenuItem();
            this.mIf = new System.Windows.Forms.ToolStripMenuItem();
            this.mForeachKey = new System.Windows.Forms.ToolStripMenuItem();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.fileSystemWatcher1 = new System.IO.FileSystemWatcher();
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
            this.iCheke,
            this.btnCopyAll});
            this.barManager1.MaxItemId = 24;
            this.barManager1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemProgressBar1,
            this.repositoryItemTextEdit1});
            // 
            // bar1
            // 
            this.bar1.BarName = "Custom 2";
            this.bar1.DockCol = 0;
            this.bar1.DockRow = 1;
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
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.iClose, "", false, true, false, 0, null, DevExpress.XtraBars.BarItemPaintStyle.Standard)});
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
            this.bar3.DockCol = 0;
            this.bar3.DockRow = 0;
            this.bar3.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.bar3.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.btnGen, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.btnOut, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnCopyAll)});
            this.bar3.OptionsBar.AllowQuickCustomization = false;
            this.bar3.OptionsBar.DrawDragBorder = false;
            this.bar3.OptionsBar.UseWholeRow = true;
            this.bar3.Text = "Custom 4";
            // 
            // btnGen
            // 
            this.btnGen.Border = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.btnGen.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.btnGen.Caption = "普通视图 [F4]";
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
            this.btnOut.Caption = "输出视图 [F5]";
            this.btnOut.Hint = "点击相关表名也可以更新输出视图。";
            this.btnOut.Id = 20;
            this.btnOut.ImageIndex = 21;
            this.btnOut.Name = "btnOut";
            this.btnOut.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnOut_ItemClick);
            // 
            // btnCopyAll
            // 
            this.btnCopyAll.Caption = " 复制输出内容";
            this.btnCopyAll.Id = 23;
            this.btnCopyAll.Name = "btnCopyAll";
            this.btnCopyAll.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnCopyAll_ItemClick);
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
            this.textEditorControl1.Location = new System.Drawing.Point(0, 55);
            this.textEditorControl1.Name = "textEditorControl1";
            this.textEditorControl1.ShowEOLMarkers = true;
            this.textEditorControl1.ShowInvalidLines = false;
            this.textEditorControl1.ShowSpaces = true;
            this.textEditorControl1.ShowTabs = true;
            this.textEditorControl1.ShowVRuler = true;
            this.textEditorControl1.Size = new System.Drawing.Size(655, 365);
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
            this.cmTemp.Size = new System.Drawing.Size(114, 142);
            // 
            // iinsert
            // 
            this.iinsert.Name = "iinsert";
            this.iinsert.Size = new System.Drawing.Size(113, 22);
            this.iinsert.Text = "插入";
            this.iinsert.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mName,
            this.mCSharptype,
            this.mEntityName,
            this.mKeyName,
            this.mdbconn,
            this.mdbtype});
            // 
            // iinclude
            // 
            this.iinclude.Name = "iinclude";
            this.iinclude.Size = new System.Drawing.Size(113, 22);
            this.iinclude.Text = "选中区";
            this.iinclude.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mForeach,
            this.mForeachSplit,
            this.mIf,
            this.mForeachKey});
            // 
            // mName
            // 
            this.mName.Name = "mName";
            this.mName.Text = "&Name";
            this.mName.Click += new System.EventHandler(this.mName_Click);
            // 
            // mCSharptype
            // 
            this.mCSharptype.Name = "mCSharptype";
            this.mCSharptype.Text = "CSharp类型";
            this.mCSharptype.Click += new System.EventHandler(this.mCSharptype_Click);
            // 
            // mEntityName
            // 
            this.mEntityName.Name = "mEntityName";
            this.mEntityName.Text = "实体名 ";
            this.mEntityName.Click += new System.EventHandler(this.mEntityName_Click);
            // 
            // mKeyName
            // 
            this.mKeyName.Name = "mKeyName";
            this.mKeyName.Text = "主键";
            this.mKeyName.Click += new System.EventHandler(this.mKeyName_Click);
            // 
            // mdbconn
            // 
            this.mdbconn.Name = "mdbconn";
            this.mdbconn.Text = "数据库连接串";
            this.mdbconn.Click += new System.EventHandler(this.mdbconn_Click);
            // 
            // mdbtype
            // 
            this.mdbtype.Name = "mdbtype";
            this.mdbtype.Text = "数据库类型";
            this.mdbtype.Click += new System.EventHandler(this.mdbtype_Click);
            // 
            // mForeach
            // 
            this.mForeach.Name = "mForeach";
            this.mForeach.Text = "循环 Foreach 列";
            this.mForeach.Click += new System.EventHandler(this.mForeach_Click);
            // 
            // mForeachSplit
            // 
            this.mForeachSplit.Name = "mForeachSplit";
            this.mForeachSplit.Text = "循环间隔符";
            this.mForeachSplit.Click += new System.EventHandler(this.mForeachSplit_Click);
            // 
            // mIf
            // 
            this.mIf.Name = "mIf";
            this.mIf.Text = "条件(&I)  IF";
            this.mIf.Click += new System.EventHandler(this.mIf_Click);
            // 
            // mForeachKey
            // 
            this.mForeachKey.Name = "mForeachKey";
            this.mForeachKey.Text = "循环 Foreach 主键";
            this.mForeachKey.Click += new System.EventHandler(this.mForeachKey_Click);
            // 
            // iiSplite
            // 
            this.iiSplite.Name = "iiSplite";
            this.iiSplite.Size = new System.Drawing.Size(110, 6);
            // 
            // iicut
            // 
            this.iicut.Name = "iicut";
            this.iicut.Size = new System.Drawing.Size(113, 22);
            this.iicut.Text = "剪切(&T)";
            this.iicut.Click += new System.EventHandler(this.iicut_Click);
            // 
            // iicopy
            // 
            this.iicopy.Name = "iicopy";
            this.iicopy.Size = new System.Drawing.Size(113, 22);
            this.iicopy.Text = "复制(&Y)";
            this.iicopy.Click += new System.EventHandler(this.iicopy_Click);
            // 
            // iipaste
            // 
            this.iipaste.Name = "iipaste";
            this.iipaste.Size = new System.Drawing.Size(113, 22);
            this.iipaste.Text = "粘贴(&P)";
            this.iipaste.Click += new System.EventHandler(this.iipaste_Click);
            // 
            // iiundo
            // 
            this.iiundo.Name = "iiundo";
            this.iiundo.Size = new System.Drawing.Size(113, 22);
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

        #endregion
    }
}
