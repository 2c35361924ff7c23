/*
 * Runs the login dialog, then starts either the POS window or the management main window, as the
 * login chose.
 */
using System;
using System.Windows.Forms;

namespace WindowsApplicationMain
{
    static class Program
    {
        // 先登录，登录成功后按登录选择打开管理功能主窗口或收款机(POS)窗口
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            new Login.FormMainLogin().ShowDialog();
            // The login dialog sets these static fields, and an empty name means no window was
            // chosen.
            if (FormMain.ForceQuit || FormMain.ApplicationName == "")
            {
                return;
            }
            // The operation objects are created before either window, since both use FormMain's
            // static objects.
            FormMain.CreateOperationObjects();
            Application.Run(FormMain.ApplicationName == "POS" ? (Form)new POS.FormPOSMain() : new FormMain());
        }
    }
}
