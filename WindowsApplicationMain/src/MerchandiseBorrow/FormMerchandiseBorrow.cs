/*
 * Manages borrow slips in one window: a grid lists the slips dated within a chosen range, and
 * buttons, keys and a context menu open, delete or start a return for the selected slip. The grid
 * is bound to DS, a local copy of the shared FormMain.MerchandiseBorrow.BorrowListDS. The public
 * AddDS, UpdateDS and DeleteDS keep that copy in step, while lookups by slip ID go to the shared
 * list and its parallel BorrowDetail collection. A find panel filters DSAll, which has one row per
 * slip line, through DataTable.Select and collapses the hits back to one row per slip. The second
 * constructor switches to select-for-return mode, which limits the list to one partner and
 * replaces editing with a single select action. Load fills the date pickers before the first
 * Activated event reads them to load the list.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Resources;
using ClassLibraryCommon;
using ClassLibraryOperation.MerchandiseBorrow;
using WindowsApplicationMain.MerchandiseBorrowReturn;

namespace WindowsApplicationMain.MerchandiseBorrow
{
	/// <summary>
	/// FormMerchandiseBorrow 的摘要说明。
	/// </summary>
	public class FormMerchandiseBorrow : System.Windows.Forms.Form
	{
		/// <summary>
		/// Cleared by the first Activated event, so the maximise and the initial load run only once
		/// per form instance, however often the form regains focus.
		/// </summary>
		private bool FirstActive=true;
        /// <summary>
        /// Width and height from the last layout pass. The constructors set them after
        /// InitializeComponent, so the first Resize measures its change from the designer size.
        /// </summary>
        private int WindowWidth;
		private int WindowHeight;
		/// <summary>
		/// The grid's data source. RefreshBorrowList replaces the whole object with a copy or a
		/// filtered clone, and Find clears it and refills it. Code holding an older reference would
		/// not see later rows.
		/// </summary>
		private DataSet DS=new DataSet();
		/// <summary>
		/// The grid's Left before the find panel pushed it right. It is only meaningful while the
		/// panel is open.
		/// </summary>
		private int DX;
		/// <summary>
		/// Slip ID of the current row, saved on a left click on a column header and read back by
		/// SetListFoucs after the sort finishes.
		/// </summary>
		private string CurrentKeyValue="";
		/// <summary>
		/// Set once the staff, partner and warehouse combo boxes are filled. They are not refilled
		/// again for this form instance.
		/// </summary>
		private bool FinderBaseInfoLoaded;
		/// <summary>
		/// Detail-level result of LoadAllData. Find filters this set and not DS, because the price,
		/// quantity, warehouse and merchandise conditions exist only per line.
		/// </summary>
		private DataSet DSAll=new DataSet();
		/// <summary>
		/// The From/To pair DSAll was last loaded for. Together with Loaded, this pair decides
		/// whether LoadData can skip the query.
		/// </summary>
		private DateTime DataDateFrom=DateTime.Now;
		private DateTime DataDateTo=DateTime.Now;
		/// <summary>
		/// True while code resizes the grid's columns itself. dataGridViewList_ColumnWidthChanged
		/// ignores width changes made during that time.
		/// </summary>
		private bool Layoutting;
        /// <summary>
        /// Last cursor position over a button, in form coordinates, written by each MouseMove
        /// handler and read by the matching MouseHover handler to place the key tip.
        /// </summary>
        private int MouseX;
		private int MouseY;
		/// <summary>
		/// True while DSAll matches the current data. New, modify, delete and refresh clear it, so
		/// the next Find queries again.
		/// </summary>
		private bool Loaded;
        /// <summary>
        /// Set only through the second constructor. It switches menus, keys, the list contents and
        /// buttonModify_Click into select-for-return behaviour.
        /// </summary>
        private bool isSelectForReturn;
        /// <summary>
        /// Handed to the input form in select mode, so the chosen slip is linked to that
        /// return-detail form.
        /// </summary>
        private FormInputMerchandiseBorrowReturnDetail frmBorrowReturnDetial;
        /// <summary>
        /// Partner name that select mode filters on. RefreshBorrowList and FillDSByFilter compare
        /// it with 债务人 exactly, with no trimming or case folding.
        /// </summary>
        private string ReturnVendor = "";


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
		private System.Windows.Forms.Button buttonRefreshBorrowList;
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
        private System.Windows.Forms.ToolStripMenuItem 还出ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 从中选择商品ToolStripMenuItem;
		private System.Windows.Forms.TextBox textBoxMemoKeyword;
		private System.Windows.Forms.Label label17;
		private System.Windows.Forms.TextBox textBoxBillID;
		private System.Windows.Forms.Label label25;
		private System.Windows.Forms.DataGridViewTextBoxColumn 借入单编号;
		private System.Windows.Forms.DataGridViewTextBoxColumn 借入日期;
		private System.Windows.Forms.DataGridViewTextBoxColumn 商品往来单位;
		private System.Windows.Forms.DataGridViewTextBoxColumn 总金额;
		private System.Windows.Forms.DataGridViewTextBoxColumn 归还状态;
		private System.Windows.Forms.DataGridViewTextBoxColumn 经手人;
		private System.Windows.Forms.DataGridViewTextBoxColumn 备注;
		/// <summary>
		/// 设计器变量。
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Category code of the last merchandise picked from the tree, passed back to the picker so
		/// it opens where the user last was.
		/// </summary>
		private string DefaultCategory="";
        /// <summary>
        /// Merchandise ID used by Find's merchandise clause. It is set by the tree picker or by
        /// decoding the typed name on Enter, and cleared when decoding fails.
        /// </summary>
        private string operatingMerchandiseID="";
		/// <summary>
		/// Takes the values "空" (initial), "尚未检查" (text edited), "有效" (decoded) and "无效" (failed).
		/// Only "有效" lets Enter skip decoding the text again.
		/// </summary>
		private string merchandiseNameState="空";

		/// <summary>
		/// Normal-mode constructor. isSelectForReturn stays false and ReturnVendor stays "".
		/// </summary>
		public FormMerchandiseBorrow()
		{
			//
			// Windows 窗体设计器支持所必需的
			//
			InitializeComponent();
            // Captured after InitializeComponent, when the designer size is in place, so the first
            // Resize computes its change from that size.
            WindowWidth = this.Width;
            WindowHeight = this.Height;
		}
        /// <summary>
        /// Select-for-return mode. paraFrm is passed on to the input form, and paraReturnVendor
        /// limits the list to slips of that partner.
        /// </summary>
        public FormMerchandiseBorrow(FormInputMerchandiseBorrowReturnDetail paraFrm,bool isReturn,string paraReturnVendor)
        {
            //
            // Windows 窗体设计器支持所必需的
            //
            InitializeComponent();
            // Stored before the form is shown, because the first Activated and RefreshBorrowList
            // read these fields to choose the mode.
            ReturnVendor = paraReturnVendor;
            isSelectForReturn = isReturn;
            frmBorrowReturnDetial = paraFrm;
            WindowWidth = this.Width;
            WindowHeight = this.Height;
        }
        /// <summary>
        /// Runs before the first Activated event, so the pickers hold this month's range by the
        /// time Activated loads the list from them.
        /// </summary>
        private void FormMerchandiseBorrow_Load(object sender, System.EventArgs e)
        {
            ClassInterface.SetImeToHangul(this.Controls);
            this.Refresh();
            // Lets FormMerchandiseBorrow_KeyDown see Enter before the focused control does.
            this.KeyPreview = true;
            // From is day 1 of this month. To is day 1 of next month minus one day, which is the
            // last day of this month whatever its length.
            dateTimePickerFrom.Value = System.DateTime.Parse(System.DateTime.Now.ToString("yyyy-MM") + "-01");
            dateTimePickerTo.Value = System.DateTime.Parse(System.DateTime.Now.AddMonths(1).ToString("yyyy-MM") + "-01").AddDays(-1);
            // The find pickers get the same month. Opening the find panel later overwrites them
            // with whatever the top pickers then hold.
            dateTimePickerFindFrom.Value = System.DateTime.Parse(System.DateTime.Now.ToString("yyyy-MM") + "-01");
            dateTimePickerFindTo.Value = System.DateTime.Parse(System.DateTime.Now.AddMonths(1).ToString("yyyy-MM") + "-01").AddDays(-1);
            // Forces the merchandise and category lists to reload the next time they are used.
            FormMain.MerchandiseInfo.MerchandiseListLoaded = false;
            FormMain.MerchandiseInfo.CategoryListLoaded = false;
            // Without modify permission, modify and delete stay disabled. EnableButtons keeps them
            // that way.
            if (FormMain.currentStaffModifyPermission == false)
            {
                // The context-menu items are disabled here as well, because they call the same
                // handlers and would otherwise bypass the disabled buttons.
                this.buttonModify.Enabled = false;
                this.buttonDelete.Enabled = false;
                this.删除ToolStripMenuItem.Enabled = false;
                this.修改ToolStripMenuItem.Enabled = false;
            }
        }

		/// <summary>
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// components owns the context menu strip, which was created with this container, so
			// disposing it frees the menu too.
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WindowsApplicationMain.MerchandiseBorrow.FormMerchandiseBorrow));
			this.labelKeyTip = new System.Windows.Forms.Label();
			this.labelDetailTip = new System.Windows.Forms.Label();
			this.buttonOpenFind = new System.Windows.Forms.Button();
			this.buttonHelp = new System.Windows.Forms.Button();
			this.label2 = new System.Windows.Forms.Label();
			this.dateTimePickerTo = new System.Windows.Forms.DateTimePicker();
			this.label1 = new System.Windows.Forms.Label();
			this.dateTimePickerFrom = new System.Windows.Forms.DateTimePicker();
			this.buttonClose = new System.Windows.Forms.Button();
			this.buttonDelete = new System.Windows.Forms.Button();
			this.buttonModify = new System.Windows.Forms.Button();
			this.buttonNew = new System.Windows.Forms.Button();
			this.buttonRefreshBorrowList = new System.Windows.Forms.Button();
			this.dataGridViewList = new System.Windows.Forms.DataGridView();
			this.借入单编号 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.借入日期 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.商品往来单位 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.总金额 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.归还状态 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.经手人 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.备注 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.contextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.新增ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.修改ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.删除ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.还出ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.从中选择商品ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.panelFind = new System.Windows.Forms.Panel();
			this.buttonClear = new System.Windows.Forms.Button();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.comboBoxWarehouse = new System.Windows.Forms.ComboBox();
			this.label7 = new System.Windows.Forms.Label();
			this.textBoxAmountTo = new System.Windows.Forms.TextBox();
			this.label15 = new System.Windows.Forms.Label();
			this.label16 = new System.Windows.Forms.Label();
			this.textBoxAmountFrom = new System.Windows.Forms.TextBox();
			this.label14 = new System.Windows.Forms.Label();
			this.textBoxPriceTo = new System.Windows.Forms.TextBox();
			this.label5 = new System.Windows.Forms.Label();
			this.label13 = new System.Windows.Forms.Label();
			this.textBoxPriceFrom = new System.Windows.Forms.TextBox();
			this.label4 = new System.Windows.Forms.Label();
			this.buttonSelectMerchandise = new System.Windows.Forms.Button();
			this.textBoxMerchandiseName = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.textBoxBillID = new System.Windows.Forms.TextBox();
			this.label25 = new System.Windows.Forms.Label();
			this.textBoxMemoKeyword = new System.Windows.Forms.TextBox();
			this.label17 = new System.Windows.Forms.Label();
			this.label22 = new System.Windows.Forms.Label();
			this.label21 = new System.Windows.Forms.Label();
			this.dateTimePickerFindTo = new System.Windows.Forms.DateTimePicker();
			this.dateTimePickerFindFrom = new System.Windows.Forms.DateTimePicker();
			this.label20 = new System.Windows.Forms.Label();
			this.textBoxMoneyTo = new System.Windows.Forms.TextBox();
			this.label10 = new System.Windows.Forms.Label();
			this.label11 = new System.Windows.Forms.Label();
			this.textBoxMoneyFrom = new System.Windows.Forms.TextBox();
			this.label9 = new System.Windows.Forms.Label();
			this.comboBoxStaff = new System.Windows.Forms.ComboBox();
			this.label8 = new System.Windows.Forms.Label();
			this.comboBoxVendor = new System.Windows.Forms.ComboBox();
			this.label6 = new System.Windows.Forms.Label();
			this.label12 = new System.Windows.Forms.Label();
			this.buttonFind = new System.Windows.Forms.Button();
			this.buttonReturn = new System.Windows.Forms.Button();
			this.BtSelect = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.dataGridViewList)).BeginInit();
			this.contextMenuStrip.SuspendLayout();
			this.panelFind.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// labelKeyTip
			// 
			this.labelKeyTip.BackColor = System.Drawing.SystemColors.Info;
			this.labelKeyTip.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.labelKeyTip.Location = new System.Drawing.Point(573, 36);
			this.labelKeyTip.Name = "labelKeyTip";
			this.labelKeyTip.Size = new System.Drawing.Size(64, 16);
			this.labelKeyTip.TabIndex = 49;
			this.labelKeyTip.Text = "Ctrl+Z";
			this.labelKeyTip.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.labelKeyTip.Visible = false;
			// 
			// labelDetailTip
			// 
			this.labelDetailTip.AutoSize = true;
			this.labelDetailTip.BackColor = System.Drawing.SystemColors.Info;
			this.labelDetailTip.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.labelDetailTip.Location = new System.Drawing.Point(657, 36);
			this.labelDetailTip.Name = "labelDetailTip";
			this.labelDetailTip.Size = new System.Drawing.Size(91, 14);
			this.labelDetailTip.TabIndex = 50;
			this.labelDetailTip.Text = "进货单详细信息";
			this.labelDetailTip.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.labelDetailTip.Visible = false;
			// 
			// buttonOpenFind
			// 
			this.buttonOpenFind.Location = new System.Drawing.Point(370, 7);
			this.buttonOpenFind.Name = "buttonOpenFind";
			this.buttonOpenFind.Size = new System.Drawing.Size(88, 23);
			this.buttonOpenFind.TabIndex = 6;
			this.buttonOpenFind.Text = "打开查找&F";
			this.buttonOpenFind.Click += new System.EventHandler(this.buttonOpenFind_Click);
			this.buttonOpenFind.MouseLeave += new System.EventHandler(this.buttonOpenFind_MouseLeave);
			this.buttonOpenFind.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonOpenFind_MouseMove);
			this.buttonOpenFind.MouseHover += new System.EventHandler(this.buttonOpenFind_MouseHover);
			// 
			// buttonHelp
			// 
			this.buttonHelp.BackColor = System.Drawing.SystemColors.Control;
			this.buttonHelp.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonHelp.Location = new System.Drawing.Point(592, 7);
			this.buttonHelp.Name = "buttonHelp";
			this.buttonHelp.Size = new System.Drawing.Size(88, 23);
			this.buttonHelp.TabIndex = 9;
			this.buttonHelp.Text = "帮助&H";
			this.buttonHelp.UseVisualStyleBackColor = false;
			this.buttonHelp.Click += new System.EventHandler(this.buttonHelp_Click);
			this.buttonHelp.MouseLeave += new System.EventHandler(this.buttonHelp_MouseLeave);
			this.buttonHelp.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonHelp_MouseMove);
			this.buttonHelp.MouseHover += new System.EventHandler(this.buttonHelp_MouseHover);
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(148, 36);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(23, 23);
			this.label2.TabIndex = 48;
			this.label2.Text = "到";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// dateTimePickerTo
			// 
			this.dateTimePickerTo.Location = new System.Drawing.Point(177, 37);
			this.dateTimePickerTo.Name = "dateTimePickerTo";
			this.dateTimePickerTo.Size = new System.Drawing.Size(110, 21);
			this.dateTimePickerTo.TabIndex = 13;
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(3, 36);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(23, 23);
			this.label1.TabIndex = 47;
			this.label1.Text = "从";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// dateTimePickerFrom
			// 
			this.dateTimePickerFrom.Location = new System.Drawing.Point(32, 37);
			this.dateTimePickerFrom.Name = "dateTimePickerFrom";
			this.dateTimePickerFrom.Size = new System.Drawing.Size(110, 21);
			this.dateTimePickerFrom.TabIndex = 12;
			// 
			// buttonClose
			// 
			this.buttonClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonClose.Location = new System.Drawing.Point(686, 7);
			this.buttonClose.Name = "buttonClose";
			this.buttonClose.Size = new System.Drawing.Size(88, 23);
			this.buttonClose.TabIndex = 10;
			this.buttonClose.Text = "关闭&Q";
			this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
			this.buttonClose.MouseLeave += new System.EventHandler(this.buttonClose_MouseLeave);
			this.buttonClose.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonClose_MouseMove);
			this.buttonClose.MouseHover += new System.EventHandler(this.buttonClose_MouseHover);
			// 
			// buttonDelete
			// 
			this.buttonDelete.Location = new System.Drawing.Point(188, 7);
			this.buttonDelete.Name = "buttonDelete";
			this.buttonDelete.Size = new System.Drawing.Size(88, 23);
			this.buttonDelete.TabIndex = 4;
			this.buttonDelete.Text = "删除&D";
			this.buttonDelete.Click += new System.EventHandler(this.buttonDelete_Click);
			this.buttonDelete.MouseLeave += new System.EventHandler(this.buttonDelete_MouseLeave);
			this.buttonDelete.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonDelete_MouseMove);
			this.buttonDelete.MouseHover += new System.EventHandler(this.buttonDelete_MouseHover);
			// 
			// buttonModify
			// 
			this.buttonModify.Location = new System.Drawing.Point(97, 7);
			this.buttonModify.Name = "buttonModify";
			this.buttonModify.Size = new System.Drawing.Size(88, 23);
			this.buttonModify.TabIndex = 3;
			this.buttonModify.Text = "修改&M";
			this.buttonModify.Click += new System.EventHandler(this.buttonModify_Click);
			this.buttonModify.MouseLeave += new System.EventHandler(this.buttonModify_MouseLeave);
			this.buttonModify.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonModify_MouseMove);
			this.buttonModify.MouseHover += new System.EventHandler(this.buttonModify_MouseHover);
			// 
			// buttonNew
			// 
			this.buttonNew.Location = new System.Drawing.Point(6, 7);
			this.buttonNew.Name = "buttonNew";
			this.buttonNew.Size = new System.Drawing.Size(88, 23);
			this.buttonNew.TabIndex = 2;
			this.buttonNew.Text = "新增&N";
			this.buttonNew.Click += new System.EventHandler(this.buttonNew_Click);
			this.buttonNew.MouseLeave += new System.EventHandler(this.buttonNew_MouseLeave);
			this.buttonNew.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonNew_MouseMove);
			this.buttonNew.MouseHover += new System.EventHandler(this.buttonNew_MouseHover);
			// 
			// buttonRefreshBorrowList
			// 
			this.buttonRefreshBorrowList.Location = new System.Drawing.Point(298, 36);
			this.buttonRefreshBorrowList.Name = "buttonRefreshBorrowList";
			this.buttonRefreshBorrowList.Size = new System.Drawing.Size(194, 23);
			this.buttonRefreshBorrowList.TabIndex = 15;
			this.buttonRefreshBorrowList.Text = "按照此日期范围刷新借入单列表&R";
			this.buttonRefreshBorrowList.Click += new System.EventHandler(this.buttonRefreshBorrowList_Click);
			this.buttonRefreshBorrowList.MouseLeave += new System.EventHandler(this.buttonRefreshBorrowList_MouseLeave);
			this.buttonRefreshBorrowList.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonRefreshBorrowList_MouseMove);
			this.buttonRefreshBorrowList.MouseHover += new System.EventHandler(this.buttonRefreshBorrowList_MouseHover);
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
            this.借入单编号,
            this.借入日期,
            this.商品往来单位,
            this.总金额,
            this.归还状态,
            this.经手人,
            this.备注});
			this.dataGridViewList.ContextMenuStrip = this.contextMenuStrip;
			this.dataGridViewList.Location = new System.Drawing.Point(6, 65);
			this.dataGridViewList.MultiSelect = false;
			this.dataGridViewList.Name = "dataGridViewList";
			this.dataGridViewList.ReadOnly = true;
			this.dataGridViewList.RowTemplate.Height = 23;
			this.dataGridViewList.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.dataGridViewList.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.dataGridViewList.Size = new System.Drawing.Size(763, 435);
			this.dataGridViewList.TabIndex = 431;
			this.dataGridViewList.Text = "dataGridView1";
			this.dataGridViewList.Resize += new System.EventHandler(this.dataGridViewList_Resize);
			this.dataGridViewList.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dataGridViewList_MouseDown);
			this.dataGridViewList.CellMouseLeave += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewList_CellMouseLeave);
			this.dataGridViewList.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dataGridViewList_KeyDown);
			this.dataGridViewList.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewList_CellDoubleClick);
			this.dataGridViewList.MouseMove += new System.Windows.Forms.MouseEventHandler(this.dataGridViewList_MouseMove);
			this.dataGridViewList.CellMouseEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewList_CellMouseEnter);
			this.dataGridViewList.Sorted += new System.EventHandler(this.dataGridViewList_Sorted);
			this.dataGridViewList.ColumnWidthChanged += new System.Windows.Forms.DataGridViewColumnEventHandler(this.dataGridViewList_ColumnWidthChanged);
			// 
			// 借入单编号
			// 
			this.借入单编号.DataPropertyName = "借入单编号";
			dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle3.FormatProvider = new System.Globalization.CultureInfo("zh-CN");
			this.借入单编号.DefaultCellStyle = dataGridViewCellStyle3;
			this.借入单编号.HeaderText = "借入单编号";
			this.借入单编号.Name = "借入单编号";
			this.借入单编号.ReadOnly = true;
			// 
			// 借入日期
			// 
			this.借入日期.DataPropertyName = "借入日期";
			dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCellStyle4.Format = "D";
			dataGridViewCellStyle4.FormatProvider = new System.Globalization.CultureInfo("zh-CN");
			dataGridViewCellStyle4.NullValue = null;
			this.借入日期.DefaultCellStyle = dataGridViewCellStyle4;
			this.借入日期.HeaderText = "借入日期";
			this.借入日期.Name = "借入日期";
			this.借入日期.ReadOnly = true;
			// 
			// 商品往来单位
			// 
			this.商品往来单位.DataPropertyName = "债务人";
			dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle5.FormatProvider = new System.Globalization.CultureInfo("zh-CN");
			this.商品往来单位.DefaultCellStyle = dataGridViewCellStyle5;
			this.商品往来单位.HeaderText = "商品往来单位";
			this.商品往来单位.Name = "商品往来单位";
			this.商品往来单位.ReadOnly = true;
			// 
			// 总金额
			// 
			this.总金额.DataPropertyName = "总金额";
			dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
			dataGridViewCellStyle6.Format = "C2";
			dataGridViewCellStyle6.FormatProvider = new System.Globalization.CultureInfo("zh-CN");
			dataGridViewCellStyle6.NullValue = null;
			this.总金额.DefaultCellStyle = dataGridViewCellStyle6;
			this.总金额.HeaderText = "总金额";
			this.总金额.Name = "总金额";
			this.总金额.ReadOnly = true;
			// 
			// 归还状态
			// 
			this.归还状态.DataPropertyName = "归还状态";
			dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCellStyle7.FormatProvider = new System.Globalization.CultureInfo("zh-CN");
			this.归还状态.DefaultCellStyle = dataGridViewCellStyle7;
			this.归还状态.HeaderText = "归还状态";
			this.归还状态.Name = "归还状态";
			this.归还状态.ReadOnly = true;
			// 
			// 经手人
			// 
			this.经手人.DataPropertyName = "经手人";
			dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCellStyle8.FormatProvider = new System.Globalization.CultureInfo("zh-CN");
			this.经手人.DefaultCellStyle = dataGridViewCellStyle8;
			this.经手人.HeaderText = "经手人";
			this.经手人.Name = "经手人";
			this.经手人.ReadOnly = true;
			// 
			// 备注
			// 
			this.备注.DataPropertyName = "备注";
			dataGridViewCellStyle9.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			this.备注.DefaultCellStyle = dataGridViewCellStyle9;
			this.备注.HeaderText = "备注";
			this.备注.Name = "备注";
			this.备注.ReadOnly = true;
			// 
			// contextMenuStrip
			// 
			this.contextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.新增ToolStripMenuItem,
            this.修改ToolStripMenuItem,
            this.删除ToolStripMenuItem,
            this.还出ToolStripMenuItem,
            this.从中选择商品ToolStripMenuItem});
			this.contextMenuStrip.Name = "contextMenuStrip";
			this.contextMenuStrip.Size = new System.Drawing.Size(143, 114);
			// 
			// 新增ToolStripMenuItem
			// 
			this.新增ToolStripMenuItem.Name = "新增ToolStripMenuItem";
			this.新增ToolStripMenuItem.Size = new System.Drawing.Size(142, 22);
			this.新增ToolStripMenuItem.Text = "新增";
			this.新增ToolStripMenuItem.Click += new System.EventHandler(this.新增ToolStripMenuItem_Click);
			// 
			// 修改ToolStripMenuItem
			// 
			this.修改ToolStripMenuItem.Name = "修改ToolStripMenuItem";
			this.修改ToolStripMenuItem.Size = new System.Drawing.Size(142, 22);
			this.修改ToolStripMenuItem.Text = "修改";
			this.修改ToolStripMenuItem.Click += new System.EventHandler(this.修改ToolStripMenuItem_Click);
			// 
			// 删除ToolStripMenuItem
			// 
			this.删除ToolStripMenuItem.Name = "删除ToolStripMenuItem";
			this.删除ToolStripMenuItem.Size = new System.Drawing.Size(142, 22);
			this.删除ToolStripMenuItem.Text = "删除";
			this.删除ToolStripMenuItem.Click += new System.EventHandler(this.删除ToolStripMenuItem_Click);
			// 
			// 还出ToolStripMenuItem
			// 
			this.还出ToolStripMenuItem.Name = "还出ToolStripMenuItem";
			this.还出ToolStripMenuItem.Size = new System.Drawing.Size(142, 22);
			this.还出ToolStripMenuItem.Text = "还出";
			this.还出ToolStripMenuItem.Click += new System.EventHandler(this.buttonReturn_Click);
			// 
			// 从中选择商品ToolStripMenuItem
			// 
			this.从中选择商品ToolStripMenuItem.Name = "从中选择商品ToolStripMenuItem";
			this.从中选择商品ToolStripMenuItem.Size = new System.Drawing.Size(142, 22);
			this.从中选择商品ToolStripMenuItem.Text = "从中选择商品";
			this.从中选择商品ToolStripMenuItem.Click += new System.EventHandler(this.BtSelect_Click);
			// 
			// panelFind
			// 
			this.panelFind.AutoScroll = true;
			this.panelFind.BackColor = System.Drawing.SystemColors.ActiveCaptionText;
			this.panelFind.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panelFind.Controls.Add(this.buttonClear);
			this.panelFind.Controls.Add(this.groupBox2);
			this.panelFind.Controls.Add(this.groupBox1);
			this.panelFind.Controls.Add(this.label12);
			this.panelFind.Controls.Add(this.buttonFind);
			this.panelFind.Location = new System.Drawing.Point(6, 65);
			this.panelFind.Name = "panelFind";
			this.panelFind.Size = new System.Drawing.Size(171, 429);
			this.panelFind.TabIndex = 432;
			this.panelFind.Visible = false;
			// 
			// buttonClear
			// 
			this.buttonClear.Location = new System.Drawing.Point(3, 640);
			this.buttonClear.Name = "buttonClear";
			this.buttonClear.Size = new System.Drawing.Size(68, 23);
			this.buttonClear.TabIndex = 102;
			this.buttonClear.Text = "清除条件&C";
			this.buttonClear.Click += new System.EventHandler(this.buttonClear_Click);
			this.buttonClear.MouseLeave += new System.EventHandler(this.buttonClear_MouseLeave);
			this.buttonClear.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonClear_MouseMove);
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
			this.groupBox2.Location = new System.Drawing.Point(3, 351);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(147, 283);
			this.groupBox2.TabIndex = 101;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "借入单详细信息";
			// 
			// comboBoxWarehouse
			// 
			this.comboBoxWarehouse.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxWarehouse.FormattingEnabled = true;
			this.comboBoxWarehouse.Location = new System.Drawing.Point(28, 36);
			this.comboBoxWarehouse.Name = "comboBoxWarehouse";
			this.comboBoxWarehouse.Size = new System.Drawing.Size(110, 20);
			this.comboBoxWarehouse.TabIndex = 7;
			// 
			// label7
			// 
			this.label7.Location = new System.Drawing.Point(2, 17);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(130, 18);
			this.label7.TabIndex = 68;
			this.label7.Text = "店铺/仓库";
			this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// textBoxAmountTo
			// 
			this.textBoxAmountTo.Location = new System.Drawing.Point(28, 254);
			this.textBoxAmountTo.Name = "textBoxAmountTo";
			this.textBoxAmountTo.Size = new System.Drawing.Size(110, 21);
			this.textBoxAmountTo.TabIndex = 13;
			this.textBoxAmountTo.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// label15
			// 
			this.label15.Location = new System.Drawing.Point(2, 253);
			this.label15.Name = "label15";
			this.label15.Size = new System.Drawing.Size(23, 23);
			this.label15.TabIndex = 66;
			this.label15.Text = "到";
			this.label15.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// label16
			// 
			this.label16.Location = new System.Drawing.Point(2, 231);
			this.label16.Name = "label16";
			this.label16.Size = new System.Drawing.Size(23, 23);
			this.label16.TabIndex = 65;
			this.label16.Text = "从";
			this.label16.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// textBoxAmountFrom
			// 
			this.textBoxAmountFrom.Location = new System.Drawing.Point(28, 232);
			this.textBoxAmountFrom.Name = "textBoxAmountFrom";
			this.textBoxAmountFrom.Size = new System.Drawing.Size(110, 21);
			this.textBoxAmountFrom.TabIndex = 12;
			this.textBoxAmountFrom.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// label14
			// 
			this.label14.Location = new System.Drawing.Point(2, 213);
			this.label14.Name = "label14";
			this.label14.Size = new System.Drawing.Size(130, 16);
			this.label14.TabIndex = 63;
			this.label14.Text = "借入数量范围";
			this.label14.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// textBoxPriceTo
			// 
			this.textBoxPriceTo.Location = new System.Drawing.Point(28, 188);
			this.textBoxPriceTo.Name = "textBoxPriceTo";
			this.textBoxPriceTo.Size = new System.Drawing.Size(110, 21);
			this.textBoxPriceTo.TabIndex = 11;
			this.textBoxPriceTo.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(2, 187);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(23, 23);
			this.label5.TabIndex = 61;
			this.label5.Text = "到";
			this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// label13
			// 
			this.label13.Location = new System.Drawing.Point(2, 165);
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size(23, 23);
			this.label13.TabIndex = 60;
			this.label13.Text = "从";
			this.label13.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// textBoxPriceFrom
			// 
			this.textBoxPriceFrom.Location = new System.Drawing.Point(28, 166);
			this.textBoxPriceFrom.Name = "textBoxPriceFrom";
			this.textBoxPriceFrom.Size = new System.Drawing.Size(110, 21);
			this.textBoxPriceFrom.TabIndex = 10;
			this.textBoxPriceFrom.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(2, 148);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(130, 16);
			this.label4.TabIndex = 58;
			this.label4.Text = "借入单价范围";
			this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// buttonSelectMerchandise
			// 
			this.buttonSelectMerchandise.Font = new System.Drawing.Font("宋体", 3.75F);
			this.buttonSelectMerchandise.Location = new System.Drawing.Point(117, 62);
			this.buttonSelectMerchandise.Name = "buttonSelectMerchandise";
			this.buttonSelectMerchandise.Size = new System.Drawing.Size(21, 20);
			this.buttonSelectMerchandise.TabIndex = 8;
			this.buttonSelectMerchandise.Text = "...";
			this.buttonSelectMerchandise.Click += new System.EventHandler(this.buttonSelectMerchandise_Click);
			// 
			// textBoxMerchandiseName
			// 
			this.textBoxMerchandiseName.Location = new System.Drawing.Point(28, 86);
			this.textBoxMerchandiseName.Multiline = true;
			this.textBoxMerchandiseName.Name = "textBoxMerchandiseName";
			this.textBoxMerchandiseName.Size = new System.Drawing.Size(110, 54);
			this.textBoxMerchandiseName.TabIndex = 9;
			this.textBoxMerchandiseName.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxMerchandiseName_KeyPress);
			this.textBoxMerchandiseName.TextChanged += new System.EventHandler(this.textBoxMerchandiseName_TextChanged);
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(2, 64);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(130, 16);
			this.label3.TabIndex = 55;
			this.label3.Text = "商品";
			this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.textBoxBillID);
			this.groupBox1.Controls.Add(this.label25);
			this.groupBox1.Controls.Add(this.textBoxMemoKeyword);
			this.groupBox1.Controls.Add(this.label17);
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
			this.groupBox1.Location = new System.Drawing.Point(3, 24);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(148, 321);
			this.groupBox1.TabIndex = 100;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "借入单基本信息";
			// 
			// textBoxBillID
			// 
			this.textBoxBillID.Location = new System.Drawing.Point(28, 104);
			this.textBoxBillID.Name = "textBoxBillID";
			this.textBoxBillID.Size = new System.Drawing.Size(110, 21);
			this.textBoxBillID.TabIndex = 3;
			this.textBoxBillID.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// label25
			// 
			this.label25.Location = new System.Drawing.Point(2, 85);
			this.label25.Name = "label25";
			this.label25.Size = new System.Drawing.Size(130, 16);
			this.label25.TabIndex = 201;
			this.label25.Text = "借入单编号";
			this.label25.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// textBoxMemoKeyword
			// 
			this.textBoxMemoKeyword.Location = new System.Drawing.Point(28, 294);
			this.textBoxMemoKeyword.Name = "textBoxMemoKeyword";
			this.textBoxMemoKeyword.Size = new System.Drawing.Size(110, 21);
			this.textBoxMemoKeyword.TabIndex = 15;
			this.textBoxMemoKeyword.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// label17
			// 
			this.label17.Location = new System.Drawing.Point(2, 276);
			this.label17.Name = "label17";
			this.label17.Size = new System.Drawing.Size(130, 16);
			this.label17.TabIndex = 198;
			this.label17.Text = "备注";
			this.label17.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label22
			// 
			this.label22.Location = new System.Drawing.Point(2, 62);
			this.label22.Name = "label22";
			this.label22.Size = new System.Drawing.Size(23, 23);
			this.label22.TabIndex = 55;
			this.label22.Text = "到";
			this.label22.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// label21
			// 
			this.label21.Location = new System.Drawing.Point(2, 34);
			this.label21.Name = "label21";
			this.label21.Size = new System.Drawing.Size(23, 23);
			this.label21.TabIndex = 54;
			this.label21.Text = "从";
			this.label21.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// dateTimePickerFindTo
			// 
			this.dateTimePickerFindTo.Location = new System.Drawing.Point(28, 63);
			this.dateTimePickerFindTo.Name = "dateTimePickerFindTo";
			this.dateTimePickerFindTo.Size = new System.Drawing.Size(110, 21);
			this.dateTimePickerFindTo.TabIndex = 2;
			// 
			// dateTimePickerFindFrom
			// 
			this.dateTimePickerFindFrom.Location = new System.Drawing.Point(28, 36);
			this.dateTimePickerFindFrom.Name = "dateTimePickerFindFrom";
			this.dateTimePickerFindFrom.Size = new System.Drawing.Size(110, 21);
			this.dateTimePickerFindFrom.TabIndex = 1;
			// 
			// label20
			// 
			this.label20.Location = new System.Drawing.Point(2, 17);
			this.label20.Name = "label20";
			this.label20.Size = new System.Drawing.Size(130, 16);
			this.label20.TabIndex = 57;
			this.label20.Text = "借入日期";
			this.label20.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// textBoxMoneyTo
			// 
			this.textBoxMoneyTo.Location = new System.Drawing.Point(28, 254);
			this.textBoxMoneyTo.Name = "textBoxMoneyTo";
			this.textBoxMoneyTo.Size = new System.Drawing.Size(110, 21);
			this.textBoxMoneyTo.TabIndex = 11;
			this.textBoxMoneyTo.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// label10
			// 
			this.label10.Location = new System.Drawing.Point(2, 252);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(23, 23);
			this.label10.TabIndex = 51;
			this.label10.Text = "到";
			this.label10.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// label11
			// 
			this.label11.Location = new System.Drawing.Point(2, 230);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(23, 23);
			this.label11.TabIndex = 50;
			this.label11.Text = "从";
			this.label11.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// textBoxMoneyFrom
			// 
			this.textBoxMoneyFrom.Location = new System.Drawing.Point(28, 232);
			this.textBoxMoneyFrom.Name = "textBoxMoneyFrom";
			this.textBoxMoneyFrom.Size = new System.Drawing.Size(110, 21);
			this.textBoxMoneyFrom.TabIndex = 10;
			this.textBoxMoneyFrom.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// label9
			// 
			this.label9.Location = new System.Drawing.Point(2, 213);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(130, 16);
			this.label9.TabIndex = 48;
			this.label9.Text = "总金额范围";
			this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// comboBoxStaff
			// 
			this.comboBoxStaff.FormattingEnabled = true;
			this.comboBoxStaff.Location = new System.Drawing.Point(28, 189);
			this.comboBoxStaff.Name = "comboBoxStaff";
			this.comboBoxStaff.Size = new System.Drawing.Size(110, 20);
			this.comboBoxStaff.TabIndex = 8;
			// 
			// label8
			// 
			this.label8.Location = new System.Drawing.Point(2, 170);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(130, 16);
			this.label8.TabIndex = 46;
			this.label8.Text = "经手人";
			this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// comboBoxVendor
			// 
			this.comboBoxVendor.FormattingEnabled = true;
			this.comboBoxVendor.Location = new System.Drawing.Point(28, 147);
			this.comboBoxVendor.Name = "comboBoxVendor";
			this.comboBoxVendor.Size = new System.Drawing.Size(110, 20);
			this.comboBoxVendor.TabIndex = 5;
			this.comboBoxVendor.SelectedIndexChanged += new System.EventHandler(this.comboBoxVendor_SelectedIndexChanged);
			this.comboBoxVendor.Leave += new System.EventHandler(this.comboBoxVendor_Leave);
			// 
			// label6
			// 
			this.label6.Location = new System.Drawing.Point(2, 128);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(130, 16);
			this.label6.TabIndex = 42;
			this.label6.Text = "商品往来单位";
			this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label12
			// 
			this.label12.BackColor = System.Drawing.SystemColors.ButtonFace;
			this.label12.Dock = System.Windows.Forms.DockStyle.Top;
			this.label12.Location = new System.Drawing.Point(0, 0);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(152, 23);
			this.label12.TabIndex = 54;
			this.label12.Text = "查找条件";
			this.label12.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// buttonFind
			// 
			this.buttonFind.Location = new System.Drawing.Point(81, 640);
			this.buttonFind.Name = "buttonFind";
			this.buttonFind.Size = new System.Drawing.Size(68, 23);
			this.buttonFind.TabIndex = 103;
			this.buttonFind.Text = "查找&Enter";
			this.buttonFind.Click += new System.EventHandler(this.buttonFind_Click);
			this.buttonFind.MouseLeave += new System.EventHandler(this.buttonFind_MouseLeave);
			this.buttonFind.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonFind_MouseMove);
			this.buttonFind.MouseHover += new System.EventHandler(this.buttonFind_MouseHover);
			// 
			// buttonReturn
			// 
			this.buttonReturn.Location = new System.Drawing.Point(279, 7);
			this.buttonReturn.Name = "buttonReturn";
			this.buttonReturn.Size = new System.Drawing.Size(88, 23);
			this.buttonReturn.TabIndex = 5;
			this.buttonReturn.Text = "还出&O";
			this.buttonReturn.Click += new System.EventHandler(this.buttonReturn_Click);
			this.buttonReturn.MouseLeave += new System.EventHandler(this.buttonReturn_MouseLeave);
			this.buttonReturn.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonReturn_MouseMove);
			this.buttonReturn.MouseHover += new System.EventHandler(this.buttonReturn_MouseHover);
			// 
			// BtSelect
			// 
			this.BtSelect.Location = new System.Drawing.Point(464, 7);
			this.BtSelect.Name = "BtSelect";
			this.BtSelect.Size = new System.Drawing.Size(103, 23);
			this.BtSelect.TabIndex = 7;
			this.BtSelect.Text = "从中选择商品&S";
			this.BtSelect.Visible = false;
			this.BtSelect.Click += new System.EventHandler(this.BtSelect_Click);
			this.BtSelect.MouseLeave += new System.EventHandler(this.BtSelect_MouseLeave);
			this.BtSelect.MouseMove += new System.Windows.Forms.MouseEventHandler(this.BtSelect_MouseMove);
			this.BtSelect.MouseHover += new System.EventHandler(this.BtSelect_MouseHover);
			// 
			// FormMerchandiseBorrow
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.buttonClose;
			this.ClientSize = new System.Drawing.Size(780, 506);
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
			this.Controls.Add(this.buttonRefreshBorrowList);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MinimumSize = new System.Drawing.Size(788, 540);
			this.Name = "FormMerchandiseBorrow";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "商品借入管理";
			this.Resize += new System.EventHandler(this.FormMerchandiseBorrow_Resize);
			this.Activated += new System.EventHandler(this.FormMerchandiseBorrow_Activated);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormMerchandiseBorrow_KeyDown);
			this.Load += new System.EventHandler(this.FormMerchandiseBorrow_Load);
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
		#endregion

		private void FormMerchandiseBorrow_Activated(object sender, System.EventArgs e)
		{
			// Activated fires each time the form regains focus. The flag limits maximising and the
			// first load to one time.
			if (FirstActive==true ) //首次加载时动作
			{
				FirstActive=false;
				// Maximising raises Resize, which lays out the grid before the data is loaded.
				this.WindowState=FormWindowState.Maximized;
				this.Refresh();
				// Buttons are disabled while the list loads, so no edit, delete or find can start
				// against a grid that has no data source yet.
				EnableButtons(false);
				// The wait message is shown before the load and hidden after it, so it stays up
				// for the whole duration of RefreshBorrowList.
				ClassWaitMessage frmWaitMsg=new ClassWaitMessage("正在装载数据，请稍候......");
				frmWaitMsg.Show();
				RefreshBorrowList();
				frmWaitMsg.Hide();
				EnableButtons(true);
				// Focus goes to the grid so Insert, Delete and Enter in dataGridViewList_KeyDown
				// work right away.
				this.dataGridViewList.Focus();
                if (isSelectForReturn)
                {
                    // Must run after EnableButtons(true), which would otherwise re-enable the
                    // buttons this mode turns off.
                    setSelectForReturn();
                }
			}
		}
        /// <summary>
        /// Turns the form into a picker. Because buttonModify ends disabled, the double-click path,
        /// which checks that button, does not open slips in this mode, so BtSelect and its menu
        /// item are the way to choose.
        /// </summary>
        private void setSelectForReturn()
        {
            this.buttonNew.Enabled = false;
            this.buttonModify.Enabled = false;
            this.buttonDelete.Enabled = false;
            this.buttonReturn.Enabled = false;
            // BtSelect is hidden by the designer and becomes visible only here.
            this.BtSelect.Visible = true;
        }

		private void FormMerchandiseBorrow_Resize(object sender, System.EventArgs e)
		{
			// Positive values mean the form shrank. For example, a width going from 1000 to 900
			// gives 100, and Help and Close move 100 to the left.
			int FormResizeDecreaseWidth=this.WindowWidth-this.Width;
			int FormResizeDecreaseHeight=this.WindowHeight-this.Height;

            // Layoutting suppresses the ColumnWidthChanged handler while columns are resized here,
            // so the resize does not run a second time.
            this.Layoutting = true;
            // ResizeDataGridView receives the shrink amounts, so the grid grows or shrinks by the
            // same number of pixels as the form.
            ClassInterface.ResizeDataGridView(ref dataGridViewList, FormResizeDecreaseWidth, FormResizeDecreaseHeight);
            this.Layoutting = false;
            // The find panel follows the grid's new height, so both still end at the same bottom
            // edge.
            this.panelFind.Height = dataGridViewList.Height;

			// Only Help and Close move with the width, keeping them at the right edge. The other
			// buttons stay at their left positions.
			this.buttonHelp.Left-=FormResizeDecreaseWidth;
			this.buttonClose.Left-=FormResizeDecreaseWidth;

            // The new size becomes the baseline, so the next Resize only applies the change since
            // this one.
            this.WindowWidth = this.Width;
            this.WindowHeight = this.Height;
        }

		/// <summary>
		/// The context-menu items forward to the button handlers, so menu and button behaviour
		/// stays identical, including the checks inside those handlers.
		/// </summary>
		private void 新增ToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			this.buttonNew_Click(sender,e);
		}

		private void 修改ToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			this.buttonModify_Click(sender,e);
		}

		private void 删除ToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			this.buttonDelete_Click(sender,e);
		}

		#region 处理界面上的小提示
		/// <summary>
		/// Each button has a Hover, Leave and Move trio sharing labelKeyTip. Move records the
		/// cursor, Hover places the tip 20 pixels right of and below that point and shows the Alt
		/// shortcut matching the &amp; mnemonic in the caption, and Leave hides it.
		/// </summary>
		private void buttonNew_MouseHover(object sender, System.EventArgs e)
		{
			this.labelKeyTip.Left=this.MouseX+20;
			this.labelKeyTip.Top=this.MouseY+20;
			this.labelKeyTip.Text="Alt+N";
			this.labelKeyTip.Show();
		}

		private void buttonNew_MouseLeave(object sender, System.EventArgs e)
		{
			this.labelKeyTip.Hide();		
		}
				
		private void buttonNew_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// The key tip is placed in form coordinates: the cursor's X plus the button's Left. Y
			// is used as given because the button row is at the top.
			this.MouseX=e.X+this.buttonNew.Left;
			this.MouseY=e.Y;
		}

		private void buttonModify_MouseHover(object sender, System.EventArgs e)
		{
			this.labelKeyTip.Left=this.MouseX+20;
			this.labelKeyTip.Top=this.MouseY+20;
			this.labelKeyTip.Text="Alt+M";
			this.labelKeyTip.Show();
		}

		private void buttonModify_MouseLeave(object sender, System.EventArgs e)
		{
			this.labelKeyTip.Hide();		
		}
				
		private void buttonModify_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// buttonModify sits at Left 97, so a cursor at e.X 10 gives MouseX 107 and a tip at
			// 127.
			this.MouseX=e.X+this.buttonModify.Left;
			this.MouseY=e.Y;
		}

		private void buttonDelete_MouseHover(object sender, System.EventArgs e)
		{
			this.labelKeyTip.Left=this.MouseX+20;
			this.labelKeyTip.Top=this.MouseY+20;
			this.labelKeyTip.Text="Alt+D";
			this.labelKeyTip.Show();
		}

		private void buttonDelete_MouseLeave(object sender, System.EventArgs e)
		{
			this.labelKeyTip.Hide();		
		}
				
		private void buttonDelete_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// buttonDelete sits at Left 188, so its tip starts at least 208 pixels from the form's
			// left edge.
			this.MouseX=e.X+this.buttonDelete.Left;
			this.MouseY=e.Y;
		}

		/// <summary>
		/// The same tip serves the return button and its Alt+O mnemonic from the caption 还出&amp;O.
		/// </summary>
		private void buttonReturn_MouseHover(object sender, System.EventArgs e)
		{
			this.labelKeyTip.Left=this.MouseX+20;
			this.labelKeyTip.Top=this.MouseY+20;
			this.labelKeyTip.Text="Alt+O";
			this.labelKeyTip.Show();
		}

		private void buttonReturn_MouseLeave(object sender, System.EventArgs e)
		{
			this.labelKeyTip.Hide();		
		}
				
		private void buttonReturn_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// buttonReturn sits at Left 279, so its tip appears near that offset.
			this.MouseX=e.X+this.buttonReturn.Left;
			this.MouseY=e.Y;
		}

		private void buttonOpenFind_MouseHover(object sender, System.EventArgs e)
		{
			this.labelKeyTip.Left=this.MouseX+20;
			this.labelKeyTip.Top=this.MouseY+20;
			this.labelKeyTip.Text="Alt+F";
			this.labelKeyTip.Show();
		}

		private void buttonOpenFind_MouseLeave(object sender, System.EventArgs e)
		{
			this.labelKeyTip.Hide();		
		}
				
		private void buttonOpenFind_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// The find toggle keeps Alt+F in both captions, 打开查找&F and 关闭查找&F, so the tip text
			// does not change with the panel state.
			this.MouseX=e.X+this.buttonOpenFind.Left;
			this.MouseY=e.Y;
		}

        /// <summary>
        /// BtSelect is visible only in select mode, so this tip appears only there.
        /// </summary>
        private void BtSelect_MouseHover(object sender, System.EventArgs e)
        {
            this.labelKeyTip.Left = this.MouseX + 20;
            this.labelKeyTip.Top = this.MouseY + 20;
            this.labelKeyTip.Text = "Alt+S";
            this.labelKeyTip.Show();
        }

        private void BtSelect_MouseLeave(object sender, System.EventArgs e)
        {
            this.labelKeyTip.Hide();
        }

        private void BtSelect_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            this.MouseX = e.X + this.BtSelect.Left;
            this.MouseY = e.Y;
        }

		private void buttonHelp_MouseHover(object sender, System.EventArgs e)
		{
			this.labelKeyTip.Left=this.MouseX+20;
			this.labelKeyTip.Top=this.MouseY+20;
			this.labelKeyTip.Text="Alt+H";
			this.labelKeyTip.Show();
		}

		private void buttonHelp_MouseLeave(object sender, System.EventArgs e)
		{
			this.labelKeyTip.Hide();		
		}
				
		private void buttonHelp_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// buttonHelp moves with the form width in Resize, and reading its current Left here
			// keeps the tip next to it after a resize.
			this.MouseX=e.X+this.buttonHelp.Left;
			this.MouseY=e.Y;
		}

		private void buttonClose_MouseHover(object sender, System.EventArgs e)
		{
			this.labelKeyTip.Left=this.MouseX+20;
			this.labelKeyTip.Top=this.MouseY+20;
			this.labelKeyTip.Text="Alt+Q";
			this.labelKeyTip.Show();
		}

		private void buttonClose_MouseLeave(object sender, System.EventArgs e)
		{
			this.labelKeyTip.Hide();		
		}
				
		private void buttonClose_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// Shifted left by the tip's 64-pixel width so the tip stays inside the form's right
			// edge.
			this.MouseX=e.X+this.buttonClose.Left-64;
			this.MouseY=e.Y;
		}

		private void buttonRefreshBorrowList_MouseHover(object sender, System.EventArgs e)
		{
			this.labelKeyTip.Left=this.MouseX+20;
			this.labelKeyTip.Top=this.MouseY+20;
			this.labelKeyTip.Text="Alt+R";
			this.labelKeyTip.Show();
		}

		private void buttonRefreshBorrowList_MouseLeave(object sender, System.EventArgs e)
		{
			this.labelKeyTip.Hide();		
		}
				
		private void buttonRefreshBorrowList_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			this.MouseX=e.X+this.buttonRefreshBorrowList.Left;
			// The refresh button sits on the second row, so 32 pixels are added to keep the tip
			// below it.
			this.MouseY=e.Y+32;
		}

		private void buttonClear_MouseHover(object sender, System.EventArgs e)
		{
			this.labelKeyTip.Left=this.MouseX+20;
			// Clear and Find use a 10-pixel vertical offset instead of 20, because they sit near
			// the bottom of the find panel.
			this.labelKeyTip.Top=this.MouseY+10;
			this.labelKeyTip.Text="Alt+C";
			this.labelKeyTip.Show();
		}

		private void buttonClear_MouseLeave(object sender, System.EventArgs e)
		{
			this.labelKeyTip.Hide();		
		}
				
		private void buttonClear_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// Find and Clear sit inside the panel, so the panel's offset is added to reach form
			// coordinates.
			this.MouseX=e.X+this.buttonClear.Left+this.panelFind.Left;
			// buttonClear is at Top 640 inside the panel, which starts at Top 65, so a cursor at
			// e.Y 5 gives MouseY 710. The panel scrolls, and the offset does not include the
			// scroll position.
			this.MouseY=e.Y+this.panelFind.Top+this.buttonClear.Top;
		}

		private void buttonFind_MouseHover(object sender, System.EventArgs e)
		{
			this.labelKeyTip.Left=this.MouseX+20;
			this.labelKeyTip.Top=this.MouseY+10;
			// The Find caption uses &Enter. The Alt+Enter shortcut itself is handled in
			// FormMerchandiseBorrow_KeyDown.
			this.labelKeyTip.Text="Alt+Enter";
			this.labelKeyTip.Show();
		}

		private void buttonFind_MouseLeave(object sender, System.EventArgs e)
		{
			this.labelKeyTip.Hide();		
		}
				
		private void buttonFind_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			this.MouseX=e.X+this.buttonFind.Left+this.panelFind.Left;
			// The same panel offset as Clear applies, because both buttons sit in panelFind at the
			// same Top.
			this.MouseY=e.Y+this.panelFind.Top+this.buttonFind.Top;
		}
		#endregion
        
		#region 处理输入金额、数量等数据类型为decimal的项目
		private void textBoxMoneyFrom_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (e.KeyCode==Keys.Enter)
			{
				if (textBoxMoneyFrom.Text.Trim()!="" && !ClassData.IsValidNumber(textBoxMoneyFrom.Text.Trim()))
				{
					MessageBox.Show(this,"总金额必须是不大于14位的数字（不含正负号和小数点，小数点后最多支持6位），请重新输入。","金额无效",MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
					textBoxMoneyFrom.SelectAll();
					textBoxMoneyFrom.Focus();
					e.Handled=true;
				}
			}
		}

		private void textBoxMoneyTo_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (e.KeyCode==Keys.Enter)
			{
				if (textBoxMoneyTo.Text.Trim()!="" && !ClassData.IsValidNumber(textBoxMoneyTo.Text.Trim()))
				{
					MessageBox.Show(this,"总金额必须是不大于14位的数字（不含正负号和小数点，小数点后最多支持6位），请重新输入。","金额无效",MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
					textBoxMoneyTo.SelectAll();
					textBoxMoneyTo.Focus();
					e.Handled=true;
				}
			}
		}

		private void textBoxPriceFrom_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (e.KeyCode==Keys.Enter)
			{
				if (textBoxPriceFrom.Text.Trim()!="" && !ClassData.IsValidNumber(textBoxPriceFrom.Text.Trim()))
				{
					MessageBox.Show(this,"单价必须是不大于14位的数字（不含正负号和小数点，小数点后最多支持6位），请重新输入。","单价无效",MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
					textBoxPriceFrom.SelectAll();
					textBoxPriceFrom.Focus();
					e.Handled=true;
				}
			}
		}

		private void textBoxPriceTo_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (e.KeyCode==Keys.Enter)
			{
				if (textBoxPriceTo.Text.Trim()!="" && !ClassData.IsValidNumber(textBoxPriceTo.Text.Trim()))
				{
					MessageBox.Show(this,"单价必须是不大于14位的数字（不含正负号和小数点，小数点后最多支持6位），请重新输入。","单价无效",MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
					textBoxPriceTo.SelectAll();
					textBoxPriceTo.Focus();
					e.Handled=true;
				}
			}
		}

		private void textBoxAmountFrom_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (e.KeyCode==Keys.Enter)
			{
				if (textBoxAmountFrom.Text.Trim()!="" && !ClassData.IsValidNumber(textBoxAmountFrom.Text.Trim()))
				{
					MessageBox.Show(this,"数量必须是不大于14位的数字（不含正负号和小数点，小数点后最多支持6位），请重新输入。","数量无效",MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
					textBoxAmountFrom.SelectAll();
					textBoxAmountFrom.Focus();
					e.Handled=true;
				}
			}
		}

		private void textBoxAmountTo_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (e.KeyCode==Keys.Enter)
			{
				// Focus moves to Find first. If the number is invalid, focus returns to this box.
				buttonFind.Focus();
				if (textBoxAmountTo.Text.Trim()!="" && !ClassData.IsValidNumber(textBoxAmountTo.Text.Trim()))
				{
					MessageBox.Show(this,"数量必须是不大于14位的数字（不含正负号和小数点，小数点后最多支持6位），请重新输入。","数量无效",MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
					textBoxAmountTo.SelectAll();
					textBoxAmountTo.Focus();
					e.Handled=true;
				}
			}
		}
		#endregion

		/// <summary>
		/// The second argument is the slip ID. The input form also receives this form as its first
		/// argument.
		/// </summary>
		private void buttonNew_Click(object sender, System.EventArgs e)
		{
			// An empty ID opens the input form for a new slip. Loaded is cleared so the next Find
			// reloads.
			FormInputMerchandiseBorrow frmInputMerchandiseBorrow=new FormInputMerchandiseBorrow(this,"");
			frmInputMerchandiseBorrow.ShowDialog(this);
			// Cleared whether or not the dialog saved anything, so Find never reuses DSAll from
			// before the dialog opened.
			this.Loaded=false;
			dataGridViewList.Focus();
			// Colours are reapplied, because rows added during the dialog have no per-cell colour
			// yet.
			SetListColor();
		}

		/// <summary>
		/// Copies a slip that now exists in the shared list into the grid's DS at its sorted
		/// position. Calling it twice for the same ID adds two rows, because only the shared list
		/// is checked.
		/// </summary>
		public void  AddDS(string BorrowID)
		{
			DataRow[] TestRow;

			//检查是否是新生成的数据（防止打开又不保存而造成数据被重复添加）
			string Filter="借入单编号='"+EscapeFilterValue(BorrowID)+"'";
			// If the input form closed without saving, the ID is not in the shared list and
			// nothing is added.
			TestRow=FormMain.MerchandiseBorrow.BorrowListDS.Tables[0].Select(Filter);
			if (TestRow.Length>0)
			{
				// The row is built from DS's own schema, and the eight columns below are copied
				// one by one. Any other column keeps its default.
				DataRow DR=this.DS.Tables[0].NewRow();
				
				DR["用户编号"]=TestRow[0]["用户编号"];
				DR["借入单编号"]=TestRow[0]["借入单编号"];
				DR["借入日期"]=TestRow[0]["借入日期"];
				DR["债务人"]=TestRow[0]["债务人"];
				DR["总金额"]=TestRow[0]["总金额"];
				DR["归还状态"]=TestRow[0]["归还状态"];
				DR["经手人"]=TestRow[0]["经手人"];
				DR["备注"]=TestRow[0]["备注"];

				//新增加加行后的下一行应该是比现有的各行中比新增行的编号大的最小行，因为前面取数据时已经按照该列排序过。
				//如果总是新增加在最后的话，如果排序方式相反则又会出现莫名其妙的情况。
				int InsertRow=-1;
				// The list is sorted ascending by slip ID when loaded. The new row goes before the
				// first ID that compares greater: inserting "B003" into B001, B005 lands between
				// them. With no greater ID, it is appended.
				for(int i=0; i<this.DS.Tables[0].Rows.Count; i++)
				{
					string CompareValue=this.DS.Tables[0].Rows[i]["借入单编号"].ToString();
					// CompareTo is culture-sensitive string ordering, not numeric, so "B10" sorts
					// before "B9".
					if (CompareValue.CompareTo(BorrowID)>0)
					{
						InsertRow=i;
						break;
					}
				}
				//如果不是要新增加到最后
				if (InsertRow>=0)
				{
					this.DS.Tables[0].Rows.InsertAt(DR,InsertRow);
				}
				else
				{
					this.DS.Tables[0].Rows.Add(DR);
				}
				// Without this, the inserted row would show in the default colour until the next
				// full recolour.
				SetListColor();
			}
		}

		/// <summary>
		/// Only the first row whose trimmed ID matches OldBorrowID, ignoring case, is rewritten.
		/// The ID itself may change. With no match, only the colours are reapplied.
		/// </summary>
		public void  UpdateDS(string OldBorrowID,string BorrowID,DateTime BorrowDate,string Vendor,decimal Money,string State,string Staff,string Memo)
		{
			for(int i=0; i<this.DS.Tables[0].Rows.Count; i++)
			{
				// Both sides are trimmed and upper-cased, so " b001" matches "B001". GetRowNumber,
				// by contrast, does not trim.
				if (this.DS.Tables[0].Rows[i]["借入单编号"].ToString().Trim().ToUpper()==OldBorrowID.Trim().ToUpper())
				{
					this.DS.Tables[0].Rows[i]["借入单编号"]=BorrowID;
					this.DS.Tables[0].Rows[i]["借入日期"]=BorrowDate;
					this.DS.Tables[0].Rows[i]["债务人"]=Vendor;
					this.DS.Tables[0].Rows[i]["总金额"]=Money;
					this.DS.Tables[0].Rows[i]["归还状态"]=State;
					this.DS.Tables[0].Rows[i]["经手人"]=Staff;
					this.DS.Tables[0].Rows[i]["备注"]=Memo;
					break;
				}
			}
			// Runs even when no row matched, so colours stay consistent either way.
			SetListColor();
		}

		/// <summary>
		/// Opens the current slip for editing after the shared checks, or, in select mode, opens it
		/// linked to the return-detail form.
		/// </summary>
		private void buttonModify_Click(object sender, System.EventArgs e)
		{
			string ErrorMessage="";
			string BorrowID;
			int RowNumber=-1;
			string VendorName="";
			if (this.dataGridViewList.CurrentRow!=null)
			{
				// The ID comes from the first column of the current row, which the designer binds
				// to 借入单编号.
				BorrowID=this.dataGridViewList.Rows[this.dataGridViewList.CurrentCellAddress.Y].Cells[0].Value as string;
				BorrowID=BorrowID.Trim();
				// The index returned refers to BorrowListDS rows. BorrowDetail is indexed in the
				// same order, and the next line relies on that.
				GetRowNumber(BorrowID,ref RowNumber,ref VendorName);
				if (RowNumber<0)
				{
					this.dataGridViewList.Focus();
					return;
				}
				ClassMerchandiseBorrowDetail BorrowDetailItem=(ClassMerchandiseBorrowDetail)FormMain.MerchandiseBorrow.BorrowDetail[RowNumber];

				// The slip's detail lines must be loaded before the checks, because WarehouseExist
				// reads the 仓库 column of those lines.
				if (BorrowDetailItem.Load(ref ErrorMessage))
				{
					bool Result=true;
					// In normal mode, the warehouses and the partner are checked, and restored if
					// needed, before editing. In select-for-return mode, the input form opens
					// linked to the return-detail form with no checks, and Loaded is left set.
					if (!this.isSelectForReturn)
                    {
                        //检查相应的入库信息是否已经被删除,如果被仓库管理人员删除没有及时恢复会造成流程不完整。
                        if (!WarehouseExist(BorrowDetailItem, ref ErrorMessage))
                        {
                            Result = false;
                        }
                        else if (!BargainerExist(VendorName, ref ErrorMessage))
                        {
                            Result = false;
                        }
                        if (Result)
                        {
                            FormInputMerchandiseBorrow frmInputMerchandiseBorrow = new FormInputMerchandiseBorrow(this, BorrowID);
                            frmInputMerchandiseBorrow.ShowDialog(this);
                            // Set after the dialog closes whether or not the user saved, so the
                            // next Find reloads.
                            this.Loaded = false;
                        }
                        SetListColor();
                    }
                    else
                    {
                        // The four-argument constructor carries the return-detail form and the
                        // flag true. No warehouse or partner check happens on this path.
                        FormInputMerchandiseBorrow frmInputMerchandiseBorrow = new FormInputMerchandiseBorrow(this, this.frmBorrowReturnDetial, BorrowID,true);
                        frmInputMerchandiseBorrow.ShowDialog(this);
                    }
				}
				else
				{
					// The shared error text from Load comes first, then this form's own line.
					ErrorMessage=ErrorMessage+"错误代码：0710151910。装载借入单详细列表失败。\n";
					MessageBox.Show(this,ErrorMessage,"装载借入单详细列表失败",MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
				}
			}
			else
			{
				MessageBox.Show(this,"请先选择需要修改的借入单。","提示",MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
			}
			// Focus returns to the grid on every path, including after the message boxes.
			dataGridViewList.Focus();
		}

		/// <summary>
		/// Case-insensitive match against the shared slip list. The first match wins. When there is
		/// no match, RowNumber stays -1, VendorName stays "" and an error is shown.
		/// </summary>
		private void GetRowNumber(string BorrowID,ref int RowNumber,ref string VendorName)
		{
			bool Existed=false;

			// Reset up front, so callers get -1 and "" whenever no row matches.
			RowNumber=-1;
			VendorName="";
			for (int i=0; i<FormMain.MerchandiseBorrow.BorrowListDS.Tables[0].Rows.Count; i++)
			{
				string StringToCompare=FormMain.MerchandiseBorrow.BorrowListDS.Tables[0].Rows[i]["借入单编号"].ToString();
				// Upper-cased but not trimmed, so "B001 " does not match "B001".
				// buttonModify_Click and buttonDelete_Click trim the ID before calling.
				if (BorrowID.ToUpper()==StringToCompare.ToUpper())
				{
					RowNumber=i;
					// The partner name is trimmed here, because BargainerExist compares it with
					// placeholder texts exactly.
					VendorName=FormMain.MerchandiseBorrow.BorrowListDS.Tables[0].Rows[i]["债务人"].ToString().Trim();
					Existed=true;
					break;
				}
			}
			if (Existed==false)
			{
				// Every caller that gets no match also sees this box. On hover in
				// dataGridViewList_CellMouseEnter, that means one box per cell entered.
				MessageBox.Show(this,"错误代码：0710151830。准备借入单基本信息失败，请将此问题向管理员汇报。","准备数据失败",MessageBoxButtons.OK,MessageBoxIcon.Asterisk);			

			}
		}

		/// <summary>
		/// Before an edit or delete, every warehouse used by the slip's lines must be active, or
		/// the user agrees to restore it.
		/// </summary>
		private bool WarehouseExist(ClassMerchandiseBorrowDetail BorrowDetailItem,ref string ErrorMessage)
		{
			bool Result=true;
			ArrayList WarehouseNameList=new ArrayList();
			// The list is built once, up front, so each distinct warehouse is asked about at most
			// once per check.
			GetWarehouseNameList(BorrowDetailItem,ref WarehouseNameList);
			for(int i=0; i<WarehouseNameList.Count; i++)
			{
				string WarehouseName=WarehouseNameList[i].ToString();
				// Warehouse data is loaded again for each name, because a successful reactivation
				// below clears Loaded and the next name must see the fresh state.
				if (FormMain.Warehouse.Load(ref ErrorMessage))
				{
					// ErrorMessage is passed on to the state lookup, and the test below treats any
					// non-empty text after the call as a lookup error.
					string StateTmp=FormMain.Warehouse.WarehouseNameState(WarehouseName,ref ErrorMessage);
					if (ErrorMessage=="")
					{
						// Only the states "仓库" and "店铺" count as usable. Any other state leads to
						// the restore prompt.
						if (StateTmp=="仓库" || StateTmp=="店铺")
						{
							continue; //如果仓库有效，则无需进行任何操作
						}
						else
						{
							// When the grid has no 业务类型 column, "借入" is used and the borrow-slip
							// wording is shown.
							string CompareString=this.dataGridViewList.Columns.Contains("业务类型") ? this.dataGridViewList.Rows[this.dataGridViewList.CurrentCellAddress.Y].Cells["业务类型"].Value as string : "借入";
							DialogResult dlgResult;
							if(CompareString == "借入")
							{
								dlgResult=MessageBox.Show(this,"这张借入单中涉及的店铺或仓库 “"+WarehouseName+"” 已被您删除。\n\n"
									+"若要修改或删除这张借入单，则系统首先会在店铺或仓库的基本信息管理中自动恢复此店铺或仓库的相关信息。\n\n"
									+"您是否仍要修改或删除这张借入单并同时恢复店铺或仓库 “"+WarehouseName+"” 吗？","请确认是否恢复已删除数据",MessageBoxButtons.YesNo,MessageBoxIcon.Question);
							}
							else
							{
								dlgResult=MessageBox.Show(this,"这张退货单中涉及的店铺或仓库 “"+WarehouseName+"” 已被您删除。\n\n"
									+"若要修改或删除这张退货单，则系统首先会在店铺或仓库的基本信息管理中自动恢复此店铺或仓库的相关信息。\n\n"
									+"您是否仍要修改或删除这张退货单并同时恢复店铺或仓库 “"+WarehouseName+"” 吗？","请确认是否恢复已删除数据",MessageBoxButtons.YesNo,MessageBoxIcon.Question);
							}

							// Yes with a successful restore moves on to the next warehouse. No, or
							// a failed restore, stops the loop and returns false, which blocks the
							// edit or delete.
							if (dlgResult==DialogResult.Yes)
							{
								if (FormMain.Warehouse.ActiveWarehouse(WarehouseName,ref ErrorMessage))
								{
									// Cleared so that the Load at the top of the next iteration
									// sees the restored warehouse.
									FormMain.Warehouse.Loaded=false;
									continue; //如果生效店铺或仓库成功，则继续检查下一个项目
								}
								else
								{
									MessageBox.Show(this,ErrorMessage,"恢复数据失败",MessageBoxButtons.OK,MessageBoxIcon.Asterisk);			
									Result=false; //如果生效店铺或仓库失败，则中断后续判断
									break;
								}
							}
							else
							{
								Result=false; //如果用户不愿意生效店铺或仓库，则中断后续判断
								break;
							}
						}
					}
					else
					{
						// Load or state errors are only shown. Result stays true and the loop
						// continues.
						MessageBox.Show(this,ErrorMessage,"检查入库信息失败",MessageBoxButtons.OK,MessageBoxIcon.Asterisk);			
					}
				}
				else
				{
					MessageBox.Show(this,ErrorMessage,"检查入库信息失败",MessageBoxButtons.OK,MessageBoxIcon.Asterisk);			
				}
			}
			
			// true means every warehouse was already active or was restored, or its lookup failed
			// and was only reported.
			return Result;
		}

		/// <summary>
		/// Warehouse names are compared case-insensitively. The first spelling seen is the one
		/// kept.
		/// </summary>
		private void GetWarehouseNameList(ClassMerchandiseBorrowDetail BorrowDetailItem,ref ArrayList WarehouseNameList)
		{
			//首先将该借入单中所涉及的全部仓库罗列出来，然后再放到ArrayList中以备下一步查询是否已经被删除
			for(int i=0; i<BorrowDetailItem.BorrowDetailListDS.Tables[0].Rows.Count; i++)
			{
				// For example, lines in "Main", "MAIN" and "Side" give the list ["Main", "Side"].
				string CompareString=BorrowDetailItem.BorrowDetailListDS.Tables[0].Rows[i]["仓库"].ToString();
				bool Existed=false;
                for (int j = 0; j < WarehouseNameList.Count; j++)
                {
                    string StringToCompare = WarehouseNameList[j].ToString();
                    if (CompareString.ToUpper() == StringToCompare.ToUpper())
                    {
                        Existed = true;
                        break;
                    }
                }
                if (Existed == false)
                {
                    // The stored name is the spelling from the first line that used it, and
                    // WarehouseExist asks about that spelling.
                    WarehouseNameList.Add(CompareString);
                }
			}
		}

		/// <summary>
		/// The partner must be a goods partner that has not lapsed. Empty names and the two
		/// placeholder texts skip the check and return true.
		/// </summary>
		private bool BargainerExist(string BargainerName,ref string ErrorMessage)
		{
			// Stays true for empty or placeholder names, and when a load or lookup fails, so only
			// a declined or failed restore blocks the caller.
			bool Result=true;

			//如果此商品往来单位已经生效，无需进行后续操作
			if ( (BargainerName!="") && (BargainerName!="- 请选择 -") && (BargainerName!="- 请输入或选择 -") )
			{
				//试装载往来单位信息：销售、采购、往来均可以；有效、默认、失效均可以
				if (FormMain.Bargainer.Load("%","%","%","是",ref ErrorMessage))
				{
					// The state is read by substring. A state containing "商品往来单位" and not "失效"
					// passes without a prompt.
					string StateTmp=FormMain.Bargainer.BargainerNameState(BargainerName,ref ErrorMessage);
					if (ErrorMessage=="")
					{
						//如果往来账目涉及的商品往来单位不是商品往来单位或已经删除
						if (StateTmp.IndexOf("商品往来单位")<=-1 || StateTmp.IndexOf("失效")!=-1)
						{
							DialogResult dlgResult;
							dlgResult=MessageBox.Show(this,
								"该商品借入单涉及的“"+BargainerName+"”已经被删除，如果您仍然坚持修改或删除这张商品借入单，则系统会自动恢复“"+BargainerName+"”的基本信息。"
								+"\n"+"您现在是否仍想修改或删除这张商品借入单，并同时恢复“"+BargainerName+"”的基本信息？","请确认是否恢复已删除数据",MessageBoxButtons.YesNo,MessageBoxIcon.Question);
							if (dlgResult==DialogResult.Yes)
							{
								if (FormMain.Bargainer.ActiveBargainer(BargainerName,ref ErrorMessage))
								{
									// Cleared in both branches so that the next use of the partner
									// list reloads it.
									FormMain.Bargainer.Loaded=false;
								}
								else
								{
									MessageBox.Show(this,ErrorMessage,"恢复数据失败",MessageBoxButtons.OK,MessageBoxIcon.Asterisk);			
									Result=false; //如果生效往来单位失败，则中断后续判断
								}
							}
							else
							{
								Result=false; //如果用户不愿意生效往来单位，则中断后续判断
							}
						}
						else
						{
							// Even a valid partner clears the flag, so the partner list is
							// reloaded on its next use either way.
							FormMain.Bargainer.Loaded=false;
						}
					}
					else
					{
						// As with warehouses, a lookup error is only shown and Result stays true.
						MessageBox.Show(this,ErrorMessage,"检查供货商信息失败",MessageBoxButtons.OK,MessageBoxIcon.Asterisk);			
					}
				}
				else
				{
					// Shown when the partner list itself cannot load. Result stays true.
					MessageBox.Show(this,ErrorMessage,"检查债权人信息失败",MessageBoxButtons.OK,MessageBoxIcon.Asterisk);			
				}
			}

			return Result;
		}
		
		/// <summary>
		/// Case-insensitive search by slip ID. With no match, the current cell is left unchanged.
		/// </summary>
		public void SelectRow(string BorrowID)
		{
			// RowCount has no new-row placeholder here, because AllowUserToAddRows is false.
			for (int i=0; i<this.dataGridViewList.RowCount; i++)
			{
				// Cells[0] is the slip ID column. Moving CurrentCell also scrolls the row into
				// view and selects it under FullRowSelect.
				if (BorrowID.ToUpper()==this.dataGridViewList.Rows[i].Cells[0].Value.ToString().ToUpper())
				{
					this.dataGridViewList.CurrentCell=this.dataGridViewList.Rows[i].Cells[0];
					break;
				}
			}
		}

		/// <summary>
		/// Exact, case-sensitive match on the ID saved before sorting. If nothing matches, the
		/// current cell is left where the sort put it.
		/// </summary>
		private void SetListFoucs()
		{
			// Called from Sorted after the rows are rearranged, so this looks up the saved ID in
			// the new order.
			for (int i=0; i<this.dataGridViewList.RowCount; i++)
			{
				if (this.dataGridViewList.Rows[i].Cells[0].Value.ToString()==CurrentKeyValue)
				{
					this.dataGridViewList.CurrentCell=this.dataGridViewList.Rows[i].Cells[0];
					break;
				}
			}
		}

		/// <summary>
		/// Context menu indices are 0 新增, 1 修改, 2 删除, 3 还出, 4 从中选择商品. Each right-click sets which
		/// items show, and item 0 is never made visible again here.
		/// </summary>
		private void dataGridViewList_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (e.Button==MouseButtons.Right)
			{
                if (!this.isSelectForReturn)
                {
                    // The hit test uses grid coordinates from the mouse event. RowIndex is -1 for
                    // headers and blank space.
                    DataGridView.HitTestInfo hitTest = this.dataGridViewList.HitTest(e.X, e.Y);

                    if (hitTest.RowIndex >= 0)
                    {
                        this.contextMenuStrip.Items[1].Visible = true;
                        this.contextMenuStrip.Items[2].Visible = true;
                        this.contextMenuStrip.Items[3].Visible = true;
                        // Item 4 is the select command, which is hidden in normal mode.
                        this.contextMenuStrip.Items[4].Visible = false;
                        // The current cell moves to the clicked row so that the menu command acts
                        // on that row.
                        if (!dataGridViewList.Rows[hitTest.RowIndex].Selected)
                        {
                            dataGridViewList.CurrentCell = dataGridViewList.Rows[hitTest.RowIndex].Cells[0];
                        }
                    }
                    else
                    {
                        // Clicking blank space in normal mode hides the row commands. Only 新增
                        // remains, since item 0 is never hidden in this mode.
                        this.contextMenuStrip.Items[1].Visible = false;
                        this.contextMenuStrip.Items[2].Visible = false;
                        this.contextMenuStrip.Items[3].Visible = false;
                        this.contextMenuStrip.Items[4].Visible = false;
                    }
                }
                else
                {
                    DataGridView.HitTestInfo hitTest = this.dataGridViewList.HitTest(e.X, e.Y);

                    if (hitTest.RowIndex >= 0)
                    {
                        // In select mode, only the select command shows, and new, modify, delete
                        // and return are hidden.
                        this.contextMenuStrip.Items[0].Visible = false;
                        this.contextMenuStrip.Items[1].Visible = false;
                        this.contextMenuStrip.Items[2].Visible = false;
                        this.contextMenuStrip.Items[3].Visible = false;
                        this.contextMenuStrip.Items[4].Visible = true;
                        if (!dataGridViewList.Rows[hitTest.RowIndex].Selected)
                        {
                            dataGridViewList.CurrentCell = dataGridViewList.Rows[hitTest.RowIndex].Cells[0];
                        }
                    }
                    else if (this.dataGridViewList.Rows.Count > 0)//如果是空白区域并且list中有行
                    {
                        // Blank space with rows present still offers select, acting on whichever
                        // row is current. With no rows, the items keep the visibility they had
                        // from the previous right-click.
                        this.contextMenuStrip.Items[0].Visible = false;
                        this.contextMenuStrip.Items[1].Visible = false;
                        this.contextMenuStrip.Items[2].Visible = false;
                        this.contextMenuStrip.Items[3].Visible = false;
                        this.contextMenuStrip.Items[4].Visible = true;

                    }

                }
							
			}
			else if (e.Button==MouseButtons.Left)
			{
				// Only header clicks matter for the left button, because they precede the grid's
				// automatic sort and the Sorted event.
				DataGridView.HitTestInfo hitTest=this.dataGridViewList.HitTest(e.X, e.Y);
				// A header click starts a sort, so the current slip ID is saved first. Sorted then
				// uses it to put the cursor back on the same slip.
				if (hitTest.Type==DataGridViewHitTestType.ColumnHeader && this.dataGridViewList.CurrentRow!=null)
				{
					// The value is read before the sort moves rows, so it names the slip the user
					// was on.
					CurrentKeyValue=this.dataGridViewList.Rows[this.dataGridViewList.CurrentCellAddress.Y].Cells[0].Value as string;
				}
			}
		}

		private void dataGridViewList_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
            // In select mode, none of these keys are handled here, and Enter and Delete keep the
            // grid's default behaviour.
            if (!this.isSelectForReturn)
            {
                // Insert opens a new slip without checking buttonNew.Enabled. Delete and Enter are
                // gated on their buttons.
                if (e.KeyCode == Keys.Insert)
                {
                    // The grid's sender and key args are passed on, and buttonNew_Click ignores
                    // both.
                    this.buttonNew_Click(sender, e);
                    return;
                }
                if (e.KeyCode == Keys.Delete && this.buttonDelete.Enabled)
                {
                    this.buttonDelete_Click(sender, e);
                    return;
                }
                if (e.KeyCode == Keys.Return)
                {
                    // Enter is always consumed in normal mode, so the grid does not move to the
                    // next row even when modify is disabled.
                    e.Handled = true;
                    if (this.buttonModify.Enabled)
                    {
                        this.buttonModify_Click(sender, e);
                        return;
                    }
                }
            }
		}											
		
		private void SetListColor()
		{
			// AllowUserToAddRows is false, so Rows.Count covers data rows only and SetLineColor
			// never reads a blank placeholder row.
			for (int i=0; i<dataGridViewList.Rows.Count; i++)
			{
				SetLineColor(i);
			}
		}
					
		/// <summary>
		/// Any state other than "全部归还", including partly returned, is shown in red. Colours are set
		/// per cell, so SetListColor is rerun after every load, insert, update and sort.
		/// </summary>
		private void SetLineColor(int Row)
		{					
			//设置红色表示特殊显
			string State=dataGridViewList.Rows[Row].Cells["归还状态"].Value.ToString(); 
			// Exact string match. For example, "尚未归还" and any partly returned state fall into the
			// red branch.
			if (State != "全部归还")
			{
				//最好实现整行都改变颜色，不过有点难于实现，因为列一增加，左边会看不到新增的列。
				for (int i=0; i<dataGridViewList.Columns.Count; i++)
				{
					// The colour is set on each cell's own Style, which overrides the column and
					// alternating-row styles for that cell.
					dataGridViewList.Rows[Row].Cells[i].Style.ForeColor=Color.Red;
				}
			}
			else
			{
				for (int j=0; j<dataGridViewList.Columns.Count; j++)
				{
					dataGridViewList.Rows[Row].Cells[j].Style.ForeColor=Color.Black;
				}
			}
		}

		/// <summary>
		/// Deletes the current slip only when nothing has been returned yet. It runs the same
		/// warehouse and partner checks as modify, and then the shared delete.
		/// </summary>
		private void buttonDelete_Click(object sender, System.EventArgs e)
		{
			if (dataGridViewList.CurrentRow!=null)
            {
                //若想能够获取active的那一行就一定要加上RowIndex属性。
                if (this.dataGridViewList.Rows[dataGridViewList.CurrentRow.Index].Cells["归还状态"].Value.ToString().Equals("尚未归还"))
                {
                    string BorrowID = this.dataGridViewList.Rows[this.dataGridViewList.CurrentCellAddress.Y].Cells[0].Value as string;
                    BorrowID = BorrowID.Trim();
                    DialogResult dlgResult = MessageBox.Show(this, "是否删除借入单编号为 “" + BorrowID + "” 的借入单？\n"
                        + "删除借入单时，系统会自动退回和该借入单有关的所有账目。\n"
                        + "删除操作是不可恢复的，请确认是否删除。", "请确认删除", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                    if (dlgResult == DialogResult.Yes)
                    {
                        string ErrorMessage = "";
                        int RowNumber = -1;
                        string VendorName = "";
                        // Any mismatch between the grid and the shared list stops here, after
                        // GetRowNumber has shown its error.
                        GetRowNumber(BorrowID, ref RowNumber, ref VendorName);
                        if (RowNumber < 0)
                        {
                            this.dataGridViewList.Focus();
                            return;
                        }
                        ClassMerchandiseBorrowDetail BorrowDetailItem = (ClassMerchandiseBorrowDetail)FormMain.MerchandiseBorrow.BorrowDetail[RowNumber];

                        // The detail lines are loaded for the warehouse check, as in
                        // buttonModify_Click.
                        if (BorrowDetailItem.Load(ref ErrorMessage))
                        {
                            bool Result = true;
                            //检查相应的往来账目是否已经被删除,如果被财务管理人员删除没有及时恢复会造成已入库资金未付的流程不完整。
                            if (!WarehouseExist(BorrowDetailItem, ref ErrorMessage))
                            {
                                Result = false;
                            }
                            else if (!BargainerExist(VendorName, ref ErrorMessage))
                            {
                                Result = false;
                            }

                            if (Result)
                            { //若往来账目涉及的商品往来单位检查无异常，则无需额外操作

                                // DeleteBorrow shows its own wait message and removes the grid row
                                // only on success.
                                if (DeleteBorrow(BorrowID, ref ErrorMessage))
                                {
                                    // Cleared so the next Find does not return the deleted slip
                                    // from cached DSAll.
                                    this.Loaded = false;
                                    dataGridViewList.Focus();
                                }
                                else
                                {
                                    MessageBox.Show(this, ErrorMessage, "删除借入单失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                    dataGridViewList.Focus();
                                }
                            }
                        }
                        else
                        {
                            ErrorMessage = ErrorMessage + "错误代码：0710151920。装载借入单详细列表失败。\n";
                            MessageBox.Show(this, ErrorMessage, "装载借入单详细列表失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }
                    }
                }
                else
                {
                    // The state text is inserted into the message, so the user sees why the delete
                    // was refused.
                    MessageBox.Show(this, "您选择的借入单所借入的商品已经"+this.dataGridViewList.Rows[dataGridViewList.CurrentRow.Index].Cells["归还状态"].Value.ToString()+"，当前不允许删除。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
			}
			else
			{
				MessageBox.Show(this,"请先选择需要删除的借入单。","提示",MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
			}
			dataGridViewList.Focus();
		}

		/// <summary>
		/// Deletes through the shared layer first and then drops the row from DS. It returns false
		/// and leaves the grid untouched when the shared delete fails.
		/// </summary>
		public bool DeleteBorrow(string BorrowID,ref string ErrorMessage)
		{
			bool Result=false;
			// The wait message stays up across the shared delete and the grid update.
			ClassWaitMessage frmWaitMessage=new ClassWaitMessage("正在删除数据，请稍候......");
			frmWaitMessage.Show();

			// The local row is removed only after the shared delete succeeds. The row that then
			// sits at the current index is reselected.
			if (FormMain.MerchandiseBorrow.Delete(BorrowID, ref ErrorMessage))
			{
				DeleteDS(BorrowID);
				Result=true;
				// After RemoveAt, the grid's current address points at the row that moved into the
				// deleted one's place, or -1 when the list is now empty.
				int RowNumber=this.dataGridViewList.CurrentCellAddress.Y;
				if (RowNumber>=0)
				{
					// Selecting that row keeps the highlight visible after the deletion.
					this.dataGridViewList.Rows[RowNumber].Selected=true;
				}
			}

			frmWaitMessage.Hide();
			return Result;
		}

		/// <summary>
		/// Removes only the first row whose trimmed ID matches, ignoring case.
		/// </summary>
		public void  DeleteDS(string BorrowID)
		{
			// The loop stops at the first match, so a duplicate ID in DS leaves its second row in
			// place.
			for(int i=0; i<this.DS.Tables[0].Rows.Count; i++)
			{
				if (this.DS.Tables[0].Rows[i]["借入单编号"].ToString().Trim().ToUpper()==BorrowID.Trim().ToUpper())
				{
					this.DS.Tables[0].Rows.RemoveAt(i);
					break;
				}
			}
		}
				
		private void buttonHelp_Click(object sender, System.EventArgs e)
		{
			MessageBox.Show("帮助文档正在制作中，请随时关注浩莲网站。");
		}

		private void buttonClose_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		/// <summary>
		/// Reloads the list for the top date range, discarding both the shared cache and the Find
		/// cache.
		/// </summary>
		private void buttonRefreshBorrowList_Click(object sender, System.EventArgs e)
		{
			this.EnableButtons(false);
			ClassWaitMessage frmWaitMessage=new ClassWaitMessage("正在装载数据，请稍候......");
			frmWaitMessage.Show();
			// Clearing the shared flag makes the next shared Load query again instead of reusing
			// an earlier result. Clearing the local flag makes the next Find reload DSAll.
			FormMain.MerchandiseBorrow.Loaded=false;
			this.Loaded=false;
			RefreshBorrowList();
			frmWaitMessage.Hide();
			this.EnableButtons(true);
            if (this.isSelectForReturn)
            {
                // Reapplied for the same reason as on first activation: EnableButtons(true) has
                // just turned these buttons back on.
                setSelectForReturn();
            }
		}

		/// <summary>
		/// Re-enabling turns modify and delete back on only with modify permission, so the
		/// restriction from Load survives every refresh. buttonReturn is re-enabled too, which is
		/// why select mode calls setSelectForReturn afterwards.
		/// </summary>
		private void EnableButtons(bool State)
		{
			// Every control changes together, except modify and delete, which also depend on
			// permission.
			this.buttonNew.Enabled=State;
            if (State == false)
            {
                this.buttonModify.Enabled = State;
                this.buttonDelete.Enabled = State;
            }
            else
            {
                if (FormMain.currentStaffModifyPermission)
                {
                    this.buttonModify.Enabled = State;
                    this.buttonDelete.Enabled = State;
                }
            }
			this.buttonOpenFind.Enabled=State;
			this.buttonRefreshBorrowList.Enabled=State;
			this.buttonHelp.Enabled=State;
			this.buttonClose.Enabled=State;
			this.dateTimePickerFrom.Enabled=State;
			this.dateTimePickerTo.Enabled=State;
			// buttonReturn has no permission gate, unlike modify and delete.
			this.buttonReturn.Enabled=State;
		}

		/// <summary>
		/// Loads the shared slip list for the top date range and rebinds the grid to a fresh local
		/// DS.
		/// </summary>
		private void RefreshBorrowList()
		{
			// The invariant culture's Gregorian calendar is used, so adding a day does not depend
			// on the user's culture settings.
			System.Globalization.Calendar MyCalendar=System.Globalization.CultureInfo.InvariantCulture.Calendar;
			DateTime Date_From,Date_To;
			string ErrorMessage="";
			DateTime Date_ForFrom=this.dateTimePickerFrom.Value;
			// Date drops the picker's time of day, so the range starts at midnight of the From
			// day.
			Date_From=Date_ForFrom.Date;
			// Date_To is midnight after the chosen To day. For example, To on the 31st gives the
			// 1st of the next month at 00:00.
			Date_To=MyCalendar.AddDays(this.dateTimePickerTo.Value.Date,1);
			ErrorMessage="";
            if (this.isSelectForReturn)
            {
                FormMain.MerchandiseBorrow.Loaded = false;
                //要重新装载，否则在这里只能查看前此运行前的单据。
            }
			if (FormMain.MerchandiseBorrow.Load(Date_From,Date_To,ref ErrorMessage))
			{
                if (this.isSelectForReturn)
                {
                    // Clone copies the schema only. Only slips whose 债务人 equals ReturnVendor
                    // exactly are imported, so the list shows just this partner's slips.
                    this.DS = FormMain.MerchandiseBorrow.BorrowListDS.Clone();
                    DataRow[] dataRows;
                    // The partner value is escaped, so a name containing a single quote still
                    // forms a valid filter.
                    dataRows = FormMain.MerchandiseBorrow.BorrowListDS.Tables[0].Select("债务人='" + EscapeFilterValue(this.ReturnVendor) + "'");
                    for (int i = 0; i < dataRows.Length; i++)
                    {
                        this.DS.Tables[0].ImportRow(dataRows[i]);
                    }
                }
                else
                {
                    // The old DS is cleared before being replaced by the copy, so any reference
                    // still held to it sees no rows.
                    this.DS.Clear();
				    // The grid is bound to a copy. AddDS, UpdateDS and DeleteDS keep the copy in
				    // step with edits and do not rely on the shared list.
				    this.DS=FormMain.MerchandiseBorrow.BorrowListDS.Copy();
                }
                //下面这两行必须加上，否则没有数据时可能会出现DS.Tables[0]未声明的问题。
				dataGridViewList.AutoGenerateColumns=false;
				// DataSource and DataMember are set together. With AutoGenerateColumns false, only
				// the seven designer columns appear, matched through their DataPropertyName.
				dataGridViewList.DataSource=DS;
				dataGridViewList.DataMember=DS.Tables[0].TableName;
				// Rebinding drops all per-cell styles, so colours are applied again.
				SetListColor();
			}
			else
			{
				// The shared load's own message comes first, followed by this form's line.
				ErrorMessage=ErrorMessage+"错误代码：0710151740。装载借入单失败。\n";
				MessageBox.Show(this,ErrorMessage,"装载借入单列表失败",MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
			}
		}
		
		/// <summary>
		/// Opening loads the lookup lists once, narrows the grid by the panel width and copies the
		/// list's dates into the find dates. The top date pickers and refresh are locked while the
		/// panel is open, and the conditions are cleared on each open.
		/// </summary>
		private void buttonOpenFind_Click(object sender, System.EventArgs e)
		{
			// The panel's open or closed state is read from the button caption. Both captions here
			// and below must match exactly, or the toggle stops working.
			if (buttonOpenFind.Text=="打开查找&F")
			{
				// The lookup combos are filled only on the first opening. Later openings reuse
				// them, even if the underlying lists have changed.
				if (!FinderBaseInfoLoaded)
				{
					ClassWaitMessage frmWaitMessage=new ClassWaitMessage("正在装载数据，请稍候......");
					frmWaitMessage.Show();
					LoadFinderBaseInfo();
					FinderBaseInfoLoaded=true;
					frmWaitMessage.Hide();
				}
				buttonOpenFind.Text="关闭查找&F";
				panelFind.Show();
				// The grid's left edge is saved so that closing the panel can put it back.
				this.DX=dataGridViewList.Left;
				// With the panel at X 6 and width 171, the grid moves from Left 6 to 177 and its
				// width drops from 763 to 592.
				dataGridViewList.Left=panelFind.Location.X+panelFind.Size.Width;
				dataGridViewList.Width=dataGridViewList.Width-panelFind.Size.Width;
                this.panelFind.Top = this.dataGridViewList.Top;
                // The panel is aligned to the grid's current top and height, which Resize may have
                // changed since the designer layout.
                this.panelFind.Height = this.dataGridViewList.Height;
				dateTimePickerFindFrom.Value=dateTimePickerFrom.Value;
				// The find range starts as the list's range, but the user may widen it. Find then
				// loads its own range through LoadData.
				dateTimePickerFindTo.Value=dateTimePickerTo.Value;

				this.Layoutting=true;
                // The overload without shrink amounts is used, because only the column widths need
                // to be refitted to the narrower grid.
                ClassInterface.ResizeDataGridView(ref dataGridViewList);
				this.Layoutting=false;

				dateTimePickerFrom.Enabled=false;
				dateTimePickerTo.Enabled=false;
				buttonRefreshBorrowList.Enabled=false;
				buttonClear_Click(sender,e);
				// Focus goes to the first find condition, and Enter then moves from field to field
				// through FormMerchandiseBorrow_KeyDown.
				dateTimePickerFindFrom.Focus();
			}
			else
			{
				buttonOpenFind.Text="打开查找&F";
				panelFind.Hide();
				dataGridViewList.Left=this.DX;
				// The width is restored by adding the panel width back, the reverse of the opening
				// step.
				dataGridViewList.Width=dataGridViewList.Width+panelFind.Size.Width;
                this.panelFind.Top = this.dataGridViewList.Top;
				this.Layoutting=true;
			    ClassInterface.ResizeDataGridView(ref dataGridViewList);
				this.Layoutting=false;

                				
				dateTimePickerFrom.Enabled=true;
				dateTimePickerTo.Enabled=true;
				// The top controls are unlocked again, so the list can be refreshed by date
				// outside the find panel.
				buttonRefreshBorrowList.Enabled=true;
			}	
		}

		/// <summary>
		/// Fills the three find combo boxes from the shared lists and puts each on its first item,
		/// the same starting point buttonClear_Click restores.
		/// </summary>
		private void LoadFinderBaseInfo()
		{
			//装载员工信息
			LoadStaffList();
			comboBoxStaff.SelectedIndex=0;

			//装载往来单位信息
			LoadBargainerList();
			comboBoxVendor.SelectedIndex=0;

			//装载仓库信息
			LoadWarehouseList();
			comboBoxWarehouse.SelectedIndex=0;
		}

		private void LoadWarehouseList()
		{
			string ErrorMessage="";
			//装载店铺/仓库信息
			if (FormMain.Warehouse.Load(ref ErrorMessage))
			{
				// The combo is passed by ref, and FillComboBox fills it from the warehouse data
				// just loaded.
				FormMain.Warehouse.FillComboBox(ref comboBoxWarehouse);
			}
			else
			{
				ErrorMessage=ErrorMessage+"错误代码：0710151900。装载店铺/仓库信息列表失败。\n";
				MessageBox.Show(this,ErrorMessage,"装载店铺/仓库信息列表失败",MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
			}
		}

		private void LoadStaffList()
		{
			//装载员工信息
			string ErrorMessage="";
			if (FormMain.Staff.Load(ref ErrorMessage))
			{
				// Staff and partner lists are filled through their shared objects with the same
				// second argument.
				FormMain.Staff.FillComboBox(ref comboBoxStaff, 1);			
			}
			else
			{
				ErrorMessage=ErrorMessage+"错误代码：0710151901。装载员工信息列表失败。\n";
				MessageBox.Show(this,ErrorMessage,"装载员工信息列表失败",MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
			}

		}

		private void LoadBargainerList()
		{
			//装载往来单位信息
			string ErrorMessage="";
			// The same four arguments as BargainerExist are used, so the filter list and the
			// restore check work from the same set of partners.
			if (FormMain.Bargainer.Load("%","%","%","是",ref ErrorMessage))
			{
				FormMain.Bargainer.FillComboBox(ref comboBoxVendor, 1);
			}
			else
			{
				ErrorMessage=ErrorMessage+"错误代码：0710151902。装载供货商信息列表失败。\n";
				MessageBox.Show(this,ErrorMessage,"装载供货商信息列表失败",MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
			}
		}

		/// <summary>
		/// Resets every find condition except the date pickers, which keep the range the user set.
		/// </summary>
		private void buttonClear_Click(object sender, System.EventArgs e)
		{
			this.textBoxBillID.Text="";                   
			this.textBoxMemoKeyword.Text="";
			comboBoxStaff.SelectedIndex=0;                        
			comboBoxVendor.SelectedIndex=0;                       
			comboBoxWarehouse.SelectedIndex=0;                    
			this.textBoxAmountFrom.Text="";               
			this.textBoxAmountTo.Text="";                 
			// Clearing the name raises TextChanged, which sets its state to "尚未检查".
			// operatingMerchandiseID keeps its old value, but FillDSByFilter adds the merchandise
			// clause only when the name is not empty.
			this.textBoxMerchandiseName.Text="";
			this.textBoxMoneyFrom.Text="";                          
			this.textBoxMoneyTo.Text="";                          
			this.textBoxPriceFrom.Text="";                        
			this.textBoxPriceTo.Text="";                        							
		}

		private void buttonFind_Click(object sender, System.EventArgs e)
		{
			// A synthetic Enter makes any typed but undecoded merchandise name resolve to
			// operatingMerchandiseID before the filter is built.
			this.textBoxMerchandiseName_KeyPress(this.textBoxMerchandiseName,new KeyPressEventArgs('\r'));
			string ErrorMessage="";
			DateTime Date_From,Date_To;
			// The picker values still carry a time of day, and LoadData compares them as they are.
			Date_From=this.dateTimePickerFindFrom.Value;
			Date_To=this.dateTimePickerFindTo.Value;
			if (LoadData(Date_From,Date_To,ref ErrorMessage))
			{
				// The conditions are validated only after the data loads, so an invalid condition
				// still costs a load, although it is cached afterwards.
				if (WhereDataValid(ref ErrorMessage))
				{
					FillDSByFilter();
					// The row count is checked after FillDSByFilter has rebuilt DS, which tells an
					// empty result from a failed search.
					if (dataGridViewList.RowCount==0)
					{
						MessageBox.Show(this,"没有找到符合条件的任何信息。","提示信息",MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
					}
				}
				else
				{
					MessageBox.Show(this,ErrorMessage,"指定的条件无效",MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
				}
			}
			else
			{
				ErrorMessage=ErrorMessage+"错误代码：0710151741。装载借入单详细信息失败。\n";
				MessageBox.Show(this,ErrorMessage,"查找失败",MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
				// Only the load-failure path moves focus back to the grid. After a successful
				// search, focus stays where it was.
				dataGridViewList.Focus();
			}
		}

		/// <summary>
		/// Loads the slip list and DSAll for a range unless the cached range still applies. It
		/// returns false if either load fails, leaving the previous cache flags as they were.
		/// </summary>
		private bool LoadData(DateTime DateFrom,DateTime DateTo,ref string ErrorMessage)
		{
			bool Result=false;
			// Cached result: the same From/To values with Loaded still set skip the query. New,
			// modify and delete clear Loaded, so the next Find reloads after any edit. The
			// compared values include the pickers' time of day.
			if (this.DataDateFrom==DateFrom && this.DataDateTo==DateTo && Loaded)
			{
				Result=true;
			}
			else
			{
				System.Globalization.Calendar MyCalendar=System.Globalization.CultureInfo.InvariantCulture.Calendar;
				DateTime Date_From,Date_To;
				Date_From=DateFrom;
				// Same end-date shift as RefreshBorrowList: the day after DateTo at midnight.
				Date_To=MyCalendar.AddDays(DateTo,1);

				ClassWaitMessage frmWaitMessage=new ClassWaitMessage("正在查找数据，请稍候......");
				// The wait message covers both shared loads.
				frmWaitMessage.Show();
				// Both the slip list and the detail-level rows must load. DSAll has one row per
				// detail line, so a slip can match several times.
				if (FormMain.MerchandiseBorrow.Load(Date_From,Date_To,ref ErrorMessage) && FormMain.MerchandiseBorrow.LoadAllData(Date_From,Date_To,ref this.DSAll,ref ErrorMessage))
				{
					this.DataDateFrom=DateFrom;
					this.DataDateTo=DateTo;
					// Set only when both loads succeed, so a half-finished load is never treated
					// as cached.
					Loaded=true;
					Result=true;
				}		
				frmWaitMessage.Hide();
			}

			return Result;
		}

		/// <summary>
		/// Builds one DataTable.Select expression from the filled find fields, runs it against
		/// DSAll and puts one row per matching slip into DS.
		/// </summary>
		private void FillDSByFilter()
		{
			DataRow[] foundRow;
			string FilterStr="";
			string BillIDTmp=this.textBoxBillID.Text.Trim();
			if (BillIDTmp!="")
			{
				// like with % on both sides matches any substring, so "01" finds "B0012". Staff
				// and warehouse further down use exact equality.
				FilterStr="借入单编号 like '%"+EscapeFilterValue(BillIDTmp)+"%' AND ";
			}

            string VendorTmp = this.comboBoxVendor.Text.Trim();
            // The two placeholder texts and an empty box mean no partner condition.
            if (VendorTmp !="- 请选择 -" && VendorTmp != "- 请输入或选择 -" && VendorTmp != "")
            {
                FilterStr = FilterStr + "债务人 like '%" + EscapeFilterValue(VendorTmp) + "%' AND ";
            }
			
			string StaffTmp=comboBoxStaff.Text.Trim();
			if (StaffTmp !="- 请选择 -" && StaffTmp!="- 请输入或选择 -" && StaffTmp!="")
			{
				// Staff is matched exactly after trimming, so a partial name finds nothing.
				FilterStr=FilterStr+"经手人='"+EscapeFilterValue(StaffTmp)+"' AND ";
			}
			string MemoTmp=this.textBoxMemoKeyword.Text.Trim();
			if (MemoTmp!="")
			{
				FilterStr=FilterStr+"备注 like '%"+EscapeFilterValue(MemoTmp)+"%' AND ";
			}
			string WarehouseTmp=this.comboBoxWarehouse.Text.Trim();
			if (WarehouseTmp !="- 请选择 -" && WarehouseTmp!="- 请输入或选择 -" && WarehouseTmp!="")
			{
				// 仓库 is a detail-line column, so this keeps any slip with at least one line in
				// that warehouse.
				FilterStr=FilterStr+"仓库='"+EscapeFilterValue(WarehouseTmp)+"' AND ";
			}
			string MoneyFromTmp=this.textBoxMoneyFrom.Text.Trim();
			string MoneyToTmp=this.textBoxMoneyTo.Text.Trim();
			// With only one bound filled, the bound is matched for equality. With both filled, the
			// range is inclusive and reversed bounds are swapped: 500 to 100 becomes 总金额>=100 AND
			// 总金额<=500. Numbers that fail IsValidNumber add no clause.
			if (MoneyFromTmp!="" && MoneyToTmp=="")
			{
				if (ClassData.IsValidNumber(MoneyFromTmp))
				{
					// Parsing and reprinting turns the text into a plain numeric literal. For
					// example, "0100.50" becomes 100.50 in the expression.
					FilterStr=FilterStr+"总金额="+decimal.Parse(MoneyFromTmp).ToString()+" AND ";
				}
			}
			else if (MoneyFromTmp=="" && MoneyToTmp!="")
			{
				if (ClassData.IsValidNumber(MoneyToTmp))
				{
					FilterStr=FilterStr+"总金额="+decimal.Parse(MoneyToTmp).ToString()+" AND ";
				}
			}
			else if (MoneyFromTmp!="" && MoneyToTmp!="" && ClassData.IsValidNumber(MoneyFromTmp) && ClassData.IsValidNumber(MoneyToTmp)) //那一定从和到都有
			{
				decimal FromTmp,ToTmp,TmpVal;
				FromTmp=decimal.Parse(MoneyFromTmp);
				ToTmp=decimal.Parse(MoneyToTmp);
				if (FromTmp>ToTmp)
				{
					TmpVal=FromTmp;
					FromTmp=ToTmp;
					ToTmp=TmpVal;
				}
				FilterStr=FilterStr+"总金额>="+FromTmp.ToString()+" AND 总金额<="+ToTmp.ToString()+" AND ";
			}
			string MerchandiseTmp=this.textBoxMerchandiseName.Text.Trim();
			if (MerchandiseTmp!="")
			{
				// Filters by the ID last set through the picker or by Enter, not by the text in
				// the box. Editing the text alone does not change the ID used here.
				FilterStr=FilterStr+"商品内码='"+EscapeFilterValue(this.operatingMerchandiseID)+"' AND ";
				//因为商品名称已经根据商品内码确定所以就可以直接用商品内码进行查找了。不必再使用商品名称。
			}
			string PriceFromTmp=this.textBoxPriceFrom.Text.Trim();
			string PriceToTmp=this.textBoxPriceTo.Text.Trim();
			// Same rule as the amount range: one bound means equality, two bounds mean an
			// inclusive range with swapped ends if reversed.
			if (PriceFromTmp!="" && PriceToTmp=="")
			{
				if (ClassData.IsValidNumber(PriceFromTmp))
				{
					FilterStr=FilterStr+"借入单价="+decimal.Parse(PriceFromTmp).ToString()+" AND ";
				}
			}
			else if (PriceFromTmp=="" && PriceToTmp!="")
			{
				if (ClassData.IsValidNumber(PriceToTmp))
				{
					FilterStr=FilterStr+"借入单价="+decimal.Parse(PriceToTmp).ToString()+" AND ";
				}
			}
			else if (PriceFromTmp!="" && PriceToTmp!="" && ClassData.IsValidNumber(PriceFromTmp) && ClassData.IsValidNumber(PriceToTmp)) //那一定从和到都有
			{
				decimal FromTmp,ToTmp,TmpVal;
				FromTmp=decimal.Parse(PriceFromTmp);
				ToTmp=decimal.Parse(PriceToTmp);
				if (FromTmp>ToTmp)
				{
					TmpVal=FromTmp;
					FromTmp=ToTmp;
					ToTmp=TmpVal;
				}
				// Each line is compared on its own price, so a slip matches when any one of its
				// lines falls in the range.
				FilterStr=FilterStr+"借入单价>="+FromTmp.ToString()+" AND 借入单价<="+ToTmp.ToString()+" AND ";
			}
			string AmountFromTmp=this.textBoxAmountFrom.Text.Trim();
			string AmountToTmp=this.textBoxAmountTo.Text.Trim();
			// Same rule as the amount range, applied to the borrowed quantity.
			if (AmountFromTmp!="" && AmountToTmp=="")
			{
				if (ClassData.IsValidNumber(AmountFromTmp))
				{
					FilterStr=FilterStr+"借入数量="+decimal.Parse(AmountFromTmp).ToString()+" AND ";
				}
			}
			else if (AmountFromTmp=="" && AmountToTmp!="")
			{
				if (ClassData.IsValidNumber(AmountToTmp))
				{
					FilterStr=FilterStr+"借入数量="+decimal.Parse(AmountToTmp).ToString()+" AND ";
				}
			}
			else if (AmountFromTmp!="" && AmountToTmp!="" && ClassData.IsValidNumber(AmountFromTmp) && ClassData.IsValidNumber(AmountToTmp)) //那一定从和到都有
			{
				decimal FromTmp,ToTmp,TmpVal;
				FromTmp=decimal.Parse(AmountFromTmp);
				ToTmp=decimal.Parse(AmountToTmp);
				if (FromTmp>ToTmp)
				{
					TmpVal=FromTmp;
					FromTmp=ToTmp;
					ToTmp=TmpVal;
				}
				// As with price, the quantity range is tested per line and not against a total for
				// the slip.
				FilterStr=FilterStr+"借入数量>="+FromTmp.ToString()+" AND 借入数量<="+ToTmp.ToString()+" AND ";
			}
			if (this.isSelectForReturn)
			{
				// In select mode, the partner clause is always added, so Find cannot show slips of
				// other partners.
				FilterStr=FilterStr+"债务人='"+EscapeFilterValue(this.ReturnVendor)+"' AND ";
			}

			// Every clause ends in " AND " (five characters), which is cut off here. For example,
			// "经手人='A' AND " becomes "经手人='A'". An empty filter makes Select return all rows.
			if (FilterStr.Length>0)
			{
				// For example, a filter of only "总金额=100 AND " becomes "总金额=100".
				FilterStr=FilterStr.Substring(0,FilterStr.Length-5);
			}
			// Select returns an array, so matching rows are copied into DS one by one below.
			foundRow=this.DSAll.Tables[0].Select(FilterStr); //foundRow是数组类型，没有CLONE方法。

			// DSAll rows are per detail line, so the same slip ID can be found more than once.
			// ExistInDS keeps only the first row for each slip.
			this.DS.Clear();
			for (int i=0; i<foundRow.Length; i++)
			{
				string BorrowID=foundRow[i]["借入单编号"].ToString();
				if (!ExistInDS(BorrowID,this.DS))
				{
					// ImportRow copies values into DS columns with the same names, so the slip
					// columns carry over and line-only columns are left behind.
					this.DS.Tables[0].ImportRow(foundRow[i]);
				}
			}
			// Imported rows need colouring like any freshly bound list.
			SetListColor();
		}

		/// <summary>
		/// Linear scan with exact, case-sensitive equality and no trimming, unlike the upper-cased
		/// comparisons used elsewhere.
		/// </summary>
		private bool ExistInDS(string BorrowID,DataSet DS)
		{
			bool Result=false;

			for (int i=0; i<DS.Tables[0].Rows.Count; i++)
			{
				string CompareValue=DS.Tables[0].Rows[i]["借入单编号"].ToString();
				if (BorrowID==CompareValue)
				{
					Result=true;
					break;
				}
			}

			return Result;
		}

		/// <summary>
		/// Doubling single quotes lets a value containing ' stay inside a quoted filter literal.
		/// null becomes "".
		/// </summary>
		private static string EscapeFilterValue(string Value)
		{
			//过滤条件中的单引号需要成对书写
			return Value==null ? "" : Value.Replace("'","''");
		}
		
		/// <summary>
		/// Only length limits (20, 100, 20, 200 and 200 characters) and number formats are checked.
		/// Problems are gathered into one message under a heading, and any problem returns false.
		/// </summary>
		private bool WhereDataValid(ref string ErrorMessage)
		{
			bool Result=true;
			string TextTmp;
			// The incoming text is discarded, so messages from earlier steps never leak into this
			// validation.
			ErrorMessage="";

			TextTmp=this.textBoxBillID.Text.Trim();
			// CheckStringLength appends its own line to ErrorMessage when the text is too long.
			ClassData.CheckStringLength(TextTmp,20,"借入单编号",ref  ErrorMessage);
			TextTmp=this.comboBoxVendor.Text.Trim();
			ClassData.CheckStringLength(TextTmp,100,"商品往来单位",ref  ErrorMessage);
			TextTmp=this.comboBoxStaff.Text.Trim();
			ClassData.CheckStringLength(TextTmp,20,"经手人",ref  ErrorMessage);
			TextTmp=this.textBoxMemoKeyword.Text.Trim();
			ClassData.CheckStringLength(TextTmp,200,"备注",ref  ErrorMessage);
			TextTmp=this.textBoxMoneyFrom.Text.Trim();
			if (TextTmp!="" && !ClassData.IsValidNumber(TextTmp))
			{
				ErrorMessage=ErrorMessage+"总金额范围的最小范围必须为不大于14位的数字（不含正负号和小数点，小数点后最多支持6位）。\n";
			}
			TextTmp=this.textBoxMoneyTo.Text.Trim();
			if (TextTmp!="" && !ClassData.IsValidNumber(TextTmp))
			{
				ErrorMessage=ErrorMessage+"总金额范围的最大范围必须为不大于14位的数字（不含正负号和小数点，小数点后最多支持6位）。\n";
			}
			TextTmp=this.textBoxMerchandiseName.Text.Trim();
			// The merchandise text is limited to 200 characters, matching the limit used when it
			// is decoded on Enter.
			ClassData.CheckStringLength(TextTmp,200,"商品",ref  ErrorMessage);
			TextTmp=this.textBoxPriceFrom.Text.Trim();
			if (TextTmp!="" && !ClassData.IsValidNumber(TextTmp))
			{
				ErrorMessage=ErrorMessage+"借入单价范围的最小范围必须为不大于14位的数字（不含正负号和小数点，小数点后最多支持6位）。\n";
			}
			TextTmp=this.textBoxPriceTo.Text.Trim();
			if (TextTmp!="" && !ClassData.IsValidNumber(TextTmp))
			{
				ErrorMessage=ErrorMessage+"借入单价范围的最大范围必须为不大于14位的数字（不含正负号和小数点，小数点后最多支持6位）。\n";
			}
			TextTmp=this.textBoxAmountFrom.Text.Trim();
			if (TextTmp!="" && !ClassData.IsValidNumber(TextTmp))
			{
				ErrorMessage=ErrorMessage+"借入数量范围的最小范围必须为不大于14位的数字（不含正负号和小数点，小数点后最多支持6位）。\n";
			}
			TextTmp=this.textBoxAmountTo.Text.Trim();
			if (TextTmp!="" && !ClassData.IsValidNumber(TextTmp))
			{
				ErrorMessage=ErrorMessage+"借入数量范围的最大范围必须为不大于14位的数字（不含正负号和小数点，小数点后最多支持6位）。\n";
			}

			if (ErrorMessage!="")
			{
				// The heading is added once, above all collected lines.
				ErrorMessage="请检查以下项目：\n"+ErrorMessage;
				Result=false;
			}

			return Result;
		}

		/// <summary>
		/// KeyPreview lets the form see keys first. Alt+Enter runs Find, and a plain Enter is
		/// turned into Tab to move to the next field.
		/// </summary>
		private void FormMerchandiseBorrow_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (e.KeyCode==Keys.Enter)
			{
				if (e.Alt==true)
				{
					// Find runs even when the find panel is closed, using whatever the hidden find
					// fields hold.
					this.buttonFind_Click(sender,e);
					e.Handled=true;
				}
				else
				{
					// SendKeys queues the Tab, so focus moves after this key event finishes. e is
					// not marked handled, so the focused control still receives its Enter.
					System.Windows.Forms.SendKeys.Send("{TAB}");
				}
			}
		}

		/// <summary>
		/// Opening the slip is gated on buttonModify.Enabled in both modes. In select mode, fully
		/// returned slips are refused first.
		/// </summary>
		private void dataGridViewList_CellDoubleClick(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
		{
			// Header double-clicks report RowIndex -1 and are ignored.
			if (e.RowIndex >= 0)
			{
                if (this.isSelectForReturn)
                {
                    // The state is read from the clicked row, while buttonModify_Click opens the
                    // current row, which the first click of the double-click has already moved
                    // there.
                    if (!this.dataGridViewList.Rows[e.RowIndex].Cells["归还状态"].Value.ToString().Equals("全部归还"))
                    {
                        if (this.buttonModify.Enabled)
                        {
                            this.buttonModify_Click(sender, e);
                        }
                    }
                    else
                    {
                        MessageBox.Show(this, "您选择的借入单的商品已全部归还，请重新选择。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                }
                else
                {
                    if (this.buttonModify.Enabled)
                    {
                        this.buttonModify_Click(sender, e);
                    }
                }
			}
		}

		/// <summary>
		/// The slip's detail lines are loaded on each hover to build the tip. The tip is hidden
		/// when the slip has no lines.
		/// </summary>
		private void dataGridViewList_CellMouseEnter(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
		{
			if (e.RowIndex >= 0)
			{
				string ErrorMessage="";
				// The ID is not trimmed before GetRowNumber, which compares without trimming.
				string BorrowID=this.dataGridViewList.Rows[e.RowIndex].Cells[0].Value as string;
				int RowNumber=-1;
				string VendorName="";
				GetRowNumber(BorrowID,ref RowNumber,ref VendorName);
				if (RowNumber>=0)
				{
					// BorrowDetail is indexed in the same order as BorrowListDS, so the index from
					// GetRowNumber selects this slip's details.
					ClassMerchandiseBorrowDetail BorrowDetailItem=(ClassMerchandiseBorrowDetail)FormMain.MerchandiseBorrow.BorrowDetail[RowNumber];
					if (BorrowDetailItem.Load(ref ErrorMessage))
					{
						// An empty string from CreatDetailTip, when the slip has no lines, leads
						// to the Hide below.
						this.labelDetailTip.Text=CreatDetailTip(BorrowDetailItem);
					}
					else
					{
						ErrorMessage=ErrorMessage+"错误代码：0710152140。装载借入单详细列表失败。\n";
						MessageBox.Show(this,ErrorMessage,"装载借入单详细列表失败",MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
					}
					if (this.labelDetailTip.Text!="")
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

		private void dataGridViewList_CellMouseLeave(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
		{
			// Leaving any cell hides the tip. Entering the next cell rebuilds it.
			this.labelDetailTip.Hide();
		}

		private void dataGridViewList_Sorted(object sender, System.EventArgs e)
		{
			SetListColor();
			SetListFoucs();
		}

		private void dataGridViewList_ColumnWidthChanged(object sender, System.Windows.Forms.DataGridViewColumnEventArgs e)
		{
			// The flag keeps this resize from re-entering itself through the width changes it
			// makes.
			if (!this.Layoutting)
			{
				this.Layoutting=true;
				ClassInterface.ResizeDataGridView(ref dataGridViewList);
				this.Layoutting=false;
			}		
		}

		private void dataGridViewList_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// The panel width is added only while the panel is visible, which is when the grid has
			// been shifted right by it.
			int PanelFind=0;
			if (this.panelFind.Visible)
			{
				PanelFind=this.panelFind.Width;
			}

			// Mouse coordinates are grid-relative, so the find panel's width is added when it is
			// open. Within 20 pixels of the grid bottom, the tip goes above the cursor.
			this.labelDetailTip.Left=e.X+PanelFind+20;
			// For example, in a grid 435 pixels high, e.Y 420 puts the tip 40 pixels above the
			// cursor's form position instead of 20 below.
			if (e.Y>(this.dataGridViewList.Height-20))
			{
				this.labelDetailTip.Top=e.Y+this.dataGridViewList.Top-40;
			}
			else
			{
				this.labelDetailTip.Top=e.Y+this.dataGridViewList.Top+20;
			}
		}

		/// <summary>
		/// One line per detail row: 序号 - 名称 / 单位 / 单价 / 数量 / 金额 / 仓库 / 已还数量 / 状态. A price of 12.5
		/// shows as "12.50", and 1234.5678 as "1,234.5678".
		/// </summary>
		private string CreatDetailTip(ClassMerchandiseBorrowDetail BorrowDetailItem)
		{
			string FinalString="";
			for (int i=0; i<BorrowDetailItem.BorrowDetailListDS.Tables[0].Rows.Count; i++)
			{
				string Num=BorrowDetailItem.BorrowDetailListDS.Tables[0].Rows[i]["单内序号"].ToString();
				string Name=BorrowDetailItem.BorrowDetailListDS.Tables[0].Rows[i]["商品名称"].ToString();
				string MeasuringUnit=BorrowDetailItem.BorrowDetailListDS.Tables[0].Rows[i]["计量单位"].ToString();
				// Price and line amount go through decimal and the "#,##0.00####" format, which
				// always shows two decimals and up to six.
				decimal CTmp=decimal.Parse(BorrowDetailItem.BorrowDetailListDS.Tables[0].Rows[i]["借入单价"].ToString());
				string Price=CTmp.ToString("#,##0.00####");  // 最后一个0表个数，现在是正好六个
				// Quantity is parsed as float and printed with the default float format, so "2.5"
				// shows as 2.5 and "3" as 3.
				float DTmp=float.Parse(BorrowDetailItem.BorrowDetailListDS.Tables[0].Rows[i]["借入数量"].ToString());
				string Amount=DTmp.ToString();
				CTmp=decimal.Parse(BorrowDetailItem.BorrowDetailListDS.Tables[0].Rows[i]["金额"].ToString());
				string Money=CTmp.ToString("#,##0.00####");  // 最后一个0表个数，现在是正好六个
				string Warehouse=BorrowDetailItem.BorrowDetailListDS.Tables[0].Rows[i]["仓库"].ToString();
                string State = BorrowDetailItem.BorrowDetailListDS.Tables[0].Rows[i]["归还状态"].ToString();
                CTmp = decimal.Parse( BorrowDetailItem.BorrowDetailListDS.Tables[0].Rows[i]["已还数量"].ToString());
                // Returned quantity has no forced decimals: 3 shows as "3", and 0 as "0".
                string returnQty = CTmp.ToString("#,##0.######");

				FinalString=FinalString+Num+" - ";
				FinalString=FinalString+Name+" / ";
				FinalString=FinalString+MeasuringUnit+" / ";
				FinalString=FinalString+Price+" / ";
				FinalString=FinalString+Amount+" / ";
				FinalString=FinalString+Money+" / ";
				FinalString=FinalString+Warehouse+" / ";
                FinalString = FinalString + returnQty + " / ";
                // Each line ends in "\n". labelDetailTip is AutoSize, so it grows to fit all
                // lines.
                FinalString = FinalString + State + "\n";
			}

			return FinalString;
		}

        /// <summary>
        /// Only a slip that has lines and is not fully returned can start a return.
        /// </summary>
        private void buttonReturn_Click(object sender, EventArgs e)
        {
            string ErrorMessage = "";
            string BorrowID;
            if (this.dataGridViewList.CurrentRow != null)
            {
                // The column is looked up by name here. It is the same column the other handlers
                // reach through Cells[0].
                BorrowID = this.dataGridViewList.Rows[this.dataGridViewList.CurrentCellAddress.Y].Cells["借入单编号"].Value as string;
                int RowNumber = -1;
                string VendorName = "";
                GetRowNumber(BorrowID, ref RowNumber, ref VendorName);
                if (RowNumber < 0)
                {
                    this.dataGridViewList.Focus();
                    return;
                }
                ClassMerchandiseBorrowDetail BorrowDetailItem = (ClassMerchandiseBorrowDetail)FormMain.MerchandiseBorrow.BorrowDetail[RowNumber];

                // The detail lines are loaded to find out whether the slip has any lines to
                // return.
                if (BorrowDetailItem.Load(ref ErrorMessage))
                {
                    if (BorrowDetailItem.BorrowDetailListDS.Tables[0].Rows.Count > 0)
                    {
                        // Any state other than the exact text "全部归还" lets the return go ahead,
                        // including partly returned slips.
                        if (!this.dataGridViewList.Rows[this.dataGridViewList.CurrentRow.Index].Cells["归还状态"].Value.ToString().Equals("全部归还"))
                        {
                            string returnID = "";
                            // The shared layer creates the return slip and hands back its ID.
                            if (FormMain.MerchandiseBorrow.ReturnMerchandise(BorrowID, ref returnID, ref ErrorMessage))
                            {
                                // Returns are reloaded from one month back to tomorrow, so the new
                                // slip is in the list the input form opens on.
                                FormMain.MerchandiseBorrowReturn.Loaded = false;
                                // If this reload fails, the return slip already exists, but no
                                // form opens for it and no message is shown here.
                                if (FormMain.MerchandiseBorrowReturn.Load(DateTime.Now.AddMonths(-1), DateTime.Now.AddDays(1), ref ErrorMessage))
                                {
                                    FormInputMerchandiseBorrowReturn frmInputMerchandiseBorrowReturn = new FormInputMerchandiseBorrowReturn(returnID, true);
                                    frmInputMerchandiseBorrowReturn.ShowDialog(this);
                                    // The shared flag is cleared before the refresh handler, which
                                    // clears it again and reloads.
                                    FormMain.MerchandiseBorrow.Loaded = false;
                                    // After the return form closes, the list is reloaded so the
                                    // changed return states and colours show.
                                    this.buttonRefreshBorrowList_Click(sender, e);
                                }
                            }
                            else
                            {
                                MessageBox.Show(this, ErrorMessage + "错误代码：0710191640。依据借入单生成还出单失败。\n", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            }
                        }
                        else
                        {
                            MessageBox.Show(this, "您选择的借入单的商品已全部归还。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }
                    }
                    else
                    {
                        MessageBox.Show(this, "您选择的借入单无借入商品，无需归还。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                }
            }
            else
            {
                MessageBox.Show(this, "请先选择需要还出的借入单。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            this.dataGridViewList.Focus();
        }

        /// <summary>
        /// Picks the slip for the return. buttonModify_Click in select mode opens the input form
        /// linked to the return-detail form. Fully returned slips are refused.
        /// </summary>
        private void BtSelect_Click(object sender, EventArgs e)
        {
            // In select mode, this is the only way to open a slip, because buttonModify stays
            // disabled.
            if (this.dataGridViewList.CurrentRow != null)
            {
                //若想能够获取active的那一行就一定要加上RowIndex属性。
                if (!this.dataGridViewList.Rows[this.dataGridViewList.CurrentRow.Index].Cells["归还状态"].Value.ToString().Equals("全部归还"))
                {
                    // buttonModify_Click checks isSelectForReturn and takes its select-mode
                    // branch.
                    buttonModify_Click(sender, e);
                }
                else
                {
                    MessageBox.Show(this, "您选择的借入单的商品已全部归还，请重新选择。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            else
            {
                MessageBox.Show(this, "请先选择需要还出的借入单。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }


        private void dataGridViewList_Resize(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Any edit marks the name unchecked, so the next Enter decodes it again.
        /// </summary>
        private void textBoxMerchandiseName_TextChanged(object sender, EventArgs e)
        {
			// This also fires when code sets the text, which is why the callers that resolve a
			// name assign "有效" after setting Text.
			this.merchandiseNameState="尚未检查";
        }

		/// <summary>
		/// Lets the user pick merchandise from the category tree and shows its display name in the
		/// find box.
		/// </summary>
		private void buttonSelectMerchandise_Click(object sender, System.EventArgs e)
		{
			string ErrorMessage="";
			// An empty ErrorMessage is taken as success, so whatever ID the picker left is used,
			// including an empty one.
			this.operatingMerchandiseID=ChooseMerchandiseInTree(this.DefaultCategory,ref ErrorMessage);
			if (ErrorMessage=="")
			{
				// The category is stored, so the next picker opens at the same category.
				this.DefaultCategory=FormMain.MerchandiseInfo.GetMerchandiseCategoryCode(operatingMerchandiseID);
				// Setting Text here raises TextChanged and resets the state, so the "有效"
				// assignment has to come after this line.
				this.textBoxMerchandiseName.Text=FormMain.MerchandiseInfo.GetMerchandiseShowName(this.operatingMerchandiseID);
				this.merchandiseNameState="有效";
			}
			else
			{
				MessageBox.Show(this,ErrorMessage,"选择商品失败",MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
				// The ID assigned above stays in place even on failure, but the state marks the
				// name as unresolved.
				this.merchandiseNameState="无效";
			}
		}
		/// <summary>
		/// Loads the merchandise list, then shows the tree picker modally and returns the ID it
		/// left in FormMain.ChoosedMerchandiseID.
		/// </summary>
		private string ChooseMerchandiseInTree(string DefaultCategoryName,ref string ErrorMessage)
		{
			string Result="";
			if(FormMain.MerchandiseInfo.MerchandiseListLoad("是",ref ErrorMessage))
			{
				FormChooseMerchandiseInTree frmChooseMerchandiseInTree=new FormChooseMerchandiseInTree(DefaultCategoryName,"");
				frmChooseMerchandiseInTree.ShowDialog(this);
				// The result is read from shared state after the dialog closes, not from the
				// dialog itself.
				Result=FormMain.ChoosedMerchandiseID;
				// A form shown with ShowDialog is not disposed when it closes, so it is disposed
				// here.
				frmChooseMerchandiseInTree.Dispose();
			}
			else
			{
				ErrorMessage=ErrorMessage+"错误代码：0710290954。装载商品基本信息列表失败。\n";
			}
			return Result;
		}

		private void textBoxMerchandiseName_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			// In KeyPress, Enter arrives as '\r'. Marking it handled keeps the multiline box from
			// inserting a line break.
			if(e.KeyChar=='\r')
			{
				e.Handled=true;
				string ErrorMessage="";
				string MerchandiseNameForIn=this.textBoxMerchandiseName.Text.Trim();
				// An empty box skips decoding. FillDSByFilter then adds no merchandise clause.
				if (MerchandiseNameForIn!="")
				{
					// A name already resolved is not decoded again on Enter.
					if(this.merchandiseNameState!="有效")
					{
						// CheckStringLength returns false and fills ErrorMessage when the name
						// exceeds 200 characters.
						if (ClassData.CheckStringLength(MerchandiseNameForIn,200,"商品",ref  ErrorMessage))
						{
							if(FormMain.MerchandiseInfo.MerchandiseListLoad("是",ref ErrorMessage))
							{
								DataRow NewMerchandise=FormMain.MerchandiseInfo.MerchandiseListDS.Tables[0].NewRow();
								// The new row made above is replaced by the decoded row. A null
								// result means no such merchandise.
								NewMerchandise=FormMain.MerchandiseInfo.MerchandiseListDecode(MerchandiseNameForIn,false);
								// Decoding accepts the typed name or code. The second argument is
								// false in this form.
								if(NewMerchandise!=null)
								{
									this.operatingMerchandiseID=NewMerchandise["商品内码"].ToString();
									// Setting Text raises TextChanged, which resets the state to
									// "尚未检查". The state must be set to "有效" after this line, or
									// the next Enter would decode the name again.
									this.textBoxMerchandiseName.Text=FormMain.MerchandiseInfo.GetMerchandiseShowName(this.operatingMerchandiseID);
									this.merchandiseNameState="有效";
								}
								else
								{
									MessageBox.Show(this,"无此商品，请核对后重新输入。","商品名称或编码无效",MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
									// The ID is cleared on failure, so a later Find cannot use a
									// stale merchandise from an earlier entry.
									this.operatingMerchandiseID="";
									this.merchandiseNameState="无效";
									this.textBoxMerchandiseName.SelectAll();
									this.textBoxMerchandiseName.Focus();
								}
							}
							else
							{
								ErrorMessage=ErrorMessage+"错误代码：0504090900。装载商品基本信息列表失败。\n";
								MessageBox.Show(this,ErrorMessage,"装载商品基本信息列表失败",MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
								// A failed list load is treated like an unknown name: the ID is
								// cleared and the text is selected for retyping.
								this.operatingMerchandiseID="";
								this.merchandiseNameState="无效";
								this.textBoxMerchandiseName.SelectAll();
								this.textBoxMerchandiseName.Focus();
							}
						}
						else
						{
							MessageBox.Show(this,ErrorMessage,"装载商品基本信息列表失败",MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
							this.operatingMerchandiseID="";
							this.merchandiseNameState="无效";
							this.textBoxMerchandiseName.SelectAll();
							this.textBoxMerchandiseName.Focus();
						}
					}
				}
			}
		}
		private void comboBoxVendor_SelectedIndexChanged(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// Validation is skipped when focus moved to Clear or Close, so those buttons are not
		/// blocked by a bad entry.
		/// </summary>
		private void comboBoxVendor_Leave(object sender, System.EventArgs e)
		{
			//如果点击的是“清除条件”或“关闭”按钮，不做判断，直接关闭窗口。
			if (this.ActiveControl!=this.buttonClear && this.ActiveControl!=this.buttonClose)
			{
				// An empty entry or the placeholder falls back to item 0.
				if (this.comboBoxVendor.Text=="" || this.comboBoxVendor.Text=="- 请输入或选择 -")
				{
					this.comboBoxVendor.SelectedIndex=0;
				}
				// The trimmed text is what gets decoded, while the index test below uses the
				// combo's own matching of the untrimmed text.
				string CBTect=this.comboBoxVendor.Text.Trim();
				// Text that matches no list item is decoded as a partner name or code. An invalid
				// entry keeps focus in the box.
				if(this.comboBoxVendor.SelectedIndex<0)
				{
					string ErrorMessage="";
					if (ClassData.CheckStringLength(CBTect,200,"供货商",ref  ErrorMessage))
					{
						// The row made here is replaced by Decode's result, and a null result
						// means no partner matched.
						DataRow BargainerRow=FormMain.Bargainer.BargainerListDS.Tables[0].NewRow();
						BargainerRow=FormMain.Bargainer.Decode(CBTect);
						if (BargainerRow!=null)
						{
							string StringTmp=BargainerRow["往来单位名称"].ToString();
							// This partner name is shown as " 一般往来单位" in the filter box, leading
							// space included.
							if (StringTmp.Trim()=="POS零售客户")
							{
								StringTmp=" 一般往来单位";
							}
							// Only the shown text changes. FillDSByFilter reads this text and
							// matches it against 债务人 with like.
							this.comboBoxVendor.Text=StringTmp;
						}
						else
						{
							MessageBox.Show(this,"您输入的供货商名称或编码无效，请您重新选择或输入。","供货商名称或编码无效",MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
							this.comboBoxVendor.SelectAll();
							// Focus is forced back into the box, so the user must correct the
							// entry or move to Clear or Close.
							this.comboBoxVendor.Focus();
						}
					}
					else
					{
						MessageBox.Show(this,ErrorMessage,"供货商无效",MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
						this.comboBoxVendor.SelectAll();
						this.comboBoxVendor.Focus();
					}
				}
			}
		}
    }
}
