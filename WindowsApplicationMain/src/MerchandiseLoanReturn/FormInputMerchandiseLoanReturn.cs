/*
 * Enters or edits one merchandise loan-return slip: a header (slip number, return date,
 * counterparty, handler, total, memo) and a grid of detail lines owned by a shared per-slip detail
 * object. The slip is found through OperatingLoanReturnRow, an index into
 * FormMain.MerchandiseLoanReturn's list table and its LoanReturnDetail list, and the detail,
 * backup, restore and print code all read through that index. Header edits set DataModified and
 * clear LoanReturnBaseInfoSaved, and the detail buttons save the header before opening a detail
 * dialog, so lines are only added to a slip that is already stored. On first activation the stored
 * header and lines are snapshotted. Closing without saving either deletes the half-made slip (add
 * mode) or rebuilds the original from the snapshot (modify mode).
 */
using System;
using System.Data;
using System.Windows.Forms;
using ClassLibraryCommon;
using ClassLibraryOperation.MerchandiseLoan;

namespace WindowsApplicationMain.MerchandiseLoanReturn
{
    /// <summary>
    /// 描述：用于输入、编辑商品还入单信息
    /// </summary>
    public partial class FormInputMerchandiseLoanReturn : Form
    {
        /// <summary>
        /// Every header text or value change handler sets this to true, and a successful save sets
        /// it back to false. In modify mode FormClosing asks for confirmation when it is true or
        /// when DetailModified reports changed lines.
        /// </summary>
        public bool DataModified = false;    // 数据是否被修改过
        /// <summary>
        /// Number of the slip being edited. An empty value means a brand-new slip: Load and
        /// Activated branch on it, and CheckData runs its duplicate-number check only while it is
        /// empty. InsertLoanReturnBaseInfo fills it after the first save, but only when a parent
        /// list window exists.
        /// </summary>
        public string OperatingLoanReturnID; // 正在操作的还入单编号
        /// <summary>
        /// Set only by buttonSaveClose_Click right before Close, so that FormClosing skips both the
        /// discard path and the restore path.
        /// </summary>
        private bool AllDataSaved = false;  // 是否所有数据都已保存
        /// <summary>
        /// Report preview form. generateFrmSPHRD rebuilds it on every print or preview, and
        /// buttonPrint_Click prints through its LocalReport without ever showing it.
        /// </summary>
        private WindowsApplicationMain.Report.TALREFENReport.WinForm.FormSPHRDPrint frmSPHRDReportPreview; //商品还入单预览界面

        private PrintReport printJRD;             // 商品还入单用于打印的类
        /// <summary>
        /// The grid's own copy of the slip's detail rows. After each reload it is replaced by a
        /// fresh Copy of the shared detail set, so the grid is never bound to the shared detail
        /// table itself.
        /// </summary>
        private DataSet DS = new DataSet();       // 当前商品还入单详细信息缓存
        /// <summary>
        /// List window that opened this dialog. It stays null when the second constructor is used;
        /// then the parent-list updates in the insert and update paths are skipped, and add-mode
        /// closing deletes the slip through FormMain directly.
        /// </summary>
        private FormMerchandiseLoanReturn ParentWindow;   // 父窗口指针
        /// <summary>
        /// Index of this slip in FormMain.MerchandiseLoanReturn.LoanReturnListDS.Tables[0] and in
        /// its LoanReturnDetail list, or -1 while the slip is not in the list yet. Every detail
        /// operation casts LoanReturnDetail[OperatingLoanReturnRow], so this index must be valid
        /// before any detail button, backup or restore runs.
        /// </summary>
        public int OperatingLoanReturnRow = -1;

        /// <summary>
        /// Makes the Activated handler initialise the form only once; later activations, such as
        /// returning from a child dialog, do nothing.
        /// </summary>
        private bool FirstActive = true;
        /// <summary>
        /// Re-entrancy guard for column sizing: ResizeDataGridView changes column widths, which
        /// raises ColumnWidthChanged again, and while this flag is true that handler does not start
        /// another resize.
        /// </summary>
        private bool Layoutting = false;
        /// <summary>
        /// Cleared by every header change. While it is false, the detail add and modify buttons
        /// save the header before opening their dialog, and buttonSaveNew saves before resetting
        /// the form.
        /// </summary>
        private bool LoanReturnBaseInfoSaved = true;   // 当前商品还入单基本信息是否已保存

        /// <summary>
        /// The Backup fields hold the header as stored when editing began; BackupLoanReturn fills
        /// them and RestoreLoanReturn writes them back. BackupLoanReturnID also serves as the old
        /// key passed to ParentWindow.UpdateDS, and in add mode it is set to each newly generated
        /// number.
        /// </summary>
        private string BackupLoanReturnID = "";
        private string BackupVendor = "";
        private string BackupStaff = "";
        private string ReturnState = "";
        private string BackupMemo = "";
        private DateTime BackupLoanReturnDate;
        private decimal BackupMoney = 0;
        /// <summary>
        /// Detail snapshot holding the original RowCount and a DataSet copy; DetailModified
        /// compares against it cell by cell and RestoreLoanReturn re-adds its rows one by one.
        /// </summary>
        private ClassMerchandiseLoanReturnDetail BackupLoanReturnDetailItem
            = new ClassMerchandiseLoanReturnDetail();

        /// <summary>
        /// Either "新增" (add) or "修改" (modify). Activated chooses it, and it decides which branch
        /// FormClosing takes.
        /// </summary>
        private string RunningMode = "";
        /// <summary>
        /// Line number (单内序号) of the current row, captured when a column header is clicked so that
        /// SetListFoucs can reselect the same line after the grid sorts.
        /// </summary>
        private int CurrentKeyValue = 0;
        /// <summary>
        /// Number of the slip last saved successfully. In add mode, when the user discards the
        /// slip, FormClosing deletes the stored slip under this number.
        /// </summary>
        private string SavedLoanReturnID = "";

        /// <summary>
        /// MouseX and MouseY hold the pointer position in form coordinates. Each MouseMove handler
        /// keeps them current, and the matching MouseHover handler reads them to place labelKeyTip.
        /// </summary>
        private int MouseX;          // 鼠标横坐标，用于显示快捷键提示
        private int MouseY;          // 鼠标纵坐标，用于显示快捷键提示
        /// <summary>
        /// True when the second constructor is used: the slip number arrives preset, but the form
        /// still runs in add mode with the counterparty locked.
        /// </summary>
        private bool isREFReturn;    // 是否为引用生成的还入单

        /// <summary>
        /// Every hover handler moves the single shared labelKeyTip next to the last recorded
        /// pointer position and shows that control's Alt shortcut; for controls in the upper part
        /// of the form the tip goes 20 px right of and below the pointer.
        /// </summary>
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

        /// <summary>
        /// checkBoxKeepInfo sits directly on the form, so adding its Left and Top to the
        /// control-relative e.X and e.Y already gives form coordinates.
        /// </summary>
        private void checkBoxKeepInfo_MouseMove(object sender, MouseEventArgs e)
        {
            MouseX = e.X + checkBoxKeepInfo.Left;
            MouseY = e.Y + checkBoxKeepInfo.Top;
        }

        private void buttonCheckLoanReturnIDDup_MouseHover(object sender, EventArgs e)
        {
            labelKeyTip.Left = MouseX + 20;
            labelKeyTip.Top = MouseY + 20;
            labelKeyTip.Text = "Alt+V";
            labelKeyTip.Show();
        }

        private void buttonCheckLoanReturnIDDup_MouseLeave(object sender, EventArgs e)
        {
            labelKeyTip.Hide();
        }

        private void buttonCheckLoanReturnIDDup_MouseMove(object sender, MouseEventArgs e)
        {
            MouseX = e.X + buttonCheckLoanReturnIDDup.Left;
            // Buttons inside groupBoxBaseInfo also add the group box's Top, because their own Top
            // is measured inside the box. Example: the pointer at (10, 5) over this button at
            // (204, 21), in a box whose Top is 24, gives MouseX 214 and MouseY 50, so the tip is
            // drawn at (234, 70).
            MouseY = e.Y + buttonCheckLoanReturnIDDup.Top + groupBoxBaseInfo.Top;
        }

        private void buttonNewLoanReturnID_MouseHover(object sender, EventArgs e)
        {
            labelKeyTip.Left = MouseX + 20;
            labelKeyTip.Top = MouseY + 20;
            labelKeyTip.Text = "Alt+A";
            labelKeyTip.Show();
        }

        private void buttonNewLoanReturnID_MouseLeave(object sender, EventArgs e)
        {
            labelKeyTip.Hide();
        }

