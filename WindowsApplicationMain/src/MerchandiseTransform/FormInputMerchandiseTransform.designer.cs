namespace WindowsApplicationMain.MerchandiseTransform
{
    partial class FormInputMerchandiseTransform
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
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormInputMerchandiseTransform));
            this.BtPrintPreview = new System.Windows.Forms.Button();
            this.BtPrint = new System.Windows.Forms.Button();
            this.BtSaveClose = new System.Windows.Forms.Button();
            this.BtCancel = new System.Windows.Forms.Button();
            this.BtSaveNew = new System.Windows.Forms.Button();
            this.groupBoxOriginalDetail = new System.Windows.Forms.GroupBox();
            this.BtRefreshREFPrice = new System.Windows.Forms.Button();
            this.textBoxTotalOriginalMoney = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.BtDeleteOriginal = new System.Windows.Forms.Button();
            this.BtModifyOriginal = new System.Windows.Forms.Button();
            this.BtNewOriginal = new System.Windows.Forms.Button();
            this.BtAdjustOriginalPrice = new System.Windows.Forms.Button();
            this.dataGridViewOriginal = new System.Windows.Forms.DataGridView();
            this.单内序号 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.商品名称 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.计量单位 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.单价 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.数量 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.金额 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.建议出库价 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.contextMenuStripOriginal = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.新增原商品ToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.修改原商品ToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.删除原商品ToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.BtDeleteTarget = new System.Windows.Forms.Button();
            this.BtModifyTarget = new System.Windows.Forms.Button();
            this.BtNewTarget = new System.Windows.Forms.Button();
            this.label8 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.comboBoxModel = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.labelWarehouse = new System.Windows.Forms.Label();
            this.BtCheckTransformIDDup = new System.Windows.Forms.Button();
            this.dateTimePickerTransformDate = new System.Windows.Forms.DateTimePicker();
            this.labelSellID = new System.Windows.Forms.Label();
            this.buttonManagementStaff = new System.Windows.Forms.Button();
            this.buttonManagementWarehouse = new System.Windows.Forms.Button();
            this.groupBoxBaseInfo = new System.Windows.Forms.GroupBox();
            this.richTextBoxRemarks = new System.Windows.Forms.RichTextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.comboBoxWarehouse = new System.Windows.Forms.ComboBox();
            this.labelSellDate = new System.Windows.Forms.Label();
            this.comboBoxStaff = new System.Windows.Forms.ComboBox();
            this.textBoxTransformID = new System.Windows.Forms.TextBox();
            this.BtNewTransformID = new System.Windows.Forms.Button();
            this.label6 = new System.Windows.Forms.Label();
            this.groupBoxModel = new System.Windows.Forms.GroupBox();
            this.BtTransform = new System.Windows.Forms.Button();
            this.textBoxTransformAmount = new System.Windows.Forms.TextBox();
            this.BtDeleteModel = new System.Windows.Forms.Button();
            this.BtSaveModel = new System.Windows.Forms.Button();
            this.dataGridViewTarget = new System.Windows.Forms.DataGridView();
            this.序号 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn6 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn9 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.单价Target = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.数量Target = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.金额Target = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.contextMenuStripTarget = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.新增原商品ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.修改原商品ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.删除原商品ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.groupBoxTagetDetail = new System.Windows.Forms.GroupBox();
            this.textBoxTotalTargetMoney = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.BtClearTranformList = new System.Windows.Forms.Button();
            this.BtAdjustTargetPrice = new System.Windows.Forms.Button();
            this.checkBoxKeepInfo = new System.Windows.Forms.CheckBox();
            this.labelKeyTip = new System.Windows.Forms.Label();
            this.groupBoxOriginalDetail.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewOriginal)).BeginInit();
            this.contextMenuStripOriginal.SuspendLayout();
            this.groupBoxBaseInfo.SuspendLayout();
            this.groupBoxModel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewTarget)).BeginInit();
            this.contextMenuStripTarget.SuspendLayout();
            this.groupBoxTagetDetail.SuspendLayout();
            this.SuspendLayout();
            // 
            // BtPrintPreview
            // 
            this.BtPrintPreview.Location = new System.Drawing.Point(261, 506);
            this.BtPrintPreview.Name = "BtPrintPreview";
            this.BtPrintPreview.Size = new System.Drawing.Size(123, 23);
            this.BtPrintPreview.TabIndex = 0x4A;
            this.BtPrintPreview.Text = "打印预览&W";
            this.BtPrintPreview.MouseLeave += new System.EventHandler(this.BtPrintPreview_MouseLeave);
            this.BtPrintPreview.Click += new System.EventHandler(this.buttonPrintPreview_Click);
            this.BtPrintPreview.MouseMove += new System.Windows.Forms.MouseEventHandler(this.BtPrintPreview_MouseMove);
            this.BtPrintPreview.MouseHover += new System.EventHandler(this.BtPrintPreview_MouseHover);
            // 
            // BtPrint
            // 
            this.BtPrint.Location = new System.Drawing.Point(126, 506);
            this.BtPrint.Name = "BtPrint";
            this.BtPrint.Size = new System.Drawing.Size(123, 23);
            this.BtPrint.TabIndex = 0x48;
            this.BtPrint.Text = "打印&P";
            this.BtPrint.MouseLeave += new System.EventHandler(this.BtPrint_MouseLeave);
            this.BtPrint.Click += new System.EventHandler(this.buttonPrint_Click);
            this.BtPrint.MouseMove += new System.Windows.Forms.MouseEventHandler(this.BtPrint_MouseMove);
            this.BtPrint.MouseHover += new System.EventHandler(this.BtPrint_MouseHover);
            // 
            // BtSaveClose
            // 
            this.BtSaveClose.Location = new System.Drawing.Point(531, 506);
            this.BtSaveClose.Name = "BtSaveClose";
            this.BtSaveClose.Size = new System.Drawing.Size(123, 23);
            this.BtSaveClose.TabIndex = 0x4E;
            this.BtSaveClose.Text = "保存并退出&Q";
            this.BtSaveClose.MouseLeave += new System.EventHandler(this.BtSaveClose_MouseLeave);
            this.BtSaveClose.Click += new System.EventHandler(this.BtSaveClose_Click);
            this.BtSaveClose.MouseMove += new System.Windows.Forms.MouseEventHandler(this.BtSaveClose_MouseMove);
            this.BtSaveClose.MouseHover += new System.EventHandler(this.BtSaveClose_MouseHover);
            // 
            // BtCancel
            // 
            this.BtCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.BtCancel.Location = new System.Drawing.Point(666, 506);
            this.BtCancel.Name = "BtCancel";
            this.BtCancel.Size = new System.Drawing.Size(123, 23);
            this.BtCancel.TabIndex = 80;
            this.BtCancel.Text = "取消&C";
            this.BtCancel.MouseLeave += new System.EventHandler(this.BtCancel_MouseLeave);
            this.BtCancel.Click += new System.EventHandler(this.BtCancel_Click);
            this.BtCancel.MouseMove += new System.Windows.Forms.MouseEventHandler(this.BtCancel_MouseMove);
            this.BtCancel.MouseHover += new System.EventHandler(this.BtCancel_MouseHover);
            // 
            // BtSaveNew
            // 
            this.BtSaveNew.Location = new System.Drawing.Point(396, 506);
            this.BtSaveNew.Name = "BtSaveNew";
            this.BtSaveNew.Size = new System.Drawing.Size(123, 23);
            this.BtSaveNew.TabIndex = 0x4C;
            this.BtSaveNew.Text = "保存并新增变幻单&S";
            this.BtSaveNew.MouseLeave += new System.EventHandler(this.BtSaveNew_MouseLeave);
            this.BtSaveNew.Click += new System.EventHandler(this.BtSaveNew_Click);
            this.BtSaveNew.MouseMove += new System.Windows.Forms.MouseEventHandler(this.BtSaveNew_MouseMove);
            this.BtSaveNew.MouseHover += new System.EventHandler(this.BtSaveNew_MouseHover);
            // 
            // groupBoxOriginalDetail
            // 
            this.groupBoxOriginalDetail.Controls.Add(this.BtRefreshREFPrice);
            this.groupBoxOriginalDetail.Controls.Add(this.textBoxTotalOriginalMoney);
            this.groupBoxOriginalDetail.Controls.Add(this.label4);
            this.groupBoxOriginalDetail.Controls.Add(this.BtDeleteOriginal);
            this.groupBoxOriginalDetail.Controls.Add(this.BtModifyOriginal);
            this.groupBoxOriginalDetail.Controls.Add(this.BtNewOriginal);
            this.groupBoxOriginalDetail.Controls.Add(this.BtAdjustOriginalPrice);
            this.groupBoxOriginalDetail.Controls.Add(this.dataGridViewOriginal);
            this.groupBoxOriginalDetail.Location = new System.Drawing.Point(9, 0x9B);
            this.groupBoxOriginalDetail.Name = "groupBoxOriginalDetail";
            this.groupBoxOriginalDetail.Size = new System.Drawing.Size(896, 156);
            this.groupBoxOriginalDetail.TabIndex = 40;
            this.groupBoxOriginalDetail.TabStop = false;
            this.groupBoxOriginalDetail.Text = "原商品列表";
            // 
            // BtRefreshREFPrice
            // 
            this.BtRefreshREFPrice.Location = new System.Drawing.Point(0x1f0, 0x80);
            this.BtRefreshREFPrice.Name = "BtRefreshREFPrice";
            this.BtRefreshREFPrice.Size = new System.Drawing.Size(276, 0x17);
            this.BtRefreshREFPrice.TabIndex = 50;
            this.BtRefreshREFPrice.Text = "根据当前变幻日期和店铺/仓库调整建议出库价&R";
            this.BtRefreshREFPrice.MouseLeave += new System.EventHandler(this.BtRefreshREFPrice_MouseLeave);
            this.BtRefreshREFPrice.Click += new System.EventHandler(this.BtRefreshREFPrice_Click);
            this.BtRefreshREFPrice.MouseMove += new System.Windows.Forms.MouseEventHandler(this.BtRefreshREFPrice_MouseMove);
            this.BtRefreshREFPrice.MouseHover += new System.EventHandler(this.BtRefreshREFPrice_MouseHover);
            // 
            // textBoxTotalOriginalMoney
            // 
            this.textBoxTotalOriginalMoney.Enabled = false;
            this.textBoxTotalOriginalMoney.Location = new System.Drawing.Point(0x53, 0x81);
            this.textBoxTotalOriginalMoney.Name = "textBoxTotalOriginalMoney";
            this.textBoxTotalOriginalMoney.Size = new System.Drawing.Size(0x74, 0x15);
            this.textBoxTotalOriginalMoney.TabIndex = 0x2e;
            this.textBoxTotalOriginalMoney.TextChanged += new System.EventHandler(this.transformInfoChanged);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(12, 0x85);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(0x41, 12);
            this.label4.TabIndex = 0x71;
            this.label4.Text = "出库总金额";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // BtDeleteOriginal
            // 
            this.BtDeleteOriginal.Location = new System.Drawing.Point(0x30a, 0x62);
            this.BtDeleteOriginal.Name = "BtDeleteOriginal";
            this.BtDeleteOriginal.Size = new System.Drawing.Size(0x70, 0x17);
            this.BtDeleteOriginal.TabIndex = 0x2d;
            this.BtDeleteOriginal.Text = "删除原商品&D";
            this.BtDeleteOriginal.MouseLeave += new System.EventHandler(this.BtDeleteOriginal_MouseLeave);
            this.BtDeleteOriginal.Click += new System.EventHandler(this.BtDeleteOriginal_Click);
            this.BtDeleteOriginal.MouseMove += new System.Windows.Forms.MouseEventHandler(this.BtDeleteOriginal_MouseMove);
            this.BtDeleteOriginal.MouseHover += new System.EventHandler(this.BtDeleteOriginal_MouseHover);
            // 
            // BtModifyOriginal
            // 
            this.BtModifyOriginal.Location = new System.Drawing.Point(0x30a, 0x3b);
            this.BtModifyOriginal.Name = "BtModifyOriginal";
            this.BtModifyOriginal.Size = new System.Drawing.Size(0x70, 0x17);
            this.BtModifyOriginal.TabIndex = 0x2b;
            this.BtModifyOriginal.Text = "修改原商品&M";
            this.BtModifyOriginal.MouseLeave += new System.EventHandler(this.BtModifyOriginal_MouseLeave);
            this.BtModifyOriginal.Click += new System.EventHandler(this.BtModifyOriginal_Click);
            this.BtModifyOriginal.MouseMove += new System.Windows.Forms.MouseEventHandler(this.BtModifyOriginal_MouseMove);
            this.BtModifyOriginal.MouseHover += new System.EventHandler(this.BtModifyOriginal_MouseHover);
            // 
            // BtNewOriginal
            // 
            this.BtNewOriginal.Location = new System.Drawing.Point(0x30a, 20);
            this.BtNewOriginal.Name = "BtNewOriginal";
            this.BtNewOriginal.Size = new System.Drawing.Size(0x70, 0x17);
            this.BtNewOriginal.TabIndex = 0x29;
            this.BtNewOriginal.Text = "新增原商品&N";
            this.BtNewOriginal.MouseLeave += new System.EventHandler(this.BtNewOriginal_MouseLeave);
            this.BtNewOriginal.Click += new System.EventHandler(this.BtNewOriginal_Click);
            this.BtNewOriginal.MouseMove += new System.Windows.Forms.MouseEventHandler(this.BtNewOriginal_MouseMove);
            this.BtNewOriginal.MouseHover += new System.EventHandler(this.BtNewOriginal_MouseHover);
            // 
            // BtAdjustOriginalPrice
            // 
            this.BtAdjustOriginalPrice.Location = new System.Drawing.Point(207, 0x80);
            this.BtAdjustOriginalPrice.Name = "BtAdjustOriginalPrice";
            this.BtAdjustOriginalPrice.Size = new System.Drawing.Size(0x11a, 0x17);
            this.BtAdjustOriginalPrice.TabIndex = 48;
            this.BtAdjustOriginalPrice.Text = "根据目标商品入库总金额调整原商品的出库价&U";
            this.BtAdjustOriginalPrice.MouseLeave += new System.EventHandler(this.BtAdjustOriginalPrice_MouseLeave);
            this.BtAdjustOriginalPrice.Click += new System.EventHandler(this.BtAdjustOriginalPrice_Click);
            this.BtAdjustOriginalPrice.MouseMove += new System.Windows.Forms.MouseEventHandler(this.BtAdjustOriginalPrice_MouseMove);
            this.BtAdjustOriginalPrice.MouseHover += new System.EventHandler(this.BtAdjustOriginalPrice_MouseHover);
            // 
            // dataGridViewOriginal
            // 
            this.dataGridViewOriginal.AllowUserToAddRows = false;
            this.dataGridViewOriginal.AllowUserToDeleteRows = false;
            this.dataGridViewOriginal.AllowUserToOrderColumns = true;
            this.dataGridViewOriginal.BackgroundColor = System.Drawing.SystemColors.ActiveCaptionText;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.FormatProvider = new System.Globalization.CultureInfo("zh-CN");
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewOriginal.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridViewOriginal.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewOriginal.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.单内序号,
            this.商品名称,
            this.计量单位,
            this.单价,
            this.数量,
            this.金额,
            this.建议出库价});
            this.dataGridViewOriginal.ContextMenuStrip = this.contextMenuStripOriginal;
            this.dataGridViewOriginal.Location = new System.Drawing.Point(9, 20);
            this.dataGridViewOriginal.MultiSelect = false;
            this.dataGridViewOriginal.Name = "dataGridViewOriginal";
            this.dataGridViewOriginal.ReadOnly = true;
            this.dataGridViewOriginal.RowHeadersVisible = false;
            this.dataGridViewOriginal.RowTemplate.Height = 0x17;
            this.dataGridViewOriginal.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.dataGridViewOriginal.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewOriginal.Size = new System.Drawing.Size(0x2fb, 0x65);
            this.dataGridViewOriginal.TabIndex = 0x37;
            this.dataGridViewOriginal.Text = "dataGridView1";
            this.dataGridViewOriginal.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewOriginal_CellDoubleClick);
            this.dataGridViewOriginal.ColumnWidthChanged += new System.Windows.Forms.DataGridViewColumnEventHandler(this.dataGridViewOriginal_ColumnWidthChanged);
            this.dataGridViewOriginal.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dataGridViewOriginal_KeyDown);
            this.dataGridViewOriginal.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dataGridViewOriginal_MouseDown);
            this.dataGridViewOriginal.Sorted += new System.EventHandler(this.dataGridViewOriginal_Sorted);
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
            this.单内序号.Width = 60;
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
            this.商品名称.Width = 200;
            // 
            // 计量单位
            // 
            this.计量单位.DataPropertyName = "计量单位";
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle4.FormatProvider = new System.Globalization.CultureInfo("zh-CN");
            this.计量单位.DefaultCellStyle = dataGridViewCellStyle4;
            this.计量单位.HeaderText = "单位";
            this.计量单位.Name = "计量单位";
            this.计量单位.ReadOnly = true;
            this.计量单位.Width = 60;
            // 
            // 单价
            // 
            this.单价.DataPropertyName = "单价";
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle5.Format = "￥#,##0.00####";
            dataGridViewCellStyle5.NullValue = null;
            this.单价.DefaultCellStyle = dataGridViewCellStyle5;
            this.单价.HeaderText = "出库价";
            this.单价.Name = "单价";
            this.单价.ReadOnly = true;
            // 
            // 数量
            // 
            this.数量.DataPropertyName = "数量";
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle6.Format = "#,##0.######";
            dataGridViewCellStyle6.FormatProvider = new System.Globalization.CultureInfo("zh-CN");
            dataGridViewCellStyle6.NullValue = null;
            this.数量.DefaultCellStyle = dataGridViewCellStyle6;
            this.数量.HeaderText = "出库数量";
            this.数量.Name = "数量";
            this.数量.ReadOnly = true;
            // 
            // 金额
            // 
            this.金额.DataPropertyName = "金额";
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle7.Format = "￥#,##0.00####";
            this.金额.DefaultCellStyle = dataGridViewCellStyle7;
            this.金额.HeaderText = "出库金额";
            this.金额.Name = "金额";
            this.金额.ReadOnly = true;
            // 
            // 建议出库价
            // 
            this.建议出库价.DataPropertyName = "建议价";
            dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle8.Format = "￥#,##0.00####";
            dataGridViewCellStyle8.NullValue = null;
            this.建议出库价.DefaultCellStyle = dataGridViewCellStyle8;
            this.建议出库价.HeaderText = "建议出库价";
            this.建议出库价.Name = "建议出库价";
            this.建议出库价.ReadOnly = true;
            // 
            // contextMenuStripOriginal
            // 
            this.contextMenuStripOriginal.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.新增原商品ToolStripMenuItem1,
            this.修改原商品ToolStripMenuItem1,
            this.删除原商品ToolStripMenuItem1});
            this.contextMenuStripOriginal.Name = "contextMenuStripOriginal";
            this.contextMenuStripOriginal.Size = new System.Drawing.Size(131, 70);
            // 
            // 新增原商品ToolStripMenuItem1
            // 
            this.新增原商品ToolStripMenuItem1.Name = "新增原商品ToolStripMenuItem1";
            this.新增原商品ToolStripMenuItem1.Size = new System.Drawing.Size(130, 22);
            this.新增原商品ToolStripMenuItem1.Text = "新增原商品";
            this.新增原商品ToolStripMenuItem1.Click += new System.EventHandler(this.BtNewOriginal_Click);
            // 
            // 修改原商品ToolStripMenuItem1
            // 
            this.修改原商品ToolStripMenuItem1.Name = "修改原商品ToolStripMenuItem1";
            this.修改原商品ToolStripMenuItem1.Size = new System.Drawing.Size(130, 22);
            this.修改原商品ToolStripMenuItem1.Text = "修改原商品";
            this.修改原商品ToolStripMenuItem1.Click += new System.EventHandler(this.BtModifyOriginal_Click);
            // 
            // 删除原商品ToolStripMenuItem1
            // 
            this.删除原商品ToolStripMenuItem1.Name = "删除原商品ToolStripMenuItem1";
            this.删除原商品ToolStripMenuItem1.Size = new System.Drawing.Size(130, 22);
            this.删除原商品ToolStripMenuItem1.Text = "删除原商品";
            this.删除原商品ToolStripMenuItem1.Click += new System.EventHandler(this.BtDeleteOriginal_Click);
            // 
            // BtDeleteTarget
            // 
            this.BtDeleteTarget.Location = new System.Drawing.Point(0x30a, 0x62);
            this.BtDeleteTarget.Name = "BtDeleteTarget";
            this.BtDeleteTarget.Size = new System.Drawing.Size(0x70, 0x17);
            this.BtDeleteTarget.TabIndex = 0x41;
            this.BtDeleteTarget.Text = "删除目标商品&G";
            this.BtDeleteTarget.MouseLeave += new System.EventHandler(this.BtDeleteTarget_MouseLeave);
            this.BtDeleteTarget.Click += new System.EventHandler(this.BtDeleteTarget_Click);
            this.BtDeleteTarget.MouseMove += new System.Windows.Forms.MouseEventHandler(this.BtDeleteTarget_MouseMove);
            this.BtDeleteTarget.MouseHover += new System.EventHandler(this.BtDeleteTarget_MouseHover);
            // 
            // BtModifyTarget
            // 
            this.BtModifyTarget.Location = new System.Drawing.Point(0x30a, 0x3b);
            this.BtModifyTarget.Name = "BtModifyTarget";
            this.BtModifyTarget.Size = new System.Drawing.Size(0x70, 0x17);
            this.BtModifyTarget.TabIndex = 0x3f;
            this.BtModifyTarget.Text = "修改目标商品&J";
            this.BtModifyTarget.MouseLeave += new System.EventHandler(this.BtModifyTarget_MouseLeave);
            this.BtModifyTarget.Click += new System.EventHandler(this.BtModifyTarget_Click);
            this.BtModifyTarget.MouseMove += new System.Windows.Forms.MouseEventHandler(this.BtModifyTarget_MouseMove);
            this.BtModifyTarget.MouseHover += new System.EventHandler(this.BtModifyTarget_MouseHover);
            // 
            // BtNewTarget
            // 
            this.BtNewTarget.Location = new System.Drawing.Point(0x30a, 20);
            this.BtNewTarget.Name = "BtNewTarget";
            this.BtNewTarget.Size = new System.Drawing.Size(0x70, 0x17);
            this.BtNewTarget.TabIndex = 0x3d;
            this.BtNewTarget.Text = "新增目标商品&Z";
            this.BtNewTarget.MouseLeave += new System.EventHandler(this.BtNewTarget_MouseLeave);
            this.BtNewTarget.Click += new System.EventHandler(this.BtNewTarget_Click);
            this.BtNewTarget.MouseMove += new System.Windows.Forms.MouseEventHandler(this.BtNewTarget_MouseMove);
            this.BtNewTarget.MouseHover += new System.EventHandler(this.BtNewTarget_MouseHover);
            // 
            // label8
            // 
            this.label8.Location = new System.Drawing.Point(752, 0x13);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(20, 0x17);
            this.label8.TabIndex = 0x76;
            this.label8.Text = "套";
            this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(620, 20);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(0x47, 0x14);
            this.label7.TabIndex = 0x74;
            this.label7.Text = "F4变幻数量";
            this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // comboBoxModel
            // 
            this.comboBoxModel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxModel.FormattingEnabled = true;
            this.comboBoxModel.Location = new System.Drawing.Point(0x52, 20);
            this.comboBoxModel.Name = "comboBoxModel";
            this.comboBoxModel.Size = new System.Drawing.Size(0x148, 20);
            this.comboBoxModel.TabIndex = 0x15;
            this.comboBoxModel.SelectedIndexChanged += new System.EventHandler(this.comboBoxModel_SelectedIndexChanged);
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(0x11, 0x13);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(0x3f, 0x17);
            this.label5.TabIndex = 0x71;
            this.label5.Text = "变幻模板";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelWarehouse
            // 
            this.labelWarehouse.AutoSize = true;
            this.labelWarehouse.Location = new System.Drawing.Point(0x231, 0x17);
            this.labelWarehouse.Name = "labelWarehouse";
            this.labelWarehouse.Size = new System.Drawing.Size(0x3b, 12);
            this.labelWarehouse.TabIndex = 0x1f;
            this.labelWarehouse.Text = "店铺/仓库";
            this.labelWarehouse.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // BtCheckTransformIDDup
            // 
            this.BtCheckTransformIDDup.AutoSize = true;
            this.BtCheckTransformIDDup.BackColor = System.Drawing.SystemColors.Control;
            this.BtCheckTransformIDDup.ForeColor = System.Drawing.Color.Blue;
            this.BtCheckTransformIDDup.Location = new System.Drawing.Point(0xb3, 0x12);
            this.BtCheckTransformIDDup.Name = "BtCheckTransformIDDup";
            this.BtCheckTransformIDDup.Size = new System.Drawing.Size(0x5d, 0x17);
            this.BtCheckTransformIDDup.TabIndex = 2;
            this.BtCheckTransformIDDup.Text = "检查是否重复&V";
            this.BtCheckTransformIDDup.UseVisualStyleBackColor = false;
            this.BtCheckTransformIDDup.MouseLeave += new System.EventHandler(this.BtCheckTransformIDDup_MouseLeave);
            this.BtCheckTransformIDDup.Click += new System.EventHandler(this.BtCheckTransformIDDup_Click);
            this.BtCheckTransformIDDup.MouseMove += new System.Windows.Forms.MouseEventHandler(this.BtCheckTransformIDDup_MouseMove);
            this.BtCheckTransformIDDup.MouseHover += new System.EventHandler(this.BtCheckTransformIDDup_MouseHover);
            // 
            // dateTimePickerTransformDate
            // 
            this.dateTimePickerTransformDate.Location = new System.Drawing.Point(0x1bc, 0x13);
            this.dateTimePickerTransformDate.Name = "dateTimePickerTransformDate";
            this.dateTimePickerTransformDate.Size = new System.Drawing.Size(110, 0x15);
            this.dateTimePickerTransformDate.TabIndex = 5;
            this.dateTimePickerTransformDate.ValueChanged += new System.EventHandler(this.transformInfoChanged);
            this.dateTimePickerTransformDate.Leave += new System.EventHandler(this.dateTimePickerTransformDate_Leave);
            // 
            // labelSellID
            // 
            this.labelSellID.AutoSize = true;
            this.labelSellID.Location = new System.Drawing.Point(11, 0x17);
            this.labelSellID.Name = "labelSellID";
            this.labelSellID.Size = new System.Drawing.Size(0x41, 12);
            this.labelSellID.TabIndex = 0;
            this.labelSellID.Text = "变幻单编号";
            this.labelSellID.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // buttonManagementStaff
            // 
            this.buttonManagementStaff.Font = new System.Drawing.Font("宋体", 3.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonManagementStaff.Location = new System.Drawing.Point(0x365, 0x13);
            this.buttonManagementStaff.Name = "buttonManagementStaff";
            this.buttonManagementStaff.Size = new System.Drawing.Size(0x15, 20);
            this.buttonManagementStaff.TabIndex = 12;
            this.buttonManagementStaff.Text = "...";
            this.buttonManagementStaff.Click += new System.EventHandler(this.buttonManagementStaff_Click);
            // 
            // buttonManagementWarehouse
            // 
            this.buttonManagementWarehouse.Font = new System.Drawing.Font("宋体", 3.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonManagementWarehouse.Location = new System.Drawing.Point(717, 0x13);
            this.buttonManagementWarehouse.Name = "buttonManagementWarehouse";
            this.buttonManagementWarehouse.Size = new System.Drawing.Size(0x15, 20);
            this.buttonManagementWarehouse.TabIndex = 9;
            this.buttonManagementWarehouse.Text = "...";
            this.buttonManagementWarehouse.Click += new System.EventHandler(this.buttonManagementWarehouse_Click);
            // 
            // groupBoxBaseInfo
            // 
            this.groupBoxBaseInfo.Controls.Add(this.richTextBoxRemarks);
            this.groupBoxBaseInfo.Controls.Add(this.label1);
            this.groupBoxBaseInfo.Controls.Add(this.buttonManagementStaff);
            this.groupBoxBaseInfo.Controls.Add(this.buttonManagementWarehouse);
            this.groupBoxBaseInfo.Controls.Add(this.comboBoxWarehouse);
            this.groupBoxBaseInfo.Controls.Add(this.BtCheckTransformIDDup);
            this.groupBoxBaseInfo.Controls.Add(this.dateTimePickerTransformDate);
            this.groupBoxBaseInfo.Controls.Add(this.labelSellDate);
            this.groupBoxBaseInfo.Controls.Add(this.comboBoxStaff);
            this.groupBoxBaseInfo.Controls.Add(this.textBoxTransformID);
            this.groupBoxBaseInfo.Controls.Add(this.BtNewTransformID);
            this.groupBoxBaseInfo.Controls.Add(this.label6);
            this.groupBoxBaseInfo.Controls.Add(this.labelSellID);
            this.groupBoxBaseInfo.Controls.Add(this.labelWarehouse);
            this.groupBoxBaseInfo.Location = new System.Drawing.Point(8, 12);
            this.groupBoxBaseInfo.Name = "groupBoxBaseInfo";
            this.groupBoxBaseInfo.Size = new System.Drawing.Size(0x380, 0x4e);
            this.groupBoxBaseInfo.TabIndex = 1;
            this.groupBoxBaseInfo.TabStop = false;
            this.groupBoxBaseInfo.Text = "变幻单基本信息";
            // 
            // richTextBoxRemarks
            // 
            this.richTextBoxRemarks.Location = new System.Drawing.Point(0x52, 0x2d);
            this.richTextBoxRemarks.Name = "richTextBoxRemarks";
            this.richTextBoxRemarks.Size = new System.Drawing.Size(0x328, 0x17);
            this.richTextBoxRemarks.TabIndex = 15;
            this.richTextBoxRemarks.Text = "";
            this.richTextBoxRemarks.TextChanged += new System.EventHandler(this.transformInfoChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(0x1d, 50);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(0x1d, 12);
            this.label1.TabIndex = 0x6f;
            this.label1.Text = "备注";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // comboBoxWarehouse
            // 
            this.comboBoxWarehouse.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxWarehouse.FormattingEnabled = true;
            this.comboBoxWarehouse.Location = new System.Drawing.Point(623, 0x13);
            this.comboBoxWarehouse.Name = "comboBoxWarehouse";
            this.comboBoxWarehouse.Size = new System.Drawing.Size(0x5c, 20);
            this.comboBoxWarehouse.TabIndex = 8;
            this.comboBoxWarehouse.SelectedIndexChanged += new System.EventHandler(this.comboBoxWarehouse_SelectedIndexChanged);
            // 
            // labelSellDate
            // 
            this.labelSellDate.AutoSize = true;
            this.labelSellDate.Location = new System.Drawing.Point(0x182, 0x17);
            this.labelSellDate.Name = "labelSellDate";
            this.labelSellDate.Size = new System.Drawing.Size(0x35, 12);
            this.labelSellDate.TabIndex = 1;
            this.labelSellDate.Text = "变幻日期";
            this.labelSellDate.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // comboBoxStaff
            // 
            this.comboBoxStaff.FormattingEnabled = true;
            this.comboBoxStaff.Location = new System.Drawing.Point(0x310, 0x13);
            this.comboBoxStaff.Name = "comboBoxStaff";
            this.comboBoxStaff.Size = new System.Drawing.Size(82, 20);
            this.comboBoxStaff.TabIndex = 11;
            this.comboBoxStaff.SelectedIndexChanged += new System.EventHandler(this.transformInfoChanged);
            // 
            // textBoxTransformID
            // 
            this.textBoxTransformID.Location = new System.Drawing.Point(0x52, 0x13);
            this.textBoxTransformID.Name = "textBoxTransformID";
            this.textBoxTransformID.Size = new System.Drawing.Size(90, 0x15);
            this.textBoxTransformID.TabIndex = 1;
            this.textBoxTransformID.TextChanged += new System.EventHandler(this.transformInfoChanged);
            // 
            // BtNewTransformID
            // 
            this.BtNewTransformID.AutoSize = true;
            this.BtNewTransformID.Location = new System.Drawing.Point(0x115, 0x12);
            this.BtNewTransformID.Name = "BtNewTransformID";
            this.BtNewTransformID.Size = new System.Drawing.Size(0x5d, 0x17);
            this.BtNewTransformID.TabIndex = 3;
            this.BtNewTransformID.Text = "自动生成编号&A";
            this.BtNewTransformID.MouseLeave += new System.EventHandler(this.BtNewTransformID_MouseLeave);
            this.BtNewTransformID.Click += new System.EventHandler(this.BtNewTransformID_Click);
            this.BtNewTransformID.MouseMove += new System.Windows.Forms.MouseEventHandler(this.BtNewTransformID_MouseMove);
            this.BtNewTransformID.MouseHover += new System.EventHandler(this.BtNewTransformID_MouseHover);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(742, 0x17);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(0x29, 12);
            this.label6.TabIndex = 5;
            this.label6.Text = "经手人";
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // groupBoxModel
            // 
            this.groupBoxModel.Controls.Add(this.BtTransform);
            this.groupBoxModel.Controls.Add(this.textBoxTransformAmount);
            this.groupBoxModel.Controls.Add(this.BtDeleteModel);
            this.groupBoxModel.Controls.Add(this.BtSaveModel);
            this.groupBoxModel.Controls.Add(this.label5);
            this.groupBoxModel.Controls.Add(this.comboBoxModel);
            this.groupBoxModel.Controls.Add(this.label7);
            this.groupBoxModel.Controls.Add(this.label8);
            this.groupBoxModel.Location = new System.Drawing.Point(9, 96);
            this.groupBoxModel.Name = "groupBoxModel";
            this.groupBoxModel.Size = new System.Drawing.Size(0x380, 0x35);
            this.groupBoxModel.TabIndex = 20;
            this.groupBoxModel.TabStop = false;
            this.groupBoxModel.Text = "变幻模板";
            // 
            // BtTransform
            // 
            this.BtTransform.Enabled = false;
            this.BtTransform.Location = new System.Drawing.Point(0x30a, 0x13);
            this.BtTransform.Name = "BtTransform";
            this.BtTransform.Size = new System.Drawing.Size(0x70, 0x17);
            this.BtTransform.TabIndex = 0x1d;
            this.BtTransform.Text = "应用套数&B";
            this.BtTransform.MouseLeave += new System.EventHandler(this.BtTransform_MouseLeave);
            this.BtTransform.Click += new System.EventHandler(this.BtTransform_Click);
            this.BtTransform.MouseMove += new System.Windows.Forms.MouseEventHandler(this.BtTransform_MouseMove);
            this.BtTransform.MouseHover += new System.EventHandler(this.BtTransform_MouseHover);
            // 
            // textBoxTransformAmount
            // 
            this.textBoxTransformAmount.Enabled = false;
            this.textBoxTransformAmount.Location = new System.Drawing.Point(0x2b5, 20);
            this.textBoxTransformAmount.Name = "textBoxTransformAmount";
            this.textBoxTransformAmount.Size = new System.Drawing.Size(0x35, 0x15);
            this.textBoxTransformAmount.TabIndex = 0x1b;
            // 
            // BtDeleteModel
            // 
            this.BtDeleteModel.Location = new System.Drawing.Point(0x204, 0x13);
            this.BtDeleteModel.Name = "BtDeleteModel";
            this.BtDeleteModel.Size = new System.Drawing.Size(0x5e, 0x17);
            this.BtDeleteModel.TabIndex = 0x19;
            this.BtDeleteModel.Text = "删除模板&Y";
            this.BtDeleteModel.MouseLeave += new System.EventHandler(this.BtDeleteModel_MouseLeave);
            this.BtDeleteModel.Click += new System.EventHandler(this.BtDeleteModel_Click);
            this.BtDeleteModel.MouseMove += new System.Windows.Forms.MouseEventHandler(this.BtDeleteModel_MouseMove);
            this.BtDeleteModel.MouseHover += new System.EventHandler(this.BtDeleteModel_MouseHover);
            // 
            // BtSaveModel
            // 
            this.BtSaveModel.Location = new System.Drawing.Point(416, 0x13);
            this.BtSaveModel.Name = "BtSaveModel";
            this.BtSaveModel.Size = new System.Drawing.Size(0x5e, 0x17);
            this.BtSaveModel.TabIndex = 0x17;
            this.BtSaveModel.Text = "存为模板&E";
            this.BtSaveModel.MouseLeave += new System.EventHandler(this.BtSaveModel_MouseLeave);
            this.BtSaveModel.Click += new System.EventHandler(this.BtSaveModel_Click);
            this.BtSaveModel.MouseMove += new System.Windows.Forms.MouseEventHandler(this.BtSaveModel_MouseMove);
            this.BtSaveModel.MouseHover += new System.EventHandler(this.BtSaveModel_MouseHover);
            // 
            // dataGridViewTarget
            // 
            this.dataGridViewTarget.AllowUserToAddRows = false;
            this.dataGridViewTarget.AllowUserToDeleteRows = false;
            this.dataGridViewTarget.AllowUserToOrderColumns = true;
            this.dataGridViewTarget.BackgroundColor = System.Drawing.SystemColors.ActiveCaptionText;
            dataGridViewCellStyle9.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle9.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle9.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle9.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle9.FormatProvider = new System.Globalization.CultureInfo("zh-CN");
            dataGridViewCellStyle9.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle9.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle9.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewTarget.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle9;
            this.dataGridViewTarget.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewTarget.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.序号,
            this.dataGridViewTextBoxColumn6,
            this.dataGridViewTextBoxColumn9,
            this.单价Target,
            this.数量Target,
            this.金额Target});
            this.dataGridViewTarget.ContextMenuStrip = this.contextMenuStripTarget;
            this.dataGridViewTarget.Location = new System.Drawing.Point(9, 20);
            this.dataGridViewTarget.MultiSelect = false;
            this.dataGridViewTarget.Name = "dataGridViewTarget";
            this.dataGridViewTarget.ReadOnly = true;
            this.dataGridViewTarget.RowHeadersVisible = false;
            this.dataGridViewTarget.RowTemplate.Height = 0x17;
            this.dataGridViewTarget.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.dataGridViewTarget.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewTarget.Size = new System.Drawing.Size(0x2fb, 0x65);
            this.dataGridViewTarget.TabIndex = 0xdd;
            this.dataGridViewTarget.Text = "dataGridView2";
            this.dataGridViewTarget.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewTarget_CellDoubleClick);
            this.dataGridViewTarget.ColumnWidthChanged += new System.Windows.Forms.DataGridViewColumnEventHandler(this.dataGridViewTarget_ColumnWidthChanged);
            this.dataGridViewTarget.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dataGridViewTarget_KeyDown);
            this.dataGridViewTarget.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dataGridViewTarget_MouseDown);
            this.dataGridViewTarget.Sorted += new System.EventHandler(this.dataGridViewTarget_Sorted);
            // 
            // 序号
            // 
            this.序号.DataPropertyName = "单内序号";
            dataGridViewCellStyle10.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle10.FormatProvider = new System.Globalization.CultureInfo("zh-CN");
            this.序号.DefaultCellStyle = dataGridViewCellStyle10;
            this.序号.HeaderText = "序号";
            this.序号.Name = "序号";
            this.序号.ReadOnly = true;
            this.序号.Width = 60;
            // 
            // dataGridViewTextBoxColumn6
            // 
            this.dataGridViewTextBoxColumn6.DataPropertyName = "商品名称";
            dataGridViewCellStyle11.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle11.FormatProvider = new System.Globalization.CultureInfo("zh-CN");
            this.dataGridViewTextBoxColumn6.DefaultCellStyle = dataGridViewCellStyle11;
            this.dataGridViewTextBoxColumn6.HeaderText = "商品";
            this.dataGridViewTextBoxColumn6.Name = "dataGridViewTextBoxColumn6";
            this.dataGridViewTextBoxColumn6.ReadOnly = true;
            this.dataGridViewTextBoxColumn6.Width = 200;
            // 
            // dataGridViewTextBoxColumn9
            // 
            this.dataGridViewTextBoxColumn9.DataPropertyName = "计量单位";
            dataGridViewCellStyle12.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle12.FormatProvider = new System.Globalization.CultureInfo("zh-CN");
            this.dataGridViewTextBoxColumn9.DefaultCellStyle = dataGridViewCellStyle12;
            this.dataGridViewTextBoxColumn9.HeaderText = "单位";
            this.dataGridViewTextBoxColumn9.Name = "dataGridViewTextBoxColumn9";
            this.dataGridViewTextBoxColumn9.ReadOnly = true;
            this.dataGridViewTextBoxColumn9.Width = 60;
            // 
            // 单价Target
            // 
            this.单价Target.DataPropertyName = "单价";
            dataGridViewCellStyle13.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle13.Format = "￥#,##0.00####";
            dataGridViewCellStyle13.NullValue = null;
            this.单价Target.DefaultCellStyle = dataGridViewCellStyle13;
            this.单价Target.HeaderText = "入库价";
            this.单价Target.Name = "单价Target";
            this.单价Target.ReadOnly = true;
            this.单价Target.Width = 0x85;
            // 
            // 数量Target
            // 
            this.数量Target.DataPropertyName = "数量";
            dataGridViewCellStyle14.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle14.Format = "#,##0.######";
            dataGridViewCellStyle14.FormatProvider = new System.Globalization.CultureInfo("zh-CN");
            dataGridViewCellStyle14.NullValue = null;
            this.数量Target.DefaultCellStyle = dataGridViewCellStyle14;
            this.数量Target.HeaderText = "入库数量";
            this.数量Target.Name = "数量Target";
            this.数量Target.ReadOnly = true;
            this.数量Target.Width = 0x85;
            // 
            // 金额Target
            // 
            this.金额Target.DataPropertyName = "金额";
            dataGridViewCellStyle15.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle15.Format = "￥#,##0.00####";
            dataGridViewCellStyle15.FormatProvider = new System.Globalization.CultureInfo("zh-CN");
            dataGridViewCellStyle15.NullValue = null;
            this.金额Target.DefaultCellStyle = dataGridViewCellStyle15;
            this.金额Target.HeaderText = "入库金额";
            this.金额Target.Name = "金额Target";
            this.金额Target.ReadOnly = true;
            this.金额Target.Width = 134;
            // 
            // contextMenuStripTarget
            // 
            this.contextMenuStripTarget.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.新增原商品ToolStripMenuItem,
            this.修改原商品ToolStripMenuItem,
            this.删除原商品ToolStripMenuItem});
            this.contextMenuStripTarget.Name = "contextMenuStripOriginal";
            this.contextMenuStripTarget.Size = new System.Drawing.Size(0x8f, 70);
            // 
            // 新增原商品ToolStripMenuItem
            // 
            this.新增原商品ToolStripMenuItem.Name = "新增原商品ToolStripMenuItem";
            this.新增原商品ToolStripMenuItem.Size = new System.Drawing.Size(0x8e, 0x16);
            this.新增原商品ToolStripMenuItem.Text = "新增目标商品";
            this.新增原商品ToolStripMenuItem.Click += new System.EventHandler(this.BtNewTarget_Click);
            // 
            // 修改原商品ToolStripMenuItem
            // 
            this.修改原商品ToolStripMenuItem.Name = "修改原商品ToolStripMenuItem";
            this.修改原商品ToolStripMenuItem.Size = new System.Drawing.Size(0x8e, 0x16);
            this.修改原商品ToolStripMenuItem.Text = "修改目标商品";
            this.修改原商品ToolStripMenuItem.Click += new System.EventHandler(this.BtModifyTarget_Click);
            // 
            // 删除原商品ToolStripMenuItem
            // 
            this.删除原商品ToolStripMenuItem.Name = "删除原商品ToolStripMenuItem";
            this.删除原商品ToolStripMenuItem.Size = new System.Drawing.Size(0x8e, 0x16);
            this.删除原商品ToolStripMenuItem.Text = "删除目标商品";
            this.删除原商品ToolStripMenuItem.Click += new System.EventHandler(this.BtDeleteTarget_Click);
            // 
            // groupBoxTagetDetail
            // 
            this.groupBoxTagetDetail.Controls.Add(this.textBoxTotalTargetMoney);
            this.groupBoxTagetDetail.Controls.Add(this.label2);
            this.groupBoxTagetDetail.Controls.Add(this.BtClearTranformList);
            this.groupBoxTagetDetail.Controls.Add(this.BtAdjustTargetPrice);
            this.groupBoxTagetDetail.Controls.Add(this.BtDeleteTarget);
            this.groupBoxTagetDetail.Controls.Add(this.dataGridViewTarget);
            this.groupBoxTagetDetail.Controls.Add(this.BtNewTarget);
            this.groupBoxTagetDetail.Controls.Add(this.BtModifyTarget);
            this.groupBoxTagetDetail.Location = new System.Drawing.Point(9, 0x13d);
            this.groupBoxTagetDetail.Name = "groupBoxTagetDetail";
            this.groupBoxTagetDetail.Size = new System.Drawing.Size(0x380, 0x9c);
            this.groupBoxTagetDetail.TabIndex = 60;
            this.groupBoxTagetDetail.TabStop = false;
            this.groupBoxTagetDetail.Text = "目标商品列表";
            // 
            // textBoxTotalTargetMoney
            // 
            this.textBoxTotalTargetMoney.Enabled = false;
            this.textBoxTotalTargetMoney.Location = new System.Drawing.Point(0x54, 0x80);
            this.textBoxTotalTargetMoney.Name = "textBoxTotalTargetMoney";
            this.textBoxTotalTargetMoney.Size = new System.Drawing.Size(0x74, 0x15);
            this.textBoxTotalTargetMoney.TabIndex = 0x42;
            this.textBoxTotalTargetMoney.TextChanged += new System.EventHandler(this.transformInfoChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(13, 0x84);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(0x41, 12);
            this.label2.TabIndex = 0x71;
            this.label2.Text = "入库总金额";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // BtClearTranformList
            // 
            this.BtClearTranformList.Location = new System.Drawing.Point(0x289, 0x7f);
            this.BtClearTranformList.Name = "BtClearTranformList";
            this.BtClearTranformList.Size = new System.Drawing.Size(0x7b, 0x17);
            this.BtClearTranformList.TabIndex = 0xde;
            this.BtClearTranformList.Text = "清空变幻商品列表&X";
            this.BtClearTranformList.MouseLeave += new System.EventHandler(this.BtClearTranformList_MouseLeave);
            this.BtClearTranformList.Click += new System.EventHandler(this.BtClearTranformList_Click);
            this.BtClearTranformList.MouseMove += new System.Windows.Forms.MouseEventHandler(this.BtClearTranformList_MouseMove);
            this.BtClearTranformList.MouseHover += new System.EventHandler(this.BtClearTranformList_MouseHover);
            // 
            // BtAdjustTargetPrice
            // 
            this.BtAdjustTargetPrice.Location = new System.Drawing.Point(0xd0, 0x7f);
            this.BtAdjustTargetPrice.Name = "BtAdjustTargetPrice";
            this.BtAdjustTargetPrice.Size = new System.Drawing.Size(0x11a, 0x17);
            this.BtAdjustTargetPrice.TabIndex = 0x44;
            this.BtAdjustTargetPrice.Text = "根据原商品出库总金额调整目标商品的入库价&T";
            this.BtAdjustTargetPrice.MouseLeave += new System.EventHandler(this.BtAdjustTargetPrice_MouseLeave);
            this.BtAdjustTargetPrice.Click += new System.EventHandler(this.BtAdjustTargetPrice_Click);
            this.BtAdjustTargetPrice.MouseMove += new System.Windows.Forms.MouseEventHandler(this.BtAdjustTargetPrice_MouseMove);
            this.BtAdjustTargetPrice.MouseHover += new System.EventHandler(this.BtAdjustTargetPrice_MouseHover);
            // 
            // checkBoxKeepInfo
            // 
            this.checkBoxKeepInfo.Location = new System.Drawing.Point(9, 0x1df);
            this.checkBoxKeepInfo.Name = "checkBoxKeepInfo";
            this.checkBoxKeepInfo.Size = new System.Drawing.Size(0x179, 20);
            this.checkBoxKeepInfo.TabIndex = 70;
            this.checkBoxKeepInfo.Text = "新增变幻单时保留当前基本信息，以方便新增类似变幻单&K";
            this.checkBoxKeepInfo.MouseLeave += new System.EventHandler(this.checkBoxKeepInfo_MouseLeave);
            this.checkBoxKeepInfo.MouseMove += new System.Windows.Forms.MouseEventHandler(this.checkBoxKeepInfo_MouseMove);
            this.checkBoxKeepInfo.CheckedChanged += new System.EventHandler(this.checkBoxKeepInfo_CheckedChanged);
            this.checkBoxKeepInfo.MouseHover += new System.EventHandler(this.checkBoxKeepInfo_MouseHover);
            // 
            // labelKeyTip
            // 
            this.labelKeyTip.BackColor = System.Drawing.SystemColors.Info;
            this.labelKeyTip.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelKeyTip.Location = new System.Drawing.Point(0x344, 506);
            this.labelKeyTip.Name = "labelKeyTip";
            this.labelKeyTip.Size = new System.Drawing.Size(0x3e, 0x10);
            this.labelKeyTip.TabIndex = 0x51;
            this.labelKeyTip.Text = "Alt+Enter";
            this.labelKeyTip.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelKeyTip.Visible = false;
            // 
            // FormInputMerchandiseTransform
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.BtCancel;
            this.ClientSize = new System.Drawing.Size(0x392, 0x21b);
            this.ControlBox = false;
            this.Controls.Add(this.labelKeyTip);
            this.Controls.Add(this.groupBoxModel);
            this.Controls.Add(this.checkBoxKeepInfo);
            this.Controls.Add(this.BtPrintPreview);
            this.Controls.Add(this.groupBoxOriginalDetail);
            this.Controls.Add(this.groupBoxTagetDetail);
            this.Controls.Add(this.BtPrint);
            this.Controls.Add(this.BtSaveClose);
            this.Controls.Add(this.groupBoxBaseInfo);
            this.Controls.Add(this.BtSaveNew);
            this.Controls.Add(this.BtCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormInputMerchandiseTransform";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "新增变幻单";
            this.Activated += new System.EventHandler(this.FormInputMerchandiseTransform_Activated);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormInputMerchandiseTransform_FormClosing);
            this.Load += new System.EventHandler(this.FormInputMerchandiseTransform_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormInputMerchandiseTransform_KeyDown);
            this.groupBoxOriginalDetail.ResumeLayout(false);
            this.groupBoxOriginalDetail.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewOriginal)).EndInit();
            this.contextMenuStripOriginal.ResumeLayout(false);
            this.groupBoxBaseInfo.ResumeLayout(false);
            this.groupBoxBaseInfo.PerformLayout();
            this.groupBoxModel.ResumeLayout(false);
            this.groupBoxModel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewTarget)).EndInit();
            this.contextMenuStripTarget.ResumeLayout(false);
            this.groupBoxTagetDetail.ResumeLayout(false);
            this.groupBoxTagetDetail.PerformLayout();
            this.ResumeLayout(false);

        }


        #endregion

        private System.Windows.Forms.GroupBox groupBoxOriginalDetail;
        private System.Windows.Forms.DataGridView dataGridViewOriginal;
        private System.Windows.Forms.Label labelWarehouse;
        private System.Windows.Forms.Button BtCheckTransformIDDup;
        private System.Windows.Forms.DateTimePicker dateTimePickerTransformDate;
        private System.Windows.Forms.Label labelSellID;
        private System.Windows.Forms.Button buttonManagementStaff;
        private System.Windows.Forms.Button buttonManagementWarehouse;
        private System.Windows.Forms.GroupBox groupBoxBaseInfo;
        private System.Windows.Forms.RichTextBox richTextBoxRemarks;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox comboBoxWarehouse;
        private System.Windows.Forms.Label labelSellDate;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.ComboBox comboBoxStaff;
        private System.Windows.Forms.TextBox textBoxTransformID;
        private System.Windows.Forms.Button BtNewTransformID;
        private System.Windows.Forms.Button BtAdjustOriginalPrice;
        private System.Windows.Forms.ComboBox comboBoxModel;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.GroupBox groupBoxModel;
        private System.Windows.Forms.TextBox textBoxTransformAmount;
        private System.Windows.Forms.Button BtDeleteModel;
        private System.Windows.Forms.Button BtSaveModel;
        private System.Windows.Forms.Button BtDeleteTarget;
        private System.Windows.Forms.Button BtModifyTarget;
        private System.Windows.Forms.Button BtNewTarget;
        private System.Windows.Forms.TextBox textBoxTotalOriginalMoney;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.DataGridView dataGridViewTarget;
        private System.Windows.Forms.GroupBox groupBoxTagetDetail;
        private System.Windows.Forms.TextBox textBoxTotalTargetMoney;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button BtDeleteOriginal;
        private System.Windows.Forms.Button BtModifyOriginal;
        private System.Windows.Forms.Button BtNewOriginal;
        private System.Windows.Forms.Button BtAdjustTargetPrice;
        private System.Windows.Forms.CheckBox checkBoxKeepInfo;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripOriginal;
        private System.Windows.Forms.ToolStripMenuItem 新增原商品ToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem 修改原商品ToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem 删除原商品ToolStripMenuItem1;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripTarget;
        private System.Windows.Forms.ToolStripMenuItem 新增原商品ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 修改原商品ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 删除原商品ToolStripMenuItem;
        private System.Windows.Forms.Button BtTransform;
        private System.Windows.Forms.Label labelKeyTip;
        private System.Windows.Forms.Button BtRefreshREFPrice;
        private System.Windows.Forms.DataGridViewTextBoxColumn 单内序号;
        private System.Windows.Forms.DataGridViewTextBoxColumn 商品名称;
        private System.Windows.Forms.DataGridViewTextBoxColumn 计量单位;
        private System.Windows.Forms.DataGridViewTextBoxColumn 单价;
        private System.Windows.Forms.DataGridViewTextBoxColumn 数量;
        private System.Windows.Forms.DataGridViewTextBoxColumn 金额;
        private System.Windows.Forms.DataGridViewTextBoxColumn 建议出库价;
        private System.Windows.Forms.DataGridViewTextBoxColumn 序号;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn6;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn9;
        private System.Windows.Forms.DataGridViewTextBoxColumn 单价Target;
        private System.Windows.Forms.DataGridViewTextBoxColumn 数量Target;
        private System.Windows.Forms.DataGridViewTextBoxColumn 金额Target;
        private System.Windows.Forms.Button BtClearTranformList;

    }

}
