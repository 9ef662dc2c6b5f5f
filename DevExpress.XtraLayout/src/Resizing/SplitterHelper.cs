/*
 * Finds where a set of layout items can be cut in two along layoutType. Starting at the items'
 * bounds, a column is widened to the far edge of the item at its leading corner until no item
 * straddles its border. The items are then sorted into col1 (inside) and col2 (the rest).
 * ImprovedSplitterHelper repeats this across the whole area and prefers a split that leaves one
 * side with a single item.
 */
using System.Drawing;
using System.Collections;
using DevExpress.XtraLayout.Utils;
using DevExpress.XtraLayout;

namespace DevExpress.XtraLayout.Resizing {
	public class BaseSplitterHelper {
		public BaseItemCollection col1, col2;
		protected BaseItemCollection items;
		protected LayoutType layoutType;

		public BaseSplitterHelper(BaseItemCollection items, LayoutType layoutType) {
			this.col1 = new BaseItemCollection();
			this.col2 = new BaseItemCollection();
			this.layoutType = layoutType;
			this.items = items;
		}

		/// <summary>
		/// An item fully inside rect goes to col1, unless its leading edge lies on rect's far edge;
		/// items not fully inside go to col2.
		/// </summary>
		protected void PopulateCollections(Rectangle rect) {
			Rectangle rect2;
			foreach(BaseLayoutItem item in items) {
				rect2 = item.Bounds;
				rect2.Intersect(rect);
				if(rect2 == item.Bounds) {
					if(new LayoutRectangle(item.Bounds, layoutType).Left != new LayoutRectangle(rect, layoutType).Right ||
						new LayoutRectangle(item.Bounds, layoutType).Right == new LayoutRectangle(rect, layoutType).Left)
					col1.Add(item);
					else col2.Add(item);
				} else col2.Add(item);
			}
		}

		/// <summary>
		/// Takes the item located at p: a zero-width item counts only if it spans the whole set's
		/// height and is then taken at once, otherwise the last match wins. The result spans the
		/// whole set but ends at that item's far edge. With no match it is Rectangle.Empty.
		/// </summary>
		protected virtual Rectangle GetNextRect(Point p, BaseItemCollection items, LayoutType layoutType) {
			BaseLayoutItem foundItem = null;
			LayoutRectangle currentBounds = items.GetLayoutItemsBounds(layoutType);
			foreach(BaseLayoutItem item in items) {
				if(item.Location == p) {
					LayoutSize itemSize = new LayoutSize(item.Bounds.Size, layoutType);
					if(itemSize.Width == 0) {
						if(itemSize.Height != (currentBounds.Height)) continue;
						foundItem = item; break;
					} else { foundItem = item; }
				}
			}
			if(foundItem == null) return Rectangle.Empty;

			currentBounds.Right = foundItem.GetLayoutBounds(layoutType).Right;

			return currentBounds.Rectangle;
		}

		/// <summary>
		/// Rectangle.Intersect leaves items that only touch the border as zero-width results, which
		/// are skipped.
		/// </summary>
		protected virtual bool HasSplits(Rectangle rect, BaseItemCollection items, LayoutType layoutType) {
			Rectangle r;
			foreach(BaseLayoutItem panel in items) {
				r = panel.Bounds; r.Intersect(rect);
				if(r != Rectangle.Empty && r != panel.Bounds) {
					if(new LayoutSize(r.Size, layoutType).Width == 0) continue;
					return true;
				}
			}
			return false;
		}

		public virtual Rectangle GetSplit() {
			return GetSplit(items.ItemsBounds.Location);
		}

		/// <summary>
		/// More than 1000 widening passes throw.
		/// </summary>
		protected virtual Rectangle GetSplit(Point location) {
			LayoutRectangle splitter = new LayoutRectangle(new Rectangle(location, System.Drawing.Size.Empty), layoutType);
			LayoutPoint nextLocation;
			int count = 0;
			do {
				count++;
				if(count > 1000) throw new LayoutControlInternalException("while failed in baseSplitterHelper");
				nextLocation = splitter.LayoutLocation;
				nextLocation.X = splitter.Right;
				splitter = new LayoutRectangle(GetNextRect(nextLocation.Point, items, layoutType), layoutType);
			} while(HasSplits(splitter.Rectangle, items, layoutType));
			PopulateCollections(splitter.Rectangle);
			return splitter.Rectangle;
		}

	}

	public class ImprovedSplitterHelper : BaseSplitterHelper {
		ArrayList SplitColumnsCollectionsContains;
		ArrayList SplitColumnsCollectionsOthers;
		ArrayList SplitColumnsRects;
		public ImprovedSplitterHelper(BaseItemCollection items, LayoutType layoutType) : base(items, layoutType) {
			SplitColumnsCollectionsContains = new ArrayList();
			SplitColumnsCollectionsOthers = new ArrayList();
			SplitColumnsRects = new ArrayList();
		}

		protected void restoreCol1Col2(int index) {
			col1 = (BaseItemCollection)SplitColumnsCollectionsContains[index];
			col2 = (BaseItemCollection)SplitColumnsCollectionsOthers[index];
		}

		/// <summary>
		/// Picks the first split with a single item on either side, else the first split, and
		/// restores col1 and col2 from it.
		/// </summary>
		protected Rectangle FindBestSplitRectangle() {
			for(int i = 0; i < SplitColumnsRects.Count; i ++) {
				if(((BaseItemCollection)SplitColumnsCollectionsContains[i]).Count == 1 || 
					((BaseItemCollection)SplitColumnsCollectionsOthers[i]).Count == 1) {
					restoreCol1Col2(i);
					return (Rectangle)SplitColumnsRects[i];
				}
			}
			restoreCol1Col2(0);
			return (Rectangle)SplitColumnsRects[0];
		}

		/// <summary>
		/// Saves each split's rectangle with collections built from col1 and col2, which are
		/// cleared first because PopulateCollections appends. Stops at the area's width or when a
		/// split's far edge is 0, as an empty rectangle gives.
		/// </summary>
		public override Rectangle GetSplit() {
			LayoutRectangle prevRect = new LayoutRectangle(items.ItemsBounds, layoutType);
			LayoutRectangle tempCurRect;
			LayoutPoint location = new LayoutPoint(prevRect.Location, layoutType);

			int count = 0;
			do {
				col1.Clear();
				col2.Clear();
				tempCurRect = new LayoutRectangle(GetSplit(location.Point), layoutType);
				SplitColumnsRects.Add(tempCurRect.Rectangle);
				SplitColumnsCollectionsContains.Add(new BaseItemCollection(col1, null));
				SplitColumnsCollectionsOthers.Add(new BaseItemCollection(col2, null));
				location = tempCurRect.LayoutLocation;
				location.X = tempCurRect.Right;
				count++;
				if(count > 1000) throw new LayoutControlInternalException("inconsistent layout");
			} while(prevRect.Width != location.X && location.X != 0);

			return FindBestSplitRectangle();
		}
	}
}
