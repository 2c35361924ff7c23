/*
 * Lets the user edit one merchandise item's retail price, lowest selling price, points setting and
 * per-member-level prices, saves them, and hands the chosen retail price back to the stock-input
 * detail window that opened it. The constructor only stores the values passed in. The first
 * Activated event fills the fields and, when the member function is on, loads member levels and
 * all member prices through FormMain, building one grid row per level in MemberPriceListDS.
 * Double-click or Enter on a row opens FormMerchandiseSetMemberPrice; setLevelPrice writes a
 * level's price into the DataSet and getNextLevelInfo steps the grid to the next level. Saving
 * runs checkData, writes the base prices, then the member prices, and sets the parent's
 * UserSetSellPrice; cancel sets it to -1.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using ClassLibraryCommon;
using ClassLibraryMerchandiseInfo;
using ClassLibraryOperation;

namespace WindowsApplicationMain.MerchandiseInfo
{
    /// <summary>
    /// 商品售价信息设置
    /// </summary>
    public partial class FormMerchandiseSetSellPrice : Form
    {
        /// <summary>
        /// 商品零售价、最低售价、最低积分售价
        /// </summary>
        decimal RetailPrice, LowSellPrice, IntegralPrice;

        /// <summary>
        /// 在调整窗体的时候是否触发dataGridView的列宽改变事件，如果触发，继续执行调整窗体大小会出现死循环，以至当窗体大小调到最小时，列宽会越调越大，如果设置了MaximumSize，则会异常退出
        /// </summary>
        bool FirstActived = true, Layoutting = false;

        /// <summary>
        /// 着色值
        /// </summary>
        Color SettedColor = Color.Blue;

        /// <summary>
        /// 清除着色
        /// </summary>
        Color UnsetColor = Color.Black;

        /// <summary>
        /// 父窗体
        /// </summary>
        WindowsApplicationMain.Stock.FormInputStockDetail ParentWindow;

        /// <summary>
        /// 商品内码
        /// </summary>
        string MerchandiseID = "", MerchandiseName = "", Unit = "", IsIntegral = "";

        /// <summary>
        /// 商品会员价显示列表
        /// </summary>
        DataSet MemberPriceListDS = new DataSet();

        /// <summary>
        /// 鼠标X坐标
        /// </summary>
        int MouseX = 0;

        /// <summary>
        /// 鼠标Y坐标
        /// </summary>
        int MouseY = 0;

        /// <summary>
        /// 单品售价设置
        /// </summary>
        public FormMerchandiseSetSellPrice(WindowsApplicationMain.Stock.FormInputStockDetail paraWindow, string paraMID, string paraMName, string paraUnit, decimal paraRetailPrice, decimal paraLowSellPrice, string paraIsIntegral, decimal paraIntegralPrice)
        {
            // Controls must exist before anything below touches them, so InitializeComponent runs
            // first; the stored values are not shown until the first Activated event.
            InitializeComponent();

            // Kept so a successful save can report the retail price back through UserSetSellPrice,
            // and a cancel can report -1.
            ParentWindow = paraWindow;
            MerchandiseID = paraMID; MerchandiseName = paraMName; Unit = paraUnit;
            // IsIntegral is compared with the literal "是" on activation; any other value,
            // including an empty string, selects the no-points radio button.
            RetailPrice = paraRetailPrice; LowSellPrice = paraLowSellPrice; IsIntegral = paraIsIntegral; IntegralPrice = paraIntegralPrice;

            // The designer creates both price boxes disabled; enabling them here is what makes the
            // retail and lowest prices editable in this dialog.
            textBoxLowPrice.Enabled = true;
            textBoxRetailPrice.Enabled = true;
        }

        private void FormMerchandiseSetSellPrice_Load(object sender, EventArgs e)
        {
            // With KeyPreview on, the form's KeyDown handler sees key presses before the focused
            // control does.
            this.KeyPreview = true;
            // Layoutting is raised around the resize so the ColumnWidthChanged handler, which
            // fires as columns are resized, does not start a second resize.
            Layoutting = true;
            ClassInterface.ResizeDataGridView(ref dataGridViewList);
            Layoutting = false;

            // Both columns are made unsortable, so the grid keeps the order of the member-level
            // list; getNextLevelInfo relies on that order when it moves to the next row.
            dataGridViewList.Columns[0].SortMode = DataGridViewColumnSortMode.NotSortable;
            dataGridViewList.Columns[1].SortMode = DataGridViewColumnSortMode.NotSortable;
        }

        /// <summary>
        /// 窗口激活事件
        /// </summary>
        private void FormMerchandiseSetSellPrice_Activated(object sender, EventArgs e)
        {
            // Activated fires every time the dialog regains focus, for example when the
            // member-price dialog closes; this flag makes the fill-in run once so later
            // activations do not overwrite the user's edits or reload data.
            if (this.FirstActived)
            {
                this.FirstActived = false;

                this.textBoxMerchandiseName.Text = this.MerchandiseName;
                this.textBoxUnit.Text = this.Unit;

                // Prices show with at least two and at most six decimals: 12.5 becomes "12.50" and
                // 1.2345678 becomes "1.234568".
                this.textBoxRetailPrice.Text = this.RetailPrice.ToString("0.00####");
                this.textBoxLowPrice.Text = this.LowSellPrice.ToString("0.00####");

                // The member-price panel and the points options only apply when the system
                // parameter reads "开启"; any other value takes the branch that hides the panel.
                if (FormMain.SystemParameter.MemberFunctionState.Equals("开启"))//启用会员功能
                {
                    if (this.IsIntegral.Equals("是"))
                    {
                        this.radioButtonIntegral.Checked = true;
                        // The integral price box is only filled when points apply; otherwise it
                        // stays empty, which SaveMerchandiseSellPriceInfo later turns into 0.
                        this.textBoxIntegralPrice.Text = this.IntegralPrice.ToString("0.00####");
                    }
                    else
                    {
                        this.radioButtonNoIntegral.Checked = true;
                    }

                    //装载会员等级信息
                    if (this.LoadMemberLevel())
                    {
                        // Member prices are only loaded when at least one level exists, because
                        // the grid gets exactly one row per level and would be empty otherwise.
                        if (FormMain.MemberLevel.MemberLevelListDS.Tables[0].Rows.Count > 0)
                        {
                            //装载商品会员价格信息
                            if (this.LoadAllMerchandiseMemberPrice())
                            {
                                //设置当前商品的会员价格显示列表
                                this.SetMerchandiseMemberPriceInfo(this.MerchandiseID);
                            }
                            else
                            {
                                MessageBox.Show(this, "错误代码：0801291251，加载当前商品会员价格信息失败。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            }
                        }
                        else
                        {
                            MessageBox.Show(this, "您现在尚未设置任何会员等级，当前不能设置商品会员价。", "尚未设置会员等级", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                    }
                    else
                    {
                        MessageBox.Show(this, "错误代码：0801291250，加载会员等级失败，当前不能设置商品会员价。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
                else//锁定会员功能
                {
                    // Hiding the member panel removes roughly 260 pixels of height; moving the
                    // window down by 130, about half of that, keeps the shorter dialog near the
                    // screen position CenterScreen gave it.
                    this.Top += 130;

                    this.groupBoxMemberPriceInfo.Visible = false;
                    // Both buttons move to 10 pixels below the merchandise group box: with the
                    // designer values 12 + 157 + 10 the new top is 179.
                    this.BTSave.Top = this.groupBoxMerchandiseInfo.Top + this.groupBoxMerchandiseInfo.Height + 10;
                    this.BTCancle.Top = this.groupBoxMerchandiseInfo.Top + this.groupBoxMerchandiseInfo.Height + 10;

                    // The form height follows the buttons: 179 + 23 + 40 gives a height of 242,
                    // leaving room below the buttons for the title bar and border.
                    this.Height = this.BTSave.Top + this.BTSave.Height + 40;
                }
            }
        }

        private void BTSave_MouseHover(object sender, EventArgs e)
        {
            // MouseX and MouseY are already in form coordinates (set by the MouseMove handlers),
            // so the tip sits 20 pixels right of the pointer.
            this.labelKeyTip.Left = this.MouseX + 20;
            this.labelKeyTip.Top = this.MouseY;
            this.labelKeyTip.Text = "Alt+S";
            this.labelKeyTip.Show();
        }

        private void BTSave_MouseLeave(object sender, EventArgs e)
        {
            this.labelKeyTip.Hide();
        }

        private void BTCancle_MouseMove(object sender, MouseEventArgs e)
        {
            // Mouse coordinates arrive relative to the button; adding the button's Left and Top
            // turns them into form coordinates, e.g. (10, 5) over a button at (253, 436) becomes
            // (263, 441).
            this.MouseX = (e.X) + this.BTCancle.Left;
            this.MouseY = (e.Y) + this.BTCancle.Top;
        }

        private void BTCancle_MouseHover(object sender, EventArgs e)
        {
            this.labelKeyTip.Left = this.MouseX + 20;
            this.labelKeyTip.Top = this.MouseY;
            this.labelKeyTip.Text = "Alt+C";
            this.labelKeyTip.Show();
        }

        private void BTCancle_MouseLeave(object sender, EventArgs e)
        {
            this.labelKeyTip.Hide();
        }

        private void BTSave_MouseMove(object sender, MouseEventArgs e)
        {
            // Same conversion as for the cancel button: a point (10, 5) over BTSave at (129, 436)
            // becomes (139, 441), and the hover tip then appears at left 159.
            this.MouseX = (e.X) + this.BTSave.Left;
            this.MouseY = (e.Y) + this.BTSave.Top;
        }

        #region 装载会员等级信息
        /// <summary>
        /// 装载会员等级信息
        /// </summary>
        /// <returns>true：成功，false：失败</returns>
        private bool LoadMemberLevel()
        {
            // Starts as success and only turns false when FormMain.MemberLevel.Load reports
            // failure.
            bool Result = true;
            string ErrorMessage = "";

            //提示信息
            ClassWaitMessage WaitMessageForm = new ClassWaitMessage("正在装载数据，请稍候......");
            WaitMessageForm.Show();

            // On failure the wait message is hidden before the error box so it does not stay on
            // screen over it; ErrorMessage carries the loader's text into that box.
            if (!FormMain.MemberLevel.Load(ref ErrorMessage))//装载会员等级信息失败
            {
                WaitMessageForm.Hide();
                MessageBox.Show(this, "装载会员等级信息失败，请参考以下信息：\n\n" + ErrorMessage, "装载会员等级信息失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
                Result = false;
            }
            WaitMessageForm.Hide();

            return Result;
        }
        #endregion

        #region 设置当前商品的会员价格显示列表
        /// <summary>
        /// 显示当前商品的会员价格显示列表
        /// </summary>
        /// <param name="merchandiseID"></param>
        private void SetMerchandiseMemberPriceInfo(string merchandiseID)
        {
            // An empty merchandise ID unbinds the grid instead of building rows, so
            // SaveMerchandiseMemberSellPriceInfo then finds no rows to save.
            if (merchandiseID != "")
            {
                this.MemberPriceListDS.Clear();
                // Clone copies only the table structure of the shared all-prices DataSet, not its
                // rows, so the rows below belong to this dialog alone and edits never touch the
                // shared list.
                this.MemberPriceListDS = FormMain.MemberPrice.AllMemberPriceListDS.Clone();

                // One row per member level, in level-list order; a level with no stored price for
                // this item still gets a row, with a price of 0 from GetMemberPrice.
                for (int i = 0; i < FormMain.MemberLevel.MemberLevelListDS.Tables[0].Rows.Count; i++)
                {
                    DataRow NewRow = MemberPriceListDS.Tables[0].NewRow();
                    NewRow["用户编号"] = FormMain.MemberLevel.MemberLevelListDS.Tables[0].Rows[i]["用户编号"];
                    NewRow["商品内码"] = merchandiseID;
                    NewRow["商品名称"] = FormMain.MerchandiseInfo.GetMerchandiseShowName(merchandiseID);

                    string MemberLevel = FormMain.MemberLevel.MemberLevelListDS.Tables[0].Rows[i]["等级名称"].ToString();
                    NewRow["会员等级"] = MemberLevel;

                    decimal MemberLevelPrice = this.GetMemberPrice(merchandiseID, MemberLevel);
                    NewRow["会员价"] = MemberLevelPrice;

                    MemberPriceListDS.Tables[0].Rows.Add(NewRow);
                }

                // AutoGenerateColumns is switched off so only the two designer columns show,
                // matched to the DataSet by their DataPropertyName values "会员等级" and "会员价".
                this.dataGridViewList.AutoGenerateColumns = false;
                this.dataGridViewList.DataSource = MemberPriceListDS;
                this.dataGridViewList.DataMember = MemberPriceListDS.Tables[0].TableName;

                // This call is not wrapped in Layoutting, so column width changes it causes may
                // reach ColumnWidthChanged, which then wraps its own resize in the flag.
                ClassInterface.ResizeDataGridView(ref this.dataGridViewList);
            }
            else
            {
                this.dataGridViewList.AutoGenerateColumns = false;
                this.dataGridViewList.DataSource = null;
            }
        }
        #endregion

        #region 装载商品会员价格信息
        /// <summary>
        /// 装载商品会员价格信息
        /// </summary>
        /// <returns>true：成功，false：失败</returns>
        private bool LoadAllMerchandiseMemberPrice()
        {
            bool Result = true;
            string ErrorMessage = "";

            //提示信息
            ClassWaitMessage WaitMessageForm = new ClassWaitMessage("正在装载数据，请稍候......");
            WaitMessageForm.Show();

            // AllLoaded is cleared before AllLoad is called, so each call goes through AllLoad
            // from a reset flag.
            FormMain.MemberPrice.AllLoaded = false;
            if (!FormMain.MemberPrice.AllLoad(ref ErrorMessage))//装载商品会员价格信息失败
            {
                WaitMessageForm.Hide();

                MessageBox.Show(this, "装载商品会员价格信息失败，请参考以下信息：\n\n" + ErrorMessage, "装载商品会员价格信息失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
                Result = false;
            }
            WaitMessageForm.Hide();

            return Result;
        }
        #endregion

        #region 获取会员价
        /// <summary>
        /// 获取会员价
        /// </summary>
        /// <param name="merchandiseID">商品内码</param>
        /// <param name="MemberLevel">会员等级</param>
        /// <returns>会员价</returns>
        private decimal GetMemberPrice(string merchandiseID, string MemberLevel)
        {
            // 0 is returned both when no row matches and when the matching row's price text is not
            // a valid number.
            decimal Result = 0;

            for (int i = 0; i < FormMain.MemberPrice.AllMemberPriceListDS.Tables[0].Rows.Count; i++)
            {
                // Both keys are upper-cased on each side, so the match ignores case: an item ID
                // "ab12" finds a stored "AB12" row for the same level.
                string TempMerchandiseID = FormMain.MemberPrice.AllMemberPriceListDS.Tables[0].Rows[i]["商品内码"].ToString().ToUpper();
                string TempMemberLevel = FormMain.MemberPrice.AllMemberPriceListDS.Tables[0].Rows[i]["会员等级"].ToString().ToUpper();

                if (merchandiseID.ToUpper() == TempMerchandiseID && MemberLevel.ToUpper() == TempMemberLevel)
                {
                    string SellPrice = FormMain.MemberPrice.AllMemberPriceListDS.Tables[0].Rows[i]["会员价"].ToString();
                    if (!ClassData.IsValidNumber(SellPrice))
                    {
                        // Only the first matching row is examined; a bad price there ends the
                        // search with 0 rather than looking for a later duplicate.
                        break;
                    }
                    else
                    {
                        Result = decimal.Parse(SellPrice);
                        break;
                    }
                }
            }

            return Result;
        }
        #endregion

        private void radioButtonIntegral_CheckedChanged(object sender, EventArgs e)
        {
            // The integral price box can only be edited while points apply; disabling it does not
            // clear its text.
            if (this.radioButtonIntegral.Checked)
            {
                this.textBoxIntegralPrice.Enabled = true;
            }
            else
            {
                this.textBoxIntegralPrice.Enabled = false;
            }
        }

        /// <summary>
        /// 保存
        /// </summary>
        private void BTSave_Click(object sender, EventArgs e)
        {
            string ErrorMessage = "";

            //提示信息
            ClassWaitMessage WaitMessageForm = new ClassWaitMessage("正在更新商品售价信息，请耐心等待.......");
            WaitMessageForm.Show();

            // Validation runs first, and SaveMerchandiseSellPriceInfo depends on it: when points
            // apply it parses the integral price with decimal.Parse and no check of its own.
            if (this.checkData())
            {
                // Base prices are written before member prices; if the member-price save fails,
                // the base prices stay saved and the dialog stays open with the error shown.
                if (this.SaveMerchandiseSellPriceInfo(ref ErrorMessage))
                {
                    if (this.SaveMerchandiseMemberSellPriceInfo(ref ErrorMessage))
                    {
                        decimal SetSellPrice = 0;
                        // An empty or invalid retail price is reported to the parent as 0; cancel
                        // uses -1, so the parent can tell the two outcomes apart.
                        if (ClassData.IsValidNumber(this.textBoxRetailPrice.Text.Trim()))
                        {
                            SetSellPrice = decimal.Parse(this.textBoxRetailPrice.Text.Trim());
                        }
                        this.ParentWindow.UserSetSellPrice = SetSellPrice;
                        WaitMessageForm.Hide();

                        this.Close();
                    }
                    else
                    {
                        WaitMessageForm.Hide();

                        MessageBox.Show(this, "错误代码：0801291332，更新商品会员价格信息失败。\n" + ErrorMessage, "错误提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
                else
                {
                    WaitMessageForm.Hide();

                    MessageBox.Show(this, "错误代码：0801291331，更新商品售价信息失败。\n" + ErrorMessage, "错误提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }

            // Hides the wait message on the paths that do not hide it before a message box or
            // Close, such as when checkData fails.
            WaitMessageForm.Hide();
        }

        #region 检查输入数据
        /// <summary>
        /// 检查输入数据
        /// </summary>
        /// <returns></returns>
        private bool checkData()
        {
            bool Result = true;
            string ErrorMessage = "";

            #region 商品售价信息检查
            // Empty retail and lowest prices are allowed; only non-empty text has to pass
            // IsValidNumber with its second argument set to true.
            string RetailPrice = this.textBoxRetailPrice.Text.Trim();
            if (RetailPrice != "" && !ClassData.IsValidNumber(RetailPrice, true))
            {
                Result = false;
                ErrorMessage += "“零售价”必须为不大于14位的正数（不含小数点，小数点后最多支持6位）。\n\n";
            }

            string LowPrice = this.textBoxLowPrice.Text.Trim();
            if (LowPrice != "" && !ClassData.IsValidNumber(LowPrice, true))
            {
                Result = false;
                ErrorMessage += "“最低售价”必须为不大于14位的正数（不含小数点，小数点后最多支持6位）。\n\n";
            }

            // The integral price is only checked while the member panel is visible and points are
            // selected; in that case an empty box fails, unlike the two price boxes above.
            if (this.groupBoxMemberPriceInfo.Visible)
            {
                if (this.radioButtonIntegral.Checked)//计算积分
                {
                    string IntegralPrice = this.textBoxIntegralPrice.Text.Trim();
                    if (!ClassData.IsValidNumber(IntegralPrice, true))//最低积分售价不能为空
                    {
                        Result = false;
                        ErrorMessage += "“最低积分售价”必须为不大于14位的正数（不含小数点，小数点后最多支持6位）。\n\n";
                    }
                }
            }
            #endregion

            // All failed checks are gathered into one message box instead of a box per field.
            if (!ErrorMessage.Equals(""))
            {
                MessageBox.Show(this, ErrorMessage, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }

            return Result;
        }
        #endregion

        #region 保存商品售价
        /// <summary>
        /// 保存商品售价
        /// </summary>
        private bool SaveMerchandiseSellPriceInfo(ref string ErrorMessage)
        {
            bool Result = false;
            //商品售价信息
            decimal RetailPrice = 0;
            // Text that fails IsValidNumber, including an empty box, is saved as 0.
            if (ClassData.IsValidNumber(this.textBoxRetailPrice.Text.Trim()))
            {
                RetailPrice = decimal.Parse(this.textBoxRetailPrice.Text.Trim());
            }
            decimal LowPrice = 0;
            if (ClassData.IsValidNumber(this.textBoxLowPrice.Text.Trim()))
            {
                LowPrice = decimal.Parse(this.textBoxLowPrice.Text.Trim());
            }

            string IsValidIntegral = "";
            decimal IntegralPrice = 0;
            if (this.groupBoxMemberPriceInfo.Visible)
            {
                if (this.radioButtonIntegral.Checked)//计算积分
                {
                    // "是" and "否" are the same flag values the constructor's IsIntegral is
                    // compared against on activation.
                    IsValidIntegral = "是";
                    IntegralPrice = decimal.Parse(this.textBoxIntegralPrice.Text.Trim());
                }
                else//不计积分
                {
                    IsValidIntegral = "否";
                    // When points do not apply, the integral price is still saved if the box holds
                    // a valid number, and 0 otherwise.
                    if (ClassData.IsValidNumber(this.textBoxIntegralPrice.Text.Trim()))
                    {
                        IntegralPrice = decimal.Parse(this.textBoxIntegralPrice.Text.Trim());
                    }
                    else
                    {
                        IntegralPrice = 0;
                    }
                }
            }
            else
            {
                // With the member function off, the item is always saved as not earning points and
                // with an integral price of 0.
                IsValidIntegral = "否";
                IntegralPrice = 0;
            }

            Result = FormMain.MerchandiseInfo.UpdateMerchandisePriceInfo(this.MerchandiseID, RetailPrice, LowPrice, IsValidIntegral, IntegralPrice, ref ErrorMessage);

            return Result;
        }
        #endregion

        #region 保存商品会员价格
        /// <summary>
        /// 保存商品会员价格
        /// </summary>
        private bool SaveMerchandiseMemberSellPriceInfo(ref string ErrorMessage)
        {
            bool Result = true;

            // Result only turns false when MemberPrice.Update fails; an empty grid saves nothing
            // and returns true.
            for (int i = 0; i < this.dataGridViewList.Rows.Count; i++)
            {
                string tempLevelName = this.dataGridViewList[0, i].Value.ToString();
                decimal tempLevelPrice = decimal.Parse(this.dataGridViewList[1, i].Value.ToString());
                if (!FormMain.MemberPrice.Update(this.MerchandiseID, this.MerchandiseName, this.MemberPriceListDS, ref ErrorMessage))
                {
                    Result = false;
                }
            }

            return Result;
        }
        #endregion

        /// <summary>
        /// 修改会员价
        /// </summary>
        private void dataGridViewList_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // checkData runs before the dialog opens, so invalid price text shows a message and no
            // dialog; e.RowIndex >= 0 ignores double-clicks on the column header.
            if (e.RowIndex >= 0 && this.checkData() && this.dataGridViewList.Rows.Count > 0 && this.dataGridViewList.CurrentRow != null)
            {
                // Empty or invalid retail and lowest prices are passed to the member-price dialog
                // as 0.
                decimal RetailPrice = 0;
                if (ClassData.IsValidNumber(this.textBoxRetailPrice.Text.Trim()))
                {
                    RetailPrice = decimal.Parse(this.textBoxRetailPrice.Text.Trim());
                }
                decimal MinPrice = 0;
                if (ClassData.IsValidNumber(this.textBoxLowPrice.Text.Trim()))
                {
                    MinPrice = decimal.Parse(this.textBoxLowPrice.Text.Trim());
                }

                string MemberLevel = "";
                decimal LevelPrice = 0;
                MemberLevel = this.dataGridViewList[0, this.dataGridViewList.CurrentRow.Index].Value.ToString();
                // The price cell holds the decimal written by SetMerchandiseMemberPriceInfo or
                // setLevelPrice; it is read back from its string form.
                LevelPrice = decimal.Parse(this.dataGridViewList[1, this.dataGridViewList.CurrentRow.Index].Value.ToString());

                FormMerchandiseSetMemberPrice setPriceForm = new FormMerchandiseSetMemberPrice(this, MerchandiseID, MerchandiseName, RetailPrice, MinPrice, MemberLevel, LevelPrice);
                setPriceForm.ShowDialog();
            }
        }
        #region 设置会员价
        /// <summary>
        /// 设置指定会员等级的会员价
        /// </summary>
        public void setLevelPrice(string MemberLevel, decimal LevelPrice)
        {
            for (int j = 0; j < this.MemberPriceListDS.Tables[0].Rows.Count; j++)
            {
                // The level name is compared exactly, so case matters here, unlike GetMemberPrice;
                // if no row matches, nothing changes and the grid is not resized.
                if (this.MemberPriceListDS.Tables[0].Rows[j]["会员等级"].ToString().Equals(MemberLevel))
                {
                    // Writing into the bound DataSet row updates the grid through data binding;
                    // SaveMerchandiseMemberSellPriceInfo later saves this DataSet.
                    this.MemberPriceListDS.Tables[0].Rows[j]["会员价"] = LevelPrice;

                    Layoutting = true;
                    ClassInterface.ResizeDataGridView(ref this.dataGridViewList);
                    Layoutting = false;
                    return;
                }
            }
        }
        #endregion

        /// <summary>
        /// 取消
        /// </summary>
        private void BTCancle_Click(object sender, EventArgs e)
        {
            // -1 is the value the parent receives when the dialog is cancelled; the button's
            // Cancel DialogResult is what actually closes the dialog.
            this.ParentWindow.UserSetSellPrice = -1;
        }

        private void FormMerchandiseSetSellPrice_KeyDown(object sender, KeyEventArgs e)
        {
        }

        private void dataGridViewList_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter on a row does the same as a double-click: validate the prices, then open the
            // member-price dialog for the current row.
            if (e.KeyCode == Keys.Enter && this.checkData() && this.dataGridViewList.Rows.Count > 0 && this.dataGridViewList.CurrentRow != null)
            {
                decimal RetailPrice = 0;
                if (ClassData.IsValidNumber(this.textBoxRetailPrice.Text.Trim()))
                {
                    RetailPrice = decimal.Parse(this.textBoxRetailPrice.Text.Trim());
                }
                decimal MinPrice = 0;
                if (ClassData.IsValidNumber(this.textBoxLowPrice.Text.Trim()))
                {
                    MinPrice = decimal.Parse(this.textBoxLowPrice.Text.Trim());
                }

                string MemberLevel = "";
                decimal LevelPrice = 0;
                MemberLevel = this.dataGridViewList[0, this.dataGridViewList.CurrentRow.Index].Value.ToString();
                LevelPrice = decimal.Parse(this.dataGridViewList[1, this.dataGridViewList.CurrentRow.Index].Value.ToString());

                FormMerchandiseSetMemberPrice setPriceForm = new FormMerchandiseSetMemberPrice(this, MerchandiseID, MerchandiseName, RetailPrice, MinPrice, MemberLevel, LevelPrice);
                setPriceForm.ShowDialog();
            }
        }

        #region 获取下一个会员等级信息
        /// <summary>
        /// 获取下一个会员等级信息
        /// </summary>
        public void getNextLevelInfo(ref string MemberLevel, ref decimal LevelPrice)
        {
            // Moves only when a row exists below the current one; on the last row, or with no
            // current row, MemberLevel and LevelPrice keep the values passed in.
            if (this.dataGridViewList.CurrentRow != null && this.dataGridViewList.Rows.Count - 1 > this.dataGridViewList.CurrentRow.Index)
            {
                // The column stays the same and only the row index goes up by one, so the grid
                // selection follows the step as well.
                this.dataGridViewList.CurrentCell = this.dataGridViewList[this.dataGridViewList.CurrentCell.ColumnIndex, this.dataGridViewList.CurrentCell.RowIndex + 1];

                MemberLevel = this.dataGridViewList[0, this.dataGridViewList.CurrentRow.Index].Value.ToString();
                LevelPrice = decimal.Parse(this.dataGridViewList[1, this.dataGridViewList.CurrentRow.Index].Value.ToString());
            }
        }
        #endregion

        private void textBoxRetailPrice_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter moves through the fields in order: retail price, lowest price, then the
            // checked points option or, when the member panel is hidden, the save button.
            if (e.KeyCode == Keys.Enter)
            {
                this.textBoxLowPrice.Focus();
            }
        }

        private void textBoxLowPrice_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                // Focus goes to whichever radio button is checked, so Enter continues from the
                // option that is currently selected.
                if (this.groupBoxMemberPriceInfo.Visible)
                {
                    if (this.radioButtonIntegral.Checked)
                    {
                        this.radioButtonIntegral.Focus();
                    }
                    else
                    {
                        this.radioButtonNoIntegral.Focus();
                    }
                }
                else
                {
                    this.BTSave.Focus();
                }
            }
        }

        private void radioButtonIntegral_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                // After the points option, Enter goes to the integral price box, whose own Enter
                // handler moves on with a Tab.
                this.textBoxIntegralPrice.Focus();
            }
        }

        private void textBoxIntegralPrice_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                // SendKeys sends a Tab so focus moves to the next control in tab order.
                SendKeys.Send("{TAB}");
            }
        }

        private void radioButtonNoIntegral_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                SendKeys.Send("{TAB}");
            }
        }

        /// <summary>
        /// 调整窗体的时候会发生dataGridView的列宽改变事件，造成自动调整列宽和调整窗体死循环
        /// </summary>
        private void dataGridViewList_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            // Only width changes made by the user start a resize; changes made while Layoutting is
            // set come from ResizeDataGridView itself and are ignored, which stops the resize from
            // feeding back into this handler.
            if (!this.Layoutting)
            {
                Layoutting = true;
                ClassInterface.ResizeDataGridView(ref this.dataGridViewList);
                Layoutting = false;
            }
        }

        /// <summary>
        /// 窗体发生缩放时发生此事件，列宽在此自动调整
        /// </summary>
        private void dataGridViewList_Resize(object sender, EventArgs e)
        {
            // The flag is set here without checking it first, because a resize of the grid itself
            // should always refit the columns.
            Layoutting = true;
            ClassInterface.ResizeDataGridView(ref this.dataGridViewList);
            Layoutting = false;
        }

        private void textBoxIntegralPrice_Leave(object sender, EventArgs e)
        {
            string tempIntegralPrice = this.textBoxIntegralPrice.Text.Trim();

            // Valid text is rewritten in the usual six-decimal form, e.g. "3.5" becomes "3.50";
            // invalid text is left as typed so checkData can report it on save.
            if (ClassData.IsValidNumber(tempIntegralPrice))
            {
                this.textBoxIntegralPrice.Text = decimal.Parse(tempIntegralPrice).ToString("0.00####");
            }
        }

    }
}
