/*
 * Shows the member point-gift records (赠送积分单) for a date range in a read-only grid, lets staff
 * add, modify or delete them through FormInputPresentIntegral, and narrows the list with a search
 * panel. The records live in the shared FormMain.MemberIntegralPresent list.
 * RefreshPresentIntegralList and buttonFind_Click reload that list for a date range, and the grid
 * is bound to DS, which is a copy or a filtered subset of it. The Load handler fills in the
 * current month and applies the modify permission, and the first Activated event then does the
 * initial load. After a change, the public AddDS, UpdateDS and DeleteDS patch DS in place instead
 * of reloading it. ShowSummary rebuilds the range text and the point total from the grid rows
 * after every such change.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using ClassLibraryCommon;
using WindowsApplicationMain;

namespace WindowsApplicationMain.Member
{
	/// <summary>
	/// 赠送积分
	/// </summary>
	public class FormPresentIntegral : System.Windows.Forms.Form
	{
        /// <summary>
        /// 需要（首次）装载
        /// </summary>
        private Boolean FirstActive = true;
        /// <summary>
        /// 编辑起始位置
        /// </summary>
        private int WindowWidth;
        private int WindowHeight;
        /// <summary>
        /// 查找窗口相关
        /// </summary>
        private int DX;
        /// <summary>
        /// 基础信息装载
        /// </summary>
        private Boolean FinderBaseInfoLoaded = false;
        /// <summary>
        /// Container that owns contextMenuStrip; Dispose releases it together with the form.
        /// </summary>
        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.DateTimePicker dateTimePickerFindTo;
        private System.Windows.Forms.DateTimePicker dateTimePickerFindFrom;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.Button buttonClear;
        private System.Windows.Forms.Button buttonFind;
        private System.Windows.Forms.Label labelWhereTip;
        private System.Windows.Forms.Label labelTotalMoney;
        private System.Windows.Forms.Button buttonOpenFind;
        /// <summary>
        /// Read-only grid with single, full-row selection, bound to the first table of DS;
        /// AutoGenerateColumns is turned off before binding, so only the six designed columns
        /// appear.
        /// </summary>
        private System.Windows.Forms.DataGridView dataGridViewList;
        /// <summary>
        /// Attached to the grid; dataGridViewList_MouseDown shows or hides its second and third
        /// items before it opens.
        /// </summary>
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem 新增ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 修改ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 删除ToolStripMenuItem;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label10;
        /// <summary>
        /// Staff filter, filled from FormMain.Staff the first time the search panel opens.
        /// </summary>
        private System.Windows.Forms.ComboBox comboBoxStaff;
        private System.Windows.Forms.Label labelKeyTip;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Button buttonModify;
        private System.Windows.Forms.Button buttonNew;
        private System.Windows.Forms.TextBox textBoxMoneyTo;
        private System.Windows.Forms.Button buttonDelete;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.TextBox textBoxMoneyFrom;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.DateTimePicker dateTimePickerTo;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.DateTimePicker dateTimePickerFrom;
        private System.Windows.Forms.Button buttonClose;
        private System.Windows.Forms.Button buttonRefreshPresentIntegralList;
        private System.Windows.Forms.Button buttonHelp;
        /// <summary>
        /// Designed at the same location as the grid and hidden; opening it shifts the grid right
        /// by the panel's width so the two do not overlap.
        /// </summary>
        private System.Windows.Forms.Panel panelFind;
        private System.Windows.Forms.TextBox textBoxMemberID;
        private System.Windows.Forms.Button buttonManagementMember;
        /// <summary>
        /// Each column binds by DataPropertyName to the table column of the same name; the 说明
        /// column is headed 备注 on screen.
        /// </summary>
        private System.Windows.Forms.DataGridViewTextBoxColumn 赠送积分单编号;
        private System.Windows.Forms.DataGridViewTextBoxColumn 赠送日期;
        private System.Windows.Forms.DataGridViewTextBoxColumn 会员编号;
        private System.Windows.Forms.DataGridViewTextBoxColumn 赠送积分;
        private System.Windows.Forms.DataGridViewTextBoxColumn 经手人;
        private System.Windows.Forms.DataGridViewTextBoxColumn 说明;

        /// <summary>
        /// 当前数据集
        /// </summary>
        private DataSet DS = new DataSet();

        /// <summary>
        /// 正在装载
        /// </summary>
        private Boolean Layoutting;

        /// <summary>
        /// 记录编号
        /// </summary>
        private string CurrentKeyValue = "";

        /// <summary>
        /// 完整的数据集
        /// </summary>
        private DataSet DSAll = new DataSet(); 
        
        /// <summary>
        /// 装载的数据起始时间
        /// </summary>
        private DateTime DataDateFrom = DateTime.Now;
        /// <summary>
        /// 装载的数据截至时间
        /// </summary>
        private DateTime DataDateTo = DateTime.Now;

        /// <summary>
        /// 鼠标位置
        /// </summary>
        private int MouseX;
        /// <summary>
        /// MouseX and MouseY are written in form coordinates by each button's MouseMove handler and
        /// read by the matching MouseHover handler to place labelKeyTip.
        /// </summary>
        private int MouseY;

        /// <summary>
        /// 构造窗口
        /// </summary>
        public FormPresentIntegral()
        {
            //构造
            InitializeComponent();

            //记录编辑必须的尺寸
            WindowWidth = this.Width;
            // The size is taken right after InitializeComponent, before the form is loaded or
            // activated.
            WindowHeight = this.Height;
        }

        /// <summary>
        /// 清理所有正在使用的资源
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only the disposing path releases components; the base class then disposes the form
            // and its child controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// Creates every control, sets its position and wires the handlers below; the grid and the
        /// hidden panelFind get the same location. Layout is suspended while controls are added and
        /// resumed at the end, so the form lays itself out once.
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormPresentIntegral));
            this.label22 = new System.Windows.Forms.Label();
            this.label21 = new System.Windows.Forms.Label();
            this.dateTimePickerFindTo = new System.Windows.Forms.DateTimePicker();
            this.dateTimePickerFindFrom = new System.Windows.Forms.DateTimePicker();
            this.label20 = new System.Windows.Forms.Label();
            this.buttonClear = new System.Windows.Forms.Button();
            this.buttonFind = new System.Windows.Forms.Button();
            this.labelWhereTip = new System.Windows.Forms.Label();
            this.labelTotalMoney = new System.Windows.Forms.Label();
            this.buttonOpenFind = new System.Windows.Forms.Button();
            this.dataGridViewList = new System.Windows.Forms.DataGridView();
            this.contextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.新增ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.修改ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.删除ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.label8 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.comboBoxStaff = new System.Windows.Forms.ComboBox();
            this.labelKeyTip = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.buttonModify = new System.Windows.Forms.Button();
            this.buttonNew = new System.Windows.Forms.Button();
            this.textBoxMoneyTo = new System.Windows.Forms.TextBox();
            this.buttonDelete = new System.Windows.Forms.Button();
            this.label11 = new System.Windows.Forms.Label();
            this.textBoxMoneyFrom = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.dateTimePickerTo = new System.Windows.Forms.DateTimePicker();
            this.label1 = new System.Windows.Forms.Label();
            this.dateTimePickerFrom = new System.Windows.Forms.DateTimePicker();
            this.buttonClose = new System.Windows.Forms.Button();
            this.buttonRefreshPresentIntegralList = new System.Windows.Forms.Button();
            this.buttonHelp = new System.Windows.Forms.Button();
            this.panelFind = new System.Windows.Forms.Panel();
            this.textBoxMemberID = new System.Windows.Forms.TextBox();
            this.buttonManagementMember = new System.Windows.Forms.Button();
            this.赠送积分单编号 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.赠送日期 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.会员编号 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.赠送积分 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.经手人 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.说明 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewList)).BeginInit();
            this.contextMenuStrip.SuspendLayout();
            this.panelFind.SuspendLayout();
            this.SuspendLayout();
            // 
            // label22
            // 
            this.label22.Location = new System.Drawing.Point(7, 71);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(23, 23);
            this.label22.TabIndex = 62;
            this.label22.Text = "到";
            this.label22.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label21
            // 
            this.label21.Location = new System.Drawing.Point(7, 43);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(23, 23);
            this.label21.TabIndex = 61;
            this.label21.Text = "从";
            this.label21.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // dateTimePickerFindTo
            // 
            this.dateTimePickerFindTo.Location = new System.Drawing.Point(33, 72);
            this.dateTimePickerFindTo.Name = "dateTimePickerFindTo";
            this.dateTimePickerFindTo.Size = new System.Drawing.Size(122, 21);
            this.dateTimePickerFindTo.TabIndex = 130;
            // 
            // dateTimePickerFindFrom
            // 
            this.dateTimePickerFindFrom.Location = new System.Drawing.Point(33, 45);
            this.dateTimePickerFindFrom.Name = "dateTimePickerFindFrom";
            this.dateTimePickerFindFrom.Size = new System.Drawing.Size(122, 21);
            this.dateTimePickerFindFrom.TabIndex = 120;
            // 
            // label20
            // 
            this.label20.Location = new System.Drawing.Point(7, 26);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(130, 16);
            this.label20.TabIndex = 63;
            this.label20.Text = "赠送日期";
            this.label20.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // buttonClear
            // 
            this.buttonClear.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonClear.Location = new System.Drawing.Point(8, 238);
            this.buttonClear.Name = "buttonClear";
            this.buttonClear.Size = new System.Drawing.Size(68, 23);
            this.buttonClear.TabIndex = 190;
            this.buttonClear.Text = "清除条件&C";
            this.buttonClear.MouseLeave += new System.EventHandler(this.buttonClear_MouseLeave);
            this.buttonClear.Click += new System.EventHandler(this.buttonClear_Click);
            this.buttonClear.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonClear_MouseMove);
            this.buttonClear.MouseHover += new System.EventHandler(this.buttonClear_MouseHover);
            // 
            // buttonFind
            // 
            this.buttonFind.Location = new System.Drawing.Point(87, 238);
            this.buttonFind.Name = "buttonFind";
            this.buttonFind.Size = new System.Drawing.Size(68, 23);
            this.buttonFind.TabIndex = 200;
            this.buttonFind.Text = "查找&Enter";
            this.buttonFind.MouseLeave += new System.EventHandler(this.buttonFind_MouseLeave);
            this.buttonFind.Click += new System.EventHandler(this.buttonFind_Click);
            this.buttonFind.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonFind_MouseMove);
            this.buttonFind.MouseHover += new System.EventHandler(this.buttonFind_MouseHover);
            // 
            // labelWhereTip
            // 
            this.labelWhereTip.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.labelWhereTip.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.labelWhereTip.Location = new System.Drawing.Point(3, 485);
            this.labelWhereTip.Name = "labelWhereTip";
            this.labelWhereTip.Size = new System.Drawing.Size(624, 15);
            this.labelWhereTip.TabIndex = 103;
            this.labelWhereTip.Text = "汇总范围：";
            this.labelWhereTip.Visible = false;
            // 
            // labelTotalMoney
            // 
            this.labelTotalMoney.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.labelTotalMoney.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.labelTotalMoney.Location = new System.Drawing.Point(629, 485);
            this.labelTotalMoney.Name = "labelTotalMoney";
            this.labelTotalMoney.Size = new System.Drawing.Size(148, 15);
            this.labelTotalMoney.TabIndex = 102;
            this.labelTotalMoney.Text = "合计：";
            this.labelTotalMoney.Visible = false;
            // 
            // buttonOpenFind
            // 
            this.buttonOpenFind.Location = new System.Drawing.Point(271, 7);
            this.buttonOpenFind.Name = "buttonOpenFind";
            this.buttonOpenFind.Size = new System.Drawing.Size(88, 23);
            this.buttonOpenFind.TabIndex = 40;
            this.buttonOpenFind.Text = "打开查找&F";
            this.buttonOpenFind.MouseLeave += new System.EventHandler(this.buttonOpenFind_MouseLeave);
            this.buttonOpenFind.Click += new System.EventHandler(this.buttonOpenFind_Click);
            this.buttonOpenFind.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonOpenFind_MouseMove);
            this.buttonOpenFind.MouseHover += new System.EventHandler(this.buttonOpenFind_MouseHover);
            // 
            // dataGridViewList
            // 
            this.dataGridViewList.AllowUserToAddRows = false;
            this.dataGridViewList.AllowUserToDeleteRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(240, 240, 240);
            dataGridViewCellStyle1.FormatProvider = new System.Globalization.CultureInfo("zh-CN");
            this.dataGridViewList.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridViewList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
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
            this.赠送积分单编号,
            this.赠送日期,
            this.会员编号,
            this.赠送积分,
            this.经手人,
            this.说明});
            this.dataGridViewList.ContextMenuStrip = this.contextMenuStrip;
            this.dataGridViewList.Location = new System.Drawing.Point(6, 64);
            this.dataGridViewList.MultiSelect = false;
            this.dataGridViewList.Name = "dataGridViewList";
            this.dataGridViewList.ReadOnly = true;
            this.dataGridViewList.RowTemplate.Height = 23;
            this.dataGridViewList.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.dataGridViewList.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewList.Size = new System.Drawing.Size(768, 415);
            this.dataGridViewList.TabIndex = 100;
            this.dataGridViewList.Text = "dataGridView1";
            this.dataGridViewList.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dataGridViewList_MouseDown);
            this.dataGridViewList.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dataGridViewList_KeyDown);
            this.dataGridViewList.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewList_CellDoubleClick);
            this.dataGridViewList.Sorted += new System.EventHandler(this.dataGridViewList_Sorted);
            this.dataGridViewList.ColumnWidthChanged += new System.Windows.Forms.DataGridViewColumnEventHandler(this.dataGridViewList_ColumnWidthChanged);
            this.dataGridViewList.Resize += new System.EventHandler(this.dataGridViewList_Resize);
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
            // label8
            // 
            this.label8.Location = new System.Drawing.Point(7, 136);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(88, 12);
            this.label8.TabIndex = 46;
            this.label8.Text = "经手人";
            // 
            // label10
            // 
            this.label10.Location = new System.Drawing.Point(7, 208);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(23, 23);
            this.label10.TabIndex = 51;
            this.label10.Text = "到";
            this.label10.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // comboBoxStaff
            // 
            this.comboBoxStaff.FormattingEnabled = true;
            this.comboBoxStaff.Location = new System.Drawing.Point(33, 151);
            this.comboBoxStaff.Name = "comboBoxStaff";
            this.comboBoxStaff.Size = new System.Drawing.Size(122, 20);
            this.comboBoxStaff.TabIndex = 160;
            // 
            // labelKeyTip
            // 
            this.labelKeyTip.BackColor = System.Drawing.SystemColors.Info;
            this.labelKeyTip.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelKeyTip.Location = new System.Drawing.Point(518, 14);
            this.labelKeyTip.Name = "labelKeyTip";
            this.labelKeyTip.Size = new System.Drawing.Size(69, 16);
            this.labelKeyTip.TabIndex = 101;
            this.labelKeyTip.Text = "Ctrl+Z";
            this.labelKeyTip.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelKeyTip.Visible = false;
            // 
            // label9
            // 
            this.label9.Location = new System.Drawing.Point(7, 173);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(88, 12);
            this.label9.TabIndex = 48;
            this.label9.Text = "赠送积分范围";
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(7, 97);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(88, 12);
            this.label6.TabIndex = 42;
            this.label6.Text = "会员编号";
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
            // buttonModify
            // 
            this.buttonModify.Location = new System.Drawing.Point(95, 7);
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
            this.buttonNew.Location = new System.Drawing.Point(7, 7);
            this.buttonNew.Name = "buttonNew";
            this.buttonNew.Size = new System.Drawing.Size(88, 23);
            this.buttonNew.TabIndex = 10;
            this.buttonNew.Text = "新增&N";
            this.buttonNew.MouseLeave += new System.EventHandler(this.buttonNew_MouseLeave);
            this.buttonNew.Click += new System.EventHandler(this.buttonNew_Click);
            this.buttonNew.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonNew_MouseMove);
            this.buttonNew.MouseHover += new System.EventHandler(this.buttonNew_MouseHover);
            // 
            // textBoxMoneyTo
            // 
            this.textBoxMoneyTo.Location = new System.Drawing.Point(33, 209);
            this.textBoxMoneyTo.Name = "textBoxMoneyTo";
            this.textBoxMoneyTo.Size = new System.Drawing.Size(122, 21);
            this.textBoxMoneyTo.TabIndex = 180;
            this.textBoxMoneyTo.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // buttonDelete
            // 
            this.buttonDelete.Location = new System.Drawing.Point(183, 7);
            this.buttonDelete.Name = "buttonDelete";
            this.buttonDelete.Size = new System.Drawing.Size(88, 23);
            this.buttonDelete.TabIndex = 30;
            this.buttonDelete.Text = "删除&D";
            this.buttonDelete.MouseLeave += new System.EventHandler(this.buttonDelete_MouseLeave);
            this.buttonDelete.Click += new System.EventHandler(this.buttonDelete_Click);
            this.buttonDelete.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonDelete_MouseMove);
            this.buttonDelete.MouseHover += new System.EventHandler(this.buttonDelete_MouseHover);
            // 
            // label11
            // 
            this.label11.Location = new System.Drawing.Point(7, 186);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(23, 23);
            this.label11.TabIndex = 50;
            this.label11.Text = "从";
            this.label11.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // textBoxMoneyFrom
            // 
            this.textBoxMoneyFrom.Location = new System.Drawing.Point(33, 187);
            this.textBoxMoneyFrom.Name = "textBoxMoneyFrom";
            this.textBoxMoneyFrom.Size = new System.Drawing.Size(122, 21);
            this.textBoxMoneyFrom.TabIndex = 170;
            this.textBoxMoneyFrom.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(149, 36);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(23, 23);
            this.label2.TabIndex = 100;
            this.label2.Text = "到";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // dateTimePickerTo
            // 
            this.dateTimePickerTo.Location = new System.Drawing.Point(178, 37);
            this.dateTimePickerTo.Name = "dateTimePickerTo";
            this.dateTimePickerTo.Size = new System.Drawing.Size(110, 21);
            this.dateTimePickerTo.TabIndex = 80;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(4, 36);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(23, 23);
            this.label1.TabIndex = 99;
            this.label1.Text = "从";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // dateTimePickerFrom
            // 
            this.dateTimePickerFrom.Location = new System.Drawing.Point(33, 37);
            this.dateTimePickerFrom.Name = "dateTimePickerFrom";
            this.dateTimePickerFrom.Size = new System.Drawing.Size(110, 21);
            this.dateTimePickerFrom.TabIndex = 70;
            // 
            // buttonClose
            // 
            this.buttonClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonClose.Location = new System.Drawing.Point(687, 7);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(88, 23);
            this.buttonClose.TabIndex = 60;
            this.buttonClose.Text = "关闭&Q";
            this.buttonClose.MouseLeave += new System.EventHandler(this.buttonClose_MouseLeave);
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            this.buttonClose.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonClose_MouseMove);
            this.buttonClose.MouseHover += new System.EventHandler(this.buttonClose_MouseHover);
            // 
            // buttonRefreshPresentIntegralList
            // 
            this.buttonRefreshPresentIntegralList.Location = new System.Drawing.Point(299, 36);
            this.buttonRefreshPresentIntegralList.Name = "buttonRefreshPresentIntegralList";
            this.buttonRefreshPresentIntegralList.Size = new System.Drawing.Size(194, 23);
            this.buttonRefreshPresentIntegralList.TabIndex = 90;
            this.buttonRefreshPresentIntegralList.Text = "按照此日期范围刷新赠送单列表&R";
            this.buttonRefreshPresentIntegralList.MouseLeave += new System.EventHandler(this.buttonRefreshPresentIntegralList_MouseLeave);
            this.buttonRefreshPresentIntegralList.Click += new System.EventHandler(this.buttonRefreshPresentIntegralList_Click);
            this.buttonRefreshPresentIntegralList.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonRefreshPresentIntegralList_MouseMove);
            this.buttonRefreshPresentIntegralList.MouseHover += new System.EventHandler(this.buttonRefreshPresentIntegralList_MouseHover);
            // 
            // buttonHelp
            // 
            this.buttonHelp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonHelp.BackColor = System.Drawing.SystemColors.Control;
            this.buttonHelp.Location = new System.Drawing.Point(593, 7);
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
            // panelFind
            // 
            this.panelFind.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left)));
            this.panelFind.BackColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.panelFind.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelFind.Controls.Add(this.textBoxMemberID);
            this.panelFind.Controls.Add(this.buttonManagementMember);
            this.panelFind.Controls.Add(this.label22);
            this.panelFind.Controls.Add(this.label21);
            this.panelFind.Controls.Add(this.dateTimePickerFindTo);
            this.panelFind.Controls.Add(this.dateTimePickerFindFrom);
            this.panelFind.Controls.Add(this.label20);
            this.panelFind.Controls.Add(this.buttonClear);
            this.panelFind.Controls.Add(this.buttonFind);
            this.panelFind.Controls.Add(this.label12);
            this.panelFind.Controls.Add(this.label6);
            this.panelFind.Controls.Add(this.textBoxMoneyTo);
            this.panelFind.Controls.Add(this.label8);
            this.panelFind.Controls.Add(this.label10);
            this.panelFind.Controls.Add(this.comboBoxStaff);
            this.panelFind.Controls.Add(this.label9);
            this.panelFind.Controls.Add(this.label11);
            this.panelFind.Controls.Add(this.textBoxMoneyFrom);
            this.panelFind.Location = new System.Drawing.Point(6, 64);
            this.panelFind.Name = "panelFind";
            this.panelFind.Size = new System.Drawing.Size(165, 415);
            this.panelFind.TabIndex = 110;
            this.panelFind.Visible = false;
            // 
            // textBoxMemberID
            // 
            this.textBoxMemberID.Location = new System.Drawing.Point(33, 112);
            this.textBoxMemberID.Name = "textBoxMemberID";
            this.textBoxMemberID.Size = new System.Drawing.Size(95, 21);
            this.textBoxMemberID.TabIndex = 140;
            // 
            // buttonManagementMember
            // 
            this.buttonManagementMember.Font = new System.Drawing.Font("宋体", 3.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonManagementMember.Location = new System.Drawing.Point(134, 112);
            this.buttonManagementMember.Name = "buttonManagementMember";
            this.buttonManagementMember.Size = new System.Drawing.Size(21, 20);
            this.buttonManagementMember.TabIndex = 150;
            this.buttonManagementMember.Text = "...";
            this.buttonManagementMember.Click += new System.EventHandler(this.buttonManagementMember_Click);
            // 
            // 赠送积分单编号
            // 
            this.赠送积分单编号.DataPropertyName = "赠送积分单编号";
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.FormatProvider = new System.Globalization.CultureInfo("zh-CN");
            this.赠送积分单编号.DefaultCellStyle = dataGridViewCellStyle3;
            this.赠送积分单编号.HeaderText = "赠送积分单编号";
            this.赠送积分单编号.Name = "赠送积分单编号";
            this.赠送积分单编号.ReadOnly = true;
            // 
            // 赠送日期
            // 
            this.赠送日期.DataPropertyName = "赠送日期";
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle4.Format = "D";
            dataGridViewCellStyle4.FormatProvider = new System.Globalization.CultureInfo("zh-CN");
            dataGridViewCellStyle4.NullValue = null;
            this.赠送日期.DefaultCellStyle = dataGridViewCellStyle4;
            this.赠送日期.HeaderText = "赠送日期";
            this.赠送日期.Name = "赠送日期";
            this.赠送日期.ReadOnly = true;
            // 
            // 会员编号
            // 
            this.会员编号.DataPropertyName = "会员编号";
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle5.FormatProvider = new System.Globalization.CultureInfo("zh-CN");
            this.会员编号.DefaultCellStyle = dataGridViewCellStyle5;
            this.会员编号.HeaderText = "会员编号";
            this.会员编号.Name = "会员编号";
            this.会员编号.ReadOnly = true;
            // 
            // 赠送积分
            // 
            this.赠送积分.DataPropertyName = "赠送积分";
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle6.Format = "0.#######";
            dataGridViewCellStyle6.FormatProvider = new System.Globalization.CultureInfo("zh-CN");
            dataGridViewCellStyle6.NullValue = null;
            this.赠送积分.DefaultCellStyle = dataGridViewCellStyle6;
            this.赠送积分.HeaderText = "赠送积分";
            this.赠送积分.Name = "赠送积分";
            this.赠送积分.ReadOnly = true;
            // 
            // 经手人
            // 
            this.经手人.DataPropertyName = "经手人";
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle7.FormatProvider = new System.Globalization.CultureInfo("zh-CN");
            this.经手人.DefaultCellStyle = dataGridViewCellStyle7;
            this.经手人.HeaderText = "经手人";
            this.经手人.Name = "经手人";
            this.经手人.ReadOnly = true;
            // 
            // 说明
            // 
            this.说明.DataPropertyName = "说明";
            dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.说明.DefaultCellStyle = dataGridViewCellStyle8;
            this.说明.HeaderText = "备注";
            this.说明.Name = "说明";
            this.说明.ReadOnly = true;
            // 
            // FormPresentIntegral
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.CancelButton = this.buttonClose;
            this.ClientSize = new System.Drawing.Size(780, 506);
            this.Controls.Add(this.labelKeyTip);
            this.Controls.Add(this.labelWhereTip);
            this.Controls.Add(this.labelTotalMoney);
            this.Controls.Add(this.buttonOpenFind);
            this.Controls.Add(this.buttonModify);
            this.Controls.Add(this.buttonNew);
            this.Controls.Add(this.buttonDelete);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.dateTimePickerTo);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.dateTimePickerFrom);
            this.Controls.Add(this.buttonClose);
            this.Controls.Add(this.buttonRefreshPresentIntegralList);
            this.Controls.Add(this.buttonHelp);
            this.Controls.Add(this.panelFind);
            this.Controls.Add(this.dataGridViewList);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FormPresentIntegral";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "赠送积分";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Activated += new System.EventHandler(this.FormPresentIntegral_Activated);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormPresentIntegral_KeyDown);
            this.Load += new System.EventHandler(this.FormPresentIntegral_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewList)).EndInit();
            this.contextMenuStrip.ResumeLayout(false);
            this.panelFind.ResumeLayout(false);
            this.panelFind.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        /// <summary>
        /// 装载窗口
        /// </summary>
        private void FormPresentIntegral_Load(object sender, System.EventArgs e)
        {
            //设置为中文输入
            ClassInterface.SetImeToHangul(this.Controls);
            // KeyPreview lets FormPresentIntegral_KeyDown see keys before the focused control
            // does.
            this.KeyPreview = true;

            // Repaints so the form is drawn before the date defaults are filled in.
            this.Refresh();

            //默认选择本月时间
            int iYear, iMonth;
            iYear = System.DateTime.Now.Year;
            iMonth = System.DateTime.Now.Month;

            string strDate;
            DateTime dtFrom;
            // ToString("0000") and ToString("00") pad the parts, so month 3 gives text ending in
            // /03/01.
            strDate = iYear.ToString("0000") + "/" + iMonth.ToString("00") + "/01";
            // The first day of the current month is built as text in year/month/day order and
            // parsed.
            dtFrom = DateTime.Parse(strDate);
            dateTimePickerFrom.Value = dtFrom;

            int iMonth1;
            string strDate1;
            DateTime dtTemp;
            DateTime dtTo;
            // The end date is the day before the first of next month; in December the month wraps
            // to 1 and the year moves on, so month 12 gives the 31st of that December.
            iMonth1 = iMonth + 1;
            if (iMonth1 > 12)
            {
                iMonth1 = 1;
                iYear += 1;
            }
            strDate1 = iYear.ToString("0000") + "/" + iMonth1.ToString("00") + "/01";
            dtTemp = DateTime.Parse(strDate1);
            // Subtracting one day with the invariant calendar gives the last day of the current
            // month whatever its length: month 4 gives the 30th, and February in a leap year gives
            // the 29th.
            System.Globalization.Calendar c = System.Globalization.CultureInfo.InvariantCulture.Calendar;
            dtTo = c.AddDays(dtTemp, -1);
            dateTimePickerTo.Value = dtTo;

            //根据员工修改权限决定按钮可用性
            if (!FormMain.currentStaffModifyPermission)
            {
                // These stay off for the life of the form, because EnableButtons re-enables them
                // only under the same permission.
                buttonModify.Enabled = false;
                buttonDelete.Enabled = false;
                // The context menu items are disabled here as well, because EnableButtons never
                // touches them.
                this.删除ToolStripMenuItem.Enabled = false;
                this.修改ToolStripMenuItem.Enabled = false;
            }
        }

        /// <summary>
        /// 激活窗口
        /// </summary>
        private void FormPresentIntegral_Activated(object sender, System.EventArgs e)
        {
            ClassWaitMessage Wait;
            
            // Loading runs on the first activation only, after the form is shown and maximized, so
            // later activations such as returning from a dialog do not reload the list.
            if (FirstActive)
            {
                // The state is set again and the form repainted so the full-size layout is on
                // screen before the wait message appears.
                this.WindowState = FormWindowState.Maximized;
                this.Refresh();

                //取消首次装载
                FirstActive = false;

                //按钮控制
                EnableButtons(false);

                //提示等待
                Wait = new ClassWaitMessage("正在装载数据，请稍候......");
                // EnableButtons(false) above locks the buttons and top date pickers while the wait
                // message is up, so no second load or edit can start during it.
                Wait.Show();

                //装载数据
                RefreshPresentIntegralList();

                //关闭等待
                Wait.Hide();            
                EnableButtons(true);

                //设置状态为可见
                labelWhereTip.Visible = true;
                // The summary labels become visible only after the first load has filled them.
                labelTotalMoney.Visible = true;
                // Focus goes to the grid so the shortcuts in dataGridViewList_KeyDown work at
                // once.
                this.dataGridViewList.Focus();
            }
        }

        /// <summary>
        /// 装载被选择时间范围内的赠送积分单列表
        /// </summary>
        private void RefreshPresentIntegralList()
        {
            // Reloads the shared list for the top date pickers and rebinds the grid to a fresh
            // copy; the search panel's criteria play no part here.
            string strError;
            DateTime DateFrom, DateTo;
            System.Globalization.Calendar c;

            //读取数据
            c = System.Globalization.CultureInfo.InvariantCulture.Calendar;
            // The time of day is dropped, so the range starts at midnight of the chosen first day.
            DateFrom = (dateTimePickerFrom.Value).Date;
            // The upper bound is midnight after the chosen end day, so records stamped at any time
            // on that last day still fall inside the range; an end of the 31st at 14:20 becomes
            // the 1st of the next month at 00:00.
            DateTo = c.AddDays((dateTimePickerTo.Value).Date, 1);

            strError = "";
            FormMain.MemberIntegralPresent.Loaded = false;
            if (FormMain.MemberIntegralPresent.Load(DateFrom, DateTo, ref strError))
            {
                // The old DS is emptied before it is replaced, and the grid is rebound to the new
                // copy just below.
                this.DS.Clear();
                // DS is a copy of the shared list, so the grid's rows are separate from it; AddDS,
                // UpdateDS and DeleteDS keep the two in step after each change.
                this.DS = FormMain.MemberIntegralPresent.MemberIntegralPresentListDS.Copy();
                // With AutoGenerateColumns off, the grid keeps its six designed columns even
                // though the table carries more, such as 用户编号.
                dataGridViewList.AutoGenerateColumns = false;
                dataGridViewList.DataSource = this.DS;
                dataGridViewList.DataMember = this.DS.Tables[0].TableName;
                // The total is summed from the grid rows, so it has to run after the new binding
                // is in place.
                ShowSummary();
            }
            else
            {
                // On failure DS and the grid keep their previous data; the message shows the load
                // error with a fixed code appended.
                strError = strError + "错误代码：0704201536。装载会员赠送积分单列表失败。\n";
                MessageBox.Show(this, strError, "装载会员赠送积分单列表失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        #region "            事件处理程序"

        /// <summary>
        /// 按钮逻辑
        /// </summary>
        private void EnableButtons(Boolean State)
        {
            // New is switched on or off unconditionally, unlike modify and delete.
            this.buttonNew.Enabled = State;
            if (State == false)
            {
                this.buttonModify.Enabled = State;
                this.buttonDelete.Enabled = State;
            }
            else
            {
                // Modify and delete come back on only for staff with modify rights, so disabling
                // them in the Load handler holds across every reload.
                if (FormMain.currentStaffModifyPermission)
                {
                    this.buttonModify.Enabled = State;
                    this.buttonDelete.Enabled = State;
                }
            }

            // The remaining buttons and the top date pickers follow State directly; the search
            // panel's controls are not touched.
            this.buttonOpenFind.Enabled = State;
            this.buttonRefreshPresentIntegralList.Enabled = State; 
            this.buttonHelp.Enabled = State;
            this.buttonClose.Enabled = State;
            this.dateTimePickerFrom.Enabled = State;
            this.dateTimePickerTo.Enabled = State; 
        }

        /// <summary>
        /// 录入赠送积分单
        /// </summary>
        private void buttonNew_Click(System.Object sender, System.EventArgs e)
        {
            //实例化
            FormInputPresentIntegral f = new FormInputPresentIntegral(this, "", -1);

            //弹出窗口
            f.ShowDialog(this);

            //取得焦点
            dataGridViewList.Focus();
        }

        /// <summary>
        /// 修改会员赠送积分单
        /// </summary>
        private void buttonModify_Click(object sender, System.EventArgs e)
        {
            // CurrentRow is null when the grid has no rows, and that case goes to the message
            // below.
            if (this.dataGridViewList.CurrentRow != null)
            {
                string ID;
                // Column 0 holds the record number; moving that column changes what modify,
                // delete, SelectRow and the sort restore read.
                ID = this.dataGridViewList[0, this.dataGridViewList.CurrentCellAddress.Y].Value as string;
                ID = ID.Trim();

                int iRowNumber;
                iRowNumber = -1;
                // The row number is the position in the shared list, not in the grid, and the two
                // can differ after a search or sort; when the number is missing there, a message
                // is shown and it stays -1.
                GetRowNumber(ID, ref iRowNumber);

                // This form is passed in, so the dialog holds a reference back to it; the grid is
                // not reloaded here once the dialog closes.
                FormInputPresentIntegral f = new FormInputPresentIntegral(this, ID, iRowNumber);
                f.ShowDialog(this); //弹出窗口
            }
            else
            {
                MessageBox.Show(this, "请先选择需要修改的会员赠送积分单。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }

            //取得焦点
            this.dataGridViewList.Focus();
        }

        /// <summary>
        /// 选择指定编号的项目
        /// </summary>
        public void SelectRow(string PresentIntegralID)
        {
            int i;
            // Each row's column 0 is turned into text, and both sides are upper-cased before the
            // comparison, so a8 matches A8.
            for (i = 0; i < dataGridViewList.RowCount; i++)
            {
                // Case is ignored in the comparison; with no match the current cell is left where
                // it was.
                if (PresentIntegralID.ToUpper() == dataGridViewList[0, i].Value.ToString().ToUpper()) //编号符合，直接退出
                {
                    // Setting CurrentCell also scrolls to that row and, in this full-row grid,
                    // selects it.
                    dataGridViewList.CurrentCell = dataGridViewList[0, i];
                    break;
                }
            }
        }

        /// <summary>
        /// 删除会员赠送积分单
        /// </summary>
        private void buttonDelete_Click(object sender, System.EventArgs e)
        {
            if (this.dataGridViewList.CurrentRow != null)
            {
                string ID;
                string strError;
                int iRowNumber;

                // The number is read as in buttonModify_Click, from column 0 of the current row,
                // and trimmed.
                ID = this.dataGridViewList[0, this.dataGridViewList.CurrentCellAddress.Y].Value as string;
                ID = ID.Trim();

                // Nothing is deleted unless the answer is Yes; No leaves the grid and both lists
                // untouched.
                if (MessageBox.Show(this, "是否删除赠送积分单编号为 “" + ID + "” 的会员赠送积分单？\n删除会员赠送积分单时，系统会自动退回和该会员赠送积分单有关的所有账目。\n删除操作是不可恢复的，请确认是否删除。", "请确认删除", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    strError = "";
                    iRowNumber = -1;
                    GetRowNumber(ID, ref iRowNumber);

                    //删除
                    if (DeletePresentIntegral(ID, ref strError))
                    {
                        dataGridViewList.Focus();

                        //设置当前行
                        int i;
                        // CurrentCellAddress.Y is -1 when the removal leaves the grid empty, and
                        // the check keeps Rows[-1] from being read.
                        i = dataGridViewList.CurrentCellAddress.Y;
                        if (i >= 0)
                        {
                            // After the row is removed the grid's current cell has moved; that row
                            // is selected again so the highlight matches it.
                            dataGridViewList.Rows[i].Selected = true;
                        }
                    }
                    else
                    {
                        // On failure the message carries the reason filled in by the shared list's
                        // Delete.
                        MessageBox.Show(this, strError, "删除会员赠送积分单失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        dataGridViewList.Focus();  //重新定位
                    }
                }
            }
            else
            {
                MessageBox.Show(this, "请先选择需要删除的会员赠送积分单。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }

            //取得焦点
            dataGridViewList.Focus();
        }

        /// <summary>
        /// 关闭窗口
        /// </summary>
        private void buttonClose_Click(System.Object sender, System.EventArgs e)
        {
            // buttonClose is also the form's CancelButton, so Esc reaches this handler too.
            this.Close();
        }

        /// <summary>
        /// 系统删除指定会员赠送积分单编号的会员赠送积分单
        /// </summary>
        public Boolean DeletePresentIntegral(string PresentIntegralID, ref string ErrorMessage)
        {
            // Public, so a record can be removed by number without the confirmation step in
            // buttonDelete_Click.
            Boolean result = false;

            // MemberAutoGrade is passed through to the shared list's Delete.
            if (FormMain.MemberIntegralPresent.Delete(PresentIntegralID, FormMain.SystemParameter.MemberAutoGrade, ref ErrorMessage))
            {
                // The local copy changes only after the shared list reports success; on failure
                // the grid keeps the row and ErrorMessage carries the reason.
                DeleteDS(PresentIntegralID);
                result = true;
            }

            return result;
        }

        /// <summary>
        /// 新建记录后更新DS
        /// </summary>
        public void AddDS(string PresentIntegralID)
        {
            //读取对应的数据
            DataRow[] DR;
            string strWhere;

            // The number is placed inside single quotes, as a string literal in the DataTable
            // filter expression.
            strWhere = "赠送积分单编号='" + PresentIntegralID + "'";
            // The new record is read back from the shared list by its number; if it is not there,
            // DS and the total are left unchanged.
            DR = FormMain.MemberIntegralPresent.MemberIntegralPresentListDS.Tables[0].Select(strWhere);
            if (DR.Length > 0)
            {
                DataRow DRInsert;
                // NewRow takes the schema of DS but does not add the row; the row joins the table
                // only through InsertAt or Add below.
                DRInsert = DS.Tables[0].NewRow();

                //赋值
                DRInsert["用户编号"] = DR[0]["用户编号"];
                DRInsert["赠送积分单编号"] = DR[0]["赠送积分单编号"];
                DRInsert["赠送日期"] = DR[0]["赠送日期"];
                DRInsert["会员编号"] = DR[0]["会员编号"];
                DRInsert["赠送积分"] = DR[0]["赠送积分"];
                DRInsert["经手人"] = DR[0]["经手人"];
                DRInsert["说明"] = DR[0]["说明"];

                //根据编号确定插入的位置
                int iIndex;
                // iIndex stays -1 when no existing number sorts after the new one, and that leads
                // to an append.
                iIndex = -1;
                int i;
                for (i = 0; i < DS.Tables[0].Rows.Count; i++)
                {
                    string strIndex;
                    int iRet;
                    // ToString turns the cell into text for the comparison, and CompareTo orders
                    // strings by the current culture.
                    strIndex = DS.Tables[0].Rows[i]["赠送积分单编号"].ToString();
                    // The new row goes before the first row whose number sorts after it, so a
                    // table ordered by number stays ordered; with A1 and A3 present, A2 is
                    // inserted at index 1. When no number sorts after it, the row is appended.
                    iRet = strIndex.CompareTo(PresentIntegralID);
                    if (iRet > 0) //找到
                    {
                        iIndex = i;
                        break;
                    }
                }

                if (iIndex >= 0)
                {
                    DS.Tables[0].Rows.InsertAt(DRInsert, iIndex);
                }
                else
                {
                    DS.Tables[0].Rows.Add(DRInsert);
                }

                //显示合计
                ShowSummary();
            }
        }

        /// <summary>
        /// 修改记录后更新DS
        /// </summary>
        public void UpdateDS(string OldPresentIntegralID,
            string PresentIntegralID, DateTime PresentIntegralDate,
            string Bargainer, Decimal Money, string Staff, string Memo)
        {
            //查找对应的行
            int i;
            // Only DS is searched and changed here; the shared list is not touched.
            for (i = 0; i < DS.Tables[0].Rows.Count; i++)
            {
                // The old number is matched because the edit may have changed the number itself;
                // surrounding spaces and case are ignored, and only the first match is updated.
                if (DS.Tables[0].Rows[i]["赠送积分单编号"].ToString().Trim().ToUpper() == OldPresentIntegralID.Trim().ToUpper())
                {
                    // Bargainer is written to 会员编号, Money to 赠送积分 and Staff to 经手人; the bound grid
                    // shows the new values.
                    DS.Tables[0].Rows[i]["赠送积分单编号"] = PresentIntegralID;
                    DS.Tables[0].Rows[i]["赠送日期"] = PresentIntegralDate;
                    DS.Tables[0].Rows[i]["会员编号"] = Bargainer;
                    DS.Tables[0].Rows[i]["赠送积分"] = Money;
                    DS.Tables[0].Rows[i]["经手人"] = Staff;
                    DS.Tables[0].Rows[i]["说明"] = Memo;

                    // The total is redrawn only when a row matched; with no match the method
                    // returns with nothing changed.
                    ShowSummary();
                    break;
                }
            }
        }

        /// <summary>
        /// 删除记录后更新DS
        /// </summary>
        public void DeleteDS(string PresentIntegralID)
        {
            int i;
            for (i = 0; i < DS.Tables[0].Rows.Count; i++)
            {
                // Only the first row matching the number, ignoring spaces and case, is removed; no
                // match leaves DS unchanged.
                if (DS.Tables[0].Rows[i]["赠送积分单编号"].ToString().Trim().ToUpper() == PresentIntegralID.Trim().ToUpper())
                {
                    // RemoveAt takes the row out of the table entirely rather than marking it
                    // deleted.
                    DS.Tables[0].Rows.RemoveAt(i);

                    ShowSummary();

                    break;
                }
            }
        }
        #endregion

        /// <summary>
        /// 双击进入编辑状态
        /// </summary>
        private void dataGridViewList_CellDoubleClick(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
        {
            // Header double-clicks have a row index of -1 and are ignored; the Enabled check keeps
            // out staff without modify rights.
            if (e.RowIndex >= 0)
            {
                if (this.buttonModify.Enabled == true)
                {
                    buttonModify_Click(sender, e);
                }
            }
        }

        /// <summary>
        /// 拦截回车键
        /// </summary>
        private void FormPresentIntegral_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // With KeyPreview on, this handler sees Enter before the focused control does,
            // including before dataGridViewList_KeyDown.
            if (e.KeyCode == Keys.Return) //回车
            {
                if (e.Alt == true) //查找
                {
                    // Alt+Enter runs the search only while the panel is open.
                    if (this.buttonOpenFind.Text == "关闭查找&F")
                        buttonFind_Click(sender, e);
                    // Handled stops Alt+Enter from reaching the focused control, whether or not a
                    // search ran.
                    e.Handled = true;
                }
                else
                {
                    // Plain Enter moves focus to the next control; it is not marked handled, so
                    // the focused control still receives the key.
                    SendKeys.Send("{TAB}");
                }
            }
        }

        /// <summary>
        /// 刷新已赠送积分单列表
        /// </summary>
        private void buttonRefreshPresentIntegralList_Click(object sender, System.EventArgs e)
        {
            // Follows the same steps as the first activation: lock the controls, show the wait
            // message, reload, then unlock.
            ClassWaitMessage Wait;

            //按钮控制
            EnableButtons(false);

            //提示等待
            Wait = new ClassWaitMessage("正在装载数据，请稍候......");
            Wait.Show();

            //装载数据
            RefreshPresentIntegralList();

            //关闭等待
            Wait.Hide();            
            EnableButtons(true);
        }

        /// <summary>
        /// 新增会员赠送积分单
        /// </summary>
        private void 新增ToolStripMenuItem_Click(System.Object sender, System.EventArgs e)
        {
            // The menu items reuse the button handlers. 新增 has no permission check, while 修改 and
            // 删除 are disabled in the Load handler for staff without modify rights.
            buttonNew_Click(sender, e);
        }

        /// <summary>
        /// 修改会员赠送积分单
        /// </summary>
        private void 修改ToolStripMenuItem_Click(System.Object sender, System.EventArgs e)
        {
            buttonModify_Click(sender, e);
        }

        /// <summary>
        /// 删除会员赠送积分单
        /// </summary>
        private void 删除ToolStripMenuItem_Click(System.Object sender, System.EventArgs e)
        {
            buttonDelete_Click(sender, e);
        }

        /// <summary>
        /// 鼠标悬停和离开处理
        /// </summary>
        private void buttonNew_MouseHover(object sender, System.EventArgs e)
        {
            // The tip appears 20 to the right of and 20 below the last recorded pointer position.
            this.labelKeyTip.Left = this.MouseX + 20;
            this.labelKeyTip.Top = this.MouseY + 20;
            this.labelKeyTip.Text = "Alt+N";
            this.labelKeyTip.Show();
        }
        private void buttonNew_MouseLeave(object sender, System.EventArgs e)
        {
            // Hiding the label on leave keeps the single shared tip from staying over another
            // button.
            this.labelKeyTip.Hide();
        }
        private void buttonNew_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // Pointer positions are stored in form coordinates; for the top-row buttons only the
            // button's left edge is added and Y is taken as it is.
            this.MouseX = e.X + this.buttonNew.Left;
            // e.Y is measured inside the button, whose top is 7, so the stored Y is 7 above the
            // true form position. A pointer at e.Y 4 stores 4 and puts the tip top at 24, which is
            // 13 below the pointer's form Y of 11.
            this.MouseY = e.Y + 0;
        }
        private void buttonModify_MouseHover(object sender, System.EventArgs e)
        {
            this.labelKeyTip.Left = this.MouseX + 20;
            this.labelKeyTip.Top = this.MouseY + 20;
            // Each button writes its own shortcut text into the one shared tip label before
            // showing it.
            this.labelKeyTip.Text = "Alt+M";
            this.labelKeyTip.Show();
        }
        private void buttonModify_MouseLeave(object sender, System.EventArgs e)
        {
            this.labelKeyTip.Hide();
        }
        private void buttonModify_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            this.MouseX = e.X + this.buttonModify.Left;
            this.MouseY = e.Y + 0;        
        }
        private void buttonDelete_MouseHover(object sender, System.EventArgs e)
        {
            this.labelKeyTip.Left = this.MouseX + 20;
            this.labelKeyTip.Top = this.MouseY + 20;
            this.labelKeyTip.Text = "Alt+D";
            this.labelKeyTip.Show();
        }
        private void buttonDelete_MouseLeave(object sender, System.EventArgs e)
        {
            this.labelKeyTip.Hide();
        }
        private void buttonDelete_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            this.MouseX = e.X + this.buttonDelete.Left;
            this.MouseY = e.Y + 0;
        }
        private void buttonOpenFind_MouseHover(object sender, System.EventArgs e)
        {
            this.labelKeyTip.Left = this.MouseX + 20;
            this.labelKeyTip.Top = this.MouseY + 20;
            this.labelKeyTip.Text = "Alt+F";
            this.labelKeyTip.Show();
        }
        private void buttonOpenFind_MouseLeave(object sender, System.EventArgs e)
        {
            this.labelKeyTip.Hide();
        }
        private void buttonOpenFind_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            this.MouseX = e.X + this.buttonOpenFind.Left;
            this.MouseY = e.Y + 0;        
        }
        private void buttonHelp_MouseHover(object sender, System.EventArgs e)
        {
            this.labelKeyTip.Left = this.MouseX + 20;
            this.labelKeyTip.Top = this.MouseY + 20;
            this.labelKeyTip.Text = "Alt+H";
            this.labelKeyTip.Show();
        }
        private void buttonHelp_MouseLeave(object sender, System.EventArgs e)
        {
            this.labelKeyTip.Hide();
        }
        private void buttonHelp_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            this.MouseX = e.X + this.buttonHelp.Left;
            this.MouseY = e.Y + 0;          
        }
        private void buttonClose_MouseHover(object sender, System.EventArgs e)
        {
            this.labelKeyTip.Left = this.MouseX + 20;
            this.labelKeyTip.Top = this.MouseY + 20;
            this.labelKeyTip.Text = "Alt+Q";
            this.labelKeyTip.Show();
        }
        private void buttonClose_MouseLeave(object sender, System.EventArgs e)
        {
            this.labelKeyTip.Hide();       
        }
        private void buttonClose_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // The close button sits at the right edge, so the tip is pulled 64 to the left to stay
            // on the form; at the designed layout, a pointer 10 into the button puts the 69-wide
            // tip at 653 to 722 instead of 717 to 786, past the 780 width.
            this.MouseX = e.X + this.buttonClose.Left - 64; //有宽度调整
            this.MouseY = e.Y + 0;
        }
        private void buttonRefreshPresentIntegralList_MouseHover(object sender, System.EventArgs e)
        {
            this.labelKeyTip.Left = this.MouseX + 20;
            this.labelKeyTip.Top = this.MouseY + 20;
            this.labelKeyTip.Text = "Alt+R";
            this.labelKeyTip.Show();        
        }
        private void buttonRefreshPresentIntegralList_MouseLeave(object sender, System.EventArgs e)
        {
            this.labelKeyTip.Hide();        
        }
        private void buttonRefreshPresentIntegralList_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            this.MouseX = e.X + this.buttonRefreshPresentIntegralList.Left;
            // This button sits one row lower, so 32 is added to Y.
            this.MouseY = e.Y + 32;
        }
        private void buttonClear_MouseHover(object sender, System.EventArgs e)
        {
            this.labelKeyTip.Left = this.MouseX + 20;
            // Tips for the two find-panel buttons sit 10 below the stored position rather than 20.
            this.labelKeyTip.Top = this.MouseY + 10;
            this.labelKeyTip.Text = "Alt+C";
            this.labelKeyTip.Show();
        }
        private void buttonClear_MouseLeave(object sender, System.EventArgs e)
        {
            this.labelKeyTip.Hide();
        }
        private void buttonClear_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // The find buttons sit inside the panel, so both the panel's and the button's offsets
            // are added.
            this.MouseX = e.X + this.buttonClear.Left + this.panelFind.Left;
            // With the panel open, its top equals the grid's, 64 as designed, and buttonClear's
            // top is 238, so e.Y 5 stores 307 and the tip top becomes 317.
            this.MouseY = e.Y + this.panelFind.Top + this.buttonClear.Top;         
        }
        private void buttonFind_MouseHover(object sender, System.EventArgs e)
        {
            this.labelKeyTip.Left = this.MouseX + 20;
            this.labelKeyTip.Top = this.MouseY + 10;
            this.labelKeyTip.Text = "Alt+Enter";
            this.labelKeyTip.Show();
        }
        private void buttonFind_MouseLeave(object sender, System.EventArgs e)
        {
            this.labelKeyTip.Hide();
        }
        private void buttonFind_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // buttonFind is at left 87 inside the panel; with the panel at its designed left of 6,
            // e.X 10 stores 103 and the tip left becomes 123.
            this.MouseX = e.X + this.buttonFind.Left + this.panelFind.Left;
            this.MouseY = e.Y + this.panelFind.Top + this.buttonFind.Top;    
        }

        /// <summary>
        /// 键盘快捷菜单
        /// </summary>
        private void dataGridViewList_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // Insert opens a new entry without any permission check, as buttonNew does.
            if (e.KeyCode == Keys.Insert)
            {
                buttonNew_Click(sender, e);
                return;
            }
            else if (e.KeyCode == Keys.Delete)
            {
                if (this.buttonDelete.Enabled == true)
                {
                    buttonDelete_Click(sender, e);
                }
                return;
            }
            else if (e.KeyCode == Keys.Return)
            {
                // Enter is marked handled so the grid does not also move to the next row. Modify
                // and delete by key check the button state, so the permission rule applies to them
                // too.
                e.Handled = true;
                if (this.buttonModify.Enabled == true)
                {
                    buttonModify_Click(sender, e);
                }
                return;
            }
        }

        /// <summary>
        /// 右键菜单，左键拖动
        /// </summary>
        private void dataGridViewList_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // Right-click is handled on MouseDown, before contextMenuStrip opens, so the
            // visibility of its items is already set when the menu appears.
            if (e.Button == MouseButtons.Right)
            {
                // 选择右键点击到的项目. 
                DataGridView.HitTestInfo info = this.dataGridViewList.HitTest(e.X, e.Y);
                // RowIndex is -1 for the column header and for the empty area below the last row.
                if (info.RowIndex >= 0)
                {
                    // Items 1 and 2 are 修改 and 删除 in menu order; they show only when the click
                    // lands on a row, leaving just 新增 over empty space.
                    this.contextMenuStrip.Items[1].Visible = true;
                    this.contextMenuStrip.Items[2].Visible = true;
                    // The clicked row becomes current unless it is already selected, so the menu
                    // acts on the row under the pointer.
                    if (!this.dataGridViewList.Rows[info.RowIndex].Selected)
                    {
                        this.dataGridViewList.CurrentCell = this.dataGridViewList[0, info.RowIndex];
                    }
                }
                else
                {
                    this.contextMenuStrip.Items[1].Visible = false;
                    this.contextMenuStrip.Items[2].Visible = false;
                }
            }
            else if (e.Button == MouseButtons.Left)
            {
                // 按住左键且为横向标题
                DataGridView.HitTestInfo info = this.dataGridViewList.HitTest(e.X, e.Y);
                // The record number is saved when a header is pressed, before the sort runs, so
                // dataGridViewList_Sorted can return to the same record.
                if (info.Type == DataGridViewHitTestType.ColumnHeader && this.dataGridViewList.CurrentRow != null)
                {
                    //记住当前编号
                    CurrentKeyValue = this.dataGridViewList[0, this.dataGridViewList.CurrentCellAddress.Y].Value as string;
                }
            }
        }

        /// <summary>
        /// 重新设置列表焦点
        /// </summary>
        private void SetListFoucs()
        {
            int i;
            // Reads the CurrentKeyValue that dataGridViewList_MouseDown saved when the header was
            // pressed.
            for (i = 0; i < dataGridViewList.RowCount; i++)
            {
                // The match is exact and case-sensitive; when no row matches, the current cell
                // stays where the sort left it.
                if (dataGridViewList[0, i].Value.ToString() == CurrentKeyValue)
                {
                    dataGridViewList.CurrentCell = dataGridViewList[0, i]; //设置焦点
                    break;
                }
            }
        }

        /// <summary>
        /// 排序后重新设置选择项目
        /// </summary>
        private void dataGridViewList_Sorted(object sender, System.EventArgs e)
        {
            // Sorted fires after the grid has reordered its rows, so the saved record is looked up
            // in the new order.
            SetListFoucs();
        }

        /// <summary>
        /// 调整宽度
        /// </summary>
        private void dataGridViewList_ColumnWidthChanged(object sender, System.Windows.Forms.DataGridViewColumnEventArgs e)
        {
            //避免重复出发
            if (this.Layoutting == false)
            {
                // ResizeDataGridView changes column widths, which raises this event again; the
                // flag stops that from looping.
                this.Layoutting = true;
                ClassInterface.ResizeDataGridView(ref dataGridViewList);
                this.Layoutting = false;
            }
        }

        /// <summary>
        /// 打开查找容器
        /// </summary>
        private void buttonOpenFind_Click(object sender, System.EventArgs e)
        {
            // Whether the panel is open is kept only in this button's text, and ShowSummary tests
            // the same string, so both texts must change together.
            if (buttonOpenFind.Text == "关闭查找&F") //关闭
            {
                buttonOpenFind.Text = "打开查找&F";
                this.panelFind.Hide();
                this.dataGridViewList.Left = DX;
                this.dataGridViewList.Width = this.dataGridViewList.Width + panelFind.Size.Width;
                // The hidden panel is realigned with the grid so that its next opening starts from
                // the grid's top.
                this.panelFind.Top = dataGridViewList.Top;
                this.Layoutting = true;
                ClassInterface.ResizeDataGridView(ref dataGridViewList);
                this.Layoutting = false;

                // Closing does not reload; the grid keeps the last search result until the list is
                // refreshed.
                this.dateTimePickerFrom.Enabled = true;
                this.dateTimePickerTo.Enabled = true;
                this.buttonRefreshPresentIntegralList.Enabled = true;
            }
            else //打开
            {
                // The staff list is loaded only the first time the panel opens.
                if (!FinderBaseInfoLoaded)
                {
                    ClassWaitMessage Wait;

                    Wait = new ClassWaitMessage("正在装载数据，请稍候......");
                    Wait.Show();

                    LoadFinderBaseInfo();
                    this.FinderBaseInfoLoaded = true;
                    Wait.Hide();
                }

                buttonOpenFind.Text = "关闭查找&F";
                this.panelFind.Show();
                // DX keeps the grid's left edge for the close branch. With the panel 165 wide, a
                // grid at left 6 and width 768 moves to left 171 with width 603; closing restores
                // left 6 and adds the 165 back.
                DX = this.dataGridViewList.Left;
                this.dataGridViewList.Left = this.panelFind.Location.X + panelFind.Size.Width;
                this.dataGridViewList.Width = this.dataGridViewList.Width - panelFind.Size.Width;
                this.panelFind.Top = dataGridViewList.Top;
                // The panel takes the grid's current height, which follows the form size through
                // the grid's anchors.
                this.panelFind.Height = dataGridViewList.Height;
                this.Layoutting = true;
                ClassInterface.ResizeDataGridView(ref dataGridViewList);
                this.Layoutting = false;

                this.dateTimePickerFindFrom.Value = this.dateTimePickerFrom.Value;
                this.dateTimePickerFindTo.Value = this.dateTimePickerTo.Value;

                // While searching, the top date range and its refresh button are disabled because
                // the search panel carries its own dates, copied from them just above.
                this.dateTimePickerFrom.Enabled = false;
                this.dateTimePickerTo.Enabled = false;
                this.buttonRefreshPresentIntegralList.Enabled = false;
                // Every opening starts from empty member, staff and point criteria.
                buttonClear_Click(sender, e);

                dateTimePickerFindFrom.Focus();
            }
        }

        /// <summary>
        /// 装载查找基础信息
        /// </summary>
        private void LoadFinderBaseInfo()
        {
            LoadStaffList();
            // The first entry is selected; the staff filter and the summary skip the prompt texts
            // - 请选择 - and - 请输入或选择 -.
            this.comboBoxStaff.SelectedIndex = 0;
            // The member number is emptied whenever the staff list is loaded.
            this.textBoxMemberID.Text = "";
        }

        /// <summary>
        /// 装载操作用户列表
        /// </summary>
        private void LoadStaffList()
        {
            string strError;

            strError = "";
            // If the staff load fails, the combo box is left unfilled and a message shows the
            // error with a fixed code appended.
            if (FormMain.Staff.Load(ref strError))
            {
                FormMain.Staff.FillComboBox(ref this.comboBoxStaff, 1);
            }
            else
            {
                strError = strError + "错误代码：0704232057。装载员工信息列表失败。\n";
                MessageBox.Show(this, strError, "装载员工信息列表失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// 回车后检查起始金额
        /// </summary>
        private void textBoxMoneyFrom_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // A blank entry counts as no bound; only non-blank text is checked with
                // ClassData.IsValidNumber.
                if (this.textBoxMoneyFrom.Text.Trim() != "")
                {
                    if (ClassData.IsValidNumber(this.textBoxMoneyFrom.Text.Trim()) == false)
                    {
                        MessageBox.Show(this, "赠送积分必须是不大于14位的数字（不含正负号和小数点，小数点后最多支持6位），请重新输入。", "金额无效", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        this.textBoxMoneyFrom.SelectAll();
                        this.textBoxMoneyFrom.Focus();
                        // Handled marks the Enter as used after the invalid text has been selected
                        // for retyping.
                        e.Handled = true;
                    }
                }
            }
        }

        /// <summary>
        /// 回车后检查截至金额
        /// </summary>
        private void textBoxMoneyTo_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // Mirrors textBoxMoneyFrom_KeyDown for the upper point bound.
            if (e.KeyCode == Keys.Return)
            {
                if (this.textBoxMoneyTo.Text.Trim() != "")
                {
                    if (ClassData.IsValidNumber(this.textBoxMoneyTo.Text.Trim()) == false)
                    {
                        MessageBox.Show(this, "赠送积分必须是不大于14位的数字（不含正负号和小数点，小数点后最多支持6位），请重新输入。", "金额无效", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        this.textBoxMoneyTo.SelectAll();
                        this.textBoxMoneyTo.Focus();
                        e.Handled = true;
                    }
                }
            }
        }

        /// <summary>
        /// 查询
        /// </summary>
        private void buttonFind_Click(object sender, System.EventArgs e)
        {
            // Validates the search fields, reloads the shared list for the panel's dates, then
            // filters that list into DS.
            string strError;
            DateTime DateFrom, DateTo;

            System.Globalization.Calendar c;
            c = System.Globalization.CultureInfo.InvariantCulture.Calendar;
            // The start drops the time of day, as in RefreshPresentIntegralList.
            DateFrom = (dateTimePickerFindFrom.Value).Date;
            // Same bound as the list refresh: the search end date moves to midnight of the
            // following day so the whole last day is covered.
            DateTo = c.AddDays((dateTimePickerFindTo.Value).Date, 1);

            strError = "";
            // When the criteria are invalid nothing is loaded, and the collected messages are
            // shown instead.
            if (WhereDataValid(ref strError))
            {
                // The shared list is reloaded for the search dates, and FillDSByFilter then
                // narrows it in memory by the other criteria.
                if (FormMain.MemberIntegralPresent.Load(DateFrom, DateTo, ref strError))
                {
                    FillDSByFilter();

                    // The summary is rebuilt from the new grid rows before the empty-result check.
                    ShowSummary();

                    // A zero row count here means nothing matched; the empty grid and a zero total
                    // stay on screen.
                    if (this.dataGridViewList.RowCount == 0)
                    {
                        MessageBox.Show(this, "没有找到符合条件的任何信息。", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
                else
                {
                    // On a failed load the grid and DS are left as they were.
                    strError = strError + "错误代码：0608100900。查找会员赠送积分单失败。\n";
                    MessageBox.Show(this, strError, "查找会员赠送积分单失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            else
            {
                MessageBox.Show(this, strError, "指定的条件无效", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        ///  根据条件过滤数据
        /// </summary>
        private void FillDSByFilter()
        {
            // Builds a DataTable filter expression from the staff, member and point fields,
            // selects the matching rows from the shared list and copies them into DS.
            DataRow[] DR;
            string strWhere = "";

            string strComboText;
            strComboText = this.comboBoxStaff.Text.Trim();
            // The staff filter is skipped for the two prompt texts and for an empty entry, so any
            // of these means any staff.
            if (strComboText != "- 请选择 -" && strComboText != "- 请输入或选择 -" && strComboText != "")
            {
                // Single quotes are doubled so the name stays one literal in the DataTable
                // expression.
                strWhere = strWhere + "经手人='" + strComboText.Replace("'", "''") + "' AND ";
            }

            string strTextBox;
            strTextBox = this.textBoxMemberID.Text.Trim();
            if (strTextBox != "")
            {
                // Member numbers are matched whole, not by prefix.
                strWhere = strWhere + "会员编号='" + strTextBox.Replace("'", "''") + "' AND ";
            }

            string strMoneyFrom, strMoneyTo;
            strMoneyFrom = this.textBoxMoneyFrom.Text.Trim();
            strMoneyTo = this.textBoxMoneyTo.Text.Trim();
            // With only one bound filled, that value is matched exactly rather than used as an
            // open-ended range; ShowSummary describes it the same way.
            if (strMoneyFrom != "" && strMoneyTo == "")
            {
                // IsValidNumber is checked again so that a value failing it adds no point
                // condition instead of reaching decimal.Parse.
                if (ClassData.IsValidNumber(strMoneyFrom) == true) //此时应该是有效的数字
                {
                    // The value is parsed and printed back without quotes, so 12.50 enters the
                    // expression as 赠送积分=12.50 and is compared as a number.
                    strWhere = strWhere + "赠送积分=" + (decimal.Parse(strMoneyFrom)).ToString() + " AND ";
                }
            }
            else if (strMoneyFrom == "" && strMoneyTo != "")
            {
                if (ClassData.IsValidNumber(strMoneyTo) == true) //此时应该是有效的数字
                {
                    strWhere = strWhere + "赠送积分=" + (decimal.Parse(strMoneyTo)).ToString() + " AND ";
                }
            }
            else if ((strMoneyFrom != "") && (strMoneyTo != ""))
            {
                if (ClassData.IsValidNumber(strMoneyFrom) == true && ClassData.IsValidNumber(strMoneyTo) == true) //此时应该是有效的数字
                {
                    // Both bounds are inclusive: 10 and 20 give 赠送积分>=10 AND 赠送积分<=20, and a lower
                    // bound above the upper one matches nothing.
                    strWhere = strWhere + "赠送积分>=" + (decimal.Parse(strMoneyFrom)).ToString() + " AND 赠送积分<=" + (decimal.Parse(strMoneyTo)).ToString() + " AND ";
                }
            }

            if (strWhere.Length > 0)
            {
                // Every condition ends in " AND ", which is five characters, so the last one is
                // cut off; for staff S1 and member M01 the text becomes 经手人='S1' AND 会员编号='M01'.
                // With no criteria the string stays empty and Select returns every row.
                strWhere = strWhere.Substring(0, strWhere.Length - 5);
            }

            // Select runs on the shared list, which buttonFind_Click has just reloaded for the
            // search dates.
            DR = FormMain.MemberIntegralPresent.MemberIntegralPresentListDS.Tables[0].Select(strWhere);

            //组成新的数据集
            this.DS.Clear(); //清除集合
            int i;
            for (i = 0; i < DR.Length; i++)
            {
                //填充新集合
                DataRow DRInsert;
                // DS.Clear above removed the rows but kept the table and its columns, so NewRow
                // still has the schema.
                DRInsert = DS.Tables[0].NewRow();
                DRInsert["赠送积分单编号"] = DR[i]["赠送积分单编号"];
                DRInsert["赠送日期"] = DR[i]["赠送日期"];
                DRInsert["会员编号"] = DR[i]["会员编号"];
                DRInsert["赠送积分"] = DR[i]["赠送积分"];
                DRInsert["经手人"] = DR[i]["经手人"];
                DRInsert["说明"] = DR[i]["说明"];
                // Rows are added in the order Select returned them.
                DS.Tables[0].Rows.Add(DRInsert);
            }
        }

        /// <summary>
        /// 获取行号
        /// </summary>
        private void GetRowNumber(string PresentIntegralID, ref int RowNumber)
        {
            Boolean flag = false;
            int i;
            RowNumber = -1;
            // Case is ignored and the first match wins.
            for (i = 0; i < FormMain.MemberIntegralPresent.MemberIntegralPresentListDS.Tables[0].Rows.Count; i++)
            {
                if (PresentIntegralID.ToUpper() == FormMain.MemberIntegralPresent.MemberIntegralPresentListDS.Tables[0].Rows[i]["赠送积分单编号"].ToString().ToUpper())
                {
                    RowNumber = i;
                    flag = true;
                    break;
                }
            }

            if (flag == false)
            {
                // The caller learns of the miss only through RowNumber -1; buttonModify_Click
                // still opens the dialog with that value.
                MessageBox.Show(this, "准备会员赠送积分单基本信息失败，请将此问题向管理员汇报。", "准备数据失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// 帮助
        /// </summary>
        private void buttonHelp_Click(System.Object sender, System.EventArgs e)
        {
            // Shows a fixed notice and nothing else.
            MessageBox.Show("帮助文档正在制作中，请随时关注浩莲网站。");
        }

        /// <summary>
        /// 清除条件
        /// </summary>
        private void buttonClear_Click(object sender, System.EventArgs e)
        {
            // The date pickers are left as they are; only the member, staff and point criteria are
            // cleared.
            this.textBoxMemberID.Text = "";         
            this.comboBoxStaff.SelectedIndex = 0;
            this.textBoxMoneyFrom.Text = "";
            this.textBoxMoneyTo.Text = "";
        }

        /// <summary>
        /// 验证Where
        /// </summary>
        private Boolean WhereDataValid(ref string ErrorMessage)
        {
            Boolean flag = true;
            ErrorMessage = "";

            ClassData.CheckStringLength(this.textBoxMemberID.Text.Trim(), 100, "会员编号", ref ErrorMessage);
            ClassData.CheckStringLength(this.comboBoxStaff.Text.Trim(), 20, "经手人", ref ErrorMessage);

            // Blank bounds pass; only filled-in bounds must satisfy IsValidNumber.
            if (this.textBoxMoneyFrom.Text.Trim() != "")
            {
                if (ClassData.IsValidNumber(this.textBoxMoneyFrom.Text.Trim()) == false)
                {
                    ErrorMessage = ErrorMessage + "赠送积分范围的最小范围必须为不大于14位的数字（不含正负号和小数点，小数点后最多支持6位）。\n";
                }
            }

            if (this.textBoxMoneyTo.Text.Trim() != "")
            {
                if (ClassData.IsValidNumber(this.textBoxMoneyTo.Text.Trim()) == false)
                {
                    ErrorMessage = ErrorMessage + "赠送积分范围的最大范围必须为不大于14位的数字（不含正负号和小数点，小数点后最多支持6位）。\n";
                }
            }

            // Each check appends its own message, and the heading is added only when at least one
            // failed; the member number is checked against a limit of 100 and the staff name
            // against 20.
            if (ErrorMessage != "")
            {
                // The heading goes in front of all collected lines, so every failed check appears
                // in a single message box.
                ErrorMessage = "请检查以下项目：\n" + ErrorMessage;
                flag = false;
            }

            return flag;
        }

        /// <summary>
        /// 显示合计
        /// </summary>
        private void ShowSummary()
        {
            // Called after every change to DS; it rebuilds both bottom labels from the controls
            // and the grid.
            Decimal IntegralCount;
            int iIndex;

            // With the panel closed the summary names the top date range; with it open it lists
            // the search dates and any member, staff or point criteria.
            if (this.buttonOpenFind.Text == "打开查找&F")
            {
                // ToLongDateString uses the current culture's long date pattern.
                labelWhereTip.Text = "汇总范围：自" + dateTimePickerFrom.Value.ToLongDateString() + "到" + dateTimePickerTo.Value.ToLongDateString();
            }
            else
            {
                labelWhereTip.Text = "汇总范围：自" + dateTimePickerFindFrom.Value.ToLongDateString() + "到" + dateTimePickerFindTo.Value.ToLongDateString();

                if (this.textBoxMemberID.Text.Trim() != "")
                {
                    labelWhereTip.Text = labelWhereTip.Text + "，会员编号为" + this.textBoxMemberID.Text.Trim();
                }

                string strComboTex;
                strComboTex = this.comboBoxStaff.Text.Trim();
                if (strComboTex != "- 请选择 -" && strComboTex != "- 请输入或选择 -" && strComboTex != "")
                {
                    labelWhereTip.Text = labelWhereTip.Text + "，经手人为" + this.comboBoxStaff.Text.Trim();
                }

                if ((this.textBoxMoneyFrom.Text.Trim() != "") && (this.textBoxMoneyTo.Text.Trim() != ""))
                {
                    labelWhereTip.Text = labelWhereTip.Text + "，赠送积分范围从" + this.textBoxMoneyFrom.Text.Trim() + "到" + this.textBoxMoneyTo.Text.Trim();
                }
                else if (this.textBoxMoneyFrom.Text.Trim() != "")
                {
                    labelWhereTip.Text = labelWhereTip.Text + "，赠送积分为" + this.textBoxMoneyFrom.Text.Trim();
                }
                else if (this.textBoxMoneyTo.Text.Trim() != "")
                {
                    labelWhereTip.Text = labelWhereTip.Text + "，赠送积分为" + this.textBoxMoneyTo.Text.Trim();
                }
            }

            IntegralCount = new Decimal(0);
            // Cells are read through the 赠送积分 column by name, so the column's position does not
            // matter here.
            for (iIndex = 0; iIndex < dataGridViewList.RowCount; iIndex++)
            {
                Decimal IntegralPresent;
                // The total adds up the grid's rows, so it follows the current filter. It prints
                // with two decimals while cells show up to seven, so 1.25 plus 2.125 shows as
                // 3.38.
                IntegralPresent = decimal.Parse(this.dataGridViewList["赠送积分", iIndex].Value.ToString());
                IntegralCount = IntegralCount + IntegralPresent;
            }
            this.labelTotalMoney.Text = "合计：" + IntegralCount.ToString("0.00");
        }

        /// <summary>
        /// 调整窗口大小
        /// </summary>
        private void dataGridViewList_Resize(object sender, System.EventArgs e)
        {
            // Layoutting is set so the width changes made by the resize are not handled again in
            // dataGridViewList_ColumnWidthChanged.
            this.Layoutting = true;
            ClassInterface.ResizeDataGridView(ref dataGridViewList);
            this.Layoutting = false;
        }

        /// <summary>
        /// 选择会员编号
        /// </summary>
        private void buttonManagementMember_Click(object sender, System.EventArgs e)
        {
            //声明窗口
            if (FormMain.MenuMemberInfo.Enabled)
            {
                // The chooser opens only when the main menu's member entry is enabled, so access
                // follows that menu item.
                FormMemberBaseInfo f = new FormMemberBaseInfo("选择");

                // The chooser opens as a normal, centered modal window with no minimize box.
                f.MinimizeBox = false;
                f.WindowState = System.Windows.Forms.FormWindowState.Normal;
                f.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;

                //弹出窗口
                f.ShowDialog(this);

                // The text box takes whatever FormMain.ChoosedMemberID holds once the dialog
                // closes.
                textBoxMemberID.Text = FormMain.ChoosedMemberID;
            }
            else
            {
                // Without the menu right, the text box is left unchanged.
                MessageBox.Show(this, "您没有使用会员编号基本信息管理功能的权限。", "拒绝访问", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }
	}
}
