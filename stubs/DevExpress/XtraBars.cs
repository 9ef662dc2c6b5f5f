// Stand-in for the vendor's DevExpress.XtraBars toolbars and menus, which are not served here.
// Written from the program's callers only: each Bar is a ToolStrip docked in the BarManager's Form,
// each PopupMenu a ContextMenuStrip, and each link of an item a ToolStripItem whose click raises the
// item's ItemClick (a check-style button flips Down first). Caption, Enabled, Visibility, Hint and
// Down show on every link of the item. Images, paint styles and tool tips are plain properties.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraBars
{
    public enum BarItemVisibility { Always, Never }
    public enum BarButtonStyle { Default, Check }
    public enum BarDockStyle { None, Top, Bottom, Left, Right }
    public enum BarCanDockStyle { Top, Bottom, Left, Right }
    public enum BarLinkUserDefines { None, PaintStyle, Glyph }
    public enum BarItemPaintStyle { Standard, CaptionGlyph }

    public class ItemClickEventArgs : EventArgs
    {
        public ItemClickEventArgs(BarItem item)
        {
            Item = item;
        }

        public BarItem Item { get; private set; }
    }

    public delegate void ItemClickEventHandler(object sender, ItemClickEventArgs e);

    /// <summary>An item of a bar or menu, shown by one ToolStripItem per link.</summary>
    public class BarItem : Component
    {
        private readonly List<ToolStripItem> links = new List<ToolStripItem>();
        private string caption = string.Empty;
        private string hint = string.Empty;
        private bool enabled = true;
        private BarItemVisibility visibility = BarItemVisibility.Always;

        public string Name { get; set; }
        public int Id { get; set; }
        /// <summary>
        /// ImageIndex and SuperTip are only stored in this stub and the manager's Images is never
        /// read, so links show no glyph and no super tool tip, unlike DevExpress, which draws the
        /// image of that index and shows the super tip on hover.
        /// </summary>
        public int ImageIndex { get; set; }
        public string Description { get; set; }
        public SuperToolTip SuperTip { get; set; }
        public BorderStyles Border { get; set; }

        public string Caption
        {
            get { return caption; }
            set { caption = value ?? string.Empty; Refresh(); }
        }

        public string Hint
        {
            get { return hint; }
            set { hint = value ?? string.Empty; Refresh(); }
        }

        public bool Enabled
        {
            get { return enabled; }
            set { enabled = value; Refresh(); }
        }

        public BarItemVisibility Visibility
        {
            get { return visibility; }
            set { visibility = value; Refresh(); }
        }

        public event ItemClickEventHandler ItemClick;

        internal ToolStripItem CreateLink(bool inMenu)
        {
            ToolStripItem link = NewLink(inMenu);
            link.Click += delegate
            {
                if (enabled)
                    OnClick();
            };
            link.Disposed += delegate { links.Remove(link); };
            links.Add(link);
            Show(link);
            return link;
        }

        protected virtual ToolStripItem NewLink(bool inMenu)
        {
            return inMenu ? (ToolStripItem)new ToolStripMenuItem() : new ToolStripButton();
        }

        /// <summary>Replaces each link by a new one of the kind NewLink now makes.</summary>
        protected void Relink()
        {
            foreach (ToolStripItem old in links.ToArray())
            {
                ToolStrip owner = old.Owner;
                if (owner == null)
                    continue;
                int at = owner.Items.IndexOf(old);
                owner.Items.Remove(old);
                old.Dispose();
                owner.Items.Insert(at, CreateLink(owner is ToolStripDropDown));
            }
        }

        protected void Refresh()
        {
            foreach (ToolStripItem link in links)
                Show(link);
        }

        protected virtual void Show(ToolStripItem link)
        {
            link.Text = caption;
            link.ToolTipText = hint;
            link.Enabled = enabled;
            link.Visible = visibility != BarItemVisibility.Never;
        }

        protected virtual void OnClick()
        {
            if (ItemClick != null)
                ItemClick(this, new ItemClickEventArgs(this));
        }
    }

    public class BarBaseButtonItem : BarItem
    {
        private bool down;

        public BarButtonStyle ButtonStyle { get; set; }

        public bool Down
        {
            get { return down; }
            set { down = value; Refresh(); }
        }

        protected override void Show(ToolStripItem link)
        {
            base.Show(link);
            bool check = ButtonStyle == BarButtonStyle.Check && down;
            if (link is ToolStripButton)
                ((ToolStripButton)link).Checked = check;
            else if (link is ToolStripMenuItem)
                ((ToolStripMenuItem)link).Checked = check;
        }

        protected override void OnClick()
        {
            if (ButtonStyle == BarButtonStyle.Check)
                Down = !Down;
            base.OnClick();
        }
    }

    public class BarButtonItem : BarBaseButtonItem { }

    public class BarLargeButtonItem : BarBaseButtonItem { }

    /// <summary>An editor on a bar: a progress bar when Edit is a RepositoryItemProgressBar, else a label showing EditValue.</summary>
    public class BarEditItem : BarItem
    {
        private object editValue;
        private RepositoryItem edit;

        public RepositoryItem Edit
        {
            get { return edit; }
            set
            {
                edit = value;
                RepositoryItemProgressBar range = value as RepositoryItemProgressBar;
                if (range != null)
                    range.Changed += delegate { Refresh(); };
                Relink();
            }
        }

        public object EditValue
        {
            get { return editValue; }
            set { editValue = value; Refresh(); }
        }

        protected override ToolStripItem NewLink(bool inMenu)
        {
            if (edit is RepositoryItemProgressBar)
                return new ToolStripProgressBar();
            // Any editor other than a progress bar becomes a read-only label of Caption followed
            // by the value, unlike DevExpress, which puts the repository item's own editor on the
            // bar so the user can change EditValue.
            return new ToolStripLabel();
        }

        protected override void Show(ToolStripItem link)
        {
            base.Show(link);
            ToolStripProgressBar bar = link as ToolStripProgressBar;
            RepositoryItemProgressBar range = edit as RepositoryItemProgressBar;
            if (bar != null && range != null)
            {
                bar.Minimum = range.Minimum;
                bar.Maximum = range.Maximum;
                bar.Value = Math.Max(range.Minimum, Math.Min(range.Maximum, Convert.ToInt32(editValue)));
            }
            else if (bar == null)
                link.Text = Caption + Convert.ToString(editValue);
        }
    }

    /// <summary>A link of an item in a bar or popup menu; a link that begins a group has a separator before it.</summary>
    public class LinkPersistInfo
    {
        public LinkPersistInfo(BarItem item) : this(item, false) { }

        public LinkPersistInfo(BarItem item, bool beginGroup)
        {
            Item = item;
            BeginGroup = beginGroup;
        }

        /// <summary>
        /// The user-defines flags and paint style are ignored in this stub, so the link keeps the
        /// item's plain look, unlike DevExpress, which applies the given paint style to that link.
        /// </summary>
        public LinkPersistInfo(BarLinkUserDefines userDefines, BarItem item, BarItemPaintStyle paintStyle)
            : this(item, false) { }

        // Besides the item and its group start, the designer's settings here are cosmetic.
        public LinkPersistInfo(BarLinkUserDefines userDefines, BarItem item, string caption, bool beginGroup,
            bool option1, bool option2, int width, string text, BarItemPaintStyle paintStyle)
            : this(item, beginGroup) { }

        public BarItem Item { get; private set; }
        public bool BeginGroup { get; private set; }

        internal void AddTo(ToolStripItemCollection items, bool inMenu)
        {
            if (BeginGroup && items.Count > 0)
                items.Add(new ToolStripSeparator());
            items.Add(Item.CreateLink(inMenu));
        }
    }

    /// <summary>
    /// These options are only stored and nothing in this stub reads them; in DevExpress, for
    /// example, UseWholeRow stretches the bar across its row and AllowQuickCustomization shows the
    /// customization button.
    /// </summary>
    public class BarOptions
    {
        public bool AllowQuickCustomization { get; set; }
        public bool DrawDragBorder { get; set; }
        public bool RotateWhenVertical { get; set; }
        public bool UseWholeRow { get; set; }
    }

    /// <summary>A toolbar: a ToolStrip placed by its manager in the dock control of its DockStyle.</summary>
    public class Bar
    {
        internal readonly ToolStrip Strip = new ToolStrip();
        private readonly ItemList<LinkPersistInfo> links;
        private readonly BarOptions options = new BarOptions();
        private BarDockStyle dockStyle = BarDockStyle.Top;
        private int dockRow;

        public Bar()
        {
            Strip.GripStyle = ToolStripGripStyle.Hidden;
            Strip.Tag = this;
            links = new ItemList<LinkPersistInfo>(delegate(LinkPersistInfo link) { link.AddTo(Strip.Items, false); });
        }

        public BarManager Manager { get; internal set; }
        public ItemList<LinkPersistInfo> LinksPersistInfo { get { return links; } }
        public BarOptions OptionsBar { get { return options; } }
        public string BarName { get; set; }
        public int DockCol { get; set; }
        public int Offset { get; set; }
        public BarCanDockStyle CanDockStyle { get; set; }
        public Point FloatLocation { get; set; }
        public Size FloatSize { get; set; }

        public string Text
        {
            get { return Strip.Text; }
            set { Strip.Text = value; }
        }

        public int DockRow
        {
            get { return dockRow; }
            set { dockRow = value; Place(); }
        }

        public BarDockStyle DockStyle
        {
            get { return dockStyle; }
            set { dockStyle = value; Place(); }
        }

        private void Place()
        {
            if (Manager != null)
                Manager.PlaceBar(this);
        }
    }

    /// <summary>The band along one side of the form that holds the bars docked there
    /// (the manager's DockControls are its top, bottom, left and right band, in that order).</summary>
    public class BarDockControl : Panel
    {
        public BarDockControl()
        {
            Size = Size.Empty;
        }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            e.Control.SizeChanged += delegate { Arrange(); };
        }

        /// <summary>Puts the bars in DockRow order, the first row at the form's edge, and fits the band to them.</summary>
        internal void Arrange()
        {
            List<Control> strips = new List<Control>();
            foreach (Control c in Controls)
                strips.Add(c);
            strips.Sort(delegate(Control a, Control b) { return Row(b).CompareTo(Row(a)); });
            for (int i = 0; i < strips.Count; i++)
                Controls.SetChildIndex(strips[i], i);

            bool across = Dock == DockStyle.Top || Dock == DockStyle.Bottom;
            int size = 0;
            foreach (Control c in strips)
                size += across ? c.Height : c.Width;
            if (across)
                Height = size;
            else
                Width = size;
            Visible = size > 0;
        }

        private static int Row(Control c)
        {
            Bar bar = c.Tag as Bar;
            // Bars that share a DockRow are stacked as separate rows in this stub, ordered by
            // DockCol, because each docked ToolStrip takes the band's whole width; DevExpress puts
            // such bars side by side in one row.
            return bar == null ? 0 : bar.DockRow * 1000 + bar.DockCol;
        }
    }

    /// <summary>Holds the bars and items of the control given as Form; bars are placed once Form is
    /// set and, between BeginInit and EndInit, at EndInit. Missing dock controls are made and added to Form.</summary>
    public class BarManager : Component, ISupportInitialize
    {
        private static readonly DockStyle[] sides = { DockStyle.Top, DockStyle.Bottom, DockStyle.Left, DockStyle.Right };
        private readonly ItemList<Bar> bars;
        private readonly ItemList<BarDockControl> dockControls;
        private readonly ItemList<BarItem> items = new ItemList<BarItem>();
        private readonly ItemList<RepositoryItem> repositoryItems = new ItemList<RepositoryItem>();
        private Control form;
        private bool initializing;

        public BarManager()
        {
            bars = new ItemList<Bar>(delegate(Bar bar) { bar.Manager = this; PlaceBar(bar); });
            dockControls = new ItemList<BarDockControl>(delegate(BarDockControl dock)
            {
                int side = dockControls.IndexOf(dock);
                if (side < sides.Length)
                    dock.Dock = sides[side];
                dock.Arrange();
            });
        }

        public BarManager(IContainer container) : this()
        {
            container.Add(this);
        }

        public ItemList<Bar> Bars { get { return bars; } }
        public ItemList<BarDockControl> DockControls { get { return dockControls; } }
        public ItemList<BarItem> Items { get { return items; } }
        public ItemList<RepositoryItem> RepositoryItems { get { return repositoryItems; } }
        public object Images { get; set; }
        public int MaxItemId { get; set; }

        public Control Form
        {
            get { return form; }
            set
            {
                form = value;
                foreach (Bar bar in bars)
                    PlaceBar(bar);
            }
        }

        public void BeginInit()
        {
            initializing = true;
        }

        public void EndInit()
        {
            initializing = false;
            foreach (Bar bar in bars)
                PlaceBar(bar);
        }

        internal void PlaceBar(Bar bar)
        {
            // A bar with DockStyle None is never shown in this stub, and FloatLocation and
            // FloatSize are not used, unlike DevExpress, where such a bar floats in its own
            // window.
            if (initializing || form == null || bar.Manager != this || bar.DockStyle == BarDockStyle.None)
                return;
            int side = (int)bar.DockStyle - 1;
            while (dockControls.Count <= side)
            {
                BarDockControl made = new BarDockControl();
                dockControls.Add(made);
                form.Controls.Add(made);
            }
            BarDockControl dock = dockControls[side];
            BarDockControl old = bar.Strip.Parent as BarDockControl;
            bar.Strip.Dock = sides[side];
            if (old != dock)
            {
                dock.Controls.Add(bar.Strip);
                if (old != null)
                    old.Arrange();
            }
            dock.Arrange();
        }
    }

    /// <summary>A context menu of bar items; ShowPopup opens it at a screen point.</summary>
    public class PopupMenu : Component, ISupportInitialize
    {
        private readonly ContextMenuStrip menu = new ContextMenuStrip();
        private readonly ItemList<LinkPersistInfo> links;

        public PopupMenu()
        {
            links = new ItemList<LinkPersistInfo>(delegate(LinkPersistInfo link) { link.AddTo(menu.Items, true); });
        }

        public PopupMenu(IContainer container) : this()
        {
            container.Add(this);
        }

        public ItemList<LinkPersistInfo> LinksPersistInfo { get { return links; } }
        public BarManager Manager { get; set; }
        public string Name { get; set; }

        public void ShowPopup(Point point)
        {
            menu.Show(point);
        }

        public void BeginInit() { }
        public void EndInit() { }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                menu.Dispose();
            base.Dispose(disposing);
        }
    }
}
