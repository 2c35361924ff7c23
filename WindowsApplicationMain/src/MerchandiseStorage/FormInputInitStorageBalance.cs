/*
 * Provides a window for entering the opening stock balance of one shop or warehouse, either
 * creating a new initialization record or editing an existing one found by warehouse name. On
 * first activation it loads the merchandise, warehouse and staff lists from shared objects on
 * FormMain. It then either waits on the basic-info tab for a new header, or loads the existing
 * header and binds the detail rows to the grid through a local DataSet. Detail changes go first to
 * the ClassInitStorageBalanceDetail object at OperatingInitStorageBalanceRow in
 * FormMain.InitStorageBalance.InitStorageBalanceDetail, and only on success is DSUnAccount patched
 * to match. AllDataSaved, RunningMode and WarehouseName are shared across handlers, and
 * FormClosing reads them to decide whether to ask, delete a half-created header or cancel the
 * close.
 */
using System;
using System.Data;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using System.ComponentModel;
using System.Globalization;
using ClassLibraryOperation.MerchandiseStorage;

namespace WindowsApplicationMain.MerchandiseStorage
{
    /// <summary>
    /// 输入商品库存初始化信息窗口
    /// </summary>
    public class FormInputInitStorageBalance : System.Windows.Forms.Form
    {
        #region  Windows 窗体设计器生成的代码
        /// <summary>
        /// Designer container for non-control components; Dispose releases it only when disposing
        /// is true.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button buttonInputAmountInList;
        /// <summary>
        /// Merchandise name or code entry for normal mode. It sits in the same strip as the
        /// count-mode controls, and SetCheckMode shows only one set at a time.
        /// </summary>
        private System.Windows.Forms.TextBox textBoxMerchandiseCode1;
        private System.Windows.Forms.Button buttonInputAmount;
        private System.Windows.Forms.Label labelMerchandise1;
        private System.Windows.Forms.RadioButton radioButtonCount;
        private System.Windows.Forms.Button buttonSelectMerchandise1;
        private System.Windows.Forms.ComboBox comboBoxStaff;
        private System.Windows.Forms.DataGridView dataGridViewList;
        private System.Windows.Forms.TabControl tabControl2;
        private System.Windows.Forms.TabPage tabPage5;
        private System.Windows.Forms.Button buttonCount;
        private System.Windows.Forms.Button buttonSelectMerchandise2;
        private System.Windows.Forms.Label labelMerchandise2;
        /// <summary>
        /// Count-mode step value, "1" by default in the designer. It occupies the same position as
        /// textBoxMerchandiseCode1, so it is usable only while count mode hides that box.
        /// </summary>
        private System.Windows.Forms.TextBox textBoxAmount;
        private System.Windows.Forms.Label labelAmount;
        private System.Windows.Forms.TextBox textBoxMerchandiseCode2;
        private System.Windows.Forms.Button buttonDeleteDetail;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.TabControl tabControlLeft;
        private System.Windows.Forms.TabPage tabPage3;
        private System.Windows.Forms.Button buttonManagementStaff;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.ComboBox comboBoxWarehouse;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button buttonStartCheck;
        /// <summary>
        /// Initialization date. EnableCount enables it only while the header is still being chosen,
        /// and its Value becomes the stored date when a header is added or updated.
        /// </summary>
        private System.Windows.Forms.DateTimePicker dateTimePickerCheckDate;
        private System.Windows.Forms.Button buttonManagmentWarehouse;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TabPage tabPage4;
        private System.Windows.Forms.Button buttonFillAllMerchandise;
        private System.Windows.Forms.Button buttonSave;
        private System.Windows.Forms.RadioButton radioButtonInput;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Label labelWarehouseName;
        private System.Windows.Forms.Button buttonCancel2;
        /// <summary>
        /// Shared hover tip, hidden by default. The MouseHover handlers move it next to the last
        /// position recorded by MouseMove and replace its text.
        /// </summary>
        private System.Windows.Forms.Label labelKeyTip;
        /// <summary>
        /// Each column binds by DataPropertyName to the detail-table column of the same name. Code
        /// throughout addresses cells by these column names, so renaming either side breaks those
        /// lookups.
        /// </summary>
        private System.Windows.Forms.DataGridViewTextBoxColumn 商品名称;
        private System.Windows.Forms.DataGridViewTextBoxColumn 计量单位;
        private System.Windows.Forms.DataGridViewTextBoxColumn 单价;
        private System.Windows.Forms.DataGridViewTextBoxColumn 数量;

