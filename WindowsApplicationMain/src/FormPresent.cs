/*
 * Lists members' gift slips for a date range and lets the user add, change, delete and search
 * them. RefreshMemberPresentList loads the shared slip list from FormMain.MemberPresent and binds
 * a private copy, DS, to the grid. The find panel loads a fuller detail table, DSAll, for its own
 * range and filters it in memory with DataTable.Select. FillDSByFilter then writes one row per
 * consecutive run of a slip back into DS. Hovering a row loads that slip's details into a floating
 * tip, and modify and delete first check that the slip's warehouse still exists. FormInputPresent
 * receives this form in its constructor, and the public AddDS, UpdateDS, DeleteDS and SelectRow
 * change only the grid's copy, never the shared list.
 */
using System;
using System.Data;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using System.Globalization;

using ClassLibraryCommon;
using ClassLibraryOperation;
using ClassLibraryOperation.Member;
using ClassLibraryMerchandiseInfo;
using ClassLibraryUserInfo;

namespace WindowsApplicationMain
{
	namespace Member
	{
		/// <summary>
		/// List screen for gift slips. It shows slips for a date range, filters them in memory from
		/// a fuller detail table, and opens the input form to add or change a slip.
		/// </summary>
		public class FormPresent : System.Windows.Forms.Form
		{
			/// <summary>
			/// Container for components that need disposal, here the context menu. Dispose releases
			/// it when the form is disposed.
			/// </summary>
			private System.ComponentModel.IContainer components;
			/// <summary>
			/// Read-only grid with full-row, single selection. Column 0 is the slip id, and every
			/// handler reads the current slip through dataGridViewList[0, row].
			/// </summary>
			private System.Windows.Forms.DataGridView dataGridViewList;
			/// <summary>
			/// Drop-down-only list filled by LoadWarehouseList. FillDSByFilter adds an equality
			/// condition on 仓库 unless the text is empty or the placeholder.
			/// </summary>
			private System.Windows.Forms.ComboBox comboBoxWarehouse;
			private System.Windows.Forms.Label label22;
			private System.Windows.Forms.Label label21;
			/// <summary>
			/// Upper end of the find range, separate from the main range. buttonFind_Click takes
			/// its date and adds one day to make an exclusive bound.
			/// </summary>
			private System.Windows.Forms.DateTimePicker dateTimePickerFindTo;
			private System.Windows.Forms.Label label20;
			/// <summary>
			/// Lower end of the find range. Only its date part is used, so the range starts at
			/// midnight.
			/// </summary>
			private System.Windows.Forms.DateTimePicker dateTimePickerFindFrom;
			private System.Windows.Forms.Label label23;
			private System.Windows.Forms.Label label6;
			private System.Windows.Forms.Label label3;
			/// <summary>
			/// Lower bound for the per-item points condition on 单品抵扣积分. Enter checks the value
			/// through textBoxPriceFrom_KeyDown.
			/// </summary>
			private System.Windows.Forms.TextBox textBoxIntegralPriceFrom;
			private System.Windows.Forms.Label label16;
			private System.Windows.Forms.TextBox textBoxIntegralPriceTo;
			/// <summary>
			/// Multiline box for a goods name or code. A non-empty text turns on the goods
			/// condition, but the filter compares operatingMerchandiseID, which the Leave check or
			/// the chooser sets.
			/// </summary>
			private System.Windows.Forms.TextBox textBoxMerchandiseName;
			private System.Windows.Forms.Label label4;
			/// <summary>
			/// Lower bound for the total points condition on 抵扣积分总数. Its Enter check is the handler
			/// named textBoxMoneyFrom_KeyDown.
			/// </summary>
			private System.Windows.Forms.TextBox textBoxTotalUseIntegralFrom;
			private System.Windows.Forms.Label label9;
			private System.Windows.Forms.Label label11;
			private System.Windows.Forms.TextBox textBoxTotalUseIntegralTo;
			private System.Windows.Forms.Label label8;
			/// <summary>
			/// Editable staff box, so the user may type a name that is not in the list. Both
			/// placeholder texts and an empty entry add no condition.
			/// </summary>
			private System.Windows.Forms.ComboBox comboBoxStaff;
			private System.Windows.Forms.Button buttonFind;
			private System.Windows.Forms.GroupBox groupBox1;
			private System.Windows.Forms.Label label10;
			/// <summary>
			/// Lower bound for the quantity condition on 数量.
			/// </summary>
			private System.Windows.Forms.TextBox textBoxAmountFrom;
			private System.Windows.Forms.Label label14;
			private System.Windows.Forms.Label label12;
			private System.Windows.Forms.Label label5;
			private System.Windows.Forms.DataGridViewTextBoxColumn 业务类型;
			private System.Windows.Forms.DataGridViewTextBoxColumn 仓库;
			private System.Windows.Forms.DataGridViewTextBoxColumn 销售单编号;
			private System.Windows.Forms.DataGridViewTextBoxColumn 销售日期;
			private System.Windows.Forms.DataGridViewTextBoxColumn 顾客;
			private System.Windows.Forms.DataGridViewTextBoxColumn 货款收款账户;
			private System.Windows.Forms.DataGridViewTextBoxColumn 收款员;
			private System.Windows.Forms.DataGridViewTextBoxColumn 总金额;
			private System.Windows.Forms.DataGridViewTextBoxColumn 收款金额;
			private System.Windows.Forms.Button buttonSelectMerchandise;
			private System.Windows.Forms.TextBox textBoxAmountTo;
			private System.Windows.Forms.ToolStripMenuItem 删除ToolStripMenuItem;
			private System.Windows.Forms.Label label13;
			/// <summary>
			/// One shared label for every shortcut hint. A button's MouseMove records the cursor in
			/// MouseX and MouseY, and its MouseHover places and shows the label.
			/// </summary>
			private System.Windows.Forms.Label labelKeyTip;
			private System.Windows.Forms.ToolStripMenuItem 新增ToolStripMenuItem;
			private System.Windows.Forms.ToolStripMenuItem 修改ToolStripMenuItem;
			private System.Windows.Forms.Button buttonHelp;
			private System.Windows.Forms.ContextMenuStrip contextMenuStrip;
			private System.Windows.Forms.DataGridViewTextBoxColumn 备注;
			/// <summary>
			/// Auto-sized tip that lists the detail lines of the slip under the mouse. It is filled
			/// in CellMouseEnter and moved in MouseMove.
			/// </summary>
			private System.Windows.Forms.Label labelDetailTip;
			/// <summary>
			/// Hidden at start and placed over the grid's left part. Opening it moves the grid
			/// right by the panel's width, and closing it moves the grid back.
			/// </summary>
			private System.Windows.Forms.Panel panelFind;
			private System.Windows.Forms.Button buttonClear;
			private System.Windows.Forms.GroupBox groupBox2;
			private System.Windows.Forms.Label label15;
			/// <summary>
			/// Its text switches between "打开查找&amp;F" and "关闭查找&amp;F". buttonOpenFind_Click reads
			/// that text to tell whether the panel is open.
			/// </summary>
			private System.Windows.Forms.Button buttonOpenFind;
			private System.Windows.Forms.Label label2;
			/// <summary>
			/// End of the main range, set by default to the last day of the current month and used
			/// by RefreshMemberPresentList.
			/// </summary>
			private System.Windows.Forms.DateTimePicker dateTimePickerTo;
			private System.Windows.Forms.Label label1;
			/// <summary>
			/// Start of the main range, set by default to the first day of the current month.
			/// </summary>
			private System.Windows.Forms.DateTimePicker dateTimePickerFrom;
			private System.Windows.Forms.Button buttonClose;
			private System.Windows.Forms.Button buttonDelete;
			private System.Windows.Forms.Button buttonModify;
			private System.Windows.Forms.Button buttonNew;
			/// <summary>
			/// Reloads the grid for the main range. It is disabled while the find panel is open.
			/// </summary>
			private System.Windows.Forms.Button buttonRefreshMemberPresentList;
			private System.Windows.Forms.Button buttonManagementMember;
			/// <summary>
			/// Member id condition. The member chooser fills it, or the user types it, and the
			/// filter compares it exactly after trimming.
			/// </summary>
			private System.Windows.Forms.TextBox textBoxMemberID;
			/// <summary>
			/// The six grid columns bind by DataPropertyName to columns of the shared list's table.
			/// AutoGenerateColumns is turned off, so no other column of DS appears.
			/// </summary>
			private System.Windows.Forms.DataGridViewTextBoxColumn 赠品单编号;
			private System.Windows.Forms.DataGridViewTextBoxColumn 赠送日期;
			private System.Windows.Forms.DataGridViewTextBoxColumn 会员编号;
			private System.Windows.Forms.DataGridViewTextBoxColumn 会员姓名;
			private System.Windows.Forms.DataGridViewTextBoxColumn 抵扣积分总数;
			private System.Windows.Forms.DataGridViewTextBoxColumn 经手人;

			/// <summary>
			/// Releases the components container only on an explicit dispose. Finalizer calls, with
			/// disposing false, go straight to the base class.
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

