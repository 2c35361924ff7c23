/*
 * Drives the dialog for entering or editing one profit-and-loss bill: a header (bill number, date,
 * warehouse, handling staff, memo) plus a grid of item lines. The constructor takes the parent
 * FormPAL and a bill number; an empty number means a new bill, otherwise the number is looked up
 * in FormMain.PAL.PALListDS and its row index is used for both the header row and
 * FormMain.PAL.PALDetail. The header must be saved before any item line can be added or changed,
 * so the detail buttons save it automatically first. Item lines are edited in FormInputPALDetail,
 * which calls back into AddDS, UpdateDS and SelectRow to refresh the grid's copy of the detail
 * data. When a new bill is abandoned on close, its saved header is deleted; when an edit is
 * abandoned, the bill is rebuilt from a snapshot taken on first activation.
 */
#region

using System;
using System.Data;
using System.Windows.Forms;
using ClassLibraryCommon;
using ClassLibraryOperation.PAL;
using ClassLibraryUserInfo;
using WindowsApplicationMain.Report.TALREFENReport.WinForm;
using WindowsApplicationMain.StaffInfo;
using WindowsApplicationMain.WarehouseInfo;

#endregion

namespace WindowsApplicationMain.PAL
{
    public partial class FormInputPAL : Form
    {
        /// <summary>
        /// Set by every header change handler and cleared after a successful save; FormClosing
        /// reads it to decide whether to ask before discarding.
        /// </summary>
        public bool DataModified;
        /// <summary>
        /// Bill number being worked on; empty until the header of a new bill is first inserted, and
        /// reset to empty by "save and new".
        /// </summary>
        public string OperatingPALID;
        /// <summary>
        /// Index of this bill in FormMain.PAL.PALListDS and FormMain.PAL.PALDetail; -1 while no
        /// record exists yet, in which case printing omits the detail lines.
        /// </summary>
        public int OperatingPALRow = -1;
        private readonly FormPAL ParentWindow;
        /// <summary>
        /// Either "新增" (new) or "修改" (modify), fixed on first activation; FormClosing chooses
        /// between deleting the abandoned bill and restoring the snapshot based on it.
        /// </summary>
        private string RunningMode = "";
        /// <summary>
        /// Set only by "save and close" just before Close, so FormClosing skips every discard
        /// prompt.
        /// </summary>
        private bool AllDataSaved;
        private string BackupMemo = "";
        /// <summary>
        /// Snapshot of the detail lines taken by BackupPAL; DetailModified compares against it and
        /// RestoreStore replays it.
        /// </summary>
        private ClassPALDetail BackupPALDetailItem = new ClassPALDetail();
        private DateTime BackupPALDate;
        private string BackupPALID = "";
        private string BackupStaff = "";
        private string BackupWarehouse = "";
        /// <summary>
        /// Value of column 0 (the in-bill sequence number) of the current row, captured when a
        /// column header is left-clicked so SetListFoucs can reselect the same item after sorting.
        /// </summary>
        private string CurrentKeyValue = "";
        /// <summary>
        /// Grid's own copy of the detail table; it is replaced by a fresh Copy of the master detail
        /// DataSet on every reload, so editing the grid data never touches the master directly.
        /// </summary>
        private DataSet DS = new DataSet();
        /// <summary>
        /// Makes the loading work in FormInputPAL_Activated run once, not every time the dialog
        /// regains focus.
        /// </summary>
        private bool FirstActive = true;
        /// <summary>
        /// Reentrancy guard: ResizeDataGridView changes column widths, which raises
        /// ColumnWidthChanged again; while this is true that handler does nothing.
        /// </summary>
        private bool Layoutting;
        /// <summary>
        /// Form-relative mouse position tracked by the buttons' MouseMove handlers and used to
        /// place labelKeyTip on hover.
        /// </summary>
        private int MouseX;
        private int MouseY;
        /// <summary>
        /// False whenever the header differs from what is stored; the detail buttons auto-save the
        /// header while it is false.
        /// </summary>
        private bool PALBaseInfoSaved = true;
        private FrmPALPrint frmPAL;

        public FormInputPAL(FormPAL SW, string PALID)
        {
            InitializeComponent();
            ParentWindow = SW;
            OperatingPALID = PALID;
        }

        /// <summary>
        /// Row lookup happens here, before Activated, because ShowPALBaseInfo, RefreshDetail and
        /// BackupPAL all index by OperatingPALRow.
        /// </summary>
        private void FormInputPAL_Load(object sender, EventArgs e)
        {
            // Applies ClassInterface's IME setting to every control on the form.
            ClassInterface.SetImeToHangul(Controls);
            // Lets the form see key presses before its controls, so FormInputPAL_KeyDown can turn
            // Enter into Tab anywhere on the dialog.
            KeyPreview = true;
            if (OperatingPALID != "")
            {
                OperatingPALRow = GetRowNumber(OperatingPALID);
            }
            // Raise the guard so the width changes made by ResizeDataGridView do not re-enter
            // dataGridView_ColumnWidthChanged.
            Layoutting = true;
            ClassInterface.ResizeDataGridView(ref dataGridView);
            Layoutting = false;
        }

        private void FormInputPAL_Activated(object sender, EventArgs e)
        {
            // Activated fires on every focus return; the flag limits the load-and-initialise
            // sequence to the first activation.
            if (FirstActive)
            {
                FirstActive = false;

                // Without the permission to choose a staff member, both the picker button and the
                // staff combo are locked, so the default staff set below stays.
                if (! FormMain.currentSelectStaffPermission)
                {
                    buttonManagementStaff.Enabled = false;
                    comboBoxStaff.Enabled = false;
                }

                // Repaints the form before the wait message and the blocking loads, so the dialog
                // is not left half drawn.
                Refresh();
                ClassWaitMessage MessageForm = new ClassWaitMessage("正在装载数据，请稍候......");
                MessageForm.Show();

                if (! FormMain.currentStaffModifyDatePermission) //  没有修改日期的权限
                {
                    dateTimePickerPALDate.Enabled = false;
                }

                // Buttons stay disabled while lists load so nothing can be clicked against
                // half-filled combos; they are re-enabled right after.
                EnableButtons(false);
                LoadWarehouseList();
                LoadStaffList();
                MessageForm.Hide();
                EnableButtons(true);

                // A non-empty bill number means an existing bill: the number cannot change, so the
                // ID box and its two helper buttons are locked.
                if (OperatingPALID != "") //  表示是修改盈亏单
                {
                    RunningMode = "修改";
                    Text = "修改盈亏单";
                    textBoxPALID.Enabled = false;
                    buttonCheckPALIDDup.Enabled = false;
                    buttonNewPALID.Enabled = false;
                    // ShowPALBaseInfo sets controls whose change handlers mark the data dirty, so
                    // BackupPAL runs afterwards and the flags below are reset after all three
                    // calls.
                    ShowPALBaseInfo();
                    RefreshDetail();
                    BackupPAL();
                    PALBaseInfoSaved = true;
                    DataModified = false;
                    // Saving is disabled until something changes; the change handlers and the
                    // detail buttons re-enable "save and close".
                    buttonSaveNew.Enabled = false;
                    buttonSaveClose.Enabled = false;

                    textBoxMemo.Focus();
                }
                else
                {
                    RunningMode = "新增";
                    // A new bill starts with a generated number; PALBaseInfoSaved is then forced
                    // false because no header exists in storage yet.
                    buttonNewPALID_Click(sender, e);
                    PALBaseInfoSaved = false;
                    //  店铺/仓库的处理+++++++++++开始
                    if (FormMain.Warehouse.RowCount ==
                        1) //  假设仓库列表中只有 db9999 - 我的店铺，因为数据库中不可能不存在这条记录
                    {
                        // With exactly one warehouse row, index 1 of the combo is chosen, so the
                        // combo must hold two items with the real warehouse second; with any other
                        // count index 0 is chosen and the user picks.
                        comboBoxWarehouse.SelectedIndex = 1;
                    }
                    else
                    {
                        comboBoxWarehouse.SelectedIndex = 0;
                    }
                    //  店铺/仓库的处理+++++++++++结束

                    ClassUserInfo currentUserInfo = new ClassUserInfo(FormMain.SystemParameter.UserInfoString);
                    // Default handling staff for a new bill is the logged-in user's staff name,
                    // read from the stored user info string.
                    comboBoxStaff.Text = currentUserInfo.StaffName;

                    comboBoxWarehouse.Focus();
                }
                // Setting the ID, warehouse and staff above fired change handlers that set
                // DataModified; clearing it here means an untouched new bill can close without a
                // prompt.
                DataModified = false;
            }
        }