        /// <summary>
        /// Standard designer disposal: the components container is released only on an explicit
        /// dispose, and then the base form is disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds a split layout: on the left, a tab control with the basic-info page first and the
        /// operations page second; on the right, a tab page holding the grid and an entry strip.
        /// The two entry strips overlap, with textBoxAmount over textBoxMerchandiseCode1 and
        /// buttonCount over buttonInputAmountInList, so one set must be hidden for the other to be
        /// usable. Most entry controls start disabled. The Save button is wired to
        /// buttonClose_Click, and buttonCancel is also the form's CancelButton, so Esc closes the
        /// form through FormClosing.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormInputInitStorageBalance));
            this.buttonInputAmountInList = new System.Windows.Forms.Button();
            this.textBoxMerchandiseCode1 = new System.Windows.Forms.TextBox();
            this.buttonInputAmount = new System.Windows.Forms.Button();
            this.labelMerchandise1 = new System.Windows.Forms.Label();
            this.radioButtonCount = new System.Windows.Forms.RadioButton();
            this.buttonSelectMerchandise1 = new System.Windows.Forms.Button();
            this.comboBoxStaff = new System.Windows.Forms.ComboBox();
            this.dataGridViewList = new System.Windows.Forms.DataGridView();
            this.商品名称 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.计量单位 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.单价 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.数量 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tabControl2 = new System.Windows.Forms.TabControl();
            this.tabPage5 = new System.Windows.Forms.TabPage();
            this.buttonSelectMerchandise2 = new System.Windows.Forms.Button();
            this.labelMerchandise2 = new System.Windows.Forms.Label();
            this.textBoxAmount = new System.Windows.Forms.TextBox();
            this.labelAmount = new System.Windows.Forms.Label();
            this.textBoxMerchandiseCode2 = new System.Windows.Forms.TextBox();
            this.buttonCount = new System.Windows.Forms.Button();
            this.buttonDeleteDetail = new System.Windows.Forms.Button();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.tabControlLeft = new System.Windows.Forms.TabControl();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.buttonCancel2 = new System.Windows.Forms.Button();
            this.buttonManagementStaff = new System.Windows.Forms.Button();
            this.label7 = new System.Windows.Forms.Label();
            this.comboBoxWarehouse = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.buttonStartCheck = new System.Windows.Forms.Button();
            this.dateTimePickerCheckDate = new System.Windows.Forms.DateTimePicker();
            this.buttonManagmentWarehouse = new System.Windows.Forms.Button();
            this.label4 = new System.Windows.Forms.Label();
            this.tabPage4 = new System.Windows.Forms.TabPage();
            this.label2 = new System.Windows.Forms.Label();
            this.labelWarehouseName = new System.Windows.Forms.Label();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonFillAllMerchandise = new System.Windows.Forms.Button();
            this.buttonSave = new System.Windows.Forms.Button();
            this.radioButtonInput = new System.Windows.Forms.RadioButton();
            this.label6 = new System.Windows.Forms.Label();
            this.labelKeyTip = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewList)).BeginInit();
            this.tabControl2.SuspendLayout();
            this.tabPage5.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.tabControlLeft.SuspendLayout();
            this.tabPage3.SuspendLayout();
            this.tabPage4.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonInputAmountInList
            // 
            this.buttonInputAmountInList.Enabled = false;
            this.buttonInputAmountInList.Location = new System.Drawing.Point(380, 5);
            this.buttonInputAmountInList.Name = "buttonInputAmountInList";
            this.buttonInputAmountInList.Size = new System.Drawing.Size(93, 23);
            this.buttonInputAmountInList.TabIndex = 462;
            this.buttonInputAmountInList.Text = "在表格中输入";
            this.buttonInputAmountInList.UseVisualStyleBackColor = true;
            this.buttonInputAmountInList.Click += new System.EventHandler(this.buttonInputAmountInList_Click);
            // 
            // textBoxMerchandiseCode1
            // 
            this.textBoxMerchandiseCode1.Enabled = false;
            this.textBoxMerchandiseCode1.Location = new System.Drawing.Point(52, 6);
            this.textBoxMerchandiseCode1.Name = "textBoxMerchandiseCode1";
            this.textBoxMerchandiseCode1.Size = new System.Drawing.Size(187, 21);
            this.textBoxMerchandiseCode1.TabIndex = 39;
            this.textBoxMerchandiseCode1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.textBoxMerchandiseCode1.TextChanged += new System.EventHandler(this.textBoxMerchandiseCode1_TextChanged);
            this.textBoxMerchandiseCode1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxMerchandiseCode1_KeyDown);
            // 
            // buttonInputAmount
            // 
            this.buttonInputAmount.Enabled = false;
            this.buttonInputAmount.Location = new System.Drawing.Point(280, 5);
            this.buttonInputAmount.Name = "buttonInputAmount";
            this.buttonInputAmount.Size = new System.Drawing.Size(93, 23);
            this.buttonInputAmount.TabIndex = 43;
            this.buttonInputAmount.Text = "输入数量";
            this.buttonInputAmount.UseVisualStyleBackColor = true;
            this.buttonInputAmount.Click += new System.EventHandler(this.buttonInputAmount_Click);
            // 
            // labelMerchandise1
            // 
            this.labelMerchandise1.Location = new System.Drawing.Point(8, 8);
            this.labelMerchandise1.Name = "labelMerchandise1";
            this.labelMerchandise1.Size = new System.Drawing.Size(41, 17);
            this.labelMerchandise1.TabIndex = 460;
            this.labelMerchandise1.Text = "商品";
            this.labelMerchandise1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // radioButtonCount
            // 
            this.radioButtonCount.AutoSize = true;
            this.radioButtonCount.Location = new System.Drawing.Point(39, 103);
            this.radioButtonCount.Name = "radioButtonCount";
            this.radioButtonCount.Size = new System.Drawing.Size(71, 16);
            this.radioButtonCount.TabIndex = 19;
            this.radioButtonCount.Text = "计数模式";
            this.radioButtonCount.UseVisualStyleBackColor = true;
            this.radioButtonCount.MouseLeave += new System.EventHandler(this.radioButtonCount_MouseLeave);
            this.radioButtonCount.MouseMove += new System.Windows.Forms.MouseEventHandler(this.radioButtonCount_MouseMove);
            this.radioButtonCount.CheckedChanged += new System.EventHandler(this.radioButtonCount_CheckedChanged);
            this.radioButtonCount.MouseHover += new System.EventHandler(this.radioButtonCount_MouseHover);
            // 
            // buttonSelectMerchandise1
            // 
            this.buttonSelectMerchandise1.Enabled = false;
            this.buttonSelectMerchandise1.Font = new System.Drawing.Font("宋体", 3.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonSelectMerchandise1.Location = new System.Drawing.Point(244, 6);
            this.buttonSelectMerchandise1.Name = "buttonSelectMerchandise1";
            this.buttonSelectMerchandise1.Size = new System.Drawing.Size(21, 20);
            this.buttonSelectMerchandise1.TabIndex = 41;
            this.buttonSelectMerchandise1.Text = "...";
            this.buttonSelectMerchandise1.Click += new System.EventHandler(this.buttonSelectMerchandise1_Click);
            // 
            // comboBoxStaff
            // 
            this.comboBoxStaff.FormattingEnabled = true;
            this.comboBoxStaff.Location = new System.Drawing.Point(13, 129);
            this.comboBoxStaff.Name = "comboBoxStaff";
            this.comboBoxStaff.Size = new System.Drawing.Size(124, 20);
            this.comboBoxStaff.TabIndex = 9;
            this.comboBoxStaff.Leave += new System.EventHandler(this.comboBoxStaff_Leave);
            this.comboBoxStaff.SelectedIndexChanged += new System.EventHandler(this.comboBoxStaff_SelectedIndexChanged);
            // 
            // dataGridViewList
            // 
            this.dataGridViewList.AllowUserToAddRows = false;
            this.dataGridViewList.AllowUserToDeleteRows = false;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            dataGridViewCellStyle2.FormatProvider = new System.Globalization.CultureInfo("zh-CN");
            this.dataGridViewList.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle2;
            this.dataGridViewList.BackgroundColor = System.Drawing.SystemColors.ActiveCaptionText;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.FormatProvider = new System.Globalization.CultureInfo("zh-CN");
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewList.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.dataGridViewList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewList.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.商品名称,
            this.计量单位,
            this.单价,
            this.数量});
            this.dataGridViewList.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.dataGridViewList.Location = new System.Drawing.Point(3, 34);
            this.dataGridViewList.Name = "dataGridViewList";
            this.dataGridViewList.RowTemplate.Height = 23;
            this.dataGridViewList.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.dataGridViewList.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewList.Size = new System.Drawing.Size(549, 434);
            this.dataGridViewList.TabIndex = 45;
            this.dataGridViewList.Text = "dataGridView1";
            this.dataGridViewList.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dataGridViewList_MouseDown);
            this.dataGridViewList.CellBeginEdit += new System.Windows.Forms.DataGridViewCellCancelEventHandler(this.dataGridViewList_CellBeginEdit);
            this.dataGridViewList.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dataGridViewList_KeyDown);
            this.dataGridViewList.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewList_CellDoubleClick);
            this.dataGridViewList.Sorted += new System.EventHandler(this.dataGridViewList_Sorted);
            this.dataGridViewList.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewList_CellEndEdit);
            this.dataGridViewList.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewList_CellEnter);
            this.dataGridViewList.ColumnWidthChanged += new System.Windows.Forms.DataGridViewColumnEventHandler(this.dataGridViewList_ColumnWidthChanged);
            this.dataGridViewList.Resize += new System.EventHandler(this.dataGridViewList_Resize);
            // 
            // 商品名称
            // 
            this.商品名称.DataPropertyName = "商品名称";
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.FormatProvider = new System.Globalization.CultureInfo("zh-CN");
            this.商品名称.DefaultCellStyle = dataGridViewCellStyle4;
            this.商品名称.HeaderText = "商品简称";
            this.商品名称.Name = "商品名称";
            this.商品名称.ReadOnly = true;
            // 
            // 计量单位
            // 
            this.计量单位.DataPropertyName = "计量单位";
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.计量单位.DefaultCellStyle = dataGridViewCellStyle5;
            this.计量单位.HeaderText = "单位";
            this.计量单位.Name = "计量单位";
            this.计量单位.ReadOnly = true;
            this.计量单位.Width = 50;
            // 
            // 单价
            // 
            this.单价.DataPropertyName = "单价";
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle6.Format = "C2";
            dataGridViewCellStyle6.NullValue = null;
            this.单价.DefaultCellStyle = dataGridViewCellStyle6;
            this.单价.HeaderText = "单价";
            this.单价.Name = "单价";
            // 
            // 数量
            // 
            this.数量.DataPropertyName = "数量";
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.数量.DefaultCellStyle = dataGridViewCellStyle7;
            this.数量.HeaderText = "数量";
            this.数量.Name = "数量";
            // 
            // tabControl2
            // 
            this.tabControl2.Controls.Add(this.tabPage5);
            this.tabControl2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl2.Location = new System.Drawing.Point(0, 0);
            this.tabControl2.Name = "tabControl2";
            this.tabControl2.SelectedIndex = 0;
            this.tabControl2.Size = new System.Drawing.Size(563, 496);
            this.tabControl2.TabIndex = 29;
            this.tabControl2.Resize += new System.EventHandler(this.tabControl2_Resize);
            // 
            // tabPage5
            // 
            this.tabPage5.Controls.Add(this.dataGridViewList);
            this.tabPage5.Controls.Add(this.labelMerchandise1);
            this.tabPage5.Controls.Add(this.buttonSelectMerchandise2);
            this.tabPage5.Controls.Add(this.labelMerchandise2);
            this.tabPage5.Controls.Add(this.textBoxAmount);
            this.tabPage5.Controls.Add(this.labelAmount);
            this.tabPage5.Controls.Add(this.textBoxMerchandiseCode1);
            this.tabPage5.Controls.Add(this.buttonSelectMerchandise1);
            this.tabPage5.Controls.Add(this.buttonInputAmount);
            this.tabPage5.Controls.Add(this.textBoxMerchandiseCode2);
            this.tabPage5.Controls.Add(this.buttonCount);
            this.tabPage5.Controls.Add(this.buttonInputAmountInList);
            this.tabPage5.Location = new System.Drawing.Point(4, 21);
            this.tabPage5.Name = "tabPage5";
            this.tabPage5.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage5.Size = new System.Drawing.Size(555, 471);
            this.tabPage5.TabIndex = 0;
            this.tabPage5.Text = "初始化信息";
            this.tabPage5.UseVisualStyleBackColor = true;
            // 
            // buttonSelectMerchandise2
            // 
            this.buttonSelectMerchandise2.Enabled = false;
            this.buttonSelectMerchandise2.Font = new System.Drawing.Font("宋体", 3.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonSelectMerchandise2.Location = new System.Drawing.Point(352, 6);
            this.buttonSelectMerchandise2.Name = "buttonSelectMerchandise2";
            this.buttonSelectMerchandise2.Size = new System.Drawing.Size(21, 20);
            this.buttonSelectMerchandise2.TabIndex = 35;
            this.buttonSelectMerchandise2.Text = "...";
            this.buttonSelectMerchandise2.Visible = false;
            this.buttonSelectMerchandise2.Click += new System.EventHandler(this.buttonSelectMerchandise2_Click);
            // 
            // labelMerchandise2
            // 
            this.labelMerchandise2.Location = new System.Drawing.Point(115, 8);
            this.labelMerchandise2.Name = "labelMerchandise2";
            this.labelMerchandise2.Size = new System.Drawing.Size(41, 17);
            this.labelMerchandise2.TabIndex = 454;
            this.labelMerchandise2.Text = "商品";
            this.labelMerchandise2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelMerchandise2.Visible = false;
            // 
            // textBoxAmount
            // 
            this.textBoxAmount.Enabled = false;
            this.textBoxAmount.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.textBoxAmount.Location = new System.Drawing.Point(52, 6);
            this.textBoxAmount.Name = "textBoxAmount";
            this.textBoxAmount.Size = new System.Drawing.Size(60, 21);
            this.textBoxAmount.TabIndex = 31;
            this.textBoxAmount.Text = "1";
            this.textBoxAmount.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.textBoxAmount.Visible = false;
            // 
            // labelAmount
            // 
            this.labelAmount.Location = new System.Drawing.Point(8, 8);
            this.labelAmount.Name = "labelAmount";
            this.labelAmount.Size = new System.Drawing.Size(41, 17);
            this.labelAmount.TabIndex = 450;
            this.labelAmount.Text = "数量";
            this.labelAmount.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelAmount.Visible = false;
            // 
            // textBoxMerchandiseCode2
            // 
            this.textBoxMerchandiseCode2.Enabled = false;
            this.textBoxMerchandiseCode2.Location = new System.Drawing.Point(161, 6);
            this.textBoxMerchandiseCode2.Name = "textBoxMerchandiseCode2";
            this.textBoxMerchandiseCode2.Size = new System.Drawing.Size(187, 21);
            this.textBoxMerchandiseCode2.TabIndex = 33;
            this.textBoxMerchandiseCode2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.textBoxMerchandiseCode2.Visible = false;
            this.textBoxMerchandiseCode2.TextChanged += new System.EventHandler(this.textBoxMerchandiseCode2_TextChanged);
            this.textBoxMerchandiseCode2.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxMerchandiseCode2_KeyDown);
            // 
            // buttonCount
            // 
            this.buttonCount.Enabled = false;
            this.buttonCount.Location = new System.Drawing.Point(380, 5);
            this.buttonCount.Name = "buttonCount";
            this.buttonCount.Size = new System.Drawing.Size(93, 23);
            this.buttonCount.TabIndex = 37;
            this.buttonCount.Text = "计数";
            this.buttonCount.UseVisualStyleBackColor = true;
            this.buttonCount.Visible = false;
            this.buttonCount.MouseLeave += new System.EventHandler(this.buttonCount_MouseLeave);
            this.buttonCount.Click += new System.EventHandler(this.buttonCount_Click);
            this.buttonCount.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonCount_MouseMove);
            this.buttonCount.MouseHover += new System.EventHandler(this.buttonCount_MouseHover);
            // 
            // buttonDeleteDetail
            // 
            this.buttonDeleteDetail.Location = new System.Drawing.Point(39, 174);
            this.buttonDeleteDetail.Name = "buttonDeleteDetail";
            this.buttonDeleteDetail.Size = new System.Drawing.Size(97, 23);
            this.buttonDeleteDetail.TabIndex = 23;
            this.buttonDeleteDetail.Text = "删除商品";
            this.buttonDeleteDetail.UseVisualStyleBackColor = true;
            this.buttonDeleteDetail.Click += new System.EventHandler(this.buttonDeleteDetail_Click);
            // 
            // splitContainer1
            // 
            this.splitContainer1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.splitContainer1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.splitContainer1.Location = new System.Drawing.Point(12, 29);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.tabControlLeft);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.tabControl2);
            this.splitContainer1.Size = new System.Drawing.Size(752, 498);
            this.splitContainer1.SplitterDistance = 183;
            this.splitContainer1.TabIndex = 472;
            // 
            // tabControlLeft
            // 
            this.tabControlLeft.Controls.Add(this.tabPage3);
            this.tabControlLeft.Controls.Add(this.tabPage4);
            this.tabControlLeft.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlLeft.Location = new System.Drawing.Point(0, 0);
            this.tabControlLeft.Name = "tabControlLeft";
            this.tabControlLeft.SelectedIndex = 0;
            this.tabControlLeft.Size = new System.Drawing.Size(181, 496);
            this.tabControlLeft.TabIndex = 1;
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.buttonCancel2);
            this.tabPage3.Controls.Add(this.buttonManagementStaff);
            this.tabPage3.Controls.Add(this.label7);
            this.tabPage3.Controls.Add(this.comboBoxStaff);
            this.tabPage3.Controls.Add(this.comboBoxWarehouse);
            this.tabPage3.Controls.Add(this.label1);
            this.tabPage3.Controls.Add(this.buttonStartCheck);
            this.tabPage3.Controls.Add(this.dateTimePickerCheckDate);
            this.tabPage3.Controls.Add(this.buttonManagmentWarehouse);
            this.tabPage3.Controls.Add(this.label4);
            this.tabPage3.Location = new System.Drawing.Point(4, 21);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage3.Size = new System.Drawing.Size(173, 471);
            this.tabPage3.TabIndex = 0;
            this.tabPage3.Text = "基本信息";
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // buttonCancel2
            // 
            this.buttonCancel2.Location = new System.Drawing.Point(65, 189);
            this.buttonCancel2.Name = "buttonCancel2";
            this.buttonCancel2.Size = new System.Drawing.Size(97, 23);
            this.buttonCancel2.TabIndex = 15;
            this.buttonCancel2.Text = "取消";
            this.buttonCancel2.UseVisualStyleBackColor = true;
            this.buttonCancel2.Click += new System.EventHandler(this.buttonCancel2_Click);
            // 
            // buttonManagementStaff
            // 
            this.buttonManagementStaff.Font = new System.Drawing.Font("宋体", 3.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonManagementStaff.Location = new System.Drawing.Point(141, 129);
            this.buttonManagementStaff.Name = "buttonManagementStaff";
            this.buttonManagementStaff.Size = new System.Drawing.Size(21, 20);
            this.buttonManagementStaff.TabIndex = 11;
            this.buttonManagementStaff.Text = "...";
            this.buttonManagementStaff.Click += new System.EventHandler(this.buttonManagementStaff_Click);
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(11, 106);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(72, 17);
            this.label7.TabIndex = 467;
            this.label7.Text = "经手人";
            this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // comboBoxWarehouse
            // 
            this.comboBoxWarehouse.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxWarehouse.FormattingEnabled = true;
            this.comboBoxWarehouse.Location = new System.Drawing.Point(13, 80);
            this.comboBoxWarehouse.Name = "comboBoxWarehouse";
            this.comboBoxWarehouse.Size = new System.Drawing.Size(124, 20);
            this.comboBoxWarehouse.TabIndex = 5;
            this.comboBoxWarehouse.SelectedIndexChanged += new System.EventHandler(this.comboBoxWarehouse_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(11, 57);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(151, 17);
            this.label1.TabIndex = 449;
            this.label1.Text = "要初始化的店铺/仓库";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // buttonStartCheck
            // 
            this.buttonStartCheck.Location = new System.Drawing.Point(65, 160);
            this.buttonStartCheck.Name = "buttonStartCheck";
            this.buttonStartCheck.Size = new System.Drawing.Size(97, 23);
            this.buttonStartCheck.TabIndex = 13;
            this.buttonStartCheck.Text = "开始初始化";
            this.buttonStartCheck.UseVisualStyleBackColor = true;
            this.buttonStartCheck.Click += new System.EventHandler(this.buttonStartCheck_Click);
            // 
            // dateTimePickerCheckDate
            // 
            this.dateTimePickerCheckDate.Enabled = false;
            this.dateTimePickerCheckDate.Location = new System.Drawing.Point(13, 30);
            this.dateTimePickerCheckDate.Name = "dateTimePickerCheckDate";
            this.dateTimePickerCheckDate.Size = new System.Drawing.Size(149, 21);
            this.dateTimePickerCheckDate.TabIndex = 3;
            // 
            // buttonManagmentWarehouse
            // 
            this.buttonManagmentWarehouse.Font = new System.Drawing.Font("宋体", 3.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonManagmentWarehouse.Location = new System.Drawing.Point(141, 80);
            this.buttonManagmentWarehouse.Name = "buttonManagmentWarehouse";
            this.buttonManagmentWarehouse.Size = new System.Drawing.Size(21, 20);
            this.buttonManagmentWarehouse.TabIndex = 7;
            this.buttonManagmentWarehouse.Text = "...";
            this.buttonManagmentWarehouse.Click += new System.EventHandler(this.buttonManagmentWarehouse_Click);
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(11, 7);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(72, 17);
            this.label4.TabIndex = 458;
            this.label4.Text = "初始化日期";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tabPage4
            // 
            this.tabPage4.Controls.Add(this.label2);
            this.tabPage4.Controls.Add(this.labelWarehouseName);
            this.tabPage4.Controls.Add(this.buttonCancel);
            this.tabPage4.Controls.Add(this.buttonFillAllMerchandise);
            this.tabPage4.Controls.Add(this.buttonSave);
            this.tabPage4.Controls.Add(this.buttonDeleteDetail);
            this.tabPage4.Controls.Add(this.radioButtonCount);
            this.tabPage4.Controls.Add(this.radioButtonInput);
            this.tabPage4.Location = new System.Drawing.Point(4, 21);
            this.tabPage4.Name = "tabPage4";
            this.tabPage4.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage4.Size = new System.Drawing.Size(173, 471);
            this.tabPage4.TabIndex = 1;
            this.tabPage4.Text = "操作";
            this.tabPage4.UseVisualStyleBackColor = true;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(39, 53);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(95, 23);
            this.label2.TabIndex = 460;
            this.label2.Text = "选择输入模式";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelWarehouseName
            // 
            this.labelWarehouseName.Location = new System.Drawing.Point(10, 19);
            this.labelWarehouseName.Name = "labelWarehouseName";
            this.labelWarehouseName.Size = new System.Drawing.Size(155, 23);
            this.labelWarehouseName.TabIndex = 459;
            this.labelWarehouseName.Text = "店铺/仓库";
            this.labelWarehouseName.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(39, 203);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(97, 23);
            this.buttonCancel.TabIndex = 25;
            this.buttonCancel.Text = "取消";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // buttonFillAllMerchandise
            // 
            this.buttonFillAllMerchandise.Location = new System.Drawing.Point(39, 145);
            this.buttonFillAllMerchandise.Name = "buttonFillAllMerchandise";
            this.buttonFillAllMerchandise.Size = new System.Drawing.Size(97, 23);
            this.buttonFillAllMerchandise.TabIndex = 21;
            this.buttonFillAllMerchandise.Text = "导入商品列表";
            this.buttonFillAllMerchandise.UseVisualStyleBackColor = true;
            this.buttonFillAllMerchandise.MouseLeave += new System.EventHandler(this.buttonFillAllMerchandise_MouseLeave);
            this.buttonFillAllMerchandise.Click += new System.EventHandler(this.buttonFillAllMerchandise_Click);
            this.buttonFillAllMerchandise.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonFillAllMerchandise_MouseMove);
            this.buttonFillAllMerchandise.MouseHover += new System.EventHandler(this.buttonFillAllMerchandise_MouseHover);
            // 
            // buttonSave
            // 
            this.buttonSave.Location = new System.Drawing.Point(39, 232);
            this.buttonSave.Name = "buttonSave";
            this.buttonSave.Size = new System.Drawing.Size(97, 23);
            this.buttonSave.TabIndex = 27;
            this.buttonSave.Text = "保存并退出";
            this.buttonSave.UseVisualStyleBackColor = true;
            this.buttonSave.Click += new System.EventHandler(this.buttonClose_Click);
            // 
            // radioButtonInput
            // 
            this.radioButtonInput.AutoSize = true;
            this.radioButtonInput.Checked = true;
            this.radioButtonInput.Location = new System.Drawing.Point(39, 79);
            this.radioButtonInput.Name = "radioButtonInput";
            this.radioButtonInput.Size = new System.Drawing.Size(71, 16);
            this.radioButtonInput.TabIndex = 17;
            this.radioButtonInput.TabStop = true;
            this.radioButtonInput.Text = "一般模式";
            this.radioButtonInput.UseVisualStyleBackColor = true;
            this.radioButtonInput.MouseLeave += new System.EventHandler(this.radioButtonInput_MouseLeave);
            this.radioButtonInput.MouseMove += new System.Windows.Forms.MouseEventHandler(this.radioButtonInput_MouseMove);
            this.radioButtonInput.CheckedChanged += new System.EventHandler(this.radioButtonInput_CheckedChanged);
            this.radioButtonInput.MouseHover += new System.EventHandler(this.radioButtonInput_MouseHover);
            // 
            // label6
            // 
            this.label6.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label6.Location = new System.Drawing.Point(265, 7);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(246, 17);
            this.label6.TabIndex = 471;
            this.label6.Text = "商品库存初始化";
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelKeyTip
            // 
            this.labelKeyTip.AutoSize = true;
            this.labelKeyTip.BackColor = System.Drawing.SystemColors.Info;
            this.labelKeyTip.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelKeyTip.Location = new System.Drawing.Point(129, 7);
            this.labelKeyTip.Name = "labelKeyTip";
            this.labelKeyTip.Size = new System.Drawing.Size(55, 14);
            this.labelKeyTip.TabIndex = 461;
            this.labelKeyTip.Text = "提示信息";
            this.labelKeyTip.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.labelKeyTip.Visible = false;
            // 
            // FormInputInitStorageBalance
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(776, 535);
            this.Controls.Add(this.labelKeyTip);
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.label6);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(704, 562);
            this.Name = "FormInputInitStorageBalance";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "开始商品库存初始化";
            this.Resize += new System.EventHandler(this.FormInputInitStorageBalance_Resize);
            this.Activated += new System.EventHandler(this.FormInputInitStorageBalance_Activated);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormInputInitStorageBalance_FormClosing);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormInputInitStorageBalance_KeyDown);
            this.Load += new System.EventHandler(this.FormInputInitStorageBalance_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewList)).EndInit();
            this.tabControl2.ResumeLayout(false);
            this.tabPage5.ResumeLayout(false);
            this.tabPage5.PerformLayout();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.tabControlLeft.ResumeLayout(false);
            this.tabPage3.ResumeLayout(false);
            this.tabPage4.ResumeLayout(false);
            this.tabPage4.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        /// <summary>
        /// 获取/设置上一级窗口
        /// </summary>
        private FormInitWarehouseStorageBalance ParentWindow;

        /// <summary>
        /// 获取/设置布局调整是否正在进行
        /// </summary>
        private bool Layoutting = false;

        /// <summary>
        /// 获取/设置是否同时记账（录入金额）
        /// </summary>
        public bool AccountAtOnceState = false;

        /// <summary>
        /// 获取/设置详细信息区内表格与控件区父选项卡的初始距离
        /// </summary>
        private int Distance;

        /// <summary>
        /// 获取/设置鼠标的水平位置
        /// </summary>
        private int MouseX;

        /// <summary>
        /// 获取/设置鼠标的垂直位置
        /// </summary>
        private int MouseY;

        /// <summary>
        /// 当前正在编辑行的单价
        /// </summary>
        private decimal CurrentRowPrice;

        /// <summary>
        /// 当前正在编辑行的数量
        /// </summary>
        private decimal CurrentRowAmount;

        /// <summary>
        /// Caption above the mode radio buttons on the operations page; it is created and placed in
        /// InitializeComponent like the other controls.
        /// </summary>
        private System.Windows.Forms.Label label2;

        /// <summary>
        /// 开始日期备份
        /// </summary>
        private DateTime BackupInitStorageBalanceDate; 

        /// <summary>
        /// Warehouse being initialized. Empty at construction means add mode, which is checked once
        /// on first activation. comboBoxWarehouse_SelectedIndexChanged overwrites it with the
        /// trimmed combo text, and saving, deleting and close clean-up all key on it.
        /// </summary>
        string WarehouseName = "";

        /// <summary>
        /// Activated fires every time the form regains focus, for example after each child dialog
        /// closes. This flag limits the loading in the Activated handler to the first time.
        /// </summary>
        bool FirstActived = true;

        /// <summary>
        /// 当前关键字段的值
        /// </summary>
        string CurrentKeyValue = "";
        /// <summary>
        /// Set on first activation to "新增" for a new header or "修改" for an existing one.
        /// FormClosing uses it to choose between deleting the partly created header and the restore
        /// path.
        /// </summary>
        string RunningMode = "";

        /// <summary>
        /// Category opened first in the merchandise tree picker. After each pick it becomes the
        /// category found for the picked value, so the next pick starts there.
        /// </summary>
        string DefaultCategory = "";

        /// <summary>
        /// Unit of measure of the merchandise most recently resolved by Decode; PressEnter1 passes
        /// it to the amount dialog.
        /// </summary>
        string CurrentMerchandiseUnit = "";

        /// <summary>
        /// 操作中的商品内码
        /// </summary>
        string operatingMerchandiseID = "";

        /// <summary>
        /// 商品简名状态
        /// </summary>
        string merchandiseNameState = "空";

        /// <summary>
        /// 记录数据是否全部保存
        /// </summary>
        public bool AllDataSaved = true;

        /// <summary>
        /// Local detail table that the grid is bound to. RefreshInitStorageBalanceDetail replaces
        /// it with a copy of the stored detail DataSet. AddDS, UpdateDS and DeleteDS patch it after
        /// each successful stored change, so the grid stays in step without a full reload.
        /// </summary>
        DataSet DSUnAccount = new DataSet();

        DataSet DSAccountted = new DataSet();

        /// <summary>
        /// Index into both FormMain.InitStorageBalance's list table and its detail collection for
        /// the record being edited. It is -1 until GetRowNumber or an insert sets it. Every detail
        /// operation indexes InitStorageBalanceDetail with it, so it must be valid before the grid
        /// is edited.
        /// </summary>
        int OperatingInitStorageBalanceRow = -1;

        /// <summary>
        /// Name of the edited row, recorded in CellBeginEdit. CellEndEdit compares it with the
        /// recomputed name to choose its update branch.
        /// </summary>
        string CurrentRowMerchandiseName = "";

        /// <summary>
        /// Unit recorded together with the other CurrentRow values when a cell edit begins.
        /// </summary>
        string CurrentRowMerchandiseUnit = "";

        /// <summary>
        /// Header values captured by BackupInitStorageBalance when an existing record is opened for
        /// editing.
        /// </summary>
        string BackupWarehouseName = "";

        /// <summary>
        /// Staff text copied from the record's 经手人 column at backup time.
        /// </summary>
        string BackupStaff = "";

        /// <summary>
        /// Receives the detail row count and a Copy() of the detail DataSet at backup time. Copy
        /// duplicates both schema and data, so later edits to the live detail object leave the
        /// backup unchanged.
        /// </summary>
        ClassInitStorageBalanceDetail BackupInitStorageBalanceDetailItem = new ClassInitStorageBalanceDetail();

        /// <summary>
        /// 创建“FormInputInitStorageBalance”类的新实例。
        /// </summary>
        public FormInputInitStorageBalance(FormInitWarehouseStorageBalance parentWindow, string warehouseName)
        {
            // Controls must exist before anything else runs. The warehouse name passed in decides
            // add mode (empty) or edit mode when the form is first activated.
            InitializeComponent();
            // Kept so that the parent's header list can follow changes made here, through AddDS,
            // UpdateDS, SelectRow and DeleteInitStorageBalance.
            ParentWindow = parentWindow;
            WarehouseName = warehouseName;
        }

        /// <summary>
        /// 窗体装载时，对必要的控件设置初始值，并完成窗体初始化
        /// </summary>
        private void FormInputInitStorageBalance_Load(object sender, System.EventArgs e)
        {
            //将窗体内所有的文本框都设置为只支持输入汉字的输入法模式
            ClassLibraryCommon.ClassInterface.SetImeToHangul(this.Controls);

            // Lets FormInputInitStorageBalance_KeyDown see every key before the focused control,
            // so Enter anywhere also becomes a Tab. That handler does not set Handled, so the
            // focused control's own KeyDown still receives the Enter.
            this.KeyPreview = true;

            //目的：让装载商品列表时可以选择是否重新装载
            FormMain.MerchandiseStorage.MerchandiseStorageListLoaded = false;

            //让布局调整正在进行标志为真
            Layoutting = true;

            //目的：在用户改变列的宽度、拉动表格控件边框后，考虑自动排列列并显示合适每列列宽
            ClassLibraryCommon.ClassInterface.ResizeDataGridView(ref dataGridViewList);

            //让布局调整正在进行标志为假
            Layoutting = false;

            // After this repaint, the gap between the tab control and grid heights is recorded
            // once, and tabControl2_Resize keeps that gap fixed. Example: with the designer sizes
            // 496 and 434, Distance is 62.
            this.Refresh();

            //目的让详细信息区的伸缩性一直保持不变
            Distance = this.tabControl2.Height - this.dataGridViewList.Height;
        }

        /// <summary>
        /// Does the one-time loading and chooses the mode; later activations fall straight through.
        /// </summary>
        private void FormInputInitStorageBalance_Activated(object sender, System.EventArgs e)
        {
            if (FirstActived)
            {
                FirstActived = false;

                //若指定了需要初始化的店铺/仓库名称，则意味着要修改，需要装载需要修改的商品库存初始化表
                this.Refresh();
                // The wait window covers the three list loads. Each load reports its own failure
                // in a message box, and the window is hidden afterwards either way.
                ClassLibraryCommon.ClassWaitMessage FormWaitMessage = new ClassLibraryCommon.ClassWaitMessage("正在装载数据，请稍候......");
                FormWaitMessage.Show();

                // The warehouse and staff combos must be filled here before the selections and
                // texts below are applied to them.
                LoadMerchandiseInfoList();
                LoadWarehouseList();
                LoadStaffList();

                FormWaitMessage.Hide();

                // Add mode: the basic-info page stays active with its controls enabled, so the
                // user chooses a warehouse, date and staff before any detail can be entered.
                if (WarehouseName == "")
                {
                    RunningMode = "新增";
                    EnableCount(false, false);

                    // With exactly one warehouse, the item at index 1 is selected; otherwise index
                    // 0 is selected. CheckData rejects the "- 请选择 -" and "- 请输入或选择 -" texts, so
                    // leaving one of those selected forces a real choice.
                    if (FormMain.Warehouse.RowCount == 1)
                    {
                        comboBoxWarehouse.SelectedIndex = 1;
                    }
                    else
                    {
                        comboBoxWarehouse.SelectedIndex = 0;
                    }

                    // Defaults the staff box to the staff name of the current user, built from
                    // FormMain.SystemParameter.UserInfoString.
                    ClassLibraryUserInfo.ClassUserInfo me = new ClassLibraryUserInfo.ClassUserInfo(FormMain.SystemParameter.UserInfoString);
                    comboBoxStaff.Text = me.StaffName;
                    comboBoxWarehouse.Focus();
                }
                else
                {
                    //装载该商品库存初始化信息
                    string ErrorMessage = "";
                    RunningMode = "修改";
                    // The row is found by trimmed, case-insensitive warehouse name. A result of -1
                    // makes LoadBaseInfo fail and show its message.
                    OperatingInitStorageBalanceRow = GetRowNumber(WarehouseName);
                    if (LoadBaseInfo(ref ErrorMessage))
                    {
                        // Details load only after the header succeeds. On success a backup is
                        // taken, the operations tab is shown and entry is enabled in the checked
                        // mode; on either failure the form stays on the basic-info tab.
                        if (RefreshInitStorageBalanceDetail(ref ErrorMessage))
                        {
                            //备份商品库存初始化表信息（以便用户放弃当前操作时恢复）
                            BackupInitStorageBalance();

                            tabControlLeft.SelectedIndex = 1;
                            EnableCount(true, true);
                            textBoxMerchandiseCode1.Focus();
                        }
                        else
                        {
                            MessageBox.Show(this, ErrorMessage, "装载商品库存初始化表详细列表失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }
                    }
                    else
                    {
                        MessageBox.Show(this, ErrorMessage, "装载商品库存初始化表基本信息失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        buttonSave.Focus();
                    }
                }

                // Reset last because selecting items in the combos above fires their
                // SelectedIndexChanged handlers, which clear AllDataSaved. Without this reset,
                // closing an untouched form would prompt.
                AllDataSaved = true;
            }
        }

        /// <summary>
        /// Linear search of the list table's 仓库 column, comparing trimmed upper-case text. It
        /// returns the first matching index, or -1 when none matches; for example, " main " matches
        /// "MAIN".
        /// </summary>
        private int GetRowNumber(string WarehouseName)
        {
            int RowNumber = -1;
            for (int i = 0; i < FormMain.InitStorageBalance.InitStorageBalanceListDS.Tables[0].Rows.Count; i++)
            {
                string wName = FormMain.InitStorageBalance.InitStorageBalanceListDS.Tables[0].Rows[i]["仓库"].ToString();
                if (WarehouseName.Trim().ToUpper() == wName.Trim().ToUpper())
                {
                    RowNumber = i;
                    break;
                }
            }

            return RowNumber;
        }

        /// <summary>
        /// 装载商品基本信息
        /// </summary>
        private bool LoadBaseInfo(ref string ErrorMessage)
        {
            bool IsSucceed = false;
            // Puts the name into the combo before the row check, so the name still shows when the
            // row is missing.
            this.comboBoxWarehouse.Text = WarehouseName;

            // Header values come from the shared list row. DateTime.Parse throws on a 初始化日期 text
            // it cannot parse, and the combo texts are applied through ClassData.SetText.
            int iRow = OperatingInitStorageBalanceRow;
            if (iRow >= 0)
            {
                dateTimePickerCheckDate.Value = DateTime.Parse(FormMain.InitStorageBalance.InitStorageBalanceListDS.Tables[0].Rows[iRow]["初始化日期"].ToString());
                // This local WarehouseName shadows the field, so the field keeps the value given
                // to the constructor.
                string WarehouseName = FormMain.InitStorageBalance.InitStorageBalanceListDS.Tables[0].Rows[iRow]["仓库"].ToString();
                ClassLibraryCommon.ClassData.SetText(ref comboBoxWarehouse, WarehouseName);
                string Staff = FormMain.InitStorageBalance.InitStorageBalanceListDS.Tables[0].Rows[iRow]["经手人"].ToString();
                ClassLibraryCommon.ClassData.SetText(ref comboBoxStaff, Staff);

                IsSucceed = true;
            }
            else
            {
                ErrorMessage = ErrorMessage + "不能装载指定的商品库存初始化表。";
            }

            return IsSucceed;
        }

        /// <summary>
        /// Loads the detail object for the current record and rebinds the grid to a fresh copy of
        /// its DataSet. OperatingInitStorageBalanceRow must be a valid index, because the indexer
        /// and cast run before Load. With AutoGenerateColumns off, only the four designer columns
        /// appear, matched by DataPropertyName.
        /// </summary>
        private bool RefreshInitStorageBalanceDetail(ref string ErrorMessage)
        {
            bool IsSucceed = true;

            ClassInitStorageBalanceDetail MC = (ClassInitStorageBalanceDetail)FormMain.InitStorageBalance.InitStorageBalanceDetail[OperatingInitStorageBalanceRow];

            if (MC.Load(ref ErrorMessage))
            {
                // After rebinding, AddDS, UpdateDS and DeleteDS edit only this local copy; the
                // detail object's own DataSet is changed only through its Update and Delete calls.
                DSUnAccount.Clear();
                DSUnAccount = MC.InitStorageBalanceDetailListDS.Copy();

                this.dataGridViewList.AutoGenerateColumns = false;
                this.dataGridViewList.DataSource = this.DSUnAccount;
                this.dataGridViewList.DataMember = DSUnAccount.Tables[0].TableName;
            }
            else
            {
                IsSucceed = false;
            }

            return IsSucceed;
        }

        /// <summary>
        /// 设置是否允许计数操作
        /// </summary>
        private void EnableCount(bool State, bool Started)
        {
            // State true locks the basic-info controls and unlocks the operation buttons; false
            // does the reverse. Started true hands the entry strip to SetCheckMode. Started false
            // disables both modes' entry controls and the radio buttons, which is how add mode
            // begins before a header exists.
            comboBoxWarehouse.Enabled = !State;
            dateTimePickerCheckDate.Enabled = !State;
            comboBoxWarehouse.Enabled = !State;
            buttonManagmentWarehouse.Enabled = !State;
            comboBoxStaff.Enabled = !State;
            buttonManagementStaff.Enabled = !State;
            buttonStartCheck.Enabled = !State;
            buttonFillAllMerchandise.Enabled = State;
            buttonDeleteDetail.Enabled = State;
            buttonSave.Enabled = State;

            // The Started branch leaves the radio buttons as they are, which is why
            // buttonStartCheck_Click enables them before calling this.
            if (Started)
            {
                SetCheckMode();
            }
            else
            {
                radioButtonCount.Enabled = false;
                radioButtonInput.Enabled = false;

                this.textBoxMerchandiseCode1.Enabled = State;
                this.buttonSelectMerchandise1.Enabled = State;
                this.buttonInputAmount.Enabled = State;
                this.buttonInputAmountInList.Enabled = State;

                this.textBoxMerchandiseCode2.Enabled = State;
                this.buttonSelectMerchandise2.Enabled = State;
                this.buttonCount.Enabled = State;
                this.textBoxAmount.Enabled = State;
            }
        }

        /// <summary>
        /// 设置当前操作模式
        /// </summary>
        private void SetCheckMode()
        {
            // The input-mode radio button is the single switch: normal-mode controls get visible
            // and enabled equal to State, count-mode controls get the opposite, and focus moves to
            // the visible code box. Both radio CheckedChanged handlers call this, so one click
            // runs it twice with the same final result.
            bool State = radioButtonInput.Checked;

            labelMerchandise1.Visible = State;
            this.textBoxMerchandiseCode1.Visible = State;
            this.textBoxMerchandiseCode1.Enabled = State;
            this.buttonSelectMerchandise1.Visible = State;
            this.buttonSelectMerchandise1.Enabled = State;
            this.buttonInputAmount.Visible = State;
            this.buttonInputAmount.Enabled = State;
            this.buttonInputAmountInList.Visible = State;
            this.buttonInputAmountInList.Enabled = State;

            labelMerchandise2.Visible = !State;
            this.textBoxMerchandiseCode2.Visible = !State;
            this.textBoxMerchandiseCode2.Enabled = !State;
            this.buttonSelectMerchandise2.Visible = !State;
            this.buttonSelectMerchandise2.Enabled = !State;
            this.labelAmount.Visible = !State;
            this.buttonCount.Visible = !State;
            this.buttonCount.Enabled = !State;
            this.textBoxAmount.Visible = !State;
            this.textBoxAmount.Enabled = !State;

            if (State)
            {
                this.textBoxMerchandiseCode1.SelectAll();
                this.textBoxMerchandiseCode1.Focus();
            }
            else
            {
                this.textBoxMerchandiseCode2.SelectAll();
                this.textBoxMerchandiseCode2.Focus();
            }
        }

        /// <summary>
        /// 禁用所有控件
        /// </summary>
        private void DisableAllContorl()
        {
            comboBoxWarehouse.Enabled = false;
            dateTimePickerCheckDate.Enabled = false;
            comboBoxWarehouse.Enabled = false;
            buttonManagmentWarehouse.Enabled = false;
            comboBoxStaff.Enabled = false;
            buttonManagementStaff.Enabled = false;
            buttonStartCheck.Enabled = false;
            buttonFillAllMerchandise.Enabled = false;
            buttonDeleteDetail.Enabled = false;

            this.textBoxMerchandiseCode1.Enabled = false;
            this.buttonSelectMerchandise1.Enabled = false;
            this.buttonInputAmount.Enabled = false;
            this.buttonInputAmountInList.Enabled = false;

            this.textBoxMerchandiseCode2.Enabled = false;
            this.buttonSelectMerchandise2.Enabled = false;
            this.buttonCount.Enabled = false;
            this.textBoxAmount.Enabled = false;

            radioButtonCount.Enabled = false;
            radioButtonInput.Enabled = false;
        }

        /// <summary>
        /// 装载正在经营的商品列表
        /// </summary>
        private void LoadMerchandiseInfoList()
        {
            // "是" is passed through unchanged to MerchandiseListLoad. A failure only shows a
            // message, and the form carries on with whatever list FormMain.MerchandiseInfo
            // currently holds.
            string ErrorMessage = "";
            if (!FormMain.MerchandiseInfo.MerchandiseListLoad("是", ref ErrorMessage))
            {
                ErrorMessage = ErrorMessage + "错误代码：0603261100。装载正在经营的商品列表失败。\n";
                MessageBox.Show(this, ErrorMessage, "装载正在经营的商品列表失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// 装载仓库/店铺名称
        /// </summary>
        private void LoadWarehouseList()
        {
            // The combo is refilled only when Load succeeds; on failure its previous items stay.
            string ErrorMessage = "";
            if (FormMain.Warehouse.Load(ref ErrorMessage))
            {
                FormMain.Warehouse.FillComboBox(ref comboBoxWarehouse);
            }
            else
            {
                ErrorMessage = ErrorMessage + "错误代码：0603261101。装载店铺/仓库信息列表失败。\n";
                MessageBox.Show(this, ErrorMessage, "装载店铺/仓库信息列表失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// 装载经手人名列表到下拉选择框中
        /// </summary>
        private void LoadStaffList()
        {
            // Same pattern as LoadWarehouseList: the combo is filled only after a successful Load,
            // and the argument 1 is passed through to FillComboBox.
            string ErrorMessage = "";
            if (FormMain.Staff.Load(ref ErrorMessage))
            {
                FormMain.Staff.FillComboBox(ref comboBoxStaff, 1);
            }
            else
            {
                ErrorMessage = ErrorMessage + "错误代码：0603281550。装载员工信息列表失败。\n";
                MessageBox.Show(this, ErrorMessage, "装载员工信息列表失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// 退出按钮，关闭窗口
        /// </summary>
        private void buttonCancel_Click(object sender, System.EventArgs e)
        {
            // Close raises FormClosing, which decides whether unsaved work is discarded or the
            // close is cancelled.
            this.Close();
        }

        /// <summary>
        /// 按下“维护店铺/仓库信息”按钮，管理店铺/仓库基本信息
        /// </summary>
        private void buttonManagmentWarehouse_Click(object sender, System.EventArgs e)
        {
            //首先要求用户选择选择店铺或仓库
            FormMain.ChoosedWarehouseMode = "";
            // FormChooseMode reports its choice through the static FormMain.ChoosedWarehouseMode.
            // That value is cleared just before, so an empty value afterwards means nothing was
            // chosen.
            WindowsApplicationMain.WarehouseInfo.FormChooseMode FormChooseMode = new WindowsApplicationMain.WarehouseInfo.FormChooseMode();
            FormChooseMode.ShowDialog(this);

            if (FormMain.ChoosedWarehouseMode != "")
            {
                WindowsApplicationMain.WarehouseInfo.FormWarehouseInfo FormWarehouseInfo = new WindowsApplicationMain.WarehouseInfo.FormWarehouseInfo(FormMain.ChoosedWarehouseMode, "选择");
                FormWarehouseInfo.MinimizeBox = false;
                FormWarehouseInfo.WindowState = System.Windows.Forms.FormWindowState.Normal;
                FormWarehouseInfo.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
                FormWarehouseInfo.ShowDialog(this);

                // After the maintenance dialog the list is reloaded and the name left in
                // FormMain.ChoosedWarehouseName is selected. The change handler is then called
                // directly, so the label, WarehouseName and AllDataSaved update even when the
                // selected index did not change.
                LoadWarehouseList();
                ShowWarehouseInList(FormMain.ChoosedWarehouseName);

                comboBoxWarehouse_SelectedIndexChanged(sender, e);
            }
        }

        /// <summary>
        /// Selects the first item equal to the name, ignoring case and surrounding spaces. When no
        /// item matches, the selection is left unchanged.
        /// </summary>
        private void ShowWarehouseInList(string WarehouseName)
        {
            for (int i = 0; i < comboBoxWarehouse.Items.Count; i++)
            {
                if (comboBoxWarehouse.Items[i].ToString().Trim().ToUpper() == WarehouseName.Trim().ToUpper())
                {
                    comboBoxWarehouse.SelectedIndex = i;
                    break;
                }
            }
        }

        /// <summary>
        /// 按下“管理员工信息”按钮，登记经手人/操作员信息（换句话说：维护员工信息）
        /// </summary>
        private void buttonManagementStaff_Click(object sender, System.EventArgs e)
        {
            // Access follows the enabled state of the main menu's staff item; when that item is
            // disabled, only a message is shown.
            if (FormMain.MenuStaffInfo.Enabled)
            {
                WindowsApplicationMain.StaffInfo.FormStaffInfo FormStaffInfo = new WindowsApplicationMain.StaffInfo.FormStaffInfo("选择");
                FormStaffInfo.MinimizeBox = false;
                FormStaffInfo.WindowState = System.Windows.Forms.FormWindowState.Normal;
                FormStaffInfo.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
                FormStaffInfo.ShowDialog(this);

                LoadStaffList();
                ShowStaffInList(FormMain.ChoosedStaffName);
            }
            else
            {
                MessageBox.Show(this, "您没有使用员工基本信息管理功能的权限。", "权限不足", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// Matches the same way as ShowWarehouseInList. A change of selection fires
        /// comboBoxStaff_SelectedIndexChanged, which marks the form unsaved.
        /// </summary>
        private void ShowStaffInList(string StaffName)
        {
            for (int i = 0; i < comboBoxStaff.Items.Count; i++)
            {
                if (comboBoxStaff.Items[i].ToString().Trim().ToUpper() == StaffName.Trim().ToUpper())
                {
                    comboBoxStaff.SelectedIndex = i;
                    break;
                }
            }
        }

        /// <summary>
        /// 按下选择商品按钮，从分类树中选择商品
        /// </summary>
        private void buttonSelectMerchandise1_Click(object sender, System.EventArgs e)
        {
            string ErrorMessage = "";
            // The picker result becomes the operating ID, and the box then shows the display name
            // for that ID. Setting the text fires TextChanged, which resets the name state, so
            // PressEnter1 decodes the text again before using it.
            operatingMerchandiseID = ChooseMerchandiseInTree(DefaultCategory, ref ErrorMessage);

            if (ErrorMessage == "")
            {
                textBoxMerchandiseCode1.Text = FormMain.MerchandiseInfo.GetMerchandiseShowName(operatingMerchandiseID);
                // GetMerchandiseCategoryName returns empty text when nothing matches, and that
                // empty text then becomes the picker's starting category next time.
                DefaultCategory = GetMerchandiseCategoryName(operatingMerchandiseID);
            }
            else
            {
                MessageBox.Show(this, ErrorMessage, "选择商品失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// 按下选择商品按钮，从分类树中选择商品
        /// </summary>
        private void buttonSelectMerchandise2_Click(object sender, System.EventArgs e)
        {
            string ErrorMessage = "";

            // Count-mode counterpart of the picker handler: the returned value goes straight into
            // textBoxMerchandiseCode2, and failure is detected by ErrorMessage rather than by the
            // return value.
            string shortName = ChooseMerchandiseInTree(DefaultCategory, ref ErrorMessage);
            if (ErrorMessage == "")
            {
                textBoxMerchandiseCode2.Text = shortName;
                DefaultCategory = GetMerchandiseCategoryName(shortName);
            }
            else
            {
                MessageBox.Show(this, ErrorMessage, "选择商品失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// 采用分类树选择商品
        /// </summary>
        private string ChooseMerchandiseInTree(string DefaultCategoryName, ref string ErrorMessage)
        {
            // Reloads the merchandise list, opens the tree dialog and returns
            // FormMain.ChoosedMerchandiseID after it closes. If the load fails, the dialog is not
            // shown, an empty string is returned and error text is appended.
            string merchandiseName = "";

            if (FormMain.MerchandiseInfo.MerchandiseListLoad("是", ref ErrorMessage))
            {
                FormChooseMerchandiseInTree FormChooseMerchandiseInTree = new FormChooseMerchandiseInTree(DefaultCategoryName, "");
                FormChooseMerchandiseInTree.ShowDialog(this);
                merchandiseName = FormMain.ChoosedMerchandiseID;
                // ShowDialog does not dispose a form when it closes, so the dialog is disposed
                // explicitly.
                FormChooseMerchandiseInTree.Dispose();
            }
            else
            {
                ErrorMessage = ErrorMessage + "错误代码：0603261110。装载商品基本信息列表失败。\n";
            }

            return merchandiseName;
        }

        /// <summary>
        /// 选择其他店铺/仓库
        /// </summary>
        private void comboBoxWarehouse_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Copies the choice to the label on the operations page and to the WarehouseName field
            // used by later saves and deletes. Any change marks the data unsaved.
            this.labelWarehouseName.Text = this.comboBoxWarehouse.Text;
            WarehouseName = this.comboBoxWarehouse.Text.Trim();

            AllDataSaved = false;
        }

        private string GetMerchandiseCategoryName(string ShortName)
        {
            // Scans MerchandiseListDS for the first 商品名称 equal to the argument, ignoring case and
            // spaces. It returns that row's 商品类别, or empty text when no row matches.
            string CatagoryName = "";
            for (int i = 0; i < FormMain.MerchandiseInfo.MerchandiseListDS.Tables[0].Rows.Count; i++)
            {
                string tempName = FormMain.MerchandiseInfo.MerchandiseListDS.Tables[0].Rows[i]["商品名称"].ToString();
                if (tempName.Trim().ToUpper() == ShortName.Trim().ToUpper())
                {
                    CatagoryName = FormMain.MerchandiseInfo.MerchandiseListDS.Tables[0].Rows[i]["商品类别"].ToString();

                    break;
                }
            }

            return CatagoryName;
        }

        /// <summary>
        /// 保存店铺/仓库的商品库存初始化信息
        /// </summary>
        private void buttonStartCheck_Click(object sender, System.EventArgs e)
        {
            // Validates the input, creates the header for the chosen warehouse, then switches to
            // detail entry. CheckData fails for a placeholder or empty name, a warehouse that
            // already has a header, or staff text longer than 20 characters.
            string ErrorMessage = "";
            if (CheckData(ref ErrorMessage))
            {
                string checkWarehouseName = comboBoxWarehouse.Text.Trim();
                if (checkWarehouseName == "- 请选择 -" || checkWarehouseName == "- 请输入或选择 -")
                {
                    checkWarehouseName = "";
                }
                DateTime initStorageBalanceDate = dateTimePickerCheckDate.Value;
                string staff = comboBoxStaff.Text.Trim();
                // An empty or placeholder staff is stored as " 未知经手人", including its leading
                // space; comboBoxStaff_Leave writes the same text.
                if (staff == "" || staff == "- 请选择 -" || staff == "- 请输入或选择 -")
                {
                    staff = " 未知经手人";
                }
                // SaveBaseInfo adds the header, finds its row and binds the grid to its detail
                // list. Only then is the parent list updated and the new row selected there.
                // RunningMode stays "新增", so closing unsaved later offers to delete this header.
                if (SaveBaseInfo(checkWarehouseName, initStorageBalanceDate, staff, ref ErrorMessage))
                {
                    //将商品库存初始化表基本信息加到父窗口中
                    ParentWindow.AddDS(checkWarehouseName);
                    //选择父窗口内刚才新增加的数据
                    ParentWindow.SelectRow(checkWarehouseName);
                    // Answering Yes runs the fill handler exactly as if its button had been
                    // pressed.
                    if (MessageBox.Show(this, "初始化库存商品时，您可以随意设置需要初始化的商品列表。如果您只需要初始化特定的几种商品，您可以逐一输入或选择需要初始化的商品名称，再确定其初始化数量。如果您需要初始化所有商品，系统可以为您在初始化表中自动填充所有商品，以便您逐一初始化。\n\n您需要系统为您自动填充商品名称吗？", "是否需要填充所有商品", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        buttonFillAllMerchandise_Click(sender, e);
                    }

                    // Moves to the operations tab. The radio buttons are enabled here because the
                    // started branch of EnableCount does not touch them.
                    tabControlLeft.SelectedIndex = 1;

                    radioButtonInput.Enabled = true;
                    radioButtonCount.Enabled = true;
                    EnableCount(true, true);
                    textBoxMerchandiseCode1.SelectAll();
                    textBoxMerchandiseCode1.Focus();
                }
                else
                {
                    MessageBox.Show(this, ErrorMessage, "保存商品库存初始化表基本信息失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
            }
            else
            {
                MessageBox.Show(this, ErrorMessage, "保存商品库存初始化表基本信息失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
        }

        /// <summary>
        /// 将所有商品简名置入商品库存初始化表
        /// </summary>
        private void buttonFillAllMerchandise_Click(object sender, EventArgs e)
        {
            
        }

        /// <summary>
        /// Success depends only on the result of FormMain.InitStorageBalance.Add. The row lookup
        /// and detail binding follow it, and an error from the detail refresh only appends to
        /// ErrorMessage.
        /// </summary>
        private bool SaveBaseInfo(string WarehouseName, DateTime InitDate, string Staff, ref string ErrorMessage)
        {
            bool IsSucceed = false;
            if (FormMain.InitStorageBalance.Add(WarehouseName, InitDate, Staff, ref ErrorMessage))
            {
                IsSucceed = true;

                OperatingInitStorageBalanceRow = GetRowNumber(WarehouseName);
                RefreshInitStorageBalanceDetail(ref ErrorMessage);
            }

            return IsSucceed;
        }

        private bool CheckData(ref string ErrorMessage)
        {
            // Gathers every problem into RstError and, when any exist, prefixes them with 请检查以下项目.
            // IsSucceed becomes false either through WarehouseNameDup or through a non-empty
            // RstError.
            bool IsSucceed = true;
            string RstError = "";
        
            string checkWarehouseName = this.comboBoxWarehouse.Text.Trim();
            if (checkWarehouseName == "- 请选择 -" || checkWarehouseName == "- 请输入或选择 -")
            {
                RstError = RstError + "请您选择需要初始化的店铺/仓库。\n";
            }
            else
            {
                // WarehouseNameDup returns true only for a non-empty name that has no header yet
                // and caused no lookup error.
                if (!WarehouseNameDup(checkWarehouseName, ref RstError))
                {
                    IsSucceed = false;
                }
            }

             string checkStaff = this.comboBoxStaff.Text.Trim();
             if (checkStaff == "- 请输入或选择 -" || checkStaff == "- 请选择 -")
             {
                 checkStaff = "";
             }

             // The length check appends its message to RstError, which is tested below, so its
             // bool result is not needed here.
             ClassLibraryCommon.ClassData.CheckStringLength(checkStaff, 20, "经手人", ref RstError);

            if (RstError != "")
            {
                ErrorMessage = "请检查以下项目：\n" + RstError;
                IsSucceed = false;
            }

             return IsSucceed;
        }

        private bool WarehouseNameDup(string WarehouseName, ref string ErrorMessage)
        {
            // True here means the warehouse can be used: the name is non-empty and no header
            // exists. The ErrorMessage == "" test relies on the buffer being empty on entry, which
            // holds in CheckData because this is its first check.
            bool State = false;

            if (WarehouseName != "")
            {
                bool WarehouseNameExisted = FormMain.InitStorageBalance.WarehouseNameExist(WarehouseName, ref ErrorMessage);
                if (ErrorMessage == "")
                {
                    if (WarehouseNameExisted)
                    {
                        ErrorMessage = ErrorMessage + "店铺/仓库 “" + WarehouseName + "” 的初始化信息已经存在，请重新选择一个需要初始化的店铺/仓库。";
                    }
                    else
                    {
                        State = true;
                    }
                }
            }
            else
            {
                ErrorMessage = ErrorMessage + "店铺/仓库不能为空，请选择需要初始化的店铺/仓库。";
            }

            return State;
        }

        /// <summary>
        /// 选择一般模式
        /// <remarks>一般模式中可以根据用户需求仅针对特定几个商品来进行商品库存初始化，还可以修改某个商品的名称和初始化数量</remarks>
        /// </summary>
        private void radioButtonInput_CheckedChanged(object sender, System.EventArgs e)
        {
            SetCheckMode();
        }

        /// <summary>
        /// 选择计数模式
        /// <remarks>计数模式中每数一次数则库存量增加1，且不能修改商品名称</remarks>
        /// </summary>
        private void radioButtonCount_CheckedChanged(object sender, System.EventArgs e)
        {
            SetCheckMode();
        }

        /// <summary>
        /// 获取商品计量单位
        /// </summary>
        private string GetMerchandiseUnit(string MerchandiseName)
        {
            string Unit = "";

            for (int i = 0; i < FormMain.MerchandiseInfo.MerchandiseListDS.Tables[0].Rows.Count; i++)
            {
                string tempName = FormMain.MerchandiseInfo.MerchandiseListDS.Tables[0].Rows[i]["商品名称"].ToString();
                if (MerchandiseName.Trim().ToUpper() == tempName.Trim().ToUpper())
                {
                    Unit = FormMain.MerchandiseInfo.MerchandiseListDS.Tables[0].Rows[i]["计量单位"].ToString();

                    break;
                }
            }

            return Unit;
        }

        private void AddMerchandiseCategory(string CatagoryName, ref ArrayList ChoosedMerchandiseNames, ref ArrayList ChoosedMerchandiseUnits)
        {
            for (int i = 0; i < FormMain.MerchandiseInfo.MerchandiseListDS.Tables[0].Rows.Count; i++)
            {
                string tempCategory = FormMain.MerchandiseInfo.MerchandiseListDS.Tables[0].Rows[i]["商品类别"].ToString();
                if (CatagoryName.Trim().ToUpper() == tempCategory.Trim().ToUpper())
                {
                    string tempName = FormMain.MerchandiseInfo.MerchandiseListDS.Tables[0].Rows[i]["商品名称"].ToString();
                    string tempUnit = FormMain.MerchandiseInfo.MerchandiseListDS.Tables[0].Rows[i]["计量单位"].ToString();
                    ChoosedMerchandiseNames.Add(tempName);
                    ChoosedMerchandiseUnits.Add(tempUnit);
                }
            }
        }

        private void AddAllMerchandise(ref ArrayList ChoosedMerchandiseNames, ref ArrayList ChoosedMerchandiseUnits)
        {
            for (int i = 0; i < FormMain.MerchandiseInfo.MerchandiseListDS.Tables[0].Rows.Count; i++)
            {
                string tempName = FormMain.MerchandiseInfo.MerchandiseListDS.Tables[0].Rows[i]["商品名称"].ToString();
                string tempUnit = FormMain.MerchandiseInfo.MerchandiseListDS.Tables[0].Rows[i]["计量单位"].ToString();
                ChoosedMerchandiseNames.Add(tempName);
                ChoosedMerchandiseUnits.Add(tempUnit);
            }
        }

        /// <summary>
        /// Reloads the detail object for the current record and appends to DSUnAccount a copy of
        /// the first stored row whose 商品名称 matches. Single quotes are doubled for the
        /// DataTable.Select filter, so O'Neil becomes 商品名称='O''Neil'. Nothing is added when no row
        /// matches, and a load failure shows a message.
        /// </summary>
        public void AddDS(string MerchandiseName)
        {
            string ErrorMessage = "";

            string Filter = "商品名称='" + (MerchandiseName == null ? "" : MerchandiseName.Replace("'", "''")) + "'";

            ClassInitStorageBalanceDetail MC = (ClassInitStorageBalanceDetail)FormMain.InitStorageBalance.InitStorageBalanceDetail[OperatingInitStorageBalanceRow];
            if (MC.Load(ref ErrorMessage))
            {
                DataRow[] RowList = MC.InitStorageBalanceDetailListDS.Tables[0].Select(Filter);

                if (RowList.Length > 0)
                {
                    DataRow newRow;
                    newRow = DSUnAccount.Tables[0].NewRow();

                    newRow["用户编号"] = RowList[0]["用户编号"];
                    newRow["商品内码"] = RowList[0]["商品内码"];
                    newRow["仓库"] = RowList[0]["仓库"];
                    newRow["商品名称"] = RowList[0]["商品名称"];
                    newRow["计量单位"] = RowList[0]["计量单位"];
                    newRow["单价"] = RowList[0]["单价"];
                    newRow["数量"] = RowList[0]["数量"];

                    this.DSUnAccount.Tables[0].Rows.Add(newRow);
                }
            }
            else
            {
                MessageBox.Show(this, ErrorMessage, "装载商品库存初始化表详细信息失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// Finds the first DSUnAccount row whose 商品内码 matches (trimmed, case-insensitive) and
        /// overwrites its name, price and amount. Other columns keep their values, and nothing
        /// changes when no row matches.
        /// </summary>
        public void UpdateDS(string merchandiseID, string MerchandiseName, decimal Price, decimal Amount)
        {
            for (int i = 0; i < DSUnAccount.Tables[0].Rows.Count; i++)
            {
                string tempName = DSUnAccount.Tables[0].Rows[i]["商品内码"].ToString();
                if (tempName.Trim().ToUpper() == merchandiseID.Trim().ToUpper())
                {
                    DSUnAccount.Tables[0].Rows[i]["商品名称"] = MerchandiseName;
                    DSUnAccount.Tables[0].Rows[i]["单价"] = Price;
                    DSUnAccount.Tables[0].Rows[i]["数量"] = Amount;

                    break;
                }
            }
        }

        /// <summary>
        /// Moves the current cell to column 0 of the first row whose name matches, which also
        /// scrolls that row into view. Every row must hold a 商品名称 value, because each one is
        /// converted with ToString.
        /// </summary>
        public void SelectRow(string MerchandiseName)
        {
            for (int i = 0; i < dataGridViewList.Rows.Count; i++)
            {
                string tempName = dataGridViewList["商品名称", i].Value.ToString();
                if (MerchandiseName.Trim().ToUpper() == tempName.Trim().ToUpper())
                {
                    dataGridViewList.CurrentCell = dataGridViewList[0, i];
                    break;
                }
            }
        }

        private void FormInputInitStorageBalance_Resize(object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// Keeps the gap recorded in Load fixed. For example, with Distance 62, a tab control that
        /// grows to 600 gives a grid 538 high.
        /// </summary>
        private void tabControl2_Resize(object sender, EventArgs e)
        {
            //目的是使得选项卡中的表格区随着选项卡变化而变化
            dataGridViewList.Height = tabControl2.Height - Distance;
        }

        /// <summary>
        /// 查找到符合条件的商品的简名
        /// </summary>
        private bool Decode(ref TextBox MerchandiseCode)
        {
            // Reloads the merchandise list, then resolves the box text (a name or a code) through
            // MerchandiseListDecode. On a match it sets operatingMerchandiseID,
            // CurrentMerchandiseUnit and the state 有效, and rewrites the box with the display name.
            // On no match it clears the ID and sets the state 无效; when the list fails to load, the
            // state is left as it was.
            bool IsSucceed = false;
            string ErrorMessage = "";

            if (FormMain.MerchandiseInfo.MerchandiseListLoad("是", ref ErrorMessage))
            {
                DataRow RowList = FormMain.MerchandiseInfo.MerchandiseListDS.Tables[0].NewRow();

                RowList = FormMain.MerchandiseInfo.MerchandiseListDecode(MerchandiseCode.Text.Trim());
                if (RowList != null)
                {
                    operatingMerchandiseID = RowList["商品内码"].ToString();
                    // Rewriting the text fires TextChanged, which sets the state to 尚未检查. The
                    // state must therefore be set to 有效 after this line, or the decode would be
                    // forgotten at once.
                    MerchandiseCode.Text = FormMain.MerchandiseInfo.GetMerchandiseShowName(operatingMerchandiseID);
                    CurrentMerchandiseUnit = RowList["计量单位"].ToString();
                    merchandiseNameState = "有效";
                    IsSucceed = true;
                }
                else
                {
                    MessageBox.Show(this, "无此商品，请核对后重新输入。", "商品简称或编码无效", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    operatingMerchandiseID = "";
                    merchandiseNameState = "无效";
                }
            }
            else
            {
                ErrorMessage = ErrorMessage + "错误代码：0603261120。装载商品基本信息列表失败。\n";
                MessageBox.Show(this, ErrorMessage, "装载商品基本信息列表失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }

            return IsSucceed;
        }

        /// <summary>
        /// Reads the price and amount of the first grid row whose name matches. With no match, the
        /// caller's starting values (0 in PressEnter1) stay. The cells must hold text that
        /// decimal.Parse accepts in the current culture.
        /// </summary>
        private void GetDetailInList(string MerchandiseName, ref decimal Price, ref decimal Amount)
        {
            for (int i = 0; i < dataGridViewList.RowCount; i++)
            {
                string tempName = dataGridViewList["商品名称", i].Value.ToString();
                if (MerchandiseName.Trim().ToUpper() == tempName.Trim().ToUpper())
                {
                    Amount = decimal.Parse(dataGridViewList["数量", i].Value.ToString());
                    Price = decimal.Parse(dataGridViewList["单价", i].Value.ToString());

                    break;
                }
            }
        }

        /// <summary>
        /// Same path as pressing Enter in the normal-mode code box.
        /// </summary>
        private void buttonInputAmount_Click(object sender, EventArgs e)
        {
            PressEnter1();
        }

        private void buttonInputAmountInList_Click(object sender, EventArgs e)
        {
            // CurrentCellAddress.Y is -1 when there is no current cell, so an empty grid does
            // nothing. Otherwise focus moves to the 单价 cell of the current row for in-place
            // editing.
            int CurRow = dataGridViewList.CurrentCellAddress.Y;
            if (CurRow >= 0)
            {
                dataGridViewList.CurrentCell = dataGridViewList["单价", CurRow];
                dataGridViewList.Focus();
            }
        }

        private void dataGridViewList_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // Pairs with CellBeginEdit, whose snapshot is compared with the committed cells. The
            // ID comes from the bound DataRowView rather than a visible column, and the name is
            // recomputed from that ID.
            operatingMerchandiseID = ((DataRowView)dataGridViewList.Rows[e.RowIndex].DataBoundItem)["商品内码"] as string;
            string merchandiseName = FormMain.MerchandiseInfo.GetMerchandiseShowName(operatingMerchandiseID);
            string merchandiseUnit = dataGridViewList["计量单位", e.RowIndex].Value as string;
            
            decimal newPrice = decimal.Parse(dataGridViewList["单价", e.RowIndex].Value.ToString());
            decimal newAmount = decimal.Parse(dataGridViewList["数量", e.RowIndex].Value.ToString());

            // When the recomputed name equals the snapshot name, the store is written only if
            // price or amount changed. For example, price 5→5 with amount 3→4 updates, while 5→5
            // with 3→3 does nothing. When the names differ, the row is written regardless.
            if (merchandiseName == CurrentRowMerchandiseName)
            {
                if (newPrice != CurrentRowPrice || newAmount != CurrentRowAmount)
                {
                    AllDataSaved = false;
                    string ErrorMessage = "";
                    if (UpdateDetail(operatingMerchandiseID, merchandiseName, merchandiseUnit, newPrice, newAmount, ref ErrorMessage))
                    {
                        // Columns 2 and 3 are 单价 and 数量. UpdateDetail's SelectRow has just moved
                        // the current cell to column 0, so this puts it back on 单价 of the current
                        // row.
                        if (e.ColumnIndex == 3 || e.ColumnIndex == 2)
                        {
                            dataGridViewList.CurrentCell = dataGridViewList["单价", dataGridViewList.CurrentCellAddress.Y];
                        }
                    }
                    else
                    {
                        MessageBox.Show(this, ErrorMessage, "更新初始化信息失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                }
            }
            else
            {
                string ErrorMessage = "";
                if (!UpdateDetail(operatingMerchandiseID, merchandiseName, merchandiseUnit, newPrice, newAmount, ref ErrorMessage))
                {
                    MessageBox.Show(this, ErrorMessage, "更新初始化信息失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
        }

        /// <summary>
        /// Writes to the detail object first and changes DSUnAccount and the selection only on
        /// success, so the grid never shows a change the store rejected. On failure, a fixed
        /// message is appended to ErrorMessage.
        /// </summary>
        private bool UpdateDetail(string merchandiseID, string MerchandiseName, string MerchandiseUnit, decimal Price, decimal Amount, ref string ErrorMessage)
        {
            bool IsSucceed = false;

            ClassInitStorageBalanceDetail MC = (ClassInitStorageBalanceDetail)(FormMain.InitStorageBalance.InitStorageBalanceDetail[OperatingInitStorageBalanceRow]);
            if (MC.Update(merchandiseID, MerchandiseName, MerchandiseUnit, Price, Amount, ref ErrorMessage))
            {
                UpdateDS(merchandiseID, MerchandiseName, Price, Amount);
                SelectRow(MerchandiseName);

                IsSucceed = true;
            }
            else
            {
                ErrorMessage = ErrorMessage + "错误代码：0604131126。新增商品库存初始化表详细信息失败。\n";
            }

            return IsSucceed;
        }

        /// <summary>
        /// 取得要保存的数据
        /// </summary>
        private void dataGridViewList_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            // Records the row before editing for CellEndEdit. The price and amount cells must hold
            // text that decimal.Parse accepts.
            this.operatingMerchandiseID = ((DataRowView)dataGridViewList.Rows[e.RowIndex].DataBoundItem)["商品内码"] as string;
            this.CurrentRowMerchandiseName = dataGridViewList["商品名称", e.RowIndex].Value as string;
            this.CurrentRowMerchandiseUnit = dataGridViewList["计量单位", e.RowIndex].Value as string;
            this.CurrentRowPrice = decimal.Parse(dataGridViewList["单价", e.RowIndex].Value.ToString());
            this.CurrentRowAmount = decimal.Parse(dataGridViewList["数量", e.RowIndex].Value.ToString());
        }

        private void buttonDeleteDetail_Click(object sender, EventArgs e)
        {
            // When there is a current cell, asks for confirmation and then deletes every selected
            // row, with one store call per row in grid order.
            if (dataGridViewList.CurrentCell != null)
            {
                int OperatingRow = dataGridViewList.CurrentCellAddress.Y;

                operatingMerchandiseID = ((DataRowView)dataGridViewList.Rows[OperatingRow].DataBoundItem)["商品内码"] as string;

                string MerchandiseName = dataGridViewList["商品名称", OperatingRow].Value as string;

                DialogResult Result;
                // The prompt names the current row when exactly one row is selected; otherwise it
                // gives the number of selected rows.
                if (dataGridViewList.SelectedRows.Count == 1)
                {
                    Result = MessageBox.Show(this, "您是否想要删除“" + MerchandiseName + "”的初始化信息？", "请确认", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                }
                else
                {
                    Result = MessageBox.Show(this, "您是否想要删除选中的 " + dataGridViewList.SelectedRows.Count.ToString() + " 条初始化信息？", "请确认", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                }

                if (Result == DialogResult.Yes)
                {
                    string tempMerchandiseID = "";
                    System.Collections.ArrayList MerchandiseIDList = new System.Collections.ArrayList();
                    System.Collections.ArrayList MerchandiseNameList = new System.Collections.ArrayList();
                    // IDs and names are collected before any deletion, because each DeleteDS
                    // removes a row from the bound table and would shift grid indexes partway
                    // through a loop.
                    for (int i = 0; i < dataGridViewList.RowCount; i++)
                    {
                        if (dataGridViewList.Rows[i].Selected)
                        {
                            tempMerchandiseID = ((DataRowView)dataGridViewList.Rows[i].DataBoundItem)["商品内码"].ToString();
                            MerchandiseIDList.Add(tempMerchandiseID);

                            MerchandiseName = dataGridViewList["商品名称", i].Value.ToString();
                            MerchandiseNameList.Add(MerchandiseName);
                        }
                    }

                    for (int i = 0; i < MerchandiseIDList.Count; i++)
                    {
                        tempMerchandiseID = MerchandiseIDList[i].ToString();
                        MerchandiseName = MerchandiseNameList[i].ToString();

                        string ErrorMessage1 = "";
                        // The first failure shows its message and stops the loop; rows already
                        // deleted stay deleted, and the remaining rows are kept.
                        if (DeleteDetail(this.WarehouseName, tempMerchandiseID, MerchandiseName, ref ErrorMessage1))
                        {
                            DeleteDS(tempMerchandiseID);
                        }
                        else
                        {
                            MessageBox.Show(this, ErrorMessage1, "删除商品初始化信息失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            break;
                        }
                    }

                    //当删除最后一行时，需要调整否则会使光标消失
                    if (OperatingRow >= dataGridViewList.Rows.Count)
                    {
                        // Example: with 5 rows and row 4 deleted, 4 >= 4, so the current cell
                        // moves to row 3. Deleting row 1 instead keeps index 1, which now holds
                        // the former row 2.
                        if (dataGridViewList.Rows.Count > 0)
                        {
                            dataGridViewList.CurrentCell = dataGridViewList[dataGridViewList.CurrentCellAddress.X, dataGridViewList.Rows.Count - 1];
                        }
                    }
                    else
                    {
                        dataGridViewList.CurrentCell = dataGridViewList[dataGridViewList.CurrentCellAddress.X, OperatingRow];
                    }

                    // Focus returns to whichever code box the current mode shows.
                    if (radioButtonInput.Checked)
                    {
                        this.textBoxMerchandiseCode1.SelectAll();
                        this.textBoxMerchandiseCode1.Focus();
                    }
                    else
                    {
                        this.textBoxMerchandiseCode2.SelectAll();
                        this.textBoxMerchandiseCode2.Focus();
                    }
                }
            }
            else
            {
                MessageBox.Show(this, "请先选择需要删除的商品。", "选择商品无效", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// The target record is fixed by OperatingInitStorageBalanceRow. The store is asked to
        /// delete by merchandise ID and name, and its error text comes back through ErrorMessage.
        /// </summary>
        private bool DeleteDetail(string WarehouseName, string merchandiseID, string merchandiseName, ref string ErrorMessage)
        {
            bool IsSucceed = false;

            ClassInitStorageBalanceDetail MC = (ClassInitStorageBalanceDetail)(FormMain.InitStorageBalance.InitStorageBalanceDetail[OperatingInitStorageBalanceRow]);
            if (MC.Delete(merchandiseID, merchandiseName, ref ErrorMessage))
            {
                IsSucceed = true;
            }

            return IsSucceed;
        }

        /// <summary>
        /// Removes the first DSUnAccount row whose 商品内码 matches (trimmed, case-insensitive); the
        /// grid drops that row through its binding.
        /// </summary>
        private void DeleteDS(string merchandiseID)
        {
            for (int i = 0; i < DSUnAccount.Tables[0].Rows.Count; i++)
            {
                string tempMerchandiseID = DSUnAccount.Tables[0].Rows[i]["商品内码"].ToString();
                if (merchandiseID.Trim().ToUpper() == tempMerchandiseID.Trim().ToUpper())
                {
                    DSUnAccount.Tables[0].Rows.RemoveAt(i);
                    break;
                }
            }
        }

        private void dataGridViewList_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
        }

        /// <summary>
        /// 保存店铺/仓库初始化表基本信息，并关闭窗口返回上一级窗口
        /// </summary>
        private void buttonClose_Click(object sender, System.EventArgs e)
        {
            // On success, AllDataSaved is set before Close, so FormClosing lets the form close
            // without asking. On failure the form stays open and shows the error with a fixed code
            // appended.
            string ErrorMessage = "";
            ClassLibraryCommon.ClassWaitMessage FormWaitMessage = new ClassLibraryCommon.ClassWaitMessage("正在保存数据，请稍候......");
            FormWaitMessage.Show();

            if (SaveInitStorageBalanceBaseInfo(ref ErrorMessage))
            {
                FormWaitMessage.Hide();
                AllDataSaved = true;
                this.Close();
            }
            else
            {
                FormWaitMessage.Hide();
                MessageBox.Show(this, ErrorMessage + "错误代码：0508200305。保存商品库存初始化表信息失败。\n", "保存商品库存初始化表信息失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
        }

        /// <summary>
        /// 保存店铺/仓库商品库存初始化表基本信息
        /// <returns>返回数据操作是否成功的标志</returns>
        /// </summary>
        private bool SaveInitStorageBalanceBaseInfo(ref string ErrorMessage)
        {
            // Chooses insert or update by whether a header already exists for WarehouseName. After
            // buttonStartCheck or in edit mode one does exist, so the update branch runs. A
            // non-empty ErrorMessage after the existence check skips both branches and returns
            // false.
            bool IsSucceed = false;

            bool IsExist = FormMain.InitStorageBalance.WarehouseNameExist(WarehouseName, ref ErrorMessage);
            if (ErrorMessage == "")
            {
                if (!IsExist)
                {
                    if (InsertInitStorageBalanceBaseInfo(ref ErrorMessage))
                    {
                        IsSucceed = true;
                    }
                }
                else
                {
                    if (UpdateInitStorageBalanceBaseInfo(ref ErrorMessage))
                    {
                        IsSucceed = true;
                    }
                }
            }

            if (IsSucceed)
            {
                AllDataSaved = true;
            }

            return IsSucceed;
        }

        private bool InsertInitStorageBalanceBaseInfo(ref string ErrorMessage)
        {
            // Placeholder staff texts are stored as empty; any other text is trimmed. After Add,
            // the new record's index is taken as RowCount - 1 and becomes the operating row.
            bool IsSucceed = false;

            System.DateTime InitDate = this.dateTimePickerCheckDate.Value;
            string Staff = "";
            if (comboBoxStaff.Text.Trim() != "- 请选择 -" && comboBoxStaff.Text.Trim() != "- 请输入或选择 -")
            {
                Staff = comboBoxStaff.Text.Trim();
            }

            if (FormMain.InitStorageBalance.Add(WarehouseName, InitDate, Staff, ref ErrorMessage))
            {
                ParentWindow.AddDS(WarehouseName);
                ParentWindow.SelectRow(WarehouseName);
                OperatingInitStorageBalanceRow = FormMain.InitStorageBalance.RowCount - 1;

                IsSucceed = true;
            }

            return IsSucceed;
        }

        private bool UpdateInitStorageBalanceBaseInfo(ref string ErrorMessage)
        {
            // Placeholder staff texts become empty here too. The parent's UpdateDS receives
            // WarehouseName as both the old and new name, so only the date and staff change there.
            bool IsSucceed = false;

            System.DateTime InitDate = dateTimePickerCheckDate.Value;
            string Staff = "";
            if (comboBoxStaff.Text.Trim() != "- 请选择 -" && comboBoxStaff.Text.Trim() != "- 请输入或选择 -")
            {
                Staff = comboBoxStaff.Text.Trim();
            }
            if (FormMain.InitStorageBalance.Update(WarehouseName, InitDate, Staff, ref ErrorMessage))
            {
                ParentWindow.UpdateDS(WarehouseName, WarehouseName, InitDate, Staff);
                ParentWindow.SelectRow(WarehouseName);
                IsSucceed = true;
            }

            return IsSucceed;
        }

        /// <summary>
        /// 备份帐单信息，以便当前操作被取消时恢复到取消操作前的状态
        /// </summary>
        private void BackupInitStorageBalance()
        {
            //备份当前商品库存初始化表基本信息
            BackupWarehouseName = WarehouseName;
            // Header values are read from the list row, and the detail DataSet is copied, so later
            // edits do not reach the backup. A valid OperatingInitStorageBalanceRow is required;
            // it is called after both loads have succeeded.
            BackupInitStorageBalanceDate = DateTime.Parse(FormMain.InitStorageBalance.InitStorageBalanceListDS.Tables[0].Rows[OperatingInitStorageBalanceRow]["初始化日期"].ToString());
            BackupStaff = FormMain.InitStorageBalance.InitStorageBalanceListDS.Tables[0].Rows[OperatingInitStorageBalanceRow]["经手人"].ToString();

            //备份当前商品库存初始化表详细
            ClassInitStorageBalanceDetail MC = (ClassInitStorageBalanceDetail)FormMain.InitStorageBalance.InitStorageBalanceDetail[OperatingInitStorageBalanceRow];
            BackupInitStorageBalanceDetailItem.RowCount = MC.RowCount;
            BackupInitStorageBalanceDetailItem.InitStorageBalanceDetailListDS = MC.InitStorageBalanceDetailListDS.Copy();
        }

        /// <summary>
        /// 关闭窗口时询问用户是否真的取消操作
        /// </summary>
        private void FormInputInitStorageBalance_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Acts only when something is unsaved. In add mode, Yes deletes through the parent the
            // header that buttonStartCheck created, if it exists, and No cancels the close. In
            // edit mode, Yes restores and reselects the parent row, while No or a failed restore
            // cancels the close.
            if (!AllDataSaved)
            {
                string ErrorMessage = "";

                if (RunningMode == "新增")
                {
                    if (MessageBox.Show(this, "是否真的放弃您刚才录入的所有数据？", "确认", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        //删除店铺/仓库商品库存初始化信息中的无效对应关系
                        bool WarehouseNameExisted = FormMain.InitStorageBalance.WarehouseNameExist(WarehouseName, ref ErrorMessage);
                        // An error from the existence lookup is handled the same way as a failed
                        // delete.
                        if (ErrorMessage == "")
                        {
                            if (WarehouseNameExisted)
                            {
                                if (!ParentWindow.DeleteInitStorageBalance(WarehouseName, ref ErrorMessage))
                                {
                                    ErrorMessage = ErrorMessage + "\n\n自动清除作废商品库存初始化表失败，建议您使用删除商品库存初始化表功能将该作废商品库存初始化表手动删除。";
                                    MessageBox.Show(this, ErrorMessage, "自动清理作废商品库存初始化表失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                    // When automatic clean-up fails, the message is shown and the
                                    // handler returns without setting Cancel, so the form still
                                    // closes.
                                    return;
                                }
                            }
                        }
                        else
                        {
                            ErrorMessage = ErrorMessage + "\n\n自动清除作废商品库存初始化表失败，建议您使用删除商品库存初始化表功能将该作废商品库存初始化表手动删除。";
                            MessageBox.Show(this, ErrorMessage, "自动清理作废商品库存初始化表失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            return;
                        }
                    }
                    else
                    {
                        e.Cancel = true;
                        return;
                    }
                }
                else
                {
                    if (MessageBox.Show(this, "是否真的放弃您刚才修改的所有数据？", "确认", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        //恢复帐单头部信息
                        if (RestoreInitStorageBalance(WarehouseName, ref ErrorMessage))
                        {
                            ParentWindow.SelectRow(WarehouseName);
                        }
                        else
                        {
                            MessageBox.Show(this, ErrorMessage, "恢复数据失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            e.Cancel = true;
                            return;
                        }
                    }
                    else
                    {
                        e.Cancel = true;
                    }
                }
            }
        }

        /// <summary>
        /// 从备份中恢复帐单信息
        /// </summary>
        private bool RestoreInitStorageBalance(string WarehouseName, ref string ErrorMessage)
        {
            bool IsReset = true;

            return IsReset;
        }

        private void comboBoxStaff_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Any staff selection marks the form unsaved; Activated resets the flag after its own
            // initial selections.
            AllDataSaved = false;
        }

        private void textBoxMerchandiseCode1_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter runs PressEnter1. Handled stops the text box from processing the Enter itself,
            // but the form's KeyPreview handler has already seen the key.
            if (e.KeyCode == Keys.Enter)
            {
                e.Handled = true;
                PressEnter1();
            }
        }

        private void PressEnter1()
        {
            //检查简名的有效性
            string ErrorMessage = "";

            //检查数据的有效性
            string ShortName = textBoxMerchandiseCode1.Text.Trim();

            // Rejects text over 200 characters, then empty text. Otherwise it decodes unless the
            // state is already 有效, which holds only when Decode succeeded and the text has not
            // changed since, because every TextChanged resets it.
            ClassLibraryCommon.ClassData.CheckStringLength(ShortName, 200, "商品名称或编码", ref ErrorMessage);

            if (ErrorMessage == "")
            {
                if (ShortName != "")
                {
                    if (merchandiseNameState != "有效")
                    {
                        Decode(ref textBoxMerchandiseCode1);
                    }

                    if (merchandiseNameState == "有效")
                    {
                        string merchandiseName = textBoxMerchandiseCode1.Text.Trim();

                        decimal oldPrice = 0;
                        decimal oldAmount = 0;

                        // Existing price and amount from the grid (0 when the item is absent) seed
                        // the amount dialog, which also receives this form and the record row. The
                        // item's row is selected when the dialog closes.
                        GetDetailInList(merchandiseName, ref oldPrice, ref oldAmount);

                        FormInputInitStorageBalanceAmount FormInputInitStorageBalanceAmount = new FormInputInitStorageBalanceAmount(this, OperatingInitStorageBalanceRow, WarehouseName, operatingMerchandiseID, merchandiseName, CurrentMerchandiseUnit, oldPrice, oldAmount);
                        FormInputInitStorageBalanceAmount.ShowDialog(this);

                        this.SelectRow(merchandiseName);
                    }

                    textBoxMerchandiseCode1.SelectAll();
                    textBoxMerchandiseCode1.Focus();
                }
                else
                {
                    MessageBox.Show(this, "“商品简称”不能为空，请输入商品简称或编码。", "商品简称无效", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    textBoxMerchandiseCode1.SelectAll();
                    textBoxMerchandiseCode1.Focus();
                }
            }
            else
            {
                MessageBox.Show(this, ErrorMessage, "商品简称或编码无效", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                textBoxMerchandiseCode1.SelectAll();
                textBoxMerchandiseCode1.Focus();
            }
        }

        private void textBoxMerchandiseCode_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                e.Handled = true;
                PressEnter2();
            }
        }

        private void PressEnter2()
        {
            //检查商品名或编码的有效性
            string ErrorMessage = "";

            //检查数据的有效性
            string ShortName = textBoxMerchandiseCode2.Text.Trim();

            // Applies the same checks as PressEnter1, then attempts Count, either after a fresh
            // successful Decode or directly when the name is already 有效. A failed Decode skips
            // Count because Decode has already shown its message.
            ClassLibraryCommon.ClassData.CheckStringLength(ShortName, 200, "商品名称或编码", ref ErrorMessage);

            if (ErrorMessage == "")
            {
                if (ShortName != "")
                {
                    if (merchandiseNameState != "有效")
                    {
                        if (Decode(ref textBoxMerchandiseCode2))
                        {
                            if (!Count(ref ErrorMessage))
                            {
                                MessageBox.Show(this, ErrorMessage, "商品计数失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            }
                        }
                    }
                    else
                    {
                        if (!Count(ref ErrorMessage))
                        {
                            MessageBox.Show(this, ErrorMessage, "商品计数失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }
                    }

                    textBoxMerchandiseCode2.SelectAll();
                    textBoxMerchandiseCode2.Focus();
                }
                else
                {
                    MessageBox.Show(this, "“商品”不能为空，请输入商品名称或编码。", "商品名称或编码无效", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    textBoxMerchandiseCode2.SelectAll();
                    textBoxMerchandiseCode2.Focus();
                }
            }
            else
            {
                MessageBox.Show(this, ErrorMessage, "商品名称或编码无效", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                textBoxMerchandiseCode2.SelectAll();
                textBoxMerchandiseCode2.Focus();
            }
        }

        private bool Count(ref string ErrorMessage)
        {
            bool IsSucceed = false;

            return IsSucceed;
        }

        private void GetAmountInDetail(string MerchandiseName, ref decimal Price, ref decimal Amount)
        {
            for (int i = 0; i < dataGridViewList.RowCount; i++)
            {
                string tempName = dataGridViewList["商品名称", i].Value.ToString();
                if (MerchandiseName.Trim().ToUpper() == tempName.Trim().ToUpper())
                {
                    Price = decimal.Parse(dataGridViewList["单价", i].Value.ToString());
                    Amount = decimal.Parse(dataGridViewList["数量", i].Value.ToString());

                    break;
                }
            }
        }

        private bool SaveDetail(string merchandiseID, string merchandiseName, string CurrentMerchandiseUnit, decimal Price, decimal CurrentAmount, ref string ErrorMessage)
        {
            bool IsSucceed = false;

            return IsSucceed;
        }

        private void buttonCount_Click(object sender, EventArgs e)
        {
            // Button path into the same count-mode handling as pressing Enter.
            PressEnter2();
        }

        /// <summary>
        /// Wired in the designer for the count-mode box; Enter runs PressEnter2.
        /// </summary>
        private void textBoxMerchandiseCode2_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                e.Handled = true;
                PressEnter2();
            }
        }

        private void dataGridViewList_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            // Layoutting prevents re-entry: ResizeDataGridView changes column widths, which raises
            // this event again, and the flag makes those nested calls return at once.
            if (!Layoutting)
            {
                //让布局调整正在进行标志为真
                Layoutting = true;

                //目的：在用户改变列的宽度、拉动表格控件边框后，考虑自动排列列并显示合适每列列宽
                ClassLibraryCommon.ClassInterface.ResizeDataGridView(ref dataGridViewList);

                //让布局调整正在进行标志为假
                Layoutting = false;
            }
        }

        private void dataGridViewList_Resize(object sender, EventArgs e)
        {
            // Shares the Layoutting flag with ColumnWidthChanged, so width changes made during a
            // resize-triggered layout do not start another one.
            if (!Layoutting)
            {
                //让布局调整正在进行标志为真
                Layoutting = true;

                //目的：在用户改变列的宽度、拉动表格控件边框后，考虑自动排列列并显示合适每列列宽
                ClassLibraryCommon.ClassInterface.ResizeDataGridView(ref dataGridViewList);

                //让布局调整正在进行标志为假
                Layoutting = false;
            }
        }

        /// <summary>
        /// 排序后将光标置于原有行内
        /// </summary>
        private void dataGridViewList_Sorted(object sender, EventArgs e)
        {
            // Sorting moves rows, so the row that was current before the header click is found
            // again and reselected.
            SetListFoucs();
        }

        private void SetListFoucs()
        {
            // Reselects the first row whose column-0 value (商品名称) equals CurrentKeyValue, which
            // MouseDown saved on a header click. With duplicate names, the first one wins.
            for (int i = 0; i < dataGridViewList.RowCount; i++)
            {
                if (dataGridViewList[0, i].Value.ToString() == CurrentKeyValue)
                {
                    dataGridViewList.CurrentCell = dataGridViewList[0, i];
                    break;
                }
            }
        }

        private void dataGridViewList_MouseDown(object sender, MouseEventArgs e)
        {
            // A left click on a column header starts a sort, so the current row's column-0 value
            // is saved first for Sorted to find again.
            if (e.Button == System.Windows.Forms.MouseButtons.Left)
            {
                DataGridView.HitTestInfo hit = dataGridViewList.HitTest(e.X, e.Y);
                if (hit.Type == DataGridViewHitTestType.ColumnHeader && dataGridViewList.CurrentRow != null)
                {
                    CurrentKeyValue = dataGridViewList[0, dataGridViewList.CurrentCellAddress.Y].Value as string;
                }
            }
        }

        private void dataGridViewList_KeyDown(object sender, KeyEventArgs e)
        {
            // The grid's own row deletion is turned off in the designer. The Delete key goes
            // through the same confirm-and-delete path as the button.
            if (e.KeyCode == Keys.Delete)
            {
                buttonDeleteDetail_Click(sender, e);
            }
        }

        private void buttonCancel2_Click(object sender, System.EventArgs e)
        {
            // Closes through FormClosing, like buttonCancel.
            this.Close();
        }

        private void dataGridViewList_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Copies the current row's name into the normal-mode code box and runs amount entry.
            // Setting the text resets the state, so PressEnter1 decodes the name again.
            int CurRow = dataGridViewList.CurrentCellAddress.Y;
            if (CurRow >= 0)
            {
                string MerchandiseName = dataGridViewList["商品名称", CurRow].Value.ToString();

                textBoxMerchandiseCode1.Text = MerchandiseName;

                buttonInputAmount_Click(sender, e);
            }
        }

        private void comboBoxStaff_Leave(object sender, EventArgs e)
        {
            // Replaces empty or placeholder staff text with " 未知经手人" on leaving. The list check is
            // skipped when focus moves to buttonCancel, so a validation prompt cannot block
            // cancelling.
            string checkStaff = comboBoxStaff.Text.Trim();
            if (checkStaff == "" || checkStaff == "- 请选择 -" || checkStaff == "- 请输入或选择 -")
            {
                comboBoxStaff.Text = " 未知经手人";
            }

            if (this.ActiveControl != buttonCancel)
            {
                CheckStaff();
            }
        }

        private void CheckStaff()
        {
            // Checks the 20-character limit, then calls FormMain.Staff.UpdateList with the combo.
            // On failure it shows one of two messages, depending on whether the error text
            // contains 用户取消恢复操作, and returns focus to the combo.
            string ErrorMessage = "";

            string tempStaff = comboBoxStaff.Text.Trim();

            if (ClassLibraryCommon.ClassData.CheckStringLength(tempStaff, 20, "经手人", ref ErrorMessage))
            {
                if (!FormMain.Staff.UpdateList(ref comboBoxStaff, ref ErrorMessage))
                {
                    if (ErrorMessage.IndexOf("用户取消恢复操作") > -1)
                    {
                        MessageBox.Show("请您给这个经手人重新起名，以避免与以前的那个经手人重名。", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                    else
                    {
                        MessageBox.Show(ErrorMessage, "自动维护经手人列表失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }

                    comboBoxStaff.SelectAll();
                    comboBoxStaff.Focus();
                    return;
                }
            }
            else
            {
                MessageBox.Show(this, ErrorMessage, "经手人无效", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                comboBoxStaff.SelectAll();
                comboBoxStaff.Focus();
            }
        }

        private void FormInputInitStorageBalance_KeyDown(object sender, KeyEventArgs e)
        {
            // With KeyPreview on, Enter anywhere queues a Tab so focus moves to the next control;
            // Handled is not set here.
            if (e.KeyCode == Keys.Enter)
            {
                System.Windows.Forms.SendKeys.Send("{TAB}");
            }
        }

        private void radioButtonInput_MouseHover(object sender, EventArgs e)
        {
            // MouseHover carries no coordinates, so the tip is placed 20 pixels right of and below
            // the position MouseMove last recorded.
            labelKeyTip.Left = MouseX + 20;
            labelKeyTip.Top = MouseY + 20;
            this.labelKeyTip.Text = "    先指定（选择或输入）一个\n商品，然后输入此商品在当前店\n铺/仓库里的总数量。";
            this.labelKeyTip.Show();
        }

        private void radioButtonInput_MouseLeave(object sender, EventArgs e)
        {
            // Leaving any of these controls hides the single shared tip label.
            this.labelKeyTip.Hide();
        }

        private void radioButtonInput_MouseMove(object sender, MouseEventArgs e)
        {
            // Adds the radio button's Left and Top, plus a fixed 54 vertically, to the mouse
            // position. Example: e.X 10, e.Y 5 on radioButtonInput at (39, 79) gives MouseX 49 and
            // MouseY 138, and the tip then appears at (69, 158).
            MouseX = e.X + radioButtonInput.Left;
            MouseY = e.Y + radioButtonInput.Top + 54;
        }

        private void radioButtonCount_MouseHover(object sender, EventArgs e)
        {
            labelKeyTip.Left = MouseX + 20;
            labelKeyTip.Top = MouseY + 20;
            this.labelKeyTip.Text = "    每看到某个商品一次便计一\n次数，当店铺/仓库里的所有商\n品全部遍历一次后便得到了每个\n商品的总数。若使用条码枪会更\n方便。";
            this.labelKeyTip.Show();
        }

        private void radioButtonCount_MouseLeave(object sender, EventArgs e)
        {
            this.labelKeyTip.Hide();
        }

        private void radioButtonCount_MouseMove(object sender, MouseEventArgs e)
        {
            // Same offsets as for radioButtonInput, using radioButtonCount's position (39, 103).
            MouseX = e.X + radioButtonCount.Left;
            MouseY = e.Y + radioButtonCount.Top + 54;
        }

        private void buttonFillAllMerchandise_MouseHover(object sender, EventArgs e)
        {
            labelKeyTip.Left = MouseX + 20;
            labelKeyTip.Top = MouseY + 20;
            this.labelKeyTip.Text = "    若已有部分或全部商品基本\n信息，可在此导入。";
            this.labelKeyTip.Show();
        }

        private void buttonFillAllMerchandise_MouseLeave(object sender, EventArgs e)
        {
            this.labelKeyTip.Hide();
        }

        private void buttonFillAllMerchandise_MouseMove(object sender, MouseEventArgs e)
        {
            // Same offsets, using buttonFillAllMerchandise's position on the operations page.
            MouseX = e.X + buttonFillAllMerchandise.Left;
            MouseY = e.Y + buttonFillAllMerchandise.Top + 54;
        }

        private void buttonCount_MouseHover(object sender, EventArgs e)
        {
            labelKeyTip.Left = MouseX + 20;
            labelKeyTip.Top = MouseY + 20;
            this.labelKeyTip.Text = "    本处值为1时每计一次数则\n数量增加1个；本处值为2时每计\n一次数则数量增加2个；以此类\n推…… ";
            this.labelKeyTip.Show();
        }

        private void buttonCount_MouseLeave(object sender, EventArgs e)
        {
            this.labelKeyTip.Hide();
        }

        private void buttonCount_MouseMove(object sender, MouseEventArgs e)
        {
            // Same offsets, using buttonCount's position in the entry strip.
            MouseX = e.X + buttonCount.Left;
            MouseY = e.Y + buttonCount.Top + 54;
        }

        private void textBoxMerchandiseCode1_TextChanged(object sender, EventArgs e)
        {
            // Any edit, including programmatic ones, undoes an earlier decode, so the next Enter
            // decodes again.
            merchandiseNameState = "尚未检查";
        }

        private void textBoxMerchandiseCode2_TextChanged(object sender, EventArgs e)
        {
            // Both code boxes share merchandiseNameState, so typing in either one undoes a decode
            // made through the other.
            merchandiseNameState = "尚未检查";
        }
    }
}
