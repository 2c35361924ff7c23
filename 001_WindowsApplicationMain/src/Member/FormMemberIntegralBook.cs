using System;
using System.Data;
using System.Windows.Forms;
using Microsoft.Reporting.WinForms;

namespace WindowsApplicationMain.Member
{
    // 会员积分明细账：一个会员一段时间内积分的每笔增减
    public class FormMemberIntegralBook : Form
    {
        private ComboBox comboBoxMember = new ComboBox();
        private DateTimePicker DTFrom = new DateTimePicker();
        private DateTimePicker DTTo = new DateTimePicker();
        private Button buttonFind = new Button();
        private Button buttonPrint = new Button();
        private Button buttonClose = new Button();
        private ReportViewer reportViewer = new ReportViewer();
        private DataSet DS = new DataSet();

        public FormMemberIntegralBook()
        {
            Name = "FormMemberIntegralBook";
            Text = "会员积分明细账";
            Size = new System.Drawing.Size(900, 560);
            DTFrom.Value = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1);
            comboBoxMember.DropDownStyle = ComboBoxStyle.DropDownList;
            buttonFind.Text = "查看(&R)";
            buttonPrint.Text = "打印(&P)";
            buttonClose.Text = "关闭(&C)";
            int x = 8;
            foreach (Control c in new Control[] { comboBoxMember, DTFrom, DTTo, buttonFind, buttonPrint, buttonClose })
            {
                c.SetBounds(x, 8, c is Button ? 88 : 120, 23);
                x += c.Width + 8;
                Controls.Add(c);
            }
            reportViewer.SetBounds(0, 40, 892, 490);
            reportViewer.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            Controls.Add(reportViewer);
            Load += new EventHandler(FormMemberIntegralBook_Load);
            buttonFind.Click += new EventHandler(buttonFind_Click);
            buttonPrint.Click += new EventHandler(buttonPrint_Click);
            buttonClose.Click += delegate { Close(); };
        }

        private void FormMemberIntegralBook_Load(object sender, EventArgs e)
        {
            string err = "";
            comboBoxMember.Items.Clear();
            comboBoxMember.Items.Add("- 请选择 -");
            if (FormMain.MemberBaseInfo.Load(ref err))
                foreach (DataRow r in FormMain.MemberBaseInfo.MemberBaseInfoListDS.Tables[0].Rows)
                    comboBoxMember.Items.Add(r["往来单位名称"] + " " + r["姓名"]);
            comboBoxMember.SelectedIndex = 0;
        }

        private void buttonFind_Click(object sender, EventArgs e)
        {
            string strErr = "";
            if (comboBoxMember.SelectedIndex <= 0)
            {
                MessageBox.Show(this, "请选择会员。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            if (!ClassLibraryOperation.Report.ClassReport.LoadMemberIntegralDetail(FormMain.SystemParameter.ServerAddress, FormMain.SystemParameter.UserInfoString, FormMain.MemberBaseInfo.MemberBaseInfoListDS.Tables[0].Rows[comboBoxMember.SelectedIndex - 1]["往来单位名称"].ToString(), DTFrom.Value.Date, DTTo.Value.Date, ref DS, ref strErr))
            {
                MessageBox.Show(this, strErr + "加载会员积分明细失败！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            reportViewer.LocalReport.DataSources.Clear();
            reportViewer.LocalReport.DataSources.Add(new ReportDataSource("DataSetMemberIntegralDetail_会员积分明细", DS.Tables[0]));
            reportViewer.RefreshReport();
        }

        private void buttonPrint_Click(object sender, EventArgs e)
        {
            if (reportViewer.LocalReport.DataSources.Count == 0)
                buttonFind_Click(sender, e);
            reportViewer.LocalReport.Print();
        }
    }
}
