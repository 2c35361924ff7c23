/*
 * Lets the user enter or edit one gift line (product, points per unit, quantity and points
 * subtotal) of the gift order held at OperatingMemberPresentRow in
 * FormMain.MemberPresent.MemberPresentDetail, and writes it back with Add or Update depending on
 * whether the line number already exists. A product is resolved either from typed text when the
 * name box loses focus (Decode) or from the tree picker. Both paths accept only products marked
 * "是" as gifts with deduction points above 0, then fill the unit, the suggested points and the
 * stock balance. The name box handlers, the picker, CheckData and the save share
 * merchandiseNameState and OperatingMerchandiseID, and a save passes only when the state is "有效".
 * Leaving the price or amount box recomputes the subtotal through SetMoney. The first Activated
 * event loads data and assigns or loads the line number, after which the TextChanged handlers
 * track unsaved edits for FormClosing.
 */
namespace WindowsApplicationMain.Member
{
    using ClassLibraryCommon;
    using ClassLibraryOperation.Member;
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Windows.Forms;
    using WindowsApplicationMain;

    /// <summary>
    /// Dialog that adds or updates one line in the gift order detail held at
    /// FormMain.MemberPresent.MemberPresentDetail[OperatingMemberPresentRow]. That collection is
    /// shared with the parent window, which is refreshed through AddDS, UpdateDS and SelectRow
    /// after every save.
    /// </summary>
    public class FormInputPresentDetail : Form
    {
        /// <summary>
        /// Gates the Decode call in textBoxShortName_Leave. When it is false, leaving the name box
        /// neither decodes the text nor refreshes the stock balance.
        /// </summary>
        private bool AllowDecode = true;
        private IContainer components;
        private string CustomLevel = "";
        /// <summary>
        /// Category code of the last product chosen in the tree. It is passed back to the next
        /// picker so the picker can open at that category, and it starts empty.
        /// </summary>
        private string DefaultCategory = "";
        private bool FirstActive = true;
        private Label label1;
        private Label label2;
        private Label label3;
        private Label label5;
        private Label label6;
        private Label label8;
        private Label labelAmount;
        private Label labelKeyTip;
        private Label labelPrice;
        /// <summary>
        /// Filled by GetMerchandiseStorageBalanceList for the current product. GetBalance reads its
        /// first table and expects the columns "仓库" and "数量余额".
        /// </summary>
        private DataSet MerchandiseStorageDS = new DataSet();
        private string MemberLevel = "";
        /// <summary>
        /// Last pointer position over a button, in form client coordinates. The MouseMove handlers
        /// compute it by adding the button's Left and Top to the button-relative point. The hover
        /// handlers then place labelKeyTip 20 pixels to the right of it.
        /// </summary>
        private int MouseX;
        private int MouseY;
        private string OperatingMemberPresentID = "";
        /// <summary>
        /// Index into FormMain.MemberPresent.MemberPresentDetail. Every save, total refresh and
        /// new-number request casts the entry at this index to ClassMemberPresentDetail, so it must
        /// stay valid while the dialog is open.
        /// </summary>
        private int OperatingMemberPresentRow = -1;
        private int OperatingNumber = -1;
        private int OperatingNumberRow = -1;
        private FormInputPresent ParentWindow;
        /// <summary>
        /// An empty name makes GetBalance sum all warehouses and adds "[总库存]" to the display. Any
        /// other name shows only the first row of that warehouse.
        /// </summary>
        private string WarehouseName = "";
        private TextBox textBoxAmount;
        private TextBox textBoxMoney;
        private TextBox textBoxNumber;
        private TextBox textBoxPrice;
        private TextBox textBoxShortName;
        private TextBox textBoxStorageBalance;
        private TextBox textBoxUnit;
        /// <summary>
        /// Set by each TextChanged handler. It is cleared after initial loading and after each
        /// successful save, and FormClosing asks whether to save only while it is true.
        /// </summary>
        private bool DataModified = false;
        private Button buttonCancel;
        private Button buttonSaveClose;
        private Button buttonSaveNew;
        private Button buttonSelectMerchandise;
        /// <summary>
        /// Tracks whether the text in textBoxShortName has been resolved to a product. "有效" means
        /// OperatingMerchandiseID matches the text. "无效" means the lookup failed. "尚未检查" is set on
        /// every edit. Only "有效" passes CheckData and skips the lookup on Leave.
        /// </summary>
        private string merchandiseNameState = "空";
        /// <summary>
        /// Internal product code passed to Add and Update. It is filled by Decode, by the picker or
        /// from the stored line in SetDetailInfo, and it is cleared on several failure paths.
        /// </summary>
        private string OperatingMerchandiseID;

        /// <summary>
        /// Number is the line number being edited, or -1 for a new line; the Activated handler and
        /// the TextChanged handler both branch on that sentinel. NumberRow is the row index of that
        /// line in MemberPresentDetailListDS, and is used only in edit mode.
        /// </summary>
        public FormInputPresentDetail(FormInputPresent ISW, string warehouseName, string MemberPresentID, int MemberPresentRow, int Number, int NumberRow, string memberLevel, string customLevel)
        {
            // Controls are created first, so the handlers wired there exist before any field is
            // set. Nothing is loaded here; loading waits for the first Activated event.
            this.InitializeComponent();
            this.ParentWindow = ISW;
            this.WarehouseName = warehouseName;
            this.OperatingMemberPresentID = MemberPresentID;
            this.OperatingMemberPresentRow = MemberPresentRow;
            this.OperatingNumber = Number;
            this.OperatingNumberRow = NumberRow;
            this.MemberLevel = memberLevel;
            this.CustomLevel = customLevel;
            this.OperatingMerchandiseID = "";
        }

        /// <summary>
        /// Close raises FormClosing, so unsaved edits still prompt. Esc also ends up here because
        /// this button is the form's CancelButton.
        /// </summary>
        private void buttonCancel_Click(object sender, EventArgs e)
        {
            base.Close();
        }

        /// <summary>
        /// The hint text matches the &amp;C access key in the caption "取消&amp;C". Its position
        /// comes from buttonCancel_MouseMove.
        /// </summary>
        private void buttonCancel_MouseHover(object sender, EventArgs e)
        {
            this.labelKeyTip.Left = this.MouseX + 20;
            this.labelKeyTip.Top = this.MouseY;
            this.labelKeyTip.Text = "Alt+C";
            this.labelKeyTip.Show();
        }

        private void buttonCancel_MouseLeave(object sender, EventArgs e)
        {
            this.labelKeyTip.Hide();
        }

        /// <summary>
        /// e.X and e.Y are relative to the button. Adding its Left and Top converts them to the
        /// form's client area, where labelKeyTip is placed.
        /// </summary>
        private void buttonCancel_MouseMove(object sender, MouseEventArgs e)
        {
            this.MouseX = e.X + this.buttonCancel.Left;
            this.MouseY = e.Y + this.buttonCancel.Top;
        }

