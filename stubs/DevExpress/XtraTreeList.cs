// Stand-in for the vendor's DevExpress.XtraTreeList event arguments, which are not served here. The
// program names them only in the signature of one tree handler that nothing wires (ucDbTree), so
// they are plain data.
using System;

namespace DevExpress.XtraTreeList.Nodes
{
    public class TreeListNode
    {
        public int Level { get; set; }
        public object Tag { get; set; }
    }
}

namespace DevExpress.XtraTreeList
{
    public class BeforeExpandEventArgs : EventArgs
    {
        public BeforeExpandEventArgs(Nodes.TreeListNode node)
        {
            Node = node;
        }

        public Nodes.TreeListNode Node { get; private set; }
    }
}
