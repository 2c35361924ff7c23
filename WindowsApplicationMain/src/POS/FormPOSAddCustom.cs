/*
 * Registers a new buyer record or edits the member details of an existing one, depending on the
 * selected page of tabControlRequid (index 0 is new, index 1 is update). Name and member-number
 * checks call FormMain.Bargainer and FormMain.MemberBaseInfo. Saving writes first through
 * FormMain.Bargainer and then to the local OleDb table 往来单位基本信息. Every change handler sets
 * DataModified, and FormClosing uses that flag to decide whether to offer saving. When the system
 * parameter turns RFID cards on, Load opens a serial port, card data arriving on the port's thread
 * is marshalled into textBoxMID, and the port is closed whenever FormClosing lets the form close.
 */
using System;
using System.Windows.Forms;
using ClassLibraryCommon;
using System.IO.Ports;
using System.Threading;

namespace WindowsApplicationMain.POS
{
    public partial class FormPOSAddCustom : Form
    {
        /// <summary>
        /// SetCardID has this signature, so it can pass itself to Invoke when card data arrives on
        /// the serial port's thread instead of the UI thread.
        /// </summary>
        private delegate void SetTextCallback(string text);

        /// <summary>
        /// Set by every change handler, including when code assigns control values, because those
        /// assignments raise the same handlers. Cleared after a successful save or reactivation.
        /// FormClosing offers to save only while it is true, and a failed save sets it back to true
        /// so a later close asks again.
        /// </summary>
        private bool DataModified = false;

        /// <summary>
        /// 客户姓名列表是否已经装载。
        /// </summary>
        private bool BargainerNameLoaded;

        /// <summary>
        /// 构造函数，当前类的初始化函数。
        /// <br>创建日期：2006-03-24</br>
        /// <br>修改日期：2007-06-19</br>
        /// </summary>
        /// <param name="BargainerName">要装载客户的名称</param>
        public FormPOSAddCustom(string BargainerName)
        {
            // InitializeComponent must run first: it creates the controls and wires the change
            // handlers, so the Text assignments below already raise TextChanged and set
            // DataModified.
            this.InitializeComponent();

            // IsValidMID2 may put a message from the member-number service here, but the
            // constructor uses only the boolean result.
            string ErrorMessage = "";

            // 如果参数值是一个会员编号，则不需要输入客户姓名。
            if (this.IsValidMID2(BargainerName, ref ErrorMessage))
            {
                // Digits only and accepted by the member-number check, or an empty string, which
                // IsValidMID2 also accepts. The dialog opens on the update page and the argument
                // is treated as a member number. Example: "00012345" comes here if the service
                // accepts it.
                this.tabControlRequid.SelectedIndex = 1;
                this.textBoxMID.Text = BargainerName;
            }
            else
            {
                // Anything else becomes the customer name for a new record. Examples are "张三", or
                // a digit string the service rejects.
                this.tabControlRequid.SelectedIndex = 0;
                this.textBoxBargainerName.Text = BargainerName;
            }

            return;
        }
        /// <summary>
        /// 从串口读取到的会员卡号。
        /// </summary>
        private string CardID = "";
        /// <summary>
        /// 设置第一次获得焦点
        /// </summary>
        private bool FirstActive = true;
        /// <summary>
        /// 是否启用RFID会员卡
        /// </summary>
        private bool UseRFIDCard;
        /// <summary>
        /// 当前类的Load函数。
        /// <br>创建日期：2006-03-25</br>
        /// <br>修改日期：2007-05-04</br>
        /// </summary>
        private void FormPOSAddCustom_Load(object sender, EventArgs e)
        {
            // 设置输入法为中文
            ClassLibraryCommon.ClassInterface.SetImeToHangul(this.Controls);

            // UseRFIDCard comes from the system parameter and must be read first, since the port
            // is opened only when it is true.
            this.LoadRFIDState();
            if (this.UseRFIDCard)
            {
                try
                {
                    // Opens the port with the settings left on it by the designer; any exception
                    // from Open falls to the catch below.
                    this.serialPortCard.Open();
                }
                catch
                {
                    // If the port cannot be opened, the card feature is simply off for this
                    // dialog: the Close calls in FormClosing are skipped and no message is shown.
                    this.UseRFIDCard = false;
                }
            }
        }
        /// <summary>
        /// 当前类的Activat函数。
        /// <br>创建日期：2006-03-25</br>
        /// <br>修改日期：2006-06-29</br>
        /// </summary>
        private void FormPOSAddCustom_Activated(object sender, EventArgs e)
        {
            // Activated fires every time the dialog regains focus, including after each message
            // box it shows. The flag is cleared before any dialog appears, so this setup runs only
            // once.
            if (this.FirstActive)
            {
                this.FirstActive = false;

                // 设置窗口的显示条件
                this.comboBoxSex.SelectedIndex = 0;

                // New-customer page: the name taken from the constructor argument is checked
                // against the member-number rule before the user goes on.
                if (this.tabControlRequid.SelectedIndex == 0)
                {
                    // IsValidMID returns true, with no remote call, for a name that has no three
                    // consecutive digits. Only a name with such a run goes to the member-number
                    // service, whose answer then decides the result.
                    if (this.IsValidMID(this.textBoxBargainerName.Text.Trim()))
                    {
                        this.textBoxMID.Focus();
                    }
                    else
                    {
                        // A false result means the name was treated as clashing with a member
                        // number; the name is selected so the user can retype it.
                        MessageBox.Show(this,
"您输入的客户姓名与系统保留的会员编号冲突，请重新输入客户姓名。" + "\n\n请不要使用编号形式来表示客户姓名，这种表示方法和系统的会员功能冲突。" + "\n如果您现在就是想使用会员功能，需要先向浩莲公司申请一组会员卡号（免费）。详情咨询生财宝客服。QQ：12345678 或 MSN：service@support.example 。",
                            "客户姓名无效",
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Asterisk);
                        this.textBoxBargainerName.SelectAll();
                        this.textBoxBargainerName.Focus();
                    }
                }
                else
                {
                    // Update page: the name list must be loaded before the member number is
                    // checked, so the combo box has items to select.
                    string ErrorMessage = "";

                    // The mode string is passed unchanged to FillComboBoxOfBuyerNameList; the
                    // load-all button passes "全部" instead.
                    if (this.LoadBargainNameList("空号", ref ErrorMessage))
                    {
                        this.BargainerNameLoaded = true;
                        // Selecting the first item raises
                        // comboBoxBargainerName_SelectedIndexChanged, which fills the detail
                        // fields unless the text is the combo's prompt text.
                        this.comboBoxBargainerName.SelectedIndex = 0;

                        // Checks again the member number the constructor put in textBoxMID; an
                        // empty box counts as valid.
                        if (this.IsValidMID2(this.textBoxMID.Text, ref ErrorMessage))
                        {
                            this.comboBoxBargainerName.Focus();
                        }
                        else
                        {
                            // An empty message has two causes. IsValidMID2 may have rejected the
                            // text locally (a non-digit character, such as a full-width digit), or
                            // the service may have refused without giving an error. In both cases
                            // a general explanation is shown.
                            if (ErrorMessage == "")
                            {
                                MessageBox.Show(this,
"您输入的会员编号尚未开通或不是浩莲公司分配给您的会员编号。或者您输入编号时输入法中打开了全角模式请改为半角模式输入。" + "\n\n若要使用会员功能请先向浩莲公司申请一组会员卡号（免费）。详情咨询生财宝客服。QQ：12345678 或 MSN：service@support.example。",
                                    "会员编号无效",
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Asterisk);
                                this.textBoxMID.SelectAll();
                                this.textBoxMID.Focus();
                            }
                            else
                            {
                                // A non-empty message is the service's own error text and is shown
                                // as is; focus stays where it is.
                                MessageBox.Show(this,
                                    ErrorMessage,
                                    "会员编号无效",
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Asterisk);
                            }
                        }
                    }
                    else
                    {
                        // The update page cannot work without the name list, so the dialog closes
                        // after the message.
                        ErrorMessage = ErrorMessage + "\n\n请检查是否已经连通Internet，请重试一次。";
                        MessageBox.Show(this,
                            ErrorMessage,
                            "装载客户姓名列表失败",
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Asterisk);
                        // Setting comboBoxSex.SelectedIndex above raised its change handler, so
                        // DataModified is true and this Close still goes through the save prompt
                        // in FormClosing.
                        this.Close();
                    }
                }
            }
        }
        /// <summary>
        /// “检查是否重复”按钮的Click事件函数。
        /// <br>创建日期：2006-03-26</br>
        /// <br>修改日期：2007-09-07</br>
        /// </summary>
        private void buttonCheckBargainerNameDup_Click(object sender, EventArgs e)
        {
            // Validates the typed name the same way CheckNewName does, but reports every outcome
            // at once in a message box instead of collecting messages.
            string ErrorMessage = "";
            string Message = "";
            // The name is trimmed once here, so the reserved-name comparison and the remote calls
            // all see the same text.
            string BargainerName = this.textBoxBargainerName.Text.Trim();

            if (BargainerName != "")
            {
                // CheckStringLength reports a name over 100 characters by writing into
                // ErrorMessage; the checks below run only while ErrorMessage stays empty.
                ClassData.CheckStringLength(BargainerName, 100, "客户姓名", ref ErrorMessage);

                if (ErrorMessage == "")
                {
                    // "一般往来单位" is a reserved name and is refused before any remote lookup.
                    if (BargainerName != "一般往来单位")
                    {
                        // Same three-digit rule as in Activated. A plain name passes without a
                        // remote call; a name with three consecutive digits depends on the
                        // member-number service.
                        if (this.IsValidMID(BargainerName))
                        {
                            // The returned state decides the branch. Empty means the name is
                            // unused. Text containing "失效" means an earlier record with this name
                            // exists in that state. Anything else means the name is taken.
                            string BargainerNameState = FormMain.Bargainer.BargainerNameState(BargainerName,
                                ref ErrorMessage);

                            if (ErrorMessage == "")
                            {
                                // The name is unused, so the user moves on to the member-number
                                // box.
                                if (BargainerNameState == "")
                                {
                                    MessageBox.Show(this,
                                        "您输入的客户姓名  “" + BargainerName + "” 有效，您可以继续输入其它信息了。",
                                        "客户姓名有效",
                                        MessageBoxButtons.OK,
                                        MessageBoxIcon.Asterisk);
                                    this.textBoxMID.Focus();
                                }
                                else
                                {
                                    // 如果是处于“失效”状态
                                    if (BargainerNameState.IndexOf("失效") >= 0)
                                    {
                                        // Offers to reactivate the earlier record instead of
                                        // creating a new one with the same name.
                                        Message =
                                            "您输入的客户姓名 “" + BargainerName + "” 是一个曾经使用过的客户姓名。" +
                                            "如果您现在输入的会员" + "就是以前曾经使用过的那个会员，系统可以为您恢复该会员的所有信息。" +
                                            "如果您现在输入的会员是一个新的会员，请您重新输入一个客户姓名。" +
                                            "\n\n您是否需要恢复以前的会员信息？";

                                        if (MessageBox.Show(this, Message, "客户姓名无效", MessageBoxButtons.YesNo, MessageBoxIcon.Question)
                                            == DialogResult.Yes)
                                        {
                                            // 恢复会员基本信息
                                            if (this.ActiveBargainer(BargainerName, ref ErrorMessage))
                                            {
                                                // 恢复会员基本信息成功
                                                MessageBox.Show(this,
                                                    "恢复会员基本信息成功。",
                                                    "恢复数据成功",
                                                    MessageBoxButtons.OK,
                                                    MessageBoxIcon.Asterisk);
                                                // After a successful reactivation there is nothing
                                                // left to save. DataModified is cleared before
                                                // Close, so FormClosing only closes the card port.
                                                this.DataModified = false;
                                                this.Close();
                                            }
                                            else
                                            {
                                                // 恢复会员基本信息失败
                                                MessageBox.Show(this,
                                                    ErrorMessage,
                                                    "恢复会员基本信息失败",
                                                    MessageBoxButtons.OK,
                                                    MessageBoxIcon.Asterisk);
                                            }
                                        }
                                        else
                                        {
                                            // Declining keeps the dialog open, with the name
                                            // selected for retyping.
                                            this.textBoxBargainerName.SelectAll();
                                            this.textBoxBargainerName.Focus();
                                        }
                                    }
                                    else
                                    {
                                        // The state is present but does not contain "失效": the name
                                        // belongs to an existing record.
                                        MessageBox.Show(this,
                                            "您输入的客户" + "姓名" + " “" + BargainerName + "” 已经存在，请您重新输入一个客户姓名。" + "\n",
                                            "客户姓名无效",
                                            MessageBoxButtons.OK,
                                            MessageBoxIcon.Asterisk);
                                        this.textBoxBargainerName.SelectAll();
                                        this.textBoxBargainerName.Focus();
                                    }
                                }
                            }
                            else
                            {
                                // A failed lookup is shown with the service's message and handled
                                // like an invalid name.
                                MessageBox.Show(this,
                                    ErrorMessage,
                                    "客户姓名检查失败",
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Asterisk);
                                this.textBoxBargainerName.SelectAll();
                                this.textBoxBargainerName.Focus();
                            }
                        }
                        else
                        {
                            // Reached when a name with a run of three digits, such as "A101", is
                            // not accepted by the member-number service.
                            MessageBox.Show(this,
"您输入的客户姓名与系统保留的会员编号冲突，请重新输入客户姓名。" + "\n\n请不要使用编号形式来表示客户姓名，这种表示方法和系统的会员功能冲突。" + "\n如果您现在就是想使用会员功能，需要先向浩莲公司申请一组会员卡号（免费）。详情咨询生财宝客服。QQ：12345678 或 MSN：service@support.example 。",
                                "客户姓名无效",
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Asterisk);
                            this.textBoxBargainerName.SelectAll();
                            this.textBoxBargainerName.Focus();
                        }
                    }
                    else
                    {
                        MessageBox.Show(this,
                            "“一般往来单位”是系统保留的客户姓名，您不能输入这个名称，请您重新输入客户姓名。" + "\n",
                            "客户姓名无效",
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Asterisk);
                        this.textBoxBargainerName.SelectAll();
                        this.textBoxBargainerName.Focus();
                    }
                }
                else
                {
                    // Shows the length message from CheckStringLength; focus is not moved.
                    MessageBox.Show(this,
                        ErrorMessage,
                        "提示",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Asterisk);
                }
            }
            else
            {
                // An empty or all-space name never reaches the length check or the remote checks.
                MessageBox.Show(this,
                    "客户姓名" + "不能为空，请您输入客户姓名。",
                    "客户姓名无效",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Asterisk);
                this.textBoxBargainerName.Focus();
            }
        }

