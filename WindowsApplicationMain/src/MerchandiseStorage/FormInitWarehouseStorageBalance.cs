/*
 * Lists the stock initialisations recorded for each shop or warehouse and lets the user start a
 * new one, continue or delete an existing one, or print its result. On first activation the shared
 * FormMain.InitStorageBalance list is reloaded, and a copy of it held in DS is bound to the grid.
 * AddDS, UpdateDS, DeleteDS and SelectRow are public so the grid copy can be kept in step without
 * a reload. Continue, delete and report each take the warehouse name from the current grid row,
 * find that name's position in the shared list with GetRowNumber, and load the detail object at
 * the same position before going further. Buttons, context menu, the Insert, Delete and Return
 * keys and double-click all lead into the same handlers, and modify permission gates continue and
 * delete on every one of these routes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace WindowsApplicationMain.MerchandiseStorage
{
    /// <summary>
    /// “商品库存初始化”操作窗体。
    /// </summary>
    public class FormInitWarehouseStorageBalance : System.Windows.Forms.Form
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// The form's CancelButton points at this button, so pressing Esc clicks it and runs
        /// buttonClose_Click.
        /// </summary>
        private System.Windows.Forms.Button buttonClose;
        /// <summary>
        /// Disabled in Load when the staff member lacks modify permission, and EnableButtons(true)
        /// never turns it back on in that case.
        /// </summary>
        private System.Windows.Forms.Button buttonDelete;
        /// <summary>
        /// Gated by modify permission like buttonDelete; the double-click and Return-key paths
        /// check this button's Enabled state before continuing an initialisation.
        /// </summary>
        private System.Windows.Forms.Button buttonModify;
        private System.Windows.Forms.Button buttonNew;
        private System.Windows.Forms.Button buttonHelp;
        /// <summary>
        /// Shares its handler with buttonModify and is disabled in Load alongside it; EnableButtons
        /// does not touch the menu items.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem 修改ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 删除ToolStripMenuItem;
        /// <summary>
        /// Items are added in the order new, continue, delete, and dataGridViewList_MouseDown hides
        /// entries by index 1 and 2, so that order must stay as it is.
        /// </summary>
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem 新增ToolStripMenuItem;
        /// <summary>
        /// One label serves as the shortcut tip for every button; each MouseHover handler moves it,
        /// sets its text and shows it, and each MouseLeave hides it.
        /// </summary>
        private System.Windows.Forms.Label labelKeyTip;
        /// <summary>
        /// Read-only, one row at a time, full-row selection; several methods read the warehouse
        /// name from column index 0, so 仓库简称 must remain the first column.
        /// </summary>
        private System.Windows.Forms.DataGridView dataGridViewList;
        private System.Windows.Forms.RichTextBox richTextBoxTip;
        private System.Windows.Forms.Label labelSmall;
        /// <summary>
        /// Toggles the collapsed state of splitContainer1.Panel1, which holds the long tip text.
        /// </summary>
        private System.Windows.Forms.Button buttonOpenLarge;
        private SplitContainer splitContainer1;
        /// <summary>
        /// These three column names double as lookup keys in buttonShowReport_Click, while each
        /// DataPropertyName binds the column to a field of the bound table.
        /// </summary>
        private DataGridViewTextBoxColumn 仓库简称;
        private DataGridViewTextBoxColumn 经手人;
        private DataGridViewTextBoxColumn 初始化日期;
        /// <summary>
        /// Opens the printable result for the current row's initialisation.
        /// </summary>
        private Button buttonShowReport;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // components owns the context menu created with it, so disposing the container also
            // disposes that menu.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormInitWarehouseStorageBalance));
            this.buttonClose = new System.Windows.Forms.Button();
            this.buttonDelete = new System.Windows.Forms.Button();
            this.buttonModify = new System.Windows.Forms.Button();
            this.buttonNew = new System.Windows.Forms.Button();
            this.buttonHelp = new System.Windows.Forms.Button();
            this.修改ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.删除ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.新增ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.labelKeyTip = new System.Windows.Forms.Label();
            this.dataGridViewList = new System.Windows.Forms.DataGridView();
            this.仓库简称 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.经手人 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.初始化日期 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.richTextBoxTip = new System.Windows.Forms.RichTextBox();
            this.labelSmall = new System.Windows.Forms.Label();
            this.buttonOpenLarge = new System.Windows.Forms.Button();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.buttonShowReport = new System.Windows.Forms.Button();
            this.contextMenuStrip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewList)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonClose
            // 
            this.buttonClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonClose.Location = new System.Drawing.Point(686, 11);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(88, 23);
            this.buttonClose.TabIndex = 60;
            this.buttonClose.Text = "关闭&Q";
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            this.buttonClose.MouseLeave += new System.EventHandler(this.buttonClose_MouseLeave);
            this.buttonClose.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonClose_MouseMove);
            this.buttonClose.MouseHover += new System.EventHandler(this.buttonClose_MouseHover);
            // 
            // buttonDelete
            // 
            this.buttonDelete.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonDelete.Location = new System.Drawing.Point(363, 11);
            this.buttonDelete.Name = "buttonDelete";
            this.buttonDelete.Size = new System.Drawing.Size(119, 23);
            this.buttonDelete.TabIndex = 40;
            this.buttonDelete.Text = "删除&D";
            this.buttonDelete.Click += new System.EventHandler(this.buttonDelete_Click);
            this.buttonDelete.MouseLeave += new System.EventHandler(this.buttonDelete_MouseLeave);
            this.buttonDelete.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonDelete_MouseMove);
            this.buttonDelete.MouseHover += new System.EventHandler(this.buttonDelete_MouseHover);
            // 
            // buttonModify
            // 
            this.buttonModify.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonModify.Location = new System.Drawing.Point(125, 11);
            this.buttonModify.Name = "buttonModify";
            this.buttonModify.Size = new System.Drawing.Size(119, 23);
            this.buttonModify.TabIndex = 20;
            this.buttonModify.Text = "继续未完成初始化&M";
            this.buttonModify.Click += new System.EventHandler(this.buttonModify_Click);
            this.buttonModify.MouseLeave += new System.EventHandler(this.buttonModify_MouseLeave);
            this.buttonModify.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonModify_MouseMove);
            this.buttonModify.MouseHover += new System.EventHandler(this.buttonModify_MouseHover);
            // 
            // buttonNew
            // 
            this.buttonNew.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonNew.Location = new System.Drawing.Point(6, 11);
            this.buttonNew.Name = "buttonNew";
            this.buttonNew.Size = new System.Drawing.Size(119, 23);
            this.buttonNew.TabIndex = 10;
            this.buttonNew.Text = "开始一次新初始化&N";
            this.buttonNew.Click += new System.EventHandler(this.buttonNew_Click);
            this.buttonNew.MouseLeave += new System.EventHandler(this.buttonNew_MouseLeave);
            this.buttonNew.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonNew_MouseMove);
            this.buttonNew.MouseHover += new System.EventHandler(this.buttonNew_MouseHover);
            // 
            // buttonHelp
            // 
            this.buttonHelp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonHelp.BackColor = System.Drawing.SystemColors.Control;
            this.buttonHelp.Location = new System.Drawing.Point(590, 11);
            this.buttonHelp.Name = "buttonHelp";
            this.buttonHelp.Size = new System.Drawing.Size(88, 23);
            this.buttonHelp.TabIndex = 50;
            this.buttonHelp.Text = "帮助&H";
            this.buttonHelp.UseVisualStyleBackColor = false;
            this.buttonHelp.Click += new System.EventHandler(this.buttonHelp_Click);
            this.buttonHelp.MouseLeave += new System.EventHandler(this.buttonHelp_MouseLeave);
            this.buttonHelp.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonHelp_MouseMove);
            this.buttonHelp.MouseHover += new System.EventHandler(this.buttonHelp_MouseHover);
            // 
            // 修改ToolStripMenuItem
            // 
            this.修改ToolStripMenuItem.Name = "修改ToolStripMenuItem";
            this.修改ToolStripMenuItem.Size = new System.Drawing.Size(166, 22);
            this.修改ToolStripMenuItem.Text = "继续未完成初始化";
            this.修改ToolStripMenuItem.Click += new System.EventHandler(this.修改ToolStripMenuItem_Click);
            // 
            // 删除ToolStripMenuItem
            // 
            this.删除ToolStripMenuItem.Name = "删除ToolStripMenuItem";
            this.删除ToolStripMenuItem.Size = new System.Drawing.Size(166, 22);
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
            this.contextMenuStrip.Size = new System.Drawing.Size(167, 70);
            // 
            // 新增ToolStripMenuItem
            // 
            this.新增ToolStripMenuItem.Name = "新增ToolStripMenuItem";
            this.新增ToolStripMenuItem.Size = new System.Drawing.Size(166, 22);
            this.新增ToolStripMenuItem.Text = "开始一次新初始化";
            this.新增ToolStripMenuItem.Click += new System.EventHandler(this.新增ToolStripMenuItem_Click);
            // 
            // labelKeyTip
            // 
            this.labelKeyTip.BackColor = System.Drawing.SystemColors.Info;
            this.labelKeyTip.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelKeyTip.Location = new System.Drawing.Point(489, 14);
            this.labelKeyTip.Name = "labelKeyTip";
            this.labelKeyTip.Size = new System.Drawing.Size(56, 16);
            this.labelKeyTip.TabIndex = 61;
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
            this.仓库简称,
            this.经手人,
            this.初始化日期});
            this.dataGridViewList.ContextMenuStrip = this.contextMenuStrip;
            this.dataGridViewList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridViewList.Location = new System.Drawing.Point(0, 0);
            this.dataGridViewList.MultiSelect = false;
            this.dataGridViewList.Name = "dataGridViewList";
            this.dataGridViewList.ReadOnly = true;
            this.dataGridViewList.RowTemplate.Height = 23;
            this.dataGridViewList.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.dataGridViewList.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewList.Size = new System.Drawing.Size(768, 244);
            this.dataGridViewList.TabIndex = 80;
            this.dataGridViewList.Text = "dataGridView1";
            this.dataGridViewList.Sorted += new System.EventHandler(this.dataGridViewList_Sorted);
            this.dataGridViewList.ColumnWidthChanged += new System.Windows.Forms.DataGridViewColumnEventHandler(this.dataGridViewList_ColumnWidthChanged);
            this.dataGridViewList.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewList_CellDoubleClick);
            this.dataGridViewList.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dataGridViewList_KeyDown);
            this.dataGridViewList.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dataGridViewList_MouseDown);
            this.dataGridViewList.Resize += new System.EventHandler(this.dataGridViewList_Resize);
            // 
            // 仓库简称
            // 
            this.仓库简称.DataPropertyName = "仓库";
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.FormatProvider = new System.Globalization.CultureInfo("zh-CN");
            this.仓库简称.DefaultCellStyle = dataGridViewCellStyle3;
            this.仓库简称.HeaderText = "店铺/仓库名称";
            this.仓库简称.Name = "仓库简称";
            this.仓库简称.ReadOnly = true;
            // 
            // 经手人
            // 
            this.经手人.DataPropertyName = "经手人";
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle4.FormatProvider = new System.Globalization.CultureInfo("zh-CN");
            this.经手人.DefaultCellStyle = dataGridViewCellStyle4;
            this.经手人.HeaderText = "经手人";
            this.经手人.Name = "经手人";
            this.经手人.ReadOnly = true;
            // 
            // 初始化日期
            // 
            this.初始化日期.DataPropertyName = "初始化日期";
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle5.Format = "D";
            dataGridViewCellStyle5.NullValue = null;
            this.初始化日期.DefaultCellStyle = dataGridViewCellStyle5;
            this.初始化日期.HeaderText = "初始化日期";
            this.初始化日期.Name = "初始化日期";
            this.初始化日期.ReadOnly = true;
            // 
            // richTextBoxTip
            // 
            this.richTextBoxTip.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.richTextBoxTip.Dock = System.Windows.Forms.DockStyle.Fill;
            this.richTextBoxTip.Location = new System.Drawing.Point(0, 0);
            this.richTextBoxTip.Name = "richTextBoxTip";
            this.richTextBoxTip.ReadOnly = true;
            this.richTextBoxTip.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.Vertical;
            this.richTextBoxTip.Size = new System.Drawing.Size(768, 175);
            this.richTextBoxTip.TabIndex = 63;
            this.richTextBoxTip.TabStop = false;
            this.richTextBoxTip.Text = "";
            // 
            // labelSmall
            // 
            this.labelSmall.AutoSize = true;
            this.labelSmall.Location = new System.Drawing.Point(12, 47);
            this.labelSmall.Name = "labelSmall";
            this.labelSmall.Size = new System.Drawing.Size(557, 12);
            this.labelSmall.TabIndex = 64;
            this.labelSmall.Text = "本商品库存初始化功能设计的新颖而智能，可以边营业边初始化商品库存数量。关闭使用方法介绍请点击";
            // 
            // buttonOpenLarge
            // 
            this.buttonOpenLarge.Font = new System.Drawing.Font("宋体", 3.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonOpenLarge.Location = new System.Drawing.Point(575, 43);
            this.buttonOpenLarge.Name = "buttonOpenLarge";
            this.buttonOpenLarge.Size = new System.Drawing.Size(21, 20);
            this.buttonOpenLarge.TabIndex = 70;
            this.buttonOpenLarge.Text = "...";
            this.buttonOpenLarge.Click += new System.EventHandler(this.buttonOpenLarge_Click);
            // 
            // splitContainer1
            // 
            this.splitContainer1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.splitContainer1.Location = new System.Drawing.Point(6, 71);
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
            this.splitContainer1.Size = new System.Drawing.Size(768, 423);
            this.splitContainer1.SplitterDistance = 175;
            this.splitContainer1.TabIndex = 75;
            // 
            // buttonShowReport
            // 
            this.buttonShowReport.Location = new System.Drawing.Point(244, 11);
            this.buttonShowReport.Name = "buttonShowReport";
            this.buttonShowReport.Size = new System.Drawing.Size(119, 23);
            this.buttonShowReport.TabIndex = 30;
            this.buttonShowReport.Text = "查看初始化结果&W";
            this.buttonShowReport.Click += new System.EventHandler(this.buttonShowReport_Click);
            this.buttonShowReport.MouseLeave += new System.EventHandler(this.buttonShowReport_MouseLeave);
            this.buttonShowReport.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonShowReport_MouseMove);
            this.buttonShowReport.MouseHover += new System.EventHandler(this.buttonShowReport_MouseHover);
            // 
            // FormInitWarehouseStorageBalance
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.CancelButton = this.buttonClose;
            this.ClientSize = new System.Drawing.Size(780, 506);
            this.Controls.Add(this.labelKeyTip);
            this.Controls.Add(this.buttonShowReport);
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.labelSmall);
            this.Controls.Add(this.buttonNew);
            this.Controls.Add(this.buttonClose);
            this.Controls.Add(this.buttonOpenLarge);
            this.Controls.Add(this.buttonDelete);
            this.Controls.Add(this.buttonModify);
            this.Controls.Add(this.buttonHelp);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(580, 200);
            this.Name = "FormInitWarehouseStorageBalance";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "商品库存初始化";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Activated += new System.EventHandler(this.FormInitWarehouseStorageBalance_Activated);
            this.Load += new System.EventHandler(this.FormInitWarehouseStorageBalance_Load);
            this.Resize += new System.EventHandler(this.FormInitWarehouseStorageBalance_Resize);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormInitWarehouseStorageBalance_KeyDown);
            this.contextMenuStrip.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewList)).EndInit();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
        /// <summary>
        /// Mode passed to the constructor, 0 or 1 as the constructor summary describes.
        /// </summary>
        private int InitMode;
        /// <summary>
        /// Starts true; the first Activated run loads the list and clears it, so later activations
        /// do nothing.
        /// </summary>
        private bool FirstActive = true;
        /// <summary>
        /// Local copy of the shared list table, bound to the grid; RefreshInitStorageBalanceList
        /// replaces this object on each successful load and rebinds the grid.
        /// </summary>
        private DataSet DS = new DataSet();
        /// <summary>
        /// Outer form size captured in the constructor, after InitializeComponent has applied the
        /// designer size.
        /// </summary>
        private int WindowWidth;
        private int WindowHeight;
        /// <summary>
        /// True while ResizeDataGridView is running, to block re-entry from ColumnWidthChanged.
        /// </summary>
        private bool Layoutting;
        /// <summary>
        /// Name of the current row saved on a header click and used after sorting to restore the
        /// current cell.
        /// </summary>
        private string CurrentKeyValue = "";
        /// <summary>
        /// Last pointer position written by a button's MouseMove; X is turned into form coordinates
        /// there, and the matching MouseHover reads both values to place labelKeyTip.
        /// </summary>
        private int MouseX;
        private int MouseY;

        /// <summary>
        /// 构造函数。InitMode：初始化模式（0为数量店铺，1为金额店铺）。
        /// </summary>
        public FormInitWarehouseStorageBalance(int initMode)
        {
            //
            // Windows 窗体设计器支持所必需的
            //
            InitializeComponent();

            // Assigned after InitializeComponent, so the designer setup has finished before any
            // field is set.
            InitMode = initMode;
            WindowWidth = this.Width;
            WindowHeight = this.Height;
        }

        private void FormInitWarehouseStorageBalance_Load(object sender, System.EventArgs e)
        {
            // Lets the form see keys before its controls, so the form's KeyDown handler gets
            // Return first.
            KeyPreview = true;
            // Set in code rather than in the designer; the box is read-only and sits in the upper
            // split panel, which buttonOpenLarge can collapse.
            richTextBoxTip.Text = "重要提示：\n    如果您计划或者正在使用“收款机(POS)功能”售货的话，在开始商品库存初始化之前请务必确认您的所有收款机(POS)均处于“在线销售”状态，并且务必一直保持此状态直至商品库存初始化完成。\n    若不遵守本提示，那么在边营业边初始化的情况下您的商品库存初始化数量可能不准确。除非您在整个商品库存初始化期间不使用“收款机(POS)功能”。\n\n保持收款机(POS)处于“在线销售”状态的方法为：在管理功能中的“文件”菜单下的“系统参数”功能里将“POS销售之后立即上传数据（POS在线销售模式）”一项挑勾。\n\n详细说明：\n\n第一步  需要提前完成的准备工作：\n\n        在商品库存初始化工作开始之前，请将全部商品基本信息输入完成。此阶段不要使用本软件记账。\n\n第二步  开始商品库存数量初始化：\n\n        1.从此时起请使用本软件记账（假设这天为1月1日）。开始正常使用本软件进行进销存等所有业务。\n        2.如果使用“收款机（POS）功能”售货，则务必确认收款机（POS）处于在线销售状态。否则会因为无法获得实时的收款机端的销售数据，而造成商品库存初始化误差。\n        3.当本阶段完成时（假设为1月5日），系统会自动得出1月1日的库存（即初始化数量），而且1月5日的商品库存数量与实际的商品库存数量肯定相符。\n\n提示：整个过程均不需关门停业，从第二步一开始就需要使用本软件进行所有的业务了！这就是为什么初始化完成时得出的初始化数是第二步开始时的那天的原因。\n\n注意：在第二步初始化过程持续的数天内，所有商品的进货和销售等所有业务都要使用本软件进行，哪怕其涉及的商品在当时还没被清点过。";
            // The label sizes itself to its text, so the button is placed 10 pixels past the
            // label's right edge.
            buttonOpenLarge.Left = labelSmall.Left + labelSmall.Width + 10;
            // Staff without modify permission can only start, view and close. EnableButtons(true)
            // keeps this restriction.
            if (!(FormMain.currentStaffModifyPermission))
            {
                // Permission is read once, when the form loads, from
                // FormMain.currentStaffModifyPermission.
                buttonModify.Enabled = false;
                buttonDelete.Enabled = false;
                删除ToolStripMenuItem.Enabled = false;
                修改ToolStripMenuItem.Enabled = false;
            }
            // Forces an immediate repaint so the disabled controls are drawn before the data work
            // that follows.
            Refresh();
            //重新装载数据
            FormMain.MerchandiseInfo.MerchandiseListLoaded = false;
            // Both loaded flags on FormMain.MerchandiseInfo are cleared here, ahead of the
            // MerchandiseListLoad and CategoryListLoad calls that GetInitListDS makes for a
            // report.
            FormMain.MerchandiseInfo.CategoryListLoaded = false;
        }

        private void FormInitWarehouseStorageBalance_Activated(object sender, System.EventArgs e)
        {
            // The list is loaded on the first activation rather than in Load, so the maximised
            // window is painted before the wait message. Later activations do not reload.
            if (FirstActive)
            {
                // StartPosition is Manual, so the form is maximised again on first activation
                // before it is painted.
                WindowState = System.Windows.Forms.FormWindowState.Maximized;
                // Repaints the maximised window right away, before the wait message appears over
                // it.
                Refresh();
                FirstActive = false;
                // Buttons stay disabled while the list loads, so no action runs against a
                // half-bound grid.
                EnableButtons(false);
                // The wait message is shown before the load and hidden right after it returns,
                // including when the load fails and an error box has been shown.
                ClassLibraryCommon.ClassWaitMessage WaitMessageForm = new ClassLibraryCommon.ClassWaitMessage("正在装载数据，请稍候......");
                WaitMessageForm.Show();
                RefreshInitStorageBalanceList();
                WaitMessageForm.Hide();
                // Restores the buttons but still respects modify permission, as EnableButtons does
                // for true.
                EnableButtons(true);
                // Focus goes to the grid so its KeyDown handler receives Insert, Delete and Return
                // at once.
                dataGridViewList.Focus();
            }
        }

        //刷新商品库存初始化表列表
        private void RefreshInitStorageBalanceList()
        {
            // Load writes its reason into ErrorMessage by reference; on failure an error code line
            // is appended before the message box is shown.
            string ErrorMessage = "";
            // The shared list is marked not loaded before Load, so it is fetched again instead of
            // kept as it was.
            FormMain.InitStorageBalance.Loaded = false;
            if (FormMain.InitStorageBalance.Load(ref ErrorMessage))
            {
                // Empties the DataSet that is still bound to the grid before DS is pointed at the
                // new copy.
                DS.Clear();
                // The grid is bound to a copy of the shared list, not to the list itself. AddDS,
                // UpdateDS and DeleteDS edit only this copy. GetRowNumber and AddDS still read the
                // shared InitStorageBalanceListDS, so that table stays the reference for row
                // positions.
                DS = FormMain.InitStorageBalance.InitStorageBalanceListDS.Copy();
                // Only the three designer columns are shown, bound by DataPropertyName to 仓库, 经手人
                // and 初始化日期. Other columns in the table, such as 用户编号, stay hidden.
                dataGridViewList.AutoGenerateColumns = false;
                // DataSource is set before DataMember; DataMember takes the copied table's own
                // name, so binding follows whatever name the shared list uses.
                dataGridViewList.DataSource = DS;
                dataGridViewList.DataMember = DS.Tables[0].TableName;
            }
            else
            {
                // On failure DS and the grid binding are left untouched, so the previous rows stay
                // visible.
                ErrorMessage = ErrorMessage + "错误代码：0604112300。装载商品库存初始化表失败。\n";
                MessageBox.Show(this, ErrorMessage, "装载商品库存初始化表列表失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        //启用/禁用本单据全部用到的按钮、多选框等、数字控件等
        private void EnableButtons(bool State)
        {
            // New, Report, Help and Close follow State directly; only Continue and Delete depend
            // on permission when State is true.
            buttonNew.Enabled = State;
            if (!State)
            {
                // Disabling ignores permission: false always turns both buttons off.
                buttonModify.Enabled = State;
                buttonDelete.Enabled = State;
            }
            else
            {
                // Without modify permission, the continue and delete buttons stay disabled even
                // when State is true, keeping what Load set.
                if (FormMain.currentStaffModifyPermission)
                {
                    //权限够的情况下
                    buttonModify.Enabled = State;
                    buttonDelete.Enabled = State;
                }
            }
            // Report stays available to staff without modify permission, since viewing changes
            // nothing.
            buttonShowReport.Enabled = State;
            buttonHelp.Enabled = State;
            buttonClose.Enabled = State;
        }

        //新增按钮处理
        private void buttonNew_Click(object sender, System.EventArgs e)
        {
            // An empty warehouse name opens the input dialog for a new initialisation.
            // buttonModify_Click passes an existing name instead.
            FormInputInitStorageBalance2 fiisb2 = new FormInputInitStorageBalance2(this, "");
            // ShowDialog blocks until the input dialog closes; this form is passed both as owner
            // and as the dialog's first constructor argument.
            fiisb2.ShowDialog(this);
            // Highlights the current row again once the dialog closes and focus returns to the
            // grid.
            if (dataGridViewList.CurrentCellAddress.Y >= 0)
            {
                dataGridViewList.Rows[dataGridViewList.CurrentCellAddress.Y].Selected = true;
            }
            // Focus returns to the grid after the dialog so keyboard shortcuts keep working.
            dataGridViewList.Focus();
        }

        //修改按钮处理
        private void buttonModify_Click(object sender, System.EventArgs e)
        {
            string ErrorMessage = "";
            // CurrentRow is null when the grid has no rows, which leads to the hint box instead.
            if (dataGridViewList.CurrentRow != null)
            {
                // Column 0 is 仓库简称, bound to 仓库. The name is trimmed before it is matched against
                // the shared list.
                string WarehouseName = dataGridViewList[0, dataGridViewList.CurrentCellAddress.Y].Value as string;
                WarehouseName = WarehouseName.Trim();
                // GetRowNumber sets this to -1 first and shows its own message when no row of the
                // shared list matches the name.
                int RowNumber = -1;
                GetRowNumber(WarehouseName, ref RowNumber);
                // The detail collection is indexed by the same position as the shared list table,
                // which is why the position from GetRowNumber is used here.
                ClassLibraryOperation.MerchandiseStorage.ClassInitStorageBalanceDetail initStorageBalanceDetail =
                (ClassLibraryOperation.MerchandiseStorage.ClassInitStorageBalanceDetail)FormMain.InitStorageBalance.InitStorageBalanceDetail[RowNumber];
                // Order matters: the detail is loaded first, then the warehouse is checked, and
                // only then is the input dialog opened with that name.
                if (initStorageBalanceDetail.Load(ref ErrorMessage))
                {
                    // WarehouseExist shows its own message box when the warehouse is gone, so
                    // nothing more is reported on this path.
                    if (WarehouseExist(WarehouseName, ref ErrorMessage))
                    {
                        FormInputInitStorageBalance2 fiisb3 = new FormInputInitStorageBalance2(this, WarehouseName);
                        fiisb3.ShowDialog(this);
                    }
                }
                else
                {
                    // The error code line is appended after the reason from Load, so the reason
                    // shows first.
                    ErrorMessage = ErrorMessage + "错误代码：0604112301。装载商品库存初始化表详细列表失败。\n";
                    MessageBox.Show(this, ErrorMessage, "装载商品库存初始化表详细列表失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            else
            {
                // Shown when no row is current, which includes an empty list.
                MessageBox.Show(this, "请先选择需要修改的商品库存初始化表。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            // Focus is returned to the grid on every path, including after the dialog or an error
            // box.
            dataGridViewList.Focus();
        }

        //定位仓库位置
        public void SelectRow(string WarehouseName)
        {
            // Case-insensitive but untrimmed comparison against column 0; it stops at the first
            // match, and when nothing matches the current cell is left unchanged. Example: "shop
            // a" selects a row showing "Shop A".
            for (int counter = 0; counter < dataGridViewList.RowCount; ++counter)
            {
                if (WarehouseName.ToUpper() == dataGridViewList[0, counter].Value.ToString().ToUpper())
                {
                    dataGridViewList.CurrentCell = dataGridViewList[0, counter];
                    break;
                }
            }
        }

        //删除按钮处理
        private void buttonDelete_Click(object sender, System.EventArgs e)
        {
            // Nothing happens unless a row is current; otherwise a hint is shown.
            if (dataGridViewList.CurrentRow != null)
            {
                ClassLibraryCommon.ClassWaitMessage WaitMessageForm;
                string ErrorMessage = "";
                // Read from column 0 and trimmed, just as in buttonModify_Click, before it is used
                // for the lookup and in the second confirmation text.
                string WarehouseName = dataGridViewList[0, dataGridViewList.CurrentCellAddress.Y].Value as string;
                WarehouseName = WarehouseName.Trim();
                // Two confirmations are required: the first warns about the time delete can take
                // and possible failure, the second names the warehouse. Declining either one
                // leaves everything unchanged.
                if (MessageBox.Show(this, "在您的商品品种比较多的时候，删除整个商品初始化表是一个非常费时的操作。另外，由于有很多因素影响删除操作，所以有时会出现删除失败的现象。如果您遇到了删除失败的现象，您可以采用逐一删除每个单独的商品初始化信息的方式。\n\n您仍要删除这张商品初始化表吗？", "请确认删除", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    if (MessageBox.Show(this, "是否删除 “" + WarehouseName + "” 的商品库存初始化表？\n删除商品库存初始化表时，系统会自动退回和该商品库存初始化表有关的所有账目。\n删除操作是不可恢复的，请确认是否删除。", "请确认删除", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        //删除时的暂停信息
                        Refresh();
                        // The wait form appears only after both confirmations, so declining leaves
                        // no wait form behind.
                        WaitMessageForm = new ClassLibraryCommon.ClassWaitMessage("正在删除数据，请稍候......");
                        WaitMessageForm.Show();
                        // Reset so the reason reported later comes only from the loads and the
                        // delete below.
                        ErrorMessage = "";
                        int RowNumber = -1;
                        GetRowNumber(WarehouseName, ref RowNumber);
                        ClassLibraryOperation.MerchandiseStorage.ClassInitStorageBalanceDetail initStorageBalanceDetail =
                        (ClassLibraryOperation.MerchandiseStorage.ClassInitStorageBalanceDetail)FormMain.InitStorageBalance.InitStorageBalanceDetail[RowNumber];
                        // Same order as continuing: load the detail, check the warehouse, then
                        // delete. The wait form is hidden on each branch before the result is
                        // reported.
                        if (initStorageBalanceDetail.Load(ref ErrorMessage))
                        {
                            if (WarehouseExist(WarehouseName, ref ErrorMessage))
                            {
                                // DeleteInitStorageBalance deletes from the store first and
                                // removes the grid copy's row only on success.
                                if (DeleteInitStorageBalance(WarehouseName, ref ErrorMessage))
                                {
                                    WaitMessageForm.Hide();
                                    dataGridViewList.Focus();
                                    // After DeleteDS removes the bound row, the current cell may
                                    // move, so whichever row is now current is highlighted.
                                    int CurrentRowIndex = dataGridViewList.CurrentCellAddress.Y;
                                    if (CurrentRowIndex >= 0)
                                    {
                                        dataGridViewList.Rows[CurrentRowIndex].Selected = true;
                                    }
                                }
                                else
                                {
                                    WaitMessageForm.Hide();
                                    MessageBox.Show(this, ErrorMessage, "删除商品库存初始化表失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                    dataGridViewList.Focus();
                                }
                            }
                            else
                            {
                                // WarehouseExist has already shown its message; only the wait form
                                // needs hiding here.
                                WaitMessageForm.Hide();
                            }
                        }
                        else
                        {
                            WaitMessageForm.Hide();
                            // Same pattern as buttonModify_Click, with its own error code so the
                            // failing path can be told apart.
                            ErrorMessage = ErrorMessage + "错误代码：0604112302。装载商品库存初始化表详细列表失败。\n";
                            MessageBox.Show(this, ErrorMessage, "装载商品库存初始化表详细列表失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }
                    }
                }
            }
            else
            {
                // Shown when the grid has no current row.
                MessageBox.Show(this, "请先选择需要删除的商品库存初始化表。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            dataGridViewList.Focus();
        }

        //关闭按钮的单击事件处理
        private void buttonClose_Click(object sender, System.EventArgs e)
        {
            // Closing also happens through Esc, since this button is the form's CancelButton.
            Close();
        }

        //删除本单据
        public bool DeleteInitStorageBalance(string WarehouseName, ref string ErrorMessage)
        {
            // Returns true only when the shared Delete succeeds; on failure ErrorMessage carries
            // the reason and the grid copy is left untouched.
            bool DataValid = false;
            // The grid copy is only updated after the stored delete succeeds, so a failed delete
            // leaves the row visible.
            if (FormMain.InitStorageBalance.Delete(WarehouseName, ref ErrorMessage))
            {
                DeleteDS(WarehouseName);
                DataValid = true;
            }
            return DataValid;
        }

        //同步更新商品库存初始化列表，新增加一笔商品库存初始化
        public void AddDS(string WarehouseName)
        {
            // Copies one initialisation from the shared list into the grid copy, by exact
            // warehouse name through a DataTable.Select filter.
            DataRow[] drs;
            // Single quotes are doubled for the DataTable.Select filter syntax. Example: O'Neil
            // becomes 仓库='O''Neil'. A null name concatenates as empty, giving 仓库=''.
            string sqlStr = "仓库='" + (WarehouseName == null ? WarehouseName : WarehouseName.Replace("'", "''")) + "'";
            drs = FormMain.InitStorageBalance.InitStorageBalanceListDS.Tables[0].Select(sqlStr);
            // Only the first match is copied. The shared list must already hold the new
            // initialisation for this to add anything to the grid.
            if (drs.Length > 0)
            {
                // NewRow takes the schema of the grid copy, which came from the shared table, so
                // the four named columns exist in it.
                DataRow dr = DS.Tables[0].NewRow();
                dr["用户编号"] = drs[0]["用户编号"];
                dr["仓库"] = drs[0]["仓库"];
                dr["初始化日期"] = drs[0]["初始化日期"];
                dr["经手人"] = drs[0]["经手人"];
                // Adding to the bound table makes the row appear in the grid without rebinding.
                DS.Tables[0].Rows.Add(dr);
            }
        }

        //同步更新商品库存初始化列表，修改某笔商品库存初始化
        public void UpdateDS(string OldWarehouseName, string WarehouseName, DateTime InitDate, string Staff)
        {
            // Finds the row by its old name and writes the new name, date and staff into it.
            // Example: OldWarehouseName " Shop A " matches a stored "SHOP A", and WarehouseName is
            // then written exactly as passed. With no match nothing changes.
            for (int Counter = 0; Counter < DS.Tables[0].Rows.Count; ++Counter)
            {
                // Matching uses the old name, trimmed and upper-cased on both sides, so a rename
                // is found. Only the first match is changed.
                if (DS.Tables[0].Rows[Counter]["仓库"].ToString().Trim().ToUpper() == OldWarehouseName.Trim().ToUpper())
                {
                    // The new name is stored as given, not trimmed or upper-cased; only the
                    // comparison is normalised.
                    DS.Tables[0].Rows[Counter]["仓库"] = WarehouseName;
                    DS.Tables[0].Rows[Counter]["初始化日期"] = InitDate;
                    DS.Tables[0].Rows[Counter]["经手人"] = Staff;
                    break;
                }
            }
        }

        //同步更新商品库存初始化列表，删除某笔商品库存初始化
        public void DeleteDS(string WarehouseName)
        {
            // Removes from the grid copy the first row whose trimmed, upper-cased name matches;
            // with no match the table is left as it is.
            for (int Counter = 0; Counter < DS.Tables[0].Rows.Count; ++Counter)
            {
                // Same trimmed, case-insensitive match as UpdateDS. The loop stops right after
                // RemoveAt, so the index shift does not matter.
                if (DS.Tables[0].Rows[Counter]["仓库"].ToString().Trim().ToUpper() == WarehouseName.Trim().ToUpper())
                {
                    // RemoveAt takes the row out of the table entirely rather than marking it
                    // Deleted, so the grid drops it at once.
                    DS.Tables[0].Rows.RemoveAt(Counter);
                    break;
                }
            }
        }

        //双击开始修改
        private void dataGridViewList_CellDoubleClick(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
        {
            // Header double-clicks have RowIndex -1 and are ignored. Rows only open for continuing
            // when the button is enabled, which follows permission.
            if (e.RowIndex >= 0)
            {
                //如果在表体内
                if (buttonModify.Enabled)
                {
                    // Calls the button handler directly, so continuing by double-click goes
                    // through the same load and warehouse checks.
                    buttonModify_Click(sender, e);
                }
            }
        }

        //刷新商品库存初始化单据列表按钮处理
        private void buttonRefreshInitStorageBalanceList_Click(object sender, System.EventArgs e)
        {
            // Same disable, wait, reload and re-enable sequence as first activation, without
            // maximising or moving focus.
            EnableButtons(false);
            ClassLibraryCommon.ClassWaitMessage WaitMessageForm = new ClassLibraryCommon.ClassWaitMessage("正在装载数据，请稍候......");
            WaitMessageForm.Show();
            RefreshInitStorageBalanceList();
            WaitMessageForm.Hide();
            EnableButtons(true);
        }

        //以下添加一些右键菜单功能
        private void 新增ToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            // Each context-menu entry calls its button's handler, so both paths go through the
            // same checks and messages.
            buttonNew_Click(sender, e);
        }

        private void 修改ToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            buttonModify_Click(sender, e);
        }

        private void 删除ToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            buttonDelete_Click(sender, e);
        }

        private void dataGridViewList_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // Insert starts a new initialisation; the return keeps the later key checks from
            // running.
            if (e.KeyCode == Keys.Insert)
            {
                buttonNew_Click(sender, e);
                return;
            }

            // When the delete button is disabled, Delete falls through to the checks below and
            // does nothing else.
            if (e.KeyCode == Keys.Delete)
            {
                // Delete is passed on only when the delete button is enabled, so the permission
                // rule also covers the keyboard.
                if (this.buttonDelete.Enabled)
                {
                    buttonDelete_Click(sender, e);
                    return;
                }
            }

            // Keys.Enter and Keys.Return are the same value. So the next block also runs for
            // Enter, and Handled stops the grid from moving down a row.
            if (e.KeyCode == Keys.Enter) e.Handled = true;

            // Opens the current row for continuing only if the continue button is enabled; Handled
            // has already been set above either way.
            if (e.KeyCode == Keys.Return)
            {
                if (this.buttonModify.Enabled)
                {
                    this.buttonModify_Click(sender, e);
                    return;
                }
            }
        }

        //下拉菜单唤起功能
        private void dataGridViewList_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // A right press sets up the context menu before it opens; a left press is only used to
            // remember the row before a sort.
            if (e.Button == MouseButtons.Right)
            {
                // e.X and e.Y are grid client coordinates, which is what HitTest expects.
                DataGridView.HitTestInfo hit = dataGridViewList.HitTest(e.X, e.Y);
                if (hit.RowIndex >= 0)
                {
                    // Items 1 and 2 are the continue and delete entries, in AddRange order. They
                    // are hidden when the right-click misses a row, leaving only the new entry.
                    contextMenuStrip.Items[1].Visible = true;
                    contextMenuStrip.Items[2].Visible = true;
                    // Moves the current cell to the clicked row unless that row is already
                    // selected. This makes menu actions act on the row under the pointer.
                    if (!dataGridViewList.Rows[hit.RowIndex].Selected)
                    {
                        // With full-row selection, moving the current cell also selects the
                        // clicked row, so the menu acts on it.
                        dataGridViewList.CurrentCell = dataGridViewList[0, hit.RowIndex];
                    }
                }
                else
                {
                    contextMenuStrip.Items[1].Visible = false;
                    contextMenuStrip.Items[2].Visible = false;
                }
            }
            else
            {
                if (e.Button == MouseButtons.Left)
                {
                    // Only a left press on a column header matters here, since that is what
                    // precedes a sort.
                    DataGridView.HitTestInfo hit = dataGridViewList.HitTest(e.X, e.Y);
                    // A left press on a header happens before a sort. The current row's name is
                    // saved so dataGridViewList_Sorted can find that row again.
                    if (hit.Type == DataGridViewHitTestType.ColumnHeader && dataGridViewList.CurrentRow != null)
                    {
                        CurrentKeyValue = dataGridViewList[0, dataGridViewList.CurrentCellAddress.Y].Value as string;
                    }
                }
            }
        }

        //定位光标
        private void SetListFoucs()
        {
            // When no row matches, the current cell stays wherever the sort left it.
            for (int counter = 0; counter < dataGridViewList.RowCount; ++counter)
            {
                // Exact, case-sensitive match on the name saved before sorting.
                if (dataGridViewList[0, counter].Value.ToString() == CurrentKeyValue)
                {
                    dataGridViewList.CurrentCell = dataGridViewList[0, counter];
                    break;
                }
            }
        }

        //列表排序之后定位光标
        private void dataGridViewList_Sorted(object sender, System.EventArgs e)
        {
            // Runs after each sort so the row current before the header click is current again.
            SetListFoucs();
        }

        //列表栏改宽度后重新调整表格宽度，消除空白
        private void dataGridViewList_ColumnWidthChanged(object sender, System.Windows.Forms.DataGridViewColumnEventArgs e)
        {
            // ResizeDataGridView changes column widths itself, which raises this event again. The
            // flag stops that from recursing.
            if (!Layoutting)
            {
                // Layoutting is cleared right after ResizeDataGridView returns, so a later manual
                // column resize is handled again.
                Layoutting = true;
                ClassLibraryCommon.ClassInterface.ResizeDataGridView(ref dataGridViewList);
                Layoutting = false;
            }
        }

        private void FormInitWarehouseStorageBalance_Resize(object sender, System.EventArgs e)
        {
        }

        //参数为仓库名称，获取该仓库在现有list中的行号
        private void GetRowNumber(string WarehouseName, ref int RowNumber)
        {
            // Searches the shared list table, not the grid copy, comparing upper-cased names
            // without trimming. Example: "Shop" matches a stored "SHOP", but "Shop " does not.
            bool Loaded = false;
            RowNumber = -1;
            for (int counter = 0; counter < FormMain.InitStorageBalance.InitStorageBalanceListDS.Tables[0].Rows.Count; ++counter)
            {
                if (WarehouseName.ToUpper() == FormMain.InitStorageBalance.InitStorageBalanceListDS.Tables[0].Rows[counter]["仓库"].ToString().ToUpper())
                {
                    RowNumber = counter;
                    Loaded = true;
                    break;
                }
            }
            // The message is shown here, so callers do not report a failed lookup again.
            if (!Loaded)
            {
                MessageBox.Show(this, "准备商品库存初始化表基本信息失败，请将此问题向管理员汇报。", "准备数据失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// 获取商品拆分编号列表
        /// </summary>
        /// <param name="WarehouseName"></param>
        /// <param name="MerchandiseName"></param>
        /// <param name="SplitDS"></param>
        /// <param name="ErrorMessage"></param>
        /// <returns></returns>
        private bool GetSplitIDList(string WarehouseName, string MerchandiseName, ref DataSet SplitDS, ref string ErrorMessage)
        {
            // True only when FormMain.MerchandiseSplit reports success; SplitDS and ErrorMessage
            // are filled by reference.
            bool DataValid = false;
            if (FormMain.MerchandiseSplit.GetSplitIDListByInitStorageBalance(WarehouseName, MerchandiseName, ref SplitDS, ref ErrorMessage))
            {
                DataValid = true;
            }
            return DataValid;
        }

        //帮助按钮单击事件处理
        private void buttonHelp_Click(object sender, System.EventArgs e)
        {
            // Shows a fixed message box with no owner window.
            MessageBox.Show("帮助文档正在制作中，请随时关注星辰网站。");
        }

        /// <summary>
        /// 检验仓库是否已经被删除
        /// </summary>
        /// <returns>正常返回true</returns>
        private bool WarehouseExist(string WarehouseName, ref string ErrorMessage)
        {
            // Starts true, so a failed warehouse load or a lookup error shows a message but still
            // returns true; only a state other than 仓库 or 店铺 returns false.
            bool DataValid = true;
            if (FormMain.Warehouse.Load(ref ErrorMessage))
            {
                // WarehouseNameState returns a state text for the name and writes any error into
                // ErrorMessage.
                string warehouseNameState = FormMain.Warehouse.WarehouseNameState(WarehouseName, ref ErrorMessage);
                // An empty ErrorMessage is what marks success here, so the message must be empty
                // when this check runs.
                if (ErrorMessage == "")
                {
                    // Only the states 仓库 and 店铺 count as existing; any other value, including an
                    // empty one, is treated as deleted.
                    if (!(warehouseNameState == "仓库" || warehouseNameState == "店铺"))
                    {
                        // The message tells the user to restore the shop or warehouse first; no
                        // data is changed on this path.
                        MessageBox.Show(this, "该商品库存初始化表涉及的“" + WarehouseName + "”已经被删除，您不能修改或删除这张商品库存初始化表。\n\n如果您需要对这张单据进行修改或删除，您需要使用“基本信息管理”菜单中的“店铺/仓库基本信息”管理功能，将该店铺/仓库基本信息恢复，然后再对这张单据进行修改或删除。", "店铺/仓库已被删除", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        DataValid = false;
                    }
                }
                else
                {
                    MessageBox.Show(this, ErrorMessage, "检查仓库信息失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            else
            {
                MessageBox.Show(this, ErrorMessage, "检查仓库信息失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            return DataValid;
        }

        //回车换焦点
        private void FormInitWarehouseStorageBalance_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // Return becomes a Tab keypress that moves focus on. Handled is not set, so with
            // KeyPreview on the focused control still receives Return afterwards.
            if (e.KeyCode == Keys.Return)
            {
                SendKeys.Send("{TAB}");
            }
        }

        //列表尺寸变化后表格宽度自动缩放以消除空白
        private void dataGridViewList_Resize(object sender, System.EventArgs e)
        {
            // Sets the flag so that width changes made during the resize do not run
            // ResizeDataGridView a second time through ColumnWidthChanged.
            Layoutting = true;
            // Refits the column widths to the grid's new width, with the flag set around the call.
            ClassLibraryCommon.ClassInterface.ResizeDataGridView(ref dataGridViewList);
            Layoutting = false;
        }

        //打开大提示的功能
        private void buttonOpenLarge_Click(object sender, System.EventArgs e)
        {
            // Toggles the tip panel, then changes the label text to offer the opposite action.
            splitContainer1.Panel1Collapsed = !(splitContainer1.Panel1Collapsed);
            // The label text is chosen from the new collapsed state, so it always names the action
            // the next click performs.
            if (splitContainer1.Panel1Collapsed)
            {
                labelSmall.Text = "本商品库存初始化功能设计的新颖而智能，可以边营业边初始化商品库存数量。打开使用方法介绍请点击";
            }
            else
            {
                labelSmall.Text = "本商品库存初始化功能设计的新颖而智能，可以边营业边初始化商品库存数量。关闭使用方法介绍请点击";
            }
        }

        private void buttonNew_MouseHover(object sender, EventArgs e)
        {
            // The tip is placed 20 pixels right of and below the last pointer position recorded by
            // MouseMove.
            labelKeyTip.Left = MouseX + 20;
            labelKeyTip.Top = MouseY + 20;
            // Alt+N matches the &N mnemonic in buttonNew's text.
            labelKeyTip.Text = "Alt+N";
            labelKeyTip.Show();
        }

        private void buttonNew_MouseLeave(object sender, EventArgs e)
        {
            // Every MouseLeave simply hides the shared tip label.
            labelKeyTip.Hide();
        }

        private void buttonNew_MouseMove(object sender, MouseEventArgs e)
        {
            // e.X is relative to the button, so the button's Left is added to put the tip in form
            // coordinates. Y is not offset because the buttons sit at the top of the form.
            MouseX = e.X + buttonNew.Left;
            MouseY = e.Y;
        }

        private void buttonModify_MouseHover(object sender, EventArgs e)
        {
            labelKeyTip.Left = MouseX + 20;
            labelKeyTip.Top = MouseY + 20;
            // Alt+M matches the &M mnemonic in buttonModify's text.
            labelKeyTip.Text = "Alt+M";
            labelKeyTip.Show();
        }

        private void buttonModify_MouseLeave(object sender, EventArgs e)
        {
            labelKeyTip.Hide();
        }

        private void buttonModify_MouseMove(object sender, MouseEventArgs e)
        {
            // Same conversion to form coordinates as buttonNew_MouseMove, using this button's
            // Left.
            MouseX = e.X + buttonModify.Left;
            MouseY = e.Y;
        }

        private void buttonShowReport_MouseHover(object sender, EventArgs e)
        {
            labelKeyTip.Left = MouseX + 20;
            labelKeyTip.Top = MouseY + 20;
            // Alt+W matches the &W mnemonic in buttonShowReport's text.
            labelKeyTip.Text = "Alt+W";
            labelKeyTip.Show();
        }

        private void buttonShowReport_MouseLeave(object sender, EventArgs e)
        {
            labelKeyTip.Hide();
        }

        private void buttonShowReport_MouseMove(object sender, MouseEventArgs e)
        {
            MouseX = e.X + buttonShowReport.Left;
            MouseY = e.Y;
        }

        private void buttonDelete_MouseHover(object sender, EventArgs e)
        {
            labelKeyTip.Left = MouseX + 20;
            labelKeyTip.Top = MouseY + 20;
            // Alt+D matches the &D mnemonic in buttonDelete's text.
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

        private void buttonHelp_MouseHover(object sender, EventArgs e)
        {
            labelKeyTip.Left = MouseX + 20;
            labelKeyTip.Top = MouseY + 20;
            // Alt+H matches the &H mnemonic in buttonHelp's text.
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

        private void buttonClose_MouseHover(object sender, EventArgs e)
        {
            labelKeyTip.Left = MouseX + 20;
            labelKeyTip.Top = MouseY + 20;
            // Alt+Q matches the &Q mnemonic in buttonClose's text.
            labelKeyTip.Text = "Alt+Q";
            labelKeyTip.Show();
        }

        private void buttonClose_MouseLeave(object sender, EventArgs e)
        {
            labelKeyTip.Hide();
        }

        private void buttonClose_MouseMove(object sender, MouseEventArgs e)
        {
            // The extra -64 keeps the Close tip inside the window, since that button sits at the
            // right edge. Example: button Left 686, mouse at e.X 80, tip Left = 686+80-64+20 =
            // 722, and the 56-wide label ends at 778 within the 780 client width. Without the
            // offset the tip would start at 786.
            MouseX = e.X + buttonClose.Left - 64;
            MouseY = e.Y;
        }

        //查看初始化具体结果，其数据是从商品库存初始化单据详细列表中取得的。
        private void buttonShowReport_Click(object sender, EventArgs e)
        {
            // CurrentCell is null when the grid is empty, which leads to the hint box.
            if (dataGridViewList.CurrentCell != null)
            {
                // Cells are read by column name, so these names must match the designer column
                // names 经手人, 初始化日期 and 仓库简称.
                string StaffName = dataGridViewList["经手人", dataGridViewList.CurrentCellAddress.Y].Value.ToString();
                // The date is parsed from the cell text and printed with ToLongDateString, so both
                // use the current culture.
                DateTime InitDate = DateTime.Parse(dataGridViewList["初始化日期", dataGridViewList.CurrentCellAddress.Y].Value.ToString());
                string WarehouseName = dataGridViewList["仓库简称", dataGridViewList.CurrentCellAddress.Y].Value.ToString();
                // GetRowNumber resets this to -1 before searching, so the starting 0 never
                // survives the call.
                int RowNumber = 0;
                // RowNumber is a position in the shared list table, not in the grid. The grid can
                // be sorted, so its row index would not match. The same index is used on
                // InitStorageBalanceDetail, so the two collections are kept in the same order.
                GetRowNumber(WarehouseName, ref RowNumber);
                ClassLibraryOperation.MerchandiseStorage.ClassInitStorageBalanceDetail initStorageBalanceDetail =
                (ClassLibraryOperation.MerchandiseStorage.ClassInitStorageBalanceDetail)FormMain.InitStorageBalance.InitStorageBalanceDetail[RowNumber];
                string ErrorMessage = "";
                DataSet initDetailDS = null;
                // The wait form covers only the detail load; it is hidden before the report or the
                // error box is shown.
                ClassLibraryCommon.ClassWaitMessage WaitMessageForm = new ClassLibraryCommon.ClassWaitMessage("正在装载数据，请稍候......");
                WaitMessageForm.Show();
                if (initStorageBalanceDetail.Load(ref ErrorMessage))
                {
                    // The report gets a copy of the detail list, so report processing does not
                    // touch the cached detail data.
                    initDetailDS = initStorageBalanceDetail.InitStorageBalanceDetailListDS.Copy();
                    WaitMessageForm.Hide();
                    // The date reaches the report as the current culture's long date text, not as
                    // a DateTime.
                    ShowReport(WarehouseName, InitDate.ToLongDateString(), StaffName, initDetailDS);
                }
                else
                {
                    WaitMessageForm.Hide();
                    MessageBox.Show(this, ErrorMessage, "装载商品库存初始化失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            else
            {
                MessageBox.Show(this, "请先选择需要查看初始化结果的店铺/仓库。", "操作无效", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// 输出初始化信息
        /// </summary>
        /// <param name="warehouseName">店铺/仓库名称</param>
        /// <param name="initDate">初始化日期</param>
        /// <param name="staffName">经手人</param>
        /// <param name="initDetailDS">初始化详细列表数据集</param>
        public void ShowReport(string warehouseName, string initDate, string staffName, DataSet initDetailDS)
        {
            string ErrorMessage = "";
            // An empty ErrorMessage after this call is the success test. When the detail set has
            // no tables, the result has no tables either and no message is set.
            DataSet printListDS = GetInitListDS(initDetailDS, ref ErrorMessage);
            if (ErrorMessage == "")
            {
                // The six parameter names must match the parameters declared by the report. 操作员 is
                // the logged-in user, while 经手人 is the staff member recorded on the
                // initialisation.
                Microsoft.Reporting.WinForms.ReportParameter[] paras = new Microsoft.Reporting.WinForms.ReportParameter[6];
                paras[0] = new Microsoft.Reporting.WinForms.ReportParameter("商户名", FormMain.SystemParameter.CompanyName);
                // The operator name comes from the user info string held in
                // FormMain.SystemParameter.
                ClassLibraryUserInfo.ClassUserInfo userInfo = new ClassLibraryUserInfo.ClassUserInfo(FormMain.SystemParameter.UserInfoString);
                paras[1] = new Microsoft.Reporting.WinForms.ReportParameter("初始化日期", initDate);
                paras[2] = new Microsoft.Reporting.WinForms.ReportParameter("电话", FormMain.SystemParameter.CompanyTel);
                paras[3] = new Microsoft.Reporting.WinForms.ReportParameter("地址", FormMain.SystemParameter.CompanyAddress);
                paras[4] = new Microsoft.Reporting.WinForms.ReportParameter("操作员", userInfo.StaffName);
                paras[5] = new Microsoft.Reporting.WinForms.ReportParameter("经手人", staffName);
                // The print form gets the parameters and the category-sorted table and is shown
                // modally without an owner.
                WindowsApplicationMain.Report.TALREFENReport.WinForm.FormStorageInitPrint psp = new WindowsApplicationMain.Report.TALREFENReport.WinForm.FormStorageInitPrint(paras, printListDS);
                psp.ShowDialog();
            }
            else
            {
                MessageBox.Show(this, ErrorMessage, "生成报表失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        //获取供打印的详细列表数据表
        private DataSet GetInitListDS(DataSet initDetailDS, ref string errorMessage)
        {
            // listDS collects rows in detail order; dataSetPrint, the value returned, stays empty
            // unless rows are built.
            DataSet listDS = new DataSet();
            DataSet dataSetPrint = new DataSet();
            // Both lookup lists must load before any rows are built, because each row's category,
            // name and unit come from them. If either load fails, an empty DataSet with no tables
            // is returned and errorMessage carries the reason.
            if (FormMain.MerchandiseInfo.MerchandiseListLoad("是", ref errorMessage) && FormMain.MerchandiseInfo.CategoryListLoad(ref errorMessage))
            {
                // One table, named for the detail information, with nine columns added below.
                listDS.Tables.Add("商品库存初始化详细信息");
                DataColumn column0 = new DataColumn("类别编号", System.Type.GetType("System.String"));
                DataColumn column1 = new DataColumn("分类全称", System.Type.GetType("System.String"));
                DataColumn column2 = new DataColumn("商品内码", System.Type.GetType("System.String"));
                DataColumn column3 = new DataColumn("商品名称", System.Type.GetType("System.String"));
                // 单价 and 数量 are typed decimal, so the report receives numbers rather than text.
                DataColumn column4 = new DataColumn("单价", System.Type.GetType("System.Decimal"));
                DataColumn column5 = new DataColumn("数量", System.Type.GetType("System.Decimal"));
                DataColumn column6 = new DataColumn("计量单位", System.Type.GetType("System.String"));
                DataColumn column7 = new DataColumn("仓库", System.Type.GetType("System.String"));
                DataColumn column8 = new DataColumn("用户编号", System.Type.GetType("System.String"));

                // This column order is what the index-based copy further down relies on; Clone
                // keeps the same order.
                listDS.Tables[0].Columns.Add(column0);
                listDS.Tables[0].Columns.Add(column1);
                listDS.Tables[0].Columns.Add(column2);
                listDS.Tables[0].Columns.Add(column3);
                listDS.Tables[0].Columns.Add(column4);
                listDS.Tables[0].Columns.Add(column5);
                listDS.Tables[0].Columns.Add(column6);
                listDS.Tables[0].Columns.Add(column7);
                listDS.Tables[0].Columns.Add(column8);

                //建立打印列表
                if (initDetailDS.Tables.Count > 0)
                {
                    int Counter = 0;
                    string merchandiseID = "";
                    string categoryCode = "";
                    DataRow row;
                    // Builds one print row per detail row, adding names looked up from the
                    // merchandise and category lists.
                    for (Counter = 0; Counter < initDetailDS.Tables[0].Rows.Count; ++Counter)
                    {
                        merchandiseID = initDetailDS.Tables[0].Rows[Counter]["商品内码"].ToString();
                        // The category code comes from the merchandise record and is then used to
                        // look up the category's full name.
                        categoryCode = FormMain.MerchandiseInfo.GetMerchandiseCategoryCode(merchandiseID);
                        row = listDS.Tables[0].NewRow();
                        row["类别编号"] = categoryCode;
                        row["分类全称"] = FormMain.MerchandiseInfo.GetCategoryFullName(categoryCode);
                        row["商品内码"] = merchandiseID;
                        row["商品名称"] = FormMain.MerchandiseInfo.GetMerchandiseShowName(merchandiseID);
                        row["计量单位"] = FormMain.MerchandiseInfo.GetMerchandiseUnit(merchandiseID);
                        // Quantity, price, warehouse and user number are copied as stored in the
                        // detail row; the report gets only the looked-up names and unit in
                        // addition.
                        row["数量"] = initDetailDS.Tables[0].Rows[Counter]["数量"];
                        row["单价"] = initDetailDS.Tables[0].Rows[Counter]["单价"];
                        row["仓库"] = initDetailDS.Tables[0].Rows[Counter]["仓库"];
                        row["用户编号"] = initDetailDS.Tables[0].Rows[Counter]["用户编号"];
                        listDS.Tables[0].Rows.Add(row);
                    }

                    // The "1=1" filter selects every row, sorted by 分类全称. The rows are then copied
                    // into a schema-only Clone, so the printed table is physically in category
                    // order. The unsorted listDS keeps its insertion order.
                    DataRow[] dataRows = listDS.Tables[0].Select("1=1", "分类全称 ASC");
                    // Clone copies the schema and the table name but no rows, so the loop below
                    // fills it in sorted order. Example: rows with 分类全称 "B" then "A" are printed
                    // "A" then "B".
                    dataSetPrint = listDS.Clone();
                    for (int i = 0; i < dataRows.Length; i++)
                    {
                        DataRow dataRow = dataSetPrint.Tables[0].NewRow();
                        for (int j = 0; j < listDS.Tables[0].Columns.Count; j++)
                        {
                            // Copies every column by index, which works because the clone has the
                            // same columns in the same order.
                            dataRow[j] = dataRows[i][j];
                        }
                        dataSetPrint.Tables[0].Rows.Add(dataRow);
                    }
                }
            }
            // Returns the sorted copy, or an empty DataSet when a lookup list failed to load or
            // the detail set had no tables.
            return dataSetPrint;
        }
    }
}
