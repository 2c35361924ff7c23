/*
 * A dialog that either adds a new merchandise model or edits an existing one, saving through the
 * parent window's MerchandiseModel object and then refreshing the parent's list. An empty UnitName
 * passed to the constructor means add mode; a non-empty one means edit mode, and the first
 * Activated event loads that model's name and memo from the parent's dataset. Both save buttons
 * and the closing prompt run CheckData first and then SaveMerchandiseModelBaseInfo, which picks
 * insert or update by that same UnitName. DataModified is set by the text-changed handlers and
 * cleared after a successful save; it decides whether closing asks to save.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
namespace ClassLibraryMerchandiseInfo
{
	public class FormInputMerchandiseModelInfo : Form
	{
		/// <summary>
		/// Owning list window. It supplies the MerchandiseModel store, its dataset, and AddDS,
		/// UpdateDS and SelectRow for refreshing the list after a save.
		/// </summary>
		private FormMerchandiseModelInfo ParentWindow;
		/// <summary>
		/// Becomes true when either field's text changes, and is set to the inverse of the result
		/// by every save attempt. FormClosing reads it to decide whether to prompt.
		/// </summary>
		private bool DataModified;
		/// <summary>
		/// Lets the load-and-reset logic in Activated run just once, since Activated fires each
		/// time the dialog regains focus.
		/// </summary>
		private bool FirstActive = true;
		/// <summary>
		/// Name of the model being edited; empty means add mode. It is also the record key passed
		/// to Update, and it stays unchanged when the user renames the model.
		/// </summary>
		private string OperatingUnitName = "";
		private IContainer components;
		private Button buttonSaveQuit;
		private Button buttonSaveNew;
		private Label label1;
		private Button buttonCancelQuit;
		private Label label2;
		private TextBox textBoxShortName;
		private Label label13;
		private RichTextBox richTextBoxMemo;
		private Button buttonCheckShortNameDup;
		private GroupBox groupBox1;
		private GroupBox groupBox2;
		public FormInputMerchandiseModelInfo(FormMerchandiseModelInfo WIW, string UnitName)
		{
			this.InitializeComponent();
			this.ParentWindow = WIW;
			this.OperatingUnitName = UnitName;
		}
		private void FormInputMerchandiseModelInfo_Load(object sender, EventArgs e)
		{
			ClassLibraryCommon.ClassInterface.SetImeToHangul(base.Controls);
			base.KeyPreview = true;
		}
		/// <summary>
		/// In edit mode, filling the fields raises the TextChanged handlers, which enable buttons
		/// and set DataModified. The flag and buttons are therefore reset after loading, so the
		/// dialog starts unmodified.
		/// </summary>
		private void FormInputMerchandiseModelInfo_Activated(object sender, EventArgs e)
		{
			if (this.FirstActive)
			{
				this.FirstActive = false;
				if (this.OperatingUnitName != "")
				{
					this.Text = "修改商品型号";
					this.GetMerchandiseModel();
				}
				this.DataModified = false;
				this.buttonCheckShortNameDup.Enabled = false;
				this.buttonSaveNew.Enabled = false;
				this.buttonSaveQuit.Enabled = false;
				this.textBoxShortName.SelectAll();
				this.textBoxShortName.Focus();
			}
		}
		/// <summary>
		/// Saves and keeps the dialog open for another entry. On a validation failure, one message
		/// lists every problem and focus returns to the name box.
		/// </summary>
		private void buttonSaveNew_Click(object sender, EventArgs e)
		{
			string text = this.CheckData();
			if (text == "")
			{
				ClassLibraryCommon.ClassWaitMessage classWaitMessage = new ClassLibraryCommon.ClassWaitMessage("正在保存数据，请稍候......");
				if (this.SaveMerchandiseModelBaseInfo(ref text))
				{
					classWaitMessage.Hide();
					// ClearInfo raises the TextChanged handlers, which re-enable the save buttons
					// and set DataModified. The lines after it undo that, so their order matters.
					this.ClearInfo();
					this.buttonSaveQuit.Enabled = false;
					this.buttonSaveNew.Enabled = false;
					this.textBoxShortName.Focus();
					this.DataModified = false;
				}
				else
				{
					classWaitMessage.Hide();
					text += "错误代码：0503111844。保存商品型号基本信息失败。\n";
					MessageBox.Show(this, text, "保存商品型号基本信息失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				}
			}
			else
			{
				MessageBox.Show(this, text, "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				this.textBoxShortName.SelectAll();
				this.textBoxShortName.Focus();
			}
		}
		/// <summary>
		/// On failure, ErrorMessage carries the store's text and DataModified stays true, so
		/// closing still prompts.
		/// </summary>
		private bool SaveMerchandiseModelBaseInfo(ref string ErrorMessage)
		{
			bool result = false;
			if (this.OperatingUnitName == "")
			{
				if (this.InsertMerchandiseModelInfo(ref ErrorMessage))
				{
					result = true;
				}
			}
			else
			{
				if (this.UpdateMerchandiseModelInfo(ref ErrorMessage))
				{
					result = true;
				}
			}
			this.DataModified = !result;
			return result;
		}
		private bool InsertMerchandiseModelInfo(ref string ErrorMessage)
		{
			bool result = false;
			string text = this.textBoxShortName.Text.Trim();
			string text2 = this.richTextBoxMemo.Text;
			// The parent's dataset row and selection change only when Add reports success.
			if (this.ParentWindow.MerchandiseModel.Add(text, text2, ref ErrorMessage))
			{
				this.ParentWindow.AddDS(text);
				this.ParentWindow.SelectRow(text);
				result = true;
			}
			return result;
		}
		private bool UpdateMerchandiseModelInfo(ref string ErrorMessage)
		{
			bool result = false;
			string text = this.textBoxShortName.Text.Trim();
			string memo = this.richTextBoxMemo.Text;
			// OperatingUnitName identifies the record, so a rename passes both the old and new
			// names. UpdateDS uses the same pair to find and rewrite the list row.
			if (this.ParentWindow.MerchandiseModel.Update(this.OperatingUnitName, text, memo, ref ErrorMessage))
			{
				this.ParentWindow.UpdateDS(this.OperatingUnitName, text, memo);
				this.ParentWindow.SelectRow(text);
				result = true;
			}
			return result;
		}
		private void ClearInfo()
		{
			this.textBoxShortName.Text = "";
			this.richTextBoxMemo.Text = "";
		}
		/// <summary>
		/// Collects every failed check into one message and returns empty when the text still
		/// equals the bare header. The duplicate lookup is skipped when the trimmed name matches
		/// the edited name ignoring case. For example, editing "ab" and saving "AB " is not flagged
		/// as a duplicate of itself.
		/// </summary>
		private string CheckData()
		{
			string text = "请检查以下项目：\n";
			string text2 = this.textBoxShortName.Text.Trim();
			if (text2 != "")
			{
				if (this.OperatingUnitName.Trim().ToUpper() != text2.ToUpper() && this.DuplicateShortName(text2))
				{
					text = text + "商品型号简称 “" + text2 + "” 已经存在，请重新输入。\n";
				}
			}
			else
			{
				text += "商品型号简称不能为空。\n";
			}
			string text3 = "";
			string text4 = this.richTextBoxMemo.Text;
			// Applies length limits of 100 to the trimmed name and 200 to the memo as typed; any
			// resulting messages are gathered in text3 and appended to the list.
			ClassLibraryCommon.ClassData.CheckStringLength(text2, 100, "商品型号", ref text3);
			ClassLibraryCommon.ClassData.CheckStringLength(text4, 200, "说明", ref text3);
			if (text3 != "")
			{
				text += text3;
			}
			if (text == "请检查以下项目：\n")
			{
				text = "";
			}
			return text;
		}
		/// <summary>
		/// Same flow as save-and-new, but closes on success. Because the save cleared DataModified,
		/// FormClosing then closes without prompting.
		/// </summary>
		private void buttonSaveQuit_Click(object sender, EventArgs e)
		{
			string text = this.CheckData();
			if (text == "")
			{
				ClassLibraryCommon.ClassWaitMessage classWaitMessage = new ClassLibraryCommon.ClassWaitMessage("正在保存数据，请稍候......");
				classWaitMessage.Show();
				if (this.SaveMerchandiseModelBaseInfo(ref text))
				{
					classWaitMessage.Hide();
					base.Close();
				}
				else
				{
					classWaitMessage.Hide();
					text += "错误代码：0503132339。保存商品型号失败\n";
					MessageBox.Show(this, text, "保存商品型号失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				}
			}
			else
			{
				MessageBox.Show(this, text, "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				this.textBoxShortName.SelectAll();
				this.textBoxShortName.Focus();
			}
		}
		private void buttonCancelQuit_Click(object sender, EventArgs e)
		{
			base.Close();
		}
		private bool DuplicateShortName(string UnitName)
		{
			return this.ParentWindow.MerchandiseModel.UnitNameExist(UnitName);
		}
		/// <summary>
		/// Scans the first RowCount rows of table 0 for a 商品型号 value matching OperatingUnitName,
		/// trimmed and ignoring case, and copies the stored name and memo into the fields. If no
		/// row matches, the fields stay empty and an error box is shown.
		/// </summary>
		private void GetMerchandiseModel()
		{
			bool flag = false;
			for (int i = 0; i < this.ParentWindow.MerchandiseModel.RowCount; i++)
			{
				if (this.ParentWindow.MerchandiseModel.MerchandiseModelListDS.Tables[0].Rows[i]["商品型号"].ToString().Trim().ToUpper() == this.OperatingUnitName.Trim().ToUpper())
				{
					flag = true;
					this.textBoxShortName.Text = this.ParentWindow.MerchandiseModel.MerchandiseModelListDS.Tables[0].Rows[i]["商品型号"].ToString();
					this.richTextBoxMemo.Text = this.ParentWindow.MerchandiseModel.MerchandiseModelListDS.Tables[0].Rows[i]["说明"].ToString();
					break;
				}
			}
			if (!flag)
			{
				MessageBox.Show(this, "装载商品型号信息失败，请向管理员汇报此错误。", "装载商品型号信息失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			}
		}
		/// <summary>
		/// Save-and-new is enabled only in add mode, so in edit mode the dialog can only save and
		/// close. The duplicate-check button is enabled while the trimmed name differs, ignoring
		/// case, from the edited name.
		/// </summary>
		private void textBoxShortName_TextChanged(object sender, EventArgs e)
		{
			if (this.OperatingUnitName == "")
			{
				this.buttonSaveNew.Enabled = true;
			}
			this.buttonSaveQuit.Enabled = true;
			if (this.textBoxShortName.Text.Trim().ToUpper() != this.OperatingUnitName.ToUpper())
			{
				this.buttonCheckShortNameDup.Enabled = true;
			}
			else
			{
				this.buttonCheckShortNameDup.Enabled = false;
			}
			this.DataModified = true;
		}
		private void richTextBoxMemo_TextChanged(object sender, EventArgs e)
		{
			if (this.OperatingUnitName == "")
			{
				this.buttonSaveNew.Enabled = true;
			}
			this.buttonSaveQuit.Enabled = true;
			this.DataModified = true;
		}
		/// <summary>
		/// With KeyPreview on, Enter moves focus onward like Tab in every control except the memo
		/// box, where Enter is left to the box itself.
		/// </summary>
		private void FormInputMerchandiseModelInfo_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return)
			{
				if (base.ActiveControl != this.richTextBoxMemo)
				{
					SendKeys.Send("{TAB}");
				}
			}
		}
		/// <summary>
		/// Yes validates and saves, cancelling the close on any failure so the input is kept. No
		/// closes and discards the changes. Cancel keeps the dialog open.
		/// </summary>
		private void FormInputMerchandiseModelInfo_FormClosing(object sender, FormClosingEventArgs e)
		{
			if (this.DataModified)
			{
				switch (MessageBox.Show(this, "数据尚未保存，是否保存对数据的修改？", "确认", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question))
				{
				case DialogResult.Yes:
				{
					string text = this.CheckData();
					if (text == "")
					{
						ClassLibraryCommon.ClassWaitMessage classWaitMessage = new ClassLibraryCommon.ClassWaitMessage("正在保存数据，请稍候......");
						if (!this.SaveMerchandiseModelBaseInfo(ref text))
						{
							text += "错误代码：0503140134。保存商品型号信息失败。\n";
							MessageBox.Show(this, text, "保存商品型号信息失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
							e.Cancel = true;
						}
						classWaitMessage.Hide();
					}
					else
					{
						MessageBox.Show(this, text, "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
						e.Cancel = true;
					}
					break;
				}
				case DialogResult.No:
					break;
				case DialogResult.Cancel:
					e.Cancel = true;
					break;
				}
			}
		}
		/// <summary>
		/// Checks length first, then emptiness, then asks the store whether the name exists. A free
		/// name moves focus on to the memo.
		/// </summary>
		private void buttonCheckShortNameDup_Click(object sender, EventArgs e)
		{
			string text = "";
			string text2 = this.textBoxShortName.Text.Trim();
			ClassLibraryCommon.ClassData.CheckStringLength(text2, 100, "型号", ref text);
			if (text == "")
			{
				if (text2 != "")
				{
					ClassLibraryCommon.ClassWaitMessage classWaitMessage = new ClassLibraryCommon.ClassWaitMessage("正在检查数据，请稍候......");
					if (this.DuplicateShortName(text2))
					{
						classWaitMessage.Hide();
						MessageBox.Show(this, "您输入的型号 “" + text2 + "” 已经存在，请重新输入。", "型号重复", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
						this.textBoxShortName.SelectAll();
						this.textBoxShortName.Focus();
					}
					else
					{
						classWaitMessage.Hide();
						MessageBox.Show(this, "您输入的型号 “" + text2 + "” 有效，您可以继续输入其它信息了。", "型号有效", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
						this.richTextBoxMemo.Focus();
					}
				}
				else
				{
					MessageBox.Show(this, "型号不能为空，请您输入型号。", "型号无效", MessageBoxButtons.OK);
					this.textBoxShortName.Focus();
				}
			}
			else
			{
				MessageBox.Show(this, text, "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				this.textBoxShortName.SelectAll();
				this.textBoxShortName.Focus();
			}
		}
		/// <summary>
		/// Disposes the designer's component container when managed resources are being released,
		/// then the form itself.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}
		/// <summary>
		/// buttonCancelQuit is set as the CancelButton, so Escape closes the dialog and also passes
		/// through FormClosing. The form's Activated, FormClosing, KeyDown and Load handlers are
		/// wired near the end.
		/// </summary>
		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(FormInputMerchandiseModelInfo));
			this.buttonSaveQuit = new Button();
			this.buttonSaveNew = new Button();
			this.label1 = new Label();
			this.buttonCancelQuit = new Button();
			this.label2 = new Label();
			this.textBoxShortName = new TextBox();
			this.label13 = new Label();
			this.richTextBoxMemo = new RichTextBox();
			this.buttonCheckShortNameDup = new Button();
			this.groupBox1 = new GroupBox();
			this.groupBox2 = new GroupBox();
			this.groupBox1.SuspendLayout();
			this.groupBox2.SuspendLayout();
			base.SuspendLayout();
			this.buttonSaveQuit.Location = new System.Drawing.Point(174, 208);
			this.buttonSaveQuit.Name = "buttonSaveQuit";
			this.buttonSaveQuit.Size = new System.Drawing.Size(93, 23);
			this.buttonSaveQuit.TabIndex = 35;
			this.buttonSaveQuit.Text = "保存并退出";
			this.buttonSaveQuit.Click += new EventHandler(this.buttonSaveQuit_Click);
			this.buttonSaveNew.BackColor = System.Drawing.SystemColors.Control;
			this.buttonSaveNew.Location = new System.Drawing.Point(54, 208);
			this.buttonSaveNew.Name = "buttonSaveNew";
			this.buttonSaveNew.Size = new System.Drawing.Size(93, 23);
			this.buttonSaveNew.TabIndex = 34;
			this.buttonSaveNew.Text = "保存并新增";
			this.buttonSaveNew.UseVisualStyleBackColor = false;
			this.buttonSaveNew.Click += new EventHandler(this.buttonSaveNew_Click);
			this.label1.BackColor = System.Drawing.SystemColors.Control;
			this.label1.Location = new System.Drawing.Point(158, 3);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(128, 23);
			this.label1.TabIndex = 33;
			this.label1.Text = "商品型号";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			DialogResult dialogResult = DialogResult.Cancel;
			this.buttonCancelQuit.DialogResult = dialogResult;
			this.buttonCancelQuit.Location = new System.Drawing.Point(294, 208);
			this.buttonCancelQuit.Name = "buttonCancelQuit";
			this.buttonCancelQuit.Size = new System.Drawing.Size(93, 23);
			this.buttonCancelQuit.TabIndex = 36;
			this.buttonCancelQuit.Text = "放弃并退出";
			this.buttonCancelQuit.Click += new EventHandler(this.buttonCancelQuit_Click);
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(10, 26);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(29, 12);
			this.label2.TabIndex = 31;
			this.label2.Text = "型号";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.textBoxShortName.Location = new System.Drawing.Point(52, 22);
			this.textBoxShortName.Name = "textBoxShortName";
			this.textBoxShortName.Size = new System.Drawing.Size(264, 21);
			this.textBoxShortName.TabIndex = 29;
			this.textBoxShortName.TextChanged += new EventHandler(this.textBoxShortName_TextChanged);
			this.label13.AutoSize = true;
			this.label13.Location = new System.Drawing.Point(10, 23);
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size(29, 12);
			this.label13.TabIndex = 32;
			this.label13.Text = "说明";
			this.label13.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.richTextBoxMemo.Location = new System.Drawing.Point(52, 20);
			this.richTextBoxMemo.Name = "richTextBoxMemo";
			this.richTextBoxMemo.Size = new System.Drawing.Size(360, 77);
			this.richTextBoxMemo.TabIndex = 30;
			this.richTextBoxMemo.Text = "";
			this.richTextBoxMemo.TextChanged += new EventHandler(this.richTextBoxMemo_TextChanged);
			this.buttonCheckShortNameDup.BackColor = System.Drawing.SystemColors.Control;
			this.buttonCheckShortNameDup.ForeColor = System.Drawing.Color.Blue;
			this.buttonCheckShortNameDup.Location = new System.Drawing.Point(319, 20);
			this.buttonCheckShortNameDup.Name = "buttonCheckShortNameDup";
			this.buttonCheckShortNameDup.Size = new System.Drawing.Size(93, 23);
			this.buttonCheckShortNameDup.TabIndex = 37;
			this.buttonCheckShortNameDup.Text = "检查是否重复";
			this.buttonCheckShortNameDup.UseVisualStyleBackColor = false;
			this.buttonCheckShortNameDup.Click += new EventHandler(this.buttonCheckShortNameDup_Click);
			this.groupBox1.Controls.Add(this.buttonCheckShortNameDup);
			this.groupBox1.Controls.Add(this.textBoxShortName);
			this.groupBox1.Controls.Add(this.label2);
			this.groupBox1.Location = new System.Drawing.Point(12, 29);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(418, 53);
			this.groupBox1.TabIndex = 38;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "必填信息";
			this.groupBox2.Controls.Add(this.richTextBoxMemo);
			this.groupBox2.Controls.Add(this.label13);
			this.groupBox2.Location = new System.Drawing.Point(12, 88);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(418, 105);
			this.groupBox2.TabIndex = 39;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "选填信息";
			base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 12f);
			base.AutoScaleMode = AutoScaleMode.Font;
			base.CancelButton = this.buttonCancelQuit;
			base.ClientSize = new System.Drawing.Size(440, 243);
			base.Controls.Add(this.groupBox2);
			base.Controls.Add(this.groupBox1);
			base.Controls.Add(this.buttonSaveQuit);
			base.Controls.Add(this.buttonSaveNew);
			base.Controls.Add(this.label1);
			base.Controls.Add(this.buttonCancelQuit);
			base.FormBorderStyle = FormBorderStyle.FixedDialog;
			base.Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
			base.MaximizeBox = false;
			base.MinimizeBox = false;
			base.Name = "FormInputMerchandiseModelInfo";
			base.ShowInTaskbar = false;
			base.StartPosition = FormStartPosition.CenterParent;
			this.Text = "新增商品型号";
			base.Activated += new EventHandler(this.FormInputMerchandiseModelInfo_Activated);
			base.FormClosing += new FormClosingEventHandler(this.FormInputMerchandiseModelInfo_FormClosing);
			base.KeyDown += new KeyEventHandler(this.FormInputMerchandiseModelInfo_KeyDown);
			base.Load += new EventHandler(this.FormInputMerchandiseModelInfo_Load);
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			base.ResumeLayout(false);
		}
	}
}
