/*
 * Handles what the cashier types into the merchandise code box on the POS main form and turns it
 * into sale lines in a local OleDb database. PressEnterInMerchandiseCode decides whether the text
 * is a merchandise code or a quantity. Codes go through AddMerchandise, which looks up the item,
 * prices it and hands it to MerchandiseListAppend. That method checks the running total against a
 * fixed limit, writes the sale header once per sale, writes the detail line, refreshes and selects
 * the grid row, and rewrites the header total. The form fields SumOfMoney, SellBaseInfoSaved, DS
 * and textBoxSellID carry state between these calls. The OleDb helpers here catch OleDbException,
 * append details to a caller-supplied ErrorMessage, and return false or a sentinel value.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Drawing;

using System.Data.OleDb;

using ClassLibraryCommon;
using ClassLibraryUserInfo;
using ClassLibraryOperation;
using ClassLibraryMerchandiseInfo;

namespace WindowsApplicationMain.POS
{
    public partial class FormPOSMain : Form
    {
        private void textBoxMerchandiseCode_KeyDown(object sender, KeyEventArgs e)
        {
            
        }

        /// <summary>
        /// Routes an Enter in the code box by CodeType. "Merchandise" forces a code lookup,
        /// "Amount" forces a quantity change on the selected line, and "Auto" guesses from the
        /// shape of the text.
        /// </summary>
        private void PressEnterInMerchandiseCode()
        {
            switch (CodeType)
            {
                case "Merchandise":
                    AddMerchandise();
                    break;
                case "Amount":
                    // In "Amount" mode a current grid cell is required; DataGridView reports a Y
                    // of -1 when no cell is current, which is the case the message handles.
                    Point p = this.dataGridViewDetail.CurrentCellAddress;
                    if (p.Y >= 0)
                    {
                        ModifyAmount();
                    }
                    else
                    {
                        MessageBox.Show(this, "系统判定您输入的是销售数量，但是您现在没有选择任何销售商品，您输入的销售数量无效。\n如果您输入的是商品编码，请您按F6键，然后输入商品编码", "输入无效", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        textBoxMerchandiseCode.SelectAll();
                        textBoxMerchandiseCode.Focus();
                    }
                    break;
                // The order of tests decides the guess. Text that ClassData.IncludeWord accepts is
                // always treated as a code. Text with a dot is a quantity. Plain text longer than
                // two characters is a code, so "5" or "12" change the quantity while "123" is
                // looked up.
                case "Auto": //非前缀方式
                    // Blank input does nothing here, but CodeType is still reset after the switch.
                    if (textBoxMerchandiseCode.Text.Trim() == "")
                    {
                        break;
                    }

                    if (ClassData.IncludeWord(textBoxMerchandiseCode.Text))
                    {
                        AddMerchandise();
                    }
                    else
                    {
                        if (ClassData.IncludeDot(textBoxMerchandiseCode.Text))
                        {
                            // A dotted value needs a current row, the same test as the "Amount"
                            // case.
                            if (this.dataGridViewDetail.CurrentCellAddress.Y >= 0)
                            {
                                ModifyAmount();
                            }
                            else
                            {
                                MessageBox.Show(this, "系统判定您输入的是销售数量，但是您现在没有选择任何销售商品，您输入的销售数量无效。\n如果您输入的是商品编码，请您按F6键，然后输入商品编码", "输入无效", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                textBoxMerchandiseCode.SelectAll();
                                textBoxMerchandiseCode.Focus();
                            }
                        }
                        else
                        {
                            if (textBoxMerchandiseCode.Text.Length > 2)
                            {
                                AddMerchandise();
                            }
                            else
                            {
                                // A short entry only needs the grid to contain rows, not a current
                                // cell, unlike the dotted case above.
                                if (this.dataGridViewDetail.RowCount > 0)
                                {
                                    ModifyAmount();
                                }
                                else
                                {
                                    MessageBox.Show(this, "系统判定您输入的是销售数量，但是您现在还没有输入任何销售商品，所以您输入的销售数量无效。\n如果您输入的是商品编码，请您按F6键，然后输入商品编码", "输入无效", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                    textBoxMerchandiseCode.SelectAll();
                                    textBoxMerchandiseCode.Focus();
                                }
                            }
                        }
                    }
                    break;
            }
            // CodeType returns to "Auto" after every Enter, whichever branch ran, so a forced mode
            // applies to one entry only.
            CodeType = "Auto";
        }

        /// <summary>
        /// Looks up the text in textBoxMerchandiseCode, prices one unit of it and appends it as a
        /// sale line. It refuses to run until the POS ID, warehouse and sale ID are all non-empty.
        /// </summary>
        private void AddMerchandise()
        {
            //如果当前POS机和库没有配置，则拒绝销售，因为配置了才知道相关需要设置的参数，才知道能用户能看到什么东西
            if (POSParameters.POSID == "" || POSParameters.Warehouse == "")
            {
                MessageBox.Show(this, "您还没有正确配置系统参数，请先配置系统参数。", "系统参数无效", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            //如果销售单编号为空则拒绝销售
            if (textBoxSellID.Text.Trim() == "")
            {
                MessageBox.Show(this, "销售单编号为空，请您先选择一个销售单（按PageUp/PageDown键）或自动生成（按F1键）销售单编号。", "销售单编号无效", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                // Focus goes to buttonNewCustom so the cashier can start a sale before trying
                // again.
                this.buttonNewCustom.Focus();
                return;
            }

            string merchandiseName = "";
            string Unit = "";
            decimal RetailPrice = 0;
            decimal Discount = 100;
            decimal SellPrice = 0;

            // The discount box is reset to CurrentDiscount on every entry, so a discount
            // recomputed from a member price for the previous item does not carry over.
            textBoxDiscount.Text = this.CurrentDiscount.ToString();

            if (textBoxMerchandiseCode.Text != "")
            {
                DataRow row = FormMain.MerchandiseInfo.MerchandiseListDS.Tables[0].NewRow();
                bool HaveTooManyAnswer = false;
                // MerchandiseListDecode yields the matching row or null, and can set
                // HaveTooManyAnswer. That flag is tested before the row; when it is set, the box
                // is cleared with no message and the operating state is reset.
                row = FormMain.MerchandiseInfo.MerchandiseListDecode(textBoxMerchandiseCode.Text, false, ref HaveTooManyAnswer);

                if (!HaveTooManyAnswer)
                {
                    if (row != null)
                    {
                        // operatingMerchandiseID and merchandiseNameState are form fields left
                        // describing the item just entered.
                        operatingMerchandiseID = row["商品内码"].ToString();
                        merchandiseName = FormMain.MerchandiseInfo.GetMerchandiseShowName(operatingMerchandiseID);
                        merchandiseNameState = "有效";
                        Unit = row["计量单位"].ToString();
                        RetailPrice = decimal.Parse(row["零售价"].ToString());
                        // The discount is a percentage read back from the text box, parsed with
                        // the current culture.
                        Discount = decimal.Parse(textBoxDiscount.Text);                        
                        
                        if (this.IsMemberBuying) //表示目前会员给公司以会员身份给公司现金以后购物（之所以用“表示”这两个字是因为也可以不付款，只用积分购物）
                        {
                            // A positive member price replaces the percentage price, and the shown
                            // discount is recomputed from it: retail 20 with member price 15 gives
                            // 15 / 20 * 100 = 75. A member price of zero or less falls back to the
                            // percentage discount.
                            decimal memberPrice = this.GetMemberPrice(operatingMerchandiseID, this.CurrentMemberLevel);
                            if (memberPrice > 0)
                            {
                                SellPrice = memberPrice;
                                // This test avoids dividing by zero. With a zero retail price the
                                // member price is still used, and the discount box keeps
                                // CurrentDiscount.
                                if (RetailPrice > 0)
                                {
                                    Discount = Math.Round(SellPrice / RetailPrice * 100, 0);
                                    textBoxDiscount.Text = Discount.ToString();
                                }
                            }
                            else
                            {
                                // Percentage pricing keeps 6 decimal places: retail 19.99 at 88
                                // gives 17.5912.
                                SellPrice = Math.Round(RetailPrice * Discount / 100, 6);
                            }
                        }
                        else
                        {
                            SellPrice = Math.Round(RetailPrice * Discount / 100, 6);
                        }

                        // The "0.00####" format shows between two and six decimals, so 17.5 shows
                        // as 17.50 and 17.5912 stays 17.5912.
                        textBoxPrice.Text = SellPrice.ToString("0.00####");
                        // After a successful lookup the code box holds the display name, not the
                        // code that was typed.
                        textBoxMerchandiseCode.Text = merchandiseName;
                        this.MerchandiseListAppend(operatingMerchandiseID, merchandiseName, Unit, RetailPrice, SellPrice);

                        // The lowest-price check runs only after MerchandiseListAppend has already
                        // written the line, so a rejected price is handled afterwards by calling
                        // DeleteRow.
                        if (this.CheckLowestPrice(operatingMerchandiseID, SellPrice))
                        {
                            // When prices may be edited and POSNotChangeFocus is off, focus moves
                            // to the price box. In every other accepted case the code box is
                            // selected for the next entry.
                            if (POSParameters.AllowModifyPrice)
                            {
                                if (POSParameters.POSNotChangeFocus)
                                {
                                    textBoxMerchandiseCode.SelectAll();
                                    textBoxMerchandiseCode.Focus();
                                }
                                else
                                {
                                    textBoxPrice.SelectAll();
                                    textBoxPrice.Focus();
                                }
                            }
                            else
                            {
                                textBoxMerchandiseCode.SelectAll();
                                textBoxMerchandiseCode.Focus();
                            }
                        }
                        else
                        {
                            MessageBox.Show(this, "您的系统设置不允许低于最低售价销售，但目前您输入的商品售价低于最低售价。这可能是由于商品基本信息输入有误造成的，请您核对商品基本信息中的设置。\n\n您现在不能销售该商品。", "售价无效", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            this.DeleteRow();
                            textBoxMerchandiseCode.SelectAll();
                            textBoxMerchandiseCode.Focus();
                        }
                    }
                    else
                    {
                        MessageBox.Show(this, "您输入的商品编码无效，请核对后重新输入。", "商品编码无效", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        textBoxMerchandiseCode.SelectAll();
                        textBoxMerchandiseCode.Focus();
                        return;
                    }
                }
                else //输入有误，可能是输入的数字太多，太少。
                {
                    // This clears the box and resets the state fields so nothing from the
                    // ambiguous input remains as the operating item.
                    textBoxMerchandiseCode.Text = "";
                    textBoxMerchandiseCode.Focus();
                    merchandiseNameState = "空";
                    operatingMerchandiseID = "";
                }

            }
        }

        /// <summary>
        /// Same flow as the parameterless AddMerchandise, but it takes an internal merchandise ID
        /// and looks it up with GetMerchandiseInfo, so there is no ambiguity case. A blank ID does
        /// nothing once the guards pass.
        /// </summary>
        private void AddMerchandise(string merchandiseID)
        {
            //如果当前POS机和库没有配置，则拒绝销售，因为配置了才知道相关需要设置的参数，才知道能用户能看到什么东西
            if (POSParameters.POSID == "" || POSParameters.Warehouse == "")
            {
                MessageBox.Show(this, "您还没有正确配置系统参数，请先配置系统参数。", "系统参数无效", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            //如果销售单编号为空则拒绝销售
            if (textBoxSellID.Text.Trim() == "")
            {
                MessageBox.Show(this, "销售单编号为空，请您先选择一个销售单（按PageUp/PageDown键）或自动生成（按F1键）销售单编号。", "销售单编号无效", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                this.buttonNewCustom.Focus();
                return;
            }

            string merchandiseName = "";
            string Unit = "";
            decimal RetailPrice = 0;
            decimal Discount = 100;
            decimal SellPrice = 0;

            textBoxDiscount.Text = this.CurrentDiscount.ToString();

            if (merchandiseID != "")
            {
                DataRow row = FormMain.MerchandiseInfo.MerchandiseListDS.Tables[0].NewRow();
                row = FormMain.MerchandiseInfo.GetMerchandiseInfo(merchandiseID);

                if (row != null)
                {
                    merchandiseName = FormMain.MerchandiseInfo.GetMerchandiseShowName(merchandiseID);
                    Unit = row["计量单位"].ToString();
                    RetailPrice = decimal.Parse(row["零售价"].ToString());
                    Discount = decimal.Parse(textBoxDiscount.Text);

                    if (this.IsMemberBuying) //表示目前会员给公司以会员身份给公司现金以后购物（之所以用“表示”这两个字是因为也可以不付款，只用积分购物）
                    {
                        decimal memberPrice = this.GetMemberPrice(merchandiseID, this.CurrentMemberLevel);
                        if (memberPrice > 0)
                        {
                            SellPrice = memberPrice;
                            if (RetailPrice > 0)
                            {
                                Discount = Math.Round(SellPrice / RetailPrice * 100, 0);
                                textBoxDiscount.Text = Discount.ToString();
                            }
                        }
                        else
                        {
                            // This overload rounds the percentage price to 2 places. Retail 19.99
                            // at 88 gives 17.59 here, but 17.5912 through the code-entry path.
                            SellPrice = Math.Round(RetailPrice * Discount / 100, 2);
                        }
                    }
                    else
                    {
                        SellPrice = Math.Round(RetailPrice * Discount / 100, 2);
                    }

                    textBoxPrice.Text = SellPrice.ToString("0.00####");
                    textBoxMerchandiseCode.Text = merchandiseName;
                    this.MerchandiseListAppend(merchandiseID, merchandiseName, Unit, RetailPrice, SellPrice);

                    // The lowest-price check, focus rules and DeleteRow call follow the same order
                    // as in the code-entry overload.
                    if (this.CheckLowestPrice(merchandiseID, SellPrice))
                    {
                        if (POSParameters.AllowModifyPrice)
                        {
                            if (POSParameters.POSNotChangeFocus)
                            {
                                textBoxMerchandiseCode.SelectAll();
                                textBoxMerchandiseCode.Focus();
                            }
                            else
                            {
                                textBoxPrice.SelectAll();
                                textBoxPrice.Focus();
                            }
                        }
                        else
                        {
                            textBoxMerchandiseCode.SelectAll();
                            textBoxMerchandiseCode.Focus();
                        }
                    }
                    else
                    {
                        MessageBox.Show(this, "您的系统设置不允许低于最低售价销售，但目前您输入的商品售价低于最低售价。这可能是由于商品基本信息输入有误造成的，请您核对商品基本信息中的设置。\n\n您现在不能销售该商品。", "售价无效", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        this.DeleteRow();
                        textBoxMerchandiseCode.SelectAll();
                        textBoxMerchandiseCode.Focus();
                    }
                }
                else
                {
                    MessageBox.Show(this, "您输入的商品编码无效，请核对后重新输入。", "商品编码无效", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    textBoxMerchandiseCode.SelectAll();
                    textBoxMerchandiseCode.Focus();
                    return;
                }
            }
        }

        /// <summary>
        /// Saves one unit of an item as a new detail line of the sale in textBoxSellID. It creates
        /// the sale header first if this sale has none yet.
        /// </summary>
        private void MerchandiseListAppend(string merchandiseID, string merchandiseName, string Unit, decimal RetailPrice, decimal SellPrice)
        {
            string ErrorMessage = "";
            // CheckMoneySum returns false in two cases: the limit was exceeded and ErrorMessage is
            // untouched, or a database error appended text. The else branch tells them apart by
            // whether ErrorMessage is empty.
            if (CheckMoneySum(SellPrice, ref ErrorMessage))
            {
                // SellBaseInfoSaved makes the header insert happen once per sale. If the insert
                // fails, the flag stays false, no detail is written, and the next item retries the
                // header.
                if (!SellBaseInfoSaved)
                {
                    if (AddSellBaseInfo(ref ErrorMessage))
                    {
                        SellBaseInfoSaved = true;
                    }
                    else
                    {
                        ErrorMessage += "错误代码：0504082230。新增销售单基本信息失败。\n";
                        MessageBox.Show(this, ErrorMessage, "新增销售单基本信息失败。", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                }
                if (SellBaseInfoSaved)
                {
                    if (AddSellDetailInfo(merchandiseID, merchandiseName, Unit, RetailPrice, SellPrice, ref ErrorMessage))
                    {
                        // SumOfMoney grows by the unit price so CheckMoneySum can test the next
                        // item without querying.
                        this.SumOfMoney += SellPrice;
                        // The grid is refreshed using textBoxSellID, which AddSellBaseInfo may
                        // just have replaced with a newly issued ID.
                        RefreshDetail(textBoxSellID.Text.Trim());
                        // With SumAmount on, the first row holding this merchandise ID is
                        // selected; otherwise the last grid row is selected.
                        if (POSParameters.SumAmount)
                        {
                            SelectRow(merchandiseID);
                        }
                        else
                        {
                            SelectLastRow();
                        }

                        // The header total is recomputed from DS after the refresh. SumOfMoney is
                        // not used here, because a reload can make it cover unposted lines of
                        // other sales too.
                        decimal tolalMoney = GetTotalMoney();
                        if (!UpdateTotalMoney(tolalMoney, ref ErrorMessage))
                        {
                            ErrorMessage += "错误代码：0505021541。更新销售基本信息总金额失败。\n";
                            MessageBox.Show(this, ErrorMessage, "更新销售基本信息总金额失败。", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            return;
                        }
                    }
                    else
                    {
                        ErrorMessage += "错误代码：0504082226。新增销售商品失败。\n";
                        MessageBox.Show(this, ErrorMessage, "新增销售商品失败。", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return;
                    }
                }
            }
            else
            {
                if (ErrorMessage == "")
                {
                    MessageBox.Show(this, "您刚刚输入的这一笔销售使得全部销售的总金额超过了系统的表示能力。\n\n如果是销售笔数很多造成累计总金额过大，则请您删除刚刚输入的最后一笔并上传销售数据，然后再进行销售；\n\n如果是单笔销售就使总金额过大且销售数量和售价无误，则请您将这笔业务拆成多笔销售处理。", "销售总额超限", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
                else
                {
                    MessageBox.Show(this, ErrorMessage, "检查当前销售总金额失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
        }

        /// <summary>
        /// Makes current the first grid row whose 商品内码 equals merchandiseID, using its column 0
        /// cell. When no row matches, the current cell stays as it was.
        /// </summary>
        private void SelectRow(string merchandiseID)
        {
            for (int i = 0; i < this.dataGridViewDetail.RowCount; i++)
            {
               string ID =  dataGridViewDetail["商品内码", i].Value.ToString();
               if (merchandiseID == ID)
               {
                   dataGridViewDetail.CurrentCell = dataGridViewDetail[0, i];
                   break;
               }
            }
        }
        
        /// <summary>
        /// Decides whether adding Price keeps the running unposted total within 99999999999999. A
        /// negative SumOfMoney means the total is unknown, so it is loaded from the database first.
        /// If the cached total fails the test, it is reloaded once and tested again, this time on
        /// the limit alone. For example, a cached 99999999999990 plus 20 fails, but a reloaded 500
        /// plus 20 passes and the cache becomes 500.
        /// </summary>
        private bool CheckMoneySum(decimal Price, ref string ErrorMessage)
        {
            bool IsOK = false;
            if (this.SumOfMoney < 0)
            {
                this.SumOfMoney = GetSumOfMoney(ref ErrorMessage);
            }
            if (this.SumOfMoney >= 0 && Math.Abs(this.SumOfMoney) + Price <= 99999999999999M)
            {
                IsOK = true;
            }

            if (!IsOK)
            {
                this.SumOfMoney = GetSumOfMoney(ref ErrorMessage);
                if(Math.Abs(this.SumOfMoney) + Price <= 99999999999999M)
                {
                    IsOK = true;
                }
            }
            return IsOK;
        }

        /// <summary>
        /// Sums 金额 over every detail line whose 是否已记账 is '否', across all sales and users in the
        /// local table. No matching rows gives NULL, which becomes 0. An OleDb error leaves the
        /// result at -1, which CheckMoneySum treats as unknown.
        /// </summary>
        private decimal GetSumOfMoney(ref string ErrorMessage)
        {
            decimal result = -1;
            try
            {
                OleDbConnection conn = new OleDbConnection(FormMain.LocalConnectionString);
                OleDbCommand cmd = new OleDbCommand("SELECT SUM(金额) FROM POS销售单详细信息 WHERE 是否已记账='否'", conn);
                cmd.Connection.Open();
                object obj = cmd.ExecuteScalar();
                cmd.Connection.Close();

                if (obj != null && !Convert.IsDBNull(obj))
                {
                    result = decimal.Parse(obj.ToString());
                }
                else
                {
                    result = 0;
                }

            }
            catch (OleDbException XcpError)
            {
                // Each provider error adds its index, message and source, and the fixed error code
                // line follows after them all; the other handlers in this file build ErrorMessage
                // the same way.
                for (int errorNumber = 0; errorNumber < XcpError.Errors.Count; errorNumber += 1)
                {
                    ErrorMessage += "Index #" + errorNumber + "\n" +
                        "Message: " + XcpError.Errors[errorNumber].Message + "\n" +
                        "Source: " + XcpError.Errors[errorNumber].Source + "\n";
                }
                ErrorMessage += "错误代码：0603301500。检查总金额失败。\n";
            }
            return result;
        }

        /// <summary>
        /// Passes three column and value pairs (user ID, cashier name and the given sale ID) to
        /// ClassDatabase.LocalDataExist and returns its answer.
        /// </summary>
        private bool SellBaseInfoExist(string SellID, ref string ErrorMessage)
        {
            bool result = ClassLibraryCommon.ClassDatabase.LocalDataExist(FormMain.LocalConnectionString, "POS销售单基本信息", 
                "用户编号", POSRunningState.UserID,
                "收款员", POSRunningState.StaffName,
                "销售单编号", SellID, ref ErrorMessage);

            return result;
        }

        /// <summary>
        /// Totals the 金额 column of every row in DS table 0 and rounds to 2 places: lines of 17.5912
        /// and 3.333333 give 20.924533, returned as 20.92. It reads only what is loaded in DS, not
        /// the database.
        /// </summary>
        private decimal GetTotalMoney()
        {
            decimal sum = 0;

            for (int i = 0; i < DS.Tables[0].Rows.Count; i++)
            {
                sum += decimal.Parse(DS.Tables[0].Rows[i]["金额"].ToString());
            }

            sum = Math.Round(sum, 2);

            return sum;
        }

        private bool AddSellBaseInfo(ref string ErrorMessage)
        {
            bool result = false;

            string SellID = textBoxSellID.Text.Trim();
            string Custom = textBoxCustom.Text.Trim();
            // A blank customer defaults to "POS零售客户", and that name is also written back to the
            // box.
            if (Custom == "")
            {
                Custom = "POS零售客户";
                textBoxCustom.Text = Custom;
            }
            decimal TotalMoney = GetTotalMoney();

            // GetNewSellID is asked for an ID on every header insert. If it differs from the box,
            // the box is overwritten, so the header and every later step that reads textBoxSellID
            // use the issued ID.
            string tempSellID = FormMain.POS.GetNewSellID(FormMain.LocalConnectionString, POSRunningState.UserID, POSParameters.POSID, ref ErrorMessage);
            if (tempSellID != SellID)
            {
                textBoxSellID.Text = tempSellID;
                SellID = tempSellID;
            }

            // OperatingMode is stored as the business type, and the header starts with the
            // checkout state "未结账".
            result = this.AddSellBaseInfoToDatabase(SellID, this.OperatingMode, Custom, TotalMoney, "未结账", ref ErrorMessage);
            if(result)
            {
                // When the POS is offline, a new header resets the shift, day-end and upload
                // status labels. The upload button turns red unless POSID is "PRA".
                if (!POSParameters.POSOnline)
                {
                    this.labelHandOver.Text = "未交班";
                    this.labelCheckOut.Text = "未日结账";
                    this.labelUpLoad.Text = "未上传销售数据";
                    if (POSParameters.POSID != "PRA")
                    {
                        this.buttonUpload.ForeColor = Color.Red;
                    }
                }
            }

            return result;
        }

        //有付款方式，付款方式从多个角度来看现在都是必须的(当时支付宝不支持赊销、微信支付不支持退货）
        public bool AddSellBaseInfoToDatabase(string SellID, string Category, string Custom, string payMethod, string operationID, decimal TotalMoney, string CheckOutState, ref string ErrorMessage)
        {
            bool result = false;

            DateTime SellDate = DateTime.Now;

            string accountName = this.GetAccountNameOfPayMethod(payMethod);

            try
            {
                OleDbConnection conn = new OleDbConnection(FormMain.LocalConnectionString);
                // OleDb binds "?" placeholders by position, so the AddWithValue calls must follow
                // the column order. TotalMoney is placed in the SQL text twice, as 总金额 and 销售收入,
                // while 免收金额 is fixed at 0.
                OleDbCommand cmd = new OleDbCommand("INSERT INTO POS销售单基本信息 ( 用户编号, 销售单编号, 销售日期, 业务类型, POS机编号, 仓库, 顾客, 总金额, 结账状态, 免收金额, 销售收入, 收款员, 是否已交班, 是否已日结账, 是否已记账, 备注 ) VALUES ( ?,?,?,?,?,?,?," + TotalMoney.ToString() + ",?,0," + TotalMoney.ToString() + ",?,'否','否','否','' )", conn);
                cmd.Parameters.AddWithValue("?", POSRunningState.UserID ?? "");
                cmd.Parameters.AddWithValue("?", SellID ?? "");
                // The date is stored as DateTime.ToString(), so its text follows the current
                // culture's format.
                cmd.Parameters.AddWithValue("?", SellDate.ToString());
                cmd.Parameters.AddWithValue("?", Category ?? "");
                cmd.Parameters.AddWithValue("?", POSParameters.POSID ?? "");
                cmd.Parameters.AddWithValue("?", POSParameters.Warehouse ?? "");
                cmd.Parameters.AddWithValue("?", Custom ?? "");
                cmd.Parameters.AddWithValue("?", CheckOutState ?? "");
                cmd.Parameters.AddWithValue("?", POSRunningState.StaffName ?? "");

                cmd.Connection.Open();
                cmd.ExecuteNonQuery();

                cmd.CommandText = "INSERT INTO POS销售单付款信息 ( 用户编号, 销售单编号, 序号, 结算方式, 交易编号, 收款账户, 顾客付款, 找零金额, 是否已记账 ) VALUES ( ?,?,0,?,?,?,"
                    + TotalMoney.ToString() + ",0,'否' )";
                // Clearing the parameters lets the five placeholders of the payment insert bind
                // from the first value added after it.
                cmd.Parameters.Clear();
                cmd.Parameters.AddWithValue("?", POSRunningState.UserID ?? "");
                cmd.Parameters.AddWithValue("?", SellID ?? "");
                cmd.Parameters.AddWithValue("?", payMethod ?? "");
                cmd.Parameters.AddWithValue("?", operationID ?? "");
                cmd.Parameters.AddWithValue("?", accountName ?? "");

                cmd.ExecuteNonQuery();
                cmd.Connection.Close();
                result = true;
            }
            catch (OleDbException XcpError)
            {
                for (int errorNumber = 0; errorNumber < XcpError.Errors.Count; errorNumber += 1)
                {
                    ErrorMessage += "Index #" + errorNumber + "\n" +
                        "Message: " + XcpError.Errors[errorNumber].Message + "\n" +
                        "Source: " + XcpError.Errors[errorNumber].Source + "\n";
                }
                ErrorMessage += "错误代码：0801161217。新增销售单基本信息失败。\n";
            }

            return result;
        }

        /// <summary>
        /// Maps a payment method to its receiving account. "现金", after trimming, uses
        /// POSSellToAccount. Any other method takes 收款账户 from the first custom payment method row
        /// whose trimmed 结算方式 equals payMethod; no match returns "". payMethod must not be null,
        /// since Trim is called on it, and only the stored name is trimmed for the comparison.
        /// </summary>
        public string GetAccountNameOfPayMethod(string payMethod)
        {
            string result = "";

            if (payMethod.Trim() != "现金")
            {
                for (int i = 0; i < FormMain.POSCustomPayMethod.POSCustomPayMethodListDS.Tables[0].Rows.Count; i++)
                {
                    string tempPayMethod = FormMain.POSCustomPayMethod.POSCustomPayMethodListDS.Tables[0].Rows[i]["结算方式"].ToString().Trim();
                    if (tempPayMethod == payMethod)
                    {
                        result = FormMain.POSCustomPayMethod.POSCustomPayMethodListDS.Tables[0].Rows[i]["收款账户"].ToString().Trim();
                        break;
                    }
                }
            }
            else
            {
                result = this.POSParameters.POSSellToAccount;
            }

            return result;
        }

        /// <summary>
        /// Header-only variant with the same column list and placeholder order as the overload
        /// above, but it writes no payment row. AddSellBaseInfo uses this one.
        /// </summary>
        public bool AddSellBaseInfoToDatabase(string SellID, string Category, string Custom, decimal TotalMoney, string CheckOutState, ref string ErrorMessage)
        {
            bool result = false;

            DateTime SellDate = DateTime.Now;

            try
            {
                OleDbConnection conn = new OleDbConnection(FormMain.LocalConnectionString);
                OleDbCommand cmd = new OleDbCommand("INSERT INTO POS销售单基本信息 ( 用户编号, 销售单编号, 销售日期, 业务类型, POS机编号, 仓库, 顾客, 总金额, 结账状态, 免收金额, 销售收入, 收款员, 是否已交班, 是否已日结账, 是否已记账, 备注 ) VALUES ( ?,?,?,?,?,?,?," + TotalMoney.ToString() + ",?,0," + TotalMoney.ToString() + ",?,'否','否','否','' )", conn);
                cmd.Parameters.AddWithValue("?", POSRunningState.UserID ?? "");
                cmd.Parameters.AddWithValue("?", SellID ?? "");
                cmd.Parameters.AddWithValue("?", SellDate.ToString());
                cmd.Parameters.AddWithValue("?", Category ?? "");
                cmd.Parameters.AddWithValue("?", POSParameters.POSID ?? "");
                cmd.Parameters.AddWithValue("?", POSParameters.Warehouse ?? "");
                cmd.Parameters.AddWithValue("?", Custom ?? "");
                cmd.Parameters.AddWithValue("?", CheckOutState ?? "");
                cmd.Parameters.AddWithValue("?", POSRunningState.StaffName ?? "");

                cmd.Connection.Open();
                cmd.ExecuteNonQuery();
                cmd.Connection.Close();
                result = true;
            }
            catch (OleDbException XcpError)
            {
                for (int errorNumber = 0; errorNumber < XcpError.Errors.Count; errorNumber += 1)
                {
                    ErrorMessage += "Index #" + errorNumber + "\n" +
                        "Message: " + XcpError.Errors[errorNumber].Message + "\n" +
                        "Source: " + XcpError.Errors[errorNumber].Source + "\n";
                }
                ErrorMessage += "错误代码：0504082301。新增销售单基本信息失败。\n";
            }

            return result;
        }

        /// <summary>
        /// Looks for a line of the given sale with this merchandise ID, filtered also by the
        /// current user. If one is found, its 单内序号, 销售单价 and 销售数量 are returned through the ref
        /// arguments, which are left untouched otherwise. Only the first matching row is read.
        /// </summary>
        private bool SellDetailExist(string sellID, string merchandiseID, ref int Number, ref decimal Amount, ref decimal currentSellPrice, ref string ErrorMessage)
        {
            bool result = false;

            OleDbConnection conn = new OleDbConnection(FormMain.LocalConnectionString);
            try
            {
                OleDbCommand cmd = new OleDbCommand("SELECT 单内序号, 销售单价, 销售数量 FROM POS销售单详细信息 WHERE 用户编号=? AND 销售单编号=?" +
                    " AND 商品内码=?", conn);
                cmd.Parameters.AddWithValue("?", POSRunningState.UserID ?? "");
                cmd.Parameters.AddWithValue("?", sellID ?? "");
                cmd.Parameters.AddWithValue("?", merchandiseID ?? "");
                cmd.Connection.Open();
                OleDbDataReader dataR = cmd.ExecuteReader();
                if (dataR.Read())
                {
                    // GetInt32 and GetDecimal require these columns to hold integer and decimal
                    // values respectively, or the reader call throws.
                    Number = dataR.GetInt32(0);
                    currentSellPrice = dataR.GetDecimal(1);
                    Amount = dataR.GetDecimal(2);
                    result = true;
                }
                dataR.Close();
            }
            catch (OleDbException XcpError)
            {
                for (int errorNumber = 0; errorNumber < XcpError.Errors.Count; errorNumber += 1)
                {
                    ErrorMessage += "Index #" + errorNumber + "\n" +
                        "Message: " + XcpError.Errors[errorNumber].Message + "\n" +
                        "Source: " + XcpError.Errors[errorNumber].Source + "\n";
                }
                ErrorMessage += "错误代码：0712031518。检查销售商品失败。\n";
            }
            finally
            {
                // The finally block closes the connection whether the query succeeded or failed.
                conn.Close();
            }

            return result;
        }

        /// <summary>
        /// Inserts one line with quantity 1, or -1 when OperatingMode is "退货". 金额 is SellPrice
        /// times quantity rounded to 6 places, so a return at 17.5912 stores -1 and -17.5912.
        /// </summary>
        private bool InsertSellDetail(string SellID, string merchandiseID, string merchandiseName, string Unit, decimal RetailPrice, decimal SellPrice, ref string ErrorMessage)
        {
            bool result = false;

            int Number = this.GetNewNumber(SellID, ref ErrorMessage);

            decimal Amount = 1;
            if (this.OperatingMode == "退货")
            {
                Amount = -1;
            }
            decimal Money = Math.Round(SellPrice * Amount, 6);

            // The insert runs only when ErrorMessage is empty on entry, so any text left in it by
            // an earlier step blocks the insert and appends the sequence-number error code
            // instead.
            if (ErrorMessage == "")
            {
                try
                {
                    OleDbConnection conn = new OleDbConnection(FormMain.LocalConnectionString);
                    OleDbCommand cmd = new OleDbCommand("INSERT INTO POS销售单详细信息 ( 用户编号, 销售单编号, 单内序号, 商品内码, 商品名称, 计量单位, 零售价, 销售单价, 销售数量, 金额, 是否已记账 ) VALUES ( ?,?,'" +
                        Number.ToString() + "',?,?,?," +
                        RetailPrice.ToString() + "," + SellPrice.ToString() + "," + Amount.ToString() + "," + Money.ToString() +
                        ", '否' )", conn);
                    cmd.Parameters.AddWithValue("?", POSRunningState.UserID ?? "");
                    cmd.Parameters.AddWithValue("?", SellID ?? "");
                    cmd.Parameters.AddWithValue("?", merchandiseID ?? "");
                    cmd.Parameters.AddWithValue("?", merchandiseName ?? "");
                    cmd.Parameters.AddWithValue("?", Unit ?? "");

                    cmd.Connection.Open();
                    cmd.ExecuteNonQuery();
                    cmd.Connection.Close();
                    result = true;
                }
                catch (OleDbException XcpError)
                {
                    for (int errorNumber = 0; errorNumber < XcpError.Errors.Count; errorNumber += 1)
                    {
                        ErrorMessage += "Index #" + errorNumber + "\n" +
                            "Message: " + XcpError.Errors[errorNumber].Message + "\n" +
                            "Source: " + XcpError.Errors[errorNumber].Source + "\n";
                    }
                    ErrorMessage += "错误代码：0504082311。新增销售商品失败。\n";
                }
            }
            else
            {
                ErrorMessage += "错误代码：0504082306。获得新单内序号失败。\n";
            }
            return result;
        }

        /// <summary>
        /// The next 单内序号 is the row count of DS table 0 plus one, so two loaded lines give 3.
        /// SellID and ErrorMessage are not used.
        /// </summary>
        private int GetNewNumber(string SellID, ref string ErrorMessage)
        {
            int result = this.DS.Tables[0].Rows.Count + 1;

            return result;
        }

        /// <summary>
        /// Rewrites the price, quantity and amount of the line with the given 单内序号 in the sale
        /// shown in textBoxSellID. In return mode the quantity is forced negative whatever its
        /// sign, so 2 and -2 both become -2. 金额 is price times quantity rounded to 6 places, for
        /// example 12.5 times -2 gives -25.
        /// </summary>
        private bool UpdateSellDetailInfo(int Number, decimal Price, decimal Amount, ref string ErrorMessage)
        {
            bool result = false;

            string SellID = textBoxSellID.Text.Trim();
            if (this.OperatingMode == "退货")
            {
                Amount = new decimal(0) - Math.Abs(Amount);
            }
            decimal Money = Math.Round(Price * Amount, 6);

            try
            {
                OleDbConnection conn = new OleDbConnection(FormMain.LocalConnectionString);
                // Price, quantity, amount and sequence number are concatenated into the SQL text
                // with ToString. Only the user ID and sale ID are bound, in that order.
                OleDbCommand cmd = new OleDbCommand("UPDATE POS销售单详细信息 SET 销售单价=" + Price.ToString() + ", 销售数量=" + Amount.ToString() + ", 金额=" + Money.ToString() +
                    " WHERE 用户编号=? AND 销售单编号=? AND 单内序号=" + Number.ToString(), conn);
                cmd.Parameters.AddWithValue("?", POSRunningState.UserID ?? "");
                cmd.Parameters.AddWithValue("?", SellID ?? "");
                cmd.Connection.Open();
                cmd.ExecuteNonQuery();
                cmd.Connection.Close();

                result = true;
            }
            catch (OleDbException XcpError)
            {
                for (int errorNumber = 0; errorNumber < XcpError.Errors.Count; errorNumber += 1)
                {
                    ErrorMessage += "Index #" + errorNumber + "\n" +
                        "Message: " + XcpError.Errors[errorNumber].Message + "\n" +
                        "Source: " + XcpError.Errors[errorNumber].Source + "\n";
                }
                ErrorMessage += "错误代码：0504101524。更新销售信息失败。\n";
            }

            return result;
        }

        /// <summary>
        /// Reads 销售数量 from a grid row. A row index at or past RowCount, or text that IsValidNumber
        /// rejects, gives 0.
        /// </summary>
        private decimal GetAmount(int Row)
        {
            decimal result = 0;
            if (Row < this.dataGridViewDetail.RowCount)
            {
                string strAmount = this.dataGridViewDetail["销售数量", Row].Value.ToString();
                if (ClassLibraryCommon.ClassData.IsValidNumber(strAmount))
                {
                    result = decimal.Parse(strAmount);
                }
            }
            return result;
        }

        /// <summary>
        /// Parses the trimmed 单内序号 of a grid row. An index at or past RowCount gives 0, while text
        /// that is not an integer makes int.Parse throw.
        /// </summary>
        private int GetNumber(int Row)
        {
            int result = 0;
            if (Row < this.dataGridViewDetail.RowCount)
            {
                result = int.Parse(this.dataGridViewDetail["单内序号", Row].Value.ToString().Trim());

            }            
            return result;
        }

        /// <summary>
        /// Returns the trimmed 商品内码 of a grid row, or "" when the index is at or past RowCount.
        /// </summary>
        private string GetMerchandiseID(int Row)
        {
            string result = "";

            if (Row < this.dataGridViewDetail.RowCount)
            {
                result = this.dataGridViewDetail["商品内码", Row].Value.ToString().Trim();
            }
            return result;
        }
    }
}
