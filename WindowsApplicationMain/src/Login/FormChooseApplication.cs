/*
 * Shows two buttons that store "管理" or "POS" in the static FormMain.ChoosedAppliction and then
 * close the dialog; the caller reads that field afterwards.
 */
using System;
using System.Windows.Forms;

namespace WindowsApplicationMain.Login
{
    // 管理员等同时具有两种功能的员工登录时，选择进入“管理功能”或“收款机(POS)功能”；关闭窗口为取消登录
    public class FormChooseApplication : Form
    {
        public FormChooseApplication()
        {
            Button buttonManagement = new Button();
            Button buttonPOS = new Button();
            buttonManagement.Name = "buttonManagement";
            buttonManagement.Text = "管理功能";
            buttonManagement.SetBounds(20, 20, 120, 40);
            // Both buttons use fixed bounds inside a 300 by 80 client area rather than the shared
            // dialog layout.
            buttonManagement.Click += delegate { Choose("管理"); };
            buttonPOS.Name = "buttonPOS";
            buttonPOS.Text = "收款机(POS)功能";
            buttonPOS.SetBounds(160, 20, 120, 40);
            buttonPOS.Click += delegate { Choose("POS"); };
            Controls.Add(buttonManagement);
            Controls.Add(buttonPOS);
            Name = "FormChooseApplication";
            Text = "请选择要使用的功能";
            ClientSize = new System.Drawing.Size(300, 80);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = false;
            MinimizeBox = false;
        }

        /// <summary>
        /// Closing through the title bar never reaches this method, so ChoosedAppliction keeps
        /// whatever value it held before the dialog opened.
        /// </summary>
        private void Choose(string Appliction)
        {
            FormMain.ChoosedAppliction = Appliction;
            Close();
        }
    }
}
