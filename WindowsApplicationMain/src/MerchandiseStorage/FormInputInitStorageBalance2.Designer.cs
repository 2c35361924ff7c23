namespace WindowsApplicationMain.MerchandiseStorage
{
    partial class FormInputInitStorageBalance2
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormInputInitStorageBalance2));
            this.buttonPrintList = new System.Windows.Forms.Button();
            this.buttonClearAmount = new System.Windows.Forms.Button();
            this.buttonCountAmount = new System.Windows.Forms.Button();
            this.buttonInputAmount = new System.Windows.Forms.Button();
            this.buttonQuit = new System.Windows.Forms.Button();
            this.contextMenuStripMerchandise = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.输入初始化数量ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.删除初始化数量ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.删除商品基本信息ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.dateTimePickerInitDate = new System.Windows.Forms.DateTimePicker();
            this.labelKeyTip = new System.Windows.Forms.Label();
            this.buttonShowReport = new System.Windows.Forms.Button();
            this.buttonManagementStaff = new System.Windows.Forms.Button();
            this.comboBoxStaff = new System.Windows.Forms.ComboBox();
            this.label7 = new System.Windows.Forms.Label();
            this.comboBoxWarehouse = new System.Windows.Forms.ComboBox();
            this.buttonManagmentWarehouse = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.treeViewCategory = new System.Windows.Forms.TreeView();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.dataGridViewMerchandiseList = new System.Windows.Forms.DataGridView();
            this.商品名称 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.计量单位 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.单价 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.数量 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.商品内码 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.buttonInitMerchandise = new System.Windows.Forms.Button();
            this.label4 = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label2 = new System.Windows.Forms.Label();
            this.statusStripDetail = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabelDetail = new System.Windows.Forms.ToolStripStatusLabel();
            this.contextMenuStripMerchandise.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewMerchandiseList)).BeginInit();
            this.groupBox2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.statusStripDetail.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonPrintList
            // 
            this.buttonPrintList.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonPrintList.Enabled = false;
            this.buttonPrintList.Location = new System.Drawing.Point(860, 364);
            this.buttonPrintList.Name = "buttonPrintList";
            this.buttonPrintList.Size = new System.Drawing.Size(143, 23);
            this.buttonPrintList.TabIndex = 130;
            this.buttonPrintList.Text = "打印当前类别商品列表&P";
            this.buttonPrintList.UseVisualStyleBackColor = true;
            this.buttonPrintList.Visible = false;
            // 
            // buttonClearAmount
            // 
            this.buttonClearAmount.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonClearAmount.Location = new System.Drawing.Point(324, 370);
            this.buttonClearAmount.Name = "buttonClearAmount";
            this.buttonClearAmount.Size = new System.Drawing.Size(108, 23);
            this.buttonClearAmount.TabIndex = 120;
            this.buttonClearAmount.Text = "删除初始化数量&D";
            this.buttonClearAmount.UseVisualStyleBackColor = true;
            this.buttonClearAmount.MouseLeave += new System.EventHandler(this.buttonClearAmount_MouseLeave);
            this.buttonClearAmount.Click += new System.EventHandler(this.buttonClearAmount_Click);
            this.buttonClearAmount.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonClearAmount_MouseMove);
            this.buttonClearAmount.MouseHover += new System.EventHandler(this.buttonClearAmount_MouseHover);
            // 
            // buttonCountAmount
            // 
            this.buttonCountAmount.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCountAmount.Enabled = false;
            this.buttonCountAmount.Location = new System.Drawing.Point(860, 335);
            this.buttonCountAmount.Name = "buttonCountAmount";
            this.buttonCountAmount.Size = new System.Drawing.Size(95, 23);
            this.buttonCountAmount.TabIndex = 150;
            this.buttonCountAmount.Text = "盘点数量计数&T";
            this.buttonCountAmount.UseVisualStyleBackColor = true;
            this.buttonCountAmount.Visible = false;
            // 
            // buttonInputAmount
            // 
            this.buttonInputAmount.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonInputAmount.Location = new System.Drawing.Point(216, 370);
            this.buttonInputAmount.Name = "buttonInputAmount";
            this.buttonInputAmount.Size = new System.Drawing.Size(108, 23);
            this.buttonInputAmount.TabIndex = 110;
            this.buttonInputAmount.Text = "输入初始化数量&I";
            this.buttonInputAmount.UseVisualStyleBackColor = true;
            this.buttonInputAmount.MouseLeave += new System.EventHandler(this.buttonInputAmount_MouseLeave);
            this.buttonInputAmount.Click += new System.EventHandler(this.buttonInputAmount_Click);
            this.buttonInputAmount.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonInputAmount_MouseMove);
            this.buttonInputAmount.MouseHover += new System.EventHandler(this.buttonInputAmount_MouseHover);
            // 
            // buttonQuit
            // 
            this.buttonQuit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonQuit.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonQuit.Location = new System.Drawing.Point(540, 370);
            this.buttonQuit.Name = "buttonQuit";
            this.buttonQuit.Size = new System.Drawing.Size(108, 23);
            this.buttonQuit.TabIndex = 140;
            this.buttonQuit.Text = "退出&Q";
            this.buttonQuit.UseVisualStyleBackColor = true;
            this.buttonQuit.MouseLeave += new System.EventHandler(this.buttonQuit_MouseLeave);
            this.buttonQuit.Click += new System.EventHandler(this.buttonQuit_Click);
            this.buttonQuit.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonQuit_MouseMove);
            this.buttonQuit.MouseHover += new System.EventHandler(this.buttonQuit_MouseHover);
            // 
            // contextMenuStripMerchandise
            // 
            this.contextMenuStripMerchandise.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.输入初始化数量ToolStripMenuItem,
            this.删除初始化数量ToolStripMenuItem,
            this.删除商品基本信息ToolStripMenuItem});
            this.contextMenuStripMerchandise.Name = "contextMenuStripMerchandise";
            this.contextMenuStripMerchandise.Size = new System.Drawing.Size(167, 70);
            // 
            // 输入初始化数量ToolStripMenuItem
            // 
            this.输入初始化数量ToolStripMenuItem.Name = "输入初始化数量ToolStripMenuItem";
            this.输入初始化数量ToolStripMenuItem.Size = new System.Drawing.Size(166, 22);
            this.输入初始化数量ToolStripMenuItem.Text = "输入初始化数量";
            this.输入初始化数量ToolStripMenuItem.Click += new System.EventHandler(this.输入初始化数量ToolStripMenuItem_Click);
            // 
            // 删除初始化数量ToolStripMenuItem
            // 
            this.删除初始化数量ToolStripMenuItem.Name = "删除初始化数量ToolStripMenuItem";
            this.删除初始化数量ToolStripMenuItem.Size = new System.Drawing.Size(166, 22);
            this.删除初始化数量ToolStripMenuItem.Text = "删除初始化数量";
            this.删除初始化数量ToolStripMenuItem.Click += new System.EventHandler(this.删除盘点数量ToolStripMenuItem_Click);
            // 
            // 删除商品基本信息ToolStripMenuItem
            // 
            this.删除商品基本信息ToolStripMenuItem.Name = "删除商品基本信息ToolStripMenuItem";
            this.删除商品基本信息ToolStripMenuItem.Size = new System.Drawing.Size(166, 22);
            this.删除商品基本信息ToolStripMenuItem.Text = "删除商品基本信息";
            this.删除商品基本信息ToolStripMenuItem.Click += new System.EventHandler(this.删除商品基本信息ToolStripMenuItem_Click);
            // 
            // dateTimePickerInitDate
            // 
            this.dateTimePickerInitDate.Location = new System.Drawing.Point(259, 21);
            this.dateTimePickerInitDate.Name = "dateTimePickerInitDate";
            this.dateTimePickerInitDate.Size = new System.Drawing.Size(106, 21);
            this.dateTimePickerInitDate.TabIndex = 40;
            // 
            // labelKeyTip
            // 
            this.labelKeyTip.BackColor = System.Drawing.SystemColors.Info;
            this.labelKeyTip.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelKeyTip.Location = new System.Drawing.Point(195, 9);
            this.labelKeyTip.Name = "labelKeyTip";
            this.labelKeyTip.Size = new System.Drawing.Size(64, 16);
            this.labelKeyTip.TabIndex = 485;
            this.labelKeyTip.Text = "Ctrl+Z";
            this.labelKeyTip.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelKeyTip.Visible = false;
            // 
            // buttonShowReport
            // 
            this.buttonShowReport.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonShowReport.Location = new System.Drawing.Point(432, 370);
            this.buttonShowReport.Name = "buttonShowReport";
            this.buttonShowReport.Size = new System.Drawing.Size(108, 23);
            this.buttonShowReport.TabIndex = 130;
            this.buttonShowReport.Text = "查看初始化结果&W";
            this.buttonShowReport.UseVisualStyleBackColor = true;
            this.buttonShowReport.MouseLeave += new System.EventHandler(this.buttonShowReport_MouseLeave);
            this.buttonShowReport.Click += new System.EventHandler(this.buttonShowReport_Click);
            this.buttonShowReport.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonShowReport_MouseMove);
            this.buttonShowReport.MouseHover += new System.EventHandler(this.buttonShowReport_MouseHover);
            // 
            // buttonManagementStaff
            // 
            this.buttonManagementStaff.Font = new System.Drawing.Font("宋体", 3.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonManagementStaff.Location = new System.Drawing.Point(517, 21);
            this.buttonManagementStaff.Name = "buttonManagementStaff";
            this.buttonManagementStaff.Size = new System.Drawing.Size(21, 20);
            this.buttonManagementStaff.TabIndex = 60;
            this.buttonManagementStaff.Text = "...";
            this.buttonManagementStaff.Click += new System.EventHandler(this.buttonManagementStaff_Click);
            // 
            // comboBoxStaff
            // 
            this.comboBoxStaff.FormattingEnabled = true;
            this.comboBoxStaff.Location = new System.Drawing.Point(418, 21);
            this.comboBoxStaff.Name = "comboBoxStaff";
            this.comboBoxStaff.Size = new System.Drawing.Size(93, 20);
            this.comboBoxStaff.TabIndex = 50;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(371, 25);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(41, 12);
            this.label7.TabIndex = 479;
            this.label7.Text = "经手人";
            this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // comboBoxWarehouse
            // 
            this.comboBoxWarehouse.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxWarehouse.FormattingEnabled = true;
            this.comboBoxWarehouse.Location = new System.Drawing.Point(71, 21);
            this.comboBoxWarehouse.Name = "comboBoxWarehouse";
            this.comboBoxWarehouse.Size = new System.Drawing.Size(124, 20);
            this.comboBoxWarehouse.TabIndex = 20;
            // 
            // buttonManagmentWarehouse
            // 
            this.buttonManagmentWarehouse.Font = new System.Drawing.Font("宋体", 3.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonManagmentWarehouse.Location = new System.Drawing.Point(199, 21);
            this.buttonManagmentWarehouse.Name = "buttonManagmentWarehouse";
            this.buttonManagmentWarehouse.Size = new System.Drawing.Size(21, 20);
            this.buttonManagmentWarehouse.TabIndex = 30;
            this.buttonManagmentWarehouse.Text = "...";
            this.buttonManagmentWarehouse.Click += new System.EventHandler(this.buttonManagmentWarehouse_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 25);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(59, 12);
            this.label1.TabIndex = 476;
            this.label1.Text = "店铺/仓库";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // treeViewCategory
            // 
            this.treeViewCategory.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.treeViewCategory.HideSelection = false;
            this.treeViewCategory.HotTracking = true;
            this.treeViewCategory.Location = new System.Drawing.Point(0, 0);
            this.treeViewCategory.Name = "treeViewCategory";
            this.treeViewCategory.Size = new System.Drawing.Size(239, 391);
            this.treeViewCategory.TabIndex = 90;
            this.treeViewCategory.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeViewCategory_AfterSelect);
            this.treeViewCategory.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.treeViewCategory_NodeMouseClick);
            // 
            // splitContainer1
            // 
            this.splitContainer1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.splitContainer1.Location = new System.Drawing.Point(8, 20);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.treeViewCategory);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.dataGridViewMerchandiseList);
            this.splitContainer1.Panel2.Controls.Add(this.buttonInitMerchandise);
            this.splitContainer1.Panel2.Controls.Add(this.buttonQuit);
            this.splitContainer1.Panel2.Controls.Add(this.buttonInputAmount);
            this.splitContainer1.Panel2.Controls.Add(this.buttonClearAmount);
            this.splitContainer1.Panel2.Controls.Add(this.buttonShowReport);
            this.splitContainer1.Size = new System.Drawing.Size(892, 394);
            this.splitContainer1.SplitterDistance = 239;
            this.splitContainer1.TabIndex = 80;
            this.splitContainer1.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.splitContainer1_SplitterMoved);
            // 
            // dataGridViewMerchandiseList
            // 
            this.dataGridViewMerchandiseList.AllowUserToAddRows = false;
            this.dataGridViewMerchandiseList.AllowUserToDeleteRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            dataGridViewCellStyle1.FormatProvider = new System.Globalization.CultureInfo("zh-CN");
            this.dataGridViewMerchandiseList.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridViewMerchandiseList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridViewMerchandiseList.BackgroundColor = System.Drawing.SystemColors.ActiveCaptionText;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.FormatProvider = new System.Globalization.CultureInfo("zh-CN");
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewMerchandiseList.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dataGridViewMerchandiseList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewMerchandiseList.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.商品名称,
            this.计量单位,
            this.单价,
            this.数量,
            this.商品内码});
            this.dataGridViewMerchandiseList.ContextMenuStrip = this.contextMenuStripMerchandise;
            this.dataGridViewMerchandiseList.Location = new System.Drawing.Point(2, 0);
            this.dataGridViewMerchandiseList.Name = "dataGridViewMerchandiseList";
            this.dataGridViewMerchandiseList.ReadOnly = true;
            this.dataGridViewMerchandiseList.RowTemplate.Height = 23;
            this.dataGridViewMerchandiseList.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.dataGridViewMerchandiseList.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewMerchandiseList.Size = new System.Drawing.Size(646, 364);
            this.dataGridViewMerchandiseList.TabIndex = 100;
            this.dataGridViewMerchandiseList.Text = "dataGridView1";
            this.dataGridViewMerchandiseList.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dataGridViewMerchandiseList_MouseDown);
            this.dataGridViewMerchandiseList.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dataGridViewMerchandiseList_KeyDown);
            this.dataGridViewMerchandiseList.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewMerchandiseList_CellDoubleClick);
            this.dataGridViewMerchandiseList.Sorted += new System.EventHandler(this.dataGridViewMerchandiseList_Sorted);
            this.dataGridViewMerchandiseList.CurrentCellChanged += new System.EventHandler(this.dataGridViewMerchandiseList_CurrentCellChanged);
            this.dataGridViewMerchandiseList.ColumnWidthChanged += new System.Windows.Forms.DataGridViewColumnEventHandler(this.dataGridViewMerchandiseList_ColumnWidthChanged);
            this.dataGridViewMerchandiseList.Resize += new System.EventHandler(this.dataGridViewMerchandiseList_Resize);
            // 
            // 商品名称
            // 
            this.商品名称.DataPropertyName = "商品名称";
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.FormatProvider = new System.Globalization.CultureInfo("zh-CN");
            this.商品名称.DefaultCellStyle = dataGridViewCellStyle3;
            this.商品名称.HeaderText = "商品";
            this.商品名称.Name = "商品名称";
            this.商品名称.ReadOnly = true;
            this.商品名称.Width = 400;
            // 
            // 计量单位
            // 
            this.计量单位.DataPropertyName = "计量单位";
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.计量单位.DefaultCellStyle = dataGridViewCellStyle4;
            this.计量单位.HeaderText = "单位";
            this.计量单位.Name = "计量单位";
            this.计量单位.ReadOnly = true;
            // 
            // 单价
            // 
            this.单价.DataPropertyName = "单价";
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle5.Format = "0.00####";
            dataGridViewCellStyle5.NullValue = null;
            this.单价.DefaultCellStyle = dataGridViewCellStyle5;
            this.单价.HeaderText = "单价";
            this.单价.Name = "单价";
            this.单价.ReadOnly = true;
            this.单价.Width = 150;
            // 
            // 数量
            // 
            this.数量.DataPropertyName = "数量";
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle6.Format = "0.######";
            this.数量.DefaultCellStyle = dataGridViewCellStyle6;
            this.数量.HeaderText = "初始化数量";
            this.数量.Name = "数量";
            this.数量.ReadOnly = true;
            this.数量.Width = 150;
            // 
            // 商品内码
            // 
            this.商品内码.DataPropertyName = "商品内码";
            this.商品内码.HeaderText = "商品内码";
            this.商品内码.Name = "商品内码";
            this.商品内码.ReadOnly = true;
            this.商品内码.Visible = false;
            this.商品内码.Width = 5;
            // 
            // buttonInitMerchandise
            // 
            this.buttonInitMerchandise.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonInitMerchandise.Location = new System.Drawing.Point(108, 370);
            this.buttonInitMerchandise.Name = "buttonInitMerchandise";
            this.buttonInitMerchandise.Size = new System.Drawing.Size(108, 23);
            this.buttonInitMerchandise.TabIndex = 108;
            this.buttonInitMerchandise.Text = "初始化单个商品&S";
            this.buttonInitMerchandise.UseVisualStyleBackColor = true;
            this.buttonInitMerchandise.MouseLeave += new System.EventHandler(this.buttonInitMerchandise_MouseLeave);
            this.buttonInitMerchandise.Click += new System.EventHandler(this.buttonInitMerchandise_Click);
            this.buttonInitMerchandise.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonInitMerchandise_MouseMove);
            this.buttonInitMerchandise.MouseHover += new System.EventHandler(this.buttonInitMerchandise_MouseHover);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(226, 25);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(29, 12);
            this.label4.TabIndex = 477;
            this.label4.Text = "日期";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // groupBox2
            // 
            this.groupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox2.Controls.Add(this.splitContainer1);
            this.groupBox2.Location = new System.Drawing.Point(11, 89);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(906, 420);
            this.groupBox2.TabIndex = 70;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "初始化详细信息";
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.dateTimePickerInitDate);
            this.groupBox1.Controls.Add(this.buttonManagementStaff);
            this.groupBox1.Controls.Add(this.comboBoxStaff);
            this.groupBox1.Controls.Add(this.label7);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.comboBoxWarehouse);
            this.groupBox1.Controls.Add(this.buttonManagmentWarehouse);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Location = new System.Drawing.Point(11, 32);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(906, 51);
            this.groupBox1.TabIndex = 10;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "初始化基本信息";
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(386, 9);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(155, 17);
            this.label2.TabIndex = 484;
            this.label2.Text = "商品库存初始化";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // statusStripDetail
            // 
            this.statusStripDetail.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabelDetail});
            this.statusStripDetail.Location = new System.Drawing.Point(0, 517);
            this.statusStripDetail.Name = "statusStripDetail";
            this.statusStripDetail.Size = new System.Drawing.Size(928, 22);
            this.statusStripDetail.TabIndex = 486;
            this.statusStripDetail.Text = "statusStrip1";
            // 
            // toolStripStatusLabelDetail
            // 
            this.toolStripStatusLabelDetail.Name = "toolStripStatusLabelDetail";
            this.toolStripStatusLabelDetail.Size = new System.Drawing.Size(53, 17);
            this.toolStripStatusLabelDetail.Text = "提示信息";
            // 
            // FormInputInitStorageBalance2
            // 
            this.ClientSize = new System.Drawing.Size(928, 539);
            this.Controls.Add(this.labelKeyTip);
            this.Controls.Add(this.statusStripDetail);
            this.Controls.Add(this.buttonPrintList);
            this.Controls.Add(this.buttonCountAmount);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.label2);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(934, 571);
            this.Name = "FormInputInitStorageBalance2";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "商品库存初始化";
            this.Activated += new System.EventHandler(this.FormInputInitStorageBalance2_Activated);
            this.Load += new System.EventHandler(this.FormInputInitStorageBalance2_Load);
            this.contextMenuStripMerchandise.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewMerchandiseList)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.statusStripDetail.ResumeLayout(false);
            this.statusStripDetail.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button buttonPrintList;
        private System.Windows.Forms.Button buttonClearAmount;
        private System.Windows.Forms.Button buttonCountAmount;
        private System.Windows.Forms.Button buttonInputAmount;
        private System.Windows.Forms.Button buttonQuit;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripMerchandise;
        private System.Windows.Forms.ToolStripMenuItem 输入初始化数量ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 删除初始化数量ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 删除商品基本信息ToolStripMenuItem;
        private System.Windows.Forms.DateTimePicker dateTimePickerInitDate;
        private System.Windows.Forms.Label labelKeyTip;
        private System.Windows.Forms.Button buttonShowReport;
        private System.Windows.Forms.Button buttonManagementStaff;
        private System.Windows.Forms.ComboBox comboBoxStaff;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.ComboBox comboBoxWarehouse;
        private System.Windows.Forms.Button buttonManagmentWarehouse;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TreeView treeViewCategory;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.DataGridView dataGridViewMerchandiseList;
        private System.Windows.Forms.DataGridViewTextBoxColumn 商品名称;
        private System.Windows.Forms.DataGridViewTextBoxColumn 计量单位;
        private System.Windows.Forms.DataGridViewTextBoxColumn 单价;
        private System.Windows.Forms.DataGridViewTextBoxColumn 数量;
        private System.Windows.Forms.DataGridViewTextBoxColumn 商品内码;
        private System.Windows.Forms.StatusStrip statusStripDetail;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabelDetail;
        private System.Windows.Forms.Button buttonInitMerchandise;
    }
}
