/*
 * Provides a dialog for adding a new goods specification or editing an existing one, backed by the
 * specification list that the parent window owns. An empty OperatingSpecificationName puts the
 * dialog in add mode; otherwise the first activation loads that row into the fields for editing.
 * Each save path runs CheckData first, then inserts or updates through the parent's
 * MerchandiseSpecification object and refreshes the parent's grid with AddDS or UpdateDS and
 * SelectRow. The DataModified flag is shared by the text-change handlers, the save routine and
 * FormClosing, and decides whether closing asks to save.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace ClassLibraryMerchandiseInfo
{
    ///
    /// 此窗体实现输入规格信息的功能
    /// 
	public class FormInputMerchandiseSpecificationInfo : System.Windows.Forms.Form
	{
		#region 私有变量

		/// <summary>
		/// Source of the specification data and of the grid refresh calls; every lookup and save
		/// goes through it.
		/// </summary>
		private FormMerchandiseSpecificationInfo ParentWindow;

		/// <summary>
		/// Makes the setup in the Activated handler run only on the first activation, not each time
		/// the dialog regains focus.
		/// </summary>
		private bool FirstActive = true;

		/// <summary>
		/// Set by any text edit and cleared after a successful save; FormClosing prompts only while
		/// it is true.
		/// </summary>
		private bool DataModified;

		/// <summary>
		/// Specification being edited; empty means add mode. It is also the old key passed to
		/// Update and the name CheckData exempts from the duplicate check.
		/// </summary>
		private string OperatingSpecificationName = "";
		#endregion

		#region 控件
		private System.ComponentModel.IContainer components = null;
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
		#endregion

		#region 构造函数
		public FormInputMerchandiseSpecificationInfo(FormMerchandiseSpecificationInfo WIW, string SpecificationName)
		{
			InitializeComponent();

			ParentWindow = WIW;

			OperatingSpecificationName = SpecificationName;
		}
		#endregion

		#region 清理资源
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		#endregion

		#region 窗体设计器生成的代码
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormInputMerchandiseSpecificationInfo));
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
			this.label1.Text = "商品规格";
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
			this.label2.Text = "规格";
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
			// FormInputMerchandiseSpecificationInfo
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
			this.Name = "FormInputMerchandiseSpecificationInfo";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "新增商品规格";
			this.Activated += new System.EventHandler(this.FormInputMerchandiseSpecificationInfo_Activated);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormInputMerchandiseSpecificationInfo_FormClosing);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormInputMerchandiseSpecificationInfo_KeyDown);
			this.Load += new System.EventHandler(this.FormInputMerchandiseSpecificationInfo_Load);
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			this.ResumeLayout(false);
		}
		#endregion

        #region 父窗体装载
        ///
        /// 父窗体装载事件，设定默认焦点的控件
        /// 
        /// 触发事件的父窗体
        /// 触发事件的事件类
		private void FormInputMerchandiseSpecificationInfo_Load(object sender, System.EventArgs e)
		{
			ClassLibraryCommon.ClassInterface.SetImeToHangul(this.Controls);

			// KeyPreview lets the form's KeyDown handler see Enter before the focused control
			// does.
			this.KeyPreview = true;
		}

		private void FormInputMerchandiseSpecificationInfo_Activated(object sender, System.EventArgs e)
		{
			if (FirstActive)
			{
				FirstActive = false;

				if (OperatingSpecificationName != "")
				{
					this.Text = "修改商品规格";
					// Filling the text boxes fires their TextChanged handlers, which set
					// DataModified and enable the buttons, so the lines below must run after this
					// call to undo that.
					GetMerchandiseSpecification();
				}

				DataModified = false;

				buttonCheckShortNameDup.Enabled = false;
				buttonSaveNew.Enabled = false;
				buttonSaveQuit.Enabled = false;
				textBoxShortName.SelectAll();
				textBoxShortName.Focus();
			}
		}
		#endregion

        #region “保存并新增”按钮
        ///
        /// “保存并新增” - 保存信息并继续输入新数据
        /// 
		private void buttonSaveNew_Click(object sender, System.EventArgs e)
		{
			string ErrorMessage = CheckData();
			if (ErrorMessage == "")
			{
				ClassLibraryCommon.ClassWaitMessage WaitMessage = new ClassLibraryCommon.ClassWaitMessage("正在保存数据，请稍候......");
				if (SaveMerchandiseSpecificationBaseInfo(ref ErrorMessage))
				{
					WaitMessage.Hide();

                    // ClearInfo fires TextChanged, which enables the buttons and sets DataModified
                    // again, so the resets below must come after it.
                    ClearInfo();						//清空输入，准备输入下一个商品规格
					buttonSaveQuit.Enabled = false;
					buttonSaveNew.Enabled = false;
					this.textBoxShortName.Focus();

					DataModified = false;
				}
				else
				{
					WaitMessage.Hide();
					ErrorMessage = ErrorMessage + "错误代码：0503111844。保存商品规格基本信息失败。\n";
					MessageBox.Show(this, ErrorMessage, "保存商品规格基本信息失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				}
			}
			else
			{
				MessageBox.Show(this, ErrorMessage, "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				textBoxShortName.SelectAll();
				textBoxShortName.Focus();
			}
		}
        #endregion

        #region 保存商品规格基本信息
        ///
        /// 保存商品规格基本信息
        /// 
        /// ***  说明 *****
        ///     如果是保存新商品规格，则OperatingSpecificationName的值为“空”。
		private bool SaveMerchandiseSpecificationBaseInfo(ref string ErrorMessage)
		{
			bool Result = false;

            if (OperatingSpecificationName == "")			//增加数据
            {
                if (InsertMerchandiseSpecificationInfo(ref ErrorMessage))
				{
				    Result = true;
				}
			}
			else											//修改数据
			{
				if (UpdateMerchandiseSpecificationInfo(ref ErrorMessage))
				{
					Result = true;
                }
			}

			// On success the flag clears, so a later Close does not prompt; on failure it stays
			// set, so unsaved edits are still guarded.
			DataModified = !Result;

			return Result;

		}

		private bool InsertMerchandiseSpecificationInfo(ref string ErrorMessage)
		{
			bool Result = false;
			// The name is trimmed before saving, but the memo is stored as typed.
			string ls_规格 = textBoxShortName.Text.Trim();
            string ls_说明 = richTextBoxMemo.Text;
			if (ParentWindow.MerchandiseSpecification.Add(ls_规格, ls_说明,ref ErrorMessage))
			{
				ParentWindow.AddDS(ls_规格);
				ParentWindow.SelectRow(ls_规格);
				Result = true; 
			}

			return Result;
		}

		private bool UpdateMerchandiseSpecificationInfo(ref string ErrorMessage)
		{
			bool Result = false;

			string ls_规格 = textBoxShortName.Text.Trim();
			string ls_说明 = richTextBoxMemo.Text;

			// Passes the old name as the key and the new name as a value, so a rename and a memo
			// change are one update.
			if (ParentWindow.MerchandiseSpecification.Update(OperatingSpecificationName, ls_规格,ls_说明, ref ErrorMessage))
			{
				ParentWindow.UpdateDS(OperatingSpecificationName, ls_规格,ls_说明);
				ParentWindow.SelectRow(ls_规格);
				Result = true;
			}

			return Result;

		}

		///
		/// 清空输入
		/// 
		private void ClearInfo()
		{
			textBoxShortName.Text = "";
			richTextBoxMemo.Text = "";
		}
		#endregion

		#region 数据检查
		///
		/// 数据正确性检查
		/// 
		private string CheckData()
		{
			string ErrorMessage = "请检查以下项目：\n";

			string ls_规格简称 = textBoxShortName.Text.Trim();
            
			if (ls_规格简称 != "")
            {
                // The duplicate lookup is skipped when the name matches the one being edited,
                // ignoring case. Editing "A4" and keeping "a4" does not report itself as a
                // duplicate. In add mode the old name is empty, so every non-empty name is
                // checked.
                if ((OperatingSpecificationName.Trim().ToUpper() != ls_规格简称.ToUpper()) && DuplicateShortName(ls_规格简称))
				{
					ErrorMessage = ErrorMessage + "商品规格简称 “" +ls_规格简称 + "” 已经存在，请重新输入。\n";
				}
			}
			else
			{
				ErrorMessage = ErrorMessage + "商品规格简称不能为空。\n";
			}

			string ls_Temp = "";
			// Both lengths are checked against 200; whatever the helper writes into ls_Temp is
			// appended to the error text below.
			ClassLibraryCommon.ClassData.CheckStringLength(ls_规格简称,200,"商品规格",ref ls_Temp);
            string ls_说明 = richTextBoxMemo.Text;
			ClassLibraryCommon.ClassData.CheckStringLength(ls_说明,200,"说明",ref ls_Temp);
			if (ls_Temp != "")
			{
				ErrorMessage = ErrorMessage + ls_Temp;
			}

			// If nothing was added after the heading, the input is valid and an empty string is
			// returned; the callers treat "" as success.
			if (ErrorMessage == "请检查以下项目：\n")
			{
				ErrorMessage = "";
			}

			return ErrorMessage;
		}
		#endregion

		#region “保存并退出”按钮
        ///
        /// “保存并退出” - 保存信息并退出输入窗口
        /// 
		private void buttonSaveQuit_Click(object sender, System.EventArgs e)
		{
			string ErrorMessage = CheckData();
			if (ErrorMessage == "")
			{
				ClassLibraryCommon.ClassWaitMessage WaitMessage = new ClassLibraryCommon.ClassWaitMessage("正在保存数据，请稍候......");
				WaitMessage.Show();

				if (SaveMerchandiseSpecificationBaseInfo(ref ErrorMessage))
				{
					WaitMessage.Hide();
					// DataModified is already false after the save, so FormClosing lets the form
					// close without asking.
					this.Close();
				}
				else
				{
					WaitMessage.Hide();
					ErrorMessage = ErrorMessage + "错误代码：0503132339。保存商品规格失败\n";
					MessageBox.Show(this, ErrorMessage, "保存商品规格失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				}
			}
			else
			{
				MessageBox.Show(this, ErrorMessage, "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				textBoxShortName.SelectAll();
				textBoxShortName.Focus();
			}
		}
		#endregion

		#region “放弃并退出”按钮
		private void buttonCancelQuit_Click(object sender, System.EventArgs e)
		{
			// Close goes through FormClosing, which asks to save if there are unsaved edits. The
			// same button is the form's CancelButton, so Esc takes this path too.
			this.Close();
		}
        #endregion

        #region 检查规格是否已经存在
        ///
        /// 检查规格是否已经存在
        /// 
        /// 规格 = “规格”
		private bool DuplicateShortName(string SpecificationName)
		{
			return ParentWindow.MerchandiseSpecification.SpecificationNameExist(SpecificationName);
		}
		#endregion

        #region 获取商品规格基本信息
        ///
        /// 获取商品规格信息
        /// 
		private void GetMerchandiseSpecification()
		{
			bool Found = false;
			// Linear scan of the parent's first table, matching the specification column
			// case-insensitively after trimming; the first match fills both fields.
			for(int i = 0 ; i < ParentWindow.MerchandiseSpecification.RowCount ; i++)
			{
				if(ParentWindow.MerchandiseSpecification.MerchandiseSpecificationListDS.Tables[0].Rows[i]["商品规格"].ToString().Trim().ToUpper() == OperatingSpecificationName.Trim().ToUpper())
				{
					Found = true;
					this.textBoxShortName.Text = ParentWindow.MerchandiseSpecification.MerchandiseSpecificationListDS.Tables[0].Rows[i]["商品规格"].ToString();
					this.richTextBoxMemo.Text = ParentWindow.MerchandiseSpecification.MerchandiseSpecificationListDS.Tables[0].Rows[i]["说明"].ToString();
					break;
				}
			}
			// A missing row only shows a message; the dialog stays open with empty fields.
			if(!Found)
			{
				MessageBox.Show(this,"装载商品规格信息失败，请向管理员汇报此错误。","装载商品规格信息失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			}
		}
		#endregion

		#region 数据Changed事件
		private void textBoxShortName_TextChanged(object sender, System.EventArgs e)
		{
			// Save-and-new is offered only in add mode; in edit mode only save-and-quit is
			// enabled.
			if(OperatingSpecificationName=="")
			{
                buttonSaveNew.Enabled = true;
			}
			buttonSaveQuit.Enabled = true;

			// The duplicate-check button is enabled only when the trimmed name differs from the
			// original, ignoring case. In add mode the original is "", so any non-blank text
			// enables it.
			if(textBoxShortName.Text.Trim().ToUpper() != OperatingSpecificationName.ToUpper())
			{
				buttonCheckShortNameDup.Enabled = true;
			}
			else
			{
				buttonCheckShortNameDup.Enabled = false;
			}

			this.DataModified = true;
		}

		private void richTextBoxMemo_TextChanged(object sender, System.EventArgs e)
		{
			if(OperatingSpecificationName == "")
			{
				buttonSaveNew.Enabled = true;
			}
			buttonSaveQuit.Enabled = true;
			DataModified = true;
		}

		#endregion

		#region 快捷键
		private void FormInputMerchandiseSpecificationInfo_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// Enter moves focus to the next control like Tab, except in the memo box, where it
			// keeps its normal role.
			if (e.KeyCode == System.Windows.Forms.Keys.Return && this.ActiveControl != this.richTextBoxMemo)
			{
				SendKeys.Send("{TAB}");
			}
		}

		#endregion

		#region 窗体关闭时的事件
		private void FormInputMerchandiseSpecificationInfo_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
		{
			if (DataModified)
			{
				DialogResult dr = MessageBox.Show(this, "数据尚未保存，是否保存对数据的修改？", "确认", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);

				// "No" has no case, so the form closes and the edits are dropped.
				switch (dr)
				{
					case DialogResult.Yes:          //选择是，保存
						{
							// The same check and save as the buttons run here; failed validation
							// or a failed save sets e.Cancel so the dialog stays open with the
							// user's input.
							string ErrorMessage = CheckData();
							if (ErrorMessage == "")
							{
								ClassLibraryCommon.ClassWaitMessage WaitMessage = new ClassLibraryCommon.ClassWaitMessage("正在保存数据，请稍候......");

								//修改
								if (SaveMerchandiseSpecificationBaseInfo(ref ErrorMessage))
								{
								}
								else
								{
									ErrorMessage = ErrorMessage + "错误代码：0503140134。保存商品规格信息失败。\n";

									MessageBox.Show(this, ErrorMessage, "保存商品规格信息失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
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

						}
					case DialogResult.Cancel:       //选择取消，不关闭窗口
						{
							e.Cancel = true;
							break;
						}
				}
			}
		}
		#endregion

        #region 检查规格是否重复事件
        ///
        /// 检查规格是否重复事件
        /// 
		private void buttonCheckShortNameDup_Click(object sender, System.EventArgs e)
		{
			string ErrorMessage = "";

			string ls_规格 = this.textBoxShortName.Text.Trim();

            // The length is checked before emptiness, so an over-long name shows the length
            // message and never reaches the duplicate lookup.
            ClassLibraryCommon.ClassData.CheckStringLength(ls_规格, 200, "规格", ref ErrorMessage);

			if(ErrorMessage == "")
			{
                if (ls_规格.Trim() != "" )
				{
					ClassLibraryCommon.ClassWaitMessage WaitMessage = new ClassLibraryCommon.ClassWaitMessage("正在检查数据，请稍候......");
                    // Unlike CheckData, this lookup does not exempt the name being edited, but the
                    // button is disabled while the name equals the original.
                    if (DuplicateShortName(ls_规格))
					{
						WaitMessage.Hide();

                        MessageBox.Show(this, "您输入的规格 “" + ls_规格 + "” 已经存在，请重新输入。", "规格重复", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        textBoxShortName.SelectAll();
                        textBoxShortName.Focus();
					}
					else
					{
						WaitMessage.Hide();

                        MessageBox.Show(this, "您输入的规格 “" + ls_规格 + "” 有效，您可以继续输入其它信息了。", "规格有效", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        richTextBoxMemo.Focus();
					}
				}
				else
				{
                    MessageBox.Show(this, "规格不能为空，请您输入规格。", "规格无效", MessageBoxButtons.OK);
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
		#endregion
    }
}
