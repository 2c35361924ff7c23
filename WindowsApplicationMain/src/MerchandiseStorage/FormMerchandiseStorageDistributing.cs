/*
 * Shows how the stock of one merchandise item is spread over stores and warehouses. Load takes the
 * item id from FormMain.ChoosedMerchandiseID and shows its name. The first Activated event then
 * runs the Leave lookup by that id. Typing a short name or code and leaving the box (or pressing
 * Enter), or picking from the tree dialog behind "...", resolves an item, fills unit and category,
 * and calls RefreshList. RefreshList binds that item's balance rows in DS to the grid. The
 * Refreshed and Layoutting flags stop repeated lookups and re-entrant grid resizing.
 */
using System;
using System.Drawing;
using System.Media;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using ClassLibraryCommon;
using CrystalDecisions.Windows.Forms;
using System.Data.SqlClient;
using System.Data.Common;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.ReportSource;
using CrystalDecisions.Shared;
using Microsoft.Reporting.WinForms;

namespace WindowsApplicationMain.MerchandiseStorage
{
	/// <summary>
	/// FormMerchandiseStorageDistributing 的摘要说明。
	/// </summary>
	public class FormMerchandiseStorageDistributing : System.Windows.Forms.Form
	{
		/// <summary>
		/// 设计器变量。
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private TextBox textBoxMerchandiseShortName;
		private Button buttonSelectMerchandise;
		/// <summary>
		/// Starting category passed to the tree dialog; after a pick it is set to the chosen item's
		/// category, so the next dialog opens there.
		/// </summary>
		private string DefaultCategory="";
		private Label label4;
		private DataGridView dataGridViewMerchandiseList;
		private Button buttonClose;
		private Label label1;
		private TextBox textBoxUnit;
		private TextBox textBoxCategory;
		private Label label2;
        /// <summary>
        /// Activated fires on every activation; only the first one runs the automatic lookup.
        /// </summary>
        private bool FirstActived = true;
        /// <summary>
        /// Balance rows filled by RefreshList and bound to the grid; cleared when the tree dialog
        /// returns no item.
        /// </summary>
        private DataSet DS = new DataSet();
		/// <summary>
		/// When false, the Leave handler finds the row by operatingMerchandiseID instead of
		/// decoding the typed text; it is false only inside the first Activated call.
		/// </summary>
		private bool AllowDecode=true;
		private string operatingMerchandiseID="";
        /// <summary>
        /// True while ResizeDataGridView runs, so the width changes it causes do not start another
        /// resize.
        /// </summary>
        private bool Layoutting;
        /// <summary>
        /// Set after a successful lookup and reset by TextChanged, so leaving the box again without
        /// editing does not reload.
        /// </summary>
        private bool Refreshed = false; 
		private DataGridViewTextBoxColumn 仓库;
		/// <summary>
		/// Bound to the data column 数量余额, not to its own name.
		/// </summary>
		private DataGridViewTextBoxColumn 库存数量;
		private DataGridViewTextBoxColumn 金额余额;

		#region 构造和析构函数

