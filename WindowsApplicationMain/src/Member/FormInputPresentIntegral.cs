/*
 * A dialog for entering or editing one member points-gift slip: it collects the slip number, date,
 * member number, points, handling staff and memo, validates them, and saves through
 * FormMain.MemberIntegralPresent before telling the parent FormPresentIntegral list to add or
 * refresh the row. The constructor's ID and row choose the mode. An empty ID means a new slip.
 * Otherwise the first Activated event loads that row from the shared list DataSet and locks the
 * slip number. Each input's change handler sets DataModified, which FormClosing reads to offer
 * saving before the window goes away. Print and preview build report parameters from the on-screen
 * values plus a member lookup, without saving anything.
 */
namespace WindowsApplicationMain.Member
{
    using ClassLibraryCommon;
    using ClassLibraryUserInfo;
    using Microsoft.Reporting.WinForms;
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Diagnostics;
    using System.Drawing;
    using System.Windows.Forms;
    using WindowsApplicationMain;
    using WindowsApplicationMain.Report.TALREFENReport;
    using WindowsApplicationMain.StaffInfo;

    public class FormInputPresentIntegral : Form
    {
        private Button buttonCalc;
        private Button buttonCancel;
        private Button buttonCheckPresentIntegralIDDup;
        private Button buttonManagementMember;
        private Button buttonManagementStaff;
        private Button buttonNewPresentIntegralID;
        private Button buttonPrint;
        private Button buttonPrintPreview;
        private Button buttonSaveClose;
        private Button buttonSaveNew;
        private ComboBox comboBoxStaff;
        private IContainer components;
        /// <summary>
        /// Set by the TextChanged, SelectedIndexChanged and ValueChanged handlers of the inputs.
        /// Cleared after a successful save and at the end of the first load, because filling the
        /// fields in code also fires those handlers.
        /// </summary>
        private bool DataModified;
        private DateTimePicker dateTimePickerPresentIntegralDate;
        /// <summary>
        /// Lets the Activated handler load data only once. Later activations, such as returning
        /// from the member or staff dialogs, leave the fields as the user left them.
        /// </summary>
        private bool FirstActive = true;
        private GroupBox groupBox1;
        private Label label1;
        private Label label10;
        private Label label2;
        private Label label3;
        private Label label4;
        private Label label5;
        private Label label6;
        /// <summary>
        /// Row index into MemberIntegralPresentListDS.Tables[0]. It is read only by
        /// ShowPresentIntegralBaseInfo, which runs only when OperatingPresentIntegralID is
        /// non-empty.
        /// </summary>
        private int OperatingPresentIntegralRow = -1;
        /// <summary>
        /// An empty string means insert mode. A non-empty value switches Activated to edit mode and
        /// SavePresentIntegralBaseInfo to the update path, and it also skips the duplicate-number
        /// check in CheckData.
        /// </summary>
        private string OperatingPresentIntegralID = "";
        /// <summary>
        /// Member number as last loaded or saved. MemberIntegralPresent.Update receives it next to
        /// the current member number. It is refreshed after each successful save, so a second save
        /// from the same window passes the member that was just stored.
        /// </summary>
        private string OldMemberID = "";
        private FormPresentIntegral ParentWindow;
        /// <summary>
        /// Recreated by generateReport on every print or preview. buttonPrint_Click reads its
        /// reportViewer.LocalReport.
        /// </summary>
        private WindowsApplicationMain.Report.TALREFENReport.WinForm.FrmMemberPresentDeductIntegralPrint frmMemberIntegralDPrint;
        private RichTextBox richTextBoxMemo;
        public TextBox textBoxIntegral;
        private TextBox textBoxMemberID;
        private TextBox textBoxPresentIntegralID;

        /// <summary>
        /// InitializeComponent must run before anything else because it creates every control. No
        /// data is loaded here; loading waits for the first Activated event, when the form is
        /// already visible.
        /// </summary>
        public FormInputPresentIntegral(FormPresentIntegral FOP, string PresentIntegralID, int PresentIntegralRow)
        {
            this.InitializeComponent();
            this.ParentWindow = FOP;
            this.OperatingPresentIntegralID = PresentIntegralID;
            this.OperatingPresentIntegralRow = PresentIntegralRow;
        }

