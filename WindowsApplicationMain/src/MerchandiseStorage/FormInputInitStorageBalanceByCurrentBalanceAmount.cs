/*
 * A dialog that sets one merchandise item's initial stock quantity in a warehouse from a counted
 * current quantity. On first activation it fills the read-only fields and loads the book balance
 * and the existing initial amount. When opened from the POS parent, locally recorded sales are
 * subtracted from the book balance. The user types a cost price and the counted quantity, and the
 * new initial amount is derived as current − book balance + old initial amount. Save writes that
 * into the init-balance detail row, runs the accounting step and refreshes whichever parent window
 * was supplied.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ClassLibraryCommon;
using ClassLibraryOperation.MerchandiseStorage;

namespace WindowsApplicationMain.MerchandiseStorage
{
    /// <summary>
    /// Modal entry form for a single row of the initial storage balance; the caller passes the row
    /// index and item details, and all loading is deferred to Activated.
    /// </summary>
    public class FormInputInitStorageBalanceByCurrentBalanceAmount : System.Windows.Forms.Form
    {
        /// <summary>
        /// Save uses this parent when it is non-null and otherwise dereferences ParentWindowPOS, so
        /// a caller must supply at least one of the two.
        /// </summary>
        private FormInputInitStorageBalanceByCurrentBalance ParentWindow;
        private FormInputInitStorageBalanceByCurrentBalancePOS ParentWindowPOS;
        /// <summary>
        /// Index into FormMain.InitStorageBalance.InitStorageBalanceDetail; Save casts that entry
        /// to ClassInitStorageBalanceDetail.
        /// </summary>
        private int operatingInitStorageBalanceRow = -1;
        /// <summary>
        /// A zero price from the caller is treated as "not given" and replaced by the item's
        /// reference cost on first activation.
        /// </summary>
        private decimal operatingPrice = 0;
        private decimal operatingAmount = 0;
        private string operatingWarehouseName = "";
        private DateTime operatingInitDate = DateTime.Now;
        private String operatingMerchandiseName = "";
        private string operatingMerchandiseID = "";
        private string operatingMerchandiseUnit = "";
        /// <summary>
        /// Set by the TextChanged handlers, which also fire on programmatic assignments. Cleared at
        /// the end of first activation and after a successful OK; read by FormClosing to decide
        /// whether to prompt.
        /// </summary>
        private bool DataModified = false;
        /// <summary>
        /// Activated fires every time the form regains focus, for example after a message box
        /// closes, so this flag limits the data load to the first activation.
        /// </summary>
        private bool FirstActived = true;
        private System.ComponentModel.IContainer components;
        private Label label7;
        private TextBox textBoxPrice;
        private TextBox textBoxWarehouse;
        private Label label4;
        private TextBox textBoxUnit;
        private Label label3;
        private Button buttonCancel;
        private Button buttonOK;
        private TextBox textBoxNewInitAmount;
        private Label label2;
        private TextBox textBoxMerchandiseName;
        private Label label1;
        private TextBox textBoxAccountBalance;
        private Label label5;
        private TextBox textBoxCurrentAmount;
        private Label label6;
        private TextBox textBoxOldInitAmount;
        private Label label8;

        /// <summary>
        /// Only stores the arguments; the text boxes are filled later in the Activated handler.
        /// </summary>
        public FormInputInitStorageBalanceByCurrentBalanceAmount(FormInputInitStorageBalanceByCurrentBalance parentWindow, FormInputInitStorageBalanceByCurrentBalancePOS parentWindowPOS, int initStorageBalanceRow, string warehouseName, DateTime initDate, string merchandiseID, string merchandiseName, string merchandiseUnit, decimal price, decimal amount)
        {
            InitializeComponent();
            ParentWindow = parentWindow;
            ParentWindowPOS = parentWindowPOS;
            operatingInitStorageBalanceRow = initStorageBalanceRow;
            operatingWarehouseName = warehouseName;
            operatingInitDate = initDate;
            operatingMerchandiseName = merchandiseName;
            operatingMerchandiseID = merchandiseID;
            operatingMerchandiseUnit = merchandiseUnit;
            operatingPrice = price;
            operatingAmount = amount;
        }

        private void FormInputInitStorageBalanceByCurrentBalanceAmount_Load(object sender, EventArgs e)
        {
            // KeyPreview lets the form's KeyDown handler see keys before the focused control.
            ClassInterface.SetImeToHangul(Controls);
            KeyPreview = true;
            this.Refresh();
        }

        /// <summary>
        /// Order matters here. GetCurrentAccountBalance runs first, then GetLastInitAmount
        /// overwrites textBoxNewInitAmount with the old initial amount, replacing any value set
        /// from operatingAmount. Copying the book balance into the current amount makes the default
        /// derivation current − balance + old equal the old amount.
        /// </summary>
        private void FormInputInitStorageBalanceByCurrentBalanceAmount_Activated(object sender, EventArgs e)
        {
            if (FirstActived)
            {
                FirstActived = false;
                textBoxWarehouse.Text = operatingWarehouseName;
                textBoxMerchandiseName.Text = FormMain.MerchandiseInfo.GetMerchandiseShowName(operatingMerchandiseID);
                textBoxUnit.Text = operatingMerchandiseUnit;
                this.Refresh();
                // "0.00####" keeps at least two and at most six decimals: 12.5 shows as "12.50"
                // and 1.2345678 shows as "1.234568".
                if (operatingPrice != 0)
                    textBoxPrice.Text = operatingPrice.ToString("0.00####");
                else
                {
                    decimal refcost = FormMain.MerchandiseInfo.GetRefCost(operatingMerchandiseID);
                    textBoxPrice.Text = refcost.ToString("0.00####");
                }
                if (operatingAmount != 0)
                    textBoxNewInitAmount.Text = operatingAmount.ToString("0.######");
                GetCurrentAccountBalance();
                GetLastInitAmount();
                textBoxCurrentAmount.Text = textBoxAccountBalance.Text;
                textBoxPrice.Focus();
                // The assignments above raised TextChanged, so the flag is reset here so that the
                // untouched form does not count as modified.
                DataModified = false;
            }
        }

        /// <summary>
        /// Reads the item's existing initial amount into the read-only "old" box and seeds the
        /// "new" box with it. On failure it reports the error and closes the dialog.
        /// </summary>
        private void GetLastInitAmount()
        {
            decimal amount = 0;
            string ErrorMessage = "";
            ClassLibraryCommon.ClassWaitMessage FormWait = new ClassLibraryCommon.ClassWaitMessage("正在检查当前的初始化信息，请稍候......");
            FormWait.Show();
            if (FormMain.MerchandiseStorage.GetMerchandiseInitAmount(operatingWarehouseName, operatingMerchandiseID, ref amount, ref ErrorMessage))
            {
                textBoxOldInitAmount.Text = amount.ToString("0.######");
                // Until the user changes the current quantity, the new initial amount equals the
                // old one.
                textBoxNewInitAmount.Text = textBoxOldInitAmount.Text;  //记录原始初始数量 和新初始数量
                FormWait.Hide();
            }
            else
            {
                FormWait.Hide();
                MessageBox.Show(this, ErrorMessage, "检查该商品当前库存数量失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                this.Close();
            }
        }

        /// <summary>
        /// Loads the book quantity for the warehouse and item. The second value returned by
        /// GetMerchandiseStorageBalance is not used here. For POS, local sales are deducted, e.g.
        /// book 50 and local sales 8 show 42.
        /// </summary>
        private void GetCurrentAccountBalance()
        {
            decimal tmpA = 0;
            decimal tmpP = 0;
            string ErrorMessage = "";
            ClassLibraryCommon.ClassWaitMessage FormWait = new ClassLibraryCommon.ClassWaitMessage("正在检查当前的账目信息，请稍候......");
            FormWait.Show();
            if (FormMain.MerchandiseStorage.GetMerchandiseStorageBalance(operatingWarehouseName, operatingMerchandiseID, ref tmpA, ref tmpP, ref ErrorMessage))
            {
                decimal sellamount = 0;
                if (ParentWindowPOS!=null)
                {
                    sellamount = ParentWindowPOS.GetLocalSellAmount(operatingWarehouseName, operatingMerchandiseID, ref ErrorMessage);
                    // GetLocalSellAmount reports failure through a non-empty ErrorMessage rather
                    // than a return flag.
                    if (ErrorMessage != "")
                    {
                        System.Windows.Forms.MessageBox.Show(this, ErrorMessage, "获得本地销售数据失败", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                        this.Close();
                    }
                }

                // sellamount stays 0 when there is no POS parent, leaving the book quantity
                // unchanged.
                tmpA = tmpA - sellamount;
                textBoxAccountBalance.Text = tmpA.ToString("0.######");
                textBoxCurrentAmount.Text = textBoxAccountBalance.Text;
                FormWait.Hide();
            }
            else
            {
                FormWait.Hide();
                MessageBox.Show(this, ErrorMessage, "检查该商品当前库存数量失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                this.Close();
            }
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Shared by textBoxPrice, textBoxCurrentAmount and textBoxNewInitAmount; any edit marks
        /// the form dirty.
        /// </summary>
        private void textBoxPrice_TextChanged(object sender, EventArgs e)
        {
            DataModified = true;
        }

        private void textBoxCurrentAmount_TextChanged(object sender, EventArgs e)
        {
            DataModified = true;
        }

        private void textBoxAmount_TextChanged(object sender, EventArgs e)
        {
            DataModified = true;
        }

        /// <summary>
        /// DataModified is cleared before Close so that FormClosing does not ask to save again.
        /// </summary>
        private void buttonOK_Click(object sender, EventArgs e)
        {
            string ErrorMessage = "";
            if (Save(ref ErrorMessage))
            {
                DataModified = false;
                this.Close();
            }
            else
                MessageBox.Show(this, ErrorMessage, "保存商品库存初始化信息失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        /// <summary>
        /// Checks that the price and the current quantity are non-empty and valid numbers,
        /// appending a message to ErrorMessage on each failure. Then it adds or updates the detail
        /// row and runs accounting. It returns true only when both succeed and the parent has been
        /// refreshed.
        /// </summary>
        private bool Save(ref string ErrorMessage)
        {
            bool bRet = false;
            string tmpPrice = textBoxPrice.Text.Trim();
            if (tmpPrice != "")
            {
                if (ClassData.IsValidNumber(tmpPrice))
                {
                    string tmpCurrentAmount = textBoxCurrentAmount.Text.Trim();
                    if (tmpCurrentAmount != "")
                    {
                        if (ClassData.IsValidNumber(tmpCurrentAmount))
                        {
                            decimal merchandisePrice = decimal.Parse(tmpPrice);
                            decimal oldInitAmount = decimal.Parse(textBoxOldInitAmount.Text);
                            decimal currentamount = decimal.Parse(tmpCurrentAmount);
                            decimal balanceamount = decimal.Parse(textBoxAccountBalance.Text);
                            // Shifts the initial amount by the gap between count and book: current
                            // 30, book 42 and old init 20 give 30 − 42 + 20 = 8.
                            decimal inventoryamount = currentamount - balanceamount + oldInitAmount;
                            ClassInitStorageBalanceDetail CardDetail = (ClassInitStorageBalanceDetail)FormMain.InitStorageBalance.InitStorageBalanceDetail[operatingInitStorageBalanceRow];
                            // An item not yet in the detail list is added; otherwise the existing
                            // entry is updated.
                            if (!CardDetail.MerchandiseInDetailList(operatingMerchandiseID))
                            {
                                if (CardDetail.Add(operatingMerchandiseID, operatingMerchandiseName, operatingMerchandiseUnit, merchandisePrice, inventoryamount, ref ErrorMessage))
                                {
                                    // bAccountting becomes true only when the accounting call
                                    // fails; that skips the parent refresh and leaves bRet false.
                                    bool bAccountting = false;
                                    // For a newly added row, accounting runs only when the amount
                                    // actually differs from the old initial amount.
                                    if (oldInitAmount != inventoryamount)
                                    {
                                        // On success the storage list is flagged as not loaded.
                                        if (InitStorageBalanceDetailAccountting(operatingWarehouseName, operatingInitDate, operatingMerchandiseID, operatingMerchandiseName, merchandisePrice, inventoryamount, ref ErrorMessage))
                                            FormMain.MerchandiseStorage.MerchandiseStorageListLoaded = false;
                                        else
                                            bAccountting = true;
                                    }
                                    if (!bAccountting)
                                    {
                                        // The add path passes the ID and the counted current
                                        // amount to the parent's AddDS and selects the row by ID.
                                        if (ParentWindow != null)
                                        {
                                            ParentWindow.AllDataSaved = false;
                                            ParentWindow.AddDS(operatingMerchandiseID, currentamount);
                                            ParentWindow.SelectRow(operatingMerchandiseID);
                                        }
                                        else
                                        {
                                            ParentWindowPOS.AddDS(operatingMerchandiseID, currentamount);
                                            ParentWindowPOS.SelectRow(operatingMerchandiseID);
                                        }
                                        bRet = true;
                                    }
                                }
                                else
                                    ErrorMessage += "错误代码："+"0603292300"+"。新增商品库存初始化表详细信息失败。\n";
                            }
                            else if (CardDetail.Update(operatingMerchandiseID, operatingMerchandiseName, operatingMerchandiseUnit, merchandisePrice, inventoryamount, ref ErrorMessage))
                            {
                                // For an existing row, accounting always runs, even when the
                                // amount is unchanged.
                                bool bAccountting = false;
                                if (InitStorageBalanceDetailAccountting(operatingWarehouseName, operatingInitDate, operatingMerchandiseID, operatingMerchandiseName, merchandisePrice, inventoryamount, ref ErrorMessage))
                                    FormMain.MerchandiseStorage.MerchandiseStorageListLoaded = false;
                                else
                                    bAccountting = true;
                                if (!bAccountting)
                                {
                                    // The update path passes price, new initial amount and current
                                    // amount; the POS UpdateDS takes no ID, and both parents
                                    // select the row by name here.
                                    if (ParentWindow != null)
                                    {
                                        ParentWindow.UpdateDS(operatingMerchandiseID, operatingMerchandiseName, merchandisePrice, inventoryamount, currentamount);
                                        ParentWindow.SelectRow(operatingMerchandiseName);
                                    }
                                    else
                                    {
                                        ParentWindowPOS.UpdateDS(operatingMerchandiseName, merchandisePrice, inventoryamount, currentamount);
                                        ParentWindowPOS.SelectRow(operatingMerchandiseName);
                                    }
                                    bRet = true;
                                }

                            }
                            else
                                ErrorMessage += "错误代码："+"0603292300"+"。新增商品库存初始化表详细信息失败。\n";
                        }
                        else
                        {
                            // The validation messages state the accepted format: up to 14 digits,
                            // excluding sign and point, with at most 6 after the point.
                            ErrorMessage += "库存数量必须是不大于"+"14"+"位的数字（不含正负号和小数点，小数点后最多支持"+"6"+"位），请重新输入。";
                            textBoxPrice.SelectAll();
                            textBoxPrice.Focus();
                        }
                    }
                    else
                    {
                        ErrorMessage += "库存数量不能为空，请输入库存数量。";
                        textBoxPrice.SelectAll();
                        textBoxPrice.Focus();
                    }
                }
                else
                {
                    ErrorMessage += "成本单价必须是不大于"+"14"+"位的数字（不含正负号和小数点，小数点后最多支持"+"6"+"位），请重新输入。";
                    textBoxPrice.SelectAll();
                    textBoxPrice.Focus();
                }
            }
            else
            {
                ErrorMessage += "成本单价不能为空，请输入成本单价。";
                textBoxPrice.SelectAll();
                textBoxPrice.Focus();
            }
            return bRet;
        }

        /// <summary>
        /// Attached to the form's KeyDown; with KeyPreview on it receives keys first but takes no
        /// action.
        /// </summary>
        private void FormInputInitStorageBalanceByCurrentBalanceAmount_KeyDown(object sender, KeyEventArgs e)
        {
        }

        /// <summary>
        /// Prompts only when DataModified is set. Yes saves and keeps the form open if saving
        /// fails; No closes without saving; Cancel keeps the form open.
        /// </summary>
        private void FormInputInitStorageBalanceByCurrentBalanceAmount_FormClosing(object sender, FormClosingEventArgs e)
        {
            string ErrorMessage = "";
            if (DataModified)
            {
                DialogResult result = MessageBox.Show(this, "您输入的数据尚未保存，您是否需要保存？", "是否保存修改", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                switch (result)
                {
                    case DialogResult.Yes:
                        if (!Save(ref ErrorMessage))
                        {
                            MessageBox.Show(this, ErrorMessage, "保存失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            e.Cancel = true;
                        }
                        break;
                    case DialogResult.Cancel:
                        e.Cancel = true;
                        break;
                }
            }
        }

        /// <summary>
        /// Selecting all on entry lets a typed count replace the prefilled book quantity.
        /// </summary>
        private void textBoxCurrentAmount_Enter(object sender, EventArgs e)
        {
            textBoxCurrentAmount.SelectAll();
        }

        /// <summary>
        /// Recomputes the read-only new initial amount whenever focus leaves the count box, using
        /// the same current − balance + old formula as Save. An empty price is written back as
        /// "0.00" and an empty balance as "0" before parsing.
        /// </summary>
        private void textBoxCurrentAmount_Leave(object sender, EventArgs e)
        {
            string tmpCurrentAmount = textBoxCurrentAmount.Text.Trim();
            string pricestr = textBoxPrice.Text.Trim();
            string balancestr = textBoxAccountBalance.Text.Trim();
            string oldAmountstr = textBoxOldInitAmount.Text.Trim();
            if(ClassData.IsValidNumber(tmpCurrentAmount))
            {
                if (pricestr == "")
                {
                    textBoxPrice.Text = "0.00";
                    pricestr = "0.00";
                }
                if(ClassData.IsValidNumber(pricestr))
                {
                    decimal priceNumber = decimal.Parse(pricestr);
                    decimal oldAmount = decimal.Parse(oldAmountstr);
                    decimal currentAmount = decimal.Parse(tmpCurrentAmount);
                    if (balancestr == "")
                    {
                        textBoxAccountBalance.Text="0";
                        balancestr="0";
                    }
                    decimal balanceAmount = decimal.Parse(balancestr);
                    decimal newAmount =currentAmount - balanceAmount + oldAmount;
                    textBoxNewInitAmount.Text = newAmount.ToString("0.######");
                }
                else
                {
                    System.Windows.Forms.MessageBox.Show(this, "成本单价必须为不大于"+"14"+"位的数字（不含正负号和小数点，小数点后最多支持"+"6"+"位）。", "成本单价无效", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                    textBoxPrice.SelectAll();
                    textBoxPrice.Focus();
                }
            }
            else
            {
                // An invalid count shows a message and returns focus to the count box.
                System.Windows.Forms.MessageBox.Show(this, "当前数量必须为不大于"+"14"+"位的数字（不含正负号和小数点，小数点后最多支持"+"6"+"位）。", "当前数量无效", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                textBoxCurrentAmount.SelectAll();
                textBoxCurrentAmount.Focus();
            }
        }

        /// <summary>
        /// Return moves focus from price to count and then to OK, so the count box's Leave handler
        /// recomputes the new amount before OK is pressed.
        /// </summary>
        private void textBoxPrice_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                textBoxCurrentAmount.Focus();
            }
        }

        private void textBoxCurrentAmount_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                buttonOK.Focus();
            }
        }


  /// <summary>
  /// Thin wrapper that forwards to FormMain.InitStorageBalance.InitStorageBalanceDetailAccountting
  /// and returns its result.
  /// </summary>
  private bool InitStorageBalanceDetailAccountting(string WarehouseName, DateTime InitDate, string merchandiseID, string MerchandiseName, decimal Price, decimal Amount, ref string ErrorMessage)
  {
   return FormMain.InitStorageBalance.InitStorageBalanceDetailAccountting(WarehouseName, InitDate, merchandiseID, MerchandiseName, Price, Amount, ref ErrorMessage);          }

  /// <summary>
  /// Standard disposal of the designer component container before the base form's disposal.
  /// </summary>
  protected override void Dispose(bool disposing)
  {
   if (disposing && (components != null))
   {
    components.Dispose();
    }
   base.Dispose(disposing);
   }

  /// <summary>
  /// Designer layout. The new-initial-amount box is read-only and changes only through code.
  /// CancelButton maps Esc to buttonCancel, and with ControlBox off there is no title-bar close
  /// button.
  /// </summary>
  private void InitializeComponent()
  {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormInputInitStorageBalanceByCurrentBalanceAmount));
            this.label7 = new System.Windows.Forms.Label();
            this.textBoxPrice = new System.Windows.Forms.TextBox();
            this.textBoxWarehouse = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.textBoxUnit = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonOK = new System.Windows.Forms.Button();
            this.textBoxNewInitAmount = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.textBoxMerchandiseName = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.textBoxAccountBalance = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.textBoxCurrentAmount = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.textBoxOldInitAmount = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(18, 165);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(53, 12);
            this.label7.TabIndex = 531;
            this.label7.Text = "成本单价";
            // 
            // textBoxPrice
            // 
            this.textBoxPrice.Location = new System.Drawing.Point(89, 161);
            this.textBoxPrice.Name = "textBoxPrice";
            this.textBoxPrice.Size = new System.Drawing.Size(212, 21);
            this.textBoxPrice.TabIndex = 9;
            this.textBoxPrice.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.textBoxPrice.TextChanged += new System.EventHandler(this.textBoxPrice_TextChanged);
            this.textBoxPrice.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxPrice_KeyDown);
            // 
            // textBoxWarehouse
            // 
            this.textBoxWarehouse.Location = new System.Drawing.Point(89, 8);
            this.textBoxWarehouse.Name = "textBoxWarehouse";
            this.textBoxWarehouse.ReadOnly = true;
            this.textBoxWarehouse.Size = new System.Drawing.Size(212, 21);
            this.textBoxWarehouse.TabIndex = 1;
            this.textBoxWarehouse.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(15, 12);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(59, 12);
            this.label4.TabIndex = 530;
            this.label4.Text = "店铺/仓库";
            // 
            // textBoxUnit
            // 
            this.textBoxUnit.Location = new System.Drawing.Point(89, 86);
            this.textBoxUnit.Name = "textBoxUnit";
            this.textBoxUnit.ReadOnly = true;
            this.textBoxUnit.Size = new System.Drawing.Size(212, 21);
            this.textBoxUnit.TabIndex = 5;
            this.textBoxUnit.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(18, 90);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(53, 12);
            this.label3.TabIndex = 529;
            this.label3.Text = "计量单位";
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(175, 238);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 19;
            this.buttonCancel.Text = "取消";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // buttonOK
            // 
            this.buttonOK.Location = new System.Drawing.Point(61, 238);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.TabIndex = 15;
            this.buttonOK.Text = "确定";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // textBoxNewInitAmount
            // 
            this.textBoxNewInitAmount.Location = new System.Drawing.Point(89, 211);
            this.textBoxNewInitAmount.Name = "textBoxNewInitAmount";
            this.textBoxNewInitAmount.ReadOnly = true;
            this.textBoxNewInitAmount.Size = new System.Drawing.Size(212, 21);
            this.textBoxNewInitAmount.TabIndex = 13;
            this.textBoxNewInitAmount.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.textBoxNewInitAmount.TextChanged += new System.EventHandler(this.textBoxAmount_TextChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(6, 215);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(77, 12);
            this.label2.TabIndex = 528;
            this.label2.Text = "新初始化数量";
            // 
            // textBoxMerchandiseName
            // 
            this.textBoxMerchandiseName.Location = new System.Drawing.Point(89, 33);
            this.textBoxMerchandiseName.Multiline = true;
            this.textBoxMerchandiseName.Name = "textBoxMerchandiseName";
            this.textBoxMerchandiseName.ReadOnly = true;
            this.textBoxMerchandiseName.Size = new System.Drawing.Size(212, 47);
            this.textBoxMerchandiseName.TabIndex = 3;
            this.textBoxMerchandiseName.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(30, 50);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(29, 12);
            this.label1.TabIndex = 527;
            this.label1.Text = "商品";
            // 
            // textBoxAccountBalance
            // 
            this.textBoxAccountBalance.Location = new System.Drawing.Point(89, 136);
            this.textBoxAccountBalance.Name = "textBoxAccountBalance";
            this.textBoxAccountBalance.ReadOnly = true;
            this.textBoxAccountBalance.Size = new System.Drawing.Size(212, 21);
            this.textBoxAccountBalance.TabIndex = 7;
            this.textBoxAccountBalance.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(18, 140);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(53, 12);
            this.label5.TabIndex = 533;
            this.label5.Text = "账面数量";
            // 
            // textBoxCurrentAmount
            // 
            this.textBoxCurrentAmount.Location = new System.Drawing.Point(89, 186);
            this.textBoxCurrentAmount.Name = "textBoxCurrentAmount";
            this.textBoxCurrentAmount.Size = new System.Drawing.Size(212, 21);
            this.textBoxCurrentAmount.TabIndex = 11;
            this.textBoxCurrentAmount.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.textBoxCurrentAmount.Enter += new System.EventHandler(this.textBoxCurrentAmount_Enter);
            this.textBoxCurrentAmount.Leave += new System.EventHandler(this.textBoxCurrentAmount_Leave);
            this.textBoxCurrentAmount.TextChanged += new System.EventHandler(this.textBoxCurrentAmount_TextChanged);
            this.textBoxCurrentAmount.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxCurrentAmount_KeyDown);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(18, 190);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(53, 12);
            this.label6.TabIndex = 535;
            this.label6.Text = "当前数量";
            // 
            // textBoxOldInitAmount
            // 
            this.textBoxOldInitAmount.Location = new System.Drawing.Point(89, 111);
            this.textBoxOldInitAmount.Name = "textBoxOldInitAmount";
            this.textBoxOldInitAmount.ReadOnly = true;
            this.textBoxOldInitAmount.Size = new System.Drawing.Size(212, 21);
            this.textBoxOldInitAmount.TabIndex = 6;
            this.textBoxOldInitAmount.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(6, 115);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(77, 12);
            this.label8.TabIndex = 537;
            this.label8.Text = "原初始化数量";
            // 
            // FormInputInitStorageBalanceByCurrentBalanceAmount
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(310, 271);
            this.ControlBox = false;
            this.Controls.Add(this.textBoxOldInitAmount);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.textBoxCurrentAmount);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.textBoxAccountBalance);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.textBoxPrice);
            this.Controls.Add(this.textBoxWarehouse);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.textBoxUnit);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.textBoxNewInitAmount);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.textBoxMerchandiseName);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormInputInitStorageBalanceByCurrentBalanceAmount";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "商品库存初始化信息";
            this.Activated += new System.EventHandler(this.FormInputInitStorageBalanceByCurrentBalanceAmount_Activated);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormInputInitStorageBalanceByCurrentBalanceAmount_FormClosing);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormInputInitStorageBalanceByCurrentBalanceAmount_KeyDown);
            this.Load += new System.EventHandler(this.FormInputInitStorageBalanceByCurrentBalanceAmount_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

  }
 }
}
