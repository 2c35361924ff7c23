/*
 * Enters or edits one line of a merchandise loan return document, stored in the shared detail
 * object at FormMain.MerchandiseLoanReturn.LoanReturnDetail[OperatingMerchandiseLoanReturnRow].
 * The constructor only stores which document, line and loan line to work on. The first Activated
 * event loads the merchandise and warehouse lists, then either fills the fields from the stored
 * line or assigns a new line number. A chosen loan line arrives through setMerchandiseInfo.
 * Leaving the price or amount box recomputes the subtotal in SetMoney, and each warehouse change
 * reloads the stock balance and the owed quantity. Saving runs CheckData, then Add or Update on
 * the detail object, and asks ParentWindow to refresh and select the row.
 */
using System;
using System.Data;
using System.Windows.Forms;
using ClassLibraryCommon;
using ClassLibraryOperation.MerchandiseLoan;

namespace WindowsApplicationMain.MerchandiseLoanReturn
{
    public partial class FormInputMerchandiseLoanReturnDetail : Form
    {
        /// <summary>
        /// Values held by merchandiseNameState. It starts empty, SetDetailInfo sets it to valid,
        /// and every change to the name box sets it to not-checked. CheckData looks the merchandise
        /// ID up again only when the state is not valid.
        /// </summary>
        private const string MERCHANDISE_NAME_EMPTY = "空";
        private const string MERCHANDISE_NAME_IS_VALID = "有效";
        private const string MERCHANDISE_NAME_NOT_CHECKED = "尚未检查";
        /// <summary>
        /// Unit prices show at least two and at most six decimals, so 12.5 shows as "12.50" and
        /// 0.1234567 shows as "0.123457".
        /// </summary>
        private const string UNIT_PRICE_FORMAT = "0.00####";
        /// <summary>
        /// Subtotals add thousands separators to the unit-price pattern, so 1234567.5 shows as
        /// "1,234,567.50".
        /// </summary>
        private const string TOTAL_MONEY_FORMAT = "#,##0.00####";
        /// <summary>
        /// The largest subtotal accepted, fourteen digits before the decimal point. SetMoney and
        /// CheckData both compare the rounded subtotal against it.
        /// </summary>
        private const decimal MAX_ALLOW_MONEY = 99999999999999M;
        private const string MONEY_ERROR_TEXT = "您输入的还入单价、还入数量以及计算得到的小计金额都必须是不大于14位的数字，现在小计金额已经超过14位。如果您这笔还入的小计金额确实超过了14位数字，请将这笔还入分成多笔还入输入，避免小计金额的数值过大。";
        private const string MEASURE_ERROR_TEXT = "您输入的还入数量无效。还入数量必须是不大于14位的数字，并且不能小于0（小数点后最多支持6位）。";
        private const string UNIT_PRICE_ERROR_TEXT = "您输入的还入单价无效。还入单价必须是不大于14位的数字，并且不能小于0（小数点后最多支持6位）。";

        /// <summary>
        /// Receives AddDS, UpdateDS, SelectRow and SetMoneyText calls after each successful save,
        /// so its grid and total follow this dialog.
        /// </summary>
        private FormInputMerchandiseLoanReturn ParentWindow;
        private string OperatingMerchandiseLoanReturnID = "";
        /// <summary>
        /// Index into LoanReturnDetail that picks which document's detail object every method reads
        /// and writes.
        /// </summary>
        private int OperatingMerchandiseLoanReturnRow = -1;
        /// <summary>
        /// A value of -1 means a new line is being added; any value of zero or more means an
        /// existing line is being edited.
        /// </summary>
        private int OperatingNumber = -1;
        /// <summary>
        /// Row index in LoanReturnDetailListDS.Tables[0] that SetDetailInfo reads when editing.
        /// </summary>
        private int OperatingNumberRow = -1;
        /// <summary>
        /// Activated fires every time the form regains focus, so this flag limits the loading work
        /// to the first activation.
        /// </summary>
        private bool FirstActive = true;
        /// <summary>
        /// Set by the TextChanged and SelectedIndexChanged handlers and cleared after loading and
        /// after a successful save. FormClosing asks about saving only while it is true.
        /// </summary>
        private bool DataModified;
        private string operatingMerchandiseID = "";
        /// <summary>
        /// The loan document and line being returned. setMerchandiseInfo sets them, ClearAll resets
        /// them, and Add and Update receive them on save.
        /// </summary>
        private string OperatingLoanID = "";
        private int OperatingLoanInnerID = -1;
        private bool AllowDecode = true;
        private string DefaultCategory = "";
        /// <summary>
        /// Records whether MerchandiseStorageDS holds the balance list for the current merchandise.
        /// GetBalance searches that list by warehouse.
        /// </summary>
        private bool MerchandiseStorageLoaded = false;
        private DataSet MerchandiseStorageDS = new DataSet();
        /// <summary>
        /// Stored amount of the line being edited, kept as a positive number. The warehouse handler
        /// adds it to the reported owed quantity.
        /// </summary>
        decimal backupReturnAmount = 0.0M;
        /// <summary>
        /// setMerchandiseInfo sets this, and it decides whether the owed quantity is shown as
        /// reported or with backupReturnAmount added.
        /// </summary>
        bool isSelectedMerchandise = false;
        string merchandiseNameState = FormInputMerchandiseLoanReturnDetail.MERCHANDISE_NAME_EMPTY;
        /// <summary>
        /// Passed unchanged to the loan selection form opened by buttonSelectMerchandise.
        /// </summary>
        string ReturnVendor = "";