        /// <summary>
        /// Starting the system calculator can fail in restricted environments. The exception is
        /// caught and shown as a message instead of escaping the click handler.
        /// </summary>
        private void buttonCalc_Click(object sender, EventArgs e)
        {
            try
            {
                Process.Start("calc.exe");
            }
            catch
            {
                MessageBox.Show(this, "当前环境不能启动计算器。", "启动计算器失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// Close goes through FormInputPresentIntegral_FormClosing, so unsaved changes still
        /// prompt. This button is also the form's CancelButton, so Esc takes the same path.
        /// </summary>
        private void buttonCancel_Click(object sender, EventArgs e)
        {
            base.Close();
        }

        /// <summary>
        /// Checks the typed slip number in three stages: it must be non-empty after trimming, it
        /// must pass CheckStringLength with a limit of 20, and then the store is asked whether it
        /// exists. Each failure returns focus to the number box.
        /// </summary>
        private void buttonCheckPresentIntegralIDDup_Click(object sender, EventArgs e)
        {
            string content = "";
            string str2 = this.textBoxPresentIntegralID.Text.Trim();
            if (str2 != "")
            {
                if (ClassLibraryCommon.ClassData.CheckStringLength(str2, 20, "赠送积分单编号", ref content))
                {
                    bool flag = FormMain.MemberIntegralPresent.MemberIntegralPresentIDExist(str2, ref content);
                    // A non-empty content after the lookup means the query itself failed. In that
                    // case flag is not trusted, and the message is shown instead.
                    if (content == "")
                    {
                        if (flag)
                        {
                            MessageBox.Show(this, "赠送积分单编号 “" + str2 + "” 已经存在，请重新输入一个赠送积分单编号，或让系统自动生成一个赠送积分单编号。", "赠送积分单编号重复", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            this.textBoxPresentIntegralID.SelectAll();
                            this.textBoxPresentIntegralID.Focus();
                        }
                        else
                        {
                            MessageBox.Show(this, "赠送积分单编号 “" + str2 + "” 有效，您可以输入会员赠送积分单的其它信息了。", "赠送积分单编号有效", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }
                    }
                    else
                    {
                        MessageBox.Show(this, content, "检查赠送积分单编号失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        this.textBoxPresentIntegralID.SelectAll();
                        this.textBoxPresentIntegralID.Focus();
                    }
                }
                else
                {
                    MessageBox.Show(this, content, "赠送积分单编号无效", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    this.textBoxPresentIntegralID.SelectAll();
                    this.textBoxPresentIntegralID.Focus();
                }
            }
            else
            {
                MessageBox.Show(this, "“赠送积分单编号”不能为空，请输入赠送积分单编号。", "检查赠送积分单编号是否重复失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                this.textBoxPresentIntegralID.Focus();
            }
        }

        /// <summary>
        /// Collects every problem into one message that starts with a fixed header. If nothing was
        /// appended, it returns "", and callers test for "" to decide whether to save.
        /// </summary>
        private string CheckData()
        {
            string errors = "请检查以下项目：\n";
            // The duplicate lookup runs only in insert mode and only after the length check
            // passes. In edit mode the number box is disabled, so the existing number is not
            // compared against itself.
            if (ClassLibraryCommon.ClassData.CheckStringLength(this.textBoxPresentIntegralID.Text, 20, "赠送积分单编号", ref errors) && (this.OperatingPresentIntegralID == ""))
            {
                if (this.textBoxPresentIntegralID.Text != "")
                {
                    if (this.PresentIntegralIDDuplicate(this.textBoxPresentIntegralID.Text.Trim()))
                    {
                        errors = errors + "赠送积分单编号 “" + this.textBoxPresentIntegralID.Text.Trim() + "” 已经存在。\n";
                    }
                }
                else
                {
                    errors = errors + "“赠送积分单编号”不能为空。\n";
                }
            }
            // The combo-style placeholder texts count as empty, the same as a blank box.
            if (((this.textBoxMemberID.Text.Trim() == "") || (this.textBoxMemberID.Text == "- 请选择 -")) || (this.textBoxMemberID.Text == "- 请输入或选择 -"))
            {
                errors = errors + "“会员编号”不能为空。\n";
            }
            // Example: a blank box becomes "0.00". decimal.Parse reads that as 0, so the user gets
            // the "must be greater than 0" message rather than an "empty" message, and the box now
            // visibly shows 0.00.
            if (this.textBoxIntegral.Text.Trim() == "")
            {
                this.textBoxIntegral.Text = "0.00";
            }
            if (ClassLibraryCommon.ClassData.IsValidNumber(this.textBoxIntegral.Text.Trim()))
            {
                // decimal.Parse is reached only after IsValidNumber has accepted the trimmed text.
                if (decimal.Parse(this.textBoxIntegral.Text.Trim()) <= 0M)
                {
                    errors = errors + "“赠送积分”必须是大于0的数字。\n";
                }
            }
            else
            {
                errors = errors + "“赠送积分”必须是不大于14位的数字（不含正负号和小数点，小数点后最多支持6位）。\n";
            }
            // The return values are not tested here. Whatever these calls put into errors decides
            // the outcome at the header comparison below.
            ClassLibraryCommon.ClassData.CheckStringLength(this.textBoxMemberID.Text.Trim(), 100, "会员编号", ref errors);
            ClassLibraryCommon.ClassData.CheckStringLength(this.comboBoxStaff.Text.Trim(), 20, "经手人", ref errors);
            ClassLibraryCommon.ClassData.CheckStringLength(this.richTextBoxMemo.Text, 200, "备注", ref errors);
            // Matching the exact header string is how "no problems found" is detected.
            if (errors == "请检查以下项目：\n")
            {
                errors = "";
            }
            return errors;
        }

        /// <summary>
        /// Uses GetMemberIntegralInfo only to confirm that the member exists. The name, phone and
        /// points it returns are discarded. A false result with an empty Errors is treated as
        /// "member not found", and a non-empty Errors as a lookup failure. Both cases put focus
        /// back in the member box.
        /// </summary>
        private void CheckMember(string MemberID)
        {
            string Errors = "";
            ClassLibraryCommon.ClassWaitMessage message = new ClassLibraryCommon.ClassWaitMessage("正在装载信息，请稍候......");
            message.Show();
            string MemberName = "";
            string MemberTel = "";
            decimal MemberIntegralC = 0M;
            decimal MemberIntegralD = 0M;
            if (FormMain.MemberBaseInfo.GetMemberIntegralInfo(MemberID, ref MemberName, ref MemberTel, ref MemberIntegralC, ref MemberIntegralD, ref Errors))
            {
                message.Hide();
            }
            else
            {
                message.Hide();
                if (Errors == "")
                {
                    MessageBox.Show(this, "您输入的会员编号不存在，请您重新输入或选择。", "会员编号无效", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    this.textBoxMemberID.SelectAll();
                    this.textBoxMemberID.Focus();
                }
                else
                {
                    message.Hide();
                    Errors = Errors + "错误代码：0704241852。获得会员信息失败。\n";
                    MessageBox.Show(this, Errors, "获得会员信息失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    this.textBoxMemberID.SelectAll();
                    this.textBoxMemberID.Focus();
                }
            }
        }

        /// <summary>
        /// First limits the staff name to 20 characters. Then Staff.UpdateList maintains the staff
        /// list from the combo's text. If the error contains "用户取消恢复操作", the user is asked to
        /// choose a different name rather than being shown the raw error.
        /// </summary>
        private void CheckStaff()
        {
            string ErrorMessage = "";
            string StaffName = this.comboBoxStaff.Text.Trim();
            if (ClassLibraryCommon.ClassData.CheckStringLength(StaffName, 20, "经手人", ref ErrorMessage))
            {
                if (!FormMain.Staff.UpdateList(ref this.comboBoxStaff, ref ErrorMessage))
                {
                    if (ErrorMessage.IndexOf("用户取消恢复操作") > -1)
                    {
                        MessageBox.Show("请您给这个经手人重新起名，以避免与以前的那个经手人重名。", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                    else
                    {
                        MessageBox.Show(ErrorMessage, "自动维护经手人列表失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                    this.comboBoxStaff.SelectAll();
                    this.comboBoxStaff.Focus();
                }
            }
            else
            {
                MessageBox.Show(this, ErrorMessage, "经手人无效", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                this.comboBoxStaff.SelectAll();
                this.comboBoxStaff.Focus();
            }
        }

        /// <summary>
        /// Prepares the form for the next new slip. The handling staff defaults to the logged-in
        /// user's staff name taken from UserInfoString. The date picker keeps its current value.
        /// </summary>
        private void ClearInfo()
        {
            this.textBoxPresentIntegralID.Text = "";
            this.textBoxMemberID.Text = "";
            ClassUserInfo info = new ClassUserInfo(FormMain.SystemParameter.UserInfoString);
            this.comboBoxStaff.Text = info.StaffName;
            this.textBoxIntegral.Text = "";
            this.richTextBoxMemo.Text = "";
        }

        private void comboBoxBargainer_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.DataModified = true;
        }

        private void comboBoxBargainer_TextChanged(object sender, EventArgs e)
        {
            this.DataModified = true;
        }

        private void comboBoxPresentIntegralCategory_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.DataModified = true;
        }

        /// <summary>
        /// When the newly active control is the Cancel button, the staff check is skipped. This
        /// lets the user back out without being stopped by a staff-name prompt.
        /// </summary>
        private void comboBoxStaff_Leave(object sender, EventArgs e)
        {
            if (this.ActiveControl != this.buttonCancel)
            {
                this.CheckStaff();
            }
        }

        private void comboBoxStaff_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.DataModified = true;
        }

        private void comboBoxStaff_TextChanged(object sender, EventArgs e)
        {
            this.DataModified = true;
        }

        private void dateTimePickerPresentIntegralDate_ValueChanged(object sender, EventArgs e)
        {
            this.DataModified = true;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Turned off while the first load runs and back on afterwards. The Print and Print Preview
        /// buttons are not part of this group.
        /// </summary>
        private void EnableButtons(bool State)
        {
            this.buttonCheckPresentIntegralIDDup.Enabled = State;
            this.buttonNewPresentIntegralID.Enabled = State;
            this.buttonSaveNew.Enabled = State;
            this.buttonSaveClose.Enabled = State;
            this.buttonCancel.Enabled = State;
        }

        /// <summary>
        /// Fills the 15 named report parameters by position from the current, possibly unsaved,
        /// form values. The names have to match the parameters declared by the report that
        /// FrmMemberPresentDeductIntegralPrint shows.
        /// </summary>
        private void generateReport()
        {
            ReportParameter[] reportParams = new ReportParameter[15];
            reportParams[0] = new ReportParameter("商户名", FormMain.SystemParameter.CompanyName);
            reportParams[1] = new ReportParameter("单类型", "赠送");
            reportParams[2] = new ReportParameter("单编号", this.textBoxPresentIntegralID.Text);
            // The date is formatted with DateTime.ToString(), which uses the current culture's
            // default pattern.
            reportParams[3] = new ReportParameter("开单日期", this.dateTimePickerPresentIntegralDate.Value.ToString());
            reportParams[4] = new ReportParameter("会员ID", this.textBoxMemberID.Text);
            string MName = "";
            string MPhone = "";
            string MAddr = "";
            // Name, phone and address stay "" when the lookup is skipped or finds no row.
            this.getMemberInfo(this.textBoxMemberID.Text, ref MName, ref MPhone, ref MAddr);
            reportParams[5] = new ReportParameter("会员名称", MName);
            reportParams[6] = new ReportParameter("会员电话", MPhone);
            reportParams[7] = new ReportParameter("会员地址", MAddr);
            string MJF = this.getJF();
            reportParams[8] = new ReportParameter("积分数量", MJF);
            reportParams[9] = new ReportParameter("备注", this.richTextBoxMemo.Text);
            reportParams[10] = new ReportParameter("电话", FormMain.SystemParameter.CompanyTel);
            reportParams[11] = new ReportParameter("地址", FormMain.SystemParameter.CompanyAddress);
            ClassUserInfo userInfo = new ClassUserInfo(FormMain.SystemParameter.UserInfoString);
            reportParams[12] = new ReportParameter("制单人", userInfo.StaffName);
            // The placeholder text is printed as a blank handler rather than appearing on the
            // slip.
            if (this.comboBoxStaff.Text == "- 请输入或选择 -")
            {
                reportParams[13] = new ReportParameter("经手人", "");
            }
            else
            {
                reportParams[13] = new ReportParameter("经手人", this.comboBoxStaff.Text);
            }
            reportParams[14] = new ReportParameter("单号", "");
            this.frmMemberIntegralDPrint = new WindowsApplicationMain.Report.TALREFENReport.WinForm.FrmMemberPresentDeductIntegralPrint(reportParams);
        }

        /// <summary>
        /// Fills the three ref strings only when MID is at least 8 characters long and passes
        /// IsValidNumber. Otherwise the caller's values are left untouched. It reloads
        /// MemberBaseInfo and searches its first table for rows whose 往来单位名称 column equals MID.
        /// Only the first matching row is used.
        /// </summary>
        private void getMemberInfo(string MID, ref string MName, ref string MPhone, ref string MAddr)
        {
            bool isValidMID = false;
            if ((MID.Length >= 8) && ClassLibraryCommon.ClassData.IsValidNumber(MID))
            {
                isValidMID = true;
            }
            if (isValidMID)
            {
                string Errors = "";
                if (FormMain.MemberBaseInfo.Load(ref Errors))
                {
                    DataRow[] rows = FormMain.MemberBaseInfo.MemberBaseInfoListDS.Tables[0].Select("往来单位名称='" + MID + "'");
                    if (rows.Length > 0)
                    {
                        if (rows[0]["姓名"] != DBNull.Value)
                        {
                            MName = rows[0]["姓名"].ToString();
                        }
                        if (rows[0]["联系电话"] != DBNull.Value)
                        {
                            MPhone = rows[0]["联系电话"].ToString();
                        }
                        // Example: contact phone "123" and mobile "456" give "123/456". If the
                        // contact column is DBNull or an empty string, the result is just "456".
                        if (rows[0]["手机电话"] != DBNull.Value)
                        {
                            if (MPhone.Length > 0)
                            {
                                MPhone = MPhone + "/" + rows[0]["手机电话"].ToString();
                            }
                            else
                            {
                                MPhone = MPhone + rows[0]["手机电话"].ToString();
                            }
                        }
                        if (rows[0]["邮政地址"] != DBNull.Value)
                        {
                            MAddr = rows[0]["邮政地址"].ToString();
                        }
                    }
                }
                else
                {
                    // Only a failed Load is reported. A member that simply isn't found produces no
                    // message.
                    MessageBox.Show(this, "错误代码：0704241446。获取会员基本信息失败！\n" + Errors, "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
        }

        /// <summary>
        /// Example: a blank box gives "0", and "12.5" gives "12.5" if IsValidNumber accepts it. Any
        /// text IsValidNumber rejects also gives "0", so the printed slip never shows unparsed
        /// input.
        /// </summary>
        private string getJF()
        {
            string MJF = "";
            if (this.textBoxIntegral.Text.Trim() == "")
            {
                MJF = "0";
            }
            else if (ClassLibraryCommon.ClassData.IsValidNumber(this.textBoxIntegral.Text.Trim()))
            {
                MJF = this.textBoxIntegral.Text.Trim();
            }
            else
            {
                MJF = "0";
            }
            return MJF;
        }

        /// <summary>
        /// Designer-style layout. Besides placing controls, it wires every event handler used
        /// above. It sets CancelButton to buttonCancel and KeyPreview to true, which the form-level
        /// KeyDown handler depends on.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FormInputPresentIntegral));
            this.buttonManagementStaff = new Button();
            this.buttonManagementMember = new Button();
            this.buttonSaveNew = new Button();
            this.label5 = new Label();
            this.buttonCalc = new Button();
            this.dateTimePickerPresentIntegralDate = new DateTimePicker();
            this.label1 = new Label();
            this.textBoxPresentIntegralID = new TextBox();
            this.buttonCheckPresentIntegralIDDup = new Button();
            this.buttonNewPresentIntegralID = new Button();
            this.label2 = new Label();
            this.textBoxIntegral = new TextBox();
            this.label4 = new Label();
            this.richTextBoxMemo = new RichTextBox();
            this.label10 = new Label();
            this.label3 = new Label();
            this.comboBoxStaff = new ComboBox();
            this.label6 = new Label();
            this.buttonCancel = new Button();
            this.buttonSaveClose = new Button();
            this.groupBox1 = new GroupBox();
            this.textBoxMemberID = new TextBox();
            this.buttonPrintPreview = new Button();
            this.buttonPrint = new Button();
            this.groupBox1.SuspendLayout();
            base.SuspendLayout();
            this.buttonManagementStaff.Font = new Font("宋体", 3.75f, FontStyle.Regular, GraphicsUnit.Point, 134);
            this.buttonManagementStaff.Location = new Point(470, 0x4a);
            this.buttonManagementStaff.Name = "buttonManagementStaff";
            this.buttonManagementStaff.Size = new Size(0x15, 20);
            this.buttonManagementStaff.TabIndex = 110;
            this.buttonManagementStaff.Text = "...";
            this.buttonManagementStaff.Click += new EventHandler(this.buttonManagementStaff_Click);
            this.buttonManagementMember.Font = new Font("宋体", 3.75f, FontStyle.Regular, GraphicsUnit.Point, 134);
            this.buttonManagementMember.Location = new Point(0xec, 0x30);
            this.buttonManagementMember.Name = "buttonManagementMember";
            this.buttonManagementMember.Size = new Size(0x15, 20);
            this.buttonManagementMember.TabIndex = 60;
            this.buttonManagementMember.Text = "...";
            this.buttonManagementMember.Click += new EventHandler(this.buttonManagementMember_Click);
            this.buttonSaveNew.Location = new Point(0xd9, 0xe7);
            this.buttonSaveNew.Name = "buttonSaveNew";
            this.buttonSaveNew.Size = new Size(0x61, 0x17);
            this.buttonSaveNew.TabIndex = 130;
            this.buttonSaveNew.Text = "保存并新增";
            this.buttonSaveNew.Click += new EventHandler(this.buttonSaveNew_Click);
            this.label5.Location = new Point(200, 13);
            this.label5.Name = "label5";
            this.label5.Size = new Size(0x83, 0x17);
            this.label5.TabIndex = 0x37;
            this.label5.Text = "会员赠送积分单";
            this.label5.TextAlign = ContentAlignment.MiddleCenter;
            this.buttonCalc.Font = new Font("宋体", 3.75f, FontStyle.Regular, GraphicsUnit.Point, 134);
            this.buttonCalc.Location = new Point(470, 0x30);
            this.buttonCalc.Name = "buttonCalc";
            this.buttonCalc.Size = new Size(0x15, 20);
            this.buttonCalc.TabIndex = 80;
            this.buttonCalc.Text = "...";
            this.buttonCalc.Click += new EventHandler(this.buttonCalc_Click);
            this.dateTimePickerPresentIntegralDate.Location = new Point(0x57, 0x4a);
            this.dateTimePickerPresentIntegralDate.Name = "dateTimePickerPresentIntegralDate";
            this.dateTimePickerPresentIntegralDate.Size = new Size(0x8f, 0x15);
            this.dateTimePickerPresentIntegralDate.TabIndex = 90;
            this.dateTimePickerPresentIntegralDate.ValueChanged += new EventHandler(this.dateTimePickerPresentIntegralDate_ValueChanged);
            this.label1.Location = new Point(5, 0x13);
            this.label1.Name = "label1";
            this.label1.Size = new Size(0x4c, 0x17);
            this.label1.TabIndex = 0;
            this.label1.Text = "赠送单编号";
            this.label1.TextAlign = ContentAlignment.MiddleCenter;
            this.textBoxPresentIntegralID.Location = new Point(0x57, 20);
            this.textBoxPresentIntegralID.Name = "textBoxPresentIntegralID";
            this.textBoxPresentIntegralID.Size = new Size(0x8f, 0x15);
            this.textBoxPresentIntegralID.TabIndex = 20;
            this.textBoxPresentIntegralID.TextChanged += new EventHandler(this.textBoxPresentIntegralID_TextChanged);
            this.buttonCheckPresentIntegralIDDup.BackColor = SystemColors.Control;
            this.buttonCheckPresentIntegralIDDup.ForeColor = Color.Blue;
            this.buttonCheckPresentIntegralIDDup.Location = new Point(0xec, 0x13);
            this.buttonCheckPresentIntegralIDDup.Name = "buttonCheckPresentIntegralIDDup";
            this.buttonCheckPresentIntegralIDDup.Size = new Size(0x5d, 0x17);
            this.buttonCheckPresentIntegralIDDup.TabIndex = 30;
            this.buttonCheckPresentIntegralIDDup.Text = "检查是否重复";
            this.buttonCheckPresentIntegralIDDup.UseVisualStyleBackColor = false;
            this.buttonCheckPresentIntegralIDDup.Click += new EventHandler(this.buttonCheckPresentIntegralIDDup_Click);
            this.buttonNewPresentIntegralID.Location = new Point(0x153, 0x13);
            this.buttonNewPresentIntegralID.Name = "buttonNewPresentIntegralID";
            this.buttonNewPresentIntegralID.Size = new Size(0x98, 0x17);
            this.buttonNewPresentIntegralID.TabIndex = 40;
            this.buttonNewPresentIntegralID.Text = "自动生成一个赠送单编号";
            this.buttonNewPresentIntegralID.Click += new EventHandler(this.buttonNewPresentIntegralID_Click);
            this.label2.Location = new Point(5, 0x49);
            this.label2.Name = "label2";
            this.label2.Size = new Size(0x4c, 0x17);
            this.label2.TabIndex = 1;
            this.label2.Text = "赠送日期";
            this.label2.TextAlign = ContentAlignment.MiddleCenter;
            this.textBoxIntegral.Location = new Point(0x153, 0x30);
            this.textBoxIntegral.Name = "textBoxIntegral";
            this.textBoxIntegral.Size = new Size(0x7d, 0x15);
            this.textBoxIntegral.TabIndex = 70;
            this.textBoxIntegral.TextAlign = HorizontalAlignment.Center;
            this.textBoxIntegral.TextChanged += new EventHandler(this.textBoxMoney_TextChanged);
            this.label4.Location = new Point(0x109, 0x2f);
            this.label4.Name = "label4";
            this.label4.Size = new Size(0x42, 0x17);
            this.label4.TabIndex = 3;
            this.label4.Text = "赠送积分";
            this.label4.TextAlign = ContentAlignment.MiddleCenter;
            this.richTextBoxMemo.Location = new Point(0x57, 0x66);
            this.richTextBoxMemo.Name = "richTextBoxMemo";
            this.richTextBoxMemo.Size = new Size(0x194, 0x40);
            this.richTextBoxMemo.TabIndex = 120;
            this.richTextBoxMemo.Text = "";
            this.richTextBoxMemo.TextChanged += new EventHandler(this.richTextBoxMemo_TextChanged);
            this.label10.Location = new Point(5, 0x66);
            this.label10.Name = "label10";
            this.label10.Size = new Size(0x4c, 0x17);
            this.label10.TabIndex = 0x2b;
            this.label10.Text = "备注";
            this.label10.TextAlign = ContentAlignment.MiddleCenter;
            this.label3.Location = new Point(5, 0x2f);
            this.label3.Name = "label3";
            this.label3.Size = new Size(0x4c, 0x17);
            this.label3.TabIndex = 2;
            this.label3.Text = "会员编号";
            this.label3.TextAlign = ContentAlignment.MiddleCenter;
            this.comboBoxStaff.Location = new Point(0x153, 0x4a);
            this.comboBoxStaff.Name = "comboBoxStaff";
            this.comboBoxStaff.Size = new Size(0x7d, 20);
            this.comboBoxStaff.TabIndex = 100;
            this.comboBoxStaff.Leave += new EventHandler(this.comboBoxStaff_Leave);
            this.comboBoxStaff.SelectedIndexChanged += new EventHandler(this.comboBoxStaff_SelectedIndexChanged);
            this.comboBoxStaff.TextChanged += new EventHandler(this.comboBoxStaff_TextChanged);
            this.label6.Location = new Point(0x109, 0x49);
            this.label6.Name = "label6";
            this.label6.Size = new Size(0x42, 0x17);
            this.label6.TabIndex = 5;
            this.label6.Text = "经手人";
            this.label6.TextAlign = ContentAlignment.MiddleCenter;
            this.buttonCancel.DialogResult = DialogResult.Cancel;
            this.buttonCancel.Location = new Point(0x1a5, 0xe7);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new Size(0x61, 0x17);
            this.buttonCancel.TabIndex = 150;
            this.buttonCancel.Text = "取消";
            this.buttonCancel.Click += new EventHandler(this.buttonCancel_Click);
            this.buttonSaveClose.Location = new Point(0x13f, 0xe7);
            this.buttonSaveClose.Name = "buttonSaveClose";
            this.buttonSaveClose.Size = new Size(0x61, 0x17);
            this.buttonSaveClose.TabIndex = 0x8c;
            this.buttonSaveClose.Text = "保存并退出";
            this.buttonSaveClose.Click += new EventHandler(this.buttonSaveClose_Click);
            this.groupBox1.Controls.Add(this.textBoxMemberID);
            this.groupBox1.Controls.Add(this.textBoxPresentIntegralID);
            this.groupBox1.Controls.Add(this.richTextBoxMemo);
            this.groupBox1.Controls.Add(this.label10);
            this.groupBox1.Controls.Add(this.buttonManagementStaff);
            this.groupBox1.Controls.Add(this.buttonCalc);
            this.groupBox1.Controls.Add(this.buttonNewPresentIntegralID);
            this.groupBox1.Controls.Add(this.buttonCheckPresentIntegralIDDup);
            this.groupBox1.Controls.Add(this.comboBoxStaff);
            this.groupBox1.Controls.Add(this.label6);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.dateTimePickerPresentIntegralDate);
            this.groupBox1.Controls.Add(this.buttonManagementMember);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.textBoxIntegral);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Location = new Point(15, 0x27);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(0x1f7, 180);
            this.groupBox1.TabIndex = 10;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "详细信息";
            this.textBoxMemberID.Location = new Point(0x57, 0x30);
            this.textBoxMemberID.Name = "textBoxMemberID";
            this.textBoxMemberID.Size = new Size(0x8f, 0x15);
            this.textBoxMemberID.TabIndex = 50;
            this.textBoxMemberID.Leave += new EventHandler(this.textBoxMemberID_Leave);
            this.textBoxMemberID.TextChanged += new EventHandler(this.textBoxMemberID_TextChanged);
            this.buttonPrintPreview.Location = new Point(0x73, 0xe7);
            this.buttonPrintPreview.Name = "buttonPrintPreview";
            this.buttonPrintPreview.Size = new Size(0x61, 0x17);
            this.buttonPrintPreview.TabIndex = 0x7e;
            this.buttonPrintPreview.Text = "打印预览";
            this.buttonPrintPreview.Click += new EventHandler(this.buttonPrintPreview_Click);
            this.buttonPrint.Location = new Point(13, 0xe7);
            this.buttonPrint.Name = "buttonPrint";
            this.buttonPrint.Size = new Size(0x61, 0x17);
            this.buttonPrint.TabIndex = 0x7c;
            this.buttonPrint.Text = "打印";
            this.buttonPrint.Click += new EventHandler(this.buttonPrint_Click);
            base.AutoScaleDimensions = new SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.CancelButton = this.buttonCancel;
            base.ClientSize = new Size(530, 0x10a);
            base.Controls.Add(this.buttonPrintPreview);
            base.Controls.Add(this.buttonPrint);
            base.Controls.Add(this.groupBox1);
            base.Controls.Add(this.buttonSaveNew);
            base.Controls.Add(this.label5);
            base.Controls.Add(this.buttonCancel);
            base.Controls.Add(this.buttonSaveClose);
            base.FormBorderStyle = FormBorderStyle.FixedDialog;
            base.Icon = (Icon)resources.GetObject("$this.Icon");
            base.KeyPreview = true;
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "FormInputPresentIntegral";
            base.ShowInTaskbar = false;
            base.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "新增会员赠送积分单";
            base.Activated += new EventHandler(this.FormInputPresentIntegral_Activated);
            base.FormClosing += new FormClosingEventHandler(this.FormInputPresentIntegral_FormClosing);
            base.KeyDown += new KeyEventHandler(this.FormInputPresentIntegral_KeyDown);
            base.Load += new EventHandler(this.FormInputPresentIntegral_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            base.ResumeLayout(false);
        }

        /// <summary>
        /// Reads the fields and turns placeholder texts into "". A blank points box becomes 0,
        /// although CheckData has already replaced a blank with 0.00. The current MemberAutoGrade
        /// setting is passed along. The parent list is updated and the new row selected only after
        /// the store reports success.
        /// </summary>
        private bool InsertPresentIntegralBaseInfo(ref string ErrorMessage)
        {
            bool blReturn = false;
            string PresentIntegralID = this.textBoxPresentIntegralID.Text.Trim();
            DateTime when = this.dateTimePickerPresentIntegralDate.Value;
            string MemberID = this.textBoxMemberID.Text.Trim();
            if ((MemberID == "- 请选择 -") || (MemberID == "- 请输入或选择 -"))
            {
                MemberID = "";
            }
            decimal MemberIntegralC = 0M;
            if (this.textBoxIntegral.Text.Trim() != "")
            {
                // decimal.Parse throws on text it can't read. Both save buttons and the closing
                // prompt run CheckData before reaching this point.
                MemberIntegralC = decimal.Parse(this.textBoxIntegral.Text.Trim());
            }
            string StaffName = this.comboBoxStaff.Text.Trim();
            if ((StaffName == "- 请选择 -") || (StaffName == "- 请输入或选择 -"))
            {
                StaffName = "";
            }
            string Memo = this.richTextBoxMemo.Text;
            if (FormMain.MemberIntegralPresent.Add(PresentIntegralID, when, MemberID, MemberIntegralC, StaffName, Memo, FormMain.SystemParameter.MemberAutoGrade, ref ErrorMessage))
            {
                this.ParentWindow.AddDS(PresentIntegralID);
                this.ParentWindow.SelectRow(PresentIntegralID);
                blReturn = true;
            }
            return blReturn;
        }

        /// <summary>
        /// Runs its body on the first activation only. Missing permissions disable the staff
        /// controls and the date picker. The action buttons stay off while staff and slip data load
        /// under a wait message. Edit mode fills the fields from the list row, and new mode
        /// pre-fills the user and a generated number.
        /// </summary>
        private void FormInputPresentIntegral_Activated(object sender, EventArgs e)
        {
            if (this.FirstActive)
            {
                this.FirstActive = false;
                if (!FormMain.currentSelectStaffPermission)
                {
                    this.buttonManagementStaff.Enabled = false;
                    this.comboBoxStaff.Enabled = false;
                }
                // Paints the freshly shown form before the wait message and the slower loads
                // start.
                this.Refresh();
                ClassLibraryCommon.ClassWaitMessage message = new ClassLibraryCommon.ClassWaitMessage("正在装载数据，请稍候......");
                message.Show();
                if (!FormMain.currentStaffModifyDatePermission)
                {
                    this.dateTimePickerPresentIntegralDate.Enabled = false;
                }
                this.EnableButtons(false);
                this.LoadStaffList();
                if (this.OperatingPresentIntegralID != "")
                {
                    this.Text = "修改会员赠送积分单";
                    this.ShowPresentIntegralBaseInfo();
                    this.EnableButtons(true);
                    // In edit mode the number is fixed: its box, the duplicate check, the
                    // generator and Save-and-New are all disabled.
                    this.textBoxPresentIntegralID.Enabled = false;
                    this.buttonCheckPresentIntegralIDDup.Enabled = false;
                    this.buttonNewPresentIntegralID.Enabled = false;
                    this.buttonSaveNew.Enabled = false;
                    // Showing the row's values fired the change handlers. Resetting here keeps an
                    // untouched slip from prompting on close.
                    this.DataModified = false;
                }
                else
                {
                    ClassUserInfo info = new ClassUserInfo(FormMain.SystemParameter.UserInfoString);
                    this.comboBoxStaff.Text = info.StaffName;
                    this.textBoxMemberID.Text = "";
                    // Calls the generator's click handler directly so a new slip starts with a
                    // number from the store.
                    this.buttonNewPresentIntegralID_Click(sender, e);
                    this.EnableButtons(true);
                    this.DataModified = false;
                }
                message.Hide();
                this.textBoxMemberID.Focus();
            }
        }

        /// <summary>
        /// Only runs the prompt when DataModified is set. Yes validates and saves, and any
        /// validation or save failure cancels the close so the user can correct it. No lets the
        /// form close without saving. Cancel keeps the form open.
        /// </summary>
        private void FormInputPresentIntegral_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (this.DataModified)
            {
                DialogResult result = MessageBox.Show(this, "数据尚未保存，是否保存对数据的修改？", "确认", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                switch (result)
                {
                    case DialogResult.Cancel:
                        e.Cancel = true;
                        break;

                    case DialogResult.Yes:
                        {
                            string ErrorMessage = this.CheckData();
                            if (ErrorMessage == "")
                            {
                                ClassLibraryCommon.ClassWaitMessage message = new ClassLibraryCommon.ClassWaitMessage("正在保存数据，请稍候......");
                                if (!this.SavePresentIntegralBaseInfo(ref ErrorMessage))
                                {
                                    ErrorMessage = ErrorMessage + "错误代码：0704231819。保存会员赠送积分单失败。\n";
                                    MessageBox.Show(this, ErrorMessage, "保存会员赠送积分单失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                    e.Cancel = true;
                                }
                                message.Hide();
                            }
                            else
                            {
                                MessageBox.Show(this, ErrorMessage, "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                e.Cancel = true;
                            }
                            break;
                        }
                }
            }
        }

        /// <summary>
        /// With KeyPreview on, the form sees Enter before the focused control. It is turned into a
        /// Tab key press, so Enter steps through the fields in TabIndex order.
        /// </summary>
        private void FormInputPresentIntegral_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                SendKeys.Send("{TAB}");
            }
        }

        private void FormInputPresentIntegral_Load(object sender, EventArgs e)
        {
            ClassLibraryCommon.ClassInterface.SetImeToHangul(base.Controls);
            base.KeyPreview = true;
        }

        /// <summary>
        /// A blank member number is not checked here. CheckData reports it when saving.
        /// </summary>
        private void textBoxMemberID_Leave(object sender, EventArgs e)
        {
            string MemberID = this.textBoxMemberID.Text.Trim();
            if (MemberID != "")
            {//选择了会员编号，对会员编号进行检查
                this.CheckMember(MemberID);
            }
        }

        /// <summary>
        /// Opens the member list modally in "选择" mode, then copies FormMain.ChoosedMemberID into
        /// the box. That assignment fires TextChanged and marks the data modified. Access follows
        /// whether the main member menu is enabled.
        /// </summary>
        private void buttonManagementMember_Click(object sender, EventArgs e)
        {
            if (FormMain.MenuMemberInfo.Enabled)
            {
                WindowsApplicationMain.Member.FormMemberBaseInfo MemberBaseInfo = new WindowsApplicationMain.Member.FormMemberBaseInfo("选择");
                MemberBaseInfo.MinimizeBox = false;
                MemberBaseInfo.WindowState = FormWindowState.Normal;
                MemberBaseInfo.StartPosition = FormStartPosition.CenterScreen;
                MemberBaseInfo.ShowDialog(this);

                this.textBoxMemberID.Text = FormMain.ChoosedMemberID;
            }
            else
            {
                MessageBox.Show(this, "您没有使用会员编号基本信息管理功能的权限。", "拒绝访问", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        
        }

        private void buttonManagementStaff_Click(object sender, EventArgs e)
        {
            if (FormMain.MenuStaffInfo.Enabled)
            {
                WindowsApplicationMain.StaffInfo.FormStaffInfo StaffInfo = new WindowsApplicationMain.StaffInfo.FormStaffInfo("选择");
                StaffInfo.MinimizeBox = false;
                StaffInfo.WindowState = FormWindowState.Normal;
                StaffInfo.StartPosition = FormStartPosition.CenterScreen;
                StaffInfo.ShowDialog(this);

                // Reloads the combo first so a staff member added inside the dialog is in the
                // list. Then FormMain.ChoosedStaffName selects that entry.
                this.LoadStaffList();
                this.ShowStaffInList(FormMain.ChoosedStaffName);
            }
            else
            {
                MessageBox.Show(this, "您没有使用员工基本信息管理功能的权限。", "权限不足", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// Matching ignores case and surrounding spaces; for example, " abc " matches "ABC". The
        /// first match wins. If nothing matches, the current selection and text are left as they
        /// are.
        /// </summary>
        private void ShowStaffInList(string StaffName)
        {
            for (int i = 0; i < this.comboBoxStaff.Items.Count; i++)
            {
                if (this.comboBoxStaff.Items[i].ToString().Trim().ToUpper() == StaffName.Trim().ToUpper())
                {
                    this.comboBoxStaff.SelectedIndex = i;
                    break;
                }
            }
        }

        private void LoadStaffList()
        {
            string ErrorMessage = "";
            // On a load failure the combo keeps its previous items, and the error is shown with
            // its code appended.
            if (FormMain.Staff.Load(ref ErrorMessage))
            {
                FormMain.Staff.FillComboBox(ref this.comboBoxStaff, 1);
            }
            else
            {
                ErrorMessage = ErrorMessage + "错误代码：0506021540。装载员工信息列表失败。\n";
                MessageBox.Show(this, ErrorMessage, "装载员工信息列表失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        private void richTextBoxMemo_TextChanged(object sender, EventArgs e)
        {
            this.DataModified = true;
        }

        /// <summary>
        /// Steps run in order: staff list maintenance, then the date override, then insert or
        /// update. A "用户取消恢复操作" result from UpdateList clears the error and lets the save continue.
        /// Any other failure appends a code and skips the save. DataModified is cleared only when
        /// the slip was actually stored.
        /// </summary>
        private bool SavePresentIntegralBaseInfo(ref string ErrorMessage)
        {
            bool blSaveSucceeded = false;
            bool CheckStaffListSucceeded = true;
            if (!FormMain.Staff.UpdateList(ref this.comboBoxStaff, ref ErrorMessage))
            {
                if (ErrorMessage.IndexOf("用户取消恢复操作") >= 0)
                {
                    ErrorMessage = "";
                }
                else
                {
                    ErrorMessage = ErrorMessage + "错误代码：0610080940。自动维护员工信息列表失败。\n";
                    CheckStaffListSucceeded = false;
                }
            }
           
            string PresentIntegralID = this.textBoxPresentIntegralID.Text.Trim();
            if (!FormMain.currentStaffModifyDatePermission)
            {
                // Without date permission, the stored date is the server's current time. It
                // replaces the picker value just before saving.
                this.dateTimePickerPresentIntegralDate.Value = FormMain.GetServerDateTime();
            }
            if (CheckStaffListSucceeded)
            {
                if (this.OperatingPresentIntegralID == "")
                {
                    if (this.InsertPresentIntegralBaseInfo(ref ErrorMessage))
                    {
                        blSaveSucceeded = true;
                        // Remembers the member just saved so a later update from this window
                        // passes it as the previous member.
                        this.OldMemberID = this.textBoxMemberID.Text.Trim();
                    }
                }
                else if (this.UpdatePresentIntegralBaseInfo(ref ErrorMessage))
                {
                    blSaveSucceeded = true;
                    this.OldMemberID = this.textBoxMemberID.Text.Trim();
                }
            }
            if (blSaveSucceeded)
            {
                this.DataModified = false;
            }
            return blSaveSucceeded;
        }

        private void textBoxMemberID_TextChanged(object sender, EventArgs e)
        {
            this.DataModified = true;
        }

        private void textBoxMoney_TextChanged(object sender, EventArgs e)
        {
            this.DataModified = true;
        }

        /// <summary>
        /// Returns true only when the lookup succeeded and found the number. A lookup error is
        /// shown here and reported as "not a duplicate", so CheckData adds no duplicate message for
        /// it.
        /// </summary>
        private bool PresentIntegralIDDuplicate(string PresentIntegralID)
        {
            string ErrorMessage = "";
            bool blHaveExist = FormMain.MemberIntegralPresent.MemberIntegralPresentIDExist(PresentIntegralID, ref ErrorMessage);
            if (ErrorMessage != "")
            {// 判断指定编号的会员赠送积分信息存在性失败
                blHaveExist = false;
                ErrorMessage = ErrorMessage + "错误代码：0704241826。检查赠送积分单编号失败。\n";
                MessageBox.Show(this, ErrorMessage, "检查赠送积分单编号失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            return blHaveExist;
        }

        private void textBoxPresentIntegralID_TextChanged(object sender, EventArgs e)
        {
            this.DataModified = true;
        }

        /// <summary>
        /// The generated number goes straight into the box. An empty result is treated as failure,
        /// and the store's error text is shown. Assigning the text fires TextChanged, which is why
        /// Activated and Save-and-New reset DataModified afterwards.
        /// </summary>
        private void buttonNewPresentIntegralID_Click(object sender, EventArgs e)
        {
            string ErrorMessage = "";
            ClassLibraryCommon.ClassWaitMessage message = new ClassLibraryCommon.ClassWaitMessage("正在生成数据，请稍候......");
            message.Show();
            string PresentIntegralID = FormMain.MemberIntegralPresent.GetNewMemberIntegralPresentID(ref ErrorMessage);
            message.Hide();
            this.textBoxPresentIntegralID.Text = PresentIntegralID;
            if (this.textBoxPresentIntegralID.Text == "")
            {
                MessageBox.Show(this, ErrorMessage, "自动生成赠送积分单编号失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                this.textBoxPresentIntegralID.Focus();
            }
        }

        private void buttonPrint_Click(object sender, EventArgs e)
        {
            // The report is rebuilt from the current fields each time, so the printout reflects
            // the screen even if the slip has not been saved.
            this.generateReport();

            ClassLibraryCommon.PrintReport printer = new ClassLibraryCommon.PrintReport();
            printer.printReport(this.frmMemberIntegralDPrint.reportViewer.LocalReport, (byte)1);        
        }


        private void buttonPrintPreview_Click(object sender, EventArgs e)
        {
            this.generateReport();
            // The preview form is shown modally. A fresh instance is created by generateReport on
            // each click.
            this.frmMemberIntegralDPrint.ShowDialog();
        }

        /// <summary>
        /// Validates, saves, then closes. The save cleared DataModified, so the FormClosing prompt
        /// does not appear. On failure the form stays open with the error and its code.
        /// </summary>
        private void buttonSaveClose_Click(object sender, EventArgs e)
        {
            string ErrorMessage = this.CheckData();
            if (ErrorMessage == "")
            {
                ClassLibraryCommon.ClassWaitMessage message = new ClassLibraryCommon.ClassWaitMessage("正在保存数据，请稍候......");
                message.Show();
                if (this.SavePresentIntegralBaseInfo(ref ErrorMessage))
                {
                    message.Hide();
                    base.Close();
                }
                else
                {
                    message.Hide();
                    ErrorMessage = ErrorMessage + "错误代码：0506021545。保存会员赠送积分单失败。\n";
                    MessageBox.Show(this, ErrorMessage, "保存会员赠送积分单失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            else
            {
                MessageBox.Show(this, ErrorMessage, "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// After a successful save, the form stays in insert mode. It clears the fields, fetches
        /// the next generated number, then resets DataModified, because those resets fired the
        /// change handlers.
        /// </summary>
        private void buttonSaveNew_Click(object sender, EventArgs e)
        {
            string ErrorMessage = this.CheckData();
            if (ErrorMessage == "")
            {
                ClassLibraryCommon.ClassWaitMessage message = new ClassLibraryCommon.ClassWaitMessage("正在保存数据，请稍候......");
                if (this.SavePresentIntegralBaseInfo(ref ErrorMessage))
                {
                    message.Hide();
                    this.ClearInfo();
                    this.buttonNewPresentIntegralID_Click(sender, e);
                    this.DataModified = false;
                }
                else
                {
                    message.Hide();
                    ErrorMessage = ErrorMessage + "错误代码：0506021544。保存会员赠送积分单失败。\n";
                    MessageBox.Show(this, ErrorMessage, "保存会员赠送积分单失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            else
            {
                MessageBox.Show(this, ErrorMessage, "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// Mirrors the insert path but calls Update with OldMemberID as well. The slip number is
        /// passed to UpdateDS twice, since in edit mode the number box is disabled and cannot
        /// differ from the stored one.
        /// </summary>
        private bool UpdatePresentIntegralBaseInfo(ref string ErrorMessage)
        {
            bool blSaveSucceeded = false;
            string PresentIntegralID = this.textBoxPresentIntegralID.Text.Trim();
            DateTime when = this.dateTimePickerPresentIntegralDate.Value;
            string MemberID = this.textBoxMemberID.Text.Trim();
            if ((MemberID == "- 请选择 -") || (MemberID == "- 请输入或选择 -"))
            {
                MemberID = "";
            }
            decimal MemberIntegralC = 0M;
            if (this.textBoxIntegral.Text.Trim() != "")
            {
                MemberIntegralC = decimal.Parse(this.textBoxIntegral.Text.Trim());
            }
            string StaffName = this.comboBoxStaff.Text.Trim();
            if ((StaffName == "- 请选择 -") || (StaffName == "- 请输入或选择 -"))
            {
                StaffName = "";
            }
            string Memo = this.richTextBoxMemo.Text;
            if (FormMain.MemberIntegralPresent.Update(PresentIntegralID, when, MemberID, this.OldMemberID, MemberIntegralC, StaffName, Memo, FormMain.SystemParameter.MemberAutoGrade, ref ErrorMessage))
            {
                this.ParentWindow.UpdateDS(PresentIntegralID, PresentIntegralID, when, MemberID, MemberIntegralC, StaffName, Memo);
                this.ParentWindow.SelectRow(PresentIntegralID);
                blSaveSucceeded = true;
            }
            return blSaveSucceeded;
        }

        /// <summary>
        /// Copies the row at OperatingPresentIntegralRow into the controls by column name. It
        /// records the loaded member as OldMemberID for the first update.
        /// </summary>
        private void ShowPresentIntegralBaseInfo()
        {
            this.textBoxPresentIntegralID.Text = FormMain.MemberIntegralPresent.MemberIntegralPresentListDS.Tables[0].Rows[this.OperatingPresentIntegralRow]["赠送积分单编号"].ToString();
            // The cell text goes through DateTime.Parse, which reads it with the current culture.
            this.dateTimePickerPresentIntegralDate.Value = DateTime.Parse(FormMain.MemberIntegralPresent.MemberIntegralPresentListDS.Tables[0].Rows[this.OperatingPresentIntegralRow]["赠送日期"].ToString());
            string MemberID = FormMain.MemberIntegralPresent.MemberIntegralPresentListDS.Tables[0].Rows[this.OperatingPresentIntegralRow]["会员编号"].ToString();
            this.textBoxMemberID.Text = MemberID;
            this.OldMemberID = MemberID;
            string MemberIntegralC = FormMain.MemberIntegralPresent.MemberIntegralPresentListDS.Tables[0].Rows[this.OperatingPresentIntegralRow]["赠送积分"].ToString();
            if (ClassLibraryCommon.ClassData.IsValidNumber(MemberIntegralC))
            {
                // Example: "12.500000" parses to 12.5 and is shown as "12.5". The pattern keeps up
                // to seven decimals and drops trailing zeros. Text that IsValidNumber rejects is
                // shown as it is.
                MemberIntegralC = decimal.Parse(MemberIntegralC).ToString("0.#######");
            }
            this.textBoxIntegral.Text = MemberIntegralC;
            // Uses ClassData.SetText to put the stored handler name into the staff combo.
            ClassLibraryCommon.ClassData.SetText(ref this.comboBoxStaff, FormMain.MemberIntegralPresent.MemberIntegralPresentListDS.Tables[0].Rows[this.OperatingPresentIntegralRow]["经手人"].ToString());
            this.richTextBoxMemo.Text = FormMain.MemberIntegralPresent.MemberIntegralPresentListDS.Tables[0].Rows[this.OperatingPresentIntegralRow]["说明"].ToString();
        }
    }
}
