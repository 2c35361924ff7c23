/*
 * A modal dialog for entering or editing one line of the "变入" (target) side of a merchandise
 * transform document. The document is the ClassTransformDetail at
 * FormMain.MerchandiseTransform.TransformDetail[OperatingTransformRow], and the owning
 * FormInputMerchandiseTransform window is refreshed after each save. On first activation it loads
 * the merchandise list and then either fills the fields from an existing row or asks for a fresh
 * line number. The user names a product by typing a name or code, which is resolved on leaving the
 * box, or by picking from a tree. Price and amount are multiplied into a subtotal, validated, and
 * then added or updated in the shared detail object.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using ClassLibraryCommon;                               //包含此模块才能使用通用过程模块中的函数
using ClassLibraryUserInfo;
using ClassLibraryMerchandiseInfo;
using ClassLibraryOperation;
using ClassLibraryOperation.MerchandiseTransform;
using System.Data.SqlClient;

namespace WindowsApplicationMain.MerchandiseTransform
{
    /// <summary>
    /// FormInputMerchandiseTransformTargetDetail 的摘要说明。
    /// </summary>
    public class FormInputMerchandiseTransformTargetDetail : System.Windows.Forms.Form
    {
        private System.Windows.Forms.TextBox textBoxStorageBalance;
        /// <summary>
        /// Owning document window; it is told to add, update and select rows, redisplay the target
        /// total and mark itself modified after each save, and its currentWarehouse decides whether
        /// a stock balance can be shown.
        /// </summary>
        private FormInputMerchandiseTransform ParentWindow = null;
        private System.Windows.Forms.Label label3;
        /// <summary>
        /// Makes the Activated handler do its loading only the first time, because Activated fires
        /// again whenever the dialog regains focus.
        /// </summary>
        private bool FirstActive = true;
        private string OperatingTransformID = "";
        private DateTime TransformDate = DateTime.Now;
        /// <summary>
        /// Index into FormMain.MerchandiseTransform.TransformDetail; every method that touches the
        /// document casts that element to ClassTransformDetail.
        /// </summary>
        private int OperatingTransformRow = -1;
        /// <summary>
        /// Line number of the row being edited, or -1 for a new line; 0 or more switches Activated
        /// into edit mode and stops TextChanged from enabling the "保存并新增" button.
        /// </summary>
        private int OperatingNumber = -1;
        /// <summary>
        /// Row index in TransformDetailListDS.Tables[0] that SetDetailInfo reads in edit mode.
        /// </summary>
        private int OperatingNumberRow = -1;
        /// <summary>
        /// Internal code of the chosen product, set by SetDetailInfo, Decode or the tree picker,
        /// and passed to Add/Update and the stock lookup.
        /// </summary>
        private string operatingMerchandiseID = "";
        private bool AllowDecode = true;
        /// <summary>
        /// True while the fields hold unsaved edits; FormClosing checks it to offer a save, so
        /// every path that saves or loads sets it back to false.
        /// </summary>
        private bool DataModified;
        /// <summary>
        /// Set when the tree picker returns a different product than before; in edit mode the
        /// reference price overwrites the stored price only when this is true.
        /// </summary>
        private bool isChangedMerchandise;
        /// <summary>
        /// Category code of the last picked product, handed to the tree picker so it opens there
        /// next time.
        /// </summary>
        private string DefaultCategory = "";
        private System.Windows.Forms.Button buttonSaveClose;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Button buttonSaveNew;
        private System.Windows.Forms.TextBox textBoxUnit;
        private System.Windows.Forms.TextBox textBoxMoney;
        private System.Windows.Forms.TextBox textBoxAmount;
        private System.Windows.Forms.TextBox textBoxPrice;
        private System.Windows.Forms.TextBox textBoxShortName;
        private System.Windows.Forms.TextBox textBoxNumber;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Button buttonSelectMerchandise;
        private System.Windows.Forms.Label labelMoney;
        private System.Windows.Forms.Label labelAmount;
        private System.Windows.Forms.Label labelPrice;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components;
        private bool MerchandiseStorageLoaded = false;
        private DataSet MerchandiseStorageDS = new DataSet();
        /// <summary>
        /// Product-name validation state with four values used here: "空" (empty), "尚未检查" (typed but
        /// not resolved), "有效" (resolved to operatingMerchandiseID) and "无效". CheckData only
        /// accepts "有效".
        /// </summary>
        private string merchandiseNameState = "空";
        /// <summary>
        /// When true, SaveTransformDetail stores the amount, and so the subtotal, as negative.
        /// </summary>
        private bool ReturnMode;
        /// <summary>
        /// Side of the transform this dialog writes; it is passed to GetNewNumber, NumberExist,
        /// Add/Update and every parent-window call.
        /// </summary>
        protected string TransformType = "变入";

        /// <summary>
        /// Only stores the arguments; all loading waits for the first Activated event, when the
        /// dialog is already visible and can show a wait message.
        /// </summary>
        public FormInputMerchandiseTransformTargetDetail(FormInputMerchandiseTransform ISW, string TransformID, DateTime paraTransformDate, int TransformRow, int Number, int NumberRow)
        {
            //
            // Windows 窗体设计器支持所必需的
            //
            InitializeComponent();
            this.ParentWindow = ISW;
            this.OperatingTransformID = TransformID;
            this.OperatingTransformRow = TransformRow;
            this.OperatingNumber = Number;
            this.OperatingNumberRow = NumberRow;
            this.TransformDate = paraTransformDate;
        }

        private void FormInputMerchandiseTransformTargetDetail_Load(object sender, System.EventArgs e)
        {
            ClassInterface.SetImeToHangul(this.Controls);
            // Lets the form see key events before the focused control does.
            KeyPreview = true;

        }

        /// <summary>
        /// Runs its body once. The order matters: SetDetailInfo's text assignments fire the
        /// TextChanged handlers, so the save buttons are disabled and DataModified is cleared after
        /// them, not before.
        /// </summary>
        private void FormInputMerchandiseTransformTargetDetail_Activated(object sender, System.EventArgs e)
        {
            if (this.FirstActive == true)
            {
                // Repaints the freshly shown dialog before the blocking load runs behind the wait
                // message.
                this.Refresh();
                this.FirstActive = false;
                ClassWaitMessage WaitMessage = new ClassWaitMessage("正在装载数据，请稍候......");
                WaitMessage.Show();
                // A load failure only shows a message; the dialog still opens.
                LoadMerchandiseInfoList();

                ClassTransformDetail ITransformDetail = (ClassTransformDetail)FormMain.MerchandiseTransform.TransformDetail[OperatingTransformRow];
                if (this.OperatingNumber >= 0)
                {
                    this.Text = "修改目标变幻商品信息";
                    SetDetailInfo();
                    buttonSaveNew.Enabled = false;
                    buttonSaveClose.Enabled = false;
                    // Calls the Leave handler directly so the unit and stock balance are filled
                    // for the loaded product. SetDetailInfo left merchandiseNameState at "有效", so
                    // only the fill-in part runs. The window title was just set to the edit
                    // caption, so the stored price is kept.
                    this.textBoxShortName_Leave(sender, e);
                }
                else
                {
                    // New-line mode: the detail object proposes the next free line number for this
                    // side, shown in the read-only number box.
                    int NewNumber = ITransformDetail.GetNewNumber(TransformType);
                    this.textBoxNumber.Text = NewNumber.ToString();
                }
                DataModified = false;
                WaitMessage.Hide();
                this.textBoxShortName.Focus();
            }
        }

        private void LoadMerchandiseInfoList()
        {
            string ErrorMessage = "";
            //装载经营商品列表
            if (FormMain.MerchandiseInfo.MerchandiseListLoad("是", ref ErrorMessage) == false)
            {
                ErrorMessage = ErrorMessage + "错误代码：0709301619。装载正在经营的商品列表失败。\n";
                MessageBox.Show(this, ErrorMessage, "装载正在经营的商品列表失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// Copies one stored detail row into the fields. Setting textBoxShortName fires
        /// TextChanged, which resets the state to "尚未检查", so the state is set to "有效" only after
        /// that assignment.
        /// </summary>
        private void SetDetailInfo()
        {
            ClassTransformDetail ITransformDetail = (ClassTransformDetail)FormMain.MerchandiseTransform.TransformDetail[OperatingTransformRow];
            int i = this.OperatingNumberRow;
            this.textBoxNumber.Text = ITransformDetail.TransformDetailListDS.Tables[0].Rows[i]["单内序号"].ToString();
            this.operatingMerchandiseID = ITransformDetail.TransformDetailListDS.Tables[0].Rows[i]["商品内码"].ToString();
            this.textBoxShortName.Text = FormMain.MerchandiseInfo.GetMerchandiseShowName(this.operatingMerchandiseID);
            this.merchandiseNameState = "有效";
            this.textBoxUnit.Text = ITransformDetail.TransformDetailListDS.Tables[0].Rows[i]["计量单位"].ToString();
            this.textBoxPrice.Text = ClassData.MoneyFormat(ITransformDetail.TransformDetailListDS.Tables[0].Rows[i]["单价"].ToString());
            // Parsing and reformatting drops trailing zeros, e.g. a stored 5.500000 shows as
            // "5.5".
            Decimal mAmount = Decimal.Parse(ITransformDetail.TransformDetailListDS.Tables[0].Rows[i]["数量"].ToString());
            this.textBoxAmount.Text = mAmount.ToString("0.######");
            this.textBoxMoney.Text = ClassData.MoneyFormat(ITransformDetail.TransformDetailListDS.Tables[0].Rows[i]["金额"].ToString());
        }

        /// <summary>
        /// Any edit to the product text invalidates the earlier resolution. The text is checked
        /// again by textBoxShortName_Leave, or the save is refused by CheckData.
        /// </summary>
        private void textBoxShortName_TextChanged(object sender, System.EventArgs e)
        {
            if (this.OperatingNumber == -1)
            {
                buttonSaveNew.Enabled = true;
            }
            buttonSaveClose.Enabled = true;
            DataModified = true;
            this.merchandiseNameState = "尚未检查";
        }

        private void textBoxPrice_TextChanged(object sender, System.EventArgs e)
        {
            buttonSaveClose.Enabled = true;
            DataModified = true;
        }

        private void textBoxAmount_TextChanged(object sender, System.EventArgs e)
        {
            buttonSaveClose.Enabled = true;
            DataModified = true;
        }

        private void textBoxPrice_Enter(object sender, System.EventArgs e)
        {
            this.textBoxPrice.SelectAll();
        }

        private void textBoxAmount_Enter(object sender, System.EventArgs e)
        {
            this.textBoxAmount.SelectAll();
        }

        /// <summary>
        /// Skips validation when focus is moving to Cancel. SetMoney already refocuses a box it
        /// cannot parse. The extra Focus also holds the cursor here when the result is false for
        /// another reason, such as an oversized subtotal, unless the user moved to the amount box
        /// to correct it.
        /// </summary>
        private void textBoxPrice_Leave(object sender, System.EventArgs e)
        {
            if (this.ActiveControl != this.buttonCancel)
            {
                bool IsNumerical = SetMoney();
                if (this.ActiveControl != textBoxAmount && this.ActiveControl != this.buttonCancel && IsNumerical == false)
                {
                    textBoxPrice.Focus();
                }
            }

        }

        /// <summary>
        /// Mirror of textBoxPrice_Leave; moving to the price box is allowed so either factor can be
        /// corrected.
        /// </summary>
        private void textBoxAmount_Leave(object sender, System.EventArgs e)
        {
            if (this.ActiveControl != this.buttonCancel)
            {
                bool IsNumerical = SetMoney();
                if (this.ActiveControl != textBoxPrice && this.ActiveControl != this.buttonCancel && IsNumerical == false)
                {
                    textBoxAmount.Focus();
                }
            }
        }
        /// <summary>
        /// 根据商品单价和数量计算金额
        /// </summary>
        /// <returns></returns>
        private bool SetMoney()
        {
            // Returns true only when both boxes parse and the subtotal fits in 14 integer digits;
            // every failure path shows a message instead.
            bool Result = false;
            // Blank boxes are treated as zero so the product can still be computed. Writing into
            // them fires TextChanged, which marks the data modified.
            if (this.textBoxPrice.Text == "")
            {
                this.textBoxPrice.Text = "0.00";
            }
            if (this.textBoxAmount.Text == "")
            {
                this.textBoxAmount.Text = "0";
            }

            if (ClassData.IsValidNumber(this.textBoxPrice.Text.Trim()) == true)
            {
                if (ClassData.IsValidNumber(this.textBoxAmount.Text.Trim()) == true)
                {
                    try
                    {
                        Decimal mPrice = Decimal.Parse(this.textBoxPrice.Text.Trim());
                        Decimal mAmount = Decimal.Parse(this.textBoxAmount.Text.Trim());
                        // Rounds to 6 decimals and shows at least 2, e.g. price 12.5 × amount 3 =
                        // 37.5, shown as "37.50"; 3.333333 × 3 = 9.999999, shown unchanged.
                        Decimal Sum = Math.Round(mPrice * mAmount, 6);
                        this.textBoxMoney.Text = Sum.ToString("0.00####");
                        // Upper limit of fourteen 9s; a larger subtotal is still written to the
                        // box, so CheckData will reject it again on save.
                        if (Sum > new decimal(99999999999999))
                        {
                            if (this.ActiveControl != this.buttonCancel)
                            {
                                MessageBox.Show(this, "您输入的入库价、入库数量以及计算得到的小计金额都必须是不大于14位的数字（不含正负号和小数点，小数点后最多支持6位），现在小计金额已经超过14位。如果您这笔变幻的小计金额确实超过了14位数字，请将这笔变幻分成多笔变幻输入，避免小计金额的数值过大。", "小计金额无效", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            }
                        }
                        else
                        {
                            Result = true;
                        }
                    }
                    catch
                    {
                        MessageBox.Show(this, "您输入的入库价、入库数量以及计算得到的小计金额都必须是不大于14位的数字（不含正负号和小数点，小数点后最多支持6位），现在小计金额已经超过14位。如果您这笔变幻的小计金额确实超过了14位数字，请将这笔变幻分成多笔变幻输入，避免小计金额的数值过大。", "小计金额无效", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                }
                else
                {
                    MessageBox.Show(this, "您输入的入库数量无效。入库数量必须是不大于14位的数字（不含正负号和小数点，小数点后最多支持6位）。", "入库数量无效", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    this.textBoxAmount.SelectAll();
                    this.textBoxAmount.Focus();
                }
            }
            else
            {
                MessageBox.Show(this, "您输入的入库价无效。入库价必须是不大于14位的数字（不含正负号和小数点，小数点后最多支持6位）。", "入库价无效", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                this.textBoxPrice.SelectAll();
                this.textBoxPrice.Focus();
            }
            return Result;
        }

        /// <summary>
        /// Blanks the entry fields for the next line but leaves the line number, which the caller
        /// replaces. The assignments fire the TextChanged handlers, so callers reset DataModified
        /// afterwards.
        /// </summary>
        private void ClearAll()
        {
            this.textBoxShortName.Text = "";
            this.textBoxUnit.Text = "";
            this.textBoxStorageBalance.Text = "";
            this.textBoxPrice.Text = "";
            this.textBoxAmount.Text = "";
            this.textBoxMoney.Text = "";
        }

        /// <summary>
        /// Gathers every problem into one message and returns "" when nothing was added. An empty
        /// result is detected by comparing against the bare header line.
        /// </summary>
        private string CheckData()
        {
            string ErrorInfo = "请检查以下项目：\n";
            string NewShortName = this.textBoxShortName.Text.Trim();
            string ReturnResult = "";
            if (NewShortName == "")
            {
                ErrorInfo = ErrorInfo + "“商品”不能为空。\n";
            }
            else
            {
                ClassData.CheckStringLength(NewShortName, 200, "商品", ref ReturnResult);
                if (ReturnResult != "")
                {
                    ErrorInfo = ErrorInfo + ReturnResult;
                }
                else
                {
                    // The length check passes and the name is non-empty, yet it counts only if it
                    // was resolved to a product ("有效").
                    if (this.merchandiseNameState != "有效")
                    {
                        ErrorInfo = ErrorInfo + "无此商品，商品或编号不存在。\n";
                    }
                }
            }

            if (this.textBoxPrice.Text == "")
            {
                ErrorInfo = ErrorInfo + "“入库价”不能为空。\n";
            }
            else if (ClassData.IsValidNumber(this.textBoxPrice.Text.Trim()) == false)
            {
                ErrorInfo = ErrorInfo + "“入库价”无效。“进货单价”必须是不大于14位的数字（不含正负号和小数点，小数点后最多支持6位小数）。\n";
            }
            else
            {
                // A price of zero is accepted; only a negative one is rejected.
                if (Decimal.Parse(this.textBoxPrice.Text.Trim()) < new Decimal(0))
                {
                    ErrorInfo = ErrorInfo + "“入库价”无效。“入库价”不能为负数。\n";
                }
            }

            if (this.textBoxAmount.Text == "")
            {
                ErrorInfo = ErrorInfo + "“入库数量”不能为空。\n";
            }
            else if (ClassData.IsValidNumber(this.textBoxAmount.Text.Trim()) == false)
            {
                ErrorInfo = ErrorInfo + "“入库数量”无效。“入库数量”必须是不大于14位的数字（不含正负号和小数点，小数点后最多支持6位小数）。\n";
            }
            else
            {
                // The amount must be strictly positive, e.g. 0 is rejected.
                if (Decimal.Parse(this.textBoxAmount.Text.Trim()) <= new Decimal(0))
                {
                    ErrorInfo = ErrorInfo + "“入库数量”无效。“入库数量”不能为负数或零。\n";
                }
            }

            Decimal SubMoney = new Decimal(0);

            // Uses the subtotal SetMoney wrote into the read-only money box; a blank box skips
            // this check.
            if (this.textBoxMoney.Text.Trim() != "")
            {
                SubMoney = Decimal.Parse(this.textBoxMoney.Text);
                if (SubMoney > new decimal(99999999999999))
                {
                    ErrorInfo = ErrorInfo + "您输入的入库价、入库数量以及计算得到的小计金额都必须是不大于14位的数字（不含正负号和小数点，小数点后最多支持6位），现在小计金额已经超过14位。如果您这笔变幻的小计金额确实超过了14位数字，请将这笔变幻分成多笔变幻输入，避免小计金额的数值过大。\n";
                }
            }
            if (ErrorInfo == "请检查以下项目：\n")
            {
                ErrorInfo = "";
            }
            return ErrorInfo;
        }

        /// <summary>
        /// Validates, computes the subtotal again from the boxes rather than from the money box,
        /// and then adds or updates the line in the shared detail object. On success the parent
        /// inserts or refreshes the grid row and selects it. Returns false with ErrorMessage set on
        /// validation or storage failure.
        /// </summary>
        private bool SaveTransformDetail(ref string ErrorMessage)
        {
            bool ReturnResult = false;
            Decimal mMoney = new Decimal(0);
            int iNumber = 0;
            ErrorMessage = CheckData();
            if (ErrorMessage == "")
            {
                // The read-only number box holds the proposed new number or the edited row's
                // number, so it is assumed to parse.
                iNumber = int.Parse(this.textBoxNumber.Text);
                string mMerchandiseName = this.textBoxShortName.Text.Trim();
                string mUnit = this.textBoxUnit.Text;
                Decimal mPrice = new Decimal(0);
                if (this.textBoxPrice.Text != "")
                {
                    mPrice = Decimal.Parse(this.textBoxPrice.Text);
                }
                Decimal mAmount = new Decimal(0);
                if (this.textBoxAmount.Text != "")
                {
                    mAmount = Decimal.Parse(this.textBoxAmount.Text);
                }
                if (ReturnMode == true)
                {
                    mAmount = new Decimal(0) - mAmount;
                }
                
                
                mMoney = Math.Round(mPrice * mAmount, 6);
                ClassWaitMessage WaitMessage = new ClassWaitMessage("正在保存数据，请稍候......");
                WaitMessage.Show();

                ClassTransformDetail ITransformDetail = (ClassTransformDetail)FormMain.MerchandiseTransform.TransformDetail[OperatingTransformRow];
                // An existing line number with this side means update; otherwise a new line is
                // added under that number.
                if (ITransformDetail.NumberExist(this.TransformType, iNumber) == false)
                {
                    if (ITransformDetail.Add(iNumber, this.TransformType, this.operatingMerchandiseID, mMerchandiseName, mUnit, mPrice,
                            mAmount, mMoney, 0, ref ErrorMessage) == true)
                    {
                        ParentWindow.AddDS(TransformType, iNumber);
                        ParentWindow.SelectRow(TransformType,iNumber);
                        ReturnResult = true;
                    }
                    else
                    {
                        ErrorMessage = ErrorMessage + "错误代码：0709301711。新增变幻单详细信息失败。\n";
                    }
                }
                else if (ITransformDetail.Update(iNumber, this.TransformType, this.operatingMerchandiseID, mMerchandiseName, mUnit, mPrice,
                                    mAmount, mMoney, 0, ref ErrorMessage) == true)
                {
                    ParentWindow.UpdateDS(TransformType, iNumber);
                    ParentWindow.SelectRow(TransformType, iNumber);
                    ReturnResult = true;
                }
                else
                {
                    ErrorMessage = ErrorMessage + "错误代码：0709301729。更新变幻单详细信息失败。\n";
                }

                WaitMessage.Hide();
            }
            return ReturnResult;
        }

        /// <summary>
        /// The number is read before saving because SaveTransformDetail does not change it and the
        /// parent row is selected by it afterwards. Then the next free number is fetched so the
        /// dialog is ready for another line.
        /// </summary>
        private void buttonSaveNew_Click(object sender, System.EventArgs e)
        {
            string ErrorMessage = "";
            int MaxNumber = int.Parse(this.textBoxNumber.Text);
            bool Result = SaveTransformDetail(ref ErrorMessage);

            if (Result == true)
            {
                ClearAll();
                ClassTransformDetail ITransformDetail = (ClassTransformDetail)FormMain.MerchandiseTransform.TransformDetail[OperatingTransformRow];
                
                this.ParentWindow.DataModified = true;
                // Total money of the target side, recomputed from the detail object and shown by
                // the parent with a ￥ prefix, e.g. 37.5 → "￥37.50".
                Decimal TotalMoney = ITransformDetail.TargetTotalMoney();
                this.ParentWindow.SetMoneyText(TransformType,TotalMoney.ToString("￥0.00####"));
                this.ParentWindow.SelectRow(TransformType, MaxNumber);
                MaxNumber = ITransformDetail.GetNewNumber(TransformType);
                this.textBoxNumber.Text = MaxNumber.ToString();
                this.textBoxShortName.Focus();
                // Cleared last, because ClearAll and the new number set DataModified through the
                // TextChanged handlers.
                DataModified = false;
            }
            else
            {
                MessageBox.Show(this, ErrorMessage, "保存变幻单详细信息失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// Same steps as buttonSaveNew_Click, but closes instead of preparing another line.
        /// </summary>
        private void buttonSaveClose_Click(object sender, System.EventArgs e)
        {
            string ErrorMessage = "";
            int MaxNumber = int.Parse(this.textBoxNumber.Text);
            bool Result = SaveTransformDetail(ref ErrorMessage);

            if (Result == true)
            {
                ClearAll();
                ClassTransformDetail ITransformDetail = (ClassTransformDetail)FormMain.MerchandiseTransform.TransformDetail[OperatingTransformRow];
                this.ParentWindow.DataModified = true;
                Decimal TotalMoney = ITransformDetail.TargetTotalMoney();
                this.ParentWindow.SetMoneyText(TransformType, TotalMoney.ToString("￥0.00####"));
                this.ParentWindow.SelectRow(TransformType, MaxNumber);
                MaxNumber = ITransformDetail.GetNewNumber(TransformType);
                // Cleared before Close so FormClosing does not prompt to save again.
                DataModified = false;
                this.Close();
            }
            else
            {
                MessageBox.Show(this, ErrorMessage, "保存变幻单详细信息失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        private void buttonCancel_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Prompts only when there are unsaved edits. Yes saves and closes, or keeps the dialog
        /// open if the save fails; No closes without saving; Cancel keeps the dialog open.
        /// </summary>
        private void FormInputMerchandiseTransformTargetDetail_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            if (DataModified == true)
            {
                DialogResult TheAnswer = MessageBox.Show(this, "数据尚未保存，是否保存对数据的修改？", "确认", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                switch (TheAnswer)
                {
                    case DialogResult.Yes:
                        string ErrorMessage = "";
                        bool Result = SaveTransformDetail(ref ErrorMessage);
                        if (Result == true)
                        {
                            ClassTransformDetail ITransformDetail = (ClassTransformDetail)FormMain.MerchandiseTransform.TransformDetail[OperatingTransformRow];
                            this.ParentWindow.DataModified = true;
                            Decimal TotalMoney = ITransformDetail.TargetTotalMoney();
                            ParentWindow.SetMoneyText(TransformType, TotalMoney.ToString("￥0.00####"));

                            // The number box was not cleared on this path, so it still names the
                            // line just saved.
                            int iNumber = int.Parse(this.textBoxNumber.Text);
                            ParentWindow.SelectRow(TransformType, iNumber);
                            DataModified = false;
                        }
                        else
                        {
                            MessageBox.Show(this, ErrorMessage, "保存变幻单详细信息失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            e.Cancel = true;
                        }
                        break;
                    case DialogResult.Cancel:
                        e.Cancel = true;
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Opens the tree picker and, on a successful choice, fills the name, unit and price. When
        /// a warehouse is selected and its lookup succeeds, it also shows the stock balance and
        /// replaces the price with the cost from that lookup. Nothing happens when no product ID
        /// comes back.
        /// </summary>
        private void buttonSelectMerchandise_Click(object sender, System.EventArgs e)
        {
            string mMessage = "";
            string mMerchandiseID = ChooseMerchandiseInTree(this.DefaultCategory, ref mMessage);
            if (mMerchandiseID != "")
            {
                if (mMerchandiseID != operatingMerchandiseID)
                {
                    this.isChangedMerchandise = true;
                    operatingMerchandiseID = mMerchandiseID;
                }
                if (mMessage == "" && mMerchandiseID != "")
                {
                    this.Refresh();
                    // Setting the text fires TextChanged, which resets the state to "尚未检查", so the
                    // next line must come after it.
                    textBoxShortName.Text = FormMain.MerchandiseInfo.GetMerchandiseShowName(operatingMerchandiseID);
                    this.merchandiseNameState = "有效";
                    DefaultCategory = FormMain.MerchandiseInfo.GetMerchandiseCategoryCode(operatingMerchandiseID);
                    string Unit = "";
                    Decimal REFCost = 0.0m;
                    GetMerchandiseDetail(operatingMerchandiseID, ref Unit, ref REFCost);
                    textBoxUnit.Text = Unit;
                    textBoxPrice.Text = REFCost.ToString("0.00####");
                    Decimal StorageBalance = 0.0m;
                    if (ParentWindow.currentWarehouse.Equals(""))
                    {
                        textBoxStorageBalance.Text = "未选定仓库,无法计算库存";
                    }
                    else if (FormMain.MerchandiseStorage.GetOneMerchandiseStorageBalance(ParentWindow.currentWarehouse, operatingMerchandiseID, TransformDate, ref REFCost, ref StorageBalance, ref mMessage) == true)
                    {
                        textBoxStorageBalance.Text = StorageBalance.ToString("#,##0.######");
                        textBoxPrice.Text = REFCost.ToString("0.00####");
                    }
                    textBoxPrice.SelectAll();
                    textBoxPrice.Focus();
                }
                else
                {
                    MessageBox.Show(this, mMessage, "选择商品失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    this.merchandiseNameState = "无效";
                }
            }
        }

        /// <summary>
        /// Reloads the merchandise list, shows the tree dialog modally and reads the choice from
        /// FormMain.ChoosedMerchandiseID after the dialog closes. Returns "" when the list fails to
        /// load, with the reason appended to ErrorMessage.
        /// </summary>
        private string ChooseMerchandiseInTree(string DefaultCategoryName, ref string ErrorMessage)
        {
            string mMerchandiseID = "";
            if (FormMain.MerchandiseInfo.MerchandiseListLoad("是", ref ErrorMessage) == true)
            {
                FormChooseMerchandiseInTree MerchandiseQuery = new FormChooseMerchandiseInTree(DefaultCategoryName, "");
                MerchandiseQuery.ShowDialog(this);
                mMerchandiseID = FormMain.ChoosedMerchandiseID;
                MerchandiseQuery.Dispose();
            }
            else
            {
                ErrorMessage = ErrorMessage + "错误代码：0710031121。装载商品基本信息列表失败。\n";
            }
            return mMerchandiseID;
        }

        /// <summary>
        /// Linear search of the merchandise list, ignoring case and surrounding spaces. The loop
        /// stops at the first match by setting i to the row count. With no match, Unit and REFCost
        /// keep the values the caller passed in.
        /// </summary>
        private void GetMerchandiseDetail(string merchandiseID, ref string Unit, ref Decimal REFCost)
        {
            for (int i = 0; i < FormMain.MerchandiseInfo.MerchandiseListDS.Tables[0].Rows.Count; i++)
            {
                if (FormMain.MerchandiseInfo.MerchandiseListDS.Tables[0].Rows[i]["商品内码"].ToString().Trim().ToUpper() == merchandiseID.Trim().ToUpper())
                {
                    Unit = FormMain.MerchandiseInfo.MerchandiseListDS.Tables[0].Rows[i]["计量单位"].ToString();
                    REFCost = Decimal.Parse(FormMain.MerchandiseInfo.MerchandiseListDS.Tables[0].Rows[i]["参考进价"].ToString());
                    i = FormMain.MerchandiseInfo.MerchandiseListDS.Tables[0].Rows.Count;
                }
            }
        }

        /// <summary>
        /// Enter moves focus to the enabled save button; leaving the amount box runs
        /// textBoxAmount_Leave, so the subtotal is computed before the user presses the button.
        /// </summary>
        private void textBoxAmount_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                if (buttonSaveNew.Enabled == true)
                {
                    this.buttonSaveNew.Focus();
                }
                else
                {
                    this.buttonSaveClose.Focus();
                }

            }
        }

        /// <summary>
        /// Resolves typed text on leaving the box, then fills the unit, price and stock balance for
        /// a resolved product. Validation is skipped when focus goes to Cancel or to the picker
        /// button, so a partly typed name does not block those.
        /// </summary>
        private void textBoxShortName_Leave(object sender, System.EventArgs e)
        {
            {
                string mMessage = "";
                Control thisControl = this.ActiveControl;
                if (thisControl != this.buttonCancel && thisControl != this.buttonSelectMerchandise)
                {
                    if (this.merchandiseNameState == "尚未检查")
                    {
                        string MerchandiseName = this.textBoxShortName.Text.Trim();
                        ClassData.CheckStringLength(MerchandiseName, 200, "商品名称或编码", ref mMessage);
                        if (mMessage == "")
                        {
                            if (MerchandiseName != "")
                            {
                                if (this.AllowDecode == true)
                                {
                                    Decode();
                                }
                            }
                            else
                            {
                                // No message when moving to a save button, because CheckData will
                                // report the empty product there.
                                if (thisControl != buttonSaveClose && thisControl != this.buttonSaveNew)
                                {
                                    MessageBox.Show(this, "“商品”不能为空，请输入商品名称或编码。", "商品名称或编码无效", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                }
                                this.merchandiseNameState = "空";
                                this.textBoxShortName.SelectAll();
                                this.textBoxShortName.Focus();
                            }
                        }
                        else
                        {
                            MessageBox.Show(this, mMessage, "商品名称或编码无效", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            this.merchandiseNameState = "无效";
                            this.textBoxShortName.SelectAll();
                            this.textBoxShortName.Focus();
                        }
                    }
                }

                // Runs after a successful Decode in this call and also when the product was
                // already resolved, as on the call from Activated.
                if (thisControl != this.buttonCancel && this.merchandiseNameState == "有效")
                {
                    string Unit = "";
                    Decimal REFCost = 0.0m;
                    GetMerchandiseDetail(operatingMerchandiseID, ref Unit, ref REFCost);
                    textBoxUnit.Text = Unit;
                    // Edit mode is recognised by the title set in Activated. There the stored
                    // price is kept unless a different product was picked; e.g. reopening a line
                    // priced 8.00 keeps 8.00 even if the reference cost is 7.50.
                    if (this.Text.Equals("修改目标变幻商品信息"))
                    {
                        if (this.isChangedMerchandise == true)
                        {
                            textBoxPrice.Text = REFCost.ToString("0.00####");
                        }
                    }
                    else
                    { 
                        textBoxPrice.Text = REFCost.ToString("0.00####");
                    }
                    Decimal StorageBalance = 0.0m;
                    if (ParentWindow.currentWarehouse.Equals(""))
                    {
                        textBoxStorageBalance.Text = "未选定仓库,无法计算库存";
                    }
                    else if (FormMain.MerchandiseStorage.GetOneMerchandiseStorageBalance(ParentWindow.currentWarehouse, operatingMerchandiseID, TransformDate, ref REFCost, ref StorageBalance, ref mMessage) == true)
                    {
                        textBoxStorageBalance.Text = StorageBalance.ToString("#,##0.######");
                        if (this.Text.Equals("修改目标变幻商品信息"))
                        {
                            if (this.isChangedMerchandise == true)
                            {
                                textBoxPrice.Text = REFCost.ToString("0.00####");
                            }
                        }
                        else
                        {
                            textBoxPrice.Text = REFCost.ToString("0.00####");
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Resolves the typed text through MerchandiseListDecode. On a match it stores the product
        /// code, replaces the text with the display name and sets the unit. Because setting the
        /// text resets the state through TextChanged, "有效" is set after it. With no match the state
        /// stays "尚未检查" and focus returns to the box.
        /// </summary>
        private bool Decode()
        {
            bool ok = false;
            string ErrorMessage = "";
            //装载经营商品列表
            if (FormMain.MerchandiseInfo.MerchandiseListLoad("是", ref ErrorMessage) == true)
            {
                DataRow MerchandiseDataRow = FormMain.MerchandiseInfo.MerchandiseListDS.Tables[0].NewRow();
                MerchandiseDataRow = FormMain.MerchandiseInfo.MerchandiseListDecode(this.textBoxShortName.Text.Trim(), false);
                if (MerchandiseDataRow != null)
                {
                    operatingMerchandiseID = MerchandiseDataRow["商品内码"].ToString();
                    this.textBoxShortName.Text = FormMain.MerchandiseInfo.GetMerchandiseShowName(operatingMerchandiseID);
                    this.merchandiseNameState = "有效";
                    this.textBoxUnit.Text = MerchandiseDataRow["计量单位"].ToString();
                    ok = true;
                }
                else
                {
                    MessageBox.Show(this, "无此商品，请核对后重新输入。", "商品名称或编码无效", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    this.textBoxShortName.SelectAll();
                    this.textBoxShortName.Focus();
                }
            }
            else
            {
                ErrorMessage = ErrorMessage + "错误代码：0710031328。装载商品库存信息列表失败。\n";
                MessageBox.Show(this, ErrorMessage, "装载商品库存信息列表失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }

            return ok;
        }

        /// <summary>
        /// The name box is multiline, so Enter is marked handled to keep a line break out of the
        /// text, and it moves on to the price instead.
        /// </summary>
        private void textBoxShortName_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                e.Handled = true;
                this.textBoxPrice.SelectAll();
                this.textBoxPrice.Focus();
            }
        }

        /// <summary>
        /// Enter in the price box moves to the amount box, which runs textBoxPrice_Leave on the
        /// way.
        /// </summary>
        private void textBoxPrice_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                this.textBoxAmount.SelectAll();
                this.textBoxAmount.Focus();
            }
        }

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Releases designer components only on an explicit Dispose, not during finalization.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormInputMerchandiseTransformTargetDetail));
            this.textBoxStorageBalance = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.buttonSaveClose = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonSaveNew = new System.Windows.Forms.Button();
            this.textBoxUnit = new System.Windows.Forms.TextBox();
            this.textBoxMoney = new System.Windows.Forms.TextBox();
            this.textBoxAmount = new System.Windows.Forms.TextBox();
            this.textBoxPrice = new System.Windows.Forms.TextBox();
            this.textBoxShortName = new System.Windows.Forms.TextBox();
            this.textBoxNumber = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.buttonSelectMerchandise = new System.Windows.Forms.Button();
            this.labelMoney = new System.Windows.Forms.Label();
            this.labelAmount = new System.Windows.Forms.Label();
            this.labelPrice = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // textBoxStorageBalance
            // 
            this.textBoxStorageBalance.Location = new System.Drawing.Point(79, 157);
            this.textBoxStorageBalance.Name = "textBoxStorageBalance";
            this.textBoxStorageBalance.ReadOnly = true;
            this.textBoxStorageBalance.Size = new System.Drawing.Size(200, 21);
            this.textBoxStorageBalance.TabIndex = 162;
            this.textBoxStorageBalance.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(10, 158);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(62, 18);
            this.label3.TabIndex = 164;
            this.label3.Text = "当前库存";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // buttonSaveClose
            // 
            this.buttonSaveClose.Location = new System.Drawing.Point(108, 268);
            this.buttonSaveClose.Name = "buttonSaveClose";
            this.buttonSaveClose.Size = new System.Drawing.Size(81, 23);
            this.buttonSaveClose.TabIndex = 169;
            this.buttonSaveClose.Text = "保存并退出";
            this.buttonSaveClose.Click += new System.EventHandler(this.buttonSaveClose_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(200, 268);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(80, 23);
            this.buttonCancel.TabIndex = 170;
            this.buttonCancel.Text = "取消";
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // buttonSaveNew
            // 
            this.buttonSaveNew.Location = new System.Drawing.Point(18, 268);
            this.buttonSaveNew.Name = "buttonSaveNew";
            this.buttonSaveNew.Size = new System.Drawing.Size(80, 23);
            this.buttonSaveNew.TabIndex = 168;
            this.buttonSaveNew.Text = "保存并新增";
            this.buttonSaveNew.Click += new System.EventHandler(this.buttonSaveNew_Click);
            // 
            // textBoxUnit
            // 
            this.textBoxUnit.Location = new System.Drawing.Point(79, 132);
            this.textBoxUnit.Name = "textBoxUnit";
            this.textBoxUnit.ReadOnly = true;
            this.textBoxUnit.Size = new System.Drawing.Size(200, 21);
            this.textBoxUnit.TabIndex = 155;
            this.textBoxUnit.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // textBoxMoney
            // 
            this.textBoxMoney.Location = new System.Drawing.Point(79, 232);
            this.textBoxMoney.Name = "textBoxMoney";
            this.textBoxMoney.ReadOnly = true;
            this.textBoxMoney.Size = new System.Drawing.Size(200, 21);
            this.textBoxMoney.TabIndex = 167;
            this.textBoxMoney.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // textBoxAmount
            // 
            this.textBoxAmount.Location = new System.Drawing.Point(79, 207);
            this.textBoxAmount.Name = "textBoxAmount";
            this.textBoxAmount.Size = new System.Drawing.Size(200, 21);
            this.textBoxAmount.TabIndex = 166;
            this.textBoxAmount.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.textBoxAmount.Enter += new System.EventHandler(this.textBoxAmount_Enter);
            this.textBoxAmount.Leave += new System.EventHandler(this.textBoxAmount_Leave);
            this.textBoxAmount.TextChanged += new System.EventHandler(this.textBoxAmount_TextChanged);
            this.textBoxAmount.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxAmount_KeyDown);
            // 
            // textBoxPrice
            // 
            this.textBoxPrice.Location = new System.Drawing.Point(79, 182);
            this.textBoxPrice.Name = "textBoxPrice";
            this.textBoxPrice.Size = new System.Drawing.Size(200, 21);
            this.textBoxPrice.TabIndex = 165;
            this.textBoxPrice.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.textBoxPrice.Enter += new System.EventHandler(this.textBoxPrice_Enter);
            this.textBoxPrice.Leave += new System.EventHandler(this.textBoxPrice_Leave);
            this.textBoxPrice.TextChanged += new System.EventHandler(this.textBoxPrice_TextChanged);
            this.textBoxPrice.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxPrice_KeyDown);
            // 
            // textBoxShortName
            // 
            this.textBoxShortName.Location = new System.Drawing.Point(81, 36);
            this.textBoxShortName.Multiline = true;
            this.textBoxShortName.Name = "textBoxShortName";
            this.textBoxShortName.Size = new System.Drawing.Size(175, 48);
            this.textBoxShortName.TabIndex = 153;
            this.textBoxShortName.Leave += new System.EventHandler(this.textBoxShortName_Leave);
            this.textBoxShortName.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxShortName_KeyPress);
            this.textBoxShortName.TextChanged += new System.EventHandler(this.textBoxShortName_TextChanged);
            // 
            // textBoxNumber
            // 
            this.textBoxNumber.Location = new System.Drawing.Point(81, 10);
            this.textBoxNumber.Name = "textBoxNumber";
            this.textBoxNumber.ReadOnly = true;
            this.textBoxNumber.Size = new System.Drawing.Size(200, 21);
            this.textBoxNumber.TabIndex = 152;
            this.textBoxNumber.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label8
            // 
            this.label8.Location = new System.Drawing.Point(10, 133);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(62, 18);
            this.label8.TabIndex = 163;
            this.label8.Text = "计量单位";
            this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label6
            // 
            this.label6.ForeColor = System.Drawing.SystemColors.ActiveCaption;
            this.label6.Location = new System.Drawing.Point(79, 87);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(202, 42);
            this.label6.TabIndex = 156;
            this.label6.Text = "您可以在这里输入商品编号、名称，也可以在这里输入商品的条形码、店内码或助记码等编码";
            // 
            // buttonSelectMerchandise
            // 
            this.buttonSelectMerchandise.Font = new System.Drawing.Font("宋体", 3.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonSelectMerchandise.Location = new System.Drawing.Point(260, 50);
            this.buttonSelectMerchandise.Name = "buttonSelectMerchandise";
            this.buttonSelectMerchandise.Size = new System.Drawing.Size(21, 20);
            this.buttonSelectMerchandise.TabIndex = 154;
            this.buttonSelectMerchandise.Text = "...";
            this.buttonSelectMerchandise.Click += new System.EventHandler(this.buttonSelectMerchandise_Click);
            // 
            // labelMoney
            // 
            this.labelMoney.Location = new System.Drawing.Point(10, 233);
            this.labelMoney.Name = "labelMoney";
            this.labelMoney.Size = new System.Drawing.Size(62, 18);
            this.labelMoney.TabIndex = 161;
            this.labelMoney.Text = "小计金额";
            this.labelMoney.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelAmount
            // 
            this.labelAmount.Location = new System.Drawing.Point(10, 208);
            this.labelAmount.Name = "labelAmount";
            this.labelAmount.Size = new System.Drawing.Size(62, 18);
            this.labelAmount.TabIndex = 160;
            this.labelAmount.Text = "入库数量";
            this.labelAmount.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelPrice
            // 
            this.labelPrice.Location = new System.Drawing.Point(10, 183);
            this.labelPrice.Name = "labelPrice";
            this.labelPrice.Size = new System.Drawing.Size(62, 18);
            this.labelPrice.TabIndex = 159;
            this.labelPrice.Text = "入库价";
            this.labelPrice.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(12, 49);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(62, 23);
            this.label2.TabIndex = 158;
            this.label2.Text = "商品";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(12, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(62, 23);
            this.label1.TabIndex = 157;
            this.label1.Text = "序号";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // FormInputMerchandiseTransformTargetDetail
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(296, 296);
            this.ControlBox = false;
            this.Controls.Add(this.textBoxStorageBalance);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.buttonSaveClose);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonSaveNew);
            this.Controls.Add(this.textBoxUnit);
            this.Controls.Add(this.textBoxMoney);
            this.Controls.Add(this.textBoxAmount);
            this.Controls.Add(this.textBoxPrice);
            this.Controls.Add(this.textBoxShortName);
            this.Controls.Add(this.textBoxNumber);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.buttonSelectMerchandise);
            this.Controls.Add(this.labelMoney);
            this.Controls.Add(this.labelAmount);
            this.Controls.Add(this.labelPrice);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormInputMerchandiseTransformTargetDetail";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "输入目标变幻商品基本信息";
            this.Activated += new System.EventHandler(this.FormInputMerchandiseTransformTargetDetail_Activated);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormInputMerchandiseTransformTargetDetail_FormClosing);
            this.Load += new System.EventHandler(this.FormInputMerchandiseTransformTargetDetail_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