			/// <summary>
			/// Builds and lays out every control and wires its events, and the constructor calls it
			/// once. The form starts maximized, and buttonClose is the CancelButton, so Escape
			/// closes the form. Grid columns are added in the order id, date, member id, member
			/// name, total points, staff, and that order makes column 0 the slip id the handlers
			/// read.
			/// </summary>
			private void InitializeComponent()
			{
                this.components = new System.ComponentModel.Container();
                System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
                System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
                System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
                System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
                System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle9 = new System.Windows.Forms.DataGridViewCellStyle();
                System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle10 = new System.Windows.Forms.DataGridViewCellStyle();
                System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle11 = new System.Windows.Forms.DataGridViewCellStyle();
                System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle12 = new System.Windows.Forms.DataGridViewCellStyle();
                System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle13 = new System.Windows.Forms.DataGridViewCellStyle();
                System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle14 = new System.Windows.Forms.DataGridViewCellStyle();
                System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle15 = new System.Windows.Forms.DataGridViewCellStyle();
                System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle16 = new System.Windows.Forms.DataGridViewCellStyle();
                System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle17 = new System.Windows.Forms.DataGridViewCellStyle();
                System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle18 = new System.Windows.Forms.DataGridViewCellStyle();
                System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle19 = new System.Windows.Forms.DataGridViewCellStyle();
                System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle20 = new System.Windows.Forms.DataGridViewCellStyle();
                System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle21 = new System.Windows.Forms.DataGridViewCellStyle();
                System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormPresent));
                this.dataGridViewList = new System.Windows.Forms.DataGridView();
                this.赠品单编号 = new System.Windows.Forms.DataGridViewTextBoxColumn();
                this.赠送日期 = new System.Windows.Forms.DataGridViewTextBoxColumn();
                this.会员编号 = new System.Windows.Forms.DataGridViewTextBoxColumn();
                this.会员姓名 = new System.Windows.Forms.DataGridViewTextBoxColumn();
                this.抵扣积分总数 = new System.Windows.Forms.DataGridViewTextBoxColumn();
                this.经手人 = new System.Windows.Forms.DataGridViewTextBoxColumn();
                this.contextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
                this.新增ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
                this.修改ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
                this.删除ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
                this.comboBoxWarehouse = new System.Windows.Forms.ComboBox();
                this.label22 = new System.Windows.Forms.Label();
                this.label21 = new System.Windows.Forms.Label();
                this.dateTimePickerFindTo = new System.Windows.Forms.DateTimePicker();
                this.label20 = new System.Windows.Forms.Label();
                this.dateTimePickerFindFrom = new System.Windows.Forms.DateTimePicker();
                this.label23 = new System.Windows.Forms.Label();
                this.label6 = new System.Windows.Forms.Label();
                this.label3 = new System.Windows.Forms.Label();
                this.textBoxIntegralPriceFrom = new System.Windows.Forms.TextBox();
                this.label16 = new System.Windows.Forms.Label();
                this.textBoxIntegralPriceTo = new System.Windows.Forms.TextBox();
                this.textBoxMerchandiseName = new System.Windows.Forms.TextBox();
                this.label4 = new System.Windows.Forms.Label();
                this.textBoxTotalUseIntegralFrom = new System.Windows.Forms.TextBox();
                this.label9 = new System.Windows.Forms.Label();
                this.label11 = new System.Windows.Forms.Label();
                this.textBoxTotalUseIntegralTo = new System.Windows.Forms.TextBox();
                this.label8 = new System.Windows.Forms.Label();
                this.comboBoxStaff = new System.Windows.Forms.ComboBox();
                this.buttonFind = new System.Windows.Forms.Button();
                this.groupBox1 = new System.Windows.Forms.GroupBox();
                this.buttonManagementMember = new System.Windows.Forms.Button();
                this.textBoxMemberID = new System.Windows.Forms.TextBox();
                this.label10 = new System.Windows.Forms.Label();
                this.textBoxAmountFrom = new System.Windows.Forms.TextBox();
                this.label14 = new System.Windows.Forms.Label();
                this.label12 = new System.Windows.Forms.Label();
                this.label5 = new System.Windows.Forms.Label();
                this.业务类型 = new System.Windows.Forms.DataGridViewTextBoxColumn();
                this.仓库 = new System.Windows.Forms.DataGridViewTextBoxColumn();
                this.销售单编号 = new System.Windows.Forms.DataGridViewTextBoxColumn();
                this.销售日期 = new System.Windows.Forms.DataGridViewTextBoxColumn();
                this.顾客 = new System.Windows.Forms.DataGridViewTextBoxColumn();
                this.货款收款账户 = new System.Windows.Forms.DataGridViewTextBoxColumn();
                this.收款员 = new System.Windows.Forms.DataGridViewTextBoxColumn();
                this.总金额 = new System.Windows.Forms.DataGridViewTextBoxColumn();
                this.收款金额 = new System.Windows.Forms.DataGridViewTextBoxColumn();
                this.buttonSelectMerchandise = new System.Windows.Forms.Button();
                this.textBoxAmountTo = new System.Windows.Forms.TextBox();
                this.label13 = new System.Windows.Forms.Label();
                this.labelKeyTip = new System.Windows.Forms.Label();
                this.buttonHelp = new System.Windows.Forms.Button();
                this.备注 = new System.Windows.Forms.DataGridViewTextBoxColumn();
                this.labelDetailTip = new System.Windows.Forms.Label();
                this.panelFind = new System.Windows.Forms.Panel();
                this.buttonClear = new System.Windows.Forms.Button();
                this.groupBox2 = new System.Windows.Forms.GroupBox();
                this.label15 = new System.Windows.Forms.Label();
                this.buttonOpenFind = new System.Windows.Forms.Button();
                this.label2 = new System.Windows.Forms.Label();
                this.dateTimePickerTo = new System.Windows.Forms.DateTimePicker();
                this.label1 = new System.Windows.Forms.Label();
                this.dateTimePickerFrom = new System.Windows.Forms.DateTimePicker();
                this.buttonClose = new System.Windows.Forms.Button();
                this.buttonDelete = new System.Windows.Forms.Button();
                this.buttonModify = new System.Windows.Forms.Button();
                this.buttonNew = new System.Windows.Forms.Button();
                this.buttonRefreshMemberPresentList = new System.Windows.Forms.Button();
                ((System.ComponentModel.ISupportInitialize)(this.dataGridViewList)).BeginInit();
                this.contextMenuStrip.SuspendLayout();
                this.groupBox1.SuspendLayout();
                this.panelFind.SuspendLayout();
                this.groupBox2.SuspendLayout();
                this.SuspendLayout();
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
                dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
                dataGridViewCellStyle5.BackColor = System.Drawing.SystemColors.Control;
                dataGridViewCellStyle5.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
                dataGridViewCellStyle5.ForeColor = System.Drawing.SystemColors.WindowText;
                dataGridViewCellStyle5.FormatProvider = new System.Globalization.CultureInfo("zh-CN");
                dataGridViewCellStyle5.SelectionBackColor = System.Drawing.SystemColors.Highlight;
                dataGridViewCellStyle5.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
                dataGridViewCellStyle5.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
                this.dataGridViewList.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle5;
                this.dataGridViewList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
                this.dataGridViewList.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.赠品单编号,
            this.赠送日期,
            this.会员编号,
            this.会员姓名,
            this.抵扣积分总数,
            this.经手人});
                this.dataGridViewList.ContextMenuStrip = this.contextMenuStrip;
                this.dataGridViewList.Location = new System.Drawing.Point(14, 69);
                this.dataGridViewList.MultiSelect = false;
                this.dataGridViewList.Name = "dataGridViewList";
                this.dataGridViewList.ReadOnly = true;
                this.dataGridViewList.RowTemplate.Height = 23;
                this.dataGridViewList.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
                this.dataGridViewList.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
                this.dataGridViewList.Size = new System.Drawing.Size(754, 422);
                this.dataGridViewList.TabIndex = 300;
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
                // 
                // 赠品单编号
                // 
                this.赠品单编号.DataPropertyName = "赠品单编号";
                dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
                this.赠品单编号.DefaultCellStyle = dataGridViewCellStyle7;
                this.赠品单编号.HeaderText = "赠品单编号";
                this.赠品单编号.Name = "赠品单编号";
                this.赠品单编号.ReadOnly = true;
                // 
                // 赠送日期
                // 
                this.赠送日期.DataPropertyName = "赠送日期";
                dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
                dataGridViewCellStyle8.Format = "D";
                dataGridViewCellStyle8.NullValue = null;
                this.赠送日期.DefaultCellStyle = dataGridViewCellStyle8;
                this.赠送日期.HeaderText = "赠送日期";
                this.赠送日期.Name = "赠送日期";
                this.赠送日期.ReadOnly = true;
                // 
                // 会员编号
                // 
                this.会员编号.DataPropertyName = "会员编号";
                dataGridViewCellStyle9.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
                this.会员编号.DefaultCellStyle = dataGridViewCellStyle9;
                this.会员编号.HeaderText = "会员编号";
                this.会员编号.Name = "会员编号";
                this.会员编号.ReadOnly = true;
                // 
                // 会员姓名
                // 
                this.会员姓名.DataPropertyName = "会员姓名";
                dataGridViewCellStyle10.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
                this.会员姓名.DefaultCellStyle = dataGridViewCellStyle10;
                this.会员姓名.HeaderText = "会员姓名";
                this.会员姓名.Name = "会员姓名";
                this.会员姓名.ReadOnly = true;
                // 
                // 抵扣积分总数
                // 
                this.抵扣积分总数.DataPropertyName = "抵扣积分总数";
                dataGridViewCellStyle11.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
                dataGridViewCellStyle11.Format = "0.#######";
                this.抵扣积分总数.DefaultCellStyle = dataGridViewCellStyle11;
                this.抵扣积分总数.HeaderText = "抵扣积分总数";
                this.抵扣积分总数.Name = "抵扣积分总数";
                this.抵扣积分总数.ReadOnly = true;
                // 
                // 经手人
                // 
                this.经手人.DataPropertyName = "经手人";
                dataGridViewCellStyle12.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
                this.经手人.DefaultCellStyle = dataGridViewCellStyle12;
                this.经手人.HeaderText = "经手人";
                this.经手人.Name = "经手人";
                this.经手人.ReadOnly = true;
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
                // 删除ToolStripMenuItem
                // 
                this.删除ToolStripMenuItem.Name = "删除ToolStripMenuItem";
                this.删除ToolStripMenuItem.Size = new System.Drawing.Size(94, 22);
                this.删除ToolStripMenuItem.Text = "删除";
                this.删除ToolStripMenuItem.Click += new System.EventHandler(this.删除ToolStripMenuItem_Click);
                // 
                // comboBoxWarehouse
                // 
                this.comboBoxWarehouse.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
                this.comboBoxWarehouse.FormattingEnabled = true;
                this.comboBoxWarehouse.Location = new System.Drawing.Point(30, 249);
                this.comboBoxWarehouse.Name = "comboBoxWarehouse";
                this.comboBoxWarehouse.Size = new System.Drawing.Size(110, 20);
                this.comboBoxWarehouse.TabIndex = 200;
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
                // label21
                // 
                this.label21.Location = new System.Drawing.Point(5, 32);
                this.label21.Name = "label21";
                this.label21.Size = new System.Drawing.Size(23, 23);
                this.label21.TabIndex = 60;
                this.label21.Text = "从";
                this.label21.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
                // 
                // dateTimePickerFindTo
                // 
                this.dateTimePickerFindTo.Location = new System.Drawing.Point(31, 61);
                this.dateTimePickerFindTo.Name = "dateTimePickerFindTo";
                this.dateTimePickerFindTo.Size = new System.Drawing.Size(110, 21);
                this.dateTimePickerFindTo.TabIndex = 140;
                // 
                // label20
                // 
                this.label20.Location = new System.Drawing.Point(5, 229);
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
                this.dateTimePickerFindFrom.TabIndex = 130;
                // 
                // label23
                // 
                this.label23.Location = new System.Drawing.Point(5, 15);
                this.label23.Name = "label23";
                this.label23.Size = new System.Drawing.Size(77, 16);
                this.label23.TabIndex = 62;
                this.label23.Text = "赠送日期";
                this.label23.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
                // 
                // label6
                // 
                this.label6.Location = new System.Drawing.Point(5, 82);
                this.label6.Name = "label6";
                this.label6.Size = new System.Drawing.Size(81, 18);
                this.label6.TabIndex = 42;
                this.label6.Text = "会员编号";
                this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
                // 
                // label3
                // 
                this.label3.Location = new System.Drawing.Point(5, 18);
                this.label3.Name = "label3";
                this.label3.Size = new System.Drawing.Size(81, 15);
                this.label3.TabIndex = 55;
                this.label3.Text = "商品";
                this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
                // 
                // textBoxIntegralPriceFrom
                // 
                this.textBoxIntegralPriceFrom.Location = new System.Drawing.Point(31, 109);
                this.textBoxIntegralPriceFrom.Name = "textBoxIntegralPriceFrom";
                this.textBoxIntegralPriceFrom.Size = new System.Drawing.Size(110, 21);
                this.textBoxIntegralPriceFrom.TabIndex = 240;
                this.textBoxIntegralPriceFrom.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
                this.textBoxIntegralPriceFrom.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxPriceFrom_KeyDown);
                // 
                // label16
                // 
                this.label16.Location = new System.Drawing.Point(6, 171);
                this.label16.Name = "label16";
                this.label16.Size = new System.Drawing.Size(23, 23);
                this.label16.TabIndex = 65;
                this.label16.Text = "从";
                this.label16.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
                // 
                // textBoxIntegralPriceTo
                // 
                this.textBoxIntegralPriceTo.Location = new System.Drawing.Point(31, 131);
                this.textBoxIntegralPriceTo.Name = "textBoxIntegralPriceTo";
                this.textBoxIntegralPriceTo.Size = new System.Drawing.Size(110, 21);
                this.textBoxIntegralPriceTo.TabIndex = 250;
                this.textBoxIntegralPriceTo.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
                this.textBoxIntegralPriceTo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxPriceTo_KeyDown);
                // 
                // textBoxMerchandiseName
                // 
                this.textBoxMerchandiseName.Location = new System.Drawing.Point(31, 37);
                this.textBoxMerchandiseName.Multiline = true;
                this.textBoxMerchandiseName.Name = "textBoxMerchandiseName";
                this.textBoxMerchandiseName.Size = new System.Drawing.Size(110, 50);
                this.textBoxMerchandiseName.TabIndex = 220;
                this.textBoxMerchandiseName.Leave += new System.EventHandler(this.textBoxMerchandiseName_Leave);
                this.textBoxMerchandiseName.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxMerchandiseName_KeyPress);
                this.textBoxMerchandiseName.TextChanged += new System.EventHandler(this.textBoxMerchandiseName_TextChanged);
                // 
                // label4
                // 
                this.label4.Location = new System.Drawing.Point(5, 90);
                this.label4.Name = "label4";
                this.label4.Size = new System.Drawing.Size(119, 18);
                this.label4.TabIndex = 58;
                this.label4.Text = "单品抵扣积分范围";
                this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
                // 
                // textBoxTotalUseIntegralFrom
                // 
                this.textBoxTotalUseIntegralFrom.Location = new System.Drawing.Point(31, 183);
                this.textBoxTotalUseIntegralFrom.Name = "textBoxTotalUseIntegralFrom";
                this.textBoxTotalUseIntegralFrom.Size = new System.Drawing.Size(110, 21);
                this.textBoxTotalUseIntegralFrom.TabIndex = 180;
                this.textBoxTotalUseIntegralFrom.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
                this.textBoxTotalUseIntegralFrom.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxMoneyFrom_KeyDown);
                // 
                // label9
                // 
                this.label9.Location = new System.Drawing.Point(5, 164);
                this.label9.Name = "label9";
                this.label9.Size = new System.Drawing.Size(81, 18);
                this.label9.TabIndex = 48;
                this.label9.Text = "抵扣积分范围";
                this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
                // 
                // label11
                // 
                this.label11.Location = new System.Drawing.Point(5, 182);
                this.label11.Name = "label11";
                this.label11.Size = new System.Drawing.Size(23, 23);
                this.label11.TabIndex = 50;
                this.label11.Text = "从";
                this.label11.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
                // 
                // textBoxTotalUseIntegralTo
                // 
                this.textBoxTotalUseIntegralTo.Location = new System.Drawing.Point(31, 205);
                this.textBoxTotalUseIntegralTo.Name = "textBoxTotalUseIntegralTo";
                this.textBoxTotalUseIntegralTo.Size = new System.Drawing.Size(110, 21);
                this.textBoxTotalUseIntegralTo.TabIndex = 190;
                this.textBoxTotalUseIntegralTo.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
                this.textBoxTotalUseIntegralTo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxMoneyTo_KeyDown);
                // 
                // label8
                // 
                this.label8.Location = new System.Drawing.Point(5, 124);
                this.label8.Name = "label8";
                this.label8.Size = new System.Drawing.Size(81, 18);
                this.label8.TabIndex = 46;
                this.label8.Text = "经手人";
                this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
                // 
                // comboBoxStaff
                // 
                this.comboBoxStaff.FormattingEnabled = true;
                this.comboBoxStaff.Location = new System.Drawing.Point(31, 143);
                this.comboBoxStaff.Name = "comboBoxStaff";
                this.comboBoxStaff.Size = new System.Drawing.Size(110, 20);
                this.comboBoxStaff.TabIndex = 170;
                // 
                // buttonFind
                // 
                this.buttonFind.Location = new System.Drawing.Point(77, 539);
                this.buttonFind.Name = "buttonFind";
                this.buttonFind.Size = new System.Drawing.Size(75, 23);
                this.buttonFind.TabIndex = 290;
                this.buttonFind.Text = "查找&Enter";
                this.buttonFind.MouseLeave += new System.EventHandler(this.buttonFind_MouseLeave);
                this.buttonFind.Click += new System.EventHandler(this.buttonFind_Click);
                this.buttonFind.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonFind_MouseMove);
                this.buttonFind.MouseHover += new System.EventHandler(this.buttonFind_MouseHover);
                // 
                // groupBox1
                // 
                this.groupBox1.Controls.Add(this.buttonManagementMember);
                this.groupBox1.Controls.Add(this.comboBoxWarehouse);
                this.groupBox1.Controls.Add(this.textBoxMemberID);
                this.groupBox1.Controls.Add(this.label22);
                this.groupBox1.Controls.Add(this.label21);
                this.groupBox1.Controls.Add(this.dateTimePickerFindTo);
                this.groupBox1.Controls.Add(this.label20);
                this.groupBox1.Controls.Add(this.dateTimePickerFindFrom);
                this.groupBox1.Controls.Add(this.label23);
                this.groupBox1.Controls.Add(this.label6);
                this.groupBox1.Controls.Add(this.textBoxTotalUseIntegralFrom);
                this.groupBox1.Controls.Add(this.label9);
                this.groupBox1.Controls.Add(this.label11);
                this.groupBox1.Controls.Add(this.textBoxTotalUseIntegralTo);
                this.groupBox1.Controls.Add(this.label8);
                this.groupBox1.Controls.Add(this.comboBoxStaff);
                this.groupBox1.Controls.Add(this.label10);
                this.groupBox1.Location = new System.Drawing.Point(3, 26);
                this.groupBox1.Name = "groupBox1";
                this.groupBox1.Size = new System.Drawing.Size(149, 278);
                this.groupBox1.TabIndex = 120;
                this.groupBox1.TabStop = false;
                this.groupBox1.Text = "赠品单基本信息";
                // 
                // buttonManagementMember
                // 
                this.buttonManagementMember.Font = new System.Drawing.Font("宋体", 3.75F);
                this.buttonManagementMember.Location = new System.Drawing.Point(122, 103);
                this.buttonManagementMember.Name = "buttonManagementMember";
                this.buttonManagementMember.Size = new System.Drawing.Size(21, 20);
                this.buttonManagementMember.TabIndex = 160;
                this.buttonManagementMember.Text = "...";
                this.buttonManagementMember.Click += new System.EventHandler(this.buttonManagementMember_Click);
                // 
                // textBoxMemberID
                // 
                this.textBoxMemberID.Location = new System.Drawing.Point(31, 103);
                this.textBoxMemberID.Name = "textBoxMemberID";
                this.textBoxMemberID.Size = new System.Drawing.Size(85, 21);
                this.textBoxMemberID.TabIndex = 150;
                this.textBoxMemberID.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
                // 
                // label10
                // 
                this.label10.Location = new System.Drawing.Point(5, 204);
                this.label10.Name = "label10";
                this.label10.Size = new System.Drawing.Size(23, 23);
                this.label10.TabIndex = 51;
                this.label10.Text = "到";
                this.label10.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
                // 
                // textBoxAmountFrom
                // 
                this.textBoxAmountFrom.Location = new System.Drawing.Point(31, 172);
                this.textBoxAmountFrom.Name = "textBoxAmountFrom";
                this.textBoxAmountFrom.Size = new System.Drawing.Size(110, 21);
                this.textBoxAmountFrom.TabIndex = 260;
                this.textBoxAmountFrom.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
                this.textBoxAmountFrom.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxAmountFrom_KeyDown);
                // 
                // label14
                // 
                this.label14.Location = new System.Drawing.Point(5, 153);
                this.label14.Name = "label14";
                this.label14.Size = new System.Drawing.Size(81, 18);
                this.label14.TabIndex = 63;
                this.label14.Text = "赠送数量范围";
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
                // label5
                // 
                this.label5.Location = new System.Drawing.Point(6, 129);
                this.label5.Name = "label5";
                this.label5.Size = new System.Drawing.Size(23, 23);
                this.label5.TabIndex = 61;
                this.label5.Text = "到";
                this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
                // 
                // 业务类型
                // 
                this.业务类型.DataPropertyName = "业务类型";
                dataGridViewCellStyle13.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
                dataGridViewCellStyle13.FormatProvider = new System.Globalization.CultureInfo("zh-CN");
                this.业务类型.DefaultCellStyle = dataGridViewCellStyle13;
                this.业务类型.HeaderText = "业务类型";
                this.业务类型.Name = "业务类型";
                this.业务类型.ReadOnly = true;
                // 
                // 仓库
                // 
                this.仓库.DataPropertyName = "仓库";
                dataGridViewCellStyle14.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
                dataGridViewCellStyle14.FormatProvider = new System.Globalization.CultureInfo("zh-CN");
                this.仓库.DefaultCellStyle = dataGridViewCellStyle14;
                this.仓库.HeaderText = "店铺/仓库";
                this.仓库.Name = "仓库";
                this.仓库.ReadOnly = true;
                // 
                // 销售单编号
                // 
                this.销售单编号.DataPropertyName = "销售单编号";
                dataGridViewCellStyle15.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
                dataGridViewCellStyle15.FormatProvider = new System.Globalization.CultureInfo("zh-CN");
                this.销售单编号.DefaultCellStyle = dataGridViewCellStyle15;
                this.销售单编号.HeaderText = "销售单编号";
                this.销售单编号.Name = "销售单编号";
                this.销售单编号.ReadOnly = true;
                // 
                // 销售日期
                // 
                this.销售日期.DataPropertyName = "销售日期";
                dataGridViewCellStyle16.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
                dataGridViewCellStyle16.Format = "D";
                dataGridViewCellStyle16.FormatProvider = new System.Globalization.CultureInfo("zh-CN");
                dataGridViewCellStyle16.NullValue = null;
                this.销售日期.DefaultCellStyle = dataGridViewCellStyle16;
                this.销售日期.HeaderText = "销售日期";
                this.销售日期.Name = "销售日期";
                this.销售日期.ReadOnly = true;
                // 
                // 顾客
                // 
                this.顾客.DataPropertyName = "顾客";
                dataGridViewCellStyle17.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
                dataGridViewCellStyle17.FormatProvider = new System.Globalization.CultureInfo("zh-CN");
                this.顾客.DefaultCellStyle = dataGridViewCellStyle17;
                this.顾客.HeaderText = "客户";
                this.顾客.Name = "顾客";
                this.顾客.ReadOnly = true;
                // 
                // 货款收款账户
                // 
                this.货款收款账户.DataPropertyName = "货款收款账户";
                dataGridViewCellStyle18.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
                dataGridViewCellStyle18.FormatProvider = new System.Globalization.CultureInfo("zh-CN");
                this.货款收款账户.DefaultCellStyle = dataGridViewCellStyle18;
                this.货款收款账户.HeaderText = "货款收款账户";
                this.货款收款账户.Name = "货款收款账户";
                this.货款收款账户.ReadOnly = true;
                // 
                // 收款员
                // 
                this.收款员.DataPropertyName = "收款员";
                dataGridViewCellStyle19.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
                dataGridViewCellStyle19.FormatProvider = new System.Globalization.CultureInfo("zh-CN");
                this.收款员.DefaultCellStyle = dataGridViewCellStyle19;
                this.收款员.HeaderText = "经手人";
                this.收款员.Name = "收款员";
                this.收款员.ReadOnly = true;
                // 
                // 总金额
                // 
                this.总金额.DataPropertyName = "总金额";
                dataGridViewCellStyle20.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
                dataGridViewCellStyle20.Format = "C2";
                dataGridViewCellStyle20.FormatProvider = new System.Globalization.CultureInfo("zh-CN");
                dataGridViewCellStyle20.NullValue = null;
                this.总金额.DefaultCellStyle = dataGridViewCellStyle20;
                this.总金额.HeaderText = "总金额";
                this.总金额.Name = "总金额";
                this.总金额.ReadOnly = true;
                // 
                // 收款金额
                // 
                this.收款金额.DataPropertyName = "收款金额";
                dataGridViewCellStyle21.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
                dataGridViewCellStyle21.Format = "C2";
                dataGridViewCellStyle21.FormatProvider = new System.Globalization.CultureInfo("zh-CN");
                dataGridViewCellStyle21.NullValue = null;
                this.收款金额.DefaultCellStyle = dataGridViewCellStyle21;
                this.收款金额.HeaderText = "收款金额";
                this.收款金额.Name = "收款金额";
                this.收款金额.ReadOnly = true;
                // 
                // buttonSelectMerchandise
                // 
                this.buttonSelectMerchandise.Font = new System.Drawing.Font("宋体", 3.75F);
                this.buttonSelectMerchandise.Location = new System.Drawing.Point(122, 13);
                this.buttonSelectMerchandise.Name = "buttonSelectMerchandise";
                this.buttonSelectMerchandise.Size = new System.Drawing.Size(21, 20);
                this.buttonSelectMerchandise.TabIndex = 230;
                this.buttonSelectMerchandise.Text = "...";
                this.buttonSelectMerchandise.Click += new System.EventHandler(this.buttonSelectMerchandise_Click);
                // 
                // textBoxAmountTo
                // 
                this.textBoxAmountTo.Location = new System.Drawing.Point(31, 194);
                this.textBoxAmountTo.Name = "textBoxAmountTo";
                this.textBoxAmountTo.Size = new System.Drawing.Size(110, 21);
                this.textBoxAmountTo.TabIndex = 270;
                this.textBoxAmountTo.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
                this.textBoxAmountTo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxAmountTo_KeyDown);
                // 
                // label13
                // 
                this.label13.Location = new System.Drawing.Point(6, 108);
                this.label13.Name = "label13";
                this.label13.Size = new System.Drawing.Size(23, 23);
                this.label13.TabIndex = 60;
                this.label13.Text = "从";
                this.label13.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
                // 
                // labelKeyTip
                // 
                this.labelKeyTip.BackColor = System.Drawing.SystemColors.Info;
                this.labelKeyTip.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
                this.labelKeyTip.Location = new System.Drawing.Point(496, 19);
                this.labelKeyTip.Name = "labelKeyTip";
                this.labelKeyTip.Size = new System.Drawing.Size(62, 16);
                this.labelKeyTip.TabIndex = 118;
                this.labelKeyTip.Text = "Alt+Enter";
                this.labelKeyTip.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
                this.labelKeyTip.Visible = false;
                // 
                // buttonHelp
                // 
                this.buttonHelp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
                this.buttonHelp.BackColor = System.Drawing.SystemColors.Control;
                this.buttonHelp.Location = new System.Drawing.Point(587, 12);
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
                // 备注
                // 
                this.备注.DataPropertyName = "备注";
                this.备注.HeaderText = "备注";
                this.备注.Name = "备注";
                this.备注.ReadOnly = true;
                // 
                // labelDetailTip
                // 
                this.labelDetailTip.AutoSize = true;
                this.labelDetailTip.BackColor = System.Drawing.SystemColors.Info;
                this.labelDetailTip.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
                this.labelDetailTip.Location = new System.Drawing.Point(537, 42);
                this.labelDetailTip.Name = "labelDetailTip";
                this.labelDetailTip.Size = new System.Drawing.Size(91, 14);
                this.labelDetailTip.TabIndex = 119;
                this.labelDetailTip.Text = "赠品单详细信息";
                this.labelDetailTip.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
                this.labelDetailTip.Visible = false;
                // 
                // panelFind
                // 
                this.panelFind.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
                this.panelFind.AutoScroll = true;
                this.panelFind.BackColor = System.Drawing.SystemColors.ActiveCaptionText;
                this.panelFind.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
                this.panelFind.Controls.Add(this.buttonClear);
                this.panelFind.Controls.Add(this.groupBox2);
                this.panelFind.Controls.Add(this.label12);
                this.panelFind.Controls.Add(this.buttonFind);
                this.panelFind.Controls.Add(this.groupBox1);
                this.panelFind.Location = new System.Drawing.Point(15, 69);
                this.panelFind.Name = "panelFind";
                this.panelFind.Size = new System.Drawing.Size(172, 422);
                this.panelFind.TabIndex = 110;
                this.panelFind.Visible = false;
                // 
                // buttonClear
                // 
                this.buttonClear.Location = new System.Drawing.Point(3, 539);
                this.buttonClear.Name = "buttonClear";
                this.buttonClear.Size = new System.Drawing.Size(68, 23);
                this.buttonClear.TabIndex = 280;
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
                this.groupBox2.Controls.Add(this.textBoxIntegralPriceFrom);
                this.groupBox2.Controls.Add(this.label16);
                this.groupBox2.Controls.Add(this.textBoxIntegralPriceTo);
                this.groupBox2.Controls.Add(this.textBoxMerchandiseName);
                this.groupBox2.Controls.Add(this.label4);
                this.groupBox2.Controls.Add(this.textBoxAmountFrom);
                this.groupBox2.Controls.Add(this.label14);
                this.groupBox2.Location = new System.Drawing.Point(3, 310);
                this.groupBox2.Name = "groupBox2";
                this.groupBox2.Size = new System.Drawing.Size(149, 223);
                this.groupBox2.TabIndex = 210;
                this.groupBox2.TabStop = false;
                this.groupBox2.Text = "赠品单详细信息";
                // 
                // label15
                // 
                this.label15.Location = new System.Drawing.Point(6, 193);
                this.label15.Name = "label15";
                this.label15.Size = new System.Drawing.Size(23, 23);
                this.label15.TabIndex = 66;
                this.label15.Text = "到";
                this.label15.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
                // 
                // buttonOpenFind
                // 
                this.buttonOpenFind.Location = new System.Drawing.Point(276, 12);
                this.buttonOpenFind.Name = "buttonOpenFind";
                this.buttonOpenFind.Size = new System.Drawing.Size(88, 23);
                this.buttonOpenFind.TabIndex = 40;
                this.buttonOpenFind.Text = "打开查找&F";
                this.buttonOpenFind.MouseLeave += new System.EventHandler(this.buttonOpenFind_MouseLeave);
                this.buttonOpenFind.Click += new System.EventHandler(this.buttonOpenFind_Click);
                this.buttonOpenFind.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonOpenFind_MouseMove);
                this.buttonOpenFind.MouseHover += new System.EventHandler(this.buttonOpenFind_MouseHover);
                // 
                // label2
                // 
                this.label2.Location = new System.Drawing.Point(157, 41);
                this.label2.Name = "label2";
                this.label2.Size = new System.Drawing.Size(23, 23);
                this.label2.TabIndex = 117;
                this.label2.Text = "到";
                this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
                // 
                // dateTimePickerTo
                // 
                this.dateTimePickerTo.Location = new System.Drawing.Point(186, 42);
                this.dateTimePickerTo.Name = "dateTimePickerTo";
                this.dateTimePickerTo.Size = new System.Drawing.Size(110, 21);
                this.dateTimePickerTo.TabIndex = 80;
                // 
                // label1
                // 
                this.label1.Location = new System.Drawing.Point(12, 41);
                this.label1.Name = "label1";
                this.label1.Size = new System.Drawing.Size(23, 23);
                this.label1.TabIndex = 116;
                this.label1.Text = "从";
                this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
                // 
                // dateTimePickerFrom
                // 
                this.dateTimePickerFrom.Location = new System.Drawing.Point(41, 42);
                this.dateTimePickerFrom.Name = "dateTimePickerFrom";
                this.dateTimePickerFrom.Size = new System.Drawing.Size(110, 21);
                this.dateTimePickerFrom.TabIndex = 70;
                // 
                // buttonClose
                // 
                this.buttonClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
                this.buttonClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
                this.buttonClose.Location = new System.Drawing.Point(680, 12);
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
                this.buttonDelete.Location = new System.Drawing.Point(188, 12);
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
                this.buttonModify.Location = new System.Drawing.Point(100, 12);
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
                this.buttonNew.Location = new System.Drawing.Point(12, 12);
                this.buttonNew.Name = "buttonNew";
                this.buttonNew.Size = new System.Drawing.Size(88, 23);
                this.buttonNew.TabIndex = 10;
                this.buttonNew.Text = "新增&N";
                this.buttonNew.MouseLeave += new System.EventHandler(this.buttonNew_MouseLeave);
                this.buttonNew.Click += new System.EventHandler(this.buttonNew_Click);
                this.buttonNew.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonNew_MouseMove);
                this.buttonNew.MouseHover += new System.EventHandler(this.buttonNew_MouseHover);
                // 
                // buttonRefreshMemberPresentList
                // 
                this.buttonRefreshMemberPresentList.Location = new System.Drawing.Point(307, 41);
                this.buttonRefreshMemberPresentList.Name = "buttonRefreshMemberPresentList";
                this.buttonRefreshMemberPresentList.Size = new System.Drawing.Size(194, 23);
                this.buttonRefreshMemberPresentList.TabIndex = 90;
                this.buttonRefreshMemberPresentList.Text = "按照此日期范围刷新赠品单列表&R";
                this.buttonRefreshMemberPresentList.MouseLeave += new System.EventHandler(this.buttonRefreshSellList_MouseLeave);
                this.buttonRefreshMemberPresentList.Click += new System.EventHandler(this.buttonRefreshMemberPresentList_Click);
                this.buttonRefreshMemberPresentList.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonRefreshSellList_MouseMove);
                this.buttonRefreshMemberPresentList.MouseHover += new System.EventHandler(this.buttonRefreshSellList_MouseHover);
                // 
                // FormPresent
                // 
                this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
                this.CancelButton = this.buttonClose;
                this.ClientSize = new System.Drawing.Size(780, 499);
                this.Controls.Add(this.labelKeyTip);
                this.Controls.Add(this.labelDetailTip);
                this.Controls.Add(this.buttonHelp);
                this.Controls.Add(this.panelFind);
                this.Controls.Add(this.buttonOpenFind);
                this.Controls.Add(this.label2);
                this.Controls.Add(this.dateTimePickerTo);
                this.Controls.Add(this.label1);
                this.Controls.Add(this.dateTimePickerFrom);
                this.Controls.Add(this.buttonClose);
                this.Controls.Add(this.buttonDelete);
                this.Controls.Add(this.buttonModify);
                this.Controls.Add(this.buttonNew);
                this.Controls.Add(this.buttonRefreshMemberPresentList);
                this.Controls.Add(this.dataGridViewList);
                this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
                this.MinimumSize = new System.Drawing.Size(565, 200);
                this.Name = "FormPresent";
                this.ShowInTaskbar = false;
                this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
                this.Text = "派发赠品";
                this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
                this.Activated += new System.EventHandler(this.FormPresent_Activated);
                this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormPresent_KeyDown);
                this.Load += new System.EventHandler(this.FormPresent_Load);
                ((System.ComponentModel.ISupportInitialize)(this.dataGridViewList)).EndInit();
                this.contextMenuStrip.ResumeLayout(false);
                this.groupBox1.ResumeLayout(false);
                this.groupBox1.PerformLayout();
                this.panelFind.ResumeLayout(false);
                this.groupBox2.ResumeLayout(false);
                this.groupBox2.PerformLayout();
                this.ResumeLayout(false);
                this.PerformLayout();

			}

			/// <summary>
			/// Set once the staff and warehouse lists for the find panel have been loaded.
			/// </summary>
			private bool FinderBaseInfoLoaded = false;
			/// <summary>
			/// The grid's left edge before the find panel pushed it right.
			/// </summary>
			private int	DX;

			/// <summary>
			/// True while this form is resizing grid columns itself.
			/// </summary>
			private bool Layoutting = false;
			/// <summary>
			/// Makes FormPresent_Activated run its initial load only once, on the first activation.
			/// </summary>
			private bool FirstActive = true;
			/// <summary>
			/// Tells whether DSAll still holds current rows for DataDateFrom and DataDateTo. New,
			/// modify and delete clear it so the next find queries again.
			/// </summary>
			private bool Loaded = false;
			/// <summary>
			/// All rows for the last loaded find range. The filter selects from this table.
			/// </summary>
			private DataSet DSAll = new DataSet();
			/// <summary>
			/// The range held in DSAll. Together with Loaded, it decides whether LoadData can skip
			/// the query.
			/// </summary>
			private DateTime DataDateFrom = DateTime.Now;
			/// <summary>
			/// Exclusive end of the range held in DSAll, that is, the day after the chosen end date
			/// at midnight, as passed to LoadData.
			/// </summary>
			private DateTime DataDateTo = DateTime.Now;

			/// <summary>
			/// The table the grid is bound to: either a copy of the shared list or the filtered
			/// result.
			/// </summary>
			private DataSet DS = new DataSet();

			/// <summary>
			/// Slip id under the cursor when a header was clicked, used to restore the position
			/// after sorting.
			/// </summary>
			private string CurrentKeyValue = "";
			/// <summary>
			/// Goods code used by the goods condition. The Leave check and the chooser set it, and
			/// a failed lookup resets it to "".
			/// </summary>
			private string operatingMerchandiseID = "";		// 操作员操作的商品
			/// <summary>
			/// Holds what GetMerchandiseCategoryCode returned for the last chosen goods. It is
			/// passed to the chooser so it opens where the user was.
			/// </summary>
			private string DefaultCategory = "";			// 商品选择窗口显示的默认类别名称
			/// <summary>
			/// Values used are "空", "尚未检查", "有效" and "无效". Any edit resets the state to "尚未检查", and
			/// the Leave check runs again unless the state is "有效".
			/// </summary>
			private string merchandiseNameState = "空";		// 商品名称的状态

			private string warehouse = "";

			/// <summary>
			/// Cursor position in form coordinates, used to place the shortcut tip.
			/// </summary>
			private int MouseX, MouseY;

			/// <summary>
			/// Only builds the controls. Data loads later, on the first activation, once the window
			/// can be drawn.
			/// </summary>
			public FormPresent()
			{
				InitializeComponent();
			}

			/// <summary>
			/// Applies the modify permission and key handling before the first activation loads any
			/// data.
			/// </summary>
			private void FormPresent_Load(object sender, System.EventArgs e)
			{
                // Sets the input method for all controls on this form.
                ClassInterface.SetImeToHangul(this.Controls);

				// 根据员工的修改权限设置程序功能
				if(FormMain.currentStaffModifyPermission == false)
				{
					// Both the buttons and the context menu items are disabled, so neither route
					// can reach modify or delete. New stays enabled.
					buttonModify.Enabled = false;
					buttonDelete.Enabled = false;
					删除ToolStripMenuItem.Enabled = false;
					修改ToolStripMenuItem.Enabled = false;
				}
				// 重绘一下，让窗口不会莫名其妙的露出一块
				this.Refresh();

				// With KeyPreview on, the form's KeyDown handler sees keys before the focused
				// control. Enter then works as Tab and Alt+Enter runs the find from any field.
				this.KeyPreview = true;
			}

			private void FormPresent_Activated(object sender, System.EventArgs e)
			{
				// Loads data only on the first activation. It runs after the form is shown, so the
				// wait message appears over a drawn window. Later activations keep the current
				// list.
				if(FirstActive)
				{
					FirstActive = false;

					// 设置时间
					int	Year = DateTime.Now.Year;
					int Month = DateTime.Now.Month;
					// Builds "year/month/01" with zero padding and parses it back, so DFrom is
					// midnight on the first of the current month.
					String kss = Year.ToString("0000") + "/" + Month.ToString("00") + "/01";
					DateTime DFrom = DateTime.Parse(kss);
					dateTimePickerFrom.Value = DFrom;

					// Rolls December over to January of the next year, so the "next month" string
					// is always valid.
					Month = Month + 1;
					if(Month > 12)
					{
						Month = 1;
						Year = Year + 1;
					}
					String jss = Year.ToString("0000") + "/" + Month.ToString("00") + "/01";
					DateTime DJumpTo = DateTime.Parse(jss);
					// The invariant culture's calendar is Gregorian, so AddDays is plain day
					// arithmetic here.
					Calendar calendar = CultureInfo.InvariantCulture.Calendar;
					// The first day of the next month minus one day gives the last day of the
					// current month, whatever its length. For a month of 30 days, the 1st of the
					// next month minus one is the 30th.
					DateTime DTo = calendar.AddDays(DJumpTo,-1);
					dateTimePickerTo.Value = DTo;

					// Forces the shared slip list to reload instead of reusing what another screen
					// loaded.
					FormMain.MemberPresent.Loaded = false;

					// 重绘一下，让窗口不会莫名其妙的露出一块
					this.Refresh();

					// 先装载并显示数据
					this.EnableButtons(false);

					// The buttons are already disabled. While the load runs on the UI thread, the
					// user cannot start another action from this form.
					ClassWaitMessage waitmessage = new ClassWaitMessage("正在装载数据，请稍候......");
					waitmessage.Show();
					RefreshMemberPresentList();
					waitmessage.Hide();

					// EnableButtons(true) turns modify and delete back on only with modify
					// permission, so it does not undo what FormPresent_Load disabled.
					this.EnableButtons(true);

				}
			}

			/// <summary>
			/// Passing "" as the slip id opens the input dialog for a new slip. Afterwards, only
			/// DSAll is marked stale, and the grid's copy is not reloaded here.
			/// </summary>
			private void buttonNew_Click(object sender, System.EventArgs e)
			{
				FormInputPresent inputpresentform = new FormInputPresent(this, "");

				inputpresentform.ShowDialog(this);

				// Marks DSAll stale so the next find queries again instead of reusing rows from
				// before the dialog.
				Loaded = false;

				dataGridViewList.Focus();
			}

			private void buttonModify_Click(object sender, System.EventArgs e)
			{
				string ErrorMessage = "";

				if(dataGridViewList.CurrentRow != null)
				{
					// Column 0 of the current row holds the slip id. CurrentCellAddress.Y is that
					// row's index in the grid's current order, including after a sort.
					String MemberPresentID = dataGridViewList[0, dataGridViewList.CurrentCellAddress.Y].Value as String;
					MemberPresentID = MemberPresentID.Trim();
					
					// 检查此赠品单所属仓库的状态（是否存在）
					String ARWarehouse = "";
					// Before the edit dialog opens, the slip's warehouse is checked. If it was
					// deleted, the user may reactivate it or cancel.
					GetWarehouse(MemberPresentID, ref ARWarehouse);

					bool CanContinue = true;
					// WarehouseExist returns false only when the user declines to reactivate a
					// deleted warehouse or the reactivation fails. The edit dialog then does not
					// open.
					if(WarehouseExist(ARWarehouse, ref ErrorMessage) == false)
					{
						CanContinue = false;
					}
					if(CanContinue)
					{
						FormInputPresent inputpresentform = new FormInputPresent(this, MemberPresentID);
				
						inputpresentform.ShowDialog(this);

						// Marks DSAll stale so the next find reloads what the dialog may have
						// changed.
						Loaded = false;
					}
				}
				else
				{
					MessageBox.Show(this, "请先选择需要修改的赠品单。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
				}

				dataGridViewList.Focus();
			}

			/// <summary>
			/// The steps run in a fixed order: a slip must be selected, the user confirms, the
			/// warehouse check passes, and only then DeleteMemberPresent runs.
			/// </summary>
			private void buttonDelete_Click(object sender, System.EventArgs e)
			{
				string ErrorMessage = "";

				if(dataGridViewList.CurrentRow != null)
				{
					String Key = dataGridViewList[0, dataGridViewList.CurrentCellAddress.Y].Value as String;
					Key = Key.Trim();
					
					DialogResult Confirm;
					// The confirmation names the slip id. It states that deleting reverses the
					// slip's related accounts and cannot be undone.
					Confirm = MessageBox.Show(this, "是否删除赠品单编号为 “" + Key + "” 的赠品单？" +
													"\n" + "删除赠品单时，系统会自动退回和该赠品单有关的所有账目。" +
													"\n" + "删除操作是不可恢复的，请确认是否删除。", "请确认删除", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

					if(Confirm == DialogResult.Yes)
					{
						// 检查此赠品单所属仓库的状态（是否存在）
						String ARWarehouse = "";
						GetWarehouse(Key, ref ARWarehouse);

						bool CanContinue = true;
						if(WarehouseExist(ARWarehouse, ref ErrorMessage) == false)
						{
							CanContinue = false;
						}
						if(CanContinue)
						{
							// The delete happens only after the confirmation and the warehouse
							// check both succeed.
							if(DeleteMemberPresent(Key, ref ErrorMessage))
							{
								// DeleteMemberPresent has already removed the row from DS and
								// reselected a row, so focus is all that is left to do here.
								dataGridViewList.Focus();
							}
							else
							{
								MessageBox.Show(this, ErrorMessage, "删除赠品单失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
							}

							// Marks DSAll stale after an attempted delete, so the next find does
							// not show the removed slip.
							Loaded = false;
						}
					}
				}
				else
				{
					MessageBox.Show(this, "请先选择需要删除的赠品单。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
				}

				dataGridViewList.Focus();
			}

			private void buttonClose_Click(object sender, System.EventArgs e)
			{
				Close();
			}

			/// <summary>
			/// Reloads the grid for the main date range. It clears the shared list's Loaded flag
			/// but not this form's Loaded, so DSAll for the find range is kept.
			/// </summary>
			private void buttonRefreshMemberPresentList_Click(object sender, System.EventArgs e)
			{
				
				EnableButtons(false);

				ClassWaitMessage waitmessage = new ClassWaitMessage("正在装载数据，请稍候......");
				waitmessage.Show();
				// RefreshMemberPresentList clears this flag too. Setting it here first has the
				// same effect.
				FormMain.MemberPresent.Loaded = false;
				RefreshMemberPresentList();
				waitmessage.Hide();

				EnableButtons(true);
			}

			/// <summary>
			/// Each context menu item calls its button's handler. Modify and delete items also
			/// follow the same permission, through FormPresent_Load.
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

			/// <summary>
			/// Places the tip 20 pixels right of and below the position recorded by the button's
			/// last MouseMove.
			/// </summary>
			private void buttonNew_MouseHover(object sender, System.EventArgs e)
			{
				labelKeyTip.Left = MouseX + 20;
				labelKeyTip.Top = MouseY + 20;
				labelKeyTip.Text = "Alt+N";
				labelKeyTip.Show();
			}

			private void buttonNew_MouseLeave(object sender, System.EventArgs e)
			{
				labelKeyTip.Hide();
			}

			private void buttonNew_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
			{
				// Adds the button's Left to convert X into form coordinates. Y is not offset by
				// the button's Top of 12, so the tip lands about 8 pixels below the cursor on the
				// form.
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
				MouseX = e.X + buttonDelete.Left;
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
				// The close button sits at the right edge. Subtracting 64 starts the 62-pixel tip
				// 44 pixels left of the cursor instead of 20 to its right.
				MouseX = e.X + buttonClose.Left - 64;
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
				MouseX = e.X + buttonRefreshMemberPresentList.Left;
				// This button sits in the second row, lower than the other top buttons. Adding 32
				// moves the tip down to match.
				MouseY = e.Y + 32;
			}

			/// <summary>
			/// With KeyPreview on, this runs before the focused control's own key handlers.
			/// </summary>
			private void FormPresent_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
			{
				if (e.KeyCode == Keys.Return)
				{
					if (e.Alt)
					{
						e.Handled = true;
						// Alt+Enter calls buttonFind_Click whatever control has focus and whether
						// or not the find panel is open. The find reads the find panel's own
						// dates.
						buttonFind_Click(sender, e);
					}
					else
					{
						// Turns Enter into Tab so the user can move through the find conditions
						// with Enter.
						System.Windows.Forms.SendKeys.Send("{TAB}");
					}
				}
			}

			private void dataGridViewList_CellDoubleClick(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
			{
				// A row index of -1 is the header row. Double-click opens the edit dialog only
				// when the modify button is enabled, which covers both the permission check and
				// the busy state.
				if (e.RowIndex >= 0 && buttonModify.Enabled == true)
				{
					buttonModify_Click(sender, e);
				}
			}

			/// <summary>
			/// Grid shortcuts: Insert adds, Delete deletes, and Enter modifies. Delete and Enter
			/// are gated on their buttons' Enabled state, which reflects both permission and busy
			/// state.
			/// </summary>
			private void dataGridViewList_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
			{
				if (e.KeyCode == Keys.Insert)
				{
					// Insert is not gated, matching the new button, which stays enabled without
					// modify permission.
					buttonNew_Click(sender, e);
				}
				else if (e.KeyCode == Keys.Delete)
				{
					if (buttonDelete.Enabled == true)
					{
						buttonDelete_Click(sender, e);
					}
				}
				else if (e.KeyCode == Keys.Return)
				{
					// Marking Enter handled stops the grid from moving to the next row before the
					// edit dialog opens.
					e.Handled = true;
					if (buttonModify.Enabled == true)
					{
						buttonModify_Click(sender, e);
					}
				}
			}

			private void dataGridViewList_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
			{
				if (e.Button == MouseButtons.Right)
				{
					// HitTest takes coordinates relative to the grid, which is what MouseEventArgs
					// gives here.
					DataGridView.HitTestInfo hi = this.dataGridViewList.HitTest(e.X, e.Y);
					if (hi.RowIndex >= 0)
					{
						// Items 1 and 2 are 修改 and 删除. They are shown only over a data row.
						// Without modify permission they stay disabled, even when visible.
						contextMenuStrip.Items[1].Visible = true;
						contextMenuStrip.Items[2].Visible = true;
						if (!dataGridViewList.Rows[hi.RowIndex].Selected)
						{
							// Moves the current cell to the clicked row, so the context menu acts
							// on the row under the mouse rather than the previous selection.
							dataGridViewList.CurrentCell = dataGridViewList[0, hi.RowIndex];
						}
					}
					else
					{
						contextMenuStrip.Items[1].Visible = false;
						contextMenuStrip.Items[2].Visible = false;
					}
				}
				else if (e.Button == MouseButtons.Left)
				{
					// 判断用户点击的是否是表格的表头
					DataGridView.HitTestInfo hi = this.dataGridViewList.HitTest(e.X, e.Y);
					if (hi.Type == DataGridViewHitTestType.ColumnHeader)
					{
						// 如果是表头的话，记住当前光标指向的赠品单编号
						if (dataGridViewList.CurrentRow != null)
						{
							// Remembers the slip under the cursor before a header click sorts the
							// grid. The Sorted handler then puts the cursor back on the same slip.
							CurrentKeyValue = dataGridViewList[0, dataGridViewList.CurrentCellAddress.Y].Value as String;
						}
					}
				}
			}

			private void dataGridViewList_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
			{
				Int32	DFindPanelWidth = 0;
				if(panelFind.Visible == true)
				{
					DFindPanelWidth = panelFind.Width;
				}

				// The grid moves right by the panel's width while the panel is open. The tip is
				// shifted by the same amount to stay next to the cursor.
				labelDetailTip.Left = e.X + DFindPanelWidth + 20;
				// Within 20 pixels of the grid's bottom, the tip goes above the cursor instead of
				// below it.
				if(e.Y > (dataGridViewList.Height - 20))
				{
					labelDetailTip.Top = e.Y + dataGridViewList.Top - 40;
				}
				else
				{
					labelDetailTip.Top = e.Y + dataGridViewList.Top + 20;
				}
			}

			private void dataGridViewList_ColumnWidthChanged(object sender, System.Windows.Forms.DataGridViewColumnEventArgs e)
			{
				if(Layoutting == false)
				{
					// ResizeDataGridView changes column widths and so raises this event again. The
					// flag stops that from re-entering and resizing in a loop.
					Layoutting = true;
					ClassInterface.ResizeDataGridView(ref dataGridViewList);
					Layoutting = false;
				}
			}

			/// <summary>
			/// Hides the detail tip whenever the pointer leaves a cell, so the tip shows only while
			/// over a data cell.
			/// </summary>
			private void dataGridViewList_CellMouseLeave(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
			{
				labelDetailTip.Hide();
			}

			/// <summary>
			/// On entering a data cell, the handler finds the slip's index in the shared list by
			/// id, loads that slip's detail object, and turns the detail rows into the tip text.
			/// </summary>
			private void dataGridViewList_CellMouseEnter(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
			{
				if(e.RowIndex >= 0)
				{
					string ErrorMessage = "";
					string MemberPresentID = dataGridViewList[0, e.RowIndex].Value as String;
					int MemberPresentRowNumber = -1;
					// When the id is not in the shared list, GetRowNumber shows a message box and
					// leaves -1, and no tip is built.
					GetRowNumber(MemberPresentID, ref MemberPresentRowNumber);
					if(MemberPresentRowNumber >= 0)
					{
						// Takes the detail object at the same index as the slip's row in the
						// shared list. This relies on MemberPresentDetail being kept in the same
						// order as MemberPresentListDS.
						ClassMemberPresentDetail OneClassMemberPresentDetail = (ClassMemberPresentDetail)FormMain.MemberPresent.MemberPresentDetail[MemberPresentRowNumber];
						// Details are loaded on every hover over a row's cells. A failure is
						// reported in a message box rather than shown in the tip.
						if(OneClassMemberPresentDetail.Load(ref ErrorMessage) == true)
						{
							labelDetailTip.Text = CreatDetailTip(OneClassMemberPresentDetail);
						}
						else
						{
							ErrorMessage = ErrorMessage + "错误代码：0704091137。装载赠品单详细列表失败。" + "\n";
							MessageBox.Show(this, ErrorMessage, "装载赠品单详细列表失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
						}

						// An empty tip, meaning a slip with no detail rows, is hidden instead of
						// shown as an empty box.
						if(labelDetailTip.Text != "")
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

			/// <summary>
			/// Runs after a header-click sort. It puts the current cell back on the slip recorded
			/// in CurrentKeyValue by the MouseDown handler.
			/// </summary>
			private void dataGridViewList_Sorted(object sender, System.EventArgs e)
			{
				SetListFoucs();
			}

			private void buttonOpenFind_Click(object sender, System.EventArgs e)
			{
				// The button text doubles as the open/closed state, so it must match "打开查找&F"
				// exactly.
				if(buttonOpenFind.Text == "打开查找&F")
				{
					// Staff and warehouse lists are loaded the first time the panel opens, not
					// again.
					if (FinderBaseInfoLoaded == false)
					{
						ClassWaitMessage waitmessage = new ClassWaitMessage("正在装载数据，请稍候......");
						waitmessage.Show();
						LoadFinderBaseInfo();
						FinderBaseInfoLoaded = true;
						waitmessage.Hide();
					}

					buttonOpenFind.Text = "关闭查找&F";
					panelFind.Show();
					// DX keeps the grid's left edge so closing the panel can put the grid back
					// where it was.
					DX = dataGridViewList.Left;
					// With the panel at X 15 and 172 wide, and the grid at Left 14, DX becomes 14,
					// the grid moves to Left 187, and it loses 172 pixels of width.
					dataGridViewList.Left = panelFind.Location.X + panelFind.Size.Width;
					dataGridViewList.Width -= panelFind.Size.Width;
					panelFind.Top = dataGridViewList.Top;
					panelFind.Height = dataGridViewList.Height;
					
					// The panel starts from the main date range so a find covers what is already
					// listed.
					dateTimePickerFindFrom.Value = dateTimePickerFrom.Value;
					dateTimePickerFindTo.Value = dateTimePickerTo.Value;
					// The flag stops ColumnWidthChanged from starting a nested resize while
					// ResizeDataGridView adjusts the columns.
					Layoutting = true;
					ClassInterface.ResizeDataGridView(ref dataGridViewList);
					Layoutting = false;

					// The main date range is locked while the panel is open, because a find uses
					// the panel's own dates.
					dateTimePickerFrom.Enabled = false;
					dateTimePickerTo.Enabled = false;
					buttonRefreshMemberPresentList.Enabled = false;
					
					dateTimePickerFindFrom.Focus();
				}
				else
				{
					buttonOpenFind.Text = "打开查找&F";
					panelFind.Hide();
					// Restores the left edge saved in DX and gives the panel's width back, so the
					// grid returns to its earlier size.
					dataGridViewList.Left = DX;
					dataGridViewList.Width += panelFind.Size.Width;
					panelFind.Top = dataGridViewList.Top;
					
					Layoutting = true;
					ClassInterface.ResizeDataGridView(ref dataGridViewList);
					Layoutting = false;

					dateTimePickerFrom.Enabled = true;
					dateTimePickerTo.Enabled = true;
					buttonRefreshMemberPresentList.Enabled = true;
					
					dataGridViewList.Focus();
				}
			}


			/// <summary>
			/// Enter in a range box checks the number at once. An empty box passes. An invalid
			/// value shows a message, selects the text and keeps focus in the box.
			/// </summary>
			private void textBoxMoneyFrom_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
			{
				if (e.KeyCode == Keys.Return)
				{
					// The message text describes the accepted form: up to 14 digits without sign
					// or point, and at most 6 decimal places.
					if(textBoxTotalUseIntegralFrom.Text.Trim() != "" && !ClassData.IsValidNumber(textBoxTotalUseIntegralFrom.Text.Trim()))
					{
						MessageBox.Show(this, "抵扣积分总数必须是不大于14位的数字（不含正负号和小数点，小数点后最多支持6位），请重新输入。", "金额无效", MessageBoxButtons.OK, MessageBoxIcon.Information);
						textBoxTotalUseIntegralFrom.SelectAll();
						textBoxTotalUseIntegralFrom.Focus();
						e.Handled = true;
					}
				}
			}

			private void textBoxMoneyTo_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
			{
				if (e.KeyCode == Keys.Return)
				{
					if(textBoxTotalUseIntegralTo.Text.Trim() != "" && !ClassData.IsValidNumber(textBoxTotalUseIntegralTo.Text.Trim()))
					{
						MessageBox.Show(this, "抵扣积分总数必须是不大于14位的数字（不含正负号和小数点，小数点后最多支持6位），请重新输入。", "金额无效", MessageBoxButtons.OK, MessageBoxIcon.Information);
						textBoxTotalUseIntegralTo.SelectAll();
						textBoxTotalUseIntegralTo.Focus();
						e.Handled = true;
					}
				}
			}

			private void textBoxPriceFrom_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
			{
				if (e.KeyCode == Keys.Return)
				{
					if(textBoxIntegralPriceFrom.Text.Trim() != "" && !ClassData.IsValidNumber(textBoxIntegralPriceFrom.Text.Trim()))
					{
						MessageBox.Show(this, "单价必须是不大于14位的数字（不含正负号和小数点，小数点后最多支持6位），请重新输入。", "单价无效", MessageBoxButtons.OK, MessageBoxIcon.Information);

						textBoxIntegralPriceFrom.SelectAll();
						textBoxIntegralPriceFrom.Focus();
						e.Handled = true;
					}
				}
			}

			private void textBoxPriceTo_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
			{
				if (e.KeyCode == Keys.Return)
				{
					if(textBoxIntegralPriceTo.Text.Trim() != "" && !ClassData.IsValidNumber(textBoxIntegralPriceTo.Text.Trim()))
					{
						MessageBox.Show(this, "单价必须是不大于14位的数字（不含正负号和小数点，小数点后最多支持6位），请重新输入。", "单价无效", MessageBoxButtons.OK, MessageBoxIcon.Information);

						textBoxIntegralPriceTo.SelectAll();
						textBoxIntegralPriceTo.Focus();
						e.Handled = true;
					}
				}
			}

			private void textBoxAmountFrom_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
			{
				if (e.KeyCode == Keys.Return)
				{
					if(textBoxAmountFrom.Text.Trim() != "" && !ClassData.IsValidNumber(textBoxAmountFrom.Text.Trim()))
					{
						MessageBox.Show(this, "数量必须是不大于14位的数字（不含正负号和小数点，小数点后最多支持6位），请重新输入。", "数量无效", MessageBoxButtons.OK, MessageBoxIcon.Information);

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
					// Focus moves to the find button first, so Enter on the last field lands on
					// find. An invalid value below pulls focus back to this box.
					buttonFind.Focus();

					if(textBoxAmountTo.Text.Trim() != "" && !ClassData.IsValidNumber(textBoxAmountTo.Text.Trim()))
					{
						MessageBox.Show(this, "数量必须是不大于14位的数字（不含正负号和小数点，小数点后最多支持6位），请重新输入。", "数量无效", MessageBoxButtons.OK, MessageBoxIcon.Information);

						textBoxAmountTo.SelectAll();
						textBoxAmountTo.Focus();
						e.Handled = true;
					}
				}
			}

			/// <summary>
			/// A find loads the shared list for the find range, then loads or reuses DSAll for the
			/// same range, validates the conditions, and filters. Each failure shows its own
			/// message and stops at that step.
			/// </summary>
			private void buttonFind_Click(object sender, System.EventArgs e)
			{
				// 找到数据满足给定条件的数据行，装载到表格中
				String ErrorMessage = "";

				DateTime MemberPresentDate1;
				DateTime MemberPresentDate2;
				Calendar calendar = CultureInfo.InvariantCulture.Calendar;

				DateTime DT1 = dateTimePickerFindFrom.Value;
				// Date drops the time of day, so the range starts at midnight of the chosen day.
				MemberPresentDate1 = DT1.Date;

				DateTime DT2 = dateTimePickerFindTo.Value;
				// Adds one day to the end date to get a bound just past the chosen day. For
				// example, To = the 30th becomes midnight of the 31st, so slips made any time on
				// the 30th are included.
				MemberPresentDate2 = calendar.AddDays(DT2.Date,1);

				// The shared list is reloaded for the find range as well. The detail tip and the
				// warehouse lookup read that list, so it has to cover the rows the filter can
				// show.
				if(FormMain.MemberPresent.Load(MemberPresentDate1, MemberPresentDate2, ref ErrorMessage))
				{
					if(LoadData(MemberPresentDate1, MemberPresentDate2, ref ErrorMessage) == true)
					{
						// 查找满足条件的记录
						if(WhereDataValid(ref ErrorMessage))
						{
							// FillDSByFilter refills the DS the grid is already bound to. The grid
							// must have been bound by RefreshMemberPresentList beforehand.
							FillDSByFilter();
							if(dataGridViewList.RowCount == 0)
							{
								MessageBox.Show(this, "没有找到符合条件的任何信息。", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Information);
							}
						}
						else
						{
							MessageBox.Show(this, ErrorMessage, "指定的条件无效", MessageBoxButtons.OK, MessageBoxIcon.Information);
							return;
						}
					}
					else
					{
						ErrorMessage = ErrorMessage + "错误代码：0704091138。装载赠品单详细信息失败。" + "\n";
						MessageBox.Show(this, ErrorMessage, "查找失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
						dataGridViewList.Focus();
						return;
					}
				}
				else
				{
					ErrorMessage = ErrorMessage + "错误代码：0704091139。装载赠品单列表失败。" + "\n";
					MessageBox.Show(this, ErrorMessage, "装载赠品单列表失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
				}
			}

			/// <summary>
			/// Returns true when DSAll holds rows for exactly this range. The range check uses the
			/// exclusive end bound, so it must be computed the same way every time.
			/// </summary>
			private bool LoadData(DateTime DateFrom, DateTime DateTo, ref String ErrorMessage)
			{
				bool Succeeded = false;

				// DSAll is reused only when the same range was loaded before and Loaded is still
				// true. Modify and delete clear Loaded, so the next find fetches fresh rows.
				if(DataDateFrom == DateFrom && DataDateTo == DateTo && Loaded)
				{
					Succeeded = true;
				}
				else
				{
					Calendar calendar = CultureInfo.InvariantCulture.Calendar;
					DateTime Date1 = DateFrom;
					DateTime Date2 = DateTo;

					ClassWaitMessage waitmessage = new ClassWaitMessage("正在查找数据，请稍候......");
					waitmessage.Show();
					// LoadAllData fills DSAll through the ref argument. On failure, DataDateFrom,
					// DataDateTo and Loaded keep their previous values and the method returns
					// false.
					if(FormMain.MemberPresent.LoadAllData(Date1, Date2, ref DSAll, ref ErrorMessage))
					{
						DataDateFrom = DateFrom;
						DataDateTo = DateTo;
						Loaded = true;
						Succeeded = true;
					}
					waitmessage.Hide();
				}

				return Succeeded;
			}

			private static string EscapeFilterValue(string Value)
			{
				// A null value becomes an empty literal instead of failing.
				if(Value == null)
				{
					return "";
				}
				// Doubles single quotes so the value stays one string literal inside a DataTable
				// expression. For example, a'b becomes a''b.
				return Value.Replace("'", "''");
			}

			/// <summary>
			/// Builds one DataTable filter from all the find conditions joined by AND, selects
			/// matching rows from DSAll, and rewrites DS with one row per run of the same slip.
			/// </summary>
			private void FillDSByFilter()		// 准备过滤之后的表
			{
				String Filter = "";

				// 会员编号
				String XHYBH = textBoxMemberID.Text.Trim();
				if(XHYBH != "")
				{
					// String conditions are quoted and escaped with EscapeFilterValue. Numeric
					// conditions further down are inserted unquoted.
					Filter = Filter + "会员编号="  + "'" + EscapeFilterValue(XHYBH) + "'" + " AND ";
				}

				// 仓库
				String DepositApplicationWarehouse = comboBoxWarehouse.Text.Trim();
				// The placeholder text of the combo box means "no condition", the same as an empty
				// box.
				if(DepositApplicationWarehouse != "- 请选择 -" && DepositApplicationWarehouse != "")
				{
					Filter = Filter + "仓库="  + "'" + EscapeFilterValue(DepositApplicationWarehouse) + "'" + " AND ";
				}

				// 经手人
				String SalesOriginPlace = comboBoxStaff.Text.Trim();
				// The staff box is editable, so both placeholder texts and an empty entry are
				// treated as no condition.
				if(SalesOriginPlace != "- 请选择 -" && SalesOriginPlace != "- 请输入或选择 -" && SalesOriginPlace != "")
				{
					Filter = Filter + "经手人="  + "'" + EscapeFilterValue(SalesOriginPlace) + "'" + " AND ";
				}

				// 抵扣积分总数
				String UseIntegralTotalPriceFrom = textBoxTotalUseIntegralFrom.Text.Trim();
				String UseIntegralTotalPriceTo = textBoxTotalUseIntegralTo.Text.Trim();

				// One-sided ranges become equality. For example, From "5" with To empty gives
				// "抵扣积分总数=5". Both ends given give an inclusive range ">=From AND <=To". An
				// invalid number adds no clause, but WhereDataValid has already rejected it before
				// this runs.
				if((UseIntegralTotalPriceFrom != "") && (UseIntegralTotalPriceTo == ""))
				{
					if(ClassData.IsValidNumber(UseIntegralTotalPriceFrom))
					{
						Filter = Filter + "抵扣积分总数=" + decimal.Parse(UseIntegralTotalPriceFrom).ToString() + " AND ";
					}
				}
				else if((UseIntegralTotalPriceFrom == "") && (UseIntegralTotalPriceTo != ""))
				{
					if(ClassData.IsValidNumber(UseIntegralTotalPriceTo))
					{
						Filter = Filter + "抵扣积分总数=" + decimal.Parse(UseIntegralTotalPriceTo).ToString() + " AND ";
					}
				}
				else if((UseIntegralTotalPriceFrom != "") && (UseIntegralTotalPriceTo != "") &&
					ClassData.IsValidNumber(UseIntegralTotalPriceFrom) && ClassData.IsValidNumber(UseIntegralTotalPriceTo))
				{
					Filter = Filter + "抵扣积分总数>=" + decimal.Parse(UseIntegralTotalPriceFrom).ToString() + " AND " + "抵扣积分总数<=" + decimal.Parse(UseIntegralTotalPriceTo).ToString() + " AND ";
				}

				// 商品内码
				String MerchandiseName = textBoxMerchandiseName.Text.Trim();
				if(MerchandiseName != "")
				{
					// The filter uses the resolved goods code, not the typed text. The text box
					// only decides whether the condition is applied at all.
					Filter = Filter + "商品内码="  + "'" + EscapeFilterValue(operatingMerchandiseID) + "'" + " AND ";
				}

				// 单品抵扣积分
				String IntegralPriceFrom = textBoxIntegralPriceFrom.Text.Trim();
				String IntegralPriceTo = textBoxIntegralPriceTo.Text.Trim();

				if((IntegralPriceFrom != "") && (IntegralPriceTo == ""))
				{
					if(ClassData.IsValidNumber(IntegralPriceFrom))
					{
						Filter = Filter + "单品抵扣积分=" + decimal.Parse(IntegralPriceFrom).ToString() + " AND ";
					}
				}
				else if((IntegralPriceFrom == "") && (IntegralPriceTo != ""))
				{
					if(ClassData.IsValidNumber(IntegralPriceTo))
					{
						Filter = Filter + "单品抵扣积分=" + decimal.Parse(IntegralPriceTo).ToString() + " AND ";
					}
				}
				else if((IntegralPriceFrom != "") && (IntegralPriceTo != "") &&
					ClassData.IsValidNumber(IntegralPriceFrom) && ClassData.IsValidNumber(IntegralPriceTo))
				{
					Filter = Filter + "单品抵扣积分>=" + decimal.Parse(IntegralPriceFrom).ToString() + " AND " + "单品抵扣积分<=" + decimal.Parse(IntegralPriceTo).ToString() + " AND ";
				}

				// 数量
				String AmountFrom = textBoxAmountFrom.Text.Trim();
				String AmountTo = textBoxAmountTo.Text.Trim();

				if((AmountFrom != "") && (AmountTo == ""))
				{
					if(ClassData.IsValidNumber(AmountFrom))
					{
						Filter = Filter + "数量=" + decimal.Parse(AmountFrom).ToString() + " AND ";
					}
				}
				else if((AmountFrom == "") && (AmountTo != ""))
				{
					if(ClassData.IsValidNumber(AmountTo))
					{
						Filter = Filter + "数量=" + decimal.Parse(AmountTo).ToString() + " AND ";
					}
				}
				else if((AmountFrom != "") && (AmountTo != "") &&
					ClassData.IsValidNumber(AmountFrom) && ClassData.IsValidNumber(AmountTo))
				{
					// Both bounds are inclusive. If From is greater than To, for example From 10
					// and To 5, the clause ">=10 AND <=5" matches no row.
					Filter = Filter + "数量>=" + decimal.Parse(AmountFrom).ToString() + " AND " + "数量<=" + decimal.Parse(AmountTo).ToString() + " AND ";
				}


				if(Filter.Length > 0)
				{
					// Strips the trailing " AND " (five characters) that every clause appends. For
					// example, "会员编号='A1' AND " becomes "会员编号='A1'". With no conditions the filter
					// stays empty and Select returns every row.
					Filter = Filter.Substring(0, Filter.Length - 5);
				}

				// Select with an empty string returns every row of DSAll.
				DataRow[] ResultDataRow = DSAll.Tables[0].Select(Filter);

				// Clear removes the rows but keeps the columns, so the grid's binding to
				// DS.Tables[0] stays valid while the rows are replaced.
				DS.Clear();

				// Tag is the index of the last row written to DS. It starts at 0 because the first
				// result row is written through the else branch below.
				Int32	Tag = 0;
				// Rows of one slip are collapsed only when they arrive next to each other. Each
				// row is compared with the last row written to DS (index Tag), not with every
				// earlier row. So a slip shows once only if Select returns all its rows in one
				// consecutive run.
				for(int TR = 0; TR < ResultDataRow.Length; TR++)
				{
					if(TR > 0)
					{
						if(DS.Tables[0].Rows[Tag]["赠品单编号"].ToString() != ResultDataRow[TR]["赠品单编号"].ToString())
						{
							DataRow NewRow = DS.Tables[0].NewRow();
							for(int TC = 0; TC < DS.Tables[0].Columns.Count; TC++)
							{
								// Columns are copied by position, so the first
								// DS.Tables[0].Columns.Count columns of DSAll must be in the same
								// order as the list table's columns.
								NewRow[TC] = ResultDataRow[TR][TC];
							}
							DS.Tables[0].Rows.Add(NewRow);
							Tag = Tag + 1;
						}
					}
					else
					{
						DataRow NewRow = DS.Tables[0].NewRow();
						for(int TC = 0; TC < DS.Tables[0].Columns.Count; TC++)
						{
							NewRow[TC] = ResultDataRow[TR][TC];
						}
						DS.Tables[0].Rows.Add(NewRow);
					}
				}
			}


			private void buttonSelectMerchandise_Click(object sender, System.EventArgs e)
			{
				// 调用商品选择画面，操作员选择商品
				string ErrorMessage = "";

				operatingMerchandiseID = ChooseMerchandiseInTree(DefaultCategory, ref ErrorMessage);
				// An empty ErrorMessage is the success signal. The chosen code is read from
				// FormMain.ChoosedMerchandiseID after the dialog closes.
				if(ErrorMessage == "")
				{
					// Remembers the category of the chosen goods so the next chooser opens at that
					// category.
					DefaultCategory = FormMain.MerchandiseInfo.GetMerchandiseCategoryCode(operatingMerchandiseID);
					textBoxMerchandiseName.Text = FormMain.MerchandiseInfo.GetMerchandiseShowName(operatingMerchandiseID);
					// Same ordering as in the Leave handler. The Text assignment resets the state
					// through TextChanged, so "有效" has to be set afterwards.
					merchandiseNameState = "有效";
				}
				else
				{
					MessageBox.Show(this, ErrorMessage, "选择商品失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
					merchandiseNameState = "无效";
				}
			}

			/// <summary>
			/// Loads the goods list, opens the tree chooser modally and returns the code the
			/// chooser left in FormMain.ChoosedMerchandiseID. It disposes the chooser afterwards.
			/// </summary>
			private string ChooseMerchandiseInTree(string DefaultCategoryName, ref string ErrorMessage)
			{
				string operatingMerchandiseID = "";

				if(FormMain.MerchandiseInfo.MerchandiseListLoad("是", ref ErrorMessage))
				{
					bool IfChooseMerchandise = true;

					FormChooseMerchandiseInTree MerchandiseInTreeForm = new FormChooseMerchandiseInTree(DefaultCategoryName, IfChooseMerchandise);
					MerchandiseInTreeForm.ShowDialog(this);

					// The chooser hands back its result through FormMain.ChoosedMerchandiseID, not
					// through a return value.
					operatingMerchandiseID = FormMain.ChoosedMerchandiseID;

					MerchandiseInTreeForm.Dispose();
				}
				else
				{
					// If the goods list cannot be loaded, the chooser is not shown, "" is returned
					// and the error text is appended for the caller.
					ErrorMessage = ErrorMessage + "错误代码：0704091140。装载商品基本信息列表失败。" + "\n";
				}

				return operatingMerchandiseID;
			}

			/// <summary>
			/// Binds the grid to a fresh copy of the shared slip list for the main date range. The
			/// range runs from the From date's midnight up to, not including, the midnight after
			/// the To date.
			/// </summary>
			private void RefreshMemberPresentList()
			{
				String ErrorMessage = "";

				DateTime MemberPresentDate1;
				DateTime MemberPresentDate2;
				Calendar calendar = CultureInfo.InvariantCulture.Calendar;

				DateTime DT1 = dateTimePickerFrom.Value;
				MemberPresentDate1 = DT1.Date;

				DateTime DT2 = dateTimePickerTo.Value;
				// Same end-of-range rule as the find panel: the day after the To date, taken from
				// its midnight.
				MemberPresentDate2 = calendar.AddDays(DT2.Date,1);

				ErrorMessage = "";

				// Clearing Loaded makes Load query again even when the range matches what is
				// already held.
				FormMain.MemberPresent.Loaded = false;

				if(FormMain.MemberPresent.Load(MemberPresentDate1, MemberPresentDate2, ref ErrorMessage))
				{
					// Clears the old DS before replacing it. The grid is then rebound to the new
					// copy through DataSource and DataMember.
					DS.Clear();
					// The grid is bound to a private copy. AddDS, UpdateDS and DeleteDS change
					// this copy only, never the shared list.
					DS = FormMain.MemberPresent.MemberPresentListDS.Copy();
					dataGridViewList.AutoGenerateColumns = false;
					dataGridViewList.DataSource = DS;
					dataGridViewList.DataMember = DS.Tables[0].TableName;
				}
				else
				{
					ErrorMessage = ErrorMessage + "错误代码：0704091142。装载赠品单失败。" + "\n";
					MessageBox.Show(this, ErrorMessage, "装载赠品单列表失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
				}
			}

			/// <summary>
			/// Enables or disables every action control together. The find panel's own controls are
			/// not touched.
			/// </summary>
			private void EnableButtons(bool State)
			{
				buttonNew.Enabled = State;
				// Disabling always applies. Re-enabling change and delete happens only with modify
				// permission, so a refresh never grants rights the user lacks.
				if(State == false)
				{
					buttonModify.Enabled = State;
					buttonDelete.Enabled = State;
				}
				else if(FormMain.currentStaffModifyPermission)
				{
					buttonModify.Enabled = State;
					buttonDelete.Enabled = State;
				}
				buttonOpenFind.Enabled = State;
				buttonHelp.Enabled = State;
				buttonRefreshMemberPresentList.Enabled = State;
				buttonClose.Enabled = State;
				// The main date pickers are included, so a range cannot be changed while a load is
				// running.
				dateTimePickerFrom.Enabled = State;
				dateTimePickerTo.Enabled = State;
			}

			/// <summary>
			/// Moves the current cell to the first row whose slip id matches, ignoring case. Moving
			/// the current cell also selects that row and scrolls it into view.
			/// </summary>
			public void SelectRow(string MemberPresentID)
			{
				for (int i = 0; i < dataGridViewList.RowCount; i++)
				{
					// The match ignores case. The search stops at the first match.
					if (MemberPresentID.ToUpper() == dataGridViewList[0, i].Value.ToString().ToUpper())
					{
						dataGridViewList.CurrentCell = dataGridViewList[0, i];
						break;
					}
				}
			}

			/// <summary>
			/// Deletes a slip through the shared object and then removes its row from DS. It
			/// returns false with ErrorMessage set by Delete when the delete fails.
			/// </summary>
			public bool DeleteMemberPresent(string MemberPresentID, ref string ErrorMessage)
			{
				bool Succeeded = false;

				ClassWaitMessage waitmessage = new ClassWaitMessage("正在删除数据，请稍候......");
				waitmessage.Show();

				// MemberAutoGrade is passed along with the slip, so the delete follows the
				// system's member grading setting. Only a successful delete removes the local row.
				if (FormMain.MemberPresent.Delete(MemberPresentID, FormMain.SystemParameter.MemberAutoGrade, ref ErrorMessage))
				{
					DeleteDS(MemberPresentID);
					Succeeded = true;

					// Reselects whichever row now holds the current cell, so after the removal the
					// highlight lands on a neighbouring slip.
					int RC = dataGridViewList.CurrentCellAddress.Y;
					if(RC >= 0)
					{
						dataGridViewList.Rows[RC].Selected = true;
					}
				}
				waitmessage.Hide();

				return Succeeded;
			}
			

			// 运行过程中进行的任务，使Dataset与数据源数据达到同步
			public void AddDS(string MemberPresentID)
			{
				// 查询条件
				String TJ = "赠品单编号=" + "'" + EscapeFilterValue(MemberPresentID) + "'";
				// 查询结果
				DataRow[] foundRows;
				// Only the first match is imported. If the id is not in the shared list, nothing
				// is added.
				foundRows = FormMain.MemberPresent.MemberPresentListDS.Tables[0].Select(TJ);
				
				// 如果找到
				if(foundRows.Length > 0)
				{
					// ImportRow copies the row's values into DS's table, matching columns by name.
					// The shared list keeps its own row.
					DataRow OneRow = foundRows[0];
					DS.Tables[0].ImportRow(OneRow);
				}
			}

			/// <summary>
			/// Writes the edited values into the grid's copy. The bound grid shows them at once,
			/// without a reload.
			/// </summary>
			public void UpdateDS(string OldMemberPresentID, string MemberPresentID, string MemberID, 
				DateTime MemberPresentDate, string Warehouse, string MemberName, decimal UseIntegral, string Staff, string Memo)
			{
				for(int TR = 0; TR < DS.Tables[0].Rows.Count; TR++)
				{
					// The match is on the old id, trimmed and ignoring case, so a slip whose id
					// was changed is still found. Only the first match is updated.
					if(DS.Tables[0].Rows[TR]["赠品单编号"].ToString().Trim().ToUpper() == OldMemberPresentID.Trim().ToUpper())
					{
						DS.Tables[0].Rows[TR]["赠品单编号"] = MemberPresentID;
						DS.Tables[0].Rows[TR]["仓库"] = Warehouse;
						DS.Tables[0].Rows[TR]["赠送日期"] = MemberPresentDate;
						DS.Tables[0].Rows[TR]["会员编号"] = MemberID;
						DS.Tables[0].Rows[TR]["会员姓名"] = MemberName;
						DS.Tables[0].Rows[TR]["抵扣积分总数"] = UseIntegral;
						DS.Tables[0].Rows[TR]["经手人"] = Staff;
						DS.Tables[0].Rows[TR]["备注"] = Memo;
						break;
					}
				}
			}

			/// <summary>
			/// Rows.RemoveAt removes the row from the table entirely rather than marking it
			/// deleted, so the grid drops it at once.
			/// </summary>
			public void DeleteDS(string MemberPresentID)
			{
				for(int TR = 0; TR < DS.Tables[0].Rows.Count; TR++)
				{
					// Removes only the first row whose id matches, trimmed and ignoring case.
					if(DS.Tables[0].Rows[TR]["赠品单编号"].ToString().Trim().ToUpper() == MemberPresentID.Trim().ToUpper())
					{
						DS.Tables[0].Rows.RemoveAt(TR);
						break;
					}
				}
			}

			/// <summary>
			/// If CurrentKeyValue is "" or no longer present, no row matches and the current cell
			/// stays where the sort left it.
			/// </summary>
			private void SetListFoucs()
			{
				for(int TR = 0; TR < dataGridViewList.RowCount; TR++)
				{
					// The comparison is exact and case-sensitive, against the key saved on the
					// header click.
					if(dataGridViewList[0, TR].Value.ToString() == CurrentKeyValue)
					{
						dataGridViewList.CurrentCell = dataGridViewList[0, TR];
						break;
					}
				}
			}


			/// <summary>
			/// RowNumber is set to -1 before the search, so callers need not initialise it. The
			/// index found is also used as a position in
			/// FormMain.MemberPresent.MemberPresentDetail.
			/// </summary>
			private void GetRowNumber(string MemberPresentID, ref int RowNumber)
			{
				bool Succeeded = false;

				RowNumber = -1;

				// The match ignores case. When no row matches, RowNumber stays -1 and the user is
				// told; the caller then skips the tip.
				for(int iCounter = 0; iCounter < FormMain.MemberPresent.MemberPresentListDS.Tables[0].Rows.Count; iCounter++)
				{
					if(MemberPresentID.ToUpper() == 
						FormMain.MemberPresent.MemberPresentListDS.Tables[0].Rows[iCounter]["赠品单编号"].ToString().ToUpper())
					{
						RowNumber = iCounter;
						Succeeded = true;
						break;
					}
				}

				if(Succeeded == false)
				{
					MessageBox.Show(this, "准备赠品单基本信息失败，请将此问题向管理员汇报。", "准备数据失败",	MessageBoxButtons.OK, MessageBoxIcon.Information);
				}
			}

			/// <summary>
			/// Builds the tip text with one line per detail row. A slip with no detail rows gives
			/// "", which the caller hides.
			/// </summary>
			private string CreatDetailTip(ClassMemberPresentDetail MemberPresentDetailItem)
			{
				string Result = "";

				for(int TR = 0; TR < MemberPresentDetailItem.MemberPresentDetailListDS.Tables[0].Rows.Count; TR++)
				{
					string DDNCM = MemberPresentDetailItem.MemberPresentDetailListDS.Tables[0].Rows[TR]["单内序号"].ToString();
					string MerchandiseName = MemberPresentDetailItem.MemberPresentDetailListDS.Tables[0].Rows[TR]["商品名称"].ToString();
					string Unit = MemberPresentDetailItem.MemberPresentDetailListDS.Tables[0].Rows[TR]["计量单位"].ToString();
					decimal PriceDecimal = decimal.Parse(MemberPresentDetailItem.MemberPresentDetailListDS.Tables[0].Rows[TR]["单品抵扣积分"].ToString());
					// "0.#######" drops trailing zeros. For example, 12.50 shows as "12.5" and
					// 3.00 as "3".
					string Price = PriceDecimal.ToString("0.#######");
					// Quantity goes through float and its default ToString, so 2.0 prints as "2"
					// and 1.5 as "1.5".
					float Amount = float.Parse(MemberPresentDetailItem.MemberPresentDetailListDS.Tables[0].Rows[TR]["数量"].ToString());
					string AR = Amount.ToString();
					decimal DPTotalPriceDecimal = decimal.Parse(MemberPresentDetailItem.MemberPresentDetailListDS.Tables[0].Rows[TR]["抵扣积分小计"].ToString());
					String DPTotalPrice = DPTotalPriceDecimal.ToString("0.#######");
					// Each detail row becomes one tip line: number - name / unit / points each /
					// quantity / points subtotal.
					Result = Result + DDNCM + " - ";
					Result = Result + MerchandiseName + " / ";
					Result = Result + Unit + " / ";
					Result = Result + Price + " / ";
					Result = Result + AR + " / ";
					// For example, a row with number 1, points each 12.5, quantity 2 and subtotal
					// 25 gives "1 - name / unit / 12.5 / 2 / 25".
					Result = Result + DPTotalPrice + "\n";
				}
				return Result;
			}

			private void LoadFinderBaseInfo()		// 装载与查找条件有关的基本信息表
			{
				// 装载经手人列表
				LoadStaffList();
				// Index 0 is selected so a box starts on its first entry once the list is filled.
				if(comboBoxStaff.Items.Count > 0)
				{
					comboBoxStaff.SelectedIndex = 0;
				}

				// 装载店铺/仓库列表
				LoadWarehouseList();
				if(comboBoxWarehouse.Items.Count > 0)
				{
					comboBoxWarehouse.SelectedIndex = 0;
				}
			}

			/// <summary>
			/// Loads the staff list through FormMain.Staff and fills comboBoxStaff. On failure, the
			/// box keeps its items and an error message is shown.
			/// </summary>
			private void LoadStaffList()
			{
				String ErrorMessage = "";

				// 装载经手人列表
				if(FormMain.Staff.Load(ref ErrorMessage))
				{
					FormMain.Staff.FillComboBox(ref comboBoxStaff, 1);
				}
				else
				{
					ErrorMessage = ErrorMessage + "错误代码：0704091144。装载员工信息列表失败。\n";
					MessageBox.Show(this, ErrorMessage, "装载员工信息列表失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
				}
			}

			

			/// <summary>
			/// Loads the warehouse list through FormMain.Warehouse and fills comboBoxWarehouse. On
			/// failure, an error message is shown.
			/// </summary>
			private void LoadWarehouseList()
			{
				String ErrorMessage = "";

				// 初始化仓库/店铺的下拉列表
				if(FormMain.Warehouse.Load(ref ErrorMessage))
				{
					FormMain.Warehouse.FillComboBox(ref comboBoxWarehouse);
				}
				else
				{
					ErrorMessage = ErrorMessage + "错误代码：0704091145。装载店铺/仓库信息列表失败。\n";
					MessageBox.Show(this, ErrorMessage, "装载店铺/仓库信息列表失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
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
				// Setting DroppedDown opens the item list as soon as the box gets focus.
				comboBoxWarehouse.DroppedDown = true;
			}

			/// <summary>
			/// Checks text lengths and number formats of all find conditions. It returns false with
			/// a combined message when any check adds text. It does not compare From with To.
			/// </summary>
			private bool WhereDataValid(ref string ErrorMessage)
			{
				bool Result = true;
				ErrorMessage = "";

				// Collects every problem before failing, so the user sees all invalid conditions
				// in one message.
				ClassData.CheckStringLength(textBoxMemberID.Text.Trim(), 100,		"会员编号",	ref ErrorMessage);
				ClassData.CheckStringLength(comboBoxStaff.Text.Trim(), 20,			"经手人",	ref ErrorMessage);

				if(textBoxTotalUseIntegralFrom.Text.Trim() != "" && !ClassData.IsValidNumber(textBoxTotalUseIntegralFrom.Text.Trim()))
				{
					ErrorMessage = ErrorMessage + "抵扣积分总数范围的最小范围必须为不大于14位的数字（不含正负号和小数点，小数点后最多支持6位）。" + "\n";
				}
				if(textBoxTotalUseIntegralTo.Text.Trim() != "" && !ClassData.IsValidNumber(textBoxTotalUseIntegralTo.Text.Trim()))
				{
					ErrorMessage = ErrorMessage + "抵扣积分总数范围的最大范围必须为不大于14位的数字（不含正负号和小数点，小数点后最多支持6位）。" + "\n";
				}

				ClassData.CheckStringLength(comboBoxWarehouse.Text.Trim(), 50,		"仓库",		ref ErrorMessage);
				ClassData.CheckStringLength(textBoxMerchandiseName.Text.Trim(), 200,"商品名称",	ref ErrorMessage);

				if(textBoxIntegralPriceFrom.Text.Trim() != "" && !ClassData.IsValidNumber(textBoxIntegralPriceFrom.Text.Trim()))
				{
					ErrorMessage = ErrorMessage + "单品抵扣积分范围的最小范围必须为不大于14位的数字（不含正负号和小数点，小数点后最多支持6位）。" + "\n";
				}
				if(textBoxIntegralPriceTo.Text.Trim() != "" && !ClassData.IsValidNumber(textBoxIntegralPriceTo.Text.Trim()))
				{
					ErrorMessage = ErrorMessage + "单品抵扣积分范围的最大范围必须为不大于14位的数字（不含正负号和小数点，小数点后最多支持6位）。" + "\n";
				}
				if(textBoxAmountFrom.Text.Trim() != "" && !ClassData.IsValidNumber(textBoxAmountFrom.Text.Trim()))
				{
					ErrorMessage = ErrorMessage + "数量范围的最小范围必须为不大于14位的数字（不含正负号和小数点，小数点后最多支持6位）。" + "\n";
				}
				if(textBoxAmountTo.Text.Trim() != "" && !ClassData.IsValidNumber(textBoxAmountTo.Text.Trim()))
				{
					ErrorMessage = ErrorMessage + "数量范围的最大范围必须为不大于14位的数字（不含正负号和小数点，小数点后最多支持6位）。" + "\n";
				}

				// The heading is added only when something was found, so an empty ErrorMessage
				// always means valid.
				if(ErrorMessage != "")
				{
					ErrorMessage = "请检查以下项目：" + "\n" + ErrorMessage;
					Result = false;
				}

				return Result;
			}

			/// <summary>
			/// Returns true when the name is empty, a placeholder or a short integer, or when the
			/// party is a valid customer. If the party was deleted or is no longer a customer, the
			/// user is asked to restore it, and false comes back when they decline or the restore
			/// fails.
			/// </summary>
			private bool BargainerExist(string BargainerName, ref string ErrorMessage)		// 此函数起作用时只找失效的，如果找有效的数据并恢复也可以，但非常慢
			{
				bool Succeeded = true;

				if(BargainerName != "" && BargainerName != "- 请选择 -" && BargainerName != "- 请输入或选择 -")
				{
					// 专门用来处理在查询条件中直接输入的情况
					if(!(BargainerName.Length < 8 && ClassData.IsValidInteger(BargainerName)))
					{
						if(FormMain.Bargainer.Load("%", "是", "%", "%", ref ErrorMessage))
						{
							string State = FormMain.Bargainer.BargainerNameState(BargainerName, ref ErrorMessage);
							if(ErrorMessage == "")
							{
								if(State.IndexOf("客户") >= 0)
								{
									if(State.IndexOf("失效") >= 0)
									{
										DialogResult Confirm;
										string YWLX;
										YWLX = dataGridViewList["业务类型", dataGridViewList.CurrentCellAddress.Y].Value as String;
										if(YWLX == "赠送")
										{
											Confirm = MessageBox.Show(this, "该赠品单涉及的客户“" + BargainerName + "”已经被删除。" +
												"\n\n" + "如果您仍然坚持修改或删除这张赠品单，则系统会自动恢复“" + BargainerName + "”的基本信息。" +
												"\n\n" + "您现在是否仍想修改或删除这张赠品单，并同时恢复“" + BargainerName + "”的基本信息？",
												"请确认是否恢复已删除数据", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
										}
										else
										{
											Confirm = MessageBox.Show(this, "该退货单涉及的客户“" + BargainerName + "”已经被删除。" +
												"\n\n" + "如果您仍然坚持修改或删除这张退货单，则系统会自动恢复“" + BargainerName + "”的基本信息。" +
												"\n\n" + "您现在是否仍想修改或删除这张退货单，并同时恢复“" + BargainerName + "”的基本信息？",
												"请确认是否恢复已删除数据", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
										}
										if(Confirm == DialogResult.Yes)
										{
											// After a successful reactivation, the cached party
											// list is marked stale so the next Load queries again.
											if(FormMain.Bargainer.ActiveBargainer(BargainerName, ref ErrorMessage))
											{
												FormMain.Bargainer.Loaded = false;
											}
											else
											{
												MessageBox.Show(this, ErrorMessage, "恢复数据失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
												Succeeded = false;
											}
										}
										else
										{
											Succeeded = false;
										}
									}
								}
								else
								{
									string YWLX;
									DialogResult Confirm;
									YWLX = dataGridViewList["业务类型", dataGridViewList.CurrentCellAddress.Y].Value as String;
									if(YWLX == "赠送")
									{
										Confirm = MessageBox.Show(this, "该赠品单涉及的客户“" + BargainerName + "”的往来属性已经不是客户。" +
											"\n\n" + "如果您仍然坚持修改或删除这张赠品单，则系统会自动恢复“" + BargainerName + "”的往来属性为客户。" +
											"\n\n" + "您现在是否仍想修改或删除这张赠品单，并同时恢复“" + BargainerName + "”为客户？", "请确认", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
									}
									else
									{
										Confirm = MessageBox.Show(this, "该退货单涉及的客户“" + BargainerName + "”的往来属性已经不是客户。" +
											"\n\n" + "如果您仍然坚持修改或删除这张退货单，则系统会自动恢复“" + BargainerName + "”的往来属性为客户。" +
											"\n\n" + "您现在是否仍想修改或删除这张退货单，并同时恢复“" + BargainerName + "”为客户？", "请确认", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
									}
									if(Confirm == DialogResult.Yes)
									{
										if(!FormMain.Bargainer.SystemAutoAdd(BargainerName, false, ref ErrorMessage))
										{
											MessageBox.Show(this, ErrorMessage, "更新客户信息失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
											Succeeded = false;
										}
									}
									else
									{
										Succeeded = false;
									}
								}
							}
							else
							{
								MessageBox.Show(this, ErrorMessage, "检查客户信息失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
							}
						}
						else
						{
							MessageBox.Show(this, ErrorMessage, "检查客户信息失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
						}
					}
				}

				return Succeeded;
			}

			/// <summary>
			/// Returns true unless the account's state is not "有效" and the user then declines to
			/// restore it, or the restore fails. A failed load or lookup only shows a message.
			/// </summary>
			private bool AccountExist(string AccountName, ref string ErrorMessage)
			{
				bool Succeeded = true;

				if(AccountName != "" && AccountName != "- 请选择 -" && AccountName != "- 请输入或选择 -")
				{
					if(FormMain.Account.Load(ref ErrorMessage))
					{
						string State = FormMain.Account.AccountNameState(AccountName, ref ErrorMessage);
						if(ErrorMessage == "")
						{
							if(State != "有效")
							{
								string YWLX;
								YWLX = dataGridViewList["业务类型", dataGridViewList.CurrentCellAddress.Y].Value as String;
								DialogResult Confirm;
								if(YWLX == "赠送")
								{
									Confirm = MessageBox.Show(this, "该赠品单涉及的 “" + AccountName + "” 已经被删除。" +
										"\n\n" + "您不能再修改或删除这张赠品单。如果您需要修改或删除这张赠品单，您需要先恢复 “" + AccountName  + "” 的基本信息。" +
										"\n\n" + "您现在是否想要恢复 “" + AccountName + "” 的基本信息？",
										"请确认是否恢复已删除数据", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
								}
								else
								{
									Confirm = MessageBox.Show(this, "该退货单涉及的 “" + AccountName + "” 已经被删除。" +
										"\n\n" + "您不能再修改或删除这张退货单。如果您需要修改或删除这张退货单，您需要先恢复 “" + AccountName  + "” 的基本信息。" +
										"\n\n" + "您现在是否想要恢复 “" + AccountName + "” 的基本信息？",
										"请确认是否恢复已删除数据", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
								}
								if(Confirm == DialogResult.Yes)
								{
									if(FormMain.Account.ActiveAccount(AccountName, ref ErrorMessage))
									{
										// Marks the cached account list stale after a reactivation
										// so later lookups see the restored account.
										FormMain.Account.Loaded = false;
									}
									else
									{
										MessageBox.Show(this, ErrorMessage, "恢复数据失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
										Succeeded = false;
									}
								}
								else
								{
									Succeeded = false;
								}
							}
						}
						else
						{
							MessageBox.Show(this, ErrorMessage, "检查资金账户信息失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
						}
					}
					else
					{
						MessageBox.Show(this, ErrorMessage, "检查资金账户信息失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
					}
				}

				return Succeeded;
			}

			private bool WarehouseExist(string WarehouseName, ref string ErrorMessage)
			{
				bool Succeeded = true;

				// If the list load or the state lookup fails, the user is told, but Succeeded
				// stays true and the caller carries on.
				if(FormMain.Warehouse.Load(ref ErrorMessage))
				{
					string State = FormMain.Warehouse.WarehouseNameState(WarehouseName, ref ErrorMessage);
					if(ErrorMessage == "")
					{
						// Any state other than "仓库" or "店铺" counts as deleted. Answering Yes
						// reactivates the warehouse and marks the cached warehouse list stale.
						if(State != "仓库" && State != "店铺")
						{
							DialogResult Confirm;
							Confirm = MessageBox.Show(this, "该赠品单涉及的“" + WarehouseName + "”已经被删除。" +
								"\n\n" + "如果您仍然坚持修改或删除这张赠品单，则系统会自动恢复“" + WarehouseName + "”的基本信息。" +
								"\n\n" + "您现在是否仍想修改或删除这张赠品单，并同时恢复“" + WarehouseName + "”的基本信息？",
								"请确认是否恢复已删除数据", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

							if(Confirm == DialogResult.Yes)
							{
								if(FormMain.Warehouse.ActiveWarehouse(WarehouseName, ref ErrorMessage))
								{
									FormMain.Warehouse.Loaded = false;
								}
								else
								{
									MessageBox.Show(this, ErrorMessage, "恢复数据失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
									Succeeded = false;
								}
							}
							else
							{
								Succeeded = false;
							}
						}
					}
					else
					{
						MessageBox.Show(this, ErrorMessage, "检查仓库信息失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
					}
				}
				else
				{
					MessageBox.Show(this, ErrorMessage, "检查仓库信息失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
				}

				return Succeeded;
			}

			private void GetWarehouse(string MemberPresentID, ref string Warehouse)// 起作用
			{
				bool Succeeded = false;

				// The match ignores case. If no row matches, Warehouse keeps the caller's value,
				// which is "" in both callers, and WarehouseExist is then asked about an empty
				// name.
				for(int iCounter = 0; iCounter < FormMain.MemberPresent.MemberPresentListDS.Tables[0].Rows.Count; iCounter++)
				{
					if(MemberPresentID.ToUpper() == 
						FormMain.MemberPresent.MemberPresentListDS.Tables[0].Rows[iCounter]["赠品单编号"].ToString().ToUpper())
					{
						// Reads 仓库 from the shared list's row rather than the grid, so the name
						// comes from the list last loaded for the current range.
						Warehouse = FormMain.MemberPresent.MemberPresentListDS.Tables[0].Rows[iCounter]["仓库"].ToString();
						Succeeded = true;
						break;
					}
				}

				if(Succeeded == false)
				{
					MessageBox.Show(this, "准备赠品单基本信息失败，请将此问题向管理员汇报。", "准备数据失败",	MessageBoxButtons.OK, MessageBoxIcon.Information);
				}
			}

			/// <summary>
			/// Resets every find condition. Both combo boxes go to their first entry, which
			/// LoadFinderBaseInfo also selects. Clearing the goods box turns the goods condition
			/// off even though operatingMerchandiseID keeps its value.
			/// </summary>
			private void buttonClear_Click(object sender, System.EventArgs e)
			{
				comboBoxStaff.SelectedIndex = 0;
				comboBoxWarehouse.SelectedIndex = 0;

				textBoxAmountFrom.Text = "";
				textBoxAmountTo.Text = "";
				textBoxMerchandiseName.Text = "";
				textBoxTotalUseIntegralFrom.Text = "";
				textBoxTotalUseIntegralTo.Text = "";
				textBoxIntegralPriceFrom.Text = "";
				textBoxIntegralPriceTo.Text = "";

				textBoxMemberID.Text = "";
			}

			private void buttonClear_MouseHover(object sender, System.EventArgs e)
			{
				labelKeyTip.Left = MouseX + 20;
				// Uses a 10-pixel vertical offset instead of 20, because MouseY for this button
				// already includes the panel's and button's Top.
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
				// Converts from button coordinates to form coordinates through the panel offset,
				// because the button sits inside panelFind.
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
				// Adds the button's and the panel's offsets on both axes, since buttonFind sits
				// inside panelFind.
				MouseX = e.X + buttonFind.Left + panelFind.Left;
				MouseY = e.Y + panelFind.Top + buttonFind.Top;
			}

			private void buttonHelp_Click(object sender, System.EventArgs e)
			{
				MessageBox.Show("帮助文档正在制作中，请随时关注云帆网站。");
			}

			/// <summary>
			/// The flag keeps the ColumnWidthChanged events raised during this resize from starting
			/// another resize.
			/// </summary>
			private void dataGridViewList_Resize(object sender, System.EventArgs e)
			{
				Layoutting = true;
				ClassInterface.ResizeDataGridView(ref dataGridViewList);
				Layoutting = false;
			}

			private void buttonManagementMember_Click(object sender, System.EventArgs e)
			{
				// Cleared first so a value left from an earlier pick in another screen is not read
				// back into the member box.
				FormMain.ChoosedMemberID = "";

				FormMemberBaseInfo operatingform = new FormMemberBaseInfo("选择");

				operatingform.MinimizeBox = false;
				operatingform.WindowState = FormWindowState.Normal;
				operatingform.StartPosition = FormStartPosition.CenterScreen;

				operatingform.ShowDialog(this);
				
				// Whatever FormMain.ChoosedMemberID holds when the chooser closes goes into the
				// box. If nothing set it, the earlier clear leaves the box empty.
				textBoxMemberID.Text = FormMain.ChoosedMemberID;
			}

			/// <summary>
			/// Any change, typed or assigned in code, marks the name as unchecked, so the next
			/// Leave resolves it again.
			/// </summary>
			private void textBoxMerchandiseName_TextChanged(object sender, System.EventArgs e)
			{
				merchandiseNameState = "尚未检查";
			}

			/// <summary>
			/// When focus leaves the goods box, the text is resolved to a goods code with
			/// MerchandiseListDecode. On success, the text is replaced with the goods' display
			/// name. Any failure clears operatingMerchandiseID, marks the state "无效" and returns
			/// focus to the box.
			/// </summary>
			private void textBoxMerchandiseName_Leave(object sender, System.EventArgs e)
			{
				// 检查商品的编码或在线编码是否有效（表格、条码、商品分类、搜索码）
				String ErrorMessage = "";
				String MerchandiseName = textBoxMerchandiseName.Text.Trim();
				// A name already resolved (state "有效") is not decoded again, so leaving the box
				// repeatedly costs no lookups.
				if((MerchandiseName != "") && (merchandiseNameState != "有效"))
				{
					if(ClassData.CheckStringLength(MerchandiseName, 200, "商品", ref ErrorMessage))
					{
						if(FormMain.MerchandiseInfo.MerchandiseListLoad("是", ref ErrorMessage))
						{
							DataRow NewRow = FormMain.MerchandiseInfo.MerchandiseListDS.Tables[0].NewRow();
							// MerchandiseListDecode returns the matching goods row or null, and
							// only a non-null row counts as found.
							NewRow = FormMain.MerchandiseInfo.MerchandiseListDecode(MerchandiseName, false);
							if(NewRow != null)
							{
								operatingMerchandiseID = NewRow["商品内码"].ToString();
								textBoxMerchandiseName.Text = FormMain.MerchandiseInfo.GetMerchandiseShowName(operatingMerchandiseID);
								// This must come after the Text assignment above. Setting Text
								// raises TextChanged, which resets the state to "尚未检查". Swapping
								// the two lines would leave the name unchecked and force a second
								// lookup on the next Leave.
								merchandiseNameState = "有效";
							}
							else
							{
								MessageBox.Show(this, "无此商品，请核对后重新输入。", "商品名称或编码无效", MessageBoxButtons.OK, MessageBoxIcon.Information);
								operatingMerchandiseID = "";
								merchandiseNameState = "无效";

								textBoxMerchandiseName.SelectAll();
								textBoxMerchandiseName.Focus();
							}
						}
						else
						{
							ErrorMessage = ErrorMessage + "错误代码：0704091141。装载商品基本信息列表失败。" + "\n";
							MessageBox.Show(this, ErrorMessage, "装载商品基本信息列表失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
							operatingMerchandiseID = "";
							merchandiseNameState = "无效";

							textBoxMerchandiseName.SelectAll();
							textBoxMerchandiseName.Focus();
						}
					}
					else
					{
						// This branch is the length check failing, with the message
						// CheckStringLength wrote. It resets the state like the other failures.
						MessageBox.Show(this, ErrorMessage, "装载商品基本信息列表失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
						textBoxMerchandiseName.SelectAll();
						textBoxMerchandiseName.Focus();
						operatingMerchandiseID = "";
						merchandiseNameState = "无效";
					}
				}
			}

			private void textBoxMerchandiseName_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
			{
				// Handling Enter stops the multiline box from inserting a line break. Moving focus
				// away then runs the Leave check on the typed name.
				if(e.KeyChar == 13)
				{
					e.Handled = true;
					// Moving focus to the select button makes the Leave handler run on the typed
					// name right away.
					buttonSelectMerchandise.Focus();
				}
			}
		}
	}
}
