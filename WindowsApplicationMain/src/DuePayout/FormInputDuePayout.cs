/*
 * Lets the user enter a new payout slip for a vendor, or edit an existing one, and save, print or
 * preview it. A constructor records the slip ID and row, and optionally a vendor name and amount
 * to preselect. On the first activation the form loads the shared staff, vendor and account lists
 * from FormMain. It then either shows the stored row (edit mode, non-empty ID) or fills in
 * defaults and a fresh ID (new mode). Saving runs CheckData, then SaveDuePayoutBaseInfo, which
 * inserts or updates through FormMain.DuePayout and refreshes the parent window's list. Change
 * handlers set DataModified, and loads and saves clear it; FormClosing uses it to decide whether
 * to offer saving.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Data.OleDb;
using System.Data;

using WindowsApplicationMain.BargainerInfo;
using WindowsApplicationMain.StaffInfo;
using WindowsApplicationMain.AccountInfo;

namespace WindowsApplicationMain.DuePayout
{
	/// <summary>
	/// 输入应付款付款单的窗口。
	/// </summary>
    public class FormInputDuePayout : System.Windows.Forms.Form
    {
        /// <summary>
        /// 标志是否是第一次激活窗口。
        /// </summary>
		private bool FirstActive = true;

        /// <summary>
        /// 当前正在处理的应付款付款单编号。
        /// </summary>
        private string OperatingDuePayoutID = "";

        /// <summary>
        /// 当前正在处理的应付款付款单对应的行的序号。
        /// </summary>
		private int OperatingDuePayoutRow = -1;

        /// <summary>
        /// 数据是否被修改过。
        /// </summary>
        private bool DataModified = false;

        /// <summary>
        /// 父窗口。
        /// </summary>
        private FormDuePayout ParentWindow;

        /// <summary>
        /// 自动选取的收款单位名称。
        /// </summary>
        private string AutoSelectBargainerName = "";
        /// <summary>
        /// 是否使用自动选取模式。
        /// </summary>
        private bool AutoSelectMode = false;
        /// <summary>
        /// 自动选取的收款金额。
        /// </summary>
        private decimal AutoSelectMoney = 0;

		private Button btPrint;
		private Button btPrintpreview;
		/// <summary>
		/// Rebuilt by generateFrmYFKFKD on every print or preview click, so it always holds the
		/// report form built from the control values at the last click.
		/// </summary>
		private Report.TALREFENReport.WinForm.FrmYFKFKDPrint frmYFKFKDPrint;
		private System.ComponentModel.IContainer components;
        private DateTimePicker dateTimePickerPayoutDate;
        private Label label1;
        private TextBox textBoxPayoutID;
        private Button buttonCheckPayoutIDDup;
        private Button buttonNewPayoutID;
        private Label label2;
        public TextBox textBoxMoney;
        private Label label4;
        private Label label7;
        private ComboBox comboBoxAccount;
        public TextBox textBoxAbstract;
        private Label label9;
        private Button buttonSaveClose;
        private Button buttonCancel;
        private Button buttonSaveNew;
        private GroupBox groupBox2;
        private ComboBox comboBoxStaff;
        private Label label6;
        private Label label3;
        private Label label5;
        private GroupBox groupBox1;
        private ComboBox comboBoxBargainer;
        private Button buttonManagementVendor;
        private Button buttonManagementStaff;
        private Button buttonManagmentAccount;
        private Button buttonCalc;
        /// <summary>
        /// 构造函数。
        /// </summary>
        /// <param name="FOP">父窗口是FormDuePayout。</param>
        /// <param name="DuePayoutID">应付款付款单编号。</param>
        /// <param name="DuePayoutRow">应付款付款单对应的行的序号。</param>
        public FormInputDuePayout(FormDuePayout FOP, string DuePayoutID, int DuePayoutRow)
        {
            // 中文：第一步添加用户界面部分控件的初始化代码。
            InitializeComponent();
            
            // 给模块变量赋值。
            ParentWindow = FOP;
            // An empty DuePayoutID makes the first activation take new mode. A non-empty one takes
            // edit mode, where DuePayoutRow indexes the row of FormMain.DuePayout.DuePayoutListDS
            // table 0 to display.
            OperatingDuePayoutID = DuePayoutID;
            OperatingDuePayoutRow = DuePayoutRow;
        }

        /// <summary>
        /// 构造函数。
        /// </summary>
        /// <param name="FOP">父窗口是FormDuePayout。</param>
        /// <param name="DuePayoutID">应付款付款单编号。</param>
        /// <param name="DuePayoutRow">应付款付款单对应的行的序号。</param>
        /// <param name="bargainerName">收款单位名称。</param>
        /// <param name="money">收款金额。如果当前模式是自动选取模式，那么收款金额会被自动选取。</param>
        public FormInputDuePayout(FormDuePayout FOP, string DuePayoutID, int DuePayoutRow, string bargainerName, decimal money)
        {
            // 中文：第一步添加用户界面部分控件的初始化代码。
            InitializeComponent();

            // 给模块变量赋值。
            ParentWindow = FOP;
            OperatingDuePayoutID = DuePayoutID;
            OperatingDuePayoutRow = DuePayoutRow;
            // These values only take effect in new mode; with a non-empty DuePayoutID the first
            // activation takes the edit branch and never reads them.
            AutoSelectBargainerName = bargainerName;
            AutoSelectMoney = money;
            AutoSelectMode = true;
        }

        //当窗口装载时执行的操作。
        private void FormInputDuePayout_Load(object sender, System.EventArgs e)
        {
            ClassLibraryCommon.ClassInterface.SetImeToHangul(this.Controls);
            // The form must see key presses before the focused control does, so that
            // FormInputDuePayout_KeyDown can turn Enter into Tab.
            KeyPreview = true;
            this.Refresh();
        }


        //当窗口第一次被激活时，也就是整个窗口完全被装载完毕后执行的操作。
        private void FormInputDuePayout_Activated(object sender, System.EventArgs e)
        {
            // Activated also fires each time the form regains focus, for example after one of the
            // modal management dialogs closes. The flag keeps list loading and mode setup to the
            // first time; without it, user input would be overwritten and the lists reloaded on
            // every return.
            if(FirstActive)
            {
                FirstActive = false;

                // 根据当前用户的权限设置本窗口内的控件的可用性。
                if(!FormMain.currentSelectStaffPermission)
                {
                    // 不具备使用员工基本信息管理功能的权限。
                    buttonManagementStaff.Enabled = false;
                    // The handler box is locked too, so a user without staff permission keeps
                    // whatever default is set below (the current operator's name in new mode).
                    comboBoxStaff.Enabled = false;
                }

                this.Refresh();
                ClassLibraryCommon.ClassWaitMessage wm = new ClassLibraryCommon.ClassWaitMessage("正在装载数据，请稍候......");
                wm.Show();
                // Locking the picker is only half of the date rule; SaveDuePayoutBaseInfo also
                // overwrites the date with server time for these users.
                if(!FormMain.currentStaffModifyDatePermission)
                {
                    // 不具备修改日期权限。
                    dateTimePickerPayoutDate.Enabled = false;
                }



                // The seven action buttons stay off while the lists load. They are turned back on
                // after the wait message hides even if a load failed, since load failures only
                // show a message.
                EnableButtons(false);

                // 装载员工信息列表。
                LoadStaffList();

                // 装载供货商信息列表。
                LoadVendorList();

                // 装载资金账户信息列表。
                LoadAccountList();

                // 装载基本数据完毕。
                wm.Hide();
                EnableButtons(true);

                // The mode follows only from OperatingDuePayoutID: non-empty means edit, empty
                // means new.
                if(OperatingDuePayoutID != "")
                {
                    //修改模式。
                    this.Text = "修改应付款付款单";

                    // Filling the controls fires their TextChanged and ValueChanged handlers,
                    // which set DataModified; that is why the flag is cleared again below.
                    ShowDuePayoutBaseInfo();

                    // In edit mode the ID text is the key passed to Update, so editing it,
                    // checking it, generating a new one and save-and-new are all disabled.
                    textBoxPayoutID.Enabled = false;
                    buttonCheckPayoutIDDup.Enabled = false;
                    buttonNewPayoutID.Enabled = false;
                    buttonSaveNew.Enabled = false;
                    DataModified = false;
                    comboBoxBargainer.Focus();
                }
                else 
                {
                    //如果是新增模式，把当前操作员添加为默认的经手人。
                    ClassLibraryUserInfo.ClassUserInfo u = new ClassLibraryUserInfo.ClassUserInfo(FormMain.SystemParameter.UserInfoString);
                    // The logged-in operator, parsed from SystemParameter.UserInfoString, becomes
                    // the default handler.
                    comboBoxStaff.Text = u.StaffName;

                    //新增模式。
                    comboBoxBargainer.Text = " 一般往来单位";

                    // Index 0 is the "- 请选择 -" entry, so the user must pick a real account before
                    // CheckData passes.
                    comboBoxAccount.SelectedIndex = 0;

                    // 生成一个新的关于付款单的唯一的字符串编号。
                    buttonNewPayoutID_Click(sender,e);
                    // Setting the default texts and generating an ID fired the change handlers;
                    // clearing the flag keeps an untouched new form from prompting on close.
                    DataModified = false;

                    //如果当前模式是自动选取模式，预先选取供货商和付款金额。
                    if(AutoSelectMode)
                    {
                        // The match is trimmed and case-insensitive. If no item matches, the
                        // vendor box keeps the " 一般往来单位" default set above.
                        ShowVendorInList(AutoSelectBargainerName);
                        // The amount is shown with two decimals; for example 1234.5 becomes
                        // "1234.50", using the current culture's decimal separator.
                        textBoxMoney.Text = AutoSelectMoney.ToString("0.00");
                        // Vendor and amount are already filled, so input starts at the payment
                        // account.
                        comboBoxAccount.Focus();
                    }
                    else
                    {
                        comboBoxBargainer.Focus();
                    }
                }
            }
        }

        // 窗口装载完毕后，使窗体上的几个按钮不可用，直到数据装载完毕。
        private void EnableButtons(bool State)
        {
            // Only these seven buttons are toggled; the three "..." management buttons and the
            // calculator button stay as they are.
            buttonCheckPayoutIDDup.Enabled = State;
            buttonNewPayoutID.Enabled = State;
            buttonSaveNew.Enabled = State;
            buttonSaveClose.Enabled = State;
            buttonCancel.Enabled = State;
			btPrint.Enabled = State;
			btPrintpreview.Enabled = State;
        }

        //得到包括“- 请选择 -”这一项的全部员工信息短列表，并显示在经手人下拉列表框中。
        private void LoadStaffList()
        {
            string ErrorMessage = "";
            // FormMain.Staff is shared across the application. Load reports failure through its
            // return value and appends its reason to ErrorMessage.
            bool HasStaffData = FormMain.Staff.Load(ref ErrorMessage);
            if(HasStaffData == true)
            {
                FormMain.Staff.FillComboBox(ref comboBoxStaff, 1);
            }
            else
            {
                // The form's own error code is appended to the loader's text. The form then
                // carries on with whatever the combo box already held.
                ErrorMessage += "错误代码：0506261032。装载员工信息列表失败。\n";
                MessageBox.Show(this,ErrorMessage,"装载员工信息列表失败",MessageBoxButtons.OK,MessageBoxIcon.Information);
            }
        }
            
        //得到包括“- 请选择 -”这一项的全部供货商信息短列表，并显示在业务往来单位下拉列表框中。
        private void LoadVendorList()
        {
            string ErrorMessage = "";
            // Reloads the shared bargainer list with the filter arguments shown; FillComboBox then
            // copies it into the vendor box.
            bool HasVendorData = FormMain.Bargainer.Load("是", "%", "%", "%", ref ErrorMessage);
            if(HasVendorData == true)
            {
                FormMain.Bargainer.FillComboBox(ref comboBoxBargainer, 1);
            }
            else
            {
                ErrorMessage += "错误代码：0506261030。装载供货商信息列表失败。\n";
                MessageBox.Show(this,ErrorMessage,"装载供货商信息列表失败",MessageBoxButtons.OK,MessageBoxIcon.Information);
            }
        }

        //得到包括“- 请选择 -”这一项的资金账户短列表，并显示在付款账户下拉列表框中。
        private void LoadAccountList()
        {
            string ErrorMessage = "";
            bool HasAccountData = FormMain.Account.Load(ref ErrorMessage);
            if(HasAccountData == true)
            {
                // Unlike the staff and vendor lists, the account fill takes no index argument.
                FormMain.Account.FillComboBox(ref comboBoxAccount);
            }
            else
            {
                ErrorMessage += "错误代码：0506261031。装载资金账户信息列表失败。\n";
                MessageBox.Show(this,ErrorMessage,"装载资金账户信息列表失败",MessageBoxButtons.OK,MessageBoxIcon.Information);
            }
        }


        /// <summary>
        /// Checks run in order: the ID must be non-empty, then no longer than 20 characters, then
        /// absent from the stored slips. Each failure shows its own message and returns focus to
        /// the ID box.
        /// </summary>
        private void buttonCheckPayoutIDDup_Click(object sender, System.EventArgs e)
        {
            string ErrorMessage = ""; 
            string PayoutID = textBoxPayoutID.Text.Trim(); 

            if(PayoutID != "")
            {
                // On failure CheckStringLength appends its reason to ErrorMessage, and that text
                // is what the "付款单编号无效" box shows.
                bool len = ClassLibraryCommon.ClassData.CheckStringLength(PayoutID,20,"付款单编号",ref ErrorMessage);
                if(len == true)
                {
                    bool PayoutIDDup = FormMain.DuePayout.DuePayoutIDExist(PayoutID,ref ErrorMessage);
                    // Non-empty text after DuePayoutIDExist means the lookup itself failed. In
                    // that case its boolean is not trusted, and the error text is shown instead of
                    // a duplicate verdict.
                    if(ErrorMessage == "")
                    {
                        if(PayoutIDDup == true)
                        {
                            MessageBox.Show(this,"付款单编号 “" + PayoutID + "” 已经存在，请重新输入一个付款单编号，或让系统自动生成一个付款单编号。","付款单编号重复",MessageBoxButtons.OK,MessageBoxIcon.Information);
                            textBoxPayoutID.SelectAll();
                            textBoxPayoutID.Focus();
                        }
                        else
                        {
                            MessageBox.Show(this,"付款单编号 “" + PayoutID + "” 有效，您可以输入付款单的其它信息了。","付款单编号有效",MessageBoxButtons.OK,MessageBoxIcon.Information);
                        }
                    }
                    else
                    {
                        MessageBox.Show(this,ErrorMessage,"检查付款单编号失败",MessageBoxButtons.OK,MessageBoxIcon.Information);
                        textBoxPayoutID.SelectAll();
                        textBoxPayoutID.Focus();
                    }
                }
                else
                {
                    MessageBox.Show(this,ErrorMessage,"付款单编号无效",MessageBoxButtons.OK,MessageBoxIcon.Information);
                    textBoxPayoutID.SelectAll();
                    textBoxPayoutID.Focus();
                }
            }
            else
            {
                MessageBox.Show(this,"“付款单编号”不能为空，请输入付款单编号。","检查付款单编号是否重复失败",MessageBoxButtons.OK,MessageBoxIcon.Information);
                textBoxPayoutID.Focus();
            }
        }

        private void buttonNewPayoutID_Click(object sender, System.EventArgs e)
        {
            string ErrorMessage = "";

            // The wait message covers the ID lookup, which can take a moment.
            ClassLibraryCommon.ClassWaitMessage wm = new ClassLibraryCommon.ClassWaitMessage("正在生成数据，请稍候......");
            wm.Show();

            // 生成唯一的字符串ID。
            string RetrieveValue = FormMain.DuePayout.GetNewDuePayoutID(ref ErrorMessage);

            wm.Hide();

            // An empty return from GetNewDuePayoutID is the failure signal. The error text is then
            // shown and focus returns to the ID box so an ID can be typed by hand.
            textBoxPayoutID.Text = RetrieveValue;

            if(textBoxPayoutID.Text == "")
            {
                MessageBox.Show(this,ErrorMessage,"自动生成付款单编号失败",MessageBoxButtons.OK,MessageBoxIcon.Information);
                textBoxPayoutID.Focus();
            }
            else
            {
                dateTimePickerPayoutDate.Focus();
            }
        }

        /// <summary>
        /// Only reachable in new mode, because the button is disabled in edit mode. On success the
        /// form stays open, cleared and holding a fresh ID, ready for the next slip.
        /// </summary>
        private void buttonSaveNew_Click(object sender, System.EventArgs e)
        {
            string ErrorMessage = CheckData();
            if(ErrorMessage == "")
            {
                ClassLibraryCommon.ClassWaitMessage wm = new ClassLibraryCommon.ClassWaitMessage("正在保存数据，请稍候......");

                bool SaveAccountBaseInfoSuccess = SaveDuePayoutBaseInfo(ref ErrorMessage);
                if(SaveAccountBaseInfoSuccess)
                {
                    wm.Hide();
                    
                    // ClearInfo empties the ID box, so it must run before the next ID is
                    // generated, not after.
                    ClearInfo();
                    
                    //生成下一个单据的编号。
                    buttonNewPayoutID_Click(sender,e);
                    
                    dateTimePickerPayoutDate.Focus();
                    // ClearInfo and the new ID both fire change handlers, so the flag is cleared
                    // last.
                    DataModified = false;
                    return;
                }
                else
                {
                    wm.Hide();

                    ErrorMessage += "错误代码：0506261040。保存付款单失败。\n";
                    MessageBox.Show(this,ErrorMessage,"保存付款单失败",MessageBoxButtons.OK,MessageBoxIcon.Information);
                    return;
                }
            }
            else
            {
                MessageBox.Show(this,ErrorMessage,"提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// On success the form closes. SaveDuePayoutBaseInfo has already cleared DataModified, so
        /// FormClosing raises no save prompt.
        /// </summary>
        private void buttonSaveClose_Click(object sender, System.EventArgs e)
        {
            string ErrorMessage = CheckData();
            if(ErrorMessage == "")
            {
                ClassLibraryCommon.ClassWaitMessage wm = new ClassLibraryCommon.ClassWaitMessage("正在保存数据，请稍候......");
                wm.Show();

                bool SaveAccountBaseInfoSuccess = SaveDuePayoutBaseInfo(ref ErrorMessage);
                if(SaveAccountBaseInfoSuccess)
                {
                    wm.Hide();
                    Close();
                    return;
                }
                else
                {
                    wm.Hide();
                    ErrorMessage += "错误代码：0506261042。保存付款单失败。\n";
                    MessageBox.Show(this,ErrorMessage,"保存付款单失败",MessageBoxButtons.OK,MessageBoxIcon.Information);
                    return;
                }
            }
            else
            {
                MessageBox.Show(this,ErrorMessage,"提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
            }
        }

        //在新增付款单模式下保存数据后，将窗口的数据输入区清空。
        private void ClearInfo()
        {
            // The ID is emptied here and refilled by the caller with a newly generated one.
            textBoxPayoutID.Text = "";
           
            //付款账户置为“- 请选择 -”这一项。
            comboBoxAccount.SelectedIndex = 0;
            //供货商置为“- 请选择 -”这一项。
            comboBoxBargainer.SelectedIndex = 0;

            //把当前操作员添加为默认的经手人。
            ClassLibraryUserInfo.ClassUserInfo u = new ClassLibraryUserInfo.ClassUserInfo(FormMain.SystemParameter.UserInfoString);
            comboBoxStaff.Text = u.StaffName;

            textBoxMoney.Text = "";
            textBoxAbstract.Text = "";
        }

        private void buttonCancel_Click(object sender, System.EventArgs e)
        {
            // Esc also reaches this handler, because the form's CancelButton is this button.
            // Focusing it first makes ActiveControl the cancel button, which comboBoxStaff_Leave
            // checks to skip staff validation. Close still goes through FormClosing, which offers
            // to save unsaved changes.
            buttonCancel.Focus();
            Close();
        }


        //保存时检查四个下拉列表框的内容和一个可输入的长度是否合法：
        //1.选项不能为“- 请选择 -”；
        //2.长度不能超过规定值；
        //返回“”代表检查合法；返回有内容的字符串代表检查不合法。
        private string CheckData()
        {
            // Each failed check appends one line under this header. If nothing was appended the
            // result becomes "" at the end. For example, a zero amount alone returns the header
            // followed by "“付款金额”不能为零。\n".
            string ErrorMessage = "请检查以下项目：" + "\n";
               
            bool CheckLengthPayoutID = ClassLibraryCommon.ClassData.CheckStringLength(textBoxPayoutID.Text,20,"付款单编号",ref ErrorMessage);
            // The length check runs in both modes, but the empty and duplicate checks run only in
            // new mode; in edit mode the ID box is disabled.
            if(CheckLengthPayoutID == true && OperatingDuePayoutID == "")
            {
                if(textBoxPayoutID.Text != "")
                {
                    // If the lookup fails, PayoutIDDuplicate shows its own message and returns
                    // false, so the failure does not add a line here.
                    bool payoutIDDup = PayoutIDDuplicate(textBoxPayoutID.Text);
                    if(payoutIDDup == true)
                    {
                        ErrorMessage = ErrorMessage + "付款单编号 “" + textBoxPayoutID.Text + "” 已经存在。" + "\n";
                    }
                }
                else
                {
                    ErrorMessage += "“付款单编号”不能为空。" + "\n";
                }
            }


            // The placeholder texts count as empty. Non-empty text that matches no list item
            // (SelectedIndex below 0) counts as an unknown vendor; comboBoxBargainer_Leave
            // normally resolves typed codes before this point.
            if(comboBoxBargainer.Text.Trim() == "" || comboBoxBargainer.Text.Trim() == "- 请选择 -" || comboBoxBargainer.Text.Trim() == "- 请输入或选择 -")
            {
                ErrorMessage += "“供货商”不能为空。" + "\n";
            }
            else if(comboBoxBargainer.SelectedIndex < 0)
            { 
                ErrorMessage += "“供货商”不存在。" + "\n";
            }

            if(textBoxMoney.Text.Trim() == "")
            {
                // An empty amount is written back as "0.00". It then fails the zero test below, so
                // the user sees the "不能为零" line rather than the format line. Writing it also fires
                // textBoxMoney_TextChanged.
                textBoxMoney.Text = "0.00";
            }
            // IsValidNumber runs first, so Convert.ToDecimal only receives text that passed
            // validation.
            if(ClassLibraryCommon.ClassData.IsValidNumber(textBoxMoney.Text.Trim()))
            {
                decimal RetrieveDecimalValue = Convert.ToDecimal(textBoxMoney.Text.Trim());
                if(RetrieveDecimalValue == 0)
                {
                    ErrorMessage += "“付款金额”不能为零。" + "\n";
                }
            }
            else
            {
                ErrorMessage += "“付款金额”必须是不大于14位的数字（不含正负号和小数点，小数点后最多支持6位）。" + "\n";
            }

            // The account box is a DropDownList, so its text is always an item; in practice only
            // the placeholder or an empty list fails here.
            if(comboBoxAccount.Text.Trim() == "" || comboBoxAccount.Text.Trim() == "- 请选择 -")
            {
                ErrorMessage += "“付款账户”不能为空。" + "\n";
            }
            
            // The return values of these length checks are ignored; each one only appends a line
            // on failure.
            ClassLibraryCommon.ClassData.CheckStringLength(comboBoxAccount.Text.Trim(),20,"支出账户",ref ErrorMessage);

            //“摘要”可以没有内容，只有有内容时才判断其长度不能够超过规定值。
            ClassLibraryCommon.ClassData.CheckStringLength(textBoxAbstract.Text,200,"摘要",ref ErrorMessage);
            // Length limits in force: ID 20, account 20, summary 200, vendor 100, handler 20.
            ClassLibraryCommon.ClassData.CheckStringLength(comboBoxBargainer.Text.Trim(),100,"供货商",ref ErrorMessage);
            ClassLibraryCommon.ClassData.CheckStringLength(comboBoxStaff.Text.Trim(),20,"经手人",ref ErrorMessage);


            // An unchanged header means every check passed.
            if(ErrorMessage == "请检查以下项目：" + "\n")
            {
                ErrorMessage = "";
            }
            
            return ErrorMessage;
        }

        /// <summary>
        /// Wraps DuePayoutIDExist for CheckData. On a lookup error it shows its own message and
        /// returns false.
        /// </summary>
        private bool PayoutIDDuplicate(string PayoutID)
        {
            string ErrorMessage = "";

            bool PayoutIDDup = FormMain.DuePayout.DuePayoutIDExist(PayoutID,ref ErrorMessage);
            
            if(ErrorMessage != "")
            {
                PayoutIDDup = false;
                ErrorMessage += "错误代码：0506261046。检查付款单编号失败。\n";
                MessageBox.Show(this,ErrorMessage,"检查付款单编号失败",MessageBoxButtons.OK,MessageBoxIcon.Information);
            }
            
            return PayoutIDDup;
        }

        private bool SaveDuePayoutBaseInfo(ref string ErrorMessage)
        {
            bool Success = false;
            
            // The handler list is checked first. If that fails nothing is written, and the caller
            // appends its own error code to the returned ErrorMessage.
            bool success1 = FormMain.Staff.CheckAndMaintenanceList(ref comboBoxStaff,ref ErrorMessage);
            if(success1)
            {
                //如果当前操作员不具备修改日期权限的话，强制日期为服务器日期。
                if(!FormMain.currentStaffModifyDatePermission)
                {
                    // For users without date permission, the saved date is server time at the
                    // moment of saving, not when the form opened.
                    dateTimePickerPayoutDate.Value = FormMain.GetServerDateTime();
                }

                // OperatingDuePayoutID never changes after construction. After save-and-new it is
                // still empty, so every later save from the same form is another insert.
                if(OperatingDuePayoutID == "")
                {
                    bool success2 = InsertDuePayoutBaseInfo(ref ErrorMessage);
                    if(success2)
                    {
                        Success = true;
                    }
                }
                else
                {
                    bool success2 = UpdateDuePayoutBaseInfo(ref ErrorMessage);
                    if(success2)
                    {
                        Success = true;
                    }
                }
            }

            if(Success)
            {
                // A successful save clears the flag, so a following close raises no prompt.
                DataModified = false;
            }

            return Success;
        }

        /// <summary>
        /// Reads the controls, replaces placeholder texts with defaults and inserts through
        /// FormMain.DuePayout.Add. On success it also updates the parent window.
        /// </summary>
        private bool InsertDuePayoutBaseInfo(ref string ErrorMessage)
        {
            bool Success = false;
            
            string PayoutID = textBoxPayoutID.Text;
            DateTime PayoutDate = dateTimePickerPayoutDate.Value;
            string PayoutBargainerName = comboBoxBargainer.Text.Trim();
            if(PayoutBargainerName == "" || PayoutBargainerName == "- 请选择 -" || PayoutBargainerName == "- 请输入或选择 -")
            {
                // The default keeps its leading space, matching the default set on first
                // activation and in comboBoxBargainer_Leave.
                PayoutBargainerName = " 一般往来单位";
            }
            string PayoutStaffName = comboBoxStaff.Text.Trim();
            if(PayoutStaffName == "" || PayoutStaffName == "- 请选择 -" || PayoutStaffName == "- 请输入或选择 -")
            {
                PayoutStaffName = " 未知经手人";
            }
            decimal PayoutMoney = 0;
            if(textBoxMoney.Text != "")
            {
                // Converts the untrimmed text with the current culture. CheckData has already
                // validated the trimmed text and replaced an empty box with "0.00".
                PayoutMoney = Convert.ToDecimal(textBoxMoney.Text);
            }
            string PayoutAbstract = textBoxAbstract.Text;
            string PayoutAccountName = comboBoxAccount.Text.Trim();
		
            // 插入一条新记录。
            bool success2 = FormMain.DuePayout.Add(PayoutID,PayoutDate,PayoutBargainerName,PayoutMoney,PayoutAbstract,PayoutAccountName,PayoutStaffName,ref ErrorMessage);
            if(success2)
            {
                // The parent adds the new slip to its dataset by ID and selects it, so its list
                // shows the inserted row.
                ParentWindow.AddDS(PayoutID);
                ParentWindow.SelectRow(PayoutID);
                Success = true;
            }
            
            return Success;
        }

        /// <summary>
        /// Mirrors InsertDuePayoutBaseInfo, including the same placeholder defaults, but updates
        /// the existing slip.
        /// </summary>
        private bool UpdateDuePayoutBaseInfo(ref string ErrorMessage)
        {
            bool Success = false;
            string PayoutID = textBoxPayoutID.Text;
            DateTime PayoutDate = dateTimePickerPayoutDate.Value;
            string PayoutBargainerName = comboBoxBargainer.Text.Trim();
            if(PayoutBargainerName == "" || PayoutBargainerName == "- 请选择 -" || PayoutBargainerName == "- 请输入或选择 -")
            {
                PayoutBargainerName = " 一般往来单位";
            }
            string PayoutStaffName = comboBoxStaff.Text.Trim();
            if(PayoutStaffName == "" || PayoutStaffName == "- 请选择 -" || PayoutStaffName == "- 请输入或选择 -")
            {
                PayoutStaffName = " 未知经手人";
            }
            decimal PayoutMoney = 0;
            if(textBoxMoney.Text != "")
            {
                PayoutMoney = Convert.ToDecimal(textBoxMoney.Text);
            }
            string PayoutAbstract = textBoxAbstract.Text;
            string PayoutAccountName = comboBoxAccount.Text.Trim();
		
            // 更新记录。
            bool success2 = FormMain.DuePayout.Update(PayoutID,PayoutDate,PayoutBargainerName,PayoutMoney,PayoutAbstract,PayoutAccountName,PayoutStaffName,ref ErrorMessage);
            if(success2)
            {
                // The same PayoutID fills both of UpdateDS's first two arguments. The ID box is
                // disabled in edit mode, so this is the ID that was loaded.
                ParentWindow.UpdateDS(PayoutID,PayoutID,PayoutDate,PayoutBargainerName,PayoutMoney,PayoutAbstract,PayoutAccountName,PayoutStaffName);
                ParentWindow.SelectRow(PayoutID);
                Success = true;
            }
            
            return Success;
        }



        //显示应付款付款单的基本信息。
        private void ShowDuePayoutBaseInfo()
        {
            // The index must point at the slip being edited in DuePayoutListDS table 0; an
            // out-of-range index throws.
            int wantrow = OperatingDuePayoutRow;
            
            textBoxPayoutID.Text = FormMain.DuePayout.DuePayoutListDS.Tables[0].Rows[wantrow]["应付账款付款单编号"].ToString();
            // The stored date round-trips through its string form, so DateTime.Parse reads it with
            // the current culture's format.
            dateTimePickerPayoutDate.Value = DateTime.Parse(FormMain.DuePayout.DuePayoutListDS.Tables[0].Rows[wantrow]["付款日期"].ToString());

            // The combo boxes are set through ClassData.SetText using the names stored in the row.
            ClassLibraryCommon.ClassData.SetText(ref comboBoxBargainer,FormMain.DuePayout.DuePayoutListDS.Tables[0].Rows[wantrow]["供货商简称"].ToString());

            textBoxMoney.Text = FormMain.DuePayout.DuePayoutListDS.Tables[0].Rows[wantrow]["付款金额"].ToString();
            // The raw amount text from the dataset is reformatted by MoneyFormat before display.
            textBoxMoney.Text = ClassLibraryCommon.ClassData.MoneyFormat(textBoxMoney.Text);
            textBoxAbstract.Text = FormMain.DuePayout.DuePayoutListDS.Tables[0].Rows[wantrow]["摘要"].ToString();

            ClassLibraryCommon.ClassData.SetText(ref comboBoxAccount,FormMain.DuePayout.DuePayoutListDS.Tables[0].Rows[wantrow]["支出账户名称"].ToString());
			
            ClassLibraryCommon.ClassData.SetText(ref comboBoxStaff,FormMain.DuePayout.DuePayoutListDS.Tables[0].Rows[wantrow]["经手人"].ToString());
        }


        //按回车键时，把焦点移到下一个控件。
        private void FormInputDuePayout_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // Enter moves focus in TabIndex order by sending a Tab key press. This only works
            // because KeyPreview was set in Load.
            if (e.KeyCode == Keys.Return)
            {
                SendKeys.Send("{TAB}");
            }
        }

        /// <summary>
        /// Wired through FormClosingEventHandler; this works because FormClosingEventArgs derives
        /// from CancelEventArgs. It only prompts when DataModified is set. Yes validates and saves,
        /// and cancels the close on failure; No closes and discards; Cancel keeps the form open.
        /// </summary>
        private void FormInputDuePayout_FormClosing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if(DataModified)
			{
				DialogResult r;
				r = MessageBox.Show(this,"数据尚未保存，是否保存对数据的修改？","确认",MessageBoxButtons.YesNoCancel,MessageBoxIcon.Question);
				if(r == DialogResult.Yes)//“保存”按钮
				{
					string ErrorMessage = CheckData();
					if(ErrorMessage == "")
					{
						ClassLibraryCommon.ClassWaitMessage wm = new ClassLibraryCommon.ClassWaitMessage("正在保存数据，请稍候......");

						bool SaveAccountBaseInfoSuccess = SaveDuePayoutBaseInfo(ref ErrorMessage);
						if(!SaveAccountBaseInfoSuccess)
						{
							ErrorMessage += "错误代码：0506261058。保存付款单失败。\n";
							MessageBox.Show(this,ErrorMessage,"保存付款单失败",MessageBoxButtons.OK,MessageBoxIcon.Information);
							// Cancelling the close keeps the form open so the user can correct the
							// data and try again.
							e.Cancel = true;
						}

						wm.Hide();
					}
					else
					{
						MessageBox.Show(this,ErrorMessage,"提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
						// Validation failed, so the form stays open with the messages shown.
						e.Cancel = true;
					}
				}
				else if(r == DialogResult.Cancel)//“取消”按钮
				{
					e.Cancel = true;
				}
			}
        }


        //打开供货商管理窗口。
        private void buttonManagementVendor_Click(object sender, System.EventArgs e)
        {
            //根据当前用户的权限，决定是否可以打开业务往来单位基本信息管理维护窗口。
            if(FormMain.MenuBargainer.Enabled)
            {
                // The management window is modal. Afterwards the vendor list is reloaded, since
                // vendors may have been added, and the name chosen there (left in
                // FormMain.ChoosedBargainerName) is selected. When the dialog closes, Activated
                // fires again but skips setup because FirstActive is already false.
                FormBargainer f = new FormBargainer("往来单位模式","选择","供货商");
                f.MinimizeBox = false;
                f.WindowState = System.Windows.Forms.FormWindowState.Normal;
                f.StartPosition = FormStartPosition.CenterScreen;
                f.ShowDialog(this);
                LoadVendorList();
                ShowVendorInList(FormMain.ChoosedBargainerName);
            }
            else
            {
                MessageBox.Show(this,"您没有使用业务往来单位基本信息管理功能的权限。","拒绝访问",MessageBoxButtons.OK,MessageBoxIcon.Information);
            }
        }

        //在供货商下拉列表框中选中指定名称的供货商（不区分大小写）。
        private void ShowVendorInList(string BargainerName)
        {
            // A linear scan where the first match wins. The comparison is trimmed and uppercased,
            // so " abc " selects "ABC". If nothing matches, the current selection is left as it
            // is.
            for(int i = 0; i < comboBoxBargainer.Items.Count; i++)
            {
                if(comboBoxBargainer.Items[i].ToString().Trim().ToUpper() == BargainerName.Trim().ToUpper())
                {
                    comboBoxBargainer.SelectedIndex = i;
                    return;
                }
            }
        }


        //显示操作员管理窗口。
        private void buttonManagementStaff_Click(object sender, System.EventArgs e)
        {
            // The staff menu item's enabled state in FormMain serves as the permission check.
            if(FormMain.MenuStaffInfo.Enabled)
            {
                FormStaffInfo f = new FormStaffInfo("选择");
                f.MinimizeBox = false;
                f.WindowState = System.Windows.Forms.FormWindowState.Normal;
                f.StartPosition = FormStartPosition.CenterScreen;
                f.ShowDialog(this);
                LoadStaffList();
                ShowStaffInList(FormMain.ChoosedStaffName);
            }
            else
            {
                MessageBox.Show(this,"您没有使用员工基本信息管理功能的权限。","权限不足",MessageBoxButtons.OK,MessageBoxIcon.Information);
            }
        }

        //在经手人下拉列表框中选中指定名称的员工（不区分大小写）。
        private void ShowStaffInList(string StaffName)
        {
            // Same trimmed, case-insensitive first-match scan as ShowVendorInList, applied to the
            // handler box.
            for(int i = 0; i < comboBoxStaff.Items.Count; i++)
            {
                if(comboBoxStaff.Items[i].ToString().Trim().ToUpper() == StaffName.Trim().ToUpper())
                {
                    comboBoxStaff.SelectedIndex = i;
                    return;
                }
            }
        }


        //显示资金账户管理窗口。
        private void buttonManagmentAccount_Click(object sender, System.EventArgs e)
        {
            // The account menu item's enabled state serves as the permission check. After the
            // dialog the list is reloaded and the account chosen there is selected.
            if(FormMain.MenuAccountInfo.Enabled)
            {
                FormAccountInfo f = new FormAccountInfo("选择");
                f.MinimizeBox = false;
                f.WindowState = System.Windows.Forms.FormWindowState.Normal;
                f.StartPosition = FormStartPosition.CenterScreen;
                f.ShowDialog(this);
                LoadAccountList();
                ShowAccountInList(FormMain.ChoosedAccountName);
            }
            else
            {
                MessageBox.Show(this,"您没有使用资金账户基本信息管理功能的权限。","拒绝访问",MessageBoxButtons.OK,MessageBoxIcon.Information);
            }
        }

        //在付款账户下拉列表框中选中指定名称的账户（不区分大小写）。
        private void ShowAccountInList(string AccountName)
        {
            // Same trimmed, case-insensitive first-match scan, applied to the account box.
            for(int i = 0; i < comboBoxAccount.Items.Count; i++)
            {
                if(comboBoxAccount.Items[i].ToString().Trim().ToUpper() == AccountName.Trim().ToUpper())
                {
                    comboBoxAccount.SelectedIndex = i;
                    return;
                }
            }
        }


        private void buttonCalc_Click(object sender, EventArgs e)
        {
            try
            {
                // Any failure to start the calculator is caught and reported in a message box.
                System.Diagnostics.Process.Start("calc.exe");
            }
            catch
            {
                MessageBox.Show(this,"当前环境不能启动计算器。","启动计算器失败",MessageBoxButtons.OK,MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// When the vendor box loses focus, empty or placeholder text selects index 1, the entry
        /// after the placeholder. Text that still matches no item is passed to Bargainer.Decode to
        /// resolve a typed name or code.
        /// </summary>
        private void comboBoxBargainer_Leave(object sender, EventArgs e)
        {
            string BargainerNameInComboBox = comboBoxBargainer.Text.Trim();
            if(BargainerNameInComboBox == "" || BargainerNameInComboBox == "- 请选择 -" || BargainerNameInComboBox == "- 请输入或选择 -")
          {
                BargainerNameInComboBox = " 一般往来单位";
                comboBoxBargainer.SelectedIndex = 1;
            }

            if(comboBoxBargainer.SelectedIndex < 0)
            {
                //查找编码所对应的名称。
                string bargainer = comboBoxBargainer.Text.Trim();
				
                DataRow r = FormMain.Bargainer.BargainerListDS.Tables[0].NewRow();
                // Decode returns null when the text matches no bargainer. A match on "POS零售客户" is
                // shown as the general entry " 一般往来单位" instead.
                r = FormMain.Bargainer.Decode(bargainer);
                if(r!=null)
                {
                    string strName = r["往来单位名称"].ToString();
                    if(strName.Trim() == "POS零售客户")
                    {
                        strName = " 一般往来单位";
                    }
                    comboBoxBargainer.Text = strName;
                }
                else
                {
                    // If the user left the box by clicking the "..." vendor button, no error is
                    // shown; index 1 is selected and the management window opens. Otherwise a
                    // message explains the input and focus returns to the box.
                    if(this.ActiveControl == buttonManagementVendor)
                    {
                        comboBoxBargainer.SelectedIndex = 1;
                    }
                    else
                    {
                        MessageBox.Show(this,"您输入的供货商名称或编码无效，请您重新选择或输入。" + "\n\n" + "您可以在列表中选择一个已有的供货商，也可以输入该供货商的名称或助记码（或其中的一部分）输入一个已有的供货商。" + "\n\n" + "如果您现在想要新增一个供货商，您可以点击供货商下拉列表框右侧的三点按钮，打开业务往来单位管理窗口进行新增操作。","供货商名称或编码无效",MessageBoxButtons.OK,MessageBoxIcon.Information);
                        comboBoxBargainer.SelectAll();
                        comboBoxBargainer.Focus();
                    }
                }	
            }
        }

        /// <summary>
        /// Empty or placeholder handler text becomes " 未知经手人" before validation, keeping the same
        /// leading-space default as the insert and update code.
        /// </summary>
        private void comboBoxStaff_Leave(object sender, System.EventArgs e)
        {
            string StaffNameInComboBox = comboBoxStaff.Text.Trim();
            if(StaffNameInComboBox == "" || StaffNameInComboBox == "- 请选择 -" || StaffNameInComboBox == "- 请输入或选择 -")
            {
                comboBoxStaff.Text = " 未知经手人";
            }

            //为了保证用户单击“取消”按钮的可用性，在执行按钮操作时必须让光标离开comboBoxStaff。
            if(this.ActiveControl != buttonCancel)
            {
                CheckStaff();
            }
        }
		
        //检查员工名称是否有效，并且是否超过20位。
        private void CheckStaff()
        {
            // Rejects names longer than 20 characters. Otherwise it lets Staff.UpdateList maintain
            // the handler list against the box's text. Either failure shows a message and puts
            // focus back in the box.
            string ErrorMessage = "";

            string ItemSelected = comboBoxStaff.Text.Trim();
           bool CheckLength = ClassLibraryCommon.ClassData.CheckStringLength(ItemSelected,20,"经手人",ref ErrorMessage);
            // 如果名称长度正确。
            if(CheckLength == true)
            {
                // 装载一个员工名称下拉列表的数据到数据集中。
                bool success1 = FormMain.Staff.UpdateList(ref comboBoxStaff,ref ErrorMessage);
                if(success1 == false)
                {
                    // An error containing "用户取消恢复操作" gets a specific prompt to rename the handler,
                    // avoiding a clash with the earlier handler of the same name. Any other error
                    // text is shown as is.
                    if(ErrorMessage.IndexOf("用户取消恢复操作") > -1)
                    {
                        MessageBox.Show("请您给这个经手人重新起名，以避免与以前的那个经手人重名。","提示信息",MessageBoxButtons.OK,MessageBoxIcon.Information);
                    }
                    else
                    {
                        MessageBox.Show(ErrorMessage,"自动维护经手人列表失败",MessageBoxButtons.OK,MessageBoxIcon.Information);
                    }
                    comboBoxStaff.SelectAll();
                    comboBoxStaff.Focus();
                }
            }
            else
            {
                MessageBox.Show(this,ErrorMessage,"经手人无效",MessageBoxButtons.OK,MessageBoxIcon.Information);
                comboBoxStaff.SelectAll();
                comboBoxStaff.Focus();
            }
        }


        

        //显示窗口的数据区中各项内容都被修改过。
        private void textBoxPayoutID_TextChanged(object sender, System.EventArgs e)
        {
            // Each of these handlers only sets DataModified. Programmatic changes fire them too,
            // which is why loads and saves reset the flag afterwards.
            DataModified = true;
        }

        private void dateTimePickerPayoutDate_ValueChanged(object sender, System.EventArgs e)
        {
            DataModified = true;
        }
		
        private void comboBoxBargainer_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            DataModified = true;
        }

        private void textBoxMoney_TextChanged(object sender, System.EventArgs e)
        {
            DataModified = true;
        }
        
        private void comboBoxAccount_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            DataModified = true;
        }

        private void textBoxAbstract_TextChanged(object sender, System.EventArgs e)
        {
            DataModified = true;
        }

        private void comboBoxStaff_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            DataModified = true;
        }

        private void comboBoxBargainer_TextChanged(object sender, System.EventArgs e)
        {
            DataModified = true;
        }
		
        private void comboBoxStaff_TextChanged(object sender, System.EventArgs e)
        {
            DataModified = true;
        }

		private void btPrint_Click(object sender, System.EventArgs e)
		{                        
			// The report form is rebuilt first, so the printout reflects the current values.
			generateFrmYFKFKD();
			ClassLibraryCommon.PrintReport pr = new ClassLibraryCommon.PrintReport();
			// Prints the report form's LocalReport in the mode given by SystemParameter.BillMode.
			pr.printReport(frmYFKFKDPrint.reportViewer.LocalReport, FormMain.SystemParameter.BillMode);
		}

		private void btPrintpreview_Click(object sender, System.EventArgs e)
		{
			generateFrmYFKFKD();
			// Preview shows the freshly built report form modally.
			frmYFKFKDPrint.ShowDialog();
		}

		/// <summary>
		/// 产生应付款付款单清单
		/// </summary>
		private void generateFrmYFKFKD()
		{
			// Fills 16 report parameters, indexed 0 to 15, from the current control values rather
			// than the saved record, so unsaved edits are printed too. The branch depends on
			// whether a row index was given at construction.
			Microsoft.Reporting.WinForms.ReportParameter[] parameters = new Microsoft.Reporting.WinForms.ReportParameter[16];
			if(OperatingDuePayoutRow >= 0)
			{
				//商户名
				parameters[0] = new Microsoft.Reporting.WinForms.ReportParameter("商户名",FormMain.SystemParameter.CompanyName);
				//付款单号
				parameters[1] = new Microsoft.Reporting.WinForms.ReportParameter("付款单号",textBoxPayoutID.Text);
				//开单日期
				parameters[2] = new Microsoft.Reporting.WinForms.ReportParameter("开单日期",dateTimePickerPayoutDate.Value.ToShortDateString());
                //付款账户
                if(comboBoxAccount.Text == "- 请选择 -")
                {
					// The account placeholder prints as "尚未指定".
					parameters[3] = new Microsoft.Reporting.WinForms.ReportParameter("付款账户","尚未指定");
                }
                else
                {
					parameters[3] = new Microsoft.Reporting.WinForms.ReportParameter("付款账户",comboBoxAccount.Text);
				}
				//打印日期
				parameters[4] = new Microsoft.Reporting.WinForms.ReportParameter("打印日期",System.DateTime.Now.ToShortDateString());
                //收款单位名称
                if(comboBoxBargainer.Text == "- 请选择 -")
                {
					// The vendor placeholder prints as "一般往来单位", without the leading space used in
					// saved data.
					parameters[5] = new Microsoft.Reporting.WinForms.ReportParameter("收款单位名称","一般往来单位");
                }
                else
                {
					parameters[5] = new Microsoft.Reporting.WinForms.ReportParameter("收款单位名称",comboBoxBargainer.Text);
				}
				// Exact-name lookup in the shared bargainer table. Single quotes are doubled for
				// the filter literal, so A'B becomes 'A''B'. Only the first match is used; null
				// phone or address columns print as "", and no match prints both as "".
				DataRow[] CurrentBargainerRow = FormMain.Bargainer.BargainerListDS.Tables[0].Select("往来单位名称='" + comboBoxBargainer.Text.Replace("'", "''") + "'");
				if(CurrentBargainerRow.Length > 0)
				{
                    if(CurrentBargainerRow[0]["联系电话"]==System.DBNull.Value)
                    {
						parameters[6] = new Microsoft.Reporting.WinForms.ReportParameter("收款单位电话","");
					}
                    else
                    {
						parameters[6] = new Microsoft.Reporting.WinForms.ReportParameter("收款单位电话",(string)CurrentBargainerRow[0]["联系电话"]);
					}

                    if(CurrentBargainerRow[0]["邮政地址"]==System.DBNull.Value)
                    {
						parameters[7] = new Microsoft.Reporting.WinForms.ReportParameter("收款单位地址","");
                    }
                    else
                    {
						parameters[7] = new Microsoft.Reporting.WinForms.ReportParameter("收款单位地址",(string)CurrentBargainerRow[0]["邮政地址"]);
					}
				}
				else
				{
					parameters[6] = new Microsoft.Reporting.WinForms.ReportParameter("收款单位电话","");
					parameters[7] = new Microsoft.Reporting.WinForms.ReportParameter("收款单位地址","");
				}

                //实付，小写和大写
                if(ClassLibraryCommon.ClassData.IsValidNumber(textBoxMoney.Text.Trim()))
                {
					// Valid amounts print both as Chinese uppercase text (GetCnString) and as
					// formatted digits. Invalid text prints an empty uppercase string and "0".
					parameters[8] = new Microsoft.Reporting.WinForms.ReportParameter("金额大写",ClassLibraryCommon.Money.GetCnString(textBoxMoney.Text.Trim()));
					parameters[9] = new Microsoft.Reporting.WinForms.ReportParameter("金额",ClassLibraryCommon.Money.getMoneyFormatString(textBoxMoney.Text.Trim()));
                }
                else
                {
					parameters[8] = new Microsoft.Reporting.WinForms.ReportParameter("金额大写","");
					parameters[9] = new Microsoft.Reporting.WinForms.ReportParameter("金额","0");
                }
				//摘要
				parameters[10] = new Microsoft.Reporting.WinForms.ReportParameter("摘要",textBoxAbstract.Text.Trim());
				//公司电话
				parameters[11] = new Microsoft.Reporting.WinForms.ReportParameter("电话",FormMain.SystemParameter.CompanyTel);
				//公司地址
				parameters[12] = new Microsoft.Reporting.WinForms.ReportParameter("地址",FormMain.SystemParameter.CompanyAddress);
				//制单人
				ClassLibraryUserInfo.ClassUserInfo u = new ClassLibraryUserInfo.ClassUserInfo(FormMain.SystemParameter.UserInfoString);
				// The slip's maker is always the logged-in operator, independent of the handler
				// box.
				parameters[13] = new Microsoft.Reporting.WinForms.ReportParameter("制单人",u.StaffName);
                //经手人
                if(comboBoxStaff.Text == "- 请输入或选择 -")
                {
					// Only the "- 请输入或选择 -" placeholder is replaced with "未知经手人"; any other text
					// prints as typed.
					parameters[14] = new Microsoft.Reporting.WinForms.ReportParameter("经手人","未知经手人");
                }
                else
                {
					parameters[14] = new Microsoft.Reporting.WinForms.ReportParameter("经手人",comboBoxStaff.Text);
				}
				//单号
				parameters[15] = new Microsoft.Reporting.WinForms.ReportParameter("单号","");
				// A new report form replaces the previous reference on every call.
				frmYFKFKDPrint = new Report.TALREFENReport.WinForm.FrmYFKFKDPrint(parameters);
			}else{
				//商户名
				parameters[0] = new Microsoft.Reporting.WinForms.ReportParameter("商户名",FormMain.SystemParameter.CompanyName);
				//付款单号
				parameters[1] = new Microsoft.Reporting.WinForms.ReportParameter("付款单号",textBoxPayoutID.Text);
				//开单日期
				parameters[2] = new Microsoft.Reporting.WinForms.ReportParameter("开单日期",dateTimePickerPayoutDate.Value.ToShortDateString());
                //付款账户
                if(comboBoxAccount.Text == "- 请选择 -")
                {
					parameters[3] = new Microsoft.Reporting.WinForms.ReportParameter("付款账户","尚未指定");
                }
                else
                {
					parameters[3] = new Microsoft.Reporting.WinForms.ReportParameter("付款账户",comboBoxAccount.Text);
				}
				//打印日期
				parameters[4] = new Microsoft.Reporting.WinForms.ReportParameter("打印日期",System.DateTime.Now.ToShortDateString());
                //收款单位名称
                if(comboBoxBargainer.Text == "- 请选择 -")
                {
					parameters[5] = new Microsoft.Reporting.WinForms.ReportParameter("收款单位名称","一般往来单位");
                }
                else
                {
					parameters[5] = new Microsoft.Reporting.WinForms.ReportParameter("收款单位名称",comboBoxBargainer.Text);
				}
				// Same exact-name vendor lookup as in the other branch, with quotes doubled for
				// the filter literal.
				DataRow[] CurrentBargainerRow = FormMain.Bargainer.BargainerListDS.Tables[0].Select("往来单位名称='" + comboBoxBargainer.Text.Replace("'", "''") + "'");
				if(CurrentBargainerRow.Length > 0)
				{
					if(CurrentBargainerRow[0]["联系电话"]==System.DBNull.Value)
					{
						parameters[6] = new Microsoft.Reporting.WinForms.ReportParameter("收款单位电话","");
					}
					else
					{
						parameters[6] = new Microsoft.Reporting.WinForms.ReportParameter("收款单位电话",(string)CurrentBargainerRow[0]["联系电话"]);
					}

					if(CurrentBargainerRow[0]["邮政地址"]==System.DBNull.Value)
					{
						parameters[7] = new Microsoft.Reporting.WinForms.ReportParameter("收款单位地址","");
					}
					else
					{
						parameters[7] = new Microsoft.Reporting.WinForms.ReportParameter("收款单位地址",(string)CurrentBargainerRow[0]["邮政地址"]);
					}
				}
				else
				{
					parameters[6] = new Microsoft.Reporting.WinForms.ReportParameter("收款单位电话","");
					parameters[7] = new Microsoft.Reporting.WinForms.ReportParameter("收款单位地址","");
				}

				//实付，小写和大写
				if(ClassLibraryCommon.ClassData.IsValidNumber(textBoxMoney.Text))
				{
					// Same amount handling as the other branch: uppercase text and formatted
					// digits, or "" and "0" when the amount text fails validation.
					parameters[8] = new Microsoft.Reporting.WinForms.ReportParameter("金额大写",ClassLibraryCommon.Money.GetCnString(textBoxMoney.Text.Trim()));
					parameters[9] = new Microsoft.Reporting.WinForms.ReportParameter("金额",ClassLibraryCommon.Money.getMoneyFormatString(textBoxMoney.Text.Trim()));
				}
				else
				{
					parameters[8] = new Microsoft.Reporting.WinForms.ReportParameter("金额大写","");
					parameters[9] = new Microsoft.Reporting.WinForms.ReportParameter("金额","0");
				}
				//摘要
				parameters[10] = new Microsoft.Reporting.WinForms.ReportParameter("摘要",textBoxAbstract.Text.Trim());
				//公司电话
				parameters[11] = new Microsoft.Reporting.WinForms.ReportParameter("电话",FormMain.SystemParameter.CompanyTel);
				//公司地址
				parameters[12] = new Microsoft.Reporting.WinForms.ReportParameter("地址",FormMain.SystemParameter.CompanyAddress);
				//制单人
				ClassLibraryUserInfo.ClassUserInfo u = new ClassLibraryUserInfo.ClassUserInfo(FormMain.SystemParameter.UserInfoString);
				parameters[13] = new Microsoft.Reporting.WinForms.ReportParameter("制单人",u.StaffName);
				//经手人
				if(comboBoxStaff.Text == "- 请输入或选择 -")
				{
					parameters[14] = new Microsoft.Reporting.WinForms.ReportParameter("经手人","未知经手人");
				}
				else
				{
					parameters[14] = new Microsoft.Reporting.WinForms.ReportParameter("经手人",comboBoxStaff.Text);
				}
				//单号
				parameters[15] = new Microsoft.Reporting.WinForms.ReportParameter("单号","");
				// The report form is rebuilt here as well, from the same 16 parameters.
				frmYFKFKDPrint = new Report.TALREFENReport.WinForm.FrmYFKFKDPrint(parameters);
			}
		}

        protected override void Dispose(bool disposing)
        {
            // Disposes the component container only when called from Dispose(true) and only if it
            // exists, then lets the base form release the controls.
            if(disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and lays out the controls and wires every event handler above. Esc maps to
        /// buttonCancel, and there is no title-bar close box. The account box is a DropDownList,
        /// while the vendor and handler boxes accept typed text, which their Leave handlers
        /// resolve.
        /// </summary>
        private void InitializeComponent()
        {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormInputDuePayout));
			this.dateTimePickerPayoutDate = new System.Windows.Forms.DateTimePicker();
			this.label1 = new System.Windows.Forms.Label();
			this.textBoxPayoutID = new System.Windows.Forms.TextBox();
			this.buttonCheckPayoutIDDup = new System.Windows.Forms.Button();
			this.buttonNewPayoutID = new System.Windows.Forms.Button();
			this.label2 = new System.Windows.Forms.Label();
			this.textBoxMoney = new System.Windows.Forms.TextBox();
			this.label4 = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.comboBoxAccount = new System.Windows.Forms.ComboBox();
			this.textBoxAbstract = new System.Windows.Forms.TextBox();
			this.label9 = new System.Windows.Forms.Label();
			this.buttonSaveClose = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.buttonSaveNew = new System.Windows.Forms.Button();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.buttonManagementStaff = new System.Windows.Forms.Button();
			this.comboBoxStaff = new System.Windows.Forms.ComboBox();
			this.label6 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.buttonCalc = new System.Windows.Forms.Button();
			this.buttonManagmentAccount = new System.Windows.Forms.Button();
			this.buttonManagementVendor = new System.Windows.Forms.Button();
			this.comboBoxBargainer = new System.Windows.Forms.ComboBox();
			this.btPrint = new System.Windows.Forms.Button();
			this.btPrintpreview = new System.Windows.Forms.Button();
			this.groupBox2.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// dateTimePickerPayoutDate
			// 
			this.dateTimePickerPayoutDate.Location = new System.Drawing.Point(88, 49);
			this.dateTimePickerPayoutDate.Name = "dateTimePickerPayoutDate";
			this.dateTimePickerPayoutDate.Size = new System.Drawing.Size(136, 21);
			this.dateTimePickerPayoutDate.TabIndex = 9;
			this.dateTimePickerPayoutDate.ValueChanged += new System.EventHandler(this.dateTimePickerPayoutDate_ValueChanged);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 16);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(70, 23);
			this.label1.TabIndex = 0;
			this.label1.Text = "付款单编号";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// textBoxPayoutID
			// 
			this.textBoxPayoutID.Location = new System.Drawing.Point(88, 17);
			this.textBoxPayoutID.Name = "textBoxPayoutID";
			this.textBoxPayoutID.Size = new System.Drawing.Size(135, 21);
			this.textBoxPayoutID.TabIndex = 3;
			this.textBoxPayoutID.TextChanged += new System.EventHandler(this.textBoxPayoutID_TextChanged);
			// 
			// buttonCheckPayoutIDDup
			// 
			this.buttonCheckPayoutIDDup.BackColor = System.Drawing.SystemColors.Control;
			this.buttonCheckPayoutIDDup.ForeColor = System.Drawing.Color.Blue;
			this.buttonCheckPayoutIDDup.Location = new System.Drawing.Point(233, 16);
			this.buttonCheckPayoutIDDup.Name = "buttonCheckPayoutIDDup";
			this.buttonCheckPayoutIDDup.Size = new System.Drawing.Size(93, 23);
			this.buttonCheckPayoutIDDup.TabIndex = 5;
			this.buttonCheckPayoutIDDup.Text = "检查是否重复";
			this.buttonCheckPayoutIDDup.UseVisualStyleBackColor = false;
			this.buttonCheckPayoutIDDup.Click += new System.EventHandler(this.buttonCheckPayoutIDDup_Click);
			// 
			// buttonNewPayoutID
			// 
			this.buttonNewPayoutID.Location = new System.Drawing.Point(336, 16);
			this.buttonNewPayoutID.Name = "buttonNewPayoutID";
			this.buttonNewPayoutID.Size = new System.Drawing.Size(170, 23);
			this.buttonNewPayoutID.TabIndex = 7;
			this.buttonNewPayoutID.Text = "自动生成一个付款单编号";
			this.buttonNewPayoutID.Click += new System.EventHandler(this.buttonNewPayoutID_Click);
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(15, 48);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(57, 23);
			this.label2.TabIndex = 1;
			this.label2.Text = "付款日期";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// textBoxMoney
			// 
			this.textBoxMoney.Location = new System.Drawing.Point(88, 80);
			this.textBoxMoney.Name = "textBoxMoney";
			this.textBoxMoney.Size = new System.Drawing.Size(108, 21);
			this.textBoxMoney.TabIndex = 15;
			this.textBoxMoney.TextChanged += new System.EventHandler(this.textBoxMoney_TextChanged);
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(8, 79);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(70, 23);
			this.label4.TabIndex = 3;
			this.label4.Text = "付款金额";
			this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// label7
			// 
			this.label7.Location = new System.Drawing.Point(233, 79);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(55, 23);
			this.label7.TabIndex = 21;
			this.label7.Text = "付款账户";
			this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// comboBoxAccount
			// 
			this.comboBoxAccount.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxAccount.Location = new System.Drawing.Point(290, 80);
			this.comboBoxAccount.Name = "comboBoxAccount";
			this.comboBoxAccount.Size = new System.Drawing.Size(189, 20);
			this.comboBoxAccount.TabIndex = 19;
			this.comboBoxAccount.SelectedIndexChanged += new System.EventHandler(this.comboBoxAccount_SelectedIndexChanged);
			// 
			// textBoxAbstract
			// 
			this.textBoxAbstract.Location = new System.Drawing.Point(88, 25);
			this.textBoxAbstract.Name = "textBoxAbstract";
			this.textBoxAbstract.Size = new System.Drawing.Size(416, 21);
			this.textBoxAbstract.TabIndex = 25;
			this.textBoxAbstract.TextChanged += new System.EventHandler(this.textBoxAbstract_TextChanged);
			// 
			// label9
			// 
			this.label9.Location = new System.Drawing.Point(8, 24);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(70, 23);
			this.label9.TabIndex = 41;
			this.label9.Text = "摘要";
			this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// buttonSaveClose
			// 
			this.buttonSaveClose.Location = new System.Drawing.Point(323, 244);
			this.buttonSaveClose.Name = "buttonSaveClose";
			this.buttonSaveClose.Size = new System.Drawing.Size(93, 23);
			this.buttonSaveClose.TabIndex = 38;
			this.buttonSaveClose.Text = "保存并退出";
			this.buttonSaveClose.Click += new System.EventHandler(this.buttonSaveClose_Click);
			// 
			// buttonCancel
			// 
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Location = new System.Drawing.Point(429, 244);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(93, 23);
			this.buttonCancel.TabIndex = 40;
			this.buttonCancel.Text = "取消";
			this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
			// 
			// buttonSaveNew
			// 
			this.buttonSaveNew.Location = new System.Drawing.Point(217, 244);
			this.buttonSaveNew.Name = "buttonSaveNew";
			this.buttonSaveNew.Size = new System.Drawing.Size(93, 23);
			this.buttonSaveNew.TabIndex = 36;
			this.buttonSaveNew.Text = "保存并新增";
			this.buttonSaveNew.Click += new System.EventHandler(this.buttonSaveNew_Click);
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.buttonManagementStaff);
			this.groupBox2.Controls.Add(this.textBoxAbstract);
			this.groupBox2.Controls.Add(this.label9);
			this.groupBox2.Controls.Add(this.comboBoxStaff);
			this.groupBox2.Controls.Add(this.label6);
			this.groupBox2.Location = new System.Drawing.Point(5, 151);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(520, 87);
			this.groupBox2.TabIndex = 23;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "选填信息";
			// 
			// buttonManagementStaff
			// 
			this.buttonManagementStaff.Font = new System.Drawing.Font("宋体", 3.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.buttonManagementStaff.Location = new System.Drawing.Point(202, 57);
			this.buttonManagementStaff.Name = "buttonManagementStaff";
			this.buttonManagementStaff.Size = new System.Drawing.Size(21, 20);
			this.buttonManagementStaff.TabIndex = 29;
			this.buttonManagementStaff.Text = "...";
			this.buttonManagementStaff.Click += new System.EventHandler(this.buttonManagementStaff_Click);
			// 
			// comboBoxStaff
			// 
			this.comboBoxStaff.Location = new System.Drawing.Point(88, 57);
			this.comboBoxStaff.Name = "comboBoxStaff";
			this.comboBoxStaff.Size = new System.Drawing.Size(108, 20);
			this.comboBoxStaff.TabIndex = 27;
			this.comboBoxStaff.Leave += new System.EventHandler(this.comboBoxStaff_Leave);
			this.comboBoxStaff.SelectedIndexChanged += new System.EventHandler(this.comboBoxStaff_SelectedIndexChanged);
			this.comboBoxStaff.TextChanged += new System.EventHandler(this.comboBoxStaff_TextChanged);
			// 
			// label6
			// 
			this.label6.Location = new System.Drawing.Point(8, 56);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(70, 23);
			this.label6.TabIndex = 5;
			this.label6.Text = "经手人";
			this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(233, 48);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(55, 23);
			this.label3.TabIndex = 2;
			this.label3.Text = "供货商";
			this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(200, 7);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(131, 23);
			this.label5.TabIndex = 55;
			this.label5.Text = "应付款付款单";
			this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.buttonCalc);
			this.groupBox1.Controls.Add(this.buttonManagmentAccount);
			this.groupBox1.Controls.Add(this.buttonManagementVendor);
			this.groupBox1.Controls.Add(this.dateTimePickerPayoutDate);
			this.groupBox1.Controls.Add(this.label1);
			this.groupBox1.Controls.Add(this.textBoxPayoutID);
			this.groupBox1.Controls.Add(this.buttonCheckPayoutIDDup);
			this.groupBox1.Controls.Add(this.buttonNewPayoutID);
			this.groupBox1.Controls.Add(this.label2);
			this.groupBox1.Controls.Add(this.textBoxMoney);
			this.groupBox1.Controls.Add(this.label4);
			this.groupBox1.Controls.Add(this.label7);
			this.groupBox1.Controls.Add(this.comboBoxAccount);
			this.groupBox1.Controls.Add(this.comboBoxBargainer);
			this.groupBox1.Controls.Add(this.label3);
			this.groupBox1.Location = new System.Drawing.Point(5, 31);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(520, 112);
			this.groupBox1.TabIndex = 1;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "必填信息";
			// 
			// buttonCalc
			// 
			this.buttonCalc.Font = new System.Drawing.Font("宋体", 3.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.buttonCalc.Location = new System.Drawing.Point(202, 80);
			this.buttonCalc.Name = "buttonCalc";
			this.buttonCalc.Size = new System.Drawing.Size(21, 20);
			this.buttonCalc.TabIndex = 17;
			this.buttonCalc.Text = "...";
			this.buttonCalc.Click += new System.EventHandler(this.buttonCalc_Click);
			// 
			// buttonManagmentAccount
			// 
			this.buttonManagmentAccount.Font = new System.Drawing.Font("宋体", 3.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.buttonManagmentAccount.Location = new System.Drawing.Point(485, 80);
			this.buttonManagmentAccount.Name = "buttonManagmentAccount";
			this.buttonManagmentAccount.Size = new System.Drawing.Size(21, 20);
			this.buttonManagmentAccount.TabIndex = 21;
			this.buttonManagmentAccount.Text = "...";
			this.buttonManagmentAccount.Click += new System.EventHandler(this.buttonManagmentAccount_Click);
			// 
			// buttonManagementVendor
			// 
			this.buttonManagementVendor.Font = new System.Drawing.Font("宋体", 3.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.buttonManagementVendor.Location = new System.Drawing.Point(485, 48);
			this.buttonManagementVendor.Name = "buttonManagementVendor";
			this.buttonManagementVendor.Size = new System.Drawing.Size(21, 20);
			this.buttonManagementVendor.TabIndex = 13;
			this.buttonManagementVendor.Text = "...";
			this.buttonManagementVendor.Click += new System.EventHandler(this.buttonManagementVendor_Click);
			// 
			// comboBoxBargainer
			// 
			this.comboBoxBargainer.Location = new System.Drawing.Point(290, 48);
			this.comboBoxBargainer.Name = "comboBoxBargainer";
			this.comboBoxBargainer.Size = new System.Drawing.Size(189, 20);
			this.comboBoxBargainer.TabIndex = 11;
			this.comboBoxBargainer.Leave += new System.EventHandler(this.comboBoxBargainer_Leave);
			this.comboBoxBargainer.SelectedIndexChanged += new System.EventHandler(this.comboBoxBargainer_SelectedIndexChanged);
			this.comboBoxBargainer.TextChanged += new System.EventHandler(this.comboBoxBargainer_TextChanged);
			// 
			// btPrint
			// 
			this.btPrint.Location = new System.Drawing.Point(5, 244);
			this.btPrint.Name = "btPrint";
			this.btPrint.Size = new System.Drawing.Size(93, 23);
			this.btPrint.TabIndex = 32;
			this.btPrint.Text = "打印";
			this.btPrint.Click += new System.EventHandler(this.btPrint_Click);
			// 
			// btPrintpreview
			// 
			this.btPrintpreview.Location = new System.Drawing.Point(111, 244);
			this.btPrintpreview.Name = "btPrintpreview";
			this.btPrintpreview.Size = new System.Drawing.Size(93, 23);
			this.btPrintpreview.TabIndex = 34;
			this.btPrintpreview.Text = "打印预览";
			this.btPrintpreview.Click += new System.EventHandler(this.btPrintpreview_Click);
			// 
			// FormInputDuePayout
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(530, 277);
			this.ControlBox = false;
			this.Controls.Add(this.btPrintpreview);
			this.Controls.Add(this.btPrint);
			this.Controls.Add(this.buttonSaveClose);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.buttonSaveNew);
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.groupBox1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormInputDuePayout";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "新增应付款付款单";
			this.Activated += new System.EventHandler(this.FormInputDuePayout_Activated);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormInputDuePayout_FormClosing);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormInputDuePayout_KeyDown);
			this.Load += new System.EventHandler(this.FormInputDuePayout_Load);
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.ResumeLayout(false);

        }
    }
}
