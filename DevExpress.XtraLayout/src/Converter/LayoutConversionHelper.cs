/*
 * Pairs the child controls of a container with their caption labels. A nonlabel control is matched
 * with an unclaimed label only if that label is the nearest label to it. A final pass adds every
 * control still unmatched, including unclaimed labels, as an entry with no label and the default
 * location.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraLayout.Utils;
using DevExpress.Utils;

namespace DevExpress.XtraLayout.Converter
{
	public class LayoutConversionHelper
	{
		static protected bool IsLabelControl(Control control) {
			Label label = control as Label;
			LabelControl labelControl = control as LabelControl;
			if ((label != null) || (labelControl != null)) return true;
			return false;
		}
		/// <summary>
		/// Linear scan: a control counts as processed once it appears as either the target or the
		/// label of an entry.
		/// </summary>
		static protected bool IsProcessed(Control control, ArrayList list) {
			foreach(ConvertToXtraLayoutItemInfo itemInfo in list)
				if((itemInfo.LabelControl == control) || (itemInfo.TargetControl == control)) return true;
			return false;			
		}
		/// <summary>
		/// True only when labelControl is the label nearest to notLabelControl. Because of the
		/// strict comparison, the first label wins a tie. Distance is judged over all labels,
		/// claimed ones included, so a control whose nearest label already went to an earlier
		/// control gets no label.
		/// </summary>
		static protected bool IsLabelForControl(Control labelControl, Control notLabelControl, ArrayList list) {
			if(LayoutConverter.IsTabControl(notLabelControl) || LayoutConverter.IsGroup(notLabelControl))
				return false;
			int distance = int.MaxValue;
			Control minControl = null;
			foreach(Control control in list) {
				if(notLabelControl == control) continue;
				if(IsLabelControl(control)) {
					int newDistance = RectangleDistanceCalculator.Calc2RectDistance(control.Bounds, notLabelControl.Bounds);
					if(newDistance < distance) {
						distance = newDistance;
						minControl = control;
					}
				}
			}
			if(labelControl == minControl) return true;
			return false;
		}
		static public ArrayList CalculateConversionInfo(Control control, Control excludeControl) {
			// A snapshot of the container's children, taken before any reparenting.
			ArrayList controlsArray = new ArrayList(control.Controls);
			ArrayList calculatedArray = new ArrayList();
			//l1 cycle
			foreach(Control notLabelControl in controlsArray) {
				if(notLabelControl == excludeControl) continue;
				if(IsLabelControl(notLabelControl)) continue;
				if(IsProcessed(notLabelControl, calculatedArray)) continue;
				//l2 cycle
				foreach(Control labelControl in controlsArray) {
					if(!IsLabelControl(labelControl)) continue;
					if(IsProcessed(labelControl, calculatedArray)) continue;
					if(labelControl == excludeControl) continue;
					if(IsLabelForControl(labelControl, notLabelControl, controlsArray)) {
						// The label's position relative to the control becomes the item's text
						// location.
						Locations layoutLoc = RectangleDistanceCalculator.ConvertLayoutLocationType(RectangleDistanceCalculator.CalcLayoutLocation(labelControl.Bounds, notLabelControl.Bounds));
						calculatedArray.Add(new ConvertToXtraLayoutItemInfo(layoutLoc, notLabelControl, labelControl));
						break;
					}
				}								
			}
			//l3 cycle
			foreach(Control notLabelControl in controlsArray) {
				if(notLabelControl == excludeControl) continue;
				if(IsProcessed(notLabelControl, calculatedArray)) continue;
				calculatedArray.Add(new ConvertToXtraLayoutItemInfo(Locations.Default, notLabelControl, null));
			}
			return calculatedArray;
		}
	}
}
