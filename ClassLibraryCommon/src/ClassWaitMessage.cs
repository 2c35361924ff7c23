/*
 * Shows a small topmost window with one centred label while work runs. The window is built on the
 * first Show and disposed on Hide. The form field is the only state: null means there is no
 * window, so a Show after Hide builds a fresh one, and repeated Hide calls do nothing.
 */
using System.Drawing;
using System.Windows.Forms;

namespace ClassLibraryCommon
{
    /// <summary>
    /// “请稍候”提示窗口：构造时给出提示文字，Show() 显示，Hide() 关闭（可重复调用）。
    /// </summary>
    public class ClassWaitMessage
    {
        private readonly string message;
        private Form form;

        public ClassWaitMessage(string Message)
        {
            message = Message;
        }

        public void Show()
        {
            if (form == null)
            {
                form = new Form { FormBorderStyle = FormBorderStyle.FixedToolWindow, ControlBox = false, ShowInTaskbar = false, TopMost = true, StartPosition = FormStartPosition.CenterScreen, ClientSize = new Size(320, 60) };
                form.Controls.Add(new Label { Text = message, Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter });
            }
            form.Show();
            // Refresh paints the label at once, before control returns to the caller.
            form.Refresh();
        }

        public void Hide()
        {
            if (form != null)
            {
                form.Hide();
                form.Dispose();
                form = null;
            }
        }
    }
}
