/*
 * Puts an item's control onto the parent of the item's layout control, but only when the item, its
 * control, its owner and the owner's control all exist.
 */
using DevExpress.XtraLayout.Utils;
using DevExpress.XtraLayout.Internal;
namespace DevExpress.XtraLayout {
	internal class UpdateControlVisibilityHelper : UpdateControlsHelper {
		protected override void Update(LayoutControlItem item) {
			if(item != null && item.Control != null && item.Owner != null && item.Owner.Control != null) 
				item.Control.Parent = item.Owner.Control.Parent;
		}

	}
}
