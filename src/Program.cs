/*
 * Starts the Windows Forms app on Form1 and reports unhandled exceptions in a message box titled
 * with the app name.
 */
using System;
using System.Threading;
using System.Windows.Forms;

namespace CurrentMonitor
{
    static class Program
    {
        /// <summary>
        /// アプリケーションのメイン エントリ ポイントです。
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            // This must run before any window is created, or it throws.
            Application.SetCompatibleTextRenderingDefault(false);

            // 未処理例外はメッセージボックスで知らせる
            Application.ThreadException += new ThreadExceptionEventHandler(Application_ThreadException);
            // ThreadException covers exceptions on the UI message loop; this handler covers the
            // rest, and the process still ends after it runs.
            AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(CurrentDomain_UnhandledException);

            Application.Run(new Form1());
        }

        static void Application_ThreadException(object sender, ThreadExceptionEventArgs e)
        {
            MessageBox.Show(Properties.Resources.thread_ex + e.Exception.Message, Properties.Resources.app_name);
        }

        static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            // ExceptionObject is typed as object and need not be an Exception, so the message
            // falls back to empty.
            Exception ex = e.ExceptionObject as Exception;
            MessageBox.Show(Properties.Resources.unhandle_ex + (ex != null ? ex.Message : ""), Properties.Resources.app_name);
        }
    }
}
