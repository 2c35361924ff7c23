/*
 * Dialog for adding or editing one buyer level (a name plus a free-text note), working against the
 * shared FormMain.BuyerLevel store and the owning FormBuyerLevel grid. An empty original name
 * selects insert mode; a non-empty one selects edit mode and loads that level's row on first
 * activation. Text-change handlers enable the save buttons and set DataModified. Each save path
 * runs CheckData, then SaveBuyerLevelBaseInfo, which writes through FormMain.BuyerLevel and then
 * mirrors the change into the parent grid. FormClosing uses DataModified to offer one last save,
 * so every close path, including successful saves, passes through it.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace WindowsApplicationMain.BargainerInfo
{
  	/// <summary>
	/// FormInputBuyerLevel 的摘要说明。
	/// </summary>
	public class FormInputBuyerLevel : System.Windows.Forms.Form
	{
		/// <summary>
		/// Owning grid form; after a successful write it receives the new or changed row and
		/// selects it.
		/// </summary>
		FormBuyerLevel ParentWindow;
		/// <summary>
		/// Makes the Activated setup run only on the first activation, not each time the dialog
		/// regains focus.
		/// </summary>
		private bool FirstActive = true;
		/// <summary>
		/// Set by both TextChanged handlers and cleared after a successful save; FormClosing
		/// prompts only while it is true.
		/// </summary>
		private bool DataModified;
		/// <summary>
		/// Number passed to Add for a new level; after each save-and-new it is incremented, e.g. 5
		/// is inserted and the next insert uses 6.
		/// </summary>
		private int OperatingBuyerLevel = -1;      // 标识当前要操作的客户等级
		/// <summary>
		/// Empty means insert mode; otherwise the name of the level being edited, used both to find
		/// its row and as the key for Update.
		/// </summary>
		private string OperatingBuyerLevelName = "";

		/// <summary>
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.Container components = null;

		private System.Windows.Forms.RichTextBox richTextBoxMemo;
		private System.Windows.Forms.Label label13;
		private System.Windows.Forms.Button buttonCheckShortNameDup;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.TextBox textBoxShortName;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Button buttonSaveQuit;
		private System.Windows.Forms.Button buttonSaveNew;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button buttonCancelQuit;

		public FormInputBuyerLevel(FormBuyerLevel parentWindow, int operatingBuyerLevel, string operatingBuyerLevelName)
		{
			//
			// Windows 窗体设计器支持所必需的
			//
			InitializeComponent();

			ParentWindow = parentWindow;
			OperatingBuyerLevel = operatingBuyerLevel;
			OperatingBuyerLevelName = operatingBuyerLevelName;

		}

		/// <summary>
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormInputBuyerLevel));
            this.richTextBoxMemo = new System.Windows.Forms.RichTextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.buttonCheckShortNameDup = new System.Windows.Forms.Button();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.textBoxShortName = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.buttonSaveQuit = new System.Windows.Forms.Button();
            this.buttonSaveNew = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.buttonCancelQuit = new System.Windows.Forms.Button();
            this.groupBox2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // richTextBoxMemo
            // 
            this.richTextBoxMemo.Location = new System.Drawing.Point(52, 20);
            this.richTextBoxMemo.Name = "richTextBoxMemo";
            this.richTextBoxMemo.Size = new System.Drawing.Size(360, 77);
            this.richTextBoxMemo.TabIndex = 30;
            this.richTextBoxMemo.Text = "";
            this.richTextBoxMemo.TextChanged += new System.EventHandler(this.richTextBoxMemo_TextChanged);
            // 
            // label13
            // 
            this.label13.Location = new System.Drawing.Point(4, 20);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(32, 23);
            this.label13.TabIndex = 32;
            this.label13.Text = "说明";
            this.label13.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // buttonCheckShortNameDup
            // 
            this.buttonCheckShortNameDup.BackColor = System.Drawing.SystemColors.Control;
            this.buttonCheckShortNameDup.ForeColor = System.Drawing.Color.Blue;
            this.buttonCheckShortNameDup.Location = new System.Drawing.Point(319, 20);
            this.buttonCheckShortNameDup.Name = "buttonCheckShortNameDup";
            this.buttonCheckShortNameDup.Size = new System.Drawing.Size(93, 23);
            this.buttonCheckShortNameDup.TabIndex = 37;
            this.buttonCheckShortNameDup.Text = "检查是否重复";
            this.buttonCheckShortNameDup.UseVisualStyleBackColor = false;
            this.buttonCheckShortNameDup.Click += new System.EventHandler(this.buttonCheckShortNameDup_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.richTextBoxMemo);
            this.groupBox2.Controls.Add(this.label13);
            this.groupBox2.Location = new System.Drawing.Point(10, 88);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(418, 105);
            this.groupBox2.TabIndex = 45;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "选填信息";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.buttonCheckShortNameDup);
            this.groupBox1.Controls.Add(this.textBoxShortName);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Location = new System.Drawing.Point(10, 29);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(418, 53);
            this.groupBox1.TabIndex = 44;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "必填信息";
            // 
            // textBoxShortName
            // 
            this.textBoxShortName.Location = new System.Drawing.Point(74, 22);
            this.textBoxShortName.Name = "textBoxShortName";
            this.textBoxShortName.Size = new System.Drawing.Size(239, 21);
            this.textBoxShortName.TabIndex = 29;
            this.textBoxShortName.TextChanged += new System.EventHandler(this.textBoxShortName_TextChanged);
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(10, 22);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(56, 23);
            this.label2.TabIndex = 31;
            this.label2.Text = "等级名称";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // buttonSaveQuit
            // 
            this.buttonSaveQuit.Location = new System.Drawing.Point(172, 205);
            this.buttonSaveQuit.Name = "buttonSaveQuit";
            this.buttonSaveQuit.Size = new System.Drawing.Size(93, 23);
            this.buttonSaveQuit.TabIndex = 42;
            this.buttonSaveQuit.Text = "保存并退出";
            this.buttonSaveQuit.Click += new System.EventHandler(this.buttonSaveQuit_Click);
            // 
            // buttonSaveNew
            // 
            this.buttonSaveNew.BackColor = System.Drawing.SystemColors.Control;
            this.buttonSaveNew.Location = new System.Drawing.Point(52, 205);
            this.buttonSaveNew.Name = "buttonSaveNew";
            this.buttonSaveNew.Size = new System.Drawing.Size(93, 23);
            this.buttonSaveNew.TabIndex = 41;
            this.buttonSaveNew.Text = "保存并新增";
            this.buttonSaveNew.UseVisualStyleBackColor = false;
            this.buttonSaveNew.Click += new System.EventHandler(this.buttonSaveNew_Click);
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.SystemColors.Control;
            this.label1.Location = new System.Drawing.Point(156, 3);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(128, 23);
            this.label1.TabIndex = 40;
            this.label1.Text = "客户等级";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // buttonCancelQuit
            // 
            this.buttonCancelQuit.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancelQuit.Location = new System.Drawing.Point(292, 205);
            this.buttonCancelQuit.Name = "buttonCancelQuit";
            this.buttonCancelQuit.Size = new System.Drawing.Size(93, 23);
            this.buttonCancelQuit.TabIndex = 43;
            this.buttonCancelQuit.Text = "放弃并退出";
            this.buttonCancelQuit.Click += new System.EventHandler(this.buttonCancelQuit_Click);
            // 
            // FormInputBuyerLevel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(438, 239);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.buttonSaveQuit);
            this.Controls.Add(this.buttonSaveNew);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.buttonCancelQuit);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormInputBuyerLevel";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "新增客户等级";
            this.Activated += new System.EventHandler(this.FormInputBuyerLevel_Activated);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormInputBuyerLevel_FormClosing);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormInputBuyerLevel_KeyDown);
            this.Load += new System.EventHandler(this.FormInputBuyerLevel_Load);
            this.groupBox2.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

		}
		#endregion

		private void FormInputBuyerLevel_Load(object sender, System.EventArgs e)
		{
            // KeyPreview routes Enter to the form's KeyDown handler, which turns it into Tab.
            ClassLibraryCommon.ClassInterface.SetImeToHangul(this.Controls);
			KeyPreview = true;
		}

		private void FormInputBuyerLevel_Activated(object sender, System.EventArgs e)
		{
			if (FirstActive)
			{
				FirstActive = false;

				// Filling the text boxes here fires the TextChanged handlers, which enable buttons
				// and set DataModified, so the lines below reset that state after loading.
				if (OperatingBuyerLevelName != "")            // 如果是要修改客户等级，则显示原来的信息
				{
					this.Text = "修改客户等级";

					GetBuyerLevel();
				}

				DataModified = false;

				buttonCheckShortNameDup.Enabled = false;
				buttonSaveNew.Enabled = false;
				buttonSaveQuit.Enabled = false;

				textBoxShortName.SelectAll();                // 选中整行内容
				textBoxShortName.Focus();                    // 让输入焦点转到“简称”
			}
		}

		/// <summary>
		/// Validates, saves, then clears the fields for the next entry; ClearInfo fires TextChanged
		/// and so re-enables the buttons and sets DataModified, which is why both are reset after
		/// it.
		/// </summary>
		private void buttonSaveNew_Click(object sender, System.EventArgs e)
		{
			string ErrorMessage = CheckData();           // 检查客户等级信息是否有误

			if (ErrorMessage == "")                           // 如果客户等级信息未发现有误
			{
				ClassLibraryCommon.ClassWaitMessage WaitMessageDialog = new ClassLibraryCommon.ClassWaitMessage("正在保存数据，请稍候......");

				if (SaveBuyerLevelBaseInfo(ref ErrorMessage))              // 保存客户等级基本信息
				{
					WaitMessageDialog.Hide();

					ClearInfo();                             // 清除表单各个文本框中的内容

					OperatingBuyerLevel++;                    // 下一个要新增的客户等级编号
					buttonSaveQuit.Enabled = false;
					buttonSaveNew.Enabled = false;

					textBoxShortName.Focus();                // 让输入焦点转到“简称”

					DataModified = false;
				}
				else
				{
					WaitMessageDialog.Hide();

					ErrorMessage += "错误代码：0701161844。保存客户等级基本信息失败。\n";

					MessageBox.Show(this, ErrorMessage, "保存客户等级基本信息失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				}
			}
			else
			{
				MessageBox.Show(this, ErrorMessage, "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

				textBoxShortName.SelectAll();            // 选中整行内容
				textBoxShortName.Focus();                // 让输入焦点转到“简称”
			}
			
		}

		/// <summary>
		/// Chooses insert or update by whether an original name exists; setting DataModified to the
		/// inverse of success keeps the unsaved-changes prompt alive after a failed save.
		/// </summary>
		private bool SaveBuyerLevelBaseInfo(ref string ErrorMessage)
		{
			bool SaveSucceed = false;

			if (OperatingBuyerLevelName == "")                // 如果是要新增客户等级
			{
				if (InsertBuyerLevelInfo(ref ErrorMessage))    // 如果新增客户等级成功
				{
					SaveSucceed = true;
				}
			}
			else if (UpdateBuyerLevelInfo(ref ErrorMessage))  // 修改客户等级成功
			{
				SaveSucceed = true;
			}

			DataModified = !SaveSucceed;                     // 保存对数据的修改是否成功

			return SaveSucceed;
		}

		/// <summary>
		/// The name is trimmed but the note is stored as typed; the parent grid is updated only
		/// after FormMain.BuyerLevel.Add reports success.
		/// </summary>
		private bool InsertBuyerLevelInfo(ref string ErrorMessage)
		{
			bool InsertSucceed = false;

			string BuyerLevelName = textBoxShortName.Text.Trim();
			string Memo = richTextBoxMemo.Text;

			if(FormMain.BuyerLevel.Add(OperatingBuyerLevel, BuyerLevelName, Memo, ref ErrorMessage))
			{
                ParentWindow.AddDS(BuyerLevelName);
                ParentWindow.SelectRow(BuyerLevelName);
				InsertSucceed = true;
			}

			return InsertSucceed;
		}

		/// <summary>
		/// Both the store and the parent grid locate the row by the original name, so a rename
		/// replaces that row instead of adding one.
		/// </summary>
		private bool UpdateBuyerLevelInfo(ref string ErrorMessage)
		{
			bool UpdateSucceed = false;

            string BuyerLevelName = textBoxShortName.Text.Trim();
			string Memo = richTextBoxMemo.Text;

            // 保存对客户等级名称、说明的修改
            if (FormMain.BuyerLevel.Update(OperatingBuyerLevelName, BuyerLevelName, Memo, ref ErrorMessage))
			{
			    ParentWindow.UpdateDS(OperatingBuyerLevelName, BuyerLevelName, Memo);
				ParentWindow.SelectRow(BuyerLevelName);
				UpdateSucceed = true;
			}

			return UpdateSucceed;
		}

		private void ClearInfo() // 清除表单各个文本框中的内容
		{
			textBoxShortName.Text = "";
			richTextBoxMemo.Text = "";
		}

		/// <summary>
		/// Returns an empty string when valid, otherwise a header line followed by one line per
		/// problem.
		/// </summary>
		private string CheckData()  // 检查据客户等级填写的信息是否有误
		{
			string ErrorMessage = "请检查以下项目：\n";

			string BuyerLevelName = textBoxShortName.Text.Trim();

			if (BuyerLevelName != "")
			{
				// Skips the duplicate lookup when the name matches the level being edited,
				// ignoring case, so saving "Gold" as "GOLD" is not reported as a clash with
				// itself.
				if (OperatingBuyerLevelName.Trim().ToUpper() != BuyerLevelName.ToUpper())
				{
					if (DuplicateShortName(BuyerLevelName))  // 如果输入的客户等级重复
					{
						ErrorMessage += "客户等级简称 “" + BuyerLevelName + "” 已经存在，请重新输入。\n";
					}
				}
			}
			else
			{
				ErrorMessage += "客户等级简称不能为空。\n";
			}

			string StringCheckErrorMessage = "";
			string Memo = richTextBoxMemo.Text;

			// Limits are 20 for the name and 200 for the note; any messages are collected
			// separately and appended after the header.
			ClassLibraryCommon.ClassData.CheckStringLength(BuyerLevelName, 20,   "客户等级", ref StringCheckErrorMessage);  // 检查客户等级
			ClassLibraryCommon.ClassData.CheckStringLength(Memo, 200, "说明",     ref StringCheckErrorMessage);  // 检查备注

			if (StringCheckErrorMessage != "")
			{
				ErrorMessage += StringCheckErrorMessage;
			}

			// Nothing was appended to the header, so no problem was found.
			if (ErrorMessage == "请检查以下项目：\n") ErrorMessage = "";

			return ErrorMessage;
		}

		private void buttonSaveQuit_Click(object sender, System.EventArgs e)
		{
			string ErrorMessage = CheckData();                // 检查客户等级填写的信息是否有误

			if (ErrorMessage == "")
			{
				ClassLibraryCommon.ClassWaitMessage WaitMessageDialog = new ClassLibraryCommon.ClassWaitMessage("正在保存数据，请稍候......");
				WaitMessageDialog.Show();

				if (SaveBuyerLevelBaseInfo(ref ErrorMessage))          // 保存客户等级基本信息
				{
					WaitMessageDialog.Hide();

					// DataModified is already false after the successful save, so this Close
					// passes FormClosing without a prompt.
					Close();
				}
				else
				{
					WaitMessageDialog.Hide();

					ErrorMessage += "错误代码：0701161835。保存客户等级失败\n";

					MessageBox.Show(this, ErrorMessage, "保存客户等级失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				}
			}
			else
			{
				MessageBox.Show(this, ErrorMessage, "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

				textBoxShortName.SelectAll();                // 选中整行内容
				textBoxShortName.Focus();                    // 让输入焦点转到“简称”

			}
		}

		private void buttonCancelQuit_Click(object sender, System.EventArgs e)
		{
			// Goes through FormClosing, which still asks to save if anything was changed.
			Close();
		}

		private bool DuplicateShortName(string BuyerLevelName) // 检查客户等级有无重复
		{
			return FormMain.BuyerLevel.BuyerLevelNameExist(BuyerLevelName);
		}

		/// <summary>
		/// Linear, case-insensitive, trimmed match on the name column; the first matching row fills
		/// both boxes. If none matches, the boxes stay empty and an error is shown.
		/// </summary>
		private void GetBuyerLevel()  // 获取要修改的客户等级信息
		{
			bool BuyerLevelFinded = false;

			for (int i = 0; i < FormMain.BuyerLevel.RowCount; i++)
			{
				if (FormMain.BuyerLevel.BuyerLevelListDS.Tables[0].Rows[i]["等级名称"].ToString().Trim().ToUpper() == OperatingBuyerLevelName.Trim().ToUpper())
				{
					BuyerLevelFinded = true;

					textBoxShortName.Text = FormMain.BuyerLevel.BuyerLevelListDS.Tables[0].Rows[i]["等级名称"].ToString();
					richTextBoxMemo.Text = FormMain.BuyerLevel.BuyerLevelListDS.Tables[0].Rows[i]["说明"].ToString();

					break;
				}
			}

			if (!BuyerLevelFinded)
			{
				MessageBox.Show(this, "装载客户等级信息失败，请向管理员汇报此错误。", "装载客户等级信息失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			}
		}

		private void textBoxShortName_TextChanged(object sender, System.EventArgs e)
		{
			// Save-and-new is offered only in insert mode; editing allows only save-and-quit.
			if (OperatingBuyerLevelName == "")
			{
				buttonSaveNew.Enabled = true;
			}

			buttonSaveQuit.Enabled = true;  

			// The duplicate check is enabled only when the trimmed input differs, ignoring case,
			// from the original name, so an unchanged name cannot be checked against itself.
			if (textBoxShortName.Text.Trim().ToUpper() != OperatingBuyerLevelName.ToUpper())
			{
				buttonCheckShortNameDup.Enabled = true;           // 是否允许检测重复
			}
			else
			{
				buttonCheckShortNameDup.Enabled = false;          // 是否允许检测重复
			}

			DataModified = true;
		}

		private void richTextBoxMemo_TextChanged(object sender, System.EventArgs e)
		{
			if (OperatingBuyerLevelName == "")
			{
				buttonSaveNew.Enabled = true;
			}

			buttonSaveQuit.Enabled = true;

			DataModified = true;
		}

		private void buttonCheckShortNameDup_Click(object sender, System.EventArgs e)
		{
			string ErrorMessage = "";

			string BuyerLevelName = textBoxShortName.Text.Trim();

			// The length check runs before the empty check, so an over-long name is reported
			// first.
			ClassLibraryCommon.ClassData.CheckStringLength(BuyerLevelName, 20, "客户等级", ref ErrorMessage);   // 检查客户等级简称

			if (ErrorMessage == "")
			{
				if (BuyerLevelName != "") // 如果输入了客户等级简称
				{
					ClassLibraryCommon.ClassWaitMessage WaitMessageDialog = new ClassLibraryCommon.ClassWaitMessage("正在检查数据，请稍候......");

					if (DuplicateShortName(BuyerLevelName)) // 如果输入的客户等级重复
					{
						WaitMessageDialog.Hide();

						MessageBox.Show(this, "您输入的客户等级 “" + BuyerLevelName + "” 已经存在，请重新输入。", "客户等级重复", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

						textBoxShortName.SelectAll();                 // 选中整行内容
						textBoxShortName.Focus();                     // 让输入焦点转到“客户等级”
					}
					else   // 如果输入的客户等级无重复
					{
						WaitMessageDialog.Hide();

						MessageBox.Show(this, "您输入的客户等级 “" + BuyerLevelName + "” 有效，您可以继续输入其它信息了。", "客户等级有效", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

						richTextBoxMemo.Focus();                      // 让输入焦点转到“说明”
                    }
                }
				else
				{
					MessageBox.Show(this, "客户等级不能为空，请您输入客户等级。", "客户等级无效", MessageBoxButtons.OK);

					textBoxShortName.Focus();                 // 让输入焦点转到“客户等级”
				}
			}
			else
			{
				MessageBox.Show(this, ErrorMessage, "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

				textBoxShortName.SelectAll();                // 选中整行内容
				textBoxShortName.Focus();                    // 让输入焦点转到“客户等级”
			}
		}
		
		private void FormInputBuyerLevel_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// Enter moves focus like Tab everywhere except the note box, where it still inserts a
			// new line.
			if (e.KeyCode == Keys.Return && (this.ActiveControl != richTextBoxMemo)) // 如果按的是回车键，且当前可操作的控件不是说明，就认为按的是TAB键
			{
				SendKeys.Send("{TAB}");
			}		
		}

		private void FormInputBuyerLevel_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
		{
			// Yes validates and saves, cancelling the close on a validation or save failure; No
			// lets the form close without saving; Cancel keeps it open.
			if (DataModified)   // 数据修改后，尚未保存
			{
				DialogResult result = MessageBox.Show(this, "数据尚未保存，是否保存对数据的修改？", "确认", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);

				if (result == DialogResult.Yes)  // 选择了是
				{
					string ErrorMessage = CheckData();

					if (ErrorMessage == "")
					{
						ClassLibraryCommon.ClassWaitMessage WaitMessageDialog = new ClassLibraryCommon.ClassWaitMessage("正在保存数据，请稍候......");
						if (!SaveBuyerLevelBaseInfo(ref ErrorMessage))          // 保存客户等级基本信息
						{
							ErrorMessage += "错误代码：0701161835。保存客户等级信息失败。\n";

							MessageBox.Show(this, ErrorMessage, "保存客户等级信息失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
							e.Cancel = true;
						}
						WaitMessageDialog.Hide();
					}
					else
					{
						MessageBox.Show(this, ErrorMessage, "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

						e.Cancel = true;
					}
				}
				else if (result == DialogResult.Cancel)  // 选择了取消
				{
					e.Cancel = true;
				}
			}			
		}

	}
}