        /// <summary>
        /// Only stores its arguments. No data is loaded until the first Activated event.
        /// </summary>
        public FormInputMerchandiseLoanReturnDetail(FormInputMerchandiseLoanReturn ISW, string MerchandiseLoanReturnID, int MerchandiseLoanReturnRow, int Number, int NumberRow, string paraVendor, string LoanID, int LoanInnerID)
        {
            InitializeComponent();
            this.ParentWindow = ISW;
            this.OperatingMerchandiseLoanReturnID = MerchandiseLoanReturnID;
            this.OperatingMerchandiseLoanReturnRow = MerchandiseLoanReturnRow;
            this.OperatingNumber = Number;
            this.OperatingNumberRow = NumberRow;
            this.ReturnVendor = paraVendor;
            this.OperatingLoanID = LoanID;
            this.OperatingLoanInnerID = LoanInnerID;
        }

        private void FormInputMerchandiseLoanReturnDetail_Load(object sender, EventArgs e)
        {
            // Applies ClassInterface.SetImeToHangul to the form's controls. KeyPreview lets the
            // form's KeyDown handler see keys before the focused control does.
            ClassInterface.SetImeToHangul(this.Controls);
            KeyPreview = true;
        }

        //Form被激活，进行一些操作
        private void FormInputMerchandiseLoanReturnDetail_Activated(object sender, EventArgs e)
        {
            if (FirstActive == true)
            {
                // Paints the form before the wait message appears and the slow list loading
                // begins.
                this.Refresh();

                // Cleared before any loading, so activations caused by the wait message or by
                // error boxes do not start the loading again.
                FirstActive = false;
                ClassWaitMessage CWM = new ClassWaitMessage("正在装载数据，请稍候......");
                CWM.Show();

                //装载商品基本信息列表
                LoadMerchandiseInfoList();

                //装载经营店铺/仓库（若未经营任何仓库，亦装载店铺/仓库信息，且无法保存）
                LoadWarehouseList();

                ClassMerchandiseLoanReturnDetail MLRD = (ClassMerchandiseLoanReturnDetail)FormMain.MerchandiseLoanReturn.LoanReturnDetail[this.OperatingMerchandiseLoanReturnRow];

                //如果是“修改”，则显示详细信息列表中已存在的详细信息
                if (OperatingNumber >= 0)
                {
                    // Editing an existing line: the title changes and all fields are filled from
                    // the stored row.
                    this.Text = "修改还入商品信息";
                    SetDetailInfo();
                    textBoxPrice.Focus();
                }
                else
                {
                    //否则生成新的序号
                    int NewNumber = MLRD.GetNewNumber();
                    // A new line gets the next number from the detail object. The warehouse chosen
                    // below depends on whether earlier lines exist.
                    textBoxNumber.Text = NewNumber.ToString();
                    //自动选取最后一次输入的仓库，如果选取得到的序号超过1则表示之前有输入过还入记录，取上一次输入的仓库选中；且仅有一个仓库时，自动选择
                    if (NewNumber > 1)
                    {
                        int previousRow = NewNumber - 1;
                        string previousWarehouse = GetWarehouseShortName(previousRow);
                        // Setting Text on a drop-down-list combo selects the matching item and
                        // fires SelectedIndexChanged. No merchandise is chosen yet, so that
                        // handler only enables saving and marks the data modified.
                        comboBoxWarehouse.Text = previousWarehouse;
                    }
                    else
                    {
                        // Index 0 is treated as the entry that comes before any real warehouse.
                        // With exactly one warehouse row, index 1 selects that warehouse;
                        // otherwise index 0 leaves the choice to the user, and CheckData rejects
                        // it until a warehouse is picked.
                        if (FormMain.Warehouse.RowCount == 1)
                        {
                            comboBoxWarehouse.SelectedIndex = 1;
                        }
                        else
                        {
                            comboBoxWarehouse.SelectedIndex = 0;
                        }
                    }

                    buttonSelectMerchandise.Focus();
                }
                // Filling the fields above fired the change handlers, so the modified flag is
                // cleared here to keep closing without edits from prompting.
                DataModified = false;
                CWM.Hide();

                // The change handlers enabled both save buttons during loading. Disabling them
                // here means they come back only on the user's first edit.
                this.buttonSaveNew.Enabled = false;
                this.buttonSaveClose.Enabled = false;
                // Runs on both branches, so focus ends on the price box whatever the branches
                // focused earlier.
                this.textBoxPrice.Focus();
            }
        }

        /// <summary>
        /// 由明细表中的序号获取相应仓库的中文简称
        /// </summary>
        /// <param name="Number">序号</param>
        /// <returns></returns>
        private string GetWarehouseShortName(int Number)
        {
            // Number is the one-based line number, read from row Number−1 of the detail list. A
            // number with no matching row throws.
            ClassMerchandiseLoanReturnDetail MLRD = (ClassMerchandiseLoanReturnDetail)FormMain.MerchandiseLoanReturn.LoanReturnDetail[this.OperatingMerchandiseLoanReturnRow];
            return MLRD.LoanReturnDetailListDS.Tables[0].Rows[Number - 1]["仓库"].ToString();
        }

