using ClassLibraryCommon;
namespace WindowsApplicationMain.LoanMoney
{
    partial class FormLoanMoney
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormLoanMoney));
            this.label10 = new System.Windows.Forms.Label();
            this.comboBoxStaff = new System.Windows.Forms.ComboBox();
            this.label9 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.textBoxMoneyFrom = new System.Windows.Forms.TextBox();
            this.修改ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.新增ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.labelKeyTip = new System.Windows.Forms.Label();
            this.删除ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.label12 = new System.Windows.Forms.Label();
            this.dateTimePickerTo = new System.Windows.Forms.DateTimePicker();
            this.label1 = new System.Windows.Forms.Label();
            this.buttonOpenFind = new System.Windows.Forms.Button();
            this.buttonModify = new System.Windows.Forms.Button();
            this.buttonDelete = new System.Windows.Forms.Button();
            this.buttonNew = new System.Windows.Forms.Button();
            this.label6 = new System.Windows.Forms.Label();
            this.comboBoxBargainer = new System.Windows.Forms.ComboBox();
            this.label7 = new System.Windows.Forms.Label();
            this.textBoxMoneyTo = new System.Windows.Forms.TextBox();
            this.comboBoxAccount = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.dateTimePickerFrom = new System.Windows.Forms.DateTimePicker();
            this.buttonClose = new System.Windows.Forms.Button();
            this.buttonRefreshLoanMoneyList = new System.Windows.Forms.Button();
            this.buttonHelp = new System.Windows.Forms.Button();
            this.panelFind = new System.Windows.Forms.Panel();
            this.buttonClear = new System.Windows.Forms.Button();
            this.label22 = new System.Windows.Forms.Label();
            this.buttonFind = new System.Windows.Forms.Button();
            this.label21 = new System.Windows.Forms.Label();
            this.dateTimePickerFindTo = new System.Windows.Forms.DateTimePicker();
            this.dateTimePickerFindFrom = new System.Windows.Forms.DateTimePicker();
            this.label20 = new System.Windows.Forms.Label();
            this.dataGridViewList = new System.Windows.Forms.DataGridView();
            this.labelWhereTip = new System.Windows.Forms.Label();
            this.labelTotalMoney = new System.Windows.Forms.Label();
            this.借出资金单编号 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.借款日期 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.债务人 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.借款金额 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.摘要 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.支出账户 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.经手人 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.contextMenuStrip.SuspendLayout();
            this.panelFind.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewList)).BeginInit();
            this.SuspendLayout();
            // 
            // label10
            // 
            this.label10.Location = new System.Drawing.Point(5, 252);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(23, 23);
            this.label10.TabIndex = 51;
            this.label10.Text = "到";
            this.label10.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // comboBoxStaff
            // 
            this.comboBoxStaff.FormattingEnabled = true;
            this.comboBoxStaff.Location = new System.Drawing.Point(31, 194);
            this.comboBoxStaff.Name = "comboBoxStaff";
            this.comboBoxStaff.Size = new System.Drawing.Size(122, 20);
            this.comboBoxStaff.TabIndex = 29;
            // 
            // label9
            // 
            this.label9.Location = new System.Drawing.Point(5, 217);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(88, 12);
            this.label9.TabIndex = 48;
            this.label9.Text = "借款金额范围";
            // 
            // label11
            // 
            this.label11.Location = new System.Drawing.Point(5, 230);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(23, 23);
            this.label11.TabIndex = 50;
            this.label11.Text = "从";
            this.label11.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // textBoxMoneyFrom
            // 
            this.textBoxMoneyFrom.Location = new System.Drawing.Point(31, 231);
            this.textBoxMoneyFrom.Name = "textBoxMoneyFrom";
            this.textBoxMoneyFrom.Size = new System.Drawing.Size(122, 21);
            this.textBoxMoneyFrom.TabIndex = 31;
            this.textBoxMoneyFrom.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.textBoxMoneyFrom.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxMoneyFrom_KeyDown);
            // 
            // 修改ToolStripMenuItem
            // 
            this.修改ToolStripMenuItem.Name = "修改ToolStripMenuItem";
            this.修改ToolStripMenuItem.Size = new System.Drawing.Size(94, 22);
            this.修改ToolStripMenuItem.Text = "修改";
            this.修改ToolStripMenuItem.Click += new System.EventHandler(this.修改ToolStripMenuItem_Click);
            // 
            // 新增ToolStripMenuItem
            // 
            this.新增ToolStripMenuItem.Name = "新增ToolStripMenuItem";
            this.新增ToolStripMenuItem.Size = new System.Drawing.Size(94, 22);
            this.新增ToolStripMenuItem.Text = "新增";
            this.新增ToolStripMenuItem.Click += new System.EventHandler(this.新增ToolStripMenuItem_Click);
            // 
            // labelKeyTip
            // 
            this.labelKeyTip.BackColor = System.Drawing.SystemColors.Info;
            this.labelKeyTip.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelKeyTip.Location = new System.Drawing.Point(519, 17);
            this.labelKeyTip.Name = "labelKeyTip";
            this.labelKeyTip.Size = new System.Drawing.Size(68, 16);
            this.labelKeyTip.TabIndex = 127;
            this.labelKeyTip.Text = "Ctrl+Z";
            this.labelKeyTip.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelKeyTip.Visible = false;
            // 
            // 删除ToolStripMenuItem
            // 
            this.删除ToolStripMenuItem.Name = "删除ToolStripMenuItem";
            this.删除ToolStripMenuItem.Size = new System.Drawing.Size(94, 22);
            this.删除ToolStripMenuItem.Text = "删除";
            this.删除ToolStripMenuItem.Click += new System.EventHandler(this.删除ToolStripMenuItem_Click);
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
            // dateTimePickerTo
            // 
            this.dateTimePickerTo.Location = new System.Drawing.Point(179, 40);
            this.dateTimePickerTo.Name = "dateTimePickerTo";
            this.dateTimePickerTo.Size = new System.Drawing.Size(110, 21);
            this.dateTimePickerTo.TabIndex = 15;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(5, 39);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(23, 23);
            this.label1.TabIndex = 125;
            this.label1.Text = "从";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // buttonOpenFind
            // 
            this.buttonOpenFind.Location = new System.Drawing.Point(272, 10);
            this.buttonOpenFind.Name = "buttonOpenFind";
            this.buttonOpenFind.Size = new System.Drawing.Size(88, 23);
            this.buttonOpenFind.TabIndex = 7;
            this.buttonOpenFind.Text = "打开查找&F";
            this.buttonOpenFind.MouseLeave += new System.EventHandler(this.buttonOpenFind_MouseLeave);
            this.buttonOpenFind.Click += new System.EventHandler(this.buttonOpenFind_Click);
            this.buttonOpenFind.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonOpenFind_MouseMove);
            this.buttonOpenFind.MouseHover += new System.EventHandler(this.buttonOpenFind_MouseHover);
            // 
            // buttonModify
            // 
            this.buttonModify.Location = new System.Drawing.Point(96, 10);
            this.buttonModify.Name = "buttonModify";
            this.buttonModify.Size = new System.Drawing.Size(88, 23);
            this.buttonModify.TabIndex = 3;
            this.buttonModify.Text = "修改&M";
            this.buttonModify.MouseLeave += new System.EventHandler(this.buttonModify_MouseLeave);
            this.buttonModify.Click += new System.EventHandler(this.buttonModify_Click);
            this.buttonModify.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonModify_MouseMove);
            this.buttonModify.MouseHover += new System.EventHandler(this.buttonModify_MouseHover);
            // 
            // buttonDelete
            // 
            this.buttonDelete.Location = new System.Drawing.Point(184, 10);
            this.buttonDelete.Name = "buttonDelete";
            this.buttonDelete.Size = new System.Drawing.Size(88, 23);
            this.buttonDelete.TabIndex = 5;
            this.buttonDelete.Text = "删除&D";
            this.buttonDelete.MouseLeave += new System.EventHandler(this.buttonDelete_MouseLeave);
            this.buttonDelete.Click += new System.EventHandler(this.buttonDelete_Click);
            this.buttonDelete.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonDelete_MouseMove);
            this.buttonDelete.MouseHover += new System.EventHandler(this.buttonDelete_MouseHover);
            // 
            // buttonNew
            // 
            this.buttonNew.Location = new System.Drawing.Point(8, 10);
            this.buttonNew.Name = "buttonNew";
            this.buttonNew.Size = new System.Drawing.Size(88, 23);
            this.buttonNew.TabIndex = 1;
            this.buttonNew.Text = "新增&N";
            this.buttonNew.MouseLeave += new System.EventHandler(this.buttonNew_MouseLeave);
            this.buttonNew.Click += new System.EventHandler(this.buttonNew_Click);
            this.buttonNew.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonNew_MouseMove);
            this.buttonNew.MouseHover += new System.EventHandler(this.buttonNew_MouseHover);
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(5, 101);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(88, 12);
            this.label6.TabIndex = 42;
            this.label6.Text = "资金往来单位";
            // 
            // comboBoxBargainer
            // 
            this.comboBoxBargainer.FormattingEnabled = true;
            this.comboBoxBargainer.Location = new System.Drawing.Point(31, 117);
            this.comboBoxBargainer.Name = "comboBoxBargainer";
            this.comboBoxBargainer.Size = new System.Drawing.Size(122, 20);
            this.comboBoxBargainer.TabIndex = 25;
            this.comboBoxBargainer.Leave += new System.EventHandler(this.comboBoxBargainer_Leave);
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(5, 140);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(88, 12);
            this.label7.TabIndex = 44;
            this.label7.Text = "支出账户";
            // 
            // textBoxMoneyTo
            // 
            this.textBoxMoneyTo.Location = new System.Drawing.Point(31, 253);
            this.textBoxMoneyTo.Name = "textBoxMoneyTo";
            this.textBoxMoneyTo.Size = new System.Drawing.Size(122, 21);
            this.textBoxMoneyTo.TabIndex = 33;
            this.textBoxMoneyTo.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.textBoxMoneyTo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxMoneyTo_KeyDown);
            // 
            // comboBoxAccount
            // 
            this.comboBoxAccount.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxAccount.FormattingEnabled = true;
            this.comboBoxAccount.Location = new System.Drawing.Point(31, 155);
            this.comboBoxAccount.Name = "comboBoxAccount";
            this.comboBoxAccount.Size = new System.Drawing.Size(122, 20);
            this.comboBoxAccount.TabIndex = 27;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(150, 39);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(23, 23);
            this.label2.TabIndex = 126;
            this.label2.Text = "到";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label8
            // 
            this.label8.Location = new System.Drawing.Point(5, 179);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(88, 12);
            this.label8.TabIndex = 46;
            this.label8.Text = "经手人";
            // 
            // dateTimePickerFrom
            // 
            this.dateTimePickerFrom.Location = new System.Drawing.Point(34, 40);
            this.dateTimePickerFrom.Name = "dateTimePickerFrom";
            this.dateTimePickerFrom.Size = new System.Drawing.Size(110, 21);
            this.dateTimePickerFrom.TabIndex = 13;
            // 
            // buttonClose
            // 
            this.buttonClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonClose.Location = new System.Drawing.Point(688, 10);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(88, 23);
            this.buttonClose.TabIndex = 11;
            this.buttonClose.Text = "关闭&Q";
            this.buttonClose.MouseLeave += new System.EventHandler(this.buttonClose_MouseLeave);
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            this.buttonClose.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonClose_MouseMove);
            this.buttonClose.MouseHover += new System.EventHandler(this.buttonClose_MouseHover);
            // 
            // buttonRefreshLoanMoneyList
            // 
            this.buttonRefreshLoanMoneyList.Location = new System.Drawing.Point(300, 39);
            this.buttonRefreshLoanMoneyList.Name = "buttonRefreshLoanMoneyList";
            this.buttonRefreshLoanMoneyList.Size = new System.Drawing.Size(194, 23);
            this.buttonRefreshLoanMoneyList.TabIndex = 17;
            this.buttonRefreshLoanMoneyList.Text = "按照此日期范围刷新借款单列表&R";
            this.buttonRefreshLoanMoneyList.MouseLeave += new System.EventHandler(this.buttonRefreshLoanMoneyList_MouseLeave);
            this.buttonRefreshLoanMoneyList.Click += new System.EventHandler(this.buttonRefreshLoanMoneyList_Click);
            this.buttonRefreshLoanMoneyList.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonRefreshLoanMoneyList_MouseMove);
            this.buttonRefreshLoanMoneyList.MouseHover += new System.EventHandler(this.buttonRefreshLoanMoneyList_MouseHover);
            // 
            // buttonHelp
            // 
            this.buttonHelp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonHelp.BackColor = System.Drawing.SystemColors.Control;
            this.buttonHelp.Location = new System.Drawing.Point(594, 10);
            this.buttonHelp.Name = "buttonHelp";
            this.buttonHelp.Size = new System.Drawing.Size(88, 23);
            this.buttonHelp.TabIndex = 9;
            this.buttonHelp.Text = "帮助&H";
            this.buttonHelp.UseVisualStyleBackColor = false;
            this.buttonHelp.MouseLeave += new System.EventHandler(this.buttonHelp_MouseLeave);
            this.buttonHelp.Click += new System.EventHandler(this.buttonHelp_Click);
            this.buttonHelp.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonHelp_MouseMove);
            this.buttonHelp.MouseHover += new System.EventHandler(this.buttonHelp_MouseHover);
            // 
            // panelFind
            // 
            this.panelFind.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.panelFind.BackColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.panelFind.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelFind.Controls.Add(this.buttonClear);
            this.panelFind.Controls.Add(this.label22);
            this.panelFind.Controls.Add(this.buttonFind);
            this.panelFind.Controls.Add(this.label21);
            this.panelFind.Controls.Add(this.dateTimePickerFindTo);
            this.panelFind.Controls.Add(this.dateTimePickerFindFrom);
            this.panelFind.Controls.Add(this.label20);
            this.panelFind.Controls.Add(this.label12);
            this.panelFind.Controls.Add(this.label6);
            this.panelFind.Controls.Add(this.comboBoxBargainer);
            this.panelFind.Controls.Add(this.label7);
            this.panelFind.Controls.Add(this.textBoxMoneyTo);
            this.panelFind.Controls.Add(this.comboBoxAccount);
            this.panelFind.Controls.Add(this.label8);
            this.panelFind.Controls.Add(this.label10);
            this.panelFind.Controls.Add(this.comboBoxStaff);
            this.panelFind.Controls.Add(this.label9);
            this.panelFind.Controls.Add(this.label11);
            this.panelFind.Controls.Add(this.textBoxMoneyFrom);
            this.panelFind.Location = new System.Drawing.Point(6, 66);
            this.panelFind.Name = "panelFind";
            this.panelFind.Size = new System.Drawing.Size(165, 414);
            this.panelFind.TabIndex = 19;
            this.panelFind.Visible = false;
            // 
            // buttonClear
            // 
            this.buttonClear.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonClear.Location = new System.Drawing.Point(8, 291);
            this.buttonClear.Name = "buttonClear";
            this.buttonClear.Size = new System.Drawing.Size(68, 23);
            this.buttonClear.TabIndex = 35;
            this.buttonClear.Text = "清除条件&C";
            this.buttonClear.MouseLeave += new System.EventHandler(this.buttonClear_MouseLeave);
            this.buttonClear.Click += new System.EventHandler(this.buttonClear_Click);
            this.buttonClear.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonClear_MouseMove);
            this.buttonClear.MouseHover += new System.EventHandler(this.buttonClear_MouseHover);
            // 
            // label22
            // 
            this.label22.Location = new System.Drawing.Point(5, 77);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(23, 23);
            this.label22.TabIndex = 157;
            this.label22.Text = "到";
            this.label22.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // buttonFind
            // 
            this.buttonFind.Location = new System.Drawing.Point(87, 291);
            this.buttonFind.Name = "buttonFind";
            this.buttonFind.Size = new System.Drawing.Size(68, 23);
            this.buttonFind.TabIndex = 37;
            this.buttonFind.Text = "查找&Enter";
            this.buttonFind.MouseLeave += new System.EventHandler(this.buttonFind_MouseLeave);
            this.buttonFind.Click += new System.EventHandler(this.buttonFind_Click);
            this.buttonFind.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonFind_MouseMove);
            this.buttonFind.MouseHover += new System.EventHandler(this.buttonFind_MouseHover);
            // 
            // label21
            // 
            this.label21.Location = new System.Drawing.Point(5, 49);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(23, 23);
            this.label21.TabIndex = 156;
            this.label21.Text = "从";
            this.label21.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // dateTimePickerFindTo
            // 
            this.dateTimePickerFindTo.Location = new System.Drawing.Point(31, 78);
            this.dateTimePickerFindTo.Name = "dateTimePickerFindTo";
            this.dateTimePickerFindTo.Size = new System.Drawing.Size(122, 21);
            this.dateTimePickerFindTo.TabIndex = 23;
            // 
            // dateTimePickerFindFrom
            // 
            this.dateTimePickerFindFrom.Location = new System.Drawing.Point(31, 51);
            this.dateTimePickerFindFrom.Name = "dateTimePickerFindFrom";
            this.dateTimePickerFindFrom.Size = new System.Drawing.Size(122, 21);
            this.dateTimePickerFindFrom.TabIndex = 21;
            // 
            // label20
            // 
            this.label20.Location = new System.Drawing.Point(5, 32);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(130, 16);
            this.label20.TabIndex = 158;
            this.label20.Text = "借款日期";
            this.label20.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // dataGridViewList
            // 
            this.dataGridViewList.AllowUserToAddRows = false;
            this.dataGridViewList.AllowUserToDeleteRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240))))); dataGridViewCellStyle1.FormatProvider = new System.Globalization.CultureInfo("zh-CN");
            this.dataGridViewList.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridViewList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridViewList.BackgroundColor = System.Drawing.SystemColors.ActiveCaptionText;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText; dataGridViewCellStyle2.FormatProvider = new System.Globalization.CultureInfo("zh-CN");
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewList.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dataGridViewList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewList.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.借出资金单编号,
            this.借款日期,
            this.债务人,
            this.借款金额,
            this.摘要,
            this.支出账户,
            this.经手人});
            this.dataGridViewList.ContextMenuStrip = this.contextMenuStrip;
            this.dataGridViewList.Location = new System.Drawing.Point(6, 66);
            this.dataGridViewList.MultiSelect = false;
            this.dataGridViewList.Name = "dataGridViewList";
            this.dataGridViewList.ReadOnly = true;
            this.dataGridViewList.RowTemplate.Height = 23;
            this.dataGridViewList.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.dataGridViewList.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewList.Size = new System.Drawing.Size(768, 414);
            this.dataGridViewList.TabIndex = 39;
            this.dataGridViewList.Text = "dataGridView1";
            this.dataGridViewList.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dataGridViewList_MouseDown);
            this.dataGridViewList.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dataGridViewList_KeyDown);
            this.dataGridViewList.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewList_CellDoubleClick);
            this.dataGridViewList.Sorted += new System.EventHandler(this.dataGridViewList_Sorted);
            this.dataGridViewList.ColumnWidthChanged += new System.Windows.Forms.DataGridViewColumnEventHandler(this.dataGridViewList_ColumnWidthChanged);
            this.dataGridViewList.Resize += new System.EventHandler(this.dataGridViewList_Resize);
            // 
            // labelWhereTip
            // 
            this.labelWhereTip.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelWhereTip.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.labelWhereTip.Location = new System.Drawing.Point(3, 488);
            this.labelWhereTip.Name = "labelWhereTip";
            this.labelWhereTip.Size = new System.Drawing.Size(624, 15);
            this.labelWhereTip.TabIndex = 148;
            this.labelWhereTip.Text = "汇总范围：";
            this.labelWhereTip.Visible = false;
            // 
            // labelTotalMoney
            // 
            this.labelTotalMoney.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.labelTotalMoney.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.labelTotalMoney.Location = new System.Drawing.Point(629, 488);
            this.labelTotalMoney.Name = "labelTotalMoney";
            this.labelTotalMoney.Size = new System.Drawing.Size(148, 15);
            this.labelTotalMoney.TabIndex = 147;
            this.labelTotalMoney.Text = "合计：";
            this.labelTotalMoney.Visible = false;
            // 
            // 借出资金单编号
            // 
            this.借出资金单编号.DataPropertyName = "借出资金单编号";
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft; dataGridViewCellStyle3.FormatProvider = new System.Globalization.CultureInfo("zh-CN");
            this.借出资金单编号.DefaultCellStyle = dataGridViewCellStyle3;
            this.借出资金单编号.HeaderText = "借出资金单编号";
            this.借出资金单编号.Name = "借出资金单编号";
            this.借出资金单编号.ReadOnly = true;
            // 
            // 借款日期
            // 
            this.借款日期.DataPropertyName = "借款日期";
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter; dataGridViewCellStyle4.Format = "D";
            dataGridViewCellStyle4.FormatProvider = new System.Globalization.CultureInfo("zh-CN"); dataGridViewCellStyle4.NullValue = null;
            this.借款日期.DefaultCellStyle = dataGridViewCellStyle4;
            this.借款日期.HeaderText = "借出资金日期";
            this.借款日期.Name = "借款日期";
            this.借款日期.ReadOnly = true;
            // 
            // 债务人
            // 
            this.债务人.DataPropertyName = "债务人";
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft; dataGridViewCellStyle5.FormatProvider = new System.Globalization.CultureInfo("zh-CN");
            this.债务人.DefaultCellStyle = dataGridViewCellStyle5;
            this.债务人.HeaderText = "资金往来单位";
            this.债务人.Name = "债务人";
            this.债务人.ReadOnly = true;
            // 
            // 借款金额
            // 
            this.借款金额.DataPropertyName = "借款金额";
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle6.Format = "C2";
            dataGridViewCellStyle6.FormatProvider = new System.Globalization.CultureInfo("zh-CN");
            dataGridViewCellStyle6.NullValue = null;
            this.借款金额.DefaultCellStyle = dataGridViewCellStyle6;
            this.借款金额.HeaderText = "借出资金金额";
            this.借款金额.Name = "借款金额";
            this.借款金额.ReadOnly = true;
            // 
            // 摘要
            // 
            this.摘要.DataPropertyName = "摘要";
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle7.FormatProvider = new System.Globalization.CultureInfo("zh-CN"); dataGridViewCellStyle7.NullValue = null;
            this.摘要.DefaultCellStyle = dataGridViewCellStyle7;
            this.摘要.HeaderText = "摘要";
            this.摘要.Name = "摘要";
            this.摘要.ReadOnly = true;
            // 
            // 支出账户
            // 
            this.支出账户.DataPropertyName = "支出账户";
            dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle8.FormatProvider = new System.Globalization.CultureInfo("zh-CN");
            this.支出账户.DefaultCellStyle = dataGridViewCellStyle8;
            this.支出账户.HeaderText = "资金支出账户";
            this.支出账户.Name = "支出账户";
            this.支出账户.ReadOnly = true;
            // 
            // 经手人
            // 
            this.经手人.DataPropertyName = "经手人";
            dataGridViewCellStyle9.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle9.FormatProvider = new System.Globalization.CultureInfo("zh-CN"); this.经手人.DefaultCellStyle = dataGridViewCellStyle9;
            this.经手人.HeaderText = "经手人";
            this.经手人.Name = "经手人";
            this.经手人.ReadOnly = true;
            // 
            // FormLoanMoney
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonClose;
            this.ClientSize = new System.Drawing.Size(780, 506);
            this.Controls.Add(this.labelKeyTip);
            this.Controls.Add(this.labelWhereTip);
            this.Controls.Add(this.labelTotalMoney);
            this.Controls.Add(this.dateTimePickerTo);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.buttonOpenFind);
            this.Controls.Add(this.buttonModify);
            this.Controls.Add(this.buttonDelete);
            this.Controls.Add(this.buttonNew);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.dateTimePickerFrom);
            this.Controls.Add(this.buttonClose);
            this.Controls.Add(this.buttonRefreshLoanMoneyList);
            this.Controls.Add(this.buttonHelp);
            this.Controls.Add(this.panelFind);
            this.Controls.Add(this.dataGridViewList);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(544, 200);
            this.Name = "FormLoanMoney";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "借出资金";
            this.Resize += new System.EventHandler(this.FormLoanMoney_Resize);
            this.Activated += new System.EventHandler(this.FormLoanMoney_Activated);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormLoanMoney_KeyDown);
            this.Load += new System.EventHandler(this.FormLoanMoney_Load);
            this.contextMenuStrip.ResumeLayout(false);
            this.panelFind.ResumeLayout(false);
            this.panelFind.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewList)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
