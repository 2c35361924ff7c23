/*
 * Collects, checks and stores the basic fields of one warehouse or shop record for the parent list
 * window, then pushes the saved row back into that window. On first activation it loads the staff
 * list into the manager combo box and, in edit mode, fills the fields from the shared warehouse
 * list data set. Every field's change handler marks the form modified and enables the save
 * buttons. The two save buttons and the closing prompt all run CheckData and then
 * SaveWarehouseBaseInfo, which inserts, or renames and then updates, through FormMain.Warehouse.
 * OperatingWarehouseName and DataModified are the shared state: the first decides add or edit
 * mode, and the second decides whether closing asks to save.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using ClassLibraryCommon;
using ClassLibraryUserInfo;

namespace WindowsApplicationMain.WarehouseInfo
{
    /// <summary>
    /// Dialog for adding or editing one warehouse or shop record. WOS picks the wording and the
    /// category that is saved. An empty OperatingWarehouseName means add mode; otherwise it holds
    /// the short name of the record being edited.
    /// </summary>
    public class FormInputWarehouseInfo : Form
    {
        /// <summary>
        /// Parent list window. It receives AddDS, UpdateDS and SelectRow calls after each
        /// successful insert, update or rename, so its rows follow the stored data.
        /// </summary>
        private FormWarehouseInfo ParentWindow;
        /// <summary>
        /// Guards the one-time loading in the Activated handler. It is cleared before any loading
        /// begins, so an activation during loading does not start a second load.
        /// </summary>
        private bool FirstActive = true;
        /// <summary>
        /// Read by FormClosing to decide whether to ask about saving. It is reset after the initial
        /// load, after each successful save, and around the rename so that code-driven text changes
        /// do not count as edits.
        /// </summary>
        private bool DataModified;
        /// <summary>
        /// Compared only against the exact string "仓库". Every other value, including an empty one,
        /// takes the shop branch of each caption and message.
        /// </summary>
        private string WOS = "";
        /// <summary>
        /// Compared ignoring case in the name TextChanged handler, in the rename decision and in
        /// GetWarehouseInfo, but compared exactly in CheckData. UpdateWarehouseName replaces it
        /// with the new name after a successful rename.
        /// </summary>
        private string OperatingWarehouseName = "";
        public string ReturnWarehouseName = "";

        /// <summary>
        /// Designer container. InitializeComponent never assigns it, so it stays null and Dispose
        /// skips it.
        /// </summary>
        private IContainer components = null;
        private Label labelFullName;
        private Label labelShortName;
        /// <summary>
        /// Short name box. Its trimmed text is the key used for duplicate checks, inserts, renames
        /// and parent row selection.
        /// </summary>
        private TextBox textBoxWarehouseName;
        private Button buttonSaveQuit;
        private GroupBox groupBox2;
        private RichTextBox richTextBoxMemo;
        private TextBox textBoxAddress;
        private TextBox textBoxTelNo;
        private Label label13;
        private Label label10;
        private Label label9;
        private Label label8;
        /// <summary>
        /// Manager box. It is editable, so the saved value is its trimmed Text, which need not be
        /// one of its items.
        /// </summary>
        private ComboBox comboBoxStaff;
        /// <summary>
        /// Enabled by the name TextChanged handler only while the short name differs from the
        /// original, ignoring case.
        /// </summary>
        private Button buttonCheckWarehouseNameDup;
        /// <summary>
        /// Full name box. The designer creates it hidden, and it is filled from the short name when
        /// the short name box loses focus.
        /// </summary>
        private TextBox textBoxFullName;
        private Button buttonCancelQuit;
        /// <summary>
        /// Enabled by the change handlers only in add mode.
        /// </summary>
        private Button buttonSaveNew;
        private Label labelTitle;
        private GroupBox groupBox1;
        private Button buttonManagementStaff;

        /// <summary>
        /// Only stores the parent window, the short name being edited (empty for a new record) and
        /// the category. No data is read here; loading waits for the first activation, when the
        /// form can show wait messages over itself.
        /// </summary>
        public FormInputWarehouseInfo(FormWarehouseInfo WIW, string WarehouseName, string Category)
        {
            InitializeComponent();
            ParentWindow = WIW;
            OperatingWarehouseName = WarehouseName;
            WOS = Category;
        }

        /// <summary>
        /// Load runs before the first Activated event, so the shop wording and KeyPreview are in
        /// place before the staff list loads.
        /// </summary>
        private void FormInputWarehouseInfo_Load(object sender, EventArgs e)
        {
            ClassInterface.SetImeToHangul(Controls);
            KeyPreview = true;
            // Any category other than "仓库" is treated as a shop.
            if (WOS != "仓库")
            {
                // Only the add-mode caption is set here. In edit mode the Activated handler
                // overwrites it with the edit caption.
                this.Text = "新增店铺基本信息";
                labelShortName.Text = "店铺名称";
                labelTitle.Text = "店铺基本信息";
                labelFullName.Text = "店铺名称";
            }
        }

        private void FormInputWarehouseInfo_Activated(object sender, EventArgs e)
        {
            // Activated fires every time the dialog regains focus, for example after the staff
            // window closes. Loading must happen only once.
            if (FirstActive)
            {
                FirstActive = false;
                // Paints the dialog before the wait message and the blocking staff load.
                this.Refresh();

                // The wait message is hidden whether or not the load succeeds, because
                // LoadStaffList reports its own errors with a message box.
                ClassWaitMessage WMess = new ClassWaitMessage("正在装载数据，请稍候......");
                WMess.Show();
                LoadStaffList();
                WMess.Hide();

                // Edit mode: the caption changes and the stored record fills the fields. If the
                // record is not found, GetWarehouseInfo closes the dialog.
                if (OperatingWarehouseName != "")
                {
                    if (WOS == "仓库") { this.Text = "修改仓库基本信息"; }
                    else { this.Text = "修改店铺基本信息"; }
                    GetWarehouseInfo();
                    textBoxFullName.Focus();
                }
                else
                {
                    // A new record defaults the manager to the logged-in user.
                    ClassUserInfo CUI = new ClassUserInfo(FormMain.SystemParameter.UserInfoString);
                    comboBoxStaff.Text = CUI.StaffName;
                }

                // Filling the fields above fires the TextChanged handlers, which set DataModified
                // and enable the buttons. They are reset here so that opening the dialog without
                // edits does not prompt on close.
                DataModified = false;
                buttonCheckWarehouseNameDup.Enabled = false;
                buttonSaveNew.Enabled = false;
                buttonSaveQuit.Enabled = false;

                // Runs in both modes, so in edit mode the name box ends up with focus.
                textBoxWarehouseName.SelectAll();
                textBoxWarehouseName.Focus();
            }
        }

        /// <summary>
        /// Reloads the shared staff list and refills the manager combo box from it. It is called on
        /// first activation and again after the staff window closes, so new staff appear without
        /// reopening the dialog.
        /// </summary>
        private void LoadStaffList()
        {
            string ErrorMessage = "";
            // If loading fails, the combo box keeps its current items and the dialog stays open.
            if (!FormMain.Staff.Load(ref ErrorMessage))
            {
                // The code is appended after the cause text that Staff.Load returned, so the box
                // shows the cause first and the code last.
                ErrorMessage = ErrorMessage + "错误代码：0503121049。装载员工信息列表失败。\n";
                MessageBox.Show(this, ErrorMessage, "装载员工信息列表失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                FormMain.Staff.FillComboBox(ref comboBoxStaff, 1);
            }
        }

        /// <summary>
        /// Close runs FormClosing, so unsaved edits still bring up the save prompt when leaving
        /// with this button. Escape reaches this button too, because it is the form's CancelButton.
        /// </summary>
        private void buttonCancelQuit_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Selecting all on entry lets typed text replace the whole name, both when tabbing in and
        /// when returned here after an error.
        /// </summary>
        private void textBoxWarehouseName_Enter(object sender, EventArgs e)
        {
            textBoxWarehouseName.SelectAll();
        }

        private void textBoxWarehouseName_Leave(object sender, EventArgs e)
        {
            // Copies the short name into the full-name box when that box is empty or the name was
            // edited by the user, but never the reserved name.
            if ((textBoxFullName.Text == "" || textBoxWarehouseName.Modified) && textBoxWarehouseName.Text.Trim() != "我的店铺") 
            {
                // For example, typing "Main" in an empty add-mode form copies "Main" into the full
                // name. A full name that is already filled is overwritten only if the user typed
                // in the short name box, because Modified stays false for text set by code.
                textBoxFullName.Text = textBoxWarehouseName.Text;
            }

            // The check is skipped when focus is moving to the cancel button, so the user can
            // still leave the dialog without being forced back into the field.
            if (textBoxWarehouseName.Text.Trim() == "我的店铺" && this.ActiveControl != buttonCancelQuit)
            {
                if (WOS == "仓库")
                { MessageBox.Show(this, "您输入的仓库名称 \u201c我的店铺\u201d 为系统敏感词汇，禁止使用。请更换其他名称。\n", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information); }
                else { MessageBox.Show(this, "\u201c我的店铺\u201d是系统保留的店铺名称，您不能输入这个名称，请您重新输入店铺名称。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information); }
                // Selecting and refocusing puts the user back on the rejected name right after the
                // message.
                textBoxWarehouseName.SelectAll();
                textBoxWarehouseName.Focus();
            }
        }

        private void FormInputWarehouseInfo_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter acts as Tab everywhere except the notes box, where it must insert a line
            // break. This works because KeyPreview is set in Load.
            if (e.KeyCode == Keys.Enter && this.ActiveControl != richTextBoxMemo)
            {
                // Focus moves in TabIndex order as set in InitializeComponent. For example, Enter
                // in the phone box (40) moves to the manager box (50), then the staff button (60)
                // and the address box (70).
                SendKeys.Send("{TAB}");
            }
        }

        /// <summary>
        /// Checks the length first, then asks for the name's state. Warehouses and shops share one
        /// name space, and a "失效" state is a deleted record that can be restored rather than
        /// reused.
        /// </summary>
        private void buttonCheckWarehouseNameDup_Click(object sender, EventArgs e)
        {
            // The trimmed name is the one checked, so surrounding spaces never make a taken name
            // look new.
            string WarehouseName = textBoxWarehouseName.Text.Trim();
            string ErrorMessage = "";

            // Any text the length check adds to ErrorMessage sends control to the final else
            // branch, which shows that text and returns focus to the name box. The label chosen
            // here names the field in that text.
            if (WOS == "仓库")
            { ClassData.CheckStringLength(WarehouseName, 50, "仓库名称", ref ErrorMessage); }
            else { ClassData.CheckStringLength(WarehouseName, 50, "店铺名称", ref ErrorMessage); }

            if (ErrorMessage == "")
            {
                // The length check passes an empty name, so emptiness is handled separately.
                if (WarehouseName != "")
                {
                    ClassWaitMessage WMess = new ClassWaitMessage("正在检查数据，请稍候......");
                    WMess.Show();
                    // Only "仓库", "仓库失效", "店铺" and "店铺失效" count as taken. Any other returned state
                    // is announced as a valid name.
                    string WarehouseState = FormMain.Warehouse.WarehouseNameState(WarehouseName, ref ErrorMessage);
                    WMess.Hide();

                    // Both branches test the same four states with wording for the category being
                    // entered. A name held by the other category is refused as well, live or
                    // deleted.
                    if (WOS == "仓库")
                    {
                        if (WarehouseState == "仓库")
                        {
                            MessageBox.Show(this, "您输入的仓库名称 \u201c" + WarehouseName + "\u201d 已经存在，请您重新输入一个仓库名称。", "仓库名称重复", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            textBoxWarehouseName.SelectAll();
                            textBoxWarehouseName.Focus();
                        }
                        else if (WarehouseState == "仓库失效")
                        {
                            MessageBox.Show(this, "您输入的仓库名称 \u201c" + WarehouseName + "\u201d 是一个曾经使用过的仓库名称，您可以使用上一级窗口中的\u201c查看已删除仓库\u201d功能中的\u201c恢复\u201d功能将其恢复，或者重新输入一个仓库名称。\n", "仓库名称重复", MessageBoxButtons.OK, MessageBoxIcon.Information);                         textBoxWarehouseName.SelectAll();
                            textBoxWarehouseName.Focus();
                        }
                        else if (WarehouseState == "店铺")
                        {
                            MessageBox.Show(this, "您输入的仓库名称 \u201c" + WarehouseName + "\u201d 已经被系统中的一个店铺使用。系统不允许仓库和店铺重名，请您重新输入一个仓库名称。", "仓库名称重复", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            textBoxWarehouseName.SelectAll();
                            textBoxWarehouseName.Focus();
                        }
                        else if (WarehouseState == "店铺失效")
                        {
                            MessageBox.Show(this, "您输入的仓库名称 \u201c" + WarehouseName + "\u201d 是一个曾经使用过的店铺名称，您可以使用\u201c店铺基本信息管理\u201d中的\u201c查看已删除店铺\u201d功能中的\u201c恢复\u201d功能将其恢复，或者重新输入一个仓库名称。\n", "仓库名称重复", MessageBoxButtons.OK, MessageBoxIcon.Information);                            textBoxWarehouseName.SelectAll();
                            textBoxWarehouseName.Focus();
                        }
                        else
                        {
                            // Valid name: focus moves on to the phone box, the first optional
                            // field.
                            MessageBox.Show(this, "您输入的仓库名称 \u201c" + WarehouseName + "\u201d 有效，您可以继续输入其它信息了。", "仓库名称有效", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            textBoxTelNo.SelectAll();
                            textBoxTelNo.Focus();
                        }
                    }
                    else
                    {
                        if (WarehouseState == "店铺")
                        {
                            MessageBox.Show(this, "您输入的店铺名称 \u201c" + WarehouseName + "\u201d 已经存在，请您重新输入一个店铺名称。", "店铺名称重复", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            textBoxWarehouseName.SelectAll();
                            textBoxWarehouseName.Focus();
                        }
                        else if (WarehouseState == "店铺失效")
                        {
                            MessageBox.Show(this, "您输入的店铺名称 \u201c" + WarehouseName + "\u201d 是一个曾经使用过的店铺名称您可以使用上一级窗口中的\u201c查看已删除店铺\u201d功能中的\u201c恢复\u201d功能将其恢复，或者重新输入一个店铺名称。\n", "店铺名称重复", MessageBoxButtons.OK, MessageBoxIcon.Information);                         textBoxWarehouseName.SelectAll();
                            textBoxWarehouseName.Focus();
                        }
                        else if (WarehouseState == "仓库")
                        {
                            MessageBox.Show(this, "您输入的店铺名称 \u201c" + WarehouseName + "\u201d 已经被系统中的一个仓库使用。系统不允许仓库和店铺重名，请您重新输入一个店铺名称。", "店铺名称重复", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            textBoxWarehouseName.SelectAll();
                            textBoxWarehouseName.Focus();
                        }
                        else if (WarehouseState == "仓库失效")
                        {
                            MessageBox.Show(this, "您输入的店铺名称 \u201c" + WarehouseName + "\u201d 是一个曾经使用过的仓库名称您可以使用\u201c仓库基本信息管理\u201d中的\u201c查看已删除仓库\u201d功能中的\u201c恢复\u201d功能将其恢复，或者重新输入一个店铺名称。\n", "店铺名称重复", MessageBoxButtons.OK, MessageBoxIcon.Information);                            textBoxWarehouseName.SelectAll();
                            textBoxWarehouseName.Focus();
                        }
                        else
                        {
                            MessageBox.Show(this, "您输入的店铺名称 \u201c" + WarehouseName + "\u201d 有效，您可以继续输入其它信息了。", "店铺名称有效", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            textBoxTelNo.SelectAll();
                            textBoxTelNo.Focus();
                        }
                    }
                }
                else
                {
                    if (WOS == "仓库")
                    { MessageBox.Show(this, "仓库名称不能为空，请您输入仓库名称。", "仓库名称无效", MessageBoxButtons.OK); }
                    else { MessageBox.Show(this, "店铺名称不能为空，请您输入店铺名称。", "店铺名称无效", MessageBoxButtons.OK); }
                    textBoxWarehouseName.Focus();
                }
            }
            else
            {
                // Shows the length text built by CheckStringLength as it stands.
                MessageBox.Show(this, ErrorMessage, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                textBoxWarehouseName.SelectAll();
                textBoxWarehouseName.Focus();
            }
        }

        private bool DuplicateWarehouseName(string WarehouseName)
        {
            return FormMain.Warehouse.WarehouseNameExist(WarehouseName);
        }

        /// <summary>
        /// On success the fields are cleared and the dialog stays in add mode, because
        /// OperatingWarehouseName is still empty. The next save inserts again.
        /// </summary>
        private void buttonSaveNew_Click(object sender, EventArgs e)
        {
            // CheckData returns an empty string when everything passes, so its result is both the
            // pass flag and the message to show.
            string ErrorMessage = CheckData();
            if (ErrorMessage == "")
            {
                ClassWaitMessage WMess = new ClassWaitMessage("正在保存数据，请稍候......");
                WMess.Show();

                // This inserts, because this button is enabled only in add mode, where
                // OperatingWarehouseName is empty.
                if (SaveWarehouseBaseInfo(ref ErrorMessage))
                {
                    // The wait message is hidden on both branches before any message box or focus
                    // change.
                    WMess.Hide();
                    // ClearInfo fires TextChanged, which sets DataModified and enables the
                    // buttons. That is why the buttons and the flag are reset after it, not
                    // before.
                    ClearInfo();
                    buttonSaveNew.Enabled = false;
                    buttonSaveQuit.Enabled = false;
                    // Focus returns to the now empty name box, ready for the next record. Clearing
                    // the name also leaves the duplicate-check button disabled, because an empty
                    // name equals the empty original.
                    textBoxWarehouseName.Focus();
                    DataModified = false;
                }
                else
                {
                    WMess.Hide();
                    if (WOS == "仓库")
                    {
                        ErrorMessage = ErrorMessage + "错误代码：0503111844。保存仓库基本信息失败。\n";
                        MessageBox.Show(this, ErrorMessage, "保存仓库基本信息失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else
                    {
                        ErrorMessage = ErrorMessage + "错误代码：0503111844。保存店铺基本信息失败。\n";
                        MessageBox.Show(this, ErrorMessage, "保存店铺基本信息失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
            }
            else
            {
                // On a failed check the whole list from CheckData is shown, and the name box gets
                // focus whichever field failed.
                MessageBox.Show(this, ErrorMessage, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                textBoxWarehouseName.SelectAll();
                textBoxWarehouseName.Focus();
            }
        }

        /// <summary>
        /// Returns "" when every check passes; otherwise it returns the header line followed by
        /// each problem. Name checks are skipped when the name equals OperatingWarehouseName (exact
        /// comparison), so an unchanged name in edit mode is not reported as a duplicate of itself.
        /// </summary>
        private string CheckData()
        {
            // Every result starts with this header. The end of the method compares against it to
            // tell whether anything was added.
            string Message = "请检查以下项目：\n";
            // Collects text from the called checks, which append to it by ref. After each name
            // check its text is moved into Message and it is cleared, so the optional-field checks
            // below start from empty.
            string ErrorMessage = "";

            string WarehouseName = textBoxWarehouseName.Text.Trim();
            if (WarehouseName != "")
            {
                // The reserved name is rejected before any length, bracket or duplicate check. The
                // comparison is exact and made after trimming.
                if (WarehouseName != "我的店铺")
                {
                    if (OperatingWarehouseName != WarehouseName.Trim())
                    {
                        if (WOS == "仓库")
                        { ClassData.CheckStringLength(WarehouseName, 50, "仓库名称", ref ErrorMessage); }
                        else { ClassData.CheckStringLength(WarehouseName, 50, "店铺名称", ref ErrorMessage); }

                        // ErrorMessage is empty on entry, so anything here came from the length
                        // check on the name (50 characters).
                        if (ErrorMessage == "")
                        {
                            // Square brackets are rejected in names.
                            if (WarehouseName.IndexOf("[") >= 0 || WarehouseName.IndexOf("]") >= 0)
                            {
                                if (WOS == "仓库")
                                { Message = Message + "\u201c仓库名称\u201d中不能包含中括号（\u201c[\u201d或\u201c]\u201d），请重新输入。"; }
                                else { Message = Message + "\u201c店铺名称\u201d中不能包含中括号（\u201c[\u201d或\u201c]\u201d），请重新输入。"; }
                            }
                            else
                            {
                                ClassWaitMessage WMess = new ClassWaitMessage("正在检查数据，请稍候......");
                                WMess.Show();
                                // A state other than the four handled below adds nothing, and the
                                // name counts as available.
                                string WarehouseState = FormMain.Warehouse.WarehouseNameState(WarehouseName, ref ErrorMessage);
                                WMess.Hide();

                                if (ErrorMessage == "")
                                {
                                    if (WOS == "仓库")
                                    {
                                        if (WarehouseState == "仓库")
                                        {
                                            Message = Message + "您输入的仓库名称 \u201c" + WarehouseName + "\u201d 已经存在，请您重新输入一个仓库名称。\n";
                                        }
                                        else if (WarehouseState == "仓库失效")
                                        {
                                            Message = Message + "您输入的仓库名称 \u201c" + WarehouseName + "\u201d 是一个曾经使用过的仓库名称。您可以使用上一级窗口中的\u201c查看已删除仓库\u201d功能中的\u201c恢复\u201d功能将其恢复，或者重新输入一个仓库名称。\n";
                                        }
                                        else if (WarehouseState == "店铺")
                                        {
                                            // For example, entering warehouse name "A" while "A"
                                            // is a live shop adds this line after the header. The
                                            // result is not empty, so every save route refuses to
                                            // save.
                                            Message = Message + "您输入的仓库名称 \u201c" + WarehouseName + "\u201d 已经被系统中的一个店铺使用。系统不允许仓库和店铺重名，请您重新输入一个仓库名称。\n";
                                        }
                                        else if (WarehouseState == "店铺失效")
                                        {
                                            Message = Message + "您输入的仓库名称 \u201c" + WarehouseName + "\u201d 是一个曾经使用过的店铺名称。您可以使用\u201c店铺基本信息管理\u201d中的\u201c查看已删除店铺\u201d功能中的\u201c恢复\u201d功能将其恢复，或者重新输入一个仓库名称。\n";
                                        }
                                    }
                                    else
                                    {
                                        if (WarehouseState == "店铺")
                                        {
                                            Message = Message + "您输入的店铺名称 \u201c" + WarehouseName + "\u201d 已经存在，请您重新输入一个店铺名称。\n";
                                        }
                                        else if (WarehouseState == "店铺失效")
                                        {
                                            Message = Message + "您输入的店铺名称 \u201c" + WarehouseName + "\u201d 是一个曾经使用过的店铺名称。您可以使用上一级窗口中的“查看已删除店铺”功能中的“恢复”功能将其恢复，或者重新输入一个店铺名称。\n";
                                        }
                                        else if (WarehouseState == "仓库")
                                        {
                                            Message = Message + "您输入的店铺名称 \u201c" + WarehouseName + "\u201d 已经被系统中的一个仓库使用。系统不允许仓库和店铺重名，请您重新输入一个店铺名称。\n";
                                        }
                                        else if (WarehouseState == "仓库失效")
                                        {
                                            Message = Message + "您输入的店铺名称 \u201c" + WarehouseName + "\u201d 是一个曾经使用过的仓库名称。您可以使用\u201c仓库基本信息管理\u201d中的\u201c查看已删除仓库\u201d功能中的\u201c恢复\u201d功能将其恢复，或者重新输入一个店铺名称。\n";
                                        }
                                    }
                                }
                                else
                                {
                                    // A failed lookup is listed in place of any state result.
                                    Message = Message + ErrorMessage;
                                    ErrorMessage = "";
                                }
                            }
                        }
                        else
                        {
                            // When the name is too long, the bracket and lookup checks are skipped
                            // and only the length text is listed for the name.
                            Message = Message + ErrorMessage;
                            ErrorMessage = "";
                        }
                    }
                }
                else
                {
                    if (WOS == "仓库") 
                    { Message = Message + "您输入的仓库名称 \u201c我的店铺\u201d 为系统敏感词汇，禁止使用。请更换其他名称。\n"; }
                    else { Message = Message + "\u201c我的店铺\u201d是系统保留的店铺名称，您不能输入这个名称，请您重新输入店铺名称。\n"; }
                }
            }
            else
            {
                if (WOS == "仓库")
                { Message = Message + "仓库名称不能为空。\n"; }
                else { Message = Message + "店铺名称不能为空。\n"; }
            }

            // Limits for the optional fields: phone 100, manager 20, address 100, notes 200.
            ClassData.CheckStringLength(textBoxTelNo.Text, 100, "联系电话", ref ErrorMessage);
            // Only the manager text is trimmed before it is measured. Phone, address and notes are
            // measured as typed, spaces included.
            ClassData.CheckStringLength(comboBoxStaff.Text.Trim(), 20, "负责人", ref ErrorMessage);
            ClassData.CheckStringLength(textBoxAddress.Text, 100, "地址", ref ErrorMessage);
            ClassData.CheckStringLength(richTextBoxMemo.Text, 200, "说明", ref ErrorMessage);

            if (ErrorMessage != "")
            {
                // Optional-field messages always follow the name message, so a name problem is
                // listed first.
                Message = Message + ErrorMessage;
            }

            // Only the header left means no check added anything.
            if (Message == "请检查以下项目：\n")
            {
                Message = "";
            }

            // Example: an empty name together with notes over their limit returns the header, the
            // empty-name line and the notes length text, in that order.
            return Message;
        }

        /// <summary>
        /// Resets the fields to the add-mode defaults, with the manager set back to the logged-in
        /// user as on first activation. Each assignment fires its change handler, so callers reset
        /// the buttons and DataModified afterwards.
        /// </summary>
        private void ClearInfo()
        {
            textBoxWarehouseName.Text = "";
            textBoxFullName.Text = "";
            ClassUserInfo CUI = new ClassUserInfo(FormMain.SystemParameter.UserInfoString);
            comboBoxStaff.Text = CUI.StaffName;
            textBoxTelNo.Text = "";
            textBoxAddress.Text = "";
            richTextBoxMemo.Text = "";
        }

        /// <summary>
        /// Inserts in add mode and updates in edit mode.
        /// </summary>
        private bool SaveWarehouseBaseInfo(ref string ErrorMessage)
        {
            bool Status = false;
            // The mode is read from OperatingWarehouseName on each save. After a rename in edit
            // mode it holds the new name, so the dialog stays in edit mode under that name.
            if (OperatingWarehouseName == "") 
            {
                if (InsertWarehouseInfo(ref ErrorMessage)) { Status = true; } 
            }
            else if (UpdateWarehouseInfo(ref ErrorMessage)) { Status = true; }

            if (Status)
            {
                // Uses its own message holder, so a staff update failure is never added to the
                // caller's ErrorMessage and never turns a good save into a failure.
                string ErrMess = "";
                // This runs only after a successful insert or update. Its failure is only
                // reported; the save still counts as successful.
                if (!FormMain.Staff.UpdateList(ref comboBoxStaff, ref ErrMess))
                {
                    ErrMess = ErrMess + "错误代码：0503140130。自动新增员工信息失败\n";
                    MessageBox.Show(this, ErrMess, "自动新增员工信息失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }

            // A failed save leaves the form marked as modified, so closing still asks. A
            // successful save clears the flag, so Save and Quit closes without a prompt.
            DataModified = !Status;
            return Status;
        }

        /// <summary>
        /// Reads the form fields and stores a new record under the trimmed short name and the
        /// dialog's category. On success it adds the row to the parent list and selects it.
        /// </summary>
        private bool InsertWarehouseInfo(ref string ErrorMessage)
        {
            bool Status = false;

            // Only the short name and the manager are trimmed. Full name, phone, address and notes
            // are stored exactly as typed.
            string WarehouseName = textBoxWarehouseName.Text.Trim();
            string WarehouseFullName = textBoxFullName.Text;
            string TelNo = textBoxTelNo.Text;
            string Address = textBoxAddress.Text;
            string Memo = richTextBoxMemo.Text;
            string Staff = "";
            // Either placeholder text in the combo box means no manager chosen, and an empty
            // string is stored.
            if (comboBoxStaff.Text.Trim() != "- 请选择 -" && comboBoxStaff.Text.Trim() != "- 请输入或选择 -")
            {
                Staff = comboBoxStaff.Text.Trim();
            }

            // Arguments go in the order name, category, full name, phone, manager, address, notes,
            // and Update takes the same order.
            if (FormMain.Warehouse.Add(WarehouseName, WOS, WarehouseFullName, TelNo, Staff, Address, Memo, ref ErrorMessage))
            {
                // Adds the new row to the parent's list and selects it.
                ParentWindow.AddDS(WarehouseName);
                ParentWindow.SelectRow(WarehouseName);
                Status = true;
            }

            return Status;
        }

        /// <summary>
        /// Writes the form fields over the existing record, first renaming it when the short name
        /// changed. After that it updates and selects the parent's row.
        /// </summary>
        private bool UpdateWarehouseInfo(ref string ErrorMessage)
        {
            bool Status = false;

            string WarehouseName = textBoxWarehouseName.Text.Trim();
            string WarehouseFullName = textBoxFullName.Text;
            string TelNo = textBoxTelNo.Text;
            string Address = textBoxAddress.Text;
            string Memo = richTextBoxMemo.Text;
            string Staff = "";
            if (comboBoxStaff.Text.Trim() != "- 请选择 -" && comboBoxStaff.Text.Trim() != "- 请输入或选择 -")
            {
                Staff = comboBoxStaff.Text.Trim();
            }

            // Stays true when no rename is needed, so the Update step runs.
            bool UpdateNameStatus = true;
            // Captured before the rename because UpdateWarehouseName overwrites
            // OperatingWarehouseName. The parent still needs the old key to find its row.
            string OldWarehouseName = OperatingWarehouseName;

            // The rename runs only when the names differ ignoring case. A change in letter case
            // alone goes straight to Update under the new name.
            if (OperatingWarehouseName.ToUpper() != WarehouseName.ToUpper())
            {
                // A failed rename stops the update. At that point ErrorMessage already ends with
                // the rename error code added by UpdateWarehouseName.
                if (!UpdateWarehouseName(WarehouseName, ref ErrorMessage))
                {
                    UpdateNameStatus = false;
                }
            }

            if (UpdateNameStatus)
            {
                // After a successful rename, WarehouseName equals the new OperatingWarehouseName,
                // so the update is sent under the renamed key.
                if (FormMain.Warehouse.Update(WarehouseName, WOS, WarehouseFullName, TelNo, Staff, Address, Memo, ref ErrorMessage))
                {
                    // Passes the pre-rename name so the parent can locate and re-key its row.
                    ParentWindow.UpdateDS(OldWarehouseName, WarehouseName, WOS, WarehouseFullName, TelNo, Staff, Address, Memo);
                    ParentWindow.SelectRow(WarehouseName);
                    Status = true;
                }
            }

            return Status;
        }

        /// <summary>
        /// Finds the record by a case-insensitive match on the 仓库简称 column. If there is no match,
        /// the dialog reports it and closes.
        /// </summary>
        private void GetWarehouseInfo()
        {
            bool BaseInfoExist = false;
            int RowNumber = 0;

            // Rows of the first table are scanned in order, and the scan stops at the first match.
            // If two rows differ only in case, the earlier one is loaded.
            for (int i = 0; i < FormMain.Warehouse.RowCount; i++)
            {
                if (OperatingWarehouseName.ToUpper() == FormMain.Warehouse.WarehouseListDS.Tables[0].Rows[i]["仓库简称"].ToString().ToUpper())
                {
                    BaseInfoExist = true;
                    RowNumber = i;
                    break;
                }
            }

            if (BaseInfoExist)
            {
                // The stored short name is shown, not OperatingWarehouseName, so the box shows the
                // stored letter case even when the caller passed another.
                textBoxWarehouseName.Text = FormMain.Warehouse.WarehouseListDS.Tables[0].Rows[RowNumber]["仓库简称"].ToString();
                textBoxFullName.Text = FormMain.Warehouse.WarehouseListDS.Tables[0].Rows[RowNumber]["仓库全称"].ToString();
                textBoxTelNo.Text = FormMain.Warehouse.WarehouseListDS.Tables[0].Rows[RowNumber]["联系电话"].ToString();
                textBoxAddress.Text = FormMain.Warehouse.WarehouseListDS.Tables[0].Rows[RowNumber]["地址"].ToString();
                richTextBoxMemo.Text = FormMain.Warehouse.WarehouseListDS.Tables[0].Rows[RowNumber]["说明"].ToString();
                string Staff = FormMain.Warehouse.WarehouseListDS.Tables[0].Rows[RowNumber]["负责人"].ToString();
                // A negative index means the stored manager is not among the combo box items.
                int SelectedIndex = ClassData.GetItemIndex(comboBoxStaff, Staff);
                if (SelectedIndex >= 0)
                {
                    comboBoxStaff.SelectedIndex = SelectedIndex;
                }
                else
                {
                    // A manager missing from the staff list is added as an item, so the stored
                    // value is still shown and is saved back unchanged.
                    comboBoxStaff.Items.Add(Staff);
                    // Count is read after the Add, so the new item is at Count - 1. For example, 5
                    // items give index 4.
                    int i = comboBoxStaff.Items.Count;
                    comboBoxStaff.SelectedIndex = i - 1;
                }
            }
            else
            {
                MessageBox.Show(this, "装载仓库基本信息失败，请向管理员汇报此问题。", "装载仓库基本信息失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
                this.Close();
            }
        }

        /// <summary>
        /// Same checks and save as Save and New, but on success the dialog closes instead of
        /// clearing.
        /// </summary>
        private void buttonSaveQuit_Click(object sender, EventArgs e)
        {
            string ErrorMessage = CheckData();
            if (ErrorMessage == "")
            {
                ClassWaitMessage WMess = new ClassWaitMessage("正在保存数据，请稍候......");
                WMess.Show();

                if (SaveWarehouseBaseInfo(ref ErrorMessage))
                {
                    WMess.Hide();
                    // DataModified is already false at this point, so FormClosing does not ask
                    // again.
                    this.Close();
                }
                else
                {
                    WMess.Hide();
                    if (WOS == "仓库")
                    {
                        // Each save route appends its own error code, so the message shows which
                        // route failed.
                        ErrorMessage = ErrorMessage + "错误代码：0508021716。保存仓库基本信息失败。\n";
                        MessageBox.Show(this, ErrorMessage, "保存仓库信息失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else
                    {
                        ErrorMessage = ErrorMessage + "错误代码：0508021716。保存店铺基本信息失败。\n";
                        MessageBox.Show(this, ErrorMessage, "保存店铺信息失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
            }
            else
            {
                MessageBox.Show(this, ErrorMessage, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                textBoxWarehouseName.SelectAll();
                textBoxWarehouseName.Focus();
            }
        }

        /// <summary>
        /// Yes validates and saves. If validation or the save fails, the close is cancelled so the
        /// edits are not lost. No discards the edits, and Cancel keeps the dialog open.
        /// </summary>
        private void FormInputWarehouseInfo_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Nothing is asked when no field changed since loading or since the last successful
            // save.
            if (DataModified)
            {
                switch (MessageBox.Show(this, "数据尚未保存，是否保存对数据的修改？", "确认", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question))
                {
                    case DialogResult.Yes:
                        {
                            string ErrorMessage = CheckData();
                            if (ErrorMessage == "")
                            {
                                ClassWaitMessage WMess = new ClassWaitMessage("正在保存数据，请稍候......");
                                WMess.Show();

                                if (!SaveWarehouseBaseInfo(ref ErrorMessage))
                                {
                                    WMess.Hide();

                                    if (WOS == "仓库")
                                    {
                                        ErrorMessage = ErrorMessage + "错误代码：0508021715。保存仓库信息失败。\n";
                                        MessageBox.Show(this, ErrorMessage, "保存仓库信息失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                    }
                                    else
                                    {
                                        ErrorMessage = ErrorMessage + "错误代码：0508021715。保存店铺信息失败。\n";
                                        MessageBox.Show(this, ErrorMessage, "保存店铺信息失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                    }

                                    e.Cancel = true;
                                    return;
                                }

                                // On success, execution reaches the break and the close goes
                                // ahead.
                                WMess.Hide();
                            }
                            else
                            {
                                MessageBox.Show(this, ErrorMessage, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                e.Cancel = true;
                                return;
                            }
                        }
                        break;
                    case DialogResult.No:
                        break;
                    case DialogResult.Cancel:
                        {
                            e.Cancel = true;
                            return;
                        }
                }
            }
        }

        private void textBoxWarehouseName_TextChanged(object sender, EventArgs e)
        {
            DataModified = true;
            // The duplicate check is offered only when the name differs from the original ignoring
            // case. In add mode an empty box matches the empty original and stays disabled.
            if (textBoxWarehouseName.Text.Trim().ToUpper() == OperatingWarehouseName.ToUpper())
            {
                // Example: changing original "Main" to "MAIN " trims and upper-cases to the
                // original, so the check stays disabled.
                buttonCheckWarehouseNameDup.Enabled = false;
            }
            else
            {
                buttonCheckWarehouseNameDup.Enabled = true;
            }
            // Save and New exists only in add mode; this rule is repeated in every field's change
            // handler.
            if (OperatingWarehouseName == "") 
            { 
                buttonSaveNew.Enabled = true; 
            }
            // Save and Quit is enabled in both modes.
            buttonSaveQuit.Enabled = true;
        }

        private void textBoxFullName_TextChanged(object sender, EventArgs e)
        {
            if (OperatingWarehouseName == "")
            {
                buttonSaveNew.Enabled = true;
            }
            buttonSaveQuit.Enabled = true;
            DataModified = true;
        }

        private void textBoxTelNo_TextChanged(object sender, EventArgs e)
        {
            if (OperatingWarehouseName == "") 
            { 
                buttonSaveNew.Enabled = true;
            }
            buttonSaveQuit.Enabled = true;
            DataModified = true;
        }

        /// <summary>
        /// Choosing an item and typing in the box are both handled as edits, so either one marks
        /// the form modified.
        /// </summary>
        private void comboBoxStaff_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (OperatingWarehouseName == "") 
            { 
                buttonSaveNew.Enabled = true;
            }
            buttonSaveQuit.Enabled = true;
            DataModified = true;
        }

        private void comboBoxStaff_TextChanged(object sender, EventArgs e)
        {
            if (OperatingWarehouseName == "") 
            { 
                buttonSaveNew.Enabled = true; 
            }
            buttonSaveQuit.Enabled = true;
            DataModified = true;
        }

        private void textBoxAddress_TextChanged(object sender, EventArgs e)
        {
            if (OperatingWarehouseName == "")
            {
                buttonSaveNew.Enabled = true;
            }
            buttonSaveQuit.Enabled = true;
            DataModified = true;
        }

        private void richTextBoxMemo_TextChanged(object sender, EventArgs e)
        {
            if (OperatingWarehouseName == "")
            {
                buttonSaveNew.Enabled = true;
            }
            buttonSaveQuit.Enabled = true;
            DataModified = true;
        }

        /// <summary>
        /// Renames the stored record from OperatingWarehouseName to the new name. On success,
        /// OperatingWarehouseName follows the new name so that later comparisons use it.
        /// </summary>
        private bool UpdateWarehouseName(string NewWarehouseName, ref string ErrorMessage)
        {
            bool Status = false;

            ClassWaitMessage WMess = new ClassWaitMessage("正在更新数据，请稍候......");
            WMess.Show();

            // The old key is OperatingWarehouseName. It is overwritten below only after the stored
            // rename succeeds, so on failure the dialog keeps the old key for the next attempt.
            if (FormMain.Warehouse.UpdateWarehouseName(OperatingWarehouseName, NewWarehouseName, ref ErrorMessage))
            {
                // After a rename, the Loaded flags of the other modules are cleared, since their
                // loaded data may still carry the old name.
                DisableBill();
                // Setting the text box fires TextChanged, which sets DataModified to true. The
                // flag is saved and restored so that the rename alone does not change it.
                bool BillModified = DataModified;
                // Writes the exact new name back, so the box and OperatingWarehouseName match
                // character for character.
                textBoxWarehouseName.Text = NewWarehouseName;
                OperatingWarehouseName = NewWarehouseName;
                ParentWindow.SelectRow(OperatingWarehouseName);
                DataModified = BillModified;
                WMess.Hide();
                Status = true;
            }
            else
            {
                WMess.Hide();

                if (WOS == "仓库")
                {
                    // The error code is appended here, and the caller shows the combined message.
                    ErrorMessage = ErrorMessage + "错误代码：0508021713。更新仓库名称失败。\n";
                }
                else { ErrorMessage = ErrorMessage + "错误代码：0508021713。更新店铺名称失败。\n"; }
            }

            return Status;
        }

        /// <summary>
        /// Marks eight shared module objects as not loaded. The merchandise storage module uses its
        /// own list flag instead of Loaded.
        /// </summary>
        private void DisableBill()
        {
            FormMain.POS.Loaded = false;
            FormMain.Stock.Loaded = false;
            FormMain.Sell.Loaded = false;
            FormMain.Redeploy.Loaded = false;
            FormMain.MerchandiseTransform.Loaded = false;
            FormMain.MerchandiseStorage.MerchandiseStorageListLoaded = false;
            FormMain.PAL.Loaded = false;
            FormMain.InitStorageBalance.Loaded = false;
        }

        private void textBoxFullName_Leave(object sender, EventArgs e)
        {
            // The full-name field gets the same reserved-name rule and the same exemption for the
            // cancel button as the short name.
            if (textBoxFullName.Text.Trim() == "我的店铺" && this.ActiveControl != buttonCancelQuit)
            {
                if (WOS == "仓库")
                { MessageBox.Show(this, "您输入的仓库全称 \u201c我的店铺\u201d 为系统敏感词汇，禁止使用。请更换其他名称。\n", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information); }
                else { MessageBox.Show(this, "\u201c我的店铺\u201d是系统保留的店铺名称，您不能输入这个名称，请您重新输入店铺名称。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information); }
                textBoxFullName.SelectAll();
                textBoxFullName.Focus();
            }
        }

        private void buttonManagementStaff_Click(object sender, EventArgs e)
        {
            // The staff window is reachable only when the main menu entry for staff is enabled.
            if (FormMain.MenuStaffInfo.Enabled)
            {
                // The staff window gets the mode string "选择". ShowDialog below blocks until it
                // closes, and reactivating this dialog afterwards does no second load, because
                // FirstActive is already false.
                StaffInfo.FormStaffInfo StaffInfoWindow = new StaffInfo.FormStaffInfo("选择");
                StaffInfoWindow.MinimizeBox = false;
                StaffInfoWindow.WindowState = FormWindowState.Normal;
                StaffInfoWindow.StartPosition = FormStartPosition.CenterScreen;
                StaffInfoWindow.ShowDialog(this);

                // The staff list is reloaded because staff may have been added or changed in the
                // window. Then the staff member chosen there is selected.
                LoadStaffList();
                // FormMain.ChoosedStaffName is the shared value read after the staff window
                // closes. Selecting a different item fires the combo handlers and marks the form
                // modified.
                ShowStaffInList(FormMain.ChoosedStaffName);
            }
            else { MessageBox.Show(this, "您没有使用员工基本信息管理功能的权限。", "权限不足", MessageBoxButtons.OK, MessageBoxIcon.Information); }
        }

        /// <summary>
        /// Matching trims and ignores case. With no match, the current selection is kept.
        /// </summary>
        private void ShowStaffInList(string StaffName)
        {
            // Stops at the first match. For example, " ab " selects an item "AB".
            for (int i = 0; i < comboBoxStaff.Items.Count; i++)
            {
                if (comboBoxStaff.Items[i].ToString().Trim().ToUpper() == StaffName.Trim().ToUpper())
                {
                    comboBoxStaff.SelectedIndex = i;
                    break;
                }
            }
        }

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container only when one exists, then lets the base form
            // release its controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormInputWarehouseInfo));
            this.labelFullName = new System.Windows.Forms.Label();
            this.labelShortName = new System.Windows.Forms.Label();
            this.textBoxWarehouseName = new System.Windows.Forms.TextBox();
            this.buttonSaveQuit = new System.Windows.Forms.Button();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.buttonManagementStaff = new System.Windows.Forms.Button();
            this.richTextBoxMemo = new System.Windows.Forms.RichTextBox();
            this.textBoxAddress = new System.Windows.Forms.TextBox();
            this.textBoxTelNo = new System.Windows.Forms.TextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.comboBoxStaff = new System.Windows.Forms.ComboBox();
            this.buttonCheckWarehouseNameDup = new System.Windows.Forms.Button();
            this.textBoxFullName = new System.Windows.Forms.TextBox();
            this.buttonCancelQuit = new System.Windows.Forms.Button();
            this.buttonSaveNew = new System.Windows.Forms.Button();
            this.labelTitle = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.groupBox2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelFullName
            // 
            this.labelFullName.Location = new System.Drawing.Point(14, 24);
            this.labelFullName.Name = "labelFullName";
            this.labelFullName.Size = new System.Drawing.Size(65, 23);
            this.labelFullName.TabIndex = 5;
            this.labelFullName.Text = "仓库名称";
            this.labelFullName.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelShortName
            // 
            this.labelShortName.Location = new System.Drawing.Point(14, 52);
            this.labelShortName.Name = "labelShortName";
            this.labelShortName.Size = new System.Drawing.Size(65, 23);
            this.labelShortName.TabIndex = 3;
            this.labelShortName.Text = "仓库简称";
            this.labelShortName.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelShortName.Visible = false;
            // 
            // textBoxWarehouseName
            // 
            this.textBoxWarehouseName.Location = new System.Drawing.Point(84, 25);
            this.textBoxWarehouseName.Name = "textBoxWarehouseName";
            this.textBoxWarehouseName.Size = new System.Drawing.Size(230, 21);
            this.textBoxWarehouseName.TabIndex = 20;
            this.textBoxWarehouseName.TextChanged += new System.EventHandler(this.textBoxWarehouseName_TextChanged);
            this.textBoxWarehouseName.Enter += new System.EventHandler(this.textBoxWarehouseName_Enter);
            this.textBoxWarehouseName.Leave += new System.EventHandler(this.textBoxWarehouseName_Leave);
            // 
            // buttonSaveQuit
            // 
            this.buttonSaveQuit.Location = new System.Drawing.Point(177, 269);
            this.buttonSaveQuit.Name = "buttonSaveQuit";
            this.buttonSaveQuit.Size = new System.Drawing.Size(93, 23);
            this.buttonSaveQuit.TabIndex = 100;
            this.buttonSaveQuit.Text = "保存并退出";
            this.buttonSaveQuit.Click += new System.EventHandler(this.buttonSaveQuit_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.buttonManagementStaff);
            this.groupBox2.Controls.Add(this.richTextBoxMemo);
            this.groupBox2.Controls.Add(this.textBoxAddress);
            this.groupBox2.Controls.Add(this.textBoxTelNo);
            this.groupBox2.Controls.Add(this.label13);
            this.groupBox2.Controls.Add(this.label10);
            this.groupBox2.Controls.Add(this.label9);
            this.groupBox2.Controls.Add(this.label8);
            this.groupBox2.Controls.Add(this.comboBoxStaff);
            this.groupBox2.Location = new System.Drawing.Point(10, 96);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(427, 167);
            this.groupBox2.TabIndex = 35;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "选填信息";
            // 
            // buttonManagementStaff
            // 
            this.buttonManagementStaff.Font = new System.Drawing.Font("宋体", 3.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonManagementStaff.Location = new System.Drawing.Point(393, 27);
            this.buttonManagementStaff.Name = "buttonManagementStaff";
            this.buttonManagementStaff.Size = new System.Drawing.Size(21, 20);
            this.buttonManagementStaff.TabIndex = 60;
            this.buttonManagementStaff.Text = "...";
            this.buttonManagementStaff.Click += new System.EventHandler(this.buttonManagementStaff_Click);
            // 
            // richTextBoxMemo
            // 
            this.richTextBoxMemo.Location = new System.Drawing.Point(83, 82);
            this.richTextBoxMemo.Name = "richTextBoxMemo";
            this.richTextBoxMemo.Size = new System.Drawing.Size(331, 77);
            this.richTextBoxMemo.TabIndex = 80;
            this.richTextBoxMemo.Text = "";
            this.richTextBoxMemo.TextChanged += new System.EventHandler(this.richTextBoxMemo_TextChanged);
            // 
            // textBoxAddress
            // 
            this.textBoxAddress.Location = new System.Drawing.Point(83, 55);
            this.textBoxAddress.Name = "textBoxAddress";
            this.textBoxAddress.Size = new System.Drawing.Size(331, 21);
            this.textBoxAddress.TabIndex = 70;
            this.textBoxAddress.TextChanged += new System.EventHandler(this.textBoxAddress_TextChanged);
            // 
            // textBoxTelNo
            // 
            this.textBoxTelNo.Location = new System.Drawing.Point(83, 27);
            this.textBoxTelNo.Name = "textBoxTelNo";
            this.textBoxTelNo.Size = new System.Drawing.Size(147, 21);
            this.textBoxTelNo.TabIndex = 40;
            this.textBoxTelNo.TextChanged += new System.EventHandler(this.textBoxTelNo_TextChanged);
            // 
            // label13
            // 
            this.label13.Location = new System.Drawing.Point(14, 82);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(65, 23);
            this.label13.TabIndex = 14;
            this.label13.Text = "说明";
            this.label13.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label10
            // 
            this.label10.Location = new System.Drawing.Point(14, 54);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(65, 23);
            this.label10.TabIndex = 11;
            this.label10.Text = "地址";
            this.label10.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label9
            // 
            this.label9.Location = new System.Drawing.Point(236, 26);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(44, 23);
            this.label9.TabIndex = 10;
            this.label9.Text = "负责人";
            this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label8
            // 
            this.label8.Location = new System.Drawing.Point(14, 26);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(65, 23);
            this.label8.TabIndex = 9;
            this.label8.Text = "联系电话";
            this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // comboBoxStaff
            // 
            this.comboBoxStaff.FormattingEnabled = true;
            this.comboBoxStaff.Location = new System.Drawing.Point(286, 27);
            this.comboBoxStaff.Name = "comboBoxStaff";
            this.comboBoxStaff.Size = new System.Drawing.Size(101, 20);
            this.comboBoxStaff.TabIndex = 50;
            this.comboBoxStaff.SelectedIndexChanged += new System.EventHandler(this.comboBoxStaff_SelectedIndexChanged);
            this.comboBoxStaff.TextChanged += new System.EventHandler(this.comboBoxStaff_TextChanged);
            // 
            // buttonCheckWarehouseNameDup
            // 
            this.buttonCheckWarehouseNameDup.BackColor = System.Drawing.SystemColors.Control;
            this.buttonCheckWarehouseNameDup.ForeColor = System.Drawing.Color.Blue;
            this.buttonCheckWarehouseNameDup.Location = new System.Drawing.Point(321, 25);
            this.buttonCheckWarehouseNameDup.Name = "buttonCheckWarehouseNameDup";
            this.buttonCheckWarehouseNameDup.Size = new System.Drawing.Size(93, 23);
            this.buttonCheckWarehouseNameDup.TabIndex = 30;
            this.buttonCheckWarehouseNameDup.Text = "检查是否重复";
            this.buttonCheckWarehouseNameDup.UseVisualStyleBackColor = false;
            this.buttonCheckWarehouseNameDup.Click += new System.EventHandler(this.buttonCheckWarehouseNameDup_Click);
            // 
            // textBoxFullName
            // 
            this.textBoxFullName.Location = new System.Drawing.Point(84, 53);
            this.textBoxFullName.Name = "textBoxFullName";
            this.textBoxFullName.Size = new System.Drawing.Size(330, 21);
            this.textBoxFullName.TabIndex = 5;
            this.textBoxFullName.Visible = false;
            this.textBoxFullName.TextChanged += new System.EventHandler(this.textBoxFullName_TextChanged);
            this.textBoxFullName.Leave += new System.EventHandler(this.textBoxFullName_Leave);
            // 
            // buttonCancelQuit
            // 
            this.buttonCancelQuit.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancelQuit.Location = new System.Drawing.Point(297, 269);
            this.buttonCancelQuit.Name = "buttonCancelQuit";
            this.buttonCancelQuit.Size = new System.Drawing.Size(93, 23);
            this.buttonCancelQuit.TabIndex = 110;
            this.buttonCancelQuit.Text = "放弃并退出";
            this.buttonCancelQuit.Click += new System.EventHandler(this.buttonCancelQuit_Click);
            // 
            // buttonSaveNew
            // 
            this.buttonSaveNew.BackColor = System.Drawing.SystemColors.Control;
            this.buttonSaveNew.Location = new System.Drawing.Point(57, 269);
            this.buttonSaveNew.Name = "buttonSaveNew";
            this.buttonSaveNew.Size = new System.Drawing.Size(93, 23);
            this.buttonSaveNew.TabIndex = 90;
            this.buttonSaveNew.Text = "保存并新增";
            this.buttonSaveNew.UseVisualStyleBackColor = false;
            this.buttonSaveNew.Click += new System.EventHandler(this.buttonSaveNew_Click);
            // 
            // labelTitle
            // 
            this.labelTitle.BackColor = System.Drawing.SystemColors.Control;
            this.labelTitle.Location = new System.Drawing.Point(173, 4);
            this.labelTitle.Name = "labelTitle";
            this.labelTitle.Size = new System.Drawing.Size(100, 23);
            this.labelTitle.TabIndex = 22;
            this.labelTitle.Text = "仓库基本信息";
            this.labelTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.labelFullName);
            this.groupBox1.Controls.Add(this.labelShortName);
            this.groupBox1.Controls.Add(this.textBoxWarehouseName);
            this.groupBox1.Controls.Add(this.buttonCheckWarehouseNameDup);
            this.groupBox1.Controls.Add(this.textBoxFullName);
            this.groupBox1.Location = new System.Drawing.Point(10, 30);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(427, 58);
            this.groupBox1.TabIndex = 10;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "必填信息";
            // 
            // FormInputWarehouseInfo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancelQuit;
            this.ClientSize = new System.Drawing.Size(446, 299);
            this.Controls.Add(this.buttonSaveQuit);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.buttonCancelQuit);
            this.Controls.Add(this.buttonSaveNew);
            this.Controls.Add(this.labelTitle);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormInputWarehouseInfo";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "新增仓库基本信息";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormInputWarehouseInfo_FormClosing);
            this.Activated += new System.EventHandler(this.FormInputWarehouseInfo_Activated);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormInputWarehouseInfo_KeyDown);
            this.Load += new System.EventHandler(this.FormInputWarehouseInfo_Load);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
