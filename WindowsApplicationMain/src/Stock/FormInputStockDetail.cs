/*
 * Edits one line of a purchase or return slip. The user identifies an item in one of two ways:
 * typing a name or code, which is decoded against the shared merchandise list, or picking it in a
 * tree dialog. The user then enters unit price and quantity and chooses a warehouse. The
 * constructor receives the owning FormInputStock, the slip's position in
 * FormMain.Stock.StockDetail and, for an existing line, its number and row. The first Activated
 * event loads the merchandise and warehouse lists, then either fills the boxes from that row or
 * assigns the next line number. Every save runs SaveStockDetail, which validates with CheckData,
 * adds or updates the line in the shared ClassStockDetail and has the parent refresh its grid,
 * total and selection. The string merchandiseNameState gates validation, the F5 retail price edit
 * and the price dialog; ReturnMode relabels the form and stores quantities as negatives.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

namespace WindowsApplicationMain.Stock
{
	/// <summary>
	/// 进货商品信息输入窗体[所属解决方案：进销存系统，Visual Studio 2005开发，Visual C#.NET编程]
	/// </summary>
	public class FormInputStockDetail : System.Windows.Forms.Form
	{
        /// <summary>
        /// Save-and-close button; it and the other two bottom buttons share labelKeyTip through
        /// their MouseMove and MouseHover handlers, which show the Alt shortcut next to the
        /// pointer.
        /// </summary>
        private System.Windows.Forms.Button buttonSaveClose;
        private System.Windows.Forms.Button buttonCancel;
        /// <summary>
        /// Save-and-new is enabled only by textBoxShortName_TextChanged while a new line is being
        /// added (OperatingNumber is -1), so it stays disabled whenever an existing line is edited.
        /// </summary>
        private System.Windows.Forms.Button buttonSaveNew;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label labelPrice;
        private System.Windows.Forms.Label labelAmount;
        private System.Windows.Forms.Label labelMoney;
        private System.Windows.Forms.Label labelWarehouse;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button buttonSelectMerchandise;
        private System.Windows.Forms.Label label6;
        /// <summary>
        /// Drop-down list of warehouses filled by FormMain.Warehouse.FillComboBox; the handlers in
        /// this form treat the text '- 请选择 -' or an empty text as no warehouse chosen.
        /// </summary>
        private System.Windows.Forms.ComboBox comboBoxWarehouse;
        /// <summary>
        /// Read-only line number, filled from the stored row or from CSD.GetNewNumber and parsed as
        /// an int by every save path.
        /// </summary>
        private System.Windows.Forms.TextBox textBoxNumber;
        /// <summary>
        /// Multiline box for a name or code; its KeyDown and KeyPress handlers both swallow Enter,
        /// so no newline is inserted and focus jumps to the price box.
        /// </summary>
        private System.Windows.Forms.TextBox textBoxShortName;
        private System.Windows.Forms.TextBox textBoxPrice;
        private System.Windows.Forms.TextBox textBoxAmount;
        /// <summary>
        /// Read-only subtotal written by SetMoney; CheckData parses this text again to enforce the
        /// 14-digit limit before saving.
        /// </summary>
        private System.Windows.Forms.TextBox textBoxMoney;
        private System.Windows.Forms.TextBox textBoxUnit;
        private System.Windows.Forms.Button buttonManagmentWarehouse;
        /// <summary>
        /// Read-only stock display, written from MerchandiseStorageDS either as one warehouse's
        /// balance or as the sum of all rows tagged [总库存], or as a failure text when no balances
        /// are loaded.
        /// </summary>
        private System.Windows.Forms.TextBox textBoxStorageBalance;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label9;
        /// <summary>
        /// The memo box is hidden and disabled by the designer, yet its text is still
        /// length-checked in CheckData and passed to Add or Update on every save.
        /// </summary>
        private System.Windows.Forms.RichTextBox richTextBoxMemo;
        /// <summary>
        /// One hint label reused by four buttons; each hover handler moves it near the last
        /// recorded pointer position and sets that button's shortcut text.
        /// </summary>
        private System.Windows.Forms.Label labelKeyTip;
        /// <summary>
        /// Retail price box stays read-only until F5 unlocks it for a resolved item; its Leave
        /// handler writes the typed price back to the item and locks the box again on success.
        /// </summary>
        private System.Windows.Forms.TextBox textBoxSellPrice;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Button BTSetSellInfo;

        //标识该窗体活动状态的标志
        bool FirstActive = true;          
        //从进货单头信息输入窗体传过来的本窗体将操作的进货信息的唯一标识符
        string OperatingStockID = "";     
        //将操作的本次进货单中的进货商品信息在独立构件中的存储位置
        int OperatingStockRow = -1;       
        //将操作的本次进货单中的进货商品信息的唯一标识符
        int OperatingNumber = -1;         
        //将操作的本次进货单中的进货商品信息在本次进货单中的存储位置
        int OperatingNumberRow = -1;      
        //将操作的本次进货单中的进货商品信息的商品ID
        string operatingMerchandiseID = "";

        //标识回车时是否执行编码识别的标志        
        bool AllowDecode = true;
        //定义一个用于记录商品打开时默认所在商品树上的种类的变量
        string DefaultCategory = "";
        //标识是否已经装载商品库存余额列表的标志
        bool MerchandiseStorageLoaded = false;
        //定义一个用于存放商品库存余额列表的数据集
        DataSet MerchandiseStorageDS = new DataSet();
        //定义一个简述商品名称编辑结果的标志
        string merchandiseNameState = "空"; // 编码如下："空"代表未输入，"有效"代表输入有效且已取得店内码，"无效"代表商品名称无效
        //定义一个变量用于记录商品的零售价格
        decimal RetailPrice;
        //定义一个变量用于记录商品的最低售价
        decimal MinPrice;
        //定义一个变量用于记录商品是不是积分商品（是或否）
        string IsIntegral = "否";
        //定义一个变量用于记录商品的积分单价
        decimal IntegralPrice;

        //标识当前窗体为进货窗体（还是退货窗体）的标志
        bool ReturnMode = false;

        //定义一个变量用于记录手动更改的零售价格
        public decimal UserSetSellPrice = -1;

        //定义一个变量用于当前鼠标X轴的位置
        int MouseX;
        //定义一个变量用于当前鼠标Y轴的位置
        int MouseY;

        //定义一个用于指向上一级窗体的引用
        FormInputStock ParentWindow;
		//数据修改标志
		bool DataModified;

		//必需的设计器变量
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// 进货商品详细窗体类构造器
		/// </summary>
		/// <param name="ISW">将要操作的进货商品的进货信息所在详细窗体的引用</param>
        /// <param name="StockID">将要操作的进货商品的进货商品的进货单的ID</param>
		/// <param name="StockRow">将要操作的进货商品的进货单的行</param>
        /// <param name="Number">将要操作的进货商品的进货信息的单内序号</param>
        /// <param name="NumberRow">将要操作的进货商品的进货信息的单内行</param>
		/// <param name="returnMode">标识当前窗体为进货窗体（还是退货窗体）的标志</param>
        public FormInputStockDetail(FormInputStock ISW, string StockID, int StockRow, int Number, int NumberRow, bool returnMode)
		{
			//
			// Windows 窗体设计器支持所必需的
			//
			InitializeComponent();

            // The parent reference is used after each save to refresh the parent's grid row, total
            // text and selection. StockRow indexes FormMain.Stock.StockDetail. Number is -1 for a
            // new line, or the number of the line at NumberRow that is being edited.
            ParentWindow = ISW;
            OperatingStockID = StockID;
            OperatingStockRow = StockRow;
            OperatingNumber = Number;
            OperatingNumberRow = NumberRow;
            // ReturnMode is read by Load to relabel the form, by the message branches to word
            // errors as returns, and by SaveStockDetail to negate the quantity.
            ReturnMode = returnMode;
		}

		/// <summary>
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// InitializeComponent never assigns components, so the null check keeps this branch
			// from calling Dispose on null.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

        #region Windows 窗体设计器生成的代码
        /// <summary>
        /// 设计器支持所需的方法
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormInputStockDetail));
            this.buttonSaveClose = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonSaveNew = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.labelPrice = new System.Windows.Forms.Label();
            this.labelAmount = new System.Windows.Forms.Label();
            this.labelMoney = new System.Windows.Forms.Label();
            this.labelWarehouse = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.buttonSelectMerchandise = new System.Windows.Forms.Button();
            this.label6 = new System.Windows.Forms.Label();
            this.comboBoxWarehouse = new System.Windows.Forms.ComboBox();
            this.textBoxNumber = new System.Windows.Forms.TextBox();
            this.textBoxShortName = new System.Windows.Forms.TextBox();
            this.textBoxPrice = new System.Windows.Forms.TextBox();
            this.textBoxAmount = new System.Windows.Forms.TextBox();
            this.textBoxMoney = new System.Windows.Forms.TextBox();
            this.textBoxUnit = new System.Windows.Forms.TextBox();
            this.buttonManagmentWarehouse = new System.Windows.Forms.Button();
            this.textBoxStorageBalance = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.richTextBoxMemo = new System.Windows.Forms.RichTextBox();
            this.labelKeyTip = new System.Windows.Forms.Label();
            this.textBoxSellPrice = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.BTSetSellInfo = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // buttonSaveClose
            // 
            this.buttonSaveClose.Location = new System.Drawing.Point(113, 310);
            this.buttonSaveClose.Name = "buttonSaveClose";
            this.buttonSaveClose.Size = new System.Drawing.Size(81, 23);
            this.buttonSaveClose.TabIndex = 120;
            this.buttonSaveClose.Text = "保存并退出&Q";
            this.buttonSaveClose.MouseLeave += new System.EventHandler(this.buttonSaveClose_MouseLeave);
            this.buttonSaveClose.Click += new System.EventHandler(this.buttonSaveClose_Click);
            this.buttonSaveClose.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonSaveClose_MouseMove);
            this.buttonSaveClose.MouseHover += new System.EventHandler(this.buttonSaveClose_MouseHover);
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(205, 310);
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
            this.buttonSaveNew.Location = new System.Drawing.Point(23, 310);
            this.buttonSaveNew.Name = "buttonSaveNew";
            this.buttonSaveNew.Size = new System.Drawing.Size(80, 23);
            this.buttonSaveNew.TabIndex = 110;
            this.buttonSaveNew.Text = "保存并新增&S";
            this.buttonSaveNew.MouseLeave += new System.EventHandler(this.buttonSaveNew_MouseLeave);
            this.buttonSaveNew.Click += new System.EventHandler(this.buttonSaveNew_Click);
            this.buttonSaveNew.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonSaveNew_MouseMove);
            this.buttonSaveNew.MouseHover += new System.EventHandler(this.buttonSaveNew_MouseHover);
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(10, 45);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(62, 23);
            this.label2.TabIndex = 44;
            this.label2.Text = "商品";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelPrice
            // 
            this.labelPrice.Location = new System.Drawing.Point(10, 207);
            this.labelPrice.Name = "labelPrice";
            this.labelPrice.Size = new System.Drawing.Size(62, 18);
            this.labelPrice.TabIndex = 45;
            this.labelPrice.Text = "进货单价";
            this.labelPrice.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelAmount
            // 
            this.labelAmount.Location = new System.Drawing.Point(10, 233);
            this.labelAmount.Name = "labelAmount";
            this.labelAmount.Size = new System.Drawing.Size(62, 18);
            this.labelAmount.TabIndex = 46;
            this.labelAmount.Text = "进货数量";
            this.labelAmount.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelMoney
            // 
            this.labelMoney.Location = new System.Drawing.Point(10, 259);
            this.labelMoney.Name = "labelMoney";
            this.labelMoney.Size = new System.Drawing.Size(62, 18);
            this.labelMoney.TabIndex = 47;
            this.labelMoney.Text = "小计金额";
            this.labelMoney.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelWarehouse
            // 
            this.labelWarehouse.Location = new System.Drawing.Point(10, 285);
            this.labelWarehouse.Name = "labelWarehouse";
            this.labelWarehouse.Size = new System.Drawing.Size(62, 18);
            this.labelWarehouse.TabIndex = 49;
            this.labelWarehouse.Text = "入库到";
            this.labelWarehouse.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label8
            // 
            this.label8.Location = new System.Drawing.Point(10, 129);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(62, 18);
            this.label8.TabIndex = 50;
            this.label8.Text = "计量单位";
            this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(10, 5);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(62, 23);
            this.label1.TabIndex = 43;
            this.label1.Text = "序号";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // buttonSelectMerchandise
            // 
            this.buttonSelectMerchandise.Font = new System.Drawing.Font("宋体", 3.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonSelectMerchandise.Location = new System.Drawing.Point(258, 46);
            this.buttonSelectMerchandise.Name = "buttonSelectMerchandise";
            this.buttonSelectMerchandise.Size = new System.Drawing.Size(21, 20);
            this.buttonSelectMerchandise.TabIndex = 30;
            this.buttonSelectMerchandise.Text = "...";
            this.buttonSelectMerchandise.Click += new System.EventHandler(this.buttonSelectMerchandise_Click);
            // 
            // label6
            // 
            this.label6.ForeColor = System.Drawing.SystemColors.ActiveCaption;
            this.label6.Location = new System.Drawing.Point(79, 83);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(202, 42);
            this.label6.TabIndex = 42;
            this.label6.Text = "您可以在这里输入商品编号、名称，也可以在这里输入商品的条形码、店内码或助记码等编码";
            // 
            // comboBoxWarehouse
            // 
            this.comboBoxWarehouse.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxWarehouse.FormattingEnabled = true;
            this.comboBoxWarehouse.Location = new System.Drawing.Point(79, 284);
            this.comboBoxWarehouse.Name = "comboBoxWarehouse";
            this.comboBoxWarehouse.Size = new System.Drawing.Size(175, 20);
            this.comboBoxWarehouse.TabIndex = 90;
            this.comboBoxWarehouse.SelectedIndexChanged += new System.EventHandler(this.comboBoxWarehouse_SelectedIndexChanged);
            this.comboBoxWarehouse.KeyDown += new System.Windows.Forms.KeyEventHandler(this.comboBoxWarehouse_KeyDown);
            // 
            // textBoxNumber
            // 
            this.textBoxNumber.Location = new System.Drawing.Point(79, 6);
            this.textBoxNumber.Name = "textBoxNumber";
            this.textBoxNumber.ReadOnly = true;
            this.textBoxNumber.Size = new System.Drawing.Size(200, 21);
            this.textBoxNumber.TabIndex = 10;
            this.textBoxNumber.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // textBoxShortName
            // 
            this.textBoxShortName.Location = new System.Drawing.Point(79, 32);
            this.textBoxShortName.Multiline = true;
            this.textBoxShortName.Name = "textBoxShortName";
            this.textBoxShortName.Size = new System.Drawing.Size(175, 48);
            this.textBoxShortName.TabIndex = 20;
            this.textBoxShortName.Leave += new System.EventHandler(this.textBoxShortName_Leave);
            this.textBoxShortName.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxShortName_KeyPress);
            this.textBoxShortName.TextChanged += new System.EventHandler(this.textBoxShortName_TextChanged);
            this.textBoxShortName.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxShortName_KeyDown);
            // 
            // textBoxPrice
            // 
            this.textBoxPrice.Location = new System.Drawing.Point(79, 206);
            this.textBoxPrice.Name = "textBoxPrice";
            this.textBoxPrice.Size = new System.Drawing.Size(200, 21);
            this.textBoxPrice.TabIndex = 60;
            this.textBoxPrice.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.textBoxPrice.Enter += new System.EventHandler(this.textBoxPrice_Enter);
            this.textBoxPrice.Leave += new System.EventHandler(this.textBoxPrice_Leave);
            this.textBoxPrice.TextChanged += new System.EventHandler(this.textBoxPrice_TextChanged);
            this.textBoxPrice.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxPrice_KeyDown);
            // 
            // textBoxAmount
            // 
            this.textBoxAmount.Location = new System.Drawing.Point(79, 232);
            this.textBoxAmount.Name = "textBoxAmount";
            this.textBoxAmount.Size = new System.Drawing.Size(200, 21);
            this.textBoxAmount.TabIndex = 70;
            this.textBoxAmount.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.textBoxAmount.Enter += new System.EventHandler(this.textBoxAmount_Enter);
            this.textBoxAmount.Leave += new System.EventHandler(this.textBoxAmount_Leave);
            this.textBoxAmount.TextChanged += new System.EventHandler(this.textBoxAmount_TextChanged);
            this.textBoxAmount.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxAmount_KeyDown);
            // 
            // textBoxMoney
            // 
            this.textBoxMoney.Location = new System.Drawing.Point(79, 258);
            this.textBoxMoney.Name = "textBoxMoney";
            this.textBoxMoney.ReadOnly = true;
            this.textBoxMoney.Size = new System.Drawing.Size(200, 21);
            this.textBoxMoney.TabIndex = 80;
            this.textBoxMoney.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // textBoxUnit
            // 
            this.textBoxUnit.Location = new System.Drawing.Point(79, 128);
            this.textBoxUnit.Name = "textBoxUnit";
            this.textBoxUnit.ReadOnly = true;
            this.textBoxUnit.Size = new System.Drawing.Size(200, 21);
            this.textBoxUnit.TabIndex = 40;
            this.textBoxUnit.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // buttonManagmentWarehouse
            // 
            this.buttonManagmentWarehouse.Font = new System.Drawing.Font("宋体", 3.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonManagmentWarehouse.Location = new System.Drawing.Point(258, 284);
            this.buttonManagmentWarehouse.Name = "buttonManagmentWarehouse";
            this.buttonManagmentWarehouse.Size = new System.Drawing.Size(21, 20);
            this.buttonManagmentWarehouse.TabIndex = 100;
            this.buttonManagmentWarehouse.Text = "...";
            this.buttonManagmentWarehouse.Click += new System.EventHandler(this.buttonManagmentWarehouse_Click);
            // 
            // textBoxStorageBalance
            // 
            this.textBoxStorageBalance.Location = new System.Drawing.Point(79, 180);
            this.textBoxStorageBalance.Name = "textBoxStorageBalance";
            this.textBoxStorageBalance.ReadOnly = true;
            this.textBoxStorageBalance.Size = new System.Drawing.Size(200, 21);
            this.textBoxStorageBalance.TabIndex = 50;
            this.textBoxStorageBalance.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(10, 181);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(62, 18);
            this.label3.TabIndex = 53;
            this.label3.Text = "当前库存";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label9
            // 
            this.label9.Enabled = false;
            this.label9.Location = new System.Drawing.Point(12, 339);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(62, 18);
            this.label9.TabIndex = 51;
            this.label9.Text = "备注";
            this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label9.Visible = false;
            // 
            // richTextBoxMemo
            // 
            this.richTextBoxMemo.Enabled = false;
            this.richTextBoxMemo.Location = new System.Drawing.Point(81, 339);
            this.richTextBoxMemo.Name = "richTextBoxMemo";
            this.richTextBoxMemo.Size = new System.Drawing.Size(200, 54);
            this.richTextBoxMemo.TabIndex = 18;
            this.richTextBoxMemo.Text = "";
            this.richTextBoxMemo.Visible = false;
            this.richTextBoxMemo.TextChanged += new System.EventHandler(this.richTextBoxMemo_TextChanged);
            // 
            // labelKeyTip
            // 
            this.labelKeyTip.BackColor = System.Drawing.SystemColors.Info;
            this.labelKeyTip.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelKeyTip.Location = new System.Drawing.Point(10, 305);
            this.labelKeyTip.Name = "labelKeyTip";
            this.labelKeyTip.Size = new System.Drawing.Size(62, 16);
            this.labelKeyTip.TabIndex = 518;
            this.labelKeyTip.Text = "Alt+Enter";
            this.labelKeyTip.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelKeyTip.Visible = false;
            // 
            // textBoxSellPrice
            // 
            this.textBoxSellPrice.Location = new System.Drawing.Point(79, 154);
            this.textBoxSellPrice.Name = "textBoxSellPrice";
            this.textBoxSellPrice.ReadOnly = true;
            this.textBoxSellPrice.Size = new System.Drawing.Size(115, 21);
            this.textBoxSellPrice.TabIndex = 43;
            this.textBoxSellPrice.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.textBoxSellPrice.Leave += new System.EventHandler(this.textBoxSellPrice_Leave);
            this.textBoxSellPrice.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxSellPrice_KeyDown);
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(10, 155);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(62, 18);
            this.label4.TabIndex = 520;
            this.label4.Text = "F5零售价";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // BTSetSellInfo
            // 
            this.BTSetSellInfo.Location = new System.Drawing.Point(200, 153);
            this.BTSetSellInfo.Name = "BTSetSellInfo";
            this.BTSetSellInfo.Size = new System.Drawing.Size(80, 23);
            this.BTSetSellInfo.TabIndex = 45;
            this.BTSetSellInfo.Text = "售价信息&I";
            this.BTSetSellInfo.MouseLeave += new System.EventHandler(this.BTSetSellInfo_MouseLeave);
            this.BTSetSellInfo.Click += new System.EventHandler(this.BTSetSellInfo_Click);
            this.BTSetSellInfo.MouseMove += new System.Windows.Forms.MouseEventHandler(this.BTSetSellInfo_MouseMove);
            this.BTSetSellInfo.MouseHover += new System.EventHandler(this.BTSetSellInfo_MouseHover);
            // 
            // FormInputStockDetail
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(303, 343);
            this.ControlBox = false;
            this.Controls.Add(this.labelKeyTip);
            this.Controls.Add(this.textBoxSellPrice);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.textBoxStorageBalance);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.buttonSaveClose);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonSaveNew);
            this.Controls.Add(this.richTextBoxMemo);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.buttonManagmentWarehouse);
            this.Controls.Add(this.textBoxUnit);
            this.Controls.Add(this.textBoxMoney);
            this.Controls.Add(this.textBoxAmount);
            this.Controls.Add(this.textBoxPrice);
            this.Controls.Add(this.textBoxShortName);
            this.Controls.Add(this.textBoxNumber);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.comboBoxWarehouse);
            this.Controls.Add(this.labelWarehouse);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.buttonSelectMerchandise);
            this.Controls.Add(this.labelMoney);
            this.Controls.Add(this.labelAmount);
            this.Controls.Add(this.labelPrice);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.BTSetSellInfo);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormInputStockDetail";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "输入进货商品信息";
            this.Activated += new System.EventHandler(this.FormInputStockDetail_Activated);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormInputStockDetail_FormClosing);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormInputStockDetail_KeyDown);
            this.Load += new System.EventHandler(this.FormInputStockDetail_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        /// <summary>
        /// 窗体装载时的动作
        /// </summary>
        private void FormInputStockDetail_Load(object sender, System.EventArgs e)
        {
            // KeyPreview lets FormInputStockDetail_KeyDown see F5 before the focused control does,
            // which is how the retail price box can be unlocked from any field.
            this.KeyPreview = true;
            // In return mode only captions and colours change here; the sign flip of the quantity
            // happens in SaveStockDetail, so the user still types positive numbers.
            if (ReturnMode)
            {
                this.Text = "输入退货商品信息";
                labelPrice.Text = "退货单价";
                labelAmount.Text = "退货数量";
                textBoxAmount.ForeColor = Color.Red;
                textBoxMoney.ForeColor = Color.Red;
                labelWarehouse.Text = "退货仓库";
            }
        }
        
        /// <summary>
        /// 窗体在前端加载显示时的动作
        /// </summary>
        private void FormInputStockDetail_Activated(object sender, System.EventArgs e)
        {
            // Activated fires each time the dialog regains focus, for example after the tree
            // picker or a message box closes. FirstActive limits the loading below to the first
            // activation, so values already typed are not overwritten later.
            if (FirstActive)
            {
                // Refresh paints the dialog synchronously before the blocking loads below run.
                this.Refresh();
                FirstActive = false;
                
                // The wait message stays up until the loads and field filling finish; a message
                // box raised by a failed load appears while it is still shown.
                ClassLibraryCommon.ClassWaitMessage OpenWin = new ClassLibraryCommon.ClassWaitMessage("正在装载数据，请稍候......");
                OpenWin.Show();

                //装载商品列表，副窗体有权调用此方法，供副窗体取本系统引用
                LoadMerchandiseInfoList();
                
                //装载仓库列表
                LoadWarehouseList();
                
                // CSD is the shared detail container of the slip being edited; in this method it
                // is used only for numbering in the new-line branch.
                ClassLibraryOperation.Stock.ClassStockDetail CSD = (ClassLibraryOperation.Stock.ClassStockDetail)FormMain.Stock.StockDetail[OperatingStockRow];
                
                // A number of 0 or more means an existing line. Fields come from the stored row,
                // then getMerchandiseSellInfo fills the retail, minimum and integral price data,
                // which SetDetailInfo does not read.
                if (OperatingNumber >= 0)
                {
                    if (ReturnMode)
                    {
                        this.Text = "修改退货商品信息";
                    }
                    else
                    {
                        this.Text = "修改进货商品信息";
                    }
                    //装载将要操作的本次进货单中的进货商品信息详细信息
                    SetDetailInfo();
                    getMerchandiseSellInfo();
                }
                else
                {
                    //装载单内序号
                    int NewNumber = CSD.GetNewNumber();
                    textBoxNumber.Text = NewNumber.ToString();
                    // From the second line on, the previous line's warehouse is preselected.
                    // NewNumber 4 gives BackRow 3, and GetWarehouseShortName then reads row
                    // position 2, the third stored row, when the rows are numbered 1 to n in
                    // order.
                    if (NewNumber > 1)
                    {
                        int BackRow = NewNumber - 1;
                        string ThisWarehouseShortName = GetWarehouseShortName(BackRow);
                        comboBoxWarehouse.Text = ThisWarehouseShortName;
                    }
                    else
                    {
                        // For the first line, index 1 is selected when FormMain.Warehouse has
                        // exactly one row, and index 0 otherwise.
                        if (FormMain.Warehouse.RowCount == 1)
                        {
                            comboBoxWarehouse.SelectedIndex = 1;
                        }
                        else
                        {
                            comboBoxWarehouse.SelectedIndex = 0;
                        }
                    }
                }

                // Filling the boxes above fired the TextChanged and SelectedIndexChanged handlers,
                // which set DataModified and enabled both save buttons. Resetting them here means
                // an untouched dialog closes without the save prompt, and saving stays off until
                // the user changes something.
                DataModified = false;
                OpenWin.Hide();
                buttonSaveNew.Enabled = false;
                buttonSaveClose.Enabled = false;
                // Input always starts at the item box, both for a new line and for an edit.
                textBoxShortName.Focus();
            }
        }

        /// <summary>
        /// 获取商品的零售价格信息
        /// </summary>
        private void getMerchandiseSellInfo()
        {
            // Reloads the merchandise list and looks up operatingMerchandiseID. It copies retail
            // price, minimum price, integral flag and integral unit price into the fields later
            // handed to FormMerchandiseSetSellPrice. Each numeric column is taken only when
            // IsValidNumber accepts it; otherwise the field keeps its previous value.
            string ErrorString = "";
            if (FormMain.MerchandiseInfo.MerchandiseListLoad("是", ref ErrorString))
            {
                // The ID is placed between single quotes in a DataTable.Select filter on 商品内码;
                // only the first matching row is used.
                DataRow[] FindRows = FormMain.MerchandiseInfo.MerchandiseListDS.Tables[0].Select("商品内码='" + operatingMerchandiseID + "'");
                if (FindRows.Length > 0)
                {
                    if (ClassLibraryCommon.ClassData.IsValidNumber(FindRows[0]["零售价"].ToString()))
                    {
                        // The format '0.00####' keeps at least two and at most six decimals: 12.5
                        // shows as 12.50 and 3.1234567 as 3.123457.
                        textBoxSellPrice.Text = decimal.Parse(FindRows[0]["零售价"].ToString()).ToString("0.00####");
                        RetailPrice = decimal.Parse(FindRows[0]["零售价"].ToString());
                    }
                    if (ClassLibraryCommon.ClassData.IsValidNumber(FindRows[0]["最低售价"].ToString()))
                    {
                        MinPrice = decimal.Parse(FindRows[0]["最低售价"].ToString());
                    }
                    IsIntegral = FindRows[0]["是否积分"].ToString();
                    if (ClassLibraryCommon.ClassData.IsValidNumber(FindRows[0]["积分单价"].ToString()))
                    {
                        IntegralPrice = decimal.Parse(FindRows[0]["积分单价"].ToString());
                    }
                }
                else
                {
                    // When the ID is not found, ErrorString holds whatever MerchandiseListLoad
                    // left in it, usually empty after a successful load, so mainly the code and
                    // text are shown.
                    MessageBox.Show("错误代码：0801291735，获得商品零售价信息失败。\n" + ErrorString, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            else
            {
                MessageBox.Show("错误代码：0801291734，获得商品零售价信息失败。\n" + ErrorString, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// 根据单内序号找到仓库简称
        /// </summary>
        /// <param name="Number">单内序号</param>
        private string GetWarehouseShortName(int Number)
        {
            // Number is one-based: this reads row position Number - 1 of the slip's detail table
            // and returns its 仓库 text for the combo box. A Number larger than the row count raises
            // an index exception.
            ClassLibraryOperation.Stock.ClassStockDetail CSD = (ClassLibraryOperation.Stock.ClassStockDetail)FormMain.Stock.StockDetail[OperatingStockRow];
            return CSD.StockDetailListDS.Tables[0].Rows[Number - 1]["仓库"].ToString();
        }
        
        /// <summary>
        /// 装载将要操作的进货商品信息详细信息
        /// </summary>
        private void SetDetailInfo()
        {
            // Copies the stored line at position OperatingNumberRow of the slip's detail table
            // into the input boxes. It requires that row to exist and its 进货数量 and 金额 columns to
            // parse as decimals.
            ClassLibraryOperation.Stock.ClassStockDetail CSD = (ClassLibraryOperation.Stock.ClassStockDetail)FormMain.Stock.StockDetail[OperatingStockRow];

            int StockDetailRow = OperatingNumberRow;
            
            //获取单内序号
            textBoxNumber.Text = CSD.StockDetailListDS.Tables[0].Rows[StockDetailRow]["单内序号"].ToString();
            
            //获取商品内码
            operatingMerchandiseID = CSD.StockDetailListDS.Tables[0].Rows[StockDetailRow]["商品内码"].ToString();

            //加载商品库存余额列表
            string ErrorString="";
            // Balances for the item go into MerchandiseStorageDS so later warehouse changes can
            // show stock. On failure MerchandiseStorageLoaded stays false, and
            // comboBoxWarehouse_SelectedIndexChanged then shows the failure text.
            if (FormMain.MerchandiseStorage.GetMerchandiseStorageBalanceList(operatingMerchandiseID, ref MerchandiseStorageDS, ref ErrorString))
            {
                MerchandiseStorageLoaded = true;
            }
            
            //获取商品名称或编码，由商品ID找到
            textBoxShortName.Text = FormMain.MerchandiseInfo.GetMerchandiseShowName(operatingMerchandiseID);
            // Setting textBoxShortName.Text fired TextChanged, which marked the name '尚未检查'.
            // Setting '有效' afterwards keeps Leave from decoding the display name again and lets
            // CheckData accept it.
            merchandiseNameState = "有效";
            //获取计量单位
            textBoxUnit.Text = CSD.StockDetailListDS.Tables[0].Rows[StockDetailRow]["计量单位"].ToString();
            //获取进货单价，保留两位小数
            textBoxPrice.Text = CSD.StockDetailListDS.Tables[0].Rows[StockDetailRow]["进货单价"].ToString();
            textBoxPrice.Text = ClassLibraryCommon.ClassData.MoneyFormat(textBoxPrice.Text);
            //获取进货数量
            decimal ThisAmount = Math.Abs(decimal.Parse(CSD.StockDetailListDS.Tables[0].Rows[StockDetailRow]["进货数量"].ToString()));
            // Return lines are stored with a negative quantity, so Math.Abs shows the positive
            // value the user typed: a stored -4 appears as 4. The format drops trailing zeros, so
            // 2.500 shows as 2.5.
            textBoxAmount.Text = ThisAmount.ToString("0.######");
            //获取小计金额 
            string thisMoney = CSD.StockDetailListDS.Tables[0].Rows[StockDetailRow]["金额"].ToString();
            // The subtotal keeps its stored sign, so a return line shows a negative text such as
            // -40.00.
            textBoxMoney.Text = decimal.Parse(thisMoney).ToString("0.00####");
            //获取入库仓库
            ClassLibraryCommon.ClassData.SetText(ref comboBoxWarehouse, CSD.StockDetailListDS.Tables[0].Rows[StockDetailRow]["仓库"].ToString());
            //备注
            richTextBoxMemo.Text = CSD.StockDetailListDS.Tables[0].Rows[StockDetailRow]["备注"].ToString();
        }

        /// <summary>
        /// 获得键盘按键时的动作
        /// </summary>
        private void FormInputStockDetail_KeyDown(object sender, KeyEventArgs e)
        {
            // F5 works only once an item is resolved. It lifts ReadOnly and focuses the retail
            // price box; textBoxSellPrice_Leave later saves the value and relocks the box.
            if (e.KeyCode == Keys.F5 && merchandiseNameState == "有效")
            {
                textBoxSellPrice.ReadOnly = false;
                textBoxSellPrice.SelectAll();
                textBoxSellPrice.Focus();
            }
        }

        /// <summary>
        /// 装载商品信息列表
        /// </summary>
        private void LoadMerchandiseInfoList()
        {
            // A failure only shows a message and the dialog stays open; Decode,
            // ChooseMerchandiseInTree and getMerchandiseSellInfo each load the list again before
            // they use it.
            string ErrorString = "";
            if (!FormMain.MerchandiseInfo.MerchandiseListLoad("是", ref ErrorString))
            {
                ErrorString = ErrorString + "错误代码：0503152128。装载正在经营的商品列表失败。\n";
                MessageBox.Show(this, ErrorString, "装载正在经营的商品列表失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// 装载仓库列表
        /// </summary>
        private void LoadWarehouseList()
        {
            string ErrorString = "";
            // The combo box is refilled only when the load succeeds; after a failure it keeps its
            // previous items, which on the first activation are none.
            if (FormMain.Warehouse.Load(ref ErrorString))
            {
                FormMain.Warehouse.FillComboBox(ref comboBoxWarehouse);
            }
            else
            {
                ErrorString = ErrorString + "错误代码：0503150301。装载店铺/仓库信息列表失败。\n";
                MessageBox.Show(this, ErrorString, "装载店铺/仓库信息列表失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// 商品名称编辑框发生改变时的动作
        /// </summary>
        private void textBoxShortName_TextChanged(object sender, System.EventArgs e)
        {
            // Only a new line (OperatingNumber -1) may use save-and-new; editing an existing line
            // offers save-and-close only.
            if (OperatingNumber == -1)
            {
                buttonSaveNew.Enabled = true;
            }
            buttonSaveClose.Enabled = true;
            DataModified = true;
            // Any edit resets merchandiseNameState to '尚未检查', a fourth value next to '空', '有效' and
            // '无效', so textBoxShortName_Leave will decode the text. Code that sets the text itself
            // must set the state after doing so.
            merchandiseNameState = "尚未检查";
        }

        /// <summary>
        /// 进货单价编辑框发生改变时的动作
        /// </summary>
        private void textBoxPrice_TextChanged(object sender, System.EventArgs e)
        {
            // Typing a price does not recompute the subtotal; that happens when the box is left,
            // through SetMoney.
            buttonSaveClose.Enabled = true;
            DataModified = true;
        }

        /// <summary>
        /// 进货数量编辑框发生改变时的动作
        /// </summary>
        private void textBoxAmount_TextChanged(object sender, System.EventArgs e)
        {
            buttonSaveClose.Enabled = true;
            DataModified = true;
        }
        
        /// <summary>
        /// 仓库编辑框发生改变时的动作
        /// </summary>
        private void comboBoxWarehouse_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Besides marking a change, a warehouse change refreshes the stock display. With
            // balances loaded, a resolved item and a real warehouse, it shows that warehouse's
            // balance followed by its name in brackets.
            buttonSaveClose.Enabled = true;
            DataModified = true;
            if (MerchandiseStorageLoaded)
            {
                string WarehouseName = comboBoxWarehouse.Text.Trim();
                if (WarehouseName != "- 请选择 -" && WarehouseName != "" && merchandiseNameState == "有效")
                {
                    // GetBalance returns 0 for a warehouse with no balance row, so such a
                    // warehouse shows 0 rather than the failure text.
                    decimal Balance = GetBalance(comboBoxWarehouse.Text.Trim());
                    textBoxStorageBalance.Text = Balance.ToString("0.######") + " [" + WarehouseName + "]";
                }
                else
                {
                    textBoxStorageBalance.Text = "未能获得当前库存数量";
                }
            }
            else
            {
                //当商品名称编辑结果有效
                if (merchandiseNameState == "有效")
                {
                    // Without loaded balances the display changes only for a resolved item; for an
                    // empty or unresolved item the previous text stays.
                    textBoxStorageBalance.Text = "未能获得当前库存数量";
                }
            }
        }

        /// <summary>
        /// 备注编辑框发生改变时的动作
        /// </summary>
        private void richTextBoxMemo_TextChanged(object sender, System.EventArgs e)
        {
            // The memo is hidden, so this fires mainly when SetDetailInfo or ClearAll writes the
            // text.
            buttonSaveClose.Enabled = true;
            DataModified = true;
        }
        
        /// <summary>
        /// 窗体即将关闭时的动作
        /// </summary>
        private void FormInputStockDetail_FormClosing(object sender, FormClosingEventArgs e)
        {
            //判断数据是否保存
            if (DataModified)
            {
                // Every way of closing comes here, including Esc through CancelButton and
                // save-and-close. The save buttons clear DataModified before closing, so the
                // question appears only for unsaved edits.
                switch (MessageBox.Show(this, "数据尚未保存，是否保存对数据的修改？", "确认", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question))
				{
					// No closes the dialog and discards the edits; the stored line stays as it
					// was.
					case DialogResult.No :
						break;
					case DialogResult.Yes :
                        string ErrorString = "";
                        // Yes runs the same save as the buttons. On success the parent total is
                        // refreshed and the line selected; on failure the error list is shown and
                        // the close is cancelled, so the input is not lost.
                        if (SaveStockDetail(ref ErrorString))
                        {
                            ClassLibraryOperation.Stock.ClassStockDetail CSD = (ClassLibraryOperation.Stock.ClassStockDetail)FormMain.Stock.StockDetail[OperatingStockRow];
                            ParentWindow.SetMoneyText(CSD.TotalMoney().ToString("0.00"));

                            //按序号选则被修改的单内进货商品信息
                            int Number = int.Parse(textBoxNumber.Text);
                            // The parent selects the line by its number, read back from
                            // textBoxNumber.
                            ParentWindow.SelectRow(Number);
                            DataModified = false;
                            break;
                        }
                        else
                        {
                            if (ReturnMode)
                            {
                                MessageBox.Show(this, ErrorString, "保存退货单详细信息失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            }
                            else
                            {
                                MessageBox.Show(this, ErrorString, "保存进货单详细信息失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            }
                            e.Cancel = true;
                            break;
                        }
					// Cancel keeps the dialog open with the edits intact.
					case DialogResult.Cancel :
                        e.Cancel = true;
						break;
				}
            }
        }
        
        /// <summary>
        /// 进货单价编辑框成为焦点时的动作（目的是当获得焦点时，全选其中的文字，此习惯已经成为标准化的操作）
        /// </summary>
        private void textBoxPrice_Enter(object sender, System.EventArgs e)
        {
            // Selecting all on entry lets a typed value replace the old one.
            textBoxPrice.SelectAll();
        }

        /// <summary>
        /// 进货数量编辑框成为焦点时的动作（目的是当获得焦点时，全选其中的文字，此习惯已经成为标准化的操作）
        /// </summary>
        private void textBoxAmount_Enter(object sender, System.EventArgs e)
        {
            textBoxAmount.SelectAll();
        }

        /// <summary>
        /// 进货单价编辑框失去焦点时的动作
        /// </summary>
        private void textBoxPrice_Leave(object sender, System.EventArgs e)
		{
            // ActiveControl is already the control receiving focus, so validation is skipped when
            // the user moves to the cancel button, and a bad price does not block abandoning the
            // dialog.
            if (this.ActiveControl != buttonCancel)
            {
                bool Result = SetMoney();
                // When SetMoney fails, focus returns to the price box unless it is moving to the
                // amount box, so the other operand can still be corrected; SetMoney itself
                // refocuses whichever box holds an invalid number.
                if (!Result && this.ActiveControl != textBoxAmount && this.ActiveControl != buttonCancel)
                {
                    textBoxPrice.Focus();
                }
            }
		}
        
        /// <summary>
        /// 进货数量编辑框失去焦点时的动作
        /// </summary>
        private void textBoxAmount_Leave(object sender, System.EventArgs e)
		{
            if (this.ActiveControl != buttonCancel)
            {
                // Same rule as for the price box, with the roles of price and amount swapped.
                bool Result = SetMoney();
                if (!Result && this.ActiveControl != textBoxPrice && this.ActiveControl != buttonCancel)
                {
                    textBoxAmount.Focus();
                }
            }
		}

        /// <summary>
        /// 计算金额并检查最终金额是否有效
        /// </summary>
        /// <returns>标识当前进货商品的金额是否有效的字符串</returns>
        private bool SetMoney()
        {
            // An empty price becomes '0.00' and an empty amount '0' before the check, so a blank
            // box yields a subtotal of 0.00 rather than an error. Writing these texts fires
            // TextChanged and marks the data as modified.
            bool Result = false;
            if (textBoxPrice.Text == "")
            {
                textBoxPrice.Text = "0.00";
            }
            if (textBoxAmount.Text == "")
            {
                textBoxAmount.Text = "0";
            }
            if (ClassLibraryCommon.ClassData.IsValidNumber(textBoxPrice.Text.Trim()))
            {
                if (ClassLibraryCommon.ClassData.IsValidNumber(textBoxAmount.Text.Trim()))
                {
                    try
                    {
                        decimal ThisPrice = decimal.Parse(textBoxPrice.Text.Trim());
                        decimal ThisAmount = decimal.Parse(textBoxAmount.Text.Trim());
                        // Example: price 12.5 and amount 3 give 37.5, shown as 37.50. A product
                        // beyond the decimal range throws, and the catch below reports it with the
                        // same size message.
                        decimal ThisMoney = ThisPrice * ThisAmount;
                        textBoxMoney.Text = ThisMoney.ToString("0.00####");
                        // 99999999999999 is the largest 14-digit value. Price 1000000 times amount
                        // 100000000 gives 100000000000000, one digit too many, so Result stays
                        // false and the oversized subtotal remains in the box for CheckData to
                        // reject again.
                        if (ThisMoney > 99999999999999M)
                        {
                            // The warning is suppressed while focus is moving to the cancel
                            // button.
                            if (this.ActiveControl != buttonCancel)
                            {
                                if (ReturnMode)
                                {
                                    MessageBox.Show(this, "您输入的退货单价、退货数量以及计算得到的小计金额都必须是不大于14位的数字（不含正负号和小数点，小数点后最多支持6位），现在小计金额已经超过14位。如果您这笔进货的小计金额确实超过了14位数字，请将这笔退货分成多笔退货输入，避免小计金额的数值过大。", "小计金额无效", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                }
                                else
                                {
                                    MessageBox.Show(this, "您输入的进货单价、进货数量以及计算得到的小计金额都必须是不大于14位的数字（不含正负号和小数点，小数点后最多支持6位），现在小计金额已经超过14位。如果您这笔进货的小计金额确实超过了14位数字，请将这笔进货分成多笔进货输入，避免小计金额的数值过大。", "小计金额无效", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                }
                            }
                        }
                        else
                        {
                            // This is the only path that returns true: both texts are valid
                            // numbers and the product fits in 14 digits.
                            Result = true;
                        }
                    }
                    catch
                    {
                        if (ReturnMode)
                        {
                            MessageBox.Show(this, "您输入的退货单价、退货数量以及计算得到的小计金额都必须是不大于14位的数字（不含正负号和小数点，小数点后最多支持6位），现在小计金额已经超过14位。如果您这笔退货的小计金额确实超过了14位数字，请将这笔退货分成多笔退货输入，避免小计金额的数值过大。", "小计金额无效", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                        else
                        {
                            MessageBox.Show(this, "您输入的进货单价、进货数量以及计算得到的小计金额都必须是不大于14位的数字（不含正负号和小数点，小数点后最多支持6位），现在小计金额已经超过14位。如果您这笔进货的小计金额确实超过了14位数字，请将这笔进货分成多笔进货输入，避免小计金额的数值过大。", "小计金额无效", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                    }
                }
                else
                {
                    if (ReturnMode)
                    {
                        MessageBox.Show(this, "您输入的退货数量无效。退货数量必须是不大于14位的数字（不含正负号和小数点，小数点后最多支持6位）。", "退货数量无效", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else
                    {
                        MessageBox.Show(this, "您输入的进货数量无效。进货数量必须是不不大于14位的数字（不含正负号和小数点，小数点后最多支持6位）。", "进货数量无效", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    // An invalid amount is selected and refocused so it can be retyped.
                    textBoxAmount.SelectAll();
                    textBoxAmount.Focus();
                }
            }
            else
            {
                if (ReturnMode)
                {
                    MessageBox.Show(this, "您输入的退货单价无效。退货单价必须是不大于14位的数字（不含正负号和小数点，小数点后最多支持6位）。", "退货单价无效", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {
                    MessageBox.Show(this, "您输入的进货单价无效。进货单价必须是不大于14位的数字（不含正负号和小数点，小数点后最多支持6位）。", "进货单价无效", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                textBoxPrice.SelectAll();
                textBoxPrice.Focus();
            }
            return Result;
        }

        /// <summary>
        /// 清空数据输入区域
        /// </summary>
        private void ClearAll()
        {
            // Resets the input area for the next line after save-and-new. The state is set after
            // the name text because clearing the text fires TextChanged, which would otherwise
            // leave it '尚未检查'. The warehouse, retail price and line number are not cleared, so the
            // next line keeps the same warehouse.
            textBoxShortName.Text = "";
            merchandiseNameState = "空";
			textBoxUnit.Text = "";
            textBoxStorageBalance.Text = "";
			textBoxPrice.Text = "";
			textBoxAmount.Text = "";
			textBoxMoney.Text = "";
			richTextBoxMemo.Text = "";
        }

        /// <summary>
        /// 检查本次录入的进货商品信息是否符合要求
        /// </summary>
        /// <returns>标识本次录入的进货商品信息是否符合要求的字符串</returns>
        private string CheckData()
		{
			//记录检查的最后结果
			string Result = "请检查以下项目：\n";
			//定义一个临时变量，用来保存商品名称
			string Name = textBoxShortName.Text.Trim();
			//定义一个变量用于记录函数的返回值
			string Message = "";
			// Every check appends to Result instead of returning early, so one message box lists
			// all problems; an empty return string means the line is valid.
			if (Name == "")
			{
				Result = Result + "“商品”不能为空。\n";
			}
			else
			{
				// A name within 200 characters must also have been resolved to an item; any other
				// state, including '尚未检查' after an edit that was never decoded, is rejected.
				ClassLibraryCommon.ClassData.CheckStringLength(Name, 200, "商品名称", ref Message);
				if (Message == "")
				{
                    if (merchandiseNameState != "有效")
                    {
                        Result = Result + "无此商品，商品名称或编码不存在。\n";
                    }
				}
				else
				{
					Result = Result + Message;
				}
			}
			//检查进货单价
			if (textBoxPrice.Text == "")
			{
                // The price checks stop at the first rule that fails, in this order: empty, not a
                // valid number, negative. A price of 0 passes.
                if (ReturnMode)
                {
                    Result = Result + "“退货单价”不能为空。\n";
                }
                else
                {
                    Result = Result + "“进货单价”不能为空。\n";
                }
            }
            else if (!ClassLibraryCommon.ClassData.IsValidNumber(textBoxPrice.Text.Trim()))
            {
                if (ReturnMode)
                {
                    Result = Result + "“退货单价”无效。“退货单价”必须是不大于14位的数字（不含正负号和小数点，小数点后最多支持6位）。\n";
                }
                else
                {
                    Result = Result + "“进货单价”无效。“进货单价”必须是不大于14位的数字（不含正负号和小数点，小数点后最多支持6位）。\n";
                }
            }
            else if (decimal.Parse(textBoxPrice.Text.Trim()) < 0)
            {
                if (ReturnMode)
                {
                    Result = Result + "“退货单价”无效。“退货单价”不能为负数。\n";
                }
                else
                {
                    Result = Result + "“进货单价”无效。“进货单价”不能为负数。\n";
                }
            }
            //检查进货数量
            if (textBoxAmount.Text == "")
			{
                // The quantity must be strictly positive in both modes; returns get their negative
                // sign later in SaveStockDetail.
                if (ReturnMode)
                {
                    Result = Result + "“退货数量”不能为空。\n";
                }
                else
                {
                    Result = Result + "“进货数量”不能为空。\n";
                }
            }
            else if (!ClassLibraryCommon.ClassData.IsValidNumber(textBoxAmount.Text.Trim()))
            {
                if (ReturnMode)
                {
                    Result = Result + "“退货数量”无效。“退货数量”必须是不大于14位的数字（不含正负号和小数点，小数点后最多支持6位）。\n";
                }
                else
                {
                    Result = Result + "“进货数量”无效。“进货数量”必须是不大于14位的数字（不含正负号和小数点，小数点后最多支持6位）。\n";
                }
            }
            else if (decimal.Parse(textBoxAmount.Text.Trim()) <= 0)
            {
                if (ReturnMode)
                {
                    Result = Result + "“退货数量”无效。“退货数量”不能为负数或零。\n";
                }
                else
                {
                    Result = Result + "“进货数量”无效。“进货数量”不能为负数或零。\n";
                }
            }
            //定义一个临时数值，用来保存金额          
            decimal Money = 0;
            // The subtotal is read from textBoxMoney as last written by SetMoney or SetDetailInfo;
            // an empty box skips this check.
            if (textBoxMoney.Text.Trim() != "")
            {
                Money = decimal.Parse(textBoxMoney.Text);
                if (Money > 99999999999999M)
                {
                    if (ReturnMode)
                    {
                        Result = Result + "您输入的退货单价、退货数量以及计算得到的小计金额都必须是不大于14位的数字（不含正负号和小数点，小数点后最多支持6位），现在小计金额已经超过14位。如果您这笔退货的小计金额确实超过了14位数字，请将这笔退货分成多笔退货输入，避免小计金额的数值过大。\n";
                    }
                    else
                    {
                        Result = Result + "您输入的进货单价、进货数量以及计算得到的小计金额都必须是不大于14位的数字（不含正负号和小数点，小数点后最多支持6位），现在小计金额已经超过14位。如果您这笔进货的小计金额确实超过了14位数字，请将这笔进货分成多笔进货输入，避免小计金额的数值过大。\n";
                    }
                }
            }
            //检查仓库
            if (comboBoxWarehouse.Text == "- 请选择 -" || comboBoxWarehouse.Text == "")
            {
                // Both the placeholder text and an empty text count as no warehouse.
                if (ReturnMode)
                {
                    Result = Result + "“退货仓库”不能为空。您需要选择一个退货仓库。\n";
                }
                else
                {
                    Result = Result + "“入库到”不能为空。您需要选择一个入库仓库。\n";
                }
            }
            //检查输入数据的长度，设置最大长度，输入的数据小于最大长度时完成输入任务，输入的数据大于最大限制时给出警告信息
            Message = "";
            // Both length checks write into the same Message, which is appended to Result once,
            // after both have run.
            ClassLibraryCommon.ClassData.CheckStringLength(comboBoxWarehouse.Text.Trim(), 50, "仓库", ref Message);
            ClassLibraryCommon.ClassData.CheckStringLength(richTextBoxMemo.Text, 200, "备注", ref Message);
            if (Message != "")
			{
				Result = Result + Message;
			}
			// If nothing was appended, only the header remains; it becomes the empty string that
			// callers read as success.
			if (Result == "请检查以下项目：\n")
			{
				Result = "";
			}
			return Result;
		}
        
        /// <summary>
        /// 保存本次录入的进货商品信息
        /// </summary>
        /// <param name="ErrorMessage">保存进货商品信息的过程中出现错误时输出的错误信息</param>
        /// <returns>保存成功与否的标志</returns>
        private bool SaveStockDetail(ref string ErrorMessage)
        {
            bool Result = false;
            decimal ThisMoney = 0;
            int ThisNumber = 0;

            // CheckData runs first and its text becomes ErrorMessage, so on invalid input the
            // method returns false with the full list and writes nothing.
            ErrorMessage = CheckData();
            if (ErrorMessage == "")
            {
                // The line number identifies the line in the slip and decides below between adding
                // and updating.
                ThisNumber = int.Parse(textBoxNumber.Text);
                string ThisMerchandiseName = textBoxShortName.Text.Trim();
                string ThisUnit = textBoxUnit.Text;
                decimal ThisPrice = 0;
                if (textBoxPrice.Text != "")
                {
                    ThisPrice = decimal.Parse(textBoxPrice.Text);
                }
                decimal ThisAmount = 0;
                if (textBoxAmount.Text != "")
                {
                    ThisAmount = decimal.Parse(textBoxAmount.Text);
                }
                if (ReturnMode)
                {
                    // Returns are stored as negative quantities, so the money is negative too:
                    // price 10 and amount 4 in return mode store -4 and -40.
                    ThisAmount = 0 - ThisAmount;
                }
                ThisMoney = ThisPrice * ThisAmount;
                string ThisWarehouse = comboBoxWarehouse.Text.Trim();
                string ThisMemo = richTextBoxMemo.Text;

                ClassLibraryCommon.ClassWaitMessage OpenWin = new ClassLibraryCommon.ClassWaitMessage("正在保存数据，请稍候......");
                OpenWin.Show();

                ClassLibraryOperation.Stock.ClassStockDetail CSD = (ClassLibraryOperation.Stock.ClassStockDetail)FormMain.Stock.StockDetail[OperatingStockRow];
                // A number not yet present in the slip means a new line. This also covers
                // save-and-new, where textBoxNumber holds the next number from GetNewNumber; an
                // existing number is updated in place.
                if (!CSD.NumberExist(ThisNumber))
                {
                    if (CSD.Add(ThisNumber, operatingMerchandiseID, ThisMerchandiseName, ThisUnit, ThisPrice, ThisAmount, ThisMoney, ThisWarehouse, ThisMemo, ref ErrorMessage))
                    {
                        // Only for purchases, and only when REFCostUpdateMode is '半自动', the typed
                        // price becomes the item's reference cost. It is written both through
                        // FormMain.Stock and into the cached merchandise list, so later decodes
                        // propose it.
                        if (!ReturnMode && FormMain.SystemParameter.REFCostUpdateMode == "半自动") // 用于进货，在半自动模式，参考进价发生改变时
                        {
                            UpdateREFCost(operatingMerchandiseID, ThisPrice, ref ErrorMessage);
                            UpdateLocalREFPRice(operatingMerchandiseID, ThisPrice);
                        }
                        // AddDS and SelectRow let the parent grid show the new line and highlight
                        // it by its number.
                        ParentWindow.AddDS(ThisNumber);
                        ParentWindow.SelectRow(ThisNumber);
                        Result = true;
                    }
                    else
                    {
                        if (ReturnMode)
                        {
                            ErrorMessage = ErrorMessage + "错误代码：0503162324。新增退货单详细信息失败。\n";
                        }
                        else
                        {
                            ErrorMessage = ErrorMessage + "错误代码：0503162324。新增进货单详细信息失败。\n";
                        }
                    }
                }
                else
                {
                    // Update replaces the stored line with the same number; the reference cost
                    // rule is the same as for a new line.
                    if (CSD.Update(ThisNumber, operatingMerchandiseID, ThisMerchandiseName, ThisUnit, ThisPrice, ThisAmount, ThisMoney, ThisWarehouse, ThisMemo, ref ErrorMessage))
                    {
                        if (!ReturnMode && FormMain.SystemParameter.REFCostUpdateMode == "半自动") // 用于进货，在半自动模式，参考进价发生改变时
                        {
                            UpdateREFCost(operatingMerchandiseID, ThisPrice, ref ErrorMessage);
                            UpdateLocalREFPRice(operatingMerchandiseID, ThisPrice);
                        }
                        // UpdateDS refreshes the edited row in the parent grid before it is
                        // selected.
                        ParentWindow.UpdateDS(ThisNumber);
                        ParentWindow.SelectRow(ThisNumber);
                        Result = true;
                    }
                    else
                    {
                        if (ReturnMode)
                        {
                            ErrorMessage = ErrorMessage + "错误代码：053162325。更新退货单详细信息失败。\n";
                        }
                        else
                        {
                            ErrorMessage = ErrorMessage + "错误代码：053162325。更新进货单详细信息失败。\n";
                        }
                    }
                }
                // The wait message is hidden on both the success and the failure path of Add or
                // Update.
                OpenWin.Hide();
            }
            return Result;
        }

		/// <summary>
		/// 保存并新增按钮的动作
		/// </summary>
        private void buttonSaveNew_Click(object sender, System.EventArgs e)
		{
            string ErrorString = "";
            // The number is read before saving because textBoxNumber is replaced by the next
            // number once the save succeeds; it is the row the parent selects.
            int ThisNumber = int.Parse(textBoxNumber.Text);
            if (SaveStockDetail(ref ErrorString))
            {
                //成功地保存数据
                //清空数据输入区域
                ClearAll();
                ClassLibraryOperation.Stock.ClassStockDetail CSD = (ClassLibraryOperation.Stock.ClassStockDetail)FormMain.Stock.StockDetail[OperatingStockRow];
                // The parent shows the slip total as an absolute value, so a return slip totalling
                // -40 appears as 40.00.
                decimal ThisMoney = Math.Abs(CSD.TotalMoney());
                ParentWindow.SetMoneyText(ThisMoney.ToString("0.00"));

                ParentWindow.SelectRow(ThisNumber);
                
                // The next free number is shown for the following line; the warehouse selection
                // carries over.
                ThisNumber = CSD.GetNewNumber();
                textBoxNumber.Text = ThisNumber.ToString();
                
                textBoxShortName.Focus();
                // DataModified is cleared last because ClearAll and the new number fired change
                // handlers that set it.
                DataModified = false;
            }
            else
            {
                //报错退出
                if (ReturnMode)
                {
                    MessageBox.Show(this, ErrorString, "保存退货单详细信息失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {
                    MessageBox.Show(this, ErrorString, "保存进货单详细信息失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
		}
        
        /// <summary>
        /// 保存并退出按钮的动作
        /// </summary>
        private void buttonSaveClose_Click(object sender, System.EventArgs e)
		{
            //定义一个用于执行后获得返回信息的变量
            string ErrorString = "";
            
            if (SaveStockDetail(ref ErrorString))
            {
                //成功地保存数据
                ClassLibraryOperation.Stock.ClassStockDetail CSD = (ClassLibraryOperation.Stock.ClassStockDetail)FormMain.Stock.StockDetail[OperatingStockRow];
                // The parent's own DataModified flag is set, so the whole slip counts as changed;
                // this form's flag is cleared before Close so FormClosing does not ask again.
                ParentWindow.DataModified = true;
                decimal ThisMoney = Math.Abs(CSD.TotalMoney());
                ParentWindow.SetMoneyText(ThisMoney.ToString("0.00"));

                //按序号选则被修改的单内进货商品信息
                int Number = int.Parse(textBoxNumber.Text);
                ParentWindow.SelectRow(Number);
                DataModified = false;
                this.Close();
            }
            else
            {
                //报错退出
                MessageBox.Show(this, ErrorString, "保存进货单详细信息失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
		}

        /// <summary>
        /// 选择商品按钮的动作
        /// </summary>
        private void buttonSelectMerchandise_Click(object sender, System.EventArgs e)
        {
            string ErrorString = "";
            // The picker's result replaces operatingMerchandiseID directly. If the list fails to
            // load, the ID becomes empty, the error is shown and the name state becomes '无效'.
            operatingMerchandiseID = ChooseMerchandiseInTree(DefaultCategory, ref ErrorString);
            
            if (ErrorString == "")
            {
                this.Refresh();

                //获取商品名称或编码，由商品ID找到
                textBoxShortName.Text = FormMain.MerchandiseInfo.GetMerchandiseShowName(operatingMerchandiseID);
                // The state is set after the text because the text change marked it '尚未检查'.
                merchandiseNameState = "有效";
                getMerchandiseSellInfo();

                // DefaultCategory remembers this item's category code, so the next tree dialog
                // opens at it.
                DefaultCategory = FormMain.MerchandiseInfo.GetMerchandiseCategoryCode(operatingMerchandiseID);
                
                string ThisUnit = "";
                decimal ThisPrice = 0;
                // The unit and reference cost come from the cached list; the reference cost is
                // proposed as the price, and the box is selected below so it can be overwritten.
                GetMerchandiseDetail(operatingMerchandiseID, ref ThisUnit, ref ThisPrice);
                textBoxUnit.Text = ThisUnit;
                textBoxPrice.Text = ThisPrice.ToString("0.00####");

                //加载商品库存余额列表
                if (FormMain.MerchandiseStorage.GetMerchandiseStorageBalanceList(operatingMerchandiseID, ref MerchandiseStorageDS, ref ErrorString))
                {
                    MerchandiseStorageLoaded = true;
                    //分情况显示仓库的库存量
                    if (comboBoxWarehouse.Text == "- 请选择 -" || comboBoxWarehouse.Text == "")
                    {
                        //[总库存]
                        decimal SumBalance = 0;
                        // With no warehouse chosen, the balances of all rows are summed; rows of
                        // 12.5 and 3 show as '15.5 [总库存]'.
                        for (int i = 0;i <= MerchandiseStorageDS.Tables[0].Rows.Count - 1;i ++)
                        {
                            decimal ThisBalance = decimal.Parse(MerchandiseStorageDS.Tables[0].Rows[i]["数量余额"].ToString());
                            SumBalance = SumBalance + ThisBalance;
                        }
                        textBoxStorageBalance.Text = SumBalance.ToString("0.#######") + " [总库存]";
                    }
                    else
                    {
                        // With a warehouse chosen, only that warehouse's balance is shown, as a
                        // bare number.
                        decimal Balance = GetBalance(comboBoxWarehouse.Text.Trim());
                        textBoxStorageBalance.Text = Balance.ToString("0.########");
                    }
                }
                else
                {
                    // Without balances, later warehouse changes show the failure text instead of a
                    // number.
                    MerchandiseStorageLoaded = false;
                    textBoxStorageBalance.Text = "未能获得当前库存数量";
                }
                textBoxPrice.SelectAll();
                textBoxPrice.Focus();
            }
            else
            {
                MessageBox.Show(this, ErrorString, "选择商品失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
                merchandiseNameState = "无效";
            }
        }

		/// <summary>
		/// 放弃退出按钮的动作
		/// </summary>
        private void buttonCancel_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

        /// <summary>
        /// 由商品ID获得商品的计量单位和参考进价
        /// </summary>
        /// <param name="merchandiseID">商品ID</param>
        /// <param name="Unit">输出的商品计量单位</param>
        /// <param name="REFCost">输出的商品参考进价</param>
        private void GetMerchandiseDetail(string merchandiseID, ref string Unit, ref decimal REFCost)
        {
            // Linear search of the cached list comparing trimmed, upper-cased IDs. The first match
            // supplies the unit and 参考进价; with no match both ref arguments keep the caller's
            // values, which are '' and 0 in buttonSelectMerchandise_Click.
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
        /// 通过窗体，使用树形结构选择商品
        /// </summary>
        /// <param name="DefaultCategoryName">窗体打开后默认选择的商品种类名称</param>
        /// <param name="ErrorMessage">出现异常时的错误信息</param>
        /// <returns>用户选择的商品的内码</returns>
        private string ChooseMerchandiseInTree(string DefaultCategoryName, ref string ErrorMessage)
        {
            // The list is loaded before the dialog opens, and the chosen ID is read afterwards
            // from the shared static FormMain.ChoosedMerchandiseID. On a load failure the method
            // returns '' with the error text appended.
            string Result = "";
            //装载商品列表，副窗体有权调用此方法，供副窗体取本系统引用
            if (FormMain.MerchandiseInfo.MerchandiseListLoad("是", ref ErrorMessage))
            {
                FormChooseMerchandiseInTree FormSelectMerchandise = new FormChooseMerchandiseInTree(DefaultCategoryName, "");
                FormSelectMerchandise.ShowDialog(this);
                Result = FormMain.ChoosedMerchandiseID;
                // A form shown with ShowDialog is not disposed when it closes, so it is disposed
                // here.
                FormSelectMerchandise.Dispose();
            }
            else
            {
                ErrorMessage = ErrorMessage + "错误代码：0508102352。装载商品基本信息列表失败。\n";
            }
            return Result;
        }

        /// <summary>
        /// 仓库管理按钮的动作
        /// </summary>
        private void buttonManagmentWarehouse_Click(object sender, System.EventArgs e)
        {
            // ChoosedWarehouseMode is cleared before the mode dialog, so a value still empty
            // afterwards means no mode was chosen and nothing else opens.
            FormMain.ChoosedWarehouseMode = "";
            WindowsApplicationMain.WarehouseInfo.FormChooseMode FSM = new WindowsApplicationMain.WarehouseInfo.FormChooseMode(); ;
            FSM.ShowDialog(this);
            if (FormMain.ChoosedWarehouseMode != "")
            {
                WindowsApplicationMain.WarehouseInfo.FormWarehouseInfo FSLO = new WindowsApplicationMain.WarehouseInfo.FormWarehouseInfo(FormMain.ChoosedWarehouseMode, "选择");
                FSLO.MinimizeBox = false;
                FSLO.WindowState = FormWindowState.Normal;
                FSLO.StartPosition = FormStartPosition.CenterScreen;
                // The warehouse dialog opens in '选择' mode; its choice is read afterwards from
                // FormMain.ChoosedWarehouseName.
                FSLO.ShowDialog(this);

                //重新装载仓库列表
                LoadWarehouseList();
                // After the list is reloaded, the chosen warehouse is selected, which also
                // refreshes the stock display through SelectedIndexChanged.
                ShowWarehouseInList(FormMain.ChoosedWarehouseName);
            }
        }

        /// <summary>
        /// 在仓库列表中显示仓库
        /// </summary>
        /// <param name="WarehouseName">仓库名称</param>
        private void ShowWarehouseInList(string WarehouseName)
        {
            //定义一个变量用于循环使用
            for (int i = 0; i < comboBoxWarehouse.Items.Count; i++)
            {
                // Names are compared trimmed and case-insensitively and the first match is
                // selected; with no match the current selection stays.
                if (comboBoxWarehouse.Items[i].ToString().Trim().ToUpper() == WarehouseName.Trim().ToUpper())
                {
                    comboBoxWarehouse.SelectedIndex = i;
                    break;
                }
            }
        }

        /// <summary>
        /// 商品名称编辑框的动作
        /// </summary>
        private void textBoxShortName_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter moves to the price box instead of deciding anything; decoding happens in the
            // Leave handler that this focus change triggers.
            if (e.KeyCode == Keys.Return)	 //Return 即"回车"键的代状态
            {
                e.Handled = true;
                textBoxPrice.SelectAll();
                textBoxPrice.Focus();
            }
        }
        
        /// <summary>
        /// 商品名称编辑框失去焦点时的动作
        /// </summary>
        private void textBoxShortName_Leave(object sender, System.EventArgs e)
		{
            // Self is the control receiving focus. Decoding is skipped when that is the cancel
            // button or the tree-picker button, and it runs only for a text changed since its last
            // resolution ('尚未检查').
            Control Self = this.ActiveControl;
            if (Self != buttonCancel && Self != buttonSelectMerchandise && merchandiseNameState == "尚未检查")
            {
                //检查输入的商品名称是否符合标准
                string ErrorString = "";
                string ShortName = textBoxShortName.Text.Trim();
                // Item text longer than 200 characters is rejected before any lookup.
                ClassLibraryCommon.ClassData.CheckStringLength(ShortName, 200, "商品名称或编码", ref ErrorString);
                if (ErrorString == "")
                {
                    if (ShortName != "")
                    {
                        if (AllowDecode)
                        {
                            // The form is repainted before the decode, which may reload the list
                            // and show a message box.
                            this.Refresh();
                            //数据输入成功，回车键发生的动作是执行编码识别
                            if (Decode())
                            {
                                this.Refresh();
                                //尝试加载库存余额
                                if (FormMain.MerchandiseStorage.GetMerchandiseStorageBalanceList(operatingMerchandiseID, ref MerchandiseStorageDS, ref ErrorString))
                                {
                                    // After a successful decode the display follows the same rule
                                    // as in buttonSelectMerchandise_Click: total over all
                                    // warehouses when none is chosen, otherwise the chosen
                                    // warehouse's balance followed by its name.
                                    MerchandiseStorageLoaded = true;
                                    string WarehouseName = comboBoxWarehouse.Text.Trim();
                                    if (WarehouseName == "- 请选择 -" || WarehouseName == "")
                                    {
                                        //[总库存]
                                        decimal SumBalance = 0;
                                        for (int i = 0; i <= MerchandiseStorageDS.Tables[0].Rows.Count - 1; i++)
                                        {
                                            decimal ThisBalance = decimal.Parse(MerchandiseStorageDS.Tables[0].Rows[i]["数量余额"].ToString());
                                            SumBalance = SumBalance + ThisBalance;
                                        }
                                        textBoxStorageBalance.Text = SumBalance.ToString("0.######") + " [总库存]";
                                    }
                                    else
                                    {
                                        decimal Balance = GetBalance(comboBoxWarehouse.Text.Trim());
                                        textBoxStorageBalance.Text = Balance.ToString("0.######") + " [" + WarehouseName + "]";
                                    }
                                }
                                else
                                {
                                    MerchandiseStorageLoaded = false;
                                    textBoxStorageBalance.Text = "未能获得当前库存数量";
                                }
                            }
                        }
                    }
                    else
                    {
                        // Moving to a save button suppresses the message, since CheckData will
                        // report the empty item; the state is still set to '空' and focus returns
                        // to the box.
                        if (Self != buttonSaveClose && Self != buttonSaveNew)
                        {
                            MessageBox.Show(this, "“商品”不能为空，请输入商品名称或编码。", "商品名称或编码无效", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                        merchandiseNameState = "空";
                        textBoxShortName.SelectAll();
                        textBoxShortName.Focus();
                    }
                }
                else
                {
                    // Over-long text sets the state '无效', which CheckData also rejects.
                    MessageBox.Show(this, ErrorString, "商品名称或编码无效", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    merchandiseNameState = "无效";
                    textBoxShortName.SelectAll();
                    textBoxShortName.Focus();
                }
            }
		}

        /// <summary>
        /// 解码操作的实现
        /// </summary>
        /// <returns>是否已经正常解码的状态字符串</returns>
        private bool Decode()
        {
            // Resolves the typed text through MerchandiseListDecode on a freshly loaded list. A
            // null row means no match: a message is shown, the text is selected and refocused, and
            // false is returned.
            bool Result = false;

            string ErrorString = "";
            if (FormMain.MerchandiseInfo.MerchandiseListLoad("是", ref ErrorString))
            {
                DataRow ResultRow = FormMain.MerchandiseInfo.MerchandiseListDS.Tables[0].NewRow();
                ResultRow = FormMain.MerchandiseInfo.MerchandiseListDecode(textBoxShortName.Text.Trim(), false);
                if (ResultRow != null)
                {
                    // The typed code is replaced by the item's display name; the state is set
                    // afterwards because that text change marked it '尚未检查'.
                    operatingMerchandiseID = ResultRow["商品内码"].ToString();
                    //获取商品名称或编码，由商品ID找到
                    textBoxShortName.Text = FormMain.MerchandiseInfo.GetMerchandiseShowName(operatingMerchandiseID);
                    merchandiseNameState = "有效";
                    //获取计量单位
                    textBoxUnit.Text = ResultRow["计量单位"].ToString();
                    if (ClassLibraryCommon.ClassData.IsValidNumber(ResultRow["零售价"].ToString()))
                    {
                        textBoxSellPrice.Text = decimal.Parse(ResultRow["零售价"].ToString()).ToString("0.00####");
                        RetailPrice = decimal.Parse(ResultRow["零售价"].ToString());
                    }
                    if (ClassLibraryCommon.ClassData.IsValidNumber(ResultRow["最低售价"].ToString()))
                    {
                        MinPrice = decimal.Parse(ResultRow["最低售价"].ToString());
                    }
                    IsIntegral = ResultRow["是否积分"].ToString();
                    if (ClassLibraryCommon.ClassData.IsValidNumber(ResultRow["积分单价"].ToString()))
                    {
                        IntegralPrice = decimal.Parse(ResultRow["积分单价"].ToString());
                    }
                    //获取进货单价，保留两位小数 
                    decimal ThisPrice = decimal.Parse(ResultRow["参考进价"].ToString());
                    // The reference cost 参考进价 becomes the proposed unit price: 8.5 shows as 8.50.
                    textBoxPrice.Text = ThisPrice.ToString("0.00####");
                    
                    Result = true;
                }
                else
                {
                    MessageBox.Show(this, "无此商品，请核对后重新输入。", "商品名称或编码无效", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    textBoxShortName.SelectAll();
                    textBoxShortName.Focus();
                }
            }
            else
            {
                ErrorString = ErrorString + "错误代码：0504090900。装载商品基本信息列表失败。\n";
                MessageBox.Show(this, ErrorString, "装载商品基本信息列表失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            return Result;
        }

        /// <summary>
        /// 仓库编辑框的动作
        /// </summary>
        private void comboBoxWarehouse_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter moves focus to save-and-new when it is enabled, otherwise to save-and-close; a
            // second Enter then presses the focused button.
            if (e.KeyCode == Keys.Return)	 //Return 即"回车"键的代状态
            {
                if (buttonSaveNew.Enabled)
                {
                    buttonSaveNew.Focus();
                }
                else
                {
                    buttonSaveClose.Focus();
                }
            }
        }

        /// <summary>
        /// 进货单价编辑框的动作
        /// </summary>
        private void textBoxPrice_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter chain: price to amount. Leaving the price box runs SetMoney first.
            if (e.KeyCode == Keys.Return)	 //Return 即"回车"键的代状态
            {
                textBoxAmount.SelectAll();
                textBoxAmount.Focus();
            }
        }
        
        /// <summary>
        /// 进货数量编辑框的动作
        /// </summary>
        private void textBoxAmount_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter chain: amount to warehouse; leaving the amount box runs SetMoney.
            if (e.KeyCode == Keys.Return)	 //Return 即"回车"键的代状态
            {
                comboBoxWarehouse.SelectAll();
                comboBoxWarehouse.Focus();
            }
        }

        /// <summary>
        /// 根据仓库名称给出当前商品的仓库余额（若无记录则返回0）
        /// </summary>
        /// <param name="WarehouseName">仓库名称</param>
        /// <returns>当前商品的仓库余额</returns>
        private decimal GetBalance(string WarehouseName)
        {
            // Exact, case-sensitive match on the 仓库 column, where the first match wins. It returns
            // 0 when no row matches or the table is empty: rows (A, 12.5) and (B, 3) give 3 for
            // 'B' and 0 for 'C'.
            decimal Result = 0;
            for (int i = 0; i <= MerchandiseStorageDS.Tables[0].Rows.Count - 1; i++)
            {
                string ThisWarehouseName = MerchandiseStorageDS.Tables[0].Rows[i]["仓库"].ToString();
                if (WarehouseName == ThisWarehouseName)
                {
                    Result = decimal.Parse(MerchandiseStorageDS.Tables[0].Rows[i]["数量余额"].ToString());
                    break;
                }
            }
            return Result; 
        }

        /// <summary>
        /// 禁用回车键发出病鸣声
        /// </summary>
        private void textBoxShortName_KeyPress(object sender, KeyPressEventArgs e)
        {
            // KeyPress is handled as well as KeyDown, because setting Handled in KeyDown does not
            // stop the Enter character from reaching the multiline box.
            if (e.KeyChar == (char)Keys.Enter)
            {
                e.Handled = true;
                textBoxPrice.SelectAll();
                textBoxPrice.Focus();
            }
        }
        
        /// <summary>
        /// 鼠标移到按钮时的动作
        /// </summary>
        private void BTSetSellInfo_MouseHover(object sender, System.EventArgs e)
        {
            // The tip is placed 10 pixels left of and 20 above the last recorded point: a point of
            // (210, 158) puts it at (200, 138).
            labelKeyTip.Left = MouseX - 10;
            labelKeyTip.Top = MouseY - 20;
            labelKeyTip.Text = "Alt+I";
            labelKeyTip.Show();
        }
        
        /// <summary>
        /// 鼠标离开按钮时的动作
        /// </summary>
        private void BTSetSellInfo_MouseLeave(object sender, System.EventArgs e)
        {
            labelKeyTip.Hide();
        }
        
        /// <summary>
        /// 鼠标移到按钮位置时，记录坐标
        /// </summary>
        private void BTSetSellInfo_MouseMove(object sender, MouseEventArgs e)
        {
            // e.X and e.Y are relative to the button, so its Left and Top are added to get form
            // coordinates: a pointer at (10, 5) on this button at (200, 153) records (210, 158).
            MouseX = e.X + BTSetSellInfo.Left;
            MouseY = e.Y + BTSetSellInfo.Top;
        }
        
        /// <summary>
        /// 鼠标移到保存新增按钮时的动作
        /// </summary>
        private void buttonSaveNew_MouseHover(object sender, System.EventArgs e)
        {
            // This tip goes 20 pixels to the right of the pointer at the same height.
            labelKeyTip.Left = MouseX + 20;
            labelKeyTip.Top = MouseY;
            labelKeyTip.Text = "Alt+S";
            labelKeyTip.Show();
        }
        
        /// <summary>
        /// 鼠标离开保存新增按钮时的动作
        /// </summary>
        private void buttonSaveNew_MouseLeave(object sender, System.EventArgs e)
        {
            labelKeyTip.Hide();
        }
        
        /// <summary>
        /// 鼠标移到按钮位置时，记录坐标
        /// </summary>
        private void buttonSaveNew_MouseMove(object sender, MouseEventArgs e)
        {
            // Same conversion for the save-and-new button at (23, 310): a pointer at (5, 8)
            // records (28, 318).
            MouseX = e.X + buttonSaveNew.Left;
            MouseY = e.Y + buttonSaveNew.Top;
        }

        /// <summary>
        /// 鼠标移到保存并退出按钮时的动作
        /// </summary>
        private void buttonSaveClose_MouseHover(object sender, System.EventArgs e)
        {
            // Placed like the save-and-new tip, 20 pixels to the right of the pointer.
            labelKeyTip.Left = MouseX + 20;
            labelKeyTip.Top = MouseY;
            labelKeyTip.Text = "Alt+Q";
            labelKeyTip.Show();
        }
        
        /// <summary>
        /// 鼠标离开按钮保存并退出钮时的动作
        /// </summary>
        private void buttonSaveClose_MouseLeave(object sender, System.EventArgs e)
        {
            labelKeyTip.Hide();
        }
        
        /// <summary>
        /// 鼠标移到按钮位置时，记录坐标
        /// </summary>
        private void buttonSaveClose_MouseMove(object sender, MouseEventArgs e)
        {
            // Converts the pointer position to form coordinates for the save-and-close hint.
            MouseX = e.X + buttonSaveClose.Left;
            MouseY = e.Y + buttonSaveClose.Top;
        }
        
        /// <summary>
        /// 鼠标移到取消按钮时的动作
        /// </summary>
        private void buttonCancel_MouseHover(object sender, System.EventArgs e)
        {
            // Placed like the price info tip, above and left of the pointer.
            labelKeyTip.Left = MouseX - 10;
            labelKeyTip.Top = MouseY - 20;
            labelKeyTip.Text = "Alt+C";
            labelKeyTip.Show();
        }
        
        /// <summary>
        /// 鼠标离开取消按钮时的动作
        /// </summary>
        private void buttonCancel_MouseLeave(object sender, System.EventArgs e)
        {
            labelKeyTip.Hide();
        }
        
        /// <summary>
        /// 鼠标移到按钮位置时，记录坐标
        /// </summary>
        private void buttonCancel_MouseMove(object sender, MouseEventArgs e)
        {
            // Converts the pointer position to form coordinates for the cancel hint.
            MouseX = e.X + buttonCancel.Left;
            MouseY = e.Y + buttonCancel.Top;
        }

        /// <summary>
        /// 修改商品的参考进价
        /// </summary>
        /// <param name="merchandiseID">修改参考进价的商品的内码</param>
        /// <param name="REFPrice">修改后的参考进价</param>
        /// <param name="ErrorMessage">出现异常时的错误信息</param>
        private void UpdateREFCost(string merchandiseID, decimal REFPrice, ref string ErrorMessage)
        {

            // Persists the new reference cost through FormMain.Stock; any error text is appended
            // to ErrorMessage.
            FormMain.Stock.UpdateREFCost(merchandiseID, REFPrice, ref ErrorMessage);
        }

        /// <summary>
        /// 修改商品的参考进价在全局静态构件中的值
        /// </summary>
        /// <param name="merchandiseID">修改参考进价的商品的内码</param>
        /// <param name="REFPrice">修改后的参考进价</param>
        public void UpdateLocalREFPRice(string merchandiseID, decimal REFPrice)
        {
            //在全局静态构件中修改MerchandiseListDS
            FormMain.MerchandiseInfo.UpdateLocalMerchandiseREFPrice(merchandiseID, REFPrice);
        }

        /// <summary>
        /// Runs only while F5 has unlocked the box. A valid number is written as the item's retail
        /// price through UpdateRetailPrice, and the box locks again only on success, so after a
        /// failed update it stays editable.
        /// </summary>
        private void textBoxSellPrice_Leave(object sender, EventArgs e)
        {
            if (!textBoxSellPrice.ReadOnly)
            {
                string ErrorMessage = "";
                // An invalid text shows the rule, then is selected and refocused without being
                // written.
                if (ClassLibraryCommon.ClassData.IsValidNumber(textBoxSellPrice.Text.Trim(), true))
                {
                    ClassLibraryCommon.ClassWaitMessage CWM = new ClassLibraryCommon.ClassWaitMessage("正在更新商品" + textBoxShortName.Text.Trim() + "的零售价，请等待........");
                    CWM.Show();
                    if (FormMain.MerchandiseInfo.UpdateRetailPrice(operatingMerchandiseID, decimal.Parse(textBoxSellPrice.Text.Trim()), ref ErrorMessage))
                    {
                        textBoxSellPrice.ReadOnly = true;
                        CWM.Hide();
                    }
                    else
                    {
                        CWM.Hide();
                        MessageBox.Show(this, ErrorMessage, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
                else
                {
                    MessageBox.Show(this, "您所指定的零售价格非法。\n零售价格必须为大于或等于0的最大长度为14位的数字（不含小数点，小数点后最多支持6位）。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    textBoxSellPrice.SelectAll();
                    textBoxSellPrice.Focus();
                }
            }

        }

        /// <summary>
        /// Enter leaves the retail price box for the purchase price box, which triggers the Leave
        /// handler that saves the retail price.
        /// </summary>
        private void textBoxSellPrice_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                textBoxPrice.SelectAll();
                textBoxPrice.Focus();
            }
        }

        //售价设置按钮触发的动作
        private void BTSetSellInfo_Click(object sender, EventArgs e)
        {
            // Requires a resolved item. The sell data is reloaded so the dialog opens with current
            // values, and the form itself is passed so the dialog can set UserSetSellPrice.
            if (merchandiseNameState == "有效")
            {
                getMerchandiseSellInfo();
                WindowsApplicationMain.MerchandiseInfo.FormMerchandiseSetSellPrice FMSSP = new WindowsApplicationMain.MerchandiseInfo.FormMerchandiseSetSellPrice(this,operatingMerchandiseID, textBoxShortName.Text,textBoxUnit.Text,RetailPrice, MinPrice,IsIntegral,IntegralPrice);
                FMSSP.ShowDialog();
                // -1 marks UserSetSellPrice as unset; any other value is shown in the retail price
                // box.
                if (UserSetSellPrice != -1)
                {
                    textBoxSellPrice.Text = UserSetSellPrice.ToString("0.00####");
                }
            }
            else
            {
                MessageBox.Show(this, "商品信息无效，请先选择或输入商品信息。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                textBoxShortName.SelectAll();
                textBoxShortName.Focus();
            }
        }
	}
}
