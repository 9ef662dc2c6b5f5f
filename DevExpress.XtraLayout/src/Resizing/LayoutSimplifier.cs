/*
 * Classifies how two rectangles share an edge, returning the first match among Left, Top, Right
 * and Bottom, or None.
 */
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraLayout;
using System.Drawing;
using DevExpress.XtraLayout.Utils;
using DevExpress.XtraLayout.Customization;
using DevExpress.XtraLayout.Resizing;

namespace DevExpress.XtraLayout.Resizing {
	public class LayoutSimplifier {

		public static NeightbourType GetNeightbourType(BaseLayoutItem item1, BaseLayoutItem item2) {
			return GetNeightbourType(item1.Bounds, item2.Bounds);
		}

		/// <summary>
		/// Only the touching edge and equal height or width are compared, not alignment along that
		/// edge. Example: rect1 at X 10 and rect2 spanning 0..10 with equal heights gives Left.
		/// </summary>
		public static NeightbourType GetNeightbourType(Rectangle rect1, Rectangle rect2) { 
			if(rect1.X == rect2.Right && rect1.Height == rect2.Height) return NeightbourType.Left;
			if(rect1.Bottom == rect2.Y && rect1.Width == rect2.Width) return NeightbourType.Top;
			if(rect1.Right == rect2.X && rect1.Height == rect2.Height) return NeightbourType.Right;
			if(rect1.Y == rect2.Bottom && rect1.Width == rect2.Width) return NeightbourType.Bottom;
		return NeightbourType.None;
		}
	}
}
