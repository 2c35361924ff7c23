namespace WindowsApplicationMain.Member
{
    partial class FormMermberMobilemessaeSenderSelect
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormMermberMobilemessaeSenderSelect));
            this.dataGridViewList = new System.Windows.Forms.DataGridView();
            this.会员编号 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.姓名 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.称谓 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.入会日期 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.QQ = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.MSN = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.手机电话 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.当前总积分 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.当前可用积分 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.当前等级 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.选择ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.BtClose = new System.Windows.Forms.Button();
            this.BtSelect = new System.Windows.Forms.Button();
            this.labelKeyTip = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.textBoxKeyword = new System.Windows.Forms.TextBox();
            this.buttonFind = new System.Windows.Forms.Button();
            this.buttonShowAllMember = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewList)).BeginInit();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // dataGridViewList
            // 
            this.dataGridViewList.AllowUserToAddRows = false;
            this.dataGridViewList.AllowUserToDeleteRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            dataGridViewCellStyle1.FormatProvider = new System.Globalization.CultureInfo("zh-CN");
            this.dataGridViewList.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridViewList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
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
            this.会员编号,
            this.姓名,
            this.称谓,
            this.入会日期,
            this.QQ,
            this.MSN,
            this.手机电话,
            this.当前总积分,
            this.当前可用积分,
            this.当前等级});
            this.dataGridViewList.ContextMenuStrip = this.contextMenuStrip1;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewList.DefaultCellStyle = dataGridViewCellStyle3;
            this.dataGridViewList.Location = new System.Drawing.Point(8, 41);
            this.dataGridViewList.Name = "dataGridViewList";
            this.dataGridViewList.ReadOnly = true;
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewList.RowHeadersDefaultCellStyle = dataGridViewCellStyle4;
            this.dataGridViewList.RowHeadersWidth = 20;
            this.dataGridViewList.RowTemplate.Height = 23;
            this.dataGridViewList.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.dataGridViewList.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewList.Size = new System.Drawing.Size(872, 421);
            this.dataGridViewList.TabIndex = 60;
            this.dataGridViewList.Text = "dataGridView1";
            this.dataGridViewList.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewList_CellDoubleClick);
            this.dataGridViewList.ColumnWidthChanged += new System.Windows.Forms.DataGridViewColumnEventHandler(this.dataGridViewList_ColumnWidthChanged);
            this.dataGridViewList.Resize += new System.EventHandler(this.dataGridViewList_Resize);
            // 
            // 会员编号
            // 
            this.会员编号.DataPropertyName = "往来单位名称";
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle5.FormatProvider = new System.Globalization.CultureInfo("zh-CN");
            this.会员编号.DefaultCellStyle = dataGridViewCellStyle5;
            this.会员编号.HeaderText = "会员编号";
            this.会员编号.Name = "会员编号";
            this.会员编号.ReadOnly = true;
            // 
            // 姓名
            // 
            this.姓名.DataPropertyName = "姓名";
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.姓名.DefaultCellStyle = dataGridViewCellStyle6;
            this.姓名.HeaderText = "姓名";
            this.姓名.Name = "姓名";
            this.姓名.ReadOnly = true;
            this.姓名.Width = 60;
            // 
            // 称谓
            // 
            this.称谓.DataPropertyName = "称谓";
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.称谓.DefaultCellStyle = dataGridViewCellStyle7;
            this.称谓.HeaderText = "称谓";
            this.称谓.Name = "称谓";
            this.称谓.ReadOnly = true;
            this.称谓.Width = 55;
            // 
            // 入会日期
            // 
            this.入会日期.DataPropertyName = "入会日期";
            dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle8.Format = "D";
            dataGridViewCellStyle8.NullValue = null;
            this.入会日期.DefaultCellStyle = dataGridViewCellStyle8;
            this.入会日期.HeaderText = "入会日期";
            this.入会日期.Name = "入会日期";
            this.入会日期.ReadOnly = true;
            // 
            // QQ
            // 
            this.QQ.DataPropertyName = "QQ";
            dataGridViewCellStyle9.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.QQ.DefaultCellStyle = dataGridViewCellStyle9;
            this.QQ.HeaderText = "QQ";
            this.QQ.Name = "QQ";
            this.QQ.ReadOnly = true;
            this.QQ.Width = 70;
            // 
            // MSN
            // 
            this.MSN.DataPropertyName = "MSN";
            dataGridViewCellStyle10.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.MSN.DefaultCellStyle = dataGridViewCellStyle10;
            this.MSN.HeaderText = "MSN";
            this.MSN.Name = "MSN";
            this.MSN.ReadOnly = true;
            // 
            // 手机电话
            // 
            this.手机电话.DataPropertyName = "手机电话";
            dataGridViewCellStyle11.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.手机电话.DefaultCellStyle = dataGridViewCellStyle11;
            this.手机电话.HeaderText = "手机电话";
            this.手机电话.Name = "手机电话";
            this.手机电话.ReadOnly = true;
            this.手机电话.Width = 80;
            // 
            // 当前总积分
            // 
            this.当前总积分.DataPropertyName = "当前总积分";
            dataGridViewCellStyle12.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle12.Format = "0.#######";
            this.当前总积分.DefaultCellStyle = dataGridViewCellStyle12;
            this.当前总积分.HeaderText = "当前总积分";
            this.当前总积分.Name = "当前总积分";
            this.当前总积分.ReadOnly = true;
            // 
            // 当前可用积分
            // 
            this.当前可用积分.DataPropertyName = "当前可用积分";
            dataGridViewCellStyle13.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle13.Format = "0.#######";
            this.当前可用积分.DefaultCellStyle = dataGridViewCellStyle13;
            this.当前可用积分.HeaderText = "当前可用积分";
            this.当前可用积分.Name = "当前可用积分";
            this.当前可用积分.ReadOnly = true;
            this.当前可用积分.Width = 80;
            // 
            // 当前等级
            // 
            this.当前等级.DataPropertyName = "当前等级";
            dataGridViewCellStyle14.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.当前等级.DefaultCellStyle = dataGridViewCellStyle14;
            this.当前等级.HeaderText = "当前等级";
            this.当前等级.Name = "当前等级";
            this.当前等级.ReadOnly = true;
            this.当前等级.Width = 80;
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.选择ToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(95, 26);
            // 
            // 选择ToolStripMenuItem
            // 
            this.选择ToolStripMenuItem.Name = "选择ToolStripMenuItem";
            this.选择ToolStripMenuItem.Size = new System.Drawing.Size(94, 22);
            this.选择ToolStripMenuItem.Text = "选择";
            this.选择ToolStripMenuItem.Click += new System.EventHandler(this.选择ToolStripMenuItem_Click);
            // 
            // BtClose
            // 
            this.BtClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.BtClose.Location = new System.Drawing.Point(805, 9);
            this.BtClose.Name = "BtClose";
            this.BtClose.Size = new System.Drawing.Size(75, 23);
            this.BtClose.TabIndex = 50;
            this.BtClose.Text = "关闭&Q";
            this.BtClose.UseVisualStyleBackColor = true;
            this.BtClose.MouseLeave += new System.EventHandler(this.BtClose_MouseLeave);
            this.BtClose.MouseMove += new System.Windows.Forms.MouseEventHandler(this.BtClose_MouseMove);
            this.BtClose.MouseHover += new System.EventHandler(this.BtClose_MouseHover);
            // 
            // BtSelect
            // 
            this.BtSelect.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.BtSelect.Location = new System.Drawing.Point(724, 9);
            this.BtSelect.Name = "BtSelect";
            this.BtSelect.Size = new System.Drawing.Size(75, 23);
            this.BtSelect.TabIndex = 40;
            this.BtSelect.Text = "选择&S";
            this.BtSelect.UseVisualStyleBackColor = true;
            this.BtSelect.MouseLeave += new System.EventHandler(this.BtSelect_MouseLeave);
            this.BtSelect.Click += new System.EventHandler(this.BtSelect_Click);
            this.BtSelect.MouseMove += new System.Windows.Forms.MouseEventHandler(this.BtSelect_MouseMove);
            this.BtSelect.MouseHover += new System.EventHandler(this.BtSelect_MouseHover);
            // 
            // labelKeyTip
            // 
            this.labelKeyTip.BackColor = System.Drawing.SystemColors.Info;
            this.labelKeyTip.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelKeyTip.Location = new System.Drawing.Point(557, 15);
            this.labelKeyTip.Name = "labelKeyTip";
            this.labelKeyTip.Size = new System.Drawing.Size(62, 16);
            this.labelKeyTip.TabIndex = 352;
            this.labelKeyTip.Text = "Ctrl+Z";
            this.labelKeyTip.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelKeyTip.Visible = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 14);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(41, 12);
            this.label1.TabIndex = 353;
            this.label1.Text = "关键字";
            // 
            // textBoxKeyword
            // 
            this.textBoxKeyword.Location = new System.Drawing.Point(59, 10);
            this.textBoxKeyword.Name = "textBoxKeyword";
            this.textBoxKeyword.Size = new System.Drawing.Size(208, 21);
            this.textBoxKeyword.TabIndex = 10;
            this.textBoxKeyword.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxKeyword_KeyDown);
            // 
            // buttonFind
            // 
            this.buttonFind.Location = new System.Drawing.Point(273, 9);
            this.buttonFind.Name = "buttonFind";
            this.buttonFind.Size = new System.Drawing.Size(75, 23);
            this.buttonFind.TabIndex = 20;
            this.buttonFind.Text = "查找&F";
            this.buttonFind.UseVisualStyleBackColor = true;
            this.buttonFind.Click += new System.EventHandler(this.buttonFind_Click);
            // 
            // buttonShowAllMember
            // 
            this.buttonShowAllMember.Location = new System.Drawing.Point(354, 9);
            this.buttonShowAllMember.Name = "buttonShowAllMember";
            this.buttonShowAllMember.Size = new System.Drawing.Size(112, 23);
            this.buttonShowAllMember.TabIndex = 30;
            this.buttonShowAllMember.Text = "显示全部会员&A";
            this.buttonShowAllMember.UseVisualStyleBackColor = true;
            this.buttonShowAllMember.Click += new System.EventHandler(this.buttonShowAllMember_Click);
            // 
            // FormMermberMobilemessaeSenderSelect
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.CancelButton = this.BtClose;
            this.ClientSize = new System.Drawing.Size(887, 470);
            this.Controls.Add(this.buttonShowAllMember);
            this.Controls.Add(this.labelKeyTip);
            this.Controls.Add(this.buttonFind);
            this.Controls.Add(this.textBoxKeyword);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.BtSelect);
            this.Controls.Add(this.BtClose);
            this.Controls.Add(this.dataGridViewList);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MinimizeBox = false;
            this.Name = "FormMermberMobilemessaeSenderSelect";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "选择接收短信的会员";
            this.Activated += new System.EventHandler(this.FormMermberMobilemessaeSenderSelect_Activated);
            this.Load += new System.EventHandler(this.FormMermberMobilemessaeSenderSelect_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewList)).EndInit();
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.DataGridView dataGridViewList;
        private System.Windows.Forms.DataGridViewTextBoxColumn 会员编号;
        private System.Windows.Forms.DataGridViewTextBoxColumn 姓名;
        private System.Windows.Forms.DataGridViewTextBoxColumn 称谓;
        private System.Windows.Forms.DataGridViewTextBoxColumn 入会日期;
        private System.Windows.Forms.DataGridViewTextBoxColumn QQ;
        private System.Windows.Forms.DataGridViewTextBoxColumn MSN;
        private System.Windows.Forms.DataGridViewTextBoxColumn 手机电话;
        private System.Windows.Forms.DataGridViewTextBoxColumn 当前总积分;
        private System.Windows.Forms.DataGridViewTextBoxColumn 当前可用积分;
        private System.Windows.Forms.DataGridViewTextBoxColumn 当前等级;
        private System.Windows.Forms.Button BtClose;
        private System.Windows.Forms.Button BtSelect;
        private System.Windows.Forms.Label labelKeyTip;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem 选择ToolStripMenuItem;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox textBoxKeyword;
        private System.Windows.Forms.Button buttonFind;
        private System.Windows.Forms.Button buttonShowAllMember;
    }
}
