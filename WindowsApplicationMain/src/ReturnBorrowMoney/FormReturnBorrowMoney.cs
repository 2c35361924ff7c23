/*
 * Lists repayment slips for a date range in a read-only grid and lets the user add, modify, delete
 * and filter them, with a summary line and a money total under the grid. The shared
 * FormMain.ReturnBorrowMoney object loads the slips; this form copies its list into DS, binds the
 * grid to DS, and filters that list locally when a find runs. Before modify and delete, the slip
 * is looked up in the shared list, and its creditor and account are checked and possibly restored.
 * Whether the find panel is open is kept only in buttonOpenFind's caption.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;

namespace WindowsApplicationMain.ReturnBorrowMoney
{
	/// <summary>
	/// Other code reaches the form through its public members: SelectRow, DeleteReturnBorrowMoney,
	/// AddDS, UpdateDS and DeleteDS. FormInputReturnBorrowMoney receives this instance each time it
	/// is opened for a new or existing slip.
	/// </summary>
	public class FormReturnBorrowMoney : System.Windows.Forms.Form
	{
        /// <summary>
        /// Owns contextMenuStrip, which is created with this container, so Dispose releases the
        /// menu together with it.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Item at index 1 of contextMenuStrip. The grid's MouseDown handler shows or hides it by
        /// that index, and Load disables it when the staff member lacks modify permission.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem 修改ToolStripMenuItem;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.ComboBox comboBoxStaff;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.TextBox textBoxMoneyFrom;
        /// <summary>
        /// Attached to the grid, with items in the order 新增, 修改, 删除. The index-based visibility
        /// code in dataGridViewList_MouseDown depends on this order.
        /// </summary>
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem 新增ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 删除ToolStripMenuItem;
        private System.Windows.Forms.Label label8;
        /// <summary>
        /// A single floating tip shared by every button. Each MouseHover handler sets its text and
        /// position from MouseX and MouseY, and each MouseLeave handler hides it. It is a child of
        /// the form, not of panelFind, so its position is in form coordinates.
        /// </summary>
        private System.Windows.Forms.Label labelKeyTip;
        private System.Windows.Forms.DateTimePicker dateTimePickerTo;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button buttonDelete;
        private System.Windows.Forms.Button buttonNew;
        /// <summary>
        /// Read-only grid with single, full-row selection. It is bound to DS, and column 0 must
        /// hold the slip number because every key lookup in this form reads index 0.
        /// </summary>
        private System.Windows.Forms.DataGridView dataGridViewList;
        private System.Windows.Forms.Button buttonOpenFind;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Button buttonModify;
        private System.Windows.Forms.ComboBox comboBoxBargainer;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox textBoxMoneyTo;
        private System.Windows.Forms.ComboBox comboBoxAccount;
        private System.Windows.Forms.DateTimePicker dateTimePickerFrom;
        private System.Windows.Forms.Button buttonClose;
        private System.Windows.Forms.Button buttonRefreshReturnBorrowMoneyList;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button buttonHelp;
        /// <summary>
        /// Hidden at start and placed at the same spot as the grid. Opening it moves the grid right
        /// by the panel width, and closing it moves the grid back.
        /// </summary>
        private System.Windows.Forms.Panel panelFind;
        private System.Windows.Forms.Button buttonClear;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.Button buttonFind;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.DateTimePicker dateTimePickerFindTo;
        private System.Windows.Forms.DateTimePicker dateTimePickerFindFrom;
        private System.Windows.Forms.Label label20;
        /// <summary>
        /// Stays hidden until the first activation has loaded the list. ShowSummary writes the text
        /// describing the current range or find criteria.
        /// </summary>
        private System.Windows.Forms.Label labelWhereTip;
        /// <summary>
        /// Stays hidden until the first load. ShowSummary writes the sum of the grid's money column
        /// here.
        /// </summary>
        private System.Windows.Forms.Label labelTotalMoney;
        /// <summary>
        /// Each column binds by its DataPropertyName, so these names must match column names in
        /// DS's first table. ShowSummary also reads the money column by its name 归还金额.
        /// </summary>
        private System.Windows.Forms.DataGridViewTextBoxColumn 借入资金归还单编号;
        private System.Windows.Forms.DataGridViewTextBoxColumn 归还日期;
        private System.Windows.Forms.DataGridViewTextBoxColumn 债权人;
        private System.Windows.Forms.DataGridViewTextBoxColumn 归还金额;
        private System.Windows.Forms.DataGridViewTextBoxColumn 摘要;
        private System.Windows.Forms.DataGridViewTextBoxColumn 支出账户;
        private System.Windows.Forms.DataGridViewTextBoxColumn 经手人;

        /// <summary>
        /// Position in form client coordinates, used to place labelKeyTip.
        /// </summary>
        private int MouseX; //当前鼠标位置，用于显示快捷键提示
        /// <summary>
        /// MouseMove handlers write both coordinates and the matching MouseHover handler reads
        /// them, so the tip lands at the last position recorded while the pointer moved over that
        /// button.
        /// </summary>
        private int MouseY;

        /// <summary>
        /// WindowWidth and WindowHeight are seeded after InitializeComponent, so the first Resize,
        /// such as the maximize on first activation, measures its delta from the designer size of
        /// the form.
        /// </summary>
        public FormReturnBorrowMoney()
        {
            //
            // Windows 窗体设计器支持所必需的
            //
            InitializeComponent();

            WindowWidth = this.Width; //设置窗体的初始大小
            WindowHeight = this.Height;
        }


		#region WindowsForm

		/// <summary>
		/// True until the first Activated run. It is cleared before the list is loaded, so later
		/// activations skip both the maximize and the reload.
		/// </summary>
		private Boolean FirstActive = true;
        /// <summary>
        /// Releases the components container and the context menu it owns only on explicit
        /// disposal. The base call then disposes the form's child controls.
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormReturnBorrowMoney));
            this.修改ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.label12 = new System.Windows.Forms.Label();
            this.comboBoxStaff = new System.Windows.Forms.ComboBox();
            this.label9 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.textBoxMoneyFrom = new System.Windows.Forms.TextBox();
            this.contextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.新增ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.删除ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.label8 = new System.Windows.Forms.Label();
            this.labelKeyTip = new System.Windows.Forms.Label();
            this.dateTimePickerTo = new System.Windows.Forms.DateTimePicker();
            this.label1 = new System.Windows.Forms.Label();
            this.buttonDelete = new System.Windows.Forms.Button();
            this.buttonNew = new System.Windows.Forms.Button();
            this.dataGridViewList = new System.Windows.Forms.DataGridView();
            this.借入资金归还单编号 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.归还日期 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.债权人 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.归还金额 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.摘要 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.支出账户 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.经手人 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.buttonOpenFind = new System.Windows.Forms.Button();
            this.label6 = new System.Windows.Forms.Label();
            this.buttonModify = new System.Windows.Forms.Button();
            this.comboBoxBargainer = new System.Windows.Forms.ComboBox();
            this.label7 = new System.Windows.Forms.Label();
            this.textBoxMoneyTo = new System.Windows.Forms.TextBox();
            this.comboBoxAccount = new System.Windows.Forms.ComboBox();
            this.dateTimePickerFrom = new System.Windows.Forms.DateTimePicker();
            this.buttonClose = new System.Windows.Forms.Button();
            this.buttonRefreshReturnBorrowMoneyList = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.buttonHelp = new System.Windows.Forms.Button();
            this.panelFind = new System.Windows.Forms.Panel();
            this.buttonClear = new System.Windows.Forms.Button();
            this.label22 = new System.Windows.Forms.Label();
            this.buttonFind = new System.Windows.Forms.Button();
            this.label21 = new System.Windows.Forms.Label();
            this.dateTimePickerFindTo = new System.Windows.Forms.DateTimePicker();
            this.dateTimePickerFindFrom = new System.Windows.Forms.DateTimePicker();
            this.label20 = new System.Windows.Forms.Label();
            this.labelWhereTip = new System.Windows.Forms.Label();
            this.labelTotalMoney = new System.Windows.Forms.Label();
            this.contextMenuStrip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewList)).BeginInit();
            this.panelFind.SuspendLayout();
            this.SuspendLayout();
            // 
            // 修改ToolStripMenuItem
            // 
            this.修改ToolStripMenuItem.Name = "修改ToolStripMenuItem";
            this.修改ToolStripMenuItem.Size = new System.Drawing.Size(94, 22);
            this.修改ToolStripMenuItem.Text = "修改";
            this.修改ToolStripMenuItem.Click += new System.EventHandler(this.修改ToolStripMenuItem_Click);
            // 
            // label12
            // 
            this.label12.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.label12.Dock = System.Windows.Forms.DockStyle.Top;
            this.label12.Location = new System.Drawing.Point(0, 0);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(163, 23);
            this.label12.TabIndex = 54;
            this.label12.Text = "查找条件";
            this.label12.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // comboBoxStaff
            // 
            this.comboBoxStaff.FormattingEnabled = true;
            this.comboBoxStaff.Location = new System.Drawing.Point(31, 194);
            this.comboBoxStaff.Name = "comboBoxStaff";
            this.comboBoxStaff.Size = new System.Drawing.Size(122, 20);
            this.comboBoxStaff.TabIndex = 29;
            // 
            // label9
            // 
            this.label9.Location = new System.Drawing.Point(5, 217);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(88, 12);
            this.label9.TabIndex = 48;
            this.label9.Text = "还款金额范围";
            // 
            // label11
            // 
            this.label11.Location = new System.Drawing.Point(5, 230);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(23, 23);
            this.label11.TabIndex = 50;
            this.label11.Text = "从";
            this.label11.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label10
            // 
            this.label10.Location = new System.Drawing.Point(5, 252);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(23, 23);
            this.label10.TabIndex = 51;
            this.label10.Text = "到";
            this.label10.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // textBoxMoneyFrom
            // 
            this.textBoxMoneyFrom.Location = new System.Drawing.Point(31, 231);
            this.textBoxMoneyFrom.Name = "textBoxMoneyFrom";
            this.textBoxMoneyFrom.Size = new System.Drawing.Size(122, 21);
            this.textBoxMoneyFrom.TabIndex = 31;
            this.textBoxMoneyFrom.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.textBoxMoneyFrom.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxMoneyFrom_KeyDown);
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
            // 删除ToolStripMenuItem
            // 
            this.删除ToolStripMenuItem.Name = "删除ToolStripMenuItem";
            this.删除ToolStripMenuItem.Size = new System.Drawing.Size(94, 22);
            this.删除ToolStripMenuItem.Text = "删除";
            this.删除ToolStripMenuItem.Click += new System.EventHandler(this.删除ToolStripMenuItem_Click);
            // 
            // label8
            // 
            this.label8.Location = new System.Drawing.Point(5, 179);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(88, 12);
            this.label8.TabIndex = 46;
            this.label8.Text = "经手人";
            // 
            // labelKeyTip
            // 
            this.labelKeyTip.BackColor = System.Drawing.SystemColors.Info;
            this.labelKeyTip.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelKeyTip.Location = new System.Drawing.Point(519, 17);
            this.labelKeyTip.Name = "labelKeyTip";
            this.labelKeyTip.Size = new System.Drawing.Size(68, 16);
            this.labelKeyTip.TabIndex = 157;
            this.labelKeyTip.Text = "Ctrl+Z";
            this.labelKeyTip.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelKeyTip.Visible = false;
            // 
            // dateTimePickerTo
            // 
            this.dateTimePickerTo.Location = new System.Drawing.Point(179, 40);
            this.dateTimePickerTo.Name = "dateTimePickerTo";
            this.dateTimePickerTo.Size = new System.Drawing.Size(110, 21);
            this.dateTimePickerTo.TabIndex = 15;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(5, 39);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(23, 23);
            this.label1.TabIndex = 155;
            this.label1.Text = "从";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // buttonDelete
            // 
            this.buttonDelete.Location = new System.Drawing.Point(184, 10);
            this.buttonDelete.Name = "buttonDelete";
            this.buttonDelete.Size = new System.Drawing.Size(88, 23);
            this.buttonDelete.TabIndex = 5;
            this.buttonDelete.Text = "删除&D";
            this.buttonDelete.MouseLeave += new System.EventHandler(this.buttonDelete_MouseLeave);
            this.buttonDelete.Click += new System.EventHandler(this.buttonDelete_Click);
            this.buttonDelete.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonDelete_MouseMove);
            this.buttonDelete.MouseHover += new System.EventHandler(this.buttonDelete_MouseHover);
            // 
            // buttonNew
            // 
            this.buttonNew.Location = new System.Drawing.Point(8, 10);
            this.buttonNew.Name = "buttonNew";
            this.buttonNew.Size = new System.Drawing.Size(88, 23);
            this.buttonNew.TabIndex = 1;
            this.buttonNew.Text = "新增&N";
            this.buttonNew.MouseLeave += new System.EventHandler(this.buttonNew_MouseLeave);
            this.buttonNew.Click += new System.EventHandler(this.buttonNew_Click);
            this.buttonNew.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonNew_MouseMove);
            this.buttonNew.MouseHover += new System.EventHandler(this.buttonNew_MouseHover);
            // 
            // dataGridViewList
            // 
            this.dataGridViewList.AllowUserToAddRows = false;
            this.dataGridViewList.AllowUserToDeleteRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            dataGridViewCellStyle1.FormatProvider = new System.Globalization.CultureInfo("zh-CN");
            this.dataGridViewList.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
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
            this.借入资金归还单编号,
            this.归还日期,
            this.债权人,
            this.归还金额,
            this.摘要,
            this.支出账户,
            this.经手人});
            this.dataGridViewList.ContextMenuStrip = this.contextMenuStrip;
            this.dataGridViewList.Location = new System.Drawing.Point(6, 67);
            this.dataGridViewList.MultiSelect = false;
            this.dataGridViewList.Name = "dataGridViewList";
            this.dataGridViewList.ReadOnly = true;
            this.dataGridViewList.RowTemplate.Height = 23;
            this.dataGridViewList.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.dataGridViewList.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewList.Size = new System.Drawing.Size(768, 413);
            this.dataGridViewList.TabIndex = 41;
            this.dataGridViewList.Text = "dataGridView1";
            this.dataGridViewList.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dataGridViewList_MouseDown);
            this.dataGridViewList.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dataGridViewList_KeyDown);
            this.dataGridViewList.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewList_CellDoubleClick);
            this.dataGridViewList.Sorted += new System.EventHandler(this.dataGridViewList_Sorted);
            this.dataGridViewList.ColumnWidthChanged += new System.Windows.Forms.DataGridViewColumnEventHandler(this.dataGridViewList_ColumnWidthChanged);
            // 
            // 借入资金归还单编号
            // 
            this.借入资金归还单编号.DataPropertyName = "借入资金归还单编号";
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.FormatProvider = new System.Globalization.CultureInfo("zh-CN");
            this.借入资金归还单编号.DefaultCellStyle = dataGridViewCellStyle3;
            this.借入资金归还单编号.HeaderText = "还出资金单编号";
            this.借入资金归还单编号.Name = "借入资金归还单编号";
            this.借入资金归还单编号.ReadOnly = true;
            // 
            // 归还日期
            // 
            this.归还日期.DataPropertyName = "归还日期";
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle4.Format = "D";
            dataGridViewCellStyle4.FormatProvider = new System.Globalization.CultureInfo("zh-CN");
            dataGridViewCellStyle4.NullValue = null;
            this.归还日期.DefaultCellStyle = dataGridViewCellStyle4;
            this.归还日期.HeaderText = "还出资金日期";
            this.归还日期.Name = "归还日期";
            this.归还日期.ReadOnly = true;
            // 
            // 债权人
            // 
            this.债权人.DataPropertyName = "债权人";
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle5.FormatProvider = new System.Globalization.CultureInfo("zh-CN");
            this.债权人.DefaultCellStyle = dataGridViewCellStyle5;
            this.债权人.HeaderText = "资金往来单位";
            this.债权人.Name = "债权人";
            this.债权人.ReadOnly = true;
            // 
            // 归还金额
            // 
            this.归还金额.DataPropertyName = "归还金额";
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle6.Format = "C2";
            dataGridViewCellStyle6.FormatProvider = new System.Globalization.CultureInfo("zh-CN");
            dataGridViewCellStyle6.NullValue = null;
            this.归还金额.DefaultCellStyle = dataGridViewCellStyle6;
            this.归还金额.HeaderText = "还出资金金额";
            this.归还金额.Name = "归还金额";
            this.归还金额.ReadOnly = true;
            // 
            // 摘要
            // 
            this.摘要.DataPropertyName = "摘要";
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle7.FormatProvider = new System.Globalization.CultureInfo("zh-CN");
            dataGridViewCellStyle7.NullValue = null;
            this.摘要.DefaultCellStyle = dataGridViewCellStyle7;
            this.摘要.HeaderText = "摘要";
            this.摘要.Name = "摘要";
            this.摘要.ReadOnly = true;
            // 
            // 支出账户
            // 
            this.支出账户.DataPropertyName = "支出账户";
            dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle8.FormatProvider = new System.Globalization.CultureInfo("zh-CN");
            this.支出账户.DefaultCellStyle = dataGridViewCellStyle8;
            this.支出账户.HeaderText = "资金支出账户";
            this.支出账户.Name = "支出账户";
            this.支出账户.ReadOnly = true;
            // 
            // 经手人
            // 
            this.经手人.DataPropertyName = "经手人";
            dataGridViewCellStyle9.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle9.FormatProvider = new System.Globalization.CultureInfo("zh-CN");
            this.经手人.DefaultCellStyle = dataGridViewCellStyle9;
            this.经手人.HeaderText = "经手人";
            this.经手人.Name = "经手人";
            this.经手人.ReadOnly = true;
            // 
            // buttonOpenFind
            // 
            this.buttonOpenFind.Location = new System.Drawing.Point(272, 10);
            this.buttonOpenFind.Name = "buttonOpenFind";
            this.buttonOpenFind.Size = new System.Drawing.Size(88, 23);
            this.buttonOpenFind.TabIndex = 7;
            this.buttonOpenFind.Text = "打开查找&F";
            this.buttonOpenFind.MouseLeave += new System.EventHandler(this.buttonOpenFind_MouseLeave);
            this.buttonOpenFind.Click += new System.EventHandler(this.buttonOpenFind_Click);
            this.buttonOpenFind.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonOpenFind_MouseMove);
            this.buttonOpenFind.MouseHover += new System.EventHandler(this.buttonOpenFind_MouseHover);
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(5, 101);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(100, 12);
            this.label6.TabIndex = 42;
            this.label6.Text = "资金往来单位";
            // 
            // buttonModify
            // 
            this.buttonModify.Location = new System.Drawing.Point(96, 10);
            this.buttonModify.Name = "buttonModify";
            this.buttonModify.Size = new System.Drawing.Size(88, 23);
            this.buttonModify.TabIndex = 3;
            this.buttonModify.Text = "修改&M";
            this.buttonModify.MouseLeave += new System.EventHandler(this.buttonModify_MouseLeave);
            this.buttonModify.Click += new System.EventHandler(this.buttonModify_Click);
            this.buttonModify.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonModify_MouseMove);
            this.buttonModify.MouseHover += new System.EventHandler(this.buttonModify_MouseHover);
            // 
            // comboBoxBargainer
            // 
            this.comboBoxBargainer.FormattingEnabled = true;
            this.comboBoxBargainer.Location = new System.Drawing.Point(31, 117);
            this.comboBoxBargainer.Name = "comboBoxBargainer";
            this.comboBoxBargainer.Size = new System.Drawing.Size(122, 20);
            this.comboBoxBargainer.TabIndex = 25;
            this.comboBoxBargainer.Leave += new System.EventHandler(this.comboBoxBargainer_Leave);
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(5, 140);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(88, 12);
            this.label7.TabIndex = 44;
            this.label7.Text = "支出账户";
            // 
            // textBoxMoneyTo
            // 
            this.textBoxMoneyTo.Location = new System.Drawing.Point(31, 253);
            this.textBoxMoneyTo.Name = "textBoxMoneyTo";
            this.textBoxMoneyTo.Size = new System.Drawing.Size(122, 21);
            this.textBoxMoneyTo.TabIndex = 33;
            this.textBoxMoneyTo.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.textBoxMoneyTo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxMoneyTo_KeyDown);
            // 
            // comboBoxAccount
            // 
            this.comboBoxAccount.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxAccount.FormattingEnabled = true;
            this.comboBoxAccount.Location = new System.Drawing.Point(31, 155);
            this.comboBoxAccount.Name = "comboBoxAccount";
            this.comboBoxAccount.Size = new System.Drawing.Size(122, 20);
            this.comboBoxAccount.TabIndex = 27;
            // 
            // dateTimePickerFrom
            // 
            this.dateTimePickerFrom.Location = new System.Drawing.Point(34, 40);
            this.dateTimePickerFrom.Name = "dateTimePickerFrom";
            this.dateTimePickerFrom.Size = new System.Drawing.Size(110, 21);
            this.dateTimePickerFrom.TabIndex = 13;
            // 
            // buttonClose
            // 
            this.buttonClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonClose.Location = new System.Drawing.Point(688, 10);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(88, 23);
            this.buttonClose.TabIndex = 11;
            this.buttonClose.Text = "关闭&Q";
            this.buttonClose.MouseLeave += new System.EventHandler(this.buttonClose_MouseLeave);
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            this.buttonClose.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonClose_MouseMove);
            this.buttonClose.MouseHover += new System.EventHandler(this.buttonClose_MouseHover);
            // 
            // buttonRefreshReturnBorrowMoneyList
            // 
            this.buttonRefreshReturnBorrowMoneyList.Location = new System.Drawing.Point(300, 39);
            this.buttonRefreshReturnBorrowMoneyList.Name = "buttonRefreshReturnBorrowMoneyList";
            this.buttonRefreshReturnBorrowMoneyList.Size = new System.Drawing.Size(220, 23);
            this.buttonRefreshReturnBorrowMoneyList.TabIndex = 17;
            this.buttonRefreshReturnBorrowMoneyList.Text = "按照此日期范围刷新还出资金单列表&R";
            this.buttonRefreshReturnBorrowMoneyList.MouseLeave += new System.EventHandler(this.buttonRefreshReturnBorrowMoneyList_MouseLeave);
            this.buttonRefreshReturnBorrowMoneyList.Click += new System.EventHandler(this.buttonRefreshReturnBorrowMoneyList_Click);
            this.buttonRefreshReturnBorrowMoneyList.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonRefreshReturnBorrowMoneyList_MouseMove);
            this.buttonRefreshReturnBorrowMoneyList.MouseHover += new System.EventHandler(this.buttonRefreshReturnBorrowMoneyList_MouseHover);
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(150, 39);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(23, 23);
            this.label2.TabIndex = 156;
            this.label2.Text = "到";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // buttonHelp
            // 
            this.buttonHelp.BackColor = System.Drawing.SystemColors.Control;
            this.buttonHelp.Location = new System.Drawing.Point(594, 10);
            this.buttonHelp.Name = "buttonHelp";
            this.buttonHelp.Size = new System.Drawing.Size(88, 23);
            this.buttonHelp.TabIndex = 9;
            this.buttonHelp.Text = "帮助&H";
            this.buttonHelp.UseVisualStyleBackColor = false;
            this.buttonHelp.MouseLeave += new System.EventHandler(this.buttonHelp_MouseLeave);
            this.buttonHelp.Click += new System.EventHandler(this.buttonHelp_Click);
            this.buttonHelp.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonHelp_MouseMove);
            this.buttonHelp.MouseHover += new System.EventHandler(this.buttonHelp_MouseHover);
            // 
            // panelFind
            // 
            this.panelFind.BackColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.panelFind.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelFind.Controls.Add(this.buttonClear);
            this.panelFind.Controls.Add(this.label22);
            this.panelFind.Controls.Add(this.buttonFind);
            this.panelFind.Controls.Add(this.label21);
            this.panelFind.Controls.Add(this.dateTimePickerFindTo);
            this.panelFind.Controls.Add(this.dateTimePickerFindFrom);
            this.panelFind.Controls.Add(this.label20);
            this.panelFind.Controls.Add(this.label12);
            this.panelFind.Controls.Add(this.label6);
            this.panelFind.Controls.Add(this.comboBoxBargainer);
            this.panelFind.Controls.Add(this.label7);
            this.panelFind.Controls.Add(this.textBoxMoneyTo);
            this.panelFind.Controls.Add(this.comboBoxAccount);
            this.panelFind.Controls.Add(this.label8);
            this.panelFind.Controls.Add(this.label10);
            this.panelFind.Controls.Add(this.comboBoxStaff);
            this.panelFind.Controls.Add(this.label9);
            this.panelFind.Controls.Add(this.label11);
            this.panelFind.Controls.Add(this.textBoxMoneyFrom);
            this.panelFind.Location = new System.Drawing.Point(6, 67);
            this.panelFind.Name = "panelFind";
            this.panelFind.Size = new System.Drawing.Size(165, 413);
            this.panelFind.TabIndex = 19;
            this.panelFind.Visible = false;
            // 
            // buttonClear
            // 
            this.buttonClear.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonClear.Location = new System.Drawing.Point(8, 289);
            this.buttonClear.Name = "buttonClear";
            this.buttonClear.Size = new System.Drawing.Size(68, 23);
            this.buttonClear.TabIndex = 37;
            this.buttonClear.Text = "清除条件&C";
            this.buttonClear.MouseLeave += new System.EventHandler(this.buttonClear_MouseLeave);
            this.buttonClear.Click += new System.EventHandler(this.buttonClear_Click);
            this.buttonClear.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonClear_MouseMove);
            this.buttonClear.MouseHover += new System.EventHandler(this.buttonClear_MouseHover);
            // 
            // label22
            // 
            this.label22.Location = new System.Drawing.Point(5, 75);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(23, 23);
            this.label22.TabIndex = 157;
            this.label22.Text = "到";
            this.label22.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // buttonFind
            // 
            this.buttonFind.Location = new System.Drawing.Point(87, 289);
            this.buttonFind.Name = "buttonFind";
            this.buttonFind.Size = new System.Drawing.Size(68, 23);
            this.buttonFind.TabIndex = 39;
            this.buttonFind.Text = "查找&Enter";
            this.buttonFind.MouseLeave += new System.EventHandler(this.buttonFind_MouseLeave);
            this.buttonFind.Click += new System.EventHandler(this.buttonFind_Click);
            this.buttonFind.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonFind_MouseMove);
            this.buttonFind.MouseHover += new System.EventHandler(this.buttonFind_MouseHover);
            // 
            // label21
            // 
            this.label21.Location = new System.Drawing.Point(5, 48);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(23, 23);
            this.label21.TabIndex = 156;
            this.label21.Text = "从";
            this.label21.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // dateTimePickerFindTo
            // 
            this.dateTimePickerFindTo.Location = new System.Drawing.Point(31, 76);
            this.dateTimePickerFindTo.Name = "dateTimePickerFindTo";
            this.dateTimePickerFindTo.Size = new System.Drawing.Size(122, 21);
            this.dateTimePickerFindTo.TabIndex = 23;
            // 
            // dateTimePickerFindFrom
            // 
            this.dateTimePickerFindFrom.Location = new System.Drawing.Point(31, 49);
            this.dateTimePickerFindFrom.Name = "dateTimePickerFindFrom";
            this.dateTimePickerFindFrom.Size = new System.Drawing.Size(122, 21);
            this.dateTimePickerFindFrom.TabIndex = 21;
            // 
            // label20
            // 
            this.label20.Location = new System.Drawing.Point(5, 30);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(130, 16);
            this.label20.TabIndex = 158;
            this.label20.Text = "还款日期";
            this.label20.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelWhereTip
            // 
            this.labelWhereTip.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.labelWhereTip.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.labelWhereTip.Location = new System.Drawing.Point(3, 489);
            this.labelWhereTip.Name = "labelWhereTip";
            this.labelWhereTip.Size = new System.Drawing.Size(624, 15);
            this.labelWhereTip.TabIndex = 161;
            this.labelWhereTip.Text = "汇总范围：";
            this.labelWhereTip.Visible = false;
            // 
            // labelTotalMoney
            // 
            this.labelTotalMoney.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.labelTotalMoney.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.labelTotalMoney.Location = new System.Drawing.Point(629, 489);
            this.labelTotalMoney.Name = "labelTotalMoney";
            this.labelTotalMoney.Size = new System.Drawing.Size(148, 15);
            this.labelTotalMoney.TabIndex = 160;
            this.labelTotalMoney.Text = "合计：";
            this.labelTotalMoney.Visible = false;
            // 
            // FormReturnBorrowMoney
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonClose;
            this.ClientSize = new System.Drawing.Size(780, 506);
            this.Controls.Add(this.labelKeyTip);
            this.Controls.Add(this.labelWhereTip);
            this.Controls.Add(this.labelTotalMoney);
            this.Controls.Add(this.dateTimePickerTo);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.buttonDelete);
            this.Controls.Add(this.buttonNew);
            this.Controls.Add(this.buttonOpenFind);
            this.Controls.Add(this.buttonModify);
            this.Controls.Add(this.dateTimePickerFrom);
            this.Controls.Add(this.buttonClose);
            this.Controls.Add(this.buttonRefreshReturnBorrowMoneyList);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.buttonHelp);
            this.Controls.Add(this.panelFind);
            this.Controls.Add(this.dataGridViewList);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FormReturnBorrowMoney";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "还出资金";
            this.Resize += new System.EventHandler(this.FormReturnBorrowMoney_Resize);
            this.Activated += new System.EventHandler(this.FormReturnBorrowMoney_Activated);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormReturnBorrowMoney_KeyDown);
            this.Load += new System.EventHandler(this.FormReturnBorrowMoney_Load);
            this.contextMenuStrip.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewList)).EndInit();
            this.panelFind.ResumeLayout(false);
            this.panelFind.PerformLayout();
            this.ResumeLayout(false);

		}

		#endregion

		private void FormReturnBorrowMoney_Load(object sender, System.EventArgs e)
		{

			ClassLibraryCommon.ClassInterface.SetImeToHangul(this.Controls);

            // Lets FormReturnBorrowMoney_KeyDown see keys before the focused control does, which
            // the Enter-to-Tab and Alt+Enter handling depends on.
            KeyPreview = true;

            // Repaints the form before the date computation and permission checks run on the UI
            // thread.
            this.Refresh();

            //设置查找范围的初始日期值
            #region 计算本月1号
            int y;
            // y and n hold the current year and month. n is advanced below to reach the first day
            // of the following month.
            int n;
            string s;
            DateTime d;
            y = DateTime.Now.Year;
            n = DateTime.Now.Month;

            // The year is padded to four digits and the month to two, so month 3 becomes "03" and
            // the text reads year/03/01. DateTime.Parse then reads that text.
            s = y.ToString("0000") + "/" + n.ToString("00") + "/01";
            d = DateTime.Parse(s); //本月1号
            #endregion

            #region 计算本月最后一天 （规避 d.AddMonths(1) 函数）
            // Last day of the month is computed as the first of the next month minus one day.
            // December rolls n to 1 and y to the next year, so for year Y it gives Y+1/01/01 and
            // then Y/12/31.
            n++;
            if (n > 12) { n = 1; y++; }

            // Same text format as above, now for the first day of the month after the current one.
            s = y.ToString("0000") + "/" + n.ToString("00") + "/01";
            DateTime dx = DateTime.Parse(s);

            // The invariant culture's calendar is the Gregorian calendar, so AddDays with -1 steps
            // back exactly one day from the first of the next month. The result is the last day of
            // the current month, whether that month has 28, 29, 30 or 31 days.
            System.Globalization.Calendar cal = System.Globalization.CultureInfo.InvariantCulture.Calendar;
            DateTime dy = cal.AddDays(dx, -1); //本月最后一天
            #endregion
            // Only the pickers are set here. The list itself is loaded on first activation, which
            // reads these values through RefreshReturnBorrowMoneyList.
            dateTimePickerFrom.Value = d;
            dateTimePickerTo.Value = dy;

            //如果当前操作员没有修改权限，则禁用修改和删除按钮以及右键菜单
            if (!FormMain.currentStaffModifyPermission)
            {
                buttonModify.Enabled = false;
                buttonDelete.Enabled = false;

                // The menu items are disabled too. Double-click, Delete and Enter in the grid
                // check buttonModify and buttonDelete Enabled, so every path honours the
                // permission.
                删除ToolStripMenuItem.Enabled = false;
                修改ToolStripMenuItem.Enabled = false;
            }
		}

		private void FormReturnBorrowMoney_Activated(object sender, System.EventArgs e) 
		{
			// The list is loaded only on the first activation. Later activations keep the current
			// list and filters.
			if (FirstActive)
			{
                //最大化此窗体
                this.WindowState = FormWindowState.Maximized;

				// Repaints the maximized layout before the load, which runs on the UI thread.
				this.Refresh();

				FirstActive = false; //防止下一次激活窗体时再次重新载入列表
	
				//显示等待框
				EnableButtons(false);
				// The wait message is shown only around the load. EnableButtons(false) comes
				// first, which also disables modify, so double-click and Enter in the grid are
				// ignored until EnableButtons(true).
				ClassLibraryCommon.ClassWaitMessage ClassWaitMessage;
				ClassWaitMessage = new ClassLibraryCommon.ClassWaitMessage("正在装载数据，请稍候......");
				ClassWaitMessage.Show();

				// On failure this shows its own message box, and the grid keeps its empty DS. The
				// wait message is still hidden and the buttons re-enabled afterwards.
				RefreshReturnBorrowMoneyList();

				ClassWaitMessage.Hide();
				//隐藏等待框
				EnableButtons(true);
                // The summary labels become visible only after the first load. When that load
                // succeeded, ShowSummary has already filled in their text.
                labelWhereTip.Visible = true;
                labelTotalMoney.Visible = true;

                // Focus goes to the grid, so Insert, Delete and Enter reach
                // dataGridViewList_KeyDown straight away.
                dataGridViewList.Focus();
			}
		}

        /// <summary>
        /// Reloads the shared list for the main date range and rebinds the grid to a fresh copy of
        /// it. First activation and the refresh button both call it with the wait message shown and
        /// the buttons disabled.
        /// </summary>
        private void RefreshReturnBorrowMoneyList()
        {
            System.Globalization.Calendar cal = System.Globalization.CultureInfo.InvariantCulture.Calendar;
            DateTime From = dateTimePickerFrom.Value.Date;
            // The end is midnight at the start of the day after the chosen end date. A slip timed
            // at any hour on the end date therefore still falls before To. For example, an end
            // date of the 31st gives To = the 1st of the next month, 00:00.
            DateTime To = cal.AddDays(dateTimePickerTo.Value.Date, 1);

            string ErrorInfo = "";
            FormMain.ReturnBorrowMoney.Loaded = false; //强制刷新还出资金列表数据

            // Load receives the inclusive start and the exclusive end computed above. When it
            // returns false, ErrorInfo holds its text.
            if (FormMain.ReturnBorrowMoney.Load(From, To, ref ErrorInfo))
            {
                // Empties the old DataSet's tables before the field is pointed at the new copy.
                // The grid is rebound to the new object just below.
                DS.Clear();
                // DataSet.Copy makes DS independent of the shared list in
                // FormMain.ReturnBorrowMoney. From here on, AddDS, UpdateDS and DeleteDS must keep
                // the grid in step with every insert, update and delete.
                DS = FormMain.ReturnBorrowMoney.ReturnBorrowMoneyListDS.Copy();

                dataGridViewList.AutoGenerateColumns = false;
                dataGridViewList.DataSource = DS;
                // AutoGenerateColumns is false, so only the designer columns are shown, each bound
                // through its DataPropertyName. Extra table columns such as 用户编号 stay hidden.
                dataGridViewList.DataMember = DS.Tables[0].TableName;
                // Writes the main date range into the summary line and totals the rows that are
                // now bound.
                ShowSummary();
            }
            else
            {
                // The fixed error text is appended after whatever Load wrote into ErrorInfo. DS
                // and the grid keep their previous rows.
                ErrorInfo = ErrorInfo + "错误代码：0503121745。装载还款单失败。\n";
                MessageBox.Show(this, ErrorInfo, "装载还款单列表失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Disabling always turns off modify and delete. Enabling turns them on only with modify
        /// permission. Call with true only while the find panel is closed, because it re-enables
        /// the date pickers and refresh button that opening the panel disables.
        /// </summary>
        private void EnableButtons(Boolean State)
        {
            // New follows State in both directions without a permission check, matching the
            // unchecked Insert key in the grid.
            buttonNew.Enabled = State;

            if(!State) //如果要禁用按钮
            {
                buttonModify.Enabled = State;
                buttonDelete.Enabled = State;

            }
            else //如果要启用按钮
            {
                // Without modify permission, modify and delete stay disabled after enabling, which
                // keeps Load's restriction in place.
                if (FormMain.currentStaffModifyPermission)
                {
                    buttonModify.Enabled = State;
                    buttonDelete.Enabled = State;
                }
            }
            // Disabling these buttons, Close included, keeps the user from starting another action
            // while a load is running.
            buttonOpenFind.Enabled = State;
            buttonRefreshReturnBorrowMoneyList.Enabled = State;
            buttonHelp.Enabled = State;
            buttonClose.Enabled = State;

            // Re-enabled here even though buttonOpenFind_Click turns them off while the find panel
            // is open. That is the reason for the rule about calling this with true.
            dateTimePickerFrom.Enabled = State;
            dateTimePickerTo.Enabled = State;

        }//按钮禁用或启用状态

		#endregion

		#region 成员变量

        /// <summary>
        /// The grid's data source. RefreshReturnBorrowMoneyList replaces it with a copy of the
        /// shared list, and FillDSByFilter clears and refills it in place. AddDS, UpdateDS,
        /// DeleteDS and FillDSByFilter all need Tables[0], which exists only after the first
        /// successful refresh.
        /// </summary>
        private DataSet DS = new DataSet();
        /// <summary>
        /// Written by a left-click on a column header and read by SetListFoucs once the grid raises
        /// Sorted.
        /// </summary>
        private string CurrentKeyValue = ""; //列表标头排序之前列表焦点行的关键字指

        private DataSet DSAll = new DataSet();
        private DateTime DataDateFrom = System.DateTime.Now;
        private DateTime DataDateTo = System.DateTime.Now;
		#endregion

		#region 按钮事件

		private void buttonNew_Click(object sender, System.EventArgs e)
		{
			// An empty key and row -1 open the input form for a new slip. Modify passes the slip
			// key and its row in the shared list.
			FormInputReturnBorrowMoney FormInputReturnBorrowMoney = new FormInputReturnBorrowMoney(
                this, "", -1);
            // ShowDialog blocks until the input form closes, and the grid then gets focus back
            // whatever the input form did.
            FormInputReturnBorrowMoney.ShowDialog(this);
            dataGridViewList.Focus();
		}

        /// <summary>
        /// Reads the key of the current row, finds the matching row and names in the shared list,
        /// runs the creditor check and then the account check, and opens the input form in modify
        /// mode only when both pass. The grid's double-click, the grid's Enter key and the 修改 menu
        /// item all come here.
        /// </summary>
        private void buttonModify_Click(object sender, System.EventArgs e)
        {
            string ErrorMessage = "";
            if (dataGridViewList.CurrentRow != null)
            {
                // Column 0 is the slip number. SelectRow, SetListFoucs, the mouse-down handler and
                // both modify and delete read index 0, so it must stay the first column.
                string Key = dataGridViewList[0,
                    dataGridViewList.CurrentCellAddress.Y].Value as string;
                Key = Key.Trim();
                int RowNumber = -1;
                string BargainerName = "";
                string AccountName = "";
                // RowNumber is an index into the shared list in FormMain, not a grid row. The two
                // differ after a header sort or a find filter.
                GetRowNumber(Key, ref RowNumber, ref BargainerName, ref AccountName);
                //检查相关信息是否已经被删除，并询问用户是否恢复
                Boolean Valid = true;
                // The account is checked only when the creditor check passes. Both checks may
                // restore data as a side effect before the input form opens or the slip is
                // deleted. A "No" to either leaves Valid false and nothing else happens.
                if (!BargainerExist(BargainerName, ref ErrorMessage))
                {
                    Valid = false;
                }
                else if (!AccountExist(AccountName, ref ErrorMessage))
                {
                    Valid = false;
                }
                if (Valid)
                {
                    FormInputReturnBorrowMoney FormInputReturnBorrowMoney = new FormInputReturnBorrowMoney(
                        this, Key, RowNumber);
                    FormInputReturnBorrowMoney.ShowDialog(this);
                }
            }
            else
            {
                MessageBox.Show(this, "请先选择需要修改的还款单。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            dataGridViewList.Focus();
        }

        /// <summary>
        /// Scans the grid rows in display order, not DS, so the right row is found after a header
        /// sort or a find filter.
        /// </summary>
        public void SelectRow(string ReturnBorrowMoneyID)
        {
            for (int i = 0; i < dataGridViewList.RowCount; i++)
            {
                // Match ignores case. If no row matches, the current cell is left where it is.
                if (ReturnBorrowMoneyID.ToUpper() == dataGridViewList[0, i].Value.ToString().ToUpper())
                {
                    dataGridViewList.CurrentCell = dataGridViewList[0, i];
                    break;
                }
            }
        }

        /// <summary>
        /// The user confirms first. Only after a Yes do the creditor and account checks run, so
        /// declining the delete never triggers a restore. Reached from the button, the Delete key
        /// and the 删除 menu item.
        /// </summary>
        private void buttonDelete_Click(object sender, System.EventArgs e)
        {
            if (dataGridViewList.CurrentRow != null)
            {
                string Key = dataGridViewList[0,
                    dataGridViewList.CurrentCellAddress.Y].Value as string;
                Key = Key.Trim();

                if (MessageBox.Show(this, "是否删除还款单编号为 “" + Key + "” 的还款单？\n删除还款单时，系统会自动退回和该还款单有关的所有账目。\n删除操作是不可恢复的，请确认是否删除。", "请确认删除",
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    string ErrorMessage = "";
                    int RowNumber = -1;
                    string BargainerName = "";
                    string AccountName = "";
                    // Only the two names are used here. They feed the existence checks, which may
                    // restore the creditor or account before the slip is deleted.
                    GetRowNumber(Key, ref RowNumber, ref BargainerName, ref AccountName);
                    //检查相关信息是否已经被删除，并询问用户是否恢复
                    Boolean Valid = true;
                    if (!BargainerExist(BargainerName, ref ErrorMessage))
                    {
                        Valid = false;
                    }
                    else if (!AccountExist(AccountName, ref ErrorMessage))
                    {
                        Valid = false;
                    }

                    if (Valid)
                    {
                        // Deletes through the shared object and then removes the row from DS. On
                        // failure, ErrorMessage holds the text from the shared object's Delete.
                        if (DeleteReturnBorrowMoney(Key, ref ErrorMessage))
                        {
                            dataGridViewList.Focus();
                            // After the removal, the current cell has moved to a neighbouring row,
                            // and selecting it again keeps a visible highlight. n is -1 when the
                            // list is now empty.
                            int n = dataGridViewList.CurrentCellAddress.Y;
                            if (n >= 0)
                            {
                                dataGridViewList.Rows[n].Selected = true;
                            }
                        }
                        else
                        {
                            MessageBox.Show(this, ErrorMessage, "删除还款单失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            dataGridViewList.Focus();
                        }
                    }
                }
            }
            else
            {
                MessageBox.Show(this, "请先选择需要删除的还款单。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            dataGridViewList.Focus();
        }

        /// <summary>
        /// buttonClose is the form's CancelButton, so pressing Esc also ends up here.
        /// </summary>
        private void buttonClose_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Public, so other forms can delete a slip and keep this grid in step. Returns true only
        /// when the shared object's Delete succeeds, and on failure ErrorMessage carries its text.
        /// </summary>
        public Boolean DeleteReturnBorrowMoney(string ReturnBorrowMoneyID, ref string ErrorMessage)
        {
            Boolean Done = false;
            // The view row is removed only after the database delete succeeds. On failure, DS is
            // left untouched.
            if (FormMain.ReturnBorrowMoney.Delete(ReturnBorrowMoneyID, ref ErrorMessage))
            {
                DeleteDS(ReturnBorrowMoneyID);
                Done = true;
            }
            return Done;
        }

        #region 更新视图
        //注意：当前窗体中，视图实际上是和显示用的 DataSet 指向的是相同的内存空间，对视图的修改会直接影响到 DataSet。
        //因此，在发生插入、更新、删除操作的时候需要刷新显示的 DateSet 中的数据，防止用户操作过程中出错（只删除
        //了 DataBase 中的数据，而没有删除 DataSet[视图] 中的数据）
        public void AddDS(string ReturnBorrowMoneyID)
        {
            //在 DataSet 中的适当位置根据 ReturnBorrowMoneyID 所标识的还款单信息插入一行信息

            //准备一行新的记录并插入到视图中正确的位置
            DataRow[] DataRow;
            // Single quotes are doubled so an ID containing ' stays inside the DataTable.Select
            // string literal.
            string Where = "借入资金归还单编号='" + ReturnBorrowMoneyID.Replace("'", "''") + "'";
            // The new slip must already be in the shared list before this is called. If it is not
            // found, nothing is inserted and the total is not updated.
            DataRow = FormMain.ReturnBorrowMoney.ReturnBorrowMoneyListDS.Tables[0].Select(Where);
            if (DataRow.Length > 0)
            {
                // NewRow takes the schema of DS's table. That schema was copied from the shared
                // list, so the same column names exist on both sides.
                DataRow DR = DS.Tables[0].NewRow();
                // 用户编号 is copied too, although no grid column shows it.
                DR["用户编号"] = DataRow[0]["用户编号"] ;
                DR["借入资金归还单编号"] = DataRow[0]["借入资金归还单编号"] ;
                DR["归还日期"] = DataRow[0]["归还日期"] ;
                DR["债权人"] = DataRow[0]["债权人"] ;
                DR["归还金额"] = DataRow[0]["归还金额"] ;
                DR["摘要"] = DataRow[0]["摘要"] ;
                DR["支出账户"] = DataRow[0]["支出账户"] ;
                DR["经手人"] = DataRow[0]["经手人"] ;

                int RowNumber = -1;
                // Inserts before the first row whose key compares greater, which keeps ascending
                // key order only if the rows were already in that order. For example, with keys A1
                // and A3, a new A2 goes in at index 1. An empty table, or all keys smaller,
                // appends instead.
                for (int n = 0; n < DS.Tables[0].Rows.Count; n++)
                {
                    string Key = DS.Tables[0].Rows[n]["借入资金归还单编号"].ToString();
                    if (Key.CompareTo(ReturnBorrowMoneyID) > 0)
                    {
                        RowNumber = n;
                        break;
                    }
                }
                //只有 DS 不空的时候才能用类似下面的方法插入到正确的位置。
                if (RowNumber >= 0)
                {
                    // InsertAt places the row at that index. The grid, bound to the same table,
                    // shows it there.
                    DS.Tables[0].Rows.InsertAt(DR, RowNumber);
                }
                else
                {
                    DS.Tables[0].Rows.Add(DR);
                }
                // Recomputes the total so that it includes the inserted slip's amount.
                ShowSummary();
            }
        }
        /// <summary>
        /// Overwrites the shown fields of the row that holds the old ID with the values passed in.
        /// If that row is not in DS, for example because a find filtered it out, nothing changes
        /// and the total is not recomputed.
        /// </summary>
        public void UpdateDS(
            string OldReturnBorrowMoneyID,
            string ReturnBorrowMoneyID,
            DateTime ReturnBorrowMoneyDate,
            string Bargainer,
            decimal Money,
            string Abstract,
            string Account,
            string Staff)
        {
            //查找视图中指定 ID 的行
            for (int n = 0; n < DS.Tables[0].Rows.Count; n++)
            {
                string DSID = DS.Tables[0].Rows[n]["借入资金归还单编号"].ToString().Trim();
                OldReturnBorrowMoneyID = OldReturnBorrowMoneyID.Trim();
                // Matching trims and ignores case. Only the first match is changed, and the row
                // keeps its position even when its ID changes.
                if (DSID.ToUpper() == OldReturnBorrowMoneyID.ToUpper())
                {
                    DS.Tables[0].Rows[n]["借入资金归还单编号"] = ReturnBorrowMoneyID;
                    DS.Tables[0].Rows[n]["归还日期"] = ReturnBorrowMoneyDate;
                    DS.Tables[0].Rows[n]["债权人"] = Bargainer;
                    DS.Tables[0].Rows[n]["归还金额"] = Money;
                    DS.Tables[0].Rows[n]["摘要"] = Abstract;
                    DS.Tables[0].Rows[n]["支出账户"] = Account;
                    DS.Tables[0].Rows[n]["经手人"] = Staff;
                    ShowSummary();
                    break;
                }
            }
        }
        /// <summary>
        /// Removes the row for a deleted slip from the view. DeleteReturnBorrowMoney calls it after
        /// the database delete succeeds.
        /// </summary>
        public void DeleteDS(string ReturnBorrowMoneyID)
        {
            //查找视图中指定 ID 的行
            for (int n = 0; n < DS.Tables[0].Rows.Count; n++)
            {
                string key = DS.Tables[0].Rows[n]["借入资金归还单编号"].ToString().Trim();
                ReturnBorrowMoneyID = ReturnBorrowMoneyID.Trim();
                // Same trimmed, case-insensitive match as UpdateDS. Only the first matching row is
                // removed, and an unknown ID changes nothing.
                if (key.ToUpper() == ReturnBorrowMoneyID.Trim().ToUpper())
                {
                    // RemoveAt takes the row out of the table completely instead of marking it
                    // Deleted, so the bound grid loses the row at once.
                    DS.Tables[0].Rows.RemoveAt(n);
                    ShowSummary();
                    break;
                }
            }
        }
        #endregion 更新视图

        #endregion

		#region 窗体、列表事件
		private void dataGridViewList_CellDoubleClick(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
		//双击一行则修改这一行资料
		{
			// A negative RowIndex is a header double-click. buttonModify.Enabled carries both the
			// permission and the disabled state during loading.
			if((e.RowIndex >= 0) && buttonModify.Enabled)
			{
				buttonModify_Click(sender,e);
			}
		}

		/// <summary>
		/// Runs before the focused control's own KeyDown because Load sets KeyPreview.
		/// </summary>
		private void FormReturnBorrowMoney_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{


			//防止回车键将光标转换到按钮上，导致发生不愿意出现的结果。
			if (e.KeyCode == Keys.Return)
			{
                // Alt+Enter runs the find while the find panel is open and marks the key handled.
                // Plain Enter is turned into Tab so it never presses the focused button.
                if (e.Alt)
                {
                    // The caption acts as the open flag: 关闭查找&F means the find panel is showing.
                    if (buttonOpenFind.Text == "关闭查找&F")
                    {
                        buttonFind_Click(sender, e);
                    }
                    //防止出现响铃
                    e.Handled = true;
                    return;
                }
                // e.Handled stays false for plain Enter, so the focused control's own KeyDown
                // still sees it. The money boxes' validation and the grid's Enter-to-modify both
                // depend on that.
                SendKeys.Send("{TAB}");
			}
		}

        /// <summary>
        /// Reloads the list from the main date range. The button is disabled while the find panel
        /// is open, so this path always reads the main pickers.
        /// </summary>
        private void buttonRefreshReturnBorrowMoneyList_Click(object sender, System.EventArgs e)
        {
            EnableButtons(false);
            ClassLibraryCommon.ClassWaitMessage ClassWaitMessage;
            ClassWaitMessage = new ClassLibraryCommon.ClassWaitMessage("正在装载数据，请稍候......");
            ClassWaitMessage.Show();

            RefreshReturnBorrowMoneyList();

            ClassWaitMessage.Hide();
            // Passing true re-applies the permission rule to modify and delete.
            EnableButtons(true);
        }

        private void 新增ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            buttonNew_Click(sender, e);
        }

        /// <summary>
        /// Load disables this item without modify permission, so this path cannot bypass the
        /// permission.
        /// </summary>
        private void 修改ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            buttonModify_Click(sender, e);
        }

        private void 删除ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            buttonDelete_Click(sender, e);
        }

        /// <summary>
        /// MouseHover fires after the pointer rests on the button. For buttonNew at Left 8 with the
        /// pointer at (10, 5), MouseMove stored (18, 5), so the tip appears at (38, 25).
        /// </summary>
        private void buttonNew_MouseHover(object sender, EventArgs e)
        {
            labelKeyTip.Left = MouseX + 20;
            labelKeyTip.Top = MouseY + 20;
            labelKeyTip.Text = "Alt+N";
            labelKeyTip.Show();
        }

        private void buttonNew_MouseLeave(object sender, EventArgs e)
        {
            labelKeyTip.Hide();
        }

        private void buttonNew_MouseMove(object sender, MouseEventArgs e)
        {
            // e.X is relative to the button, so its Left is added to get form coordinates. These
            // top-row buttons use e.Y without their Top.
            MouseX = e.X + buttonNew.Left;
            MouseY = e.Y;
        }

        private void buttonModify_MouseHover(object sender, EventArgs e)
        {
            labelKeyTip.Left = MouseX + 20;
            labelKeyTip.Top = MouseY + 20;
            labelKeyTip.Text = "Alt+M";
            labelKeyTip.Show();
        }

        private void buttonModify_MouseLeave(object sender, EventArgs e)
        {
            labelKeyTip.Hide();
        }

        private void buttonModify_MouseMove(object sender, MouseEventArgs e)
        {
            MouseX = e.X + buttonModify.Left;
            MouseY = e.Y;
        }

        private void buttonDelete_MouseHover(object sender, EventArgs e)
        {
            labelKeyTip.Left = MouseX + 20;
            labelKeyTip.Top = MouseY + 20;
            labelKeyTip.Text = "Alt+D";
            labelKeyTip.Show();
        }

        private void buttonDelete_MouseLeave(object sender, EventArgs e)
        {
            labelKeyTip.Hide();
        }

        private void buttonDelete_MouseMove(object sender, MouseEventArgs e)
        {
            MouseX = e.X + buttonDelete.Left;
            MouseY = e.Y;
        }

        private void buttonOpenFind_MouseHover(object sender, EventArgs e)
        {
            labelKeyTip.Left = MouseX + 20;
            labelKeyTip.Top = MouseY + 20;
            labelKeyTip.Text = "Alt+F";
            labelKeyTip.Show();
        }

        private void buttonOpenFind_MouseLeave(object sender, EventArgs e)
        {
            labelKeyTip.Hide();
        }

        private void buttonOpenFind_MouseMove(object sender, MouseEventArgs e)
        {
            MouseX = e.X + buttonOpenFind.Left;
            MouseY = e.Y;
        }

        private void buttonHelp_MouseHover(object sender, EventArgs e)
        {
            labelKeyTip.Left = MouseX + 20;
            labelKeyTip.Top = MouseY + 20;
            labelKeyTip.Text = "Alt+H";
            labelKeyTip.Show();
        }

        private void buttonHelp_MouseLeave(object sender, EventArgs e)
        {
            labelKeyTip.Hide();
        }

        private void buttonHelp_MouseMove(object sender, MouseEventArgs e)
        {
            MouseX = e.X + buttonHelp.Left;
            MouseY = e.Y;
        }

        private void buttonClose_MouseHover(object sender, EventArgs e)
        {
            labelKeyTip.Left = MouseX + 20;
            labelKeyTip.Top = MouseY + 20;
            labelKeyTip.Text = "Alt+Q";
            labelKeyTip.Show();
        }

        private void buttonClose_MouseLeave(object sender, EventArgs e)
        {
            labelKeyTip.Hide();
        }

        private void buttonClose_MouseMove(object sender, MouseEventArgs e)
        {
            // Pulls the tip 64 pixels further left than for the other buttons, because Close sits
            // at the right edge.
            MouseX = e.X + buttonClose.Left - 64;
            MouseY = e.Y;
        }

        private void buttonRefreshReturnBorrowMoneyList_MouseHover(object sender, EventArgs e)
        {
            labelKeyTip.Left = MouseX + 20;
            labelKeyTip.Top = MouseY + 20;
            labelKeyTip.Text = "Alt+R";
            labelKeyTip.Show();
        }

        private void buttonRefreshReturnBorrowMoneyList_MouseLeave(object sender, EventArgs e)
        {
            labelKeyTip.Hide();
        }

        private void buttonRefreshReturnBorrowMoneyList_MouseMove(object sender, MouseEventArgs e)
        {
            MouseX = e.X + buttonRefreshReturnBorrowMoneyList.Left;
            // This button sits lower than the top-row buttons, so 32 is added to place the tip
            // below it.
            MouseY = e.Y + 32;
        }

        /// <summary>
        /// The tip is placed 10 pixels below the pointer, not the 20 used for the top-row buttons.
        /// </summary>
        private void buttonClear_MouseHover(object sender, EventArgs e)
        {
            labelKeyTip.Left = MouseX + 20;
            // For buttonClear at (8, 289) in a panel at (6, 67), a pointer at (5, 5) gives MouseX
            // 19 and MouseY 361, so the tip is drawn at (39, 371).
            labelKeyTip.Top = MouseY + 10;
            labelKeyTip.Text = "Alt+C";
            labelKeyTip.Show();
        }

        private void buttonClear_MouseLeave(object sender, EventArgs e)
        {
            labelKeyTip.Hide();
        }

        private void buttonClear_MouseMove(object sender, MouseEventArgs e)
        {
            // The button lies inside panelFind while labelKeyTip is a form child, so both the
            // panel's and the button's offsets are added.
            MouseX = e.X + buttonClear.Left + panelFind.Left; //字符串的鼠标位置比实际鼠标位置低，需要修正
            MouseY = e.Y + panelFind.Top + buttonClear.Top;
        }

        private void buttonFind_MouseHover(object sender, EventArgs e)
        {
            labelKeyTip.Left = MouseX + 20;
            labelKeyTip.Top = MouseY + 10;
            labelKeyTip.Text = "Alt+Enter";
            labelKeyTip.Show();
        }

        private void buttonFind_MouseLeave(object sender, EventArgs e)
        {
            labelKeyTip.Hide();
        }

        private void buttonFind_MouseMove(object sender, MouseEventArgs e)
        {
            MouseX = e.X + buttonFind.Left + panelFind.Left; //字符串的鼠标位置比实际鼠标位置低，需要修正
            MouseY = e.Y + panelFind.Top + buttonFind.Top;
        }
        /// <summary>
        /// With KeyPreview set, the form's KeyDown has already seen these keys before this handler
        /// runs.
        /// </summary>
        private void dataGridViewList_KeyDown(object sender, KeyEventArgs e)
        {
            // Insert is not gated by permission, matching the New button. Delete is allowed only
            // while the delete button is enabled.
            if (e.KeyCode == Keys.Insert)
            {
                buttonNew_Click(sender, e);
            }
            else if (e.KeyCode == Keys.Delete)
            {
                if (buttonDelete.Enabled)
                {
                    buttonDelete_Click(sender, e);
                }
            }
            else if (e.KeyCode == Keys.Return)
            {
                //禁用回车导致弹出警告声音的操作
                e.Handled = true;
                // Enter is marked handled even when modify is disabled, so the grid's own Enter
                // handling is suppressed in both cases.
                if (buttonModify.Enabled)
                {
                    buttonModify_Click(sender, e);
                    return;
                }
            }
            return;
        }

        /// <summary>
        /// A right-click prepares the context menu for the row under the pointer. A left-click on a
        /// column header records the focused slip before the grid sorts.
        /// </summary>
        private void dataGridViewList_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                DataGridView.HitTestInfo Info = dataGridViewList.HitTest(e.X, e.Y);
                if (Info.RowIndex >= 0)
                {
                    // Items 1 and 2 are 修改 and 删除 because of the AddRange order in
                    // InitializeComponent. Reordering the menu changes which items are hidden. A
                    // right-click that misses every row leaves only 新增.
                    contextMenuStrip.Items[1].Visible = true;
                    contextMenuStrip.Items[2].Visible = true;
                    // Moves the current cell to the clicked row, so 修改 and 删除 act on the row under
                    // the mouse rather than the one selected before.
                    if (!dataGridViewList.Rows[Info.RowIndex].Selected)
                    {
                        dataGridViewList.CurrentCell = dataGridViewList[0, Info.RowIndex];
                    }
                }
                else
                {
                    contextMenuStrip.Items[1].Visible = false;
                    contextMenuStrip.Items[2].Visible = false;
                    return;
                }
            }
            else if (e.Button == MouseButtons.Left)
            {
                DataGridView.HitTestInfo Info = dataGridViewList.HitTest(e.X, e.Y);
                if (Info.Type == DataGridViewHitTestType.ColumnHeader) //如果在标头上点的左键
                {
                    // Remembers the focused slip before the header click sorts the grid, so Sorted
                    // can return focus to it.
                    if (dataGridViewList.CurrentRow != null) //并且在标头上点的时候焦点行不空
                    {
                        CurrentKeyValue = dataGridViewList[0, dataGridViewList.CurrentCellAddress.Y].Value as string;
                    }
                }
            }
        }
        /// <summary>
        /// Returns focus after a header sort to the slip recorded by the MouseDown handler. Only
        /// dataGridViewList_Sorted calls it.
        /// </summary>
        private void SetListFoucs()
        {
            for (int n = 0; n < dataGridViewList.RowCount; n++)
            {
                // Exact, case-sensitive match, unlike SelectRow. If CurrentKeyValue is empty or no
                // longer present, the current cell stays where the sort left it.
                if (dataGridViewList[0, n].Value.ToString() == CurrentKeyValue)
                {
                    dataGridViewList.CurrentCell = dataGridViewList[0, n];
                    break;
                }
            }
        }
        private void dataGridViewList_Sorted(object sender, EventArgs e)
        {
            //恢复到标头排序之前的焦点行
            SetListFoucs();
        }

        /// <summary>
        /// Shared by the column-width handler, the find panel toggle and Resize. Each of those sets
        /// it around its own ResizeDataGridView call.
        /// </summary>
        private Boolean Layoutting = false; //标记当前尺寸布局工作是否正在进行

        private void dataGridViewList_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            #region 调整尾列宽度
            // ResizeDataGridView changes column widths, which raises ColumnWidthChanged again. The
            // flag stops that from recursing, so every direct call to ResizeDataGridView sets it
            // first and clears it after.
            if (!Layoutting) //如果当前不是正在进行尺寸布局工作
            {
                Layoutting = true; //则标记当前开始尺寸布局工作

                //调整尾列宽度
                ClassLibraryCommon.ClassInterface.ResizeDataGridView(ref dataGridViewList);

                Layoutting = false; //标记当前结束尺寸布局工作
            }
            #endregion
        }

        /// <summary>
        /// Holds the grid's Left from when the panel was opened, and closing the panel restores it.
        /// It is meaningful only while the panel is open.
        /// </summary>
        private int DX = 0; //列表宽度变化的临时变量

        /// <summary>
        /// Whether the find panel is open is tracked only through this button's text. ShowSummary
        /// tests the same string, so changing the caption "打开查找&amp;F" here must be matched there,
        /// or both the toggle and the summary line break.
        /// </summary>
        private void buttonOpenFind_Click(object sender, EventArgs e)
        {
            if (buttonOpenFind.Text == "打开查找&F")
            {
                #region 初始化查找面板
                //在显示这个面板之前，确保基础信息已经装入界面上的下拉框和查找范围的日期控件。
                if (!FinderBaseInfoLoaded)
                {
                    ClassLibraryCommon.ClassWaitMessage ClassWaitMessage;
                    ClassWaitMessage = new ClassLibraryCommon.ClassWaitMessage("正在装载数据，请稍候......");
                    ClassWaitMessage.Show();

                    LoadFinderBaseInfo();
                    // Set after the first load, so later openings reuse the combo box contents
                    // without reloading them.
                    FinderBaseInfoLoaded = true;

                    ClassWaitMessage.Hide();
                    //隐藏等待框
                }
                buttonOpenFind.Text = "关闭查找&F";
                panelFind.Show();
                // Saves the grid's Left so closing the panel can put it back. The grid is then
                // shifted right and narrowed by the panel width.
                DX = dataGridViewList.Left;
                // With the designer sizes, the panel sits at X 6 and is 165 wide, so the grid
                // moves from Left 6 to 171 and its width drops from 768 to 603.
                dataGridViewList.Left = panelFind.Location.X + panelFind.Size.Width;
                dataGridViewList.Width -= panelFind.Size.Width;
                // The panel takes the grid's top and height so the two line up.
                panelFind.Top = dataGridViewList.Top;
                panelFind.Height = dataGridViewList.Height;
                
                //重新布局
                Layoutting = true; //则标记当前开始尺寸布局工作
                ClassLibraryCommon.ClassInterface.ResizeDataGridView(ref dataGridViewList);
                Layoutting = false; //标记当前结束尺寸布局工作

                #region 设置由查询范围初始化的查找范围的默认查找条件
                // The find dates start from the main range. The main date controls and refresh
                // button are disabled while the panel is open, because the find uses its own
                // dates.
                dateTimePickerFindFrom.Value = dateTimePickerFrom.Value;
                dateTimePickerFindTo.Value = dateTimePickerTo.Value;
                dateTimePickerFrom.Enabled = false;
                dateTimePickerTo.Enabled = false;
                buttonRefreshReturnBorrowMoneyList.Enabled = false;
                #endregion

                #endregion

                #region 清除查找面板的查找条件
                // Criteria are reset on every opening. This needs each combo box to hold at least
                // one item, because SelectedIndex is set to 0.
                buttonClear_Click(sender, e);
                #endregion
                dateTimePickerFindFrom.Focus();
            }
            else
            {
                // Closing reverses the opening in the same steps: restore the caption, hide the
                // panel, give back the grid's Left and width, and re-lay out the columns.
                buttonOpenFind.Text = "打开查找&F";
                panelFind.Hide();
                // DX is the value saved at opening. With the designer sizes, the grid returns to
                // Left 6 and width 768.
                dataGridViewList.Left = DX;
                dataGridViewList.Width += panelFind.Size.Width;
                panelFind.Top = dataGridViewList.Top;
                
                Layoutting = true; //则标记当前开始尺寸布局工作
                ClassLibraryCommon.ClassInterface.ResizeDataGridView(ref dataGridViewList);
                Layoutting = false; //标记当前结束尺寸布局工作

                // Closing does not reload. The grid keeps the filtered rows until the refresh
                // button runs, but ShowSummary now describes the main range because the caption
                // has changed.
                dateTimePickerFrom.Enabled = true;
                dateTimePickerTo.Enabled = true;
                buttonRefreshReturnBorrowMoneyList.Enabled = true;
            }
        }

        /// <summary>
        /// Fills the three find combo boxes. buttonOpenFind_Click calls it once, on the first
        /// opening of the panel.
        /// </summary>
        private void LoadFinderBaseInfo()
        {
            //填充下拉框

            //装载员工列表
            LoadStaffList();
            // Setting index 0 assumes FillComboBox added at least one item.
            comboBoxStaff.SelectedIndex = 0;

            //装载往来单位列表
            LoadBargainerList();
            comboBoxBargainer.SelectedIndex = 0;

            //装载账户列表
            LoadAccountList();
            comboBoxAccount.SelectedIndex = 0;
        }

        /// <summary>
        /// On success, FillComboBox fills comboBoxStaff from the shared staff list. On failure, a
        /// message is shown and the combo box is left as it was.
        /// </summary>
        private void LoadStaffList()
        {
            string ErrorMessage = "";
            if (FormMain.Staff.Load(ref ErrorMessage))
            {
                FormMain.Staff.FillComboBox(ref comboBoxStaff, 1);
            }
            else
            {
                ErrorMessage = ErrorMessage + "错误代码：0503142038。装载员工信息列表失败。\n";
                MessageBox.Show(this, ErrorMessage, "装载员工信息列表失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }
        private void LoadBargainerList()
        {
            string ErrorMessage = "";
            // Uses the same Load arguments as BargainerExist, so the combo box and the existence
            // check read the same list.
            if (FormMain.Bargainer.Load("%", "%", "是", "%", ref ErrorMessage))
            {
                FormMain.Bargainer.FillComboBox(ref comboBoxBargainer, 1);
            }
            else
            {
                ErrorMessage = ErrorMessage + "错误代码：0503142040。装载供货商信息列表失败。\n";
                MessageBox.Show(this, ErrorMessage, "装载供货商信息列表失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }
        private void LoadAccountList()
        {
            string ErrorMessage = "";
            // Fills comboBoxAccount, a DropDownList whose text can only be one of its items.
            if (FormMain.Account.Load(ref ErrorMessage))
            {
                FormMain.Account.FillComboBox(ref comboBoxAccount);
            }
            else
            {
                ErrorMessage = ErrorMessage + "错误代码：0503142042。装载资金账户信息列表失败。\n";
                MessageBox.Show(this, ErrorMessage, "装载资金账户信息列表失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Set once by buttonOpenFind_Click after the first successful pass through
        /// LoadFinderBaseInfo.
        /// </summary>
        Boolean FinderBaseInfoLoaded = false; //查找面板中的基础资料是否已经装载。

        /// <summary>
        /// The form size recorded at the last resize, or at construction before any resize. Resize
        /// uses it to compute deltas.
        /// </summary>
        private int WindowWidth;
        private int WindowHeight;

        /// <summary>
        /// Moves and resizes controls by the change in window size since the last resize.
        /// </summary>
        private void FormReturnBorrowMoney_Resize(object sender, EventArgs e)
        {
            // The deltas are old size minus new size, so they are negative when the window grows.
            // For example, 780 to 1000 wide gives DeltaWidth -220, and Help and Close move 220
            // pixels right. The sizes start from the constructor's values and are saved at the end
            // of every resize.
            int DeltaWidth = WindowWidth - this.Width;
            int DeltaHeight = WindowHeight - this.Height;
            //调整列表宽度
            Layoutting = true; //则标记当前开始尺寸布局工作

            ClassLibraryCommon.ClassInterface.ResizeDataGridView(ref dataGridViewList, DeltaWidth, DeltaHeight);

            Layoutting = false; //标记当前尺寸布局工作结束

            //调整查找条件面板宽度
            panelFind.Height = dataGridViewList.Height; //设置与列表同宽

            //调整右边按钮宽度
            buttonHelp.Left -= DeltaWidth;
            buttonClose.Left -= DeltaWidth;

            //保存当前窗体尺寸
            WindowWidth = this.Width;
            WindowHeight = this.Height;
        }

        #endregion

        #region 查找面板
        private void textBoxMoneyFrom_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // Validates only on Enter, and only when the box is not empty. Empty means no bound on
            // that side.
            if ((e.KeyCode == Keys.Return) && (textBoxMoneyFrom.Text.Trim() != ""))
            {
                if (!ClassLibraryCommon.ClassData.IsValidNumber(textBoxMoneyFrom.Text.Trim()))
                {
                    MessageBox.Show(this, "总金额必须是不大于14位的数字（不含正负号和小数点，小数点后最多支持6位），请重新输入。", "金额无效", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    textBoxMoneyFrom.SelectAll();
                    textBoxMoneyFrom.Focus();
                    // Handled is set so the Enter goes no further, and the invalid text is
                    // selected for retyping.
                    e.Handled = true;
                }
            }
        }
        private void textBoxMoneyTo_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if ((e.KeyCode == Keys.Return) && (textBoxMoneyTo.Text.Trim() != ""))
            {
                if (!ClassLibraryCommon.ClassData.IsValidNumber(textBoxMoneyTo.Text.Trim()))
                {
                    MessageBox.Show(this, "总金额必须是不大于14位的数字（不含正负号和小数点，小数点后最多支持6位），请重新输入。", "金额无效", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    textBoxMoneyTo.SelectAll();
                    textBoxMoneyTo.Focus();
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// Reloads the shared list for the find dates and then filters it locally into DS. Reached
        /// by the Find button and by Alt+Enter while the panel is open.
        /// </summary>
        private void buttonFind_Click(object sender, System.EventArgs e)
        {
            #region if (没有超出查找条件的有效范围)
            string ErrorMessage = "";
            System.Globalization.Calendar cal = System.Globalization.CultureInfo.InvariantCulture.Calendar;
            DateTime From = dateTimePickerFindFrom.Value.Date;
            // Same exclusive end as RefreshReturnBorrowMoneyList: midnight at the start of the day
            // after the chosen end date.
            DateTime To = cal.AddDays(dateTimePickerFindTo.Value.Date, 1);

            // Criteria are validated before anything is loaded. On a load failure, the grid and
            // total keep their previous contents.
            if (WhereDataValid(ref ErrorMessage))
            {
                if (FormMain.ReturnBorrowMoney.Load(From, To, ref ErrorMessage))
                {
                    #region 从已装载的 FormMain.ReturnBorrowMoney.ReturnBorrowMoneyListDS 中筛选出价格列表并填充到当前视图中
                    FillDSByFilter();
                    ShowSummary();
                    #endregion

                    #region if (当前列表为空)
                    //首先检查，如果没有找到任何记录，给予用户提示
                    if (dataGridViewList.RowCount == 0)
                    {
                        // The message appears after DS and the total have been updated, so an
                        // empty grid with a zero total is already on screen.
                        MessageBox.Show(this, "没有找到符合条件的任何信息。", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    #endregion
                }
                else
                {
                    ErrorMessage = ErrorMessage + "错误代码：0608100900。查找还款单失败。\n";
                    MessageBox.Show(this, ErrorMessage, "查找还款单失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
            }
            else
            {
                MessageBox.Show(this, ErrorMessage, "指定的条件无效", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            #endregion
        }

        /// <summary>
        /// Collects every problem before returning, so the user sees all invalid fields in one
        /// message rather than one at a time.
        /// </summary>
        private Boolean WhereDataValid(ref string ErrorMessage)
        {
            Boolean FormValid = true; //标记本窗体用户操作是否有效
            ErrorMessage = "";

            // CheckStringLength appends to ErrorMessage when the text is longer than the limit:
            // 100 for the creditor and 20 for the handler.
            ClassLibraryCommon.ClassData.CheckStringLength(comboBoxBargainer.Text.Trim(), 100, "资金往来单位", ref ErrorMessage);
            ClassLibraryCommon.ClassData.CheckStringLength(comboBoxStaff.Text.Trim(), 20, "经手人", ref ErrorMessage);

            // An empty bound is skipped here, matching FillDSByFilter, where an empty box adds no
            // condition on that side.
            if (!(textBoxMoneyFrom.Text.Trim() == "")) //如果还款金额范围的最小值为空不进行检查
            {
                if (!ClassLibraryCommon.ClassData.IsValidNumber(textBoxMoneyFrom.Text.Trim()))
                {
                    ErrorMessage = ErrorMessage +
                        "还款金额范围的最小范围必须为不大于14位的数字（不含正负号和小数点，小数点后最多支持6位）。\n";
                }
            }
            if (!(textBoxMoneyTo.Text.Trim() == "")) //如果还款金额范围的最大值为空不进行检查
            {
                if (!ClassLibraryCommon.ClassData.IsValidNumber(textBoxMoneyTo.Text.Trim()))
                {
                    ErrorMessage = ErrorMessage +
                        "还款金额范围的最大范围必须为不大于14位的数字（不含正负号和小数点，小数点后最多支持6位）。\n";
                }
            }

            // Any appended message marks the criteria invalid. One header line is then put in
            // front of all the collected messages.
            if (!(ErrorMessage == "")) //如果发现错误则窗体的内容无效
            {
                ErrorMessage = "请检查以下项目：\n" + ErrorMessage;
                FormValid = false;
            }

            return FormValid; //返回当前窗体内容是否合法
        }

        /// <summary>
        /// Builds a DataTable.Select expression from the panel's fields and copies the matching
        /// rows of the shared list into DS. DS must already have its table from an earlier refresh.
        /// </summary>
        private void FillDSByFilter()
        {
            #region 从已经载入 FormMain.ReturnBorrowMoney.ReturnBorrowMoneyListDS 中按照用户输入的查找条件复制筛选出符合条件的资料到当前视图中
            string Where = "";

            // Each field adds one condition ending in " AND ". Staff "X" with amounts 10 and 50
            // builds 经手人='X' AND 归还金额>=10 AND 归还金额<=50 once the trailing AND is removed.
            string Staff = comboBoxStaff.Text.Trim();
            // The placeholder texts and an empty box mean no filter on that field.
            if (Staff != "- 请选择 -" && Staff != "- 请输入或选择 -" && Staff != "")
            {
                // Single quotes are doubled so a name containing ' stays inside the Select string
                // literal.
                Where = Where + "经手人='" + Staff.Replace("'", "''") + "' AND ";
            }

            string BargainerName = comboBoxBargainer.Text.Trim();
            if (BargainerName != "- 请选择 -" && BargainerName != "- 请输入或选择 -" && BargainerName != "")
            {
                Where = Where + "债权人='" + BargainerName.Replace("'", "''") + "' AND ";
            }

            string AccountName = comboBoxAccount.Text.Trim();
            if (AccountName != "- 请选择 -" && AccountName != "- 请输入或选择 -" && AccountName != "")
            {
                Where = Where + "支出账户='" + AccountName.Replace("'", "''") + "' AND ";
            }

            string From = textBoxMoneyFrom.Text.Trim();
            string To = textBoxMoneyTo.Text.Trim();
            // With only one bound filled in, the filter is an exact match rather than an open
            // range. From "50" with To empty gives 归还金额=50. With both filled in, both ends are
            // inclusive: "10" and "50" give 归还金额>=10 AND 归还金额<=50. An invalid number adds no
            // condition at all.
            if ((From != "") && (To == ""))
            {
                if (ClassLibraryCommon.ClassData.IsValidNumber(From))
                {
                    // The number is parsed with decimal.Parse and written back with ToString, so
                    // the expression holds the parsed value rather than the raw text.
                    Where = Where + "归还金额=" + decimal.Parse(From).ToString() + " AND ";
                }
            }
            else if ((From == "") && (To != ""))
            {
                if (ClassLibraryCommon.ClassData.IsValidNumber(To))
                {
                    Where = Where + "归还金额=" + decimal.Parse(To).ToString() + " AND ";
                }
            }
            else if ((From != "") && (To != ""))
            {
                if (ClassLibraryCommon.ClassData.IsValidNumber(From) &&
                    ClassLibraryCommon.ClassData.IsValidNumber(To))
                {
                    Where = Where + "归还金额>=" + decimal.Parse(From).ToString() + " AND " +
                        "归还金额<=" + decimal.Parse(To).ToString() + " AND ";
                }
            }

            if (Where.Length > 0)
            {
                // Drops the trailing " AND " (five characters) left by the last condition. With no
                // conditions, Where stays empty and Select returns every loaded row.
                Where = Where.Substring(0, Where.Length - 5);
            }

            // Filters only rows the shared list already holds, which buttonFind_Click has just
            // loaded for the find dates.
            DataRow[] DataRow =
               FormMain.ReturnBorrowMoney.ReturnBorrowMoneyListDS.Tables[0].Select(Where);

            // Clear removes the rows but keeps the table and its columns, and DS stays the same
            // object the grid is bound to.
            this.DS.Clear();
            for (int n = 0; n < DataRow.Length; n++)
            {
                DataRow DR = this.DS.Tables[0].NewRow();
                DR["借入资金归还单编号"] = DataRow[n]["借入资金归还单编号"];
                DR["归还日期"] = DataRow[n]["归还日期"];
                DR["债权人"] = DataRow[n]["债权人"];
                DR["归还金额"] = DataRow[n]["归还金额"];
                DR["摘要"] = DataRow[n]["摘要"];
                DR["支出账户"] = DataRow[n]["支出账户"];
                DR["经手人"] = DataRow[n]["经手人"];
                DS.Tables[0].Rows.Add(DR);
            }
            #endregion
        }

        /// <summary>
        /// Scans the shared list, not the grid, and ignores case. It returns the row index and the
        /// creditor and account names through the ref parameters.
        /// </summary>
        private void GetRowNumber(
            string ReturnBorrowMoneyID, ref int RowNumber, ref string BargainerName, ref string AccountName)
        {
            Boolean Done = false;
            RowNumber = -1;
            BargainerName = "";
            AccountName = "";
            for (int n = 0; n < FormMain.ReturnBorrowMoney.ReturnBorrowMoneyListDS.Tables[0].Rows.Count; n++)
            {
                if (ReturnBorrowMoneyID.ToUpper() == FormMain.ReturnBorrowMoney.ReturnBorrowMoneyListDS.Tables[0].Rows[n]["借入资金归还单编号"].ToString().ToUpper())
                {
                    RowNumber = n;
                    BargainerName = FormMain.ReturnBorrowMoney.ReturnBorrowMoneyListDS.Tables[0].Rows[n]["债权人"].ToString();
                    AccountName = FormMain.ReturnBorrowMoney.ReturnBorrowMoneyListDS.Tables[0].Rows[n]["支出账户"].ToString();
                    Done = true;
                    break;
                }
            }
            // When the key is not found, RowNumber stays -1 and both names stay empty.
            // BargainerExist and AccountExist treat empty names as nothing to check.
            if (!Done)
            {
                MessageBox.Show(this, "准备还款单基本信息失败，请将此问题向管理员汇报。", "准备数据失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }
        /// <summary>
        /// Returns false only when the user declines a restore or a restore or update call fails.
        /// Empty and placeholder names pass without any check.
        /// </summary>
        private Boolean BargainerExist(string BargainerName, ref string ErrorMessage)
        {
            Boolean Done = true;
            if (!((BargainerName == "") || (BargainerName == "- 请选择 -") || (BargainerName == "- 请输入或选择 -")))
            {
                // Reloads the creditor list before the state lookup, so a creditor changed
                // elsewhere is seen.
                if (FormMain.Bargainer.Load("%", "%", "是", "%", ref ErrorMessage))
                {
                    // The trimmed name 一般往来单位 is replaced by the same text with a leading space.
                    // That form is used in the state lookup and in every message below.
                    if (BargainerName.Trim() == "一般往来单位") BargainerName = " 一般往来单位";
                    // BargainerNameState reports success through ErrorMessage, which is why the
                    // empty-string test follows instead of a check on State.
                    string State = FormMain.Bargainer.BargainerNameState(BargainerName, ref ErrorMessage);
                    // Lookup success is judged only by ErrorMessage being empty, so callers must
                    // pass it in as "". A failed lookup shows a message but leaves Done true, so
                    // the caller carries on.
                    if (ErrorMessage == "")
                    {
                        // A name whose state contains 资金往来单位 is only checked for 失效 (deleted). Any
                        // other state leads to the offer to reset it through SystemAutoAdd.
                        // Declining either offer returns false.
                        if (State.IndexOf("资金往来单位") >= 0)
                        {
                            if (State.IndexOf("失效") >= 0)
                            {
                                if (MessageBox.Show(this, "这张还款单中的资金往来单位 “" + BargainerName + "” 已被您删除。\n\n" +
                                    "若要修改或删除这张还款单，则系统首先会在往来单位管理中自动恢复此资金往来单位及其与您的历史往来信息。\n\n" +
                                    "您是否仍要修改或删除这张还款单并同时恢复资金往来单位 “" + BargainerName + "” 吗？", "请确认是否恢复已删除数据",
                                    MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                                {
                                    if (FormMain.Bargainer.ActiveBargainer(BargainerName, ref ErrorMessage))
                                    {
                                        // Marks the cached creditor list stale so the next Load
                                        // re-reads it and sees the restored entry.
                                        FormMain.Bargainer.Loaded = false;
                                    }
                                    else
                                    {
                                        MessageBox.Show(this, ErrorMessage, "恢复数据失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                        Done = false;
                                    }
                                }
                                else
                                {
                                    Done = false;
                                }
                            }
                        }
                        else //只要当前往来属性为账户，则不再以往来属性是否为资金往来单位进行判断，即系统会自动更新为资金往来单位。
                        {
                            //很不幸的是只能在客户端判断在更新之前该往来单位的往来属性为空或者为账户
                            //因为如果在更新单据的存储过程中做这样的测试，会产生返回值冲突，即 Nothing 表示成功还是调用失败
                            if (MessageBox.Show(this, "该还款单涉及的资金往来单位 “" + BargainerName + "” 的往来属性已经不是资金往来单位，如果您仍然坚持修改或删除这张还款单，" +
                                "则系统会自动恢复 “" + BargainerName + "” 的往来属性为资金往来单位。\n" +
                                "您现在是否仍想修改或删除这张还款单，并同时恢复 “" + BargainerName + "” 为资金往来单位？", "请确认",
                                MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                            {
                                // Both Yes paths run their change before the caller continues, so
                                // the update has already been made when the input form opens or
                                // the slip is deleted.
                                if (!FormMain.Bargainer.SystemAutoAdd(BargainerName, false, ref ErrorMessage))
                                {
                                    MessageBox.Show(this, ErrorMessage, "更新往来单位失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                    Done = false;
                                }
                            }
                            else
                            {
                                Done = false;
                            }
                        }
                    }
                    else
                    {
                        MessageBox.Show(this, ErrorMessage, "检查资金往来单位信息失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
                else
                {
                    MessageBox.Show(this, ErrorMessage, "检查资金往来单位信息失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            return Done;
        }
        /// <summary>
        /// Same structure as BargainerExist, with a single test on the account's state and a
        /// restore offer.
        /// </summary>
        private Boolean AccountExist(string AccountName, ref string ErrorMessage)
        {
            Boolean Done = true;
            if (!((AccountName == "") || (AccountName == "- 请选择 -") || (AccountName == "- 请输入或选择 -")))
            {
                if (FormMain.Account.Load(ref ErrorMessage))
                {
                    // As with the creditor check, success is judged by ErrorMessage staying empty,
                    // so callers must pass it in as "".
                    string State = FormMain.Account.AccountNameState(AccountName, ref ErrorMessage);
                    if (ErrorMessage == "")
                    {
                        // Any state other than 有效 is treated as deleted.
                        if (State != "有效")
                        {
                            if (MessageBox.Show(this, "该还款单涉及的 “" + AccountName + "” 已经被删除，您不能再修改或删除这张还款单。" +
                                "如果您需要修改或删除这张还款单，您需要先恢复 “" + AccountName + "” 的基本信息。\n" +
                                "您现在是否想要恢复 “" + AccountName + "” 的基本信息？", "请确认是否恢复已删除数据",
                                MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                            {
                                if (FormMain.Account.ActiveAccount(AccountName, ref ErrorMessage))
                                {
                                    // Marks the cached account list stale so that the next Load
                                    // sees the restored account.
                                    FormMain.Account.Loaded = false;
                                }
                                else
                                {
                                    MessageBox.Show(this, ErrorMessage, "恢复数据失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                    Done = false;
                                }
                            }
                            else
                            {
                                Done = false;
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
            return Done;
        }

        /// <summary>
        /// Shows a fixed message with no owner window.
        /// </summary>
        private void buttonHelp_Click(object sender, System.EventArgs e)
        {
            MessageBox.Show("帮助文档正在制作中，请随时关注浩莲网站。");
        }

        /// <summary>
        /// Index 0 is the first item FillComboBox added, so every combo box needs at least one
        /// item. The find date pickers are not reset here.
        /// </summary>
        private void buttonClear_Click(object sender, System.EventArgs e)
        {
            comboBoxBargainer.SelectedIndex = 0;
            comboBoxAccount.SelectedIndex = 0;
            comboBoxStaff.SelectedIndex = 0;
            textBoxMoneyFrom.Text = "";
            textBoxMoneyTo.Text = "";
        }

        /// <summary>
        /// Called after each load, find, insert, update and delete, so the total always matches the
        /// rows currently in the grid.
        /// </summary>
        private void ShowSummary()
        {
            // The label reads the main date range when the panel is closed, and the find criteria
            // when it is open.
            if (buttonOpenFind.Text == "打开查找&F")
            {
                labelWhereTip.Text = "汇总范围："
                    + "自" + dateTimePickerFrom.Value.ToLongDateString()
                    + "到" + dateTimePickerTo.Value.ToLongDateString();
            }
            else
            {
                labelWhereTip.Text = "汇总范围："
                    + "自" + dateTimePickerFindFrom.Value.ToLongDateString()
                    + "到" + dateTimePickerFindTo.Value.ToLongDateString();
                // These tests use the same placeholder and empty rules as FillDSByFilter, so the
                // summary lists exactly the fields that filtered the rows.
                if ((comboBoxBargainer.Text.Trim() != "- 请选择 -") &&
                    (comboBoxBargainer.Text.Trim() != "- 请输入或选择 -") &&
                    (comboBoxBargainer.Text.Trim() != ""))
                {
                    labelWhereTip.Text = labelWhereTip.Text +
                        "，债权人为" + comboBoxBargainer.Text.Trim();
                }
                if ((comboBoxAccount.Text.Trim() != "- 请选择 -") &&
                    (comboBoxAccount.Text.Trim() != "- 请输入或选择 -") &&
                    (comboBoxAccount.Text.Trim() != ""))
                {
                    labelWhereTip.Text = labelWhereTip.Text +
                        "，支出账户为" + comboBoxAccount.Text.Trim();
                }
                if ((comboBoxStaff.Text.Trim() != "- 请选择 -") &&
                    (comboBoxStaff.Text.Trim() != "- 请输入或选择 -") &&
                    (comboBoxStaff.Text.Trim() != ""))
                {
                    labelWhereTip.Text = labelWhereTip.Text +
                        "，经手人为" + comboBoxStaff.Text.Trim();
                }
                // Mirrors FillDSByFilter's amount rules: both bounds read as a range, and a single
                // bound reads as an exact amount.
                if ((textBoxMoneyFrom.Text.Trim() != "") &&
                    (textBoxMoneyTo.Text.Trim() != ""))
                {
                    labelWhereTip.Text = labelWhereTip.Text +
                        "，还款金额范围从" + textBoxMoneyFrom.Text.Trim() +
                            "到" + textBoxMoneyTo.Text.Trim();
                }
                else if (textBoxMoneyFrom.Text.Trim() != "")
                {
                    labelWhereTip.Text = labelWhereTip.Text +
                        "，还款金额为" + textBoxMoneyFrom.Text.Trim();
                }
                else if (textBoxMoneyTo.Text.Trim() != "")
                {
                    labelWhereTip.Text = labelWhereTip.Text +
                        "，还款金额为" + textBoxMoneyTo.Text.Trim();
                }
            }

            // Starts at zero, so an empty grid shows 合计：0.00.
            decimal TotalMoney = new decimal(0); //列表找到的记录的合计总金额
            // Sums only the rows currently in the grid, so the total follows the find filter. It
            // is shown to two places: rows of 12.5 and 3.456 give "合计：15.96".
            for (int n = 0; n < dataGridViewList.RowCount; n++)
            {
                // Reads the cell by column name and parses its text with decimal.Parse, so every
                // row's amount cell must hold a number.
                decimal Money = decimal.Parse(dataGridViewList["归还金额", n].Value.ToString());
                TotalMoney = TotalMoney + Money;
            }
            labelTotalMoney.Text = "合计：" + TotalMoney.ToString("0.00");
        }
        #endregion

        /// <summary>
        /// When focus leaves the creditor box, free-typed text is resolved to a listed name, unless
        /// focus is moving to Clear or Close.
        /// </summary>
        private void comboBoxBargainer_Leave(object sender, EventArgs e)
        {
            //焦点移到清除条件或关闭按钮时不做检查
            if ((this.ActiveControl != this.buttonClear) && (this.ActiveControl != this.buttonClose))
            {
                //准备检查输入的往来单位是否有效
                string BargainerName = comboBoxBargainer.Text.Trim();
                // Empty or placeholder text is replaced by the first item, which also makes
                // SelectedIndex non-negative, so the check below is skipped.
                if ((BargainerName == "") || (BargainerName == "- 请选择 -") || (BargainerName == "- 请输入或选择 -"))
                {
                    comboBoxBargainer.SelectedIndex = 0;
                }
                //检查用户输入的往来单位是否有效
                if (comboBoxBargainer.SelectedIndex < 0) //用户没有从下拉框选中列表项,需要检查往来单位是否被修改过
                {
                    string Input = comboBoxBargainer.Text.Trim();

                    DataRow DataRow = FormMain.Bargainer.BargainerListDS.Tables[0].NewRow();
                    // Decode either returns a row for the typed input or returns null. A row's
                    // 往来单位名称 then replaces what was typed.
                    DataRow = FormMain.Bargainer.Decode(Input);
                    if (DataRow != null) //如果可以通过一般输入解析到情报目录中的一条单位信息
                    {
                        //则使用其对应的往来单位名称
                        string BargainerName1 = DataRow["往来单位名称"].ToString();
                        // Setting Text to the resolved name leaves the box showing a real creditor
                        // name, which FillDSByFilter can match exactly.
                        comboBoxBargainer.Text = BargainerName1;
                    }
                    else
                    {
                        MessageBox.Show(this,
                            "您输入的资金往来单位或编码无效，请您重新选择或输入。\n\n" +
                            "您可以在列表中选择一个已有的资金往来单位，也可以输入该资金往来单位的名称或助记码（或其中的一部分）输入一个已有的资金往来单位。\n\n",
                            "资金往来单位或编码无效", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        // The invalid text is selected so the next keystroke replaces it.
                        comboBoxBargainer.SelectAll();
                        // Focus goes back to the box, so the user stays there until the entry
                        // resolves.
                        comboBoxBargainer.Focus();
                    }
                }
            }
        }
	}
}
