// Stand-in for the vendor's DevExpress.Utils helpers (tool tips, appearance, the tree view), which are
// not served here. Written from the program's callers only: tool tips and appearance are plain
// properties, DXTreeView is a plain TreeView.
using System;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.Utils
{
    /// <summary>A list that tells its owner of each item added (designer AddRange/Add).</summary>
    public class ItemList<T> : Collection<T>
    {
        private readonly Action<T> added;

        public ItemList() { }

        public ItemList(Action<T> added)
        {
            this.added = added;
        }

        public void AddRange(T[] items)
        {
            foreach (T item in items)
                Add(item);
        }

        protected override void InsertItem(int index, T item)
        {
            base.InsertItem(index, item);
            if (added != null)
                added(item);
        }
    }

    public class BaseToolTipItem
    {
        public string Text { get; set; }
    }

    public class ToolTipTitleItem : BaseToolTipItem { }

    public class ToolTipItem : BaseToolTipItem
    {
        public int LeftIndent { get; set; }
    }

    public class SuperToolTip
    {
        private readonly ItemList<BaseToolTipItem> items = new ItemList<BaseToolTipItem>();

        public ItemList<BaseToolTipItem> Items { get { return items; } }
    }

    public class AppearanceOptions
    {
        public bool UseFont { get; set; }
        public bool UseBackColor { get; set; }
    }

    public class AppearanceObject
    {
        private readonly AppearanceOptions options = new AppearanceOptions();

        public Font Font { get; set; }
        public Color BackColor { get; set; }
        public AppearanceOptions Options { get { return options; } }
    }
}

namespace DevExpress.Utils.Design
{
    public enum DXTreeSelectionMode
    {
        SingleSelect,
        MultiSelectChildrenSameBranch
    }

    public class DXTreeView : TreeView
    {
        public DXTreeSelectionMode SelectionMode { get; set; }
    }
}
