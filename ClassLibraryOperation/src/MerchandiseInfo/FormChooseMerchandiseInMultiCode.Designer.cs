namespace ClassLibraryOperation.MerchandiseInfo
{
    partial class FormChooseMerchandiseInMultiCode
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
            System.Windows.Forms.DataGridViewCellStyle headerCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle nameCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormChooseMerchandiseInMultiCode));
            this.buttonChoose = new System.Windows.Forms.Button();
            this.dataGridViewList = new System.Windows.Forms.DataGridView();
            this.商品编号 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.商品名称 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.计量单位 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.规格 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.型号 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.尺码 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.颜色 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.品牌 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.厂商 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.buttoncancel = new System.Windows.Forms.Button();
            this.labelKeyTip = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewList)).BeginInit();
            this.SuspendLayout();
            // 
            // buttonChoose
            // 
            this.buttonChoose.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonChoose.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonChoose.Location = new System.Drawing.Point(201, 422);
            this.buttonChoose.Name = "buttonChoose";
            this.buttonChoose.Size = new System.Drawing.Size(97, 23);
            this.buttonChoose.TabIndex = 5;
            this.buttonChoose.Text = "选择&S";
            this.buttonChoose.MouseLeave += new System.EventHandler(this.buttonChoose_MouseLeave);
            this.buttonChoose.Click += new System.EventHandler(this.buttonChoose_Click);
            this.buttonChoose.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonChoose_MouseMove);
            this.buttonChoose.MouseHover += new System.EventHandler(this.buttonChoose_MouseHover);
            // 
            // dataGridViewList
            // 
            this.dataGridViewList.AllowUserToAddRows = false;
            this.dataGridViewList.AllowUserToDeleteRows = false;
            this.dataGridViewList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridViewList.BackgroundColor = System.Drawing.SystemColors.ActiveCaptionText;
            headerCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            headerCellStyle.BackColor = System.Drawing.SystemColors.Control;
            headerCellStyle.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            headerCellStyle.ForeColor = System.Drawing.SystemColors.WindowText;
            headerCellStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            headerCellStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            headerCellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewList.ColumnHeadersDefaultCellStyle = headerCellStyle;
            this.dataGridViewList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewList.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.商品编号,
            this.商品名称,
            this.计量单位,
            this.规格,
            this.型号,
            this.尺码,
            this.颜色,
            this.品牌,
            this.厂商});
            this.dataGridViewList.Location = new System.Drawing.Point(8, 8);
            this.dataGridViewList.Name = "dataGridViewList";
            this.dataGridViewList.ReadOnly = true;
            this.dataGridViewList.RowHeadersVisible = false;
            this.dataGridViewList.RowTemplate.Height = 23;
            this.dataGridViewList.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.dataGridViewList.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewList.Size = new System.Drawing.Size(703, 408);
            this.dataGridViewList.TabIndex = 1;
            this.dataGridViewList.Text = "dataGridView1";
            this.dataGridViewList.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dataGridViewList_MouseDown);
            this.dataGridViewList.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dataGridViewList_KeyDown);
            this.dataGridViewList.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewList_CellDoubleClick);
            this.dataGridViewList.Sorted += new System.EventHandler(this.dataGridViewList_Sorted);
            this.dataGridViewList.ColumnWidthChanged += new System.Windows.Forms.DataGridViewColumnEventHandler(this.dataGridViewList_ColumnWidthChanged);
            // 
            // 商品编号
            // 
            this.商品编号.DataPropertyName = "商品编号";
            this.商品编号.HeaderText = "商品编号";
            this.商品编号.Name = "商品编号";
            this.商品编号.ReadOnly = true;
            this.商品编号.Width = 200;
            // 
            // 商品名称
            // 
            this.商品名称.DataPropertyName = "商品名称";
            nameCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            nameCellStyle.FormatProvider = new System.Globalization.CultureInfo("zh-CN");
            this.商品名称.DefaultCellStyle = nameCellStyle;
            this.商品名称.HeaderText = "商品名称";
            this.商品名称.Name = "商品名称";
            this.商品名称.ReadOnly = true;
            this.商品名称.Width = 200;
            // 
            // 计量单位
            // 
            this.计量单位.DataPropertyName = "计量单位";
            this.计量单位.HeaderText = "单位";
            this.计量单位.Name = "计量单位";
            this.计量单位.ReadOnly = true;
            // 
            // 规格
            // 
            this.规格.DataPropertyName = "规格";
            this.规格.HeaderText = "规格";
            this.规格.Name = "规格";
            this.规格.ReadOnly = true;
            // 
            // 型号
            // 
            this.型号.DataPropertyName = "型号";
            this.型号.HeaderText = "型号";
            this.型号.Name = "型号";
            this.型号.ReadOnly = true;
            // 
            // 尺码
            // 
            this.尺码.DataPropertyName = "尺码";
            this.尺码.HeaderText = "尺码";
            this.尺码.Name = "尺码";
            this.尺码.ReadOnly = true;
            // 
            // 颜色
            // 
            this.颜色.DataPropertyName = "颜色";
            this.颜色.HeaderText = "颜色";
            this.颜色.Name = "颜色";
            this.颜色.ReadOnly = true;
            // 
            // 品牌
            // 
            this.品牌.DataPropertyName = "品牌";
            this.品牌.HeaderText = "品牌";
            this.品牌.Name = "品牌";
            this.品牌.ReadOnly = true;
            // 
            // 厂商
            // 
            this.厂商.DataPropertyName = "厂商";
            this.厂商.HeaderText = "厂商";
            this.厂商.Name = "厂商";
            this.厂商.ReadOnly = true;
            // 
            // buttoncancel
            // 
            this.buttoncancel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.buttoncancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttoncancel.Location = new System.Drawing.Point(425, 422);
            this.buttoncancel.Name = "buttoncancel";
            this.buttoncancel.Size = new System.Drawing.Size(97, 23);
            this.buttoncancel.TabIndex = 6;
            this.buttoncancel.Text = "取消&Q";
            this.buttoncancel.MouseLeave += new System.EventHandler(this.buttoncancel_MouseLeave);
            this.buttoncancel.Click += new System.EventHandler(this.buttoncancel_Click);
            this.buttoncancel.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttoncancel_MouseMove);
            this.buttoncancel.MouseHover += new System.EventHandler(this.buttoncancel_MouseHover);
            // 
            // labelKeyTip
            // 
            this.labelKeyTip.BackColor = System.Drawing.SystemColors.Info;
            this.labelKeyTip.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelKeyTip.Location = new System.Drawing.Point(615, 422);
            this.labelKeyTip.Name = "labelKeyTip";
            this.labelKeyTip.Size = new System.Drawing.Size(64, 16);
            this.labelKeyTip.TabIndex = 71;
            this.labelKeyTip.Text = "Ctrl+Z";
            this.labelKeyTip.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelKeyTip.Visible = false;
            // 
            // FormChooseMerchandiseInMultiCode
            // 
            this.AcceptButton = this.buttonChoose;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttoncancel;
            this.ClientSize = new System.Drawing.Size(719, 453);
            this.ControlBox = false;
            this.Controls.Add(this.labelKeyTip);
            this.Controls.Add(this.buttoncancel);
            this.Controls.Add(this.dataGridViewList);
            this.Controls.Add(this.buttonChoose);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormChooseMerchandiseInMultiCode";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "请选择商品";
            this.Load += new System.EventHandler(this.FormChooseMerchandiseInMultiCode_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewList)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Button buttonChoose;
        private System.Windows.Forms.DataGridView dataGridViewList;
        private System.Windows.Forms.Button buttoncancel;
        private System.Windows.Forms.DataGridViewTextBoxColumn 商品编号;
        private System.Windows.Forms.DataGridViewTextBoxColumn 商品名称;
        private System.Windows.Forms.DataGridViewTextBoxColumn 计量单位;
        private System.Windows.Forms.DataGridViewTextBoxColumn 规格;
        private System.Windows.Forms.DataGridViewTextBoxColumn 型号;
        private System.Windows.Forms.DataGridViewTextBoxColumn 尺码;
        private System.Windows.Forms.DataGridViewTextBoxColumn 颜色;
        private System.Windows.Forms.DataGridViewTextBoxColumn 品牌;
        private System.Windows.Forms.DataGridViewTextBoxColumn 厂商;
        private System.Windows.Forms.Label labelKeyTip;
    }
}
