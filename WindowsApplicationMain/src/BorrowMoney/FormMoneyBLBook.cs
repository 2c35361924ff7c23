/*
 * Adds a bargainer drop-down to FormMoneyReport's filters and fills it on Load from
 * FormMain.Bargainer. It supplies the LoadData the base report calls with a date range, passing
 * the chosen bargainer name, the date range and the server settings to
 * ClassReport.LoadMoneyBLBook.
 */
using System;
using System.Data;
using System.Windows.Forms;
using WindowsApplicationMain.Report.WinForm;

namespace WindowsApplicationMain
{
    // 资金往来明细账：与一个往来单位借入、还出、借出、还入资金的期初余额（我方所欠）和期间内每笔单据及其后余额
    public class FormMoneyBLBook : FormMoneyReport
    {
        /// <summary>
        /// DropDownList means Text can only be one of the listed names, or empty when nothing is
        /// selected.
        /// </summary>
        private ComboBox comboBoxBargainer = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };

        public FormMoneyBLBook() : base("FormMoneyBLBook", "资金往来明细账", true)
        {
            AddFilter("往来单位", comboBoxBargainer, 130);
            Load += FormMoneyBLBook_Load;
        }

        private void FormMoneyBLBook_Load(object sender, EventArgs e)
        {
            string ErrorMessage = "";
            // If loading fails, the combo keeps whatever items it had before, which is none on
            // first load. LoadData then refuses the empty choice.
            if (!FormMain.Bargainer.Load("%", "%", "是", "%", ref ErrorMessage))
            {
                MessageBox.Show(this, ErrorMessage, "装载往来单位列表失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            comboBoxBargainer.Items.Clear();
            foreach (DataRow row in FormMain.Bargainer.BargainerListDS.Tables[0].Rows)
                comboBoxBargainer.Items.Add(row["往来单位名称"].ToString());
            // The first name is preselected so a report can run at once. An empty list leaves Text
            // empty.
            if (comboBoxBargainer.Items.Count > 0)
                comboBoxBargainer.SelectedIndex = 0;
        }

        protected override bool LoadData(DateTime Start, DateTime End, ref DataSet Result, ref string ErrorMessage)
        {
            // Empty text means no bargainer was loaded or chosen. The method then returns false
            // with a message and makes no server call.
            if (comboBoxBargainer.Text == "")
            {
                ErrorMessage = "请选择往来单位。\n";
                return false;
            }
            return ClassLibraryOperation.Report.ClassReport.LoadMoneyBLBook(FormMain.SystemParameter.ServerAddress, FormMain.SystemParameter.UserInfoString, comboBoxBargainer.Text, Start, End, ref Result, ref ErrorMessage);
        }
    }
}
