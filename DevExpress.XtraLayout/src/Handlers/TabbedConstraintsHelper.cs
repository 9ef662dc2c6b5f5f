/*
 * Computes size limits for a tabbed group from its pages, width and height each on their own. The
 * minimum takes the largest minimums and the maximum takes the smallest maximums.
 */
using System.Drawing;
using DevExpress.XtraLayout.Utils;
namespace DevExpress.XtraLayout.Handlers
{
    public class TabbedConstraintsHelper
    {
        public BaseLayoutItem minWItem;
        public BaseLayoutItem minHItem;

        public TabbedConstraintsHelper()
        {
        }
        /// <summary>
        /// Also records in minWItem and minHItem which items set the result. E.g. minimums 100x50
        /// and 80x70 give 100x70, from the first and second item. An empty collection returns
        /// Size.Empty and leaves both fields as they were.
        /// </summary>
        public Size CalculateMinSize(BaseItemCollection collection) {
            int maxH = int.MinValue, maxW = int.MinValue;
            foreach(BaseLayoutItem item in collection) {
                if(item.MinSize.Height > maxH) {
                    maxH = item.MinSize.Height;
                    minHItem = item;
                }
                if(item.MinSize.Width > maxW) {
                    maxW = item.MinSize.Width;
                    minWItem = item;
                }
            }
            if(collection.Count == 0) return Size.Empty;
            return new Size(maxW, maxH);
        }

        /// <summary>
        /// E.g. maximums 300x200 and 250x400 give 250x200. An empty collection returns Size.Empty
        /// rather than int.MaxValue.
        /// </summary>
        public static Size CalculateMaxSize(BaseItemCollection collection) {
            int minH = int.MaxValue, minW = int.MaxValue;
            foreach(BaseLayoutItem item in collection) {
                if(item.MaxSize.Height < minH) minH = item.MaxSize.Height;
                if(item.MaxSize.Width < minW) minW = item.MaxSize.Width;
            }
            if(collection.Count == 0) return Size.Empty;
            return new Size(minW, minH);
        }
    }
}
