/*
 * Handles the POS sale-entry steps for price, quantity, row deletion, whole-bill deletion and
 * customer/member selection. All of them work on the current row of dataGridViewDetail and on the
 * local tables POS销售单详细信息 and POS销售单基本信息, keyed by POSRunningState.UserID and the bill number in
 * textBoxSellID. A price or quantity edit is validated and written with UpdateSellDetailInfo; the
 * grid is then reloaded with RefreshDetail, and the bill total is read with GetTotalMoney and
 * stored with UpdateTotalMoney. Deletions follow the same order: delete in the database, reload,
 * then total. Customer text is resolved when focus leaves textBoxCustom, either as a member looked
 * up over the network or as a local trading partner, which sets IsMemberBuying, CurrentMemberID
 * and CurrentMemberLevel before the name is saved into an existing bill header.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Data.SqlClient;

namespace WindowsApplicationMain.POS
{
    public partial class FormPOSMain : Form
    {

        // 获得指定行的销售单价
        private decimal GetPrice(int Row)
        {
            // Stays 0 when the row is out of range or the 销售单价 text fails IsValidNumber, so
            // callers get a zero price instead of an exception.
            decimal Price = 0;

            // The row index usually comes from CurrentCellAddress.Y, which is -1 when no cell is
            // current, so both bounds are checked.
            if (Row >= 0 && Row < dataGridViewDetail.RowCount) {
                string TempPrice = dataGridViewDetail["销售单价", Row].Value.ToString();

                if (ClassLibraryCommon.ClassData.IsValidNumber(TempPrice)) {
                    Price = decimal.Parse(TempPrice);
                }
             }

            return Price;
        }

        // 检查低价销售密码的有效性
        private bool ValidLowPricePassword()
        {
            bool ret = false;

            // While buttonDeleteRow or buttonDeleteBill is the active control, the method returns
            // true without prompting, so moving focus to a delete button never raises the password
            // dialog.
            if ((this.ActiveControl != buttonDeleteRow) && (this.ActiveControl != buttonDeleteBill))
            {
                // An empty configured password leaves ret false, which makes PressEnterInPrice
                // refuse any price below the minimum.
                if (POSParameters.lowPricePassword != "")
                {

                    // Once a password has been accepted, the POSRunningState flag lets later low
                    // prices pass without asking again for as long as the flag stays set.
                    if (POSRunningState.lowPricePasswordInputted)
                    {
                        ret = true;
                    }
                    else
                    { // 呼出一个窗口，让操作员输入密码
                        FormInputLowPricePassword TempForm = new FormInputLowPricePassword(POSParameters.lowPricePassword);

                        // Only DialogResult.Yes from the dialog counts as a correct password; any
                        // other result keeps ret false.
                        if (TempForm.ShowDialog() == DialogResult.Yes)
                        {
                            POSRunningState.lowPricePasswordInputted = true;
                            ret = true;
                        }
                    }
                }
            }
            else
            {
                ret = true;
            }

            return ret;
        }

        // 售价输入控件输入回车后的处理程序，包括
        // 1、检查售价的合法性
        // 2、检查盈亏状态下的小计金额的有效性
        // 3、把生成的记录插入到销售明细表，并重新列表
        // 4、更改销售总额
        private void PressEnterInPrice()
        {
            // The new price applies to the grid's current row; a negative Y means no row is
            // current and leads to MerchandiseNullMessage.
            int Row = dataGridViewDetail.CurrentCellAddress.Y;

            if (Row >= 0) {
                string TempPriceString = textBoxPrice.Text.Trim();

                if (ClassLibraryCommon.ClassData.IsValidNumber(TempPriceString)) {
                    // HasError is true when the price should be applied; it goes false for a
                    // negative price or a price refused for being too low, so the update below
                    // is skipped.
                    bool HasError = true;
                    decimal Cost = 0;
                    decimal LowestPrice = 0;
                    // The quantity is read from the row before the price is checked; the subtotal
                    // below is this quantity times the new price.
                    decimal Amount = GetAmount(Row);
                    String ErrorMessage = "";
                    decimal Price = decimal.Parse(TempPriceString);

                    if (Price >= 0) {
                        // 根据显示的商品名称获得商品编号
                        operatingMerchandiseID = GetMerchandiseID(Row);
                        string MerchandiseName = FormMain.MerchandiseInfo.GetMerchandiseShowName(operatingMerchandiseID);;
                        textBoxMerchandiseCode.Text = MerchandiseName;
                        merchandiseNameState = "有效";

                        // Cost and LowestPrice are filled by reference. If GetPrice leaves them
                        // unchanged they stay 0, so no price is below the minimum and the discount
                        // below shows 100.
                        FormMain.MerchandiseInfo.GetPrice(operatingMerchandiseID, ref Cost, ref LowestPrice);

                        // The minimum-price rule is skipped in 退货 mode. Example: with LowestPrice
                        // 5.00, a price of 4.50 in 销售 mode enters this branch.
                        if (Price < LowestPrice && OperatingMode != "退货") {
                            // When selling below the minimum is allowed, the operator is only
                            // warned and the price is still applied; otherwise the low-price
                            // password decides.
                            if (FormMain.SystemParameter.AllowLowThanMinPrice) {
                                if ((this.ActiveControl != buttonDeleteRow) && (this.ActiveControl != buttonDeleteBill))
                                {
                                    MessageBox.Show(this, "注意：您现在输入的“" + MerchandiseName + "”售价已经低于管理员设置的最低售价！", "售价过低", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

                                    // Focus returns to the code box after the warning only if it
                                    // was still on the price box.
                                    if (this.ActiveControl == textBoxPrice)
                                    {
                                        textBoxMerchandiseCode.SelectAll();
                                        textBoxMerchandiseCode.Focus();
                                    }
                                }
                            }
                            else {
                                // A refused or unavailable password clears the price and sets
                                // HasError false, so nothing is written for this row.
                                if (!ValidLowPricePassword()) {
                                    MessageBox.Show(this, "您输入的“" + MerchandiseName + "”售价低于管理员设置的最低售价，您不能以现在的价格销售，请重新输入。", "售价无效", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                    textBoxPrice.Text = "";
                                    textBoxPrice.Focus();
                                    HasError = false;
                                }
                            }
                        }
                    }  else {
                        // The wording depends on OperatingMode: in 销售 mode it points to the return
                        // function, otherwise it says returns take positive numbers.
                        if (OperatingMode == "销售")
                            MessageBox.Show(this, "售价不能输入负数，请重新输入。\n\n如果您是想要进行退货处理，请使用“退货”功能。", "售价无效", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        else
                            MessageBox.Show(this, "售价不能输入负数，请重新输入。\n\n在进行退货处理时，您只要输入正数即可。", "售价无效", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

                        textBoxPrice.Text = "";
                        textBoxPrice.Focus();
                        HasError = false;
                    }

                    if (HasError) {
                        // The discount shows the price as a whole percentage of Cost: price 8 and
                        // cost 10 give 80, and a cost of 0 shows 100. Math.Round rounds halves to
                        // even, so 80.5 gives 80 and 81.5 gives 82.
                        decimal Discount = 100;
                        if (Cost != 0)
                            Discount = Math.Round((Price/Cost) * 100, 0);
                        textBoxDiscount.Text = Discount.ToString("00");
                        // The price is shown with two to six decimals: 4.5 shows as 4.50, and
                        // 4.1234567 as 4.123457.
                        textBoxPrice.Text = Price.ToString("0.00####");
                        // Example: a quantity of 3 at 4.50 gives a subtotal of 13.50, which is
                        // checked against the bill total and then against the 14-digit limit.
                        decimal PriceSum = Amount * Price;
                        if (CheckMoneySum(PriceSum, ref ErrorMessage)) { // 检查 销售总额 + 小计金额 是否超过14位数字（整数+小数）
                            if (Math.Abs(PriceSum) <= 99999999999999M) { // 小计金额不超过14位数字（整数）
                                // ThisNumber is the row's in-bill sequence number. The row is
                                // reselected at ThisNumber - 1 after the reload, matching
                                // DeleteSellDetail, which treats grid row + 1 as 单内序号.
                                int ThisNumber = GetNumber(Row);

                                if (UpdateSellDetailInfo(ThisNumber, Price, Amount, ref ErrorMessage)) {
                                    SumOfMoney += Cost;
                                    RefreshDetail(textBoxSellID.Text.Trim());
                                    SelectRow(ThisNumber - 1);
                                    // GetTotalMoney is called only after RefreshDetail, so it sees
                                    // the reloaded rows, including the updated one.
                                    decimal TotalMoney = GetTotalMoney();

                                    // A failed header-total update only appends its code to
                                    // ErrorMessage; no message box is shown on this path.
                                    if (!UpdateTotalMoney(TotalMoney, ref ErrorMessage))
                                    { // 更新总额
                                        ErrorMessage += "错误代码：0604290154。更新销售基本信息总金额失败。\n";
                                    }
                                }  else {
                                    ErrorMessage += "错误代码：0504102248。更新销售信息失败。\n";
                                    MessageBox.Show(this, ErrorMessage, "更新销售信息失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                    textBoxPrice.Text = "";
                                    textBoxPrice.Focus();
                                }
                            }  else { // 小计金额超过14位数字
                                MessageBox.Show(this, "您输入的数量和单价过大，导致该商品的小计金额超过14位数字，这超出了系统的处理能力，请重新输入。", "小计金额无效", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                textBoxPrice.Text = "";
                                textBoxPrice.Focus();
                            }
                        }  else { // 超出 银行限制最高额和货币表示上限 的最大范围
                            if (ErrorMessage == "")
                            { // 没有错误则表示是超出不是出错
                                MessageBox.Show(this, "您刚刚输入的这一笔销售使得全部销售的总金额超过了系统的表示能力。\n\n如果是销售笔数很多造成累计总金额过大，则请您删除刚刚输入的最后一笔并上传销售数据，然后再进行销售；\n\n如果是单笔销售就使总金额过大且销售数量和售价无误，则请您将这笔业务拆成多笔销售处理。", "销售总额超限", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                textBoxPrice.Text = "";
                                textBoxPrice.Focus();
                            }  else { // 出错
                                MessageBox.Show(this, ErrorMessage, "检查当前销售总金额失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                textBoxPrice.Text = "";
                                textBoxPrice.Focus();
                            } 
                        }
                    }
                }  else  {
                    InvalidPriceMessage();
                }
            }  else {
                MerchandiseNullMessage();
            }
        }

        // 售价输入无效（不是不大于14位的数字）的警告消息
        private void InvalidPriceMessage()
        {
            MessageBox.Show(this, "您输入的售价无效。售价只能是不大于14位的数字（不含正负号和小数点，小数点后最多支持6位），并且不能包含其它字符。", "售价无效", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

           
                // Both branches clear the price box, but focus moves to it only when the code box
                // was active.
                if (this.ActiveControl == textBoxMerchandiseCode)
                {
                    textBoxPrice.Text = "";
                    textBoxPrice.Focus();
                }
                else
                {
                    textBoxPrice.Text = "";
                }
        }

        // 售价输入时，还没有先输入真实存在的销售商品时的警告信息
        //      因为，如果没有先输入真实存在的销售商品，就不能决定合适的销售价格
        private void MerchandiseNullMessage()
        {
            MessageBox.Show(this, "请您先输入销售商品。", "商品无效", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

            // The price is discarded and focus goes back to the code box, where a real item must
            // be entered before a price can be accepted.
            textBoxPrice.Text = "";

            textBoxMerchandiseCode.SelectAll();
            textBoxMerchandiseCode.Focus();
        }

        // 修改相应行的销售量
        private void ModifyAmount()
        {
            // The quantity is read from the same box used for merchandise codes; the row keeps its
            // current price, read back from the grid.
            string NewAmount = textBoxMerchandiseCode.Text.Trim();

            if (ClassLibraryCommon.ClassData.IsValidNumber(NewAmount)) {
                String ErrorMessage = "";
                int Row = dataGridViewDetail.CurrentCellAddress.Y;
                decimal Amount = decimal.Parse(NewAmount);
                // GetPrice gives 0 for a missing or non-numeric price cell, which makes the
                // subtotal 0. Example: quantity 2 at price 4.50 gives PriceSum 9.00.
                decimal Price = GetPrice(Row);
                decimal PriceSum = Amount * Price;

                // A quantity of zero is accepted; only a negative quantity is refused.
                if (Amount >= 0) {
                    if (CheckMoneySum(PriceSum, ref ErrorMessage)) { // 检查 销售总额 + 小计金额 
                        int ThisNumber = GetNumber(Row);

                        // The subtotal is checked only through CheckMoneySum here; the row is then
                        // rewritten with its existing price and the new quantity.
                        if (UpdateSellDetailInfo(ThisNumber, Price, Amount, ref ErrorMessage)) {
                            SumOfMoney += PriceSum;
                            RefreshDetail(textBoxSellID.Text.Trim());
                            // After the reload, the grid row index itself is reselected, not
                            // ThisNumber - 1.
                            SelectRow(Row);
                            decimal TotalMoney = GetTotalMoney();
                           
                            if (!UpdateTotalMoney(TotalMoney, ref ErrorMessage)) {
                                ErrorMessage += "错误代码：0604290155。更新销售基本信息总金额失败。\n";
                            }
                        }  else {
                            ErrorMessage += "错误代码：0504102304。更新销售信息失败。\n";
                            MessageBox.Show(this, ErrorMessage, "更新销售信息失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }
                    }  else { 
                        if (ErrorMessage == "") { 
                            MessageBox.Show(this, "您刚刚输入的这一笔销售使得全部销售的总金额超过了系统的表示能力。\n\n如果是销售笔数很多造成累计总金额过大，则请您删除刚刚输入的最后一笔并上传销售数据，然后再进行销售；\n\n如果是单笔销售就使总金额过大且销售数量和售价无误，则请您将这笔业务拆成多笔销售处理。", "销售总额超限", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }  else  {
                            MessageBox.Show(this, ErrorMessage, "检查当前销售总金额失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }
                    }
                } else {
                    if (OperatingMode == "销售")
                        MessageBox.Show(this, "销售数量不能为负数，请您重新输入。\n\n如果您是想要进行退货处理，请您使用“退货”功能。", "销售数量无效", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    else
                        MessageBox.Show(this, "销售数量不能为负数，请您重新输入。\n\n在进行退货处理时，您只要输入正数即可。", "销售数量无效", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }

            } else {
                    MessageBox.Show(this, "您输入的销售数量无效。销售数量只能是不大于14位的数字（不含正负号和小数点，小数点后最多支持6位），并且不能包含其它字符。\n如果您是想输入商品编码，您可以按F6键，强制系统进入商品编码输入状态。", "销售数量无效", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }

            // Every outcome, errors included, ends with the code box selected and focused for the
            // next entry.
            textBoxMerchandiseCode.SelectAll();
            textBoxMerchandiseCode.Focus();
        }

        // “输商品”按钮
        private void buttonInputMerchandise_Click(object sender, System.EventArgs e)
        {
            // The handler acts only while the button itself has focus, so a Click raised while
            // focus is elsewhere does nothing.
            if (buttonInputMerchandise.Focused)
            {
                CodeType = "Merchandise";
                textBoxMerchandiseCode.SelectAll();
                textBoxMerchandiseCode.Focus();
            }
        }

        // “输量价”按钮
        private void buttonInputAmount_Click(object sender, System.EventArgs e)
        {
            if (buttonInputAmount.Focused)
            {
                CodeType = "Amount";
                textBoxMerchandiseCode.SelectAll();
                textBoxMerchandiseCode.Focus();
            }
        }

        // “删行”按钮
        private void buttonDeleteRow_Click(object sender, System.EventArgs e)
        {
            if (buttonDeleteRow.Focused)
            {
                DeleteRow();
            }
        }

        // 删行
        private void DeleteRow()
        {
            // Only the upper bound is checked; with no current cell, Y is -1 and DeleteSellDetail
            // receives sequence number 0.
            int DeleteRow = dataGridViewDetail.CurrentCellAddress.Y;
            int TotalRows = dataGridViewDetail.RowCount;

            if (DeleteRow < TotalRows) {
                string ErrorMessage = "";

                if (DeleteSellDetail(DeleteRow, ref ErrorMessage)) {
                    // RowCount is read again because DeleteSellDetail has already reloaded the
                    // grid.
                    TotalRows = dataGridViewDetail.RowCount;

                    // Removing the last row also deletes the bill header and clears
                    // SellBaseInfoSaved, so SaveCustomInfo stops writing to a header that no
                    // longer exists.
                    if (TotalRows == 0) {
                        if (DeleteSellBaseInfo(textBoxSellID.Text.Trim(), ref ErrorMessage))
                        {
                            SellBaseInfoSaved = false;
                        }  else  {
                            ErrorMessage += "错误代码：0504131830。删除销售基本信息失败。\n";
                            MessageBox.Show(this, ErrorMessage, "删除销售基本信息失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }
                    }  else  {
                        // The selection stays at the same index, or moves to the last row if the
                        // deleted row was last. Deleting row 4 of 5 leaves 4 rows, so
                        // SelectLastRow picks index 3.
                        if (DeleteRow >= TotalRows) {
                            SelectLastRow();
                        }  else  {
                            SelectRow(DeleteRow);
                        }
                    }
                }  else  {
                    ErrorMessage += "错误代码：0504102343。删除销售信息失败。\n";
                    MessageBox.Show(this, ErrorMessage, "删除销售信息失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }

                textBoxMerchandiseCode.SelectAll();
                textBoxMerchandiseCode.Focus();
            }
        }

        // 删除销售单详细信息
        private bool DeleteSellDetail(int Row, ref string ErrorMessage)
        {
            bool ret = false;

            // Grid row Row maps to 单内序号 Row + 1, so deleting grid row 2 removes sequence number 3
            // for this user and bill.
            if (ClassLibraryCommon.ClassDatabase.LocalDeleteData(FormMain.LocalConnectionString, "POS销售单详细信息", "用户编号", POSRunningState.UserID, "销售单编号", textBoxSellID.Text.Trim(), "单内序号", (Row+1), ref ErrorMessage)) {
                // LocalUpdateNubmer is called with the same key and sequence number. The grid is
                // reloaded and the total rewritten only after both database steps return true.
                if (ClassLibraryCommon.ClassDatabase.LocalUpdateNubmer(FormMain.LocalConnectionString, "POS销售单详细信息", "用户编号", POSRunningState.UserID, "销售单编号", textBoxSellID.Text.Trim(), "单内序号", (Row+1), ref ErrorMessage)) {
                    RefreshDetail(textBoxSellID.Text.Trim());
                    decimal TotalMoney = GetTotalMoney();

                    // ret is true only when the delete, the renumbering and the total update all
                    // succeed. A later failure does not undo the earlier steps; each failure adds
                    // its own code to ErrorMessage.
                    if (UpdateTotalMoney(TotalMoney, ref ErrorMessage))
                    { // 更新总额
                        ret = true;
                    } else
                        ErrorMessage += "错误代码：0604290154。更新销售基本信息总金额失败。\n";
                }  else {
                    ErrorMessage += "错误代码：0504110003。更新销售商品序号信息失败。\n";
                }
            }  else {
                ErrorMessage += "错误代码：0504110004。删除商品销售信息失败。\n";
            }

            return ret;
        }

        // 客户/会员控件操作
        private void textBoxCustom_KeyDown(object sender, KeyEventArgs e)
        {

        }

        // “整单撤销”按钮
        private void buttonDeleteBill_Click(object sender, System.EventArgs e)
        {
            // The bill is deleted only when the button has focus, the bill has at least one row
            // and the operator answers Yes.
            if ((buttonDeleteBill.Focused) && (dataGridViewDetail.RowCount > 0)) {
                if (MessageBox.Show(this, "整单删除会彻底清除这张销售单的所有信息，整单删除是不能恢复的。\n您确认要将这张销售单彻底删除？", "请确认删除", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes) {
                    string ErrorMessage = "";
                    string ThisSellID = textBoxSellID.Text.Trim();

                    // Detail rows are deleted before the header. If the header delete then fails,
                    // the details are already gone and only the error is shown.
                    if (DeleteSellDetailInfo(ThisSellID, ref ErrorMessage)) {
                        if (DeleteSellBaseInfo(ThisSellID, ref ErrorMessage)) {
                            SetOperationState();
                            this.buttonNewCustom.Focus();
                            buttonNewCustom_Click(sender, e);
                            textBoxMerchandiseCode.SelectAll();
                            textBoxMerchandiseCode.Focus();
                        }  else {
                            ErrorMessage += "错误代码：0504111058。删除销售单基本信息失败。\n";
                            MessageBox.Show(this, ErrorMessage, "删除销售单基本信息失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }
                    }  else {
                        ErrorMessage += "错误代码：0504111057。删除销售商品信息失败。\n";
                        MessageBox.Show(this, ErrorMessage, "删除销售商品信息失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                }
            }
        }

        // 删除销售单详细信息
        private bool DeleteSellDetailInfo(string SellID, ref string ErrorMessage)
        {
            bool ret = false;

            // Removes every detail row for this user and bill number, with no sequence-number
            // filter.
            if (ClassLibraryCommon.ClassDatabase.LocalDeleteData(FormMain.LocalConnectionString, "POS销售单详细信息", "用户编号", POSRunningState.UserID, "销售单编号", SellID, ref ErrorMessage)) {
                ret = true;
            }  else  {
                ErrorMessage += "错误代码：0504111107。删除销售商品信息失败。\n";
            }
           
            return ret;
        }

        // 删除销售单基本信息
        private bool DeleteSellBaseInfo(string SellID, ref string ErrorMessage)
        {
            bool ret = false;

            // Removes the header row for this user and bill number; it is used when the last row
            // is deleted and when the whole bill is cancelled.
            if (ClassLibraryCommon.ClassDatabase.LocalDeleteData(FormMain.LocalConnectionString, "POS销售单基本信息", "用户编号", POSRunningState.UserID, "销售单编号", SellID, ref ErrorMessage)) {
                ret = true;
            }  else  {
                ErrorMessage += "错误代码：0504111108。删除销售单基本信息失败。\n";
            }

            return ret;
        }

        // 销售单基本信息部分
        #region "销售单基本信息保存、还原操作"

        #region "客户——用于显示和选择客户"
        // 客户
        private void textBoxCustom_Leave(object sender, System.EventArgs e)
        {
            // A blank box is filled with the walk-in name POS零售客户 before the lookup, so
            // UpdateCustom never receives an empty string from here.
            if (textBoxCustom.Text.Trim() == "")
                textBoxCustom.Text = "POS零售客户";
            UpdateCustom(textBoxCustom.Text.Trim());
        }

        // 客户/会员选择时产生的错误处理
        // 仅处理业务逻辑问题，采用MessageBox方式显示
        private void UpdateCustom(string Custom)
        {
            // 指定了客户名称或编号
            if (Custom != "") {
                // The code treats an empty ErrorMessage after CheckStringLength as passing the
                // 100-character limit.
                string ErrorMessage = "";

                // 检查字符串长度
                ClassLibraryCommon.ClassData.CheckStringLength(Custom, 100, "客户/会员", ref ErrorMessage);

                // 长度正确 ------------------------------------------------------------------------------
                if (ErrorMessage == "") {
                    string CustomName = "";
                    string MemberName = "";
                    string MemberLevel = "";

                    // 得到客户的名字，或者会员的名字、级别
                    GetCustomOrMemberName(Custom, ref CustomName, ref MemberName, ref MemberLevel);

                    // 是客户 
                    if (CustomName != "") {
                        // On a customer match, member info is hidden and the member fields are
                        // cleared. A warning comes first if a member was set and rows exist, since
                        // those rows may carry member prices.
                        textBoxCustom.Text = CustomName;
                        labelMemberInfo.Hide();
                        IsMemberBuying = false;

                        // 在选择当前客户时，已经把某个非当前客户作为会员选择了，而且已经输入了部分销售商品
                        if ((CurrentMemberID!= "") && (dataGridViewDetail.RowCount > 0)) {
                            MessageBox.Show(this, "在您指定该客户之前，您指定了会员消费并且已经输入了部分销售商品。这些商品是按照相应的会员等级进行了优惠。这些商品的售价可能不是当前客户应该享受的优惠价格。\n\n请您核对已经输入的商品售价是否正确。", "请核对售价", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }

                        CurrentMemberID = "";
                        CurrentMemberLevel = "";
                    } 
                    // 是会员 
                    else if (MemberName != "") {
                        // On a member match, the name and level are shown. The price warning
                        // appears when rows exist and the input differs from the previous member,
                        // which includes the case where no member was set.
                        labelMemberInfo.Text = MemberName + "[" + MemberLevel + "]";
                        labelMemberInfo.Show();
                        IsMemberBuying = true;

                        // 当前已添加的会员已经不是界面上指定的会员编号了
                        if ((CurrentMemberID != Custom) && (dataGridViewDetail.RowCount > 0)) {
                            MessageBox.Show(this, "在您指定该会员编号之前，您已经输入了部分销售商品。这些商品的售价可能不是当前会员应该享受的优惠价格。\n\n请您核对已经输入的商品售价是否正确。", "请核对售价", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }

                       CurrentMemberID = Custom;
                       CurrentMemberLevel = MemberLevel;
                    }
                    // 既不是客户，也不是会员时，清空输入让操作人员重新输入
                    else {
                        // With no match the box is cleared and refocused. SaveCustomInfo still
                        // runs below and, if a header exists, stores the cleared text.
                        textBoxCustom.Text = "";
                        labelMemberInfo.Hide();
                        textBoxCustom.Focus();
                    }

                    // 同时保存到销售基本信息表中，防止重复输入
                    if (!SaveCustomInfo(ref ErrorMessage)) {
                        MessageBox.Show(this, ErrorMessage, "保存客户/会员信息失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        textBoxCustom.Text = "";
                    }
                } else {
                    // A length failure returns before anything is saved, leaving the text selected
                    // for correction.
                    MessageBox.Show(this, ErrorMessage, "客户/会员信息无效", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    textBoxCustom.SelectAll();
                    textBoxCustom.Focus();
                    return;                    
                }
            } else {
                // 没有输入任何东西（甚至是空白），则显示会员信息为空
                labelMemberInfo.Text = "";
            }
        }

        // 把客户信息保存到销售基本信息表中，防止重复输入客户
        private bool SaveCustomInfo(ref string ErrorMessage)
        {
            bool ret = false;

            // Without a saved header there is nothing to update, and the call counts as success.
            if (SellBaseInfoSaved) {  
               if (UpdateCustomInfoIntoSellBaseInfo(ref ErrorMessage)) {
                    ret = true;
                }  else  {
                   ErrorMessage += "错误代码：0504221136。更新销售基本信息中的客户/会员信息失败。\n";
                }
            }  else  {
                ret = true;
            }

            return ret;
        }

        // 在销售单基本信息表中更新当前销售单编号对应的客户/会员信息
        private bool UpdateCustomInfoIntoSellBaseInfo(ref string ErrorMessage)
        {
            bool ret = ClassLibraryCommon.ClassDatabase.LocalUpdate(FormMain.LocalConnectionString, "POS销售单基本信息", "用户编号", POSRunningState.UserID, "销售单编号", textBoxSellID.Text.Trim(), "顾客", textBoxCustom.Text.Trim(), ref ErrorMessage);

            return ret;
        }

        // 获得客户/会员信息
        private string GetCustom()
        {
            string Custom = "";
            string ErrorMessage = "";

            // Reads 顾客 from the header row. Any error is shown here, and Custom is returned
            // whatever the outcome.
            Custom = ClassLibraryCommon.ClassDatabase.LocalSelectData(FormMain.LocalConnectionString, "POS销售单基本信息", "用户编号", POSRunningState.UserID, "销售单编号", textBoxSellID.Text.Trim(), "顾客", ref ErrorMessage);

            if (ErrorMessage != "") {
                ErrorMessage += "错误代码：0504221202。获得客户/会员信息失败。\n";
                MessageBox.Show(this, ErrorMessage, "获得客户/会员信息失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }

            return Custom;
        }

        // 根据输入的客户或是会员编号，得到相应的客户或会员姓名，如果不存在对应的客户，则返回空字符串
        //      区分会员的方式是该编号是否为8位以上的大于0的整数
        private void GetCustomOrMemberName(string CustomOrMemberID, ref string CustomName, ref string MemberName, ref string MemberLevel)
        {    
            // All three outputs are reset first, so callers can tell the result by which name is
            // non-empty: a member lookup fills MemberName, a customer lookup fills CustomName.
            CustomName = "";    
            MemberName = "";
            MemberLevel = "";

            // 会员——8位以上的大于0的整数
            if ((CustomOrMemberID.Length >= 8) && ClassLibraryCommon.ClassData.IsValidInteger(CustomOrMemberID)) {
                GetMemberName(CustomOrMemberID, ref MemberName, ref MemberLevel);
            } 
            // 客户
            else { 
               GetCustomName(CustomOrMemberID, ref CustomName);
            }

            return;
        }

        // 获得客户信息
        private void GetCustomName(string CustomCode, ref string CustomName)
        {
            string ErrorMessage = "";

            // The trading-partner list is loaded with wildcard filters before decoding. If loading
            // fails, credit sales are switched off through POSParameters.AllowOnCredit and
            // CustomName stays empty.
            if (FormMain.Bargainer.Load("%", "是", "%", "%", FormMain.LocalConnectionString, ref ErrorMessage)) {
                // With textBoxCustom disabled, the code is taken as the name without a lookup.
                if (textBoxCustom.Enabled == true) {
                    DataRow EmpRow = FormMain.Bargainer.BargainerListDS.Tables[0].NewRow();
                    EmpRow = FormMain.Bargainer.Decode(CustomCode);

                    // A null from Decode means no match, and the operator may add a new customer;
                    // the name is then read back from FormMain.ChoosedBargainerName.
                    if (EmpRow != null) {
                        CustomName = EmpRow["往来单位名称"].ToString().Trim();
                    } else {
                        if (MessageBox.Show(this, "您输入的客户名称或编号不存在。\n\n如果您是要输入一个新的客户信息，请选择“是”，否则选“否”并检查您输入的客户名称或编号是否正确。\n\n是否输入一个新客户？", "是否需要新增客户信息", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes) {
                            FormPOSAddBuyer TempFormMDInput = new FormPOSAddBuyer(CustomCode);
                            TempFormMDInput.ShowDialog();
                            CustomName = FormMain.ChoosedBargainerName;
                        }
                    }
                } else {
                    CustomName = CustomCode;
                }
            }  else {
                POSParameters.AllowOnCredit = false;
                ErrorMessage += "错误代码：0702131854。获得客户/会员信息失败。\n由于系统没能成功获得客户/会员信息，所以您目前不能记录客户/会员消费历史，也不能使用赊账功能。需要使用这些功能，请重新下载网络数据库中的基本信息（Ctrl+F3）。\n";
                MessageBox.Show(this, ErrorMessage, "获得客户/会员信息失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }

            return ;
        }

        // 获得会员信息
        private void GetMemberName(string MemberID, ref string MemberName, ref string MemberLevel)
        {
            string ErrorMessage = "";

            // 会员功能未开启
            if (FormMain.SystemParameter.MemberFunctionState == "关闭") {
                // With member functions closed, the method returns at once and both outputs stay
                // empty, so UpdateCustom takes its no-match path.
                MessageBox.Show(this, "您在“客户/会员”中输入了会员编号，但是您现在尚未开启会员功能。请开启会员功能或重新输入客户信息。", "会员功能尚未开启", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            // A wait window is shown during the network lookup and hidden on every path; the final
            // Hide covers the case where the lookup succeeds.
            ClassLibraryCommon.ClassWaitMessage TempForm = new ClassLibraryCommon.ClassWaitMessage("正在装载数据，请稍候......");
            TempForm.Show();
            // 从网上获得会员的姓名和会员等级
            if (!GetMemberNameAndLevelFromNetwork(MemberID, ref MemberName, ref MemberLevel, ref ErrorMessage)) {
                // A false result with an empty ErrorMessage is read as the member not existing; a
                // non-empty message is read as a failed lookup.
                if (ErrorMessage == "") {   // 获得操作过程无错误 

                    // 检查输入的会员编号是否是当前POS机的合法号段
                    // 如果会员不存在，并且会员编号合法，就自动开启输入会员的界面
                    if (FormMain.MemberBaseInfo.IsValidMID(MemberID, ref ErrorMessage)) {
                        TempForm.Hide();
                        // 练习模式不能新增会员
                        if (POSParameters.POSID == "PRA") {
                            MessageBox.Show(this, "您输入的会员编号不存在。\n\n您现在是练习模式，如果在正常的销售状态，您可以新增该会员信息。\n\n练习模式不能新增会员，请您选择一个已经存在的会员进行练习。\n\n您可以使用 CTRL+F8 键打开“查会员”功能，查找、选择会员。", "练习模式不能新增会员", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        } else {
                            // 如果确认增加新的会员，则调用FormPOSAddMember窗口来处理
                            if (MessageBox.Show(this, "您输入的会员编号不存在。\n\n如果您是要输入一个新的会员信息，请选择“是”，否则选“否”并检查您输入的会员编号是否正确。\n\n是否输入一个新会员？", "是否需要新增会员信息", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes) {
                                // 确保两次操作之间，内容没有改变(有可能别的销售员同时操作同一个会员编号）
                                if (FormMain.MemberBaseInfo.MemberIDExistInNetwork(MemberID, ref ErrorMessage)) {
                                    MessageBox.Show(this, "您要新增的会员编号在网络数据库中已经存在，这可能是其他POS或后台管理系统新增了该会员。\n\n请您使用“下载销售用数据”（Ctrl+F3）功能下载最新的会员信息。", "会员编号被占用", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                    textBoxCustom.Text = "";
                                    textBoxCustom.Focus();
                                }
                                else if (ErrorMessage == "")
                                {
                                    FormPOSAddMember TempFormMDInput = new FormPOSAddMember(MemberID);
                                    TempFormMDInput.ShowDialog();
                                    // The new member's name and level are read from FormMain
                                    // fields after the dialog closes.
                                    MemberName = FormMain.ChoosedMemberName;
                                    MemberLevel = FormMain.ChoosedMemberLevel;
                                }
                                else
                                {
                                    MessageBox.Show(this, ErrorMessage, "检查会员编号失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                }
                            }
                        }
                    }  else {
                        TempForm.Hide();
                        // IsValidMID returning false with an empty ErrorMessage means the ID is
                        // outside this POS's allowed range; a non-empty message means the check
                        // itself failed.
                        if (ErrorMessage == "") {
                            MessageBox.Show(this, "您输入的会员编号不是您拥有的会员编号段，您不可以使用这个号段的编号。\n\n如果您需要新的号段，请与浩莲公司客户服务部门联系。", "会员编号无效", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            textBoxCustom.SelectAll();
                            textBoxCustom.Focus();
                        } else {
                            MessageBox.Show(this, ErrorMessage, "检查会员编号有效性失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            textBoxCustom.SelectAll();
                            textBoxCustom.Focus();
                        }
                    }
                } else {
                    TempForm.Hide();
                    MessageBox.Show(this, ErrorMessage, "检查会员信息失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    textBoxCustom.SelectAll();
                    textBoxCustom.Focus();
                }
            }
            TempForm.Hide();

            return;
        }

        // 从网上获得会员信息
        private bool GetMemberNameAndLevelFromNetwork(string MemberID, ref string MemberName, ref string MemberLevel, ref string errorMessage)
        {
            // Only the name, level, error text and success flag are passed back to the caller.
            Decimal PreferentialBudget = 0;
            Decimal IntegralMoney = 0;
            bool ret = FormMain.MemberBaseInfo.GetMemberIntegralInfo(MemberID, ref MemberName, ref MemberLevel, ref PreferentialBudget, ref IntegralMoney, ref errorMessage);

            return ret;
        }
        #endregion

        #endregion

    }
}
