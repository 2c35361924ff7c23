namespace WindowsApplicationMain.MerchandiseLoanReturn
{
    partial class FormMerchandiseLoanReturn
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormMerchandiseLoanReturn));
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
            this.buttonRefreshLoanReturnList = new System.Windows.Forms.Button();
            this.dataGridViewList = new System.Windows.Forms.DataGridView();
            this.还入单编号 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.还入日期 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.商品往来单位 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.总金额 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.经手人 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.备注 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.contextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.新增ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.修改ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.删除ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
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
            this.textBoxMemoKeyword = new System.Windows.Forms.TextBox();
            this.label17 = new System.Windows.Forms.Label();
            this.textBoxBillID = new System.Windows.Forms.TextBox();
            this.label25 = new System.Windows.Forms.Label();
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
            this.labelKeyTip.Location = new System.Drawing.Point(522, 7);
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
            this.labelDetailTip.Location = new System.Drawing.Point(522, 33);
            this.labelDetailTip.Name = "labelDetailTip";
            this.labelDetailTip.Size = new System.Drawing.Size(91, 14);
            this.labelDetailTip.TabIndex = 50;
            this.labelDetailTip.Text = "进货单详细信息";
            this.labelDetailTip.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.labelDetailTip.Visible = false;
            // 
            // buttonOpenFind
            // 
            this.buttonOpenFind.Location = new System.Drawing.Point(189, 7);
            this.buttonOpenFind.Name = "buttonOpenFind";
            this.buttonOpenFind.Size = new System.Drawing.Size(88, 23);
            this.buttonOpenFind.TabIndex = 41;
            this.buttonOpenFind.Text = "打开查找&F";
            this.buttonOpenFind.MouseLeave += new System.EventHandler(this.buttonOpenFind_MouseLeave);
            this.buttonOpenFind.Click += new System.EventHandler(this.buttonOpenFind_Click);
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
            this.buttonHelp.TabIndex = 45;
            this.buttonHelp.Text = "帮助&H";
            this.buttonHelp.UseVisualStyleBackColor = false;
            this.buttonHelp.MouseLeave += new System.EventHandler(this.buttonHelp_MouseLeave);
            this.buttonHelp.Click += new System.EventHandler(this.buttonHelp_Click);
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
            this.dateTimePickerTo.TabIndex = 49;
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
            this.dateTimePickerFrom.TabIndex = 48;
            // 
            // buttonClose
            // 
            this.buttonClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonClose.Location = new System.Drawing.Point(686, 7);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(88, 23);
            this.buttonClose.TabIndex = 46;
            this.buttonClose.Text = "关闭&Q";
            this.buttonClose.MouseLeave += new System.EventHandler(this.buttonClose_MouseLeave);
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            this.buttonClose.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonClose_MouseMove);
            this.buttonClose.MouseHover += new System.EventHandler(this.buttonClose_MouseHover);
            // 
            // buttonDelete
            // 
            this.buttonDelete.Location = new System.Drawing.Point(97, 7);
            this.buttonDelete.Name = "buttonDelete";
            this.buttonDelete.Size = new System.Drawing.Size(88, 23);
            this.buttonDelete.TabIndex = 40;
            this.buttonDelete.Text = "删除&D";
            this.buttonDelete.MouseLeave += new System.EventHandler(this.buttonDelete_MouseLeave);
            this.buttonDelete.Click += new System.EventHandler(this.buttonDelete_Click);
            this.buttonDelete.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonDelete_MouseMove);
            this.buttonDelete.MouseHover += new System.EventHandler(this.buttonDelete_MouseHover);
            // 
            // buttonModify
            // 
            this.buttonModify.Location = new System.Drawing.Point(5, 7);
            this.buttonModify.Name = "buttonModify";
            this.buttonModify.Size = new System.Drawing.Size(88, 23);
            this.buttonModify.TabIndex = 39;
            this.buttonModify.Text = "修改&M";
            this.buttonModify.MouseLeave += new System.EventHandler(this.buttonModify_MouseLeave);
            this.buttonModify.Click += new System.EventHandler(this.buttonModify_Click);
            this.buttonModify.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonModify_MouseMove);
            this.buttonModify.MouseHover += new System.EventHandler(this.buttonModify_MouseHover);
            // 
            // buttonNew
            // 
            this.buttonNew.Location = new System.Drawing.Point(404, 7);
            this.buttonNew.Name = "buttonNew";
            this.buttonNew.Size = new System.Drawing.Size(88, 23);
            this.buttonNew.TabIndex = 38;
            this.buttonNew.Text = "新增&N";
            this.buttonNew.Visible = false;
            this.buttonNew.MouseLeave += new System.EventHandler(this.buttonNew_MouseLeave);
            this.buttonNew.Click += new System.EventHandler(this.buttonNew_Click);
            this.buttonNew.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonNew_MouseMove);
            this.buttonNew.MouseHover += new System.EventHandler(this.buttonNew_MouseHover);
            // 
            // buttonRefreshLoanReturnList
            // 
            this.buttonRefreshLoanReturnList.Location = new System.Drawing.Point(298, 36);
            this.buttonRefreshLoanReturnList.Name = "buttonRefreshLoanReturnList";
            this.buttonRefreshLoanReturnList.Size = new System.Drawing.Size(194, 23);
            this.buttonRefreshLoanReturnList.TabIndex = 55;
            this.buttonRefreshLoanReturnList.Text = "按照此日期范围刷新还入单列表&R";
            this.buttonRefreshLoanReturnList.MouseLeave += new System.EventHandler(this.buttonRefreshLoanReturnList_MouseLeave);
            this.buttonRefreshLoanReturnList.Click += new System.EventHandler(this.buttonRefreshLoanReturnList_Click);
            this.buttonRefreshLoanReturnList.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonRefreshLoanReturnList_MouseMove);
            this.buttonRefreshLoanReturnList.MouseHover += new System.EventHandler(this.buttonRefreshLoanReturnList_MouseHover);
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
            this.还入单编号,
            this.还入日期,
            this.商品往来单位,
            this.总金额,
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
            // 还入单编号
            // 
            this.还入单编号.DataPropertyName = "还入单编号";
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.FormatProvider = new System.Globalization.CultureInfo("zh-CN");
            this.还入单编号.DefaultCellStyle = dataGridViewCellStyle3;
            this.还入单编号.HeaderText = "还入单编号";
            this.还入单编号.Name = "还入单编号";
            this.还入单编号.ReadOnly = true;
            // 
            // 还入日期
            // 
            this.还入日期.DataPropertyName = "还入日期";
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle4.Format = "D";
            dataGridViewCellStyle4.FormatProvider = new System.Globalization.CultureInfo("zh-CN");
            dataGridViewCellStyle4.NullValue = null;
            this.还入日期.DefaultCellStyle = dataGridViewCellStyle4;
            this.还入日期.HeaderText = "还入日期";
            this.还入日期.Name = "还入日期";
            this.还入日期.ReadOnly = true;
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
            // 备注
            // 
            this.备注.DataPropertyName = "备注";
            dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.备注.DefaultCellStyle = dataGridViewCellStyle8;
            this.备注.HeaderText = "备注";
            this.备注.Name = "备注";
            this.备注.ReadOnly = true;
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
            this.buttonClear.Location = new System.Drawing.Point(3, 645);
            this.buttonClear.Name = "buttonClear";
            this.buttonClear.Size = new System.Drawing.Size(68, 23);
            this.buttonClear.TabIndex = 105;
            this.buttonClear.Text = "清除条件&C";
            this.buttonClear.MouseLeave += new System.EventHandler(this.buttonClear_MouseLeave);
            this.buttonClear.Click += new System.EventHandler(this.buttonClear_Click);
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
            this.groupBox2.Location = new System.Drawing.Point(3, 355);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(147, 283);
            this.groupBox2.TabIndex = 69;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "还入单详细信息";
            // 
            // comboBoxWarehouse
            // 
            this.comboBoxWarehouse.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxWarehouse.FormattingEnabled = true;
            this.comboBoxWarehouse.Location = new System.Drawing.Point(28, 36);
            this.comboBoxWarehouse.Name = "comboBoxWarehouse";
            this.comboBoxWarehouse.Size = new System.Drawing.Size(110, 20);
            this.comboBoxWarehouse.TabIndex = 1;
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
            this.textBoxAmountTo.Location = new System.Drawing.Point(28, 253);
            this.textBoxAmountTo.Name = "textBoxAmountTo";
            this.textBoxAmountTo.Size = new System.Drawing.Size(110, 21);
            this.textBoxAmountTo.TabIndex = 7;
            this.textBoxAmountTo.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label15
            // 
            this.label15.Location = new System.Drawing.Point(2, 252);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(23, 23);
            this.label15.TabIndex = 66;
            this.label15.Text = "到";
            this.label15.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label16
            // 
            this.label16.Location = new System.Drawing.Point(2, 230);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(23, 23);
            this.label16.TabIndex = 65;
            this.label16.Text = "从";
            this.label16.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // textBoxAmountFrom
            // 
            this.textBoxAmountFrom.Location = new System.Drawing.Point(28, 231);
            this.textBoxAmountFrom.Name = "textBoxAmountFrom";
            this.textBoxAmountFrom.Size = new System.Drawing.Size(110, 21);
            this.textBoxAmountFrom.TabIndex = 6;
            this.textBoxAmountFrom.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label14
            // 
            this.label14.Location = new System.Drawing.Point(2, 212);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(130, 16);
            this.label14.TabIndex = 63;
            this.label14.Text = "还入数量范围";
            this.label14.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // textBoxPriceTo
            // 
            this.textBoxPriceTo.Location = new System.Drawing.Point(28, 187);
            this.textBoxPriceTo.Name = "textBoxPriceTo";
            this.textBoxPriceTo.Size = new System.Drawing.Size(110, 21);
            this.textBoxPriceTo.TabIndex = 5;
            this.textBoxPriceTo.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(2, 186);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(23, 23);
            this.label5.TabIndex = 61;
            this.label5.Text = "到";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label13
            // 
            this.label13.Location = new System.Drawing.Point(2, 164);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(23, 23);
            this.label13.TabIndex = 60;
            this.label13.Text = "从";
            this.label13.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // textBoxPriceFrom
            // 
            this.textBoxPriceFrom.Location = new System.Drawing.Point(28, 165);
            this.textBoxPriceFrom.Name = "textBoxPriceFrom";
            this.textBoxPriceFrom.Size = new System.Drawing.Size(110, 21);
            this.textBoxPriceFrom.TabIndex = 4;
            this.textBoxPriceFrom.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(2, 147);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(130, 16);
            this.label4.TabIndex = 58;
            this.label4.Text = "还入单价范围";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // buttonSelectMerchandise
            // 
            this.buttonSelectMerchandise.Font = new System.Drawing.Font("宋体", 3.75F);
            this.buttonSelectMerchandise.Location = new System.Drawing.Point(120, 63);
            this.buttonSelectMerchandise.Name = "buttonSelectMerchandise";
            this.buttonSelectMerchandise.Size = new System.Drawing.Size(21, 20);
            this.buttonSelectMerchandise.TabIndex = 2;
            this.buttonSelectMerchandise.Text = "...";
            this.buttonSelectMerchandise.Click += new System.EventHandler(this.buttonSelectMerchandise_Click);
            // 
            // textBoxMerchandiseName
            // 
            this.textBoxMerchandiseName.Location = new System.Drawing.Point(28, 88);
            this.textBoxMerchandiseName.Multiline = true;
            this.textBoxMerchandiseName.Name = "textBoxMerchandiseName";
            this.textBoxMerchandiseName.Size = new System.Drawing.Size(110, 54);
            this.textBoxMerchandiseName.TabIndex = 3;
            this.textBoxMerchandiseName.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxMerchandiseName_KeyPress);
            this.textBoxMerchandiseName.TextChanged += new System.EventHandler(this.textBoxMerchandiseName_TextChanged);
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(2, 65);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(130, 16);
            this.label3.TabIndex = 55;
            this.label3.Text = "商品";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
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
            this.groupBox1.Location = new System.Drawing.Point(3, 24);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(148, 325);
            this.groupBox1.TabIndex = 68;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "还入单基本信息";
            // 
            // textBoxMemoKeyword
            // 
            this.textBoxMemoKeyword.Location = new System.Drawing.Point(28, 295);
            this.textBoxMemoKeyword.Name = "textBoxMemoKeyword";
            this.textBoxMemoKeyword.Size = new System.Drawing.Size(110, 21);
            this.textBoxMemoKeyword.TabIndex = 20;
            this.textBoxMemoKeyword.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label17
            // 
            this.label17.Location = new System.Drawing.Point(2, 277);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(130, 16);
            this.label17.TabIndex = 202;
            this.label17.Text = "备注";
            this.label17.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // textBoxBillID
            // 
            this.textBoxBillID.Location = new System.Drawing.Point(28, 105);
            this.textBoxBillID.Name = "textBoxBillID";
            this.textBoxBillID.Size = new System.Drawing.Size(110, 21);
            this.textBoxBillID.TabIndex = 5;
            this.textBoxBillID.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label25
            // 
            this.label25.Location = new System.Drawing.Point(2, 87);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(130, 16);
            this.label25.TabIndex = 199;
            this.label25.Text = "还入单编号";
            this.label25.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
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
            this.label20.Text = "还入日期";
            this.label20.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // textBoxMoneyTo
            // 
            this.textBoxMoneyTo.Location = new System.Drawing.Point(28, 253);
            this.textBoxMoneyTo.Name = "textBoxMoneyTo";
            this.textBoxMoneyTo.Size = new System.Drawing.Size(110, 21);
            this.textBoxMoneyTo.TabIndex = 16;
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
            this.textBoxMoneyFrom.Location = new System.Drawing.Point(28, 231);
            this.textBoxMoneyFrom.Name = "textBoxMoneyFrom";
            this.textBoxMoneyFrom.Size = new System.Drawing.Size(110, 21);
            this.textBoxMoneyFrom.TabIndex = 15;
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
            this.comboBoxStaff.Location = new System.Drawing.Point(28, 190);
            this.comboBoxStaff.Name = "comboBoxStaff";
            this.comboBoxStaff.Size = new System.Drawing.Size(110, 20);
            this.comboBoxStaff.TabIndex = 10;
            // 
            // label8
            // 
            this.label8.Location = new System.Drawing.Point(2, 171);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(130, 16);
            this.label8.TabIndex = 46;
            this.label8.Text = "经手人";
            this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // comboBoxVendor
            // 
            this.comboBoxVendor.FormattingEnabled = true;
            this.comboBoxVendor.Location = new System.Drawing.Point(28, 148);
            this.comboBoxVendor.Name = "comboBoxVendor";
            this.comboBoxVendor.Size = new System.Drawing.Size(110, 20);
            this.comboBoxVendor.TabIndex = 8;
            this.comboBoxVendor.Leave += new System.EventHandler(this.comboBoxVendor_Leave);
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(2, 129);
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
            this.buttonFind.Location = new System.Drawing.Point(81, 645);
            this.buttonFind.Name = "buttonFind";
            this.buttonFind.Size = new System.Drawing.Size(68, 23);
            this.buttonFind.TabIndex = 106;
            this.buttonFind.Text = "查找&Enter";
            this.buttonFind.MouseLeave += new System.EventHandler(this.buttonFind_MouseLeave);
            this.buttonFind.Click += new System.EventHandler(this.buttonFind_Click);
            this.buttonFind.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonFind_MouseMove);
            this.buttonFind.MouseHover += new System.EventHandler(this.buttonFind_MouseHover);
            // 
            // FormMerchandiseLoanReturn
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonClose;
            this.ClientSize = new System.Drawing.Size(780, 506);
            this.Controls.Add(this.labelKeyTip);
            this.Controls.Add(this.labelDetailTip);
            this.Controls.Add(this.panelFind);
            this.Controls.Add(this.dataGridViewList);
            this.Controls.Add(this.buttonHelp);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.dateTimePickerTo);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.buttonOpenFind);
            this.Controls.Add(this.dateTimePickerFrom);
            this.Controls.Add(this.buttonClose);
            this.Controls.Add(this.buttonRefreshLoanReturnList);
            this.Controls.Add(this.buttonDelete);
            this.Controls.Add(this.buttonNew);
            this.Controls.Add(this.buttonModify);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(788, 540);
            this.Name = "FormMerchandiseLoanReturn";
            this.ShowInTaskbar = false;
            this.Text = "查看商品还入单";
            this.Resize += new System.EventHandler(this.FormMerchandiseLoanReturn_Resize);
            this.Activated += new System.EventHandler(this.FormMerchandiseLoanReturn_Activated);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormMerchandiseLoanReturn_KeyDown);
            this.Load += new System.EventHandler(this.FormMerchandiseLoanReturn_Load);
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
        private System.Windows.Forms.Button buttonRefreshLoanReturnList;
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
        private System.Windows.Forms.DataGridViewTextBoxColumn 还入单编号;
        private System.Windows.Forms.DataGridViewTextBoxColumn 还入日期;
        private System.Windows.Forms.DataGridViewTextBoxColumn 商品往来单位;
        private System.Windows.Forms.DataGridViewTextBoxColumn 总金额;
        private System.Windows.Forms.DataGridViewTextBoxColumn 经手人;
        private System.Windows.Forms.DataGridViewTextBoxColumn 备注;
        private System.Windows.Forms.TextBox textBoxBillID;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.TextBox textBoxMemoKeyword;
        private System.Windows.Forms.Label label17;
    }
}
