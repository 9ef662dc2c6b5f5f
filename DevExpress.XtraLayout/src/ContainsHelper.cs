/*
 * A visitor that reports whether the item set in Item was reached. Setting Item resets the flag,
 * so one instance can be reused for many checks.
 */
using DevExpress.XtraLayout.Utils;

namespace DevExpress.XtraLayout
{
	public class ContainsHelper : BaseVisitor {
		#region Fields & Properties
		bool contains;
		BaseLayoutItem testItem;
		#endregion
		#region Properties
		public BaseLayoutItem Item {
			get { return testItem;}
			set { 
				testItem = value;
				contains = false;
			}
		}
		public bool Contains {
			get { return contains;}
		}
		#endregion
		public override void Visit(BaseLayoutItem item) {
			if(item == testItem) contains = true;
		}
	}
}
