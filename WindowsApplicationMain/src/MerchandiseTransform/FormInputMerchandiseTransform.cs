/*
 * Data entry dialog for one merchandise transform document: base fields (ID, date, warehouse,
 * handler, remarks) plus two detail lists, outgoing rows (变出) and incoming rows (变入). All
 * persistent data lives in the shared FormMain.MerchandiseTransform object, in the TransformListDS
 * row list and the TransformDetail collection, both indexed by OperatingTransformRow. The first
 * Activated event loads lookup lists and picks edit mode (existing ID: show, load and back up) or
 * new mode (generate an ID). The base record must be saved before any detail is added or changed,
 * so every detail handler auto-saves it first through SaveTransformBaseInfo. The grids bind to the
 * private copies OriginalDS and TargetDS, which RefreshDetail and UpdateDS rebuild, and templates
 * can replace or scale the detail. On close without saving, new mode deletes the record it created
 * and edit mode rebuilds the transform from the backup.
 */
using System;
using System.Windows.Forms;
using System.Data;
using ClassLibraryCommon;
using Microsoft.Reporting.WinForms;
using ClassLibraryOperation.MerchandiseTransform;
using ClassLibraryMerchandiseInfo;

namespace WindowsApplicationMain.MerchandiseTransform
{
    /// <summary>
    /// 变幻单基本信息和明细信息录入界面
    /// </summary>
    public partial class FormInputMerchandiseTransform : Form
    {
        #region 变量区
        /// <summary>
        /// The five bottom-row command buttons are declared here rather than with the other
        /// designer fields, but InitializeComponent still creates them and wires their Click and
        /// mouse-tip handlers.
        /// </summary>
        private System.Windows.Forms.Button BtPrintPreview;
        private System.Windows.Forms.Button BtPrint;
        private System.Windows.Forms.Button BtSaveClose;
        private System.Windows.Forms.Button BtCancel;
        private System.Windows.Forms.Button BtSaveNew;
        /// <summary>
        /// Activated fires every time the dialog regains focus, for example after a child dialog
        /// closes; this flag limits the list loading and edit/new setup in
        /// FormInputMerchandiseTransform_Activated to the first activation only.
        /// </summary>
        private bool FirstActive = true;
        /// <summary>
        /// Set true by the base-info change handlers and cleared after a successful save or a mode
        /// reset; FormClosing reads it to decide whether discarding needs a confirmation.
        /// </summary>
        public bool DataModified;
        /// <summary>
        /// True when the stored base record matches the screen. The detail add and modify handlers
        /// test it and save base info first when it is false; it starts true, and first activation
        /// in new mode sets it false.
        /// </summary>
        private bool TransformBaseInfoSaved = true;
        /// <summary>
        /// Set only by BtSaveClose_Click immediately before Close, so FormClosing skips its discard
        /// and restore logic for a completed save.
        /// </summary>
        private bool AllDataSaved;
        /// <summary>
        /// The list window that opened this dialog; its AddDS, UpdateDS, SelectRow and
        /// DeleteTransform calls keep that list in step with saves, cleanups and restores made
        /// here.
        /// </summary>
        private FormMerchandiseTransform ParentWindow;
        /// <summary>
        /// Display copy bound to dataGridViewOriginal holding only the 变出 rows in 单内序号 order;
        /// RefreshDetail and UpdateDS replace the whole object, which is why they reassign the
        /// grid's DataSource each time.
        /// </summary>
        private DataSet OriginalDS = new DataSet();
        /// <summary>
        /// Display copy bound to dataGridViewTarget holding only the 变入 rows, rebuilt the same way
        /// as OriginalDS.
        /// </summary>
        private DataSet TargetDS = new DataSet();
        /// <summary>
        /// Snapshot of all detail rows taken right after a template is applied; one path of
        /// BtTransform_Click scales quantities from this snapshot instead of from the current
        /// detail.
        /// </summary>
        private DataSet CurrentModelDS = new DataSet();
        /// <summary>
        /// Empty means the dialog is in new mode with nothing stored yet; set by the constructor,
        /// set by InsertTransformBaseInfo after the first save, and cleared again by
        /// BtSaveNew_Click.
        /// </summary>
        public string OperatingTransformID = "";
        /// <summary>
        /// Index of this transform in TransformListDS.Tables[0] and in TransformDetail; it stays -1
        /// until the record is found or first saved, and nearly every detail operation indexes
        /// TransformDetail with it.
        /// </summary>
        public int OperatingTransformRow = -1;
        /// <summary>
        /// comboBoxWarehouse_SelectedIndexChanged moves the previous value of currentWarehouse here
        /// before storing the new one, so only the immediately preceding selection is kept;
        /// UpdateTransformBaseInfo sends it as the old warehouse.
        /// </summary>
        public string lastWarehouse = "";
        public string currentWarehouse = "";
        /// <summary>
        /// Written by the FormModel dialog, which receives this form; SaveTransformAsModel blanks
        /// it before showing that dialog so that a value still blank afterwards means no template
        /// name was chosen.
        /// </summary>
        public string SaveModelName = " - 请选择 - ";

        /// <summary>
        /// Name of the template last applied by comboBoxModel_SelectedIndexChanged; comparing
        /// against it detects a real change of selection, and it is restored as the selection when
        /// the user declines a replacement.
        /// </summary>
        private string currentModelName = "";
        /// <summary>
        /// Report form rebuilt by generateFrmBHDReport on every print or preview; preview shows it,
        /// print only uses its report viewer's LocalReport.
        /// </summary>
        Report.TALREFENReport.WinForm.FrmBHDPrint frmBHDReportPreview;		//不含税销售单
        /// <summary>
        /// Date and warehouse in effect when RefreshDetail last loaded the detail; leaving the date
        /// picker or changing warehouse compares against them to offer refreshing the suggested
        /// prices.
        /// </summary>
        private DateTime REFPriceDate = System.DateTime.Now;
        private PrintReport printBHD;
        private string REFPRiceWarehouse = "";
        /// <summary>
        /// Re-entrancy guard: ResizeDataGridView changes column widths, which raises
        /// ColumnWidthChanged, and the handlers skip resizing again while this is true.
        /// </summary>
        private bool Layoutting = false;
        /// <summary>
        /// 单内序号 of the current row captured when a column header is pressed, so the Sorted handlers
        /// can reselect the same line after the grid reorders.
        /// </summary>
        private int CurrentKeyValue;
        /// <summary>
        /// Pointer position in form coordinates, updated by each button's MouseMove handler and
        /// used by the MouseHover handlers to place labelKeyTip next to the pointer.
        /// </summary>
        private int MouseX;
        private int MouseY;
        /// <summary>
        /// False while code changes comboBoxModel's selection itself, so
        /// comboBoxModel_SelectedIndexChanged ignores those changes instead of treating them as a
        /// user choosing a template.
        /// </summary>
        private bool isUserOperate = true;
        /// <summary>
        /// "修改" for edit mode or "新增" for new mode, set once on first activation; FormClosing uses
        /// it to choose between deleting a new record and restoring an edited one.
        /// </summary>
        private string RunningMode = "";
        #endregion

        #region 构造函数
        /// <summary>
        /// An empty TransformID opens the dialog in new mode and any other value edits that
        /// transform; the constructor only stores the values, and the data loading happens later in
        /// Load and Activated.
        /// </summary>
        public FormInputMerchandiseTransform(FormMerchandiseTransform SW, string TransformID)
        {
            //
            // Windows 窗体设计器支持所必需的
            //
            InitializeComponent();

            ParentWindow = SW;
            OperatingTransformID = TransformID;
        }
        #endregion

        /// <summary>
        /// 窗体装载事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FormInputMerchandiseTransform_Load(object sender, System.EventArgs e)
        {
            //生财宝“新增/更改变幻单”界面中所有文本框自动切换为中文输入法。
            //set textBox with chinese IM
            ClassInterface.SetImeToHangul(this.Controls);

            //set key preview
            KeyPreview = true;

            // In edit mode the shared list is searched for the ID so later code can index it;
            // GetRowNumber shows its own error and returns -1 when the ID is not in the list.
            if (OperatingTransformID != "")
            {
                OperatingTransformRow = GetRowNumber(OperatingTransformID);
            }

            // Layoutting is raised around the initial column sizing so the ColumnWidthChanged
            // handlers do not resize the grids a second time.
            Layoutting = true;
            ClassInterface.ResizeDataGridView(ref dataGridViewOriginal);
            ClassInterface.ResizeDataGridView(ref dataGridViewTarget);
            Layoutting = false;

        }

