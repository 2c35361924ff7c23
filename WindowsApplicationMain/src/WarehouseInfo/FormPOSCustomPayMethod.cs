/*
 * List window for the POS customer payment methods held in FormMain.POSCustomPayMethod. On its
 * first activation it maximises and loads the list, and Bind attaches the grid to the list
 * DataSet. New and Modify open FormInputPOSCustomPayMethod, which saves, calls back Bind and
 * SelectRow, and closes. Delete checks AllowDelete, asks for confirmation, deletes and rebinds.
 * Modify, Delete and double-click editing need FormMain.currentStaffModifyPermission.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ClassLibraryCommon;

namespace WindowsApplicationMain.WarehouseInfo
{
    /// <summary>
    /// 收款机POS顾客结算方式：POS收款时除“现金”外可选的结算方式及其收款账户（FormMain.POSCustomPayMethod）
    /// </summary>
    public class FormPOSCustomPayMethod : Form
    {
        /// <summary>
        /// Activated fires each time the window regains focus, so this flag keeps loading to the
        /// first time.
        /// </summary>
        private bool FirstActive = true;
        private DataGridView dataGridViewList = new DataGridView();
        private Button buttonNew = new Button();
        private Button buttonModify = new Button();
        private Button buttonDelete = new Button();
        private Button buttonClose = new Button();

        public FormPOSCustomPayMethod()
        {
            Name = "FormPOSCustomPayMethod";
            Text = "收款机POS顾客结算方式";
            ClientSize = new Size(640, 420);
            // Four buttons, each 96 wide with 8-pixel gaps, at x 8, 112, 216 and 320.
            int x = 8;
            foreach (Button b in new Button[] { buttonNew, buttonModify, buttonDelete, buttonClose })
            {
                b.Location = new Point(x, 8);
                b.Size = new Size(96, 25);
                x += 104;
                Controls.Add(b);
            }
            buttonNew.Text = "新增(&N)";
            buttonModify.Text = "修改(&M)";
            buttonDelete.Text = "删除(&D)";
            buttonClose.Text = "关闭(&C)";
            buttonNew.Click += buttonNew_Click;
            buttonModify.Click += buttonModify_Click;
            buttonDelete.Click += buttonDelete_Click;
            buttonClose.Click += delegate { Close(); };
            dataGridViewList.Location = new Point(8, 40);
            dataGridViewList.Size = new Size(624, 372);
            dataGridViewList.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            // Columns are declared by hand. Each DataPropertyName must match a column of the list
            // table, and the 结算方式 column name is what CurrentPayMethod and SelectRow read.
            dataGridViewList.AutoGenerateColumns = false;
            dataGridViewList.ReadOnly = true;
            dataGridViewList.AllowUserToAddRows = false;
            dataGridViewList.RowHeadersVisible = false;
            dataGridViewList.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dataGridViewList.MultiSelect = false;
            foreach (string c in new string[] { "结算方式", "收款账户", "说明" })
            {
                DataGridViewTextBoxColumn column = new DataGridViewTextBoxColumn();
                column.Name = column.HeaderText = column.DataPropertyName = c;
                column.Width = c == "说明" ? 300 : 150;
                dataGridViewList.Columns.Add(column);
            }
            dataGridViewList.CellDoubleClick += delegate(object sender, DataGridViewCellEventArgs e)
            {
                // RowIndex is -1 on the header row. Checking buttonModify.Enabled applies the
                // permission rule to double-clicks too.
                if (e.RowIndex >= 0 && buttonModify.Enabled) buttonModify_Click(sender, e);
            };
            Controls.Add(dataGridViewList);
            Activated += FormPOSCustomPayMethod_Activated;
            // Without modify permission, only 新增 and 关闭 stay usable.
            if (!FormMain.currentStaffModifyPermission)
            {
                buttonModify.Enabled = false;
                buttonDelete.Enabled = false;
            }
        }

        private void FormPOSCustomPayMethod_Activated(object sender, EventArgs e)
        {
            if (FirstActive)
            {
                FirstActive = false;
                WindowState = FormWindowState.Maximized;
                ClassWaitMessage WM = new ClassWaitMessage("正在装载数据，请稍候......");
                WM.Show();
                RefreshPayMethodList();
                WM.Hide();
                dataGridViewList.Focus();
            }
        }

        /// <summary>
        /// Reloads through FormMain.POSCustomPayMethod.Load and rebinds; on failure the grid keeps
        /// its previous binding and the message is shown.
        /// </summary>
        public void RefreshPayMethodList()
        {
            string ErrorMessage = "";
            if (FormMain.POSCustomPayMethod.Load(ref ErrorMessage))
            {
                Bind();
            }
            else
            {
                MessageBox.Show(this, ErrorMessage, "装载POS顾客结算方式列表失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        // Load replaces FormMain.POSCustomPayMethod.POSCustomPayMethodListDS, so the grid is bound again after each change.
        public void Bind()
        {
            dataGridViewList.DataSource = FormMain.POSCustomPayMethod.POSCustomPayMethodListDS;
            // DataMember names the first table, so the grid shows that table's rows.
            dataGridViewList.DataMember = FormMain.POSCustomPayMethod.POSCustomPayMethodListDS.Tables[0].TableName;
        }

        private string CurrentPayMethod()
        {
            // Returns "" when there is no current row; the cell value is trimmed.
            return dataGridViewList.CurrentRow == null ? "" : dataGridViewList.CurrentRow.Cells["结算方式"].Value.ToString().Trim();
        }

        private void buttonNew_Click(object sender, EventArgs e)
        {
            FormInputPOSCustomPayMethod f = new FormInputPOSCustomPayMethod(this, "");
            // The dialog saves and updates this grid itself, so nothing is reloaded after it
            // closes.
            f.ShowDialog(this);
            dataGridViewList.Focus();
        }

        private void buttonModify_Click(object sender, EventArgs e)
        {
            if (dataGridViewList.CurrentRow != null)
            {
                FormInputPOSCustomPayMethod f = new FormInputPOSCustomPayMethod(this, CurrentPayMethod());
                f.ShowDialog(this);
                dataGridViewList.Focus();
            }
            else
            {
                MessageBox.Show(this, "请先选择需要修改的结算方式。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        private void buttonDelete_Click(object sender, EventArgs e)
        {
            if (dataGridViewList.CurrentRow == null)
            {
                MessageBox.Show(this, "请先选择需要删除的结算方式。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            string PayMethod = CurrentPayMethod();
            string ErrorMessage = "";
            ClassWaitMessage WM = new ClassWaitMessage("正在检查数据，请稍候......");
            WM.Show();
            bool Allowed = FormMain.POSCustomPayMethod.AllowDelete(PayMethod, ref ErrorMessage);
            WM.Hide();
            if (!Allowed)
            {
                // No message: POS sales were paid with it; a message: the check itself failed.
                if (ErrorMessage == "")
                {
                    MessageBox.Show(this, "结算方式 “" + PayMethod + "” 已经被使用，您现在不能删除该结算方式。\n\n您如果想要删除该结算方式，请先删除所有结算方式是 “" + PayMethod + "” 的POS销售单。", "不允许删除指定数据", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                else
                {
                    MessageBox.Show(this, ErrorMessage, "检查结算方式状态失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                return;
            }
            // Confirmation comes only after the usage check, so the user is never asked about a
            // method that cannot be deleted.
            if (MessageBox.Show(this, "是否删除名称为 “" + PayMethod + "” 的结算方式？", "请确认删除", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
            {
                return;
            }
            if (FormMain.POSCustomPayMethod.Delete(PayMethod, ref ErrorMessage))
            {
                // On success only Bind runs; no Load follows.
                Bind();
            }
            else
            {
                MessageBox.Show(this, ErrorMessage, "删除结算方式失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// Called by the edit dialog after a save. Moves the current cell to the first row whose
        /// 结算方式 equals PayMethod, ignoring case; with no match the selection stays where it was.
        /// </summary>
        public void SelectRow(string PayMethod)
        {
            for (int i = 0; i < dataGridViewList.RowCount; i++)
            {
                if (dataGridViewList["结算方式", i].Value.ToString().ToUpper() == PayMethod.ToUpper())
                {
                    // Setting CurrentCell to the row's first cell also selects the whole row,
                    // because the grid uses full-row selection.
                    dataGridViewList.CurrentCell = dataGridViewList[0, i];
                    return;
                }
            }
        }
    }
}