        #region ********** 下面是检查控件是否输入过新数据的函数 **********

        /// <summary>
        /// “客户姓名”文本框的TextChanged事件函数。
        /// <br>创建日期：2006-03-25</br>
        /// <br>修改日期：2006-03-25</br>
        /// </summary>
        private void textBoxBargainerName_TextChanged(object sender, EventArgs e)
        {
            // Each change handler in this region does the same two things: it re-enables the save
            // button and marks the form dirty for FormClosing. They also fire when code assigns
            // values, for example in SetBargainerInfo or SetCardID.
            this.buttonSaveQuit.Enabled = true;
            this.DataModified = true;
        }

        /// <summary>
        /// “编号”文本框的TextChanged事件函数。
        /// <br>创建日期：2006-03-25</br>
        /// <br>修改日期：2006-03-25</br>
        /// </summary>
        private void textBoxName_TextChanged(object sender, EventArgs e)
        {
            // Despite its name, this handler is wired to textBoxMID, so card numbers written by
            // SetCardID also mark the form dirty.
            this.buttonSaveQuit.Enabled = true;
            this.DataModified = true;
        }

        /// <summary>
        /// “性别”下拉单列表框的SelectedIndexChanged事件函数。
        /// <br>创建日期：2006-08-05</br>
        /// <br>修改日期：2006-08-05</br>
        /// </summary>
        private void comboBoxSex_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Also raised when Activated sets the first index 0, and when SetBargainerInfo maps a
            // stored sex value.
            this.buttonSaveQuit.Enabled = true;
            this.DataModified = true;
        }

        /// <summary>
        /// “入会日期”日期选择器的ValueChanged事件函数。
        /// <br>创建日期：2006-08-05</br>
        /// <br>修改日期：2006-08-05</br>
        /// </summary>
        private void dateTimePickerJoinDate_ValueChanged(object sender, EventArgs e)
        {
            // SetBargainerInfo writes parsed dates into both pickers, which also lands here and in
            // the birthday handler.
            this.buttonSaveQuit.Enabled = true;
            this.DataModified = true;
        }

        /// <summary>
        /// “生日”日期选择器的ValueChanged事件函数。
        /// <br>创建日期：2006-08-05</br>
        /// <br>修改日期：2006-08-05</br>
        /// </summary>
        private void dateTimePickerBirthday_ValueChanged(object sender, EventArgs e)
        {
            this.buttonSaveQuit.Enabled = true;
            this.DataModified = true;
        }

        /// <summary>
        /// “身份证号”文本框的TextChanged事件函数。
        /// <br>创建日期：2006-04-12</br>
        /// <br>修改日期：2006-04-12</br>
        /// </summary>
        private void textBoxID_TextChanged(object sender, EventArgs e)
        {
            this.buttonSaveQuit.Enabled = true;
            this.DataModified = true;
        }

        /// <summary>
        /// “Email”文本框的TextChanged事件函数。
        /// <br>创建日期：2006-08-05</br>
        /// <br>修改日期：2006-08-05</br>
        /// </summary>
        private void textBoxEmail_TextChanged(object sender, EventArgs e)
        {
            this.buttonSaveQuit.Enabled = true;
            this.DataModified = true;
        }

        /// <summary>
        /// “电话”文本框的TextChanged事件函数。
        /// <br>创建日期：2006-08-05</br>
        /// <br>修改日期：2006-08-05</br>
        /// </summary>
        private void textBoxTel1_TextChanged(object sender, EventArgs e)
        {
            this.buttonSaveQuit.Enabled = true;
            this.DataModified = true;
        }

        /// <summary>
        /// “MSN”文本框的TextChanged事件函数。
        /// <br>创建日期：2006-08-05</br>
        /// <br>修改日期：2006-08-05</br>
        /// </summary>
        private void textBoxMSN_TextChanged(object sender, EventArgs e)
        {
            this.buttonSaveQuit.Enabled = true;
            this.DataModified = true;
        }

        /// <summary>
        /// “QQ号码”文本框的TextChanged事件函数。
        /// <br>创建日期：2006-08-05</br>
        /// <br>修改日期：2006-08-05</br>
        /// </summary>
        private void textBoxQQ_TextChanged(object sender, EventArgs e)
        {
            this.buttonSaveQuit.Enabled = true;
            this.DataModified = true;
        }

