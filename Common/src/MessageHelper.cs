/*
 * The program's message boxes: information, error, warning and a yes/no question.
 */
using System.Windows.Forms;

namespace EvleRen.Common
{
    public class MessageHelper
    {
        /// <summary>
        /// Default caption; the overloads without a caption pass it to the ones that take one.
        /// </summary>
        private const string CAPTION = "提示";

        public static void MessageInfo(string msg)
        {
            MessageBox.Show(msg, CAPTION, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// There is one overload per icon: error and warning each take an optional caption, while
        /// information always uses CAPTION.
        /// </summary>
        public static void MessageError(string msg)
        {
            MessageError(msg, CAPTION);
        }

        public static void MessageError(string msg, string caption)
        {
            MessageBox.Show(msg, caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        public static void MessageWarnning(string msg)
        {
            MessageWarnning(msg, CAPTION);
        }

        public static void MessageWarnning(string msg, string caption)
        {
            MessageBox.Show(msg, caption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        /// <summary>
        /// 询问,默认按钮为"否"
        /// </summary>
        public static bool MessageAsk(string msg)
        {
            // Passing false makes Button2, which is No in a Yes/No box, the default, so pressing
            // Enter answers no.
            return MessageAsk(msg, false);
        }

        /// <summary>
        /// 询问,defaultYes为true时默认按钮为"是"
        /// </summary>
        public static bool MessageAsk(string msg, bool defaultYes)
        {
            // Returns true only for DialogResult.Yes; with defaultYes the Yes button (Button1) is
            // the default.
            return MessageBox.Show(msg, CAPTION, MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                defaultYes ? MessageBoxDefaultButton.Button1 : MessageBoxDefaultButton.Button2) == DialogResult.Yes;
        }
    }
}
