/*
 * Converts design-time forms in both directions between plain Windows Forms controls and a
 * LayoutControl. ConvertToStandardLayout moves each item's control back onto the layout control's
 * parent, replaces visible item captions with new LabelControls, and then removes the layout
 * control. ConvertToXtraLayout creates a docked layout control inside the container and walks the
 * container's children recursively. LayoutConversionHelper pairs each child with its nearest
 * label, and one layout element is made per child. Labels become item text and are disposed, and
 * group boxes and tab controls are descended into and then disposed. When the component is sited,
 * new components are registered with the designer container and discarded ones are removed from
 * it.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraLayout.Utils;
using DevExpress.XtraLayout;
using DevExpress.Utils;
using DevExpress.XtraEditors;

namespace DevExpress.XtraLayout.Converter
{
	[System.ComponentModel.Designer("DevExpress.XtraLayout.Design.LayoutConverterDesigner, DevExpress.XtraLayout.v7.1.Design", typeof(System.ComponentModel.Design.IDesigner))]
	[System.Drawing.ToolboxBitmap(typeof(DevExpress.XtraLayout.LayoutControl), "Images.layoutconverter256.bmp")]
	public class LayoutConverter :  System.ComponentModel.Component {
		/// <summary>
		/// Maps each source control to the layout element made for it. The first pass of
		/// ConvertToXtraLayout fills it and the second pass reads it. Hashtable.Add throws on a key
		/// that is already present, so the public entry point clears the table before each
		/// conversion.
		/// </summary>
		private Hashtable controlsAndItems = new Hashtable();

		public LayoutConverter() {}
		public LayoutConverter(IContainer container) {
			container.Add(this);
		}

		#region Properties
		/// <summary>
		/// Returns the first Form among the container's components. Returns null when the component
		/// has no container or when none of the components is a Form.
		/// </summary>
		public Form ContainerForm {
			get {
				if(this.Container == null) return null;
				foreach(Component component in this.Container.Components) {
					Form form = component as Form;
					if(form != null) return form;
				}
				return null;
			}
		}
		#endregion
		#region Converter
		public void ConvertToStandardLayout(LayoutControl layoutControl) {
			if(layoutControl == null) throw new Exception("Invalid layoutControl!");
			// Nothing is changed while hidden items exist; the user is told to move them into the
			// layout first.
			if(layoutControl.HiddenItems.Count > 0) {
				MessageBox.Show("Move hidden items to layout");
				return;
			}
			// Iterates over a snapshot taken at the start, so the loop sees the items as they were
			// before any control is detached.
			ArrayList items = new ArrayList(layoutControl.Items);
			foreach(BaseLayoutItem item in items) {
				LayoutControlItem layoutControlItem = item as LayoutControlItem;
				if(layoutControlItem != null) {
					layoutControlItem.BeginInit();
					LabelControl label;
					// Only items whose text is visible and nonempty get a label. The label takes
					// the bounds of the item's text area, measured relative to the layout control.
					if(layoutControlItem.TextVisible && layoutControlItem.Text.Length != 0) {
						label = new LabelControl();
						label.Bounds = layoutControlItem.ViewInfo.TextAreaRelativeToControl;
						label.Text = layoutControlItem.Text;
						//parent
						label.Parent = layoutControl.Parent;
						string textControlName = "";
						if(layoutControlItem.Control != null)
							textControlName = layoutControlItem.Name + "label";
						else
							textControlName = layoutControlItem.Name + "label";
						//Name
						try {
							// The label is named after the item plus "label". Any exception from
							// the designer container is ignored and the label stays unnamed.
							if(Site != null) Site.Container.Add(label, textControlName);
						}
						catch{}
					}
					// The control is reparented before it is detached from the item, so it stays
					// on the form once the layout control goes.
					if(layoutControlItem.Control != null) {
						layoutControlItem.Control.Parent = layoutControl.Parent;
						layoutControlItem.Control = null;
					}
					layoutControlItem.EndInit();
				}
			}
			// The layout control and its root group leave the designer container, and then the
			// layout control is detached from the form.
			if(Site != null) Site.Container.Remove(layoutControl);
			if(Site != null) Site.Container.Remove(layoutControl.Root);
			layoutControl.Parent = null;
		}
		#endregion
		#region Converter to XtraLayout
		/// <summary>
		/// Only GroupBox and GroupControl count as groups, and their children are converted into a
		/// layout group.
		/// </summary>
		static public bool IsGroup(Control control) {
			GroupBox groupBox = control as GroupBox;
			GroupControl groupControl = control as GroupControl;
			return (groupBox != null) || (groupControl != null);
		}

		/// <summary>
		/// Only TabControl and XtraTabControl count as tab containers, and each of their pages
		/// becomes a tab page of a tabbed group.
		/// </summary>
		static public bool IsTabControl(Control control) {
			TabControl tab = control as TabControl;
			DevExpress.XtraTab.XtraTabControl tabControl = control as DevExpress.XtraTab.XtraTabControl;
			return (tab != null) || (tabControl != null);
		}
		
		/// <summary>
		/// Tab containers are checked first and groups second, and every other control gets a plain
		/// layout item.
		/// </summary>
		protected BaseLayoutItem CreateLayoutElement(LayoutGroup parent, Control control) {
			if(IsTabControl(control)) return parent.Owner.CreateTabbedGroup(null);
			if(IsGroup(control)) return parent.Owner.CreateLayoutGroup(null);
			return parent.Owner.CreateLayoutItem(null);
		}
		/// <summary>
		/// Adds one tab page group per page and recursively converts that page's children into it.
		/// Does nothing when the item is not a TabbedControlGroup.
		/// </summary>
		protected void ProcessTabbedGroup(BaseLayoutItem item, Control control) {
			TabControl tabControl = control as TabControl;
			DevExpress.XtraTab.XtraTabControl xtraTab = control as DevExpress.XtraTab.XtraTabControl;
			
			TabbedControlGroup tabbedGroup = item as TabbedControlGroup;
			if(tabbedGroup == null) return;
			if(tabControl != null) {
				foreach(TabPage page in tabControl.TabPages) {
					LayoutGroup group = tabbedGroup.AddTabPage();
					ConvertToXtraLayout(page, group);
				}	
			}
			if(xtraTab != null) {
				foreach(DevExpress.XtraTab.XtraTabPage page in xtraTab.TabPages) {
					LayoutGroup group = tabbedGroup.AddTabPage();
					ConvertToXtraLayout(page, group);
				}	
			}
		}
		protected void ProcessGroup(BaseLayoutItem item, Control group) {
			this.ConvertToXtraLayout(group, (LayoutGroup)item);
		}
		/// <summary>
		/// Works in two passes over the same conversion list. The first pass creates every element
		/// and moves label text into it. The second pass attaches the controls, sets their bounds
		/// and recurses into containers. Entries whose control is the layout owner itself are
		/// skipped in both passes.
		/// </summary>
		protected void ConvertToXtraLayout(Control container, LayoutGroup parent) {
			BaseLayoutItem item;
			ArrayList list = LayoutConversionHelper.CalculateConversionInfo(container, parent.Owner.Control);
			Control control;
			foreach(ConvertToXtraLayoutItemInfo itemInfo in list) {
				control = itemInfo.TargetControl;
				if((object)control != (object)parent.Owner) {
					item = CreateLayoutElement(parent, control);
					item.Parent = parent;
					item.Parent.Owner= parent.Owner;
					item.Name = control.Name + "item";
					if(itemInfo.LabelControl != null) {
						item.Text = itemInfo.LabelControl.Text;
						item.TextLocation = itemInfo.LabelLayout;
						item.TextVisible = true;
						// The label's text now lives in the item, so the label is removed from the
						// designer, detached and disposed.
						if(Site != null) itemInfo.LabelControl.Site.Container.Remove(itemInfo.LabelControl);
						itemInfo.LabelControl.Parent = null;
						itemInfo.LabelControl.Dispose();
					}
					controlsAndItems.Add(control, item);
				}
			}
			foreach(ConvertToXtraLayoutItemInfo itemInfo in list) {
				control = itemInfo.TargetControl;
				if((object)control != (object)parent.Owner) {
					item = (BaseLayoutItem)controlsAndItems[control];
					if(item is LayoutControlItem)
						((LayoutControlItem)item).Control = control;
					// Every control goes onto the one layout control whatever its nesting depth,
					// so the layout groups carry the nesting instead of parent controls.
					control.Parent = parent.Owner.Control;
					// A lone child fills the whole layout control. Otherwise the item keeps the
					// control's old bounds, e.g. a control at (8,30) sized 100x20 inside a group
					// box gives an item at (8,30) sized 100x20.
					if(list.Count == 1) {
						item.Location = Point.Empty;
						item.Size = parent.Owner.Control.Size;
					}
					else {
						item.Location = control.Bounds.Location;
						item.Size = control.Bounds.Size;						
					}
					if(item is LayoutControlItem)
						item.TextVisible = itemInfo.LabelControl != null;

					// Children are converted and moved out before the container is killed.
					// Disposing a control also disposes the children still parented to it.
					if(IsTabControl(control)) {
						ProcessTabbedGroup(item, control);
						KillControl(control);
					}
					if(IsGroup(control)) {
						ProcessGroup(item, control);
						KillControl(control);
					}
				}
			}

		}
		/// <summary>
		/// Removes the control from the designer container, detaches it and disposes it.
		/// </summary>
		protected void KillControl(Control tControl) {
			if(Site != null) tControl.Site.Container.Remove(tControl);
			tControl.Parent = null;
			tControl.Dispose();
		}
		/// <summary>
		/// The public entry point. It clears the map, then fills the layout between BeginUpdate and
		/// EndUpdate. EndUpdate runs even when an exception ends the work early, and the exception
		/// reaches the caller.
		/// </summary>
		public LayoutControl ConvertToXtraLayout(Control container) {
			this.controlsAndItems.Clear();

			LayoutControl control = this.CreateLayoutControl(container);
			try {
				control.BeginUpdate();
				control.Root.BeginUpdate();
				this.ConvertToXtraLayout(container, control.Root);
			}
			finally {
				control.Root.EndUpdate();
				control.EndUpdate();
			}			
			return control;
		}
		/// <summary>
		/// Creates the layout control as a child of the container, named after the container plus
		/// "ConvertedLayout", docked to fill it. CalculateConversionInfo then excludes it as
		/// excludeControl.
		/// </summary>
		private LayoutControl CreateLayoutControl(Control container) {
			LayoutControl control = new LayoutControl();
			try {
				if(Site != null) Site.Container.Add(control, container.Name + "ConvertedLayout");
			}
			catch {}			
			((ILayoutControl)control).SetControlDefaultsLast();
			control.Parent = container;
			control.Dock = DockStyle.Fill;
			container.Update();
			return control;
		}
		#endregion
	}
}