        /// <summary>
        /// Requests the next bill number from FormMain.PAL while a wait message is shown; an empty
        /// result is treated as failure and the returned error text is displayed.
        /// </summary>
        private void buttonNewPALID_Click(object sender, EventArgs e)
        {
            string ErrorMessage = "";
            ClassWaitMessage MessageForm = new ClassWaitMessage("正在生成数据，请稍候......");
            MessageForm.Show();
            string StringOut = FormMain.PAL.GetNewPALID(ref ErrorMessage);
            MessageForm.Hide();
            textBoxPALID.Text = StringOut;
            if (textBoxPALID.Text == "")
            {
                MessageBox.Show(this, ErrorMessage, "自动生成盈亏单编号失败", MessageBoxButtons.OK,
                                MessageBoxIcon.Asterisk);
                textBoxPALID.Focus();
            }
        }

        /// <summary>
        /// Decides what to do with data still unsaved when the dialog closes; every path that sets
        /// e.Cancel keeps the dialog open.
        /// </summary>
        private void FormInputPAL_FormClosing(object sender, FormClosingEventArgs e)
        {
            // After "save and close" there is nothing to discard, so no prompt and no cleanup.
            if (! AllDataSaved)
            {
                string ErrorMessage = "";
                string CurrentPALID = textBoxPALID.Text.Trim();
                if (RunningMode == "新增")
                {
                    // Nothing was entered, no lines exist and no header was ever written, so there
                    // is nothing to clean up and the close proceeds silently.
                    if (! DataModified && (dataGridView.RowCount == 0) && ! PALBaseInfoSaved)
                    {
                        return;
                    }
                    if (MessageBox.Show(this, "是否真的放弃您刚才录入的所有数据？", "确认", MessageBoxButtons.YesNo,
                                        MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        // A header may already be in storage because the detail buttons auto-save
                        // it; in that case the whole bill is deleted through the parent window so
                        // no half-finished bill remains.
                        bool PALExist = PALBaseInfoExist(CurrentPALID, ref ErrorMessage);
                        // An empty message means the existence check succeeded; a non-empty one
                        // means it failed, and the close still proceeds after the warning because
                        // e.Cancel is not set.
                        if (ErrorMessage == "")
                        {
                            if (PALExist)
                            {
                                if (! ParentWindow.DeletePAL(CurrentPALID, ref ErrorMessage))
                                {
                                    ErrorMessage += "\n\n自动清除作废盈亏单失败，建议您使用删除盈亏单功能将该作废盈亏单手动删除。";
                                    MessageBox.Show(this, ErrorMessage, "自动清理作废盈亏单失败", MessageBoxButtons.OK,
                                                    MessageBoxIcon.Asterisk);
                                    return;
                                }
                            }
                        }
                        else
                        {
                            ErrorMessage += "\n\n自动清除作废盈亏单失败，建议您使用删除盈亏单功能将该作废盈亏单手动删除。";
                            MessageBox.Show(this, ErrorMessage, "自动清理作废盈亏单失败", MessageBoxButtons.OK,
                                            MessageBoxIcon.Asterisk);
                            return;
                        }
                    }
                    else
                    {
                        // Answering No to the discard question keeps the dialog open.
                        e.Cancel = true;
                        return;
                    }
                }
                else
                {
                    // In modify mode the close is silent only when neither the header flag nor the
                    // detail comparison with the snapshot shows a change.
                    if ((! DataModified) && (! DetailModified()))
                    {
                        return;
                    }
                    if (MessageBox.Show(this, "是否真的放弃您刚才修改的所有数据？", "确认", MessageBoxButtons.YesNo,
                                        MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        // Discarding an edit rebuilds the bill from the snapshot; if that fails
                        // the dialog stays open so the user can retry or save.
                        if (! RestoreStore(CurrentPALID, ref ErrorMessage))
                        {
                            MessageBox.Show(this, ErrorMessage, "恢复数据失败", MessageBoxButtons.OK,
                                            MessageBoxIcon.Asterisk);
                            e.Cancel = true;
                            return;
                        }
                        // Reselects the restored bill in the parent list, since RestoreStore
                        // deleted and re-added it.
                        ParentWindow.SelectRow(CurrentPALID);
                    }
                    else
                    {
                        e.Cancel = true;
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Enter moves focus to the next control like Tab; with KeyPreview on, this runs before the
        /// focused control sees the key.
        /// </summary>
        private void FormInputPAL_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                SendKeys.Send("{TAB}");
            }
        }

        /// <summary>
        /// Only the ID change re-enables "save and new"; the other header handlers enable just
        /// "save and close".
        /// </summary>
        private void textBoxPALID_TextChanged(object sender, EventArgs e)
        {
            DataModified = true;
            PALBaseInfoSaved = false;
            buttonSaveNew.Enabled = true;
            buttonSaveClose.Enabled = true;
        }

        private void dateTimePickerPALDate_ValueChanged(object sender, EventArgs e)
        {
            DataModified = true;
            PALBaseInfoSaved = false;
            buttonSaveClose.Enabled = true;
        }

        private void comboBoxWarehouse_SelectedIndexChanged(object sender, EventArgs e)
        {
            DataModified = true;
            PALBaseInfoSaved = false;
            buttonSaveClose.Enabled = true;
        }

        /// <summary>
        /// Choosing a staff entry from the list validates it at once through CheckStaff, which can
        /// add the name to the staff list.
        /// </summary>
        private void comboBoxStaff_SelectedIndexChanged(object sender, EventArgs e)
        {
            DataModified = true;
            PALBaseInfoSaved = false;
            CheckStaff();
            buttonSaveClose.Enabled = true;
        }

        private void comboBoxStaff_TextChanged(object sender, EventArgs e)
        {
            DataModified = true;
            PALBaseInfoSaved = false;
            buttonSaveClose.Enabled = true;
        }

        private void textBoxMemo_TextChanged(object sender, EventArgs e)
        {
            DataModified = true;
            PALBaseInfoSaved = false;
            buttonSaveClose.Enabled = true;
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Saves the header, then resets the dialog for another new bill; nothing is reset if
        /// validation or saving failed.
        /// </summary>
        private void buttonSaveNew_Click(object sender, EventArgs e)
        {
            bool SaveError = false;
            // True requests the warehouse check too, because this is a full save rather than an
            // auto-save before editing lines.
            string ErrorMessage = CheckData(true);
            if (ErrorMessage == "")
            {
                ClassWaitMessage MessageForm = new ClassWaitMessage("正在保存数据，请稍候......");
                MessageForm.Show();
                if (! SavePALBaseInfo(ref ErrorMessage))
                {
                    MessageForm.Hide();
                    SaveError = true;
                    MessageBox.Show(this, ErrorMessage + "错误代码：0508200301。保存盈亏单基本信息失败！\n", "保存盈亏单信息失败",
                                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                MessageForm.Hide();
            }
            else
            {
                SaveError = true;
                MessageBox.Show(this, ErrorMessage, "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            if (! SaveError)
            {
                // ClearInfo and the new number both fire change handlers, so the dirty flags are
                // cleared only after them.
                ClearInfo();
                OperatingPALID = "";
                OperatingPALRow = -1;
                buttonNewPALID_Click(sender, e);
                DataModified = false;
                PALBaseInfoSaved = false;
            }
        }

        /// <summary>
        /// Collects every problem into one message under a fixed heading and returns an empty
        /// string when nothing was added to that heading.
        /// </summary>
        private string CheckData(bool CheckWarehouse)
        {
            string ErrorMessage = "请检查以下项目：\n";
            string StringOut = "";
            // The bill number is only checked for a new bill; in modify mode it is locked and
            // already exists.
            if (OperatingPALID == "") //  表示是新增盈亏单
            {
                string CheckValue = textBoxPALID.Text.Trim();
                if (CheckValue != "")
                {
                    // Length limit is 20 characters; only a number within that limit is checked
                    // for duplicates.
                    if (ClassData.CheckStringLength(CheckValue, 20, "盈亏单编号", ref StringOut))
                    {
                        if (PALIDDuplicate(textBoxPALID.Text.Trim()))
                        {
                            ErrorMessage += "盈亏单编号 “" + textBoxPALID.Text.Trim() + "” 已经存在。\n";
                        }
                    }
                    else
                    {
                        // The length error is moved into the message and StringOut cleared, so the
                        // later StringOut check does not add it a second time.
                        ErrorMessage += StringOut;
                        StringOut = "";
                    }
                }
                else
                {
                    ErrorMessage += "“盈亏单编号”不能为空。\n";
                }
            }

            // Staff is limited to 20 characters and the memo to 200; any error text these checks
            // write into StringOut is appended below.
            ClassData.CheckStringLength(comboBoxStaff.Text.Trim(), 20, "经手人", ref StringOut);
            ClassData.CheckStringLength(textBoxMemo.Text, 200, "说明", ref StringOut);
            if (StringOut != "")
            {
                ErrorMessage += StringOut;
            }

            #region   检查店铺/仓库

            // Warehouse is checked only on full saves; the auto-save before adding or editing
            // lines passes false and accepts an empty warehouse.
            if (CheckWarehouse)
            {
                string WarehouseName = comboBoxWarehouse.Text.Trim();
                // Either placeholder text or an empty selection counts as no warehouse chosen.
                if ((WarehouseName == "- 请输入或者选择 -") || (WarehouseName == "- 请选择 -") ||
                    (WarehouseName == ""))
                {
                    ErrorMessage += "“店铺/仓库”不能为空。\n";
                }
            }

            #endregion

            if (ErrorMessage == "请检查以下项目：\n")
            {
                ErrorMessage = "";
            }
            return ErrorMessage;
        }

        /// <summary>
        /// Resets the dialog for the next bill after "save and new": first staff entry, blank
        /// number and an empty grid copy.
        /// </summary>
        private void ClearInfo()
        {
            comboBoxStaff.SelectedIndex = 0;
            textBoxPALID.Text = "";
            DS.Clear();
        }

        /// <summary>
        /// Returns true when the number exists in storage; if the check itself fails, the error is
        /// shown and false is returned, so the duplicate error is not added to CheckData's message.
        /// </summary>
        private bool PALIDDuplicate(string PALID)
        {
            string ErrorMessage = "";
            bool Exist = FormMain.PAL.PALIDExist(PALID, ref ErrorMessage);
            if (ErrorMessage != "")
            {
                Exist = false;
                ErrorMessage += "错误代码：0508200302。检查盈亏单编号失败。\n";
                MessageBox.Show(this, ErrorMessage, "检查盈亏单编号失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            return Exist;
        }

        /// <summary>
        /// Writes the header to storage, inserting it when the bill number is new and updating it
        /// otherwise; returns false with ErrorMessage set on any failure.
        /// </summary>
        private bool SavePALBaseInfo(ref string ErrorMessage)
        {
            bool ReturnValue = false;
            bool UpdateListSuccess = true;

            #region   通过“保存并新增”或者“保存并退出”①检查经手人是否在经手人列表中存在，②自动维护经手人列表+++++++++++++开始

            // The staff list is updated first so a newly typed staff name is added to it before
            // the bill refers to it; a failure here stops the save.
            if (! FormMain.Staff.UpdateList(ref comboBoxStaff, ref ErrorMessage))
            {
                ErrorMessage += "错误代码：0606281510。自动维护员工信息列表失败。\n";
                UpdateListSuccess = false;
            }

            #endregion

            string CurrentPALID = textBoxPALID.Text;

            if (UpdateListSuccess)
            {
                // Users who may not change dates get the server's current date and time written
                // over the picker just before saving.
                if (! FormMain.currentStaffModifyDatePermission)
                {
                    dateTimePickerPALDate.Value = FormMain.GetServerDateTime();
                }

                // The insert-or-update choice rests on whether the number is already stored; an
                // error from the check leaves ReturnValue false.
                bool PALExist = PALBaseInfoExist(CurrentPALID, ref ErrorMessage);
                if (ErrorMessage == "")
                {
                    if (! PALExist)
                    {
                        if (InsertPALBaseInfo(ref ErrorMessage))
                        {
                            ReturnValue = true;
                        }
                    }
                    else if (UpdatePALBaseInfo(ref ErrorMessage))
                    {
                        ReturnValue = true;
                    }
                }
            }

            // Only a successful save marks the header clean.
            if (ReturnValue)
            {
                DataModified = false;
                PALBaseInfoSaved = true;
            }
            return ReturnValue;
        }

        /// <summary>
        /// Thin wrapper over FormMain.PAL.PALIDExist; its boolean is meaningful only when
        /// ErrorMessage comes back empty.
        /// </summary>
        private bool PALBaseInfoExist(string PALID, ref string ErrorMessage)
        {
            return FormMain.PAL.PALIDExist(PALID, ref ErrorMessage);
        }

        private bool InsertPALBaseInfo(ref string ErrorMessage) //  返回值表示成功或失败
        {
            bool ReturnValue = false;
            string NewPALID = textBoxPALID.Text.Trim(); //  盈亏单编号 - 主键
            DateTime PALDate = dateTimePickerPALDate.Value; //  盈亏日期
            string Warehouse = "";
            // The "- 请选择 -" placeholder is stored as an empty warehouse.
            if (comboBoxWarehouse.Text.Trim() != "- 请选择 -")
            {
                Warehouse = comboBoxWarehouse.Text.Trim(); //  仓库
            }
            string Staff = comboBoxStaff.Text.Trim();
            // An empty staff or either placeholder is stored as " 未知经手人", with the same leading
            // space that comboBoxStaff_Leave writes into the combo.
            if ((Staff == "") || (Staff == "- 请选择 -") || (Staff == "- 请输入或选择 -"))
            {
                Staff = " 未知经手人";
            }
            string Memo = textBoxMemo.Text; //  说明

            if (FormMain.PAL.Add(NewPALID, PALDate, Warehouse, Staff, Memo, ref ErrorMessage))
            {
                // After a successful add, the parent list gains and selects the new row, and this
                // form switches to the stored bill: its number becomes OperatingPALID.
                ParentWindow.AddDS(NewPALID);
                ParentWindow.SelectRow(NewPALID);
                OperatingPALID = NewPALID;
                // Takes the last row of FormMain.PAL as the new bill's row, so this relies on
                // PAL.Add appending the record at the end; later detail calls index PALDetail with
                // it.
                OperatingPALRow = FormMain.PAL.RowCount - 1;
                ReturnValue = true;
            }
            return ReturnValue;
        }

        /// <summary>
        /// Same field rules as InsertPALBaseInfo, applied to an existing bill.
        /// </summary>
        private bool UpdatePALBaseInfo(ref string ErrorMessage) //  返回值表示成功或失败
        {
            bool ReturnValue = false;
            string NewPALID = textBoxPALID.Text.Trim(); //  盈亏单编号 - 主键
            DateTime PALDate = dateTimePickerPALDate.Value; //  盈亏日期
            string Warehouse = "";
            if (comboBoxWarehouse.Text.Trim() != "- 请选择 -")
            {
                Warehouse = comboBoxWarehouse.Text.Trim(); //  仓库
            }
            string Staff = comboBoxStaff.Text.Trim();
            if ((Staff == "") || (Staff == "- 请选择 -") || (Staff == "- 请输入或选择 -"))
            {
                Staff = " 未知经手人";
            }
            string Memo = textBoxMemo.Text; //  说明

            if (FormMain.PAL.Update(NewPALID, PALDate, Warehouse, Staff, Memo, ref ErrorMessage))
            {
                // The number is passed as both the old and the new key; the number box is locked
                // in modify mode and after the first line is added.
                ParentWindow.UpdateDS(NewPALID, NewPALID, PALDate, Warehouse, Staff, Memo);
                ParentWindow.SelectRow(NewPALID);
                ReturnValue = true;
            }
            return ReturnValue;
        }

        /// <summary>
        /// Validates everything, saves the header, and closes only on success; AllDataSaved is set
        /// before Close so FormClosing does not ask to discard.
        /// </summary>
        private void buttonSaveClose_Click(object sender, EventArgs e)
        {
            string ErrorMessage = CheckData(true);
            if (ErrorMessage == "")
            {
                ClassWaitMessage MessageForm = new ClassWaitMessage("正在保存数据，请稍候......");
                MessageForm.Show();
                if (SavePALBaseInfo(ref ErrorMessage))
                {
                    MessageForm.Hide();
                    AllDataSaved = true;
                    Close();
                }
                else
                {
                    MessageForm.Hide();
                    MessageBox.Show(this, ErrorMessage + "错误代码：0508200305。保存盈亏单信息失败。\n", "保存盈亏单信息失败",
                                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            else
            {
                MessageBox.Show(this, ErrorMessage, "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// Fills the header controls from row OperatingPALRow of the bill list; requires that index
        /// to be valid.
        /// </summary>
        private void ShowPALBaseInfo()
        {
            int Line = OperatingPALRow;
            textBoxPALID.Text = OperatingPALID;
            dateTimePickerPALDate.Value = DateTime.Parse(FormMain.PAL.PALListDS.Tables[0].Rows[Line]["日期"].ToString());
            string WarehouseName = FormMain.PAL.PALListDS.Tables[0].Rows[Line]["仓库"].ToString();
            // Stored names lack the leading space used in the combo items, so " 我的店铺" and " 未知经手人"
            // are restored with it before being put into the combos.
            if (WarehouseName == "我的店铺")
            {
                WarehouseName = " 我的店铺";
            }
            comboBoxWarehouse.Text = WarehouseName;
            string Staff = FormMain.PAL.PALListDS.Tables[0].Rows[Line]["经手人"].ToString();
            if (Staff == "未知经手人")
            {
                Staff = " 未知经手人";
            }
            comboBoxStaff.Text = Staff;
            textBoxMemo.Text = FormMain.PAL.PALListDS.Tables[0].Rows[Line]["说明"].ToString();
        }

        /// <summary>
        /// Reloads this bill's lines from storage and binds the grid to a fresh copy; shows an
        /// error and returns false if loading fails.
        /// </summary>
        private bool RefreshDetail()
        {
            bool Successful = true;
            string ErrorMessage = "";
            var LoadPALDetail = (ClassPALDetail) FormMain.PAL.PALDetail[OperatingPALRow];
            if (LoadPALDetail.Load(ref ErrorMessage))
            {
                DS.Clear();
                DS = LoadPALDetail.PALDetailListDS.Copy();
                // Off, so the grid shows only the designer's columns, each bound through its
                // DataPropertyName to a column of the detail table.
                dataGridView.AutoGenerateColumns = false;
                //  切记设置数据源时，下面大小写不能写错与数据表的绑定才能正常
                dataGridView.DataSource = DS;
                // DataMember must match the detail table's name for the binding to find it.
                dataGridView.DataMember = DS.Tables[0].TableName;
            }
            else
            {
                ErrorMessage += "错误代码：0508200306。装载盈亏单详细列表失败。\n";
                MessageBox.Show(this, ErrorMessage, "装载盈亏单详细列表失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                Successful = false;
            }
            return Successful;
        }

        /// <summary>
        /// Editing a line needs the header in storage, so an unsaved header is validated (without
        /// the warehouse check) and saved first; any failure shows one message and stops here.
        /// </summary>
        private void buttonModifyDetail_Click(object sender, EventArgs e)
        {
            bool MessageHasShowed = false;
            if (! PALBaseInfoSaved)
            {
                string ErrorMessage = CheckData(false);
                if (ErrorMessage == "")
                {
                    ClassWaitMessage MessageForm = new ClassWaitMessage("正在保存数据，请稍候......");
                    MessageForm.Show();
                    if (SavePALBaseInfo(ref ErrorMessage))
                    {
                        MessageForm.Hide();
                        PALBaseInfoSaved = true;
                    }
                    else
                    {
                        MessageForm.Hide();
                        MessageHasShowed = true;
                        MessageBox.Show(this,
                                        ErrorMessage + "错误代码：0508200307。在修改盈亏商品之前，系统需要自动保存盈亏单的基本信息。自动保存盈亏单基本信息失败。\n",
                                        "自动保存失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                }
                else
                {
                    MessageHasShowed = true;
                    MessageBox.Show(this,
                                    ErrorMessage +
                                    "在修改盈亏商品之前，系统需要自动保存盈亏单的基本信息。自动保存盈亏单基本信息失败。\n",
                                    "自动保存失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            if (! MessageHasShowed)
            {
                if (dataGridView.CurrentRow != null)
                {
                    // Column 0 holds the line's in-bill sequence number; the detail form receives
                    // it and the grid row index assumed to match it, e.g. sequence 3 gives 3 and
                    // 2.
                    int ItemNumber =
                        int.Parse(dataGridView[0, dataGridView.CurrentCellAddress.Y].Value.ToString());
                    var ModifyPALDetail = new FormInputPALDetail(this, OperatingPALID, OperatingPALRow,
                                                                 ItemNumber, ItemNumber - 1);
                    // The detail form is modal and calls back into UpdateDS and SelectRow on this
                    // form to refresh the grid.
                    ModifyPALDetail.ShowDialog(this);
                    buttonSaveClose.Enabled = true;
                }
                else
                {
                    MessageBox.Show(this, "请先选择需要修改的商品。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
        }

        /// <summary>
        /// Adding a line likewise needs a stored header; after an auto-save the grid is rebound and
        /// the number controls are locked, because the stored bill's number can no longer change
        /// here.
        /// </summary>
        private void buttonNewDetail_Click(object sender, EventArgs e)
        {
            bool MessageHasShowed = false;
            if (! PALBaseInfoSaved)
            {
                string ErrorMessage = CheckData(false);
                if (ErrorMessage == "")
                {
                    ClassWaitMessage MessageForm = new ClassWaitMessage("正在保存数据，请稍候......");
                    MessageForm.Show();
                    if (SavePALBaseInfo(ref ErrorMessage))
                    {
                        var newPALDetail = (ClassPALDetail) FormMain.PAL.PALDetail[OperatingPALRow];
                        if (RefreshDetail())
                        {
                            MessageForm.Hide();
                            PALBaseInfoSaved = true;
                            textBoxPALID.Enabled = false;
                            buttonCheckPALIDDup.Enabled = false;
                            buttonNewPALID.Enabled = false;
                            buttonSaveClose.Enabled = true;
                        }
                        else
                        {
                            MessageForm.Hide();
                            MessageHasShowed = true;
                        }
                    }
                    else
                    {
                        MessageForm.Hide();
                        MessageHasShowed = true;
                        ErrorMessage += "错误代码：0602131500。自动保存盈亏单基本信息失败。\n";
                        ErrorMessage += "在新增盈亏商品之前，系统需要自动保存盈亏单的基本信息。自动保存盈亏单基本信息失败。\n";
                        MessageBox.Show(this, ErrorMessage, "自动保存失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                }
                else
                {
                    MessageHasShowed = true;
                    ErrorMessage +=
                        "在新增盈亏商品之前，系统需要自动保存盈亏单的基本信息。自动保存盈亏单基本信息失败。\n";

                    MessageBox.Show(this, ErrorMessage, "自动保存失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            if (! MessageHasShowed)
            {
                var newPALDetail = (ClassPALDetail) FormMain.PAL.PALDetail[OperatingPALRow];
                // Passing -1 for both the sequence number and the row tells the detail form to add
                // a new line.
                var formNePALDetail = new FormInputPALDetail(this, OperatingPALID, OperatingPALRow, -1, -1);
                formNePALDetail.ShowDialog(this);
                buttonSaveClose.Enabled = true;
            }
        }

        /// <summary>
        /// Enables or disables all action buttons together; used to block clicks while the lists
        /// load.
        /// </summary>
        private void EnableButtons(bool State)
        {
            buttonCheckPALIDDup.Enabled = State;
            buttonNewPALID.Enabled = State;
            buttonNewDetail.Enabled = State;
            buttonModifyDetail.Enabled = State;
            buttonDeleteDetail.Enabled = State;
            buttonSaveNew.Enabled = State;
            buttonSaveClose.Enabled = State;
            buttonCancel.Enabled = State;
            buttonPrint.Enabled = State;
            buttonPrintPreview.Enabled = State;
        }

        private void LoadStaffList()
        {
            string ErrorMessage = "";
            if (FormMain.Staff.Load(ref ErrorMessage))
            {
                // Fills the staff combo from FormMain.Staff after a successful load; the second
                // argument is passed through to FillComboBox.
                FormMain.Staff.FillComboBox(ref comboBoxStaff, 1);
            }
            else
            {
                ErrorMessage += "错误代码：0508200309。装载员工信息列表失败。\n";
                MessageBox.Show(this, ErrorMessage, "装载员工信息列表失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// Called by the detail form after saving; Number is a sequence number, not a row index,
        /// and values of 0 or less select nothing.
        /// </summary>
        public void SelectRow(int Number) //  选中盈亏商品详细信息列表中指定的行
        {
            if (Number > 0)
            {
                for (int i = 0; i < dataGridView.RowCount; i++)
                {
                    if (int.Parse(dataGridView[0, i].Value.ToString()) == Number)
                    {
                        dataGridView.CurrentCell = dataGridView[0, i];
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Checks the typed number on demand: the 20-character limit first, then existence in
        /// storage, and moves focus to the ID box or the date accordingly.
        /// </summary>
        private void buttonCheckPALIDDup_Click(object sender, EventArgs e)
        {
            string ErrorMessage = "";
            string CheckValue = textBoxPALID.Text.Trim();
            if (CheckValue != "")
            {
                if (ClassData.CheckStringLength(CheckValue, 20, "盈亏单编号", ref ErrorMessage))
                {
                    bool Duplicate = FormMain.PAL.PALIDExist(CheckValue, ref ErrorMessage);
                    if (ErrorMessage == "")
                    {
                        if (Duplicate)
                        {
                            MessageBox.Show(this,
                                            "该盈亏单 “" + CheckValue + "” 已经存在，请重新输入一个盈亏单编号，或让系统自动生成一个盈亏单编号。",
                                            "盈亏单编号重复", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            textBoxPALID.SelectAll();
                            textBoxPALID.Focus();
                        }
                        else
                        {
                            MessageBox.Show(this, "该盈亏单编号 “" + CheckValue + "” 有效，您可以输入盈亏单的其它信息了。", "盈亏单编号有效",
                                            MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            dateTimePickerPALDate.Focus();
                        }
                    }
                    else
                    {
                        MessageBox.Show(this, ErrorMessage, "检查盈亏单编号是否重复失败", MessageBoxButtons.OK,
                                        MessageBoxIcon.Asterisk);
                        return;
                    }
                }
                else
                {
                    MessageBox.Show(this, ErrorMessage, "盈亏单编号无效", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    textBoxPALID.SelectAll();
                    textBoxPALID.Focus();
                }
            }
            else
            {
                MessageBox.Show(this, "“盈亏单编号”不能为空。", "盈亏单编号无效", MessageBoxButtons.OK,
                                MessageBoxIcon.Asterisk);
                textBoxPALID.Focus();
            }
        }

        /// <summary>
        /// Asks for confirmation naming the line's sequence number and item name (column 2), then
        /// deletes it from storage through DeleteDetail.
        /// </summary>
        private void buttonDeleteDetail_Click(object sender, EventArgs e)
        {
            if (dataGridView.CurrentRow != null)
            {
                int ItemNumber = int.Parse(
                    dataGridView[0, dataGridView.CurrentCellAddress.Y].Value.ToString());
                string ItemName = dataGridView[2, dataGridView.CurrentCellAddress.Y].Value.ToString();
                if (
                    MessageBox.Show(this,
                                    "是否删除第" + ItemNumber.ToString() + "行（商品为 “" + ItemName + "” ）盈亏信息？",
                                    "请确认删除", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    string ErrorMessage = "";
                    if (! DeleteDetail(ItemNumber, ref ErrorMessage))
                    {
                        MessageBox.Show(this, ErrorMessage, "删除失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return;
                    }
                    buttonSaveClose.Enabled = true;
                }
            }
            else
            {
                MessageBox.Show(this, "请先选择需要删除的商品。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// Deletes line Number from this bill's stored detail, then reloads the grid through
        /// DeleteDS and highlights the new current row.
        /// </summary>
        private bool DeleteDetail(int Number, ref string ErrorMessage)
        {
            bool ReturnValue = false;
            var DeletePALDetail = (ClassPALDetail) FormMain.PAL.PALDetail[OperatingPALRow];
            if (DeletePALDetail.Delete(Number, ref ErrorMessage))
            {
                DeleteDS(Number);
                // After DeleteDS rebinds, the current cell is where DeleteDS put it; selecting
                // that row keeps a visible highlight.
                int CurrentRowIndex = dataGridView.CurrentCellAddress.Y;
                if (CurrentRowIndex >= 0)
                {
                    dataGridView.Rows[CurrentRowIndex].Selected = true;
                }
                ReturnValue = true;
            }
            else
            {
                ErrorMessage += "错误代码：0508200312。删除盈亏单详细信息失败。\n";
            }
            return ReturnValue;
        }

        /// <summary>
        /// Reloads the warehouse list and refills the combo, for first activation and after the
        /// warehouse picker closes.
        /// </summary>
        private void LoadWarehouseList()
        {
            string ErrorMessage = "";
            if (FormMain.Warehouse.Load(ref ErrorMessage))
            {
                FormMain.Warehouse.FillComboBox(ref comboBoxWarehouse);
            }
            else
            {
                ErrorMessage += "错误代码：0508200315。装载店铺/仓库信息列表失败。\n";
                MessageBox.Show(this, ErrorMessage, "装载店铺/仓库信息列表失败", MessageBoxButtons.OK,
                                MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// Copies one stored line into the grid copy without a full reload: the line is found in
        /// the master table by a filter such as "单内序号=4" for Number 4, and no match adds nothing.
        /// </summary>
        public void AddDS(int Number)
        {
            DataRow[] FoundRows;
            string MySearchKey = "单内序号=" + Number.ToString();
            var LoadPALDetail = (ClassPALDetail) FormMain.PAL.PALDetail[OperatingPALRow];
            FoundRows = LoadPALDetail.PALDetailListDS.Tables[0].Select(MySearchKey);
            if (FoundRows.Length > 0)
            {
                DataRow Row = FoundRows[0];
                DS.Tables[0].ImportRow(Row);
            }
        }

        /// <summary>
        /// Reloads and rebinds the whole grid, then moves to row Number-1; if that row no longer
        /// exists, the last row, and an empty grid gets no current cell.
        /// </summary>
        public void UpdateDS(int Number)
        {
            string ErrorMessage = "";
            var LoadPALDetail = (ClassPALDetail) FormMain.PAL.PALDetail[OperatingPALRow];
            if (LoadPALDetail.Load(ref ErrorMessage))
            {
                DS.Clear();
                DS = LoadPALDetail.PALDetailListDS.Copy();
                dataGridView.DataSource = DS;
                dataGridView.DataMember = DS.Tables[0].TableName;
                if (Number <= dataGridView.RowCount)
                {
                    dataGridView.CurrentCell = dataGridView[0, Number - 1];
                }
                else if (dataGridView.RowCount > 0)
                {
                    dataGridView.CurrentCell = dataGridView[0, dataGridView.RowCount - 1];
                }
            }
        }

        /// <summary>
        /// Same reload-and-reposition as UpdateDS, used after a delete; the cursor lands on the row
        /// that took the deleted line's place.
        /// </summary>
        public void DeleteDS(int Number)
        {
            string ErrorMessage = "";
            var LoadPALDetail = (ClassPALDetail) FormMain.PAL.PALDetail[OperatingPALRow];
            if (LoadPALDetail.Load(ref ErrorMessage))
            {
                DS.Clear();
                DS = LoadPALDetail.PALDetailListDS.Copy();
                dataGridView.DataSource = DS;
                dataGridView.DataMember = DS.Tables[0].TableName;
                if (Number <= dataGridView.RowCount)
                {
                    dataGridView.CurrentCell = dataGridView[0, Number - 1];
                }
                else if (dataGridView.RowCount > 0)
                {
                    dataGridView.CurrentCell = dataGridView[0, dataGridView.RowCount - 1];
                }
            }
        }

        /// <summary>
        /// Lets ResizeDataGridView refit the columns after a user drag, guarded so its own width
        /// changes do not recurse.
        /// </summary>
        private void dataGridView_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            if (! Layoutting)
            {
                Layoutting = true;
                ClassInterface.ResizeDataGridView(ref dataGridView);
                Layoutting = false;
            }
        }

        /// <summary>
        /// Finds the bill's row in the bill list by a case-insensitive compare of the bill number;
        /// returns -1 and shows a message when it is absent.
        /// </summary>
        private int GetRowNumber(string PALID)
        {
            bool Find = false;
            var ReturnValue = -1;
            for (int i = 0; i < FormMain.PAL.PALListDS.Tables[0].Rows.Count; i++)
            {
                if (PALID.ToUpper() == FormMain.PAL.PALListDS.Tables[0].Rows[i]["盈亏单编号"].ToString().ToUpper())
                {
                    ReturnValue = i;
                    Find = true;
                    break;
                }
            }
            if (! Find)
            {
                MessageBox.Show(this, "准备盈亏单基本信息失败，请将此问题向管理员汇报。", "准备数据失败",
                                MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            return ReturnValue;
        }

        /// <summary>
        /// The staff picker opens only if the main menu's staff item is enabled; afterwards the
        /// list is reloaded and the name picked there (FormMain.ChoosedStaffName) is selected.
        /// </summary>
        private void buttonManagementStaff_Click(object sender, EventArgs e)
        {
            if (FormMain.MenuStaffInfo.Enabled)
            {
                var StaffF = new FormStaffInfo("选择") {MinimizeBox = false, WindowState = FormWindowState.Normal};
                StaffF.StartPosition = FormStartPosition.CenterScreen;
                StaffF.ShowDialog(this);
                LoadStaffList();
                ShowStaffInList(FormMain.ChoosedStaffName);
            }
            else
            {
                MessageBox.Show(this, "您没有使用员工基本信息管理功能的权限。", "权限不足", MessageBoxButtons.OK,
                                MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// Selects the first combo item matching the name after trimming and upper-casing both; no
        /// match leaves the selection as it was.
        /// </summary>
        private void ShowStaffInList(string StaffName)
        {
            for (int i = 0; i < comboBoxStaff.Items.Count; i++)
            {
                if (comboBoxStaff.Items[i].ToString().Trim().ToUpper() == StaffName.Trim().ToUpper())
                {
                    comboBoxStaff.SelectedIndex = i;
                    return;
                }
            }
        }

        /// <summary>
        /// FormChooseMode sets FormMain.ChoosedWarehouseMode; it is cleared first so an empty value
        /// afterwards means nothing was chosen and no picker opens.
        /// </summary>
        private void buttonManagementWarehouse_Click(object sender, EventArgs e)
        {
            FormMain.ChoosedWarehouseMode = "";
            //  这个菜单有点特殊，如果没有权限，则不弹出窗口
            var ChooseWMode = new FormChooseMode();
            ChooseWMode.ShowDialog(this);
            if (FormMain.ChoosedWarehouseMode != "")
            {
                var WarehouseF = new FormWarehouseInfo(FormMain.ChoosedWarehouseMode, "选择") {
                    MinimizeBox = false, WindowState = FormWindowState.Normal
                };
                WarehouseF.StartPosition = FormStartPosition.CenterScreen;
                WarehouseF.ShowDialog(this);
                LoadWarehouseList();
                ShowWarehouseInList(FormMain.ChoosedWarehouseName);
            }
        }

        /// <summary>
        /// Trimmed, case-insensitive match like ShowStaffInList; no match leaves the selection.
        /// </summary>
        private void ShowWarehouseInList(string WarehouseName)
        {
            for (int i = 0; i < comboBoxWarehouse.Items.Count; i++)
            {
                if (comboBoxWarehouse.Items[i].ToString().Trim().ToUpper() == WarehouseName.Trim().ToUpper())
                {
                    comboBoxWarehouse.SelectedIndex = i;
                    return;
                }
            }
        }

        /// <summary>
        /// Compares the stored detail lines with the snapshot: a different row count is a change,
        /// otherwise every cell is compared as a string and the first difference ends the scan.
        /// </summary>
        private bool DetailModified()
        {
            bool ReturnValue = false;
            var CurrentPALDetail = (ClassPALDetail) FormMain.PAL.PALDetail[OperatingPALRow];
            if (BackupPALDetailItem.RowCount == CurrentPALDetail.RowCount)
            {
                for (int i = 0; i < BackupPALDetailItem.RowCount; i++)
                {
                    for (int j = 0; j < BackupPALDetailItem.PALDetailListDS.Tables[0].Columns.Count; j++)
                    {
                        if (
                            BackupPALDetailItem.PALDetailListDS.Tables[0].Rows[i][j].ToString() !=
                            CurrentPALDetail.PALDetailListDS.Tables[0].Rows[i][j].ToString())
                        {
                            ReturnValue = true;
                            break;
                        }
                    }
                    if (ReturnValue)
                    {
                        break;
                    }
                }
            }
            else
            {
                ReturnValue = true;
            }
            return ReturnValue;
        }

        /// <summary>
        /// Undoes an edit by deleting the bill and recreating it from the snapshot: each snapshot
        /// line is added back with its original fields, then the header with the backed-up values;
        /// the first failing step stops it with false.
        /// </summary>
        private bool RestoreStore(string PALID, ref string ErrorMessage)
        {
            bool Result = true;
            var CurrentPALDetail = (ClassPALDetail) FormMain.PAL.PALDetail[OperatingPALRow];
            if (ParentWindow.DeletePAL(PALID, ref ErrorMessage))
            {
                for (int i = 0; i < BackupPALDetailItem.PALDetailListDS.Tables[0].Rows.Count; i++)
                {
                    // Sequence and quantities are parsed from the snapshot's text, so each row
                    // must hold a valid integer and decimals in those columns.
                    int ItemNO = int.Parse(BackupPALDetailItem.PALDetailListDS.Tables[0].Rows[i]["单内序号"].ToString());
                    string Type = BackupPALDetailItem.PALDetailListDS.Tables[0].Rows[i]["盈亏种类"].ToString();
                    string GID =
                        BackupPALDetailItem.PALDetailListDS.Tables[0].Rows[i]["商品内码"].ToString();
                    string MerchandiseName = BackupPALDetailItem.PALDetailListDS.Tables[0].Rows[i]["商品名称"].ToString();
                    string Unit =
                        BackupPALDetailItem.PALDetailListDS.Tables[0].Rows[i]["计量单位"].ToString();
                    decimal AddQty = decimal.Parse(
                        BackupPALDetailItem.PALDetailListDS.Tables[0].Rows[i]["报盈数量"].ToString());
                    decimal DecQty = decimal.Parse(
                        BackupPALDetailItem.PALDetailListDS.Tables[0].Rows[i]["报亏数量"].ToString());
                    string Reason =
                        BackupPALDetailItem.PALDetailListDS.Tables[0].Rows[i]["盈亏原因"].ToString();
                    if (! CurrentPALDetail.Add(ItemNO, Type, GID, MerchandiseName, Unit, AddQty, DecQty, Reason,
                                               ref ErrorMessage))
                    {
                        Result = false;
                        break;
                    }
                }
                if (Result)
                {
                    string PALID2 = BackupPALID;
                    string Warehouse2 = BackupWarehouse;
                    DateTime PALDate2 = BackupPALDate;
                    string Staff2 = BackupStaff;
                    string Memo2 = BackupMemo;
                    // The header is re-added only when every line was restored; the parent list
                    // then gains and selects it again.
                    if (FormMain.PAL.Add(PALID2, PALDate2, Warehouse2, Staff2, Memo2, ref ErrorMessage))
                    {
                        ParentWindow.AddDS(PALID2);
                        ParentWindow.SelectRow(PALID2);
                    }
                    else
                    {
                        Result = false;
                    }
                }
            }
            else
            {
                ErrorMessage += "错误代码：0512121635。清除临时数据失败。\n";
                Result = false;
            }
            return Result;
        }

        /// <summary>
        /// Snapshot taken once on first activation of an existing bill; the detail table is copied
        /// so later edits to the stored detail do not change it.
        /// </summary>
        private void BackupPAL()
        {
            BackupPALID = OperatingPALID;
            BackupPALDate = DateTime.Parse(FormMain.PAL.PALListDS.Tables[0].Rows[OperatingPALRow]["日期"].ToString());
            BackupWarehouse = FormMain.PAL.PALListDS.Tables[0].Rows[OperatingPALRow]["仓库"].ToString();
            BackupStaff = FormMain.PAL.PALListDS.Tables[0].Rows[OperatingPALRow]["经手人"].ToString();
            BackupMemo = FormMain.PAL.PALListDS.Tables[0].Rows[OperatingPALRow]["说明"].ToString();
            var CurrentPALDetail = (ClassPALDetail) FormMain.PAL.PALDetail[OperatingPALRow];
            BackupPALDetailItem.RowCount = CurrentPALDetail.RowCount;
            BackupPALDetailItem.PALDetailListDS = CurrentPALDetail.PALDetailListDS.Copy();
        }

        private void 新增进货商品ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            buttonNewDetail_Click(sender, e);
        }

        private void 修改进货商品ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            buttonModifyDetail_Click(sender, e);
        }

        private void 删除进货商品ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            buttonDeleteDetail_Click(sender, e);
        }

        private void dataGridView_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
        }

        /// <summary>
        /// Double-clicking a data row opens it for editing; header clicks give RowIndex -1 and are
        /// ignored.
        /// </summary>
        private void dataGridView_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0)
            {
                buttonModifyDetail_Click(sender, e);
            }
        }

        /// <summary>
        /// Insert adds, Delete removes and Enter edits the current line; Enter is marked handled so
        /// the grid does not also move to the next row.
        /// </summary>
        private void dataGridView_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Insert)
            {
                buttonNewDetail_Click(sender, e);
            }
            else if (e.KeyCode == Keys.Delete)
            {
                buttonDeleteDetail_Click(sender, e);
            }
            else if (e.KeyCode == Keys.Return)
            {
                e.Handled = true;
                buttonModifyDetail_Click(sender, e);
            }
        }

        /// <summary>
        /// Right-click sets up the context menu: on a row it shows the modify and delete entries
        /// (items 1 and 2) and makes that row current; off rows they are hidden so only "add"
        /// remains.
        /// </summary>
        private void dataGridView_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                dataGridView.Focus();
                DataGridView.HitTestInfo hitTestInfo = dataGridView.HitTest(e.X, e.Y);
                if (hitTestInfo.RowIndex >= 0)
                {
                    contextMenuStrip.Items[1].Visible = true;
                    contextMenuStrip.Items[2].Visible = true;
                    if (! dataGridView.Rows[hitTestInfo.RowIndex].Selected)
                    {
                        dataGridView.CurrentCell = dataGridView[0, hitTestInfo.RowIndex];
                    }
                }
                else
                {
                    contextMenuStrip.Items[1].Visible = false;
                    contextMenuStrip.Items[2].Visible = false;
                }
            }
            else if (e.Button == MouseButtons.Left)
            {
                // A left click on a column header records the current row's sequence number before
                // the grid sorts, so dataGridView_Sorted can return to the same line.
                DataGridView.HitTestInfo hitTestInfo = dataGridView.HitTest(e.X, e.Y);
                if ((hitTestInfo.Type == DataGridViewHitTestType.ColumnHeader) && (dataGridView.CurrentRow != null))
                {
                    CurrentKeyValue = dataGridView[0, dataGridView.CurrentCellAddress.Y].Value.ToString();
                }
            }
        }

        /// <summary>
        /// Validates the typed staff name (at most 20 characters) and lets FormMain.Staff add it to
        /// the list; on failure the text is selected and focus returned to the combo.
        /// </summary>
        private void CheckStaff()
        {
            string ErrorMessage = "";
            string ValueNew = comboBoxStaff.Text.Trim();
            if (ClassData.CheckStringLength(ValueNew, 20, "经手人", ref ErrorMessage))
            {
                if (! FormMain.Staff.UpdateList(ref comboBoxStaff, ref ErrorMessage))
                {
                    // One specific cancellation text in the error gets its own prompt asking for a
                    // different name instead of the raw error.
                    if (ErrorMessage.IndexOf("用户取消恢复操作") > -1)
                    {
                        MessageBox.Show("请您给这个经手人重新起名，以避免与以前的那个经手人重名。", "提示信息",
                                        MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                    else
                    {
                        MessageBox.Show(ErrorMessage, "自动维护经手人列表失败", MessageBoxButtons.OK,
                                        MessageBoxIcon.Asterisk);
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

        private void comboBoxStaff_Leave(object sender, EventArgs e)
        {
            string StringOut = comboBoxStaff.Text.Trim();
            // A blank or placeholder staff is replaced by " 未知经手人", with the leading space that
            // the save code and ShowPALBaseInfo also use.
            if ((StringOut == "") || (StringOut == "- 请选择 -") || (StringOut == "- 请输入或选择 -"))
            {
                comboBoxStaff.Text = " 未知经手人";
            }
            // Leaving the combo to press Cancel skips validation, so no dialog pops up on the way
            // out.
            if (ActiveControl != buttonCancel)
            {
                CheckStaff();
            }
        }

        private void dataGridView_Sorted(object sender, EventArgs e)
        {
            SetListFoucs();
        }

        /// <summary>
        /// Finds the row whose column 0 equals the key recorded before sorting and makes it
        /// current; no match leaves the grid as sorted.
        /// </summary>
        private void SetListFoucs()
        {
            for (int i = 0; i < dataGridView.RowCount; i++)
            {
                if (dataGridView[0, i].Value.ToString() == CurrentKeyValue)
                {
                    dataGridView.CurrentCell = dataGridView[0, i];
                    break;
                }
            }
        }

        private void 新增盈亏商品ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            buttonNewDetail_Click(sender, e);
        }

        private void 修改盈亏商品ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            buttonModifyDetail_Click(sender, e);
        }

        private void 删除盈亏商品ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            buttonDeleteDetail_Click(sender, e);
        }

        /// <summary>
        /// Builds the report form with the current values and prints it directly, in the bill mode
        /// from the system parameters.
        /// </summary>
        private void buttonPrint_Click(object sender, EventArgs e)
        {
            generateFrmPAL();
            var print = new PrintReport();
            print.printReport(frmPAL.reportViewer.LocalReport, FormMain.SystemParameter.BillMode);
        }

        private void buttonPrintPreview_Click(object sender, EventArgs e)
        {
            generateFrmPAL();
            frmPAL.ShowDialog();
        }

        /// <summary>
        /// Builds the ten report parameters from the controls and system settings, with
        /// placeholders turned into defaults, then creates the report form with the stored lines
        /// when this bill has a row, otherwise with parameters only.
        /// </summary>
        private void generateFrmPAL()
        {
            var parameters = new Microsoft.Reporting.WinForms.ReportParameter[10];
            //  开单信息
            parameters[0] = new Microsoft.Reporting.WinForms.ReportParameter("商户名", FormMain.SystemParameter.CompanyName);
            parameters[1] = new Microsoft.Reporting.WinForms.ReportParameter("单号", textBoxPALID.Text.Trim());
            parameters[2] = new Microsoft.Reporting.WinForms.ReportParameter("开单日期",
                                                                             dateTimePickerPALDate.Value.ToShortDateString());
            // The warehouse placeholder prints as "未知店铺"; any other combo text is printed as
            // shown.
            if (comboBoxWarehouse.Text.Trim() == "- 请选择 -")
            {
                parameters[3] = new Microsoft.Reporting.WinForms.ReportParameter("仓库", "未知店铺");
            }
            else
            {
                parameters[3] = new Microsoft.Reporting.WinForms.ReportParameter("仓库", comboBoxWarehouse.Text.Trim());
            }
            parameters[4] = new Microsoft.Reporting.WinForms.ReportParameter("打印日期", DateTime.Now.ToShortDateString());
            //  其他信息
            parameters[5] = new Microsoft.Reporting.WinForms.ReportParameter("说明", textBoxMemo.Text.Trim());
            parameters[6] = new Microsoft.Reporting.WinForms.ReportParameter("电话", FormMain.SystemParameter.CompanyTel);
            parameters[7] = new Microsoft.Reporting.WinForms.ReportParameter("地址", FormMain.SystemParameter.CompanyAddress);
            //  人员信息
            var user = new ClassUserInfo(FormMain.SystemParameter.UserInfoString);
            parameters[8] =
                new Microsoft.Reporting.WinForms.ReportParameter("制单人", user.StaffName);
            // Only the "- 请输入或选择 -" placeholder is replaced by "未知经手人"; other staff text is
            // printed as shown.
            if (comboBoxStaff.Text.Trim() == "- 请输入或选择 -")
            {
                parameters[9] = new Microsoft.Reporting.WinForms.ReportParameter("经手人", "未知经手人");
            }
            else
            {
                parameters[9] = new Microsoft.Reporting.WinForms.ReportParameter("经手人", comboBoxStaff.Text.Trim());
            }
            if (OperatingPALRow >= 0)
            {
                var PALD = (ClassPALDetail) FormMain.PAL.PALDetail[OperatingPALRow];
                frmPAL =
                    new FrmPALPrint(parameters, PALD.PALDetailListDS);
            }
            else
            {
                frmPAL = new FrmPALPrint(parameters);
            }
        }

        #region   “检查是否重复”按钮的鼠标事件+++++++++++++++

        /// <summary>
        /// Shows the shortcut tip 20 pixels right of and below the last tracked mouse position.
        /// </summary>
        private void buttonCheckPALIDDup_MouseHover(object sender, EventArgs e)
        {
            labelKeyTip.Left = MouseX + 20;
            labelKeyTip.Top = MouseY + 20;
            labelKeyTip.Text = "Alt+V";
            labelKeyTip.Show();
        }

        private void buttonCheckPALIDDup_MouseLeave(object sender, EventArgs e)
        {
            labelKeyTip.Hide();
        }

        /// <summary>
        /// Converts the mouse position to form coordinates: the button's offset inside the group
        /// box plus the box's top; e.g. a point (10,5) on this button at (162,21) in a box at top
        /// 26 gives (172,52).
        /// </summary>
        private void buttonCheckPALIDDup_MouseMove(object sender, MouseEventArgs e)
        {
            MouseX = e.X + buttonCheckPALIDDup.Left;
            MouseY = e.Y + buttonCheckPALIDDup.Top + groupBoxBaseInfo.Top;
        }

        #endregion

        #region   “自动生成一个盈亏单编码”按钮的鼠标事件+++++++++++++++

        private void buttonNewPALID_MouseHover(object sender, EventArgs e)
        {
            labelKeyTip.Left = MouseX + 20;
            labelKeyTip.Top = MouseY + 20;
            labelKeyTip.Text = "Alt+A";
            labelKeyTip.Show();
        }

        private void buttonNewPALID_MouseLeave(object sender, EventArgs e)
        {
            labelKeyTip.Hide();
        }

        /// <summary>
        /// Same conversion for the auto-number button at (271,21): a point (10,5) gives (281,52),
        /// so the tip appears at (301,72).
        /// </summary>
        private void buttonNewPALID_MouseMove(object sender, MouseEventArgs e)
        {
            MouseX = e.X + buttonNewPALID.Left;
            MouseY = e.Y + buttonNewPALID.Top + groupBoxBaseInfo.Top;
        }

        #endregion

        #region   “新增盈亏商品”按钮的鼠标事件+++++++++++++++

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

        /// <summary>
        /// The detail buttons sit in groupBoxDetailInfo, so that box's top is added; a point (10,5)
        /// on this button at (189,239) in a box at top 114 gives (199,358).
        /// </summary>
        private void buttonNewDetail_MouseMove(object sender, MouseEventArgs e)
        {
            MouseX = e.X + buttonNewDetail.Left;
            MouseY = e.Y + buttonNewDetail.Top + groupBoxDetailInfo.Top;
        }

        #endregion

        #region   “修改盈亏商品”按钮的鼠标事件+++++++++++++++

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

        /// <summary>
        /// Same conversion for the modify button at (324,239) in the detail box.
        /// </summary>
        private void buttonModifyDetail_MouseMove(object sender, MouseEventArgs e)
        {
            MouseX = e.X + buttonModifyDetail.Left;
            MouseY = e.Y + buttonModifyDetail.Top + groupBoxDetailInfo.Top;
        }

        #endregion

        #region   “删除盈亏商品”按钮的鼠标事件+++++++++++++++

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

        /// <summary>
        /// Same conversion for the delete button at (459,239) in the detail box.
        /// </summary>
        private void buttonDeleteDetail_MouseMove(object sender, MouseEventArgs e)
        {
            MouseX = e.X + buttonDeleteDetail.Left;
            MouseY = e.Y + buttonDeleteDetail.Top + groupBoxDetailInfo.Top;
        }

        #endregion

        #region   “打印”按钮的鼠标事件+++++++++++++++

        private void buttonPrint_MouseHover(object sender, EventArgs e)
        {
            labelKeyTip.Left = MouseX + 20;
            // For the bottom-row buttons the tip is placed level with the mouse instead of 20
            // pixels below it.
            labelKeyTip.Top = MouseY;
            labelKeyTip.Text = "Alt+P";
            labelKeyTip.Show();
        }

        private void buttonPrint_MouseLeave(object sender, EventArgs e)
        {
            labelKeyTip.Hide();
        }

        /// <summary>
        /// Bottom-row buttons sit directly on the form, so no group box offset is added; a point
        /// (10,5) on this button at (9,402) gives (19,407).
        /// </summary>
        private void buttonPrint_MouseMove(object sender, MouseEventArgs e)
        {
            MouseX = e.X + buttonPrint.Left;
            MouseY = e.Y + buttonPrint.Top;
        }

        #endregion

        #region   “打印预览”按钮的鼠标事件+++++++++++++++

        private void buttonPrintPreview_MouseHover(object sender, EventArgs e)
        {
            labelKeyTip.Left = MouseX + 20;
            labelKeyTip.Top = MouseY;
            labelKeyTip.Text = "Alt+W";
            labelKeyTip.Show();
        }

        private void buttonPrintPreview_MouseLeave(object sender, EventArgs e)
        {
            labelKeyTip.Hide();
        }

        /// <summary>
        /// Same form-level conversion for the preview button at (168,402).
        /// </summary>
        private void buttonPrintPreview_MouseMove(object sender, MouseEventArgs e)
        {
            MouseX = e.X + buttonPrintPreview.Left;
            MouseY = e.Y + buttonPrintPreview.Top;
        }

        #endregion

        #region   “保存并新增”按钮的鼠标事件+++++++++++++++

        private void buttonSaveNew_MouseHover(object sender, EventArgs e)
        {
            labelKeyTip.Left = MouseX + 20;
            labelKeyTip.Top = MouseY;
            labelKeyTip.Text = "Alt+S";
            labelKeyTip.Show();
        }

        private void buttonSaveNew_MouseLeave(object sender, EventArgs e)
        {
            labelKeyTip.Hide();
        }

        /// <summary>
        /// Same form-level conversion for the "save and new" button at (327,402).
        /// </summary>
        private void buttonSaveNew_MouseMove(object sender, MouseEventArgs e)
        {
            MouseX = e.X + buttonSaveNew.Left;
            MouseY = e.Y + buttonSaveNew.Top;
        }

        #endregion

        #region   “保存并退出”按钮的鼠标事件+++++++++++++++

        private void buttonSaveClose_MouseHover(object sender, EventArgs e)
        {
            labelKeyTip.Left = MouseX + 20;
            labelKeyTip.Top = MouseY;
            labelKeyTip.Text = "Alt+Q";
            labelKeyTip.Show();
        }

        private void buttonSaveClose_MouseLeave(object sender, EventArgs e)
        {
            labelKeyTip.Hide();
        }

        /// <summary>
        /// Same form-level conversion for the "save and close" button at (486,402).
        /// </summary>
        private void buttonSaveClose_MouseMove(object sender, MouseEventArgs e)
        {
            MouseX = e.X + buttonSaveClose.Left;
            MouseY = e.Y + buttonSaveClose.Top;
        }

        #endregion

        #region   “取消”按钮的鼠标事件+++++++++++++++

        private void buttonCancel_MouseHover(object sender, EventArgs e)
        {
            labelKeyTip.Left = MouseX + 20;
            labelKeyTip.Top = MouseY;
            labelKeyTip.Text = "Alt+C";
            labelKeyTip.Show();
        }

        private void buttonCancel_MouseLeave(object sender, EventArgs e)
        {
            labelKeyTip.Hide();
        }

        /// <summary>
        /// Same form-level conversion for the Cancel button at (645,402).
        /// </summary>
        private void buttonCancel_MouseMove(object sender, MouseEventArgs e)
        {
            MouseX = e.X + buttonCancel.Left;
            MouseY = e.Y + buttonCancel.Top;
        }

        #endregion
    }
}
