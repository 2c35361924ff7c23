/*
 * Shows the sale and return bills for a date range in a grid and lets the user add, edit, delete
 * and search them. Load sets the current month as the range and locks editing for staff without
 * modify permission; the first activation then loads the bills into a private copy, DS, bound to
 * the grid. The find panel loads its combo boxes on first open. A search reloads the shared bill
 * list, loads or reuses the detail-level data in DSAll, and refills DS with one row per matching
 * bill. Before an edit or delete, the bill's customer, store and account are checked, and deleted
 * ones can be restored. Public methods let other forms change DS or select a row.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Globalization;
using ClassLibraryCommon;
using ClassLibraryOperation;

namespace WindowsApplicationMain.Sell
{
	/// <summary>
	/// FormSell 的摘要说明。
	/// </summary>
	public class FormSell : System.Windows.Forms.Form
	{
		/// <summary>
		/// This is set after the first open of the find panel, so its combo boxes load only once.
		/// </summary>
		private bool FinderBaseInfoLoaded = false;
		/// <summary>
		/// This holds the grid's Left from before the find panel pushed it right.
		/// </summary>
		private int DX;
		/// <summary>
		/// This is true while DSAll matches DataDateFrom and DataDateTo. Modify and delete clear
		/// it.
		/// </summary>
		private bool Loaded = false;
		/// <summary>
		/// WindowWidth and WindowHeight hold the window size from the last Resize. FormSell_Resize
		/// subtracts the new size from them to find how far the window grew or shrank, then stores
		/// the new size as the next baseline.
		/// </summary>
		private int WindowWidth;
		private int WindowHeight;
		/// <summary>
		/// MouseX and MouseY are written by each top button's MouseMove handler in form
		/// coordinates. The matching MouseHover handler reads them to place the shared key-tip
		/// label 20 pixels to the right of and below the cursor.
		/// </summary>
		private int MouseX;
		private int MouseY;
        /// <summary>
        /// This is true while this form is resizing the grid's columns. It suppresses
        /// ColumnWidthChanged.
        /// </summary>
        private bool Layoutting = false;

		//数据更改状态
		private bool FirstActive = true;

		//全部信息数据集
		private System.Data.DataSet DSAll = new System.Data.DataSet();
		//数据开始日期
		private System.DateTime DataDateFrom = System.DateTime.Now;
		/// <summary>
		/// These store the range DSAll was last loaded for. LoadData compares them with the
		/// requested range to decide whether to reload.
		/// </summary>
		private System.DateTime DataDateTo = System.DateTime.Now;

		/// <summary>
		/// DS is the grid's data source. RefreshSellList replaces it with a copy of the shared sale
		/// list. FillDSByFilter clears its rows and refills them from DSAll. AddDS, UpdateDS and
		/// DeleteDS change it in place for callers outside this form.
		/// </summary>
		private System.Data.DataSet DS = new DataSet();
		/// <summary>
		/// This is the bill ID that was current when a column header was clicked. Sorting reselects
		/// it.
		/// </summary>
		private string CurrentKeyValue = "";

        /// <summary>
        /// This is the product ID behind the product search box. It is empty when nothing has been
        /// resolved.
        /// </summary>
        private string operatingMerchandiseID = "";
		/// <summary>
		/// This is the category code of the product last picked in the tree picker. It is passed
		/// back to the picker so that the picker opens on that category next time. It starts empty,
		/// so the first open gets no category.
		/// </summary>
		private string DefaultCategory = "";
        /// <summary>
        /// Values used: "空", "尚未检查", "有效", "无效". Only "有效" skips the lookup on Enter.
        /// </summary>
        private string merchandiseNameState = "空";

		/// <summary>
		/// The control fields below are created and wired in InitializeComponent. The handlers find
		/// the context-menu items by index and the type column by name, so reordering or renaming
		/// these needs matching changes in the handlers.
		/// </summary>
		private System.Windows.Forms.ToolStripMenuItem 删除ToolStripMenuItem;
		private System.Windows.Forms.Label labelKeyTip;
		private System.Windows.Forms.Button buttonHelp;
		private System.Windows.Forms.ContextMenuStrip contextMenuStrip;
		private System.Windows.Forms.ToolStripMenuItem 新增ToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem 修改ToolStripMenuItem;
		/// <summary>
		/// Column 0 of this grid must stay the bill ID column. Many handlers read
		/// dataGridViewList[0, row] to get the current bill, and the type column is read by the
		/// name 业务类型.
		/// </summary>
		private System.Windows.Forms.DataGridView dataGridViewList;
		private DataGridViewTextBoxColumn 销售单编号;
		private DataGridViewTextBoxColumn 销售日期;
		private DataGridViewTextBoxColumn 业务类型;
		private DataGridViewTextBoxColumn 仓库;
		private DataGridViewTextBoxColumn 顾客;
		private DataGridViewTextBoxColumn 总金额;
		private DataGridViewTextBoxColumn 收款金额;
		private DataGridViewTextBoxColumn 货款收款账户;
		private DataGridViewTextBoxColumn 收款员;
		private DataGridViewTextBoxColumn 备注;
		private Label label2;
		private DateTimePicker dateTimePickerTo;
		private Label label1;
		private DateTimePicker dateTimePickerFrom;
		private Button buttonClose;
		private Button buttonDelete;
		private Button buttonModify;
		private Button buttonNew;
		private Button buttonRefreshSellList;
		private Button buttonOpenFind;
		private Label labelDetailTip;
		/// <summary>
		/// The find panel sits at the same position as the grid's left edge and starts hidden.
		/// buttonOpenFind_Click shows it and moves and narrows the grid by the panel's width, so
		/// the two never overlap.
		/// </summary>
		private Panel panelFind;
		private TextBox textBoxAmountTo;
		private Label label15;
		private Label label16;
		private TextBox textBoxAmountFrom;
		private Label label14;
		private Button buttonFind;
		private TextBox textBoxPriceTo;
		private Label label5;
		private Label label13;
		private TextBox textBoxPriceFrom;
		private Label label4;
		private Button buttonSelectMerchandise;
		private TextBox textBoxMerchandiseName;
		private Label label3;
		private TextBox textBoxGatherMoneyTo;
		private Label label17;
		private Label label18;
		private TextBox textBoxGatherMoneyFrom;
		private Label label19;
		private TextBox textBoxMoneyTo;
		private Label label10;
		private Label label11;
		private TextBox textBoxMoneyFrom;
		private Label label9;
		private ComboBox comboBoxStaff;
		private Label label8;
		private ComboBox comboBoxAccount;
		private Label label7;
		private ComboBox comboBoxBuyer;
		private Label label6;
		private Label label12;
		private Label label20;
		private GroupBox groupBox1;
		private GroupBox groupBox2;
		private Label label22;
		private Label label21;
		private DateTimePicker dateTimePickerFindTo;
		private DateTimePicker dateTimePickerFindFrom;
		private Label label23;
		private Button buttonClear;
		private ComboBox comboBoxWarehouse;
		private Label label26;
		private ComboBox comboBoxBusinessType;
		private Label label24;
		private TextBox textBoxMemoKeyword;
		private Label label25;
		private TextBox textBoxBillID;
		/// <summary>
		/// The context menu strip is created with this container, so Dispose releases it through
		/// components.
		/// </summary>
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// InitializeComponent runs first, so Width and Height already hold the designer size when
		/// they are saved as the first Resize baseline.
		/// </summary>
		public FormSell()
		{
			InitializeComponent();

			// The start size is kept so that Resize can work out how much the window changed.
			WindowWidth = this.Width;
			WindowHeight = this.Height;
		}
		
		/// <summary>
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// The designer components are released only on an explicit Dispose call. The finalizer
			// path passes false and leaves managed objects alone.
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
		/// Builds every control and its layout. It sets each grid column's DataPropertyName to a
		/// column name of the sale table. It adds the context-menu items in the order New, Modify,
		/// Delete, and attaches every event handler used below. The Escape key reaches buttonClose
		/// because the form's CancelButton is set to it.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle9 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle10 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle11 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle12 = new System.Windows.Forms.DataGridViewCellStyle();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormSell));
			this.删除ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.labelKeyTip = new System.Windows.Forms.Label();
			this.buttonHelp = new System.Windows.Forms.Button();
			this.contextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.新增ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.修改ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.dataGridViewList = new System.Windows.Forms.DataGridView();
			this.销售单编号 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.销售日期 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.业务类型 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.仓库 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.顾客 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.总金额 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.收款金额 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.货款收款账户 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.收款员 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.备注 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.label2 = new System.Windows.Forms.Label();
			this.dateTimePickerTo = new System.Windows.Forms.DateTimePicker();
			this.label1 = new System.Windows.Forms.Label();
			this.dateTimePickerFrom = new System.Windows.Forms.DateTimePicker();
			this.buttonClose = new System.Windows.Forms.Button();
			this.buttonDelete = new System.Windows.Forms.Button();
			this.buttonModify = new System.Windows.Forms.Button();
			this.buttonNew = new System.Windows.Forms.Button();
			this.buttonRefreshSellList = new System.Windows.Forms.Button();
			this.buttonOpenFind = new System.Windows.Forms.Button();
			this.labelDetailTip = new System.Windows.Forms.Label();
			this.panelFind = new System.Windows.Forms.Panel();
			this.buttonClear = new System.Windows.Forms.Button();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.buttonSelectMerchandise = new System.Windows.Forms.Button();
			this.textBoxAmountTo = new System.Windows.Forms.TextBox();
			this.label13 = new System.Windows.Forms.Label();
			this.label15 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.textBoxPriceFrom = new System.Windows.Forms.TextBox();
			this.label16 = new System.Windows.Forms.Label();
			this.textBoxPriceTo = new System.Windows.Forms.TextBox();
			this.textBoxMerchandiseName = new System.Windows.Forms.TextBox();
			this.label4 = new System.Windows.Forms.Label();
			this.textBoxAmountFrom = new System.Windows.Forms.TextBox();
			this.label14 = new System.Windows.Forms.Label();
			this.label12 = new System.Windows.Forms.Label();
			this.buttonFind = new System.Windows.Forms.Button();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.comboBoxBusinessType = new System.Windows.Forms.ComboBox();
			this.label26 = new System.Windows.Forms.Label();
			this.textBoxMemoKeyword = new System.Windows.Forms.TextBox();
			this.label24 = new System.Windows.Forms.Label();
			this.textBoxBillID = new System.Windows.Forms.TextBox();
			this.label25 = new System.Windows.Forms.Label();
			this.comboBoxWarehouse = new System.Windows.Forms.ComboBox();
			this.label22 = new System.Windows.Forms.Label();
			this.comboBoxBuyer = new System.Windows.Forms.ComboBox();
			this.label21 = new System.Windows.Forms.Label();
			this.label17 = new System.Windows.Forms.Label();
			this.dateTimePickerFindTo = new System.Windows.Forms.DateTimePicker();
			this.label20 = new System.Windows.Forms.Label();
			this.dateTimePickerFindFrom = new System.Windows.Forms.DateTimePicker();
			this.label23 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.label18 = new System.Windows.Forms.Label();
			this.textBoxGatherMoneyTo = new System.Windows.Forms.TextBox();
			this.textBoxGatherMoneyFrom = new System.Windows.Forms.TextBox();
			this.textBoxMoneyFrom = new System.Windows.Forms.TextBox();
			this.label7 = new System.Windows.Forms.Label();
			this.label9 = new System.Windows.Forms.Label();
			this.label19 = new System.Windows.Forms.Label();
			this.comboBoxAccount = new System.Windows.Forms.ComboBox();
			this.label11 = new System.Windows.Forms.Label();
			this.textBoxMoneyTo = new System.Windows.Forms.TextBox();
			this.label8 = new System.Windows.Forms.Label();
			this.comboBoxStaff = new System.Windows.Forms.ComboBox();
			this.label10 = new System.Windows.Forms.Label();
			this.contextMenuStrip.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dataGridViewList)).BeginInit();
			this.panelFind.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// 删除ToolStripMenuItem
			// 
			this.删除ToolStripMenuItem.Name = "删除ToolStripMenuItem";
			this.删除ToolStripMenuItem.Size = new System.Drawing.Size(94, 22);
			this.删除ToolStripMenuItem.Text = "删除";
			this.删除ToolStripMenuItem.Click += new System.EventHandler(this.删除ToolStripMenuItem_Click);
			// 
			// labelKeyTip
			// 
			this.labelKeyTip.BackColor = System.Drawing.SystemColors.Info;
			this.labelKeyTip.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.labelKeyTip.Location = new System.Drawing.Point(489, 13);
			this.labelKeyTip.Name = "labelKeyTip";
			this.labelKeyTip.Size = new System.Drawing.Size(62, 16);
			this.labelKeyTip.TabIndex = 47;
			this.labelKeyTip.Text = "Alt+Enter";
			this.labelKeyTip.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.labelKeyTip.Visible = false;
			// 
			// buttonHelp
			// 
			this.buttonHelp.BackColor = System.Drawing.SystemColors.Control;
			this.buttonHelp.Location = new System.Drawing.Point(591, 6);
			this.buttonHelp.Name = "buttonHelp";
			this.buttonHelp.Size = new System.Drawing.Size(88, 23);
			this.buttonHelp.TabIndex = 50;
			this.buttonHelp.Text = "帮助&H";
			this.buttonHelp.UseVisualStyleBackColor = false;
			this.buttonHelp.MouseLeave += new System.EventHandler(this.buttonHelp_MouseLeave);
			this.buttonHelp.Click += new System.EventHandler(this.buttonHelp_Click);
			this.buttonHelp.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonHelp_MouseMove);
			this.buttonHelp.MouseHover += new System.EventHandler(this.buttonHelp_MouseHover);
			// 
			// contextMenuStrip
			// 
			this.contextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.新增ToolStripMenuItem,
			this.修改ToolStripMenuItem,
			this.删除ToolStripMenuItem});
			this.contextMenuStrip.Name = "contextMenuStrip";
			this.contextMenuStrip.Size = new System.Drawing.Size(95, 70);
			// 
			// 新增ToolStripMenuItem
			// 
			this.新增ToolStripMenuItem.Name = "新增ToolStripMenuItem";
			this.新增ToolStripMenuItem.Size = new System.Drawing.Size(94, 22);
			this.新增ToolStripMenuItem.Text = "新增";
			this.新增ToolStripMenuItem.Click += new System.EventHandler(this.新增ToolStripMenuItem_Click);
			// 
			// 修改ToolStripMenuItem
			// 
			this.修改ToolStripMenuItem.Name = "修改ToolStripMenuItem";
			this.修改ToolStripMenuItem.Size = new System.Drawing.Size(94, 22);
			this.修改ToolStripMenuItem.Text = "修改";
			this.修改ToolStripMenuItem.Click += new System.EventHandler(this.修改ToolStripMenuItem_Click);
			// 
			// dataGridViewList
			// 
			this.dataGridViewList.AllowUserToAddRows = false;
			this.dataGridViewList.AllowUserToDeleteRows = false;
			dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
			dataGridViewCellStyle1.FormatProvider = new System.Globalization.CultureInfo("zh-CN");
			this.dataGridViewList.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
			this.dataGridViewList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
			| System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.dataGridViewList.BackgroundColor = System.Drawing.SystemColors.ActiveCaptionText;
			dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
			dataGridViewCellStyle2.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
			dataGridViewCellStyle2.FormatProvider = new System.Globalization.CultureInfo("zh-CN");
			dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.dataGridViewList.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
			this.dataGridViewList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dataGridViewList.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
			this.销售单编号,
			this.销售日期,
			this.业务类型,
			this.仓库,
			this.顾客,
			this.总金额,
			this.收款金额,
			this.货款收款账户,
			this.收款员,
			this.备注});
			this.dataGridViewList.ContextMenuStrip = this.contextMenuStrip;
			this.dataGridViewList.Location = new System.Drawing.Point(8, 63);
			this.dataGridViewList.MultiSelect = false;
			this.dataGridViewList.Name = "dataGridViewList";
			this.dataGridViewList.ReadOnly = true;
			this.dataGridViewList.RowTemplate.Height = 23;
			this.dataGridViewList.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.dataGridViewList.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.dataGridViewList.Size = new System.Drawing.Size(764, 431);
			this.dataGridViewList.TabIndex = 320;
			this.dataGridViewList.Text = "dataGridView1";
			this.dataGridViewList.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dataGridViewList_MouseDown);
			this.dataGridViewList.CellMouseLeave += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewList_CellMouseLeave);
			this.dataGridViewList.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dataGridViewList_KeyDown);
			this.dataGridViewList.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewList_CellDoubleClick);
			this.dataGridViewList.MouseMove += new System.Windows.Forms.MouseEventHandler(this.dataGridViewList_MouseMove);
			this.dataGridViewList.CellMouseEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewList_CellMouseEnter);
			this.dataGridViewList.Sorted += new System.EventHandler(this.dataGridViewList_Sorted);
			this.dataGridViewList.ColumnWidthChanged += new System.Windows.Forms.DataGridViewColumnEventHandler(this.dataGridViewList_ColumnWidthChanged);
			this.dataGridViewList.Resize += new System.EventHandler(this.dataGridViewList_Resize);
			this.dataGridViewList.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.dataGridViewList_KeyPress);
			// 
			// 销售单编号
			// 
			this.销售单编号.DataPropertyName = "销售单编号";
			dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle3.FormatProvider = new System.Globalization.CultureInfo("zh-CN");
			this.销售单编号.DefaultCellStyle = dataGridViewCellStyle3;
			this.销售单编号.HeaderText = "销售单编号";
			this.销售单编号.Name = "销售单编号";
			this.销售单编号.ReadOnly = true;
			// 
			// 销售日期
			// 
			this.销售日期.DataPropertyName = "销售日期";
			dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCellStyle4.Format = "D";
			dataGridViewCellStyle4.FormatProvider = new System.Globalization.CultureInfo("zh-CN");
			dataGridViewCellStyle4.NullValue = null;
			this.销售日期.DefaultCellStyle = dataGridViewCellStyle4;
			this.销售日期.HeaderText = "销售日期";
			this.销售日期.Name = "销售日期";
			this.销售日期.ReadOnly = true;
			// 
			// 业务类型
			// 
			this.业务类型.DataPropertyName = "业务类型";
			dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCellStyle5.FormatProvider = new System.Globalization.CultureInfo("zh-CN");
			this.业务类型.DefaultCellStyle = dataGridViewCellStyle5;
			this.业务类型.HeaderText = "业务类型";
			this.业务类型.Name = "业务类型";
			this.业务类型.ReadOnly = true;
			// 
			// 仓库
			// 
			this.仓库.DataPropertyName = "仓库";
			dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle6.FormatProvider = new System.Globalization.CultureInfo("zh-CN");
			this.仓库.DefaultCellStyle = dataGridViewCellStyle6;
			this.仓库.HeaderText = "店铺/仓库";
			this.仓库.Name = "仓库";
			this.仓库.ReadOnly = true;
			// 
			// 顾客
			// 
			this.顾客.DataPropertyName = "顾客";
			dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle7.FormatProvider = new System.Globalization.CultureInfo("zh-CN");
			this.顾客.DefaultCellStyle = dataGridViewCellStyle7;
			this.顾客.HeaderText = "客户/会员";
			this.顾客.Name = "顾客";
			this.顾客.ReadOnly = true;
			// 
			// 总金额
			// 
			this.总金额.DataPropertyName = "总金额";
			dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
			dataGridViewCellStyle8.Format = "C2";
			dataGridViewCellStyle8.FormatProvider = new System.Globalization.CultureInfo("zh-CN");
			dataGridViewCellStyle8.NullValue = null;
			this.总金额.DefaultCellStyle = dataGridViewCellStyle8;
			this.总金额.HeaderText = "总金额";
			this.总金额.Name = "总金额";
			this.总金额.ReadOnly = true;
			// 
			// 收款金额
			// 
			this.收款金额.DataPropertyName = "收款金额";
			dataGridViewCellStyle9.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
			dataGridViewCellStyle9.Format = "C2";
			dataGridViewCellStyle9.FormatProvider = new System.Globalization.CultureInfo("zh-CN");
			dataGridViewCellStyle9.NullValue = null;
			this.收款金额.DefaultCellStyle = dataGridViewCellStyle9;
			this.收款金额.HeaderText = "收款金额";
			this.收款金额.Name = "收款金额";
			this.收款金额.ReadOnly = true;
			// 
			// 货款收款账户
			// 
			this.货款收款账户.DataPropertyName = "货款收款账户";
			dataGridViewCellStyle10.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle10.FormatProvider = new System.Globalization.CultureInfo("zh-CN");
			this.货款收款账户.DefaultCellStyle = dataGridViewCellStyle10;
			this.货款收款账户.HeaderText = "货款收款账户";
			this.货款收款账户.Name = "货款收款账户";
			this.货款收款账户.ReadOnly = true;
			// 
			// 收款员
			// 
			this.收款员.DataPropertyName = "收款员";
			dataGridViewCellStyle11.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCellStyle11.FormatProvider = new System.Globalization.CultureInfo("zh-CN");
			this.收款员.DefaultCellStyle = dataGridViewCellStyle11;
			this.收款员.HeaderText = "经手人";
			this.收款员.Name = "收款员";
			this.收款员.ReadOnly = true;
			// 
			// 备注
			// 
			this.备注.DataPropertyName = "备注";
			dataGridViewCellStyle12.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			this.备注.DefaultCellStyle = dataGridViewCellStyle12;
			this.备注.HeaderText = "备注";
			this.备注.Name = "备注";
			this.备注.ReadOnly = true;
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(150, 35);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(23, 23);
			this.label2.TabIndex = 46;
			this.label2.Text = "到";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// dateTimePickerTo
			// 
			this.dateTimePickerTo.Location = new System.Drawing.Point(179, 36);
			this.dateTimePickerTo.Name = "dateTimePickerTo";
			this.dateTimePickerTo.Size = new System.Drawing.Size(110, 21);
			this.dateTimePickerTo.TabIndex = 80;
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(5, 35);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(23, 23);
			this.label1.TabIndex = 45;
			this.label1.Text = "从";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// dateTimePickerFrom
			// 
			this.dateTimePickerFrom.Location = new System.Drawing.Point(34, 36);
			this.dateTimePickerFrom.Name = "dateTimePickerFrom";
			this.dateTimePickerFrom.Size = new System.Drawing.Size(110, 21);
			this.dateTimePickerFrom.TabIndex = 70;
			// 
			// buttonClose
			// 
			this.buttonClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonClose.Location = new System.Drawing.Point(684, 6);
			this.buttonClose.Name = "buttonClose";
			this.buttonClose.Size = new System.Drawing.Size(88, 23);
			this.buttonClose.TabIndex = 60;
			this.buttonClose.Text = "关闭&Q";
			this.buttonClose.MouseLeave += new System.EventHandler(this.buttonClose_MouseLeave);
			this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
			this.buttonClose.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonClose_MouseMove);
			this.buttonClose.MouseHover += new System.EventHandler(this.buttonClose_MouseHover);
			// 
			// buttonDelete
			// 
			this.buttonDelete.Location = new System.Drawing.Point(181, 6);
			this.buttonDelete.Name = "buttonDelete";
			this.buttonDelete.Size = new System.Drawing.Size(88, 23);
			this.buttonDelete.TabIndex = 30;
			this.buttonDelete.Text = "删除&D";
			this.buttonDelete.MouseLeave += new System.EventHandler(this.buttonDelete_MouseLeave);
			this.buttonDelete.Click += new System.EventHandler(this.buttonDelete_Click);
			this.buttonDelete.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonDelete_MouseMove);
			this.buttonDelete.MouseHover += new System.EventHandler(this.buttonDelete_MouseHover);
			// 
			// buttonModify
			// 
			this.buttonModify.Location = new System.Drawing.Point(93, 6);
			this.buttonModify.Name = "buttonModify";
			this.buttonModify.Size = new System.Drawing.Size(88, 23);
			this.buttonModify.TabIndex = 20;
			this.buttonModify.Text = "修改&M";
			this.buttonModify.MouseLeave += new System.EventHandler(this.buttonModify_MouseLeave);
			this.buttonModify.Click += new System.EventHandler(this.buttonModify_Click);
			this.buttonModify.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonModify_MouseMove);
			this.buttonModify.MouseHover += new System.EventHandler(this.buttonModify_MouseHover);
			// 
			// buttonNew
			// 
			this.buttonNew.Location = new System.Drawing.Point(5, 6);
			this.buttonNew.Name = "buttonNew";
			this.buttonNew.Size = new System.Drawing.Size(88, 23);
			this.buttonNew.TabIndex = 10;
			this.buttonNew.Text = "新增&N";
			this.buttonNew.MouseLeave += new System.EventHandler(this.buttonNew_MouseLeave);
			this.buttonNew.Click += new System.EventHandler(this.buttonNew_Click);
			this.buttonNew.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonNew_MouseMove);
			this.buttonNew.MouseHover += new System.EventHandler(this.buttonNew_MouseHover);
			// 
			// buttonRefreshSellList
			// 
			this.buttonRefreshSellList.Location = new System.Drawing.Point(300, 35);
			this.buttonRefreshSellList.Name = "buttonRefreshSellList";
			this.buttonRefreshSellList.Size = new System.Drawing.Size(194, 23);
			this.buttonRefreshSellList.TabIndex = 90;
			this.buttonRefreshSellList.Text = "按照此日期范围刷新销售单列表&R";
			this.buttonRefreshSellList.MouseLeave += new System.EventHandler(this.buttonRefreshSellList_MouseLeave);
			this.buttonRefreshSellList.Click += new System.EventHandler(this.buttonRefreshSellList_Click);
			this.buttonRefreshSellList.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonRefreshSellList_MouseMove);
			this.buttonRefreshSellList.MouseHover += new System.EventHandler(this.buttonRefreshSellList_MouseHover);
			// 
			// buttonOpenFind
			// 
			this.buttonOpenFind.Location = new System.Drawing.Point(269, 6);
			this.buttonOpenFind.Name = "buttonOpenFind";
			this.buttonOpenFind.Size = new System.Drawing.Size(88, 23);
			this.buttonOpenFind.TabIndex = 40;
			this.buttonOpenFind.Text = "打开查找&F";
			this.buttonOpenFind.MouseLeave += new System.EventHandler(this.buttonOpenFind_MouseLeave);
			this.buttonOpenFind.Click += new System.EventHandler(this.buttonOpenFind_Click);
			this.buttonOpenFind.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonOpenFind_MouseMove);
			this.buttonOpenFind.MouseHover += new System.EventHandler(this.buttonOpenFind_MouseHover);
			// 
			// labelDetailTip
			// 
			this.labelDetailTip.AutoSize = true;
			this.labelDetailTip.BackColor = System.Drawing.SystemColors.Info;
			this.labelDetailTip.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.labelDetailTip.Location = new System.Drawing.Point(530, 36);
			this.labelDetailTip.Name = "labelDetailTip";
			this.labelDetailTip.Size = new System.Drawing.Size(91, 14);
			this.labelDetailTip.TabIndex = 54;
			this.labelDetailTip.Text = "销售单详细信息";
			this.labelDetailTip.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.labelDetailTip.Visible = false;
			// 
			// panelFind
			// 
			this.panelFind.AutoScroll = true;
			this.panelFind.BackColor = System.Drawing.SystemColors.ActiveCaptionText;
			this.panelFind.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panelFind.Controls.Add(this.buttonClear);
			this.panelFind.Controls.Add(this.groupBox2);
			this.panelFind.Controls.Add(this.label12);
			this.panelFind.Controls.Add(this.buttonFind);
			this.panelFind.Controls.Add(this.groupBox1);
			this.panelFind.Location = new System.Drawing.Point(8, 63);
			this.panelFind.Name = "panelFind";
			this.panelFind.Size = new System.Drawing.Size(172, 431);
			this.panelFind.TabIndex = 95;
			this.panelFind.Visible = false;
			// 
			// buttonClear
			// 
			this.buttonClear.Location = new System.Drawing.Point(3, 772);
			this.buttonClear.Name = "buttonClear";
			this.buttonClear.Size = new System.Drawing.Size(68, 23);
			this.buttonClear.TabIndex = 300;
			this.buttonClear.Text = "清除条件&C";
			this.buttonClear.MouseLeave += new System.EventHandler(this.buttonClear_MouseLeave);
			this.buttonClear.Click += new System.EventHandler(this.buttonClear_Click);
			this.buttonClear.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonClear_MouseMove);
			this.buttonClear.MouseHover += new System.EventHandler(this.buttonClear_MouseHover);
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.buttonSelectMerchandise);
			this.groupBox2.Controls.Add(this.textBoxAmountTo);
			this.groupBox2.Controls.Add(this.label13);
			this.groupBox2.Controls.Add(this.label15);
			this.groupBox2.Controls.Add(this.label5);
			this.groupBox2.Controls.Add(this.label3);
			this.groupBox2.Controls.Add(this.textBoxPriceFrom);
			this.groupBox2.Controls.Add(this.label16);
			this.groupBox2.Controls.Add(this.textBoxPriceTo);
			this.groupBox2.Controls.Add(this.textBoxMerchandiseName);
			this.groupBox2.Controls.Add(this.label4);
			this.groupBox2.Controls.Add(this.textBoxAmountFrom);
			this.groupBox2.Controls.Add(this.label14);
			this.groupBox2.Location = new System.Drawing.Point(3, 538);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(149, 224);
			this.groupBox2.TabIndex = 230;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "销售单详细信息";
			// 
			// buttonSelectMerchandise
			// 
			this.buttonSelectMerchandise.Font = new System.Drawing.Font("宋体", 3.75F);
			this.buttonSelectMerchandise.Location = new System.Drawing.Point(120, 17);
			this.buttonSelectMerchandise.Name = "buttonSelectMerchandise";
			this.buttonSelectMerchandise.Size = new System.Drawing.Size(21, 20);
			this.buttonSelectMerchandise.TabIndex = 250;
			this.buttonSelectMerchandise.Text = "...";
			this.buttonSelectMerchandise.Click += new System.EventHandler(this.buttonSelectMerchandise_Click);
			// 
			// textBoxAmountTo
			// 
			this.textBoxAmountTo.Location = new System.Drawing.Point(31, 198);
			this.textBoxAmountTo.Name = "textBoxAmountTo";
			this.textBoxAmountTo.Size = new System.Drawing.Size(110, 21);
			this.textBoxAmountTo.TabIndex = 290;
			this.textBoxAmountTo.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.textBoxAmountTo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxAmountTo_KeyDown);
			// 
			// label13
			// 
			this.label13.Location = new System.Drawing.Point(6, 112);
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size(23, 23);
			this.label13.TabIndex = 60;
			this.label13.Text = "从";
			this.label13.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// label15
			// 
			this.label15.Location = new System.Drawing.Point(6, 197);
			this.label15.Name = "label15";
			this.label15.Size = new System.Drawing.Size(23, 23);
			this.label15.TabIndex = 66;
			this.label15.Text = "到";
			this.label15.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(6, 133);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(23, 23);
			this.label5.TabIndex = 61;
			this.label5.Text = "到";
			this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(5, 18);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(81, 18);
			this.label3.TabIndex = 55;
			this.label3.Text = "商品";
			this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// textBoxPriceFrom
			// 
			this.textBoxPriceFrom.Location = new System.Drawing.Point(31, 113);
			this.textBoxPriceFrom.Name = "textBoxPriceFrom";
			this.textBoxPriceFrom.Size = new System.Drawing.Size(110, 21);
			this.textBoxPriceFrom.TabIndex = 260;
			this.textBoxPriceFrom.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.textBoxPriceFrom.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxPriceFrom_KeyDown);
			// 
			// label16
			// 
			this.label16.Location = new System.Drawing.Point(6, 175);
			this.label16.Name = "label16";
			this.label16.Size = new System.Drawing.Size(23, 23);
			this.label16.TabIndex = 65;
			this.label16.Text = "从";
			this.label16.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// textBoxPriceTo
			// 
			this.textBoxPriceTo.Location = new System.Drawing.Point(31, 135);
			this.textBoxPriceTo.Name = "textBoxPriceTo";
			this.textBoxPriceTo.Size = new System.Drawing.Size(110, 21);
			this.textBoxPriceTo.TabIndex = 270;
			this.textBoxPriceTo.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.textBoxPriceTo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxPriceTo_KeyDown);
			// 
			// textBoxMerchandiseName
			// 
			this.textBoxMerchandiseName.Location = new System.Drawing.Point(31, 39);
			this.textBoxMerchandiseName.Multiline = true;
			this.textBoxMerchandiseName.Name = "textBoxMerchandiseName";
			this.textBoxMerchandiseName.Size = new System.Drawing.Size(110, 52);
			this.textBoxMerchandiseName.TabIndex = 240;
			this.textBoxMerchandiseName.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxMerchandiseName_KeyPress);
			this.textBoxMerchandiseName.TextChanged += new System.EventHandler(this.textBoxMerchandiseName_TextChanged);
			this.textBoxMerchandiseName.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxMerchandiseName_KeyDown);
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(5, 94);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(81, 18);
			this.label4.TabIndex = 58;
			this.label4.Text = "销售单价范围";
			this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// textBoxAmountFrom
			// 
			this.textBoxAmountFrom.Location = new System.Drawing.Point(31, 175);
			this.textBoxAmountFrom.Name = "textBoxAmountFrom";
			this.textBoxAmountFrom.Size = new System.Drawing.Size(110, 21);
			this.textBoxAmountFrom.TabIndex = 280;
			this.textBoxAmountFrom.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.textBoxAmountFrom.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxAmountFrom_KeyDown);
			// 
			// label14
			// 
			this.label14.Location = new System.Drawing.Point(5, 157);
			this.label14.Name = "label14";
			this.label14.Size = new System.Drawing.Size(81, 18);
			this.label14.TabIndex = 63;
			this.label14.Text = "销售数量范围";
			this.label14.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label12
			// 
			this.label12.BackColor = System.Drawing.SystemColors.ButtonFace;
			this.label12.Dock = System.Windows.Forms.DockStyle.Top;
			this.label12.Location = new System.Drawing.Point(0, 0);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(153, 23);
			this.label12.TabIndex = 54;
			this.label12.Text = "查找条件";
			this.label12.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// buttonFind
			// 
			this.buttonFind.Location = new System.Drawing.Point(77, 772);
			this.buttonFind.Name = "buttonFind";
			this.buttonFind.Size = new System.Drawing.Size(75, 23);
			this.buttonFind.TabIndex = 310;
			this.buttonFind.Text = "查找&Enter";
			this.buttonFind.MouseLeave += new System.EventHandler(this.buttonFind_MouseLeave);
			this.buttonFind.Click += new System.EventHandler(this.buttonFind_Click);
			this.buttonFind.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonFind_MouseMove);
			this.buttonFind.MouseHover += new System.EventHandler(this.buttonFind_MouseHover);
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.comboBoxBusinessType);
			this.groupBox1.Controls.Add(this.label26);
			this.groupBox1.Controls.Add(this.textBoxMemoKeyword);
			this.groupBox1.Controls.Add(this.label24);
			this.groupBox1.Controls.Add(this.textBoxBillID);
			this.groupBox1.Controls.Add(this.label25);
			this.groupBox1.Controls.Add(this.comboBoxWarehouse);
			this.groupBox1.Controls.Add(this.label22);
			this.groupBox1.Controls.Add(this.comboBoxBuyer);
			this.groupBox1.Controls.Add(this.label21);
			this.groupBox1.Controls.Add(this.label17);
			this.groupBox1.Controls.Add(this.dateTimePickerFindTo);
			this.groupBox1.Controls.Add(this.label20);
			this.groupBox1.Controls.Add(this.dateTimePickerFindFrom);
			this.groupBox1.Controls.Add(this.label23);
			this.groupBox1.Controls.Add(this.label6);
			this.groupBox1.Controls.Add(this.label18);
			this.groupBox1.Controls.Add(this.textBoxGatherMoneyTo);
			this.groupBox1.Controls.Add(this.textBoxGatherMoneyFrom);
			this.groupBox1.Controls.Add(this.textBoxMoneyFrom);
			this.groupBox1.Controls.Add(this.label7);
			this.groupBox1.Controls.Add(this.label9);
			this.groupBox1.Controls.Add(this.label19);
			this.groupBox1.Controls.Add(this.comboBoxAccount);
			this.groupBox1.Controls.Add(this.label11);
			this.groupBox1.Controls.Add(this.textBoxMoneyTo);
			this.groupBox1.Controls.Add(this.label8);
			this.groupBox1.Controls.Add(this.comboBoxStaff);
			this.groupBox1.Controls.Add(this.label10);
			this.groupBox1.Location = new System.Drawing.Point(3, 26);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(149, 506);
			this.groupBox1.TabIndex = 100;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "销售单基本信息";
			// 
			// comboBoxBusinessType
			// 
			this.comboBoxBusinessType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxBusinessType.FormattingEnabled = true;
			this.comboBoxBusinessType.Items.AddRange(new object[] {
			"全部",
			"销售",
			"退货"});
			this.comboBoxBusinessType.Location = new System.Drawing.Point(31, 104);
			this.comboBoxBusinessType.Name = "comboBoxBusinessType";
			this.comboBoxBusinessType.Size = new System.Drawing.Size(110, 20);
			this.comboBoxBusinessType.TabIndex = 125;
			// 
			// label26
			// 
			this.label26.Location = new System.Drawing.Point(5, 85);
			this.label26.Name = "label26";
			this.label26.Size = new System.Drawing.Size(81, 18);
			this.label26.TabIndex = 221;
			this.label26.Text = "业务类型";
			this.label26.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// textBoxMemoKeyword
			// 
			this.textBoxMemoKeyword.Location = new System.Drawing.Point(31, 477);
			this.textBoxMemoKeyword.Name = "textBoxMemoKeyword";
			this.textBoxMemoKeyword.Size = new System.Drawing.Size(110, 21);
			this.textBoxMemoKeyword.TabIndex = 220;
			this.textBoxMemoKeyword.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// label24
			// 
			this.label24.Location = new System.Drawing.Point(5, 459);
			this.label24.Name = "label24";
			this.label24.Size = new System.Drawing.Size(130, 16);
			this.label24.TabIndex = 196;
			this.label24.Text = "备注";
			this.label24.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// textBoxBillID
			// 
			this.textBoxBillID.Location = new System.Drawing.Point(31, 145);
			this.textBoxBillID.Name = "textBoxBillID";
			this.textBoxBillID.Size = new System.Drawing.Size(110, 21);
			this.textBoxBillID.TabIndex = 130;
			this.textBoxBillID.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// label25
			// 
			this.label25.Location = new System.Drawing.Point(5, 127);
			this.label25.Name = "label25";
			this.label25.Size = new System.Drawing.Size(130, 16);
			this.label25.TabIndex = 193;
			this.label25.Text = "销售单编号";
			this.label25.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// comboBoxWarehouse
			// 
			this.comboBoxWarehouse.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxWarehouse.FormattingEnabled = true;
			this.comboBoxWarehouse.Location = new System.Drawing.Point(31, 436);
			this.comboBoxWarehouse.Name = "comboBoxWarehouse";
			this.comboBoxWarehouse.Size = new System.Drawing.Size(110, 20);
			this.comboBoxWarehouse.TabIndex = 210;
			// 
			// label22
			// 
			this.label22.Location = new System.Drawing.Point(5, 60);
			this.label22.Name = "label22";
			this.label22.Size = new System.Drawing.Size(23, 23);
			this.label22.TabIndex = 61;
			this.label22.Text = "到";
			this.label22.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// comboBoxBuyer
			// 
			this.comboBoxBuyer.FormattingEnabled = true;
			this.comboBoxBuyer.Location = new System.Drawing.Point(31, 188);
			this.comboBoxBuyer.Name = "comboBoxBuyer";
			this.comboBoxBuyer.Size = new System.Drawing.Size(110, 20);
			this.comboBoxBuyer.TabIndex = 140;
			this.comboBoxBuyer.Leave += new System.EventHandler(this.comboBoxBuyer_Leave);
			this.comboBoxBuyer.Enter += new System.EventHandler(this.comboBoxBuyer_Enter);
			// 
			// label21
			// 
			this.label21.Location = new System.Drawing.Point(5, 32);
			this.label21.Name = "label21";
			this.label21.Size = new System.Drawing.Size(23, 23);
			this.label21.TabIndex = 60;
			this.label21.Text = "从";
			this.label21.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// label17
			// 
			this.label17.Location = new System.Drawing.Point(5, 392);
			this.label17.Name = "label17";
			this.label17.Size = new System.Drawing.Size(23, 23);
			this.label17.TabIndex = 56;
			this.label17.Text = "到";
			this.label17.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// dateTimePickerFindTo
			// 
			this.dateTimePickerFindTo.Location = new System.Drawing.Point(31, 61);
			this.dateTimePickerFindTo.Name = "dateTimePickerFindTo";
			this.dateTimePickerFindTo.Size = new System.Drawing.Size(110, 21);
			this.dateTimePickerFindTo.TabIndex = 120;
			// 
			// label20
			// 
			this.label20.Location = new System.Drawing.Point(6, 416);
			this.label20.Name = "label20";
			this.label20.Size = new System.Drawing.Size(81, 18);
			this.label20.TabIndex = 58;
			this.label20.Text = "店铺/仓库";
			this.label20.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// dateTimePickerFindFrom
			// 
			this.dateTimePickerFindFrom.Location = new System.Drawing.Point(31, 34);
			this.dateTimePickerFindFrom.Name = "dateTimePickerFindFrom";
			this.dateTimePickerFindFrom.Size = new System.Drawing.Size(110, 21);
			this.dateTimePickerFindFrom.TabIndex = 110;
			// 
			// label23
			// 
			this.label23.Location = new System.Drawing.Point(5, 15);
			this.label23.Name = "label23";
			this.label23.Size = new System.Drawing.Size(77, 16);
			this.label23.TabIndex = 62;
			this.label23.Text = "销售日期";
			this.label23.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label6
			// 
			this.label6.Location = new System.Drawing.Point(5, 169);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(81, 18);
			this.label6.TabIndex = 42;
			this.label6.Text = "客户/会员";
			this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label18
			// 
			this.label18.Location = new System.Drawing.Point(5, 370);
			this.label18.Name = "label18";
			this.label18.Size = new System.Drawing.Size(23, 23);
			this.label18.TabIndex = 55;
			this.label18.Text = "从";
			this.label18.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// textBoxGatherMoneyTo
			// 
			this.textBoxGatherMoneyTo.Location = new System.Drawing.Point(31, 393);
			this.textBoxGatherMoneyTo.Name = "textBoxGatherMoneyTo";
			this.textBoxGatherMoneyTo.Size = new System.Drawing.Size(110, 21);
			this.textBoxGatherMoneyTo.TabIndex = 200;
			this.textBoxGatherMoneyTo.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.textBoxGatherMoneyTo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxGatherMoneyTo_KeyDown);
			// 
			// textBoxGatherMoneyFrom
			// 
			this.textBoxGatherMoneyFrom.Location = new System.Drawing.Point(31, 371);
			this.textBoxGatherMoneyFrom.Name = "textBoxGatherMoneyFrom";
			this.textBoxGatherMoneyFrom.Size = new System.Drawing.Size(110, 21);
			this.textBoxGatherMoneyFrom.TabIndex = 190;
			this.textBoxGatherMoneyFrom.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.textBoxGatherMoneyFrom.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxGatherMoneyFrom_KeyDown);
			// 
			// textBoxMoneyFrom
			// 
			this.textBoxMoneyFrom.Location = new System.Drawing.Point(31, 308);
			this.textBoxMoneyFrom.Name = "textBoxMoneyFrom";
			this.textBoxMoneyFrom.Size = new System.Drawing.Size(110, 21);
			this.textBoxMoneyFrom.TabIndex = 170;
			this.textBoxMoneyFrom.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.textBoxMoneyFrom.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxMoneyFrom_KeyDown);
			// 
			// label7
			// 
			this.label7.Location = new System.Drawing.Point(5, 209);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(81, 18);
			this.label7.TabIndex = 44;
			this.label7.Text = "货款收款账户";
			this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label9
			// 
			this.label9.Location = new System.Drawing.Point(5, 289);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(81, 18);
			this.label9.TabIndex = 48;
			this.label9.Text = "总金额范围";
			this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label19
			// 
			this.label19.Location = new System.Drawing.Point(6, 352);
			this.label19.Name = "label19";
			this.label19.Size = new System.Drawing.Size(81, 18);
			this.label19.TabIndex = 54;
			this.label19.Text = "收款金额范围";
			this.label19.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// comboBoxAccount
			// 
			this.comboBoxAccount.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxAccount.FormattingEnabled = true;
			this.comboBoxAccount.Location = new System.Drawing.Point(31, 228);
			this.comboBoxAccount.Name = "comboBoxAccount";
			this.comboBoxAccount.Size = new System.Drawing.Size(110, 20);
			this.comboBoxAccount.TabIndex = 150;
			// 
			// label11
			// 
			this.label11.Location = new System.Drawing.Point(5, 307);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(23, 23);
			this.label11.TabIndex = 50;
			this.label11.Text = "从";
			this.label11.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// textBoxMoneyTo
			// 
			this.textBoxMoneyTo.Location = new System.Drawing.Point(31, 330);
			this.textBoxMoneyTo.Name = "textBoxMoneyTo";
			this.textBoxMoneyTo.Size = new System.Drawing.Size(110, 21);
			this.textBoxMoneyTo.TabIndex = 180;
			this.textBoxMoneyTo.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.textBoxMoneyTo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxMoneyTo_KeyDown);
			// 
			// label8
			// 
			this.label8.Location = new System.Drawing.Point(5, 249);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(81, 18);
			this.label8.TabIndex = 46;
			this.label8.Text = "经手人";
			this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// comboBoxStaff
			// 
			this.comboBoxStaff.FormattingEnabled = true;
			this.comboBoxStaff.Location = new System.Drawing.Point(31, 268);
			this.comboBoxStaff.Name = "comboBoxStaff";
			this.comboBoxStaff.Size = new System.Drawing.Size(110, 20);
			this.comboBoxStaff.TabIndex = 160;
			this.comboBoxStaff.Enter += new System.EventHandler(this.comboBoxStaff_Enter);
			// 
			// label10
			// 
			this.label10.Location = new System.Drawing.Point(5, 329);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(23, 23);
			this.label10.TabIndex = 51;
			this.label10.Text = "到";
			this.label10.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// FormSell
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
			this.CancelButton = this.buttonClose;
			this.ClientSize = new System.Drawing.Size(780, 506);
			this.Controls.Add(this.labelKeyTip);
			this.Controls.Add(this.labelDetailTip);
			this.Controls.Add(this.buttonOpenFind);
			this.Controls.Add(this.panelFind);
			this.Controls.Add(this.buttonHelp);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.dateTimePickerTo);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.dateTimePickerFrom);
			this.Controls.Add(this.buttonClose);
			this.Controls.Add(this.buttonDelete);
			this.Controls.Add(this.buttonModify);
			this.Controls.Add(this.buttonNew);
			this.Controls.Add(this.buttonRefreshSellList);
			this.Controls.Add(this.dataGridViewList);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MinimumSize = new System.Drawing.Size(553, 236);
			this.Name = "FormSell";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "商品销售管理";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.Resize += new System.EventHandler(this.FormSell_Resize);
			this.Activated += new System.EventHandler(this.FormSell_Activated);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormSell_KeyDown);
			this.Load += new System.EventHandler(this.FormSell_Load);
			this.contextMenuStrip.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dataGridViewList)).EndInit();
			this.panelFind.ResumeLayout(false);
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

		/// <summary>
		/// Prepares the form before it is first shown. It resets shared caches, turns on form-level
		/// key handling, fills the main date range with the current month and locks editing for
		/// staff without modify permission. It does not load the list itself; the first activation
		/// does that.
		/// </summary>
		private void FormSell_Load(object sender, System.EventArgs e)
		{
			// These shared load flags are cleared so the member price and product lists are
			// fetched again when next used.
			FormMain.MemberPrice.AllLoaded = false;
			// The whole control collection is passed to ClassInterface.SetImeToHangul, so the
			// input-method setting covers every control on the form.
			ClassInterface.SetImeToHangul(this.Controls);
			
			this.Refresh();
			// With KeyPreview on, FormSell_KeyDown sees keys before the focused control does. The
			// Alt+Enter search and the Enter-as-Tab behaviour both depend on this.
			this.KeyPreview = true;

            //计算日期范围
            int CurrentYear,CurrentMonth,TempMonth;
            string TempFromDate,TempToDate;
            System.DateTime DateFrom,DateTo;
            System.DateTime NowDate = System.DateTime.Now;
            CurrentYear = NowDate.Year;
            CurrentMonth = System.DateTime.Now.Month;
            // The default range is the whole current month. It runs from day 1 to the day before
            // the first of the next month.
            TempFromDate = CurrentYear.ToString("0000") + "/" + CurrentMonth.ToString("00") + "/01";
            // The string is built as year/month/01 and parsed, so for month 3 it ends in "/03/01".
            // The time part is midnight, which puts the whole first day inside the range.
            DateFrom = System.DateTime.Parse(TempFromDate);
            this.dateTimePickerFrom.Value = DateFrom;
            // In December TempMonth becomes 13. It wraps to January of the following year, so
            // subtracting one day gives December 31 of the current year.
            TempMonth = CurrentMonth + 1;
            if(TempMonth > 12)
            {
                TempMonth = 1;
                CurrentYear ++;
            }
			TempToDate = CurrentYear.ToString("0000") + "/" + TempMonth.ToString("00") + "/01";
			DateTo = System.DateTime.Parse(TempToDate);
			// The invariant culture's calendar is the Gregorian calendar, so AddDays counts plain
			// days whatever the user's locale is.
			System.Globalization.Calendar Calendar = System.Globalization.CultureInfo.InvariantCulture.Calendar;
			// Subtracting a day from the first of the next month gives the month's last day
			// without knowing its length. For example, 28, 29, 30 or 31.
			DateTo = Calendar.AddDays(DateTo,-1);
           	this.dateTimePickerTo.Value = DateTo;

			FormMain.MerchandiseInfo.MerchandiseListLoaded = false;

			// Without modify permission, both buttons and both menu items are disabled.
			// EnableButtons re-enables them only when the permission is set.
			if(FormMain.currentStaffModifyPermission == false)
			{
				this.buttonModify.Enabled = false;
				this.buttonDelete.Enabled = false;
				this.删除ToolStripMenuItem.Enabled = false;
				this.修改ToolStripMenuItem.Enabled = false;
			}
		}

		/// <summary>
		/// Activated fires on every return to this form, for example after a dialog closes. Only
		/// the first activation does any work here.
		/// </summary>
		private void FormSell_Activated(object sender, System.EventArgs e)
		{
			//第一次激活窗体时，执行以下代码
			if(FirstActive == true)
			{
				// Data is loaded on the first activation, not in Load, so the form is already
				// drawn behind the wait message. The flag is cleared first so later activations do
				// not reload.
				FirstActive = false;
				this.Refresh();
				// Buttons and the main date pickers are disabled for the duration of the load, so
				// the user cannot start a second operation while the list is loading.
				this.EnableButtons(false);
				
				//显示等待界面		
				ClassWaitMessage WaitMessage = new ClassWaitMessage("正在装载数据，请稍候......");
				WaitMessage.Show();

				//执行相应操作
				this.RefreshSellList();

				//隐藏等待界面
				WaitMessage.Hide();

				// EnableButtons(true) turns Modify and Delete back on only for staff with modify
				// permission, so the lock set in Load survives this reload.
				this.EnableButtons(true);
			}
		}

		/// <summary>
		/// Opens the input form with an empty bill ID, which is how a new bill is started here; the
		/// form also receives this list form. ShowDialog blocks until the input form closes, and
		/// focus then goes back to the grid.
		/// </summary>
		private void buttonNew_Click(object sender, System.EventArgs e)
		{
			FormInputSell FormInputTemp = new FormInputSell(this,"");
			FormInputTemp.ShowDialog(this);
			// Clearing Loaded makes the next search call LoadAllData again, even for the same date
			// range, so a new bill can appear in the search results.
			Loaded = false;

			dataGridViewList.Focus();
		}

		/// <summary>
		/// Opens the bill on the current grid row for editing. The bill ID is read from column 0.
		/// The customer, store and account come from the shared full list. The input form opens
		/// only when all three checks pass or the user agrees to each offered restore.
		/// </summary>
		private void buttonModify_Click(object sender, System.EventArgs e)
		{
            string ErrorMessage = "";
			//检查待修改的基本信息在基础数据库中是否存在,如果基本信息存在，则显示
            if (dataGridViewList.CurrentRow != null)
            {
                // CurrentCellAddress.Y is the current row's index. The cell is read with as, so a
                // cell value that is not a string gives null.
                string TempSellID = dataGridViewList[0, dataGridViewList.CurrentCellAddress.Y].Value as string;
                TempSellID = TempSellID.Trim();
                //获取当前行的行号
                int RowNumber = -1;
                string BargainerName = "";
				string WarehouseName = "";
				string AccountName = "";
                // The row data comes from the full list FormMain.Sell.SellListDS, not from the
                // filtered grid copy. A bill shown after a search can therefore still be found.
                this.GetRowNumber(TempSellID,ref RowNumber,ref BargainerName,ref WarehouseName,ref AccountName);
                
				//判断基本信息在基本信息表中是否存在
                bool StateValid = true;
                // The checks stop at the first failure because they are chained with else-if. A
                // customer or store restored by an earlier check stays restored even if a later
                // check refuses.
                if (this.BargainerExist(BargainerName,ref ErrorMessage) == false)
                {
                    StateValid = false;
                }
				else if (this.WarehouseExist(WarehouseName,ref ErrorMessage) == false)
				{
					StateValid = false;
				}
				else if (this.AccountExist(AccountName,ref ErrorMessage) == false)
				{
					StateValid = false;
				}

                // Here, unlike in buttonNew_Click, the input form gets the bill's ID rather than
                // an empty string.
                if (StateValid == true)
                {
                    FormInputSell FormInputTemp = new FormInputSell(this, TempSellID);
                    FormInputTemp.ShowDialog(this);
                    // The bill may have changed in the input form, so the cached search data is
                    // marked stale.
                    Loaded = false;
                }
            }
			else
			{
				System.Windows.Forms.MessageBox.Show(this, "请先选择需要修改的销售单。", "提示", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
			}

			// Focus goes back to the grid on every path, including after the no-selection message,
			// so keyboard use of the list can continue.
			dataGridViewList.Focus();
		}

		/// <summary>
		/// Deletes the bill on the current row after a yes/no prompt. The prompt's wording depends
		/// on the 业务类型 cell. After the user agrees, the same three existence checks as in Modify
		/// run, and then DeleteSell removes the member points, the bill and the grid row.
		/// </summary>
		private void buttonDelete_Click(object sender, System.EventArgs e)
		{
            string ErrorMessage = "";
			if (dataGridViewList.CurrentRow != null)
			{
				string TempSellID = dataGridViewList[0, dataGridViewList.CurrentCellAddress.Y].Value as string;
                TempSellID = TempSellID.Trim();
				// Any value other than "销售" gets the return-bill wording.
				string TempOperationCategory = dataGridViewList["业务类型", dataGridViewList.CurrentCellAddress.Y].Value as string;
				DialogResult ButtonTemp;
				if (TempOperationCategory == "销售")
				{
					ButtonTemp = System.Windows.Forms.MessageBox.Show(this, "是否删除销售单编号为 “" + TempSellID + "” 的销售单？" + "\n"
						+ "删除销售单时，系统会自动退回和该销售单有关的所有账目。" + "\n"
						+ "删除操作是不可恢复的，请确认是否删除。", "请确认删除", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question);
				}
				else
				{
					ButtonTemp = System.Windows.Forms.MessageBox.Show(this, "是否删除退货单编号为 “" + TempSellID + "” 的退货单？" + "\n"
						+ "删除退货单时，系统会自动退回和该退货单有关的所有账目。" + "\n"
						+ "删除操作是不可恢复的，请确认是否删除。", "请确认删除", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question);
				}
				// Answering No leaves everything unchanged. The existence checks, which may offer
				// restores, run only after the user confirms the delete.
				if (ButtonTemp == System.Windows.Forms.DialogResult.Yes)
                {
                    //获取当前行的行号
                    int RowNumber = -1;
                    string BargainerName = "";
					string WarehouseName = "";
					string AccountName = "";
                    // The customer name taken from the full list is passed on to DeleteSell. There
                    // it decides whether member points are removed before the bill.
                    this.GetRowNumber(TempSellID,ref RowNumber,ref BargainerName,ref WarehouseName,ref AccountName);

					//判断基本信息在基本信息表中是否存在
                    bool StateValid = true;
                    if (this.BargainerExist(BargainerName,ref ErrorMessage) == false)
                    {
                        StateValid = false;
                    }
					else if (this.WarehouseExist(WarehouseName,ref ErrorMessage) == false)
					{
						StateValid = false;
					}
					else if (this.AccountExist(AccountName,ref ErrorMessage) == false)
					{
						StateValid = false;
					}

                    if (StateValid == true)
                    {
                        // The category passed on is the grid's 业务类型 text. DeleteSell forwards it
                        // with the bill ID to the member-points removal.
                        if (DeleteSell(TempSellID, BargainerName, TempOperationCategory,ref ErrorMessage) == true)
                        {
                            dataGridViewList.Focus();
                        }
                        else
                        {
                            System.Windows.Forms.MessageBox.Show(this, ErrorMessage, "删除销售单失败", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                        }
                        // The cache is marked stale even when the delete fails, because the points
                        // may already have been removed.
                        Loaded = false;
                    }
                }
			}
			else
			{
				System.Windows.Forms.MessageBox.Show(this, "请先选择需要删除的销售单。", "提示", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
			}

			dataGridViewList.Focus();
		}

		/// <summary>
		/// Reached by a click, by Alt+Q and by Escape, because this button is the form's
		/// CancelButton.
		/// </summary>
		private void buttonClose_Click(object sender, System.EventArgs e)
		{
			this.Close();		
		}

		/// <summary>
		/// Reloads the grid from the main date pickers. This path leaves DSAll and its Loaded flag
		/// alone, so a later search still compares its own date range with the cached one.
		/// </summary>
		private void buttonRefreshSellList_Click(object sender, System.EventArgs e)
		{
			//禁用部分按钮
			this.EnableButtons(false);
			
			//显示等待界面		
			ClassWaitMessage WaitMessage = new ClassWaitMessage("正在装载数据，请稍候......");
			WaitMessage.Show();

			//执行相应操作
			FormMain.Sell.Loaded = false;
			// Loaded was cleared just before this call, so the list is fetched again instead of
			// being served from the cached copy.
			this.RefreshSellList();

			//隐藏等待界面
			WaitMessage.Hide();

			//恢复按钮状态
			this.EnableButtons(true);

		}

		/// <summary>
		/// Only the Help and Close buttons are moved by hand here. The grid follows its own Top,
		/// Bottom, Left and Right anchors. Every resize re-runs the column layout with Layoutting
		/// set.
		/// </summary>
		private void FormSell_Resize(object sender, System.EventArgs e)
		{
			// A positive difference means the window shrank. Moving the right-side buttons left by
			// it keeps them anchored to the right edge. For example, widening by 100 gives DWidth
			// -100, which moves them right by 100.
			int DWidth = WindowWidth - this.Width;
			int DHeight = WindowHeight - this.Height;

            // ResizeDataGridView changes column widths, and that raises ColumnWidthChanged. The
            // flag stops that handler from resizing again while this one runs.
            Layoutting = true;
            ClassInterface.ResizeDataGridView(ref this.dataGridViewList);
            Layoutting = false;
            // The find panel is anchored only at the top and left, so its height is copied from
            // the grid to keep the two the same height.
            this.panelFind.Height = this.dataGridViewList.Height;
			
			//控制按钮的位置
			buttonHelp.Left = buttonHelp.Left - DWidth;
			buttonClose.Left = buttonClose.Left - DWidth;

			// The current size becomes the baseline, so the next Resize measures only the change
			// since this one.
			WindowWidth = this.Width;
			WindowHeight = this.Height;
		}

		/// <summary>
		/// The three menu items call the matching button handlers. Load disables the Modify and
		/// Delete menu items for staff without modify permission, and EnableButtons never changes
		/// the menu items.
		/// </summary>
		private void 新增ToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			this.buttonNew_Click(sender,e);
		}

		private void 修改ToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			buttonModify_Click(sender,e);
		}

		private void 删除ToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			buttonDelete_Click(sender,e);
		}

		/// <summary>
		/// Places and shows the shared key-tip label from the cursor position last stored by this
		/// button's MouseMove. For example, the cursor at X 30 on buttonNew, whose Left is 5, gives
		/// MouseX 35 and a tip Left of 55.
		/// </summary>
		private void buttonNew_MouseHover(object sender, System.EventArgs e)
		{
			labelKeyTip.Left = MouseX + 20;
			labelKeyTip.Top = MouseY + 20;
			labelKeyTip.Text = "Alt+N";
			labelKeyTip.Show();
		}

		/// <summary>
		/// All top buttons share one tip label. Leaving a button hides it, and the next hover sets
		/// its text and position again.
		/// </summary>
		private void buttonNew_MouseLeave(object sender, System.EventArgs e)
		{
			labelKeyTip.Hide();
		}

		private void buttonNew_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// e.X is relative to the button. Adding its Left gives a form position. Y is used as
			// is because the top buttons sit near the form's top.
			MouseX = e.X + this.buttonNew.Left;
			MouseY = e.Y;
		}

		private void buttonModify_MouseHover(object sender, System.EventArgs e)
		{
			labelKeyTip.Left = MouseX + 20;
			labelKeyTip.Top = MouseY + 20;
			labelKeyTip.Text = "Alt+M";
			labelKeyTip.Show();
		}

		private void buttonModify_MouseLeave(object sender, System.EventArgs e)
		{
			labelKeyTip.Hide();
		}

		private void buttonModify_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			MouseX = e.X + this.buttonModify.Left;
			MouseY = e.Y;
		}

		private void buttonDelete_MouseHover(object sender, System.EventArgs e)
		{
			labelKeyTip.Left = MouseX + 20;
			labelKeyTip.Top = MouseY + 20;
			labelKeyTip.Text = "Alt+D";
			labelKeyTip.Show();
		}

		private void buttonDelete_MouseLeave(object sender, System.EventArgs e)
		{
			labelKeyTip.Hide();
		}

		private void buttonDelete_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			MouseX = e.X + this.buttonDelete.Left;
			MouseY = e.Y;
		}

		private void buttonOpenFind_MouseHover(object sender, System.EventArgs e)
		{
			labelKeyTip.Left = MouseX + 20;
			labelKeyTip.Top = MouseY + 20;
			labelKeyTip.Text = "Alt+F";
			labelKeyTip.Show();
		}

		private void buttonOpenFind_MouseLeave(object sender, System.EventArgs e)
		{
			labelKeyTip.Hide();
		}

		private void buttonOpenFind_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			MouseX = e.X + this.buttonOpenFind.Left;
			MouseY = e.Y;
		}

		private void buttonHelp_MouseHover(object sender, System.EventArgs e)
		{
			labelKeyTip.Left = MouseX + 20;
			labelKeyTip.Top = MouseY + 20;
			labelKeyTip.Text = "Alt+H";
			labelKeyTip.Show();
		}

		private void buttonHelp_MouseLeave(object sender, System.EventArgs e)
		{
			labelKeyTip.Hide();
		}

		private void buttonHelp_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			MouseX = e.X + this.buttonHelp.Left;
			MouseY = e.Y;
		}

		private void buttonClose_MouseHover(object sender, System.EventArgs e)
		{
			labelKeyTip.Left = MouseX + 20;
			labelKeyTip.Top = MouseY + 20;
			labelKeyTip.Text = "Alt+Q";
			labelKeyTip.Show();
		}

		private void buttonClose_MouseLeave(object sender, System.EventArgs e)
		{
			labelKeyTip.Hide();
		}

		private void buttonClose_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// The tip label is 62 pixels wide. Shifting it 64 pixels left keeps the close button's
			// tip inside the window's right edge.
			MouseX = e.X + this.buttonClose.Left - 64;
			MouseY = e.Y;
		}

		private void buttonRefreshSellList_MouseHover(object sender, System.EventArgs e)
		{
			labelKeyTip.Left = MouseX + 20;
			labelKeyTip.Top = MouseY + 20;
			labelKeyTip.Text = "Alt+R";
			labelKeyTip.Show();
		}

		private void buttonRefreshSellList_MouseLeave(object sender, System.EventArgs e)
		{
			labelKeyTip.Hide();
		}

		private void buttonRefreshSellList_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			MouseX = e.X + this.buttonRefreshSellList.Left;
			// This button sits on the second row, about 30 pixels lower than the top buttons. The
			// offset places the tip under the cursor there.
			MouseY = e.Y + 32;
		}

		/// <summary>
		/// Handles keys for the whole form because KeyPreview is on. Only the Return key is acted
		/// on; every other key passes through untouched.
		/// </summary>
		private void FormSell_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// For a plain Enter, e.Handled stays false, so the focused control still receives its
			// own events for the same key. The grid's and the product box's KeyPress handlers both
			// act on that Enter.
			if(e.KeyCode == System.Windows.Forms.Keys.Return)
			{
				if(e.Alt == true)
				{
					// With KeyPreview on, Alt+Enter runs the search from any control in the form.
					buttonFind_Click(sender,e);
					e.Handled = true;
				}
				else
				{
					// A plain Enter moves focus to the next control, as Tab would.
					System.Windows.Forms.SendKeys.Send("{TAB}");
				}
			}
		}

		/// <summary>
		/// A double-click on a data row takes the Modify path. It does so only while the Modify
		/// button is enabled, which respects both the permission lock and the disabled state during
		/// loads.
		/// </summary>
		private void dataGridViewList_CellDoubleClick(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
		{
            if (e.RowIndex >= 0)
            {
                // A double-click on the header row, which has index -1, does nothing.
                if (this.buttonModify.Enabled == true)
                {
                    this.buttonModify_Click(sender, e);
                }
            }
		}

		/// <summary>
		/// Insert starts a new bill and Delete deletes the current one. The Delete key works only
		/// while the Delete button is enabled.
		/// </summary>
		private void dataGridViewList_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
            if (e.KeyCode == System.Windows.Forms.Keys.Insert)
			{
				this.buttonNew_Click(sender, e);
			}
			else if (e.KeyCode == System.Windows.Forms.Keys.Delete)
			{
				if (this.buttonDelete.Enabled == true)
				{
					this.buttonDelete_Click(sender, e);								
				}	
			}
			
		}

		/// <summary>
		/// A right-click prepares the context menu for the clicked spot. A left click on a column
		/// header remembers the current bill so that it can be selected again after the sort.
		/// </summary>
		private void dataGridViewList_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			//弹出菜单时,是否选择行.
			if (e.Button == System.Windows.Forms.MouseButtons.Right)
			{
                // HitTest takes grid-relative coordinates, which MouseDown supplies. Its RowIndex
                // is -1 for the header row and for empty space below the rows.
                System.Windows.Forms.DataGridView.HitTestInfo Hit = dataGridViewList.HitTest(e.X, e.Y);
                if (Hit.RowIndex >= 0)
                {
                    // Items 1 and 2 are Modify and Delete, in the order of the designer's
                    // AddRange. Reordering the menu changes which items these lines hide.
                    this.contextMenuStrip.Items[1].Visible = true;
                    this.contextMenuStrip.Items[2].Visible = true;
                    if (this.dataGridViewList.Rows[Hit.RowIndex].Selected == false)
                    {
                        // A right-click on an unselected row moves the current cell there, so the
                        // menu acts on the clicked bill.
                        this.dataGridViewList.CurrentCell = this.dataGridViewList[0, Hit.RowIndex];
                    }
                }
                else
                {
                    this.contextMenuStrip.Items[1].Visible = false;
                    this.contextMenuStrip.Items[2].Visible = false;
                }
			}
			else if(e.Button == System.Windows.Forms.MouseButtons.Left)
			{
				System.Windows.Forms.DataGridView.HitTestInfo Hit = dataGridViewList.HitTest(e.X, e.Y);

				if (Hit.Type == System.Windows.Forms.DataGridViewHitTestType.ColumnHeader)
				{
                    if (this.dataGridViewList.CurrentRow != null)
                    {
                        // The current bill ID is remembered before a header click sorts the grid.
                        // Sorted can then select the same bill again.
                        this.CurrentKeyValue = this.dataGridViewList[0, this.dataGridViewList.CurrentCellAddress.Y].Value as string;
                    }
				}
			}
		}
		
		/// <summary>
		/// Moves the detail tip with the cursor. CellMouseEnter sets the tip's text and
		/// CellMouseLeave hides it, so this handler changes only the position.
		/// </summary>
		private void dataGridViewList_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			//显示详细提示账单
			int SearchLeft = 0;
			if(panelFind.Visible == true)
			{
				SearchLeft = panelFind.Width;
			}
			// e.X is relative to the grid, which starts after the find panel when the panel is
			// open. The panel's width is added so the tip follows the cursor.
			labelDetailTip.Left = e.X + SearchLeft + 20;
			// Within 20 pixels of the grid's bottom, the tip is drawn above the cursor instead of
			// below it, so it is not cut off.
			if(e.Y > dataGridViewList.Height - 20)
			{
				// For example, with the designer grid height of 431, a cursor at Y 420 is past
				// 411, so the tip's Top is 420 + 63 - 40 = 443, which is above the cursor.
				this.labelDetailTip.Top = e.Y + dataGridViewList.Top - 40;
			}
			else
			{
				this.labelDetailTip.Top = e.Y + dataGridViewList.Top + 20;
			}
		}

        /// <summary>
        /// Column widths changed by the user re-run ClassInterface.ResizeDataGridView on the whole
        /// grid. Width changes made by that call itself are ignored through the flag.
        /// </summary>
        private void dataGridViewList_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            if (Layoutting == false)
            {
                // The flag is set before the resize so that the width changes made by the resize
                // do not re-enter this handler.
                Layoutting = true;
                ClassInterface.ResizeDataGridView(ref this.dataGridViewList);
                Layoutting = false;
            }
        }

		private void dataGridViewList_CellMouseLeave(object sender, DataGridViewCellEventArgs e)
		{
			labelDetailTip.Hide();
		}
		
		/// <summary>
		/// Builds the detail tip for the hovered bill. A header cell has RowIndex -1 and is
		/// skipped. The bill's index in the shared full list selects its detail object, which is
		/// loaded on every hover. If the bill is missing from that list, GetRowNumber shows its own
		/// message and the tip is left as it was.
		/// </summary>
		private void dataGridViewList_CellMouseEnter(object sender, DataGridViewCellEventArgs e)
		{
            if (e.RowIndex >= 0)
            {
                string ErrorMessage = "";
                // The ID comes from the grid, which may show a filtered copy, so GetRowNumber maps
                // it back to the shared full list rather than using e.RowIndex.
                string SellID = dataGridViewList[0, e.RowIndex].Value as string;
                int TempDetailRowID = -1;
                this.GetRowNumber(SellID, ref TempDetailRowID);
                if (TempDetailRowID >= 0)
                {
                    // The detail list is indexed by the row number in SellListDS. This relies on
                    // SellDetail holding entries in the same order as those rows.
                    ClassLibraryOperation.Sell.ClassSellDetail DetailList = (ClassLibraryOperation.Sell.ClassSellDetail)FormMain.Sell.SellDetail[TempDetailRowID];
                    if (DetailList.Load(ref ErrorMessage) == true)
                    {
                        this.labelDetailTip.Text = this.CreatDetailTip(DetailList);
                    }
                    else
                    {
                        ErrorMessage = ErrorMessage + "错误代码：0512091053。装载销售单详细列表失败。" + "\n";
                        System.Windows.Forms.MessageBox.Show(this, ErrorMessage, "装载销售单详细列表失败", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                    }
                    // CreatDetailTip returns an empty string for a bill with no detail rows. The
                    // label is then hidden instead of being shown as an empty box.
                    if (this.labelDetailTip.Text != "")
                    {
                        this.labelDetailTip.Show();
                    }
                    else
                    {
                        this.labelDetailTip.Hide();
                    }
                }
            }
		}

		private void dataGridViewList_Sorted(object sender, EventArgs e)
		{
			// This reselects the bill whose ID was saved on the header click. If none matches, the
			// selection is left as is.
			this.SetListFoucs();
		}

		/// <summary>
		/// Toggles the find panel. Opening loads the combo-box data once, shifts and narrows the
		/// grid, copies the main dates into the search dates and disables the main range. Closing
		/// restores the grid's Left and width and enables the main range again.
		/// </summary>
		private void buttonOpenFind_Click(object sender, System.EventArgs e)
		{
			// The open and close state is read from the button text. The literal must match the
			// designer text exactly.
			if(this.buttonOpenFind.Text == "打开查找&F")
			{
				//第一次打开查找窗体时根据需要装载查找条件数据
				if(FinderBaseInfoLoaded == false)
				{
					//显示等待界面		
					ClassWaitMessage WaitMessage = new ClassWaitMessage("正在装载数据，请稍候......");
					WaitMessage.Show();

					//执行相应操作
					this.LoadFinderBaseInfo();

					//设置装载数据标志
					FinderBaseInfoLoaded = true;

					//隐藏等待界面
					WaitMessage.Hide();
				}

				this.buttonOpenFind.Text = "关闭查找&F";
				panelFind.Show();
				// The grid's original Left is saved so that closing the panel can restore it.
				DX = dataGridViewList.Left;
				// For example, with the panel at X 8 and 172 pixels wide, the grid's Left becomes
				// 180 and its width drops by 172.
				dataGridViewList.Left = panelFind.Location.X + panelFind.Size.Width;
				dataGridViewList.Width = dataGridViewList.Width - panelFind.Size.Width;
				panelFind.Top = dataGridViewList.Top;
				panelFind.Height = dataGridViewList.Height;
				// The search starts from the main list's date range.
				this.dateTimePickerFindFrom.Value = dateTimePickerFrom.Value;
				this.dateTimePickerFindTo.Value = dateTimePickerTo.Value;
                Layoutting = true;
                ClassInterface.ResizeDataGridView(ref this.dataGridViewList);
                Layoutting = false;
                // While the panel is open, the search uses its own dates. The main range controls
                // are disabled so the two cannot be mixed.
                this.dateTimePickerFrom.Enabled = false;
				this.dateTimePickerTo.Enabled = false;
				this.buttonRefreshSellList.Enabled = false;
                this.dateTimePickerFindFrom.Focus();
			}
			else
			{
				this.buttonOpenFind.Text = "打开查找&F";
				panelFind.Hide();
				// The width is given back by the same panel width that was taken when the panel
				// opened.
				dataGridViewList.Left = DX;
				dataGridViewList.Width = dataGridViewList.Width + panelFind.Size.Width;
				panelFind.Top = dataGridViewList.Top;
                Layoutting = true;
                ClassInterface.ResizeDataGridView(ref this.dataGridViewList);
                Layoutting = false;
                this.dateTimePickerFrom.Enabled = true;
				this.dateTimePickerTo.Enabled = true;
				this.buttonRefreshSellList.Enabled = true;
                this.dataGridViewList.Focus();
			}
		}

		/// <summary>
		/// Checks the field when Enter is pressed, and an empty field is allowed. FormSell_KeyDown
		/// sees the same Enter first and sends a Tab. On an invalid value this handler shows the
		/// rule and puts focus back on the box with its text selected.
		/// </summary>
		private void textBoxMoneyFrom_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if(e.KeyCode == System.Windows.Forms.Keys.Return)
			{
				if(textBoxMoneyFrom.Text.Trim() != "")
				{
					if(ClassData.IsValidNumber(textBoxMoneyFrom.Text.Trim()) != true)
					{
						System.Windows.Forms.MessageBox.Show(this, "总金额必须是不大于14位的数字（不含正负号和小数点，小数点后最多支持6位），请重新输入。", "金额无效", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
						textBoxMoneyFrom.SelectAll();
						textBoxMoneyFrom.Focus();
						e.Handled = true;
					}
				}
			}
		}

		/// <summary>
		/// This is the same Enter check as textBoxMoneyFrom_KeyDown, here for the upper bound of
		/// the total amount. The message states the expected form: at most 14 digits, not counting
		/// sign and decimal point, with up to 6 decimals.
		/// </summary>
		private void textBoxMoneyTo_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if(e.KeyCode == System.Windows.Forms.Keys.Return)
			{
				if(textBoxMoneyTo.Text.Trim() != "")
				{
					if(ClassData.IsValidNumber(textBoxMoneyTo.Text.Trim()) != true)
					{
						System.Windows.Forms.MessageBox.Show(this, "总金额必须是不大于14位的数字（不含正负号和小数点，小数点后最多支持6位），请重新输入。", "金额无效", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
						textBoxMoneyTo.SelectAll();
						textBoxMoneyTo.Focus();
						e.Handled = true;
					}
				}
			}
		}
		
		/// <summary>
		/// This is the same Enter check for the lower bound of the collected amount. An empty field
		/// skips the check, because an empty bound adds no condition in FillDSByFilter.
		/// </summary>
		private void textBoxGatherMoneyFrom_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if(e.KeyCode == System.Windows.Forms.Keys.Return)
			{
				if(textBoxGatherMoneyFrom.Text.Trim() != "")
				{
					if(ClassData.IsValidNumber(textBoxGatherMoneyFrom.Text.Trim()) != true)
					{
						System.Windows.Forms.MessageBox.Show(this, "收款金额必须是不大于14位的数字（不含正负号和小数点，小数点后最多支持6位），请重新输入。", "金额无效", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
						textBoxGatherMoneyFrom.SelectAll();
						textBoxGatherMoneyFrom.Focus();
						e.Handled = true;
					}
				}
			}
		}

		private void textBoxGatherMoneyTo_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if(e.KeyCode == System.Windows.Forms.Keys.Return)
			{
				if(textBoxGatherMoneyTo.Text.Trim() != "")
				{
					if(ClassData.IsValidNumber(textBoxGatherMoneyTo.Text.Trim()) != true)
					{
						System.Windows.Forms.MessageBox.Show(this, "收款金额必须是不大于14位的数字（不含正负号和小数点，小数点后最多支持6位），请重新输入。", "金额无效", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
						textBoxGatherMoneyTo.SelectAll();
						textBoxGatherMoneyTo.Focus();
						e.Handled = true;
					}
				}
			}
		}

		/// <summary>
		/// This is the same Enter check for the lower bound of the detail-line unit price. The
		/// search itself validates every field again in WhereDataValid, so this check only gives
		/// early feedback.
		/// </summary>
		private void textBoxPriceFrom_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if(e.KeyCode == System.Windows.Forms.Keys.Return)
			{
				if(textBoxPriceFrom.Text.Trim() != "")
				{
					if(ClassData.IsValidNumber(textBoxPriceFrom.Text.Trim()) != true)
					{
						System.Windows.Forms.MessageBox.Show(this, "单价必须是不大于14位的数字（不含正负号和小数点，小数点后最多支持6位），请重新输入。", "单价无效", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
						textBoxPriceFrom.SelectAll();
						textBoxPriceFrom.Focus();
						e.Handled = true;
					}
				}
			}
		}

		private void textBoxPriceTo_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if(e.KeyCode == System.Windows.Forms.Keys.Return)
			{
				if(textBoxPriceTo.Text.Trim() != "")
				{
					if(ClassData.IsValidNumber(textBoxPriceTo.Text.Trim()) != true)
					{
						System.Windows.Forms.MessageBox.Show(this, "单价必须是不大于14位的数字（不含正负号和小数点，小数点后最多支持6位），请重新输入。", "单价无效", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
						textBoxPriceTo.SelectAll();
						textBoxPriceTo.Focus();
						e.Handled = true;
					}
				}
			}
		}

		/// <summary>
		/// This is the same Enter check for the lower bound of the detail-line quantity.
		/// </summary>
		private void textBoxAmountFrom_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if(e.KeyCode == System.Windows.Forms.Keys.Return)
			{
				if(textBoxAmountFrom.Text.Trim() != "")
				{
					if(ClassData.IsValidNumber(textBoxAmountFrom.Text.Trim()) != true)
					{
						System.Windows.Forms.MessageBox.Show(this, "数量必须是不大于14位的数字（不含正负号和小数点，小数点后最多支持6位），请重新输入。", "数量无效", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
						textBoxAmountFrom.SelectAll();
						textBoxAmountFrom.Focus();
						e.Handled = true;
					}
				}
			}
		}

		private void textBoxAmountTo_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if(e.KeyCode == System.Windows.Forms.Keys.Return)
			{
				// The last search field takes Enter itself and moves focus to the Clear button. It
				// returns focus only if the value is invalid.
				e.Handled = true;
				buttonClear.Focus();
				if(textBoxAmountTo.Text.Trim() != "")
				{
					if(ClassData.IsValidNumber(textBoxAmountTo.Text.Trim()) != true)
					{
						System.Windows.Forms.MessageBox.Show(this, "数量必须是不大于14位的数字（不含正负号和小数点，小数点后最多支持6位），请重新输入。", "数量无效", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
						textBoxAmountTo.SelectAll();
						textBoxAmountTo.Focus();
					}
				}
			}
		}

		/// <summary>
		/// Runs a search in three stages, and each must succeed before the next. First the shared
		/// bill list is loaded for the search range, then DSAll is loaded or reused for that range,
		/// then the find fields are validated. Only then is DS refilled, and each failure shows its
		/// own message.
		/// </summary>
		private void buttonFind_Click(object sender, System.EventArgs e)
		{
			string ErrorMessage = "";

			//装载销售表基本信息
			System.Globalization.Calendar Calendar = System.Globalization.CultureInfo.InvariantCulture.Calendar;
			System.DateTime DateFrom,DateTo;
			// Only the date part is used, so the time the picker holds does not shift the lower
			// bound.
			DateFrom = this.dateTimePickerFindFrom.Value.Date;
			// One day is added so that the bound falls at midnight after the last chosen day. For
			// example, To set to the 31st passes the 1st of the next month, so bills timed during
			// the 31st still fall before it.
			DateTo = Calendar.AddDays(this.dateTimePickerFindTo.Value.Date, 1);
			// Reloading the shared list for the search range lets SellListDS, which GetRowNumber
			// and the hover tip use, cover every bill the filtered grid can show.
			if (FormMain.Sell.Load(DateFrom,DateTo,ref ErrorMessage) == true)
			{
				//装载销售表详细信息
				if (this.LoadData(DateFrom,DateTo,ref ErrorMessage) == true)
				{
					//判断看设置的条件是否有效，如果有效则开始查询.
					if (this.WhereDataValid(ref ErrorMessage) == true) 
					{
						//填充销售表基本信息.
						this.FillDSByFilter();

						//如果没有找到数据，则显示提示窗口
						if (this.dataGridViewList.RowCount == 0)
						{
							System.Windows.Forms.MessageBox.Show(this, "没有找到符合条件的任何信息。", "提示信息", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
						}
					}
					else
					{
						System.Windows.Forms.MessageBox.Show(this, ErrorMessage, "指定的条件无效", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
					}
				}
				else
				{
					ErrorMessage = ErrorMessage + "错误代码：0512052155。装载销售单详细信息失败。" + "\n";
					System.Windows.Forms.MessageBox.Show(this, ErrorMessage, "查找失败", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
					dataGridViewList.Focus();
				}
			}
			else
			{
				ErrorMessage = ErrorMessage + "错误代码：0512052154。装载销售单列表失败。" + "\n";
				System.Windows.Forms.MessageBox.Show(this, ErrorMessage, "装载销售单列表失败", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
			}
		}

		/// <summary>
		/// Returns true when DSAll already covers the requested range or LoadAllData fills it. When
		/// loading fails, DataDateFrom, DataDateTo and Loaded keep their old values, and
		/// ErrorMessage carries LoadAllData's text.
		/// </summary>
		private bool LoadData(System.DateTime DateFrom, System.DateTime DateTo, ref string ErrorMessage)
		{
			bool Succeed = false;

			// DSAll is reused only when the same range is asked for again and nothing has cleared
			// Loaded. Modify and delete clear Loaded, so the next search reloads.
			if (DataDateFrom == DateFrom && DataDateTo == DateTo && Loaded == true)
			{
				Succeed = true;
			}
			else
			{
				System.Globalization.Calendar Calendar = System.Globalization.CultureInfo.InvariantCulture.Calendar;
				System.DateTime TempFrom, TempTo;
                
				// The stored range is updated from the original arguments only after LoadAllData
				// succeeds. A failed load therefore never makes a later call believe DSAll
				// matches.
				TempFrom = DateFrom;
				TempTo = DateTo;

				//显示等待界面		
				ClassWaitMessage WaitMessage = new ClassWaitMessage("正在查找数据，请稍候......");
				WaitMessage.Show();

				//执行相应操作
				if (FormMain.Sell.LoadAllData(TempFrom, TempTo, ref DSAll, ref ErrorMessage) == true)
				{
					this.DataDateFrom = DateFrom;
					this.DataDateTo = DateTo;
					Loaded = true;
					Succeed = true;
				}

				//隐藏等待界面
				WaitMessage.Hide();
			}

			return Succeed;
		}

		/// <summary>
		/// Builds a DataTable filter expression from every find field, selects the matching rows
		/// from DSAll and copies one row per bill into DS, which the grid shows. Fields that are
		/// empty or hold a placeholder add nothing. Every other field adds a condition ending in "
		/// AND ".
		/// </summary>
		private void FillDSByFilter()
		{
			System.Data.DataRow[] Rows;
			string Filter = "";

            //“业务类型”条件
            string TempType = comboBoxBusinessType.Text;
            if (TempType != "" && TempType != "全部")
            {
                // The type needs no escaping because it comes from a drop-down list with fixed
                // items. "全部" means no condition.
                Filter = Filter + "业务类型 ='" + TempType + "' AND ";
            }
            //“销售单编号”条件
            string TempSellID = this.textBoxBillID.Text.Trim();
            if (TempSellID != "")
            {
				// A single quote is doubled so that user text cannot end the DataTable expression
				// literal. LIKE with % on both sides matches the text anywhere in the field.
				Filter = Filter + "销售单编号 LIKE '%" + EscapeLikeWildcards(TempSellID).Replace("'", "''") + "%' AND ";
            }
			//“客户”条件
			string TempBuyer = this.comboBoxBuyer.Text.Trim();
			// The placeholder texts of the combo boxes count as no condition, the same as empty
			// text.
			if (TempBuyer != "- 请选择 -"  && TempBuyer != "- 请输入或选择 -"  && TempBuyer != "")
			{
				Filter = Filter + "顾客 like '%" + EscapeLikeWildcards(TempBuyer).Replace("'", "''") + "%' AND ";
			}
			//“账户”条件
			string TempAccount = this.comboBoxAccount.Text.Trim();
			if (TempAccount != "- 请选择 -"  && TempAccount != "")
			{
				// Account, store and staff are compared for equality, not with LIKE. Their values
				// therefore only have quotes doubled; wildcard characters are not escaped.
				Filter = Filter + "货款收款账户='" + TempAccount.Replace("'", "''") + "' AND ";
			}
			//“仓库”条件
			string TempWarehouse = this.comboBoxWarehouse.Text.Trim();
			if (TempWarehouse != "- 请选择 -"  && TempWarehouse != "")
			{
				Filter = Filter + "仓库='" + TempWarehouse.Replace("'", "''") + "' AND ";
			}
			//“经手人”条件
			string TempStaff = this.comboBoxStaff.Text.Trim();
			if (TempStaff != "- 请选择 -"  && TempStaff != "- 请输入或选择 -"  && TempStaff != "")
			{
				Filter = Filter + "收款员='" + TempStaff.Replace("'", "''") + "' AND ";
			}
			//总金额范围条件
			string TempMoneyFrom = this.textBoxMoneyFrom.Text.Trim();
			string TempMoneyTo = this.textBoxMoneyTo.Text.Trim();
			// A range with only one bound filled matches that exact value. With both bounds filled
			// the range is inclusive. For example, From 100 and To empty gives 总金额=100, while From
			// 100 and To 200 gives 总金额>=100 AND 总金额<=200.
			if (TempMoneyFrom != "" && TempMoneyTo == "")
			{
				if (ClassData.IsValidNumber(TempMoneyFrom) == true)
				{
					// The text is parsed and written back as a decimal, so the value enters the
					// expression as an unquoted number and is compared numerically with the
					// column.
					Filter = Filter + "总金额=" + decimal.Parse(TempMoneyFrom).ToString() + " AND ";
				}
			}
			else if (TempMoneyFrom == "" && TempMoneyTo != "")
			{
				if (ClassData.IsValidNumber(TempMoneyTo) == true)
				{
					Filter = Filter + "总金额=" + decimal.Parse(TempMoneyTo).ToString() + " AND ";
				}
			}
			else if (TempMoneyFrom != "" && TempMoneyTo != "" && ClassData.IsValidNumber(TempMoneyFrom) == true && ClassData.IsValidNumber(TempMoneyTo) == true)
			{
				Filter = Filter + "总金额>=" + decimal.Parse(TempMoneyFrom).ToString() + " AND 总金额<=" + decimal.Parse(TempMoneyTo).ToString() + " AND ";
			}
			//收款金额范围条件
			string TempGatherMoneyFrom = this.textBoxGatherMoneyFrom.Text.Trim();
			string TempGatherMoneyTo = this.textBoxGatherMoneyTo.Text.Trim();
			if (TempGatherMoneyFrom != ""  && TempGatherMoneyTo == "")
			{
				if (ClassData.IsValidNumber(TempGatherMoneyFrom) == true)
				{
					Filter = Filter + "收款金额=" + decimal.Parse(TempGatherMoneyFrom).ToString() + " AND ";
				}
			}
			else if (TempGatherMoneyFrom == "" && TempGatherMoneyTo != "")
			{
				if (ClassData.IsValidNumber(TempGatherMoneyTo) == true)
				{
					Filter = Filter + "收款金额=" + decimal.Parse(TempGatherMoneyTo).ToString() + " AND ";
				}
			}
			else if (TempGatherMoneyFrom != "" && TempGatherMoneyTo != "" && ClassData.IsValidNumber(TempGatherMoneyFrom) == true && ClassData.IsValidNumber(TempGatherMoneyTo) == true)
			{
				Filter = Filter + "收款金额>=" + decimal.Parse(TempGatherMoneyFrom).ToString() + " AND 收款金额<=" + decimal.Parse(TempGatherMoneyTo).ToString() + " AND ";
			}
            //“备注关键字”条件
            string TempMemo = this.textBoxMemoKeyword.Text.Trim();
            if (TempMemo != "")
            {
				Filter = Filter + "备注 LIKE '%" + EscapeLikeWildcards(TempMemo).Replace("'", "''") + "%' AND ";
            }
			//商品名称条件
			string TempMerchandiseName = this.textBoxMerchandiseName.Text.Trim();
			if (TempMerchandiseName != "")
			{
                // The product condition filters on the ID that was resolved earlier by the picker
                // or by pressing Enter, not on the typed text. A non-empty box with no resolved ID
                // matches product ID ''.
                Filter = Filter + "商品内码='" + this.operatingMerchandiseID + "' AND ";
			}
			//销售单价范围条件
			string TempPriceFrom = this.textBoxPriceFrom.Text.Trim();
			string TempPriceTo = this.textBoxPriceTo.Text.Trim();
			if (TempPriceFrom != "" && TempPriceTo == "")
			{
				if (ClassData.IsValidNumber(TempPriceFrom) == true)
				{
					Filter = Filter + "销售单价=" + decimal.Parse(TempPriceFrom).ToString() + " AND ";
				}
			}
			else if (TempPriceFrom == "" && TempPriceTo != "")
			{
				if (ClassData.IsValidNumber(TempPriceTo) == true)
				{
					Filter = Filter + "销售单价=" + decimal.Parse(TempPriceTo).ToString() + " AND ";
				}
			}
			else if (TempPriceFrom != "" && TempPriceTo != "" && ClassData.IsValidNumber(TempPriceFrom) == true && ClassData.IsValidNumber(TempPriceTo) == true)
			{
				Filter = Filter + "销售单价>=" + decimal.Parse(TempPriceFrom).ToString() + " AND 销售单价<=" + decimal.Parse(TempPriceTo).ToString() + " AND ";
			}
			//销售数量范围条件
			string TempAmountFrom = this.textBoxAmountFrom.Text.Trim();
			string TempAmountTo = this.textBoxAmountTo.Text.Trim();
			if (TempAmountFrom != "" && TempAmountTo == "")
			{
				if (ClassData.IsValidNumber(TempAmountFrom) == true)
				{
					Filter = Filter + "销售数量=" + decimal.Parse(TempAmountFrom).ToString() + " AND ";
				}
			}
			else if (TempAmountFrom == "" && TempAmountTo != "")
			{
				if (ClassData.IsValidNumber(TempAmountTo) == true)
				{
					Filter = Filter + "销售数量=" + decimal.Parse(TempAmountTo).ToString() + " AND ";
				}
			}
			else if (TempAmountFrom != "" && TempAmountTo != "" && ClassData.IsValidNumber(TempAmountFrom) == true && ClassData.IsValidNumber(TempAmountTo) == true)
			{
				Filter = Filter + "销售数量>=" + decimal.Parse(TempAmountFrom).ToString() + " AND 销售数量<=" + decimal.Parse(TempAmountTo).ToString() + " AND ";
			}
            // Every condition ends in " AND ", which is five characters. Trimming them leaves a
            // valid expression. When no condition is set the filter stays empty.
            if (Filter.Length > 0)
            {
                //去掉最后一个AND
                Filter = Filter.Substring(0, Filter.Length - 5);
            }
			// DSAll holds one row per bill detail line, since it carries product, price and
			// quantity columns. An empty filter selects every row.
			Rows = this.DSAll.Tables[0].Select(Filter);

			//所有数据填充表格

			this.DS.Clear();
			// DS is cleared of rows but keeps its table and columns, so ImportRow copies each
			// DSAll row into it by matching column names.
			for(int Counter = 0 ; Counter < Rows.Length ; Counter ++ )
			{
				string SellID = Rows[Counter]["销售单编号"].ToString();
				// A bill with several matching detail lines would be imported once per line.
				// Importing only the first keeps each bill on a single grid row.
				if (this.ExistInDS(SellID,this.DS) == false)
				{
					this.DS.Tables[0].ImportRow(Rows[Counter]);
				}
			}
		}

		/// <summary>
		/// Wraps each of the characters *, %, [ and ] in brackets so that a DataTable LIKE pattern
		/// treats it as a literal. For example, "A%1" becomes "A[%]1". The caller doubles single
		/// quotes after this step.
		/// </summary>
		private static string EscapeLikeWildcards(string value)
		{
			System.Text.StringBuilder Builder = new System.Text.StringBuilder(value.Length);
			foreach (char C in value)
			{
				if (C == '*' || C == '%' || C == '[' || C == ']')
				{
					Builder.Append('[').Append(C).Append(']');
				}
				else
				{
					Builder.Append(C);
				}
			}
			return Builder.ToString();
		}

		/// <summary>
		/// Returns true when DS's first table already holds a row with this bill ID. The comparison
		/// is an exact string match, unlike the trimmed, case-insensitive match in UpdateDS and
		/// DeleteDS.
		/// </summary>
		private bool ExistInDS(string sellID,System.Data.DataSet DS)
		{
			bool TempBool = false;
			// This is a linear scan run once per selected row, so filling grows with the square of
			// the result count.
			for(int i=0;i<DS.Tables[0].Rows.Count;i++)
			{
				string TempID = DS.Tables[0].Rows[i]["销售单编号"].ToString();
				if (sellID == TempID)
				{
					TempBool = true;
					break;
				}
			}
			return TempBool;
		}

		/// <summary>
		/// Sets the product condition from the tree picker. On a load error,
		/// ChooseMerchandiseInTree returns an empty ID, which replaces any earlier one, and the
		/// name state becomes "无效".
		/// </summary>
		private void buttonSelectMerchandise_Click(object sender, System.EventArgs e)
		{
			//选择商品
			string ErrorMessage = "";
			this.operatingMerchandiseID = this.ChooseMerchandiseInTree(this.DefaultCategory,ref ErrorMessage);
			if(ErrorMessage == "")
			{
				// The chosen product's category code is remembered, so the next picker open starts
				// on it.
				this.DefaultCategory = FormMain.MerchandiseInfo.GetMerchandiseCategoryCode(this.operatingMerchandiseID);
                // As in the Enter handler, the text is set before the state. The TextChanged reset
                // then does not overwrite the valid state.
                this.textBoxMerchandiseName.Text = FormMain.MerchandiseInfo.GetMerchandiseShowName(this.operatingMerchandiseID);
                this.merchandiseNameState = "有效";
			}
			else
			{
				System.Windows.Forms.MessageBox.Show(this, ErrorMessage, "选择商品失败", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                this.merchandiseNameState = "无效";
			}
		}
		
        //从商品库中选择商品
		private string ChooseMerchandiseInTree(string DefaultCategoryName, ref string ErrorMessage)
		{
			// Loads the product list, opens the tree picker on the given category and returns
			// whatever ID the picker left in FormMain.ChoosedMerchandiseID. The picker is disposed
			// here because ShowDialog does not dispose a modal form. When loading fails, the
			// picker is not opened and an empty ID is returned with the error text extended.
			string MerchandiseID = "";
			if(FormMain.MerchandiseInfo.MerchandiseListLoad("是",ref ErrorMessage) == true)
			{
				FormChooseMerchandiseInTree FormChooseMerchandiseInTreeTemp = new FormChooseMerchandiseInTree(DefaultCategoryName,"");
				FormChooseMerchandiseInTreeTemp.ShowDialog(this);
				// The picker returns its choice through FormMain.ChoosedMerchandiseID.
				MerchandiseID = FormMain.ChoosedMerchandiseID;
				FormChooseMerchandiseInTreeTemp.Dispose();
			}
			else
			{
				ErrorMessage = ErrorMessage + "错误代码：0512131826。装载商品基本信息列表失败。" + "\n";
			}
			return MerchandiseID;
		}

		private void textBoxMerchandiseName_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
		}

		/// <summary>
		/// Loads the bills in the main date range into the shared list and shows a copy of it. The
		/// end bound is the day after the chosen last day. On failure, DS and the grid keep what
		/// they showed before, and an error message is shown.
		/// </summary>
		private void RefreshSellList()
		{
			string ErrorMessage = "";
            System.Globalization.Calendar Calendar = System.Globalization.CultureInfo.InvariantCulture.Calendar;
			System.DateTime TempDateFrom,TempDateTo;
			TempDateFrom = this.dateTimePickerFrom.Value.Date;
			// This uses the same end-of-range rule as the search: the chosen last day plus one
			// day, at midnight.
			TempDateTo = Calendar.AddDays(this.dateTimePickerTo.Value.Date, 1);
			if (FormMain.Sell.Load(TempDateFrom,TempDateTo,ref ErrorMessage) == true)
			{
                this.DS.Clear();
                // The grid works on a copy. Filtering, importing and removing rows then never
                // touch the shared FormMain.Sell.SellListDS.
                this.DS = FormMain.Sell.SellListDS.Copy();

				// Only the designer columns are shown. Their DataPropertyName values must match
				// the table's column names.
				this.dataGridViewList.AutoGenerateColumns = false;
				this.dataGridViewList.DataSource = this.DS;
				// The data source is the whole DataSet, so DataMember names the table within it
				// that the grid displays.
				this.dataGridViewList.DataMember = this.DS.Tables[0].TableName;
			}
			else
			{
				ErrorMessage = ErrorMessage + "错误代码：0503121745。装载销售单失败。" + "\n";
				System.Windows.Forms.MessageBox.Show(this, ErrorMessage, "装载销售单列表失败", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
			}
		}
		
		/// <summary>
		/// Enables or disables the toolbar buttons and the main date range together. Disabling
		/// always includes Modify and Delete.
		/// </summary>
		private void EnableButtons(bool State)
		{
			//设置操作按钮状态
			this.buttonNew.Enabled = State;
			if (State == false)
			{
				this.buttonModify.Enabled = State;
				this.buttonDelete.Enabled = State;
			}
			else
			{
				// Modify and Delete are turned back on only for staff with modify permission, so a
				// reload never unlocks them.
				if(FormMain.currentStaffModifyPermission == true)
				{
					this.buttonModify.Enabled = State;
					this.buttonDelete.Enabled = State;
				}
			}			
			this.buttonOpenFind.Enabled = State;
			this.buttonHelp.Enabled = State;
			this.buttonRefreshSellList.Enabled = State;
			this.buttonClose.Enabled = State;
			this.dateTimePickerFrom.Enabled = State;
			this.dateTimePickerTo.Enabled = State;
		}
		
		/// <summary>
		/// Public. Makes the first grid row whose bill ID matches, ignoring case, the current cell.
		/// Nothing changes when no row matches. Every cell in column 0 must hold a value, because
		/// ToString is called on each one.
		/// </summary>
		public void SelectRow(string SellID)
		{
			for(int i = 0; i < this.dataGridViewList.RowCount; i ++)
			{
				// The comparison ignores case, and the first match wins.
				if (SellID.ToUpper() == dataGridViewList[0,i].Value.ToString().ToUpper())
				{
					this.dataGridViewList.CurrentCell = dataGridViewList[0,i];
					break;
				}
			}
		}

		/// <summary>
		/// Public. Deletes a bill in two steps. First the member points are removed when the
		/// customer looks like a member number, then the bill is removed through
		/// FormMain.Sell.Delete. Returns true only when the bill was deleted, and ErrorMessage
		/// carries the text from whichever step failed.
		/// </summary>
		public bool DeleteSell(string SellID, string BargainerName, string OperationCategory,ref string ErrorMessage)
		{
			bool Succeed = false;
			bool Deleted = true;

			//显示等待界面		
			ClassWaitMessage WaitMessage = new ClassWaitMessage("正在删除数据，请稍候......");
			WaitMessage.Show();

			//删除会员积分记录
            if (BargainerName.Length >= 8 && ClassData.IsValidInteger(BargainerName))
            {
                // A customer name of at least 8 characters that parses as an integer is treated as
                // a member number. Only such bills carry member points to remove.
                if (FormMain.MemberBaseInfo.DeleteIntegral(BargainerName, OperationCategory, SellID,FormMain.SystemParameter.MemberAutoGrade, ref ErrorMessage) == false)
                {
                    Deleted = false;
                }
            }

			// Points are removed before the bill. If removing the points fails, the bill is left
			// in place.
			if (Deleted == true)
			{
				//删除无误后执行相应操作
				if (FormMain.Sell.Delete(SellID,ref ErrorMessage) == true)
				{
					// The row is removed from the grid's copy only after the bill itself is
					// deleted.
					this.DeleteDS(SellID);
					Succeed = true;
					// After removal, the row now at the current position is selected again so the
					// keyboard user stays in the list.
					int TempRowNumber = this.dataGridViewList.CurrentCellAddress.Y;
					if(TempRowNumber >= 0)
					{
						this.dataGridViewList.Rows[TempRowNumber].Selected = true;
					}
				}
			}
			
			//隐藏等待界面
			WaitMessage.Hide();
			return Succeed;
		}

		/// <summary>
		/// Public. Copies the first bill with this exact ID from the shared full list into DS,
		/// which adds it at the end of the grid's data. The match is case-sensitive, unlike the
		/// match in UpdateDS.
		/// </summary>
		public void AddDS(string SellID)
		{
			System.Data.DataRow[] Rows;
			// The ID is put into the expression unescaped and matched against the shared full
			// list. Nothing is added when it is not found.
			string Filter = "销售单编号='" + SellID + "'";
			Rows = FormMain.Sell.SellListDS.Tables[0].Select(Filter);
			if (Rows.Length > 0)
			{
				System.Data.DataRow NewRow = Rows[0] ;
				this.DS.Tables[0].ImportRow(NewRow);
			}
		}

		/// <summary>
		/// Public. Writes new values into the DS row whose ID matches OldSellID, which lets the ID
		/// itself change. Only DS is updated; the shared full list and DSAll keep their old values.
		/// The 结算状态 column must exist in DS even though the grid has no column for it.
		/// </summary>
		public void UpdateDS(string OldSellID,string SellID,System.DateTime SellIDDate,string Type,string Warehouse,string Buyer,
			decimal Money,decimal GatherMoney,string State,string Account,string Staff,string Memo)
		{
			for(int Counter=0;Counter<this.DS.Tables[0].Rows.Count;Counter++)
			{
				// IDs are matched trimmed and case-insensitively. Only the first match is updated,
				// and nothing changes when none matches.
				if(this.DS.Tables[0].Rows[Counter]["销售单编号"].ToString().Trim().ToUpper() == OldSellID.Trim().ToUpper())
				{
					this.DS.Tables[0].Rows[Counter]["销售单编号"] = SellID;
					this.DS.Tables[0].Rows[Counter]["销售日期"] = SellIDDate;
					this.DS.Tables[0].Rows[Counter]["业务类型"] = Type;
					this.DS.Tables[0].Rows[Counter]["仓库"] = Warehouse;
					this.DS.Tables[0].Rows[Counter]["顾客"] = Buyer;
					this.DS.Tables[0].Rows[Counter]["总金额"] = Money;
					this.DS.Tables[0].Rows[Counter]["收款金额"] = GatherMoney;
					this.DS.Tables[0].Rows[Counter]["结算状态"] = State;
					this.DS.Tables[0].Rows[Counter]["货款收款账户"] = Account;
					this.DS.Tables[0].Rows[Counter]["收款员"] = Staff;
					this.DS.Tables[0].Rows[Counter]["备注"] = Memo;
					break;
				}
			}
		}

		/// <summary>
		/// Public. Removes the bill's row from DS only. FormMain.Sell.SellListDS and DSAll still
		/// hold it.
		/// </summary>
		public void DeleteDS(string SellID)
		{
			for(int Counter=0;Counter<this.DS.Tables[0].Rows.Count;Counter++)
			{
				// Uses the same matching as UpdateDS, and removes at most one row.
				if(this.DS.Tables[0].Rows[Counter]["销售单编号"].ToString().Trim().ToUpper() == SellID.Trim().ToUpper())
				{
					this.DS.Tables[0].Rows.RemoveAt(Counter);
					break;
				}
			}
		}

		/// <summary>
		/// Selects the grid row whose bill ID equals the saved CurrentKeyValue exactly, unlike the
		/// case-insensitive SelectRow. Every cell in column 0 must hold a value.
		/// </summary>
		private void SetListFoucs()
		{
			for (int i = 0; i < this.dataGridViewList.RowCount; i ++)
			{
				if (this.dataGridViewList[0,i].Value.ToString() == this.CurrentKeyValue)
				{
					this.dataGridViewList.CurrentCell = this.dataGridViewList[0,i];
					break;
				}
			}
		}

		/// <summary>
		/// Finds the bill's index in FormMain.Sell.SellListDS. When the bill is missing, RowNumber
		/// stays -1 and a message is shown, so callers must check for -1 before using the index.
		/// </summary>
		private void GetRowNumber(string SellID, ref int RowNumber)
		{
			bool Find = false;
			RowNumber = -1;
			// The ID is compared case-insensitively. The returned index refers to
			// FormMain.Sell.SellListDS, not to the grid row.
			for (int Counter = 0;Counter < FormMain.Sell.SellListDS.Tables[0].Rows.Count; Counter ++)
			{
				if (SellID.ToUpper() == FormMain.Sell.SellListDS.Tables[0].Rows[Counter]["销售单编号"].ToString().ToUpper())
				{
					RowNumber = Counter ;
					Find = true;
					break;
				}
			}
			if (Find == false)
			{
				System.Windows.Forms.MessageBox.Show(this, "准备销售单基本信息失败，请将此问题向管理员汇报。", "准备数据失败", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
			}
		}

		/// <summary>
		/// Builds one text line per detail row of a loaded bill, in the table's order, each line
		/// ending in a newline. The sale price, quantity and amount are parsed with decimal.Parse,
		/// so those columns must hold numeric text. Only the retail price is checked before it is
		/// parsed.
		/// </summary>
		private string CreatDetailTip(ClassLibraryOperation.Sell.ClassSellDetail SellDetailItem)
		{
			string TipText = "";
			for (int Counter = 0; Counter < SellDetailItem.SellDetailListDS.Tables[0].Rows.Count; Counter ++)
			{
				string TempNumberID = SellDetailItem.SellDetailListDS.Tables[0].Rows[Counter]["单内序号"].ToString();
				string TempMerchandiseName = SellDetailItem.SellDetailListDS.Tables[0].Rows[Counter]["商品名称"].ToString();
				string TempMerchandiseUnit = SellDetailItem.SellDetailListDS.Tables[0].Rows[Counter]["计量单位"].ToString();
				string TempRetailPrice_String = SellDetailItem.SellDetailListDS.Tables[0].Rows[Counter]["零售价"].ToString();
                // This text is only a marker. It is compared below to decide whether the retail
                // price is added, and it never appears in the tip.
                string TempRetailPrice_DisplayString = "未设置零售价";
                if (ClassData.IsValidNumber(TempRetailPrice_String))
                {
                    decimal TempRetailPrice = decimal.Parse(TempRetailPrice_String);
                    // "0.00####" shows at least 2 and at most 6 decimals. For example, 12.5 shows
                    // as "12.50" and 3.1234567 as "3.123457".
                    TempRetailPrice_DisplayString = TempRetailPrice.ToString("0.00####");
                }
                decimal TempPrice = decimal.Parse(SellDetailItem.SellDetailListDS.Tables[0].Rows[Counter]["销售单价"].ToString());
				string TempPrice_DisplayString = TempPrice.ToString("0.00####");
				decimal TempAmount = decimal.Parse(SellDetailItem.SellDetailListDS.Tables[0].Rows[Counter]["销售数量"].ToString());
				// Quantities show no forced decimals. For example, 2 shows as "2" and 1.5 as
				// "1.5".
				string TempAmount_DisplayString = TempAmount.ToString("0.######");
				decimal TempMoney = decimal.Parse(SellDetailItem.SellDetailListDS.Tables[0].Rows[Counter]["金额"].ToString());
				string TempMoney_DisplayString = TempMoney.ToString("0.00####");
				string TempMemo = SellDetailItem.SellDetailListDS.Tables[0].Rows[Counter]["备注"].ToString();
				// For example, row 1, name N, unit U, price 12.5, quantity 2 and amount 25, with
				// the retail price hidden, gives "1 - N / U / 12.50 / 2 / 25.00".
				TipText = TipText + TempNumberID + " - ";
				TipText = TipText + TempMerchandiseName + " / ";
				TipText = TipText + TempMerchandiseUnit + " / ";
                // The retail price is left out when it is not set or when the system parameter
                // hides it. Each line is then: sequence - name / unit / price / quantity / amount.
                if (TempRetailPrice_DisplayString != "未设置零售价" && FormMain.SystemParameter.NotShowRetailPrice == false)
                {
                    TipText = TipText + TempRetailPrice_DisplayString + " / ";
                }
                TipText = TipText + TempPrice_DisplayString + " / ";
				TipText = TipText + TempAmount_DisplayString + " / ";
				TipText = TipText + TempMoney_DisplayString + "\n";
			}
			return TipText;
		}

		/// <summary>
		/// Fills the four find combo boxes from the shared lists and selects each box's first item.
		/// When a list fails to load, its box may stay empty and no item is selected. This runs
		/// only on the first open of the panel.
		/// </summary>
		private void LoadFinderBaseInfo()
		{
			this.LoadStaffList();
			if(this.comboBoxStaff.Items.Count > 0)
			{
				this.comboBoxStaff.SelectedIndex = 0;
			}

			this.LoadBuyerList();
			if(this.comboBoxBuyer.Items.Count > 0)
			{
				this.comboBoxBuyer.SelectedIndex = 0;
				// The first item is selected before the removal. FindString matches by prefix,
				// including the leading space.
				int Index = comboBoxBuyer.FindString(" POS零售客户");
				if (Index >= 0)
				{
					comboBoxBuyer.Items.RemoveAt(Index);
				}
			}
			
			this.LoadAccountList();
			if(this.comboBoxAccount.Items.Count > 0)
			{
				this.comboBoxAccount.SelectedIndex = 0;
			}
			
			this.LoadWarehouseList();
			if(this.comboBoxWarehouse.Items.Count > 0)
			{
				this.comboBoxWarehouse.SelectedIndex = 0;
			}

            // Index 0 is "全部", which adds no type condition.
            this.comboBoxBusinessType.SelectedIndex = 0;
		}

		/// <summary>
		/// Loads the staff list and fills comboBoxStaff through the shared staff object. On failure
		/// the box is left unfilled and an error message with its code is shown.
		/// </summary>
		private void LoadStaffList()
		{
			string ErrorMessage = "";
			if (FormMain.Staff.Load( ref ErrorMessage) == true)
			{
				FormMain.Staff.FillComboBox(ref this.comboBoxStaff, 1);
			}
			else
			{
				ErrorMessage = ErrorMessage + "错误代码：0512131634。装载员工信息列表失败。" + "\n";
				System.Windows.Forms.MessageBox.Show(this, ErrorMessage, "装载员工信息列表失败", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
			}
		}

		private void LoadBuyerList()
		{
			string ErrorMessage = "";
			// These four arguments are the same ones BargainerExist passes when it reloads the
			// customer list before a check.
			if (FormMain.Bargainer.Load("%", "是", "%", "%", ref ErrorMessage) == true)
			{
				FormMain.Bargainer.FillComboBox(ref this.comboBoxBuyer, 1);
			}
			else
			{
				ErrorMessage = ErrorMessage + "错误代码：0512131635。装载客户信息列表失败。" + "\n";
				System.Windows.Forms.MessageBox.Show(this, ErrorMessage, "装载客户信息列表失败", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
			}
		}

		private void LoadAccountList()
		{
			string ErrorMessage = "";
			if (FormMain.Account.Load(ref ErrorMessage) == true)
			{
				FormMain.Account.FillComboBox(ref this.comboBoxAccount);
			}
			else
			{
				ErrorMessage = ErrorMessage + "错误代码：0512131636。装载资金账户信息列表失败。" + "\n";
				System.Windows.Forms.MessageBox.Show(this, ErrorMessage, "装载资金账户信息列表失败", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
			}
		}

		private void LoadWarehouseList()
		{
			string ErrorMessage = "";
			if (FormMain.Warehouse.Load(ref ErrorMessage) == true)
			{
				FormMain.Warehouse.FillComboBox(ref this.comboBoxWarehouse);
			}
			else
			{
				ErrorMessage = ErrorMessage + "错误代码：0512131637。装载店铺/仓库信息列表失败。" + "\n";
				System.Windows.Forms.MessageBox.Show(this, ErrorMessage, "装载店铺/仓库信息列表失败", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
			}
		}

		private void comboBoxBuyer_Enter(object sender, System.EventArgs e)
		{
		}

		private void comboBoxStaff_Enter(object sender, System.EventArgs e)
		{
		}

		private void comboBoxWarehouse_Enter(object sender, System.EventArgs e)
		{
            this.comboBoxWarehouse.DroppedDown = true;
		}

		/// <summary>
		/// Validates every find field and returns false with one combined message when any check
		/// added text. The date pickers and the business type are not checked. The merchandise box
		/// is checked by length only, not resolved.
		/// </summary>
		private bool WhereDataValid(ref string ErrorMessage)
		{
			bool Valid = true;
			// All problems are collected into one message instead of stopping at the first. Length
			// limits: bill ID 20, customer 100, account 20, staff 20, store 50, memo 200, product
			// 200.
			ErrorMessage = "";

			//检查“销售单编号”的合法性
			ClassData.CheckStringLength(this.textBoxBillID.Text.Trim(), 20, "销售单编号", ref ErrorMessage);

			//检查“客户”的合法性
			ClassData.CheckStringLength(this.comboBoxBuyer.Text.Trim(), 100, "客户/会员", ref ErrorMessage);

			//检查“货款收款账户”的合法性
			ClassData.CheckStringLength(this.comboBoxAccount.Text.Trim(), 20, "货款收款账户", ref ErrorMessage);

			//检查“经手人”的合法性
			ClassData.CheckStringLength(this.comboBoxStaff.Text.Trim(), 20, "经手人", ref ErrorMessage);
			
			//检查“总金额范围”的合法性
			if (this.textBoxMoneyFrom.Text.Trim() != "")
			{
				if(ClassData.IsValidNumber(this.textBoxMoneyFrom.Text.Trim()) == false)
				{
					ErrorMessage = ErrorMessage + "总金额范围的最小范围必须为不大于14位的数字（不含正负号和小数点，小数点后最多支持6位）。" + "\n";
				}
			}
			if (this.textBoxMoneyTo.Text.Trim() != "")
			{
				if(ClassData.IsValidNumber(this.textBoxMoneyTo.Text.Trim()) == false)
				{
					ErrorMessage = ErrorMessage + "总金额范围的最大范围必须为不大于14位的数字（不含正负号和小数点，小数点后最多支持6位）。" + "\n";
				}
			}

			//检查“收款金额范围”的合法性
			if (this.textBoxGatherMoneyFrom.Text.Trim() != "")
			{
				if(ClassData.IsValidNumber(this.textBoxGatherMoneyFrom.Text.Trim()) == false)
				{
					ErrorMessage = ErrorMessage + "收款金额范围的最小范围必须为不大于14位的数字（不含正负号和小数点，小数点后最多支持6位）。" + "\n";
				}
			}
			if (this.textBoxGatherMoneyTo.Text.Trim() != "")
			{
				if(ClassData.IsValidNumber(this.textBoxGatherMoneyTo.Text.Trim()) == false)
				{
					ErrorMessage = ErrorMessage + "收款金额范围的最大范围必须为不大于14位的数字（不含正负号和小数点，小数点后最多支持6位）。" + "\n";
				}
			}
			
			//检查“仓库”的合法性
			ClassData.CheckStringLength(this.comboBoxWarehouse.Text.Trim(), 50, "仓库", ref ErrorMessage);
			
			//检查“备注关键字”的合法性
			ClassData.CheckStringLength(this.textBoxMemoKeyword.Text.Trim(), 200, "备注", ref ErrorMessage);

			//检查“商品名称”的合法性
			ClassData.CheckStringLength(this.textBoxMerchandiseName.Text.Trim(), 200, "商品名称", ref ErrorMessage);
			
			//检查“销售单价范围”的合法性
			if (this.textBoxPriceFrom.Text.Trim() != "")
			{
				if(ClassData.IsValidNumber(this.textBoxPriceFrom.Text.Trim()) == false)
				{
					ErrorMessage = ErrorMessage + "销售单价范围的最小范围必须为不大于14位的数字（不含正负号和小数点，小数点后最多支持6位）。" + "\n";
				}
			}
			if (this.textBoxPriceTo.Text.Trim() != "")
			{
				if(ClassData.IsValidNumber(this.textBoxPriceTo.Text.Trim()) == false)
				{
					ErrorMessage = ErrorMessage + "销售单价范围的最大范围必须为不大于14位的数字（不含正负号和小数点，小数点后最多支持6位）。" + "\n";
				}
			}

			//检查“销售数量范围”的合法性
			if (this.textBoxAmountFrom.Text.Trim() != "")
			{
				if(ClassData.IsValidNumber(this.textBoxAmountFrom.Text.Trim()) == false)
				{
					ErrorMessage = ErrorMessage + "销售数量范围的最小范围必须为不大于14位的数字（不含正负号和小数点，小数点后最多支持6位）。" + "\n";
				}
			}
			if (this.textBoxAmountTo.Text.Trim() != "")
			{
				if(ClassData.IsValidNumber(this.textBoxAmountTo.Text.Trim()) == false)
				{
					ErrorMessage = ErrorMessage + "销售数量范围的最大范围必须为不大于14位的数字（不含正负号和小数点，小数点后最多支持6位）。" + "\n";
				}
			}

			// A non-empty message is the only failure signal. CheckStringLength adds to the
			// message instead of returning a value that is used here.
			if (ErrorMessage != "")
			{
				// The heading line is added once, in front of all the collected problems.
				ErrorMessage = "请检查以下项目：" + "\n" + ErrorMessage;
				Valid = false;
			}

			return Valid;
		}

		/// <summary>
		/// Returns false to stop an edit or delete when the bill's customer cannot be used. Empty
		/// names and placeholders pass without a lookup. Member-number names are checked only
		/// against the member function switch. Any other name is looked up, and a deleted customer,
		/// or one no longer marked as a customer, is restored only if the user agrees.
		/// </summary>
		private bool BargainerExist(string BargainerName, ref string ErrorMessage)
		{
			bool Succeed = true;

            if (BargainerName != "" && BargainerName != "- 请选择 -" && BargainerName != "- 请输入或选择 -")
            {
                // A member bill is recognised by the same rule as in DeleteSell: 8 or more
                // characters that form a valid integer. Such bills are blocked while the member
                // function is off.
                if (BargainerName.Length >= 8 && ClassData.IsValidInteger(BargainerName))
                {
                    if (FormMain.SystemParameter.MemberFunctionState == "关闭")
                    {
                        System.Windows.Forms.MessageBox.Show(this, "该销售单涉及会员消费，但是您现在关闭了会员管理功能，所以您不能再对着张销售单进行修改或删除。" + "\n" + "\n" + "如果您想对该销售单进行修改或删除，您必须先开启会员管理功能。", "操作无效", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                        Succeed = false;
                    }
                }
                else
                {
                    //检查往来单位信息
                    if (FormMain.Bargainer.Load("%", "是", "%", "%", ref ErrorMessage) == true)
                    {
                        string StateMessage = FormMain.Bargainer.BargainerNameState(BargainerName, ref ErrorMessage);
                        // A non-empty ErrorMessage after BargainerNameState is taken as a failed
                        // lookup. The state text is then not used, and the message is shown.
                        if (ErrorMessage == "")
                        {
                            // The state text is searched, not compared exactly. Containing "客户"
                            // means the party is still a customer, and containing "失效" means it
                            // was deleted.
                            if (StateMessage.IndexOf("客户") >= 0)
                            {
                                if (StateMessage.IndexOf("失效") >= 0)
                                {
                                    // The type is read from the grid's current row, so this check
                                    // must run while that row is the bill being checked.
                                    string TempStyle = this.dataGridViewList["业务类型", this.dataGridViewList.CurrentCellAddress.Y].Value as string;
                                    DialogResult ButtonTemp;
                                    if (TempStyle == "销售")
                                    {
                                        ButtonTemp = System.Windows.Forms.MessageBox.Show(this, "该销售单涉及的客户“" + BargainerName + "”已经被删除。" + "\n" + "\n" + "如果您仍然坚持修改或删除这张销售单，则系统会自动恢复“" + BargainerName + "”的基本信息。" + "\n" + "\n" + "您现在是否仍想修改或删除这张销售单，并同时恢复“" + BargainerName + "”的基本信息？", "请确认是否恢复已删除数据", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question);
                                    }
                                    else
                                    {
                                        ButtonTemp = System.Windows.Forms.MessageBox.Show(this, "该退货单涉及的客户“" + BargainerName + "”已经被删除。" + "\n" + "\n" + "如果您仍然坚持修改或删除这张退货单，则系统会自动恢复“" + BargainerName + "”的基本信息。" + "\n" + "\n" + "您现在是否仍想修改或删除这张退货单，并同时恢复“" + BargainerName + "”的基本信息？", "请确认是否恢复已删除数据", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question);
                                    }
                                    if (ButtonTemp == System.Windows.Forms.DialogResult.Yes)
                                    {
                                        //激活往来单位信息
                                        if (FormMain.Bargainer.ActiveBargainer(BargainerName, ref ErrorMessage) == true)
                                        {
                                            // Clearing Loaded makes the next Bargainer.Load fetch
                                            // again, so the restored customer shows up.
                                            FormMain.Bargainer.Loaded = false;
                                        }
                                        else
                                        {
                                            System.Windows.Forms.MessageBox.Show(this, ErrorMessage, "恢复数据失败", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                                            Succeed = false;
                                        }
                                    }
                                    else
                                    {
                                        Succeed = false;
                                    }
                                }
                            }
                            else
                            {
                                DialogResult ButtonTemp;
                                string TempStyle = this.dataGridViewList["业务类型", this.dataGridViewList.CurrentCellAddress.Y].Value as string;
                                if (TempStyle == "销售")
                                {
                                    ButtonTemp = System.Windows.Forms.MessageBox.Show(this, "该销售单涉及的客户“" + BargainerName + "”的往来属性已经不是客户。" + "\n" + "\n" + "如果您仍然坚持修改或删除这张销售单，则系统会自动恢复“" + BargainerName + "”的往来属性为客户。" + "\n" + "\n" + "您现在是否仍想修改或删除这张销售单，并同时恢复“" + BargainerName + "”为客户？", "请确认", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question);
                                }
                                else
                                {
                                    ButtonTemp = System.Windows.Forms.MessageBox.Show(this, "该退货单涉及的客户“" + BargainerName + "”的往来属性已经不是客户。" + "\n" + "\n" + "如果您仍然坚持修改或删除这张退货单，则系统会自动恢复“" + BargainerName + "”的往来属性为客户。" + "\n" + "\n" + "您现在是否仍想修改或删除这张退货单，并同时恢复“" + BargainerName + "”为客户？", "请确认", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question);
                                }
                                // Answering yes re-adds the party as a customer through
                                // SystemAutoAdd. Answering no cancels the edit or delete.
                                if (ButtonTemp == System.Windows.Forms.DialogResult.Yes)
                                {
                                    //添加及更新往来单位信息
                                    if (FormMain.Bargainer.SystemAutoAdd(BargainerName, false, ref ErrorMessage) == false)
                                    {
                                        System.Windows.Forms.MessageBox.Show(this, ErrorMessage, "更新客户信息失败", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                                        Succeed = false;
                                    }
                                }
                                else
                                {
                                    Succeed = false;
                                }
                            }
                        }
                        else
                        {
                            System.Windows.Forms.MessageBox.Show(this, ErrorMessage, "检查客户信息失败", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                        }
                    }
                    else
                    {
                        System.Windows.Forms.MessageBox.Show(this, ErrorMessage, "检查客户信息失败", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                    }
                }
            }

			return Succeed;
		}

		/// <summary>
		/// Follows the same pattern as BargainerExist, here for the payment account. Empty names
		/// and placeholders pass, and a state of "有效" passes. Any other state asks whether to
		/// restore the account, and a refusal or a failed restore returns false.
		/// </summary>
		private bool AccountExist(string AccountName, ref string ErrorMessage)
		{
			bool Succeed = true;

            if (AccountName != "" && AccountName != "- 请选择 -" && AccountName != "- 请输入或选择 -")
            {
                //检查科目信息
                if (FormMain.Account.Load(ref ErrorMessage) == true)
                {
                    string StateMessage = FormMain.Account.AccountNameState(AccountName, ref ErrorMessage);
                    if (ErrorMessage == "")
                    {
                        // Any state other than "有效" is treated as a deleted account. The bill is
                        // blocked unless the user restores the account.
                        if (StateMessage != "有效")
                        {
                            string TempStyle = this.dataGridViewList["业务类型", this.dataGridViewList.CurrentCellAddress.Y].Value as string;
                            DialogResult ButtonTemp;
                            if (TempStyle == "销售")
                            {
                                ButtonTemp = System.Windows.Forms.MessageBox.Show(this, "该销售单涉及的 “" + AccountName + "” 已经被删除。" + "\n" + "\n" + "您不能再修改或删除这张销售单。如果您需要修改或删除这张销售单，您需要先恢复 “" + AccountName + "” 的基本信息。" + "\n" + "\n" + "您现在是否想要恢复 “" + AccountName + "” 的基本信息？", "请确认是否恢复已删除数据", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question);
                            }
                            else
                            {
                                ButtonTemp = System.Windows.Forms.MessageBox.Show(this, "该退货单涉及的 “" + AccountName + "” 已经被删除。" + "\n" + "\n" + "您不能再修改或删除这张退货单。如果您需要修改或删除这张退货单，您需要先恢复 “" + AccountName + "” 的基本信息。" + "\n" + "\n" + "您现在是否想要恢复 “" + AccountName + "” 的基本信息？", "请确认是否恢复已删除数据", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question);
                            }
                            if (ButtonTemp == System.Windows.Forms.DialogResult.Yes)
                            {
                                //激活科目信息
                                if (FormMain.Account.ActiveAccount(AccountName, ref ErrorMessage) == true)
                                {
                                    // After a successful restore, the shared account list is
                                    // marked as not loaded.
                                    FormMain.Account.Loaded = false;
                                }
                                else
                                {
                                    System.Windows.Forms.MessageBox.Show(this, ErrorMessage, "恢复数据失败", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                                    Succeed = false;
                                }
                            }
                            else
                            {
                                Succeed = false;
                            }
                        }
                    }
                    else
                    {
                        System.Windows.Forms.MessageBox.Show(this, ErrorMessage, "检查资金账户信息失败", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                    }
                }
                else
                {
                    System.Windows.Forms.MessageBox.Show(this, ErrorMessage, "检查资金账户信息失败", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                }
            }

			return Succeed;
		}

		/// <summary>
		/// Checks the bill's store or warehouse. Unlike the other two checks, it has no test for
		/// empty or placeholder names, so the name goes to WarehouseNameState as it is. A refusal
		/// or a failed restore returns false.
		/// </summary>
		private bool WarehouseExist(string WarehouseName, ref string ErrorMessage)
		{
			bool Succeed = true;

			//检查仓库信息
			if (FormMain.Warehouse.Load(ref ErrorMessage) == true)
			{
				string StateMessage = FormMain.Warehouse.WarehouseNameState(WarehouseName, ref ErrorMessage);
				if (ErrorMessage == "")
				{
					// Only "仓库" and "店铺" count as a live store or warehouse. Any other state is
					// offered for restore.
					if (StateMessage != "仓库" && StateMessage != "店铺")
					{
						string TempStyle = this.dataGridViewList["业务类型", this.dataGridViewList.CurrentCellAddress.Y].Value as string;
						DialogResult ButtonTemp;
						if (TempStyle == "销售")
						{
							ButtonTemp = System.Windows.Forms.MessageBox.Show(this, "该销售单涉及的“" + WarehouseName + "”已经被删除。" + "\n" + "\n" + "如果您仍然坚持修改或删除这张销售单，则系统会自动恢复“" + WarehouseName + "”的基本信息。" + "\n" + "\n" + "您现在是否仍想修改或删除这张销售单，并同时恢复“" + WarehouseName + "”的基本信息？", "请确认是否恢复已删除数据", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question);
						}
						else
						{
							ButtonTemp = System.Windows.Forms.MessageBox.Show(this, "该退货单涉及的“" + WarehouseName + "”已经被删除。" + "\n" + "\n" + "如果您仍然坚持修改或删除这张退货单，则系统会自动恢复“" + WarehouseName + "”的基本信息。" + "\n" + "\n" + "您现在是否仍想修改或删除这张退货单，并同时恢复“" + WarehouseName + "”的基本信息？", "请确认是否恢复已删除数据", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question);
						}
						if (ButtonTemp == System.Windows.Forms.DialogResult.Yes)
						{
							//激活仓库信息
							if (FormMain.Warehouse.ActiveWarehouse(WarehouseName, ref ErrorMessage) == true)
							{
								FormMain.Warehouse.Loaded = false;
							}
							else
							{
								System.Windows.Forms.MessageBox.Show(this, ErrorMessage, "恢复数据失败", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
								Succeed = false;
							}
						}
						else
						{
							Succeed = false;
						}
					}
				}
				else
				{
					System.Windows.Forms.MessageBox.Show(this, ErrorMessage, "检查仓库信息失败", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
				}
			}
			else
			{
				System.Windows.Forms.MessageBox.Show(this, ErrorMessage, "检查仓库信息失败", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
			}

			return Succeed;
		}

		/// <summary>
		/// This overload also returns the bill's customer, store and account from
		/// FormMain.Sell.SellListDS. BargainerName and AccountName are reset to empty first.
		/// Warehouse is not reset, and both callers pass it in empty.
		/// </summary>
		private void GetRowNumber(string SellID, ref int RowNumber, ref string BargainerName,ref string Warehouse, ref string AccountName)
		{
			bool Find = false;
			RowNumber = -1;
			BargainerName = "";
			AccountName = "";
			for (int Counter = 0;Counter < FormMain.Sell.SellListDS.Tables[0].Rows.Count; Counter ++)
			{
				if (SellID.ToUpper() == FormMain.Sell.SellListDS.Tables[0].Rows[Counter]["销售单编号"].ToString().ToUpper())
				{
					RowNumber = Counter ;
					BargainerName = FormMain.Sell.SellListDS.Tables[0].Rows[Counter]["顾客"].ToString();
					AccountName = FormMain.Sell.SellListDS.Tables[0].Rows[Counter]["货款收款账户"].ToString();
					Warehouse = FormMain.Sell.SellListDS.Tables[0].Rows[Counter]["仓库"].ToString();
					Find = true;
					break;
				}
			}
			if (Find == false)
			{
				System.Windows.Forms.MessageBox.Show(this, "准备销售单基本信息失败，请将此问题向管理员汇报。", "准备数据失败", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
			}
		}

		/// <summary>
		/// Resets every find field to its first item or to empty text, and leaves the dates as they
		/// are. Emptying the product text raises TextChanged, which marks the name as unchecked.
		/// operatingMerchandiseID keeps its value, but while the box is empty FillDSByFilter adds
		/// no product condition.
		/// </summary>
		private void buttonClear_Click(object sender, System.EventArgs e)
		{
			// Setting SelectedIndex to 0 requires each of these combo boxes to hold at least one
			// item.
			this.comboBoxBusinessType.SelectedIndex = 0;
			this.textBoxBillID.Text = "";
			this.comboBoxAccount.SelectedIndex = 0;
			this.comboBoxStaff.SelectedIndex = 0;
			this.comboBoxBuyer.SelectedIndex = 0;
			this.comboBoxWarehouse.SelectedIndex = 0;
			this.textBoxAmountFrom.Text = "";
			this.textBoxAmountTo.Text = "";
			this.textBoxMemoKeyword.Text = "";
			this.textBoxMerchandiseName.Text = "";
			this.textBoxMoneyFrom.Text = "";
			this.textBoxMoneyTo.Text = "";
			this.textBoxGatherMoneyFrom.Text = "";
			this.textBoxGatherMoneyTo.Text = "";
			this.textBoxPriceFrom.Text = "";
			this.textBoxPriceTo.Text = "";
            this.comboBoxBusinessType.SelectedIndex = 0;
		}

		private void buttonClear_MouseHover(object sender, System.EventArgs e)
		{
		}

		private void buttonClear_MouseLeave(object sender, System.EventArgs e)
		{
		}

		private void buttonClear_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
		}

		private void buttonFind_MouseHover(object sender, System.EventArgs e)
		{
		}

		private void buttonFind_MouseLeave(object sender, System.EventArgs e)
		{
		}

		private void buttonFind_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
		}

		/// <summary>
		/// Shows a fixed message box with no owner window.
		/// </summary>
		private void buttonHelp_Click(object sender, System.EventArgs e)
		{
			System.Windows.Forms.MessageBox.Show("帮助文档正在制作中，请随时关注浩莲网站。");
		}

		/// <summary>
		/// Any grid resize, including the width changes made when the find panel opens and closes,
		/// re-runs the column layout with Layoutting set.
		/// </summary>
		private void dataGridViewList_Resize(object sender, EventArgs e)
		{
            Layoutting = true;
            ClassInterface.ResizeDataGridView(ref this.dataGridViewList);
            Layoutting = false;
		}

		/// <summary>
		/// Checks free text typed into the customer box when focus leaves it. A selected list item
		/// needs no check. Text that Bargainer.Decode resolves is replaced by the full customer
		/// name. Unknown text or text that is too long shows a message and keeps focus in the box.
		/// </summary>
		private void comboBoxBuyer_Leave(object sender, System.EventArgs e)
		{
			// Validation is skipped when focus moves to Clear or Close, so the user can always
			// leave the box.
			if (this.ActiveControl != this.buttonClear && this.ActiveControl != this.buttonClose)
			{
				string TempText = comboBoxBuyer.Text.Trim();
				if (comboBoxBuyer.SelectedIndex < 0)
				{
					if(TempText != "")
					{
						string ErrorMessage = "";
						//检查长度范围
						if (ClassData.CheckStringLength(TempText, 200, "客户/会员", ref ErrorMessage) == true)
						{
							if (TempText.Length >= 8 && ClassData.IsValidInteger(TempText))
							{
								// A member number of 8 or more digits is kept as typed, with no
								// lookup.
								return;
							}
							else
							{
								//解码
								System.Data.DataRow FindRow = FormMain.Bargainer.BargainerListDS.Tables[0].NewRow();
								// Decode turns a name or mnemonic, or part of one, into the full
								// customer name. Null means no match.
								FindRow = FormMain.Bargainer.Decode(TempText);
								if(FindRow != null)
								{
									string TempBargainer = FindRow["往来单位名称"].ToString();
									this.comboBoxBuyer.Text = TempBargainer;
								}
								else
								{
									System.Windows.Forms.MessageBox.Show(this, "您输入的客户名称或编码无效，请您重新选择或输入。" + "\n" + "\n" + "您可以在列表中选择一个已有的客户，也可以输入该客户的名称或助记码（或其中的一部分）输入一个已有的客户。", "客户名称或编码无效", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
									this.comboBoxBuyer.SelectAll();
									this.comboBoxBuyer.Focus();
								}
							}
						}
						else
						{
							System.Windows.Forms.MessageBox.Show(this, ErrorMessage, "客户/会员无效", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
							this.comboBoxBuyer.SelectAll();
							this.comboBoxBuyer.Focus();
						}
					}
					else
					{
						// Empty text falls back to the first item.
						this.comboBoxBuyer.SelectedIndex = 0;
					}
				}
			}
		}

        private void textBoxMerchandiseName_TextChanged(object sender, EventArgs e)
        {
            // Any edit makes the current product ID unconfirmed until the name is resolved again.
            this.merchandiseNameState = "尚未检查";
        }

        private void dataGridViewList_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                // Enter on the grid opens the current bill for editing, but only when Modify is
                // enabled.
                e.Handled = true;
                if (this.buttonModify.Enabled == true)
                {
                    this.buttonModify_Click(sender, e);
                }
            }
        }

        /// <summary>
        /// Resolves the typed product name or barcode into operatingMerchandiseID when Enter is
        /// pressed. Marking the key as handled keeps the carriage return from being typed into the
        /// multi-line box.
        /// </summary>
        private void textBoxMerchandiseName_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                e.Handled = true;
                //解析商品输入框
                string ErrorMessage = "";
                string TempNameOrBarcode = this.textBoxMerchandiseName.Text.Trim();
                // A product is resolved only when the name has not already been confirmed. Any
                // edit to the box resets the state through TextChanged, so a changed name is
                // always looked up again.
                if (TempNameOrBarcode != "" && this.merchandiseNameState != "有效")
                {
                    if (ClassData.CheckStringLength(TempNameOrBarcode, 200, "商品", ref ErrorMessage) == true)
                    {
                        if (FormMain.MerchandiseInfo.MerchandiseListLoad("是", ref ErrorMessage) == true)
                        {
                            System.Data.DataRow FindRow = FormMain.MerchandiseInfo.MerchandiseListDS.Tables[0].NewRow();
                            // The second argument passed to MerchandiseListDecode is false. A null
                            // result means no product matched, and the NewRow assigned on the line
                            // before is simply replaced.
                            FindRow = FormMain.MerchandiseInfo.MerchandiseListDecode(TempNameOrBarcode, false);
                            if (FindRow != null)
                            {
                                this.operatingMerchandiseID = FindRow["商品内码"].ToString();
                                // Setting Text raises TextChanged, which marks the name as not yet
                                // checked. The state is therefore set to valid only after this
                                // line. Swapping the two lines would leave a resolved product
                                // looking unchecked.
                                this.textBoxMerchandiseName.Text = FormMain.MerchandiseInfo.GetMerchandiseShowName(this.operatingMerchandiseID);
                                this.merchandiseNameState = "有效";
                            }
                            else
                            {
                                System.Windows.Forms.MessageBox.Show(this, "无此商品，请核对后重新输入。", "商品名称或编码无效", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                                this.operatingMerchandiseID = "";
                                this.merchandiseNameState = "无效";
                                this.textBoxMerchandiseName.SelectAll();
                                this.textBoxMerchandiseName.Focus();
                            }
                        }
                        else
                        {
                            ErrorMessage = ErrorMessage + "错误代码：0504090900。装载商品基本信息列表失败。" + "\n";
                            System.Windows.Forms.MessageBox.Show(this, ErrorMessage, "装载商品基本信息列表失败", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                            this.operatingMerchandiseID = "";
                            this.merchandiseNameState = "无效";
                            this.textBoxMerchandiseName.SelectAll();
                            this.textBoxMerchandiseName.Focus();
                        }
                    }
                    else
                    {
                        System.Windows.Forms.MessageBox.Show(this, ErrorMessage, "装载商品基本信息列表失败", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                        this.operatingMerchandiseID = "";
                        this.merchandiseNameState = "无效";
                        this.textBoxMerchandiseName.SelectAll();
                        this.textBoxMerchandiseName.Focus();
                    }
                }
            }
        }
	}
}
