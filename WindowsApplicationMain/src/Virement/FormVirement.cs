/*
 * Lets the user query transfer slips between two dates and add, change or delete them, keeping a
 * local copy of the shared FormMain.Virement list for the grid. The constructor creates and places
 * every control. The refresh handler, also run on Load, asks FormMain.Virement to load the range
 * and copies its VirementListDS into DS, which the grid shows. Delete goes through
 * FormMain.Virement.Delete and then removes the row from DS. New and modify open
 * FormInputVirement, and the public AddDS, UpdateDS and SelectRow bring DS and the grid into line
 * with the shared list; every change to DS is followed by ShowSummary.
 */
namespace WindowsApplicationMain.Virement
{
    using System;
    using System.Data;
    using System.Drawing;
    using System.Windows.Forms;
    using ClassLibraryCommon;

    // 转账单列表：按日期段装载 FormMain.Virement，新增、修改、删除转账单。
    public class FormVirement : Form
    {
        /// <summary>
        /// Copy of the shared list bound to the grid; rows are removed or edited here separately
        /// from FormMain.Virement.VirementListDS.
        /// </summary>
        private DataSet DS = new DataSet();
        private DateTimePicker dateTimePickerFrom = new DateTimePicker();
        private DateTimePicker dateTimePickerTo = new DateTimePicker();
        private Button buttonRefresh = new Button();
        private Button buttonNew = new Button();
        private Button buttonModify = new Button();
        private Button buttonDelete = new Button();
        private Button buttonClose = new Button();
        private DataGridView dataGridViewList = new DataGridView();
        private Label labelSummary = new Label();

        public FormVirement()
        {
            Name = "FormVirement";
            Text = "转账单";
            ClientSize = new Size(760, 460);
            dateTimePickerFrom.Format = dateTimePickerTo.Format = DateTimePickerFormat.Short;
            // First day of the current month: on the 17th, AddDays(1 - 17) moves back 16 days to
            // the 1st; the end picker keeps its default of today.
            dateTimePickerFrom.Value = DateTime.Today.AddDays(1 - DateTime.Today.Day);
            // Lays the pickers and buttons out in one row at y = 8, 120 pixels wide for pickers
            // and 80 for buttons with 6 between, so they start at x = 8, 134, 260, 346, 432, 518
            // and 604.
            int x = 8;
            foreach (Control c in new Control[] { dateTimePickerFrom, dateTimePickerTo, buttonRefresh, buttonNew, buttonModify, buttonDelete, buttonClose })
            {
                c.Location = new Point(x, 8);
                c.Width = c is DateTimePicker ? 120 : 80;
                x += c.Width + 6;
                Controls.Add(c);
            }
            buttonRefresh.Text = "查询";
            buttonNew.Text = "新增";
            buttonModify.Text = "修改";
            buttonDelete.Text = "删除";
            buttonClose.Text = "关闭";
            dataGridViewList.Location = new Point(8, 40);
            dataGridViewList.Size = new Size(744, 390);
            dataGridViewList.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            dataGridViewList.ReadOnly = true;
            dataGridViewList.AllowUserToAddRows = false;
            // Single full-row selection makes CurrentRow the one slip that modify and delete act
            // on.
            dataGridViewList.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dataGridViewList.MultiSelect = false;
            labelSummary.Location = new Point(8, 436);
            labelSummary.AutoSize = true;
            labelSummary.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            Controls.Add(dataGridViewList);
            Controls.Add(labelSummary);
            buttonRefresh.Click += buttonRefresh_Click;
            buttonNew.Click += buttonNew_Click;
            buttonModify.Click += buttonModify_Click;
            buttonDelete.Click += buttonDelete_Click;
            buttonClose.Click += delegate { Close(); };
            // RowIndex is -1 for a header double-click, which is ignored.
            dataGridViewList.CellDoubleClick += delegate(object s, DataGridViewCellEventArgs e) { if (e.RowIndex >= 0) buttonModify_Click(s, e); };
            // The same handler runs when the form first loads, so the list opens with this month
            // up to today.
            Load += buttonRefresh_Click;
        }

