/*
 * Dialog that adds a new merchandise brand when UnitName is empty, or edits the brand named by
 * UnitName otherwise. Saves go through the parent window's MerchandiseBand object, and on success
 * the parent's dataset and row selection are updated to match. The first activation loads the
 * existing row in edit mode, then resets the buttons and the modified flag. After that, text
 * changes re-enable saving and mark the data as modified. Every save path runs CheckData first and
 * then SaveMerchandiseBandBaseInfo, and FormClosing offers to save when the modified flag is set.
 */
using System;
using System.Drawing;
using System.Data.SqlClient;
using System.Windows.Forms;

using ClassLibraryCommon;

namespace ClassLibraryMerchandiseInfo
{
	/// <summary>
	/// Input form for adding or editing a merchandise brand.
	/// </summary>
	public class FormInputMerchandiseBandInfo : System.Windows.Forms.Form
	{
		/// <summary>
		/// Lets the one-time setup in the Activated handler run only on the first activation,
		/// because Activated fires every time the form regains focus.
		/// </summary>
		private bool FirstActive = true;
		/// <summary>
		/// Empty means add mode; otherwise it is the brand being edited. It is used to find the
		/// row, as the key for Update, and to skip the duplicate check when the name is unchanged.
		/// </summary>
		private string OperatingUnitName = "";
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Button buttonSaveQuit;
		private System.Windows.Forms.Button buttonSaveNew;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button buttonCancelQuit;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox textBoxShortName;
		private System.Windows.Forms.Label label13;
		private System.Windows.Forms.RichTextBox richTextBoxMemo;

