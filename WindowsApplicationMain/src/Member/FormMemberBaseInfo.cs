/*
 * Shows the member list in a read-only grid that either manages members or, when the running mode
 * is anything but "管理", lets the user pick one. On first activation the shared
 * FormMain.MemberBaseInfo list is loaded and copied into DS, which the grid binds to. After that,
 * DS is patched in place by AddDS, UpdateDS, DeleteDS and ChangeMemberID rather than reloaded. A
 * collapsible find panel builds a DataTable filter expression from its criteria and runs it
 * against a copy of the shared list that gains birthday month and day columns, then refills DS
 * with the matches. Header clicks save the current member number so the Sorted handler can restore
 * the cursor, and a floating label shows the toolbar and find buttons' shortcut keys while the
 * mouse hovers.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Globalization;

namespace WindowsApplicationMain.Member
{
	/// <summary>
	/// FormMemberBaseInfo 的摘要说明。
	/// </summary>
	public class FormMemberBaseInfo : System.Windows.Forms.Form
	{
		/// <summary>
		/// Holds the designer components, including the context menu. Dispose releases them when
		/// the form is disposed.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label labelKeyTip;
		private System.Windows.Forms.Button buttonNew;
		private System.Windows.Forms.ContextMenuStrip contextMenuStrip;
		/// <summary>
		/// The three menu items sit at indices 0, 1 and 2 of contextMenuStrip.Items. EnableButtons
		/// and the right-click handler address them by those indices, so the add, modify, delete
		/// order in InitializeComponent must be kept.
		/// </summary>
		private System.Windows.Forms.ToolStripMenuItem 新增ToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem 修改ToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem 删除ToolStripMenuItem;
		private System.Windows.Forms.Button buttonDelete;
		private System.Windows.Forms.Button buttonClose;
		private System.Windows.Forms.Button buttonModify;
		private System.Windows.Forms.Button buttonHelp;
		/// <summary>
		/// The grid is read-only with single full-row selection and is bound to DS. Handlers read
		/// the member number from column 0 of the current row, so that column must stay first.
		/// </summary>
		private System.Windows.Forms.DataGridView dataGridViewList;
		private System.Windows.Forms.Button buttonOpenFind;
		/// <summary>
		/// The panel is hidden until the find button opens it, and it occupies the same spot as the
		/// grid's left edge.
		/// </summary>
		private System.Windows.Forms.Panel panelFind;
		private System.Windows.Forms.Button buttonClear;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Label label22;
		private System.Windows.Forms.Label label21;
		private System.Windows.Forms.DateTimePicker dateTimePickerJoinDateTo;
		private System.Windows.Forms.Label label20;
		private System.Windows.Forms.DateTimePicker dateTimePickerJoinDateFrom;
		private System.Windows.Forms.Label label23;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.Button buttonFind;
		private System.Windows.Forms.TextBox textBoxMIDTo;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox textBoxMIDFrom;
		private System.Windows.Forms.TextBox textBoxMobilTel;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.TextBox textBoxName;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.DateTimePicker dateTimePickerBirtdayTo;
		private System.Windows.Forms.DateTimePicker dateTimePickerBirtdayFrom;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label8;
		/// <summary>
		/// Filled by LoadMemberLevelList. Its placeholder texts or an empty text add no level
		/// clause to the filter.
		/// </summary>
		private System.Windows.Forms.ComboBox comboBoxLevel;
		/// <summary>
		/// A checked "不限" box disables its date pickers and leaves that range out of the filter.
		/// </summary>
		private System.Windows.Forms.CheckBox checkBoxJoinDate;
		private System.Windows.Forms.CheckBox checkBoxBirthday;
		private System.Windows.Forms.CheckBox checkBoxMobilTel;
		private System.Windows.Forms.CheckBox checkBoxName;
		private System.Windows.Forms.Button buttonChangeMemberID;
		private System.Windows.Forms.Label label11;
		/// <summary>
		/// The range is 1 to 31. The month handler lowers Maximum to fit the chosen month.
		/// </summary>
		private System.Windows.Forms.NumericUpDown numericUpDownDate;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.NumericUpDown numericUpDownMonth;
		private System.Windows.Forms.CheckBox checkBoxBirthdate;
		private System.Windows.Forms.Label label9;

		//非界面成员变量
		private bool FirstActive = true;	//首次激活
		/// <summary>
		/// This is the member number saved on a header click and used to restore the current row
		/// after sorting.
		/// </summary>
		private string CurrentKeyValue = "";	//当前行主键值
		/// <summary>
		/// This is the form's own copy of the member list, bound to the grid.
		/// </summary>
		private System.Data.DataSet DS = new DataSet();
		/// <summary>
		/// Both constructors overwrite this value. Only the exact text "管理" selects management
		/// mode.
		/// </summary>
		private string RunningMode = "管理";
		/// <summary>
		/// This constructor leaves isLoaded at its default of false.
		/// </summary>
		public FormMemberBaseInfo(string runningMode)
		{
			//
			// Windows 窗体设计器支持所必需的
			//
			InitializeComponent();

			RunningMode = runningMode;
		}

		/// <summary>
		/// paraIsLoaded is kept in isLoaded and given to the shared list before each load in
		/// RefreshMemberBaseInfoList.
		/// </summary>
		public FormMemberBaseInfo(string runningMode, bool paraIsLoaded)
		{
            //
            // Windows 窗体设计器支持所必需的
            //
            InitializeComponent();

            RunningMode = runningMode;
            isLoaded = paraIsLoaded;
		}

        /// <summary>
        /// False unless the two-argument constructor set it.
        /// </summary>
        private bool isLoaded;

		/// <summary>
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Managed components are released only on an explicit Dispose, not from the finalizer
			// path.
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
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle10 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle11 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle12 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle13 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle14 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle15 = new System.Windows.Forms.DataGridViewCellStyle();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormMemberBaseInfo));
			this.labelKeyTip = new System.Windows.Forms.Label();
			this.buttonNew = new System.Windows.Forms.Button();
			this.contextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.新增ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.修改ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.删除ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.buttonDelete = new System.Windows.Forms.Button();
			this.buttonClose = new System.Windows.Forms.Button();
			this.buttonModify = new System.Windows.Forms.Button();
			this.buttonHelp = new System.Windows.Forms.Button();
			this.dataGridViewList = new System.Windows.Forms.DataGridView();
			this.会员编号 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.姓名 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.身份证号码 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.称谓 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.入会日期 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.QQ = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.MSN = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.手机电话 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.当前总积分 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.当前可用积分 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.当前等级 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.buttonOpenFind = new System.Windows.Forms.Button();
			this.panelFind = new System.Windows.Forms.Panel();
			this.buttonFind = new System.Windows.Forms.Button();
			this.buttonClear = new System.Windows.Forms.Button();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.label11 = new System.Windows.Forms.Label();
			this.numericUpDownDate = new System.Windows.Forms.NumericUpDown();
			this.label10 = new System.Windows.Forms.Label();
			this.numericUpDownMonth = new System.Windows.Forms.NumericUpDown();
			this.checkBoxBirthdate = new System.Windows.Forms.CheckBox();
			this.label9 = new System.Windows.Forms.Label();
			this.checkBoxMobilTel = new System.Windows.Forms.CheckBox();
			this.checkBoxName = new System.Windows.Forms.CheckBox();
			this.checkBoxBirthday = new System.Windows.Forms.CheckBox();
			this.checkBoxJoinDate = new System.Windows.Forms.CheckBox();
			this.comboBoxLevel = new System.Windows.Forms.ComboBox();
			this.label8 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.dateTimePickerBirtdayTo = new System.Windows.Forms.DateTimePicker();
			this.dateTimePickerBirtdayFrom = new System.Windows.Forms.DateTimePicker();
			this.label7 = new System.Windows.Forms.Label();
			this.textBoxMobilTel = new System.Windows.Forms.TextBox();
			this.label4 = new System.Windows.Forms.Label();
			this.textBoxName = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.textBoxMIDTo = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.textBoxMIDFrom = new System.Windows.Forms.TextBox();
			this.label22 = new System.Windows.Forms.Label();
			this.label21 = new System.Windows.Forms.Label();
			this.dateTimePickerJoinDateTo = new System.Windows.Forms.DateTimePicker();
			this.label20 = new System.Windows.Forms.Label();
			this.dateTimePickerJoinDateFrom = new System.Windows.Forms.DateTimePicker();
			this.label23 = new System.Windows.Forms.Label();
			this.label12 = new System.Windows.Forms.Label();
			this.buttonChangeMemberID = new System.Windows.Forms.Button();
			this.contextMenuStrip.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dataGridViewList)).BeginInit();
			this.panelFind.SuspendLayout();
			this.groupBox1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownDate)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownMonth)).BeginInit();
			this.SuspendLayout();
			// 
			// labelKeyTip
			// 
			this.labelKeyTip.BackColor = System.Drawing.SystemColors.Info;
			this.labelKeyTip.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.labelKeyTip.Location = new System.Drawing.Point(450, 10);
			this.labelKeyTip.Name = "labelKeyTip";
			this.labelKeyTip.Size = new System.Drawing.Size(62, 16);
			this.labelKeyTip.TabIndex = 93;
			this.labelKeyTip.Text = "Ctrl+Z";
			this.labelKeyTip.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.labelKeyTip.Visible = false;
			// 
			// buttonNew
			// 
			this.buttonNew.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.buttonNew.Location = new System.Drawing.Point(7, 12);
			this.buttonNew.Name = "buttonNew";
			this.buttonNew.Size = new System.Drawing.Size(88, 23);
			this.buttonNew.TabIndex = 10;
			this.buttonNew.Text = "新增/发卡&N";
			this.buttonNew.MouseLeave += new System.EventHandler(this.buttonNew_MouseLeave);
			this.buttonNew.Click += new System.EventHandler(this.buttonNew_Click);
			this.buttonNew.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonNew_MouseMove);
			this.buttonNew.MouseHover += new System.EventHandler(this.buttonNew_MouseHover);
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
			// buttonDelete
			// 
			this.buttonDelete.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.buttonDelete.Location = new System.Drawing.Point(183, 12);
			this.buttonDelete.Name = "buttonDelete";
			this.buttonDelete.Size = new System.Drawing.Size(88, 23);
			this.buttonDelete.TabIndex = 30;
			this.buttonDelete.Text = "删除/销卡&D";
			this.buttonDelete.MouseLeave += new System.EventHandler(this.buttonDelete_MouseLeave);
			this.buttonDelete.Click += new System.EventHandler(this.buttonDelete_Click);
			this.buttonDelete.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonDelete_MouseMove);
			this.buttonDelete.MouseHover += new System.EventHandler(this.buttonDelete_MouseHover);
			// 
			// buttonClose
			// 
			this.buttonClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonClose.Location = new System.Drawing.Point(685, 12);
			this.buttonClose.Name = "buttonClose";
			this.buttonClose.Size = new System.Drawing.Size(88, 23);
			this.buttonClose.TabIndex = 60;
			this.buttonClose.Text = "关闭&Q";
			this.buttonClose.MouseLeave += new System.EventHandler(this.buttonClose_MouseLeave);
			this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
			this.buttonClose.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonClose_MouseMove);
			this.buttonClose.MouseHover += new System.EventHandler(this.buttonClose_MouseHover);
			// 
			// buttonModify
			// 
			this.buttonModify.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.buttonModify.Location = new System.Drawing.Point(95, 12);
			this.buttonModify.Name = "buttonModify";
			this.buttonModify.Size = new System.Drawing.Size(88, 23);
			this.buttonModify.TabIndex = 20;
			this.buttonModify.Text = "修改&M";
			this.buttonModify.MouseLeave += new System.EventHandler(this.buttonModify_MouseLeave);
			this.buttonModify.Click += new System.EventHandler(this.buttonModify_Click);
			this.buttonModify.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonModify_MouseMove);
			this.buttonModify.MouseHover += new System.EventHandler(this.buttonModify_MouseHover);
			// 
			// buttonHelp
			// 
			this.buttonHelp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonHelp.BackColor = System.Drawing.SystemColors.Control;
			this.buttonHelp.Location = new System.Drawing.Point(589, 12);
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
            this.会员编号,
            this.姓名,
            this.身份证号码,
            this.称谓,
            this.入会日期,
            this.QQ,
            this.MSN,
            this.手机电话,
            this.当前总积分,
            this.当前可用积分,
            this.当前等级});
			this.dataGridViewList.ContextMenuStrip = this.contextMenuStrip;
			dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
			dataGridViewCellStyle3.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
			dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
			this.dataGridViewList.DefaultCellStyle = dataGridViewCellStyle3;
			this.dataGridViewList.Location = new System.Drawing.Point(7, 43);
			this.dataGridViewList.MultiSelect = false;
			this.dataGridViewList.Name = "dataGridViewList";
			this.dataGridViewList.ReadOnly = true;
			dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle4.BackColor = System.Drawing.SystemColors.Control;
			dataGridViewCellStyle4.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.WindowText;
			dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.dataGridViewList.RowHeadersDefaultCellStyle = dataGridViewCellStyle4;
			this.dataGridViewList.RowTemplate.Height = 23;
			this.dataGridViewList.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.dataGridViewList.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.dataGridViewList.Size = new System.Drawing.Size(766, 446);
			this.dataGridViewList.TabIndex = 240;
			this.dataGridViewList.Text = "dataGridView1";
			this.dataGridViewList.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dataGridViewList_MouseDown);
			this.dataGridViewList.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dataGridViewList_KeyDown);
			this.dataGridViewList.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewList_CellDoubleClick);
			this.dataGridViewList.Sorted += new System.EventHandler(this.dataGridViewList_Sorted);
			this.dataGridViewList.CurrentCellChanged += new System.EventHandler(this.dataGridViewList_CurrentCellChanged);
			this.dataGridViewList.ColumnWidthChanged += new System.Windows.Forms.DataGridViewColumnEventHandler(this.dataGridViewList_ColumnWidthChanged);
			this.dataGridViewList.Resize += new System.EventHandler(this.dataGridViewList_Resize);
			// 
			// 会员编号
			// 
			this.会员编号.DataPropertyName = "往来单位名称";
			dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCellStyle5.FormatProvider = new System.Globalization.CultureInfo("zh-CN");
			this.会员编号.DefaultCellStyle = dataGridViewCellStyle5;
			this.会员编号.HeaderText = "会员编号";
			this.会员编号.Name = "会员编号";
			this.会员编号.ReadOnly = true;
			// 
			// 姓名
			// 
			this.姓名.DataPropertyName = "姓名";
			dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			this.姓名.DefaultCellStyle = dataGridViewCellStyle6;
			this.姓名.HeaderText = "姓名";
			this.姓名.Name = "姓名";
			this.姓名.ReadOnly = true;
			// 
			// 身份证号码
			// 
			this.身份证号码.DataPropertyName = "身份证号";
			dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			this.身份证号码.DefaultCellStyle = dataGridViewCellStyle7;
			this.身份证号码.HeaderText = "身份证号码";
			this.身份证号码.Name = "身份证号码";
			this.身份证号码.ReadOnly = true;
			// 
			// 称谓
			// 
			this.称谓.DataPropertyName = "称谓";
			dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			this.称谓.DefaultCellStyle = dataGridViewCellStyle8;
			this.称谓.HeaderText = "称谓";
			this.称谓.Name = "称谓";
			this.称谓.ReadOnly = true;
			// 
			// 入会日期
			// 
			this.入会日期.DataPropertyName = "入会日期";
			dataGridViewCellStyle9.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCellStyle9.Format = "D";
			dataGridViewCellStyle9.NullValue = null;
			this.入会日期.DefaultCellStyle = dataGridViewCellStyle9;
			this.入会日期.HeaderText = "入会日期";
			this.入会日期.Name = "入会日期";
			this.入会日期.ReadOnly = true;
			// 
			// QQ
			// 
			this.QQ.DataPropertyName = "QQ";
			dataGridViewCellStyle10.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			this.QQ.DefaultCellStyle = dataGridViewCellStyle10;
			this.QQ.HeaderText = "QQ";
			this.QQ.Name = "QQ";
			this.QQ.ReadOnly = true;
			// 
			// MSN
			// 
			this.MSN.DataPropertyName = "MSN";
			dataGridViewCellStyle11.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			this.MSN.DefaultCellStyle = dataGridViewCellStyle11;
			this.MSN.HeaderText = "MSN";
			this.MSN.Name = "MSN";
			this.MSN.ReadOnly = true;
			// 
			// 手机电话
			// 
			this.手机电话.DataPropertyName = "手机电话";
			dataGridViewCellStyle12.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			this.手机电话.DefaultCellStyle = dataGridViewCellStyle12;
			this.手机电话.HeaderText = "手机电话";
			this.手机电话.Name = "手机电话";
			this.手机电话.ReadOnly = true;
			// 
			// 当前总积分
			// 
			this.当前总积分.DataPropertyName = "当前总积分";
			dataGridViewCellStyle13.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
			dataGridViewCellStyle13.Format = "0.#######";
			this.当前总积分.DefaultCellStyle = dataGridViewCellStyle13;
			this.当前总积分.HeaderText = "当前总积分";
			this.当前总积分.Name = "当前总积分";
			this.当前总积分.ReadOnly = true;
			// 
			// 当前可用积分
			// 
			this.当前可用积分.DataPropertyName = "当前可用积分";
			dataGridViewCellStyle14.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
			dataGridViewCellStyle14.Format = "0.#######";
			this.当前可用积分.DefaultCellStyle = dataGridViewCellStyle14;
			this.当前可用积分.HeaderText = "当前可用积分";
			this.当前可用积分.Name = "当前可用积分";
			this.当前可用积分.ReadOnly = true;
			// 
			// 当前等级
			// 
			this.当前等级.DataPropertyName = "当前等级";
			dataGridViewCellStyle15.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			this.当前等级.DefaultCellStyle = dataGridViewCellStyle15;
			this.当前等级.HeaderText = "当前等级";
			this.当前等级.Name = "当前等级";
			this.当前等级.ReadOnly = true;
			// 
			// buttonOpenFind
			// 
			this.buttonOpenFind.Location = new System.Drawing.Point(359, 12);
			this.buttonOpenFind.Name = "buttonOpenFind";
			this.buttonOpenFind.Size = new System.Drawing.Size(88, 23);
			this.buttonOpenFind.TabIndex = 40;
			this.buttonOpenFind.Text = "打开查找&F";
			this.buttonOpenFind.MouseLeave += new System.EventHandler(this.buttonOpenFind_MouseLeave);
			this.buttonOpenFind.Click += new System.EventHandler(this.buttonOpenFind_Click);
			this.buttonOpenFind.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonOpenFind_MouseMove);
			this.buttonOpenFind.MouseHover += new System.EventHandler(this.buttonOpenFind_MouseHover);
			// 
			// panelFind
			// 
			this.panelFind.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
			this.panelFind.AutoScroll = true;
			this.panelFind.BackColor = System.Drawing.SystemColors.ActiveCaptionText;
			this.panelFind.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panelFind.Controls.Add(this.buttonFind);
			this.panelFind.Controls.Add(this.buttonClear);
			this.panelFind.Controls.Add(this.groupBox1);
			this.panelFind.Controls.Add(this.label12);
			this.panelFind.Location = new System.Drawing.Point(7, 43);
			this.panelFind.Name = "panelFind";
			this.panelFind.Size = new System.Drawing.Size(176, 446);
			this.panelFind.TabIndex = 80;
			this.panelFind.Visible = false;
			// 
			// buttonFind
			// 
			this.buttonFind.Location = new System.Drawing.Point(76, 463);
			this.buttonFind.Name = "buttonFind";
			this.buttonFind.Size = new System.Drawing.Size(75, 23);
			this.buttonFind.TabIndex = 230;
			this.buttonFind.Text = "查找&Enter";
			this.buttonFind.MouseLeave += new System.EventHandler(this.buttonFind_MouseLeave);
			this.buttonFind.Click += new System.EventHandler(this.buttonFind_Click);
			this.buttonFind.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonFind_MouseMove);
			this.buttonFind.MouseHover += new System.EventHandler(this.buttonFind_MouseHover);
			// 
			// buttonClear
			// 
			this.buttonClear.Location = new System.Drawing.Point(2, 463);
			this.buttonClear.Name = "buttonClear";
			this.buttonClear.Size = new System.Drawing.Size(68, 23);
			this.buttonClear.TabIndex = 220;
			this.buttonClear.Text = "清除条件&C";
			this.buttonClear.MouseLeave += new System.EventHandler(this.buttonClear_MouseLeave);
			this.buttonClear.Click += new System.EventHandler(this.buttonClear_Click);
			this.buttonClear.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonClear_MouseMove);
			this.buttonClear.MouseHover += new System.EventHandler(this.buttonClear_MouseHover);
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.label11);
			this.groupBox1.Controls.Add(this.numericUpDownDate);
			this.groupBox1.Controls.Add(this.label10);
			this.groupBox1.Controls.Add(this.numericUpDownMonth);
			this.groupBox1.Controls.Add(this.checkBoxBirthdate);
			this.groupBox1.Controls.Add(this.label9);
			this.groupBox1.Controls.Add(this.checkBoxMobilTel);
			this.groupBox1.Controls.Add(this.checkBoxName);
			this.groupBox1.Controls.Add(this.checkBoxBirthday);
			this.groupBox1.Controls.Add(this.checkBoxJoinDate);
			this.groupBox1.Controls.Add(this.comboBoxLevel);
			this.groupBox1.Controls.Add(this.label8);
			this.groupBox1.Controls.Add(this.label5);
			this.groupBox1.Controls.Add(this.label6);
			this.groupBox1.Controls.Add(this.dateTimePickerBirtdayTo);
			this.groupBox1.Controls.Add(this.dateTimePickerBirtdayFrom);
			this.groupBox1.Controls.Add(this.label7);
			this.groupBox1.Controls.Add(this.textBoxMobilTel);
			this.groupBox1.Controls.Add(this.label4);
			this.groupBox1.Controls.Add(this.textBoxName);
			this.groupBox1.Controls.Add(this.label3);
			this.groupBox1.Controls.Add(this.textBoxMIDTo);
			this.groupBox1.Controls.Add(this.label1);
			this.groupBox1.Controls.Add(this.label2);
			this.groupBox1.Controls.Add(this.textBoxMIDFrom);
			this.groupBox1.Controls.Add(this.label22);
			this.groupBox1.Controls.Add(this.label21);
			this.groupBox1.Controls.Add(this.dateTimePickerJoinDateTo);
			this.groupBox1.Controls.Add(this.label20);
			this.groupBox1.Controls.Add(this.dateTimePickerJoinDateFrom);
			this.groupBox1.Controls.Add(this.label23);
			this.groupBox1.Location = new System.Drawing.Point(2, 28);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(149, 429);
			this.groupBox1.TabIndex = 85;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "会员基本信息";
			// 
			// label11
			// 
			this.label11.AutoSize = true;
			this.label11.Location = new System.Drawing.Point(127, 360);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(17, 12);
			this.label11.TabIndex = 216;
			this.label11.Text = "日";
			this.label11.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// numericUpDownDate
			// 
			this.numericUpDownDate.Enabled = false;
			this.numericUpDownDate.Location = new System.Drawing.Point(88, 356);
			this.numericUpDownDate.Maximum = new decimal(new int[] {
            31,
            0,
            0,
            0});
			this.numericUpDownDate.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.numericUpDownDate.Name = "numericUpDownDate";
			this.numericUpDownDate.Size = new System.Drawing.Size(37, 21);
			this.numericUpDownDate.TabIndex = 215;
			this.numericUpDownDate.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.numericUpDownDate.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
			// 
			// label10
			// 
			this.label10.AutoSize = true;
			this.label10.Location = new System.Drawing.Point(68, 360);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(17, 12);
			this.label10.TabIndex = 214;
			this.label10.Text = "月";
			this.label10.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// numericUpDownMonth
			// 
			this.numericUpDownMonth.Enabled = false;
			this.numericUpDownMonth.Location = new System.Drawing.Point(33, 356);
			this.numericUpDownMonth.Maximum = new decimal(new int[] {
            12,
            0,
            0,
            0});
			this.numericUpDownMonth.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.numericUpDownMonth.Name = "numericUpDownMonth";
			this.numericUpDownMonth.Size = new System.Drawing.Size(32, 21);
			this.numericUpDownMonth.TabIndex = 213;
			this.numericUpDownMonth.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.numericUpDownMonth.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.numericUpDownMonth.ValueChanged += new System.EventHandler(this.numericUpDownMonth_ValueChanged);
			// 
			// checkBoxBirthdate
			// 
			this.checkBoxBirthdate.AutoSize = true;
			this.checkBoxBirthdate.Checked = true;
			this.checkBoxBirthdate.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBoxBirthdate.Location = new System.Drawing.Point(68, 335);
			this.checkBoxBirthdate.Name = "checkBoxBirthdate";
			this.checkBoxBirthdate.Size = new System.Drawing.Size(48, 16);
			this.checkBoxBirthdate.TabIndex = 212;
			this.checkBoxBirthdate.Text = "不限";
			this.checkBoxBirthdate.UseVisualStyleBackColor = true;
			this.checkBoxBirthdate.CheckedChanged += new System.EventHandler(this.checkBoxBirthdate_CheckedChanged);
			// 
			// label9
			// 
			this.label9.AutoSize = true;
			this.label9.Location = new System.Drawing.Point(5, 337);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(53, 12);
			this.label9.TabIndex = 211;
			this.label9.Text = "会员生日";
			this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// checkBoxMobilTel
			// 
			this.checkBoxMobilTel.AutoSize = true;
			this.checkBoxMobilTel.Checked = true;
			this.checkBoxMobilTel.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBoxMobilTel.Location = new System.Drawing.Point(68, 210);
			this.checkBoxMobilTel.Name = "checkBoxMobilTel";
			this.checkBoxMobilTel.Size = new System.Drawing.Size(72, 16);
			this.checkBoxMobilTel.TabIndex = 170;
			this.checkBoxMobilTel.Text = "精确相等";
			this.checkBoxMobilTel.UseVisualStyleBackColor = true;
			// 
			// checkBoxName
			// 
			this.checkBoxName.AutoSize = true;
			this.checkBoxName.Checked = true;
			this.checkBoxName.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBoxName.Location = new System.Drawing.Point(68, 161);
			this.checkBoxName.Name = "checkBoxName";
			this.checkBoxName.Size = new System.Drawing.Size(72, 16);
			this.checkBoxName.TabIndex = 150;
			this.checkBoxName.Text = "精确相等";
			this.checkBoxName.UseVisualStyleBackColor = true;
			// 
			// checkBoxBirthday
			// 
			this.checkBoxBirthday.AutoSize = true;
			this.checkBoxBirthday.Checked = true;
			this.checkBoxBirthday.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBoxBirthday.Location = new System.Drawing.Point(68, 259);
			this.checkBoxBirthday.Name = "checkBoxBirthday";
			this.checkBoxBirthday.Size = new System.Drawing.Size(48, 16);
			this.checkBoxBirthday.TabIndex = 180;
			this.checkBoxBirthday.Text = "不限";
			this.checkBoxBirthday.UseVisualStyleBackColor = true;
			this.checkBoxBirthday.CheckedChanged += new System.EventHandler(this.checkBoxBirthday_CheckedChanged);
			// 
			// checkBoxJoinDate
			// 
			this.checkBoxJoinDate.AutoSize = true;
			this.checkBoxJoinDate.Checked = true;
			this.checkBoxJoinDate.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBoxJoinDate.Location = new System.Drawing.Point(68, 13);
			this.checkBoxJoinDate.Name = "checkBoxJoinDate";
			this.checkBoxJoinDate.Size = new System.Drawing.Size(48, 16);
			this.checkBoxJoinDate.TabIndex = 90;
			this.checkBoxJoinDate.Text = "不限";
			this.checkBoxJoinDate.UseVisualStyleBackColor = true;
			this.checkBoxJoinDate.CheckedChanged += new System.EventHandler(this.checkBoxJoinDate_CheckedChanged);
			// 
			// comboBoxLevel
			// 
			this.comboBoxLevel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxLevel.FormattingEnabled = true;
			this.comboBoxLevel.Location = new System.Drawing.Point(33, 403);
			this.comboBoxLevel.Name = "comboBoxLevel";
			this.comboBoxLevel.Size = new System.Drawing.Size(110, 20);
			this.comboBoxLevel.TabIndex = 210;
			// 
			// label8
			// 
			this.label8.AutoSize = true;
			this.label8.Location = new System.Drawing.Point(5, 384);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(53, 12);
			this.label8.TabIndex = 76;
			this.label8.Text = "会员等级";
			this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(7, 307);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(23, 23);
			this.label5.TabIndex = 74;
			this.label5.Text = "到";
			this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// label6
			// 
			this.label6.Location = new System.Drawing.Point(7, 279);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(23, 23);
			this.label6.TabIndex = 73;
			this.label6.Text = "从";
			this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// dateTimePickerBirtdayTo
			// 
			this.dateTimePickerBirtdayTo.Enabled = false;
			this.dateTimePickerBirtdayTo.Location = new System.Drawing.Point(33, 308);
			this.dateTimePickerBirtdayTo.Name = "dateTimePickerBirtdayTo";
			this.dateTimePickerBirtdayTo.Size = new System.Drawing.Size(110, 21);
			this.dateTimePickerBirtdayTo.TabIndex = 200;
			// 
			// dateTimePickerBirtdayFrom
			// 
			this.dateTimePickerBirtdayFrom.Enabled = false;
			this.dateTimePickerBirtdayFrom.Location = new System.Drawing.Point(33, 281);
			this.dateTimePickerBirtdayFrom.Name = "dateTimePickerBirtdayFrom";
			this.dateTimePickerBirtdayFrom.Size = new System.Drawing.Size(110, 21);
			this.dateTimePickerBirtdayFrom.TabIndex = 190;
			// 
			// label7
			// 
			this.label7.AutoSize = true;
			this.label7.Location = new System.Drawing.Point(5, 261);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(53, 12);
			this.label7.TabIndex = 75;
			this.label7.Text = "出生日期";
			this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// textBoxMobilTel
			// 
			this.textBoxMobilTel.Location = new System.Drawing.Point(33, 232);
			this.textBoxMobilTel.Name = "textBoxMobilTel";
			this.textBoxMobilTel.Size = new System.Drawing.Size(110, 21);
			this.textBoxMobilTel.TabIndex = 175;
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(5, 212);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(41, 12);
			this.label4.TabIndex = 69;
			this.label4.Text = "手机号";
			this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// textBoxName
			// 
			this.textBoxName.Location = new System.Drawing.Point(33, 183);
			this.textBoxName.Name = "textBoxName";
			this.textBoxName.Size = new System.Drawing.Size(110, 21);
			this.textBoxName.TabIndex = 160;
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(5, 163);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(53, 12);
			this.label3.TabIndex = 67;
			this.label3.Text = "会员姓名";
			this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// textBoxMIDTo
			// 
			this.textBoxMIDTo.Location = new System.Drawing.Point(33, 134);
			this.textBoxMIDTo.Name = "textBoxMIDTo";
			this.textBoxMIDTo.Size = new System.Drawing.Size(110, 21);
			this.textBoxMIDTo.TabIndex = 140;
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(7, 132);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(23, 23);
			this.label1.TabIndex = 65;
			this.label1.Text = "到";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(7, 107);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(23, 23);
			this.label2.TabIndex = 64;
			this.label2.Text = "从";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// textBoxMIDFrom
			// 
			this.textBoxMIDFrom.Location = new System.Drawing.Point(33, 107);
			this.textBoxMIDFrom.Name = "textBoxMIDFrom";
			this.textBoxMIDFrom.Size = new System.Drawing.Size(110, 21);
			this.textBoxMIDFrom.TabIndex = 130;
			// 
			// label22
			// 
			this.label22.Location = new System.Drawing.Point(7, 61);
			this.label22.Name = "label22";
			this.label22.Size = new System.Drawing.Size(23, 23);
			this.label22.TabIndex = 61;
			this.label22.Text = "到";
			this.label22.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// label21
			// 
			this.label21.Location = new System.Drawing.Point(7, 33);
			this.label21.Name = "label21";
			this.label21.Size = new System.Drawing.Size(23, 23);
			this.label21.TabIndex = 60;
			this.label21.Text = "从";
			this.label21.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// dateTimePickerJoinDateTo
			// 
			this.dateTimePickerJoinDateTo.Enabled = false;
			this.dateTimePickerJoinDateTo.Location = new System.Drawing.Point(33, 62);
			this.dateTimePickerJoinDateTo.Name = "dateTimePickerJoinDateTo";
			this.dateTimePickerJoinDateTo.Size = new System.Drawing.Size(110, 21);
			this.dateTimePickerJoinDateTo.TabIndex = 120;
			// 
			// label20
			// 
			this.label20.AutoSize = true;
			this.label20.Location = new System.Drawing.Point(5, 92);
			this.label20.Name = "label20";
			this.label20.Size = new System.Drawing.Size(53, 12);
			this.label20.TabIndex = 58;
			this.label20.Text = "会员编号";
			this.label20.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// dateTimePickerJoinDateFrom
			// 
			this.dateTimePickerJoinDateFrom.Enabled = false;
			this.dateTimePickerJoinDateFrom.Location = new System.Drawing.Point(33, 35);
			this.dateTimePickerJoinDateFrom.Name = "dateTimePickerJoinDateFrom";
			this.dateTimePickerJoinDateFrom.Size = new System.Drawing.Size(110, 21);
			this.dateTimePickerJoinDateFrom.TabIndex = 100;
			// 
			// label23
			// 
			this.label23.AutoSize = true;
			this.label23.Location = new System.Drawing.Point(5, 15);
			this.label23.Name = "label23";
			this.label23.Size = new System.Drawing.Size(53, 12);
			this.label23.TabIndex = 62;
			this.label23.Text = "入会日期";
			this.label23.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label12
			// 
			this.label12.BackColor = System.Drawing.SystemColors.ButtonFace;
			this.label12.Dock = System.Windows.Forms.DockStyle.Top;
			this.label12.Location = new System.Drawing.Point(0, 0);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(157, 23);
			this.label12.TabIndex = 54;
			this.label12.Text = "查找条件";
			this.label12.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// buttonChangeMemberID
			// 
			this.buttonChangeMemberID.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.buttonChangeMemberID.Location = new System.Drawing.Point(271, 12);
			this.buttonChangeMemberID.Name = "buttonChangeMemberID";
			this.buttonChangeMemberID.Size = new System.Drawing.Size(88, 23);
			this.buttonChangeMemberID.TabIndex = 35;
			this.buttonChangeMemberID.Text = "改号/换卡&U";
			this.buttonChangeMemberID.MouseLeave += new System.EventHandler(this.buttonChangeMemberID_MouseLeave);
			this.buttonChangeMemberID.Click += new System.EventHandler(this.buttonChangeMemberID_Click);
			this.buttonChangeMemberID.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonChangeMemberID_MouseMove);
			this.buttonChangeMemberID.MouseHover += new System.EventHandler(this.buttonChangeMemberID_MouseHover);
			// 
			// FormMemberBaseInfo
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
			this.CancelButton = this.buttonClose;
			this.ClientSize = new System.Drawing.Size(780, 499);
			this.Controls.Add(this.buttonChangeMemberID);
			this.Controls.Add(this.labelKeyTip);
			this.Controls.Add(this.buttonNew);
			this.Controls.Add(this.buttonOpenFind);
			this.Controls.Add(this.buttonDelete);
			this.Controls.Add(this.buttonClose);
			this.Controls.Add(this.buttonModify);
			this.Controls.Add(this.buttonHelp);
			this.Controls.Add(this.panelFind);
			this.Controls.Add(this.dataGridViewList);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MinimumSize = new System.Drawing.Size(654, 169);
			this.Name = "FormMemberBaseInfo";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "会员基本信息";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.Activated += new System.EventHandler(this.FormMemberBaseInfo_Activated);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormMemberBaseInfo_KeyDown);
			this.Load += new System.EventHandler(this.FormMemberBaseInfo_Load);
			this.contextMenuStrip.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dataGridViewList)).EndInit();
			this.panelFind.ResumeLayout(false);
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownDate)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownMonth)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
        /// <summary>
        /// The column fields carry the same names as their header texts. The code reads cells by
        /// column index, not through these fields.
        /// </summary>
        private DataGridViewTextBoxColumn 会员编号;
        private DataGridViewTextBoxColumn 姓名;
        private DataGridViewTextBoxColumn 身份证号码;
        private DataGridViewTextBoxColumn 称谓;
        private DataGridViewTextBoxColumn 入会日期;
        private DataGridViewTextBoxColumn QQ;
        private DataGridViewTextBoxColumn MSN;
        private DataGridViewTextBoxColumn 手机电话;
        private DataGridViewTextBoxColumn 当前总积分;
        private DataGridViewTextBoxColumn 当前可用积分;
        private DataGridViewTextBoxColumn 当前等级;
        #region UI
        /// <summary>
        /// This is the mouse position in form coordinates, used to place the key tip.
        /// </summary>
        private int MouseX;			//鼠标指针X轴位置
		/// <summary>
		/// For toolbar buttons only the button's Left is added to the X offset. Find-panel buttons
		/// add both panel and button offsets.
		/// </summary>
		private int MouseY;			//鼠标指针Y轴位置
		/// <summary>
		/// Runs before the first Activated event and sets up the permission state that
		/// EnableButtons later respects.
		/// </summary>
		private void FormMemberBaseInfo_Load(object sender, System.EventArgs e)
		{
            // KeyPreview lets FormMemberBaseInfo_KeyDown see keys before the focused control does.
            KeyPreview = true;
			// Without modify permission, modify and delete are disabled here and stay disabled
			// when EnableButtons(true) runs later.
			if (!FormMain.currentStaffModifyPermission)
			{
				buttonModify.Enabled = false;
				buttonDelete.Enabled = false;
				删除ToolStripMenuItem.Enabled = false;
				修改ToolStripMenuItem.Enabled = false;
			}
            // Repaints the form so it is drawn before the slow first load in Activated.
            Refresh();
		}

		private void FormMemberBaseInfo_Activated(object sender, System.EventArgs e)
		{
			// Activated fires each time the form regains focus. The flag limits the initial layout
			// and load to the first activation.
			if (FirstActive)
			{
				FirstActive = false;
				
				// "管理" is management mode. Any other value makes the form a member picker.
				if (RunningMode == "管理")
				{
					WindowState = FormWindowState.Maximized;
				}
				
				//调整列宽
				Layoutting = true;
				ClassLibraryCommon.ClassInterface.ResizeDataGridView(ref dataGridViewList);
				Layoutting = false;
				Refresh();

				// Buttons stay disabled during the first load, so no action runs against a
				// half-filled list.
				EnableButtons(false);
				// The wait message stays up for the whole load. It is hidden after
				// RefreshMemberBaseInfoList returns, including when that method has already shown
				// its failure box.
				ClassLibraryCommon.ClassWaitMessage ccWaitMessage = new ClassLibraryCommon.ClassWaitMessage("正在装载数据，请稍候......");
				ccWaitMessage.Show();
				RefreshMemberBaseInfoList();
				ccWaitMessage.Hide();
				EnableButtons(true);
				// Focus goes to the grid so that Enter, Insert and Delete reach
				// dataGridViewList_KeyDown.
				dataGridViewList.Focus();
			}
		}
		
		private void buttonNew_Click(object sender, System.EventArgs e)
		{
			// An empty member number opens the input dialog for a new member. Modify passes the
			// selected number instead.
			FormInputMemberBaseInfo frmInputMemberBaseInfo = new FormInputMemberBaseInfo(this, "");
			// The dialog is modal, so focus returns to the grid only after the dialog closes.
			frmInputMemberBaseInfo.ShowDialog(this);
			dataGridViewList.Focus();
		}

		private void buttonModify_Click(object sender, System.EventArgs e)
		{
			if (dataGridViewList.CurrentRow != null)			
			{
				// Column 0 shows the member number, which is bound to the 往来单位名称 field.
				string MemberID = dataGridViewList[0, dataGridViewList.CurrentCellAddress.Y].Value as string;
				MemberID = MemberID.Trim();

				// The trimmed number is passed, so the dialog opens the selected member for
				// editing instead of a blank new one.
				FormInputMemberBaseInfo frmInputMemberBaseInfo = new FormInputMemberBaseInfo(this, MemberID);
				frmInputMemberBaseInfo.ShowDialog(this);
				dataGridViewList.Focus();
			}
			else
			{
				MessageBox.Show(this,"请先选择需要修改的会员。", "提示", 
					System.Windows.Forms.MessageBoxButtons.OK, 
					System.Windows.Forms.MessageBoxIcon.Information);
			}
		}
		#endregion
		#region 函数
		private void buttonDelete_Click(object sender, System.EventArgs e)
		{
			if (dataGridViewList.CurrentRow != null)
			{
				string MemberID = dataGridViewList[0, dataGridViewList.CurrentCellAddress.Y].Value as string;
				MemberID = MemberID.Trim();

				// Any answer other than Yes leaves both the database and the list untouched.
				if (MessageBox.Show(this,"是否删除会员 “" + MemberID + "” 的会员信息？", "请确认删除",
					System.Windows.Forms.MessageBoxButtons.YesNo, 
					System.Windows.Forms.MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes)
				{
					// The form is repainted after the confirm box closes and before the delete
					// runs.
					Refresh();
					DeleteMemberBaseInfo(MemberID);
				}
			}
			else
			{
				MessageBox.Show(this,"请先选择需要删除/销卡的会员。", "提示", 
					System.Windows.Forms.MessageBoxButtons.OK, 
					System.Windows.Forms.MessageBoxIcon.Information);
			}		
		}
		
		/// <summary>
		/// Runs three steps in order: the usage check, the delete through the shared list, and the
		/// removal of the local row. Every failure path hides the wait message before its message
		/// box, so the two never overlap.
		/// </summary>
		private void DeleteMemberBaseInfo(string MemberID)
		{
			// Starts empty so that a non-empty value after MemberIDUsed can only have come from
			// that call.
			string ErrorMessage = "";
			ClassLibraryCommon.ClassWaitMessage ccWaitMessage = new ClassLibraryCommon.ClassWaitMessage("正在删除数据，请稍候......");
			ccWaitMessage.Show();

			// A member that already has business data cannot be deleted. When this returns false,
			// a non-empty ErrorMessage means the check itself failed, not that the member is
			// unused.
			if (FormMain.MemberBaseInfo.MemberIDUsed(MemberID, ref ErrorMessage))
			{
				ccWaitMessage.Hide();
				MessageBox.Show(this, "系统中已经存在该会员的业务数据，您不能再删除这个会员。", "删除操作无效", 
					MessageBoxButtons.OK, MessageBoxIcon.Information);
				return;
			}
			if (ErrorMessage == "")
			{
				if (FormMain.MemberBaseInfo.Delete(MemberID, ref ErrorMessage))
				{
					ccWaitMessage.Hide();
					// The database row is gone, so only the local row is removed. The row now at
					// the current index is then highlighted.
					DeleteDS(MemberID);

					// CurrentCellAddress is read after the removal, so it shows wherever the grid
					// moved the current cell once the row disappeared.
					int CurrentRow = dataGridViewList.CurrentCellAddress.Y;
					// The index is -1 when the list became empty.
					if (CurrentRow >= 0)
					{
						dataGridViewList.Rows[CurrentRow].Selected = true;
					}
				}
				else
				{
					ccWaitMessage.Hide();
					MessageBox.Show(this, ErrorMessage, "删除会员基本信息失败", 
						MessageBoxButtons.OK, MessageBoxIcon.Information);
				}
			}
			else
			{
				ccWaitMessage.Hide();
				MessageBox.Show(this, ErrorMessage, "检查会员当前状态失败", 
					MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
		}

		private void buttonClose_Click(object sender, System.EventArgs e)
		{
			Close();
		}
		/// <summary>
		/// On a failed load DS and the grid keep their previous contents, and only the error box is
		/// shown.
		/// </summary>
		public void RefreshMemberBaseInfoList()
		{
			string ErrorMessage = "";
            // The flag given to the constructor is handed to the shared member list before every
            // load.
            FormMain.MemberBaseInfo.Loaded = isLoaded;
            if (FormMain.MemberBaseInfo.Load(ref ErrorMessage))
			{
				//获取查找名单
				dataGridViewList.AutoGenerateColumns = false;
				DS.Clear();
				// The grid works on its own copy. AddDS, UpdateDS, DeleteDS and the filter change
				// this copy and never the shared FormMain list.
				DS = FormMain.MemberBaseInfo.MemberBaseInfoListDS.Copy();
				dataGridViewList.DataSource = DS;
				// The grid binds to the first table by name, and the rest of the form always works
				// on Tables[0].
				dataGridViewList.DataMember = DS.Tables[0].TableName;
			}
			else
			{
				// The fixed error code is appended after whatever message the loader returned.
				ErrorMessage = ErrorMessage + "错误代码：0701161816。装载会员基本信息列表失败。\n";
				MessageBox.Show(this, ErrorMessage, "装载会员基本信息列表失败", 
					MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
		}

		private void EnableButtons(bool State)
		{
			// When the member function is not "开启", adding, editing, deleting and card changes
			// stay off and their menu items are hidden. Only find, help and close follow State.
			if (FormMain.SystemParameter.MemberFunctionState == "开启")
			{
                // The new button and the add menu item follow State without any permission check.
                buttonNew.Enabled = State;
                contextMenuStrip.Items[0].Visible = true;
				// When enabling without modify permission, modify and delete are left as they are,
				// so they stay disabled as set in Load.
				if (!State)				//必须时用户界面的验证不起作用时也要禁止相应操作
				{
					buttonModify.Enabled = State;
					contextMenuStrip.Items[1].Visible = true;
					buttonDelete.Enabled = State;
					contextMenuStrip.Items[2].Visible = true;
				}
				else
				if (FormMain.currentStaffModifyPermission)
				{
					buttonModify.Enabled = State;
					contextMenuStrip.Items[1].Visible = true;
					buttonDelete.Enabled = State;
					contextMenuStrip.Items[2].Visible = true;
				}
				// Under "开启", card change, find, help and close follow State whether or not the
				// staff member has modify permission.
				buttonChangeMemberID.Enabled = State;

				buttonOpenFind.Enabled = State;
				
				buttonHelp.Enabled = State;
				buttonClose.Enabled = State;
			}
			else
			{
				buttonNew.Enabled = false;
                contextMenuStrip.Items[0].Visible = false;
                buttonModify.Enabled = false;
                contextMenuStrip.Items[1].Visible = false;
                buttonDelete.Enabled = false;
                contextMenuStrip.Items[2].Visible = false;
				buttonChangeMemberID.Enabled = false;
				
				buttonOpenFind.Enabled = State;
				
				buttonHelp.Enabled = State;
				buttonClose.Enabled = State;
			}
		}

		/// <summary>
		/// Moving CurrentCell fires CurrentCellChanged, so in picker mode a call to SelectRow also
		/// publishes the matched member number.
		/// </summary>
		public void SelectRow(string MemberID)
		{
			for (int i = 0; i < dataGridViewList.RowCount; i++)
			{
				// Matching ignores case. The first match becomes current, and if nothing matches
				// the selection is unchanged.
				if (MemberID.ToUpper() == dataGridViewList[0, i].Value.ToString().ToUpper())
				{
					dataGridViewList.CurrentCell = dataGridViewList[0, i];
					break;
				}
			}			
		}
		/// <summary>
		/// A right click prepares the context menu for the row under the mouse. A left click on a
		/// header saves the key used to restore the cursor after sorting.
		/// </summary>
		private void dataGridViewList_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (e.Button == System.Windows.Forms.MouseButtons.Right)
			{
				//选取鼠标下的行
				System.Windows.Forms.DataGridView.HitTestInfo HTI = dataGridViewList.HitTest(e.X,e.Y);
				if (HTI.RowIndex >= 0)
				{
					if (buttonModify.Enabled)
					{
						// Items are made visible only when their button is enabled. If modify is
						// disabled, an item hidden by an earlier click on an empty area stays
						// hidden on a later click on a row.
						contextMenuStrip.Items[1].Visible = true;
					}
					if (buttonDelete.Enabled)
					{
						contextMenuStrip.Items[2].Visible = true;
					}
					// Right-clicking an unselected row makes it current, so the menu acts on the
					// row under the mouse. A row index below zero (header or empty area) hides
					// modify and delete instead.
					if (!dataGridViewList.Rows[HTI.RowIndex].Selected)
					{
						dataGridViewList.CurrentCell = dataGridViewList[0, HTI.RowIndex];
					}
				}
				else
				{
					contextMenuStrip.Items[1].Visible = false;
					contextMenuStrip.Items[2].Visible = false;
				}
			}
            else if (e.Button == System.Windows.Forms.MouseButtons.Left)
            {
                System.Windows.Forms.DataGridView.HitTestInfo HTI = dataGridViewList.HitTest(e.X, e.Y);
                // The CurrentCell check covers an empty grid, where there is no current row whose
                // number could be saved.
                if (HTI.Type == System.Windows.Forms.DataGridViewHitTestType.ColumnHeader
                    && dataGridViewList.CurrentCell != null)
                {
                    // A header click is about to sort. The current member number is saved so that
                    // the Sorted event can put the cursor back on the same member.
                    CurrentKeyValue = dataGridViewList[0, dataGridViewList.CurrentCellAddress.Y].Value as string;
                }
            }
		}

		/// <summary>
		/// The menu items reuse the button handlers, so the same selection checks and prompts
		/// apply.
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
		/// A header double-click has row index -1 and is ignored. In picker mode the member has
		/// already been published by CurrentCellChanged, so closing is enough.
		/// </summary>
		private void dataGridViewList_CellDoubleClick(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
		{
			if (e.RowIndex >=0)
			{
				if (RunningMode == "管理")
				{
                    if (buttonModify.Enabled && buttonModify.Enabled)
                    {
                        buttonModify_Click(sender, e);
                    }
				}
				else
				{
					Close();
				}
			}
		}

		private void dataGridViewList_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// Because of KeyPreview the form's KeyDown sees Enter first. It marks only Alt+Enter
			// as handled, so a plain Enter still reaches this handler.
			if (e.KeyCode == Keys.Return)	//Enter
			{
				if (RunningMode == "管理")
				{
					if (buttonModify.Enabled)		//修改
					{
						buttonModify_Click(sender, e);
					}
				}
				else
				{
					// Picker mode: Enter closes the form with the current member already published
					// to FormMain.ChoosedMemberID.
					e.Handled = true;
					Close();
				}
			}
			else
			if (e.KeyCode == Keys.Insert)			//Insert
			{
				// Insert opens the new-member dialog in both modes.
				buttonNew_Click(sender, e);
			}
			else
			if (e.KeyCode == Keys.Delete)			//Delete
			{
				// Delete goes through the button's enabled state, which reflects both permission
				// and the member function setting.
				if (buttonDelete.Enabled)
				{
					buttonDelete_Click(sender, e);
				}
			}
		}
		/// <summary>
		/// Only Enter is handled here. Other keys pass on to the focused control.
		/// </summary>
		private void FormMemberBaseInfo_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (e.KeyCode == System.Windows.Forms.Keys.Return)
			{
				if (e.Alt)
				{
					buttonFind_Click(sender, e);
					e.Handled = true;
				}
                else
                {
                    // With KeyPreview on, the form sees Enter first. Alt+Enter runs the search,
                    // and plain Enter moves focus to the next control.
                    SendKeys.Send("{TAB}");
                }
			}
		}
		
		/// <summary>
		/// The row is taken from the shared list, so that list must already contain the member.
		/// ImportRow copies its values into DS. Nothing is added when no row matches, and the
		/// method does not check whether DS already holds the number.
		/// </summary>
		public void AddDS(string MemberID)
		{
			DataRow[] DR;
			// Quotes are doubled so that a member number containing an apostrophe still forms a
			// valid filter literal. Only the first matching row is imported.
			string strExpr ="往来单位名称='" + EscapeFilterValue(MemberID) + "'";
			DR = FormMain.MemberBaseInfo.MemberBaseInfoListDS.Tables[0].Select(strExpr);
			if(DR.Length > 0)
			{
				DataRow dr = DR[0];
				DS.Tables[0].ImportRow(dr);
			}
		}
		/// <summary>
		/// Only the local copy changes. For example, OldMID " a01 " still matches a stored "A01".
		/// When no row matches, DS is left unchanged.
		/// </summary>
		public void UpdateDS(string OldMID, string MID, string MemberName, string Password, string ID, string Sex, 
			string Title, DateTime JionDate, DateTime Birthday, string Email, string QQ, string MSN, string Tel, string MobTel,
			string PostCode, string Address, string MemberLevel, string Memo)
		{
			for (int i = 0; i < DS.Tables[0].Rows.Count; i++)
			{
				// Matching ignores case and surrounding spaces. OldMID is used because the member
				// number itself may be replaced. Only the first match is updated.
				if (DS.Tables[0].Rows[i]["往来单位名称"].ToString().Trim().ToUpper()== OldMID.Trim().ToUpper())
				{
					DS.Tables[0].Rows[i]["往来单位名称"] = MID;
					DS.Tables[0].Rows[i]["姓名"] = MemberName;
					DS.Tables[0].Rows[i]["密码"] = Password;
					DS.Tables[0].Rows[i]["身份证号"] = ID;
					DS.Tables[0].Rows[i]["性别"] = Sex;
					DS.Tables[0].Rows[i]["称谓"] = Title;
					DS.Tables[0].Rows[i]["入会日期"] = JionDate;
					DS.Tables[0].Rows[i]["生日"] = Birthday;
					DS.Tables[0].Rows[i]["email"] = Email;
					DS.Tables[0].Rows[i]["QQ"] = QQ;
					DS.Tables[0].Rows[i]["MSN"] = MSN;
					DS.Tables[0].Rows[i]["联系电话"] = Tel;
					DS.Tables[0].Rows[i]["手机电话"] = MobTel;
					DS.Tables[0].Rows[i]["邮政编码"] = PostCode;
					DS.Tables[0].Rows[i]["邮政地址"] = Address;
					DS.Tables[0].Rows[i]["当前等级"] = MemberLevel;
					DS.Tables[0].Rows[i]["说明"] = Memo;
					break;
				}
			}
		}
		/// <summary>
		/// Matching trims and ignores case, the same as UpdateDS. If nothing matches, DS is left
		/// unchanged.
		/// </summary>
		public void DeleteDS(string MemberID)
		{
			for (int i = 0; i < DS.Tables[0].Rows.Count; i++)
			{
				if (DS.Tables[0].Rows[i]["往来单位名称"].ToString().Trim().ToUpper()== MemberID.Trim().ToUpper())
				{
					// The loop breaks right after RemoveAt, so the index shift from the removal is
					// never seen.
					DS.Tables[0].Rows.RemoveAt(i);
					break;
				}
			}
		}
		
		private void dataGridViewList_ColumnWidthChanged(object sender, System.Windows.Forms.DataGridViewColumnEventArgs e)
		{
			// ResizeDataGridView changes column widths, and that raises this event again. The flag
			// stops that re-entry.
			if (!Layoutting)
			{
				Layoutting = true;
				ClassLibraryCommon.ClassInterface.ResizeDataGridView(ref dataGridViewList);
				Layoutting = false;
			}
		}

		/// <summary>
		/// The key restored here was saved by the left-button branch of dataGridViewList_MouseDown
		/// just before the header click sorted the rows.
		/// </summary>
		private void dataGridViewList_Sorted(object sender, System.EventArgs e)
		{
			SetListFoucs();
		}
		/// <summary>
		/// Scans from the top, so with duplicate numbers the first row in the new order wins.
		/// </summary>
		private void SetListFoucs()
		{
			for (int i = 0; i < dataGridViewList.RowCount; i++)
			{
				// This is an exact, case-sensitive match against the saved key. If nothing
				// matches, the current cell stays wherever the sort left it.
				if (dataGridViewList[0, i].Value.ToString() == CurrentKeyValue)
				{
					dataGridViewList.CurrentCell = dataGridViewList[0, i];
					break;
				}
			}
		}

		private void buttonHelp_Click(object sender, System.EventArgs e)
		{
			MessageBox.Show("帮助文档正在制作中，请随时关注浩莲网站。");
		}
		
		/// <summary>
		/// True only while ResizeDataGridView runs. The column width handler checks it.
		/// </summary>
		private bool Layoutting = false;
		/// <summary>
		/// Every resize of the grid, including the moves made by the find panel, refits the columns
		/// under the flag.
		/// </summary>
		private void dataGridViewList_Resize(object sender, System.EventArgs e)
		{
			Layoutting = true;
			ClassLibraryCommon.ClassInterface.ResizeDataGridView(ref dataGridViewList);
			Layoutting = false;
		}

		private void dataGridViewList_CurrentCellChanged(object sender, System.EventArgs e)
		{
			// In any mode other than "管理" the form acts as a picker. Each move of the current cell
			// publishes the member number, so the caller reads the last highlighted member after
			// the form closes.
			if (RunningMode != "管理")
			{
				if (dataGridViewList.CurrentCell != null)
				{
					if (dataGridViewList[0, dataGridViewList.CurrentCellAddress.Y].Value != null)
					{
						// The value is trimmed before it is published, the same as in the modify
						// and delete handlers.
						FormMain.ChoosedMemberID = dataGridViewList[0, dataGridViewList.CurrentCellAddress.Y].Value.ToString().Trim();
					}
				}
		
			}
		}
		#endregion

		#region 查找模块
		/// <summary>
		/// Keeps the grid's Left from before the find panel opened, so closing the panel can put it
		/// back.
		/// </summary>
		private int DX;
		/// <summary>
		/// Set once the level list has loaded. Later openings of the panel skip the load.
		/// </summary>
		private bool FinderBaseInfoLoaded = false;

		private void buttonOpenFind_Click(object sender, System.EventArgs e)
		{
			// The button text is the only open/closed state. Changing either caption here or in
			// the designer breaks the toggle.
			if (buttonOpenFind.Text=="打开查找&F")
			{
				// The member level list loads only once for the form's lifetime.
				if (!FinderBaseInfoLoaded)
				{
					ClassLibraryCommon.ClassWaitMessage ccWaitMessage_Finder = new ClassLibraryCommon.ClassWaitMessage("正在装载数据，请稍候......");
					ccWaitMessage_Finder.Show();
					LoadFinderBaseInfo();
					FinderBaseInfoLoaded = true;
					ccWaitMessage_Finder.Hide();
				}
				buttonOpenFind.Text = "关闭查找&F";
				panelFind.Show();
				// With the designer sizes, the grid moves from Left 7 to 7 + 176 = 183 and its
				// width drops from 766 to 590. Closing the panel reverses both.
				DX = dataGridViewList.Left;
				// The grid moves right and narrows by the panel's width, and DX keeps its old
				// Left. Closing restores both, so the panel width must not change while it is
				// open.
				dataGridViewList.Left = panelFind.Location.X + panelFind.Size.Width;
				dataGridViewList.Width = dataGridViewList.Width - panelFind.Size.Width;
				panelFind.Top = dataGridViewList.Top;
				panelFind.Height = dataGridViewList.Height;

				//调整列宽
				Layoutting = true;
				ClassLibraryCommon.ClassInterface.ResizeDataGridView(ref dataGridViewList);
				Layoutting = false;
				// The criteria are reset every time the panel opens.
				buttonClear_Click(sender, e);
				dateTimePickerJoinDateFrom.Focus();
			}
			else
			{
				buttonOpenFind.Text = "打开查找&F";
				panelFind.Hide();
				// The width is restored before Left, using the same panel width that was
				// subtracted on opening.
				dataGridViewList.Width = dataGridViewList.Width + panelFind.Size.Width;
				dataGridViewList.Left = DX;
				panelFind.Top = dataGridViewList.Top;

				//调整列宽
				Layoutting = true;
				ClassLibraryCommon.ClassInterface.ResizeDataGridView(ref dataGridViewList);
				Layoutting = false;

				// Closing the panel reloads the full list, which drops any filtered result.
				RefreshMemberBaseInfoList();
			}
		}

		/// <summary>
		/// Selecting index 0 gives the level box the same starting value that buttonClear_Click
		/// resets it to.
		/// </summary>
		private void LoadFinderBaseInfo()
		{
			LoadMemberLevelList();
			if (comboBoxLevel.Items.Count > 0)
			{
				comboBoxLevel.SelectedIndex=0;
			}
		}
		private void LoadMemberLevelList()
		{
			string ErrorMessage = "";
			// On failure the combo box stays empty, so its text is "" and FillDSByFilter adds no
			// level clause.
			if (FormMain.MemberLevel.Load(ref ErrorMessage))
			{
				FormMain.MemberLevel.FillComboBox(ref comboBoxLevel);
			}
			else
			{
				ErrorMessage = ErrorMessage + "错误代码：0703281014。装载会员等级列表失败。\n";
				MessageBox.Show(this, ErrorMessage, "装载会员等级列表失败", 
					MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
		}
		
		/// <summary>
		/// The name and mobile exact-match boxes and the birth month/day box keep whatever state
		/// they had.
		/// </summary>
		private void buttonClear_Click(object sender, System.EventArgs e)
		{
			textBoxMIDFrom.Text = "";							//用空字串清楚TextBox数据源MIDFrom
			textBoxMIDTo.Text = "";								//用空字串清除TextBox数据源MIDTo
			textBoxName.Text = "";
			textBoxMobilTel.Text = "";
			if (comboBoxLevel.Items.Count > 0)
			{
				comboBoxLevel.SelectedIndex=0;
			}
			// Setting Checked fires CheckedChanged only if the value changes, and that handler
			// disables the matching pickers.
			checkBoxBirthday.Checked = true;
			checkBoxJoinDate.Checked = true;
		}

		/// <summary>
		/// The tip is placed 20 pixels right of and 20 below the last pointer position recorded by
		/// MouseMove.
		/// </summary>
		private void buttonNew_MouseHover(object sender, System.EventArgs e)
		{
			labelKeyTip.Left = MouseX+20;
			labelKeyTip.Top = MouseY+20;
			labelKeyTip.Text = "Alt+N";
			labelKeyTip.Show();
		}
		private void buttonNew_MouseLeave(object sender, System.EventArgs e)
		{
			labelKeyTip.Hide();
		}
		private void buttonNew_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// e.X is relative to the button, so adding the button's Left turns it into a form X
			// coordinate.
			MouseX = e.X + buttonNew.Left;
			MouseY = e.Y;
		}

		private void buttonModify_MouseHover(object sender, System.EventArgs e)
		{
			labelKeyTip.Left = MouseX+20;
			labelKeyTip.Top = MouseY+20;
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
			labelKeyTip.Left = MouseX+20;
			labelKeyTip.Top = MouseY+20;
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

		private void buttonChangeMemberID_MouseHover(object sender, System.EventArgs e)
		{
			labelKeyTip.Left = MouseX+20;
			labelKeyTip.Top = MouseY+20;
			labelKeyTip.Text = "Alt+U";
			labelKeyTip.Show();
		}
		private void buttonChangeMemberID_MouseLeave(object sender, System.EventArgs e)
		{
			labelKeyTip.Hide();
		}
		private void buttonChangeMemberID_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			MouseX = e.X + buttonChangeMemberID.Left;
			MouseY = e.Y;
		}

		private void buttonHelp_MouseHover(object sender, System.EventArgs e)
		{
			labelKeyTip.Left = MouseX+20;
			labelKeyTip.Top = MouseY+20;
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
			labelKeyTip.Left = MouseX+20;
			labelKeyTip.Top = MouseY+20;
			labelKeyTip.Text = "Alt+Q";
			labelKeyTip.Show();
		}
		private void buttonClose_MouseLeave(object sender, System.EventArgs e)
		{
			labelKeyTip.Hide();
		}
		private void buttonClose_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// The extra -64 places the tip 44 pixels left of the pointer, since -64 + 20 = -44.
			// This keeps the 62-pixel label left of the right-anchored button.
			MouseX = e.X + buttonClose.Left - 64;
			MouseY = e.Y;
		}

		private void buttonOpenFind_MouseHover(object sender, System.EventArgs e)
		{
			labelKeyTip.Left = MouseX+20;
			labelKeyTip.Top = MouseY+20;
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

		private void buttonClear_MouseHover(object sender, System.EventArgs e)
		{
			labelKeyTip.Left = MouseX+20;
			// The find-panel tips sit only 10 pixels below the pointer instead of 20.
			labelKeyTip.Top = MouseY+10;
			labelKeyTip.Text = "Alt+C";
			labelKeyTip.Show();
		}
		private void buttonClear_MouseLeave(object sender, System.EventArgs e)
		{
			labelKeyTip.Hide();
		}
		private void buttonClear_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// The key tip belongs to the form, so the mouse position inside the find panel adds
			// the panel's offset.
			MouseX = e.X + buttonClear.Left + panelFind.Left;
			MouseY = e.Y + panelFind.Top + buttonClear.Top;
		}
		
		private void buttonFind_MouseHover(object sender, System.EventArgs e)
		{
			labelKeyTip.Left = MouseX+20;
			labelKeyTip.Top = MouseY+10;
			labelKeyTip.Text = "Alt+Enter";
			labelKeyTip.Show();
		}
		private void buttonFind_MouseLeave(object sender, System.EventArgs e)
		{
			labelKeyTip.Hide();
		}
		private void buttonFind_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			MouseX = e.X + buttonFind.Left + panelFind.Left;
			MouseY = e.Y + panelFind.Top + buttonFind.Top;
		}

		/// <summary>
		/// Reloads the shared list, then validates the criteria, then refills DS with the matches.
		/// With no criteria set, the whole list is shown.
		/// </summary>
		private void buttonFind_Click(object sender, System.EventArgs e)
		{
			string ErrorMessage = "";

			// The reload makes the search run against current data instead of the list from the
			// form's first load.
			if (FormMain.MemberBaseInfo.Load(ref ErrorMessage))
			{
				if (WhereDataValid(ref ErrorMessage))
				{
					FillDSByFilter();
					// FillDSByFilter has already emptied DS, so the grid is blank when this
					// message appears.
					if (dataGridViewList.RowCount == 0)
					{
						MessageBox.Show(this,"没有找到符合条件的任何信息。",
							"提示信息",
							System.Windows.Forms.MessageBoxButtons.OK,
							System.Windows.Forms.MessageBoxIcon.Information);
					}
				}
				else
				{
					MessageBox.Show(this, ErrorMessage, "指定的条件无效",
						System.Windows.Forms.MessageBoxButtons.OK,
						System.Windows.Forms.MessageBoxIcon.Information);
					return;
				}
			}
			else
			{
				ErrorMessage = ErrorMessage + "错误代码：0703281106。装载会员基本信息列表失败。\n";
				MessageBox.Show(this, ErrorMessage, "装载会员基本信息列表失败",
					System.Windows.Forms.MessageBoxButtons.OK,
					System.Windows.Forms.MessageBoxIcon.Information);
			}
		}
		/// <summary>
		/// Empty bounds are skipped. A bound is first checked by IsValidNumber, and only a numeric
		/// bound reaches IsValidMID. The date ranges and the level are not checked here.
		/// </summary>
		private bool WhereDataValid(ref string ErrorMessage)
		{
			bool Valid = true;
			ErrorMessage = "";				//清空错误信息
			
			//检查会员编号范围
			string MIDErrorMessage = "";
			string MIDFrom = textBoxMIDFrom.Text.Trim();
			if (MIDFrom != "")
			{
				// A bound must be numeric and pass IsValidMID. On failure, an empty
				// MIDErrorMessage means the number is invalid, and a non-empty one means the check
				// itself failed.
				if (ClassLibraryCommon.ClassData.IsValidNumber(MIDFrom))
				{
					if (!FormMain.MemberBaseInfo.IsValidMID(MIDFrom, ref MIDErrorMessage))
					{
						if (MIDErrorMessage == "")
						{
							ErrorMessage = ErrorMessage + "“会员编号范围”的最小范围必须为有效的会员编号。\n";
						}
						else
						{
							ErrorMessage = ErrorMessage + "检查“会员编号范围”的最小范围时出错。\n";
						}
					}
				}
				else
				{
					ErrorMessage = ErrorMessage + "“会员编号范围”的最小范围必须为有效的会员编号。\n";
				}
			}
			// Reset so that an error from checking the lower bound is not read as a failure of the
			// upper-bound check.
			MIDErrorMessage = "";
			string MIDTo = textBoxMIDTo.Text.Trim();
			if (MIDTo != "")
			{
				if (ClassLibraryCommon.ClassData.IsValidNumber(MIDTo))
				{
					if (!FormMain.MemberBaseInfo.IsValidMID(MIDTo, ref MIDErrorMessage))
					{
						if (MIDErrorMessage == "")
						{
							ErrorMessage = ErrorMessage + "“会员编号范围”的最大范围必须为有效的会员编号。\n";
						}
						else
						{
							ErrorMessage = ErrorMessage + "检查“会员编号范围”的最大范围时出错。\n";
						}
					}
				}
				else
				{
					ErrorMessage = ErrorMessage + "“会员编号范围”的最大范围必须为有效的会员编号。\n";
				}
			}
			//检查会员姓名
			ClassLibraryCommon.ClassData.CheckStringLength(textBoxName.Text.Trim(), 10, "会员姓名", ref ErrorMessage);
			ClassLibraryCommon.ClassData.CheckStringLength(textBoxMobilTel.Text.Trim(), 50, "手机号", ref ErrorMessage);

			if (ErrorMessage != "")
			{
				// All problems are collected into one message under a single header and shown
				// together.
				ErrorMessage = "请检查以下项目：\n" + ErrorMessage;
				Valid = false;
			}
			return Valid;
		}

		private static string EscapeFilterValue(string value)
		{
			// A DataTable filter literal closes at a single quote, so each quote is doubled. For
			// example, O'Neil becomes 'O''Neil'.
			return value.Replace("'", "''");
		}

		/// <summary>
		/// Clauses are added in a fixed order: level, join date, number bounds, name, mobile,
		/// birthday range, then birth month and day. A criterion left at its default adds nothing.
		/// </summary>
		private void FillDSByFilter()
		{
			DataRow[] DR;
			string strExpr = "";

			//等级
			string MemberLevel = comboBoxLevel.Text.Trim();
			// These placeholder texts, or an empty selection, mean no level filter.
			if (MemberLevel != "- 请选择 -" &&
				MemberLevel != "- 请输入或选择 -" &&
				MemberLevel != "")
			{
				strExpr = strExpr + "当前等级='" + EscapeFilterValue(MemberLevel) + "' AND ";
			}
			
			//创建日期
			if (!checkBoxJoinDate.Checked)
			{
				// The lower bound is cut to midnight, while the upper bound keeps the picker's
				// time of day.
				DateTime JoinDateFrom = dateTimePickerJoinDateFrom.Value.Date;
				int FromYear = JoinDateFrom.Year;
				int FromMonth = JoinDateFrom.Month;
				int FromDay = JoinDateFrom.Day;

				DateTime JoinDateTo = dateTimePickerJoinDateTo.Value;
				int EndYear = JoinDateTo.Year;
				int EndMonth = JoinDateTo.Month;
				int EndDay = JoinDateTo.Day;

				// Each DateTime is turned into quoted text through its ToString in the current
				// culture.
				strExpr = strExpr + "入会日期>='" + JoinDateFrom + "' AND 入会日期<='" + JoinDateTo + "' AND ";
			}
			//会员编号
			string MIDFrom = textBoxMIDFrom.Text.Trim();	//获取用户选择的MIDFrom。
			if (MIDFrom != "")
			{
				strExpr = strExpr + "往来单位名称>='" + EscapeFilterValue(MIDFrom) + "' AND ";
			}

			string MIDTo = textBoxMIDTo.Text.Trim();			//获取用户选择的MIDTo。
			if (MIDTo != "")
			{
				strExpr = strExpr + "往来单位名称<='" + EscapeFilterValue(MIDTo) + "' AND ";
			}

			//会员姓名
			string Name = textBoxName.Text.Trim(); //获取用户输入的Name。
			if (Name != "")
			{
				if (checkBoxName.Checked)
				{
					strExpr = strExpr + "姓名='" + EscapeFilterValue(Name) + "' AND ";
				}
				else
				{
					// With the exact box unchecked, the name matches anywhere in the field.
					strExpr = strExpr + "姓名 LIKE '%" + EscapeFilterValue(Name) + "%' AND ";
				}
			}
			
			//手机号
			string MobilTel = textBoxMobilTel.Text.Trim(); //手机号。
			if (MobilTel != "")
			{
				if (checkBoxMobilTel.Checked)
				{
					strExpr = strExpr + "手机电话='" + EscapeFilterValue(MobilTel) + "' AND ";
				}
				else
				{
					strExpr = strExpr + "手机电话 LIKE '%" + EscapeFilterValue(MobilTel) + "%' AND ";
				}
			}

			//会员生日
			if (!checkBoxBirthday.Checked)
			{
				DateTime StartDate = dateTimePickerBirtdayFrom.Value.Date;
				int FromYear = StartDate.Year;
				int FromMonth = StartDate.Month;
				int FromDay = StartDate.Day;

				DateTime EndDate = dateTimePickerBirtdayTo.Value;
				int EndYear = EndDate.Year;
				int EndMonth = EndDate.Month;
				int EndDay = EndDate.Day;

				strExpr = strExpr + "生日>='" + StartDate + "' AND 生日<='" + EndDate + "' AND ";
			}

			if (!checkBoxBirthdate.Checked)
			{
				// Decimal values become plain digits. For example, month 2 and day 29 produce
				// "生日月=2 AND 生日日=29 AND ".
				string FromMonth = numericUpDownMonth.Value.ToString();
				string FromDay = numericUpDownDate.Value.ToString();

				// These values are written without quotes because the helper columns are Int32.
				strExpr = strExpr + "生日月=" + FromMonth + " AND 生日日=" + FromDay + " AND ";	
			}
			
			//去掉最后的 "AND "
			if (strExpr.Length > 0)
			{
				// Every clause above ends in " AND ", which is five characters, so this strips
				// only the last joiner. For example "姓名='A' AND " becomes "姓名='A'". If no clause
				// was added the expression stays empty, and Select then returns every row.
				strExpr = strExpr.Substring(0, strExpr.Length -5);
			}

			// The 生日月 and 生日日 columns used by the month/day clause do not exist in the member
			// list. They are added to a copy, so the shared FormMain list keeps its original
			// columns.
			DataSet SelectedDS = SetMonthAndDay(FormMain.MemberBaseInfo.MemberBaseInfoListDS);

			DR = SelectedDS.Tables[0].Select(strExpr);
			// Clear keeps the table and its columns, so the grid stays bound to the same
			// DataMember while the rows are replaced.
			DS.Clear();
			for (int i = 0; i < DR.Length; i++)
			{
				// Columns are copied by index over DS's columns only. This relies on DS having the
				// same column order as the master list, which holds because DS is a copy of it.
				// The two helper columns added at the end are left out.
				DataRow dr = DS.Tables[0].NewRow();
				for(int j = 0; j < DS.Tables[0].Columns.Count; j++)
				{
					dr[j] = DR[i][j];
				}
				DS.Tables[0].Rows.Add(dr);
			}
		}
		
		/// <summary>
		/// Copies the set, appends two Int32 columns after the existing ones and fills them per
		/// row. For example, a birthday on the 7th of March gives 生日月 3 and 生日日 7. The input set is
		/// not changed.
		/// </summary>
		private DataSet SetMonthAndDay(DataSet sDS)
		{
			DataSet tempDS = new DataSet();
			tempDS = sDS.Copy();
		
			// System.Type.GetType("System.Int32") yields the same type as typeof(int).
			DataColumn DCMonth = new DataColumn("生日月", System.Type.GetType("System.Int32"));
			DataColumn DCDay = new DataColumn("生日日", System.Type.GetType("System.Int32"));
			tempDS.Tables[0].Columns.Add(DCMonth);
			tempDS.Tables[0].Columns.Add(DCDay);

			for (int i = 0; i < tempDS.Tables[0].Rows.Count; i++)
			{
				// Every row must hold a birthday that DateTime.Parse accepts in the current
				// culture. An empty value makes Parse throw, which aborts the whole search.
				DateTime ModTemp = System.DateTime.Parse(tempDS.Tables[0].Rows[i]["生日"].ToString());
				int MonthTemp = ModTemp.Month;
				int DayTemp = ModTemp.Day;
				tempDS.Tables[0].Rows[i]["生日月"] = MonthTemp;
				tempDS.Tables[0].Rows[i]["生日日"] = DayTemp;
			}
			return tempDS;
		}
		


		/// <summary>
		/// A checked "不限" box disables both pickers, and FillDSByFilter then skips the join-date
		/// range.
		/// </summary>
		private void checkBoxJoinDate_CheckedChanged(object sender, System.EventArgs e)
		{
			dateTimePickerJoinDateFrom.Enabled = !checkBoxJoinDate.Checked;
			dateTimePickerJoinDateTo.Enabled = !checkBoxJoinDate.Checked;
		}

		private void checkBoxBirthday_CheckedChanged(object sender, System.EventArgs e)
		{
			dateTimePickerBirtdayFrom.Enabled = !checkBoxBirthday.Checked;
			dateTimePickerBirtdayTo.Enabled = !checkBoxBirthday.Checked;
		}
		#endregion

		/// <summary>
		/// The row check runs here, so ChangeMemberID can assume the grid has a current row.
		/// </summary>
		private void buttonChangeMemberID_Click(object sender, System.EventArgs e)
		{
			if (dataGridViewList.CurrentRow != null)			
			{
				ChangeMemberID();
				dataGridViewList.Focus();
			}
			else
			{
				MessageBox.Show(this, "请先选择需要改号/换卡的会员。", "提示", 
					System.Windows.Forms.MessageBoxButtons.OK, 
					System.Windows.Forms.MessageBoxIcon.Information);
			}
		}
		
		/// <summary>
		/// The stored value is compared untrimmed and case-sensitively against the trimmed old
		/// number, unlike the matching in UpdateDS and DeleteDS.
		/// </summary>
		private void ChangeMemberID()
		{
			string OldMemberID = dataGridViewList[0, dataGridViewList.CurrentCellAddress.Y].Value as string;
			OldMemberID = OldMemberID.Trim();		//去空格

			int CurrentRow = dataGridViewList.CurrentCellAddress.Y;
			FormChangeMemberID frmChangeMemberID = new FormChangeMemberID(OldMemberID);
			// Any result other than OK leaves DS unchanged.
			if (frmChangeMemberID.ShowDialog(this) == DialogResult.OK)
			{
				// The new number is read from FormMain.ChoosedMemberID once the dialog returns OK.
				// Only the first local row whose number equals the old one exactly is renamed.
				string latestMemberID = FormMain.ChoosedMemberID;
				for (int i = 0; i < DS.Tables[0].Rows.Count; i++)
				{
					string TempMemberID = DS.Tables[0].Rows[i]["往来单位名称"].ToString();
					if (TempMemberID == OldMemberID)
					{
						DS.Tables[0].Rows[i]["往来单位名称"] = latestMemberID;
						break;
					}
				}						
			}
		}
        /// <summary>
        /// The day limit follows the month, and February allows 29 so that leap-day birthdays can
        /// be searched. Lowering Maximum pulls a larger Value down. For example, day 31 becomes 30
        /// when the month changes to 4.
        /// </summary>
        private void numericUpDownMonth_ValueChanged(object sender, EventArgs e)
        {
            // Minimum 1 and Maximum 12 keep the value inside the listed cases, so one of the three
            // branches always sets the day limit.
            switch ((int)numericUpDownMonth.Value)
            {
                case 1:
                case 3:
                case 5:
                case 7:
                case 8:
                case 10:
                case 12:
                    numericUpDownDate.Maximum = 31;
                    break;
                case 2:
                    numericUpDownDate.Maximum = 29;
                    break;
                case 4:
                case 6:
                case 9:
                case 11:
                    numericUpDownDate.Maximum = 30;
                    break;
            }
        }

        /// <summary>
        /// A checked "不限" box disables both spinners, and FillDSByFilter then leaves out the month
        /// and day clause.
        /// </summary>
        private void checkBoxBirthdate_CheckedChanged(object sender, EventArgs e)
        {
            numericUpDownDate.Enabled = !checkBoxBirthdate.Checked;
            numericUpDownMonth.Enabled = !checkBoxBirthdate.Checked;
        }

    }
}
