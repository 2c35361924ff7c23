/*
 * Event handlers and helpers for the point-of-sale main form. They react to button clicks and key
 * presses, copy the current row of the sale-detail grid (its "商品内码", "商品名称", "销售单价" and "金额"
 * columns) into the entry text boxes, and open modal dialogs for member lookup, price history,
 * payment, stock and daily summaries. Uploading follows a fixed order: check the upload state,
 * refuse while hung-up bills remain, send the sale records, then post the accounting, and finally
 * update the upload label and button color. Shared state lives in static members of FormMain
 * (loaded merchandise and member-price tables, the chosen member ID, payment amounts) and in form
 * fields such as operatingMerchandiseID, merchandiseNameState and Layoutting. The local Jet
 * database is created from a model file and stamped with a version row, and the cash drawer is
 * opened by writing a configured command string to the PRN device.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using System.Data.OleDb;
using System.Data;
using System.IO;
using System.Diagnostics;
using System.Drawing.Printing;
using System.Runtime.InteropServices;
using WindowsApplicationMain.POS;
using ClassLibraryCommon;
using Microsoft.Win32.SafeHandles;

namespace WindowsApplicationMain.POS
{
    /// <summary>
    /// POS系统主窗体
    /// </summary>
    public partial class FormPOSMain : System.Windows.Forms.Form
    {
        /// <summary>
        /// 获得指定POS机尚未集中的销售汇总日志编码列表
        /// </summary>
        /// <param name="POSID">POS机编码</param>
        /// <param name="DailyCollectIDList">返回的尚未集中的汇总日志编码列表</param>
        /// <param name="ErrorMessage">返回的错误信息</param>
        /// <returns>是否执行成功；true：成功；false：不成功</returns>
        private bool GetUnaccountingDailyCollectID(string POSID, ref ArrayList DailyCollectIDList, ref string ErrorMessage)
        {
            // Delegates entirely to the shared FormMain.POS object; the ID list and any error text
            // reach the caller only through the ref parameters filled by that call.
            bool IsSuccess = FormMain.POS.GetUnaccountingDailyCollectID(POSID, ref DailyCollectIDList, ref ErrorMessage);
            return IsSuccess;
        }
        #region 事件函数
        /// <summary>
        /// 查看当前系统线下库存信息的方法
        /// </summary>
        private void buttonCheckStorage_Click(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// 查看当前客户积分情况
        /// </summary>
        private void buttonIntegral_Click(object sender, EventArgs e)
        {
            // Trimming makes a name of only spaces count as empty, so it routes to the prompt
            // instead of opening the integral dialog.
            string CustomName = textBoxCustom.Text.Trim();
            if (CustomName != "")
            {
                FormIntegral f = new FormIntegral(POSParameters.POSID, CustomName);
                f.ShowDialog();
                // After the modal dialog closes, focus returns to the merchandise entry box so the
                // sale can continue.
                this.textBoxMerchandiseCode.Focus();
            }
            else
            {
                MessageBox.Show(this, "请您先输入需要检查积分情况的客户姓名。", "客户姓名无效", MessageBoxButtons.OK, MessageBoxIcon.Information);
                this.textBoxCustom.Focus();
            }
        }
        /// <summary>
        /// 查看客户售价比较
        /// </summary>
        private void buttonCheckPrice_Click(object sender, EventArgs e)
        {
            // The handler does nothing unless the button itself holds focus; the same guard
            // appears on most buttons in this file, and callers that invoke a handler directly
            // must move focus to its button first.
            if (buttonCheckPrice.Focused)
            {
                string CustomName = textBoxCustom.Text.Trim();
                if (CustomName != "")
                {
                    string MerchandiseID = "";
                    string MerchandiseName = "";
                    FormCustomPriceHistory f;
                    // CurrentCellAddress.Y is -1 when the grid has no current cell; then ID and
                    // name stay empty and the history dialog opens without a preselected
                    // merchandise.
                    Point pos = this.dataGridViewDetail.CurrentCellAddress;
                    if (pos.Y >= 0)
                    {
                        MerchandiseID = this.dataGridViewDetail["商品内码", this.dataGridViewDetail.CurrentCellAddress.Y].Value.ToString();
                        MerchandiseName = this.dataGridViewDetail["商品名称", this.dataGridViewDetail.CurrentCellAddress.Y].Value.ToString();
                    }
                    f = new FormCustomPriceHistory(POSParameters.POSID, CustomName, MerchandiseID, MerchandiseName);
                    f.ShowDialog();
                    this.textBoxMerchandiseCode.SelectAll();
                    this.textBoxMerchandiseCode.Focus();
                }
                else
                {
                    MessageBox.Show(this, "请您先输入需要检查售价历史的客户/会员姓名。", "客户/会员姓名无效", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    this.textBoxCustom.Focus();
                }
            }
        }
        /// <summary>
        /// 检查是否允许销售的售价
        /// </summary>
        /// <param name="merchandiseID">销售的商品内码</param>
        /// <param name="RetailPrice">销售的售价</param>
        /// <returns>检查是否允许；false：不允许；true：允许</returns>
        private bool CheckLowestPrice(string merchandiseID, decimal RetailPrice)
        {
            // Starts as refused; only the two branches below can grant the price.
            bool AllowPrice = false;
            // Either the system-wide switch allowing prices below the minimum or return mode
            // ("退货") bypasses the floor check entirely.
            if (FormMain.SystemParameter.AllowLowThanMinPrice || this.OperatingMode == "退货")
            {
                AllowPrice = true;
            }
            else
            {
                decimal LoweatDiscount = new decimal(0);
                decimal LoweatPrice = new decimal(0);
                // GetPrice fills both the lowest discount and the lowest price by ref, but only
                // the lowest price is compared.
                FormMain.MerchandiseInfo.GetPrice(merchandiseID, ref LoweatDiscount, ref LoweatPrice);
                // The floor is inclusive: with a lowest price of 10.00, a retail price of 10.00
                // passes and 9.99 is refused.
                if (!(RetailPrice < LoweatPrice))
                {
                    AllowPrice = true;
                }
            }
            return AllowPrice;
        }
        /// <summary>
        /// 选择会员方法
        /// </summary>
        private void buttonBuyer_Click(object sender, EventArgs e)
        {
            if (buttonBuyer.Focused)
            {
                // Clearing the customer box, the member label and FormMain.ChoosedMemberID before
                // showing the finder lets the code after the dialog tell a real selection
                // (non-empty ID) from a cancel.
                this.textBoxCustom.Text = "";
                this.labelMemberInfo.Text = "";
                FormMain.ChoosedMemberID = "";
                FormFindMember2 f = new FormFindMember2();
                f.ShowDialog();
                // The finder dialog returns its choice only through the static
                // FormMain.ChoosedMemberID.
                if (FormMain.ChoosedMemberID != "")
                {
                    this.textBoxCustom.Text = FormMain.ChoosedMemberID;
                    // Focus passes through the customer box before settling on the merchandise
                    // box, which is where entry continues.
                    this.textBoxCustom.SelectAll();
                    this.textBoxCustom.Focus();
                    this.textBoxMerchandiseCode.SelectAll();
                    this.textBoxMerchandiseCode.Focus();
                }
            }
        }
        /// <summary>
        /// 执行销售单上传方法
        /// </summary>
        private bool UploadSellInfo()
        {
            // Wraps the ref-string overload with a wait message, accounting and result dialogs; it
            // returns true only when both the upload and the accounting succeed.
            bool IsSuccess = false;
            string ErrorMessage = "";
            ClassWaitMessage WatiMessage = new ClassWaitMessage("正在上传销售记录，请稍候......");
            WatiMessage.Show();
            // Accounting is attempted only after the upload succeeded; the wait message is hidden
            // before any result dialog appears.
            if (this.UploadSellInfo(ref ErrorMessage))
            {
                WatiMessage.Hide();
                if (this.POSAccounting(ref ErrorMessage))
                {
                    this.labelUpLoad.Text = "已上传销售数据";
                    this.buttonUpload.ForeColor = System.Drawing.Color.Black;
                    IsSuccess = true;
                    if (MessageBox.Show(this, "上传销售记录到网络数据库成功。\n\n您是否退出本系统？", "上传成功", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        this.ForceQuit = true;
                        this.Close();
                    }
                }
                else
                {
                    ErrorMessage += "错误代码：0607281400。销售记账失败。请您检查是否连通已经网络，再试一次。\n";
                    MessageBox.Show(this, ErrorMessage, "上传销售记录失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            else
            {
                WatiMessage.Hide();
                ErrorMessage += "错误代码：0505031429。上传销售记录失败。请您检查是否连通已经网络，再试一次。\n";
                // When the error contains the connection-closed text, a plain network-failure
                // prompt is shown; any other error is shown in full with its code appended.
                if (ErrorMessage.IndexOf("基础连接已经关闭") >= 0)
                {
                    MessageBox.Show(this, "无法连接网络服务器，可能是网络连接中断或故障。请确认已连接Internet网，并重试。", "上传销售记录失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {
                    MessageBox.Show(this, ErrorMessage, "上传销售记录失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            return IsSuccess;
        }
        /// <summary>
        /// 获得指定商品指定会员等级的会员价格
        /// </summary>
        /// <param name="merchandiseID">指定商品的内码</param>
        /// <param name="MemberLevel">指定的会员等级编码</param>
        /// <returns>指定商品的会员等级的会员价</returns>
        private decimal GetMemberPrice(string merchandiseID, string MemberLevel)
        {
            // -1 is the not-found result: it is returned when the member-price list fails to load,
            // when no row matches, or when the "会员价" value does not parse.
            decimal iReturn = -1;
            string ErrorMessage = "";
            // AllLoad runs on every lookup; the table it fills is then filtered in memory.
            if (FormMain.MemberPrice.AllLoad(FormMain.LocalConnectionString, ref ErrorMessage))
            {
                // The filter matches both the merchandise ID and the member level; if several rows
                // match, only the first is used.
                string SelectString = "商品内码='" + merchandiseID + "' AND 会员等级='" + MemberLevel + "'";
                DataRow[] DRs = FormMain.MemberPrice.AllMemberPriceListDS.Tables[0].Select(SelectString);
                if (DRs.Length > 0)
                {
                    try
                    {
                        iReturn = decimal.Parse(DRs[0]["会员价"].ToString());
                    }
                    catch
                    {
                    }
                }
            }
            else
            {
                // On a load failure the user is told to set prices by hand, and the method still
                // returns -1.
                MessageBox.Show(this, ErrorMessage + "\n由于装载商品会员价格信息失败，系统现在不能自动提供各种商品会员价格。您可以自行指定商品的售价，或重新启动POS销售系统。", "装载商品会员价格列表失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            return iReturn;
        }
        /// <summary>
        /// 刷新线下销售商品信息
        /// </summary>
        private void RefreshSellData()
        {
            // Copies the current grid row into the entry boxes; nothing happens when no row is
            // current (Y is -1).
            Point pos = this.dataGridViewDetail.CurrentCellAddress;
            if (pos.Y >= 0)
            {
                int i = this.dataGridViewDetail.CurrentCellAddress.Y;
                this.operatingMerchandiseID = this.dataGridViewDetail["商品内码", i].Value.ToString();
                string MerchandiseShowName = FormMain.MerchandiseInfo.GetMerchandiseShowName(this.operatingMerchandiseID);

                this.textBoxMerchandiseCode.Text = MerchandiseShowName;
                // Setting the name state to "有效" tells later handlers, such as the storage check,
                // that operatingMerchandiseID refers to the shown item.
                this.merchandiseNameState = "有效";

                decimal RetailPrice = decimal.Parse(this.dataGridViewDetail["销售单价", i].Value.ToString());
                // Format "0.00####" keeps at least two and up to six decimals: 12.5 shows as 12.50
                // and 1.2345678 as 1.234568.
                this.textBoxPrice.Text = RetailPrice.ToString("0.00####");

                decimal DefaultMerchandisePrice = FormMain.MerchandiseInfo.GetPrice(this.operatingMerchandiseID);
                // A default price of zero would make the division below fail, so the discount is
                // shown as 100 instead.
                if (DefaultMerchandisePrice == 0)
                {
                    this.textBoxDiscount.Text = "100";
                }
                else
                {
                    // The discount is the retail price as a whole percentage of the default price:
                    // retail 8.50 against a default of 10.00 gives 85.
                    decimal Rate = Math.Round(RetailPrice / DefaultMerchandisePrice * 100, 0);
                    this.textBoxDiscount.Text = Rate.ToString();
                }
            }
        }
        /// <summary>
        /// 点击会员信息标签
        /// </summary>
        private void labelMemberInfo_Click(object sender, EventArgs e)
        {
            this.textBoxCustom.SelectAll();
            this.textBoxCustom.Focus();
        }
        /// <summary>
        /// 获得需要扣减的积分金额
        /// </summary>
        /// <param name="ErrorMessage">错误信息</param>
        /// <returns>需要扣减的积分金额</returns>
        public decimal GetTotalIntegralMoney(ref string ErrorMessage)
        {
            // Sums "金额" over every row whose merchandise counts as integral at its sold price,
            // stopping early as described below and returning the total reached so far.
            decimal TotalMoney = 0;
            for (int i = 0; i < this.dataGridViewDetail.RowCount; i++)
            {
                string MerchandiseID = this.dataGridViewDetail["商品内码", i].Value.ToString();
                decimal Price = 0;
                try
                {
                    // An unparsable unit price leaves Price at 0, which passes the integral check
                    // only when that merchandise's integral price is 0 or less.
                    Price = decimal.Parse(this.dataGridViewDetail["销售单价", i].Value.ToString());
                }
                catch
                {
                }
                if (IsIntegralMerchandise(MerchandiseID, Price, ref ErrorMessage))
                {
                    decimal Money = decimal.Parse(this.dataGridViewDetail["金额", i].Value.ToString());
                    TotalMoney += Money;
                }
                else
                {
                    // ErrorMessage is only checked after a non-integral row, so any non-empty
                    // value there, including one the caller passed in or one written while loading
                    // the merchandise list, ends the loop.
                    if (ErrorMessage != "")
                    {
                        break;
                    }
                }
            }
            return TotalMoney;
        }
        /// <summary>
        /// 指定的商品是否是积分商品
        /// </summary>
        /// <param name="merchandiseID">商品内码</param>
        /// <param name="price">销售价格</param>
        /// <param name="ErrorMessage">错误信息</param>
        /// <returns>true:积分商品;false:不是积分商品</returns>
        private bool IsIntegralMerchandise(string merchandiseID, decimal price, ref string ErrorMessage)
        {
            bool IsIntegral = false;
            // The shared merchandise list is loaded on first use; if it still is not loaded
            // afterwards, the method returns false with whatever message the loader wrote.
            if (!FormMain.MerchandiseInfo.MerchandiseListLoaded)
            {
                FormMain.MerchandiseInfo.MerchandiseListLoad("是", FormMain.LocalConnectionString,  ref ErrorMessage);
            }
            if (FormMain.MerchandiseInfo.MerchandiseListLoaded)
            {
                DataRow[] MerchandiseDRS = FormMain.MerchandiseInfo.MerchandiseListDS.Tables[0].Select("商品内码='" + merchandiseID + "'");
                // Exactly one matching row is required; zero or duplicate rows both mean not
                // integral.
                if (MerchandiseDRS.Length == 1)
                {
                    string Integral = MerchandiseDRS[0]["是否积分"].ToString();
                    // Any value other than "否", including an empty one, counts as
                    // integral-enabled.
                    if (Integral != "否")
                    {
                        decimal IntegralPrice = 0;
                        try
                        {
                            // An unparsable integral price leaves the threshold at 0, so any sale
                            // price of 0 or more qualifies.
                            IntegralPrice = decimal.Parse(MerchandiseDRS[0]["积分单价"].ToString());
                        }
                        catch
                        {
                        }
                        // The threshold is inclusive: with an integral price of 5.00, a sold price
                        // of 5.00 qualifies and 4.99 does not.
                        if (price >= IntegralPrice)
                        {
                            IsIntegral = true;
                        }
                    }
                }
                else
                {
                    IsIntegral = false;
                }
            }
            return IsIntegral;
        }
        /// <summary>
        /// 执行会员赠品确定方法
        /// </summary>
        private void buttonPresent_Click(object sender, EventArgs e)
        {
            // The POS ID "PRA" is the practice mode, in which the member-gift function is blocked;
            // the same ID also keeps the upload button from turning red.
            if (POSParameters.POSID == "PRA")
            {
                MessageBox.Show(this, "现在是练习模式，在练习模式下不能使用“会员赠品”功能。", "操作无效", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            WindowsApplicationMain.Member.FormPresent f = new WindowsApplicationMain.Member.FormPresent();
            f.ShowDialog();
        }
        /// <summary>
        /// 执行查询POS交款汇总方法
        /// </summary>
        private void buttonPOSSummary_Click(object sender, EventArgs e)
        {
            if (buttonPOSSummary.Focused)
            {
                string ErrorReturn = "";
                // These seven totals are filled by GetDailyCollectSummary through ref and passed
                // to the summary dialog in the same order: cash, member card, IC card, bank card,
                // coupon, other, and sold awaiting confirmation.
                decimal CashMoney = 0;        //现金
                decimal MemberCardMoney = 0;  //会员卡
                decimal ICCardMoney = 0;      //IC卡
                decimal BankCardMoney = 0;    //银行卡
                decimal CouponMoney = 0;      //代金券
                decimal OtherMoney = 0;       //其它
                decimal SaleConfirmation = 0; //已销售待确认
                if (GetDailyCollectSummary(ref CashMoney, ref MemberCardMoney, ref ICCardMoney, ref BankCardMoney, ref CouponMoney, ref OtherMoney, ref SaleConfirmation, ref ErrorReturn))
                {
                    FormPOSShowSummary f = new FormPOSShowSummary(CashMoney, MemberCardMoney, ICCardMoney, BankCardMoney, CouponMoney, OtherMoney, SaleConfirmation);
                    f.ShowDialog();
                }
                else
                {
                    ErrorReturn += "错误代码：0704262154。获得即时销售信息汇总失败。\n";
                }
            }
        }
        /// <summary>
        /// 执行锁定方法
        /// </summary>
        private void buttonLock_Click(object sender, EventArgs e)
        {
            if (buttonLock.Focused)
            {
                // The lock form is given the current staff password from POSRunningState.
                FormLock f = new FormLock(this.POSRunningState.StaffPassword);
                f.ShowDialog();
            }
        }
        /// <summary>
        /// 如果DataGridView的显示位置有变化则执行的方法
        /// </summary>
        private void dataGridViewDetail_CurrentCellChanged(object sender, EventArgs e)
        {
            // Unlike RefreshSellData, this handler checks the name cell for null first, so a row
            // without a name leaves the entry boxes unchanged.
            int i = this.dataGridViewDetail.CurrentCellAddress.Y;
            if (i >= 0)
            {
                if (this.dataGridViewDetail["商品名称", i].Value != null)
                {
                    string MerchandiseName = this.dataGridViewDetail["商品名称", i].Value.ToString();
                    this.operatingMerchandiseID = this.dataGridViewDetail["商品内码", i].Value.ToString();

                    string RetailPriceText = this.dataGridViewDetail["销售单价", i].Value.ToString();
                    try
                    {
                        // Parsing and reformatting normalise the shown price to two to six
                        // decimals, the same format RefreshSellData uses.
                        decimal RetailPrice = decimal.Parse(RetailPriceText);
                        RetailPriceText = RetailPrice.ToString("0.00####");
                    }
                    catch
                    {
                        RetailPriceText = "0.00####";
                    }

                    this.textBoxMerchandiseCode.Text = MerchandiseName;
                    this.merchandiseNameState = "有效";
                    this.textBoxPrice.Text = RetailPriceText;
                }
            }
        }
        /// <summary>
        /// 查看当前商品库存信息的方法
        /// </summary>
        private void buttonCheckMerchandiseStorage_Click(object sender, EventArgs e)
        {
            if (buttonCheckMerchandiseStorage.Focused)
            {
                // When the entry box does not hold a validated merchandise, an empty ID is passed
                // and the storage dialog opens without a preselected item.
                string MerchandiseID = this.operatingMerchandiseID;
                if (this.merchandiseNameState != "有效")
                {
                    MerchandiseID = "";
                }
                FormCheckMerchandiseStorage f = new FormCheckMerchandiseStorage(POSParameters.Warehouse, MerchandiseID);
                f.ShowDialog();
            }
        }
        /// <summary>
        /// 作销售结账方法，包括上传销售数据和本地化记账，成功则返回true，失败返回false，可以通过errorMessage返回失败原因
        /// </summary>
        /// <param name="errorMessage">失败时返回的原因</param>
        /// <returns>上传销售数据是否成功。成功则返回true，失败返回false</returns>
        private bool UploadSellInfoAndAccount(ref string errorMessage)
        {
            // Returns true only when no hung-up bill exists, the hung-up check reported no error,
            // and both the upload and the accounting succeeded; every failure path hides the wait
            // message before showing its own dialog.
            bool iReturn = false;
            ClassWaitMessage WatiMessage = new ClassWaitMessage("正在上传销售数据，请稍候......");
            WatiMessage.Show();
            // ExistHungUp returning false can mean that none exist or that the check failed, so
            // errorMessage must also be empty before the upload starts.
            if (!ExistHungUp(ref errorMessage))
            {
                if (errorMessage == "")
                {
                    if (this.UploadSellInfo(ref errorMessage))
                    {
                        if (this.POSAccounting(ref errorMessage))
                        {
                            this.labelUpLoad.Text = "已上传销售数据";
                            this.buttonUpload.ForeColor = Color.Black;
                            iReturn = true;
                            WatiMessage.Hide();
                        }
                        else
                        {
                            WatiMessage.Hide();
                            errorMessage += "错误代码：0607281400。销售记账失败。请您检查是否连通已经网络，再试一次。\n";
                            MessageBox.Show(this, errorMessage, "上传销售记录失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                    }
                    else
                    {
                        WatiMessage.Hide();
                        errorMessage += "错误代码：0505031429。上传销售记录失败。请您检查是否连通已经网络，再试一次。\n";
                        // Two connection-failure texts map to a network prompt, an
                        // invalid-identity text maps to a re-login prompt, and anything else is
                        // shown as is.
                        if (errorMessage.IndexOf("基础连接已经关闭") >= 0 || errorMessage.IndexOf("无法分析主机名") >= 0)
                        {
                            MessageBox.Show(this, "无法连接网络服务器，可能是网络连接中断或故障。请确认已连接Internet网，并重试。", "上传销售数据失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                        else if (errorMessage.IndexOf("用户身份无效") >= 0)
                        {
                            MessageBox.Show(this, "您的用户身份无效。\n\n如果您用其它生财宝系统修改了密码，请退出系统重新登录。\n\n如果您没有修改过密码，请向管理员咨询。\n\n如果您怀疑您的账号被盗，请联系浩莲公司客户服务部门（QQ：10000001 或 MSN：support@service.example）。", "上传销售数据失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                        else
                        {
                            MessageBox.Show(this, errorMessage, "上传销售记录失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                    }
                }
                else
                {
                    WatiMessage.Hide();
                    MessageBox.Show(this, "在上传销售数据之前需要确认是否还有尚未结账的销售单。\n\n在检查销售单结账状态时发生错误，请参考以下错误信息：\n\n" + errorMessage, "检查销售单结账状态失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            else
            {
                WatiMessage.Hide();
                MessageBox.Show(this, "系统里还有被挂单的销售单，上传销售数据之前必须先将这些挂单的销售单处理完（结账、赊账或删除）。", "不能上传销售数据，请先处理挂单", MessageBoxButtons.OK, MessageBoxIcon.Information);
                // Focus moves to the resume button so the operator can deal with the hung-up
                // bills.
                this.buttonResume.Focus();
            }
            return iReturn;
        }
        /// <summary>
        /// 上传销售数据
        /// </summary>
        private void buttonUpload_Click(object sender, EventArgs e)
        {
            if (buttonUpload.Focused)
            {
                UploadSellData(true);
            }
        }
        /// <summary>
        /// Shared upload entry. With quit true it offers to close the form after success and
        /// returns false; with quit false it returns true on success without asking. It also
        /// returns false when nothing needed uploading or any step failed.
        /// </summary>
        private bool UploadSellData(bool quit)
        {
            bool iReturn = false;
            string errorMessage = "";
            // GetUpLoadState returns true when nothing is left to upload; errorMessage is tested
            // first because the flag is not used when the check failed.
            bool exitFlag = this.GetUpLoadState(ref errorMessage);
            if (errorMessage == "")
            {
                if (exitFlag == true)
                {
                    this.labelUpLoad.Text = "已上传销售数据";
                    this.buttonUpload.ForeColor = Color.Black;
                    MessageBox.Show(this, "现在没有需要上传的销售数据。", "不需要上传", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    this.buttonQuit.Focus();
                }
                else
                {
                    this.labelUpLoad.Text = "未上传销售数据";
                    // The practice POS ID "PRA" keeps the button color unchanged even while data
                    // is pending.
                    if (POSParameters.POSID != "PRA")
                    {
                        this.buttonUpload.ForeColor = Color.Red;
                    }
                    if (this.UploadSellInfoAndAccount(ref errorMessage))
                    {
                        if (quit)
                        {
                            if (MessageBox.Show(this, "上传销售数据成功，您可以关闭系统了。\n\n您现在要关闭生财宝收款机（POS）吗？", "是否要退出系统", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                            {
                                // Unlike the parameterless UploadSellInfo, this path closes the
                                // form without setting ForceQuit.
                                this.Close();
                            }
                        }
                        else
                        {
                            iReturn = true;
                        }
                    }
                }
            }
            else
            {
                MessageBox.Show(this, errorMessage, "检查销售数据上传状态失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            return iReturn;
        }
        /// <summary>
        /// 显示广告信息
        /// </summary>
        /// <param name="Text">要显示的文字</param>
        /// <param name="TextColor">文字颜色：'红'或'黑'</param>
        /// <param name="Link">链接</param>
        public void ShowAD(string Text, string TextColor, string Link)
        {
            // Any color value other than "红" gives black text.
            this.toolStripStatusLabelAD.Text = Text;
            if (TextColor == "红")
            {
                this.toolStripStatusLabelAD.ForeColor = Color.Red;
            }
            else
            {
                this.toolStripStatusLabelAD.ForeColor = Color.Black;
            }
            // CurrentLink is the address that a click on the status label opens.
            CurrentLink = Link;
        }
        /// <summary>
        /// 隐藏广告信息
        /// </summary>
        public void HideAD()
        {
            this.toolStripStatusLabelAD.Text = "浩莲生财宝  全心全意为小商户服务";
            this.toolStripStatusLabelAD.ForeColor = Color.Red;
            // Restoring the default text also points the click target back to NonLinkPage.
            CurrentLink = NonLinkPage;
        }
        /// <summary>
        /// 在广告栏上点击鼠标则执行的方法
        /// </summary>
        private void toolStripStatusLabelAD_Click(object sender, EventArgs e)
        {
            System.Diagnostics.Process PP = new System.Diagnostics.Process();
            PP.StartInfo.FileName = "iexplore.exe";
            if (CurrentLink.ToUpper().IndexOf("HTTP://") >= 0)
            {
                PP.StartInfo.Arguments = CurrentLink;
            }
            else
            {
                PP.StartInfo.Arguments = "http://" + CurrentLink;
            }
            PP.Start();
        }
        /// <summary>
        /// 广告栏大小变化时执行的方法
        /// </summary>
        private void statusStripAD_Resize(object sender, EventArgs e)
        {
            // Keeps the label 20 pixels narrower than the strip as the strip resizes.
            this.toolStripStatusLabelAD.Width = this.statusStripAD.Width - 20;
        }
        /// <summary>
        /// 如果将鼠标移到广告信息标签上，则鼠标的形状用手指形状标识
        /// </summary>
        private void toolStripStatusLabelAD_MouseEnter(object sender, EventArgs e)
        {
            this.Cursor = System.Windows.Forms.Cursors.Hand;
        }
        /// <summary>
        /// 如果将鼠标移出广告信息标签，则鼠标的形状恢复默认状态
        /// </summary>
        private void toolStripStatusLabelAD_MouseLeave(object sender, EventArgs e)
        {
            this.Cursor = System.Windows.Forms.Cursors.Default;
        }
        /// <summary>
        /// 打开钱柜
        /// </summary>
        public void buttonOpenMoneyBox_Click(object sender, EventArgs e)
        {
            if (buttonOpenMoneyBox.Focused)
            {
                // An empty openCommandString means no drawer command is configured, and nothing is
                // sent.
                if (POSParameters.openCommandString != "")
                {
                    try
                    {
                        SafeFileHandle Com1Handle = null;
                        // Opens the PRN device, the printer port, for writing; the raw handle is
                        // wrapped in a SafeFileHandle so that a FileStream can write to it.
                        IntPtr ptrFile = CreateFile("PRN", FileAccess.Write, FileShare.Write, 0, FileMode.Open, 0, IntPtr.Zero);
                        Com1Handle = new SafeFileHandle(ptrFile, true);
                        StreamWriter sWriter = new StreamWriter(new FileStream(Com1Handle, FileAccess.Write));
                        string SendString = "";
                        // The command is split on POSParameters.splictChar with empty pieces
                        // dropped; each piece that is a valid integer is sent as the character
                        // with that code, and any other piece is sent as literal text. For
                        // example, pieces "27" and "AB" send the character with code 27 followed
                        // by "AB".
                        string[] sArray = POSParameters.openCommandString.Split(POSParameters.splictChar, StringSplitOptions.RemoveEmptyEntries);
                        for (int i = 0; i < sArray.Length; i++)
                        {
                            if (ClassData.IsValidInteger(sArray[i]))
                            {
                                SendString += Convert.ToChar(int.Parse(sArray[i]));
                            }
                            else
                            {
                                SendString += sArray[i];
                            }
                        }
                        sWriter.Write(SendString);
                        // Closing the writer flushes the built string to the device.
                        sWriter.Close();
                        CloseHandle(ptrFile);
                    }
                    catch (Exception err)
                    {
                        MessageBox.Show(this, "错误代码：0707251213。打开钱箱失败！" + err.ToString(), "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
            }
        }
        /// <summary>
        /// 装载指定POS销售单基本信息
        /// </summary>
        /// <param name="UserID">用户编号</param>
        /// <param name="SellID">销售单编号</param>
        /// <param name="POSSellDS">返回的POS销售单基本信息数据集</param>
        /// <param name="ErrorMessage">错误信息</param>
        /// <returns>是否成功；true:成功;false:不成功</returns>
        private bool LoadPOSSKInfo(string UserID, string SellID, ref DataSet POSSellDS, ref string ErrorMessage)
        {
            bool IsSuccess = false;
            // OLE DB uses positional ? parameters, so the names given to AddWithValue are ignored
            // and the two Add calls must stay in the order user ID, then sell ID.
            OleDbConnection myConnection = new OleDbConnection(FormMain.LocalConnectionString);
            OleDbDataAdapter IncomeAndDisburseInfoAdapter = new OleDbDataAdapter("SELECT * FROM POS销售单基本信息 WHERE 用户编号=? AND 销售单编号=?", myConnection);
            // A null user ID or sell ID is sent as an empty string.
            IncomeAndDisburseInfoAdapter.SelectCommand.Parameters.AddWithValue("@UserID", UserID ?? "");
            IncomeAndDisburseInfoAdapter.SelectCommand.Parameters.AddWithValue("@SellID", SellID ?? "");
            try
            {
                DS.Clear();
                // Fill opens and closes the connection itself, so no explicit Open is needed.
                IncomeAndDisburseInfoAdapter.Fill(POSSellDS);
                IsSuccess = true;
            }
            catch (System.Data.OleDb.OleDbException err)
            {
                // Every entry in the OLE DB error collection is appended with its index, message
                // and source; only OleDbException is caught here.
                for (int i = 0; i < err.Errors.Count; i++)
                {
                    ErrorMessage += "Index #" + i + "\n" +
                            "Message: " + err.Errors[i].Message + "\n" +
                            "Source: " + err.Errors[i].Source + "\n";
                }
                ErrorMessage += "错误代码：0707262115。本地数据库操作失败。\n";
            }
            return IsSuccess;
        }
        /// <summary>
        /// 键盘键下降后执行的方法
        /// </summary>
        private void FormPOSMain_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            // A ';' typed anywhere sends focus to the customer box, except when the merchandise
            // box is active and CodeType is "Merchandise", where the character is left for that
            // box.
            if (e.KeyChar == ';')
            {
                if (this.ActiveControl != this.textBoxMerchandiseCode || this.CodeType != "Merchandise")
                {
                    // Marking the key handled keeps the ';' from being typed into the control that
                    // had focus.
                    e.Handled = true;
                    this.textBoxCustom.SelectAll();
                    this.textBoxCustom.Focus();
                }
            }
        }
        /// <summary>
        /// 会员编码/姓名中按键则执行的方法
        /// </summary>
        private void textBoxCustom_KeyPress(object sender, KeyPressEventArgs e)
        {
            // '?' is swallowed in the customer box, and Enter moves entry on to the merchandise
            // box.
            if (e.KeyChar == '?')
            {
                e.Handled = true;
                return;
            }
            if (e.KeyChar == '\r')
            {
                this.textBoxMerchandiseCode.SelectAll();
                this.textBoxMerchandiseCode.Focus();
            }
        }
        /// <summary>
        /// DataGridView的某一列的宽度发生变化则执行的方法
        /// </summary>
        private void dataGridViewDetail_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            // While Layoutting is true, width changes raised during a layout pass are ignored,
            // which keeps ResizeDataGridView from running again inside itself.
            if (!this.Layoutting)
            {
                this.Layoutting = true;
                ClassInterface.ResizeDataGridView(ref dataGridViewDetail);
                this.Layoutting = false;
            }
        }
        /// <summary>
        /// 将DataGridView的大小进行调整
        /// </summary>
        private void dataGridViewDetail_Resize(object sender, EventArgs e)
        {
            if (this.WindowState != FormWindowState.Minimized)
            {
                // This handler and the column add and remove handlers set Layoutting without
                // checking it, so they always run a layout pass, and the flag only suppresses the
                // width-change handler during that pass.
                this.Layoutting = true;
                ClassInterface.ResizeDataGridView(ref this.dataGridViewDetail);
                this.Layoutting = false;
            }
        }
        /// <summary>
        /// 执行增加dataGridViewDetail新列后的方法
        /// </summary>
        private void dataGridViewDetail_ColumnAdded(object sender, DataGridViewColumnEventArgs e)
        {
            this.Layoutting = true;
            ClassInterface.ResizeDataGridView(ref this.dataGridViewDetail);
            this.Layoutting = false;
        }
        /// <summary>
        /// DataGridView的某一列被删除后执行的方法
        /// </summary>
        private void dataGridViewDetail_ColumnRemoved(object sender, DataGridViewColumnEventArgs e)
        {
            this.Layoutting = true;
            ClassInterface.ResizeDataGridView(ref this.dataGridViewDetail);
            this.Layoutting = false;
        }
        /// <summary>
        /// 结账方法
        /// </summary>
        private void buttonCheckOut_Click(object sender, EventArgs e)
        {
            if (buttonCheckOut.Focused)
            {
                // Checkout needs at least one detail row.
                if (this.dataGridViewDetail.RowCount > 0)
                {
                    decimal Money = this.GetTotalMoney();
                    // The payment dialog receives this form, the sale total and the price
                    // permissions; only DialogResult.Yes counts as a completed payment.
                    FormPOSPayment f = new FormPOSPayment(this, Money, POSParameters.AllowModifyPrice, FormMain.SystemParameter.AllowLowThanMinPrice, this.IsMemberBuying);
                    if (f.ShowDialog(this) == DialogResult.Yes)
                    {
                        // After payment, the steps run in this order: optional bill print, drawer
                        // opening, operation-state reset, change display, then a new customer.
                        if (POSParameters.AutoPrintList)
                        {
                            PrintBill();
                        }
                        if (POSParameters.openCommandString != "")
                        {
                            this.buttonOpenMoneyBox.Focus();
                            // Focus moves to the drawer button first because its handler acts only
                            // while that button is focused.
                            this.buttonOpenMoneyBox_Click(sender, e);
                        }
                        this.SetOperationState();
                        // The change dialog appears only when the static change amount recorded
                        // during payment is non-zero.
                        if (FormMain.POSPaymentChangeMoney != 0)
                        {
                            FormPOSPaymentChange fPCM = new FormPOSPaymentChange(FormMain.POSPaymentGatherMoney, FormMain.POSPaymentCustomPaiedMoney, FormMain.POSPaymentChangeMoney, OperatingMode);
                            fPCM.ShowDialog();
                        }
                        this.buttonNewCustom.Focus();
                        // Focus is set on the new-customer button before its handler is called,
                        // the same pattern used for the drawer button.
                        this.buttonNewCustom_Click(sender, e);
                    }
                    else
                    {
                        // On any other dialog result the detail grid is reloaded for the current
                        // sell ID and entry returns to the merchandise box.
                        this.RefreshDetail(this.textBoxSellID.Text.Trim());
                        this.textBoxMerchandiseCode.SelectAll();
                        this.textBoxMerchandiseCode.Focus();
                    }
                }
            }
        }
        /// <summary>
        /// 在商品编码/罗马拼音/名称中按键执行的方法
        /// </summary>
        private void textBoxMerchandiseCode_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                e.Handled = true;
                string NewText = this.textBoxMerchandiseCode.Text.Trim();
                string ReturnString = "";
                // Text over 200 characters produces a message in ReturnString; only an empty
                // ReturnString lets the entry be processed.
                ClassData.CheckStringLength(NewText, 200, "商品编码/数量", ref ReturnString);
                if (ReturnString == "")
                {
                    this.PressEnterInMerchandiseCode();
                }
                else
                {
                    MessageBox.Show(this, ReturnString, "商品编码/数量", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    this.textBoxMerchandiseCode.SelectAll();
                    this.textBoxMerchandiseCode.Focus();
                }
            }
        }
        /// <summary>
        /// 判断本地临时化数据库是否存在(主要为了防止用户随意的修改文件名，从而引起系统错误)
        /// </summary>
        /// <param name="LocalDatabaseFileName">本地临时化数据库名称</param>
        /// <param name="ErrorMessage">错误信息</param>
        /// <returns>本地免费化数据库是否存在的状态(true:无需重建 or false:需要重建)</returns>
        private bool DatabaseFileExist(string LocalDatabaseFileName, ref string ErrorMessage)
        {
            // Returns true when the database file is usable afterwards; it stays false only when
            // an exception is raised, because the result of version stamping is not checked.
            bool iReturn = false;
            try
            {
                // A missing file is copied from the model file and stamped with the current
                // version.
                if (!System.IO.File.Exists(LocalDatabaseFileName))
                {
                    System.IO.File.Copy(POSRunningState.ModelFileName, LocalDatabaseFileName);
                    this.SetLocalDatabaseVersion(LocalDatabaseFileName);
                    iReturn = true;
                }
                else if (!this.LocalDatabaseInvalidVersion(LocalDatabaseFileName))
                {
                    // This branch handles a version mismatch, because LocalDatabaseInvalidVersion
                    // returns true when the versions match. The old file is copied to ".BAK"
                    // (overwriting any earlier backup), deleted and replaced by a fresh copy of
                    // the model.
                    System.IO.File.Copy(LocalDatabaseFileName, LocalDatabaseFileName + ".BAK", true);
                    System.IO.File.Delete(LocalDatabaseFileName);

                    System.IO.File.Copy(POSRunningState.ModelFileName, LocalDatabaseFileName);
                    this.SetLocalDatabaseVersion(LocalDatabaseFileName);
                    iReturn = true;
                    MessageBox.Show(this, "发现了过期的本地数据库文件，系统已经自动将其更新。\n\n系统对原文件进行了备份，文件名为：\n\n" + LocalDatabaseFileName + ".BAK" + "\n\n请妥善保管该文件。", "自动更新文件", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {
                    iReturn = true;
                }
            }
            catch
            {
                // Any exception from copying or deleting lands here with a disk-space message, and
                // the result stays false.
                ErrorMessage += "错误代码：0504041143。初始化本地数据库失败，请检查是否磁盘已满。\n";
            }
            return iReturn;
        }
        /// <summary>
        /// 查看当前使用的本地数据库是否是有效版本
        /// </summary>
        /// <param name="LocalDatabaseFileName">本地临时数据库文件名</param>
        /// <returns>是否是有效版本；true：是有效版本；false：不是有效版本</returns>
        private bool LocalDatabaseInvalidVersion(string LocalDatabaseFileName)
        {
            // Returns true only when the stored version equals FormMain.LocalDatabaseVersion; any
            // other value read, including an empty one, gives false.
            bool iReturn = true;
            if (GetLocalDatabaseVersion(LocalDatabaseFileName) != FormMain.LocalDatabaseVersion)
            {
                iReturn = false;
            }
            return iReturn;
        }
        /// <summary>
        /// 设置指定数据库文件的版本
        /// </summary>
        /// <param name="LocalDatabaseFileName">本地数据库文件名</param>
        /// <returns>是否成功；true：成功；false：不成功</returns>
        public bool SetLocalDatabaseVersion(string LocalDatabaseFileName)
        {
            bool IsSuccess = false;
            // Builds a Jet 4.0 connection string for the given file, using the database password
            // from ClassData.GetDBPWD.
            string DatabasePassword = ClassData.GetDBPWD();
            string ConnctionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data source=" + LocalDatabaseFileName + ";Jet OLEDB:Database Password=" + DatabasePassword;
            try
            {
                System.Data.OleDb.OleDbConnection conn = new System.Data.OleDb.OleDbConnection(ConnctionString);
                // Inserts a new 本地参数 row rather than updating an existing one; in this file it is
                // called only right after the model file has been copied.
                System.Data.OleDb.OleDbCommand cmd = new System.Data.OleDb.OleDbCommand("Insert Into 本地参数 Values('本地数据库版本', " + FormMain.LocalDatabaseVersion + ")", conn);
                conn.Open();
                cmd.ExecuteNonQuery();
                cmd.Connection.Close();
                IsSuccess = true;
            }
            catch
            {
            }
            // Any failure is swallowed and reported only through a false result.
            return IsSuccess;
        }
        /// <summary>
        /// 获得指定的数据库文件的版本
        /// </summary>
        /// <param name="FileName">需要查询版本的数据库文件名</param>
        /// <returns>指定的本地数据库文件的版本</returns>
        private string GetLocalDatabaseVersion(string FileName)
        {
            string iReturn = "";
            string ErrorReturn = "";
            string DatabasePassword = ClassData.GetDBPWD();
            string ConnctionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data source=" + FileName + ";Jet OLEDB:Database Password=" + DatabasePassword;
            // Reads the "参数值" column of the 本地参数 row whose "参数名称" is "本地数据库版本".
            iReturn = ClassDatabase.LocalSelectData(ConnctionString, "本地参数", "参数名称", "本地数据库版本", "参数值", ref ErrorReturn);
            return iReturn;
        }
        /// <summary>
        /// 打印消费小票
        /// </summary>
        /// <param name="BillType">客户</param>
        public void PrintList(string BillType, string memberInfoString, string customInfoString, string customName)
        {
            // The whole print path is wrapped, so any exception is reported as a missing default
            // printer.
            try
            {
                string ErrorReturn = "";
                DataSet POSSellDS = new DataSet();

                string SellID = this.textBoxSellID.Text.Trim();
                // Loads the sale by user ID and by the sell ID in the text box, then the payment
                // figures, and passes everything to the PrintList overload together with the
                // NotShowRetailPrice setting.
                if (LoadPOSSell(POSRunningState.UserID, SellID, ref POSSellDS, ref ErrorReturn))
                {
                    decimal CashMoney = 0;
                    decimal MoneyBack = 0;
                    decimal ChangeMoney = 0;
                    if (GetPayMoneyInfo(SellID, ref CashMoney, ref MoneyBack, ref ChangeMoney, ref ErrorReturn))
                    {
                        this.PrintList(POSSellDS, FormMain.SystemParameter.NotShowRetailPrice, BillType, SellID, POSRunningState.StaffName, CashMoney, MoneyBack, ChangeMoney, memberInfoString, customInfoString, customName);
                    }
                    else
                    {
                        MessageBox.Show(this, ErrorReturn, "获得结账信息失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
                else
                {
                    MessageBox.Show(this, ErrorReturn, "装载POS销售信息失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch
            {
                // Load and payment-info failures are shown with their own messages above; only
                // exceptions reach this printer message.
                MessageBox.Show(this, "系统中没有正确安装打印机，请您安装打印机并将其指定为默认打印机。", "打印销售小票失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }
        #endregion
    }
}