		private FormMerchandiseBandInfo ParentWindow;
		/// <summary>
		/// Set by both TextChanged handlers and cleared after a successful save or first
		/// activation; while true, closing the form asks whether to save.
		/// </summary>
		private bool DataModified;
		private System.Windows.Forms.Button buttonCheckShortNameDup;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.GroupBox groupBox2;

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
        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormInputMerchandiseBandInfo));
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
            this.label1.Text = "商品品牌";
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
            this.label2.Text = "品牌";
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
            // FormInputMerchandiseBandInfo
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
            this.Name = "FormInputMerchandiseBandInfo";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "新增商品品牌";
            this.Activated += new System.EventHandler(this.FormInputMerchandiseBandInfo_Activated);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormInputMerchandiseBandInfo_FormClosing);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormInputMerchandiseBandInfo_KeyDown);
            this.Load += new System.EventHandler(this.FormInputMerchandiseBandInfo_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);

        }
		#endregion

		/// <summary>
		/// WIW supplies the MerchandiseBand data object and the dataset/selection methods used
		/// after saving; UnitName selects add ("") or edit mode.
		/// </summary>
		public FormInputMerchandiseBandInfo( FormMerchandiseBandInfo WIW, string UnitName)
		{
			InitializeComponent();

			ParentWindow = WIW;
			OperatingUnitName = UnitName;
		}

		private void FormInputMerchandiseBandInfo_Load(object sender, System.EventArgs e)
		{
			//激活本窗体所有控件的输入法
			ClassInterface.SetImeToHangul(this.Controls);

			// Lets the form's KeyDown handler see keys before the focused control, which the
			// Enter-to-Tab handling needs.
			this.KeyPreview = true;
		}

		private void FormInputMerchandiseBandInfo_Activated(object sender, System.EventArgs e)
		{
			//只要窗体变成活动窗口就会触发Activated事件，
			//所以需要声明一个布尔变量，只有满足以下条件是才进行后续操作：
			//（１）窗体变成活动窗口；
			//（２）该布尔变量的值是true。
			//只要满足了以上两个条件就把该布尔变量的值改为false，以防下次满足（１）时再进行后续操作。
			if (FirstActive)
			{
				FirstActive = false;
				if (OperatingUnitName != "")
				{
					this.Text = "修改商品品牌";
					// Filling the text boxes here fires their TextChanged handlers, which enable
					// the buttons and set DataModified; the lines below undo that so a freshly
					// loaded record counts as unmodified.
					GetMerchandiseBand();
				}

				// Must come after GetMerchandiseBand, otherwise the loaded record would look
				// edited and trigger the save prompt on close.
				DataModified = false; 
				this.buttonCheckShortNameDup.Enabled = false;
				this.buttonSaveNew.Enabled = false;
				this.buttonSaveQuit.Enabled = false;

				this.textBoxShortName.SelectAll();
				this.textBoxShortName.Focus();
			}
		}

		private void buttonSaveNew_Click(object sender, System.EventArgs e)
		{
			String ErrorMessage = this.CheckData();
			if (ErrorMessage == "")
			{
				ClassLibraryCommon.ClassWaitMessage WaitMessage = new ClassLibraryCommon.ClassWaitMessage("正在保存数据，请稍候......");

				if (this.SaveMerchandiseBandBaseInfo(ref ErrorMessage))
				{
					WaitMessage.Hide();

					// ClearInfo fires TextChanged, which re-enables the buttons and sets
					// DataModified, so they are reset after it for the next entry.
					this.ClearInfo();
					this.buttonSaveQuit.Enabled = false;
					this.buttonSaveNew.Enabled = false;
					this.textBoxShortName.Focus();

					DataModified = false;
				}
				else
				{
					WaitMessage.Hide();
					ErrorMessage += "错误代码：0503111844。保存商品品牌基本信息失败。\n";
					MessageBox.Show(this, ErrorMessage, "保存商品品牌基本信息失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
				}
			}
			else
			{
				MessageBox.Show(this, ErrorMessage, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
				this.textBoxShortName.SelectAll();
				this.textBoxShortName.Focus();
			}
		}


		/// <summary>
		/// Picks Insert or Update by mode; DataModified becomes !Success, so after a failed save
		/// closing still prompts.
		/// </summary>
		private bool SaveMerchandiseBandBaseInfo(ref string ErrorMessage)
		{
			bool Success = false;

			if (OperatingUnitName == "")
			{
				if (InsertMerchandiseBandInfo(ref ErrorMessage))
				{
					Success = true;
				}
			}
			else
			{
				if (UpdateMerchandiseBandInfo(ref ErrorMessage))
				{
					Success = true;
				}
			}
			DataModified = (!Success);

			return Success;
		}

		private bool InsertMerchandiseBandInfo(ref string ErrorMessage)
		{
			bool Success = false;
			string m_MerchandiseBand = this.textBoxShortName.Text.Trim();
			string m_Memo = this.richTextBoxMemo.Text;

			// The parent's dataset and selection are changed only after Add reports success; the
			// name is trimmed but the memo is kept as typed.
			if (ParentWindow.MerchandiseBand.Add(m_MerchandiseBand, m_Memo, ref ErrorMessage))
			{
				ParentWindow.AddDS(m_MerchandiseBand);
				ParentWindow.SelectRow(m_MerchandiseBand);

				Success = true;
			}
			return Success;
		}

		private bool UpdateMerchandiseBandInfo(ref string ErrorMessage)
		{
			bool Success = false;
			string m_MerchandiseBand = this.textBoxShortName.Text.Trim();
			string m_Memo = this.richTextBoxMemo.Text;

			// Keyed by the original name, so a rename (for example "abc" to "xyz") updates the
			// existing row instead of adding a new one.
			if (ParentWindow.MerchandiseBand.Update(OperatingUnitName, m_MerchandiseBand, m_Memo, ref ErrorMessage))
			{
				ParentWindow.UpdateDS(OperatingUnitName, m_MerchandiseBand, m_Memo);
				ParentWindow.SelectRow(m_MerchandiseBand);

				Success = true;
			}
			return Success;
		}

		private void ClearInfo()
		{
			this.textBoxShortName.Text = "";
			this.richTextBoxMemo.Text = "";
		}

		/// <summary>
		/// Returns "" when the input is valid; otherwise it returns the header line followed by one
		/// line per problem, covering empty or duplicate name and length limits of 100 and 200.
		/// </summary>
		private string CheckData()
		{
			//返回值是一条消息，该消息的内容是有关对输入数据的全面检查情况。
			string ErrorMessage = "请检查以下项目：\n";

			string m_MerchandiseType = this.textBoxShortName.Text.Trim();

			if (m_MerchandiseType != "")
			{
				// In edit mode a name equal to the original ignoring case, such as "abc" for
				// "ABC", is not treated as a duplicate; in add mode the original is "", so any
				// non-empty name is looked up.
				if (OperatingUnitName.Trim().ToUpper() != m_MerchandiseType.ToUpper() && 
					DuplicateShortName(m_MerchandiseType))
				{
					ErrorMessage += "商品品牌简称 “" + m_MerchandiseType + "” 已经存在，请重新输入。\n";
				}
			}
			else
			{
				ErrorMessage += "商品品牌简称不能为空。\n";
			}

			string	m_CustomerErrMsg = "";
			string m_Memo = this.richTextBoxMemo.Text;
			ClassData.CheckStringLength(m_MerchandiseType, 100, "商品品牌", ref m_CustomerErrMsg);
			ClassData.CheckStringLength(m_Memo, 200, "说明", ref m_CustomerErrMsg);

			if (m_CustomerErrMsg != "")
			{
				ErrorMessage += m_CustomerErrMsg;
			}

			// If nothing was appended after the header, the input passed every check.
			if (ErrorMessage == "请检查以下项目：\n")
			{
				ErrorMessage = "";
			}

			return ErrorMessage;
		}

		private void buttonSaveQuit_Click(object sender, System.EventArgs e)
		{
			String ErrorMessage = this.CheckData();
			if (ErrorMessage == "")
			{
				ClassLibraryCommon.ClassWaitMessage WaitMessage = new ClassLibraryCommon.ClassWaitMessage("正在保存数据，请稍候......");
				WaitMessage.Show();

				if (this.SaveMerchandiseBandBaseInfo(ref ErrorMessage))
				{
					WaitMessage.Hide();
					// Close runs FormClosing, but DataModified is already false after a successful
					// save, so no prompt appears.
					this.Close();
				}
				else
				{
					WaitMessage.Hide();
					ErrorMessage += "错误代码：0503132339。保存商品品牌失败\n";
					MessageBox.Show(this, ErrorMessage, "保存商品品牌失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
				}
			}
			else
			{
				MessageBox.Show(this, ErrorMessage, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
				this.textBoxShortName.SelectAll();
				this.textBoxShortName.Focus();
			}
		}

		private void buttonCancelQuit_Click(object sender, System.EventArgs e)
		{
			// Closing still passes through FormClosing, so unsaved edits trigger the save
			// question.
			this.Close();
		}

		private bool DuplicateShortName(string UnitName)
		{
			return ParentWindow.MerchandiseBand.UnitNameExist(UnitName);
		}

		/// <summary>
		/// Scans the parent's first table row by row and matches the brand column trimmed and
		/// case-insensitive. The first match fills both fields with the stored values; if nothing
		/// matches, the fields stay empty and a message is shown.
		/// </summary>
		private void GetMerchandiseBand()
		{
			bool Success = false;

			for(int I = 0; I < ParentWindow.MerchandiseBand.RowCount; I++)
			{
				if (ParentWindow.MerchandiseBand.MerchandiseBandListDS.Tables[0].Rows[I]["商品品牌"].ToString().Trim().ToUpper() == OperatingUnitName.Trim().ToUpper())
				{
					Success = true;
					textBoxShortName.Text = ParentWindow.MerchandiseBand.MerchandiseBandListDS.Tables[0].Rows[I]["商品品牌"].ToString();
					richTextBoxMemo.Text = ParentWindow.MerchandiseBand.MerchandiseBandListDS.Tables[0].Rows[I]["说明"].ToString();
					break;
				}
			}

			if (!Success)
			{
				MessageBox.Show(this, "装载商品品牌信息失败，请向管理员汇报此错误。", "装载商品品牌信息失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
		}

		private void textBoxShortName_TextChanged(object sender, System.EventArgs e)
		{
			//（仅新增时执行）按钮“保存并新增”可用。
			if (OperatingUnitName == "")
			{
				this.buttonSaveNew.Enabled = true;
			}

			//（修改和新增时都需执行）按钮“保存并退出”可用，如果已经在输入了，那么就允许存盘退出。
			this.buttonSaveQuit.Enabled = true;

			//如果这个品牌已经是数据库里存在的纪录，那么检查是否重复按钮就不再需要激活状态了。
			//因为它已经保存在数据库里了，自然不会重复了。
			if (this.textBoxShortName.Text.Trim().ToUpper() != OperatingUnitName.ToUpper())
			{
				this.buttonCheckShortNameDup.Enabled = true;
			}
			else
			{
				this.buttonCheckShortNameDup.Enabled = false;
			}

			DataModified = true;
		}

		private void richTextBoxMemo_TextChanged(object sender, System.EventArgs e)
		{
			//（仅新增时执行）按钮“保存并新增”可用。
			if (OperatingUnitName == "")
			{
				this.buttonSaveNew.Enabled = true;
			}

			//（修改和新增时都需执行）按钮“保存并退出”可用，如果已经在输入了，那么就允许存盘退出。
			this.buttonSaveQuit.Enabled = true;

			DataModified = true;
		}

		private void FormInputMerchandiseBandInfo_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// Enter moves focus like Tab, except in the memo box, where Enter must still insert a
			// line break.
			if(e.KeyCode == Keys.Return && this.ActiveControl != richTextBoxMemo)
			{
				SendKeys.Send("{TAB}");
			}
		}

		private void FormInputMerchandiseBandInfo_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
		{
			if (DataModified)
			{
				// Yes validates and saves, and keeps the form open if either step fails; No closes
				// and discards the edits; Cancel keeps the form open.
				switch (MessageBox.Show(this, "数据尚未保存，是否保存对数据的修改？", "确认", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question))
				{
					case DialogResult.Yes :
						String ErrorMessage = this.CheckData();
						if (ErrorMessage == "")
						{
							ClassLibraryCommon.ClassWaitMessage WaitMessage = new ClassLibraryCommon.ClassWaitMessage("正在保存数据，请稍候......");

							if (!this.SaveMerchandiseBandBaseInfo(ref ErrorMessage))
							{
								ErrorMessage += "错误代码：0503140134。保存商品品牌信息失败。\n";
								MessageBox.Show(this, ErrorMessage, "保存商品品牌信息失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
								// Cancelling the close keeps the dialog open with the unsaved
								// input, so the user can correct it.
								e.Cancel = true;
							}

							WaitMessage.Hide();
						}
						else
						{
							MessageBox.Show(this, ErrorMessage, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
							e.Cancel = true;
						}
						break;
					case DialogResult.No :
						break;
					case DialogResult.Cancel :
						e.Cancel = true;
						break;
				}
			}
		}

		/// <summary>
		/// Checks length (100) first, then emptiness, then existence through the parent; a name
		/// that is free moves focus on to the memo.
		/// </summary>
		private void buttonCheckShortNameDup_Click(object sender, System.EventArgs e)
		{
			string m_ErrorMessage = "";
			string m_MerchandiseType = this.textBoxShortName.Text.Trim();
			ClassData.CheckStringLength(m_MerchandiseType, 100, "品牌", ref m_ErrorMessage);

			if (m_ErrorMessage == "")
			{
				if (m_MerchandiseType != "")
				{
					ClassLibraryCommon.ClassWaitMessage WaitMessage = new ClassLibraryCommon.ClassWaitMessage("正在检查数据，请稍候......");

					if (DuplicateShortName(m_MerchandiseType))
					{
						WaitMessage.Hide();
						MessageBox.Show(this, "您输入的品牌 “" + m_MerchandiseType + "” 已经存在，请重新输入。", "品牌重复", MessageBoxButtons.OK, MessageBoxIcon.Information);
						this.textBoxShortName.SelectAll();
						this.textBoxShortName.Focus();
					}
					else
					{
						WaitMessage.Hide();
						MessageBox.Show(this, "您输入的品牌 “" + m_MerchandiseType + "” 有效，您可以继续输入其它信息了。", "品牌有效", MessageBoxButtons.OK, MessageBoxIcon.Information);
						this.richTextBoxMemo.Focus();
					}
				}
				else
				{
					MessageBox.Show(this, "品牌不能为空，请您输入品牌。", "品牌无效", MessageBoxButtons.OK);
					this.textBoxShortName.Focus();
				}
			}
			else
			{
				MessageBox.Show(this, m_ErrorMessage, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
				this.textBoxShortName.SelectAll();
				this.textBoxShortName.Focus();
			}
		}
	}
}
