/*
 * Composite layout nodes that let a pair of items, or a group and its content item, be resized and
 * moved as one. ResizeGroup holds two items and caches min and max sizes that UpdateConstratints
 * recomputes. VerticalResizeGroup keeps both items equally wide, sending a change first to the
 * item containing the target and then matching the other to it. GroupResizeGroup keeps a group and
 * its inner item consistent across the group's label indentions. In Constraints, 0 means no limit.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using DevExpress.XtraLayout.Utils;

namespace DevExpress.XtraLayout.Resizing {
    [ToolboxItem(false)]
    [ComVisible(false)]
    public abstract class ResizeGroup : BaseLayoutItem {
        protected Size groupMinSize;
        protected Size groupMaxSize;
        private BaseLayoutItem item1, item2;
        /// <summary>
        /// The base constructor's layoutType parameter shadows this field and is not stored;
        /// subclasses set the field.
        /// </summary>
        protected LayoutType layoutType;
        protected abstract void UpdateMinSize();
        protected abstract void UpdateMaxSize();

        /// <summary>
        /// Sums both items' layoutType widths into this node's size and places it at item_a's
        /// location. Either item being null throws NullReferenceException.
        /// </summary>
        protected ResizeGroup(BaseLayoutItem item_a, BaseLayoutItem item_b, LayoutType layoutType) : base(null) {
            if(item_a != null && item_b != null) {
                item1 = item_a;
                item2 = item_b;
                LayoutSize size = new LayoutSize(item1.Size, layoutType);
                size.Width += new LayoutSize(item2.Size, layoutType).Width;
                base.SetInternalSize(size.Size);
                base.SetLocation(item_a.Location);
            } else throw new System.NullReferenceException("null parameters");
        }

        /// <summary>
        /// The order matters: UpdateMaxSize in VerticalResizeGroup may copy groupMinSize, so the
        /// minimum must be current first. MinSize and MaxSize return these cached values until this
        /// runs again.
        /// </summary>
        public void UpdateConstratints() {
            UpdateMinSize();
            UpdateMaxSize();
        }

        public override void Accept(BaseVisitor visitor) {
            base.Accept(visitor);
            Item1.Accept(visitor);
            Item2.Accept(visitor);
        }

        public BaseLayoutItem Item1 {
            get { return item1; }
        }

        public BaseLayoutItem Item2 {
            get { return item2; }
        }

        public override System.Drawing.Size MinSize {
            get {
                return groupMinSize;
            }
        }

        public override System.Drawing.Size MaxSize {
            get {
                return groupMaxSize;
            }
        }

        /// <summary>
        /// Replaces both items without resizing, relocating or refreshing the cached limits.
        /// </summary>
        public void SetItems(BaseLayoutItem item1, BaseLayoutItem item2) {
            this.item1 = item1;
            this.item2 = item2;
        }

        /// <summary>
        /// Only the layoutType coordinate reaches the children: both move by the distance between
        /// Item1's position and the new one. This node then takes the full location.
        /// </summary>
        protected override void SetLocation(Point location) {
            int offset = new LayoutPoint(location, layoutType).X - new LayoutPoint(Item1.Location, layoutType).X;
            Item1.ChangeLocation(offset, layoutType);
            Item2.ChangeLocation(offset, layoutType);
            base.SetLocation(location);
        }

        /// <summary>
        /// True when ContainsItemVisitor finds item anywhere that owner's Accept reaches, including
        /// nested groups.
        /// </summary>
        public static bool Contains(BaseLayoutItem owner, BaseLayoutItem item) {
            ContainsItemVisitor visitor = new ContainsItemVisitor(item);
            owner.Accept(visitor);
            return visitor.Contains;
        }

        /// <summary>
        /// Reads an item's min and max extents along layoutType; a null item throws.
        /// </summary>
        protected static Constraints GetConstraint(BaseLayoutItem item1, LayoutType layoutType) {
            if(item1 != null) return new Constraints {
                min = new LayoutSize(item1.MinSize, layoutType).Width,
                max = new LayoutSize(item1.MaxSize, layoutType).Width
            };
            else throw new System.NullReferenceException("item is null");
        }
    }

    public struct Constraints {
        public int min;
        public int max;
        public Constraints(int min, int max) {
            this.min = min;
            this.max = max;
        }
        /// <summary>
        /// Pins min and max to the item's current layoutType width, or to 0 for a null item.
        /// </summary>
        public Constraints(BaseLayoutItem item, LayoutType layoutType) :
            this(new LayoutSize(item != null ? item.Size : System.Drawing.Size.Empty, layoutType).Width) { }
        public Constraints(int minMax) {
            this.min = this.max = minMax;
        }
    }

    /// <summary>
    /// Pairs a group with the item standing for its contents. When the group is expanded, the item
    /// is kept as wide as the group minus its label indentions, and this node copies the group's
    /// size after each change.
    /// </summary>
    [ToolboxItem(false), ComVisible(false)]
    public class GroupResizeGroup : BaseLayoutItem {
        private BaseLayoutItem group, item;
        protected LayoutType layoutType;
        public GroupResizeGroup(LayoutType layoutType, BaseLayoutItem item, BaseLayoutItem group)
            : base(null) {
            this.layoutType = layoutType;
            this.item = item;
            if(group != null) {
                this.group = group;
                base.SetInternalSize(group.Size);
                base.SetLocation(group.Location);
            } else throw new LayoutControlInternalException("group parameter is null");
        }

        public override void Accept(BaseVisitor visitor) {
            base.Accept(visitor);
            if(item != null) Item.Accept(visitor);
            if(group != null) group.Accept(visitor);
        }
        public virtual BaseLayoutItem Item { get { return item; } set { item = value; } }
        public BaseLayoutItem Group { get { return group; } }
        protected internal override int BestFit() {
            return item.BestFit();
        }
        /// <summary>
        /// When expanded, the item is resized to the requested size minus the indentions, then the
        /// group follows the item's resulting width plus the indentions. When collapsed, the group
        /// takes the whole difference. Example: indentions 20, request 300 and item 250: the item
        /// grows 30 to 280 and the group becomes 300.
        /// </summary>
        protected override void SetInternalSize(System.Drawing.Size size) {
            int offset = 0;
            if(group != null && group.Expanded) {
                LayoutSize itemSize = new LayoutSize(item.Size, layoutType);
                LayoutSize groupSize = new LayoutSize(SubLabelSizeIndentions(size), layoutType);
                offset = groupSize.Width - itemSize.Width;
                item.ChangeSize(offset, layoutType);
                offset = new LayoutSize(group.ViewInfo.AddLabelIndentions(item.Size), layoutType).Width -
                    new LayoutSize(group.Size, layoutType).Width;
            } else {
                LayoutSize groupSize = new LayoutSize(group.Size, layoutType);
                LayoutSize size2 = new LayoutSize(size, layoutType);
                offset = size2.Width - groupSize.Width;
            }
            group.ChangeSize(offset, layoutType);
            base.SetInternalSize(group.Size);
        }
        protected override void SetLocation(Point location) {
            int offset = new LayoutPoint(location, layoutType).X - new LayoutPoint(Location, layoutType).X;
            group.ChangeLocation(offset, layoutType);
            base.SetLocation(location);
        }
        public override System.Drawing.Size MinSize {
            get {
                if(group.Expanded) return group.ViewInfo.AddLabelIndentions(Item.MinSize);
                return group.MinSize;
            }
        }
        /// <summary>
        /// Each dimension is the item's max plus the indentions, except that 0 (unlimited) stays 0.
        /// Example: indentions (10,30) and item max (0,200) give (0,230).
        /// </summary>
        public override System.Drawing.Size MaxSize {
            get {
                if(group.Expanded) {
                    System.Drawing.Size size = group.ViewInfo.AddLabelIndentions(System.Drawing.Size.Empty);
                    if(Item.MaxSize.Width != 0) size.Width += Item.MaxSize.Width; else size.Width = 0;
                    if(Item.MaxSize.Height != 0) size.Height += Item.MaxSize.Height; else size.Height = 0;
                    return size;
                }
                return group.MaxSize;
            }
        }
        /// <summary>
        /// Subtracts the indentions that AddLabelIndentions adds to an empty size, so passing
        /// Size.Empty yields their negation.
        /// </summary>
        protected System.Drawing.Size SubLabelSizeIndentions(System.Drawing.Size groupSize) {
            System.Drawing.Size offset = group.ViewInfo.AddLabelIndentions(System.Drawing.Size.Empty);
            return new System.Drawing.Size(groupSize.Width - offset.Width, groupSize.Height - offset.Height);
        }
        /// <summary>
        /// If item lies inside the group and is not the group, the request goes to Item with
        /// constraints moved into item space, and the group is then fitted around it. Otherwise the
        /// group itself is clamped and resized, and an expanded group's Item is pinned to the new
        /// inner width. The return value is the change passed to the group.
        /// </summary>
        protected internal override int ChangeItemSize(BaseLayoutItem item, int dif, LayoutType layoutType, Constraints constraint) {
            LayoutGroup layoutGroup = group as LayoutGroup;
            TabbedGroup tabbed = group as TabbedGroup;
            if(((object)item) != ((object)Group) &&
                ((layoutGroup != null && layoutGroup.Contains(item)) ||
                (tabbed != null && tabbed.Contains(item)))
             ) {

                // offset holds the negative indentions, so adding it shrinks nonzero limits to
                // item space; 0 stays unlimited.
                LayoutSize offset = new LayoutSize(SubLabelSizeIndentions(System.Drawing.Size.Empty), layoutType);
                if(constraint.max != 0) constraint.max += offset.Width;
                if(constraint.min != 0) constraint.min += offset.Width;
                dif = Item.ChangeItemSize(item, dif, layoutType, constraint);

                LayoutSize itemSize = new LayoutSize(Item.Size, layoutType);
                LayoutSize groupSize = new LayoutSize(group.Size, layoutType);
                // The change that makes the group the item width plus the indentions. Example:
                // indentions 20, item now 200 and group 210 give 10.
                int offset2 = itemSize.Width - offset.Width - groupSize.Width;
                group.ChangeSize(offset2, layoutType);

                dif = offset2;
            } else {
                LayoutSize thisSize = new LayoutSize(Size, layoutType);
                // Tightens the caller's limits with this node's own: max takes the smaller nonzero
                // value and min the larger, and a min above a nonzero max lifts the max. dif is
                // then clamped. Example: width 100, dif 50 and max 120 give dif 20.
                if(constraint.max == 0) constraint.max = new LayoutSize(MaxSize, layoutType).Width;
                else if(new LayoutSize(MaxSize, layoutType).Width != 0 && constraint.max > new LayoutSize(MaxSize, layoutType).Width)
                    constraint.max = new LayoutSize(MaxSize, layoutType).Width;
                if(constraint.min == 0) constraint.min = new LayoutSize(MinSize, layoutType).Width;
                else if(constraint.min < new LayoutSize(MinSize, layoutType).Width)
                    constraint.min = new LayoutSize(MinSize, layoutType).Width;
                if(constraint.max != 0 && constraint.min > constraint.max) constraint.max = constraint.min;
                if(constraint.max != 0 && thisSize.Width + dif > constraint.max) dif = constraint.max - thisSize.Width;
                if(constraint.min != 0 && thisSize.Width + dif < constraint.min) dif = constraint.min - thisSize.Width;

                group.ChangeSize(dif, layoutType);

                LayoutSize size2 = new LayoutSize(group.Size, layoutType);
                if(Group.Expanded) {
                    LayoutSize groupSize = new LayoutSize(SubLabelSizeIndentions(size2.Size), layoutType);
                    LayoutSize itemSize = new LayoutSize(Item.Size, layoutType);
                    int offset = groupSize.Width - itemSize.Width;
                    // Gives the item min = max = the inner width, so it exactly fills the expanded
                    // group.
                    Item.ChangeItemSize(null, offset, layoutType, new Constraints(groupSize.Width));
                }
            }
            base.SetInternalSize(group.Size);
            return dif;
        }
    }

    /// <summary>
    /// Behaves as GroupResizeGroup; only the display text differs.
    /// </summary>
    [ToolboxItem(false), ComVisible(false)]
    public class TabbedGroupResizeGroup : GroupResizeGroup {
        public TabbedGroupResizeGroup(LayoutType layoutType, BaseLayoutItem item, BaseLayoutItem group) : base(layoutType, item, group) {
        }

        public override string Text {
            get {
                return "Tabbed group resize group";
            }
        }
    }

    /// <summary>
    /// Passes the opposite axis to the base constructor, so the items' sizes are summed across the
    /// resize axis. The field keeps the given layoutType for all resizing.
    /// </summary>
    [ToolboxItem(false), ComVisible(false)]
    public class VerticalResizeGroup : ResizeGroup {
        public VerticalResizeGroup(BaseLayoutItem item_a,
                                    BaseLayoutItem item_b,
                                    LayoutType layoutType)
            : base(item_a, item_b, layoutType == LayoutType.Vertical ? LayoutType.Horizontal : LayoutType.Vertical) {

            this.layoutType = layoutType;

        }
        /// <summary>
        /// Returns the whole minimum size of the item whose layoutType min width is larger, or
        /// Item1's on a tie, so the other dimension comes from that same item.
        /// </summary>
        protected System.Drawing.Size CalcualteMinSize() {

            LayoutSize item1Size = new LayoutSize(Item1.MinSize, layoutType);
            LayoutSize item2Size = new LayoutSize(Item2.MinSize, layoutType);
            if(item1Size.Width < item2Size.Width) item1Size = item2Size;
            return item1Size.Size;
        }

        public override string Text {
            get {
                return "Vertical resize group";
            }
        }

        protected override void UpdateMinSize() {
            this.groupMinSize = CalcualteMinSize();
        }

        protected internal override int BestFit() {
            int sz1 = Item1.BestFit(), sz2 = Item2.BestFit();
            return Math.Max(sz1, sz2);
        }

        /// <summary>
        /// Takes the smaller nonzero max width, 0 meaning unlimited; a nonzero result below the min
        /// width falls back to groupMinSize. Example: maxes 0 and 150 give 150, and with a min of
        /// 200 the max becomes the minimum.
        /// </summary>
        protected override void UpdateMaxSize() {
            LayoutSize min = new LayoutSize(CalcualteMinSize(), layoutType);
            LayoutSize item1max = new LayoutSize(Item1.MaxSize, layoutType);
            LayoutSize item2max = new LayoutSize(Item2.MaxSize, layoutType);

            if(item1max.Width == 0 || item1max.Width > item2max.Width && item2max.Width != 0)
                item1max = item2max;
            if(item1max.Width != 0 && item1max.Width < min.Width) {
                groupMaxSize = groupMinSize;
                return;
            }
            else groupMaxSize = item1max.Size;
        }

        /// <summary>
        /// Applies the same difference, measured from Item1, to both items. Example: Item1 at 100
        /// and a new width of 130 grow both by 30.
        /// </summary>
        protected override void SetInternalSize(System.Drawing.Size size) {
            LayoutSize oldSize = new LayoutSize(Item1.Size, layoutType);
            LayoutSize newSize = new LayoutSize(size, layoutType);

            int dif = newSize.Width - oldSize.Width;
            Item1.ChangeSize(dif, layoutType);
            Item2.ChangeSize(dif, layoutType);
            base.SetInternalSize(size);
        }
        /// <summary>
        /// Merges two constraint pairs: the smaller nonzero max and the larger min, with a nonzero
        /// max lifted to min when they cross. Example: prev (50,0) and new (20,300) give (50,300).
        /// </summary>
        private Constraints GetConstraint(Constraints prev, Constraints newConstraint) {
            Constraints ret = new Constraints();
            if(prev.max != 0 && prev.max < newConstraint.max ||
                newConstraint.max == 0) ret.max = prev.max;
            else ret.max = newConstraint.max;
            if(prev.min != 0 && prev.min > newConstraint.min)
                ret.min = prev.min;
            else ret.min = newConstraint.min;
            if(ret.min > ret.max && ret.max != 0) ret.max = ret.min;
            return ret;
        }

        /// <summary>
        /// The width comes from Item1, and the length is the sum of both items along the other
        /// axis.
        /// </summary>
        private void UpdateSize(LayoutType layoutType) {
            LayoutSize itemSize = new LayoutSize(Item1.Size, layoutType);
            itemSize.Height += new LayoutSize(Item2.Size, layoutType).Height;
            base.SetInternalSize(itemSize.Size);
        }

        /// <summary>
        /// The item containing the target drives the change; if neither contains it, item becomes
        /// null and Item2 drives. The other item's range, narrowed by the driver's min and nonzero
        /// max, is merged with the caller's limits. The other item is then changed by the driver's
        /// returned change, pinned to the driver's new width.
        /// </summary>
        protected internal override int ChangeItemSize(BaseLayoutItem item, int dif, LayoutType layoutType, Constraints constraint) {
            BaseLayoutItem itemFixedSize;
            BaseLayoutItem itemChangeable;
            if(ResizeGroup.Contains(Item1, item)) {
                itemFixedSize = Item1;
                itemChangeable = Item2;
            } else {
                if(!ResizeGroup.Contains(Item2, item)) item = null;
                itemChangeable = Item1;
                itemFixedSize = Item2;
            }
            Constraints fixedConstraint = ResizeGroup.GetConstraint(itemFixedSize, layoutType);
            Constraints changeableConstraint = ResizeGroup.GetConstraint(itemChangeable, layoutType);
            Constraints thisConstraint = changeableConstraint;
            if(thisConstraint.min < fixedConstraint.min)
                thisConstraint.min = fixedConstraint.min;
            if(fixedConstraint.max != 0 && thisConstraint.max > fixedConstraint.max)
                thisConstraint.max = fixedConstraint.max;
            Constraints newConstraint = GetConstraint(constraint, thisConstraint);
            int tempDif = itemFixedSize.ChangeItemSize(item, dif, layoutType, newConstraint);
            itemChangeable.ChangeItemSize(null, tempDif, layoutType, new Constraints(itemFixedSize, layoutType));
            UpdateSize(layoutType);
            return tempDif;
        }
    }
}