        /// <summary>
        /// “地址”文本框的TextChanged事件函数。
        /// <br>创建日期：2006-08-05</br>
        /// <br>修改日期：2006-08-05</br>
        /// </summary>
        private void textBoxAddress1_TextChanged(object sender, EventArgs e)
        {
            this.buttonSaveQuit.Enabled = true;
            this.DataModified = true;
        }

        /// <summary>
        /// “邮编”文本框的TextChanged事件函数。
        /// <br>创建日期：2006-08-05</br>
        /// <br>修改日期：2006-08-05</br>
        /// </summary>
        private void textBoxPostCode1_TextChanged(object sender, EventArgs e)
        {
            this.buttonSaveQuit.Enabled = true;
            this.DataModified = true;
        }

        #endregion

        /// <summary>
        /// 检查各个控件输入内容的正确性和有效性。
        /// <br>创建日期：2006-03-27</br>
        /// <br>修改日期：2006-09-06</br>
        /// </summary>
        /// <returns>若错误，则返回错误信息；若正确，则返回""。</returns>
        private string CheckData()
        {
            // Collects the messages from the length and member-number checks. It is kept separate
            // so it can be appended after the name-specific messages.
            string ErrorMessage1 = "";
            // The name checks append to this header. If nothing is appended, the header alone is
            // turned back into "" at the end.
            string ErrorMessage = "请检查以下项目：\n";
            string MID = "";

            // 提示信息
            if (this.tabControlRequid.SelectedIndex == 0)
            {
                // CheckNewName may replace the whole message with the marker "ActivedBargainer"
                // after the user agrees to reactivate an earlier record; it may also show that
                // question from here.
                this.CheckNewName(ref ErrorMessage);

                if ((ErrorMessage == "ActivedBargainer") || (ErrorMessage == "恢复会员基本信息失败。\n"))
                {
                    // The marker goes back to the caller unchanged. buttonSaveQuit_Click then
                    // closes the form, and FormClosing returns without saving.
                    return ErrorMessage;
                }
            }
            else
            {
                // Update page: the combo text must match one of the loaded names.
                this.CheckExistName(ref ErrorMessage);
            }

            // The combo box name is limited to 100 characters; any message goes into
            // ErrorMessage1.
            string BargainerName = this.comboBoxBargainerName.Text.Trim();
            ClassLibraryCommon.ClassData.CheckStringLength(BargainerName, 100, "客户姓名", ref ErrorMessage1);

            MID = this.textBoxMID.Text.Trim();
            // A member number longer than 25 characters gets only the length message; the remote
            // check runs only when the length is within the limit.
            if (ClassLibraryCommon.ClassData.CheckStringLength(MID, 25, "会员编号", ref ErrorMessage1))
            {
                // IsValidMID2 accepts an empty box, so the member number is optional. Non-digit
                // text, and digits the service rejects, add the explanation below.
                if (!this.IsValidMID2(MID, ref ErrorMessage1))
                {
                    ErrorMessage = ErrorMessage +
"您输入的会员编号尚未开通或不是浩莲公司分配给您的会员编号。" + "\n\n若要使用会员功能请先向浩莲公司申请一组会员卡号（免费）。详情咨询生财宝客服。QQ：12345678 或 MSN：service@support.example 。\n";
                }
            }

            // The remaining limits are: ID 25, Email 100, phone 100, MSN 100, QQ 25, address 100
            // and postcode 10 characters. Each check adds its own message to ErrorMessage1.
            ClassLibraryCommon.ClassData.CheckStringLength(this.textBoxID.Text.Trim(), 25, "身份证号", ref ErrorMessage1);
            ClassLibraryCommon.ClassData.CheckStringLength(this.textBoxEmail.Text.Trim(), 100, "Email", ref ErrorMessage1);
            ClassLibraryCommon.ClassData.CheckStringLength(this.textBoxTel1.Text.Trim(), 100, "电话", ref ErrorMessage1);
            ClassLibraryCommon.ClassData.CheckStringLength(this.textBoxMSN.Text.Trim(), 100, "MSN", ref ErrorMessage1);
            ClassLibraryCommon.ClassData.CheckStringLength(this.textBoxQQ.Text.Trim(), 25, "QQ号", ref ErrorMessage1);
            ClassLibraryCommon.ClassData.CheckStringLength(this.textBoxAddress1.Text.Trim(), 100, "地址", ref ErrorMessage1);
            ClassLibraryCommon.ClassData.CheckStringLength(this.textBoxPostCode1.Text.Trim(), 10, "邮编", ref ErrorMessage1);

            // Field messages come after the header and the name messages.
            if (ErrorMessage1 != "")
            {
                ErrorMessage = ErrorMessage + ErrorMessage1;
            }

            // 如果没有出现错误信息
            if (ErrorMessage == "请检查以下项目：\n")
            {
                // Example: if every field is fine, only the header is left; it becomes "", which
                // tells the caller to save.
                ErrorMessage = "";
            }

            return ErrorMessage;
        }

        /// <summary>
        /// 检查“更新会员基本信息”的数据。
        /// <br>创建日期：2006-06-12</br>
        /// <br>修改日期：2006-09-06</br>
        /// </summary>
        /// <param name="ErrorMessage"><see cref="String"/>类型的引用参数，返回错误信息。</param>
        private void CheckExistName(ref string ErrorMessage)
        {
            // Compares case-insensitively after trimming, so "abc " matches a loaded item "ABC".
            string ComboBoxTest = this.comboBoxBargainerName.Text.Trim();
            bool found = false;

            if (ComboBoxTest != "")
            {
                // A linear scan over the loaded items. The list comes from LoadBargainNameList, so
                // if no list is loaded, every non-empty name is reported as missing.
                for (int i = 0; i < this.comboBoxBargainerName.Items.Count; i++)
                {
                    string TempName1 = this.comboBoxBargainerName.Items[i].ToString();

                    if (TempName1.Trim().ToUpper() == ComboBoxTest.Trim().ToUpper())
                    {
                        found = true;
                        break;
                    }
                }

                if (!found)
                {
                    ErrorMessage = ErrorMessage + "客户姓名不存在。\n";
                }
            }
            else
            {
                ErrorMessage = ErrorMessage + "客户姓名不能为空。\n";
            }
        }

        /// <summary>
        /// 检查“增加客户基本信息”的数据。
        /// <br>创建日期：2006-09-06</br>
        /// <br>修改日期：2007-09-07</br>
        /// </summary>
        /// <param name="ErrorMessage"><see cref="String"/>类型的引用参数，返回错误信息。</param>
        private void CheckNewName(ref string ErrorMessage)
        {
            // Runs the same sequence of checks as buttonCheckBargainerNameDup_Click, but appends
            // messages to ErrorMessage instead of showing them. The reactivation question is still
            // asked here.
            string ComboBoxTest = this.textBoxBargainerName.Text.Trim();
            // Holds errors from the state lookup and from reactivation; from these branches,
            // ErrorMessage receives only fixed texts.
            string ErrorMessage1 = "";

            if (ComboBoxTest != "")
            {
                if (ComboBoxTest != "一般往来单位")
                {
                    if (this.IsValidMID(ComboBoxTest))
                    {
                        string BargainerNameState = FormMain.Bargainer.BargainerNameState(ComboBoxTest,
                            ref ErrorMessage1);

                        if (ErrorMessage1 == "")
                        {
                            // Unused name: nothing is appended, so CheckData goes on to the field
                            // checks.
                            if (BargainerNameState == "")
                            {
                                // Do nothing
                            }
                            else
                            {
                                // 如果是处于“失效”状态
                                if (BargainerNameState.IndexOf("失效") >= 0)
                                {
                                    string Message =
                                        "您输入的会员姓名 “" + ComboBoxTest + "” 是一个曾经使用过的会员姓名。" +
                                        "如果您现在输入的会员" + "就是以前曾经使用过的那个会员，系统可以为您恢复该会员的所有信息。" +
                                        "如果您现在输入的会员是一个新的会员，请您重新输入一个会员姓名。" +
                                        "\n\n您是否需要恢复以前的会员信息？";

                                    if (MessageBox.Show
                                        (this, Message, "会员姓名无效", MessageBoxButtons.YesNo, MessageBoxIcon.Question)
                                        == DialogResult.Yes)
                                    {
                                        // The wait window is shown around ActiveBargainer and
                                        // hidden on both outcomes before any message box appears.
                                        ClassLibraryCommon.ClassWaitMessage WaitMessageForm =
                                            new ClassWaitMessage("正在激活数据，请稍候......");
                                        WaitMessageForm.Show();

                                        // 恢复会员基本信息
                                        if (this.ActiveBargainer(ComboBoxTest, ref ErrorMessage1))
                                        {
                                            // 恢复会员基本信息成功
                                            WaitMessageForm.Hide();
                                            MessageBox.Show(this,
                                                "恢复会员基本信息成功。",
                                                "恢复数据成功",
                                                MessageBoxButtons.OK,
                                                MessageBoxIcon.Asterisk);
                                            // Assigned, not appended: the whole message becomes
                                            // the marker, so CheckData and its callers can
                                            // recognise it by equality.
                                            ErrorMessage = "ActivedBargainer";
                                            // Nothing is left to save after reactivation, so the
                                            // Close that follows does not prompt.
                                            this.DataModified = false;
                                        }
                                        else
                                        {
                                            // 恢复会员基本信息失败
                                            WaitMessageForm.Hide();
                                            ErrorMessage = ErrorMessage + "恢复会员基本信息失败。\n";
                                        }
                                    }
                                    else
                                    {
                                        // If the user declines reactivation, the name cannot be
                                        // used for a new record.
                                        ErrorMessage = ErrorMessage +
                                            "您输入的会员姓名 “" + ComboBoxTest + "” 曾经被使用过，系统中存在该会员的业务数据。" +
                                            "您不能再使用这个会员姓名，您需要输入另外的一个会员姓名，以区别以前的会员。\n";
                                    }
                                }
                                else
                                {
                                    ErrorMessage = ErrorMessage +
                                        "您输入的会员" + "姓名" + " “" + ComboBoxTest + "” 已经存在，请您重新输入一个会员姓名。" + "\n";
                                }
                            }
                        }
                    }
                    else
                    {
                        // Reached when the name contains three consecutive digits and the
                        // member-number service does not accept it.
                        ErrorMessage = ErrorMessage +
"您输入的客户姓名与系统保留的会员编号冲突，请重新输入客户姓名。" + "\n\n请不要使用编号形式来表示客户姓名，这种表示方法和系统的会员功能冲突。" + "\n如果您现在就是想使用会员功能，需要先向浩莲公司申请一组会员卡号（免费）。详情咨询生财宝客服。QQ：12345678 或 MSN：service@support.example 。";
                    }
                }
                else
                {
                    ErrorMessage = ErrorMessage +
                        "“一般往来单位”是系统保留的会员姓名，您不能输入这个简称，请您重新输入客户姓名。" + "\n";
                }
            }
            else
            {
                ErrorMessage = ErrorMessage + "客户姓名不能为空。\n";
            }
        }

