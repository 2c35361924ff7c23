/*
 * Shows the cameras from the shared list FormMain.Video.VideoListDS in a read-only grid, and lets
 * the user add, modify and delete them from buttons, the context menu, double-click and keys. On
 * first activation the form reads this computer's serial into CurrentCPU and loads the list. It
 * binds the grid to DS, its own copy of that list, so AddDS, UpdateDS, DeleteDS and SelectRow
 * change only the grid's rows and not the shared list. A delete first goes through
 * FormMain.Video.Delete, then removes the row from DS, then calls updateDevInfoToXML. That method
 * rewrites the numbered auto-record entries in the config file from the shared list, keeping only
 * rows bound to CurrentCPU, so CurrentCPU must be set before it runs.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Globalization;

using ClassLibraryCommon;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using ClassLibraryUserInfo;
using ClassLibraryOperation;


namespace WindowsApplicationMain.Video
{
	public class FormVidiconInfo : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;

		private System.Windows.Forms.Label labelKeyTip;
		private System.Windows.Forms.Button buttonNew;
		private System.Windows.Forms.ContextMenuStrip contextMenuStrip;
		private System.Windows.Forms.ToolStripMenuItem 新增ToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem 删除ToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem 修改ToolStripMenuItem;
		private System.Windows.Forms.Button buttonDelete;
		private System.Windows.Forms.Button buttonClose;
		private System.Windows.Forms.Button buttonModify;
		private System.Windows.Forms.Button buttonHelp;
        private System.Windows.Forms.DataGridView dataGridViewList;
        private System.Windows.Forms.DataGridViewTextBoxColumn 摄像机机身编号;
        private System.Windows.Forms.DataGridViewTextBoxColumn 摄像机名称;
        private System.Windows.Forms.DataGridViewTextBoxColumn 摄像机描述;
        private System.Windows.Forms.DataGridViewTextBoxColumn 开机自动录像;

		/// <summary>
		/// Last pointer position over a button, used to place the shortcut tip. X is in form
		/// coordinates, because the button's Left is added to it, but Y stays relative to the
		/// button.
		/// </summary>
		private int MouseX = 0;
		private int MouseY = 0;
		
        /// <summary>
        /// Makes the load in FormVidiconInfo_Activated run only once, not every time the form
        /// regains focus.
        /// </summary>
        private bool FirstActive = true;

        /// <summary>
        /// First-column value of the current row, captured when the user left-clicks a column
        /// header, so SetListFoucs can find the same camera again after the sort.
        /// </summary>
        private string CurrentKeyValue = "";

        /// <summary>
        /// Bound to the grid. Each refresh replaces it with a copy of the shared list, so the local
        /// add, update and delete helpers edit only this copy.
        /// </summary>
        private System.Data.DataSet DS = new DataSet();

        /// <summary>
        /// Computer serial from GetComputerSN. It stays empty until the first activation and is
        /// passed to the edit dialog and used as the CPU filter in updateDevInfoToXML.
        /// </summary>
        private string CurrentCPU = "";

        /// <summary>
        /// Reentrancy guard: ResizeDataGridView changes column widths, which raises
        /// ColumnWidthChanged, which would call it again.
        /// </summary>
        private bool Layoutting = false;

		
		public FormVidiconInfo()
		{
			//
			// Windows 窗体设计器支持所必需的
			//
			InitializeComponent();
		}

		/// <summary>
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows 窗体设计器生成的代码
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器改变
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
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormVidiconInfo));
			this.labelKeyTip = new System.Windows.Forms.Label();
			this.buttonNew = new System.Windows.Forms.Button();
			this.contextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.新增ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.修改ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.删除ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.buttonDelete = new System.Windows.Forms.Button();
			this.buttonClose = new System.Windows.Forms.Button();
			this.buttonModify = new System.Windows.Forms.Button();
			this.buttonHelp = new System.Windows.Forms.Button();
			this.dataGridViewList = new System.Windows.Forms.DataGridView();
			this.摄像机机身编号 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.摄像机名称 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.摄像机描述 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.开机自动录像 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.contextMenuStrip.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dataGridViewList)).BeginInit();
			this.SuspendLayout();
			// 
			// labelKeyTip
			// 
			this.labelKeyTip.BackColor = System.Drawing.SystemColors.Info;
			this.labelKeyTip.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.labelKeyTip.Location = new System.Drawing.Point(450, 10);
			this.labelKeyTip.Name = "labelKeyTip";
			this.labelKeyTip.Size = new System.Drawing.Size(56, 16);
			this.labelKeyTip.TabIndex = 93;
			this.labelKeyTip.Text = "Ctrl+Z";
			this.labelKeyTip.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.labelKeyTip.Visible = false;
			// 
			// buttonNew
			// 
			this.buttonNew.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.buttonNew.Location = new System.Drawing.Point(7, 12);
			this.buttonNew.Name = "buttonNew";
			this.buttonNew.Size = new System.Drawing.Size(88, 23);
			this.buttonNew.TabIndex = 90;
			this.buttonNew.Text = "新增&N";
			this.buttonNew.Click += new System.EventHandler(this.buttonNew_Click);
			this.buttonNew.MouseHover += new System.EventHandler(this.buttonNew_MouseHover);
			this.buttonNew.MouseLeave += new System.EventHandler(this.buttonNew_MouseLeave);
			this.buttonNew.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonNew_MouseMove);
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
			// buttonDelete
			// 
			this.buttonDelete.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.buttonDelete.Location = new System.Drawing.Point(183, 12);
			this.buttonDelete.Name = "buttonDelete";
			this.buttonDelete.Size = new System.Drawing.Size(88, 23);
			this.buttonDelete.TabIndex = 92;
			this.buttonDelete.Text = "删除&D";
			this.buttonDelete.Click += new System.EventHandler(this.buttonDelete_Click);
			this.buttonDelete.MouseHover += new System.EventHandler(this.buttonDelete_MouseHover);
			this.buttonDelete.MouseLeave += new System.EventHandler(this.buttonDelete_MouseLeave);
			this.buttonDelete.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonDelete_MouseMove);
			// 
			// buttonClose
			// 
			this.buttonClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonClose.Location = new System.Drawing.Point(618, 12);
			this.buttonClose.Name = "buttonClose";
			this.buttonClose.Size = new System.Drawing.Size(88, 23);
			this.buttonClose.TabIndex = 97;
			this.buttonClose.Text = "关闭&Q";
			this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
			this.buttonClose.MouseHover += new System.EventHandler(this.buttonClose_MouseHover);
			this.buttonClose.MouseLeave += new System.EventHandler(this.buttonClose_MouseLeave);
			this.buttonClose.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonClose_MouseMove);
			// 
			// buttonModify
			// 
			this.buttonModify.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.buttonModify.Location = new System.Drawing.Point(95, 12);
			this.buttonModify.Name = "buttonModify";
			this.buttonModify.Size = new System.Drawing.Size(88, 23);
			this.buttonModify.TabIndex = 91;
			this.buttonModify.Text = "修改&M";
			this.buttonModify.Click += new System.EventHandler(this.buttonModify_Click);
			this.buttonModify.MouseHover += new System.EventHandler(this.buttonModify_MouseHover);
			this.buttonModify.MouseLeave += new System.EventHandler(this.buttonModify_MouseLeave);
			this.buttonModify.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonModify_MouseMove);
			// 
			// buttonHelp
			// 
			this.buttonHelp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonHelp.BackColor = System.Drawing.SystemColors.Control;
			this.buttonHelp.Location = new System.Drawing.Point(522, 12);
			this.buttonHelp.Name = "buttonHelp";
			this.buttonHelp.Size = new System.Drawing.Size(88, 23);
			this.buttonHelp.TabIndex = 96;
			this.buttonHelp.Text = "帮助&H";
			this.buttonHelp.UseVisualStyleBackColor = false;
			this.buttonHelp.Click += new System.EventHandler(this.buttonHelp_Click);
			this.buttonHelp.MouseHover += new System.EventHandler(this.buttonHelp_MouseHover);
			this.buttonHelp.MouseLeave += new System.EventHandler(this.buttonHelp_MouseLeave);
			this.buttonHelp.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonHelp_MouseMove);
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
            this.摄像机机身编号,
            this.摄像机名称,
            this.摄像机描述,
            this.开机自动录像});
			this.dataGridViewList.ContextMenuStrip = this.contextMenuStrip;
			this.dataGridViewList.Location = new System.Drawing.Point(7, 43);
			this.dataGridViewList.MultiSelect = false;
			this.dataGridViewList.Name = "dataGridViewList";
			this.dataGridViewList.ReadOnly = true;
			this.dataGridViewList.RowTemplate.Height = 23;
			this.dataGridViewList.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.dataGridViewList.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.dataGridViewList.Size = new System.Drawing.Size(699, 366);
			this.dataGridViewList.TabIndex = 98;
			this.dataGridViewList.Text = "dataGridView1";
			this.dataGridViewList.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewList_CellDoubleClick);
			this.dataGridViewList.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dataGridViewList_MouseDown);
			this.dataGridViewList.ColumnWidthChanged += new System.Windows.Forms.DataGridViewColumnEventHandler(this.dataGridViewList_ColumnWidthChanged);
			this.dataGridViewList.Sorted += new System.EventHandler(this.dataGridViewList_Sorted);
			this.dataGridViewList.Resize += new System.EventHandler(this.dataGridViewList_Resize);
			this.dataGridViewList.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dataGridViewList_KeyDown);
			// 
			// 摄像机机身编号
			// 
			this.摄像机机身编号.DataPropertyName = "摄像机机身编号";
			dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCellStyle3.FormatProvider = new System.Globalization.CultureInfo("zh-CN");
			this.摄像机机身编号.DefaultCellStyle = dataGridViewCellStyle3;
			this.摄像机机身编号.HeaderText = "摄像机编号";
			this.摄像机机身编号.Name = "摄像机机身编号";
			this.摄像机机身编号.ReadOnly = true;
			// 
			// 摄像机名称
			// 
			this.摄像机名称.DataPropertyName = "摄像机名称";
			dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			this.摄像机名称.DefaultCellStyle = dataGridViewCellStyle4;
			this.摄像机名称.HeaderText = "摄像机名称";
			this.摄像机名称.Name = "摄像机名称";
			this.摄像机名称.ReadOnly = true;
			// 
			// 摄像机描述
			// 
			this.摄像机描述.DataPropertyName = "摄像机描述";
			dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			this.摄像机描述.DefaultCellStyle = dataGridViewCellStyle5;
			this.摄像机描述.HeaderText = "摄像机描述";
			this.摄像机描述.Name = "摄像机描述";
			this.摄像机描述.ReadOnly = true;
			this.摄像机描述.Width = 200;
			// 
			// 开机自动录像
			// 
			this.开机自动录像.DataPropertyName = "开机自动录像";
			dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			this.开机自动录像.DefaultCellStyle = dataGridViewCellStyle6;
			this.开机自动录像.HeaderText = "登录自动录像";
			this.开机自动录像.Name = "开机自动录像";
			this.开机自动录像.ReadOnly = true;
			// 
			// FormVidiconInfo
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
			this.CancelButton = this.buttonClose;
			this.ClientSize = new System.Drawing.Size(713, 419);
			this.Controls.Add(this.labelKeyTip);
			this.Controls.Add(this.buttonNew);
			this.Controls.Add(this.buttonDelete);
			this.Controls.Add(this.buttonClose);
			this.Controls.Add(this.buttonModify);
			this.Controls.Add(this.buttonHelp);
			this.Controls.Add(this.dataGridViewList);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MinimumSize = new System.Drawing.Size(477, 173);
			this.Name = "FormVidiconInfo";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "摄像机管理";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.Activated += new System.EventHandler(this.FormVidiconInfo_Activated);
			this.Load += new System.EventHandler(this.FormVidiconInfo_Load);
			this.contextMenuStrip.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dataGridViewList)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		private void FormVidiconInfo_Load(object sender, System.EventArgs e)
		{
            // With KeyPreview set, key events reach the form before the focused control.
            KeyPreview = true;

            // Without modify permission, the modify and delete buttons and menu items are
            // disabled. Double-click, Enter and Delete all check the button's Enabled flag, so
            // they are blocked too.
            if (FormMain.currentStaffModifyPermission == false)
            {
                buttonModify.Enabled = false;
                buttonDelete.Enabled = false;
                删除ToolStripMenuItem.Enabled = false;
                修改ToolStripMenuItem.Enabled = false;
            }

            // Repaints first so the grid has its final size before the column widths are fitted.
            this.Refresh();
            ClassLibraryCommon.ClassInterface.ResizeDataGridView(ref dataGridViewList);            
        }

        private void FormVidiconInfo_Activated(object sender, System.EventArgs e)
        {
            // Loading is deferred to the first activation, so the form is already on screen behind
            // the wait message. CurrentCPU must be read here, before the user can open the edit
            // dialog or delete a row.
            if (FirstActive == true)
            {
                FirstActive = false;

                this.Refresh();              

                CurrentCPU = ClassLibraryCommon.ClassData.GetComputerSN();

                
                // Buttons are disabled while loading. EnableButtons(true) then restores modify and
                // delete only when the user has permission.
                EnableButtons(false);
                ClassWaitMessage f = new ClassWaitMessage("正在装载数据，请稍候......");              
                f.Show();                               
                // Runs synchronously on the UI thread between showing and hiding the wait message.
                RefreshVidiconIDList();               
                f.Hide();
                EnableButtons(true);
               
                dataGridViewList.Focus();
            }
        }


		private void buttonNew_Click(object sender, System.EventArgs e)
		{			
            // An empty ID is passed for a new camera. This form and the computer serial are passed
            // along as well.
            FormInputVidiconInfo f = new FormInputVidiconInfo(this, "",CurrentCPU);			
			f.ShowDialog(this);
            dataGridViewList.Focus();
		}

		private void buttonModify_Click(object sender, System.EventArgs e)
		{
			if(dataGridViewList.CurrentRow != null)
			{
				// Reads the camera ID from the row of the current cell, then trims surrounding
				// spaces before passing it to the dialog.
				string VidiconID = dataGridViewList["摄像机机身编号", dataGridViewList.CurrentCellAddress.Y].Value as string;
				VidiconID = VidiconID.Trim();

				FormInputVidiconInfo f = new FormInputVidiconInfo(this, VidiconID,CurrentCPU);
				f.ShowDialog(this);

                dataGridViewList.Focus();
			}
			else
			{
				MessageBox.Show(this, "请先选择需要修改的摄像机编号。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
		}

		private void buttonDelete_Click(object sender, System.EventArgs e)
		{
			if(dataGridViewList.CurrentRow != null)
			{
				// Column 0 is the camera ID column, by the order the columns were added to the
				// grid.
				string VidiconID = dataGridViewList[0, dataGridViewList.CurrentCellAddress.Y].Value as string;
				VidiconID = VidiconID.Trim();

				if(MessageBox.Show(this, "是否删除摄像机编号 “" + VidiconID + "” 的等级信息？", "请确认删除", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
				{
					this.Refresh();
                    DeleteVidiconID(VidiconID);
				}
			}
			else
			{
				MessageBox.Show(this, "请先选择需要删除的摄像机编号。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
		}

		/// <summary>
		/// The steps run in this order: delete from the store, drop the row from DS, rewrite the
		/// config file. A failure to write the config is only reported and does not undo the
		/// delete. If the store delete fails, an error code is appended and DS is left unchanged.
		/// </summary>
		private void DeleteVidiconID(string VidiconID)
		{
			string ErrorString = "";
            ClassWaitMessage f = new ClassWaitMessage("正在删除数据，请稍候......");
			f.Show();
			if(FormMain.Video.Delete(VidiconID, ref ErrorString) == true)
			{
                f.Hide();
                				
				DeleteDS(VidiconID);

                //重写监控设备配置文件（包括本次删除的）给开机自动启动参考
                if (!updateDevInfoToXML(ref ErrorString))
                {
                    MessageBox.Show(ErrorString, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }

				// After RemoveAt, the row the grid now reports as current is highlighted. When the
				// list is empty this is -1, and the check skips it.
				int CurrentRow = dataGridViewList.CurrentCellAddress.Y;
				if(CurrentRow >=0)
				{
					dataGridViewList.Rows[CurrentRow].Selected = true;
				}
			}
			else
			{
                f.Hide();
				ErrorString = ErrorString + "错误代码：0701161815。删除监控设备信息失败。\n";
				MessageBox.Show(this, ErrorString, "删除监控设备信息失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
		}

		private void buttonClose_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		public void RefreshVidiconIDList()
		{
			string ErrorString = "";
			if(FormMain.Video.LoadVideoList(ref ErrorString) == true)
			{
				// Turning off auto-generation keeps only the four designer columns, bound by
				// DataPropertyName, even though the table holds more fields such as password and
				// save path.
				dataGridViewList.AutoGenerateColumns = false;

                DS.Clear();
				// Copy gives DS its own rows, so later local edits do not reach
				// FormMain.Video.VideoListDS. DataMember names table 0 so the grid binds to that
				// table.
				DS = FormMain.Video.VideoListDS.Copy();
				dataGridViewList.DataSource = DS;
				dataGridViewList.DataMember = DS.Tables[0].TableName;			
			}
			else
			{
                // If loading fails, the grid keeps whatever DS held before.
                ErrorString = ErrorString + "错误代码：0701161816。装载监控设备信息列表失败。\n";
				MessageBox.Show(this, ErrorString, "装载监控设备信息列表失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
		}

		/// <summary>
		/// Disabling turns off every button. Enabling turns modify and delete back on only with
		/// permission, so this never undoes what Load disabled. Help and Close always follow State.
		/// </summary>
		private void EnableButtons(bool State)
		{
            buttonNew.Enabled = State;
            if (State == false)
            {
                buttonModify.Enabled = State;
                buttonDelete.Enabled = State;
            }
            else
            {
                if (FormMain.currentStaffModifyPermission == true)
                {
                    buttonModify.Enabled = State;
                    buttonDelete.Enabled = State;
                }
            }
            buttonHelp.Enabled = State;
			buttonClose.Enabled = State;			
		}

		/// <summary>
		/// Compares IDs in column 0 without regard to case, so "cam1" matches "CAM1". The first
		/// match becomes the current cell; with no match the selection is left as it was.
		/// </summary>
		public void SelectRow(string VidiconID)
		{
            for (int i = 0; i < dataGridViewList.RowCount; i++)
			{
                if (VidiconID.ToUpper() == dataGridViewList[0, i].Value.ToString().ToUpper())
				{
                    dataGridViewList.CurrentCell = dataGridViewList[0, i];
					return;
				}
			}
		}

		private void dataGridViewList_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// A right-click on a row shows the modify and delete items (indexes 1 and 2 in the
			// menu order) and moves the current cell there unless the row is already selected. A
			// right-click on blank space leaves only the add item.
			if(e.Button == MouseButtons.Right)
			{
				DataGridView.HitTestInfo HitTest1 = dataGridViewList.HitTest(e.X, e.Y);
				if(HitTest1.RowIndex >= 0)
				{
					contextMenuStrip.Items[1].Visible = true;
					contextMenuStrip.Items[2].Visible = true;

					if(dataGridViewList.Rows[HitTest1.RowIndex].Selected == false)
					{
						dataGridViewList.CurrentCell = dataGridViewList[0, HitTest1.RowIndex];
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
                DataGridView.HitTestInfo HitTest1 = dataGridViewList.HitTest(e.X, e.Y);
                // A left-click on a column header starts a sort, so the current key is remembered
                // here for dataGridViewList_Sorted.
                if ((HitTest1.Type == DataGridViewHitTestType.ColumnHeader) && (dataGridViewList.CurrentCell != null))
                {
                    CurrentKeyValue = dataGridViewList[0, dataGridViewList.CurrentCellAddress.Y].Value as string;
                }
            }
		}

		/// <summary>
		/// The three context menu items forward to the matching button handlers, so the permission
		/// checks and prompts stay in one place.
		/// </summary>
		private void 新增ToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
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

		private void dataGridViewList_CellDoubleClick(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
		{
			// RowIndex is -1 for a header double-click, which is ignored. The Enabled check
			// applies the permission rule.
			if((e.RowIndex >= 0) && (buttonModify.Enabled == true))
			{
				buttonModify_Click(sender, e);
			}
		}

		/// <summary>
		/// Enter modifies, Insert adds and Delete deletes. Enter and Delete go through the button
		/// Enabled flags, so users without permission can only add.
		/// </summary>
		private void dataGridViewList_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if(e.KeyCode == Keys.Return)
			{
				if(buttonModify.Enabled == true)
				{
					buttonModify_Click(sender, e);
				}
			}
			else if(e.KeyCode == Keys.Insert)
			{
				buttonNew_Click(sender, e);
			}
			else if(e.KeyCode == Keys.Delete)
			{
				if(buttonDelete.Enabled == true)
				{
					buttonDelete_Click(sender, e);
				}
			}
		}

		/// <summary>
		/// Handles Insert and Delete the same way as the grid handler, without Enter.
		/// </summary>
		private void FormVidiconID_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if(e.KeyCode == Keys.Insert)
			{
				buttonNew_Click(sender, e);
			}
			else if(e.KeyCode == Keys.Delete)
			{
				if(buttonDelete.Enabled == true)
				{
					buttonDelete_Click(sender, e);
				}
			}
		}

		public void AddDS(string VidiconID)
		{
            DataRow[] DataRows;
            // Single quotes are doubled as DataTable.Select requires: an ID of A'B becomes the
            // filter 摄像机机身编号='A''B'. A null ID becomes an empty filter value.
            string Expression = "摄像机机身编号='" + (VidiconID == null ? "" : VidiconID.Replace("'", "''")) + "'";
            DataRows = FormMain.Video.VideoListDS.Tables[0].Select(Expression);
            // Only the first match is imported. If the shared list has no such ID, DS is left
            // unchanged.
            if (DataRows.Length > 0)
            {
                DataRow DataRow1 = DataRows[0];
                DS.Tables[0].ImportRow(DataRow1);
            }
		}

        public void UpdateDS(string OldVidiconID, string VidiconID, string VidiconName, int WindowNumber, string SavePath, string AutoStartRecord, int FileTimeLength, string ClearMothed, int KeepTimeLength, int TotalSpace, string CPUID, string Abstract, string IP, int Port, string AccountName, string Password)
        {
			// Finds the first row whose ID equals OldVidiconID, ignoring case and surrounding
			// spaces. The ID column is overwritten as well, so this also handles a rename. With no
			// match nothing changes, and only DS is touched.
			for(int i = 0; i < DS.Tables[0].Rows.Count; i++)
			{	
				if(DS.Tables[0].Rows[i]["摄像机机身编号"].ToString().Trim().ToUpper() == OldVidiconID.Trim().ToUpper())
				{
					DS.Tables[0].Rows[i]["摄像机机身编号"] = VidiconID;
					DS.Tables[0].Rows[i]["摄像机名称"] = VidiconName;
					DS.Tables[0].Rows[i]["监控窗口号"] = WindowNumber;
					DS.Tables[0].Rows[i]["保存路径"] = SavePath;
					DS.Tables[0].Rows[i]["开机自动录像"] = AutoStartRecord;
					DS.Tables[0].Rows[i]["录像时间间隔"] = FileTimeLength;
					DS.Tables[0].Rows[i]["录像维护方式"] = ClearMothed;
					DS.Tables[0].Rows[i]["维护时间"] = KeepTimeLength;
					DS.Tables[0].Rows[i]["维护容量"] = TotalSpace;
					DS.Tables[0].Rows[i]["绑定的cpu号"] = CPUID;
					DS.Tables[0].Rows[i]["摄像机描述"] = Abstract;
                    DS.Tables[0].Rows[i]["内网IP"] = IP;
                    DS.Tables[0].Rows[i]["端口号"] = Port;
                    DS.Tables[0].Rows[i]["账户"] = AccountName;
                    DS.Tables[0].Rows[i]["密码"] = Password;
					return;
				}
			}
		}

		public void DeleteDS(string VidiconID)
		{
			// Uses the same case- and space-insensitive comparison as UpdateDS and removes only
			// the first match. Returning straight away also avoids walking on after RemoveAt has
			// shifted the row indexes.
			for(int i = 0; i < DS.Tables[0].Rows.Count; i++)
			{	
				if(DS.Tables[0].Rows[i]["摄像机机身编号"].ToString().Trim().ToUpper() == VidiconID.Trim().ToUpper())
				{
					DS.Tables[0].Rows.RemoveAt(i);				
					return;
				}
			}
		}

        private void dataGridViewList_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            // Width changes made by ResizeDataGridView itself, or during a resize, are ignored.
            if (Layoutting == false)
            {
                Layoutting = true;
                ClassLibraryCommon.ClassInterface.ResizeDataGridView(ref dataGridViewList);
                Layoutting = false;
            }
        }

        private void dataGridViewList_Sorted(object sender, System.EventArgs e)
        {
            SetListFoucs();
        }

        /// <summary>
        /// Uses an exact, case-sensitive match on column 0. If no row matches CurrentKeyValue, the
        /// current cell is whatever the grid chose after sorting.
        /// </summary>
        private void SetListFoucs()
        {
            for (int i = 0; i < dataGridViewList.RowCount; i++)
            {
                if (dataGridViewList[0, i].Value.ToString() == CurrentKeyValue)
                {
                    dataGridViewList.CurrentCell = dataGridViewList[0, i];
                    break;
                }
            }
        }

        private void buttonHelp_Click(object sender, System.EventArgs e)
        {
            MessageBox.Show("帮助文档正在制作中，请随时关注浩莲网站。");
        }

        private void dataGridViewList_Resize(object sender, System.EventArgs e)
        {
            // Sets the guard so that the width changes made by this resize do not trigger a second
            // fit through ColumnWidthChanged.
            Layoutting = true;
            ClassLibraryCommon.ClassInterface.ResizeDataGridView(ref dataGridViewList);
            Layoutting = false;
        }

        /// <summary>
        /// The tip goes 20 px right of and below the last pointer position. It shows the Alt key
        /// marked by &amp; in the button text. For example, e.X 10 on buttonNew (Left 7) gives
        /// MouseX 17 and a tip Left of 37.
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

        private void buttonNew_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // Y is not offset by the button's Top. This only lines up because every button sits
            // near the top of the form at Top 12: e.Y 5 puts the tip at Top 25.
            MouseX = e.X + buttonNew.Left;
            MouseY = e.Y;
        }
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

        private void buttonModify_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            MouseX = e.X + buttonModify.Left;
            MouseY = e.Y;
        }

        private void buttonDelete_MouseHover(object sender, System.EventArgs e)
        {
            labelKeyTip.Left = MouseX + 20;
            labelKeyTip.Top = MouseY + 20;
            labelKeyTip.Text = "Alt+D";
            labelKeyTip.Show();
        }

        private void buttonDelete_MouseLeave(object sender, System.EventArgs e)
        {
            labelKeyTip.Hide();
        }

        private void buttonDelete_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            MouseX = e.X + buttonDelete.Left;
            MouseY = e.Y;
        }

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

        private void buttonHelp_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            MouseX = e.X + buttonHelp.Left;
            MouseY = e.Y;
        }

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

        private void buttonClose_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // The 64 px shift keeps the 56 px tip inside the form near the right edge. With the
            // designer layout and e.X 80, MouseX is 618+80-64 = 634, so the tip spans 654 to 710
            // within the 713 wide client area. Without the shift it would start at 718.
            MouseX = e.X + buttonClose.Left-64;
            MouseY = e.Y;
        }

        //重新创建监控设备的配置文件，添加了帮助他参考的开机自动启动监控标签。修改，删除，更新时都需要重新创建。
        public bool updateDevInfoToXML(ref string errStr)
        {
            // ret changes only in the catch. A failed Write returns false at once, with errStr as
            // ClassXML.Write left it.
            bool ret = true;
            int TotalNum = 0;

            string thisCPU = CurrentCPU;
            try
            {
                for (int i = 0; i < FormMain.Video.VideoListDS.Tables[0].Rows.Count; i++)
                {
                    // Only rows marked "是" for auto-record and bound to this computer's CPU are
                    // written. Each one gets the next number N, so the second matching row writes
                    // DevType2, KinescopeID2 and so on.
                    if (FormMain.Video.VideoListDS.Tables[0].Rows[i]["开机自动录像"].ToString() == "是" && FormMain.Video.VideoListDS.Tables[0].Rows[i]["绑定的cpu号"].ToString() == thisCPU)
                    {
                        TotalNum = TotalNum + 1;                             
                       
                        if (!ClassLibraryCommon.ClassXML.Write(FormMain.AppConfigFileName, true, "DevCompany" + TotalNum.ToString(), "", ref errStr)) return false;                       
                        if (!ClassLibraryCommon.ClassXML.Write(FormMain.AppConfigFileName, false, "DevType" + TotalNum.ToString(), FormMain.Video.VideoListDS.Tables[0].Rows[i]["设备类型"].ToString(), ref errStr)) return false;                        
                        if (!ClassLibraryCommon.ClassXML.Write(FormMain.AppConfigFileName, false, "KinescopeType" + TotalNum.ToString(), FormMain.Video.VideoListDS.Tables[0].Rows[i]["录像模式"].ToString(), ref errStr)) return false;

                        // The ID, IP, port, account and password are passed through DataEncode
                        // before writing. The other values are written as their plain ToString
                        // text.
                        if (!ClassLibraryCommon.ClassXML.Write(FormMain.AppConfigFileName, false, "KinescopeID" + TotalNum.ToString(), ClassLibraryCommon.ClassData.DataEncode(FormMain.Video.VideoListDS.Tables[0].Rows[i]["摄像机机身编号"].ToString()), ref errStr)) return false;                        
                        if (!ClassLibraryCommon.ClassXML.Write(FormMain.AppConfigFileName, false, "KinescopeName" + TotalNum.ToString(), FormMain.Video.VideoListDS.Tables[0].Rows[i]["摄像机名称"].ToString(), ref errStr)) return false;
                        if (!ClassLibraryCommon.ClassXML.Write(FormMain.AppConfigFileName, false, "KinescopeSavePath" + TotalNum.ToString(), FormMain.Video.VideoListDS.Tables[0].Rows[i]["保存路径"].ToString(), ref errStr)) return false;
                        if (!ClassLibraryCommon.ClassXML.Write(FormMain.AppConfigFileName, false, "KinescopeTimeInterval" + TotalNum.ToString(), FormMain.Video.VideoListDS.Tables[0].Rows[i]["录像时间间隔"].ToString(), ref errStr)) return false;

                        if (!ClassLibraryCommon.ClassXML.Write(FormMain.AppConfigFileName, false, "KinescopeMaintenanceType" + TotalNum.ToString(), FormMain.Video.VideoListDS.Tables[0].Rows[i]["录像维护方式"].ToString(), ref errStr)) return false;
                        if (!ClassLibraryCommon.ClassXML.Write(FormMain.AppConfigFileName, false, "KinescopeMaintenanceTime" + TotalNum.ToString(), FormMain.Video.VideoListDS.Tables[0].Rows[i]["维护时间"].ToString(), ref errStr)) return false;
                        if (!ClassLibraryCommon.ClassXML.Write(FormMain.AppConfigFileName, false, "KinescopeMaintenanceCapacity" + TotalNum.ToString(), FormMain.Video.VideoListDS.Tables[0].Rows[i]["维护容量"].ToString(), ref errStr)) return false;

                        if (!ClassLibraryCommon.ClassXML.Write(FormMain.AppConfigFileName, false, "KinescopeLocalIP" + TotalNum.ToString(), ClassLibraryCommon.ClassData.DataEncode(FormMain.Video.VideoListDS.Tables[0].Rows[i]["内网IP"].ToString()), ref errStr)) return false;
                        if (!ClassLibraryCommon.ClassXML.Write(FormMain.AppConfigFileName, false, "KinescopePort" + TotalNum.ToString(), ClassLibraryCommon.ClassData.DataEncode(FormMain.Video.VideoListDS.Tables[0].Rows[i]["端口号"].ToString()), ref errStr)) return false;
                        if (!ClassLibraryCommon.ClassXML.Write(FormMain.AppConfigFileName, false, "KinescopeAccount" + TotalNum.ToString(), ClassLibraryCommon.ClassData.DataEncode(FormMain.Video.VideoListDS.Tables[0].Rows[i]["账户"].ToString()), ref errStr)) return false;
                        if (!ClassLibraryCommon.ClassXML.Write(FormMain.AppConfigFileName, false, "KinescopePassword" + TotalNum.ToString(), ClassLibraryCommon.ClassData.DataEncode(FormMain.Video.VideoListDS.Tables[0].Rows[i]["密码"].ToString()), ref errStr)) return false;
                        if (!ClassLibraryCommon.ClassXML.Write(FormMain.AppConfigFileName, false, "KinescopeIsTurnImage" + TotalNum.ToString(), FormMain.Video.VideoListDS.Tables[0].Rows[i]["翻转图像"].ToString(), ref errStr)) return false;
                    }
                }
                // Written after the loop with the number of rows written, or 0 when none match, so
                // the count agrees with the highest numbered keys.
                if (!ClassLibraryCommon.ClassXML.Write(FormMain.AppConfigFileName, false, "TotalKinescope", TotalNum.ToString(), ref errStr)) return false;
            }
            catch
            {
                ret = false;
                errStr = errStr + "错误代码：0701281723。保存本地录像配置文件出错，重新登录系统可以解决此问题。如果还有问题请咨询浩莲客服。\n";
            }
            return ret;
        }

    }
}
