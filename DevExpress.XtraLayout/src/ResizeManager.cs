/*
 * Keeps a lazily built Resizer for one owner group and queues the nested groups that have changed
 * since. Resetting the owner drops the resizer, and resetting any other group queues it. Reading
 * Resizer builds a new one when none exists. Otherwise it updates each queued group that no other
 * queued group contains and then refreshes the constraints.
 */
using System;
using System.Collections;
using DevExpress.XtraLayout.Resizing;

namespace DevExpress.XtraLayout
{
	public class ResizeManager {
		internal Resizer resizer;

		private ArrayList affectedGroups;
		private LayoutGroup myOwner;
	#region Constructor
		public ResizeManager(LayoutGroup owner) {
			myOwner = owner;
			affectedGroups = new ArrayList();
		}
	#endregion
	#region CalcResizer
		protected void CalculateResizer() {
			// If construction throws, it is tried once more and the owner's layout is updated. The
			// queue is cleared either way.
			if(resizer == null) {
				try {
					this.resizer = new Resizer(myOwner);
				}
				catch {
                    resizer = new Resizer(myOwner);
                    myOwner.UpdateLayout();
				}
				finally {
					affectedGroups.Clear();
				}
			}
			else {
				//select
				if(affectedGroups.Count > 0) {
					ContainsHelper contains = new ContainsHelper();
					ArrayList removeList = new ArrayList();
					// Drops queued groups that lie inside another queued group. E.g. with [A, B]
					// and B reached from A, only A is updated.
					foreach(BaseLayoutItem item in affectedGroups) {
						foreach(BaseLayoutItem item1 in affectedGroups) {
							if(item1 == item) continue;
							contains.Item = item1;
							item.Accept(contains);
							if(contains.Contains) removeList.Add(item1);
						}
					}
					while(removeList.Count > 0) {
						affectedGroups.Remove(removeList[0]);
						removeList.RemoveAt(0);
					}
					foreach(LayoutGroup item in affectedGroups) {
                        this.DoUpdateResizerSimple(item);
                    }
					{
						// The copy is needed because DoPostUpdateResizer empties the queue.
						// UpdateConstraints takes no group, so it runs once per copied entry.
						ArrayList array = new ArrayList(affectedGroups);
						this.DoPostUpdateResizer();
						foreach(LayoutGroup item in array) {
							this.DoUpdateResizerConstraints(item);
						}	
					}
				}
			}
		}
		protected void DoUpdateResizerSimple(LayoutGroup group) {
                this.resizer.UpdateResizer(group);			
		}
		protected void DoPostUpdateResizer() {
			affectedGroups.Clear();
		}
		protected void DoUpdateResizerConstraints(LayoutGroup group) {
			this.resizer.UpdateConstraints();			
		}
		public void CompleteIfNeeded(LayoutGroup group) {
			Resizer.CompleteIfNeeded(group);
		}
		#endregion
		public Resizer Resizer {
			get {
				this.CalculateResizer();
				return this.resizer;
			}
		}
		/// <summary>
		/// Whether the owner is reset or another group is queued, the layout control is marked as
		/// modified.
		/// </summary>
		public void ResetResizer(LayoutGroup group) {
			if(group == myOwner) {
				resizer = null;
				affectedGroups.Clear();
			}
			else affectedGroups.Add(group);

			if(myOwner.Owner != null) myOwner.Owner.SetIsModified(true);
		}

	}
}
