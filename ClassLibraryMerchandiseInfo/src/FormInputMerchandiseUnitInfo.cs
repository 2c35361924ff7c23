/*
 * Provides the add-or-edit dialog for one merchandise unit (a unit name plus a memo) kept by the
 * parent FormMerchandiseUnitInfo. An empty OperatingUnitName means add mode; otherwise the first
 * Activated event loads that unit's row from the parent's data set, and the dialog works in edit
 * mode. Text edits enable the save buttons and set DataModified. Each save path runs CheckData,
 * then SaveMerchandiseUnitBaseInfo, which calls the parent's MerchandiseUnit Add or Update and
 * then refreshes and reselects the parent's row. FormClosing offers to save whenever DataModified
 * is still true.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ClassLibraryMerchandiseInfo
{
	public class FormInputMerchandiseUnitInfo : System.Windows.Forms.Form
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
        /// Owner of the unit list: all lookups, inserts, updates and row refreshes go through it.
        /// </summary>
        private FormMerchandiseUnitInfo ParentWindow;		// 父窗口
        /// <summary>
        /// True once either input changes after loading. It is cleared on load and after a
        /// successful save, and it decides whether FormClosing asks to save.
        /// </summary>
        private bool DataModified;						

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormInputMerchandiseUnitInfo));
			this.buttonSaveQuit = new System.Windows.Forms.Button();
			this.buttonSaveNew = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			this.buttonCancelQuit = new System.Windows.Forms.Button();
			this.textBoxShortName = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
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
			this.label1.Text = "商品计量单位";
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
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(10, 26);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(53, 12);
			this.label2.TabIndex = 31;
			this.label2.Text = "计量单位";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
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
			// FormInputMerchandiseUnitInfo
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
			this.Name = "FormInputMerchandiseUnitInfo";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "新增商品计量单位";
			this.Activated += new System.EventHandler(this.FormInputMerchandiseUnitInfo_Activated);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormInputMerchandiseUnitInfo_FormClosing);
			this.Load += new System.EventHandler(this.FormInputMerchandiseUnitInfo_Load);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormInputMerchandiseUnitInfo_KeyDown);
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion

		// --------------------------------------
		// 定义、声明全局性实体变量							
		// --------------------------------------
		private bool FirstActive = true;
		/// <summary>
		/// Empty in add mode; in edit mode it holds the name being edited, which is the key passed
		/// to Update and the name excluded from the duplicate check.
		/// </summary>
		private string OperatingUnitName = "";

		// --------------------------------------
		// 构造函数											
		// --------------------------------------
		public FormInputMerchandiseUnitInfo(FormMerchandiseUnitInfo WIW,string UnitName)
		{
			InitializeComponent();

            ParentWindow = WIW;
            OperatingUnitName = UnitName;
        }
		
		// --------------------------------------
		// Form_Load事件									
		// --------------------------------------
		private void FormInputMerchandiseUnitInfo_Load(object sender, System.EventArgs e)
		{
            // KeyPreview lets the form's KeyDown handler see Enter before the focused control
            // does.
            ClassLibraryCommon.ClassInterface.SetImeToHangul(this.Controls);
            this.KeyPreview = true;
        }
		
		// --------------------------------------
		// Form_Activate事件								
		// --------------------------------------
		private void FormInputMerchandiseUnitInfo_Activated(object sender, System.EventArgs e)
		{
			// Activated fires each time the dialog regains focus, so the flag limits loading and
			// button setup to the first activation.
			if(FirstActive)
			{
				FirstActive = false;
				if(OperatingUnitName != "")
				{
					this.Text = "修改商品计量单位";
					// Filling the text boxes fires their TextChanged handlers, which enable
					// buttons and set DataModified; the resets below undo that so an unchanged
					// record counts as unmodified.
					GetMerchandiseUnit();
				}

				//设置控件状态，在修改数据前禁用保存和检查按钮
                DataModified = false;
                buttonCheckShortNameDup.Enabled = false;
				buttonSaveNew.Enabled=false;
				buttonSaveQuit.Enabled=false;
				
				textBoxShortName.SelectAll();
				textBoxShortName.Focus();
			}
		}
		
		// ----------------------------------
		// 保存商品计量单位信息并继续新增		
		// ----------------------------------
		private void buttonSaveNew_Click(object sender, System.EventArgs e)
		{
			// CheckData returns an empty string when every check passes; otherwise it returns the
			// full message to show.
			string ErrorMessage = CheckData();
			if(ErrorMessage == "")
			{
				ClassLibraryCommon.ClassWaitMessage MessageWait = new ClassLibraryCommon.ClassWaitMessage("正在保存数据，请稍候......");

				if(SaveMerchandiseUnitBaseInfo( ref ErrorMessage))
				{
                    MessageWait.Hide();
					// ClearInfo fires TextChanged again, re-enabling buttons and setting
					// DataModified, so the button and flag resets must come after it.
					ClearInfo();
					buttonSaveQuit.Enabled=false;
					buttonSaveNew.Enabled = false;
					textBoxShortName.Focus();
					DataModified = false;
				}
				else
				{
					MessageWait.Hide();

					// The code is appended to whatever reason Add or Update left in ErrorMessage.
					ErrorMessage = ErrorMessage + "错误代码：0503111844。保存商品计量单位基本信息失败。\n";
					MessageBox.Show(this,ErrorMessage,"保存商品计量单位基本信息失败",MessageBoxButtons.OK,MessageBoxIcon.Information);
				}
			}
			else
			{
				MessageBox.Show(this,ErrorMessage,"提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
				textBoxShortName.SelectAll();
				textBoxShortName.Focus();
			}
		}

		// ----------------------------------
		// 保存商品计量单位信息							
		// ----------------------------------
		private bool SaveMerchandiseUnitBaseInfo(ref string ErrorMessage)
		{
			// In add mode it inserts; in edit mode it updates the row keyed by OperatingUnitName.
			bool SaveOK =false;

			//判断是新增还是修改
			if(OperatingUnitName == "")
			{
				if(InsertMerchandiseUnitInfo(ref ErrorMessage))
				{
					SaveOK = true;
				}
			}
			else
			{
				if(UpdateMerchandiseUnitInfo(ref ErrorMessage))
				{
					SaveOK = true;
				}
			}

			// 保存失败时数据仍视为未保存
			DataModified=!SaveOK;

			return SaveOK;
		}

		// ----------------------------------
		// 向数据库插入商品计量单位信息		
		// ----------------------------------
		private bool InsertMerchandiseUnitInfo(ref string ErrorMessage)
		{
			bool SaveOK = false;
			// The name is trimmed before it is stored, matching the trimmed comparisons in
			// CheckData and GetMerchandiseUnit.
			string UnitShortName = textBoxShortName.Text.Trim();
			string UnitMemo = richTextBoxMemo.Text;

			if(ParentWindow.MerchandiseUnit.Add(UnitShortName,UnitMemo,ref ErrorMessage))
			{
                // The parent's displayed data is refreshed only after the Add call succeeds.
                ParentWindow.AddDS(UnitShortName);

                // 把焦点放在刚才操作过的行上面
				ParentWindow.SelectRow(UnitShortName);

				SaveOK = true;
			}

			return SaveOK;
		}

		// ----------------------------------
		// 修改商品计量单位信息	
		// ----------------------------------
		private bool UpdateMerchandiseUnitInfo(ref string ErrorMessage)
		{
			bool SaveOK = false;
			string UnitShortName = textBoxShortName.Text.Trim();
			string UnitMemo = richTextBoxMemo.Text;

			// Passing both the old and the new name allows a rename: the old name finds the
			// record, and the new one replaces it.
			if(ParentWindow.MerchandiseUnit.Update(OperatingUnitName,UnitShortName,UnitMemo,ref ErrorMessage))
			{
                ParentWindow.UpdateDS(OperatingUnitName, UnitShortName, UnitMemo);

                // 把焦点放在刚才操作过的行上面
				ParentWindow.SelectRow(UnitShortName);

				SaveOK = true;
			}

			return SaveOK;
		}

		// ----------------------------------
		// 清除输入信息		
		// ----------------------------------
		private void ClearInfo()
		{
			textBoxShortName.Text = "";
			richTextBoxMemo.Text = "";
		}
		
		// ----------------------------------
		// 检查数据合不合格				
		// ----------------------------------
		private string CheckData()
		{
			// The header is always present, so the final step compares against it alone to tell
			// whether any item was added.
			string ErrorMessage = "请检查以下项目：\n";

			// 判断必填项1：商品计量单位简称
			string UnitShortName = textBoxShortName.Text.Trim();
			if(UnitShortName != "")
			{
				// The duplicate check is skipped when the new name equals the edited one, ignoring
				// case. For example, editing "KG" and saving "kg" is not reported as a duplicate
				// of itself.
				if(OperatingUnitName.Trim().ToUpper() != UnitShortName.ToUpper() && DuplicateShortName(UnitShortName))
				{
					ErrorMessage = ErrorMessage + "商品计量单位简称 “" + UnitShortName + "” 已经存在，请重新输入。\n";
				}
			}
			else
			{
				ErrorMessage = ErrorMessage + "商品计量单位简称不能为空。\n";
			}

			// 判断选项是否超长
			string ErrorMessage1 = "";
			string UnitMemo = richTextBoxMemo.Text;

			// Any over-length messages go into a separate string and are appended after the
			// required-field messages.
			ClassLibraryCommon.ClassData.CheckStringLength(UnitShortName, 20, "商品计量单位", ref ErrorMessage1);
			ClassLibraryCommon.ClassData.CheckStringLength(UnitMemo, 200, "说明", ref ErrorMessage1);

			if(ErrorMessage1 != "")
			{
				ErrorMessage =	ErrorMessage + ErrorMessage1;
			}
			
			// Example: the name "个" with an empty memo adds nothing, so the result equals the
			// header and is returned as "".
			if(ErrorMessage == "请检查以下项目：\n")
			{
				ErrorMessage = "";
			}

			return ErrorMessage;
		}
		
		// ------------------------
		// 保存并退出				
		// ------------------------
		private void buttonSaveQuit_Click(object sender, System.EventArgs e)
		{
			string ErrorMessage = CheckData();
			if(ErrorMessage == "")
			{
				ClassLibraryCommon.ClassWaitMessage MessageWait = new ClassLibraryCommon.ClassWaitMessage("正在保存数据，请稍候......");
				
				MessageWait.Show();

				if(SaveMerchandiseUnitBaseInfo( ref ErrorMessage))
				{
					MessageWait.Hide();
					
					// After a successful save DataModified is false, so the closing handler does
					// not ask again.
					Close();
				}
				else
				{
					MessageWait.Hide();

					ErrorMessage = ErrorMessage + "错误代码：0503132339。保存商品计量单位失败\n";
					MessageBox.Show(this,ErrorMessage,"保存商品计量单位失败",MessageBoxButtons.OK,MessageBoxIcon.Information);
				}
			}
			else
			{
				MessageBox.Show(this,ErrorMessage,"提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
				textBoxShortName.SelectAll();
				textBoxShortName.Focus();
			}
		}
		
		
		// -------------------------
		// 放弃并退出					
		// -------------------------
		private void buttonCancelQuit_Click(object sender, System.EventArgs e)
		{
			// The close goes through FormClosing, so unsaved edits still trigger the save prompt.
			// The Escape key reaches this button because it is the form's CancelButton.
			Close();
		}

		// 检查计量单位是否重复		
		private bool DuplicateShortName(string UnitName)
		{
			return ParentWindow.MerchandiseUnit.UnitNameExist(UnitName);
		}

		//装载要修改的商品计量单位信息		
		private void GetMerchandiseUnit()
		{
			bool DataFind = false;
			// Matching on the unit column is trimmed and case-insensitive, but the stored,
			// untrimmed values are what get loaded into the boxes.
			for(int i=0;i<ParentWindow.MerchandiseUnit.RowCount;i++)
			{
				if(ParentWindow.MerchandiseUnit.MerchandiseUnitListDS.Tables[0].Rows[i]["商品计量单位"].ToString().Trim().ToUpper() == OperatingUnitName.Trim().ToUpper())
				{
					DataFind = true;

					textBoxShortName.Text = ParentWindow.MerchandiseUnit.MerchandiseUnitListDS.Tables[0].Rows[i]["商品计量单位"].ToString();
					richTextBoxMemo.Text = ParentWindow.MerchandiseUnit.MerchandiseUnitListDS.Tables[0].Rows[i]["说明"].ToString();
					break;
				}
			}
			// If no row matches, the boxes stay empty and the dialog remains in edit mode.
			if(!DataFind)
			{
				MessageBox.Show(this,"装载商品计量单位信息失败，请向管理员汇报此错误。","装载商品计量单位信息失败",MessageBoxButtons.OK,MessageBoxIcon.Information);
			}
		}

		// -------------------------------
		// 修改了“计量单位”	
		// -------------------------------
		private void textBoxShortName_TextChanged(object sender, System.EventArgs e)
		{
			//设置控件状态
			if(OperatingUnitName == "")
			{
				// "Save and add" is only offered in add mode. In edit mode only "save and quit"
				// becomes available.
				buttonSaveNew.Enabled = true;
			}

			buttonSaveQuit.Enabled = true;
            // The check button is disabled when the name matches the original, ignoring case. In
            // add mode the original is "", so whitespace-only text leaves it disabled, while "kg"
            // enables it.
            if (textBoxShortName.Text.Trim().ToUpper() != OperatingUnitName.ToUpper())
            {
                buttonCheckShortNameDup.Enabled = true;
            }
            else
            {
                buttonCheckShortNameDup.Enabled = false;
            }

			// 数据是否有在操作过
			DataModified = true;
		}

		// ---------------------------
		// 修改了“说明”		
		// ---------------------------
		private void richTextBoxMemo_TextChanged(object sender, System.EventArgs e)
		{
			//设置控件状态
			if(OperatingUnitName == "")
			{
				buttonSaveNew.Enabled = true;
			}

			buttonSaveQuit.Enabled = true;

			// 数据是否有在操作过
			DataModified = true;
		}

		// --------------------------------------
		// 处理键盘事件						
		// --------------------------------------
		private void FormInputMerchandiseUnitInfo_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// Because KeyPreview is on, Enter moves focus like Tab in every control except the
			// memo box, where Enter still inserts a new line.
			if (e.KeyCode == Keys.Return)
			{
				if(this.ActiveControl != richTextBoxMemo)
				{
					SendKeys.Send("{TAB}");
				}
			}
		}

		// -------------------------------
		// 窗口正在关闭事件				
		// -------------------------------
		private void FormInputMerchandiseUnitInfo_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
		{
			// 询问是否保存数据并处理
			string ErrorMessage = "";
			if(DataModified)
			{
				// Yes validates and saves, and any failure keeps the dialog open. No closes
				// without saving. Cancel keeps the dialog open.
				DialogResult MyDlgResult = MessageBox.Show(this,"数据尚未保存，是否保存对数据的修改？","确认",MessageBoxButtons.YesNoCancel,MessageBoxIcon.Question);
				if(MyDlgResult == DialogResult.Yes)
				{
					ErrorMessage = CheckData();
					if(ErrorMessage == "")
					{
						ClassLibraryCommon.ClassWaitMessage MessageWait = new ClassLibraryCommon.ClassWaitMessage("正在保存数据，请稍候......");

						if( !SaveMerchandiseUnitBaseInfo(ref ErrorMessage))
						{
							ErrorMessage = ErrorMessage + "错误代码：0503140134。保存商品计量单位信息失败。\n";
							MessageBox.Show(this,ErrorMessage,"保存商品计量单位信息失败",MessageBoxButtons.OK,MessageBoxIcon.Information);

							// The close is cancelled so the user's edits stay in place after the
							// save fails.
							e.Cancel = true;
						}
						
						MessageWait.Hide();
					}
					else
					{
						MessageBox.Show(this,ErrorMessage,"提示",MessageBoxButtons.OK,MessageBoxIcon.Information);

						e.Cancel=true;
					}
				}
				else if(MyDlgResult == DialogResult.Cancel)
				{
					e.Cancel = true;
				}
			}
		}

		// ---------------------------------
		// “计量单位”重复检查点击事件		
		// ---------------------------------
		private void buttonCheckShortNameDup_Click(object sender, EventArgs e)
		{
			string ErrorMessage = "";

			// 判断是否超长
			string UnitName = textBoxShortName.Text.Trim();
			// Length is checked first. An empty name only reaches the empty-name message when the
			// length check reports nothing.
			ClassLibraryCommon.ClassData.CheckStringLength(UnitName,20,"计量单位",ref ErrorMessage);
			
			if(ErrorMessage == "")
			{
				if(UnitName != "")
				{
					ClassLibraryCommon.ClassWaitMessage MessageWait = new ClassLibraryCommon.ClassWaitMessage("正在检查数据，请稍候......");
					
					// Unlike CheckData, this check does not exclude the edited name. The button is
					// already disabled when the text equals that name, so the button path never
					// hits that case.
					if(DuplicateShortName(UnitName))
					{
						MessageWait.Hide();
						MessageBox.Show(this,"您输入的计量单位 “" + UnitName + "” 已经存在，请重新输入。","计量单位重复",MessageBoxButtons.OK,MessageBoxIcon.Information);

						textBoxShortName.SelectAll();
						textBoxShortName.Focus();
					}
					else
					{
						MessageWait.Hide();
						MessageBox.Show(this,"您输入的计量单位 “" + UnitName + "” 有效，您可以继续输入其它信息了。","计量单位有效",MessageBoxButtons.OK,MessageBoxIcon.Information);
						// 把焦点定位到第二个输入控件
						richTextBoxMemo.Focus();
					}
				}
				else
				{
					MessageBox.Show(this,"计量单位不能为空，请您输入计量单位。","计量单位无效",MessageBoxButtons.OK);
					textBoxShortName.Focus();
				}
			}
			else
			{
				MessageBox.Show(this,ErrorMessage,"提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
				textBoxShortName.SelectAll();
				textBoxShortName.Focus();
			}
		}
	}
}