        /// <summary>
        /// 执行保存数据操作。
        /// <br>创建日期：2006-03-27</br>
        /// <br>修改日期：2006-09-06</br>
        /// </summary>
        /// <param name="ErrorMessage"><see cref="String"/>类型的引用参数。返回错误信息。</param>
        /// <returns>保存成功返回true，保存失败返回false。</returns>
        private bool SaveBargainerBaseInfo(ref string ErrorMessage)
        {
            bool SaveResult = false;

            // The selected page chooses between creating a record (index 0) and updating one
            // (index 1), the same rule CheckData used.
            if (this.tabControlRequid.SelectedIndex == 0)
            {
                if (this.InsertBargainerInfo(ref ErrorMessage))
                {
                    SaveResult = true;
                }
            }
            else
            {
                if (this.UpdateBargainerInfo(ref ErrorMessage))
                {
                    SaveResult = true;
                }
            }

            // Success clears DataModified, so the Close that follows does not prompt. Failure
            // keeps it set, so closing still offers to save.
            if (SaveResult)
            {
                DataModified = false;
            }
            else
            {
                DataModified = true;
            }

            return SaveResult;
        }

        /// <summary>
        /// 执行并增加客户基本信息数据操作。
        /// <br>创建日期：2006-09-06</br>
        /// <br>修改日期：2006-09-06</br>
        /// </summary>
        /// <param name="ErrorMessage"><see cref="String"/>类型的引用参数。返回错误信息。</param>
        /// <returns>保存成功返回true，保存失败返回false。</returns>
        private bool InsertBargainerInfo(ref string ErrorMessage)
        {
            bool SaveResult = false;

            string BargainerName = this.textBoxBargainerName.Text.Trim();
            // New records are always created as buyers only: not a vendor, and with both due flags
            // set to "否".
            string IsVendor = "否";
            string IsBuyer = "是";
            string IsDueMoney = "否";
            string IsDueMerchandise = "否";
            string MID = this.textBoxMID.Text;
            string Sex = this.comboBoxSex.Text;
            // "尚未选择" is the first, no-choice item of comboBoxSex in the designer and is stored as
            // an empty string.
            if (Sex == "尚未选择")
            {
                Sex = "";
            }
            DateTime JoinDate = this.dateTimePickerJoinDate.Value;
            DateTime Birthday = this.dateTimePickerBirthday.Value;
            string ID = this.textBoxID.Text;
            string Email = this.textBoxEmail.Text;
            string MSN = this.textBoxMSN.Text;
            string QQ = this.textBoxQQ.Text;
            // ClassData.MakeSpellCode builds the aid code from the name; the code is then cut to
            // at most 20 characters.
            string AidCode = ClassLibraryCommon.ClassData.MakeSpellCode(this.textBoxBargainerName.Text,
                false, false, true);

            // Example: a 26-character code is cut to 20. A 6-character code sets MaxLen to 6, so
            // Substring does not run past the end.
            int MaxLen = 20;
            if (AidCode.Length < MaxLen)
            {
                MaxLen = AidCode.Length;
            }
            AidCode = AidCode.Substring(0, MaxLen);

            // These company-style fields have no controls on this form and are saved empty.
            string Leader = "";
            string Bank = "";
            string AccountID = "";
            string TaxID = "";
            string Phone = this.textBoxTel1.Text.Trim();
            string Fax = "";
            string Address = this.textBoxAddress1.Text.Trim();
            string PostCode = this.textBoxPostCode1.Text.Trim();
            string HTTP = "";
            string Memo = "";

            // The record goes through FormMain.Bargainer first, and the local table is written
            // only after that call returns true. If the local write then fails, the first write
            // stays in place and the method returns false.
            if (FormMain.Bargainer.Add(BargainerName, IsVendor, IsBuyer, IsDueMoney, IsDueMerchandise,
                MID, Sex, JoinDate, Birthday, ID, Email, MSN, QQ, AidCode, Leader, Bank, AccountID,
                TaxID, Phone, Fax, Address, PostCode, HTTP, Memo, ref ErrorMessage))
            {
                // Arguments are positional: MID is the seventh argument and arrives in
                // AddBargainerInfoIntoLocal's Name parameter.
                if (this.AddBargainerInfoIntoLocal(FormMain.SystemParameter.UserInfoString,
                    BargainerName, IsVendor, IsBuyer, IsDueMoney, IsDueMerchandise,
                    MID, Sex, JoinDate, Birthday, ID, Email, MSN, QQ, AidCode,
                    Leader, Bank, AccountID, TaxID, Phone, Fax, Address, PostCode, HTTP, Memo,
                    ref ErrorMessage))
                {
                    SaveResult = true;
                }
            }

            return SaveResult;
        }

        /// <summary>
        /// 执行并修改客户基本信息数据操作。
        /// <br>创建日期：2006-06-12</br>
        /// <br>修改日期：2006-09-06</br>
        /// </summary>
        /// <param name="ErrorMessage"><see cref="String"/>类型的引用参数。返回错误信息。</param>
        /// <returns>保存成功返回true，保存失败返回false。</returns>
        private bool UpdateBargainerInfo(ref string ErrorMessage)
        {
            bool SaveResult = false;

            // On the update page, the record is identified by the combo text, the same name
            // CheckExistName matched against the list.
            string BargainerName = this.comboBoxBargainerName.Text.Trim();
            string MID = this.textBoxMID.Text;
            string Sex = this.comboBoxSex.Text;
            if (Sex == "尚未选择")
            {
                Sex = "";
            }
            DateTime JoinDate = this.dateTimePickerJoinDate.Value;
            DateTime Birthday = this.dateTimePickerBirthday.Value;
            string ID = this.textBoxID.Text;
            string Email = this.textBoxEmail.Text;
            string MSN = this.textBoxMSN.Text;
            string QQ = this.textBoxQQ.Text;
            // The aid code is rebuilt from the name on every update and cut to 20 characters, as
            // on insert.
            string AidCode = ClassLibraryCommon.ClassData.MakeSpellCode(BargainerName,
                false, false, true);

            int MaxLen = 20;
            if (AidCode.Length < MaxLen)
            {
                MaxLen = AidCode.Length;
            }
            AidCode = AidCode.Substring(0, MaxLen);

            string Phone = this.textBoxTel1.Text.Trim();
            string Address = this.textBoxAddress1.Text.Trim();
            string PostCode = this.textBoxPostCode1.Text.Trim();

            // Only these fields are changed; the flags and company fields of the existing record
            // are not passed.
            if (FormMain.Bargainer.Update(BargainerName, MID, Sex, JoinDate, Birthday,
                ID, Email, MSN, QQ, AidCode, Phone, Address, PostCode,
                ref ErrorMessage))
            {
                // The local row is updated only after the FormMain.Bargainer update succeeds.
                if (this.UpdateBargainerInfoInLocal(FormMain.SystemParameter.UserInfoString,
                    BargainerName, MID, Sex, JoinDate, Birthday, ID, Email, MSN, QQ, AidCode, Phone, Address, PostCode,
                    ref ErrorMessage))
                {
                    SaveResult = true;
                }
            }

            return SaveResult;
        }

        /// <summary>
        /// “放弃并退出”按钮的Click事件函数。
        /// </summary>
        private void buttonCancelQuit_Click(object sender, EventArgs e)
        {
            // The designer also gives this button DialogResult Cancel. Close still goes through
            // FormClosing, which offers to save while DataModified is true.
            this.Close();
        }

        /// <summary>
        /// 激活客户信息
        /// </summary>
        /// <param name="BargainerName">要装载客户资料的客户</param>
        /// <param name="ErrorMessage">返回的错误信息。</param>
        /// <returns>若成功则返回true，失败则返回false。</returns>
        private bool ActiveBargainer(string BargainerName, ref string ErrorMessage)
        {
            // Wraps FormMain.Bargainer.ActiveBargainer. On success it clears the shared
            // FormMain.Bargainer.Loaded flag; on failure it appends a fixed error code to whatever
            // message the call produced.
            bool Result;

            // 恢复会员基本信息
            if (FormMain.Bargainer.ActiveBargainer(BargainerName, ref ErrorMessage))
            {
                // 恢复会员基本信息成功
                FormMain.Bargainer.Loaded = false;
                Result = true;
            }
            else
            {
                Result = false;
                ErrorMessage = ErrorMessage + "错误代码：0603251640。恢复会员基本信息失败。\n";
            }

            return Result;
        }

