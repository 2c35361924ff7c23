/*
 * Edits one sell bill header, which lives as a row of FormMain.Sell.SellListDS found by bill ID; a
 * row index of -1 means the bill has not been saved yet. Adding or changing a goods line first
 * saves the header, so the row exists. It then opens FormInputSellDetail, reloads a copy of the
 * lines and saves the total if it changed. Every header save is mirrored into the parent FormSell
 * list. Amounts are shown without sign, while return bills are stored negative.
 */
using System;
using System.Data;
using System.Windows.Forms;
using ClassLibraryCommon;
using Microsoft.Reporting.WinForms;

namespace WindowsApplicationMain.Sell
{
    /// <summary>
    /// 新增或修改销售单：基本信息保存在FormMain.Sell.SellListDS，商品明细由FormInputSellDetail输入
    /// </summary>
    public class FormInputSell : Form
    {
        /// <summary>
        /// Each header save is mirrored here through AddDS or UpdateDS and SelectRow.
        /// </summary>
        private FormSell ParentWindow;
        private string OperatingSellID = "";
        /// <summary>
        /// Index into SellListDS.Tables[0]; the same index selects the bill's entry in
        /// FormMain.Sell.SellDetail, so it must be found before Detail is used.
        /// </summary>
        private int OperatingSellRow = -1;
        /// <summary>
        /// Cleared after loading and after each save. When true, OpenDetail and closing the form
        /// save the header first.
        /// </summary>
        public bool DataModified = false;
        /// <summary>
        /// A copy of the detail lines bound to the grid; grid row indexes are used as indexes into
        /// this table to read 单内序号.
        /// </summary>
        private DataSet DS = new DataSet();

        private TextBox textBoxSellID = new TextBox();
        private Button buttonNewSellID = new Button();
        private DateTimePicker dateTimePickerSellDate = new DateTimePicker();
        private CheckBox checkBoxReturn = new CheckBox();
        private ComboBox comboBoxBuyer = new ComboBox();
        private ComboBox comboBoxWarehouse = new ComboBox();
        private ComboBox comboBoxAccount = new ComboBox();
        private ComboBox comboBoxStaff = new ComboBox();
        private TextBox textBoxMoney = new TextBox();
        private TextBox textBoxGatherMoney = new TextBox();
        private TextBox textBoxMemo = new TextBox();
        private DataGridView dataGridView = new DataGridView();
        private Button buttonAdd = new Button();
        private Button buttonModify = new Button();
        private Button buttonDelete = new Button();
        private Button buttonSave = new Button();
        private Button buttonPrint = new Button();
        private Button buttonClose = new Button();

