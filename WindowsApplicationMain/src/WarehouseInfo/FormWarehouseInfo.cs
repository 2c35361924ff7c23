/*
 * Lists warehouse or shop records in a read-only grid and lets the user add, edit, delete or
 * restore them, depending on whether the Category argument equals "仓库". On Load the form sets its
 * captions, lays out the grid and applies the staff permission; the first Activated event then
 * fills the grid with a copy of a list held by FormMain.Warehouse. Deleting runs two checks on
 * FormMain.Warehouse before deleting, then removes the row from the local copy. AddDS, UpdateDS,
 * DeleteDS and SelectRow edit or search that local copy directly without a reload. In "选择" mode,
 * Enter or a double-click closes the form, and the current row's first-column value stays in
 * FormMain.ChoosedWarehouseName.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlClient;
using ClassLibraryCommon;
using ClassLibraryUserInfo;
using ClassLibraryOperation;

namespace WindowsApplicationMain.WarehouseInfo
{
	/// <summary>
	/// FormWarehouseInfo 的摘要说明。
	/// </summary>
	public class FormWarehouseInfo : System.Windows.Forms.Form
	{
		/// <summary>
		/// Items are added in the order 新增, 修改, 删除, 查看已删除仓库, so the code below reaches them by
		/// index: Items[1] is 修改, Items[2] is 删除 and Items[3] is the deleted-records entry.
		/// </summary>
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
		private System.Windows.Forms.ToolStripMenuItem 查看已删除仓库ToolStripMenuItem;
        private DataGridViewTextBoxColumn 仓库简称;
        private DataGridViewTextBoxColumn 联系电话;
        private DataGridViewTextBoxColumn 地址;
        private DataGridViewTextBoxColumn 负责人;
        private DataGridViewTextBoxColumn 说明;
        private IContainer components;
		/// <summary>
		/// Width and height from the last Resize; FormWarehouseInfo_Resize compares against the
		/// width to shift the right-hand buttons.
		/// </summary>
		private int WindowWidth;
		private int WindowHeight;
		/// <summary>
		/// Pointer position in form x coordinates, set by the buttons' MouseMove handlers and read
		/// by their MouseHover handlers to place labelKeyTip.
		/// </summary>
		private int  MouseX;
		private int  MouseY;
        /// <summary>
        /// Stays true until the first Activated event, so the data is loaded once and not on every
        /// reactivation.
        /// </summary>
        private bool FirstActive = true;
        /// <summary>
        /// Holds the Category argument; the value "仓库" selects warehouse mode, and any other value
        /// selects shop mode with its own captions, messages and list.
        /// </summary>
        private string WOS = "";
        /// <summary>
        /// Holds the Mode argument; only the value "选择" is tested, and it makes Enter and
        /// double-click close the form instead of opening the edit dialog.
        /// </summary>
        private string RunningMode = "";
        /// <summary>
        /// Set while ClassInterface.ResizeDataGridView runs, so the grid's Resize and
        /// ColumnWidthChanged handlers skip their own call to it during that time.
        /// </summary>
        private bool Layoutting;
        /// <summary>
        /// Local copy of the shared warehouse or shop list that the grid is bound to; AddDS,
        /// UpdateDS and DeleteDS edit this copy.
        /// </summary>
        private DataSet DS = new DataSet();
        /// <summary>
        /// First-column value of the current row, recorded when a column header is left-clicked, so
        /// SetListFoucs can find the same row after sorting.
        /// </summary>
        private string CurrentKeyValue = "";

		public FormWarehouseInfo(string Category, string Mode)
		{
			//
			// Windows 窗体设计器支持所必需的
			//
			InitializeComponent();
			// Records the designer size as the first baseline, so the first Resize event has a
			// width to compare against.
			WindowWidth = this.Width ;
			WindowHeight = this.Height ;
            WOS = Category;
            RunningMode = Mode;
		}

		/// <summary>
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Disposes the designer container, which owns the context menu and the image list
			// passed to it in InitializeComponent.
			if(disposing) { if(components != null) components.Dispose(); }
			base.Dispose(disposing);
		}
	
		#region Windows 窗体设计器生成的代码

		/// <summary>
		/// Designer-built layout: five bound text columns whose DataPropertyName values must match
		/// the column names in the loaded table, a grid with full-row single selection, and event
		/// wiring for every handler below.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormWarehouseInfo));
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle9 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle10 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle11 = new System.Windows.Forms.DataGridViewCellStyle();
			this.contextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.新增ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.修改ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.删除ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.查看已删除仓库ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.labelKeyTip = new System.Windows.Forms.Label();
			this.dataGridViewList = new System.Windows.Forms.DataGridView();
			this.imageListStaff = new System.Windows.Forms.ImageList(this.components);
			this.buttonClose = new System.Windows.Forms.Button();
			this.buttonDelete = new System.Windows.Forms.Button();
			this.buttonModify = new System.Windows.Forms.Button();
			this.buttonNew = new System.Windows.Forms.Button();
			this.buttonHelp = new System.Windows.Forms.Button();
            this.仓库简称 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.联系电话 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.地址 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.负责人 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.说明 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.contextMenuStrip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewList)).BeginInit();
            this.SuspendLayout();
            // 
            // contextMenuStrip
            // 
            this.contextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.新增ToolStripMenuItem,
            this.修改ToolStripMenuItem,
            this.删除ToolStripMenuItem,
            this.查看已删除仓库ToolStripMenuItem});
            this.contextMenuStrip.Name = "contextMenuStrip";
            this.contextMenuStrip.Size = new System.Drawing.Size(155, 92);
            // 
            // 新增ToolStripMenuItem
            // 
            this.新增ToolStripMenuItem.Name = "新增ToolStripMenuItem";
            this.新增ToolStripMenuItem.Size = new System.Drawing.Size(154, 22);
            this.新增ToolStripMenuItem.Text = "新增";
            this.新增ToolStripMenuItem.Click += new System.EventHandler(this.新增ToolStripMenuItem_Click);
            // 
            // 修改ToolStripMenuItem
            // 
            this.修改ToolStripMenuItem.Name = "修改ToolStripMenuItem";
            this.修改ToolStripMenuItem.Size = new System.Drawing.Size(154, 22);
            this.修改ToolStripMenuItem.Text = "修改";
            this.修改ToolStripMenuItem.Click += new System.EventHandler(this.修改ToolStripMenuItem_Click);
            // 
            // 删除ToolStripMenuItem
            // 
            this.删除ToolStripMenuItem.Name = "删除ToolStripMenuItem";
            this.删除ToolStripMenuItem.Size = new System.Drawing.Size(154, 22);
            this.删除ToolStripMenuItem.Text = "删除";
            this.删除ToolStripMenuItem.Click += new System.EventHandler(this.删除ToolStripMenuItem_Click);
            // 
            // 查看已删除仓库ToolStripMenuItem
            // 
            this.查看已删除仓库ToolStripMenuItem.Name = "查看已删除仓库ToolStripMenuItem";
            this.查看已删除仓库ToolStripMenuItem.Size = new System.Drawing.Size(154, 22);
            this.查看已删除仓库ToolStripMenuItem.Text = "查看已删除仓库";
            this.查看已删除仓库ToolStripMenuItem.Click += new System.EventHandler(this.查看已删除仓库ToolStripMenuItem_Click);
            // 
            // labelKeyTip
            // 
            this.labelKeyTip.BackColor = System.Drawing.SystemColors.Info;
            this.labelKeyTip.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelKeyTip.Location = new System.Drawing.Point(358, 19);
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
            dataGridViewCellStyle5.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            dataGridViewCellStyle5.FormatProvider = new System.Globalization.CultureInfo("zh-CN");
            this.dataGridViewList.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle5;
            this.dataGridViewList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridViewList.BackgroundColor = System.Drawing.SystemColors.ActiveCaptionText;
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle6.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle6.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle6.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle6.FormatProvider = new System.Globalization.CultureInfo("zh-CN");
            dataGridViewCellStyle6.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle6.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle6.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewList.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle6;
            this.dataGridViewList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewList.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.仓库简称,
            this.联系电话,
            this.地址,
            this.负责人,
            this.说明});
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
            // 仓库简称
            // 
            this.仓库简称.DataPropertyName = "仓库简称";
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle7.FormatProvider = new System.Globalization.CultureInfo("zh-CN");
            this.仓库简称.DefaultCellStyle = dataGridViewCellStyle7;
            this.仓库简称.HeaderText = "仓库名称";
            this.仓库简称.Name = "仓库简称";
            this.仓库简称.ReadOnly = true;
            // 
            // 联系电话
            // 
            this.联系电话.DataPropertyName = "联系电话";
            dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle8.FormatProvider = new System.Globalization.CultureInfo("zh-CN");
            this.联系电话.DefaultCellStyle = dataGridViewCellStyle8;
            this.联系电话.HeaderText = "联系电话";
            this.联系电话.Name = "联系电话";
            this.联系电话.ReadOnly = true;
            // 
            // 地址
            // 
            this.地址.DataPropertyName = "地址";
            dataGridViewCellStyle9.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle9.FormatProvider = new System.Globalization.CultureInfo("zh-CN");
            this.地址.DefaultCellStyle = dataGridViewCellStyle9;
            this.地址.HeaderText = "地址";
            this.地址.Name = "地址";
            this.地址.ReadOnly = true;
            // 
            // 负责人
            // 
            this.负责人.DataPropertyName = "负责人";
            dataGridViewCellStyle10.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle10.FormatProvider = new System.Globalization.CultureInfo("zh-CN");
            this.负责人.DefaultCellStyle = dataGridViewCellStyle10;
            this.负责人.HeaderText = "负责人";
            this.负责人.Name = "负责人";
            this.负责人.ReadOnly = true;
            // 
            // 说明
            // 
            this.说明.DataPropertyName = "说明";
            dataGridViewCellStyle11.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.说明.DefaultCellStyle = dataGridViewCellStyle11;
            this.说明.HeaderText = "说明";
            this.说明.Name = "说明";
            this.说明.ReadOnly = true;
            // 
            // FormWarehouseInfo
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
            this.Name = "FormWarehouseInfo";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "仓库基本信息管理";
            this.Resize += new System.EventHandler(this.FormWarehouseInfo_Resize);
            this.Activated += new System.EventHandler(this.FormWarehouseInfo_Activated);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormWarehouseInfo_KeyDown);
            this.Load += new System.EventHandler(this.FormWarehouseInfo_Load);
            this.contextMenuStrip.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewList)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion
        //===========================================================================================
        private void FormWarehouseInfo_Load(object sender, System.EventArgs e)
        {
            // Lets the form see keys before the focused control, so FormWarehouseInfo_KeyDown
            // catches Insert and Delete even while the grid has focus.
            KeyPreview = true;
            // Clears the shared Loaded flag before the first Activated event calls
            // FormMain.Warehouse.Load through RefreshWarehouseList.
            FormMain.Warehouse.Loaded = false;

            if (WOS == "仓库")
            {
                Tag = "仓库模式";
            }
            else
            {
                // Shop mode renames the title, the first column header and the deleted-records
                // menu entry; warehouse mode keeps the designer text.
                Text = "店铺基本信息管理";
                Tag = "店铺模式";
                dataGridViewList.Columns[0].HeaderText = "店铺名称";
                contextMenuStrip.Items[3].Text = "查看已删除店铺信息";
            }

            // The flag brackets the call so that column width changes made during resizing do not
            // re-enter ResizeDataGridView through the grid's events.
            Layoutting = true;
            ClassInterface.ResizeDataGridView(ref dataGridViewList);
            Layoutting = false;

            // Without modify permission, editing and deleting are turned off on both the buttons
            // and the context menu; EnableButtons later leaves them off for the same reason.
            if (!FormMain.currentStaffModifyPermission)
            {
                buttonModify.Enabled = false;
                buttonDelete.Enabled = false;
                删除ToolStripMenuItem.Enabled = false;
                修改ToolStripMenuItem.Enabled = false;
            }

            Refresh();
        }
		private void FormWarehouseInfo_Activated(object sender, System.EventArgs e)
		{
			if(FirstActive)
			{
                // In "选择" mode the window keeps its size; in every other mode it opens maximized.
                if (RunningMode != "选择")
                {
                    WindowState = FormWindowState.Maximized;
                }
                Refresh();

				// Cleared before the slow load, so an Activated event raised while the wait
				// message or an error box is shown does not start a second load.
				FirstActive = false;
				// Buttons stay disabled while the list loads and are enabled again afterwards,
				// with EnableButtons still honouring the permission.
				EnableButtons( false);

                ClassWaitMessage waitMessage = new ClassWaitMessage("正在装载数据，请稍候......");
                waitMessage.Show();

				RefreshWarehouseList();

                waitMessage.Hide();

				EnableButtons( true);
                dataGridViewList.Focus();
            }
		}
        //===========================================================================================
        public void RefreshWarehouseList()
        {
            string errorinfo = "";

            // Load reports failure through its return value and explains it by appending to
            // errorinfo.
            if (FormMain.Warehouse.Load(ref errorinfo))
            {
                // Turned off so that only the five designer columns are shown, each bound by its
                // DataPropertyName, even if the table has more columns such as 仓库全称 or 类别.
                dataGridViewList.AutoGenerateColumns = false;
                DS.Clear();

                if (WOS == "仓库")
                {
                    // The grid is bound to a Copy, which holds its own structure and rows, so
                    // editing DS or sorting the grid does not change the shared lists.
                    DS = FormMain.Warehouse.WListDS.Copy();
                }
                else
                {
                    DS = FormMain.Warehouse.SListDS.Copy();
                }
                dataGridViewList.DataSource = DS;
                // Binds to the first table of the copy; AddDS, UpdateDS and DeleteDS also work
                // only on Tables[0].
                dataGridViewList.DataMember = DS.Tables[0].TableName;

                // Runs after binding, because it colours cells that exist only once the grid has
                // rows.
                SetDefaultDataColor();
            }
            else
            {
                if (WOS == "仓库")
                {
                    errorinfo += "错误代码：0503111857。装载仓库基本信息列表失败。\n";
                }
                else
                {
                    errorinfo += "错误代码：0503111857。装载店铺基本信息列表失败。\n";
                }
                // On failure the grid keeps whatever it was bound to before, and the caption names
                // the warehouse list in both modes.
                MessageBox.Show(this,errorinfo,"装载仓库基本信息列表失败",MessageBoxButtons.OK,MessageBoxIcon.Information);
            }
        }

        //===========================================================
        private void EnableButtons(bool State)
        {
            // Disabling always turns off all five buttons; enabling turns Modify and Delete back
            // on only when the staff has modify permission.
            buttonNew.Enabled = State;

            if (!State)
            {
                buttonModify.Enabled = State;
                buttonDelete.Enabled = State;
            }
            else
            {
                if (FormMain.currentStaffModifyPermission)
                {
                    buttonModify.Enabled = State;
                    buttonDelete.Enabled = State;
                }
            }

            buttonHelp.Enabled = State;
            buttonClose.Enabled = State;
        }
        //===========================================================
        private void buttonNew_Click(object sender, System.EventArgs e)
        {
            // An empty name opens the dialog in add mode; the form is passed in as the first
            // argument, and the list is not reloaded here afterwards.
            FormInputWarehouseInfo frmFormInputWarehouseInfo = new FormInputWarehouseInfo(this, "", WOS);
            frmFormInputWarehouseInfo.ShowDialog(this);
            dataGridViewList.Focus();
        }
        //===========================================================================================
        private void buttonModify_Click(object sender, System.EventArgs e)
        {
            if (dataGridViewList.CurrentRow != null)
            {
                // Reads column 0 of the row holding the current cell, which is the 仓库简称 value
                // bound to the first column.
                string WarehouseName = dataGridViewList[0, dataGridViewList.CurrentCellAddress.Y].Value as string;
                WarehouseName = WarehouseName.Trim();

                // The row named "我的店铺" is refused for editing here, in buttonDelete_Click, and in
                // the context menu, which hides 修改 and 删除 for it.
                if (WarehouseName.Trim() == "我的店铺")
                {
                    MessageBox.Show(this, "“我的店铺”是系统保留项目，不能修改。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                else
                {
                    FormInputWarehouseInfo weightForm = new FormInputWarehouseInfo(this, WarehouseName, WOS);
                    weightForm.ShowDialog(this);
                    dataGridViewList.Focus();

                    // Reads the current row again after the dialog closes, in case its value
                    // changed, so FormMain.ChoosedWarehouseName keeps the trimmed name shown in
                    // the grid.
                    if (dataGridViewList.CurrentCell != null)
                    {
                        if (dataGridViewList[0, dataGridViewList.CurrentCellAddress.Y].Value != null)
                        {
                            FormMain.ChoosedWarehouseName = dataGridViewList[0, dataGridViewList.CurrentCellAddress.Y].Value.ToString().Trim();
                        }
                    }
                }
            }
            else
            {
                if (WOS == "仓库")
                {
                    MessageBox.Show(this, "请先选择需要修改的仓库。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {
                    MessageBox.Show(this, "请先选择需要修改的店铺。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
        }
        /// <summary>
        /// Moves the current cell to the first row whose first-column value equals the name,
        /// ignoring case but not spaces; if no row matches, nothing changes.
        /// </summary>
        public void SelectRow(string WarehouseName)
        {
            for (int i = 0; i < dataGridViewList.RowCount; i++)
            {
                if (WarehouseName.ToUpper() == dataGridViewList[0, i].Value.ToString().ToUpper())
                {
                    dataGridViewList.CurrentCell = dataGridViewList[0, i];
                    break;
                }
            }
        }

        //===========================================================================================
        private void buttonDelete_Click(object sender, System.EventArgs e)
        {
            if (dataGridViewList.CurrentRow != null)
            {
                string WarehouseName = dataGridViewList[0, dataGridViewList.CurrentCellAddress.Y].Value as string;
                WarehouseName = WarehouseName.Trim();

                if (WarehouseName.Trim() == "我的店铺")
                {
                    MessageBox.Show(this, "“我的店铺”是系统保留项目，不能删除。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                else
                {
                    string AskInfo;

                    if (WOS == "仓库")
                    {
                        AskInfo = "是否删除仓库名称为 “" + WarehouseName + "” 的仓库基本信息？";
                    }
                    else
                    {
                        AskInfo = "是否删除店铺名称为 “" + WarehouseName + "” 的店铺基本信息？";
                    }

                    // Only a Yes answer goes on to the checks and the deletion; No leaves
                    // everything as it was.
                    if (MessageBox.Show(this, AskInfo, "请确认删除", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        DeleteWarehouseInfo(WarehouseName);
                        dataGridViewList.Focus();
                    }
                }
            }
            else
            {
                if (WOS == "仓库")
                {
                    MessageBox.Show(this, "请先选择需要删除的仓库。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {
                    MessageBox.Show(this, "请先选择需要删除的店铺。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
        }

        /// <summary>
        /// Runs three steps that each need the previous one to succeed: a stock-in-use check, a
        /// cash register check, then the delete. Each step is judged by errorinfo staying empty,
        /// and any error text stops the sequence and is shown to the user.
        /// </summary>
        private void DeleteWarehouseInfo(string WarehouseName)
        {
            string errorinfo = "";
            ClassWaitMessage waitMessage = new ClassWaitMessage("正在检查数据，请稍候......");
            waitMessage.Show();
            // A true result means the warehouse still holds stock, so it is not deleted and the
            // user is told to clear that stock first.
            bool Used = FormMain.Warehouse.WarehouseUsing(WarehouseName, ref errorinfo);
            waitMessage.Hide();

            if (errorinfo == "")
            {
                if (Used)
                {
                    string MessageNotes;

                    if (WOS == "仓库")
                    {
                        MessageNotes = "仓库 “" + WarehouseName + "” 中还有库存商品，您不能删除该仓库的基本信息。删除该仓库的基本信息，您需要先将该仓库中现有的库存商品清空。您可以使用销售功能、调拨功能或商品报盈亏等功能清空库存商品。";
                    }
                    else
                    {
                        MessageNotes = "店铺 “" + WarehouseName + "” 中还有库存商品，您不能删除该店铺的基本信息。删除该店铺的基本信息，您需要先将该店铺中现有的库存商品清空。您可以使用销售功能、调拨功能或商品报盈亏等功能清空库存商品。";
                    }
                    MessageBox.Show(this, MessageNotes, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {
                    waitMessage = new ClassWaitMessage("正在检查数据，请稍候......");
                    waitMessage.Show();
                    // Only a record with no stock reaches this check; a true result means cash
                    // registers still belong to it, and the deletion is refused.
                    bool ExistChild = FormMain.Warehouse.WarehouseExistPOS(WarehouseName, ref errorinfo);
                    waitMessage.Hide();

                    if (errorinfo == "")
                    {
                        if (ExistChild)
                        {
                            string MessageNotes;

                            if (WOS == "仓库")
                            {
                                MessageNotes = "仓库 “" + WarehouseName + "” 中还有正在使用的收款机，您不能删除该仓库的基本信息。删除该仓库的基本信息，您需要先将该仓库中的收款机删除。您可以使用收款机基本信息管理功能删除该仓库中的收款机。";
                            }
                            else
                            {
                                MessageNotes = "店铺 “" + WarehouseName + "” 中还有正在使用的收款机，您不能删除该店铺的基本信息。删除该店铺的基本信息，您需要先将该店铺中的收款机删除。您可以使用收款机基本信息管理功能删除该店铺中的收款机。";
                            }
                            MessageBox.Show(this, MessageNotes, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                        else
                        {
                            waitMessage = new ClassWaitMessage("正在删除数据，请稍候......");
                            waitMessage.Show();
                            if (FormMain.Warehouse.Delete(WarehouseName, ref errorinfo))
                            {
                                waitMessage.Hide();
                                // After the delete succeeds, the row is removed from the local
                                // copy, which removes it from the bound grid without a reload.
                                DeleteDS(WarehouseName);

                                // The grid's current cell has moved to a neighbouring row by now;
                                // that row is selected unless the list is empty, in which case the
                                // index is -1.
                                int i = dataGridViewList.CurrentCellAddress.Y;
                                if (i >= 0)
                                {
                                    dataGridViewList.Rows[i].Selected = true;
                                }
                            }
                            else
                            {
                                waitMessage.Hide();
                                if (WOS == "仓库")
                                {
                                    errorinfo += "错误代码：0511151143。删除仓库基本信息失败。\n";
                                }
                                else
                                {
                                    errorinfo += "错误代码：0511151144。删除店铺基本信息失败。\n";
                                }
                                MessageBox.Show(this, errorinfo, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            }
                        }
                    }
                    else
                    {
                        MessageBox.Show(this, errorinfo, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
            }
            else
            {
                MessageBox.Show(this, errorinfo, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }
        //===========================================================================================
        private void buttonClose_Click(object sender, System.EventArgs e)
        {
            Close();
        }

        //===========================================================================================
        private void FormWarehouseInfo_Resize(object sender, System.EventArgs e)
        {
            // Old width minus new width, so widening from 800 to 1000 gives -200 and the two
            // subtractions below move Help and Close 200 pixels right, keeping them near the right
            // edge.
            int WidthChanged = WindowWidth - Width;

            Layoutting = true;

            ClassInterface.ResizeDataGridView(ref dataGridViewList);

            Layoutting = false;

            buttonHelp.Left -= WidthChanged;
            buttonClose.Left -= WidthChanged;

            WindowWidth = Width;
            WindowHeight = Height;
        }

        //===========================================================================================
        private void 新增ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Each menu item reuses its button's handler, so the same checks apply to both; 新增 is
            // always shown and enabled.
            buttonNew_Click(sender, e);
        }

        private void 修改ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            buttonModify_Click(sender, e);
        }

        private void 删除ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            buttonDelete_Click(sender, e);
        }

        private void 查看已删除仓库ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ViewDeletedWarehouseInfo();
        }
        //===========================================================================================
        private void dataGridViewList_MouseDown(object sender, MouseEventArgs e)
        {
            // Before the context menu opens, 修改 and 删除 are hidden when the click lands on the
            // "我的店铺" row or outside any row.
            if (e.Button == MouseButtons.Right)
            {
                DataGridView.HitTestInfo MyHitTest = dataGridViewList.HitTest(e.X, e.Y);

                if (MyHitTest.RowIndex >= 0)   //获取右键菜单
                {
                    if (dataGridViewList[0, MyHitTest.RowIndex].Value.ToString().Trim() != "我的店铺")
                    {
                        contextMenuStrip.Items[1].Visible = true;
                        contextMenuStrip.Items[2].Visible = true;
                    }
                    else
                    {
                        contextMenuStrip.Items[1].Visible = false;
                        contextMenuStrip.Items[2].Visible = false;
                    }

                    // Moves the current cell to the row under the pointer, so the menu commands
                    // act on the row that was right-clicked.
                    if (!dataGridViewList.Rows[MyHitTest.RowIndex].Selected)
                    {
                        dataGridViewList.CurrentCell = dataGridViewList[0, MyHitTest.RowIndex];
                    }
                }
                else
                {
                    contextMenuStrip.Items[1].Visible = false;
                    contextMenuStrip.Items[2].Visible = false;
                }
            }
            else if (e.Button == MouseButtons.Left)
            {
                // A left press on a column header comes before a sort, so the current row's key is
                // saved for dataGridViewList_Sorted to find that row again.
                DataGridView.HitTestInfo MyHitTest = dataGridViewList.HitTest(e.X, e.Y);
                if ((MyHitTest.Type == DataGridViewHitTestType.ColumnHeader) && (dataGridViewList.CurrentCell != null))
                {
                    CurrentKeyValue = dataGridViewList[0, dataGridViewList.CurrentCellAddress.Y].Value as string;
                }
            }
        }
        //===========================================================================================
        private void dataGridViewList_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                if (RunningMode == "选择")
                {
                    // Marks the key as handled so the grid does not also move down a row, then
                    // closes with the current row's name already in FormMain.ChoosedWarehouseName.
                    e.Handled = true;
                    buttonClose_Click(sender, e);
                }
                else
                {
                    // Outside "选择" mode, Enter opens the edit dialog only when the Modify button
                    // is enabled, which means the list is loaded and the staff may modify.
                    if (buttonModify.Enabled)
                    {
                        buttonModify_Click(sender, e);
                    }
                }
            }
        }
        //===========================================================================================
        private void dataGridViewList_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // A row index of -1 means the header was double-clicked, which does nothing here.
            if (e.RowIndex >= 0)
            {
                if (RunningMode == "选择")
                {
                    buttonClose_Click(sender, e);
                }
                else
                {
                    if (buttonModify.Enabled)
                    {
                        buttonModify_Click(sender, e);
                    }
                }
            }
        }
        //===========================================================================================
        private void buttonNew_MouseHover(object sender, EventArgs e)
        {
            // Places the shortcut tip 20 pixels right of and below the pointer position saved by
            // the matching MouseMove handler; the tip text names the key.
            labelKeyTip.Left = MouseX + 20;
            labelKeyTip.Top = MouseY + 20;
            labelKeyTip.Text = "Alt+N";
            labelKeyTip.Show();
        }

        private void buttonNew_MouseLeave(object sender, EventArgs e)
        {
            labelKeyTip.Hide();
        }

        private void buttonNew_MouseMove(object sender, MouseEventArgs e)
        {
            // Adds the button's Left to change the x value from button to form coordinates; y
            // stays relative to the button, whose top is 11 pixels down the form.
            MouseX = e.X + buttonNew.Left;
            MouseY = e.Y;
        }
        //===========================================================================================
        private void buttonModify_MouseHover(object sender, EventArgs e)
        {
            labelKeyTip.Left = MouseX + 20;
            labelKeyTip.Top = MouseY + 20;
            labelKeyTip.Text = "Alt+M";
            labelKeyTip.Show();
        }

        private void buttonModify_MouseLeave(object sender, EventArgs e)
        {
            labelKeyTip.Hide();
        }

        private void buttonModify_MouseMove(object sender, MouseEventArgs e)
        {
            MouseX = e.X + buttonModify.Left;
            MouseY = e.Y;
        }
        //===========================================================================================
        private void buttonDelete_MouseHover(object sender, EventArgs e)
        {
            labelKeyTip.Left = MouseX + 20;
            labelKeyTip.Top = MouseY + 20;
            labelKeyTip.Text = "Alt+D";
            labelKeyTip.Show();
        }

        private void buttonDelete_MouseLeave(object sender, EventArgs e)
        {
            labelKeyTip.Hide();
        }

        private void buttonDelete_MouseMove(object sender, MouseEventArgs e)
        {
            MouseX = e.X + buttonDelete.Left;
            MouseY = e.Y;
        }
        //===========================================================================================
        private void buttonHelp_MouseHover(object sender, EventArgs e)
        {
            labelKeyTip.Left = MouseX + 20;
            labelKeyTip.Top = MouseY + 20;
            labelKeyTip.Text = "Alt+H";
            labelKeyTip.Show();
        }

        private void buttonHelp_MouseLeave(object sender, EventArgs e)
        {
            labelKeyTip.Hide();
        }

        private void buttonHelp_MouseMove(object sender, MouseEventArgs e)
        {
            MouseX = e.X + buttonHelp.Left;
            MouseY = e.Y;
        }
        //===========================================================================================
        private void buttonClose_MouseHover(object sender, EventArgs e)
        {
            labelKeyTip.Left = MouseX + 20;
            labelKeyTip.Top = MouseY + 20;
            labelKeyTip.Text = "Alt+Q";
            labelKeyTip.Show();
        }

        private void buttonClose_MouseLeave(object sender, EventArgs e)
        {
            labelKeyTip.Hide();
        }

        private void buttonClose_MouseMove(object sender, MouseEventArgs e)
        {
            // The extra -64 means the tip's left edge sits 44 pixels left of the pointer after
            // Hover adds 20, and with its designer width of 56 the tip ends 12 pixels right of the
            // pointer.
            MouseX = e.X + buttonClose.Left - 64;
            MouseY = e.Y;
        }
        //===========================================================================================
        private void FormWarehouseInfo_KeyDown(object sender, KeyEventArgs e)
        {
            // Insert always calls the New handler directly, while Delete only runs when the Delete
            // button is enabled, which reflects loading state and permission.
            if (e.KeyCode == Keys.Insert)
            {
                buttonNew_Click(sender, e);
            }
            else if (e.KeyCode == Keys.Delete)
            {
                if (buttonDelete.Enabled)
                {
                    buttonDelete_Click(sender, e);
                }
            }
        }
        //===========================================================================================
        public void AddDS(string WarehouseName)
        {
            DataRow[] selectRow;
            // Doubles each single quote for the DataTable.Select filter, so a name like A'B
            // becomes 仓库简称='A''B'.
            string SearchString = "仓库简称='" + (WarehouseName == null ? null : WarehouseName.Replace("'", "''")) + "'";

            if (WOS == "仓库")
            {
                selectRow = FormMain.Warehouse.WListDS.Tables[0].Select(SearchString);
            }
            else
            {
                selectRow = FormMain.Warehouse.SListDS.Tables[0].Select(SearchString);
            }

            // Only the first matching row in the shared list is imported into the local copy; with
            // no match, nothing is added.
            if (selectRow.Length > 0)
            {
                DataRow nRow = selectRow[0];
                DS.Tables[0].ImportRow(nRow);
            }
        }

        //===========================================================================================
        public void UpdateDS(string OldWarehouseName,
                             string WarehouseName, string WOS, string FullName, string TelNo,
                             string Staff, string Address, string Memo)
        {
            // The WOS parameter shadows the field of the same name, so the 类别 column gets the
            // caller's value and not this form's mode.
            int i;
            for (i = 0; i < DS.Tables[0].Rows.Count; i++)
            {
                // Matches the old name after trimming and upper-casing both sides, and updates
                // only the first such row; 仓库全称 and 类别 are not grid columns but are still stored
                // in the copy.
                if (DS.Tables[0].Rows[i]["仓库简称"].ToString().Trim().ToUpper() == OldWarehouseName.Trim().ToUpper())
                {
                    DS.Tables[0].Rows[i]["仓库简称"] = WarehouseName;
                    DS.Tables[0].Rows[i]["类别"] = WOS;
                    DS.Tables[0].Rows[i]["仓库全称"] = FullName;
                    DS.Tables[0].Rows[i]["联系电话"] = TelNo;
                    DS.Tables[0].Rows[i]["地址"] = Address;
                    DS.Tables[0].Rows[i]["负责人"] = Staff;
                    DS.Tables[0].Rows[i]["说明"] = Memo;
                    break;
                }
            }
        }

        //===========================================================================================
        public void DeleteDS(string WarehouseName)
        {
            for (int i = 0; i < DS.Tables[0].Rows.Count; i++)
            {
                // Uses the same trimmed, case-insensitive match as UpdateDS, and removes at most
                // one row.
                if (DS.Tables[0].Rows[i]["仓库简称"].ToString().Trim().ToUpper() == WarehouseName.Trim().ToUpper())
                {
                    DS.Tables[0].Rows.RemoveAt(i);
                    break;
                }
            }
        }

        //================================================================
        private void SetDefaultDataColor()
        {
            // Greys every cell of the first row whose trimmed first-column value is "我的店铺" and
            // stops looking there.
            for (int i = 0; i < dataGridViewList.RowCount; i++)
            {
                if (dataGridViewList[0, i].Value.ToString().Trim() == "我的店铺")
                {
                    for (int j = 0; j < dataGridViewList.ColumnCount; j++)
                    {
                        dataGridViewList[j, i].Style.ForeColor = Color.Gray;
                    }
                    break;
                }
            }
        }

        private void dataGridViewList_Sorted(object sender, EventArgs e)
        {
            // Colours are applied again after each sort, then the row saved in CurrentKeyValue is
            // made current again.
            SetDefaultDataColor();
            SetListFoucs();
        }

        private void dataGridViewList_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            if (!Layoutting)
            {
                Layoutting = true;
                ClassInterface.ResizeDataGridView(ref dataGridViewList);
                Layoutting = false;
            }
        }

        private void SetListFoucs()
        {
            for (int i = 0; i < dataGridViewList.RowCount; i++)
            {
                // Compares the untrimmed value exactly, case included; if no row matches, the
                // current cell stays where the sort left it.
                if (dataGridViewList[0, i].Value.ToString() == CurrentKeyValue)
                {
                    dataGridViewList.CurrentCell = dataGridViewList[0, i];
                    break;
                }
            }
        }

        private void dataGridViewList_CurrentCellChanged(object sender, EventArgs e)
        {
            if (dataGridViewList.CurrentCell != null)
            {
                if (dataGridViewList[0, dataGridViewList.CurrentCellAddress.Y].Value != null)
                {
                    // Keeps the shared chosen name in step with every move of the current cell, so
                    // it is already set when the form closes in "选择" mode.
                    FormMain.ChoosedWarehouseName = dataGridViewList[0, dataGridViewList.CurrentCellAddress.Y].Value.ToString().Trim();
                }
            }
        }

        //===========================================================================================
        private void ViewDeletedWarehouseInfo()
        {
            // After the restore dialog closes, the whole list is reloaded, because records may
            // have been brought back while it was open.
            FormActiveWarehouse frmFormActiveWarehouse = new FormActiveWarehouse(WOS);
            frmFormActiveWarehouse.ShowDialog(this);
            RefreshWarehouseList();
            dataGridViewList.Focus();
        }

        private void dataGridViewList_Resize(object sender, EventArgs e)
        {
            if (!Layoutting)
            {
                Layoutting = true;
                ClassInterface.ResizeDataGridView(ref dataGridViewList);
                Layoutting = false;
            }
        }

        private void buttonHelp_Click(object sender, EventArgs e)
        {
            // Shows a fixed message with no owner window and does nothing else.
            MessageBox.Show("帮助文档正在制作中，请随时关注浩莲网站。");
        }

    }
}
