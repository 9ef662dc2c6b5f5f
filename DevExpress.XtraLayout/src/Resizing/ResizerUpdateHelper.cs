/*
 * Visitors that search a layout tree for a node tied to a given item. ResizerUpdateHelper finds
 * the item itself or the GroupResizeGroup wrapping it. ResizerParentSearcher finds the resize node
 * that holds the item as a child. The result lands in resultGroupCore.
 */
using DevExpress.XtraLayout.Utils;

namespace DevExpress.XtraLayout.Resizing {
    public class ResizerUpdateHelper : BaseVisitor {
        protected BaseLayoutItem groupCore;
        protected BaseLayoutItem resultGroupCore;

        public ResizerUpdateHelper(BaseLayoutItem group) {
            groupCore = group;
        }

        public BaseLayoutItem ResultGroup {
            get { return resultGroupCore; }
        }

        /// <summary>
        /// Reports false once a result exists, and Visit then ignores further items, so the first
        /// match is kept.
        /// </summary>
        public override bool StartVisit(BaseLayoutItem item) {
            return resultGroupCore == null;
        }

        public override void Visit(BaseLayoutItem item) {
            if(resultGroupCore != null) return;
            GroupResizeGroup resizer = item as GroupResizeGroup;
            if(item == groupCore) resultGroupCore = item;
            if(resizer != null && resizer.Group == groupCore) resultGroupCore = resizer;
        }
    }

    public class ResizerParentSearcher : ResizerUpdateHelper {
        public ResizerParentSearcher(BaseLayoutItem group)
            : base(group) {
        }

        /// <summary>
        /// Unlike the base, a later match here overwrites an earlier one.
        /// </summary>
        public override void Visit(BaseLayoutItem item) {
            ResizeGroup resizer = item as ResizeGroup;
            GroupResizeGroup groupResizer = item as GroupResizeGroup;
            if(groupResizer != null && groupResizer.Item == groupCore) resultGroupCore = groupResizer;
            if(resizer != null) {
                if(resizer.Item1 == groupCore || resizer.Item2 == groupCore)
                    resultGroupCore = resizer;
            }
        }
    }
}
