/*
 * Edits one record of the other business partner list kept in FormMain.Bargainer: insert mode when
 * the constructor gets an empty name, edit mode otherwise. The first Activated event loads the
 * bank list into the combo box. When editing, it also copies the matching row of
 * OtherBargainerListDS into the fields, then resets the change state. Every field change handler
 * sets DataModified and enables the save buttons. CheckData builds one message from the name and
 * length rules, and SaveBargainerBaseInfo inserts or updates through FormMain.Bargainer, then
 * tells ParentWindow to add or refresh its row and select it. Each Close call passes through
 * FormClosing, which offers to save while DataModified is true.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data.SqlClient;
using ClassLibraryCommon;
using WindowsApplicationMain;
using WindowsApplicationMain.AccountInfo;

namespace WindowsApplicationMain.BargainerInfo
{
	/// <summary>
	/// Dialog for entering a new other business partner or editing an existing one. It checks names
	/// against duplicates, the reserved name and length limits, and asks to save on close.
	/// </summary>
	public class FormInputOtherBargainer : System.Windows.Forms.Form
	{
		/// <summary>
		/// Partner list window that receives AddDS, UpdateDS and SelectRow calls after each
		/// successful save or rename.
		/// </summary>
		private FormOtherBargainer ParentWindow;
		/// <summary>
		/// True until the first Activated event has run the one-time loading.
		/// </summary>
		private bool FirstActive = true;
		/// <summary>
		/// Name of the record being edited, compared ignoring case with the name field; empty means
		/// insert mode. UpdateOtherBargainerName replaces it after a rename, so from then on the
		/// dialog edits the renamed record.
		/// </summary>
		private string OperatingBargainerName = "";
		/// <summary>
		/// Set by every change handler and by a failed save. Cleared after the initial load, after
		/// save-and-new and after a successful save. FormClosing asks to save only while it is
		/// true.
		/// </summary>
		private bool DataModified;
		/// <summary>
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.IContainer components = null;
        private Label label9;
        private Label label10;
        private Label label8;
        private ComboBox comboBoxBank;
        private Label label29;
        private TextBox textBoxMSN;
        private TextBox textBoxPostCode;
        private Label label30;
        private TextBox textBoxQQ;
        private TextBox textBoxEmail;
        private Label label31;
        private Label label15;
        private Label label20;
        private Label label16;
        private TextBox textBoxFax;
        private TextBox textBoxPhone;
        private Label label18;
        private TextBox textBoxLeader;
        private TextBox textBoxAddress;
        private TextBox textBoxHTTP;
        private Label label21;
        private TextBox textBoxTaxID;
        private Label label17;
        private TextBox textBoxAccountID;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Button buttonCheckBargainerNameDup;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox textBoxBargainerName;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button buttonSaveNew;
		private System.Windows.Forms.Button buttonSaveQuit;
		private System.Windows.Forms.Button buttonCancelQuit;
        private Button buttonManagmentBank;

		/// <summary>
		/// An empty BargainerName opens the dialog for a new entry; otherwise the existing entry
		/// with that name is edited. FB receives the new and changed rows.
		/// </summary>
		public FormInputOtherBargainer(FormOtherBargainer FB, string BargainerName)
		{
			//
			// Windows 窗体设计器支持所必需的
			//
			InitializeComponent();
			ParentWindow = FB;
			OperatingBargainerName = BargainerName;
		}

		/// <summary>
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Designer components are released only on explicit disposal; the base class then
			// disposes the form itself.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		private void FormInputOtherBargainer_Load(object sender, System.EventArgs e)
		{
            ClassLibraryCommon.ClassInterface.SetImeToHangul(Controls);
            KeyPreview = true;
		}

		private void FormInputOtherBargainer_Activated(object sender, System.EventArgs e)
		{
			if (FirstActive)
			{
				// Activated fires every time the dialog regains focus, including after message
				// boxes and the bank picker. The flag limits loading to the first activation so
				// later activations never overwrite what the user has typed.
				FirstActive = false;
				// The form is painted before the wait message appears and the data loads.
				this.Refresh();
				// The wait message covers only LoadBankList and is hidden before the record is
				// filled in.
				ClassWaitMessage CWM = new ClassWaitMessage("正在装载数据，请稍候......");
				CWM.Show();
				LoadBankList();

				CWM.Hide();
				// The duplicate check starts disabled. Only textBoxBargainerName_TextChanged
				// enables it, once the trimmed name differs from OperatingBargainerName ignoring
				// case.
				buttonCheckBargainerNameDup.Enabled = false;


				if (OperatingBargainerName != "")
				{
					this.Text = "修改往来单位基本信息";
					// If the row is missing, GetBargainerInfo shows a message and calls Close, but
					// the lines after this block still run on the closing form.
					GetBargainerInfo();
				}
                else
                {
                    // Requires the bank list to hold at least one item. Selecting it raises
                    // SelectedIndexChanged, whose effects are undone below.
                    comboBoxBank.SelectedIndex = 0;
                }
				buttonSaveNew.Enabled = false;
				buttonSaveQuit.Enabled = false;
				textBoxBargainerName.Focus();
				// Filling the fields and selecting a bank raise the TextChanged and
				// SelectedIndexChanged handlers, which set DataModified and enable the save
				// buttons. This flag and the two buttons above are reset only after all the
				// filling, so a freshly opened dialog counts as unchanged.
				DataModified = false;
			}
		}
        private void LoadBankList()
        {
            string ErrorString = "";
            // On a load failure the combo box keeps whatever items it already had. The error is
            // shown here but not returned, so callers carry on as if loading had worked.
            if (FormMain.Bank.Load(ref ErrorString))
            {
                FormMain.Bank.FillComboBox(ref comboBoxBank, 1);
            }
            else
            {
                // The fixed error code is appended after any text Load returned, so both reach the
                // message box.
                ErrorString = ErrorString + "错误代码：0608111030。装载金融机构列表失败。\n";
                MessageBox.Show(this, ErrorString,
                    "装载金融机构列表失败",
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }
        /// <summary>
        /// Finds the row for OperatingBargainerName by a linear scan of the first OtherRowCount
        /// rows of table 0, then copies each column into its control. Each assignment raises a
        /// change handler, whose effects the Activated handler undoes afterwards.
        /// </summary>
        private void GetBargainerInfo()
		{
			bool FindIt = false;
			int FindIndex = 0;
            for (int i = 0; i < FormMain.Bargainer.OtherRowCount; i++)
			{
                // Matching is case-insensitive, and the first matching row wins.
                if (OperatingBargainerName.ToUpper() == FormMain.Bargainer.OtherBargainerListDS.Tables[0].Rows[i]["往来单位名称"].ToString().ToUpper())
				{
					FindIt = true;
					FindIndex = i;
					break;
				}
			}
			if (FindIt)
			{
                textBoxBargainerName.Text = FormMain.Bargainer.OtherBargainerListDS.Tables[0].Rows[FindIndex]["往来单位名称"].ToString();

                textBoxLeader.Text = FormMain.Bargainer.OtherBargainerListDS.Tables[0].Rows[FindIndex]["负责人"].ToString();
                textBoxAccountID.Text = FormMain.Bargainer.OtherBargainerListDS.Tables[0].Rows[FindIndex]["账号"].ToString();
                textBoxTaxID.Text = FormMain.Bargainer.OtherBargainerListDS.Tables[0].Rows[FindIndex]["税号"].ToString();
                textBoxPhone.Text = FormMain.Bargainer.OtherBargainerListDS.Tables[0].Rows[FindIndex]["联系电话"].ToString();
                textBoxFax.Text = FormMain.Bargainer.OtherBargainerListDS.Tables[0].Rows[FindIndex]["传真"].ToString();
                textBoxEmail.Text = FormMain.Bargainer.OtherBargainerListDS.Tables[0].Rows[FindIndex]["Email"].ToString();
                textBoxHTTP.Text = FormMain.Bargainer.OtherBargainerListDS.Tables[0].Rows[FindIndex]["网址"].ToString();
                textBoxAddress.Text = FormMain.Bargainer.OtherBargainerListDS.Tables[0].Rows[FindIndex]["邮政地址"].ToString();
                textBoxPostCode.Text = FormMain.Bargainer.OtherBargainerListDS.Tables[0].Rows[FindIndex]["邮政编码"].ToString();
                string Bank = FormMain.Bargainer.OtherBargainerListDS.Tables[0].Rows[FindIndex]["开户行"].ToString();
                // Only a non-negative index from GetItemIndex is used as a selection; any other
                // result is treated as not listed.
                int n = ClassData.GetItemIndex(comboBoxBank, Bank);
                if (n >= 0)
                {
                    comboBoxBank.SelectedIndex = n;
                }
                else
                {
                    // A stored bank missing from the list is appended and selected, so the saved
                    // value is shown and is written back unchanged on save.
                    comboBoxBank.Items.Add(Bank);
                    // The appended item is always the last one. For example, with 5 items before
                    // the Add, M is 6 and the new bank is selected at index 5.
                    int M = comboBoxBank.Items.Count;
                    comboBoxBank.SelectedIndex = M - 1;
                }
                textBoxQQ.Text = FormMain.Bargainer.OtherBargainerListDS.Tables[0].Rows[FindIndex]["QQ"].ToString();
                textBoxMSN.Text = FormMain.Bargainer.OtherBargainerListDS.Tables[0].Rows[FindIndex]["MSN"].ToString();
            }
			else
			{
				MessageBox.Show(this, "装载往来单位基本信息失败，请向管理员汇报此问题。",
					"装载往来单位基本信息失败",
					MessageBoxButtons.OK, MessageBoxIcon.Information);
				// The record was not found, so the dialog closes while it is still being
				// activated.
				Close();
			}
		}

		private void FormInputOtherBargainer_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Enter)
			{
				// Enter moves to the next control as Tab does. This works because KeyPreview, set
				// in Load, lets the form see keys before the focused control.
				SendKeys.Send("{TAB}");
			}
		}

		/// <summary>
		/// Lets the user test the name before saving, in this order: empty, length, reserved name,
		/// duplicate. Empty, reserved-name and duplicate failures return focus to the name box; a
		/// length failure only shows its message. Nothing is saved and DataModified is left alone.
		/// </summary>
		private void buttonCheckBargainerNameDup_Click(object sender, System.EventArgs e)
		{
			string ErrorString = "";
			// The name is trimmed here, as in CheckData and the save methods, so leading or
			// trailing spaces never count toward the name.
			string ItemString = textBoxBargainerName.Text.Trim();
			if (ItemString != "")
			{
				// The 100-character limit is the same one CheckData applies to the name.
				ClassData.CheckStringLength(ItemString , 100, "往来单位名称", ref ErrorString);
				if (ErrorString == "")
				{
                    // The reserved name is compared exactly, after trimming.
                    if (ItemString != "一般往来单位")
                    {
                        // Unlike CheckData, this does not exempt the name being edited. That is
                        // harmless because the button is disabled while the name equals
                        // OperatingBargainerName ignoring case.
                        if (!DuplicateBargainerName(ItemString))
                        {
                            MessageBox.Show(this, "您输入的往来单位名称 “" + ItemString + "” 有效，您可以继续输入其它信息了。",
                                "往来单位名称有效", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            textBoxLeader.Focus();
                        }
                        else
                        {
                            MessageBox.Show(this, "您输入的往来单位名称 “" + ItemString + "” 已经存在，请您重新输入一个往来单位名称。\n",
                                "往来单位名称无效", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            textBoxBargainerName.SelectAll();
                            textBoxBargainerName.Focus();
                        }
                    }
                    else
                    {
                        MessageBox.Show(this, "“一般往来单位”是系统保留的往来单位名称，您不能输入这个名称，请您重新输入往来单位名称。\n",
                                "往来单位名称无效", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        textBoxBargainerName.SelectAll();
                        textBoxBargainerName.Focus();
                    }
				}
				else
				{
					MessageBox.Show(this, ErrorString,
						"提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
				}
			}
			else
			{
				MessageBox.Show(this, "往来单位名称不能为空，请您输入往来单位名称。",
                    "往来单位名称无效", MessageBoxButtons.OK, MessageBoxIcon.Information);
				textBoxBargainerName.Focus();
			}
		}

		/// <summary>
		/// All duplicate checks in this dialog go through this one call, so they share whatever
		/// matching rules OtherBargainerNameExist applies.
		/// </summary>
		private bool DuplicateBargainerName(string BargainerName)
		{
            return FormMain.Bargainer.OtherBargainerNameExist(BargainerName);
		}

		/// <summary>
		/// Saves the current entry and clears the form for the next one; the change handlers enable
		/// this button only in insert mode.
		/// </summary>
		private void buttonSaveNew_Click(object sender, System.EventArgs e)
		{
			string ErrorString = CheckData();
			if (ErrorString == "")
			{
				ClassWaitMessage CWM = new ClassWaitMessage("正在保存数据，请稍候......");
				CWM.Show();
				string ErrorTemp = "";
				if (SaveBargainerBaseInfo(ref ErrorTemp))
				{
					CWM.Hide();
					// ClearInfo runs only after a successful save, so a failed save keeps
					// everything the user typed.
					ClearInfo();
					// ClearInfo fires the change handlers, which enable the buttons and set
					// DataModified. These lines must stay after it to leave the cleared form in
					// the unchanged state.
					buttonSaveNew.Enabled = false;
					buttonSaveQuit.Enabled = false;
					textBoxBargainerName.Focus();
					DataModified = false;
				}
				else
				{
					CWM.Hide();
					ErrorTemp += "错误代码：0608111040。保存往来单位基本信息失败。\n";
					MessageBox.Show(this, ErrorTemp,
						"保存往来单位基本信息失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
				}
			}
			else
			{
				MessageBox.Show(this, ErrorString, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
		}

		/// <summary>
		/// Collects all problems into one message instead of stopping at the first; name rules come
		/// first and length rules after. For example, an empty name and a 30-character leader give
		/// the header, the empty-name line, then the leader length message.
		/// </summary>
		private string CheckData()
		{
			string ErrorTemp = "";
			// The header is always the start of the message. If nothing is appended, the text
			// equals the header and is turned into "" below. Callers treat "" as valid.
			string ErrorString = "请检查以下项目：\n";

			string ItemString = textBoxBargainerName.Text.Trim();
			if (ItemString != "")
			{
				// An edit that keeps its own name (ignoring case) skips the duplicate and
				// reserved-name checks, so the record is not reported as a duplicate of itself. In
				// insert mode OperatingBargainerName is "", so any non-empty name is checked.
				if (OperatingBargainerName.Trim().ToUpper() != ItemString.ToUpper())
				{
                    // Only the exact trimmed text is rejected as the reserved name; any other
                    // spelling passes this test.
                    if (ItemString != "一般往来单位")
                    {
                        if (DuplicateBargainerName(ItemString))
                        {
                            ErrorString = ErrorString + "您输入的往来单位名称 “" + ItemString + "” 已经存在，请您重新输入一个往来单位名称。\n";
                        }
                    }
                    else
                    {
                        ErrorString += "“一般往来单位”是系统保留的往来单位名称，您不能输入这个名称，请您重新输入往来单位名称。\n";
                    }

				}
			}
			else//不能为空
			{
				ErrorString = ErrorString + "“往来单位名称”不能为空。\n";
			}
			// The length check also runs for an empty name. Its message goes into ErrorTemp and is
			// appended after the name errors.
			ClassData.CheckStringLength(ItemString, 100, "往来单位名称", ref ErrorTemp);
			// Only the name is trimmed before its length check. The other fields are measured as
			// typed, spaces included, and the insert and update methods store them that way.
			ClassData.CheckStringLength(textBoxLeader.Text, 20, "负责人", ref ErrorTemp);

			// The bank limit is applied to the combo box text, so a placeholder entry is measured
			// too, even though the save stores it as empty.
			ClassData.CheckStringLength(comboBoxBank.Text, 50, "开户行", ref ErrorTemp);
			ClassData.CheckStringLength(textBoxAccountID.Text, 50, "账号", ref ErrorTemp);
			ClassData.CheckStringLength(textBoxTaxID.Text, 50, "税号", ref ErrorTemp);
			ClassData.CheckStringLength(textBoxEmail.Text, 100, "Email", ref ErrorTemp);
			ClassData.CheckStringLength(textBoxMSN.Text, 100, "MSN", ref ErrorTemp);
			ClassData.CheckStringLength(textBoxQQ.Text, 25, "QQ号", ref ErrorTemp);
			ClassData.CheckStringLength(textBoxPhone.Text, 100, "电话", ref ErrorTemp);
			ClassData.CheckStringLength(textBoxFax.Text, 50, "传真", ref ErrorTemp);
			ClassData.CheckStringLength(textBoxAddress.Text, 100, "地址", ref ErrorTemp);
			ClassData.CheckStringLength(textBoxPostCode.Text, 10, "邮政编码", ref ErrorTemp);
			ClassData.CheckStringLength(textBoxHTTP.Text, 100, "网址", ref ErrorTemp);
			if (ErrorTemp != "")
			{
				ErrorString = ErrorString + ErrorTemp;
			}
			if (ErrorString == "请检查以下项目：\n")
			{
				ErrorString = "";
			}
			return ErrorString;
		}

		/// <summary>
		/// Chooses insert or update by OperatingBargainerName, then keeps the bank list in step and
		/// sets DataModified from the outcome. On failure, ErrorMessage holds the text from the
		/// insert, rename or update step.
		/// </summary>
		private bool SaveBargainerBaseInfo(ref string ErrorMessage)
		{
			bool Successful = false;
			// An empty OperatingBargainerName means insert mode; otherwise the record with that
			// name is updated.
			if (OperatingBargainerName == "")
			{
				bool DataIsValid1 = InsertBargainerInfo(ref ErrorMessage);
				if (DataIsValid1)
				{
					Successful = true;
				}
			}
			else
			{
				bool DataIsValid2 = UpdateBargainerInfo(ref ErrorMessage);
				if (DataIsValid2)
				{
					Successful = true;
				}
			}
			if (Successful)
			{
				string ErrorTemp = "";
				// The bank list is maintained after the record is saved. A failure here only shows
				// a message; the save still counts as successful.
				if ( !FormMain.Bank.UpdateList(ref comboBoxBank, ref ErrorTemp) )//幕后维护列表名称
				{
					// This error is reported right here; ErrorMessage, which the caller shows, is
					// left untouched by it.
					ErrorTemp += "错误代码：0608111045。自动插入金融机构名称失败\n";
					MessageBox.Show(this, ErrorTemp,
						"自动维护金融机构列表失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
				}
			}
			if (Successful)
			{
				DataModified = false;
			}
			else
			{
				// After a failed save the data stays marked as modified, so closing still asks to
				// save.
				DataModified = true;
			}
			return Successful;
		}

		/// <summary>
		/// Reads every field, maps the placeholder bank texts to empty and derives a spell code
		/// from the trimmed name. All of it goes to AddOther, which is the only source of
		/// ErrorMessage text here.
		/// </summary>
		private bool InsertBargainerInfo(ref string ErrorMessage)
		{
			bool Successful = false;

			string BargainerName = textBoxBargainerName.Text.Trim();
			string Email = textBoxEmail.Text;
			string MSN = textBoxMSN.Text;
			string QQ = textBoxQQ.Text;
			string Leader = textBoxLeader.Text;
			string Bank = comboBoxBank.Text;
			// The combo box placeholder texts are stored as no bank.
			if ((Bank == "- 请选择 -") || (Bank == "- 请输入或选择 -"))
			{
				Bank = "";
			}
			string AccountID = textBoxAccountID.Text;
			string TaxID = textBoxTaxID.Text;
			string Phone = textBoxPhone.Text;
			string Fax = textBoxFax.Text;
			string Address = textBoxAddress.Text;
			string PostCode = textBoxPostCode.Text;
			string HTTP = textBoxHTTP.Text;
            string SpellCode = ClassData.MakeSpellCode(BargainerName, false, false, true);
            int SpellCodeLength = 20;
            if(SpellCode.Length < SpellCodeLength)
            {
                SpellCodeLength = SpellCode.Length;
            }

            if(FormMain.Bargainer.AddOther(BargainerName, Leader, Bank, AccountID, TaxID, Email, MSN, QQ, Phone, Fax, Address, PostCode, HTTP,
                SpellCode, ref ErrorMessage))
			{
                // The parent list is updated only after the insert succeeds.
                ParentWindow.AddDS(BargainerName);
				ParentWindow.SelectRow(BargainerName);
				Successful = true;
			}
			return Successful;
		}

		/// <summary>
		/// Empties the same fields that GetBargainerInfo fills, except the bank, which goes back to
		/// the first list item instead of being emptied.
		/// </summary>
		private void ClearInfo()
		{
			textBoxBargainerName.Text = "";
			textBoxLeader.Text = "";
			// Like on first activation, this needs a non-empty bank list.
			comboBoxBank.SelectedIndex = 0;
			textBoxAccountID.Text = "";
			textBoxTaxID.Text = "";
			textBoxPhone.Text = "";
			textBoxFax.Text = "";
			textBoxEmail.Text = "";
			textBoxHTTP.Text = "";
			textBoxAddress.Text = "";
			textBoxPostCode.Text = "";
			textBoxMSN.Text = "";
			textBoxQQ.Text = "";
		}

		/// <summary>
		/// Renames first when needed, then writes the other fields under the new name with
		/// UpdateOther, then hands the old and new names to ParentWindow.UpdateDS. For example,
		/// editing "abc" to "ABD" renames abc to ABD, UpdateOther saves under ABD, and UpdateDS
		/// locates the parent row by abc.
		/// </summary>
		private bool UpdateBargainerInfo(ref string ErrorMessage)//只是更新其他信息，不含编码
		{
			bool Successful = false;

			string BargainerName = textBoxBargainerName.Text.Trim();
			string Email = textBoxEmail.Text;
			string MSN = textBoxMSN.Text;
			string QQ = textBoxQQ.Text;
			string Leader = textBoxLeader.Text;
			string Bank = comboBoxBank.Text;
			if ((Bank == "- 请选择 -") || (Bank == "- 请输入或选择 -"))
			{
				Bank = "";
			}
			string AccountID = textBoxAccountID.Text;
			string TaxID = textBoxTaxID.Text;
			string Phone = textBoxPhone.Text;
			string Fax = textBoxFax.Text;
			string Address = textBoxAddress.Text;
			string PostCode = textBoxPostCode.Text;
			string HTTP = textBoxHTTP.Text;

			bool NameNotExist = false;

			// This captures the name before any rename. UpdateOtherBargainerName replaces
			// OperatingBargainerName, so this copy is what UpdateDS receives to find the old row
			// in the parent list.
			string NewBargainerName = OperatingBargainerName;

			// The rename step runs only when the name differs ignoring case. A change of letter
			// case alone goes straight to UpdateOther.
			if(OperatingBargainerName .ToUpper() != BargainerName .ToUpper())
            {
                NameNotExist = !UpdateOtherBargainerName(BargainerName, ref ErrorMessage);
            }
			// If the rename fails, the other fields are not saved, and ErrorMessage carries the
			// rename error.
			if (NameNotExist == false)
			{
                string SpellCode = ClassData.MakeSpellCode(BargainerName, false, false, true);
                int SpellCodeLength = 20;
                if (SpellCode.Length < SpellCodeLength)
                {
                    SpellCodeLength = SpellCode.Length;
                }

                // If the rename succeeded but this call fails, OperatingBargainerName already
                // holds the new name. A later save then compares equal and comes straight here
                // without renaming again.
                if(FormMain.Bargainer.UpdateOther(BargainerName, Leader, Bank, AccountID, TaxID, Email, MSN, QQ, Phone, Fax, Address, PostCode, HTTP, SpellCode, ref ErrorMessage))
				{
                    ParentWindow.UpdateDS(NewBargainerName, BargainerName, Leader, Bank, AccountID, TaxID, Phone, Fax, QQ, MSN, Email, HTTP, PostCode, Address);
					ParentWindow.SelectRow(BargainerName);
					Successful = true;
				}
			}
			return Successful;
		}

		private void buttonCancelQuit_Click(object sender, System.EventArgs e)
		{
			// Closing goes through FormClosing, which asks about unsaved changes.
			Close();
		}

		/// <summary>
		/// On Yes, the data is validated and saved, and failure of either cancels the close. On No,
		/// the dialog closes and the changes are lost. On Cancel, the dialog stays open.
		/// </summary>
		private void FormInputOtherBargainer_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
		{
			if (DataModified)
			{
				DialogResult result = MessageBox.Show(this, "数据尚未保存，是否保存对数据的修改？", "确认",
					MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
				if (result == DialogResult.Yes)
				{
					string ErrorString = CheckData();
					if (ErrorString == "")
					{
						ClassWaitMessage CWM = new ClassWaitMessage("正在保存数据，请稍候......");
						CWM.Show();
						string ErrorTemp = "";
						// On this path the wait message stays up while the error box is shown and
						// is hidden only after the user closes it.
						if (!SaveBargainerBaseInfo(ref ErrorTemp))
						{
							ErrorTemp += "错误代码：0608111100。保存往来单位基本信息失败。\n";
							MessageBox.Show(this, ErrorTemp,
								"保存往来单位基本信息失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
							// Cancelling keeps the dialog open with its data, and DataModified
							// remains true after the failed save, so the next close asks again.
							e.Cancel = true;
						}
						CWM.Hide();
					}
					else
					{
						MessageBox.Show(this, ErrorString, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
						// Invalid data keeps the dialog open so it can be corrected.
						e.Cancel = true;
					}
				}
				else
				{
					if (result == DialogResult.Cancel)
					{
						e.Cancel = true;
					}
				}
			}
		}

		/// <summary>
		/// Same validation and save as save-and-new, but the dialog closes on success; on any
		/// failure it stays open with its data.
		/// </summary>
		private void buttonSaveQuit_Click(object sender, System.EventArgs e)
		{
			string ErrorString = CheckData();
			if (ErrorString == "")
			{
				ClassWaitMessage CWM = new ClassWaitMessage("正在保存数据，请稍候......");
				CWM.Show();
				string ErrorTemp = "";
				if (SaveBargainerBaseInfo(ref ErrorTemp))
				{
					CWM.Hide();
					// DataModified is already false after a successful save, so FormClosing closes
					// without asking.
					Close();
				}
				else
				{
					CWM.Hide();
					ErrorTemp += "错误代码：0608111103。保存往来单位基本信息失败。\n";
					MessageBox.Show(this, ErrorTemp,
						"保存往来单位基本信息失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
				}
			}
			else
			{
				MessageBox.Show(this, ErrorString, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
		}

		/// <summary>
		/// Renames the stored record from OperatingBargainerName to NewBargainerName through
		/// FormMain.Bargainer, then moves the dialog and the parent selection to the new name. On
		/// failure nothing in the dialog changes, and an error code is appended to ErrorMessage.
		/// </summary>
		private bool UpdateOtherBargainerName(string NewBargainerName, ref string ErrorMessage)
		{
			bool Successful = false;

			// This wait message is separate from the one the calling save button may already be
			// showing.
			ClassWaitMessage CWM = new ClassWaitMessage("正在更新数据，请稍候......");
			CWM.Show();
            if(FormMain.Bargainer.UpdateOtherBargainerName(OperatingBargainerName , NewBargainerName , ref ErrorMessage))
			{
                DisableBill();

				// DataModified is kept across the parent row selection so it comes out of
				// SelectRow with the value it had before.
				bool OldDataModified = DataModified;
                // From here on, the dialog edits the renamed record. Later saves update it, and
                // CheckData no longer reports the new name as a duplicate of itself.
                OperatingBargainerName = NewBargainerName;
				ParentWindow.SelectRow(OperatingBargainerName);
				DataModified = OldDataModified;
				CWM.Hide();
				Successful = true;
			}
			else
			{
				CWM.Hide();
				// Appended rather than assigned, so any text that FormMain.Bargainer put into
				// ErrorMessage comes first.
				ErrorMessage += "错误代码：0510101025。更新往来单位名称失败。\n";
			}
			return Successful;
		}

        private void DisableBill()
        {
        }

		/// <summary>
		/// Besides the common change handling, this keeps the duplicate-check button in step with
		/// the name. For example, when editing "Abc", typing " abc " keeps it disabled, while "Abd"
		/// enables it.
		/// </summary>
		private void textBoxBargainerName_TextChanged(object sender, System.EventArgs e)
		{
			DataModified = true;
			string NewBargainerName = textBoxBargainerName.Text.Trim();
			// The duplicate-check button is enabled only when the trimmed name differs, ignoring
			// case, from the name being edited. In insert mode that means any non-empty name.
			if (NewBargainerName.ToUpper() == OperatingBargainerName.ToUpper())//第一次或怀并未更改名称
			{
				buttonCheckBargainerNameDup.Enabled = false;
			}
			else
			{
				buttonCheckBargainerNameDup.Enabled = true;
			}
			// Save-and-new is offered only in insert mode; when editing, only save-and-quit is
			// enabled.
			if (OperatingBargainerName == "")
			{
				buttonSaveNew.Enabled = true;
			}
			buttonSaveQuit.Enabled = true;
		}

		/// <summary>
		/// This and the remaining field handlers share one pattern: mark the data as changed and
		/// enable save-and-quit, plus save-and-new in insert mode.
		/// </summary>
		private void textBoxLeader_TextChanged(object sender, System.EventArgs e)
		{
			if (OperatingBargainerName == "")
			{
				buttonSaveNew.Enabled = true;
			}
			buttonSaveQuit.Enabled = true;
			DataModified = true;
		}

		/// <summary>
		/// Also raised when code changes SelectedIndex, as on first activation, in
		/// GetBargainerInfo, ClearInfo and ShowBankInList, so those paths mark the data changed
		/// too.
		/// </summary>
		private void comboBoxBank_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (OperatingBargainerName == "")
			{
				buttonSaveNew.Enabled = true;
			}
			buttonSaveQuit.Enabled = true;
			DataModified = true;
		}

		private void textBoxAccountID_TextChanged(object sender, System.EventArgs e)
		{
			if (OperatingBargainerName == "")
			{
				buttonSaveNew.Enabled = true;
			}
			buttonSaveQuit.Enabled = true;
			DataModified = true;
		}

		private void textBoxTaxID_TextChanged(object sender, System.EventArgs e)
		{
			if (OperatingBargainerName == "")
			{
				buttonSaveNew.Enabled = true;
			}
			buttonSaveQuit.Enabled = true;
			DataModified = true;
		}

		private void textBoxPhone_TextChanged(object sender, System.EventArgs e)
		{
			if (OperatingBargainerName == "")
			{
				buttonSaveNew.Enabled = true;
			}
			buttonSaveQuit.Enabled = true;
			DataModified = true;
		}

		private void textBoxFax_TextChanged(object sender, System.EventArgs e)
		{
			if (OperatingBargainerName == "")
			{
				buttonSaveNew.Enabled = true;
			}
			buttonSaveQuit.Enabled = true;
			DataModified = true;
		}

		private void textBoxEmail_TextChanged(object sender, System.EventArgs e)
		{
			if (OperatingBargainerName == "")
			{
				buttonSaveNew.Enabled = true;
			}
			buttonSaveQuit.Enabled = true;
			DataModified = true;
		}

		private void textBoxHTTP_TextChanged(object sender, System.EventArgs e)
		{
			if (OperatingBargainerName == "")
			{
				buttonSaveNew.Enabled = true;
			}
			buttonSaveQuit.Enabled = true;
			DataModified = true;
		}

		private void textBoxAddress_TextChanged(object sender, System.EventArgs e)
		{
			if (OperatingBargainerName == "")
			{
				buttonSaveNew.Enabled = true;
			}
			buttonSaveQuit.Enabled = true;
			DataModified = true;
		}

		private void textBoxPostCode_TextChanged(object sender, System.EventArgs e)
		{
			if (OperatingBargainerName == "")
			{
				buttonSaveNew.Enabled = true;
			}
			buttonSaveQuit.Enabled = true;
			DataModified = true;
		}

		private void textBoxMSN_TextChanged(object sender, System.EventArgs e)
		{
			if (OperatingBargainerName == "")
			{
				buttonSaveNew.Enabled = true;
			}
			buttonSaveQuit.Enabled = true;
			DataModified = true;
		}

		private void textBoxQQ_TextChanged(object sender, System.EventArgs e)
		{
			if (OperatingBargainerName == "")
			{
				buttonSaveNew.Enabled = true;
			}
			buttonSaveQuit.Enabled = true;
			DataModified = true;
		}

		/// <summary>
		/// Opens the bank picker modally, then selects the bank it chose; the picker reports its
		/// choice through FormMain.ChoosedBank.
		/// </summary>
		private void buttonManagmentBank_Click(object sender, System.EventArgs e)
		{
            // ChoosedBank is cleared before the picker opens. After the picker closes, the list is
            // reloaded so banks added in it appear before selection.
            FormMain.ChoosedBank = "";
			FormBank FB = new FormBank("选择");
            FB.MinimizeBox = false;
            FB.WindowState = FormWindowState.Normal;
            FB.StartPosition = FormStartPosition.CenterScreen;
            FB.ShowDialog(this);
			LoadBankList();
            // If the picker closes without a choice, ChoosedBank stays "" and matches only an item
            // whose trimmed text is empty, so the selection is otherwise kept.
            ShowBankInList(FormMain.ChoosedBank);
		}

        private void ShowBankInList(string Bank)
        {
            // The match is trimmed and case-insensitive, and the first match is selected. With no
            // match, the current selection is left unchanged.
            for (int i = 0; i < comboBoxBank.Items.Count; i++)
            {
                if (comboBoxBank.Items[i].ToString().Trim().ToUpper() == Bank.Trim().ToUpper())
                {
                    comboBoxBank.SelectedIndex = i;
                    break;
                }
            }
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormInputOtherBargainer));
            this.label9 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.comboBoxBank = new System.Windows.Forms.ComboBox();
            this.label29 = new System.Windows.Forms.Label();
            this.textBoxMSN = new System.Windows.Forms.TextBox();
            this.textBoxPostCode = new System.Windows.Forms.TextBox();
            this.label30 = new System.Windows.Forms.Label();
            this.textBoxQQ = new System.Windows.Forms.TextBox();
            this.textBoxEmail = new System.Windows.Forms.TextBox();
            this.label31 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.label20 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.textBoxFax = new System.Windows.Forms.TextBox();
            this.textBoxPhone = new System.Windows.Forms.TextBox();
            this.label18 = new System.Windows.Forms.Label();
            this.textBoxLeader = new System.Windows.Forms.TextBox();
            this.textBoxAddress = new System.Windows.Forms.TextBox();
            this.textBoxHTTP = new System.Windows.Forms.TextBox();
            this.label21 = new System.Windows.Forms.Label();
            this.textBoxTaxID = new System.Windows.Forms.TextBox();
            this.label17 = new System.Windows.Forms.Label();
            this.textBoxAccountID = new System.Windows.Forms.TextBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.buttonManagmentBank = new System.Windows.Forms.Button();
            this.buttonCheckBargainerNameDup = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label2 = new System.Windows.Forms.Label();
            this.textBoxBargainerName = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.buttonSaveNew = new System.Windows.Forms.Button();
            this.buttonSaveQuit = new System.Windows.Forms.Button();
            this.buttonCancelQuit = new System.Windows.Forms.Button();
            this.groupBox2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // label9
            // 
            this.label9.Location = new System.Drawing.Point(14, 17);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(44, 23);
            this.label9.TabIndex = 10;
            this.label9.Text = "负责人";
            this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label10
            // 
            this.label10.Location = new System.Drawing.Point(10, 136);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(53, 23);
            this.label10.TabIndex = 11;
            this.label10.Text = "地址";
            this.label10.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label8
            // 
            this.label8.Location = new System.Drawing.Point(10, 112);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(53, 23);
            this.label8.TabIndex = 9;
            this.label8.Text = "电话";
            this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // comboBoxBank
            // 
            this.comboBoxBank.FormattingEnabled = true;
            this.comboBoxBank.Location = new System.Drawing.Point(265, 18);
            this.comboBoxBank.Name = "comboBoxBank";
            this.comboBoxBank.Size = new System.Drawing.Size(120, 20);
            this.comboBoxBank.TabIndex = 21;
            this.comboBoxBank.SelectedIndexChanged += new System.EventHandler(this.comboBoxBank_SelectedIndexChanged);
            // 
            // label29
            // 
            this.label29.Location = new System.Drawing.Point(10, 88);
            this.label29.Name = "label29";
            this.label29.Size = new System.Drawing.Size(52, 23);
            this.label29.TabIndex = 137;
            this.label29.Text = "MSN";
            this.label29.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // textBoxMSN
            // 
            this.textBoxMSN.Location = new System.Drawing.Point(68, 89);
            this.textBoxMSN.Name = "textBoxMSN";
            this.textBoxMSN.Size = new System.Drawing.Size(145, 21);
            this.textBoxMSN.TabIndex = 29;
            this.textBoxMSN.TextChanged += new System.EventHandler(this.textBoxMSN_TextChanged);
            // 
            // textBoxPostCode
            // 
            this.textBoxPostCode.Location = new System.Drawing.Point(68, 161);
            this.textBoxPostCode.Name = "textBoxPostCode";
            this.textBoxPostCode.Size = new System.Drawing.Size(145, 21);
            this.textBoxPostCode.TabIndex = 43;
            this.textBoxPostCode.TextChanged += new System.EventHandler(this.textBoxPostCode_TextChanged);
            // 
            // label30
            // 
            this.label30.Location = new System.Drawing.Point(10, 64);
            this.label30.Name = "label30";
            this.label30.Size = new System.Drawing.Size(52, 23);
            this.label30.TabIndex = 135;
            this.label30.Text = "Email";
            this.label30.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // textBoxQQ
            // 
            this.textBoxQQ.Location = new System.Drawing.Point(265, 90);
            this.textBoxQQ.Name = "textBoxQQ";
            this.textBoxQQ.Size = new System.Drawing.Size(145, 21);
            this.textBoxQQ.TabIndex = 31;
            this.textBoxQQ.TextChanged += new System.EventHandler(this.textBoxQQ_TextChanged);
            // 
            // textBoxEmail
            // 
            this.textBoxEmail.Location = new System.Drawing.Point(68, 65);
            this.textBoxEmail.Name = "textBoxEmail";
            this.textBoxEmail.Size = new System.Drawing.Size(342, 21);
            this.textBoxEmail.TabIndex = 27;
            this.textBoxEmail.TextChanged += new System.EventHandler(this.textBoxEmail_TextChanged);
            // 
            // label31
            // 
            this.label31.Location = new System.Drawing.Point(217, 89);
            this.label31.Name = "label31";
            this.label31.Size = new System.Drawing.Size(44, 23);
            this.label31.TabIndex = 136;
            this.label31.Text = "QQ号";
            this.label31.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label15
            // 
            this.label15.Location = new System.Drawing.Point(217, 17);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(44, 23);
            this.label15.TabIndex = 27;
            this.label15.Text = "开户行";
            this.label15.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label20
            // 
            this.label20.Location = new System.Drawing.Point(217, 159);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(44, 23);
            this.label20.TabIndex = 36;
            this.label20.Text = "网址";
            this.label20.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label16
            // 
            this.label16.Location = new System.Drawing.Point(10, 40);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(53, 23);
            this.label16.TabIndex = 28;
            this.label16.Text = "账号";
            this.label16.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // textBoxFax
            // 
            this.textBoxFax.Location = new System.Drawing.Point(265, 113);
            this.textBoxFax.Name = "textBoxFax";
            this.textBoxFax.Size = new System.Drawing.Size(145, 21);
            this.textBoxFax.TabIndex = 35;
            this.textBoxFax.TextChanged += new System.EventHandler(this.textBoxFax_TextChanged);
            // 
            // textBoxPhone
            // 
            this.textBoxPhone.Location = new System.Drawing.Point(68, 113);
            this.textBoxPhone.Name = "textBoxPhone";
            this.textBoxPhone.Size = new System.Drawing.Size(145, 21);
            this.textBoxPhone.TabIndex = 33;
            this.textBoxPhone.TextChanged += new System.EventHandler(this.textBoxPhone_TextChanged);
            // 
            // label18
            // 
            this.label18.Location = new System.Drawing.Point(217, 112);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(44, 23);
            this.label18.TabIndex = 33;
            this.label18.Text = "传真";
            this.label18.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // textBoxLeader
            // 
            this.textBoxLeader.Location = new System.Drawing.Point(68, 18);
            this.textBoxLeader.Name = "textBoxLeader";
            this.textBoxLeader.Size = new System.Drawing.Size(145, 21);
            this.textBoxLeader.TabIndex = 19;
            this.textBoxLeader.TextChanged += new System.EventHandler(this.textBoxLeader_TextChanged);
            // 
            // textBoxAddress
            // 
            this.textBoxAddress.Location = new System.Drawing.Point(68, 137);
            this.textBoxAddress.Name = "textBoxAddress";
            this.textBoxAddress.Size = new System.Drawing.Size(342, 21);
            this.textBoxAddress.TabIndex = 41;
            this.textBoxAddress.TextChanged += new System.EventHandler(this.textBoxAddress_TextChanged);
            // 
            // textBoxHTTP
            // 
            this.textBoxHTTP.Location = new System.Drawing.Point(265, 161);
            this.textBoxHTTP.Name = "textBoxHTTP";
            this.textBoxHTTP.Size = new System.Drawing.Size(145, 21);
            this.textBoxHTTP.TabIndex = 45;
            this.textBoxHTTP.TextChanged += new System.EventHandler(this.textBoxHTTP_TextChanged);
            // 
            // label21
            // 
            this.label21.Location = new System.Drawing.Point(10, 160);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(53, 23);
            this.label21.TabIndex = 38;
            this.label21.Text = "邮编";
            this.label21.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // textBoxTaxID
            // 
            this.textBoxTaxID.Location = new System.Drawing.Point(265, 41);
            this.textBoxTaxID.Name = "textBoxTaxID";
            this.textBoxTaxID.Size = new System.Drawing.Size(145, 21);
            this.textBoxTaxID.TabIndex = 25;
            this.textBoxTaxID.TextChanged += new System.EventHandler(this.textBoxTaxID_TextChanged);
            // 
            // label17
            // 
            this.label17.Location = new System.Drawing.Point(217, 40);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(44, 23);
            this.label17.TabIndex = 30;
            this.label17.Text = "税号";
            this.label17.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // textBoxAccountID
            // 
            this.textBoxAccountID.Location = new System.Drawing.Point(68, 41);
            this.textBoxAccountID.Name = "textBoxAccountID";
            this.textBoxAccountID.Size = new System.Drawing.Size(145, 21);
            this.textBoxAccountID.TabIndex = 23;
            this.textBoxAccountID.TextChanged += new System.EventHandler(this.textBoxAccountID_TextChanged);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.buttonManagmentBank);
            this.groupBox2.Controls.Add(this.textBoxMSN);
            this.groupBox2.Controls.Add(this.label9);
            this.groupBox2.Controls.Add(this.label18);
            this.groupBox2.Controls.Add(this.label29);
            this.groupBox2.Controls.Add(this.label8);
            this.groupBox2.Controls.Add(this.textBoxAddress);
            this.groupBox2.Controls.Add(this.textBoxPostCode);
            this.groupBox2.Controls.Add(this.textBoxPhone);
            this.groupBox2.Controls.Add(this.textBoxHTTP);
            this.groupBox2.Controls.Add(this.label30);
            this.groupBox2.Controls.Add(this.textBoxFax);
            this.groupBox2.Controls.Add(this.label21);
            this.groupBox2.Controls.Add(this.label10);
            this.groupBox2.Controls.Add(this.label16);
            this.groupBox2.Controls.Add(this.textBoxTaxID);
            this.groupBox2.Controls.Add(this.textBoxQQ);
            this.groupBox2.Controls.Add(this.label20);
            this.groupBox2.Controls.Add(this.label17);
            this.groupBox2.Controls.Add(this.label15);
            this.groupBox2.Controls.Add(this.textBoxLeader);
            this.groupBox2.Controls.Add(this.textBoxAccountID);
            this.groupBox2.Controls.Add(this.textBoxEmail);
            this.groupBox2.Controls.Add(this.label31);
            this.groupBox2.Controls.Add(this.comboBoxBank);
            this.groupBox2.Location = new System.Drawing.Point(15, 87);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(427, 198);
            this.groupBox2.TabIndex = 110;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "选填信息";
            // 
            // buttonManagmentBank
            // 
            this.buttonManagmentBank.Font = new System.Drawing.Font("宋体", 3.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonManagmentBank.Location = new System.Drawing.Point(389, 18);
            this.buttonManagmentBank.Name = "buttonManagmentBank";
            this.buttonManagmentBank.Size = new System.Drawing.Size(21, 20);
            this.buttonManagmentBank.TabIndex = 22;
            this.buttonManagmentBank.Text = "...";
            this.buttonManagmentBank.Click += new System.EventHandler(this.buttonManagmentBank_Click);
            // 
            // buttonCheckBargainerNameDup
            // 
            this.buttonCheckBargainerNameDup.BackColor = System.Drawing.SystemColors.Control;
            this.buttonCheckBargainerNameDup.ForeColor = System.Drawing.Color.Blue;
            this.buttonCheckBargainerNameDup.Location = new System.Drawing.Point(322, 20);
            this.buttonCheckBargainerNameDup.Name = "buttonCheckBargainerNameDup";
            this.buttonCheckBargainerNameDup.Size = new System.Drawing.Size(93, 23);
            this.buttonCheckBargainerNameDup.TabIndex = 3;
            this.buttonCheckBargainerNameDup.Text = "检查是否重复";
            this.buttonCheckBargainerNameDup.UseVisualStyleBackColor = false;
            this.buttonCheckBargainerNameDup.Click += new System.EventHandler(this.buttonCheckBargainerNameDup_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.textBoxBargainerName);
            this.groupBox1.Controls.Add(this.buttonCheckBargainerNameDup);
            this.groupBox1.Location = new System.Drawing.Point(15, 30);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(427, 51);
            this.groupBox1.TabIndex = 106;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "必填信息";
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(14, 20);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(82, 22);
            this.label2.TabIndex = 3;
            this.label2.Text = "往来单位名称";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // textBoxBargainerName
            // 
            this.textBoxBargainerName.Location = new System.Drawing.Point(96, 21);
            this.textBoxBargainerName.Name = "textBoxBargainerName";
            this.textBoxBargainerName.Size = new System.Drawing.Size(216, 21);
            this.textBoxBargainerName.TabIndex = 2;
            this.textBoxBargainerName.TextChanged += new System.EventHandler(this.textBoxBargainerName_TextChanged);
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.SystemColors.Control;
            this.label1.Location = new System.Drawing.Point(156, 5);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(144, 23);
            this.label1.TabIndex = 111;
            this.label1.Text = "往来单位基本信息";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // buttonSaveNew
            // 
            this.buttonSaveNew.BackColor = System.Drawing.SystemColors.Control;
            this.buttonSaveNew.Location = new System.Drawing.Point(71, 294);
            this.buttonSaveNew.Name = "buttonSaveNew";
            this.buttonSaveNew.Size = new System.Drawing.Size(93, 23);
            this.buttonSaveNew.TabIndex = 112;
            this.buttonSaveNew.Text = "保存并新增";
            this.buttonSaveNew.UseVisualStyleBackColor = false;
            this.buttonSaveNew.Click += new System.EventHandler(this.buttonSaveNew_Click);
            // 
            // buttonSaveQuit
            // 
            this.buttonSaveQuit.Location = new System.Drawing.Point(182, 294);
            this.buttonSaveQuit.Name = "buttonSaveQuit";
            this.buttonSaveQuit.Size = new System.Drawing.Size(93, 23);
            this.buttonSaveQuit.TabIndex = 113;
            this.buttonSaveQuit.Text = "保存并退出";
            this.buttonSaveQuit.Click += new System.EventHandler(this.buttonSaveQuit_Click);
            // 
            // buttonCancelQuit
            // 
            this.buttonCancelQuit.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancelQuit.Location = new System.Drawing.Point(295, 294);
            this.buttonCancelQuit.Name = "buttonCancelQuit";
            this.buttonCancelQuit.Size = new System.Drawing.Size(93, 23);
            this.buttonCancelQuit.TabIndex = 114;
            this.buttonCancelQuit.Text = "放弃并退出";
            this.buttonCancelQuit.Click += new System.EventHandler(this.buttonCancelQuit_Click);
            // 
            // FormInputOtherBargainer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancelQuit;
            this.ClientSize = new System.Drawing.Size(459, 328);
            this.ControlBox = false;
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.buttonSaveNew);
            this.Controls.Add(this.buttonSaveQuit);
            this.Controls.Add(this.buttonCancelQuit);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FormInputOtherBargainer";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "其他往来单位基本信息管理";
            this.Activated += new System.EventHandler(this.FormInputOtherBargainer_Activated);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormInputOtherBargainer_FormClosing);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormInputOtherBargainer_KeyDown);
            this.Load += new System.EventHandler(this.FormInputOtherBargainer_Load);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }
		#endregion

    }
}
