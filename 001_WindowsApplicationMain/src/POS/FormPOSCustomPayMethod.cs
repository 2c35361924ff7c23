using System;
using System.Data;
using System.Windows.Forms;

namespace WindowsApplicationMain.POS
{
    /// <summary>
    /// 收款机POS顾客结算方式：收款时除现金外可选的结算方式（银行卡、购物券……）及各自的收款账户
    /// </summary>
    public class FormPOSCustomPayMethod : Form
    {
        private DataGridView dataGridViewList = new DataGridView();
        private Button buttonNew = new Button();
        private Button buttonModify = new Button();
        private Button buttonDelete = new Button();
        private Button buttonClose = new Button();

        public FormPOSCustomPayMethod()
        {
            Name = "FormPOSCustomPayMethod";
            Text = "收款机POS顾客结算方式";
            ClientSize = new System.Drawing.Size(600, 360);
            Button[] buttons = { buttonNew, buttonModify, buttonDelete };
            string[] texts = { "新增(&N)", "修改(&M)", "删除(&D)" };
            EventHandler[] handlers = { buttonNew_Click, buttonModify_Click, buttonDelete_Click };
            for (int i = 0; i < buttons.Length; i++)
            {
                buttons[i].Text = texts[i];
                buttons[i].SetBounds(10 + i * 85, 8, 80, 26);
                buttons[i].Click += handlers[i];
            }
            buttonClose.Text = "关闭(&Q)";
            buttonClose.SetBounds(510, 8, 80, 26);
            buttonClose.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            buttonClose.Click += (s, e) => Close();
            dataGridViewList.SetBounds(10, 42, 580, 308);
            dataGridViewList.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            dataGridViewList.ReadOnly = true;
            dataGridViewList.AllowUserToAddRows = false;
            dataGridViewList.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dataGridViewList.CellDoubleClick += (s, e) => buttonModify_Click(s, e);
            Controls.AddRange(new Control[] { buttonNew, buttonModify, buttonDelete, buttonClose, dataGridViewList });
            Load += FormPOSCustomPayMethod_Load;
        }

        private void FormPOSCustomPayMethod_Load(object sender, EventArgs e)
        {
            WindowState = FormWindowState.Maximized;
            string ErrorMessage = "";
            if (!FormMain.POSCustomPayMethod.Load(ref ErrorMessage))
                MessageBox.Show(this, ErrorMessage, "装载POS自定义付款方式失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            ShowList();
        }

        private void ShowList()
        {
            dataGridViewList.DataSource = FormMain.POSCustomPayMethod.POSCustomPayMethodListDS.Tables[0];
            if (dataGridViewList.Columns.Contains("用户编号"))
                dataGridViewList.Columns["用户编号"].Visible = false;
        }

        private string CurrentPayMethod()
        {
            return dataGridViewList.CurrentRow == null ? "" : dataGridViewList.CurrentRow.Cells["结算方式"].Value.ToString();
        }

        private void buttonNew_Click(object sender, EventArgs e)
        {
            if (new FormInputPOSCustomPayMethod(null).ShowDialog(this) == DialogResult.OK)
                ShowList();
        }

        private void buttonModify_Click(object sender, EventArgs e)
        {
            if (dataGridViewList.CurrentRow == null)
                MessageBox.Show(this, "请先选择需要修改的结算方式。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            else if (new FormInputPOSCustomPayMethod(((DataRowView)dataGridViewList.CurrentRow.DataBoundItem).Row).ShowDialog(this) == DialogResult.OK)
                ShowList();
        }

        private void buttonDelete_Click(object sender, EventArgs e)
        {
            string PayMethod = CurrentPayMethod(), ErrorMessage = "";
            if (PayMethod == "")
                MessageBox.Show(this, "请先选择需要删除的结算方式。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            else if (MessageBox.Show(this, "确实要删除结算方式“" + PayMethod + "”吗？", "确认删除", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                if (FormMain.POSCustomPayMethod.Delete(PayMethod, ref ErrorMessage))
                    ShowList();
                else
                    MessageBox.Show(this, ErrorMessage, "删除结算方式失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }
    }

    /// <summary>
    /// 新增或修改一种结算方式：名称、收款账户、说明
    /// </summary>
    public class FormInputPOSCustomPayMethod : FormPOSDialogBase
    {
        private bool Adding;
        private TextBox textBoxPayMethod = Box("", false), textBoxMemo = Box("", false);
        private ComboBox comboBoxAccount = new ComboBox();

        public FormInputPOSCustomPayMethod(DataRow Row)
        {
            string ErrorMessage = "";
            Adding = Row == null;
            comboBoxAccount.Width = 250;
            if (FormMain.Account.Load(ref ErrorMessage))
                FormMain.Account.FillComboBox(ref comboBoxAccount);
            if (!Adding)
            {
                textBoxPayMethod.Text = Row["结算方式"].ToString();
                textBoxPayMethod.ReadOnly = true;
                comboBoxAccount.Text = Row["收款账户"].ToString();
                textBoxMemo.Text = Row["说明"].ToString();
            }
            Build(Adding ? "新增结算方式" : "修改结算方式", DialogResult.OK, Line("结算方式"), textBoxPayMethod, Line("收款账户"), comboBoxAccount, Line("说明"), textBoxMemo);
        }

        protected override bool Accept()
        {
            string PayMethod = textBoxPayMethod.Text.Trim(), Account = comboBoxAccount.Text.Trim(), ErrorMessage = "";
            if (PayMethod == "" || PayMethod == "现金")
                ErrorMessage = "“结算方式”不能为空，也不能是“现金”。\n";
            if (comboBoxAccount.Items.IndexOf(Account) < 0 || Account.StartsWith("-"))
                ErrorMessage += "“收款账户”必须是一个资金账户。\n";
            if (ErrorMessage == "" && (Adding ? FormMain.POSCustomPayMethod.Add(PayMethod, Account, textBoxMemo.Text.Trim(), ref ErrorMessage)
                : FormMain.POSCustomPayMethod.Update(PayMethod, Account, textBoxMemo.Text.Trim(), ref ErrorMessage)))
                return true;
            MessageBox.Show(this, ErrorMessage, "保存结算方式失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            return false;
        }
    }
}
