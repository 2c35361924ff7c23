/*
 * Dialog for entering a new merchandise vendor or editing an existing one, holding a vendor name
 * and a memo. An empty name passed to the constructor means add mode; otherwise the matching row
 * is loaded from the parent window's vendor data set on first activation. Each save path runs
 * CheckData, then SaveMerchandiseVendorBaseInfo, which writes through the parent's
 * MerchandiseVendor object and, on success, updates and selects the row in the parent's data set.
 * The text-change handlers set DataModified, a save or load clears it, and the FormClosing handler
 * uses it to offer saving before the form closes.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data.SqlClient;

namespace ClassLibraryMerchandiseInfo
{	
	/// <summary>
	/// 输入商品厂商的基本信息
	/// </summary>
	public class FormInputMerchandiseVendorInfo : Form
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Button buttonSaveQuit;
		private System.Windows.Forms.Button buttonSaveNew;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button buttonCancelQuit;

		// 父窗口，方便操作
		private FormMerchandiseVendorInfo ParentWindow;
		
		// If FirstActive = True, the form is first activated
		private bool FirstActive = true;
		
		// 被操作的单位，采用厂商全称
		private string OperatingUnitName = "";
        private Label label2;
        private TextBox textBoxShortName;
        private Label label13;
        private RichTextBox richTextBoxMemo;
        private Button buttonCheckShortNameDup;
        private GroupBox groupBox1;
        private GroupBox groupBox2;
        // 指示数据是否被修改, True 为已被修改
        private bool DataModified = false;

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="WIW">父窗口</param>
        /// <param name="UnitName">被操作的单位，采用单位的简称</param>
        public FormInputMerchandiseVendorInfo(FormMerchandiseVendorInfo WIW, string UnitName)
		{
			// Controls are built before the parent and name are stored; the name is only read
			// later, when the form is activated and when text changes.
			InitializeComponent();

			ParentWindow = WIW;
			OperatingUnitName = UnitName;
		}

		/// <summary>
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormInputMerchandiseVendorInfo));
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
            this.label1.Text = "商品厂商";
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
            this.label2.Text = "厂商";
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
            // FormInputMerchandiseVendorInfo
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
            this.Name = "FormInputMerchandiseVendorInfo";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "新增商品厂商";
            this.Activated += new System.EventHandler(this.FormInputMerchandiseVendorInfo_Activated);
            this.FormClosing += new FormClosingEventHandler(this.FormInputMerchandiseVendorInfo_FormClosing);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormInputMerchandiseVendorInfo_KeyDown);
            this.Load += new System.EventHandler(this.FormInputMerchandiseVendorInfo_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);

        }
		#endregion
		
		private void FormInputMerchandiseVendorInfo_Load(object sender, System.EventArgs e)
		{
			// 设置输入法
			ClassLibraryCommon.ClassInterface.SetImeToHangul(this.Controls);

			// 这步操作使回车键能被窗口的 KeyDown 事件检测到
			KeyPreview = true;
		}

		/// <summary>
		/// Activated fires every time the form regains focus, so FirstActive limits the setup below
		/// to the first activation.
		/// </summary>
		private void FormInputMerchandiseVendorInfo_Activated(object sender, EventArgs ex)
		{
			// 如果是第一次激活本窗体，则装载厂商资料
			if (FirstActive)
			{
				FirstActive = false;
				if (OperatingUnitName != "")
				{
					// A non-empty name means edit mode: the title changes and the fields are
					// filled from the parent's data set.
					this.Text = "修改商品厂商";
					GetMerchandiseVendor();
				}
				
				// 将表示数据已经被修改的变量置为 false ，以免触发事件
				DataModified = false;

				// Filling the fields fires both TextChanged handlers, which enable these buttons;
				// disabling them here leaves a freshly opened form with nothing to save or check.
				buttonCheckShortNameDup.Enabled = false;
				buttonSaveNew.Enabled = false;
				buttonSaveQuit.Enabled = false;

				// SelectAll 必须写在 Focus () 方法之前才能起作用
				textBoxShortName.SelectAll();
				textBoxShortName.Focus();
			}
		}

		/// <summary>
		/// Saves and keeps the form open for another entry; a validation error stops before any
		/// database call and returns focus to the name box.
		/// </summary>
		private void buttonSaveNew_Click(object sender, EventArgs e)
		{
			string ErrorMessage = CheckData();

			if (ErrorMessage == "")
			{
				// 生成等待信息窗口
				ClassLibraryCommon.ClassWaitMessage WaitWindow 
					= new ClassLibraryCommon.ClassWaitMessage("正在保存数据，请稍候......");
				
				if (SaveMerchandiseVendorBaseInfo(ref ErrorMessage)) 
				{
					WaitWindow.Hide();
					// ClearInfo fires the TextChanged handlers, which re-enable the buttons and
					// set DataModified, so both are reset after it rather than before.
					ClearInfo();
					
					buttonSaveQuit.Enabled = false; 
					buttonSaveNew.Enabled = false;
					textBoxShortName.Focus();

					DataModified = false;
				}
				else // 没有保存数据成功
				{
					WaitWindow.Hide();
					// The fixed code is appended after whatever message the insert or update left
					// in ErrorMessage.
					ErrorMessage = ErrorMessage + "错误代码：0503111844。保存商品厂商基本信息失败。\n";
					MessageBox.Show(this, ErrorMessage, 
						"保存商品厂商基本信息失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
				}
			}
			else
			{
				MessageBox.Show(this, ErrorMessage, "提示", 
					MessageBoxButtons.OK, MessageBoxIcon.Information);
				textBoxShortName.SelectAll();
				textBoxShortName.Focus();
			}
		}

		// 保存单位基本信息
		private bool SaveMerchandiseVendorBaseInfo(ref string ErrorMessage)
		{
			// Picks insert or update by mode; DataModified is set from the result, so a failed
			// save still counts as unsaved and the closing prompt will appear.
			bool SaveSuccessfully = false;

			if (OperatingUnitName == "") // 增加
			{
				if (InsertMerchandiseVendorInfo(ref ErrorMessage))	
				{
					SaveSuccessfully = true;
				}
			}
			else // 更改
			{
				if (UpdateMerchandiseVendorInfo(ref ErrorMessage)) 
				{
					SaveSuccessfully = true;
				}
			}
			DataModified = !SaveSuccessfully;

			return SaveSuccessfully;
		}

		// 添加单位
		private bool InsertMerchandiseVendorInfo(ref string ErrorMessage)
		{
			bool InsertSuccessfully = false;
			// The name is trimmed before storing, while the memo is saved exactly as typed.
			string ShortName = textBoxShortName.Text.Trim();
			string DetailMemo = richTextBoxMemo.Text;

			// 向数据库中添加商品厂商记录
			if (ParentWindow.MerchandiseVendor.Add(ShortName, DetailMemo, ref ErrorMessage))
			{
				// The parent's data set and selection change only after the database add succeeds,
				// so a failure leaves the parent window as it was.
				ParentWindow.AddDS(ShortName); // 向主窗口中的数据集添加一条记录
				ParentWindow.SelectRow(ShortName); // 选择主窗口中指定的单位
				InsertSuccessfully = true;
			}

			return InsertSuccessfully;
		}

		// 更新单位
		private bool UpdateMerchandiseVendorInfo(ref string ErrorMessage)
		{
			bool UpdateSuccessfully = false;
			string ShortName = textBoxShortName.Text.Trim();
			string DetailMemo = richTextBoxMemo.Text;

			// 更新数据库中商品厂商资料
			if (ParentWindow.MerchandiseVendor.Update(OperatingUnitName, ShortName, 
				DetailMemo, ref ErrorMessage))
			{
				// The original name (OperatingUnitName) identifies the record, which lets the name
				// itself be changed in the same update.
				ParentWindow.UpdateDS(OperatingUnitName, ShortName, DetailMemo);
				ParentWindow.SelectRow(ShortName); // 选择主窗口中指定的单位
				UpdateSuccessfully = true;
			}
			return UpdateSuccessfully;
		}

		// 清除信息，以备添加新的数据
		private void ClearInfo()
		{
			textBoxShortName.Text = "";

			richTextBoxMemo.Text = "";
		}

		// 检查保存数据的正确性
		private string CheckData()
		{
			// Problems are appended after this header; if nothing was appended the method returns
			// an empty string, which every caller treats as valid.
			string MessageString = "请检查以下项目：\n";
		
			string Temp = textBoxShortName.Text.Trim();
			if (Temp != "")
			{
				// The duplicate query is skipped when the name equals the original ignoring case:
				// editing "Abc" and typing "ABC" is not reported as a duplicate of itself. In add
				// mode the original is empty, so every non-empty name is queried.
				if ((OperatingUnitName.Trim().ToUpper() != Temp.ToUpper()) && DuplicateShortName(Temp)) // 厂商重复
				{
					MessageString = MessageString + "商品厂商简称 “" + Temp + "” 已经存在，请重新输入。\n";
				}
			}
			else 
			{
				MessageString = MessageString + "商品厂商简称不能为空。\n";
			}
			
			string Message = "";
			string Temp2 = richTextBoxMemo.Text;
			// Limits are 100 for the name and 200 for the memo; any text CheckStringLength leaves
			// in Message joins the report. The trimmed name is measured, so surrounding spaces
			// don't count.
			ClassLibraryCommon.ClassData.CheckStringLength(Temp, 100, "商品厂商", ref Message);
			ClassLibraryCommon.ClassData.CheckStringLength(Temp2, 200, "说明", ref Message);
			if (Message != "")
			{
				MessageString = MessageString + Message;
			}

			if (MessageString == "请检查以下项目：\n")
			{
				MessageString = "";
			}

			return MessageString;
		}

		/// <summary>
		/// Same validation and save as buttonSaveNew_Click, but closes on success; DataModified is
		/// false by then, so FormClosing does not ask again.
		/// </summary>
		private void buttonSaveQuit_Click(object sender, EventArgs e)
		{
			string ErrorMessage = CheckData();

			if (ErrorMessage == "")
			{
				// 生成等待信息窗口
				ClassLibraryCommon.ClassWaitMessage WaitWindow 
					= new ClassLibraryCommon.ClassWaitMessage("正在保存数据，请稍候......");
				WaitWindow.Show();

				if (SaveMerchandiseVendorBaseInfo(ref ErrorMessage)) 
				{
					WaitWindow.Hide();
					Close();
				}
				else // 没有保存数据成功
				{
					WaitWindow.Hide();
					ErrorMessage = ErrorMessage + "错误代码：0503132339。保存商品厂商失败\n";
					MessageBox.Show(this, ErrorMessage, "保存商品厂商失败", 
						MessageBoxButtons.OK, MessageBoxIcon.Information);
				}
			}
			else
			{
				MessageBox.Show(this, ErrorMessage, "提示", 
					MessageBoxButtons.OK, MessageBoxIcon.Information);
				textBoxShortName.SelectAll();
				textBoxShortName.Focus();
			}
		}

		/// <summary>
		/// Closing runs FormClosing, which offers to save when DataModified is set; Esc also ends
		/// up here because this button is the form's CancelButton.
		/// </summary>
		private void buttonCancelQuit_Click(object sender, EventArgs e)
		{
			Close();
		}

		// 检查单位是否已经存在
		// UnitName: 要检查的单位名称
		// 若存在返回 true, 否则返回 false
		private bool DuplicateShortName(string UnitName)
		{
			// The lookup is made by the parent's vendor object, so CheckData and the check button
			// share one duplicate rule.
			return ParentWindow.MerchandiseVendor.UnitNameExist(UnitName);
		}

		private void GetMerchandiseVendor()
		{
			// 装载单位资料
			bool Done = false;
			
			// Scans the first RowCount rows of table 0, comparing the vendor column with the
			// original name after trimming and upper-casing both; the first match fills both
			// fields.
			for (int i = 0; i < ParentWindow.MerchandiseVendor.RowCount; i++)
			{
				if (ParentWindow.MerchandiseVendor.
					MerchandiseVendorListDS.Tables[0].Rows[i]["商品厂商"].ToString().Trim().ToUpper() == 
					OperatingUnitName.Trim().ToUpper())
				{
					Done = true;
					// The stored value is shown untrimmed, so the box may differ from
					// OperatingUnitName in spaces or case.
					textBoxShortName.Text = ParentWindow.MerchandiseVendor.MerchandiseVendorListDS.Tables[0].Rows[i]["商品厂商"].ToString();
					richTextBoxMemo.Text = ParentWindow.MerchandiseVendor.MerchandiseVendorListDS.Tables[0].Rows[i]["说明"].ToString();
					break;
				}
			}

			// Without a matching row the fields stay empty while the form remains in edit mode.
			if (!Done)
			{
				MessageBox.Show(this, "装载商品厂商信息失败，请向管理员汇报此错误。", 
					"装载商品厂商信息失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
		}

		private void textBoxShortName_TextChanged(object sender, EventArgs e)
		{
			// Save-and-new is offered only in add mode; in edit mode it stays disabled.
			if (OperatingUnitName == "")
			{
				buttonSaveNew.Enabled = true;
			}
			buttonSaveQuit.Enabled = true;
			
			// The check button is enabled only when the trimmed name differs from the original
			// ignoring case; in add mode that means any non-blank text, since the original is
			// empty.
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

		private void richTextBoxMemo_TextChanged(object sender, EventArgs e)
		{
			if (OperatingUnitName == "")
			{
				buttonSaveNew.Enabled = true;
			}
			buttonSaveQuit.Enabled = true;
			
			DataModified = true;
		}

		// 将回车键转换为 Tab 键（说明框除外）
		private void FormInputMerchandiseVendorInfo_KeyDown(object sender, KeyEventArgs e)
		{
			// Enter moves focus onward as Tab would, except in the memo box, where Enter still
			// inserts a line break.
			if ((e.KeyCode == Keys.Return) && (ActiveControl != richTextBoxMemo))
			{
				SendKeys.Send("{TAB}");    
			}
		}

		// 当卸载窗口时，检查数据是否被修改
		private void FormInputMerchandiseVendorInfo_FormClosing(object sender, FormClosingEventArgs e)
		{
			// Yes validates and saves, cancelling the close on any failure; No matches no case and
			// lets the form close unsaved; Cancel keeps the form open.
			if (DataModified)
			{
				switch (MessageBox.Show(this, "数据尚未保存，是否保存对数据的修改？", "确认", 
					MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question)){
					case DialogResult.Yes :
					{
						string ErrorMessage = CheckData();

						if (ErrorMessage == "")
						{
							// 生成等待信息窗口
							ClassLibraryCommon.ClassWaitMessage WaitWindow 
								= new ClassLibraryCommon.ClassWaitMessage("正在保存数据，请稍候......");
				
							if (!SaveMerchandiseVendorBaseInfo(ref ErrorMessage)) 
							{
								ErrorMessage = ErrorMessage + "错误代码：0503140134。保存商品厂商信息失败。\n";
								MessageBox.Show(this, ErrorMessage, "保存商品厂商信息失败", 
									MessageBoxButtons.OK, MessageBoxIcon.Information);
								// Cancelling the close keeps the entered data on screen after a
								// failed save.
								e.Cancel = true;
							}
							WaitWindow.Hide();
						}
						else
						{
							MessageBox.Show(this, ErrorMessage, "提示", 
								MessageBoxButtons.OK, MessageBoxIcon.Information);
							e.Cancel = true;
						}
						break;
					}
					case DialogResult.Cancel :
						e.Cancel = true;
						break;
				}
			}
		}

		/// <summary>
		/// Checks length first, then emptiness, and queries for a duplicate only when both pass; a
		/// unique name moves focus on to the memo.
		/// </summary>
		private void buttonCheckShortNameDup_Click(object sender, EventArgs e)
		{
			string Message = "";
			string ShortName = textBoxShortName.Text.Trim();
			ClassLibraryCommon.ClassData.CheckStringLength(ShortName, 100, "厂商", ref Message);
			
			if (Message == "")
			{
				if (ShortName != "")
				{
					ClassLibraryCommon.ClassWaitMessage WaitWindow = new ClassLibraryCommon.ClassWaitMessage("正在检查数据，请稍候......");
					
					if (DuplicateShortName(ShortName))
					{
						WaitWindow.Hide();
						MessageBox.Show(this, 
							"您输入的厂商 “" + ShortName + "” 已经存在，请重新输入。", 
							"厂商重复", MessageBoxButtons.OK, MessageBoxIcon.Information);
						textBoxShortName.SelectAll();
						textBoxShortName.Focus();
					}
					else
					{
						WaitWindow.Hide();
						MessageBox.Show(this, 
							"您输入的厂商 “" + ShortName + "” 有效，您可以继续输入其它信息了。", 
							"厂商有效", MessageBoxButtons.OK, MessageBoxIcon.Information);
						richTextBoxMemo.Focus();
					}
				}
				else
				{
					MessageBox.Show(this, "厂商不能为空，请您输入厂商。", "厂商无效", 
						MessageBoxButtons.OK);
					textBoxShortName.Focus();
				}
			}
			else
			{
				MessageBox.Show(this, Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
				textBoxShortName.SelectAll();
				textBoxShortName.Focus();
			}

		}
	}
}
