/*
 * Shows one item's stock ledger for a chosen shop or warehouse between two dates, with quantity
 * and money balances in labels under the grid. Load sets the date pickers to the current month.
 * The first Activated event fills the warehouse combo and, when the two-argument constructor was
 * used, selects the given warehouse and item and loads the ledger at once. The item comes either
 * from the text box, checked when focus leaves it, or from the tree picker; on success both set
 * operatingMerchandiseID and mark merchandiseNameState as valid, and RefreshMerchandiseStorageList
 * loads data only in that state. A refresh copies the shared ledger into DS, binds the grid to the
 * copy, blanks in/out cells that are all zero and fills the balance labels. Dialogs and loaders
 * pass their results through static members of FormMain, and the Layoutting flag stops grid
 * resizing from re-entering itself.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

namespace WindowsApplicationMain.MerchandiseStorage
{
	/// <summary>
	/// Stock ledger screen for one item in one shop or warehouse over a date range. The grid is
	/// bound to a private copy of the loaded ledger, and merchandiseNameState decides whether a
	/// refresh may run.
	/// </summary>
	public class FormMerchandiseStorage : System.Windows.Forms.Form
	{
        /// <summary>
        /// Container for designer components; Dispose releases it only when it is not null.
        /// </summary>
        private System.ComponentModel.IContainer components;

        #region "Windows Form 设计器生成的代码"

		/// <summary>
		/// Parameterless form: AutoSelectMode stays false, so the first activation maximizes the
		/// window and waits for the user to pick a warehouse and an item.
		/// </summary>
		public FormMerchandiseStorage()
		{
			InitializeComponent();
            // The starting size is recorded here, and the Resize handler updates both fields after
            // every resize.
            this.WindowWidth = this.Width;
            this.WindowHeight = this.Height;
		}

        /// <summary>
        /// 指定商品指定库房查看库存明细账的构造函数
        /// </summary>
        public FormMerchandiseStorage(string warehouseName, string merchandiseID)
        {
            InitializeComponent();
            this.WindowWidth = this.Width;
            this.WindowHeight = this.Height;

            // With AutoSelectMode set, the first activation selects this warehouse, fills in this
            // item and loads its ledger without further user input.
            this.AutoSelectMode = true;
            // The name is matched later against the combo items by ShowWarehouseInList, not by
            // index, so it must equal an item's text apart from case and surrounding spaces.
            this.SelectedWarehouseName = warehouseName;
            // The item is kept by its internal ID; its display name is only looked up during the
            // first activation.
            this.operatingMerchandiseID = merchandiseID;
        }

		//Form 重写 Dispose，以清理组件列表。
		protected override void Dispose(bool disposing)
		{
			// When disposing is true the call comes from Dispose(), so managed components are
			// released too. The base form is disposed in either case.
			if (disposing) 
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

        private System.Windows.Forms.DateTimePicker dateTimePickerTo;
        private System.Windows.Forms.Label label6;
        /// <summary>
        /// Its TextChanged, Leave and KeyDown handlers together drive merchandiseNameState: edits
        /// mark the name unchecked, and leaving the box or pressing Enter starts the check.
        /// </summary>
        private System.Windows.Forms.TextBox textBoxMerchandiseShortName;
        private System.Windows.Forms.Button buttonSelectMerchandise;
        private System.Windows.Forms.Label label4;
        /// <summary>
        /// Set to DropDownList in the designer, so its Text is always one of the loaded items or
        /// empty, and the refresh reads the warehouse name from that Text.
        /// </summary>
        private System.Windows.Forms.ComboBox comboBoxWarehouse;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button buttonRefreshList;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.DateTimePicker dateTimePickerFrom;
        private System.Windows.Forms.Button buttonClose;
        /// <summary>
        /// Read-only grid with no user-added or user-deleted rows and single full-row selection.
        /// Its rows come from the private DS copy, never from the shared dataset.
        /// </summary>
        private System.Windows.Forms.DataGridView dataGridViewList;
        private System.Windows.Forms.Button buttonHelp;
        private System.Windows.Forms.Button buttonManagmentWarehouse;
        /// <summary>
        /// The four summary labels are filled by SetSummary and cleared whenever a different item
        /// is chosen.
        /// </summary>
        private System.Windows.Forms.Label labelWarehouse;
        private System.Windows.Forms.Label labelMerchandiseName;
        private System.Windows.Forms.Label labelAmountBalance;
        private System.Windows.Forms.Label labelMoneyBalance;
        /// <summary>
        /// A single tip label shared by the Refresh, Help and Close buttons. Each hover handler
        /// moves it and sets its text, and each leave handler hides it again.
        /// </summary>
        private System.Windows.Forms.Label labelKeyTip;
        /// <summary>
        /// Columns bind by DataPropertyName. The 进货价 column shows the 入库单价 field, so renaming
        /// either side breaks that column silently.
        /// </summary>
        private DataGridViewTextBoxColumn 记账日期;
        private DataGridViewTextBoxColumn 业务类型;
        private DataGridViewTextBoxColumn 票据编号;
        /// <summary>
        /// Money columns use "0.00####", which shows 2 to 6 decimals: 12.5 shows as "12.50" and
        /// 1.2345678 as "1.234568". Quantity columns use "0.######", so 3 shows as "3".
        /// </summary>
        private DataGridViewTextBoxColumn 进货价;
        private DataGridViewTextBoxColumn 入库数量;
        private DataGridViewTextBoxColumn 入库金额;
        private DataGridViewTextBoxColumn 出库单价;
        private DataGridViewTextBoxColumn 出库数量;
        private DataGridViewTextBoxColumn 出库金额;
        private DataGridViewTextBoxColumn 毛利润;
        /// <summary>
        /// Unlike the other money columns, this style sets no FormatProvider, so its values are
        /// formatted with the current culture.
        /// </summary>
        private DataGridViewTextBoxColumn 库存成本;
        private DataGridViewTextBoxColumn 库存数量;
        /// <summary>
        /// "C2" with the zh-CN provider shows a currency symbol, group separators and two decimals:
        /// 1234.5 shows as "¥1,234.50".
        /// </summary>
        private DataGridViewTextBoxColumn 库存金额;

		//System.Windows.Forms.Form 的 Windows 窗体设计器所必需的
		
		//注意：以下过程是 Windows 窗体设计器所必需的
		//可以使用 Windows 窗体设计器来修改此过程。
		//不要使用代码编辑器修改它。
		private void InitializeComponent()
		{
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle13 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle14 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle15 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle16 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle17 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle18 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle19 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle20 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle21 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle22 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle23 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle24 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle25 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle26 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle27 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormMerchandiseStorage));
            this.dateTimePickerTo = new System.Windows.Forms.DateTimePicker();
            this.label6 = new System.Windows.Forms.Label();
            this.textBoxMerchandiseShortName = new System.Windows.Forms.TextBox();
            this.buttonSelectMerchandise = new System.Windows.Forms.Button();
            this.label4 = new System.Windows.Forms.Label();
            this.comboBoxWarehouse = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.buttonRefreshList = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.dateTimePickerFrom = new System.Windows.Forms.DateTimePicker();
            this.buttonClose = new System.Windows.Forms.Button();
            this.dataGridViewList = new System.Windows.Forms.DataGridView();
            this.buttonHelp = new System.Windows.Forms.Button();
            this.buttonManagmentWarehouse = new System.Windows.Forms.Button();
            this.labelWarehouse = new System.Windows.Forms.Label();
            this.labelMerchandiseName = new System.Windows.Forms.Label();
            this.labelAmountBalance = new System.Windows.Forms.Label();
            this.labelMoneyBalance = new System.Windows.Forms.Label();
            this.labelKeyTip = new System.Windows.Forms.Label();
            this.记账日期 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.业务类型 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.票据编号 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.进货价 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.入库数量 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.入库金额 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.出库单价 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.出库数量 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.出库金额 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.毛利润 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.库存成本 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.库存数量 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.库存金额 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewList)).BeginInit();
            this.SuspendLayout();
            // 
            // dateTimePickerTo
            // 
            this.dateTimePickerTo.Location = new System.Drawing.Point(213, 40);
            this.dateTimePickerTo.Name = "dateTimePickerTo";
            this.dateTimePickerTo.Size = new System.Drawing.Size(120, 21);
            this.dateTimePickerTo.TabIndex = 19;
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(189, 39);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(24, 23);
            this.label6.TabIndex = 83;
            this.label6.Text = "到";
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // textBoxMerchandiseShortName
            // 
            this.textBoxMerchandiseShortName.Location = new System.Drawing.Point(255, 10);
            this.textBoxMerchandiseShortName.Name = "textBoxMerchandiseShortName";
            this.textBoxMerchandiseShortName.Size = new System.Drawing.Size(270, 21);
            this.textBoxMerchandiseShortName.TabIndex = 5;
            this.textBoxMerchandiseShortName.Leave += new System.EventHandler(this.textBoxMerchandiseShortName_Leave);
            this.textBoxMerchandiseShortName.TextChanged += new System.EventHandler(this.textBoxMerchandiseShortName_TextChanged);
            this.textBoxMerchandiseShortName.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxMerchandiseShortName_KeyDown);
            // 
            // buttonSelectMerchandise
            // 
            this.buttonSelectMerchandise.Font = new System.Drawing.Font("宋体", 3.75F);
            this.buttonSelectMerchandise.Location = new System.Drawing.Point(531, 10);
            this.buttonSelectMerchandise.Name = "buttonSelectMerchandise";
            this.buttonSelectMerchandise.Size = new System.Drawing.Size(21, 20);
            this.buttonSelectMerchandise.TabIndex = 7;
            this.buttonSelectMerchandise.Text = "...";
            this.buttonSelectMerchandise.Click += new System.EventHandler(this.buttonSelectMerchandise_Click);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(220, 14);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(29, 12);
            this.label4.TabIndex = 80;
            this.label4.Text = "商品";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // comboBoxWarehouse
            // 
            this.comboBoxWarehouse.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxWarehouse.FormattingEnabled = true;
            this.comboBoxWarehouse.Location = new System.Drawing.Point(68, 10);
            this.comboBoxWarehouse.Name = "comboBoxWarehouse";
            this.comboBoxWarehouse.Size = new System.Drawing.Size(120, 20);
            this.comboBoxWarehouse.TabIndex = 1;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(0, 9);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(63, 23);
            this.label3.TabIndex = 79;
            this.label3.Text = "店铺/仓库";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // buttonRefreshList
            // 
            this.buttonRefreshList.Location = new System.Drawing.Point(387, 39);
            this.buttonRefreshList.Name = "buttonRefreshList";
            this.buttonRefreshList.Size = new System.Drawing.Size(165, 23);
            this.buttonRefreshList.TabIndex = 21;
            this.buttonRefreshList.Text = "刷新商品库存明细账&R";
            this.buttonRefreshList.Click += new System.EventHandler(this.buttonRefreshList_Click);
            this.buttonRefreshList.MouseHover += new System.EventHandler(this.buttonRefreshList_MouseHover);
            this.buttonRefreshList.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonRefreshList_MouseMove);
            this.buttonRefreshList.MouseLeave += new System.EventHandler(this.buttonRefreshList_MouseLeave);
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(333, 39);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(48, 23);
            this.label2.TabIndex = 78;
            this.label2.Text = "的账目";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(32, 39);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(28, 23);
            this.label1.TabIndex = 77;
            this.label1.Text = "从";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // dateTimePickerFrom
            // 
            this.dateTimePickerFrom.Location = new System.Drawing.Point(68, 40);
            this.dateTimePickerFrom.Name = "dateTimePickerFrom";
            this.dateTimePickerFrom.Size = new System.Drawing.Size(120, 21);
            this.dateTimePickerFrom.TabIndex = 17;
            // 
            // buttonClose
            // 
            this.buttonClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonClose.Location = new System.Drawing.Point(832, 9);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(88, 23);
            this.buttonClose.TabIndex = 15;
            this.buttonClose.Text = "关闭&Q";
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            this.buttonClose.MouseHover += new System.EventHandler(this.buttonClose_MouseHover);
            this.buttonClose.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonClose_MouseMove);
            this.buttonClose.MouseLeave += new System.EventHandler(this.buttonClose_MouseLeave);
            // 
            // dataGridViewList
            // 
            this.dataGridViewList.AllowUserToAddRows = false;
            this.dataGridViewList.AllowUserToDeleteRows = false;
            dataGridViewCellStyle13.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            dataGridViewCellStyle13.FormatProvider = new System.Globalization.CultureInfo("zh-CN");
            this.dataGridViewList.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle13;
            this.dataGridViewList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridViewList.BackgroundColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.dataGridViewList.ClipboardCopyMode = System.Windows.Forms.DataGridViewClipboardCopyMode.EnableWithoutHeaderText;
            dataGridViewCellStyle14.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle14.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle14.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle14.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle14.FormatProvider = new System.Globalization.CultureInfo("zh-CN");
            dataGridViewCellStyle14.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle14.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle14.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewList.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle14;
            this.dataGridViewList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewList.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.记账日期,
            this.业务类型,
            this.票据编号,
            this.进货价,
            this.入库数量,
            this.入库金额,
            this.出库单价,
            this.出库数量,
            this.出库金额,
            this.毛利润,
            this.库存成本,
            this.库存数量,
            this.库存金额});
            this.dataGridViewList.Location = new System.Drawing.Point(2, 68);
            this.dataGridViewList.MultiSelect = false;
            this.dataGridViewList.Name = "dataGridViewList";
            this.dataGridViewList.ReadOnly = true;
            this.dataGridViewList.RowTemplate.Height = 23;
            this.dataGridViewList.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.dataGridViewList.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewList.Size = new System.Drawing.Size(918, 434);
            this.dataGridViewList.TabIndex = 23;
            this.dataGridViewList.Text = "dataGridView1";
            this.dataGridViewList.Resize += new System.EventHandler(this.dataGridViewList_Resize);
            this.dataGridViewList.ColumnWidthChanged += new System.Windows.Forms.DataGridViewColumnEventHandler(this.dataGridViewList_ColumnWidthChanged);
            // 
            // buttonHelp
            // 
            this.buttonHelp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonHelp.BackColor = System.Drawing.SystemColors.Control;
            this.buttonHelp.Location = new System.Drawing.Point(738, 9);
            this.buttonHelp.Name = "buttonHelp";
            this.buttonHelp.Size = new System.Drawing.Size(88, 23);
            this.buttonHelp.TabIndex = 13;
            this.buttonHelp.Text = "帮助&H";
            this.buttonHelp.UseVisualStyleBackColor = false;
            this.buttonHelp.Click += new System.EventHandler(this.buttonHelp_Click);
            this.buttonHelp.MouseHover += new System.EventHandler(this.buttonHelp_MouseHover);
            this.buttonHelp.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonHelp_MouseMove);
            this.buttonHelp.MouseLeave += new System.EventHandler(this.buttonHelp_MouseLeave);
            // 
            // buttonManagmentWarehouse
            // 
            this.buttonManagmentWarehouse.Font = new System.Drawing.Font("宋体", 3.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonManagmentWarehouse.Location = new System.Drawing.Point(193, 10);
            this.buttonManagmentWarehouse.Name = "buttonManagmentWarehouse";
            this.buttonManagmentWarehouse.Size = new System.Drawing.Size(21, 20);
            this.buttonManagmentWarehouse.TabIndex = 3;
            this.buttonManagmentWarehouse.Text = "...";
            this.buttonManagmentWarehouse.Click += new System.EventHandler(this.buttonManagmentWarehouse_Click);
            // 
            // labelWarehouse
            // 
            this.labelWarehouse.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.labelWarehouse.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.labelWarehouse.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelWarehouse.Location = new System.Drawing.Point(2, 994);
            this.labelWarehouse.Name = "labelWarehouse";
            this.labelWarehouse.Size = new System.Drawing.Size(191, 16);
            this.labelWarehouse.TabIndex = 115;
            this.labelWarehouse.Text = "店铺/仓库名称";
            // 
            // labelMerchandiseName
            // 
            this.labelMerchandiseName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.labelMerchandiseName.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.labelMerchandiseName.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelMerchandiseName.Location = new System.Drawing.Point(195, 994);
            this.labelMerchandiseName.Name = "labelMerchandiseName";
            this.labelMerchandiseName.Size = new System.Drawing.Size(268, 16);
            this.labelMerchandiseName.TabIndex = 116;
            this.labelMerchandiseName.Text = "商品简称";
            // 
            // labelAmountBalance
            // 
            this.labelAmountBalance.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.labelAmountBalance.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.labelAmountBalance.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelAmountBalance.Location = new System.Drawing.Point(465, 994);
            this.labelAmountBalance.Name = "labelAmountBalance";
            this.labelAmountBalance.Size = new System.Drawing.Size(161, 16);
            this.labelAmountBalance.TabIndex = 117;
            this.labelAmountBalance.Text = "数量余额";
            // 
            // labelMoneyBalance
            // 
            this.labelMoneyBalance.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.labelMoneyBalance.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.labelMoneyBalance.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelMoneyBalance.Location = new System.Drawing.Point(628, 994);
            this.labelMoneyBalance.Name = "labelMoneyBalance";
            this.labelMoneyBalance.Size = new System.Drawing.Size(292, 16);
            this.labelMoneyBalance.TabIndex = 118;
            this.labelMoneyBalance.Text = "金额余额";
            // 
            // labelKeyTip
            // 
            this.labelKeyTip.BackColor = System.Drawing.SystemColors.Info;
            this.labelKeyTip.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelKeyTip.Location = new System.Drawing.Point(583, 46);
            this.labelKeyTip.Name = "labelKeyTip";
            this.labelKeyTip.Size = new System.Drawing.Size(56, 16);
            this.labelKeyTip.TabIndex = 120;
            this.labelKeyTip.Text = "Ctrl+Z";
            this.labelKeyTip.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelKeyTip.Visible = false;
            // 
            // 记账日期
            // 
            this.记账日期.DataPropertyName = "记账日期";
            dataGridViewCellStyle15.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle15.Format = "D";
            dataGridViewCellStyle15.FormatProvider = new System.Globalization.CultureInfo("zh-CN");
            dataGridViewCellStyle15.NullValue = null;
            this.记账日期.DefaultCellStyle = dataGridViewCellStyle15;
            this.记账日期.HeaderText = "记账日期";
            this.记账日期.Name = "记账日期";
            this.记账日期.ReadOnly = true;
            // 
            // 业务类型
            // 
            this.业务类型.DataPropertyName = "业务类型";
            dataGridViewCellStyle16.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle16.FormatProvider = new System.Globalization.CultureInfo("zh-CN");
            this.业务类型.DefaultCellStyle = dataGridViewCellStyle16;
            this.业务类型.HeaderText = "业务类型";
            this.业务类型.Name = "业务类型";
            this.业务类型.ReadOnly = true;
            // 
            // 票据编号
            // 
            this.票据编号.DataPropertyName = "票据编号";
            dataGridViewCellStyle17.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle17.FormatProvider = new System.Globalization.CultureInfo("zh-CN");
            this.票据编号.DefaultCellStyle = dataGridViewCellStyle17;
            this.票据编号.HeaderText = "票据编号";
            this.票据编号.Name = "票据编号";
            this.票据编号.ReadOnly = true;
            // 
            // 进货价
            // 
            this.进货价.DataPropertyName = "入库单价";
            dataGridViewCellStyle18.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle18.Format = "0.00####";
            dataGridViewCellStyle18.FormatProvider = new System.Globalization.CultureInfo("zh-CN");
            dataGridViewCellStyle18.NullValue = null;
            this.进货价.DefaultCellStyle = dataGridViewCellStyle18;
            this.进货价.HeaderText = "入库单价";
            this.进货价.Name = "进货价";
            this.进货价.ReadOnly = true;
            // 
            // 入库数量
            // 
            this.入库数量.DataPropertyName = "入库数量";
            dataGridViewCellStyle19.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle19.Format = "0.######";
            dataGridViewCellStyle19.FormatProvider = new System.Globalization.CultureInfo("zh-CN");
            this.入库数量.DefaultCellStyle = dataGridViewCellStyle19;
            this.入库数量.HeaderText = "入库数量";
            this.入库数量.Name = "入库数量";
            this.入库数量.ReadOnly = true;
            // 
            // 入库金额
            // 
            this.入库金额.DataPropertyName = "入库金额";
            dataGridViewCellStyle20.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle20.Format = "0.00####";
            dataGridViewCellStyle20.FormatProvider = new System.Globalization.CultureInfo("zh-CN");
            dataGridViewCellStyle20.NullValue = null;
            this.入库金额.DefaultCellStyle = dataGridViewCellStyle20;
            this.入库金额.HeaderText = "入库金额";
            this.入库金额.Name = "入库金额";
            this.入库金额.ReadOnly = true;
            // 
            // 出库单价
            // 
            this.出库单价.DataPropertyName = "出库单价";
            dataGridViewCellStyle21.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle21.Format = "0.00####";
            dataGridViewCellStyle21.FormatProvider = new System.Globalization.CultureInfo("zh-CN");
            dataGridViewCellStyle21.NullValue = null;
            this.出库单价.DefaultCellStyle = dataGridViewCellStyle21;
            this.出库单价.HeaderText = "出库单价";
            this.出库单价.Name = "出库单价";
            this.出库单价.ReadOnly = true;
            // 
            // 出库数量
            // 
            this.出库数量.DataPropertyName = "出库数量";
            dataGridViewCellStyle22.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle22.Format = "0.######";
            dataGridViewCellStyle22.FormatProvider = new System.Globalization.CultureInfo("zh-CN");
            this.出库数量.DefaultCellStyle = dataGridViewCellStyle22;
            this.出库数量.HeaderText = "出库数量";
            this.出库数量.Name = "出库数量";
            this.出库数量.ReadOnly = true;
            // 
            // 出库金额
            // 
            this.出库金额.DataPropertyName = "出库金额";
            dataGridViewCellStyle23.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle23.Format = "0.00####";
            dataGridViewCellStyle23.FormatProvider = new System.Globalization.CultureInfo("zh-CN");
            dataGridViewCellStyle23.NullValue = null;
            this.出库金额.DefaultCellStyle = dataGridViewCellStyle23;
            this.出库金额.HeaderText = "出库金额";
            this.出库金额.Name = "出库金额";
            this.出库金额.ReadOnly = true;
            // 
            // 毛利润
            // 
            this.毛利润.DataPropertyName = "毛利润";
            dataGridViewCellStyle24.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle24.Format = "0.00####";
            dataGridViewCellStyle24.FormatProvider = new System.Globalization.CultureInfo("zh-CN");
            dataGridViewCellStyle24.NullValue = null;
            this.毛利润.DefaultCellStyle = dataGridViewCellStyle24;
            this.毛利润.HeaderText = "毛利润";
            this.毛利润.Name = "毛利润";
            this.毛利润.ReadOnly = true;
            // 
            // 库存成本
            // 
            this.库存成本.DataPropertyName = "库存成本";
            dataGridViewCellStyle25.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle25.Format = "0.00####";
            dataGridViewCellStyle25.NullValue = null;
            this.库存成本.DefaultCellStyle = dataGridViewCellStyle25;
            this.库存成本.HeaderText = "库存成本";
            this.库存成本.Name = "库存成本";
            this.库存成本.ReadOnly = true;
            // 
            // 库存数量
            // 
            this.库存数量.DataPropertyName = "库存数量";
            dataGridViewCellStyle26.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle26.Format = "0.######";
            dataGridViewCellStyle26.FormatProvider = new System.Globalization.CultureInfo("zh-CN");
            this.库存数量.DefaultCellStyle = dataGridViewCellStyle26;
            this.库存数量.HeaderText = "库存数量";
            this.库存数量.Name = "库存数量";
            this.库存数量.ReadOnly = true;
            // 
            // 库存金额
            // 
            this.库存金额.DataPropertyName = "库存金额";
            dataGridViewCellStyle27.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle27.Format = "C2";
            dataGridViewCellStyle27.FormatProvider = new System.Globalization.CultureInfo("zh-CN");
            dataGridViewCellStyle27.NullValue = null;
            this.库存金额.DefaultCellStyle = dataGridViewCellStyle27;
            this.库存金额.HeaderText = "库存金额";
            this.库存金额.Name = "库存金额";
            this.库存金额.ReadOnly = true;
            // 
            // FormMerchandiseStorage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonClose;
            this.ClientSize = new System.Drawing.Size(921, 506);
            this.Controls.Add(this.labelKeyTip);
            this.Controls.Add(this.labelMoneyBalance);
            this.Controls.Add(this.labelAmountBalance);
            this.Controls.Add(this.labelMerchandiseName);
            this.Controls.Add(this.labelWarehouse);
            this.Controls.Add(this.buttonManagmentWarehouse);
            this.Controls.Add(this.buttonHelp);
            this.Controls.Add(this.dataGridViewList);
            this.Controls.Add(this.dateTimePickerTo);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.textBoxMerchandiseShortName);
            this.Controls.Add(this.buttonSelectMerchandise);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.comboBoxWarehouse);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.buttonRefreshList);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.dateTimePickerFrom);
            this.Controls.Add(this.buttonClose);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(820, 350);
            this.Name = "FormMerchandiseStorage";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "库存商品明细账";
            this.Load += new System.EventHandler(this.FormMerchandiseStorage_Load);
            this.Activated += new System.EventHandler(this.FormMerchandiseStorage_Activated);
            this.Resize += new System.EventHandler(this.FormMerchandiseStorage_Resize);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormMerchandiseStorage_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewList)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

		}

		#endregion

        private int WindowWidth;
        private int WindowHeight;
        /// <summary>
        /// Stays true until the Activated handler has run its one-time setup.
        /// </summary>
        private bool FirstActived = true;
        private bool Layoutting = false;
        /// <summary>
        /// Position used to place the key tip. X is in form coordinates; Y stays relative to the
        /// button under the mouse.
        /// </summary>
        private int MouseX, MouseY;
        /// <summary>
        /// Holds the private copy that the grid is bound to. Each refresh replaces it with a new
        /// copy of the shared ledger.
        /// </summary>
        private System.Data.DataSet DS = new System.Data.DataSet();
        /// <summary>
        /// Set only by the two-argument constructor. It makes the first activation pick the
        /// warehouse and item by itself and load the ledger.
        /// </summary>
        private bool AutoSelectMode = false;
        /// <summary>
        /// Category code of the last item picked in the tree, passed to the picker so it opens on
        /// that category. It starts empty.
        /// </summary>
        private string DefaultCategory = "";
        private string SelectedWarehouseName = "";
        private string operatingMerchandiseID = "";
        /// <summary>
        /// Takes one of four values: "空" at start, "尚未检查" after any edit, "有效" after a successful
        /// lookup, "无效" after a failed one. Only "有效" lets a refresh load data.
        /// </summary>
        private string merchandiseNameState = "空";

        private void FormMerchandiseStorage_Load(object sender, System.EventArgs e)
        {
            // Clears the shared loaded flag, so the merchandise list counts as not loaded when
            // this screen opens.
            FormMain.MerchandiseInfo.MerchandiseListLoaded = false;

            // Applies an input-method setting to every control on the form through the shared
            // interface helper.
            ClassLibraryCommon.ClassInterface.SetImeToHangul(this.Controls);
            // KeyPreview lets the form's KeyDown see Enter before the focused control does, which
            // the Enter-as-Tab handling relies on.
            this.KeyPreview = true;

            //日记账月份默认值为当前月份（起始日默认值为月初，截止日默认值为月末）
            int yy, mm;
            string ss;
            DateTime dtFrom;
            int mm1;
            string ss1;
            DateTime dtTo;
            System.Globalization.Calendar calendar;
            DateTime dtDateToValue;
            yy = System.DateTime.Now.Year; //获取当前年份
            mm = System.DateTime.Now.Month;  //获取当前月份
            // The default range is the current month. The string is parsed with the current
            // culture, so that culture must accept the yyyy/MM/dd form.
            ss = yy.ToString("0000") + "/" + mm.ToString("00") + "/" + "01";
            // Example: in month 3 the string is year + "/03/01", which gives midnight on the first
            // day of the month.
            dtFrom = System.DateTime.Parse(ss); //时间字符串转化为日期型数据
            dateTimePickerFrom.Value = dtFrom;

            // For month 2 the next month is 3; the first day of month 3 minus one day gives the
            // 28th or 29th, depending on the year.
            mm1 = mm + 1;
            // In month 12 the next month wraps to 1 and the year goes up by one. The first day of
            // that month minus one day then gives the 31st.
            if (mm1 > 12)
            {
                mm1 = 1;
                yy = yy + 1;
            }
            ss1 = yy.ToString("0000") + "/" + mm1.ToString("00") + "/" + "01";
            dtTo = System.DateTime.Parse(ss1); //时间字符串转化为日期型数据

            //取下个月第一天减一天即得当前月份的最后一天
            calendar = System.Globalization.CultureInfo.InvariantCulture.Calendar;
            // AddDays on the invariant Gregorian calendar moves back across the month boundary, so
            // no day count per month is needed.
            dtDateToValue = calendar.AddDays(dtTo, -1);

            dateTimePickerTo.Value = dtDateToValue;

            // The grid is passed by reference to the shared helper, which applies the not-sortable
            // setting to it.
            ClassLibraryCommon.ClassInterface.SetDatagridNotSortable(ref this.dataGridViewList);
        }

        private void FormMerchandiseStorage_Activated(object sender, System.EventArgs e)
        {
            // Activated fires every time the form regains focus, so this setup runs only on the
            // first activation.
            if (FirstActived)
            {
                if (this.AutoSelectMode)
                {
                    this.StartPosition = FormStartPosition.CenterScreen;
                    // In auto mode the form opens for one given item, so the minimize box is
                    // removed and the window is not maximized.
                    MinimizeBox = false;
                }
                else
                {
                    this.WindowState = FormWindowState.Maximized;
                }
                this.FirstActived = false;

                // The wait message covers the warehouse load and is hidden before the optional
                // auto-load, which shows its own message.
                ClassLibraryCommon.ClassWaitMessage newMessageBox =
                    new ClassLibraryCommon.ClassWaitMessage("正在装载数据，请稍候......");
                newMessageBox.Show();
                LoadWarehouseList();
                // Needs at least one item in the combo. On an empty list, setting index 0 throws.
                comboBoxWarehouse.SelectedIndex = 0;
                comboBoxWarehouse.Focus();
                newMessageBox.Hide();

                if (this.AutoSelectMode)//商品查询时指定商品和库房
                {
                    string errorMessage = "";
                    // When no item matches the name, the selection stays at index 0.
                    ShowWarehouseInList(SelectedWarehouseName);
                    // The item list must be loaded before the display name for
                    // operatingMerchandiseID can be looked up. If loading fails, the form shows
                    // the error and closes.
                    if (FormMain.MerchandiseInfo.MerchandiseListLoad("是", ref errorMessage) == false)
                    {
                        System.Windows.Forms.MessageBox.Show(this, errorMessage, "装载商品基本信息失败", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        this.Close();
                    }
                    else
                    {
                        // Setting Text raises TextChanged, which resets the state to "尚未检查". The
                        // state must therefore be set to "有效" after the Text assignment, not
                        // before.
                        textBoxMerchandiseShortName.Text = FormMain.MerchandiseInfo.GetMerchandiseShowName(this.operatingMerchandiseID);
                        this.merchandiseNameState = "有效";
                        // Calls the refresh handler directly with the Activated arguments, so the
                        // ledger loads without a click.
                        this.buttonRefreshList_Click(sender, e);
                    }
                }
                // Layoutting stays true while the grid is resized, so the ColumnWidthChanged
                // handler does not start a second resize.
                this.Layoutting = true;
                ClassLibraryCommon.ClassInterface.ResizeDataGridView(ref dataGridViewList);
                this.Layoutting = false;
            }
        }

        private void buttonSelectMerchandise_Click(object sender, System.EventArgs e)
        {
            string ErrorMessage = "";
            // Whatever the picker left in FormMain.ChoosedMerchandiseID, trimmed, becomes the
            // operating item ID.
            this.operatingMerchandiseID = ChooseMerchandiseInTree(this.DefaultCategory, ref ErrorMessage);
            if (ErrorMessage == "")
            {
                // Same order as at first activation: assign Text first, then mark the name valid.
                // Otherwise TextChanged undoes the state.
                this.textBoxMerchandiseShortName.Text = FormMain.MerchandiseInfo.GetMerchandiseShowName(this.operatingMerchandiseID);
                this.merchandiseNameState = "有效";
                // Remembers the item's category, so the next tree picker opens on that category.
                this.DefaultCategory = FormMain.MerchandiseInfo.GetMerchandiseCategoryCode(this.operatingMerchandiseID);

                // Clears the previous item's ledger and summary labels, so old figures are not
                // shown under the new item name.
                this.DS.Clear();
                this.labelWarehouse.Text = "";
                this.labelMerchandiseName.Text = "";
                this.labelAmountBalance.Text = "";
                this.labelMoneyBalance.Text = "";
            }
            else
            {
                this.merchandiseNameState = "无效";
                System.Windows.Forms.MessageBox.Show(this, ErrorMessage, "选择商品失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// Scans the loaded item list for the first row whose 商品名称 equals the given name, ignoring
        /// case and surrounding spaces, and returns that row's 商品类别. Example: " abc " matches
        /// "ABC". If no row matches, it returns "".
        /// </summary>
        private string GetMerchandiseCategoryName(string ShortName)
        {
            string Category = "";
            for (int i = 0; i < FormMain.MerchandiseInfo.MerchandiseListDS.Tables[0].Rows.Count; i++)
            {
                if (FormMain.MerchandiseInfo.MerchandiseListDS.Tables[0].Rows[i]["商品名称"].ToString().Trim().ToUpper() == ShortName.Trim().ToUpper())
                {
                    Category = FormMain.MerchandiseInfo.MerchandiseListDS.Tables[0].Rows[i]["商品类别"].ToString();
                    break;
                }
            }
            return Category;
        }

        /// <summary>
        /// 以目前的类别树选择商品，DefaultCategoryName为默认打开的类别
        /// </summary>
        /// <param name="DefaultCategoryName"></param>
        /// <returns></returns>
        private string ChooseMerchandiseInTree(string DefaultCategoryName, ref string ErrorMessage)
        {
            // This variable holds the chosen item's ID, not a name; the picker writes that ID into
            // FormMain.ChoosedMerchandiseID.
            string TempMerchandiseName="";

            FormChooseMerchandiseInTree newForm = new FormChooseMerchandiseInTree(DefaultCategoryName, "");
            // The picker is modal, so the static result is read only after the user closes it.
            newForm.ShowDialog(this);

            TempMerchandiseName = FormMain.ChoosedMerchandiseID.Trim();

            // A form shown with ShowDialog is not disposed when it closes, so it is disposed here
            // explicitly.
            newForm.Dispose();

            return TempMerchandiseName;
        }

        private void LoadWarehouseList()
        {
            string ErrorMessage = "";
            if (FormMain.Warehouse.Load(ref ErrorMessage))
            {
                // The combo is refilled from the loaded warehouse list only on success; on failure
                // it keeps whatever items it had before.
                FormMain.Warehouse.FillComboBox(ref comboBoxWarehouse);
            }
            else
            {
                // The fixed error code is appended after the loader's own message so both appear
                // in the dialog.
                ErrorMessage = ErrorMessage + "错误代码：0507160954。装载店铺/仓库信息列表失败。\n";
                System.Windows.Forms.MessageBox.Show(this, ErrorMessage, "装载店铺/仓库信息列表失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        private void textBoxMerchandiseShortName_Leave(object sender, System.EventArgs e)
        {
            string ErrorMessage = "";

            // Validation is skipped when focus moves to Close or to the picker button. The user
            // can then close the form or pick from the tree without first getting an invalid-name
            // prompt. It runs only for text edited since the last check.
            if (this.ActiveControl != buttonClose && this.ActiveControl != this.buttonSelectMerchandise &&
                this.merchandiseNameState == "尚未检查")
            {
                // Surrounding spaces are dropped before the empty check, so a box holding only
                // spaces counts as empty.
                string ShortName = textBoxMerchandiseShortName.Text.Trim();
                if (ShortName != "")
                {
                    // Names or codes longer than 200 characters are rejected before any lookup.
                    if (ClassLibraryCommon.ClassData.CheckStringLength(ShortName, 200, "商品名称或编码", ref ErrorMessage) == true)
                    {
                        ClassLibraryCommon.ClassWaitMessage newMessageBox =
                            new ClassLibraryCommon.ClassWaitMessage("正在装载数据，请稍候......");
                        newMessageBox.Show();

                        // The item list is reloaded on every check with the same "是" argument used
                        // at first activation.
                        if (FormMain.MerchandiseInfo.MerchandiseListLoad("是", ref ErrorMessage) == true)
                        {
                            DataRow thisRow = FormMain.MerchandiseInfo.MerchandiseListDS.Tables[0].NewRow();
                            // Decode resolves the typed text, which may be a name or one of the
                            // codes listed in the refresh prompt, to a list row.
                            thisRow = FormMain.MerchandiseInfo.MerchandiseListDecode(ShortName);

                            newMessageBox.Hide();

                            // A null row means no item matched the typed name or code.
                            if (thisRow != null)
                            {
                                // The internal ID from 商品内码 becomes the key that later ledger and
                                // balance loads use.
                                this.operatingMerchandiseID = thisRow["商品内码"].ToString();
                                // Text is set before the state, for the same reason as at first
                                // activation.
                                textBoxMerchandiseShortName.Text = FormMain.MerchandiseInfo.GetMerchandiseShowName(this.operatingMerchandiseID);
                                this.merchandiseNameState = "有效";
                                this.DS.Clear();
                                this.labelWarehouse.Text = "";
                                this.labelMerchandiseName.Text = "";
                                this.labelAmountBalance.Text = "";
                                this.labelMoneyBalance.Text = "";

                                // Focus moves to the refresh button before the automatic refresh,
                                // so pressing Enter again repeats the refresh.
                                buttonRefreshList.Focus();

                                // Refreshes straight away once a typed name resolves to an item.
                                this.buttonRefreshList_Click(sender, e);
                            }
                            else
                            {
                                System.Windows.Forms.MessageBox.Show(this, "您输入的商品名称或编码无效，请核对后重新输入。", "商品名称或编码无效", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                // With the state at "无效", a refresh refuses to load until a new
                                // name is checked or picked.
                                this.merchandiseNameState = "无效";
                                this.textBoxMerchandiseShortName.SelectAll();
                                this.textBoxMerchandiseShortName.Focus();
                            }
                        }
                        else
                        {
                            newMessageBox.Hide();

                            ErrorMessage = ErrorMessage + "错误代码：0507181030。装载商品基本信息列表失败。\n";
                            System.Windows.Forms.MessageBox.Show(this, ErrorMessage, "装载商品基本信息列表失败", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                    }
                    else
                    {
                        // The helper's message explains the length failure; focus returns to the
                        // box with its text selected for correction.
                        System.Windows.Forms.MessageBox.Show(this, ErrorMessage, "商品名称或编码无效", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        this.textBoxMerchandiseShortName.SelectAll();
                        this.textBoxMerchandiseShortName.Focus();
                    }
                }
                else
                {
                    // An empty box keeps the "尚未检查" state, and the refresh reports the missing
                    // item separately.
                    System.Windows.Forms.MessageBox.Show(this, "商品不能为空，请输入商品的名称或编码。", "商品名称或编码无效", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
        }

        private void FormMerchandiseStorage_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // Enter acts as Tab everywhere except the merchandise box. That box handles Enter
            // itself by moving focus to the refresh button.
            if (this.ActiveControl != this.textBoxMerchandiseShortName && e.KeyCode == Keys.Return)
            {
                // SendKeys queues a Tab press, so focus moves to the next control in TabIndex
                // order.
                System.Windows.Forms.SendKeys.Send("{TAB}");
            }
        }

        private void buttonRefreshList_Click(object sender, System.EventArgs e)
        {
            RefreshMerchandiseStorageList();
        }

        private void RefreshMerchandiseStorageList()
        {
            string ErrorMessage = "";
            // The combo text is used as the warehouse key for both the ledger load and the balance
            // query.
            string warehouseName = this.comboBoxWarehouse.Text.Trim();
            string merchandiseShortName = this.textBoxMerchandiseShortName.Text.Trim();
            // The placeholder text and an empty combo both count as no warehouse chosen.
            if (warehouseName == "- 请选择 -" || warehouseName == "")
            {
                System.Windows.Forms.MessageBox.Show(this, "您没有选择店铺/仓库，请选择您要查看的店铺/仓库。", "请选择店铺/仓库", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            else
            {
                if (merchandiseShortName == "")
                {
                    System.Windows.Forms.MessageBox.Show(this, "您没有输入商品，请您输入您要查看的商品名称。\n\n输入商品名称时，您可以使用商品名称、商品编号、条形码、店内码或助记码均可。\n\n如果需要输入多个助记码，请用空格分隔。", "请输入商品", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                else
                {
                    // A name that was edited but not yet checked ("尚未检查") or that failed lookup is
                    // never loaded.
                    if (this.merchandiseNameState == "有效")
                    {
                        //开始日期和结束日期
                        DateTime dtDateFromValue, tom;
                        // The invariant calendar is Gregorian, so adding one day works across
                        // month and year ends.
                        System.Globalization.Calendar calendar = System.Globalization.CultureInfo.InvariantCulture.Calendar;
                        // The start value is passed as the picker holds it, while the end bound
                        // below uses only the date part.
                        dtDateFromValue = dateTimePickerFrom.Value;
                        //取到结束日期的后一天
                        tom = calendar.AddDays(dateTimePickerTo.Value.Date, 1);

                        ClassLibraryCommon.ClassWaitMessage newMessageBox =
                            new ClassLibraryCommon.ClassWaitMessage("正在装载数据，请稍候......");
                        newMessageBox.Show();

                        // The end bound tom is midnight of the day after the chosen end date: an
                        // end on the last day of a month gives the first of the next month at
                        // 00:00.
                        if (FormMain.MerchandiseStorage.Load(warehouseName, this.operatingMerchandiseID, dtDateFromValue, tom, ref ErrorMessage))
                        {
                            // The previous copy is emptied before it is replaced, so the grid
                            // shows no old rows while the new copy is bound.
                            this.DS.Clear();
                            // The ledger is copied so that blanking cells below changes only this
                            // form's data and not the shared dataset.
                            this.DS = FormMain.MerchandiseStorage.MerchandiseStorageListDS.Copy();
                            // With auto-generation off, only the designer columns appear, in
                            // designer order. Extra fields in the table stay hidden.
                            this.dataGridViewList.AutoGenerateColumns = false;
                            this.dataGridViewList.DataSource = this.DS;
                            // DataMember names the copied table so the grid binds to its rows
                            // rather than to the DataSet itself.
                            this.dataGridViewList.DataMember = this.DS.Tables[0].TableName;

                            // Must run right after binding the new copy. It expects numeric values
                            // in all six in/out columns.
                            SetZeroToBlank();
                            // The success flag is ignored here; if the balance query fails, the
                            // labels show "未获得" instead.
                            SetSummary(ref ErrorMessage);

                            newMessageBox.Hide();
                        }
                        else
                        {
                            newMessageBox.Hide();

                            ErrorMessage = ErrorMessage + "错误代码：0507181520。装载商品库存明细账失败。\n";
                            System.Windows.Forms.MessageBox.Show(this, ErrorMessage, "装载商品库存明细账失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }
                    }
                    else
                    {
                        System.Windows.Forms.MessageBox.Show(this, "请您先输入或者选择需要查看账目的商品。", "操作无效", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        this.textBoxMerchandiseShortName.SelectAll();
                        this.textBoxMerchandiseShortName.Focus();
                    }
                }
            }
        }

        private bool SetSummary(ref string ErrorMessage)
        {
            bool Successful = false;
            string warehouseName = this.comboBoxWarehouse.Text.Trim();
            string merchandiseName = this.textBoxMerchandiseShortName.Text.Trim();
            decimal AmountBalance = 0, MoneyBalance = 0;
            // The shared loaded flag for the ledger is cleared before the balance is requested.
            FormMain.MerchandiseStorage.MerchandiseStorageListLoaded = false;
            // The balance is asked for by warehouse name and item ID, independent of the date
            // range shown in the grid.
            if (FormMain.MerchandiseStorage.GetMerchandiseStorageBalance(warehouseName, this.operatingMerchandiseID, ref AmountBalance, ref MoneyBalance, ref ErrorMessage))
            {
                this.labelMerchandiseName.Text = "商品名称：" + merchandiseName;
                this.labelWarehouse.Text = "店铺/仓库：" + warehouseName;
                // "0.########" drops trailing zeros and keeps up to eight decimals: 12.50 shows as
                // "12.5" and 3 as "3".
                this.labelAmountBalance.Text = "数量余额：" + AmountBalance.ToString("0.########");
                // "0.00" always shows two decimals, rounding 1234.567 to "1234.57".
                this.labelMoneyBalance.Text = "金额余额：" + MoneyBalance.ToString("0.00");
                Successful = true;
            }
            else
            {
                // On failure the prefixes are omitted and both balances read "未获得", so stale
                // figures from an earlier item are never left in place.
                this.labelMerchandiseName.Text = merchandiseName;
                this.labelWarehouse.Text = warehouseName;
                this.labelAmountBalance.Text = "未获得";
                this.labelMoneyBalance.Text = "未获得";
            }
            return Successful;
        }

        /// <summary>
        /// Moves rows with 进货批次 -1 from the top of the table to its end. Every row must hold an
        /// integer in 进货批次, because int.Parse throws on an empty cell.
        /// </summary>
        private void SortHungUpAccountting()
        {
            if (this.DS.Tables[0].Rows.Count > 0)
            {
                bool TempFound = true;
                for (int i = 0; i < this.DS.Tables[0].Rows.Count; i++)
                {
                    // If every row has batch -1, the flag stays true and the table is left
                    // unchanged.
                    if (int.Parse(this.DS.Tables[0].Rows[i]["进货批次"].ToString()) != -1)
                    {
                        TempFound = false;
                        break;
                    }
                }
                if (TempFound == false)
                {
                    for (int i = 0; i < this.DS.Tables[0].Rows.Count; i++)
                    {
                        // Row 0 is copied field by field into a new row because the original is
                        // removed before the copy is appended.
                        DataRow theRow = this.DS.Tables[0].NewRow();
                        for (int j = 0; j < this.DS.Tables[0].Columns.Count; j++)
                        {
                            theRow[j] = this.DS.Tables[0].Rows[0][j];
                        }
                        // Example: batches [-1,-1,3,5] become [-1,3,5,-1] and then [3,5,-1,-1]; at
                        // row 3 the loop stops. Each pass keeps the row count the same.
                        if (int.Parse(theRow["进货批次"].ToString()) != -1)
                            break;
                        else
                        {
                            this.DS.Tables[0].Rows.RemoveAt(0);
                            this.DS.Tables[0].Rows.Add(theRow);
                        }
                    }

                }
            }
        }

        private void FormMerchandiseStorage_Resize(object sender, System.EventArgs e)
        {
            int TempWidth = this.Width;
            int TempHeight = this.Height;

            // Layoutting is set so the ColumnWidthChanged events caused by this resize do not
            // start another one.
            this.Layoutting = true;
            ClassLibraryCommon.ClassInterface.ResizeDataGridView(ref dataGridViewList);
            this.Layoutting = false;

            // The recorded size is refreshed after every resize.
            WindowWidth = this.Width;
            WindowHeight = this.Height;
        }

        private void buttonClose_Click(object sender, System.EventArgs e)
        {
            // The designer also sets this button as CancelButton, so Esc closes the form through
            // this handler.
            Close();
        }

        private void SetZeroToBlank()
        {
            // On each side the price is checked first, then the quantity only if the price is
            // zero, then the amount only if both are zero. Any non-zero value keeps all three
            // cells.
            decimal testZero = 0;
            for (int i = 0; i < this.DS.Tables[0].Rows.Count; i++)
            {
                string testType = this.DS.Tables[0].Rows[i]["业务类型"].ToString();
                // If unit price, quantity and amount on the receipt side are all zero, those three
                // cells become DBNull and show as empty. The issue side is treated the same way
                // below. Example: a row with receipt 0/0/0 and issue 10 units shows only the issue
                // cells.
                testZero = decimal.Parse(this.DS.Tables[0].Rows[i]["入库单价"].ToString());
                if (testZero == 0)
                    testZero = decimal.Parse(this.DS.Tables[0].Rows[i]["入库数量"].ToString());
                if (testZero == 0)
                    testZero = decimal.Parse(this.DS.Tables[0].Rows[i]["入库金额"].ToString());

                if (testZero == 0)
                {
                    // Cells set to DBNull here would make decimal.Parse throw on a second pass.
                    // This therefore runs once per freshly loaded copy.
                    this.DS.Tables[0].Rows[i]["入库单价"] = System.DBNull.Value;
                    this.DS.Tables[0].Rows[i]["入库数量"] = System.DBNull.Value;
                    this.DS.Tables[0].Rows[i]["入库金额"] = System.DBNull.Value;
                }

                // The issue side is checked on its own, so a row can lose its receipt cells and
                // keep its issue cells, or the other way round.
                testZero = decimal.Parse(this.DS.Tables[0].Rows[i]["出库单价"].ToString());
                if (testZero == 0)
                    testZero = decimal.Parse(this.DS.Tables[0].Rows[i]["出库数量"].ToString());
                if (testZero == 0)
                    testZero = decimal.Parse(this.DS.Tables[0].Rows[i]["出库金额"].ToString());
                if (testZero == 0)
                {
                    this.DS.Tables[0].Rows[i]["出库单价"] = System.DBNull.Value;
                    this.DS.Tables[0].Rows[i]["出库数量"] = System.DBNull.Value;
                    this.DS.Tables[0].Rows[i]["出库金额"] = System.DBNull.Value;
                }
            }
        }

        private void dataGridViewList_ColumnWidthChanged(object sender, System.Windows.Forms.DataGridViewColumnEventArgs e)
        {
            // ResizeDataGridView changes column widths, which raises this event again. The flag
            // stops that re-entry.
            if (Layoutting == false)
            {
                Layoutting = true;
                ClassLibraryCommon.ClassInterface.ResizeDataGridView(ref dataGridViewList);
                Layoutting = false;
            }
        }

        /// <summary>
        /// Inserts an empty row wherever 进货批次 differs from the row above. With zero or one row
        /// nothing happens.
        /// </summary>
        private void InsertBlankRow()
        {
            if (DS.Tables[0].Rows.Count > 1)
            {
                int iLastJinHuoPiCi;
                iLastJinHuoPiCi = int.Parse(DS.Tables[0].Rows[0]["进货批次"].ToString());
                // The loop rereads Count on every pass, so inserted rows extend the walk. The
                // blank row is never parsed, because after an insert at i the next index holds the
                // row that differed.
                for (int i = 1; i < DS.Tables[0].Rows.Count; i++)
                {
                    int iJinHuoPiCi;
                    iJinHuoPiCi = int.Parse(DS.Tables[0].Rows[i]["进货批次"].ToString());
                    if (iJinHuoPiCi != iLastJinHuoPiCi)
                    {
                        DataRow BlankRow = DS.Tables[0].NewRow();
                        // Example: batches [1,1,2] become [1,1,blank,2]. Rows must hold integer
                        // batches, so a table that already has blank rows makes int.Parse throw.
                        DS.Tables[0].Rows.InsertAt(BlankRow, i);
                        iLastJinHuoPiCi = iJinHuoPiCi;
                    }
                }
            }
        }

        private void buttonManagmentWarehouse_Click(object sender, System.EventArgs e)
        {
            // Reset first, so a mode left over from an earlier dialog is not taken as a choice. An
            // empty value afterwards means nothing was chosen.
            FormMain.ChoosedWarehouseMode = "";
            WindowsApplicationMain.WarehouseInfo.FormChooseMode newFChooseMOde = new WarehouseInfo.FormChooseMode();
            newFChooseMOde.ShowDialog(this);
            if (FormMain.ChoosedWarehouseMode != "")//判断是否为新增，编辑或删除
            {
                // The warehouse dialog opens in the mode chosen in the first dialog; the second
                // argument is "选择".
                WindowsApplicationMain.WarehouseInfo.FormWarehouseInfo newFormWI = new WindowsApplicationMain.WarehouseInfo.FormWarehouseInfo(FormMain.ChoosedWarehouseMode, "选择");
                newFormWI.MinimizeBox = false;
                newFormWI.WindowState = FormWindowState.Normal;
                newFormWI.StartPosition = FormStartPosition.CenterScreen;
                newFormWI.ShowDialog(this);

                // Reloading refills the combo, so the warehouse chosen in the dialog is selected
                // again by name.
                this.LoadWarehouseList();
                this.ShowWarehouseInList(FormMain.ChoosedWarehouseName);
            }
        }

        private void ShowWarehouseInList(string WarehouseName)
        {
            // If no item matches, the loop ends without changing SelectedIndex.
            for(int index = 0; index < this.comboBoxWarehouse.Items.Count; index++)
            {
                // Matching is trimmed and case-insensitive, and the first match wins.
                if (this.comboBoxWarehouse.Items[index].ToString().Trim().ToUpper() == WarehouseName.Trim().ToUpper())
                {
                    this.comboBoxWarehouse.SelectedIndex = index;
                    break;
                }
            }  
        }

        private void textBoxMerchandiseShortName_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // Moving focus off the box raises its Leave handler. That handler checks the typed
                // name and, on success, refreshes the ledger.
                this.buttonRefreshList.Focus();
            }
        }

        private void dataGridViewList_Resize(object sender, System.EventArgs e)
        {
            // Same guard as the form Resize handler, since resizing the grid changes its column
            // widths.
            this.Layoutting = true;
            ClassLibraryCommon.ClassInterface.ResizeDataGridView(ref dataGridViewList);
            this.Layoutting = false;
        }

        private void buttonRefreshList_MouseHover(object sender, System.EventArgs e)
        {
            // The tip is placed 20 px to the right of the last mouse X and 40 px below its Y.
            labelKeyTip.Left = MouseX + 20;
            labelKeyTip.Top = MouseY + 40;
            labelKeyTip.Text = "Alt+R";
            labelKeyTip.Show();
        }

        private void buttonRefreshList_MouseLeave(object sender, System.EventArgs e)
        {
            labelKeyTip.Hide();
        }

        private void buttonRefreshList_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // MouseMove gives X relative to the button. Adding the button's Left turns it into
            // form coordinates for placing the tip.
            MouseX = e.X + buttonRefreshList.Left;
            // Y is not offset by the button's Top, so the hover handler's fixed offset sets the
            // vertical position.
            MouseY = e.Y;
        }

        private void buttonHelp_MouseHover(object sender, System.EventArgs e)
        {
            // Same placement as the refresh tip, but only 20 px down.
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
            // Converts X to form coordinates using the help button's Left.
            MouseX = e.X + buttonHelp.Left;
            MouseY = e.Y;
        }

        private void buttonClose_MouseHover(object sender, System.EventArgs e)
        {
            // Uses the X already moved 64 px left by this button's MouseMove handler.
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
            // The close button sits at the right edge, so the tip is shifted 64 px further left to
            // keep it on the form.
            MouseX = e.X + buttonClose.Left - 64;
            MouseY = e.Y;
        }

        private void buttonHelp_Click(object sender, System.EventArgs e)
        {
            // A plain message box with no owner and no title, shown in place of help content.
            System.Windows.Forms.MessageBox.Show("帮助文档正在制作中，请随时关注浩莲网站。");
        }

        private void textBoxMerchandiseShortName_TextChanged(object sender, EventArgs e)
        {
            // Any change to the text marks the name unchecked, including changes made in code.
            // Callers that set a valid name must set the state afterwards.
            this.merchandiseNameState = "尚未检查";
        }

	}
}
