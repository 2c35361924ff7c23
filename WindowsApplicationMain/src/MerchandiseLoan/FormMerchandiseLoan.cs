/*
 * Shows loan slips (借出单) for a date range as a list and lets the user create, modify, delete and
 * return them. The loans come from the shared FormMain.MerchandiseLoan list: RefreshLoanList
 * copies that list into DS, to which the grid is bound, and the find panel filters the
 * detail-level rows cached in DSAll back into DS. AddDS, UpdateDS and DeleteDS edit DS in place,
 * and each grid change ends with SetListColor so rows not fully returned show in red. Before a
 * loan is modified or deleted, its warehouses and partner are checked, and deleted ones can be
 * restored. When opened with a return detail form, the form runs in select mode: it lists only one
 * partner's loans, locks the edit buttons and exposes BtSelect for choosing a loan.
 */
namespace WindowsApplicationMain.MerchandiseLoan
{
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Windows.Forms;
    using System.Globalization;
    using ClassLibraryCommon;
    using ClassLibraryOperation.MerchandiseLoan;
    using ClassLibraryUserInfo;
    using ClassLibraryMerchandiseInfo;
    using WindowsApplicationMain.MerchandiseLoanReturn;


    /// <summary>
    /// Lists loan slips and manages them. When opened with a return detail form, it only lets the
    /// user choose one of a given partner's unreturned loans.
    /// </summary>
    public class FormMerchandiseLoan : System.Windows.Forms.Form
    {
        /// <summary>
        /// The form size at the last Resize. FormMerchandiseLoan_Resize subtracts the current size
        /// from these to get the change it applies to the grid and the right-hand buttons.
        /// </summary>
        private int WindowWidth;
        private int WindowHeight;
        /// <summary>
        /// The grid's left edge before the find panel opened, restored on closing.
        /// </summary>
        private int DX;
        //设置程序是否已经读取查找所需信息
        private bool FinderBaseInfoLoaded;
        //设置程序是否正在调整显示区域布局
        private bool Layoutting;
        //设置鼠标即时位置，用于确定提示标签的位置
        private int MouseX;
        private int MouseY;
        /// <summary>
        /// New, modify, delete and refresh set this to false, and LoadData sets it to true after a
        /// successful load. LoadData reuses DSAll only while it is true.
        /// </summary>
        private bool Loaded;        //是否已经完成数据装载工作
        /// <summary>
        /// The grid is bound to this set. RefreshLoanList replaces it, FillDSByFilter clears and
        /// refills it, and AddDS, UpdateDS and DeleteDS edit its first table in place.
        /// </summary>
        private DataSet DS = new DataSet();     //当前用户选择范围显示的数据
        /// <summary>
        /// This is saved when a column header is clicked. SetListFoucs uses it after sorting to
        /// find the same loan again by exact match on column 0.
        /// </summary>
        private string CurrentKeyValue = "";    //当前数据列表中用于排序的值
        /// <summary>
        /// This holds one row per loan detail line for the find range, filled by LoadAllData.
        /// FillDSByFilter selects from it, so the find conditions can test detail columns such as
        /// 商品内码 and 仓库.
        /// </summary>
        private DataSet DSAll = new DataSet();  //所有指定时间范围内的数据
        /// <summary>
        /// These record the find range that DSAll was loaded for. Both start at the current time,
        /// but Loaded starts false, so the first find always loads.
        /// </summary>
        private DateTime DataDateFrom = System.DateTime.Now;   //数据所对应的日期范围
        private DateTime DataDateTo = System.DateTime.Now;
        /// <summary>
        /// In select mode this is matched exactly against 债务人, both in RefreshLoanList and in
        /// FillDSByFilter. With the default constructor it stays empty and is not used.
        /// </summary>
        private string ReturnVendor = "";       //指定的供货商，不是供货商的借出单，不允许退货
        /// <summary>
        /// This holds one of 空, 尚未检查, 有效 or 无效. Only 有效 skips the Enter lookup.
        /// </summary>
        private string merchandiseNameState = "空";
        /// <summary>
        /// The category of the last item picked in the tree. It is passed back to the tree dialog
        /// so the next pick opens in the same category.
        /// </summary>
        private string DefaultCategory = "";
        //当前通过条码、编码或名称选择的商品ID
        private string operatingMerchandiseID = "";
        /// <summary>
        /// FormMerchandiseLoan_Activated clears this on its first run, so maximising and the first
        /// data load happen only once per form instance.
        /// </summary>
        private bool FirstActive = true;
        //标识是否以选择模式打开
        private bool isSelectForReturn;
        /// <summary>
        /// This is handed to the input form in select mode so the chosen loan can reach the return
        /// detail form. The default constructor leaves it null.
        /// </summary>
        private FormInputMerchandiseLoanReturnDetail frmLoanReturnDetial;

        /// <summary>
        /// The designer container. It owns contextMenuStrip and is disposed in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label labelKeyTip;
        private System.Windows.Forms.Label labelDetailTip;
        private System.Windows.Forms.Button buttonOpenFind;
        private System.Windows.Forms.Button buttonHelp;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.DateTimePicker dateTimePickerTo;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.DateTimePicker dateTimePickerFrom;
        private System.Windows.Forms.Button buttonClose;
        private System.Windows.Forms.Button buttonDelete;
        private System.Windows.Forms.Button buttonModify;
        private System.Windows.Forms.Button buttonNew;
        private System.Windows.Forms.Button buttonRefreshLoanList;
        private System.Windows.Forms.DataGridView dataGridViewList;
        private System.Windows.Forms.Panel panelFind;
        private System.Windows.Forms.Button buttonClear;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.TextBox textBoxAmountTo;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.TextBox textBoxAmountFrom;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.TextBox textBoxPriceTo;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.TextBox textBoxPriceFrom;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Button buttonSelectMerchandise;
        private System.Windows.Forms.TextBox textBoxMerchandiseName;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.DateTimePicker dateTimePickerFindTo;
        private System.Windows.Forms.DateTimePicker dateTimePickerFindFrom;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.TextBox textBoxMoneyTo;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.TextBox textBoxMoneyFrom;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.ComboBox comboBoxStaff;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.ComboBox comboBoxVendor;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Button buttonFind;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem 新增ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 修改ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 删除ToolStripMenuItem;
        private System.Windows.Forms.ComboBox comboBoxWarehouse;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Button buttonReturn;
        private System.Windows.Forms.Button BtSelect;
        private System.Windows.Forms.ToolStripMenuItem 还入ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 从中选择商品ToolStripMenuItem;
        private System.Windows.Forms.TextBox textBoxBillID;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.TextBox textBoxMemoKeyword;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.DataGridViewTextBoxColumn 借出单编号;
        private System.Windows.Forms.DataGridViewTextBoxColumn 借出日期;
        private System.Windows.Forms.DataGridViewTextBoxColumn 商品往来单位;
        private System.Windows.Forms.DataGridViewTextBoxColumn 总金额;
        private System.Windows.Forms.DataGridViewTextBoxColumn 归还状态;
        private System.Windows.Forms.DataGridViewTextBoxColumn 经手人;
        private System.Windows.Forms.DataGridViewTextBoxColumn 备注;

        /// <summary>
        /// The size is read after InitializeComponent, so the first Resize measures its change from
        /// the designer size of the form.
        /// </summary>
        public FormMerchandiseLoan()
        {
            //
            // Windows 窗体设计器支持所必需的
            //
            InitializeComponent();

            //保存窗体的初始尺寸，用于确定列表控件尺寸
            WindowWidth = this.Width;
            WindowHeight = this.Height;
        }

        /// <summary>
        /// This is select-for-return mode: paraFrm receives the chosen loan, and paraVendor limits
        /// the list to that 债务人.
        /// </summary>
        public FormMerchandiseLoan(FormInputMerchandiseLoanReturnDetail paraFrm, bool isReturn,string paraVendor)
        {
            InitializeComponent();
            // The three arguments are stored before any event runs. Activated and RefreshLoanList
            // read them on the first activation.
            ReturnVendor = paraVendor;
            isSelectForReturn = isReturn;
            frmLoanReturnDetial = paraFrm;
            // Like the default constructor, this records the designer size as the starting point
            // for Resize.
            WindowWidth = this.Width;
            WindowHeight = this.Height;
        }

