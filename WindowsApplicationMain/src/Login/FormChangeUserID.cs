/*
 * A dialog that lets the built-in administrator account change the account's merchant name. On
 * load it parses the current user info string and shows the old name. On first activation it
 * closes itself for any other staff member. The check button validates the new name locally and
 * then asks the user web service whether the name exists. The OK button sends the serialized user
 * info, carrying the typed admin password, and the new name to the same service, and on success
 * closes with DialogResult.Yes.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace WindowsApplicationMain.Login
{
	/// <summary>
	/// FormChangeUserID 的摘要说明。
	/// </summary>
	public class FormChangeUserID : System.Windows.Forms.Form
	{
		/// <summary>
		/// Cleared on the first Activated event, so the administrator check runs only once and not
		/// each time the form regains focus, for example after a message box closes.
		/// </summary>
		private bool firstActived = true;

        public FormChangeUserID()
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
			// Disposing is true only for an explicit Dispose call, so the designer components are
			// released only then.
			if( disposing )
			{
				if (components != null) 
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormChangeUserID));
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.textBoxOldID = new System.Windows.Forms.TextBox();
            this.textBoxNewID = new System.Windows.Forms.TextBox();
            this.buttonCheckID = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.textBoxAdminPassword = new System.Windows.Forms.TextBox();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 18);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(65, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "原商户名称";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 45);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(65, 12);
            this.label2.TabIndex = 1;
            this.label2.Text = "新商户名称";
            // 
            // textBoxOldID
            // 
            this.textBoxOldID.Location = new System.Drawing.Point(83, 14);
            this.textBoxOldID.Name = "textBoxOldID";
            this.textBoxOldID.ReadOnly = true;
            this.textBoxOldID.Size = new System.Drawing.Size(197, 21);
            this.textBoxOldID.TabIndex = 2;
            this.textBoxOldID.TabStop = false;
            // 
            // textBoxNewID
            // 
            this.textBoxNewID.Location = new System.Drawing.Point(83, 41);
            this.textBoxNewID.Name = "textBoxNewID";
            this.textBoxNewID.Size = new System.Drawing.Size(197, 21);
            this.textBoxNewID.TabIndex = 10;
            // 
            // buttonCheckID
            // 
            this.buttonCheckID.ForeColor = System.Drawing.SystemColors.ActiveCaption;
            this.buttonCheckID.Location = new System.Drawing.Point(83, 68);
            this.buttonCheckID.Name = "buttonCheckID";
            this.buttonCheckID.Size = new System.Drawing.Size(197, 23);
            this.buttonCheckID.TabIndex = 20;
            this.buttonCheckID.Text = "检查新商户名称是否可用";
            this.buttonCheckID.UseVisualStyleBackColor = true;
            this.buttonCheckID.Click += new System.EventHandler(this.buttonCheckID_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 101);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(65, 12);
            this.label3.TabIndex = 5;
            this.label3.Text = "管理员密码";
            // 
            // textBoxAdminPassword
            // 
            this.textBoxAdminPassword.Location = new System.Drawing.Point(83, 97);
            this.textBoxAdminPassword.Name = "textBoxAdminPassword";
            this.textBoxAdminPassword.PasswordChar = '*';
            this.textBoxAdminPassword.Size = new System.Drawing.Size(197, 21);
            this.textBoxAdminPassword.TabIndex = 30;
            // 
            // buttonOK
            // 
            this.buttonOK.Location = new System.Drawing.Point(59, 132);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.TabIndex = 40;
            this.buttonOK.Text = "确定";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(156, 132);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 50;
            this.buttonCancel.Text = "取消";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // FormChangeUserID
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(292, 169);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.textBoxAdminPassword);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.buttonCheckID);
            this.Controls.Add(this.textBoxNewID);
            this.Controls.Add(this.textBoxOldID);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormChangeUserID";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "修改商户名称";
            this.Activated += new System.EventHandler(this.FormChangeUserID_Activated);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormChangeUserID_KeyDown);
            this.Load += new System.EventHandler(this.FormChangeUserID_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion

		private ClassLibraryUserInfo.ClassUserInfo userInfo;
		/// <summary>
		/// Load fires before the first Activated event, so userInfo is set before the Activated
		/// handler reads StaffName.
		/// </summary>
		private void FormChangeUserID_Load(object sender, System.EventArgs e)
		{
            userInfo = new ClassLibraryUserInfo.ClassUserInfo(FormMain.SystemParameter.UserInfoString);
            textBoxOldID.Text = userInfo.UserID;
		}

		private void FormChangeUserID_Activated(object sender, System.EventArgs e)
		{
			if (firstActived)
			{
				firstActived = false;
                // Only a trimmed staff name equal to the built-in administrator label passes; any
                // other account gets a message and the dialog closes.
                if (userInfo.StaffName.Trim() != "管理员")
				{
					MessageBox.Show(this, 
						"您不是本账户的内置“管理员”。\n\n" + 
						"如果想要修改您注册的商户名称，" +
						"您必须使用系统缺省创建的“管理员”账户登录。",
						"用户身份无效",
						MessageBoxButtons.OK,
						MessageBoxIcon.Asterisk);	

					this.Close();
				}
			}
		}

		private void buttonCheckID_Click(object sender, System.EventArgs e)
		{
			string sMessage = "";
			// Trimming means an entry of only spaces counts as empty and takes the else branch
			// below.
			string sNewID = textBoxNewID.Text.Trim();

			if (sNewID != "")
			{
				// Allows at most 50 characters; when it returns false, the else branch shows the
				// filled-in sMessage as the reason.
				if (ClassLibraryCommon.ClassData.CheckStringLength(sNewID, 50, "新商户名称", ref sMessage))
				{
					// 名称里不能包含“|”，否则取出UserInfoString
					// 时会拆分错误
					if (sNewID.IndexOf("[") >= 0 || sNewID.IndexOf("]") >= 0 
						|| sNewID.IndexOf("|") >= 0)
					{
						MessageBox.Show(this, 
							"“商户名称”中不能包含中括号" + "（“[”或“]”）" 
							+ "、竖线（“|”），请重新输入。",
							"商户名称无效",
							MessageBoxButtons.OK,
							MessageBoxIcon.Asterisk);	
						
						textBoxNewID.SelectAll();
						textBoxNewID.Focus();
						return;
					}

					// The wait message is hidden on every path out of the try and catch below
					// before any message box appears.
					ClassLibraryCommon.ClassWaitMessage classWaitMessage
						= new ClassLibraryCommon.ClassWaitMessage(
						"正在检查商户名称，请稍候......");
					classWaitMessage.Show();

					try
					{
                        WindowsApplicationMain.ServiceUser.ServiceUser serviceUser
							= new WindowsApplicationMain.ServiceUser.ServiceUser();

						string sURL = serviceUser.Url;
						// The service URL is rewritten for the configured server address and
						// assigned back, so the call goes to that server.
						ClassLibraryCommon.ClassData.SetUrl(ref sURL, 
							FormMain.SystemParameter.ServerAddress);
						serviceUser.Url = sURL;

						// True with an empty sMessage means the name is taken; true with a message
						// means the check itself failed; false means the name is free.
						if (serviceUser.UserIDExist(sNewID, ref sMessage))
						{
							classWaitMessage.Hide();

							if (sMessage == "")
							{
								MessageBox.Show(this, 
									"您输入的新商户名称 “" + sNewID + "” 已经存在，请您重新输入一个。", 
									"商户名称重复",
									MessageBoxButtons.OK,
									MessageBoxIcon.Asterisk);	
							}
							else
							{
								MessageBox.Show(this, 
									sMessage,
									"检查商户名称失败",
									MessageBoxButtons.OK,
									MessageBoxIcon.Asterisk);
							}
							
							textBoxNewID.SelectAll();
							textBoxNewID.Focus();
						}
						else
						{
							classWaitMessage.Hide();
							MessageBox.Show(this, 
								"您输入的新商户名称 “" 
								+ sNewID + "” 有效，您可以使用这个商户名称。", 
								"商户名称有效",
								MessageBoxButtons.OK,
								MessageBoxIcon.Asterisk);	

							// The admin password is the next input the OK button needs.
							textBoxAdminPassword.Focus();
						}
					}
					catch(Exception exd)
					{
						classWaitMessage.Hide();
						MessageBox.Show(this, 
							exd.Message + "\n错误代码：0712131156。" 
							+ "检查商户名称失败，请稍候再试。\n",
							"检查商户名称失败",
							MessageBoxButtons.OK,
							MessageBoxIcon.Asterisk);
						
						textBoxNewID.SelectAll();
						textBoxNewID.Focus();
					}
				}
				else
				{
					MessageBox.Show(this, 
						sMessage,
						"商户名称无效",
						MessageBoxButtons.OK,
						MessageBoxIcon.Asterisk);	
					
					textBoxNewID.SelectAll();
					textBoxNewID.Focus();
					return;
				}
			}
			else
			{
				MessageBox.Show(this, 
					"“新商户名称”不能为空。",
					"商户名称无效",
					MessageBoxButtons.OK,
					MessageBoxIcon.Asterisk);	
				
				textBoxNewID.SelectAll();
				textBoxNewID.Focus();
			}
		}

		private void buttonOK_Click(object sender, System.EventArgs e)
		{
			string sMessage = "";
			string sNewID = textBoxNewID.Text.Trim();
			ClassLibraryCommon.ClassWaitMessage classWaitMessage
				= new ClassLibraryCommon.ClassWaitMessage(
				"正在修改您的商户名称，请稍候......");
			classWaitMessage.Show();

			try
			{
                WindowsApplicationMain.ServiceUser.ServiceUser serviceUser
					= new WindowsApplicationMain.ServiceUser.ServiceUser();

				string sURL = serviceUser.Url;
				ClassLibraryCommon.ClassData.SetUrl(ref sURL, 
					FormMain.SystemParameter.ServerAddress);
				serviceUser.Url = sURL;

				// The password must be set before GetUserInfoString so the serialized string sent
				// to the service carries the typed administrator password.
				userInfo.Password = textBoxAdminPassword.Text.Trim();
				if (serviceUser.ChangeUserID(
					userInfo.GetUserInfoString(), sNewID, ref sMessage))
				{
					classWaitMessage.Hide();
					MessageBox.Show(this, 
						"修改商户名称成功，您的新商户名称为“" + sNewID + "”。\n\n"
						+ "您需要牢记此商户名称，在下次登录生财宝时需要使用此名称进行登录。\n\n"
						+ "此次登录已经失效，生财宝将自动关闭。"
						+ "再次登录请使用新商户名称。",
						"修改商户名称成功",
						MessageBoxButtons.OK,
						MessageBoxIcon.Asterisk);

					// Yes, rather than the Cancel result of the cancel button, tells the caller
					// that the rename succeeded.
					this.DialogResult = DialogResult.Yes;
					this.Close();
				}
				else
				{
					classWaitMessage.Hide();
					MessageBox.Show(this, 
						sMessage,
						"修改商户名称失败",
						MessageBoxButtons.OK,
						MessageBoxIcon.Asterisk);

					textBoxAdminPassword.Focus();
				}
			}
			catch(Exception exd)
			{
				classWaitMessage.Hide();
				MessageBox.Show(this, 
					exd.Message + "\n错误代码：0712132210。修改商户名称失败，"
					+ "请稍候再试。\n",
					"修改商户名称失败",
					MessageBoxButtons.OK,
					MessageBoxIcon.Asterisk);
				
				textBoxNewID.SelectAll();
				textBoxNewID.Focus();
			}
		}

		private void FormChangeUserID_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return)
			{
				// With KeyPreview on, Enter becomes Tab, moving focus through the TabIndex order
				// 10, 20, 30, 40, 50 (new name, check, password, OK, cancel).
				SendKeys.Send("{TAB}");
			}
		}

        #region Windows 窗体设计器生成的代码
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox textBoxOldID;
        private System.Windows.Forms.TextBox textBoxNewID;
        private System.Windows.Forms.Button buttonCheckID;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox textBoxAdminPassword;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;
        /// <summary>
        /// Stays null unless designer components are added; Dispose checks for null before
        /// releasing it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        #endregion
	}
}