        private void buttonNewLoanReturnID_MouseMove(object sender, MouseEventArgs e)
        {
            MouseX = e.X + buttonNewLoanReturnID.Left;
            MouseY = e.Y + buttonNewLoanReturnID.Top + groupBoxBaseInfo.Top;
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
            // The same correction applies to groupBoxDetailInfo, whose Top is 112; without it the
            // tip would appear about 112 px above the pointer.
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
            // The bottom row of buttons sits near the lower edge of the 410 px client area, so
            // their tips are placed 20 px left of and 25 px above the pointer instead of below it.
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

        /// <summary>
        /// 构造函数
        /// </summary>
        public FormInputMerchandiseLoanReturn(FormMerchandiseLoanReturn SW,
            string LoanReturnID)
        {
            // Used by the list window, which is kept so that saves and deletes can update its
            // list. An empty LoanReturnID opens the form for a new slip.
            InitializeComponent();

            ParentWindow = SW;
            OperatingLoanReturnID = LoanReturnID;
        }

        /// <summary>
        /// Used when the slip number is prepared elsewhere and there is no parent list;
        /// ParentWindow stays null for the whole life of the form.
        /// </summary>
        public FormInputMerchandiseLoanReturn(string LoanReturnID, bool isRefReturn)
        {
            InitializeComponent();
            OperatingLoanReturnID = LoanReturnID;
            isREFReturn = isRefReturn;
        }

        /// 窗口装载时的初始化处理
        private void FormInputMerchandiseLoanReturn_Load(object sender, EventArgs e)
        {
            ClassInterface.SetImeToHangul(this.Controls);
            // KeyPreview lets FormInputLoanReturn_KeyDown see each key before the focused control
            // does; that handler turns Enter into Tab.
            this.KeyPreview = true;

            if (OperatingLoanReturnID != "")
            {
                // The row index is resolved here so that Activated can read the header and detail
                // at that index. GetRowNumber shows a message and returns -1 if the number is
                // missing from the list.
                OperatingLoanReturnRow = GetRowNumber(OperatingLoanReturnID);
            }
            
            // Layoutting is raised around the first resize so that the ColumnWidthChanged events
            // it causes do not start nested resizes.
            Layoutting = true;
            ClassInterface.ResizeDataGridView(ref this.dataGridView);
            Layoutting = false;
        }

        // 窗体激活时进行数据初始化
        private void FormInputMerchandiseLoanReturn_Activated(object sender, EventArgs e)
        {
            if (FirstActive)
            {
                // Without the select-staff permission, the handler combo and its manage button are
                // both disabled, so the handler stays at whatever the form fills in.
                if (!FormMain.currentSelectStaffPermission)
                {
                    this.buttonManagementStaff.Enabled = false;
                    this.comboBoxStaff.Enabled = false;
                }

                // The form is painted before the slow list loads begin. FirstActive is cleared
                // before loading starts, so any activation raised while loading finds it false and
                // returns at once.
                this.Refresh();
                FirstActive = false;

                ClassWaitMessage wm = new ClassWaitMessage("正在装载数据，请稍候......");
                wm.Show();

                // Without the modify-date permission the date picker is locked, and
                // SaveLoanReturnBaseInfo also overwrites its value with the server time before
                // each save.
                if (!FormMain.currentStaffModifyDatePermission)
                {
                    dateTimePickerLoanReturnDate.Enabled = false;
                }

                // Buttons stay disabled while the staff and counterparty lists load, so none of
                // their handlers can run against empty combo boxes.
                EnableButtons(false);

                LoadStaffList();
                LoadVendorList();

                wm.Hide();
                EnableButtons(true);

                if (OperatingLoanReturnID != "")
                {
                    // A referenced slip runs in add mode, with the header marked unsaved and the
                    // counterparty locked; any other preset number means an existing slip is being
                    // edited.
                    if(isREFReturn)
                    {
                        RunningMode = "新增";
                        LoanReturnBaseInfoSaved = false;
                        comboBoxVendor.Enabled = false;
                    }
                    else
                    {
                        RunningMode = "修改";
                        this.Text = "修改还入单";
                        LoanReturnBaseInfoSaved = true;
                    }

                    // The order matters here: the header and detail are shown first, and only then
                    // does BackupLoanReturn snapshot the stored values that RestoreLoanReturn
                    // writes back if the user discards the edit.
                    ShowLoanReturnBaseInfo();
                    RefreshDetail();
                    BackupLoanReturn();

                    // Once the slip exists its number is fixed, so the number box, the duplicate
                    // check and number generation are all disabled.
                    textBoxLoanReturnID.Enabled = false;
                    buttonCheckLoanReturnIDDup.Enabled = false;
                    buttonNewLoanReturnID.Enabled = false;
                    buttonSaveNew.Enabled = false;
                    // A referenced slip is flagged as modified so that closing asks before
                    // discarding it. A plain edit starts unmodified, which is needed because the
                    // text assignments in ShowLoanReturnBaseInfo fired the change handlers and set
                    // DataModified.
                    if (isREFReturn)
                    {
                        DataModified = true;
                    }
                    else
                    {
                        DataModified = false;
                    }
                    checkBoxKeepInfo.Enabled = false;

                    dateTimePickerLoanReturnDate.Focus();
                }
                else
                {
                    RunningMode = "新增";

                    // Defaults for a new slip: the logged-in user's staff name as handler and "
                    // 一般往来单位" as counterparty, with the same leading space that the save code uses
                    // when the counterparty is blank.
                    ClassLibraryUserInfo.ClassUserInfo CurrentUserInfo
                        = new ClassLibraryUserInfo.ClassUserInfo(FormMain.SystemParameter.UserInfoString);
                    comboBoxStaff.Text = CurrentUserInfo.StaffName;
                    comboBoxVendor.Text = " 一般往来单位";

                    // Fills in a fresh slip number through the same handler the button uses.
                    buttonNewLoanReturnID_Click(sender, e);

                    // The defaults above raised TextChanged and set DataModified, so it is reset
                    // here. An untouched new form can then close without a prompt, unless rows
                    // exist or the header was saved.
                    DataModified = false;
                    LoanReturnBaseInfoSaved = false;

                    dateTimePickerLoanReturnDate.Focus();
                }
            }
        }

        /// 自动生成还入单编号按钮
        private void buttonNewLoanReturnID_Click(object sender, EventArgs e)
        {
            string ErrorMessage = "";
            ClassWaitMessage wm = new ClassWaitMessage("正在生成数据，请稍候......");
            wm.Show();
            // GetNewLoanReturnID returns an empty string on failure and leaves the reason in
            // ErrorMessage. The result is also kept in BackupLoanReturnID.
            string sID = FormMain.MerchandiseLoanReturn.GetNewLoanReturnID(ref ErrorMessage);
            BackupLoanReturnID = sID;
            wm.Hide();

            textBoxLoanReturnID.Text = sID;

            // An empty box after the assignment means generation failed: the error is shown and
            // focus stays on the number box for manual entry. Otherwise focus moves on to the
            // counterparty with its text selected.
            if (textBoxLoanReturnID.Text == "")
            {
                MessageBox.Show(this, ErrorMessage,
                    "自动生成还入单编号失败", MessageBoxButtons.OK,
                    MessageBoxIcon.Asterisk);
                textBoxLoanReturnID.Focus();
            }
            else
            {
                comboBoxVendor.Focus();
                comboBoxVendor.SelectAll();
            }
        }

        /// 窗口的键盘操作
        private void FormInputLoanReturn_KeyDown(object sender,
            KeyEventArgs e)
        {
            // Enter acts as Tab across the whole form, moving focus to the next control in
            // TabIndex order.
            if (e.KeyCode == Keys.Return)
            {
                SendKeys.Send("{TAB}");
            }
        }

        /// <summary>
        /// All header change handlers set the same two flags: DataModified for the close prompt,
        /// and LoanReturnBaseInfoSaved false so that the next detail action or save writes the
        /// header again.
        /// </summary>
        private void textBoxLoanReturnID_TextChanged(object sender, EventArgs e)
        {
            DataModified = true;
            LoanReturnBaseInfoSaved = false;
        }
        
        private void comboBoxVendor_SelectedIndexChanged(object sender, EventArgs e)
        {
            DataModified = true;
            LoanReturnBaseInfoSaved = false;
        }

        private void comboBoxVendor_TextChanged(object sender, System.EventArgs e)
        {
            DataModified = true;
            LoanReturnBaseInfoSaved = false;
        }

        private void dateTimePickerLoanReturnDate_ValueChanged(object sender,
            EventArgs e)
        {
            DataModified = true;
            LoanReturnBaseInfoSaved = false;
        }

        private void comboBoxStaff_SelectedIndexChanged(object sender,
            EventArgs e)
        {
            DataModified = true;
            LoanReturnBaseInfoSaved = false;

            // Choosing a handler from the list validates it at once and syncs the staff list with
            // it.
            CheckStaff();
        }

        private void comboBoxStaff_TextChanged(object sender, EventArgs e)
        {
            DataModified = true;
            LoanReturnBaseInfoSaved = false;
        }

        private void textBoxMoney_TextChanged(object sender, EventArgs e)
        {
            DataModified = true;
            LoanReturnBaseInfoSaved = false;
        }

        /// 关闭窗口
        private void buttonCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// 保存商品还入单基本信息并新增商品还入单
        private void buttonSaveNew_Click(object sender, EventArgs e)
        {
            // Saves the header only if it is unsaved, then resets the form for the next slip. Any
            // validation or save error sets hasError, and the current slip is then left on screen
            // untouched.
            bool hasError = false;

            if (!LoanReturnBaseInfoSaved)
            {
                string ErrorMessage = CheckData(true);
                if (ErrorMessage == "")
                {
                    ClassWaitMessage wm = new ClassWaitMessage("正在保存数据，请稍候......");
                    wm.Show();
                    if (!SaveLoanReturnBaseInfo(ref ErrorMessage))
                    {
                        wm.Hide();

                        hasError = true;
                        MessageBox.Show(this, ErrorMessage
                            + "错误代码：0710152301"
                            + "。保存还入单基本信息失败！\n", "保存还入单信息失败",
                            MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                    wm.Hide();
                }
                else
                {
                    hasError = true;
                    MessageBox.Show(this, ErrorMessage, "提示", MessageBoxButtons.OK,
                        MessageBoxIcon.Asterisk);
                }
            }

            if (!hasError)
            {
                // ClearInfo empties the number box and a new number is generated before the ids
                // and flags are reset; both steps raise change handlers that set DataModified, so
                // the reset has to come last.
                ClearInfo();
                this.buttonNewLoanReturnID_Click(sender, e);
                SavedLoanReturnID = "";
                // Clearing OperatingLoanReturnID makes CheckData run the duplicate check again,
                // and a row index of -1 marks that the new slip is not in the list yet.
                OperatingLoanReturnID = "";
                OperatingLoanReturnRow = -1;

                DataModified = false;
                LoanReturnBaseInfoSaved = false;
                textBoxLoanReturnID.Enabled = true;
                buttonCheckLoanReturnIDDup.Enabled = true;
                buttonNewLoanReturnID.Enabled = true;
                comboBoxVendor.Enabled = true;

                comboBoxStaff.SelectAll();
                comboBoxStaff.Focus();
            }
        }

        // 保存商品还入单基本信息的有效性判断
        private string CheckData(bool CheckVendor)
        {
            // Collects every problem under a heading and returns "" when there is none. m receives
            // the messages from ClassData.CheckStringLength; after the number check its content is
            // moved into strTitle and cleared, so the later length checks can reuse it.
            string m = "";  // 返回的检查结果
            string strTitle = "请检查以下项目：\n";  // 提示信息的抬头

            string sLoanReturnID = textBoxLoanReturnID.Text.Trim();
            ClassData.CheckStringLength(sLoanReturnID, 20, "还入单编号", ref m);
            if (m == "")
            {
                // The duplicate check runs only for a new slip, because an existing slip's own
                // number is already stored and LoanReturnIDExist would report it as present.
                if (OperatingLoanReturnID == "")
                {
                    if (textBoxLoanReturnID.Text != "")
                    {
                        if (LoanReturnIDDuplicate(textBoxLoanReturnID.Text))
                        {
                            strTitle = strTitle + "还入单编号 “"
                                + textBoxLoanReturnID.Text + "” 已经存在。\n";
                        }
                    }
                    else
                    {
                        strTitle = strTitle + "“还入单编号”不能为空。\n";
                    }
                }
            }
            else
            {
                strTitle = strTitle + m;
                m = "";
            }

            if (this.textBoxMoney.Text != "")
            {
                decimal d = decimal.Parse(this.textBoxMoney.Text);
            }

            // The detail buttons pass false, so a line can be added before a counterparty is
            // chosen; save, print and preview pass true.
            if (CheckVendor)
            {
                if (comboBoxVendor.Text.Trim() == "" ||
                    comboBoxVendor.Text.Trim() == "- 请输入或选择 -")
                {
                    strTitle = strTitle + "“借出单位”不能为空。\n";
                }
            }
            string sVendor = comboBoxVendor.Text.Trim();
            ClassData.CheckStringLength(sVendor, 100, "借出单位", ref m);

            string sStaffNo = comboBoxStaff.Text.Trim();
            ClassData.CheckStringLength(sStaffNo, 20, "经手人", ref m);

            string sMemo = textBoxMemo.Text.Trim();
            ClassData.CheckStringLength(sMemo, 200, "备注", ref m);
            if (m != "")
            {
                strTitle = strTitle + m;
            }

            // If nothing was appended, only the heading is left, and replacing it with the empty
            // string is how callers learn that the data passed.
            if (strTitle == "请检查以下项目：\n")
            {
                strTitle = "";
            }

            return strTitle;
        }

        // 清除窗口内用户输入区的信息
        private void ClearInfo()
        {
            // Setting DataSource to null empties the grid. When KeepInfo is checked, the
            // counterparty and handler are kept so that a similar next slip can be entered
            // quickly.
            this.textBoxLoanReturnID.Text = "";
            this.textBoxMoney.Text = "";
            this.dataGridView.DataSource = null;
            this.textBoxMemo.Text = "";

            if (!this.checkBoxKeepInfo.Checked)
            {
                comboBoxVendor.SelectedIndex = 0;

                ClassLibraryUserInfo.ClassUserInfo CurrentUserInfo
                    = new ClassLibraryUserInfo.ClassUserInfo(FormMain.SystemParameter.UserInfoString);
                comboBoxStaff.Text = CurrentUserInfo.StaffName;
            }
        }

        // 检查商品还入单编号是否已存在
        private bool LoanReturnIDDuplicate(string LoanReturnID)
        {
            // A lookup error is shown here and the number is then treated as not existing, so
            // CheckData adds no duplicate message in that case.
            string ErrorMessage = "";
            bool LoanReturnIDExist = FormMain.MerchandiseLoanReturn.LoanReturnIDExist(LoanReturnID, ref ErrorMessage);
            if (ErrorMessage != "")
            {
                LoanReturnIDExist = false;
                
                ErrorMessage += "错误代码："
                    + "0710152300" + "。检查还入单编号失败。\n";
                MessageBox.Show(this, ErrorMessage, "检查还入单编号失败",
                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }

            return LoanReturnIDExist;
        }

        /// 保存商品还入单基本信息
        private bool SaveLoanReturnBaseInfo(ref string ErrorMessage)
        {
            // The method returns true only when the insert or update succeeded;
            // SaveLoanReturnHasError carries that success value.
            bool SaveLoanReturnHasError = false;
            bool CanSave = true;

            // The staff list is synced with the typed handler first. A message containing
            // "用户取消恢复操作" (user cancelled the restore) is dropped and the save goes on; any other
            // failure blocks the save.
            if (!FormMain.Staff.UpdateList(ref comboBoxStaff, ref ErrorMessage))
            {
                if (ErrorMessage.IndexOf("用户取消恢复操作") >= 0)
                {
                    ErrorMessage = "";
                }
                else
                {
                    ErrorMessage = ErrorMessage
                        + "错误代码："
                        + "0710152302" + "。"
                        + "自动维护员工信息列表失败。\n";
                    CanSave = false;
                }
            }

            string LoanReturnID = textBoxLoanReturnID.Text;

            if (CanSave)
            {
                ClassWaitMessage wm = new ClassWaitMessage("正在保存数据，请稍候......");
                wm.Show();
                // Without the date permission, the slip date is forced to the server time. This
                // raises ValueChanged, which is one reason the flags are only reset after the save
                // below.
                if (!FormMain.currentStaffModifyDatePermission)
                {
                    dateTimePickerLoanReturnDate.Value = FormMain.GetServerDateTime();
                }

                // An existing number means update, otherwise insert. If the existence check itself
                // left an error, neither runs, and false is returned with that message.
                if (LoanReturnBaseInfoExist(LoanReturnID, ref ErrorMessage))
                {
                    if (ErrorMessage == "")
                    {
                        if (UpdateLoanReturnBaseInfo(ref ErrorMessage))
                        {
                            SaveLoanReturnHasError = true;
                        }
                    }
                }
                else
                {
                    if (ErrorMessage == "")
                    {
                        if (InsertLoanReturnBaseInfo(ref ErrorMessage))
                        {
                            SaveLoanReturnHasError = true;
                        }
                    }
                }
                wm.Hide();
            }

            // On success the change flags are reset, and the number is remembered for the discard
            // path in FormClosing.
            if (SaveLoanReturnHasError)
            {
                DataModified = false;
                LoanReturnBaseInfoSaved = true;
                SavedLoanReturnID = LoanReturnID;
            }

            return SaveLoanReturnHasError;
        }

        /// 检查商品还入单基本信息在数据库中是否已存在
        private bool LoanReturnBaseInfoExist(string LoanReturnID, ref string ErrorMessage)
        {
            // This is the same lookup as the duplicate check. Callers must also test ErrorMessage,
            // because a failed lookup cannot be told apart from a missing number by the return
            // value alone.
            return FormMain.MerchandiseLoanReturn.LoanReturnIDExist(LoanReturnID, ref ErrorMessage);
        }

        /// <summary>
        /// 将由用户输入的商品还入单基本信息新增到数据库管理存储中
        /// </summary>
        /// <returns>正确返回True，不正确返回False</returns>
        private bool InsertLoanReturnBaseInfo(ref string ErrorMessage)
        {
            // Values are read straight from the controls: an empty or placeholder counterparty
            // becomes " 一般往来单位", an empty or placeholder handler becomes " 未知经手人", and an empty
            // total becomes 0.
            bool InsertLoanReturnHasError = false;
            
            string StrLoanReturnID = this.textBoxLoanReturnID.Text.Trim();
            DateTime DtmLoanReturnDate = this.dateTimePickerLoanReturnDate.Value;

            string StrVendor = "";
            if (comboBoxVendor.Text == "" || comboBoxVendor.Text == "- 请输入或选择 -")
            {
                StrVendor = " 一般往来单位";
            }
            else
            {
                StrVendor = comboBoxVendor.Text.Trim();
            }

            decimal DecMoney = 0;
            if (this.textBoxMoney.Text != "")
            {
                // decimal.Parse uses the current culture and accepts group separators, so a
                // displayed total such as "1,234.50" parses to 1234.50.
                DecMoney = decimal.Parse(this.textBoxMoney.Text);
            }

            string StrStaffNo = this.comboBoxStaff.Text.Trim();
            if(StrStaffNo == "" || StrStaffNo == "- 请选择 -" || StrStaffNo == "- 请输入或选择 -")
            {
                StrStaffNo = " 未知经手人";
            }

            string StrMemo = this.textBoxMemo.Text;

            if (FormMain.MerchandiseLoanReturn.Add(StrLoanReturnID, DtmLoanReturnDate,
                StrVendor, DecMoney, StrStaffNo, StrMemo, ref ErrorMessage))
            {
                // With a parent list, the new slip is added there and selected, and its row index
                // is looked up; every later detail call depends on that index. Without a parent,
                // OperatingLoanReturnID and OperatingLoanReturnRow keep their previous values.
                if (ParentWindow != null)
                {
                    ParentWindow.AddDS(StrLoanReturnID);
                    ParentWindow.SelectRow(StrLoanReturnID);

                    OperatingLoanReturnID = StrLoanReturnID;
                    BackupLoanReturnID = StrLoanReturnID;
                    OperatingLoanReturnRow = GetRowNumber(StrLoanReturnID);
                }

                InsertLoanReturnHasError = true;
            }

            return InsertLoanReturnHasError;
        }

        /// <summary>
        /// 将由用户输入的商品还入单基本信息更新到数据库管理存储中
        /// </summary>
        /// <returns>正确返回True，不正确返回False</returns>
        private bool UpdateLoanReturnBaseInfo(ref string ErrorMessage)
        {
            // Uses the same defaults as the insert path. BackupLoanReturnID is passed to the
            // parent as the key of the row to replace, followed by the new values.
            bool UpdateLoanReturnHasError = false;

            string StrLoanReturnID = this.textBoxLoanReturnID.Text.Trim();
            DateTime DtmLoanReturnDate = this.dateTimePickerLoanReturnDate.Value;

            string StrVendor = "";
            if (comboBoxVendor.Text == "" || comboBoxVendor.Text == "- 请输入或选择 -")
            {
                StrVendor = " 一般往来单位";
            }
            else
            {
                StrVendor = comboBoxVendor.Text.Trim();
            }

            decimal DecMoney = 0;
            if (this.textBoxMoney.Text != "")
            {
                DecMoney = decimal.Parse(this.textBoxMoney.Text);
            }

            string StrStaffNo = this.comboBoxStaff.Text.Trim();
            if (StrStaffNo == "" || StrStaffNo == "- 请选择 -" || StrStaffNo == "- 请输入或选择 -")
            {
                StrStaffNo = " 未知经手人";
            }

            string StrMemo = this.textBoxMemo.Text;

            if (FormMain.MerchandiseLoanReturn.Update(StrLoanReturnID, DtmLoanReturnDate,
                StrVendor, DecMoney, StrStaffNo, StrMemo, ref ErrorMessage))
            {
                if (ParentWindow != null)
                {
                    ParentWindow.UpdateDS(BackupLoanReturnID, StrLoanReturnID,
                        DtmLoanReturnDate, StrVendor, DecMoney, StrStaffNo, StrMemo);
                    ParentWindow.SelectRow(StrLoanReturnID);
                }

                UpdateLoanReturnHasError = true;
            }

            return UpdateLoanReturnHasError;
        }

        private void buttonSaveClose_Click(object sender, EventArgs e)
        {
            // Validation includes the counterparty. AllDataSaved is set before Close, so
            // FormClosing neither prompts nor deletes anything.
            string ErrorMessage = CheckData(true);
            if (ErrorMessage == "")
            {
                if (SaveLoanReturnBaseInfo(ref ErrorMessage))
                {
                    AllDataSaved = true;
                    this.Close();
                }
                else
                {
                    MessageBox.Show(this, ErrorMessage
                        + "错误代码："
                        + "0710181027" + "。保存还入单信息失败。\n",
                        "保存还入单信息失败",
                        MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            else
            {
                MessageBox.Show(this, ErrorMessage, "提示", MessageBoxButtons.OK,
                    MessageBoxIcon.Asterisk);
            }
        }

        /// 显示当前商品还入单基本信息的通用程序
        /// 当上一级调用信息本类的窗口是表示某一个需要修改的商品还入单，该类代码会被调用
        private void ShowLoanReturnBaseInfo()
        {
            // Reads the header from the list row at OperatingLoanReturnRow, so that index must be
            // valid. The total is shown as an absolute value: a stored -1234.5 appears as
            // "1,234.50", and "#,##0.00####" keeps at least two and at most six decimals.
            textBoxLoanReturnID.Text = OperatingLoanReturnID;

            decimal totalMoney = Math.Abs(decimal.Parse(FormMain.MerchandiseLoanReturn.LoanReturnListDS.Tables[0].Rows[OperatingLoanReturnRow]["总金额"].ToString()));
            this.textBoxMoney.Text = totalMoney.ToString("#,##0.00####");

            ClassData.SetText(ref comboBoxVendor, FormMain.MerchandiseLoanReturn.LoanReturnListDS.Tables[0].Rows[OperatingLoanReturnRow]["债务人"].ToString());
            // The date is parsed from the cell's string form using the current culture.
            dateTimePickerLoanReturnDate.Value = DateTime.Parse(FormMain.MerchandiseLoanReturn.LoanReturnListDS.Tables[0].Rows[OperatingLoanReturnRow]["还入日期"].ToString());
            ClassData.SetText(ref comboBoxStaff, FormMain.MerchandiseLoanReturn.LoanReturnListDS.Tables[0].Rows[OperatingLoanReturnRow]["经手人"].ToString());
            textBoxMemo.Text = FormMain.MerchandiseLoanReturn.LoanReturnListDS.Tables[0].Rows[OperatingLoanReturnRow]["备注"].ToString();
        }

        private bool RefreshDetail()
        {
            // Reloads the slip's lines from storage into the shared detail object, then binds the
            // grid to a copy of them. If loading fails, the error is shown, the grid is left as it
            // was and false is returned.
            bool DetailLoaded = true;

            string ErrorMessage = "";
            ClassMerchandiseLoanReturnDetail tmpLoanReturnDetail
                = ((ClassMerchandiseLoanReturnDetail)FormMain.MerchandiseLoanReturn.LoanReturnDetail[OperatingLoanReturnRow]);
            if (tmpLoanReturnDetail.Load(ref ErrorMessage))
            {
                DS.Clear();
                DS = tmpLoanReturnDetail.LoanReturnDetailListDS.Copy();
                // With column generation off, only the designer's columns appear, each bound
                // through its DataPropertyName.
                dataGridView.AutoGenerateColumns = false;
                dataGridView.DataSource = DS;
                dataGridView.DataMember = DS.Tables[0].TableName;


                // A slip that has lines gets its counterparty locked; the counterparty text is
                // what the detail dialog receives. With no lines, it can be changed again.
                if (this.dataGridView.Rows.Count > 0)
                {
                    comboBoxVendor.Enabled = false;
                    this.buttonManagementVendor.Enabled = false;
                }
                else
                {
                    comboBoxVendor.Enabled = true;
                    this.buttonManagementVendor.Enabled = true;
                }
            }
            else
            {
                ErrorMessage += "错误代码："
                    + "0710152230" + "。装载还入单详细列表失败。\n";
                MessageBox.Show(this, ErrorMessage, "装载还入单详细列表失败",
                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                DetailLoaded = false;
            }

            return DetailLoaded;
        }

        /// 修改商品还入单详细信息按钮
        private void buttonModifyDetail_Click(object sender, EventArgs e)
        {
            // A selected row is required. An unsaved header is validated without the counterparty
            // check and saved first, and any failure stops before the dialog opens.
            bool BaseInfoSaveFailed = false;
            if (dataGridView.CurrentRow != null)
            {
                if (!LoanReturnBaseInfoSaved)
                {
                    string ErrorMessage = CheckData(false);
                    if (ErrorMessage == "")
                    {
                        ClassWaitMessage wm = new ClassWaitMessage("正在生成数据，请稍候......");
                        wm.Show();
                        if (SaveLoanReturnBaseInfo(ref ErrorMessage))
                        {
                            wm.Hide();
                            LoanReturnBaseInfoSaved = true;
                        }
                        else
                        {
                            wm.Hide();

                            BaseInfoSaveFailed = true;

                            MessageBox.Show(this, ErrorMessage
                                + "错误代码："
                                + "0710181028"
                                + "。在修改还入商品之前，系"
                                + "统需要自动保存还入单的基本信息。自动保存"
                                + "还入单基本信息失败。\n",
                                "自动保存失败",
                                MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }
                    }
                    else
                    {
                        BaseInfoSaveFailed = true;

                        MessageBox.Show(this, ErrorMessage
                            + "错误代码："
                            + "0710181029"
                            + "。在修改还入商品之前，系"
                            + "统需要自动保存还入单的基本信息。自动保存"
                            + "还入单基本信息失败。\n",
                            "自动保存失败",
                            MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                }

                if (!BaseInfoSaveFailed)
                {
                    string ErrorMessage = "";
                    string Number = dataGridView[0, dataGridView.CurrentCellAddress.Y].Value.ToString();
                    string LoanReturnNo = dataGridView["借出单编号", dataGridView.CurrentRow.Index].Value.ToString();
                    int LoanReturnSubNo = int.Parse(dataGridView["借出单单内序号", dataGridView.CurrentRow.Index].Value.ToString());

                    ClassMerchandiseLoanReturnDetail OperatingLoanReturnDetailItem
                        = ((ClassMerchandiseLoanReturnDetail)FormMain.MerchandiseLoanReturn.LoanReturnDetail[OperatingLoanReturnRow]);
                    string Warehouse = OperatingLoanReturnDetailItem.LoanReturnDetailListDS.Tables[0].Rows[int.Parse(Number) - 1]["仓库"].ToString();
                    // The line's warehouse must still be in the "仓库" or "店铺" state. Otherwise the
                    // user is offered to reactivate it, and only after that is the line opened for
                    // editing.
                    if (FormMain.Warehouse.Load(ref ErrorMessage))
                    {
                        string WarehouseNameState =
                            FormMain.Warehouse.WarehouseNameState(Warehouse, ref ErrorMessage);
                        if (ErrorMessage == "")
                        {
                            if (WarehouseNameState == "仓库" || WarehouseNameState == "店铺")
                            {
                                FormInputMerchandiseLoanReturnDetail frm
                                    = new FormInputMerchandiseLoanReturnDetail(this,
                                    OperatingLoanReturnID, OperatingLoanReturnRow, int.Parse(Number),
                                    int.Parse(Number) - 1, comboBoxVendor.Text.Trim(), LoanReturnNo, LoanReturnSubNo);
                                frm.ShowDialog(this);
                                dataGridView.Focus();
                            }
                            else
                            {
                                if (MessageBox.Show(this, "这笔还入信息涉及的 “"
                                    + Warehouse + "” 已经被删除，您不能再修改这笔还入"
                                    + "信息。如果您需要修改这笔还入信息，您需要先恢"
                                    + "复 “" + Warehouse + "” 的基本信息。\n"
                                    + "您现在是否想要恢复 “" + Warehouse + "” 的基本信息？",
                                    "请确认是否恢复已删除数据", MessageBoxButtons.YesNo,
                                    MessageBoxIcon.Question) == DialogResult.Yes)
                                {
                                    if (FormMain.Warehouse.ActiveWarehouse(Warehouse, ref ErrorMessage))
                                    {
                                        // Loaded is cleared on FormMain.Warehouse after the
                                        // reactivation has changed the warehouse data.
                                        FormMain.Warehouse.Loaded = false;
                                        FormInputMerchandiseLoanReturnDetail frm
                                            = new FormInputMerchandiseLoanReturnDetail(this,
                                            OperatingLoanReturnID, OperatingLoanReturnRow,
                                            int.Parse(Number), int.Parse(Number) - 1, comboBoxVendor.Text.Trim(), LoanReturnNo, LoanReturnSubNo);
                                        frm.ShowDialog(this);
                                    }
                                    else
                                    {
                                        MessageBox.Show(this, ErrorMessage, "恢复数据失败",
                                            MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                        dataGridView.Focus();
                                    }
                                }
                            }
                        }
                        else
                        {
                            MessageBox.Show(this, ErrorMessage, "检查入库信息失败",
                                MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }
                    }
                    else
                    {
                        MessageBox.Show(this, ErrorMessage, "检查仓库信息失败",
                            MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                }
            }
            else
            {
                MessageBox.Show(this, "请先选择需要修改的商品。",
                    "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }
        /// 新增商品还入单详细信息的按钮
        private void buttonNewDetail_Click(object sender, EventArgs e)
        {
            // An unsaved header is saved first. On insert this sets the row index, and
            // RefreshDetail binds the grid to the new slip's lines before the number controls are
            // locked.
            bool BaseInfoSaveFailed = false;
            if (!LoanReturnBaseInfoSaved)
            {
                string ErrorMessage = CheckData(false);
                if (ErrorMessage == "")
                {
                    ClassWaitMessage wm = new ClassWaitMessage("正在生成数据，请稍候......");
                    wm.Show();
                    if (SaveLoanReturnBaseInfo(ref ErrorMessage))
                    {
                        ClassMerchandiseLoanReturnDetail OperatingLoanReturnDetailItem
                            = ((ClassMerchandiseLoanReturnDetail)FormMain.MerchandiseLoanReturn.LoanReturnDetail[OperatingLoanReturnRow]);

                        if (RefreshDetail())
                        {
                            wm.Hide();
                            LoanReturnBaseInfoSaved = true;
                            textBoxLoanReturnID.Enabled = false;
                            buttonCheckLoanReturnIDDup.Enabled = false;
                            buttonNewLoanReturnID.Enabled = false;
                        }
                        else
                        {
                            wm.Hide();

                            BaseInfoSaveFailed = true;
                        }
                    }
                    else
                    {
                        wm.Hide();

                        BaseInfoSaveFailed = true;

                        ErrorMessage = ErrorMessage
                            + "错误代码："
                            + "0710181910"
                            + "。自动保存还入单基本信息失败。\n";
                        ErrorMessage = ErrorMessage + "在新增还入商品之前，"
                            + "系统需要自动保存还入单的基本信息。自动保存"
                            + "还入单基本信息失败。\n";

                        MessageBox.Show(this, ErrorMessage, "自动保存失败",
                            MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                }
                else
                {
                    BaseInfoSaveFailed = true;

                    ErrorMessage = ErrorMessage + "在新增还入商品之前，系"
                        + "统需要自动保存还入单的基本信息。自动保存"
                        + "还入单基本信息失败。\n";

                    MessageBox.Show(this, ErrorMessage, "自动保存失败",
                        MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }

            if (!BaseInfoSaveFailed)
            {
                ClassMerchandiseLoanReturnDetail OperatingLoanReturnDetailItem
                    = ((ClassMerchandiseLoanReturnDetail)FormMain.MerchandiseLoanReturn.LoanReturnDetail[OperatingLoanReturnRow]);
                FormInputMerchandiseLoanReturnDetail frm
                    = new FormInputMerchandiseLoanReturnDetail(this,
                    OperatingLoanReturnID, OperatingLoanReturnRow, -1, -1, comboBoxVendor.Text.Trim(), "", -1);
                frm.ShowDialog(this);

                dataGridView.Focus();
            }
        }

        /// 控制窗口的按钮的状态
        private void EnableButtons(bool State)
        {
            // Toggles all action buttons together; Activated disables them while the lists load.
            buttonCheckLoanReturnIDDup.Enabled = State;
            buttonNewLoanReturnID.Enabled = State;
            buttonNewDetail.Enabled = State;
            buttonModifyDetail.Enabled = State;
            buttonDeleteDetail.Enabled = State;
            buttonSaveNew.Enabled = State;
            buttonSaveClose.Enabled = State;
            buttonCancel.Enabled = State;
            buttonPrint.Enabled = State;
            this.buttonPrintPreview.Enabled = State;
        }

        /// 装载员工信息列表
        private void LoadStaffList()
        {
            string ErrorMessage = "";
            // On success the staff combo is refilled; on failure the error is shown and the combo
            // keeps whatever items it had.
            if (FormMain.Staff.Load(ref ErrorMessage))
            {
                FormMain.Staff.FillComboBox(ref comboBoxStaff, 1);
            }
            else
            {
                ErrorMessage = ErrorMessage
                    + "错误代码："
                    + "0710152220" + "。"
                    + "装载员工信息列表失败。\n";
                MessageBox.Show(this, ErrorMessage, "装载员工信息列表失败",
                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// 装载往来单位列表
        private void LoadVendorList()
        {
            string ErrorMessage = "";
            // Loads the counterparty list with the "%" filters and "是"; comboBoxVendor_Leave tests
            // typed text against the items filled in from it.
            if (FormMain.Bargainer.Load("%", "%", "%", "是", ref ErrorMessage))
            {
                FormMain.Bargainer.FillComboBox(ref comboBoxVendor, 1);
            }
            else
            {
                ErrorMessage = ErrorMessage
                    + "错误代码："
                    + "0503142040" + "。"
                    + "装载供货商信息列表失败。\n";
                MessageBox.Show(this, ErrorMessage, "装载供货商信息列表失败",
                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        public void SelectRow(int Number)
        {
            if (Number > 0)
            {
                ClassMerchandiseLoanReturnDetail OperatingLoanReturnDetailItem
                    = ((ClassMerchandiseLoanReturnDetail)FormMain.MerchandiseLoanReturn.LoanReturnDetail[OperatingLoanReturnRow]);

                dataGridView.CurrentCell = dataGridView[0, Number - 1];
            }
        }
        /// 删除商品详细条目的按钮
        private void buttonDeleteDetail_Click(object sender, EventArgs e)
        {
            // Needs a selected row and a confirmation. As with modify, a line can only be deleted
            // while its warehouse is active; otherwise the warehouse can be reactivated first.
            if (dataGridView.CurrentRow != null)
            {
                ClassMerchandiseLoanReturnDetail OperatingLoanReturnDetailItem
                    = ((ClassMerchandiseLoanReturnDetail)FormMain.MerchandiseLoanReturn.LoanReturnDetail[OperatingLoanReturnRow]);

                // The line number in column 0 and the product name in column 1 are used in the
                // confirmation text; the warehouse is then read from the shared table at row
                // Number - 1.
                int Number = int.Parse(this.dataGridView[0, this.dataGridView.CurrentCellAddress.Y].Value.ToString());
                string MerchandiseName = this.dataGridView[1, this.dataGridView.CurrentCellAddress.Y].Value.ToString();
                if (MessageBox.Show(this, "是否删除第" + Number + "行（商品："
                    + " “" + MerchandiseName + "” ）还出信息？", "请确认删除",
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question)
                    == DialogResult.Yes)
                {
                    string ErrorMessage = "";
                    string Warehouse = OperatingLoanReturnDetailItem.LoanReturnDetailListDS.Tables[0].Rows[Number - 1]["仓库"].ToString();
                    if (FormMain.Warehouse.Load(ref ErrorMessage))
                    {
                        string WarehouseNameState =
                            FormMain.Warehouse.WarehouseNameState(Warehouse, ref ErrorMessage);
                        if (ErrorMessage == "")
                        {
                            if (WarehouseNameState == "仓库" || WarehouseNameState == "店铺")
                            {
                                ClassWaitMessage wm = new ClassWaitMessage("正在删除数据，请稍候......");
                                wm.Show();
                                if (DeleteDetail(Number, ref ErrorMessage))
                                {
                                    string s = textBoxMoney.Text;
                                    SetMoneyText(s);
                                    wm.Hide();
                                }
                                else
                                {
                                    wm.Hide();

                                    MessageBox.Show(this, ErrorMessage, "删除失败",
                                        MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                }
                                dataGridView.Focus();
                            }
                            else
                            {
                                if (MessageBox.Show(this, "这笔还入信息涉及的 “"
                                    + Warehouse + "” 已经被删除，您不能再删除这笔还入"
                                    + "信息。如果您需要删除这笔还入信息，您需要先恢"
                                    + "复 “" + Warehouse + "” 的基本信息。\n"
                                    + "您现在是否想要恢复 “" + Warehouse + "” 的基本信息？",
                                    "请确认是否恢复已删除数据", MessageBoxButtons.YesNo,
                                    MessageBoxIcon.Question) == DialogResult.Yes)
                                {
                                    if (FormMain.Warehouse.ActiveWarehouse(Warehouse, ref ErrorMessage))
                                    {
                                        FormMain.Warehouse.Loaded = false;
                                        ClassWaitMessage wm = new ClassWaitMessage("正在删除数据，请稍候......");
                                        wm.Show();
                                        if (!DeleteDetail(Number, ref ErrorMessage))
                                        {
                                            wm.Hide();

                                            MessageBox.Show(this, ErrorMessage, "删除失败",
                                                MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                        }
                                        else
                                        {
                                            wm.Hide();
                                        }
                                        dataGridView.Focus();
                                    }
                                    else
                                    {
                                        MessageBox.Show(this, ErrorMessage, "恢复数据失败",
                                            MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                        dataGridView.Focus();
                                    }
                                }
                            }
                        }
                        else
                        {
                            MessageBox.Show(this, ErrorMessage,
                                "检查仓库信息失败", MessageBoxButtons.OK,
                                MessageBoxIcon.Asterisk);
                        }
                    }
                    else
                    {
                        MessageBox.Show(this, ErrorMessage, "检查仓库信息失败",
                            MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                }
            }
            else
            {
                MessageBox.Show(this, "请先选择需要删除的商品。",
                        "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }
        
        /// 删除商品详细条目
        private bool DeleteDetail(int Number, ref string ErrorMessage)
        {
            // Returns true when the delete succeeded. The total is then recomputed from the detail
            // object, as an absolute value with format "0.00" (so -250.5 shows as "250.50", with
            // no group separators), and DeleteDS reloads the grid.
            bool DeleteDetailHasError = false;

            ClassMerchandiseLoanReturnDetail OperatingLoanReturnDetailItem
                = ((ClassMerchandiseLoanReturnDetail)FormMain.MerchandiseLoanReturn.LoanReturnDetail[OperatingLoanReturnRow]);

            if (OperatingLoanReturnDetailItem.Delete(Number, ref ErrorMessage))
            {
                DeleteDetailHasError = true;
                textBoxMoney.Text = Math.Abs(decimal.Parse(OperatingLoanReturnDetailItem.TotalMoney().ToString())).ToString("0.00");

                DeleteDS(Number);
            }
            else
            {
                ErrorMessage = ErrorMessage
                    + "错误代码："
                    + "0503292314" + "。"
                    + "删除还入单详细信息失败。\n";
            }

            return DeleteDetailHasError;
        }

        // 检查商品还入单编号是否重复按钮
        private void buttonCheckLoanReturnIDDup_Click(object sender, EventArgs e)
        {
            // Checks the typed number for emptiness, then the 20-character limit, then existence
            // in storage, in that order; every failure reselects the number box.
            string ErrorMessage = "";
            string LoanReturnID = textBoxLoanReturnID.Text.Trim();
            if (LoanReturnID != "")
            {
                ClassData.CheckStringLength(LoanReturnID, 20, "还入单编号", ref ErrorMessage);
                if (ErrorMessage == "")
                {
                    bool NumberExist =
                        FormMain.MerchandiseLoanReturn.LoanReturnIDExist(LoanReturnID, ref ErrorMessage);
                    if (ErrorMessage == "")
                    {
                        if (NumberExist)
                        {
                            MessageBox.Show(this, "还入单编号 “" + LoanReturnID + "”"
                                + " 已经存在，请重新输入一个还入单编号，或让系统自"
                                + "动生成一个还入单编号。",
                                "还入单编号重复", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            textBoxLoanReturnID.SelectAll();
                            textBoxLoanReturnID.Focus();

                        }
                        else
                        {
                            MessageBox.Show(this, "还入单编号 “" + LoanReturnID
                                + "” 有效，您可以输入还入单的其它信息了。",
                                "还入单编号有效", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }
                    }
                    else
                    {
                        MessageBox.Show(this, ErrorMessage, "检查还入单编号是否重复失败",
                            MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        textBoxLoanReturnID.SelectAll();
                        textBoxLoanReturnID.Focus();
                    }
                }
                else
                {
                    MessageBox.Show(this, ErrorMessage, "检查还入单编号无效", MessageBoxButtons.OK,
                        MessageBoxIcon.Asterisk);
                    textBoxLoanReturnID.SelectAll();
                    textBoxLoanReturnID.Focus();
                }
            }
            else
            {
                MessageBox.Show(this, "“还入单编号”不能为空，请输入一个还入单编号或自动生成还入单编号。", "还入单编号无效", MessageBoxButtons.OK,
                    MessageBoxIcon.Asterisk);
                textBoxLoanReturnID.SelectAll();
                textBoxLoanReturnID.Focus();
            }
        }
        
        /// <summary>
        /// 获取当前还入单流水单号在列表中的位置序号
        /// </summary>
        /// <param name="LoanReturnID">还入单流水单号</param>
        /// <returns>返回当前还入单流水单号在列表中的位置序号</returns>
        private int GetRowNumber(string LoanReturnID)
        {
            // Case-insensitive linear scan of the list table, where the first match wins, so
            // "lr001" finds "LR001". A missing number shows a message and returns -1.
            bool ReturnIDFound = false;

            int RN = -1;

            for (int i = 0; i < FormMain.MerchandiseLoanReturn.LoanReturnListDS.Tables[0].Rows.Count; i++)
            {
                if (LoanReturnID.ToUpper()
                    == FormMain.MerchandiseLoanReturn.LoanReturnListDS.Tables[0].Rows[i]["还入单编号"].ToString().ToUpper())
                {
                    RN = i;
                    ReturnIDFound = true;
                    break;
                }
            }

            if (!ReturnIDFound)
            {
                MessageBox.Show(this, "准备还入单基本信息失败，请将此问题向管理员汇报。",
                    "准备数据失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }

            return RN;
        }

        /// <summary>
        /// 在当前DataGridView中显示商品销售商品还入单详细信息的当前行
        /// </summary>
        /// <param name="Number">当前商品销售商品还入单详细信息的单内序号</param>
        public void AddDS(int Number)
        {
            // Copies the line whose 单内序号 equals Number from the shared table into the grid's copy,
            // using for example the filter "单内序号=4" for Number 4. If nothing matches, nothing is
            // added; the counterparty lock is then set from the row count.
            DataRow[] DRArray;
            string strFilter = "单内序号=" + Number.ToString();
            ClassMerchandiseLoanReturnDetail OperatingLoanReturnDetailItem
                = ((ClassMerchandiseLoanReturnDetail)FormMain.MerchandiseLoanReturn.LoanReturnDetail[OperatingLoanReturnRow]);
            DRArray = OperatingLoanReturnDetailItem.LoanReturnDetailListDS.Tables[0].Select(strFilter);
            if (DRArray.Length > 0)
            {
                DataRow OperateRow = DRArray[0];
                this.DS.Tables[0].ImportRow(OperateRow);
            }

            if (this.dataGridView.Rows.Count > 0)
            {
                comboBoxVendor.Enabled = false;
                this.buttonManagementVendor.Enabled = false;
            }
            else
            {
                comboBoxVendor.Enabled = true;
                this.buttonManagementVendor.Enabled = true;
            }
        }

        /// <summary>
        /// 更新当前DataGridView中显示商品销售商品还入单详细信息的当前行
        /// </summary>
        /// <param name="Number">当前商品销售商品还入单详细信息的单内序号</param>
        public void UpdateDS(int Number)
        {
            // Rather than patching one row, this reloads every line from storage and rebinds the
            // grid. It then selects row Number - 1, or the last row when Number is past the end.
            string ErrorMessage = "";
            ClassMerchandiseLoanReturnDetail OperatingLoanReturnDetailItem
                = ((ClassMerchandiseLoanReturnDetail)FormMain.MerchandiseLoanReturn.LoanReturnDetail[OperatingLoanReturnRow]);
            if (OperatingLoanReturnDetailItem.Load(ref ErrorMessage))
            {
                DS.Clear();
                DS = OperatingLoanReturnDetailItem.LoanReturnDetailListDS.Copy();
                dataGridView.DataSource = DS;
                dataGridView.DataMember = DS.Tables[0].TableName;

                if (Number <= this.dataGridView.RowCount)
                {
                    this.dataGridView.CurrentCell = dataGridView[0, Number - 1];
                }
                else
                {
                    if (this.dataGridView.RowCount > 0)
                    {
                        this.dataGridView.CurrentCell = dataGridView[0, dataGridView.RowCount - 1];
                    }
                }
            }
        }

        /// <summary>
        /// 删除当前DataGridView中显示商品销售商品还入单详细信息的当前行
        /// </summary>
        /// <param name="Number">当前商品销售商品还入单详细信息的单内序号</param>
        public void DeleteDS(int Number)
        {
            string ErrorMessage = "";
            ClassMerchandiseLoanReturnDetail OperatingLoanReturnDetailItem
                = ((ClassMerchandiseLoanReturnDetail)FormMain.MerchandiseLoanReturn.LoanReturnDetail[OperatingLoanReturnRow]);
            if (OperatingLoanReturnDetailItem.Load(ref ErrorMessage))
            {
                DS.Clear();
                DS = OperatingLoanReturnDetailItem.LoanReturnDetailListDS.Copy();
                dataGridView.DataSource = DS;
                dataGridView.DataMember = DS.Tables[0].TableName;

                if (this.dataGridView.Rows.Count > 0)
                {
                    comboBoxVendor.Enabled = false;
                    this.buttonManagementVendor.Enabled = false;
                }
                else
                {
                    comboBoxVendor.Enabled = true;
                    this.buttonManagementVendor.Enabled = true;
                }

                if (Number <= this.dataGridView.RowCount)
                {
                    this.dataGridView.CurrentCell = dataGridView[0, Number - 1];
                }
                else
                {
                    if (this.dataGridView.RowCount > 0)
                    {
                        this.dataGridView.CurrentCell = dataGridView[0, dataGridView.RowCount - 1];
                    }
                }
            }
        }

        #region 当前商品的商品还入单详细信息列表的鼠标和键盘操作

        /// 双击某行，修改该商品详细信息
        private void dataGridView_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // RowIndex -1 is the header row, so double-clicking a header does not open the edit
            // dialog.
            if (e.RowIndex >= 0)
            {
                buttonModifyDetail_Click(sender, e);
            }
        }

        /// 对Delete键和Return键的响应
        private void dataGridView_KeyDown(object sender, KeyEventArgs e)
        {
            // Delete removes the current line. Enter opens the edit dialog and is marked handled,
            // so the grid does not also move to the next row.
            if (e.KeyCode == Keys.Delete)
            {
                buttonDeleteDetail_Click(sender, e);
            }
            else if (e.KeyCode == Keys.Return)
            {
                e.Handled = true;
                buttonModifyDetail_Click(sender, e);
            }
        }

        private void 新增还入商品ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            buttonNewDetail_Click(sender, e);
        }

        private void 修改还入商品ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            buttonModifyDetail_Click(sender, e);
        }

        private void 删除还入商品ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            buttonDeleteDetail_Click(sender, e);
        }

        /// 当前鼠标右击某单元，自动获取焦点并弹出快捷菜单
        private void dataGridView_MouseDown(object sender, MouseEventArgs e)
        {
            // A right click focuses the grid and hit-tests the point. Over a row, modify and
            // delete are shown and that row becomes current if it is not selected, so the menu
            // acts on the clicked line; over empty space they are hidden. Item 0 is hidden in both
            // cases.
            if (e.Button == MouseButtons.Right)
            {
                this.dataGridView.Focus();
                DataGridView.HitTestInfo currentSelection = this.dataGridView.HitTest(e.X, e.Y);
                if (currentSelection.RowIndex >= 0)
                {
                    contextMenuStrip.Items[1].Visible = true;
                    contextMenuStrip.Items[2].Visible = true;
                    if (!dataGridView.Rows[currentSelection.RowIndex].Selected)
                    {
                        dataGridView.CurrentCell = dataGridView[0, currentSelection.RowIndex];
                    }
                }
                else
                {
                    contextMenuStrip.Items[1].Visible = false;
                    contextMenuStrip.Items[2].Visible = false;
                }
                contextMenuStrip.Items[0].Visible = false;
            }
            else if (e.Button == MouseButtons.Left)
            {
                System.Windows.Forms.DataGridView.HitTestInfo myHitTestInfo
                    = this.dataGridView.HitTest(e.X, e.Y);
                // A left click on a column header comes before the grid sorts, so the current line
                // number is saved here for SetListFoucs.
                if (myHitTestInfo.Type == System.Windows.Forms.DataGridViewHitTestType.ColumnHeader)
                {
                    if (this.dataGridView.CurrentRow != null)
                    {
                        CurrentKeyValue = int.Parse(dataGridView["单内序号", this.dataGridView.CurrentCellAddress.Y].Value.ToString());
                    }
                }
            }
        }
        #endregion
        # region 对用户权限的检查

        private void buttonManagmentAccount_Click(object sender, EventArgs e)
        {
            if (FormMain.MenuAccountInfo.Enabled)
            {
                AccountInfo.FormAccountInfo frmAIM = new AccountInfo.FormAccountInfo("选择");
                frmAIM.MinimizeBox = false;
                frmAIM.WindowState = FormWindowState.Normal;
                frmAIM.StartPosition = FormStartPosition.CenterScreen;
                frmAIM.ShowDialog(this);
            }
            else
            {
                MessageBox.Show(this, "您没有使用资金账户基本信息管理功能的权限。", "拒绝访问",
                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        private void buttonManagementVendor_Click(object sender, EventArgs e)
        {
            // Needs the counterparty menu to be enabled. After the picker closes, the list is
            // reloaded and the name chosen there (FormMain.ChoosedBargainerName) is selected.
            if (FormMain.MenuBargainer.Enabled)
            {
                BargainerInfo.FormBargainer oFM
                    = new BargainerInfo.FormBargainer("往来单位模式", "选择", "商品往来单位");

                oFM.MinimizeBox = false;
                oFM.WindowState = FormWindowState.Normal;
                oFM.StartPosition = FormStartPosition.CenterScreen;
                oFM.ShowDialog(this);

                LoadVendorList();
                ShowVendorInList(FormMain.ChoosedBargainerName);
            }
            else
            {
                MessageBox.Show(this, "您没有使用业务往来单位基本信息管理功能的权限。", "拒绝访问",
                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// 在供货商列表中按照ID显示相应的供货商
        private void ShowVendorInList(string BargainerName)
        {
            // Both sides are trimmed and upper-cased, and the first match is selected; with no
            // match the selection stays as it was.
            for (int i = 0; i < comboBoxVendor.Items.Count; i++)
            {
                if (comboBoxVendor.Items[i].ToString().Trim().ToUpper()
                    == BargainerName.Trim().ToUpper())
                {
                    comboBoxVendor.SelectedIndex = i;
                    break;
                }
            }
        }

        private void buttonManagementStaff_Click(object sender, EventArgs e)
        {
            // Needs the staff menu to be enabled. After the picker closes, the staff list is
            // reloaded and FormMain.ChoosedStaffName is selected by the same trimmed,
            // case-insensitive match.
            if (FormMain.MenuStaffInfo.Enabled)
            {
                StaffInfo.FormStaffInfo frmSIM = new StaffInfo.FormStaffInfo("选择");
                frmSIM.MinimizeBox = false;
                frmSIM.WindowState = FormWindowState.Normal;
                frmSIM.StartPosition = FormStartPosition.CenterScreen;
                frmSIM.ShowDialog(this);

                LoadStaffList();
                ShowStaffInList(FormMain.ChoosedStaffName);
            }
            else
            {
                MessageBox.Show(this, "您没有使用员工基本信息管理功能的权限。",
                    "权限不足", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// 在员工列表中按照Name显示相应的员工
        private void ShowStaffInList(string StaffName)
        {
            for (int i = 0; i < comboBoxStaff.Items.Count; i++)
            {
                if (comboBoxStaff.Items[i].ToString().Trim().ToUpper()
                    == StaffName.Trim().ToUpper())
                {
                    comboBoxStaff.SelectedIndex = i;
                    break;
                }
            }
        }

        #endregion
        
        /// <summary>
        /// 备份还入单
        /// </summary>
        private void BackupLoanReturn()
        {
            // Copies the header from the list row and the lines from the shared detail object.
            // Because the lines are taken with Copy, later edits to the shared detail set do not
            // change the backup.
            ClassMerchandiseLoanReturnDetail OperatingLoanReturnDetailItem
                = ((ClassMerchandiseLoanReturnDetail)FormMain.MerchandiseLoanReturn.LoanReturnDetail[OperatingLoanReturnRow]);

            BackupLoanReturnID = OperatingLoanReturnID;
            BackupVendor = FormMain.MerchandiseLoanReturn.LoanReturnListDS.Tables[0].Rows[
                OperatingLoanReturnRow]["债务人"].ToString();
            BackupLoanReturnDate = DateTime.Parse(FormMain.MerchandiseLoanReturn.LoanReturnListDS.Tables[0].Rows[
                OperatingLoanReturnRow]["还入日期"].ToString());
            BackupStaff = FormMain.MerchandiseLoanReturn.LoanReturnListDS.Tables[0].Rows[
                OperatingLoanReturnRow]["经手人"].ToString();
            BackupMemo = FormMain.MerchandiseLoanReturn.LoanReturnListDS.Tables[0].Rows[OperatingLoanReturnRow]["备注"].ToString();

            // The total is kept with its stored sign, unlike the absolute value on screen, so a
            // restore writes back the original figure.
            BackupMoney = decimal.Parse(FormMain.MerchandiseLoanReturn.LoanReturnListDS.Tables[0].Rows[OperatingLoanReturnRow]["总金额"].ToString());

            BackupLoanReturnDetailItem.RowCount = OperatingLoanReturnDetailItem.RowCount;
            BackupLoanReturnDetailItem.LoanReturnDetailListDS = OperatingLoanReturnDetailItem.LoanReturnDetailListDS.Copy();

        }

        /// <summary>
        /// 检查还入单的明细是否有被修改
        /// </summary>
        /// <returns></returns>
        private bool DetailModified()
        {
            // Different row counts count as modified. Otherwise each cell is compared as a string
            // by row and column position, and the first difference stops the scan; for example, a
            // quantity changed from 2 to 3 makes this return true.
            bool Modified = false;

            ClassMerchandiseLoanReturnDetail OperatingLoanReturnDetailItem
                = ((ClassMerchandiseLoanReturnDetail)FormMain.MerchandiseLoanReturn.LoanReturnDetail[OperatingLoanReturnRow]);

            if (BackupLoanReturnDetailItem.RowCount
                == OperatingLoanReturnDetailItem.RowCount)
            {
                for (int i = 0;
                    i < BackupLoanReturnDetailItem.RowCount;
                    i++)
                {
                    for (int j = 0;
                        j < BackupLoanReturnDetailItem.LoanReturnDetailListDS.Tables[0].Columns.Count;
                        j++)
                    {
                        if (BackupLoanReturnDetailItem.LoanReturnDetailListDS.Tables[0].Rows[i][j].ToString()
                            != OperatingLoanReturnDetailItem.LoanReturnDetailListDS.Tables[0].Rows[i][j].ToString())
                        {
                            Modified = true;
                            break;
                        }
                    }

                    if (Modified)
                    {
                        break;
                    }
                }
            }
            else
            {
                Modified = true;
            }

            return Modified;
        }

        // 放弃编辑当前还入单
        private void FormInputLoanReturn_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Runs on every close path, including Cancel; AllDataSaved skips all checks.
            if (AllDataSaved != true)
            {
                string ErrorMessage = "";
                    string LoanReturnID = textBoxLoanReturnID.Text.Trim();
                if (RunningMode == "新增")
                {
                    // Add mode prompts only when something happened: a field changed, lines exist,
                    // or the header was saved. A form left untouched closes silently.
                    if (DataModified == true || this.dataGridView.RowCount > 0
                        || LoanReturnBaseInfoSaved == true)
                    {
                        if (MessageBox.Show(this, "是否真的放弃您刚才录入的所有数据？", "确认", MessageBoxButtons.YesNo,
                            MessageBoxIcon.Question) == DialogResult.Yes)
                        {
                            // Without a parent, the existence check is skipped and the slip is
                            // deleted by the number in the text box through
                            // FormMain.MerchandiseLoanReturn. With a parent, SavedLoanReturnID is
                            // checked and then deleted through the parent, so that its list drops
                            // the row.
                            bool LoanReturnIDExist = true;
                            if (ParentWindow != null)
                            {
                                LoanReturnIDExist
                                    = LoanReturnBaseInfoExist(SavedLoanReturnID, ref ErrorMessage);
                            }
                            if (ErrorMessage == "")
                            {
                                if (LoanReturnIDExist)
                                {
                                    if (ParentWindow != null)
                                    {
                                        if (!ParentWindow.DeleteLoanReturn(SavedLoanReturnID, ref ErrorMessage))
                                        {
                                            ErrorMessage += "\n\n自动清除作废"
                                            + "还入单失败，建议您使用删除"
                                            + "还入单功能将该作废还入单手"
                                            + "动删除。";

                                            // On failure the message is shown and the handler
                                            // returns without setting e.Cancel, so the form still
                                            // closes and the message asks the user to delete the
                                            // slip by hand.
                                            MessageBox.Show(this, ErrorMessage,
                                                "自动清理作废还入单失败", MessageBoxButtons.OK,
                                                MessageBoxIcon.Asterisk);
                                            return;
                                        }
                                    }
                                    else
                                    {
                                        if (!FormMain.MerchandiseLoanReturn.Delete(LoanReturnID, false,
                                            ref ErrorMessage))
                                        {
                                            ErrorMessage += "\n\n自动清除作废"
                                                + "还入单失败，建议您使用删除"
                                                + "还入单功能将该作废还入单手"
                                                + "动删除。";

                                            MessageBox.Show(this, ErrorMessage,
                                                "自动清理作废还入单失败", MessageBoxButtons.OK,
                                                MessageBoxIcon.Asterisk);
                                            return;
                                        }
                                    }
                                }
                            }
                            else
                            {
                                ErrorMessage += "\n\n自动清除作废还入单失败，建议您使用删除"
                                + "还入单功能将该作废还入单手"
                                + "动删除。";

                                MessageBox.Show(this, ErrorMessage,
                                    "自动清理作废还入单失败", MessageBoxButtons.OK,
                                    MessageBoxIcon.Asterisk);
                                return;
                            }
                        }
                        else
                        {
                            // Answering No cancels the close and keeps everything the user
                            // entered.
                            e.Cancel = true;
                            return;
                        }
                    }
                }
                else
                {
                    // In modify mode the prompt appears if the header changed or the lines differ
                    // from the snapshot. On Yes the original is rebuilt, and if the rebuild fails
                    // the form stays open.
                    if (DataModified || DetailModified())
                    {
                        if (MessageBox.Show(this, "是否真的放弃您刚才修改的所有数据？",
                            "确认", MessageBoxButtons.YesNo, MessageBoxIcon.Question)
                            == DialogResult.Yes)
                        {
                            if (!RestoreLoanReturn(LoanReturnID, ref ErrorMessage))
                            {
                                MessageBox.Show(this, ErrorMessage, "恢复数据失败",
                                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                e.Cancel = true;
                                return;
                            }
                            else
                            {
                                ParentWindow.SelectRow(LoanReturnID);
                            }
                        }
                        else
                        {
                            e.Cancel = true;
                            return;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 当放弃修改商品还入单时，恢复被修改的还入单原始值
        /// </summary>
        /// <param name="LoanReturnID">还入单编号</param>
        /// <returns></returns>
        private bool RestoreLoanReturn(string LoanReturnID, ref string ErrorMessage)
        {
            // Returns true only when every step succeeds. It deletes the whole slip through the
            // parent, re-adds each backed-up line through the shared detail object, then re-adds
            // the header with the backed-up values and selects it in the parent; the first failure
            // stops the sequence.
            bool SaveLoanReturnHasError = true;

            ClassMerchandiseLoanReturnDetail OperatingLoanReturnDetailItem
                = ((ClassMerchandiseLoanReturnDetail)FormMain.MerchandiseLoanReturn.LoanReturnDetail[OperatingLoanReturnRow]);
            if (ParentWindow.DeleteLoanReturn(LoanReturnID, ref ErrorMessage))
            {
                for (int i = 0;
                    i < BackupLoanReturnDetailItem.LoanReturnDetailListDS.Tables[0].Rows.Count;
                    i++)
                {
                    // Each backup row is read by column name, and its numeric columns are parsed
                    // from their string form with int.Parse and decimal.Parse.
                    int Number = int.Parse(BackupLoanReturnDetailItem.LoanReturnDetailListDS.Tables[0].Rows[i]["单内序号"].ToString());

                    string LoanReturnNo = BackupLoanReturnDetailItem.LoanReturnDetailListDS.Tables[0].Rows[i]["借出单编号"].ToString();
                    int LoanReturnSubNo = int.Parse(BackupLoanReturnDetailItem.LoanReturnDetailListDS.Tables[0].Rows[i]["借出单单内序号"].ToString());
                    string MerchandiseBarcode = BackupLoanReturnDetailItem.LoanReturnDetailListDS.Tables[0].Rows[i]["商品内码"].ToString();
                    string MerchandiseName = BackupLoanReturnDetailItem.LoanReturnDetailListDS.Tables[0].Rows[i]["商品名称"].ToString();
                    string MerchandiseUnit = BackupLoanReturnDetailItem.LoanReturnDetailListDS.Tables[0].Rows[i]["计量单位"].ToString();
                    decimal UnitCost = decimal.Parse(BackupLoanReturnDetailItem.LoanReturnDetailListDS.Tables[0].Rows[i]["还入单价"].ToString());
                    decimal LoanReturnCount = decimal.Parse(BackupLoanReturnDetailItem.LoanReturnDetailListDS.Tables[0].Rows[i]["还入数量"].ToString());
                    decimal Money = decimal.Parse(BackupLoanReturnDetailItem.LoanReturnDetailListDS.Tables[0].Rows[i]["金额"].ToString());
                    string Warehouse = BackupLoanReturnDetailItem.LoanReturnDetailListDS.Tables[0].Rows[i]["仓库"].ToString();

                    if (!OperatingLoanReturnDetailItem.Add(
                        Number, LoanReturnNo, LoanReturnSubNo, MerchandiseBarcode,
                        MerchandiseName, MerchandiseUnit,
                        UnitCost, LoanReturnCount, Money, Warehouse, ref ErrorMessage))
                    {
                        SaveLoanReturnHasError = false;
                        break;
                    }
                }

                if (SaveLoanReturnHasError)
                {
                    // The header is re-added under BackupLoanReturnID, with the signed backup
                    // total.
                    LoanReturnID = BackupLoanReturnID;
                    string Vendor = BackupVendor;
                    DateTime LoanReturnDate = BackupLoanReturnDate;
                    string Staff = BackupStaff;
                    decimal Money = BackupMoney;
                    string Memo = BackupMemo;
                    
                    if (FormMain.MerchandiseLoanReturn.Add(
                        LoanReturnID, LoanReturnDate,
                        Vendor, Money, Staff, Memo, ref ErrorMessage))
                    {
                        ParentWindow.AddDS(LoanReturnID);
                        ParentWindow.SelectRow(LoanReturnID);
                    }
                    else
                    {
                        SaveLoanReturnHasError = false;
                    }
                }
            }
            else
            {
                ErrorMessage = ErrorMessage
                    + "错误代码："
                    + "0511281054" + "。"
                    + "清除临时数据失败。\n";
                SaveLoanReturnHasError = false;
            }

            return SaveLoanReturnHasError;
        }

        private void dataGridView_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            // A resize starts only when no layout pass is already running; the flag stays raised
            // while ResizeDataGridView changes widths.
            if (!Layoutting)
            {
                Layoutting = true;
                ClassInterface.ResizeDataGridView(ref this.dataGridView);
                Layoutting = false;
            }
        }

        private void comboBoxVendor_Enter(object sender, EventArgs e)
        {
        }

        private void comboBoxStaff_Enter(object sender, EventArgs e)
        {
        }

        private void dataGridView_Sorted(object sender, EventArgs e)
        {
            SetListFoucs();
        }

        private void SetListFoucs()
        {
            // Finds the row whose 单内序号 equals CurrentKeyValue and makes it current, keeping the
            // current column. If no row matches, for example when it is still 0 because no header
            // click captured a line, the current cell stays as it was.
            for (int i = 0; i < this.dataGridView.RowCount; i++)
            {
                int RN = int.Parse(dataGridView["单内序号", i].Value.ToString());
                if (RN == this.CurrentKeyValue)
                {
                    this.dataGridView.CurrentCell = dataGridView[this.dataGridView.CurrentCellAddress.X, i];
                    break;
                }
            }
        }

        private void buttonCalc_Click(object sender, EventArgs e)
        {
            try
            {
                // Starts calc.exe; any exception from Process.Start is caught and shown as a
                // message.
                System.Diagnostics.Process.Start("calc.exe");
            }
            catch
            {
                System.Windows.Forms.MessageBox.Show(this, "当前环境不能启动计算器。", "启动计算器失败", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
            }
        }

        /// 离开还入单位列表框，检查用户输入的还入单位名称或编码是否正确
        private void comboBoxVendor_Leave(object sender, EventArgs e)
        {
            // A blank or placeholder counterparty selects item 1. The text must then fit within
            // 100 characters. Text that matches no list item (SelectedIndex < 0) is resolved by
            // Bargainer.Decode, which returns a row or null.
            if (comboBoxVendor.Text == "" || comboBoxVendor.Text == "- 请输入或选择 -")
            {
                comboBoxVendor.SelectedIndex = 1;
            }


            string VendorInfo = comboBoxVendor.Text.Trim();

            string ErrorMessage = "";
            ClassData.CheckStringLength(comboBoxVendor.Text.Trim(), 100, "还出单位", ref ErrorMessage);
            if (ErrorMessage.Equals(""))
            {
                if (comboBoxVendor.SelectedIndex < 0)
                {
                    DataRow dr = FormMain.Bargainer.BargainerListDS.Tables[0].NewRow();

                    dr = FormMain.Bargainer.Decode(VendorInfo);

                    if (dr != null)
                    {
                        String VendorName = dr["往来单位名称"].ToString();
                        // The resolved name "POS零售客户" is replaced by " 一般往来单位" before it is shown.
                        if (VendorName.Trim() == "POS零售客户")
                        {
                            VendorName = " 一般往来单位";
                        }
                        comboBoxVendor.Text = VendorName;
                    }
                    else
                    {
                        // When the typed text cannot be resolved and focus is moving to the manage
                        // button, item 1 is selected silently, so the picker can open without an
                        // error box. Otherwise the user is told and focus returns to the combo.
                        if (this.ActiveControl == buttonManagementVendor)
                        {
                            comboBoxVendor.SelectedIndex = 1;
                        }
                        else
                        {
                            MessageBox.Show(this, "您输入的还出单位名称或编码无效，请您重新选择或输入。\n\n"
                                    + "您可以在列表中选择一个已有的还出单位，也可以输入该还出单位的名称或助记码（或其中的一部分）输入一个已有的还出单位。\n\n"
                                    + "如果您现在想要新增一个还出单位，您可以点击还出单位下拉列表框右侧的三点按钮，打开商品往来单位管理窗口进行新增操作。",
                                    "还出单位名称或编码无效",
                                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            comboBoxVendor.SelectAll();
                            comboBoxVendor.Focus();
                        }
                    }
                }
            }
            else
            {
                MessageBox.Show(this, ErrorMessage, "提示", MessageBoxButtons.OK,
                   MessageBoxIcon.Asterisk);
            }
        }
        /// 检查输入的经手人
        private void CheckStaff()
        {
            // The handler name must fit in 20 characters, and then the staff list is synced with
            // it. If the user cancelled restoring an earlier handler of the same name, a rename is
            // asked for; any failure reselects the combo.
            string ErrorMessage = "";
            string StaffInfo = comboBoxStaff.Text.Trim();

            if (ClassData.CheckStringLength(StaffInfo, 20, "经手人", ref ErrorMessage))
            {
                if (!FormMain.Staff.UpdateList(ref comboBoxStaff, ref ErrorMessage))
                {
                    if (ErrorMessage.IndexOf("用户取消恢复操作") > -1)
                    {
                        MessageBox.Show("请您给这个经手人重新起名，以避免与以前的那个经手人重名。",
                            "提示信息",
                            MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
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

        private void comboBoxStaff_Leave(object sender, EventArgs e)
        {
            string m = comboBoxStaff.Text.Trim();
            // Placeholders become " 未知经手人". The check is skipped when focus is moving to Cancel,
            // so validation messages never block closing the form.
            if (m == "" || m == "- 请选择 -" || m == "- 请输入或选择 -")
            {
                comboBoxStaff.Text = " 未知经手人";
            }
                if (this.ActiveControl != buttonCancel)
                {
                        CheckStaff();
                }
        }

        private void textBoxMemo_Leave(object sender, EventArgs e)
        {
            // As with the handler, the memo is not checked when focus is moving to Cancel.
            if (this.ActiveControl != buttonCancel)
            {
                CheckMemo();
            }
        }

        private void CheckMemo()
        {
            string m = "";
            // The memo may be at most 200 characters; a longer one is reported and reselected.
            if (!ClassData.CheckStringLength(this.textBoxMemo.Text, 200,
                "备注", ref m))
            {
                MessageBox.Show(this, m, "备注无效", MessageBoxButtons.OK,
                    MessageBoxIcon.Asterisk);
                textBoxMemo.SelectAll();
                textBoxMemo.Focus();
            }
        }

        private void textBoxMemo_TextChanged(object sender, EventArgs e)
        {
            DataModified = true;
            LoanReturnBaseInfoSaved = false;
        }

        /// <summary>
        /// Public setter for the total box. Because it assigns Text, it raises TextChanged and
        /// marks the header as unsaved.
        /// </summary>
        public void SetMoneyText(string MoneyText)
        {
            this.textBoxMoney.Text = MoneyText;
        }

        private void dataGridView_RowsRemoved(object sender, DataGridViewRowsRemovedEventArgs e)
        {
        }

        private void buttonPrintPreview_Click(object sender, EventArgs e)
        {
            // Focusing the button first fires Leave on the control that had focus. If that
            // control's validation, such as comboBoxVendor_Leave, pulls focus back, Focused is
            // false and the preview is skipped.
            buttonPrintPreview.Focus();
            if (buttonPrintPreview.Focused)
            {
                string ErrorMessage = CheckData(true);

                if (ErrorMessage == "")
                {
                    // A fresh preview form is built each time, so it always shows the current
                    // on-screen values.
                    generateFrmSPHRD();
                    frmSPHRDReportPreview.ShowDialog();
                }
                else
                {
                    MessageBox.Show(this, ErrorMessage, "提示", MessageBoxButtons.OK,
                        MessageBoxIcon.Asterisk);
                }
            }
        }

        private void generateFrmSPHRD()
        {
            // Fills all 15 report parameter slots, and every branch below assigns a value to each
            // slot.
            Microsoft.Reporting.WinForms.ReportParameter[] REPm
                = new Microsoft.Reporting.WinForms.ReportParameter[15];

            #region 报表文件头参数
            REPm[0] = new Microsoft.Reporting.WinForms.ReportParameter("商户名", FormMain.SystemParameter.CompanyName);
            #endregion

            REPm[1] = new Microsoft.Reporting.WinForms.ReportParameter("开单日期", this.dateTimePickerLoanReturnDate.Value.ToShortDateString());
            REPm[2] = new Microsoft.Reporting.WinForms.ReportParameter("打印日期", DateTime.Now.ToShortDateString());

            // A placeholder counterparty is printed as "一般往来单位" without the leading space; any
            // other text is printed as typed, trimmed.
            string FinalVendor = this.comboBoxVendor.Text.Trim();
            if (FinalVendor == "- 请输入或选择 -")
            {
                REPm[3] = new Microsoft.Reporting.WinForms.ReportParameter("往来单位名称", "一般往来单位");
            }
            else
            {
                REPm[3] = new Microsoft.Reporting.WinForms.ReportParameter("往来单位名称", FinalVendor);
            }
            // Single quotes are doubled for the DataTable.Select filter, so A'B becomes 'A''B'.
            // When no row matches, or a column holds DBNull, phone and address are left empty.
            DataRow[] drs = FormMain.Bargainer.BargainerListDS.Tables[0].Select("往来单位名称='" + FinalVendor.Replace("'", "''") + "'");

            if (drs.Length > 0)
            {
                if (drs[0]["联系电话"] == DBNull.Value)
                {
                    REPm[4] = new Microsoft.Reporting.WinForms.ReportParameter("往来单位电话", "");
                }
                else
                {
                    REPm[4] = new Microsoft.Reporting.WinForms.ReportParameter("往来单位电话", drs[0]["联系电话"].ToString());
                }

                if (drs[0]["邮政地址"] == DBNull.Value)
                {
                    REPm[5] = new Microsoft.Reporting.WinForms.ReportParameter("往来单位地址", "");
                }
                else
                {
                    REPm[5] = new Microsoft.Reporting.WinForms.ReportParameter("往来单位地址", drs[0]["邮政地址"].ToString());
                }
            }
            else
            {
                REPm[4] = new Microsoft.Reporting.WinForms.ReportParameter("往来单位电话", "");
                REPm[5] = new Microsoft.Reporting.WinForms.ReportParameter("往来单位地址", "");
            }

            string Total = this.textBoxMoney.Text.Trim();
            // The total must pass ClassData.IsValidNumber to yield the Chinese uppercase amount
            // and the formatted amount; otherwise these are empty and "0.00".
            if (ClassData.IsValidNumber(Total))
            {
                REPm[6] = new Microsoft.Reporting.WinForms.ReportParameter("金额大写", ClassLibraryCommon.Money.GetCnString(Total));
                REPm[7] = new Microsoft.Reporting.WinForms.ReportParameter("金额", ClassData.MoneyFormat(Total));
            }
            else
            {
                REPm[6] = new Microsoft.Reporting.WinForms.ReportParameter("金额大写", "");
                REPm[7] = new Microsoft.Reporting.WinForms.ReportParameter("金额", "0.00");
            }

            REPm[8] = new Microsoft.Reporting.WinForms.ReportParameter("备注", this.textBoxMemo.Text);
            REPm[9] = new Microsoft.Reporting.WinForms.ReportParameter("电话", FormMain.SystemParameter.CompanyTel);
            REPm[10] = new Microsoft.Reporting.WinForms.ReportParameter("地址", FormMain.SystemParameter.CompanyAddress);
            ClassLibraryUserInfo.ClassUserInfo CurrentUserInfo = new ClassLibraryUserInfo.ClassUserInfo(FormMain.SystemParameter.UserInfoString);
            // 制单人 is always the logged-in user, while 经手人 comes from the handler combo, with its
            // placeholder printed as "未知经手人".
            REPm[11] = new Microsoft.Reporting.WinForms.ReportParameter("制单人", CurrentUserInfo.StaffName);

            string FinalStaff = this.comboBoxStaff.Text.Trim();
            if (FinalStaff == "- 请输入或选择 -")
            {
                REPm[12] = new Microsoft.Reporting.WinForms.ReportParameter("经手人", "未知经手人");
            }
            else
            {
                REPm[12] = new Microsoft.Reporting.WinForms.ReportParameter("经手人", this.comboBoxStaff.Text.Trim());
            }

            REPm[13] = new Microsoft.Reporting.WinForms.ReportParameter("单号", textBoxLoanReturnID.Text);
            REPm[14] = new Microsoft.Reporting.WinForms.ReportParameter("单类型", "");
            // Lines are passed only when the slip is in the list (row index 0 or more), so a new,
            // never-saved slip prints its header only. The lines come from the shared detail
            // object, not from the grid's copy.
            if (OperatingLoanReturnRow >= 0)
            {
                ClassMerchandiseLoanReturnDetail OperatingLoanReturnDetailItem
                    = ((ClassMerchandiseLoanReturnDetail)FormMain.MerchandiseLoanReturn.LoanReturnDetail[OperatingLoanReturnRow]);
                //取得要打印的明细列表数据集
                frmSPHRDReportPreview = new Report.TALREFENReport.WinForm.FormSPHRDPrint(REPm,
                    OperatingLoanReturnDetailItem.LoanReturnDetailListDS);
            }
            else
            {
                frmSPHRDReportPreview = new Report.TALREFENReport.WinForm.FormSPHRDPrint(REPm);
            }
        }

        private void buttonPrint_Click(object sender, EventArgs e)
        {
            // Same focus check as preview: printing goes ahead only if no Leave handler pulled
            // focus back.
            buttonPrint.Focus();
            if (buttonPrint.Focused)
            {
                string ErrorMessage = CheckData(true);

                if (ErrorMessage == "")
                {
                    generateFrmSPHRD();
                    // Prints the LocalReport of the freshly built preview form without showing it,
                    // in FormMain.SystemParameter.BillMode.
                    PrintReport pr = new PrintReport();
                    pr.printReport(frmSPHRDReportPreview.reportViewer.LocalReport, FormMain.SystemParameter.BillMode);
                }
                else
                {
                    MessageBox.Show(this, ErrorMessage, "提示", MessageBoxButtons.OK,
                        MessageBoxIcon.Asterisk);
                }
            }
        }
    }
}
