// Stands in for the text editor control of ICSharpCode.TextEditor (not served here):
// the editor is a plain multi-line text box, without colouring, written from its callers in EvleRen.
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;
using ICSharpCode.TextEditor.Document;
using ICSharpCode.TextEditor.Gui.CompletionWindow;

namespace ICSharpCode.TextEditor
{
    public class TextEditorControl : UserControl
    {
        readonly TextAreaControl active = new TextAreaControl();

        public TextEditorControl()
        {
            Controls.Add(active);
        }

        public TextAreaControl ActiveTextAreaControl { get { return active; } }
        public TextDocument Document { get { return active.TextArea.Document; } }

        /// <summary>Encoding of LoadFile/SaveFile; UTF-8 when not set.</summary>
        public Encoding Encoding { get; set; }
        /// <summary>
        /// These Show flags are only stored and nothing in this stub reads them, unlike the
        /// library, where they switch on the drawing of end-of-line marks, rulers, invalid-line
        /// marks, spaces and tabs.
        /// </summary>
        public bool ShowEOLMarkers { get; set; }
        public bool ShowHRuler { get; set; }
        public bool ShowInvalidLines { get; set; }
        public bool ShowSpaces { get; set; }
        public bool ShowTabs { get; set; }
        public bool ShowVRuler { get; set; }

        public override string Text
        {
            get { return active.TextArea.Text; }
            set { Document.Replace(0, Document.TextLength, value ?? ""); }
        }

        public void LoadFile(string fileName)
        {
            // Unlike the library's LoadFile, which also picks the highlighting from the file name,
            // this stub only loads the text and leaves HighlightingStrategy as it was.
            Document.Load(File.ReadAllText(fileName, Encoding ?? Encoding.UTF8));
        }

        public void SaveFile(string fileName)
        {
            File.WriteAllText(fileName, Text, Encoding ?? new UTF8Encoding(false));
        }

        public void Undo()
        {
            Document.Undo();
        }

        protected override void OnForeColorChanged(EventArgs e)
        {
            base.OnForeColorChanged(e);
            active.TextArea.ForeColor = ForeColor;
        }

        protected override void OnBackColorChanged(EventArgs e)
        {
            base.OnBackColorChanged(e);
            active.TextArea.BackColor = BackColor;
        }

        protected override void OnContextMenuStripChanged(EventArgs e)
        {
            base.OnContextMenuStripChanged(e);
            active.TextArea.ContextMenuStrip = ContextMenuStrip;
        }
    }

    /// <summary>Holds the text area (and the completion list while it is open).</summary>
    public class TextAreaControl : Panel
    {
        readonly TextArea textArea = new TextArea();

        public TextAreaControl()
        {
            Dock = DockStyle.Fill;
            Controls.Add(textArea);
        }

        public TextArea TextArea { get { return textArea; } }
        public Caret Caret { get { return textArea.Caret; } }
    }

    public class TextArea : TextBox
    {
        internal CodeCompletionWindow completion;

        public TextArea()
        {
            Multiline = true;
            AcceptsReturn = true;
            AcceptsTab = true;
            WordWrap = false;
            MaxLength = int.MaxValue;
            ScrollBars = ScrollBars.Both;
            Dock = DockStyle.Fill;
            Document = new TextDocument(this);
            Caret = new Caret(this);
            SelectionManager = new SelectionManager(this);
            ClipboardHandler = new ClipboardHandler(this);
            // Mono's text box brings its own menu, shown before a ContextMenuStrip: the editor's menu is the one
            ContextMenu = null;
        }

        public TextDocument Document { get; private set; }
        public Caret Caret { get; private set; }
        public SelectionManager SelectionManager { get; private set; }
        public ClipboardHandler ClipboardHandler { get; private set; }

        /// <summary>Ctrl+Z undoes through the document; the open completion list takes its keys first.</summary>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (e.KeyData == (Keys.Control | Keys.Z))
            {
                Document.Undo();
            }
            else if (completion == null || !completion.ProcessKey(e.KeyData))
            {
                base.OnKeyDown(e);
                return;
            }
            e.Handled = true;
            e.SuppressKeyPress = true;
        }
    }

    public class Caret
    {
        readonly TextArea area;

        internal Caret(TextArea area)
        {
            this.area = area;
        }

        public int Offset
        {
            get { return area.SelectionStart; }
            internal set { area.Select(Math.Max(0, Math.Min(value, area.Document.TextLength)), 0); }
        }

        /// <summary>Line and column of the caret, kept here as the offset they stand for.</summary>
        public TextLocation Position
        {
            // The position can only be set here, and TextLocation carries just an offset, whereas
            // in the library the position can also be read and a TextLocation holds a line and a
            // column.
            set { Offset = value.Offset; }
        }

        public void UpdateCaretPosition()
        {
            area.ScrollToCaret();
        }
    }

    /// <summary>A place in the text, as Document.OffsetToPosition gives it and Caret.Position takes it.</summary>
    public struct TextLocation
    {
        internal readonly int Offset;

        internal TextLocation(int offset)
        {
            Offset = offset;
        }
    }

    public class Selection
    {
        public Selection(int offset, int length)
        {
            Offset = offset;
            Length = length;
        }

        public int Offset { get; private set; }
        public int Length { get; private set; }
    }

    public class SelectionManager
    {
        readonly TextArea area;

        internal SelectionManager(TextArea area)
        {
            this.area = area;
        }

        /// <summary>The selected range, or none.</summary>
        public System.Collections.Generic.List<Selection> SelectionCollection
        {
            get
            {
                var list = new System.Collections.Generic.List<Selection>();
                if (area.SelectionLength > 0)
                {
                    list.Add(new Selection(area.SelectionStart, area.SelectionLength));
                }
                return list;
            }
        }

        public void ClearSelection()
        {
            area.Select(area.SelectionStart, 0);
        }
    }

    public class ClipboardHandler
    {
        readonly TextArea area;

        internal ClipboardHandler(TextArea area)
        {
            this.area = area;
        }

        public void Cut(object sender, EventArgs e)
        {
            if (area.SelectionLength > 0)
            {
                Copy(sender, e);
                Delete(sender, e);
            }
        }

        public void Copy(object sender, EventArgs e)
        {
            if (area.SelectionLength > 0)
            {
                Clipboard.SetText(area.SelectedText);
            }
        }

        public void Paste(object sender, EventArgs e)
        {
            if (Clipboard.ContainsText())
            {
                string text = Clipboard.GetText();
                int start = area.SelectionStart;
                area.Document.Replace(start, area.SelectionLength, text);
                area.Caret.Offset = start + text.Length;
            }
        }

        /// <summary>Deletes the selection, or the character after the caret.</summary>
        public void Delete(object sender, EventArgs e)
        {
            int length = area.SelectionLength;
            if (length == 0 && area.SelectionStart < area.Document.TextLength)
            {
                length = 1;
            }
            area.Document.Replace(area.SelectionStart, length, "");
        }
    }
}
