/*
 * Windows Forms dialog that enters a new merchandise borrow record or edits an existing one; its
 * second constructor also lets the user pick one borrowed line to return. The header fields (ID,
 * lending party, date, handler, total, memo) are written through FormMain.MerchandiseBorrow.Add or
 * Update, and the parent list window is then told to add, update or select the matching row.
 * Detail lines live in the shared FormMain.MerchandiseBorrow.BorrowDetail entry at
 * OperatingBorrowRow, and the grid is bound to a copy of them in DS that is reloaded after each
 * change. Adding or changing a line saves the header first, because the row index only exists once
 * the header is stored. In edit mode a snapshot is taken on first activation, and a discarded edit
 * is rolled back by deleting the record and re-adding the snapshot; a discarded new record is
 * deleted instead.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using ClassLibraryCommon;
using ClassLibraryOperation;
using ClassLibraryOperation.MerchandiseBorrow;
using Microsoft.Reporting.WinForms;
using WindowsApplicationMain.AccountInfo;
using WindowsApplicationMain.BargainerInfo;
using WindowsApplicationMain.MerchandiseBorrowReturn;
using WindowsApplicationMain.StaffInfo;
using WindowsApplicationMain.Report.TALREFENReport.WinForm;

namespace WindowsApplicationMain.MerchandiseBorrow
{
    public class FormInputMerchandiseBorrow : Form
    {
        /// <summary>
        /// Set to true by every header-field change handler and cleared after a successful header
        /// save. FormClosing reads it to decide whether to ask before discarding. Programmatic text
        /// assignments also set it, so callers reset it after loading values.
        /// </summary>
        public bool DataModified = false;
        /// <summary>
        /// Set only by save-and-close just before Close, so FormClosing skips its discard prompt
        /// and rollback for that close.
        /// </summary>
        private bool AllDataSaved = false;
        /// <summary>
        /// An empty string means the form is creating a new record. After the first successful
        /// insert it holds the stored ID. CheckData skips the duplicate-ID check once it is set.
        /// </summary>
        public string OperatingBorrowID = "";

        /// <summary>
        /// Rebuilt by generateFrmSPJRD before every preview or print, so each run uses the current
        /// control values.
        /// </summary>
        private FormSPJRDPrint frmSPJRDReportPreview;
        private PrintReport printJRD;

        /// <summary>
        /// Activated fires every time the form regains focus, including after each child dialog
        /// closes. This flag limits the list loading and mode setup to the first activation.
        /// </summary>
        private bool FirstActive = true;
        /// <summary>
        /// False whenever a header field changes. The detail add and modify actions save the header
        /// first while it is false, and Save-and-new only writes when it is false.
        /// </summary>
        private bool BorrowBaseInfoSaved = true;
        private FormMerchandiseBorrow ParentWindow;
        /// <summary>
        /// Local copy of the detail table that is bound to the grid. It is replaced by a fresh
        /// Copy() on each reload rather than merged, so edits in the grid never reach the shared
        /// detail list directly.
        /// </summary>
        private DataSet DS = new DataSet();

        /// <summary>
        /// Index into both BorrowListDS.Tables[0] and BorrowDetail. It stays -1 until a header
        /// exists; generateFrmSPJRD checks for -1, and most other detail code indexes with it
        /// directly.
        /// </summary>
        public int OperatingBorrowRow = -1;

        /// <summary>
        /// Snapshot fields filled by BackupBorrow in edit mode. RestoreBorrow reads them to rebuild
        /// the record when the user discards changes. BackupBorrowID also serves as the old key
        /// passed to the parent's UpdateDS.
        /// </summary>
        private string BackupBorrowID = "";
        private string BackupVendor = "";
        private string BackupStaff = "";
        private string BackupReturnState = "";
        private string BackupMemo = "";
        private ClassMerchandiseBorrowDetail BackupBorrowDetailItem = new ClassMerchandiseBorrowDetail();

        /// <summary>
        /// Holds "修改" for edit mode or "新增" for new mode. It is set on first activation and chooses
        /// which branch FormClosing runs.
        /// </summary>
        private string RunningMode = "";
        /// <summary>
        /// ID of the header saved in this session. When a new record is abandoned, FormClosing
        /// deletes the record stored under this ID.
        /// </summary>
        private string SavedBorrowID = "";

        /// <summary>
        /// Reentrancy guard: ResizeDataGridView changes column widths, which raises
        /// ColumnWidthChanged, which would call the resize again.
        /// </summary>
        private bool Layoutting = false;

        /// <summary>
        /// 单内序号 of the current row, captured when a column header is pressed. After the sort,
        /// SetListFoucs puts the cursor back on that line.
        /// </summary>
        private int CurrentKeyValue;

        /// <summary>
        /// Mouse position in form coordinates, recorded by the MouseMove handlers and read by the
        /// MouseHover handlers to place labelKeyTip.
        /// </summary>
        private int MouseX;
        private int MouseY;

        private DateTime BackupBorrowDate;//借入时间备份
        private decimal BackupMoney = 0;//总金额备份

        /// <summary>
        /// Target of the return selection. It is set only by the return-mode constructor, so
        /// BtReturn_Click needs that constructor.
        /// </summary>
        private FormInputMerchandiseBorrowReturnDetail frmBorrowReturnDetail;
        private bool isSelectForReturn;

        /// <summary>
        /// Normal entry and edit constructor. An empty BorrowID opens the form in new mode;
        /// otherwise the record with that ID is edited.
        /// </summary>
        public FormInputMerchandiseBorrow(FormMerchandiseBorrow SW, string BorrowID)
        {
            InitializeComponent();
            ParentWindow = SW;
            OperatingBorrowID = BorrowID;
        }


        /// <summary>
        /// Return-selection constructor. isReturn true locks the header and routes double-click and
        /// the context menu to BtReturn_Click, which hands the chosen line to SW.
        /// </summary>
        public FormInputMerchandiseBorrow(FormMerchandiseBorrow SWBorrow, FormInputMerchandiseBorrowReturnDetail SW, string BorrowID, bool isReturn)
        {
            InitializeComponent();
            OperatingBorrowID = BorrowID;
            isSelectForReturn = isReturn;
            ParentWindow = SWBorrow;
            frmBorrowReturnDetail = SW;
        }

        /// <summary>
        /// KeyPreview makes the form's KeyDown see keys before the focused control, so Enter-as-Tab
        /// works in every field.
        /// </summary>
        private void FormInputMerchandiseBorrow_Load(object sender, EventArgs e)
        {
            ClassLibraryCommon.ClassInterface.SetImeToHangul(Controls);
            KeyPreview = true;
            // The row lookup runs only in edit mode. It must happen before Activated, because
            // ShowBorrowBaseInfo and RefreshDetail index with OperatingBorrowRow.
            if (OperatingBorrowID != "")
            {
                OperatingBorrowRow = GetRowNumber(OperatingBorrowID);
            }
            // The flag keeps the width change from re-entering the resize through
            // dataGridView_ColumnWidthChanged.
            Layoutting = true;
            ClassLibraryCommon.ClassInterface.ResizeDataGridView(ref dataGridView);
            Layoutting = false;
        }

        private void FormInputMerchandiseBorrow_Activated(object sender, EventArgs e)
        {
            // One-time setup. Permissions are applied first, then the staff and vendor lists are
            // loaded with the buttons disabled, then the record or a fresh ID is shown.
            if (FirstActive == true)
            {
                if (FormMain.currentSelectStaffPermission == false)
                {
                    buttonManagementStaff.Enabled = false;
                    comboBoxStaff.Enabled = false;
                }

                // Refresh paints the form before the wait message appears and the possibly slow
                // list loading begins.
                Refresh();
                var CWM = new ClassWaitMessage("正在装载数据，请稍候......");
                CWM.Show();

                if (FormMain.currentStaffModifyDatePermission == false)
                {
                    dateTimePickerBorrowDate.Enabled = false;
                }

                FirstActive = false;


                // The buttons are disabled while the combo boxes are filled, so no action runs
                // against half-loaded lists.
                EnableButtons(false);
                LoadStaffList();
                LoadVendorList();
                CWM.Hide();
                EnableButtons(true);

                // Return mode locks the header and disables the buttons before the record is
                // shown. The edit branch below then disables further controls and re-enables none.
                if (isSelectForReturn == true)
                {
                    setSelectForReturn();

                }
                // Edit mode. ShowBorrowBaseInfo assigns control text, which fires the change
                // handlers; the flags are therefore reset afterwards so an untouched record counts
                // as unmodified.
                if (OperatingBorrowID != "")
                {
                    RunningMode = "修改";
                    Text = "修改借入单";
                    ShowBorrowBaseInfo();
                    RefreshDetail();
                    // BackupBorrow runs after RefreshDetail because it copies the shared detail
                    // table that RefreshDetail's Load has just filled.
                    BackupBorrow();
                    textBoxBorrowID.Enabled = false;
                    buttonCheckBorrowIDDup.Enabled = false;
                    buttonNewBorrowID.Enabled = false;
                    buttonSaveNew.Enabled = false;
                    BorrowBaseInfoSaved = true;
                    DataModified = false;
                    checkBoxKeepInfo.Enabled = false;
                    dataGridView.Focus();
                }
                else
                {

                    // New mode. The default handler and lending party are filled in and an ID is
                    // generated. All of these assignments mark the form dirty, so the flags are
                    // reset after them.
                    RunningMode = "新增";
                    var CUI = new ClassLibraryUserInfo.ClassUserInfo(FormMain.SystemParameter.UserInfoString);
                    comboBoxStaff.Text = CUI.StaffName;
                    // The leading space matches the fallback that InsertBorrowBaseInfo and
                    // UpdateBorrowBaseInfo write for an empty lending party.
                    comboBoxVendor.Text = " 一般往来单位";
                    buttonNewBorrowID_Click(sender, e);

                    // Records the generated ID as the starting key, before any save sets it again.
                    BackupBorrowID = textBoxBorrowID.Text.Trim();//备份借入单编号
                    DataModified = false;
                    BorrowBaseInfoSaved = false;
                    comboBoxVendor.SelectAll();
                    comboBoxVendor.Focus();
                }
            }
        }

        /// <summary>
        /// Disables every action button and the header group, then re-enables only Cancel. The user
        /// then picks a line by double-click or the context-menu item bound to BtReturn_Click.
        /// </summary>
        private void setSelectForReturn()
        {
            EnableButtons(false);
            groupBoxBaseInfo.Enabled = false;
            buttonCancel.Enabled = true;
            textBoxMemo.Enabled = false;

        }

        /// <summary>
        /// Asks the shared borrow object for a new ID. An empty result counts as failure: the
        /// returned error is shown and focus is left on the ID box for manual entry. Setting the
        /// text marks the header unsaved.
        /// </summary>
        private void buttonNewBorrowID_Click(object sender, EventArgs e)
        {

            var ErrorMessage = "";
            var CWM = new ClassWaitMessage("正在生成数据，请稍候......");
            CWM.Show();
            var NewBorrowID = FormMain.MerchandiseBorrow.GetNewBorrowID(ref ErrorMessage);
            CWM.Hide();

            textBoxBorrowID.Text = NewBorrowID;
            if (textBoxBorrowID.Text == "")
            {
                MessageBox.Show(this, ErrorMessage, "自动生成借入单编号失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                textBoxBorrowID.Focus();
                return;
            }
            comboBoxVendor.Focus();
            comboBoxVendor.SelectAll();
        }

        /// <summary>
        /// Turns Enter into Tab anywhere on the form, since KeyPreview routes keys here first.
        /// </summary>
        private void FormInputBorrow_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                SendKeys.Send("{TAB}");
            }
        }

        /// <summary>
        /// Each header-field change handler sets both flags, so any edit, typed or assigned by
        /// code, makes the next detail action or save write the header.
        /// </summary>
        private void textBoxBorrowID_TextChanged(object sender, EventArgs e)
        {
            DataModified = true;
            BorrowBaseInfoSaved = false;
        }

        private void comboBoxVendor_SelectedIndexChanged(object sender, EventArgs e)
        {
            DataModified = true;
            BorrowBaseInfoSaved = false;
        }

        private void comboBoxVendor_TextChanged(object sender, EventArgs e)
        {
            DataModified = true;
            BorrowBaseInfoSaved = false;
        }

        private void dateTimePickerBorrowDate_ValueChanged(object sender, EventArgs e)
        {
            DataModified = true;
            BorrowBaseInfoSaved = false;
        }

        /// <summary>
        /// Choosing a handler from the list also validates it and lets the staff list be updated
        /// through CheckStaff.
        /// </summary>
        private void comboBoxStaff_SelectedIndexChanged(object sender, EventArgs e)
        {
            DataModified = true;
            BorrowBaseInfoSaved = false;
            CheckStaff();
        }

        private void comboBoxStaff_TextChanged(object sender, EventArgs e)
        {
            DataModified = true;
            BorrowBaseInfoSaved = false;
        }

        private void textBoxMoney_TextChanged(object sender, EventArgs e)
        {
            DataModified = true;
            BorrowBaseInfoSaved = false;
        }

        /// <summary>
        /// Only closes the form. FormClosing decides whether to prompt, delete an abandoned new
        /// record or restore the snapshot.
        /// </summary>
        private void buttonCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Saves the header only if it has unsaved changes, then clears the form for another new
        /// record. buttonSaveNew is disabled in edit mode, so this runs in new mode. If the save or
        /// validation fails, the form keeps its contents.
        /// </summary>
        private void buttonSaveNew_Click(object sender, EventArgs e)
        {
            var Failed = false;
            if (!BorrowBaseInfoSaved)
            {
                var ErrorMessage = CheckData(true);
                if (ErrorMessage == "")
                {
                    var CWM = new ClassWaitMessage("正在保存数据，请稍候......");
                    CWM.Show();
                    if (!SaveBorrowBaseInfo(ref ErrorMessage))
                    {
                        CWM.Hide();
                        Failed = true;
                        MessageBox.Show(this, ErrorMessage + "错误代码：0710152301。保存借入单基本信息失败！\n", "保存借入单信息失败",
                            MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                    CWM.Hide();
                }
                else
                {
                    Failed = true;
                    MessageBox.Show(this, ErrorMessage, "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            if (!Failed)
            {
                // ClearInfo and the new ID assignment fire the change handlers, so the flags and
                // IDs are reset afterwards. OperatingBorrowRow -1 means the next detail action
                // inserts a fresh header.
                ClearInfo();
                buttonNewBorrowID_Click(sender, e);
                SavedBorrowID = "";
                OperatingBorrowID = "";
                OperatingBorrowRow = -1;
                DataModified = false;
                BorrowBaseInfoSaved = false;
                textBoxBorrowID.Enabled = true;
                buttonCheckBorrowIDDup.Enabled = true;
                buttonNewBorrowID.Enabled = true;
                comboBoxStaff.SelectAll();
                comboBoxStaff.Focus();
            }
        }

        /// <summary>
        /// Returns "" when everything passes; otherwise returns a message starting with the fixed
        /// heading and followed by one line per problem. CheckVendor false lets the detail actions
        /// auto-save with an empty lending party, which the insert then replaces with the default.
        /// </summary>
        private string CheckData(bool CheckVendor)
        {
            var result = "";
            var ErrorMessage = "请检查以下项目：\n";
            var TmpData = "";
            TmpData = textBoxBorrowID.Text.Trim(); ;
            ClassData.CheckStringLength(TmpData, 20, "借入单编号", ref result);
            // The duplicate check runs only in new mode and only when the ID passes its length
            // check. An existing ID is rejected; an empty ID adds a required-field line.
            if (result == "")
            {
                if (OperatingBorrowID == "")
                {
                    if (textBoxBorrowID.Text != "")
                    {
                        if (BorrowIDDuplicate(textBoxBorrowID.Text))
                        {
                            ErrorMessage = ErrorMessage + "借入单编号 “" + textBoxBorrowID.Text + "” 已经存在。\n";
                        }
                    }
                    else
                    {
                        ErrorMessage += "“借入单编号”不能为空。\n";
                    }
                }
            }
            else
            {
                // The length error is added at once and result is cleared, so the later length
                // checks start from an empty result.
                ErrorMessage += result;
                result = "";
            }

            if (textBoxMoney.Text != "")
            {
                // The parsed value is not kept; the call only checks that a non-empty total parses
                // as a decimal, and it throws if it does not.
                decimal.Parse(textBoxMoney.Text);
            }
            if (CheckVendor)
            {
                // The combo placeholder text counts as empty, the same as a blank box.
                if (comboBoxVendor.Text.Trim() == "" || comboBoxVendor.Text.Trim() == "- 请输入或选择 -")
                {
                    ErrorMessage = ErrorMessage + "“借出单位”不能为空。\n";
                }
            }
            TmpData = comboBoxVendor.Text.Trim();
            // The three length checks below report through the same result variable, which is
            // appended once at the end.
            ClassData.CheckStringLength(TmpData, 100, "借出单位", ref result);

            TmpData = comboBoxStaff.Text.Trim();
            ClassData.CheckStringLength(TmpData, 20, "经手人", ref result);

            TmpData = textBoxMemo.Text.Trim();
            ClassData.CheckStringLength(TmpData, 200, "备注", ref result);
            if (result != "")
            {
                ErrorMessage = ErrorMessage + result;
            }
            // If nothing was appended after the heading, there is no error, and the empty string
            // tells callers to proceed.
            if (ErrorMessage == "请检查以下项目：\n")
            {
                ErrorMessage = "";
            }
            return ErrorMessage;
        }

        /// <summary>
        /// Clears the ID, total, grid binding and memo. The lending party and handler are kept only
        /// when checkBoxKeepInfo is checked; otherwise the lending party goes to the first list
        /// entry and the handler to the logged-in user.
        /// </summary>
        private void ClearInfo()
        {
            textBoxBorrowID.Text = "";
            textBoxMoney.Text = "";
            dataGridView.DataSource = null;
            textBoxMemo.Text = "";
            if (checkBoxKeepInfo.Checked == false)
            {
                comboBoxVendor.SelectedIndex = 0;
                var CUI = new ClassLibraryUserInfo.ClassUserInfo(FormMain.SystemParameter.UserInfoString);
                comboBoxStaff.Text = CUI.StaffName;
            }
        }

        /// <summary>
        /// Returns true when the ID already exists. A lookup error shows a message and counts as
        /// not duplicate, so CheckData does not add a duplicate line for it.
        /// </summary>
        private bool BorrowIDDuplicate(string BorrowID)
        {
            var ErrorMessage = "";
            var Result = FormMain.MerchandiseBorrow.BorrowIDExist(BorrowID, ref ErrorMessage);
            if (ErrorMessage != "")
            {
                Result = false;
                ErrorMessage += "错误代码：0710152300。检查借入单编号失败。\n";
                MessageBox.Show(this, ErrorMessage, "检查借入单编号失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            return Result;
        }

        /// <summary>
        /// Writes the header and returns true on success. Order: update the staff list from the
        /// combo box, overwrite the date with server time when the user may not change dates, then
        /// insert or update depending on whether the ID is already stored. On success both flags
        /// are cleared and SavedBorrowID is set.
        /// </summary>
        private bool SaveBorrowBaseInfo(ref string ErrorMessage)
        {
            var Result = false;

            // 首先检查并更新员工信息列表
            var Run = true;
            if (!FormMain.Staff.UpdateList(ref comboBoxStaff, ref ErrorMessage))
            {
                // A staff-list update that fails only because the user declined to restore a
                // deleted handler is not an error; the message is cleared and the save continues.
                if (ErrorMessage.IndexOf("用户取消恢复操作") >= 0)
                {
                    ErrorMessage = "";
                }
                else
                {
                    ErrorMessage = ErrorMessage + "错误代码：0710152302。自动维护员工信息列表失败。\n";
                    Run = false;
                }
            }

            var BaseInfoBorrowID = textBoxBorrowID.Text;
            if (Run)
            {
                var CWM = new ClassWaitMessage("正在保存数据，请稍候......");
                CWM.Show();

                // Users without date permission cannot set the date, so the server time replaces
                // whatever the picker holds before it is written.
                if (FormMain.currentStaffModifyDatePermission == false)
                {
                    dateTimePickerBorrowDate.Value = FormMain.GetServerDateTime();
                }

                // Insert or update is chosen by whether the ID exists in the store, not by
                // RunningMode. The second save of a new record therefore updates the row created
                // by the first. A lookup error leaves Result false with the message in
                // ErrorMessage.
                var CorrectBorrowID = BorrowBaseInfoExist(BaseInfoBorrowID, ref ErrorMessage);
                if (ErrorMessage == "")
                {
                    if (!CorrectBorrowID)
                    {
                        if (InsertBorrowBaseInfo(ref ErrorMessage))
                        {
                            Result = true;
                        }
                    }
                    else
                    {
                        {
                            if (UpdateBorrowBaseInfo(ref ErrorMessage))
                            {
                                Result = true;
                            }
                        }
                    }
                }
                CWM.Hide();
            }
            if (Result)
            {
                DataModified = false;
                BorrowBaseInfoSaved = true;
                SavedBorrowID = BaseInfoBorrowID;
            }
            return Result;
        }

        private bool BorrowBaseInfoExist(string BorrowID, ref string ErrorMessage)
        {
            return FormMain.MerchandiseBorrow.BorrowIDExist(BorrowID, ref ErrorMessage);
        }

        /// <summary>
        /// Builds the header from the controls, writes it, then adds and selects the row in the
        /// parent window. It then adopts the ID as OperatingBorrowID and BackupBorrowID and looks
        /// up OperatingBorrowRow, which the detail actions need.
        /// </summary>
        private bool InsertBorrowBaseInfo(ref string ErrorMessage)
        {
            var Result = false;
            var BaseInfoBorrowID = textBoxBorrowID.Text.Trim();
            var BaseInfoBorrowDate = dateTimePickerBorrowDate.Value;
            string BaseInfoVendor;
            // An empty or placeholder lending party is stored as the default " 一般往来单位".
            if (comboBoxVendor.Text == "" || comboBoxVendor.Text == "- 请输入或选择 -")
            {
                BaseInfoVendor = " 一般往来单位";
            }
            else
            {
                BaseInfoVendor = comboBoxVendor.Text.Trim();
            }
            // An empty total is stored as 0. Otherwise the text must parse as a decimal or the
            // call throws.
            var BaseInfoMoney = 0M;
            if (textBoxMoney.Text != "")
            {
                BaseInfoMoney = decimal.Parse(textBoxMoney.Text);
            }
            // The header state is derived from the grid rows, not entered by the user.
            var BaseInfoReturnState = getReturnState();
            var BaseInfoStaff = comboBoxStaff.Text.Trim();
            // An empty handler or either placeholder text is stored as " 未知经手人".
            if (BaseInfoStaff == "" || BaseInfoStaff == "- 请选择 -" || BaseInfoStaff == "- 请输入或选择 -")
            {
                BaseInfoStaff = " 未知经手人";
            }
            var BaseInfoMemo = textBoxMemo.Text;
            if (FormMain.MerchandiseBorrow.Add(BaseInfoBorrowID, BaseInfoBorrowDate, BaseInfoVendor, BaseInfoMoney, BaseInfoReturnState,
                BaseInfoStaff, BaseInfoMemo, ref ErrorMessage))
            {
                ParentWindow.AddDS(BaseInfoBorrowID);
                ParentWindow.SelectRow(BaseInfoBorrowID);
                OperatingBorrowID = BaseInfoBorrowID;
                BackupBorrowID = BaseInfoBorrowID;
                // Looks up the row in BorrowListDS after the parent's AddDS. GetRowNumber shows a
                // message and returns -1 if the ID is not found there.
                OperatingBorrowRow = GetRowNumber(BaseInfoBorrowID);
                Result = true;
            }
            return Result;
        }

        /// <summary>
        /// Derives the header state from the grid's 归还状态 column. Any "部分归还" gives partial. A mix of
        /// "全部归还" and "尚未归还" also gives partial; for example rows full, none, full set both flags
        /// and give 部分归还. Only full rows give full, only none rows give none, and an empty grid
        /// gives 尚未归还.
        /// </summary>
        private string getReturnState()
        {
            string result = "全部归还";
            bool part = false;
            bool all = false;
            bool none = false;
            for (int i = 0; i < dataGridView.Rows.Count; i++)
            {
                // The loop stops at the first partial row, because partial wins regardless of the
                // remaining rows.
                if (dataGridView["归还状态", i].Value.ToString().Equals("部分归还"))
                {
                    part = true;
                    break;
                }
                else if (dataGridView["归还状态", i].Value.ToString().Equals("全部归还"))
                {
                    all = true;
                }
                else if (dataGridView["归还状态", i].Value.ToString().Equals("尚未归还"))
                {
                    none = true;
                }
            }

            if (part)
            {
                result = "部分归还";
            }
            else if (none && all)
            {
                result = "部分归还";
            }
            else if (all)
            {
                result = "全部归还";
            }
            else if (none)
            {
                result = "尚未归还";
            }
            // Checked last so that an empty grid overrides the initial 全部归还. A non-empty grid
            // whose rows hold none of the three values keeps that initial value.
            if (dataGridView.Rows.Count < 1)
            {
                result = "尚未归还";
            }

            return result;
        }

        /// <summary>
        /// Same field defaults as InsertBorrowBaseInfo, but it calls Update and passes
        /// BackupBorrowID to the parent as the old key, so the parent can find the row it already
        /// lists.
        /// </summary>
        private bool UpdateBorrowBaseInfo(ref string ErrorMessage)
        {
            var Result = false;
            var BaseInfoBorrowID = textBoxBorrowID.Text.Trim();
            var BaseInfoBorrowDate = dateTimePickerBorrowDate.Value;
            string BaseInfoVendor;
            if (comboBoxVendor.Text == "" || comboBoxVendor.Text == "- 请输入或选择 -")
            {
                BaseInfoVendor = " 一般往来单位";
            }
            else
            {
                BaseInfoVendor = comboBoxVendor.Text.Trim();
            }
            var BaseInfoMoney = 0M;
            if (textBoxMoney.Text != "")
            {
                BaseInfoMoney = decimal.Parse(textBoxMoney.Text);
            }
            var BaseInfoReturnState = getReturnState();
            var BaseInfoStaff = comboBoxStaff.Text.Trim();
            if (BaseInfoStaff == "" || BaseInfoStaff == "- 请选择 -" || BaseInfoStaff == "- 请输入或选择 -")
            {
                BaseInfoStaff = " 未知经手人";
            }
            var BaseInfoMemo = textBoxMemo.Text;
            if (FormMain.MerchandiseBorrow.Update(BaseInfoBorrowID, BaseInfoBorrowDate, BaseInfoVendor, BaseInfoMoney, BaseInfoReturnState,
                BaseInfoStaff, BaseInfoMemo, ref ErrorMessage))
            {
                ParentWindow.UpdateDS(BackupBorrowID, BaseInfoBorrowID, BaseInfoBorrowDate, BaseInfoVendor, BaseInfoMoney, BaseInfoReturnState,
                BaseInfoStaff, BaseInfoMemo);
                ParentWindow.SelectRow(BaseInfoBorrowID);
                Result = true;
            }
            return Result;
        }

        /// <summary>
        /// Validates and writes the header whether or not BorrowBaseInfoSaved is set. AllDataSaved
        /// is set before Close so FormClosing neither prompts nor rolls back.
        /// </summary>
        private void buttonSaveClose_Click(object sender, EventArgs e)
        {
            var ErrorMessage = CheckData(true);
            if (ErrorMessage == "")
            {
                if (SaveBorrowBaseInfo(ref ErrorMessage))
                {
                    AllDataSaved = true;
                    Close();
                }
                else
                {
                    MessageBox.Show(this, ErrorMessage + "错误代码：0710181027。保存借入单信息失败。\n", "保存借入单信息失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            else
            {
                MessageBox.Show(this, ErrorMessage, "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// Recolors every grid row. It must run after each rebind or sort, because the colors are
        /// set per cell.
        /// </summary>
        public void SetListColor()
        {
            for (int i = 0; i < dataGridView.Rows.Count; i++)
            {
                SetLineColor(i);
            }
        }

        /// <summary>
        /// Lines not fully returned (anything except "全部归还") are drawn red in every column; fully
        /// returned lines are black.
        /// </summary>
        private void SetLineColor(int Row)
        {
            string rs = dataGridView["归还状态", Row].Value.ToString();

            if (!rs.Equals("全部归还"))
            {
                for (int i = 0; i < dataGridView.ColumnCount; i++)
                {
                    dataGridView[i, Row].Style.ForeColor = Color.Red;
                }
            }
            else
            {
                for (int i = 0; i < dataGridView.ColumnCount; i++)
                {
                    dataGridView[i, Row].Style.ForeColor = Color.Black;
                }
            }

        }

        /// <summary>
        /// Fills the header controls from the BorrowListDS row at OperatingBorrowRow, which must be
        /// a valid index. Math.Abs shows the magnitude of the stored total; -1234.5 shows as
        /// "1,234.50" with the "#,##0.00####" format.
        /// </summary>
        private void ShowBorrowBaseInfo()
        {
            textBoxBorrowID.Text = OperatingBorrowID;
            var MoneyTotal = Math.Abs(decimal.Parse(FormMain.MerchandiseBorrow.BorrowListDS.Tables[0].Rows[OperatingBorrowRow]["总金额"].ToString()));
            textBoxMoney.Text = MoneyTotal.ToString("#,##0.00####");
            ClassData.SetText(ref comboBoxVendor, FormMain.MerchandiseBorrow.BorrowListDS.Tables[0].Rows[OperatingBorrowRow]["债务人"].ToString());
            dateTimePickerBorrowDate.Value = DateTime.Parse(FormMain.MerchandiseBorrow.BorrowListDS.Tables[0].Rows[OperatingBorrowRow]["借入日期"].ToString());
            ClassData.SetText(ref comboBoxStaff, FormMain.MerchandiseBorrow.BorrowListDS.Tables[0].Rows[OperatingBorrowRow]["经手人"].ToString());
            textBoxMemo.Text = FormMain.MerchandiseBorrow.BorrowListDS.Tables[0].Rows[OperatingBorrowRow]["备注"].ToString();
        }

        /// <summary>
        /// Reloads the shared detail item, binds the grid to a copy, and locks the lending party
        /// once any line has been partly or fully returned. On a load failure it shows a message
        /// and returns false. Row colors are reapplied in either case.
        /// </summary>
        private bool RefreshDetail()
        {
            var result = true;
            var ErrorMessage = "";

            var CurrentBorrowDetailItem = (ClassMerchandiseBorrowDetail)FormMain.MerchandiseBorrow.BorrowDetail[OperatingBorrowRow];
            if (CurrentBorrowDetailItem.Load(ref ErrorMessage))
            {
                // DS is cleared and replaced by a copy, so the grid shows a snapshot and the
                // shared table stays separate.
                DS.Clear();
                DS = CurrentBorrowDetailItem.BorrowDetailListDS.Copy();
                // With auto-generation off, only the designer columns appear, matched to table
                // columns by DataPropertyName.
                dataGridView.AutoGenerateColumns = false;
                dataGridView.DataSource = DS;
                dataGridView.DataMember = DS.Tables[0].TableName;

                // The filter tests the two returned states; any match makes the lending party
                // read-only.
                DataRow[] rs = DS.Tables[0].Select("归还状态='部分归还' or 归还状态='全部归还'");
                if (rs.Length > 0)
                {
                    comboBoxVendor.Enabled = false;
                    buttonManagementVendor.Enabled = false;
                }
                else
                {
                    comboBoxVendor.Enabled = true;
                    buttonManagementVendor.Enabled = true;
                }
            }
            else
            {
                ErrorMessage = ErrorMessage + "错误代码：0710152230。装载借入单详细列表失败。\n";
                MessageBox.Show(this, ErrorMessage, "装载借入单详细列表失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                result = false;
            }
            SetListColor();
            return result;
        }

        /// <summary>
        /// Opens the detail editor for the current line. An unsaved header is validated (lending
        /// party not required) and saved first; any failure sets run and stops. The line's
        /// warehouse must be active, and a deleted one can be reactivated before editing.
        /// </summary>
        private void buttonModifyDetail_Click(object sender, EventArgs e)
        {
            var run = false;
            if (dataGridView.CurrentRow != null)
            {
                if (!BorrowBaseInfoSaved)
                {
                    var ErrorMessage = CheckData(false);
                    if (ErrorMessage == "")
                    {
                        var CWM = new ClassWaitMessage("正在生成数据，请稍候......");
                        CWM.Show();
                        if (SaveBorrowBaseInfo(ref ErrorMessage))
                        {
                            CWM.Hide();
                            BorrowBaseInfoSaved = true;
                        }
                        else
                        {
                            CWM.Hide();
                            run = true;
                            MessageBox.Show(this, ErrorMessage + "错误代码：0710181028。" +
                            "在修改借入商品之前，系统需要自动保存借入单的基本信息。自动保存借入单基本信息失败。\n"
                            , "自动保存失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }
                    }
                    else
                    {
                        run = true;
                        MessageBox.Show(this, ErrorMessage + "错误代码：0710181029。" +
                            "在修改借入商品之前，系统需要自动保存借入单的基本信息。自动保存借入单基本信息失败。\n"
                            , "自动保存失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                }
                if (!run)
                {
                    var ErrorMessage = "";
                    // Takes 单内序号 from column 0 of the current row and uses Number - 1 as the row
                    // index into the shared detail table. This assumes sequence numbers run 1 to n
                    // in table order; for example 单内序号 3 maps to Rows[2].
                    var Number = int.Parse(dataGridView[0, dataGridView.CurrentCellAddress.Y].Value.ToString());
                    var CurrentBorrowDetailItem = (ClassMerchandiseBorrowDetail)
                        FormMain.MerchandiseBorrow.BorrowDetail[OperatingBorrowRow];
                    var WarehouseID = CurrentBorrowDetailItem.BorrowDetailListDS.Tables[0].Rows[Number - 1]["仓库"].ToString();
                    if (FormMain.Warehouse.Load(ref ErrorMessage))
                    {
                        var LieTag = FormMain.Warehouse.WarehouseNameState(WarehouseID, ref ErrorMessage);

                        if (ErrorMessage == "")
                        {
                            // WarehouseNameState returning "仓库" or "店铺" means the warehouse is
                            // usable; any other value leads to the reactivation prompt.
                            if (LieTag == "仓库" || LieTag == "店铺")
                            {
                                var frmInput = new FormInputMerchandiseBorrowDetail(this, OperatingBorrowID, OperatingBorrowRow, Number, Number - 1);
                                frmInput.ShowDialog(this);
                                dataGridView.Focus();
                            }
                            else
                            {
                                if (MessageBox.Show(this, "这笔借入信息涉及的 “" + WarehouseID + "” 已经被删除，您不能再修改这笔借入信息。" + "如果您需要修改这笔借入信息，您需要先恢复 “" + WarehouseID + "” 的基本信息。" + "\n您现在是否想要恢复 “" + WarehouseID + "” 的基本信息？", "请确认是否恢复已删除数据", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                                {
                                    if (FormMain.Warehouse.ActiveWarehouse(WarehouseID, ref ErrorMessage))
                                    {
                                        // Loaded is reset after reactivation so the next
                                        // Warehouse.Load reads the restored entry instead of
                                        // cached data.
                                        FormMain.Warehouse.Loaded = false;
                                        var frmInput = new FormInputMerchandiseBorrowDetail(this, OperatingBorrowID, OperatingBorrowRow, Number, Number - 1);
                                        frmInput.ShowDialog(this);
                                    }
                                    else
                                    {
                                        MessageBox.Show(this, ErrorMessage, "恢复数据失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                        dataGridView.Focus();
                                    }
                                }
                            }
                        }
                        else
                        {
                            MessageBox.Show(this, ErrorMessage, "检查入库信息失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }
                    }
                    else
                    {
                        MessageBox.Show(this, ErrorMessage, "检查仓库信息失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                }
            }
            else
            {
                MessageBox.Show(this, "请先选择需要修改的商品。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// Opens the detail editor for a new line. If the header is unsaved, it is validated and
        /// saved, then RefreshDetail binds the grid to the newly created detail item, and the ID
        /// controls are locked because the ID is now stored.
        /// </summary>
        private void buttonNewDetail_Click(object sender, EventArgs e)
        {
            var run = false;
            if (BorrowBaseInfoSaved == false)
            {
                var ErrorMessage = CheckData(false);
                if (ErrorMessage == "")
                {
                    var CWM = new ClassWaitMessage("正在生成数据，请稍候......");
                    CWM.Show();
                    if (SaveBorrowBaseInfo(ref ErrorMessage))
                    {
                        var CurrentBorrowDetailItem =
                            (ClassMerchandiseBorrowDetail)
                                FormMain.MerchandiseBorrow.BorrowDetail[OperatingBorrowRow];
                        // A failure in RefreshDetail has already shown its own message, so this
                        // branch only stops the action.
                        if (RefreshDetail() == true)
                        {
                            CWM.Hide();
                            BorrowBaseInfoSaved = true;
                            textBoxBorrowID.Enabled = false;
                            buttonCheckBorrowIDDup.Enabled = false;
                            buttonNewBorrowID.Enabled = false;
                        }
                        else
                        {
                            CWM.Hide();
                            run = true;
                        }
                    }
                    else
                    {
                        CWM.Hide();
                        run = true;
                        ErrorMessage = ErrorMessage + "错误代码：0710181910。自动保存借入单基本信息失败。\n";
                        ErrorMessage = ErrorMessage + "在新增借入商品之前，系统需要自动保存借入单的基本信息。自动保存借入单基本信息失败。\n";
                        MessageBox.Show(this, ErrorMessage, "自动保存失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                }
                else
                {
                    run = true;
                    MessageBox.Show(this, ErrorMessage + "错误代码：0710291405。在新增借入商品之前，" + "系统需要自动保存借入单的基本信息。自动保存借入单基本信息失败。\n", "自动保存失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            if (!run)
            {
                var CurrentBorrowDetailItem = (ClassMerchandiseBorrowDetail)FormMain.MerchandiseBorrow.BorrowDetail[OperatingBorrowRow];
                // -1 for both the sequence number and the row index tells the detail editor to add
                // a line rather than edit one.
                var frmInput = new FormInputMerchandiseBorrowDetail(this, OperatingBorrowID, OperatingBorrowRow, -1, -1);
                frmInput.ShowDialog(this);
                dataGridView.Focus();
            }
        }

        /// <summary>
        /// Toggles ten action buttons together. BtReturn and the management buttons are not among
        /// them.
        /// </summary>
        private void EnableButtons(bool State)
        {
            buttonCheckBorrowIDDup.Enabled = State;
            buttonNewBorrowID.Enabled = State;
            buttonNewDetail.Enabled = State;
            buttonModifyDetail.Enabled = State;
            buttonDeleteDetail.Enabled = State;
            buttonSaveNew.Enabled = State;
            buttonSaveClose.Enabled = State;
            buttonCancel.Enabled = State;
            buttonPrint.Enabled = State;
            buttonPrintPreview.Enabled = State;
        }

        /// <summary>
        /// Loads the staff list and fills comboBoxStaff. On failure the combo box keeps its
        /// previous items and an error is shown.
        /// </summary>
        private void LoadStaffList()
        {
            var ErrorMessage = "";
            if (FormMain.Staff.Load(ref ErrorMessage))
            {
                FormMain.Staff.FillComboBox(ref comboBoxStaff, 1);
            }
            else
            {
                ErrorMessage = ErrorMessage + "错误代码：0710152220。装载员工信息列表失败。\n";
                MessageBox.Show(this, ErrorMessage, "装载员工信息列表失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// Loads the business-partner list with the filter arguments shown and fills
        /// comboBoxVendor, which comboBoxVendor_Leave and generateFrmSPJRD then search.
        /// </summary>
        private void LoadVendorList()
        {
            var ErrorMessage = "";
            if (FormMain.Bargainer.Load("%", "%", "%", "是", ref ErrorMessage))
            {
                FormMain.Bargainer.FillComboBox(ref comboBoxVendor, 1);
            }
            else
            {
                ErrorMessage = ErrorMessage + "错误代码：0503142040。装载供货商信息列表失败。\n";
                MessageBox.Show(this, ErrorMessage, "装载供货商信息列表失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// Moves the cursor to a 1-based line number, for example 2 selects grid row 1. Zero or a
        /// negative number is ignored.
        /// </summary>
        public void SelectRow(int Number)
        {
            if (Number > 0)
            {
                var CurrentBorrowDetailItem = (ClassMerchandiseBorrowDetail)FormMain.MerchandiseBorrow.BorrowDetail[OperatingBorrowRow];
                dataGridView.CurrentCell = dataGridView[0, Number - 1];
            }
        }

        /// <summary>
        /// Deletes the current line only if its state is "尚未归还". It asks for confirmation, checks
        /// that the line's warehouse is active (offering to reactivate it), then deletes through
        /// DeleteDetail and recolors the grid.
        /// </summary>
        private void buttonDeleteDetail_Click(object sender, EventArgs e)
        {
            if (dataGridView.CurrentRow != null)
            {
                if (this.dataGridView["归还状态", dataGridView.CurrentRow.Index].Value.ToString().Equals("尚未归还"))
                {
                    var CurrentBorrowDetailItem =
                        (ClassMerchandiseBorrowDetail)FormMain.MerchandiseBorrow.BorrowDetail[OperatingBorrowRow];
                    // Unlike modify, this reads 单内序号 by column name, then uses Number - 1 as the
                    // index into the shared table to read the warehouse.
                    var Number = int.Parse(dataGridView["单内序号", dataGridView.CurrentRow.Index].Value.ToString());
                    var MerchandiseName = dataGridView["商品名称", dataGridView.CurrentRow.Index].Value.ToString();
                    var DialogResult = MessageBox.Show(this, "是否删除第" + Number.ToString() + "行（商品： “" +
                        MerchandiseName + "” ）借入信息？", "请确认删除", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (DialogResult == DialogResult.Yes)
                    {
                        var ErrorMessage = "";
                        var WarehouseID = CurrentBorrowDetailItem.BorrowDetailListDS.Tables[0].Rows[Number - 1]["仓库"].ToString();
                        if (FormMain.Warehouse.Load(ref ErrorMessage))
                        {
                            var LieTag = FormMain.Warehouse.WarehouseNameState(WarehouseID, ref ErrorMessage);
                            if (ErrorMessage == "")
                            {
                                if (LieTag == "仓库" || LieTag == "店铺")
                                {
                                    var CWM = new ClassWaitMessage("正在删除数据，请稍候......");
                                    CWM.Show();
                                    if (DeleteDetail(Number, ref ErrorMessage))
                                    {
                                        // DeleteDetail has already written the recomputed total
                                        // into textBoxMoney; this writes the same text back
                                        // through SetMoneyText.
                                        var TotalMoney = textBoxMoney.Text;
                                        SetMoneyText(TotalMoney);
                                        CWM.Hide();
                                    }
                                    else
                                    {
                                        CWM.Hide();
                                        MessageBox.Show(this, ErrorMessage, "删除失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                    }
                                    dataGridView.Focus();
                                }
                                else
                                {
                                    if (MessageBox.Show(this, "这笔借入信息涉及的 “" +
                                        WarehouseID + "” 已经被删除，您不能再删除这笔借入信息。" +
                                        "如果您需要删除这笔借入信息，您需要先恢复 “" + WarehouseID +
                                        "” 的基本信息。" + "\n您现在是否想要恢复 “" + WarehouseID +
                                        "” 的基本信息？", "请确认是否恢复已删除数据", MessageBoxButtons.YesNo,
                                        MessageBoxIcon.Question) == DialogResult.Yes)
                                    {
                                        if (FormMain.Warehouse.ActiveWarehouse(WarehouseID, ref ErrorMessage))
                                        {
                                            FormMain.Warehouse.Loaded = false;
                                            var CWM = new ClassWaitMessage("正在删除数据，请稍候......");
                                            CWM.Show();
                                            if (!DeleteDetail(Number, ref ErrorMessage))
                                            {
                                                CWM.Hide();
                                                MessageBox.Show(this, ErrorMessage, "删除失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                            }
                                            else
                                            {
                                                CWM.Hide();
                                            }
                                            dataGridView.Focus();
                                        }
                                        else
                                        {
                                            MessageBox.Show(this, ErrorMessage, "恢复数据失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                            dataGridView.Focus();
                                        }
                                    }
                                }
                            }
                            else
                            {
                                MessageBox.Show(this, ErrorMessage, "检查仓库信息失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            }
                        }
                        else
                        {
                            MessageBox.Show(this, ErrorMessage, "检查仓库信息失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }
                        SetListColor();
                    }
                }
                else
                {
                    MessageBox.Show(this, "您要删除的商品已经" + this.dataGridView["归还状态", dataGridView.CurrentRow.Index].Value.ToString() + "，当前不允许删除。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            else
            {
                MessageBox.Show(this, "请先选择需要删除的商品。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// Deletes line Number from the shared detail item. On success it writes Math.Abs of the
        /// new total with "0.00" and reloads the grid; for example a total of -250.5 shows as
        /// "250.50". On failure it appends an error code to the message.
        /// </summary>
        private bool DeleteDetail(int Number, ref string ErrorMessage)
        {
            var Result = false;
            var CurrentBorrowDetailItem = (ClassMerchandiseBorrowDetail)FormMain.MerchandiseBorrow.BorrowDetail[OperatingBorrowRow];
            if (CurrentBorrowDetailItem.Delete(Number, ref ErrorMessage))
            {
                Result = true;
                textBoxMoney.Text = Math.Abs(CurrentBorrowDetailItem.TotalMoney()).ToString("0.00");
                DeleteDS(Number);
            }
            else
            {
                ErrorMessage = ErrorMessage + "错误代码：0503292314。删除借入单详细信息失败。\n";
            }
            return Result;
        }

        /// <summary>
        /// Checks a manually typed ID: it must not be empty, must pass the length check and must
        /// not already exist. Each outcome shows a message, and every failure returns focus to the
        /// ID box.
        /// </summary>
        private void buttonCheckBorrowIDDup_Click(object sender, EventArgs e)
        {
            var ErrorMessage = "";
            var BorrowID = textBoxBorrowID.Text.Trim();
            if (BorrowID != "")
            {
                ClassData.CheckStringLength(BorrowID, 20, "借入单编号", ref ErrorMessage);
                if (ErrorMessage == "")
                {
                    var Result = FormMain.MerchandiseBorrow.BorrowIDExist(BorrowID, ref ErrorMessage);
                    if (ErrorMessage == "")
                    {
                        if (Result)
                        {
                            MessageBox.Show(this, "借入单编号 “" + BorrowID + "” 已经存在，" + "请重新输入一个借入单编号，或让系统自动生成一个借入单编号。", "借入单编号重复", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            textBoxBorrowID.SelectAll();
                            textBoxBorrowID.Focus();
                        }
                        else
                        {
                            MessageBox.Show(this, "借入单编号 “" + BorrowID + "” 有效，您可以输入借入单的其它信息了。", "借入单编号有效", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }
                    }
                    else
                    {
                        MessageBox.Show(this, ErrorMessage, "检查借入单编号是否重复失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        textBoxBorrowID.SelectAll();
                        textBoxBorrowID.Focus();
                    }
                }
                else
                {
                    MessageBox.Show(this, ErrorMessage, "检查借入单编号无效", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    textBoxBorrowID.SelectAll();
                    textBoxBorrowID.Focus();
                }
            }
            else
            {
                MessageBox.Show(this, "“借入单编号”不能为空，请输入一个借入单编号或自动生成借入单编号。", "借入单编号无效", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                textBoxBorrowID.SelectAll();
                textBoxBorrowID.Focus();
            }
        }

        /// <summary>
        /// Linear, case-insensitive search of BorrowListDS for the ID, so "jr001" matches "JR001".
        /// It returns the first matching index, or -1 after showing a message when none matches.
        /// </summary>
        private int GetRowNumber(string BorrowID)
        {
            var Found = false;
            var Row = -1;
            for (var I = 0; I <= FormMain.MerchandiseBorrow.BorrowListDS.Tables[0].Rows.Count - 1; I++)
            {
                if (BorrowID.ToUpper() == FormMain.MerchandiseBorrow.BorrowListDS.Tables[0].Rows[I]["借入单编号"].ToString().ToUpper())
                {
                    Row = I;
                    Found = true;
                    break;
                }
            }
            if (!Found)
            {
                MessageBox.Show(this, "准备借入单基本信息失败，请将此问题向管理员汇报。", "准备数据失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            return Row;
        }

        /// <summary>
        /// 新增一条信息到DS，并显示出来
        /// </summary>
        public void AddDS(int Number)
        {
            // The DataTable filter is built from the number, for example "单内序号=3". Only the first
            // match from the shared table is imported into DS; if nothing matches, the grid is
            // just recolored.
            string cond = "单内序号=" + Number.ToString();
            DataRow[] result;
            var CurrentBorrowDetailItem = (ClassMerchandiseBorrowDetail)FormMain.MerchandiseBorrow.BorrowDetail[OperatingBorrowRow];
            result = CurrentBorrowDetailItem.BorrowDetailListDS.Tables[0].Select(cond);
            if (result.Length > 0)
            {
                DataRow r = result[0];
                DS.Tables[0].ImportRow(r);

            }

            SetListColor();
        }

        /// <summary>
        /// 刷新修改的记录行，并重新定位
        /// </summary>
        public void UpdateDS( int Number)
        {
            // Reloads the shared detail item, rebinds the grid to a fresh copy, and selects line
            // Number. If Number is past the end, the last row is selected; for example Number 5
            // with 3 rows selects row index 2. If the load fails, the grid is left as it was.
            var ErrorMessage = "";
            var CurrentBorrowDetailItem = (ClassMerchandiseBorrowDetail)FormMain.MerchandiseBorrow.BorrowDetail[OperatingBorrowRow];
            if (CurrentBorrowDetailItem.Load(ref ErrorMessage))
            {
                DS.Clear();
                DS = CurrentBorrowDetailItem.BorrowDetailListDS.Copy();
                dataGridView.DataSource = DS;
                dataGridView.DataMember = DS.Tables[0].TableName;
                if (Number <= dataGridView.RowCount)
                {
                    dataGridView.CurrentCell = dataGridView[0, Number-1];
                }
                else
                {
                    if (dataGridView.RowCount > 0)
                    {
                        dataGridView.CurrentCell = dataGridView[0, dataGridView.RowCount - 1];
                    }
                }
            }
            SetListColor();
        }

        /// <summary>
        /// 删除一条信息
        /// </summary>
        public void DeleteDS(int Number)
        {
            // Same reload and reselection as UpdateDS, but it turns 借入数量 and 金额 into absolute
            // values in the local copy so they display as positive. It does not recolor;
            // buttonDeleteDetail_Click does that after it returns.
            var ErrorMessage = "";
            var CurrentBorrowDetailItem = (ClassMerchandiseBorrowDetail)FormMain.MerchandiseBorrow.BorrowDetail[OperatingBorrowRow];
            if (CurrentBorrowDetailItem.Load(ref ErrorMessage))
            {
                DS.Clear();
                DS = CurrentBorrowDetailItem.BorrowDetailListDS.Copy();
                dataGridView.DataSource = DS;
                dataGridView.DataMember = DS.Tables[0].TableName;

                for (int i = 0; i < DS.Tables[0].Rows.Count; i++)
                {
                    DS.Tables[0].Rows[i]["借入数量"] = Math.Abs(decimal.Parse(DS.Tables[0].Rows[i]["借入数量"].ToString()));
                    DS.Tables[0].Rows[i]["金额"] = Math.Abs(decimal.Parse(DS.Tables[0].Rows[i]["金额"].ToString()));
                }


                if (Number <= dataGridView.RowCount)
                {
                    dataGridView.CurrentCell = dataGridView[0, Number-1];
                }
                else
                {
                    if (dataGridView.RowCount > 0)
                    {
                        dataGridView.CurrentCell = dataGridView[0, dataGridView.RowCount - 1];
                    }
                }
            }
        }

        private void dataGridView_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // RowIndex -1 is the column header, so double-clicking it does nothing.
            if (e.RowIndex > -1)
            {
                if (isSelectForReturn == true)
                {
                    BtReturn_Click(sender, e);

                }
                else
                {
                    buttonModifyDetail_Click(sender, e);
                }
            }
        }


        private void dataGridView_KeyDown(object sender, KeyEventArgs e)
        {
            // Keyboard shortcuts for the grid, active only outside return mode: Insert adds,
            // Delete removes, Enter modifies.
            if (!isSelectForReturn)
            {
                if (e.KeyCode == Keys.Insert)
                {
                    buttonNewDetail_Click(sender, e);//Insert 快捷键
                    return;
                }

                if (e.KeyCode == Keys.Delete)
                {
                    buttonDeleteDetail_Click(sender, e);//删除快捷键
                    return;
                }

                if (e.KeyCode == Keys.Return)
                {
                    // Handled stops the grid's own Enter behaviour of moving to the next row, so
                    // the modify dialog opens on the row that was current.
                    e.Handled = true;
                    buttonModifyDetail_Click(sender, e);
                }
            }
        }


        /// <summary>
        /// The context-menu items reuse the button handlers, so they run the same save-first and
        /// warehouse checks.
        /// </summary>
        private void 新增借入商品ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            buttonNewDetail_Click(sender, e);
        }

        private void 修改借入商品ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            buttonModifyDetail_Click(sender, e);
        }

        private void 删除借入商品ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            buttonDeleteDetail_Click(sender, e);
        }


        /// <summary>
        /// 设置快捷菜单是否启用
        /// </summary>
        private void dataGridView_MouseDown(object sender, MouseEventArgs e)
        {
            // Right-click sets up the context menu by item index, in designer order: 0 add, 1
            // modify, 2 delete, 3 return. In normal mode, modify and delete are shown only over a
            // row. In return mode only item 3 is shown. Right-clicking a row that is not selected
            // also makes it current, so the menu acts on it.
            if (e.Button == MouseButtons.Right)
            {
                dataGridView.Focus();
                if (!isSelectForReturn)
                {
                    DataGridView.HitTestInfo ht = dataGridView.HitTest(e.X, e.Y);
                    if (ht.RowIndex >= 0)
                    {
                        this.contextMenuStrip.Items[1].Visible = true;//修改
                        this.contextMenuStrip.Items[2].Visible = true;//删除
                        if (!this.dataGridView.Rows[ht.RowIndex].Selected)
                        {
                            this.dataGridView.CurrentCell = this.dataGridView[0, ht.RowIndex];
                        }
                    }
                    else
                    {
                        this.contextMenuStrip.Items[1].Visible = false;
                        this.contextMenuStrip.Items[2].Visible = false;
                    }
                }
                else
                {//归还
                    DataGridView.HitTestInfo ht = dataGridView.HitTest(e.X, e.Y);
                    if (ht.RowIndex >= 0)
                    {
                        this.contextMenuStrip.Items[0].Visible = false;
                        this.contextMenuStrip.Items[1].Visible = false;//修改
                        this.contextMenuStrip.Items[2].Visible = false;//删除
                        this.contextMenuStrip.Items[3].Visible = true;//还出借入商品

                        if (!this.dataGridView.Rows[ht.RowIndex].Selected)
                        {
                            this.dataGridView.CurrentCell = this.dataGridView[0, ht.RowIndex];
                        }
                    }
                    else
                    {
                        this.contextMenuStrip.Items[0].Visible = false;
                        this.contextMenuStrip.Items[1].Visible = false;
                        this.contextMenuStrip.Items[2].Visible = false;//删除
                        this.contextMenuStrip.Items[3].Visible = true;//还出借入商品
                    }
                }
            }

            // A left press on a column header records the current line's 单内序号 before the grid
            // sorts, so dataGridView_Sorted can reselect it.
            if (e.Button == MouseButtons.Left)
            {
                DataGridView.HitTestInfo ht = dataGridView.HitTest(e.X, e.Y);
                if (ht.Type == DataGridViewHitTestType.ColumnHeader)
                {
                    if (dataGridView.CurrentRow != null)
                    {
                        CurrentKeyValue = int.Parse(dataGridView["单内序号", dataGridView.CurrentCellAddress.Y].
                                Value.ToString());
                    }
                }
            }
        }

        /// <summary>
        /// Opens the account chooser only if the main menu's account entry is enabled, which serves
        /// as the permission check.
        /// </summary>
        private void buttonManagmentAccount_Click(object sender, EventArgs e)
        {
            if (FormMain.MenuAccountInfo.Enabled)
            {
                var frmASMInfo = new FormAccountInfo("选择") { MinimizeBox = false, WindowState = FormWindowState.Normal, StartPosition = FormStartPosition.CenterScreen };
                frmASMInfo.ShowDialog(this);
            }
            else
            {
                MessageBox.Show(this, "您没有使用资金账户基本信息管理功能的权限。", "拒绝访问",
                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// After the partner manager closes, the vendor list is reloaded and the partner chosen
        /// there (FormMain.ChoosedBargainerName) is selected if present.
        /// </summary>
        private void buttonManagementVendor_Click(object sender, EventArgs e)
        {
            if (FormMain.MenuBargainer.Enabled)
            {
                var frmBargainer = new FormBargainer("往来单位模式", "选择", "商品往来单位") { MinimizeBox = false, WindowState = FormWindowState.Normal, StartPosition = FormStartPosition.CenterScreen };
                frmBargainer.ShowDialog(this);
                LoadVendorList();
                ShowVendorInList(FormMain.ChoosedBargainerName);
            }
            else
            {
                MessageBox.Show(this, "您没有使用业务往来单位基本信息管理功能的权限。", "拒绝访问",
                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// Case-insensitive, trimmed match against the combo items. The first match is selected;
        /// with no match the current selection stays.
        /// </summary>
        private void ShowVendorInList(string BargainerName)
        {
            for (var I = 0; I <= comboBoxVendor.Items.Count - 1; I++)
            {
                if (comboBoxVendor.Items[I].ToString().Trim().ToUpper() == BargainerName.Trim().ToUpper())
                {
                    comboBoxVendor.SelectedIndex = I;
                    break;
                }
            }
        }

        /// <summary>
        /// Same pattern as the vendor manager: permission checked through the menu entry, list
        /// reloaded, chosen handler selected.
        /// </summary>
        private void buttonManagementStaff_Click(object sender, EventArgs e)
        {
            if (FormMain.MenuStaffInfo.Enabled)
            {
                var frmStaff = new FormStaffInfo("选择") { MinimizeBox = false, WindowState = FormWindowState.Normal, StartPosition = FormStartPosition.CenterScreen };
                frmStaff.ShowDialog(this);
                LoadStaffList();
                ShowStaffInList(FormMain.ChoosedStaffName);
            }
            else
            {
                MessageBox.Show(this, "您没有使用员工基本信息管理功能的权限。", "权限不足",
                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        private void ShowStaffInList(string StaffName)
        {
            for (var I = 0; I <= comboBoxStaff.Items.Count - 1; I++)
            {
                if (comboBoxStaff.Items[I].ToString().Trim().ToUpper() == StaffName.Trim().ToUpper())
                {
                    comboBoxStaff.SelectedIndex = I;
                    break;
                }
            }
        }

        /// <summary>
        /// Snapshot used by RestoreBorrow. It reads the header from the BorrowListDS row and copies
        /// the shared detail table with its RowCount, so later edits to the shared table leave the
        /// backup unchanged.
        /// </summary>
        private void BackupBorrow()
        {//备份数据，用于后悔药
            BackupBorrowID = OperatingBorrowID;
            BackupVendor = FormMain.MerchandiseBorrow.BorrowListDS.Tables[0].Rows[OperatingBorrowRow]["债务人"].ToString();
            BackupBorrowDate = DateTime.Parse(FormMain.MerchandiseBorrow.BorrowListDS.Tables[0].Rows[OperatingBorrowRow]["借入日期"].ToString());
            BackupStaff = FormMain.MerchandiseBorrow.BorrowListDS.Tables[0].Rows[OperatingBorrowRow]["经手人"].ToString();
            BackupMemo = FormMain.MerchandiseBorrow.BorrowListDS.Tables[0].Rows[OperatingBorrowRow]["备注"].ToString();
            BackupMoney = decimal.Parse(FormMain.MerchandiseBorrow.BorrowListDS.Tables[0].Rows[OperatingBorrowRow]["总金额"].ToString());
            BackupReturnState = FormMain.MerchandiseBorrow.BorrowListDS.Tables[0].Rows[OperatingBorrowRow]["归还状态"].ToString();

            var BorrowDetailItem = (ClassMerchandiseBorrowDetail)FormMain.MerchandiseBorrow.BorrowDetail[OperatingBorrowRow];
            BackupBorrowDetailItem.RowCount = BorrowDetailItem.RowCount;
            BackupBorrowDetailItem.BorrowDetailListDS = BorrowDetailItem.BorrowDetailListDS.Copy();
        }

        /// <summary>
        /// Compares the backup with the current shared detail table. A different RowCount means
        /// modified without a cell check; for example 3 rows against 4 returns true at once.
        /// Otherwise each cell is compared as text, stopping at the first difference.
        /// </summary>
        private bool DetailModified()
        {
            var Result = false;
            var BorrowDetailItem = (ClassMerchandiseBorrowDetail)FormMain.MerchandiseBorrow.BorrowDetail[OperatingBorrowRow];
            if (BackupBorrowDetailItem.RowCount == BorrowDetailItem.RowCount)
            {
                for (var i = 0; i < BackupBorrowDetailItem.RowCount; i++)
                {
                    for (var j = 0; j < BackupBorrowDetailItem.BorrowDetailListDS.Tables[0].Columns.Count; j++)
                    {
                        if (BackupBorrowDetailItem.BorrowDetailListDS.Tables[0].Rows[i][j].ToString() != BorrowDetailItem.BorrowDetailListDS.Tables[0].Rows[i][j].ToString())
                        {
                            Result = true;
                            break;
                        }
                    }
                    if (Result)
                    {
                        break;
                    }
                }
            }
            else
            {
                Result = true;
            }
            return Result;
        }

        /// <summary>
        /// Decides what closing does unless save-and-close set AllDataSaved. New mode with nothing
        /// entered closes silently; otherwise, after confirmation, any stored header is deleted.
        /// Edit mode with nothing changed closes silently; otherwise, after confirmation, the
        /// snapshot is restored. Answering No cancels the close.
        /// </summary>
        private void FormInputBorrow_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (AllDataSaved != true)
            {
                var ErrorMessage = "";
                var BorrowID = textBoxBorrowID.Text.Trim();
                if (RunningMode == "新增")
                {
                    // Nothing typed, no detail lines and no saved header means there is nothing to
                    // discard.
                    if (DataModified == false && dataGridView.RowCount == 0 && (BorrowBaseInfoSaved == false))
                    {
                        return;
                    }
                    if (MessageBox.Show(this, "是否真的放弃您刚才录入的所有数据？", "确认", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        // Only a header that really exists under SavedBorrowID is deleted. If the
                        // delete or the lookup fails, a message suggests manual deletion, and the
                        // form still closes because e.Cancel is not set.
                        var rep = BorrowBaseInfoExist(SavedBorrowID, ref ErrorMessage);
                        if (ErrorMessage == "")
                        {
                            if (rep && !ParentWindow.DeleteBorrow(SavedBorrowID, ref ErrorMessage))
                            {
                                ErrorMessage += "\n\n自动清除作废借入单失败，建议您使用删除借入单功能将该作废借入单手动删除。";
                                MessageBox.Show(this, ErrorMessage, "自动清理作废借入单失败", MessageBoxButtons.OK,
                                    MessageBoxIcon.Asterisk);
                                return;
                            }
                        }
                        else
                        {
                            ErrorMessage += "\n\n自动清除作废借入单失败，建议您使用删除借入单功能将该作废借入单手动删除。";
                            MessageBox.Show(this, ErrorMessage, "自动清理作废借入单失败", MessageBoxButtons.OK,
                                MessageBoxIcon.Asterisk);
                            return;
                        }
                    }
                    else
                    {
                        e.Cancel = true;
                    }
                }
                else
                {
                    // Both checks are needed: DataModified covers the header fields, while detail
                    // edits are made in the shared table through other dialogs and are detected
                    // only by comparing it with the snapshot.
                    if (DataModified == false && DetailModified() == false)
                    {
                        return;

                    }
                    if (MessageBox.Show(this, "是否真的放弃您刚才修改的所有数据？", "确认", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        // A failed restore keeps the form open, so the user can try again or save.
                        if (RestoreBorrow(BorrowID, ref ErrorMessage))
                        {
                            ParentWindow.SelectRow(BorrowID);
                        }
                        else
                        {
                            MessageBox.Show(this, ErrorMessage, "恢复数据失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            e.Cancel = true;
                        }
                    }
                    else
                    {
                        e.Cancel = true;
                    }
                }
            }
        }

        /// <summary>
        /// Rolls back an edit. It deletes the whole record under its current ID through the parent,
        /// re-adds every backed-up detail line in order, then re-adds the header from the backup
        /// fields. It stops at the first failure and returns false with ErrorMessage set.
        /// </summary>
        private bool RestoreBorrow(string BorrowID, ref string ErrorMessage)
        {
            var Result = true;
            // The detail item is fetched before the delete, and the re-added lines go into this
            // same object.
            var CurrentBorrowDetailItem = (ClassMerchandiseBorrowDetail)FormMain.MerchandiseBorrow.BorrowDetail[OperatingBorrowRow];
            if (ParentWindow.DeleteBorrow(BorrowID, ref ErrorMessage))
            {

                for (var I = 0; I < BackupBorrowDetailItem.BorrowDetailListDS.Tables[0].Rows.Count; I++)
                {
                    int Number = int.Parse(BackupBorrowDetailItem.BorrowDetailListDS.Tables[0].Rows[I]["单内序号"].ToString());
                    string MerchandiseID = BackupBorrowDetailItem.BorrowDetailListDS.Tables[0].Rows[I]["商品内码"].ToString();
                    string MerchandiseName = BackupBorrowDetailItem.BorrowDetailListDS.Tables[0].Rows[I]["商品名称"].ToString();
                    string Unit = BackupBorrowDetailItem.BorrowDetailListDS.Tables[0].Rows[I]["计量单位"].ToString();
                    decimal Price = decimal.Parse(BackupBorrowDetailItem.BorrowDetailListDS.Tables[0].Rows[I]["借入单价"].ToString());
                    decimal Quantity = decimal.Parse(BackupBorrowDetailItem.BorrowDetailListDS.Tables[0].Rows[I]["借入数量"].ToString());
                    decimal Total = decimal.Parse(BackupBorrowDetailItem.BorrowDetailListDS.Tables[0].Rows[I]["金额"].ToString());
                    string Warehouse = BackupBorrowDetailItem.BorrowDetailListDS.Tables[0].Rows[I]["仓库"].ToString();
                    string ReturnState = BackupBorrowDetailItem.BorrowDetailListDS.Tables[0].Rows[I]["归还状态"].ToString();
                    decimal Returned = decimal.Parse(BackupBorrowDetailItem.BorrowDetailListDS.Tables[0].Rows[I]["已还数量"].ToString());
                    if (!CurrentBorrowDetailItem.Add(Number, MerchandiseID, MerchandiseName, Unit, Price, Quantity, Total, Warehouse, ReturnState, Returned, ref ErrorMessage))
                    {
                        Result = false;
                        break;
                    }
                }
                if (Result)
                {
                    // The header is re-added under the backed-up ID, not the ID passed in.
                    BorrowID = BackupBorrowID; // 借入单编号
                    string ReturnState = BackupReturnState;
                    string Vendor = BackupVendor; // 往来单位
                    DateTime BorrowDate = BackupBorrowDate; // 借入日期
                    string StaffID = BackupStaff; // 经手人
                    decimal MoneyTotal = BackupMoney; // 总金额
                    string Memo = BackupMemo; // 备注
                    if (FormMain.MerchandiseBorrow.Add(BorrowID, BorrowDate, Vendor, MoneyTotal, ReturnState,
                        StaffID, Memo, ref ErrorMessage))
                    {
                        ParentWindow.AddDS(BorrowID);
                        ParentWindow.SelectRow(BorrowID);
                    }
                    else
                    {
                        Result = false;
                    }
                }
            }
            else
            {
                ErrorMessage = ErrorMessage + "错误代码：0511281054。清除临时数据失败。\n";
                Result = false;
            }
            return Result;
        }



        /// <summary>
        /// Rerun the resize when the user drags a column width, but not when the resize itself
        /// changes widths.
        /// </summary>
        private void dataGridView_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            if (!Layoutting)
            {
                Layoutting = true;
                ClassInterface.ResizeDataGridView(ref dataGridView);
                Layoutting = false;
            }
        }



        private void comboBoxVendor_Enter(object sender, EventArgs e)
        {
        }

        private void comboBoxStaff_Enter(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// After a sort, the previously current line is reselected and the row colors are reapplied
        /// to the reordered rows.
        /// </summary>
        private void dataGridView_Sorted(object sender, EventArgs e)
        {
            SetListFoucs();
            SetListColor();
        }

        /// <summary>
        /// Finds the row whose 单内序号 equals CurrentKeyValue and makes it current, keeping the
        /// current column. If no row matches, the selection is unchanged.
        /// </summary>
        private void SetListFoucs()
        {
            for (var I = 0; I <= dataGridView.RowCount - 1; I++)
            {
                var Number = int.Parse(dataGridView["单内序号", I].Value.ToString());
                if (Number == CurrentKeyValue)
                {
                    dataGridView.CurrentCell = dataGridView[dataGridView.CurrentCellAddress.X, I];
                    break;
                }
            }
        }

        /// <summary>
        /// Launches the system calculator; any failure to start it shows a message instead.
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
        /// Normalizes and validates the lending party on leave. Empty or placeholder text selects
        /// list item 1. Typed text that matches no item is passed to Bargainer.Decode, and a
        /// resolved name replaces the text.
        /// </summary>
        private void comboBoxVendor_Leave(object sender, EventArgs e)
        {
            if ((comboBoxVendor.Text == "") || (comboBoxVendor.Text == "- 请输入或选择 -"))
            {
                comboBoxVendor.SelectedIndex = 1;
            }
            var UserInputGridID = comboBoxVendor.Text.Trim();

            var ErrorMessage = "";
            ClassData.CheckStringLength(comboBoxVendor.Text.Trim(), 100, "借出单位", ref ErrorMessage);
            if ((ErrorMessage == ""))
            {
                if (comboBoxVendor.SelectedIndex < 0)
                {
                    var SelectedRow = (DataRow)FormMain.Bargainer.BargainerListDS.Tables[0].NewRow();
                    SelectedRow = FormMain.Bargainer.Decode(UserInputGridID);
                    if (SelectedRow != null)
                    {
                        string s = SelectedRow["往来单位名称"].ToString();
                        // The decoded name "POS零售客户" is replaced by the default lending party
                        // name.
                        if (s.Trim() == "POS零售客户")
                        {
                            s = " 一般往来单位";
                        }
                        comboBoxVendor.Text = s;
                    }
                    else
                    {
                        // When the user is leaving toward the partner-manager button, an
                        // unresolved entry is reset quietly, so the manager can open without an
                        // error message first.
                        if (ActiveControl == buttonManagementVendor)
                        {
                            comboBoxVendor.SelectedIndex = 1;
                            return;
                        }
                        MessageBox.Show(this, "您输入的借出单位名称或编码无效，请您重新" + "选择或输入。\n\n您可以在列表中选择一个已有的借出单位，也可以输入该借出单位的名称或助记码" + "（或其中的一部分）输入一个已有的借出单位。\n\n如果您现在想要新增一个借出单位，您可以点" + "击借出单位下拉列表框右侧的三点按钮，打开商品往来单位管理窗口进行新增操作。", "借出单位名称或编码无效", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        comboBoxVendor.SelectAll();
                        comboBoxVendor.Focus();
                    }
                }
            }

            else
            {
                MessageBox.Show(this, ErrorMessage, "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }


        /// <summary>
        /// Validates the handler text length, then lets UpdateList maintain the staff list from the
        /// combo box. Declining to restore a deleted handler with the same name asks for a
        /// different name. Every failure puts focus back on the combo box.
        /// </summary>
        private void CheckStaff()
        {
            var ErrorMessage = "";
            var UserInputText = comboBoxStaff.Text.Trim();
            if (ClassData.CheckStringLength(UserInputText, 20, "经手人", ref ErrorMessage))
            {
                if (!FormMain.Staff.UpdateList(ref comboBoxStaff, ref ErrorMessage))
                {
                    if (ErrorMessage.IndexOf("用户取消恢复操作") > -1)
                    {
                        MessageBox.Show("请您给这个经手人重新起名，以避免与以前的那个经手人重名。",
                            "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                    else
                    {
                        MessageBox.Show(ErrorMessage, "自动维护经手人列表失败",
                            MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                    comboBoxStaff.SelectAll();
                    comboBoxStaff.Focus();
                }
            }
            else
            {
                MessageBox.Show(this, ErrorMessage, "经手人无效", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                comboBoxStaff.SelectAll();
                comboBoxStaff.Focus();
            }
        }

        /// <summary>
        /// Empty or placeholder input becomes the default handler. Validation is skipped when focus
        /// is moving to Cancel, so leaving the form is not blocked by a check.
        /// </summary>
        private void comboBoxStaff_Leave(object sender, EventArgs e)
        {
            var UserInputStaffID = comboBoxStaff.Text.Trim();
            if (UserInputStaffID == "" || UserInputStaffID == "- 请选择 -" || UserInputStaffID == "- 请输入或选择 -")
            {
                comboBoxStaff.Text = " 未知经手人";
            }
            if (ActiveControl != buttonCancel)
            {
                CheckStaff();
            }
        }

        /// <summary>
        /// Checks the memo against the 200-character limit on leave, except when focus is moving to
        /// Cancel.
        /// </summary>
        private void textBoxMemo_Leave(object sender, EventArgs e)
        {
            if (ActiveControl != buttonCancel)
            {
                var UserInputMemo = textBoxMemo.Text;
                var ErrorMessage = "";
                if (!ClassData.CheckStringLength(UserInputMemo, 200, "备注", ref ErrorMessage))
                {
                    MessageBox.Show(this, ErrorMessage, "备注无效", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    textBoxMemo.SelectAll();
                    textBoxMemo.Focus();
                }
            }
        }

        /// <summary>
        /// Marks the form dirty and the header unsaved, like the other header fields. Save-and-close
        /// always writes.
        /// </summary>
        private void textBoxMemo_TextChanged(object sender, EventArgs e)
        {
            DataModified = true;
            BorrowBaseInfoSaved = false;
        }

        /// <summary>
        /// Sets the total text. The TextChanged handler then marks the header unsaved and the form
        /// modified.
        /// </summary>
        public void SetMoneyText(string MoneyText)
        {
            textBoxMoney.Text = MoneyText;
        }

        #region "快捷键"
        /// <summary>
        /// The MouseMove handlers convert the cursor to form coordinates by adding the control's
        /// Left and Top, plus the group box Top for controls inside one. For example, e.Y 5 on
        /// buttonNewDetail (Top 225) in groupBoxDetailInfo (Top 112) gives MouseY 342, and the tip
        /// appears at 362.
        /// </summary>
        private void buttonCheckBorrowIDDup_MouseHover(object sender, EventArgs e)
        {
            labelKeyTip.Left = MouseX + 20;
            labelKeyTip.Top = MouseY + 20;
            labelKeyTip.Text = "Alt+V";
            labelKeyTip.Show();
        }

        private void buttonCheckBorrowIDDup_MouseLeave(object sender, EventArgs e)
        {
            labelKeyTip.Hide();
        }

        private void buttonCheckBorrowIDDup_MouseMove(object sender, MouseEventArgs e)
        {
            MouseX = e.X + buttonCheckBorrowIDDup.Left;
            MouseY = e.Y + buttonCheckBorrowIDDup.Top + groupBoxBaseInfo.Top;
        }

        private void buttonNewBorrowID_MouseHover(object sender, EventArgs e)
        {
            labelKeyTip.Left = MouseX + 20;
            labelKeyTip.Top = MouseY + 20;
            labelKeyTip.Text = "Alt+A";
            labelKeyTip.Show();
        }

        private void buttonNewBorrowID_MouseLeave(object sender, EventArgs e)
        {
            labelKeyTip.Hide();
        }

        private void buttonNewBorrowID_MouseMove(object sender, MouseEventArgs e)
        {
            MouseX = e.X + buttonNewBorrowID.Left;
            MouseY = e.Y + buttonNewBorrowID.Top + groupBoxBaseInfo.Top;
        }

        private void buttonNewDetail_MouseHover(object sender, EventArgs e)
        {
            labelKeyTip.Left = MouseX + 20;
            labelKeyTip.Top = MouseY + 20;
            labelKeyTip.Text = "Alt+N";
            labelKeyTip.Show();
        }

        private void buttonNewDetail_MouseLeave(object sender, EventArgs e)
        {
            labelKeyTip.Hide();
        }

        private void buttonNewDetail_MouseMove(object sender, MouseEventArgs e)
        {
            MouseX = e.X + buttonNewDetail.Left;
            MouseY = e.Y + buttonNewDetail.Top + groupBoxDetailInfo.Top;
        }

        private void buttonModifyDetail_MouseHover(object sender, EventArgs e)
        {
            labelKeyTip.Left = MouseX + 20;
            labelKeyTip.Top = MouseY + 20;
            labelKeyTip.Text = "Alt+M";
            labelKeyTip.Show();
        }

        private void buttonModifyDetail_MouseLeave(object sender, EventArgs e)
        {
            labelKeyTip.Hide();
        }

        private void buttonModifyDetail_MouseMove(object sender, MouseEventArgs e)
        {
            MouseX = e.X + buttonModifyDetail.Left;
            MouseY = e.Y + buttonModifyDetail.Top + groupBoxDetailInfo.Top;
        }

        private void buttonDeleteDetail_MouseHover(object sender, EventArgs e)
        {
            labelKeyTip.Left = MouseX + 20;
            labelKeyTip.Top = MouseY + 20;
            labelKeyTip.Text = "Alt+D";
            labelKeyTip.Show();
        }

        private void buttonDeleteDetail_MouseLeave(object sender, EventArgs e)
        {
            labelKeyTip.Hide();
        }

        private void buttonDeleteDetail_MouseMove(object sender, MouseEventArgs e)
        {
            MouseX = e.X + buttonDeleteDetail.Left;
            MouseY = e.Y + buttonDeleteDetail.Top + groupBoxDetailInfo.Top;
        }

        private void BtReturn_MouseHover(object sender, EventArgs e)
        {
            labelKeyTip.Left = MouseX + 20;
            labelKeyTip.Top = MouseY + 20;
            labelKeyTip.Text = "Alt+R";
            labelKeyTip.Show();
        }

        private void BtReturn_MouseLeave(object sender, EventArgs e)
        {
            labelKeyTip.Hide();
        }

        private void BtReturn_MouseMove(object sender, MouseEventArgs e)
        {
            MouseX = e.X + BtReturn.Left;
            MouseY = e.Y + BtReturn.Top + groupBoxDetailInfo.Top;
        }

        /// <summary>
        /// The bottom-row buttons show their tip 20 left of and 25 above the cursor; for example
        /// buttonPrint (Top 400) with e.Y 10 puts the tip at Top 385, inside the 428-high client
        /// area.
        /// </summary>
        private void buttonPrint_MouseHover(object sender, EventArgs e)
        {
            labelKeyTip.Left = MouseX - 20;
            labelKeyTip.Top = MouseY - 25;
            labelKeyTip.Text = "Alt+P";
            labelKeyTip.Show();
        }

        private void buttonPrint_MouseLeave(object sender, EventArgs e)
        {
            labelKeyTip.Hide();
        }

        private void buttonPrint_MouseMove(object sender, MouseEventArgs e)
        {
            MouseX = e.X + buttonPrint.Left;
            MouseY = e.Y + buttonPrint.Top;
        }

        private void buttonPrintPreview_MouseHover(object sender, EventArgs e)
        {
            labelKeyTip.Left = MouseX - 20;
            labelKeyTip.Top = MouseY - 25;
            labelKeyTip.Text = "Alt+W";
            labelKeyTip.Show();
        }

        private void buttonPrintPreview_MouseLeave(object sender, EventArgs e)
        {
            labelKeyTip.Hide();
        }

        private void buttonPrintPreview_MouseMove(object sender, MouseEventArgs e)
        {
            MouseX = e.X + buttonPrintPreview.Left;
            MouseY = e.Y + buttonPrintPreview.Top;
        }

        private void buttonSaveNew_MouseHover(object sender, EventArgs e)
        {
            labelKeyTip.Left = MouseX - 20;
            labelKeyTip.Top = MouseY - 25;
            labelKeyTip.Text = "Alt+S";
            labelKeyTip.Show();
        }

        private void buttonSaveNew_MouseLeave(object sender, EventArgs e)
        {
            labelKeyTip.Hide();
        }

        private void buttonSaveNew_MouseMove(object sender, MouseEventArgs e)
        {
            MouseX = e.X + buttonSaveNew.Left;
            MouseY = e.Y + buttonSaveNew.Top;
        }

        private void buttonSaveClose_MouseHover(object sender, EventArgs e)
        {
            labelKeyTip.Left = MouseX - 20;
            labelKeyTip.Top = MouseY - 25;
            labelKeyTip.Text = "Alt+Q";
            labelKeyTip.Show();
        }

        private void buttonSaveClose_MouseLeave(object sender, EventArgs e)
        {
            labelKeyTip.Hide();
        }

        private void buttonSaveClose_MouseMove(object sender, MouseEventArgs e)
        {
            MouseX = e.X + buttonSaveClose.Left;
            MouseY = e.Y + buttonSaveClose.Top;
        }

        private void buttonCancel_MouseHover(object sender, EventArgs e)
        {
            labelKeyTip.Left = MouseX - 20;
            labelKeyTip.Top = MouseY - 25;
            labelKeyTip.Text = "Alt+C";
            labelKeyTip.Show();
        }

        private void buttonCancel_MouseLeave(object sender, EventArgs e)
        {
            labelKeyTip.Hide();
        }

        private void buttonCancel_MouseMove(object sender, MouseEventArgs e)
        {
            MouseX = e.X + buttonCancel.Left;
            MouseY = e.Y + buttonCancel.Top;
        }

        private void checkBoxKeepInfo_MouseHover(object sender, EventArgs e)
        {
            labelKeyTip.Left = MouseX + 20;
            labelKeyTip.Top = MouseY + 20;
            labelKeyTip.Text = "Alt+K";
            labelKeyTip.Show();
        }

        private void checkBoxKeepInfo_MouseLeave(object sender, EventArgs e)
        {
            labelKeyTip.Hide();
        }

        private void checkBoxKeepInfo_MouseMove(object sender, MouseEventArgs e)
        {
            MouseX = e.X + checkBoxKeepInfo.Left;
            MouseY = e.Y + checkBoxKeepInfo.Top;
        }
        #endregion

        /// <summary>
        /// Hands the current line to the return form. Fully returned lines are refused. The
        /// quantity passed is what is still outstanding, borrowed minus returned; for example 10
        /// borrowed and 4 returned gives 6. After handing it over, this form and the parent list
        /// window are both closed.
        /// </summary>
        private void BtReturn_Click(object sender, EventArgs e)
        {
            if (dataGridView.CurrentRow != null)
            {
                if (!this.dataGridView["归还状态", dataGridView.CurrentRow.Index].Value.ToString().Equals("全部归还"))
                {
                    string MerchandiseName = dataGridView["商品名称", dataGridView.CurrentRow.Index].Value.ToString();
                    int Number = int.Parse(dataGridView["单内序号", dataGridView.CurrentRow.Index].Value.ToString());
                    string mid = "";
                    //获得当前商品内码
                    for (int i = 0; i < DS.Tables[0].Rows.Count; i++)
                    {
                        if (int.Parse(DS.Tables[0].Rows[i]["单内序号"].ToString()) == Number)
                        {
                            mid = DS.Tables[0].Rows[i]["商品内码"].ToString();
                            break;
                        }
                    }
                    decimal Quantity = decimal.Parse(dataGridView["借入数量", dataGridView.CurrentRow.Index].Value.ToString())
                        - decimal.Parse(dataGridView["已还数量", dataGridView.CurrentRow.Index].Value.ToString());
                    string Unit = dataGridView["计量单位", dataGridView.CurrentRow.Index].Value.ToString();
                    decimal Price = decimal.Parse(dataGridView["借入单价", dataGridView.CurrentRow.Index].Value.ToString());
                    decimal Total = decimal.Parse(dataGridView["金额", dataGridView.CurrentRow.Index].Value.ToString());
                    string Warehouse = dataGridView["仓库", dataGridView.CurrentRow.Index].Value.ToString();
                    frmBorrowReturnDetail.setMerchandiseInfo(OperatingBorrowID, Number, mid, MerchandiseName, Quantity, Unit, Price, Total, Warehouse);
                    Close();
                    ParentWindow.Close();
                }
                else
                {
                    MessageBox.Show(this, "您选择的商品已全部归还，请重新选择。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            else
            {
                MessageBox.Show(this, "请先选择要归还的商品。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }


        private void buttonPrintPreview_Click(object sender, EventArgs e)
        {
            // Focusing the button first makes the field being left run its Leave validation. If
            // that validation takes focus back, Focused is false and the preview does not start.
            this.buttonPrintPreview.Focus();
            if (this.buttonPrintPreview.Focused == true)
            {
                var ErrorMessage = CheckData(true);
                if (ErrorMessage == "")
                {

                    // The report form is rebuilt from the current controls on every preview, then
                    // shown modally.
                    generateFrmSPJRD();
                    frmSPJRDReportPreview.ShowDialog();
                }
                else
                {
                    MessageBox.Show(this, ErrorMessage, "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
        }

        /// <summary>
        /// Fills the 15 report parameters by position, then creates the report form. The shared
        /// detail table is passed only when a header row exists (OperatingBorrowRow &gt;= 0);
        /// otherwise the report has no lines.
        /// </summary>
        private void generateFrmSPJRD()
        {
            ReportParameter[] reportParameters = new ReportParameter[15];
            reportParameters[0] = new ReportParameter("商户名", FormMain.SystemParameter.CompanyName);
            reportParameters[1] = new ReportParameter("开单日期", this.dateTimePickerBorrowDate.Value.ToShortDateString());
            reportParameters[2] = new ReportParameter("打印日期", DateTime.Now.ToShortDateString());

            string VendorName = comboBoxVendor.Text.Trim();
            if (VendorName == "- 请输入或选择 -")
            {
                reportParameters[3] = new ReportParameter("往来单位名称", "一般往来单位");
            }
            else
            {
                reportParameters[3] = new ReportParameter("往来单位名称", VendorName);
            }

            // Single quotes are doubled for the DataTable filter; for example A'B becomes
            // 往来单位名称='A''B'. If no partner matches, or a field is DBNull, the phone and address
            // are empty.
            DataRow[] arrRow = FormMain.Bargainer.BargainerListDS.Tables[0].Select("往来单位名称='" + VendorName.Replace("'", "''") + "'");
            if (arrRow.Length > 0)
            {
                if (arrRow[0]["联系电话"] == System.DBNull.Value)
                {
                    reportParameters[4] = new ReportParameter("往来单位电话", "");
                }
                else
                {
                    reportParameters[4] = new ReportParameter("往来单位电话",arrRow[0]["联系电话"].ToString() );
                }

                if (arrRow[0]["邮政地址"] == System.DBNull.Value)
                {
                    reportParameters[5] = new ReportParameter("往来单位地址", "");
                }
                else
                {
                    reportParameters[5] = new ReportParameter("往来单位地址", (string)arrRow[0]["邮政地址"]);
                }
            }
            else
            {
                reportParameters[4] = new ReportParameter("往来单位电话", "");
                reportParameters[5] = new ReportParameter("往来单位地址", "");
            }

            string TotalMoney = textBoxMoney.Text.Trim();
            // A valid total yields the amount in Chinese capital characters and the formatted
            // figure. Otherwise the capitals are empty and the amount prints as "0.00".
            if (ClassData.IsValidNumber(TotalMoney))
            {
                reportParameters[6] = new ReportParameter("金额大写", ClassLibraryCommon.Money.GetCnString(TotalMoney));
                reportParameters[7] = new ReportParameter("金额", ClassLibraryCommon.ClassData.MoneyFormat(TotalMoney));
            }
            else
            {
                reportParameters[6] = new ReportParameter("金额大写", "");
                reportParameters[7] = new ReportParameter("金额", "0.00");
            }
            reportParameters[8] = new ReportParameter("备注", this.textBoxMemo.Text);
            reportParameters[9] = new ReportParameter("电话", FormMain.SystemParameter.CompanyTel);
            reportParameters[10] = new ReportParameter("地址", FormMain.SystemParameter.CompanyAddress);

            // The report's preparer is the logged-in user, which can differ from the handler
            // chosen in comboBoxStaff.
            ClassLibraryUserInfo.ClassUserInfo CUI = new ClassLibraryUserInfo.ClassUserInfo(FormMain.SystemParameter.UserInfoString);
            reportParameters[11] = new ReportParameter("制单人", CUI.StaffName);

            if (comboBoxStaff.Text.Trim() == "- 请输入或选择 -")
            {
                reportParameters[12] = new ReportParameter("经手人", "未知经手人");
            }
            else
            {
                reportParameters[12] = new ReportParameter("经手人", comboBoxStaff.Text.Trim());
            }

            reportParameters[13] = new ReportParameter("单号", this.textBoxBorrowID.Text);
            reportParameters[14] = new ReportParameter("单类型", "");

            if (OperatingBorrowRow >= 0)
            {
                ClassMerchandiseBorrowDetail CurrentBorrowSaleItem = (ClassMerchandiseBorrowDetail)FormMain.MerchandiseBorrow.BorrowDetail[this.OperatingBorrowRow];
                frmSPJRDReportPreview = new FormSPJRDPrint(reportParameters, CurrentBorrowSaleItem.BorrowDetailListDS);
            }
            else
            {
                frmSPJRDReportPreview = new FormSPJRDPrint(reportParameters);
            }
        }

        /// <summary>
        /// Same focus-validation guard and report build as preview, but it prints the LocalReport
        /// directly using FormMain.SystemParameter.BillMode, without showing the form.
        /// </summary>
        private void buttonPrint_Click(object sender, EventArgs e)
        {
            buttonPrint.Focus();
            if (buttonPrint.Focused == true)
            {
                var ErrorMessage = CheckData(true);
                if (ErrorMessage == "")
                {
                    generateFrmSPJRD();
                    var printer = new PrintReport();
                    printer.printReport(frmSPJRDReportPreview.reportViewer.LocalReport,FormMain.SystemParameter.BillMode);
                }
                else
                {
                    MessageBox.Show(this, ErrorMessage, "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
        }

        #region Windows 窗体设计器生成的代码

        private IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. The grid is read-only, single-row, full-row select and bound by
        /// DataPropertyName. The context menu's item order defines the indices used in
        /// dataGridView_MouseDown, and BtReturn and the return menu item start hidden.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle4 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle5 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle6 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle7 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle8 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle9 = new DataGridViewCellStyle();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FormInputMerchandiseBorrow));
            this.textBoxMemo = new TextBox();
            this.label1 = new Label();
            this.buttonModifyDetail = new Button();
            this.textBoxMoney = new TextBox();
            this.dateTimePickerBorrowDate = new DateTimePicker();
            this.contextMenuStrip = new ContextMenuStrip(this.components);
            this.新增借入商品ToolStripMenuItem = new ToolStripMenuItem();
            this.修改借入商品ToolStripMenuItem = new ToolStripMenuItem();
            this.删除借入商品ToolStripMenuItem = new ToolStripMenuItem();
            this.还出该商品ToolStripMenuItem = new ToolStripMenuItem();
            this.buttonCalc = new Button();
            this.buttonManagementStaff = new Button();
            this.labelKeyTip = new Label();
            this.buttonPrintPreview = new Button();
            this.checkBoxKeepInfo = new CheckBox();
            this.buttonManagementVendor = new Button();
            this.buttonCheckBorrowIDDup = new Button();
            this.label4 = new Label();
            this.buttonPrint = new Button();
            this.comboBoxVendor = new ComboBox();
            this.labelBorrowID = new Label();
            this.groupBoxBaseInfo = new GroupBox();
            this.labelBorrowDate = new Label();
            this.label6 = new Label();
            this.comboBoxStaff = new ComboBox();
            this.label3 = new Label();
            this.textBoxBorrowID = new TextBox();
            this.buttonNewBorrowID = new Button();
            this.buttonCancel = new Button();
            this.labelTitle = new Label();
            this.dataGridView = new DataGridView();
            this.单内序号 = new DataGridViewTextBoxColumn();
            this.商品名称 = new DataGridViewTextBoxColumn();
            this.计量单位 = new DataGridViewTextBoxColumn();
            this.借入单价 = new DataGridViewTextBoxColumn();
            this.借入数量 = new DataGridViewTextBoxColumn();
            this.金额 = new DataGridViewTextBoxColumn();
            this.仓库 = new DataGridViewTextBoxColumn();
            this.已还数量 = new DataGridViewTextBoxColumn();
            this.归还状态 = new DataGridViewTextBoxColumn();
            this.buttonDeleteDetail = new Button();
            this.buttonSaveClose = new Button();
            this.buttonSaveNew = new Button();
            this.groupBoxDetailInfo = new GroupBox();
            this.BtReturn = new Button();
            this.buttonNewDetail = new Button();
            this.contextMenuStrip.SuspendLayout();
            this.groupBoxBaseInfo.SuspendLayout();
            ((ISupportInitialize)(this.dataGridView)).BeginInit();
            this.groupBoxDetailInfo.SuspendLayout();
            this.SuspendLayout();
            // 
            // textBoxMemo
            // 
            this.textBoxMemo.BorderStyle = BorderStyle.FixedSingle;
            this.textBoxMemo.Location = new Point(51, 199);
            this.textBoxMemo.Name = "textBoxMemo";
            this.textBoxMemo.Size = new Size(603, 21);
            this.textBoxMemo.TabIndex = 140;
            this.textBoxMemo.Leave += new EventHandler(this.textBoxMemo_Leave);
            this.textBoxMemo.TextChanged += new EventHandler(this.textBoxMemo_TextChanged);
            // 
            // label1
            // 
            this.label1.BackColor = SystemColors.Window;
            this.label1.BorderStyle = BorderStyle.FixedSingle;
            this.label1.Location = new Point(9, 199);
            this.label1.Name = "label1";
            this.label1.Size = new Size(45, 21);
            this.label1.TabIndex = 23;
            this.label1.Text = "备注";
            this.label1.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // buttonModifyDetail
            // 
            this.buttonModifyDetail.Location = new Point(273, 225);
            this.buttonModifyDetail.Name = "buttonModifyDetail";
            this.buttonModifyDetail.Size = new Size(113, 23);
            this.buttonModifyDetail.TabIndex = 160;
            this.buttonModifyDetail.Text = "修改借入商品&M";
            this.buttonModifyDetail.MouseLeave += new EventHandler(this.buttonModifyDetail_MouseLeave);
            this.buttonModifyDetail.Click += new EventHandler(this.buttonModifyDetail_Click);
            this.buttonModifyDetail.MouseMove += new MouseEventHandler(this.buttonModifyDetail_MouseMove);
            this.buttonModifyDetail.MouseHover += new EventHandler(this.buttonModifyDetail_MouseHover);
            // 
            // textBoxMoney
            // 
            this.textBoxMoney.Enabled = false;
            this.textBoxMoney.Location = new Point(524, 50);
            this.textBoxMoney.Name = "textBoxMoney";
            this.textBoxMoney.Size = new Size(103, 21);
            this.textBoxMoney.TabIndex = 100;
            this.textBoxMoney.TextChanged += new EventHandler(this.textBoxMoney_TextChanged);
            // 
            // dateTimePickerBorrowDate
            // 
            this.dateTimePickerBorrowDate.Location = new Point(363, 50);
            this.dateTimePickerBorrowDate.Name = "dateTimePickerBorrowDate";
            this.dateTimePickerBorrowDate.Size = new Size(112, 21);
            this.dateTimePickerBorrowDate.TabIndex = 90;
            this.dateTimePickerBorrowDate.ValueChanged += new EventHandler(this.dateTimePickerBorrowDate_ValueChanged);
            // 
            // contextMenuStrip
            // 
            this.contextMenuStrip.Items.AddRange(new ToolStripItem[] {
            this.新增借入商品ToolStripMenuItem,
            this.修改借入商品ToolStripMenuItem,
            this.删除借入商品ToolStripMenuItem,
            this.还出该商品ToolStripMenuItem});
            this.contextMenuStrip.Name = "contextMenuStrip";
            this.contextMenuStrip.Size = new Size(143, 92);
            // 
            // 新增借入商品ToolStripMenuItem
            // 
            this.新增借入商品ToolStripMenuItem.Name = "新增借入商品ToolStripMenuItem";
            this.新增借入商品ToolStripMenuItem.Size = new Size(142, 22);
            this.新增借入商品ToolStripMenuItem.Text = "新增借入商品";
            this.新增借入商品ToolStripMenuItem.Click += new EventHandler(this.新增借入商品ToolStripMenuItem_Click);
            // 
            // 修改借入商品ToolStripMenuItem
            // 
            this.修改借入商品ToolStripMenuItem.Name = "修改借入商品ToolStripMenuItem";
            this.修改借入商品ToolStripMenuItem.Size = new Size(142, 22);
            this.修改借入商品ToolStripMenuItem.Text = "修改借入商品";
            this.修改借入商品ToolStripMenuItem.Click += new EventHandler(this.修改借入商品ToolStripMenuItem_Click);
            // 
            // 删除借入商品ToolStripMenuItem
            // 
            this.删除借入商品ToolStripMenuItem.Name = "删除借入商品ToolStripMenuItem";
            this.删除借入商品ToolStripMenuItem.Size = new Size(142, 22);
            this.删除借入商品ToolStripMenuItem.Text = "删除借入商品";
            this.删除借入商品ToolStripMenuItem.Click += new EventHandler(this.删除借入商品ToolStripMenuItem_Click);
            // 
            // 还出该商品ToolStripMenuItem
            // 
            this.还出该商品ToolStripMenuItem.Name = "还出该商品ToolStripMenuItem";
            this.还出该商品ToolStripMenuItem.Size = new Size(142, 22);
            this.还出该商品ToolStripMenuItem.Text = "还出借入商品";
            this.还出该商品ToolStripMenuItem.Visible = false;
            this.还出该商品ToolStripMenuItem.Click += new EventHandler(this.BtReturn_Click);
            // 
            // buttonCalc
            // 
            this.buttonCalc.Font = new Font("宋体", 3.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.buttonCalc.Location = new Point(633, 50);
            this.buttonCalc.Name = "buttonCalc";
            this.buttonCalc.Size = new Size(21, 20);
            this.buttonCalc.TabIndex = 110;
            this.buttonCalc.Text = "...";
            this.buttonCalc.Click += new EventHandler(this.buttonCalc_Click);
            // 
            // buttonManagementStaff
            // 
            this.buttonManagementStaff.Font = new Font("宋体", 3.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.buttonManagementStaff.Location = new Point(633, 22);
            this.buttonManagementStaff.Name = "buttonManagementStaff";
            this.buttonManagementStaff.Size = new Size(21, 20);
            this.buttonManagementStaff.TabIndex = 60;
            this.buttonManagementStaff.Text = "...";
            this.buttonManagementStaff.Click += new EventHandler(this.buttonManagementStaff_Click);
            // 
            // labelKeyTip
            // 
            this.labelKeyTip.BackColor = SystemColors.Info;
            this.labelKeyTip.BorderStyle = BorderStyle.FixedSingle;
            this.labelKeyTip.Location = new Point(11, 4);
            this.labelKeyTip.Name = "labelKeyTip";
            this.labelKeyTip.Size = new Size(62, 16);
            this.labelKeyTip.TabIndex = 537;
            this.labelKeyTip.Text = "Alt+Enter";
            this.labelKeyTip.TextAlign = ContentAlignment.MiddleCenter;
            this.labelKeyTip.Visible = false;
            // 
            // buttonPrintPreview
            // 
            this.buttonPrintPreview.Location = new Point(147, 400);
            this.buttonPrintPreview.Name = "buttonPrintPreview";
            this.buttonPrintPreview.Size = new Size(119, 23);
            this.buttonPrintPreview.TabIndex = 210;
            this.buttonPrintPreview.Text = "打印预览&W";
            this.buttonPrintPreview.MouseLeave += new EventHandler(this.buttonPrintPreview_MouseLeave);
            this.buttonPrintPreview.Click += new EventHandler(this.buttonPrintPreview_Click);
            this.buttonPrintPreview.MouseMove += new MouseEventHandler(this.buttonPrintPreview_MouseMove);
            this.buttonPrintPreview.MouseHover += new EventHandler(this.buttonPrintPreview_MouseHover);
            // 
            // checkBoxKeepInfo
            // 
            this.checkBoxKeepInfo.Location = new Point(11, 377);
            this.checkBoxKeepInfo.Name = "checkBoxKeepInfo";
            this.checkBoxKeepInfo.Size = new Size(377, 20);
            this.checkBoxKeepInfo.TabIndex = 190;
            this.checkBoxKeepInfo.Text = "新增借入单时保留当前基本信息，以方便新增类似借入单&K\r\n";
            this.checkBoxKeepInfo.MouseLeave += new EventHandler(this.checkBoxKeepInfo_MouseLeave);
            this.checkBoxKeepInfo.MouseMove += new MouseEventHandler(this.checkBoxKeepInfo_MouseMove);
            this.checkBoxKeepInfo.MouseHover += new EventHandler(this.checkBoxKeepInfo_MouseHover);
            // 
            // buttonManagementVendor
            // 
            this.buttonManagementVendor.Font = new Font("宋体", 3.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.buttonManagementVendor.Location = new Point(276, 50);
            this.buttonManagementVendor.Name = "buttonManagementVendor";
            this.buttonManagementVendor.Size = new Size(21, 20);
            this.buttonManagementVendor.TabIndex = 80;
            this.buttonManagementVendor.Text = "...";
            this.buttonManagementVendor.Click += new EventHandler(this.buttonManagementVendor_Click);
            // 
            // buttonCheckBorrowIDDup
            // 
            this.buttonCheckBorrowIDDup.BackColor = SystemColors.Control;
            this.buttonCheckBorrowIDDup.ForeColor = Color.Blue;
            this.buttonCheckBorrowIDDup.Location = new Point(204, 21);
            this.buttonCheckBorrowIDDup.Name = "buttonCheckBorrowIDDup";
            this.buttonCheckBorrowIDDup.Size = new Size(131, 23);
            this.buttonCheckBorrowIDDup.TabIndex = 30;
            this.buttonCheckBorrowIDDup.Text = "检查是否重复&V";
            this.buttonCheckBorrowIDDup.UseVisualStyleBackColor = false;
            this.buttonCheckBorrowIDDup.MouseLeave += new EventHandler(this.buttonCheckBorrowIDDup_MouseLeave);
            this.buttonCheckBorrowIDDup.Click += new EventHandler(this.buttonCheckBorrowIDDup_Click);
            this.buttonCheckBorrowIDDup.MouseMove += new MouseEventHandler(this.buttonCheckBorrowIDDup_MouseMove);
            this.buttonCheckBorrowIDDup.MouseHover += new EventHandler(this.buttonCheckBorrowIDDup_MouseHover);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new Point(481, 54);
            this.label4.Name = "label4";
            this.label4.Size = new Size(41, 12);
            this.label4.TabIndex = 3;
            this.label4.Text = "总金额";
            this.label4.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // buttonPrint
            // 
            this.buttonPrint.Location = new Point(11, 400);
            this.buttonPrint.Name = "buttonPrint";
            this.buttonPrint.Size = new Size(119, 23);
            this.buttonPrint.TabIndex = 200;
            this.buttonPrint.Text = "打印&P";
            this.buttonPrint.MouseLeave += new EventHandler(this.buttonPrint_MouseLeave);
            this.buttonPrint.Click += new EventHandler(this.buttonPrint_Click);
            this.buttonPrint.MouseMove += new MouseEventHandler(this.buttonPrint_MouseMove);
            this.buttonPrint.MouseHover += new EventHandler(this.buttonPrint_MouseHover);
            // 
            // comboBoxVendor
            // 
            this.comboBoxVendor.FormattingEnabled = true;
            this.comboBoxVendor.Location = new Point(88, 50);
            this.comboBoxVendor.Name = "comboBoxVendor";
            this.comboBoxVendor.Size = new Size(182, 20);
            this.comboBoxVendor.TabIndex = 70;
            this.comboBoxVendor.Leave += new EventHandler(this.comboBoxVendor_Leave);
            this.comboBoxVendor.Enter += new EventHandler(this.comboBoxVendor_Enter);
            this.comboBoxVendor.SelectedIndexChanged += new EventHandler(this.comboBoxVendor_SelectedIndexChanged);
            this.comboBoxVendor.TextChanged += new EventHandler(this.comboBoxVendor_TextChanged);
            // 
            // labelBorrowID
            // 
            this.labelBorrowID.Location = new Point(11, 21);
            this.labelBorrowID.Name = "labelBorrowID";
            this.labelBorrowID.Size = new Size(70, 23);
            this.labelBorrowID.TabIndex = 0;
            this.labelBorrowID.Text = "借入单编号";
            this.labelBorrowID.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // groupBoxBaseInfo
            // 
            this.groupBoxBaseInfo.Controls.Add(this.buttonCalc);
            this.groupBoxBaseInfo.Controls.Add(this.buttonManagementStaff);
            this.groupBoxBaseInfo.Controls.Add(this.buttonManagementVendor);
            this.groupBoxBaseInfo.Controls.Add(this.textBoxMoney);
            this.groupBoxBaseInfo.Controls.Add(this.buttonCheckBorrowIDDup);
            this.groupBoxBaseInfo.Controls.Add(this.label4);
            this.groupBoxBaseInfo.Controls.Add(this.comboBoxVendor);
            this.groupBoxBaseInfo.Controls.Add(this.dateTimePickerBorrowDate);
            this.groupBoxBaseInfo.Controls.Add(this.labelBorrowID);
            this.groupBoxBaseInfo.Controls.Add(this.labelBorrowDate);
            this.groupBoxBaseInfo.Controls.Add(this.label6);
            this.groupBoxBaseInfo.Controls.Add(this.comboBoxStaff);
            this.groupBoxBaseInfo.Controls.Add(this.label3);
            this.groupBoxBaseInfo.Controls.Add(this.textBoxBorrowID);
            this.groupBoxBaseInfo.Controls.Add(this.buttonNewBorrowID);
            this.groupBoxBaseInfo.Location = new Point(10, 24);
            this.groupBoxBaseInfo.Name = "groupBoxBaseInfo";
            this.groupBoxBaseInfo.Size = new Size(663, 82);
            this.groupBoxBaseInfo.TabIndex = 10;
            this.groupBoxBaseInfo.TabStop = false;
            this.groupBoxBaseInfo.Text = "借入单基本信息";
            // 
            // labelBorrowDate
            // 
            this.labelBorrowDate.AutoSize = true;
            this.labelBorrowDate.Location = new Point(303, 54);
            this.labelBorrowDate.Name = "labelBorrowDate";
            this.labelBorrowDate.Size = new Size(53, 12);
            this.labelBorrowDate.TabIndex = 1;
            this.labelBorrowDate.Text = "借入日期";
            this.labelBorrowDate.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new Point(481, 26);
            this.label6.Name = "label6";
            this.label6.Size = new Size(41, 12);
            this.label6.TabIndex = 5;
            this.label6.Text = "经手人";
            this.label6.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // comboBoxStaff
            // 
            this.comboBoxStaff.FormattingEnabled = true;
            this.comboBoxStaff.Location = new Point(524, 22);
            this.comboBoxStaff.Name = "comboBoxStaff";
            this.comboBoxStaff.Size = new Size(103, 20);
            this.comboBoxStaff.TabIndex = 50;
            this.comboBoxStaff.Leave += new EventHandler(this.comboBoxStaff_Leave);
            this.comboBoxStaff.Enter += new EventHandler(this.comboBoxStaff_Enter);
            this.comboBoxStaff.SelectedIndexChanged += new EventHandler(this.comboBoxStaff_SelectedIndexChanged);
            this.comboBoxStaff.TextChanged += new EventHandler(this.comboBoxStaff_TextChanged);
            // 
            // label3
            // 
            this.label3.Location = new Point(11, 49);
            this.label3.Name = "label3";
            this.label3.Size = new Size(70, 23);
            this.label3.TabIndex = 2;
            this.label3.Text = "借出单位";
            this.label3.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // textBoxBorrowID
            // 
            this.textBoxBorrowID.Location = new Point(88, 22);
            this.textBoxBorrowID.Name = "textBoxBorrowID";
            this.textBoxBorrowID.Size = new Size(110, 21);
            this.textBoxBorrowID.TabIndex = 20;
            this.textBoxBorrowID.TextChanged += new EventHandler(this.textBoxBorrowID_TextChanged);
            // 
            // buttonNewBorrowID
            // 
            this.buttonNewBorrowID.Location = new Point(341, 21);
            this.buttonNewBorrowID.Name = "buttonNewBorrowID";
            this.buttonNewBorrowID.Size = new Size(131, 23);
            this.buttonNewBorrowID.TabIndex = 40;
            this.buttonNewBorrowID.Text = "自动生成借入单编号&A";
            this.buttonNewBorrowID.MouseLeave += new EventHandler(this.buttonNewBorrowID_MouseLeave);
            this.buttonNewBorrowID.Click += new EventHandler(this.buttonNewBorrowID_Click);
            this.buttonNewBorrowID.MouseMove += new MouseEventHandler(this.buttonNewBorrowID_MouseMove);
            this.buttonNewBorrowID.MouseHover += new EventHandler(this.buttonNewBorrowID_MouseHover);
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = DialogResult.Cancel;
            this.buttonCancel.Location = new Point(555, 400);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new Size(119, 23);
            this.buttonCancel.TabIndex = 240;
            this.buttonCancel.Text = "取消&C";
            this.buttonCancel.MouseLeave += new EventHandler(this.buttonCancel_MouseLeave);
            this.buttonCancel.Click += new EventHandler(this.buttonCancel_Click);
            this.buttonCancel.MouseMove += new MouseEventHandler(this.buttonCancel_MouseMove);
            this.buttonCancel.MouseHover += new EventHandler(this.buttonCancel_MouseHover);
            // 
            // labelTitle
            // 
            this.labelTitle.Location = new Point(276, 1);
            this.labelTitle.Name = "labelTitle";
            this.labelTitle.Size = new Size(131, 23);
            this.labelTitle.TabIndex = 520;
            this.labelTitle.Text = "借入单";
            this.labelTitle.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // dataGridView
            // 
            this.dataGridView.AllowUserToAddRows = false;
            this.dataGridView.AllowUserToDeleteRows = false;
            this.dataGridView.AllowUserToOrderColumns = true;
            this.dataGridView.BackgroundColor = SystemColors.ActiveCaptionText;
            dataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = SystemColors.Control;
            dataGridViewCellStyle1.Font = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle1.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle1.FormatProvider = new CultureInfo("zh-CN");
            dataGridViewCellStyle1.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = DataGridViewTriState.True;
            this.dataGridView.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridView.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView.Columns.AddRange(new DataGridViewColumn[] {
            this.单内序号,
            this.商品名称,
            this.计量单位,
            this.借入单价,
            this.借入数量,
            this.金额,
            this.仓库,
            this.已还数量,
            this.归还状态});
            this.dataGridView.ContextMenuStrip = this.contextMenuStrip;
            this.dataGridView.Location = new Point(9, 18);
            this.dataGridView.MultiSelect = false;
            this.dataGridView.Name = "dataGridView";
            this.dataGridView.ReadOnly = true;
            this.dataGridView.RowHeadersVisible = false;
            this.dataGridView.RowTemplate.Height = 23;
            this.dataGridView.ScrollBars = ScrollBars.Vertical;
            this.dataGridView.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView.Size = new Size(645, 182);
            this.dataGridView.TabIndex = 130;
            this.dataGridView.Text = "dataGridView1";
            this.dataGridView.MouseDown += new MouseEventHandler(this.dataGridView_MouseDown);
            this.dataGridView.KeyDown += new KeyEventHandler(this.dataGridView_KeyDown);
            this.dataGridView.CellDoubleClick += new DataGridViewCellEventHandler(this.dataGridView_CellDoubleClick);
            this.dataGridView.Sorted += new EventHandler(this.dataGridView_Sorted);
            this.dataGridView.ColumnWidthChanged += new DataGridViewColumnEventHandler(this.dataGridView_ColumnWidthChanged);
            // 
            // 单内序号
            // 
            this.单内序号.DataPropertyName = "单内序号";
            dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.FormatProvider = new CultureInfo("zh-CN");
            this.单内序号.DefaultCellStyle = dataGridViewCellStyle2;
            this.单内序号.HeaderText = "序号";
            this.单内序号.Name = "单内序号";
            this.单内序号.ReadOnly = true;
            this.单内序号.Width = 45;
            // 
            // 商品名称
            // 
            this.商品名称.DataPropertyName = "商品名称";
            dataGridViewCellStyle3.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.FormatProvider = new CultureInfo("zh-CN");
            this.商品名称.DefaultCellStyle = dataGridViewCellStyle3;
            this.商品名称.HeaderText = "商品";
            this.商品名称.Name = "商品名称";
            this.商品名称.ReadOnly = true;
            this.商品名称.Width = 120;
            // 
            // 计量单位
            // 
            this.计量单位.DataPropertyName = "计量单位";
            dataGridViewCellStyle4.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle4.FormatProvider = new CultureInfo("zh-CN");
            this.计量单位.DefaultCellStyle = dataGridViewCellStyle4;
            this.计量单位.HeaderText = "单位";
            this.计量单位.Name = "计量单位";
            this.计量单位.ReadOnly = true;
            this.计量单位.Width = 60;
            // 
            // 借入单价
            // 
            this.借入单价.DataPropertyName = "借入单价";
            dataGridViewCellStyle5.Alignment = DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle5.Format = "#,##0.00####";
            dataGridViewCellStyle5.FormatProvider = new CultureInfo("zh-CN");
            dataGridViewCellStyle5.NullValue = null;
            this.借入单价.DefaultCellStyle = dataGridViewCellStyle5;
            this.借入单价.HeaderText = "借入单价";
            this.借入单价.Name = "借入单价";
            this.借入单价.ReadOnly = true;
            // 
            // 借入数量
            // 
            this.借入数量.DataPropertyName = "借入数量";
            dataGridViewCellStyle6.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle6.Format = "#,##0.######";
            dataGridViewCellStyle6.FormatProvider = new CultureInfo("zh-CN");
            dataGridViewCellStyle6.NullValue = null;
            this.借入数量.DefaultCellStyle = dataGridViewCellStyle6;
            this.借入数量.HeaderText = "借入数量";
            this.借入数量.Name = "借入数量";
            this.借入数量.ReadOnly = true;
            // 
            // 金额
            // 
            this.金额.DataPropertyName = "金额";
            dataGridViewCellStyle7.Alignment = DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle7.Format = "#,##0.00####";
            dataGridViewCellStyle7.FormatProvider = new CultureInfo("zh-CN");
            dataGridViewCellStyle7.NullValue = null;
            this.金额.DefaultCellStyle = dataGridViewCellStyle7;
            this.金额.HeaderText = "金额";
            this.金额.Name = "金额";
            this.金额.ReadOnly = true;
            // 
            // 仓库
            // 
            this.仓库.DataPropertyName = "仓库";
            dataGridViewCellStyle8.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle8.FormatProvider = new CultureInfo("zh-CN");
            this.仓库.DefaultCellStyle = dataGridViewCellStyle8;
            this.仓库.HeaderText = "店铺/仓库";
            this.仓库.Name = "仓库";
            this.仓库.ReadOnly = true;
            this.仓库.Width = 120;
            // 
            // 已还数量
            // 
            this.已还数量.DataPropertyName = "已还数量";
            dataGridViewCellStyle9.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle9.Format = "#,##0.######";
            this.已还数量.DefaultCellStyle = dataGridViewCellStyle9;
            this.已还数量.HeaderText = "已还数量";
            this.已还数量.Name = "已还数量";
            this.已还数量.ReadOnly = true;
            // 
            // 归还状态
            // 
            this.归还状态.DataPropertyName = "归还状态";
            this.归还状态.HeaderText = "归还状态";
            this.归还状态.Name = "归还状态";
            this.归还状态.ReadOnly = true;
            // 
            // buttonDeleteDetail
            // 
            this.buttonDeleteDetail.Location = new Point(407, 225);
            this.buttonDeleteDetail.Name = "buttonDeleteDetail";
            this.buttonDeleteDetail.Size = new Size(113, 23);
            this.buttonDeleteDetail.TabIndex = 170;
            this.buttonDeleteDetail.Text = "删除借入商品&D";
            this.buttonDeleteDetail.MouseLeave += new EventHandler(this.buttonDeleteDetail_MouseLeave);
            this.buttonDeleteDetail.Click += new EventHandler(this.buttonDeleteDetail_Click);
            this.buttonDeleteDetail.MouseMove += new MouseEventHandler(this.buttonDeleteDetail_MouseMove);
            this.buttonDeleteDetail.MouseHover += new EventHandler(this.buttonDeleteDetail_MouseHover);
            // 
            // buttonSaveClose
            // 
            this.buttonSaveClose.Location = new Point(419, 400);
            this.buttonSaveClose.Name = "buttonSaveClose";
            this.buttonSaveClose.Size = new Size(119, 23);
            this.buttonSaveClose.TabIndex = 230;
            this.buttonSaveClose.Text = "保存并退出&Q";
            this.buttonSaveClose.MouseLeave += new EventHandler(this.buttonSaveClose_MouseLeave);
            this.buttonSaveClose.Click += new EventHandler(this.buttonSaveClose_Click);
            this.buttonSaveClose.MouseMove += new MouseEventHandler(this.buttonSaveClose_MouseMove);
            this.buttonSaveClose.MouseHover += new EventHandler(this.buttonSaveClose_MouseHover);
            // 
            // buttonSaveNew
            // 
            this.buttonSaveNew.Location = new Point(283, 400);
            this.buttonSaveNew.Name = "buttonSaveNew";
            this.buttonSaveNew.Size = new Size(119, 23);
            this.buttonSaveNew.TabIndex = 220;
            this.buttonSaveNew.Text = "保存并新增借入单&S";
            this.buttonSaveNew.MouseLeave += new EventHandler(this.buttonSaveNew_MouseLeave);
            this.buttonSaveNew.Click += new EventHandler(this.buttonSaveNew_Click);
            this.buttonSaveNew.MouseMove += new MouseEventHandler(this.buttonSaveNew_MouseMove);
            this.buttonSaveNew.MouseHover += new EventHandler(this.buttonSaveNew_MouseHover);
            // 
            // groupBoxDetailInfo
            // 
            this.groupBoxDetailInfo.Controls.Add(this.BtReturn);
            this.groupBoxDetailInfo.Controls.Add(this.dataGridView);
            this.groupBoxDetailInfo.Controls.Add(this.textBoxMemo);
            this.groupBoxDetailInfo.Controls.Add(this.label1);
            this.groupBoxDetailInfo.Controls.Add(this.buttonDeleteDetail);
            this.groupBoxDetailInfo.Controls.Add(this.buttonModifyDetail);
            this.groupBoxDetailInfo.Controls.Add(this.buttonNewDetail);
            this.groupBoxDetailInfo.Location = new Point(9, 112);
            this.groupBoxDetailInfo.Name = "groupBoxDetailInfo";
            this.groupBoxDetailInfo.Size = new Size(663, 259);
            this.groupBoxDetailInfo.TabIndex = 120;
            this.groupBoxDetailInfo.TabStop = false;
            this.groupBoxDetailInfo.Text = "借入单详细信息";
            // 
            // BtReturn
            // 
            this.BtReturn.Location = new Point(541, 225);
            this.BtReturn.Name = "BtReturn";
            this.BtReturn.Size = new Size(113, 23);
            this.BtReturn.TabIndex = 180;
            this.BtReturn.Text = "还出借入商品&R";
            this.BtReturn.Visible = false;
            this.BtReturn.MouseLeave += new EventHandler(this.BtReturn_MouseLeave);
            this.BtReturn.Click += new EventHandler(this.BtReturn_Click);
            this.BtReturn.MouseMove += new MouseEventHandler(this.BtReturn_MouseMove);
            this.BtReturn.MouseHover += new EventHandler(this.BtReturn_MouseHover);
            // 
            // buttonNewDetail
            // 
            this.buttonNewDetail.Location = new Point(139, 225);
            this.buttonNewDetail.Name = "buttonNewDetail";
            this.buttonNewDetail.Size = new Size(113, 23);
            this.buttonNewDetail.TabIndex = 150;
            this.buttonNewDetail.Text = "新增借入商品&N";
            this.buttonNewDetail.MouseLeave += new EventHandler(this.buttonNewDetail_MouseLeave);
            this.buttonNewDetail.Click += new EventHandler(this.buttonNewDetail_Click);
            this.buttonNewDetail.MouseMove += new MouseEventHandler(this.buttonNewDetail_MouseMove);
            this.buttonNewDetail.MouseHover += new EventHandler(this.buttonNewDetail_MouseHover);
            // 
            // FormInputMerchandiseBorrow
            // 
            this.AutoScaleMode = AutoScaleMode.Inherit;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new Size(684, 428);
            this.ControlBox = false;
            this.Controls.Add(this.labelKeyTip);
            this.Controls.Add(this.buttonPrintPreview);
            this.Controls.Add(this.checkBoxKeepInfo);
            this.Controls.Add(this.groupBoxBaseInfo);
            this.Controls.Add(this.buttonPrint);
            this.Controls.Add(this.labelTitle);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.groupBoxDetailInfo);
            this.Controls.Add(this.buttonSaveClose);
            this.Controls.Add(this.buttonSaveNew);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormInputMerchandiseBorrow";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "新增借入单";
            this.Activated += new EventHandler(this.FormInputMerchandiseBorrow_Activated);
            this.FormClosing += new FormClosingEventHandler(this.FormInputBorrow_FormClosing);
            this.KeyDown += new KeyEventHandler(this.FormInputBorrow_KeyDown);
            this.Load += new EventHandler(this.FormInputMerchandiseBorrow_Load);
            this.contextMenuStrip.ResumeLayout(false);
            this.groupBoxBaseInfo.ResumeLayout(false);
            this.groupBoxBaseInfo.PerformLayout();
            ((ISupportInitialize)(this.dataGridView)).EndInit();
            this.groupBoxDetailInfo.ResumeLayout(false);
            this.groupBoxDetailInfo.PerformLayout();
            this.ResumeLayout(false);

        }

        private TextBox textBoxMemo;
        private Label label1;
        private Button buttonModifyDetail;
        private TextBox textBoxMoney;
        private DateTimePicker dateTimePickerBorrowDate;
        private ContextMenuStrip contextMenuStrip;
        private ToolStripMenuItem 新增借入商品ToolStripMenuItem;
        private ToolStripMenuItem 修改借入商品ToolStripMenuItem;
        private ToolStripMenuItem 删除借入商品ToolStripMenuItem;
        private Button buttonCalc;
        private Button buttonManagementStaff;
        private Label labelKeyTip;
        private Button buttonPrintPreview;
        private CheckBox checkBoxKeepInfo;
        private Button buttonManagementVendor;
        private Button buttonCheckBorrowIDDup;
        private Label label4;
        private Button buttonPrint;
        private ComboBox comboBoxVendor;
        private Label labelBorrowID;
        private GroupBox groupBoxBaseInfo;
        private Label labelBorrowDate;
        private Label label6;
        private ComboBox comboBoxStaff;
        private Label label3;
        private TextBox textBoxBorrowID;
        private Button buttonNewBorrowID;
        private Button buttonCancel;
        private Label labelTitle;
        private DataGridView dataGridView;
        private Button buttonDeleteDetail;
        private Button buttonSaveClose;
        private Button buttonSaveNew;
        private GroupBox groupBoxDetailInfo;
        private Button buttonNewDetail;
        private ToolStripMenuItem 还出该商品ToolStripMenuItem;
        private Button BtReturn;
        /// <summary>
        /// The column Names equal the detail table's column names, so code can index cells by name,
        /// for example dataGridView["归还状态", i].
        /// </summary>
        private DataGridViewTextBoxColumn 单内序号;
        private DataGridViewTextBoxColumn 商品名称;
        private DataGridViewTextBoxColumn 计量单位;
        private DataGridViewTextBoxColumn 借入单价;
        private DataGridViewTextBoxColumn 借入数量;
        private DataGridViewTextBoxColumn 金额;
        private DataGridViewTextBoxColumn 仓库;
        private DataGridViewTextBoxColumn 已还数量;
        private DataGridViewTextBoxColumn 归还状态;

        #endregion
    }
}
