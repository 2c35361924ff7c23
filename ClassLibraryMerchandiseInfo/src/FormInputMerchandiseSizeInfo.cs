/*
 * Runs a fixed-size dialog that adds or edits one merchandise size record, a size name plus a
 * memo, through the parent window's MerchandiseSize object. An empty UnitName passed to the
 * constructor means add mode; otherwise it names the record to edit. On first activation the
 * dialog loads that record and resets its buttons and modified flag. Text edits re-enable saving.
 * Either save button runs CheckData, then SaveMerchandiseSizeBaseInfo, which inserts or updates
 * the record and refreshes the parent's list. Closing with unsaved edits asks whether to save
 * first.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using ClassLibraryCommon;

namespace ClassLibraryMerchandiseInfo
{
	/// <summary>
	/// FormInputMerchandiseSizeInfo 的摘要说明。
	/// </summary>
	public class FormInputMerchandiseSizeInfo : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Button buttonSaveQuit;
		private System.Windows.Forms.Button buttonSaveNew;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button buttonCancelQuit;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox textBoxShortName;
		private System.Windows.Forms.Label label13;
		private System.Windows.Forms.RichTextBox richTextBoxMemo;
		private System.Windows.Forms.Button buttonCheckShortNameDup;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.GroupBox groupBox2;

		/// <summary>
		/// Owner form: its MerchandiseSize object adds, updates and checks for existing names, and
		/// its AddDS, UpdateDS and SelectRow refresh its list after a successful save.
		/// </summary>
		private FormMerchandiseSizeInfo ParentWindow;
		/// <summary>
		/// Set by any text edit and cleared after a successful save or the first activation; while
		/// true, closing the form prompts to save.
		/// </summary>
		private bool DataModified;		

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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormInputMerchandiseSizeInfo));
			this.buttonSaveQuit = new System.Windows.Forms.Button();
			this.buttonSaveNew = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			this.buttonCancelQuit = new System.Windows.Forms.Button();
			this.label2 = new System.Windows.Forms.Label();
			this.textBoxShortName = new System.Windows.Forms.TextBox();
			this.label13 = new System.Windows.Forms.Label();
			this.richTextBoxMemo = new System.Windows.Forms.RichTextBox();
			this.buttonCheckShortNameDup = new System.Windows.Forms.Button();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.groupBox1.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.SuspendLayout();
			// 
			// buttonSaveQuit
			// 
			this.buttonSaveQuit.Location = new System.Drawing.Point(174, 208);
			this.buttonSaveQuit.Name = "buttonSaveQuit";
			this.buttonSaveQuit.Size = new System.Drawing.Size(93, 23);
			this.buttonSaveQuit.TabIndex = 35;
			this.buttonSaveQuit.Text = "保存并退出";
			this.buttonSaveQuit.Click += new System.EventHandler(this.buttonSaveQuit_Click);
			// 
			// buttonSaveNew
			// 
			this.buttonSaveNew.BackColor = System.Drawing.SystemColors.Control;
			this.buttonSaveNew.Location = new System.Drawing.Point(54, 208);
			this.buttonSaveNew.Name = "buttonSaveNew";
			this.buttonSaveNew.Size = new System.Drawing.Size(93, 23);
			this.buttonSaveNew.TabIndex = 34;
			this.buttonSaveNew.Text = "保存并新增";
			this.buttonSaveNew.UseVisualStyleBackColor = false;
			this.buttonSaveNew.Click += new System.EventHandler(this.buttonSaveNew_Click);
			// 
			// label1
			// 
			this.label1.BackColor = System.Drawing.SystemColors.Control;
			this.label1.Location = new System.Drawing.Point(158, 3);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(128, 23);
			this.label1.TabIndex = 33;
			this.label1.Text = "商品尺码";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// buttonCancelQuit
			// 
			this.buttonCancelQuit.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancelQuit.Location = new System.Drawing.Point(294, 208);
			this.buttonCancelQuit.Name = "buttonCancelQuit";
			this.buttonCancelQuit.Size = new System.Drawing.Size(93, 23);
			this.buttonCancelQuit.TabIndex = 36;
			this.buttonCancelQuit.Text = "放弃并退出";
			this.buttonCancelQuit.Click += new System.EventHandler(this.buttonCancelQuit_Click);
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(10, 26);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(29, 12);
			this.label2.TabIndex = 31;
			this.label2.Text = "尺码";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// textBoxShortName
			// 
			this.textBoxShortName.Location = new System.Drawing.Point(52, 22);
			this.textBoxShortName.Name = "textBoxShortName";
			this.textBoxShortName.Size = new System.Drawing.Size(264, 21);
			this.textBoxShortName.TabIndex = 29;
			this.textBoxShortName.TextChanged += new System.EventHandler(this.textBoxShortName_TextChanged);
			// 
			// label13
			// 
			this.label13.AutoSize = true;
			this.label13.Location = new System.Drawing.Point(10, 23);
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size(29, 12);
			this.label13.TabIndex = 32;
			this.label13.Text = "说明";
			this.label13.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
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
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.buttonCheckShortNameDup);
			this.groupBox1.Controls.Add(this.textBoxShortName);
			this.groupBox1.Controls.Add(this.label2);
			this.groupBox1.Location = new System.Drawing.Point(12, 29);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(418, 53);
			this.groupBox1.TabIndex = 38;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "必填信息";
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.richTextBoxMemo);
			this.groupBox2.Controls.Add(this.label13);
			this.groupBox2.Location = new System.Drawing.Point(12, 88);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(418, 105);
			this.groupBox2.TabIndex = 39;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "选填信息";
			// 
			// FormInputMerchandiseSizeInfo
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.buttonCancelQuit;
			this.ClientSize = new System.Drawing.Size(440, 243);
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
			this.Name = "FormInputMerchandiseSizeInfo";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "新增商品尺码";
			this.Activated += new System.EventHandler(this.FormInputMerchandiseSizeInfo_Activated);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormInputMerchandiseSizeInfo_FormClosing);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormInputMerchandiseSizeInfo_KeyDown);
			this.Load += new System.EventHandler(this.FormInputMerchandiseSizeInfo_Load);
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// Activated fires every time the form regains focus, so this flag limits loading and
		/// resetting to the first activation.
		/// </summary>
		private bool FirstActive = true;
		/// <summary>
		/// Empty in add mode; otherwise the original size name, used as the update key and to
		/// exempt the record's own name from the duplicate check.
		/// </summary>
		private string OperatingUnitName = "";
		public FormInputMerchandiseSizeInfo(FormMerchandiseSizeInfo WIW, string UnitName)
		{
			//存储一个变量在这个窗口全局
			InitializeComponent();
			ParentWindow = WIW;
			OperatingUnitName = UnitName;
		}

		private void FormInputMerchandiseSizeInfo_Load(object sender, System.EventArgs e)
		{
			ClassInterface.SetImeToHangul(Controls);
			// Lets the form's KeyDown handler see Enter before the focused control does.
			KeyPreview = true;
		}

		private void FormInputMerchandiseSizeInfo_Activated(object sender, System.EventArgs e)
		{
			if (FirstActive)
			{
				FirstActive = false;
				// In edit mode the title changes and the record is loaded into the text boxes.
				if (OperatingUnitName != "")
				{
					Text = "修改商品尺码";
					GetMerchandiseSize();
				}

				// Loading the record fires the TextChanged handlers, which enable buttons and set
				// DataModified, so these resets must come after GetMerchandiseSize for an edit to
				// start unmodified.
				DataModified = false;
				buttonCheckShortNameDup.Enabled = false;
				buttonSaveNew.Enabled = false;
				buttonSaveQuit.Enabled = false;
				textBoxShortName.SelectAll();
				textBoxShortName.Focus();
			}
		}

		//保存新的数据，并清空窗体内容，以便重新输入新的信息。
		private void buttonSaveNew_Click(object sender, System.EventArgs e)
		{
			// CheckData returns an empty string when the input is valid.
			string ErrorMessage = CheckData();
			if (ErrorMessage != "")
			{
				MessageBox.Show(this, ErrorMessage, "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				textBoxShortName.SelectAll();
				textBoxShortName.Focus();
			}
			else
			{
				ClassWaitMessage WaitMessage = new ClassWaitMessage("正在保存数据，请稍候......");
				if (SaveMerchandiseSizeBaseInfo(ref ErrorMessage))
				{
					WaitMessage.Hide();
					// ClearInfo fires TextChanged, which re-enables the buttons and sets
					// DataModified, so the disabling and the reset below must follow it.
					ClearInfo();
					buttonSaveQuit.Enabled = false;
					buttonSaveNew.Enabled = false;
					textBoxShortName.Focus();
					DataModified = false;
				}
				else
				{
					WaitMessage.Hide();
					// Any message from the data layer is kept in front of this fixed error text.
					ErrorMessage = ErrorMessage + "错误代码：0503111844。" +  "保存商品尺码基本信息失败。\n";
					MessageBox.Show(this, ErrorMessage, "保存商品尺码基本信息失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				}
			}
		}

		private bool SaveMerchandiseSizeBaseInfo(ref string ErrorMessage)
		{
			bool Saved = false;
			// Add mode inserts a new record; edit mode updates the record named OperatingUnitName.
			if (OperatingUnitName == "")
			{
				if (InsertMerchandiseSizeInfo(ref ErrorMessage))
				{
					Saved = true;
				}
			}
			else
			{
				if (UpdateMerchandiseSizeInfo(ref ErrorMessage))
				{
					Saved = true;
				}
			}
			// A failed save leaves the data flagged as modified, so closing still prompts.
			DataModified = !Saved;

			return Saved;
		}

		private bool InsertMerchandiseSizeInfo(ref string ErrorMessage)
		{
			bool Added  = false;
			string InputShortName = textBoxShortName.Text.Trim();
			string InputMemo = richTextBoxMemo.Text;
			// The name is trimmed but the memo is stored as typed; the parent's list changes only
			// if Add succeeds.
			if (ParentWindow.MerchandiseSize.Add(InputShortName, InputMemo, ref ErrorMessage))
			{
				
				ParentWindow.AddDS(InputShortName);
				ParentWindow.SelectRow(InputShortName);

				Added = true;
			}
			return Added;
		}

		private bool UpdateMerchandiseSizeInfo(ref string ErrorMessage)
		{
			bool Updated  = false;

			string InputShortName = textBoxShortName.Text.Trim();
			string InputMemo = richTextBoxMemo.Text;
			// The update is keyed by the original name, so renaming works; OperatingUnitName
			// itself keeps its old value afterwards.
			if (ParentWindow.MerchandiseSize.Update(OperatingUnitName, InputShortName, InputMemo, ref ErrorMessage))
			{
				ParentWindow.UpdateDS(OperatingUnitName, InputShortName, InputMemo);
				ParentWindow.SelectRow(InputShortName);
				Updated = true;
			}
			return Updated;
		}

		private void ClearInfo()
		{
			textBoxShortName.Text = "";
			richTextBoxMemo.Text = "";
		}

		//检查商品尺码是否为空，是否重复，尺码、说明是否超长。
		private string CheckData()
		{
			// Problems are appended after this header; if none are added, the result is reset to
			// an empty string.
			string ErrorMessage = "请检查以下项目：\n";

			string InputShortName = textBoxShortName.Text.Trim();

			if (InputShortName != "")
			{
				// Case-insensitive, so an edit that keeps the record's own name, for example xl
				// for record XL, skips the lookup instead of colliding with itself. In add mode
				// OperatingUnitName is empty, so every non-empty name is looked up.
				if (OperatingUnitName.Trim().ToUpper() != InputShortName.ToUpper()  && DuplicateShortName(InputShortName))
				{
					ErrorMessage = ErrorMessage + "商品尺码简称 “" + InputShortName + "” 已经存在，请重新输入。\n";
				}
			}
			else
			{
				ErrorMessage = ErrorMessage + "商品尺码简称不能为空。\n";
			}

			//检查长度
			string LengthErrorMessage = "";
			string InputMemo = richTextBoxMemo.Text;

			// Lengths are checked even when the name is empty, so both kinds of problems can
			// appear in one message.
			ClassLibraryCommon.ClassData.CheckStringLength(InputShortName, 100, "商品尺码", ref LengthErrorMessage);
			ClassLibraryCommon.ClassData.CheckStringLength(InputMemo, 200, "说明", ref LengthErrorMessage);

			if (LengthErrorMessage != "")
			{
				ErrorMessage = ErrorMessage + LengthErrorMessage;
			}

			if (ErrorMessage == "请检查以下项目：\n")
			{ 
				ErrorMessage = "";
			}

			return ErrorMessage;
		}

		//保存信息退出。
		private void buttonSaveQuit_Click(object sender, System.EventArgs e)
		{
			string ErrorMessage = CheckData();
			if (ErrorMessage != "")
			{
				MessageBox.Show(this, ErrorMessage, "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				textBoxShortName.SelectAll();
				textBoxShortName.Focus();
			}
			else
			{
				ClassWaitMessage WaitMessage = new ClassWaitMessage("正在保存数据，请稍候......");
				WaitMessage.Show();
				if (SaveMerchandiseSizeBaseInfo(ref ErrorMessage))
				{
					WaitMessage.Hide();
					// Close raises FormClosing; the save has already cleared DataModified, so no
					// prompt appears.
					Close();
				}
				else
				{
					WaitMessage.Hide();
					ErrorMessage = ErrorMessage + "错误代码：0503132339。" +  "保存商品尺码失败\n";
					MessageBox.Show(this, ErrorMessage, "保存商品尺码失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

				}
			}
		}

		//放弃当前操作。
		private void buttonCancelQuit_Click(object sender, System.EventArgs e)
		{
			// Also reached through Esc, because this button is the CancelButton; FormClosing still
			// prompts if data is modified.
			Close();
		}

		//查询所输入的商品尺码是否与其它商品尺码重复
		//如果返回真，说明输入的商品尺码与其它商品尺码重复
		private bool DuplicateShortName(string UnitName)
		{
			// Matching rules, including case, are those of UnitNameExist.
			return ParentWindow.MerchandiseSize.UnitNameExist(UnitName);
		}

		//装载商品尺码信息
		private void GetMerchandiseSize()
		{
			bool Found = false;
			// Linear scan of the first table, comparing trimmed upper-case names; the first match
			// is loaded with its stored, untrimmed name.
			for (int i = 0; i < ParentWindow.MerchandiseSize.RowCount; i++)
			{
				if (ParentWindow.MerchandiseSize.MerchandiseSizeListDS.Tables[0].Rows[i]["商品尺码"].ToString().Trim().ToUpper() == OperatingUnitName.Trim().ToUpper())
				{
					Found = true;
					textBoxShortName.Text = ParentWindow.MerchandiseSize.MerchandiseSizeListDS.Tables[0].Rows[i]["商品尺码"].ToString();
					richTextBoxMemo.Text = ParentWindow.MerchandiseSize.MerchandiseSizeListDS.Tables[0].Rows[i]["说明"].ToString();
					break;
				}
			}
			// When no row matches, the fields stay empty but the form remains in edit mode.
			if (!Found)
			{
				MessageBox.Show(this, "装载商品尺码信息失败，请向管理员汇报此错误。", "装载商品尺码信息失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			}


		}

		//激活保存按钮
		private void textBoxShortName_TextChanged(object sender, System.EventArgs e)
		{
			// Save-and-new exists only in add mode; save-and-quit serves both modes.
			if (OperatingUnitName == "") //新增
			{
				buttonSaveNew.Enabled = true;
			}
			//修改
			buttonSaveQuit.Enabled = true;
			// In add mode the original name is empty, so whitespace-only input keeps the check
			// button disabled and any other text enables it.
			if (textBoxShortName.Text.Trim().ToUpper() != OperatingUnitName.ToUpper())
			{
				buttonCheckShortNameDup.Enabled = true;
			}
			else
			{
				buttonCheckShortNameDup.Enabled = false;
			}
			DataModified = true;
		}

		private void richTextBoxMemo_TextChanged(object sender, System.EventArgs e)
		{
			if (OperatingUnitName == "") //新增
			{
				buttonSaveNew.Enabled = true;
			}
			//修改
			buttonSaveQuit.Enabled = true;
			DataModified = true;
		}

		//是否启用回车跳转
		private void FormInputMerchandiseSizeInfo_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// Enter acts as Tab except in the memo box, where it inserts a new line.
			if (e.KeyCode == Keys.Enter && ActiveControl != richTextBoxMemo)
			{
				SendKeys.Send("{TAB}");
			}
		}

		private void FormInputMerchandiseSizeInfo_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
		{
			if (DataModified)
			{
				switch (MessageBox.Show(this, "数据尚未保存，是否保存对数据的修改？", "确认", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question))
				{
					// Yes validates and saves, and cancels the close if validation or saving fails
					// so the user can correct the input; No closes and discards; Cancel keeps the
					// form open.
					case DialogResult.Yes:
						string ErrorMessage = CheckData();
						if (ErrorMessage == "")
						{
							ClassWaitMessage WaitMessage = new ClassWaitMessage("正在保存数据，请稍候......");
							if (!SaveMerchandiseSizeBaseInfo(ref ErrorMessage))
							{
								
								ErrorMessage = ErrorMessage + "错误代码：0503140134。" +  "保存商品尺码信息失败。\n";
								MessageBox.Show(this, ErrorMessage, "保存商品尺码信息失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
								e.Cancel = true;
							}
							WaitMessage.Hide();
						}
						else
						{
							MessageBox.Show(this, ErrorMessage, "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
							e.Cancel = true;
						}
						break;
					case DialogResult.No:
						break;
					case DialogResult.Cancel:
						e.Cancel = true;
						break;
				}
			}
		}

		private void buttonCheckShortNameDup_Click(object sender, System.EventArgs e)
		{
			string ErrorMessage = "";
			string InputShortName = textBoxShortName.Text.Trim();
			//简称是否长度超长。
			ClassLibraryCommon.ClassData.CheckStringLength(InputShortName, 100, "尺码", ref ErrorMessage);

			if (ErrorMessage == "")
			{
				if (InputShortName != "")
				{
					ClassWaitMessage WaitMessage = new ClassWaitMessage("正在检查数据，请稍候......");
					if (DuplicateShortName(InputShortName))
					{
						WaitMessage.Hide();
						MessageBox.Show(this, "您输入的尺码 “" + InputShortName + "” 已经存在，请重新输入。", "尺码重复", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
						textBoxShortName.SelectAll();
						textBoxShortName.Focus();
					}
					else
					{
						WaitMessage.Hide();
						MessageBox.Show(this, "您输入的尺码 “" + InputShortName + "” 有效，您可以继续输入其它信息了。", "尺码有效", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
						// A valid name moves focus on to the memo.
						richTextBoxMemo.Focus();
					}
				}
				else
				{
					MessageBox.Show(this, "尺码不能为空，请您输入尺码。", "尺码无效", MessageBoxButtons.OK);
					textBoxShortName.Focus();
				}
			}
			else
			{
				MessageBox.Show(this, ErrorMessage, "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				textBoxShortName.SelectAll();
				textBoxShortName.Focus();
			}
		}
	}
}
