/*
 * Modal dialog with no control box that asks which money account receives sales income. On first
 * activation it fills the combo box from FormMain.Account and presets " 现金". If loading fails, it
 * sets FormMain.ChoosedAccountName to 现金 and closes. Otherwise OK rejects an empty or placeholder
 * choice and writes the trimmed combo text to FormMain.ChoosedAccountName, where the caller reads
 * it after the dialog closes.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Media;
using ClassLibraryCommon;

namespace WindowsApplicationMain.POS
{
	/// <summary>
	/// FormSelectMoneyAccountForOnlineAccounting 的摘要说明。
	/// </summary>
	public class FormSelectMoneyAccountForOnlineAccounting : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button buttonOK;
		private System.Windows.Forms.ComboBox comboBoxMoneyAccount;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Label label1;
		/// <summary>
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		public FormSelectMoneyAccountForOnlineAccounting()
		{
			//
			// Windows 窗体设计器支持所必需的
			//
			InitializeComponent();
		}

		/// <summary>
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows 窗体设计器生成的代码
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormSelectMoneyAccountForOnlineAccounting));
			this.buttonOK = new System.Windows.Forms.Button();
			this.comboBoxMoneyAccount = new System.Windows.Forms.ComboBox();
			this.label8 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// buttonOK
			// 
			this.buttonOK.Location = new System.Drawing.Point(81, 181);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(104, 23);
			this.buttonOK.TabIndex = 20;
			this.buttonOK.Text = "确定 Enter";
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			// 
			// comboBoxMoneyAccount
			// 
			this.comboBoxMoneyAccount.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxMoneyAccount.Location = new System.Drawing.Point(134, 149);
			this.comboBoxMoneyAccount.Name = "comboBoxMoneyAccount";
			this.comboBoxMoneyAccount.Size = new System.Drawing.Size(123, 20);
			this.comboBoxMoneyAccount.TabIndex = 10;
			// 
			// label8
			// 
			this.label8.Location = new System.Drawing.Point(12, 148);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(116, 23);
			this.label8.TabIndex = 26;
			this.label8.Text = "销售收入转入账户";
			this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(12, 9);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(245, 126);
			this.label1.TabIndex = 29;
			this.label1.Text = "您需要选择所得收入转入的资金账户。\r\n\r\n　　如果您每次转入的资金账户都是相同的，建议您使用管理功能中系" +
				"统参数功能里的收款机（ＰＯＳ）收款账户的设置来简化操作。\r\n　　在您设置了系统参数中的收款机（ＰＯＳ）收款账" +
				"户之后，系统可以自动将销售收入转入此账户。";
			// 
			// FormSelectMoneyAccountForOnlineAccounting
			// 
			this.AcceptButton = this.buttonOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(269, 219);
			this.ControlBox = false;
			this.Controls.Add(this.label1);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.comboBoxMoneyAccount);
			this.Controls.Add(this.label8);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormSelectMoneyAccountForOnlineAccounting";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "请选择收款账户";
			this.Activated += new System.EventHandler(this.FormSelectMoneyAccountForOnlineAccounting_Activated);
			this.Load += new System.EventHandler(this.FormSelectMoneyAccountForOnlineAccounting_Load);
			this.ResumeLayout(false);

		}
		#endregion


		/// <summary>
		/// Activated fires on every activation; the account list is loaded only on the first.
		/// </summary>
		private bool firstActived=true;


		#region FormSelectMoneyAccountForOnlineAccounting标准事件

		private void FormSelectMoneyAccountForOnlineAccounting_Load(object sender, System.EventArgs e)
		{
		}

		private void FormSelectMoneyAccountForOnlineAccounting_Activated(object sender, System.EventArgs e)
		{
			if (this.firstActived)
			{
				this.firstActived=false;

				string ErrorMessage="";
				if(this.GetMoneyAccountList(ref ErrorMessage))
				{
					// The leading space is removed by Trim when OK stores the account name.
					this.comboBoxMoneyAccount.Text=" 现金";
					this.comboBoxMoneyAccount.Focus();
				}
				else
				{
					// GetMoneyAccountList has already shown its own failure message, so the user
					// sees two boxes before the fallback to 现金.
					MessageBox.Show(this, "在装载资金账户列表时发生错误，请参考以下信息：\n\n"+ErrorMessage+"\n\n系统自动使用“现金”账户作为转入账户，如果您的收款账户不是“现金”，请您使用管理功能中的资金收付转里的转账功能，将此次销售的收入转入正确的资金帐户。","获得资金账户列表失败",MessageBoxButtons.OK,MessageBoxIcon.Information);
                    FormMain.ChoosedAccountName = "现金";
                    this.Close();
				}
			}
		}

		#endregion

		#region 选择资金账户

		/// <summary>
		/// Returns true only when the account list loads and fills the combo box; on failure it
		/// appends an error code to ErrorMessage and shows it.
		/// </summary>
		private bool GetMoneyAccountList(ref string ErrorMessage)
		{
			bool ReturnResult=false;

            if (FormMain.Account.Load(ref ErrorMessage))
            {
                FormMain.Account.FillComboBox(ref this.comboBoxMoneyAccount);
                ReturnResult = true;
            }
            else
            {
                ErrorMessage = ErrorMessage + "错误代码：0505111010。装载资金账户列表失败。\n";
                MessageBox.Show(this, ErrorMessage, "装载资金账户列表失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }

			return ReturnResult;
		}
		
		private void buttonOK_Click(object sender, System.EventArgs e)
		{
			// Rejects an empty selection and the two placeholder texts, keeping the dialog open
			// with focus on the combo box.
			if(this.comboBoxMoneyAccount.Text==""
				||this.comboBoxMoneyAccount.Text=="- 请选择 -"
				||this.comboBoxMoneyAccount.Text=="- 请输入或选择 -")
			{
                MessageBox.Show(this, "您必须选择一个资金账户。", "资金账户无效", MessageBoxButtons.OK, MessageBoxIcon.Information);
				this.comboBoxMoneyAccount.Focus();
				return;
			}

            FormMain.ChoosedAccountName = this.comboBoxMoneyAccount.Text.Trim();
			this.Close();
		}

		#endregion


	}
}