        /// <summary>
        /// 修改时显示详细信息列表中已存在的详细信息
        /// </summary>
        private void SetDetailInfo()
        {
            // Fills the fields from row OperatingNumberRow of the stored detail list. Each numeric
            // column is parsed with decimal.Parse, so a non-numeric stored value throws.
            ClassMerchandiseLoanReturnDetail MLRD = (ClassMerchandiseLoanReturnDetail)FormMain.MerchandiseLoanReturn.LoanReturnDetail[this.OperatingMerchandiseLoanReturnRow];
            int currentRow = this.OperatingNumberRow;

            this.textBoxNumber.Text = MLRD.LoanReturnDetailListDS.Tables[0].Rows[currentRow]["单内序号"].ToString();
            this.operatingMerchandiseID = MLRD.LoanReturnDetailListDS.Tables[0].Rows[currentRow]["商品内码"].ToString();
            this.textBoxShortName.Text = FormMain.MerchandiseInfo.GetMerchandiseShowName(this.operatingMerchandiseID);
            // Must come after the name text is assigned, because that assignment fires
            // TextChanged, which sets the state to not-checked.
            this.merchandiseNameState = FormInputMerchandiseLoanReturnDetail.MERCHANDISE_NAME_IS_VALID;
            this.textBoxUnit.Text = MLRD.LoanReturnDetailListDS.Tables[0].Rows[currentRow]["计量单位"].ToString();
            this.textBoxPrice.Text = decimal.Parse(MLRD.LoanReturnDetailListDS.Tables[0].Rows[currentRow]["还入单价"].ToString()).ToString(FormInputMerchandiseLoanReturnDetail.UNIT_PRICE_FORMAT);
            // The stored amount may be negative, so its magnitude is shown: a stored −5 shows as
            // 5. It is also kept in backupReturnAmount for the owed calculation.
            decimal returnAmount = Math.Abs(decimal.Parse(MLRD.LoanReturnDetailListDS.Tables[0].Rows[currentRow]["还入数量"].ToString()));
            this.textBoxAmount.Text = returnAmount.ToString("0.########");
            this.backupReturnAmount = returnAmount;
            this.textBoxMoney.Text = decimal.Parse(MLRD.LoanReturnDetailListDS.Tables[0].Rows[currentRow]["金额"].ToString()).ToString(FormInputMerchandiseLoanReturnDetail.TOTAL_MONEY_FORMAT);
            // When this changes the selection, SelectedIndexChanged runs with
            // operatingMerchandiseID and backupReturnAmount already set above. It needs both to
            // show the stock balance and the owed quantity, so they must be assigned first.
            ClassData.SetText(ref this.comboBoxWarehouse, MLRD.LoanReturnDetailListDS.Tables[0].Rows[currentRow]["仓库"].ToString());
        }

        //截获热键
        private void FormInputMerchandiseLoanReturnDetail_KeyDown(object sender, KeyEventArgs e)
        {

        }

