/*
 * Runs a modal window that creates a purchase or return slip, or edits an existing one, against
 * the shared FormMain.Stock list and its per-slip detail objects. On first activation it loads the
 * staff, supplier and account lists and picks new or modify mode from OperatingStockID.
 * OperatingStockRow then indexes both FormMain.Stock.StockListDS and FormMain.Stock.StockDetail.
 * Base fields are written through SaveStockBaseInfo, which each detail action calls first while
 * StockBaseInfoSaved is false; detail lines are edited in FormInputStockDetail and mirrored in a
 * local DataSet copy bound to the grid. Closing deletes an abandoned new slip, or rebuilds an
 * edited one from the backup taken when the window opened.
 */
#region "引用"

using Microsoft.Reporting.WinForms;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

// 程序编号：020309
// 程序名称：进货单的新增和修改
// 程序功能：实现对进货单的新增和修改

#endregion "引用"

namespace WindowsApplicationMain.Stock
{
    /// <summary>
    /// 进货单的新增和修改界面类
    /// </summary>
    public class FormInputStock : Form
    {
        #region "窗口级变量"

        /// <summary>
        /// Every change handler of a base field sets this, and a successful SaveStockBaseInfo or
        /// the reset for a fresh slip clears it. FormInputStock_FormClosing reads it to decide
        /// whether to ask before discarding. It is public, so code holding this window can read or
        /// set it too.
        /// </summary>
        public bool DataModified = false;                               // 表示是否修改过数据，以便窗口关闭时判断是否提示保存数据
        /// <summary>
        /// Set only by buttonSaveClose_Click just before Close. FormInputStock_FormClosing then
        /// skips all of its discard prompts and its cleanup for that close.
        /// </summary>
        private bool AllDataSaved = false;                              // 表示是否已经保存过数据，以便窗口关闭时判断是否提示保存数据
        /// <summary>
        /// Empty means the slip is not stored yet. InsertStockBaseInfo sets it to the stored
        /// number, and buttonSaveNew_Click empties it again for the next slip. CheckData runs the
        /// duplicate-number check only while it is empty, because a stored slip would otherwise
        /// find itself.
        /// </summary>
        public string OperatingStockID = "";                            // 表示正在操作的进货单的编号

        /// <summary>
        /// 进货单打印预览窗口
        /// </summary>
        private WindowsApplicationMain.Report.WinForm.FrmJHDReportPrint frmJHDReportPreview = null;

        /// <summary>
        /// 打印工具。
        /// </summary>
        private ClassLibraryCommon.PrintReport printJHD;

        /// <summary>
        /// One index serves both FormMain.Stock.StockListDS.Tables[0] rows and
        /// FormMain.Stock.StockDetail entries. It stays -1 until the slip is found in that list.
        /// </summary>
        public int OperatingStockRow = -1;                              // 表示正在操作的进货单在进货单列表中的行号

        /// <summary>
        /// The Backup fields are filled once by BackupStock, in modify mode only, from the slip's
        /// row in FormMain.Stock.StockListDS. RestoreStock reads them back when the user discards
        /// an edit on closing.
        /// </summary>
        private string BackupStockID = "";                              // 备份的进货单编号
        private string BackupVendor = "";                               // 备份的供货商
        private DateTime BackupStockDate = DateTime.Now;                // 备份的进货日期
        private string BackupAccount = "";                              // 备份的货款支出账户
        private string BackupStaff = "";                                // 备份的经手人
        private string BackupMemo = "";                                 // 备份的备注

        /// <summary>
        /// These two keep the stored signed values, not the absolute values the boxes show. For a
        /// return stored with a total of -50, BackupMoney is -50, and RestoreStock passes that to
        /// Stock.Add unchanged.
        /// </summary>
        private decimal BackupMoney = 0;                                // 备份的总金额
        private decimal BackupPaiedMoney = 0;                           // 备份的已付金额

        /// <summary>
        /// 备份的进货单详细信息
        /// </summary>
        private ClassLibraryOperation.Stock.ClassStockDetail BackupStockDetailItem = new ClassLibraryOperation.Stock.ClassStockDetail();

        /// <summary>
        /// 表示是否已经第一次激活过窗口
        /// </summary>
        private bool FirstActive = true;

        /// <summary>
        /// 表示进货单基本信息是否已经保存过
        /// </summary>
        private bool StockBaseInfoSaved = true;

        /// <summary>
        /// This is set only by typing digits into the paid box (see textBoxPaiedMoney_KeyDown).
        /// While false, the paid amount tracks the total.
        /// </summary>
        private bool UserModifiedPaiedMoney = false;                    // 表示用户是否修改过“付款金额”一项

        /// <summary>
        /// 父窗口
        /// </summary>
        private FormStock ParentWindow;

        /// <summary>
        /// 数据表，供进货单详细信息列表的DataSource使用
        /// </summary>
        private DataSet DS = new DataSet();

        /// <summary>
        /// 表示运行模式，"新增"或"修改"
        /// </summary>
        private string RunningMode = "";

        /// <summary>
        /// 表示是否正在对dataGridView的列排列进行布局
        /// </summary>
        private bool Layoutting = false;

        /// <summary>
        /// 表示数据库中已经保存的进货单编号，用于在关闭窗口时判断临时的进货单数据是否需要清除
        /// </summary>
        private string SavedStockID = "";                              // 表示最后一次保存的进货单编号

        /// <summary>
        /// 排序前当前行的单内序号，用于排序后重新定位当前行
        /// </summary>
        private int CurrentKeyValue;

        /// <summary>
        /// 鼠标位置，用于显示快捷键提示
        /// </summary>
        private int MouseX;
        private int MouseY;

        /// <summary>
        /// Designer container for components such as contextMenuStrip; Dispose releases it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #endregion "窗口级变量"


        #region "构造方法"

        /// <summary>
        /// 构造方法
        /// </summary>
        /// <param name="SW">父窗口对象</param>
        /// <param name="StockID">要操作的进货单</param>
        public FormInputStock(FormStock SW, string StockID)
        {
            // An empty StockID opens the window in new mode; any other value opens that slip for
            // editing.
            InitializeComponent();
            // The parent window is kept for its list maintenance: AddDS, UpdateDS, SelectRow and
            // DeleteStock are called on it from the save, restore and close paths, so the main
            // slip list stays in step with what this window stores.
            ParentWindow = SW;
            // Only the number is stored here; the row lookup waits for the Load event.
            OperatingStockID = StockID;
        }

        #endregion "构造方法"


        #region "窗口实例方法 - 窗口及基本信息编辑"

        /// <summary>
        /// 窗口Load事件的响应方法
        /// </summary>
        /// <param name="sender">事件发送对象</param>
        /// <param name="e">参数</param>
        private void FormInputStock_Load(object sender, EventArgs e)
        {
            ClassLibraryCommon.ClassInterface.SetImeToHangul(Controls);
            // With KeyPreview on, the form's KeyDown sees Enter before the focused control does.
            KeyPreview = true;
            // The row lookup runs in Load, before Activated, because ShowStockBaseInfo,
            // RefreshDetail and BackupStock all index the shared lists with OperatingStockRow.
            // When the number is not in the list, GetRowNumber shows a message and the row stays
            // -1.
            if (OperatingStockID != "")
            {
                OperatingStockRow = GetRowNumber(OperatingStockID);
            }
            // The same guard as in dataGridView_ColumnWidthChanged, so this resize does not
            // trigger itself.
            Layoutting = true;
            ClassLibraryCommon.ClassInterface.ResizeDataGridView(ref dataGridView);
            Layoutting = false;
        }

        /// <summary>
        /// 窗口Activated事件的响应方法
        /// </summary>
        /// <param name="sender">事件发送对象</param>
        /// <param name="e">参数</param>
        private void FormInputStock_Activated(object sender, EventArgs e)
        {
            // Activated fires every time the window regains focus, including after each message
            // box or child dialog closes. This flag limits the setup below to the first
            // activation.
            if (FirstActive)
            {
                // Users without this permission keep the default handler and cannot open staff
                // management.
                if (!FormMain.currentSelectStaffPermission)
                {
                    buttonManagementStaff.Enabled = false;
                    comboBoxStaff.Enabled = false;
                }

                // The window is repainted before the wait message appears and the lists start
                // loading.
                Refresh();
                ClassLibraryCommon.ClassWaitMessage ClassWaitMessageObject = new ClassLibraryCommon.ClassWaitMessage("正在装载数据，请稍候......");
                ClassWaitMessageObject.Show();

                if (!FormMain.currentStaffModifyDatePermission)
                {
                    dateTimePickerStockDate.Enabled = false;                    // 如果当前员工没有修改开单日期的权限，则禁用“开单日期”选择框
                }

                // This is cleared before anything that can show a message box. Closing such a box
                // activates the form again, and this flag keeps this block from running a second
                // time.
                FirstActive = false;
                // The buttons stay disabled until the three lists are loaded, so no save or detail
                // action can run against empty lists.
                EnableButtons(false);                                           // 临时禁用窗体上有关的按钮，以便避免用户在后台数据尚未装载完毕之前使用相关的功能


                // The three loaders fill the handler, supplier and account combo boxes. Each
                // reports its own failure in a message box and returns, so loading goes on with
                // the next list either way, and the buttons are enabled afterwards regardless.
                LoadStaffList();                                                // 装载员工信息列表
                LoadVendorList();                                               // 装载供货商信息列表
                LoadAccountList();                                              // 装载资金账户信息列表
                ClassWaitMessageObject.Hide();
                EnableButtons(true);                                            // 允许使用窗体上有关的按钮


                // A non-empty number selects modify mode. The order matters: the base fields are
                // filled first, the grid is bound next, and the backup is taken last, from the
                // list row and the detail object as they stand before any editing.
                if (OperatingStockID != "")
                {
                    RunningMode = "修改";
                    Text = "修改进货单";
                    ShowStockBaseInfo();
                    RefreshDetail();
                    BackupStock();
                    // The number box, its duplicate check, number generation and save-and-new are
                    // disabled, so the stored slip keeps its number and this window edits only
                    // that slip.
                    textBoxStockID.Enabled = false;
                    buttonCheckStockIDDup.Enabled = false;
                    buttonNewStockID.Enabled = false;
                    buttonSaveNew.Enabled = false;
                    // Filling the fields above fires the change handlers. The flags are reset
                    // afterwards so an unchanged slip does not count as modified.
                    StockBaseInfoSaved = true;
                    DataModified = false;

                    // In modify mode "save and new" and "keep info" are switched off, so this
                    // window only ever edits the slip it opened.
                    checkBoxKeepInfo.Enabled = false;   // 修改进货单时，只能做修改，不能做其它操作

                    // Focus starts on the supplier with its text selected, so typing replaces it.
                    comboBoxVendor.SelectAll();
                    comboBoxVendor.Focus();
                }
                else
                {
                    // New mode: the logged-in staff member, the general trading unit and account
                    // index 0 are filled in as defaults before a number is generated.
                    RunningMode = "新增";
                    ClassLibraryUserInfo.ClassUserInfo UserInfoObject = new ClassLibraryUserInfo.ClassUserInfo(FormMain.SystemParameter.UserInfoString);
                    comboBoxStaff.Text = UserInfoObject.StaffName;              // 设定当前员工为默认的经手人
                    // The leading space is part of the stored name. InsertStockBaseInfo,
                    // UpdateStockBaseInfo and comboBoxVendor_Leave use the same literal.
                    comboBoxVendor.Text = " 一般往来单位";
                    comboBoxAccount.SelectedIndex = 0;

                    // Generating the number sets the text and fires TextChanged. The flags are
                    // therefore reset after this call. StockBaseInfoSaved stays false, so the
                    // first detail action saves the base information.
                    buttonNewStockID_Click(sender, e);
                    DataModified = false;
                    StockBaseInfoSaved = false;
                }
            }
        }