        private void buttonRefresh_Click(object sender, EventArgs e)
        {
            string ErrorMessage = "";
            FormMain.Virement.Loaded = false;
            if (FormMain.Virement.Load(dateTimePickerFrom.Value.Date, dateTimePickerTo.Value.Date, ref ErrorMessage))
            {
                // Copy takes schema and rows, so removing or editing rows in DS leaves the shared
                // DataSet as it is.
                DS = FormMain.Virement.VirementListDS.Copy();
                dataGridViewList.DataSource = DS.Tables[0];
                // Only the grid column is removed; the 用户编号 data stays in DS, and the check covers
                // a loaded table without that column.
                if (dataGridViewList.Columns.Contains("用户编号"))
                    dataGridViewList.Columns.Remove("用户编号");
                ShowSummary();
            }
            else
                MessageBox.Show(this, ErrorMessage, "装载转账单失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        private void ShowSummary()
        {
            // Amounts are parsed from their text form; two rows of 100.5 and 20 give a Total of
            // 120.5, shown as 120.50 with a count of 2.
            decimal Total = 0;
            foreach (DataRow row in DS.Tables[0].Rows)
                Total += decimal.Parse(row["转账金额"].ToString());
            labelSummary.Text = "共 " + DS.Tables[0].Rows.Count + " 张转账单，转账金额合计：" + Total.ToString("0.00");
        }

        private string CurrentID()
        {
            // An empty string stands for no selection, which the modify and delete handlers test
            // for.
            return dataGridViewList.CurrentRow == null ? "" : dataGridViewList.CurrentRow.Cells["转账单编号"].Value.ToString();
        }

        /// <summary>
        /// Position in the shared VirementListDS, not in DS or the grid, since the two can hold
        /// different rows; -1 when the ID is not there.
        /// </summary>
        private int ListRow(string VirementID)
        {
            for (int i = 0; i < FormMain.Virement.VirementListDS.Tables[0].Rows.Count; i++)
                if (FormMain.Virement.VirementListDS.Tables[0].Rows[i]["转账单编号"].ToString() == VirementID)
                    return i;
            return -1;
        }

        private void buttonNew_Click(object sender, EventArgs e)
        {
            // An empty ID and row -1 open the input dialog for a new slip, with this form passed
            // as its first argument.
            new FormInputVirement(this, "", -1).ShowDialog(this);
        }

        private void buttonModify_Click(object sender, EventArgs e)
        {
            string VirementID = CurrentID();
            if (VirementID == "")
                MessageBox.Show(this, "请先在列表中选择要修改的转账单。", "修改转账单", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            else
                new FormInputVirement(this, VirementID, ListRow(VirementID)).ShowDialog(this);
        }

        private void buttonDelete_Click(object sender, EventArgs e)
        {
            string VirementID = CurrentID();
            string ErrorMessage = "";
            if (VirementID == "")
                MessageBox.Show(this, "请先在列表中选择要删除的转账单。", "删除转账单", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            else if (MessageBox.Show(this, "确实要删除转账单“" + VirementID + "”吗？", "删除转账单", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                // Local rows are removed only after the shared delete succeeds, so a failed delete
                // leaves the grid unchanged.
                if (FormMain.Virement.Delete(VirementID, ref ErrorMessage))
                {
                    // Single quotes in the ID are doubled for the Select filter, so O'K becomes
                    // 'O''K'.
                    foreach (DataRow row in DS.Tables[0].Select("转账单编号='" + VirementID.Replace("'", "''") + "'"))
                        DS.Tables[0].Rows.Remove(row);
                    ShowSummary();
                }
                else
                    MessageBox.Show(this, ErrorMessage, "删除转账单失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        public void AddDS(string VirementID)
        {
            // The row is looked up in the shared list by ID and copied in with ImportRow; if it is
            // not found, nothing is added but the summary is still redrawn.
            int i = ListRow(VirementID);
            if (i >= 0)
                DS.Tables[0].ImportRow(FormMain.Virement.VirementListDS.Tables[0].Rows[i]);
            ShowSummary();
        }

        public void UpdateDS(string OldVirementID, string VirementID, DateTime VirementDate, string InAccount, string OutAccount, decimal Money, string Abstract, string Staff, string Memo)
        {
            // Rows are matched on the old ID because the ID itself may be among the values being
            // changed.
            foreach (DataRow row in DS.Tables[0].Select("转账单编号='" + OldVirementID.Replace("'", "''") + "'"))
            {
                row["转账单编号"] = VirementID;
                row["转账日期"] = VirementDate;
                row["转入账户"] = InAccount;
                row["转出账户"] = OutAccount;
                row["转账金额"] = Money;
                row["摘要"] = Abstract;
                row["经手人"] = Staff;
                row["备注"] = Memo;
            }
            ShowSummary();
        }

        public void SelectRow(string VirementID)
        {
            // Stops at the first grid row with this ID and makes it current; no match leaves the
            // selection as it was.
            foreach (DataGridViewRow row in dataGridViewList.Rows)
                if (row.Cells["转账单编号"].Value.ToString() == VirementID)
                {
                    dataGridViewList.CurrentCell = row.Cells["转账单编号"];
                    break;
                }
        }
    }
}