        /// <summary>
        /// 当前类的FormClosing事件函数。
        /// <br>修改日期：2006-03-25</br>
        /// <br>修改日期：2006-09-06</br>
        /// </summary>
        private void FormPOSAddCustom_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Runs for every close, including the Close calls in this class after a successful
            // save; there DataModified is already false and only the port is closed.
            if (this.DataModified)
            {
                // Yes validates and saves the same way buttonSaveQuit_Click does, No discards the
                // input, and Cancel keeps the dialog open.
                switch (MessageBox.Show
                    (this, "数据尚未保存，是否保存对数据的修改？", "确认", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question))
                {
                    case DialogResult.Yes:
                        #region ***** “是”处理部分 *****

                        // Same validation as the save button; the name checks may still ask the
                        // reactivation question from inside this handler.
                        string ErrorMessage = this.CheckData();
                        // Reactivation already happened inside CheckData, so the form may close
                        // without saving the other fields.
                        if (ErrorMessage == "ActivedBargainer")
                        {
                            if (this.UseRFIDCard)
                            {
                                try
                                {
                                    this.serialPortCard.Close();
                                }
                                catch { }
                            }

                            return;
                        }

                        // Only an empty result from CheckData means every check passed.
                        if (ErrorMessage == "")
                        {
                            ClassLibraryCommon.ClassWaitMessage WaitMessageForm = new ClassWaitMessage("正在保存数据，请稍候......");
                            WaitMessageForm.Show();

                            if (this.SaveBargainerBaseInfo(ref ErrorMessage))
                            {
                                if (this.UseRFIDCard)
                                {
                                    try
                                    {
                                        this.serialPortCard.Close();
                                    }
                                    catch { }
                                }
                                // 挑选客户名
                                if (this.tabControlRequid.SelectedIndex == 0)
                                {
                                    // FormMain.ChoosedBargainerName receives the saved name, so
                                    // the caller can pick it up after the dialog. The name comes
                                    // from the text box or the combo box, depending on the page.
                                    FormMain.ChoosedBargainerName = this.textBoxBargainerName.Text.Trim();
                                }
                                else
                                {
                                    FormMain.ChoosedBargainerName = this.comboBoxBargainerName.Text.Trim();
                                }
                            }
                            else
                            {
                                ErrorMessage = ErrorMessage + "错误代码：0504031024。保存会员基本信息失败。\n";
                                MessageBox.Show(this,
                                    ErrorMessage,
                                    "保存会员基本信息失败",
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Asterisk);
                                // A failed save cancels the close so the input is not lost; the
                                // wait window is hidden only after the message box is dismissed.
                                e.Cancel = true;
                            }
                            WaitMessageForm.Hide();
                        }
                        else
                        {
                            MessageBox.Show(this,
                                ErrorMessage,
                                "提示",
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Asterisk);
                            // Validation messages keep the dialog open.
                            e.Cancel = true;
                        }

                        #endregion
                        break;
                    case DialogResult.No:
                        #region ***** “否”处理部分 *****
                        // Discarding still closes the card port.
                        if (this.UseRFIDCard)
                        {
                            try
                            {
                                this.serialPortCard.Close();
                            }
                            catch { }
                        }
                        #endregion
                        break;
                    case DialogResult.Cancel:
                        #region ***** “取消”处理部分 *****
                        e.Cancel = true;
                        #endregion
                        break;
                }
            }
            else
            {
                if (this.UseRFIDCard)
                {
                    try
                    {
                        this.serialPortCard.Close();
                    }
                    catch { }
                }
            }
        }

        /// <summary>
        /// 从系统参数装载RFID状态
        /// </summary>
        private void LoadRFIDState()
        {
            string MessageString = "";
            // GetSystemParameter is called for "使用RFID会员卡" with "是" as the second argument, and
            // its boolean result becomes UseRFIDCard.
            this.UseRFIDCard = FormMain.SystemParameter.GetSystemParameter("使用RFID会员卡", "是", ref MessageString);
            // A message from the lookup is shown, but the boolean is kept whatever its value.
            if (MessageString != "")
            {
                MessageString = MessageString + "错误代码：0605012345。装载会员设置信息失败。\n";
                MessageBox.Show(this, MessageString, "装载会员设置信息失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }
        /// <summary>
        /// 当触发DataReceived事件的时候，触发该事件处理函数,获得会员卡UID
        /// </summary>
        private void serialPortCard_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            // Runs on the serial port's event thread, not the UI thread, which is why the result
            // goes through SetCardID.
            byte[] ReadBuffer = new byte[100];
            // The 100 ms pause gives the rest of a card's bytes time to arrive before the single
            // Read call.
            Thread.Sleep(100);
            // The count returned by Read is not used; buffer positions that Read did not fill stay
            // zero.
            this.serialPortCard.Read(ReadBuffer, 0, 100);

            // All 100 bytes are appended, filled or not, so CardID is at least 100 characters long
            // and Substring(1, 10) cannot run past its end.
            for (int i = 0; i < ReadBuffer.Length; i++)
            {
                this.CardID = this.CardID + (char)ReadBuffer[i];
            }

            // Drops the first character and keeps the next ten. Example: if the port delivered 12
            // bytes, characters 1 to 10 are kept; with fewer than 11 bytes, the end of the result
            // is zero characters.
            this.CardID = this.CardID.Substring(1, 10);//截取有用的数据

            ReceivedCardID(this.CardID);
            // Reset so the next card starts from an empty string.
            this.CardID = "";
        }

        /// <summary>
        /// 处理收到的会员卡号。
        /// </summary>
        /// <param name="CardID"></param>
        private void ReceivedCardID(string CardID)
        {
            // Only forwards to SetCardID, which handles the thread switch.
            this.SetCardID(CardID);
            return;
        }
        /// <summary>
        /// delegate设置文本函数
        /// </summary>
        /// <param name="text"></param>
        private void SetCardID(string text)
        {
            // InvokeRequired required compares the thread ID of the
            // calling thread to the thread ID of the creating thread.
            // If these threads are different, it returns true.
            if (this.textBoxMID.InvokeRequired)
            {
                // Invoke runs SetCardID again on the UI thread, where InvokeRequired is false and
                // the else branch writes the text; the serial thread waits until that finishes.
                SetTextCallback d = new SetTextCallback(SetCardID);
                
                this.Invoke(d, new object[] { text });
                
            }
            else
            {
                // Writing the text raises textBoxName_TextChanged and marks the form dirty;
                // textBoxName_Leave validates the number only when focus leaves the box.
                textBoxMID.Text = text;
            }
            return;
        }

        /// <summary>
        /// 在本地增加客户信息
        /// </summary>
        /// <param name="UserInfoString">用户信息。</param>
        /// <param name="BargainerName">客户名称</param>
        /// <param name="IsVendor">是否为供货商。</param>
        /// <param name="IsBuyer">是否为顾客。</param>
        /// <param name="IsDueMoney">是否有资金往来。</param>
        /// <param name="IsDueMerchandise">是否有商品往来。</param>
        /// <param name="Name">姓名。</param>
        /// <param name="Sex">性别。</param>
        /// <param name="JoinDate">入会日期。</param>
        /// <param name="Birthday">生日。</param>
        /// <param name="ID">身份证号</param>
        /// <param name="Email">Email</param>
        /// <param name="MSN">MSN</param>
        /// <param name="QQ">QQ</param>
        /// <param name="AidCode">助记码。</param>
        /// <param name="Leader">负责人。</param>
        /// <param name="Bank">开户行名称。</param>
        /// <param name="AccountID">账号。</param>
        /// <param name="TaxID">税号。</param>
        /// <param name="Phone">电话。</param>
        /// <param name="Fax">传真。</param>
        /// <param name="Address">地址。</param>
        /// <param name="PostCode">邮编。</param>
        /// <param name="HTTP">HTTP。</param>
        /// <param name="Memo">备注。</param>
        /// <param name="ErrorMessage"><see cref="String"/>类型的引用参数，用于返回操作过程中返回的错误信息。</param>
        /// <returns>执行成功返回true，否则返回false。</returns>
        public bool AddBargainerInfoIntoLocal(string UserInfoString, string BargainerName, string IsVendor, string IsBuyer,
string IsDueMoney, string IsDueMerchandise, string Name, string Sex, DateTime JoinDate, DateTime Birthday,
string ID, string Email, string MSN, string QQ, string AidCode, string Leader, string Bank, string AccountID,
string TaxID, string Phone, string Fax, string Address, string PostCode, string HTTP, string Memo,
ref string ErrorMessage)
        {
            bool Result = false;

            // ClassUserInfo parses UserInfoString here only for its UserID, which links the row to
            // the current user.
            ClassLibraryUserInfo.ClassUserInfo UserInfo = new ClassLibraryUserInfo.ClassUserInfo(UserInfoString);

            try
            {
                // A new connection is created on each call from FormMain.LocalConnectionString.
                System.Data.OleDb.OleDbConnection LocalConn =
                    new System.Data.OleDb.OleDbConnection(FormMain.LocalConnectionString);

                // The @names in the SQL are only parameter markers: the OleDb provider binds by
                // position, so the Parameters.Add order below must match the VALUES order exactly.
                // The 有效 column gets the literal '是'.
                System.Data.OleDb.OleDbCommand AddCommand =
                    new System.Data.OleDb.OleDbCommand("INSERT INTO 往来单位基本信息 ( " +
                    "用户编号, 往来单位名称, 往来单位简称, 往来单位编号, 往来单位助记码, " +
                    "是否为供货商, 是否为顾客, 是否有资金往来, 是否有商品往来, " +
                    "负责人, 开户行, 账号, 税号, 联系电话, 传真, Email, 网址, 邮政地址, 邮政编码, 说明, " +
                    "姓名, 性别, 入会日期, 身份证号, 生日, MSN, QQ, 有效 ) " +
                    "VALUES ( @UserID, @ShortName, @FullName, @Code, @AidCode, " +
                    "@IsVendor, @IsBuyer, @IsDueMoney, @IsDueMerchandise, " +
                    "@Leader, @Bank, @AccountID, @TaxID, @Phone, @Fax, @Email, @HTTP, @Address, @PostCode, @Memo, " +
                    "@Name, @Sex, @JoinDate, @ID, @Birthday, @MSN, @QQ,'是')", LocalConn);

                // Added in the same order as the VALUES list. Inserting or moving one here shifts
                // every later value into the wrong column.
                AddCommand.Parameters.Add("@UserID", System.Data.OleDb.OleDbType.VarChar);
                AddCommand.Parameters.Add("@ShortName", System.Data.OleDb.OleDbType.VarChar);
                AddCommand.Parameters.Add("@FullName", System.Data.OleDb.OleDbType.VarChar);
                AddCommand.Parameters.Add("@Code", System.Data.OleDb.OleDbType.VarChar);
                AddCommand.Parameters.Add("@AidCode", System.Data.OleDb.OleDbType.VarChar);
                AddCommand.Parameters.Add("@IsVendor", System.Data.OleDb.OleDbType.VarChar);
                AddCommand.Parameters.Add("@IsBuyer", System.Data.OleDb.OleDbType.VarChar);
                AddCommand.Parameters.Add("@IsDueMoney", System.Data.OleDb.OleDbType.VarChar);
                AddCommand.Parameters.Add("@IsDueMerchandise", System.Data.OleDb.OleDbType.VarChar);
                AddCommand.Parameters.Add("@Leader", System.Data.OleDb.OleDbType.VarChar);
                AddCommand.Parameters.Add("@Bank", System.Data.OleDb.OleDbType.VarChar);
                AddCommand.Parameters.Add("@AccountID", System.Data.OleDb.OleDbType.VarChar);
                AddCommand.Parameters.Add("@TaxID", System.Data.OleDb.OleDbType.VarChar);
                AddCommand.Parameters.Add("@Phone", System.Data.OleDb.OleDbType.VarChar);
                AddCommand.Parameters.Add("@Fax", System.Data.OleDb.OleDbType.VarChar);
                AddCommand.Parameters.Add("@Email", System.Data.OleDb.OleDbType.VarChar);
                AddCommand.Parameters.Add("@HTTP", System.Data.OleDb.OleDbType.VarChar);
                AddCommand.Parameters.Add("@Address", System.Data.OleDb.OleDbType.VarChar);
                AddCommand.Parameters.Add("@PostCode", System.Data.OleDb.OleDbType.VarChar);
                AddCommand.Parameters.Add("@Memo", System.Data.OleDb.OleDbType.VarChar);
                AddCommand.Parameters.Add("@Name", System.Data.OleDb.OleDbType.VarChar);
                AddCommand.Parameters.Add("@Sex", System.Data.OleDb.OleDbType.VarChar);
                // The two dates are typed Date; all other parameters are VarChar.
                AddCommand.Parameters.Add("@JoinDate", System.Data.OleDb.OleDbType.Date);
                AddCommand.Parameters.Add("@ID", System.Data.OleDb.OleDbType.VarChar);
                AddCommand.Parameters.Add("@Birthday", System.Data.OleDb.OleDbType.Date);
                AddCommand.Parameters.Add("@MSN", System.Data.OleDb.OleDbType.VarChar);
                AddCommand.Parameters.Add("@QQ", System.Data.OleDb.OleDbType.VarChar);

                AddCommand.Parameters["@UserID"].Value = UserInfo.UserID;
                // By position, BargainerName fills 往来单位名称, and the empty @FullName and @Code
                // values fill 往来单位简称 and 往来单位编号.
                AddCommand.Parameters["@ShortName"].Value = BargainerName;
                AddCommand.Parameters["@FullName"].Value = "";
                AddCommand.Parameters["@Code"].Value = "";
                AddCommand.Parameters["@AidCode"].Value = AidCode;
                AddCommand.Parameters["@IsVendor"].Value = IsVendor;
                AddCommand.Parameters["@IsBuyer"].Value = IsBuyer;
                AddCommand.Parameters["@IsDueMoney"].Value = IsDueMoney;
                AddCommand.Parameters["@IsDueMerchandise"].Value = IsDueMerchandise;
                AddCommand.Parameters["@Leader"].Value = Leader;
                AddCommand.Parameters["@Bank"].Value = Bank;
                AddCommand.Parameters["@AccountID"].Value = AccountID;
                AddCommand.Parameters["@TaxID"].Value = TaxID;
                AddCommand.Parameters["@Phone"].Value = Phone;
                AddCommand.Parameters["@Fax"].Value = Fax;
                AddCommand.Parameters["@Email"].Value = Email;
                AddCommand.Parameters["@HTTP"].Value = HTTP;
                AddCommand.Parameters["@Address"].Value = Address;
                AddCommand.Parameters["@PostCode"].Value = PostCode;
                AddCommand.Parameters["@Memo"].Value = Memo;
                // Name carries whatever the caller passed as the seventh argument.
                // InsertBargainerInfo passes the member number there, so it is stored in 姓名.
                AddCommand.Parameters["@Name"].Value = Name;
                AddCommand.Parameters["@Sex"].Value = Sex;
                AddCommand.Parameters["@JoinDate"].Value = JoinDate;
                AddCommand.Parameters["@ID"].Value = ID;
                AddCommand.Parameters["@Birthday"].Value = Birthday;
                AddCommand.Parameters["@MSN"].Value = MSN;
                AddCommand.Parameters["@QQ"].Value = QQ;

                // Open, execute and close all run inside the try. Only OleDbException is caught,
                // so other exceptions leave this method.
                AddCommand.Connection.Open();
                AddCommand.ExecuteNonQuery();
                AddCommand.Connection.Close();

                Result = true;
            }
            catch (System.Data.OleDb.OleDbException Error)
            {
                // Each provider error adds its index, message and source to ErrorMessage, followed
                // by a fixed error code.
                for (int i = 0; i < Error.Errors.Count; i++)
                {
                    ErrorMessage += "Index #" + i
                        + "\n" + "Message: " + Error.Errors[i].Message
                        + "\n" + "Source: " + Error.Errors[i].Source
                        + "\n";
                }
                ErrorMessage = ErrorMessage + "错误代码：0611301919。新增客户基本信息失败。\n";
            }

            return Result;
        }

        /// <summary>
        /// 更新本地的客户信息
        /// </summary>
        /// <param name="UserInfoString">用户信息。</param>
        /// <param name="BargainerName">客户名称</param>
        /// <param name="Name">姓名。</param>
        /// <param name="Sex">性别。</param>
        /// <param name="JoinDate">入会日期。</param>
        /// <param name="Birthday">生日。</param>
        /// <param name="ID">身份证号</param>
        /// <param name="Email">Email</param>
        /// <param name="MSN">MSN</param>
        /// <param name="QQ">QQ</param>
        /// <param name="AidCode">助记码。</param>
        /// <param name="Phone">电话。</param>
        /// <param name="Address">地址。</param>
        /// <param name="PostCode">邮编。</param>
        /// <param name="ErrorMessage"><see cref="String"/>类型的引用参数，用于返回操作过程中返回的错误信息。</param>
        /// <returns>执行成功返回true，否则返回false。</returns>
        public bool UpdateBargainerInfoInLocal(string UserInfoString, string BargainerName, string Name, string Sex, DateTime JoinDate,
DateTime Birthday, string ID, string Email, string MSN, string QQ, string AidCode,
string Phone, string Address, string PostCode,
ref string ErrorMessage)
        {
            bool Result = false;

            // As on insert, only UserID is read from the parsed user info; it narrows the WHERE
            // clause to this user's rows.
            ClassLibraryUserInfo.ClassUserInfo UserInfo = new ClassLibraryUserInfo.ClassUserInfo(UserInfoString);

            try
            {
                System.Data.OleDb.OleDbConnection LocalConn =
                    new System.Data.OleDb.OleDbConnection(FormMain.LocalConnectionString);

                // Binding is positional again: twelve markers in SET, ending with PostCode, then
                // two in WHERE for the user ID and the name.
                System.Data.OleDb.OleDbCommand AddCommand =
                    new System.Data.OleDb.OleDbCommand("UPDATE 往来单位基本信息 " +
                    "SET Email=@Email, " +
                    "姓名=@Name, " +
                    "性别=@Sex, " +
                    "入会日期=@JoinDate, " +
                    "身份证号=@ID, " +
                    "生日=@Birthday, " +
                    "MSN=@MSN, " +
                    "往来单位助记码=@AidCode, " +
                    "QQ=@QQ, " +
                    "联系电话=@Phone, " +
                    "邮政地址=@Address, " +
                    "邮政编码=@PostCode " +
                    "WHERE 用户编号=@UserID AND 往来单位名称=@BargainerName", LocalConn);

                AddCommand.Parameters.Add("@Email", System.Data.OleDb.OleDbType.VarChar);
                AddCommand.Parameters.Add("@Name", System.Data.OleDb.OleDbType.VarChar);
                AddCommand.Parameters.Add("@Sex", System.Data.OleDb.OleDbType.VarChar);
                AddCommand.Parameters.Add("@JoinDate", System.Data.OleDb.OleDbType.Date);
                AddCommand.Parameters.Add("@ID", System.Data.OleDb.OleDbType.VarChar);
                AddCommand.Parameters.Add("@Birthday", System.Data.OleDb.OleDbType.Date);
                AddCommand.Parameters.Add("@MSN", System.Data.OleDb.OleDbType.VarChar);
                AddCommand.Parameters.Add("@AidCode", System.Data.OleDb.OleDbType.VarChar);
                AddCommand.Parameters.Add("@QQ", System.Data.OleDb.OleDbType.VarChar);
                AddCommand.Parameters.Add("@Phone", System.Data.OleDb.OleDbType.VarChar);
                AddCommand.Parameters.Add("@Address", System.Data.OleDb.OleDbType.VarChar);
                AddCommand.Parameters.Add("@PostCode", System.Data.OleDb.OleDbType.VarChar);
                // These two bind to the WHERE clause by position. The name "@ShortName" differs
                // from "@BargainerName" in the SQL; OleDb ignores names, so only the order
                // matters.
                AddCommand.Parameters.Add("@UserID", System.Data.OleDb.OleDbType.VarChar);
                AddCommand.Parameters.Add("@ShortName", System.Data.OleDb.OleDbType.VarChar);

                // Values can be assigned in any order, since they are looked up by name in the
                // collection; only the Add order above decides the binding.
                AddCommand.Parameters["@UserID"].Value = UserInfo.UserID;
                AddCommand.Parameters["@ShortName"].Value = BargainerName;
                AddCommand.Parameters["@AidCode"].Value = AidCode;
                AddCommand.Parameters["@Email"].Value = Email;
                AddCommand.Parameters["@Name"].Value = Name;
                AddCommand.Parameters["@Sex"].Value = Sex;
                AddCommand.Parameters["@JoinDate"].Value = JoinDate;
                AddCommand.Parameters["@ID"].Value = ID;
                AddCommand.Parameters["@Birthday"].Value = Birthday;
                AddCommand.Parameters["@MSN"].Value = MSN;
                AddCommand.Parameters["@QQ"].Value = QQ;
                AddCommand.Parameters["@Phone"].Value = Phone;
                AddCommand.Parameters["@Address"].Value = Address;
                AddCommand.Parameters["@PostCode"].Value = PostCode;

                // The row changed is the one with this user's ID and the given name.
                AddCommand.Connection.Open();
                AddCommand.ExecuteNonQuery();
                AddCommand.Connection.Close();

                Result = true;
            }
            catch (System.Data.OleDb.OleDbException Error)
            {
                // Same error formatting as the insert, with a different error code.
                for (int i = 0; i < Error.Errors.Count; i++)
                {
                    ErrorMessage += "Index #" + i
                        + "\n" + "Message: " + Error.Errors[i].Message
                        + "\n" + "Source: " + Error.Errors[i].Source
                        + "\n";
                }
                ErrorMessage = ErrorMessage + "错误代码：0612151031。新增客户基本信息失败。\n";
            }

            return Result;
        }
      
        /// <summary>
        /// 当前类的KeyDown事件函数。
        /// <br>修改日期：2006-03-25</br>
        /// <br>修改日期：2006-09-06</br>
        /// </summary>
        private void FormPOSAddCustom_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview is set in the designer, so Enter pressed in any control reaches this
            // handler. It is turned into a Tab, which moves to the next control in tab order.
            if (e.KeyCode == Keys.Enter)
            {
                System.Windows.Forms.SendKeys.Send("{TAB}");
            }
        }

        /// <summary>
        /// 检查输入的客户姓名是否是合乎要求的客户资料
        /// <br>创建日期：2007-08-02</br>
        /// <br>修改日期：2007-09-25</br>
        /// </summary>
        /// <param name="BargainerName">输入的客户名称</param>
        /// <returns>正确返回Ture，错误返回False</returns>
        private bool IsValidMID(string BargainerName)
        {
            // Starts as true: names of two characters or fewer, and names without three
            // consecutive ASCII digits, are accepted without any remote call.
            bool Result = true;
            bool IsHaveSn = false;

            if (BargainerName.Length > 2)
            {
                // i stops at Length-3, so i+2 stays in range. Example: "ab123" (length 5) checks i
                // = 0, 1 and 2 and finds the run 1, 2, 3 at i = 2; "12ab" has no run.
                for (int i = 0; i < BargainerName.Length - 2; i++)
                {
                    if (BargainerName[i] >= '0' && BargainerName[i] <= '9' &&
                        BargainerName[i + 1] >= '0' && BargainerName[i + 1] <= '9' &&
                        BargainerName[i + 2] >= '0' && BargainerName[i + 2] <= '9')
                    {
                        IsHaveSn = true;
                        break;
                    }
                }

                if (IsHaveSn)
                {
                    string ErrorMessage = "";
                    ClassWaitMessage WaitForm = new ClassWaitMessage("正在检查数据，请稍候......");
                    WaitForm.Show();

                    // When there is a digit run, the whole name is sent to
                    // FormMain.MemberBaseInfo.IsValidMID, and its answer becomes the result.
                    if (FormMain.MemberBaseInfo.IsValidMID(BargainerName, ref ErrorMessage))
                    {
                        WaitForm.Hide();
                        Result = true;
                    }
                    else
                    {
                        WaitForm.Hide();
                        Result = false;
                        // A rejection without a message is silent here, and callers show their own
                        // text. A message from the service is shown under its own title.
                        if (ErrorMessage != "")
                        {
                            MessageBox.Show(this,
                                ErrorMessage,
                                "检查会员卡号段失败",
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Asterisk);
                        }
                    }
                }
            }

            return Result;
        }

        /// <summary>
        /// 检查输入的会员编号是否是合乎要求的选择
        /// <br>创建日期：2006-10-26</br>
        /// <br>修改日期：2007-05-14</br>
        /// </summary>
        private void textBoxName_Leave(object sender, EventArgs e)
        {
            // During Leave, ActiveControl already points at the control receiving focus. Moving to
            // the cancel button skips validation, so the user can leave without fixing the number.
            if (this.ActiveControl != this.buttonCancelQuit)
            {
                string MID = this.textBoxMID.Text.Trim();
                // An empty number is not checked at all, which matches IsValidMID2 accepting "".
                if (MID != "")
                {
                    string ErrorMessage = "";
                    // Limit of 25 characters; the message from CheckStringLength is shown in the
                    // else branch below.
                    if (ClassLibraryCommon.ClassData.CheckStringLength(MID, 25, "会员编号", ref ErrorMessage))
                    {
                        if (!this.IsValidMID2(MID, ref ErrorMessage))
                        {
                            // An empty message means a local rejection for a non-digit character,
                            // or a service refusal without detail. The general text with the
                            // full-width hint is shown.
                            if (ErrorMessage == "")
                            {
                                MessageBox.Show(this,
"您输入的会员编号尚未开通或不是浩莲公司分配给您的会员编号。或者您输入编号时输入法中打开了全角模式请改为半角模式输入。" + "\n\n若要使用会员功能请先向浩莲公司申请一组会员卡号（免费）。详情咨询生财宝客服。QQ：12345678 或 MSN：service@support.example。",
                                    "会员编号无效",
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Asterisk);
                                // Focus is put back, so the user must correct the number before
                                // moving on.
                                this.textBoxMID.SelectAll();
                                this.textBoxMID.Focus();
                            }
                            else
                            {
                                MessageBox.Show(this,
                                    ErrorMessage,
                                    "会员编号无效",
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Asterisk);
                                this.textBoxMID.SelectAll();
                                this.textBoxMID.Focus();
                            }
                        }
                    }
                    else
                    {
                        MessageBox.Show(this, ErrorMessage,
                            "会员编号无效", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        this.textBoxMID.SelectAll();
                        this.textBoxMID.Focus();
                    }
                }
            }
        }

        /// <summary>
        /// 检查输入的会员编号是否是浩莲公司分配的会员编号
        /// <br>创建日期：2007-08-02</br>
        /// <br>修改日期：2007-08-02</br>
        /// </summary>
        /// <param name="BargainerName">输入的客户名称</param>
        /// <param name="ErrorMessage">返回的错误信息。</param>
        /// <returns>正确返回Ture，错误返回False</returns>
        private bool IsValidMID2(string BargainerName, ref string ErrorMessage)
        {
            // Returns true for empty input. Returns false, with no remote call, for input with any
            // character outside '0'..'9'. Otherwise returns whatever
            // FormMain.MemberBaseInfo.IsValidMID returns.
            bool Result = false;
            bool IsHaveSn = true;

            if (BargainerName.Length > 0)
            {
                // Example: "0012" is all digits and goes to the service; "００12" with full-width
                // digits fails at index 0, since those characters lie outside '0'..'9'.
                for (int i = 0; i < BargainerName.Length; i++)
                {
                    if (BargainerName[i] < '0' || BargainerName[i] > '9')
                    {
                        IsHaveSn = false;
                        break;
                    }
                }

                if (IsHaveSn)
                {
                    ClassLibraryCommon.ClassWaitMessage WaitForm =
                        new ClassWaitMessage("正在检查数据，请稍候......");
                    WaitForm.Show();

                    if (FormMain.MemberBaseInfo.IsValidMID(BargainerName, ref ErrorMessage))
                    {
                        WaitForm.Hide();
                        Result = true;
                    }
                    else
                    {
                        // ErrorMessage is left as the service set it, so callers can tell a
                        // service error from a plain rejection.
                        WaitForm.Hide();
                    }
                }
            }
            else
            {
                // Empty counts as valid, so the member number is optional wherever this method is
                // used.
                Result = true;
            }

            return Result;
        }

        /// <summary>
        /// “操作选项”选项卡的SelectedIndexChanged事件函数。
        /// <br>创建日期：2006-06-23</br>
        /// <br>修改日期：2006-08-06</br>
        /// </summary>
        private void tabControlRequid_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Loads the name list once, the first time the update page is shown.
            // BargainerNameLoaded is shared with Activated and the load-all button.
            if (this.BargainerNameLoaded == false)
            {
                if (this.tabControlRequid.SelectedIndex == 1)
                {
                    string ErrorMessage = "";

                    if (this.LoadBargainNameList("空号", ref ErrorMessage))
                    {
                        this.BargainerNameLoaded = true;
                        this.comboBoxBargainerName.SelectedIndex = 0;
                    }
                    else
                    {
                        // On failure the flag stays false, so switching back to the page tries
                        // again.
                        MessageBox.Show(this,
                            ErrorMessage,
                            "装载客户姓名列表失败",
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Asterisk);
                    }
                }
            }
        }

        /// <summary>
        /// “装载所有客户姓名”按钮的Click事件函数。
        /// <br>创建日期：2006-08-06</br>
        /// <br>修改日期：2006-08-06</br>
        /// </summary>
        private void buttonLoadAllBargainerName_Click(object sender, EventArgs e)
        {
            string ErrorMessage = "";

            // The "全部" mode replaces the list. After success, index 0 is selected, which refreshes
            // the detail fields through the combo handler.
            if (this.LoadBargainNameList("全部", ref ErrorMessage))
            {
                this.BargainerNameLoaded = true;
                this.comboBoxBargainerName.SelectedIndex = 0;
            }
            else
            {
                MessageBox.Show(this,
                    ErrorMessage,
                    "装载客户姓名列表失败",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// 获得往来单位名称列表。
        /// <br>创建日期：2006-08-06</br>
        /// <br>修改日期：2006-08-06</br>
        /// </summary>
        /// <param name="LoadMode">获取往来单位名称列表的方式。</param>
        /// <param name="ErrorMessage"><see cref="String"/>类型的引用参数，返回错误信息。</param>
        /// <returns>执行成功返回true，失败返回false。</returns>
        private bool LoadBargainNameList(string LoadMode, ref string ErrorMessage)
        {
            bool Result;

            // The wait window covers the fill call and is hidden afterwards, whatever the result.
            ClassLibraryCommon.ClassWaitMessage WaitMessageForm =
                new ClassWaitMessage("正在装载数据，请稍候......");
            WaitMessageForm.Show();

            // The combo box is passed by reference to FormMain.Bargainer, which fills its items;
            // its result and ErrorMessage are passed straight back.
            Result = FormMain.Bargainer.FillComboBoxOfBuyerNameList(LoadMode,
                ref this.comboBoxBargainerName,
                ref ErrorMessage);
            WaitMessageForm.Hide();

            return Result;
        }

        /// <summary>
        /// “保存”按钮的Click事件函数。
        /// <br>创建日期：2006-03-25</br>
        /// <br>修改日期：2006-09-06</br>
        /// </summary>
        private void buttonSaveQuit_Click(object sender, EventArgs e)
        {
            // Validates, then saves, then closes; each step must succeed before the dialog closes.
            // After a successful save, the closing handler sees DataModified as false.
            string ErrorMessage = this.CheckData();
            if (ErrorMessage == "ActivedBargainer")
            {
                // The user reactivated an earlier record and DataModified was cleared, so Close
                // does not prompt.
                this.Close();
                return;
            }

            if (ErrorMessage == "")
            {
                ClassLibraryCommon.ClassWaitMessage WaitMessageForm = new ClassWaitMessage("正在保存数据，请稍候......");
                WaitMessageForm.Show();

                if (this.SaveBargainerBaseInfo(ref ErrorMessage))
                {
                    WaitMessageForm.Hide();
                    // 挑选客户资料
                    if (this.tabControlRequid.SelectedIndex == 0)
                    {
                        // FormMain.ChoosedBargainerName is set before Close, so it is ready when
                        // the dialog returns.
                        FormMain.ChoosedBargainerName = this.textBoxBargainerName.Text.Trim();
                    }
                    else
                    {
                        FormMain.ChoosedBargainerName = this.comboBoxBargainerName.Text.Trim();
                    }
                    this.Close();
                }
                else
                {
                    // On failure the dialog stays open, and an error code is appended to the save
                    // message.
                    WaitMessageForm.Hide();
                    ErrorMessage = ErrorMessage + "错误代码：0504031025。保存会员基本信息失败。\n";
                    MessageBox.Show(this, ErrorMessage, "保存会员基本信息失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            else
            {
                // Validation messages are shown and the dialog stays open.
                MessageBox.Show(this, ErrorMessage, "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// “客户姓名”下拉列表框的SelectedIndexChanged事件函数。
        /// <br>创建日期：2006-09-06</br>
        /// <br>修改日期：2006-09-06</br>
        /// </summary>
        private void comboBoxBargainerName_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The same lookup runs on Leave. The prompt text is skipped, so an untouched combo
            // does not report a missing customer.
            string BargainerName = this.comboBoxBargainerName.Text.Trim();

            if (BargainerName != "- 请输入或选择 -")
            {
                if (!this.SetBargainerInfo(BargainerName))
                {
                    MessageBox.Show(this,
                        "无此客户信息，请重新选择。",
                        "客户姓名无效",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Asterisk);
                    this.comboBoxBargainerName.Focus();
                }
            }
        }

        /// <summary>
        /// 设置界面上显示的客户信息。
        /// <br>创建日期：2006-09-06</br>
        /// <br>修改日期：2006-09-06</br>
        /// </summary>
        /// <param name="BargainerName">客户名称。</param>
        /// <returns>设置成功返回true，设置失败返回false。</returns>
        private bool SetBargainerInfo(string BargainerName)
        {
            // Searches table 0 of FormMain.Bargainer.BargainerListDS for the first row whose
            // 往来单位名称 matches case-insensitively, then copies its fields into the controls. Returns
            // false if no row matches, leaving the fields as they were.
            bool Result = false;

            // 根据客户名称查找对应的客户记录
            for (int i = 0; i < FormMain.Bargainer.BargainerListDS.Tables[0].Rows.Count; i++)
            {
                string BargainerName1 = FormMain.Bargainer.BargainerListDS.Tables[0].Rows[i]["往来单位名称"].ToString();

                if (BargainerName.ToUpper() == BargainerName1.ToUpper())
                {
                    string TempSex = FormMain.Bargainer.BargainerListDS.Tables[0].Rows[i]["性别"].ToString();
                    // Maps the stored sex to the designer's item order: 男 is index 1, 女 is index
                    // 2, and anything else is the no-choice item at index 0.
                    if (TempSex == "男")
                    {
                        this.comboBoxSex.SelectedIndex = 1;
                    }
                    else if (TempSex == "女")
                    {
                        this.comboBoxSex.SelectedIndex = 2;
                    }
                    else
                    {
                        this.comboBoxSex.SelectedIndex = 0;
                    }

                    // Each assignment raises the matching TextChanged handler, so loading a record
                    // marks the form dirty.
                    this.textBoxAddress1.Text = FormMain.Bargainer.BargainerListDS.Tables[0].Rows[i]["邮政地址"].ToString();
                    this.textBoxEmail.Text = FormMain.Bargainer.BargainerListDS.Tables[0].Rows[i]["Email"].ToString();
                    this.textBoxID.Text = FormMain.Bargainer.BargainerListDS.Tables[0].Rows[i]["身份证号"].ToString();
                    this.textBoxMSN.Text = FormMain.Bargainer.BargainerListDS.Tables[0].Rows[i]["MSN"].ToString();
                    this.textBoxPostCode1.Text = FormMain.Bargainer.BargainerListDS.Tables[0].Rows[i]["邮政编码"].ToString();
                    this.textBoxQQ.Text = FormMain.Bargainer.BargainerListDS.Tables[0].Rows[i]["QQ"].ToString();
                    this.textBoxTel1.Text = FormMain.Bargainer.BargainerListDS.Tables[0].Rows[i]["联系电话"].ToString();
                    // An empty or DBNull column turns into "", which does not parse; the picker
                    // then keeps its current value.
                    DateTime TempDate;
                    if (DateTime.TryParse(FormMain.Bargainer.BargainerListDS.Tables[0].Rows[i]["生日"].ToString(), out TempDate))
                    {
                        this.dateTimePickerBirthday.Value = TempDate;
                    }
                    if (DateTime.TryParse(FormMain.Bargainer.BargainerListDS.Tables[0].Rows[i]["入会日期"].ToString(), out TempDate))
                    {
                        this.dateTimePickerJoinDate.Value = TempDate;
                    }

                    Result = true;
                    break;
                }
            }

            return Result;
        }

        /// <summary>
        /// “客户姓名”下拉列表框的Leave事件函数。
        /// <br>创建日期：2006-09-06</br>
        /// <br>修改日期：2006-09-06</br>
        /// </summary>
        private void comboBoxBargainerName_Leave(object sender, EventArgs e)
        {
            // Typed names are looked up only when focus leaves, since typing does not raise
            // SelectedIndexChanged. A failed lookup returns focus to the combo box.
            string BargainerName = this.comboBoxBargainerName.Text.Trim();

            if (BargainerName != "- 请输入或选择 -")
            {
                if (!this.SetBargainerInfo(BargainerName))
                {
                    MessageBox.Show(this,
                        "无此客户信息，请重新选择。",
                        "客户姓名无效",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Asterisk);
                    this.comboBoxBargainerName.Focus();
                }
            }
        }
    }
}
