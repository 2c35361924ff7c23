/*
 * Provides a modal dialog for entering or editing one line of a sale or return document. Typed
 * text is resolved to a merchandise through Decode, or picked from a tree. That fills the unit,
 * retail price, default price (a member price when a member level is set), discount and storage
 * balance. Leave handlers on the price and amount boxes validate them and recompute the subtotal
 * through SetMoney. Saving runs CheckData, then adds or updates the line in
 * FormMain.Sell.SellDetail[OperatingSellRow] and tells ParentWindow to refresh its grid, total and
 * selection. Shared state (operatingMerchandiseID, merchandiseNameState, DataModified, validPrice)
 * links the handlers, and data loading waits until the first Activated event.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using ClassLibraryCommon;
using ClassLibraryMonitor;
using WindowsApplicationMain;

namespace WindowsApplicationMain.Sell
{
	/// <summary>
	/// FormInputSellDetail 的摘要说明。
	/// </summary>
	public class FormInputSellDetail : System.Windows.Forms.Form
	{
        
        /// <summary>
        /// Owning list form; after a save this dialog calls its AddDS or UpdateDS, SelectRow and
        /// SetMoneyText, and sets its DataModified flag.
        /// </summary>
        private WindowsApplicationMain.Sell.FormInputSell ParentWindow;
        /// <summary>
        /// Set by every TextChanged handler and cleared after a successful save or the initial
        /// fill; while true, FormClosing asks whether to save.
        /// </summary>
        private bool DataModified = false;
        /// <summary>
        /// When true, labels use return wording, amount and subtotal turn red, the minimum price
        /// check is skipped, and SaveSellDetail stores the amount as negative.
        /// </summary>
        private bool ReturnMode = false;
        /// <summary>
        /// Last cursor position in form coordinates, written by the buttons' MouseMove handlers and
        /// read by their MouseHover handlers to place labelKeyTip.
        /// </summary>
        private int MouseX;
        private int MouseY;

        public string ChoosedShortName = "";
        /// <summary>
        /// Activated fires every time the form regains focus, including after a message box or the
        /// tree picker closes, so this flag limits the data load to the first activation.
        /// </summary>
        private bool FirstActive = true;

        private System.Windows.Forms.TextBox textBoxUnit;
        private System.Windows.Forms.TextBox textBoxMoney;
        private System.Windows.Forms.TextBox textBoxAmount;
        private System.Windows.Forms.TextBox textBoxPrice;
        private System.Windows.Forms.TextBox textBoxShortName;
        private System.Windows.Forms.TextBox textBoxNumber;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Button buttonSaveClose;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Button buttonSaveNew;
        private System.Windows.Forms.Button buttonSelectMerchandise;
        private System.Windows.Forms.Label labelMoney;
        private System.Windows.Forms.Label labelAmount;
        private System.Windows.Forms.Label labelPrice;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.RichTextBox richTextBoxMemo;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox textBoxStorageBalance;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox textBoxRetailPrice;
        private System.Windows.Forms.Label labelRetailPrice;
        private System.Windows.Forms.TextBox textBoxDiscount;
        private System.Windows.Forms.Label labelDiscount;
        private System.Windows.Forms.Label labelDC;
        private System.Windows.Forms.Label labelKeyTip;

        /// <summary>
        /// Warehouse whose balance GetBalance reports; an empty name makes it sum all warehouses
        /// and the label shows " [总库存]".
        /// </summary>
        private string WarehouseName = "";

        /// <summary>
        /// Index into FormMain.Sell.SellDetail of the document being edited; every lookup of
        /// OperatingSellDetail uses it.
        /// </summary>
        private string OperatingSellID = "";
        private int OperatingSellRow = -1;
        /// <summary>
        /// A value of 0 or more means an existing line is being edited; -1 means a new line is
        /// being added, and only then is buttonSaveNew enabled.
        /// </summary>
        private int OperatingNumber = -1;
        /// <summary>
        /// Row index inside SellDetailListDS.Tables[0] of the line being edited; SetDetailInfo
        /// reads only this row.
        /// </summary>
        private int OperatingNumberRow = -1;
        /// <summary>
        /// Internal code of the merchandise currently chosen, set by SetDetailInfo, Decode or the
        /// tree picker; CheckPrice, the storage lookup and Add/Update all read it.
        /// </summary>
        private string operatingMerchandiseID = "";

        /// <summary>
        /// Checked in textBoxShortName_Leave before Decode runs; it starts as true.
        /// </summary>
        private bool AllowDecode = true;

        /// <summary>
        /// Category code of the last merchandise picked in the tree, passed back to the tree picker
        /// so it opens on that category next time.
        /// </summary>
        private string DefaultCategory = "";
        /// <summary>
        /// When non-empty, a newly chosen merchandise gets its member price for this level as the
        /// default price instead of the retail price.
        /// </summary>
        private string MemberLevel = "";
        private string CustomLevel = "";

        
        /// <summary>
        /// Takes one of three values: "空" at start, "尚未检查" after any edit of the name box, and "有效"
        /// once the name resolves to a merchandise. CheckData accepts only "有效".
        /// </summary>
        private string merchandiseNameState = "空";
        /// <summary>
        /// Filled by GetMerchandiseStorageBalanceList for the current merchandise and read by
        /// GetBalance through its "仓库" and "数量余额" columns.
        /// </summary>
        private System.Data.DataSet MerchandiseStorageDS = new System.Data.DataSet();

        /// <summary>
        /// Result of the last minimum price check in textBoxPrice_Leave; while false and data is
        /// modified, FormClosing cancels the close without asking.
        /// </summary>
        private bool validPrice = true;

        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Only stores its arguments; nothing is loaded here, because the data load waits for the
        /// first Activated event.
        /// </summary>
        public FormInputSellDetail(FormInputSell ISW, string warehouseName, string SellID, int SellRow, int Number, int NumberRow, bool returnMode, string memberLevel, string customLevel)
        {
            //
            // Windows 窗体设计器支持所必需的
            //
            InitializeComponent();

            ParentWindow = ISW;

            WarehouseName = warehouseName;

            OperatingSellID = SellID;
            OperatingSellRow = SellRow;
            OperatingNumber = Number;
            OperatingNumberRow = NumberRow;

            ReturnMode = returnMode;

            MemberLevel = memberLevel;

            CustomLevel = customLevel;
        }

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

		#region Windows 窗体设计器生成的代码
        /// <summary>
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormInputSellDetail));
            this.textBoxUnit = new System.Windows.Forms.TextBox();
            this.textBoxMoney = new System.Windows.Forms.TextBox();
            this.textBoxAmount = new System.Windows.Forms.TextBox();
            this.textBoxPrice = new System.Windows.Forms.TextBox();
            this.textBoxShortName = new System.Windows.Forms.TextBox();
            this.textBoxNumber = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.buttonSaveClose = new System.Windows.Forms.Button();
            this.label6 = new System.Windows.Forms.Label();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonSaveNew = new System.Windows.Forms.Button();
            this.buttonSelectMerchandise = new System.Windows.Forms.Button();
            this.labelMoney = new System.Windows.Forms.Label();
            this.labelAmount = new System.Windows.Forms.Label();
            this.labelPrice = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.richTextBoxMemo = new System.Windows.Forms.RichTextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.textBoxStorageBalance = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.textBoxRetailPrice = new System.Windows.Forms.TextBox();
            this.labelRetailPrice = new System.Windows.Forms.Label();
            this.textBoxDiscount = new System.Windows.Forms.TextBox();
            this.labelDiscount = new System.Windows.Forms.Label();
            this.labelDC = new System.Windows.Forms.Label();
            this.labelKeyTip = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // textBoxUnit
            // 
            this.textBoxUnit.Location = new System.Drawing.Point(83, 128);
            this.textBoxUnit.Name = "textBoxUnit";
            this.textBoxUnit.ReadOnly = true;
            this.textBoxUnit.Size = new System.Drawing.Size(200, 21);
            this.textBoxUnit.TabIndex = 40;
            this.textBoxUnit.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // textBoxMoney
            // 
            this.textBoxMoney.Location = new System.Drawing.Point(83, 290);
            this.textBoxMoney.Name = "textBoxMoney";
            this.textBoxMoney.ReadOnly = true;
            this.textBoxMoney.Size = new System.Drawing.Size(200, 21);
            this.textBoxMoney.TabIndex = 100;
            this.textBoxMoney.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // textBoxAmount
            // 
            this.textBoxAmount.Location = new System.Drawing.Point(83, 263);
            this.textBoxAmount.Name = "textBoxAmount";
            this.textBoxAmount.Size = new System.Drawing.Size(200, 21);
            this.textBoxAmount.TabIndex = 90;
            this.textBoxAmount.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.textBoxAmount.Enter += new System.EventHandler(this.textBoxAmount_Enter);
            this.textBoxAmount.Leave += new System.EventHandler(this.textBoxAmount_Leave);
            this.textBoxAmount.TextChanged += new System.EventHandler(this.textBoxAmount_TextChanged);
            this.textBoxAmount.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxAmount_KeyDown);
            // 
            // textBoxPrice
            // 
            this.textBoxPrice.Location = new System.Drawing.Point(83, 236);
            this.textBoxPrice.Name = "textBoxPrice";
            this.textBoxPrice.Size = new System.Drawing.Size(200, 21);
            this.textBoxPrice.TabIndex = 70;
            this.textBoxPrice.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.textBoxPrice.Enter += new System.EventHandler(this.textBoxPrice_Enter);
            this.textBoxPrice.Leave += new System.EventHandler(this.textBoxPrice_Leave);
            this.textBoxPrice.TextChanged += new System.EventHandler(this.textBoxPrice_TextChanged);
            this.textBoxPrice.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxPrice_KeyDown);
            // 
            // textBoxShortName
            // 
            this.textBoxShortName.Location = new System.Drawing.Point(83, 32);
            this.textBoxShortName.Multiline = true;
            this.textBoxShortName.Name = "textBoxShortName";
            this.textBoxShortName.Size = new System.Drawing.Size(175, 48);
            this.textBoxShortName.TabIndex = 20;
            this.textBoxShortName.Leave += new System.EventHandler(this.textBoxShortName_Leave);
            this.textBoxShortName.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxShortName_KeyPress);
            this.textBoxShortName.TextChanged += new System.EventHandler(this.textBoxShortName_TextChanged);
            // 
            // textBoxNumber
            // 
            this.textBoxNumber.Location = new System.Drawing.Point(83, 6);
            this.textBoxNumber.Name = "textBoxNumber";
            this.textBoxNumber.ReadOnly = true;
            this.textBoxNumber.Size = new System.Drawing.Size(200, 21);
            this.textBoxNumber.TabIndex = 10;
            this.textBoxNumber.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label8
            // 
            this.label8.Location = new System.Drawing.Point(14, 129);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(62, 18);
            this.label8.TabIndex = 67;
            this.label8.Text = "计量单位";
            this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // buttonSaveClose
            // 
            this.buttonSaveClose.Location = new System.Drawing.Point(109, 320);
            this.buttonSaveClose.Name = "buttonSaveClose";
            this.buttonSaveClose.Size = new System.Drawing.Size(81, 23);
            this.buttonSaveClose.TabIndex = 120;
            this.buttonSaveClose.Text = "保存并退出&Q";
            this.buttonSaveClose.MouseLeave += new System.EventHandler(this.buttonSaveClose_MouseLeave);
            this.buttonSaveClose.Click += new System.EventHandler(this.buttonSaveClose_Click);
            this.buttonSaveClose.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonSaveClose_MouseMove);
            this.buttonSaveClose.MouseHover += new System.EventHandler(this.buttonSaveClose_MouseHover);
            // 
            // label6
            // 
            this.label6.ForeColor = System.Drawing.SystemColors.ActiveCaption;
            this.label6.Location = new System.Drawing.Point(83, 83);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(202, 42);
            this.label6.TabIndex = 60;
            this.label6.Text = "您可以在这里输入商品编号、名称，也可以在这里输入商品的条形码、店内码或助记码等编码";
            // 
            // buttonCancel
            // 
            this.buttonCancel.Location = new System.Drawing.Point(201, 320);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(80, 23);
            this.buttonCancel.TabIndex = 130;
            this.buttonCancel.Text = "取消&C";
            this.buttonCancel.MouseLeave += new System.EventHandler(this.buttonCancel_MouseLeave);
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            this.buttonCancel.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonCancel_MouseMove);
            this.buttonCancel.MouseHover += new System.EventHandler(this.buttonCancel_MouseHover);
            // 
            // buttonSaveNew
            // 
            this.buttonSaveNew.Location = new System.Drawing.Point(19, 320);
            this.buttonSaveNew.Name = "buttonSaveNew";
            this.buttonSaveNew.Size = new System.Drawing.Size(80, 23);
            this.buttonSaveNew.TabIndex = 110;
            this.buttonSaveNew.Text = "保存并新增&S";
            this.buttonSaveNew.MouseLeave += new System.EventHandler(this.buttonSaveNew_MouseLeave);
            this.buttonSaveNew.Click += new System.EventHandler(this.buttonSaveNew_Click);
            this.buttonSaveNew.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonSaveNew_MouseMove);
            this.buttonSaveNew.MouseHover += new System.EventHandler(this.buttonSaveNew_MouseHover);
            // 
            // buttonSelectMerchandise
            // 
            this.buttonSelectMerchandise.Font = new System.Drawing.Font("宋体", 3.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(134)));
            this.buttonSelectMerchandise.Location = new System.Drawing.Point(262, 46);
            this.buttonSelectMerchandise.Name = "buttonSelectMerchandise";
            this.buttonSelectMerchandise.Size = new System.Drawing.Size(21, 20);
            this.buttonSelectMerchandise.TabIndex = 30;
            this.buttonSelectMerchandise.Text = "...";
            this.buttonSelectMerchandise.Click += new System.EventHandler(this.buttonSelectMerchandise_Click);
            // 
            // labelMoney
            // 
            this.labelMoney.Location = new System.Drawing.Point(14, 291);
            this.labelMoney.Name = "labelMoney";
            this.labelMoney.Size = new System.Drawing.Size(62, 18);
            this.labelMoney.TabIndex = 65;
            this.labelMoney.Text = "小计金额";
            this.labelMoney.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelAmount
            // 
            this.labelAmount.Location = new System.Drawing.Point(14, 264);
            this.labelAmount.Name = "labelAmount";
            this.labelAmount.Size = new System.Drawing.Size(62, 18);
            this.labelAmount.TabIndex = 64;
            this.labelAmount.Text = "销售数量";
            this.labelAmount.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelPrice
            // 
            this.labelPrice.Location = new System.Drawing.Point(17, 237);
            this.labelPrice.Name = "labelPrice";
            this.labelPrice.Size = new System.Drawing.Size(62, 18);
            this.labelPrice.TabIndex = 63;
            this.labelPrice.Text = "实际售价";
            this.labelPrice.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(14, 45);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(62, 23);
            this.label2.TabIndex = 62;
            this.label2.Text = "商品";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(14, 5);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(62, 23);
            this.label1.TabIndex = 61;
            this.label1.Text = "序号";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // richTextBoxMemo
            // 
            this.richTextBoxMemo.Enabled = false;
            this.richTextBoxMemo.Location = new System.Drawing.Point(83, 349);
            this.richTextBoxMemo.Name = "richTextBoxMemo";
            this.richTextBoxMemo.Size = new System.Drawing.Size(200, 54);
            this.richTextBoxMemo.TabIndex = 13;
            this.richTextBoxMemo.Text = "";
            this.richTextBoxMemo.Visible = false;
            this.richTextBoxMemo.TextChanged += new System.EventHandler(this.richTextBoxMemo_TextChanged);
            // 
            // label9
            // 
            this.label9.Enabled = false;
            this.label9.Location = new System.Drawing.Point(14, 349);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(62, 18);
            this.label9.TabIndex = 69;
            this.label9.Text = "备注";
            this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label9.Visible = false;
            // 
            // textBoxStorageBalance
            // 
            this.textBoxStorageBalance.Location = new System.Drawing.Point(83, 155);
            this.textBoxStorageBalance.Name = "textBoxStorageBalance";
            this.textBoxStorageBalance.ReadOnly = true;
            this.textBoxStorageBalance.Size = new System.Drawing.Size(200, 21);
            this.textBoxStorageBalance.TabIndex = 50;
            this.textBoxStorageBalance.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(14, 156);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(62, 18);
            this.label3.TabIndex = 71;
            this.label3.Text = "当前库存";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label4
            // 
            this.label4.ForeColor = System.Drawing.SystemColors.ActiveCaption;
            this.label4.Location = new System.Drawing.Point(79, 364);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(202, 16);
            this.label4.TabIndex = 72;
            this.label4.Text = "销售单价为零则视为赠品";
            // 
            // textBoxRetailPrice
            // 
            this.textBoxRetailPrice.Location = new System.Drawing.Point(83, 182);
            this.textBoxRetailPrice.Name = "textBoxRetailPrice";
            this.textBoxRetailPrice.ReadOnly = true;
            this.textBoxRetailPrice.Size = new System.Drawing.Size(200, 21);
            this.textBoxRetailPrice.TabIndex = 60;
            this.textBoxRetailPrice.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // labelRetailPrice
            // 
            this.labelRetailPrice.Location = new System.Drawing.Point(14, 183);
            this.labelRetailPrice.Name = "labelRetailPrice";
            this.labelRetailPrice.Size = new System.Drawing.Size(62, 18);
            this.labelRetailPrice.TabIndex = 74;
            this.labelRetailPrice.Text = "零售价";
            this.labelRetailPrice.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // textBoxDiscount
            // 
            this.textBoxDiscount.Enabled = false;
            this.textBoxDiscount.Location = new System.Drawing.Point(83, 209);
            this.textBoxDiscount.Name = "textBoxDiscount";
            this.textBoxDiscount.Size = new System.Drawing.Size(183, 21);
            this.textBoxDiscount.TabIndex = 80;
            this.textBoxDiscount.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.textBoxDiscount.Leave += new System.EventHandler(this.textBoxDiscount_Leave);
            this.textBoxDiscount.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxDiscount_KeyDown);
            // 
            // labelDiscount
            // 
            this.labelDiscount.Location = new System.Drawing.Point(15, 210);
            this.labelDiscount.Name = "labelDiscount";
            this.labelDiscount.Size = new System.Drawing.Size(62, 18);
            this.labelDiscount.TabIndex = 76;
            this.labelDiscount.Text = "F5折扣率";
            this.labelDiscount.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelDC
            // 
            this.labelDC.AutoSize = true;
            this.labelDC.Location = new System.Drawing.Point(272, 213);
            this.labelDC.Name = "labelDC";
            this.labelDC.Size = new System.Drawing.Size(11, 12);
            this.labelDC.TabIndex = 77;
            this.labelDC.Text = "%";
            // 
            // labelKeyTip
            // 
            this.labelKeyTip.BackColor = System.Drawing.SystemColors.Info;
            this.labelKeyTip.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelKeyTip.Location = new System.Drawing.Point(3, 301);
            this.labelKeyTip.Name = "labelKeyTip";
            this.labelKeyTip.Size = new System.Drawing.Size(62, 16);
            this.labelKeyTip.TabIndex = 518;
            this.labelKeyTip.Text = "Alt+Enter";
            this.labelKeyTip.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelKeyTip.Visible = false;
            // 
            // FormInputSellDetail
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(298, 355);
            this.ControlBox = false;
            this.Controls.Add(this.labelKeyTip);
            this.Controls.Add(this.labelDC);
            this.Controls.Add(this.textBoxDiscount);
            this.Controls.Add(this.labelDiscount);
            this.Controls.Add(this.textBoxRetailPrice);
            this.Controls.Add(this.labelRetailPrice);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.textBoxStorageBalance);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.richTextBoxMemo);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.textBoxUnit);
            this.Controls.Add(this.textBoxMoney);
            this.Controls.Add(this.textBoxAmount);
            this.Controls.Add(this.textBoxPrice);
            this.Controls.Add(this.textBoxShortName);
            this.Controls.Add(this.textBoxNumber);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.buttonSaveClose);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonSaveNew);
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
            this.Name = "FormInputSellDetail";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "输入销售商品信息";
            this.Activated += new System.EventHandler(this.FormInputSellDetail_Activated);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormInputSellDetail_FormClosing);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormInputSellDetail_KeyDown);
            this.Load += new System.EventHandler(this.FormInputSellDetail_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        /// <summary>
        /// Adjusts the layout before the form is shown; the data load happens later in
        /// FormInputSellDetail_Activated.
        /// </summary>
        private void FormInputSellDetail_Load(object sender, System.EventArgs e)
        {
            //强制设置输入法状态
            ClassInterface.SetImeToHangul(this.Controls);

            // With KeyPreview on, the form's KeyDown sees F5 whichever control has focus, so the
            // discount entry works from any field.
            KeyPreview = true;


            //退货参数
            if (ReturnMode == true)
            {
                this.Text = "输入退货商品信息";
                labelPrice.Text = "退货单价";
                labelAmount.Text = "退货数量";
                textBoxAmount.ForeColor = Color.Red;
                textBoxMoney.ForeColor = Color.Red;
            }

            // Hides the retail price and discount rows and moves everything below them up to close
            // the gap.
            if (FormMain.SystemParameter.NotShowRetailPrice == true)
            {
                labelRetailPrice.Visible = false;
                textBoxRetailPrice.Visible = false;
                textBoxRetailPrice.Enabled = false;

                labelDiscount.Visible = false;
                textBoxDiscount.Visible = false;
                textBoxDiscount.Enabled = false;
                labelDC.Visible = false;

                // 54 pixels is two rows spaced 27 apart (retail at 182, discount at 209), so price
                // moves from 236 to 182, into the retail row's old slot.
                labelPrice.Top -= 54;
                textBoxPrice.Top -= 54;


                labelAmount.Top -= 54;
                textBoxAmount.Top -= 54;


                labelMoney.Top -= 54;
                textBoxMoney.Top -= 54;

                buttonSaveNew.Top -= 54;
                buttonSaveClose.Top -= 54;
                buttonCancel.Top -= 54;

                // Shrinks the form by the same 54 pixels so no empty band is left at the bottom.
                this.Height -= 54;
            }
        }

        private void FormInputSellDetail_Activated(object sender, System.EventArgs e)
        {
            if (FirstActive == true)
            {
                FirstActive = false;

                // Repaints the form first so it is not left half drawn while the blocking load
                // below runs.
                this.Refresh();

                ClassLibraryCommon.ClassWaitMessage F = new ClassLibraryCommon.ClassWaitMessage("正在装载数据，请稍候......");
                F.Show();
                
                // Loads the merchandise list before anything reads it; CheckPrice checks
                // MerchandiseListLoaded, and GetMerchandiseDetail and GetMerchandiseCategoryName
                // scan MerchandiseListDS.
                LoadMerchandiseInfoList();

                ClassLibraryOperation.Sell.ClassSellDetail OperatingSellDetail = (ClassLibraryOperation.Sell.ClassSellDetail)FormMain.Sell.SellDetail[OperatingSellRow];



                // Edit mode: fills the fields from the stored line and disables save-and-new. Add
                // mode: shows the next free line number from GetNewNumber.
                if (OperatingNumber >= 0)
                {
                    this.Text = "修改销售商品信息";
                    buttonSaveNew.Enabled = false;
                    SetDetailInfo();
                }
                else
                {
                    int MaxNumber = OperatingSellDetail.GetNewNumber();
                    textBoxNumber.Text = MaxNumber.ToString();
                }

                // Filling the text boxes fired the TextChanged handlers, which set DataModified
                // and enabled both save buttons. These lines undo that, so an untouched dialog
                // closes without a prompt and cannot be saved until edited.
                DataModified = false;
                F.Hide();
                buttonSaveNew.Enabled = false;
                buttonSaveClose.Enabled = false;
                textBoxShortName.Focus();
            }
        }

        /// <summary>
        /// Copies the stored line at OperatingNumberRow into the controls and looks up the current
        /// storage balance for its merchandise.
        /// </summary>
        private void SetDetailInfo()
        {
            ClassLibraryOperation.Sell.ClassSellDetail OperatingSellDetail = (ClassLibraryOperation.Sell.ClassSellDetail)FormMain.Sell.SellDetail[OperatingSellRow];

            int rowOrder = this.OperatingNumberRow;
            textBoxNumber.Text = OperatingSellDetail.SellDetailListDS.Tables[0].Rows[rowOrder]["单内序号"].ToString();

            operatingMerchandiseID = OperatingSellDetail.SellDetailListDS.Tables[0].Rows[rowOrder]["商品内码"].ToString();
            textBoxShortName.Text = FormMain.MerchandiseInfo.GetMerchandiseShowName(operatingMerchandiseID);
            // Must come after the Text assignment above, because that assignment fires
            // textBoxShortName_TextChanged, which resets the state to "尚未检查".
            merchandiseNameState = "有效";

            //单位
            textBoxUnit.Text = OperatingSellDetail.SellDetailListDS.Tables[0].Rows[rowOrder]["计量单位"].ToString();

            //零售价
            string RetailStr = OperatingSellDetail.SellDetailListDS.Tables[0].Rows[rowOrder]["零售价"].ToString();
            decimal Retail = decimal.Parse(RetailStr);
            // "0.00####" shows at least two and at most six decimals: 12.5 becomes "12.50" and
            // 1.2345678 becomes "1.234568".
            textBoxRetailPrice.Text = Retail.ToString("0.00####");


            //单价
            string PriceStr = OperatingSellDetail.SellDetailListDS.Tables[0].Rows[rowOrder]["销售单价"].ToString();
            decimal Price = decimal.Parse(PriceStr);

            textBoxPrice.Text = Price.ToString("0.00####");

            // Must run after both retail and price are written, because GetDiscount reads those
            // two text boxes.
            textBoxDiscount.Text = GetDiscount();

            //数量
            decimal Amount = Math.Abs(decimal.Parse(OperatingSellDetail.SellDetailListDS.Tables[0].Rows[rowOrder]["销售数量"].ToString()));
            // Math.Abs is needed because SaveSellDetail stores return amounts and subtotals as
            // negatives; the dialog always shows them positive.
            textBoxAmount.Text = Amount.ToString("0.######");

            //金额
            decimal Money = Math.Abs(decimal.Parse(OperatingSellDetail.SellDetailListDS.Tables[0].Rows[rowOrder]["金额"].ToString()));
            textBoxMoney.Text = Money.ToString("0.00####");


            //备注
            richTextBoxMemo.Text = OperatingSellDetail.SellDetailListDS.Tables[0].Rows[rowOrder]["备注"].ToString();

            //当前库存
            string ErrorMessage = "";

            // On success MerchandiseStorageDS holds one row per warehouse for this merchandise,
            // and GetBalance picks or sums them.
            if (FormMain.MerchandiseStorage.GetMerchandiseStorageBalanceList(operatingMerchandiseID,
                                                                             ref MerchandiseStorageDS,
                                                                             ref ErrorMessage) == true)
            {
                decimal balance = GetBalance(this.WarehouseName);
                textBoxStorageBalance.Text = balance.ToString("0.######");
                // An empty warehouse name means GetBalance summed every warehouse, so the label
                // says so.
                if (WarehouseName == "")
                {
                    textBoxStorageBalance.Text += " [总库存]";
                }
                else
                {
                    textBoxStorageBalance.Text += " [" + WarehouseName + "]";
                }
            }
            else
            {
                textBoxStorageBalance.Text = "未能获得当前库存数量";
            }
        }

        /// <summary>
        /// F5 switches price entry to discount mode. The price is reset to the retail price, the
        /// discount box is enabled at 100, and textBoxDiscount_Leave turns the entered percentage
        /// back into a price.
        /// </summary>
        private void FormInputSellDetail_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F5)
            {

                // A retail price of zero is displayed as "0.00" by the "0.00####" format, so this
                // test catches both a missing and a zero retail price. Either would make a
                // discount meaningless.
                if (textBoxRetailPrice.Text == "" || textBoxRetailPrice.Text == "0.00")
                {
                    MessageBox.Show(this, "由于该商品的零售价没有输入，您不能使用折扣率的方式输入实际售价。", "零售价无效", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }

                textBoxPrice.Text = textBoxRetailPrice.Text;
                textBoxDiscount.Text = "100";
                // The discount box is enabled only here; textBoxDiscount_Leave disables it again
                // after each use.
                textBoxDiscount.Enabled = true;
                textBoxDiscount.SelectAll();
                textBoxDiscount.Focus();
            }
        }

        /// <summary>
        /// Loads the merchandise list into FormMain.MerchandiseInfo; on failure it only reports the
        /// error, and the dialog stays usable.
        /// </summary>
        private void LoadMerchandiseInfoList()
        {
            string ErrorMessage = "";

            if (FormMain.MerchandiseInfo.MerchandiseListLoad("是", ref ErrorMessage) == false)
            {
                ErrorMessage += "错误代码：0512121732。装载正在经营的商品列表失败。\n";

                MessageBox.Show(this, ErrorMessage, "装载正在经营的商品列表失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }


        /// <summary>
        /// Any edit of the name invalidates the earlier resolution, so textBoxShortName_Leave and
        /// CheckData will look it up again. Save-and-new is offered only in add mode.
        /// </summary>
        private void textBoxShortName_TextChanged(object sender, System.EventArgs e)
        {
            if (OperatingNumber == -1)
            {
                buttonSaveNew.Enabled = true;
            }
            buttonSaveClose.Enabled = true;

            DataModified = true;

            merchandiseNameState = "尚未检查";
        }

        /// <summary>
        /// Marks the form dirty so the close prompt appears; recomputing the price is left to
        /// textBoxPrice_Leave.
        /// </summary>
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

        private void richTextBoxMemo_TextChanged(object sender, System.EventArgs e)
        {
            buttonSaveClose.Enabled = true;

            DataModified = true;
        }

        /// <summary>
        /// Runs for every close path, including buttonCancel (also the form's CancelButton, so Esc)
        /// and buttonSaveClose. buttonSaveClose clears DataModified first, so it skips the prompt.
        /// </summary>
        private void FormInputSellDetail_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            if (DataModified == true)
            {
                // When the last minimum price check failed, the dialog refuses to close while data
                // is modified, and shows no prompt.
                if (validPrice == true)
                {
                    switch (MessageBox.Show(this, "数据尚未保存，是否保存对数据的修改？", "确认", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question))
                    {
                        case DialogResult.Yes:
                            string ErrorMessage = "";
                            if (SaveSellDetail(ref ErrorMessage))
                            {
                                ClassLibraryOperation.Sell.ClassSellDetail OperatingSellDetail = (ClassLibraryOperation.Sell.ClassSellDetail)FormMain.Sell.SellDetail[OperatingSellRow];
                                // Unlike the save buttons, this path passes TotalMoney to the
                                // parent without Math.Abs.
                                ParentWindow.SetMoneyText(OperatingSellDetail.TotalMoney().ToString("0.00"));
                                int CurrentSellRow = int.Parse(textBoxNumber.Text);
                                ParentWindow.SelectRow(CurrentSellRow);
                                DataModified = false;
                            }
                            else
                            {
                                MessageBox.Show(this, ErrorMessage, "保存销售单详细信息失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                // Keeps the dialog open after a failed save so the user can
                                // correct the reported fields.
                                e.Cancel = true;
                                return;
                            }
                            break;
                        case DialogResult.No:
                            break;
                        case DialogResult.Cancel:
                            e.Cancel = true;
                            break;
                    }
                }
                else
                {
                    e.Cancel = true;
                    return;
                }
            }
        }

        /// <summary>
        /// Selecting all on entry lets typing replace the whole value at once.
        /// </summary>
        private void textBoxPrice_Enter(object sender, System.EventArgs e)
        {
            this.textBoxPrice.SelectAll();
        }

        private void textBoxAmount_Enter(object sender, System.EventArgs e)
        {
            this.textBoxAmount.SelectAll();
        }

        /// <summary>
        /// 检查输入的价格，判断商品是否存在，如果存在取出**最低售价**，并验证输入价格与最低售价的大小，
        /// 如果输入价格小于最低售价，而且最低售价不为0，则询问是否将实际售价设置为最低价
        /// </summary>
        /// <param name="CurrentPrice"></param>
        /// <returns></returns>
        private bool CheckPrice(decimal CurrentPrice)
        {
            // Returns true when the name box is empty, or when the price meets the merchandise's
            // "最低售价". A minimum of 0 means no limit. A missing merchandise or an unloaded list
            // counts as invalid.
            bool Valid = true;

            string ShortName = this.textBoxShortName.Text.Trim();

            if (ShortName != "")
            {
                if (FormMain.MerchandiseInfo.MerchandiseListLoaded == true)
                {
                    bool Found = false;

                    for (int i = 0; i < FormMain.MerchandiseInfo.MerchandiseListDS.Tables[0].Rows.Count; i++)
                    {
                        string ID = FormMain.MerchandiseInfo.MerchandiseListDS.Tables[0].Rows[i]["商品内码"].ToString();

                        // Matches on internal code ignoring case, and stops at the first match.
                        if (operatingMerchandiseID.ToUpper() == ID.ToUpper())
                        {
                            decimal MinPrice = decimal.Parse(FormMain.MerchandiseInfo.MerchandiseListDS.Tables[0].Rows[i]["最低售价"].ToString());

                            if (CurrentPrice >= MinPrice || MinPrice == 0)
                            {
                                Valid = true;
                            }
                            else
                            {
                                // Example: with a minimum of 8.00 and an entered 7.50, the user is
                                // asked whether to raise the price. Answering Yes writes "8.00"
                                // into the price box.
                                if (MessageBox.Show(this,
                                                    "该商品的最低售价为 " + MinPrice.ToString("0.00####") + " 元，您现在输入的售价已经低于最低售价，系统不允许低于最低售价销售。\n\n"
                                                    + "您是否需要将您现在输入的实际售价改为该商品的最低售价？" + "\n\n"
                                                    + "如果您想取消最低售价的限制，您可以在“文件”菜单中的“系统参数”功能里勾选“允许低于最低售价销售”的设置。",
                                                    "实际售价无效", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                                {
                                    this.textBoxPrice.Text = MinPrice.ToString("0.00####");
                                }
                                // The result stays false even after the price is replaced, so
                                // textBoxPrice_Leave keeps focus on the price for the user to
                                // confirm.
                                Valid = false;
                            }

                            Found = true;
                            break;
                        }
                    }

                    if (Found == false)
                    {
                        MessageBox.Show(this, "没有找到该商品的价格信息。", "检查商品最低售价失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        Valid = false;
                    }
                }
                else
                {
                    MessageBox.Show(this, "装载商品基本信息失败。", "检查商品最低售价失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    Valid = false;
                }
            }
            return Valid;
        }

        /// <summary>
        /// Validates the price when focus leaves its box: number format first, then the minimum
        /// price for sales when the system forbids selling below it, then the subtotal through
        /// SetMoney.
        /// </summary>
        private void textBoxPrice_Leave(object sender, System.EventArgs e)
        {
            string strPrice = this.textBoxPrice.Text.Trim();
            if (ClassData.IsValidNumber(strPrice) == true)
            {
                decimal CurrentPrice = decimal.Parse(strPrice);
                //退货价格不检查最低售价
                if (FormMain.SystemParameter.AllowLowThanMinPrice == false && ReturnMode == false)
                {
                    if (CheckPrice(CurrentPrice) == true)
                    {
                        validPrice = true;
                    }
                    else
                    {
                        validPrice = false;
                        this.textBoxPrice.SelectAll();
                        this.textBoxPrice.Focus();
                    }
                }

                if (validPrice == true)
                {
                    if (SetMoney() == false)
                    {
                        // After a subtotal error, focus goes back to the price unless the user was
                        // heading to the amount box (which may be the real problem) or to Cancel.
                        if (this.ActiveControl != textBoxAmount && this.ActiveControl != buttonCancel)
                        {
                            this.textBoxPrice.Focus();
                        }
                        return;
                    }
                }
                else
                {
                    textBoxPrice.SelectAll();
                    textBoxPrice.Focus();
                    return;
                }
            }
            else
            {
                // The price text is not a valid number; the message wording follows return or sale
                // mode.
                if (ReturnMode == true)
                {
                    MessageBox.Show(this, "您输入的退货单价无效。退货单价必须是不大于14位的数字（不含正负号和小数点，小数点后最多支持6位）。", "退货单价无效", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                else
                {
                    MessageBox.Show(this, "您输入的实际售价无效。实际售价必须是不大于14位的数字（不含正负号和小数点，小数点后最多支持6位）。", "实际售价无效", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                textBoxPrice.SelectAll();
                textBoxPrice.Focus();
            }
        }

        /// <summary>
        /// Recomputes the subtotal when the amount loses focus. On failure it keeps focus here
        /// unless the user is moving to the price box or to Cancel.
        /// </summary>
        private void textBoxAmount_Leave(object sender, System.EventArgs e)
        {
            if (SetMoney() == false)
            {
                if (this.ActiveControl != this.textBoxPrice && this.ActiveControl != buttonCancel)
                {
                    textBoxAmount.Focus();
                }
                return;
            }
        }

        /// <summary>
        /// 设置当前金额
        /// </summary>
        /// <returns>如果正确，返回true，不正确，返回false</returns>
        private bool SetMoney()
        {
            // Blank price becomes "0.00" (clearing the discount) and blank amount becomes "0".
            // Both are parsed, the discount is refreshed, and price × amount is written as the
            // subtotal. Returns false on invalid input or a subtotal above 14 integer digits.
            bool Returned = false;

            if (textBoxPrice.Text == "")
            {
                textBoxPrice.Text = "0.00";
                textBoxDiscount.Text = "";

            }

            if (textBoxAmount.Text == "")
            {
                textBoxAmount.Text = "0";
            }


            if (ClassData.IsValidNumber(textBoxPrice.Text.Trim()) == true)
            {
                if (ClassData.IsValidNumber(textBoxAmount.Text.Trim()) == true)
                {
                    try
                    {
                        decimal Price = decimal.Parse(textBoxPrice.Text.Trim());
                        // Recomputes the discount from the current price, so a hand-typed price
                        // keeps the percentage shown in step.
                        textBoxDiscount.Text = GetDiscount();

                        decimal Amount = decimal.Parse(textBoxAmount.Text.Trim());

                        // Example: price 12.50 and amount 3 give 37.5, shown as "37.50". The sign
                        // for returns is applied later, in SaveSellDetail.
                        decimal Money = Price * Amount;
                        textBoxMoney.Text = Money.ToString("0.00####");

                        // 99999999999999 is the largest 14-digit integer, matching the 14-digit
                        // limit in the messages. The oversized subtotal is already in
                        // textBoxMoney, and CheckData rejects it again on save.
                        if (Money > 99999999999999)
                        {
                            // No message is shown when the user is leaving through Cancel, so they
                            // are not blocked on the way out.
                            if (ActiveControl != buttonCancel)
                            {
                                if (ReturnMode == true)
                                {
                                    MessageBox.Show(this, "您输入的实际售价、退货数量以及计算得到的小计金额都必须是不大于14位的数字（不含正负号和小数点，小数点后最多支持6位），现在小计金额已经超过14位。如果您这笔退货的小计金额确实超过了14位数字，请将这笔退货分成多笔退货输入，避免小计金额的数值过大。", "小计金额无效", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                }
                                else
                                {
                                    MessageBox.Show(this, "您输入的实际售价、销售数量以及计算得到的小计金额都必须是不大于14位的数字（不含正负号和小数点，小数点后最多支持6位），现在小计金额已经超过14位。如果您这笔销售的小计金额确实超过了14位数字，请将这笔销售分成多笔销售输入，避免小计金额的数值过大。", "小计金额无效", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                }
                            }
                            return Returned;
                        }
                        Returned = true;
                    }
                    catch
                    {
                        if (ReturnMode == true)
                        {
                            MessageBox.Show(this, "您输入的实际售价、退货数量以及计算得到的小计金额都必须是不大于14位的数字（不含正负号和小数点，小数点后最多支持6位），现在小计金额已经超过14位。如果您这笔退货的小计金额确实超过了14位数字，请将这笔退货分成多笔退货输入，避免小计金额的数值过大。", "小计金额无效", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }
                        else
                        {
                            MessageBox.Show(this, "您输入的实际售价、销售数量以及计算得到的小计金额都必须是不大于14位的数字（不含正负号和小数点，小数点后最多支持6位），现在小计金额已经超过14位。如果您这笔销售的小计金额确实超过了14位数字，请将这笔销售分成多笔销售输入，避免小计金额的数值过大。", "小计金额无效", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }
                    }
                }
                else
                {
                    if (ReturnMode == true)
                    {
                        MessageBox.Show(this, "您输入的退货数量无效。退货数量必须是不大于14位的数字（不含正负号和小数点，小数点后最多支持6位）。", "退货数量无效", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                    else
                    {
                        MessageBox.Show(this, "您输入的销售数量无效。销售数量必须是不大于14位的数字（不含正负号和小数点，小数点后最多支持6位）。", "销售数量无效", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                    // Only the amount is invalid here, so focus goes to the amount box.
                    textBoxAmount.SelectAll();
                    textBoxAmount.Focus();
                }
            }
            else
            {
                MessageBox.Show(this, "您输入的实际售价无效。实际售价必须是不大于14位的数字（不含正负号和小数点，小数点后最多支持6位）。", "实际售价无效", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                textBoxPrice.SelectAll();
                textBoxPrice.Focus();
            }

            return Returned;
        }

        /// <summary>
        /// Empties every input for the next line. These assignments fire TextChanged, which marks
        /// the form dirty and resets merchandiseNameState, so the caller clears DataModified
        /// afterwards.
        /// </summary>
        private void ClearAll()
        {
            textBoxShortName.Text = "";
            textBoxUnit.Text = "";
            textBoxStorageBalance.Text = "";
            textBoxRetailPrice.Text = "";
            textBoxPrice.Text = "";
            textBoxDiscount.Text = "";
            textBoxAmount.Text = "";
            textBoxMoney.Text = "";
            richTextBoxMemo.Text = "";
        }


        /// <summary>
        /// 检查输入的数据是否完整和合法
        /// </summary>
        /// <returns>返回输入的数据是否完整，如果完整，返回空；如果不完整，返回不完整的提示</returns>
        private string CheckData()
        {
            //检查输入的数据是否完整
            string strTemp = "请检查以下项目：\n";

            // Collects every problem under a header line and returns "" when none was added, so
            // callers test the result for emptiness.
            string shortName = this.textBoxShortName.Text.Trim();

            string strMessage = "";

            
            if (shortName == "")
            {
                strTemp += "“商品”不能为空。\n";
            }
            else
            {
                // CheckStringLength leaves strMessage empty when the name fits within 200
                // characters; only then is the resolution state checked.
                ClassData.CheckStringLength(shortName, 200, "商品名称", ref strMessage);
                if (strMessage == "")
                {
                    // A name typed but never resolved, or edited after resolving, fails here even
                    // if it looks right.
                    if (this.merchandiseNameState != "有效")
                    {
                        strTemp += "无此商品，商品名称或编码不存在。\n";
                    }
                }
                else
                {
                    strTemp += strMessage;
                }
            }


            //价格
            if (this.textBoxPrice.Text == "")
            {
                if (ReturnMode == true)
                {
                    strTemp += "“退货单价”不能为空。\n";
                }
                else
                {
                    strTemp += "“实际售价”不能为空。\n";
                }
            }
            else if (ClassData.IsValidNumber(this.textBoxPrice.Text.Trim()) == false)
            {
                if (ReturnMode == true)
                {
                    strTemp += "“退货单价”无效。“退货单价”必须是不大于14位的数字（不含正负号和小数点，小数点后最多支持6位）。\n";
                }
                else
                {
                    strTemp += "“实际售价”无效。“实际售价”必须是不大于14位的数字（不含正负号和小数点，小数点后最多支持6位）。\n";
                }
            }
            else
            {
                // Zero passes this check; only negative prices are rejected.
                if (decimal.Parse(this.textBoxPrice.Text.Trim()) < 0)
                {
                    if (ReturnMode == true)
                    {
                        strTemp += "“退货单价”无效。“退货单价”不能为负数。\n";
                    }
                    else
                    {
                        strTemp += "“实际售价”无效。“实际售价”不能为负数。\n";
                    }
                }
            }


            //数量
            if (this.textBoxAmount.Text == "")
            {
                if (ReturnMode == true)
                {
                    strTemp += "“退货数量”不能为空。\n";
                }
                else
                {
                    strTemp += "“销售数量”不能为空。\n";
                }
            }
            else if (ClassData.IsValidNumber(this.textBoxAmount.Text.Trim()) == false)
            {
                if (ReturnMode == true)
                {
                    strTemp += "“退货数量”无效。“退货数量”必须是不大于14位的数字（不含正负号和小数点，小数点后最多支持6位）。\n";
                }
                else
                {
                    strTemp += "“销售数量”无效。“销售数量”必须是不大于14位的数字（不含正负号和小数点，小数点后最多支持6位）。\n";
                }
            }
            else
            {
                // The amount must be above zero in both modes; return mode makes it negative
                // later, in SaveSellDetail.
                if (decimal.Parse(this.textBoxAmount.Text.Trim()) <= 0)
                {
                    if (ReturnMode == true)
                    {
                        strTemp += "“退货数量”无效。“退货数量”不能为负数或零。\n";
                    }
                    else
                    {
                        strTemp += "“销售数量”无效。“销售数量”不能为负数或零。\n";
                    }
                }
            }

            //小计金额
            decimal Money = 0;
            if (textBoxMoney.Text.Trim() != "")
            {
                // textBoxMoney is read-only and only written by SetMoney or SetDetailInfo, so its
                // text is a formatted decimal.
                Money = decimal.Parse(this.textBoxMoney.Text);
                if (Money > 99999999999999)
                {
                    if (ReturnMode == true)
                    {
                        strTemp += "您输入的退货单价、退货数量以及计算得到的小计金额都必须是不大于14位的数字（不含正负号和小数点，小数点后最多支持6位），现在小计金额已经超过14位。如果您这笔退货的小计金额确实超过了14位数字，请将这笔退货分成多笔退货输入，避免小计金额的数值过大。\n";
                    }
                    else
                    {
                        strTemp += "您输入的实际售价、销售数量以及计算得到的小计金额都必须是不大于14位的数字（不含正负号和小数点，小数点后最多支持6位），现在小计金额已经超过14位。如果您这笔销售的小计金额确实超过了14位数字，请将这笔销售分成多笔销售输入，避免小计金额的数值过大。\n";
                    }
                }
            }

            //备注
            strMessage = "";
            ClassData.CheckStringLength(this.richTextBoxMemo.Text, 200, "备注", ref strMessage);
            if (strMessage != "")
            {
                strTemp += strMessage;                
            }

            // If nothing was added after the header, the input is valid and an empty string is
            // returned.
            if (strTemp == "请检查以下项目：\n")
            {
                strTemp = "";
            }

            return strTemp;
        }





        /// <summary>
        /// 保存销售单详细信息
        /// </summary>
        /// <param name="ErrorMessage">出错提示</param>
        /// <returns></returns>
        private bool SaveSellDetail(ref string ErrorMessage)
        {
            // Validates with CheckData, then builds the line and either adds it or updates the
            // existing line with the same line number. On success the parent grid is refreshed and
            // the row selected. Returns false with ErrorMessage filled on any failure.
            bool returned = false;
            ErrorMessage = "";

            decimal Money = 0;
            int CurrentSellRow = 0;

            ErrorMessage = CheckData();

            if (ErrorMessage == "")
            {
                //保存this.textBoxRetailPrice.Text
                //保存this.textBoxPrice.Text
                //保存this.textBoxAmount.Text

                CurrentSellRow = int.Parse(this.textBoxNumber.Text);

                string shortName = this.textBoxShortName.Text.Trim();

                string Unit = this.textBoxUnit.Text;

                decimal Retail = 0;
                if (this.textBoxRetailPrice.Text != "")
                {
                    Retail = decimal.Parse(this.textBoxRetailPrice.Text);
                }

                decimal Price = 0;
                if (this.textBoxPrice.Text != "")
                {
                    Price = decimal.Parse(this.textBoxPrice.Text);
                }

                decimal Amount = 0;
                if (this.textBoxAmount.Text != "")
                {
                    Amount = decimal.Parse(this.textBoxAmount.Text);
                }
                // Return lines are stored with negative quantities. Example: price 5 and amount 3
                // give amount -3 and subtotal -15.
                if (ReturnMode == true)
                {
                    Amount = 0 - Amount;
                }


                // The subtotal is recomputed here instead of read from textBoxMoney, so it carries
                // the sign applied above.
                Money = Price * Amount;

                string Memo = this.richTextBoxMemo.Text;

                ClassWaitMessage f = new ClassWaitMessage("正在保存数据，请稍候......");
                f.Show();

                ClassLibraryOperation.Sell.ClassSellDetail OperatingSellDetail = (ClassLibraryOperation.Sell.ClassSellDetail)FormMain.Sell.SellDetail[OperatingSellRow];

                // In edit mode textBoxNumber holds the existing line's number, so this takes the
                // Update branch. In add mode the number comes from GetNewNumber and takes the Add
                // branch.
                if (OperatingSellDetail.NumberExist(CurrentSellRow) == false)
                {
                    if (OperatingSellDetail.Add(CurrentSellRow, this.operatingMerchandiseID, shortName,
                                                Unit, Retail, Price, Amount, Money, Memo, ref ErrorMessage) == true)
                    {
                        ParentWindow.AddDS(CurrentSellRow);
                        ParentWindow.SelectRow(CurrentSellRow);
                        returned = true;
                    }
                    else
                    {
                        ErrorMessage += "错误代码：0503162324。新增销售单详细信息失败。\n";
                    }
                }
                else
                {

                    if (OperatingSellDetail.Update(CurrentSellRow, this.operatingMerchandiseID, shortName,
                                Unit, Retail, Price, Amount, Money, Memo, ref ErrorMessage) == true)
                    {
                        ParentWindow.UpdateDS(CurrentSellRow);
                        ParentWindow.SelectRow(CurrentSellRow);
                        returned = true;
                    }
                    else
                    {
                        ErrorMessage += "错误代码：053162325。更新销售单详细信息失败。\n";
                    }
                }

                // The wait message is hidden after both the add and the update branch, whether
                // they succeeded or not.
                f.Hide();
            }

            return returned;
        }

        private void buttonSaveNew_Click(object sender, System.EventArgs e)
        {
            // Moving focus here first makes the current field's Leave handler validate. If
            // validation pulls focus back to that field, Focused is false and the save is skipped.
            this.buttonSaveNew.Focus();
            if (this.buttonSaveNew.Focused == true)
            {
                string ErrorMessage = "";
                // Captured before GetNewNumber below overwrites textBoxNumber, so the saved row
                // can still be selected in the parent.
                int CurrentSellRow = int.Parse(this.textBoxNumber.Text);
                if (SaveSellDetail(ref ErrorMessage) == true)
                {
                    ClearAll();
                    ClassLibraryOperation.Sell.ClassSellDetail OperatingSellDetail = (ClassLibraryOperation.Sell.ClassSellDetail)FormMain.Sell.SellDetail[OperatingSellRow];


                    // The parent shows the document total as a positive figure, even for returns
                    // stored as negatives.
                    decimal Money = Math.Abs(OperatingSellDetail.TotalMoney());

                    ParentWindow.SetMoneyText(Money.ToString("0.00"));

                    ParentWindow.SelectRow(CurrentSellRow);

                    CurrentSellRow = OperatingSellDetail.GetNewNumber();
                    this.textBoxNumber.Text = CurrentSellRow.ToString();
                    this.textBoxShortName.Focus();

                    // Cleared last, because ClearAll above fired TextChanged and set it again.
                    DataModified = false;
                }
                else
                {
                    MessageBox.Show(this, ErrorMessage, "保存销售单详细信息失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
        }

        private void buttonSaveClose_Click(object sender, System.EventArgs e)
        {
            // Uses the same focus check as buttonSaveNew_Click, so a failed Leave validation
            // blocks the save.
            this.buttonSaveClose.Focus();
            if (this.buttonSaveClose.Focused == true)
            {
                string ErrorMessage = "";
                if (SaveSellDetail(ref ErrorMessage) == true)
                {
                    ClassLibraryOperation.Sell.ClassSellDetail OperatingSellDetail = (ClassLibraryOperation.Sell.ClassSellDetail)FormMain.Sell.SellDetail[OperatingSellRow];

                    // Tells the parent document that it has unsaved changes.
                    ParentWindow.DataModified = true;

                    decimal Money = Math.Abs(OperatingSellDetail.TotalMoney());
                    ParentWindow.SetMoneyText(Money.ToString("0.00"));
                    int CurrentSellRow = int.Parse(this.textBoxNumber.Text);
                    ParentWindow.SelectRow(CurrentSellRow);
                    // Cleared before Close so FormClosing does not ask again about data that was
                    // just saved.
                    DataModified = false;

                    this.Close();
                }
                else
                {
                    MessageBox.Show(this, ErrorMessage, "保存销售单详细信息失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
        }

        /// <summary>
        /// Opens the tree picker and, when a merchandise comes back, fills the fields as Decode
        /// does, then loads its storage balance and moves to the price.
        /// </summary>
        private void buttonSelectMerchandise_Click(object sender, System.EventArgs e)
        {
            string ErrorMessage = "";
            // When nothing is chosen, ChooseMerchandiseInTree returns the current ID, so
            // cancelling the picker keeps the previous selection.
            operatingMerchandiseID = ChooseMerchandiseInTree(DefaultCategory, ref ErrorMessage);

            if (ErrorMessage == "")
            {
                if (operatingMerchandiseID != "")
                {
                    textBoxShortName.Text = FormMain.MerchandiseInfo.GetMerchandiseShowName(operatingMerchandiseID);
                    // Set after the Text assignment, whose TextChanged handler resets the state to
                    // "尚未检查".
                    merchandiseNameState = "有效";

                    DefaultCategory = FormMain.MerchandiseInfo.GetMerchandiseCategoryCode(operatingMerchandiseID);
                    
                    string unit = "";
                    decimal retail = 0;
                    GetMerchandiseDetail(operatingMerchandiseID, ref unit, ref retail);

                    textBoxUnit.Text = unit;

                    textBoxRetailPrice.Text = retail.ToString("0.00####");

                    // A member price of -1 means no price was found. With no error text that means
                    // no member price row, so the retail price is used. With error text, loading
                    // failed and the user is told.
                    if (MemberLevel != "")
                    {
                        decimal memberPrice = GetMemberPrice(operatingMerchandiseID, MemberLevel, ref  ErrorMessage);

                        if (memberPrice >= 0)
                        {
                            textBoxPrice.Text = memberPrice.ToString("0.00####");
                            textBoxDiscount.Text = GetDiscount();
                        }
                        else
                        {
                            if (ErrorMessage == "")
                            {
                                textBoxPrice.Text = textBoxRetailPrice.Text;
                                textBoxDiscount.Text = GetDiscount();
                            }
                            else
                            {
                                MessageBox.Show(this, ErrorMessage, "装载商品会员价失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                textBoxShortName.SelectAll();
                                textBoxShortName.Focus();
                            }
                        }
                    }
                    else
                    {
                        textBoxPrice.Text = retail.ToString("0.00####");
                        textBoxDiscount.Text = GetDiscount();
                    }

                    this.Refresh();

                    ClassLibraryCommon.ClassWaitMessage F = new ClassLibraryCommon.ClassWaitMessage("正在装载数据，请稍候......");
                    F.Show();


                    //得到当前商品的仓库库存信息
               

                    if (FormMain.MerchandiseStorage.GetMerchandiseStorageBalanceList(operatingMerchandiseID,
                                                                                  ref MerchandiseStorageDS,
                                                                                  ref ErrorMessage) == true)
                    {
                        decimal balance = GetBalance(this.WarehouseName);
                        textBoxStorageBalance.Text = balance.ToString("0.######");
                        if (WarehouseName == "")
                        {
                            textBoxStorageBalance.Text += " [总库存]";
                        }
                        else
                        {
                            textBoxStorageBalance.Text += " [" + WarehouseName + "]";
                        }
                    }
                    else
                    {
                        textBoxStorageBalance.Text = "未能获得当前库存数量";
                    }


                    F.Hide();

                    textBoxPrice.SelectAll();
                    textBoxPrice.Focus();
                }
                else
                {
                    // Nothing was chosen before or now, so focus returns to the name box.
                    textBoxShortName.SelectAll();
                    textBoxShortName.Focus();
                }
            }
            else
            {
                MessageBox.Show(this, ErrorMessage, "选择商品失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }
        
        /// <summary>
        /// 根据商品名称得到商品所属类别
        /// </summary>
        private string GetMerchandiseCategoryName(string ShortName)
        {
            // Finds the first row whose "商品名称" equals ShortName, ignoring case and surrounding
            // spaces, and returns its "商品类别"; returns "" when no row matches.
            string returned = "";

            for (int i = 0; i < FormMain.MerchandiseInfo.MerchandiseListDS.Tables[0].Rows.Count; i++)
            {
                if (FormMain.MerchandiseInfo.MerchandiseListDS.Tables[0].Rows[i]["商品名称"].ToString().Trim().ToUpper() == ShortName.Trim().ToUpper())
                {
                    returned = FormMain.MerchandiseInfo.MerchandiseListDS.Tables[0].Rows[i]["商品类别"].ToString();
                    break;
                }
            }

            return returned;
        }

        /// <summary>
        /// Reloads the merchandise list, shows the tree picker modally, and reads its result from
        /// FormMain.ChoosedMerchandiseID. If that is empty, it falls back to the current
        /// operatingMerchandiseID.
        /// </summary>
        private string ChooseMerchandiseInTree(string DefaultCategoryName, ref string ErrorMessage)
        {
            string returned = "";

            if (FormMain.MerchandiseInfo.MerchandiseListLoad("是", ref ErrorMessage) == true)
            {
                WindowsApplicationMain.FormChooseMerchandiseInTree F = new FormChooseMerchandiseInTree(DefaultCategoryName, "");
                F.ShowDialog(this);
                returned = FormMain.ChoosedMerchandiseID;
                // Disposed explicitly because a form shown with ShowDialog is not disposed when it
                // closes.
                F.Dispose();
            }
            else
            {
                ErrorMessage += "错误代码：0512131839。装载商品基本信息列表失败。\n";
            }

            if (returned == "")
            {
                returned = this.operatingMerchandiseID;
            }
            return returned;
        }

        /// <summary>
        /// 根据商品编码得到商品信息
        /// </summary>
        /// <param name="merchandiseID">商品内码</param>
        /// <param name="Unit">单位</param>
        /// <param name="Retail">零售价</param>
        private void GetMerchandiseDetail(string merchandiseID, ref string Unit, ref decimal Retail)
        {
            // Copies the unit and retail price of the first row matching merchandiseID, ignoring
            // case and spaces. If nothing matches, Unit and Retail keep the caller's values.
            for (int i = 0; i < FormMain.MerchandiseInfo.MerchandiseListDS.Tables[0].Rows.Count; i++)
            {
                if (FormMain.MerchandiseInfo.MerchandiseListDS.Tables[0].Rows[i]["商品内码"].ToString().Trim().ToUpper() == merchandiseID.Trim().ToUpper())
                {
                    Unit = FormMain.MerchandiseInfo.MerchandiseListDS.Tables[0].Rows[i]["计量单位"].ToString();
                    Retail = decimal.Parse(FormMain.MerchandiseInfo.MerchandiseListDS.Tables[0].Rows[i]["零售价"].ToString());
                    return;
                }
            }
        }

        private void textBoxShortName_Leave(object sender, System.EventArgs e)
        {
            // During Leave, ActiveControl is already the control that is receiving focus, which is
            // how the checks below know where the user is going.
            Control ctlActivatedControl = this.ActiveControl;

            // Lookup is skipped when moving to Cancel or to the tree picker button, and when the
            // name is not in the "尚未检查" state (already resolved).
            if ((ctlActivatedControl != buttonCancel) &&
                ctlActivatedControl != this.buttonSelectMerchandise &&
                this.merchandiseNameState == "尚未检查")
            {
                this.Refresh();
                string ShortName = textBoxShortName.Text.Trim();
                if (ShortName != "")
                {
                    string strMessage = "";
                    if (ClassData.CheckStringLength(ShortName, 200, "商品名称或编码", ref strMessage) == true)
                    {
                        if (AllowDecode == true)
                        {
                            // The storage lookup below uses whatever operatingMerchandiseID holds
                            // after Decode returns.
                            Decode();

                            //得到当前商品的仓库库存信息
                            string ErrorMessage = "";

                            if (FormMain.MerchandiseStorage.GetMerchandiseStorageBalanceList(operatingMerchandiseID,
                                                                                  ref this.MerchandiseStorageDS,
                                                                                  ref ErrorMessage) == true)
                            {
                                decimal balance = GetBalance(this.WarehouseName);
                                textBoxStorageBalance.Text = balance.ToString("0.######");
                                if (WarehouseName == "")
                                {
                                    textBoxStorageBalance.Text += " [总库存]";
                                }
                                else
                                {
                                    textBoxStorageBalance.Text += " [" + WarehouseName + "]";
                                }
                            }
                            else
                            {
                                textBoxStorageBalance.Text = "未能获得当前库存数量";
                            }
                        }
                    }
                    else
                    {
                        MessageBox.Show(this, strMessage, "商品名称或编码无效", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        textBoxShortName.SelectAll();
                        textBoxShortName.Focus();
                    }
                }
                else
                {
                    // Moving straight to a save button shows no message here, because CheckData
                    // will report the empty name during the save.
                    if (ctlActivatedControl != this.buttonSaveClose && ctlActivatedControl != this.buttonSaveNew)
                    {
                        MessageBox.Show(this, "“商品”不能为空，请输入商品名称或编码。", "商品名称或编码无效", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                    textBoxShortName.SelectAll();
                    textBoxShortName.Focus();
                }
            }
        }


        /// <summary>
        /// Resolves the typed text through MerchandiseListDecode. On a match it fills the ID,
        /// display name, unit, retail price, default price and discount; otherwise it reports the
        /// failure and refocuses the name box.
        /// </summary>
        private void Decode()
        {
            //编码解码

            string ErrorMessage = "";
            string DecodeShortName = this.textBoxShortName.Text.Trim();

            if (FormMain.MerchandiseInfo.MerchandiseListLoad("是", ref ErrorMessage) == true)
            {
                DataRow selectedDataRow = FormMain.MerchandiseInfo.MerchandiseListDS.Tables[0].NewRow();

                this.Refresh();
                // A null result means the text matched no merchandise.
                selectedDataRow = FormMain.MerchandiseInfo.MerchandiseListDecode(DecodeShortName, false);
                this.Refresh();


                if (selectedDataRow != null)
                {
                    // The display name written next replaces what the user typed;
                    // merchandiseNameState is set to "有效" only after that write, for the same
                    // TextChanged reason as elsewhere.
                    operatingMerchandiseID = selectedDataRow["商品内码"].ToString();
                    this.textBoxShortName.Text = FormMain.MerchandiseInfo.GetMerchandiseShowName(operatingMerchandiseID);
                    merchandiseNameState = "有效";

                    textBoxUnit.Text = selectedDataRow["计量单位"].ToString();

                    //零售价
                    decimal Retail = decimal.Parse(selectedDataRow["零售价"].ToString());                    
                    textBoxRetailPrice.Text = Retail.ToString("0.00####");

                    if (MemberLevel != "")
                    {
                        decimal memberPrice = GetMemberPrice(operatingMerchandiseID, MemberLevel, ref  ErrorMessage);

                        if (memberPrice >= 0)
                        {
                            textBoxPrice.Text = memberPrice.ToString("0.00####");
                            textBoxDiscount.Text = GetDiscount();
                        }
                        else
                        {
                            if (ErrorMessage == "")
                            {
                                textBoxPrice.Text = textBoxRetailPrice.Text;
                                textBoxDiscount.Text = GetDiscount();
                            }
                            else
                            {
                                MessageBox.Show(this, ErrorMessage, "装载商品会员价失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                textBoxShortName.SelectAll();
                                textBoxShortName.Focus();
                                // Returns before setting a price, so the price box keeps its
                                // earlier text when member prices fail to load.
                                return;
                            }
                        }
                    }
                    else
                    {
                        textBoxPrice.Text = Retail.ToString("0.00####");
                        textBoxDiscount.Text = GetDiscount();
                    }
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
                ErrorMessage += "错误代码：0504090900。装载商品基本信息列表失败。\n";
                MessageBox.Show(this, ErrorMessage, "装载商品基本信息列表失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                textBoxShortName.SelectAll();
                textBoxShortName.Focus();
            }
        }

        private void buttonCancel_Click(object sender, System.EventArgs e)
        {
            // The focus check lets the current field's Leave handlers run first; Close then goes
            // through FormClosing, which may still ask to save.
            this.buttonCancel.Focus();
            if (this.buttonCancel.Focused == true)
            {
                this.Close();
            }
        }

        private void textBoxPrice_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // Moving focus to the amount triggers textBoxPrice_Leave, which validates the price
            // and updates the subtotal.
            if (e.KeyCode == Keys.Enter)
            {
                this.textBoxAmount.Focus();
            }
        }

        private void textBoxAmount_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // Enter in the amount box moves to save-and-new in add mode and to save-and-close in
            // edit mode. The focus change runs textBoxAmount_Leave first.
            if (e.KeyCode == Keys.Enter)
            {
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

        /// <summary>
        /// 根据仓库名，从当前商品库存情况表中得到库存量
        /// 如输入的仓库名为空字符串，则返回该商品当前总库存量
        /// </summary>
        private decimal GetBalance(string WarehouseName)
        {
            // Returns the balance of the named warehouse, or the sum over all warehouses when the
            // name is empty. Example: rows A=10 and B=5.5 give 15.5 for "", 5.5 for "B" and 0 for
            // an unknown "C".
            decimal returned = 0;

            if (WarehouseName != "")
            {
                for (int i = 0; i < this.MerchandiseStorageDS.Tables[0].Rows.Count; i++)
                {
                    string thisWarehouseName = this.MerchandiseStorageDS.Tables[0].Rows[i]["仓库"].ToString();
                    // Stops at the first matching row; a warehouse that is missing from the table
                    // leaves the result at 0.
                    if (WarehouseName == thisWarehouseName)
                    {
                        returned = decimal.Parse(this.MerchandiseStorageDS.Tables[0].Rows[i]["数量余额"].ToString());
                        break;
                    }
                }
            }
            else
            {
                for (int i = 0; i < this.MerchandiseStorageDS.Tables[0].Rows.Count; i++)
                {
                    returned += decimal.Parse(this.MerchandiseStorageDS.Tables[0].Rows[i]["数量余额"].ToString());
                }
            }

            return returned;
        }


        #region 会员价格相关方法

        /// <summary>
        /// 得到会员价格
        /// </summary>
        /// <param name="merchandiseID"></param>
        /// <param name="MemberLevel"></param>
        /// <param name="ErrorMessage"></param>
        /// <returns></returns>
        private decimal GetMemberPrice(string merchandiseID, string MemberLevel, ref string ErrorMessage)
        {
            // Returns -1 when the price table fails to load, no row matches, or the stored value
            // does not parse. Callers tell load errors apart by a non-empty ErrorMessage.
            decimal returned = -1;

            if (FormMain.MemberPrice.AllLoad(ref ErrorMessage) == true)
            {
                // Single quotes are doubled for DataTable.Select, so an ID such as A'B becomes the
                // literal 'A''B' and does not break the filter.
                string SelectString = "商品内码='" + (merchandiseID ?? "").Replace("'", "''") + "' AND 会员等级='" + (MemberLevel ?? "").Replace("'", "''") + "'";
                DataRow[] selectDataRow = FormMain.MemberPrice.AllMemberPriceListDS.Tables[0].Select(SelectString);

                if (selectDataRow.Length > 0)
                {
                    try
                    {
                        returned = decimal.Parse(selectDataRow[0]["会员价"].ToString());
                    }
                    catch { }
                }
            }
            return returned;
        }




        #endregion




        #region 折扣率相关方法

        /// <summary>
        /// 得到折扣率
        /// </summary>
        /// <returns></returns>
        private string GetDiscount()
        {
            // Returns the price as a whole percentage of the retail price, or "" when retail is
            // zero or invalid or the percentage rounds to 0. Example: retail 12 and price 9 give
            // "75".
            string discount = "";

            //零售价
            decimal retailPrice = 0;

            string retailPriceStr = this.textBoxRetailPrice.Text.Trim();
            if (ClassData.IsValidNumber(retailPriceStr) == true)
            {
                retailPrice = decimal.Parse(retailPriceStr);
            }


            //实际售价
            decimal price = 0;
            string priceStr = this.textBoxPrice.Text.Trim();

            if (ClassData.IsValidNumber(priceStr) == true)
            {

                price = decimal.Parse(priceStr);
            }


            if (retailPrice != 0)
            {
                // Math.Round on a decimal rounds halves to even: retail 8 and price 5 give 62.5,
                // shown as "62"; price 10 on retail 12 gives 83.33, shown as "83".
                decimal discountDecimal = Math.Round(price / retailPrice * 100);
                if (discountDecimal != 0)
                {
                    discount = discountDecimal.ToString();
                }
            }

            return discount;
        }

        /// <summary>
        /// 处理折扣率中的回车事件，并转移焦点到销售数量
        /// </summary>
        private void textBoxDiscount_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // Moving focus away triggers textBoxDiscount_Leave, which turns the percentage into a
            // price.
            if (e.KeyCode == Keys.Enter)
            {
                this.textBoxAmount.Focus();
            }
        }


        /// <summary>
        /// 得到折扣百分比数，如果输入的百分比正确，
        /// 则将实际售价设为零售价*折扣率，如果不正确，提示错误消息。
        /// </summary>
        private void textBoxDiscount_Leave(object sender, System.EventArgs e)
        {
            string discount = this.textBoxDiscount.Text.Trim();
            
            // An empty discount means no discount: it becomes 100, the price is reset to the
            // retail price, and the box is disabled again.
            if (discount == "")
            {
                this.textBoxDiscount.Text = "100";
                this.textBoxPrice.Text = textBoxRetailPrice.Text;
                this.textBoxDiscount.Enabled = false;
                return;
            }
          

            if (ClassData.IsValidInteger(discount) == true)
            {
                int discountInt = int.Parse(discount);
                // Only whole numbers from 1 to 100 are accepted, so the discount can lower the
                // price but never raise it.
                if (discountInt > 100 || discountInt < 1)
                {
                    MessageBox.Show(this, "“折扣”只能是 1 到 100 的整数，请重新输入。", "折扣无效", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    this.textBoxDiscount.SelectAll();
                    this.textBoxDiscount.Focus();
                    return;
                }


                //零售价
                decimal retailPrice = 0;

                string retailPriceStr = this.textBoxRetailPrice.Text.Trim();
                if (ClassData.IsValidNumber(retailPriceStr) == true)
                {
                    retailPrice = decimal.Parse(retailPriceStr);
                }


                decimal priceDecimal = 0;


                if (retailPrice != 0)
                {
                    // Rounded to cents: retail 19.99 at 85 gives 16.9915, which becomes 16.99. A
                    // zero or invalid retail price gives a price of 0.00.
                    priceDecimal = Math.Round(retailPrice * discountInt / 100, 2);
                }
                
                this.textBoxPrice.Text = priceDecimal.ToString("0.00");

                // Discount mode ends after one use; F5 must be pressed again to re-enter a
                // discount.
                this.textBoxDiscount.Enabled = false;

                this.textBoxPrice.SelectAll();
                this.textBoxPrice.Focus();
            }
            else
            {
                MessageBox.Show(this, "“折扣”只能是 1 到 100 的整数，请重新输入。", "折扣无效", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                this.textBoxDiscount.SelectAll();
                this.textBoxDiscount.Focus();
            }

        }

        #endregion

        private void textBoxShortName_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            // The name box is multiline, so Enter would insert a line break. Marking it handled
            // suppresses that and moves to the price, which runs textBoxShortName_Leave to resolve
            // the name.
            if (e.KeyChar == '\r')
            {
                e.Handled = true;
                this.textBoxPrice.SelectAll();
                this.textBoxPrice.Focus();
            }
        }




        /// <summary>
        /// Shows the button's Alt shortcut 20 pixels to the right of the last recorded cursor
        /// position.
        /// </summary>
        private void buttonSaveNew_MouseHover(object sender, System.EventArgs e)
        {
            labelKeyTip.Left = MouseX + 20;
            labelKeyTip.Top = MouseY;
            labelKeyTip.Text = "Alt+S";
            labelKeyTip.Show();
        }

        private void buttonSaveNew_MouseLeave(object sender, System.EventArgs e)
        {
            labelKeyTip.Hide();
        }

        private void buttonSaveNew_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // Turns the button-relative mouse position into form coordinates. Example: button at
            // (19, 320) and mouse at (10, 5) give (29, 325). The current Left and Top are used, so
            // the 54-pixel shift from Load is included.
            MouseX = e.X + buttonSaveNew.Left;
            MouseY = e.Y + buttonSaveNew.Top;
        }

        private void buttonSaveClose_MouseHover(object sender, System.EventArgs e)
        {
            // Same tip placement as buttonSaveNew_MouseHover, with this button's Alt+Q shortcut.
            labelKeyTip.Left = MouseX + 20;
            labelKeyTip.Top = MouseY;
            labelKeyTip.Text = "Alt+Q";
            labelKeyTip.Show();
        }

        private void buttonSaveClose_MouseLeave(object sender, System.EventArgs e)
        {
            labelKeyTip.Hide();
        }

        private void buttonSaveClose_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // Converts to form coordinates with this button's current offset, as in
            // buttonSaveNew_MouseMove.
            MouseX = e.X + buttonSaveClose.Left;
            MouseY = e.Y + buttonSaveClose.Top;
        }

        private void buttonCancel_MouseHover(object sender, System.EventArgs e)
        {
            // Same tip placement, with the Alt+C shortcut of the Cancel button.
            labelKeyTip.Left = MouseX + 20;
            labelKeyTip.Top = MouseY;
            labelKeyTip.Text = "Alt+C";
            labelKeyTip.Show();
        }

        private void buttonCancel_MouseLeave(object sender, System.EventArgs e)
        {
            labelKeyTip.Hide();
        }

        private void buttonCancel_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // Converts to form coordinates with the Cancel button's offset, so the tip follows
            // whichever button was hovered last.
            MouseX = e.X + buttonCancel.Left;
            MouseY = e.Y + buttonCancel.Top;
        }
	}
}