        /// <summary>
        /// 获得当前操作的变幻单编号
        /// </summary>
        /// <param name="TransformID"></param>
        /// <returns></returns>
        private int GetRowNumber(string TransformID)
        {
            // Linear search of the shared list comparing IDs after ToUpper on both sides, so
            // "bh001" matches a stored "BH001"; the first match wins and its index is returned.
            bool IsFind = false;
            int mRowNumber = -1;
            //
            for (int i = 0; i < FormMain.MerchandiseTransform.TransformListDS.Tables[0].Rows.Count; i++)
            {
                if (TransformID.ToUpper() == FormMain.MerchandiseTransform.TransformListDS.Tables[0].Rows[i]["变幻单编号"].ToString().ToUpper())
                {
                    mRowNumber = i;
                    IsFind = true;
                    break;
                }
            }
            //
            if (!IsFind)
            {
                // The message is the only failure signal besides the -1 return value; callers
                // carry on with that value.
                MessageBox.Show(this, "错误代码：0709301127。准备变幻单基本信息失败，请将此问题向管理员汇报。", "准备数据失败", System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            //
            return mRowNumber;
        }

        /// <summary>
        /// 窗体激活事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FormInputMerchandiseTransform_Activated(object sender, System.EventArgs e)
        {
            // 窗体激活时更新仓库列表中的信息
            if (FirstActive)
            {
                // Without staff-selection permission the handler field and its management button
                // are disabled; EnableButtons later re-enables that button only when the
                // permission is held, so this lock survives.
                if (!FormMain.currentSelectStaffPermission)
                {
                    this.buttonManagementStaff.Enabled = false;
                    this.comboBoxStaff.Enabled = false;
                }
                //
                this.Refresh();
                //
                FirstActive = false;
                //
                ClassWaitMessage WaitMessageForm = new ClassWaitMessage("正在装载数据，请稍候......");
                // The wait message stays up and all command buttons are disabled while the
                // warehouse, staff and template lists load.
                WaitMessageForm.Show();
                //
                //载入是否可以修改变幻日期判断
                if (!FormMain.currentStaffModifyDatePermission)
                {
                    // Without date permission the picker is locked, and SaveTransformBaseInfo also
                    // overwrites its value with the server time on every save.
                    this.dateTimePickerTransformDate.Enabled = false;
                }

                
                //
                EnableButtons(false);
                // 装载仓库列表
                LoadWarehouseList();
                // 装载员工列表
                LoadStaffList();
                // 装载变幻模型列表
                isUserOperate = false;
                // Filling the template combo selects index 0, which raises SelectedIndexChanged;
                // isUserOperate is false around it so no template gets applied during loading.
                LoadTranformModelList();
                isUserOperate = true;
                //
                WaitMessageForm.Hide();
                EnableButtons(true);

                //
                if (OperatingTransformID != "")
                {
                    // Edit mode shows the stored base fields and loads the detail, then backs up
                    // both; the backup is taken after RefreshDetail so the copied detail rows are
                    // the ones just loaded.
                    RunningMode = "修改";
                    this.Text = "修改变幻单";
                    // 显示基本信息
                    ShowTransformBaseInfo();
                    // 维护明细信息
                    RefreshDetail();
                    // 备份变幻信息
                    BackupTransform();
                    // 设置编号不可更改
                    textBoxTransformID.Enabled = false;
                    // The ID is fixed in edit mode, so editing it, checking it, regenerating it
                    // and save-and-new are all disabled.
                    BtCheckTransformIDDup.Enabled = false;
                    BtNewTransformID.Enabled = false;
                    BtSaveNew.Enabled = false;
                    // Filling the fields fired transformInfoChanged and set DataModified and
                    // cleared TransformBaseInfoSaved, so both flags are reset to reflect an
                    // unchanged, already stored record.
                    TransformBaseInfoSaved = true;
                    DataModified = false;
                    checkBoxKeepInfo.Enabled = false;
                    dateTimePickerTransformDate.Focus();
                }
                else
                {
                    // New mode: the handler defaults to the signed-in staff member and a warehouse
                    // is preselected before an ID is generated.
                    RunningMode = "新增";
                    this.Text = "新增变幻单";
                    ClassLibraryUserInfo.ClassUserInfo CurrentStaff = new ClassLibraryUserInfo.ClassUserInfo(FormMain.SystemParameter.UserInfoString);
                    comboBoxStaff.Text = CurrentStaff.StaffName;
                    comboBoxWarehouse.Text = " 一般往来单位";
                    // With exactly two warehouse entries the second is chosen, otherwise the first
                    // if any exists; for example a list of five entries selects index 0, and an
                    // empty list leaves nothing selected.
                    if (comboBoxWarehouse.Items.Count == 2)
                    {
                        comboBoxWarehouse.SelectedItem = comboBoxWarehouse.Items[1];
                    }
                    else if (comboBoxWarehouse.Items.Count > 0)
                    {
                        comboBoxWarehouse.SelectedItem = comboBoxWarehouse.Items[0];
                    }
                    //
                    BtNewTransformID_Click(sender, e);
                    DataModified = false;
                    TransformBaseInfoSaved = false;
                }
            }
        }

        /// <summary>
        /// 设置按钮可用性
        /// </summary>
        /// <param name="State"></param>
        private void EnableButtons(bool State)
        {
            // Toggles every command button together; the staff management button is touched only
            // with the staff-selection permission, so it stays disabled for users without it.
            BtCheckTransformIDDup.Enabled = State;
            BtNewTransformID.Enabled = State;
            buttonManagementWarehouse.Enabled = State;
            if (FormMain.currentSelectStaffPermission)
            {
                buttonManagementStaff.Enabled = State;
            }
            //
            BtSaveModel.Enabled = State;
            BtDeleteModel.Enabled = State;
            //
            BtNewOriginal.Enabled = State;
            BtModifyOriginal.Enabled = State;
            BtDeleteOriginal.Enabled = State;
            BtAdjustOriginalPrice.Enabled = State;
            //
            BtNewTarget.Enabled = State;
            BtModifyTarget.Enabled = State;
            BtDeleteTarget.Enabled = State;
            BtAdjustTargetPrice.Enabled = State;

            BtPrint.Enabled = State;
            BtPrintPreview.Enabled = State;
            BtSaveNew.Enabled = State;
            BtSaveClose.Enabled = State;
            BtCancel.Enabled = State;
        }

        /// <summary>
        /// 装载仓库列表
        /// </summary>
        private void LoadWarehouseList()
        {
            // Loads the warehouse list with the "%" argument and fills the combo on success; on
            // failure the combo is left as it was and the error text is shown with a code
            // appended.
            string ErrorMessage = "";
            if (FormMain.Warehouse.Load("%", ref ErrorMessage))
            {
                FormMain.Warehouse.FillComboBox(ref comboBoxWarehouse);
            }
            else
            {
                ErrorMessage = ErrorMessage + "错误代码：0709301138。" + "装载仓库信息列表失败。\n";
                MessageBox.Show(this, ErrorMessage, "装载仓库信息列表失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// 装载员工列表
        /// </summary>
        private void LoadStaffList()
        {
            // Same pattern for the staff list: fill the handler combo on success, otherwise show
            // the returned error with a code appended.
            string ErrorMessage = "";
            if (FormMain.Staff.Load(ref ErrorMessage))
            {
                FormMain.Staff.FillComboBox(ref comboBoxStaff, 1);
            }
            else
            {
                ErrorMessage = ErrorMessage + "错误代码：0709301139。" + "装载员工信息列表失败。\n";
                MessageBox.Show(this, ErrorMessage, "装载员工信息列表失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// 装载变幻模型
        /// </summary>
        private void LoadTranformModelList()
        {
            // Loads the template list into TransformModelListDS and passes it to
            // FillModelComboBox; on failure the combo keeps its previous items.
            string ErrorMessage = "";
            if (FormMain.MerchandiseTransform.LoadModelList(ref ErrorMessage))
            {
                FillModelComboBox(FormMain.MerchandiseTransform.TransformModelListDS);
            }
            else
            {
                ErrorMessage = ErrorMessage + "错误代码：0709301139。" + "装载员工信息列表失败。\n";
                MessageBox.Show(this, ErrorMessage, "装载员工信息列表失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Builds the template combo with placeholders in front: templates A and B give [" - 请选择 -
        /// ", " - 空模板 - ", A, B], while no templates give only " - 当前无模板 - ". changedTranformModel
        /// and BtClearTranformList_Click rely on these index positions.
        /// </summary>
        private void FillModelComboBox(DataSet tempDS)
        {
            comboBoxModel.Items.Clear();
            for (int i = 0; i < tempDS.Tables[0].Rows.Count; i++)
            {
                comboBoxModel.Items.Add(tempDS.Tables[0].Rows[i]["模板名称"]);
            }
            if (tempDS.Tables[0].Rows.Count > 0)
            {
                comboBoxModel.Items.Insert(0," - 请选择 - ");
                comboBoxModel.Items.Insert(1," - 空模板 - ");
                // Setting SelectedIndex raises SelectedIndexChanged, so callers lower
                // isUserOperate around this method to keep the template handler from acting.
                comboBoxModel.SelectedIndex = 0;
            }
            else
            {
                comboBoxModel.Items.Insert(0, " - 当前无模板 - ");
                comboBoxModel.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// 显示基本信息
        /// </summary>
        private void ShowTransformBaseInfo()
        {
            // Copies the stored base fields of row OperatingTransformRow onto the screen, so it
            // requires a valid row; the date is parsed from the column's string form and the
            // combos are set through ClassData.SetText.
            textBoxTransformID.Text = OperatingTransformID;
            dateTimePickerTransformDate.Value = DateTime.Parse(FormMain.MerchandiseTransform.TransformListDS.Tables[0].Rows[OperatingTransformRow]["变幻日期"].ToString());
            ClassData.SetText(ref comboBoxWarehouse, FormMain.MerchandiseTransform.TransformListDS.Tables[0].Rows[OperatingTransformRow]["仓库"].ToString());
            ClassData.SetText(ref comboBoxStaff, FormMain.MerchandiseTransform.TransformListDS.Tables[0].Rows[OperatingTransformRow]["经手人"].ToString());
            richTextBoxRemarks.Text = FormMain.MerchandiseTransform.TransformListDS.Tables[0].Rows[OperatingTransformRow]["备注"].ToString();
        }

        /// <summary>
        /// Snapshot of the stored transform taken on entering edit mode; DetailModified compares
        /// against it and RestoreTransform rebuilds the record from it when the user discards
        /// changes.
        /// </summary>
        private string BackupTransformID = "";
        private string BackupWarehouse = "";
        private DateTime BackupTransformDate;
        private string BackupStaff = "";
        private string BackupMemo = "";
        private ClassTransformDetail BackupTransformDetailItem = new ClassTransformDetail();

        /// <summary>
        /// 备份变幻单信息
        /// </summary>
        private void BackupTransform()
        {
            // Values are taken from the shared list and detail object, not from the screen; the
            // detail DataSet is copied with Copy so later edits to the live detail leave the
            // backup intact.
            BackupTransformID = OperatingTransformID;
            BackupTransformDate = DateTime.Parse(FormMain.MerchandiseTransform.TransformListDS.Tables[0].Rows[OperatingTransformRow]["变幻日期"].ToString());
            BackupWarehouse = FormMain.MerchandiseTransform.TransformListDS.Tables[0].Rows[OperatingTransformRow]["仓库"].ToString();
            BackupStaff = FormMain.MerchandiseTransform.TransformListDS.Tables[0].Rows[OperatingTransformRow]["经手人"].ToString();
            BackupMemo = FormMain.MerchandiseTransform.TransformListDS.Tables[0].Rows[OperatingTransformRow]["备注"].ToString();
            //
            ClassTransformDetail currentTransformDetail = (ClassTransformDetail)FormMain.MerchandiseTransform.TransformDetail[OperatingTransformRow];
            BackupTransformDetailItem.RowCount = currentTransformDetail.RowCount;
            BackupTransformDetailItem.TransformDetailListDS = currentTransformDetail.TransformDetailListDS.Copy();
        }

        /// <summary>
        /// 显示变幻单详细信息
        /// </summary>
        private bool RefreshDetail()
        {
            // Loads the detail for the picker date, splits it into 变出 and 变入 rows sorted by 单内序号,
            // binds each grid, writes both totals and records the reference date and warehouse. On
            // load failure it shows the error, leaves the grids untouched and returns false.
            bool Result = true;
            string ErrorMessage = "";
            //
            ClassTransformDetail currentTransformDetail = (ClassTransformDetail)FormMain.MerchandiseTransform.TransformDetail[OperatingTransformRow];
            if (currentTransformDetail.Load(dateTimePickerTransformDate.Value, ref ErrorMessage))
            {
                // Clone copies only the schema and ImportRow then copies each selected row with
                // its values, so the display set has the same columns but only one side's rows.
                OriginalDS.Clear();
                OriginalDS = currentTransformDetail.TransformDetailListDS.Clone();
                DataRow[] DeleteRows = currentTransformDetail.TransformDetailListDS.Tables[0].Select("变幻类型='变出'", "单内序号 asc");
                for (int i = 0; i < DeleteRows.Length; i++)
                {
                    OriginalDS.Tables[0].ImportRow(DeleteRows[i]);
                }
                //载入变出商品列表
                dataGridViewOriginal.AutoGenerateColumns = false;
                dataGridViewOriginal.DataSource = OriginalDS;
                dataGridViewOriginal.DataMember = OriginalDS.Tables[0].TableName;
                // The total is shown with a currency sign and two to six decimals, for example
                // 1234.5 becomes "￥1,234.50"; other methods parse this text by dropping the first
                // character, so the format must keep exactly one leading symbol.
                textBoxTotalOriginalMoney.Text = currentTransformDetail.OriginalTotalMoney().ToString("￥#,##0.00####");

                TargetDS.Clear();
                TargetDS = currentTransformDetail.TransformDetailListDS.Clone();
                DataRow[] Rows = currentTransformDetail.TransformDetailListDS.Tables[0].Select("变幻类型='变入'", "单内序号 asc");
                for (int i = 0; i < Rows.Length; i++)
                {
                    TargetDS.Tables[0].ImportRow(Rows[i]);
                }
                //载入变入商品列表
                dataGridViewTarget.AutoGenerateColumns = false;
                dataGridViewTarget.DataSource = TargetDS;
                dataGridViewTarget.DataMember = TargetDS.Tables[0].TableName;
                textBoxTotalTargetMoney.Text = currentTransformDetail.TargetTotalMoney().ToString("￥#,##0.00####");
                //
                REFPriceDate = dateTimePickerTransformDate.Value;
                REFPRiceWarehouse = comboBoxWarehouse.Text;
            }
            else
            {
                ErrorMessage = ErrorMessage + "错误代码：0709301203。" + "装载变幻单详细列表失败。\n";
                MessageBox.Show(this, ErrorMessage, "装载变幻单详细列表失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
                Result = false;
            }
            return Result;
        }



        /// <summary>
        /// 自动生成变幻单编号
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtNewTransformID_Click(object sender, System.EventArgs e)
        {
            // Asks the shared object for a fresh ID behind a wait message; an empty result is
            // treated as failure, showing the returned error and focusing the ID box, otherwise
            // focus moves on to the date. Activated and BtSaveNew_Click also call this directly.
            string ErrorMessage = "";
            ClassWaitMessage WaitMessageForm = new ClassWaitMessage("正在生成数据，请稍候......");
            WaitMessageForm.Show();
            string NewTransformID = FormMain.MerchandiseTransform.GetNewTransformID(ref ErrorMessage);
            WaitMessageForm.Hide();

            textBoxTransformID.Text = NewTransformID;
            if (textBoxTransformID.Text == "")
            {
                MessageBox.Show(this, ErrorMessage, "自动生成变幻单编号失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
                textBoxTransformID.Focus();
            }
            else
            {
                dateTimePickerTransformDate.Focus();
            }

        }


        /// <summary>
        /// 窗体按键事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FormInputMerchandiseTransform_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // ENTER键替换为TAB键功能
            if (e.KeyCode == Keys.Enter) { SendKeys.Send("{TAB}"); }
            //
            if (e.KeyCode == Keys.F4)
            {
                // KeyPreview set in Load lets this form handler see keys before the focused
                // control; Enter just above is replayed as Tab to step through fields, and F4
                // jumps to the set-count box with its text selected.
                this.textBoxTransformAmount.SelectAll();
                this.textBoxTransformAmount.Focus();
            }
        }

        /// <summary>
        ///变幻基本信息发生修改时的处理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void transformInfoChanged(object sender, EventArgs e)
        {
            // Shared handler wired to the ID box, date picker, remarks, handler combo and both
            // total boxes, so even a recomputed total marks the base record unsaved and the data
            // modified.
            DataModified = true;
            //
            TransformBaseInfoSaved = false;
            if (sender.Equals(comboBoxWarehouse))
            {
                if (!comboBoxWarehouse.Text.Equals("- 请选择 -"))
                {
                    currentWarehouse = comboBoxWarehouse.Text.Trim();
                }
            }
        }
        private void showInfoMessage(string tempMessage)
        {
            // Yes/No prompt used by the date and warehouse change handlers; Yes runs
            // BtRefreshREFPrice_Click with placeholder arguments to reload suggested prices.
            if (MessageBox.Show(this,
                tempMessage,
                "提示",
                MessageBoxButtons.YesNo,
                MessageBoxIcon.Information)==DialogResult.Yes)
            {
                object o=new object();
                EventArgs ea = new EventArgs();
                BtRefreshREFPrice_Click(o, ea);
            }
        }

        /// <summary>
        /// 取消按钮点击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtCancel_Click(object sender, System.EventArgs e)
        {
            // Close raises FormClosing, which decides whether to delete a new record or restore an
            // edited one.
            Close();
        }

        /// <summary>
        /// 新增原变幻商品
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtNewOriginal_Click(object sender, System.EventArgs e)
        {
            // A detail line can only be added once the base record exists, because the detail
            // dialog and TransformDetail are indexed by OperatingTransformRow, which
            // InsertTransformBaseInfo sets on the first save. So validation, save and reload run
            // first, and any failure skips opening the dialog.
            bool ExistError = false;
            //
            if (!TransformBaseInfoSaved)
            {

                // CheckData returns an empty string when the base fields are valid, otherwise the
                // collected messages.
                string ErrorMessage = CheckData();
                if (ErrorMessage == "")
                {
                    //have to save the base info first!
                    ClassWaitMessage WaitMessageForm = new ClassWaitMessage("正在生成数据，请稍候......");
                    WaitMessageForm.Show();

                    if (SaveTransformBaseInfo(ref ErrorMessage))
                    {
                        // Reloading after the first save binds both grids to the newly created
                        // detail, so later AddDS and UpdateDS calls have display sets with the
                        // right columns.
                        if (RefreshDetail())
                        {
                            WaitMessageForm.Hide();
                            TransformBaseInfoSaved = true;
                            // Once stored, the record is keyed by its ID, so the ID box and both
                            // ID buttons are locked for the rest of the dialog.
                            textBoxTransformID.Enabled = false;
                            BtCheckTransformIDDup.Enabled = false;
                            BtNewTransformID.Enabled = false;
                        }
                        else
                        {
                            WaitMessageForm.Hide();
                            ExistError = true;
                        }
                    }
                    else
                    {
                        WaitMessageForm.Hide();
                        ExistError = true;
                        ErrorMessage = ErrorMessage + "错误代码：0710031638。" + "自动保存变幻单基本信息失败。\n";
                        ErrorMessage = ErrorMessage + "在新增原变幻商品之前，系统需要自动保存变幻单的基本信息。" + "自动保存变幻单基本信息失败。\n";
                        MessageBox.Show(this, ErrorMessage, "自动保存失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
                else
                {
                    ExistError = true;
                    ErrorMessage = ErrorMessage + "在新增原变幻商品之前，系统需要自动保存变幻单的基本信息。" + "自动保存变幻单基本信息失败。\n";
                    MessageBox.Show(this, ErrorMessage, "自动保存失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            //
            if (!ExistError)
            {
                ClassTransformDetail currentTransformDetail = (ClassTransformDetail)FormMain.MerchandiseTransform.TransformDetail[OperatingTransformRow];
                // Passing -1 as the detail number and row tells the detail dialog that a new line
                // is being entered; the modify handler passes real values instead.
                FormInputMerchandiseTransformOriginalDetail FormInputTransformDetailInfo = new FormInputMerchandiseTransformOriginalDetail(this, OperatingTransformID, dateTimePickerTransformDate.Value, OperatingTransformRow, -1, -1);
                FormInputTransformDetailInfo.ShowDialog(this);
                //
                dataGridViewOriginal.Focus();
            }
        }


        /// <summary>
        /// 修改原变幻商品
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtModifyOriginal_Click(object sender, System.EventArgs e)
        {
            bool ExistError = false;
            // Needs a current row; after the same auto-save step as adding, the 单内序号 in column 0
            // of that row is mapped to its position in the detail table through
            // GetOperatingRowNumber with the 变出 type.
            if (this.dataGridViewOriginal.CurrentRow != null)
            {
                if (!TransformBaseInfoSaved)
                {
                    //

                    string ErrorMessage = CheckData();
                    if (ErrorMessage == "")
                    {
                        //have to save the base info first!
                        ClassWaitMessage WaitMessageForm = new ClassWaitMessage("正在生成数据，请稍候......");
                        WaitMessageForm.Show();
                        if (SaveTransformBaseInfo(ref ErrorMessage))
                        {
                            WaitMessageForm.Hide();
                            TransformBaseInfoSaved = true;
                        }
                        else
                        {
                            WaitMessageForm.Hide();
                            ExistError = true;
                            ErrorMessage = ErrorMessage + "错误代码：0710041128。" + "在修改原变幻商品之前，系统需要自动保存变幻单的基本信息。" + "自动保存变幻单基本信息失败。\n";
                            MessageBox.Show(this, ErrorMessage, "自动保存失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                    }
                    else
                    {
                        ExistError = true;
                        ErrorMessage = ErrorMessage + "在修改原变幻商品之前，系统需要自动保存变幻单的基本信息。" + "自动保存变幻单基本信息失败。\n";
                        MessageBox.Show(this, ErrorMessage, "自动保存失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }

                //
                if (!ExistError)
                {
                    //
                    int OperatingDetailNumber = int.Parse(dataGridViewOriginal[0, dataGridViewOriginal.CurrentCellAddress.Y].Value.ToString());
                    // The detail object is looked up fresh so the lookup works on the record that
                    // the auto-save above may just have written.
                    ClassTransformDetail DetailInfo = (ClassTransformDetail)FormMain.MerchandiseTransform.TransformDetail[OperatingTransformRow];
                    int OperatingRow = DetailInfo.GetOperatingRowNumber("变出", OperatingDetailNumber);
                    //

                    FormInputMerchandiseTransformOriginalDetail FormInputTransformDetailInfo = new FormInputMerchandiseTransformOriginalDetail(this, OperatingTransformID, dateTimePickerTransformDate.Value, OperatingTransformRow, OperatingDetailNumber, OperatingRow);
                    FormInputTransformDetailInfo.ShowDialog(this);
                    //
                    dataGridViewOriginal.Focus();
                }
            }
            else
            {
                MessageBox.Show(this, "请先选择需要修改的原变幻商品。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// 删除原变幻商品
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtDeleteOriginal_Click(object sender, System.EventArgs e)
        {
            // Needs a current row; the confirmation text shows that row's sequence number from
            // column 0 and merchandise name from column 1.
            if (this.dataGridViewOriginal.CurrentRow != null)
            {
                ClassTransformDetail DetailInfo = (ClassTransformDetail)FormMain.MerchandiseTransform.TransformDetail[OperatingTransformRow];

                //
                int mDetailInfoCurrentRowLineNumber = int.Parse(dataGridViewOriginal[0, dataGridViewOriginal.CurrentCellAddress.Y].Value.ToString());
                string mDetailInfoCurrentRowMerchandiseName = dataGridViewOriginal[1, dataGridViewOriginal.CurrentCellAddress.Y].Value.ToString();
                //
                DialogResult Result = MessageBox.Show(this, "是否删除第" + mDetailInfoCurrentRowLineNumber.ToString() + "行（商品 “" + mDetailInfoCurrentRowMerchandiseName + "” ）的变幻信息？", "请确认删除", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                // Only a Yes answer deletes anything; No leaves the detail and the focus
                // unchanged.
                if (Result == DialogResult.Yes)
                {
                    //
                    string ErrorMessage = "";
                    //
                    ClassWaitMessage WaitMessageForm = new ClassWaitMessage("正在删除数据，请稍候......");
                    WaitMessageForm.Show();
                    //
                    if (DeleteDetail("变出", mDetailInfoCurrentRowLineNumber, ref ErrorMessage))
                    {
                        //
                        string mOldText = this.textBoxTotalOriginalMoney.Text;
                        // After a successful delete the base record is marked unsaved so the next
                        // save writes it again.
                        this.SetMoneyText("变出", mOldText);
                        //
                        TransformBaseInfoSaved = false;
                        WaitMessageForm.Hide();
                    }
                    else
                    {
                        WaitMessageForm.Hide();
                        MessageBox.Show(this, ErrorMessage, "删除失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }

                    //
                    dataGridViewOriginal.Focus();
                }
            }
            else
            {
                MessageBox.Show(this, "请先选择需要删除的原变幻商品。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        //删除变幻单商品信息
        private bool DeleteDetail(string TransformType, int Number, ref string ErrorMessage)
        {
            // Removes one line identified by type and 单内序号 from the stored detail; on success both
            // grids are reloaded and the template selection is reset, because the lists no longer
            // match the applied template.
            bool Result = false;
            ClassTransformDetail DetailInfo = (ClassTransformDetail)FormMain.MerchandiseTransform.TransformDetail[OperatingTransformRow];
            if (DetailInfo.Delete(Number, TransformType, ref ErrorMessage))
            {
                Result = true;
                //
                textBoxTotalOriginalMoney.Text = Math.Abs(DetailInfo.OriginalTotalMoney()).ToString("0.00####");
                RefreshDetail();
                this.changedTranformModel();
            }
            else
            {
                // On failure only a code is appended; the caller shows the message.
                ErrorMessage = ErrorMessage + "错误代码：0710041144。" + "删除变幻单原商品详细信息失败。\n";
            }
            return Result;
        }

        /// <summary>
        /// 原变幻商品重新计价
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtAdjustOriginalPrice_Click(object sender, System.EventArgs e)
        {
            //
            bool isAutoAdjustPrice = true;
            // Rescales outgoing prices so the outgoing total matches the incoming total T, trying
            // three bases in order: the current outgoing total O, then the suggested-price total
            // R, then the total quantity Q. The result is computed on a copy, balanced by
            // AdjustPrice, and written back line by line.
            decimal OriginalTotalRefOriginal = 0;
            decimal OriginalTotalMoney = 0;
            decimal OriginalTotalAmount = 0;
            decimal TargetTotalMoney = 0;
            ClassWaitMessage WaitMessageForm = new ClassWaitMessage("正在调整价格信息，请稍候......");
            WaitMessageForm.Show();
            if (textBoxTotalOriginalMoney.Text.Trim() != "")
            {
                // The suggested-price total is only computed when the outgoing total box has text,
                // which is the case once the detail has been loaded.
                OriginalTotalRefOriginal = getTotalRefOriginal();
            }
            OriginalTotalAmount = getTotalRefOriginalAmount();
            if (textBoxTotalOriginalMoney.Text.Trim() != "")
            {
                // Both totals are read back from their text boxes by dropping the leading currency
                // sign, so "￥1,234.50" parses to 1234.50; an empty box leaves the total at zero.
                OriginalTotalMoney = decimal.Parse(textBoxTotalOriginalMoney.Text.Trim().Substring(1, textBoxTotalOriginalMoney.Text.Trim().Length - 1));
            }
            if (textBoxTotalTargetMoney.Text.Trim() != "")
            {
                TargetTotalMoney = decimal.Parse(textBoxTotalTargetMoney.Text.Trim().Substring(1, textBoxTotalTargetMoney.Text.Trim().Length - 1));
            }
            //为单价赋新值
            DataSet AutoAdjustResultDS = OriginalDS.Copy();
            // First basis, proportional to current prices: each price becomes price × T / O
            // rounded to 6 places. Example: prices 10 and 20, quantity 1 each, O = 30, T = 45
            // gives prices 15 and 30, amounts 15 and 30.
            if (OriginalTotalMoney != 0)
            {
                for (int i = 0; i < AutoAdjustResultDS.Tables[0].Rows.Count; i++)
                {
                    AutoAdjustResultDS.Tables[0].Rows[i]["单价"] = Math.Round(TargetTotalMoney * decimal.Parse(AutoAdjustResultDS.Tables[0].Rows[i]["单价"].ToString()) / OriginalTotalMoney, 6);
                    AutoAdjustResultDS.Tables[0].Rows[i]["金额"] = Math.Round(decimal.Parse(AutoAdjustResultDS.Tables[0].Rows[i]["单价"].ToString()) * decimal.Parse(AutoAdjustResultDS.Tables[0].Rows[i]["数量"].ToString()), 6);
                }
                WaitMessageForm.Hide();
            }
            else if (OriginalTotalRefOriginal != 0)
            {
                // Second basis when the current total is zero: prices proportional to the
                // suggested price, price = T × 建议价 / R. Example: suggested prices 2 and 6 with
                // quantity 1 each give R = 8, so T = 40 yields 10 and 30.
                for (int i = 0; i < AutoAdjustResultDS.Tables[0].Rows.Count; i++)
                {
                    AutoAdjustResultDS.Tables[0].Rows[i]["单价"] = Math.Round(TargetTotalMoney * decimal.Parse(AutoAdjustResultDS.Tables[0].Rows[i]["建议价"].ToString()) / OriginalTotalRefOriginal, 6);
                    AutoAdjustResultDS.Tables[0].Rows[i]["金额"] = Math.Round(decimal.Parse(AutoAdjustResultDS.Tables[0].Rows[i]["单价"].ToString()) * decimal.Parse(AutoAdjustResultDS.Tables[0].Rows[i]["数量"].ToString()), 6);
                }
                WaitMessageForm.Hide();
            }
            else if (OriginalTotalAmount != 0)
            {
                // Third basis when both money totals are zero: every line gets the same price T /
                // Q. Example: quantities 3 and 1 with T = 20 give price 5 on both lines, amounts
                // 15 and 5.
                for (int i = 0; i < AutoAdjustResultDS.Tables[0].Rows.Count; i++)
                {
                    AutoAdjustResultDS.Tables[0].Rows[i]["单价"] = Math.Round(TargetTotalMoney / OriginalTotalAmount, 6);
                    AutoAdjustResultDS.Tables[0].Rows[i]["金额"] = Math.Round(decimal.Parse(AutoAdjustResultDS.Tables[0].Rows[i]["单价"].ToString()) * decimal.Parse(AutoAdjustResultDS.Tables[0].Rows[i]["数量"].ToString()), 6);
                }
                WaitMessageForm.Hide();
            }
            else
            {
                // With no money and no quantity there is nothing to scale from, so no update is
                // attempted and the user is told the data is incomplete.
                WaitMessageForm.Hide();
                isAutoAdjustPrice = false;
                MessageBox.Show(this, "由于您填写的消息不完整，系统无法实现自动调价！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            if (isAutoAdjustPrice)
            {
                //更新
                string ErrorMessage = "";
                bool isChanged = false;
                ClassWaitMessage WaitMessageForm1 = new ClassWaitMessage("正在更新变幻明细信息，请稍候......");
                WaitMessageForm1.Show();
                // AdjustPrice folds any remaining difference into a line with quantity 1 before
                // the rows are written back.
                this.AdjustPrice(ref AutoAdjustResultDS, TargetTotalMoney, ref isChanged);
                isAutoAdjustPrice = this.updateTransformDetail(AutoAdjustResultDS, isChanged, ref ErrorMessage);
                //

                if (isAutoAdjustPrice)
                {
                    RefreshDetail();
                    WaitMessageForm1.Hide();
                }
                else
                {
                    // When a line update fails, the rows shown before the adjustment are written
                    // back so the stored detail returns to its prior prices; the message is shown
                    // only when that write also fails.
                    if (!updateTransformDetail(OriginalDS, false, ref ErrorMessage))
                    {
                        WaitMessageForm1.Hide();
                        MessageBox.Show(this,
                            ErrorMessage + "\n" +
                            "错误代码：0710071751。自动调整变幻单明细消息出库价后更新数据失败。\n" +
                            "如果您的信息已经不完整，请联系浩莲公司的客服（QQ：100000000）！\n",
                            "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else
                    {
                        WaitMessageForm1.Hide();
                    }
                }
            }
        }

        //修改变幻单商品信息
        private bool updateTransformDetail(DataSet tempShowDS, bool isAddNew, ref string ErrorMessage)
        {
            // Writes each row of the given set to the stored detail through DetailInfo.Update,
            // stopping at the first failure and returning false; rows already written stay
            // written, which is why callers rewrite a backup set after a failure.
            bool Result = true;
            //
            ClassTransformDetail DetailInfo = (ClassTransformDetail)FormMain.MerchandiseTransform.TransformDetail[OperatingTransformRow];
            for (int i = 0; i < tempShowDS.Tables[0].Rows.Count; i++)
            {
                Result = DetailInfo.Update(
                    int.Parse(tempShowDS.Tables[0].Rows[i]["单内序号"].ToString()),                  //单据内序号
                    tempShowDS.Tables[0].Rows[i]["变幻类型"].ToString(),                             //变幻类型
                    tempShowDS.Tables[0].Rows[i]["商品内码"].ToString(),             //商品内码
                    tempShowDS.Tables[0].Rows[i]["商品名称"].ToString(),             //商品名称
                    tempShowDS.Tables[0].Rows[i]["计量单位"].ToString(),                             //计量单位
                    decimal.Parse(tempShowDS.Tables[0].Rows[i]["单价"].ToString()),                  //价格
                    decimal.Parse(tempShowDS.Tables[0].Rows[i]["数量"].ToString()),                       //数量
                    decimal.Parse(tempShowDS.Tables[0].Rows[i]["金额"].ToString()),                   //金额
                    decimal.Parse(tempShowDS.Tables[0].Rows[i]["建议价"].ToString()),         //建议出库价
                    ref ErrorMessage);
                //
                if (!Result)
                {
                    break;
                }
            }
            return Result;
        }

        //原变幻商品重新计价
        private void AdjustPrice(ref DataSet tempShowDS, decimal totalTarget, ref bool isAddNew)
        {
            // Sums the line amounts and remembers the last line whose quantity is exactly 1; if
            // the sum differs from the target at four decimals, that line's price absorbs the
            // difference and its amount is set equal to the new price.
            decimal TotalAmount = 0;
            int maxRowAdjust = -1;
            decimal maxAmount = 0;
            //
            for (int i = 0; i < tempShowDS.Tables[0].Rows.Count; i++)
            {
                TotalAmount += decimal.Parse(tempShowDS.Tables[0].Rows[i]["金额"].ToString());
                //
                if (decimal.Parse(tempShowDS.Tables[0].Rows[i]["数量"].ToString()) == 1)
                {
                    maxRowAdjust = i;
                }
                //为了保证零头一定可以出现，需要对单词最大的那个商品进行调整
                if (decimal.Parse(tempShowDS.Tables[0].Rows[i]["数量"].ToString()) > maxAmount)
                {
                    maxAmount = decimal.Parse(tempShowDS.Tables[0].Rows[i]["数量"].ToString());
                }
            }

            //出库总金额与入库总金额不等，且存在单次为一次的项，调整响应项的单价，使之可以平衡
            if (TotalAmount.ToString("0.0000") != totalTarget.ToString("0.0000") && maxRowAdjust >= 0)
            {
                tempShowDS.Tables[0].Rows[maxRowAdjust]["单价"] = decimal.Parse(tempShowDS.Tables[0].Rows[maxRowAdjust]["单价"].ToString()) + totalTarget - TotalAmount;
                tempShowDS.Tables[0].Rows[maxRowAdjust]["金额"] = tempShowDS.Tables[0].Rows[maxRowAdjust]["单价"];
            }
        }

        /// <summary>
        /// 计算变出商品的总数量
        /// </summary>
        /// <returns></returns>
        private decimal getTotalRefOriginalAmount()
        {
            // Sums the 数量 cells of every grid row; it reads the grid, so it reflects whatever
            // OriginalDS currently holds.
            decimal total = 0;
            for (int i = 0; i < this.dataGridViewOriginal.Rows.Count; i++)
            {
                total += decimal.Parse(this.dataGridViewOriginal["数量", i].Value.ToString());
            }
            return total;
        }
        private decimal getTotalRefOriginal()
        {
            // Sums suggested price × quantity over the grid rows, rounding each product to 6
            // places; the grid column 建议出库价 is bound to the 建议价 field.
            decimal total = 0;
            for (int i = 0; i < this.dataGridViewOriginal.Rows.Count; i++)
            {
                total += Math.Round(
                    decimal.Parse(this.dataGridViewOriginal["建议出库价", i].Value.ToString()) *
                    decimal.Parse(this.dataGridViewOriginal["数量", i].Value.ToString()), 6);
            }
            return total;
        }

        /// <summary>
        /// 新增目标变幻商品
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtNewTarget_Click(object sender, System.EventArgs e)
        {
            // Same auto-save-then-open flow as adding an outgoing line, opening the incoming
            // detail dialog instead; any failure in validation, save or reload skips the dialog.
            bool ExistError = false;
            //
            if (!TransformBaseInfoSaved)
            {

                string ErrorMessage = CheckData();
                if (ErrorMessage == "")
                {
                    //have to save the base info first!
                    ClassWaitMessage WaitMessageForm = new ClassWaitMessage("正在生成数据，请稍候......");
                    WaitMessageForm.Show();

                    if (SaveTransformBaseInfo(ref ErrorMessage))
                    {
                        if (RefreshDetail())
                        {
                            WaitMessageForm.Hide();
                            // After the first save the ID can no longer change, so its box and
                            // buttons are locked.
                            TransformBaseInfoSaved = true;
                            textBoxTransformID.Enabled = false;
                            BtCheckTransformIDDup.Enabled = false;
                            BtNewTransformID.Enabled = false;
                        }
                        else
                        {
                            WaitMessageForm.Hide();
                            ExistError = true;
                        }
                    }
                    else
                    {
                        WaitMessageForm.Hide();
                        ExistError = true;
                        ErrorMessage = ErrorMessage + "错误代码：0710041123。" + "自动保存变幻单基本信息失败。\n";
                        ErrorMessage = ErrorMessage + "在新增目标变幻商品之前，系统需要自动保存变幻单的基本信息。" + "自动保存变幻单基本信息失败。\n";
                        MessageBox.Show(this, ErrorMessage, "自动保存失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
                else
                {
                    ExistError = true;
                    ErrorMessage = ErrorMessage + "在新增目标变幻商品之前，系统需要自动保存变幻单的基本信息。" + "自动保存变幻单基本信息失败。\n";
                    MessageBox.Show(this, ErrorMessage, "自动保存失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }

            //
            if (!ExistError)
            {
                ClassTransformDetail currentTransformDetail = (ClassTransformDetail)FormMain.MerchandiseTransform.TransformDetail[OperatingTransformRow];
                // -1 for the detail number and row again marks a new line for the incoming detail
                // dialog.
                FormInputMerchandiseTransformTargetDetail FormInputTransformDetailInfo = new FormInputMerchandiseTransformTargetDetail(this, OperatingTransformID, dateTimePickerTransformDate.Value, OperatingTransformRow, -1, -1);
                FormInputTransformDetailInfo.ShowDialog(this);
                //
                dataGridViewTarget.Focus();
            }
        }

        /// <summary>
        /// 修改目标变幻商品
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtModifyTarget_Click(object sender, System.EventArgs e)
        {
            bool ExistError = false;
            // Needs a current row in the incoming grid; auto-saves base info when needed, then
            // maps the row's 单内序号 to its detail position with the 变入 type.
            if (this.dataGridViewTarget.CurrentRow != null)
            {
                if (!TransformBaseInfoSaved)
                {
                    //

                    string ErrorMessage = CheckData();
                    if (ErrorMessage == "")
                    {
                        //have to save the base info first!
                        ClassWaitMessage WaitMessageForm = new ClassWaitMessage("正在生成数据，请稍候......");
                        WaitMessageForm.Show();
                        if (SaveTransformBaseInfo(ref ErrorMessage))
                        {
                            WaitMessageForm.Hide();
                            TransformBaseInfoSaved = true;
                        }
                        else
                        {
                            WaitMessageForm.Hide();
                            ExistError = true;
                            ErrorMessage = ErrorMessage + "错误代码：0710041129。" + "在修改目标变幻商品之前，系统需要自动保存变幻单的基本信息。" + "自动保存变幻单基本信息失败。\n";
                            MessageBox.Show(this, ErrorMessage, "自动保存失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                    }
                    else
                    {
                        ExistError = true;
                        ErrorMessage = ErrorMessage + "在修改目标变幻商品之前，系统需要自动保存变幻单的基本信息。" + "自动保存变幻单基本信息失败。\n";
                        MessageBox.Show(this, ErrorMessage, "自动保存失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }

                //
                if (!ExistError)
                {
                    //
                    int OperatingDetailNumber = int.Parse(dataGridViewTarget[0, dataGridViewTarget.CurrentCellAddress.Y].Value.ToString());
                    ClassTransformDetail DetailInfo = (ClassTransformDetail)FormMain.MerchandiseTransform.TransformDetail[OperatingTransformRow];
                    // The position returned here is what the detail dialog receives as the row to
                    // edit.
                    int OperatingRow = DetailInfo.GetOperatingRowNumber("变入", OperatingDetailNumber);

                    FormInputMerchandiseTransformTargetDetail FormInputTransformDetailInfo = new FormInputMerchandiseTransformTargetDetail(this, OperatingTransformID, dateTimePickerTransformDate.Value, OperatingTransformRow, OperatingDetailNumber, OperatingRow);
                    FormInputTransformDetailInfo.ShowDialog(this);
                    //
                    dataGridViewTarget.Focus();
                }
            }
            else
            {
                MessageBox.Show(this, "请先选择需要修改的目标变幻商品。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// 删除目标变幻商品
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtDeleteTarget_Click(object sender, System.EventArgs e)
        {
            // Confirms by showing the current incoming row's sequence number and name, then
            // deletes it with the 变入 type.
            if (this.dataGridViewTarget.CurrentRow != null)
            {
                ClassTransformDetail DetailInfo = (ClassTransformDetail)FormMain.MerchandiseTransform.TransformDetail[OperatingTransformRow];

                //
                int mDetailInfoCurrentRowLineNumber = int.Parse(dataGridViewTarget[0, dataGridViewTarget.CurrentCellAddress.Y].Value.ToString());
                string mDetailInfoCurrentRowMerchandiseName = dataGridViewTarget[1, dataGridViewTarget.CurrentCellAddress.Y].Value.ToString();
                //
                DialogResult Result = MessageBox.Show(this, "是否删除第" + mDetailInfoCurrentRowLineNumber.ToString() + "行（商品 “" + mDetailInfoCurrentRowMerchandiseName + "” ）的变幻信息？", "请确认删除", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (Result == DialogResult.Yes)
                {
                    //
                    string ErrorMessage = "";
                    //
                    ClassWaitMessage WaitMessageForm = new ClassWaitMessage("正在删除数据，请稍候......");
                    WaitMessageForm.Show();
                    //
                    if (DeleteDetail("变入", mDetailInfoCurrentRowLineNumber, ref ErrorMessage))
                    {
                        //
                        string mOldText = this.textBoxTotalTargetMoney.Text;
                        this.SetMoneyText("变入", mOldText);
                        //
                        TransformBaseInfoSaved = false;
                        WaitMessageForm.Hide();
                    }
                    else
                    {
                        WaitMessageForm.Hide();
                        MessageBox.Show(this, ErrorMessage, "删除失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    dataGridViewTarget.Focus();
                }
            }
            else
            {
                MessageBox.Show(this, "请先选择需要删除的目标变幻商品。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// 目标变幻商品重新计价
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtAdjustTargetPrice_Click(object sender, System.EventArgs e)
        {
            //
            bool isAutoAdjustPrice = true;
            // Mirror of the outgoing adjustment: incoming prices are rescaled so their total
            // matches the outgoing total O, trying the incoming money total first and then the
            // incoming quantity total. The incoming money total is recomputed from the grid as
            // price × quantity rather than parsed from its text box.
            decimal targetTotalMoney = 0;
            decimal OriginalTotalMoney = 0;
            decimal targetTotalAmount = 0;

            //

            ClassWaitMessage WaitMessageForm = new ClassWaitMessage("正在调整价格信息，请稍候......");
            WaitMessageForm.Show();
            if (textBoxTotalTargetMoney.Text.Trim() != "")
            {
                targetTotalMoney = getTotalTarget();
            }
            targetTotalAmount = getTotalTargetAmount();
            //
            if (textBoxTotalOriginalMoney.Text.Trim() != "")
            {
                OriginalTotalMoney = decimal.Parse(textBoxTotalOriginalMoney.Text.Trim().Substring(1, textBoxTotalOriginalMoney.Text.Trim().Length - 1));
            }
            //

            //为单价赋新值
            DataSet AutoAdjustResultDS = TargetDS.Copy();
            // Proportional basis: price × O / current incoming total. Example: prices 5 and 15
            // with quantities 2 and 1 give a current total 25; with O = 50 the prices become 10
            // and 30, amounts 20 and 30.
            if (targetTotalMoney != 0)
            {
                for (int i = 0; i < AutoAdjustResultDS.Tables[0].Rows.Count; i++)
                {
                    AutoAdjustResultDS.Tables[0].Rows[i]["单价"] = Math.Round(OriginalTotalMoney * decimal.Parse(AutoAdjustResultDS.Tables[0].Rows[i]["单价"].ToString()) / targetTotalMoney, 6);
                    AutoAdjustResultDS.Tables[0].Rows[i]["金额"] = Math.Round(decimal.Parse(AutoAdjustResultDS.Tables[0].Rows[i]["单价"].ToString()) * decimal.Parse(AutoAdjustResultDS.Tables[0].Rows[i]["数量"].ToString()), 6);
                }
                WaitMessageForm.Hide();
            }
            else if (targetTotalAmount != 0)
            {
                for (int i = 0; i < AutoAdjustResultDS.Tables[0].Rows.Count; i++)
                {
                    AutoAdjustResultDS.Tables[0].Rows[i]["单价"] = Math.Round(OriginalTotalMoney / targetTotalAmount, 6);
                    AutoAdjustResultDS.Tables[0].Rows[i]["金额"] = Math.Round(decimal.Parse(AutoAdjustResultDS.Tables[0].Rows[i]["单价"].ToString()) * decimal.Parse(AutoAdjustResultDS.Tables[0].Rows[i]["数量"].ToString()), 6);
                }
                WaitMessageForm.Hide();
            }
            else
            {
                isAutoAdjustPrice = false;
                WaitMessageForm.Hide();
                MessageBox.Show(this, "由于您填写的消息不完整，系统无法实现自动调价！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            if (isAutoAdjustPrice)
            {
                //更新
                string ErrorMessage = "";
                bool isChanged = false;
                ClassWaitMessage WaitMessageForm1 = new ClassWaitMessage("正在更新变幻明细信息，请稍候......");
                WaitMessageForm1.Show();
                // The incoming side is balanced against the outgoing total before the rows are
                // written to the stored detail.
                this.AdjustPrice(ref AutoAdjustResultDS, OriginalTotalMoney, ref isChanged);
                isAutoAdjustPrice = updateTransformDetail(AutoAdjustResultDS, isChanged, ref ErrorMessage);
                //

                if (isAutoAdjustPrice)
                {
                    RefreshDetail();
                    WaitMessageForm1.Hide();
                }
                else
                {
                    // If writing the adjusted rows fails, the previously shown incoming rows are
                    // written back; only a failure of that write is reported.
                    if (!updateTransformDetail(TargetDS, false, ref ErrorMessage))
                    {
                        WaitMessageForm1.Hide();
                        MessageBox.Show(this,
                            ErrorMessage + "\n" +
                            "错误代码：0710071751。自动调整变幻单明细消息出库价后更新数据失败。\n" +
                            "如果您的信息已经不完整，请联系浩莲公司的客服（QQ：100000000）！\n",
                            "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else
                    {
                        WaitMessageForm1.Hide();
                    }
                }
            }
        }
        private decimal getTotalTargetAmount()
        {
            // Sums the incoming quantity column, which is named 数量Target in this grid.
            decimal total = 0;
            for (int i = 0; i < this.dataGridViewTarget.Rows.Count; i++)
            {
                total += decimal.Parse(this.dataGridViewTarget["数量Target", i].Value.ToString());
            }
            return total;
        }
        private decimal getTotalTarget()
        {
            // Sums incoming price × quantity per row, each product rounded to 6 places.
            decimal total = 0;
            for (int i = 0; i < this.dataGridViewTarget.Rows.Count; i++)
            {
                total += Math.Round(
                    decimal.Parse(this.dataGridViewTarget["单价Target", i].Value.ToString()) *
                    decimal.Parse(this.dataGridViewTarget["数量Target", i].Value.ToString()), 6);
            }
            return total;
        }








        /// <summary>
        /// 设置总金额文本框内容
        /// </summary>
        /// <param name="TransformType"></param>
        /// <param name="moneyText"></param>
        public void SetMoneyText(string TransformType, string moneyText)
        {
            // "变出" writes the outgoing total box and any other type string writes the incoming
            // one; either write fires transformInfoChanged.
            if (TransformType.Equals("变出"))
            {
                textBoxTotalOriginalMoney.Text = moneyText;

            }
            else
            {
                textBoxTotalTargetMoney.Text = moneyText;
            }
        }


        /// <summary>
        /// 选中指定的行
        /// </summary>
        public void SelectRow(string TransformType, int Number)
        {
            // Treats Number as a 1-based grid position and selects row Number - 1 on the matching
            // side; zero or negative values select nothing.
            if (Number > 0)
            {
                if (TransformType.Equals("变出"))
                {
                    dataGridViewOriginal.CurrentCell = dataGridViewOriginal[0, Number - 1];
                }
                else
                {
                    dataGridViewTarget.CurrentCell = dataGridViewTarget[0, Number - 1];
                }
            }
        }

        /// <summary>
        /// 获取指定的行数据
        /// </summary>
        /// <param name="Number"></param>
        public void AddDS(string TransformType, int Number)
        {
            // Builds a filter such as 变幻类型='变出' and 单内序号=3 over the stored detail and appends the
            // first match to the display set for that side; with no match nothing changes.
            string expression = "变幻类型='" + TransformType + "' and 单内序号=" + Number.ToString();
            DataRow[] FoundRows;

            // Find the rows with the expression
            ClassTransformDetail DetailInfo = (ClassTransformDetail)FormMain.MerchandiseTransform.TransformDetail[OperatingTransformRow];
            FoundRows = DetailInfo.TransformDetailListDS.Tables[0].Select(expression);
            if (FoundRows.Length > 0)
            {
                DataRow Row = FoundRows[0];
                //
                if (TransformType.Equals("变出"))
                {
                    OriginalDS.Tables[0].ImportRow(Row);
                }
                else
                {
                    TargetDS.Tables[0].ImportRow(Row);
                }

                // A new line means the stored base record must be written again, and the template
                // selection no longer matches the lists.
                TransformBaseInfoSaved = false;
                this.changedTranformModel();
            }
        }

        /// <summary>
        /// 修改指定的行数据
        /// </summary>
        /// <param name="Number"></param>
        public void UpdateDS(string TransformType, int Number)
        {
            // Reloads the stored detail, rebuilds the display set for one side, resets the
            // template when the side changed, rebinds the grid and selects line Number. If the
            // load fails nothing on screen changes and no message is shown.
            string ErrorMessage = "";
            ClassTransformDetail DetailInfo = (ClassTransformDetail)FormMain.MerchandiseTransform.TransformDetail[OperatingTransformRow];
            if (DetailInfo.Load(dateTimePickerTransformDate.Value, ref ErrorMessage))
            {

                if (TransformType.Equals("变出"))
                {

                    // The old display set is copied before it is replaced so isChanged can compare
                    // the two.
                    DataSet oldDS = OriginalDS.Copy();
                    OriginalDS.Clear();
                    OriginalDS = DetailInfo.TransformDetailListDS.Clone();
                    DataRow[] Rows = DetailInfo.TransformDetailListDS.Tables[0].Select("变幻类型='变出'", "单内序号 asc");
                    for (int j = 0; j < Rows.Length; j++)
                    {
                        OriginalDS.Tables[0].ImportRow(Rows[j]);
                    }

                    //判断是否影响当前变幻模板
                    if (this.isChanged(oldDS, OriginalDS))
                    {
                        this.changedTranformModel();
                    }
                    //载入变出商品列表
                    dataGridViewOriginal.AutoGenerateColumns = false;
                    dataGridViewOriginal.DataSource = OriginalDS;
                    dataGridViewOriginal.DataMember = OriginalDS.Tables[0].TableName;
                    // Selects the given 1-based line, or the last line when Number is past the
                    // end; for example Number 5 with three rows selects the third row.
                    if (Number <= dataGridViewOriginal.RowCount)
                    {
                        dataGridViewOriginal.CurrentCell = dataGridViewOriginal[0, Number - 1];
                    }
                    else
                    {
                        if (dataGridViewOriginal.RowCount > 0)
                        {
                            dataGridViewOriginal.CurrentCell = dataGridViewOriginal[0, dataGridViewOriginal.RowCount - 1];
                        }
                    }
                }
                else
                {
                    // Same rebuild for the incoming side, filtering on 变入.
                    DataSet oldDS = TargetDS.Copy();
                    TargetDS.Clear();
                    TargetDS = DetailInfo.TransformDetailListDS.Clone();
                    DataRow[] Rows = DetailInfo.TransformDetailListDS.Tables[0].Select("变幻类型='变入'", "单内序号 asc");
                    for (int j = 0; j < Rows.Length; j++)
                    {
                        TargetDS.Tables[0].ImportRow(Rows[j]);
                    }
                    //
                    //判断是否影响当前变幻模板
                    if (this.isChanged(oldDS, TargetDS))
                    {
                        this.changedTranformModel();
                    }
                    //载入变入商品列表
                    dataGridViewTarget.AutoGenerateColumns = false;
                    dataGridViewTarget.DataSource = TargetDS;
                    dataGridViewTarget.DataMember = TargetDS.Tables[0].TableName;
                    if (Number <= dataGridViewTarget.RowCount)
                    {
                        dataGridViewTarget.CurrentCell = dataGridViewTarget[0, Number - 1];
                    }
                    else
                    {
                        if (dataGridViewTarget.RowCount > 0)
                        {
                            dataGridViewTarget.CurrentCell = dataGridViewTarget[0, dataGridViewTarget.RowCount - 1];
                        }
                    }
                }
                TransformBaseInfoSaved = false;
            }
        }
        private bool isChanged(DataSet OldDS, DataSet NewDS)
        {
            // Compares the old and new sets position by position over the old set's rows, looking
            // only at merchandise name and quantity; a change in price alone does not count as a
            // change.
            bool result = false;
            for (int i = 0; i < OldDS.Tables[0].Rows.Count; i++)
            {
                if (OldDS.Tables[0].Rows[i]["商品名称"].ToString() != NewDS.Tables[0].Rows[i]["商品名称"].ToString() ||
                    decimal.Parse(OldDS.Tables[0].Rows[i]["数量"].ToString()) != decimal.Parse(NewDS.Tables[0].Rows[i]["数量"].ToString()))
                {
                    result = true;
                    break;
                }
            }
            return result;
        }


        /// <summary>
        /// 保存变幻单基本信息
        /// </summary>
        /// <param name="ErrorMessage"></param>
        /// <returns></returns>
        private bool SaveTransformBaseInfo(ref string ErrorMessage)
        {
            // Saves the base record: syncs the staff list from the combo, forces the server date
            // when the user may not change dates, then inserts when the ID is not stored yet or
            // updates otherwise. Success clears the dirty flags and remembers the saved ID.
            bool Result = false;
            bool KeepProcess = true;

            //
            if (!FormMain.Staff.UpdateList(ref comboBoxStaff, ref ErrorMessage))
            {
                // A staff-list failure stops the save, except when the error text contains the
                // user-cancelled marker, which is cleared and the save goes on.
                if (!ErrorMessage.Contains("用户取消恢复操作"))
                {
                    ErrorMessage = ErrorMessage + "错误代码：070910031640。" + "自动维护员工信息列表失败。\n";
                    KeepProcess = false;
                }
                else
                {
                    ErrorMessage = "";
                }
            }
            //
            string TransformID = textBoxTransformID.Text;
            if (KeepProcess)
            {
                ClassWaitMessage WaitMessageForm = new ClassWaitMessage("正在保存数据，请稍候......");
                WaitMessageForm.Show();
                //


                if (!FormMain.currentStaffModifyDatePermission)
                {
                    // Without date permission the date is replaced with the server time at every
                    // save; this change fires transformInfoChanged, but the flags are reset below
                    // once the save succeeds.
                    this.dateTimePickerTransformDate.Value = FormMain.GetServerDateTime();
                }

                //
                bool FormerlyExists = TransformBaseInfoExist(TransformID, ref ErrorMessage);
                // A failed existence check leaves an error message and a false result, so neither
                // insert nor update runs.
                if (ErrorMessage == "")
                {
                    //
                    if (!FormerlyExists)
                    {
                        if (InsertTransformBaseInfo(ref ErrorMessage))
                        {
                            Result = true;
                        }
                    }
                    else
                    {
                        if (UpdateTransformBaseInfo(ref ErrorMessage))
                        {
                            Result = true;
                        }
                    }
                }
                WaitMessageForm.Hide();
            }
            //
            if (Result)
            {
                DataModified = false;
                TransformBaseInfoSaved = true;
                // Remembers which ID was written so FormClosing in new mode can delete that record
                // if the user abandons the dialog.
                SavedTransformID = TransformID;
                //
            }
            return Result;
        }

        /// <summary>
        /// 检查变幻单编号是否存在
        /// </summary>
        /// <param name="TransformID"></param>
        /// <param name="ErrorMessage"></param>
        /// <returns></returns>
        private bool TransformBaseInfoExist(string TransformID, ref string ErrorMessage)
        {
            // Delegates directly to the shared TransformIDExist; a lookup error is reported
            // through ErrorMessage, which callers must check before trusting the result.
            return FormMain.MerchandiseTransform.TransformIDExist(TransformID, ref ErrorMessage);
        }

        /// <summary>
        /// 自动为变幻单新增基本信息
        /// </summary>
        /// <param name="ErrorMessage"></param>
        /// <returns></returns>
        private bool InsertTransformBaseInfo(ref string ErrorMessage)
        {
            //
            bool Result = false;
            //
            string TransformID = textBoxTransformID.Text.Trim();
            // Placeholder warehouse text is stored as an empty string and an empty or placeholder
            // handler as " 未知经手人" (unknown handler, with a leading space) before the record is
            // added.
            DateTime TransformDate = dateTimePickerTransformDate.Value;
            string Warehouse = "";
            if (comboBoxWarehouse.Text == "" || comboBoxWarehouse.Text == "- 请输入或选择 -")
            {
                Warehouse = "";
            }
            else
            {
                Warehouse = comboBoxWarehouse.Text.Trim();
            }
            string Staff = comboBoxStaff.Text.Trim();

            if (Staff == "" || Staff == "- 请选择 -" || Staff == "- 请输入或选择 -") { Staff = " 未知经手人"; }
            string Memo = richTextBoxRemarks.Text;
            //
            if (FormMain.MerchandiseTransform.Add(TransformID, TransformDate, Warehouse, Staff, Memo, ref ErrorMessage))
            {
                // After the add the parent list gains and selects the row, and
                // OperatingTransformID and OperatingTransformRow are set; from here on the detail
                // operations have a row to work with.
                ParentWindow.AddDS(TransformID);
                ParentWindow.SelectRow(TransformID);
                OperatingTransformID = TransformID;
                OperatingTransformRow = GetRowNumber(TransformID);
                Result = true;
            }
            //
            return Result;
        }

        /// <summary>
        /// 修改变幻单基本信息
        /// </summary>
        /// <param name="ErrorMessage"></param>
        /// <returns></returns>
        private bool UpdateTransformBaseInfo(ref string ErrorMessage)
        {
            //
            bool Result = false;
            //
            string TransformID = textBoxTransformID.Text.Trim();
            // Sends both the previous and the chosen warehouse to the update. Example: the record
            // showed "A" and the user picked "B", so lastWarehouse is "A" and currentWarehouse
            // "B"; if no earlier warehouse was recorded, the current one is sent as the previous.
            DateTime TransformDate = dateTimePickerTransformDate.Value;
            string LastWarehouse = "";
            string Warehouse = "";
            if (comboBoxWarehouse.Text == "" || comboBoxWarehouse.Text == "- 请输入或选择 -")
            {
                Warehouse = "";
            }
            else
            {
                Warehouse = comboBoxWarehouse.Text.Trim();
            }
            if (lastWarehouse.Equals(""))
            {
                LastWarehouse = currentWarehouse;
            }
            else
            {
                LastWarehouse = lastWarehouse;
            }

            string Staff = comboBoxStaff.Text.Trim();
            if (Staff == "" || Staff == "- 请选择 -" || Staff == "- 请输入或选择 -") { Staff = " 未知经手人"; }
            string Memo = richTextBoxRemarks.Text;
            //
            if (FormMain.MerchandiseTransform.Update(TransformID, TransformDate, LastWarehouse, Warehouse, Staff, Memo, ref ErrorMessage))
            {
                // The ID is passed as both old and new key because it is locked once the record
                // exists.
                ParentWindow.UpdateDS(TransformID, TransformID, TransformDate, Warehouse, Staff, Memo);
                ParentWindow.SelectRow(TransformID);
                Result = true;
            }
            //
            return Result;
        }

        /// <summary>
        /// 做输入数据的初步检查
        /// </summary>
        /// <returns></returns>
        private string CheckData()
        {
            // Collects messages under a header line and returns an empty string when nothing was
            // appended. The ID must be at most 20 characters, and in new mode it must also be
            // non-empty and not already stored.
            string ErrorMessage = "";
            string OutputMessage = "请检查以下项目：\n";

            //
            string TransformID = this.textBoxTransformID.Text.Trim();
            ClassData.CheckStringLength(TransformID, 20, "变幻单编号", ref ErrorMessage);
            if (ErrorMessage == "")
            {
                // Once the first save has set OperatingTransformID, the duplicate check is
                // skipped, since the lookup would otherwise find this dialog's own record.
                if (OperatingTransformID == "")
                {
                    if (textBoxTransformID.Text != "")
                    {
                        // 判断变幻单编号是否重复
                        if (TransformIDDuplicate(textBoxTransformID.Text))
                        {
                            OutputMessage += "变幻单编号 “" + this.textBoxTransformID.Text + "” 已经存在。\n";
                        }
                    }
                    else
                    {
                        OutputMessage += "“变幻单编号”不能为空。\n";
                    }

                }
            }
            else
            {
                // A length error for the ID is moved into the output and cleared so the later
                // length checks start from an empty message.
                OutputMessage += ErrorMessage;
                ErrorMessage = "";
            }
            //

            if (comboBoxWarehouse.Text.Trim() == "" || comboBoxWarehouse.Text.Trim() == "- 请选择 -")
            {
                OutputMessage += "“店铺/仓库”不能为空。\n";
            }
            // Warehouse is limited to 100 characters, handler to 20 and remarks to 200, all
            // checked on trimmed text.
            ClassData.CheckStringLength(comboBoxWarehouse.Text.Trim(), 100, "店铺/仓库", ref ErrorMessage);
            // 
            ClassData.CheckStringLength(comboBoxStaff.Text.Trim(), 20, "经手人", ref ErrorMessage);
            //
            ClassData.CheckStringLength(richTextBoxRemarks.Text.Trim(), 200, "备注", ref ErrorMessage);
            //
            if (ErrorMessage != "")
            {
                OutputMessage += ErrorMessage;
            }
            // Only the header means every check passed, so an empty string is returned as the
            // success value.
            if (OutputMessage == "请检查以下项目：\n")
            {
                OutputMessage = "";
            }
            return OutputMessage;
        }

        /// <summary>
        /// 变幻单编号合法性检查
        /// </summary>
        /// <param name="TransformID"></param>
        /// <returns></returns>
        private bool TransformIDDuplicate(string TransformID)
        {
            string ErrorMessage = "";
            // A failed lookup is treated as not duplicate after showing the error, so CheckData
            // does not add a duplicate message in that case.
            bool IDDuplicate = FormMain.MerchandiseTransform.TransformIDExist(TransformID, ref ErrorMessage);
            if (ErrorMessage != "")
            {
                IDDuplicate = false;
                ErrorMessage = ErrorMessage + "错误代码：07101749。" + "检查变幻单编号失败。\n";
                MessageBox.Show(this, ErrorMessage, "检查变幻单编号失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            return IDDuplicate;
        }

        /// <summary>
        /// 仓库资料维护
        /// </summary>
        private void buttonManagementWarehouse_Click(object sender, EventArgs e)
        {
            // ChoosedWarehouseMode is blanked first so that a value still blank after the mode
            // dialog means nothing was chosen; otherwise the warehouse dialog opens in select
            // mode, the list reloads and the chosen warehouse is selected.
            FormMain.ChoosedWarehouseMode = "";
            WarehouseInfo.FormChooseMode FormApplyModeChoose = new WarehouseInfo.FormChooseMode();
            FormApplyModeChoose.ShowDialog(this);
            if (FormMain.ChoosedWarehouseMode != "")
            {
                WarehouseInfo.FormWarehouseInfo FormApply = new WarehouseInfo.FormWarehouseInfo(FormMain.ChoosedWarehouseMode, "选择");
                FormApply.MinimizeBox = false;
                FormApply.WindowState = FormWindowState.Normal;
                FormApply.StartPosition = FormStartPosition.CenterScreen;
                FormApply.ShowDialog(this);
                //
                LoadWarehouseList();
                ShowWarehouseInList(FormMain.ChoosedWarehouseName);
            }
        }
        /// <summary>
        /// 显示当前货位
        /// </summary>
        /// <param name="WarehouseName"></param>
        private void ShowWarehouseInList(string WarehouseName)
        {
            for (int i = 0; i < comboBoxWarehouse.Items.Count; i++)
            {
                // Case-insensitive, trimmed match; the first matching item is selected and no
                // match leaves the selection unchanged.
                if (comboBoxWarehouse.Items[i].ToString().Trim().ToUpper() == WarehouseName.Trim().ToUpper())
                {
                    comboBoxWarehouse.SelectedIndex = i;
                    return;
                }
            }
        }

        /// <summary>
        /// 员工基本信息维护
        /// </summary>
        private void buttonManagementStaff_Click(object sender, EventArgs e)
        {
            // Opens staff maintenance only when the main window's staff menu entry is enabled,
            // then reloads the list and selects the staff member chosen in that dialog.
            if (FormMain.MenuStaffInfo.Enabled)
            {
                StaffInfo.FormStaffInfo FormApply = new StaffInfo.FormStaffInfo("选择");
                FormApply.MinimizeBox = false;
                FormApply.WindowState = FormWindowState.Normal;
                FormApply.StartPosition = FormStartPosition.CenterScreen;
                FormApply.ShowDialog(this);
                //
                LoadStaffList();
                ShowStaffInList(FormMain.ChoosedStaffName);
            }
            else
            {
                MessageBox.Show(this, "您没有使用员工基本信息管理功能的权限。", "权限不足", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }
        /// <summary>
        /// 显示当前员工
        /// </summary>
        /// <param name="StaffName"></param>
        private void ShowStaffInList(string StaffName)
        {
            for (int i = 0; i < comboBoxStaff.Items.Count; i++)
            {
                // Same trimmed, case-insensitive first-match selection for the handler combo.
                if (comboBoxStaff.Items[i].ToString().Trim().ToUpper() == StaffName.Trim().ToUpper())
                {
                    comboBoxStaff.SelectedIndex = i;
                    return;
                }
            }
        }

        /// <summary>
        /// 保存并新增变幻单按钮对应动作
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtSaveNew_Click(object sender, System.EventArgs e)
        {
            //
            bool ExistError = false;
            //
            if (!TransformBaseInfoSaved)
            {
                //
                string ErrorMessage = CheckData();
                //出库总金额与入库总金额的差额不能大于0.0001
                ErrorMessage += checkMoney();
                //

                if (this.textBoxTransformAmount.Text != "")
                {
                    // Save-and-new validates and saves only when the base record is unsaved,
                    // adding checks for balanced totals, a pending set count and both sides
                    // present; a non-empty set-count box blocks saving until the count is applied.
                    ErrorMessage += "如果您输入了变幻商品的套数,请先点击“应用套数”按钮更新变幻套数！\n";
                }
                // One-sided lists are rejected, outgoing without incoming or incoming without
                // outgoing, while both lists empty passes this check.
                if (this.dataGridViewOriginal.Rows.Count > 0)
                {
                    if (this.dataGridViewTarget.Rows.Count < 1)
                    {
                        ErrorMessage += "缺少变幻后的目标商品，请输入商品变幻的目标商品！";
                    }
                }
                else if (this.dataGridViewTarget.Rows.Count > 0 && this.dataGridViewOriginal.Rows.Count < 1)
                {
                    ErrorMessage += "缺少变幻前的原商品，请输入商品变幻的原商品！";
                }
                //
                if (ErrorMessage == "")
                {
                    //
                    ClassWaitMessage WaitMessageForm = new ClassWaitMessage("正在保存数据，请稍候......");
                    WaitMessageForm.Show();
                    //
                    if (!SaveTransformBaseInfo(ref ErrorMessage))
                    {
                        WaitMessageForm.Hide();
                        //
                        ExistError = true;
                        ErrorMessage = ErrorMessage + "错误代码：0710041733。" + "保存变幻单基本信息失败！\n";
                        MessageBox.Show(this, ErrorMessage, "保存变幻单信息失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    WaitMessageForm.Hide();
                }
                else
                {
                    //
                    ExistError = true;
                    MessageBox.Show(this, ErrorMessage, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            //
            if (!ExistError)
            {
                // After a successful save or when nothing was pending, the form is reset for a new
                // document: fields cleared, new mode restored, a new ID generated, and the flags
                // reset after the text-change events fired.
                ClearInfo();
                OperatingTransformID = "";
                OperatingTransformRow = -1;
                BtNewTransformID_Click(sender, e);
                SavedTransformID = "";
                DataModified = false;
                TransformBaseInfoSaved = false;
            }
        }
        
        /// <summary>
        /// 保存并退出按钮对应动作
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtSaveClose_Click(object sender, System.EventArgs e)
        {
            //
            string ErrorMessage = CheckData();
            //出库总金额与入库总金额不能相差大于0.0001
            ErrorMessage += checkMoney();
            //
            //入口文本框中有数字时需要提醒用户点击生成变幻套数按钮生成标准变幻单
            if (this.textBoxTransformAmount.Text != "")
            {
                 // Save-and-close always validates and always saves, whatever
                 // TransformBaseInfoSaved says, using the same checks as save-and-new.
                 ErrorMessage += "如果您输入了变幻商品的套数,请先点击“应用套数”按钮更新变幻套数！\n";
            }
            if (this.dataGridViewOriginal.Rows.Count > 0)
            {
                if (this.dataGridViewTarget.Rows.Count < 1)
                {
                    ErrorMessage += "缺少变幻后的目标商品，请输入商品变幻的目标商品！";
                }
            }
            else if (this.dataGridViewTarget.Rows.Count > 0 && this.dataGridViewOriginal.Rows.Count < 1)
            {
                ErrorMessage += "缺少变幻前的原商品，请输入商品变幻的原商品！";
            }
            if (ErrorMessage == "")
            {
                if (SaveTransformBaseInfo(ref ErrorMessage))
                {
                    // AllDataSaved is raised before Close so FormClosing does not ask to discard
                    // or delete what was just saved.
                    AllDataSaved = true;
                    Close();
                }
                else
                {
                    MessageBox.Show(this, ErrorMessage + "错误代码：0710041731。" + "保存变幻单信息失败。\n", "保存变幻单信息失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            else
            {
                MessageBox.Show(this, ErrorMessage, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }


        }
        
        //出库总金额与入库总金额不能相差大于0.0001
        private string checkMoney()
        {
            //检查：变出金额与变入金额的差异不能太大
            string ErrorMessage = "";
            // Compares the two totals as strings formatted to four decimals; for example 100.00004
            // and 100 both give "100.0000" and pass, while 100.0001 and 100 differ. An empty box
            // yields an empty string, so both empty passes and one empty fails.
            string warnText = "";
            string targetText = "";
            if (this.textBoxTotalOriginalMoney.Text.Trim() != "")
            {
                decimal warn = decimal.Parse(this.textBoxTotalOriginalMoney.Text.Trim().Substring(1, this.textBoxTotalOriginalMoney.Text.Trim().Length - 1));
                warnText = warn.ToString("0.0000");
            }
            if (this.textBoxTotalTargetMoney.Text.Trim() != "")
            {
                targetText = decimal.Parse(this.textBoxTotalTargetMoney.Text.Trim().Substring(1, this.textBoxTotalTargetMoney.Text.Trim().Length - 1)).ToString("0.0000");
            }
            if (warnText != targetText)
            {
                ErrorMessage += "出库总金额与入库总金额不一致！\n请调整原商品列表中商品的出库价或\n  调整目标商品列表中商品的入库价使出库总金额等于入库总金额。";
            }
            return ErrorMessage;
        }

        /// <summary>
        /// ID of the record written by the most recent save; BtSaveNew_Click clears it, and
        /// FormClosing in new mode deletes that record when the user discards.
        /// </summary>
        private string SavedTransformID = "";
        /// <summary>
        /// 清除窗体数据框内的信息，重置窗体数据状态，准备录入新的数据
        /// </summary>
        private void ClearInfo()
        {
            // Clears the ID, totals, remarks and grid bindings for the next document; unless the
            // keep-info box is checked, the warehouse returns to index 0 and the handler to the
            // signed-in user. The text changes fire change handlers, so callers reset the flags
            // afterwards.
            textBoxTransformID.Text = "";
            textBoxTotalOriginalMoney.Text = "";
            textBoxTotalTargetMoney.Text = "";
            dataGridViewOriginal.DataSource = null;
            dataGridViewTarget.DataSource = null;
            richTextBoxRemarks.Text = "";

            //

            if (!checkBoxKeepInfo.Checked)
            {
                comboBoxWarehouse.SelectedIndex = 0;
                ClassLibraryUserInfo.ClassUserInfo CurrentStaff = new ClassLibraryUserInfo.ClassUserInfo(FormMain.SystemParameter.UserInfoString);
                comboBoxStaff.Text = CurrentStaff.StaffName;
            }
        }

        /// <summary>
        /// 窗体关闭时的处理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FormInputMerchandiseTransform_FormClosing(object sender, FormClosingEventArgs e)
        {
            // 判断基本信息和所有明细是否保存，以备选择性清理
            if (!AllDataSaved)
            {
                // Closing without a completed save: new mode offers to discard and deletes any
                // record already written; edit mode offers to discard and rebuilds the transform
                // from the backup.
                string ErrorMessage = "";
                //
                string mCheckNumber = textBoxTransformID.Text.Trim();
                if (RunningMode == "新增")
                {
                    // Asks only when something happened: a field changed, any detail line exists,
                    // or the base record was saved; closing an untouched new dialog passes
                    // silently.
                    if (DataModified || dataGridViewOriginal.RowCount + dataGridViewTarget.RowCount > 0 || TransformBaseInfoSaved)
                    {
                        if (MessageBox.Show(this, "是否真的放弃您刚才录入的所有数据？", "确认", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                        {
                            bool FormerlyExists = TransformBaseInfoExist(SavedTransformID, ref ErrorMessage);
                            if (ErrorMessage == "")
                            {
                                //
                                if (FormerlyExists)
                                {
                                    if (!ParentWindow.DeleteTransform(SavedTransformID, currentWarehouse, ref ErrorMessage))
                                    {
                                        ErrorMessage += "\n\n自动清除作废变幻单失败，建议您使用删除变幻单功能将该作废变幻单手动删除。";
                                        MessageBox.Show(this, ErrorMessage, "自动清理作废变幻单失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                        // A failed cleanup returns without setting Cancel, so the
                                        // dialog still closes and the record stays, with advice to
                                        // delete it by hand.
                                        return;
                                    }
                                }
                            }
                            else
                            {
                                //
                                ErrorMessage += "\n\n自动清除作废变幻单失败，建议您使用删除变幻单功能将该作废变幻单手动删除。";
                                MessageBox.Show(this, ErrorMessage, "自动清理作废变幻单失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                return;
                            }
                        }
                        else
                        {
                            // Answering No cancels the close and keeps the dialog open with its
                            // data.
                            e.Cancel = true;
                            return;
                        }
                    }
                }
                else
                {
                    // Edit mode asks when base fields changed or the stored detail differs from
                    // the backup.
                    if (DataModified || DetailModified())
                    {
                        if (MessageBox.Show(this, "是否真的放弃您刚才修改的所有数据？", "确认", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                        {
                            if (RestoreTransform(mCheckNumber, ref ErrorMessage))
                            {
                                ParentWindow.SelectRow(mCheckNumber);
                            }
                            else
                            {
                                MessageBox.Show(this, ErrorMessage, "恢复数据失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                // A failed restore keeps the dialog open so the user is not left
                                // without the original data.
                                e.Cancel = true;
                                return;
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
        /// 检查明细数据是否发生更改
        /// </summary>
        /// <returns></returns>
        private bool DetailModified()
        {
            // Different row counts mean modified; otherwise every cell of every row is compared by
            // its string form at the same position, so even a reordering of rows counts as a
            // change.
            bool IsModified = false;
            ClassTransformDetail currentTransformDetail = (ClassTransformDetail)FormMain.MerchandiseTransform.TransformDetail[OperatingTransformRow];
            if (BackupTransformDetailItem.RowCount == currentTransformDetail.RowCount)
            {
                for (int i = 0; i < BackupTransformDetailItem.RowCount; i++)
                {
                    for (int j = 0; j < BackupTransformDetailItem.TransformDetailListDS.Tables[0].Columns.Count; j++)
                    {
                        if (BackupTransformDetailItem.TransformDetailListDS.Tables[0].Rows[i][j].ToString() != currentTransformDetail.TransformDetailListDS.Tables[0].Rows[i][j].ToString())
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
        /// 恢复到变幻单指定状态
        /// </summary>
        private bool RestoreTransform(string TransformID, ref string ErrorMessage)
        {
            // Calls ParentWindow.DeleteTransform for the ID, and only if that succeeds re-adds
            // every backed-up detail line and then the backed-up base record, refreshing the
            // parent list. Any failed add stops the rebuild and returns false.
            bool AUTD = true;
            ClassTransformDetail currentTransformDetail = (ClassTransformDetail)FormMain.MerchandiseTransform.TransformDetail[OperatingTransformRow];
            if (ParentWindow.DeleteTransform(TransformID, currentWarehouse, ref ErrorMessage))
            {
                for (int i = 0; i < BackupTransformDetailItem.TransformDetailListDS.Tables[0].Rows.Count; i++)
                {
                    int mNumberInDocument = int.Parse(BackupTransformDetailItem.TransformDetailListDS.Tables[0].Rows[i]["单内序号"].ToString());
                    string mTransformType = BackupTransformDetailItem.TransformDetailListDS.Tables[0].Rows[i]["变幻类型"].ToString();
                    string mMerchandiseID = BackupTransformDetailItem.TransformDetailListDS.Tables[0].Rows[i]["商品内码"].ToString();
                    string mMerchandiseName = BackupTransformDetailItem.TransformDetailListDS.Tables[0].Rows[i]["商品名称"].ToString();
                    string mMerchandiseUnit = BackupTransformDetailItem.TransformDetailListDS.Tables[0].Rows[i]["计量单位"].ToString();
                    decimal mPrice = decimal.Parse(BackupTransformDetailItem.TransformDetailListDS.Tables[0].Rows[i]["单价"].ToString());
                    decimal mAmount = decimal.Parse(BackupTransformDetailItem.TransformDetailListDS.Tables[0].Rows[i]["数量"].ToString());
                    decimal mMoney = decimal.Parse(BackupTransformDetailItem.TransformDetailListDS.Tables[0].Rows[i]["金额"].ToString());
                    decimal mRPrice = decimal.Parse(BackupTransformDetailItem.TransformDetailListDS.Tables[0].Rows[i]["建议价"].ToString());
                    if (!currentTransformDetail.Add(mNumberInDocument, mTransformType, mMerchandiseID, mMerchandiseName, mMerchandiseUnit, mPrice, mAmount, mMoney, mRPrice, ref ErrorMessage))
                    {
                        AUTD = false;
                        break;
                    }
                }
                if (AUTD)
                {
                    // The base record is re-added with the backed-up ID and fields, not with what
                    // is on screen.
                    TransformID = BackupTransformID;
                    string mWarehouse = BackupWarehouse;
                    DateTime mTransformDate = BackupTransformDate;
                    string mStaff = BackupStaff;
                    string mMemo = BackupMemo;
                    if (FormMain.MerchandiseTransform.Add(TransformID, mTransformDate, mWarehouse, mStaff, mMemo, ref ErrorMessage))
                    {
                        ParentWindow.AddDS(TransformID);
                        ParentWindow.SelectRow(TransformID);
                    }
                    else
                    {
                        AUTD = false;
                    }
                }
            }
            else
            {
                // A failure in the first step leaves everything as it was and only appends a code
                // to the message.
                ErrorMessage = ErrorMessage + "错误代码：0710101132。清除临时数据失败。\n";
                AUTD = false;
            }
            return AUTD;
        }

        private void BtTransform_Click(object sender, System.EventArgs e)
        {
            //设置变幻商品数量
            decimal amount = 0;
            string text = "";
            string inforMessage = "";
            bool isOk = true;
            if (this.dataGridViewOriginal.Rows.Count < 1)
            {
                isOk = false;
                inforMessage += "缺少变幻前的原商品，请输入商品变幻的原商品！\n";
            }
            if (this.dataGridViewTarget.Rows.Count < 1)
            {
                isOk = false;
                inforMessage += "缺少变幻后的目标商品，请输入商品变幻的目标商品！\n";
            }
            //
            if (isOk)
            {
                text = this.textBoxTransformAmount.Text.Trim();
                if (!text.Equals(""))
                {
                    // The count must pass ClassData.IsValidNumber and be greater than zero; the
                    // messages say at most 6 decimals and 14 digits in all.
                    if (ClassData.IsValidNumber(text, true))
                    {
                        amount = decimal.Parse(text);
                        if (amount > 0)
                        {
                            ClassWaitMessage WaitMessageForm = new ClassWaitMessage("正在调整变幻商品的数量，请稍候......");
                            WaitMessageForm.Show();

                            // With a template selected, quantities are scaled from CurrentModelDS
                            // unless the last four characters of the combo text equal the marker
                            // string; otherwise, or with no template selected, they are scaled
                            // from the current detail.
                            if (this.comboBoxModel.Text.Trim() != "- 请选择 -" &&
                                this.comboBoxModel.Text.Trim() != "- 当前无模板 -")
                            {
                                //判断是否修改了模板
                                bool isChanged = false;
                                if (this.comboBoxModel.Text.Length >= 4)
                                {
                                    if (this.comboBoxModel.Text.Substring(this.comboBoxModel.Text.Length - 4, 4) != " 已修改")
                                    {
                                        isChanged = true;
                                    }
                                }
                                else
                                {
                                    isChanged = true;
                                }

                                //
                                if (isChanged)
                                {
                                    // Scaling from the template snapshot makes counts absolute
                                    // rather than cumulative: applying 3 sets and then 2 sets
                                    // leaves 2 sets' worth of each line, not 6.
                                    if (this.checkTranformAmount(this.CurrentModelDS, amount))
                                    {
                                        if (this.AdjustAmount(this.CurrentModelDS, amount, ref inforMessage))
                                        {
                                            WaitMessageForm.Hide();
                                            this.RefreshDetail();
                                            // The count box is emptied after success, because the
                                            // save handlers refuse to save while it still holds
                                            // text.
                                            this.textBoxTransformAmount.Text = "";
                                        }
                                        else
                                        {
                                            WaitMessageForm.Hide();
                                            MessageBox.Show(this,
                                                "错误代码：0710101344。变幻商品数量失败！\n" +
                                                inforMessage, "提示", MessageBoxButtons.OK,
                                                MessageBoxIcon.Information);
                                        }
                                    }
                                    else
                                    {
                                        WaitMessageForm.Hide();
                                        MessageBox.Show(this,
                                            "您输入的变幻套数数量过大，导致小计金额超出范围。请适当调小变幻的套数。", "提示",
                                            MessageBoxButtons.OK, MessageBoxIcon.Information);
                                    }
                                }
                                else
                                {
                                    if (this.checkTranformAmount(amount))
                                    {
                                        if (this.AdjustAmount(amount, ref inforMessage))
                                        {
                                            WaitMessageForm.Hide();
                                            this.RefreshDetail();
                                            this.textBoxTransformAmount.Text = "";
                                        }
                                        else
                                        {
                                            WaitMessageForm.Hide();
                                            MessageBox.Show(this,
                                                "错误代码：0710101344。变幻商品数量失败！\n" + inforMessage,
                                                "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                        }
                                    }
                                    else
                                    {
                                        WaitMessageForm.Hide();
                                        MessageBox.Show(this,
                                            "您输入的变幻套数数量过大，导致小计金额超出范围。请适当调小变幻的套数。", "提示",
                                            MessageBoxButtons.OK, MessageBoxIcon.Information);
                                    }
                                }
                            }
                            else
                            {
                                if (checkTranformAmount(amount))
                                {
                                    if (AdjustAmount(amount, ref inforMessage))
                                    {
                                        WaitMessageForm.Hide();
                                        RefreshDetail();
                                        textBoxTransformAmount.Text = "";
                                    }
                                    else
                                    {
                                        WaitMessageForm.Hide();
                                        MessageBox.Show(this,
                                            "错误代码：0710101344。变幻商品数量失败！\n" + inforMessage, "提示",
                                            MessageBoxButtons.OK, MessageBoxIcon.Information);
                                    }
                                }
                                else
                                {
                                    WaitMessageForm.Hide();
                                    MessageBox.Show(this, "您输入的变幻套数数量过大，导致小计金额超出范围。请适当调小变幻的套数。",
                                        "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);

                                }
                            }



                            //

                        }
                        else
                        {
                            MessageBox.Show(this,
                                "您输入的变幻套数不是合法的数字。必须为大于0的数字且小数点后最多支持6位，总位数不大于14位", "提示",
                                MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                    }
                    else
                    {
                        MessageBox.Show(this, "您输入的变幻套数不是合法的数字。必须为大于0的数字且小数点后最多支持6位，总位数不大于14位",
                            "提示",
                            MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
                else
                {
                    MessageBox.Show(this, "请输入变幻套数。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            else
            {
                MessageBox.Show(this, inforMessage, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// 检查变幻套数是否会导致金额越界
        /// </summary>
        /// <param name="Amount"></param>
        /// <returns></returns>
        private bool checkTranformAmount(decimal Amount)
        {
            // Checks that quantity × count × price, rounded to 6 places, stays a valid number for
            // every stored detail line; an arithmetic exception such as a decimal overflow is
            // caught and also returns false.
            bool isOk = true;
            decimal temp = 0;
            ClassTransformDetail currentTransformDetail = (ClassTransformDetail)FormMain.MerchandiseTransform.TransformDetail[OperatingTransformRow];
            for (int i = 0; i < currentTransformDetail.TransformDetailListDS.Tables[0].Rows.Count; i++)
            {
                try
                {
                    temp = Math.Round(
                        decimal.Parse(currentTransformDetail.TransformDetailListDS.Tables[0].Rows[i]["数量"].ToString()) *
                        Amount *
                        decimal.Parse(currentTransformDetail.TransformDetailListDS.Tables[0].Rows[i]["单价"].ToString()),
                        6);
                    if (!ClassData.IsValidNumber(temp.ToString()))
                    {
                        isOk = false;
                        break;
                    }
                }
                catch
                {
                    isOk = false;
                    break;
                }
            }
            return isOk;
        }
        private bool checkTranformAmount(DataSet tempDS, decimal Amount)
        {
            // Same overflow check over the rows of a given set, used when scaling from the
            // template snapshot.
            bool isOk = true;
            decimal temp = 0;
            for (int i = 0; i < tempDS.Tables[0].Rows.Count; i++)
            {
                try
                {
                    temp = Math.Round(
                        decimal.Parse(tempDS.Tables[0].Rows[i]["数量"].ToString()) *
                        Amount *
                        decimal.Parse(tempDS.Tables[0].Rows[i]["单价"].ToString()),
                        6);
                    if (!ClassData.IsValidNumber(temp.ToString()))
                    {
                        isOk = false;
                        break;
                    }
                }
                catch
                {
                    isOk = false;
                    break;
                }
            }
            return isOk;
        }


        /// <summary>
        /// 更改变幻商品的数量（按倍数）
        /// </summary>
        /// <param name="Amount"></param>
        /// <returns></returns>
        private bool AdjustAmount(decimal Amount, ref string ErrorMessage)
        {
            // Multiplies every stored line's quantity by Amount (6 decimals) and recomputes amount
            // = price × new quantity; for example quantity 2, price 3.5 and Amount 3 give quantity
            // 6 and amount 21. On a write failure the backup rows are written back.
            bool Result = true;
            ClassTransformDetail currentTransformDetail = (ClassTransformDetail)FormMain.MerchandiseTransform.TransformDetail[OperatingTransformRow];
            DataSet BackupDS = currentTransformDetail.TransformDetailListDS.Copy();
            DataSet AdjustDS = currentTransformDetail.TransformDetailListDS.Copy();
            //
            for (int i = 0; i < AdjustDS.Tables[0].Rows.Count; i++)
            {
                AdjustDS.Tables[0].Rows[i]["数量"] = Math.Round(decimal.Parse(AdjustDS.Tables[0].Rows[i]["数量"].ToString()) * Amount, 6);
                AdjustDS.Tables[0].Rows[i]["金额"] = Math.Round(decimal.Parse(AdjustDS.Tables[0].Rows[i]["单价"].ToString()) * decimal.Parse(AdjustDS.Tables[0].Rows[i]["数量"].ToString()), 6);
            }
            //

            if (!updateTransformDetail(AdjustDS, false, ref ErrorMessage))
            {
                Result = false;
                //恢复原来的数据
                if (!updateTransformDetail(BackupDS, false, ref ErrorMessage))
                {
                    // This text is added only when the restoring write also fails, so the caller
                    // can tell a clean rollback from a partial one.
                    ErrorMessage += "错误代码：0710101412。更新变幻套数失败后恢复原有数据失败！";
                }
            }
            return Result;
        }
        private bool AdjustAmount(DataSet ModelDS, decimal Amount, ref string ErrorMessage)
        {
            // Same scaling, but starting from the given template rows instead of the stored
            // detail, with the stored detail kept as the rollback copy.
            bool Result = true;
            ClassTransformDetail currentTransformDetail = (ClassTransformDetail)FormMain.MerchandiseTransform.TransformDetail[OperatingTransformRow];
            DataSet BackupDS = currentTransformDetail.TransformDetailListDS.Copy();
            DataSet AdjustDS = ModelDS.Copy();
            //
            for (int i = 0; i < AdjustDS.Tables[0].Rows.Count; i++)
            {
                AdjustDS.Tables[0].Rows[i]["数量"] = Math.Round(decimal.Parse(AdjustDS.Tables[0].Rows[i]["数量"].ToString()) * Amount, 6);
                AdjustDS.Tables[0].Rows[i]["金额"] = Math.Round(decimal.Parse(AdjustDS.Tables[0].Rows[i]["单价"].ToString()) * decimal.Parse(AdjustDS.Tables[0].Rows[i]["数量"].ToString()), 6);
            }
            //

            if (!updateTransformDetail(AdjustDS, false, ref ErrorMessage))
            {
                Result = false;
                //恢复原来的数据
                if (!updateTransformDetail(BackupDS, false, ref ErrorMessage))
                {
                    ErrorMessage += "错误代码：0710101412。更新变幻套数失败后恢复原有数据失败！";
                }
            }
            return Result;
        }

        /// <summary>
        /// 保存模板
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtSaveModel_Click(object sender, System.EventArgs e)
        {
            // Saving a template needs balanced totals and both sides present; afterwards the
            // template list reloads with isUserOperate lowered so the reselection of index 0 does
            // not apply anything.
            string ErrorMessage = this.checkMoney();
            if (this.dataGridViewOriginal.Rows.Count + this.dataGridViewTarget.Rows.Count <= 0)
            {
                ErrorMessage += "没有变幻商品，空模板不予保存。";
            }
            if (this.dataGridViewOriginal.Rows.Count > 0)
            {
                if (this.dataGridViewTarget.Rows.Count < 1)
                {
                    ErrorMessage += "缺少变幻后的目标商品。";
                }
            }
            else if (this.dataGridViewTarget.Rows.Count > 0 && this.dataGridViewOriginal.Rows.Count < 1)
            {
                ErrorMessage += "缺少变幻前的原商品。";
            }
            if (ErrorMessage == "")
            {
                ClassWaitMessage WaitMessageForm = new ClassWaitMessage("正在保存模板信息,请稍等..........");
                WaitMessageForm.Show();

                if (SaveTransformAsModel(ref ErrorMessage))
                {
                    this.isUserOperate = false;
                    LoadTranformModelList();
                    this.isUserOperate = true;
                    WaitMessageForm.Hide();
                }
                else
                {
                    WaitMessageForm.Hide();
                    MessageBox.Show(this, ErrorMessage + "错误代码：0710101644。保存模板信息失败。\n", "保存变幻单信息失败", MessageBoxButtons.OK, MessageBoxIcon.Information);

                }
            }
            else
            {
                MessageBox.Show(this, ErrorMessage, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }


        }
        //
        private bool SaveTransformAsModel(ref string ErrorMessage)
        {
            // The FormModel dialog supplies the template name through SaveModelName; a name still
            // blank afterwards means the dialog was left without one and counts as success with
            // nothing saved. The template is built by AddModel from the stored transform
            // OperatingTransformID, not from the grid contents.
            bool Result = false;
            this.SaveModelName = "";
            FormModel FormInputTransformDetailInfo = new FormModel(this, this.comboBoxModel.Text.Trim());
            FormInputTransformDetailInfo.ShowDialog(this);

            string memo = "说明，由变幻单" + this.OperatingTransformID + "的明细信息自动生成";
            if (this.SaveModelName != "")
            {
                if (FormMain.MerchandiseTransform.AddModel(this.OperatingTransformID, this.SaveModelName, memo, ref ErrorMessage))
                {
                    //

                    Result = true;
                }
                else
                {
                    ErrorMessage = ErrorMessage + "错误代码：0710102225，保存模板失败。";
                }
            }
            else
            {
                Result = true;
            }
            return Result;

        }

        /// <summary>
        /// 删除模板
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtDeleteModel_Click(object sender, System.EventArgs e)
        {
            //删除模板
            string modelName = this.comboBoxModel.Text;
            // The untrimmed combo text is compared with the padded placeholder strings; the
            // placeholder, the no-template entry and the empty template cannot be deleted, and a
            // real template is deleted only after confirmation, followed by a list reload.
            if (modelName != " - 请选择 - ")
            {
                if (!modelName.Equals(" - 当前无模板 - "))
                {
                    if (!modelName.Equals(" - 空模板 - "))
                    {
                        if (MessageBox.Show(this, "您确是要删除模板" + modelName + "吗？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Information) == DialogResult.Yes)
                        {
                            string ErrorMessage = "";
                            if (FormMain.MerchandiseTransform.DeleteModel(modelName, ref ErrorMessage))
                            {
                                this.LoadTranformModelList();
                            }
                            else
                            {
                                MessageBox.Show(this,
                                    "错误代码：0710102352。删除模板信息失败。\n" + ErrorMessage, "提示", MessageBoxButtons.OK,
                                    MessageBoxIcon.Information);
                            }
                        }
                    }
                    else
                    {
                        MessageBox.Show(this, "系统保留模板，不允许删除。\n", "提示", MessageBoxButtons.OK,
                                    MessageBoxIcon.Information);
                    }
                }
            }
            else
            {
                MessageBox.Show(this, "请先选择要删除的模板。\n", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// 选择模板事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void comboBoxModel_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            //选择默认模板
            bool warnBegin = false;
            bool ErrorExists = false;
            bool haveEditTemp = false;
            // Handles a user choosing a template: placeholders disable the set count, re-choosing
            // the current template enables it, and a different one replaces the detail after
            // confirmation. The flag is lowered for the whole body so its own selection changes do
            // not re-enter.
            string modelName = this.comboBoxModel.Text.Trim();
            //20120301防止程序对值的操作被当成用户对模板值的操作
            if (this.isUserOperate)
            {
                this.isUserOperate = false;
                //
                if (!modelName.Equals("- 请选择 -") && !modelName.Equals("- 当前无模板 -"))
                {
                    //如果更改了模板选项，则给出提示
                    if (!modelName.Equals(this.currentModelName))
                    {
                        // A real template replaces both lists and the empty template clears them;
                        // either way a confirmation is needed only when some line already exists.
                        if (!modelName.Equals("- 空模板 -"))
                        {
                            if (dataGridViewOriginal.Rows.Count + dataGridViewTarget.Rows.Count > 0)
                            {
                                if (MessageBox.Show(this,
                                    "如果您选择了模板信息，当前变幻的原商品列表和目标商品列表中的信息将被模板中的商品替换，是否继续？",
                                    "提示",
                                    MessageBoxButtons.YesNo,
                                    MessageBoxIcon.Information) == DialogResult.Yes)
                                {
                                    warnBegin = true;
                                }
                            }
                            else
                            {
                                warnBegin = true;
                            }
                        }
                        else
                        {
                            if (dataGridViewOriginal.Rows.Count + dataGridViewTarget.Rows.Count > 0)
                            {
                                if (MessageBox.Show(this,
                                    "当前变幻的原商品列表和目标商品列表中的信息将被清除，是否继续？",
                                    "提示",
                                    MessageBoxButtons.YesNo,
                                    MessageBoxIcon.Information) == DialogResult.Yes)
                                {
                                    warnBegin = true;
                                    // haveEditTemp marks the empty-template choice, which later
                                    // leaves no current template and keeps set-count entry
                                    // disabled.
                                    haveEditTemp = true;
                                    textBoxTransformAmount.Enabled = false;
                                    this.BtTransform.Enabled = false;
                                }
                            }
                            else
                            {
                                warnBegin = true;
                                haveEditTemp = true;
                                textBoxTransformAmount.Enabled = false;
                                this.BtTransform.Enabled = false;
                            }

                        }
                        //
                        if (warnBegin)
                        {
                            //变幻套数信息可输入
                            this.textBoxTransformAmount.Enabled = true;
                            this.BtTransform.Enabled = true;

                            //
                            string ErrorMessage = CheckData();
                            if (ErrorMessage.Equals(""))
                            {
                                ErrorMessage = CheckData();
                                if (ErrorMessage == "")
                                {
                                    ClassWaitMessage WaitMessageForm = new ClassWaitMessage("正在保存数据，请稍候......");
                                    WaitMessageForm.Show();
                                    // Applying a template needs a stored base record, so it is
                                    // validated and saved first; a failed save stops the template
                                    // from being applied.
                                    if (!SaveTransformBaseInfo(ref ErrorMessage))
                                    {
                                        WaitMessageForm.Hide();
                                        //
                                        ErrorExists = true;
                                        ErrorMessage = ErrorMessage + "错误代码：0710041733。" + "保存变幻单基本信息失败！\n";
                                        MessageBox.Show(this, ErrorMessage, "保存变幻单信息失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                    }
                                    WaitMessageForm.Hide();
                                }
                                else
                                {
                                    //
                                    ErrorExists = true;
                                    MessageBox.Show(this, ErrorMessage + "错误代码：0710101819。" + "保存变幻单基本信息失败", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                }
                                if (!ErrorExists)
                                {
                                    //
                                    ClassWaitMessage WaitMessageForm = new ClassWaitMessage("正在依据模板生成变幻单的详细信息，请稍候......");
                                    WaitMessageForm.Show();
                                    // ConvertWithModel fills the stored detail of this transform
                                    // from the template using the current warehouse; after that
                                    // the detail object is reloaded and a snapshot is kept for
                                    // set-count scaling.
                                    if (FormMain.MerchandiseTransform.ConvertWithModel(this.OperatingTransformID, modelName, this.currentWarehouse, ref ErrorMessage))
                                    {
                                        if (!haveEditTemp)
                                        {
                                            this.currentModelName = modelName;
                                        }
                                        else
                                        {
                                            this.currentModelName = "";
                                            textBoxTransformAmount.Enabled = false;
                                            this.BtTransform.Enabled = false;
                                        }

                                        ClassTransformDetail currentTransformDetail = (ClassTransformDetail)FormMain.MerchandiseTransform.TransformDetail[OperatingTransformRow];
                                        // Loaded is cleared right before RefreshDetail because the
                                        // stored detail has just been replaced;
                                        // BtRefreshREFPrice_Click does the same.
                                        currentTransformDetail.Loaded = false;
                                        this.RefreshDetail();
                                        this.CurrentModelDS = currentTransformDetail.TransformDetailListDS.Copy();
                                        WaitMessageForm.Hide();
                                    }
                                    else
                                    {
                                        WaitMessageForm.Hide();
                                        MessageBox.Show(this, ErrorMessage, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                    }
                                }
                            }
                            else
                            {
                                //
                                comboBoxModel.SelectedIndex = 0;
                                // Failed validation puts the combo back on the placeholder and
                                // disables set-count entry, since no template was applied.
                                this.textBoxTransformAmount.Enabled = false;
                                this.BtTransform.Enabled = false;
                                comboBoxWarehouse.Focus();
                                MessageBox.Show(this, ErrorMessage, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            }
                        }
                        else
                        {
                            if (!modelName.Equals("") && !modelName.Equals("- 请选择 -") && !modelName.Equals("- 当前无模板 -") && !modelName.Equals("- 空模板 -"))
                            {
                                // When the user declines, the selection goes back to the
                                // previously applied template, or to the placeholder when the
                                // choice was a placeholder or the empty template.
                                comboBoxModel.SelectedItem = this.currentModelName;
                            }
                            else
                            {
                                comboBoxModel.SelectedIndex = 0;
                                this.textBoxTransformAmount.Enabled = false;
                                this.BtTransform.Enabled = false;
                            }

                        }
                    }
                    else
                    {
                        this.textBoxTransformAmount.Enabled = true;
                        this.BtTransform.Enabled = true;
                    }
                }
                else
                {
                    this.textBoxTransformAmount.Enabled = false;
                    this.BtTransform.Enabled = false;
                }
                //
                this.isUserOperate = true;
            }
        }

        /// <summary>
        /// 检查变幻单编号是否重复按钮鼠标按到按钮上时显示提示信息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtCheckTransformIDDup_MouseHover(object sender, System.EventArgs e)
        {
            // Places the shortcut tip 20 pixels right of and below the last pointer position
            // recorded by the button's MouseMove handler.
            this.labelKeyTip.Left = this.MouseX + 20;
            this.labelKeyTip.Top = this.MouseY + 20;
            this.labelKeyTip.Text = "Alt+V";
            this.labelKeyTip.Show();
        }
        private void BtCheckTransformIDDup_MouseLeave(object sender, System.EventArgs e)
        {
            this.labelKeyTip.Hide();
        }
        private void BtCheckTransformIDDup_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // Converts the pointer position from button coordinates to form coordinates by adding
            // the button's Left and Top and its group box's Top.
            this.MouseX = e.X + this.BtCheckTransformIDDup.Left;
            this.MouseY = e.Y + this.BtCheckTransformIDDup.Top + this.groupBoxBaseInfo.Top;
        }

        /// <summary>
        /// 自动生成变幻单编号按钮鼠标按到按钮上时显示提示信息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtNewTransformID_MouseHover(object sender, System.EventArgs e)
        {
            this.labelKeyTip.Left = this.MouseX + 20;
            this.labelKeyTip.Top = this.MouseY + 20;
            this.labelKeyTip.Text = "Alt+A";
            this.labelKeyTip.Show();
        }
        private void BtNewTransformID_MouseLeave(object sender, System.EventArgs e)
        {
            this.labelKeyTip.Hide();
        }
        private void BtNewTransformID_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            this.MouseX = e.X + this.BtNewTransformID.Left;
            this.MouseY = e.Y + this.BtNewTransformID.Top + this.groupBoxBaseInfo.Top;
        }


        /// <summary>
        /// 保存模板按钮鼠标按到按钮上时显示提示信息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtSaveModel_MouseHover(object sender, System.EventArgs e)
        {
            this.labelKeyTip.Left = this.MouseX + 20;
            this.labelKeyTip.Top = this.MouseY + 20;
            this.labelKeyTip.Text = "Alt+E";
            this.labelKeyTip.Show();
        }
        private void BtSaveModel_MouseLeave(object sender, System.EventArgs e)
        {
            this.labelKeyTip.Hide();
        }
        private void BtSaveModel_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            this.MouseX = e.X + this.BtSaveModel.Left;
            this.MouseY = e.Y + this.BtSaveModel.Top + this.groupBoxModel.Top;
        }
        /// <summary>
        /// 删除模板按钮鼠标按到按钮上时显示提示信息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtDeleteModel_MouseHover(object sender, System.EventArgs e)
        {
            this.labelKeyTip.Left = this.MouseX + 20;
            this.labelKeyTip.Top = this.MouseY + 20;
            this.labelKeyTip.Text = "Alt+Y";
            this.labelKeyTip.Show();
        }
        private void BtDeleteModel_MouseLeave(object sender, System.EventArgs e)
        {
            this.labelKeyTip.Hide();
        }
        private void BtDeleteModel_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            this.MouseX = e.X + this.BtDeleteModel.Left;
            this.MouseY = e.Y + this.BtDeleteModel.Top + this.groupBoxModel.Top;
        }
        /// <summary>
        /// 应用套数按钮鼠标按到按钮上时显示提示信息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtTransform_MouseHover(object sender, System.EventArgs e)
        {
            // Buttons in the right-hand column place the tip 20 pixels left of the pointer instead
            // of right.
            this.labelKeyTip.Left = this.MouseX - 20;
            this.labelKeyTip.Top = this.MouseY + 20;
            this.labelKeyTip.Text = "Alt+B";
            this.labelKeyTip.Show();
        }
        private void BtTransform_MouseLeave(object sender, System.EventArgs e)
        {
            this.labelKeyTip.Hide();
        }
        private void BtTransform_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            this.MouseX = e.X + this.BtTransform.Left;
            this.MouseY = e.Y + this.BtTransform.Top + this.groupBoxModel.Top;
        }


        /// <summary>
        /// 新增原商品按钮鼠标按到按钮上时显示提示信息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtNewOriginal_MouseHover(object sender, System.EventArgs e)
        {
            this.labelKeyTip.Left = this.MouseX - 20;
            this.labelKeyTip.Top = this.MouseY + 20;
            this.labelKeyTip.Text = "Alt+N";
            this.labelKeyTip.Show();
        }
        private void BtNewOriginal_MouseLeave(object sender, System.EventArgs e)
        {
            this.labelKeyTip.Hide();
        }
        private void BtNewOriginal_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            this.MouseX = e.X + this.BtNewOriginal.Left;
            this.MouseY = e.Y + this.BtNewOriginal.Top + this.groupBoxOriginalDetail.Top;
        }
        /// <summary>
        /// 修改原商品按钮鼠标按到按钮上时显示提示信息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtModifyOriginal_MouseHover(object sender, System.EventArgs e)
        {
            this.labelKeyTip.Left = this.MouseX - 20;
            this.labelKeyTip.Top = this.MouseY + 20;
            this.labelKeyTip.Text = "Alt+M";
            this.labelKeyTip.Show();
        }
        private void BtModifyOriginal_MouseLeave(object sender, System.EventArgs e)
        {
            this.labelKeyTip.Hide();
        }
        private void BtModifyOriginal_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            this.MouseX = e.X + this.BtModifyOriginal.Left;
            this.MouseY = e.Y + this.BtModifyOriginal.Top + this.groupBoxOriginalDetail.Top;
        }
        /// <summary>
        /// 删除原商品按钮鼠标按到按钮上时显示提示信息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtDeleteOriginal_MouseHover(object sender, System.EventArgs e)
        {
            this.labelKeyTip.Left = this.MouseX - 20;
            this.labelKeyTip.Top = this.MouseY + 20;
            this.labelKeyTip.Text = "Alt+D";
            this.labelKeyTip.Show();
        }
        private void BtDeleteOriginal_MouseLeave(object sender, System.EventArgs e)
        {
            this.labelKeyTip.Hide();
        }
        private void BtDeleteOriginal_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            this.MouseX = e.X + this.BtDeleteOriginal.Left;
            this.MouseY = e.Y + this.BtDeleteOriginal.Top + this.groupBoxOriginalDetail.Top;
        }
        /// <summary>
        /// 调整变出商品价格按钮鼠标按到按钮上时显示提示信息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtAdjustOriginalPrice_MouseHover(object sender, System.EventArgs e)
        {
            this.labelKeyTip.Left = this.MouseX + 20;
            this.labelKeyTip.Top = this.MouseY + 20;
            this.labelKeyTip.Text = "Alt+U";
            this.labelKeyTip.Show();
        }
        private void BtAdjustOriginalPrice_MouseLeave(object sender, System.EventArgs e)
        {
            this.labelKeyTip.Hide();
        }
        private void BtAdjustOriginalPrice_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            this.MouseX = e.X + this.BtAdjustOriginalPrice.Left;
            this.MouseY = e.Y + this.BtAdjustOriginalPrice.Top + this.groupBoxOriginalDetail.Top;
        }
        /// <summary>
        /// 调整建议出库价按钮鼠标按到按钮上时显示提示信息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtRefreshREFPrice_MouseHover(object sender, System.EventArgs e)
        {
            this.labelKeyTip.Left = this.MouseX + 20;
            this.labelKeyTip.Top = this.MouseY + 20;
            this.labelKeyTip.Text = "Alt+R";
            this.labelKeyTip.Show();
        }
        private void BtRefreshREFPrice_MouseLeave(object sender, System.EventArgs e)
        {
            this.labelKeyTip.Hide();
        }
        private void BtRefreshREFPrice_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            this.MouseX = e.X + this.BtRefreshREFPrice.Left;
            this.MouseY = e.Y + this.BtAdjustOriginalPrice.Top + this.groupBoxOriginalDetail.Top;
        }

        /// <summary>
        /// 新增目标商品按钮鼠标按到按钮上时显示提示信息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtNewTarget_MouseHover(object sender, System.EventArgs e)
        {
            this.labelKeyTip.Left = this.MouseX - 20;
            this.labelKeyTip.Top = this.MouseY + 20;
            this.labelKeyTip.Text = "Alt+Z";
            this.labelKeyTip.Show();
        }
        private void BtNewTarget_MouseLeave(object sender, System.EventArgs e)
        {
            this.labelKeyTip.Hide();
        }
        private void BtNewTarget_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            this.MouseX = e.X + this.BtNewTarget.Left;
            this.MouseY = e.Y + this.BtNewTarget.Top + this.groupBoxTagetDetail.Top;
        }
        /// <summary>
        /// 修改目标商品按钮鼠标按到按钮上时显示提示信息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtModifyTarget_MouseHover(object sender, System.EventArgs e)
        {
            this.labelKeyTip.Left = this.MouseX - 20;
            this.labelKeyTip.Top = this.MouseY + 20;
            this.labelKeyTip.Text = "Alt+J";
            this.labelKeyTip.Show();
        }
        private void BtModifyTarget_MouseLeave(object sender, System.EventArgs e)
        {
            this.labelKeyTip.Hide();
        }
        private void BtModifyTarget_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            this.MouseX = e.X + this.BtModifyTarget.Left;
            this.MouseY = e.Y + this.BtModifyTarget.Top + this.groupBoxTagetDetail.Top;
        }
        /// <summary>
        /// 删除目标商品按钮鼠标按到按钮上时显示提示信息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtDeleteTarget_MouseHover(object sender, System.EventArgs e)
        {
            this.labelKeyTip.Left = this.MouseX - 20;
            this.labelKeyTip.Top = this.MouseY + 20;
            this.labelKeyTip.Text = "Alt+G";
            this.labelKeyTip.Show();
        }
        private void BtDeleteTarget_MouseLeave(object sender, System.EventArgs e)
        {
            this.labelKeyTip.Hide();
        }
        private void BtDeleteTarget_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            this.MouseX = e.X + this.BtDeleteTarget.Left;
            this.MouseY = e.Y + this.BtDeleteTarget.Top + this.groupBoxTagetDetail.Top;
        }
        /// <summary>
        /// 调整入库商品价格按钮鼠标按到按钮上时显示提示信息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtAdjustTargetPrice_MouseHover(object sender, System.EventArgs e)
        {
            this.labelKeyTip.Left = this.MouseX + 20;
            this.labelKeyTip.Top = this.MouseY + 20;
            this.labelKeyTip.Text = "Alt+T";
            this.labelKeyTip.Show();
        }
        private void BtAdjustTargetPrice_MouseLeave(object sender, System.EventArgs e)
        {
            this.labelKeyTip.Hide();
        }
        private void BtAdjustTargetPrice_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            this.MouseX = e.X + this.BtAdjustTargetPrice.Left;
            this.MouseY = e.Y + this.BtAdjustTargetPrice.Top + this.groupBoxTagetDetail.Top;
        }
        /// <summary>
        /// 清空变幻商品列表按钮鼠标按到按钮上时显示提示信息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtClearTranformList_MouseHover(object sender, System.EventArgs e)
        {
            this.labelKeyTip.Left = this.MouseX + 20;
            this.labelKeyTip.Top = this.MouseY + 20;
            this.labelKeyTip.Text = "Alt+X";
            this.labelKeyTip.Show();
        }
        private void BtClearTranformList_MouseLeave(object sender, System.EventArgs e)
        {
            this.labelKeyTip.Hide();
        }
        private void BtClearTranformList_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            this.MouseX = e.X + this.BtClearTranformList.Left;
            this.MouseY = e.Y + this.BtClearTranformList.Top + this.groupBoxTagetDetail.Top;
        }

        /// <summary>
        /// 打印提示
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtPrint_MouseHover(object sender, System.EventArgs e)
        {
            // The bottom-row buttons sit directly on the form, so their MouseMove adds no group
            // box offset and the tip is placed 25 pixels above the pointer.
            this.labelKeyTip.Left = this.MouseX - 20;
            this.labelKeyTip.Top = this.MouseY - 25;
            this.labelKeyTip.Text = "Alt+P";
            this.labelKeyTip.Show();
        }
        /// <summary>
        /// 新增变幻单保留基本资料信息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void checkBoxKeepInfo_MouseHover(object sender, System.EventArgs e)
        {
            this.labelKeyTip.Left = this.MouseX + 20;
            this.labelKeyTip.Top = this.MouseY + 20;
            this.labelKeyTip.Text = "Alt+K";
            this.labelKeyTip.Show();
        }
        private void checkBoxKeepInfo_MouseLeave(object sender, System.EventArgs e)
        {
            this.labelKeyTip.Hide();
        }
        private void checkBoxKeepInfo_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // The keep-info check box is also placed directly on the form, so only its own Left
            // and Top are added.
            this.MouseX = e.X + this.checkBoxKeepInfo.Left;
            this.MouseY = e.Y + this.checkBoxKeepInfo.Top;
        }
        /// <summary>
        /// 打印提示
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtPrint_MouseLeave(object sender, System.EventArgs e)
        {
            this.labelKeyTip.Hide();
        }
        private void BtPrint_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            this.MouseX = e.X + this.BtPrint.Left;
            this.MouseY = e.Y + this.BtPrint.Top;
        }
        /// <summary>
        /// 打印预览提示
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtPrintPreview_MouseHover(object sender, System.EventArgs e)
        {
            this.labelKeyTip.Left = this.MouseX - 20;
            this.labelKeyTip.Top = this.MouseY - 25;
            this.labelKeyTip.Text = "Alt+W";
            this.labelKeyTip.Show();
        }
        private void BtPrintPreview_MouseLeave(object sender, System.EventArgs e)
        {
            this.labelKeyTip.Hide();
        }
        private void BtPrintPreview_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            this.MouseX = e.X + this.BtPrintPreview.Left;
            this.MouseY = e.Y + this.BtPrintPreview.Top;
        }


        /// <summary>
        /// 保存并新增变幻单提示
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtSaveNew_MouseHover(object sender, System.EventArgs e)
        {
            this.labelKeyTip.Left = this.MouseX - 20;
            this.labelKeyTip.Top = this.MouseY - 25;
            this.labelKeyTip.Text = "Alt+S";
            this.labelKeyTip.Show();
        }
        private void BtSaveNew_MouseLeave(object sender, System.EventArgs e)
        {
            this.labelKeyTip.Hide();
        }
        private void BtSaveNew_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            this.MouseX = e.X + this.BtSaveNew.Left;
            this.MouseY = e.Y + this.BtSaveNew.Top;
        }
        /// <summary>
        /// 保存并退出提示
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtSaveClose_MouseHover(object sender, System.EventArgs e)
        {
            this.labelKeyTip.Left = this.MouseX - 20;
            this.labelKeyTip.Top = this.MouseY - 25;
            this.labelKeyTip.Text = "Alt+Q";
            this.labelKeyTip.Show();
        }
        private void BtSaveClose_MouseLeave(object sender, System.EventArgs e)
        {
            this.labelKeyTip.Hide();
        }
        private void BtSaveClose_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            this.MouseX = e.X + this.BtSaveClose.Left;
            this.MouseY = e.Y + this.BtSaveClose.Top;
        }
        /// <summary>
        /// 取消提示
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtCancel_MouseHover(object sender, System.EventArgs e)
        {
            this.labelKeyTip.Left = this.MouseX - 20;
            this.labelKeyTip.Top = this.MouseY - 25;
            this.labelKeyTip.Text = "Alt+C";
            this.labelKeyTip.Show();
        }
        private void BtCancel_MouseLeave(object sender, System.EventArgs e)
        {
            this.labelKeyTip.Hide();
        }
        private void BtCancel_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            this.MouseX = e.X + this.BtCancel.Left;
            this.MouseY = e.Y + this.BtCancel.Top;
        }
        /// <summary>
        /// 店铺/仓库更改时的处理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void comboBoxWarehouse_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Shifts the previous selection into lastWarehouse and stores the new trimmed text, or
            // an empty string for the placeholder; any change marks the base record unsaved.
            DataModified = true;
            TransformBaseInfoSaved = false;
            if (!comboBoxWarehouse.Text.Equals("- 请选择 -"))
            {
                lastWarehouse = currentWarehouse;
                currentWarehouse = comboBoxWarehouse.Text.Trim();
            }
            else
            {
                lastWarehouse = currentWarehouse;
                currentWarehouse = "";
            }

            //
            if (comboBoxWarehouse.Text != this.REFPRiceWarehouse && this.dataGridViewOriginal.Rows.Count > 0)
            {
                showInfoMessage("由于您更改了变幻单的涉及的仓库，原商品的建议出库价有变动，是否立刻更新原商品的建议价？");
            }
        }

        /// <summary>
        /// 打印预览、打印时所需的代码
        /// </summary>
        private void buttonPrintPreview_Click(object sender, System.EventArgs e)
        {
            // Preview requires valid base fields and balanced totals, then builds the report form
            // and shows it modally.
            string ErrorMessage = CheckData();
            ErrorMessage += checkMoney();
            if (ErrorMessage == "")
            {
                generateFrmBHDReport();
                frmBHDReportPreview.ShowDialog();
            }
            else
            {
                MessageBox.Show(this, ErrorMessage, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }
        private void buttonPrint_Click(object sender, System.EventArgs e)
        {
            //
            string ErrorMessage = CheckData();
            ErrorMessage += checkMoney();
            if (ErrorMessage == "")
            {
                generateFrmBHDReport();
                // Printing builds the same report form but never shows it; its LocalReport is
                // printed with the configured bill mode.
                printBHD = new PrintReport();
                printBHD.printReport(frmBHDReportPreview.reportViewer.LocalReport, FormMain.SystemParameter.BillMode);
            }
            else
            {
                MessageBox.Show(this, ErrorMessage, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }
        private void generateFrmBHDReport()
        {
            //
            ReportParameter[] parameters = new ReportParameter[10];
            parameters[0] = new ReportParameter("商户名", FormMain.SystemParameter.CompanyName);
            parameters[1] = new ReportParameter("单号", textBoxTransformID.Text.Trim());
            parameters[2] = new ReportParameter("仓库", this.currentWarehouse);
            parameters[3] = new ReportParameter("开单日期", dateTimePickerTransformDate.Value.ToShortDateString());
            parameters[4] = new ReportParameter("备注", richTextBoxRemarks.Text.Trim());
            parameters[5] = new ReportParameter("电话", FormMain.SystemParameter.CompanyTel);
            parameters[6] = new ReportParameter("地址", FormMain.SystemParameter.CompanyAddress);
            ClassLibraryUserInfo.ClassUserInfo CurrentStaff = new ClassLibraryUserInfo.ClassUserInfo(FormMain.SystemParameter.UserInfoString);
            parameters[7] = new ReportParameter("制单人", CurrentStaff.StaffName);
            if (comboBoxStaff.Text.Trim() == "- 请输入或选择 -") { parameters[8] = new ReportParameter("经手人", "未知经手人"); } else { parameters[8] = new ReportParameter("经手人", comboBoxStaff.Text.Trim()); }
            parameters[9] = new ReportParameter("单类型", "");

            //
            if (OperatingTransformRow >= 0)
            {
                ClassTransformDetail DetailInfo = (ClassTransformDetail)FormMain.MerchandiseTransform.TransformDetail[OperatingTransformRow];
                frmBHDReportPreview = new Report.TALREFENReport.WinForm.FrmBHDPrint(parameters, DetailInfo.TransformDetailListDS);
            }
            else
            {
                frmBHDReportPreview = new Report.TALREFENReport.WinForm.FrmBHDPrint(parameters);
            }
        }
        private void dateTimePickerTransformDate_Leave(object sender, EventArgs e)
        {
            // Leaving the date picker with a date different from the last load offers to refresh
            // suggested prices, but only when outgoing lines exist.
            if (this.REFPriceDate != dateTimePickerTransformDate.Value && this.dataGridViewOriginal.Rows.Count > 0)
            {
                showInfoMessage("由于您更改了变幻单的变幻日期，原商品的建议出库价有变动，是否立刻更新原商品的建议价？");
            }
        }
        //
        /// <summary>
        /// 调整建议价格
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtRefreshREFPrice_Click(object sender, EventArgs e)
        {
            if (this.dataGridViewOriginal.Rows.Count > 0)
            {
                // Pushes the current warehouse into the detail object and clears Loaded so
                // RefreshDetail reloads with the picker date, which also updates the reference
                // date and warehouse. It relies on OperatingTransformRow, which is valid whenever
                // the outgoing list has lines.
                ClassTransformDetail currentTransformDetail = (ClassTransformDetail)FormMain.MerchandiseTransform.TransformDetail[OperatingTransformRow];
                currentTransformDetail.Warehouse = currentWarehouse;
                currentTransformDetail.Loaded = false;
                RefreshDetail();
            }
            else
            {
                MessageBox.Show(this,
                            "原商品列表为空，无法调整建议出库价！",
                            "提示",
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// 判断输入的变幻单编号是否已经存在
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtCheckTransformIDDup_Click(object sender, EventArgs e)
        {
            // Checks the typed ID without saving: empty, too long, lookup failure and duplicate
            // each show a message and reselect the ID text, and a free ID gets a confirmation
            // message.
            string ErrorMessage = "";
            //
            string TransformID = textBoxTransformID.Text.Trim();
            if (TransformID != "")
            {
                ClassData.CheckStringLength(TransformID, 20, "变幻单编号", ref ErrorMessage);
                if (ErrorMessage == "")
                {
                    bool TransformIDExists = FormMain.MerchandiseTransform.TransformIDExist(TransformID, ref ErrorMessage);
                    if (ErrorMessage == "")
                    {
                        if (TransformIDExists)
                        {
                            MessageBox.Show(this, "变幻单编号 “" + TransformID + "” 已经存在，请重新输入一个变幻单编号，或让系统自动生成一个变幻单编号。", "变幻单编号重复", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            //
                            textBoxTransformID.SelectAll();
                            textBoxTransformID.Focus();
                        }
                        else
                        {
                            MessageBox.Show(this, "变幻单编号 “" + TransformID + "” 有效，您可以输入变幻单的其它信息了。", "变幻单编号有效", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                    }
                    else
                    {
                        MessageBox.Show(this, ErrorMessage, "检查变幻单编号是否重复失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        textBoxTransformID.SelectAll();
                        textBoxTransformID.Focus();
                    }
                }
                else
                {
                    MessageBox.Show(this, ErrorMessage, "检查变幻单编号无效", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    textBoxTransformID.SelectAll();
                    textBoxTransformID.Focus();
                }
            }
            else
            {
                MessageBox.Show(this, "“变幻单编号”不能为空，请输入一个变幻单编号或自动生成变幻单编号。", "变幻单编号无效", MessageBoxButtons.OK, MessageBoxIcon.Information);
                textBoxTransformID.SelectAll();
                textBoxTransformID.Focus();
            }
        }


        //
        private void dataGridViewOriginal_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Double-clicking the column header reports row -1 and is ignored; any data row opens
            // the modify handler.
            if (e.RowIndex >= 0)
            {
                BtModifyOriginal_Click(sender, e);
            }
        }
        private void dataGridViewTarget_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0)
            {
                BtModifyTarget_Click(sender, e);
            }
        }
        private void dataGridViewOriginal_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            // Guard against recursion, since resizing the columns raises this same event again.
            if (!Layoutting)
            {
                Layoutting = true;
                ClassInterface.ResizeDataGridView(ref dataGridViewOriginal);
                Layoutting = false;
            }
        }
        private void dataGridViewTarget_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            if (!Layoutting)
            {
                Layoutting = true;
                ClassInterface.ResizeDataGridView(ref dataGridViewTarget);
                Layoutting = false;
            }
        }
        #region 键盘控制
        private void dataGridViewOriginal_KeyDown(object sender, KeyEventArgs e)
        {
            // Insert adds, Delete removes, and Enter edits the current line; Handled is set for
            // Enter so the grid does not also move to the next row.
            if (e.KeyCode == Keys.Insert)
            {
                BtNewOriginal_Click(sender, e);
            }
            else if (e.KeyCode == Keys.Delete)
            {
                BtDeleteOriginal_Click(sender, e);
            }
            else if (e.KeyCode == Keys.Enter)
            {
                e.Handled = true;
                BtModifyOriginal_Click(sender, e);
            }
        }

        private void dataGridViewTarget_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Insert)
            {
                BtNewTarget_Click(sender, e);
            }
            else if (e.KeyCode == Keys.Delete)
            {
                BtDeleteTarget_Click(sender, e);
            }
            else if (e.KeyCode == Keys.Enter)
            {
                e.Handled = true;
                BtModifyTarget_Click(sender, e);
            }
        }
        #endregion
        /// <summary>
        /// 右键菜单弹出
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dataGridViewOriginal_MouseDown(object sender, MouseEventArgs e)
        {
            // A right click on a data row shows the modify and delete menu entries (items 1 and 2)
            // and makes that row current so the menu acts on it; a click on empty space hides both
            // entries and leaves only the add entry.
            if (e.Button == MouseButtons.Right)
            {
                dataGridViewOriginal.Focus();
                DataGridView.HitTestInfo hit = dataGridViewOriginal.HitTest(e.X, e.Y);
                if (hit.RowIndex >= 0)
                {
                    contextMenuStripOriginal.Items[1].Visible = true;
                    contextMenuStripOriginal.Items[2].Visible = true;
                    if (!dataGridViewOriginal.Rows[hit.RowIndex].Selected)
                    {
                        dataGridViewOriginal.CurrentCell = dataGridViewOriginal[0, hit.RowIndex];
                    }
                }
                else
                {
                    contextMenuStripOriginal.Items[1].Visible = false;
                    contextMenuStripOriginal.Items[2].Visible = false;
                }
            }
            else if (e.Button == MouseButtons.Left)
            {
                DataGridView.HitTestInfo hit = dataGridViewOriginal.HitTest(e.X, e.Y);
                //当鼠标左键按在列头单元格时记录当前行的序号
                if (hit.Type == DataGridViewHitTestType.ColumnHeader)
                {
                    if (dataGridViewOriginal.CurrentRow != null)
                    {
                        // A left press on a column header records the current line's 单内序号 before
                        // the sort, so the Sorted handler can find the same line again.
                        this.CurrentKeyValue = int.Parse(dataGridViewOriginal["单内序号", dataGridViewOriginal.CurrentCellAddress.Y].Value.ToString());
                    }
                }
            }
        }
        private void dataGridViewTarget_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                dataGridViewTarget.Focus();
                DataGridView.HitTestInfo hit = dataGridViewTarget.HitTest(e.X, e.Y);
                if (hit.RowIndex >= 0)
                {
                    contextMenuStripTarget.Items[1].Visible = true;
                    contextMenuStripTarget.Items[2].Visible = true;
                    if (!dataGridViewTarget.Rows[hit.RowIndex].Selected)
                    {
                        dataGridViewTarget.CurrentCell = dataGridViewTarget[0, hit.RowIndex];
                    }
                }
                else
                {
                    contextMenuStripTarget.Items[1].Visible = false;
                    contextMenuStripTarget.Items[2].Visible = false;
                }
            }
            else if (e.Button == MouseButtons.Left)
            {
                DataGridView.HitTestInfo hit = dataGridViewTarget.HitTest(e.X, e.Y);
                //当鼠标左键按在列头单元格时记录当前行的序号
                if (hit.Type == DataGridViewHitTestType.ColumnHeader)
                {
                    if (dataGridViewTarget.CurrentRow != null)
                    {
                        // In the incoming grid the sequence column is named 序号 but is bound to the
                        // same 单内序号 field.
                        this.CurrentKeyValue = int.Parse(dataGridViewTarget["序号", dataGridViewTarget.CurrentCellAddress.Y].Value.ToString());
                    }
                }
            }
        }

        /// <summary>
        /// 排序后定位到指定列
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dataGridViewOriginal_Sorted(object sender, EventArgs e)
        {
            SetListFoucs("Original");
        }
        private void dataGridViewTarget_Sorted(object sender, EventArgs e)
        {
            SetListFoucs("Target");
        }
        private void SetListFoucs(string whichDataGrid)
        {
            // Finds the row whose sequence number equals CurrentKeyValue and makes it current
            // while keeping the current column; if no row matches, the selection stays where the
            // sort left it.
            if (whichDataGrid.Equals("Original"))
            {
                for (int i = 0; i < dataGridViewOriginal.RowCount; i++)
                {
                    int mKeyValue = int.Parse(dataGridViewOriginal["单内序号", i].Value.ToString());
                    if (mKeyValue == this.CurrentKeyValue)
                    {
                        dataGridViewOriginal.CurrentCell = dataGridViewOriginal[dataGridViewOriginal.CurrentCellAddress.X, i];
                        break;
                    }
                }
            }
            else
            {
                for (int i = 0; i < dataGridViewTarget.RowCount; i++)
                {
                    int mKeyValue = int.Parse(dataGridViewTarget["序号", i].Value.ToString());
                    if (mKeyValue == this.CurrentKeyValue)
                    {
                        dataGridViewTarget.CurrentCell = dataGridViewTarget[dataGridViewTarget.CurrentCellAddress.X, i];
                        break;
                    }
                }

            }
        }

        private void checkBoxKeepInfo_CheckedChanged(object sender, EventArgs e)
        {

        }

        private void changedTranformModel()
        {
            // Programmatic reset of the template selection to index 0 with the handler suppressed,
            // also disabling set-count entry; called whenever the detail lines stop matching the
            // applied template.
            this.isUserOperate = false;
            this.comboBoxModel.SelectedItem = this.comboBoxModel.Items[0];
            this.textBoxTransformAmount.Enabled = false;
            this.BtTransform.Enabled = false;
            this.isUserOperate = true;
        }

        private void BtClearTranformList_Click(object sender, EventArgs e)
        {
            // Selects index 1, which is the empty-template entry when templates exist, so the
            // template handler runs its clear-both-lists path with its confirmation.
            this.comboBoxModel.SelectedItem = this.comboBoxModel.Items[1];
        }
    }
}