        /// <summary>
        /// “新增进货单编号”按钮的单击事件的响应方法，用于生成一个唯一的进货单编号
        /// </summary>
        /// <param name="sender">事件响应对象</param>
        /// <param name="e">事件参数</param>
        private void buttonNewStockID_Click(object sender, EventArgs e)
        {
            // GetNewStockID asks FormMain.Stock for a fresh number and fills ErrorMessage when it
            // fails. An empty result is how failure is detected below, and the message title
            // follows the return checkbox.
            string ErrorMessage = "";
            ClassLibraryCommon.ClassWaitMessage ClassWaitMessageObject = new ClassLibraryCommon.ClassWaitMessage("正在生成数据，请稍候......");
            ClassWaitMessageObject.Show();
            string StockID = FormMain.Stock.GetNewStockID(ref ErrorMessage);
            ClassWaitMessageObject.Hide();
            // Setting the text fires textBoxStockID_TextChanged, which marks the slip modified and
            // unsaved. Callers that need a clean state, such as Activated and buttonSaveNew_Click,
            // reset those flags after this method returns.
            textBoxStockID.Text = StockID;

            if (textBoxStockID.Text == "")      // 如果自动生成进货单编号失败
            {
                if (checkBoxReturn.Checked)
                {
                    MessageBox.Show(this, ErrorMessage, "自动生成退货单编号失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                else
                {
                    MessageBox.Show(this, ErrorMessage, "自动生成进货单编号失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                textBoxStockID.Focus();
            }
            else                        // 如果自动生成进货单编号成功
            {
                comboBoxVendor.Focus();
                comboBoxVendor.SelectAll();
            }
        }

        /// <summary>
        /// 窗口的KeyDown事件的响应方法，当用户在窗口上按Enter键时，以Tab键代替之
        /// </summary>
        /// <param name="sender">事件发送对象</param>
        /// <param name="e">参数</param>
        private void FormInputStock_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                // Enter moves to the next field, the same way Tab does.
                SendKeys.Send("{TAB}");

            }
        }

        /// <summary>
        /// 以下方法用来记录用户是否修改过任何信息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void textBoxStockID_TextChanged(object sender, EventArgs e)
        {
            // This handler and the ones below share one rule: any change to a base field sets
            // DataModified for the close prompt and clears StockBaseInfoSaved, so the next detail
            // action or save writes the base record again before anything else.
            DataModified = true;
            StockBaseInfoSaved = false;
        }

        private void comboBoxVendor_SelectedIndexChanged(object sender, EventArgs e)
        {
            DataModified = true;
            StockBaseInfoSaved = false;

            // Choosing a supplier from the list also refreshes the debt labels through
            // SetDRBalance, which queries that supplier's balance and shows a wait message while
            // it does.
            SetDRBalance(comboBoxVendor.Text.Trim());
        }

        private void comboBoxVendor_TextChanged(object sender, EventArgs e)
        {
            DataModified = true;
            StockBaseInfoSaved = false;
        }

        private void dateTimePickerStockDate_ValueChanged(object sender, EventArgs e)
        {
            DataModified = true;
            StockBaseInfoSaved = false;
        }

        private void comboBoxAccount_SelectedIndexChanged(object sender, EventArgs e)
        {
            DataModified = true;
            StockBaseInfoSaved = false;
        }

        private void comboBoxStaff_SelectedIndexChanged(object sender, EventArgs e)
        {
            DataModified = true;
            StockBaseInfoSaved = false;

            // Choosing a handler from the list runs CheckStaff, which checks the name's length and
            // merges it into the staff list, returning focus to the box when that fails.
            CheckStaff();
        }

        private void comboBoxStaff_TextChanged(object sender, EventArgs e)
        {
            DataModified = true;
            StockBaseInfoSaved = false;
        }

        private void textBoxMoney_TextChanged(object sender, EventArgs e)
        {
            DataModified = true;
            StockBaseInfoSaved = false;
        }

        private void checkBoxPaied_CheckedChanged(object sender, EventArgs e)
        {
            DataModified = true;
            StockBaseInfoSaved = false;
        }

        private void textBoxPaiedMoney_TextChanged(object sender, EventArgs e)
        {
            DataModified = true;
            StockBaseInfoSaved = false;

            // The paid amount feeds this slip's debt, so SetDRInfo recomputes the debt labels. It
            // does nothing while the before-debt label holds no number, for example after a failed
            // balance lookup.
            SetDRInfo();
        }


        /// <summary>
        /// “取消”按钮的单击事件的响应方法
        /// </summary>
        /// <param name="sender">事件响应对象</param>
        /// <param name="e">事件参数</param>
        private void buttonCancel_Click(object sender, EventArgs e)
        {
            // Same focus check as the save buttons: if the field being left refuses its value and
            // keeps focus, the close does not happen. Several Leave handlers skip their check when
            // ActiveControl is buttonCancel, so in those fields the close still goes ahead.
            buttonCancel.Focus();
            if (buttonCancel.Focused)
            {
                // Close runs FormInputStock_FormClosing, which may prompt, delete or restore data,
                // and may cancel the close.
                Close();
            }
        }

        /// <summary>
        /// “保存并新增”按钮的单击事件的响应方法
        /// </summary>
        /// <param name="sender">事件响应对象</param>
        /// <param name="e">事件参数</param>
        private void buttonSaveNew_Click(object sender, EventArgs e)
        {
            // Moving focus to the button first makes the Leave handler of the previous field run.
            // If that handler rejects the input and puts focus back, Focused is false here and the
            // click is ignored. Saving therefore never starts on a value that was just refused.
            buttonSaveNew.Focus();
            if (buttonSaveNew.Focused)
            {
                // SomeWrong stays false when the base information was already saved, so the form
                // then goes straight to clearing for the next slip.
                bool SomeWrong = false;

                // In new mode StockBaseInfoSaved is true only when the base record has already
                // been saved, for example by a detail action, and nothing changed since; then no
                // further save is made here.
                if (!StockBaseInfoSaved)                        // 如果尚未保存基本信息
                {
                    // Both the supplier and the account checks run for a final save, unlike the
                    // detail actions, which skip them.
                    string ErrorMessage = CheckData(true, true);    // 检查基本信息是否合规
                    if (ErrorMessage == "")
                    {
                        ClassLibraryCommon.ClassWaitMessage ClassWaitMessageObject = new ClassLibraryCommon.ClassWaitMessage("正在保存数据，请稍候......");
                        ClassWaitMessageObject.Show();
                        // SaveStockBaseInfo inserts or updates depending on whether the number
                        // already exists, and on success records SavedStockID and clears the
                        // modified flags.
                        if (!SaveStockBaseInfo(ref ErrorMessage))//保存进货单信息失败
                        {
                            ClassWaitMessageObject.Hide();
                            SomeWrong = true;
                            if (checkBoxReturn.Checked)
                            {
                                MessageBox.Show(this, ErrorMessage + "错误代码：0503081507。保存退货单基本信息失败！\n", "保存退货单信息失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            }
                            else
                            {
                                MessageBox.Show(this, ErrorMessage + "错误代码：0503081507。保存进货单基本信息失败！\n", "保存进货单信息失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            }
                        }
                        ClassWaitMessageObject.Hide();
                    }
                    else
                    {
                        SomeWrong = true;
                        MessageBox.Show(this, ErrorMessage, "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                }

                if (!SomeWrong)                                 // 如果保存成功，则清除全部信息，准备新增下一条进货单记录
                {
                    // ClearInfo empties the number, amounts, memo and grid binding; with keep-info
                    // unchecked it also resets the supplier, handler and account to their
                    // defaults.
                    ClearInfo();
                    textBoxStockID.Enabled = true;
                    // A new number is generated for the next slip. Its TextChanged handler sets
                    // the flags, which is why they are reset right after this call.
                    buttonNewStockID_Click(sender, e);
                    // Closing the window deletes whatever SavedStockID names, as an abandoned
                    // slip, if the user chooses to discard. Clearing it here keeps the slip just
                    // saved from being deleted when the window is later closed.
                    SavedStockID = "";                          // 清空刚刚保存过的进货单编号字符串
                    OperatingStockID = "";
                    // Resetting the row to -1 detaches the window from the saved slip's entries in
                    // StockListDS and StockDetail. The next slip gets its own row once
                    // InsertStockBaseInfo runs.
                    OperatingStockRow = -1;
                    DataModified = false;
                    StockBaseInfoSaved = false;
                    // The paid box goes back to following the total for the new slip.
                    UserModifiedPaiedMoney = false;
                }
            }
        }

        /// <summary>
        /// 完整性和合法性检查
        /// </summary>
        /// <returns>返回检查结果，如果为""则表示通过检查</returns>
        private string CheckData(bool CheckVendor, bool CheckAccount)
        {
            // TempV collects the messages produced by CheckStringLength; they are appended to
            // ErrorMessage at two points below.
            string TempV = "";
            // Each failure is appended under this heading, so one call can report several problems
            // at once; the heading alone at the end means nothing was found.
            string ErrorMessage = "请检查以下项目：\n";

            // The length check runs on the trimmed number with a 20-character limit, and the label
            // used in its message follows the return checkbox.
            string StockID = textBoxStockID.Text.Trim();
            if (checkBoxReturn.Checked)
            {
                ClassLibraryCommon.ClassData.CheckStringLength(StockID, 20, "退货单编号", ref TempV);
            }
            else
            {
                ClassLibraryCommon.ClassData.CheckStringLength(StockID, 20, "进货单编号", ref TempV);
            }
            if (TempV == "")
            {
                // The duplicate check applies only to a slip not yet stored; a stored slip keeps
                // its number, and checking it would find itself.
                if (OperatingStockID == "")     // 如果正在新增进货单
                {
                    if (textBoxStockID.Text != "")
                    {
                        // StockIDDuplicate queries the server. If the query fails it shows its own
                        // message and reports no duplicate, so this item then passes.
                        if (StockIDDuplicate(textBoxStockID.Text))
                        {
                            if (checkBoxReturn.Checked)
                            {
                                ErrorMessage = ErrorMessage + "退货单编号 “" + textBoxStockID.Text + "” 已经存在。\n";
                            }
                            else
                            {
                                ErrorMessage = ErrorMessage + "进货单编号 “" + textBoxStockID.Text + "” 已经存在。\n";
                            }
                        }

                    }
                    else
                    {
                        if (checkBoxReturn.Checked)
                        {
                            ErrorMessage = ErrorMessage + "“退货单编号”不能为空。\n";
                        }
                        else
                        {
                            ErrorMessage = ErrorMessage + "“进货单编号”不能为空。\n";
                        }
                    }
                }
            }
            else
            {
                ErrorMessage = ErrorMessage + TempV;
                // TempV is emptied so the length checks further down start with a clean buffer.
                TempV = "";
            }

            decimal PaiedMoney = 0;

            // An empty paid box counts as 0 and passes.
            string TempText = textBoxPaiedMoney.Text.Trim();
            if (TempText != "")
            {
                // Validity is checked before decimal.Parse, so malformed text produces a message
                // in the list rather than an exception.
                if (ClassLibraryCommon.ClassData.IsValidNumber(TempText))      // 如果用户输入的数字有效
                {
                    PaiedMoney = decimal.Parse(TempText);
                    // Negative amounts are refused in both modes; a return is entered as a
                    // positive figure and made negative by the insert and update methods when
                    // stored.
                    if (PaiedMoney < 0)
                    {
                        if (checkBoxReturn.Checked)
                        {
                            ErrorMessage = ErrorMessage + "“退款金额”一项不需输入负号。您只需输入数字即可。\n";
                        }
                        else
                        {
                            ErrorMessage = ErrorMessage + "“付款金额”一项不能输入负数。如果您要处理退货，请使用退货功能。\n";
                        }
                    }
                }
                else                                                        // 如果用户输入的数字无效
                {
                    if (checkBoxReturn.Checked)
                    {
                        ErrorMessage = ErrorMessage + "“退款金额”必须为不大于14位的数字（不含正负号和小数点，小数点后最多支持6位）。\n";
                    }
                    else
                    {
                        ErrorMessage = ErrorMessage + "“付款金额”必须为不大于14位的数字（不含正负号和小数点，小数点后最多支持6位）。\n";
                    }
                }
            }

            decimal Money = 0;
            // The total box is disabled and filled only by code, so it is parsed without a
            // validity check.
            if (textBoxMoney.Text != "")
            {
                // textBoxMoney is written by SetMoneyText, ShowStockBaseInfo, DeleteDetail and
                // Discount, each with a formatted number.
                Money = decimal.Parse(textBoxMoney.Text);
            }

            // A supplier may be left blank only when the slip is exactly settled. For example,
            // total 100 and paid 100 pass, but paid 60 needs a supplier.
            if (CheckVendor)
            {
                //‘交款人（供货商）’不为空且‘未结算’时，给出提示；为空时，不予检查
                if (comboBoxVendor.Text.Trim() == "" || comboBoxVendor.Text.Trim() == "- 请输入或选择 -")
                {
                    // A blank supplier passes only when total and paid are equal. With an empty
                    // paid box PaiedMoney is 0, so a total of 100 then fails this check while a
                    // total of 0 passes.
                    if (Money != PaiedMoney)
                    {
                        if (checkBoxReturn.Checked)
                        {
                            ErrorMessage = ErrorMessage + "尚未全额退款或超额退款时“供货商”不能为空。\n";
                        }
                        else
                        {
                            ErrorMessage = ErrorMessage + "尚未全额付款或超额付款时“供货商”不能为空。\n";
                        }
                    }
                }
            }

            if (CheckAccount)
            {
                // A payment account is required only when something was actually paid.
                if (PaiedMoney != 0)
                {
                    // Both an empty text and the list's placeholder text count as no account
                    // chosen.
                    if (comboBoxAccount.Text.Trim() == "" || comboBoxAccount.Text.Trim() == "- 请选择 -")
                    {
                        if (checkBoxReturn.Checked)
                        {
                            ErrorMessage = ErrorMessage + "已退货款的退货单“退款收款账户”不能为空。\n";
                        }
                        else
                        {
                            ErrorMessage = ErrorMessage + "已付货款的进货单“货款支出账户”不能为空。\n";
                        }
                    }
                    else
                    {
                        // The typed account must match a list entry exactly after trimming. The
                        // match is case-sensitive.
                        if (!AccountExist())
                        {
                            ErrorMessage = ErrorMessage + "您输入的“货款支出账户”不存在，请在货款支出账户列表中选择一个账户。\n";
                        }
                    }
                }
            }

            // Length limits: 100 for the supplier, 20 for the handler and 200 for the memo, all
            // measured after trimming.
            ClassLibraryCommon.ClassData.CheckStringLength(comboBoxVendor.Text.Trim(), 100, "供货商", ref TempV);
            ClassLibraryCommon.ClassData.CheckStringLength(comboBoxStaff.Text.Trim(), 20, "经手人", ref TempV);
            ClassLibraryCommon.ClassData.CheckStringLength(textBoxMemo.Text.Trim(), 200, "备注", ref TempV);

            if (TempV != "")
            {
                ErrorMessage = ErrorMessage + TempV;
            }

            // If nothing was added after the heading, the data passed, and an empty string is
            // returned.
            if (ErrorMessage == "请检查以下项目：\n")
            {
                ErrorMessage = "";
            }

            // Callers show the returned text as it is; an empty string means each check that was
            // enabled passed.
            return ErrorMessage;
        }

        /// <summary>
        /// 清除全部基本信息
        /// </summary>
        private void ClearInfo()
        {
            // Clearing the number, amounts and memo fires their TextChanged handlers, so
            // DataModified and StockBaseInfoSaved change here; buttonSaveNew_Click sets them
            // afterwards.
            textBoxStockID.Text = "";
            textBoxPaiedMoney.Text = "";
            textBoxMoney.Text = "";
            dataGridView.DataSource = null; // 去除绑定全部行的原数据表。使用此方法而非dataGridView.Rows.Clear();是为了避免报错“不能在具有默认行(new row)的控件中使用Clear方法清除行”
            textBoxMemo.Text = "";

            // With "keep info" checked, supplier, handler and account carry over to the next slip.
            if (!checkBoxKeepInfo.Checked)                              // 如果用户没有选择保留基本信息
            {
                // Index 0 becomes the supplier again, and the handler falls back to the logged-in
                // staff member read from the user info string.
                comboBoxVendor.SelectedIndex = 0;                       // 清除默认供货商
                ClassLibraryUserInfo.ClassUserInfo UserInfoObject = new ClassLibraryUserInfo.ClassUserInfo(FormMain.SystemParameter.UserInfoString);
                comboBoxStaff.Text = UserInfoObject.StaffName;          // 设定当前员工为默认的经手人
                comboBoxAccount.SelectedIndex = 0;                      // 清除默认货款支出账户
            }
        }

        /// <summary>
        /// 判断指定的进货单唯一性的方法
        /// </summary>
        /// <param name="StockID">进货单编号</param>
        /// <returns>如果已经存在则返回true，如果不重复则返回false，如果检查失败则返回false</returns>
        private bool StockIDDuplicate(string StockID)
        {
            string ErrorMessage = "";
            // StockIDExist reports failure through ErrorMessage, which is why the message is
            // checked rather than the return value alone.
            bool StockIDX = FormMain.Stock.StockIDExist(StockID, ref ErrorMessage);
            if (ErrorMessage != "")
            {
                // A failed lookup is reported and then treated as "not a duplicate".
                StockIDX = false;
                if (checkBoxReturn.Checked)
                {
                    ErrorMessage = ErrorMessage + "错误代码：0503150129。检查退货单编号失败。\n";
                    MessageBox.Show(this, ErrorMessage, "检查退货单编号失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                else
                {
                    ErrorMessage = ErrorMessage + "错误代码：0503150129。检查进货单编号失败。\n";
                    MessageBox.Show(this, ErrorMessage, "检查进货单编号失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            // So true means a confirmed existing number; false covers both a free number and a
            // failed lookup.
            return StockIDX;
        }

        /// <summary>
        /// 更新本地员工信息列表
        /// </summary>
        /// <param name="ErrorMessage">错误信息</param>
        /// <returns>操作是否成功，成功返回true，失败返回false</returns>
        private bool UpdateStaffList(ref string ErrorMessage)
        {
            bool OperationSucceed = true;
            // UpdateList works on the combo box itself, adding the typed handler to the staff list
            // when needed, and reports problems in ErrorMessage.
            if (!FormMain.Staff.UpdateList(ref comboBoxStaff, ref ErrorMessage))
            {
                // A user who declines to restore a deleted staff entry is not treated as a save
                // failure.
                if (ErrorMessage.IndexOf("用户取消恢复操作") >= 0)
                {
                    // The message is cleared so a caller that appends to ErrorMessage does not
                    // show the cancellation text as an error.
                    ErrorMessage = "";
                }
                else
                {
                    ErrorMessage = ErrorMessage + "错误代码：0503150147。自动维护员工信息列表失败。\n";
                    OperationSucceed = false;
                }
            }
            // True also when the user declined the restore; false only for other failures, with an
            // error code appended to ErrorMessage.
            return OperationSucceed;
        }

        /// <summary>
        /// 保存进货单基本信息的方法
        /// </summary>
        /// <param name="ErrorMessage">错误信息</param>
        /// <returns>操作是否成功，成功返回true，失败返回false</returns>
        private bool SaveStockBaseInfo(ref string ErrorMessage)
        {
            bool OperationSucceed = false;
            // The number is read untrimmed here; it is used for the existence check and becomes
            // SavedStockID on success.
            string StockID = textBoxStockID.Text;

            // Without permission to change the date, the date saved is always the server's current
            // time.
            if (!FormMain.currentStaffModifyDatePermission)                     // 如果当前员工没有修改开单日期的权限
            {
                // Setting the picker fires its ValueChanged handler, which clears
                // StockBaseInfoSaved; the success branch below sets it back.
                dateTimePickerStockDate.Value = FormMain.GetServerDateTime();   // 把开单日期设当前服务器时间
            }

            // The handler name is first merged into the staff list, so a newly typed handler
            // exists before the slip refers to it.
            if (UpdateStaffList(ref ErrorMessage))                              // 如果自动更新本地员工信息列表成功
            {
                ClassLibraryCommon.ClassWaitMessage ClassWaitMessageObject = new ClassLibraryCommon.ClassWaitMessage("正在保存数据，请稍候......");
                ClassWaitMessageObject.Show();

                // Insert is used the first time and update after that. Once a detail action has
                // auto-saved the base record, later saves update it.
                bool TempV = StockBaseInfoExist(StockID, ref ErrorMessage); //用于标识进货单是否已经存在

                // An empty ErrorMessage means the lookup itself worked. A failed lookup leaves
                // OperationSucceed false and its message for the caller to show.
                if (ErrorMessage == "")
                {
                    if (!TempV)
                    {
                        if (InsertStockBaseInfo(ref ErrorMessage))              // 如果插入记录成功
                        {
                            OperationSucceed = true;
                        }
                    }
                    else
                    {
                        if (UpdateStockBaseInfo(ref ErrorMessage))              // 如果更新记录成功
                        {
                            OperationSucceed = true;
                        }
                    }
                }
                // The wait message is hidden on every path inside this branch before control
                // returns to the caller.
                ClassWaitMessageObject.Hide();
            }
            if (OperationSucceed)
            {
                // A payment against an account changes its balance, so the cached balance list is
                // marked for reload.
                FormMain.Account.BalanceListLoaded = false;                     // 标识资金余额信息表需要重新装载
                // The slip now matches the database: the close prompt and the automatic save
                // before detail actions are both switched off until the next change.
                DataModified = false;
                StockBaseInfoSaved = true;
                // SavedStockID is what FormInputStock_FormClosing deletes if a new slip is
                // abandoned, and what buttonSaveNew_Click clears once a slip is kept.
                SavedStockID = StockID;                                         // 把进货单编号记录为刚刚保存的进货单编号
            }
            return OperationSucceed;
        }

        /// <summary>
        /// 参考进价自动维护商品信息列表中的参考进价
        /// </summary>
        public void UpdateLocalREFPRice()
        {
            string MerchandiseID = "";
            decimal REFPrice = 0;

            // Nothing is pushed while the window has no slip row.
            if (OperatingStockRow >= 0)                                     // 如果OperatingStockRow有效
            {
                // The slip's detail entry sits at the same index as its row in the slip list.
                ClassLibraryOperation.Stock.ClassStockDetail ClassStockDetailObject1 = (ClassLibraryOperation.Stock.ClassStockDetail)FormMain.Stock.StockDetail[OperatingStockRow];
                if (ClassStockDetailObject1.StockDetailListDS.Tables.Count > 0)
                {
                    for (int i = 0; i < ClassStockDetailObject1.StockDetailListDS.Tables[0].Rows.Count; i++)
                    {
                        // Each line sends its merchandise code and unit price to
                        // FormMain.MerchandiseInfo, one call per line; a code that appears on two
                        // lines is sent twice, the later line last.
                        MerchandiseID = ClassStockDetailObject1.StockDetailListDS.Tables[0].Rows[i]["商品内码"].ToString();
                        REFPrice = decimal.Parse(ClassStockDetailObject1.StockDetailListDS.Tables[0].Rows[i]["进货单价"].ToString());//获取数据
                        FormMain.MerchandiseInfo.UpdateLocalMerchandiseREFPrice(MerchandiseID, REFPrice);//数据更新
                    }
                }
            }
        }

        /// <summary>
        /// 判断指定进货单编号的记录是否已经存在
        /// </summary>
        /// <param name="StockID">进货单编号</param>
        /// <param name="ErrorMessage">错误信息</param>
        /// <returns>存在返回true，不存在返回false</returns>
        private bool StockBaseInfoExist(string StockID, ref string ErrorMessage)
        {
            // Thin wrapper over StockIDExist: the result counts only when ErrorMessage comes back
            // empty, and every caller checks that first.
            return FormMain.Stock.StockIDExist(StockID, ref ErrorMessage);
        }

        /// <summary>
        /// 判断 comboBoxAccount 里的 Text 是否在下拉列表中存在
        /// </summary>
        /// <returns></returns>
        private bool AccountExist()
        {
            // Linear scan of the account items; the first match ends the loop, and an empty list
            // gives false.
            bool TempV = false;
            string TempText = comboBoxAccount.Text.Trim();
            for (int i = 0; i < comboBoxAccount.Items.Count; i++)//如果用户输入的账户存在
            {
                // Same rule as CheckData: exact text after trimming.
                if (comboBoxAccount.Items[i].ToString().Trim() == TempText)
                {
                    TempV = true;
                    break;
                }
            }
            return TempV;
        }

        /// <summary>
        /// 插入进货单记录的方法
        /// </summary>
        /// <param name="ErrorMessage">错误信息</param>
        /// <returns>操作是否成功，成功返回true，失败返回false</returns>
        private bool InsertStockBaseInfo(ref string ErrorMessage)
        {
            bool OperationSucceed = false;
            // The stored number is the trimmed box text.
            string StockID = textBoxStockID.Text.Trim();
            DateTime StockDate = dateTimePickerStockDate.Value;
            // RecordType 退货 or 进货 follows the return checkbox and is stored with the slip;
            // ShowStockBaseInfo reads it back to fix the slip type when the slip is edited later.
            string RecordType = "";
            if (checkBoxReturn.Checked)
            {
                RecordType = "退货";
            }
            else
            {
                RecordType = "进货";
            }

            string Vendor = "";
            // Empty text or the placeholder stores the general trading unit under its exact
            // literal, leading space included; any other text is stored trimmed.
            if (comboBoxVendor.Text == "" || comboBoxVendor.Text == "- 请输入或选择 -")
            {
                Vendor = " 一般往来单位";
            }
            else
            {
                Vendor = comboBoxVendor.Text.Trim();
            }

            decimal Money = 0;
            if (textBoxMoney.Text != "")
            {
                // The total box is parsed without a validity check because only code writes to it.
                Money = decimal.Parse(textBoxMoney.Text);
            }
            // Returns are stored with negative total and paid amounts. For example, returning
            // goods worth 50 stores -50.
            if (checkBoxReturn.Checked)
            {
                // For example, a return with 80.00 in the total box is stored with a total of
                // -80.00.
                Money = 0 - Money;
            }

            decimal PaiedMoney = 0;
            // An empty paid box stores 0; CheckData has already refused text that is not a valid
            // number or is negative.
            if (textBoxPaiedMoney.Text.Trim() != "")
            {
                PaiedMoney = decimal.Parse(textBoxPaiedMoney.Text);
            }
            if (checkBoxReturn.Checked)
            {
                PaiedMoney = 0 - PaiedMoney;
            }

            string ArrearageType = "";
            // Only an exact match of total and paid marks the slip as settled; otherwise the
            // status is left empty. 100/100 is settled, and so is a 50/50 return stored as
            // -50/-50.
            if (Money == PaiedMoney)
            {
                ArrearageType = "已结算";
            }

            string FundAccount = "";
            // The placeholder stores an empty account; any other choice is stored trimmed.
            if (comboBoxAccount.Text.Trim() != "- 请选择 -")
            {
                FundAccount = comboBoxAccount.Text.Trim();
            }

            string Staff = comboBoxStaff.Text.Trim();
            // Empty text and both placeholders store the unknown-handler literal with its leading
            // space, the same literal comboBoxStaff_Leave writes into the box.
            if (Staff == "" || Staff == "- 请选择 -" || Staff == "- 请输入或选择 -")
            {
                Staff = " 未知经手人";
            }

            // The memo is stored untrimmed.
            string Memo = textBoxMemo.Text;

            // Stock.Add writes the slip; on failure ErrorMessage carries the reason and nothing
            // below runs, so the window keeps its unsaved state.
            if (FormMain.Stock.Add(StockID, StockDate, RecordType, Vendor, Money, ArrearageType, PaiedMoney, FundAccount, Staff, Memo, ref ErrorMessage))
            {
                // Reference costs are refreshed only for purchases, and only when the system runs
                // in 全自动 mode.
                if (RecordType == "进货" && FormMain.SystemParameter.REFCostUpdateMode == "全自动")
                {
                    UpdateREFCost(StockID);
                    UpdateLocalREFPRice();
                }

                // The parent's list gains the new row and selects it, so the slip appears in the
                // main list while this window is still open.
                ParentWindow.AddDS(StockID);                                // 更新父窗口的本地进货单列表
                ParentWindow.SelectRow(StockID);                            // 在父窗口中选择正确的记录
                // From here on the slip counts as existing. OperatingStockRow points at its row in
                // FormMain.Stock.StockListDS and at its entry in StockDetail, and detail windows
                // need both.
                OperatingStockID = StockID;     // 使OperatingStockID等于新增的进货单的编号，用于允许用户新增进货单详细信息
                OperatingStockRow = GetRowNumber(StockID);
                OperationSucceed = true;
            }
            return OperationSucceed;
        }

        /// <summary>
        /// 更新进货单记录的方法
        /// </summary>
        /// <param name="ErrorMessage">错误信息</param>
        /// <returns>操作是否成功，成功返回true，失败返回false</returns>
        private bool UpdateStockBaseInfo(ref string ErrorMessage)
        {
            bool OperationSucceed = false;
            // The fields are built by the same rules as in InsertStockBaseInfo, including the sign
            // flip for returns, the settled status and the literal fallbacks, so an updated slip
            // looks the same as one inserted from the same input.
            string StockID = textBoxStockID.Text.Trim();
            DateTime StockDate = dateTimePickerStockDate.Value;
            string RecordType = "";
            if (checkBoxReturn.Checked)
            {
                RecordType = "退货";
            }
            else
            {
                RecordType = "进货";
            }

            string Vendor = "";
            if (comboBoxVendor.Text == "" || comboBoxVendor.Text == "- 请输入或选择 -")
            {
                Vendor = " 一般往来单位";
            }
            else
            {
                Vendor = comboBoxVendor.Text.Trim();
            }

            decimal Money = 0;
            if (textBoxMoney.Text != "")
            {
                Money = decimal.Parse(textBoxMoney.Text);
            }
            if (checkBoxReturn.Checked)
            {
                Money = 0 - Money;
            }

            decimal PaiedMoney = 0;
            if (textBoxPaiedMoney.Text.Trim() != "")
            {
                PaiedMoney = decimal.Parse(textBoxPaiedMoney.Text);
            }
            if (checkBoxReturn.Checked)
            {
                PaiedMoney = 0 - PaiedMoney;
            }

            string ArrearageType = "";
            // Settled only when the signed total and the signed paid amount are equal, as on
            // insert.
            if (Money == PaiedMoney)
            {
                ArrearageType = "已结算";
            }

            string FundAccount = "";
            if (comboBoxAccount.Text.Trim() != "- 请选择 -")
            {
                FundAccount = comboBoxAccount.Text.Trim();
            }

            string Staff = comboBoxStaff.Text.Trim();
            if (Staff == "" || Staff == "- 请选择 -" || Staff == "- 请输入或选择 -")
            {
                Staff = " 未知经手人";
            }

            string Memo = textBoxMemo.Text;

            // Stock.Update rewrites the slip stored under this number with the values built above.
            if (FormMain.Stock.Update(StockID, StockDate, RecordType, Vendor, Money, ArrearageType, PaiedMoney, FundAccount, Staff, Memo, ref ErrorMessage))
            {
                if (RecordType == "进货" && FormMain.SystemParameter.REFCostUpdateMode == "全自动")
                {
                    // Reference costs follow the same 全自动 rule as on insert.
                    UpdateREFCost(StockID);
                    UpdateLocalREFPRice();
                }

                // The parent's local row is updated in place with the values just stored, rather
                // than reloaded from the database.
                ParentWindow.UpdateDS(StockID, StockID, StockDate, RecordType, Vendor, Money, ArrearageType, PaiedMoney, FundAccount, Staff, Memo);
                ParentWindow.SelectRow(StockID);                            // 在父窗口中选择正确的记录
                OperationSucceed = true;
            }
            return OperationSucceed;
        }

        /// <summary>
        /// “保存并退出”按钮的单击事件的响应方法
        /// </summary>
        /// <param name="sender">事件响应对象</param>
        /// <param name="e">事件参数</param>
        private void buttonSaveClose_Click(object sender, EventArgs e)
        {
            buttonSaveClose.Focus();
            if (buttonSaveClose.Focused)
            {
                // Unlike buttonSaveNew_Click, this always saves, even when StockBaseInfoSaved is
                // already true.
                string ErrorMessage = CheckData(true, true);    // 检查基本信息是否合规
                if (ErrorMessage == "")
                {
                    if (SaveStockBaseInfo(ref ErrorMessage))
                    {
                        // AllDataSaved makes FormInputStock_FormClosing skip its prompts for this
                        // close.
                        AllDataSaved = true;
                        Close();
                    }
                    else
                    {
                        // On failure the window stays open with the data as entered, so the user
                        // can correct it and try again.
                        if (checkBoxReturn.Checked)
                        {
                            MessageBox.Show(this, ErrorMessage + "错误代码：0503091502。保存退货单信息失败。\n", "保存退货单信息失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }
                        else
                        {
                            MessageBox.Show(this, ErrorMessage + "错误代码：0503091502。保存进货单信息失败。\n", "保存进货单信息失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }
                    }
                }
                else
                {
                    MessageBox.Show(this, ErrorMessage, "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
        }

        /// <summary>
        /// 显示进货单基本信息
        /// </summary>
        private void ShowStockBaseInfo()
        {
            // Every value comes from the slip's row in FormMain.Stock.StockListDS at
            // OperatingStockRow. Setting each control fires its change handler, and Activated
            // resets the flags after this returns.
            textBoxStockID.Text = OperatingStockID;
            // A return's totals are stored negative by InsertStockBaseInfo/UpdateStockBaseInfo, so
            // they are shown through Math.Abs.
            decimal TempV1 = Math.Abs(decimal.Parse(FormMain.Stock.StockListDS.Tables[0].Rows[OperatingStockRow]["总金额"].ToString()));
            // Amounts are shown with two decimals; for example a stored -50 becomes 50.00.
            textBoxMoney.Text = TempV1.ToString("0.00");

            decimal TempV2 = Math.Abs(decimal.Parse(FormMain.Stock.StockListDS.Tables[0].Rows[OperatingStockRow]["付款金额"].ToString()));
            textBoxPaiedMoney.Text = TempV2.ToString("0.00");
            // SetText places a stored name into a combo box; the account and handler below are set
            // the same way.
            ClassLibraryCommon.ClassData.SetText(ref comboBoxVendor, FormMain.Stock.StockListDS.Tables[0].Rows[OperatingStockRow]["供货商"].ToString());//供货商
            // The stored date is read back by parsing its string form.
            dateTimePickerStockDate.Value = DateTime.Parse(FormMain.Stock.StockListDS.Tables[0].Rows[OperatingStockRow]["进货日期"].ToString());
            string PurchaseAccount = FormMain.Stock.StockListDS.Tables[0].Rows[OperatingStockRow]["货款支出账户"].ToString();
            ClassLibraryCommon.ClassData.SetText(ref comboBoxAccount, PurchaseAccount);//进货单支出账户
            ClassLibraryCommon.ClassData.SetText(ref comboBoxStaff, FormMain.Stock.StockListDS.Tables[0].Rows[OperatingStockRow]["经手人"].ToString());
            string RecordType = FormMain.Stock.StockListDS.Tables[0].Rows[OperatingStockRow]["业务类型"].ToString();//进货单类型
            // The slip type is fixed while editing. For a purchase the return box is hidden; for a
            // return it stays checked and disabled.
            if (RecordType == "进货")
            {
                // Hiding the checkbox for a purchase means it cannot be switched on while that
                // slip is edited.
                checkBoxReturn.Visible = false;
            }
            else
            {
                checkBoxReturn.Checked = true;
                checkBoxReturn.Enabled = false;
                SetReturnTips(true);
            }
            textBoxMemo.Text = FormMain.Stock.StockListDS.Tables[0].Rows[OperatingStockRow]["备注"].ToString();
        }

        /// <summary>
        /// 用正确的数据表重新装载本地进货单详细信息列表
        /// </summary>
        /// <returns>操作是否成功，成功返回true，失败返回false</returns>
        private bool RefreshDetail()
        {
            bool OperationSucceed = true;
            string ErrorMessage = "";
            // The slip's detail object sits at the same index as its row in the slip list.
            ClassLibraryOperation.Stock.ClassStockDetail ClassStockDetailObject = (ClassLibraryOperation.Stock.ClassStockDetail)FormMain.Stock.StockDetail[OperatingStockRow];
            // Load reads the lines from the database into the object's StockDetailListDS. On
            // failure the grid keeps its previous binding and a message is shown.
            if (ClassStockDetailObject.Load(ref ErrorMessage))              // 装载DS数据表
            {
                // The old copy is emptied before it is replaced by a fresh copy of the loaded
                // table.
                DS.Clear();
                // The grid is bound to a copy. The absolute values below change only what is
                // displayed, never the stored signs.
                DS = ClassStockDetailObject.StockDetailListDS.Copy();
                // Only the designer columns, bound by DataPropertyName, are shown.
                dataGridView.AutoGenerateColumns = false;
                dataGridView.DataSource = DS;
                // DataMember names the first table of the copy, the one the designer columns bind
                // to.
                dataGridView.DataMember = DS.Tables[0].TableName;
                for (int i = 0; i < DS.Tables[0].Rows.Count; i++)
                {
                    // Return quantities and money may be stored negative; they are shown as
                    // positive numbers.
                    DS.Tables[0].Rows[i]["进货数量"] = Math.Abs(decimal.Parse(DS.Tables[0].Rows[i]["进货数量"].ToString()));
                    DS.Tables[0].Rows[i]["金额"] = Math.Abs(decimal.Parse(DS.Tables[0].Rows[i]["金额"].ToString()));
                }
            }
            else
            {
                ErrorMessage = ErrorMessage + "错误代码：0503150138。装载进货单详细列表失败。\n";
                MessageBox.Show(this, ErrorMessage, "装载进货单详细列表失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                OperationSucceed = false;
            }
            // buttonNewDetail_Click checks this result and stops before opening the detail window
            // when it is false.
            return OperationSucceed;
        }

        /// <summary>
        /// “修改进货商品”按钮的单击事件的响应方法
        /// </summary>
        /// <param name="sender">事件响应对象</param>
        /// <param name="e">事件参数</param>
        private void buttonModifyDetail_Click(object sender, EventArgs e)
        {
            buttonModifyDetail.Focus();
            if (buttonModifyDetail.Focused)
            {
                bool SomeWrong = false;

                // Without a current row only the hint at the end is shown.
                if (dataGridView.CurrentRow != null)
                {
                    // Lines are stored against a saved slip, so the base information is saved
                    // first if it has changed.
                    if (!StockBaseInfoSaved)                                // 如果尚未保存进货单基本信息
                    {
                        // Supplier and account checks are skipped here. Lines can then be added
                        // before payment details are settled; they are checked again on the final
                        // save.
                        string ErrorMessage = CheckData(false, false);      // 检查基本信息是否符合要求
                        if (ErrorMessage == "")                             // 如果全部信息均符合要求
                        {
                            ClassLibraryCommon.ClassWaitMessage ClassWaitMessageObject = new ClassLibraryCommon.ClassWaitMessage("正在生成数据，请稍候......");
                            ClassWaitMessageObject.Show();
                            // The wait message is hidden on both outcomes before any message box
                            // appears.
                            if (SaveStockBaseInfo(ref ErrorMessage))
                            {
                                ClassWaitMessageObject.Hide();
                                StockBaseInfoSaved = true;
                            }
                            else
                            {
                                ClassWaitMessageObject.Hide();
                                SomeWrong = true;
                                if (checkBoxReturn.Checked)
                                {
                                    MessageBox.Show(this, ErrorMessage + "错误代码：0503110901。在修改退货商品之前，系统需要自动保存退货单的基本信息。自动保存退货单基本信息失败。\n", "自动保存失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                }
                                else
                                {
                                    MessageBox.Show(this, ErrorMessage + "错误代码：0503110901。在修改进货商品之前，系统需要自动保存进货单的基本信息。自动保存进货单基本信息失败。\n", "自动保存失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                }
                            }
                        }
                        else                                                // 如果有错误信息
                        {
                            SomeWrong = true;
                            if (checkBoxReturn.Checked)
                            {
                                MessageBox.Show(this, ErrorMessage + "在修改退货商品之前，系统需要自动保存退货单的基本信息。自动保存退货单基本信息失败。\n", "自动保存失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            }
                            else
                            {
                                MessageBox.Show(this, ErrorMessage + "在修改进货商品之前，系统需要自动保存进货单的基本信息。自动保存进货单基本信息失败。\n", "自动保存失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            }
                        }
                    }

                    if (!SomeWrong)                                         // 如果要启动修改进货单详细信息窗口时所有需要的条件都已满足
                    {
                        string ErrorMessage = "";
                        // Column index 0 is the 单内序号 column. The indexer uses the collection
                        // index, so reordering columns on screen does not change which column this
                        // is.
                        int StockDetailRowNumber = int.Parse(dataGridView[0, dataGridView.CurrentCellAddress.Y].Value.ToString());
                        ClassLibraryOperation.Stock.ClassStockDetail TempObject = (ClassLibraryOperation.Stock.ClassStockDetail)FormMain.Stock.StockDetail[OperatingStockRow];
                        // 单内序号 is used as a 1-based position in the stored rows. This assumes line
                        // numbers run 1..n in row order.
                        string WarehouseName = TempObject.StockDetailListDS.Tables[0].Rows[StockDetailRowNumber - 1]["仓库"].ToString();
                        // The warehouse list is loaded before WarehouseNameState is asked; a load
                        // failure shows its own message box and the detail window does not open.
                        if (FormMain.Warehouse.Load(ref ErrorMessage))
                        {
                            // WarehouseNameState returns the state of the line's warehouse by name
                            // and reports a failed lookup through ErrorMessage.
                            string WarehouseStates = FormMain.Warehouse.WarehouseNameState(WarehouseName, ref ErrorMessage);//获取仓库状态
                            if (ErrorMessage == "")
                            {
                                // Only lines whose warehouse is still a 仓库 or 店铺 can be changed.
                                // Any other state means it was deleted, and the user is offered a
                                // restore.
                                if (WarehouseStates == "仓库" || WarehouseStates == "店铺")
                                {
                                    bool IsReturn = checkBoxReturn.Checked;
                                    // Arguments: this window, the slip number, the slip's list
                                    // row, the 1-based line number, the matching 0-based row
                                    // index, and the return flag.
                                    FormInputStockDetail frmInputStockDetail = new FormInputStockDetail(this, OperatingStockID, OperatingStockRow, StockDetailRowNumber, StockDetailRowNumber - 1, IsReturn);
                                    frmInputStockDetail.ShowDialog(this);
                                    // Focus goes back to the grid after the modal detail window
                                    // closes.
                                    dataGridView.Focus();
                                }
                                else
                                {
                                    if (MessageBox.Show(this, "这笔进货信息涉及的 “" + WarehouseName + "” 已经被删除，您不能再修改这笔进货信息。如果您需要修改这笔进货信息，您需要先恢复 “" + WarehouseName + "” 的基本信息。\n您现在是否想要恢复 “" + WarehouseName + "” 的基本信息？" , "请确认是否恢复已删除数据", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                                    {
                                        // ActiveWarehouse restores the deleted warehouse; only
                                        // after that succeeds is the detail window opened for the
                                        // line.
                                        if (FormMain.Warehouse.ActiveWarehouse(WarehouseName, ref ErrorMessage))
                                        {
                                            // This marks the warehouse list as stale so the next
                                            // Load fetches the restored entry.
                                            FormMain.Warehouse.Loaded = false;
                                            bool IsReturn = checkBoxReturn.Checked;
                                            FormInputStockDetail frmInputStockDetail = new FormInputStockDetail(this, OperatingStockID, OperatingStockRow, StockDetailRowNumber, StockDetailRowNumber - 1, IsReturn);
                                            frmInputStockDetail.ShowDialog(this);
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
        }

        /// <summary>
        /// “新增进货商品”按钮的单击事件的响应方法
        /// </summary>
        /// <param name="sender">事件响应对象</param>
        /// <param name="e">事件参数</param>
        private void buttonNewDetail_Click(object sender, EventArgs e)
        {
            buttonNewDetail.Focus();
            if (buttonNewDetail.Focused)
            {
                bool SomeWrong = false;

                // The same rule as in modify: the base information must be saved before a line can
                // be attached to the slip.
                if (!StockBaseInfoSaved)                                // 如果进货单基本信息有修改没有保存
                {
                    // Only the number, paid amount and length checks run here; the supplier and
                    // account are checked again on the final save.
                    string ErrorMessage = CheckData(false, false);      // 检查基本信息是否符合要求
                    if (ErrorMessage == "")                             // 如果全部信息均符合要求
                    {
                        ClassLibraryCommon.ClassWaitMessage ClassWaitMessageObject = new ClassLibraryCommon.ClassWaitMessage("正在生成数据，请稍候......");
                        ClassWaitMessageObject.Show();
                        if (SaveStockBaseInfo(ref ErrorMessage))            // 如果保存进货单基本信息成功
                        {
                            ClassLibraryOperation.Stock.ClassStockDetail ClassStockDetailObject = (ClassLibraryOperation.Stock.ClassStockDetail)FormMain.Stock.StockDetail[OperatingStockRow];
                            // The grid is bound to the slip's detail table only after the base
                            // record exists, so new lines have a table to appear in.
                            if (RefreshDetail())                            // 如果刷新本地数据表成功
                            {
                                ClassWaitMessageObject.Hide();
                                StockBaseInfoSaved = true;                  // 基本信息刚刚保存过，所以把基本信息的状态设为“已保存”，以便检测用户有没有修改过任何数据
                                // Once the slip is stored under this number, the number can no
                                // longer be edited or regenerated.
                                textBoxStockID.Enabled = false;
                                buttonCheckStockIDDup.Enabled = false;
                                buttonNewStockID.Enabled = false;
                            }
                            else//刷新本地数据表失败
                            {
                                ClassWaitMessageObject.Hide();
                                SomeWrong = true;
                            }
                        }
                        else//保存进货单基本信息失败
                        {
                            ClassWaitMessageObject.Hide();
                            // SomeWrong keeps the detail window from opening.
                            SomeWrong = true;
                            if (checkBoxReturn.Checked)
                            {
                                // Two lines are added: one with the error code and one saying why
                                // an automatic save was attempted before adding a line.
                                ErrorMessage = ErrorMessage + "错误代码：0503110901。自动保存退货单基本信息失败。\n";
                                ErrorMessage = ErrorMessage + "在新增退货商品之前，系统需要自动保存退货单的基本信息。自动保存退货单基本信息失败。\n";
                            }
                            else
                            {
                                ErrorMessage = ErrorMessage + "错误代码：0503110901。自动保存进货单基本信息失败。\n";
                                ErrorMessage = ErrorMessage + "在新增进货商品之前，系统需要自动保存进货单的基本信息。自动保存进货单基本信息失败。\n";
                            }
                            MessageBox.Show(this, ErrorMessage, "自动保存失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }
                    }
                    else                                                // 如果有错误信息
                    {
                        SomeWrong = true;
                        if (checkBoxReturn.Checked)
                        {
                            ErrorMessage = ErrorMessage + "在新增退货商品之前，系统需要自动保存退货单的基本信息。自动保存退货单基本信息失败。\n";
                        }
                        else
                        {
                            ErrorMessage = ErrorMessage + "在新增进货商品之前，系统需要自动保存进货单的基本信息。自动保存进货单基本信息失败。\n";
                        }
                        MessageBox.Show(this, ErrorMessage, "自动保存失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                }

                // In modify mode, or once the base record is saved and unchanged, this point is
                // reached directly and the detail window opens at once.
                if (!SomeWrong)                                         // 如果要启动新增进货单详细信息窗口时所有需要的条件都已满足
                {
                    bool IsReturn = checkBoxReturn.Checked;
                    ClassLibraryOperation.Stock.ClassStockDetail TempObject = (ClassLibraryOperation.Stock.ClassStockDetail)FormMain.Stock.StockDetail[OperatingStockRow];
                    // -1 for both the line number and the row index opens the detail window for a
                    // new line.
                    FormInputStockDetail frmInputStockDetail = new FormInputStockDetail(this, OperatingStockID, OperatingStockRow, -1, -1, IsReturn);
                    frmInputStockDetail.ShowDialog(this);
                    dataGridView.Focus();
                }
            }
        }

        /// <summary>
        /// 禁用或启用按钮
        /// </summary>
        /// <param name="State">按钮应该处于的状态</param>
        private void EnableButtons(bool State)
        {
            // Covers the number, detail, save, cancel and print buttons. The discount button and
            // the three "..." buttons are not part of this set and stay usable while the lists
            // load.
            buttonCheckStockIDDup.Enabled = State;
            buttonNewStockID.Enabled = State;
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
        /// 装载员工信息列表
        /// </summary>
        private void LoadStaffList()
        {
            string ErrorMessage = "";

            // Staff.Load fills the shared staff list, and FillComboBox copies it into the handler
            // box.
            if (FormMain.Staff.Load(ref ErrorMessage))
            {
                FormMain.Staff.FillComboBox(ref comboBoxStaff, 1);  // 把本地员工信息添加到下拉列表框中
            }
            else
            {
                ErrorMessage = ErrorMessage + "错误代码：0503142038。装载员工信息列表失败。\n";
                MessageBox.Show(this, ErrorMessage, "装载员工信息列表失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// 装载供货商信息列表
        /// </summary>
        private void LoadVendorList()
        {
            string ErrorMessage = "";
            // The four filter values are passed to Bargainer.Load as given; on success
            // FillComboBox copies the loaded suppliers into the supplier box.
            if (FormMain.Bargainer.Load("是", "%", "%", "%", ref ErrorMessage))
            {
                FormMain.Bargainer.FillComboBox(ref comboBoxVendor, 1);     // 把本地供货商信息添加到下拉列表框中
            }
            else
            {
                ErrorMessage = ErrorMessage + "错误代码：0503142040。装载供货商信息列表失败。\n";
                MessageBox.Show(this, ErrorMessage, "装载供货商信息列表失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// 装载资金账户信息列表
        /// </summary>
        private void LoadAccountList()
        {
            string ErrorMessage = "";

            // On failure FillComboBox is not called, so the box keeps the items it already had and
            // only the message box reports the problem.
            if (FormMain.Account.Load(ref ErrorMessage))
            {
                FormMain.Account.FillComboBox(ref comboBoxAccount);         // 把本地资金账户信息添加到下拉列表框中
            }
            else
            {
                ErrorMessage = ErrorMessage + "错误代码：0503142042。装载资金账户信息列表失败。\n";
                MessageBox.Show(this, ErrorMessage, "装载资金账户信息列表失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// 改变dataGridView中选中的行的方法
        /// </summary>
        /// <param name="Number">进货单详细商品的序号</param>
        public void SelectRow(int Number)
        {
            // Example: Number 3 selects the first cell of grid row index 2. The grid must hold at
            // least Number rows for the indexer to find the cell.
            if (Number > 0)
            {
                ClassLibraryOperation.Stock.ClassStockDetail ClassStockDetailObject = (ClassLibraryOperation.Stock.ClassStockDetail)FormMain.Stock.StockDetail[OperatingStockRow];
                // Number is the 1-based line number. 0 or less leaves the selection as it is.
                dataGridView.CurrentCell = dataGridView[0, Number - 1];
            }
        }

        /// <summary>
        /// “删除进货商品”按钮的单击事件的响应方法
        /// </summary>
        /// <param name="sender">事件响应对象</param>
        /// <param name="e">事件参数</param>
        private void buttonDeleteDetail_Click(object sender, EventArgs e)
        {
            buttonDeleteDetail.Focus();
            if (buttonDeleteDetail.Focused)
            {
                // The line number comes from column 0 and the product name for the prompt from
                // column 1 of the current row.
                if (dataGridView.CurrentRow != null)
                {
                    ClassLibraryOperation.Stock.ClassStockDetail TempObject = (ClassLibraryOperation.Stock.ClassStockDetail)FormMain.Stock.StockDetail[OperatingStockRow];
                    int Number = int.Parse(dataGridView[0, dataGridView.CurrentCellAddress.Y].Value.ToString());
                    string Name = dataGridView[1, dataGridView.CurrentCellAddress.Y].Value.ToString();
                    DialogResult TempResult;

                    if (checkBoxReturn.Checked)
                    {
                        TempResult = MessageBox.Show(this, "是否删除第" + Number.ToString() + "行（商品为 “" + Name + "” ）退货信息？", "请确认删除", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    }
                    else
                    {
                        TempResult = MessageBox.Show(this, "是否删除第" + Number.ToString() + "行（商品为 “" + Name + "” ）进货信息？", "请确认删除", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    }

                    if (TempResult == DialogResult.Yes)
                    {
                        string ErrorMessage = "";
                        // As in modify, the line number is used as a 1-based row position in the
                        // stored detail table to find the line's warehouse.
                        string WarehouseName = TempObject.StockDetailListDS.Tables[0].Rows[Number - 1]["仓库"].ToString();
                        if (FormMain.Warehouse.Load(ref ErrorMessage))
                        {
                            string WarehouseStates = FormMain.Warehouse.WarehouseNameState(WarehouseName, ref ErrorMessage);//获取仓库状态
                            if(ErrorMessage == "")
                            {
                                if (WarehouseStates == "仓库" || WarehouseStates == "店铺")
                                {
                                    ClassLibraryCommon.ClassWaitMessage ClassWaitMessageObject = new ClassLibraryCommon.ClassWaitMessage("正在删除数据，请稍候......");
                                    ClassWaitMessageObject.Show();
                                    // DeleteDetail returns true once the line is gone, the total
                                    // box is updated and the grid reloaded.
                                    if (DeleteDetail(Number, ref ErrorMessage))
                                    {
                                        // DeleteDetail has already set the total from the
                                        // remaining lines. Passing it through SetMoneyText makes
                                        // the paid amount follow, unless the user has edited it.
                                        string MoneyText = textBoxMoney.Text;
                                        SetMoneyText(MoneyText);
                                        ClassWaitMessageObject.Hide();
                                    }
                                    else
                                    {
                                        ClassWaitMessageObject.Hide();
                                        MessageBox.Show(this, ErrorMessage, "删除失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                    }
                                    // Focus returns to the grid whether or not the delete worked.
                                    dataGridView.Focus();
                                }
                                else
                                {
                                    if (MessageBox.Show(this, "这笔进货信息涉及的 “" + WarehouseName + "” 已经被删除，您不能再删除这笔进货信息。如果您需要删除这笔进货信息，您需要先恢复 “" + WarehouseName + "” 的基本信息。\n您现在是否想要恢复 “" + WarehouseName + "” 的基本信息？", "请确认是否恢复已删除数据", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                                    {
                                        if (FormMain.Warehouse.ActiveWarehouse(WarehouseName, ref ErrorMessage))
                                        {
                                            // The warehouse list is marked stale after the
                                            // restore, then the delete goes ahead as in the normal
                                            // branch.
                                            FormMain.Warehouse.Loaded = false;
                                            ClassLibraryCommon.ClassWaitMessage ClassWaitMessageObject = new ClassLibraryCommon.ClassWaitMessage("正在删除数据，请稍候......");
                                            ClassWaitMessageObject.Show();
                                            if (!DeleteDetail(Number, ref ErrorMessage))
                                            {
                                                ClassWaitMessageObject.Hide();
                                                 MessageBox.Show(this, ErrorMessage, "删除失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                            }
                                            else
                                            {
                                                ClassWaitMessageObject.Hide();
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
                    }
                }
                else
                {
                    MessageBox.Show(this, "请先选择需要删除的商品。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
        }

        /// <summary>
        /// 删除指定的进货单详细商品
        /// </summary>
        /// <param name="Number">进货单详细商品的序号</param>
        /// <param name="ErrorMessage">错误信息</param>
        /// <returns>操作是否成功，成功返回true，失败返回false</returns>
        private bool DeleteDetail(int Number, ref string ErrorMessage)
        {
            bool SomeWrong = false;
            // The stored line is deleted first; the total and grid are refreshed only after that
            // succeeds.
            ClassLibraryOperation.Stock.ClassStockDetail ClassStockDetailObject = (ClassLibraryOperation.Stock.ClassStockDetail)FormMain.Stock.StockDetail[OperatingStockRow];
            if (ClassStockDetailObject.Delete(Number, ref ErrorMessage))        // 从数据库中删除这条详细信息
            {
                // true means the line was deleted and the total and grid were refreshed.
                SomeWrong = true;
                // The stored total may be negative for a return, so Math.Abs gives the positive
                // figure the box displays.
                textBoxMoney.Text = Math.Abs(ClassStockDetailObject.TotalMoney()).ToString("0.00");
                // DeleteDS reloads all lines from the database and reselects the same position, or
                // the new last row.
                DeleteDS(Number);
            }
            else
            {
                ErrorMessage = ErrorMessage + "错误代码：0503292314。删除进货单详细信息失败。\n";
            }
            return SomeWrong;
        }

        /// <summary>
        /// 判断“进货单编号”是否重复的单击事件的响应方法
        /// </summary>
        /// <param name="sender">事件发送对象</param>
        /// <param name="e">参数</param>
        private void buttonCheckStockIDDup_Click(object sender, EventArgs e)
        {
            // Lets the user test a typed number without saving. An empty number, a length over 20,
            // a failed lookup and an existing number each get a message and send focus back to the
            // box with its text selected.
            string ErrorMessage = "";
            string StockID = textBoxStockID.Text.Trim();
            if (StockID != "")
            {
                if (checkBoxReturn.Checked)
                {
                    ClassLibraryCommon.ClassData.CheckStringLength(StockID, 20, "退货单编号", ref ErrorMessage);
                }
                else
                {
                    ClassLibraryCommon.ClassData.CheckStringLength(StockID, 20, "进货单编号", ref ErrorMessage);
                }

                if (ErrorMessage == "")
                {
                    // The existence result is used only when ErrorMessage stays empty.
                    bool StockIDX = FormMain.Stock.StockIDExist(StockID, ref ErrorMessage);
                    if (ErrorMessage == "")
                    {
                        if (StockIDX)
                        {
                            if (checkBoxReturn.Checked)
                            {
                                MessageBox.Show(this, "退货单编号 “" + StockID + "” 已经存在，请重新输入一个退货单编号，或让系统自动生成一个退货单编号。", "退货单编号重复", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            }
                            else
                            {
                                MessageBox.Show(this, "进货单编号 “" + StockID + "” 已经存在，请重新输入一个进货单编号，或让系统自动生成一个进货单编号。", "进货单编号重复", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            }
                            textBoxStockID.SelectAll();
                            textBoxStockID.Focus();
                        }
                        else
                        {
                            // A free number only gets a confirmation; no flag or field is changed.
                            if (checkBoxReturn.Checked)
                            {
                                MessageBox.Show(this, "退货单编号 “" + StockID + "” 有效，您可以输入退货单的其它信息了。", "退货单编号有效", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            }
                            else
                            {
                                MessageBox.Show(this, "进货单编号 “" + StockID + "” 有效，您可以输入进货单的其它信息了。", "进货单编号有效", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            }

                        }

                    }
                    else
                    {
                        if (checkBoxReturn.Checked)
                        {
                            MessageBox.Show(this, ErrorMessage, "检查退货单编号是否重复失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }
                        else
                        {
                            MessageBox.Show(this, ErrorMessage, "检查进货单编号是否重复失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }
                        textBoxStockID.SelectAll();
                        textBoxStockID.Focus();
                    }
                }
                else
                {
                    if (checkBoxReturn.Checked)
                    {
                        MessageBox.Show(this, ErrorMessage, "检查退货单编号无效", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                    else
                    {
                        MessageBox.Show(this, ErrorMessage, "检查进货单编号无效", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                    textBoxStockID.SelectAll();
                    textBoxStockID.Focus();
                }
            }
            else
            {
                if (checkBoxReturn.Checked)
                {
                    MessageBox.Show(this, "“退货单编号”不能为空，请输入一个退货单编号或自动生成退货单编号。", "退货单编号无效", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                else
                {
                    MessageBox.Show(this, "“进货单编号”不能为空，请输入一个进货单编号或自动生成进货单编号。", "进货单编号无效", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                textBoxStockID.SelectAll();
                textBoxStockID.Focus();
            }
        }

        /// <summary>
        /// 获取指定进货单序号对应的行列号
        /// </summary>
        /// <param name="StockID">指定进货单编号</param>
        /// <returns>如果找到匹配的记录则返回数字，如果没找到，则返回-1</returns>
        private int GetRowNumber(string StockID)
        {
            // Linear scan of the shared slip list by its 进货单编号 column; the first match wins.
            bool IsFound = false;
            int RowNumber = -1;
            for (int i = 0; i < FormMain.Stock.StockListDS.Tables[0].Rows.Count; i++)
            {
                // Slip numbers are compared case-insensitively.
                if (StockID.ToUpper() == FormMain.Stock.StockListDS.Tables[0].Rows[i]["进货单编号"].ToString().ToUpper())
                {
                    RowNumber = i;          // 找到记录后，先把行号写入RowNumber ，以免执行for循环的后++使此值不正确
                    IsFound = true;
                    break;
                }
            }
            if (!IsFound)
            {
                // A miss is reported to the user here, and -1 is returned for the caller to store.
                MessageBox.Show(this, "准备进货单基本信息失败，请将此问题向管理员汇报。", "准备数据失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            return RowNumber;
        }

        /// <summary>
        /// 设置进货总金额字符串
        /// 如果用户没有修改过付款数额，那么把进货总金额字符串赋值给付款数额文本框
        /// 如果用户做过修改，那么不用把进货总金额赋值给付款数额文本框
        /// </summary>
        /// <param name="MoneyText">进货总金额的字符串表示</param>
        public void SetMoneyText(string MoneyText)
        {
            // Setting the total fires textBoxMoney_TextChanged, but the debt labels change only
            // through the paid box, whose TextChanged calls SetDRInfo. Example: a total of 150.00
            // with the paid box untouched copies 150.00 there too, and this slip's debt shows
            // 0.00.
            textBoxMoney.Text = MoneyText;
            // Once the user has typed a digit into the paid box, later total changes no longer
            // copy into it.
            if (!UserModifiedPaiedMoney)                // 如果用户没有修改过付款数额一项，则把进货总金额赋值给付款数额
            {
                textBoxPaiedMoney.Text = MoneyText;
            }
        }

        /// <summary>
        /// 在本地 DS 数据表中新增一条记录的方法，可以减少从后台服务器刷新的次数
        /// </summary>
        /// <param name="Number">单内序号</param>
        public void AddDS(int Number)
        {
            // Adds one line to the grid's copy without reloading from the database; the line must
            // already be in the slip's StockDetailListDS.
            DataRow[] TempRow; //查询语句到dr中去
            // A DataTable.Select filter. Only the first matching row is imported, and nothing
            // happens when the line is not found.
            string TempSql = "单内序号=" + Number.ToString();
            ClassLibraryOperation.Stock.ClassStockDetail ClassStockDetailObject = (ClassLibraryOperation.Stock.ClassStockDetail)FormMain.Stock.StockDetail[OperatingStockRow];
            TempRow = ClassStockDetailObject.StockDetailListDS.Tables[0].Select(TempSql);

            if (TempRow.Length > 0)
            {
                DataRow Row = TempRow[0];
                // ImportRow copies the row's values into the grid copy and leaves the stored table
                // unchanged.
                DS.Tables[0].ImportRow(Row);
                // The imported row is the last one, so its index is Count - 1.
                int LastRowNumber = DS.Tables[0].Rows.Count - 1;            // 确定最后添加的记录的行号
                // The imported row gets the same absolute-value treatment as RefreshDetail applies
                // to the whole table.
                DS.Tables[0].Rows[LastRowNumber]["进货数量"] = Math.Abs(decimal.Parse(DS.Tables[0].Rows[LastRowNumber]["进货数量"].ToString()));
                DS.Tables[0].Rows[LastRowNumber]["金额"] = Math.Abs(decimal.Parse(DS.Tables[0].Rows[LastRowNumber]["金额"].ToString()));
            }
        }

        /// <summary>
        /// 在本地 DS 数据表中更新一条进货商品详细信息记录的方法，可以减少从后台服务器刷新的次数
        /// </summary>
        /// <param name="Number">单内序号</param>
        public void UpdateDS(int Number)
        {
            // All lines are reloaded from the database and the grid is rebound to a fresh copy,
            // then the selection is restored by position.
            string ErrorMessage = "";
            ClassLibraryOperation.Stock.ClassStockDetail ClassStockDetailObject = (ClassLibraryOperation.Stock.ClassStockDetail)FormMain.Stock.StockDetail[OperatingStockRow];
            if (ClassStockDetailObject.Load(ref ErrorMessage))      // 装载DS数据表
            {
                DS.Clear();
                DS = ClassStockDetailObject.StockDetailListDS.Copy();
                dataGridView.DataSource = DS;
                dataGridView.DataMember = DS.Tables[0].TableName;
                for (int i = 0; i < DS.Tables[0].Rows.Count; i++)
                {
                    DS.Tables[0].Rows[i]["进货数量"] = Math.Abs(decimal.Parse(DS.Tables[0].Rows[i]["进货数量"].ToString()));
                    DS.Tables[0].Rows[i]["金额"] = Math.Abs(decimal.Parse(DS.Tables[0].Rows[i]["金额"].ToString()));
                }
                // Example: Number 5 with 5 rows selects row index 4; Number 6 with 5 rows selects
                // the last row, index 4; with no rows nothing is selected.
                if (Number <= dataGridView.RowCount)
                {
                    dataGridView.CurrentCell = dataGridView[0, Number - 1];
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

        /// <summary>
        /// Same reload and absolute-value pass as UpdateDS; DeleteDetail calls it after a line has
        /// been removed.
        /// </summary>
        public void DeleteDS(int Number)
        {
           string ErrorMessage = "";
           ClassLibraryOperation.Stock.ClassStockDetail ClassStockDetailObject = (ClassLibraryOperation.Stock.ClassStockDetail)FormMain.Stock.StockDetail[OperatingStockRow];
            if (ClassStockDetailObject.Load(ref ErrorMessage))      // 装载DS数据表
            {
                DS.Clear();
                DS = ClassStockDetailObject.StockDetailListDS.Copy();
                dataGridView.DataSource = DS;
                dataGridView.DataMember = DS.Tables[0].TableName;
                for (int i = 0; i < DS.Tables[0].Rows.Count; i++)
                {
                    DS.Tables[0].Rows[i]["进货数量"] = Math.Abs(decimal.Parse(DS.Tables[0].Rows[i]["进货数量"].ToString()));
                    DS.Tables[0].Rows[i]["金额"] = Math.Abs(decimal.Parse(DS.Tables[0].Rows[i]["金额"].ToString()));
                }
                // After a delete the same position is selected again. If the last line was
                // removed, the new last row is selected instead.
                if (Number <= dataGridView.RowCount)
                {
                    dataGridView.CurrentCell = dataGridView[0, Number - 1];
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

        /// <summary>
        /// dataGridView的CellDoubleClick事件的响应方法
        /// </summary>
        /// <param name="sender">事件发送对象</param>
        /// <param name="e">参数</param>
        private void dataGridView_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // RowIndex is -1 for a double-click on a column header, which is ignored.
            if (e.RowIndex >= 0)        // 如果所选中的行有效
            {
                buttonModifyDetail_Click(sender, e); // 触发相应的修改方法
            }
        }

        /// <summary>
        /// dataGridView的KeyDown事件的响应方法，当按下Enter键的时候打开详细编辑窗口
        /// </summary>
        /// <param name="sender">事件发送对象</param>
        /// <param name="e">参数</param>
        private void dataGridView_KeyDown(object sender, KeyEventArgs e)
        {
            // Insert adds a line, Delete removes the current one and Enter edits it, through the
            // same handlers the buttons and the context menu use, so the same checks apply.
            if (e.KeyCode == Keys.Insert)
            {
                buttonNewDetail_Click(sender, e);
            }
            else if (e.KeyCode == Keys.Delete)
            {
                buttonDeleteDetail_Click(sender, e);
            }
            else if (e.KeyCode == Keys.Enter)
            {
                // Enter in the grid opens the selected line instead of moving on.
                e.Handled = true;
                buttonModifyDetail_Click(sender, e);
            }
        }

        /// <summary>
        /// “新增进货商品”菜单项的单击事件的响应方法
        /// </summary>
        /// <param name="sender">事件发送对象</param>
        /// <param name="e">参数</param>
        private void 新增进货商品ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The context-menu items route to the button handlers, so the automatic save and the
            // warehouse checks run for them too.
            buttonNewDetail_Click(sender, e);
        }

        /// <summary>
        /// “修改进货商品”菜单项的单击事件的响应方法
        /// </summary>
        /// <param name="sender">事件发送对象</param>
        /// <param name="e">参数</param>
        private void 修改进货商品ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            buttonModifyDetail_Click(sender, e);
        }

        /// <summary>
        /// “删除进货商品”菜单项的单击事件的响应方法
        /// </summary>
        /// <param name="sender">事件发送对象</param>
        /// <param name="e">参数</param>
        private void 删除进货商品ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            buttonDeleteDetail_Click(sender, e);
        }

        /// <summary>
        /// dataGridView的MouseDown事件的响应方法
        /// </summary>
        /// <param name="sender">事件发送对象</param>
        /// <param name="e">参数</param>
        private void dataGridView_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)                             // 点的是右键
            {
                // Focus moves to the grid first so the context menu acts on it.
                dataGridView.Focus();
                // HitTest maps the click to a row; RowIndex is -1 below the last row or on a
                // header.
                DataGridView.HitTestInfo TempHit = dataGridView.HitTest(e.X, e.Y);
                if (TempHit.RowIndex >= 0)                                  // 而且点击位置是有效位置
                {
                    // Items 1 and 2 are modify and delete. They are hidden when the right click
                    // hits no row, leaving only "add".
                    contextMenuStrip.Items[1].Visible = true;
                    contextMenuStrip.Items[2].Visible = true;
                    if (!dataGridView.Rows[TempHit.RowIndex].Selected)      // 如果不曾选中此行
                    {
                        // The row under the cursor becomes current, so the context menu acts on
                        // the row that was clicked.
                        dataGridView.CurrentCell = dataGridView[0, TempHit.RowIndex];        // 将此行选中
                    }
                }
                else                                                        // 如果点击位置是无效位置
                {
                    contextMenuStrip.Items[1].Visible = false;
                    contextMenuStrip.Items[2].Visible = false;
                }
            }
            else if (e.Button == MouseButtons.Left)//点的是左键
            {
                DataGridView.HitTestInfo TempHit = dataGridView.HitTest(e.X, e.Y);
                // Only a left click on a column header with a current row records the key. The
                // column named 单内序号 is read by name, so the value is right wherever the user has
                // dragged that column.
                if ((TempHit.Type == DataGridViewHitTestType.ColumnHeader) && dataGridView.CurrentRow != null)
                {
                    // Clicking a column header starts a sort. The current line number is recorded
                    // first so dataGridView_Sorted can find the same line again.
                    CurrentKeyValue = int.Parse(dataGridView["单内序号", dataGridView.CurrentCellAddress.Y].Value.ToString());
                }
            }
        }

        /// <summary>
        /// “...”按钮的单击事件的响应方法
        /// </summary>
        /// <param name="sender">事件发送对象</param>
        /// <param name="e">参数</param>
        private void buttonManagmentAccount_Click(object sender, EventArgs e)
        {
            // The main menu item's Enabled state decides whether this dialog may open.
            if (FormMain.MenuAccountInfo.Enabled)
            {
                // The dialog opens in 选择 mode; after it closes, FormMain.ChoosedAccountName holds
                // the name to select in the reloaded list.
                WindowsApplicationMain.AccountInfo.FormAccountInfo TempForm = new WindowsApplicationMain.AccountInfo.FormAccountInfo("选择");
                TempForm.MinimizeBox = false;
                TempForm.WindowState = FormWindowState.Normal;
                TempForm.StartPosition = FormStartPosition.CenterScreen;
                TempForm.ShowDialog(this);                                  // 打开资金账户管理窗口
                // The dialog may have added or renamed accounts, so the list is rebuilt before the
                // chosen one is selected.
                LoadAccountList();                                          // 因为用户可能在资金账户管理窗口做了新增或修改操作，所以需要刷新数据
                ShowAccountInList(FormMain.ChoosedAccountName);             // 在资金账户下拉列表中选择指定的资金账户
            }
            else
            {
                MessageBox.Show(this, "您没有使用资金账户基本信息管理功能的权限。", "拒绝访问", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }
        /// <summary>
        /// 在资金账户下拉列表中选择指定的资金账户
        /// </summary>
        /// <param name="AccountName">指定的资金账户的名称</param>
        private void ShowAccountInList(string AccountName)
        {
            for (int i = 0; i < comboBoxAccount.Items.Count; i++)
            {
                // The match is case-insensitive and ignores surrounding spaces. No selection is
                // made when the name is not in the list.
                if (comboBoxAccount.Items[i].ToString().Trim().ToUpper() == AccountName.Trim().ToUpper())
                {
                    comboBoxAccount.SelectedIndex = i;
                    break;
                }
            }
        }
        /// <summary>
        /// “...”按钮的单击事件的响应方法
        /// </summary>
        /// <param name="sender">事件发送对象</param>
        /// <param name="e">参数</param>
        private void buttonManagementVendor_Click(object sender, EventArgs e)
        {
            if (FormMain.MenuBargainer.Enabled)
            {
                // Opened with 往来单位模式, 选择 and 供货商; the picked name comes back in
                // FormMain.ChoosedBargainerName.
                WindowsApplicationMain.BargainerInfo.FormBargainer TempForm = new WindowsApplicationMain.BargainerInfo.FormBargainer("往来单位模式", "选择", "供货商");
                TempForm.MinimizeBox = false;
                TempForm.WindowState = FormWindowState.Normal;
                TempForm.StartPosition = FormStartPosition.CenterScreen;
                TempForm.ShowDialog(this);                                  // 打开业务往来单位管理窗口
                LoadVendorList();                                           // 因为用户可能在业务往来单位管理窗口做了新增或修改操作，所以需要刷新数据
                // Selecting the name fires comboBoxVendor_SelectedIndexChanged, which marks the
                // slip modified and unsaved.
                ShowVendorInList(FormMain.ChoosedBargainerName);            // 在供货商下拉列表中选择指定的供货商
                // The running debt is refreshed for the supplier picked in the dialog.
                SetDRBalance(FormMain.ChoosedBargainerName);
            }
            else
            {
                MessageBox.Show(this, "您没有使用业务往来单位基本信息管理功能的权限。", "拒绝访问", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }
        /// <summary>
        /// 在供货商下拉列表中选择指定的供货商
        /// </summary>
        /// <param name="BargainerName">指定的供货商的名称</param>
        private void ShowVendorInList(string BargainerName)
        {
            for (int i = 0; i < comboBoxVendor.Items.Count; i++)
            {
                // Case-insensitive match on trimmed text, first match only, as in
                // ShowAccountInList.
                if (comboBoxVendor.Items[i].ToString().Trim().ToUpper() == BargainerName.Trim().ToUpper())
                {
                    comboBoxVendor.SelectedIndex = i;
                    break;
                }
            }
        }

        /// <summary>
        /// “...”按钮的单击事件的响应方法
        /// </summary>
        /// <param name="sender">事件发送对象</param>
        /// <param name="e">参数</param>
        private void buttonManagementStaff_Click(object sender, EventArgs e)
        {
            if (FormMain.MenuStaffInfo.Enabled)
            {
                // Same pattern as the account and supplier dialogs: open in 选择 mode, reload the
                // list, then select FormMain.ChoosedStaffName.
                WindowsApplicationMain.StaffInfo.FormStaffInfo TempForm = new WindowsApplicationMain.StaffInfo.FormStaffInfo("选择");
                TempForm.MinimizeBox = false;
                TempForm.WindowState = FormWindowState.Normal;
                TempForm.StartPosition = FormStartPosition.CenterScreen;
                TempForm.ShowDialog(this);                                  // 打开员工基本信息管理窗口
                LoadStaffList();                                            // 因为用户可能在员工基本信息管理窗口做了新增或修改操作，所以需要刷新数据
                ShowStaffInList(FormMain.ChoosedStaffName);                 // 在员工下拉列表中选择指定的员工
            }
            else
            {
                MessageBox.Show(this, "您没有使用员工基本信息管理功能的权限。", "权限不足", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }
        /// <summary>
        /// 在员工下拉列表中选择指定的员工
        /// </summary>
        /// <param name="StaffName">指定的员工的名称</param>
        private void ShowStaffInList(string StaffName)
        {
            for (int i = 0; i < comboBoxStaff.Items.Count; i++)
            {
                if (comboBoxStaff.Items[i].ToString().Trim().ToUpper() == StaffName.Trim().ToUpper())
                {
                    // Selecting fires comboBoxStaff_SelectedIndexChanged, which runs CheckStaff on
                    // the chosen name.
                    comboBoxStaff.SelectedIndex = i;
                    break;
                }
            }
        }
        /// <summary>
        /// textBoxPaiedMoney的KeyPress事件的响应方法
        /// </summary>
        /// <param name="sender">事件发送对象</param>
        /// <param name="e">参数</param>
        private void textBoxPaiedMoney_KeyPress(object sender, KeyPressEventArgs e)
        {
        }

        /// <summary>
        /// textBoxPaiedMoney的KeyDown事件的响应方法，当已经编辑了付款金额时，记录下来
        /// </summary>
        /// <param name="sender">事件发送对象</param>
        /// <param name="e">参数</param>
        private void textBoxPaiedMoney_KeyDown(object sender, KeyEventArgs e)
        {
            // Key values 48–57 are the top-row digits and 96–105 are the keypad digits. Only
            // typing a digit marks the paid amount as user-edited. Typing a point, deleting or
            // pasting leaves SetMoneyText free to overwrite it.
            if ((e.KeyValue >= 48 && e.KeyValue <= 57) || (e.KeyValue >= 96 && e.KeyValue <= 105))     // 如果用户编辑了付款金额
            {
                // Once set, this stays true until buttonSaveNew_Click resets it for the next slip.
                UserModifiedPaiedMoney = true;
            }
        }

        /// <summary>
        /// 付款金额文本框的Leave事件的响应方法，用于检查付款金额的有效性
        /// </summary>
        /// <param name="sender">事件发送对象</param>
        /// <param name="e">参数</param>
        private void textBoxPaiedMoney_Leave(object sender, EventArgs e)
        {
            // No check is made when the user is heading for Cancel, so a bad value never blocks
            // closing.
            if (this.ActiveControl != buttonCancel)
            {
                // The same number rules as CheckData apply: an empty box is allowed, and an
                // invalid number or a negative value is refused.
                string TempText = textBoxPaiedMoney.Text.Trim();
                if (TempText != "")
                {
                    if (ClassLibraryCommon.ClassData.IsValidNumber(TempText))           // 如果用户输入的数字有效
                    {
                        decimal PaiedMoney = decimal.Parse(TempText);
                        if (PaiedMoney < 0)
                        {
                            if (checkBoxReturn.Checked)
                            {
                                MessageBox.Show(this, "“退款金额”一项不需输入负号。您只需输入数字即可。\n", "退款金额无效", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            }
                            else
                            {
                                MessageBox.Show(this, "“付款金额”一项不能输入负数。如果您要处理退货，请使用退货功能。\n", "付款金额无效", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            }
                            // Selecting the text and taking focus back keeps the user in the box
                            // until the value is fixed.
                            textBoxPaiedMoney.SelectAll();
                            textBoxPaiedMoney.Focus();
                        }
                    }
                    else                                                                    // 如果用户输入的数字无效
                    {
                        if (checkBoxReturn.Checked)
                        {
                            MessageBox.Show(this, "“退款金额”必须为不大于14位的数字（不含正负号和小数点，小数点后最多支持6位），请您重新输入。", "退款金额无效", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }
                        else
                        {
                            MessageBox.Show(this, "“付款金额”必须为不大于14位的数字（不含正负号和小数点，小数点后最多支持6位），请您重新输入。", "付款金额无效", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }
                        textBoxPaiedMoney.SelectAll();
                        textBoxPaiedMoney.Focus();
                    }
                }
                else
                {
                    // An empty paid box is normalised to 0.00.
                    textBoxPaiedMoney.Text = "0.00";
                }
            }
        }

        /// <summary>
        /// 备份进货单
        /// </summary>
        private void BackupStock()
        {
            // The number comes from OperatingStockID, which in modify mode is the stored number
            // the window opened with.
            BackupStockID = OperatingStockID;
            BackupVendor = FormMain.Stock.StockListDS.Tables[0].Rows[OperatingStockRow]["供货商"].ToString();
            BackupStockDate = DateTime.Parse(FormMain.Stock.StockListDS.Tables[0].Rows[OperatingStockRow]["进货日期"].ToString());
            BackupAccount = FormMain.Stock.StockListDS.Tables[0].Rows[OperatingStockRow]["货款支出账户"].ToString();
            BackupStaff = FormMain.Stock.StockListDS.Tables[0].Rows[OperatingStockRow]["经手人"].ToString();
            BackupMemo = FormMain.Stock.StockListDS.Tables[0].Rows[OperatingStockRow]["备注"].ToString();
            // Parsed straight from the list row, so the stored sign is kept.
            BackupMoney = decimal.Parse(FormMain.Stock.StockListDS.Tables[0].Rows[OperatingStockRow]["总金额"].ToString());
            BackupPaiedMoney = decimal.Parse(FormMain.Stock.StockListDS.Tables[0].Rows[OperatingStockRow]["付款金额"].ToString());

            ClassLibraryOperation.Stock.ClassStockDetail TempObject = (ClassLibraryOperation.Stock.ClassStockDetail)FormMain.Stock.StockDetail[OperatingStockRow];
            // This snapshot is taken before any editing, so a cancelled edit can be rebuilt by
            // RestoreStock and detected by DetailModified.
            BackupStockDetailItem.RowCount = TempObject.RowCount;
            // A copy of the table, not the shared one, so later reloads of the detail object do
            // not change the snapshot.
            BackupStockDetailItem.StockDetailListDS = TempObject.StockDetailListDS.Copy();
        }
        /// <summary>
        /// 判断进货单详细是否有修改
        /// </summary>
        /// <returns></returns>
        private bool DetailModified()
        {
            bool IsModified = false;
            // The snapshot from BackupStock is compared with the slip's current detail object,
            // which RefreshDetail, UpdateDS and DeleteDS reload from the database.
            ClassLibraryOperation.Stock.ClassStockDetail TempObject = (ClassLibraryOperation.Stock.ClassStockDetail)FormMain.Stock.StockDetail[OperatingStockRow];
            // Lines are compared cell by cell as strings, in row order. A different row count
            // alone counts as modified.
            if (BackupStockDetailItem.RowCount == TempObject.RowCount)
            {
                for (int i = 0; i < BackupStockDetailItem.RowCount; i++)
                {
                    for (int j = 0; j < BackupStockDetailItem.StockDetailListDS.Tables[0].Columns.Count; j++)
                    {
                        // Example: a quantity changed from 2 to 3 on any line ends both loops with
                        // IsModified true.
                        if (BackupStockDetailItem.StockDetailListDS.Tables[0].Rows[i][j].ToString() != TempObject.StockDetailListDS.Tables[0].Rows[i][j].ToString())
                        {
                            IsModified = true;
                            break;
                        }
                    }
                    if (IsModified)
                    {
                        break;
                    }
                }
            }
            else
            {
                IsModified = true;
            }
            return IsModified;
        }

        /// <summary>
        /// 窗口的FormClosing事件的响应方法
        /// </summary>
        /// <param name="sender">事件发送对象</param>
        /// <param name="e">参数</param>
        private void FormInputStock_FormClosing(object sender, FormClosingEventArgs e)//新增进货单包括新增退货单
        {
            if (!AllDataSaved)
            {
                string ErrorMessage = "";
                // The trimmed number is the one RestoreStock rebuilds in modify mode.
                string StockID = textBoxStockID.Text.Trim();
                // A new slip that was never saved, has no lines and no changes closes without any
                // prompt.
                if (RunningMode == "新增")
                {
                    // Something may already be stored: a base record saved before a line was
                    // added, or lines in the grid. In that case discarding has to delete it.
                    if (DataModified || dataGridView.RowCount != 0 || StockBaseInfoSaved)
                    {
                        DialogResult TempResult = MessageBox.Show(this, "是否真的放弃您刚才录入的所有数据？", "确认", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (TempResult == DialogResult.Yes)
                        {
                            // Only the slip saved in this window (SavedStockID) is deleted. It is
                            // looked up first, because it may never have reached the database.
                            bool TempV = StockBaseInfoExist(SavedStockID, ref ErrorMessage);        //进货单是否已经存在
                            if (ErrorMessage == "")
                            {
                                // When the lookup says the slip is not stored, nothing is deleted
                                // and the window simply closes.
                                if (TempV)
                                {
                                    // DeleteStock on the parent removes the slip; a failure is
                                    // reported, and the window still closes.
                                    if (!ParentWindow.DeleteStock(SavedStockID, ref ErrorMessage))  //删除作废进货单，包括有关的进货单详细数据和系统自动生成的账目共两项
                                    {
                                        ErrorMessage = ErrorMessage + "\n\n自动清除作废进货单失败，建议您使用删除进货单功能将该作废进货单手动删除。";
                                        MessageBox.Show(this, ErrorMessage, "自动清理作废进货单失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                    }
                                }
                            }
                            else
                            {
                                ErrorMessage = ErrorMessage + "\n\n自动清除作废进货单失败，建议您使用删除进货单功能将该作废进货单手动删除。";
                                MessageBox.Show(this, ErrorMessage, "自动清理作废进货单失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            }
                        }
                        else
                        {
                            // Answering No keeps the window open.
                            e.Cancel = true;
                        }
                    }
                }
                else
                {
                    // Detail lines are written to the database as soon as they are edited. Changed
                    // lines therefore count as unsaved work, even when the base fields are
                    // unchanged.
                    if (DataModified || DetailModified())
                    {
                        DialogResult TempResult = MessageBox.Show(this, "是否真的放弃您刚才修改的所有数据？", "确认", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (TempResult == DialogResult.Yes)
                        {
                            // Discarding an edit rebuilds the slip from the backup taken when the
                            // window opened. If that fails, the window stays open.
                            if (RestoreStock(StockID, ref ErrorMessage))
                            {
                                // After a successful restore the parent selects the rebuilt slip.
                                ParentWindow.SelectRow(StockID);                     // 在父窗口中选择正确的记录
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
        }
        /// <summary>
        /// 恢复进货单
        /// </summary>
        /// <param name="StockID">进货单编号</param>
        /// <param name="ErrorMessage">错误信息</param>
        /// <returns></returns>
        private bool RestoreStock(string StockID, ref string ErrorMessage) 
        {
            bool OperationSucceed = true;
            // The detail object is fetched before the delete; the backed-up lines are added back
            // through this same object.
            ClassLibraryOperation.Stock.ClassStockDetail TempObject = (ClassLibraryOperation.Stock.ClassStockDetail)FormMain.Stock.StockDetail[OperatingStockRow];
            // Restoring is done by deleting the whole slip and adding it again. The backed-up
            // lines go in first and the base record last. A failed line stops the process before
            // the base record is added.
            if (ParentWindow.DeleteStock(StockID, ref ErrorMessage))
            {
                for (int i = 0; i < BackupStockDetailItem.StockDetailListDS.Tables[0].Rows.Count; i++)
                {
                    // Each line is added back with its original line number and stored values,
                    // signs included.
                    int RowNumber = int.Parse(BackupStockDetailItem.StockDetailListDS.Tables[0].Rows[i]["单内序号"].ToString());
                    string MerchandiseID = BackupStockDetailItem.StockDetailListDS.Tables[0].Rows[i]["商品内码"].ToString();
                    string Name = BackupStockDetailItem.StockDetailListDS.Tables[0].Rows[i]["商品名称"].ToString();
                    string Unit = BackupStockDetailItem.StockDetailListDS.Tables[0].Rows[i]["计量单位"].ToString();
                    decimal Price = decimal.Parse(BackupStockDetailItem.StockDetailListDS.Tables[0].Rows[i]["进货单价"].ToString());
                    decimal Amount = decimal.Parse(BackupStockDetailItem.StockDetailListDS.Tables[0].Rows[i]["进货数量"].ToString());
                    decimal Money = decimal.Parse(BackupStockDetailItem.StockDetailListDS.Tables[0].Rows[i]["金额"].ToString());
                    string WarehouseName = BackupStockDetailItem.StockDetailListDS.Tables[0].Rows[i]["仓库"].ToString();
                    string Memo = BackupStockDetailItem.StockDetailListDS.Tables[0].Rows[i]["备注"].ToString();
                    if (!TempObject.Add(RowNumber, MerchandiseID, Name, Unit, Price, Amount, Money, WarehouseName, Memo, ref ErrorMessage))
                    {
                        OperationSucceed = false;
                        break;
                    }
                }
                if (OperationSucceed)
                {
                    // The base record comes entirely from the backup fields except the slip type,
                    // which follows the checkbox; that box is fixed while a slip is edited.
                    StockID = BackupStockID;
                    string RecordType = checkBoxReturn.Checked ? "退货" : "进货";
                    // The settled status is recomputed from the backed-up amounts by the same
                    // equality rule as InsertStockBaseInfo.
                    string ArrearageType = (BackupMoney == BackupPaiedMoney) ? "已结算" : "";
                    string Vendor = BackupVendor;
                    DateTime StockDate = BackupStockDate;
                    string FundAccount = BackupAccount;
                    string Staff = BackupStaff;
                    decimal Money = BackupMoney;
                    decimal PaiedMoney = BackupPaiedMoney;
                    string Memo = BackupMemo;
                    if (FormMain.Stock.Add(StockID, StockDate, RecordType, Vendor, Money, ArrearageType, PaiedMoney, FundAccount, Staff, Memo, ref ErrorMessage))
                    {
                        // The parent's list gains the row again and selects it.
                        ParentWindow.AddDS(StockID);                        // 更新父窗口的本地进货单列表
                        ParentWindow.SelectRow(StockID);                    // 在父窗口中选择正确的记录
                    }
                    else
                    {
                        OperationSucceed = false;
                    }
                }
            }
            else
            {
                // If the delete fails nothing is added back, and the caller keeps the window open.
                ErrorMessage = ErrorMessage + "错误代码：0511281054。清除临时数据失败。\n";
                OperationSucceed = false;
            }
            return OperationSucceed;
        }

        /// <summary>
        /// dataGridView的ColumnWidthChanged事件的响应方法
        /// </summary>
        /// <param name="sender">事件发送对象</param>
        /// <param name="e">参数</param>
        private void dataGridView_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            // ResizeDataGridView changes column widths, which raises this event again. The flag
            // stops that recursion.
            if (!Layoutting)
            {
                Layoutting = true;
                ClassLibraryCommon.ClassInterface.ResizeDataGridView(ref dataGridView);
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
        /// Fires after a header click has sorted the grid; CurrentKeyValue was stored by
        /// dataGridView_MouseDown before the sort.
        /// </summary>
        private void dataGridView_Sorted(object sender, EventArgs e)
        {
            SetListFoucs();
        }

        /// <summary>
        /// Linear search over the sorted rows; when no row holds the remembered line number, the
        /// selection is left as the grid set it.
        /// </summary>
        private void SetListFoucs()
        {
            // After sorting, the row holding the remembered 单内序号 is selected again, keeping the
            // same column.
            for (int i = 0; i < dataGridView.RowCount; i++)
            {
                int Number = int.Parse(dataGridView["单内序号", i].Value.ToString());
                if (Number == CurrentKeyValue)
                {
                    // CurrentCellAddress.X keeps the column the user was on.
                    dataGridView.CurrentCell = dataGridView[dataGridView.CurrentCellAddress.X, i];
                    break;
                }
            }
        }

        /// <summary>
        /// “计算器”按钮的单击事件的响应方法
        /// </summary>
        /// <param name="sender">事件响应对象</param>
        /// <param name="e">事件参数</param>
        private void buttonCalc_Click(object sender, EventArgs e)
        {
            try
            {
                // Any failure to start the calculator is reported instead of thrown.
                System.Diagnostics.Process.Start("calc.exe");
            }
            catch
            {
                MessageBox.Show(this, "当前环境不能启动计算器。", "启动计算器失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// “退货”复选框的CheckedChanged事件的响应方法
        /// </summary>
        /// <param name="sender">事件发送对象</param>
        /// <param name="e">参数</param>
        private void checkBoxReturn_CheckedChanged(object sender, EventArgs e)
        {
            // Only the look changes here: colour, window title and, through SetReturnTips, every
            // caption. The sign handling happens when saving and printing, from the same checkbox.
            if (checkBoxReturn.Checked)
            {
                checkBoxReturn.ForeColor = Color.Red;
                SetReturnTips(true);
                this.Text = "新增退货单";
            }
            else
            {
                checkBoxReturn.ForeColor = Color.Black;
                SetReturnTips(false);
                this.Text = "新增进货单";
            }
        }

        /// <summary>
        /// 设置“退货”复选框有关的提示字符串
        /// </summary>
        /// <param name="State"></param>
        private void SetReturnTips(bool State)
        {
            // True switches every caption to return wording with red highlights; false restores
            // purchase wording in black.
            if (State)
            {
                groupBoxBaseInfo.Text = "退货单基本信息";
                labelTitle.Text = "进货单 - 退货";
                labelTitle.ForeColor = Color.Red;
                labelStockID.Text = "退货单编号";
                buttonNewStockID.Text = "自动生成一个退货单编号&A";
                labelStockDate.Text = "退货日期";
                labelMoneyAccount.Text = "退款收款账户";
                labelPayMoney.Text = "退款金额";
                textBoxMoney.ForeColor = Color.Red;

                groupBoxDetailInfo.Text = "退货单详细信息";

                // The &N, &M and &D access keys are kept in both wordings, matching the hover tips
                // Alt+N, Alt+M and Alt+D.
                buttonNewDetail.Text = "新增退货商品&N";
                buttonModifyDetail.Text = "修改退货商品&M";
                buttonDeleteDetail.Text = "删除退货商品&D";

                // Columns 3 and 4 are 进货单价 and 进货数量 in the designer order.
                dataGridView.Columns[3].HeaderText = "退货单价";
                dataGridView.Columns[4].HeaderText = "退货数量";

                checkBoxKeepInfo.Text = "新增退货单时保留当前基本信息，以方便新增类似退货单&K";
                buttonSaveNew.Text = "保存并新增退货单&S";

                // The context-menu items get the same wording as the buttons.
                新增进货商品ToolStripMenuItem.Text = "新增退货商品";
                修改进货商品ToolStripMenuItem.Text = "修改退货商品";
                删除进货商品ToolStripMenuItem.Text = "删除退货商品";
            }
            else
            {
                groupBoxBaseInfo.Text = "进货单基本信息";
                labelTitle.Text = "进货单";
                labelTitle.ForeColor = Color.Black;
                labelStockID.Text = "进货单编号";
                buttonNewStockID.Text = "自动生成一个进货单编号&A";
                labelStockDate.Text = "进货日期";
                labelMoneyAccount.Text = "货款支出账户";
                labelPayMoney.Text = "付款金额";
                textBoxMoney.ForeColor = Color.Black;

                groupBoxDetailInfo.Text = "进货单详细信息";

                buttonNewDetail.Text = "新增进货商品&N";
                buttonModifyDetail.Text = "修改进货商品&M";
                buttonDeleteDetail.Text = "删除进货商品&D";

                dataGridView.Columns[3].HeaderText = "进货单价";
                dataGridView.Columns[4].HeaderText = "进货数量";

                checkBoxKeepInfo.Text = "新增进货单时保留当前基本信息，以方便新增类似进货单&K";
                buttonSaveNew.Text = "保存并新增进货单&S";

                新增进货商品ToolStripMenuItem.Text = "新增进货商品";
                修改进货商品ToolStripMenuItem.Text = "修改进货商品";
                删除进货商品ToolStripMenuItem.Text = "删除进货商品";
            }
        }

        /// <summary>
        /// dataGridView的RowsAdded事件的响应方法
        /// </summary>
        /// <param name="sender">事件发送对象</param>
        /// <param name="e">参数</param>
        private void dataGridView_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
        {
            // Once the slip has lines, switching between purchase and return is blocked. For a
            // return the box stays visible but disabled, showing that it is checked.
            if (checkBoxReturn.Checked)
            {
                checkBoxReturn.Enabled = false;
            }
            else
            {
                checkBoxReturn.Visible = false;
            }
        }

        /// <summary>
        /// dataGridView的RowsRemoved事件的响应方法
        /// </summary>
        /// <param name="sender">事件发送对象</param>
        /// <param name="e">参数</param>
        private void dataGridView_RowsRemoved(object sender, DataGridViewRowsRemovedEventArgs e)
        {
            // With every line removed, the slip type can be chosen again.
            if (dataGridView.RowCount == 0)
            {
                checkBoxReturn.Visible = true;
                checkBoxReturn.Enabled = true;
            }
        }



        /// <summary>
        /// 自动更新指定进货单的商品参考成本价
        /// </summary>
        /// <param name="StockID">进货单编码</param>
        private void UpdateREFCost(string StockID)
        {
            // Delegates to FormMain.Stock.UpdateREFCost for the given number; the insert and
            // update methods call it only after a purchase is stored in 全自动 mode.
            FormMain.Stock.UpdateREFCost(StockID);
        }

        /// <summary>
        /// 供货商下拉列表框的Leave事件的响应方法，检测输入的供货商是否支持
        /// </summary>
        /// <param name="sender">事件发送对象</param>
        /// <param name="e">参数</param>
        private void comboBoxVendor_Leave(object sender, EventArgs e)
        {
            if (comboBoxVendor.Text == "" || comboBoxVendor.Text == "- 请输入或选择 -")
            {
                // An empty or placeholder supplier falls back to the list item at index 1.
                comboBoxVendor.SelectedIndex = 1;
            }

            // Read after the fallback above, so an empty box is handled as the fallback item.
            string InputedVendor = comboBoxVendor.Text.Trim();

            // The text does not match a list item, so it is looked up by name or code through
            // Bargainer.Decode.
            if (comboBoxVendor.SelectedIndex < 0)       // 如果没选择下拉列表中的记录
            {
                string ErrorMessage = "";

                // A 200-character limit is checked before any lookup.
                if (ClassLibraryCommon.ClassData.CheckStringLength(InputedVendor, 200, "供货商", ref ErrorMessage))
                {
                    DataRow Row = FormMain.Bargainer.BargainerListDS.Tables[0].NewRow();
                    // Decode returns the matching supplier row, or null when nothing matches the
                    // typed name or code.
                    Row = FormMain.Bargainer.Decode(InputedVendor);
                    if (Row != null)
                    {
                        string BargainerName = Row["往来单位名称"].ToString();
                        // The POS retail customer is replaced with the general trading unit name.
                        if (BargainerName.Trim() == "POS零售客户")
                        {
                            BargainerName = " 一般往来单位";
                        }
                        // The debt labels are refreshed for the decoded name before it replaces
                        // the typed text.
                        SetDRBalance(BargainerName);
                        // Setting the text fires TextChanged, marking the slip modified.
                        comboBoxVendor.Text = BargainerName;
                    }
                    else
                    {
                        // When focus is going to the supplier "..." button, the fallback item is
                        // chosen quietly so the management dialog can open.
                        if (this.ActiveControl == buttonManagementVendor)
                        {
                            comboBoxVendor.SelectedIndex = 1;
                        }
                        else
                        {
                            MessageBox.Show(this, "您输入的供货商名称或编码无效，请您重新选择或输入。\n\n您可以在列表中选择一个已有的供货商，也可以输入该供货商的名称或助记码（或其中的一部分）输入一个已有的供货商。\n\n如果您现在想要新增一个供货商，您可以点击供货商下拉列表框右侧的三点按钮，打开业务往来单位管理窗口进行新增操作。", "供货商名称或编码无效", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

                            comboBoxVendor.SelectAll();
                            comboBoxVendor.Focus();
                        }
                    }
                }
                else
                {
                    MessageBox.Show(this, ErrorMessage, "供货商无效", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    comboBoxVendor.SelectAll();
                    comboBoxVendor.Focus();
                }
            }
            else//如果有选择
            {
                // A list item was chosen, so only the debt labels are refreshed.
                SetDRBalance(InputedVendor);
            }
        }

        /// <summary>
        /// 表示往来单位的累计欠款，包括期初欠款和往来单位所有的进货，退货和付款的信息
        /// </summary>
        /// <param name="bargainerName"></param>
        private void SetDRBalance(string bargainerName)
        {
            ClassLibraryCommon.ClassWaitMessage TempObject = new ClassLibraryCommon.ClassWaitMessage("正在获取数据，请稍候......");
            TempObject.Show();
            // This slip's debt comes from the boxes on screen: total minus paid, or 0 when either
            // is not a number.
            decimal currentDR = GetCurrentDR();
            decimal beforDR = 0;
            decimal reduce = 0;
            // In modify mode the supplier balance read from the server already includes this slip.
            // Its own debt is therefore taken back out to get the "before" figure. For example, a
            // balance of 500 with this slip at 300 total and 100 paid gives currentDR 200 and
            // before 300; the running total shown is 500. In new mode before is 500 and the total
            // is 700.
            if (RunningMode == "修改")
            {
                reduce = currentDR;
            }
            // The name label shows the supplier whose balance is displayed.
            labelBargainerName.Text = bargainerName;
            if (GetDRBefore(bargainerName, reduce, ref beforDR))
            {
                // Successful figures use thousands separators, for example 1,234.50.
                labelDRBalanceBefore.Text = beforDR.ToString("#,##0.00");
                labelDR.Text = currentDR.ToString("#,##0.00");
                // Running debt = debt before this slip + this slip's unpaid part.
                decimal TempDRBalance = beforDR + currentDR;
                labelDRBalance.Text = TempDRBalance.ToString("#,##0.00");
            }
            else
            {
                // On failure the "before" label holds text that is not a number. SetDRInfo checks
                // for that and then stops updating the labels.
                labelDRBalanceBefore.Text = "获得数据失败";
                // On failure this slip's own debt is still shown, in plain 0.00 form without
                // separators.
                labelDR.Text = currentDR.ToString("0.00");
                labelDRBalance.Text = "获得数据失败";
            }
            TempObject.Hide();
        }

        /// <summary>
        /// 获得往来单位的原始欠款，包括期初欠款和往来单位所有的进货，退货和付款的信息
        /// </summary>
        /// <param name="bargainerName">往来单位名称</param>
        /// <param name="reduce"></param>
        /// <param name="before">获得的往来单位的原始欠款</param>
        /// <returns></returns>
        private bool GetDRBefore(string bargainerName, decimal reduce, ref decimal before)
        {
            bool OperationSucceed = false;
            string ErrorMessage = "";
            // GetBargainerBalance fills before. reduce is subtracted only when the call succeeds.
            if (FormMain.Bargainer.GetBargainerBalance(bargainerName, ref before, ref ErrorMessage))//往来单位期初欠款
            {
                // Example: a balance of 500 with reduce 200 gives before 300; in new mode reduce
                // is 0 and before stays 500.
                before = before - reduce;
                OperationSucceed = true;
            }
            // On false, SetDRBalance ignores whatever value before holds and writes the failure
            // text instead.
            return OperationSucceed;
        }
        /// <summary>
        /// 本笔进货单欠款，进货金额和已付金额的差值
        /// </summary>
        /// <returns></returns>
        private decimal GetCurrentDR()
        {
            decimal DR = 0;
            // If either box is not a valid number, for instance while the paid box is empty, this
            // slip's debt is taken as 0.
            if (ClassLibraryCommon.ClassData.IsValidNumber(textBoxPaiedMoney.Text) && ClassLibraryCommon.ClassData.IsValidNumber(textBoxMoney.Text))
            {
                decimal money = decimal.Parse(textBoxMoney.Text);//金额
                decimal paid = decimal.Parse(textBoxPaiedMoney.Text);//已付款
                // Both boxes show absolute amounts, so a return follows the same rule as a
                // purchase: a 50.00 return with 20.00 refunded gives 30.00.
                DR = money - paid;//欠款
            }
            return DR;
        }

        /// <summary>
        /// 检查经手人的有效性，并自动增加本地员工信息列表中收到的经手人
        /// </summary>
        private void CheckStaff()
        {
            string ErrorMessage = "";
            // The trimmed handler is checked against the 20-character limit before the staff list
            // is touched.
            string StaffName = comboBoxStaff.Text.Trim();
            if (ClassLibraryCommon.ClassData.CheckStringLength(StaffName, 20, "经手人", ref ErrorMessage))
            {
                // UpdateList maintains the staff list from the box; a failure whose message
                // contains 用户取消恢复操作 gets its own message below.
                if (!FormMain.Staff.UpdateList(ref comboBoxStaff, ref ErrorMessage))
                {
                    // The user declined to restore a deleted handler with this name, so a
                    // different name is asked for.
                    if (ErrorMessage.IndexOf("用户取消恢复操作") > -1)
                    {
                        MessageBox.Show("请您给这个经手人重新起名，以避免与以前的那个经手人重名。", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                    else
                    {
                        MessageBox.Show(ErrorMessage, "自动维护经手人列表失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                    // Focus returns with the text selected so the handler can be renamed.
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
        /// 经手人下拉列表的Leave事件的响应方法，用于检测经手人的有效性
        /// </summary>
        /// <param name="sender">事件发送对象</param>
        /// <param name="e">参数</param>
        private void comboBoxStaff_Leave(object sender, EventArgs e)
        {
            // The trimmed text decides whether the fallback applies.
            string InputedStaff = comboBoxStaff.Text.Trim();//获取输入的值
            // Placeholder or empty text becomes " 未知经手人". The leading space matches the literal
            // used when saving.
            if (InputedStaff == "" || InputedStaff == "- 请选择 -" || InputedStaff == "- 请输入或选择 -")
            {
                // Setting the text fires comboBoxStaff_TextChanged, so the slip is marked modified
                // and unsaved.
                comboBoxStaff.Text = " 未知经手人";//设置为未知经手人
            }
            // Validation is skipped when focus is going to Cancel, so the window can always be
            // closed.
            if (this.ActiveControl != buttonCancel)
            {
                CheckStaff();//检查员工有效性
            }
        }

        /// <summary>
        /// “退货”复选框的MouseHover事件的响应方法
        /// </summary>
        /// <param name="sender">事件发送对象</param>
        /// <param name="e">参数</param>
        private void checkBoxReturn_MouseHover(object sender, EventArgs e)
        {
            // The return box sits near the right edge of the window, so its tip is shifted left to
            // keep the 62-pixel label inside.
            labelKeyTip.Left = MouseX + 20 - 60;
            // Example: MouseX 770 puts the tip at Left 730; Top is always 20 pixels below the
            // cursor.
            labelKeyTip.Top = MouseY + 20;
            labelKeyTip.Text = "Alt+R";
            labelKeyTip.Show();
        }

        /// <summary>
        /// “退货”复选框的MouseLeave事件的响应方法
        /// </summary>
        /// <param name="sender">事件发送对象</param>
        /// <param name="e">参数</param>
        private void checkBoxReturn_MouseLeave(object sender, EventArgs e)
        {
            // Every hover tip shares labelKeyTip, so leaving any control only has to hide it.
            labelKeyTip.Hide();
        }

        private void checkBoxReturn_MouseEnter(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// “备注”文本框的Leave事件的响应方法
        /// </summary>
        /// <param name="sender">事件发送对象</param>
        /// <param name="e">参数</param>
        private void textBoxMemo_Leave(object sender, EventArgs e)
        {
            // Skipping the check when focus moves to Cancel lets the user close the window even
            // with a memo that is too long.
            if (this.ActiveControl != buttonCancel) // 如果用户没有点击“取消”按钮，而是在该文本框直接点击了其它控件
            {
                string TempText = "";

                // Here the memo is checked untrimmed against the 200-character limit.
                if (!ClassLibraryCommon.ClassData.CheckStringLength(textBoxMemo.Text, 200, "备注", ref TempText))
                {
                    MessageBox.Show(this, TempText, "备注无效", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    textBoxMemo.SelectAll();
                    textBoxMemo.Focus();
                }
            }
        }

        /// <summary>
        /// “备注”文本框的TextChanged事件的响应方法
        /// </summary>
        /// <param name="sender">事件发送对象</param>
        /// <param name="e">参数</param>
        private void textBoxMemo_TextChanged(object sender, EventArgs e)
        {
            DataModified = true;
            StockBaseInfoSaved = false;
        }


        /// <summary>
        /// “打印预览”按钮的Click事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonPrintPreview_Click(object sender, EventArgs e)
        {
            buttonPrintPreview.Focus();
            if (buttonPrintPreview.Focused)
            {
                // Preview needs the same checks as a final save, so data that could not be saved
                // cannot be previewed either.
                string errorMessage = CheckData(true, true);    // 检查基本信息是否合规
                if (errorMessage == "")
                {
                    // generateFrmJHDReport rebuilds frmJHDReportPreview from the current screen
                    // values on every call.
                    generateFrmJHDReport();
                    frmJHDReportPreview.ShowDialog();
                }
                else
                {
                    MessageBox.Show(this, errorMessage, "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
        }

        /// <summary>
        /// “打印”按钮的Click事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonPrint_Click(object sender, EventArgs e)
        {
            buttonPrint.Focus();
            if (buttonPrint.Focused)
            {
                string errorMessage = CheckData(true, true);    // 检查基本信息是否合规
                if (errorMessage == "")
                {
                    // The report form is built but not shown; its viewer's LocalReport is handed
                    // to the printer.
                    generateFrmJHDReport();
                    // The report is printed directly from the LocalReport of the report form that
                    // was just built; the preview is not shown.
                    printJHD = new ClassLibraryCommon.PrintReport();
                    // BillMode from the system parameters is passed through to printReport as it
                    // stands.
                    printJHD.printReport(frmJHDReportPreview.reportViewer.LocalReport, FormMain.SystemParameter.BillMode);
                }
                else
                {
                    MessageBox.Show(this, errorMessage, "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
        }

        /// <summary>
        /// 生成进货单报表的方法。
        /// </summary>
        private void generateFrmJHDReport()
        {
            decimal Money;
            decimal PaiedMoney;
            string TempArrearanceType = "";
            // IsPoin picks purchase wording (true) or return wording (false) for the settlement
            // text.
            bool IsPoin = true;
            // There are 19 report parameters. Both branches below fill every index from 0 to 18.
            ReportParameter[] reportParameter = new ReportParameter[19];
            // A slip that has a list row also has detail data and gets a settlement line;
            // otherwise only the header fields are filled.
            if (OperatingStockRow >= 0)
            {
                ClassLibraryOperation.Stock.ClassStockDetail ClassStockDetailObject = (ClassLibraryOperation.Stock.ClassStockDetail)FormMain.Stock.StockDetail[OperatingStockRow];

                DataSet TempDS = new DataSet();

                // Both amounts fall back to 0 when the total box does not hold a valid number.
                if (ClassLibraryCommon.ClassData.IsValidNumber(textBoxMoney.Text))
                {
                    Money = decimal.Parse(textBoxMoney.Text);
                    PaiedMoney = decimal.Parse(textBoxPaiedMoney.Text);
                }
                else
                {
                    Money = 0;
                    PaiedMoney = 0;
                }

                // Index 0 is the company name from the system parameters.
                reportParameter[0] = new ReportParameter("商户名", global::WindowsApplicationMain.FormMain.SystemParameter.CompanyName);

                if (checkBoxReturn.Checked)
                {
                    IsPoin = false;
                    reportParameter[1] = new ReportParameter("单类型", "(退货)");                                                  //单类型
                    reportParameter[16] = new ReportParameter("单号类型", "退货");                                                  //只针对进销存单据类
                    reportParameter[18] = new ReportParameter("账户类型", "收款");                                                  //账户类型
                    // For a return, the lines are printed from a copy whose quantity and money
                    // have their signs flipped; the stored table is left unchanged.
                    TempDS = ClassStockDetailObject.StockDetailListDS.Copy();
                    // The loop runs over RowCount lines of the stored table and writes into the
                    // copy at the same positions.
                    for (int k = ClassStockDetailObject.RowCount, j = 0; j < k; j++)
                    {
                        // Example: a stored quantity of -3 prints as 3, and stored money of -45
                        // prints as 45.
                        TempDS.Tables[0].Rows[j]["进货数量"] = decimal.Parse(ClassStockDetailObject.StockDetailListDS.Tables[0].Rows[j]["进货数量"].ToString()) * (-1);
                        TempDS.Tables[0].Rows[j]["金额"] = decimal.Parse(ClassStockDetailObject.StockDetailListDS.Tables[0].Rows[j]["金额"].ToString()) * (-1);
                    }
                }
                else
                {
                    IsPoin = true;
                    reportParameter[1] = new ReportParameter("单类型", "");                                                       //单类型
                    reportParameter[16] = new ReportParameter("单号类型", "进货");                                                  //只针对进销存单据类
                    reportParameter[18] = new ReportParameter("账户类型", "付款");                                                  //账户类型
                }
                // The slip date and the print time are formatted by DateTime.ToString with the
                // current culture.
                reportParameter[2] = new ReportParameter("开单日期", dateTimePickerStockDate.Value.ToString());                       // 开票日期

                if (comboBoxAccount.Text.Trim() == "- 请选择 -")                                                        // 付款账户
                {
                    // An account left on the placeholder prints as 尚未指定.
                    reportParameter[3] = new ReportParameter("付款账户", "尚未指定");
                }
                else
                {
                    reportParameter[3] = new ReportParameter("付款账户", comboBoxAccount.Text.Trim());
                }


                reportParameter[4] = new ReportParameter("打印日期", DateTime.Now.ToString());// 打印日期

                if (comboBoxVendor.Text.Trim() == "- 请输入或选择 -")                                                        // 供应商名称
                {
                    // The placeholder prints the general trading unit name without the leading
                    // space used when storing.
                    reportParameter[5] = new ReportParameter("供货商名称", "一般往来单位");
                }
                else
                {
                    reportParameter[5] = new ReportParameter("供货商名称", comboBoxVendor.Text.Trim());
                }
                // Single quotes are doubled so a supplier name containing ' still works in the
                // DataTable.Select filter.
                DataRow[] Records = FormMain.Bargainer.BargainerListDS.Tables[0].Select("往来单位名称='" + comboBoxVendor.Text.Replace("'", "''") + "'");
                if (Records.Length > 0)
                {
                    // A null phone or address prints as an empty string, and a supplier not found
                    // in the list prints both empty.
                    if (Records[0]["联系电话"] == DBNull.Value)
                    {
                        reportParameter[6] = new ReportParameter("供货商电话", "");                                                       //供货商电话
                    }
                    else
                    {
                        reportParameter[6] = new ReportParameter("供货商电话", (string)Records[0]["联系电话"]);                             //供货商电话
                    }
                    if (Records[0]["邮政地址"] == DBNull.Value)
                    {
                        reportParameter[7] = new ReportParameter("供货商地址", "");                                                   //供货商地址
                    }
                    else
                    {
                        reportParameter[7] = new ReportParameter("供货商地址", (string)Records[0]["邮政地址"]);                         //供货商地址
                    }

                }
                else
                {
                    reportParameter[6] = new ReportParameter("供货商电话", "");                                                           //供货商电话
                    reportParameter[7] = new ReportParameter("供货商地址", "");                                                       //供货商地址
                }
                

                if (ClassLibraryCommon.ClassData.IsValidNumber(textBoxMoney.Text.Trim()))
                {
                    // 金额大写 gets GetCnString's rendering of the total text, and 金额 gets the text
                    // itself.
                    reportParameter[8] = new ReportParameter("金额大写", ClassLibraryCommon.Money.GetCnString(textBoxMoney.Text.Trim()));     // 应收金额大写
                    reportParameter[9] = new ReportParameter("金额", textBoxMoney.Text.Trim());                                                     //应收金额                  

                }
                else
                {
                    reportParameter[8] = new ReportParameter("金额大写", "");                                                                     // 应收金额大写
                    reportParameter[9] = new ReportParameter("金额", "0");   
                }

                // Example: total 100, paid 60 gives DR 40, printed as the unpaid part. Paid 120
                // gives DR -20, printed as 20 overpaid. DR 0 prints 已结算.
                decimal DR = Money - PaiedMoney;
                // Both figures go through getMoneyFormatString before they are placed in the
                // settlement text.
                string TempDR = ClassLibraryCommon.Money.getMoneyFormatString(DR.ToString());
                string TempPaied = ClassLibraryCommon.Money.getMoneyFormatString(PaiedMoney.ToString());
                if (DR == 0)
                {
                    TempArrearanceType = "已结算";
                }
                else if (DR > 0)
                {
                    if (IsPoin)
                        TempArrearanceType = "实付货款: " + TempPaied + "  未付货款: " + TempDR;
                    else
                        TempArrearanceType = "已收货款: " + TempPaied + "  未收货款: " + TempDR;
                }
                else if (DR < 0)
                {
                    // The overpaid difference is made positive before formatting, since the
                    // wording already marks it as an excess.
                    DR = DR * (-1);
                    TempDR = ClassLibraryCommon.Money.getMoneyFormatString(DR.ToString());
                    if (IsPoin)
                        TempArrearanceType = "实付货款: " + TempPaied + "  多付货款: " + TempDR;
                    else
                        TempArrearanceType = "已收货款: " + TempPaied + " 多收货款: " + TempDR;
                }

                // One of the three branches always runs for a decimal, so this text is never empty
                // in this branch.
                reportParameter[10] = new ReportParameter("结算状态", TempArrearanceType); //欠款类型

                reportParameter[11] = new ReportParameter("备注", textBoxMemo.Text);

                reportParameter[12] = new ReportParameter("电话", FormMain.SystemParameter.CompanyTel);                                       //电话
                reportParameter[13] = new ReportParameter("地址", FormMain.SystemParameter.CompanyAddress);                                       //地址

                ClassLibraryUserInfo.ClassUserInfo ClassUserInfoObject = new ClassLibraryUserInfo.ClassUserInfo(FormMain.SystemParameter.UserInfoString);
                // 制单人 is the logged-in user, while 经手人 is the handler chosen on the slip.
                reportParameter[14] = new ReportParameter("制单人", ClassUserInfoObject.StaffName);
                if (comboBoxStaff.Text.Trim() == "- 请输入或选择 -")														// 经手人
                {
                    reportParameter[15] = new ReportParameter("经手人", "未知经手人");								// 经手人名
                }
                else
                {
                    reportParameter[15] = new ReportParameter("经手人", comboBoxStaff.Text.Trim());     			// 经手人名
                }

                // The number is printed as typed, untrimmed.
                reportParameter[17] = new ReportParameter("单号", textBoxStockID.Text);                          //单据号


                if (checkBoxReturn.Checked)
                {
                    // A return passes the sign-flipped copy; a purchase passes the stored table
                    // directly.
                    frmJHDReportPreview = new Report.WinForm.FrmJHDReportPrint(reportParameter, TempDS);     // 生成报表对象
                }
                else
                {
                    frmJHDReportPreview = new Report.WinForm.FrmJHDReportPrint(reportParameter, ClassStockDetailObject.StockDetailListDS); // 生成报表对象
                }
            }
            else
            {
                // A slip not yet in the slip list has no detail data to pass, and its settlement
                // text stays empty.
                reportParameter[0] = new ReportParameter("商户名", global::WindowsApplicationMain.FormMain.SystemParameter.CompanyName);

                // This branch fills parameters 0 to 9 and 11 to 18 the same way as above, and
                // parameter 10 gets the empty settlement text.
                if (checkBoxReturn.Checked)
                {
                    reportParameter[1] = new ReportParameter("单类型", "(退货)");                                                  //单类型
                    reportParameter[16] = new ReportParameter("单号类型", "退货");                                                  //只针对进销存单据类
                    reportParameter[18] = new ReportParameter("账户类型", "收款");                                                  //账户类型

                }
                else
                {
                    reportParameter[1] = new ReportParameter("单类型", "");                                                       //单类型
                    reportParameter[16] = new ReportParameter("单号类型", "进货");                                                  //只针对进销存单据类
                    reportParameter[18] = new ReportParameter("账户类型", "付款");                                                  //账户类型

                }
                reportParameter[2] = new ReportParameter("开单日期", dateTimePickerStockDate.Value.ToString());                       // 开票日期

                if (comboBoxAccount.Text.Trim() == "- 请选择 -")                                                        // 付款账户
                {
                    reportParameter[3] = new ReportParameter("付款账户", "尚未指定");
                }
                else
                {
                    reportParameter[3] = new ReportParameter("付款账户", comboBoxAccount.Text.Trim());
                }


                reportParameter[4] = new ReportParameter("打印日期", DateTime.Now.ToString());                          // 打印日期

                if (comboBoxVendor.Text.Trim() == "- 请输入或选择 -")                                                        // 供应商名称
                {
                    reportParameter[5] = new ReportParameter("供货商名称", "一般往来单位");
                }
                else
                {
                    reportParameter[5] = new ReportParameter("供货商名称", comboBoxVendor.Text.Trim());
                }
                DataRow[] Records = FormMain.Bargainer.BargainerListDS.Tables[0].Select("往来单位名称='" + comboBoxVendor.Text.Replace("'", "''") + "'");
                if (Records.Length > 0)
                {
                    if (Records[0]["联系电话"] == DBNull.Value)
                    {
                        reportParameter[6] = new ReportParameter("供货商电话", "");                                                       //供货商电话
                    }
                    else
                    {
                        reportParameter[6] = new ReportParameter("供货商电话", (string)Records[0]["联系电话"]);                             //供货商电话
                    }
                    if (Records[0]["邮政地址"] == DBNull.Value)
                    {
                        reportParameter[7] = new ReportParameter("供货商地址", "");                                                   //供货商地址
                    }
                    else
                    {
                        reportParameter[7] = new ReportParameter("供货商地址", (string)Records[0]["邮政地址"]);                         //供货商地址
                    }

                }
                else
                {
                    reportParameter[6] = new ReportParameter("供货商电话", "");                                                           //供货商电话
                    reportParameter[7] = new ReportParameter("供货商地址", "");                                                       //供货商地址
                }

                if (ClassLibraryCommon.ClassData.IsValidNumber(textBoxMoney.Text.Trim()))
                {
                    reportParameter[8] = new ReportParameter("金额大写", ClassLibraryCommon.Money.GetCnString(textBoxMoney.Text.Trim()));     // 应收金额大写
                    reportParameter[9] = new ReportParameter("金额", textBoxMoney.Text.Trim());                                                     //应收金额                  

                }
                else
                {
                    reportParameter[8] = new ReportParameter("金额大写", "");                                                                     // 应收金额大写
                    reportParameter[9] = new ReportParameter("金额", "0");   
                }
                reportParameter[10] = new ReportParameter("结算状态", TempArrearanceType); //欠款类型

                reportParameter[11] = new ReportParameter("备注", textBoxMemo.Text);

                reportParameter[12] = new ReportParameter("电话", FormMain.SystemParameter.CompanyTel);                      //电话
                reportParameter[13] = new ReportParameter("地址", FormMain.SystemParameter.CompanyAddress);                      //地址

                ClassLibraryUserInfo.ClassUserInfo ClassUserInfoObject = new ClassLibraryUserInfo.ClassUserInfo(FormMain.SystemParameter.UserInfoString);
                reportParameter[14] = new ReportParameter("制单人", ClassUserInfoObject.StaffName);
                if (comboBoxStaff.Text.Trim() == "- 请输入或选择 -")														// 经手人
                {
                    reportParameter[15] = new ReportParameter("经手人", "未知经手人");								// 经手人名
                }
                else
                {
                    reportParameter[15] = new ReportParameter("经手人", comboBoxStaff.Text.Trim());     			// 经手人名
                }

                reportParameter[17] = new ReportParameter("单号", textBoxStockID.Text);                          //单据号

                // This constructor overload takes the parameters only, with no detail data.
                frmJHDReportPreview = new Report.WinForm.FrmJHDReportPrint(reportParameter);     // 生成报表对象
            }
        }

        /// <summary>
        /// 根据输入的进货金额获得要显示的欠款信息
        /// </summary>
        private void SetDRInfo()
        {
            // The labels are updated only while the "before" label holds a number, that is, after
            // SetDRBalance has succeeded.
            if (ClassLibraryCommon.ClassData.IsValidNumber(labelDRBalanceBefore.Text))
            {
                // A box that does not hold a valid number counts as 0.
                decimal currentMoney = 0, currentPaied = 0;
                if (ClassLibraryCommon.ClassData.IsValidNumber(textBoxMoney.Text))
                {
                    currentMoney = decimal.Parse(textBoxMoney.Text);
                }
                if (ClassLibraryCommon.ClassData.IsValidNumber(textBoxPaiedMoney.Text))
                {
                    currentPaied = decimal.Parse(textBoxPaiedMoney.Text);
                }
                // Example: total 300, paid 100, before 500 gives 200 for this slip and 700 in
                // total.
                decimal currentDR = currentMoney - currentPaied;
                // The before figure is read back from its label, the one SetDRBalance wrote.
                decimal beforeDRBalance = decimal.Parse(labelDRBalanceBefore.Text);
                decimal TempDRBalance = beforeDRBalance + currentDR;

                labelDR.Text = currentDR.ToString("#,##0.00");
                // Both labels use thousands separators, matching SetDRBalance.
                labelDRBalance.Text = TempDRBalance.ToString("#,##0.00");
            }
        }

        /// <summary>
        /// 界面所有按钮的MouseHover事件的响应方法
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonCheckStockIDDup_MouseHover(object sender, EventArgs e)
        {
            // Hover tips sit 20 pixels right of and below the last mouse position recorded by the
            // matching MouseMove handler.
            labelKeyTip.Left = MouseX + 20;
            labelKeyTip.Top = MouseY + 20;
            labelKeyTip.Text = "Alt+V";
            labelKeyTip.Show();
        }
        private void buttonCheckStockIDDup_MouseLeave(object sender, EventArgs e)
        {
            labelKeyTip.Hide();
        }

        private void buttonCheckStockIDDup_MouseMove(object sender, MouseEventArgs e)
        {
            // e.X and e.Y are relative to the button. The button offset and the group box's Top
            // are added to get a position on the form.
            MouseX = e.X + buttonCheckStockIDDup.Left;
            MouseY = e.Y + buttonCheckStockIDDup.Top + groupBoxBaseInfo.Top;
        }

        private void buttonNewStockID_MouseHover(object sender, EventArgs e)
        {
            labelKeyTip.Left = MouseX + 20;
            labelKeyTip.Top = MouseY + 20;
            labelKeyTip.Text = "Alt+A";
            labelKeyTip.Show();
        }
        private void buttonNewStockID_MouseLeave(object sender, EventArgs e)
        {
            labelKeyTip.Hide();
        }

        private void buttonNewStockID_MouseMove(object sender, MouseEventArgs e)
        {
            // Inside groupBoxBaseInfo, the button's position plus the group box's Top gives the
            // form position.
            MouseX = e.X + buttonNewStockID.Left;
            MouseY = e.Y + buttonNewStockID.Top + groupBoxBaseInfo.Top;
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
            // The detail buttons sit in groupBoxDetailInfo, so that box's Top is added instead.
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

        private void buttonPrint_MouseHover(object sender, EventArgs e)
        {
            labelKeyTip.Left = MouseX + 20;
            labelKeyTip.Top = MouseY + 20;
            labelKeyTip.Text = "Alt+P";
            labelKeyTip.Show();
        }
        private void buttonPrint_MouseLeave(object sender, EventArgs e)
        {
            labelKeyTip.Hide();
        }
        private void buttonPrint_MouseMove(object sender, MouseEventArgs e)
        {
            // This button sits directly on the form, so no group box offset is added.
            MouseX = e.X + buttonPrint.Left ;
            MouseY = e.Y + buttonPrint.Top ;
        }

        private void buttonPrintPreview_MouseHover(object sender, EventArgs e)
        {
            labelKeyTip.Left = MouseX + 20;
            labelKeyTip.Top = MouseY + 20;
            labelKeyTip.Text = "Alt+W";
            labelKeyTip.Show();
        }
        private void buttonPrintPreview_MouseLeave(object sender, EventArgs e)
        {
            labelKeyTip.Hide();
        }
        private void buttonPrintPreview_MouseMove(object sender, MouseEventArgs e)
        {
            // The print-preview, save and cancel buttons sit on the form itself, so only the
            // button's own position is added.
            MouseX = e.X + buttonPrintPreview.Left;
            MouseY = e.Y + buttonPrintPreview.Top;
        }

        private void buttonSaveNew_MouseHover(object sender, EventArgs e)
        {
            labelKeyTip.Left = MouseX + 20;
            labelKeyTip.Top = MouseY + 20;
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
            labelKeyTip.Left = MouseX + 20;
            labelKeyTip.Top = MouseY + 20;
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
            labelKeyTip.Left = MouseX + 20;
            labelKeyTip.Top = MouseY + 20;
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
            // The keep-info checkbox is also a direct child of the form.
            MouseX = e.X + checkBoxKeepInfo.Left;
            MouseY = e.Y + checkBoxKeepInfo.Top;
        }
        private void checkBoxReturn_MouseMove(object sender, MouseEventArgs e)
        {
            // The return checkbox's position feeds checkBoxReturn_MouseHover, which shifts the tip
            // 60 pixels to the left.
            MouseX = e.X + checkBoxReturn.Left;
            MouseY = e.Y + checkBoxReturn.Top;
        }
        private void buttonDiscount_MouseHover(object sender, EventArgs e)
        {
            // The discount button is also near the right edge, so its tip opens to the left of the
            // cursor.
            labelKeyTip.Left = MouseX - 20;
            labelKeyTip.Top = MouseY + 20;
            labelKeyTip.Text = "Alt+T";
            labelKeyTip.Show();
        }
        private void buttonDiscount_MouseLeave(object sender, EventArgs e)
        {
            labelKeyTip.Hide();
        }
        private void buttonDiscount_MouseMove(object sender, MouseEventArgs e)
        {
            // The discount button lives in groupBoxBaseInfo, so that box's Top is added.
            MouseX = e.X + buttonDiscount.Left;
            MouseY = e.Y + buttonDiscount.Top + groupBoxBaseInfo.Top;
        }

        /// <summary>
        /// “整单打折”按钮的Click事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonDiscount_Click(object sender, EventArgs e)
        {
            // A whole-slip discount needs at least one line in the grid.
            if (dataGridView.RowCount > 0)
            {
                decimal amount = 0;
                // An invalid total counts as 0 and is refused below.
                if (ClassLibraryCommon.ClassData.IsValidNumber(textBoxMoney.Text))
                {
                    amount = decimal.Parse(textBoxMoney.Text);
                }
                // Discount divides by this total, so a zero or negative total is refused here.
                if (amount > 0)
                {
                    // Discount takes its target from FormMain.UserInputNubmer once the dialog
                    // returns OK. The value is zeroed first, so a figure left by an earlier dialog
                    // is not reused.
                    FormMain.UserInputNubmer = 0;
                    // FormDiscount receives the current total, for example 100.00, and on OK
                    // leaves the target total in FormMain.UserInputNubmer.
                    WindowsApplicationMain.Sell.FormDiscount frmDiscount = new WindowsApplicationMain.Sell.FormDiscount(amount);
                    if (frmDiscount.ShowDialog() == DialogResult.OK)
                    {
                        // The window is repainted after the dialog closes, before the wait message
                        // appears.
                        Refresh();
                        ClassLibraryCommon.ClassWaitMessage ClassWaitMessageObject = new ClassLibraryCommon.ClassWaitMessage("正在处理，请稍候......");
                        ClassWaitMessageObject.Show();
                        // Discount rewrites every stored line with scaled prices, then sets the
                        // total box and possibly the paid box.
                        Discount(amount, FormMain.UserInputNubmer);
                        // Discount writes to the stored detail, so the grid is rebound to show the
                        // new prices. SetDRInfo then refreshes the debt labels from the new
                        // totals.
                        RefreshDetail();
                        ClassWaitMessageObject.Hide();
                        SetDRInfo();//更新显示的欠款基本信息
                    }
                }
                else
                {
                    MessageBox.Show(this, "总金额小于等于零时不能进行整单打折。", "操作无效", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            else
            {
                if (checkBoxReturn.Checked)
                {
                    MessageBox.Show(this, "请先输入退货商品。\n\n输入退货的各种商品时，您可以使用单品打折功能。\n\n如果需要对整个退货单的所有商品进行打折，请在输入所有退货商品之后，使用本功能进行打折。", "操作无效", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                else
                {
                    MessageBox.Show(this, "请先输入进货商品。\n\n输入进货的各种商品时，您可以使用单品打折功能。\n\n如果需要对整个进货单的所有商品进行打折，请在输入所有进货商品之后，使用本功能进行打折。", "操作无效", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
        }
        /// <summary>
        /// 整笔进货单金额打折清除零头方法
        /// </summary>
        /// <param name="sourceMoney">打折之前的金额</param>
        /// <param name="targetMoney">打折之后的目标金额</param>
        private void Discount(decimal sourceMoney, decimal targetMoney)
        {
            // ErrorMessage is reused for each line's update and emptied after each reported
            // failure.
            string ErrorMessage = "";
            // PriceException stops the final update of the total and paid boxes when any line's
            // price or money is out of range.
            bool PriceException = false;
            // The ratio applied to every unit price. With a 100.00 total and a 90 target it is
            // 0.9. sourceMoney is never zero here, because buttonDiscount_Click only calls this
            // when the total is above zero.
            decimal discount = targetMoney / sourceMoney;
            ClassLibraryOperation.Stock.ClassStockDetail tempClassStockDetail = (ClassLibraryOperation.Stock.ClassStockDetail)FormMain.Stock.StockDetail[OperatingStockRow];
            if (tempClassStockDetail.StockDetailListDS.Tables.Count > 0)
            {
                decimal factMoney = 0;
                for (int irow = 0; irow < tempClassStockDetail.StockDetailListDS.Tables[0].Rows.Count; irow++)
                {
                    // Each line's identifying fields are passed back unchanged; only the price and
                    // the money change.
                    int number = int.Parse(tempClassStockDetail.StockDetailListDS.Tables[0].Rows[irow]["单内序号"].ToString());
                    string merchandiseId = tempClassStockDetail.StockDetailListDS.Tables[0].Rows[irow]["商品内码"].ToString();
                    string merchandiseName = tempClassStockDetail.StockDetailListDS.Tables[0].Rows[irow]["商品名称"].ToString();
                    string merchandiseUnit = tempClassStockDetail.StockDetailListDS.Tables[0].Rows[irow]["计量单位"].ToString();
                    // Each price is scaled and rounded to 6 places, and each line total is price ×
                    // quantity, also rounded to 6. For example 12.5 × 0.9 = 11.25, and 2 units
                    // give 22.5.
                    decimal merchandisePrice = Math.Round(decimal.Parse(tempClassStockDetail.StockDetailListDS.Tables[0].Rows[irow]["进货单价"].ToString()) * discount, 6);
                    // The quantity is taken as stored, sign included, so money = price × quantity
                    // carries that sign too.
                    decimal amount = Math.Round(decimal.Parse(tempClassStockDetail.StockDetailListDS.Tables[0].Rows[irow]["进货数量"].ToString()), 6);
                    decimal money = Math.Round(merchandisePrice * amount, 6);
                    // The variable named stockID holds the line's 仓库 value, which Update receives
                    // in that position.
                    string stockID = tempClassStockDetail.StockDetailListDS.Tables[0].Rows[irow]["仓库"].ToString();
                    string memo = tempClassStockDetail.StockDetailListDS.Tables[0].Rows[irow]["备注"].ToString();
                    bool isImformation = false;
                    bool isCost = false;
                    // Each figure is checked with IsValidNumber on its string form; a figure out
                    // of range shows a message and the line is not written.
                    if(ClassLibraryCommon.ClassData.IsValidNumber(merchandisePrice.ToString()))
                    {
                        isImformation = true;
                    }
                    else
                    {
                        PriceException = true;
                        MessageBox.Show(this, "在更新商品“" + merchandiseName + "”的进货价时发生错误，请参考以下信息：\n\n您设定的打折比例或优惠金额将导致商品的进货价超出系统允许的范围", "错误信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                    if(ClassLibraryCommon.ClassData.IsValidNumber(money.ToString()))
                    {
                        isCost = true;
                    }
                    else
                    {
                        PriceException = true;
                        MessageBox.Show(this, "在更新商品“" + merchandiseName + "”的进货总金额时发生错误，请参考以下信息：\n\n您设定的打折比例或优惠金额将导致商品的进货总金额超出系统允许的范围", "错误信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                    // A line is written only when both its price and its money passed.
                    if(isImformation)
                    {
                        if(isCost)
                        {
                            // Every line is written to the database one at a time. A failure is
                            // reported and the loop goes on, so earlier lines stay discounted.
                            // factMoney then sums only the lines that were updated.
                            if(tempClassStockDetail.Update(number, merchandiseId, merchandiseName, merchandiseUnit, merchandisePrice, amount, money, stockID, memo, ref ErrorMessage))
                            {
                                // Only lines actually written add to factMoney.
                                factMoney += money;//增加总额
                            } 
                            else
                            {
                                MessageBox.Show(this, "在更新商品“" + merchandiseName + "”的进货价时发生错误，请参考以下信息：\n\n" + ErrorMessage + "\n\n由于数据库中的数据已经更新，建议您逐一核对每种商品的售价是否正确。", "错误信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                ErrorMessage = "";
                            }
                        }
                    }
                }
                // The summed line money is rounded to cents. Because prices were rounded one by
                // one, this can differ from the requested target. For example, three lines of
                // 33.333333 give 100.00 against a 99.99 target.
                factMoney = Math.Round(factMoney, 2);
                // This flips the sign of the summed line money for a return, so the total box
                // keeps the same sign convention it uses elsewhere.
                if(checkBoxReturn.Checked)
                {
                    factMoney = (-1) * factMoney;
                }
                if (!PriceException)
                {
                    // The paid amount follows the new total only if the two boxes held the very
                    // same text before. "100.00" and "100" count as different.
                    if (textBoxMoney.Text == textBoxPaiedMoney.Text)
                    {
                        // Format 0.00#### keeps at least two decimals and up to six: 22.5 becomes
                        // 22.50, and 11.256 stays 11.256.
                        textBoxPaiedMoney.Text = factMoney.ToString("0.00####");
                    }
                    // Setting the total fires its TextChanged handler, marking the slip unsaved.
                    textBoxMoney.Text = factMoney.ToString("0.00####");
                    // The user is told when rounding moved the total away from the value typed in
                    // the discount dialog.
                    if (factMoney != targetMoney)
                    {
                        // Example: a target of 99.99 with lines summing to 100.00 shows 100.00 in
                        // this message.
                        MessageBox.Show(this, "请注意：由于计算误差，您输入的总金额被调整为：" + factMoney.ToString("0.00####") + "元", "发生计算误差", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                }
            }
        }
        #endregion "窗口实例方法 - 窗口及基本信息编辑"


        #region "Windows 窗体设计器生成的代码"

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // The designer container is released only when disposing is true and it was created.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle12 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle13 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle14 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle15 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle16 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle17 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle18 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle19 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormInputStock));
            this.comboBoxAccount = new System.Windows.Forms.ComboBox();
            this.labelMoneyAccount = new System.Windows.Forms.Label();
            this.buttonCheckStockIDDup = new System.Windows.Forms.Button();
            this.label4 = new System.Windows.Forms.Label();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.labelTitle = new System.Windows.Forms.Label();
            this.comboBoxVendor = new System.Windows.Forms.ComboBox();
            this.groupBoxBaseInfo = new System.Windows.Forms.GroupBox();
            this.buttonDiscount = new System.Windows.Forms.Button();
            this.buttonManagementStaff = new System.Windows.Forms.Button();
            this.labelPayMoney = new System.Windows.Forms.Label();
            this.buttonManagementVendor = new System.Windows.Forms.Button();
            this.textBoxMoney = new System.Windows.Forms.TextBox();
            this.textBoxPaiedMoney = new System.Windows.Forms.TextBox();
            this.dateTimePickerStockDate = new System.Windows.Forms.DateTimePicker();
            this.labelStockID = new System.Windows.Forms.Label();
            this.buttonManagmentAccount = new System.Windows.Forms.Button();
            this.label6 = new System.Windows.Forms.Label();
            this.labelStockDate = new System.Windows.Forms.Label();
            this.comboBoxStaff = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.textBoxStockID = new System.Windows.Forms.TextBox();
            this.buttonNewStockID = new System.Windows.Forms.Button();
            this.buttonSaveClose = new System.Windows.Forms.Button();
            this.buttonSaveNew = new System.Windows.Forms.Button();
            this.buttonNewDetail = new System.Windows.Forms.Button();
            this.buttonDeleteDetail = new System.Windows.Forms.Button();
            this.groupBoxDetailInfo = new System.Windows.Forms.GroupBox();
            this.dataGridView = new System.Windows.Forms.DataGridView();
            this.单内序号 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.商品名称 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.计量单位 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.进货单价 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.进货数量 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.金额 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.仓库 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.contextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.新增进货商品ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.修改进货商品ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.删除进货商品ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.textBoxMemo = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.buttonModifyDetail = new System.Windows.Forms.Button();
            this.checkBoxKeepInfo = new System.Windows.Forms.CheckBox();
            this.checkBoxReturn = new System.Windows.Forms.CheckBox();
            this.buttonPrintPreview = new System.Windows.Forms.Button();
            this.buttonPrint = new System.Windows.Forms.Button();
            this.labelReturnTip = new System.Windows.Forms.Label();
            this.labelBargainerName = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.labelDRBalance = new System.Windows.Forms.Label();
            this.labelDR = new System.Windows.Forms.Label();
            this.labelDRBalanceBefore = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.labelKeyTip = new System.Windows.Forms.Label();
            this.groupBoxBaseInfo.SuspendLayout();
            this.groupBoxDetailInfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).BeginInit();
            this.contextMenuStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // comboBoxAccount
            // 
            this.comboBoxAccount.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxAccount.FormattingEnabled = true;
            this.comboBoxAccount.Location = new System.Drawing.Point(291, 47);
            this.comboBoxAccount.Name = "comboBoxAccount";
            this.comboBoxAccount.Size = new System.Drawing.Size(122, 20);
            this.comboBoxAccount.TabIndex = 110;
            this.comboBoxAccount.SelectedIndexChanged += new System.EventHandler(this.comboBoxAccount_SelectedIndexChanged);
            // 
            // labelMoneyAccount
            // 
            this.labelMoneyAccount.AutoSize = true;
            this.labelMoneyAccount.Location = new System.Drawing.Point(208, 51);
            this.labelMoneyAccount.Name = "labelMoneyAccount";
            this.labelMoneyAccount.Size = new System.Drawing.Size(77, 12);
            this.labelMoneyAccount.TabIndex = 21;
            this.labelMoneyAccount.Text = "货款支出账户";
            this.labelMoneyAccount.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // buttonCheckStockIDDup
            // 
            this.buttonCheckStockIDDup.BackColor = System.Drawing.SystemColors.Control;
            this.buttonCheckStockIDDup.ForeColor = System.Drawing.Color.Blue;
            this.buttonCheckStockIDDup.Location = new System.Drawing.Point(181, 20);
            this.buttonCheckStockIDDup.Name = "buttonCheckStockIDDup";
            this.buttonCheckStockIDDup.Size = new System.Drawing.Size(123, 23);
            this.buttonCheckStockIDDup.TabIndex = 40;
            this.buttonCheckStockIDDup.Text = "检查编号是否重复&V";
            this.buttonCheckStockIDDup.UseVisualStyleBackColor = false;
            this.buttonCheckStockIDDup.MouseLeave += new System.EventHandler(this.buttonCheckStockIDDup_MouseLeave);
            this.buttonCheckStockIDDup.Click += new System.EventHandler(this.buttonCheckStockIDDup_Click);
            this.buttonCheckStockIDDup.MouseHover += new System.EventHandler(this.buttonCheckStockIDDup_MouseHover);
            this.buttonCheckStockIDDup.MouseMove +=  new System.Windows.Forms.MouseEventHandler(buttonCheckStockIDDup_MouseMove);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(594, 51);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(41, 12);
            this.label4.TabIndex = 3;
            this.label4.Text = "总金额";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(627, 423);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(119, 23);
            this.buttonCancel.TabIndex = 280;
            this.buttonCancel.Text = "取消&C";
            this.buttonCancel.MouseLeave += new System.EventHandler(this.buttonCancel_MouseLeave);
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            this.buttonCancel.MouseHover += new System.EventHandler(this.buttonCancel_MouseHover);
            this.buttonCancel.MouseMove += new System.Windows.Forms.MouseEventHandler(buttonCancel_MouseMove);
            // 
            // labelTitle
            // 
            this.labelTitle.Location = new System.Drawing.Point(324, 3);
            this.labelTitle.Name = "labelTitle";
            this.labelTitle.Size = new System.Drawing.Size(131, 23);
            this.labelTitle.TabIndex = 37;
            this.labelTitle.Text = "进货单";
            this.labelTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // comboBoxVendor
            // 
            this.comboBoxVendor.FormattingEnabled = true;
            this.comboBoxVendor.Location = new System.Drawing.Point(78, 47);
            this.comboBoxVendor.Name = "comboBoxVendor";
            this.comboBoxVendor.Size = new System.Drawing.Size(97, 20);
            this.comboBoxVendor.TabIndex = 90;
            this.comboBoxVendor.Leave += new System.EventHandler(this.comboBoxVendor_Leave);
            this.comboBoxVendor.Enter += new System.EventHandler(this.comboBoxVendor_Enter);
            this.comboBoxVendor.SelectedIndexChanged += new System.EventHandler(this.comboBoxVendor_SelectedIndexChanged);
            this.comboBoxVendor.TextChanged += new System.EventHandler(this.comboBoxVendor_TextChanged);
            // 
            // groupBoxBaseInfo
            // 
            this.groupBoxBaseInfo.Controls.Add(this.buttonDiscount);
            this.groupBoxBaseInfo.Controls.Add(this.buttonManagementStaff);
            this.groupBoxBaseInfo.Controls.Add(this.labelPayMoney);
            this.groupBoxBaseInfo.Controls.Add(this.buttonManagementVendor);
            this.groupBoxBaseInfo.Controls.Add(this.buttonCheckStockIDDup);
            this.groupBoxBaseInfo.Controls.Add(this.textBoxMoney);
            this.groupBoxBaseInfo.Controls.Add(this.textBoxPaiedMoney);
            this.groupBoxBaseInfo.Controls.Add(this.comboBoxVendor);
            this.groupBoxBaseInfo.Controls.Add(this.label4);
            this.groupBoxBaseInfo.Controls.Add(this.labelMoneyAccount);
            this.groupBoxBaseInfo.Controls.Add(this.comboBoxAccount);
            this.groupBoxBaseInfo.Controls.Add(this.dateTimePickerStockDate);
            this.groupBoxBaseInfo.Controls.Add(this.labelStockID);
            this.groupBoxBaseInfo.Controls.Add(this.buttonManagmentAccount);
            this.groupBoxBaseInfo.Controls.Add(this.label6);
            this.groupBoxBaseInfo.Controls.Add(this.labelStockDate);
            this.groupBoxBaseInfo.Controls.Add(this.comboBoxStaff);
            this.groupBoxBaseInfo.Controls.Add(this.label3);
            this.groupBoxBaseInfo.Controls.Add(this.textBoxStockID);
            this.groupBoxBaseInfo.Controls.Add(this.buttonNewStockID);
            this.groupBoxBaseInfo.Location = new System.Drawing.Point(11, 26);
            this.groupBoxBaseInfo.Name = "groupBoxBaseInfo";
            this.groupBoxBaseInfo.Size = new System.Drawing.Size(807, 78);
            this.groupBoxBaseInfo.TabIndex = 20;
            this.groupBoxBaseInfo.TabStop = false;
            this.groupBoxBaseInfo.Text = "进货单基本信息";
            // 
            // buttonDiscount
            // 
            this.buttonDiscount.Location = new System.Drawing.Point(728, 46);
            this.buttonDiscount.Name = "buttonDiscount";
            this.buttonDiscount.Size = new System.Drawing.Size(73, 23);
            this.buttonDiscount.TabIndex = 145;
            this.buttonDiscount.Text = "整单打折&T";
            this.buttonDiscount.MouseLeave += new System.EventHandler(this.buttonDiscount_MouseLeave);
            this.buttonDiscount.Click += new System.EventHandler(this.buttonDiscount_Click);
            this.buttonDiscount.MouseHover += new System.EventHandler(this.buttonDiscount_MouseHover);
            this.buttonDiscount.MouseMove +=  new System.Windows.Forms.MouseEventHandler(buttonDiscount_MouseMove);
            // 
            // buttonManagementStaff
            // 
            this.buttonManagementStaff.Font = new System.Drawing.Font("宋体", 3.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonManagementStaff.Location = new System.Drawing.Point(780, 21);
            this.buttonManagementStaff.Name = "buttonManagementStaff";
            this.buttonManagementStaff.Size = new System.Drawing.Size(21, 20);
            this.buttonManagementStaff.TabIndex = 80;
            this.buttonManagementStaff.Text = "...";
            this.buttonManagementStaff.Click += new System.EventHandler(this.buttonManagementStaff_Click);
            // 
            // labelPayMoney
            // 
            this.labelPayMoney.AutoSize = true;
            this.labelPayMoney.Location = new System.Drawing.Point(446, 51);
            this.labelPayMoney.Name = "labelPayMoney";
            this.labelPayMoney.Size = new System.Drawing.Size(53, 12);
            this.labelPayMoney.TabIndex = 22;
            this.labelPayMoney.Text = "付款金额";
            this.labelPayMoney.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // buttonManagementVendor
            // 
            this.buttonManagementVendor.Font = new System.Drawing.Font("宋体", 3.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonManagementVendor.Location = new System.Drawing.Point(181, 47);
            this.buttonManagementVendor.Name = "buttonManagementVendor";
            this.buttonManagementVendor.Size = new System.Drawing.Size(21, 20);
            this.buttonManagementVendor.TabIndex = 100;
            this.buttonManagementVendor.Text = "...";
            this.buttonManagementVendor.Click += new System.EventHandler(this.buttonManagementVendor_Click);
            // 
            // textBoxMoney
            // 
            this.textBoxMoney.Enabled = false;
            this.textBoxMoney.Location = new System.Drawing.Point(640, 47);
            this.textBoxMoney.Name = "textBoxMoney";
            this.textBoxMoney.Size = new System.Drawing.Size(82, 21);
            this.textBoxMoney.TabIndex = 140;
            this.textBoxMoney.TextChanged += new System.EventHandler(this.textBoxMoney_TextChanged);
            // 
            // textBoxPaiedMoney
            // 
            this.textBoxPaiedMoney.Location = new System.Drawing.Point(504, 47);
            this.textBoxPaiedMoney.Name = "textBoxPaiedMoney";
            this.textBoxPaiedMoney.Size = new System.Drawing.Size(85, 21);
            this.textBoxPaiedMoney.TabIndex = 130;
            this.textBoxPaiedMoney.Leave += new System.EventHandler(this.textBoxPaiedMoney_Leave);
            this.textBoxPaiedMoney.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxPaiedMoney_KeyPress);
            this.textBoxPaiedMoney.TextChanged += new System.EventHandler(this.textBoxPaiedMoney_TextChanged);
            this.textBoxPaiedMoney.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxPaiedMoney_KeyDown);
            // 
            // dateTimePickerStockDate
            // 
            this.dateTimePickerStockDate.Location = new System.Drawing.Point(544, 21);
            this.dateTimePickerStockDate.Name = "dateTimePickerStockDate";
            this.dateTimePickerStockDate.Size = new System.Drawing.Size(108, 21);
            this.dateTimePickerStockDate.TabIndex = 60;
            this.dateTimePickerStockDate.ValueChanged += new System.EventHandler(this.dateTimePickerStockDate_ValueChanged);
            // 
            // labelStockID
            // 
            this.labelStockID.AutoSize = true;
            this.labelStockID.Location = new System.Drawing.Point(7, 25);
            this.labelStockID.Name = "labelStockID";
            this.labelStockID.Size = new System.Drawing.Size(65, 12);
            this.labelStockID.TabIndex = 0;
            this.labelStockID.Text = "进货单编号";
            this.labelStockID.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // buttonManagmentAccount
            // 
            this.buttonManagmentAccount.Font = new System.Drawing.Font("宋体", 3.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonManagmentAccount.Location = new System.Drawing.Point(419, 47);
            this.buttonManagmentAccount.Name = "buttonManagmentAccount";
            this.buttonManagmentAccount.Size = new System.Drawing.Size(21, 20);
            this.buttonManagmentAccount.TabIndex = 120;
            this.buttonManagmentAccount.Text = "...";
            this.buttonManagmentAccount.Click += new System.EventHandler(this.buttonManagmentAccount_Click);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(658, 25);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(41, 12);
            this.label6.TabIndex = 5;
            this.label6.Text = "经手人";
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelStockDate
            // 
            this.labelStockDate.AutoSize = true;
            this.labelStockDate.Location = new System.Drawing.Point(481, 25);
            this.labelStockDate.Name = "labelStockDate";
            this.labelStockDate.Size = new System.Drawing.Size(53, 12);
            this.labelStockDate.TabIndex = 1;
            this.labelStockDate.Text = "进货日期";
            this.labelStockDate.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // comboBoxStaff
            // 
            this.comboBoxStaff.FormattingEnabled = true;
            this.comboBoxStaff.Location = new System.Drawing.Point(705, 21);
            this.comboBoxStaff.Name = "comboBoxStaff";
            this.comboBoxStaff.Size = new System.Drawing.Size(69, 20);
            this.comboBoxStaff.TabIndex = 70;
            this.comboBoxStaff.Leave += new System.EventHandler(this.comboBoxStaff_Leave);
            this.comboBoxStaff.Enter += new System.EventHandler(this.comboBoxStaff_Enter);
            this.comboBoxStaff.SelectedIndexChanged += new System.EventHandler(this.comboBoxStaff_SelectedIndexChanged);
            this.comboBoxStaff.TextChanged += new System.EventHandler(this.comboBoxStaff_TextChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(19, 51);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(41, 12);
            this.label3.TabIndex = 2;
            this.label3.Text = "供货商";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // textBoxStockID
            // 
            this.textBoxStockID.Location = new System.Drawing.Point(78, 21);
            this.textBoxStockID.Name = "textBoxStockID";
            this.textBoxStockID.Size = new System.Drawing.Size(97, 21);
            this.textBoxStockID.TabIndex = 30;
            this.textBoxStockID.TextChanged += new System.EventHandler(this.textBoxStockID_TextChanged);
            // 
            // buttonNewStockID
            // 
            this.buttonNewStockID.Location = new System.Drawing.Point(310, 20);
            this.buttonNewStockID.Name = "buttonNewStockID";
            this.buttonNewStockID.Size = new System.Drawing.Size(155, 23);
            this.buttonNewStockID.TabIndex = 50;
            this.buttonNewStockID.Text = "自动生成一个进货单编号&A";
            this.buttonNewStockID.MouseLeave += new System.EventHandler(this.buttonNewStockID_MouseLeave);
            this.buttonNewStockID.Click += new System.EventHandler(this.buttonNewStockID_Click);
            this.buttonNewStockID.MouseHover += new System.EventHandler(this.buttonNewStockID_MouseHover);
            this.buttonNewStockID.MouseMove += new System.Windows.Forms.MouseEventHandler(buttonNewStockID_MouseMove);
            // 
            // buttonSaveClose
            // 
            this.buttonSaveClose.Location = new System.Drawing.Point(491, 423);
            this.buttonSaveClose.Name = "buttonSaveClose";
            this.buttonSaveClose.Size = new System.Drawing.Size(119, 23);
            this.buttonSaveClose.TabIndex = 270;
            this.buttonSaveClose.Text = "保存并退出&Q";
            this.buttonSaveClose.MouseLeave += new System.EventHandler(this.buttonSaveClose_MouseLeave);
            this.buttonSaveClose.Click += new System.EventHandler(this.buttonSaveClose_Click);
            this.buttonSaveClose.MouseHover += new System.EventHandler(this.buttonSaveClose_MouseHover);
            this.buttonSaveClose.MouseMove += new System.Windows.Forms.MouseEventHandler(buttonSaveClose_MouseMove);
            // 
            // buttonSaveNew
            // 
            this.buttonSaveNew.Location = new System.Drawing.Point(355, 423);
            this.buttonSaveNew.Name = "buttonSaveNew";
            this.buttonSaveNew.Size = new System.Drawing.Size(119, 23);
            this.buttonSaveNew.TabIndex = 260;
            this.buttonSaveNew.Text = "保存并新增进货单&S";
            this.buttonSaveNew.MouseLeave += new System.EventHandler(this.buttonSaveNew_MouseLeave);
            this.buttonSaveNew.Click += new System.EventHandler(this.buttonSaveNew_Click);
            this.buttonSaveNew.MouseHover += new System.EventHandler(this.buttonSaveNew_MouseHover);
            this.buttonSaveNew.MouseMove += new System.Windows.Forms.MouseEventHandler(buttonSaveNew_MouseMove);
            // 
            // buttonNewDetail
            // 
            this.buttonNewDetail.Location = new System.Drawing.Point(211, 252);
            this.buttonNewDetail.Name = "buttonNewDetail";
            this.buttonNewDetail.Size = new System.Drawing.Size(113, 23);
            this.buttonNewDetail.TabIndex = 190;
            this.buttonNewDetail.Text = "新增进货商品&N";
            this.buttonNewDetail.MouseLeave += new System.EventHandler(this.buttonNewDetail_MouseLeave);
            this.buttonNewDetail.Click += new System.EventHandler(this.buttonNewDetail_Click);
            this.buttonNewDetail.MouseHover += new System.EventHandler(this.buttonNewDetail_MouseHover);
            this.buttonNewDetail.MouseMove += new System.Windows.Forms.MouseEventHandler(buttonNewDetail_MouseMove);
            // 
            // buttonDeleteDetail
            // 
            this.buttonDeleteDetail.Location = new System.Drawing.Point(483, 252);
            this.buttonDeleteDetail.Name = "buttonDeleteDetail";
            this.buttonDeleteDetail.Size = new System.Drawing.Size(113, 23);
            this.buttonDeleteDetail.TabIndex = 210;
            this.buttonDeleteDetail.Text = "删除进货商品&D";
            this.buttonDeleteDetail.MouseLeave += new System.EventHandler(this.buttonDeleteDetail_MouseLeave);
            this.buttonDeleteDetail.Click += new System.EventHandler(this.buttonDeleteDetail_Click);
            this.buttonDeleteDetail.MouseHover += new System.EventHandler(this.buttonDeleteDetail_MouseHover);
            this.buttonDeleteDetail.MouseMove += new System.Windows.Forms.MouseEventHandler(buttonDeleteDetail_MouseMove);
            // 
            // groupBoxDetailInfo
            // 
            this.groupBoxDetailInfo.Controls.Add(this.dataGridView);
            this.groupBoxDetailInfo.Controls.Add(this.textBoxMemo);
            this.groupBoxDetailInfo.Controls.Add(this.label1);
            this.groupBoxDetailInfo.Controls.Add(this.buttonDeleteDetail);
            this.groupBoxDetailInfo.Controls.Add(this.buttonModifyDetail);
            this.groupBoxDetailInfo.Controls.Add(this.buttonNewDetail);
            this.groupBoxDetailInfo.Location = new System.Drawing.Point(11, 110);
            this.groupBoxDetailInfo.Name = "groupBoxDetailInfo";
            this.groupBoxDetailInfo.Size = new System.Drawing.Size(807, 284);
            this.groupBoxDetailInfo.TabIndex = 160;
            this.groupBoxDetailInfo.TabStop = false;
            this.groupBoxDetailInfo.Text = "进货单详细信息";
            // 
            // dataGridView
            // 
            this.dataGridView.AllowUserToAddRows = false;
            this.dataGridView.AllowUserToDeleteRows = false;
            this.dataGridView.AllowUserToOrderColumns = true;
            this.dataGridView.BackgroundColor = System.Drawing.SystemColors.ActiveCaptionText;
            dataGridViewCellStyle12.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle12.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle12.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle12.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle12.FormatProvider = new System.Globalization.CultureInfo("zh-CN");
            dataGridViewCellStyle12.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle12.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle12.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridView.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle12;
            this.dataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.单内序号,
            this.商品名称,
            this.计量单位,
            this.进货单价,
            this.进货数量,
            this.金额,
            this.仓库});
            this.dataGridView.ContextMenuStrip = this.contextMenuStrip;
            this.dataGridView.Location = new System.Drawing.Point(9, 18);
            this.dataGridView.MultiSelect = false;
            this.dataGridView.Name = "dataGridView";
            this.dataGridView.ReadOnly = true;
            this.dataGridView.RowHeadersVisible = false;
            this.dataGridView.RowTemplate.Height = 23;
            this.dataGridView.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.dataGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView.Size = new System.Drawing.Size(792, 208);
            this.dataGridView.TabIndex = 170;
            this.dataGridView.Text = "dataGridView1";
            this.dataGridView.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dataGridView_MouseDown);
            this.dataGridView.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dataGridView_KeyDown);
            this.dataGridView.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView_CellDoubleClick);
            this.dataGridView.RowsAdded += new System.Windows.Forms.DataGridViewRowsAddedEventHandler(this.dataGridView_RowsAdded);
            this.dataGridView.Sorted += new System.EventHandler(this.dataGridView_Sorted);
            this.dataGridView.ColumnWidthChanged += new System.Windows.Forms.DataGridViewColumnEventHandler(this.dataGridView_ColumnWidthChanged);
            this.dataGridView.RowsRemoved += new System.Windows.Forms.DataGridViewRowsRemovedEventHandler(this.dataGridView_RowsRemoved);
            // 
            // 单内序号
            // 
            this.单内序号.DataPropertyName = "单内序号";
            dataGridViewCellStyle13.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle13.FormatProvider = new System.Globalization.CultureInfo("zh-CN");
            this.单内序号.DefaultCellStyle = dataGridViewCellStyle13;
            this.单内序号.HeaderText = "序号";
            this.单内序号.Name = "单内序号";
            this.单内序号.ReadOnly = true;
            this.单内序号.Width = 45;
            // 
            // 商品名称
            // 
            this.商品名称.DataPropertyName = "商品名称";
            dataGridViewCellStyle14.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle14.FormatProvider = new System.Globalization.CultureInfo("zh-CN");
            this.商品名称.DefaultCellStyle = dataGridViewCellStyle14;
            this.商品名称.HeaderText = "商品";
            this.商品名称.Name = "商品名称";
            this.商品名称.ReadOnly = true;
            this.商品名称.Width = 250;
            // 
            // 计量单位
            // 
            this.计量单位.DataPropertyName = "计量单位";
            dataGridViewCellStyle15.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle15.FormatProvider = new System.Globalization.CultureInfo("zh-CN");
            this.计量单位.DefaultCellStyle = dataGridViewCellStyle15;
            this.计量单位.HeaderText = "单位";
            this.计量单位.Name = "计量单位";
            this.计量单位.ReadOnly = true;
            this.计量单位.Width = 60;
            // 
            // 进货单价
            // 
            this.进货单价.DataPropertyName = "进货单价";
            dataGridViewCellStyle16.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle16.Format = "0.00####";
            dataGridViewCellStyle16.FormatProvider = new System.Globalization.CultureInfo("zh-CN");
            dataGridViewCellStyle16.NullValue = null;
            this.进货单价.DefaultCellStyle = dataGridViewCellStyle16;
            this.进货单价.HeaderText = "进货单价";
            this.进货单价.Name = "进货单价";
            this.进货单价.ReadOnly = true;
            // 
            // 进货数量
            // 
            this.进货数量.DataPropertyName = "进货数量";
            dataGridViewCellStyle17.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle17.Format = "0.######";
            dataGridViewCellStyle17.FormatProvider = new System.Globalization.CultureInfo("zh-CN");
            dataGridViewCellStyle17.NullValue = null;
            this.进货数量.DefaultCellStyle = dataGridViewCellStyle17;
            this.进货数量.HeaderText = "进货数量";
            this.进货数量.Name = "进货数量";
            this.进货数量.ReadOnly = true;
            // 
            // 金额
            // 
            this.金额.DataPropertyName = "金额";
            dataGridViewCellStyle18.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle18.Format = "0.00####";
            dataGridViewCellStyle18.FormatProvider = new System.Globalization.CultureInfo("zh-CN");
            dataGridViewCellStyle18.NullValue = null;
            this.金额.DefaultCellStyle = dataGridViewCellStyle18;
            this.金额.HeaderText = "金额";
            this.金额.Name = "金额";
            this.金额.ReadOnly = true;
            // 
            // 仓库
            // 
            this.仓库.DataPropertyName = "仓库";
            dataGridViewCellStyle19.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle19.FormatProvider = new System.Globalization.CultureInfo("zh-CN");
            this.仓库.DefaultCellStyle = dataGridViewCellStyle19;
            this.仓库.HeaderText = "店铺/仓库";
            this.仓库.Name = "仓库";
            this.仓库.ReadOnly = true;
            this.仓库.Width = 120;
            // 
            // contextMenuStrip
            // 
            this.contextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.新增进货商品ToolStripMenuItem,
            this.修改进货商品ToolStripMenuItem,
            this.删除进货商品ToolStripMenuItem});
            this.contextMenuStrip.Name = "contextMenuStrip";
            this.contextMenuStrip.Size = new System.Drawing.Size(143, 70);
            // 
            // 新增进货商品ToolStripMenuItem
            // 
            this.新增进货商品ToolStripMenuItem.Name = "新增进货商品ToolStripMenuItem";
            this.新增进货商品ToolStripMenuItem.Size = new System.Drawing.Size(142, 22);
            this.新增进货商品ToolStripMenuItem.Text = "新增进货商品";
            this.新增进货商品ToolStripMenuItem.Click += new System.EventHandler(this.新增进货商品ToolStripMenuItem_Click);
            // 
            // 修改进货商品ToolStripMenuItem
            // 
            this.修改进货商品ToolStripMenuItem.Name = "修改进货商品ToolStripMenuItem";
            this.修改进货商品ToolStripMenuItem.Size = new System.Drawing.Size(142, 22);
            this.修改进货商品ToolStripMenuItem.Text = "修改进货商品";
            this.修改进货商品ToolStripMenuItem.Click += new System.EventHandler(this.修改进货商品ToolStripMenuItem_Click);
            // 
            // 删除进货商品ToolStripMenuItem
            // 
            this.删除进货商品ToolStripMenuItem.Name = "删除进货商品ToolStripMenuItem";
            this.删除进货商品ToolStripMenuItem.Size = new System.Drawing.Size(142, 22);
            this.删除进货商品ToolStripMenuItem.Text = "删除进货商品";
            this.删除进货商品ToolStripMenuItem.Click += new System.EventHandler(this.删除进货商品ToolStripMenuItem_Click);
            // 
            // textBoxMemo
            // 
            this.textBoxMemo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textBoxMemo.Location = new System.Drawing.Point(51, 225);
            this.textBoxMemo.Name = "textBoxMemo";
            this.textBoxMemo.Size = new System.Drawing.Size(750, 21);
            this.textBoxMemo.TabIndex = 180;
            this.textBoxMemo.Leave += new System.EventHandler(this.textBoxMemo_Leave);
            this.textBoxMemo.TextChanged += new System.EventHandler(this.textBoxMemo_TextChanged);
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.SystemColors.Window;
            this.label1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label1.Location = new System.Drawing.Point(9, 225);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(45, 21);
            this.label1.TabIndex = 23;
            this.label1.Text = "备注";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // buttonModifyDetail
            // 
            this.buttonModifyDetail.Location = new System.Drawing.Point(347, 252);
            this.buttonModifyDetail.Name = "buttonModifyDetail";
            this.buttonModifyDetail.Size = new System.Drawing.Size(113, 23);
            this.buttonModifyDetail.TabIndex = 200;
            this.buttonModifyDetail.Text = "修改进货商品&M";
            this.buttonModifyDetail.MouseLeave += new System.EventHandler(this.buttonModifyDetail_MouseLeave);
            this.buttonModifyDetail.Click += new System.EventHandler(this.buttonModifyDetail_Click);
            this.buttonModifyDetail.MouseHover += new System.EventHandler(this.buttonModifyDetail_MouseHover);
            this.buttonModifyDetail.MouseMove += new System.Windows.Forms.MouseEventHandler(buttonModifyDetail_MouseMove);
            // 
            // checkBoxKeepInfo
            // 
            this.checkBoxKeepInfo.Location = new System.Drawing.Point(11, 400);
            this.checkBoxKeepInfo.Name = "checkBoxKeepInfo";
            this.checkBoxKeepInfo.Size = new System.Drawing.Size(377, 20);
            this.checkBoxKeepInfo.TabIndex = 230;
            this.checkBoxKeepInfo.Text = "新增进货单时保留当前基本信息，以方便新增类似进货单&K";
            this.checkBoxKeepInfo.MouseLeave += new System.EventHandler(this.checkBoxKeepInfo_MouseLeave);
            this.checkBoxKeepInfo.MouseHover += new System.EventHandler(this.checkBoxKeepInfo_MouseHover);
            this.checkBoxKeepInfo.MouseMove += new System.Windows.Forms.MouseEventHandler(checkBoxKeepInfo_MouseMove);
            // 
            // checkBoxReturn
            // 
            this.checkBoxReturn.AutoSize = true;
            this.checkBoxReturn.Location = new System.Drawing.Point(764, 8);
            this.checkBoxReturn.Name = "checkBoxReturn";
            this.checkBoxReturn.Size = new System.Drawing.Size(54, 16);
            this.checkBoxReturn.TabIndex = 10;
            this.checkBoxReturn.Text = "退货&R";
            this.checkBoxReturn.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.checkBoxReturn.UseVisualStyleBackColor = true;
            this.checkBoxReturn.MouseLeave += new System.EventHandler(this.checkBoxReturn_MouseLeave);
            this.checkBoxReturn.MouseEnter += new System.EventHandler(this.checkBoxReturn_MouseEnter);
            this.checkBoxReturn.CheckedChanged += new System.EventHandler(this.checkBoxReturn_CheckedChanged);
            this.checkBoxReturn.MouseHover += new System.EventHandler(this.checkBoxReturn_MouseHover);
            this.checkBoxReturn.MouseMove += new System.Windows.Forms.MouseEventHandler(checkBoxReturn_MouseMove);
            // 
            // buttonPrintPreview
            // 
            this.buttonPrintPreview.Location = new System.Drawing.Point(219, 423);
            this.buttonPrintPreview.Name = "buttonPrintPreview";
            this.buttonPrintPreview.Size = new System.Drawing.Size(119, 23);
            this.buttonPrintPreview.TabIndex = 250;
            this.buttonPrintPreview.Text = "打印预览&W";
            this.buttonPrintPreview.MouseLeave += new System.EventHandler(this.buttonPrintPreview_MouseLeave);
            this.buttonPrintPreview.Click += new System.EventHandler(this.buttonPrintPreview_Click);
            this.buttonPrintPreview.MouseHover += new System.EventHandler(this.buttonPrintPreview_MouseHover);
            this.buttonPrintPreview.MouseMove += new System.Windows.Forms.MouseEventHandler(buttonPrintPreview_MouseMove);
            // 
            // buttonPrint
            // 
            this.buttonPrint.Location = new System.Drawing.Point(83, 423);
            this.buttonPrint.Name = "buttonPrint";
            this.buttonPrint.Size = new System.Drawing.Size(119, 23);
            this.buttonPrint.TabIndex = 240;
            this.buttonPrint.Text = "打印&P";
            this.buttonPrint.MouseLeave += new System.EventHandler(this.buttonPrint_MouseLeave);
            this.buttonPrint.Click += new System.EventHandler(this.buttonPrint_Click);
            this.buttonPrint.MouseHover += new System.EventHandler(this.buttonPrint_MouseHover);
            this.buttonPrint.MouseMove += new System.Windows.Forms.MouseEventHandler(buttonPrint_MouseMove);
            // 
            // labelReturnTip
            // 
            this.labelReturnTip.AutoSize = true;
            this.labelReturnTip.BackColor = System.Drawing.SystemColors.Info;
            this.labelReturnTip.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelReturnTip.Location = new System.Drawing.Point(559, 8);
            this.labelReturnTip.Name = "labelReturnTip";
            this.labelReturnTip.Size = new System.Drawing.Size(2, 14);
            this.labelReturnTip.TabIndex = 42;
            this.labelReturnTip.Visible = false;
            // 
            // labelBargainerName
            // 
            this.labelBargainerName.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.labelBargainerName.Location = new System.Drawing.Point(64, 450);
            this.labelBargainerName.Name = "labelBargainerName";
            this.labelBargainerName.Size = new System.Drawing.Size(221, 17);
            this.labelBargainerName.TabIndex = 516;
            this.labelBargainerName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label2
            // 
            this.label2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label2.Location = new System.Drawing.Point(2, 450);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(61, 17);
            this.label2.TabIndex = 515;
            this.label2.Text = "供货商";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelDRBalance
            // 
            this.labelDRBalance.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.labelDRBalance.Location = new System.Drawing.Point(710, 450);
            this.labelDRBalance.Name = "labelDRBalance";
            this.labelDRBalance.Size = new System.Drawing.Size(118, 17);
            this.labelDRBalance.TabIndex = 514;
            this.labelDRBalance.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelDR
            // 
            this.labelDR.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.labelDR.Location = new System.Drawing.Point(529, 450);
            this.labelDR.Name = "labelDR";
            this.labelDR.Size = new System.Drawing.Size(118, 17);
            this.labelDR.TabIndex = 513;
            this.labelDR.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelDRBalanceBefore
            // 
            this.labelDRBalanceBefore.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.labelDRBalanceBefore.Location = new System.Drawing.Point(348, 450);
            this.labelDRBalanceBefore.Name = "labelDRBalanceBefore";
            this.labelDRBalanceBefore.Size = new System.Drawing.Size(118, 17);
            this.labelDRBalanceBefore.TabIndex = 512;
            this.labelDRBalanceBefore.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label5
            // 
            this.label5.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label5.Location = new System.Drawing.Point(648, 450);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(61, 17);
            this.label5.TabIndex = 511;
            this.label5.Text = "累计欠款";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label7
            // 
            this.label7.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label7.Location = new System.Drawing.Point(467, 450);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(61, 17);
            this.label7.TabIndex = 510;
            this.label7.Text = "本次欠款";
            this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label8
            // 
            this.label8.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label8.Location = new System.Drawing.Point(286, 450);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(61, 17);
            this.label8.TabIndex = 509;
            this.label8.Text = "前欠款";
            this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelKeyTip
            // 
            this.labelKeyTip.BackColor = System.Drawing.SystemColors.Info;
            this.labelKeyTip.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelKeyTip.Location = new System.Drawing.Point(12, 6);
            this.labelKeyTip.Name = "labelKeyTip";
            this.labelKeyTip.Size = new System.Drawing.Size(62, 16);
            this.labelKeyTip.TabIndex = 517;
            this.labelKeyTip.Text = "Alt+Enter";
            this.labelKeyTip.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelKeyTip.Visible = false;
            // 
            // FormInputStock
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(830, 469);
            this.ControlBox = false;
            this.Controls.Add(this.labelKeyTip);
            this.Controls.Add(this.labelBargainerName);
            this.Controls.Add(this.labelReturnTip);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.labelDRBalance);
            this.Controls.Add(this.buttonPrintPreview);
            this.Controls.Add(this.labelDR);
            this.Controls.Add(this.buttonPrint);
            this.Controls.Add(this.labelDRBalanceBefore);
            this.Controls.Add(this.checkBoxKeepInfo);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.checkBoxReturn);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.labelTitle);
            this.Controls.Add(this.groupBoxBaseInfo);
            this.Controls.Add(this.buttonSaveClose);
            this.Controls.Add(this.buttonSaveNew);
            this.Controls.Add(this.groupBoxDetailInfo);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormInputStock";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "新增进货单";
            this.Activated += new System.EventHandler(this.FormInputStock_Activated);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormInputStock_FormClosing);
            this.Load += new System.EventHandler(this.FormInputStock_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormInputStock_KeyDown);
            this.groupBoxBaseInfo.ResumeLayout(false);
            this.groupBoxBaseInfo.PerformLayout();
            this.groupBoxDetailInfo.ResumeLayout(false);
            this.groupBoxDetailInfo.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).EndInit();
            this.contextMenuStrip.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion "Windows 窗体设计器生成的代码"
        /// <summary>
        /// comboBoxAccount uses DropDownList style, so its text is always one of the list items, or
        /// empty while nothing is selected.
        /// </summary>
        private ComboBox comboBoxAccount;
        private Label labelMoneyAccount;
        private Button buttonCheckStockIDDup;
        private Label label4;
        /// <summary>
        /// buttonCancel is the form's CancelButton with DialogResult.Cancel, so Esc also triggers
        /// it. The form has no control box, which leaves the buttons as the way to close it.
        /// </summary>
        private Button buttonCancel;
        private Label labelTitle;
        /// <summary>
        /// comboBoxVendor keeps the editable default style, which is why comboBoxVendor_Leave has
        /// to decode typed text.
        /// </summary>
        private ComboBox comboBoxVendor;
        private GroupBox groupBoxBaseInfo;
        private DateTimePicker dateTimePickerStockDate;
        private Label labelStockID;
        /// <summary>
        /// textBoxMoney is disabled in the designer; only code writes to it.
        /// </summary>
        private TextBox textBoxMoney;
        private Label labelStockDate;
        private Label label6;
        private ComboBox comboBoxStaff;
        private Label label3;
        private TextBox textBoxStockID;
        private Button buttonNewStockID;
        private Button buttonSaveClose;
        private Button buttonSaveNew;
        private Button buttonNewDetail;
        private Button buttonDeleteDetail;
        private GroupBox groupBoxDetailInfo;
        private Button buttonModifyDetail;
        /// <summary>
        /// dataGridView is read-only, with single full-row selection and no rows added or deleted
        /// by the user; users may reorder its columns.
        /// </summary>
        private DataGridView dataGridView;
        /// <summary>
        /// Items 0, 1 and 2 are add, modify and delete, the order dataGridView_MouseDown relies on.
        /// </summary>
        private ContextMenuStrip contextMenuStrip;
        private ToolStripMenuItem 新增进货商品ToolStripMenuItem;
        private ToolStripMenuItem 修改进货商品ToolStripMenuItem;
        private ToolStripMenuItem 删除进货商品ToolStripMenuItem;
        private Button buttonManagmentAccount;
        private Button buttonManagementVendor;
        private Button buttonManagementStaff;
        private Label labelPayMoney;
        /// <summary>
        /// textBoxPaiedMoney is the only amount box the user can type in.
        /// </summary>
        private TextBox textBoxPaiedMoney;
        private CheckBox checkBoxKeepInfo;
        /// <summary>
        /// checkBoxReturn sits on the form, not inside a group box.
        /// </summary>
        private CheckBox checkBoxReturn;
        private TextBox textBoxMemo;
        private Label label1;
        private Button buttonPrintPreview;
        private Button buttonPrint;
        private Label labelReturnTip;
        private Label labelBargainerName;
        private Label label2;
        private Label labelDRBalance;
        private Label labelDR;
        /// <summary>
        /// labelDRBalanceBefore also carries state: SetDRInfo parses its text.
        /// </summary>
        private Label labelDRBalanceBefore;
        private Label label5;
        private Label label7;
        private Label label8;
        /// <summary>
        /// labelKeyTip is the single hover tip for every shortcut hint, 62 by 16 pixels.
        /// </summary>
        private Label labelKeyTip;
        /// <summary>
        /// 单内序号 is the first column in the collection, which the column-index-0 lookups depend on.
        /// </summary>
        private DataGridViewTextBoxColumn 单内序号;
        private DataGridViewTextBoxColumn 商品名称;
        private DataGridViewTextBoxColumn 计量单位;
        private DataGridViewTextBoxColumn 进货单价;
        private DataGridViewTextBoxColumn 进货数量;
        private DataGridViewTextBoxColumn 金额;
        private DataGridViewTextBoxColumn 仓库;
        /// <summary>
        /// buttonDiscount sits at the right end of groupBoxBaseInfo, next to the total box.
        /// </summary>
        private Button buttonDiscount;
    }
}
