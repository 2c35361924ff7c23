/*
 * Window listing the POS terminals, with a button that posts the uploaded sales of every listed
 * terminal. Load fills the grid from FormMain.POS.POSListDS. The button walks the same table,
 * calling POSSellAccounting with each terminal's number and warehouse and counting the calls that
 * return true.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace WindowsApplicationMain
{
    /// <summary>
    /// 整理POS销售数据：把各收款机已上传的销售记入库存、资金账户和往来账
    /// </summary>
    public class FormPOSAccounting : Form
    {
        private DataGridView dataGridViewPOS = new DataGridView();
        private Button buttonAccounting = new Button();
        private Button buttonClose = new Button();

        public FormPOSAccounting()
        {
            Name = "FormPOSAccounting";
            Text = "整理POS销售数据";
            ClientSize = new System.Drawing.Size(600, 360);
            dataGridViewPOS.SetBounds(10, 10, 580, 300);
            dataGridViewPOS.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            dataGridViewPOS.ReadOnly = true;
            dataGridViewPOS.AllowUserToAddRows = false;
            dataGridViewPOS.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            buttonAccounting.Text = "整理(&A)";
            buttonAccounting.SetBounds(400, 320, 90, 28);
            buttonAccounting.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            buttonAccounting.Click += buttonAccounting_Click;
            buttonClose.Text = "关闭(&C)";
            buttonClose.SetBounds(500, 320, 90, 28);
            buttonClose.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            buttonClose.Click += (s, e) => Close();
            Controls.AddRange(new Control[] { dataGridViewPOS, buttonAccounting, buttonClose });
            Load += FormPOSAccounting_Load;
        }

        private void FormPOSAccounting_Load(object sender, EventArgs e)
        {
            string ErrorMessage = "";
            FormMain.POS.Loaded = false;
            // The grid shows the same table the button handler later iterates, so both work from
            // one list.
            if (FormMain.POS.Load(ref ErrorMessage))
                dataGridViewPOS.DataSource = FormMain.POS.POSListDS.Tables[0];
            else
                MessageBox.Show(this, ErrorMessage, "装载收款机列表失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        // 整理全部收款机的销售数据
        private void buttonAccounting_Click(object sender, EventArgs e)
        {
            string ErrorMessage = "";
            int Count = 0;
            // One ErrorMessage is passed by ref to every call, so a message left by any terminal
            // remains after the loop.
            foreach (DataRow Row in FormMain.POS.POSListDS.Tables[0].Rows)
                if (FormMain.POS.POSSellAccounting(Row["POS机编号"].ToString(), Row["仓库"].ToString(), ref ErrorMessage))
                    Count++;
            // The count is reported only when ErrorMessage is still empty after all terminals;
            // otherwise only the message is shown, not how many succeeded.
            if (ErrorMessage == "")
                MessageBox.Show(this, "已整理 " + Count + " 台收款机的销售数据。", "整理POS销售数据", MessageBoxButtons.OK, MessageBoxIcon.Information);
            else
                MessageBox.Show(this, ErrorMessage, "整理POS销售数据失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }
    }
}
