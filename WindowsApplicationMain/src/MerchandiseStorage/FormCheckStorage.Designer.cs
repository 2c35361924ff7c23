namespace WindowsApplicationMain.MerchandiseStorage
{
    partial class FormCheckStorage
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormCheckStorage));
            this.buttonDelete = new System.Windows.Forms.Button();
            this.buttonModify = new System.Windows.Forms.Button();
            this.buttonNew = new System.Windows.Forms.Button();
            this.dataGridViewList = new System.Windows.Forms.DataGridView();
            this.盘点表编号 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.盘点日期 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.仓库 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.经手人 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.contextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.新增ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.修改ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.删除ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.label2 = new System.Windows.Forms.Label();
            this.dateTimePickerTo = new System.Windows.Forms.DateTimePicker();
            this.label1 = new System.Windows.Forms.Label();
            this.dateTimePickerFrom = new System.Windows.Forms.DateTimePicker();
            this.buttonClose = new System.Windows.Forms.Button();
            this.buttonRefreshCheckStorageList = new System.Windows.Forms.Button();
            this.labelKeyTip = new System.Windows.Forms.Label();
            this.buttonHelp = new System.Windows.Forms.Button();
            this.buttonShowReport = new System.Windows.Forms.Button();
            this.buttonLock = new System.Windows.Forms.Button();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.richTextBoxTip = new System.Windows.Forms.RichTextBox();
            this.labelSmall = new System.Windows.Forms.Label();
            this.buttonOpenLarge = new System.Windows.Forms.Button();
            this.查看盘点结果ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.锁定盘点结果ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewList)).BeginInit();
            this.contextMenuStrip.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonDelete
            // 
            this.buttonDelete.Location = new System.Drawing.Point(468, 12);
            this.buttonDelete.Name = "buttonDelete";
            this.buttonDelete.Size = new System.Drawing.Size(114, 23);
            this.buttonDelete.TabIndex = 50;
            this.buttonDelete.Text = "删除&D";
            this.buttonDelete.MouseLeave += new System.EventHandler(this.buttonDelete_MouseLeave);
            this.buttonDelete.Click += new System.EventHandler(this.buttonDelete_Click);
            this.buttonDelete.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonDelete_MouseMove);
            this.buttonDelete.MouseHover += new System.EventHandler(this.buttonDelete_MouseHover);
            // 
            // buttonModify
            // 
            this.buttonModify.Location = new System.Drawing.Point(126, 12);
            this.buttonModify.Name = "buttonModify";
            this.buttonModify.Size = new System.Drawing.Size(114, 23);
            this.buttonModify.TabIndex = 20;
            this.buttonModify.Text = "继续未完成盘点&M";
            this.buttonModify.MouseLeave += new System.EventHandler(this.buttonModify_MouseLeave);
            this.buttonModify.Click += new System.EventHandler(this.buttonModify_Click);
            this.buttonModify.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonModify_MouseMove);
            this.buttonModify.MouseHover += new System.EventHandler(this.buttonModify_MouseHover);
            // 
            // buttonNew
            // 
            this.buttonNew.Location = new System.Drawing.Point(12, 12);
            this.buttonNew.Name = "buttonNew";
            this.buttonNew.Size = new System.Drawing.Size(114, 23);
            this.buttonNew.TabIndex = 10;
            this.buttonNew.Text = "开始一次新盘点&N";
            this.buttonNew.MouseLeave += new System.EventHandler(this.buttonNew_MouseLeave);
            this.buttonNew.Click += new System.EventHandler(this.buttonNew_Click);
            this.buttonNew.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonNew_MouseMove);
            this.buttonNew.MouseHover += new System.EventHandler(this.buttonNew_MouseHover);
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
            this.盘点表编号,
            this.盘点日期,
            this.仓库,
            this.经手人});
            this.dataGridViewList.ContextMenuStrip = this.contextMenuStrip;
            this.dataGridViewList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridViewList.Location = new System.Drawing.Point(0, 0);
            this.dataGridViewList.MultiSelect = false;
            this.dataGridViewList.Name = "dataGridViewList";
            this.dataGridViewList.ReadOnly = true;
            this.dataGridViewList.RowTemplate.Height = 23;
            this.dataGridViewList.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.dataGridViewList.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewList.Size = new System.Drawing.Size(756, 225);
            this.dataGridViewList.TabIndex = 120;
            this.dataGridViewList.Text = "dataGridView1";
            this.dataGridViewList.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dataGridViewList_MouseDown);
            this.dataGridViewList.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dataGridViewList_KeyDown);
            this.dataGridViewList.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewList_CellDoubleClick);
            this.dataGridViewList.Sorted += new System.EventHandler(this.dataGridViewList_Sorted);
            this.dataGridViewList.ColumnWidthChanged += new System.Windows.Forms.DataGridViewColumnEventHandler(this.dataGridViewList_ColumnWidthChanged);
            this.dataGridViewList.Resize += new System.EventHandler(this.dataGridViewList_Resize);
            // 
            // 盘点表编号
            // 
            this.盘点表编号.DataPropertyName = "盘点表编号";
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.FormatProvider = new System.Globalization.CultureInfo("zh-CN");
            this.盘点表编号.DefaultCellStyle = dataGridViewCellStyle3;
            this.盘点表编号.HeaderText = "盘点表编号";
            this.盘点表编号.Name = "盘点表编号";
            this.盘点表编号.ReadOnly = true;
            // 
            // 盘点日期
            // 
            this.盘点日期.DataPropertyName = "盘点日期";
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle4.Format = "D";
            dataGridViewCellStyle4.FormatProvider = new System.Globalization.CultureInfo("zh-CN");
            dataGridViewCellStyle4.NullValue = null;
            this.盘点日期.DefaultCellStyle = dataGridViewCellStyle4;
            this.盘点日期.HeaderText = "盘点日期";
            this.盘点日期.Name = "盘点日期";
            this.盘点日期.ReadOnly = true;
            // 
            // 仓库
            // 
            this.仓库.DataPropertyName = "仓库";
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle5.FormatProvider = new System.Globalization.CultureInfo("zh-CN");
            this.仓库.DefaultCellStyle = dataGridViewCellStyle5;
            this.仓库.HeaderText = "店铺/仓库";
            this.仓库.Name = "仓库";
            this.仓库.ReadOnly = true;
            // 
            // 经手人
            // 
            this.经手人.DataPropertyName = "经手人";
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle6.FormatProvider = new System.Globalization.CultureInfo("zh-CN");
            this.经手人.DefaultCellStyle = dataGridViewCellStyle6;
            this.经手人.HeaderText = "经手人";
            this.经手人.Name = "经手人";
            this.经手人.ReadOnly = true;
            // 
            // contextMenuStrip
            // 
            this.contextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.新增ToolStripMenuItem,
            this.修改ToolStripMenuItem,
            this.查看盘点结果ToolStripMenuItem,
            this.锁定盘点结果ToolStripMenuItem,
            this.删除ToolStripMenuItem});
            this.contextMenuStrip.Name = "contextMenuStrip";
            this.contextMenuStrip.Size = new System.Drawing.Size(155, 136);
            // 
            // 新增ToolStripMenuItem
            // 
            this.新增ToolStripMenuItem.Name = "新增ToolStripMenuItem";
            this.新增ToolStripMenuItem.Size = new System.Drawing.Size(154, 22);
            this.新增ToolStripMenuItem.Text = "开始一次新盘点";
            this.新增ToolStripMenuItem.Click += new System.EventHandler(this.新增ToolStripMenuItem_Click);
            // 
            // 修改ToolStripMenuItem
            // 
            this.修改ToolStripMenuItem.Name = "修改ToolStripMenuItem";
            this.修改ToolStripMenuItem.Size = new System.Drawing.Size(154, 22);
            this.修改ToolStripMenuItem.Text = "继续未完成盘点";
            this.修改ToolStripMenuItem.Click += new System.EventHandler(this.修改ToolStripMenuItem_Click);
            // 
            // 删除ToolStripMenuItem
            // 
            this.删除ToolStripMenuItem.Name = "删除ToolStripMenuItem";
            this.删除ToolStripMenuItem.Size = new System.Drawing.Size(154, 22);
            this.删除ToolStripMenuItem.Text = "删除";
            this.删除ToolStripMenuItem.Click += new System.EventHandler(this.删除ToolStripMenuItem_Click);
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(157, 40);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(23, 23);
            this.label2.TabIndex = 441;
            this.label2.Text = "到";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // dateTimePickerTo
            // 
            this.dateTimePickerTo.Location = new System.Drawing.Point(186, 41);
            this.dateTimePickerTo.Name = "dateTimePickerTo";
            this.dateTimePickerTo.Size = new System.Drawing.Size(110, 21);
            this.dateTimePickerTo.TabIndex = 90;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(12, 40);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(23, 23);
            this.label1.TabIndex = 440;
            this.label1.Text = "从";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // dateTimePickerFrom
            // 
            this.dateTimePickerFrom.Location = new System.Drawing.Point(41, 41);
            this.dateTimePickerFrom.Name = "dateTimePickerFrom";
            this.dateTimePickerFrom.Size = new System.Drawing.Size(110, 21);
            this.dateTimePickerFrom.TabIndex = 80;
            // 
            // buttonClose
            // 
            this.buttonClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonClose.Location = new System.Drawing.Point(680, 12);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(88, 23);
            this.buttonClose.TabIndex = 70;
            this.buttonClose.Text = "关闭&Q";
            this.buttonClose.MouseLeave += new System.EventHandler(this.buttonClose_MouseLeave);
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            this.buttonClose.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonClose_MouseMove);
            this.buttonClose.MouseHover += new System.EventHandler(this.buttonClose_MouseHover);
            // 
            // buttonRefreshCheckStorageList
            // 
            this.buttonRefreshCheckStorageList.Location = new System.Drawing.Point(307, 40);
            this.buttonRefreshCheckStorageList.Name = "buttonRefreshCheckStorageList";
            this.buttonRefreshCheckStorageList.Size = new System.Drawing.Size(194, 23);
            this.buttonRefreshCheckStorageList.TabIndex = 100;
            this.buttonRefreshCheckStorageList.Text = "按照此日期范围刷新盘点表列表&R";
            this.buttonRefreshCheckStorageList.MouseLeave += new System.EventHandler(this.buttonRefreshCheckStorageList_MouseLeave);
            this.buttonRefreshCheckStorageList.Click += new System.EventHandler(this.buttonRefreshCheckStorageList_Click);
            this.buttonRefreshCheckStorageList.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonRefreshCheckStorageList_MouseMove);
            this.buttonRefreshCheckStorageList.MouseHover += new System.EventHandler(this.buttonRefreshCheckStorageList_MouseHover);
            // 
            // labelKeyTip
            // 
            this.labelKeyTip.BackColor = System.Drawing.SystemColors.Info;
            this.labelKeyTip.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelKeyTip.Location = new System.Drawing.Point(610, 47);
            this.labelKeyTip.Name = "labelKeyTip";
            this.labelKeyTip.Size = new System.Drawing.Size(64, 16);
            this.labelKeyTip.TabIndex = 442;
            this.labelKeyTip.Text = "Ctrl+Z";
            this.labelKeyTip.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelKeyTip.Visible = false;
            // 
            // buttonHelp
            // 
            this.buttonHelp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonHelp.BackColor = System.Drawing.SystemColors.Control;
            this.buttonHelp.Location = new System.Drawing.Point(586, 12);
            this.buttonHelp.Name = "buttonHelp";
            this.buttonHelp.Size = new System.Drawing.Size(88, 23);
            this.buttonHelp.TabIndex = 60;
            this.buttonHelp.Text = "帮助&H";
            this.buttonHelp.UseVisualStyleBackColor = false;
            this.buttonHelp.MouseLeave += new System.EventHandler(this.buttonHelp_MouseLeave);
            this.buttonHelp.Click += new System.EventHandler(this.buttonHelp_Click);
            this.buttonHelp.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonHelp_MouseMove);
            this.buttonHelp.MouseHover += new System.EventHandler(this.buttonHelp_MouseHover);
            // 
            // buttonShowReport
            // 
            this.buttonShowReport.Location = new System.Drawing.Point(240, 12);
            this.buttonShowReport.Name = "buttonShowReport";
            this.buttonShowReport.Size = new System.Drawing.Size(114, 23);
            this.buttonShowReport.TabIndex = 30;
            this.buttonShowReport.Text = "查看盘点结果&W";
            this.buttonShowReport.MouseLeave += new System.EventHandler(this.buttonShowReport_MouseLeave);
            this.buttonShowReport.Click += new System.EventHandler(this.buttonShowReport_Click);
            this.buttonShowReport.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonShowReport_MouseMove);
            this.buttonShowReport.MouseHover += new System.EventHandler(this.buttonShowReport_MouseHover);
            // 
            // buttonLock
            // 
            this.buttonLock.Location = new System.Drawing.Point(354, 12);
            this.buttonLock.Name = "buttonLock";
            this.buttonLock.Size = new System.Drawing.Size(114, 23);
            this.buttonLock.TabIndex = 40;
            this.buttonLock.Text = "锁定盘点结果&L";
            this.buttonLock.MouseLeave += new System.EventHandler(this.buttonLock_MouseLeave);
            this.buttonLock.Click += new System.EventHandler(this.buttonLock_Click);
            this.buttonLock.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonLock_MouseMove);
            this.buttonLock.MouseHover += new System.EventHandler(this.buttonLock_MouseHover);
            // 
            // splitContainer1
            // 
            this.splitContainer1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.splitContainer1.Location = new System.Drawing.Point(12, 92);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.richTextBoxTip);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.dataGridViewList);
            this.splitContainer1.Size = new System.Drawing.Size(756, 402);
            this.splitContainer1.SplitterDistance = 173;
            this.splitContainer1.TabIndex = 105;
            // 
            // richTextBoxTip
            // 
            this.richTextBoxTip.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.richTextBoxTip.Dock = System.Windows.Forms.DockStyle.Fill;
            this.richTextBoxTip.Location = new System.Drawing.Point(0, 0);
            this.richTextBoxTip.Name = "richTextBoxTip";
            this.richTextBoxTip.ReadOnly = true;
            this.richTextBoxTip.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.Vertical;
            this.richTextBoxTip.Size = new System.Drawing.Size(756, 173);
            this.richTextBoxTip.TabIndex = 110;
            this.richTextBoxTip.TabStop = false;
            this.richTextBoxTip.Text = "";
            // 
            // labelSmall
            // 
            this.labelSmall.AutoSize = true;
            this.labelSmall.Location = new System.Drawing.Point(10, 70);
            this.labelSmall.Name = "labelSmall";
            this.labelSmall.Size = new System.Drawing.Size(557, 12);
            this.labelSmall.TabIndex = 444;
            this.labelSmall.Text = "本商品库存初始化功能设计的新颖而智能，可以边营业边初始化商品库存数量。关闭使用方法介绍请点击";
            // 
            // buttonOpenLarge
            // 
            this.buttonOpenLarge.Font = new System.Drawing.Font("宋体", 3.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonOpenLarge.Location = new System.Drawing.Point(573, 66);
            this.buttonOpenLarge.Name = "buttonOpenLarge";
            this.buttonOpenLarge.Size = new System.Drawing.Size(21, 20);
            this.buttonOpenLarge.TabIndex = 101;
            this.buttonOpenLarge.Text = "...";
            this.buttonOpenLarge.Click += new System.EventHandler(this.buttonOpenLarge_Click);
            // 
            // 查看盘点结果ToolStripMenuItem
            // 
            this.查看盘点结果ToolStripMenuItem.Name = "查看盘点结果ToolStripMenuItem";
            this.查看盘点结果ToolStripMenuItem.Size = new System.Drawing.Size(154, 22);
            this.查看盘点结果ToolStripMenuItem.Text = "查看盘点结果";
            this.查看盘点结果ToolStripMenuItem.Click += new System.EventHandler(this.查看盘点结果ToolStripMenuItem_Click);
            // 
            // 锁定盘点结果ToolStripMenuItem
            // 
            this.锁定盘点结果ToolStripMenuItem.Name = "锁定盘点结果ToolStripMenuItem";
            this.锁定盘点结果ToolStripMenuItem.Size = new System.Drawing.Size(154, 22);
            this.锁定盘点结果ToolStripMenuItem.Text = "锁定盘点结果";
            this.锁定盘点结果ToolStripMenuItem.Click += new System.EventHandler(this.锁定盘点结果ToolStripMenuItem_Click);
            // 
            // FormCheckStorage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonClose;
            this.ClientSize = new System.Drawing.Size(780, 506);
            this.Controls.Add(this.labelKeyTip);
            this.Controls.Add(this.labelSmall);
            this.Controls.Add(this.buttonOpenLarge);
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.buttonLock);
            this.Controls.Add(this.buttonShowReport);
            this.Controls.Add(this.buttonModify);
            this.Controls.Add(this.buttonDelete);
            this.Controls.Add(this.buttonNew);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.dateTimePickerTo);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.dateTimePickerFrom);
            this.Controls.Add(this.buttonClose);
            this.Controls.Add(this.buttonRefreshCheckStorageList);
            this.Controls.Add(this.buttonHelp);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(788, 200);
            this.Name = "FormCheckStorage";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "商品盘点";
            this.Resize += new System.EventHandler(this.FormCheckStorage_Resize);
            this.Activated += new System.EventHandler(this.FormCheckStorage_Activated);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormCheckStorage_KeyDown);
            this.Load += new System.EventHandler(this.FormCheckStorage_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewList)).EndInit();
            this.contextMenuStrip.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Button buttonDelete;
        private System.Windows.Forms.Button buttonModify;
        private System.Windows.Forms.Button buttonNew;
        private System.Windows.Forms.DataGridView dataGridViewList;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem 新增ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 修改ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 删除ToolStripMenuItem;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.DateTimePicker dateTimePickerTo;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.DateTimePicker dateTimePickerFrom;
        private System.Windows.Forms.Button buttonClose;
        private System.Windows.Forms.Button buttonRefreshCheckStorageList;
        private System.Windows.Forms.Label labelKeyTip;
        private System.Windows.Forms.Button buttonHelp;
        private System.Windows.Forms.DataGridViewTextBoxColumn 盘点表编号;
        private System.Windows.Forms.DataGridViewTextBoxColumn 盘点日期;
        private System.Windows.Forms.DataGridViewTextBoxColumn 仓库;
        private System.Windows.Forms.DataGridViewTextBoxColumn 经手人;
        private System.Windows.Forms.Button buttonShowReport;
        private System.Windows.Forms.Button buttonLock;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.Label labelSmall;
        private System.Windows.Forms.Button buttonOpenLarge;
        private System.Windows.Forms.RichTextBox richTextBoxTip;
        private System.Windows.Forms.ToolStripMenuItem 查看盘点结果ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 锁定盘点结果ToolStripMenuItem;
    }
}
