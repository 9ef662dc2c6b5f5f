/*
 * A visitor that gives every LayoutControlItem it reaches the same text-to-control distance and
 * leaves other item kinds unchanged.
 */
using DevExpress.XtraLayout.Utils;

namespace DevExpress.XtraLayout
{
	internal class TextToControlDistanseSetter : DevExpress.XtraLayout.Utils.BaseVisitor {
		private int distanse;
		public TextToControlDistanseSetter(int newDistanse) {
			distanse = newDistanse;
		}
	#region BaseVisitor
		public override void Visit(BaseLayoutItem item) {
			LayoutControlItem layoutItem = item as LayoutControlItem;
			if(layoutItem != null) layoutItem.TextToControlDistance = distanse;	
		
		}
	#endregion
	}
}
