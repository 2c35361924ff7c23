namespace WindowsApplicationMain.BargainerInfo
{
    partial class FormOtherBargainer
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormOtherBargainer));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            this.contextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.新增ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.修改ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.删除ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.labelKeyTip = new System.Windows.Forms.Label();
            this.dataGridViewList = new System.Windows.Forms.DataGridView();
            this.imageListStaff = new System.Windows.Forms.ImageList(this.components);
            this.buttonClose = new System.Windows.Forms.Button();
            this.buttonDelete = new System.Windows.Forms.Button();
            this.buttonModify = new System.Windows.Forms.Button();
            this.buttonNew = new System.Windows.Forms.Button();
            this.buttonHelp = new System.Windows.Forms.Button();
            this.往来单位名称 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.负责人 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.联系电话 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.QQ = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.MSN = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.contextMenuStrip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewList)).BeginInit();
            this.SuspendLayout();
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
            // labelKeyTip
            // 
            this.labelKeyTip.BackColor = System.Drawing.SystemColors.Info;
            this.labelKeyTip.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelKeyTip.Location = new System.Drawing.Point(482, 11);
            this.labelKeyTip.Name = "labelKeyTip";
            this.labelKeyTip.Size = new System.Drawing.Size(56, 16);
            this.labelKeyTip.TabIndex = 35;
            this.labelKeyTip.Text = "Ctrl+Z";
            this.labelKeyTip.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelKeyTip.Visible = false;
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
            this.往来单位名称,
            this.负责人,
            this.联系电话,
            this.QQ,
            this.MSN});
            this.dataGridViewList.ContextMenuStrip = this.contextMenuStrip;
            this.dataGridViewList.Location = new System.Drawing.Point(6, 41);
            this.dataGridViewList.MultiSelect = false;
            this.dataGridViewList.Name = "dataGridViewList";
            this.dataGridViewList.ReadOnly = true;
            this.dataGridViewList.RowTemplate.Height = 23;
            this.dataGridViewList.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.dataGridViewList.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewList.Size = new System.Drawing.Size(768, 455);
            this.dataGridViewList.TabIndex = 36;
            this.dataGridViewList.Text = "dataGridView1";
            this.dataGridViewList.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dataGridViewList_MouseDown);
            this.dataGridViewList.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dataGridViewList_KeyDown);
            this.dataGridViewList.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewList_CellDoubleClick);
            this.dataGridViewList.Sorted += new System.EventHandler(this.dataGridViewList_Sorted);
            this.dataGridViewList.CurrentCellChanged += new System.EventHandler(this.dataGridViewList_CurrentCellChanged);
            this.dataGridViewList.ColumnWidthChanged += new System.Windows.Forms.DataGridViewColumnEventHandler(this.dataGridViewList_ColumnWidthChanged);
            this.dataGridViewList.Resize += new System.EventHandler(this.dataGridViewList_Resize);
            // 
            // imageListStaff
            // 
            this.imageListStaff.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListStaff.ImageStream")));
            this.imageListStaff.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListStaff.Images.SetKeyName(0, "");
            this.imageListStaff.Images.SetKeyName(1, "");
            this.imageListStaff.Images.SetKeyName(2, "");
            this.imageListStaff.Images.SetKeyName(3, "");
            // 
            // buttonClose
            // 
            this.buttonClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonClose.Location = new System.Drawing.Point(686, 11);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(88, 23);
            this.buttonClose.TabIndex = 34;
            this.buttonClose.Text = "关闭&Q";
            this.buttonClose.MouseLeave += new System.EventHandler(this.buttonClose_MouseLeave);
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            this.buttonClose.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonClose_MouseMove);
            this.buttonClose.MouseHover += new System.EventHandler(this.buttonClose_MouseHover);
            // 
            // buttonDelete
            // 
            this.buttonDelete.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonDelete.ImageList = this.imageListStaff;
            this.buttonDelete.Location = new System.Drawing.Point(182, 11);
            this.buttonDelete.Name = "buttonDelete";
            this.buttonDelete.Size = new System.Drawing.Size(88, 23);
            this.buttonDelete.TabIndex = 32;
            this.buttonDelete.Text = "删除&D";
            this.buttonDelete.MouseLeave += new System.EventHandler(this.buttonDelete_MouseLeave);
            this.buttonDelete.Click += new System.EventHandler(this.buttonDelete_Click);
            this.buttonDelete.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonDelete_MouseMove);
            this.buttonDelete.MouseHover += new System.EventHandler(this.buttonDelete_MouseHover);
            // 
            // buttonModify
            // 
            this.buttonModify.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonModify.ImageList = this.imageListStaff;
            this.buttonModify.Location = new System.Drawing.Point(94, 11);
            this.buttonModify.Name = "buttonModify";
            this.buttonModify.Size = new System.Drawing.Size(88, 23);
            this.buttonModify.TabIndex = 31;
            this.buttonModify.Text = "修改&M";
            this.buttonModify.MouseLeave += new System.EventHandler(this.buttonModify_MouseLeave);
            this.buttonModify.Click += new System.EventHandler(this.buttonModify_Click);
            this.buttonModify.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonModify_MouseMove);
            this.buttonModify.MouseHover += new System.EventHandler(this.buttonModify_MouseHover);
            // 
            // buttonNew
            // 
            this.buttonNew.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonNew.ImageList = this.imageListStaff;
            this.buttonNew.Location = new System.Drawing.Point(6, 11);
            this.buttonNew.Name = "buttonNew";
            this.buttonNew.Size = new System.Drawing.Size(88, 23);
            this.buttonNew.TabIndex = 30;
            this.buttonNew.Text = "新增&N";
            this.buttonNew.MouseLeave += new System.EventHandler(this.buttonNew_MouseLeave);
            this.buttonNew.Click += new System.EventHandler(this.buttonNew_Click);
            this.buttonNew.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonNew_MouseMove);
            this.buttonNew.MouseHover += new System.EventHandler(this.buttonNew_MouseHover);
            // 
            // buttonHelp
            // 
            this.buttonHelp.BackColor = System.Drawing.SystemColors.Control;
            this.buttonHelp.Location = new System.Drawing.Point(590, 11);
            this.buttonHelp.Name = "buttonHelp";
            this.buttonHelp.Size = new System.Drawing.Size(88, 23);
            this.buttonHelp.TabIndex = 33;
            this.buttonHelp.Text = "帮助&H";
            this.buttonHelp.UseVisualStyleBackColor = false;
            this.buttonHelp.MouseLeave += new System.EventHandler(this.buttonHelp_MouseLeave);
            this.buttonHelp.Click += new System.EventHandler(this.buttonHelp_Click);
            this.buttonHelp.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonHelp_MouseMove);
            this.buttonHelp.MouseHover += new System.EventHandler(this.buttonHelp_MouseHover);
            // 
            // 往来单位名称
            // 
            this.往来单位名称.DataPropertyName = "往来单位名称";
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.FormatProvider = new System.Globalization.CultureInfo("zh-CN");
            this.往来单位名称.DefaultCellStyle = dataGridViewCellStyle3;
            this.往来单位名称.HeaderText = "其他往来单位名称";
            this.往来单位名称.Name = "往来单位名称";
            this.往来单位名称.ReadOnly = true;
            // 
            // 负责人
            // 
            this.负责人.DataPropertyName = "负责人";
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.负责人.DefaultCellStyle = dataGridViewCellStyle4;
            this.负责人.HeaderText = "负责人";
            this.负责人.Name = "负责人";
            this.负责人.ReadOnly = true;
            // 
            // 联系电话
            // 
            this.联系电话.DataPropertyName = "联系电话";
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.联系电话.DefaultCellStyle = dataGridViewCellStyle5;
            this.联系电话.HeaderText = "联系电话";
            this.联系电话.Name = "联系电话";
            this.联系电话.ReadOnly = true;
            // 
            // QQ
            // 
            this.QQ.DataPropertyName = "QQ";
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.QQ.DefaultCellStyle = dataGridViewCellStyle6;
            this.QQ.HeaderText = "QQ";
            this.QQ.Name = "QQ";
            this.QQ.ReadOnly = true;
            // 
            // MSN
            // 
            this.MSN.DataPropertyName = "MSN";
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.MSN.DefaultCellStyle = dataGridViewCellStyle7;
            this.MSN.HeaderText = "MSN";
            this.MSN.Name = "MSN";
            this.MSN.ReadOnly = true;
            // 
            // FormOtherBargainer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonClose;
            this.ClientSize = new System.Drawing.Size(780, 506);
            this.Controls.Add(this.labelKeyTip);
            this.Controls.Add(this.dataGridViewList);
            this.Controls.Add(this.buttonClose);
            this.Controls.Add(this.buttonDelete);
            this.Controls.Add(this.buttonModify);
            this.Controls.Add(this.buttonNew);
            this.Controls.Add(this.buttonHelp);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(500, 200);
            this.Name = "FormOtherBargainer";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "其他往来单位基本信息管理";
            this.Resize += new System.EventHandler(this.FormOtherBargainer_Resize);
            this.Activated += new System.EventHandler(this.FormOtherBargainer_Activated);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormOtherBargainer_KeyDown);
            this.Load += new System.EventHandler(this.FormOtherBargainer_Load);
            this.contextMenuStrip.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewList)).EndInit();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.ContextMenuStrip contextMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem 新增ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 修改ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 删除ToolStripMenuItem;
        private System.Windows.Forms.Label labelKeyTip;
        private System.Windows.Forms.DataGridView dataGridViewList;
        private System.Windows.Forms.ImageList imageListStaff;
        private System.Windows.Forms.Button buttonClose;
        private System.Windows.Forms.Button buttonDelete;
        private System.Windows.Forms.Button buttonModify;
        private System.Windows.Forms.Button buttonNew;
        private System.Windows.Forms.Button buttonHelp;
        private System.Windows.Forms.DataGridViewTextBoxColumn 往来单位名称;
        private System.Windows.Forms.DataGridViewTextBoxColumn 负责人;
        private System.Windows.Forms.DataGridViewTextBoxColumn 联系电话;
        private System.Windows.Forms.DataGridViewTextBoxColumn QQ;
        private System.Windows.Forms.DataGridViewTextBoxColumn MSN;
    }
}
