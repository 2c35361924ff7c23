/*
 * Shows the merchandise balances with one bargainer, with borrowed items in the upper grid and
 * lent items in the lower one. On load, the bargainer names fill the combo box. Find loads the
 * "借入" list and then the "借出" list from ClassReport while a wait message shows. Each result's
 * first table is bound to its grid, whose three fixed columns bind by matching column names.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using ClassLibraryCommon;

namespace WindowsApplicationMain
{
    // 商品往来余额（根据往来单位查看）：向一个往来单位借入而未还出、借出给它而未还入的各商品数量，
    // 与按商品查看的 FormMerchandiseBLBalanceList2 相对
    public class FormMerchandiseBLBalanceList : Form
    {
        private ComboBox comboBoxBargainer = new ComboBox();
        private Button buttonFind = new Button(), buttonClose = new Button();
        private DataGridView dataGridViewBorrow = new DataGridView(), dataGridViewLoan = new DataGridView();

        public FormMerchandiseBLBalanceList(string BargainerName)
        {
            Name = "FormMerchandiseBLBalanceList";
            Text = "商品往来余额（根据往来单位查看）";
            Size = new Size(800, 560);
            Label label1 = new Label { Text = "往来单位", Location = new Point(10, 14), AutoSize = true };
            comboBoxBargainer.SetBounds(70, 10, 160, 21);
            // The caller's name is prefilled, and the combo stays editable, so any typed name can
            // be queried.
            comboBoxBargainer.Text = BargainerName;
            buttonFind.Text = "查看(&R)"; buttonFind.SetBounds(245, 8, 75, 25);
            buttonClose.Text = "关闭(&Q)"; buttonClose.SetBounds(325, 8, 75, 25);
            SplitContainer split = new SplitContainer { Orientation = Orientation.Horizontal };
            split.SetBounds(10, 40, 765, 470);
            split.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            foreach (DataGridView grid in new[] { dataGridViewBorrow, dataGridViewLoan })
            {
                grid.ReadOnly = true;
                grid.AllowUserToAddRows = false;
                grid.AutoGenerateColumns = false;
                grid.Dock = DockStyle.Fill;
                foreach (string column in new[] { "商品名称", "计量单位", "数量余额" })
                    grid.Columns.Add(new DataGridViewTextBoxColumn { Name = column, HeaderText = grid == dataGridViewLoan && column == "数量余额" ? "借出数量余额" : column == "数量余额" ? "借入数量余额" : column, DataPropertyName = column, Width = 200 });
            }
            split.Panel1.Controls.Add(dataGridViewBorrow);
            split.Panel2.Controls.Add(dataGridViewLoan);
            buttonFind.Click += buttonFind_Click;
            buttonClose.Click += (s, e) => Close();
            CancelButton = buttonClose;
            // The combo list is filled on Load, after the constructor has finished building the
            // controls.
            Load += FormMerchandiseBLBalanceList_Load;
            Controls.AddRange(new Control[] { label1, comboBoxBargainer, buttonFind, buttonClose, split });
        }

        private void FormMerchandiseBLBalanceList_Load(object sender, EventArgs e)
        {
            string ErrorMessage = "";
            // On failure the combo list stays empty, but a typed name can still be queried.
            if (!FormMain.Bargainer.Load("%", "%", "%", "是", ref ErrorMessage))
            {
                MessageBox.Show(this, ErrorMessage, "装载往来单位列表失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            foreach (DataRow row in FormMain.Bargainer.BargainerListDS.Tables[0].Rows)
                comboBoxBargainer.Items.Add(row["往来单位名称"].ToString());
        }

        private void buttonFind_Click(object sender, EventArgs e)
        {
            string Bargainer = comboBoxBargainer.Text.Trim();
            if (Bargainer == "")
            {
                MessageBox.Show(this, "“往来单位”不能为空，请输入或选择往来单位。", "往来单位无效", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            ClassWaitMessage ClassWaitMessageInstance = new ClassWaitMessage("正在装载数据，请稍候......");
            ClassWaitMessageInstance.Show();
            DataSet BorrowBalanceDS = new DataSet(), LoanBalanceDS = new DataSet();
            string ErrorMessage = "";
            // The && means the loan list is not requested when the borrow list fails, and
            // ErrorMessage then holds the first failure.
            bool Loaded = ClassLibraryOperation.Report.ClassReport.LoadMerchandiseBLBalanceList(FormMain.SystemParameter.ServerAddress, FormMain.SystemParameter.UserInfoString, "借入", Bargainer, ref BorrowBalanceDS, ref ErrorMessage)
                && ClassLibraryOperation.Report.ClassReport.LoadMerchandiseBLBalanceList(FormMain.SystemParameter.ServerAddress, FormMain.SystemParameter.UserInfoString, "借出", Bargainer, ref LoanBalanceDS, ref ErrorMessage);
            // The wait message is hidden before any error box so it does not stay on screen.
            ClassWaitMessageInstance.Hide();
            if (!Loaded)
            {
                MessageBox.Show(this, ErrorMessage, "装载商品往来余额列表失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            dataGridViewBorrow.DataSource = BorrowBalanceDS.Tables[0];
            dataGridViewLoan.DataSource = LoanBalanceDS.Tables[0];
        }
    }
}
