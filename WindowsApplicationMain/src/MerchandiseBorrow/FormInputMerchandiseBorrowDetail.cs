/*
 * A modal dialog for adding or editing one line of a merchandise borrow document: the item, its
 * unit, a unit price and quantity with a computed subtotal, and the warehouse it is received into.
 * On first activation it loads the shared item and warehouse lists and either fills the fields
 * from an existing detail row or prepares a new line number. The item text is resolved to an item
 * ID either by decoding what was typed when the field loses focus or through a tree chooser.
 * Saving validates all fields, adds or updates the record in the detail object held in
 * FormMain.MerchandiseBorrow.BorrowDetail, and refreshes the parent window's list and total.
 * DataModified and merchandiseNameState are set by the change handlers and read when saving and
 * closing.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace WindowsApplicationMain.MerchandiseBorrow
{
	/// <summary>
	/// FormInputMerchandiseBorrowDetail 的摘要说明。
	/// </summary>
	public class FormInputMerchandiseBorrowDetail : Form
	{
		private IContainer components;
		private Button buttonSaveClose;
		private Button buttonCancel;
		private Button buttonSaveNew;
		private Label label2;
		private Label labelPrice;
		private Label labelAmount;
		private Label labelMoney;
		private Label labelWarehouse;
		private Label label8;
		private Label label1;
		private Button buttonSelectMerchandise;
		private Label label6;
		private ComboBox comboBoxWarehouse;
		private TextBox textBoxNumber;
		private TextBox textBoxShortName;
		private TextBox textBoxPrice;
		private TextBox textBoxAmount;
		private TextBox textBoxMoney;
		private TextBox textBoxUnit;
		private Button buttonManagmentWarehouse;
		private TextBox textBoxStorageBalance;
		private Label label3;
		private WindowsApplicationMain.MerchandiseBorrow.FormInputMerchandiseBorrow ParentWindow;	// 父窗口
		private bool FirstActive = true;													// 是否第一次Activated
		private string OperatingMerchandiseBorrowID = "";									// 当前操作的单据编号
		private int OperatingMerchandiseBorrowRow = -1;										// 当前操作的单据行
		private int OperatingNumber = -1;													// 当前操作的某单详细序号，=-1表示没有任何操作，用作新增
		private int OperatingNumberRow = -1;												// 当前操作的行，=-1表示没有任何操作，用作新增
		private bool DataModified;															// 数据是否被修改过

		private string operatingMerchandiseID = "";											// 当前操作的商品内码，只作过渡使用
		private bool AllowDecode = true;													// 是否允许解码

		private string DefaultCategory = "";

		private bool MerchandiseStorageLoaded = false;
		private DataSet MerchandiseStorageDS = new DataSet();

		private string ReturnState = "";//是否存在归还情况的判定

		/// <summary>
		/// 商品名称状态。
		/// 无效：选择了错误的商品名称或编码
		/// 空：商品名称或编码为空
		/// 有效：商品名称或编码可以解码出唯一商品
		/// 尚未检查
		/// </summary>
		private string merchandiseNameState = "空";	// 商品名称状态。无效：选择了错误的商品名称或编码；空：商品名称或编码为空；尚未检查；有效：商品名称或编码可以解码出唯一商品；



		/// <summary>
		/// 
		/// </summary>
		/// <param name="ISW">父窗口</param>
		/// <param name="MerchandiseBorrowID"></param>
		/// <param name="MerchandiseBorrowRow"></param>
		/// <param name="Number">操作的那笔借入单详细信息的单内序号，=-1表示没有任何操作，用作新增</param>
		/// <param name="NumberRow">当前操作的那笔借入单详细信息的行号，=-1表示没有任何操作，用作新增</param>
		public FormInputMerchandiseBorrowDetail(FormInputMerchandiseBorrow ISW, string MerchandiseBorrowID, int MerchandiseBorrowRow, int Number, int NumberRow)
		{
			//
			// Windows 窗体设计器支持所必需的
			//
			InitializeComponent();
			// The two borrow indexes select the detail object in
			// FormMain.MerchandiseBorrow.BorrowDetail that every load and save in this dialog
			// works on; Number and NumberRow pick the line within it, or are -1 for a new line.
			ParentWindow = ISW;
			OperatingMerchandiseBorrowID = MerchandiseBorrowID;
			OperatingMerchandiseBorrowRow = MerchandiseBorrowRow;
			OperatingNumber = Number;
			OperatingNumberRow = NumberRow;
		}

		/// <summary>
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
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
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormInputMerchandiseBorrowDetail));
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
            this.SuspendLayout();
            // 
            // buttonSaveClose
            // 
            this.buttonSaveClose.Location = new System.Drawing.Point(108, 289);
            this.buttonSaveClose.Name = "buttonSaveClose";
            this.buttonSaveClose.Size = new System.Drawing.Size(81, 23);
            this.buttonSaveClose.TabIndex = 120;
            this.buttonSaveClose.Text = "保存并退出";
            this.buttonSaveClose.Click += new System.EventHandler(this.buttonSaveClose_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(200, 289);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(80, 23);
            this.buttonCancel.TabIndex = 130;
            this.buttonCancel.Text = "取消";
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // buttonSaveNew
            // 
            this.buttonSaveNew.Location = new System.Drawing.Point(18, 289);
            this.buttonSaveNew.Name = "buttonSaveNew";
            this.buttonSaveNew.Size = new System.Drawing.Size(80, 23);
            this.buttonSaveNew.TabIndex = 110;
            this.buttonSaveNew.Text = "保存并新增";
            this.buttonSaveNew.Click += new System.EventHandler(this.buttonSaveNew_Click);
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
            this.labelPrice.Location = new System.Drawing.Point(10, 179);
            this.labelPrice.Name = "labelPrice";
            this.labelPrice.Size = new System.Drawing.Size(62, 18);
            this.labelPrice.TabIndex = 45;
            this.labelPrice.Text = "借入单价";
            this.labelPrice.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelAmount
            // 
            this.labelAmount.Location = new System.Drawing.Point(10, 204);
            this.labelAmount.Name = "labelAmount";
            this.labelAmount.Size = new System.Drawing.Size(62, 18);
            this.labelAmount.TabIndex = 46;
            this.labelAmount.Text = "借入数量";
            this.labelAmount.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelMoney
            // 
            this.labelMoney.Location = new System.Drawing.Point(10, 229);
            this.labelMoney.Name = "labelMoney";
            this.labelMoney.Size = new System.Drawing.Size(62, 18);
            this.labelMoney.TabIndex = 47;
            this.labelMoney.Text = "小计金额";
            this.labelMoney.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelWarehouse
            // 
            this.labelWarehouse.Location = new System.Drawing.Point(10, 254);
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
            this.label6.Location = new System.Drawing.Point(77, 83);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(202, 42);
            this.label6.TabIndex = 42;
            this.label6.Text = "您可以在这里输入商品编号、名称，也可以在这里输入商品的条形码、店内码或助记码等编码";
            // 
            // comboBoxWarehouse
            // 
            this.comboBoxWarehouse.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxWarehouse.FormattingEnabled = true;
            this.comboBoxWarehouse.Location = new System.Drawing.Point(79, 253);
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
            // 
            // textBoxPrice
            // 
            this.textBoxPrice.Location = new System.Drawing.Point(79, 178);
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
            this.textBoxAmount.Location = new System.Drawing.Point(79, 203);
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
            this.textBoxMoney.Location = new System.Drawing.Point(79, 228);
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
            this.buttonManagmentWarehouse.Location = new System.Drawing.Point(258, 253);
            this.buttonManagmentWarehouse.Name = "buttonManagmentWarehouse";
            this.buttonManagmentWarehouse.Size = new System.Drawing.Size(21, 20);
            this.buttonManagmentWarehouse.TabIndex = 100;
            this.buttonManagmentWarehouse.Text = "...";
            this.buttonManagmentWarehouse.Click += new System.EventHandler(this.buttonManagmentWarehouse_Click);
            // 
            // textBoxStorageBalance
            // 
            this.textBoxStorageBalance.Location = new System.Drawing.Point(79, 153);
            this.textBoxStorageBalance.Name = "textBoxStorageBalance";
            this.textBoxStorageBalance.ReadOnly = true;
            this.textBoxStorageBalance.Size = new System.Drawing.Size(200, 21);
            this.textBoxStorageBalance.TabIndex = 50;
            this.textBoxStorageBalance.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(10, 154);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(62, 18);
            this.label3.TabIndex = 53;
            this.label3.Text = "当前库存";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // FormInputMerchandiseBorrowDetail
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(300, 319);
            this.ControlBox = false;
            this.Controls.Add(this.textBoxStorageBalance);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.buttonSaveClose);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonSaveNew);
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
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormInputMerchandiseBorrowDetail";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "输入借入商品信息";
            this.Activated += new System.EventHandler(this.FormInputMerchandiseBorrowDetail_Activated);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormInputMerchandiseBorrowDetail_FormClosing);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormInputMerchandiseBorrowDetail_KeyDown);
            this.Load += new System.EventHandler(this.FormInputMerchandiseBorrowDetail_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion

		#region 初始化、装载控制
		/// <summary>
		/// KeyPreview lets the form see key events before the focused control does.
		/// </summary>
		private void FormInputMerchandiseBorrowDetail_Load(object sender, System.EventArgs e)
		{
			ClassLibraryCommon.ClassInterface.SetImeToHangul(Controls);
			KeyPreview = true;
		}

		private void FormInputMerchandiseBorrowDetail_Activated(object sender, System.EventArgs e)
		{
			// Activated fires again each time the dialog regains focus, so this flag makes the
			// loading and field setup run only once.
			if (FirstActive)
			{
				// Repaints the form first so it is drawn before the wait message appears and the
				// lists load.
				this.Refresh();
				FirstActive = false;
				ClassLibraryCommon.ClassWaitMessage ClassWaitMessageClass = new ClassLibraryCommon.ClassWaitMessage("正在装载数据，请稍候......");
				ClassWaitMessageClass.Show();

				// 装载数据
				LoadMerchandiseInfoList();	// 装载商品信息列表
				LoadWarehouseList();		// 装载仓库信息列表

				// 界面初始化
				ClassLibraryOperation.MerchandiseBorrow.ClassMerchandiseBorrowDetail WSD = (ClassLibraryOperation.MerchandiseBorrow.ClassMerchandiseBorrowDetail)FormMain.MerchandiseBorrow.BorrowDetail[OperatingMerchandiseBorrowRow];	// 要操作的ClassMerchandiseBorrowDetail

				// An existing line is being edited. Filling the text boxes fires their TextChanged
				// handlers, which enable the save buttons and set DataModified; the resets at the
				// end of this block undo that.
				if (OperatingNumber >= 0)
				{
					this.Text = "修改借入商品信息";

					// 显示此单此商品的借入单内详细信息
					SetDetailInfo();	// 往window上填数据
				}
				else
				{
					// For a new line, the warehouse is copied from the previous line. For example,
					// NewNumber 4 takes the warehouse from the row at index 2, which
					// GetWarehouseShortName reads as Number - 1.
					int NewNumber = WSD.GetNewNumber();
					textBoxNumber.Text = NewNumber.ToString();

					if (NewNumber > 1)
					{
						int SeniorNumber = NewNumber - 1;	// 上一笔ListviewItem
						string StorageID = GetWarehouseShortName(SeniorNumber);
						comboBoxWarehouse.Text = StorageID;
					}
					else
					{
						// When the warehouse table has exactly one row this picks index 1;
						// otherwise it picks index 0. Both change the selection, so the balance
						// handler runs.
						if (FormMain.Warehouse.RowCount==1)
						{
							//只有一个仓库时默认显示第一个
							comboBoxWarehouse.SelectedIndex=1;
						}
						else
							comboBoxWarehouse.SelectedIndex = 0;
					}
				}

				// 界面控件状态初始化
				DataModified = false;
				// This must come after the fields are filled, because their change handlers turn
				// the buttons on. The dialog therefore opens with nothing to save.
				ClassWaitMessageClass.Hide();
				buttonSaveNew.Enabled = false;
				buttonSaveClose.Enabled = false;

				textBoxShortName.Focus();
			}
		}

		/// <summary>
		/// 获得一笔借入的详细入库信息
		/// </summary>
		/// <param name="Number">详细信息序号</param>
		private string GetWarehouseShortName(int Number)
		{
			// Takes a 1-based line number and reads the "仓库" column of the row at position Number
			// - 1 in the detail table. This relies on row order matching line numbers.
			string InputToWarehouseShortName = "";

			ClassLibraryOperation.MerchandiseBorrow.ClassMerchandiseBorrowDetail MerchandiseBorrowDetailClass = (ClassLibraryOperation.MerchandiseBorrow.ClassMerchandiseBorrowDetail)FormMain.MerchandiseBorrow.BorrowDetail[OperatingMerchandiseBorrowRow];
			DataSet ds = MerchandiseBorrowDetailClass.BorrowDetailListDS;

			InputToWarehouseShortName = ds.Tables[0].Rows[Number - 1]["仓库"].ToString();

			return InputToWarehouseShortName;
		}

		private void SetDetailInfo()
		{
			ClassLibraryOperation.MerchandiseBorrow.ClassMerchandiseBorrowDetail MerchandiseBorrowDetailClass = (ClassLibraryOperation.MerchandiseBorrow.ClassMerchandiseBorrowDetail)FormMain.MerchandiseBorrow.BorrowDetail[OperatingMerchandiseBorrowRow];
			// OperatingNumberRow is a row index into the detail table, not the line number. The
			// line number shown comes from the row's "单内序号" column.
			int i = OperatingNumberRow;

			// 将这笔数据显示到界面上
			textBoxNumber.Text = MerchandiseBorrowDetailClass.BorrowDetailListDS.Tables[0].Rows[i]["单内序号"].ToString();

			operatingMerchandiseID = MerchandiseBorrowDetailClass.BorrowDetailListDS.Tables[0].Rows[i]["商品内码"].ToString();
			textBoxShortName.Text = FormMain.MerchandiseInfo.GetMerchandiseShowName(operatingMerchandiseID);
			// Setting the text above fires TextChanged, which marks the name "尚未检查". The state is
			// set back to valid afterwards because the ID came straight from the saved row.
			merchandiseNameState = "有效";

			textBoxUnit.Text = MerchandiseBorrowDetailClass.BorrowDetailListDS.Tables[0].Rows[i]["计量单位"].ToString();
			textBoxPrice.Text = decimal.Parse(MerchandiseBorrowDetailClass.BorrowDetailListDS.Tables[0].Rows[i]["借入单价"].ToString()).ToString("0.00####");

			// The stored quantity may be signed, so its absolute value is shown. The format drops
			// trailing zeros, so 3.500000 shows as "3.5".
			decimal amt = Math.Abs(decimal.Parse(MerchandiseBorrowDetailClass.BorrowDetailListDS.Tables[0].Rows[i]["借入数量"].ToString()));
			textBoxAmount.Text = amt.ToString("0.######");
			textBoxMoney.Text = decimal.Parse(MerchandiseBorrowDetailClass.BorrowDetailListDS.Tables[0].Rows[i]["金额"].ToString()).ToString("0.00####");

			ReturnState = MerchandiseBorrowDetailClass.BorrowDetailListDS.Tables[0].Rows[i]["归还状态"].ToString();
			// Once any quantity has been returned, the item and price can no longer be edited. The
			// quantity and warehouse stay editable.
			if (ReturnState.Equals("部分归还") || ReturnState.Equals("全部归还"))
			{
				textBoxShortName.Enabled = false;
				textBoxPrice.Enabled = false;
			}

			ClassLibraryCommon.ClassData.SetText(ref comboBoxWarehouse, MerchandiseBorrowDetailClass.BorrowDetailListDS.Tables[0].Rows[i]["仓库"].ToString());
		}

		private void FormInputMerchandiseBorrowDetail_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
        }
				#region 装载动态数据
		// 装载商品信息
		private void LoadMerchandiseInfoList()
		{
			// Loads the list of items currently on sale into FormMain.MerchandiseInfo. Decode,
			// GetMerchandiseDetail and the name check in CheckData all read from this list.
			string ErrorInfo = "";	// 错误信息
										// 装载正在经营的商品列表
			if (!FormMain.MerchandiseInfo.MerchandiseListLoad("是", ref ErrorInfo))
			{
				ErrorInfo = ErrorInfo + "错误代码：0710181040。装载正在经营的商品列表失败。\n";
				MessageBox.Show(this, ErrorInfo, "装载正在经营的商品列表失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			}
		}

		// 装载仓库信息
		private void LoadWarehouseList()
		{
			string ErrorInfo = "";
			// On success the shared warehouse list refills the combo box. On failure the combo
			// keeps whatever items it already had.
			if (FormMain.Warehouse.Load(ref ErrorInfo))
				FormMain.Warehouse.FillComboBox(ref comboBoxWarehouse);
			else
			{	
				ErrorInfo = ErrorInfo + "错误代码：0710181041。装载店铺/仓库信息列表失败。\n";
				MessageBox.Show(this, ErrorInfo, "装载店铺/仓库信息列表失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			}
		}

		#endregion 装载动态数据

		#endregion 初始化、装载控制

		#region 控件状态改变，以确定是否允许保存数据
		private void textBoxShortName_TextChanged(object sender, System.EventArgs e)
		{
			// Only a new line can use "save and new". An edit only enables "save and close".
			if (OperatingNumber == -1)	// 在进行新增操作
			{
				buttonSaveNew.Enabled = true;
			}
			buttonSaveClose.Enabled = true;

			DataModified = true;

			// 商品名称状态
			merchandiseNameState = "尚未检查";	// 尚未检查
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

		/// <summary>
		/// Each selection change reloads the stock balances for operatingMerchandiseID, then shows
		/// the balance for the chosen warehouse. The balance is not shown for the "- 请选择 -"
		/// placeholder or for empty text.
		/// </summary>
		private void comboBoxWarehouse_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			buttonSaveClose.Enabled = true;
			DataModified = true;

			string ErrorInfo = "";
			// 装载某种商品的库存余额列表
			if (!FormMain.MerchandiseStorage.GetMerchandiseStorageBalanceList(operatingMerchandiseID, ref MerchandiseStorageDS, ref ErrorInfo))
			{
				MerchandiseStorageLoaded = false;
				textBoxStorageBalance.Text = "未能获得当前库存数量";
			}
			else
				MerchandiseStorageLoaded = true;

			if (MerchandiseStorageLoaded && comboBoxWarehouse.Text != "- 请选择 -" && comboBoxWarehouse.Text != "")
			{
				decimal Balance = GetBalance(comboBoxWarehouse.Text.Trim());
				textBoxStorageBalance.Text = Balance.ToString("#,##0.########");
			}
		}

		private void richTextBoxMemo_TextChanged(object sender, System.EventArgs e)
		{
			buttonSaveClose.Enabled = true;
			DataModified = true;
		}

		private void FormInputMerchandiseBorrowDetail_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
		{
			// Yes saves and closes, or keeps the form open if saving fails. No closes and drops
			// the changes. Cancel keeps the form open. The save buttons clear DataModified before
			// closing, so this prompt does not appear after a successful save.
			if (DataModified)
			{
				DialogResult IsSave = MessageBox.Show(this, "数据尚未保存，是否保存对数据的修改？", "确认", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
				switch (IsSave)
				{
					case DialogResult.Yes:
						string ErrorInfo = "";
						if (SaveMerchandiseBorrowDetail(ref ErrorInfo))
						{
							ClassLibraryOperation.MerchandiseBorrow.ClassMerchandiseBorrowDetail ClassMerchandiseBorrowDetail = (ClassLibraryOperation.MerchandiseBorrow.ClassMerchandiseBorrowDetail)FormMain.MerchandiseBorrow.BorrowDetail[OperatingMerchandiseBorrowRow];	// 要操作的ClassMerchandiseBorrowDetail
							ParentWindow.SetMoneyText(ClassMerchandiseBorrowDetail.TotalMoney().ToString("#,##0.00"));
							int SelectedIndex = int.Parse(textBoxNumber.Text);
							ParentWindow.SelectRow(SelectedIndex);

							DataModified = false;
						}
						else
						{
							MessageBox.Show(this, ErrorInfo, "保存借入单详细信息失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
							e.Cancel = true;
						}
						break;
					case DialogResult.No:
						break;
					case DialogResult.Cancel:
						e.Cancel = true;
						break;
				}
			}
		}

		#endregion 控件状态改变，以确定是否允许保存数据
		#region 禁止非法输入
		#region 输入框Enter

		private void textBoxPrice_Enter(object sender, System.EventArgs e)
		{
			textBoxPrice.SelectAll();
		}

		private void textBoxAmount_Enter(object sender, System.EventArgs e)
		{
			textBoxAmount.SelectAll();
		}
		#endregion 输入框Enter

		#region 输入框Leave
		private void textBoxPrice_Leave(object sender, System.EventArgs e)
		{
			// Skips the check when focus is moving to Cancel, so the user can leave without
			// entering valid numbers.
			if (ActiveControl != buttonCancel)
			{
				if (!SetMoney())
				{
					// On failure, focus is pulled back only when the user is not moving between
					// price and quantity. That allows one of them to be corrected through the
					// other.
					if (ActiveControl != textBoxAmount && ActiveControl != buttonCancel)
						textBoxPrice.Focus();
				}
			}
		}

		private void textBoxAmount_Leave(object sender, System.EventArgs e)
		{
			if (ActiveControl != buttonCancel)
			{
				if (!SetMoney())
				{
					if (ActiveControl != textBoxPrice && ActiveControl != buttonCancel)
						textBoxAmount.Focus();
				}
			}
		}

		/// <summary>
		/// Fills empty fields with zero, validates both numbers, and writes their product, rounded
		/// to 6 decimals, into the subtotal. For example, price 1234.5 and quantity 2 give
		/// "2,469.00". It returns true only when the subtotal is at most 14 integer digits
		/// (99999999999999).
		/// </summary>
		private bool SetMoney()
		{
			bool Succeed = false;

			if (textBoxPrice.Text == "")
				textBoxPrice.Text = "0.00";
			if (textBoxAmount.Text == "")
				textBoxAmount.Text = "0";

			if (ClassLibraryCommon.ClassData.IsValidNumber(textBoxPrice.Text.Trim(), true))
			{
				if (ClassLibraryCommon.ClassData.IsValidNumber(textBoxAmount.Text.Trim(), true))
				{
					try
					{
						decimal Price = decimal.Parse(textBoxPrice.Text.Trim());
						decimal Amount = decimal.Parse(textBoxAmount.Text.Trim());
						decimal Money = Math.Round(Price * Amount, 6);
						textBoxMoney.Text = Money.ToString("#,##0.00####");

						if (Money <= 99999999999999M)
						{
							Succeed = true;
						}
						else
						{
							if (ActiveControl != buttonCancel)
								MessageBox.Show(this, "您输入的借入单价、借入数量以及计算得到的小计金额都必须是不大于14位的数字，现在小计金额已经超过14位。如果您这笔借入的小计金额确实超过了14位数字，请将这笔借入分成多笔借入输入，避免小计金额的数值过大。", "小计金额无效", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
						}
					}
					catch
					{
						MessageBox.Show(this, "您输入的借入单价、借入数量以及计算得到的小计金额都必须是不大于14位的数字，现在小计金额已经超过14位。如果您这笔借入的小计金额确实超过了14位数字，请将这笔借入分成多笔借入输入，避免小计金额的数值过大。", "小计金额无效", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					}
				}
				else
				{
					MessageBox.Show(this, "您输入的借入数量无效。借入数量必须是不大于14位的数字，并且不能小于0（小数点后最多支持6位）。", "借入数量无效", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					textBoxAmount.SelectAll();
					textBoxAmount.Focus();
				}
			}
			else
			{
				MessageBox.Show(this, "您输入的借入单价无效。借入单价必须是不大于14位的数字，并且不能小于0（小数点后最多支持6位）。", "借入单价无效", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				textBoxPrice.SelectAll();
				textBoxPrice.Focus();
			}

			return Succeed;
		}

		#endregion 输入框Leave

		/// <summary>
		/// Leaves the warehouse and the line number untouched, so a following new line keeps the
		/// same warehouse. Clearing the name sets merchandiseNameState to "尚未检查" through
		/// TextChanged.
		/// </summary>
		private void ClearAll()
		{
			textBoxShortName.Text="";
			textBoxUnit.Text="";
			textBoxStorageBalance.Text="";
			textBoxPrice.Text="";
			textBoxAmount.Text="";
			textBoxMoney.Text="";
		}
		#endregion 禁止非法输入

		#region 保存数据
				#region 检查待保存数据是否符合要求
		// 检查待保存数据是否符合要求
		private string CheckData()
		{
			// Collects every problem into one message and returns "" when nothing was added to the
			// header line. SaveMerchandiseBorrowDetail treats "" as valid.
			string ErrorInfo = "请检查以下项目：\n";

			string MerchandiseName = textBoxShortName.Text.Trim();
			string StrTemp = "";

			if (MerchandiseName == "")
				ErrorInfo = ErrorInfo + "“商品”不能为空。\n";
			else
			{
				ClassLibraryCommon.ClassData.CheckStringLength(MerchandiseName, 200, "商品名称", ref StrTemp);

				if (StrTemp == "")
				{
					// The name passes if it was decoded or chosen in this dialog, or if it is
					// neither unchecked nor invalid and the current item ID exists in the loaded list.
					if (!(merchandiseNameState == "有效" || (merchandiseNameState != "尚未检查" && merchandiseNameState != "无效" && FormMain.MerchandiseInfo.MerchandiseIDExist(operatingMerchandiseID))))
					{
						ErrorInfo = ErrorInfo + "无此商品，商品名称或编码不存在。\n";
					}
				}
				else
					ErrorInfo = ErrorInfo + StrTemp;
			}

			if (textBoxPrice.Text == "")
				ErrorInfo = ErrorInfo + "“借入单价”不能为空。\n";
			else if (!ClassLibraryCommon.ClassData.IsValidNumber(textBoxPrice.Text.Trim()))
				ErrorInfo = ErrorInfo + "“借入单价”无效。“借入单价”必须是不大于14位的数字（不含正负号和小数点，小数点后最多支持6位）。\n";
			else
			{
				if (decimal.Parse(textBoxPrice.Text.Trim()) < 0)
					ErrorInfo = ErrorInfo + "“借入单价”无效。“借入单价”不能为负数。\n";
			}

			if (textBoxAmount.Text == "")
				ErrorInfo = ErrorInfo + "“借入数量”不能为空。\n";
			else if (!ClassLibraryCommon.ClassData.IsValidNumber(textBoxAmount.Text.Trim()))
				ErrorInfo = ErrorInfo + "“借入数量”无效。“借入数量”必须是不大于14位的数字（不含正负号和小数点，小数点后最多支持6位）。\n";
			else
			{
				if (decimal.Parse(textBoxAmount.Text.Trim()) <= 0)
					ErrorInfo = ErrorInfo + "“借入数量”无效。“借入数量”不能为负数或零。\n";
			}

			decimal Money = 0;
			if (textBoxMoney.Text.Trim() != "")
			{
				// The subtotal text can contain group separators from SetMoney's format, which
				// decimal.Parse with its default number style accepts.
				Money = decimal.Parse(textBoxMoney.Text);
				if (Money > 99999999999999M)
				{
					ErrorInfo = ErrorInfo + "您输入的借入单价、借入数量以及计算得到的小计金额都必须是不大于14位的数字，现在小计金额已经超过14位。如果您这笔借入的小计金额确实超过了14位数字，请将这笔借入分成多笔借入输入，避免小计金额的数值过大。\n";
				}
			}

			// The placeholder text counts as no warehouse chosen, and the name must also fit in 50
			// characters.
			if (comboBoxWarehouse.Text == "- 请选择 -" || comboBoxWarehouse.Text == "")
				ErrorInfo = ErrorInfo + "“入库到”不能为空。您需要选择一个入库仓库。\n";
			StrTemp = "";
			ClassLibraryCommon.ClassData.CheckStringLength(comboBoxWarehouse.Text.Trim(), 50, "仓库", ref StrTemp);
			if (StrTemp != "")
				ErrorInfo = ErrorInfo + StrTemp;

			if (ErrorInfo == "请检查以下项目：\n")
				ErrorInfo = "";

			return ErrorInfo;
		}

		#endregion 检查待保存数据是否符合要求

		#region 保存单条借入商品信息
		// 保存单条借入商品信息（直接将更改后的数据更新到 ParentWindow.dsBorrowDetailListView 中）
		// 如果保存成功则返回True，否则返回False
		private bool SaveMerchandiseBorrowDetail(ref string ErrorMessage)
		{
			bool Succeed = false;
			decimal Money = 0;
			int Number = 0;

			// 检查待保存数据是否符合要求
			ErrorMessage = CheckData();
			if (ErrorMessage == "")
			{
				Number = int.Parse(textBoxNumber.Text);
				string MerchandiseID = operatingMerchandiseID;
				string MerchandiseShortName = textBoxShortName.Text.Trim();
				string Unit = textBoxUnit.Text;
				decimal Price = 0;
				if (textBoxPrice.Text != "")
					Price = decimal.Parse(textBoxPrice.Text);
				decimal Amount = 0;
				if (textBoxAmount.Text != "")
					Amount = decimal.Parse(textBoxAmount.Text);
				Money = Math.Round(Price * Amount, 6);
				string WarehouseShortName = comboBoxWarehouse.Text.Trim();

				ClassLibraryCommon.ClassWaitMessage ClassWaitMessageClass = new ClassLibraryCommon.ClassWaitMessage("正在保存数据，请稍候......");
				ClassWaitMessageClass.Show();

				ClassLibraryOperation.MerchandiseBorrow.ClassMerchandiseBorrowDetail MerchandiseBorrowDetailClass = (ClassLibraryOperation.MerchandiseBorrow.ClassMerchandiseBorrowDetail)FormMain.MerchandiseBorrow.BorrowDetail[OperatingMerchandiseBorrowRow];	// 实例化对象		

				// A new line is added with status "尚未归还" and a 0 amount in the last argument.
				if (!MerchandiseBorrowDetailClass.NumberExist(Number))	// 不存在这笔借入商品，则增加一条记录
				{
					//增加
					if (MerchandiseBorrowDetailClass.Add(Number, MerchandiseID, MerchandiseShortName, Unit, Price, Amount, Money, WarehouseShortName, "尚未归还", 0, ref ErrorMessage))
					{
						//刷新
						ParentWindow.AddDS(Number);
						ParentWindow.SelectRow(Number);
						Succeed = true;
					}
					else
					{
						ErrorMessage = ErrorMessage + "错误代码：0710182324。新增借入单详细信息失败。\n";
					}
				}
				else
				{
					// 修改
					if (MerchandiseBorrowDetailClass.Update(Number, MerchandiseID, MerchandiseShortName, Unit, Price, Amount, Money, WarehouseShortName, ref ErrorMessage))
					{
						//刷新
						ParentWindow.UpdateDS(Number);
						ParentWindow.SelectRow(Number);

						Succeed = true;
					}
					else
					{
						// This one message from Update is passed to the user as it is. Every other
						// update failure gets an error code appended.
						if (!ErrorMessage.Equals("您修改的借入数量已小于商品的归还数量，数据有误，请核实！\n"))
						{
							ErrorMessage = ErrorMessage + "错误代码：0710182325。更新借入单详细信息失败。\n";
						}
					}
				}

				ClassWaitMessageClass.Hide();
			}

			return Succeed;
		}
		#endregion 保存单条借入商品信息

		#region 保存

		private void buttonSaveNew_Click(object sender, System.EventArgs e)
		{
			string ErrorInfo = "";
			// The number is captured before saving, because after a successful save the box is
			// overwritten with the next free number.
			int Number = int.Parse(textBoxNumber.Text);

			if (SaveMerchandiseBorrowDetail(ref ErrorInfo))
			{
				// 清空输入数据做新输入准备
				ClearAll();

				ClassLibraryOperation.MerchandiseBorrow.ClassMerchandiseBorrowDetail MerchandiseBorrowDetailClass = (ClassLibraryOperation.MerchandiseBorrow.ClassMerchandiseBorrowDetail)FormMain.MerchandiseBorrow.BorrowDetail[OperatingMerchandiseBorrowRow];
				decimal TotalMoney = Math.Abs(MerchandiseBorrowDetailClass.TotalMoney());
				ParentWindow.SetMoneyText(TotalMoney.ToString("#,##0.00"));
				ParentWindow.SetListColor();

				// 选中这笔数据
				ParentWindow.SelectRow(Number);

				// 新增时序号自增1
				Number = MerchandiseBorrowDetailClass.GetNewNumber();
				textBoxNumber.Text = Number.ToString();

				textBoxShortName.Focus();

				DataModified = false;
			}
			else
			{
				MessageBox.Show(this, ErrorInfo, "保存借入单详细信息失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			}
		}

		private void buttonSaveClose_Click(object sender, System.EventArgs e)
		{
			string ErrorInfo = "";

			if (SaveMerchandiseBorrowDetail(ref ErrorInfo))
			{
				ClassLibraryOperation.MerchandiseBorrow.ClassMerchandiseBorrowDetail ClassMerchandiseBorrowDetail = (ClassLibraryOperation.MerchandiseBorrow.ClassMerchandiseBorrowDetail)FormMain.MerchandiseBorrow.BorrowDetail[OperatingMerchandiseBorrowRow];	// 要操作的ClassMerchandiseBorrowDetail

				// Marks the parent document as changed, so the parent knows it has unsaved edits
				// after this dialog closes.
				ParentWindow.DataModified = true;
				// The total is shown as an absolute value, because the stored total may be signed.
				decimal TotalMoney = Math.Abs(ClassMerchandiseBorrowDetail.TotalMoney());
				ParentWindow.SetMoneyText(TotalMoney.ToString("#,##0.00"));
				ParentWindow.SetListColor();

				// 选中这笔数据
				int SelectedIndex = int.Parse(textBoxNumber.Text);
				ParentWindow.SelectRow(SelectedIndex);

				DataModified = false;
				Close();
			}
			else
			{
				MessageBox.Show(this, ErrorInfo, "保存借入单详细信息失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			}
		}
        #endregion 保存

        #region 商品选择
        /// <summary>
        /// 选择商品
        /// </summary>
        private void buttonSelectMerchandise_Click(object sender, System.EventArgs e)
		{
			string ErrorInfo = "";
            // Changing the item is allowed only for lines with nothing returned, or for a new
            // line, where ReturnState is still "".
            if (ReturnState.Equals("尚未归还") || ReturnState.Equals(""))
            {
                // 选择商品
                string MerchandiseID = ChooseMerchandiseInTree(DefaultCategory, ref ErrorInfo);//树形选区商品
                // An empty ID means nothing was chosen or the item list failed to load, and the
                // dialog is left unchanged.
                if (MerchandiseID != "")
                {
                    // 将商品资料填入界面
                    operatingMerchandiseID = MerchandiseID;

                    if (ErrorInfo == "")
                    {
                        this.Refresh();
                        textBoxShortName.Text = FormMain.MerchandiseInfo.GetMerchandiseShowName(operatingMerchandiseID);
                        // Set after the text because the text assignment marks the name "尚未检查".
                        // The chosen category becomes the chooser's starting point next time.
                        merchandiseNameState = "有效";

                        DefaultCategory = FormMain.MerchandiseInfo.GetMerchandiseCategoryCode(operatingMerchandiseID);

                        // 如果在商品价格列表中找到了这种商品
                        string Unit;
                        decimal REFCost;
                        // 从商品列表中找到商品信息
                        GetMerchandiseDetail(MerchandiseID, out Unit, out REFCost);

                        textBoxUnit.Text = Unit;
                        // Here the reference cost from the item list always replaces the price,
                        // unlike Decode, which only fills an empty price.
                        textBoxPrice.Text = REFCost.ToString("0.00####");

                        // 根据选择的仓库获得库存余额
                        if (FormMain.MerchandiseStorage.GetMerchandiseStorageBalanceList(operatingMerchandiseID, ref MerchandiseStorageDS, ref ErrorInfo))
                        {
                            MerchandiseStorageLoaded = true;
                            // With no warehouse chosen, the balances of all warehouses are summed
                            // and tagged "[总库存]". Otherwise only the selected warehouse's balance
                            // is shown.
                            if (comboBoxWarehouse.Text == "- 请选择 -" || comboBoxWarehouse.Text == "")
                            {
                                // 没有选择仓库则计算总库存
                                decimal AllBalance = 0;
                                for (int i = 0; i < MerchandiseStorageDS.Tables[0].Rows.Count; i++)
                                {
                                    decimal Balance = decimal.Parse(MerchandiseStorageDS.Tables[0].Rows[i]["数量余额"].ToString());
                                    AllBalance = AllBalance + Balance;
                                }
                                textBoxStorageBalance.Text = AllBalance.ToString("0.#######") + " [总库存]";
                            }
                            else
                            {
                                // 选择仓库后将显示此仓库的余额
                                decimal Balance = GetBalance(comboBoxWarehouse.Text.Trim());
                                textBoxStorageBalance.Text = Balance.ToString("0.########");
                            }
                        }
                        else
                        {
                            MerchandiseStorageLoaded = false;
                            textBoxStorageBalance.Text = "未能获得当前库存数量";
                        }

                        // 选中数量
                        textBoxPrice.SelectAll();

                        // 加焦点
                        textBoxPrice.Focus();
                    }
                    else
                    {
                        MessageBox.Show(this, ErrorInfo, "选择商品失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        merchandiseNameState = "无效";
                    }
                }
            }
            else
            {
                MessageBox.Show(this, "该商品已经" + ReturnState + "，此时不允许更换借入商品。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }
        #endregion 商品选择
        private void buttonCancel_Click(object sender, System.EventArgs e)
		{
			Close();
		}

		// 在商品列表中查找商品的计量单位和参考进价，如果没找到则返回空单位和0
		private void GetMerchandiseDetail(string merchandiseID, out string Unit, out decimal REFCost)
		{
			// Compares trimmed, upper-cased IDs, so case and surrounding spaces do not matter. The
			// first match wins. With no match, the unit is empty and the cost is 0.
			for (int i=0; i<FormMain.MerchandiseInfo.MerchandiseListDS.Tables[0].Rows.Count; i++)
			{
				if (FormMain.MerchandiseInfo.MerchandiseListDS.Tables[0].Rows[i]["商品内码"].ToString().Trim().ToUpper() == merchandiseID.Trim().ToUpper())
				{
					Unit = FormMain.MerchandiseInfo.MerchandiseListDS.Tables[0].Rows[i]["计量单位"].ToString();
					REFCost = decimal.Parse(FormMain.MerchandiseInfo.MerchandiseListDS.Tables[0].Rows[i]["参考进价"].ToString());
					return;
				}
			}

			Unit = "";
			REFCost = 0;
		}

		private string ChooseMerchandiseInTree(string DefaultCategoryName, ref string ErrorMessage)
		{
			string ChoosedMerchandiseID = "";
			// The chooser reads the shared item list, so it is reloaded first. The picked ID comes
			// back through FormMain.ChoosedMerchandiseID after the dialog closes.
			if (FormMain.MerchandiseInfo.MerchandiseListLoad("是", ref ErrorMessage))
			{
				FormChooseMerchandiseInTree ChooseMerchandiseForm = new FormChooseMerchandiseInTree(DefaultCategoryName, "");
				ChooseMerchandiseForm.ShowDialog(this);
				ChoosedMerchandiseID = FormMain.ChoosedMerchandiseID;

				ChooseMerchandiseForm.Dispose();
			}
			else
			{
				ErrorMessage = ErrorMessage + "错误代码：0508102352。装载商品基本信息列表失败。\n";
			}

			return ChoosedMerchandiseID;
		}

		private void buttonManagmentWarehouse_Click(object sender, System.EventArgs e)
		{
			// Cleared first so that an empty mode after the dialog closes means no choice was
			// made, and the warehouse form is skipped.
			FormMain.ChoosedWarehouseMode = "";
			WarehouseInfo.FormChooseMode FormWarehouseInfoClass = new WarehouseInfo.FormChooseMode();
			FormWarehouseInfoClass.ShowDialog(this);
			
			if (FormMain.ChoosedWarehouseMode != "")
			{	
				WarehouseInfo.FormWarehouseInfo FormWarehouseInfoClass1 = new WarehouseInfo.FormWarehouseInfo(FormMain.ChoosedWarehouseMode, "选择");
				FormWarehouseInfoClass1.MinimizeBox = false;
				FormWarehouseInfoClass1.WindowState = FormWindowState.Normal;
				FormWarehouseInfoClass1.StartPosition = FormStartPosition.CenterScreen;
				FormWarehouseInfoClass1.ShowDialog(this);

				// The combo is refilled because warehouses may have been added in the form just
				// closed. The chosen name is then selected in it.
				LoadWarehouseList();
				ShowWarehouseInList(FormMain.ChoosedWarehouseName);
			}
		}

		private void ShowWarehouseInList(string WarehouseName)
		{
			// Matches names case-insensitively after trimming. With no match, the selection left
			// by the refill stays as it is.
			for (int i=0; i<comboBoxWarehouse.Items.Count; i++)
			{
				if (comboBoxWarehouse.Items[i].ToString().Trim().ToUpper() == WarehouseName.Trim().ToUpper())
				{
					comboBoxWarehouse.SelectedIndex = i;
					return;
				}
			}
		}

		private void textBoxShortName_Leave(object sender, System.EventArgs e)
		{
			Control ActiveControlName = this.ActiveControl;
			// Moving to Cancel or to the chooser button skips decoding, so the user can cancel or
			// pick an item without an error for half-typed text.
			if ((ActiveControlName != buttonCancel) && (ActiveControlName != buttonSelectMerchandise))
			{
				// Only text typed since the last resolution is checked. Names already marked
				// valid, empty or invalid are left alone here.
				if (merchandiseNameState == "尚未检查")	// 选择了错误的商品名称或编码
				{
					string StrTemp = "";
					string ShortNameInput = textBoxShortName.Text.Trim();
					ClassLibraryCommon.ClassData.CheckStringLength(ShortNameInput, 200, "商品名称或编码", ref StrTemp);

					if (StrTemp == "")
					{
						if (ShortNameInput != "")
						{
							if (AllowDecode)
							{
								if (Decode())
								{
									// 如果找到相应的商品

									string Unit;
									decimal REFCost;
									// 从商品价格列表中找取需要的值（在前面已经通过Decode()装载货品价格列表）
									GetMerchandiseDetail(operatingMerchandiseID, out Unit, out REFCost);
									textBoxUnit.Text = Unit;
									textBoxPrice.Text = REFCost.ToString("0.00####");

									// 装载商品库存余额
									string ErrorInfo = "";
									if (FormMain.MerchandiseStorage.GetMerchandiseStorageBalanceList(operatingMerchandiseID, ref MerchandiseStorageDS, ref ErrorInfo))
									{
										MerchandiseStorageLoaded = true;

										// 没有选择仓库则计算总库存
										if (comboBoxWarehouse.Text == "- 请选择 -" || comboBoxWarehouse.Text == "")
										{
											decimal AllBalance = 0;
											for (int i = 0; i < MerchandiseStorageDS.Tables[0].Rows.Count; i++)
											{
												decimal Balance = decimal.Parse(MerchandiseStorageDS.Tables[0].Rows[i]["数量余额"].ToString());
												AllBalance = AllBalance + Balance;
											}
											textBoxStorageBalance.Text = AllBalance.ToString("0.######") + " [总库存]";
										}
										else
										{
											// 选择仓库后将显示此仓库的余额
											decimal Balance = GetBalance(comboBoxWarehouse.Text.Trim());
											textBoxStorageBalance.Text = Balance.ToString("0.######");
										}
									}
									else
									{
										MerchandiseStorageLoaded = false;
										textBoxStorageBalance.Text = "未能获得当前库存数量";
									}

									return;
								}
							}
						}
						else
						{
							// An empty name reports an error unless focus is going to a save
							// button, where CheckData reports the empty name instead.
							if (ActiveControlName != buttonSaveClose && ActiveControlName != buttonSaveNew)
							{
								MessageBox.Show(this, "“商品”不能为空，请输入商品名称或编码。", "商品名称或编码无效", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
							}
							merchandiseNameState = "空";

							textBoxShortName.SelectAll();
							textBoxShortName.Focus();
						}
					}
					else
					{
						MessageBox.Show(this, StrTemp, "商品名称或编码无效", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
						merchandiseNameState = "无效";

						textBoxShortName.SelectAll();
						textBoxShortName.Focus();
					}
				}
			}
		}

		/// <summary>
		/// 解析输入的编码（不管是商品内码、条形码等）并显示出输入商品的信息
		/// </summary>
		private bool Decode()
		{
			bool Succeed = false;
			string ErrorInfo = "";

			// Resolves the typed text against the item list. On success it replaces the text with
			// the item's display name, marks it valid, and fills the unit and, if the price box is
			// empty, a two-decimal reference price.
			if (FormMain.MerchandiseInfo.MerchandiseListLoad("是", ref ErrorInfo))
			{
				System.Data.DataRow SelectedRow;	// 在商品列表中找到的某一行
				SelectedRow = FormMain.MerchandiseInfo.MerchandiseListDS.Tables[0].NewRow();
				SelectedRow = FormMain.MerchandiseInfo.MerchandiseListDecode(textBoxShortName.Text.Trim(), false);	// false为不管名称一样否，要输入多于一个就获取一个
				if (SelectedRow != null)
				{
					operatingMerchandiseID = SelectedRow["商品内码"].ToString();
					textBoxShortName.Text = FormMain.MerchandiseInfo.GetMerchandiseShowName(operatingMerchandiseID);
					merchandiseNameState = "有效";
					textBoxUnit.Text = SelectedRow["计量单位"].ToString();
					if (textBoxPrice.Text == "")
					{
						decimal PriceIn = decimal.Parse(SelectedRow["参考进价"].ToString());
						textBoxPrice.Text = PriceIn.ToString("0.00");
					}
					Succeed = true;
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
				ErrorInfo = ErrorInfo + "错误代码：0504090900。装载商品基本信息列表失败。\n";
				MessageBox.Show(this, ErrorInfo, "装载商品基本信息列表失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			}

			return Succeed;
		}

		private void comboBoxWarehouse_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// Enter moves focus from the warehouse combo to "save and new" for new lines. When
			// that button is disabled, as when editing, focus goes to "save and close".
			if (e.KeyCode == Keys.Return)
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

		private void textBoxPrice_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return)
			{
				textBoxAmount.SelectAll();
				textBoxAmount.Focus();
			}
		}

		private void textBoxAmount_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return)
			{
				comboBoxWarehouse.SelectAll();
				comboBoxWarehouse.Focus();
			}
		}

		/// <summary>
		/// Looks up the warehouse's quantity balance in the last loaded stock table by exact,
		/// case-sensitive name. It returns 0 when that warehouse has no row.
		/// </summary>
		private decimal GetBalance(string WarehouseName)
		{
			decimal Balance = 0;
			for (int i=0; i<MerchandiseStorageDS.Tables[0].Rows.Count; i++)
			{
				string ThisWarehouseName = MerchandiseStorageDS.Tables[0].Rows[i]["仓库"].ToString();
				if (WarehouseName == ThisWarehouseName)
				{
					Balance = decimal.Parse(MerchandiseStorageDS.Tables[0].Rows[i]["数量余额"].ToString());
					break;
				}
			}

			return Balance;
		}

		private void textBoxShortName_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			if (e.KeyChar == '\r')	// 按下了回车键
			{
				// Marking the key handled stops the multiline name box from inserting a line
				// break. Enter instead moves to the price, continuing the Enter chain: name,
				// price, quantity, warehouse, then save.
				e.Handled = true;
				textBoxPrice.SelectAll();
				textBoxPrice.Focus();
			}
		}
				#endregion 为保存做准备
	}
}
