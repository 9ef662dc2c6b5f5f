/*
 * Supplies blank 16×16 toolbar bitmaps, and each property read creates a new Bitmap that the
 * caller owns.
 */
using System.Drawing;

namespace EvleRen.代码生成.Properties
{
    /// <summary>
    /// 工具栏图标: 图像资源不在此处, 给出空白图
    /// </summary>
    internal class Resources
    {
        internal static Bitmap mst
        {
            get { return new Bitmap(16, 16); }
        }

        internal static Bitmap folder
        {
            get { return new Bitmap(16, 16); }
        }
    }
}
