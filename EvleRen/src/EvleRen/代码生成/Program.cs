/*
 * Starts the desktop application: it sets up rendering, logging and globals, stops when the trial
 * has expired, then initializes projects and runs the main form, opening a file given as the first
 * argument once the form is shown.
 */
using System;
using System.Windows.Forms;
using EvleRen.Common;
using EvleRen.ProjectManage;

[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("EvleRen.Tests")]

namespace EvleRen.代码生成
{
    static class Program
    {
        /// <summary>
        /// 应用程序的主入口点: 可带一个.prj或.mst文件路径
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // 界面事件中未处理的异常提示后继续运行
            Application.ThreadException += delegate(object sender, System.Threading.ThreadExceptionEventArgs e) { MessageHelper.MessageError(e.Exception.Message); };
            log4net.Config.XmlConfigurator.Configure();
            GlobalVariable.Init();

            int state;
            DateTime date;
            int days = RegisterHelper.GetRegisterState(out state, out date);
            GlobalVariable.RegisterState = state;
            // Only state 0 with negative days blocks startup; the global state is stored before
            // this check either way.
            if (state == 0 && days < 0)
            {
                MessageHelper.MessageError("试用期已于" + date.ToShortDateString() + "结束,请注册后使用");
                return;
            }

            ProjectHelper.Instance.Init();
            FrmMain frm = new FrmMain();
            if (args.Length > 0)
                frm.Shown += delegate { try { frm.OpenFile(args[0]); } catch (Exception ex) { Application.OnThreadException(ex); } };
            Application.Run(frm);
        }
    }
}