        /// <summary>
        /// The components container is disposed only when disposing is true, which also disposes
        /// the context menu it owns. The base form is disposed afterwards in both cases.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout code. The grid shows only the seven columns declared here, each bound
        /// through DataPropertyName, and the context menu item order set here is the order
        /// dataGridViewList_MouseDown indexes by number.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle4 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle5 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle6 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle7 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle8 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle9 = new DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormMerchandiseLoan));
            this.labelKeyTip = new Label();
            this.labelDetailTip = new Label();
            this.buttonOpenFind = new Button();
            this.buttonHelp = new Button();
            this.label2 = new Label();
            this.dateTimePickerTo = new DateTimePicker();
            this.label1 = new Label();
            this.dateTimePickerFrom = new DateTimePicker();
            this.buttonClose = new Button();
            this.buttonDelete = new Button();
            this.buttonModify = new Button();
            this.buttonNew = new Button();
            this.buttonRefreshLoanList = new Button();
            this.dataGridViewList = new DataGridView();
            this.借出单编号 = new DataGridViewTextBoxColumn();
            this.借出日期 = new DataGridViewTextBoxColumn();
            this.商品往来单位 = new DataGridViewTextBoxColumn();
            this.总金额 = new DataGridViewTextBoxColumn();
            this.归还状态 = new DataGridViewTextBoxColumn();
            this.经手人 = new DataGridViewTextBoxColumn();
            this.备注 = new DataGridViewTextBoxColumn();
            this.contextMenuStrip = new ContextMenuStrip(this.components);
            this.新增ToolStripMenuItem = new ToolStripMenuItem();
            this.修改ToolStripMenuItem = new ToolStripMenuItem();
            this.删除ToolStripMenuItem = new ToolStripMenuItem();
            this.还入ToolStripMenuItem = new ToolStripMenuItem();
            this.从中选择商品ToolStripMenuItem = new ToolStripMenuItem();
            this.panelFind = new Panel();
            this.buttonClear = new Button();
            this.groupBox2 = new GroupBox();
            this.comboBoxWarehouse = new ComboBox();
            this.label7 = new Label();
            this.textBoxAmountTo = new TextBox();
            this.label15 = new Label();
            this.label16 = new Label();
            this.textBoxAmountFrom = new TextBox();
            this.label14 = new Label();
            this.textBoxPriceTo = new TextBox();
            this.label5 = new Label();
            this.label13 = new Label();
            this.textBoxPriceFrom = new TextBox();
            this.label4 = new Label();
            this.buttonSelectMerchandise = new Button();
            this.textBoxMerchandiseName = new TextBox();
            this.label3 = new Label();
            this.groupBox1 = new GroupBox();
            this.textBoxMemoKeyword = new TextBox();
            this.label17 = new Label();
            this.textBoxBillID = new TextBox();
            this.label25 = new Label();
            this.label22 = new Label();
            this.label21 = new Label();
            this.dateTimePickerFindTo = new DateTimePicker();
            this.dateTimePickerFindFrom = new DateTimePicker();
            this.label20 = new Label();
            this.textBoxMoneyTo = new TextBox();
            this.label10 = new Label();
            this.label11 = new Label();
            this.textBoxMoneyFrom = new TextBox();
            this.label9 = new Label();
            this.comboBoxStaff = new ComboBox();
            this.label8 = new Label();
            this.comboBoxVendor = new ComboBox();
            this.label6 = new Label();
            this.label12 = new Label();
            this.buttonFind = new Button();
            this.buttonReturn = new Button();
            this.BtSelect = new Button();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewList)).BeginInit();
            this.contextMenuStrip.SuspendLayout();
            this.panelFind.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            //
            // labelKeyTip
            //
            this.labelKeyTip.BackColor = SystemColors.Info;
            this.labelKeyTip.BorderStyle = BorderStyle.FixedSingle;
            this.labelKeyTip.Location = new Point(573, 36);
            this.labelKeyTip.Name = "labelKeyTip";
            this.labelKeyTip.Size = new Size(64, 16);
            this.labelKeyTip.TabIndex = 49;
            this.labelKeyTip.Text = "Ctrl+Z";
            this.labelKeyTip.TextAlign = ContentAlignment.MiddleCenter;
            this.labelKeyTip.Visible = false;
            //
            // labelDetailTip
            //
            this.labelDetailTip.AutoSize = true;
            this.labelDetailTip.BackColor = SystemColors.Info;
            this.labelDetailTip.BorderStyle = BorderStyle.FixedSingle;
            this.labelDetailTip.Location = new Point(657, 36);
            this.labelDetailTip.Name = "labelDetailTip";
            this.labelDetailTip.Size = new Size(91, 14);
            this.labelDetailTip.TabIndex = 50;
            this.labelDetailTip.Text = "进货单详细信息";
            this.labelDetailTip.TextAlign = ContentAlignment.MiddleLeft;
            this.labelDetailTip.Visible = false;
            //
            // buttonOpenFind
            //
            this.buttonOpenFind.Location = new Point(370, 7);
            this.buttonOpenFind.Name = "buttonOpenFind";
            this.buttonOpenFind.Size = new Size(88, 23);
            this.buttonOpenFind.TabIndex = 5;
            this.buttonOpenFind.Text = "打开查找&F";
            this.buttonOpenFind.MouseLeave += new System.EventHandler(this.buttonOpenFind_MouseLeave);
            this.buttonOpenFind.Click += new System.EventHandler(this.buttonOpenFind_Click);
            this.buttonOpenFind.MouseMove += new MouseEventHandler(this.buttonOpenFind_MouseMove);
            this.buttonOpenFind.MouseHover += new System.EventHandler(this.buttonOpenFind_MouseHover);
            //
            // buttonHelp
            //
            this.buttonHelp.BackColor = SystemColors.Control;
            this.buttonHelp.DialogResult = DialogResult.Cancel;
            this.buttonHelp.Location = new Point(592, 7);
            this.buttonHelp.Name = "buttonHelp";
            this.buttonHelp.Size = new Size(88, 23);
            this.buttonHelp.TabIndex = 10;
            this.buttonHelp.Text = "帮助&H";
            this.buttonHelp.UseVisualStyleBackColor = false;
            this.buttonHelp.MouseLeave += new System.EventHandler(this.buttonHelp_MouseLeave);
            this.buttonHelp.Click += new System.EventHandler(this.buttonHelp_Click);
            this.buttonHelp.MouseMove += new MouseEventHandler(this.buttonHelp_MouseMove);
            this.buttonHelp.MouseHover += new System.EventHandler(this.buttonHelp_MouseHover);
            //
            // label2
            //
            this.label2.Location = new Point(148, 36);
            this.label2.Name = "label2";
            this.label2.Size = new Size(23, 23);
            this.label2.TabIndex = 48;
            this.label2.Text = "到";
            this.label2.TextAlign = ContentAlignment.MiddleCenter;
            //
            // dateTimePickerTo
            //
            this.dateTimePickerTo.Location = new Point(177, 37);
            this.dateTimePickerTo.Name = "dateTimePickerTo";
            this.dateTimePickerTo.Size = new Size(110, 21);
            this.dateTimePickerTo.TabIndex = 14;
            this.dateTimePickerTo.ValueChanged += new System.EventHandler(this.dateTimePickerTo_ValueChanged);
            //
            // label1
            //
            this.label1.Location = new Point(3, 36);
            this.label1.Name = "label1";
            this.label1.Size = new Size(23, 23);
            this.label1.TabIndex = 47;
            this.label1.Text = "从";
            this.label1.TextAlign = ContentAlignment.MiddleCenter;
            //
            // dateTimePickerFrom
            //
            this.dateTimePickerFrom.Location = new Point(32, 37);
            this.dateTimePickerFrom.Name = "dateTimePickerFrom";
            this.dateTimePickerFrom.Size = new Size(110, 21);
            this.dateTimePickerFrom.TabIndex = 13;
            //
            // buttonClose
            //
            this.buttonClose.DialogResult = DialogResult.Cancel;
            this.buttonClose.Location = new Point(686, 7);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new Size(88, 23);
            this.buttonClose.TabIndex = 11;
            this.buttonClose.Text = "关闭&Q";
            this.buttonClose.MouseLeave += new System.EventHandler(this.buttonClose_MouseLeave);
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            this.buttonClose.MouseMove += new MouseEventHandler(this.buttonClose_MouseMove);
            this.buttonClose.MouseHover += new System.EventHandler(this.buttonClose_MouseHover);
            //
            // buttonDelete
            //
            this.buttonDelete.Location = new Point(188, 7);
            this.buttonDelete.Name = "buttonDelete";
            this.buttonDelete.Size = new Size(88, 23);
            this.buttonDelete.TabIndex = 3;
            this.buttonDelete.Text = "删除&D";
            this.buttonDelete.MouseLeave += new System.EventHandler(this.buttonDelete_MouseLeave);
            this.buttonDelete.Click += new System.EventHandler(this.buttonDelete_Click);
            this.buttonDelete.MouseMove += new MouseEventHandler(this.buttonDelete_MouseMove);
            this.buttonDelete.MouseHover += new System.EventHandler(this.buttonDelete_MouseHover);
            //
            // buttonModify
            //
            this.buttonModify.Location = new Point(97, 7);
            this.buttonModify.Name = "buttonModify";
            this.buttonModify.Size = new Size(88, 23);
            this.buttonModify.TabIndex = 2;
            this.buttonModify.Text = "修改&M";
            this.buttonModify.MouseLeave += new System.EventHandler(this.buttonModify_MouseLeave);
            this.buttonModify.Click += new System.EventHandler(this.buttonModify_Click);
            this.buttonModify.MouseMove += new MouseEventHandler(this.buttonModify_MouseMove);
            this.buttonModify.MouseHover += new System.EventHandler(this.buttonModify_MouseHover);
            //
            // buttonNew
            //
            this.buttonNew.Location = new Point(6, 7);
            this.buttonNew.Name = "buttonNew";
            this.buttonNew.Size = new Size(88, 23);
            this.buttonNew.TabIndex = 1;
            this.buttonNew.Text = "新增&N";
            this.buttonNew.MouseLeave += new System.EventHandler(this.buttonNew_MouseLeave);
            this.buttonNew.Click += new System.EventHandler(this.buttonNew_Click);
            this.buttonNew.MouseMove += new MouseEventHandler(this.buttonNew_MouseMove);
            this.buttonNew.MouseHover += new System.EventHandler(this.buttonNew_MouseHover);
            //
            // buttonRefreshLoanList
            //
            this.buttonRefreshLoanList.Location = new Point(298, 36);
            this.buttonRefreshLoanList.Name = "buttonRefreshLoanList";
            this.buttonRefreshLoanList.Size = new Size(194, 23);
            this.buttonRefreshLoanList.TabIndex = 15;
            this.buttonRefreshLoanList.Text = "按照此日期范围刷新借出单列表&R";
            this.buttonRefreshLoanList.MouseLeave += new System.EventHandler(this.buttonRefreshLoanList_MouseLeave);
            this.buttonRefreshLoanList.Click += new System.EventHandler(this.buttonRefreshLoanList_Click);
            this.buttonRefreshLoanList.MouseMove += new MouseEventHandler(this.buttonRefreshLoanList_MouseMove);
            this.buttonRefreshLoanList.MouseHover += new System.EventHandler(this.buttonRefreshLoanList_MouseHover);
            //
            // dataGridViewList
            //
            this.dataGridViewList.AllowUserToAddRows = false;
            this.dataGridViewList.AllowUserToDeleteRows = false;
            dataGridViewCellStyle1.BackColor = Color.FromArgb(240, 240, 240);
            dataGridViewCellStyle1.FormatProvider = new CultureInfo("zh-CN");
            this.dataGridViewList.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridViewList.BackgroundColor = SystemColors.ActiveCaptionText;
            dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = SystemColors.Control;
            dataGridViewCellStyle2.Font = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle2.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle2.FormatProvider = new CultureInfo("zh-CN");
            dataGridViewCellStyle2.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = DataGridViewTriState.True;
            this.dataGridViewList.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dataGridViewList.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewList.Columns.AddRange(new DataGridViewColumn[] {
            this.借出单编号,
            this.借出日期,
            this.商品往来单位,
            this.总金额,
            this.归还状态,
            this.经手人,
            this.备注});
            this.dataGridViewList.ContextMenuStrip = this.contextMenuStrip;
            this.dataGridViewList.Location = new Point(6, 65);
            this.dataGridViewList.MultiSelect = false;
            this.dataGridViewList.Name = "dataGridViewList";
            this.dataGridViewList.ReadOnly = true;
            this.dataGridViewList.RowTemplate.Height = 23;
            this.dataGridViewList.ScrollBars = ScrollBars.Vertical;
            this.dataGridViewList.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewList.Size = new Size(763, 435);
            this.dataGridViewList.TabIndex = 431;
            this.dataGridViewList.Text = "dataGridView1";
            this.dataGridViewList.MouseDown += new MouseEventHandler(this.dataGridViewList_MouseDown);
            this.dataGridViewList.CellMouseLeave += new DataGridViewCellEventHandler(this.dataGridViewList_CellMouseLeave);
            this.dataGridViewList.KeyDown += new KeyEventHandler(this.dataGridViewList_KeyDown);
            this.dataGridViewList.CellDoubleClick += new DataGridViewCellEventHandler(this.dataGridViewList_CellDoubleClick);
            this.dataGridViewList.MouseMove += new MouseEventHandler(this.dataGridViewList_MouseMove);
            this.dataGridViewList.CellMouseEnter += new DataGridViewCellEventHandler(this.dataGridViewList_CellMouseEnter);
            this.dataGridViewList.Sorted += new System.EventHandler(this.dataGridViewList_Sorted);
            this.dataGridViewList.ColumnWidthChanged += new DataGridViewColumnEventHandler(this.dataGridViewList_ColumnWidthChanged);
            this.dataGridViewList.Resize += new System.EventHandler(this.dataGridViewList_Resize);
            //
            // 借出单编号
            //
            this.借出单编号.DataPropertyName = "借出单编号";
            dataGridViewCellStyle3.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle3.FormatProvider = new CultureInfo("zh-CN");
            this.借出单编号.DefaultCellStyle = dataGridViewCellStyle3;
            this.借出单编号.HeaderText = "借出单编号";
            this.借出单编号.Name = "借出单编号";
            this.借出单编号.ReadOnly = true;
            //
            // 借出日期
            //
            this.借出日期.DataPropertyName = "借出日期";
            dataGridViewCellStyle4.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle4.Format = "D";
            dataGridViewCellStyle4.FormatProvider = new CultureInfo("zh-CN");
            dataGridViewCellStyle4.NullValue = null;
            this.借出日期.DefaultCellStyle = dataGridViewCellStyle4;
            this.借出日期.HeaderText = "借出日期";
            this.借出日期.Name = "借出日期";
            this.借出日期.ReadOnly = true;
            //
            // 商品往来单位
            //
            this.商品往来单位.DataPropertyName = "债务人";
            dataGridViewCellStyle5.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle5.FormatProvider = new CultureInfo("zh-CN");
            this.商品往来单位.DefaultCellStyle = dataGridViewCellStyle5;
            this.商品往来单位.HeaderText = "商品往来单位";
            this.商品往来单位.Name = "商品往来单位";
            this.商品往来单位.ReadOnly = true;
            //
            // 总金额
            //
            this.总金额.DataPropertyName = "总金额";
            dataGridViewCellStyle6.Alignment = DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle6.Format = "C2";
            dataGridViewCellStyle6.FormatProvider = new CultureInfo("zh-CN");
            dataGridViewCellStyle6.NullValue = null;
            this.总金额.DefaultCellStyle = dataGridViewCellStyle6;
            this.总金额.HeaderText = "总金额";
            this.总金额.Name = "总金额";
            this.总金额.ReadOnly = true;
            //
            // 归还状态
            //
            this.归还状态.DataPropertyName = "归还状态";
            dataGridViewCellStyle7.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle7.FormatProvider = new CultureInfo("zh-CN");
            this.归还状态.DefaultCellStyle = dataGridViewCellStyle7;
            this.归还状态.HeaderText = "归还状态";
            this.归还状态.Name = "归还状态";
            this.归还状态.ReadOnly = true;
            //
            // 经手人
            //
            this.经手人.DataPropertyName = "经手人";
            dataGridViewCellStyle8.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle8.FormatProvider = new CultureInfo("zh-CN");
            this.经手人.DefaultCellStyle = dataGridViewCellStyle8;
            this.经手人.HeaderText = "经手人";
            this.经手人.Name = "经手人";
            this.经手人.ReadOnly = true;
            //
            // 备注
            //
            this.备注.DataPropertyName = "备注";
            dataGridViewCellStyle9.Alignment = DataGridViewContentAlignment.MiddleLeft;
            this.备注.DefaultCellStyle = dataGridViewCellStyle9;
            this.备注.HeaderText = "备注";
            this.备注.Name = "备注";
            this.备注.ReadOnly = true;
            //
            // contextMenuStrip
            //
            this.contextMenuStrip.Items.AddRange(new ToolStripItem[] {
            this.新增ToolStripMenuItem,
            this.修改ToolStripMenuItem,
            this.删除ToolStripMenuItem,
            this.还入ToolStripMenuItem,
            this.从中选择商品ToolStripMenuItem});
            this.contextMenuStrip.Name = "contextMenuStrip";
            this.contextMenuStrip.Size = new Size(143, 114);
            //
            // 新增ToolStripMenuItem
            //
            this.新增ToolStripMenuItem.Name = "新增ToolStripMenuItem";
            this.新增ToolStripMenuItem.Size = new Size(142, 22);
            this.新增ToolStripMenuItem.Text = "新增";
            this.新增ToolStripMenuItem.Click += new System.EventHandler(this.新增ToolStripMenuItem_Click);
            //
            // 修改ToolStripMenuItem
            //
            this.修改ToolStripMenuItem.Name = "修改ToolStripMenuItem";
            this.修改ToolStripMenuItem.Size = new Size(142, 22);
            this.修改ToolStripMenuItem.Text = "修改";
            this.修改ToolStripMenuItem.Click += new System.EventHandler(this.修改ToolStripMenuItem_Click);
            //
            // 删除ToolStripMenuItem
            //
            this.删除ToolStripMenuItem.Name = "删除ToolStripMenuItem";
            this.删除ToolStripMenuItem.Size = new Size(142, 22);
            this.删除ToolStripMenuItem.Text = "删除";
            this.删除ToolStripMenuItem.Click += new System.EventHandler(this.删除ToolStripMenuItem_Click);
            //
            // 还入ToolStripMenuItem
            //
            this.还入ToolStripMenuItem.Name = "还入ToolStripMenuItem";
            this.还入ToolStripMenuItem.Size = new Size(142, 22);
            this.还入ToolStripMenuItem.Text = "还入";
            this.还入ToolStripMenuItem.Click += new System.EventHandler(this.buttonReturn_Click);
            //
            // 从中选择商品ToolStripMenuItem
            //
            this.从中选择商品ToolStripMenuItem.Name = "从中选择商品ToolStripMenuItem";
            this.从中选择商品ToolStripMenuItem.Size = new Size(142, 22);
            this.从中选择商品ToolStripMenuItem.Text = "从中选择商品";
            this.从中选择商品ToolStripMenuItem.Click += new System.EventHandler(this.BtSelect_Click);
            //
            // panelFind
            //
            this.panelFind.AutoScroll = true;
            this.panelFind.BackColor = SystemColors.ActiveCaptionText;
            this.panelFind.BorderStyle = BorderStyle.FixedSingle;
            this.panelFind.Controls.Add(this.buttonClear);
            this.panelFind.Controls.Add(this.groupBox2);
            this.panelFind.Controls.Add(this.groupBox1);
            this.panelFind.Controls.Add(this.label12);
            this.panelFind.Controls.Add(this.buttonFind);
            this.panelFind.Location = new Point(6, 65);
            this.panelFind.Name = "panelFind";
            this.panelFind.Size = new Size(171, 429);
            this.panelFind.TabIndex = 432;
            this.panelFind.Visible = false;
            //
            // buttonClear
            //
            this.buttonClear.Location = new Point(3, 640);
            this.buttonClear.Name = "buttonClear";
            this.buttonClear.Size = new Size(68, 23);
            this.buttonClear.TabIndex = 105;
            this.buttonClear.Text = "清除条件&C";
            this.buttonClear.MouseLeave += new System.EventHandler(this.buttonClear_MouseLeave);
            this.buttonClear.Click += new System.EventHandler(this.buttonClear_Click);
            this.buttonClear.MouseMove += new MouseEventHandler(this.buttonClear_MouseMove);
            this.buttonClear.MouseHover += new System.EventHandler(this.buttonClear_MouseHover);
            //
            // groupBox2
            //
            this.groupBox2.Controls.Add(this.comboBoxWarehouse);
            this.groupBox2.Controls.Add(this.label7);
            this.groupBox2.Controls.Add(this.textBoxAmountTo);
            this.groupBox2.Controls.Add(this.label15);
            this.groupBox2.Controls.Add(this.label16);
            this.groupBox2.Controls.Add(this.textBoxAmountFrom);
            this.groupBox2.Controls.Add(this.label14);
            this.groupBox2.Controls.Add(this.textBoxPriceTo);
            this.groupBox2.Controls.Add(this.label5);
            this.groupBox2.Controls.Add(this.label13);
            this.groupBox2.Controls.Add(this.textBoxPriceFrom);
            this.groupBox2.Controls.Add(this.label4);
            this.groupBox2.Controls.Add(this.buttonSelectMerchandise);
            this.groupBox2.Controls.Add(this.textBoxMerchandiseName);
            this.groupBox2.Controls.Add(this.label3);
            this.groupBox2.Location = new Point(3, 351);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new Size(147, 282);
            this.groupBox2.TabIndex = 102;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "借出单详细信息";
            //
            // comboBoxWarehouse
            //
            this.comboBoxWarehouse.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxWarehouse.FormattingEnabled = true;
            this.comboBoxWarehouse.Location = new Point(28, 36);
            this.comboBoxWarehouse.Name = "comboBoxWarehouse";
            this.comboBoxWarehouse.Size = new Size(110, 20);
            this.comboBoxWarehouse.TabIndex = 1;
            //
            // label7
            //
            this.label7.Location = new Point(2, 17);
            this.label7.Name = "label7";
            this.label7.Size = new Size(130, 18);
            this.label7.TabIndex = 68;
            this.label7.Text = "店铺/仓库";
            this.label7.TextAlign = ContentAlignment.MiddleLeft;
            //
            // textBoxAmountTo
            //
            this.textBoxAmountTo.Location = new Point(28, 254);
            this.textBoxAmountTo.Name = "textBoxAmountTo";
            this.textBoxAmountTo.Size = new Size(110, 21);
            this.textBoxAmountTo.TabIndex = 7;
            this.textBoxAmountTo.TextAlign = HorizontalAlignment.Center;
            //
            // label15
            //
            this.label15.Location = new Point(2, 253);
            this.label15.Name = "label15";
            this.label15.Size = new Size(23, 23);
            this.label15.TabIndex = 66;
            this.label15.Text = "到";
            this.label15.TextAlign = ContentAlignment.MiddleCenter;
            //
            // label16
            //
            this.label16.Location = new Point(2, 231);
            this.label16.Name = "label16";
            this.label16.Size = new Size(23, 23);
            this.label16.TabIndex = 65;
            this.label16.Text = "从";
            this.label16.TextAlign = ContentAlignment.MiddleCenter;
            //
            // textBoxAmountFrom
            //
            this.textBoxAmountFrom.Location = new Point(28, 232);
            this.textBoxAmountFrom.Name = "textBoxAmountFrom";
            this.textBoxAmountFrom.Size = new Size(110, 21);
            this.textBoxAmountFrom.TabIndex = 6;
            this.textBoxAmountFrom.TextAlign = HorizontalAlignment.Center;
            //
            // label14
            //
            this.label14.Location = new Point(2, 213);
            this.label14.Name = "label14";
            this.label14.Size = new Size(130, 16);
            this.label14.TabIndex = 63;
            this.label14.Text = "借出数量范围";
            this.label14.TextAlign = ContentAlignment.MiddleLeft;
            //
            // textBoxPriceTo
            //
            this.textBoxPriceTo.Location = new Point(28, 188);
            this.textBoxPriceTo.Name = "textBoxPriceTo";
            this.textBoxPriceTo.Size = new Size(110, 21);
            this.textBoxPriceTo.TabIndex = 5;
            this.textBoxPriceTo.TextAlign = HorizontalAlignment.Center;
            //
            // label5
            //
            this.label5.Location = new Point(2, 187);
            this.label5.Name = "label5";
            this.label5.Size = new Size(23, 23);
            this.label5.TabIndex = 61;
            this.label5.Text = "到";
            this.label5.TextAlign = ContentAlignment.MiddleCenter;
            //
            // label13
            //
            this.label13.Location = new Point(2, 165);
            this.label13.Name = "label13";
            this.label13.Size = new Size(23, 23);
            this.label13.TabIndex = 60;
            this.label13.Text = "从";
            this.label13.TextAlign = ContentAlignment.MiddleCenter;
            //
            // textBoxPriceFrom
            //
            this.textBoxPriceFrom.Location = new Point(28, 166);
            this.textBoxPriceFrom.Name = "textBoxPriceFrom";
            this.textBoxPriceFrom.Size = new Size(110, 21);
            this.textBoxPriceFrom.TabIndex = 4;
            this.textBoxPriceFrom.TextAlign = HorizontalAlignment.Center;
            //
            // label4
            //
            this.label4.Location = new Point(2, 148);
            this.label4.Name = "label4";
            this.label4.Size = new Size(130, 16);
            this.label4.TabIndex = 58;
            this.label4.Text = "借出单价范围";
            this.label4.TextAlign = ContentAlignment.MiddleLeft;
            //
            // buttonSelectMerchandise
            //
            this.buttonSelectMerchandise.Font = new Font("宋体", 3.75F);
            this.buttonSelectMerchandise.Location = new Point(117, 63);
            this.buttonSelectMerchandise.Name = "buttonSelectMerchandise";
            this.buttonSelectMerchandise.Size = new Size(21, 20);
            this.buttonSelectMerchandise.TabIndex = 2;
            this.buttonSelectMerchandise.Text = "...";
            this.buttonSelectMerchandise.Click += new System.EventHandler(this.buttonSelectMerchandise_Click);
            //
            // textBoxMerchandiseName
            //
            this.textBoxMerchandiseName.Location = new Point(28, 86);
            this.textBoxMerchandiseName.Multiline = true;
            this.textBoxMerchandiseName.Name = "textBoxMerchandiseName";
            this.textBoxMerchandiseName.Size = new Size(110, 54);
            this.textBoxMerchandiseName.TabIndex = 3;
            this.textBoxMerchandiseName.KeyPress += new KeyPressEventHandler(this.textBoxMerchandiseName_KeyPress);
            this.textBoxMerchandiseName.TextChanged += new System.EventHandler(this.textBoxMerchandiseName_TextChanged);
            //
            // label3
            //
            this.label3.Location = new Point(2, 65);
            this.label3.Name = "label3";
            this.label3.Size = new Size(130, 16);
            this.label3.TabIndex = 55;
            this.label3.Text = "商品";
            this.label3.TextAlign = ContentAlignment.MiddleLeft;
            //
            // groupBox1
            //
            this.groupBox1.Controls.Add(this.textBoxMemoKeyword);
            this.groupBox1.Controls.Add(this.label17);
            this.groupBox1.Controls.Add(this.textBoxBillID);
            this.groupBox1.Controls.Add(this.label25);
            this.groupBox1.Controls.Add(this.label22);
            this.groupBox1.Controls.Add(this.label21);
            this.groupBox1.Controls.Add(this.dateTimePickerFindTo);
            this.groupBox1.Controls.Add(this.dateTimePickerFindFrom);
            this.groupBox1.Controls.Add(this.label20);
            this.groupBox1.Controls.Add(this.textBoxMoneyTo);
            this.groupBox1.Controls.Add(this.label10);
            this.groupBox1.Controls.Add(this.label11);
            this.groupBox1.Controls.Add(this.textBoxMoneyFrom);
            this.groupBox1.Controls.Add(this.label9);
            this.groupBox1.Controls.Add(this.comboBoxStaff);
            this.groupBox1.Controls.Add(this.label8);
            this.groupBox1.Controls.Add(this.comboBoxVendor);
            this.groupBox1.Controls.Add(this.label6);
            this.groupBox1.Location = new Point(3, 24);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(148, 321);
            this.groupBox1.TabIndex = 101;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "借出单基本信息";
            //
            // textBoxMemoKeyword
            //
            this.textBoxMemoKeyword.Location = new Point(28, 296);
            this.textBoxMemoKeyword.Name = "textBoxMemoKeyword";
            this.textBoxMemoKeyword.Size = new Size(110, 21);
            this.textBoxMemoKeyword.TabIndex = 20;
            this.textBoxMemoKeyword.TextAlign = HorizontalAlignment.Center;
            //
            // label17
            //
            this.label17.Location = new Point(2, 278);
            this.label17.Name = "label17";
            this.label17.Size = new Size(130, 16);
            this.label17.TabIndex = 204;
            this.label17.Text = "备注";
            this.label17.TextAlign = ContentAlignment.MiddleLeft;
            //
            // textBoxBillID
            //
            this.textBoxBillID.Location = new Point(28, 106);
            this.textBoxBillID.Name = "textBoxBillID";
            this.textBoxBillID.Size = new Size(110, 21);
            this.textBoxBillID.TabIndex = 5;
            this.textBoxBillID.TextAlign = HorizontalAlignment.Center;
            //
            // label25
            //
            this.label25.Location = new Point(2, 87);
            this.label25.Name = "label25";
            this.label25.Size = new Size(130, 16);
            this.label25.TabIndex = 203;
            this.label25.Text = "借出单编号";
            this.label25.TextAlign = ContentAlignment.MiddleLeft;
            //
            // label22
            //
            this.label22.Location = new Point(2, 62);
            this.label22.Name = "label22";
            this.label22.Size = new Size(23, 23);
            this.label22.TabIndex = 55;
            this.label22.Text = "到";
            this.label22.TextAlign = ContentAlignment.MiddleCenter;
            //
            // label21
            //
            this.label21.Location = new Point(2, 34);
            this.label21.Name = "label21";
            this.label21.Size = new Size(23, 23);
            this.label21.TabIndex = 54;
            this.label21.Text = "从";
            this.label21.TextAlign = ContentAlignment.MiddleCenter;
            //
            // dateTimePickerFindTo
            //
            this.dateTimePickerFindTo.Location = new Point(28, 63);
            this.dateTimePickerFindTo.Name = "dateTimePickerFindTo";
            this.dateTimePickerFindTo.Size = new Size(110, 21);
            this.dateTimePickerFindTo.TabIndex = 2;
            //
            // dateTimePickerFindFrom
            //
            this.dateTimePickerFindFrom.Location = new Point(28, 36);
            this.dateTimePickerFindFrom.Name = "dateTimePickerFindFrom";
            this.dateTimePickerFindFrom.Size = new Size(110, 21);
            this.dateTimePickerFindFrom.TabIndex = 1;
            //
            // label20
            //
            this.label20.Location = new Point(2, 17);
            this.label20.Name = "label20";
            this.label20.Size = new Size(130, 16);
            this.label20.TabIndex = 57;
            this.label20.Text = "借出日期";
            this.label20.TextAlign = ContentAlignment.MiddleLeft;
            //
            // textBoxMoneyTo
            //
            this.textBoxMoneyTo.Location = new Point(28, 254);
            this.textBoxMoneyTo.Name = "textBoxMoneyTo";
            this.textBoxMoneyTo.Size = new Size(110, 21);
            this.textBoxMoneyTo.TabIndex = 16;
            this.textBoxMoneyTo.TextAlign = HorizontalAlignment.Center;
            //
            // label10
            //
            this.label10.Location = new Point(2, 253);
            this.label10.Name = "label10";
            this.label10.Size = new Size(23, 23);
            this.label10.TabIndex = 51;
            this.label10.Text = "到";
            this.label10.TextAlign = ContentAlignment.MiddleCenter;
            //
            // label11
            //
            this.label11.Location = new Point(2, 231);
            this.label11.Name = "label11";
            this.label11.Size = new Size(23, 23);
            this.label11.TabIndex = 50;
            this.label11.Text = "从";
            this.label11.TextAlign = ContentAlignment.MiddleCenter;
            //
            // textBoxMoneyFrom
            //
            this.textBoxMoneyFrom.Location = new Point(28, 232);
            this.textBoxMoneyFrom.Name = "textBoxMoneyFrom";
            this.textBoxMoneyFrom.Size = new Size(110, 21);
            this.textBoxMoneyFrom.TabIndex = 15;
            this.textBoxMoneyFrom.TextAlign = HorizontalAlignment.Center;
            //
            // label9
            //
            this.label9.Location = new Point(2, 214);
            this.label9.Name = "label9";
            this.label9.Size = new Size(130, 16);
            this.label9.TabIndex = 48;
            this.label9.Text = "总金额范围";
            this.label9.TextAlign = ContentAlignment.MiddleLeft;
            //
            // comboBoxStaff
            //
            this.comboBoxStaff.FormattingEnabled = true;
            this.comboBoxStaff.Location = new Point(28, 191);
            this.comboBoxStaff.Name = "comboBoxStaff";
            this.comboBoxStaff.Size = new Size(110, 20);
            this.comboBoxStaff.TabIndex = 10;
            //
            // label8
            //
            this.label8.Location = new Point(2, 172);
            this.label8.Name = "label8";
            this.label8.Size = new Size(130, 16);
            this.label8.TabIndex = 46;
            this.label8.Text = "经手人";
            this.label8.TextAlign = ContentAlignment.MiddleLeft;
            //
            // comboBoxVendor
            //
            this.comboBoxVendor.FormattingEnabled = true;
            this.comboBoxVendor.Location = new Point(28, 149);
            this.comboBoxVendor.Name = "comboBoxVendor";
            this.comboBoxVendor.Size = new Size(110, 20);
            this.comboBoxVendor.TabIndex = 8;
            this.comboBoxVendor.Leave += new System.EventHandler(this.comboBoxVendor_Leave);
            //
            // label6
            //
            this.label6.Location = new Point(2, 130);
            this.label6.Name = "label6";
            this.label6.Size = new Size(130, 16);
            this.label6.TabIndex = 42;
            this.label6.Text = "商品往来单位";
            this.label6.TextAlign = ContentAlignment.MiddleLeft;
            //
            // label12
            //
            this.label12.BackColor = SystemColors.ButtonFace;
            this.label12.Dock = DockStyle.Top;
            this.label12.Location = new Point(0, 0);
            this.label12.Name = "label12";
            this.label12.Size = new Size(152, 23);
            this.label12.TabIndex = 54;
            this.label12.Text = "查找条件";
            this.label12.TextAlign = ContentAlignment.MiddleCenter;
            //
            // buttonFind
            //
            this.buttonFind.Location = new Point(81, 640);
            this.buttonFind.Name = "buttonFind";
            this.buttonFind.Size = new Size(68, 23);
            this.buttonFind.TabIndex = 106;
            this.buttonFind.Text = "查找&Enter";
            this.buttonFind.MouseLeave += new System.EventHandler(this.buttonFind_MouseLeave);
            this.buttonFind.Click += new System.EventHandler(this.buttonFind_Click);
            this.buttonFind.MouseMove += new MouseEventHandler(this.buttonFind_MouseMove);
            this.buttonFind.MouseHover += new System.EventHandler(this.buttonFind_MouseHover);
            //
            // buttonReturn
            //
            this.buttonReturn.Location = new Point(279, 7);
            this.buttonReturn.Name = "buttonReturn";
            this.buttonReturn.Size = new Size(88, 23);
            this.buttonReturn.TabIndex = 4;
            this.buttonReturn.Text = "还入&O";
            this.buttonReturn.MouseLeave += new System.EventHandler(this.buttonReturn_MouseLeave);
            this.buttonReturn.Click += new System.EventHandler(this.buttonReturn_Click);
            this.buttonReturn.MouseMove += new MouseEventHandler(this.buttonReturn_MouseMove);
            this.buttonReturn.MouseHover += new System.EventHandler(this.buttonReturn_MouseHover);
            //
            // BtSelect
            //
            this.BtSelect.Location = new Point(464, 7);
            this.BtSelect.Name = "BtSelect";
            this.BtSelect.Size = new Size(103, 23);
            this.BtSelect.TabIndex = 6;
            this.BtSelect.Text = "从中选择商品&S";
            this.BtSelect.Visible = false;
            this.BtSelect.MouseLeave += new System.EventHandler(this.BtSelect_MouseLeave);
            this.BtSelect.Click += new System.EventHandler(this.BtSelect_Click);
            this.BtSelect.MouseMove += new MouseEventHandler(this.BtSelect_MouseMove);
            this.BtSelect.MouseHover += new System.EventHandler(this.BtSelect_MouseHover);
            //
            // FormMerchandiseLoan
            //
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.buttonClose;
            this.ClientSize = new Size(780, 506);
            this.Controls.Add(this.BtSelect);
            this.Controls.Add(this.labelKeyTip);
            this.Controls.Add(this.labelDetailTip);
            this.Controls.Add(this.buttonReturn);
            this.Controls.Add(this.panelFind);
            this.Controls.Add(this.dataGridViewList);
            this.Controls.Add(this.buttonHelp);
            this.Controls.Add(this.buttonOpenFind);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.dateTimePickerTo);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.dateTimePickerFrom);
            this.Controls.Add(this.buttonClose);
            this.Controls.Add(this.buttonDelete);
            this.Controls.Add(this.buttonModify);
            this.Controls.Add(this.buttonNew);
            this.Controls.Add(this.buttonRefreshLoanList);
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new Size(788, 540);
            this.Name = "FormMerchandiseLoan";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.Manual;
            this.Text = "商品借出管理";
            this.Resize += new System.EventHandler(this.FormMerchandiseLoan_Resize);
            this.Activated += new System.EventHandler(this.FormMerchandiseLoan_Activated);
            this.KeyDown += new KeyEventHandler(this.FormMerchandiseLoan_KeyDown);
            this.Load += new System.EventHandler(this.FormMerchandiseLoan_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewList)).EndInit();
            this.contextMenuStrip.ResumeLayout(false);
            this.panelFind.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void FormMerchandiseLoan_Load(object sender, System.EventArgs e)
        {
            // This call is made on the form's controls before the window is first redrawn and
            // before any data is loaded.
            ClassInterface.SetImeToHangul(this.Controls);

            this.Refresh();         //打开窗口屏蔽界面，装载数据，通过窗口刷新来遮盖住难看的界面变化过程

            //开启键盘监视功能
            KeyPreview = true;

            // The first of the current month is built by formatting "yyyy-MM" and appending "-01".
            // For example, any day in March gives the 1st of March.
            dateTimePickerFrom.Value = System.DateTime.Parse(System.DateTime.Now.ToString("yyyy-MM") + "-01");
            // This is the first of next month minus one day, which is the last day of this month.
            // For example, in March it is the 1st of April minus one day, the 31st of March.
            // AddMonths also rolls December over into January of the next year.
            dateTimePickerTo.Value = System.DateTime.Parse(System.DateTime.Now.AddMonths(1).ToString("yyyy-MM") + "-01").AddDays(-1);

            // The find pickers start on the same month as the list range. Opening the find panel
            // later copies the list range into them again.
            dateTimePickerFindFrom.Value = System.DateTime.Parse(System.DateTime.Now.ToString("yyyy-MM") + "-01");
            dateTimePickerFindTo.Value = System.DateTime.Parse(System.DateTime.Now.AddMonths(1).ToString("yyyy-MM") + "-01").AddDays(-1);

            //设置为初始状态，在查找感兴趣的商品时，可以重新装载商品列表
            FormMain.MerchandiseInfo.MerchandiseListLoaded = false;
            // Both merchandise flags are cleared together, so the first merchandise lookup in the
            // find panel reloads both the list and the categories.
            FormMain.MerchandiseInfo.CategoryListLoaded = false;

            //如果用户无权修改单据信息，则禁用修改和删除按钮及菜单项
            if (!FormMain.currentStaffModifyPermission)
            {
                // These four stay disabled for the life of the form, because EnableButtons only
                // re-enables Modify and Delete when the same permission is set.
                buttonModify.Enabled = false;
                buttonDelete.Enabled = false;
                删除ToolStripMenuItem.Enabled = false;
                修改ToolStripMenuItem.Enabled = false;
            }
        }

        private void FormMerchandiseLoan_Activated(object sender, System.EventArgs e)
        {
            //只有初次显示时才根据设置显示窗口
            if (FirstActive)
            {
                // Activated fires each time the form regains focus; this flag limits maximising
                // and loading to the first time.
                FirstActive = false;

                //缺省最大化显示窗口
                WindowState = FormWindowState.Maximized;

                this.Refresh();
                // Buttons are disabled while loading so no command runs against a half-loaded
                // list.
                EnableButtons(false);
                // The wait message is shown around a call that runs on the UI thread. If
                // RefreshLoanList fails it shows its own error, and the buttons are still
                // re-enabled below.
                ClassWaitMessage WM = new ClassWaitMessage("正在装载数据，请稍候......");
                WM.Show();
                RefreshLoanList();
                WM.Hide();
                EnableButtons(true);
                //初始输入焦点定位在列表上，方便修改和删除
                dataGridViewList.Focus();
                // Select mode is applied after EnableButtons(true), which would otherwise
                // re-enable New, Return and the others.
                if(isSelectForReturn)
                {
                    //如果以退货选择模式运行，则只能选择完成退货操作，不允许其他操作
                    setSelectForReturn();
                }
            }
        }

        /// <summary>
        /// Locks the form into choosing only. The Delete, Insert and Enter keys are already ignored
        /// in select mode by dataGridViewList_KeyDown, and the context menu limits itself in
        /// dataGridViewList_MouseDown, so only BtSelect, double-click and the 从中选择商品 item remain
        /// for acting on a loan.
        /// </summary>
        private void setSelectForReturn()
        {
            // BtSelect calls buttonModify_Click directly, so disabling buttonModify here does not
            // stop a loan from being chosen.
            buttonNew.Enabled = false;
            buttonModify.Enabled = false;
            buttonDelete.Enabled = false;
            buttonReturn.Enabled = false;
            // BtSelect is hidden by the designer, so this is the only place that makes it visible.
            BtSelect.Visible = true;
        }

        /// <summary>
        /// DW and DH are positive when the form shrinks and negative when it grows. For example,
        /// growing from width 788 to 1000 gives DW = -212, so buttonHelp.Left -= -212 moves it 212
        /// pixels right.
        /// </summary>
        private void FormMerchandiseLoan_Resize(object sender, System.EventArgs e)
        {
            //计算当前窗口尺寸变化
            int DW = WindowWidth - this.Width;
            int DH = WindowHeight - this.Height;

            // Layoutting makes dataGridViewList_ColumnWidthChanged skip its own resize while
            // column widths are adjusted here.
            Layoutting = true;
            // The grid takes the whole size change, and the find panel then copies the grid height
            // so the two stay level.
            ClassInterface.ResizeDataGridView(ref dataGridViewList, DW, DH);
            Layoutting = false;

            //保证查找面板的宽度
            panelFind.Height = dataGridViewList.Height;

            //移动右上角按钮位置
            buttonHelp.Left -= DW;
            // Only Help and Close move with the right edge; the other top buttons keep their left
            // positions.
            buttonClose.Left -= DW;

            // The new size is stored so the next Resize applies only the change since this one.
            WindowWidth = this.Width;
            WindowHeight = this.Height;
        }

        /// <summary>
        /// The context menu items call the button handlers, so they pass the same checks. 还入 and
        /// 从中选择商品 are wired straight to buttonReturn_Click and BtSelect_Click in
        /// InitializeComponent.
        /// </summary>
        private void 新增ToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            buttonNew_Click(sender, e);
        }

        private void 修改ToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            buttonModify_Click(sender, e);
        }

        private void 删除ToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            buttonDelete_Click(sender, e);
        }

        private void buttonNew_MouseHover(object sender, System.EventArgs e)
        {
            // The tip goes 20 pixels right of and below the last position recorded by this
            // button's MouseMove handler. Each hover handler sets the text to the Alt shortcut
            // from the button's own & mnemonic.
            labelKeyTip.Left = MouseX + 20;
            labelKeyTip.Top = MouseY + 20;
            labelKeyTip.Text = "Alt+N";
            labelKeyTip.Show();
        }

        private void buttonNew_MouseLeave(object sender, System.EventArgs e)
        {
            // Leaving any button hides the shared tip label, which all the buttons reuse.
            labelKeyTip.Hide();
        }

        private void buttonNew_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // e.X is relative to the button, so adding Left gives a form coordinate. e.Y is used
            // alone because the top buttons sit near the form's top edge.
            MouseX = e.X + buttonNew.Left;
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
            // The same conversion as buttonNew_MouseMove: the button-relative X plus the button's
            // Left gives a form X, and Y is used as it is.
            MouseX = e.X + buttonModify.Left;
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
            // Delete, Return, OpenFind, BtSelect and Help all record the pointer this way for
            // their hover tips.
            MouseX = e.X + buttonDelete.Left;
            MouseY = e.Y;
        }

        private void buttonReturn_MouseHover(object sender, System.EventArgs e)
        {
            labelKeyTip.Left = MouseX + 20;
            labelKeyTip.Top = MouseY + 20;
            labelKeyTip.Text = "Alt+O";
            labelKeyTip.Show();
        }

        private void buttonReturn_MouseLeave(object sender, System.EventArgs e)
        {
            labelKeyTip.Hide();
        }

        private void buttonReturn_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            MouseX = e.X + buttonReturn.Left;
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
            MouseX = e.X + buttonOpenFind.Left;
            MouseY = e.Y;
        }

        private void BtSelect_MouseHover(object sender, System.EventArgs e)
        {
            labelKeyTip.Left = MouseX + 20;
            labelKeyTip.Top = MouseY + 20;
            labelKeyTip.Text = "Alt+S";
            labelKeyTip.Show();
        }

        private void BtSelect_MouseLeave(object sender, System.EventArgs e)
        {
            labelKeyTip.Hide();
        }

        private void BtSelect_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            MouseX = e.X + BtSelect.Left;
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
            MouseX = e.X + buttonHelp.Left;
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
            // The tip is moved 64 pixels left, the label's width, so it stays inside the form at
            // the right edge.
            MouseX = e.X + buttonClose.Left - 64;
            MouseY = e.Y;
        }

        private void buttonRefreshLoanList_MouseHover(object sender, System.EventArgs e)
        {
            labelKeyTip.Left = MouseX + 20;
            labelKeyTip.Top = MouseY + 20;
            labelKeyTip.Text = "Alt+R";
            labelKeyTip.Show();
        }

        private void buttonRefreshLoanList_MouseLeave(object sender, System.EventArgs e)
        {
            labelKeyTip.Hide();
        }

        private void buttonRefreshLoanList_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            MouseX = e.X + buttonRefreshLoanList.Left;
            // The refresh button is on the second row, so the tip is moved down to match.
            MouseY = e.Y + 32;
        }

        private void buttonClear_MouseHover(object sender, System.EventArgs e)
        {
            // The find panel buttons place the tip only 10 pixels below the pointer, not 20.
            labelKeyTip.Left = MouseX + 20;
            labelKeyTip.Top = MouseY + 10;
            labelKeyTip.Text = "Alt+C";
            labelKeyTip.Show();
        }

        private void buttonClear_MouseLeave(object sender, System.EventArgs e)
        {
            labelKeyTip.Hide();
        }

        private void buttonClear_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // The button is inside panelFind, so the panel's offset is added as well.
            MouseX = e.X + buttonClear.Left + panelFind.Left;
            MouseY = e.Y + panelFind.Top + buttonClear.Top;
        }

        private void buttonFind_MouseHover(object sender, System.EventArgs e)
        {
            labelKeyTip.Left = MouseX + 20;
            labelKeyTip.Top = MouseY + 10;
            labelKeyTip.Text = "Alt+Enter";
            labelKeyTip.Show();
        }

        private void buttonFind_MouseLeave(object sender, System.EventArgs e)
        {
            labelKeyTip.Hide();
        }

        private void buttonFind_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // As with buttonClear, the panel offset is added because the button's Left and Top are
            // relative to panelFind.
            MouseX = e.X + buttonFind.Left + panelFind.Left;
            MouseY = e.Y + panelFind.Top + buttonFind.Top;
        }

        /// <summary>
        /// On Enter, non-empty text that fails ClassData.IsValidNumber shows the message, selects
        /// the text and keeps focus in the box; empty text passes. The other five range boxes
        /// follow the same pattern with their own wording.
        /// </summary>
        private void textBoxMoneyFrom_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                if (textBoxMoneyFrom.Text.Trim() != "" && !ClassData.IsValidNumber(textBoxMoneyFrom.Text.Trim()))
                {
                    MessageBox.Show(this, "总金额必须是不大于14位的数字（不含正负号和小数点，小数点后最多支持6位），请重新输入。", "金额无效", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    textBoxMoneyFrom.SelectAll();
                    textBoxMoneyFrom.Focus();
                    e.Handled = true;
                }
            }
        }

        private void textBoxMoneyTo_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                if (textBoxMoneyTo.Text.Trim() != "" && !ClassData.IsValidNumber(textBoxMoneyTo.Text.Trim()))
                {
                    MessageBox.Show(this, "总金额必须是不大于14位的数字（不含正负号和小数点，小数点后最多支持6位），请重新输入。", "金额无效", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    textBoxMoneyTo.SelectAll();
                    textBoxMoneyTo.Focus();
                    e.Handled = true;
                }
            }
        }

        private void textBoxPriceFrom_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                if (textBoxPriceFrom.Text.Trim() != "" && !ClassData.IsValidNumber(textBoxPriceFrom.Text.Trim()))
                {
                    MessageBox.Show(this, "单价必须是不大于14位的数字（不含正负号和小数点，小数点后最多支持6位），请重新输入。", "单价无效", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    textBoxPriceFrom.SelectAll();
                    textBoxPriceFrom.Focus();
                    e.Handled = true;
                }
            }
        }

        private void textBoxPriceTo_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                if (textBoxPriceTo.Text.Trim() != "" && !ClassData.IsValidNumber(textBoxPriceTo.Text.Trim()))
                {
                    MessageBox.Show(this, "单价必须是不大于14位的数字（不含正负号和小数点，小数点后最多支持6位），请重新输入。", "单价无效", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    textBoxPriceTo.SelectAll();
                    textBoxPriceTo.Focus();
                    e.Handled = true;
                }
            }
        }

        private void textBoxAmountFrom_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                if (textBoxAmountFrom.Text.Trim() != "" && !ClassData.IsValidNumber(textBoxAmountFrom.Text.Trim()))
                {
                    MessageBox.Show(this, "数量必须是不大于14位的数字（不含正负号和小数点，小数点后最多支持6位），请重新输入。", "数量无效", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    textBoxAmountFrom.SelectAll();
                    textBoxAmountFrom.Focus();
                    e.Handled = true;
                }
            }
        }

        private void textBoxAmountTo_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // Focus moves to the find button first, so valid input leaves the last range box
                // and goes to the button. The invalid branch then puts focus back in the box.
                buttonFind.Focus();
                if (textBoxAmountTo.Text.Trim() != "" && !ClassData.IsValidNumber(textBoxAmountTo.Text.Trim()))
                {
                    MessageBox.Show(this, "数量必须是不大于14位的数字（不含正负号和小数点，小数点后最多支持6位），请重新输入。", "数量无效", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    textBoxAmountTo.SelectAll();
                    textBoxAmountTo.Focus();
                    e.Handled = true;
                }
            }
        }

        private void buttonNew_Click(object sender, System.EventArgs e)
        {
            // An empty ID opens the input form for a new loan.
            FormInputMerchandiseLoan FormNMI = new FormInputMerchandiseLoan(this, "");
            FormNMI.ShowDialog(this);
            // Clearing Loaded forces the next find to reload, so the new loan can be found.
            Loaded = false;
            dataGridViewList.Focus();     //焦点回到当前列表上方便随时修改删除
            SetListColor();
        }

        //转义筛选表达式中的字符串值
        private static string EscapeFilterValue(string Value)
        {
            // Null becomes an empty string. A single quote is doubled so the value stays one
            // literal inside '...'; for example, A'B becomes A''B.
            if (Value == null)
            {
                return "";
            }
            return Value.Replace("'", "''");
        }

        /// <summary>
        /// The loan is looked up by exact ID in the shared list. Nothing happens if it is not
        /// there.
        /// </summary>
        public void AddDS(string LoanID)
        {
            DataRow[] DRs;
            string SelectExpression = "借出单编号='" + EscapeFilterValue(LoanID) + "'";
            // The lookup uses the shared LoanListDS, not DS, so the row has to exist there first.
            // Only its first match is copied.
            DRs = FormMain.MerchandiseLoan.LoanListDS.Tables[0].Select(SelectExpression);
            if (DRs.Length > 0)
            {
                // DS.Tables[0] has the schema of LoanListDS, since it is built by Copy or Clone,
                // so these columns exist.
                DataRow DR = DS.Tables[0].NewRow();
                // 用户编号 is copied too, although no grid column shows it.
                DR["用户编号"] = DRs[0]["用户编号"];
                DR["借出单编号"] = DRs[0]["借出单编号"];
                DR["借出日期"] = DRs[0]["借出日期"];
                DR["债务人"] = DRs[0]["债务人"];
                DR["总金额"] = DRs[0]["总金额"];
                DR["归还状态"] = DRs[0]["归还状态"];
                DR["经手人"] = DRs[0]["经手人"];
                DR["备注"] = DRs[0]["备注"];
                // The new row goes before the first row whose ID compares greater, using
                // culture-sensitive string order. This keeps a list ordered by ID in order;
                // otherwise the row is appended.
                int Pos = -1;
                for (int i = 0; i < DS.Tables[0].Rows.Count; i++)
                {
                    string CurrentLoanID = DS.Tables[0].Rows[i]["借出单编号"].ToString();
                    if (CurrentLoanID.CompareTo(LoanID) > 0)
                    {
                        Pos = i;
                        break;
                    }
                }
                // For example, inserting B002 into rows B001, B003 finds B003 at index 1, so the
                // new row goes to index 1. Inserting B009 finds no greater ID and is appended.
                if (Pos >= 0)       //需要按照可能存在的排序插入一条记录
                {
                    DS.Tables[0].Rows.InsertAt(DR, Pos);
                }
                else                //直接添加到最后
                {
                    DS.Tables[0].Rows.Add(DR);
                }
                // Colours are per cell by row index, so every row is recoloured after an insert
                // shifts the indexes.
                SetListColor();
            }
        }

        /// <summary>
        /// Writes new values into the first DS row whose ID matches OldLoanID. If no row matches,
        /// DS is left unchanged, but the colours are still reapplied.
        /// </summary>
        public void UpdateDS(string OldLoanID, string LoanID, System.DateTime LoanDate, string Vendor, decimal Money, string State, string Staff, string Memo)
        {
            for (int i = 0; i < DS.Tables[0].Rows.Count; i++)
            {
                // IDs are matched trimmed and case-insensitively, and only the first match is
                // updated. OldLoanID lets a renamed loan be found by its previous ID.
                if (DS.Tables[0].Rows[i]["借出单编号"].ToString().Trim().ToUpper() == OldLoanID.Trim().ToUpper())
                {
                    DS.Tables[0].Rows[i]["借出单编号"] = LoanID;
                    DS.Tables[0].Rows[i]["借出日期"] = LoanDate;
                    DS.Tables[0].Rows[i]["债务人"] = Vendor;
                    // Money is stored as a decimal, and the grid's C2 format shows it as currency
                    // with two decimals.
                    DS.Tables[0].Rows[i]["总金额"] = Money;
                    DS.Tables[0].Rows[i]["归还状态"] = State;
                    DS.Tables[0].Rows[i]["经手人"] = Staff;
                    DS.Tables[0].Rows[i]["备注"] = Memo;
                    break;
                }
            }
            SetListColor();
        }

        /// <summary>
        /// Opens the selected loan, in modify mode or for choosing in select mode. The row is first
        /// found in the shared list, its detail lines are loaded, and outside select mode every
        /// warehouse and the partner must pass or be restored before the input form opens.
        /// </summary>
        private void buttonModify_Click(object sender, System.EventArgs e)
        {
            string ErrorMessage = "";
            if (dataGridViewList.CurrentRow != null)
            {
                // The ID comes from column 0, 借出单编号, of the current row. It is trimmed before the
                // case-insensitive lookup in GetRowNumber.
                string LoanID = dataGridViewList[0, dataGridViewList.CurrentCellAddress.Y].Value as string;
                LoanID = LoanID.Trim();
                int RowNumber = -1;
                string VendorName = "";
                // GetRowNumber shows its own error when the ID is missing, so this method only
                // returns focus to the list.
                GetRowNumber(LoanID, ref RowNumber, ref VendorName);
                if (RowNumber < 0)
                {
                    dataGridViewList.Focus();
                    return;
                }
                // RowNumber indexes LoanListDS rows, and the same index is used in LoanDetail, so
                // the two collections must stay in the same order.
                ClassMerchandiseLoanDetail DetailItem
                    = (ClassMerchandiseLoanDetail)FormMain.MerchandiseLoan.LoanDetail[RowNumber];
                if (DetailItem.Load(ref ErrorMessage))
                {
                    bool flag = true;
                    if (!isSelectForReturn)
                    {
                        // Warehouses are checked first, and the partner is checked only when every
                        // warehouse passed. Either check may restore a deleted record after the
                        // user agrees.
                        if (!this.WarehouseExist(DetailItem, ref ErrorMessage))
                            flag = false;
                        else
                            if (!BargainerExist(VendorName, ref ErrorMessage))
                                flag = false;
                        if (flag)
                        {
                            FormInputMerchandiseLoan FormMMDI =
                                new FormInputMerchandiseLoan(this, LoanID);
                            // The input form is modal. Loaded is cleared afterwards so the next
                            // find reloads DSAll with any edits.
                            FormMMDI.ShowDialog(this);
                            Loaded = false;     //刷新数据标志
                        }

                        SetListColor();
                    }
                    else
                    {
                        // In select mode the warehouse and partner checks are skipped. The input
                        // form gets the return detail form so it can hand the choice back.
                        FormInputMerchandiseLoan FormMMDI = new FormInputMerchandiseLoan(this, frmLoanReturnDetial, LoanID, true);
                        FormMMDI.ShowDialog(this);
                    }
                }
                else
                {
                    // The detail loader's own message comes first, followed by this method's error
                    // code.
                    ErrorMessage = ErrorMessage + "错误代码：0710151910。装载借出单详细列表失败。\n";
                    MessageBox.Show(this, ErrorMessage, "装载借出单详细列表失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            else
            {
                // With no current row nothing is opened, and focus still returns to the list
                // below.
                MessageBox.Show(this, "请先选择需要修改的借出单。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            dataGridViewList.Focus();   //焦点回到当前列表上方便随时修改删除
        }

        /// <summary>
        /// Finds LoanID in the shared list and returns its row index and trimmed 债务人. On a miss,
        /// RowNumber stays -1, VendorName stays empty and an error box is shown.
        /// </summary>
        private void GetRowNumber(string LoanID, ref int RowNumber, ref string VendorName)
        {
            bool DonotFindLoanID = false;
            RowNumber = -1;
            VendorName = "";
            for (int i = 0; i < FormMain.MerchandiseLoan.LoanListDS.Tables[0].Rows.Count; i++)
            {
                // This is a case-insensitive match on the shared list. VendorName is trimmed for
                // BargainerExist.
                if (LoanID.ToUpper() == FormMain.MerchandiseLoan.LoanListDS.Tables[0].Rows[i]["借出单编号"].ToString().ToUpper())
                {
                    RowNumber = i;
                    VendorName = FormMain.MerchandiseLoan.LoanListDS.Tables[0].Rows[i]["债务人"].ToString().Trim();
                    // Despite its name, the flag is true when the ID was found; this method shows
                    // the error otherwise.
                    DonotFindLoanID = true;
                    break;
                }
            }
            if (!DonotFindLoanID)
            {
                // Every caller tests RowNumber < 0 itself, so this box is the only error the user
                // sees for a missing loan.
                MessageBox.Show(this, "错误代码：0710151830。准备借出单基本信息失败，请将此问题向管理员汇报。", "准备数据失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// Returns true only when every distinct warehouse on the loan is live or has been
        /// restored. It stops at the first refusal or failed restore.
        /// </summary>
        private bool WarehouseExist(ClassMerchandiseLoanDetail LoanDetailItem, ref string ErrorMessage)
        {
            bool flag = true;
            ArrayList ArrayListWarehouseName = new ArrayList(); ;
            // Names are gathered first, so a warehouse used on several lines is checked and
            // offered for restore only once.
            GetWarehouseNameList(LoanDetailItem, ref ArrayListWarehouseName);
            for (int i = 0; i < ArrayListWarehouseName.Count; i++)
            {
                string WarehouseName = ArrayListWarehouseName[i].ToString();
                // Warehouses are reloaded for every distinct name. A restore clears
                // Warehouse.Loaded, so the next name is checked against fresh data.
                if (FormMain.Warehouse.Load(ref ErrorMessage))
                {
                    string NameState = FormMain.Warehouse.WarehouseNameState(WarehouseName, ref ErrorMessage);
                    // ErrorMessage is shared across iterations, so once a lookup fails, the later
                    // names in the loop also take the error branch.
                    if (ErrorMessage == "")
                    {
                        // Only 仓库 or 店铺 count as live; any other state is treated as deleted and
                        // offered for restore. Declining, or a failed restore, stops the loop and
                        // returns false.
                        if (NameState == "仓库" || NameState == "店铺")
                        {
                            //正确无误，继续循环
                        }
                        else
                        {
                            string loanType = "借出";
                            // None of the designer columns is named 业务类型. Unless such a column is
                            // added, the wording for 借出 is used.
                            if (dataGridViewList.Columns.Contains("业务类型"))
                            {
                                loanType = dataGridViewList["业务类型", dataGridViewList.CurrentCellAddress.Y].Value as string;
                            }
                            DialogResult result;
                            if (loanType == "借出")
                            {
                                result = MessageBox.Show(this, "这张借出单中涉及的店铺或仓库 “" + WarehouseName + "” 已被您删除。\n\n若要修改或删除这张借出单，则系统首先会在店铺或仓库的基本信息管理中自动恢复此店铺或仓库的相关信息。\n\n您是否仍要修改或删除这张借出单并同时恢复店铺或仓库 “" + WarehouseName + "” 吗？", "请确认是否恢复已删除数据", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                            }
                            else
                            {
                                result = MessageBox.Show(this, "这张退货单中涉及的店铺或仓库 “" + WarehouseName + "” 已被您删除。\n\n若要修改或删除这张退货单，则系统首先会在店铺或仓库的基本信息管理中自动恢复此店铺或仓库的相关信息。\n\n您是否仍要修改或删除这张退货单并同时恢复店铺或仓库 “" + WarehouseName + "” 吗？", "请确认是否恢复已删除数据", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                            }
                            if (result == DialogResult.Yes)
                            {
                                // The restore is made through the shared Warehouse object, so
                                // other forms using FormMain.Warehouse see it after their next
                                // load.
                                if (FormMain.Warehouse.ActiveWarehouse(WarehouseName, ref ErrorMessage))
                                {
                                    FormMain.Warehouse.Loaded = false;
                                    //正确无误，继续循环
                                }
                                else
                                {
                                    MessageBox.Show(this, ErrorMessage, "恢复数据失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                    flag = false;
                                    break;
                                }
                            }
                            else
                            {
                                flag = false;
                                break;
                            }
                        }
                    }
                    else
                    {
                        // A lookup or load failure shows a message but does not by itself make the
                        // method return false.
                        MessageBox.Show(this, ErrorMessage, "检查入库信息失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                }
                else
                {
                    // A failed warehouse load also shows a message without changing the result.
                    MessageBox.Show(this, ErrorMessage, "检查入库信息失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            return flag;
        }

        //根据借出单详细信息提取仓库名称（避免重复）列表
        private void GetWarehouseNameList(ClassMerchandiseLoanDetail LoanDetailItem, ref ArrayList WarehouseNameList)
        {
            // For example, detail lines in warehouses A, a and B give the list [A, B].
            for (int i = 0; i < LoanDetailItem.LoanDetailListDS.Tables[0].Rows.Count; i++)
            {
                string WarehouseName = LoanDetailItem.LoanDetailListDS.Tables[0].Rows[i]["仓库"].ToString();
                bool DonotExist = false;
                for (int j = 0; j < WarehouseNameList.Count; j++)
                {
                    string ListWarehouseName = WarehouseNameList[j].ToString();
                    if (WarehouseName.ToUpper() == ListWarehouseName.ToUpper())
                    {
                        // Despite its name, DonotExist is true when the name is already listed.
                        // Duplicates are dropped case-insensitively, keeping the first spelling.
                        DonotExist = true;
                        break;
                    }
                }
                if (!DonotExist)
                {
                    WarehouseNameList.Add(WarehouseName);
                }
            }
        }

        /// <summary>
        /// Returns false only when a deleted partner is not restored, either because the user
        /// declines or because the restore fails. A partner whose state does not contain 商品往来单位,
        /// and any load or lookup failure, leave the result true.
        /// </summary>
        private bool BargainerExist(string BargainerName, ref string ErrorMessage)
        {
            bool flag = true;
            // Empty text and the two placeholder texts skip the partner check, which then passes.
            if (BargainerName != "" && BargainerName != "- 请选择 -" && BargainerName != "- 请输入或选择 -")
            {
                // The partner list is loaded with the same arguments LoadBargainerList uses for
                // the find combo.
                if (FormMain.Bargainer.Load("%", "%", "%", "是", ref ErrorMessage))
                {
                    string NameState = FormMain.Bargainer.BargainerNameState(BargainerName, ref ErrorMessage);
                    if (ErrorMessage == "")
                    {
                        // The partner counts as deleted only when its state contains both 商品往来单位
                        // and 失效. Restoring clears Bargainer.Loaded so the next load sees it.
                        if (NameState.IndexOf("商品往来单位") > -1)
                        {
                            //有此供货商，检查是否已被删除
                            if (NameState.IndexOf("失效") != -1)
                            {
                                if (System.Windows.Forms.MessageBox.Show(this,
                                    "该商品借出单涉及的“" + BargainerName
                                    + "”已经被删除，如果您仍然坚持修改或删除这张商品借出单，则系统会自动恢复“"
                                    + BargainerName + "”的基本信息。\n您现在是否仍想修改或删除这张商品借出单，并同时恢复“"
                                    + BargainerName + "”的基本信息？",
                                    "请确认是否恢复已删除数据",
                                    System.Windows.Forms.MessageBoxButtons.YesNo,
                                    System.Windows.Forms.MessageBoxIcon.Question) == DialogResult.Yes)
                                {
                                    if (FormMain.Bargainer.ActiveBargainer(BargainerName, ref ErrorMessage))
                                    {
                                        // Clearing Loaded makes the next Bargainer.Load fetch
                                        // again, so the restored partner is seen as live.
                                        FormMain.Bargainer.Loaded = false;
                                    }
                                    else
                                    {
                                        MessageBox.Show(this, ErrorMessage, "恢复数据失败",
                                            System.Windows.Forms.MessageBoxButtons.OK,
                                            System.Windows.Forms.MessageBoxIcon.Asterisk);
                                        flag = false;
                                    }
                                }
                                else
                                {
                                    flag = false;
                                }
                            }
                        }
                    }
                    else
                    {
                        // Like a failed load, a lookup error shows a message but keeps the result
                        // true.
                        MessageBox.Show(this, ErrorMessage, "检查供货商信息失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                }
                else
                {
                    MessageBox.Show(this, ErrorMessage, "检查债权人信息失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            return flag;
        }

        /// <summary>
        /// The ID in column 0 is matched case-insensitively, and the first match becomes current.
        /// </summary>
        public void SelectRow(string LoanID)
        {
            // If no row matches, the current cell is left where it was.
            for (int i = 0; i < dataGridViewList.RowCount; i++)
            {
                if (LoanID.ToUpper() == dataGridViewList[0, i].Value.ToString().ToUpper())
                {
                    dataGridViewList.CurrentCell = dataGridViewList[0, i];
                    break;
                }
            }
        }

        /// <summary>
        /// Unlike SelectRow, this compares case-sensitively and untrimmed against CurrentKeyValue,
        /// because the key came from the same grid before sorting.
        /// </summary>
        private void SetListFoucs()
        {
            for (int i = 0; i < dataGridViewList.RowCount; i++)
            {
                if (dataGridViewList[0, i].Value.ToString() == CurrentKeyValue)
                {
                    dataGridViewList.CurrentCell = dataGridViewList[0, i];
                    break;
                }
            }
        }

        private void dataGridViewList_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                if (!isSelectForReturn)
                {
                    DataGridView.HitTestInfo HitTest = dataGridViewList.HitTest(e.X, e.Y);
                    if (HitTest.RowIndex >= 0)
                    {
                        // The indexes follow the AddRange order in InitializeComponent: 0 新增, 1
                        // 修改, 2 删除, 3 还入, 4 从中选择商品. Reordering the menu items breaks this. Item 0
                        // is only hidden in select mode, and the mode is fixed for a form
                        // instance.
                        contextMenuStrip.Items[1].Visible = true;
                        contextMenuStrip.Items[2].Visible = true;
                        contextMenuStrip.Items[3].Visible = true;
                        contextMenuStrip.Items[4].Visible = false;
                        // Right-clicking moves the current row to the row under the cursor, so the
                        // menu commands act on that row.
                        if (!dataGridViewList.Rows[HitTest.RowIndex].Selected)
                        {
                            dataGridViewList.CurrentCell = dataGridViewList[0, HitTest.RowIndex];
                        }
                    }
                    else
                    {
                        // A right-click below the last row leaves only 新增 visible, because index 0
                        // is not hidden in this branch.
                        contextMenuStrip.Items[1].Visible = false;
                        contextMenuStrip.Items[2].Visible = false;
                        contextMenuStrip.Items[3].Visible = false;
                        contextMenuStrip.Items[4].Visible = false;
                    }
                }
                else
                {
                    DataGridView.HitTestInfo HitTest = dataGridViewList.HitTest(e.X, e.Y);
                    if (HitTest.RowIndex >= 0)
                    {
                        // The select-mode menu offers only 从中选择商品, which goes to BtSelect_Click
                        // and its 全部归还 check.
                        contextMenuStrip.Items[0].Visible = false;
                        contextMenuStrip.Items[1].Visible = false;
                        contextMenuStrip.Items[2].Visible = false;
                        contextMenuStrip.Items[3].Visible = false;
                        contextMenuStrip.Items[4].Visible = true;
                        if (!dataGridViewList.Rows[HitTest.RowIndex].Selected)
                        {
                            dataGridViewList.CurrentCell = dataGridViewList[0, HitTest.RowIndex];
                        }
                    }
                    else
                    {
                        // In select mode, a click below the rows still offers only 从中选择商品, and
                        // only when there are rows.
                        if (dataGridViewList.Rows.Count > 0)
                        {
                            contextMenuStrip.Items[0].Visible = false;
                            contextMenuStrip.Items[1].Visible = false;
                            contextMenuStrip.Items[2].Visible = false;
                            contextMenuStrip.Items[3].Visible = false;
                            contextMenuStrip.Items[4].Visible = true;
                        }
                    }
                }
            }
            else
            {
                if (e.Button == MouseButtons.Left)
                {
                    DataGridView.HitTestInfo HitTest = dataGridViewList.HitTest(e.X, e.Y);
                    if (HitTest.Type == DataGridViewHitTestType.ColumnHeader)
                    {
                        //点击列表头进行排序，保存排序前的关键值
                        if (dataGridViewList.CurrentRow != null)
                        {
                            // The key of the current row is saved before the header click sorts
                            // the grid. dataGridViewList_Sorted uses it to make the same loan
                            // current again.
                            CurrentKeyValue = dataGridViewList[0, dataGridViewList.CurrentCellAddress.Y].Value as string;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Keyboard shortcuts work only in normal mode. Insert opens a new loan without a
        /// permission check, because buttonNew is not tied to modify permission. Delete and Enter
        /// follow their buttons' Enabled state.
        /// </summary>
        private void dataGridViewList_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if(!isSelectForReturn)
            {
                if (e.KeyCode == Keys.Insert)        //新增
                {
                    buttonNew_Click(sender, e);
                    return;
                }
                if (e.KeyCode == Keys.Delete)        //删除
                {
                    if (buttonDelete.Enabled)            //删除按钮可以用时才能删除
                    {
                        buttonDelete_Click(sender, e);
                    }
                    return;
                }
                if (e.KeyCode == Keys.Return)        //打开其他界面
                {
                    // Enter is marked handled before any action, so it does nothing else in the
                    // grid even when Modify is disabled.
                    e.Handled = true;
                    if (buttonModify.Enabled)
                    {
                        buttonModify_Click(sender, e);
                    }
                }
            }
        }

        /// <summary>
        /// Colours every row from its 归还状态. It must run again after any change to the grid rows.
        /// </summary>
        private void SetListColor()
        {
            // Each row is coloured through SetLineColor. Callers run this after binding,
            // filtering, sorting, adding, updating and deleting rows.
            for (int i = 0; i < dataGridViewList.Rows.Count; i++)
            {
                SetLineColor(i);
            }
        }

        private void SetLineColor(int Row)
        {
            // The state is read by column name, so the 归还状态 grid column must exist and every row
            // must have a value.
            string State = dataGridViewList["归还状态", Row].Value.ToString();
            // Any state other than 全部归还 shows in red.
            if (State != "全部归还")
            {
                for (int j = 0; j < dataGridViewList.ColumnCount; j++)
                {
                    dataGridViewList[j, Row].Style.ForeColor = Color.Red;
                }
            }
            else
            {
                for (int j = 0; j < dataGridViewList.ColumnCount; j++)
                {
                    dataGridViewList[j, Row].Style.ForeColor = Color.Black;
                }
            }
        }

        /// <summary>
        /// Deletes the current loan only when it is 尚未归还 and the user confirms. It then runs the
        /// same warehouse and partner checks as modify before asking the shared list to delete.
        /// </summary>
        private void buttonDelete_Click(object sender, System.EventArgs e)
        {
            if (dataGridViewList.CurrentRow != null)
            {
                // Only loans still entirely 尚未归还 can be deleted; any other state is refused below.
                if (dataGridViewList["归还状态", dataGridViewList.CurrentRow.Index].Value.ToString().Equals("尚未归还"))
                {
                    // Here the ID is read by column name rather than by index 0; both refer to
                    // 借出单编号.
                    string LoanID = dataGridViewList["借出单编号", dataGridViewList.CurrentCellAddress.Y].Value as string;
                    LoanID = LoanID.Trim();
                    DialogResult result;
                    result = MessageBox.Show(this, "是否删除借出单编号为 “" + LoanID + "” 的借出单？\n删除借出单时，系统会自动退回和该借出单有关的所有账目。\n删除操作是不可恢复的，请确认是否删除。", "请确认删除", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (result == DialogResult.Yes)
                    {
                        string ErrorMessage = "";
                        int RowNumber = -1;
                        string VendorName = "";
                        // Like modify, the loan is found by position in the shared list, and the
                        // detail loaded at that index feeds the warehouse check.
                        GetRowNumber(LoanID, ref RowNumber, ref VendorName);
                        if (RowNumber < 0)
                        {
                            dataGridViewList.Focus();
                            return;
                        }
                        ClassMerchandiseLoanDetail DetailItem
                            = (ClassMerchandiseLoanDetail)FormMain.MerchandiseLoan.LoanDetail[RowNumber];
                        if (DetailItem.Load(ref ErrorMessage))
                        {
                            bool flag = true;
                            // The partner is checked only after all warehouses pass. Either check
                            // may restore deleted records with the user's consent before the
                            // delete runs.
                            if (!this.WarehouseExist(DetailItem, ref  ErrorMessage))
                                flag = false;
                            else
                                if (!BargainerExist(VendorName, ref ErrorMessage))
                                    flag = false;
                            if (flag)
                            {
                                // On success DeleteLoan has already removed the row from DS.
                                // Clearing Loaded makes the next find reload DSAll without the
                                // deleted loan.
                                if (DeleteLoan(LoanID, ref ErrorMessage))
                                {
                                    Loaded = false;     //刷新数据标志
                                    dataGridViewList.Focus();   //焦点回到当前列表上方便随时修改删除
                                }
                                else
                                {
                                    MessageBox.Show(this, ErrorMessage, "删除借出单失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                    dataGridViewList.Focus();   //焦点回到当前列表上方便随时修改删除
                                }
                            }
                        }
                        else
                        {
                            ErrorMessage = ErrorMessage + "错误代码：0710151920。装载借出单详细列表失败。\n";
                            MessageBox.Show(this, ErrorMessage, "装载借出单详细列表失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }
                    }
                }
                else
                {
                    // The refusal message includes the current state, for example 部分归还, in the
                    // sentence.
                    MessageBox.Show(this, "您选择的借出单所借出的商品已经" + dataGridViewList["归还状态", dataGridViewList.CurrentRow.Index].Value.ToString() + "，当前不允许删除。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            else
            {
                MessageBox.Show(this, "请先选择需要删除的借出单。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            dataGridViewList.Focus();   //焦点回到当前列表上方便随时修改删除
        }

        /// <summary>
        /// DS is changed only when the delete succeeds. The wait message covers the call either
        /// way.
        /// </summary>
        public bool DeleteLoan(string LoanID, ref string ErrorMessage)
        {
            bool flag = false;
            ClassWaitMessage WM = new ClassWaitMessage("正在删除数据，请稍候......");
            WM.Show();
            // The shared list does the delete, and ErrorMessage carries its reason back to
            // buttonDelete_Click on failure.
            if (FormMain.MerchandiseLoan.Delete(LoanID, ref ErrorMessage))
            {
                DeleteDS(LoanID);
                flag = true;
                // After the row is removed, the same index points at the next loan, which becomes
                // selected.
                int CurrentRow = dataGridViewList.CurrentCellAddress.Y;
                // When the last row was removed, the address may be -1, and nothing is selected.
                if (CurrentRow >= 0)
                {
                    dataGridViewList.Rows[CurrentRow].Selected = true;
                }
            }
            WM.Hide();
            return flag;
        }

        /// <summary>
        /// Removes only the first DS row whose ID matches after trimming and ignoring case. An ID
        /// that is not present leaves DS unchanged.
        /// </summary>
        public void DeleteDS(string LoanID)
        {
            for (int i = 0; i < DS.Tables[0].Rows.Count; i++)
            {
                if (DS.Tables[0].Rows[i]["借出单编号"].ToString().Trim().ToUpper() == LoanID.Trim().ToUpper())
                {
                    DS.Tables[0].Rows.RemoveAt(i);
                    break;
                }
            }
        }

        private void buttonHelp_Click(object sender, System.EventArgs e)
        {
            // Shows a fixed message box; no help window is opened.
            MessageBox.Show("帮助文档正在制作中，请随时关注浩莲网站。");
        }

        private void buttonClose_Click(object sender, System.EventArgs e)
        {
            Close();
        }

        private void buttonRefreshLoanList_Click(object sender, System.EventArgs e)
        {
            EnableButtons(false);
            ClassWaitMessage WM = new ClassWaitMessage("正在装载数据，请稍候......");
            WM.Show();
            // Both flags are cleared: the shared one makes RefreshLoanList reload from storage,
            // and the local one makes the next find reload DSAll.
            FormMain.MerchandiseLoan.Loaded = false;
            Loaded = false;
            RefreshLoanList();
            WM.Hide();
            EnableButtons(true);
            if (isSelectForReturn)
            {
                // This is reapplied for the same reason as on first activation:
                // EnableButtons(true) just re-enabled everything.
                setSelectForReturn();
            }
        }

        /// <summary>
        /// Enables or disables the top command buttons and the list range pickers together.
        /// BtSelect and the find panel's own controls are not touched.
        /// </summary>
        private void EnableButtons(bool State)
        {
            buttonNew.Enabled = State;
            if (!State) //如果禁用按钮
            {
                // Disabling always applies. Re-enabling Modify and Delete also needs modify
                // permission, matching the check in Load.
                buttonModify.Enabled = State;
                buttonDelete.Enabled = State;
            }
            else  //如果要解除禁用按钮，还要考虑权限
            {
                if (FormMain.currentStaffModifyPermission)
                {
                    buttonModify.Enabled = State;
                    buttonDelete.Enabled = State;
                }
            }
            buttonOpenFind.Enabled = State;
            buttonRefreshLoanList.Enabled = State;
            buttonHelp.Enabled = State;
            buttonClose.Enabled = State;
            dateTimePickerFrom.Enabled = State;
            dateTimePickerTo.Enabled = State;
            // buttonReturn is re-enabled here even in select mode, which is why callers apply
            // setSelectForReturn again afterwards.
            buttonReturn.Enabled = State;
        }

        /// <summary>
        /// Loads the shared loan list for the list range pickers and rebinds the grid to a fresh
        /// DS. In select mode only ReturnVendor's loans are kept.
        /// </summary>
        private void RefreshLoanList()
        {
            // The invariant culture's calendar is Gregorian, so AddDays works the same whatever
            // the user's culture is.
            System.Globalization.Calendar MyCal = CultureInfo.InvariantCulture.Calendar;
            DateTime ConditionsDateFrom = dateTimePickerFrom.Value.Date;
            // The end becomes midnight after the chosen day, so the whole last day is covered. For
            // example, a "to" of the 31st becomes 00:00 on the 1st of the next month.
            DateTime ConditionsDateTo = MyCal.AddDays(dateTimePickerTo.Value.Date, 1);
            string ErrorMessage = "";
            if (isSelectForReturn)
            {
                // Select mode always reloads, so the list reflects returns made since the shared
                // list was last loaded.
                FormMain.MerchandiseLoan.Loaded = false;
            }
            // Outside select mode, Load decides for itself whether it must fetch again, for
            // example after buttonRefreshLoanList_Click cleared its Loaded flag.
            if (FormMain.MerchandiseLoan.Load(ConditionsDateFrom, ConditionsDateTo, ref ErrorMessage))
            {
                //根据传入参数决定装载供货商的全部借出单还是指定供货商的借出单.
                if (isSelectForReturn)
                {
                    // Clone copies only the schema; then only this partner's loans are imported.
                    // The match is exact on 债务人, unlike the substring match used by find.
                    DS = FormMain.MerchandiseLoan.LoanListDS.Clone();
                    // EscapeFilterValue keeps a quote in the partner name from ending the literal
                    // early.
                    DataRow[] DRs = FormMain.MerchandiseLoan.LoanListDS.Tables[0].Select("债务人='" + EscapeFilterValue(ReturnVendor) + "'");
                    for (int i = 0; i < DRs.Length; i++)
                    {
                        DS.Tables[0].ImportRow(DRs[i]);
                    }
                }
                else
                {
                    // The old DS is emptied before being replaced by the copy.
                    DS.Clear();
                    // Copy copies schema and rows, so later edits to DS do not touch the shared
                    // LoanListDS. DS is replaced rather than refilled, so the grid is re-bound
                    // below.
                    DS = FormMain.MerchandiseLoan.LoanListDS.Copy();
                }
                // Only the designer columns are shown, and each maps through DataPropertyName.
                // 商品往来单位 shows the 债务人 field.
                dataGridViewList.AutoGenerateColumns = false;
                // DataSource and DataMember are set again because DS is a new object after Clone
                // or Copy.
                dataGridViewList.DataSource = DS;
                dataGridViewList.DataMember = DS.Tables[0].TableName;
                SetListColor();
            }
            else
            {
                ErrorMessage = ErrorMessage + "错误代码：0710151740。装载借出单失败。\n";
                MessageBox.Show(this, ErrorMessage, "装载借出单列表失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// The button caption itself holds the open or closed state, so the caption strings here
        /// must match the designer text exactly.
        /// </summary>
        private void buttonOpenFind_Click(object sender, System.EventArgs e)
        {
            if (buttonOpenFind.Text == "打开查找&F")
            {
                // Staff, partner and warehouse lists are loaded once per form instance.
                if (!FinderBaseInfoLoaded)
                {
                    ClassWaitMessage WM = new ClassWaitMessage("正在装载数据，请稍候......");
                    WM.Show();
                    LoadFinderBaseInfo();
                    FinderBaseInfoLoaded = true;
                    WM.Hide();
                }
                buttonOpenFind.Text = "关闭查找&F";
                panelFind.Show();
                // DX holds the grid's left edge so closing can restore it. The grid moves right by
                // the panel width and shrinks by the same amount; with a panel of width 171 at x =
                // 6, the grid's left edge becomes 177.
                DX = dataGridViewList.Left;
                dataGridViewList.Left = panelFind.Location.X + panelFind.Size.Width;
                dataGridViewList.Width -= panelFind.Size.Width;
                panelFind.Top = dataGridViewList.Top;
                panelFind.Height = dataGridViewList.Height;
                //现在采用自动清空查找条件
                dateTimePickerFindFrom.Value = dateTimePickerFrom.Value;
                dateTimePickerFindTo.Value = dateTimePickerTo.Value;
                Layoutting = true;
                // The column widths are refitted to the narrower grid. Layoutting stops
                // ColumnWidthChanged from refitting again while this runs.
                ClassInterface.ResizeDataGridView(ref dataGridViewList);
                Layoutting = false;
                // The list range controls are locked while the panel is open and unlocked again on
                // closing.
                dateTimePickerFrom.Enabled = false;
                dateTimePickerTo.Enabled = false;
                buttonRefreshLoanList.Enabled = false;
                // The conditions are cleared every time the panel opens. This runs after
                // LoadFinderBaseInfo, so the combos have items for SelectedIndex = 0.
                buttonClear_Click(sender, e);
                dateTimePickerFindFrom.Focus();
            }
            else
            {
                buttonOpenFind.Text = "打开查找&F";
                panelFind.Hide();
                dataGridViewList.Left = DX;
                // Width is restored by the same panel width that was subtracted on opening, so the
                // grid returns to its earlier size unless the form was resized meanwhile.
                dataGridViewList.Width += panelFind.Size.Width;
                panelFind.Top = dataGridViewList.Top;
                Layoutting = true;
                ClassInterface.ResizeDataGridView(ref dataGridViewList);
                Layoutting = false;
                dateTimePickerFrom.Enabled = true;
                dateTimePickerTo.Enabled = true;
                // On closing, the list range controls are unlocked, but the grid keeps the last
                // find result until the list is refreshed.
                buttonRefreshLoanList.Enabled = true;
            }
        }

        private void LoadFinderBaseInfo()
        {
            LoadStaffList();
            // Index 0 is selected after filling, so each fill must leave at least one item, or
            // SelectedIndex = 0 throws.
            comboBoxStaff.SelectedIndex = 0;
            LoadBargainerList();
            comboBoxVendor.SelectedIndex = 0;
            LoadWarehouseList();
            comboBoxWarehouse.SelectedIndex = 0;
        }

        /// <summary>
        /// Fills the warehouse combo from the shared Warehouse object. A failed load shows an error
        /// and leaves the combo unfilled.
        /// </summary>
        private void LoadWarehouseList()
        {
            string ErrorMessage = "";
            if (FormMain.Warehouse.Load(ref ErrorMessage))
            {
                FormMain.Warehouse.FillComboBox(ref comboBoxWarehouse);
            }
            else
            {
                ErrorMessage = ErrorMessage + "错误代码：0710151900。装载店铺/仓库信息列表失败。\n";
                MessageBox.Show(this, ErrorMessage, "装载店铺/仓库信息列表失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        private void LoadStaffList()
        {
            string ErrorMessage = "";
            if (FormMain.Staff.Load(ref ErrorMessage))
            {
                FormMain.Staff.FillComboBox(ref comboBoxStaff, 1);      //只填充在职员工
            }
            else
            {
                ErrorMessage = ErrorMessage + "错误代码：0710151901。装载员工信息列表失败。\n";
                MessageBox.Show(this, ErrorMessage, "装载员工信息列表失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        private void LoadBargainerList()
        {
            string ErrorMessage = "";
            // The partner combo is filled only after a successful load; otherwise the error is
            // shown and the combo stays unfilled.
            if (FormMain.Bargainer.Load("%", "%", "%", "是", ref ErrorMessage))
            {
                //只查询商品供应商，不是赠出往来单位、商品客户和统计资产
                FormMain.Bargainer.FillComboBox(ref comboBoxVendor, 1);
            }
            else
            {
                ErrorMessage = ErrorMessage + "错误代码：0710151902。装载供货商信息列表失败。\n";
                MessageBox.Show(this, ErrorMessage, "装载供货商信息列表失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// Resets every find condition except the find date pickers. Each combo goes back to index
        /// 0, so all three must already be filled.
        /// </summary>
        private void buttonClear_Click(object sender, System.EventArgs e)
        {
            textBoxBillID.Text = "";
            textBoxMemoKeyword.Text = "";
            comboBoxStaff.SelectedIndex = 0;
            comboBoxVendor.SelectedIndex = 0;
            comboBoxWarehouse.SelectedIndex = 0;
            textBoxAmountFrom.Text = "";
            textBoxAmountTo.Text = "";
            textBoxMerchandiseName.Text = "";
            textBoxMoneyFrom.Text = "";
            textBoxMoneyTo.Text = "";
            textBoxPriceFrom.Text = "";
            textBoxPriceTo.Text = "";
        }

        /// <summary>
        /// Loads DSAll for the find range, then validates the conditions, then filters. A load
        /// therefore happens even when the conditions turn out to be invalid.
        /// </summary>
        private void buttonFind_Click(object sender, System.EventArgs e)
        {
            string ErrorMessage = "";
            DateTime DateFrom = dateTimePickerFindFrom.Value;
            DateTime DateTo = dateTimePickerFindTo.Value;
            if (LoadData(DateFrom, DateTo, ref ErrorMessage))
            {
                if (WhereDataValid(ref ErrorMessage))
                {
                    FillDSByFilter();
                    // A search with no matches leaves an empty list in the grid until the next
                    // find or refresh.
                    if (dataGridViewList.RowCount == 0)
                    {
                        MessageBox.Show(this, "没有找到符合条件的任何信息。", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                }
                else
                {
                    MessageBox.Show(this, ErrorMessage, "指定的条件无效", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            else
            {
                ErrorMessage = ErrorMessage + "错误代码：0710151741。装载借出单详细信息失败。\n";
                MessageBox.Show(this, ErrorMessage, "查找失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                dataGridViewList.Focus();   //焦点回到当前列表上方便随时修改删除
            }
        }

        /// <summary>
        /// Reuses DSAll when the range and the Loaded flag allow it. Otherwise both the loan list
        /// and the detail rows are loaded, and the range is recorded only when both loads succeed.
        /// </summary>
        private bool LoadData(DateTime DateFrom, DateTime DateTo, ref string ErrorMessage)
        {
            bool flag = false;
            // The cached DSAll is reused only for the same find range and while Loaded is true.
            // New, modify and delete clear Loaded, so the next find reloads.
            if (DataDateFrom == DateFrom && DataDateTo == DateTo && Loaded)
            {
                flag = true;
            }
            else
            {
                System.Globalization.Calendar MyCal = CultureInfo.InvariantCulture.Calendar;
                DateTime ConditionsDateFrom = DateFrom;
                // The end is moved one day on so that loans made on the last picked day fall
                // inside. Unlike RefreshLoanList, the time of day held by the pickers is kept
                // here.
                DateTime ConditionsDateTo = MyCal.AddDays(DateTo, 1);
                ClassWaitMessage WM = new ClassWaitMessage("正在查找数据，请稍候......");
                WM.Show();
                // LoadAllData runs only if Load succeeds, and a failure in either leaves flag
                // false and the recorded range unchanged.
                if (FormMain.MerchandiseLoan.Load(ConditionsDateFrom, ConditionsDateTo, ref ErrorMessage))
                    if (FormMain.MerchandiseLoan.LoadAllData(ConditionsDateFrom, ConditionsDateTo, ref DSAll, ref ErrorMessage))
                    {
                        DataDateFrom = DateFrom;
                        DataDateTo = DateTo;
                        Loaded = true;
                        flag = true;
                    }
                WM.Hide();
            }
            return flag;
        }

        /// <summary>
        /// Builds one DataTable filter from the non-empty find conditions, joined with AND, runs it
        /// on DSAll and copies one row per matching loan into DS.
        /// </summary>
        private void FillDSByFilter()
        {
            DataRow[] DRs;
            string SelectExpression = "";

            string BillID = textBoxBillID.Text.Trim();
            if (BillID != "")
            {
                // The ID, partner and memo match anywhere in the text. Staff and warehouse must
                // match exactly.
                SelectExpression = "借出单编号 like '%" + EscapeFilterValue(BillID) + "%' AND ";
            }

            string Vendor = comboBoxVendor.Text.Trim();
            // Either combo placeholder or an empty text means no partner condition. The staff and
            // warehouse combos use the same rule.
            if (Vendor != "- 请选择 -" && Vendor != "- 请输入或选择 -" && Vendor != "")
            {
                SelectExpression = SelectExpression + "债务人 like '%" + EscapeFilterValue(Vendor) + "%' AND ";
            }

            string Staff = comboBoxStaff.Text.Trim();
            if (Staff != "- 请选择 -" && Staff != "- 请输入或选择 -" && Staff != "")
            {
                SelectExpression = SelectExpression + "经手人='" + EscapeFilterValue(Staff) + "' AND ";
            }

            string Memo = textBoxMemoKeyword.Text.Trim();
            if (Memo != "")
            {
                SelectExpression = SelectExpression + "备注 like '%" + EscapeFilterValue(Memo) + "%' AND ";
            }

            //仓库
            string Warehouse = comboBoxWarehouse.Text.Trim();
            if (Warehouse != "- 请选择 -" && Warehouse != "- 请输入或选择 -" && Warehouse != "")
            {
                SelectExpression = SelectExpression + "仓库='" + EscapeFilterValue(Warehouse) + "' AND ";
            }

            string MoneyFrom = textBoxMoneyFrom.Text.Trim();
            string MoneyTo = textBoxMoneyTo.Text.Trim();
            // A single bound is an exact match. With both bounds the range is inclusive and the
            // bounds are swapped if reversed; for example "500" to "100" becomes 总金额>=100 AND
            // 总金额<=500. Bounds that fail IsValidNumber add no condition here; WhereDataValid has
            // already rejected them.
            if (MoneyFrom != "" && MoneyTo == "")
            {
                if (ClassData.IsValidNumber(MoneyFrom))
                {
                    // A single valid bound becomes an equality test; for example, From = 200 alone
                    // gives 总金额=200.
                    SelectExpression = SelectExpression + "总金额=" + System.Decimal.Parse(MoneyFrom).ToString() + " AND ";
                }
            }
            else
            {
                if (MoneyFrom == "" && MoneyTo != "")
                {
                    if (ClassData.IsValidNumber(MoneyTo))
                    {
                        SelectExpression = SelectExpression + "总金额=" + System.Decimal.Parse(MoneyTo).ToString() + " AND ";
                    }
                }
                else
                {
                    if (MoneyFrom != "" && MoneyTo != "" && ClassData.IsValidNumber(MoneyFrom) && ClassData.IsValidNumber(MoneyTo))
                    {
                        decimal MoneyFromD = decimal.Parse(MoneyFrom);
                        decimal MoneyToD = decimal.Parse(MoneyTo);
                        if (MoneyFromD > MoneyToD)
                        {
                            decimal Tmp = MoneyFromD;
                            MoneyFromD = MoneyToD;
                            MoneyToD = Tmp;
                        }
                        SelectExpression = SelectExpression + "总金额>=" + MoneyFromD.ToString() +
                            " AND 总金额<=" + MoneyToD.ToString() + " AND ";
                    }
                }
            }


            //商品编码
            string MCID = textBoxMerchandiseName.Text.Trim();
            if (MCID != "")
            {
                // This filters by the ID last resolved by the tree picker or the Enter lookup. Text
                // typed without resolving is looked up here first.
                if (merchandiseNameState != "有效")
                {
                    // The lookup resets operatingMerchandiseID first, so a name that cannot be
                    // resolved leaves an empty ID in the condition.
                    string MCErrorMessage = "";
                    operatingMerchandiseID = "";
                    if (FormMain.MerchandiseInfo.MerchandiseListLoad("是", ref MCErrorMessage))
                    {
                        DataRow MCDR = FormMain.MerchandiseInfo.MerchandiseListDecode(MCID, false);
                        if (MCDR != null)
                        {
                            operatingMerchandiseID = MCDR["商品内码"].ToString();
                        }
                    }
                }
                SelectExpression = SelectExpression + "商品内码='" + EscapeFilterValue(operatingMerchandiseID) + "' AND ";
            }

            string PriceFrom = textBoxPriceFrom.Text.Trim();
            string PriceTo = textBoxPriceTo.Text.Trim();
            // Price and quantity ranges follow the same rules as the money range: one bound is an
            // exact match, and two bounds form an inclusive range, swapped if reversed.
            if (PriceFrom != "" && PriceTo == "")
            {
                if (ClassData.IsValidNumber(PriceFrom))
                {
                    SelectExpression = SelectExpression + "借出单价=" + System.Decimal.Parse(PriceFrom).ToString() + " AND ";
                }
            }
            else
            {
                if (PriceFrom == "" && PriceTo != "")
                {
                    if (ClassData.IsValidNumber(PriceTo))
                    {
                        SelectExpression = SelectExpression + "借出单价=" + System.Decimal.Parse(PriceTo).ToString() + " AND ";
                    }
                }
                else
                {
                    if (PriceFrom != "" && PriceTo != "" && ClassData.IsValidNumber(PriceFrom) && ClassData.IsValidNumber(PriceTo))
                    {
                        decimal PriceFromD = decimal.Parse(PriceFrom);
                        decimal PriceToD = decimal.Parse(PriceTo);
                        if (PriceFromD > PriceToD)
                        {
                            decimal Tmp = PriceFromD;
                            PriceFromD = PriceToD;
                            PriceToD = Tmp;
                        }
                        SelectExpression = SelectExpression + "借出单价>=" + PriceFromD.ToString() +
                            " AND 借出单价<=" + PriceToD.ToString() + " AND ";
                    }
                }
            }

            string AmountFrom = textBoxAmountFrom.Text.Trim();
            string AmountTo = textBoxAmountTo.Text.Trim();
            // For example, 5 to 2 becomes 借出数量>=2 AND 借出数量<=5.
            if (AmountFrom != "" && AmountTo == "")
            {
                if (ClassData.IsValidNumber(AmountFrom))
                {
                    SelectExpression = SelectExpression + "借出数量=" + System.Decimal.Parse(AmountFrom).ToString() + " AND ";
                }
            }
            else
            {
                if (AmountFrom == "" && AmountTo != "")
                {
                    if (ClassData.IsValidNumber(AmountTo))
                    {
                        SelectExpression = SelectExpression + "借出数量=" + System.Decimal.Parse(AmountTo).ToString() + " AND ";
                    }
                }
                else
                {
                    if (AmountFrom != "" && AmountTo != "" && ClassData.IsValidNumber(AmountFrom) && ClassData.IsValidNumber(AmountTo))
                    {
                        decimal AmountFromD = decimal.Parse(AmountFrom);
                        decimal AmountToD = decimal.Parse(AmountTo);
                        if (AmountFromD > AmountToD)
                        {
                            decimal Tmp = AmountFromD;
                            AmountFromD = AmountToD;
                            AmountToD = Tmp;
                        }
                        SelectExpression = SelectExpression + "借出数量>=" + AmountFromD.ToString() +
                            " AND 借出数量<=" + AmountToD.ToString() + " AND ";
                    }
                }
            }

            // In select mode the result is also limited to the exact partner, so the find cannot
            // show another partner's loans.
            if (isSelectForReturn)
            {
                SelectExpression = SelectExpression + "债务人='" + EscapeFilterValue(ReturnVendor) + "' AND ";
            }

            if (SelectExpression.Length > 0)
            {
                // This drops the trailing " AND " (five characters). With no conditions the
                // expression stays empty and Select returns every row of DSAll.
                SelectExpression = SelectExpression.Substring(0, SelectExpression.Length - 5);
            }
            DRs = DSAll.Tables[0].Select(SelectExpression);
            // DS is cleared and refilled rather than replaced, so the grid stays bound to the same
            // object and no rebinding is needed.
            DS.Clear();
            for (int i = 0; i < DRs.Length; i++)
            {
                string NewLoanID = DRs[i]["借出单编号"].ToString();
                // DSAll holds one row per detail line, which is why it has 商品内码, 借出单价, 借出数量 and
                // 仓库. A loan can therefore match several times, and only its first matching line
                // is kept. ExistInDS is a linear scan, so this loop is quadratic in the number of
                // hits.
                if (!ExistInDS(NewLoanID, DS))
                {
                    DS.Tables[0].ImportRow(DRs[i]);
                }
            }
            SetListColor();
        }

        /// <summary>
        /// The DataSet parameter hides the field of the same name. The comparison is exact and
        /// case-sensitive, unlike DeleteDS.
        /// </summary>
        private bool ExistInDS(string LoanID, DataSet DS)
        {
            bool flag = false;
            for (int i = 0; i < DS.Tables[0].Rows.Count; i++)
            {
                string Tmp = DS.Tables[0].Rows[i]["借出单编号"].ToString();
                if (LoanID == Tmp)
                {
                    flag = true;
                    break;
                }
            }
            return flag;
        }

        /// <summary>
        /// Gathers every invalid condition into one message. The results of the length checks are
        /// not tested; only whether ErrorMessage ends up non-empty decides validity.
        /// </summary>
        private bool WhereDataValid(ref string ErrorMessage)
        {
            bool DataValid = true;
            ErrorMessage = "";

            //商品借出单号
            ClassData.CheckStringLength(textBoxBillID.Text.Trim(), 20, "借出单编号", ref ErrorMessage);

            //商品往来单位名称
            ClassData.CheckStringLength(comboBoxVendor.Text.Trim(), 100, "商品往来单位", ref ErrorMessage);

            //经手人
            ClassData.CheckStringLength(comboBoxStaff.Text.Trim(), 20, "经手人", ref ErrorMessage);

            //备注
            ClassData.CheckStringLength(textBoxMemoKeyword.Text.Trim(), 200, "备注", ref ErrorMessage);

            if (textBoxMoneyFrom.Text.Trim() != "")
            {
                if (!ClassData.IsValidNumber(textBoxMoneyFrom.Text.Trim()))
                {
                    ErrorMessage = ErrorMessage + "总金额范围的最小范围必须为不大于14位的数字（不含正负号和小数点，小数点后最多支持6位）。\n";
                }
            }
            if (textBoxMoneyTo.Text.Trim() != "")
            {
                if (!ClassData.IsValidNumber(textBoxMoneyTo.Text.Trim()))
                {
                    ErrorMessage = ErrorMessage + "总金额范围的最大范围必须为不大于14位的数字（不含正负号和小数点，小数点后最多支持6位）。\n";
                }
            }

            //商品编码
            ClassData.CheckStringLength(textBoxMerchandiseName.Text.Trim(), 200, "商品", ref ErrorMessage);

            if (textBoxPriceFrom.Text.Trim() != "")
            {
                if (!ClassData.IsValidNumber(textBoxPriceFrom.Text.Trim()))
                {
                    ErrorMessage = ErrorMessage + "借出单价范围的最小范围必须为不大于14位的数字（不含正负号和小数点，小数点后最多支持6位）。\n";
                }
            }
            if (textBoxPriceTo.Text.Trim() != "")
            {
                if (!ClassData.IsValidNumber(textBoxPriceTo.Text.Trim()))
                {
                    ErrorMessage = ErrorMessage + "借出单价范围的最大范围必须为不大于14位的数字（不含正负号和小数点，小数点后最多支持6位）。\n";
                }
            }

            if (textBoxAmountFrom.Text.Trim() != "")
            {
                if (!ClassData.IsValidNumber(textBoxAmountFrom.Text.Trim()))
                {
                    ErrorMessage = ErrorMessage + "借出数量范围的最小范围必须为不大于14位的数字（不含正负号和小数点，小数点后最多支持6位）。\n";
                }
            }
            if (textBoxAmountTo.Text.Trim() != "")
            {
                if (!ClassData.IsValidNumber(textBoxAmountTo.Text.Trim()))
                {
                    ErrorMessage = ErrorMessage + "借出数量范围的最大范围必须为不大于14位的数字（不含正负号和小数点，小数点后最多支持6位）。\n";
                }
            }

            // All problems are gathered into one message, and a single header line is put in
            // front.
            if (ErrorMessage != "")
            {
                ErrorMessage = "请检查以下项目：\n" + ErrorMessage;
                DataValid = false;
            }
            return DataValid;
        }

        /// <summary>
        /// Because Load sets KeyPreview, this handler sees keys before the focused control does.
        /// </summary>
        private void FormMerchandiseLoan_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            //处理回车键
            if (e.KeyCode == Keys.Return)
            {
                // Alt+Enter runs find from anywhere on the form. A plain Enter is turned into Tab,
                // so Enter moves through the find fields.
                if (e.Alt)
                {
                    // The key event arguments are passed as the EventArgs, so find behaves exactly
                    // as a click on the find button.
                    buttonFind_Click(sender, e);
                    e.Handled = true;
                }
                else
                {
                    //对于此窗口中所有的回车，都作为Tab处理，特别是对于查找界面
                    SendKeys.Send("{TAB}");
                    return;
                }
            }
        }

        /// <summary>
        /// Double-clicking a data row acts like Modify, but only while buttonModify is enabled. In
        /// select mode a fully returned loan is refused with a message.
        /// </summary>
        private void dataGridViewList_CellDoubleClick(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
        {
            //双击列表，打开修改窗口（选择界面）
            if (e.RowIndex >= 0)
            {
                if (isSelectForReturn) //供退货借出单界面
                {
                    // A fully returned loan cannot be chosen for a return.
                    if (!dataGridViewList["归还状态", e.RowIndex].Value.ToString().Equals("全部归还"))
                    {
                        if (buttonModify.Enabled)
                        {
                            buttonModify_Click(sender, e);
                        }
                    }
                    else
                    {
                        System.Windows.Forms.MessageBox.Show(this,
                            "您选择的借出单的商品已全部归还，请重新选择。", "提示",
                            System.Windows.Forms.MessageBoxButtons.OK,
                            System.Windows.Forms.MessageBoxIcon.Asterisk);
                    }
                }
                else  //主界面
                {
                    if (buttonModify.Enabled)
                    {
                        buttonModify_Click(sender, e);
                    }
                }
            }
        }

        private void dataGridViewList_CellMouseEnter(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0)
            {
                string ErrorMessage = "";
                // The ID is read from column 0 of the row under the pointer, not from the current
                // row.
                string LoanID = dataGridViewList[0, e.RowIndex].Value as string;
                int RowNumber = -1;
                string VendorName = "";
                GetRowNumber(LoanID, ref RowNumber, ref VendorName);
                // Details are loaded on every cell enter. The tip is shown only for a loan found
                // in the shared list, and hidden when it would be empty.
                if (RowNumber >= 0)
                {
                    ClassMerchandiseLoanDetail dt = (ClassMerchandiseLoanDetail)FormMain.MerchandiseLoan.LoanDetail[RowNumber];
                    // The tip text is replaced only when the detail loads; after a failure the
                    // label keeps the previous loan's text.
                    if (dt.Load(ref ErrorMessage))
                    {
                        labelDetailTip.Text = CreatDetailTip(dt);
                    }
                    else
                    {
                        ErrorMessage = ErrorMessage + "错误代码：0710152140。装载借出单详细列表失败。\n";
                        MessageBox.Show(this, ErrorMessage, "装载借出单详细列表失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                    if (labelDetailTip.Text != "")
                    {
                        labelDetailTip.Show();
                    }
                    else
                    {
                        labelDetailTip.Hide();
                    }
                }
            }
        }

        private void dataGridViewList_CellMouseLeave(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
        {
            // The tip is hidden whenever the pointer leaves a cell; entering the next cell shows
            // it again.
            labelDetailTip.Hide();
        }

        private void dataGridViewList_Sorted(object sender, System.EventArgs e)
        {
            // Colours are set per cell by row index, so they are recomputed after the order
            // changes.
            SetListColor();
            // The row that was current before the header click is made current again through
            // CurrentKeyValue.
            SetListFoucs();
        }

        private void dataGridViewList_ColumnWidthChanged(object sender, System.Windows.Forms.DataGridViewColumnEventArgs e)
        {
            // ResizeDataGridView changes column widths, which raises this event again. The flag
            // stops that recursion.
            if (!Layoutting)
            {
                Layoutting = true;
                ClassInterface.ResizeDataGridView(ref dataGridViewList);
                Layoutting = false;
            }
        }

        private void dataGridViewList_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            //根据鼠标位置移动DetailTip标签的位置
            int PanelWidth = 0;
            if (panelFind.Visible)
            {
                PanelWidth = panelFind.Width;
            }
            // For example, with the panel closed, e.Y = 430 and a grid height of 435 at top 65,
            // 430 > 415, so the tip's top is 430 + 65 - 40 = 455.
            labelDetailTip.Left = e.X + PanelWidth + 20;
            // Within 20 pixels of the grid bottom, the tip goes above the cursor. Otherwise it
            // goes below. PanelWidth is added because e.X is measured from the grid, which the
            // open panel shifts right.
            if (e.Y > dataGridViewList.Height - 20)
            {
                labelDetailTip.Top = e.Y + dataGridViewList.Top - 40;
            }
            else
            {
                labelDetailTip.Top = e.Y + dataGridViewList.Top + 20;
            }
        }

        /// <summary>
        /// Builds one text line per detail line, in the detail table's order. A loan without detail
        /// lines gives an empty string, and dataGridViewList_CellMouseEnter then hides the tip.
        /// </summary>
        private string CreatDetailTip(ClassMerchandiseLoanDetail LoanDetailItem)
        {
            string RetStr = "";
            for (int i = 0; i < LoanDetailItem.LoanDetailListDS.Tables[0].Rows.Count; i++)
            {
                //相关信息集中生成到 RetStr
                string SerialNO = LoanDetailItem.LoanDetailListDS.Tables[0].Rows[i]["单内序号"].ToString();
                string MName = LoanDetailItem.LoanDetailListDS.Tables[0].Rows[i]["商品名称"].ToString();
                string UnitName = LoanDetailItem.LoanDetailListDS.Tables[0].Rows[i]["计量单位"].ToString();
                decimal dPrice = decimal.Parse(LoanDetailItem.LoanDetailListDS.Tables[0].Rows[i]["借出单价"].ToString());
                // For example, 1234.5 shows as "1,234.50", and 0.1234567 shows as "0.123457",
                // rounded to six decimals.
                string Price = dPrice.ToString("#,##0.00####");
                // The quantity is parsed as a float and printed with the default format, so it
                // gets no thousands separators.
                float fAmount = System.Single.Parse(LoanDetailItem.LoanDetailListDS.Tables[0].Rows[i]["借出数量"].ToString());
                string Amount = fAmount.ToString();
                decimal dMoney = decimal.Parse(LoanDetailItem.LoanDetailListDS.Tables[0].Rows[i]["金额"].ToString());
                string Money = dMoney.ToString("#,##0.00####");
                string WarehouseName = LoanDetailItem.LoanDetailListDS.Tables[0].Rows[i]["仓库"].ToString();
                string forLoan = LoanDetailItem.LoanDetailListDS.Tables[0].Rows[i]["归还状态"].ToString();

                decimal dReturnAmount = decimal.Parse(LoanDetailItem.LoanDetailListDS.Tables[0].Rows[i]["已还数量"].ToString());
                // Whole numbers show without decimals; for example, 2 shows as "2" and 2.5 as
                // "2.5".
                string ReturnAmount = dReturnAmount.ToString("#,##0.######");               

                // Each line reads: sequence - name / unit / price / quantity / money / warehouse /
                // returned quantity / state.
                RetStr = RetStr + SerialNO + " - ";
                RetStr = RetStr + MName + " / ";
                RetStr = RetStr + UnitName + " / ";
                RetStr = RetStr + Price + " / ";
                RetStr = RetStr + Amount + " / ";
                RetStr = RetStr + Money + " / ";
                RetStr = RetStr + WarehouseName + " / ";
                RetStr = RetStr + ReturnAmount + " / ";
                RetStr = RetStr + forLoan + "\n";
            }
            return RetStr;
        }

        /// <summary>
        /// Creates a return bill (还入单) for the current loan through the shared list, opens that
        /// bill and then refreshes this list. Loans with no detail lines, or fully returned, are
        /// refused with a message.
        /// </summary>
        private void buttonReturn_Click(object sender, System.EventArgs e)
        {
            string ErrorMessage = "";
            if (dataGridViewList.CurrentRow != null)
            {
                // The ID is used untrimmed here, unlike modify and delete, which trim it.
                string LoanID = dataGridViewList["借出单编号", dataGridViewList.CurrentCellAddress.Y].Value as string;
                int RowNumber = -1;
                string VendorName = "";
                GetRowNumber(LoanID, ref RowNumber, ref VendorName);
                if (RowNumber < 0)
                {
                    dataGridViewList.Focus();
                    return;
                }
                ClassMerchandiseLoanDetail DetailItem
                    = (ClassMerchandiseLoanDetail)FormMain.MerchandiseLoan.LoanDetail[RowNumber];
                if (DetailItem.Load(ref ErrorMessage))
                {
                    // A loan with no detail lines has nothing to return.
                    if (DetailItem.LoanDetailListDS.Tables[0].Rows.Count > 0)
                    {
                        if (!dataGridViewList["归还状态", dataGridViewList.CurrentRow.Index].Value.ToString().Equals("全部归还"))
                        {
                            string RetBillIDStr = "";
                            // The return bill is generated from this loan, and its ID comes back
                            // in RetBillIDStr.
                            if (FormMain.MerchandiseLoan.ReturnMerchandise(LoanID, ref RetBillIDStr, ref ErrorMessage))
                            {
                                //刷新退货界面并调出进货退货单数据
                                FormMain.MerchandiseLoanReturn.Loaded = false;
                                // Returns from one month ago to tomorrow are loaded, so the bill
                                // just made is in the list before it is opened.
                                if (FormMain.MerchandiseLoanReturn.Load(DateTime.Now.AddMonths(-1), DateTime.Now.AddDays(1), ref ErrorMessage))
                                {
                                    FormInputMerchandiseLoanReturn FormIMI =
                                        new FormInputMerchandiseLoanReturn(RetBillIDStr, true);
                                    // The return bill is opened modally. After it closes, the loan
                                    // list is reloaded through the refresh handler, which also
                                    // re-applies select mode.
                                    FormIMI.ShowDialog(this);
                                    FormMain.MerchandiseLoan.Loaded = false;     //刷新数据标志
                                    buttonRefreshLoanList_Click(sender, e);
                                }
                            }
                            else
                            {
                                MessageBox.Show(this, ErrorMessage + "错误代码：0710191640。依据借出单生成还入单失败。\n", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            }
                        }
                        else
                        {
                            MessageBox.Show(this, "您选择的借出单的商品已全部归还。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }
                    }
                    else
                    {
                        MessageBox.Show(this, "您选择的借出单无借出商品，无需归还。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                }
            }
            else
            {
                MessageBox.Show(this, "请先选择需要还入的借出单。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            dataGridViewList.Focus();   //焦点回到当前列表上方便随时修改删除
        }

        /// <summary>
        /// In select mode this is the main way to choose a loan. A non-returned current loan goes
        /// to buttonModify_Click directly, which bypasses buttonModify's disabled state and reaches
        /// the input form built with frmLoanReturnDetial.
        /// </summary>
        private void BtSelect_Click(object sender, System.EventArgs e)
        {
            if (dataGridViewList.CurrentRow != null)
            {
                // Checking here refuses fully returned loans before any detail is loaded.
                if (!dataGridViewList["归还状态", dataGridViewList.CurrentRow.Index].Value.ToString().Equals("全部归还"))
                {
                    this.buttonModify_Click(sender, e);
                }
                else
                {
                    MessageBox.Show(this, "您选择的借出单的商品已全部归还，请重新选择。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            else
            {
                MessageBox.Show(this, "请先选择需要还入的借出单。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        private void dataGridViewList_Resize(object sender, System.EventArgs e)
        {

        }

        private void textBoxMerchandiseName_TextChanged(object sender, System.EventArgs e)
        {
            //用户修改了编码，表示编码尚未检查
            merchandiseNameState = "尚未检查";
        }

        private void buttonSelectMerchandise_Click(object sender, System.EventArgs e)
        {
            string ErrorMessage = "";
            // The tree dialog leaves its choice in FormMain.ChoosedMerchandiseID. ErrorMessage is
            // set only when the merchandise list fails to load.
            operatingMerchandiseID = ChooseMerchandiseInTree(DefaultCategory, ref ErrorMessage);
            if (ErrorMessage == "")
            {
                DefaultCategory = FormMain.MerchandiseInfo.GetMerchandiseCategoryCode(operatingMerchandiseID);
                // As with the Enter lookup, the text is set before the state, because TextChanged
                // would otherwise undo 有效.
                textBoxMerchandiseName.Text = FormMain.MerchandiseInfo.GetMerchandiseShowName(operatingMerchandiseID);
                merchandiseNameState = "有效";
            }
            else
            {
                MessageBox.Show(this, ErrorMessage, "选择商品失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                merchandiseNameState = "无效";
            }

        }

        /// <summary>
        /// Shows the tree dialog after making sure the merchandise list is loaded. It returns the
        /// ID the dialog left in FormMain.ChoosedMerchandiseID, or "" when the list cannot load.
        /// </summary>
        private string ChooseMerchandiseInTree(string DefaultCategoryName, ref string ErrorMessage)
        {
            string ChoosedMerchandiseID = "";
            if (FormMain.MerchandiseInfo.MerchandiseListLoad("是", ref ErrorMessage))
            {
                FormChooseMerchandiseInTree FCMF = new FormChooseMerchandiseInTree(DefaultCategoryName, "");
                FCMF.ShowDialog(this);
                ChoosedMerchandiseID = FormMain.ChoosedMerchandiseID;
                // The dialog is disposed after its choice is read, since ShowDialog does not
                // dispose it.
                FCMF.Dispose();
            }
            else
            {
                ErrorMessage = ErrorMessage + "错误代码：0710290954。装载商品基本信息列表失败。\n";
            }
            return ChoosedMerchandiseID;
        }

        private void textBoxMerchandiseName_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                // Handled stops the multiline box from inserting a line break.
                e.Handled = true;

                string ErrorMessage = "";
                // A name from the box is decoded through the same MerchandiseListDecode used by
                // FillDSByFilter, so Enter and find resolve text the same way.
                string MerchandiseName = textBoxMerchandiseName.Text.Trim();
                // The lookup is skipped when the box is empty or already holds a resolved name.
                if (MerchandiseName != "" && merchandiseNameState != "有效")
                {
                    if (ClassData.CheckStringLength(MerchandiseName, 200, "商品", ref ErrorMessage))
                    {
                        if (FormMain.MerchandiseInfo.MerchandiseListLoad("是", ref ErrorMessage))
                        {
                            DataRow DR = FormMain.MerchandiseInfo.MerchandiseListDS.Tables[0].NewRow();
                            DR = FormMain.MerchandiseInfo.MerchandiseListDecode(MerchandiseName, false);
                            if (DR != null)
                            {
                                operatingMerchandiseID = DR["商品内码"].ToString();
                                // Setting Text raises TextChanged, which resets the state to 尚未检查.
                                // The state must therefore be set to 有效 after this line, not
                                // before it.
                                textBoxMerchandiseName.Text = FormMain.MerchandiseInfo.GetMerchandiseShowName(operatingMerchandiseID);
                                merchandiseNameState = "有效";
                            }
                            else
                            {
                                // On any failure the ID is cleared and the state set to 无效, so the
                                // next find looks the text up again instead of using an old ID.
                                MessageBox.Show(this, "无此商品，请核对后重新输入。", "商品名称或编码无效", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                operatingMerchandiseID = "";
                                merchandiseNameState = "无效";
                                textBoxMerchandiseName.SelectAll();
                                textBoxMerchandiseName.Focus();
                            }
                        }
                        else
                        {
                            ErrorMessage = ErrorMessage + "错误代码：0504090900。装载商品基本信息列表失败。\n";
                            MessageBox.Show(this, ErrorMessage, "装载商品基本信息列表失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            operatingMerchandiseID = "";
                            merchandiseNameState = "无效";
                            textBoxMerchandiseName.SelectAll();
                            textBoxMerchandiseName.Focus();
                        }
                    }
                    else
                    {
                        MessageBox.Show(this, ErrorMessage, "装载商品基本信息列表失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        operatingMerchandiseID = "";
                        merchandiseNameState = "无效";
                        textBoxMerchandiseName.SelectAll();
                        textBoxMerchandiseName.Focus();
                    }
                }
            }
        }

        private void dateTimePickerTo_ValueChanged(object sender, System.EventArgs e)
        {

        }

        private void comboBoxVendor_Leave(object sender, System.EventArgs e)
        {
            // During Leave, ActiveControl is the control receiving focus. Validation is skipped
            // when moving to Clear or Close, so those still work with invalid text.
            if (this.ActiveControl != buttonClear)
            {       //合理处理清除功能时使用到的以下问题
                if (this.ActiveControl != buttonClose)
                {       //合理处理关闭窗口功能时使用到的以下问题
                    if (comboBoxVendor.Text == "" || comboBoxVendor.Text == "- 请输入或选择 -")
                    {
                        // An empty box or the placeholder goes back to index 0, which the find
                        // treats as no partner condition.
                        comboBoxVendor.SelectedIndex = 0;
                    }
                    else if (comboBoxVendor.SelectedIndex < 0)
                    {
                        string ErrorMessage = "";
                        string Vendor = comboBoxVendor.Text.Trim();
                        if (ClassData.CheckStringLength(Vendor, 200, "供货商", ref ErrorMessage))
                        {
                            DataRow DR = FormMain.Bargainer.BargainerListDS.Tables[0].NewRow();
                            DR = FormMain.Bargainer.Decode(Vendor);
                            if (DR != null)
                            {
                                string IniVendor = DR["往来单位名称"].ToString();
                                // A decoded POS零售客户 is shown as " 一般往来单位" instead, with the
                                // leading space kept.
                                if (IniVendor.Trim() == "POS零售客户")
                                {
                                    IniVendor = " 一般往来单位";
                                }
                                // The decoded name replaces what was typed, so the find's
                                // substring match runs on the full partner name.
                                comboBoxVendor.Text = IniVendor;     //规范往来单位名称
                            }
                            else
                            {
                                MessageBox.Show(this, "您输入的供货商名称或编码无效，请您重新选择或输入。",
                                    "供货商名称或编码无效", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                comboBoxVendor.SelectAll();
                                comboBoxVendor.Focus();
                            }
                        }
                        else
                        {
                            MessageBox.Show(this, ErrorMessage, "供货商无效", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            comboBoxVendor.SelectAll();
                            comboBoxVendor.Focus();
                        }
                    }
                }
            }
        }
    }
}
