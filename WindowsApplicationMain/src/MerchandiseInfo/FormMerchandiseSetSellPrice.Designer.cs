namespace WindowsApplicationMain.MerchandiseInfo
{
    partial class FormMerchandiseSetSellPrice
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormMerchandiseSetSellPrice));
            this.groupBoxMerchandiseInfo = new System.Windows.Forms.GroupBox();
            this.textBoxLowPrice = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.textBoxRetailPrice = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.textBoxUnit = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.textBoxMerchandiseName = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.dataGridViewList = new System.Windows.Forms.DataGridView();
            this.会员等级 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.会员价 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.BTSave = new System.Windows.Forms.Button();
            this.BTCancle = new System.Windows.Forms.Button();
            this.groupBoxMemberPriceInfo = new System.Windows.Forms.GroupBox();
            this.radioButtonNoIntegral = new System.Windows.Forms.RadioButton();
            this.label15 = new System.Windows.Forms.Label();
            this.textBoxIntegralPrice = new System.Windows.Forms.TextBox();
            this.radioButtonIntegral = new System.Windows.Forms.RadioButton();
            this.labelKeyTip = new System.Windows.Forms.Label();
            this.groupBoxMerchandiseInfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewList)).BeginInit();
            this.groupBoxMemberPriceInfo.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxMerchandiseInfo
            // 
            this.groupBoxMerchandiseInfo.Controls.Add(this.textBoxLowPrice);
            this.groupBoxMerchandiseInfo.Controls.Add(this.label6);
            this.groupBoxMerchandiseInfo.Controls.Add(this.textBoxRetailPrice);
            this.groupBoxMerchandiseInfo.Controls.Add(this.label5);
            this.groupBoxMerchandiseInfo.Controls.Add(this.textBoxUnit);
            this.groupBoxMerchandiseInfo.Controls.Add(this.label3);
            this.groupBoxMerchandiseInfo.Controls.Add(this.textBoxMerchandiseName);
            this.groupBoxMerchandiseInfo.Controls.Add(this.label2);
            this.groupBoxMerchandiseInfo.Location = new System.Drawing.Point(12, 12);
            this.groupBoxMerchandiseInfo.Name = "groupBoxMerchandiseInfo";
            this.groupBoxMerchandiseInfo.Size = new System.Drawing.Size(348, 157);
            this.groupBoxMerchandiseInfo.TabIndex = 5;
            this.groupBoxMerchandiseInfo.TabStop = false;
            this.groupBoxMerchandiseInfo.Text = "商品信息";
            // 
            // textBoxLowPrice
            // 
            this.textBoxLowPrice.Enabled = false;
            this.textBoxLowPrice.Location = new System.Drawing.Point(65, 125);
            this.textBoxLowPrice.Name = "textBoxLowPrice";
            this.textBoxLowPrice.Size = new System.Drawing.Size(111, 21);
            this.textBoxLowPrice.TabIndex = 70;
            this.textBoxLowPrice.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.textBoxLowPrice.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxLowPrice_KeyDown);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(6, 129);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(53, 12);
            this.label6.TabIndex = 121;
            this.label6.Text = "最低售价";
            // 
            // textBoxRetailPrice
            // 
            this.textBoxRetailPrice.Enabled = false;
            this.textBoxRetailPrice.Location = new System.Drawing.Point(65, 98);
            this.textBoxRetailPrice.Name = "textBoxRetailPrice";
            this.textBoxRetailPrice.Size = new System.Drawing.Size(111, 21);
            this.textBoxRetailPrice.TabIndex = 60;
            this.textBoxRetailPrice.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.textBoxRetailPrice.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxRetailPrice_KeyDown);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(12, 102);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(41, 12);
            this.label5.TabIndex = 119;
            this.label5.Text = "零售价";
            // 
            // textBoxUnit
            // 
            this.textBoxUnit.Enabled = false;
            this.textBoxUnit.Location = new System.Drawing.Point(65, 71);
            this.textBoxUnit.Name = "textBoxUnit";
            this.textBoxUnit.ReadOnly = true;
            this.textBoxUnit.Size = new System.Drawing.Size(111, 21);
            this.textBoxUnit.TabIndex = 40;
            this.textBoxUnit.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(6, 75);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(53, 12);
            this.label3.TabIndex = 115;
            this.label3.Text = "计量单位";
            // 
            // textBoxMerchandiseName
            // 
            this.textBoxMerchandiseName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxMerchandiseName.Enabled = false;
            this.textBoxMerchandiseName.Location = new System.Drawing.Point(65, 15);
            this.textBoxMerchandiseName.Multiline = true;
            this.textBoxMerchandiseName.Name = "textBoxMerchandiseName";
            this.textBoxMerchandiseName.ReadOnly = true;
            this.textBoxMerchandiseName.Size = new System.Drawing.Size(277, 50);
            this.textBoxMerchandiseName.TabIndex = 30;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(18, 34);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(29, 12);
            this.label2.TabIndex = 113;
            this.label2.Text = "商品";
            // 
            // dataGridViewList
            // 
            this.dataGridViewList.AllowUserToAddRows = false;
            this.dataGridViewList.AllowUserToDeleteRows = false;
            this.dataGridViewList.AllowUserToResizeRows = false;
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
            this.会员等级,
            this.会员价});
            this.dataGridViewList.Location = new System.Drawing.Point(8, 94);
            this.dataGridViewList.MultiSelect = false;
            this.dataGridViewList.Name = "dataGridViewList";
            this.dataGridViewList.ReadOnly = true;
            this.dataGridViewList.RowHeadersVisible = false;
            this.dataGridViewList.RowTemplate.Height = 23;
            this.dataGridViewList.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.dataGridViewList.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewList.Size = new System.Drawing.Size(334, 155);
            this.dataGridViewList.TabIndex = 300;
            this.dataGridViewList.Text = "dataGridView1";
            this.dataGridViewList.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dataGridViewList_KeyDown);
            this.dataGridViewList.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewList_CellDoubleClick);
            this.dataGridViewList.ColumnWidthChanged += new System.Windows.Forms.DataGridViewColumnEventHandler(this.dataGridViewList_ColumnWidthChanged);
            this.dataGridViewList.Resize += new System.EventHandler(this.dataGridViewList_Resize);
            // 
            // 会员等级
            // 
            this.会员等级.DataPropertyName = "会员等级";
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.会员等级.DefaultCellStyle = dataGridViewCellStyle3;
            this.会员等级.HeaderText = "会员等级";
            this.会员等级.Name = "会员等级";
            this.会员等级.ReadOnly = true;
            // 
            // 会员价
            // 
            this.会员价.DataPropertyName = "会员价";
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle4.Format = "0.00####";
            dataGridViewCellStyle4.NullValue = null;
            this.会员价.DefaultCellStyle = dataGridViewCellStyle4;
            this.会员价.HeaderText = "会员价";
            this.会员价.Name = "会员价";
            this.会员价.ReadOnly = true;
            // 
            // BTSave
            // 
            this.BTSave.Location = new System.Drawing.Point(129, 436);
            this.BTSave.Name = "BTSave";
            this.BTSave.Size = new System.Drawing.Size(101, 23);
            this.BTSave.TabIndex = 15;
            this.BTSave.Text = "保存并退出&S";
            this.BTSave.UseVisualStyleBackColor = true;
            this.BTSave.MouseLeave += new System.EventHandler(this.BTSave_MouseLeave);
            this.BTSave.Click += new System.EventHandler(this.BTSave_Click);
            this.BTSave.MouseMove += new System.Windows.Forms.MouseEventHandler(this.BTSave_MouseMove);
            this.BTSave.MouseHover += new System.EventHandler(this.BTSave_MouseHover);
            // 
            // BTCancle
            // 
            this.BTCancle.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.BTCancle.Location = new System.Drawing.Point(253, 436);
            this.BTCancle.Name = "BTCancle";
            this.BTCancle.Size = new System.Drawing.Size(101, 23);
            this.BTCancle.TabIndex = 20;
            this.BTCancle.Text = "取消&C";
            this.BTCancle.UseVisualStyleBackColor = true;
            this.BTCancle.MouseLeave += new System.EventHandler(this.BTCancle_MouseLeave);
            this.BTCancle.Click += new System.EventHandler(this.BTCancle_Click);
            this.BTCancle.MouseMove += new System.Windows.Forms.MouseEventHandler(this.BTCancle_MouseMove);
            this.BTCancle.MouseHover += new System.EventHandler(this.BTCancle_MouseHover);
            // 
            // groupBoxMemberPriceInfo
            // 
            this.groupBoxMemberPriceInfo.Controls.Add(this.radioButtonNoIntegral);
            this.groupBoxMemberPriceInfo.Controls.Add(this.label15);
            this.groupBoxMemberPriceInfo.Controls.Add(this.textBoxIntegralPrice);
            this.groupBoxMemberPriceInfo.Controls.Add(this.radioButtonIntegral);
            this.groupBoxMemberPriceInfo.Controls.Add(this.dataGridViewList);
            this.groupBoxMemberPriceInfo.Location = new System.Drawing.Point(12, 175);
            this.groupBoxMemberPriceInfo.Name = "groupBoxMemberPriceInfo";
            this.groupBoxMemberPriceInfo.Size = new System.Drawing.Size(348, 255);
            this.groupBoxMemberPriceInfo.TabIndex = 10;
            this.groupBoxMemberPriceInfo.TabStop = false;
            this.groupBoxMemberPriceInfo.Text = "会员价格信息";
            // 
            // radioButtonNoIntegral
            // 
            this.radioButtonNoIntegral.AutoSize = true;
            this.radioButtonNoIntegral.Location = new System.Drawing.Point(10, 72);
            this.radioButtonNoIntegral.Name = "radioButtonNoIntegral";
            this.radioButtonNoIntegral.Size = new System.Drawing.Size(311, 16);
            this.radioButtonNoIntegral.TabIndex = 200;
            this.radioButtonNoIntegral.Text = "此商品不计会员积分（会员购买此商品时不获得积分）";
            this.radioButtonNoIntegral.UseVisualStyleBackColor = true;
            this.radioButtonNoIntegral.KeyDown += new System.Windows.Forms.KeyEventHandler(this.radioButtonNoIntegral_KeyDown);
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(27, 49);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(125, 12);
            this.label15.TabIndex = 290;
            this.label15.Text = "低于此售价时不计积分";
            // 
            // textBoxIntegralPrice
            // 
            this.textBoxIntegralPrice.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.textBoxIntegralPrice.Location = new System.Drawing.Point(158, 45);
            this.textBoxIntegralPrice.Name = "textBoxIntegralPrice";
            this.textBoxIntegralPrice.Size = new System.Drawing.Size(80, 21);
            this.textBoxIntegralPrice.TabIndex = 105;
            this.textBoxIntegralPrice.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.textBoxIntegralPrice.Leave += new System.EventHandler(this.textBoxIntegralPrice_Leave);
            this.textBoxIntegralPrice.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxIntegralPrice_KeyDown);
            // 
            // radioButtonIntegral
            // 
            this.radioButtonIntegral.Checked = true;
            this.radioButtonIntegral.Location = new System.Drawing.Point(10, 17);
            this.radioButtonIntegral.Name = "radioButtonIntegral";
            this.radioButtonIntegral.Size = new System.Drawing.Size(332, 24);
            this.radioButtonIntegral.TabIndex = 102;
            this.radioButtonIntegral.TabStop = true;
            this.radioButtonIntegral.Text = "此商品计会员积分（会员购买此商品时获得相应的积分）";
            this.radioButtonIntegral.UseVisualStyleBackColor = true;
            this.radioButtonIntegral.CheckedChanged += new System.EventHandler(this.radioButtonIntegral_CheckedChanged);
            this.radioButtonIntegral.KeyDown += new System.Windows.Forms.KeyEventHandler(this.radioButtonIntegral_KeyDown);
            // 
            // labelKeyTip
            // 
            this.labelKeyTip.BackColor = System.Drawing.SystemColors.Info;
            this.labelKeyTip.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelKeyTip.Location = new System.Drawing.Point(51, 446);
            this.labelKeyTip.Name = "labelKeyTip";
            this.labelKeyTip.Size = new System.Drawing.Size(62, 16);
            this.labelKeyTip.TabIndex = 519;
            this.labelKeyTip.Text = "Alt+Enter";
            this.labelKeyTip.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelKeyTip.Visible = false;
            // 
            // FormMerchandiseSetSellPrice
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.BTCancle;
            this.ClientSize = new System.Drawing.Size(364, 471);
            this.Controls.Add(this.labelKeyTip);
            this.Controls.Add(this.groupBoxMemberPriceInfo);
            this.Controls.Add(this.BTCancle);
            this.Controls.Add(this.BTSave);
            this.Controls.Add(this.groupBoxMerchandiseInfo);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormMerchandiseSetSellPrice";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "设置商品售价信息";
            this.Activated += new System.EventHandler(this.FormMerchandiseSetSellPrice_Activated);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormMerchandiseSetSellPrice_KeyDown);
            this.Load += new System.EventHandler(this.FormMerchandiseSetSellPrice_Load);
            this.groupBoxMerchandiseInfo.ResumeLayout(false);
            this.groupBoxMerchandiseInfo.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewList)).EndInit();
            this.groupBoxMemberPriceInfo.ResumeLayout(false);
            this.groupBoxMemberPriceInfo.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBoxMerchandiseInfo;
        private System.Windows.Forms.TextBox textBoxLowPrice;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox textBoxRetailPrice;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox textBoxUnit;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox textBoxMerchandiseName;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.DataGridView dataGridViewList;
        private System.Windows.Forms.DataGridViewTextBoxColumn 会员等级;
        private System.Windows.Forms.DataGridViewTextBoxColumn 会员价;
        private System.Windows.Forms.Button BTSave;
        private System.Windows.Forms.Button BTCancle;
        private System.Windows.Forms.GroupBox groupBoxMemberPriceInfo;
        private System.Windows.Forms.RadioButton radioButtonIntegral;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.TextBox textBoxIntegralPrice;
        private System.Windows.Forms.RadioButton radioButtonNoIntegral;
        private System.Windows.Forms.Label labelKeyTip;
    }
}
