/*
 * Holds one conversion entry: the control that becomes a layout element, the label found for it
 * (null when none) and where that label lay relative to it, which becomes the item's text
 * location.
 */
using System;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraLayout.Converter
{
	public class ConvertToXtraLayoutItemInfo
	{
		Control targetConrtol;
		Control labelControl;
		Locations labelLayout;
		public ConvertToXtraLayoutItemInfo(Locations labelLayout, Control targetConrtol, Control labelControl) {
			this.labelLayout = labelLayout;
			this.targetConrtol = targetConrtol;
			this.labelControl = labelControl;
		}
		public Locations LabelLayout {
			get {return labelLayout;}
			set { labelLayout = value;}
		}
		public Control TargetControl {
			get {return targetConrtol;}
			set { targetConrtol = value;}
		}
		public Control LabelControl {
			get {return labelControl;}
			set { labelControl = value;}
		}
	}
}