        public FormInputSell(FormSell parent, string SellID)
        {
            ParentWindow = parent;
            OperatingSellID = SellID;
            Text = SellID == "" ? "新增销售单" : "修改销售单";
            ClientSize = new System.Drawing.Size(720, 470);
            StartPosition = FormStartPosition.CenterParent;
            string[] labels = { "销售单编号", "销售日期", "顾客", "仓库", "收款账户", "收款员", "总金额", "收款金额", "备注" };
            // Parallel arrays: label i goes with box i. They are laid out three per row, 235 px
            // apart horizontally and 30 px vertically; for example i = 7 (收款金额) lands in column 1,
            // row 2, with its box at x 315, y 70.
            Control[] boxes = { textBoxSellID, dateTimePickerSellDate, comboBoxBuyer, comboBoxWarehouse, comboBoxAccount, comboBoxStaff, textBoxMoney, textBoxGatherMoney, textBoxMemo };
            for (int i = 0; i < labels.Length; i++)
            {
                Label label = new Label();
                label.Text = labels[i];
                label.SetBounds(10 + i % 3 * 235, 12 + i / 3 * 30, 70, 20);
                boxes[i].SetBounds(80 + i % 3 * 235, 10 + i / 3 * 30, 140, 22);
                // Builds names such as comboBox顾客 or textBox备注 from the control type and the
                // label; the date picker gets a fixed name.
                boxes[i].Name = boxes[i] == dateTimePickerSellDate ? "dateTimePickerSellDate" : boxes[i].GetType().Name.Replace("ComboBox", "comboBox").Replace("TextBox", "textBox") + labels[i];
                Controls.Add(label);
                Controls.Add(boxes[i]);
            }
            // Read-only, because the total comes only from the detail lines (RefreshDetail) or
            // from SetMoneyText.
            textBoxMoney.ReadOnly = true;
            textBoxMoney.Text = "0.00";
            buttonNewSellID.Text = "新编号";
            buttonNewSellID.SetBounds(222, 100, 60, 24);
            buttonNewSellID.Click += buttonNewSellID_Click;
            checkBoxReturn.Text = "退货";
            checkBoxReturn.SetBounds(290, 100, 60, 24);
            dataGridView.SetBounds(10, 130, 700, 290);
            dataGridView.ReadOnly = true;
            dataGridView.AllowUserToAddRows = false;
            dataGridView.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            Controls.AddRange(new Control[] { buttonNewSellID, checkBoxReturn, dataGridView });
            Button[] buttons = { buttonAdd, buttonModify, buttonDelete, buttonSave, buttonPrint, buttonClose };
            string[] texts = { "新增商品(&A)", "修改商品(&M)", "删除商品(&D)", "保存(&S)", "打印(&P)", "关闭(&C)" };
            EventHandler[] handlers = { buttonAdd_Click, buttonModify_Click, buttonDelete_Click, buttonSave_Click, buttonPrint_Click, buttonClose_Click };
            for (int i = 0; i < buttons.Length; i++)
            {
                buttons[i].Text = texts[i];
                buttons[i].SetBounds(10 + i * 115, 430, 105, 28);
                buttons[i].Click += handlers[i];
                Controls.Add(buttons[i]);
            }
            Load += FormInputSell_Load;
            FormClosing += FormInputSell_FormClosing;
        }

