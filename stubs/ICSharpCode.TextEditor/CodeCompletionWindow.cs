// Stands in for the code completion window of ICSharpCode.TextEditor (not served here): a small list
// near the caret with the provider's items; Enter, Tab or a double-click hands the chosen item to the
// provider's InsertAction, Escape closes. Written from its callers in EvleRen.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ICSharpCode.TextEditor.Gui.CompletionWindow
{
    public interface ICompletionData
    {
        int ImageIndex { get; }
        string Text { get; }
    }

    public interface ICompletionDataProvider
    {
        /// <summary>Icons of the items (ICompletionData.ImageIndex); may be null.</summary>
        ImageList ImageList { get; }
        /// <summary>Text the first selected item starts with; null or "" for none.</summary>
        string PreSelection { get; }
        /// <summary>Item selected when the list opens (without a PreSelection match).</summary>
        int DefaultIndex { get; }
        ICompletionData[] GenerateCompletionData(string fileName, TextArea textArea, char charTyped);
        /// <summary>Inserts the chosen item at insertionOffset (the word typed since the list opened is
        /// already removed); returns true when it did. When the caret is left at insertionOffset,
        /// the window puts it after the inserted text.</summary>
        bool InsertAction(ICompletionData data, TextArea textArea, int insertionOffset, char key);
    }

    public class CodeCompletionWindow : ListBox
    {
        readonly ICompletionDataProvider provider;
        readonly ICompletionData[] data;
        readonly TextArea area;
        readonly char firstChar;
        readonly int start;

        CodeCompletionWindow(ICompletionDataProvider provider, ICompletionData[] data, TextArea area, char firstChar)
        {
            this.provider = provider;
            this.data = data;
            this.area = area;
            this.firstChar = firstChar;
            start = area.Caret.Offset;
            DrawMode = DrawMode.OwnerDrawFixed;
            IntegralHeight = false;
            if (provider.ImageList != null)
            {
                ItemHeight = Math.Max(ItemHeight, provider.ImageList.ImageSize.Height);
            }
            foreach (ICompletionData d in data)
            {
                Items.Add(d.Text);
            }
            Size = new Size(220, Math.Min(data.Length, 8) * ItemHeight + 4);
            SelectedIndex = provider.DefaultIndex >= 0 && provider.DefaultIndex < data.Length ? provider.DefaultIndex : 0;
            Match(provider.PreSelection);
            area.Document.DocumentChanged += DocumentChanged;
        }

        /// <summary>Opens the list of provider's items at the caret of control; null when it gives none.</summary>
        public static CodeCompletionWindow ShowCompletionWindow(Form parent, TextEditorControl control, string fileName, ICompletionDataProvider provider, char firstChar)
        {
            TextArea area = control.ActiveTextAreaControl.TextArea;
            ICompletionData[] data = provider.GenerateCompletionData(fileName, area, firstChar);
            if (data == null || data.Length == 0)
            {
                return null;
            }
            if (area.completion != null)
            {
                area.completion.Close();
            }
            var window = new CodeCompletionWindow(provider, data, area, firstChar);
            Point p = area.GetPositionFromCharIndex(Math.Max(0, Math.Min(window.start, area.TextLength - 1)));
            p.Y += area.Font.Height;
            Size room = control.ActiveTextAreaControl.ClientSize;
            window.Location = new Point(Math.Max(0, Math.Min(p.X, room.Width - window.Width)),
                p.Y + window.Height > room.Height ? Math.Max(0, p.Y - area.Font.Height - window.Height) : p.Y);
            control.ActiveTextAreaControl.Controls.Add(window);
            window.BringToFront();
            area.completion = window;
            return window;
        }

        /// <summary>The offset where the typed word starts (after the character that opened the list).</summary>
        int WordStart
        {
            get { return start < area.Document.TextLength && area.Document.GetCharAt(start) == firstChar ? start + 1 : start; }
        }

        void Match(string prefix)
        {
            if (string.IsNullOrEmpty(prefix))
            {
                return;
            }
            for (int i = 0; i < data.Length; i++)
            {
                if (data[i].Text.StartsWith(prefix, StringComparison.OrdinalIgnoreCase))
                {
                    SelectedIndex = i;
                    return;
                }
            }
        }

        void DocumentChanged(object sender, Document.DocumentEventArgs e)
        {
            int caret = area.Caret.Offset;
            if (caret < WordStart)
            {
                Close();
                return;
            }
            Match(area.Document.TextContent.Substring(WordStart, caret - WordStart));
        }

        /// <summary>Keys of the text area while the list is open; true when the list used the key.</summary>
        internal bool ProcessKey(Keys key)
        {
            switch (key)
            {
                case Keys.Up:
                case Keys.Down:
                case Keys.PageUp:
                case Keys.PageDown:
                    int step = key == Keys.Up ? -1 : key == Keys.Down ? 1 : key == Keys.PageUp ? -8 : 8;
                    SelectedIndex = Math.Max(0, Math.Min(data.Length - 1, SelectedIndex + step));
                    return true;
                case Keys.Enter:
                    Choose('\n');
                    return true;
                case Keys.Tab:
                    Choose('\t');
                    return true;
                case Keys.Escape:
                    Close();
                    return true;
            }
            return false;
        }

        /// <summary>Inserts the selected item through the provider and closes the list.</summary>
        public void Choose(char key)
        {
            int index = SelectedIndex;
            int wordStart = WordStart, caret = area.Caret.Offset;
            Close();
            if (index < 0)
            {
                return;
            }
            if (caret > wordStart)
            {
                area.Document.Replace(wordStart, caret - wordStart, "");
            }
            area.Caret.Offset = wordStart;
            int length = area.Document.TextLength;
            if (provider.InsertAction(data[index], area, wordStart, key) && area.Caret.Offset == wordStart)
            {
                area.Caret.Offset = wordStart + area.Document.TextLength - length;
            }
            area.Focus();
        }

        /// <summary>Closes the list without inserting.</summary>
        public void Close()
        {
            area.Document.DocumentChanged -= DocumentChanged;
            if (area.completion == this)
            {
                area.completion = null;
            }
            if (Parent != null)
            {
                Parent.Controls.Remove(this);
            }
            if (IsHandleCreated)
            {
                BeginInvoke(new MethodInvoker(Dispose));
            }
            else
            {
                Dispose();
            }
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            if (e.Index < 0)
            {
                return;
            }
            e.DrawBackground();
            ImageList images = provider.ImageList;
            int x = e.Bounds.X;
            if (images != null)
            {
                if (data[e.Index].ImageIndex >= 0 && data[e.Index].ImageIndex < images.Images.Count)
                {
                    images.Draw(e.Graphics, x, e.Bounds.Y, data[e.Index].ImageIndex);
                }
                x += images.ImageSize.Width + 2;
            }
            TextRenderer.DrawText(e.Graphics, data[e.Index].Text, e.Font, new Point(x, e.Bounds.Y), e.ForeColor);
            e.DrawFocusRectangle();
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            area.Focus();
        }

        protected override void OnDoubleClick(EventArgs e)
        {
            base.OnDoubleClick(e);
            Choose('\0');
        }
    }
}
