// Stands in for the document part of ICSharpCode.TextEditor (not served here): the text of the
// editor's text box with edits, undo and the DocumentChanged event; highlighting is only a name
// (no colouring). Written from its callers in EvleRen.
using System;
using System.Collections.Generic;

namespace ICSharpCode.TextEditor.Document
{
    public delegate void DocumentEventHandler(object sender, DocumentEventArgs e);

    public class DocumentEventArgs : EventArgs
    {
    }

    public class TextDocument
    {
        readonly TextArea area;
        readonly Stack<Tuple<int, string, string>> undo = new Stack<Tuple<int, string, string>>(); // offset, removed, inserted
        string text = "";
        bool quiet;

        internal TextDocument(TextArea area)
        {
            this.area = area;
            area.TextChanged += AreaTextChanged;
        }

        /// <summary>Raised after every change of the text (typing, Insert, Replace, Undo).</summary>
        public event DocumentEventHandler DocumentChanged;

        public HighlightingStrategy HighlightingStrategy { get; set; }

        internal string TextContent { get { return text; } }
        internal int TextLength { get { return text.Length; } }

        public char GetCharAt(int offset)
        {
            return text[offset];
        }

        public TextLocation OffsetToPosition(int offset)
        {
            return new TextLocation(offset);
        }

        public void Insert(int offset, string text)
        {
            Replace(offset, 0, text);
        }

        /// <summary>Replaces length characters at offset; the caret keeps its place in the text around them.</summary>
        public void Replace(int offset, int length, string text)
        {
            string removed = this.text.Substring(offset, length);
            int caret = area.SelectionStart;
            quiet = true;
            try
            {
                area.Select(offset, length);
                area.SelectedText = text;
            }
            finally
            {
                quiet = false;
            }
            this.text = area.Text;
            area.Select(caret <= offset ? caret : caret >= offset + length ? caret + text.Length - length : offset, 0);
            Changed(offset, removed, text);
        }

        internal void Undo()
        {
            if (undo.Count == 0)
            {
                return;
            }
            var edit = undo.Pop();
            Replace(edit.Item1, edit.Item3.Length, edit.Item2);
            undo.Pop();
            area.Select(edit.Item1 + edit.Item2.Length, 0);
        }

        /// <summary>New content that is not an edit (a loaded file): no undo step, no DocumentChanged.</summary>
        internal void Load(string content)
        {
            quiet = true;
            try
            {
                area.Text = content;
            }
            finally
            {
                quiet = false;
            }
            text = area.Text;
            undo.Clear();
            area.Select(0, 0);
        }

        void AreaTextChanged(object sender, EventArgs e)
        {
            if (quiet)
            {
                return;
            }
            string now = area.Text, before = text;
            int p = 0, q = 0, max = Math.Min(now.Length, before.Length);
            while (p < max && now[p] == before[p]) p++;
            while (q < max - p && now[now.Length - 1 - q] == before[before.Length - 1 - q]) q++;
            text = now;
            Changed(p, before.Substring(p, before.Length - p - q), now.Substring(p, now.Length - p - q));
        }

        void Changed(int offset, string removed, string inserted)
        {
            if (removed.Length == 0 && inserted.Length == 0)
            {
                return;
            }
            undo.Push(Tuple.Create(offset, removed, inserted));
            if (DocumentChanged != null)
            {
                DocumentChanged(this, new DocumentEventArgs());
            }
        }
    }

    /// <summary>The highlighting chosen by name; the stand-in colours nothing.</summary>
    public class HighlightingStrategy
    {
        internal HighlightingStrategy(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }
    }

    public static class HighlightingStrategyFactory
    {
        public static HighlightingStrategy CreateHighlightingStrategy(string name)
        {
            return new HighlightingStrategy(name);
        }
    }
}
