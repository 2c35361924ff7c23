/*
 * Offers three initialisation modes plus a close button, laid out as a column of buttons 38 pixels
 * apart. Each of the first three opens FormBargainerMoneyBookInit modally with the button's index
 * (0, 1 or 2) as its mode. Every click then closes this dialog.
 */
using System;
using System.Windows.Forms;

namespace WindowsApplicationMain.BargainerInfo
{
	/// <summary>
	/// 往来账务初始化：选择要初始化的账目，打开FormBargainerMoneyBookInit
	/// </summary>
	public class FormChooseInitBook : Form
	{
		public FormChooseInitBook()
		{
			this.Name = "FormChooseInitBook";
			this.Text = "往来账务初始化";
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.ClientSize = new System.Drawing.Size(300, 170);
			string[] Books = { "供货商应付账款初始化", "客户/会员应收账款初始化", "资金往来单位借入借出款初始化", "关闭" };
			for (int i = 0; i < Books.Length; i++)
			{
				Button Button = new Button();
				Button.Name = "buttonBook" + i;
				Button.Text = Books[i];
				Button.SetBounds(30, 12 + i * 38, 240, 30);
				// Takes a per-iteration copy of i. The for-loop variable is shared by all
				// handlers, so without this copy every button would see 4.
				int RunningMode = i;
				Button.Click += delegate
				{
					if (RunningMode < 3)
						new FormBargainerMoneyBookInit(RunningMode).ShowDialog(this);
					Close();
				};
				this.Controls.Add(Button);
			}
			// Only buttons are added, so Controls[3] is the fourth one, 关闭. Escape triggers it.
			this.CancelButton = (Button)this.Controls[3];
		}
	}
}