		public FormMerchandiseStorageDistributing()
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
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormMerchandiseStorageDistributing));
			this.textBoxMerchandiseShortName = new System.Windows.Forms.TextBox();
			this.buttonSelectMerchandise = new System.Windows.Forms.Button();
			this.label4 = new System.Windows.Forms.Label();
			this.dataGridViewMerchandiseList = new System.Windows.Forms.DataGridView();
			this.仓库 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.库存数量 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.金额余额 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.buttonClose = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			this.textBoxUnit = new System.Windows.Forms.TextBox();
			this.textBoxCategory = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.dataGridViewMerchandiseList)).BeginInit();
			this.SuspendLayout();
			// 
			// textBoxMerchandiseShortName
			// 
			this.textBoxMerchandiseShortName.Location = new System.Drawing.Point(43, 13);
			this.textBoxMerchandiseShortName.Name = "textBoxMerchandiseShortName";
			this.textBoxMerchandiseShortName.Size = new System.Drawing.Size(309, 21);
			this.textBoxMerchandiseShortName.TabIndex = 10;
			this.textBoxMerchandiseShortName.Leave += new System.EventHandler(this.textBoxMerchandiseShortName_Leave);
			this.textBoxMerchandiseShortName.TextChanged += new System.EventHandler(this.textBoxMerchandiseShortName_TextChanged);
			this.textBoxMerchandiseShortName.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxMerchandiseShortName_KeyDown);
			// 
			// buttonSelectMerchandise
			// 
			this.buttonSelectMerchandise.Font = new System.Drawing.Font("宋体", 3.75F);
			this.buttonSelectMerchandise.Location = new System.Drawing.Point(358, 14);
			this.buttonSelectMerchandise.Name = "buttonSelectMerchandise";
			this.buttonSelectMerchandise.Size = new System.Drawing.Size(21, 20);
			this.buttonSelectMerchandise.TabIndex = 20;
			this.buttonSelectMerchandise.Text = "...";
			this.buttonSelectMerchandise.Click += new System.EventHandler(this.buttonSelectMerchandise_Click);
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(8, 17);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(29, 12);
			this.label4.TabIndex = 83;
			this.label4.Text = "商品";
			this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// dataGridViewMerchandiseList
			// 
			this.dataGridViewMerchandiseList.AllowUserToAddRows = false;
			this.dataGridViewMerchandiseList.AllowUserToDeleteRows = false;
			dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
			dataGridViewCellStyle1.FormatProvider = new System.Globalization.CultureInfo("zh-CN");
			this.dataGridViewMerchandiseList.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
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
            this.仓库,
            this.库存数量,
            this.金额余额});
			this.dataGridViewMerchandiseList.Location = new System.Drawing.Point(8, 68);
			this.dataGridViewMerchandiseList.Name = "dataGridViewMerchandiseList";
			this.dataGridViewMerchandiseList.ReadOnly = true;
			this.dataGridViewMerchandiseList.RowTemplate.Height = 23;
			this.dataGridViewMerchandiseList.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.dataGridViewMerchandiseList.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.dataGridViewMerchandiseList.Size = new System.Drawing.Size(465, 430);
			this.dataGridViewMerchandiseList.TabIndex = 60;
			this.dataGridViewMerchandiseList.Text = "dataGridView2";
			this.dataGridViewMerchandiseList.ColumnWidthChanged += new System.Windows.Forms.DataGridViewColumnEventHandler(this.dataGridViewMerchandiseList_ColumnWidthChanged);
			// 
			// 仓库
			// 
			this.仓库.DataPropertyName = "仓库";
			dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle3.FormatProvider = new System.Globalization.CultureInfo("zh-CN");
			this.仓库.DefaultCellStyle = dataGridViewCellStyle3;
			this.仓库.HeaderText = "店铺/仓库";
			this.仓库.Name = "仓库";
			this.仓库.ReadOnly = true;
			// 
			// 库存数量
			// 
			this.库存数量.DataPropertyName = "数量余额";
			dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
			dataGridViewCellStyle4.Format = "0.########";
			dataGridViewCellStyle4.FormatProvider = new System.Globalization.CultureInfo("zh-CN");
			this.库存数量.DefaultCellStyle = dataGridViewCellStyle4;
			this.库存数量.FillWeight = 70F;
			this.库存数量.HeaderText = "库存数量";
			this.库存数量.Name = "库存数量";
			this.库存数量.ReadOnly = true;
			this.库存数量.Width = 70;
			// 
			// 金额余额
			// 
			this.金额余额.DataPropertyName = "金额余额";
			dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
			dataGridViewCellStyle5.Format = "C2";
			dataGridViewCellStyle5.FormatProvider = new System.Globalization.CultureInfo("zh-CN");
			dataGridViewCellStyle5.NullValue = null;
			this.金额余额.DefaultCellStyle = dataGridViewCellStyle5;
			this.金额余额.HeaderText = "库存金额";
			this.金额余额.Name = "金额余额";
			this.金额余额.ReadOnly = true;
			// 
			// buttonClose
			// 
			this.buttonClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonClose.Location = new System.Drawing.Point(385, 12);
			this.buttonClose.Name = "buttonClose";
			this.buttonClose.Size = new System.Drawing.Size(88, 23);
			this.buttonClose.TabIndex = 40;
			this.buttonClose.Text = "关闭";
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(8, 45);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(29, 12);
			this.label1.TabIndex = 87;
			this.label1.Text = "单位";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// textBoxUnit
			// 
			this.textBoxUnit.Enabled = false;
			this.textBoxUnit.Location = new System.Drawing.Point(43, 41);
			this.textBoxUnit.Name = "textBoxUnit";
			this.textBoxUnit.Size = new System.Drawing.Size(70, 21);
			this.textBoxUnit.TabIndex = 30;
			this.textBoxUnit.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// textBoxCategory
			// 
			this.textBoxCategory.Enabled = false;
			this.textBoxCategory.Location = new System.Drawing.Point(181, 41);
			this.textBoxCategory.Name = "textBoxCategory";
			this.textBoxCategory.Size = new System.Drawing.Size(292, 21);
			this.textBoxCategory.TabIndex = 50;
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(119, 40);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(56, 23);
			this.label2.TabIndex = 90;
			this.label2.Text = "商品类别";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// FormMerchandiseStorageDistributing
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.buttonClose;
			this.ClientSize = new System.Drawing.Size(485, 509);
			this.Controls.Add(this.textBoxCategory);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.textBoxUnit);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.buttonClose);
			this.Controls.Add(this.dataGridViewMerchandiseList);
			this.Controls.Add(this.textBoxMerchandiseShortName);
			this.Controls.Add(this.buttonSelectMerchandise);
			this.Controls.Add(this.label4);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormMerchandiseStorageDistributing";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "商品库存分布";
			this.Activated += new System.EventHandler(this.FormMerchandiseStorageDistributing_Activated);
			this.Load += new System.EventHandler(this.FormMerchandiseStorageDistributing_Load);
			((System.ComponentModel.ISupportInitialize)(this.dataGridViewMerchandiseList)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
		#endregion


		#region FormMerchandiseStorageDistributing标准事件
		/// <summary>
		/// Makes no database query; the item lookup waits for the first Activated event so the form
		/// is already visible.
		/// </summary>
		private void FormMerchandiseStorageDistributing_Load(object sender, System.EventArgs e)
		{
            this.operatingMerchandiseID = FormMain.ChoosedMerchandiseID;
            this.textBoxMerchandiseShortName.Text = FormMain.MerchandiseInfo.GetMerchandiseShowName(this.operatingMerchandiseID);

            this.Layoutting = true;
            ClassInterface.ResizeDataGridView(ref this.dataGridViewMerchandiseList);
            this.Layoutting = false;
            
            // Control.Refresh only repaints the form; the grid data comes from RefreshList.
            this.Refresh();
		}

		private void FormMerchandiseStorageDistributing_Activated(object sender, System.EventArgs e)
		{
			if (this.FirstActived)
			{
				this.FirstActived=false;
				string TempShortName=this.textBoxMerchandiseShortName.Text.Trim();
				if(TempShortName!="")
				{
					// Looks the item up by the id already taken from FormMain, not by decoding the
					// displayed name text.
					this.AllowDecode=false;
					this.textBoxMerchandiseShortName_Leave(sender,e);
					this.AllowDecode=true;
					this.buttonClose.Focus();
				}
				else
				{
					this.textBoxMerchandiseShortName.Focus();
				}
			}
		}


		#endregion

		#region 查找商品

		/// <summary>
		/// Resolves the typed short name or code to an item, fills unit and category, and lists its
		/// storage. It does nothing when Refreshed is set, or when focus moved to Close or "...",
		/// so those buttons work without a validation prompt. Each failure (empty text, over 200
		/// characters, list load failure, no match) shows a message and returns without changing
		/// the grid.
		/// </summary>
		private void textBoxMerchandiseShortName_Leave(object sender, System.EventArgs e)
		{
            if (this.Refreshed == false)
            {
                string ErrorMessage = "";

                if (!((this.ActiveControl == this.buttonClose) || (this.ActiveControl == this.buttonSelectMerchandise)))
                {
                    string ShortName = this.textBoxMerchandiseShortName.Text.Trim();
                    if (ShortName != "")
                    {
                        if (ClassData.CheckStringLength(ShortName, 200, "商品名称或编码", ref ErrorMessage))
                        {
                            ClassWaitMessage ClassWaitMessageInstance = new ClassWaitMessage("正在装载数据，请稍候......");
                            ClassWaitMessageInstance.Show();
                            // The merchandise list must be loaded before MerchandiseListDS or the
                            // decode is used.
                            if (FormMain.MerchandiseInfo.MerchandiseListLoad("是", ref ErrorMessage))
                            {
                                DataRow dr = FormMain.MerchandiseInfo.MerchandiseListDS.Tables[0].NewRow();
                                if (this.AllowDecode)
                                {
                                    dr = FormMain.MerchandiseInfo.MerchandiseListDecode(ShortName);
                                }
                                else
                                {
                                    dr = this.GetMerchandiseRow(this.operatingMerchandiseID);
                                }
                                ClassWaitMessageInstance.Hide();
                                if (dr != null)
                                {
                                    // The internal code from the row replaces whatever short name
                                    // or code was typed.
                                    this.operatingMerchandiseID = dr["商品内码"].ToString();
                                    // Setting Text fires TextChanged, which clears Refreshed, so
                                    // Refreshed must be set true after this line, as it is below.
                                    this.textBoxMerchandiseShortName.Text = FormMain.MerchandiseInfo.GetMerchandiseShowName(this.operatingMerchandiseID);
                                    string CategoryID = dr["商品类别"].ToString();
                                    string categoryFullName = FormMain.MerchandiseInfo.GetCategoryFullName(CategoryID);
                                    this.textBoxCategory.Text = categoryFullName;
                                    this.textBoxUnit.Text = dr["计量单位"].ToString();
                                    this.RefreshList();
                                    this.Refreshed = true ;
                                    return;
                                }
                                else
                                {
                                    // operatingMerchandiseID and the grid keep the previous item's
                                    // values; only unit and category are cleared.
                                    MessageBox.Show(this, "您输入的商品简称或编码无效，请核对后重新输入。", "商品简称或编码无效", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                    this.textBoxCategory.Text = "";
                                    this.textBoxUnit.Text = "";
                                    this.textBoxMerchandiseShortName.SelectAll();
                                    this.textBoxMerchandiseShortName.Focus();
                                    return;
                                }
                            }
                            else
                            {
                                ClassWaitMessageInstance.Hide();
                                ErrorMessage = ErrorMessage + "错误代码：0507181030。装载商品基本信息列表失败。\n";
                                MessageBox.Show(this, ErrorMessage, "装载商品基本信息列表失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                return;
                            }
                        }
                        else
                        {
                            MessageBox.Show(this, ErrorMessage, "商品简称无效", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            this.textBoxMerchandiseShortName.SelectAll();
                            this.textBoxMerchandiseShortName.Focus();
                            return;
                        }
                    }
                    else
                    {
                        MessageBox.Show(this, "商品简称不能为空，请输入商品的简称或编码。", "商品简称无效", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
            }
		}

		/// <summary>
		/// Picks an item from the tree dialog and lists its storage. An empty id means no choice
		/// was made, so the fields and DS are cleared. Refreshed stays false after the name text is
		/// set, so the name box decodes again the next time it loses focus.
		/// </summary>
		private void buttonSelectMerchandise_Click(object sender, EventArgs e)
		{
			string ErrorMessage="";
			this.operatingMerchandiseID=ChooseMerchandiseInTree(this.DefaultCategory,ref ErrorMessage);
			if(ErrorMessage=="")
			{
                if (this.operatingMerchandiseID != "")
                {
                    this.textBoxMerchandiseShortName.Text = FormMain.MerchandiseInfo.GetMerchandiseShowName(this.operatingMerchandiseID);

                    string unit = "";
                    // Updates DefaultCategory through the ref argument, so the next tree dialog
                    // opens in this item's category.
                    this.GetMerchandiseInfo(this.operatingMerchandiseID, ref this.DefaultCategory, ref unit);
                    string categoryFullName = FormMain.MerchandiseInfo.GetCategoryFullName(this.DefaultCategory);
                    this.textBoxCategory.Text = categoryFullName;
                    this.textBoxUnit.Text = unit;

                    this.RefreshList();
                }
                else
                {
                    this.textBoxCategory.Text = "";
                    this.textBoxUnit.Text = "";
                    this.DS.Clear();
                }
			}
            else
            {
                MessageBox.Show(this, ErrorMessage, "选择商品失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
		}

		/// <summary>
		/// Shows the tree dialog modally and reads the choice back from
		/// FormMain.ChoosedMerchandiseID after it closes. Returns an empty id, with an error code
		/// appended to ErrorMessage, when the merchandise list fails to load.
		/// </summary>
		private string ChooseMerchandiseInTree(string DefaultCategoryName, ref string ErrorMessage)
		{
			string ChoosedMerchandiseID="";

			if(FormMain.MerchandiseInfo.MerchandiseListLoad("是", ref  ErrorMessage))
			{
				FormChooseMerchandiseInTree FormChooseMerchandiseInTreeInstance=new FormChooseMerchandiseInTree(DefaultCategoryName, "");
				FormChooseMerchandiseInTreeInstance.ShowDialog(this);
				ChoosedMerchandiseID=FormMain.ChoosedMerchandiseID;
			}
			else
			{
				ErrorMessage=ErrorMessage+"错误代码：0605262050。装载商品基本信息列表失败。\n";
			}

			return ChoosedMerchandiseID;
		}

		/// <summary>
		/// Scans the loaded merchandise list for the id, ignoring case and surrounding spaces, and
		/// stops at the first match. When nothing matches, CategoryID and Unit keep their incoming
		/// values.
		/// </summary>
		private void GetMerchandiseInfo(string  merchandiseID, ref string CategoryID, ref string Unit)
		{
			for(int Counter=0; Counter<FormMain.MerchandiseInfo.MerchandiseListDS.Tables[0].Rows.Count; Counter++)
			{
				if(FormMain.MerchandiseInfo.MerchandiseListDS.Tables[0].Rows[Counter]["商品内码"].ToString().Trim().ToUpper()==merchandiseID.Trim().ToUpper())
				{
					CategoryID=FormMain.MerchandiseInfo.MerchandiseListDS.Tables[0].Rows[Counter]["商品类别"].ToString();
					Unit=FormMain.MerchandiseInfo.MerchandiseListDS.Tables[0].Rows[Counter]["计量单位"].ToString();
					break;
				}
			}

		}

		#endregion


		#region 所有库存分布

		/// <summary>
		/// Loads the balance rows for operatingMerchandiseID into DS and binds the first table to
		/// the grid. Zero rows gets an information message rather than an error.
		/// </summary>
		private void RefreshList()
        {
            string ErrorMessage = "";
            string ShowName = FormMain.MerchandiseInfo.GetMerchandiseShowName(this.operatingMerchandiseID);

            ClassWaitMessage ClassWaitMessageInstance = new ClassWaitMessage("正在装载数据，请稍候......");
            ClassWaitMessageInstance.Show();
            if (FormMain.MerchandiseStorage.GetMerchandiseStorageBalanceList(this.operatingMerchandiseID, ref this.DS, ref ErrorMessage))
            {
                // Only the three designed columns are shown, matched to data by their
                // DataPropertyName.
                this.dataGridViewMerchandiseList.AutoGenerateColumns = false;
                this.dataGridViewMerchandiseList.DataSource = DS;
                this.dataGridViewMerchandiseList.DataMember = DS.Tables[0].TableName;
                ClassWaitMessageInstance.Hide();
                if (this.dataGridViewMerchandiseList.Rows.Count == 0)
                {
                    MessageBox.Show(this, "商品 “" + ShowName + "” 目前在所有仓库都没有库存。", "装载商品库存信息失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            else
            {
                ClassWaitMessageInstance.Hide();
                MessageBox.Show(this, ErrorMessage, "装载商品库存信息失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
		}

		#endregion

        /// <summary>
        /// The Layoutting check stops the widths set by ResizeDataGridView from starting another
        /// resize.
        /// </summary>
        private void dataGridViewMerchandiseList_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            if (!this.Layoutting)
            {
                this.Layoutting = true;
                ClassInterface.ResizeDataGridView(ref this.dataGridViewMerchandiseList);
                this.Layoutting = false;
            }
        }

        private void textBoxMerchandiseShortName_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                // Enter runs the same lookup as leaving the box; on success Refreshed stops a
                // second load when focus later leaves.
                this.textBoxMerchandiseShortName_Leave(sender, e);
            }
        }

        private void textBoxMerchandiseShortName_TextChanged(object sender, EventArgs e)
        {
            this.Refreshed = false;
        }

        /// <summary>
        /// Returns the first row whose 商品内码 equals the id, or null. Single quotes are doubled for
        /// the DataTable.Select filter, so an id O'B gives 商品内码='O''B'. A null id is searched as an
        /// empty string.
        /// </summary>
        private DataRow GetMerchandiseRow(string MerchandiseID)
        {
            DataRow dr = null;

            string ExpressionString = "商品内码='" + (MerchandiseID ?? "").Replace("'", "''") + "'";
            DataRow[] RowCollection = FormMain.MerchandiseInfo.MerchandiseListDS.Tables[0].Select(ExpressionString);
            if (RowCollection.Length > 0)
            {
                dr = RowCollection[0];
            }

            return dr;
        }		

	}
}
