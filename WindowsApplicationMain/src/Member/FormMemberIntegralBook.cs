/*
 * Query form for a member integral ledger. The find button clears the shared loaded flag on
 * FormMain.MemberBaseInfo and asks it for the ledger of the trimmed member ID between the two
 * picked dates. On success it binds a copy of the result's first table to the read-only grid;
 * otherwise it shows the returned error text.
 */
using System;
using System.Windows.Forms;

namespace WindowsApplicationMain.Member
{
    // 会员积分明细账: each integral booking of a member (or of all members, 会员编号 empty) in a date range.
    public class FormMemberIntegralBook : Form
    {
        TextBox textBoxMemberID;
        DateTimePicker dateTimePickerFrom, dateTimePickerTo;
        DataGridView dataGridViewList = new DataGridView();

        public FormMemberIntegralBook()
        {
            Name = "FormMemberIntegralBook";
            Text = "会员积分明细账";
            textBoxMemberID = ClassDialogLayout.Field<TextBox>(this, "会员编号", "textBoxMemberID", 0);
            dateTimePickerFrom = ClassDialogLayout.Field<DateTimePicker>(this, "起始日期", "dateTimePickerFrom", 1);
            dateTimePickerTo = ClassDialogLayout.Field<DateTimePicker>(this, "截止日期", "dateTimePickerTo", 2);
            // The range defaults to one month back from today; the end picker keeps its default
            // value.
            dateTimePickerFrom.Value = DateTime.Today.AddMonths(-1);
            Button buttonFind = new Button();
            buttonFind.Text = "查询(&F)";
            buttonFind.SetBounds(360, 72, 90, 25);
            buttonFind.Click += buttonFind_Click;
            dataGridViewList.SetBounds(12, 105, 760, 380);
            dataGridViewList.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            dataGridViewList.ReadOnly = true;
            dataGridViewList.AllowUserToAddRows = false;
            Controls.Add(buttonFind);
            Controls.Add(dataGridViewList);
            ClientSize = new System.Drawing.Size(784, 497);
        }

        private void buttonFind_Click(object sender, EventArgs e)
        {
            string ErrorMessage = "";
            // The shared flag is cleared before every query, so the call does not treat a ledger
            // from an earlier query as already loaded.
            FormMain.MemberBaseInfo.MemberIntegralBookLoaded = false;
            // .Date drops the time of day, so both ends are whole-day dates.
            if (FormMain.MemberBaseInfo.GetMemberIntegralBook(textBoxMemberID.Text.Trim(), dateTimePickerFrom.Value.Date, dateTimePickerTo.Value.Date, ref ErrorMessage))
            {
                // The grid gets its own copy of the DataSet, so a later query on the shared object
                // does not change the rows already shown.
                dataGridViewList.DataSource = FormMain.MemberBaseInfo.MemberIntegralBookDS.Copy();
                dataGridViewList.DataMember = FormMain.MemberBaseInfo.MemberIntegralBookDS.Tables[0].TableName;
            }
            else
                MessageBox.Show(this, ErrorMessage, "装载会员积分明细账失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
    }
}
