namespace WindowsApplicationMain.MerchandiseLoanReturn
{
    partial class FormInputMerchandiseLoanReturn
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

        #region 窗体设计器生成的代码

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormInputMerchandiseLoanReturn));
            this.textBoxMemo = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.buttonModifyDetail = new System.Windows.Forms.Button();
            this.textBoxMoney = new System.Windows.Forms.TextBox();
            this.dateTimePickerLoanReturnDate = new System.Windows.Forms.DateTimePicker();
            this.contextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.新增还入商品ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.修改还入商品ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.删除还入商品ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.buttonCalc = new System.Windows.Forms.Button();
            this.buttonManagementStaff = new System.Windows.Forms.Button();
            this.labelKeyTip = new System.Windows.Forms.Label();
            this.buttonPrintPreview = new System.Windows.Forms.Button();
            this.checkBoxKeepInfo = new System.Windows.Forms.CheckBox();
            this.buttonManagementVendor = new System.Windows.Forms.Button();
            this.buttonCheckLoanReturnIDDup = new System.Windows.Forms.Button();
            this.label4 = new System.Windows.Forms.Label();
            this.buttonPrint = new System.Windows.Forms.Button();
            this.comboBoxVendor = new System.Windows.Forms.ComboBox();
            this.labelLoanReturnID = new System.Windows.Forms.Label();
            this.groupBoxBaseInfo = new System.Windows.Forms.GroupBox();
            this.labelLoanReturnDate = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.comboBoxStaff = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.textBoxLoanReturnID = new System.Windows.Forms.TextBox();
            this.buttonNewLoanReturnID = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.labelTitle = new System.Windows.Forms.Label();
            this.dataGridView = new System.Windows.Forms.DataGridView();
            this.单内序号 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.商品名称 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.计量单位 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.还入单价 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.还入数量 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.金额 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.仓库 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.借出单编号 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.借出单单内序号 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.buttonDeleteDetail = new System.Windows.Forms.Button();
            this.buttonSaveClose = new System.Windows.Forms.Button();
            this.buttonSaveNew = new System.Windows.Forms.Button();
            this.groupBoxDetailInfo = new System.Windows.Forms.GroupBox();
            this.buttonNewDetail = new System.Windows.Forms.Button();
            this.contextMenuStrip.SuspendLayout();
            this.groupBoxBaseInfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).BeginInit();
            this.groupBoxDetailInfo.SuspendLayout();
            this.SuspendLayout();
            // 
            // textBoxMemo
            // 
            this.textBoxMemo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textBoxMemo.Location = new System.Drawing.Point(51, 199);
            this.textBoxMemo.Name = "textBoxMemo";
            this.textBoxMemo.Size = new System.Drawing.Size(603, 21);
            this.textBoxMemo.TabIndex = 140;
            this.textBoxMemo.Leave += new System.EventHandler(this.textBoxMemo_Leave);
            this.textBoxMemo.TextChanged += new System.EventHandler(this.textBoxMemo_TextChanged);
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.SystemColors.Window;
            this.label1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label1.Location = new System.Drawing.Point(9, 199);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(45, 21);
            this.label1.TabIndex = 23;
            this.label1.Text = "备注";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // buttonModifyDetail
            // 
            this.buttonModifyDetail.Location = new System.Drawing.Point(212, 226);
            this.buttonModifyDetail.Name = "buttonModifyDetail";
            this.buttonModifyDetail.Size = new System.Drawing.Size(119, 23);
            this.buttonModifyDetail.TabIndex = 160;
            this.buttonModifyDetail.Text = "修改还入商品&M";
            this.buttonModifyDetail.Click += new System.EventHandler(this.buttonModifyDetail_Click);
            this.buttonModifyDetail.MouseLeave += new System.EventHandler(this.buttonModifyDetail_MouseLeave);
            this.buttonModifyDetail.MouseHover += new System.EventHandler(this.buttonModifyDetail_MouseHover);
            this.buttonModifyDetail.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonModifyDetail_MouseMove);
            // 
            // textBoxMoney
            // 
            this.textBoxMoney.Enabled = false;
            this.textBoxMoney.Location = new System.Drawing.Point(524, 50);
            this.textBoxMoney.Name = "textBoxMoney";
            this.textBoxMoney.Size = new System.Drawing.Size(103, 21);
            this.textBoxMoney.TabIndex = 100;
            this.textBoxMoney.TextChanged += new System.EventHandler(this.textBoxMoney_TextChanged);
            // 
            // dateTimePickerLoanReturnDate
            // 
            this.dateTimePickerLoanReturnDate.Location = new System.Drawing.Point(363, 50);
            this.dateTimePickerLoanReturnDate.Name = "dateTimePickerLoanReturnDate";
            this.dateTimePickerLoanReturnDate.Size = new System.Drawing.Size(112, 21);
            this.dateTimePickerLoanReturnDate.TabIndex = 90;
            this.dateTimePickerLoanReturnDate.ValueChanged += new System.EventHandler(this.dateTimePickerLoanReturnDate_ValueChanged);
            // 
            // contextMenuStrip
            // 
            this.contextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.新增还入商品ToolStripMenuItem,
            this.修改还入商品ToolStripMenuItem,
            this.删除还入商品ToolStripMenuItem});
            this.contextMenuStrip.Name = "contextMenuStrip";
            this.contextMenuStrip.Size = new System.Drawing.Size(143, 70);
            // 
            // 新增还入商品ToolStripMenuItem
            // 
            this.新增还入商品ToolStripMenuItem.Name = "新增还入商品ToolStripMenuItem";
            this.新增还入商品ToolStripMenuItem.Size = new System.Drawing.Size(142, 22);
            this.新增还入商品ToolStripMenuItem.Text = "新增还入商品";
            this.新增还入商品ToolStripMenuItem.Click += new System.EventHandler(this.新增还入商品ToolStripMenuItem_Click);
            // 
            // 修改还入商品ToolStripMenuItem
            // 
            this.修改还入商品ToolStripMenuItem.Name = "修改还入商品ToolStripMenuItem";
            this.修改还入商品ToolStripMenuItem.Size = new System.Drawing.Size(142, 22);
            this.修改还入商品ToolStripMenuItem.Text = "修改还入商品";
            this.修改还入商品ToolStripMenuItem.Click += new System.EventHandler(this.修改还入商品ToolStripMenuItem_Click);
            // 
            // 删除还入商品ToolStripMenuItem
            // 
            this.删除还入商品ToolStripMenuItem.Name = "删除还入商品ToolStripMenuItem";
            this.删除还入商品ToolStripMenuItem.Size = new System.Drawing.Size(142, 22);
            this.删除还入商品ToolStripMenuItem.Text = "删除还入商品";
            this.删除还入商品ToolStripMenuItem.Click += new System.EventHandler(this.删除还入商品ToolStripMenuItem_Click);
            // 
            // buttonCalc
            // 
            this.buttonCalc.Font = new System.Drawing.Font("宋体", 3.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonCalc.Location = new System.Drawing.Point(633, 50);
            this.buttonCalc.Name = "buttonCalc";
            this.buttonCalc.Size = new System.Drawing.Size(21, 20);
            this.buttonCalc.TabIndex = 110;
            this.buttonCalc.Text = "...";
            this.buttonCalc.Click += new System.EventHandler(this.buttonCalc_Click);
            // 
            // buttonManagementStaff
            // 
            this.buttonManagementStaff.Font = new System.Drawing.Font("宋体", 3.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonManagementStaff.Location = new System.Drawing.Point(633, 22);
            this.buttonManagementStaff.Name = "buttonManagementStaff";
            this.buttonManagementStaff.Size = new System.Drawing.Size(21, 20);
            this.buttonManagementStaff.TabIndex = 60;
            this.buttonManagementStaff.Text = "...";
            this.buttonManagementStaff.Click += new System.EventHandler(this.buttonManagementStaff_Click);
            // 
            // labelKeyTip
            // 
            this.labelKeyTip.BackColor = System.Drawing.SystemColors.Info;
            this.labelKeyTip.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelKeyTip.Location = new System.Drawing.Point(11, 4);
            this.labelKeyTip.Name = "labelKeyTip";
            this.labelKeyTip.Size = new System.Drawing.Size(62, 16);
            this.labelKeyTip.TabIndex = 537;
            this.labelKeyTip.Text = "Alt+Enter";
            this.labelKeyTip.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelKeyTip.Visible = false;
            // 
            // buttonPrintPreview
            // 
            this.buttonPrintPreview.Location = new System.Drawing.Point(221, 380);
            this.buttonPrintPreview.Name = "buttonPrintPreview";
            this.buttonPrintPreview.Size = new System.Drawing.Size(119, 23);
            this.buttonPrintPreview.TabIndex = 190;
            this.buttonPrintPreview.Text = "打印预览&W";
            this.buttonPrintPreview.Click += new System.EventHandler(this.buttonPrintPreview_Click);
            this.buttonPrintPreview.MouseLeave += new System.EventHandler(this.buttonPrintPreview_MouseLeave);
            this.buttonPrintPreview.MouseHover += new System.EventHandler(this.buttonPrintPreview_MouseHover);
            this.buttonPrintPreview.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonPrintPreview_MouseMove);
            // 
            // checkBoxKeepInfo
            // 
            this.checkBoxKeepInfo.Location = new System.Drawing.Point(11, 377);
            this.checkBoxKeepInfo.Name = "checkBoxKeepInfo";
            this.checkBoxKeepInfo.Size = new System.Drawing.Size(377, 20);
            this.checkBoxKeepInfo.TabIndex = 523;
            this.checkBoxKeepInfo.Text = "新增还入单时保留当前基本信息，以方便新增类似还入单&K";
            this.checkBoxKeepInfo.Visible = false;
            this.checkBoxKeepInfo.MouseLeave += new System.EventHandler(this.checkBoxKeepInfo_MouseLeave);
            this.checkBoxKeepInfo.MouseHover += new System.EventHandler(this.checkBoxKeepInfo_MouseHover);
            this.checkBoxKeepInfo.MouseMove += new System.Windows.Forms.MouseEventHandler(this.checkBoxKeepInfo_MouseMove);
            // 
            // buttonManagementVendor
            // 
            this.buttonManagementVendor.Font = new System.Drawing.Font("宋体", 3.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonManagementVendor.Location = new System.Drawing.Point(276, 50);
            this.buttonManagementVendor.Name = "buttonManagementVendor";
            this.buttonManagementVendor.Size = new System.Drawing.Size(21, 20);
            this.buttonManagementVendor.TabIndex = 80;
            this.buttonManagementVendor.Text = "...";
            this.buttonManagementVendor.Click += new System.EventHandler(this.buttonManagementVendor_Click);
            // 
            // buttonCheckLoanReturnIDDup
            // 
            this.buttonCheckLoanReturnIDDup.BackColor = System.Drawing.SystemColors.Control;
            this.buttonCheckLoanReturnIDDup.ForeColor = System.Drawing.Color.Blue;
            this.buttonCheckLoanReturnIDDup.Location = new System.Drawing.Point(204, 21);
            this.buttonCheckLoanReturnIDDup.Name = "buttonCheckLoanReturnIDDup";
            this.buttonCheckLoanReturnIDDup.Size = new System.Drawing.Size(131, 23);
            this.buttonCheckLoanReturnIDDup.TabIndex = 30;
            this.buttonCheckLoanReturnIDDup.Text = "检查是否重复&V";
            this.buttonCheckLoanReturnIDDup.UseVisualStyleBackColor = false;
            this.buttonCheckLoanReturnIDDup.Click += new System.EventHandler(this.buttonCheckLoanReturnIDDup_Click);
            this.buttonCheckLoanReturnIDDup.MouseLeave += new System.EventHandler(this.buttonCheckLoanReturnIDDup_MouseLeave);
            this.buttonCheckLoanReturnIDDup.MouseHover += new System.EventHandler(this.buttonCheckLoanReturnIDDup_MouseHover);
            this.buttonCheckLoanReturnIDDup.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonCheckLoanReturnIDDup_MouseMove);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(481, 54);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(41, 12);
            this.label4.TabIndex = 3;
            this.label4.Text = "总金额";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // buttonPrint
            // 
            this.buttonPrint.Location = new System.Drawing.Point(84, 380);
            this.buttonPrint.Name = "buttonPrint";
            this.buttonPrint.Size = new System.Drawing.Size(119, 23);
            this.buttonPrint.TabIndex = 180;
            this.buttonPrint.Text = "打印&P";
            this.buttonPrint.Click += new System.EventHandler(this.buttonPrint_Click);
            this.buttonPrint.MouseLeave += new System.EventHandler(this.buttonPrint_MouseLeave);
            this.buttonPrint.MouseHover += new System.EventHandler(this.buttonPrint_MouseHover);
            this.buttonPrint.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonPrint_MouseMove);
            // 
            // comboBoxVendor
            // 
            this.comboBoxVendor.FormattingEnabled = true;
            this.comboBoxVendor.Location = new System.Drawing.Point(88, 50);
            this.comboBoxVendor.Name = "comboBoxVendor";
            this.comboBoxVendor.Size = new System.Drawing.Size(182, 20);
            this.comboBoxVendor.TabIndex = 70;
            this.comboBoxVendor.SelectedIndexChanged += new System.EventHandler(this.comboBoxVendor_SelectedIndexChanged);
            this.comboBoxVendor.TextChanged += new System.EventHandler(this.comboBoxVendor_TextChanged);
            this.comboBoxVendor.Enter += new System.EventHandler(this.comboBoxVendor_Enter);
            this.comboBoxVendor.Leave += new System.EventHandler(this.comboBoxVendor_Leave);
            // 
            // labelLoanReturnID
            // 
            this.labelLoanReturnID.Location = new System.Drawing.Point(11, 21);
            this.labelLoanReturnID.Name = "labelLoanReturnID";
            this.labelLoanReturnID.Size = new System.Drawing.Size(70, 23);
            this.labelLoanReturnID.TabIndex = 0;
            this.labelLoanReturnID.Text = "还入单编号";
            this.labelLoanReturnID.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // groupBoxBaseInfo
            // 
            this.groupBoxBaseInfo.Controls.Add(this.buttonCalc);
            this.groupBoxBaseInfo.Controls.Add(this.buttonManagementStaff);
            this.groupBoxBaseInfo.Controls.Add(this.buttonManagementVendor);
            this.groupBoxBaseInfo.Controls.Add(this.textBoxMoney);
            this.groupBoxBaseInfo.Controls.Add(this.buttonCheckLoanReturnIDDup);
            this.groupBoxBaseInfo.Controls.Add(this.label4);
            this.groupBoxBaseInfo.Controls.Add(this.comboBoxVendor);
            this.groupBoxBaseInfo.Controls.Add(this.dateTimePickerLoanReturnDate);
            this.groupBoxBaseInfo.Controls.Add(this.labelLoanReturnID);
            this.groupBoxBaseInfo.Controls.Add(this.labelLoanReturnDate);
            this.groupBoxBaseInfo.Controls.Add(this.label6);
            this.groupBoxBaseInfo.Controls.Add(this.comboBoxStaff);
            this.groupBoxBaseInfo.Controls.Add(this.label3);
            this.groupBoxBaseInfo.Controls.Add(this.textBoxLoanReturnID);
            this.groupBoxBaseInfo.Controls.Add(this.buttonNewLoanReturnID);
            this.groupBoxBaseInfo.Location = new System.Drawing.Point(10, 24);
            this.groupBoxBaseInfo.Name = "groupBoxBaseInfo";
            this.groupBoxBaseInfo.Size = new System.Drawing.Size(663, 82);
            this.groupBoxBaseInfo.TabIndex = 10;
            this.groupBoxBaseInfo.TabStop = false;
            this.groupBoxBaseInfo.Text = "还入单基本信息";
            // 
            // labelLoanReturnDate
            // 
            this.labelLoanReturnDate.AutoSize = true;
            this.labelLoanReturnDate.Location = new System.Drawing.Point(303, 54);
            this.labelLoanReturnDate.Name = "labelLoanReturnDate";
            this.labelLoanReturnDate.Size = new System.Drawing.Size(53, 12);
            this.labelLoanReturnDate.TabIndex = 1;
            this.labelLoanReturnDate.Text = "还入日期";
            this.labelLoanReturnDate.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(481, 26);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(41, 12);
            this.label6.TabIndex = 5;
            this.label6.Text = "经手人";
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // comboBoxStaff
            // 
            this.comboBoxStaff.FormattingEnabled = true;
            this.comboBoxStaff.Location = new System.Drawing.Point(524, 22);
            this.comboBoxStaff.Name = "comboBoxStaff";
            this.comboBoxStaff.Size = new System.Drawing.Size(103, 20);
            this.comboBoxStaff.TabIndex = 50;
            this.comboBoxStaff.SelectedIndexChanged += new System.EventHandler(this.comboBoxStaff_SelectedIndexChanged);
            this.comboBoxStaff.TextChanged += new System.EventHandler(this.comboBoxStaff_TextChanged);
            this.comboBoxStaff.Enter += new System.EventHandler(this.comboBoxStaff_Enter);
            this.comboBoxStaff.Leave += new System.EventHandler(this.comboBoxStaff_Leave);
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(11, 49);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(70, 23);
            this.label3.TabIndex = 2;
            this.label3.Text = "还出单位";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // textBoxLoanReturnID
            // 
            this.textBoxLoanReturnID.Location = new System.Drawing.Point(88, 22);
            this.textBoxLoanReturnID.Name = "textBoxLoanReturnID";
            this.textBoxLoanReturnID.Size = new System.Drawing.Size(110, 21);
            this.textBoxLoanReturnID.TabIndex = 20;
            this.textBoxLoanReturnID.TextChanged += new System.EventHandler(this.textBoxLoanReturnID_TextChanged);
            // 
            // buttonNewLoanReturnID
            // 
            this.buttonNewLoanReturnID.Location = new System.Drawing.Point(341, 21);
            this.buttonNewLoanReturnID.Name = "buttonNewLoanReturnID";
            this.buttonNewLoanReturnID.Size = new System.Drawing.Size(131, 23);
            this.buttonNewLoanReturnID.TabIndex = 40;
            this.buttonNewLoanReturnID.Text = "自动生成还入单编号&A";
            this.buttonNewLoanReturnID.Click += new System.EventHandler(this.buttonNewLoanReturnID_Click);
            this.buttonNewLoanReturnID.MouseLeave += new System.EventHandler(this.buttonNewLoanReturnID_MouseLeave);
            this.buttonNewLoanReturnID.MouseHover += new System.EventHandler(this.buttonNewLoanReturnID_MouseHover);
            this.buttonNewLoanReturnID.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonNewLoanReturnID_MouseMove);
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(495, 380);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(119, 23);
            this.buttonCancel.TabIndex = 210;
            this.buttonCancel.Text = "取消&C";
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            this.buttonCancel.MouseLeave += new System.EventHandler(this.buttonCancel_MouseLeave);
            this.buttonCancel.MouseHover += new System.EventHandler(this.buttonCancel_MouseHover);
            this.buttonCancel.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonCancel_MouseMove);
            // 
            // labelTitle
            // 
            this.labelTitle.Location = new System.Drawing.Point(276, 1);
            this.labelTitle.Name = "labelTitle";
            this.labelTitle.Size = new System.Drawing.Size(131, 23);
            this.labelTitle.TabIndex = 520;
            this.labelTitle.Text = "还入单";
            this.labelTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // dataGridView
            // 
            this.dataGridView.AllowUserToAddRows = false;
            this.dataGridView.AllowUserToDeleteRows = false;
            this.dataGridView.AllowUserToOrderColumns = true;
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
            this.商品名称,
            this.计量单位,
            this.还入单价,
            this.还入数量,
            this.金额,
            this.仓库,
            this.借出单编号,
            this.借出单单内序号});
            this.dataGridView.ContextMenuStrip = this.contextMenuStrip;
            this.dataGridView.Location = new System.Drawing.Point(9, 18);
            this.dataGridView.MultiSelect = false;
            this.dataGridView.Name = "dataGridView";
            this.dataGridView.ReadOnly = true;
            this.dataGridView.RowHeadersVisible = false;
            this.dataGridView.RowTemplate.Height = 23;
            this.dataGridView.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.dataGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView.Size = new System.Drawing.Size(645, 182);
            this.dataGridView.TabIndex = 130;
            this.dataGridView.Text = "dataGridView1";
            this.dataGridView.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView_CellDoubleClick);
            this.dataGridView.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dataGridView_KeyDown);
            this.dataGridView.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dataGridView_MouseDown);
            this.dataGridView.ColumnWidthChanged += new System.Windows.Forms.DataGridViewColumnEventHandler(this.dataGridView_ColumnWidthChanged);
            this.dataGridView.Sorted += new System.EventHandler(this.dataGridView_Sorted);
            this.dataGridView.RowsRemoved += new System.Windows.Forms.DataGridViewRowsRemovedEventHandler(this.dataGridView_RowsRemoved);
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
            this.单内序号.Width = 45;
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
            this.商品名称.Width = 120;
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
            // 还入单价
            // 
            this.还入单价.DataPropertyName = "还入单价";
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle5.Format = "#,##0.00####";
            dataGridViewCellStyle5.FormatProvider = new System.Globalization.CultureInfo("zh-CN");
            dataGridViewCellStyle5.NullValue = null;
            this.还入单价.DefaultCellStyle = dataGridViewCellStyle5;
            this.还入单价.HeaderText = "还入单价";
            this.还入单价.Name = "还入单价";
            this.还入单价.ReadOnly = true;
            // 
            // 还入数量
            // 
            this.还入数量.DataPropertyName = "还入数量";
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle6.Format = "#,##0.######";
            dataGridViewCellStyle6.FormatProvider = new System.Globalization.CultureInfo("zh-CN");
            dataGridViewCellStyle6.NullValue = null;
            this.还入数量.DefaultCellStyle = dataGridViewCellStyle6;
            this.还入数量.HeaderText = "还入数量";
            this.还入数量.Name = "还入数量";
            this.还入数量.ReadOnly = true;
            // 
            // 金额
            // 
            this.金额.DataPropertyName = "金额";
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle7.Format = "#,##0.00####";
            dataGridViewCellStyle7.FormatProvider = new System.Globalization.CultureInfo("zh-CN");
            dataGridViewCellStyle7.NullValue = null;
            this.金额.DefaultCellStyle = dataGridViewCellStyle7;
            this.金额.HeaderText = "金额";
            this.金额.Name = "金额";
            this.金额.ReadOnly = true;
            // 
            // 仓库
            // 
            this.仓库.DataPropertyName = "仓库";
            dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle8.FormatProvider = new System.Globalization.CultureInfo("zh-CN");
            this.仓库.DefaultCellStyle = dataGridViewCellStyle8;
            this.仓库.HeaderText = "店铺/仓库";
            this.仓库.Name = "仓库";
            this.仓库.ReadOnly = true;
            this.仓库.Width = 120;
            // 
            // 借出单编号
            // 
            this.借出单编号.DataPropertyName = "借出单编号";
            this.借出单编号.HeaderText = "借出单编号";
            this.借出单编号.Name = "借出单编号";
            this.借出单编号.ReadOnly = true;
            // 
            // 借出单单内序号
            // 
            this.借出单单内序号.DataPropertyName = "借出单单内序号";
            this.借出单单内序号.HeaderText = "借出单单内序号";
            this.借出单单内序号.Name = "借出单单内序号";
            this.借出单单内序号.ReadOnly = true;
            // 
            // buttonDeleteDetail
            // 
            this.buttonDeleteDetail.Location = new System.Drawing.Point(349, 226);
            this.buttonDeleteDetail.Name = "buttonDeleteDetail";
            this.buttonDeleteDetail.Size = new System.Drawing.Size(119, 23);
            this.buttonDeleteDetail.TabIndex = 170;
            this.buttonDeleteDetail.Text = "删除还入商品&D";
            this.buttonDeleteDetail.Click += new System.EventHandler(this.buttonDeleteDetail_Click);
            this.buttonDeleteDetail.MouseLeave += new System.EventHandler(this.buttonDeleteDetail_MouseLeave);
            this.buttonDeleteDetail.MouseHover += new System.EventHandler(this.buttonDeleteDetail_MouseHover);
            this.buttonDeleteDetail.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonDeleteDetail_MouseMove);
            // 
            // buttonSaveClose
            // 
            this.buttonSaveClose.Location = new System.Drawing.Point(358, 380);
            this.buttonSaveClose.Name = "buttonSaveClose";
            this.buttonSaveClose.Size = new System.Drawing.Size(119, 23);
            this.buttonSaveClose.TabIndex = 200;
            this.buttonSaveClose.Text = "保存并退出&Q";
            this.buttonSaveClose.Click += new System.EventHandler(this.buttonSaveClose_Click);
            this.buttonSaveClose.MouseLeave += new System.EventHandler(this.buttonSaveClose_MouseLeave);
            this.buttonSaveClose.MouseHover += new System.EventHandler(this.buttonSaveClose_MouseHover);
            this.buttonSaveClose.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonSaveClose_MouseMove);
            // 
            // buttonSaveNew
            // 
            this.buttonSaveNew.Location = new System.Drawing.Point(430, 374);
            this.buttonSaveNew.Name = "buttonSaveNew";
            this.buttonSaveNew.Size = new System.Drawing.Size(119, 23);
            this.buttonSaveNew.TabIndex = 526;
            this.buttonSaveNew.Text = "保存并新增还入单&S";
            this.buttonSaveNew.Visible = false;
            this.buttonSaveNew.Click += new System.EventHandler(this.buttonSaveNew_Click);
            this.buttonSaveNew.MouseLeave += new System.EventHandler(this.buttonSaveNew_MouseLeave);
            this.buttonSaveNew.MouseHover += new System.EventHandler(this.buttonSaveNew_MouseHover);
            this.buttonSaveNew.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonSaveNew_MouseMove);
            // 
            // groupBoxDetailInfo
            // 
            this.groupBoxDetailInfo.Controls.Add(this.dataGridView);
            this.groupBoxDetailInfo.Controls.Add(this.textBoxMemo);
            this.groupBoxDetailInfo.Controls.Add(this.label1);
            this.groupBoxDetailInfo.Controls.Add(this.buttonDeleteDetail);
            this.groupBoxDetailInfo.Controls.Add(this.buttonModifyDetail);
            this.groupBoxDetailInfo.Controls.Add(this.buttonNewDetail);
            this.groupBoxDetailInfo.Location = new System.Drawing.Point(9, 112);
            this.groupBoxDetailInfo.Name = "groupBoxDetailInfo";
            this.groupBoxDetailInfo.Size = new System.Drawing.Size(663, 259);
            this.groupBoxDetailInfo.TabIndex = 120;
            this.groupBoxDetailInfo.TabStop = false;
            this.groupBoxDetailInfo.Text = "还入单详细信息";
            // 
            // buttonNewDetail
            // 
            this.buttonNewDetail.Location = new System.Drawing.Point(14, 226);
            this.buttonNewDetail.Name = "buttonNewDetail";
            this.buttonNewDetail.Size = new System.Drawing.Size(119, 23);
            this.buttonNewDetail.TabIndex = 150;
            this.buttonNewDetail.Text = "新增还入商品&N";
            this.buttonNewDetail.Visible = false;
            this.buttonNewDetail.Click += new System.EventHandler(this.buttonNewDetail_Click);
            this.buttonNewDetail.MouseLeave += new System.EventHandler(this.buttonNewDetail_MouseLeave);
            this.buttonNewDetail.MouseHover += new System.EventHandler(this.buttonNewDetail_MouseHover);
            this.buttonNewDetail.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonNewDetail_MouseMove);
            // 
            // FormInputMerchandiseLoanReturn
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(684, 410);
            this.ControlBox = false;
            this.Controls.Add(this.labelKeyTip);
            this.Controls.Add(this.buttonPrintPreview);
            this.Controls.Add(this.buttonPrint);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonSaveClose);
            this.Controls.Add(this.checkBoxKeepInfo);
            this.Controls.Add(this.groupBoxBaseInfo);
            this.Controls.Add(this.labelTitle);
            this.Controls.Add(this.groupBoxDetailInfo);
            this.Controls.Add(this.buttonSaveNew);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormInputMerchandiseLoanReturn";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "新增还入单";
            this.Load += new System.EventHandler(this.FormInputMerchandiseLoanReturn_Load);
            this.Activated += new System.EventHandler(this.FormInputMerchandiseLoanReturn_Activated);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormInputLoanReturn_FormClosing);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormInputLoanReturn_KeyDown);
            this.contextMenuStrip.ResumeLayout(false);
            this.groupBoxBaseInfo.ResumeLayout(false);
            this.groupBoxBaseInfo.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).EndInit();
            this.groupBoxDetailInfo.ResumeLayout(false);
            this.groupBoxDetailInfo.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TextBox textBoxMemo;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button buttonModifyDetail;
        private System.Windows.Forms.TextBox textBoxMoney;
        private System.Windows.Forms.DateTimePicker dateTimePickerLoanReturnDate;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem 新增还入商品ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 修改还入商品ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 删除还入商品ToolStripMenuItem;
        private System.Windows.Forms.Button buttonCalc;
        private System.Windows.Forms.Button buttonManagementStaff;
        private System.Windows.Forms.Label labelKeyTip;
        private System.Windows.Forms.Button buttonPrintPreview;
        private System.Windows.Forms.CheckBox checkBoxKeepInfo;
        private System.Windows.Forms.Button buttonManagementVendor;
        private System.Windows.Forms.Button buttonCheckLoanReturnIDDup;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Button buttonPrint;
        private System.Windows.Forms.ComboBox comboBoxVendor;
        private System.Windows.Forms.Label labelLoanReturnID;
        private System.Windows.Forms.GroupBox groupBoxBaseInfo;
        private System.Windows.Forms.Label labelLoanReturnDate;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.ComboBox comboBoxStaff;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox textBoxLoanReturnID;
        private System.Windows.Forms.Button buttonNewLoanReturnID;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Label labelTitle;
        private System.Windows.Forms.DataGridView dataGridView;
        private System.Windows.Forms.Button buttonDeleteDetail;
        private System.Windows.Forms.Button buttonSaveClose;
        private System.Windows.Forms.Button buttonSaveNew;
        private System.Windows.Forms.GroupBox groupBoxDetailInfo;
        private System.Windows.Forms.Button buttonNewDetail;
        private System.Windows.Forms.DataGridViewTextBoxColumn 单内序号;
        private System.Windows.Forms.DataGridViewTextBoxColumn 商品名称;
        private System.Windows.Forms.DataGridViewTextBoxColumn 计量单位;
        private System.Windows.Forms.DataGridViewTextBoxColumn 还入单价;
        private System.Windows.Forms.DataGridViewTextBoxColumn 还入数量;
        private System.Windows.Forms.DataGridViewTextBoxColumn 金额;
        private System.Windows.Forms.DataGridViewTextBoxColumn 仓库;
        private System.Windows.Forms.DataGridViewTextBoxColumn 借出单编号;
        private System.Windows.Forms.DataGridViewTextBoxColumn 借出单单内序号;
    }
}
