namespace WindowsApplicationMain.PAL
{
    partial class FormInputPAL
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormInputPAL));
            this.buttonDeleteDetail = new System.Windows.Forms.Button();
            this.buttonModifyDetail = new System.Windows.Forms.Button();
            this.删除盈亏商品ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.buttonNewDetail = new System.Windows.Forms.Button();
            this.contextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.新增盈亏商品ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.修改盈亏商品ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.buttonSaveNew = new System.Windows.Forms.Button();
            this.buttonManagementStaff = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.groupBoxBaseInfo = new System.Windows.Forms.GroupBox();
            this.textBoxMemo = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.buttonManagementWarehouse = new System.Windows.Forms.Button();
            this.comboBoxWarehouse = new System.Windows.Forms.ComboBox();
            this.labelWarehouse = new System.Windows.Forms.Label();
            this.buttonCheckPALIDDup = new System.Windows.Forms.Button();
            this.dateTimePickerPALDate = new System.Windows.Forms.DateTimePicker();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.comboBoxStaff = new System.Windows.Forms.ComboBox();
            this.textBoxPALID = new System.Windows.Forms.TextBox();
            this.buttonNewPALID = new System.Windows.Forms.Button();
            this.buttonSaveClose = new System.Windows.Forms.Button();
            this.label5 = new System.Windows.Forms.Label();
            this.dataGridView = new System.Windows.Forms.DataGridView();
            this.groupBoxDetailInfo = new System.Windows.Forms.GroupBox();
            this.buttonPrintPreview = new System.Windows.Forms.Button();
            this.buttonPrint = new System.Windows.Forms.Button();
            this.labelKeyTip = new System.Windows.Forms.Label();
            this.单内序号 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.盈亏种类 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.商品名称 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.计量单位 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.报盈数量 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.报亏数量 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.盈亏原因 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.contextMenuStrip.SuspendLayout();
            this.groupBoxBaseInfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).BeginInit();
            this.groupBoxDetailInfo.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonDeleteDetail
            // 
            this.buttonDeleteDetail.Location = new System.Drawing.Point(459, 239);
            this.buttonDeleteDetail.Name = "buttonDeleteDetail";
            this.buttonDeleteDetail.Size = new System.Drawing.Size(112, 23);
            this.buttonDeleteDetail.TabIndex = 150;
            this.buttonDeleteDetail.Text = "删除盈亏商品&D";
            this.buttonDeleteDetail.MouseLeave += new System.EventHandler(this.buttonDeleteDetail_MouseLeave);
            this.buttonDeleteDetail.Click += new System.EventHandler(this.buttonDeleteDetail_Click);
            this.buttonDeleteDetail.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonDeleteDetail_MouseMove);
            this.buttonDeleteDetail.MouseHover += new System.EventHandler(this.buttonDeleteDetail_MouseHover);
            // 
            // buttonModifyDetail
            // 
            this.buttonModifyDetail.Location = new System.Drawing.Point(324, 239);
            this.buttonModifyDetail.Name = "buttonModifyDetail";
            this.buttonModifyDetail.Size = new System.Drawing.Size(112, 23);
            this.buttonModifyDetail.TabIndex = 140;
            this.buttonModifyDetail.Text = "修改盈亏商品&M";
            this.buttonModifyDetail.MouseLeave += new System.EventHandler(this.buttonModifyDetail_MouseLeave);
            this.buttonModifyDetail.Click += new System.EventHandler(this.buttonModifyDetail_Click);
            this.buttonModifyDetail.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonModifyDetail_MouseMove);
            this.buttonModifyDetail.MouseHover += new System.EventHandler(this.buttonModifyDetail_MouseHover);
            // 
            // 删除盈亏商品ToolStripMenuItem
            // 
            this.删除盈亏商品ToolStripMenuItem.Name = "删除盈亏商品ToolStripMenuItem";
            this.删除盈亏商品ToolStripMenuItem.Size = new System.Drawing.Size(142, 22);
            this.删除盈亏商品ToolStripMenuItem.Text = "删除盈亏商品";
            this.删除盈亏商品ToolStripMenuItem.Click += new System.EventHandler(this.删除盈亏商品ToolStripMenuItem_Click);
            // 
            // buttonNewDetail
            // 
            this.buttonNewDetail.Location = new System.Drawing.Point(189, 239);
            this.buttonNewDetail.Name = "buttonNewDetail";
            this.buttonNewDetail.Size = new System.Drawing.Size(112, 23);
            this.buttonNewDetail.TabIndex = 130;
            this.buttonNewDetail.Text = "新增盈亏商品&N";
            this.buttonNewDetail.MouseLeave += new System.EventHandler(this.buttonNewDetail_MouseLeave);
            this.buttonNewDetail.Click += new System.EventHandler(this.buttonNewDetail_Click);
            this.buttonNewDetail.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonNewDetail_MouseMove);
            this.buttonNewDetail.MouseHover += new System.EventHandler(this.buttonNewDetail_MouseHover);
            // 
            // contextMenuStrip
            // 
            this.contextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.新增盈亏商品ToolStripMenuItem,
            this.修改盈亏商品ToolStripMenuItem,
            this.删除盈亏商品ToolStripMenuItem});
            this.contextMenuStrip.Name = "contextMenuStrip";
            this.contextMenuStrip.Size = new System.Drawing.Size(143, 70);
            // 
            // 新增盈亏商品ToolStripMenuItem
            // 
            this.新增盈亏商品ToolStripMenuItem.Name = "新增盈亏商品ToolStripMenuItem";
            this.新增盈亏商品ToolStripMenuItem.Size = new System.Drawing.Size(142, 22);
            this.新增盈亏商品ToolStripMenuItem.Text = "新增盈亏商品";
            this.新增盈亏商品ToolStripMenuItem.Click += new System.EventHandler(this.新增盈亏商品ToolStripMenuItem_Click);
            // 
            // 修改盈亏商品ToolStripMenuItem
            // 
            this.修改盈亏商品ToolStripMenuItem.Name = "修改盈亏商品ToolStripMenuItem";
            this.修改盈亏商品ToolStripMenuItem.Size = new System.Drawing.Size(142, 22);
            this.修改盈亏商品ToolStripMenuItem.Text = "修改盈亏商品";
            this.修改盈亏商品ToolStripMenuItem.Click += new System.EventHandler(this.修改盈亏商品ToolStripMenuItem_Click);
            // 
            // buttonSaveNew
            // 
            this.buttonSaveNew.Location = new System.Drawing.Point(327, 402);
            this.buttonSaveNew.Name = "buttonSaveNew";
            this.buttonSaveNew.Size = new System.Drawing.Size(119, 23);
            this.buttonSaveNew.TabIndex = 180;
            this.buttonSaveNew.Text = "保存并新增盈亏单&S";
            this.buttonSaveNew.MouseLeave += new System.EventHandler(this.buttonSaveNew_MouseLeave);
            this.buttonSaveNew.Click += new System.EventHandler(this.buttonSaveNew_Click);
            this.buttonSaveNew.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonSaveNew_MouseMove);
            this.buttonSaveNew.MouseHover += new System.EventHandler(this.buttonSaveNew_MouseHover);
            // 
            // buttonManagementStaff
            // 
            this.buttonManagementStaff.Font = new System.Drawing.Font("宋体", 3.75F);
            this.buttonManagementStaff.Location = new System.Drawing.Point(727, 22);
            this.buttonManagementStaff.Name = "buttonManagementStaff";
            this.buttonManagementStaff.Size = new System.Drawing.Size(21, 20);
            this.buttonManagementStaff.TabIndex = 70;
            this.buttonManagementStaff.Text = "...";
            this.buttonManagementStaff.Click += new System.EventHandler(this.buttonManagementStaff_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(645, 402);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(119, 23);
            this.buttonCancel.TabIndex = 200;
            this.buttonCancel.Text = "取消&C";
            this.buttonCancel.MouseLeave += new System.EventHandler(this.buttonCancel_MouseLeave);
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            this.buttonCancel.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonCancel_MouseMove);
            this.buttonCancel.MouseHover += new System.EventHandler(this.buttonCancel_MouseHover);
            // 
            // groupBoxBaseInfo
            // 
            this.groupBoxBaseInfo.Controls.Add(this.textBoxMemo);
            this.groupBoxBaseInfo.Controls.Add(this.label3);
            this.groupBoxBaseInfo.Controls.Add(this.buttonManagementStaff);
            this.groupBoxBaseInfo.Controls.Add(this.buttonManagementWarehouse);
            this.groupBoxBaseInfo.Controls.Add(this.comboBoxWarehouse);
            this.groupBoxBaseInfo.Controls.Add(this.labelWarehouse);
            this.groupBoxBaseInfo.Controls.Add(this.buttonCheckPALIDDup);
            this.groupBoxBaseInfo.Controls.Add(this.dateTimePickerPALDate);
            this.groupBoxBaseInfo.Controls.Add(this.label1);
            this.groupBoxBaseInfo.Controls.Add(this.label2);
            this.groupBoxBaseInfo.Controls.Add(this.label6);
            this.groupBoxBaseInfo.Controls.Add(this.comboBoxStaff);
            this.groupBoxBaseInfo.Controls.Add(this.textBoxPALID);
            this.groupBoxBaseInfo.Controls.Add(this.buttonNewPALID);
            this.groupBoxBaseInfo.Location = new System.Drawing.Point(8, 26);
            this.groupBoxBaseInfo.Name = "groupBoxBaseInfo";
            this.groupBoxBaseInfo.Size = new System.Drawing.Size(757, 82);
            this.groupBoxBaseInfo.TabIndex = 10;
            this.groupBoxBaseInfo.TabStop = false;
            this.groupBoxBaseInfo.Text = "盈亏单基本信息";
            // 
            // textBoxMemo
            // 
            this.textBoxMemo.Location = new System.Drawing.Point(306, 50);
            this.textBoxMemo.Name = "textBoxMemo";
            this.textBoxMemo.Size = new System.Drawing.Size(442, 21);
            this.textBoxMemo.TabIndex = 100;
            this.textBoxMemo.TextChanged += new System.EventHandler(this.textBoxMemo_TextChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(271, 54);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(29, 12);
            this.label3.TabIndex = 32;
            this.label3.Text = "说明";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // buttonManagementWarehouse
            // 
            this.buttonManagementWarehouse.Font = new System.Drawing.Font("宋体", 3.75F);
            this.buttonManagementWarehouse.Location = new System.Drawing.Point(244, 50);
            this.buttonManagementWarehouse.Name = "buttonManagementWarehouse";
            this.buttonManagementWarehouse.Size = new System.Drawing.Size(21, 20);
            this.buttonManagementWarehouse.TabIndex = 90;
            this.buttonManagementWarehouse.Text = "...";
            this.buttonManagementWarehouse.Click += new System.EventHandler(this.buttonManagementWarehouse_Click);
            // 
            // comboBoxWarehouse
            // 
            this.comboBoxWarehouse.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxWarehouse.FormattingEnabled = true;
            this.comboBoxWarehouse.Location = new System.Drawing.Point(71, 50);
            this.comboBoxWarehouse.Name = "comboBoxWarehouse";
            this.comboBoxWarehouse.Size = new System.Drawing.Size(167, 20);
            this.comboBoxWarehouse.TabIndex = 80;
            this.comboBoxWarehouse.SelectedIndexChanged += new System.EventHandler(this.comboBoxWarehouse_SelectedIndexChanged);
            // 
            // labelWarehouse
            // 
            this.labelWarehouse.AutoSize = true;
            this.labelWarehouse.Location = new System.Drawing.Point(6, 54);
            this.labelWarehouse.Name = "labelWarehouse";
            this.labelWarehouse.Size = new System.Drawing.Size(59, 12);
            this.labelWarehouse.TabIndex = 31;
            this.labelWarehouse.Text = "店铺/仓库";
            this.labelWarehouse.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // buttonCheckPALIDDup
            // 
            this.buttonCheckPALIDDup.AutoSize = true;
            this.buttonCheckPALIDDup.BackColor = System.Drawing.SystemColors.Control;
            this.buttonCheckPALIDDup.ForeColor = System.Drawing.Color.Blue;
            this.buttonCheckPALIDDup.Location = new System.Drawing.Point(162, 21);
            this.buttonCheckPALIDDup.Name = "buttonCheckPALIDDup";
            this.buttonCheckPALIDDup.Size = new System.Drawing.Size(103, 23);
            this.buttonCheckPALIDDup.TabIndex = 30;
            this.buttonCheckPALIDDup.Text = "检查是否重复&V";
            this.buttonCheckPALIDDup.UseVisualStyleBackColor = false;
            this.buttonCheckPALIDDup.MouseLeave += new System.EventHandler(this.buttonCheckPALIDDup_MouseLeave);
            this.buttonCheckPALIDDup.Click += new System.EventHandler(this.buttonCheckPALIDDup_Click);
            this.buttonCheckPALIDDup.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonCheckPALIDDup_MouseMove);
            this.buttonCheckPALIDDup.MouseHover += new System.EventHandler(this.buttonCheckPALIDDup_MouseHover);
            // 
            // dateTimePickerPALDate
            // 
            this.dateTimePickerPALDate.Location = new System.Drawing.Point(488, 22);
            this.dateTimePickerPALDate.Name = "dateTimePickerPALDate";
            this.dateTimePickerPALDate.Size = new System.Drawing.Size(107, 21);
            this.dateTimePickerPALDate.TabIndex = 50;
            this.dateTimePickerPALDate.ValueChanged += new System.EventHandler(this.dateTimePickerPALDate_ValueChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(9, 26);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "盈亏单号";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(429, 26);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(53, 12);
            this.label2.TabIndex = 1;
            this.label2.Text = "盈亏日期";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(601, 26);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(41, 12);
            this.label6.TabIndex = 5;
            this.label6.Text = "经手人";
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // comboBoxStaff
            // 
            this.comboBoxStaff.FormattingEnabled = true;
            this.comboBoxStaff.Location = new System.Drawing.Point(648, 22);
            this.comboBoxStaff.Name = "comboBoxStaff";
            this.comboBoxStaff.Size = new System.Drawing.Size(73, 20);
            this.comboBoxStaff.TabIndex = 60;
            this.comboBoxStaff.Leave += new System.EventHandler(this.comboBoxStaff_Leave);
            this.comboBoxStaff.SelectedIndexChanged += new System.EventHandler(this.comboBoxStaff_SelectedIndexChanged);
            this.comboBoxStaff.TextChanged += new System.EventHandler(this.comboBoxStaff_TextChanged);
            // 
            // textBoxPALID
            // 
            this.textBoxPALID.Location = new System.Drawing.Point(71, 22);
            this.textBoxPALID.Name = "textBoxPALID";
            this.textBoxPALID.Size = new System.Drawing.Size(85, 21);
            this.textBoxPALID.TabIndex = 20;
            this.textBoxPALID.TextChanged += new System.EventHandler(this.textBoxPALID_TextChanged);
            // 
            // buttonNewPALID
            // 
            this.buttonNewPALID.AutoSize = true;
            this.buttonNewPALID.Location = new System.Drawing.Point(271, 21);
            this.buttonNewPALID.Name = "buttonNewPALID";
            this.buttonNewPALID.Size = new System.Drawing.Size(154, 23);
            this.buttonNewPALID.TabIndex = 40;
            this.buttonNewPALID.Text = "自动生成一个盈亏单编号&A";
            this.buttonNewPALID.MouseLeave += new System.EventHandler(this.buttonNewPALID_MouseLeave);
            this.buttonNewPALID.Click += new System.EventHandler(this.buttonNewPALID_Click);
            this.buttonNewPALID.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonNewPALID_MouseMove);
            this.buttonNewPALID.MouseHover += new System.EventHandler(this.buttonNewPALID_MouseHover);
            // 
            // buttonSaveClose
            // 
            this.buttonSaveClose.Location = new System.Drawing.Point(486, 402);
            this.buttonSaveClose.Name = "buttonSaveClose";
            this.buttonSaveClose.Size = new System.Drawing.Size(119, 23);
            this.buttonSaveClose.TabIndex = 190;
            this.buttonSaveClose.Text = "保存并退出&Q";
            this.buttonSaveClose.MouseLeave += new System.EventHandler(this.buttonSaveClose_MouseLeave);
            this.buttonSaveClose.Click += new System.EventHandler(this.buttonSaveClose_Click);
            this.buttonSaveClose.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonSaveClose_MouseMove);
            this.buttonSaveClose.MouseHover += new System.EventHandler(this.buttonSaveClose_MouseHover);
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(321, 3);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(131, 23);
            this.label5.TabIndex = 49;
            this.label5.Text = "盈亏单";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // dataGridView
            // 
            this.dataGridView.AllowUserToAddRows = false;
            this.dataGridView.AllowUserToDeleteRows = false;
            this.dataGridView.AllowUserToResizeRows = false;
            this.dataGridView.BackgroundColor = System.Drawing.SystemColors.ActiveCaptionText;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.FormatProvider = new System.Globalization.CultureInfo("zh-CN");
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridView.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.单内序号,
            this.盈亏种类,
            this.商品名称,
            this.计量单位,
            this.报盈数量,
            this.报亏数量,
            this.盈亏原因});
            this.dataGridView.ContextMenuStrip = this.contextMenuStrip;
            this.dataGridView.Location = new System.Drawing.Point(10, 17);
            this.dataGridView.MultiSelect = false;
            this.dataGridView.Name = "dataGridView";
            this.dataGridView.ReadOnly = true;
            this.dataGridView.RowHeadersVisible = false;
            this.dataGridView.RowTemplate.Height = 23;
            this.dataGridView.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.dataGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView.Size = new System.Drawing.Size(738, 216);
            this.dataGridView.TabIndex = 120;
            this.dataGridView.Text = "dataGridView1";
            this.dataGridView.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dataGridView_MouseDown);
            this.dataGridView.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dataGridView_KeyDown);
            this.dataGridView.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView_CellDoubleClick);
            this.dataGridView.Sorted += new System.EventHandler(this.dataGridView_Sorted);
            this.dataGridView.ColumnWidthChanged += new System.Windows.Forms.DataGridViewColumnEventHandler(this.dataGridView_ColumnWidthChanged);
            this.dataGridView.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView_CellContentClick);
            // 
            // groupBoxDetailInfo
            // 
            this.groupBoxDetailInfo.Controls.Add(this.dataGridView);
            this.groupBoxDetailInfo.Controls.Add(this.buttonDeleteDetail);
            this.groupBoxDetailInfo.Controls.Add(this.buttonModifyDetail);
            this.groupBoxDetailInfo.Controls.Add(this.buttonNewDetail);
            this.groupBoxDetailInfo.Location = new System.Drawing.Point(8, 114);
            this.groupBoxDetailInfo.Name = "groupBoxDetailInfo";
            this.groupBoxDetailInfo.Size = new System.Drawing.Size(757, 274);
            this.groupBoxDetailInfo.TabIndex = 110;
            this.groupBoxDetailInfo.TabStop = false;
            this.groupBoxDetailInfo.Text = "盈亏单详细信息";
            // 
            // buttonPrintPreview
            // 
            this.buttonPrintPreview.Location = new System.Drawing.Point(168, 402);
            this.buttonPrintPreview.Name = "buttonPrintPreview";
            this.buttonPrintPreview.Size = new System.Drawing.Size(119, 23);
            this.buttonPrintPreview.TabIndex = 170;
            this.buttonPrintPreview.Text = "打印预览&W";
            this.buttonPrintPreview.MouseLeave += new System.EventHandler(this.buttonPrintPreview_MouseLeave);
            this.buttonPrintPreview.Click += new System.EventHandler(this.buttonPrintPreview_Click);
            this.buttonPrintPreview.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonPrintPreview_MouseMove);
            this.buttonPrintPreview.MouseHover += new System.EventHandler(this.buttonPrintPreview_MouseHover);
            // 
            // buttonPrint
            // 
            this.buttonPrint.Location = new System.Drawing.Point(9, 402);
            this.buttonPrint.Name = "buttonPrint";
            this.buttonPrint.Size = new System.Drawing.Size(119, 23);
            this.buttonPrint.TabIndex = 160;
            this.buttonPrint.Text = "打印&P";
            this.buttonPrint.MouseLeave += new System.EventHandler(this.buttonPrint_MouseLeave);
            this.buttonPrint.Click += new System.EventHandler(this.buttonPrint_Click);
            this.buttonPrint.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonPrint_MouseMove);
            this.buttonPrint.MouseHover += new System.EventHandler(this.buttonPrint_MouseHover);
            // 
            // labelKeyTip
            // 
            this.labelKeyTip.BackColor = System.Drawing.SystemColors.Info;
            this.labelKeyTip.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelKeyTip.Location = new System.Drawing.Point(18, 6);
            this.labelKeyTip.Name = "labelKeyTip";
            this.labelKeyTip.Size = new System.Drawing.Size(62, 16);
            this.labelKeyTip.TabIndex = 518;
            this.labelKeyTip.Text = "Alt+Enter";
            this.labelKeyTip.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelKeyTip.Visible = false;
            // 
            // 单内序号
            // 
            this.单内序号.DataPropertyName = "单内序号";
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.FormatProvider = new System.Globalization.CultureInfo("zh-CN");
            this.单内序号.DefaultCellStyle = dataGridViewCellStyle2;
            this.单内序号.HeaderText = "序号";
            this.单内序号.Name = "单内序号";
            this.单内序号.ReadOnly = true;
            this.单内序号.Width = 30;
            // 
            // 盈亏种类
            // 
            this.盈亏种类.DataPropertyName = "盈亏种类";
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.盈亏种类.DefaultCellStyle = dataGridViewCellStyle3;
            this.盈亏种类.HeaderText = "种类";
            this.盈亏种类.Name = "盈亏种类";
            this.盈亏种类.ReadOnly = true;
            this.盈亏种类.Width = 50;
            // 
            // 商品名称
            // 
            this.商品名称.DataPropertyName = "商品名称";
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.商品名称.DefaultCellStyle = dataGridViewCellStyle4;
            this.商品名称.HeaderText = "商品";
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
            // 报盈数量
            // 
            this.报盈数量.DataPropertyName = "报盈数量";
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle6.Format = "0.######";
            this.报盈数量.DefaultCellStyle = dataGridViewCellStyle6;
            this.报盈数量.HeaderText = "报盈数量";
            this.报盈数量.Name = "报盈数量";
            this.报盈数量.ReadOnly = true;
            this.报盈数量.Width = 60;
            // 
            // 报亏数量
            // 
            this.报亏数量.DataPropertyName = "报亏数量";
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle7.Format = "0.######";
            this.报亏数量.DefaultCellStyle = dataGridViewCellStyle7;
            this.报亏数量.HeaderText = "报亏数量";
            this.报亏数量.Name = "报亏数量";
            this.报亏数量.ReadOnly = true;
            this.报亏数量.Width = 60;
            // 
            // 盈亏原因
            // 
            this.盈亏原因.DataPropertyName = "盈亏原因";
            dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.盈亏原因.DefaultCellStyle = dataGridViewCellStyle8;
            this.盈亏原因.HeaderText = "盈亏原因";
            this.盈亏原因.Name = "盈亏原因";
            this.盈亏原因.ReadOnly = true;
            // 
            // FormInputPAL
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(775, 444);
            this.Controls.Add(this.labelKeyTip);
            this.Controls.Add(this.groupBoxBaseInfo);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.buttonPrint);
            this.Controls.Add(this.groupBoxDetailInfo);
            this.Controls.Add(this.buttonPrintPreview);
            this.Controls.Add(this.buttonSaveNew);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonSaveClose);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormInputPAL";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "新增盈亏单";
            this.Activated += new System.EventHandler(this.FormInputPAL_Activated);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormInputPAL_FormClosing);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormInputPAL_KeyDown);
            this.Load += new System.EventHandler(this.FormInputPAL_Load);
            this.contextMenuStrip.ResumeLayout(false);
            this.groupBoxBaseInfo.ResumeLayout(false);
            this.groupBoxBaseInfo.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).EndInit();
            this.groupBoxDetailInfo.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Button buttonDeleteDetail;
        private System.Windows.Forms.Button buttonModifyDetail;
        private System.Windows.Forms.ToolStripMenuItem 删除盈亏商品ToolStripMenuItem;
        private System.Windows.Forms.Button buttonNewDetail;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem 新增盈亏商品ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 修改盈亏商品ToolStripMenuItem;
        private System.Windows.Forms.Button buttonSaveNew;
        private System.Windows.Forms.Button buttonManagementStaff;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.GroupBox groupBoxBaseInfo;
        private System.Windows.Forms.Button buttonManagementWarehouse;
        private System.Windows.Forms.ComboBox comboBoxWarehouse;
        private System.Windows.Forms.Label labelWarehouse;
        private System.Windows.Forms.Button buttonCheckPALIDDup;
        private System.Windows.Forms.DateTimePicker dateTimePickerPALDate;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.ComboBox comboBoxStaff;
        private System.Windows.Forms.TextBox textBoxPALID;
        private System.Windows.Forms.Button buttonNewPALID;
        private System.Windows.Forms.Button buttonSaveClose;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.DataGridView dataGridView;
        private System.Windows.Forms.GroupBox groupBoxDetailInfo;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox textBoxMemo;
        private System.Windows.Forms.Button buttonPrintPreview;
        private System.Windows.Forms.Button buttonPrint;
        private System.Windows.Forms.Label labelKeyTip;
        private System.Windows.Forms.DataGridViewTextBoxColumn 单内序号;
        private System.Windows.Forms.DataGridViewTextBoxColumn 盈亏种类;
        private System.Windows.Forms.DataGridViewTextBoxColumn 商品名称;
        private System.Windows.Forms.DataGridViewTextBoxColumn 计量单位;
        private System.Windows.Forms.DataGridViewTextBoxColumn 报盈数量;
        private System.Windows.Forms.DataGridViewTextBoxColumn 报亏数量;
        private System.Windows.Forms.DataGridViewTextBoxColumn 盈亏原因;
    }
}
