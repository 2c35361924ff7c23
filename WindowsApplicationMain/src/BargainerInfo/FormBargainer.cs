/*
 * Master-detail editor for business partners: a read-only grid above, bound to a copy of the
 * FormMain.Bargainer cache, and an edit panel below, filled from the current row.
 * OperatingBargainerName links the two: empty means the panel holds a new entry, and otherwise it
 * names the row being edited. Saving runs CheckData, renames the partner first when its name
 * changed, then calls Add or Update, and finally reloads the list and reselects the saved name. In
 * "选择" mode the current partner's name is handed back through FormMain.ChoosedBargainerName.
 */
using System;
using System.Data;
using System.Windows.Forms;

using ClassLibraryCommon;

namespace WindowsApplicationMain.BargainerInfo
{
	/// <summary>
	/// 业务往来单位基本信息管理：列表在上，选中行的信息在下方编辑。
	/// OperatingMode为“选择”时作为选择窗口使用，选中的往来单位放在FormMain.ChoosedBargainerName中；
	/// BargainerKind（客户、供货商、资金往来单位、商品往来单位）只列出该种往来单位。
	/// </summary>
	public class FormBargainer : Form
	{
		/// <summary>
		/// "选择" shows the Choose button, enables choosing by double-click and keeps the window
		/// unmaximized.
		/// </summary>
		private string OperatingMode;
		/// <summary>
		/// Empty shows every partner. One of the four kind names filters the list and presets its
		/// check box for new entries.
		/// </summary>
		private string BargainerKind;
		private bool FirstActive = true;
		// 正在修改的往来单位名称，新增时为空
		private string OperatingBargainerName = "";
		/// <summary>
		/// Private copy of the cached list that the grid is bound to.
		/// </summary>
		private DataSet DS = new DataSet();

		private DataGridView dataGridViewList = new DataGridView();
		private TextBox textBoxBargainerName = new TextBox(), textBoxAidCode = new TextBox(), textBoxLeader = new TextBox(), textBoxPhone = new TextBox(),
			textBoxFax = new TextBox(), textBoxEmail = new TextBox(), textBoxHTTP = new TextBox(), textBoxAddress = new TextBox(), textBoxPostCode = new TextBox(),
			textBoxBank = new TextBox(), textBoxAccountID = new TextBox(), textBoxTaxID = new TextBox(), textBoxMemo = new TextBox();
		private CheckBox checkBoxVendor = new CheckBox(), checkBoxBuyer = new CheckBox(), checkBoxDueMoney = new CheckBox(), checkBoxDueMerchandise = new CheckBox();
		private Button buttonNew = new Button(), buttonSave = new Button(), buttonDelete = new Button(), buttonChoose = new Button(), buttonClose = new Button();

		/// <summary>
		/// Opens the form for all partner kinds.
		/// </summary>
		public FormBargainer(string RunningMode, string OperatingMode) : this(RunningMode, OperatingMode, "")
		{
		}

		public FormBargainer(string RunningMode, string OperatingMode, string BargainerKind)
		{
			this.OperatingMode = OperatingMode;
			this.BargainerKind = BargainerKind;
			InitializeComponent();
		}

