namespace WindowsApplicationMain.Member
{
    partial class FormSetPresent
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormSetPresent));
            this.treeViewMerchandise = new System.Windows.Forms.TreeView();
            this.buttonAdd = new System.Windows.Forms.Button();
            this.buttonRemove = new System.Windows.Forms.Button();
            this.dataGridViewList = new System.Windows.Forms.DataGridView();
            this.商品名称 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.计量单位 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.参考进价 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.零售价 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.最低售价 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.抵扣积分 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.商品内码 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.buttonSetIntegral = new System.Windows.Forms.Button();
            this.buttonHelp = new System.Windows.Forms.Button();
            this.buttonClose = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.labelKeyTip = new System.Windows.Forms.Label();
            this.contextMenuStripMerchandiseTree = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.添加为赠品ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewList)).BeginInit();
            this.contextMenuStripMerchandiseTree.SuspendLayout();
            this.SuspendLayout();
            // 
            // treeViewMerchandise
            // 
            this.treeViewMerchandise.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)));
            this.treeViewMerchandise.ContextMenuStrip = this.contextMenuStripMerchandiseTree;
            this.treeViewMerchandise.HideSelection = false;
            this.treeViewMerchandise.Location = new System.Drawing.Point(12, 37);
            this.treeViewMerchandise.Name = "treeViewMerchandise";
            this.treeViewMerchandise.Size = new System.Drawing.Size(215, 575);
            this.treeViewMerchandise.TabIndex = 0;
            this.treeViewMerchandise.NodeMouseDoubleClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.treeViewMerchandise_NodeMouseDoubleClick);
            this.treeViewMerchandise.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeViewMerchandise_AfterSelect);
            this.treeViewMerchandise.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.treeViewMerchandise_NodeMouseClick);
            this.treeViewMerchandise.KeyDown += new System.Windows.Forms.KeyEventHandler(this.treeViewMerchandise_KeyDown);
            this.treeViewMerchandise.MouseDown += new System.Windows.Forms.MouseEventHandler(this.treeViewMerchandise_MouseDown);
            // 
            // buttonAdd
            // 
            this.buttonAdd.Location = new System.Drawing.Point(233, 276);
            this.buttonAdd.Name = "buttonAdd";
            this.buttonAdd.Size = new System.Drawing.Size(104, 23);
            this.buttonAdd.TabIndex = 1;
            this.buttonAdd.Text = "添加为赠品 =>";
            this.buttonAdd.UseVisualStyleBackColor = true;
            this.buttonAdd.Click += new System.EventHandler(this.buttonAdd_Click);
            // 
            // buttonRemove
            // 
            this.buttonRemove.Location = new System.Drawing.Point(233, 362);
            this.buttonRemove.Name = "buttonRemove";
            this.buttonRemove.Size = new System.Drawing.Size(104, 23);
            this.buttonRemove.TabIndex = 2;
            this.buttonRemove.Text = "<= 取消赠品";
            this.buttonRemove.UseVisualStyleBackColor = true;
            this.buttonRemove.Click += new System.EventHandler(this.buttonRemove_Click);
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
            this.商品名称,
            this.计量单位,
            this.参考进价,
            this.零售价,
            this.最低售价,
            this.抵扣积分,
            this.商品内码});
            this.dataGridViewList.Location = new System.Drawing.Point(343, 38);
            this.dataGridViewList.MultiSelect = false;
            this.dataGridViewList.Name = "dataGridViewList";
            this.dataGridViewList.ReadOnly = true;
            this.dataGridViewList.RowTemplate.Height = 23;
            this.dataGridViewList.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.dataGridViewList.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewList.Size = new System.Drawing.Size(537, 575);
            this.dataGridViewList.TabIndex = 99;
            this.dataGridViewList.Text = "dataGridView1";
            this.dataGridViewList.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dataGridViewList_MouseDown);
            this.dataGridViewList.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dataGridViewList_KeyDown);
            this.dataGridViewList.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewList_CellDoubleClick);
            this.dataGridViewList.SizeChanged += new System.EventHandler(this.dataGridViewList_SizeChanged);
            this.dataGridViewList.Sorted += new System.EventHandler(this.dataGridViewList_Sorted);
            this.dataGridViewList.ColumnWidthChanged += new System.Windows.Forms.DataGridViewColumnEventHandler(this.dataGridViewList_ColumnWidthChanged);
            this.dataGridViewList.Resize += new System.EventHandler(this.dataGridViewList_Resize);
            // 
            // 商品名称
            // 
            this.商品名称.DataPropertyName = "商品名称";
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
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
            this.计量单位.DefaultCellStyle = dataGridViewCellStyle4;
            this.计量单位.HeaderText = "单位";
            this.计量单位.Name = "计量单位";
            this.计量单位.ReadOnly = true;
            this.计量单位.Width = 50;
            // 
            // 参考进价
            // 
            this.参考进价.DataPropertyName = "参考进价";
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle5.Format = "C2";
            this.参考进价.DefaultCellStyle = dataGridViewCellStyle5;
            this.参考进价.HeaderText = "参考进价";
            this.参考进价.Name = "参考进价";
            this.参考进价.ReadOnly = true;
            // 
            // 零售价
            // 
            this.零售价.DataPropertyName = "零售价";
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle6.Format = "C2";
            this.零售价.DefaultCellStyle = dataGridViewCellStyle6;
            this.零售价.HeaderText = "零售价";
            this.零售价.Name = "零售价";
            this.零售价.ReadOnly = true;
            // 
            // 最低售价
            // 
            this.最低售价.DataPropertyName = "最低售价";
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle7.Format = "C2";
            this.最低售价.DefaultCellStyle = dataGridViewCellStyle7;
            this.最低售价.HeaderText = "最低售价";
            this.最低售价.Name = "最低售价";
            this.最低售价.ReadOnly = true;
            // 
            // 抵扣积分
            // 
            this.抵扣积分.DataPropertyName = "抵扣积分";
            dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle8.Format = "#.######";
            dataGridViewCellStyle8.NullValue = null;
            this.抵扣积分.DefaultCellStyle = dataGridViewCellStyle8;
            this.抵扣积分.HeaderText = "抵扣积分";
            this.抵扣积分.Name = "抵扣积分";
            this.抵扣积分.ReadOnly = true;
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
            // buttonSetIntegral
            // 
            this.buttonSetIntegral.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonSetIntegral.Location = new System.Drawing.Point(886, 38);
            this.buttonSetIntegral.Name = "buttonSetIntegral";
            this.buttonSetIntegral.Size = new System.Drawing.Size(98, 23);
            this.buttonSetIntegral.TabIndex = 100;
            this.buttonSetIntegral.Text = "设置抵扣积分&S";
            this.buttonSetIntegral.UseVisualStyleBackColor = true;
            this.buttonSetIntegral.MouseLeave += new System.EventHandler(this.buttonSetIntegral_MouseLeave);
            this.buttonSetIntegral.Click += new System.EventHandler(this.buttonSetIntegral_Click);
            this.buttonSetIntegral.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonSetIntegral_MouseMove);
            this.buttonSetIntegral.MouseHover += new System.EventHandler(this.buttonSetIntegral_MouseHover);
            // 
            // buttonHelp
            // 
            this.buttonHelp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonHelp.Location = new System.Drawing.Point(886, 67);
            this.buttonHelp.Name = "buttonHelp";
            this.buttonHelp.Size = new System.Drawing.Size(98, 23);
            this.buttonHelp.TabIndex = 101;
            this.buttonHelp.Text = "帮助&H";
            this.buttonHelp.UseVisualStyleBackColor = true;
            this.buttonHelp.MouseLeave += new System.EventHandler(this.buttonHelp_MouseLeave);
            this.buttonHelp.Click += new System.EventHandler(this.buttonHelp_Click);
            this.buttonHelp.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonHelp_MouseMove);
            this.buttonHelp.MouseHover += new System.EventHandler(this.buttonHelp_MouseHover);
            // 
            // buttonClose
            // 
            this.buttonClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonClose.Location = new System.Drawing.Point(886, 96);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(98, 23);
            this.buttonClose.TabIndex = 102;
            this.buttonClose.Text = "关闭&Q";
            this.buttonClose.UseVisualStyleBackColor = true;
            this.buttonClose.MouseLeave += new System.EventHandler(this.buttonClose_MouseLeave);
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            this.buttonClose.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonClose_MouseMove);
            this.buttonClose.MouseHover += new System.EventHandler(this.buttonClose_MouseHover);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 18);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(77, 12);
            this.label1.TabIndex = 103;
            this.label1.Text = "所有商品列表";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(343, 18);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(77, 12);
            this.label2.TabIndex = 104;
            this.label2.Text = "所有赠品列表";
            // 
            // labelKeyTip
            // 
            this.labelKeyTip.BackColor = System.Drawing.SystemColors.Info;
            this.labelKeyTip.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelKeyTip.Location = new System.Drawing.Point(899, 161);
            this.labelKeyTip.Name = "labelKeyTip";
            this.labelKeyTip.Size = new System.Drawing.Size(62, 16);
            this.labelKeyTip.TabIndex = 119;
            this.labelKeyTip.Text = "Alt+Enter";
            this.labelKeyTip.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelKeyTip.Visible = false;
            // 
            // contextMenuStripMerchandiseTree
            // 
            this.contextMenuStripMerchandiseTree.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.添加为赠品ToolStripMenuItem});
            this.contextMenuStripMerchandiseTree.Name = "contextMenuStripMerchandiseTree";
            this.contextMenuStripMerchandiseTree.Size = new System.Drawing.Size(131, 26);
            // 
            // 添加为赠品ToolStripMenuItem
            // 
            this.添加为赠品ToolStripMenuItem.Name = "添加为赠品ToolStripMenuItem";
            this.添加为赠品ToolStripMenuItem.Size = new System.Drawing.Size(130, 22);
            this.添加为赠品ToolStripMenuItem.Text = "添加为赠品";
            this.添加为赠品ToolStripMenuItem.Click += new System.EventHandler(this.添加为赠品ToolStripMenuItem_Click);
            // 
            // FormSetPresent
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.CancelButton = this.buttonClose;
            this.ClientSize = new System.Drawing.Size(996, 624);
            this.Controls.Add(this.labelKeyTip);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.buttonClose);
            this.Controls.Add(this.buttonHelp);
            this.Controls.Add(this.buttonSetIntegral);
            this.Controls.Add(this.dataGridViewList);
            this.Controls.Add(this.buttonRemove);
            this.Controls.Add(this.buttonAdd);
            this.Controls.Add(this.treeViewMerchandise);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FormSetPresent";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "设置赠品";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.SizeChanged += new System.EventHandler(this.FormSetPresent_SizeChanged);
            this.Resize += new System.EventHandler(this.FormSetPresent_Resize);
            this.Activated += new System.EventHandler(this.FormSetPresent_Activated);
            this.Load += new System.EventHandler(this.FormSetPresent_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewList)).EndInit();
            this.contextMenuStripMerchandiseTree.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.TreeView treeViewMerchandise;
        private System.Windows.Forms.Button buttonAdd;
        private System.Windows.Forms.Button buttonRemove;
        private System.Windows.Forms.DataGridView dataGridViewList;
        private System.Windows.Forms.Button buttonSetIntegral;
        private System.Windows.Forms.Button buttonHelp;
        private System.Windows.Forms.Button buttonClose;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label labelKeyTip;
        private System.Windows.Forms.DataGridViewTextBoxColumn 商品名称;
        private System.Windows.Forms.DataGridViewTextBoxColumn 计量单位;
        private System.Windows.Forms.DataGridViewTextBoxColumn 参考进价;
        private System.Windows.Forms.DataGridViewTextBoxColumn 零售价;
        private System.Windows.Forms.DataGridViewTextBoxColumn 最低售价;
        private System.Windows.Forms.DataGridViewTextBoxColumn 抵扣积分;
        private System.Windows.Forms.DataGridViewTextBoxColumn 商品内码;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripMerchandiseTree;
        private System.Windows.Forms.ToolStripMenuItem 添加为赠品ToolStripMenuItem;
    }
}