        private void FormInputSell_Load(object sender, EventArgs e)
        {
            string ErrorMessage = "";
            // The four lookups share one error message, shown once after all of them; a combo box
            // is filled only when its own load succeeds.
            if (FormMain.Bargainer.Load("%", "是", "%", "%", ref ErrorMessage))
                FormMain.Bargainer.FillComboBox(ref comboBoxBuyer, 2);
            if (FormMain.Warehouse.Load(ref ErrorMessage))
                FormMain.Warehouse.FillComboBox(ref comboBoxWarehouse);
            if (FormMain.Account.Load(ref ErrorMessage))
                FormMain.Account.FillComboBox(ref comboBoxAccount);
            if (FormMain.Staff.Load(ref ErrorMessage))
                FormMain.Staff.FillComboBox(ref comboBoxStaff, 1);
            if (ErrorMessage != "")
                MessageBox.Show(this, ErrorMessage, "装载基本信息失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            if (OperatingSellID == "")
            {
                // A new bill starts with the customer spelled with a leading space, the same form
                // SaveSellBaseInfo writes. The warehouse is set to the second item only when there
                // are at least two, and a new ID is fetched at once.
                comboBoxBuyer.Text = " 一般往来单位";
                comboBoxStaff.Text = new ClassLibraryUserInfo.ClassUserInfo(FormMain.SystemParameter.UserInfoString).StaffName;
                if (comboBoxWarehouse.Items.Count > 1) comboBoxWarehouse.SelectedIndex = 1;
                if (comboBoxAccount.Items.Count > 0) comboBoxAccount.SelectedIndex = 0;
                buttonNewSellID_Click(sender, e);
            }
            else
            {
                // For an existing bill, the header fields come from its list row and the ID is
                // locked.
                OperatingSellRow = GetRowNumber(OperatingSellID);
                DataRow Row = FormMain.Sell.SellListDS.Tables[0].Rows[OperatingSellRow];
                textBoxSellID.Text = OperatingSellID;
                textBoxSellID.ReadOnly = true;
                buttonNewSellID.Enabled = false;
                dateTimePickerSellDate.Value = Convert.ToDateTime(Row["销售日期"]);
                checkBoxReturn.Checked = Row["业务类型"].ToString() == "退货";
                comboBoxBuyer.Text = Row["顾客"].ToString();
                comboBoxWarehouse.Text = Row["仓库"].ToString();
                comboBoxAccount.Text = Row["货款收款账户"].ToString() == "" ? "- 请选择 -" : Row["货款收款账户"].ToString();
                comboBoxStaff.Text = Row["收款员"].ToString();
                // Stored amounts are negative for returns, so the absolute value is shown.
                textBoxGatherMoney.Text = Math.Abs(Convert.ToDecimal(Row["收款金额"])).ToString("0.00");
                textBoxMemo.Text = Row["备注"].ToString();
                RefreshDetail();
            }
            // Cleared last, so that filling the controls above does not count as an edit.
            DataModified = false;
        }

        private void buttonNewSellID_Click(object sender, EventArgs e)
        {
            string ErrorMessage = "";
            textBoxSellID.Text = FormMain.Sell.GetNewSellID(ref ErrorMessage);
            // An empty ID means generation failed; the error text comes from GetNewSellID.
            if (textBoxSellID.Text == "")
                MessageBox.Show(this, ErrorMessage, "自动生成销售单编号失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        /// <summary>
        /// Case-insensitive match on 销售单编号; returns the first match, or -1 when none is found.
        /// </summary>
        private int GetRowNumber(string SellID)
        {
            for (int i = 0; i < FormMain.Sell.SellListDS.Tables[0].Rows.Count; i++)
                if (FormMain.Sell.SellListDS.Tables[0].Rows[i]["销售单编号"].ToString().ToUpper() == SellID.ToUpper())
                    return i;
            return -1;
        }

        private ClassLibraryOperation.Sell.ClassSellDetail Detail
        {
            get { return (ClassLibraryOperation.Sell.ClassSellDetail)FormMain.Sell.SellDetail[OperatingSellRow]; }
        }

        private void RefreshDetail()
        {
            string ErrorMessage = "";
            // Does nothing for an unsaved bill or a failed load, leaving the grid and total as
            // they were; otherwise the grid is rebound to a fresh copy and the total shows the
            // absolute sum.
            if (OperatingSellRow >= 0 && Detail.Load(ref ErrorMessage))
            {
                DS = Detail.SellDetailListDS.Copy();
                dataGridView.DataSource = DS.Tables[0];
                textBoxMoney.Text = Math.Abs(Detail.TotalMoney()).ToString("0.00");
            }
        }

        // 检查基本信息，返回错误信息（无错误时为空）
        private string CheckData()
        {
            string ErrorMessage = "";
            decimal Gather = 0;
            // Collects every problem instead of stopping at the first. ID uniqueness is checked
            // only for an unsaved bill.
            if (textBoxSellID.Text.Trim() == "")
                ErrorMessage += "“销售单编号”不能为空。\n";
            else if (OperatingSellRow < 0 && FormMain.Sell.SellIDExist(textBoxSellID.Text.Trim(), ref ErrorMessage))
                ErrorMessage += "销售单编号 “" + textBoxSellID.Text.Trim() + "” 已经存在。\n";
            if (comboBoxWarehouse.Text.Trim() == "" || comboBoxWarehouse.Text == "- 请选择 -")
                ErrorMessage += "“仓库”不能为空。\n";
            // When the text is not a number, TryParse leaves Gather at 0, so the account check
            // below is skipped for that input.
            if (textBoxGatherMoney.Text.Trim() != "" && !decimal.TryParse(textBoxGatherMoney.Text, out Gather))
                ErrorMessage += "“收款金额”必须是数字。\n";
            else if (Gather != 0 && (comboBoxAccount.Text.Trim() == "" || comboBoxAccount.Text == "- 请选择 -"))
                ErrorMessage += "已收货款的销售单“货款收款账户”不能为空。\n";
            string Buyer = comboBoxBuyer.Text.Trim();
            // A customer is required unless payment equals the total: with a total of 100 and 60
            // received, the default customer is rejected. The trimmed name also catches the
            // leading-space default.
            if (Gather != decimal.Parse(textBoxMoney.Text) && (Buyer == "" || Buyer == "- 请输入或选择 -" || Buyer == "一般往来单位"))
                ErrorMessage += "尚未全额收款时“顾客”不能为空。\n";
            return ErrorMessage == "" ? "" : "请检查以下项目：\n" + ErrorMessage;
        }

        // 保存基本信息：新单新增，已有单修改
        private bool SaveSellBaseInfo(ref string ErrorMessage)
        {
            ErrorMessage = CheckData();
            if (ErrorMessage != "")
                return false;
            string SellID = textBoxSellID.Text.Trim();
            // Returns are stored negative: a return with a total of 50.00 and 50.00 received saves
            // -50 and -50 and is marked 已结算.
            int Sign = checkBoxReturn.Checked ? -1 : 1;
            string Type = checkBoxReturn.Checked ? "退货" : "销售";
            string Buyer = comboBoxBuyer.Text.Trim() == "" || comboBoxBuyer.Text == "- 请输入或选择 -" ? " 一般往来单位" : comboBoxBuyer.Text.Trim();
            // Normalizes the default customer to its leading-space spelling, as the load step
            // uses.
            if (Buyer == "一般往来单位") Buyer = " 一般往来单位";
            decimal Money = Sign * decimal.Parse(textBoxMoney.Text);
            decimal Gather = Sign * (textBoxGatherMoney.Text.Trim() == "" ? 0 : decimal.Parse(textBoxGatherMoney.Text));
            // Settled only when the received amount equals the total; otherwise the state is
            // empty.
            string State = Money == Gather ? "已结算" : "";
            string Account = comboBoxAccount.Text == "- 请选择 -" ? "" : comboBoxAccount.Text.Trim();
            string Staff = comboBoxStaff.Text.Trim() == "" || comboBoxStaff.Text == "- 请选择 -" ? " 未知经手人" : comboBoxStaff.Text.Trim();
            if (OperatingSellRow < 0)
            {
                if (!FormMain.Sell.Add(SellID, dateTimePickerSellDate.Value, Type, Buyer, comboBoxWarehouse.Text.Trim(), Money, State, Gather, Account, Staff, textBoxMemo.Text, ref ErrorMessage))
                    return false;
                OperatingSellID = SellID;
                // After Add, the new row is looked up by ID; from here on Detail and later saves
                // use this index.
                OperatingSellRow = GetRowNumber(SellID);
                textBoxSellID.ReadOnly = true;
                buttonNewSellID.Enabled = false;
                ParentWindow.AddDS(SellID);
            }
            else
            {
                if (!FormMain.Sell.Update(SellID, dateTimePickerSellDate.Value, Type, Buyer, comboBoxWarehouse.Text.Trim(), Money, State, Gather, Account, Staff, textBoxMemo.Text, ref ErrorMessage))
                    return false;
                ParentWindow.UpdateDS(SellID, SellID, dateTimePickerSellDate.Value, Type, comboBoxWarehouse.Text.Trim(), Buyer, Money, Gather, State, Account, Staff, textBoxMemo.Text);
            }
            // The parent selects the saved bill after both adding and updating.
            ParentWindow.SelectRow(SellID);
            DataModified = false;
            return true;
        }

        private void buttonAdd_Click(object sender, EventArgs e)
        {
            OpenDetail(-1, -1);
        }

        private void buttonModify_Click(object sender, EventArgs e)
        {
            if (dataGridView.CurrentRow == null)
                MessageBox.Show(this, "请先选择需要修改的商品。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            else
                OpenDetail(Convert.ToInt32(DS.Tables[0].Rows[dataGridView.CurrentRow.Index]["单内序号"]), dataGridView.CurrentRow.Index);
        }

        private void OpenDetail(int Number, int NumberRow)
        {
            string ErrorMessage = "";
            // The header must be saved first, because the detail form works on OperatingSellID and
            // OperatingSellRow. A failed save stops here without opening it.
            if (OperatingSellRow < 0 || DataModified)
                if (!SaveSellBaseInfo(ref ErrorMessage))
                {
                    MessageBox.Show(this, ErrorMessage, "保存销售单信息失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
            // Loads the lines only when the detail object has no rows and no tables yet, i.e. it
            // was never loaded.
            if (Detail.RowCount == 0 && Detail.SellDetailListDS.Tables.Count == 0)
                Detail.Load(ref ErrorMessage);
            // Passes the return flag and the customer's member level so the detail form can price
            // lines. After the dialog closes, the lines are reloaded and the new total is
            // persisted.
            new FormInputSellDetail(this, comboBoxWarehouse.Text.Trim(), OperatingSellID, OperatingSellRow, Number, NumberRow, checkBoxReturn.Checked, MemberLevel(comboBoxBuyer.Text.Trim()), "").ShowDialog(this);
            RefreshDetail();
            SaveTotal();
        }

        // 会员（会员基本信息中的往来单位）的当前等级，商品明细按它取会员价；不是会员时为空
        private string MemberLevel(string Buyer)
        {
            string ErrorMessage = "";
            // Matches the name exactly and returns an empty level when the member list cannot be
            // loaded.
            if (FormMain.MemberBaseInfo.Load(ref ErrorMessage))
                foreach (DataRow Row in FormMain.MemberBaseInfo.MemberBaseInfoListDS.Tables[0].Rows)
                    if (Row["往来单位名称"].ToString() == Buyer)
                        return Row["当前等级"].ToString();
            return "";
        }

        private void buttonDelete_Click(object sender, EventArgs e)
        {
            string ErrorMessage = "";
            if (dataGridView.CurrentRow == null)
                MessageBox.Show(this, "请先选择需要删除的商品。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            else if (MessageBox.Show(this, "确实要删除选定的商品吗？", "确认删除", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                // Deletes by the selected line's 单内序号, then reloads the lines and saves the
                // changed total.
                if (Detail.Delete(Convert.ToInt32(DS.Tables[0].Rows[dataGridView.CurrentRow.Index]["单内序号"]), ref ErrorMessage))
                {
                    RefreshDetail();
                    SaveTotal();
                }
                else
                    MessageBox.Show(this, ErrorMessage, "删除销售单详细信息失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        // 明细变化后，总金额随之保存
        private void SaveTotal()
        {
            string ErrorMessage = "";
            // Saves the header only when the shown total differs from the absolute stored 总金额. For
            // example, a return stored as -80 with lines still summing to 80 needs no save.
            if (OperatingSellRow >= 0 && decimal.Parse(textBoxMoney.Text) != Math.Abs(Convert.ToDecimal(FormMain.Sell.SellListDS.Tables[0].Rows[OperatingSellRow]["总金额"])))
                if (!SaveSellBaseInfo(ref ErrorMessage))
                    MessageBox.Show(this, ErrorMessage, "保存销售单信息失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        private void buttonSave_Click(object sender, EventArgs e)
        {
            string ErrorMessage = "";
            // Runs the full check and save whether or not anything changed.
            if (SaveSellBaseInfo(ref ErrorMessage))
                MessageBox.Show(this, "销售单 “" + OperatingSellID + "” 已经保存。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            else
                MessageBox.Show(this, ErrorMessage, "保存销售单信息失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        private void buttonPrint_Click(object sender, EventArgs e)
        {
            // Names and Values are parallel arrays of 18 entries each; a value must stay at the
            // same position as its parameter name.
            string[] Names = { "商户名", "客户", "日期", "仓库", "收款账户", "总金额", "收款金额", "欠款", "备注", "金额大写", "结算状态", "业务类型", "电话", "地址", "制单人", "经手人", "标题", "单号" };
            // Uses the unsigned on-screen amounts without saving first. 欠款 is total minus
            // received, e.g. 100.00 − 60.00 = 40.00, and the bill is 已结算 only when the two are
            // equal.
            decimal Money = decimal.Parse(textBoxMoney.Text), Gather = textBoxGatherMoney.Text.Trim() == "" ? 0 : decimal.Parse(textBoxGatherMoney.Text);
            string[] Values = { FormMain.SystemParameter.CompanyName, comboBoxBuyer.Text.Trim(), dateTimePickerSellDate.Value.ToString("yyyy-MM-dd"), comboBoxWarehouse.Text, comboBoxAccount.Text,
                Money.ToString("0.00"), Gather.ToString("0.00"), (Money - Gather).ToString("0.00"), textBoxMemo.Text, ClassLibraryCommon.Money.GetCnString(Money.ToString("0.00")), Money == Gather ? "已结算" : "未结算",
                checkBoxReturn.Checked ? "退货" : "销售", FormMain.SystemParameter.CompanyTel, FormMain.SystemParameter.CompanyAddress,
                new ClassLibraryUserInfo.ClassUserInfo(FormMain.SystemParameter.UserInfoString).StaffName, comboBoxStaff.Text, checkBoxReturn.Checked ? "（退货）" : "", textBoxSellID.Text };
            ReportParameter[] Parameters = new ReportParameter[Names.Length];
            for (int i = 0; i < Names.Length; i++)
                Parameters[i] = new ReportParameter(Names[i], Values[i]);
            // Only a saved bill has detail lines to pass; an unsaved one prints the header
            // parameters alone.
            Form Preview = OperatingSellRow >= 0
                ? new Report.TALREFENReport.WinForm.FrmXSDWithPricePrint(Parameters, Detail.SellDetailListDS)
                : new Report.TALREFENReport.WinForm.FrmXSDWithPricePrint(Parameters);
            Preview.ShowDialog(this);
        }

        private void buttonClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void FormInputSell_FormClosing(object sender, FormClosingEventArgs e)
        {
            string ErrorMessage = "";
            // Tries to save only a modified, already saved bill. If that fails, answering No to
            // the prompt cancels the close.
            if (DataModified && OperatingSellRow >= 0 && !SaveSellBaseInfo(ref ErrorMessage))
                e.Cancel = MessageBox.Show(this, ErrorMessage + "仍然关闭吗？", "保存销售单信息失败", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No;
        }

        // FormInputSellDetail通过以下方法同步本窗口
        public void AddDS(int Number) { RefreshDetail(); }
        /// <summary>
        /// Both sync methods ignore Number and just reload the lines and total.
        /// </summary>
        public void UpdateDS(int Number) { RefreshDetail(); }
        /// <summary>
        /// Strips a leading minus so the total stays unsigned, as elsewhere on this form.
        /// </summary>
        public void SetMoneyText(string Money) { textBoxMoney.Text = Money.TrimStart('-'); }
        /// <summary>
        /// Moves the grid's current cell to the line whose 单内序号 equals Number; with no match, the
        /// selection stays where it was.
        /// </summary>
        public void SelectRow(int Number)
        {
            foreach (DataGridViewRow Row in dataGridView.Rows)
                if (Convert.ToInt32(DS.Tables[0].Rows[Row.Index]["单内序号"]) == Number)
                    dataGridView.CurrentCell = Row.Cells[0];
        }
    }
}