		/// <summary>
		/// Builds the layout in code. Label-and-box pairs are placed in two columns: pair index k
		/// goes to x = (k % 2) * 370 and y = (k / 2) * 26 + 30, so the 13 fields fill seven rows
		/// from y = 30 to y = 186. The four kind check boxes sit on the top line at x = 82, 212,
		/// 342 and 472, and the five buttons run along y = 218 in 100 px steps. KeyPreview lets the
		/// Escape handler see keys typed into child controls.
		/// </summary>
		private void InitializeComponent()
		{
			this.Name = "FormBargainer";
			this.Text = (BargainerKind == "" ? "业务往来单位" : BargainerKind) + "基本信息管理";
			this.ClientSize = new System.Drawing.Size(760, 520);
			this.KeyPreview = true;
			dataGridViewList.SetBounds(8, 8, 744, 246);
			dataGridViewList.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			dataGridViewList.ReadOnly = true;
			dataGridViewList.AllowUserToAddRows = false;
			dataGridViewList.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
			dataGridViewList.MultiSelect = false;
			dataGridViewList.AutoGenerateColumns = false;
			foreach (string Column in new string[] { "往来单位名称", "往来单位助记码", "是否为供货商", "是否为顾客", "是否有资金往来", "是否有商品往来", "负责人", "联系电话", "邮政地址", "说明" })
			{
				dataGridViewList.Columns.Add(new DataGridViewTextBoxColumn { Name = Column, HeaderText = Column, DataPropertyName = Column });
			}
			dataGridViewList.CurrentCellChanged += new EventHandler(dataGridViewList_CurrentCellChanged);
			dataGridViewList.CellDoubleClick += new DataGridViewCellEventHandler(dataGridViewList_CellDoubleClick);
			this.Controls.Add(dataGridViewList);

			Panel Edit = new Panel();
			Edit.SetBounds(8, 260, 744, 252);
			Edit.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.Controls.Add(Edit);
			object[] Fields = { "往来单位名称", textBoxBargainerName, "助记码", textBoxAidCode, "负责人", textBoxLeader, "联系电话", textBoxPhone,
				"传真", textBoxFax, "Email", textBoxEmail, "网址", textBoxHTTP, "邮政编码", textBoxPostCode, "开户行", textBoxBank,
				"账号", textBoxAccountID, "税号", textBoxTaxID, "邮政地址", textBoxAddress, "说明", textBoxMemo };
			for (int i = 0; i < Fields.Length; i += 2)
			{
				int x = (i / 2) % 2 * 370, y = (i / 4) * 26 + 30;
				Edit.Controls.Add(new Label { Text = (string)Fields[i], Left = x, Top = y + 3, Width = 80 });
				((TextBox)Fields[i + 1]).SetBounds(x + 82, y, 270, 22);
				Edit.Controls.Add((Control)Fields[i + 1]);
			}
			object[] Checks = { checkBoxVendor, "供货商", checkBoxBuyer, "客户", checkBoxDueMoney, "资金往来单位", checkBoxDueMerchandise, "商品往来单位" };
			for (int i = 0; i < Checks.Length; i += 2)
			{
				CheckBox Check = (CheckBox)Checks[i];
				Check.Text = (string)Checks[i + 1];
				Check.SetBounds(82 + i / 2 * 130, 2, 125, 24);
				Edit.Controls.Add(Check);
			}
			object[] Buttons = { buttonNew, "新增(&N)", buttonSave, "保存(&S)", buttonDelete, "删除(&D)", buttonChoose, "选择(&C)", buttonClose, "关闭(&X)" };
			for (int i = 0; i < Buttons.Length; i += 2)
			{
				Button Button = (Button)Buttons[i];
				Button.Text = (string)Buttons[i + 1];
				Button.SetBounds(82 + i / 2 * 100, 218, 90, 26);
				Edit.Controls.Add(Button);
			}
			buttonChoose.Visible = OperatingMode == "选择";
			buttonNew.Click += new EventHandler(buttonNew_Click);
			buttonSave.Click += new EventHandler(buttonSave_Click);
			buttonDelete.Click += new EventHandler(buttonDelete_Click);
			buttonChoose.Click += new EventHandler(buttonChoose_Click);
			buttonClose.Click += new EventHandler(buttonClose_Click);
			this.Activated += new EventHandler(FormBargainer_Activated);
			this.KeyDown += new KeyEventHandler(FormBargainer_KeyDown);
		}

		private void FormBargainer_Activated(object sender, EventArgs e)
		{
			// All set-up runs on the first activation only: maximizing outside picker mode,
			// disabling Delete without modify permission, loading the list, passing the grid to
			// ClassInterface.ResizeDataGridView, and clearing the panel for a new entry.
			if (FirstActive)
			{
				FirstActive = false;
				if (OperatingMode != "选择")
				{
					this.WindowState = FormWindowState.Maximized;
				}
				if (!FormMain.currentStaffModifyPermission)
				{
					buttonDelete.Enabled = false;
				}
				RefreshBargainerList();
				ClassInterface.ResizeDataGridView(ref dataGridViewList);
				// Called with null arguments, which the handler never reads, so the form opens
				// ready for a new partner rather than showing the first row.
				buttonNew_Click(null, null);
			}
		}

