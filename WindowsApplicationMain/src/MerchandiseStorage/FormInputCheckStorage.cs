/*
 * Creates a new stock-check sheet or reopens an existing one, records counted quantities for each
 * item against its book balance, and posts the results. The header tab collects the sheet ID,
 * date, warehouse and staff. Start saves these through FormMain.CheckStorage and switches to the
 * operations tab, where items are entered in input mode, which opens an amount dialog, or in count
 * mode, where each Enter adds the amount box value. Changes are written through the
 * ClassCheckStorageDetail at index OperatingCheckStorageRow and mirrored into two in-memory
 * DataSets, DSUnAccount and DSAccountted, which the two grids display. Book amounts are the stock
 * balance minus unposted local till sales. Posting marks zero-difference rows as posted and sends
 * the other rows to the surplus/shortage slip window before the sheet can be finished.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using ClassLibraryCommon;
using ClassLibraryUserInfo;
using System.Web.Services;
using System.Web.Services.Protocols;
using ClassLibraryOperation.MerchandiseStorage;
using System.Data;
using System.Data.OleDb;

namespace WindowsApplicationMain.MerchandiseStorage {
  /// <summary>
  /// 输入盘点
  /// </summary>
  public class FormInputCheckStorage : System.Windows.Forms.Form {
    private System.ComponentModel.IContainer components;
    /// <summary>
    /// Shows DSUnAccount, the items on this sheet that are not yet posted. It is sorted by item
    /// name after each reload, and column 3 is the only column that accepts typing.
    /// </summary>
    private DataGridView dataGridViewList;
    private ComboBox comboBoxWarehouse;
    private Label label1;
    private Label labelAmount;
    private TextBox textBoxMerchandiseCode2;
    private Button buttonSelectMerchandise2;
    private TextBox textBoxAmount;
    private Label labelMerchandise2;
    private Button buttonCount;
    private Button buttonClose;
    private Button buttonManagmentWarehouse;
    private Label label4;
    private DateTimePicker dateTimePickerCheckDate;
    private Button buttonStartCheck;
    private Label label5;
    private TextBox textBoxCheckStorageID;
    private Button buttonCheckCheckStorageIDDup;
    private Button buttonNewCheckStorageID;
    private Label label6;
    private Button buttonManagementStaff;
    private Label label7;
    private ComboBox comboBoxStaff;
    private Button buttonFillAccountAmount;
    private Button buttonAccount;
    private Button buttonFillAllMerchandise;
    private Button buttonDeleteDetail;
    private RadioButton radioButtonCount;
    private RadioButton radioButtonInput;
    private Button buttonInputAmountInList;
    private Button buttonInputAmount;
    private TextBox textBoxMerchandiseCode1;
    private Button buttonSelectMerchandise1;
    private Label labelMerchandise1;
    private Button buttonFinish;
    private TabControl tabControlLeft;
    private TabPage tabPage3;
    private TabPage tabPage4;
    private TabControl tabControl2;
    private TabPage tabPage5;
    private SplitContainer splitContainer1;
    private SplitContainer splitContainer2;
    /// <summary>
    /// Shows DSAccountted, the posted rows. Rows arrive here only when the whole detail list is
    /// reloaded or when a row is moved over from the unposted table.
    /// </summary>
    private DataGridView dataGridViewAccountted;
    /// <summary>
    /// A single floating tip label shared by every hover handler. Each MouseHover moves it to an
    /// offset from the last pointer position in MouseX and MouseY and sets its text, and each
    /// MouseLeave hides it again.
    /// </summary>
    private Label labelKeyTip;
    private Button buttonClose2;
    private Label label2;
    private Label labelWarehouseName;
    private TabControl tabControl1;
    private TabPage tabPage1;
    private TabControl tabControl3;
    private TabPage tabPage2;
    /// <summary>
    /// These six columns bind by DataPropertyName to the detail table columns of the same name.
    /// 商品内码 is hidden and is the key that SelectRow, DeleteDS and the move methods match on.
    /// </summary>
    private DataGridViewTextBoxColumn 商品名称;
    private DataGridViewTextBoxColumn 账面数量;
    private DataGridViewTextBoxColumn 计量单位;
    private DataGridViewTextBoxColumn 盘点数量;
    private DataGridViewTextBoxColumn 盈亏数量;
    private DataGridViewTextBoxColumn 商品内码;
    /// <summary>
    /// The second set binds to the same column names, but each Name ends in 2, so code that indexes
    /// the posted grid by column name must use names such as 商品内码2.
    /// </summary>
    private DataGridViewTextBoxColumn 商品名称2;
    private DataGridViewTextBoxColumn 账面数量2;
    private DataGridViewTextBoxColumn 计量单位2;
    private DataGridViewTextBoxColumn 盘点数量2;
    private DataGridViewTextBoxColumn 盈亏数量2;
    private DataGridViewTextBoxColumn 商品内码2;

    /// <summary>
    /// The list window that opened this one. It is told about a newly saved sheet through AddDS and
    /// SelectRow, and about a finished sheet through UpdateCheckStorageAccountState and
    /// SetAccounttedColor. It also answers whether a reopened sheet is already closed.
    /// </summary>
    private FormCheckStorage ParentWindow = null;
    /// <summary>
    /// ID of the sheet being edited. It is empty for a new sheet until Start succeeds and sets it.
    /// FinishCheck uses this value, while deleting and posting read the ID from
    /// textBoxCheckStorageID instead.
    /// </summary>
    private string CurrentCheckStorageID = "";
    private bool FirstActived = true;
    /// <summary>
    /// Guard flag shared by Load and the four grid resize handlers. It is true only for the
    /// duration of one ResizeDataGridView call.
    /// </summary>
    private bool Layoutting = false;
    /// <summary>
    /// Category code of the last item picked in the tree chooser. It is passed back to the chooser
    /// as the place to open, and it is empty until the first pick.
    /// </summary>
    private string DefaultCategory = "";
    /// <summary>
    /// Unit of the item being worked on. Decode, the grid's current-cell handler and both fill
    /// loops all overwrite it, so it holds whatever the most recent of these set.
    /// </summary>
    private string CurrentMerchandiseUnit = "";
    /// <summary>
    /// Internal code of the item the code boxes refer to. Decode sets it on a hit and clears it on
    /// a miss. The chooser buttons, a double-click and CellEndEdit set it directly, and Count and
    /// PressEnter1 act on it.
    /// </summary>
    private string operatingMerchandiseID = "";
    /// <summary>
    /// Lookup state of the text in the code boxes. It is "有效" after a successful Decode or a grid
    /// double-click, "无效" after a failed Decode, and "尚未检查" after any edit. Only "有效" lets Enter
    /// skip the lookup, so the starting value "空" behaves like unchecked text.
    /// </summary>
    private string merchandiseNameState = "空";
    /// <summary>
    /// Public flag passed unchanged to FormInputCheckStorageAmount each time PressEnter1 opens it.
    /// Nothing in this window assigns it.
    /// </summary>
    public bool AccountAtOnceState = false;

    /// <summary>
    /// Item name (column 0) of the current row, captured when a column header is clicked. Both
    /// grids share it, and after a sort it is used to find the same row again.
    /// </summary>
    private string CurrentKeyValue = "";
    /// <summary>
    /// Filtered copy of the sheet's detail list that keeps rows whose 记账状态 is "否". It is the data
    /// source of dataGridViewList. AddDS, UpdateDS, DeleteDS and the move methods keep it in step
    /// with the store without a full reload. Until RefreshCheckStorageDetail replaces it, it has no
    /// tables, so code that reads Tables[0] needs a loaded sheet.
    /// </summary>
    private DataSet DSUnAccount = new DataSet();
    /// <summary>
    /// The matching set for rows whose 记账状态 is "是", bound to dataGridViewAccountted. CombinDS and
    /// both move methods rely on its table 0.
    /// </summary>
    private DataSet DSAccountted = new DataSet();
    /// <summary>
    /// Index of this sheet's row in FormMain.CheckStorage.CheckStorageListDS, also used as the
    /// index into FormMain.CheckStorage.CheckStorageDetail. The detail operations in this window
    /// all go through it. It stays -1 until GetRowNumber finds the sheet.
    /// </summary>
    private int OperatingCheckStorageRow = -1;
    private int Distance = 0;
    /// <summary>
    /// Last pointer position, as the MouseMove handlers compute it. The matching MouseHover handler
    /// places labelKeyTip at an offset from this point.
    /// </summary>
    private int MouseX = 0;
    private int MouseY = 0;
    /// <summary>
    /// Set and cleared only by dataGridViewList_CellEndEdit, around its call to UpdateDetailAmount.
    /// </summary>
    private bool notSetCurrentRow = false;
    private bool MerchandiseCode1Fouced = false;
    private bool ConfirmedIncludePOSSellRecord = false;
    private bool IncludePOSSellRecord = false;

    #region 生成器支持方法

    /// <summary>
    /// checkStorageID is empty for a new sheet and holds the sheet's ID when reopening one. Nothing
    /// is loaded here; loading waits for the first Activated event.
    /// </summary>
    public FormInputCheckStorage(FormCheckStorage parentWindow, string checkStorageID) {
      InitializeComponent();

      ParentWindow = parentWindow;
      CurrentCheckStorageID = checkStorageID;
    }

    #region Windows 窗体设计器生成的代码

    /// <summary>
    /// 设计器支持所需的方法 - 不要使用代码编辑器
    /// 修改此方法的内容。
    /// </summary>
    private void InitializeComponent() {
      System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle11 = new System.Windows.Forms.DataGridViewCellStyle();
      System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle15 = new System.Windows.Forms.DataGridViewCellStyle();
      System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle17 = new System.Windows.Forms.DataGridViewCellStyle();
      System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle16 = new System.Windows.Forms.DataGridViewCellStyle();
      System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle18 = new System.Windows.Forms.DataGridViewCellStyle();
      System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
      System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
      System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle23 = new System.Windows.Forms.DataGridViewCellStyle();
      System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
      System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
      System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
      System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
      System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
      System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormInputCheckStorage));
      this.dataGridViewList = new System.Windows.Forms.DataGridView();
      this.商品名称 = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.账面数量 = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.计量单位 = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.盘点数量 = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.盈亏数量 = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.商品内码 = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.comboBoxWarehouse = new System.Windows.Forms.ComboBox();
      this.label1 = new System.Windows.Forms.Label();
      this.labelAmount = new System.Windows.Forms.Label();
      this.textBoxMerchandiseCode2 = new System.Windows.Forms.TextBox();
      this.buttonSelectMerchandise2 = new System.Windows.Forms.Button();
      this.textBoxAmount = new System.Windows.Forms.TextBox();
      this.labelMerchandise2 = new System.Windows.Forms.Label();
      this.buttonCount = new System.Windows.Forms.Button();
      this.buttonClose = new System.Windows.Forms.Button();
      this.buttonManagmentWarehouse = new System.Windows.Forms.Button();
      this.label4 = new System.Windows.Forms.Label();
      this.dateTimePickerCheckDate = new System.Windows.Forms.DateTimePicker();
      this.buttonStartCheck = new System.Windows.Forms.Button();
      this.label5 = new System.Windows.Forms.Label();
      this.textBoxCheckStorageID = new System.Windows.Forms.TextBox();
      this.buttonCheckCheckStorageIDDup = new System.Windows.Forms.Button();
      this.buttonNewCheckStorageID = new System.Windows.Forms.Button();
      this.label6 = new System.Windows.Forms.Label();
      this.buttonManagementStaff = new System.Windows.Forms.Button();
      this.label7 = new System.Windows.Forms.Label();
      this.comboBoxStaff = new System.Windows.Forms.ComboBox();
      this.buttonInputAmountInList = new System.Windows.Forms.Button();
      this.buttonInputAmount = new System.Windows.Forms.Button();
      this.textBoxMerchandiseCode1 = new System.Windows.Forms.TextBox();
      this.buttonSelectMerchandise1 = new System.Windows.Forms.Button();
      this.labelMerchandise1 = new System.Windows.Forms.Label();
      this.radioButtonCount = new System.Windows.Forms.RadioButton();
      this.radioButtonInput = new System.Windows.Forms.RadioButton();
      this.buttonFillAccountAmount = new System.Windows.Forms.Button();
      this.buttonAccount = new System.Windows.Forms.Button();
      this.buttonFillAllMerchandise = new System.Windows.Forms.Button();
      this.buttonDeleteDetail = new System.Windows.Forms.Button();
      this.buttonFinish = new System.Windows.Forms.Button();
      this.tabControlLeft = new System.Windows.Forms.TabControl();
      this.tabPage3 = new System.Windows.Forms.TabPage();
      this.buttonClose2 = new System.Windows.Forms.Button();
      this.tabPage4 = new System.Windows.Forms.TabPage();
      this.labelWarehouseName = new System.Windows.Forms.Label();
      this.label2 = new System.Windows.Forms.Label();
      this.labelKeyTip = new System.Windows.Forms.Label();
      this.tabControl2 = new System.Windows.Forms.TabControl();
      this.tabPage5 = new System.Windows.Forms.TabPage();
      this.splitContainer2 = new System.Windows.Forms.SplitContainer();
      this.tabControl1 = new System.Windows.Forms.TabControl();
      this.tabPage1 = new System.Windows.Forms.TabPage();
      this.tabControl3 = new System.Windows.Forms.TabControl();
      this.tabPage2 = new System.Windows.Forms.TabPage();
      this.dataGridViewAccountted = new System.Windows.Forms.DataGridView();
      this.商品名称2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.账面数量2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.计量单位2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.盘点数量2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.盈亏数量2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.商品内码2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.splitContainer1 = new System.Windows.Forms.SplitContainer();
      ((System.ComponentModel.ISupportInitialize)(this.dataGridViewList)).BeginInit();
      this.tabControlLeft.SuspendLayout();
      this.tabPage3.SuspendLayout();
      this.tabPage4.SuspendLayout();
      this.tabControl2.SuspendLayout();
      this.tabPage5.SuspendLayout();
      this.splitContainer2.Panel1.SuspendLayout();
      this.splitContainer2.Panel2.SuspendLayout();
      this.splitContainer2.SuspendLayout();
      this.tabControl1.SuspendLayout();
      this.tabPage1.SuspendLayout();
      this.tabControl3.SuspendLayout();
      this.tabPage2.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.dataGridViewAccountted)).BeginInit();
      this.splitContainer1.Panel1.SuspendLayout();
      this.splitContainer1.Panel2.SuspendLayout();
      this.splitContainer1.SuspendLayout();
      this.SuspendLayout();
      // 
      // dataGridViewList
      // 
      this.dataGridViewList.AllowUserToAddRows = false;
      this.dataGridViewList.AllowUserToDeleteRows = false;
      dataGridViewCellStyle11.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
      dataGridViewCellStyle11.FormatProvider = new System.Globalization.CultureInfo("zh-CN");
      this.dataGridViewList.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle11;
      this.dataGridViewList.BackgroundColor = System.Drawing.SystemColors.ActiveCaptionText;
      dataGridViewCellStyle15.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
      dataGridViewCellStyle15.BackColor = System.Drawing.SystemColors.Control;
      dataGridViewCellStyle15.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
      dataGridViewCellStyle15.ForeColor = System.Drawing.SystemColors.WindowText;
      dataGridViewCellStyle15.FormatProvider = new System.Globalization.CultureInfo("zh-CN");
      dataGridViewCellStyle15.SelectionBackColor = System.Drawing.SystemColors.Highlight;
      dataGridViewCellStyle15.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
      dataGridViewCellStyle15.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
      this.dataGridViewList.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle15;
      this.dataGridViewList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
      this.dataGridViewList.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.商品名称,
            this.账面数量,
            this.计量单位,
            this.盘点数量,
            this.盈亏数量,
            this.商品内码});
      this.dataGridViewList.Dock = System.Windows.Forms.DockStyle.Fill;
      this.dataGridViewList.Location = new System.Drawing.Point(3, 3);
      this.dataGridViewList.Name = "dataGridViewList";
      this.dataGridViewList.ReadOnly = true;
      this.dataGridViewList.RowHeadersWidth = 11;
      this.dataGridViewList.RowTemplate.Height = 23;
      this.dataGridViewList.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
      this.dataGridViewList.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
      this.dataGridViewList.Size = new System.Drawing.Size(611, 240);
      this.dataGridViewList.TabIndex = 51;
      this.dataGridViewList.Text = "dataGridView1";
      this.dataGridViewList.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dataGridViewList_MouseDown);
      this.dataGridViewList.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dataGridViewList_KeyDown);
      this.dataGridViewList.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewList_CellClick);
      this.dataGridViewList.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewList_CellDoubleClick);
      this.dataGridViewList.Sorted += new System.EventHandler(this.dataGridViewList_Sorted);
      this.dataGridViewList.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewList_CellEndEdit);
      this.dataGridViewList.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dataGridViewList_DataError);
      this.dataGridViewList.CurrentCellChanged += new System.EventHandler(this.dataGridViewList_CurrentCellChanged);
      this.dataGridViewList.ColumnWidthChanged += new System.Windows.Forms.DataGridViewColumnEventHandler(this.dataGridViewList_ColumnWidthChanged);
      this.dataGridViewList.Resize += new System.EventHandler(this.dataGridViewList_Resize);
      this.dataGridViewList.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.dataGridViewList_KeyPress);
      this.dataGridViewList.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewList_CellContentClick);
      // 
      // 商品名称
      // 
      this.商品名称.DataPropertyName = "商品名称";
      dataGridViewCellStyle17.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
      dataGridViewCellStyle17.FormatProvider = new System.Globalization.CultureInfo("zh-CN");
      this.商品名称.DefaultCellStyle = dataGridViewCellStyle17;
      this.商品名称.HeaderText = "商品";
      this.商品名称.Name = "商品名称";
      this.商品名称.ReadOnly = true;
      this.商品名称.Width = 300;
      // 
      // 账面数量
      // 
      this.账面数量.DataPropertyName = "账面数量";
      dataGridViewCellStyle16.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
      dataGridViewCellStyle16.Format = "0.######";
      this.账面数量.DefaultCellStyle = dataGridViewCellStyle16;
      this.账面数量.HeaderText = "账面数量";
      this.账面数量.Name = "账面数量";
      this.账面数量.ReadOnly = true;
      // 
      // 计量单位
      // 
      this.计量单位.DataPropertyName = "计量单位";
      dataGridViewCellStyle18.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
      this.计量单位.DefaultCellStyle = dataGridViewCellStyle18;
      this.计量单位.HeaderText = "单位";
      this.计量单位.Name = "计量单位";
      this.计量单位.ReadOnly = true;
      this.计量单位.Width = 50;
      // 
      // 盘点数量
      // 
      this.盘点数量.DataPropertyName = "盘点数量";
      dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
      dataGridViewCellStyle1.Format = "0.######";
      this.盘点数量.DefaultCellStyle = dataGridViewCellStyle1;
      this.盘点数量.HeaderText = "盘点数量";
      this.盘点数量.Name = "盘点数量";
      this.盘点数量.ReadOnly = true;
      // 
      // 盈亏数量
      // 
      this.盈亏数量.DataPropertyName = "盈亏数量";
      dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
      dataGridViewCellStyle2.Format = "0.######";
      this.盈亏数量.DefaultCellStyle = dataGridViewCellStyle2;
      this.盈亏数量.HeaderText = "盈亏数量";
      this.盈亏数量.Name = "盈亏数量";
      this.盈亏数量.ReadOnly = true;
      // 
      // 商品内码
      // 
      this.商品内码.DataPropertyName = "商品内码";
      this.商品内码.HeaderText = "商品内码";
      this.商品内码.Name = "商品内码";
      this.商品内码.ReadOnly = true;
      this.商品内码.Visible = false;
      this.商品内码.Width = 5;
      // 
      // comboBoxWarehouse
      // 
      this.comboBoxWarehouse.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.comboBoxWarehouse.FormattingEnabled = true;
      this.comboBoxWarehouse.Location = new System.Drawing.Point(13, 189);
      this.comboBoxWarehouse.Name = "comboBoxWarehouse";
      this.comboBoxWarehouse.Size = new System.Drawing.Size(124, 20);
      this.comboBoxWarehouse.TabIndex = 9;
      this.comboBoxWarehouse.SelectedIndexChanged += new System.EventHandler(this.comboBoxWarehouse_SelectedIndexChanged);
      this.comboBoxWarehouse.KeyDown += new System.Windows.Forms.KeyEventHandler(this.comboBoxWarehouse_KeyDown);
      // 
      // label1
      // 
      this.label1.Location = new System.Drawing.Point(11, 166);
      this.label1.Name = "label1";
      this.label1.Size = new System.Drawing.Size(72, 17);
      this.label1.TabIndex = 449;
      this.label1.Text = "店铺/仓库";
      this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // labelAmount
      // 
      this.labelAmount.AutoSize = true;
      this.labelAmount.Location = new System.Drawing.Point(8, 11);
      this.labelAmount.Name = "labelAmount";
      this.labelAmount.Size = new System.Drawing.Size(29, 12);
      this.labelAmount.TabIndex = 450;
      this.labelAmount.Text = "数量";
      this.labelAmount.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      this.labelAmount.Visible = false;
      // 
      // textBoxMerchandiseCode2
      // 
      this.textBoxMerchandiseCode2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.textBoxMerchandiseCode2.Enabled = false;
      this.textBoxMerchandiseCode2.Location = new System.Drawing.Point(153, 7);
      this.textBoxMerchandiseCode2.Name = "textBoxMerchandiseCode2";
      this.textBoxMerchandiseCode2.Size = new System.Drawing.Size(342, 21);
      this.textBoxMerchandiseCode2.TabIndex = 45;
      this.textBoxMerchandiseCode2.Visible = false;
      this.textBoxMerchandiseCode2.Enter += new System.EventHandler(this.textBoxMerchandiseCode2_Enter);
      this.textBoxMerchandiseCode2.Leave += new System.EventHandler(this.textBoxMerchandiseCode2_Leave);
      this.textBoxMerchandiseCode2.TextChanged += new System.EventHandler(this.textBoxMerchandiseCode2_TextChanged);
      this.textBoxMerchandiseCode2.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxMerchandiseCode2_KeyDown);
      // 
      // buttonSelectMerchandise2
      // 
      this.buttonSelectMerchandise2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.buttonSelectMerchandise2.Enabled = false;
      this.buttonSelectMerchandise2.Font = new System.Drawing.Font("宋体", 3.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
      this.buttonSelectMerchandise2.Location = new System.Drawing.Point(501, 7);
      this.buttonSelectMerchandise2.Name = "buttonSelectMerchandise2";
      this.buttonSelectMerchandise2.Size = new System.Drawing.Size(21, 20);
      this.buttonSelectMerchandise2.TabIndex = 47;
      this.buttonSelectMerchandise2.Text = "...";
      this.buttonSelectMerchandise2.Visible = false;
      this.buttonSelectMerchandise2.Click += new System.EventHandler(this.buttonSelectMerchandise_Click);
      // 
      // textBoxAmount
      // 
      this.textBoxAmount.Enabled = false;
      this.textBoxAmount.Location = new System.Drawing.Point(43, 7);
      this.textBoxAmount.Name = "textBoxAmount";
      this.textBoxAmount.Size = new System.Drawing.Size(69, 21);
      this.textBoxAmount.TabIndex = 33;
      this.textBoxAmount.Text = "1";
      this.textBoxAmount.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
      this.textBoxAmount.Visible = false;
      this.textBoxAmount.Leave += new System.EventHandler(this.textBoxAmount_Leave);
      this.textBoxAmount.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxAmount_KeyPress);
      this.textBoxAmount.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxAmount_KeyDown);
      // 
      // labelMerchandise2
      // 
      this.labelMerchandise2.AutoSize = true;
      this.labelMerchandise2.Location = new System.Drawing.Point(118, 11);
      this.labelMerchandise2.Name = "labelMerchandise2";
      this.labelMerchandise2.Size = new System.Drawing.Size(29, 12);
      this.labelMerchandise2.TabIndex = 454;
      this.labelMerchandise2.Text = "商品";
      this.labelMerchandise2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      this.labelMerchandise2.Visible = false;
      // 
      // buttonCount
      // 
      this.buttonCount.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.buttonCount.Enabled = false;
      this.buttonCount.Location = new System.Drawing.Point(528, 6);
      this.buttonCount.Name = "buttonCount";
      this.buttonCount.Size = new System.Drawing.Size(93, 23);
      this.buttonCount.TabIndex = 48;
      this.buttonCount.Text = "计数&C";
      this.buttonCount.UseVisualStyleBackColor = true;
      this.buttonCount.Visible = false;
      this.buttonCount.MouseLeave += new System.EventHandler(this.buttonCount_MouseLeave);
      this.buttonCount.Click += new System.EventHandler(this.buttonCount_Click);
      this.buttonCount.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonCount_MouseMove);
      this.buttonCount.MouseHover += new System.EventHandler(this.buttonCount_MouseHover);
      // 
      // buttonClose
      // 
      this.buttonClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.buttonClose.Location = new System.Drawing.Point(20, 306);
      this.buttonClose.Name = "buttonClose";
      this.buttonClose.Size = new System.Drawing.Size(133, 23);
      this.buttonClose.TabIndex = 29;
      this.buttonClose.Text = "关闭&Q";
      this.buttonClose.UseVisualStyleBackColor = true;
      this.buttonClose.MouseLeave += new System.EventHandler(this.buttonClose_MouseLeave);
      this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
      this.buttonClose.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonClose_MouseMove);
      this.buttonClose.MouseHover += new System.EventHandler(this.buttonClose_MouseHover);
      // 
      // buttonManagmentWarehouse
      // 
      this.buttonManagmentWarehouse.Font = new System.Drawing.Font("宋体", 3.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
      this.buttonManagmentWarehouse.Location = new System.Drawing.Point(141, 189);
      this.buttonManagmentWarehouse.Name = "buttonManagmentWarehouse";
      this.buttonManagmentWarehouse.Size = new System.Drawing.Size(21, 20);
      this.buttonManagmentWarehouse.TabIndex = 10;
      this.buttonManagmentWarehouse.Text = "...";
      this.buttonManagmentWarehouse.Click += new System.EventHandler(this.buttonManagmentWarehouse_Click);
      // 
      // label4
      // 
      this.label4.Location = new System.Drawing.Point(11, 116);
      this.label4.Name = "label4";
      this.label4.Size = new System.Drawing.Size(72, 17);
      this.label4.TabIndex = 458;
      this.label4.Text = "日期";
      this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // dateTimePickerCheckDate
      // 
      this.dateTimePickerCheckDate.Location = new System.Drawing.Point(13, 139);
      this.dateTimePickerCheckDate.Name = "dateTimePickerCheckDate";
      this.dateTimePickerCheckDate.Size = new System.Drawing.Size(149, 21);
      this.dateTimePickerCheckDate.TabIndex = 7;
      // 
      // buttonStartCheck
      // 
      this.buttonStartCheck.Location = new System.Drawing.Point(65, 269);
      this.buttonStartCheck.Name = "buttonStartCheck";
      this.buttonStartCheck.Size = new System.Drawing.Size(97, 23);
      this.buttonStartCheck.TabIndex = 15;
      this.buttonStartCheck.Text = "开始盘点&S";
      this.buttonStartCheck.UseVisualStyleBackColor = true;
      this.buttonStartCheck.MouseLeave += new System.EventHandler(this.buttonStartCheck_MouseLeave);
      this.buttonStartCheck.Click += new System.EventHandler(this.buttonStartCheck_Click);
      this.buttonStartCheck.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonStartCheck_MouseMove);
      this.buttonStartCheck.MouseHover += new System.EventHandler(this.buttonStartCheck_MouseHover);
      // 
      // label5
      // 
      this.label5.Location = new System.Drawing.Point(11, 8);
      this.label5.Name = "label5";
      this.label5.Size = new System.Drawing.Size(72, 17);
      this.label5.TabIndex = 460;
      this.label5.Text = "盘点表编号";
      this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // textBoxCheckStorageID
      // 
      this.textBoxCheckStorageID.Location = new System.Drawing.Point(13, 31);
      this.textBoxCheckStorageID.Name = "textBoxCheckStorageID";
      this.textBoxCheckStorageID.Size = new System.Drawing.Size(149, 21);
      this.textBoxCheckStorageID.TabIndex = 2;
      this.textBoxCheckStorageID.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
      this.textBoxCheckStorageID.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxCheckStorageID_KeyDown);
      // 
      // buttonCheckCheckStorageIDDup
      // 
      this.buttonCheckCheckStorageIDDup.BackColor = System.Drawing.SystemColors.Control;
      this.buttonCheckCheckStorageIDDup.ForeColor = System.Drawing.Color.Blue;
      this.buttonCheckCheckStorageIDDup.Location = new System.Drawing.Point(13, 58);
      this.buttonCheckCheckStorageIDDup.Name = "buttonCheckCheckStorageIDDup";
      this.buttonCheckCheckStorageIDDup.Size = new System.Drawing.Size(149, 23);
      this.buttonCheckCheckStorageIDDup.TabIndex = 3;
      this.buttonCheckCheckStorageIDDup.Text = "检查编号是否重复&V";
      this.buttonCheckCheckStorageIDDup.UseVisualStyleBackColor = false;
      this.buttonCheckCheckStorageIDDup.MouseLeave += new System.EventHandler(this.buttonCheckCheckStorageIDDup_MouseLeave);
      this.buttonCheckCheckStorageIDDup.Click += new System.EventHandler(this.buttonCheckCheckStorageIDDup_Click);
      this.buttonCheckCheckStorageIDDup.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonCheckCheckStorageIDDup_MouseMove);
      this.buttonCheckCheckStorageIDDup.MouseHover += new System.EventHandler(this.buttonCheckCheckStorageIDDup_MouseHover);
      // 
      // buttonNewCheckStorageID
      // 
      this.buttonNewCheckStorageID.Location = new System.Drawing.Point(13, 87);
      this.buttonNewCheckStorageID.Name = "buttonNewCheckStorageID";
      this.buttonNewCheckStorageID.Size = new System.Drawing.Size(149, 23);
      this.buttonNewCheckStorageID.TabIndex = 5;
      this.buttonNewCheckStorageID.Text = "自动生成盘点表编号&A";
      this.buttonNewCheckStorageID.MouseLeave += new System.EventHandler(this.buttonNewCheckStorageID_MouseLeave);
      this.buttonNewCheckStorageID.Click += new System.EventHandler(this.buttonNewCheckStorageID_Click);
      this.buttonNewCheckStorageID.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonNewCheckStorageID_MouseMove);
      this.buttonNewCheckStorageID.MouseHover += new System.EventHandler(this.buttonNewCheckStorageID_MouseHover);
      // 
      // label6
      // 
      this.label6.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.label6.Location = new System.Drawing.Point(301, 3);
      this.label6.Name = "label6";
      this.label6.Size = new System.Drawing.Size(248, 17);
      this.label6.TabIndex = 464;
      this.label6.Text = "盘点表";
      this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      // 
      // buttonManagementStaff
      // 
      this.buttonManagementStaff.Font = new System.Drawing.Font("宋体", 3.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
      this.buttonManagementStaff.Location = new System.Drawing.Point(141, 238);
      this.buttonManagementStaff.Name = "buttonManagementStaff";
      this.buttonManagementStaff.Size = new System.Drawing.Size(21, 20);
      this.buttonManagementStaff.TabIndex = 13;
      this.buttonManagementStaff.Text = "...";
      this.buttonManagementStaff.Click += new System.EventHandler(this.buttonManagementStaff_Click);
      // 
      // label7
      // 
      this.label7.Location = new System.Drawing.Point(11, 215);
      this.label7.Name = "label7";
      this.label7.Size = new System.Drawing.Size(72, 17);
      this.label7.TabIndex = 467;
      this.label7.Text = "经手人";
      this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // comboBoxStaff
      // 
      this.comboBoxStaff.FormattingEnabled = true;
      this.comboBoxStaff.Location = new System.Drawing.Point(13, 238);
      this.comboBoxStaff.Name = "comboBoxStaff";
      this.comboBoxStaff.Size = new System.Drawing.Size(124, 20);
      this.comboBoxStaff.TabIndex = 11;
      this.comboBoxStaff.Leave += new System.EventHandler(this.comboBoxStaff_Leave);
      this.comboBoxStaff.KeyDown += new System.Windows.Forms.KeyEventHandler(this.comboBoxStaff_KeyDown);
      // 
      // buttonInputAmountInList
      // 
      this.buttonInputAmountInList.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.buttonInputAmountInList.Enabled = false;
      this.buttonInputAmountInList.Location = new System.Drawing.Point(528, 6);
      this.buttonInputAmountInList.Name = "buttonInputAmountInList";
      this.buttonInputAmountInList.Size = new System.Drawing.Size(93, 23);
      this.buttonInputAmountInList.TabIndex = 38;
      this.buttonInputAmountInList.Text = "在表格中输入&F";
      this.buttonInputAmountInList.UseVisualStyleBackColor = true;
      this.buttonInputAmountInList.MouseLeave += new System.EventHandler(this.buttonInputAmountInList_MouseLeave);
      this.buttonInputAmountInList.Click += new System.EventHandler(this.buttonInputAmountInList_Click);
      this.buttonInputAmountInList.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonInputAmountInList_MouseMove);
      this.buttonInputAmountInList.MouseHover += new System.EventHandler(this.buttonInputAmountInList_MouseHover);
      // 
      // buttonInputAmount
      // 
      this.buttonInputAmount.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.buttonInputAmount.Enabled = false;
      this.buttonInputAmount.Location = new System.Drawing.Point(428, 6);
      this.buttonInputAmount.Name = "buttonInputAmount";
      this.buttonInputAmount.Size = new System.Drawing.Size(93, 23);
      this.buttonInputAmount.TabIndex = 37;
      this.buttonInputAmount.Text = "输入数量&I";
      this.buttonInputAmount.UseVisualStyleBackColor = true;
      this.buttonInputAmount.MouseLeave += new System.EventHandler(this.buttonInputAmount_MouseLeave);
      this.buttonInputAmount.Click += new System.EventHandler(this.buttonInputAmount_Click);
      this.buttonInputAmount.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonInputAmount_MouseMove);
      this.buttonInputAmount.MouseHover += new System.EventHandler(this.buttonInputAmount_MouseHover);
      // 
      // textBoxMerchandiseCode1
      // 
      this.textBoxMerchandiseCode1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.textBoxMerchandiseCode1.Enabled = false;
      this.textBoxMerchandiseCode1.Location = new System.Drawing.Point(43, 7);
      this.textBoxMerchandiseCode1.Name = "textBoxMerchandiseCode1";
      this.textBoxMerchandiseCode1.Size = new System.Drawing.Size(352, 21);
      this.textBoxMerchandiseCode1.TabIndex = 34;
      this.textBoxMerchandiseCode1.Enter += new System.EventHandler(this.textBoxMerchandiseCode1_Enter);
      this.textBoxMerchandiseCode1.Leave += new System.EventHandler(this.textBoxMerchandiseCode1_Leave);
      this.textBoxMerchandiseCode1.TextChanged += new System.EventHandler(this.textBoxMerchandiseCode1_TextChanged);
      this.textBoxMerchandiseCode1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxMerchandiseCode1_KeyDown);
      // 
      // buttonSelectMerchandise1
      // 
      this.buttonSelectMerchandise1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.buttonSelectMerchandise1.Enabled = false;
      this.buttonSelectMerchandise1.Font = new System.Drawing.Font("宋体", 3.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
      this.buttonSelectMerchandise1.Location = new System.Drawing.Point(401, 7);
      this.buttonSelectMerchandise1.Name = "buttonSelectMerchandise1";
      this.buttonSelectMerchandise1.Size = new System.Drawing.Size(21, 20);
      this.buttonSelectMerchandise1.TabIndex = 35;
      this.buttonSelectMerchandise1.Text = "...";
      this.buttonSelectMerchandise1.Click += new System.EventHandler(this.buttonSelectMerchandise1_Click);
      // 
      // labelMerchandise1
      // 
      this.labelMerchandise1.AutoSize = true;
      this.labelMerchandise1.Location = new System.Drawing.Point(8, 11);
      this.labelMerchandise1.Name = "labelMerchandise1";
      this.labelMerchandise1.Size = new System.Drawing.Size(29, 12);
      this.labelMerchandise1.TabIndex = 460;
      this.labelMerchandise1.Text = "商品";
      this.labelMerchandise1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      // 
      // radioButtonCount
      // 
      this.radioButtonCount.Enabled = false;
      this.radioButtonCount.Location = new System.Drawing.Point(22, 106);
      this.radioButtonCount.Name = "radioButtonCount";
      this.radioButtonCount.Size = new System.Drawing.Size(95, 19);
      this.radioButtonCount.TabIndex = 19;
      this.radioButtonCount.Text = "计数模式&M";
      this.radioButtonCount.UseVisualStyleBackColor = true;
      this.radioButtonCount.MouseLeave += new System.EventHandler(this.radioButtonCount_MouseLeave);
      this.radioButtonCount.MouseMove += new System.Windows.Forms.MouseEventHandler(this.radioButtonCount_MouseMove);
      this.radioButtonCount.CheckedChanged += new System.EventHandler(this.radioButtonCount_CheckedChanged);
      this.radioButtonCount.MouseHover += new System.EventHandler(this.radioButtonCount_MouseHover);
      // 
      // radioButtonInput
      // 
      this.radioButtonInput.Checked = true;
      this.radioButtonInput.Enabled = false;
      this.radioButtonInput.Location = new System.Drawing.Point(22, 84);
      this.radioButtonInput.Name = "radioButtonInput";
      this.radioButtonInput.Size = new System.Drawing.Size(95, 19);
      this.radioButtonInput.TabIndex = 17;
      this.radioButtonInput.TabStop = true;
      this.radioButtonInput.Text = "一般模式&N";
      this.radioButtonInput.UseVisualStyleBackColor = true;
      this.radioButtonInput.MouseLeave += new System.EventHandler(this.radioButtonInput_MouseLeave);
      this.radioButtonInput.MouseMove += new System.Windows.Forms.MouseEventHandler(this.radioButtonInput_MouseMove);
      this.radioButtonInput.CheckedChanged += new System.EventHandler(this.radioButtonInput_CheckedChanged);
      this.radioButtonInput.MouseHover += new System.EventHandler(this.radioButtonInput_MouseHover);
      // 
      // buttonFillAccountAmount
      // 
      this.buttonFillAccountAmount.Enabled = false;
      this.buttonFillAccountAmount.Location = new System.Drawing.Point(20, 174);
      this.buttonFillAccountAmount.Name = "buttonFillAccountAmount";
      this.buttonFillAccountAmount.Size = new System.Drawing.Size(133, 23);
      this.buttonFillAccountAmount.TabIndex = 23;
      this.buttonFillAccountAmount.Text = "导入即时销售变化&H";
      this.buttonFillAccountAmount.UseVisualStyleBackColor = true;
      this.buttonFillAccountAmount.MouseLeave += new System.EventHandler(this.buttonFillAccountAmount_MouseLeave);
      this.buttonFillAccountAmount.Click += new System.EventHandler(this.buttonFillAccountAmount_Click);
      this.buttonFillAccountAmount.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonFillAccountAmount_MouseMove);
      this.buttonFillAccountAmount.MouseHover += new System.EventHandler(this.buttonFillAccountAmount_MouseHover);
      // 
      // buttonAccount
      // 
      this.buttonAccount.Enabled = false;
      this.buttonAccount.Location = new System.Drawing.Point(20, 240);
      this.buttonAccount.Name = "buttonAccount";
      this.buttonAccount.Size = new System.Drawing.Size(133, 23);
      this.buttonAccount.TabIndex = 27;
      this.buttonAccount.Text = "根据盘点结果调账&T";
      this.buttonAccount.UseVisualStyleBackColor = true;
      this.buttonAccount.MouseLeave += new System.EventHandler(this.buttonAccount_MouseLeave);
      this.buttonAccount.Click += new System.EventHandler(this.buttonAccount_Click);
      this.buttonAccount.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonAccount_MouseMove);
      this.buttonAccount.MouseHover += new System.EventHandler(this.buttonAccount_MouseHover);
      // 
      // buttonFillAllMerchandise
      // 
      this.buttonFillAllMerchandise.Enabled = false;
      this.buttonFillAllMerchandise.Location = new System.Drawing.Point(20, 141);
      this.buttonFillAllMerchandise.Name = "buttonFillAllMerchandise";
      this.buttonFillAllMerchandise.Size = new System.Drawing.Size(133, 23);
      this.buttonFillAllMerchandise.TabIndex = 21;
      this.buttonFillAllMerchandise.Text = "导入商品列表&R";
      this.buttonFillAllMerchandise.UseVisualStyleBackColor = true;
      this.buttonFillAllMerchandise.MouseLeave += new System.EventHandler(this.buttonFillAllMerchandise_MouseLeave);
      this.buttonFillAllMerchandise.Click += new System.EventHandler(this.buttonFillAllMerchandise_Click);
      this.buttonFillAllMerchandise.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonFillAllMerchandise_MouseMove);
      this.buttonFillAllMerchandise.MouseHover += new System.EventHandler(this.buttonFillAllMerchandise_MouseHover);
      // 
      // buttonDeleteDetail
      // 
      this.buttonDeleteDetail.Enabled = false;
      this.buttonDeleteDetail.Location = new System.Drawing.Point(20, 207);
      this.buttonDeleteDetail.Name = "buttonDeleteDetail";
      this.buttonDeleteDetail.Size = new System.Drawing.Size(133, 23);
      this.buttonDeleteDetail.TabIndex = 25;
      this.buttonDeleteDetail.Text = "删除盘点商品&D";
      this.buttonDeleteDetail.UseVisualStyleBackColor = true;
      this.buttonDeleteDetail.MouseLeave += new System.EventHandler(this.buttonDeleteDetail_MouseLeave);
      this.buttonDeleteDetail.Click += new System.EventHandler(this.buttonDeleteDetail_Click);
      this.buttonDeleteDetail.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonDeleteDetail_MouseMove);
      this.buttonDeleteDetail.MouseHover += new System.EventHandler(this.buttonDeleteDetail_MouseHover);
      // 
      // buttonFinish
      // 
      this.buttonFinish.Enabled = false;
      this.buttonFinish.Location = new System.Drawing.Point(20, 273);
      this.buttonFinish.Name = "buttonFinish";
      this.buttonFinish.Size = new System.Drawing.Size(133, 23);
      this.buttonFinish.TabIndex = 29;
      this.buttonFinish.Text = "盘点结束&E";
      this.buttonFinish.UseVisualStyleBackColor = true;
      this.buttonFinish.MouseLeave += new System.EventHandler(this.buttonFinish_MouseLeave);
      this.buttonFinish.Click += new System.EventHandler(this.buttonFinish_Click);
      this.buttonFinish.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonFinish_MouseMove);
      this.buttonFinish.MouseHover += new System.EventHandler(this.buttonFinish_MouseHover);
      // 
      // tabControlLeft
      // 
      this.tabControlLeft.Controls.Add(this.tabPage3);
      this.tabControlLeft.Controls.Add(this.tabPage4);
      this.tabControlLeft.Dock = System.Windows.Forms.DockStyle.Fill;
      this.tabControlLeft.Location = new System.Drawing.Point(0, 0);
      this.tabControlLeft.Name = "tabControlLeft";
      this.tabControlLeft.SelectedIndex = 0;
      this.tabControlLeft.Size = new System.Drawing.Size(179, 496);
      this.tabControlLeft.TabIndex = 1;
      // 
      // tabPage3
      // 
      this.tabPage3.Controls.Add(this.buttonClose2);
      this.tabPage3.Controls.Add(this.buttonManagementStaff);
      this.tabPage3.Controls.Add(this.label7);
      this.tabPage3.Controls.Add(this.textBoxCheckStorageID);
      this.tabPage3.Controls.Add(this.comboBoxStaff);
      this.tabPage3.Controls.Add(this.label5);
      this.tabPage3.Controls.Add(this.buttonCheckCheckStorageIDDup);
      this.tabPage3.Controls.Add(this.comboBoxWarehouse);
      this.tabPage3.Controls.Add(this.buttonNewCheckStorageID);
      this.tabPage3.Controls.Add(this.label1);
      this.tabPage3.Controls.Add(this.buttonStartCheck);
      this.tabPage3.Controls.Add(this.dateTimePickerCheckDate);
      this.tabPage3.Controls.Add(this.buttonManagmentWarehouse);
      this.tabPage3.Controls.Add(this.label4);
      this.tabPage3.Location = new System.Drawing.Point(4, 21);
      this.tabPage3.Name = "tabPage3";
      this.tabPage3.Padding = new System.Windows.Forms.Padding(3);
      this.tabPage3.Size = new System.Drawing.Size(171, 471);
      this.tabPage3.TabIndex = 0;
      this.tabPage3.Text = "基本信息&B";
      this.tabPage3.UseVisualStyleBackColor = true;
      // 
      // buttonClose2
      // 
      this.buttonClose2.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.buttonClose2.Location = new System.Drawing.Point(65, 298);
      this.buttonClose2.Name = "buttonClose2";
      this.buttonClose2.Size = new System.Drawing.Size(97, 23);
      this.buttonClose2.TabIndex = 16;
      this.buttonClose2.Text = "关闭&Q";
      this.buttonClose2.UseVisualStyleBackColor = true;
      this.buttonClose2.MouseLeave += new System.EventHandler(this.buttonClose2_MouseLeave);
      this.buttonClose2.Click += new System.EventHandler(this.buttonClose2_Click);
      this.buttonClose2.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonClose2_MouseMove);
      this.buttonClose2.MouseHover += new System.EventHandler(this.buttonClose2_MouseHover);
      // 
      // tabPage4
      // 
      this.tabPage4.Controls.Add(this.labelWarehouseName);
      this.tabPage4.Controls.Add(this.label2);
      this.tabPage4.Controls.Add(this.buttonFillAllMerchandise);
      this.tabPage4.Controls.Add(this.buttonFinish);
      this.tabPage4.Controls.Add(this.buttonClose);
      this.tabPage4.Controls.Add(this.buttonAccount);
      this.tabPage4.Controls.Add(this.buttonDeleteDetail);
      this.tabPage4.Controls.Add(this.buttonFillAccountAmount);
      this.tabPage4.Controls.Add(this.radioButtonCount);
      this.tabPage4.Controls.Add(this.radioButtonInput);
      this.tabPage4.Location = new System.Drawing.Point(4, 21);
      this.tabPage4.Name = "tabPage4";
      this.tabPage4.Padding = new System.Windows.Forms.Padding(3);
      this.tabPage4.Size = new System.Drawing.Size(171, 471);
      this.tabPage4.TabIndex = 1;
      this.tabPage4.Text = "操作&C";
      this.tabPage4.UseVisualStyleBackColor = true;
      // 
      // labelWarehouseName
      // 
      this.labelWarehouseName.Location = new System.Drawing.Point(8, 24);
      this.labelWarehouseName.Name = "labelWarehouseName";
      this.labelWarehouseName.Size = new System.Drawing.Size(155, 23);
      this.labelWarehouseName.TabIndex = 460;
      this.labelWarehouseName.Text = "店铺/仓库";
      this.labelWarehouseName.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      // 
      // label2
      // 
      this.label2.Location = new System.Drawing.Point(20, 61);
      this.label2.Name = "label2";
      this.label2.Size = new System.Drawing.Size(95, 19);
      this.label2.TabIndex = 30;
      this.label2.Text = "选择盘点模式";
      this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // labelKeyTip
      // 
      this.labelKeyTip.AutoSize = true;
      this.labelKeyTip.BackColor = System.Drawing.SystemColors.Info;
      this.labelKeyTip.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.labelKeyTip.Location = new System.Drawing.Point(223, 4);
      this.labelKeyTip.Name = "labelKeyTip";
      this.labelKeyTip.Size = new System.Drawing.Size(61, 14);
      this.labelKeyTip.TabIndex = 468;
      this.labelKeyTip.Text = "Alt+Enter";
      this.labelKeyTip.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.labelKeyTip.Visible = false;
      // 
      // tabControl2
      // 
      this.tabControl2.Controls.Add(this.tabPage5);
      this.tabControl2.Dock = System.Windows.Forms.DockStyle.Fill;
      this.tabControl2.Location = new System.Drawing.Point(0, 0);
      this.tabControl2.Name = "tabControl2";
      this.tabControl2.SelectedIndex = 0;
      this.tabControl2.Size = new System.Drawing.Size(639, 496);
      this.tabControl2.TabIndex = 19;
      this.tabControl2.Resize += new System.EventHandler(this.tabControl2_Resize);
      // 
      // tabPage5
      // 
      this.tabPage5.Controls.Add(this.splitContainer2);
      this.tabPage5.Controls.Add(this.labelMerchandise1);
      this.tabPage5.Controls.Add(this.buttonSelectMerchandise2);
      this.tabPage5.Controls.Add(this.labelMerchandise2);
      this.tabPage5.Controls.Add(this.textBoxAmount);
      this.tabPage5.Controls.Add(this.labelAmount);
      this.tabPage5.Controls.Add(this.buttonSelectMerchandise1);
      this.tabPage5.Controls.Add(this.buttonInputAmount);
      this.tabPage5.Controls.Add(this.textBoxMerchandiseCode2);
      this.tabPage5.Controls.Add(this.buttonCount);
      this.tabPage5.Controls.Add(this.textBoxMerchandiseCode1);
      this.tabPage5.Controls.Add(this.buttonInputAmountInList);
      this.tabPage5.Location = new System.Drawing.Point(4, 21);
      this.tabPage5.Name = "tabPage5";
      this.tabPage5.Padding = new System.Windows.Forms.Padding(3);
      this.tabPage5.Size = new System.Drawing.Size(631, 471);
      this.tabPage5.TabIndex = 0;
      this.tabPage5.Text = "盘点信息";
      this.tabPage5.UseVisualStyleBackColor = true;
      // 
      // splitContainer2
      // 
      this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Bottom;
      this.splitContainer2.Location = new System.Drawing.Point(3, 33);
      this.splitContainer2.Name = "splitContainer2";
      this.splitContainer2.Orientation = System.Windows.Forms.Orientation.Horizontal;
      // 
      // splitContainer2.Panel1
      // 
      this.splitContainer2.Panel1.Controls.Add(this.tabControl1);
      // 
      // splitContainer2.Panel2
      // 
      this.splitContainer2.Panel2.Controls.Add(this.tabControl3);
      this.splitContainer2.Size = new System.Drawing.Size(625, 435);
      this.splitContainer2.SplitterDistance = 271;
      this.splitContainer2.TabIndex = 463;
      // 
      // tabControl1
      // 
      this.tabControl1.Controls.Add(this.tabPage1);
      this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
      this.tabControl1.Location = new System.Drawing.Point(0, 0);
      this.tabControl1.Name = "tabControl1";
      this.tabControl1.SelectedIndex = 0;
      this.tabControl1.Size = new System.Drawing.Size(625, 271);
      this.tabControl1.TabIndex = 52;
      // 
      // tabPage1
      // 
      this.tabPage1.Controls.Add(this.dataGridViewList);
      this.tabPage1.Location = new System.Drawing.Point(4, 21);
      this.tabPage1.Name = "tabPage1";
      this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
      this.tabPage1.Size = new System.Drawing.Size(617, 246);
      this.tabPage1.TabIndex = 0;
      this.tabPage1.Text = "正在盘点商品";
      this.tabPage1.UseVisualStyleBackColor = true;
      // 
      // tabControl3
      // 
      this.tabControl3.Controls.Add(this.tabPage2);
      this.tabControl3.Dock = System.Windows.Forms.DockStyle.Fill;
      this.tabControl3.Location = new System.Drawing.Point(0, 0);
      this.tabControl3.Name = "tabControl3";
      this.tabControl3.SelectedIndex = 0;
      this.tabControl3.Size = new System.Drawing.Size(625, 160);
      this.tabControl3.TabIndex = 52;
      // 
      // tabPage2
      // 
      this.tabPage2.Controls.Add(this.dataGridViewAccountted);
      this.tabPage2.Location = new System.Drawing.Point(4, 21);
      this.tabPage2.Name = "tabPage2";
      this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
      this.tabPage2.Size = new System.Drawing.Size(617, 135);
      this.tabPage2.TabIndex = 0;
      this.tabPage2.Text = "已调账商品";
      this.tabPage2.UseVisualStyleBackColor = true;
      // 
      // dataGridViewAccountted
      // 
      this.dataGridViewAccountted.AllowUserToAddRows = false;
      this.dataGridViewAccountted.AllowUserToDeleteRows = false;
      dataGridViewCellStyle23.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
      dataGridViewCellStyle23.FormatProvider = new System.Globalization.CultureInfo("zh-CN");
      this.dataGridViewAccountted.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle23;
      this.dataGridViewAccountted.BackgroundColor = System.Drawing.SystemColors.ActiveCaptionText;
      dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
      dataGridViewCellStyle5.BackColor = System.Drawing.SystemColors.Control;
      dataGridViewCellStyle5.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
      dataGridViewCellStyle5.ForeColor = System.Drawing.SystemColors.WindowText;
      dataGridViewCellStyle5.FormatProvider = new System.Globalization.CultureInfo("zh-CN");
      dataGridViewCellStyle5.SelectionBackColor = System.Drawing.SystemColors.Highlight;
      dataGridViewCellStyle5.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
      dataGridViewCellStyle5.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
      this.dataGridViewAccountted.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle5;
      this.dataGridViewAccountted.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
      this.dataGridViewAccountted.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.商品名称2,
            this.账面数量2,
            this.计量单位2,
            this.盘点数量2,
            this.盈亏数量2,
            this.商品内码2});
      this.dataGridViewAccountted.Dock = System.Windows.Forms.DockStyle.Fill;
      this.dataGridViewAccountted.Location = new System.Drawing.Point(3, 3);
      this.dataGridViewAccountted.MultiSelect = false;
      this.dataGridViewAccountted.Name = "dataGridViewAccountted";
      this.dataGridViewAccountted.ReadOnly = true;
      this.dataGridViewAccountted.RowHeadersWidth = 11;
      this.dataGridViewAccountted.RowTemplate.Height = 23;
      this.dataGridViewAccountted.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
      this.dataGridViewAccountted.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
      this.dataGridViewAccountted.Size = new System.Drawing.Size(611, 129);
      this.dataGridViewAccountted.TabIndex = 53;
      this.dataGridViewAccountted.Text = "dataGridView1";
      this.dataGridViewAccountted.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dataGridViewAccountted_MouseDown);
      this.dataGridViewAccountted.Sorted += new System.EventHandler(this.dataGridViewAccountted_Sorted);
      this.dataGridViewAccountted.ColumnWidthChanged += new System.Windows.Forms.DataGridViewColumnEventHandler(this.dataGridViewAccountted_ColumnWidthChanged);
      this.dataGridViewAccountted.Resize += new System.EventHandler(this.dataGridViewAccountted_Resize);
      // 
      // 商品名称2
      // 
      this.商品名称2.DataPropertyName = "商品名称";
      dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
      dataGridViewCellStyle3.FormatProvider = new System.Globalization.CultureInfo("zh-CN");
      this.商品名称2.DefaultCellStyle = dataGridViewCellStyle3;
      this.商品名称2.HeaderText = "商品";
      this.商品名称2.Name = "商品名称2";
      this.商品名称2.ReadOnly = true;
      this.商品名称2.Width = 300;
      // 
      // 账面数量2
      // 
      this.账面数量2.DataPropertyName = "账面数量";
      dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
      dataGridViewCellStyle4.Format = "#.#####";
      this.账面数量2.DefaultCellStyle = dataGridViewCellStyle4;
      this.账面数量2.HeaderText = "账面数量";
      this.账面数量2.Name = "账面数量2";
      this.账面数量2.ReadOnly = true;
      // 
      // 计量单位2
      // 
      this.计量单位2.DataPropertyName = "计量单位";
      dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
      this.计量单位2.DefaultCellStyle = dataGridViewCellStyle6;
      this.计量单位2.HeaderText = "单位";
      this.计量单位2.Name = "计量单位2";
      this.计量单位2.ReadOnly = true;
      this.计量单位2.Width = 50;
      // 
      // 盘点数量2
      // 
      this.盘点数量2.DataPropertyName = "盘点数量";
      dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
      dataGridViewCellStyle7.Format = "0.######";
      this.盘点数量2.DefaultCellStyle = dataGridViewCellStyle7;
      this.盘点数量2.HeaderText = "盘点数量";
      this.盘点数量2.Name = "盘点数量2";
      this.盘点数量2.ReadOnly = true;
      // 
      // 盈亏数量2
      // 
      this.盈亏数量2.DataPropertyName = "盈亏数量";
      dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
      dataGridViewCellStyle8.Format = "0.######";
      this.盈亏数量2.DefaultCellStyle = dataGridViewCellStyle8;
      this.盈亏数量2.HeaderText = "盈亏数量";
      this.盈亏数量2.Name = "盈亏数量2";
      this.盈亏数量2.ReadOnly = true;
      // 
      // 商品内码2
      // 
      this.商品内码2.DataPropertyName = "商品内码";
      this.商品内码2.HeaderText = "商品内码";
      this.商品内码2.Name = "商品内码2";
      this.商品内码2.ReadOnly = true;
      this.商品内码2.Visible = false;
      this.商品内码2.Width = 5;
      // 
      // splitContainer1
      // 
      this.splitContainer1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.splitContainer1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
      this.splitContainer1.IsSplitterFixed = true;
      this.splitContainer1.Location = new System.Drawing.Point(12, 25);
      this.splitContainer1.Name = "splitContainer1";
      // 
      // splitContainer1.Panel1
      // 
      this.splitContainer1.Panel1.Controls.Add(this.tabControlLeft);
      // 
      // splitContainer1.Panel2
      // 
      this.splitContainer1.Panel2.Controls.Add(this.tabControl2);
      this.splitContainer1.Size = new System.Drawing.Size(826, 498);
      this.splitContainer1.SplitterDistance = 181;
      this.splitContainer1.TabIndex = 470;
      // 
      // FormInputCheckStorage
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.CancelButton = this.buttonClose;
      this.ClientSize = new System.Drawing.Size(850, 535);
      this.Controls.Add(this.labelKeyTip);
      this.Controls.Add(this.splitContainer1);
      this.Controls.Add(this.label6);
      this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
      this.MinimizeBox = false;
      this.MinimumSize = new System.Drawing.Size(704, 562);
      this.Name = "FormInputCheckStorage";
      this.ShowInTaskbar = false;
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
      this.Text = "新建盘点";
      this.Resize += new System.EventHandler(this.FormInputCheckStorage_Resize);
      this.Activated += new System.EventHandler(this.FormInputCheckStorage_Activated);
      this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormInputCheckStorage_KeyDown);
      this.Load += new System.EventHandler(this.FormInputCheckStorage_Load);
      ((System.ComponentModel.ISupportInitialize)(this.dataGridViewList)).EndInit();
      this.tabControlLeft.ResumeLayout(false);
      this.tabPage3.ResumeLayout(false);
      this.tabPage3.PerformLayout();
      this.tabPage4.ResumeLayout(false);
      this.tabControl2.ResumeLayout(false);
      this.tabPage5.ResumeLayout(false);
      this.tabPage5.PerformLayout();
      this.splitContainer2.Panel1.ResumeLayout(false);
      this.splitContainer2.Panel2.ResumeLayout(false);
      this.splitContainer2.ResumeLayout(false);
      this.tabControl1.ResumeLayout(false);
      this.tabPage1.ResumeLayout(false);
      this.tabControl3.ResumeLayout(false);
      this.tabPage2.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.dataGridViewAccountted)).EndInit();
      this.splitContainer1.Panel1.ResumeLayout(false);
      this.splitContainer1.Panel2.ResumeLayout(false);
      this.splitContainer1.ResumeLayout(false);
      this.ResumeLayout(false);
      this.PerformLayout();

    }
    #endregion
    #endregion

    protected override void Dispose(bool disposing) {
      if (disposing)  if (components != null)  components.Dispose();
      base.Dispose(disposing);
    }

    /// <summary>
    /// Runs once before the window is first shown. Only layout is prepared here; the data lists are
    /// loaded in the first Activated event.
    /// </summary>
    private void FormInputCheckStorage_Load(object sender, System.EventArgs e) {
      // Clearing the flag makes the next MerchandiseListLoad read the item list again.
      FormMain.MerchandiseInfo.MerchandiseListLoaded = false;
      ClassInterface.SetImeToHangul(this.Controls);
      //在这儿设置键盘事件的Form_KeyDown()执行在任何控件的键盘事件之前(Form_KeyDown()往往要优先处理Enter键和Esc键). 
      this.KeyPreview = true;

      // Layoutting stops the ColumnWidthChanged handlers from resizing again while the resize they
      // trigger is running.
      Layoutting = true;
      ClassInterface.ResizeDataGridView(ref dataGridViewList);
      ClassInterface.ResizeDataGridView(ref dataGridViewAccountted);
      Layoutting = false;

      Refresh();

      // This is the gap between the tab control and the split container after the first layout,
      // 496 - 435 = 61 at design size. tabControl2_Resize keeps this gap fixed.
      Distance = tabControl2.Height - splitContainer2.Height;
    }

    /// <summary>
    /// Activated fires every time the window regains focus, so FirstActived limits loading and
    /// setup to the first time.
    /// </summary>
    private void FormInputCheckStorage_Activated(object sender, System.EventArgs e) {
      if (FirstActived) {
        FirstActived = false;

        this.Refresh();

        // A wait message is shown around the three list loads. Each load shows its own message box
        // on failure, and the window carries on either way.
        ClassWaitMessage ClassWaitMessage1 = new ClassWaitMessage("正在装载数据，请稍候......");
        ClassWaitMessage1.Show();
        // The warehouse and staff lists are loaded before the header fields are set below, because
        // SelectedIndex and SetText work on the filled combo boxes.
        LoadMerchandiseInfoList();
        LoadWarehouseList();
        LoadStaffList();
        ClassWaitMessage1.Hide();
        
        // An empty ID means a new sheet, so header entry is enabled and counting is disabled.
        // Otherwise an existing sheet is reopened.
        if (CurrentCheckStorageID == "") {
          // No sheet exists yet to count against, so the header is unlocked and every entry
          // control in both modes is disabled.
          EnableCount(false, false);
          // A new sheet ID is generated at once by reusing the button handler. On success that
          // handler also moves focus to the warehouse box.
          buttonNewCheckStorageID_Click(sender, e);
          // With exactly one warehouse, index 1 rather than 0 is picked, so the list is taken to
          // hold one extra entry ahead of that warehouse.
          if (FormMain.Warehouse.RowCount == 1) {
            comboBoxWarehouse.SelectedIndex = 1;
          } else {
            if (comboBoxWarehouse.Items.Count > 0) {
              comboBoxWarehouse.SelectedIndex = 0;
            }
          }
          // The staff box defaults to the logged-in user's staff name.
          ClassUserInfo UserInfo = new ClassUserInfo(FormMain.SystemParameter.UserInfoString);
          comboBoxStaff.Text = UserInfo.StaffName;
          comboBoxWarehouse.Focus();
        } else {
          this.Text = "继续盘点";
          
          // The row index must be found before LoadBaseInfo and RefreshCheckStorageDetail run,
          // because both read from it.
          OperatingCheckStorageRow = GetRowNumber(CurrentCheckStorageID);

          string ErrorMessage = "";
          // The header is filled first. The detail list is loaded and bound only if that succeeds,
          // so a sheet that cannot be found leaves the grids empty.
          if (LoadBaseInfo(ref ErrorMessage)) {
            if (RefreshCheckStorageDetail(ref ErrorMessage)) {
              // A sheet that has already been closed is opened read-only.
              if (ParentWindow.CheckStorageAccountted(CurrentCheckStorageID)) {
                MessageBox.Show(this, "这是一张已经结束的盘点单，您只能查看盘点结果，不能再对这张盘点单进行任何修改。", "该盘点单已经结束盘点", MessageBoxButtons.OK, MessageBoxIcon.Information);
                DisableAllContorl();
              } else {
                // Index 1 is the operations tab.
                tabControlLeft.SelectedIndex = 1;

                // The header is locked, and SetCheckMode then shows the entry controls for
                // whichever mode radio is checked.
                EnableCount(true, true);
                textBoxMerchandiseCode1.Focus();
              }
            } else {
              MessageBox.Show(this, ErrorMessage, "装载盘点表详细列表失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
          } else {
            MessageBox.Show(this, ErrorMessage, "装载盘点表基本信息失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
            this.buttonClose.Focus();
          }
          // For a closed sheet these radios have already been hidden by DisableAllContorl, so
          // enabling them here has no visible effect.
          radioButtonCount.Enabled = true;
          radioButtonInput.Enabled = true;
        }
      }
    }

    /// <summary>
    /// Loads the item list with the argument "是", the same argument every other load call in this
    /// window passes. A failure only shows a message, and the window stays open.
    /// </summary>
    private void LoadMerchandiseInfoList() {
      string ErrorMessage = "";

      if (FormMain.MerchandiseInfo.MerchandiseListLoad("是", ref ErrorMessage) == false) {
        ErrorMessage = ErrorMessage + "错误代码：0603261100。装载正在经营的商品列表失败。\n";
        MessageBox.Show(this, ErrorMessage, "装载正在经营的商品列表失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
      }
    }

    /// <summary>
    /// Reloads the warehouse list and refills comboBoxWarehouse from it. It runs at start and again
    /// after the warehouse manager window closes.
    /// </summary>
    private void LoadWarehouseList() {
      string ErrorMessage="";
      if(FormMain.Warehouse.Load(ref ErrorMessage)){
        FormMain.Warehouse.FillComboBox(ref this.comboBoxWarehouse);
      } else {
        ErrorMessage=ErrorMessage+"错误代码：0603261101。装载店铺/仓库信息列表失败。\n";
        MessageBox.Show(this, ErrorMessage, "装载店铺/仓库信息列表失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
      }
    }
    
    /// <summary>
    /// Chooser button for count mode. Success is judged only by ErrorMessage being empty, and the
    /// returned ID is then shown by its display name.
    /// </summary>
    private void buttonSelectMerchandise_Click(object sender, System.EventArgs e) {
      string ErrorMessage = "";
      operatingMerchandiseID = ChooseMerchandiseInTree(DefaultCategory, ref ErrorMessage);
      if (ErrorMessage == "") {
        // Writing the text fires TextChanged, which resets merchandiseNameState, so the next Enter
        // looks up the shown name again before counting.
        this.textBoxMerchandiseCode2.Text = FormMain.MerchandiseInfo.GetMerchandiseShowName(operatingMerchandiseID);
        this.textBoxMerchandiseCode2.Focus();
        // The chosen item's category is remembered so the next chooser opens there.
        DefaultCategory = FormMain.MerchandiseInfo.GetMerchandiseCategoryCode(operatingMerchandiseID);
      } else {
        MessageBox.Show(this, ErrorMessage, "选择商品失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
      }
    }

    /// <summary>
    /// Input-mode counterpart of buttonSelectMerchandise_Click, writing into
    /// textBoxMerchandiseCode1 instead.
    /// </summary>
    private void buttonSelectMerchandise1_Click(object sender, EventArgs e) {
      string ErrorMessage = "";
      operatingMerchandiseID = ChooseMerchandiseInTree(DefaultCategory, ref ErrorMessage);
      if (ErrorMessage == "") {
        this.textBoxMerchandiseCode1.Text = FormMain.MerchandiseInfo.GetMerchandiseShowName(operatingMerchandiseID);
        this.textBoxMerchandiseCode1.Focus();
        DefaultCategory = FormMain.MerchandiseInfo.GetMerchandiseCategoryCode(operatingMerchandiseID);
      } else {
        MessageBox.Show(this, ErrorMessage, "选择商品失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
      }
    }
    
    /// <summary>
    /// 按照树型查看打开选择商品窗口
    /// </summary>
    /// <param name="DefaultCategoryName">默认的窗口打开位置</param>
    /// <param name="ErrorMessage">如果选择失败则返回错误信息</param>
    /// <returns>选择的商品内码</returns>
    private string ChooseMerchandiseInTree(string DefaultCategoryName, ref string ErrorMessage) {
      // Stays empty if the item list fails to load, and ErrorMessage then says why.
      string merchandiseID = "";
      if (FormMain.MerchandiseInfo.MerchandiseListLoad("是", ref ErrorMessage)) {
        DataSet DSHighlight = new DataSet();
        // The highlight set is every item already on the sheet, posted or not, so the chooser can
        // mark them.
        DSHighlight = DSUnAccount.Copy();
        // CombinDS needs DSHighlight to have a table 0. The copy of DSUnAccount supplies it, so
        // the sheet's detail list must have been loaded before the chooser opens.
        CombinDS(DSAccountted, ref DSHighlight);
        FormChooseMerchandiseInTree Form = new FormChooseMerchandiseInTree(DefaultCategoryName, DSHighlight, Color.Green, Color.Black);
        Form.ShowDialog(this);
        // The chooser's pick comes back through the shared FormMain.ChoosedMerchandiseID field,
        // not as a return value of the dialog.
        merchandiseID = FormMain.ChoosedMerchandiseID;
        Form.Dispose();
      } else{
        ErrorMessage = ErrorMessage + "错误代码：0603261110。装载商品基本信息列表失败。\n";
      }
      return merchandiseID;
    }

    /// <summary>
    /// Appends the rows of sourceDS table 0 to targetDS table 0. targetDS must already have a table
    /// 0; an empty sourceDS adds nothing.
    /// </summary>
    private void CombinDS(DataSet sourceDS, ref DataSet targetDS) {
      // A source with no tables, such as a DataSet that was never loaded, adds nothing.
      if (sourceDS.Tables.Count > 0) {
        for (int rowNumber = 0; rowNumber < sourceDS.Tables[0].Rows.Count; rowNumber++) {
          // ImportRow copies the row's values and row state into the target table.
          targetDS.Tables[0].ImportRow(sourceDS.Tables[0].Rows[rowNumber]);
        }
      }
    }

    private void buttonManagmentWarehouse_Click(object sender, System.EventArgs e) {
      // The shared mode field is cleared first, so a value left over from an earlier use cannot be
      // taken as a new choice.
      FormMain.ChoosedWarehouseMode = "";
      WindowsApplicationMain.WarehouseInfo.FormChooseMode FormChooseMode = new WindowsApplicationMain.WarehouseInfo.FormChooseMode();
      FormChooseMode.ShowDialog(this);
      // An empty mode means the mode choice was cancelled, and nothing else happens. Otherwise the
      // list is reloaded and the chosen warehouse is reselected by name.
      if (FormMain.ChoosedWarehouseMode != "") {
        // The warehouse window opens in "选择" mode, and its pick is read afterwards from
        // FormMain.ChoosedWarehouseName.
        WindowsApplicationMain.WarehouseInfo.FormWarehouseInfo Form = new WindowsApplicationMain.WarehouseInfo.FormWarehouseInfo(FormMain.ChoosedWarehouseMode, "选择");
        Form.MinimizeBox = false;
        Form.WindowState = FormWindowState.Normal;
        Form.StartPosition = FormStartPosition.CenterScreen;
        Form.ShowDialog(this);
        LoadWarehouseList();
        ShowWarehouseInList(FormMain.ChoosedWarehouseName);
        // The handler is called directly so labelWarehouseName is updated even when the reselected
        // index equals the old one and SelectedIndexChanged does not fire.
        comboBoxWarehouse_SelectedIndexChanged(sender, e);
      }
    }

    /// <summary>
    /// The match ignores case and surrounding spaces. If no item matches, the current selection is
    /// left unchanged.
    /// </summary>
    private void ShowWarehouseInList(string WarehouseName) {
      for (int i = 0; i < comboBoxWarehouse.Items.Count; i++) {
        if (comboBoxWarehouse.Items[i].ToString().Trim().ToUpper() == WarehouseName.Trim().ToUpper()) {
          // Setting SelectedIndex to a different index fires
          // comboBoxWarehouse_SelectedIndexChanged.
          comboBoxWarehouse.SelectedIndex = i;
          break;
        }
      }
    }
    
    private void textBoxMerchandiseCode2_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e) {
      if (e.KeyCode == Keys.Return) {
        // Because KeyPreview is on, the form's KeyDown has already run and skipped its Tab, since
        // a code box has focus. Handled then keeps Enter from reaching the box itself.
        e.Handled = true;
        PressEnter2();
      }
    }

    /// <summary>
    /// Count mode. Enter with a valid item adds the amount box value to its count. A lookup runs
    /// only when the text has changed since the last valid one.
    /// </summary>
    private void PressEnter2() {
      string ErrorMessage="";
      string MerchandieCode=textBoxMerchandiseCode2.Text.Trim();
      // The length check reports through ErrorMessage, and the code continues only while that
      // string is still empty.
      ClassData.CheckStringLength(MerchandieCode, 200, "商品名称或编码", ref ErrorMessage);
      if (ErrorMessage==""){
        if (MerchandieCode!=""){
          // Unconfirmed text is decoded first, and counting happens only if Decode finds the item.
          // Text already confirmed goes straight to Count.
          if(this.merchandiseNameState!="有效"){
            // Decode shows its own message on a miss, so nothing more is shown here when it
            // returns false.
            if(Decode(ref textBoxMerchandiseCode2)==true){
              if(Count(ref ErrorMessage)==false){
                MessageBox.Show(this, ErrorMessage, "商品计数失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
              }
            }
          }else{
            if(Count(ref ErrorMessage)==false){
              MessageBox.Show(this, ErrorMessage, "商品计数失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
          }
          // The text stays selected so the next scan or typed code replaces it.
          textBoxMerchandiseCode2.SelectAll();
          textBoxMerchandiseCode2.Focus();
        }else{
          MessageBox.Show(this, "“商品”不能为空，请输入商品名称或编码。", "商品名称或编码无效", MessageBoxButtons.OK, MessageBoxIcon.Information);
          textBoxMerchandiseCode2.SelectAll();
          textBoxMerchandiseCode2.Focus();
        }
      }else{
        MessageBox.Show(this, ErrorMessage, "商品名称或编码无效", MessageBoxButtons.OK, MessageBoxIcon.Information);
        textBoxMerchandiseCode2.SelectAll();
        textBoxMerchandiseCode2.Focus();
      }
    }

    /// <summary>
    /// 解码(输入的必须是商品名称)
    /// </summary>
    /// <param name="MerchandiseCode">原代码</param>
    /// <returns>是否正确解码</returns>
    private bool Decode(ref TextBox MerchandiseCode) {
      bool Succeed = false;
      string ErrorMessage="";
      if(FormMain.MerchandiseInfo.MerchandiseListLoad("是",ref ErrorMessage)){
        DataRow row = FormMain.MerchandiseInfo.MerchandiseListDS.Tables[0].NewRow();
        // A null row means no item matches the text. The match itself is done entirely by
        // MerchandiseListDecode.
        row = FormMain.MerchandiseInfo.MerchandiseListDecode(MerchandiseCode.Text.Trim());
        if (row != null) {
          // The internal code is taken before the text is rewritten, because the shown name is
          // produced from that code.
          this.operatingMerchandiseID = row["商品内码"].ToString();
          // Setting Text fires TextChanged, which resets merchandiseNameState. The state must
          // therefore be set to valid only after the text has been rewritten, as below.
          MerchandiseCode.Text = FormMain.MerchandiseInfo.GetMerchandiseShowName(operatingMerchandiseID);
          // The unit is kept for Count and for the amount dialog that PressEnter1 opens.
          this.CurrentMerchandiseUnit = row["计量单位"].ToString();
          merchandiseNameState = "有效";
          Succeed = true;
        } else {
          // The ID is cleared on a miss so later steps do not act on the previously found item.
          operatingMerchandiseID = "";
          MessageBox.Show(this, "无此商品，请核对后重新输入。", "商品名称或编码无效", MessageBoxButtons.OK, MessageBoxIcon.Information);
          merchandiseNameState = "无效";
        }
      }else{
        ErrorMessage = ErrorMessage + "错误代码：0603261120。装载商品基本信息列表失败。\n";
        MessageBox.Show(this, ErrorMessage, "装载商品基本信息列表失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
      }
      // Returns false both on a miss and when the item list fails to load. In the load-failure
      // case merchandiseNameState is left unchanged.
      return Succeed;
    }

    private void textBoxAmount_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e) {
    }

    /// <summary>
    /// Validation is skipped when focus moves to Close, the warehouse box, the mode radios or
    /// Finish, so the user can leave without fixing the amount.
    /// </summary>
    private void textBoxAmount_Leave(object sender, System.EventArgs e) {
      if (this.ActiveControl != buttonClose && 
          this.ActiveControl != comboBoxWarehouse && 
          this.ActiveControl != radioButtonCount && 
          this.ActiveControl != radioButtonInput &&
          this.ActiveControl != buttonFinish){
        // Both an empty box and a non-number are refused, and focus is pulled back into the box.
        string amount=this.textBoxAmount.Text.Trim();
        if (amount!="") {
          // IsValidNumber is the same test Count applies before parsing the amount, so an amount
          // that passes here also passes there.
          if(ClassData.IsValidNumber(amount)==false) {
            MessageBox.Show(this, "您输入的“数量”必须是不大于14位的数字（不含正负号和小数点，小数点后最多支持6位），请输入该商品的盘点数量。", "数量无效", MessageBoxButtons.OK, MessageBoxIcon.Information);
            textBoxAmount.SelectAll();
            textBoxAmount.Focus();
          }
        } else {
          MessageBox.Show(this, "“数量”不能为空，请输入该商品的盘点数量。", "数量无效", MessageBoxButtons.OK, MessageBoxIcon.Information);
          textBoxAmount.SelectAll();
          textBoxAmount.Focus();
        }
      }
    }

    /// <summary>
    /// Copies the chosen warehouse name onto the label on the operations tab.
    /// </summary>
    private void comboBoxWarehouse_SelectedIndexChanged(object sender, System.EventArgs e) {
      this.labelWarehouseName.Text = this.comboBoxWarehouse.Text;
    }

    /// <summary>
    /// KeyPreview sends keys here first. Enter moves to the next control except while either code
    /// box has focus, where Enter submits the code. Both code boxes set MerchandiseCode1Fouced.
    /// Escape closes the window.
    /// </summary>
    private void FormInputCheckStorage_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e) {
      if (e.KeyCode == Keys.Return) {
        if (!MerchandiseCode1Fouced) {
          // SendKeys queues a Tab, so Enter moves through the header fields the way Tab does.
          SendKeys.Send("{TAB}");
        }
      } else if (e.KeyCode == Keys.Escape) {
        // Escape closes the window in every state, including while counting.
        Close();
      }
    }

    /// <summary>
    /// On success, the new sheet's row index is located by ID and its detail list is loaded. A
    /// failure of that load does not change the result.
    /// </summary>
    private bool SaveBaseInfo(string CheckStorageID, DateTime CheckStorageDate, string Warehouse, string Staff, ref string ErrorMessage) {
      bool Succeed = false;
      if (FormMain.CheckStorage.Add(CheckStorageID, CheckStorageDate, "盘点", Warehouse, Staff, ref ErrorMessage)) {
        Succeed = true;
        //新增加一张盘点表后首先求出该单的行在数据集中的位置
        OperatingCheckStorageRow = GetRowNumber(CheckStorageID);
        RefreshCheckStorageDetail(ref ErrorMessage);
      }

      return Succeed;
    }

    private void comboBoxWarehouse_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e) {
    }

    private void buttonCount_Click(object sender, EventArgs e) {
      // Does exactly what Enter does in the count-mode box.
      PressEnter2();
    }

    private void buttonNewCheckStorageID_Click(object sender, System.EventArgs e) {
      string ErrorMessage="";
      ClassWaitMessage ClassWaitMessage1 = new ClassWaitMessage("正在生成数据，请稍候......");
      ClassWaitMessage1.Show();
      // The generated ID only goes into the box here. Nothing else in this window records it until
      // Start passes it to SaveBaseInfo.
      string NewCheckStorageID=FormMain.CheckStorage.GetNewCheckStorageID(ref ErrorMessage);
      ClassWaitMessage1.Hide();
      textBoxCheckStorageID.Text=NewCheckStorageID;
      // An empty result means generation failed, and ErrorMessage holds the reason.
      if(textBoxCheckStorageID.Text==""){
        MessageBox.Show(this, ErrorMessage, "自动生成盘点表编号失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
        textBoxCheckStorageID.Focus();
      } else {
        comboBoxWarehouse.Focus();
      }
    }

    /// <summary>
    /// State true locks the header fields and enables the sheet actions; false does the reverse.
    /// When Started is true, the entry controls follow the chosen mode through SetCheckMode instead
    /// of State.
    /// </summary>
    private void EnableCount(bool State, bool Started) {
      // Each header control gets the opposite of State.
      textBoxCheckStorageID.Enabled = !State;
      buttonCheckCheckStorageIDDup.Enabled = !State;
      buttonNewCheckStorageID.Enabled = !State;
      dateTimePickerCheckDate.Enabled = !State;
      comboBoxWarehouse.Enabled = !State;
      buttonManagmentWarehouse.Enabled = !State;
      comboBoxStaff.Enabled = !State;
      buttonManagementStaff.Enabled = !State;
      buttonStartCheck.Enabled = !State;
      buttonFillAllMerchandise.Enabled=State;
      buttonFillAccountAmount.Enabled = State;
      buttonAccount.Enabled = State;
      buttonDeleteDetail.Enabled = State;
      buttonFinish.Enabled = State;
      // Before a sheet has started, the entry controls of both modes are switched together to
      // State, whatever the mode radios show.
      if (!Started) {
        textBoxMerchandiseCode1.Enabled = State;
        buttonSelectMerchandise1.Enabled = State;
        buttonInputAmount.Enabled = State;
        buttonInputAmountInList.Enabled = State;
        textBoxMerchandiseCode2.Enabled = State;
        buttonSelectMerchandise2.Enabled = State;
        buttonCount.Enabled = State;
        textBoxAmount.Enabled = State;
      } else {
        SetCheckMode();
      }
    }

    /// <summary>
    /// Reloads the staff list and refills comboBoxStaff from it. It runs at start and again after
    /// the staff manager window closes.
    /// </summary>
    private void LoadStaffList() {
      string ErrorMessage="";
      if(FormMain.Staff.Load(ref ErrorMessage)){
        FormMain.Staff.FillComboBox(ref comboBoxStaff, 1);
      } else {
        ErrorMessage=ErrorMessage+"错误代码：0603281550。装载员工信息列表失败。\n";
        MessageBox.Show(this, ErrorMessage, "装载员工信息列表失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
      }
    }

    private void buttonCheckCheckStorageIDDup_Click(object sender, System.EventArgs e) {
      string ErrorMessage="";
      // The ID is trimmed before the check, the same way Start trims it before saving.
      string CheckStorageID = textBoxCheckStorageID.Text.Trim();
      if(CheckStorageIDDup(CheckStorageID, ref ErrorMessage)){
        MessageBox.Show(this, "盘点表编号 “" + CheckStorageID + "” 有效，您可以输入盘点表的其它信息了。", "盘点表编号有效", MessageBoxButtons.OK, MessageBoxIcon.Information);
      }else{
        MessageBox.Show(this, ErrorMessage, "盘点表编号无效", MessageBoxButtons.OK, MessageBoxIcon.Information);
        textBoxCheckStorageID.SelectAll();
        textBoxCheckStorageID.Focus();
      }
    }

    /// <summary>
    /// Returns true when the ID is usable: non-empty, at most 20 characters, and not already on
    /// file. A failed existence check returns false with ErrorMessage set.
    /// </summary>
    private bool CheckStorageIDDup(string CheckStorageID, ref string ErrorMessage) {
      bool Succeed = false;
      if (CheckStorageID != "") {
        // A too-long ID leaves ErrorMessage non-empty, so the existence check is skipped.
        ClassData.CheckStringLength(CheckStorageID, 20, "盘点表编号", ref ErrorMessage);
        if (ErrorMessage == "") {
          // ErrorMessage is tested after the call, so an error from the existence check counts as
          // a failure even when the call returned false.
          bool CheckStorageIDExist = FormMain.CheckStorage.CheckStorageIDExist(CheckStorageID, ref ErrorMessage);
          if (ErrorMessage == "") {
            if (CheckStorageIDExist) {
              ErrorMessage = ErrorMessage + "盘点表编号 “" + CheckStorageID + "” 已经存在，请重新输入一个盘点表编号，或让系统自动生成一个盘点表编号。";
            } else {
              Succeed = true;
            }
          }
        }
      } else {
        ErrorMessage = ErrorMessage + "盘点表编号不能为空，请输入一个盘点表编号或自动生成盘点表编号。";
      }
      return Succeed;
    }

    private void buttonStartCheck_Click(object sender, System.EventArgs e) {
      string ErrorMessage="";
      // CheckData runs all header checks first. Only after they pass is the warehouse confirmed
      // with the user, because, as the prompt says, the date and warehouse cannot change once the
      // sheet is saved.
      if(CheckData(ref ErrorMessage)){
        string WarehouseName=comboBoxWarehouse.Text.Trim();
        // The combo box's placeholder texts count as no warehouse.
        if(WarehouseName == "- 请选择 -" || WarehouseName== "- 请输入或选择 -") {
          WarehouseName = "";
        }
        if(MessageBox.Show(this, "盘点表一旦保存并开始使用就不能再修改盘点时间和店铺/仓库，请您确认您要盘点的店铺/仓库是“" + WarehouseName + "”。", "请确认", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes) {
          string CheckStorageID = textBoxCheckStorageID.Text.Trim();
          // The picker's full DateTime value, including the time of day, is passed to
          // SaveBaseInfo.
          DateTime CheckStorageDate = dateTimePickerCheckDate.Value;
          string Staff = comboBoxStaff.Text.Trim();
          if (Staff == "" || Staff == "- 请输入或选择 -" || Staff == "- 请选择 -") {
            // The leading space is part of the stored default; comboBoxStaff_Leave writes the same
            // text, so the two literals must stay identical.
            Staff = " 未知经手人";
          }
          // SaveBaseInfo also sets OperatingCheckStorageRow, which every detail operation after
          // this point needs.
          if (SaveBaseInfo(CheckStorageID, CheckStorageDate, WarehouseName, Staff, ref ErrorMessage)) {
            //向列表中增加一行
            ParentWindow.AddDS(CheckStorageID);
            ParentWindow.SelectRow(CheckStorageID);
            // CurrentCheckStorageID is set only after a successful save, so FinishCheck later acts
            // on a sheet that exists in the store.
            CurrentCheckStorageID = CheckStorageID;

            if (MessageBox.Show(this, "盘点库存商品时，您可以随意设置需要盘点的商品列表。如果您只需要盘点特定的几种商品，您可以逐一输入或选择需要盘点的商品名称，再确定其盘点数量。如果您需要盘点某些分类的商品或者所有商品，系统可以为您在盘点表中按商品分类自动填充商品，以便您逐一盘点。\n\n您需要系统为您自动填充想要盘点的商品名称吗？", "是否需要填充盘点商品列表", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes) {
              // The optional fill runs before the entry controls are enabled. It needs
              // OperatingCheckStorageRow and the warehouse box, and both are already set at this
              // point.
              buttonFillAllMerchandise_Click(sender, e);
            }
            // EnableCount below sets the same buttons again. The two mode radios are not part of
            // EnableCount, so they have to be enabled here.
            radioButtonCount.Enabled = true;
            radioButtonInput.Enabled = true;
            buttonFillAllMerchandise.Enabled = true;
            buttonFillAccountAmount.Enabled = true;
            buttonDeleteDetail.Enabled = true;
            buttonAccount.Enabled = true;
            buttonFinish.Enabled = true;

            // Switches to the operations tab.
            tabControlLeft.SelectedIndex = 1;
            EnableCount(true, true);
            textBoxMerchandiseCode1.SelectAll();
            textBoxMerchandiseCode1.Focus();
          } else {
            MessageBox.Show(this, ErrorMessage, "保存盘点基本信息失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
          }
        }
      } else {
        MessageBox.Show(this, ErrorMessage, "保存盘点基本信息失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
      }
    }

    /// <summary>
    /// All problems are gathered in temp and reported together. The ID is checked for duplicates
    /// only if its length is acceptable. A placeholder in the staff box counts as empty staff.
    /// </summary>
    private bool CheckData(ref string ErrorMessage) {
      bool Succeed = true;
      string temp = "";

      // The duplicate check runs only if the length check passed. CheckStorageIDDup also rejects
      // an empty ID, so an empty box fails at this point.
      string CheckStorageID = textBoxCheckStorageID.Text.Trim();
      ClassData.CheckStringLength(CheckStorageID, 20, "盘点表编号", ref temp);
      if (temp == "") {
        if (CheckStorageIDDup(CheckStorageID, ref temp) == false) {
          Succeed = false;
        }
      }
      string Warehouse = comboBoxWarehouse.Text.Trim();
      // Only the two placeholder texts are refused; any other text passes this check.
      if (Warehouse == "- 请选择 -" || Warehouse == "- 请输入或选择 -") {
        temp = temp + "请您选择需要盘点的店铺/仓库。\n";
      }
      string Staff = comboBoxStaff.Text.Trim();
      if (Staff == "- 请输入或选择 -" || Staff == "- 请选择 -") {
        Staff = "";
      }
      // The staff name may be empty here, since only its length is checked. Start replaces an
      // empty name with the default before saving.
      ClassData.CheckStringLength(Staff, 20, "经手人", ref temp);

      if (temp != "") {
        // The heading line is added once, in front of all the gathered problems.
        ErrorMessage = "请检查一下项目：\n" + temp;
        Succeed = false;
      }
      return Succeed;
    }

    private bool LoadBaseInfo(ref string ErrorMessage) {
      bool Succeed = false;
      // The ID box is filled even when the sheet's row cannot be found.
      textBoxCheckStorageID.Text = this.CurrentCheckStorageID;
      int Row = OperatingCheckStorageRow;
      // Row is -1 when GetRowNumber found no sheet with this ID.
      if (Row >= 0) {
        // The stored date is parsed from text with the current culture.
        dateTimePickerCheckDate.Value = DateTime.Parse(FormMain.CheckStorage.CheckStorageListDS.Tables[0].Rows[Row]["盘点日期"].ToString());
        string Warehouse = FormMain.CheckStorage.CheckStorageListDS.Tables[0].Rows[Row]["仓库"].ToString();
        // The stored warehouse and staff are placed into the combo boxes, which must already hold
        // the loaded lists.
        ClassData.SetText(ref this.comboBoxWarehouse, Warehouse);
        string Staff = FormMain.CheckStorage.CheckStorageListDS.Tables[0].Rows[Row]["经手人"].ToString();
        ClassData.SetText(ref this.comboBoxStaff, Staff);
        Succeed = true;
      } else {
        ErrorMessage = ErrorMessage + "不能装载指定的盘点表。";
      }
      return Succeed;
    }

    private bool RefreshCheckStorageDetail(ref string ErrorMessage) {
      bool Succeed = true;
      // OperatingCheckStorageRow must be a valid index into the detail collection; -1, meaning the
      // sheet was not found, does not fit here.
      ClassCheckStorageDetail CheckStorageDetail = (ClassCheckStorageDetail)FormMain.CheckStorage.CheckStorageDetail[OperatingCheckStorageRow];
      // If the load fails, both DataSets and both grids keep their previous contents and the
      // method returns false.
      if(CheckStorageDetail.Load(ref ErrorMessage)){
        // The same detail list feeds both sets: rows marked "否" go to DSUnAccount and rows marked
        // "是" go to DSAccountted.
        DSUnAccount.Clear();
        FillData(CheckStorageDetail.CheckStorageDetailListDS, ref this.DSUnAccount, "否");
        DSAccountted.Clear();
        FillData(CheckStorageDetail.CheckStorageDetailListDS, ref this.DSAccountted, "是");

        //注意：此行必须在绑定前执行，否则在第二次（或以上）再导入数据集时将把先前绑定的列再次自动显示出来
        this.dataGridViewList.AutoGenerateColumns = false;
        this.dataGridViewList.DataSource = DSUnAccount;
        // DataMember names table 0 of the newly assigned set, so the grid shows that table.
        this.dataGridViewList.DataMember = DSUnAccount.Tables[0].TableName;
        // Rows are shown sorted by item name, column 0, ascending.
        this.dataGridViewList.Sort(this.dataGridViewList.Columns[0], System.ComponentModel.ListSortDirection.Ascending);

        //注意：此行必须在绑定前执行，否则在第二次（或以上）再导入数据集时将把先前绑定的列再次自动显示出来
        this.dataGridViewAccountted.AutoGenerateColumns = false;
        this.dataGridViewAccountted.DataSource = DSAccountted;
        // Unlike the unposted grid, the posted grid is not sorted here.
        this.dataGridViewAccountted.DataMember = DSAccountted.Tables[0].TableName;

      } else {
        Succeed = false;
      }
      return Succeed;
    }

    /// <summary>
    /// The match ignores case and surrounding spaces. The result is -1 when no sheet has this ID.
    /// </summary>
    private int GetRowNumber(string CheckStorageID) {
      int RowNumber = -1;
      // The scan stops at the first match, so if two rows share an ID the earlier row wins.
      for (int i = 0; i < FormMain.CheckStorage.CheckStorageListDS.Tables[0].Rows.Count; i++) {
        string ID = FormMain.CheckStorage.CheckStorageListDS.Tables[0].Rows[i]["盘点表编号"].ToString();
        if (CheckStorageID.Trim().ToUpper() == ID.Trim().ToUpper()) {
          RowNumber = i;
          break;
        }
      }
      return RowNumber;
    }
    
    /// <summary>
    /// The match is by displayed name, not by internal code. The first match wins, and an item not
    /// in the grid counts as 0.
    /// </summary>
    private decimal GetAmountInDetail(string MerchandiseName) {
      decimal Amount = 0;
      for (int Row = 0; Row < dataGridViewList.RowCount; Row++) {
        string MName = dataGridViewList["商品名称", Row].Value.ToString();
        if (MerchandiseName.Trim().ToUpper() == MName.Trim().ToUpper()) {
          // Only the unposted grid is searched, so a posted item's count is not found here and
          // reads as 0. Example: a grid row for item A with 盘点数量 3 returns 3.
          Amount = decimal.Parse(dataGridViewList["盘点数量", Row].Value.ToString());
          break;
        }
      }
      return Amount;
    }

    private bool AccountAmountIsNull(string MerchandiseName) {
      bool isNull = false;
      for (int Row = 0; Row < dataGridViewList.RowCount; Row++) {
        string MName = dataGridViewList["商品名称", Row].Value.ToString();
        if (MerchandiseName.Trim().ToUpper() == MName.Trim().ToUpper()) {
          if(dataGridViewList["账面数量", Row]==null){
          }else{
            isNull = true;
          }
          break;
        }
      }
      return isNull;
    }

    private bool Count(ref string ErrorMessage) {
      bool Succeed=false;
      // The grid lookup uses the text in the box, which Decode has already rewritten to the item's
      // shown name.
      string MerchandiseName = textBoxMerchandiseCode2.Text.Trim();
      //判断是否已经盘点过

      bool ContinueCount = true;
      // An item already posted is not counted again. The method still returns true so the caller
      // shows no second error box.
      if (MerchandiseAccountted(operatingMerchandiseID, ref ErrorMessage)) {
        MessageBox.Show(this, "您已经盘点过该商品，目前系统暂不提供重新盘点的功能。", "已盘点商品", MessageBoxButtons.OK, MessageBoxIcon.Information);
        ContinueCount = false;
        Succeed = true;
      }

      if (ContinueCount) {
        string CountAmount = textBoxAmount.Text.Trim();
        // An invalid amount is reported to the caller through ErrorMessage, and PressEnter2 then
        // shows it.
        if (ClassData.IsValidNumber(CountAmount)) {
          decimal CAmount = GetAmountInDetail(MerchandiseName);
          // decimal.Parse runs only after IsValidNumber has accepted the text.
          decimal CheckAmount = decimal.Parse(CountAmount);
          // Count mode adds to what is already counted. Example: already 3, this scan 1, so 4 is
          // stored. The match is by displayed name, not by internal code.
          decimal CurrentAmount = CAmount + CheckAmount;
          ClassWaitMessage ClassWaitMessage1 = new ClassWaitMessage("正在更新数据，请稍候......");
          ClassWaitMessage1.Show();
          // UpdateDetailAmount chooses between insert and update and refreshes the grid row
          // itself.
          if (UpdateDetailAmount(operatingMerchandiseID, MerchandiseName, CurrentMerchandiseUnit, CurrentAmount, ref ErrorMessage)) {
            ClassWaitMessage1.Hide();
            Succeed = true;
          } else {
            ClassWaitMessage1.Hide();
            MessageBox.Show(this, ErrorMessage, "更新盘点表详细信息失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
          }
        } else {
          ErrorMessage = ErrorMessage + "数量必须是不大于14位的数字（不含正负号和小数点，小数点后最多支持6位）。\n";
        }
      }
      return Succeed;
    }

    /// <summary>
    /// 更新盘点表详细信息中相应商品的账面数量/盘点数量/盈亏数量/盘点状态
    /// </summary>
    /// <param name="merchandiseID">盘点的商品内码</param>
    /// <param name="merchandiseName">盘点的商品名称</param>
    /// <param name="Unit">计量单位</param>
    /// <param name="CurrentAmount">当前盘点数量</param>
    /// <param name="ErrorMessage">错误信息</param>
    /// <returns>如果成功则返回True</returns>
    public bool UpdateDetailAmount(string merchandiseID, string merchandiseName, string Unit, decimal CurrentAmount, ref string ErrorMessage) {
      bool Succeed = false;
      decimal Amount = 0;//账面数量
      decimal SellAmount = 0;
      decimal DiffAmount = 0;//盈亏数量
      // The warehouse is read from the combo box, which is locked once the sheet has started, so
      // it matches the saved header.
      string Warehouse = comboBoxWarehouse.Text.Trim();
      ClassCheckStorageDetail CheckStorageDetail = (ClassCheckStorageDetail)FormMain.CheckStorage.CheckStorageDetail[OperatingCheckStorageRow];
      // A new item gets its book amount from the stock balance and is inserted. For an item
      // already on the sheet, Update computes the difference itself and returns it through
      // DiffAmount, and the book amount is not refetched.
      if (CheckStorageDetail.MerchandiseExist(merchandiseID) == false) {
        // Amount receives this item's book balance for the warehouse.
        if (FormMain.MerchandiseStorage.GetMerchandiseStorageBalance(Warehouse, merchandiseID, ref Amount, ref SellAmount, ref ErrorMessage)) {
          // AddPOSSell may ask the till question on its first use, and it reduces Amount by
          // unposted local sales. If it fails, ErrorMessage already holds the reason and no detail
          // row is added.
          if (AddPOSSell(Warehouse, merchandiseID, ref Amount, ref ErrorMessage)) {
            // The book amount here already has unposted till sales removed. Example: book 10,
            // counted 8 gives -2, a shortage; counted 11 gives +1, a surplus.
            DiffAmount = CurrentAmount - Amount;
            if (CheckStorageDetail.Add(merchandiseID, merchandiseName, Unit, Amount, CurrentAmount, DiffAmount, ref ErrorMessage)) {
              // The new row is copied into DSUnAccount from a fresh load of the store, so the grid
              // shows the values that were saved.
              AddDS(merchandiseID);
              // notSetCurrentRow is true only while a grid cell edit is being saved, so the
              // current cell is not moved in the middle of that edit.
              if (this.notSetCurrentRow == false) {
                SelectRow(merchandiseID);
              }
              Succeed = true;
            } else {
              ErrorMessage = ErrorMessage + "错误代码：0603281830。新增盘点表详细信息失败。\n";
            }
          }
        } else {
          ErrorMessage = ErrorMessage + "错误代码：0603291650。获得当前账面数量失败。\n";
        }
      } else {
        if (CheckStorageDetail.Update(merchandiseID, merchandiseName, CurrentAmount, ref DiffAmount, ref ErrorMessage)) {
          // UpdateDS changes the in-memory row instead of reloading it, and marks the item as
          // counted.
          UpdateDS(merchandiseID, CurrentAmount, DiffAmount);
          if (this.notSetCurrentRow == false) {
            SelectRow(merchandiseID);
          }
          Succeed = true;
        } else {
          ErrorMessage = ErrorMessage + "错误代码：0604051735。更新盘点表详细信息失败。\n";
        }
      }
      return Succeed;
    }

    private void SelectRow(string merchandiseID) {
      //寻找当前行
      for (int Row = 0; Row < dataGridViewList.Rows.Count; Row++) {
        // Rows are matched on the hidden 商品内码 column, ignoring case and surrounding spaces. An ID
        // not in the grid leaves the current cell where it was.
        string rowID = dataGridViewList["商品内码", Row].Value.ToString();
        if (merchandiseID.Trim().ToUpper() == rowID.Trim().ToUpper()) {
          // Setting CurrentCell fires dataGridViewList_CurrentCellChanged, which copies the row's
          // name into both code boxes and resets the lookup state.
          dataGridViewList.CurrentCell = dataGridViewList[0, Row];
          break;
        }
      }
    }

    private void SelectAccounttedRow(string merchandiseID) {
      //寻找当前行
      for (int Row = 0; Row < dataGridViewAccountted.Rows.Count; Row++) {
        // The posted grid's key column is named 商品内码2, so the lookup uses that name rather than
        // 商品内码.
        string rowID = dataGridViewAccountted["商品内码2", Row].Value.ToString();
        if (merchandiseID.Trim().ToUpper() == rowID.Trim().ToUpper()) {
          dataGridViewAccountted.CurrentCell = dataGridViewAccountted[0, Row];
          break;
        }
      }
    }

    /// <summary>
    /// Copies one detail row for this item into the unposted grid's table. If the reload fails, an
    /// error box is shown; if the item is missing, nothing is added.
    /// </summary>
    private void AddDS(string merchandiseID) {
      string ErrorMessage="";
      string RowFilter = "商品内码='" + merchandiseID + "'";
      //必须现从数据库中重新载入数据才能保证ClassCheckStorageDetail类中的数据集是最新的
      ClassCheckStorageDetail CheckStorageDetail = (ClassCheckStorageDetail)FormMain.CheckStorage.CheckStorageDetail[OperatingCheckStorageRow];
      if (CheckStorageDetail.Load(ref ErrorMessage)) {
        // Select returns the detail rows for this item, and only the first one is copied.
        DataRow[] Rows = CheckStorageDetail.CheckStorageDetailListDS.Tables[0].Select(RowFilter);
        if (Rows.Length > 0) {
          DataRow newRow = this.DSUnAccount.Tables[0].NewRow();
          // Fields are copied one by one into a row of DSUnAccount's own table. 盈亏单编号 and 单内序号 are
          // not copied and keep the new row's defaults.
          newRow["用户编号"] = Rows[0]["用户编号"];
          newRow["盘点表编号"] = Rows[0]["盘点表编号"];
          newRow["商品内码"] = Rows[0]["商品内码"];
          newRow["商品名称"] = Rows[0]["商品名称"];
          newRow["计量单位"] = Rows[0]["计量单位"];
          newRow["账面数量"] = Rows[0]["账面数量"];
          newRow["盘点数量"] = Rows[0]["盘点数量"];
          newRow["盈亏数量"] = Rows[0]["盈亏数量"];
          newRow["盘点状态"] = Rows[0]["盘点状态"];
          newRow["记账状态"] = Rows[0]["记账状态"];
          // Adding the row to the bound table makes it appear in the grid.
          this.DSUnAccount.Tables[0].Rows.Add(newRow);
        }
      } else {
        MessageBox.Show(this, ErrorMessage, "装载盘点表详细信息失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
      }
    }

    /// <summary>
    /// Changes only the in-memory unposted table. The stored detail row is expected to already hold
    /// these values.
    /// </summary>
    public void UpdateDS(string merchandiseID, decimal Amount, decimal DiffAmount) {
      for (int rowNumber = 0; rowNumber < this.DSUnAccount.Tables[0].Rows.Count; rowNumber++) {
        // The first row with this ID is changed and the loop stops; an unknown ID changes nothing.
        if(this.DSUnAccount.Tables[0].Rows[rowNumber]["商品内码"].ToString().Trim().ToUpper()==merchandiseID.Trim().ToUpper()){
          this.DSUnAccount.Tables[0].Rows[rowNumber]["盘点数量"] = Amount;
          this.DSUnAccount.Tables[0].Rows[rowNumber]["盈亏数量"] = DiffAmount;
          // Any call marks the item as counted, including one with an amount of 0.
          this.DSUnAccount.Tables[0].Rows[rowNumber]["盘点状态"] = "是";
          break;
        }
      }
    }

    private void buttonFillAllMerchandise_Click(object sender, System.EventArgs e) {
      string ErrorMessage = "";
      //装入先前的盘点商品列表
      if (FormMain.MerchandiseInfo.MerchandiseListLoad("是", ref ErrorMessage)) {
        // The item list must be loaded first, because FillAllMerchandise reads names, units and
        // categories from it.
        if (FillAllMerchandise(ref ErrorMessage)) {
          textBoxMerchandiseCode2.SelectAll();
          textBoxMerchandiseCode2.Focus();
        } else {
          MessageBox.Show(this, ErrorMessage, "填充商品信息失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
      } else {
        MessageBox.Show(this, ErrorMessage, "装载商品基本信息失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
      }
    }
    
    /// <summary>
    /// Posted rows cannot be deleted here; only rows in the unposted grid are offered.
    /// </summary>
    private void buttonDeleteDetail_Click(object sender, System.EventArgs e) {
      // With FullRowSelect, clicking a cell selects the whole row, so SelectedRows reflects what
      // the user has marked.
      if (dataGridViewList.SelectedRows.Count>0) {
        //先记住刚才操作的行号(因为删除行后可能发生行号自动调整以充满删除后的空行，因此记住行号后不能再直接引用该行号存取以前的行)
        System.Drawing.Point p = dataGridViewList.CurrentCellAddress;
        int SelectedIndex = p.Y;
        //提请用户确认
        string CheckStorageID = textBoxCheckStorageID.Text.Trim();
        string merchandiseID = "";
        string merchandiseName = "";
        DialogResult result;
        // With one selected row, the prompt names the item found at the current cell's row.
        if (dataGridViewList.SelectedRows.Count == 1) {
          merchandiseName = dataGridViewList["商品名称", SelectedIndex].Value as string;
          result = MessageBox.Show(this, "您是否想要删除“" + merchandiseName + "”的盘点记录？", "请确认", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
        } else {
          result = MessageBox.Show(this, "您是否想要删除选中的 " + dataGridViewList.SelectedRows.Count.ToString() + " 条盘点记录？", "请确认", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
        }
        if (result == DialogResult.Yes) {
          // The IDs are collected first because each deletion shifts the grid's row indexes.
          // Deleting stops at the first failure, and rows deleted before it stay deleted.
          ArrayList merchandiseIDs = new ArrayList();
          for (int rowNumber = 0; rowNumber < dataGridViewList.RowCount; rowNumber++) {
            if (dataGridViewList.Rows[rowNumber].Selected) {
              merchandiseID = dataGridViewList["商品内码", rowNumber].Value.ToString();
              merchandiseIDs.Add(merchandiseID);
            }
          }
          for (int i = 0; i < merchandiseIDs.Count; i++) {
            merchandiseID = merchandiseIDs[i].ToString();
            string ErrorMessage = "";
            // The stored row is deleted first, and the grid row is removed only after that
            // succeeds.
            if (DeleteDetail(CheckStorageID, merchandiseID, ref ErrorMessage)) {
              DeleteDS(merchandiseID);
            } else {
              MessageBox.Show(this, ErrorMessage, "删除商品盘点信息失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
              break;
            }
          }
          //如果当前单元是最后一行则选中最后一行否则选中当前行的下一行
          if (SelectedIndex >= dataGridViewList.Rows.Count) {
            if (dataGridViewList.Rows.Count > 0) {
              dataGridViewList.CurrentCell = dataGridViewList[dataGridViewList.CurrentCellAddress.X, dataGridViewList.Rows.Count - 1];
            }
          } else {
            // Otherwise the row now at the old index, which was the row after the deleted one,
            // becomes current.
            dataGridViewList.CurrentCell = dataGridViewList[dataGridViewList.CurrentCellAddress.X, SelectedIndex];
          }
          textBoxMerchandiseCode2.SelectAll();
          textBoxMerchandiseCode2.Focus();
        }
      } else {
        MessageBox.Show(this, "请先选择需要删除的商品。", "选择商品无效", MessageBoxButtons.OK, MessageBoxIcon.Information);
      }
    }

    private bool DeleteDetail(string CheckStorageID, string merchandiseID, ref string ErrorMessage) {
      bool Succeed = false;
      ClassCheckStorageDetail CheckStorageDetail = (ClassCheckStorageDetail)FormMain.CheckStorage.CheckStorageDetail[OperatingCheckStorageRow];
      // Only the stored row is deleted here; the caller removes the in-memory row.
      if (CheckStorageDetail.Delete(merchandiseID, ref ErrorMessage)) {
        Succeed = true;
      }
      return Succeed;
    }

    /// <summary>
    /// Removes the row from the bound table and then re-marks the current row as selected, so the
    /// next Delete has a selection to act on.
    /// </summary>
    private void DeleteDS(string merchandiseID) {
      for (int rowNumber = 0; rowNumber < this.DSUnAccount.Tables[0].Rows.Count; rowNumber++) {
        string rowID = this.DSUnAccount.Tables[0].Rows[rowNumber]["商品内码"].ToString();
        if (merchandiseID.Trim().ToUpper() == rowID.Trim().ToUpper()) {
          this.DSUnAccount.Tables[0].Rows.RemoveAt(rowNumber);
          break;
        }
      }
      int temp1 = dataGridViewList.CurrentCellAddress.Y;
      if (temp1 >= 0) {
        dataGridViewList.Rows[temp1].Selected = true;
      }
    }

    private bool FillAllMerchandise(ref string ErrorMessage) {
      bool succeed = true;
      // Balances are read for the warehouse shown in the header combo box.
      string Warehouse = comboBoxWarehouse.Text.Trim();

      //填充盘点表详细信息
      ClassCheckStorageDetail CheckStorageDetail = (ClassCheckStorageDetail)FormMain.CheckStorage.CheckStorageDetail[OperatingCheckStorageRow];

      //选择商品
      FormChooseMerchandiseInTree FormChooseMerchandiseInTree1 = new FormChooseMerchandiseInTree(true, true, true);
      // The chooser opens with three true flags. Its result comes back through
      // FormMain.ChoosedMerchandiseID, ChoosedCatagoryID and ChoosedRoot.
      FormChooseMerchandiseInTree1.ShowDialog(this);
      this.Refresh();
      ClassWaitMessage ClassWaitMessage1 = new ClassWaitMessage("正在生成数据，请稍候......");
      ClassWaitMessage1.Show();

      ArrayList merchandiseIDs = new ArrayList();
      ArrayList merchandiseUnits = new ArrayList();
      // A single item takes priority over a category, and a category over the root. If none of
      // them is set, the list stays empty and nothing is added.
      if (FormMain.ChoosedMerchandiseID != "") {
        merchandiseIDs.Add(FormMain.ChoosedMerchandiseID);
        // The unit is "" when the item is not in the loaded item list.
        string MerchandiseUnit=GetMerchandiseUnit(FormMain.ChoosedMerchandiseID);
        merchandiseUnits.Add(MerchandiseUnit);
      } else if (FormMain.ChoosedCatagoryID != "") {
        // The chosen category value is matched against each item's 商品类别 field.
        AddMerchandiseCategory(FormMain.ChoosedCatagoryID, ref merchandiseIDs, ref merchandiseUnits);
      } else if (FormMain.ChoosedRoot) {
        AddAllMerchandise(ref merchandiseIDs, ref merchandiseUnits);
      }
      
      //保证库存余额数据集是最新的
      FormMain.MerchandiseStorage.MerchandiseStorageListLoaded = false;

      for (int i = 0; i < merchandiseIDs.Count; i++) {
        string merchandiseID = merchandiseIDs[i].ToString();
        string MerchandiseName = FormMain.MerchandiseInfo.GetMerchandiseShowName(merchandiseID);
        // The unit list runs in step with the ID list, index for index.
        CurrentMerchandiseUnit = merchandiseUnits[i].ToString();

        decimal Amount = 0;
        decimal SellAmount = 0;
        // An item's balance and till sales are read before the on-sheet check, so items already on
        // the sheet are also read before they are skipped.
        if (FormMain.MerchandiseStorage.GetMerchandiseStorageBalance(Warehouse, merchandiseID, ref Amount, ref SellAmount, ref ErrorMessage)) {
          if (AddPOSSell(Warehouse, merchandiseID, ref Amount, ref ErrorMessage)) {
            // A failure inside AddPOSSell stops the loop and is reported to the caller.
            if (CheckStorageDetail.MerchandiseInDetailList(merchandiseID) == false) {
              // Filled items start with count 0 and difference equal to minus the book amount.
              // Example: book 5 gives -5 until counted. Both states are "否", so the item is
              // neither counted nor posted. Items already on the sheet are skipped.
              if (CheckStorageDetail.Add(merchandiseID, MerchandiseName, CurrentMerchandiseUnit, Amount, 0, -Amount, "否", "否", ref ErrorMessage)) {
                // SelectRow moves the grid to each added item, which in turn rewrites the code
                // boxes.
                AddDS(merchandiseID);
                SelectRow(merchandiseID);
              } else {
                ErrorMessage = ErrorMessage + "错误代码：0603292300。新增盘点表详细信息失败。\n";
                // Items added earlier in the loop stay on the sheet after a failed add.
                succeed = false;
                break;
              }
            }
          } else {
            succeed = false;
            break;
          }
        } else {
          ErrorMessage = ErrorMessage + "错误代码：0603292301。获得当前账面数量失败。\n";
          succeed = false;
          break;
        }
      }

      ClassWaitMessage1.Hide();
      return succeed;
    }

    private void buttonFillAccountAmount_Click(object sender, System.EventArgs e) {
      // An empty unposted grid has nothing to refresh, so the user gets a message instead.
      if (dataGridViewList.Rows.Count > 0) {
        string ErrorMessage = "";
        ClassWaitMessage ClassWaitMessage1 = new ClassWaitMessage("正在生成数据，请稍候......");
        ClassWaitMessage1.Show();
        if (FillAccountAmount(ref ErrorMessage)) {
          ClassWaitMessage1.Hide();
        } else {
          ClassWaitMessage1.Hide();
          MessageBox.Show(this, ErrorMessage, "填充账面数量失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
      } else {
        MessageBox.Show(this, "正在盘点商品列表中没有任何商品，请先选择或导入盘点商品。", "操作无效", MessageBoxButtons.OK, MessageBoxIcon.Information);
      }
    }

    /// <summary>
    /// Refetches each listed item's book amount, minus unposted till sales. Only items whose book
    /// amount changed are deleted and re-added. The entered count is kept and the difference is
    /// recomputed against the new book amount. Example: counted 8, book now 9 gives -1. It stops at
    /// the first failure, and items handled before that keep their new values.
    /// </summary>
    private bool FillAccountAmount(ref string ErrorMessage) {
      bool Succeed = true;
      // Clearing the loaded flag makes the balance reads below fetch current data instead of
      // reusing the list already held.
      FormMain.MerchandiseStorage.MerchandiseStorageListLoaded = false;
      string Warehouse = comboBoxWarehouse.Text.Trim();

      //填充盘点表详细信息
      ClassCheckStorageDetail CheckStorageDetail = (ClassCheckStorageDetail)FormMain.CheckStorage.CheckStorageDetail[OperatingCheckStorageRow];
      for (int i = 0; i < dataGridViewList.Rows.Count; i++) {
        // The ID, unit, count and old book amount are all read from the grid row before anything
        // in that row changes.
        string merchandiseID = dataGridViewList["商品内码", i].Value as string;
        // This overwrites the window-wide CurrentMerchandiseUnit as a side effect;
        // FillAllMerchandise does the same.
        CurrentMerchandiseUnit = dataGridViewList["计量单位", i].Value as string;
        // Counts and book amounts are parsed from the cells' text form.
        decimal CAmount = decimal.Parse(dataGridViewList["盘点数量", i].Value.ToString());
        decimal Amount = decimal.Parse(dataGridViewList["账面数量", i].Value.ToString());
        // 取盘点表详细信息数量
        decimal NewAmountBalance = 0;
        //--为了加快速度只取余额
        decimal SellAmount = new decimal(0);
        if (FormMain.MerchandiseStorage.GetMerchandiseStorageBalance(Warehouse, merchandiseID, ref NewAmountBalance,ref SellAmount,ref ErrorMessage)) {
          if (AddPOSSell(Warehouse, merchandiseID, ref NewAmountBalance, ref ErrorMessage)) {
            //如果账面数量发生了变化则需要更改
            if (Amount != NewAmountBalance) {
              decimal DiffAmount = CAmount - NewAmountBalance;
              //先删除以前的(为了避免以前已经结账过的造成影响)
              if (CheckStorageDetail.Delete(merchandiseID, ref ErrorMessage)) {
                DeleteDS(merchandiseID);
                //再添加报表
                string MerchandiseName = FormMain.MerchandiseInfo.GetMerchandiseShowName(merchandiseID);
                // The Add call without state arguments is used here, as in UpdateDetailAmount,
                // rather than the form with "否","否" that FillAllMerchandise uses.
                if (CheckStorageDetail.Add(merchandiseID, MerchandiseName, CurrentMerchandiseUnit, NewAmountBalance, CAmount, DiffAmount, ref ErrorMessage)) {
                  AddDS(merchandiseID);
                  SelectRow(merchandiseID);
                } else {
                  ErrorMessage = ErrorMessage + "错误代码：0603292300。更新盘点表详细信息失败。\n";
                  Succeed = false;
                  break;
                }
              } else {
                ErrorMessage = ErrorMessage + "错误代码：0603292320。清除盘点表过期详细信息失败。\n";
                Succeed = false;
                break;
              }
            }
          } else {
            Succeed = false;
            break;
          }
        } else {
          ErrorMessage = ErrorMessage + "错误代码：0603292301。获得当前账面数量失败。\n";
          Succeed = false;
          break;
        }
      }
      return Succeed;
    }

    private void buttonAccount_Click(object sender, System.EventArgs e) {
      string PALID = "";
      string ErrorMessage = "";
      // Posting runs only when the unposted grid has rows. PALID receives whatever slip number the
      // slip window leaves behind.
      if (dataGridViewList.Rows.Count > 0) {
        if (!CheckStorageAccountting(ref PALID, ref ErrorMessage)) {
          MessageBox.Show(this, ErrorMessage, "调账失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
      } else {
        MessageBox.Show(this, "没有需要调账的商品。", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Information);
      }
    }

    private void dataGridViewList_CellClick(object sender, DataGridViewCellEventArgs e) {
    }

    /// <summary>
    /// Only counted rows (盘点状态 "是") take part. Rows with zero difference need no surplus/shortage
    /// slip and are just marked posted. The others go through the slip dialog. If marking the zero
    /// rows fails, the slip step is skipped.
    /// </summary>
    private bool CheckStorageAccountting(ref string PALID, ref string ErrorMessage) {
      bool Succeed = true;
      ArrayList merchandiseIDs = new ArrayList();
      ArrayList merchandiseNames = new ArrayList();
      ArrayList merchandiseIDs1 = new ArrayList();
      ArrayList merchandiseNames1 = new ArrayList();
      
      //填充盘点结果并更新盘点信息
      //-----识别并规划需要立即记账的商品
      for(int RowNumber=0;RowNumber<DSUnAccount.Tables[0].Rows.Count;RowNumber++) {
        string CheckState = DSUnAccount.Tables[0].Rows[RowNumber]["盘点状态"].ToString();
        if (CheckState == "是") {
          string merchandiseID = DSUnAccount.Tables[0].Rows[RowNumber]["商品内码"].ToString();
          string MerchandiseName = DSUnAccount.Tables[0].Rows[RowNumber]["商品名称"].ToString();
          // The difference is parsed from its text form, so it must be a number string here; it is
          // 0 for an exact match.
          decimal DiffAmount = decimal.Parse(DSUnAccount.Tables[0].Rows[RowNumber]["盈亏数量"].ToString());
          // Example: book 10 and counted 10 give 0, so the item is only marked as posted. Counted
          // 9 gives -1, and the item goes to the slip list.
          if (DiffAmount == 0) {
            merchandiseIDs1.Add(merchandiseID);
            merchandiseNames1.Add(MerchandiseName);
          } else {
            merchandiseIDs.Add(merchandiseID);
            merchandiseNames.Add(MerchandiseName);
          }
        }
      }
      if (merchandiseIDs1.Count > 0) {
        if (UpdateDetailAccounttingStates(merchandiseIDs1, "是", ref ErrorMessage)) {
          // Rows move from the unposted table to the posted one only after their stored state has
          // been set.
          MerchandiseMoveToAccounttedList(merchandiseIDs1);
        } else {
          MessageBox.Show(this, ErrorMessage, "更新盘点商品记账状态失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
          Succeed = false;
        }
      }
      if (merchandiseIDs.Count > 0) {
        if (Succeed) {
          // The slip window receives the IDs and names of all non-zero rows in a single call.
          if (MerchandiseCheckStorageAccountting(merchandiseIDs, merchandiseNames, ref PALID, ref ErrorMessage)) {
            // An empty PALID means no slip was saved, so those rows stay unposted and the method
            // reports a failure.
            if (PALID != "") {
              MerchandiseMoveToAccounttedList(merchandiseIDs);
            } else {
              ErrorMessage = ErrorMessage + "未保存盈亏单，相关商品尚未调账。\n";
              Succeed = false;
            }
          } else {
            MessageBox.Show(this, ErrorMessage, "自动生成盈亏单失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
            Succeed = false;
          }
        }
      }
      return Succeed;
    }

    private void dataGridViewList_Resize(object sender, System.EventArgs e) {
      // Column widths are recomputed only when the window is not minimized.
      if (this.WindowState != FormWindowState.Minimized) {
        Layoutting = true;
        ClassInterface.ResizeDataGridView(ref dataGridViewList);
        Layoutting = false;
      }
    }

    private void dataGridViewAccountted_Resize(object sender, System.EventArgs e) {
      if (this.WindowState != FormWindowState.Minimized) {
        Layoutting = true;
        ClassInterface.ResizeDataGridView(ref dataGridViewAccountted);
        Layoutting = false;
      }
    }

    private void dataGridViewList_ColumnWidthChanged(object sender, System.Windows.Forms.DataGridViewColumnEventArgs e) {
      // Only user-made width changes are handled; changes caused by the resize itself are ignored.
      if (!Layoutting) {
        Layoutting = true;
        ClassInterface.ResizeDataGridView(ref dataGridViewList);
        Layoutting = false;
      }
    }

    private void dataGridViewAccountted_ColumnWidthChanged(object sender, System.Windows.Forms.DataGridViewColumnEventArgs e) {
      if (!Layoutting) {
        Layoutting = true;
        ClassInterface.ResizeDataGridView(ref dataGridViewAccountted);
        Layoutting = false;
      }
    }

    /// <summary>
    /// Both radios raise CheckedChanged on a switch. The sheet-started check, which uses the fill
    /// button's Enabled state, keeps this from running before counting begins.
    /// </summary>
    private void radioButtonInput_CheckedChanged(object sender, System.EventArgs e) {
      if (buttonFillAllMerchandise.Enabled) {
        SetCheckMode();
        textBoxMerchandiseCode1.Focus();
      }
    }

    private void radioButtonCount_CheckedChanged(object sender, System.EventArgs e) {
      if (buttonFillAllMerchandise.Enabled) {
        SetCheckMode();
        textBoxMerchandiseCode2.Focus();
      }
    }

    /// <summary>
    /// Only one mode's entry controls are shown and enabled at a time; input mode when
    /// radioButtonInput is checked, count mode otherwise.
    /// </summary>
    private void SetCheckMode() {
      // The two modes' controls overlap on the tab page: buttonCount and buttonInputAmountInList
      // sit at the same position, as do textBoxAmount and textBoxMerchandiseCode1. The other
      // mode's set therefore has to be hidden, not only disabled.
      bool To1 = radioButtonInput.Checked;

      labelMerchandise1.Visible = To1;
      textBoxMerchandiseCode1.Visible = To1;
      textBoxMerchandiseCode1.Enabled = To1;
      buttonSelectMerchandise1.Visible = To1;
      buttonSelectMerchandise1.Enabled = To1;
      buttonInputAmount.Visible = To1;
      buttonInputAmount.Enabled = To1;
      buttonInputAmountInList.Visible = To1;
      buttonInputAmountInList.Enabled = To1;

      labelMerchandise2.Visible = !To1;
      textBoxMerchandiseCode2.Visible = !To1;
      textBoxMerchandiseCode2.Enabled = !To1;
      buttonSelectMerchandise2.Visible = !To1;
      buttonSelectMerchandise2.Enabled = !To1;
      labelAmount.Visible = !To1;
      buttonCount.Visible = !To1;
      buttonCount.Enabled = !To1;
      textBoxAmount.Visible = !To1;
      textBoxAmount.Enabled = !To1;
    }

    private void textBoxMerchandiseCode1_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e) {
      if (e.KeyCode == Keys.Return) {
        e.Handled = true;
        PressEnter1();
      } else if (e.KeyCode == Keys.Up) {
        CurrentRowUp();
        e.Handled = true;
      } else if (e.KeyCode == Keys.Down) {
        CurrentRowDown();
        e.Handled = true;
      }
    }

    /// <summary>
    /// Input mode. The item is looked up if needed, posted items are refused, and the amount dialog
    /// opens with the quantity counted so far.
    /// </summary>
    private void PressEnter1() {
      string ErrorMessage="";
      string MerchandiseName = textBoxMerchandiseCode1.Text.Trim();
      ClassData.CheckStringLength(MerchandiseName, 200, "商品名称或编码", ref ErrorMessage);
      if (ErrorMessage==""){
        if (MerchandiseName!=""){
          if(this.merchandiseNameState!="有效"){
            // Unlike count mode, the return value of Decode is not used; the state Decode leaves
            // behind decides what happens next.
            Decode(ref textBoxMerchandiseCode1);
          }
          //记录库存余额账面数量
          if(this.merchandiseNameState == "有效"){
            bool ContinueRecord=true;
            // The text is read again because Decode may have replaced what was typed with the
            // item's shown name.
            MerchandiseName = textBoxMerchandiseCode1.Text.Trim();
            //判断是否已经盘点过
            if (MerchandiseAccountted(operatingMerchandiseID, ref ErrorMessage)) {
              MessageBox.Show(this, "您已经盘点过该商品，目前系统暂不提供重新盘点的功能。", "已盘点商品", MessageBoxButtons.OK, MessageBoxIcon.Information);
              ContinueRecord = false;
            }
            if (ContinueRecord) {
              //获得已经盘点的数量
              decimal CAmount = GetAmountInDetail(MerchandiseName);
              //显示数量
              FormInputCheckStorageAmount FormInputCheckStorageAmount1 = new FormInputCheckStorageAmount(this, operatingMerchandiseID, MerchandiseName, CurrentMerchandiseUnit, CAmount, this.AccountAtOnceState);
              // The dialog gets a reference to this window, so it can reach the public methods
              // here. It opens with the quantity counted so far.
              FormInputCheckStorageAmount1.ShowDialog(this);
              //当更新了列表详细信息后，重新检索一下该商品已经盘点的数量并放入盘点结果列表中
              if (MerchandiseAccountted(operatingMerchandiseID, ref ErrorMessage)) {
                // If the dialog left the item posted, its row moves to the posted grid and is
                // selected there.
                MerchandiseMoveToAccounttedList(operatingMerchandiseID);
                SelectAccounttedRow(operatingMerchandiseID);
              } else {
                // ErrorMessage is empty when the item is simply not posted, so a message appears
                // only when the load failed.
                if (ErrorMessage != "") {
                  MessageBox.Show(this, ErrorMessage, "检查记账状态失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
                  textBoxMerchandiseCode1.SelectAll();
                  textBoxMerchandiseCode1.Focus();
                }
              }
            }
          }
          textBoxMerchandiseCode1.SelectAll();
          textBoxMerchandiseCode1.Focus();
        }else{
          MessageBox.Show(this, "“商品名称”不能为空，请输入商品名称或编码。", "商品名称或编码无效", MessageBoxButtons.OK, MessageBoxIcon.Information);
          textBoxMerchandiseCode1.SelectAll();
          textBoxMerchandiseCode1.Focus();
        }
      } else {
        MessageBox.Show(this, ErrorMessage, "商品名称或编码无效", MessageBoxButtons.OK, MessageBoxIcon.Information);
        textBoxMerchandiseCode1.SelectAll();
        textBoxMerchandiseCode1.Focus();
      }
    }

    /// <summary>
    /// Reloads the detail list and returns true only when the first row for this item has 记账状态 "是".
    /// It returns false both when the item is not on the sheet and when the load fails; only
    /// ErrorMessage tells these two apart.
    /// </summary>
    private bool MerchandiseAccountted(string merchandiseID, ref string ErrorMessage) {
      bool UnAccountted = false;
      ClassCheckStorageDetail CheckStorageDetail = (ClassCheckStorageDetail)FormMain.CheckStorage.CheckStorageDetail[OperatingCheckStorageRow];
      if (CheckStorageDetail.Load(ref ErrorMessage)) {
        for (int rowNumber = 0; rowNumber < CheckStorageDetail.CheckStorageDetailListDS.Tables[0].Rows.Count; rowNumber++) {
          if (CheckStorageDetail.CheckStorageDetailListDS.Tables[0].Rows[rowNumber]["商品内码"].ToString().Trim().ToUpper() == merchandiseID.Trim().ToUpper()) {
            string AccountState = CheckStorageDetail.CheckStorageDetailListDS.Tables[0].Rows[rowNumber]["记账状态"].ToString();
            if (AccountState == "是") {
              UnAccountted = true;
            }
            break;
          }
        }
      }
      return UnAccountted;
    }

    /// <summary>
    /// Moves the row from the unposted table to the posted one. Its 记账状态 is copied from memory as
    /// it stands, not reread. An unknown ID leaves both tables unchanged.
    /// </summary>
    private void MerchandiseMoveToAccounttedList(string MerchandiseID) {
      bool finded = false;
      int RowNumber=-1;
      for (int i = 0; i < DSUnAccount.Tables[0].Rows.Count; i++) {
        string rowID = DSUnAccount.Tables[0].Rows[i]["商品内码"].ToString();
        if (MerchandiseID.Trim().ToUpper() == rowID.Trim().ToUpper()) {
          finded = true;
          RowNumber = i;
          break;
        }
      }
      if (finded) {
        // 盈亏单编号 and 单内序号 are carried over as well, unlike in AddDS, so a posted row keeps its slip
        // link in memory.
        DataRow newRow = this.DSAccountted.Tables[0].NewRow();
        newRow["商品内码"] = this.DSUnAccount.Tables[0].Rows[RowNumber]["商品内码"];
        newRow["商品名称"] = this.DSUnAccount.Tables[0].Rows[RowNumber]["商品名称"];
        newRow["计量单位"] = this.DSUnAccount.Tables[0].Rows[RowNumber]["计量单位"];
        newRow["账面数量"] = this.DSUnAccount.Tables[0].Rows[RowNumber]["账面数量"];
        newRow["盘点数量"] = this.DSUnAccount.Tables[0].Rows[RowNumber]["盘点数量"];
        newRow["盈亏数量"] = this.DSUnAccount.Tables[0].Rows[RowNumber]["盈亏数量"];
        newRow["盘点状态"] = this.DSUnAccount.Tables[0].Rows[RowNumber]["盘点状态"];
        newRow["记账状态"] = this.DSUnAccount.Tables[0].Rows[RowNumber]["记账状态"];
        newRow["盈亏单编号"] = this.DSUnAccount.Tables[0].Rows[RowNumber]["盈亏单编号"];
        newRow["单内序号"] = this.DSUnAccount.Tables[0].Rows[RowNumber]["单内序号"];
        DSAccountted.Tables[0].Rows.Add(newRow);
        // The source row is removed only after its copy has been added to the posted table.
        DSUnAccount.Tables[0].Rows.RemoveAt(RowNumber);
      }
    }

    /// <summary>
    /// Replaces ResultDS with a filtered copy of DS that keeps only rows whose 记账状态 equals State.
    /// Because the field now points to a new DataSet, the grids must be rebound afterwards, as
    /// RefreshCheckStorageDetail does.
    /// </summary>
    private void FillData(DataSet DS, ref DataSet ResultDS, string State) {
      // Copy takes both the schema and the rows of DS, so the result has the same columns as the
      // stored list.
      ResultDS = DS.Copy();
      int RowNumber = 0;
      while (RowNumber < ResultDS.Tables[0].Rows.Count) {
        // Example: with State "否" and rows marked 是, 否, 否, row 0 is removed and the two "否" rows
        // remain at indexes 0 and 1.
        if (ResultDS.Tables[0].Rows[RowNumber]["记账状态"].ToString() != State) {
          // The index is not advanced after RemoveAt because the next row has shifted into this
          // position.
          ResultDS.Tables[0].Rows.RemoveAt(RowNumber);
        } else {
          RowNumber = RowNumber + 1;
        }
      }
    }

    /// <summary>
    /// 选择盘点表中指定的商品，根据这些商品的盘点结果自动为这些商品生成盈亏单
    /// </summary>
    public bool MerchandiseCheckStorageAccountting(ArrayList MerchandiseIDs, ArrayList MerchandiseNames, ref string PALID, ref string ErrorMessage) {
      // Opens the slip window for the given items and then reloads the detail list. The return
      // value reflects only that reload. PALID is whatever the slip window left in
      // FormMain.ChoosedPALID, and it stays "" if nothing was set there.
      bool Succeed = false;
      //打开一个新的窗口显示结果并保存
      FormMain.ChoosedPALID = "";
      // The sheet ID comes from the header box, trimmed.
      string CheckStorageID = textBoxCheckStorageID.Text.Trim();
      // FormPAL receives the sheet ID and two parallel lists, of IDs and of names, in the same
      // order.
      WindowsApplicationMain.PAL.FormPAL FormPAL1 = new WindowsApplicationMain.PAL.FormPAL(CheckStorageID, MerchandiseIDs, MerchandiseNames);
      FormPAL1.ShowDialog(this);
      PALID = FormMain.ChoosedPALID;
      //保存后加载详细信息使相关的应用程序集可以更换到最新的状态
      ClassCheckStorageDetail CheckStorageDetail = (ClassCheckStorageDetail)FormMain.CheckStorage.CheckStorageDetail[OperatingCheckStorageRow];
      // Clearing Loaded makes Load read the detail list again rather than reuse what it holds.
      CheckStorageDetail.Loaded = false;
      if (CheckStorageDetail.Load(ref ErrorMessage)) {
        Succeed = true;
      }
      return Succeed;
    }

    /// <summary>
    /// Public accessor for the trimmed ID in the header box. Before Start it can differ from
    /// CurrentCheckStorageID, which is still empty for a new sheet.
    /// </summary>
    public string GetCheckStorageID() {
      return textBoxCheckStorageID.Text.Trim();
    }

    private void buttonInputAmount_Click(object sender, EventArgs e) {
      // Does the same as pressing Enter in the input-mode box.
      PressEnter1();
    }

    private void dataGridViewList_CellDoubleClick(object sender, DataGridViewCellEventArgs e) {
      // Double-clicks on the header row, index -1, are ignored.
      if (e.RowIndex>=0 && dataGridViewList.CurrentCell != null) {
        // A double-click opens the amount dialog only in input mode with entry enabled; in count
        // mode it does nothing.
        if (radioButtonInput.Checked && buttonInputAmount.Enabled) {
          operatingMerchandiseID = dataGridViewList["商品内码", dataGridViewList.CurrentCellAddress.Y].Value as string;
          textBoxMerchandiseCode1.Text = FormMain.MerchandiseInfo.GetMerchandiseShowName(operatingMerchandiseID);
          // Same order as in Decode: the text is set first because TextChanged resets the state.
          // Only then is the state marked valid, so PressEnter1 skips a second lookup.
          merchandiseNameState = "有效";
          PressEnter1();
        }
      }
    }

    /// <summary>
    /// 如果有盈亏单则返回True
    /// </summary>
    public bool NeedPAL(string merchandiseID, ref string ErrorMessage) {
      // Reports whether the stored detail row for this item has a non-zero difference. Example:
      // 盈亏数量 -2 gives true, and 0 gives false.
      bool NeedPAL = false;
      bool IncludeDetail = false;
      ClassCheckStorageDetail CheckStorageDetail = (ClassCheckStorageDetail)FormMain.CheckStorage.CheckStorageDetail[OperatingCheckStorageRow];
      if (CheckStorageDetail.Load(ref ErrorMessage)) {
        for (int RowNumber = 0; RowNumber < CheckStorageDetail.CheckStorageDetailListDS.Tables[0].Rows.Count; RowNumber++) {
          string rowID = CheckStorageDetail.CheckStorageDetailListDS.Tables[0].Rows[RowNumber]["商品内码"].ToString();
          if (merchandiseID.Trim().ToUpper() == rowID.Trim().ToUpper()) {
            decimal DiffAmount = decimal.Parse(CheckStorageDetail.CheckStorageDetailListDS.Tables[0].Rows[RowNumber]["盈亏数量"].ToString());
            if (DiffAmount != 0) {
              NeedPAL = true;
            }
            IncludeDetail = true;
            break;
          }
        }
        // A missing item is reported through ErrorMessage, while the result is false, the same
        // result as a zero difference.
        if (!IncludeDetail) {
          ErrorMessage = ErrorMessage + "错误代码：0604051631。未发现指定盘点表详细信息失败。\n";
        }
      } else {
        ErrorMessage = ErrorMessage + "错误代码：0604051630。装载盘点表详细信息失败。\n";
      }
      return NeedPAL;
    }

    /// <summary>
    /// Writes one item's 记账状态 to the store and adds a line to ErrorMessage on failure. It does not
    /// touch the in-memory tables.
    /// </summary>
    public bool UpdateDetailAccounttingState(string merchandiseID, string State, ref string ErrorMessage) {
      bool Succeed = false;
      ClassCheckStorageDetail CheckStorageDetail = (ClassCheckStorageDetail)FormMain.CheckStorage.CheckStorageDetail[OperatingCheckStorageRow];
      if (CheckStorageDetail.UpdateDetailAccounttingState(merchandiseID, State, ref ErrorMessage)) {
        Succeed = true;
      } else {
        ErrorMessage = ErrorMessage + "错误代码：0604051650。更新盘点表详细信息记账状态失败。\n";
      }
      return Succeed;
    }

    private bool ClearPAL(string Warehouse, DateTime PALDate, string CheckStorageID, string merchandiseID, ref string ErrorMessage) {
      bool Succeed = false;
      //先找到相应商品所在的行
      int Row = -1;
      ClassCheckStorageDetail CheckStorageDetail = (ClassCheckStorageDetail)FormMain.CheckStorage.CheckStorageDetail[OperatingCheckStorageRow];
      for (int rowNumber = 0; rowNumber < CheckStorageDetail.CheckStorageDetailListDS.Tables[0].Rows.Count; rowNumber++) {
        string rowID = DSAccountted.Tables[0].Rows[rowNumber]["商品内码"].ToString();
        if (merchandiseID.Trim().ToUpper() == rowID.Trim().ToUpper()) {
          Row = rowNumber;
          break;
        }
      }
      if (Row >= 0) {
        //通过盘点表详细信息记录的盈亏单编号和单内序号将相对应的盈亏单详细信息标记为盘点关联被删除
        string temp = CheckStorageDetail.CheckStorageDetailListDS.Tables[0].Rows[Row]["盈亏单编号"].ToString();
        // A row with a slip number is cleared through that slip line. A row posted without a slip,
        // such as one with zero difference, only needs its posted state reset.
        if (temp != null && temp != "") {
          int SerialNumber = int.Parse(CheckStorageDetail.CheckStorageDetailListDS.Tables[0].Rows[Row]["单内序号"].ToString());
          // On success the in-memory row goes back to the unposted table.
          if (FormMain.PAL.ClearPALDetailFromCheckStorage(Warehouse, CheckStorageID, merchandiseID, temp, SerialNumber, PALDate, ref ErrorMessage)) {
            MerchandiseMoveToUnAccountList(merchandiseID);
            Succeed = true;
          } else {
            ErrorMessage = ErrorMessage + "错误代码：0604060800。清除盘点表详细信息账目失败。\n";
          }
        } else {
          if (UpdateDetailAccounttingState(merchandiseID, "否", ref ErrorMessage)) {
            MerchandiseMoveToUnAccountList(merchandiseID);
            Succeed = true;
          } else {
            ErrorMessage = ErrorMessage + "错误代码：0604060801。更新盘点表详细信息记账状态失败。\n";
          }
        }
      }
      return Succeed;
    }

    /// <summary>
    /// A row moved back to unposted has its slip number cleared to "" and its serial number reset
    /// to 0.
    /// </summary>
    private void MerchandiseMoveToUnAccountList(string merchandiseID) {
      bool finded = false;
      int RowNumber = -1;
      for (int i = 0; i < DSAccountted.Tables[0].Rows.Count; i++) {
        string rowID = DSAccountted.Tables[0].Rows[i]["商品内码"].ToString();
        if (merchandiseID.Trim().ToUpper() == rowID.Trim().ToUpper()) {
          finded = true;
          RowNumber = i;
          break;
        }
      }
      if (finded) {
        // The row is rebuilt field by field. Its 记账状态 is copied as it stands and not set to "否"
        // here.
        DataRow newRow = this.DSUnAccount.Tables[0].NewRow();
        newRow["商品内码"] = this.DSAccountted.Tables[0].Rows[RowNumber]["商品内码"];
        newRow["商品名称"] = this.DSAccountted.Tables[0].Rows[RowNumber]["商品名称"];
        newRow["计量单位"] = this.DSAccountted.Tables[0].Rows[RowNumber]["计量单位"];
        newRow["账面数量"] = this.DSAccountted.Tables[0].Rows[RowNumber]["账面数量"];
        newRow["盘点数量"] = this.DSAccountted.Tables[0].Rows[RowNumber]["盘点数量"];
        newRow["盈亏数量"] = this.DSAccountted.Tables[0].Rows[RowNumber]["盈亏数量"];
        newRow["盘点状态"] = this.DSAccountted.Tables[0].Rows[RowNumber]["盘点状态"];
        newRow["记账状态"] = this.DSAccountted.Tables[0].Rows[RowNumber]["记账状态"];
        newRow["盈亏单编号"] = "";
        newRow["单内序号"] = 0;
        DSUnAccount.Tables[0].Rows.Add(newRow);
        DSAccountted.Tables[0].Rows.RemoveAt(RowNumber);
      }
    }

    private bool UpdateDetailAccounttingStates(ArrayList merchandiseIDs, string State, ref string ErrorMessage) {
      bool Succeed = true;
      // The loop stops at the first failure. Items written before that keep the new state even
      // though the method returns false.
      for (int i = 0; i < merchandiseIDs.Count; i++) {
        string merchandiseID = merchandiseIDs[i].ToString();
        if (!UpdateDetailAccounttingState(merchandiseID, State, ref ErrorMessage)) {
          Succeed = false;
          break;
        }
      }
      return Succeed;
    }

    /// <summary>
    /// Moves each listed ID in order; IDs not found in DSUnAccount are skipped.
    /// </summary>
    private void MerchandiseMoveToAccounttedList(ArrayList MerchandiseIDs) {
      for (int i = 0; i < MerchandiseIDs.Count; i++) {
        string merchandiseID = MerchandiseIDs[i].ToString();
        MerchandiseMoveToAccounttedList(merchandiseID);
      }
    }

    private void buttonInputAmountInList_Click(object sender, EventArgs e) {
      if (dataGridViewList.RowCount > 0) {
        // The grid is made editable, but every column except 盘点数量 is locked again.
        dataGridViewList.ReadOnly = false;
        for (int i = 0; i < dataGridViewList.ColumnCount; i++) {
          dataGridViewList.Columns[i].ReadOnly = true;
        }
        dataGridViewList.Columns["盘点数量"].ReadOnly = false;
        // The current row is kept, and its count cell becomes the current cell, ready for typing.
        dataGridViewList.CurrentCell = dataGridViewList["盘点数量", dataGridViewList.CurrentCellAddress.Y];
        dataGridViewList.Focus();
      } else {
        MessageBox.Show(this, "请您先输入或导入需要盘点的商品。", "操作无效", MessageBoxButtons.OK, MessageBoxIcon.Information);
      }
    }

    /// <summary>
    /// A list edit replaces the stored count; it does not add to it. An empty cell is saved as 0.
    /// </summary>
    private void dataGridViewList_CellEndEdit(object sender, DataGridViewCellEventArgs e) {
      int rowNumber = e.RowIndex;
      if (rowNumber >= 0) {
        // The edited row's ID becomes operatingMerchandiseID, the same field the code-box paths
        // use.
        operatingMerchandiseID = dataGridViewList["商品内码", rowNumber].Value.ToString();
        string merchandiseName = dataGridViewList["商品名称", rowNumber].Value.ToString();
        string tempAmount = dataGridViewList["盘点数量", rowNumber].Value.ToString();
        decimal Amount = 0;
        if (tempAmount != "") {
          Amount = decimal.Parse(tempAmount);
        }
        // The unit is taken from the row, and UpdateDetailAmount uses it only when the item has to
        // be inserted.
        string Unit = dataGridViewList["计量单位", rowNumber].Value.ToString();
        string ErrorMessage = "";
        // Reset below whether the update succeeds or fails.
        this.notSetCurrentRow = true;
        if (UpdateDetailAmount(operatingMerchandiseID, merchandiseName, Unit, Amount, ref ErrorMessage)) {
          // The current cell is put back on the count column of the row now current, so the user
          // can keep typing down the list.
          dataGridViewList.CurrentCell = dataGridViewList["盘点数量", dataGridViewList.CurrentCellAddress.Y];
        } else {
          MessageBox.Show(this, ErrorMessage, "更新盘点数量失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
        this.notSetCurrentRow = false;
      }
    }

    /// <summary>
    /// With no counted but unposted items, the sheet is closed at once. Otherwise the user may post
    /// them first, or close anyway and discard those counts.
    /// </summary>
    private void buttonFinish_Click(object sender, EventArgs e) {
      string ErrorMessage = "";
      // The check reads only the in-memory unposted table.
      if (!ExistUnAccouttingMerchandise()) {
        if (FinishCheck(ref ErrorMessage)) {
          Close();
        } else {
          MessageBox.Show(this, ErrorMessage, "结束盘点表失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
      } else {
        if (MessageBox.Show(this, "您现在的盘点表中还有已经盘点但尚未记账的商品，您是否需要现在将它们记账？", "提示信息", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes) {
          string PALID = "";
          // The sheet is closed only if posting succeeds; a failed posting leaves the sheet open.
          if (CheckStorageAccountting(ref PALID, ref ErrorMessage)) {
            if (FinishCheck(ref ErrorMessage)) {
              Close();
            } else {
              MessageBox.Show(this, ErrorMessage, "结束盘点表失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
          } else {
            MessageBox.Show(this, ErrorMessage, "调账失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
          }
        } else {
          // This path calls FinishCheck without posting the counted rows.
          if (MessageBox.Show(this, "您还有部分已经盘点的商品尚未记账，如果您现在选择结束盘点，这些商品的盘点结果将被作废。\n\n您是否想要结束盘点？", "请确认", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes) {
            if (FinishCheck(ref ErrorMessage)) {
              Close();
            } else {
              MessageBox.Show(this, ErrorMessage, "结束盘点表失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
          }
        }  
      }
    }

    /// <summary>
    /// The closed state is saved first; the parent's row and colour are updated only after the save
    /// succeeds.
    /// </summary>
    private bool FinishCheck(ref string ErrorMessage) {
      bool Succeed = false;
      // The closed flag "是" is written for CurrentCheckStorageID, not for the ID in the box.
      if (FormMain.CheckStorage.UpdateCheckStorageAccountState(this.CurrentCheckStorageID, "是", ref ErrorMessage)) {
        ParentWindow.UpdateCheckStorageAccountState(this.CurrentCheckStorageID, "是");
        ParentWindow.SetAccounttedColor(this.CurrentCheckStorageID);
        Succeed = true;
      }
      return Succeed;
    }

    /// <summary>
    /// True when any row has been counted but not yet posted.
    /// </summary>
    private bool ExistUnAccouttingMerchandise() {
      bool AccouttingMerchandise = false;
      // A DataSet with no tables, before any sheet is loaded, gives false. Example: a row with
      // 盘点状态 "是" and 记账状态 "否" makes the result true, while filled but uncounted rows marked
      // "否","否" do not.
      if (this.DSUnAccount.Tables.Count > 0) {
        for (int Row = 0; Row < this.DSUnAccount.Tables[0].Rows.Count; Row++) {
          if (DSUnAccount.Tables[0].Rows[Row]["盘点状态"].ToString() == "是" &&
              DSUnAccount.Tables[0].Rows[Row]["记账状态"].ToString() == "否") {
            AccouttingMerchandise = true;
            break;
          }
        }
      }
      return AccouttingMerchandise;
    }

    private void dataGridViewList_Sorted(object sender, EventArgs e) {
      // After a column-header sort, the row that was current before the sort becomes current
      // again.
      SetListFoucs();
    }

    /// <summary>
    /// The row is found again by its column 0 value, the item name.
    /// </summary>
    private void SetListFoucs() {
      for (int i = 0; i < dataGridViewList.RowCount; i++) {
        // If two rows share the name, the first one after sorting is chosen. If none matches, the
        // current cell stays where the sort left it.
        if (dataGridViewList[0, i].Value.ToString() == CurrentKeyValue) {
          dataGridViewList.CurrentCell = dataGridViewList[0, i];
          break;
        }
      }
    }

    /// <summary>
    /// The current row's name is recorded on a header click, before the sort, so SetListFoucs can
    /// return to that row afterwards.
    /// </summary>
    private void dataGridViewList_MouseDown(object sender, MouseEventArgs e) {
      if (e.Button == MouseButtons.Left) {
        DataGridView.HitTestInfo info = dataGridViewList.HitTest(e.X, e.Y);
        if (info.Type == DataGridViewHitTestType.ColumnHeader) {
          if (dataGridViewList.CurrentRow != null) {
            // The as cast gives null for a non-string value, and null then matches no row in
            // SetListFoucs.
            CurrentKeyValue = dataGridViewList[0, dataGridViewList.CurrentCellAddress.Y].Value as string;
          }
        }
      }
    }

    private void dataGridViewAccountted_Sorted(object sender, EventArgs e) {
      // Same restore for the posted grid, which shares CurrentKeyValue with the unposted grid.
      SetAccounttedListFoucs();
    }

    private void SetAccounttedListFoucs() {
      for (int i = 0; i < dataGridViewAccountted.RowCount; i++) {
        if (dataGridViewAccountted[0, i].Value.ToString() == CurrentKeyValue) {
          dataGridViewAccountted.CurrentCell = dataGridViewAccountted[0, i];
          break;
        }
      }
    }

    /// <summary>
    /// Records the posted grid's current item name for its own restore after sorting.
    /// </summary>
    private void dataGridViewAccountted_MouseDown(object sender, MouseEventArgs e) {
      if (e.Button == MouseButtons.Left) {
        DataGridView.HitTestInfo info = dataGridViewAccountted.HitTest(e.X, e.Y);
        if (info.Type == DataGridViewHitTestType.ColumnHeader) {
          if (dataGridViewAccountted.CurrentRow != null) {
            CurrentKeyValue = dataGridViewAccountted[0, dataGridViewAccountted.CurrentCellAddress.Y].Value as string;
          }
        }
      }
    }

    /// <summary>
    /// Used for a sheet that is already finished. Every header and entry control is disabled and
    /// the mode choice is hidden, while the two Close buttons stay enabled.
    /// </summary>
    private void DisableAllContorl() {
      textBoxCheckStorageID.Enabled = false;
      buttonCheckCheckStorageIDDup.Enabled = false;
      buttonNewCheckStorageID.Enabled = false;
      dateTimePickerCheckDate.Enabled = false;
      comboBoxWarehouse.Enabled = false;
      buttonManagmentWarehouse.Enabled = false;
      comboBoxStaff.Enabled = false;
      buttonManagementStaff.Enabled = false;
      buttonStartCheck.Enabled = false;
      buttonFillAllMerchandise.Enabled = false;
      buttonFillAccountAmount.Enabled = false;
      buttonAccount.Enabled = false;
      buttonDeleteDetail.Enabled = false;
      textBoxMerchandiseCode1.Enabled = false;
      buttonSelectMerchandise1.Enabled = false;
      buttonInputAmount.Enabled = false;
      buttonInputAmountInList.Enabled = false;
      textBoxMerchandiseCode2.Enabled = false;
      buttonSelectMerchandise2.Enabled = false;
      buttonCount.Enabled = false;
      textBoxAmount.Enabled = false;
      label2.Visible = false;
      radioButtonCount.Visible = false;
      radioButtonInput.Visible = false;
      buttonFinish.Enabled = false;
    }

    /// <summary>
    /// 根据商品取计量单位
    /// </summary>
    /// <param name="merchandiseID">商品内码</param>
    /// <returns>计量单位</returns>
    private string GetMerchandiseUnit(string merchandiseID) {
      string Unit = "";
      // The loaded item list is scanned from the start by internal code on each call.
      for (int Row = 0; Row < FormMain.MerchandiseInfo.MerchandiseListDS.Tables[0].Rows.Count; Row++) {
        string ID = FormMain.MerchandiseInfo.MerchandiseListDS.Tables[0].Rows[Row]["商品内码"].ToString();
        if (merchandiseID.Trim().ToUpper() == ID.Trim().ToUpper()) {
          Unit = FormMain.MerchandiseInfo.MerchandiseListDS.Tables[0].Rows[Row]["计量单位"].ToString();
          break;
        }
      }
      return Unit;
    }

    /// <summary>
    /// The category field is compared ignoring case and surrounding spaces.
    /// </summary>
    private void AddMerchandiseCategory(string CatagoryName, ref ArrayList choosedMerchandiseIDs, ref ArrayList ChoosedMerchandiseUnits) {
      for (int rowNumber = 0; rowNumber < FormMain.MerchandiseInfo.MerchandiseListDS.Tables[0].Rows.Count; rowNumber++) {
        string rowCategory = FormMain.MerchandiseInfo.MerchandiseListDS.Tables[0].Rows[rowNumber]["商品类别"].ToString();
        // Every matching item is added, whether or not it is already on the sheet;
        // FillAllMerchandise skips the ones already there.
        if (CatagoryName.Trim().ToUpper() == rowCategory.Trim().ToUpper()) {
          string merchandiseID = FormMain.MerchandiseInfo.MerchandiseListDS.Tables[0].Rows[rowNumber]["商品内码"].ToString();
          string merchandiseUnit = FormMain.MerchandiseInfo.MerchandiseListDS.Tables[0].Rows[rowNumber]["计量单位"].ToString();
          choosedMerchandiseIDs.Add(merchandiseID);
          ChoosedMerchandiseUnits.Add(merchandiseUnit);
        }
      }
    }

    private void buttonManagementStaff_Click(object sender, System.EventArgs e) {
      // The staff window opens only when the main menu's staff item is enabled, which serves as
      // the permission check behind the message below.
      if (FormMain.MenuStaffInfo.Enabled) {
        WindowsApplicationMain.StaffInfo.FormStaffInfo Form = new WindowsApplicationMain.StaffInfo.FormStaffInfo("选择");
        Form.MinimizeBox = false;
        Form.WindowState = FormWindowState.Normal;
        Form.StartPosition = FormStartPosition.CenterScreen;
        Form.ShowDialog(this);
        // The list is reloaded, and the name picked in the staff window,
        // FormMain.ChoosedStaffName, is selected again.
        LoadStaffList();
        ShowStaffInList(FormMain.ChoosedStaffName);
      } else {
        MessageBox.Show(this, "您没有使用员工基本信息管理功能的权限。", "权限不足", MessageBoxButtons.OK, MessageBoxIcon.Information);
      }
    }

    private void ShowStaffInList(string StaffName) {
      // Uses the same case- and space-insensitive match as ShowWarehouseInList; with no match the
      // box text is left as it was.
      for (int i = 0; i < comboBoxStaff.Items.Count; i++) {
        if (comboBoxStaff.Items[i].ToString().Trim().ToUpper() == StaffName.Trim().ToUpper()) {
          comboBoxStaff.SelectedIndex = i;
          break;
        }
      }
    }

    /// <summary>
    /// Every item in the loaded item list is added, in list order.
    /// </summary>
    private void AddAllMerchandise(ref ArrayList choosedMerchandiseIDs, ref ArrayList ChoosedMerchandiseUnits) {
      for (int rowNumber = 0; rowNumber < FormMain.MerchandiseInfo.MerchandiseListDS.Tables[0].Rows.Count; rowNumber++) {
        string merchandiseID = FormMain.MerchandiseInfo.MerchandiseListDS.Tables[0].Rows[rowNumber]["商品内码"].ToString();
        string merchandiseUnit = FormMain.MerchandiseInfo.MerchandiseListDS.Tables[0].Rows[rowNumber]["计量单位"].ToString();
        choosedMerchandiseIDs.Add(merchandiseID);
        ChoosedMerchandiseUnits.Add(merchandiseUnit);
      }
    }

    private void tabControl2_Resize(object sender, EventArgs e) {
      // Example: with Distance 61 and the tab control grown to 600, the split container becomes
      // 539 high.
      splitContainer2.Height = tabControl2.Height - Distance;
    }

    private void textBoxCheckStorageID_KeyDown(object sender, KeyEventArgs e) {
    }

    private void comboBoxStaff_KeyDown(object sender, KeyEventArgs e) {
    }


    private void dataGridViewList_CellContentClick(object sender, DataGridViewCellEventArgs e) {

    }

    private void FormInputCheckStorage_Resize(object sender, EventArgs e) {

    }

    /// <summary>
    /// An empty or placeholder value becomes the default staff name. The list check is skipped when
    /// focus moves to Close.
    /// </summary>
    private void comboBoxStaff_Leave(object sender, EventArgs e) {
      string Staff = comboBoxStaff.Text.Trim();
      if (Staff == "" || Staff == "- 请选择 -" || Staff == "- 请输入或选择 -") {
        comboBoxStaff.Text = " 未知经手人";
      }
      if (this.ActiveControl != buttonClose) {
        CheckStaff();
      }
    }

    /// <summary>
    /// The staff name must be at most 20 characters. UpdateList maintains the staff list from the
    /// typed name, and the message text is searched for the cancelled-restore case to give a
    /// specific hint.
    /// </summary>
    private void CheckStaff() {
      string temp = "";
      string Staff = comboBoxStaff.Text.Trim();
      // Here the return value of CheckStringLength decides the branch; the calls elsewhere in this
      // window test ErrorMessage instead.
      if (ClassData.CheckStringLength(Staff, 20, "经手人", ref temp)) {
        if(FormMain.Staff.UpdateList(ref comboBoxStaff, ref temp)==false){
          if (temp.IndexOf("用户取消恢复操作") > -1) {
            MessageBox.Show("请您给这个经手人重新起名，以避免与以前的那个经手人重名。", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Information);
          } else {
            MessageBox.Show(temp, "自动维护经手人列表失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
          }
          comboBoxStaff.SelectAll();
          comboBoxStaff.Focus();
        }
      } else {
        MessageBox.Show(this, temp, "经手人无效", MessageBoxButtons.OK, MessageBoxIcon.Information);
        comboBoxStaff.SelectAll();
        comboBoxStaff.Focus();
      }
    }

    private void buttonClose_Click(object sender, EventArgs e) {
      // Both Close buttons only close the window; no save step runs on close.
      Close();
    }

    private void buttonClose2_Click(object sender, EventArgs e) {
      Close();
    }

    /// <summary>
    /// Rejected input is replaced with 0 so the cell can be left.
    /// </summary>
    private void dataGridViewList_DataError(object sender, DataGridViewDataErrorEventArgs e) {
      MessageBox.Show(this, "您输入的“盘点数量”必须是不大于14位的数字（不含正负号和小数点，小数点后最多支持6位），请输入该商品的盘点数量。", "盘点数量无效", MessageBoxButtons.OK, MessageBoxIcon.Information);
      // The cell is reset to 0 so the grid can leave it.
      dataGridViewList[e.ColumnIndex, e.RowIndex].Value = 0;
      dataGridViewList.Focus();
    }

    private void dataGridViewList_KeyDown(object sender, KeyEventArgs e) {
      if (e.KeyCode == Keys.Delete) {
        // Delete in the grid acts like the Delete button, but only while that button is enabled,
        // so it does nothing on a finished sheet or one not yet started.
        if (buttonDeleteDetail.Enabled) {
          buttonDeleteDetail_Click(sender, e);
        }
      }
    }

    private void textBoxMerchandiseCode1_Enter(object sender, EventArgs e) {
      MerchandiseCode1Fouced = true;
    }

    private void textBoxMerchandiseCode1_Leave(object sender, EventArgs e) {
      MerchandiseCode1Fouced = false;
    }

    /// <summary>
    /// Lets the Up and Down keys in the code box move the grid's current row without leaving the
    /// box.
    /// </summary>
    private void CurrentRowUp() {
      int CurrentRow=dataGridViewList.CurrentCellAddress.Y;
      // At row 0 nothing happens.
      if (CurrentRow > 0) {
        dataGridViewList.CurrentCell = dataGridViewList[0, CurrentRow-1];
      }
    }

    private void CurrentRowDown() {
      int CurrentRow = dataGridViewList.CurrentCellAddress.Y;
      // Example: with 5 rows and row 4 current, 4 < 4 is false, so nothing moves. With no current
      // cell, Y is -1, so Down selects row 0.
      if (CurrentRow < dataGridViewList.RowCount-1) {
        dataGridViewList.CurrentCell = dataGridViewList[0, CurrentRow+1];
      }
    }

    private void dataGridViewList_CurrentCellChanged(object sender, EventArgs e) {
      Point CurrentCell=dataGridViewList.CurrentCellAddress;
      if (CurrentCell.Y >= 0) {
        // A row whose first cell is null is skipped.
        if (dataGridViewList[0, dataGridViewList.CurrentCellAddress.Y].Value != null) {
          this.CurrentMerchandiseUnit=dataGridViewList["计量单位", dataGridViewList.CurrentCellAddress.Y].Value as string;
          // Writing the row's name into both code boxes fires TextChanged and resets the lookup
          // state. The next Enter therefore decodes that name again.
          this.textBoxMerchandiseCode1.Text = dataGridViewList[0, dataGridViewList.CurrentCellAddress.Y].Value.ToString();
          this.textBoxMerchandiseCode2.Text = dataGridViewList[0, dataGridViewList.CurrentCellAddress.Y].Value.ToString();
          textBoxMerchandiseCode2.SelectAll();
          textBoxMerchandiseCode1.SelectAll();
        }
      }
    }

    private void textBoxMerchandiseCode2_Enter(object sender, EventArgs e) {
      MerchandiseCode1Fouced = true;
    }

    private void textBoxMerchandiseCode2_Leave(object sender, EventArgs e) {
      MerchandiseCode1Fouced = false;
    }

    /// <summary>
    /// 取本机POS销售中尚未记账的商品销售数量
    /// </summary>
    /// <param name="WarehouseName">店铺/仓库</param>
    /// <param name="merchandiseID">商品ID</param>
    /// <param name="ErrorMessage">错误信息</param>
    /// <returns>数量</returns>
    public decimal GetLocalSellAmount(string WarehouseName, string merchandiseID, ref string ErrorMessage) {
      // Returns the quantity of this item sold on this PC's till that is not yet posted. It is
      // non-zero only when the chosen warehouse equals the warehouse of an unposted till sale.
      // ErrorMessage must be empty on entry, because any text already in it is read as a failure
      // and nothing is summed.
      decimal Amount=0;
      string CurPOSWarehouse = GetCurrentPOSWarehouse(ref ErrorMessage);
      if(ErrorMessage==""){
        // The names are compared exactly, without trimming or case folding.
        if(WarehouseName==CurPOSWarehouse){
          try {
            OleDbConnection connection = new OleDbConnection(FormMain.LocalConnectionString);
            // OleDb binds "?" placeholders by position, so the parameter name given below is not
            // matched against the SQL.
            OleDbCommand command = new OleDbCommand("SELECT SUM(销售数量) FROM POS销售单详细信息 WHERE " +
                                                    "商品内码=? AND 是否已记账='否'", connection);
            command.Parameters.AddWithValue("@商品内码", merchandiseID);
            command.Connection.Open();
            object temp = command.ExecuteScalar();
            command.Connection.Close();
            // SUM over no matching rows yields DBNull, which is treated as zero sales.
            if (temp!=null && !Convert.IsDBNull(temp)) {
              Amount = decimal.Parse(temp.ToString());
            } else {
              Amount = 0;
            }
          } catch (OleDbException ex) {
            for (int i = 0; i < ex.Errors.Count; i++) {
              ErrorMessage = ErrorMessage + "Index #" + i + "\n" +
                                            "Message: " + ex.Errors[i].Message + "\n" +
                                            "Source: " + ex.Errors[i].Source + "\n";
            }
            ErrorMessage = ErrorMessage + "错误代码：0609131007。获得POS销售数据失败。\n";
          }
        }
      }else{
        ErrorMessage = ErrorMessage + "错误代码：0609131008。获得POS销售数据失败。\n";
      }
        return Amount;
    }

    /// <summary>
    /// The file name has no folder, so it is looked up relative to the process's current working
    /// directory.
    /// </summary>
    private bool POSSellRecordExist() {
      bool Exist = false;
      // The user ID comes from the same parsed user-info string that supplies the default staff
      // name.
      ClassUserInfo UserInfo = new ClassUserInfo(FormMain.SystemParameter.UserInfoString);
      string UserID=UserInfo.UserID;
      string CurrentPOSRecordFile = UserID + ".MDB";
      if (System.IO.File.Exists(CurrentPOSRecordFile)) {
        Exist = true;
      }
      return Exist;
    }

    /// <summary>
    /// Asks at most once per window whether this PC is a till. The answer is kept in
    /// IncludePOSSellRecord, and ConfirmedIncludePOSSellRecord stops the question from being asked
    /// again. If no POS file exists, nothing is asked and local sales are never subtracted. On Yes,
    /// the item's unposted local till sales are subtracted from the book balance passed in.
    /// Example: balance 12, unposted till sales 2, so the book amount becomes 10. The method
    /// returns false only when reading the till data fails, and the question still counts as
    /// answered after such a failure.
    /// </summary>
    private bool AddPOSSell(string Warehouse, string merchandiseID, ref decimal AmountBalance, ref string ErrorMessage) {
      bool Succeed = true;
      //是否已经询问过是否需要添加POS销售记录
      if (!ConfirmedIncludePOSSellRecord) {
        //如果当前电脑上有POS销售记录则需要询问一下是否需要添加POS销售记录
        if (POSSellRecordExist()) {
          if (MessageBox.Show(this, "通过检测，系统发现您有可能在这台电脑上使用“收款机(POS)销售功能”，即这台电脑可能是在店铺里用来售货的收款机。如果确实是这样系统会自动将收款机(POS)销售数据添加到盘点过程中，以确保盘点结果的正确性；如果这台电脑并不使用“收款机(POS)销售功能”，即不是在店铺里用来售货的电脑，则系统会将这些数据忽略。\n\n这是使用“收款机(POS)销售功能”售货的电脑吗？", "请确认这台电脑是否使用“收款机(POS)销售功能”售货", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes) {
            IncludePOSSellRecord = true;
            // On the first call the item's sales are subtracted in the same call that asks the
            // question.
            decimal SellAmount = GetLocalSellAmount(Warehouse, merchandiseID, ref ErrorMessage);
            if (ErrorMessage == "") {
              AmountBalance = AmountBalance - SellAmount;
            } else {
              Succeed = false;
            }
          }
        } else {
          IncludePOSSellRecord = false;
        }
        // The flag is set on every first call, with or without a POS file, so the file check also
        // runs only once.
        ConfirmedIncludePOSSellRecord = true;
      } else {
        if (IncludePOSSellRecord) {
          decimal SellAmount = GetLocalSellAmount(Warehouse, merchandiseID, ref ErrorMessage);
          if (ErrorMessage == "") {
            AmountBalance = AmountBalance - SellAmount;
          } else {
            Succeed = false;
          }
        }
      }
      return Succeed;
    }

    /// <summary>
    /// 取得POS当前对应的仓库
    /// </summary>
    /// <param name="ErrorMessage">错误信息</param>
    /// <returns>仓库</returns>
    private string GetCurrentPOSWarehouse(ref string ErrorMessage) {
      // ExecuteScalar returns only the first column of the first row. If unposted sale headers
      // name several warehouses, only the first one returned is compared. With no unposted header
      // the result is "", and then no real warehouse name matches.
      string temp="";
      try {
        OleDbConnection connection = new OleDbConnection(FormMain.LocalConnectionString);
        OleDbCommand command = new OleDbCommand("SELECT 仓库 FROM POS销售单基本信息 WHERE " +
                                                "是否已记账='否'", connection);
        command.Connection.Open();
        object Warehouse = command.ExecuteScalar();
        command.Connection.Close();
        if (Warehouse != null && !Convert.IsDBNull(Warehouse)) {
          temp = Warehouse.ToString();
        }
      } catch (OleDbException ex) {
        for (int i = 0; i < ex.Errors.Count; i++) {
          ErrorMessage = ErrorMessage + "Index #" + i + "\n" +
                                        "Message: " + ex.Errors[i].Message + "\n" +
                                        "Source: " + ex.Errors[i].Source + "\n";
        }
        ErrorMessage = ErrorMessage + "错误代码：0609131100。获得POS销售数据失败。\n";
      }
      return temp;
    }

    private void textBoxMerchandiseCode2_TextChanged(object sender, EventArgs e) {
      // Any edit to the code box forces a fresh lookup on the next Enter, because only the state
      // "有效" skips Decode.
      merchandiseNameState="尚未检查";
    }

    private void textBoxMerchandiseCode1_TextChanged(object sender, EventArgs e) {
      // The same reset for the input-mode box.
      merchandiseNameState="尚未检查";
    }

    private void buttonCheckCheckStorageIDDup_MouseHover(object sender, EventArgs e) {
      // The tip appears 20 to the right of and 40 below the last pointer position. Example: a
      // pointer at 100,200 places it at 120,240.
      this.labelKeyTip.Left = this.MouseX + 20;
      this.labelKeyTip.Top = this.MouseY + 40;
      this.labelKeyTip.Text = "Alt+V";
      this.labelKeyTip.Show();
    }

    private void buttonCheckCheckStorageIDDup_MouseLeave(object sender, EventArgs e) {
      labelKeyTip.Hide();
    }

    private void buttonCheckCheckStorageIDDup_MouseMove(object sender, MouseEventArgs e) {
      // Buttons on the header tab add the split container's offset so the tip label, which sits on
      // the form, appears near the pointer.
      this.MouseX = this.buttonCheckCheckStorageIDDup.Left + this.splitContainer1.Left + e.X;
      this.MouseY = this.buttonCheckCheckStorageIDDup.Top + this.splitContainer1.Top + e.Y;
    }

    private void buttonNewCheckStorageID_MouseHover(object sender, EventArgs e) {
      this.labelKeyTip.Left = this.MouseX + 20;
      this.labelKeyTip.Top = this.MouseY + 40;
      this.labelKeyTip.Text = "Alt+A";
      this.labelKeyTip.Show();
    }

    private void buttonNewCheckStorageID_MouseLeave(object sender, EventArgs e) {
      labelKeyTip.Hide();
    }

    private void buttonNewCheckStorageID_MouseMove(object sender, MouseEventArgs e) {
      this.MouseX = this.buttonNewCheckStorageID.Left + this.splitContainer1.Left + e.X;
      this.MouseY = this.buttonNewCheckStorageID.Top + this.splitContainer1.Top + e.Y;
    }

    private void buttonClose2_MouseHover(object sender, EventArgs e) {
      this.labelKeyTip.Left = this.MouseX + 20;
      this.labelKeyTip.Top = this.MouseY + 40;
      this.labelKeyTip.Text = "Alt+Q";
      this.labelKeyTip.Show();
    }

    private void buttonClose2_MouseLeave(object sender, EventArgs e) {
      labelKeyTip.Hide();
    }

    private void buttonClose2_MouseMove(object sender, MouseEventArgs e) {
      this.MouseX = this.buttonClose2.Left + this.splitContainer1.Left + e.X;
      this.MouseY = this.buttonClose2.Top + this.splitContainer1.Top + e.Y;
    }

    private void buttonFillAllMerchandise_MouseHover(object sender, EventArgs e) {
      // Buttons on the operations tab use larger offsets, 30 and 60, and their MouseMove handlers
      // add only the button's position within the tab page.
      this.labelKeyTip.Left = this.MouseX + 30;
      this.labelKeyTip.Top = this.MouseY + 60;
      this.labelKeyTip.Text = "Alt+R";
      this.labelKeyTip.Show();
    }

    private void buttonFillAllMerchandise_MouseLeave(object sender, EventArgs e) {
      labelKeyTip.Hide();
    }

    private void buttonFillAllMerchandise_MouseMove(object sender, MouseEventArgs e) {
      // Only the button's own position within its tab page is added to the pointer offset.
      this.MouseX = e.X + buttonFillAllMerchandise.Left;
      this.MouseY = e.Y + buttonFillAllMerchandise.Top;
    }

    private void buttonFillAccountAmount_MouseHover(object sender, EventArgs e) {
      this.labelKeyTip.Left = this.MouseX + 30;
      this.labelKeyTip.Top = this.MouseY + 60;
      this.labelKeyTip.Text = "Alt+H";
      this.labelKeyTip.Show();
    }

    private void buttonFillAccountAmount_MouseLeave(object sender, EventArgs e) {
      labelKeyTip.Hide();
    }

    private void buttonFillAccountAmount_MouseMove(object sender, MouseEventArgs e) {
      this.MouseX = e.X + buttonFillAccountAmount.Left;
      this.MouseY = e.Y + buttonFillAccountAmount.Top;
    }

    private void buttonDeleteDetail_MouseHover(object sender, EventArgs e) {
      this.labelKeyTip.Left = this.MouseX + 30;
      this.labelKeyTip.Top = this.MouseY + 60;
      this.labelKeyTip.Text = "Alt+D";
      this.labelKeyTip.Show();
    }

    private void buttonDeleteDetail_MouseLeave(object sender, EventArgs e) {
      labelKeyTip.Hide();
    }

    private void buttonDeleteDetail_MouseMove(object sender, MouseEventArgs e) {
      this.MouseX = e.X + buttonDeleteDetail.Left;
      this.MouseY = e.Y + buttonDeleteDetail.Top;
    }

    private void buttonAccount_MouseHover(object sender, EventArgs e) {
      this.labelKeyTip.Left = this.MouseX + 30;
      this.labelKeyTip.Top = this.MouseY + 60;
      this.labelKeyTip.Text = "Alt+T";
      this.labelKeyTip.Show();
    }

    private void buttonAccount_MouseLeave(object sender, EventArgs e) {
      labelKeyTip.Hide();
    }

    private void buttonAccount_MouseMove(object sender, MouseEventArgs e) {
      this.MouseX = e.X + buttonAccount.Left;
      this.MouseY = e.Y + buttonAccount.Top;
    }

    private void buttonFinish_MouseHover(object sender, EventArgs e) {
      this.labelKeyTip.Left = this.MouseX + 30;
      this.labelKeyTip.Top = this.MouseY + 60;
      this.labelKeyTip.Text = "Alt+E";
      this.labelKeyTip.Show();
    }

    private void buttonFinish_MouseLeave(object sender, EventArgs e) {
      labelKeyTip.Hide();
    }

    private void buttonFinish_MouseMove(object sender, MouseEventArgs e) {
      this.MouseX = e.X + buttonFinish.Left;
      this.MouseY = e.Y + buttonFinish.Top;
    }

    private void buttonClose_MouseHover(object sender, EventArgs e) {
      this.labelKeyTip.Left = this.MouseX + 30;
      this.labelKeyTip.Top = this.MouseY + 60;
      this.labelKeyTip.Text = "Alt+Q";
      this.labelKeyTip.Show();
    }

    private void buttonClose_MouseLeave(object sender, EventArgs e) {
      labelKeyTip.Hide();
    }

    private void buttonClose_MouseMove(object sender, MouseEventArgs e) {
      this.MouseX = e.X + buttonClose.Left;
      this.MouseY = e.Y + buttonClose.Top;
    }

    private void radioButtonInput_MouseHover(object sender, EventArgs e) {
      // The mode radios use offsets of 20 and 20 and show a longer, multi-line explanation instead
      // of a shortcut key.
      this.labelKeyTip.Left = this.MouseX+20;
      this.labelKeyTip.Top = this.MouseY+20;
      this.labelKeyTip.Text = "    先指定（选择或输入）一个\n商品，然后输入此商品在当前店\n铺/仓库里的总数量。";
      this.labelKeyTip.Show();
    }

    private void radioButtonInput_MouseLeave(object sender, EventArgs e) {
      labelKeyTip.Hide();
    }

    private void radioButtonInput_MouseMove(object sender, MouseEventArgs e) {
      this.MouseX = e.X + radioButtonInput.Left;
      // A fixed 54 is added to Y for both mode radios.
      this.MouseY = e.Y + radioButtonInput.Top + 54;
    }

    private void radioButtonCount_MouseHover(object sender, EventArgs e) {
      this.labelKeyTip.Left = this.MouseX + 20;
      this.labelKeyTip.Top = this.MouseY + 20;
      this.labelKeyTip.Text = "    每看到某个商品一次便计一\n次数，当店铺/仓库里的所有商\n品全部遍历一次后便得到了每个\n商品的总数。若使用条码枪会更\n方便。";
      this.labelKeyTip.Show();
    }

    private void radioButtonCount_MouseLeave(object sender, EventArgs e) {
      labelKeyTip.Hide();
    }

    private void radioButtonCount_MouseMove(object sender, MouseEventArgs e) {
      this.MouseX = e.X + radioButtonCount.Left;
      this.MouseY = e.Y + radioButtonCount.Top + 54;
    }

    private void buttonInputAmount_MouseHover(object sender, EventArgs e) {
      // The entry-row buttons use offsets of 220 and 70.
      this.labelKeyTip.Left = this.MouseX + 220;
      this.labelKeyTip.Top = this.MouseY + 70;
      this.labelKeyTip.Text = "Alt+I";
      this.labelKeyTip.Show();
    }

    private void buttonInputAmount_MouseLeave(object sender, EventArgs e) {
      this.labelKeyTip.Hide();
    }

    private void buttonInputAmount_MouseMove(object sender, MouseEventArgs e) {
      this.MouseX = e.X + buttonInputAmount.Left;
      this.MouseY = e.Y + buttonInputAmount.Top;
    }

    private void buttonInputAmountInList_MouseHover(object sender, EventArgs e) {
      this.labelKeyTip.Left = this.MouseX + 220;
      this.labelKeyTip.Top = this.MouseY + 70;
      this.labelKeyTip.Text = "Alt+F";
      this.labelKeyTip.Show();
    }

    private void buttonInputAmountInList_MouseLeave(object sender, EventArgs e) {
      this.labelKeyTip.Hide();
    }

    private void buttonInputAmountInList_MouseMove(object sender, MouseEventArgs e) {
      this.MouseX = e.X + buttonInputAmountInList.Left;
      this.MouseY = e.Y + buttonInputAmountInList.Top;
    }

    private void buttonStartCheck_MouseHover(object sender, EventArgs e) {
      this.labelKeyTip.Left = this.MouseX + 20;
      this.labelKeyTip.Top = this.MouseY + 40;
      this.labelKeyTip.Text = "Alt+S";
      this.labelKeyTip.Show();
    }

    private void buttonStartCheck_MouseLeave(object sender, EventArgs e) {
      this.labelKeyTip.Hide();
    }

    private void buttonStartCheck_MouseMove(object sender, MouseEventArgs e) {
      // Like the other header-tab buttons, Start adds splitContainer1's position.
      this.MouseX = e.X + this.buttonStartCheck.Left + this.splitContainer1.Left;
      this.MouseY = e.Y + this.buttonStartCheck.Top + this.splitContainer1.Top;
    }

    private void textBoxAmount_KeyPress(object sender, KeyPressEventArgs e) {

    }

    private void buttonCount_MouseHover(object sender, EventArgs e) {
      this.labelKeyTip.Left = this.MouseX + 220;
      this.labelKeyTip.Top = this.MouseY + 70;
      this.labelKeyTip.Text = "Alt+C";
      this.labelKeyTip.Show();
    }

    private void buttonCount_MouseLeave(object sender, EventArgs e) {
      this.labelKeyTip.Hide();
    }

    private void buttonCount_MouseMove(object sender, MouseEventArgs e) {
      this.MouseX = e.X + buttonCount.Left;
      this.MouseY = e.Y + buttonCount.Top;
    }

    /// <summary>
    /// Only column index 3 (盘点数量) accepts typed characters; keys in any other column are swallowed.
    /// </summary>
    private void dataGridViewList_KeyPress(object sender, KeyPressEventArgs e) {
      if (dataGridViewList.CurrentCellAddress.X != 3) {
        e.Handled = true;
      }
    }
  }
}
