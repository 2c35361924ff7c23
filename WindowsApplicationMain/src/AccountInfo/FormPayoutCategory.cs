/*
 * Payout category list that works as a manager or, in "选择" mode, as a picker. The grid shows a
 * private copy of the shared FormMain.PayoutCategory cache. AddDS, UpdateDS and SelectRow patch
 * that copy and move the selection without a full reload. Whenever the current row has a category,
 * it is recorded in FormMain.ChoosedPayOutCatagory, which is the picker's result when the window
 * closes.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using ClassLibraryCommon;

namespace WindowsApplicationMain.AccountInfo
{
    /// <summary>
    /// 支出分类信息：RunningMode 为“管理”或“选择”，选择时返回 FormMain.ChoosedPayOutCatagory
    /// </summary>
    public class FormPayoutCategory : Form
    {
        /// <summary>
        /// "选择" turns the form into a picker; any other value gives the maximized management view.
        /// </summary>
        private string RunningMode;
        /// <summary>
        /// Makes only the first Activated event do the load, so returning focus to the form does
        /// not reload.
        /// </summary>
        private bool FirstActive = true;
        /// <summary>
        /// Local copy bound to the grid; changes made to it never touch the shared cache.
        /// </summary>
        private DataSet DS = new DataSet();
        private DataGridView dataGridViewList = new DataGridView();
        private Button buttonNew = new Button();
        private Button buttonModify = new Button();
        private Button buttonRefresh = new Button();
        private Button buttonClose = new Button();

        public FormPayoutCategory(string runningMode)
        {
            RunningMode = runningMode;
            Name = "FormPayoutCategory";
            Text = runningMode == "选择" ? "选择支出分类" : "支出分类信息";
            ClientSize = new Size(640, 420);
            KeyPreview = true;
            // Buttons are placed left to right at x = 8, 112, 216 and 320, each 104 px after the
            // last.
            int x = 8;
            foreach (Button b in new Button[] { buttonNew, buttonModify, buttonRefresh, buttonClose })
            {
                b.Location = new Point(x, 8);
                b.Size = new Size(96, 25);
                x += 104;
                Controls.Add(b);
            }
            buttonNew.Text = "新增(&N)";
            buttonModify.Text = "修改(&M)";
            buttonRefresh.Text = "刷新(&R)";
            buttonClose.Text = runningMode == "选择" ? "选择(&S)" : "关闭(&C)";
            buttonNew.Click += buttonNew_Click;
            buttonModify.Click += buttonModify_Click;
            buttonRefresh.Click += delegate { RefreshPayoutList(); };
            buttonClose.Click += delegate { Close(); };
            dataGridViewList.Location = new Point(8, 40);
            dataGridViewList.Size = new Size(624, 372);
            dataGridViewList.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            dataGridViewList.AutoGenerateColumns = false;
            dataGridViewList.ReadOnly = true;
            dataGridViewList.AllowUserToAddRows = false;
            dataGridViewList.RowHeadersVisible = false;
            dataGridViewList.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dataGridViewList.MultiSelect = false;
            foreach (string c in new string[] { "支出分类", "核算类别", "状态", "说明" })
            {
                DataGridViewTextBoxColumn column = new DataGridViewTextBoxColumn();
                column.Name = column.HeaderText = column.DataPropertyName = c;
                column.Width = c == "说明" ? 240 : 120;
                dataGridViewList.Columns.Add(column);
            }
            dataGridViewList.CurrentCellChanged += dataGridViewList_CurrentCellChanged;
            // In picker mode a double-click closes the form, leaving the category already stored
            // as the choice. Otherwise it opens the edit dialog only when editing is allowed.
            dataGridViewList.CellDoubleClick += delegate(object sender, DataGridViewCellEventArgs e)
            {
                // Clicks on the header row come with a RowIndex of -1 and are ignored.
                if (e.RowIndex < 0) return;
                if (RunningMode == "选择") Close(); else if (buttonModify.Enabled) buttonModify_Click(sender, e);
            };
            Controls.Add(dataGridViewList);
            Activated += FormPayoutCategory_Activated;
            // Without modify permission, both the Modify button and the double-click edit path are
            // disabled, while adding stays possible.
            if (!FormMain.currentStaffModifyPermission)
            {
                buttonModify.Enabled = false;
            }
        }

        private void FormPayoutCategory_Activated(object sender, EventArgs e)
        {
            if (FirstActive)
            {
                FirstActive = false;
                if (RunningMode != "选择")
                {
                    WindowState = FormWindowState.Maximized;
                }
                ClassWaitMessage WM = new ClassWaitMessage("正在装载数据，请稍候......");
                WM.Show();
                FormMain.PayoutCategory.Loaded = false;
                RefreshPayoutList();
                WM.Hide();
                dataGridViewList.Focus();
            }
        }

        public void RefreshPayoutList()
        {
            string ErrorMessage = "";
            if (FormMain.PayoutCategory.Load(ref ErrorMessage))
            {
                // The grid is bound to a copy so that the imports and edits below stay separate
                // from PayoutCategoryListDS.
                DS = FormMain.PayoutCategory.PayoutCategoryListDS.Copy();
                dataGridViewList.DataSource = DS;
                // With a DataSet as the source, DataMember picks the table to display.
                dataGridViewList.DataMember = DS.Tables[0].TableName;
            }
            else
            {
                // The loader's message is kept, and an error code is appended before it is shown.
                ErrorMessage = ErrorMessage + "错误代码：0608251501。装载支出分类基本信息列表失败。\n";
                MessageBox.Show(this, ErrorMessage, "装载支出分类基本信息列表失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        private void buttonNew_Click(object sender, EventArgs e)
        {
            FormInputPayoutCategory f = new FormInputPayoutCategory(this, "");
            f.ShowDialog(this);
            dataGridViewList.Focus();
        }

        private void buttonModify_Click(object sender, EventArgs e)
        {
            if (dataGridViewList.CurrentRow != null)
            {
                // The trimmed category of the current row is passed; buttonNew_Click passes an
                // empty string instead.
                FormInputPayoutCategory f = new FormInputPayoutCategory(this, dataGridViewList.CurrentRow.Cells["支出分类"].Value.ToString().Trim());
                f.ShowDialog(this);
                dataGridViewList.Focus();
            }
            else
            {
                MessageBox.Show(this, "请先选择需要修改的支出分类。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        private void dataGridViewList_CurrentCellChanged(object sender, EventArgs e)
        {
            // Rows whose category cell is null are skipped, so the last valid choice is kept.
            if (dataGridViewList.CurrentRow != null && dataGridViewList.CurrentRow.Cells["支出分类"].Value != null)
            {
                FormMain.ChoosedPayOutCatagory = dataGridViewList.CurrentRow.Cells["支出分类"].Value.ToString().Trim();
            }
        }

        public void AddDS(string PayoutCategoryName)
        {
            // The row is taken from the shared cache, with quotes doubled for the filter. When no
            // row matches, the local copy is left unchanged.
            DataRow[] Rows = FormMain.PayoutCategory.PayoutCategoryListDS.Tables[0].Select("支出分类='" + PayoutCategoryName.Replace("'", "''") + "'");
            if (Rows.Length > 0)
            {
                // ImportRow copies the cached row into the local table instead of moving it.
                DS.Tables[0].ImportRow(Rows[0]);
            }
        }

        public void UpdateDS(string OldPayoutCategoryName, string PayoutCategoryName, string SummaryCategory, string Status, string Memo)
        {
            // Matches the old name ignoring case and surrounding spaces, and updates only the
            // first such row.
            foreach (DataRow Row in DS.Tables[0].Rows)
            {
                if (Row["支出分类"].ToString().Trim().ToUpper() == OldPayoutCategoryName.Trim().ToUpper())
                {
                    Row["支出分类"] = PayoutCategoryName;
                    Row["核算类别"] = SummaryCategory;
                    Row["状态"] = Status;
                    Row["说明"] = Memo;
                    break;
                }
            }
        }

        public void SelectRow(string PayoutCategoryName)
        {
            for (int i = 0; i < dataGridViewList.RowCount; i++)
            {
                // This comparison ignores case but not surrounding spaces, unlike UpdateDS.
                if (dataGridViewList["支出分类", i].Value.ToString().ToUpper() == PayoutCategoryName.ToUpper())
                {
                    // When the current cell changes, CurrentCellChanged stores this category as
                    // the current choice.
                    dataGridViewList.CurrentCell = dataGridViewList[0, i];
                    return;
                }
            }
        }
    }
}