		/// <summary>
		/// 装载往来单位列表，列表绑定到它的一个副本
		/// </summary>
		public void RefreshBargainerList()
		{
			string ErrorMessage = "";
			ClassWaitMessage WaitMessage = new ClassWaitMessage("正在装载数据，请稍候......");
			WaitMessage.Show();
			FormMain.Bargainer.Loaded = false;
			// Each kind flag gets "是" when it matches BargainerKind and "%" otherwise; for "客户"
			// the call receives "%", "是", "%", "%".
			bool Loaded = FormMain.Bargainer.Load(BargainerKind == "供货商" ? "是" : "%", BargainerKind == "客户" ? "是" : "%",
				BargainerKind == "资金往来单位" ? "是" : "%", BargainerKind == "商品往来单位" ? "是" : "%", ref ErrorMessage);
			WaitMessage.Hide();
			if (Loaded)
			{
				// The grid is bound to the first table of a copy, kept separate from
				// BargainerListDS.
				DS = FormMain.Bargainer.BargainerListDS.Copy();
				dataGridViewList.DataSource = DS.Tables[0];
			}
			else
			{
				MessageBox.Show(this, ErrorMessage, "装载往来单位信息列表失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			}
		}

		/// <summary>
		/// Finds the first grid row whose name column (column 0) equals BargainerName, ignoring
		/// case and surrounding spaces, and makes it current.
		/// </summary>
		public void SelectRow(string BargainerName)
		{
			for (int Row = 0; Row < dataGridViewList.RowCount; Row++)
			{
				if (dataGridViewList[0, Row].Value.ToString().Trim().ToUpper() == BargainerName.Trim().ToUpper())
				{
					dataGridViewList.CurrentCell = dataGridViewList[0, Row];
					// The handler is called directly so the edit panel is refilled even when the
					// cell assignment raises no change event, for example when that row was
					// already current.
					dataGridViewList_CurrentCellChanged(null, null);
					break;
				}
			}
		}

		// 选中行的往来单位信息显示在下方，供修改
		private void dataGridViewList_CurrentCellChanged(object sender, EventArgs e)
		{
			// When there is no current row, or the row is not backed by a DataRowView, the panel
			// is left as it is.
			if (dataGridViewList.CurrentRow == null || !(dataGridViewList.CurrentRow.DataBoundItem is DataRowView))
			{
				return;
			}
			DataRow Row = ((DataRowView)dataGridViewList.CurrentRow.DataBoundItem).Row;
			// Kept untrimmed so reserved names with a leading space stay exact for later updates;
			// only the value handed to callers is trimmed.
			OperatingBargainerName = Row["往来单位名称"].ToString();
			FormMain.ChoosedBargainerName = OperatingBargainerName.Trim();
			textBoxBargainerName.Text = OperatingBargainerName;
			// 系统保留的往来单位（名称以空格开头）不能改名
			textBoxBargainerName.ReadOnly = OperatingBargainerName.StartsWith(" ");
			textBoxAidCode.Text = Row["往来单位助记码"].ToString();
			textBoxLeader.Text = Row["负责人"].ToString();
			textBoxPhone.Text = Row["联系电话"].ToString();
			textBoxFax.Text = Row["传真"].ToString();
			textBoxEmail.Text = Row["Email"].ToString();
			textBoxHTTP.Text = Row["网址"].ToString();
			textBoxAddress.Text = Row["邮政地址"].ToString();
			textBoxPostCode.Text = Row["邮政编码"].ToString();
			textBoxBank.Text = Row["开户行"].ToString();
			textBoxAccountID.Text = Row["账号"].ToString();
			textBoxTaxID.Text = Row["税号"].ToString();
			textBoxMemo.Text = Row["说明"].ToString();
			// Each flag column counts as set only when it holds exactly "是".
			checkBoxVendor.Checked = Row["是否为供货商"].ToString() == "是";
			checkBoxBuyer.Checked = Row["是否为顾客"].ToString() == "是";
			checkBoxDueMoney.Checked = Row["是否有资金往来"].ToString() == "是";
			checkBoxDueMerchandise.Checked = Row["是否有商品往来"].ToString() == "是";
		}

		/// <summary>
		/// Resets to add mode: an empty OperatingBargainerName makes the next save an Add.
		/// </summary>
		private void buttonNew_Click(object sender, EventArgs e)
		{
			OperatingBargainerName = "";
			foreach (TextBox Box in new TextBox[] { textBoxBargainerName, textBoxAidCode, textBoxLeader, textBoxPhone, textBoxFax, textBoxEmail, textBoxHTTP, textBoxAddress, textBoxPostCode, textBoxBank, textBoxAccountID, textBoxTaxID, textBoxMemo })
			{
				Box.Text = "";
			}
			textBoxBargainerName.ReadOnly = false;
			// Only the check box matching BargainerKind is preset; with no kind, all four start
			// cleared.
			checkBoxVendor.Checked = BargainerKind == "供货商";
			checkBoxBuyer.Checked = BargainerKind == "客户";
			checkBoxDueMoney.Checked = BargainerKind == "资金往来单位";
			checkBoxDueMerchandise.Checked = BargainerKind == "商品往来单位";
			textBoxBargainerName.Focus();
		}

		/// <summary>
		/// Collects every problem into one text instead of stopping at the first, and returns ""
		/// when the input is acceptable.
		/// </summary>
		private string CheckData()
		{
			string ErrorMessage = "";
			string BargainerName = textBoxBargainerName.Text.Trim();
			if (BargainerName == "")
			{
				ErrorMessage += "往来单位名称不能为空。\n";
			}
			else if (BargainerName == "一般往来单位" || BargainerName == "POS零售客户")
			{
				ErrorMessage += "“" + BargainerName + "”为系统保留的往来单位名称，请您重新输入。\n";
			}
			else if (BargainerName.ToUpper() != OperatingBargainerName.Trim().ToUpper())
			{
				string StateError = "";
				// Uniqueness is checked only when the name differs, ignoring case, from the one
				// being edited. For a new entry OperatingBargainerName is empty, so every
				// non-empty name is checked.
				string State = FormMain.Bargainer.BargainerNameState(BargainerName, ref StateError);
				ErrorMessage += StateError;
				// A state containing "失效" marks a name that was used before; any other non-empty
				// state means the name is in use.
				if (State.IndexOf("失效") >= 0)
				{
					ErrorMessage += "往来单位名称“" + BargainerName + "”曾经使用过，请您重新输入一个往来单位名称。\n";
				}
				else if (State != "")
				{
					ErrorMessage += "往来单位名称“" + BargainerName + "”已经存在，请您重新输入。\n";
				}
			}
			if (!checkBoxVendor.Checked && !checkBoxBuyer.Checked && !checkBoxDueMoney.Checked && !checkBoxDueMerchandise.Checked)
			{
				ErrorMessage += "请至少选择一种往来属性（供货商、客户、资金往来单位、商品往来单位）。\n";
			}
			ClassData.CheckStringLength(BargainerName, 200, "往来单位名称", ref ErrorMessage);
			ClassData.CheckStringLength(textBoxAidCode.Text, 20, "助记码", ref ErrorMessage);
			ClassData.CheckStringLength(textBoxMemo.Text, 200, "说明", ref ErrorMessage);
			// The header is added only when at least one problem was found.
			return ErrorMessage == "" ? "" : "请检查以下项目：\n" + ErrorMessage;
		}

		private void buttonSave_Click(object sender, EventArgs e)
		{
			string ErrorMessage = CheckData();
			if (ErrorMessage != "")
			{
				MessageBox.Show(this, ErrorMessage, "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				textBoxBargainerName.Focus();
				return;
			}
			// A read-only name box means a reserved partner, whose stored name, including its
			// leading space, is used instead of the trimmed text.
			string BargainerName = textBoxBargainerName.ReadOnly ? OperatingBargainerName : textBoxBargainerName.Text.Trim();
			string AidCode = textBoxAidCode.Text.Trim();
			if (AidCode == "")
			{
				AidCode = ClassData.MakeSpellCode(BargainerName, false, false, true);
				// A generated code longer than 20 characters is cut to its first 20, matching the
				// limit CheckData applies to a typed code.
				AidCode = AidCode.Substring(0, Math.Min(20, AidCode.Length));
			}
			ClassWaitMessage WaitMessage = new ClassWaitMessage("正在保存数据，请稍候......");
			WaitMessage.Show();
			// Short-circuit: for a new entry or an unchanged name no rename is made; otherwise the
			// rename must succeed before the Add or Update below runs. This comparison is
			// case-sensitive, so a change of case alone is renamed without the uniqueness check in
			// CheckData.
			bool Saved = OperatingBargainerName == "" || OperatingBargainerName == BargainerName
				|| FormMain.Bargainer.UpdateBargainerName(OperatingBargainerName, BargainerName, ref ErrorMessage);
			string[] Flags = { checkBoxVendor.Checked ? "是" : "否", checkBoxBuyer.Checked ? "是" : "否", checkBoxDueMoney.Checked ? "是" : "否", checkBoxDueMerchandise.Checked ? "是" : "否" };
			// New entries pass empty strings and today's date for the personal fields that this
			// panel does not edit.
			if (Saved && OperatingBargainerName == "")
			{
				Saved = FormMain.Bargainer.Add(BargainerName, Flags[0], Flags[1], Flags[2], Flags[3], "", "", DateTime.Today, DateTime.Today, "", textBoxEmail.Text, "", "", AidCode,
					textBoxLeader.Text, textBoxBank.Text, textBoxAccountID.Text, textBoxTaxID.Text, textBoxPhone.Text, textBoxFax.Text, textBoxAddress.Text, textBoxPostCode.Text, textBoxHTTP.Text, textBoxMemo.Text, ref ErrorMessage);
			}
			else if (Saved)
			{
				// For updates, those personal fields are read back from the current row and sent
				// unchanged.
				DataRow Row = ((DataRowView)dataGridViewList.CurrentRow.DataBoundItem).Row;
				Saved = FormMain.Bargainer.Update(BargainerName, Flags[0], Flags[1], Flags[2], Flags[3], Row["姓名"].ToString(), Row["性别"].ToString(), Date(Row["入会日期"]), Date(Row["生日"]),
					Row["身份证号"].ToString(), textBoxEmail.Text, Row["MSN"].ToString(), Row["QQ"].ToString(), AidCode, textBoxLeader.Text, textBoxBank.Text, textBoxAccountID.Text, textBoxTaxID.Text,
					textBoxPhone.Text, textBoxFax.Text, textBoxAddress.Text, textBoxPostCode.Text, textBoxHTTP.Text, textBoxMemo.Text, ref ErrorMessage);
			}
			WaitMessage.Hide();
			if (Saved)
			{
				// Reloading and reselecting refill the panel from the saved data, and when the row
				// is found, OperatingBargainerName is left at the saved name.
				RefreshBargainerList();
				SelectRow(BargainerName);
			}
			else
			{
				MessageBox.Show(this, ErrorMessage, "保存往来单位信息失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			}
		}

		/// <summary>
		/// Falls back to today for any cell value that is not a DateTime, such as DBNull.
		/// </summary>
		private static DateTime Date(object Value)
		{
			return Value is DateTime ? (DateTime)Value : DateTime.Today;
		}

		private void buttonDelete_Click(object sender, EventArgs e)
		{
			// An empty name means the panel holds an unsaved new entry, so there is nothing to
			// delete.
			if (OperatingBargainerName == "")
			{
				MessageBox.Show(this, "请先在列表中选择要删除的往来单位。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
				return;
			}
			if (MessageBox.Show(this, "您确定要删除往来单位“" + OperatingBargainerName.Trim() + "”吗？\n\n删除后与它相关的历史业务信息仍然保留，以后可以恢复。", "确认删除", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
			{
				string ErrorMessage = "";
				if (FormMain.Bargainer.Delete(OperatingBargainerName, ref ErrorMessage))
				{
					RefreshBargainerList();
				}
				else
				{
					MessageBox.Show(this, ErrorMessage, "删除往来单位信息失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				}
			}
		}

		private void buttonChoose_Click(object sender, EventArgs e)
		{
			// Nothing happens while the panel holds a new entry; DialogResult OK tells the caller
			// that a partner was chosen.
			if (OperatingBargainerName != "")
			{
				FormMain.ChoosedBargainerName = OperatingBargainerName.Trim();
				this.DialogResult = DialogResult.OK;
				this.Close();
			}
		}

		/// <summary>
		/// A double-click chooses only in picker mode, and header rows, whose RowIndex is -1, are
		/// ignored.
		/// </summary>
		private void dataGridViewList_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
		{
			if (OperatingMode == "选择" && e.RowIndex >= 0)
			{
				buttonChoose_Click(sender, e);
			}
		}

		private void buttonClose_Click(object sender, EventArgs e)
		{
			this.Close();
		}

		private void FormBargainer_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Escape)
			{
				this.Close();
			}
		}
	}
}