        /// <summary>
        /// On success, this marks the parent window as changed, passes it the new points total and
        /// reselects the saved line before closing. On failure, the dialog stays open and shows the
        /// CheckData or Add/Update message.
        /// </summary>
        private void buttonSaveClose_Click(object sender, EventArgs e)
        {
            string ErrorMessage = "";
            if (this.SaveMemberPresentDetail(ref ErrorMessage))
            {
                ClassMemberPresentDetail objMemberPresentDetail = (ClassMemberPresentDetail)FormMain.MemberPresent.MemberPresentDetail[this.OperatingMemberPresentRow];
                this.ParentWindow.DataModified = true;
                // Formatted with up to six decimals, so a total of 37.50 is passed as "37.5".
                decimal usageIntegral = objMemberPresentDetail.TotalMoney();
                this.ParentWindow.SetUsageIntegralText(usageIntegral.ToString("0.######"));
                // SaveClose does not clear the fields, so the number box still holds the line that
                // was just saved.
                int newNumber = int.Parse(this.textBoxNumber.Text);
                this.ParentWindow.SelectRow(newNumber);
                // Cleared before Close so FormClosing does not ask to save a second time.
                this.DataModified = false;
                base.Close();
            }
            else
            {
                MessageBox.Show(this, ErrorMessage, "保存赠品单详细信息失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// Alt+Q matches the &amp;Q access key in the caption "保存并退出&amp;Q".
        /// </summary>
        private void buttonSaveClose_MouseHover(object sender, EventArgs e)
        {
            this.labelKeyTip.Left = this.MouseX + 20;
            this.labelKeyTip.Top = this.MouseY;
            this.labelKeyTip.Text = "Alt+Q";
            this.labelKeyTip.Show();
        }

        private void buttonSaveClose_MouseLeave(object sender, EventArgs e)
        {
            this.labelKeyTip.Hide();
        }

        private void buttonSaveClose_MouseMove(object sender, MouseEventArgs e)
        {
            this.MouseX = e.X + this.buttonSaveClose.Left;
            this.MouseY = e.Y + this.buttonSaveClose.Top;
        }

        /// <summary>
        /// Saves the line and then prepares the dialog for another new line without closing it. The
        /// parent window receives each saved line through SaveMemberPresentDetail.
        /// </summary>
        private void buttonSaveNew_Click(object sender, EventArgs e)
        {
            string ErrorMessage = "";
            // The number is read before the save because the box is reassigned below for the next
            // line.
            int newNumber = int.Parse(this.textBoxNumber.Text);
            if (this.SaveMemberPresentDetail(ref ErrorMessage))
            {
                // ClearAll fires the TextChanged handlers, which set the state to "尚未检查" and mark
                // the form dirty. DataModified is reset at the end of this block for that reason.
                this.ClearAll();
                ClassMemberPresentDetail objMemberPresentDetail = (ClassMemberPresentDetail)FormMain.MemberPresent.MemberPresentDetail[this.OperatingMemberPresentRow];
                // The parent gets the absolute total with two decimals. For example, a total of
                // -37.5 is shown as "37.50".
                decimal usageIntegral = Math.Abs(objMemberPresentDetail.TotalMoney());
                this.ParentWindow.SetUsageIntegralText(usageIntegral.ToString("0.00"));
                this.ParentWindow.SelectRow(newNumber);
                // The next number is requested only after the new line is in the detail and
                // selected.
                newNumber = objMemberPresentDetail.GetNewNumber();
                this.textBoxNumber.Text = newNumber.ToString();
                // Focus goes back to the product box, ready for the next line.
                this.textBoxShortName.Focus();
                this.DataModified = false;
            }
            else
            {
                MessageBox.Show(this, ErrorMessage, "保存赠品单详细信息失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// Alt+S matches the &amp;S access key in the caption "保存并新增&amp;S".
        /// </summary>
        private void buttonSaveNew_MouseHover(object sender, EventArgs e)
        {
            this.labelKeyTip.Left = this.MouseX + 20;
            this.labelKeyTip.Top = this.MouseY;
            this.labelKeyTip.Text = "Alt+S";
            this.labelKeyTip.Show();
        }

        private void buttonSaveNew_MouseLeave(object sender, EventArgs e)
        {
            this.labelKeyTip.Hide();
        }

        private void buttonSaveNew_MouseMove(object sender, MouseEventArgs e)
        {
            this.MouseX = e.X + this.buttonSaveNew.Left;
            this.MouseY = e.Y + this.buttonSaveNew.Top;
        }

        /// <summary>
        /// Opens the product tree, then applies the same gift rules as Decode to the chosen ID.
        /// Each rejection shows a message, sets the state to "无效" and returns focus to the name
        /// box.
        /// </summary>
        private void buttonSelectMerchandise_Click(object sender, EventArgs e)
        {
            string ErrorMessage = "";
            // An empty ID comes back when the tree cannot be loaded or nothing is chosen. The
            // category is remembered so the next tree opens at the same place.
            this.OperatingMerchandiseID = this.ChooseMerchandiseInTree(this.DefaultCategory, ref ErrorMessage);
            string ChoosedMerchandiseName = FormMain.MerchandiseInfo.GetMerchandiseShowName(this.OperatingMerchandiseID);
            this.DefaultCategory = FormMain.MerchandiseInfo.GetMerchandiseCategoryCode(this.OperatingMerchandiseID);
            if (ErrorMessage == "")
            {
                // Setting Text raises textBoxShortName_TextChanged, which resets the state to
                // "尚未检查". The next line therefore has to come after it for the state to end as
                // "有效".
                this.textBoxShortName.Text = ChoosedMerchandiseName;
                // The state is set to valid before the gift checks are made. Each rejecting branch
                // below sets it back to "无效", so only an accepted gift keeps it.
                this.merchandiseNameState = "有效";
                string Unit = "";
                string IsPresent = "";
                decimal RequireIntegral = 0M;
                // Unit is still empty here, so the unit box is cleared before the gift checks. A
                // rejected product then leaves no stale unit on screen.
                this.textBoxUnit.Text = Unit;
                // A points value that is not numeric comes back as 0 and falls into the "not set"
                // branch. Only a product row with "是" and points above 0 reaches the price box.
                if (this.GetPresentInfo(this.OperatingMerchandiseID, ref Unit, ref IsPresent, ref RequireIntegral))
                {
                    if (IsPresent == "是")
                    {
                        if (RequireIntegral > 0M)
                        {
                            this.textBoxUnit.Text = Unit;
                            // "0.#######" drops trailing zeros; for example, 12.50 is shown as
                            // "12.5". The assignment also raises the price box's TextChanged and
                            // marks the form dirty.
                            this.textBoxPrice.Text = RequireIntegral.ToString("0.#######");
                            if (FormMain.MerchandiseStorage.GetMerchandiseStorageBalanceList(this.OperatingMerchandiseID, ref this.MerchandiseStorageDS, ref ErrorMessage))
                            {
                                decimal balance = this.GetBalance(this.WarehouseName);
                                // A named warehouse shows that warehouse's balance. An empty name
                                // shows the sum over all warehouses, with "[总库存]" appended after
                                // the empty brackets.
                                this.textBoxStorageBalance.Text = balance.ToString("0.######") + " [" + this.WarehouseName + "]";
                                if (this.WarehouseName == "")
                                {
                                    this.textBoxStorageBalance.Text = this.textBoxStorageBalance.Text + " [总库存]";
                                }
                            }
                            else
                            {
                                this.textBoxStorageBalance.Text = "未能获得当前库存数量";
                            }
                            // The suggested points are selected so that typing replaces them.
                            // Leaving the price box afterwards recomputes the subtotal.
                            this.textBoxPrice.SelectAll();
                            this.textBoxPrice.Focus();
                        }
                        else
                        {
                            MessageBox.Show(this, "此赠品尚未设置有效的抵扣积分，现在还不能进行赠送。\n\n您需要使用设置赠品的功能对此赠品抵扣积分进行正确设置之后才能开始赠送此赠品。", "赠品抵扣积分设置无效", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            this.merchandiseNameState = "无效";
                            this.textBoxShortName.SelectAll();
                            this.textBoxShortName.Focus();
                        }
                    }
                    else
                    {
                        MessageBox.Show(this, "此商品不是赠品，请核对后重新输入。", "选择商品无效", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        this.merchandiseNameState = "无效";
                        this.textBoxShortName.SelectAll();
                        this.textBoxShortName.Focus();
                    }
                }
                else
                {
                    MessageBox.Show(this, "没有找到该商品的赠品信息，请您核对后重新输入或选择赠品。", "获得赠品信息失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    this.merchandiseNameState = "无效";
                    this.textBoxShortName.SelectAll();
                    this.textBoxShortName.Focus();
                }
            }
            else
            {
                MessageBox.Show(this, ErrorMessage, "选择商品失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                this.OperatingMerchandiseID = "";
                this.merchandiseNameState = "无效";
                this.textBoxShortName.SelectAll();
                this.textBoxShortName.Focus();
            }
        }

        /// <summary>
        /// Collects every problem into one message instead of stopping at the first. Returns ""
        /// when nothing was added after the header line.
        /// </summary>
        private string CheckData()
        {
            string ErrorMessage = "请检查以下项目：\n";
            string strMerchandiseName = this.textBoxShortName.Text.Trim();
            string sTemp = "";
            if (strMerchandiseName == "")
            {
                ErrorMessage = ErrorMessage + "“商品”不能为空。\n";
            }
            else if (this.merchandiseNameState != "有效")
            {
                // Reached only when the name was never resolved. A length error is reported as is,
                // and any other text is reported as an unknown product.
                ClassData.CheckStringLength(strMerchandiseName, 200, "商品", ref sTemp);
                if (sTemp == "")
                {
                    ErrorMessage = ErrorMessage + "无此商品，商品名称或编码不存在。\n";
                }
                else
                {
                    ErrorMessage = ErrorMessage + sTemp;
                }
            }
            // The price may be 0 but not negative, while the amount below must be strictly
            // positive. Each field is checked in the order empty, then IsValidNumber, then sign,
            // so decimal.Parse only runs on text that passed the format check.
            if (this.textBoxPrice.Text == "")
            {
                ErrorMessage = ErrorMessage + "“单品抵扣积分”不能为空。\n";
            }
            else if (!ClassData.IsValidNumber(this.textBoxPrice.Text))
            {
                ErrorMessage = ErrorMessage + "“单品抵扣积分”无效。“单品抵扣积分”必须是不大于14位的数字（不含正负号和小数点，小数点后最多支持6位）。\n";
            }
            else if (decimal.Parse(this.textBoxPrice.Text.Trim()) < 0M)
            {
                ErrorMessage = ErrorMessage + "“单品抵扣积分”无效。“单品抵扣积分”不能为负数。\n";
            }
            // For example, an amount of "0" or "-2" passes IsValidNumber here but fails the "<= 0"
            // test, and gets the "不能为负数或零" message.
            if (this.textBoxAmount.Text == "")
            {
                ErrorMessage = ErrorMessage + "“赠送数量”不能为空。\n";
            }
            else if (!ClassData.IsValidNumber(this.textBoxAmount.Text.Trim()))
            {
                ErrorMessage = ErrorMessage + "“赠送数量”无效。“赠送数量”必须是不大于14位的数字（不含正负号和小数点，小数点后最多支持6位）。\n";
            }
            else if (decimal.Parse(this.textBoxAmount.Text.Trim()) <= 0M)
            {
                ErrorMessage = ErrorMessage + "“赠送数量”无效。“赠送数量”不能为负数或零。\n";
            }
            decimal Money = 0M;
            // An empty subtotal box is skipped. SaveMemberPresentDetail recomputes the subtotal
            // from price and amount in any case.
            if (this.textBoxMoney.Text.Trim() != "")
            {
                Money = decimal.Parse(this.textBoxMoney.Text);
                // The limit is the largest 14-digit integer, 99999999999999. The subtotal is
                // checked here as displayed in textBoxMoney, which SetMoney fills on leaving the
                // price or amount box.
                if (Money > new decimal(99999999999999L))
                {
                    ErrorMessage = ErrorMessage + "您输入的单品抵扣积分、赠送数量以及计算得到的抵扣积分小计都必须是不大于14位的数字（不含正负号和小数点，小数点后最多支持6位），现在抵扣积分小计已经超过14位。如果您这笔赠送的抵扣积分小计确实超过了14位数字，请将这笔赠送分成多笔赠送输入，避免抵扣积分小计的数值过大。\n";
                }
            }
            sTemp = "";
            if (sTemp != "")
            {
                ErrorMessage = ErrorMessage + sTemp;
            }
            if (ErrorMessage == "请检查以下项目：\n")
            {
                ErrorMessage = "";
            }
            return ErrorMessage;
        }

        /// <summary>
        /// The number box is left untouched; callers set it. Clearing the name, price and amount
        /// raises their TextChanged handlers, which re-enable the save buttons and set
        /// DataModified.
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
        /// The picker writes its result to FormMain.ChoosedMerchandiseID, so that value is read
        /// after ShowDialog returns. If the list fails to load, "" is returned and the error code
        /// is appended to ErrorMessage.
        /// </summary>
        private string ChooseMerchandiseInTree(string DefaultCategoryName, ref string ErrorMessage)
        {
            string ChoosedMerchandiseID = "";
            bool HaveNewButton = true;
            // The picker opens only after the product list loads. A failed load returns "" and
            // adds the error code to ErrorMessage.
            if (FormMain.MerchandiseInfo.MerchandiseListLoad("是", ref ErrorMessage))
            {
                FormChooseMerchandiseInTree MyForm = new FormChooseMerchandiseInTree(DefaultCategoryName, HaveNewButton);
                MyForm.ShowDialog(this);
                ChoosedMerchandiseID = FormMain.ChoosedMerchandiseID;
                // The picker is disposed only after its result has been read from FormMain.
                MyForm.Dispose();
            }
            else
            {
                ErrorMessage = ErrorMessage + "错误代码：0704091153。装载商品基本信息列表失败。\n";
            }
            return ChoosedMerchandiseID;
        }

        /// <summary>
        /// Resolves the typed name or code to one product. It is accepted only when "是否为赠品" is "是"
        /// and "抵扣积分" parses to a value above 0. A non-numeric points value counts as 0 and is
        /// rejected.
        /// </summary>
        private void Decode()
        {
            string ErrorMessage = "";
            string strGoodsName = this.textBoxShortName.Text.Trim();
            // The product list is loaded again on each decode, with the same "是" argument used
            // everywhere else in this form.
            if (FormMain.MerchandiseInfo.MerchandiseListLoad("是", ref ErrorMessage))
            {
                DataRow RowOneMerchandise = FormMain.MerchandiseInfo.MerchandiseListDS.Tables[0].NewRow();
                // Refresh forces a repaint before and after the lookup, while the wait message
                // shown by textBoxShortName_Leave is still on screen.
                base.Refresh();
                // The row from NewRow is replaced here. Only the decode result is used.
                RowOneMerchandise = FormMain.MerchandiseInfo.MerchandiseListDecode(strGoodsName, false);
                base.Refresh();
                if (RowOneMerchandise != null)
                {
                    string IsPresent = RowOneMerchandise["是否为赠品"].ToString();
                    if (IsPresent == "是")
                    {
                        decimal RequireIntegral = 0M;
                        string RequireIntegralStr = RowOneMerchandise["抵扣积分"].ToString();
                        if (ClassData.IsValidNumber(RequireIntegralStr))
                        {
                            RequireIntegral = decimal.Parse(RequireIntegralStr);
                        }
                        if (RequireIntegral > 0M)
                        {
                            this.OperatingMerchandiseID = RowOneMerchandise["商品内码"].ToString();
                            // The typed name or code is replaced by the display name for the
                            // resolved ID. This assignment raises TextChanged and resets the
                            // state, so the state is set on the next line.
                            this.textBoxShortName.Text = FormMain.MerchandiseInfo.GetMerchandiseShowName(this.OperatingMerchandiseID);
                            // Must come after the text assignment above; otherwise TextChanged
                            // would leave the state at "尚未检查" and the name would be looked up
                            // again on Leave.
                            this.merchandiseNameState = "有效";
                            this.textBoxUnit.Text = RowOneMerchandise["计量单位"].ToString();
                            // The stored deduction points become the suggested price. Setting it
                            // marks the form dirty through the price box's TextChanged.
                            this.textBoxPrice.Text = RequireIntegral.ToString("0.#######");
                        }
                        else
                        {
                            MessageBox.Show(this, "此赠品尚未设置有效的抵扣积分，现在还不能进行赠送。\n\n您需要使用设置赠品的功能对此赠品抵扣积分进行正确设置之后才能开始赠送此赠品。", "赠品抵扣积分设置无效", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            this.OperatingMerchandiseID = "";
                            this.merchandiseNameState = "无效";
                            this.textBoxShortName.SelectAll();
                            this.textBoxShortName.Focus();
                        }
                    }
                    else
                    {
                        MessageBox.Show(this, "此商品不是赠品，请核对后重新输入。", "商品名称或编码无效", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        this.OperatingMerchandiseID = "";
                        this.merchandiseNameState = "无效";
                        this.textBoxShortName.SelectAll();
                        this.textBoxShortName.Focus();
                    }
                }
                else
                {
                    // When nothing matches, OperatingMerchandiseID and the state are left as they
                    // were, so CheckData still rejects the line.
                    MessageBox.Show(this, "无此商品，请核对后重新输入。", "商品名称或编码无效", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    this.textBoxShortName.SelectAll();
                    this.textBoxShortName.Focus();
                }
            }
            else
            {
                ErrorMessage = ErrorMessage + "错误代码：0704041551。装载商品基本信息列表失败。\n";
                MessageBox.Show(this, ErrorMessage, "装载商品基本信息列表失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                this.textBoxShortName.SelectAll();
                this.textBoxShortName.Focus();
            }
        }

        private void FormInputPresentDetail_Activated(object sender, EventArgs e)
        {
            // Activated fires every time the window regains focus. The flag keeps the loading and
            // number assignment to the first activation only.
            if (this.FirstActive)
            {
                this.FirstActive = false;
                // The dialog is painted first, then the wait message covers the product list load
                // and the filling of the fields.
                base.Refresh();
                ClassWaitMessage MyWait = new ClassWaitMessage("正在装载数据，请稍候......");
                MyWait.Show();
                this.LoadMerchandiseInfoList();
                ClassMemberPresentDetail objMemberPresentDetail = (ClassMemberPresentDetail)FormMain.MemberPresent.MemberPresentDetail[this.OperatingMemberPresentRow];
                if (this.OperatingNumber >= 0)
                {
                    this.Text = "修改赠送商品信息";
                    // Save-and-new is offered only for new lines. Editing an existing line can
                    // only save and close.
                    this.buttonSaveNew.Enabled = false;
                    // Loads the stored line into the boxes, including the stock balance, and sets
                    // the state to "有效" so the name is not decoded again.
                    this.SetDetailInfo();
                }
                else
                {
                    // A new line takes the number from GetNewNumber. The number box is read-only,
                    // so the save uses this value unless save-and-new replaces it later.
                    int newNumber = objMemberPresentDetail.GetNewNumber();
                    this.textBoxNumber.Text = newNumber.ToString();
                }
                // SetDetailInfo and the number assignment fire TextChanged handlers. The form is
                // therefore marked clean, and both save buttons are disabled until the user
                // changes a field.
                this.DataModified = false;
                MyWait.Hide();
                this.buttonSaveNew.Enabled = false;
                this.buttonSaveClose.Enabled = false;
                this.textBoxShortName.Focus();
            }
        }

        private void FormInputPresentDetail_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (this.DataModified)
            {
                // Yes saves and closes only if the save succeeds, and a failed save keeps the
                // dialog open. No closes without saving. Cancel falls through to e.Cancel below.
                switch (MessageBox.Show(this, "数据尚未保存，是否保存对数据的修改？", "确认", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question))
                {
                    case DialogResult.Yes:
                        {
                            string ErrorMessage = "";
                            if (!this.SaveMemberPresentDetail(ref ErrorMessage))
                            {
                                MessageBox.Show(this, ErrorMessage, "保存赠品单详细信息失败", MessageBoxButtons.OK,
                                                MessageBoxIcon.Asterisk);
                                e.Cancel = true;
                            }
                            else
                            {
                                ClassMemberPresentDetail objMemberPresentDetail =
                                    (ClassMemberPresentDetail)
                                    FormMain.MemberPresent.MemberPresentDetail[this.OperatingMemberPresentRow];
                                this.ParentWindow.SetUsageIntegralText(
                                    objMemberPresentDetail.TotalMoney().ToString("0.00"));
                                // The saved line is reselected in the parent before the dialog
                                // finishes closing.
                                int newNumber = int.Parse(this.textBoxNumber.Text);
                                this.ParentWindow.SelectRow(newNumber);
                                this.DataModified = false;
                            }
                            // After a successful save e.Cancel stays false, so the dialog closes.
                            // After a failed save it was set to true above, so the dialog stays
                            // open.
                            return;
                        }
                    case DialogResult.No:
                        return;

                    case DialogResult.Cancel:
                        break;
                }
                // Reached for Cancel or any other result. The dialog stays open with the edits
                // kept and DataModified still set.
                e.Cancel = true;
            }
        }

        private void FormInputPresentDetail_KeyDown(object sender, KeyEventArgs e)
        {
        }

        private void FormInputPresentDetail_Load(object sender, EventArgs e)
        {
            ClassInterface.SetImeToHangul(this.Controls);
            // KeyPreview routes key presses to the form before the focused control.
            this.KeyPreview = true;
        }

        /// <summary>
        /// For a named warehouse, returns the balance of the first row whose trimmed "仓库" equals
        /// the trimmed name, or 0 if none matches. For an empty name, returns the sum of "数量余额"
        /// over all rows; rows of 3 and 5 give 8.
        /// </summary>
        private decimal GetBalance(string WarehouseName)
        {
            decimal Balance = 0M;
            int i;
            if (WarehouseName != "")
            {
                // Both loops read the first table of MerchandiseStorageDS. It must have been
                // filled for the current product by GetMerchandiseStorageBalanceList before this
                // call.
                for (i = 0; i <= (this.MerchandiseStorageDS.Tables[0].Rows.Count - 1); i++)
                {
                    string sTemperWarehouse = this.MerchandiseStorageDS.Tables[0].Rows[i]["仓库"].ToString();
                    if (WarehouseName.Trim() == sTemperWarehouse.Trim())
                    {
                        // decimal.Parse throws if the matching row's "数量余额" is not numeric; there
                        // is no catch here.
                        Balance = decimal.Parse(this.MerchandiseStorageDS.Tables[0].Rows[i]["数量余额"].ToString());
                        break;
                    }
                }
            }
            else
            {
                for (i = 0; i <= (this.MerchandiseStorageDS.Tables[0].Rows.Count - 1); i++)
                {
                    Balance = Balance + decimal.Parse(this.MerchandiseStorageDS.Tables[0].Rows[i]["数量余额"].ToString());
                }
            }
            return Balance;
        }

        /// <summary>
        /// Returns -1 when the price list fails to load, when no row matches, or when "会员价" does
        /// not parse. Single quotes are doubled so the names stay literal inside the DataTable
        /// filter.
        /// </summary>
        private decimal GetMemberPrice(string MerchandiseName, string MemberLevel, ref string ErrorMessage)
        {
            decimal MemberPrice = -1M;
            if (FormMain.MemberPrice.AllLoad(ref ErrorMessage))
            {
                // For example, a name containing ab'c is written as ab''c, so the quote cannot end
                // the filter literal.
                string strFilter = "商品名称='" + (MerchandiseName ?? "").Replace("'", "''") + "' AND 会员等级='" + (MemberLevel ?? "").Replace("'", "''") + "'";
                DataRow[] RowSelected = FormMain.MemberPrice.AllMemberPriceListDS.Tables[0].Select(strFilter);
                if (RowSelected.Length > 0)
                {
                    try
                    {
                        MemberPrice = decimal.Parse(RowSelected[0]["会员价"].ToString());
                    }
                    catch
                    {
                    }
                }
            }
            return MemberPrice;
        }

        /// <summary>
        /// Name matching ignores case and surrounding spaces, and the first match wins. Unit and
        /// Retail are left untouched when nothing matches.
        /// </summary>
        private void GetMerchandiseDetail(string ShortName, ref string Unit, ref decimal Retail)
        {
            // Scans the whole product list, upper-casing both sides. For example, " abc " matches
            // a row named "ABC".
            for (int i = 0; i <= (FormMain.MerchandiseInfo.MerchandiseListDS.Tables[0].Rows.Count - 1); i++)
            {
                if (FormMain.MerchandiseInfo.MerchandiseListDS.Tables[0].Rows[i]["商品名称"].ToString().Trim().ToUpper() ==
                    ShortName.Trim().ToUpper())
                {
                    Unit = FormMain.MerchandiseInfo.MerchandiseListDS.Tables[0].Rows[i]["计量单位"].ToString();
                    Retail =
                        decimal.Parse(FormMain.MerchandiseInfo.MerchandiseListDS.Tables[0].Rows[i]["零售价"].ToString());
                    break;
                }
            }
        }

        /// <summary>
        /// Returns false only when no product row has this ID. A non-numeric "抵扣积分" comes back as
        /// 0, which callers treat as "points not set".
        /// </summary>
        private bool GetPresentInfo(string merchandiseID, ref string Unit, ref string IsPresent, ref decimal RequireIntegral)
        {
            bool success = false;
            // Matches on the internal code "商品内码". When several rows match, only the first is
            // used.
            DataRow[] dataRows = FormMain.MerchandiseInfo.MerchandiseListDS.Tables[0].Select("商品内码='" + merchandiseID + "'");
            if (dataRows.Length > 0)
            {
                Unit = dataRows[0]["计量单位"].ToString();
                IsPresent = dataRows[0]["是否为赠品"].ToString();
                // Reset before parsing, so a points value that is not numeric yields 0 instead of
                // leaving the caller's earlier value in place.
                RequireIntegral = 0M;
                string RequireIntegralStr = dataRows[0]["抵扣积分"].ToString();
                if (ClassData.IsValidNumber(RequireIntegralStr))
                {
                    RequireIntegral = decimal.Parse(RequireIntegralStr);
                }
                success = true;
            }
            return success;
        }

        protected override void Dispose(bool disposing)
        {
            // components holds the designer-created components. The controls themselves are
            // disposed through base.Dispose.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. The number, unit, balance and subtotal boxes are read-only; the name,
        /// price and amount boxes are editable. The event wiring here is what the rest of the class
        /// relies on. Tab order follows TabIndex from the number box (10) down to Cancel (110), and
        /// the name box is multiline, which is why its KeyPress handler intercepts Enter.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources =
                new ComponentResourceManager(typeof(FormInputPresentDetail));
            this.textBoxStorageBalance = new TextBox();
            this.label3 = new Label();
            this.textBoxUnit = new TextBox();
            this.textBoxMoney = new TextBox();
            this.textBoxAmount = new TextBox();
            this.textBoxPrice = new TextBox();
            this.textBoxShortName = new TextBox();
            this.textBoxNumber = new TextBox();
            this.label8 = new Label();
            this.buttonSaveClose = new Button();
            this.label6 = new Label();
            this.buttonCancel = new Button();
            this.buttonSaveNew = new Button();
            this.buttonSelectMerchandise = new Button();
            this.label5 = new Label();
            this.labelAmount = new Label();
            this.labelPrice = new Label();
            this.label2 = new Label();
            this.label1 = new Label();
            this.labelKeyTip = new Label();
            base.SuspendLayout();
            this.textBoxStorageBalance.Location = new Point(0x57, 0xa2);
            this.textBoxStorageBalance.Name = "textBoxStorageBalance";
            this.textBoxStorageBalance.ReadOnly = true;
            this.textBoxStorageBalance.Size = new Size(240, 0x15);
            this.textBoxStorageBalance.TabIndex = 50;
            this.textBoxStorageBalance.TextAlign = HorizontalAlignment.Center;
            this.label3.Location = new Point(3, 0xa3);
            this.label3.Name = "label3";
            this.label3.Size = new Size(80, 0x12);
            this.label3.TabIndex = 0x5f;
            this.label3.Text = "当前库存";
            this.label3.TextAlign = ContentAlignment.MiddleCenter;
            this.textBoxUnit.Location = new Point(0x57, 0x87);
            this.textBoxUnit.Name = "textBoxUnit";
            this.textBoxUnit.ReadOnly = true;
            this.textBoxUnit.Size = new Size(240, 0x15);
            this.textBoxUnit.TabIndex = 40;
            this.textBoxUnit.TextAlign = HorizontalAlignment.Center;
            this.textBoxMoney.Location = new Point(0x57, 0xf3);
            this.textBoxMoney.Name = "textBoxMoney";
            this.textBoxMoney.ReadOnly = true;
            this.textBoxMoney.Size = new Size(240, 0x15);
            this.textBoxMoney.TabIndex = 80;
            this.textBoxMoney.TextAlign = HorizontalAlignment.Center;
            this.textBoxAmount.Location = new Point(0x57, 0xd8);
            this.textBoxAmount.Name = "textBoxAmount";
            this.textBoxAmount.Size = new Size(240, 0x15);
            this.textBoxAmount.TabIndex = 70;
            this.textBoxAmount.TextAlign = HorizontalAlignment.Center;
            this.textBoxAmount.Enter += this.textBoxAmount_Enter;
            this.textBoxAmount.Leave += this.textBoxAmount_Leave;
            this.textBoxAmount.TextChanged += this.textBoxAmount_TextChanged;
            this.textBoxAmount.KeyDown += this.textBoxAmount_KeyDown;
            this.textBoxPrice.Location = new Point(0x57, 0xbd);
            this.textBoxPrice.Name = "textBoxPrice";
            this.textBoxPrice.Size = new Size(240, 0x15);
            this.textBoxPrice.TabIndex = 60;
            this.textBoxPrice.TextAlign = HorizontalAlignment.Center;
            this.textBoxPrice.Enter += this.textBoxPrice_Enter;
            this.textBoxPrice.Leave += this.textBoxPrice_Leave;
            this.textBoxPrice.TextChanged += this.textBoxPrice_TextChanged;
            this.textBoxPrice.KeyDown += this.textBoxPrice_KeyDown;
            this.textBoxShortName.Location = new Point(0x57, 0x23);
            this.textBoxShortName.Multiline = true;
            this.textBoxShortName.Name = "textBoxShortName";
            this.textBoxShortName.Size = new Size(0xd6, 0x34);
            this.textBoxShortName.TabIndex = 20;
            this.textBoxShortName.Leave += this.textBoxShortName_Leave;
            this.textBoxShortName.KeyPress += this.textBoxShortName_KeyPress;
            this.textBoxShortName.TextChanged += this.textBoxShortName_TextChanged;
            this.textBoxNumber.Location = new Point(0x57, 9);
            this.textBoxNumber.Name = "textBoxNumber";
            this.textBoxNumber.ReadOnly = true;
            this.textBoxNumber.Size = new Size(240, 0x15);
            this.textBoxNumber.TabIndex = 10;
            this.textBoxNumber.TextAlign = HorizontalAlignment.Center;
            this.label8.Location = new Point(3, 0x88);
            this.label8.Name = "label8";
            this.label8.Size = new Size(80, 0x12);
            this.label8.TabIndex = 0x5c;
            this.label8.Text = "计量单位";
            this.label8.TextAlign = ContentAlignment.MiddleCenter;
            this.buttonSaveClose.Location = new Point(0x7d, 0x117);
            this.buttonSaveClose.Name = "buttonSaveClose";
            this.buttonSaveClose.Size = new Size(0x59, 0x17);
            this.buttonSaveClose.TabIndex = 100;
            this.buttonSaveClose.Text = "保存并退出&Q";
            this.buttonSaveClose.Click += this.buttonSaveClose_Click;
            this.buttonSaveClose.MouseHover += this.buttonSaveClose_MouseHover;
            this.buttonSaveClose.MouseLeave += this.buttonSaveClose_MouseLeave;
            this.buttonSaveClose.MouseMove += this.buttonSaveClose_MouseMove;
            this.label6.ForeColor = SystemColors.ActiveCaption;
            this.label6.Location = new Point(0x57, 90);
            this.label6.Name = "label6";
            this.label6.Size = new Size(0xf2, 0x2a);
            this.label6.TabIndex = 0x56;
            this.label6.Text = "您可以在这里输入商品编号、名称，也可以在这里输入商品的条形码、店内码或助记码等编码";
            this.buttonCancel.DialogResult = DialogResult.Cancel;
            this.buttonCancel.Location = new Point(0xe1, 0x117);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new Size(0x58, 0x17);
            this.buttonCancel.TabIndex = 110;
            this.buttonCancel.Text = "取消&C";
            this.buttonCancel.Click += this.buttonCancel_Click;
            this.buttonCancel.MouseHover += this.buttonCancel_MouseHover;
            this.buttonCancel.MouseLeave += this.buttonCancel_MouseLeave;
            this.buttonCancel.MouseMove += this.buttonCancel_MouseMove;
            this.buttonSaveNew.Location = new Point(0x1b, 0x117);
            this.buttonSaveNew.Name = "buttonSaveNew";
            this.buttonSaveNew.Size = new Size(0x58, 0x17);
            this.buttonSaveNew.TabIndex = 90;
            this.buttonSaveNew.Text = "保存并新增&S";
            this.buttonSaveNew.Click += this.buttonSaveNew_Click;
            this.buttonSaveNew.MouseHover += this.buttonSaveNew_MouseHover;
            this.buttonSaveNew.MouseLeave += this.buttonSaveNew_MouseLeave;
            this.buttonSaveNew.MouseMove += this.buttonSaveNew_MouseMove;
            this.buttonSelectMerchandise.Font = new Font("宋体", 3.75f, FontStyle.Regular, GraphicsUnit.Point, 0x86);
            this.buttonSelectMerchandise.Location = new Point(0x132, 0x33);
            this.buttonSelectMerchandise.Name = "buttonSelectMerchandise";
            this.buttonSelectMerchandise.Size = new Size(0x15, 20);
            this.buttonSelectMerchandise.TabIndex = 30;
            this.buttonSelectMerchandise.Text = "...";
            this.buttonSelectMerchandise.Click += this.buttonSelectMerchandise_Click;
            this.label5.Location = new Point(2, 0xf4);
            this.label5.Name = "label5";
            this.label5.Size = new Size(80, 0x12);
            this.label5.TabIndex = 0x5b;
            this.label5.Text = "抵扣积分小计";
            this.label5.TextAlign = ContentAlignment.MiddleCenter;
            this.labelAmount.Location = new Point(3, 0xd9);
            this.labelAmount.Name = "labelAmount";
            this.labelAmount.Size = new Size(80, 0x12);
            this.labelAmount.TabIndex = 90;
            this.labelAmount.Text = "赠送数量";
            this.labelAmount.TextAlign = ContentAlignment.MiddleCenter;
            this.labelPrice.Location = new Point(3, 190);
            this.labelPrice.Name = "labelPrice";
            this.labelPrice.Size = new Size(80, 0x12);
            this.labelPrice.TabIndex = 0x59;
            this.labelPrice.Text = "单品抵扣积分";
            this.labelPrice.TextAlign = ContentAlignment.MiddleCenter;
            this.label2.Location = new Point(3, 50);
            this.label2.Name = "label2";
            this.label2.Size = new Size(80, 0x17);
            this.label2.TabIndex = 0x58;
            this.label2.Text = "商品";
            this.label2.TextAlign = ContentAlignment.MiddleCenter;
            this.label1.Location = new Point(3, 8);
            this.label1.Name = "label1";
            this.label1.Size = new Size(80, 0x17);
            this.label1.TabIndex = 0x57;
            this.label1.Text = "序号";
            this.label1.TextAlign = ContentAlignment.MiddleCenter;
            this.labelKeyTip.BackColor = SystemColors.Info;
            this.labelKeyTip.BorderStyle = BorderStyle.FixedSingle;
            this.labelKeyTip.Location = new Point(4, 90);
            this.labelKeyTip.Name = "labelKeyTip";
            this.labelKeyTip.Size = new Size(0x3e, 0x10);
            this.labelKeyTip.TabIndex = 0x207;
            this.labelKeyTip.Text = "Alt+Enter";
            this.labelKeyTip.TextAlign = ContentAlignment.MiddleCenter;
            this.labelKeyTip.Visible = false;
            base.AutoScaleDimensions = new SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            base.ClientSize = new Size(339, 320);
            base.Controls.Add(this.labelKeyTip);
            base.Controls.Add(this.textBoxStorageBalance);
            base.Controls.Add(this.label3);
            base.Controls.Add(this.textBoxUnit);
            base.Controls.Add(this.textBoxMoney);
            base.Controls.Add(this.textBoxAmount);
            base.Controls.Add(this.textBoxPrice);
            base.Controls.Add(this.textBoxShortName);
            base.Controls.Add(this.textBoxNumber);
            base.Controls.Add(this.label8);
            base.Controls.Add(this.buttonSaveClose);
            base.Controls.Add(this.label6);
            base.Controls.Add(this.buttonCancel);
            base.Controls.Add(this.buttonSaveNew);
            base.Controls.Add(this.buttonSelectMerchandise);
            base.Controls.Add(this.label5);
            base.Controls.Add(this.labelAmount);
            base.Controls.Add(this.labelPrice);
            base.Controls.Add(this.label2);
            base.Controls.Add(this.label1);
            base.FormBorderStyle = FormBorderStyle.FixedDialog;
            base.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "FormInputPresentDetail";
            base.ShowInTaskbar = false;
            base.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "输入赠送商品信息";
            base.Activated += this.FormInputPresentDetail_Activated;
            base.FormClosing += this.FormInputPresentDetail_FormClosing;
            base.KeyDown += this.FormInputPresentDetail_KeyDown;
            base.Load += this.FormInputPresentDetail_Load;
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        /// <summary>
        /// Only reports a failed load in a message box. The dialog stays open either way, and later
        /// lookups load the list again.
        /// </summary>
        private void LoadMerchandiseInfoList()
        {
            string ErrorMessage = "";
            if (!FormMain.MerchandiseInfo.MerchandiseListLoad("是", ref ErrorMessage))
            {
                ErrorMessage = ErrorMessage + "错误代码：0704091152。装载正在经营的商品列表失败。\n";
                MessageBox.Show(this, ErrorMessage, "装载正在经营的商品列表失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// Marks the form dirty and re-enables save-and-close, in the same way as the other
        /// TextChanged handlers.
        /// </summary>
        private void richTextBoxMemo_TextChanged(object sender, EventArgs e)
        {
            this.buttonSaveClose.Enabled = true;
            this.DataModified = true;
        }

        /// <summary>
        /// Returns true only when CheckData passes and Add or Update succeeds. The parent's list is
        /// refreshed and the line selected inside this method, so callers only update the total,
        /// focus and DataModified.
        /// </summary>
        private bool SaveMemberPresentDetail(ref string ErrorMessage)
        {
            bool success = false;
            decimal Money = 0M;
            int newNumber = 0;
            // Nothing is written unless CheckData returns no errors. ErrorMessage is overwritten
            // here, not appended.
            ErrorMessage = this.CheckData();
            if (ErrorMessage == "")
            {
                newNumber = int.Parse(this.textBoxNumber.Text);
                string strMerchandiseName = this.textBoxShortName.Text.Trim();
                // The unit is saved as displayed. Decode, the picker or SetDetailInfo fill it, and
                // the user cannot edit it.
                string sUnit = this.textBoxUnit.Text;
                decimal Price = 0M;
                if (this.textBoxPrice.Text != "")
                {
                    Price = decimal.Parse(this.textBoxPrice.Text);
                }

                decimal Amount = 0M;
                if (this.textBoxAmount.Text != "")
                {
                    Amount = decimal.Parse(this.textBoxAmount.Text);
                }
                // The subtotal is rounded to 2 places. For example, 12.5 × 3 gives 37.5, and 0.333
                // × 3 = 0.999 is stored as 1.00.
                Money = Math.Round(Price * Amount, 2);
                ClassWaitMessage objWaitMessage = new ClassWaitMessage("正在保存数据，请稍候......");
                objWaitMessage.Show();
                ClassMemberPresentDetail objMemberPresentDetail =
                    (ClassMemberPresentDetail)FormMain.MemberPresent.MemberPresentDetail[this.OperatingMemberPresentRow];
                // The line number decides add versus update. A number not yet in the detail is
                // added; an existing one is updated in place.
                if (!objMemberPresentDetail.NumberExist(newNumber))
                {
                    if (objMemberPresentDetail.Add(newNumber, this.OperatingMerchandiseID, strMerchandiseName, sUnit,
                                                   Price, Amount, Money,
                                                   ref ErrorMessage))
                    {
                        this.ParentWindow.AddDS(newNumber);
                        this.ParentWindow.SelectRow(newNumber);
                        success = true;
                    }
                    else
                    {
                        // The error code is appended after whatever Add wrote into ErrorMessage,
                        // so both messages reach the caller.
                        ErrorMessage = ErrorMessage + "错误代码：0704041317。新增赠品单详细信息失败。\n";
                    }
                }
                else if (objMemberPresentDetail.Update(newNumber, this.OperatingMerchandiseID, strMerchandiseName, sUnit,
                                                       Price, Amount, Money,
                                                       ref ErrorMessage))
                {
                    this.ParentWindow.UpdateDS(newNumber);
                    this.ParentWindow.SelectRow(newNumber);
                    success = true;
                }
                else
                {
                    ErrorMessage = ErrorMessage + "错误代码：0704041318。更新赠品单详细信息失败。\n";
                }
                // The wait message is hidden on both the add and update paths. It is never shown
                // when CheckData fails.
                objWaitMessage.Hide();
            }
            return success;
        }

        /// <summary>
        /// Recomputes the subtotal shown in textBoxMoney. Returns false on an invalid price, an
        /// invalid amount, or a subtotal over 14 digits, and the Leave handlers use that result to
        /// hold focus.
        /// </summary>
        private bool SetMoney()
        {
            bool valid = false;
            if (this.textBoxPrice.Text == "")
            {
                // An empty box is replaced by "0" so the product can be computed. This fires
                // TextChanged and marks the form dirty.
                this.textBoxPrice.Text = "0";
            }
            if (this.textBoxAmount.Text == "")
            {
                this.textBoxAmount.Text = "0";
            }
            // The price is checked before the amount, so when both are invalid only the price
            // message appears and the price box gets focus.
            if (ClassData.IsValidNumber(this.textBoxPrice.Text.Trim()))
            {
                if (ClassData.IsValidNumber(this.textBoxAmount.Text.Trim()))
                {
                    // A product beyond the decimal range throws OverflowException, and the catch
                    // below reports it as a subtotal that is too large. Either way, false is
                    // returned.
                    try
                    {
                        decimal Price = decimal.Parse(this.textBoxPrice.Text.Trim());
                        decimal Amount = decimal.Parse(this.textBoxAmount.Text.Trim());
                        decimal Money = Math.Round(Price * Amount, 2);
                        // For example, 1.5 × 4 shows "6", and 0.125 × 3 = 0.375 shows "0.38".
                        this.textBoxMoney.Text = Money.ToString("0.#######");
                        // The box is updated before the range check, so an oversized subtotal
                        // still appears on screen while false is returned.
                        if (Money > new decimal(99999999999999L))
                        {
                            // No message is shown while the user is moving to Cancel, so the
                            // dialog can still be left.
                            if (this.ActiveControl != this.buttonCancel)
                            {
                                MessageBox.Show(this, "您输入的单品抵扣积分、赠送数量以及计算得到的抵扣积分小计都必须是不大于14位的数字（不含正负号和小数点，小数点后最多支持6位），现在抵扣积分小计已经超过14位。如果您这笔赠送的抵扣积分小计确实超过了14位数字，请将这笔赠送分成多笔赠送输入，避免抵扣积分小计的数值过大。", "抵扣积分小计无效", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            }
                        }
                        else
                        {
                            valid = true;
                        }
                    }
                    catch
                    {
                        MessageBox.Show(this, "您输入的单品抵扣积分、赠送数量以及计算得到的抵扣积分小计都必须是不大于14位的数字（不含正负号和小数点，小数点后最多支持6位），现在抵扣积分小计已经超过15位。如果您这笔赠送的抵扣积分小计确实超过了15位数字，请将这笔赠送分成多笔赠送输入，避免抵扣积分小计的数值过大。", "抵扣积分小计无效", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                }
                else
                {
                    MessageBox.Show(this, "您输入的赠送数量无效。赠送数量必须是不大于14位的数字（不含正负号和小数点，小数点后最多支持6位）。", "赠送数量无效", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    this.textBoxAmount.SelectAll();
                    this.textBoxAmount.Focus();
                }
            }
            else
            {
                MessageBox.Show(this, "您输入的单品抵扣积分无效。单品抵扣积分必须是不大于14位的数字（不含正负号和小数点，小数点后最多支持6位）。", "单品抵扣积分无效", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                this.textBoxPrice.SelectAll();
                this.textBoxPrice.Focus();
            }
            return valid;
        }

        private void SetDetailInfo()
        {
            ClassMemberPresentDetail objMemberPresentDetail =
                (ClassMemberPresentDetail)FormMain.MemberPresent.MemberPresentDetail[this.OperatingMemberPresentRow];
            // OperatingNumberRow must be a valid row index in MemberPresentDetailListDS. The
            // stored number, product and values are copied into the boxes.
            int Row = this.OperatingNumberRow;
            this.textBoxNumber.Text = objMemberPresentDetail.MemberPresentDetailListDS.Tables[0].Rows[Row]["单内序号"].ToString();
            this.OperatingMerchandiseID = objMemberPresentDetail.MemberPresentDetailListDS.Tables[0].Rows[Row]["商品内码"].ToString();
            this.textBoxShortName.Text = objMemberPresentDetail.MemberPresentDetailListDS.Tables[0].Rows[Row]["商品名称"].ToString();
            // Set after the name text, because that assignment raises TextChanged, which resets
            // the state to "尚未检查".
            this.merchandiseNameState = "有效";
            this.textBoxUnit.Text = objMemberPresentDetail.MemberPresentDetailListDS.Tables[0].Rows[Row]["计量单位"].ToString();
            // Stored values are reformatted for display. The price keeps up to seven decimals and
            // the amount up to six, so for example a stored 2.500000 is shown as "2.5".
            decimal Price = decimal.Parse(objMemberPresentDetail.MemberPresentDetailListDS.Tables[0].Rows[Row]["单品抵扣积分"].ToString());
            this.textBoxPrice.Text = Price.ToString("0.#######");
            decimal Amount = decimal.Parse(objMemberPresentDetail.MemberPresentDetailListDS.Tables[0].Rows[Row]["数量"].ToString());
            this.textBoxAmount.Text = Amount.ToString("0.######");
            // The stored subtotal is shown without its sign; a stored -20 appears as "20.00".
            decimal Money = Math.Abs(decimal.Parse(objMemberPresentDetail.MemberPresentDetailListDS.Tables[0].Rows[Row]["抵扣积分小计"].ToString()));
            this.textBoxMoney.Text = Money.ToString("0.00####");
            string ErrorMessage = "";
            // Uses the stored product ID to show the current balance, in the same format as the
            // picker and the Leave lookup.
            if (FormMain.MerchandiseStorage.GetMerchandiseStorageBalanceList(this.OperatingMerchandiseID, ref this.MerchandiseStorageDS, ref ErrorMessage))
            {
                decimal balance = this.GetBalance(this.WarehouseName);
                this.textBoxStorageBalance.Text = balance.ToString("0.######") + " [" + this.WarehouseName + "]";
                if (this.WarehouseName == "")
                {
                    this.textBoxStorageBalance.Text = this.textBoxStorageBalance.Text + " [总库存]";
                }
            }
            else
            {
                this.textBoxStorageBalance.Text = "未能获得当前库存数量";
            }
        }

        private void textBoxAmount_Enter(object sender, EventArgs e)
        {
            this.textBoxAmount.SelectAll();
        }

        private void textBoxAmount_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter goes to save-and-new when that button is enabled, otherwise to save-and-close.
            if (e.KeyCode == Keys.Return)
            {
                if (this.buttonSaveNew.Enabled)
                {
                    this.buttonSaveNew.Focus();
                }
                else
                {
                    this.buttonSaveClose.Focus();
                }
            }
        }

        private void textBoxAmount_Leave(object sender, EventArgs e)
        {
            // Focus is held in the amount box until it is valid. Moving to the price box or to
            // Cancel is still allowed, so either value can be corrected or the dialog left.
            if ((!this.SetMoney() && (this.ActiveControl != this.textBoxPrice)) && (this.ActiveControl != this.buttonCancel))
            {
                this.textBoxAmount.Focus();
            }
        }

        private void textBoxAmount_TextChanged(object sender, EventArgs e)
        {
            // Any change re-enables save-and-close, which the first Activated event disabled after
            // loading.
            this.buttonSaveClose.Enabled = true;
            this.DataModified = true;
        }

        private void textBoxPrice_Enter(object sender, EventArgs e)
        {
            this.textBoxPrice.SelectAll();
        }

        private void textBoxPrice_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter moves to the amount. Leaving the price box then recomputes the subtotal
            // through textBoxPrice_Leave.
            if (e.KeyCode == Keys.Return)
            {
                this.textBoxAmount.Focus();
            }
        }

        private void textBoxPrice_Leave(object sender, EventArgs e)
        {
            // Focus is held in the price box in the same way. The amount box and Cancel stay
            // reachable.
            if ((!this.SetMoney() && (this.ActiveControl != this.textBoxAmount)) && (this.ActiveControl != this.buttonCancel))
            {
                this.textBoxPrice.Focus();
            }
        }

        private void textBoxPrice_TextChanged(object sender, EventArgs e)
        {
            // Marks the form dirty and re-enables save-and-close. This also happens when the
            // points are filled in by Decode, the picker or SetMoney.
            this.buttonSaveClose.Enabled = true;
            this.DataModified = true;
        }

        private void textBoxShortName_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                // Handled stops the multiline box from inserting a line break. Enter instead moves
                // on to the price, and the move fires Leave, which runs the lookup.
                e.Handled = true;
                this.textBoxPrice.SelectAll();
                this.textBoxPrice.Focus();
            }
        }

        private void textBoxShortName_Leave(object sender, EventArgs e)
        {
            // Read as the control that is taking focus. The checks below compare it with Cancel,
            // the picker and the save buttons to decide whether to look up or warn.
            Control NextActiveControl = this.ActiveControl;
            // The lookup is skipped when focus moves to Cancel or to the picker button, because
            // both handle the product themselves. It is also skipped when the text is already
            // resolved.
            if ((NextActiveControl != this.buttonCancel) && (NextActiveControl != this.buttonSelectMerchandise) && (this.merchandiseNameState != "有效"))
            {
                this.Refresh();
                ClassWaitMessage objWait = new ClassWaitMessage("正在装载数据，请稍候......");
                objWait.Show();
                string ShortName = this.textBoxShortName.Text.Trim();
                if (ShortName != "")
                {
                    string ErrorMessage = "";
                    // When CheckStringLength fails, its message is shown in the else branch below.
                    // The ID is cleared and the state set to "无效" without any lookup.
                    if (ClassData.CheckStringLength(ShortName, 200, "商品", ref ErrorMessage))
                    {
                        if (this.AllowDecode)
                        {
                            // Decode sets OperatingMerchandiseID only on success. Otherwise the
                            // balance is looked up for whatever ID was held before.
                            this.Decode();
                            if (FormMain.MerchandiseStorage.GetMerchandiseStorageBalanceList(this.OperatingMerchandiseID, ref this.MerchandiseStorageDS, ref ErrorMessage))
                            {
                                decimal balance = this.GetBalance(this.WarehouseName);
                                this.textBoxStorageBalance.Text = balance.ToString("0.######") + " [" + this.WarehouseName + "]";
                                if (this.WarehouseName == "")
                                {
                                    this.textBoxStorageBalance.Text = this.textBoxStorageBalance.Text + " [总库存]";
                                }
                            }
                            else
                            {
                                this.textBoxStorageBalance.Text = "未能获得当前库存数量";
                            }
                        }
                        objWait.Hide();
                    }
                    else
                    {
                        objWait.Hide();
                        MessageBox.Show(this, ErrorMessage, "商品名称或编码无效", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        // Clearing the ID and setting "无效" makes CheckData report the product,
                        // even if an earlier product had been resolved.
                        this.OperatingMerchandiseID = "";
                        this.merchandiseNameState = "无效";
                        this.textBoxShortName.SelectAll();
                        this.textBoxShortName.Focus();
                    }
                }
                else
                {
                    objWait.Hide();
                    // No message is shown when focus moves to a save button, since CheckData
                    // reports the empty product in its own list.
                    if ((NextActiveControl != this.buttonSaveClose) && (NextActiveControl != this.buttonSaveNew))
                    {
                        MessageBox.Show(this, "“商品”不能为空，请输入商品名称或编码。", "商品无效", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                    // An empty name always clears the product and sets the state to invalid. Only
                    // the message depends on where focus is going.
                    this.OperatingMerchandiseID = "";
                    this.merchandiseNameState = "无效";
                    this.textBoxShortName.SelectAll();
                    this.textBoxShortName.Focus();
                }
            }
        }

        private void textBoxShortName_TextChanged(object sender, EventArgs e)
        {
            // Save-and-new is enabled only for new lines, never when an existing line is being
            // edited.
            if (this.OperatingNumber == -1)
            {
                this.buttonSaveNew.Enabled = true;
            }
            this.buttonSaveClose.Enabled = true;
            this.DataModified = true;
            // Any edit invalidates the earlier lookup, so the name is checked again on Leave.
            this.merchandiseNameState = "尚未检查";
        }
    }
}
