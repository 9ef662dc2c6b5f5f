/*
 * Two-value state, Add or Edit; Add is 0, the default.
 */
using System.Windows.Forms;

namespace EvleRen.代码生成
{
    public enum emState
    {
        Add,
        Edit
    }
}
