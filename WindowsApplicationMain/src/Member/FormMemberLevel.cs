/*
 * Shows the shop's member tiers (name, point threshold, memo) in a read-only grid and lets the
 * user add, edit, delete and reorder them. The grid is bound to DS, a local copy of
 * FormMain.MemberLevel.MemberLevelListDS that is filled on the first activation, while the buttons
 * are disabled. Buttons, context-menu items, the Insert, Delete and Enter keys, and double-clicks
 * all run the same click handlers. Deletions and reordering go through FormMain.MemberLevel;
 * deletions also set NeedResetAllMemberLevel. On close, the form checks that thresholds rise
 * strictly from top to bottom and may offer to reassign every member's tier through
 * FormMain.MemberBaseInfo. Each button's MouseMove and MouseHover handlers together show its Alt
 * shortcut in a floating label.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using ClassLibraryCommon;

namespace WindowsApplicationMain.Member
{
    /// <summary>
    /// 会员等级信息列表的界面。它能够显示商店会员所有等级的列表，
    /// 并能接受键盘和鼠标操作来进行会员等级的新增、修改、删除操作。
    /// </summary>
    public class FormMemberLevel : System.Windows.Forms.Form
    {
        /// <summary>
        /// Container for components created with it, such as the context menu; Dispose releases it
        /// together with the form.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Hidden label that the MouseHover handlers move near the cursor and fill with a button's
        /// Alt shortcut; each MouseLeave hides it again.
        /// </summary>
        private System.Windows.Forms.Label labelKeyTip;
        /// <summary>
        /// Each context-menu item's Click handler forwards to the matching button's Click handler,
        /// so the menu and the buttons share one code path.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem 删除ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 修改ToolStripMenuItem;
        /// <summary>
        /// Move buttons call FormMain.MemberLevel with the current row index, so they depend on
        /// grid rows staying in stored order.
        /// </summary>
        private System.Windows.Forms.Button buttonMoveUp;
        private System.Windows.Forms.ToolStripMenuItem 下移ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 上移ToolStripMenuItem;
        private System.Windows.Forms.Button buttonMoveDown;
        private System.Windows.Forms.ToolStripMenuItem 新增ToolStripMenuItem;
        private System.Windows.Forms.Button buttonNew;
        private System.Windows.Forms.Button buttonModify;
        private System.Windows.Forms.Button buttonHelp;
        /// <summary>
        /// Read-only grid with single selection and full-row select; column 0 holds the tier name,
        /// which Modify, Delete, SelectRow and SetListFoucs read by index.
        /// </summary>
        private System.Windows.Forms.DataGridView dataGridViewList;
        /// <summary>
        /// Right-click menu for the grid; dataGridViewList_MouseDown addresses its items by
        /// position in the order New, Modify, Delete, Up, Down.
        /// </summary>
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip;
        private System.Windows.Forms.Button buttonDelete;
        private System.Windows.Forms.Button buttonClose;
        private System.Windows.Forms.Label label1;
        /// <summary>
        /// Runs the member-tier reassignment immediately, but only after CheckIntegralLineOrder
        /// accepts the thresholds.
        /// </summary>
        private System.Windows.Forms.Button buttonResetMemberLevelInMemberList;
        /// <summary>
        /// The three columns bind by DataPropertyName to table columns of the same names;
        /// CheckIntegralLineOrder reads 积分线 by its column name.
        /// </summary>
        private System.Windows.Forms.DataGridViewTextBoxColumn 等级名称;
        private System.Windows.Forms.DataGridViewTextBoxColumn 积分线;
        private System.Windows.Forms.DataGridViewTextBoxColumn 说明;

        /// <summary>
        /// 代表界面第一次获得焦点的标志。第一次激活界面时将其设置为false。
        /// </summary>
        private bool FirstActive = true;

        /// <summary>
        /// Holds the first-column value of the current row, captured when a column header is
        /// clicked.
        /// </summary>
        private string CurrentKeyValue = "";

        /// <summary>
        /// Local table set that the grid is bound to; RefreshMemberLevelList replaces it on every
        /// reload, and AddDS, UpdateDS and DeleteDS edit it in place.
        /// </summary>
        DataSet DS = new DataSet();

        /// <summary>
        /// While true, the form is maximised on its first activation.
        /// </summary>
        private bool FullScreenMode = true;

        /// <summary>
        /// Only builds the controls; no data is read until the first Activated event.
        /// </summary>
        public FormMemberLevel()
        {
            //
            // Windows Form 设计器支持所必需的
            //
            InitializeComponent();
        }

        /// <summary>
        /// Releases the components container only when disposing is true, that is, when Dispose is
        /// called from code rather than from the finalizer, and then lets the base form dispose its
        /// controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the controls and sets their layout and styles, then wires every event handler in
        /// this class; a handler is reached only through its += line here, so renaming one means
        /// changing that line as well.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle alternatingRowsStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle columnHeadersStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle levelNameStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle integralLineStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle memoStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormMemberLevel));
            this.labelKeyTip = new System.Windows.Forms.Label();
            this.删除ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.修改ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.buttonMoveUp = new System.Windows.Forms.Button();
            this.下移ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.上移ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.buttonMoveDown = new System.Windows.Forms.Button();
            this.新增ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.buttonNew = new System.Windows.Forms.Button();
            this.buttonModify = new System.Windows.Forms.Button();
            this.buttonHelp = new System.Windows.Forms.Button();
            this.dataGridViewList = new System.Windows.Forms.DataGridView();
            this.contextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.buttonDelete = new System.Windows.Forms.Button();
            this.buttonClose = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.buttonResetMemberLevelInMemberList = new System.Windows.Forms.Button();
            this.等级名称 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.积分线 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.说明 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewList)).BeginInit();
            this.contextMenuStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelKeyTip
            // 
            this.labelKeyTip.BackColor = System.Drawing.SystemColors.Info;
            this.labelKeyTip.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelKeyTip.Location = new System.Drawing.Point(559, 38);
            this.labelKeyTip.Name = "labelKeyTip";
            this.labelKeyTip.Size = new System.Drawing.Size(56, 16);
            this.labelKeyTip.TabIndex = 84;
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
            // 修改ToolStripMenuItem
            // 
            this.修改ToolStripMenuItem.Name = "修改ToolStripMenuItem";
            this.修改ToolStripMenuItem.Size = new System.Drawing.Size(94, 22);
            this.修改ToolStripMenuItem.Text = "修改";
            this.修改ToolStripMenuItem.Click += new System.EventHandler(this.修改ToolStripMenuItem_Click);
            // 
            // buttonMoveUp
            // 
            this.buttonMoveUp.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonMoveUp.Location = new System.Drawing.Point(229, 12);
            this.buttonMoveUp.Name = "buttonMoveUp";
            this.buttonMoveUp.Size = new System.Drawing.Size(74, 23);
            this.buttonMoveUp.TabIndex = 40;
            this.buttonMoveUp.Text = "上移&U";
            this.buttonMoveUp.MouseLeave += new System.EventHandler(this.buttonMoveUp_MouseLeave);
            this.buttonMoveUp.Click += new System.EventHandler(this.buttonMoveUp_Click);
            this.buttonMoveUp.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonMoveUp_MouseMove);
            this.buttonMoveUp.MouseHover += new System.EventHandler(this.buttonMoveUp_MouseHover);
            // 
            // 下移ToolStripMenuItem
            // 
            this.下移ToolStripMenuItem.Name = "下移ToolStripMenuItem";
            this.下移ToolStripMenuItem.Size = new System.Drawing.Size(94, 22);
            this.下移ToolStripMenuItem.Text = "下移";
            this.下移ToolStripMenuItem.Click += new System.EventHandler(this.下移ToolStripMenuItem_Click);
            // 
            // 上移ToolStripMenuItem
            // 
            this.上移ToolStripMenuItem.Name = "上移ToolStripMenuItem";
            this.上移ToolStripMenuItem.Size = new System.Drawing.Size(94, 22);
            this.上移ToolStripMenuItem.Text = "上移";
            this.上移ToolStripMenuItem.Click += new System.EventHandler(this.上移ToolStripMenuItem_Click);
            // 
            // buttonMoveDown
            // 
            this.buttonMoveDown.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonMoveDown.Location = new System.Drawing.Point(303, 12);
            this.buttonMoveDown.Name = "buttonMoveDown";
            this.buttonMoveDown.Size = new System.Drawing.Size(74, 23);
            this.buttonMoveDown.TabIndex = 50;
            this.buttonMoveDown.Text = "下移&L";
            this.buttonMoveDown.MouseLeave += new System.EventHandler(this.buttonMoveDown_MouseLeave);
            this.buttonMoveDown.Click += new System.EventHandler(this.buttonMoveDown_Click);
            this.buttonMoveDown.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonMoveDown_MouseMove);
            this.buttonMoveDown.MouseHover += new System.EventHandler(this.buttonMoveDown_MouseHover);
            // 
            // 新增ToolStripMenuItem
            // 
            this.新增ToolStripMenuItem.Name = "新增ToolStripMenuItem";
            this.新增ToolStripMenuItem.Size = new System.Drawing.Size(94, 22);
            this.新增ToolStripMenuItem.Text = "新增";
            this.新增ToolStripMenuItem.Click += new System.EventHandler(this.新增ToolStripMenuItem_Click);
            // 
            // buttonNew
            // 
            this.buttonNew.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonNew.Location = new System.Drawing.Point(7, 12);
            this.buttonNew.Name = "buttonNew";
            this.buttonNew.Size = new System.Drawing.Size(74, 23);
            this.buttonNew.TabIndex = 10;
            this.buttonNew.Text = "新增&N";
            this.buttonNew.MouseLeave += new System.EventHandler(this.buttonNew_MouseLeave);
            this.buttonNew.Click += new System.EventHandler(this.buttonNew_Click);
            this.buttonNew.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonNew_MouseMove);
            this.buttonNew.MouseHover += new System.EventHandler(this.buttonNew_MouseHover);
            // 
            // buttonModify
            // 
            this.buttonModify.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonModify.Location = new System.Drawing.Point(81, 12);
            this.buttonModify.Name = "buttonModify";
            this.buttonModify.Size = new System.Drawing.Size(74, 23);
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
            this.buttonHelp.BackColor = System.Drawing.SystemColors.Control;
            this.buttonHelp.Location = new System.Drawing.Point(577, 12);
            this.buttonHelp.Name = "buttonHelp";
            this.buttonHelp.Size = new System.Drawing.Size(88, 23);
            this.buttonHelp.TabIndex = 70;
            this.buttonHelp.Text = "帮助&H";
            this.buttonHelp.UseVisualStyleBackColor = false;
            this.buttonHelp.MouseLeave += new System.EventHandler(this.buttonHelp_MouseLeave);
            this.buttonHelp.Click += new System.EventHandler(this.buttonHelp_Click);
            this.buttonHelp.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonHelp_MouseMove);
            this.buttonHelp.MouseHover += new System.EventHandler(this.buttonHelp_MouseHover);
            // 
            // dataGridViewList
            // 
            this.dataGridViewList.AllowUserToAddRows = false;
            this.dataGridViewList.AllowUserToDeleteRows = false;
            alternatingRowsStyle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            alternatingRowsStyle.FormatProvider = new System.Globalization.CultureInfo("zh-CN");
            this.dataGridViewList.AlternatingRowsDefaultCellStyle = alternatingRowsStyle;
            this.dataGridViewList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridViewList.BackgroundColor = System.Drawing.SystemColors.ActiveCaptionText;
            columnHeadersStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            columnHeadersStyle.BackColor = System.Drawing.SystemColors.Control;
            columnHeadersStyle.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            columnHeadersStyle.ForeColor = System.Drawing.SystemColors.WindowText;
            columnHeadersStyle.FormatProvider = new System.Globalization.CultureInfo("zh-CN");
            columnHeadersStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            columnHeadersStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            columnHeadersStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewList.ColumnHeadersDefaultCellStyle = columnHeadersStyle;
            this.dataGridViewList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewList.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.等级名称,
            this.积分线,
            this.说明});
            this.dataGridViewList.ContextMenuStrip = this.contextMenuStrip;
            this.dataGridViewList.Location = new System.Drawing.Point(7, 43);
            this.dataGridViewList.MultiSelect = false;
            this.dataGridViewList.Name = "dataGridViewList";
            this.dataGridViewList.ReadOnly = true;
            this.dataGridViewList.RowTemplate.Height = 23;
            this.dataGridViewList.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.dataGridViewList.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewList.Size = new System.Drawing.Size(752, 347);
            this.dataGridViewList.TabIndex = 90;
            this.dataGridViewList.Text = "dataGridView1";
            this.dataGridViewList.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dataGridViewList_MouseDown);
            this.dataGridViewList.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewList_CellDoubleClick);
            this.dataGridViewList.Sorted += new System.EventHandler(this.dataGridViewList_Sorted);
            this.dataGridViewList.ColumnWidthChanged += new System.Windows.Forms.DataGridViewColumnEventHandler(this.dataGridViewList_ColumnWidthChanged);
            this.dataGridViewList.Resize += new System.EventHandler(this.dataGridViewList_Resize);
            // 
            // contextMenuStrip
            // 
            this.contextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.新增ToolStripMenuItem,
            this.修改ToolStripMenuItem,
            this.删除ToolStripMenuItem,
            this.上移ToolStripMenuItem,
            this.下移ToolStripMenuItem});
            this.contextMenuStrip.Name = "contextMenuStrip";
            this.contextMenuStrip.Size = new System.Drawing.Size(95, 114);
            // 
            // buttonDelete
            // 
            this.buttonDelete.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonDelete.Location = new System.Drawing.Point(155, 12);
            this.buttonDelete.Name = "buttonDelete";
            this.buttonDelete.Size = new System.Drawing.Size(74, 23);
            this.buttonDelete.TabIndex = 30;
            this.buttonDelete.Text = "删除&D";
            this.buttonDelete.MouseLeave += new System.EventHandler(this.buttonDelete_MouseLeave);
            this.buttonDelete.Click += new System.EventHandler(this.buttonDelete_Click);
            this.buttonDelete.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonDelete_MouseMove);
            this.buttonDelete.MouseHover += new System.EventHandler(this.buttonDelete_MouseHover);
            // 
            // buttonClose
            // 
            this.buttonClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonClose.Location = new System.Drawing.Point(671, 12);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(88, 23);
            this.buttonClose.TabIndex = 80;
            this.buttonClose.Text = "关闭&Q";
            this.buttonClose.MouseLeave += new System.EventHandler(this.buttonClose_MouseLeave);
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            this.buttonClose.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonClose_MouseMove);
            this.buttonClose.MouseHover += new System.EventHandler(this.buttonClose_MouseHover);
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(5, 398);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(713, 12);
            this.label1.TabIndex = 90;
            this.label1.Text = "注：请按由上到下从低到高的顺序设置各个等级的积分线。如果您希望会员至少属于第一个等级，请将第一个等级的积分线设置为零。";
            // 
            // buttonResetMemberLevelInMemberList
            // 
            this.buttonResetMemberLevelInMemberList.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonResetMemberLevelInMemberList.Location = new System.Drawing.Point(383, 12);
            this.buttonResetMemberLevelInMemberList.Name = "buttonResetMemberLevelInMemberList";
            this.buttonResetMemberLevelInMemberList.Size = new System.Drawing.Size(168, 23);
            this.buttonResetMemberLevelInMemberList.TabIndex = 60;
            this.buttonResetMemberLevelInMemberList.Text = "重设所有会员的会员等级&S";
            this.buttonResetMemberLevelInMemberList.MouseLeave += new System.EventHandler(this.buttonResetMemberLevelInMemberList_MouseLeave);
            this.buttonResetMemberLevelInMemberList.Click += new System.EventHandler(this.buttonResetMemberLevelInMemberList_Click);
            this.buttonResetMemberLevelInMemberList.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonResetMemberLevelInMemberList_MouseMove);
            this.buttonResetMemberLevelInMemberList.MouseHover += new System.EventHandler(this.buttonResetMemberLevelInMemberList_MouseHover);
            // 
            // 等级名称
            // 
            this.等级名称.DataPropertyName = "等级名称";
            levelNameStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            levelNameStyle.FormatProvider = new System.Globalization.CultureInfo("zh-CN");
            this.等级名称.DefaultCellStyle = levelNameStyle;
            this.等级名称.HeaderText = "等级名称";
            this.等级名称.Name = "等级名称";
            this.等级名称.ReadOnly = true;
            // 
            // 积分线
            // 
            this.积分线.DataPropertyName = "积分线";
            integralLineStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            integralLineStyle.Format = "0.#######";
            integralLineStyle.NullValue = null;
            this.积分线.DefaultCellStyle = integralLineStyle;
            this.积分线.HeaderText = "积分线";
            this.积分线.Name = "积分线";
            this.积分线.ReadOnly = true;
            // 
            // 说明
            // 
            this.说明.DataPropertyName = "说明";
            memoStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.说明.DefaultCellStyle = memoStyle;
            this.说明.FillWeight = 300F;
            this.说明.HeaderText = "说明";
            this.说明.Name = "说明";
            this.说明.ReadOnly = true;
            this.说明.Width = 300;
            // 
            // FormMemberLevel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonClose;
            this.ClientSize = new System.Drawing.Size(766, 419);
            this.Controls.Add(this.labelKeyTip);
            this.Controls.Add(this.buttonResetMemberLevelInMemberList);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.buttonMoveUp);
            this.Controls.Add(this.buttonMoveDown);
            this.Controls.Add(this.buttonNew);
            this.Controls.Add(this.buttonModify);
            this.Controls.Add(this.buttonHelp);
            this.Controls.Add(this.dataGridViewList);
            this.Controls.Add(this.buttonDelete);
            this.Controls.Add(this.buttonClose);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(654, 169);
            this.Name = "FormMemberLevel";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "会员等级管理";
            this.Activated += new System.EventHandler(this.FormMemberLevel_Activated);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormMemberLevel_FormClosing);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormMemberLevel_KeyDown);
            this.Load += new System.EventHandler(this.FormMemberLevel_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewList)).EndInit();
            this.contextMenuStrip.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Turns on KeyPreview so FormMemberLevel_KeyDown sees Insert, Delete and Enter before the
        /// focused grid does, then applies the permission switch; the data itself is loaded later,
        /// in Activated.
        /// </summary>
        private void FormMemberLevel_Load(object sender, System.EventArgs e)
        {
            // 初始化

            KeyPreview = true;

            // Without modify permission, the editing buttons and their context-menu items are
            // disabled. The Enter, Delete and double-click paths check buttonModify.Enabled or
            // buttonDelete.Enabled, so they are blocked as well.
            if (!FormMain.currentStaffModifyPermission)
            {
                buttonModify.Enabled = false;
                buttonDelete.Enabled = false;
                buttonMoveUp.Enabled = false;
                buttonMoveDown.Enabled = false;
                buttonResetMemberLevelInMemberList.Enabled = false;
                删除ToolStripMenuItem.Enabled = false;
                修改ToolStripMenuItem.Enabled = false;
                上移ToolStripMenuItem.Enabled = false;
                下移ToolStripMenuItem.Enabled = false;
            }

            // Repaints so the disabled state shows before the first activation starts the slower
            // data load.
            this.Refresh();
        }

        /// <summary>
        /// Runs on every activation but does its work only once, guarded by FirstActive.
        /// </summary>
        private void FormMemberLevel_Activated(object sender, System.EventArgs e)
        {
            // Data is loaded only on the first activation, not every time the form regains focus,
            // for example after a dialog closes.
            if (FirstActive)
            {
                FirstActive = false;

                if (FullScreenMode)
                {
                    // The form is maximised before the load; the anchored grid grows with it, and
                    // its Resize handler then sizes the columns.
                    this.WindowState = FormWindowState.Maximized;
                }

                this.Refresh();

                // The buttons stay disabled while loading, so no action can run against a
                // half-loaded list.
                EnableButtons(false);
                // The wait message covers the load; if RefreshMemberLevelList fails, its error box
                // appears before the wait message is hidden.
                ClassWaitMessage WaitMessage = new ClassWaitMessage("正在装载数据，请稍候......");
                WaitMessage.Show();

                RefreshMemberLevelList();

                WaitMessage.Hide();
                EnableButtons(true);

                // Focusing the grid lets the arrow keys move the current row straight away.
                dataGridViewList.Focus();
            }
        }

        /// <summary>
        /// Opens FormInputMemberLevel modally, with this form passed as the first argument;
        /// ShowDialog blocks until that form closes, and focus then returns to the grid.
        /// </summary>
        private void buttonNew_Click(object sender, System.EventArgs e)
        {
            // Because AllowUserToAddRows is false, RowCount counts only tier rows; with 3 tiers,
            // Count is 3, the index a tier added at the end would have.
            int Count = dataGridViewList.RowCount;
            // Passing the row count as the index and an empty name opens the input form for a new
            // tier placed after the last one.
            FormInputMemberLevel f = new FormInputMemberLevel(this, Count, "");
            f.ShowDialog(this);
            dataGridViewList.Focus();
        }

        /// <summary>
        /// Edits the current tier; Enter, double-click and the context menu all route here.
        /// </summary>
        private void buttonModify_Click(object sender, System.EventArgs e)
        {
            if (dataGridViewList.CurrentRow != null)
            {
                String Temp;
                // CurrentCellAddress.Y is the current row's index, and column 0 of that row is the
                // tier name.
                Temp = dataGridViewList[0, dataGridViewList.CurrentCellAddress.Y].Value as String;
                Temp = Temp.Trim();

                int Index = dataGridViewList.CurrentCellAddress.Y;

                // Passing the current row index and the trimmed name opens the input form on the
                // existing tier.
                FormInputMemberLevel f = new FormInputMemberLevel(this, Index, Temp);
                f.ShowDialog(this);
                dataGridViewList.Focus();
            }
            else
            {
                MessageBox.Show(this, "请先选择需要修改的等级名称。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Deletion asks first, then checks for linked tier prices, may ask again, and only then
        /// calls DeleteMemberLevel.
        /// </summary>
        private void buttonDelete_Click(object sender, System.EventArgs e)
        {
            if (dataGridViewList.CurrentRow != null)
            {
                String MemberLevelName = dataGridViewList[0, dataGridViewList.CurrentCellAddress.Y].Value as String;
                MemberLevelName = MemberLevelName.Trim();

                // Answering No to this first question leaves everything unchanged.
                if (MessageBox.Show(this, "是否删除等级名称 “" + MemberLevelName + "” 的等级信息？", "请确认删除", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    // 检查或询问是否可以删除

                    bool Isok = true;
                    String ErrorMessage = "";

                    // The wrapper forwards to FormMain.MemberPrice; true means prices linked to
                    // this tier exist, so a second confirmation is required.
                    if (MemberPriceExist(MemberLevelName, ref ErrorMessage))
                    {
                        if (MessageBox.Show(this, "系统中已经存在该会员等级对应的商品价格。如果您删除此会员等级，系统会自动删除与此会员等级相关联的商品价格。\n\n您是否要删除此会员等级？", "请确认删除", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                        {
                            Isok = false;
                        }
                    }
                    else
                    {
                        // MemberPriceExist returning false has two meanings. With an empty
                        // ErrorMessage it means no tier prices exist. With a non-empty one it
                        // means the check itself failed, and deletion is refused.
                        if (ErrorMessage != "")
                        {
                            MessageBox.Show(this, "系统在检查此会员等级相关的商品价格时发生错误，请参考一下信息："
                                + "\n" + ErrorMessage 
                                + "\n" + "您现在不能删除此会员等级。",
                                "检查商品会员价失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            Isok = false;
                        }
                    }

                    // Isok stays true when no prices exist, or when prices exist and the user
                    // agreed to delete them.
                    if (Isok)
                    {
                        this.Refresh();
                        DeleteMemberLevel(MemberLevelName);
                        // Raising this flag makes FormClosing offer to reassign every customer's
                        // current tier.
                        NeedResetAllMemberLevel = true;
                    }
                }
            }
            else
            {
                MessageBox.Show(this, "请先选择需要删除的等级名称。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Deletes the tier from the store through FormMain.MemberLevel.Delete; only on success is
        /// the local row removed, so the grid and the store stay in step.
        /// </summary>
        private void DeleteMemberLevel(String MemberLevelName)
        {
            String ErrorMessage = "";

            ClassWaitMessage WaitMessage = new ClassWaitMessage("正在删除数据，请稍候......");
            WaitMessage.Show();

            // Both branches hide the wait message before showing anything else, so it never stays
            // on top of a message box.
            if (FormMain.MemberLevel.Delete(MemberLevelName, ref ErrorMessage))
            {
                WaitMessage.Hide();

                // The row is removed from the local copy instead of reloading the whole list. The
                // row now at the same index is then selected, if any rows remain.
                DeleteDS(MemberLevelName);

                int Index = dataGridViewList.CurrentCellAddress.Y;
                // The bounds check also covers an emptied list, where Y is -1.
                if (Index >= 0 && Index < dataGridViewList.RowCount)
                {
                    dataGridViewList.Rows[Index].Selected = true;
                }
            }
            else
            {
                WaitMessage.Hide();

                // The fixed error code is appended after whatever message the store returned.
                ErrorMessage = ErrorMessage + "错误代码：0701161815。删除会员等级信息失败。" + "\n";

                MessageBox.Show(this, ErrorMessage, "删除会员等级信息失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Close raises FormClosing, which can cancel the close; because this is the CancelButton,
        /// Esc also ends up here.
        /// </summary>
        private void buttonClose_Click(object sender, System.EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Public, so other code can ask for a reload; on failure the grid keeps showing the
        /// previous DS.
        /// </summary>
        public void RefreshMemberLevelList()
        {
            String ErrorMessage = "";

            if (FormMain.MemberLevel.Load(ref ErrorMessage))
            {
                // Turning automatic columns off keeps only the three designer columns, so other
                // table columns stay hidden.
                dataGridViewList.AutoGenerateColumns = false;
                DS.Clear();
                // DS is a copy of the shared list, so edits made through AddDS, UpdateDS and
                // DeleteDS change only what this grid shows, not
                // FormMain.MemberLevel.MemberLevelListDS.
                DS = FormMain.MemberLevel.MemberLevelListDS.Copy();
                // The grid is bound to table 0 through DataMember, using that table's own name.
                dataGridViewList.DataSource = DS;
                dataGridViewList.DataMember = DS.Tables[0].TableName;

                // Sorting stays off because row order is tier order. CheckIntegralLineOrder and
                // the move-up and move-down indexes all rely on the grid rows matching the stored
                // order.
                dataGridViewList.Columns[0].SortMode = DataGridViewColumnSortMode.NotSortable;
                dataGridViewList.Columns[1].SortMode = DataGridViewColumnSortMode.NotSortable;
                dataGridViewList.Columns[2].SortMode = DataGridViewColumnSortMode.NotSortable;
            }
            else
            {
                ErrorMessage = ErrorMessage + "错误代码：0701161816。装载会员等级信息列表失败。" + "\n";

                MessageBox.Show(this, ErrorMessage, "装载会员等级信息列表失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Passing false always disables every button. Passing true re-enables Modify, Delete, the
        /// move buttons and the reset button only when the staff member has modify permission, so
        /// the settings made in Load are not undone.
        /// </summary>
        private void EnableButtons(bool State)
        {
            // New stays enabled whenever State is true, whatever the permission; only the editing
            // buttons depend on FormMain.currentStaffModifyPermission.
            buttonNew.Enabled = State;

            if (!State)
            {
                buttonModify.Enabled = State;
                buttonDelete.Enabled = State;
            }
            else if (FormMain.currentStaffModifyPermission)
            {
                buttonModify.Enabled = State;
                buttonDelete.Enabled = State;
            }

            buttonMoveUp.Enabled = State && FormMain.currentStaffModifyPermission;
            buttonMoveDown.Enabled = State && FormMain.currentStaffModifyPermission;

            buttonResetMemberLevelInMemberList.Enabled = State && FormMain.currentStaffModifyPermission;

            // Help and Close are disabled too, so during the first load the form cannot be closed
            // with its button.
            buttonHelp.Enabled = State;
            buttonClose.Enabled = State;
        }

        /// <summary>
        /// Public, so code outside this form can put a tier on the current row after a change;
        /// setting CurrentCell also scrolls that row into view. Example: "gold" matches a row
        /// holding "Gold".
        /// </summary>
        public void SelectRow(String MemberLevelName)
        {
            for (int i = 0; i < dataGridViewList.RowCount; i++)
            {
                // The match ignores case. If no name matches, the current cell is left unchanged.
                if (MemberLevelName.ToUpper() == dataGridViewList[0, i].Value.ToString().ToUpper())
                {
                    dataGridViewList.CurrentCell = dataGridViewList[0, i];
                    break;
                }
            }
        }

        // 表格鼠标事件

        private void dataGridViewList_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // A right-click adjusts the menu before the grid shows it, depending on whether a row
            // was hit.
            if (e.Button == MouseButtons.Right)
            {
                DataGridView.HitTestInfo HitTest = dataGridViewList.HitTest(e.X, e.Y);

                // HitTest gives RowIndex -1 for the column header and for empty space below the
                // rows.
                if (HitTest.RowIndex >= 0)
                {
                    // Items are addressed by position, so 1 and 2 must stay Modify and Delete in
                    // the AddRange order. Reordering the menu breaks this.
                    contextMenuStrip.Items[1].Visible = true;	// 菜单修改
                    contextMenuStrip.Items[2].Visible = true;    // 菜单删除

                    // The row under the cursor becomes current, so the context menu acts on the
                    // row that was right-clicked.
                    if (!dataGridViewList.Rows[HitTest.RowIndex].Selected)
                    {
                        dataGridViewList.CurrentCell = dataGridViewList[0, HitTest.RowIndex];
                    }
                }
                else
                {
                    // Right-clicking off any row hides Modify and Delete, because they would have
                    // no row to act on.
                    contextMenuStrip.Items[1].Visible = false;	// 菜单修改
                    contextMenuStrip.Items[2].Visible = false;   // 菜单删除
                }
            }
            else if (e.Button == MouseButtons.Left)
            {
                DataGridView.HitTestInfo HitTest = dataGridViewList.HitTest(e.X, e.Y);
                // Only clicks on a column header capture the key; clicks on cells do not.
                if (HitTest.Type == DataGridViewHitTestType.ColumnHeader)
                {
                    if (dataGridViewList.CurrentCell != null)
                    {
                        // Remembers the first-column value of the current row so SetListFoucs can
                        // find that row again after a sort.
                        CurrentKeyValue = dataGridViewList[0, dataGridViewList.CurrentCellAddress.Y].Value as String;
                    }
                }
            }
        }

        /// <summary>
        /// The New item is never disabled in Load, so it works whatever the permission, just as the
        /// Insert key does.
        /// </summary>
        private void 新增ToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            buttonNew_Click(sender, e);
        }

        /// <summary>
        /// Relies on the item's Enabled state set in Load, because buttonModify_Click checks no
        /// permission itself.
        /// </summary>
        private void 修改ToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            buttonModify_Click(sender, e);
        }

        /// <summary>
        /// Like Modify, permission is enforced only through the item's Enabled state.
        /// </summary>
        private void 删除ToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            buttonDelete_Click(sender, e);
        }

        /// <summary>
        /// A double-click on the header row has RowIndex -1 and is ignored; on a data row it acts
        /// like Modify only if that button is enabled.
        /// </summary>
        private void dataGridViewList_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0)
            {
                if (buttonModify.Enabled)
                {
                    buttonModify_Click(sender, e);
                }
            }
        }

        /// <summary>
        /// Appends the named tier from the shared list to the end of the local copy; if the shared
        /// list has no such row, nothing changes. Example: the name O'Neil gives the filter
        /// 等级名称='O''Neil'.
        /// </summary>
        public void AddDS(String MemberLevelName)
        {
            DataRow[] aDRs;
            String Condition;

            // Single quotes are doubled so that a name containing one still forms a valid
            // DataTable.Select filter. A null name is matched as an empty name.
            Condition = "等级名称='" + (MemberLevelName ?? "").Replace("'", "''") + "'";

            // The lookup reads FormMain.MemberLevel.MemberLevelListDS, so that table must already
            // hold the new tier when this is called.
            aDRs = FormMain.MemberLevel.MemberLevelListDS.Tables[0].Select(Condition);
            if (aDRs.Length > 0)
            {
                DataRow Row = aDRs[0];

                // ImportRow copies the row from the shared list into the local copy, so the two
                // tables stay separate.
                DS.Tables[0].ImportRow(Row);
            }
        }

        /// <summary>
        /// Renaming is possible because the row is found by OldMemberLevelName and then given the
        /// new name. Example: " gold " finds a stored "Gold" and overwrites its four columns.
        /// </summary>
        public void UpdateDS(String OldMemberLevelName, String MemberLevelName, decimal Integral, decimal IntegralRate, String Memo)
        {
            for (int i = 0; i < DS.Tables[0].Rows.Count; i++)
            {
                // Names match after trimming and ignoring case, and only the first match is
                // updated. The 积分比例 column is written even though the grid has no column for it.
                if (DS.Tables[0].Rows[i]["等级名称"].ToString().Trim().ToUpper() == OldMemberLevelName.Trim().ToUpper())
                {
                    DS.Tables[0].Rows[i]["等级名称"] = MemberLevelName;
                    DS.Tables[0].Rows[i]["积分线"] = Integral;
                    DS.Tables[0].Rows[i]["积分比例"] = IntegralRate;
                    DS.Tables[0].Rows[i]["说明"] = Memo;
                    break;
                }
            }
        }

        /// <summary>
        /// Removes the row only from the local copy; the store is changed separately, by
        /// DeleteMemberLevel.
        /// </summary>
        public void DeleteDS(String MemberLevelName)
        {
            for (int i = 0; i < DS.Tables[0].Rows.Count; i++)
            {
                // Names match after trimming and ignoring case, and only the first matching row is
                // removed.
                if (DS.Tables[0].Rows[i]["等级名称"].ToString().Trim().ToUpper() == MemberLevelName.Trim().ToUpper())
                {
                    // Breaking right after RemoveAt avoids reading rows whose indexes have just
                    // shifted.
                    DS.Tables[0].Rows.RemoveAt(i);
                    break;
                }
            }
        }

        // 指示当前是否正在进行重新布局状态
        private bool Layoutting = false;

        /// <summary>
        /// Each width change re-runs the shared grid layout helper, at most once per change.
        /// </summary>
        private void dataGridViewList_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            // ResizeDataGridView changes column widths, which raises this event again. The flag
            // stops that recursion.
            if (!Layoutting)
            {
                Layoutting = true;
                ClassInterface.ResizeDataGridView(ref dataGridViewList);
                Layoutting = false;
            }
        }

        /// <summary>
        /// Restores the row captured in dataGridViewList_MouseDown, so the same tier stays current
        /// after a sort.
        /// </summary>
        private void dataGridViewList_Sorted(object sender, System.EventArgs e)
        {
            SetListFoucs();
        }

        /// <summary>
        /// Looks for CurrentKeyValue in column 0; while it is still the initial empty string, only
        /// an empty name would match.
        /// </summary>
        private void SetListFoucs()
        {
            // 根据记录的KeyValue设置列表的当前行
            for (int i = 0; i < dataGridViewList.RowCount; i++)
            {
                // The match is exact and case-sensitive. If nothing matches, the current cell
                // stays where it was.
                if (dataGridViewList[0, i].Value.ToString() == CurrentKeyValue)
                {
                    dataGridViewList.CurrentCell = dataGridViewList[0, i];
                    break;
                }
            }
        }

        /// <summary>
        /// Shows a fixed message box without an owner; no help content is opened.
        /// </summary>
        private void buttonHelp_Click(object sender, System.EventArgs e)
        {
            MessageBox.Show("帮助文档正在制作中，请随时关注浩莲网站。");
        }

        /// <summary>
        /// Unlike ColumnWidthChanged, this handler raises the flag without checking it first, and
        /// then always resizes.
        /// </summary>
        private void dataGridViewList_Resize(object sender, System.EventArgs e)
        {
            // The flag is raised so that width changes made during the resize do not re-enter
            // through ColumnWidthChanged.
            Layoutting = true;
            ClassInterface.ResizeDataGridView(ref dataGridViewList);
            Layoutting = false;
        }

        /// <summary>
        /// Example: with the current cell on row 0, or with no current cell (Y -1), the "already at
        /// top" message is shown.
        /// </summary>
        private void buttonMoveUp_Click(object sender, System.EventArgs e)
        {
            // A value of -1, meaning no current cell, also takes the "already at top" branch.
            if (dataGridViewList.CurrentCellAddress.Y > 0)
            {
                MoveUp();
            }
            else
            {
                MessageBox.Show(this, "已经是最顶部了。", "操作无效", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// The store moves the tier at Index; the list is reloaded before the selection is set,
        /// because the old DS is replaced. Example: current row 2 calls MoveUp(2), and row 1
        /// becomes current.
        /// </summary>
        private void MoveUp()
        {
            String ErrorMessage = "";
            int Index = dataGridViewList.CurrentCellAddress.Y;

            if (FormMain.MemberLevel.MoveUp(Index, ref ErrorMessage))
            {
                RefreshMemberLevelList();
                // The list is reloaded from the store, and then the selection is moved up one row
                // so it follows the tier that moved.
                dataGridViewList.CurrentCell = dataGridViewList[0, Index - 1];
            }
            else
            {
                MessageBox.Show(this, ErrorMessage, "会员等级上移失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// With 4 rows, indexes 0 to 2 can move down and index 3 gets the bottom message; with an
        /// empty list, -1 &lt; -1 is false, so the message is shown.
        /// </summary>
        private void buttonMoveDown_Click(object sender, System.EventArgs e)
        {
            if (dataGridViewList.CurrentCellAddress.Y < dataGridViewList.RowCount - 1)
            {
                MoveDown();
            }
            else
            {
                MessageBox.Show(this, "已经是最底部了。", "操作无效", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Mirrors MoveUp: the store moves the tier at Index, the list is reloaded, and row Index +
        /// 1 becomes current.
        /// </summary>
        private void MoveDown()
        {
            String ErrorMessage = "";
            int Index = dataGridViewList.CurrentCellAddress.Y;

            if (FormMain.MemberLevel.MoveDown(Index, ref ErrorMessage))
            {
                RefreshMemberLevelList();
                // After reloading, the selection is moved down one row so it follows the tier that
                // moved.
                dataGridViewList.CurrentCell = dataGridViewList[0, Index + 1];
            }
            else
            {
                MessageBox.Show(this, ErrorMessage, "会员等级下移失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Puts the tip 20 pixels right of and below the last recorded mouse position. Example: e.X
        /// 10 and e.Y 5 over buttonNew, whose Left is 7, give MouseX 17, so the tip appears at Left
        /// 37, Top 25.
        /// </summary>
        private void buttonNew_MouseHover(object sender, System.EventArgs e)
        {
            labelKeyTip.Left = MouseX + 20;
            labelKeyTip.Top = MouseY + 20;
            labelKeyTip.Text = "Alt+N";
            labelKeyTip.Show();
        }

        private void buttonNew_MouseLeave(object sender, System.EventArgs e)
        {
            labelKeyTip.Hide();
        }

        /// <summary>
        /// Shared by all the buttons' MouseMove handlers, so the most recent move sets the position
        /// that the next hover uses.
        /// </summary>
        int MouseX;
        int MouseY;

        private void buttonNew_MouseMove(object sender, MouseEventArgs e)
        {
            // The cursor X is converted from button coordinates to form coordinates by adding the
            // button's Left. Y stays relative to the button.
            MouseX = e.X + buttonNew.Left;
            MouseY = e.Y;
        }

        /// <summary>
        /// Same pattern as New; Alt+M matches the &amp;M mnemonic in the button text.
        /// </summary>
        private void buttonModify_MouseHover(object sender, System.EventArgs e)
        {
            labelKeyTip.Left = MouseX + 20;
            labelKeyTip.Top = MouseY + 20;
            labelKeyTip.Text = "Alt+M";
            labelKeyTip.Show();
        }

        private void buttonModify_MouseLeave(object sender, System.EventArgs e)
        {
            labelKeyTip.Hide();
        }

        private void buttonModify_MouseMove(object sender, MouseEventArgs e)
        {
            MouseX = e.X + buttonModify.Left;
            MouseY = e.Y;
        }

        /// <summary>
        /// Shows Alt+D, matching the &amp;D in the Delete button text.
        /// </summary>
        private void buttonDelete_MouseHover(object sender, System.EventArgs e)
        {
            labelKeyTip.Left = MouseX + 20; ;
            labelKeyTip.Top = MouseY + 20;
            labelKeyTip.Text = "Alt+D";
            labelKeyTip.Show();
        }

        private void buttonDelete_MouseLeave(object sender, System.EventArgs e)
        {
            labelKeyTip.Hide();
        }

        private void buttonDelete_MouseMove(object sender, MouseEventArgs e)
        {
            MouseX = e.X + buttonDelete.Left;
            MouseY = e.Y;
        }

        /// <summary>
        /// Shows Alt+H, matching the &amp;H in the Help button text.
        /// </summary>
        private void buttonHelp_MouseHover(object sender, System.EventArgs e)
        {
            labelKeyTip.Left = MouseX + 20;
            labelKeyTip.Top = MouseY + 20;
            labelKeyTip.Text = "Alt+H";
            labelKeyTip.Show();
        }

        private void buttonHelp_MouseLeave(object sender, System.EventArgs e)
        {
            labelKeyTip.Hide();
        }

        private void buttonHelp_MouseMove(object sender, MouseEventArgs e)
        {
            MouseX = e.X + buttonHelp.Left;
            MouseY = e.Y;
        }

        /// <summary>
        /// Shows Alt+Q, matching the &amp;Q in the Close button text.
        /// </summary>
        private void buttonClose_MouseHover(object sender, System.EventArgs e)
        {
            labelKeyTip.Left = MouseX + 20;
            labelKeyTip.Top = MouseY + 20;
            labelKeyTip.Text = "Alt+Q";
            labelKeyTip.Show();
        }

        private void buttonClose_MouseLeave(object sender, System.EventArgs e)
        {
            labelKeyTip.Hide();
        }

        /// <summary>
        /// Example at the designed size, where Left is 671: e.X 40 gives MouseX 647, so the tip
        /// appears at Left 667, 56 pixels wide.
        /// </summary>
        private void buttonClose_MouseMove(object sender, MouseEventArgs e)
        {
            // For the close button, anchored at the right, the X is shifted 64 pixels left. This
            // draws the 56-pixel tip further left than for the other buttons.
            MouseX = e.X + buttonClose.Left - 64;
            MouseY = e.Y;
        }

        /// <summary>
        /// Shows Alt+U, matching the &amp;U in the Move Up button text.
        /// </summary>
        private void buttonMoveUp_MouseHover(object sender, System.EventArgs e)
        {
            labelKeyTip.Left = MouseX + 20;
            labelKeyTip.Top = MouseY + 20;
            labelKeyTip.Text = "Alt+U";
            labelKeyTip.Show();
        }

        private void buttonMoveUp_MouseLeave(object sender, System.EventArgs e)
        {
            labelKeyTip.Hide();
        }

        private void buttonMoveUp_MouseMove(object sender, MouseEventArgs e)
        {
            MouseX = e.X + buttonMoveUp.Left;
            MouseY = e.Y;
        }

        /// <summary>
        /// Shows Alt+L, matching the &amp;L in the Move Down button text.
        /// </summary>
        private void buttonMoveDown_MouseHover(object sender, System.EventArgs e)
        {
            labelKeyTip.Left = MouseX + 20;
            labelKeyTip.Top = MouseY + 20;
            labelKeyTip.Text = "Alt+L";
            labelKeyTip.Show();
        }
        
        private void buttonMoveDown_MouseLeave(object sender, System.EventArgs e)
        {
            labelKeyTip.Hide();
        }

        private void buttonMoveDown_MouseMove(object sender, MouseEventArgs e)
        {
            MouseX = e.X + buttonMoveDown.Left;
            MouseY = e.Y;
        }

        /// <summary>
        /// Shows Alt+S, matching the &amp;S in the reset button text.
        /// </summary>
        private void buttonResetMemberLevelInMemberList_MouseHover(object sender, System.EventArgs e)
        {
            labelKeyTip.Left = MouseX + 20;
            labelKeyTip.Top = MouseY + 20;
            labelKeyTip.Text = "Alt+S";
            labelKeyTip.Show();
        }

        private void buttonResetMemberLevelInMemberList_MouseLeave(object sender, System.EventArgs e)
        {
            labelKeyTip.Hide();
        }

        private void buttonResetMemberLevelInMemberList_MouseMove(object sender, MouseEventArgs e)
        {
            MouseX = e.X + buttonResetMemberLevelInMemberList.Left;
            MouseY = e.Y;
        }

        /// <summary>
        /// Goes through the button handler, so the top-row check applies to the menu as well.
        /// </summary>
        private void 上移ToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            buttonMoveUp_Click(sender, e);
        }

        /// <summary>
        /// Goes through the button handler, so the bottom-row check applies to the menu as well.
        /// </summary>
        private void 下移ToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            buttonMoveDown_Click(sender, e);
        }

        /// <summary>
        /// The reassignment runs only when the thresholds rise strictly from top to bottom;
        /// otherwise the user is told to fix them first.
        /// </summary>
        private void buttonResetMemberLevelInMemberList_Click(object sender, System.EventArgs e)
        {
            if (CheckIntegralLineOrder())
            {
                ResetAllMemberLevel();
            }
            else
            {
                MessageBox.Show(this, "您设置的各个会员等级所需积分线顺序无效。您应该按照从上到下（等级从低到高）依次增加的顺序设置积分线。"
                    + "\n\n" + "请您按照要求重新设置各个会员等级的积分线。",
                    "积分线顺序无效", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Forwards to FormMain.MemberBaseInfo.ResetAllMemberLevel; on failure the store's message
        /// is shown and NeedResetAllMemberLevel stays as it was.
        /// </summary>
        private void ResetAllMemberLevel()
        {
            String ErrorMessage = "";
            if (FormMain.MemberBaseInfo.ResetAllMemberLevel(ref ErrorMessage))
            {
                MessageBox.Show(this, "成功的重新设置了所有会员的当前等级。系统中的所有会员的当前等级已经都符合您现在的设置了。",
                    "重新设置所有会员等级成功", MessageBoxButtons.OK, MessageBoxIcon.Information);
                // After a successful reset, the close-time prompt is no longer needed.
                NeedResetAllMemberLevel = false;
            }
            else
            { 
                MessageBox.Show(this, ErrorMessage, "重新设置所有会员的会员等级操作失败",
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Checks run in a fixed order: an invalid threshold order is handled first, and the reset
        /// prompt can appear only when the order is valid.
        /// </summary>
        private void FormMemberLevel_FormClosing(object sender, FormClosingEventArgs e)
        {
            // If the order is invalid and the user answers Yes, closing is cancelled so the
            // thresholds can be fixed. If the user answers No, the form closes with the invalid
            // order.
            if (!CheckIntegralLineOrder())
            {
                if (MessageBox.Show(this, "您设置的各个会员等级所需积分线顺序无效。您应该按照从上到下（等级从低到高）依次增加的顺序设置积分线。"
                     + "\n\n" + "如果您不能保证会员等级信息的正确设置，系统无法自动对系统中现有的所有会员的当前等级进行自动调整。此外，系统在自动晋级会员等级的时候也不能保证得到正确的结果。"
                     + "\n\n" + "强烈建议您按照要求正确设置会员等级信息。"
                     + "\n\n" + "您是否要重新设置积分线？",
                     "积分线顺序无效", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    e.Cancel = true;
                }
            }
            else if (NeedResetAllMemberLevel)
            {
                if (MessageBox.Show(this, "在您重新设置了会员等级信息之后，系统中会员基本信息的“当前等级”可能已经不再符合您现在的会员等级设置了。"
                     + "建议您使用“重新设置所有会员的会员等级”功能对系统中所有会员的“当前等级”重新进行设置。"
                     + "\n\n" + "如果您现在不进行设置，系统会在会员下一次积分变动的时候，根据自动晋级设置对会员等级进行调整。"
                     + "\n\n" + "您是否要重新设置所有会员的会员等级？",
                     "需要重新设置所有会员的会员等级", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    String ErrorMessage = "";

                    if (FormMain.MemberBaseInfo.ResetAllMemberLevel(ref ErrorMessage))
                    {
                        MessageBox.Show(this, "成功的重新设置了所有会员的当前等级。系统中的所有会员的当前等级已经都符合您现在的设置了。",
                            "重新设置所有会员等级成功", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        // Clearing the flag on success means the reset is not offered again.
                        NeedResetAllMemberLevel = false;
                    }
                    else
                    {
                        MessageBox.Show(this, ErrorMessage, "重新设置所有会员的会员等级操作失败",
                            MessageBoxButtons.OK, MessageBoxIcon.Information);
                        // A failed reset keeps the form open, so the flag stays set and the prompt
                        // returns on the next close.
                        e.Cancel = true;
                    }

                }
            }

        }

        /// <summary>
        /// 检查会员等级的积分线顺序是否有效。
        /// </summary>
        /// <returns></returns>
        private bool CheckIntegralLineOrder()
        {
            // Zero or one row always counts as valid, because the loop runs only when RowCount is
            // above 1.
            bool IsOk = true;

            if (dataGridViewList.RowCount > 1)
            {
                String IntegralLine = dataGridViewList["积分线", 0].Value.ToString();
                Decimal Integral = 0;

                // A value that is not a valid number counts as 0, so an unreadable first threshold
                // followed by 50 still passes.
                if (ClassData.IsValidNumber(IntegralLine))
                {
                    Integral = Decimal.Parse(IntegralLine);
                }

                // Each row must be strictly above the largest value seen so far. Example: 0, 100,
                // 500 is valid; 0, 100, 100 fails at i = 2.
                for (int i = 1; i < dataGridViewList.RowCount; i++)
                {
                    IntegralLine = dataGridViewList["积分线", i].Value.ToString();
                    Decimal IntegralTemp = 0;

                    if (ClassData.IsValidNumber(IntegralLine))
                    {
                        IntegralTemp = Decimal.Parse(IntegralLine);
                    }

                    // The comparison is strict, so two tiers with the same threshold make the
                    // whole order invalid.
                    if (IntegralTemp > Integral)
                    {
                        Integral = IntegralTemp;
                    }
                    else
                    { 
                        IsOk = false;
                        break;
                    }
                }
            }

            return IsOk;
        }

        /// <summary>
        /// Wrapper around FormMain.MemberPrice.MemberPriceExist; ErrorMessage is set when the check
        /// itself fails, which buttonDelete_Click tells apart from a plain false.
        /// </summary>
        private bool MemberPriceExist(String MemberLevelName, ref String ErrorMessage)
        {
            return FormMain.MemberPrice.MemberPriceExist(MemberLevelName, ref ErrorMessage);
        }

        /// <summary>
        /// Because of KeyPreview, this sees keys before the grid does; other keys pass through
        /// untouched.
        /// </summary>
        private void FormMemberLevel_KeyDown(object sender, KeyEventArgs e)
        {
            // Insert is not gated by any button state. Delete and Enter run only when their
            // buttons are enabled.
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
            else if (e.KeyCode == Keys.Enter)
            {
                if (buttonModify.Enabled)
                {
                    buttonModify_Click(sender, e);
                }
            }


        }

        /// <summary>
        /// 标志，如果为真则在关闭界面的时候需要重新设置会员等级信息。
        /// </summary>
        public bool NeedResetAllMemberLevel = false;
    }
}