        /// <summary>
        /// 装载商品基本信息列表
        /// </summary>
        private void LoadMerchandiseInfoList()
        {
            string ErrorMessage = "";
            // Loads the merchandise list with the "是" argument. On failure a message is shown and
            // activation continues with whatever list is already held.
            if (FormMain.MerchandiseInfo.MerchandiseListLoad("是", ref ErrorMessage) == false)
            {
                ErrorMessage = ErrorMessage + "错误代码：0710181040。装载正在经营的商品列表失败。" + "\n";
                MessageBox.Show(this, ErrorMessage, "装载正在经营的商品列表失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

            }
        }

        /// <summary>
        /// 装载经营店铺/仓库（若未经营任何仓库，亦装载店铺/仓库信息，但无法保存）
        /// </summary>
        private void LoadWarehouseList()
        {
            string ErrorMessage = "";
            // The warehouse combo is filled only when loading succeeds. On failure it keeps its
            // previous items and a message is shown.
            if (FormMain.Warehouse.Load(ref ErrorMessage) == true)
            {
                FormMain.Warehouse.FillComboBox(ref this.comboBoxWarehouse);
            }
            else
            {
                ErrorMessage = ErrorMessage + "错误代码：0710181041。装载店铺/仓库信息列表失败。" + "\n";
                MessageBox.Show(this, ErrorMessage, "装载店铺/仓库信息列表失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        //编辑数据后将“保存”按钮激活
        private void textBoxShortName_TextChanged(object sender, EventArgs e)
        {
            // Save-and-new is offered only when adding (OperatingNumber −1), so an edited line can
            // only be saved and closed.
            if (OperatingNumber == -1)
            {
                //在单据增加记录中的保存新增按钮
                this.buttonSaveNew.Enabled = true;
            }
            this.buttonSaveClose.Enabled = true;
            this.DataModified = true;
            this.merchandiseNameState = FormInputMerchandiseLoanReturnDetail.MERCHANDISE_NAME_NOT_CHECKED;
        }

        //编辑数据后将“保存”按钮激活
        private void textBoxPrice_TextChanged(object sender, EventArgs e)
        {
            this.buttonSaveClose.Enabled = true;
            this.DataModified = true;
        }

        private void textBoxAmount_TextChanged(object sender, EventArgs e)
        {
            this.buttonSaveClose.Enabled = true;
            this.DataModified = true;
        }

        private void comboBoxWarehouse_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.buttonSaveClose.Enabled = true;
            this.DataModified = true;

            //当库存余额涉及更新时，重读一次库存（包括可能的负库存冲销）
            string MessageString = "";
            // Nothing is reloaded until a merchandise is chosen. Both the balance and the owed
            // quantity depend on operatingMerchandiseID.
            if (this.operatingMerchandiseID != "")
            {
                // The balance list is fetched again on every warehouse change for the current
                // merchandise. If the fetch fails, the balance box shows a message instead of a
                // number.
                if (FormMain.MerchandiseStorage.GetMerchandiseStorageBalanceList(this.operatingMerchandiseID, ref MerchandiseStorageDS, ref MessageString) == true)
                {
                    MerchandiseStorageLoaded = true;
                }
                else
                {
                    MerchandiseStorageLoaded = false;
                    this.textBoxStorageBalance.Text = "未能获得当前库存数量";
                }

                if (MerchandiseStorageLoaded == true)
                {
                    // The placeholder and an empty selection show no balance. A warehouse missing
                    // from the balance list shows 0, because GetBalance returns 0 when no row
                    // matches.
                    if (this.comboBoxWarehouse.Text != "- 请选择 -" && this.comboBoxWarehouse.Text != "")
                    {
                        decimal CurBalance = GetBalance(this.comboBoxWarehouse.Text.Trim());
                        this.textBoxStorageBalance.Text = CurBalance.ToString("#,##0.######");
                    }
                }

                //获得拖欠或者根据“金额”列判断是否已还
                ClassMerchandiseLoanReturnDetail MLRD = (ClassMerchandiseLoanReturnDetail)FormMain.MerchandiseLoanReturn.LoanReturnDetail[this.OperatingMerchandiseLoanReturnRow];
                decimal notReturnAmount = 0.0M;
                // Asks for the quantity still owed on the chosen loan line. On failure the owed
                // box is set to "0", so CheckData rejects any positive amount: an amount of 1 is
                // greater than 0.
                if (MLRD.getNotReturnAmount(OperatingLoanID, OperatingLoanInnerID, ref notReturnAmount, ref MessageString))
                {
                    // A freshly selected loan line shows the reported owed quantity as it is.
                    if (isSelectedMerchandise)
                    {
                        this.textBoxNotReturn.Text = notReturnAmount.ToString("#,##0.######");
                    }
                    else
                    {
                        // When editing an existing line, the owed quantity shown is the quantity
                        // stored on this line plus what getNotReturnAmount reports. For
                        // example, 5 stored and 3 reported shows 8, so CheckData then accepts up
                        // to 8 on re-save. A line picked through setMerchandiseInfo shows the
                        // reported amount unchanged.
                        decimal validNotReturnAmount = backupReturnAmount + notReturnAmount;
                        this.textBoxNotReturn.Text = validNotReturnAmount.ToString("#,##0.######");
                    }
                }
                else
                {
                    textBoxNotReturn.Text = "0";
                    MessageBox.Show(this, MessageString, "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    
                }
                

            }
        }

        private void richTextBoxMemo_TextChanged(object sender, EventArgs e)
        {
            this.buttonSaveClose.Enabled = true;
            this.DataModified = true;
        }

        //关闭Form前判断数据是否已经更新
        private void FormInputMerchandiseLoanReturnDetail_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (this.DataModified == true)
            {
                // Yes saves and closes, or keeps the form open if saving fails. No closes and
                // discards the edits. Cancel keeps the form open.
                switch (MessageBox.Show(this, "数据尚未保存，是否保存对数据的修改？", "确认", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question))
                {
                    case DialogResult.Yes:
                        //保存
                        string ErrorMessage = "";
                        // The save already selects the row in the parent. Here the parent's total
                        // is also updated and the row is selected again before closing.
                        if (SaveMerchandiseLoanReturnDetail(ref ErrorMessage) == true)
                        {
                            ClassMerchandiseLoanReturnDetail MLRD = (ClassMerchandiseLoanReturnDetail)FormMain.MerchandiseLoanReturn.LoanReturnDetail[this.OperatingMerchandiseLoanReturnRow];

                            this.ParentWindow.SetMoneyText(MLRD.TotalMoney().ToString("#,##0.00"));

                            // Uses the line number shown in the form to select the saved row in
                            // the parent.
                            int thisNumber = int.Parse(this.textBoxNumber.Text);
                            this.ParentWindow.SelectRow(thisNumber);
                            DataModified = false;
                        }
                        else
                        {
                            MessageBox.Show(this, ErrorMessage, "保存还入单详细信息失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            e.Cancel = true;
                        }
                        break;
                    case DialogResult.No:
                        //不保存
                        break;
                    case DialogResult.Cancel:
                        //取消关闭
                        e.Cancel = true;
                        break;
                }
            }
        }   

        //进入时选取所有字符
        private void textBoxPrice_Enter(object sender, EventArgs e)
        {
            textBoxPrice.SelectAll();
        }

        //进入时选取所有字符
        private void textBoxAmount_Enter(object sender, EventArgs e)
        {
            textBoxAmount.SelectAll();
        }

        //离开主键价格时计算金额
        private void textBoxPrice_Leave(object sender, EventArgs e)
        {
            // Validation is skipped when focus is moving to Cancel, so the user can always leave
            // with invalid input.
            if (this.ActiveControl!=buttonCancel)
            {
                if (SetMoney() == false)
                {
                    // After a failed calculation, focus returns to the price box unless the user
                    // moved to the amount box, which is the other half of the calculation, or to
                    // Cancel.
                    if (this.ActiveControl != textBoxAmount && this.ActiveControl != buttonCancel)
                    {
                        textBoxPrice.Focus();
                    }
                }
            }
        }

        //离开数量时计算金额
        private void textBoxAmount_Leave(object sender, EventArgs e)
        {
            if (this.ActiveControl!=buttonCancel)
            {
                if (SetMoney() == false)
                {
                    // Mirrors the price handler: the price box and Cancel are the destinations
                    // that keep focus where the user sent it.
                    if (this.ActiveControl != textBoxPrice && this.ActiveControl != buttonCancel)
                    {
                        textBoxAmount.Focus();
                    }
                }
            }
        }

        /// <summary>
        /// 计算小计金额，并在必要时更新显示小计金额
        /// </summary>
        /// <returns>主键信息是否准备齐全、正确</returns>
        private bool SetMoney()
        {
            //判断该还入货款
            bool MessageType = false;
            // Empty fields become zero before validation, so an empty field gives a subtotal of 0
            // instead of an error. These writes fire TextChanged and mark the data modified.
            if (textBoxPrice.Text == "")
            {
                textBoxPrice.Text = "0.00";
            }
            if (textBoxAmount.Text == "")
            {
                textBoxAmount.Text = "0";
            }

            // Both boxes must pass ClassData.IsValidNumber before anything is parsed. A failure
            // shows the matching message and selects the bad box.
            if (ClassData.IsValidNumber(this.textBoxPrice.Text.Trim(), true))
            {
                if (ClassData.IsValidNumber(this.textBoxAmount.Text.Trim(), true))
                {
                    try
                    {
                        decimal Price = decimal.Parse(this.textBoxPrice.Text.Trim());
                        decimal Amount = decimal.Parse(this.textBoxAmount.Text.Trim());
                        // Rounded to six decimals using decimal's default round-half-to-even. For
                        // example, 2.5 × 4 shows as "10.00", 0.0000015 becomes 0.000002, and
                        // 0.0000025 also becomes 0.000002.
                        decimal Money = Math.Round(Price * Amount, 6);
                        // The subtotal is shown even when it exceeds the limit. Only the return
                        // value and the message mark it as rejected.
                        this.textBoxMoney.Text = Money.ToString(FormInputMerchandiseLoanReturnDetail.TOTAL_MONEY_FORMAT);

                        if (Money > FormInputMerchandiseLoanReturnDetail.MAX_ALLOW_MONEY)
                        {
                            // The over-limit message is not shown while Cancel has focus.
                            if (this.ActiveControl != buttonCancel)
                            {
                                MessageBox.Show(this, FormInputMerchandiseLoanReturnDetail.MONEY_ERROR_TEXT, "小计金额无效", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            }
                        }
                        else
                        {
                            MessageType = true;
                        }
                    }
                    catch
                    {
                        // Parse failures and a decimal overflow in the product of two large
                        // numbers land here and are reported as an invalid subtotal.
                        MessageBox.Show(this, FormInputMerchandiseLoanReturnDetail.MONEY_ERROR_TEXT, "小计金额无效", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                }
                else
                {
                    MessageBox.Show(this, FormInputMerchandiseLoanReturnDetail.MEASURE_ERROR_TEXT, "还入数量无效", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    this.textBoxAmount.SelectAll();
                    this.textBoxAmount.Focus();
                }
            }
            else
            {
                MessageBox.Show(this, FormInputMerchandiseLoanReturnDetail.UNIT_PRICE_ERROR_TEXT, "还入单价无效", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                this.textBoxPrice.SelectAll();
                this.textBoxPrice.Focus();
            }

            // True only when both inputs are valid numbers and the rounded subtotal is within
            // MAX_ALLOW_MONEY.
            return MessageType;
        }

        /// <summary>
        /// Clears the merchandise, the amounts and the loan link for the next line. The number box
        /// and the warehouse selection stay as they are, so the next line starts in the same
        /// warehouse.
        /// </summary>
        private void ClearAll()
        {
            textBoxShortName.Text = "";
            textBoxUnit.Text = "";
            textBoxStorageBalance.Text = "";
            textBoxPrice.Text = "";
            textBoxAmount.Text = "";
            textBoxMoney.Text = "";
            textBoxNotReturn.Text = "";
            operatingMerchandiseID = "";
            OperatingLoanID = "";
            OperatingLoanInnerID = -1;
        }

        /// <summary>
        /// 针对明细信息进行全面的检查
        /// </summary>
        /// <returns>检查结果（若为“”则表示通过检查）</returns>
        private string CheckData()
        {
            // Messages are appended to this header. If nothing was appended, the header alone is
            // turned into "" to mean every check passed.
            string ErrorString = "请检查以下项目：\n";

            string TextValue = this.textBoxShortName.Text.Trim();
            string CheckedValue = "";
            if (TextValue == "")
            {
                ErrorString = ErrorString + "“商品”不能为空。" + "\n";
            }
            else
            {
                // CheckStringLength fills CheckedValue with a message when the name is longer than
                // 200 characters. Otherwise it stays empty.
                ClassData.CheckStringLength(TextValue, 200, "商品名称", ref CheckedValue);
                if (CheckedValue == "")
                {
                    // Text set by setMerchandiseInfo leaves the state at not-checked, so the
                    // merchandise ID is checked for existence. An ID loaded from a stored line is
                    // not checked again.
                    if (this.merchandiseNameState != FormInputMerchandiseLoanReturnDetail.MERCHANDISE_NAME_IS_VALID)
                    {
                        if (FormMain.MerchandiseInfo.MerchandiseIDExist(this.operatingMerchandiseID) == false)
                        {
                            ErrorString = ErrorString + "无此商品，商品名称或编码不存在。" + "\n";
                        }
                    }
                }
                else
                {
                    ErrorString = ErrorString + CheckedValue;
                }

            }

            // The price may be zero but not empty, invalid or negative.
            if (textBoxPrice.Text == "")
            {
                ErrorString = ErrorString + "“还入单价”不能为空。" + "\n";
            }
            else if (ClassData.IsValidNumber(textBoxPrice.Text.Trim()) == false)
            {
                ErrorString = ErrorString + "“还入单价”无效。" + "“还入单价”必须是不大于14位的数字（不含正负号和小数点，小数点后最多支持6位）。" + "\n";
            }
            else if (decimal.Parse(textBoxPrice.Text.Trim()) < 0.0M)
            {
                ErrorString = ErrorString + "“还入单价”无效。" + "“还入单价”不能为负数。" + "\n";
            }

            // The amount must be greater than zero and no larger than the owed quantity. With owed
            // "8", an amount of 9 is rejected. The owed box is formatted with thousands
            // separators, such as "1,200", which decimal.Parse accepts by default.
            if (this.textBoxAmount.Text == "")
            {
                ErrorString = ErrorString + "“还入数量”不能为空。" + "\n";
            }
            else if (ClassData.IsValidNumber(this.textBoxAmount.Text.Trim()) == false)
            {
                ErrorString = ErrorString + "“还入数量”无效。" + "“还入数量”必须是不大于14位的数字（不含正负号和小数点，小数点后最多支持6位）。" + "\n";
            }
            else if (decimal.Parse(this.textBoxAmount.Text.Trim()) <= 0.0M)
            {
                ErrorString = ErrorString + "“还入数量”无效。" + "“还入数量”不能为负数或零。" + "\n";
            }
            else if (this.textBoxNotReturn.Text.Trim() == "")
            {
                ErrorString = ErrorString + "未能获得目前拖欠的商品数量，请先选择要还入的借出单商品。" + "\n";
            }
            else if (decimal.Parse(this.textBoxAmount.Text.Trim()) > decimal.Parse(this.textBoxNotReturn.Text.Trim()))
            {
                ErrorString = ErrorString + "“还入数量”大于目前拖欠的商品数量，请核实后重新输入要还入的商品数量。" + "\n";
            }

            decimal Money = 0.0M;
            if (this.textBoxMoney.Text.Trim() != "")
            {
                // The subtotal box also carries thousands separators, and it is parsed the same
                // way.
                Money = decimal.Parse(this.textBoxMoney.Text);
                if (Money > FormInputMerchandiseLoanReturnDetail.MAX_ALLOW_MONEY)
                {
                    ErrorString = ErrorString + FormInputMerchandiseLoanReturnDetail.MONEY_ERROR_TEXT + "\n";
                }
            }

            // The placeholder text counts as no warehouse chosen.
            if (this.comboBoxWarehouse.Text == "- 请选择 -" || this.comboBoxWarehouse.Text == "")
            {
                ErrorString = ErrorString + "“还入仓库”不能为空。您需要选择一个还入仓库。" + "\n";
            }

            CheckedValue = "";
            // The warehouse name is limited to 50 characters. The check runs even when the name is
            // empty.
            ClassData.CheckStringLength(this.comboBoxWarehouse.Text.Trim(), 50, "还入仓库", ref CheckedValue);
            if (CheckedValue != "")
            {
                ErrorString = ErrorString + CheckedValue;
            }

            if (ErrorString == "请检查以下项目：\n")
            {
                ErrorString = "";
            }
            return ErrorString;
        }
                
        /// <summary>
        /// 保存单条单据明细详细信息
        /// </summary>
        private bool SaveMerchandiseLoanReturnDetail(ref string ErrorMessage)
        {
            // Returns false with CheckData's messages when validation fails, and nothing is saved
            // in that case. Otherwise it adds or updates the line and refreshes the parent.
            bool FunctionReturn = false;
            
            //确定要更新
            decimal Money = 0.0M;
            int thisNumber = 0;
            ErrorMessage = CheckData();
            if (ErrorMessage == "")
            {
                //保存
                thisNumber = int.Parse(this.textBoxNumber.Text);
                string thisMerchandiseShortName = this.textBoxShortName.Text.Trim();
                string thisUnit = this.textBoxUnit.Text;

                //防止金额中出现类似0.0000005这类数字，再进行一次四舍五入
                decimal returnPrice = 0.0M;
                // The subtotal is recomputed from the price and amount text rather than read from
                // the subtotal box, and rounded again to six decimals.
                if (textBoxPrice.Text != "")
                {
                    returnPrice = decimal.Parse(this.textBoxPrice.Text);
                }
                decimal returnAmount = 0.0M;
                if (this.textBoxAmount.Text != "")
                {
                    returnAmount = decimal.Parse(this.textBoxAmount.Text);
                }

                Money = Math.Round(returnPrice * returnAmount, 6);
                string thisWarehouse = this.comboBoxWarehouse.Text.Trim();

                ClassWaitMessage CWM = new ClassWaitMessage("正在保存数据，请稍候......");
                CWM.Show();

                ClassMerchandiseLoanReturnDetail MLRD = (ClassMerchandiseLoanReturnDetail)FormMain.MerchandiseLoanReturn.LoanReturnDetail[this.OperatingMerchandiseLoanReturnRow];
                // The line number decides between adding and updating: a number not yet in the
                // detail object adds a new line, and an existing number replaces it.
                if (MLRD.NumberExist(thisNumber) == false)
                {
                    //新增数据
                    if (MLRD.Add(thisNumber, OperatingLoanID, OperatingLoanInnerID, operatingMerchandiseID, thisMerchandiseShortName, thisUnit, returnPrice, returnAmount, Money, thisWarehouse, ref ErrorMessage) == true)
                    {
                        // The parent must copy the new line into its own data before it can select
                        // it.
                        ParentWindow.AddDS(thisNumber);
                        ParentWindow.SelectRow(thisNumber);
                        FunctionReturn = true;
                    }
                    else
                    {
                        ErrorMessage = ErrorMessage + "错误代码：0710182324。新增还入单详细信息失败。" + "\n";
                    }
                }
                else
                {
                    //修改数据
                    if (MLRD.Update(thisNumber, OperatingLoanID, OperatingLoanInnerID, operatingMerchandiseID, thisMerchandiseShortName, thisUnit, returnPrice, returnAmount, Money, thisWarehouse, ref ErrorMessage) == true)
                    {
                        //修改现有数据已经设置过“明细详细信息列表对象的同时更新数据”
                        ParentWindow.UpdateDS(thisNumber);
                        ParentWindow.SelectRow(thisNumber);
                        FunctionReturn = true;
                    }
                    else
                    {
                        ErrorMessage = ErrorMessage + "错误代码：0710182325。更新还入单详细信息失败。" + "\n";
                    }
                }
                // The wait message is hidden after either outcome of Add or Update.
                CWM.Hide();
            }

            return FunctionReturn;
        }

        //保存并新增
        private void buttonSaveNew_Click(object sender, EventArgs e)
        {
            string ErrorMessage = "";
            // The number is read before saving because ClearAll and the new number below replace
            // the box contents, and the saved row still has to be selected.
            int thisNumber = int.Parse(this.textBoxNumber.Text);
            if (SaveMerchandiseLoanReturnDetail(ref ErrorMessage) == true)
            {
                ClearAll();
                ClassMerchandiseLoanReturnDetail MLRD = (ClassMerchandiseLoanReturnDetail)FormMain.MerchandiseLoanReturn.LoanReturnDetail[this.OperatingMerchandiseLoanReturnRow];

                // The parent's total shows the magnitude of the detail object's total money.
                decimal totalMoney = Math.Abs(MLRD.TotalMoney());
                this.ParentWindow.SetMoneyText(totalMoney.ToString("#,##0.00"));

                this.ParentWindow.SelectRow(thisNumber);
                // The next number is taken after the save, so it follows the line just added.
                thisNumber = MLRD.GetNewNumber();
                this.textBoxNumber.Text = thisNumber.ToString();
                this.textBoxShortName.Focus();
                // Cleared last, because ClearAll and the new number fired the change handlers.
                DataModified = false;
            }
            else
            {
                MessageBox.Show(this, ErrorMessage, "保存还入单详细信息失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        //保存并退出
        private void buttonSaveClose_Click(object sender, EventArgs e)
        {
            string ErrorMessage = "";            
            if (SaveMerchandiseLoanReturnDetail(ref ErrorMessage) == true)
            {
                ClassMerchandiseLoanReturnDetail MLRD = (ClassMerchandiseLoanReturnDetail)FormMain.MerchandiseLoanReturn.LoanReturnDetail[this.OperatingMerchandiseLoanReturnRow];
                // Marks the parent's document as changed, so the new line counts as unsaved there.
                ParentWindow.DataModified = true;
                decimal totalMoney = Math.Abs(MLRD.TotalMoney());
                this.ParentWindow.SetMoneyText(totalMoney.ToString("0.00####"));

                int thisNumber = int.Parse(this.textBoxNumber.Text);
                this.ParentWindow.SelectRow(thisNumber);

                // Cleared before Close so FormClosing does not ask about saving again.
                DataModified = false;
                this.Close();
            }
            else
            {
                MessageBox.Show(this, ErrorMessage, "保存还入单详细信息失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// 点击的时候选择借出单商品
        /// </summary>
        private void buttonSelectMerchandise_Click(object sender, EventArgs e)
        {
            // Opens the loan selection form with this form and ReturnVendor. setMerchandiseInfo is
            // the public method through which a chosen loan line is shown here.
            WindowsApplicationMain.MerchandiseLoan.FormMerchandiseLoan f = new WindowsApplicationMain.MerchandiseLoan.FormMerchandiseLoan(this, true, ReturnVendor);
            f.ShowDialog();
        }

        /// <summary>
        /// 显示选取的商品信息
        /// </summary>
        /// <param name="MerchandiseID">商品内码</param>
        /// <param name="MerchandiseName">品名</param>
        /// <param name="Unit">计量单位</param>
        public void setMerchandiseInfo(string LoanID, int LoanInnerID, string MerchandiseID, string MerchandiseName, decimal notReturnAmount, string Unit, decimal Price, decimal totalMoney, string warehouse)
        {
            // Shows a chosen loan line. The amount defaults to the full owed quantity, and the
            // subtotal is the totalMoney passed in, not recomputed. Each text assignment fires its
            // change handler, which enables the save buttons.
            this.OperatingLoanID = LoanID;
            this.OperatingLoanInnerID = LoanInnerID;
            this.operatingMerchandiseID = MerchandiseID;
            this.textBoxShortName.Text = MerchandiseName;
            this.textBoxNotReturn.Text = notReturnAmount.ToString("#,##0.######");
            this.textBoxUnit.Text = Unit;
            this.textBoxPrice.Text = Price.ToString(FormInputMerchandiseLoanReturnDetail.UNIT_PRICE_FORMAT);
            this.textBoxAmount.Text = notReturnAmount.ToString("0.######");
            this.textBoxMoney.Text = totalMoney.ToString(FormInputMerchandiseLoanReturnDetail.TOTAL_MONEY_FORMAT);
            // Must be set before ShowWarehouseInList, because the selection change it causes
            // recomputes the owed box. With the flag set, the reported owed quantity is shown
            // without backupReturnAmount added.
            this.isSelectedMerchandise = true;
            ShowWarehouseInList(warehouse);
        }

        /// <summary>
        /// //解码，成功返回true，失败返回false，将相关信息放入对应变量中保存
        /// </summary>
        /// <returns></returns>
        private bool Decode()
        {
            bool FunctionReturn = false;


            string ErrorMessage = "";
            // Reloads the merchandise list, then looks up the typed name with
            // MerchandiseListDecode. A match stores its ID; no match shows a message and returns
            // focus to the name box.
            if (FormMain.MerchandiseInfo.MerchandiseListLoad("是", ref ErrorMessage) == true)
            {
                //解出商品内码
                DataRow thisDataRow = FormMain.MerchandiseInfo.MerchandiseListDS.Tables[0].NewRow();
                thisDataRow = FormMain.MerchandiseInfo.MerchandiseListDecode(this.textBoxShortName.Text.Trim(), false);
                if (thisDataRow != null)
                {
                    this.operatingMerchandiseID = thisDataRow["商品内码"].ToString();
                    FunctionReturn = true;
                }
                else
                {
                    MessageBox.Show(this, "无此商品，请核对后重新输入。", "商品名称或编码无效", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    textBoxShortName.SelectAll();
                    textBoxShortName.Focus();
                }
            }
            else
            {
                ErrorMessage = ErrorMessage + "错误代码：0710192358。装载商品基本信息列表失败。" + "\n";
                MessageBox.Show(this, ErrorMessage, "装载商品基本信息列表失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }

            return FunctionReturn;
        }

        //取消对数据字典的编辑
        private void buttonCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// 用指定的商品内码从商品基本信息列表中获取相应的计量单位和进货参考单价
        /// </summary>
        /// <param name="merchandiseID">商品内码</param>
        /// <param name="Unit">计量单位</param>
        /// <param name="REFCost">进货参考单价</param>
        private void GetMerchandiseDetail(string merchandiseID, ref string Unit, ref decimal REFCost)
        {
            // Finds the first row whose ID matches after trimming and ignoring case. If none
            // matches, Unit and REFCost keep the values passed in. A non-numeric reference cost
            // throws.
            for (int i = 0; i < FormMain.MerchandiseInfo.MerchandiseListDS.Tables[0].Rows.Count; i++)
            {
                if (FormMain.MerchandiseInfo.MerchandiseListDS.Tables[0].Rows[i]["商品内码"].ToString().Trim().ToUpper() == merchandiseID.Trim().ToUpper())
                {
                    Unit = FormMain.MerchandiseInfo.MerchandiseListDS.Tables[0].Rows[i]["计量单位"].ToString();
                    REFCost = decimal.Parse(FormMain.MerchandiseInfo.MerchandiseListDS.Tables[0].Rows[i]["参考进价"].ToString());
                    break;
                }
            }
        }

        /// <summary>
        /// 启动“选择商品”界面
        /// </summary>
        /// <param name="DefaultCategoryName">缺省的商品类别</param>
        /// <param name="ErrorMessage">如果发生错误，输出错误信息</param>
        /// <returns>选择状态（如果用户执行了“选择”操作，则选择的商品内码被设置到主程序的“选择的商品内码”，并被传回；如果是“取消”操作，不设置，并返回空值）</returns>
        private string ChooseMerchandiseInTree(string DefaultCategoryName, ref string ErrorMessage)
        {
            // Returns "" when the merchandise list cannot be loaded. Otherwise it returns
            // FormMain.ChoosedMerchandiseID as it stands after the tree dialog closes.
            string SelectStatus = "";
            if (FormMain.MerchandiseInfo.MerchandiseListLoad("是", ref ErrorMessage) == true)
            {
                FormChooseMerchandiseInTree FCMIT = new FormChooseMerchandiseInTree(DefaultCategoryName, "");
                FCMIT.ShowDialog(this);

                //从主程序中读取所选择的商品内码
                SelectStatus = FormMain.ChoosedMerchandiseID;

                // A form shown with ShowDialog is not disposed when it closes, so it is disposed
                // explicitly.
                FCMIT.Dispose();
            }
            else
            {
                ErrorMessage = ErrorMessage + "错误代码：0508102352。装载商品基本信息列表失败。" + "\n";
            }

            return SelectStatus;
        }

        private void buttonManagmentWarehouse_Click(object sender, EventArgs e)
        {
            // Cleared first, so a still-empty value after the dialog means no mode was chosen and
            // nothing further opens.
            FormMain.ChoosedWarehouseMode = "";
            WindowsApplicationMain.WarehouseInfo.FormChooseMode FCM = new WindowsApplicationMain.WarehouseInfo.FormChooseMode();
            FCM.ShowDialog(this);

            if (FormMain.ChoosedWarehouseMode != "")
            {
                WindowsApplicationMain.WarehouseInfo.FormWarehouseInfo FWoI = new WindowsApplicationMain.WarehouseInfo.FormWarehouseInfo(FormMain.ChoosedWarehouseMode, "选择");
                FWoI.MinimizeBox = false;
                FWoI.WindowState = FormWindowState.Normal;
                FWoI.StartPosition = FormStartPosition.CenterScreen;
                FWoI.ShowDialog(this);

                //刷新数据，显示最近一次选择（通常就是新建）的仓库
                LoadWarehouseList();

                // The combo is refilled first, so a warehouse just created in the dialog can be
                // found and selected by FormMain.ChoosedWarehouseName.
                ShowWarehouseInList(FormMain.ChoosedWarehouseName);
            }
        }

        /// <summary>
        /// 在下拉列表中选定指定的仓库
        /// </summary>
        /// <param name="WarehouseName">仓库名称/中文简称</param>
        private void ShowWarehouseInList(string WarehouseName)
        {
            //在列表表中选择新建的条目
            comboBoxWarehouse.SelectedIndex = -1;
            // Clearing the selection first means an unmatched name leaves nothing selected. Names
            // are compared trimmed and ignoring case, and the first match wins.
            for (int i = 0; i < comboBoxWarehouse.Items.Count; i++)
            {
                if (comboBoxWarehouse.Items[i].ToString().Trim().ToUpper() == WarehouseName.Trim().ToUpper())
                {
                    comboBoxWarehouse.SelectedIndex = i;
                    break;
                }
            }
        }

        private void textBoxShortName_KeyDown(object sender, KeyEventArgs e)
        {
            // The Enter key moves the user through the form in order: name, price, amount,
            // warehouse, then the enabled save button.
            if (e.KeyCode == Keys.Enter)
            {
                textBoxPrice.SelectAll();
                textBoxPrice.Focus();
            }
        }

        private void textBoxShortName_Leave(object sender, EventArgs e)
        {
        }

        private void comboBoxWarehouse_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                // When adding, Enter on the warehouse box goes to save-and-new; when editing, that
                // button stays disabled, so focus goes to save-and-close.
                if (this.buttonSaveNew.Enabled == true)
                {
                    this.buttonSaveNew.Focus();
                }
                else
                {
                    this.buttonSaveClose.Focus();
                }
            }
        }

        private void textBoxPrice_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                textBoxAmount.SelectAll();
                textBoxAmount.Focus();
            }
        }

        private void textBoxAmount_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                comboBoxWarehouse.SelectAll();
                comboBoxWarehouse.Focus();
            }
        }

        /// <summary>
        /// Returns the 数量余额 of the first row whose 仓库 equals the name exactly, with case counting.
        /// It returns 0 when no row matches.
        /// </summary>
        private decimal GetBalance(string WarehouseName)
        {
            decimal CurBalance = 0.0M;
            for (int i = 0; i < MerchandiseStorageDS.Tables[0].Rows.Count; i++)
            {
                string RowWarehouse = MerchandiseStorageDS.Tables[0].Rows[i]["仓库"].ToString();
                if (WarehouseName == RowWarehouse)
                {
                    CurBalance = decimal.Parse(MerchandiseStorageDS.Tables[0].Rows[i]["数量余额"].ToString());
                    break;
                }
            }
            return CurBalance;
        }

    }
}
