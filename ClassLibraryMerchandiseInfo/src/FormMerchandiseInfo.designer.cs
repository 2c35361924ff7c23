namespace ClassLibraryMerchandiseInfo
{
    partial class FormMerchandiseInfo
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormMerchandiseInfo));
            this.contextMenuStripMerchandise = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.新增ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.新增类似商品ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.修改ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.删除ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.查看已删除商品ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.labelDetailTip = new System.Windows.Forms.Label();
            this.contextMenuStripCategory = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.新增商品ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItemNewCategorySameLevel = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemNewCategoryNextLevel = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemModifyCategory = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemDeleteCategory = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemRefreshCategory = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            this.拖动分类可移动或合并ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.labelKeyTip = new System.Windows.Forms.Label();
            this.splitContainer = new System.Windows.Forms.SplitContainer();
            this.statusStrip2 = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel2 = new System.Windows.Forms.ToolStripStatusLabel();
            this.treeViewCategory = new System.Windows.Forms.TreeView();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.dataGridViewMerchandiseList = new System.Windows.Forms.DataGridView();
            this.商品编号 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.商品名称 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.规格 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.计量单位 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.参考进价 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.零售价 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.店内码 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.助记码 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.buttonDelete = new System.Windows.Forms.Button();
            this.buttonNew = new System.Windows.Forms.Button();
            this.buttonModify = new System.Windows.Forms.Button();
            this.buttonHelp = new System.Windows.Forms.Button();
            this.buttonClose = new System.Windows.Forms.Button();
            this.buttonRefreshCateogry = new System.Windows.Forms.Button();
            this.buttonPrintMerchandiseInfo = new System.Windows.Forms.Button();
            this.buttonCodeList = new System.Windows.Forms.Button();
            this.buttonOpenFinder = new System.Windows.Forms.Button();
            this.labelKeyWord = new System.Windows.Forms.Label();
            this.comboBoxKeyWord = new System.Windows.Forms.ComboBox();
            this.buttonFind = new System.Windows.Forms.Button();
            this.contextMenuStripMerchandise.SuspendLayout();
            this.contextMenuStripCategory.SuspendLayout();
            this.splitContainer.Panel1.SuspendLayout();
            this.splitContainer.Panel2.SuspendLayout();
            this.splitContainer.SuspendLayout();
            this.statusStrip2.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewMerchandiseList)).BeginInit();
            this.SuspendLayout();
            // 
            // contextMenuStripMerchandise
            // 
            this.contextMenuStripMerchandise.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.新增ToolStripMenuItem,
            this.新增类似商品ToolStripMenuItem,
            this.修改ToolStripMenuItem,
            this.删除ToolStripMenuItem,
            this.查看已删除商品ToolStripMenuItem});
            this.contextMenuStripMerchandise.Name = "contextMenuStrip1";
            this.contextMenuStripMerchandise.Size = new System.Drawing.Size(155, 114);
            // 
            // 新增ToolStripMenuItem
            // 
            this.新增ToolStripMenuItem.Name = "新增ToolStripMenuItem";
            this.新增ToolStripMenuItem.Size = new System.Drawing.Size(154, 22);
            this.新增ToolStripMenuItem.Text = "新增商品";
            this.新增ToolStripMenuItem.Click += new System.EventHandler(this.新增ToolStripMenuItem_Click);
            // 
            // 新增类似商品ToolStripMenuItem
            // 
            this.新增类似商品ToolStripMenuItem.Name = "新增类似商品ToolStripMenuItem";
            this.新增类似商品ToolStripMenuItem.Size = new System.Drawing.Size(154, 22);
            this.新增类似商品ToolStripMenuItem.Text = "新增类似商品";
            this.新增类似商品ToolStripMenuItem.Click += new System.EventHandler(this.新增类似商品ToolStripMenuItem_Click);
            // 
            // 修改ToolStripMenuItem
            // 
            this.修改ToolStripMenuItem.Name = "修改ToolStripMenuItem";
            this.修改ToolStripMenuItem.Size = new System.Drawing.Size(154, 22);
            this.修改ToolStripMenuItem.Text = "修改商品";
            this.修改ToolStripMenuItem.Click += new System.EventHandler(this.修改ToolStripMenuItem_Click);
            // 
            // 删除ToolStripMenuItem
            // 
            this.删除ToolStripMenuItem.Name = "删除ToolStripMenuItem";
            this.删除ToolStripMenuItem.Size = new System.Drawing.Size(154, 22);
            this.删除ToolStripMenuItem.Text = "删除商品";
            this.删除ToolStripMenuItem.Click += new System.EventHandler(this.删除ToolStripMenuItem_Click);
            // 
            // 查看已删除商品ToolStripMenuItem
            // 
            this.查看已删除商品ToolStripMenuItem.Name = "查看已删除商品ToolStripMenuItem";
            this.查看已删除商品ToolStripMenuItem.Size = new System.Drawing.Size(154, 22);
            this.查看已删除商品ToolStripMenuItem.Text = "查看已删除商品";
            this.查看已删除商品ToolStripMenuItem.Click += new System.EventHandler(this.查看已删除商品ToolStripMenuItem_Click);
            // 
            // labelDetailTip
            // 
            this.labelDetailTip.AutoSize = true;
            this.labelDetailTip.BackColor = System.Drawing.SystemColors.Info;
            this.labelDetailTip.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelDetailTip.Location = new System.Drawing.Point(342, 5);
            this.labelDetailTip.Name = "labelDetailTip";
            this.labelDetailTip.Size = new System.Drawing.Size(55, 14);
            this.labelDetailTip.TabIndex = 65;
            this.labelDetailTip.Text = "详细信息";
            this.labelDetailTip.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.labelDetailTip.Visible = false;
            // 
            // contextMenuStripCategory
            // 
            this.contextMenuStripCategory.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.新增商品ToolStripMenuItem,
            this.toolStripMenuItem1,
            this.toolStripMenuItemNewCategorySameLevel,
            this.toolStripMenuItemNewCategoryNextLevel,
            this.toolStripMenuItemModifyCategory,
            this.toolStripMenuItemDeleteCategory,
            this.toolStripMenuItemRefreshCategory,
            this.toolStripMenuItem2,
            this.拖动分类可移动或合并ToolStripMenuItem});
            this.contextMenuStripCategory.Name = "contextMenuStrip1";
            this.contextMenuStripCategory.Size = new System.Drawing.Size(215, 170);
            // 
            // 新增商品ToolStripMenuItem
            // 
            this.新增商品ToolStripMenuItem.Name = "新增商品ToolStripMenuItem";
            this.新增商品ToolStripMenuItem.Size = new System.Drawing.Size(214, 22);
            this.新增商品ToolStripMenuItem.Text = "新增商品";
            this.新增商品ToolStripMenuItem.Click += new System.EventHandler(this.新增商品ToolStripMenuItem_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(211, 6);
            // 
            // toolStripMenuItemNewCategorySameLevel
            // 
            this.toolStripMenuItemNewCategorySameLevel.Name = "toolStripMenuItemNewCategorySameLevel";
            this.toolStripMenuItemNewCategorySameLevel.Size = new System.Drawing.Size(214, 22);
            this.toolStripMenuItemNewCategorySameLevel.Text = "新增同级分类";
            this.toolStripMenuItemNewCategorySameLevel.Click += new System.EventHandler(this.toolStripMenuItemNewCategorySameLevel_Click);
            // 
            // toolStripMenuItemNewCategoryNextLevel
            // 
            this.toolStripMenuItemNewCategoryNextLevel.Name = "toolStripMenuItemNewCategoryNextLevel";
            this.toolStripMenuItemNewCategoryNextLevel.Size = new System.Drawing.Size(214, 22);
            this.toolStripMenuItemNewCategoryNextLevel.Text = "新增下级分类";
            this.toolStripMenuItemNewCategoryNextLevel.Click += new System.EventHandler(this.toolStripMenuItemNewCategoryNextLevel_Click);
            // 
            // toolStripMenuItemModifyCategory
            // 
            this.toolStripMenuItemModifyCategory.Name = "toolStripMenuItemModifyCategory";
            this.toolStripMenuItemModifyCategory.Size = new System.Drawing.Size(214, 22);
            this.toolStripMenuItemModifyCategory.Text = "修改商品分类名称";
            this.toolStripMenuItemModifyCategory.Click += new System.EventHandler(this.toolStripMenuItemModifyCategory_Click);
            // 
            // toolStripMenuItemDeleteCategory
            // 
            this.toolStripMenuItemDeleteCategory.Name = "toolStripMenuItemDeleteCategory";
            this.toolStripMenuItemDeleteCategory.Size = new System.Drawing.Size(214, 22);
            this.toolStripMenuItemDeleteCategory.Text = "删除商品分类";
            this.toolStripMenuItemDeleteCategory.Click += new System.EventHandler(this.toolStripMenuItemDeleteCategory_Click);
            // 
            // toolStripMenuItemRefreshCategory
            // 
            this.toolStripMenuItemRefreshCategory.Name = "toolStripMenuItemRefreshCategory";
            this.toolStripMenuItemRefreshCategory.Size = new System.Drawing.Size(214, 22);
            this.toolStripMenuItemRefreshCategory.Text = "刷新";
            this.toolStripMenuItemRefreshCategory.Click += new System.EventHandler(this.toolStripMenuItemRefreshCategory_Click);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(211, 6);
            // 
            // 拖动分类可移动或合并ToolStripMenuItem
            // 
            this.拖动分类可移动或合并ToolStripMenuItem.Name = "拖动分类可移动或合并ToolStripMenuItem";
            this.拖动分类可移动或合并ToolStripMenuItem.Size = new System.Drawing.Size(214, 22);
            this.拖动分类可移动或合并ToolStripMenuItem.Text = "［拖动分类可移动或合并］";
            this.拖动分类可移动或合并ToolStripMenuItem.Click += new System.EventHandler(this.拖动分类可移动或合并ToolStripMenuItem_Click);
            // 
            // labelKeyTip
            // 
            this.labelKeyTip.BackColor = System.Drawing.SystemColors.Info;
            this.labelKeyTip.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelKeyTip.Location = new System.Drawing.Point(664, 21);
            this.labelKeyTip.Name = "labelKeyTip";
            this.labelKeyTip.Size = new System.Drawing.Size(56, 16);
            this.labelKeyTip.TabIndex = 61;
            this.labelKeyTip.Text = "Ctrl+Z";
            this.labelKeyTip.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelKeyTip.Visible = false;
            // 
            // splitContainer
            // 
            this.splitContainer.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.splitContainer.Location = new System.Drawing.Point(7, 35);
            this.splitContainer.Name = "splitContainer";
            // 
            // splitContainer.Panel1
            // 
            this.splitContainer.Panel1.Controls.Add(this.statusStrip2);
            this.splitContainer.Panel1.Controls.Add(this.treeViewCategory);
            // 
            // splitContainer.Panel2
            // 
            this.splitContainer.Panel2.Controls.Add(this.labelDetailTip);
            this.splitContainer.Panel2.Controls.Add(this.statusStrip1);
            this.splitContainer.Panel2.Controls.Add(this.dataGridViewMerchandiseList);
            this.splitContainer.Size = new System.Drawing.Size(783, 458);
            this.splitContainer.SplitterDistance = 179;
            this.splitContainer.TabIndex = 120;
            this.splitContainer.Text = "splitContainer1";
            // 
            // statusStrip2
            // 
            this.statusStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel2});
            this.statusStrip2.Location = new System.Drawing.Point(0, 436);
            this.statusStrip2.Name = "statusStrip2";
            this.statusStrip2.Size = new System.Drawing.Size(179, 22);
            this.statusStrip2.TabIndex = 141;
            this.statusStrip2.Text = "statusStrip2";
            // 
            // toolStripStatusLabel2
            // 
            this.toolStripStatusLabel2.Name = "toolStripStatusLabel2";
            this.toolStripStatusLabel2.Size = new System.Drawing.Size(149, 17);
            this.toolStripStatusLabel2.Text = "点击鼠标右键新增商品分类";
            // 
            // treeViewCategory
            // 
            this.treeViewCategory.AllowDrop = true;
            this.treeViewCategory.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.treeViewCategory.ContextMenuStrip = this.contextMenuStripCategory;
            this.treeViewCategory.HideSelection = false;
            this.treeViewCategory.LabelEdit = true;
            this.treeViewCategory.Location = new System.Drawing.Point(0, 3);
            this.treeViewCategory.Name = "treeViewCategory";
            this.treeViewCategory.Size = new System.Drawing.Size(179, 432);
            this.treeViewCategory.TabIndex = 130;
            this.treeViewCategory.DragDrop += new System.Windows.Forms.DragEventHandler(this.treeViewCategory_DragDrop);
            this.treeViewCategory.DragOver += new System.Windows.Forms.DragEventHandler(this.treeViewCategory_DragOver);
            this.treeViewCategory.Enter += new System.EventHandler(this.treeViewCategory_Enter);
            this.treeViewCategory.AfterLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this.treeViewCategory_AfterLabelEdit);
            this.treeViewCategory.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeViewCategory_AfterSelect);
            this.treeViewCategory.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.treeViewCategory_NodeMouseClick);
            this.treeViewCategory.DragEnter += new System.Windows.Forms.DragEventHandler(this.treeViewCategory_DragEnter);
            this.treeViewCategory.BeforeLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this.treeViewCategory_BeforeLabelEdit);
            this.treeViewCategory.KeyDown += new System.Windows.Forms.KeyEventHandler(this.treeViewCategory_KeyDown);
            this.treeViewCategory.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.treeViewCategory_ItemDrag);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel1});
            this.statusStrip1.Location = new System.Drawing.Point(0, 436);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(600, 22);
            this.statusStrip1.TabIndex = 2;
            this.statusStrip1.Text = "statusStrip1";
            this.statusStrip1.Resize += new System.EventHandler(this.statusStrip1_Resize);
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.AutoSize = false;
            this.toolStripStatusLabel1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new System.Drawing.Size(95, 17);
            this.toolStripStatusLabel1.Text = "正在打开列表...";
            this.toolStripStatusLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // dataGridViewMerchandiseList
            // 
            this.dataGridViewMerchandiseList.AllowUserToAddRows = false;
            this.dataGridViewMerchandiseList.AllowUserToDeleteRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(240, 240, 240);
            dataGridViewCellStyle1.FormatProvider = new System.Globalization.CultureInfo("zh-CN");
            this.dataGridViewMerchandiseList.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridViewMerchandiseList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridViewMerchandiseList.BackgroundColor = System.Drawing.SystemColors.ActiveCaptionText;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.FormatProvider = new System.Globalization.CultureInfo("zh-CN");
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewMerchandiseList.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dataGridViewMerchandiseList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewMerchandiseList.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.商品编号,
            this.商品名称,
            this.规格,
            this.计量单位,
            this.参考进价,
            this.零售价,
            this.店内码,
            this.助记码});
            this.dataGridViewMerchandiseList.ContextMenuStrip = this.contextMenuStripMerchandise;
            this.dataGridViewMerchandiseList.Location = new System.Drawing.Point(-1, 3);
            this.dataGridViewMerchandiseList.Name = "dataGridViewMerchandiseList";
            this.dataGridViewMerchandiseList.ReadOnly = true;
            this.dataGridViewMerchandiseList.RowTemplate.Height = 23;
            this.dataGridViewMerchandiseList.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.dataGridViewMerchandiseList.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewMerchandiseList.Size = new System.Drawing.Size(600, 432);
            this.dataGridViewMerchandiseList.TabIndex = 140;
            this.dataGridViewMerchandiseList.Text = "dataGridView2";
            this.dataGridViewMerchandiseList.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dataGridViewMerchandiseList_MouseDown);
            this.dataGridViewMerchandiseList.CellMouseLeave += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewMerchandiseList_CellMouseLeave);
            this.dataGridViewMerchandiseList.Enter += new System.EventHandler(this.dataGridViewMerchandiseList_Enter);
            this.dataGridViewMerchandiseList.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dataGridViewMerchandiseList_KeyDown);
            this.dataGridViewMerchandiseList.RowValidating += new System.Windows.Forms.DataGridViewCellCancelEventHandler(this.dataGridViewMerchandiseList_RowValidating);
            this.dataGridViewMerchandiseList.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewMerchandiseList_CellDoubleClick);
            this.dataGridViewMerchandiseList.MouseMove += new System.Windows.Forms.MouseEventHandler(this.dataGridViewMerchandiseList_MouseMove);
            this.dataGridViewMerchandiseList.MouseClick += new System.Windows.Forms.MouseEventHandler(this.dataGridViewMerchandiseList_MouseClick);
            this.dataGridViewMerchandiseList.CellMouseEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewMerchandiseList_CellMouseEnter);
            this.dataGridViewMerchandiseList.Sorted += new System.EventHandler(this.dataGridViewMerchandiseList_Sorted);
            this.dataGridViewMerchandiseList.CurrentCellChanged += new System.EventHandler(this.dataGridViewMerchandiseList_CurrentCellChanged);
            this.dataGridViewMerchandiseList.MouseUp += new System.Windows.Forms.MouseEventHandler(this.dataGridViewMerchandiseList_MouseUp);
            this.dataGridViewMerchandiseList.ColumnWidthChanged += new System.Windows.Forms.DataGridViewColumnEventHandler(this.dataGridViewMerchandiseList_ColumnWidthChanged);
            this.dataGridViewMerchandiseList.Resize += new System.EventHandler(this.dataGridViewMerchandiseList_Resize);
            // 
            // 商品编号
            // 
            this.商品编号.DataPropertyName = "商品编号";
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.商品编号.DefaultCellStyle = dataGridViewCellStyle3;
            this.商品编号.HeaderText = "商品编号";
            this.商品编号.Name = "商品编号";
            this.商品编号.ReadOnly = true;
            // 
            // 商品名称
            // 
            this.商品名称.DataPropertyName = "商品名称";
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.FormatProvider = new System.Globalization.CultureInfo("zh-CN");
            this.商品名称.DefaultCellStyle = dataGridViewCellStyle4;
            this.商品名称.FillWeight = 50F;
            this.商品名称.HeaderText = "商品名称";
            this.商品名称.Name = "商品名称";
            this.商品名称.ReadOnly = true;
            this.商品名称.Width = 200;
            // 
            // 规格
            // 
            this.规格.DataPropertyName = "规格";
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle5.FormatProvider = new System.Globalization.CultureInfo("zh-CN");
            this.规格.DefaultCellStyle = dataGridViewCellStyle5;
            this.规格.FillWeight = 25F;
            this.规格.HeaderText = "规格/型号...";
            this.规格.Name = "规格";
            this.规格.ReadOnly = true;
            this.规格.Width = 200;
            // 
            // 计量单位
            // 
            this.计量单位.DataPropertyName = "计量单位";
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle6.FormatProvider = new System.Globalization.CultureInfo("zh-CN");
            this.计量单位.DefaultCellStyle = dataGridViewCellStyle6;
            this.计量单位.FillWeight = 25F;
            this.计量单位.HeaderText = "单位";
            this.计量单位.Name = "计量单位";
            this.计量单位.ReadOnly = true;
            this.计量单位.Width = 50;
            // 
            // 参考进价
            // 
            this.参考进价.DataPropertyName = "参考进价";
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle7.Format = "C2";
            dataGridViewCellStyle7.FormatProvider = new System.Globalization.CultureInfo("zh-CN");
            dataGridViewCellStyle7.NullValue = null;
            this.参考进价.DefaultCellStyle = dataGridViewCellStyle7;
            this.参考进价.FillWeight = 40F;
            this.参考进价.HeaderText = "参考进价";
            this.参考进价.Name = "参考进价";
            this.参考进价.ReadOnly = true;
            // 
            // 零售价
            // 
            this.零售价.DataPropertyName = "零售价";
            dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle8.Format = "C2";
            dataGridViewCellStyle8.FormatProvider = new System.Globalization.CultureInfo("zh-CN");
            dataGridViewCellStyle8.NullValue = null;
            this.零售价.DefaultCellStyle = dataGridViewCellStyle8;
            this.零售价.FillWeight = 40F;
            this.零售价.HeaderText = "零售价";
            this.零售价.Name = "零售价";
            this.零售价.ReadOnly = true;
            // 
            // 店内码
            // 
            this.店内码.DataPropertyName = "店内码";
            this.店内码.HeaderText = "店内码";
            this.店内码.Name = "店内码";
            this.店内码.ReadOnly = true;
            // 
            // 助记码
            // 
            this.助记码.DataPropertyName = "助记码";
            dataGridViewCellStyle9.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle9.FormatProvider = new System.Globalization.CultureInfo("zh-CN");
            this.助记码.DefaultCellStyle = dataGridViewCellStyle9;
            this.助记码.FillWeight = 30F;
            this.助记码.HeaderText = "助记码";
            this.助记码.Name = "助记码";
            this.助记码.ReadOnly = true;
            // 
            // buttonDelete
            // 
            this.buttonDelete.Location = new System.Drawing.Point(165, 6);
            this.buttonDelete.Name = "buttonDelete";
            this.buttonDelete.Size = new System.Drawing.Size(79, 23);
            this.buttonDelete.TabIndex = 30;
            this.buttonDelete.Text = "删除&D";
            this.buttonDelete.MouseLeave += new System.EventHandler(this.buttonDelete_MouseLeave);
            this.buttonDelete.Click += new System.EventHandler(this.buttonDelete_Click);
            this.buttonDelete.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonDelete_MouseMove);
            this.buttonDelete.MouseHover += new System.EventHandler(this.buttonDelete_MouseHover);
            // 
            // buttonNew
            // 
            this.buttonNew.Location = new System.Drawing.Point(7, 6);
            this.buttonNew.Name = "buttonNew";
            this.buttonNew.Size = new System.Drawing.Size(79, 23);
            this.buttonNew.TabIndex = 10;
            this.buttonNew.Text = "新增&N";
            this.buttonNew.MouseLeave += new System.EventHandler(this.buttonNew_MouseLeave);
            this.buttonNew.Click += new System.EventHandler(this.buttonNew_Click);
            this.buttonNew.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonNew_MouseMove);
            this.buttonNew.MouseHover += new System.EventHandler(this.buttonNew_MouseHover);
            // 
            // buttonModify
            // 
            this.buttonModify.Location = new System.Drawing.Point(86, 6);
            this.buttonModify.Name = "buttonModify";
            this.buttonModify.Size = new System.Drawing.Size(79, 23);
            this.buttonModify.TabIndex = 20;
            this.buttonModify.Text = "修改&M";
            this.buttonModify.MouseLeave += new System.EventHandler(this.buttonModify_MouseLeave);
            this.buttonModify.Click += new System.EventHandler(this.buttonModify_Click);
            this.buttonModify.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonModify_MouseMove);
            this.buttonModify.MouseHover += new System.EventHandler(this.buttonModify_MouseHover);
            // 
            // buttonHelp
            // 
            this.buttonHelp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonHelp.Location = new System.Drawing.Point(611, 6);
            this.buttonHelp.Name = "buttonHelp";
            this.buttonHelp.Size = new System.Drawing.Size(88, 23);
            this.buttonHelp.TabIndex = 80;
            this.buttonHelp.Text = "帮助&H";
            this.buttonHelp.MouseLeave += new System.EventHandler(this.buttonHelp_MouseLeave);
            this.buttonHelp.Click += new System.EventHandler(this.buttonHelp_Click);
            this.buttonHelp.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonHelp_MouseMove);
            this.buttonHelp.MouseHover += new System.EventHandler(this.buttonHelp_MouseHover);
            // 
            // buttonClose
            // 
            this.buttonClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonClose.Location = new System.Drawing.Point(701, 6);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(89, 23);
            this.buttonClose.TabIndex = 90;
            this.buttonClose.Text = "关闭&Q";
            this.buttonClose.MouseLeave += new System.EventHandler(this.buttonClose_MouseLeave);
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            this.buttonClose.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonClose_MouseMove);
            this.buttonClose.MouseHover += new System.EventHandler(this.buttonClose_MouseHover);
            // 
            // buttonRefreshCateogry
            // 
            this.buttonRefreshCateogry.Location = new System.Drawing.Point(532, 6);
            this.buttonRefreshCateogry.Name = "buttonRefreshCateogry";
            this.buttonRefreshCateogry.Size = new System.Drawing.Size(79, 23);
            this.buttonRefreshCateogry.TabIndex = 70;
            this.buttonRefreshCateogry.Text = "刷新&R";
            this.buttonRefreshCateogry.MouseLeave += new System.EventHandler(this.buttonRefreshCateogry_MouseLeave);
            this.buttonRefreshCateogry.Click += new System.EventHandler(this.buttonRefreshCateogry_Click);
            this.buttonRefreshCateogry.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonRefreshCateogry_MouseMove);
            this.buttonRefreshCateogry.MouseHover += new System.EventHandler(this.buttonRefreshCateogry_MouseHover);
            // 
            // buttonPrintMerchandiseInfo
            // 
            this.buttonPrintMerchandiseInfo.Location = new System.Drawing.Point(402, 6);
            this.buttonPrintMerchandiseInfo.Name = "buttonPrintMerchandiseInfo";
            this.buttonPrintMerchandiseInfo.Size = new System.Drawing.Size(130, 23);
            this.buttonPrintMerchandiseInfo.TabIndex = 60;
            this.buttonPrintMerchandiseInfo.Text = "打印商品基本信息&P";
            this.buttonPrintMerchandiseInfo.UseVisualStyleBackColor = true;
            this.buttonPrintMerchandiseInfo.MouseLeave += new System.EventHandler(this.buttonPrintMerchandiseInfo_MouseLeave);
            this.buttonPrintMerchandiseInfo.Click += new System.EventHandler(this.buttonPrintMerchandiseInfo_Click);
            this.buttonPrintMerchandiseInfo.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonPrintMerchandiseInfo_MouseMove);
            this.buttonPrintMerchandiseInfo.MouseHover += new System.EventHandler(this.buttonPrintMerchandiseInfo_MouseHover);
            // 
            // buttonCodeList
            // 
            this.buttonCodeList.Location = new System.Drawing.Point(323, 6);
            this.buttonCodeList.Name = "buttonCodeList";
            this.buttonCodeList.Size = new System.Drawing.Size(79, 23);
            this.buttonCodeList.TabIndex = 50;
            this.buttonCodeList.Text = "商品码表&L";
            this.buttonCodeList.MouseLeave += new System.EventHandler(this.buttonCodeList_MouseLeave);
            this.buttonCodeList.Click += new System.EventHandler(this.buttonCodeList_Click);
            this.buttonCodeList.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonCodeList_MouseMove);
            this.buttonCodeList.MouseHover += new System.EventHandler(this.buttonCodeList_MouseHover);
            // 
            // buttonOpenFinder
            // 
            this.buttonOpenFinder.Location = new System.Drawing.Point(244, 6);
            this.buttonOpenFinder.Name = "buttonOpenFinder";
            this.buttonOpenFinder.Size = new System.Drawing.Size(79, 23);
            this.buttonOpenFinder.TabIndex = 40;
            this.buttonOpenFinder.Text = "打开查找&F";
            this.buttonOpenFinder.MouseLeave += new System.EventHandler(this.buttonOpenFinder_MouseLeave);
            this.buttonOpenFinder.Click += new System.EventHandler(this.buttonOpenFinder_Click);
            this.buttonOpenFinder.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonOpenFinder_MouseMove);
            this.buttonOpenFinder.MouseHover += new System.EventHandler(this.buttonOpenFinder_MouseHover);
            // 
            // labelKeyWord
            // 
            this.labelKeyWord.AutoSize = true;
            this.labelKeyWord.Location = new System.Drawing.Point(7, 40);
            this.labelKeyWord.Name = "labelKeyWord";
            this.labelKeyWord.Size = new System.Drawing.Size(41, 12);
            this.labelKeyWord.TabIndex = 38;
            this.labelKeyWord.Text = "关键字";
            this.labelKeyWord.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.labelKeyWord.Visible = false;
            // 
            // comboBoxKeyWord
            // 
            this.comboBoxKeyWord.FormattingEnabled = true;
            this.comboBoxKeyWord.Location = new System.Drawing.Point(53, 36);
            this.comboBoxKeyWord.Name = "comboBoxKeyWord";
            this.comboBoxKeyWord.Size = new System.Drawing.Size(121, 20);
            this.comboBoxKeyWord.TabIndex = 100;
            this.comboBoxKeyWord.Visible = false;
            this.comboBoxKeyWord.KeyDown += new System.Windows.Forms.KeyEventHandler(this.comboBoxKeyWord_KeyDown);
            // 
            // buttonFind
            // 
            this.buttonFind.Location = new System.Drawing.Point(180, 35);
            this.buttonFind.Name = "buttonFind";
            this.buttonFind.Size = new System.Drawing.Size(79, 23);
            this.buttonFind.TabIndex = 110;
            this.buttonFind.Text = "查找&S";
            this.buttonFind.Visible = false;
            this.buttonFind.MouseLeave += new System.EventHandler(this.buttonFind_MouseLeave);
            this.buttonFind.Click += new System.EventHandler(this.buttonFind_Click);
            this.buttonFind.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonFind_MouseMove);
            this.buttonFind.MouseHover += new System.EventHandler(this.buttonFind_MouseHover);
            // 
            // FormMerchandiseInfo
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.CancelButton = this.buttonClose;
            this.ClientSize = new System.Drawing.Size(797, 506);
            this.Controls.Add(this.labelKeyTip);
            this.Controls.Add(this.labelKeyWord);
            this.Controls.Add(this.comboBoxKeyWord);
            this.Controls.Add(this.buttonFind);
            this.Controls.Add(this.splitContainer);
            this.Controls.Add(this.buttonNew);
            this.Controls.Add(this.buttonModify);
            this.Controls.Add(this.buttonDelete);
            this.Controls.Add(this.buttonHelp);
            this.Controls.Add(this.buttonClose);
            this.Controls.Add(this.buttonCodeList);
            this.Controls.Add(this.buttonPrintMerchandiseInfo);
            this.Controls.Add(this.buttonOpenFinder);
            this.Controls.Add(this.buttonRefreshCateogry);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(805, 533);
            this.Name = "FormMerchandiseInfo";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "商品基本信息管理";
            this.Resize += new System.EventHandler(this.FormMerchandiseInfo_Resize);
            this.Activated += new System.EventHandler(this.FormMerchandiseInfo_Activated);
            this.Load += new System.EventHandler(this.FormMerchandiseInfo_Load);
            this.contextMenuStripMerchandise.ResumeLayout(false);
            this.contextMenuStripCategory.ResumeLayout(false);
            this.splitContainer.Panel1.ResumeLayout(false);
            this.splitContainer.Panel1.PerformLayout();
            this.splitContainer.Panel2.ResumeLayout(false);
            this.splitContainer.Panel2.PerformLayout();
            this.splitContainer.ResumeLayout(false);
            this.statusStrip2.ResumeLayout(false);
            this.statusStrip2.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewMerchandiseList)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ContextMenuStrip contextMenuStripMerchandise;
        private System.Windows.Forms.ToolStripMenuItem 新增ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 新增类似商品ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 修改ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 删除ToolStripMenuItem;
        private System.Windows.Forms.Label labelDetailTip;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripCategory;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemNewCategorySameLevel;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemModifyCategory;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemDeleteCategory;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemRefreshCategory;
        private System.Windows.Forms.Label labelKeyTip;
        private System.Windows.Forms.SplitContainer splitContainer;
        private System.Windows.Forms.DataGridView dataGridViewMerchandiseList;
        private System.Windows.Forms.Button buttonDelete;
        private System.Windows.Forms.Button buttonModify;
        private System.Windows.Forms.Button buttonHelp;
        private System.Windows.Forms.Button buttonClose;
        private System.Windows.Forms.Button buttonNew;
        private System.Windows.Forms.Button buttonRefreshCateogry;
        private System.Windows.Forms.TreeView treeViewCategory;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemNewCategoryNextLevel;
        private System.Windows.Forms.Button buttonPrintMerchandiseInfo;
        private System.Windows.Forms.Button buttonCodeList;
        private System.Windows.Forms.Button buttonOpenFinder;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem 拖动分类可移动或合并ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 新增商品ToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.DataGridViewTextBoxColumn 商品编号;
        private System.Windows.Forms.DataGridViewTextBoxColumn 商品名称;
        private System.Windows.Forms.DataGridViewTextBoxColumn 规格;
        private System.Windows.Forms.DataGridViewTextBoxColumn 计量单位;
        private System.Windows.Forms.DataGridViewTextBoxColumn 参考进价;
        private System.Windows.Forms.DataGridViewTextBoxColumn 零售价;
        private System.Windows.Forms.DataGridViewTextBoxColumn 店内码;
        private System.Windows.Forms.DataGridViewTextBoxColumn 助记码;
        private System.Windows.Forms.Label labelKeyWord;
        private System.Windows.Forms.ComboBox comboBoxKeyWord;
        private System.Windows.Forms.Button buttonFind;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
        private System.Windows.Forms.StatusStrip statusStrip2;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel2;
        private System.Windows.Forms.ToolStripMenuItem 查看已删除商品ToolStripMenuItem;
    }
}
