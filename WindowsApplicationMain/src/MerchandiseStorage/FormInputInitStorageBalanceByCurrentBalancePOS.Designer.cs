namespace WindowsApplicationMain.MerchandiseStorage
{
    partial class FormInputInitStorageBalanceByCurrentBalancePOS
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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormInputInitStorageBalanceByCurrentBalancePOS));
            this.buttonDeleteDetail = new System.Windows.Forms.Button();
            this.dataGridViewList = new System.Windows.Forms.DataGridView();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.textBoxStaffName = new System.Windows.Forms.TextBox();
            this.textBoxWarehouseName = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.dateTimePickerCheckDate = new System.Windows.Forms.DateTimePicker();
            this.label4 = new System.Windows.Forms.Label();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.tabControlLeft = new System.Windows.Forms.TabControl();
            this.tabPage4 = new System.Windows.Forms.TabPage();
            this.buttonRefreshCureentAmount = new System.Windows.Forms.Button();
            this.labelWarehouseName = new System.Windows.Forms.Label();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.tabControl2 = new System.Windows.Forms.TabControl();
            this.tabPage5 = new System.Windows.Forms.TabPage();
            this.textBoxMerchandiseCode1 = new System.Windows.Forms.TextBox();
            this.buttonSelectMerchandise1 = new System.Windows.Forms.Button();
            this.buttonInputAmount = new System.Windows.Forms.Button();
            this.labelMerchandise1 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.商品名称 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.计量单位 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.单价 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.当前数量 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.数量 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewList)).BeginInit();
            this.tabPage3.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.tabControlLeft.SuspendLayout();
            this.tabPage4.SuspendLayout();
            this.tabControl2.SuspendLayout();
            this.tabPage5.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonDeleteDetail
            // 
            this.buttonDeleteDetail.Location = new System.Drawing.Point(39, 64);
            this.buttonDeleteDetail.Name = "buttonDeleteDetail";
            this.buttonDeleteDetail.Size = new System.Drawing.Size(97, 23);
            this.buttonDeleteDetail.TabIndex = 17;
            this.buttonDeleteDetail.Text = "删除商品";
            this.buttonDeleteDetail.UseVisualStyleBackColor = true;
            this.buttonDeleteDetail.Click += new System.EventHandler(this.buttonDeleteDetail_Click);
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
            this.商品名称,
            this.计量单位,
            this.单价,
            this.当前数量,
            this.数量});
            this.dataGridViewList.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.dataGridViewList.Location = new System.Drawing.Point(3, 34);
            this.dataGridViewList.MultiSelect = false;
            this.dataGridViewList.Name = "dataGridViewList";
            this.dataGridViewList.RowTemplate.Height = 23;
            this.dataGridViewList.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.dataGridViewList.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewList.Size = new System.Drawing.Size(471, 434);
            this.dataGridViewList.TabIndex = 33;
            this.dataGridViewList.Text = "dataGridView1";
            this.dataGridViewList.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dataGridViewList_MouseDown);
            this.dataGridViewList.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewList_CellDoubleClick);
            this.dataGridViewList.Sorted += new System.EventHandler(this.dataGridViewList_Sorted);
            this.dataGridViewList.ColumnWidthChanged += new System.Windows.Forms.DataGridViewColumnEventHandler(this.dataGridViewList_ColumnWidthChanged);
            this.dataGridViewList.Resize += new System.EventHandler(this.dataGridViewList_Resize);
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.textBoxStaffName);
            this.tabPage3.Controls.Add(this.textBoxWarehouseName);
            this.tabPage3.Controls.Add(this.label7);
            this.tabPage3.Controls.Add(this.label1);
            this.tabPage3.Controls.Add(this.dateTimePickerCheckDate);
            this.tabPage3.Controls.Add(this.label4);
            this.tabPage3.Location = new System.Drawing.Point(4, 21);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage3.Size = new System.Drawing.Size(171, 471);
            this.tabPage3.TabIndex = 0;
            this.tabPage3.Text = "基本信息";
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // textBoxStaffName
            // 
            this.textBoxStaffName.Enabled = false;
            this.textBoxStaffName.Location = new System.Drawing.Point(13, 126);
            this.textBoxStaffName.Name = "textBoxStaffName";
            this.textBoxStaffName.Size = new System.Drawing.Size(149, 21);
            this.textBoxStaffName.TabIndex = 468;
            this.textBoxStaffName.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // textBoxWarehouseName
            // 
            this.textBoxWarehouseName.Enabled = false;
            this.textBoxWarehouseName.Location = new System.Drawing.Point(13, 77);
            this.textBoxWarehouseName.Name = "textBoxWarehouseName";
            this.textBoxWarehouseName.Size = new System.Drawing.Size(149, 21);
            this.textBoxWarehouseName.TabIndex = 461;
            this.textBoxWarehouseName.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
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
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(11, 57);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(120, 17);
            this.label1.TabIndex = 449;
            this.label1.Text = "初始化店铺/仓库";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // dateTimePickerCheckDate
            // 
            this.dateTimePickerCheckDate.Location = new System.Drawing.Point(13, 30);
            this.dateTimePickerCheckDate.Name = "dateTimePickerCheckDate";
            this.dateTimePickerCheckDate.Size = new System.Drawing.Size(149, 21);
            this.dateTimePickerCheckDate.TabIndex = 2;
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
            // splitContainer1
            // 
            this.splitContainer1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.splitContainer1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainer1.IsSplitterFixed = true;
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
            this.splitContainer1.Size = new System.Drawing.Size(672, 498);
            this.splitContainer1.SplitterDistance = 181;
            this.splitContainer1.TabIndex = 476;
            // 
            // tabControlLeft
            // 
            this.tabControlLeft.Controls.Add(this.tabPage3);
            this.tabControlLeft.Controls.Add(this.tabPage4);
            this.tabControlLeft.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlLeft.Location = new System.Drawing.Point(0, 0);
            this.tabControlLeft.Name = "tabControlLeft";
            this.tabControlLeft.SelectedIndex = 0;
            this.tabControlLeft.Size = new System.Drawing.Size(179, 496);
            this.tabControlLeft.TabIndex = 1;
            // 
            // tabPage4
            // 
            this.tabPage4.Controls.Add(this.buttonRefreshCureentAmount);
            this.tabPage4.Controls.Add(this.labelWarehouseName);
            this.tabPage4.Controls.Add(this.buttonCancel);
            this.tabPage4.Controls.Add(this.buttonDeleteDetail);
            this.tabPage4.Location = new System.Drawing.Point(4, 21);
            this.tabPage4.Name = "tabPage4";
            this.tabPage4.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage4.Size = new System.Drawing.Size(171, 471);
            this.tabPage4.TabIndex = 1;
            this.tabPage4.Text = "操作";
            this.tabPage4.UseVisualStyleBackColor = true;
            // 
            // buttonRefreshCureentAmount
            // 
            this.buttonRefreshCureentAmount.Location = new System.Drawing.Point(39, 35);
            this.buttonRefreshCureentAmount.Name = "buttonRefreshCureentAmount";
            this.buttonRefreshCureentAmount.Size = new System.Drawing.Size(97, 23);
            this.buttonRefreshCureentAmount.TabIndex = 15;
            this.buttonRefreshCureentAmount.Text = "刷新当前数量";
            this.buttonRefreshCureentAmount.UseVisualStyleBackColor = true;
            this.buttonRefreshCureentAmount.Click += new System.EventHandler(this.buttonRefreshCureentAmount_Click);
            // 
            // labelWarehouseName
            // 
            this.labelWarehouseName.Location = new System.Drawing.Point(10, 9);
            this.labelWarehouseName.Name = "labelWarehouseName";
            this.labelWarehouseName.Size = new System.Drawing.Size(155, 23);
            this.labelWarehouseName.TabIndex = 459;
            this.labelWarehouseName.Text = "店铺/仓库";
            this.labelWarehouseName.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(39, 93);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(97, 23);
            this.buttonCancel.TabIndex = 19;
            this.buttonCancel.Text = "关闭";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // tabControl2
            // 
            this.tabControl2.Controls.Add(this.tabPage5);
            this.tabControl2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl2.Location = new System.Drawing.Point(0, 0);
            this.tabControl2.Name = "tabControl2";
            this.tabControl2.SelectedIndex = 0;
            this.tabControl2.Size = new System.Drawing.Size(485, 496);
            this.tabControl2.TabIndex = 23;
            this.tabControl2.Resize += new System.EventHandler(this.tabControl2_Resize);
            // 
            // tabPage5
            // 
            this.tabPage5.Controls.Add(this.dataGridViewList);
            this.tabPage5.Controls.Add(this.textBoxMerchandiseCode1);
            this.tabPage5.Controls.Add(this.buttonSelectMerchandise1);
            this.tabPage5.Controls.Add(this.buttonInputAmount);
            this.tabPage5.Controls.Add(this.labelMerchandise1);
            this.tabPage5.Location = new System.Drawing.Point(4, 21);
            this.tabPage5.Name = "tabPage5";
            this.tabPage5.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage5.Size = new System.Drawing.Size(477, 471);
            this.tabPage5.TabIndex = 0;
            this.tabPage5.Text = "盘点信息";
            this.tabPage5.UseVisualStyleBackColor = true;
            // 
            // textBoxMerchandiseCode1
            // 
            this.textBoxMerchandiseCode1.Enabled = false;
            this.textBoxMerchandiseCode1.Location = new System.Drawing.Point(52, 6);
            this.textBoxMerchandiseCode1.Name = "textBoxMerchandiseCode1";
            this.textBoxMerchandiseCode1.Size = new System.Drawing.Size(187, 21);
            this.textBoxMerchandiseCode1.TabIndex = 25;
            this.textBoxMerchandiseCode1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.textBoxMerchandiseCode1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxMerchandiseCode1_KeyDown);
            // 
            // buttonSelectMerchandise1
            // 
            this.buttonSelectMerchandise1.Enabled = false;
            this.buttonSelectMerchandise1.Font = new System.Drawing.Font("宋体", 3.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonSelectMerchandise1.Location = new System.Drawing.Point(244, 6);
            this.buttonSelectMerchandise1.Name = "buttonSelectMerchandise1";
            this.buttonSelectMerchandise1.Size = new System.Drawing.Size(21, 20);
            this.buttonSelectMerchandise1.TabIndex = 27;
            this.buttonSelectMerchandise1.Text = "...";
            this.buttonSelectMerchandise1.Click += new System.EventHandler(this.buttonSelectMerchandise1_Click);
            // 
            // buttonInputAmount
            // 
            this.buttonInputAmount.Enabled = false;
            this.buttonInputAmount.Location = new System.Drawing.Point(280, 5);
            this.buttonInputAmount.Name = "buttonInputAmount";
            this.buttonInputAmount.Size = new System.Drawing.Size(93, 23);
            this.buttonInputAmount.TabIndex = 29;
            this.buttonInputAmount.Text = "输入当前数量";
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
            // label6
            // 
            this.label6.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label6.Location = new System.Drawing.Point(247, 7);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(202, 17);
            this.label6.TabIndex = 475;
            this.label6.Text = "商品库存初始化详细信息 - POS";
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // 商品名称
            // 
            this.商品名称.DataPropertyName = "商品名称";
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.FormatProvider = new System.Globalization.CultureInfo("zh-CN");
            this.商品名称.DefaultCellStyle = dataGridViewCellStyle3;
            this.商品名称.HeaderText = "商品简称";
            this.商品名称.Name = "商品名称";
            this.商品名称.ReadOnly = true;
            // 
            // 计量单位
            // 
            this.计量单位.DataPropertyName = "计量单位";
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.计量单位.DefaultCellStyle = dataGridViewCellStyle4;
            this.计量单位.HeaderText = "单位";
            this.计量单位.Name = "计量单位";
            this.计量单位.ReadOnly = true;
            this.计量单位.Width = 50;
            // 
            // 单价
            // 
            this.单价.DataPropertyName = "单价";
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle5.Format = "C2";
            dataGridViewCellStyle5.NullValue = null;
            this.单价.DefaultCellStyle = dataGridViewCellStyle5;
            this.单价.HeaderText = "单价";
            this.单价.Name = "单价";
            this.单价.ReadOnly = true;
            // 
            // 当前数量
            // 
            this.当前数量.DataPropertyName = "当前数量";
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle6.Format = "0.########";
            this.当前数量.DefaultCellStyle = dataGridViewCellStyle6;
            this.当前数量.HeaderText = "当前数量";
            this.当前数量.Name = "当前数量";
            this.当前数量.ReadOnly = true;
            // 
            // 数量
            // 
            this.数量.DataPropertyName = "数量";
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle7.Format = "0.########";
            this.数量.DefaultCellStyle = dataGridViewCellStyle7;
            this.数量.HeaderText = "初始化数量";
            this.数量.Name = "数量";
            this.数量.ReadOnly = true;
            // 
            // FormInputInitStorageBalanceByCurrentBalancePOS
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(696, 535);
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.label6);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FormInputInitStorageBalanceByCurrentBalancePOS";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "商品库存初始化详细信息 - POS";
            this.Activated += new System.EventHandler(this.FormInputInitStorageBalanceByCurrentBalancePOS_Activated);
            this.Load += new System.EventHandler(this.FormInputInitStorageBalanceByCurrentBalancePOS_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewList)).EndInit();
            this.tabPage3.ResumeLayout(false);
            this.tabPage3.PerformLayout();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.tabControlLeft.ResumeLayout(false);
            this.tabPage4.ResumeLayout(false);
            this.tabControl2.ResumeLayout(false);
            this.tabPage5.ResumeLayout(false);
            this.tabPage5.PerformLayout();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Button buttonDeleteDetail;
        private System.Windows.Forms.DataGridView dataGridViewList;
        private System.Windows.Forms.TabPage tabPage3;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.DateTimePicker dateTimePickerCheckDate;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.TabControl tabControlLeft;
        private System.Windows.Forms.TabPage tabPage4;
        private System.Windows.Forms.Button buttonRefreshCureentAmount;
        private System.Windows.Forms.Label labelWarehouseName;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.TabControl tabControl2;
        private System.Windows.Forms.TabPage tabPage5;
        private System.Windows.Forms.TextBox textBoxMerchandiseCode1;
        private System.Windows.Forms.Button buttonSelectMerchandise1;
        private System.Windows.Forms.Button buttonInputAmount;
        private System.Windows.Forms.Label labelMerchandise1;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox textBoxStaffName;
        private System.Windows.Forms.TextBox textBoxWarehouseName;
        private System.Windows.Forms.DataGridViewTextBoxColumn 商品名称;
        private System.Windows.Forms.DataGridViewTextBoxColumn 计量单位;
        private System.Windows.Forms.DataGridViewTextBoxColumn 单价;
        private System.Windows.Forms.DataGridViewTextBoxColumn 当前数量;
        private System.Windows.Forms.DataGridViewTextBoxColumn 数量;
    }
}
