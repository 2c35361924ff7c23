/*
 * Lets staff set the opening stock of one shop or warehouse for the POS side by comparing each
 * item's recorded initial quantity with its live balance. On first activation it makes sure a base
 * record for WarehouseName exists in FormMain.InitStorageBalance, creating one if needed, and
 * finds its row index, which is kept in OperatingInitStorageBalanceRow. The detail object at that
 * index supplies a table that is copied into DSUnAccount, extended with a 当前数量 column and bound to
 * the grid. 当前数量 is the storage balance minus unaccounted local POS sales. Entering or choosing an
 * item opens FormInputInitStorageBalanceByCurrentBalanceAmount, which gets this form and can call
 * AddDS, UpdateDS and SelectRow.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.OleDb;
using System.Drawing;
using System.Windows.Forms;
using ClassLibraryCommon;
using ClassLibraryOperation.MerchandiseStorage;
using WindowsApplicationMain.POS;

namespace WindowsApplicationMain.MerchandiseStorage
{
    public partial class FormInputInitStorageBalanceByCurrentBalancePOS : Form
    {
        private FormPOSMain ParentWindow;
        /// <summary>
        /// Re-entry guard: ClassInterface.ResizeDataGridView is called from the grid's own Resize
        /// and ColumnWidthChanged handlers, so the flag is set around each call and any resize
        /// event it triggers is skipped.
        /// </summary>
        private bool Layoutting;
        public bool AccountAtOnceState;
        /// <summary>
        /// Height difference between tabControl2 and the grid, measured once in Load;
        /// tabControl2_Resize subtracts it so the bottom-docked grid keeps the same gap above it.
        /// </summary>
        private int Distance;
        /// <summary>
        /// Initialisation date read back from the loaded base record by BackupInitStorageBalance,
        /// together with the other Backup fields below.
        /// </summary>
        private DateTime BackupInitStorageBalanceDate;

        //单据
        private string WarehouseName = "";
        /// <summary>
        /// Handler name passed in by the caller; shown in the disabled staff box and used as the
        /// staff when a base record has to be created.
        /// </summary>
        private string Staff = "";
        /// <summary>
        /// Activated fires each time the form regains focus, so this flag limits the loading work
        /// to the first activation only.
        /// </summary>
        private bool FirstActived = true;
        /// <summary>
        /// Category of the last item picked in the tree chooser; passed back in on the next pick so
        /// the chooser can start from that category.
        /// </summary>
        private string DefaultCategory = "";
        /// <summary>
        /// Unit of the item last decoded by Decode; handed to the amount dialog together with the
        /// decoded name.
        /// </summary>
        private string CurrentMerchandiseUnit = "";
        /// <summary>
        /// Set from the 商品内码 of the grid row chosen for deletion; PressEnter1 also passes whatever
        /// value it holds at that moment to the amount dialog.
        /// </summary>
        private string operatingMerchandiseID = "";
        private string merchandiseNameState = "空";           //是否变化
        /// <summary>
        /// First-column value of the selected row, captured when a column header is clicked, so
        /// SetListFoucs can find the same row again after sorting.
        /// </summary>
        private string CurrentKeyValue = "";
        /// <summary>
        /// Grid data source: a copy of the detail table plus a 当前数量 column. AddDS, UpdateDS and
        /// DeleteDS change only this copy; the stored detail is changed separately through
        /// ClassInitStorageBalanceDetail.
        /// </summary>
        DataSet DSUnAccount = new DataSet();

        //备份 for undo
        private int OperatingInitStorageBalanceRow = -1;
        private string BackupWarehouseName = "";
        private string BackupStaff = "";
        /// <summary>
        /// Holds a separate copy of the detail table, filled by BackupInitStorageBalance, so later
        /// reloads of the live detail do not change it.
        /// </summary>
        private ClassInitStorageBalanceDetail BackupInitStorageBalanceDetailItem = new ClassInitStorageBalanceDetail();

        /// <summary>
        /// Only stores the arguments; all database work waits for the first Activated event, when
        /// the form is already visible and a wait message can be shown.
        /// </summary>
        public FormInputInitStorageBalanceByCurrentBalancePOS(FormPOSMain parentWindow, string warehouseName, string staff)
        {
            InitializeComponent();

            ParentWindow = parentWindow;
            WarehouseName = warehouseName;
            Staff = staff;
        }

        private void FormInputInitStorageBalanceByCurrentBalancePOS_Load(object sender, EventArgs e)
        {
            // Clears the shared merchandise-list loaded flag on FormMain.MerchandiseInfo before
            // this form makes any merchandise list load of its own.
            FormMain.MerchandiseInfo.MerchandiseListLoaded = false;

            ClassInterface.SetImeToHangul(this.Controls);

            // Lets the form see key events before the focused control.
            this.KeyPreview = true;

            // Guarded so the grid's Resize and ColumnWidthChanged handlers do not run
            // ResizeDataGridView a second time during this call.
            Layoutting = true;
            ClassInterface.ResizeDataGridView(ref dataGridViewList);            
            Layoutting = false;
            this.Refresh();
            // Measured after Refresh so it reflects the laid-out sizes; with the designer sizes,
            // 496 - 434 gives 62.
            Distance = tabControl2.Height - dataGridViewList.Height;
        }

        private void FormInputInitStorageBalanceByCurrentBalancePOS_Activated(object sender, System.EventArgs e)
        {
            if (FirstActived == true)
            {
                FirstActived = false;
                this.Refresh();
                // Every branch below hides this message before showing an error box or moving
                // focus, so it never stays over a dialog.
                ClassWaitMessage SWM = new ClassWaitMessage("正在装载数据，请稍候......");
                SWM.Show();

                string ErrorInfo = "";
                textBoxWarehouseName.Text = WarehouseName;
                labelWarehouseName.Text = WarehouseName;
                textBoxStaffName.Text = Staff;
                // Kept disabled: the base record created below is dated DateTime.Now rather than
                // the picker value.
                dateTimePickerCheckDate.Enabled = false;
                // A failure here is reported in its own message box but does not stop the loading
                // that follows.
                this.LoadMerchandiseInfoList();

                //检测商品库存初始化表中是否存在当前仓库的信息，如果没有则执行新增操作，有则刷新列表
                bool IsInitStorageBaseInfoExist = new bool();
                // An empty WarehouseName returns false with a message, so it ends in the final
                // else branch rather than in creation.
                IsInitStorageBaseInfoExist = InitStorageBaseInfoExist(WarehouseName, ref ErrorInfo);
                if (ErrorInfo == "")
                {
                    if (IsInitStorageBaseInfoExist == false)    //检测商品库存初始化表不存在当前仓库的信息
                    {
                        // SaveBaseInfo already sets the row index and loads the detail; on success
                        // the flag is set so the block below runs as well, looking up the row and
                        // loading the detail once more.
                        if (SaveBaseInfo(WarehouseName, DateTime.Now, Staff, ref ErrorInfo))
                        {
                            IsInitStorageBaseInfoExist = true;
                        }
                        else
                        {
                            SWM.Hide();
                            MessageBox.Show(this, ErrorInfo, "新增商品库存初始化表失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            // After a failed creation the flag stays false, so the following block
                            // is skipped and nothing else runs.
                            this.Close();
                        }
                    }

                    if (IsInitStorageBaseInfoExist == true)    //商品库存初始化表存在当前仓库的信息
                    {
                        // Reloads the base list and searches it, which also covers a record that
                        // SaveBaseInfo has just added.
                        OperatingInitStorageBalanceRow = GetRowNumber(WarehouseName, ref ErrorInfo);
                        if (ErrorInfo == "")    //检索行号
                        {
                            if (RefreshInitStorageBalanceDetail(ref ErrorInfo))    //刷新商品库存初始化表详细列表
                            {
                                // Takes the backup only after the detail has loaded, because it
                                // reads the base row and the detail at
                                // OperatingInitStorageBalanceRow.
                                BackupInitStorageBalance();
                                
                                // Index 1 is the 操作 page holding refresh, delete and close;
                                // EnableCount(true, true) then turns on the item code box, chooser
                                // and input button.
                                tabControlLeft.SelectedIndex = 1;
                                EnableCount(true, true);

                                SWM.Hide();
                                textBoxMerchandiseCode1.Focus();
                            }
                            else    //刷新商品库存初始化表详细列表失败
                            {
                                SWM.Hide();
                                MessageBox.Show(this, ErrorInfo, "装载商品库存初始化表详细列表失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                this.Close();
                            }
                        }
                        else    //检索行号失败
                        {
                            SWM.Hide();
                            MessageBox.Show(this, ErrorInfo, "装载商品库存初始化表基本信息失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            this.Close();
                        }
                    }
                }
                else
                {
                    SWM.Hide();
                    MessageBox.Show(this, ErrorInfo, "检查商品库存初始化表基本信息失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    this.Close();
                }
            }
        }
        /// <summary>
        /// Reloads the base list, then compares the 仓库 column with WarehouseName after trimming and
        /// upper-casing, e.g. " shop1" matches "SHOP1". The first match wins; -1 means no match or
        /// a failed load, and only the failed load adds text to ErrorMessage.
        /// </summary>
        private int GetRowNumber(string WarehouseName, ref string ErrorMessage)
        {
            int Drow = -1;
            if (FormMain.InitStorageBalance.Load(ref ErrorMessage))   //装载商品库存初始化表
            {
                for (int i = 0; i < FormMain.InitStorageBalance.InitStorageBalanceListDS.Tables[0].Rows.Count; i++)
                {
                    if (WarehouseName.Trim().ToUpper() == FormMain.InitStorageBalance.InitStorageBalanceListDS.Tables[0].Rows[i]["仓库"].ToString().Trim().ToUpper())
                    {
                        Drow = i;
                        break;
                    }
                }
            }
            else//装载商品库存初始化表失败
            {
                ErrorMessage += "错误代码：0606011620。装载商品库存初始化表失败。\n";
            }
            return Drow;
        }
        /// <summary>
        /// Loads the detail at OperatingInitStorageBalanceRow and rebinds the grid to a fresh copy.
        /// With AutoGenerateColumns off, only the five designer columns show, bound through their
        /// DataPropertyName. The result reflects the detail load alone; a current-amount failure
        /// only adds its text to ErrorMessage.
        /// </summary>
        private bool RefreshInitStorageBalanceDetail(ref string ErrorMessage)
        {
            bool State = true;

            ClassInitStorageBalanceDetail aInitStorageBalanceDetail = (ClassInitStorageBalanceDetail)FormMain.InitStorageBalance.InitStorageBalanceDetail[OperatingInitStorageBalanceRow];
            if (aInitStorageBalanceDetail.Load(ref ErrorMessage))    //装载商品库存初始化表详细
            {
                // Empties the data set the grid is still bound to before the reference is replaced
                // with the new copy.
                DSUnAccount.Clear();
                DSUnAccount = aInitStorageBalanceDetail.InitStorageBalanceDetailListDS.Copy();
                // The extra column exists only in the copy, so the stored detail table never gains
                // a 当前数量 column.
                DSUnAccount.Tables[0].Columns.Add("当前数量", System.Type.GetType("System.Decimal"));
                dataGridViewList.AutoGenerateColumns = false;
                dataGridViewList.DataSource = DSUnAccount;
                dataGridViewList.DataMember = DSUnAccount.Tables[0].TableName;

                this.RefreshCurrentAmount(ref ErrorMessage);
            }
            else    //装载商品库存初始化表详细失败
            {
                State = false;
            }

            return State;
        }
        /// <summary>
        /// State turns the delete button on and the date picker off, or the reverse; the entry
        /// controls change only when Started is true. For example, EnableCount(false, false)
        /// enables the picker and disables delete but leaves the entry controls as they were.
        /// </summary>
        private void EnableCount(bool State, bool Started)
        {
            dateTimePickerCheckDate.Enabled = !State;
            buttonDeleteDetail.Enabled = State;

            if (Started)
            {
                textBoxMerchandiseCode1.Enabled = State;
                buttonSelectMerchandise1.Enabled = State;
                buttonInputAmount.Enabled = State;
            }
        }
        /// <summary>
        /// Turns off all five editing controls at once, whatever their current state.
        /// </summary>
        private void DisableAllContorl()
        {
            dateTimePickerCheckDate.Enabled = false;
            buttonDeleteDetail.Enabled = false;
            textBoxMerchandiseCode1.Enabled = false;
            buttonSelectMerchandise1.Enabled = false;
            buttonInputAmount.Enabled = false;
        }
        /// <summary>
        /// Uses the same "是" argument as every other merchandise list load in this form; a failure
        /// is shown to the user but not returned.
        /// </summary>
        private void LoadMerchandiseInfoList()   //添加完后重新装载商品列表
        {
            //装载商品列表
            string ErrorInfo = "";
            if (FormMain.MerchandiseInfo.MerchandiseListLoad("是", ref ErrorInfo) == false)
            {
                ErrorInfo += "错误代码：0606011631。装载正在经营的商品列表失败。\n";
                MessageBox.Show(this, ErrorInfo, "装载正在经营的商品列表失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }
        private void buttonCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Only fills the code box after a pick; the amount dialog opens when the user then presses
        /// Enter or the input button.
        /// </summary>
        private void buttonSelectMerchandise1_Click(object sender, System.EventArgs e)
        {
            string ErrorInfo = "";
            // An empty ErrorInfo means the list loaded; the chosen name can still be empty if
            // nothing was picked in the tree.
            string ShortName = ChooseMerchandiseInTree(DefaultCategory, ref ErrorInfo);
            if (ErrorInfo == "")
            {
                textBoxMerchandiseCode1.Text = ShortName;
                // Remembered so the next pick opens in this item's category; becomes "" when the
                // name matches no listed item.
                DefaultCategory = GetMerchandiseCategoryName(ShortName);
            }
            else
            {
                MessageBox.Show(this, ErrorInfo, "选择商品失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }
        /// <summary>
        /// Reloads the merchandise list, then opens the tree chooser modally over DSUnAccount. The
        /// pick is read afterwards from the static FormMain.ChoosedMerchandiseName. The dialog is
        /// disposed explicitly because forms shown with ShowDialog are not disposed on close.
        /// </summary>
        private string ChooseMerchandiseInTree(string DefaultCategoryName, ref string ErrorMessage)
        {
            string ShortName = "";

            if (FormMain.MerchandiseInfo.MerchandiseListLoad("是", ref ErrorMessage))
            {
                FormChooseMerchandiseInTree drm = new FormChooseMerchandiseInTree(DefaultCategoryName, DSUnAccount, Color.Green, Color.Black, false);
                drm.ShowDialog(this);
                ShortName = FormMain.ChoosedMerchandiseName;
                drm.Dispose();
            }
            else
            {
                ErrorMessage += "错误代码：0606011632。装载商品基本信息列表失败。\n";
            }
            return ShortName;
        }
        /// <summary>
        /// Linear search of the merchandise list on 商品名称, trimmed and case-insensitive; returns the
        /// 商品类别 of the first match or "" when none matches.
        /// </summary>
        private string GetMerchandiseCategoryName(string ShortName)
        {
            string CategoryName = "";
            for (int i = 0; i < FormMain.MerchandiseInfo.MerchandiseListDS.Tables[0].Rows.Count; i++)
            {
                if (FormMain.MerchandiseInfo.MerchandiseListDS.Tables[0].Rows[i]["商品名称"].ToString().Trim().ToUpper() == ShortName.Trim().ToUpper())
                {
                    CategoryName = FormMain.MerchandiseInfo.MerchandiseListDS.Tables[0].Rows[i]["商品类别"].ToString();
                    break;
                }
            }
            return CategoryName;
        }

        /// <summary>
        /// Returns true only when Add succeeds and the row lookup adds no error text; the detail is
        /// loaded as a side step and its result is not part of the return value.
        /// </summary>
        private bool SaveBaseInfo(string WarehouseName, DateTime InitDate, string Staff, ref string ErrorMessage)    //新增
        {
            bool State = false;
            if (FormMain.InitStorageBalance.Add(WarehouseName, InitDate, Staff, ref ErrorMessage))    //新增商品库存初始化表
            {
                OperatingInitStorageBalanceRow = GetRowNumber(WarehouseName, ref ErrorMessage);
                if (ErrorMessage == "")    //检索行号
                {
                    RefreshInitStorageBalanceDetail(ref ErrorMessage);
                    State = true;
                }
            }
            return State;
        }
        /// <summary>
        /// Same name search as GetMerchandiseUnit's siblings, returning the 计量单位 of the first match
        /// or "".
        /// </summary>
        private string GetMerchandiseUnit(string MerchandiseName)
        {
            string Unit = "";
            for (int i = 0; i < FormMain.MerchandiseInfo.MerchandiseListDS.Tables[0].Rows.Count; i++)
            {
                string ExistMerchandiseName = FormMain.MerchandiseInfo.MerchandiseListDS.Tables[0].Rows[i]["商品名称"].ToString();
                if (MerchandiseName.Trim().ToUpper() == ExistMerchandiseName.Trim().ToUpper())
                {
                    Unit = FormMain.MerchandiseInfo.MerchandiseListDS.Tables[0].Rows[i]["计量单位"].ToString();
                    break;
                }
            }
            return Unit;
        }
        /// <summary>
        /// Appends the name and unit of each listed item whose 商品类别 matches, so both lists grow
        /// together and index i in one belongs to index i in the other; items already in the lists
        /// are appended again.
        /// </summary>
        private void AddMerchandiseCategory(string CatagoryName, ref ArrayList ChoosedMerchandiseNames, ref ArrayList ChoosedMerchandiseUnits)
        {
            for (int i = 0; i < FormMain.MerchandiseInfo.MerchandiseListDS.Tables[0].Rows.Count; i++)
            {
                string ExistCatagoryName = FormMain.MerchandiseInfo.MerchandiseListDS.Tables[0].Rows[i]["商品类别"].ToString();
                if (CatagoryName.Trim().ToUpper() == ExistCatagoryName.Trim().ToUpper())
                {
                    string MerchandiseName = FormMain.MerchandiseInfo.MerchandiseListDS.Tables[0].Rows[i]["商品名称"].ToString();
                    string MerchandiseUnit = FormMain.MerchandiseInfo.MerchandiseListDS.Tables[0].Rows[i]["计量单位"].ToString();
                    ChoosedMerchandiseNames.Add(MerchandiseName);
                    ChoosedMerchandiseUnits.Add(MerchandiseUnit);
                }
            }
        }
        /// <summary>
        /// Appends every item in the merchandise list, keeping names and units index-aligned as in
        /// AddMerchandiseCategory.
        /// </summary>
        private void AddAllMerchandise(ref ArrayList ChoosedMerchandiseNames, ref ArrayList ChoosedMerchandiseUnits)
        {
            for (int i = 0; i < FormMain.MerchandiseInfo.MerchandiseListDS.Tables[0].Rows.Count; i++)
            {
                string MerchandiseName = FormMain.MerchandiseInfo.MerchandiseListDS.Tables[0].Rows[i]["商品名称"].ToString();
                string MerchandiseUnit = FormMain.MerchandiseInfo.MerchandiseListDS.Tables[0].Rows[i]["计量单位"].ToString();
                ChoosedMerchandiseNames.Add(MerchandiseName);
                ChoosedMerchandiseUnits.Add(MerchandiseUnit);
            }
        }

        //add 增加DSUnAccount
        public void AddDS(string MerchandiseName, decimal CurrentAmount)
        {
            // Reloads the stored detail and adds a grid row only when that detail already holds
            // the named item; its fields are copied from the first match and 当前数量 comes from the
            // caller.
            string ErrorInfo = "";
            DataRow[] aDR;
            // Single quotes are doubled for the DataTable.Select expression, so O'Neil becomes
            // 商品名称='O''Neil'; a null name becomes "".
            string mFilter = "商品名称='" + (MerchandiseName ?? "").Replace("'", "''") + "'";

            ClassInitStorageBalanceDetail aInitStorageBalanceDetail = (ClassInitStorageBalanceDetail)FormMain.InitStorageBalance.InitStorageBalanceDetail[OperatingInitStorageBalanceRow];
            if (aInitStorageBalanceDetail.Load(ref ErrorInfo))    //装载商品库存初始化表详细
            {
                aDR = aInitStorageBalanceDetail.InitStorageBalanceDetailListDS.Tables[0].Select(mFilter);
                if (aDR.Length > 0)    //检索初始化详细中对应的商品名称
                {
                    DataRow dr = DSUnAccount.Tables[0].NewRow();
                    dr["用户编号"] = aDR[0]["用户编号"];
                    dr["仓库"] = aDR[0]["仓库"];
                    dr["商品名称"] = aDR[0]["商品名称"];
                    dr["计量单位"] = aDR[0]["计量单位"];
                    dr["单价"] = aDR[0]["单价"];
                    dr["数量"] = aDR[0]["数量"];
                    dr["当前数量"] = CurrentAmount;
                    DSUnAccount.Tables[0].Rows.Add(dr);
                }
            }
            else    //装载商品库存初始化表详细失败
            {
                MessageBox.Show(this, ErrorInfo, "装载商品库存初始化表详细信息失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }
        //update 更改DSUnAccount
        public void UpdateDS(string MerchandiseName, decimal Price, decimal InitAmount, decimal CurrentAmount)
        {
            // Changes price, initial quantity and current quantity on the first row whose 商品名称
            // matches after trimming and upper-casing; nothing changes when no row matches.
            for (int i = 0; i < DSUnAccount.Tables[0].Rows.Count; i++)
            {
                if (DSUnAccount.Tables[0].Rows[i]["商品名称"].ToString().Trim().ToUpper() == MerchandiseName.Trim().ToUpper())
                {
                    DSUnAccount.Tables[0].Rows[i]["单价"] = Price;
                    DSUnAccount.Tables[0].Rows[i]["数量"] = InitAmount;
                    DSUnAccount.Tables[0].Rows[i]["当前数量"] = CurrentAmount;
                    break;
                }
            }
        }
        //Select 查找DSUnAccount   
        public void SelectRow(string MerchandiseName)
        {
            // Makes column 0 of the first matching row the current cell, which also scrolls it
            // into view; with no match the selection stays as it was.
            for (int i = 0; i < dataGridViewList.Rows.Count; i++)
            {
                string Tag = dataGridViewList["商品名称", i].Value.ToString();
                if (MerchandiseName.Trim().ToUpper() == Tag.Trim().ToUpper())
                {
                    dataGridViewList.CurrentCell = dataGridViewList[0, i];
                    break;
                }
            }
        }
        private void FormInputInitStorageBalanceByCurrentBalancePOS_Resize(object sender, EventArgs e)
        {

        }

        private void tabControl2_Resize(object sender, EventArgs e)
        {
            // With Distance 62, a tab control grown to 600 pixels gives the grid 538.
            dataGridViewList.Height = tabControl2.Height - Distance;
        }

        /// <summary>
        /// Takes the box by ref and, on success, replaces its text with the item's canonical 商品名称
        /// and sets CurrentMerchandiseUnit. A null from MerchandiseListDecode means an unknown code
        /// and gives a message and false.
        /// </summary>
        private bool Decode(ref TextBox MerchandiseCode)
        {
            bool State = false;
            string ErrorInfo = "";
            if (FormMain.MerchandiseInfo.MerchandiseListLoad("是", ref ErrorInfo))
            {
                DataRow MerchandiseItem = FormMain.MerchandiseInfo.MerchandiseListDS.Tables[0].NewRow();
                MerchandiseItem = FormMain.MerchandiseInfo.MerchandiseListDecode(MerchandiseCode.Text.Trim());
                if (MerchandiseItem != null)
                {
                    MerchandiseCode.Text = MerchandiseItem["商品名称"].ToString();
                    CurrentMerchandiseUnit = MerchandiseItem["计量单位"].ToString();
                    State = true;
                }
                else
                {
                    MessageBox.Show(this, "无此商品，请核对后重新输入。", "商品简称或编码无效", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            else
            {
                ErrorInfo += "错误代码：0603261120。装载商品基本信息列表失败。\n";
                MessageBox.Show(this, ErrorInfo, "装载商品基本信息列表失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }

            return State;
        }
        /// <summary>
        /// Copies 数量 and 单价 from the first grid row with the same name; when none matches, the ref
        /// arguments keep the values the caller passed in, which PressEnter1 sets to zero.
        /// </summary>
        private void GetDetailInList(string MerchandiseName, ref decimal Price, ref decimal Amount)
        {
            for (int i = 0; i < dataGridViewList.RowCount; i++)
            {
                string CurrentMerchandiseName = dataGridViewList["商品名称", i].Value.ToString();
                if (MerchandiseName.Trim().ToUpper() == CurrentMerchandiseName.Trim().ToUpper())
                {
                    // Parses the cell text with the current culture; the grid cell's format string
                    // does not affect Value.
                    Amount = decimal.Parse(dataGridViewList["数量", i].Value.ToString());
                    Price = decimal.Parse(dataGridViewList["单价", i].Value.ToString());
                    break;
                }
            }
        }

        private void buttonInputAmount_Click(object sender, System.EventArgs e)
        {
            // Button, Enter key and row double-click all end in PressEnter1, so the input rules
            // live in one place.
            PressEnter1();
        }

        private void buttonInputAmountInList_Click(object sender, EventArgs e)
        {
            // -1 means no current cell; otherwise the focus moves to the 单价 cell of the selected
            // row.
            int Drow = dataGridViewList.CurrentCellAddress.Y;
            if (Drow >= 0)
            {
                dataGridViewList.CurrentCell = dataGridViewList["单价", Drow];
                dataGridViewList.Focus();
            }
        }

        /// <summary>
        /// Writes the stored detail first and mirrors the change into DSUnAccount only when that
        /// succeeds, so the grid never shows an update the store rejected; the row is then
        /// reselected.
        /// </summary>
        private bool UpdateDetail(string merchandiseID, string MerchandiseName, string MerchandiseUnit, decimal Price, decimal InitAmount, decimal CurrentAmount, ref string ErrorMessage)
        {
            bool State = false;

            ClassInitStorageBalanceDetail aInitStorageBalanceDetail = (ClassInitStorageBalanceDetail)FormMain.InitStorageBalance.InitStorageBalanceDetail[OperatingInitStorageBalanceRow];
            if (aInitStorageBalanceDetail.Update(merchandiseID, MerchandiseName, MerchandiseUnit, Price, InitAmount, ref ErrorMessage))    //更新商品库存初始化表详细
            {
                this.UpdateDS(MerchandiseName, Price, InitAmount, CurrentAmount);
                this.SelectRow(MerchandiseName);
                State = true;
            }
            else
            {
                ErrorMessage += "错误代码：0604131126。新增商品库存初始化表详细信息失败。\n";
            }

            return State;
        }

        private void buttonDeleteDetail_Click(object sender, EventArgs e)
        {
            if (dataGridViewList.CurrentCell != null)
            {
                // The row index is kept before deleting so the selection can be put back near the
                // same place afterwards.
                Point p = dataGridViewList.CurrentCellAddress;
                int Drow = p.Y;

                // 商品内码 is read from the bound DataRowView because it belongs to the data set, not
                // to the visible grid columns.
                operatingMerchandiseID = ((DataRowView)dataGridViewList.Rows[Drow].DataBoundItem)["商品内码"] as string;
                string MerchandiseName = dataGridViewList["商品名称", Drow].Value as string;

                DialogResult Result;
                Result = MessageBox.Show(this, "您是否想要删除“" + MerchandiseName + "”的初始化信息？", "请确认", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (Result == DialogResult.Yes)
                {
                    //从单据内删除
                    string ErrorInfo = "";
                    // The stored detail is deleted first; the local copy loses the row only if
                    // that succeeds.
                    if (this.DeleteDetail(WarehouseName, operatingMerchandiseID, MerchandiseName, ref ErrorInfo))
                    {
                        this.DeleteDS(operatingMerchandiseID);
                        // If the deleted row was the last one, the new last row is chosen: with 5
                        // rows, deleting index 4 leaves 4 rows and selects index 3. Deleting index
                        // 2 keeps index 2, the row that moved up.
                        if (Drow >= dataGridViewList.Rows.Count)
                        {
                            if (dataGridViewList.Rows.Count > 0)
                            {
                                dataGridViewList.CurrentCell = dataGridViewList[dataGridViewList.CurrentCellAddress.X, dataGridViewList.Rows.Count - 1];
                            }
                        }
                        else
                        {
                            dataGridViewList.CurrentCell = dataGridViewList[dataGridViewList.CurrentCellAddress.X, Drow];
                        }
                        textBoxMerchandiseCode1.SelectAll();
                        textBoxMerchandiseCode1.Focus();
                    }
                    else
                    {
                        MessageBox.Show(this, ErrorInfo, "删除商品初始化信息失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
            }
            else
            {
                MessageBox.Show(this, "请先选择需要删除的商品。", "选择商品无效", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// On success the shared storage-list loaded flag is cleared, the same flag
        /// RefreshCurrentAmount clears.
        /// </summary>
        private bool DeleteDetail(string WarehouseName, string merchandiseID, string MerchandiseName, ref string ErrorMessage)
        {
            bool State = false;

            ClassInitStorageBalanceDetail aInitStorageBalanceDetail = (ClassInitStorageBalanceDetail)FormMain.InitStorageBalance.InitStorageBalanceDetail[OperatingInitStorageBalanceRow];
            if (aInitStorageBalanceDetail.Delete(merchandiseID, MerchandiseName, ref ErrorMessage))    //删除商品库存初始化表详细
            {
                FormMain.MerchandiseStorage.MerchandiseStorageListLoaded = false;
                State = true;
            }
            return State;
        }
        private void DeleteDS(string merchandiseID)
        {
            // Removes only the first row whose 商品内码 matches after trimming and upper-casing.
            for (int i = 0; i < DSUnAccount.Tables[0].Rows.Count; i++)
            {
                string Tag1 = DSUnAccount.Tables[0].Rows[i]["商品内码"].ToString();
                if (merchandiseID.Trim().ToUpper() == Tag1.Trim().ToUpper())
                {
                    DSUnAccount.Tables[0].Rows.RemoveAt(i);
                    break;
                }
            }
        }

        /// <summary>
        /// Inserts a base record when the warehouse has none and updates it otherwise; an error
        /// from the existence check returns false without doing either.
        /// </summary>
        private bool SaveInitStorageBalanceBaseInfo(ref string ErrorMessage)
        {
            bool State = false;

            //检索-仓库是否存在
            bool INIExist = FormMain.InitStorageBalance.WarehouseNameExist(WarehouseName, ref ErrorMessage);
            if (ErrorMessage == "")
            {
                //判断-处理过程
                if (INIExist == false)
                {
                    if (this.InsertInitStorageBalanceBaseInfo(ref ErrorMessage))    //插入初始化表
                    {
                        State = true;
                    }
                }
                else
                {
                    if (this.UpdateInitStorageBalanceBaseInfo(ref ErrorMessage))    //更新初始化表
                    {
                        State = true;
                    }
                }
            }
            return State;
        }
        private bool InsertInitStorageBalanceBaseInfo(ref string ErrorMessage)
        {
            bool State = false;

            //获得商品库存初始化表基本信息
            DateTime InitDate = dateTimePickerCheckDate.Value;
            string Staff = textBoxStaffName.Text;

            if (FormMain.InitStorageBalance.Add(WarehouseName, InitDate, Staff, ref ErrorMessage))    //增加商品库存初始化表
            {
                // Takes the record just added to be the last one: with 3 records, the index
                // becomes 2.
                OperatingInitStorageBalanceRow = FormMain.InitStorageBalance.RowCount - 1;
                State = true;
            }
            return State;
        }
        /// <summary>
        /// Saves the picker date and the staff box text to the existing record; the row index is
        /// not touched.
        /// </summary>
        private bool UpdateInitStorageBalanceBaseInfo(ref string ErrorMessage)
        {
            bool State = false;

            //获得商品库存初始化表基本信息
            DateTime InitDate = dateTimePickerCheckDate.Value;
            string Staff = textBoxStaffName.Text;

            if (FormMain.InitStorageBalance.Update(WarehouseName, InitDate, Staff, ref ErrorMessage))    //更新商品库存初始化表
            {
                State = true;
            }
            return State;
        }

        private void BackupInitStorageBalance()
        {
            BackupWarehouseName = WarehouseName;
            // The stored 初始化日期 is turned into text and parsed back with the current culture.
            BackupInitStorageBalanceDate = DateTime.Parse(FormMain.InitStorageBalance.InitStorageBalanceListDS.Tables[0].Rows[OperatingInitStorageBalanceRow]["初始化日期"].ToString());
            BackupStaff = FormMain.InitStorageBalance.InitStorageBalanceListDS.Tables[0].Rows[OperatingInitStorageBalanceRow]["经手人"].ToString();

            ClassInitStorageBalanceDetail aInitStorageBalanceDetail = (ClassInitStorageBalanceDetail)FormMain.InitStorageBalance.InitStorageBalanceDetail[OperatingInitStorageBalanceRow];
            BackupInitStorageBalanceDetailItem.RowCount = aInitStorageBalanceDetail.RowCount;
            // Copy() gives the backup its own rows, so later reloads of the live detail do not
            // change it.
            BackupInitStorageBalanceDetailItem.InitStorageBalanceDetailListDS = aInitStorageBalanceDetail.InitStorageBalanceDetailListDS.Copy();
        }

        private void textBoxMerchandiseCode1_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                // Marked handled so the Enter key is not processed further by the text box.
                e.Handled = true;
                PressEnter1();
            }
        }
        /// <summary>
        /// Checks the code against a 200-character limit, rejects an empty entry and decodes it to
        /// a name. It then reads the current price and quantity from the grid, zero when the item
        /// is not listed yet, and opens the amount dialog with this form so the dialog can call
        /// back. The box is always selected and focused again for the next entry.
        /// </summary>
        private void PressEnter1()
        {
            string ErrorInfo = "";
            string Para = textBoxMerchandiseCode1.Text.Trim();
            ClassData.CheckStringLength(Para, 200, "商品简称或编码", ref ErrorInfo);
            if (ErrorInfo == "")
            {
                if (Para != "")
                {
                    if (Decode(ref textBoxMerchandiseCode1))
                    {
                        string MerchandiseName = textBoxMerchandiseCode1.Text.Trim();
                        decimal Amount = 0;
                        decimal Price = 0;
                        GetDetailInList(MerchandiseName, ref Price, ref Amount);
                        DateTime InitDate = dateTimePickerCheckDate.Value;
                        FormInputInitStorageBalanceByCurrentBalanceAmount aFormInputInitStorageBalanceByCurrentBalanceAmount = new FormInputInitStorageBalanceByCurrentBalanceAmount(null, this, OperatingInitStorageBalanceRow, WarehouseName, InitDate, operatingMerchandiseID, MerchandiseName, CurrentMerchandiseUnit, Price, Amount);
                        aFormInputInitStorageBalanceByCurrentBalanceAmount.ShowDialog(this);
                        // The dialog may have added or changed the row, so the item is selected
                        // again once it closes.
                        this.SelectRow(MerchandiseName);
                    }
                    textBoxMerchandiseCode1.SelectAll();
                    textBoxMerchandiseCode1.Focus();
                }
                else
                {
                    MessageBox.Show(this, "“商品简称”不能为空，请输入商品简称或编码。", "商品简称无效", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    textBoxMerchandiseCode1.SelectAll();
                    textBoxMerchandiseCode1.Focus();
                }
            }
            else
            {
                MessageBox.Show(this, ErrorInfo, "商品简称或编码无效", MessageBoxButtons.OK, MessageBoxIcon.Information);
                textBoxMerchandiseCode1.SelectAll();
                textBoxMerchandiseCode1.Focus();
            }
        }
        /// <summary>
        /// Same lookup as GetDetailInList, reading 单价 before 数量; the ref arguments stay unchanged
        /// when no row matches.
        /// </summary>
        private void GetAmountInDetail(string MerchandiseName, ref decimal Price, ref decimal Amount)
        {
            for (int i = 0; i < dataGridViewList.RowCount; i++)
            {
                string CurrentMerchandiseName = dataGridViewList["商品名称", i].Value.ToString();
                if (MerchandiseName.Trim().ToUpper() == CurrentMerchandiseName.Trim().ToUpper())
                {
                    Price = decimal.Parse(dataGridViewList["单价", i].Value.ToString());
                    Amount = decimal.Parse(dataGridViewList["数量", i].Value.ToString());
                    break;
                }
            }
        }

        private void dataGridViewList_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            // Skipped while Layoutting is set, which breaks the loop caused by ResizeDataGridView
            // changing column widths.
            if (!Layoutting)
            {
                Layoutting = true;
                ClassInterface.ResizeDataGridView(ref dataGridViewList);
                Layoutting = false;
            }
        }

        private void dataGridViewList_Resize(object sender, EventArgs e)
        {
            // Same guard as the column-width handler, for resizes raised while ResizeDataGridView
            // runs.
            if (!Layoutting)
            {
                Layoutting = true;
                ClassInterface.ResizeDataGridView(ref dataGridViewList);
                Layoutting = false;
            }
        }

        private void dataGridViewList_Sorted(object sender, EventArgs e)
        {
            // Sorting moves rows, so the row remembered at the header click is selected again.
            SetListFoucs();
        }
        private void SetListFoucs()
        {
            for (int i = 0; i < dataGridViewList.RowCount; i++)
            {
                // Column 0 is 商品名称, first in the designer's column list, so this matches the name
                // captured by dataGridViewList_MouseDown.
                if (dataGridViewList[0, i].Value.ToString() == CurrentKeyValue)
                {
                    dataGridViewList.CurrentCell = dataGridViewList[0, i];
                    break;
                }
            }
        }

        private void dataGridViewList_MouseDown(object sender, MouseEventArgs e)
        {
            // A header click arrives here before the sort runs, so the selected row's key is read
            // while it is still valid.
            if (e.Button == MouseButtons.Left)
            {
                DataGridView.HitTestInfo Info = dataGridViewList.HitTest(e.X, e.Y);
                if (Info.Type == DataGridViewHitTestType.ColumnHeader && dataGridViewList.CurrentRow != null)
                {
                    // as string gives null for a non-string cell, and then no row matches during
                    // SetListFoucs.
                    CurrentKeyValue = dataGridViewList[0, dataGridViewList.CurrentCellAddress.Y].Value as string;
                }
            }
        }

        private void buttonCancel2_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void dataGridViewList_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // RowIndex -1 is the header row, so header double-clicks do not open the amount
            // dialog.
            if (e.RowIndex >= 0)
            {
                int Drow = dataGridViewList.CurrentCellAddress.Y;
                if (Drow >= 0)
                {
                    string ShortName = dataGridViewList["商品名称", Drow].Value.ToString();
                    textBoxMerchandiseCode1.Text = ShortName;
                    // Same path as the input button: the name goes into the code box and is
                    // decoded again in PressEnter1.
                    this.buttonInputAmount_Click(sender, e);
                }
            }
        }

        private void buttonRefreshCureentAmount_Click(object sender, EventArgs e)
        {
            // Nothing is loaded for an empty grid, so no wait message appears.
            if (dataGridViewList.RowCount > 0)
            {
                string ErrorMessage = "";

                ClassWaitMessage aWaitMessage = new ClassWaitMessage("正在装载数据，请稍候......");
                aWaitMessage.Show();

                if (this.RefreshCurrentAmount(ref ErrorMessage))
                {
                    aWaitMessage.Hide();
                }
                else
                {
                    aWaitMessage.Hide();
                    MessageBox.Show(this, ErrorMessage, "装载当前数量失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
        }
        /// <summary>
        /// For each row, 当前数量 = storage balance - local unaccounted sales; e.g. a balance of 20
        /// with 3 sold locally and not yet posted shows 17. The loop stops at the first failure, so
        /// rows before it keep the new value and later rows keep the old one.
        /// </summary>
        private bool RefreshCurrentAmount(ref string ErrorMessage)
        {
            bool State = true;

            // Clears the shared storage-list loaded flag before any balance is read.
            FormMain.MerchandiseStorage.MerchandiseStorageListLoaded = false;  //更改标识

            for (int i = 0; i < dataGridViewList.RowCount; i++)
            {
                string MerchandiseName = dataGridViewList["商品名称", i].Value as string;

                decimal CurrentAmount = new decimal();
                decimal CurrentPrice = new decimal();
                if (FormMain.MerchandiseStorage.GetMerchandiseStorageBalance(WarehouseName, MerchandiseName, ref CurrentAmount, ref CurrentPrice, ref ErrorMessage))
                {
                    decimal LocalSaleAmount = this.GetLocalSellAmount(WarehouseName, MerchandiseName, ref ErrorMessage);
                    if (ErrorMessage == "")
                    {
                        // The cell is bound to DSUnAccount, so this writes the 当前数量 column of the
                        // copy and not the stored detail.
                        dataGridViewList["当前数量", i].Value = CurrentAmount - LocalSaleAmount;
                    }
                    else
                    {
                        // The message tells the user the refresh button can be pressed to try
                        // again.
                        ErrorMessage += "\n\n获得即时销售数量失败，您可以按“刷新当前数量”按钮再试一次。\n\n";
                        State = false;
                        break;
                    }
                }
                else
                {
                    State = false;
                    break;
                }

            }

            return State;
        }

        /// <summary>
        /// Passes through to FormMain.MerchandiseSplit, filling SplitDS for the warehouse and item;
        /// returns whether that call succeeded.
        /// </summary>
        private bool GetSplitIDList(string WarehouseName, string MerchandiseName, ref DataSet SplitDS, ref string ErrorMessage)
        {
            bool State = false;
            if (FormMain.MerchandiseSplit.GetSplitIDListByInitStorageBalance(WarehouseName, MerchandiseName, ref SplitDS, ref ErrorMessage))    //获得特定内容的商品拆分表
            {
                State = true;
            }
            return State;
        }

        private bool InitStorageBaseInfoExist(string WarehouseName, ref string ErrorMessage)
        {
            bool Exist = false;
            // An empty name returns false with a message, letting callers tell a failed check from
            // a warehouse that has no record.
            if (WarehouseName != "")
            {
                Exist = FormMain.InitStorageBalance.WarehouseNameExist(WarehouseName, ref ErrorMessage);
            }
            else
            {
                ErrorMessage += "仓库不能为空，请选择需要初始化的仓库。";
            }
            return Exist;
        }

        /// <summary>
        /// Sums 销售数量 in the local POS sale detail table for the item where 是否已记账 is '否'; the query
        /// filters only by merchandise name, and WarehouseName is not part of it. Returns 0 and
        /// fills ErrorMessage when an OleDb error is raised.
        /// </summary>
        public decimal GetLocalSellAmount(string WarehouseName, string MerchandiseName, ref string ErrorMessage)
        {
            decimal CurrentAmount = 0;

            try
            {
                OleDbConnection oleCon1 = new OleDbConnection(FormMain.LocalConnectionString);
                OleDbCommand oleCmd1 = new OleDbCommand("SELECT SUM(销售数量) FROM POS销售单详细信息 WHERE 商品名称=? AND 是否已记账='否'", oleCon1);
                // OleDb binds ? placeholders by position, so the parameter name is ignored and
                // only the order of Add calls counts.
                oleCmd1.Parameters.AddWithValue("@商品名称", MerchandiseName ?? "");
                oleCmd1.Connection.Open();
                object C1 = oleCmd1.ExecuteScalar();
                oleCmd1.Connection.Close();
                // SUM over no matching rows gives DBNull, which is treated as 0 rather than
                // parsed.
                if (C1 != null && !Convert.IsDBNull(C1))
                {
                    // The scalar is turned into text and parsed with the current culture.
                    CurrentAmount = decimal.Parse(C1.ToString());
                }
                else
                {
                    CurrentAmount = 0;
                }
            }
            catch (OleDbException eq)
            {
                // Only OleDbException is caught; each provider error is appended with its index,
                // message and source before the fixed error code line.
                for (int i = 0; i < eq.Errors.Count; i++)
                {
                    ErrorMessage += "Index #" + i + "\n" +
                        "Message: " + eq.Errors[i].Message + "\n" +
                        "Source: " + eq.Errors[i].Source + "\n";
                }
                ErrorMessage += "错误代码：0606012250。获得本地商品销售额失败。\n";
            }
            return CurrentAmount;
        }
    }
}
