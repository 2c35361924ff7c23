/*
 * Edits one return-out slip: a header (number, vendor, date, handler, total, memo) and a read-only
 * grid of its item rows. Header values come from row OperatingBorrowReturnRow of
 * FormMain.MerchandiseBorrowReturn.BorrowReturnListDS, and the items come from BorrowReturnDetail
 * at that same index, copied into the local DS that the grid shows. Load finds that row, and the
 * first Activated loads the staff and vendor lists, shows the slip and snapshots it; later steps
 * depend on that order. Saving validates with CheckData, then SaveBorrowReturnBaseInfo inserts or
 * updates the header; adding or editing an item saves the header first and then opens the item
 * dialog, which receives this form and its public AddDS, UpdateDS, DeleteDS, SelectRow and
 * SetMoneyText. The flags DataModified, BorrowReturnBaseInfoSaved and AllDataSaved decide on close
 * whether to ask, whether to delete an auto-saved new header, and whether to restore an edited
 * slip from the snapshot.
 */
using System;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Data.SqlClient;
using WindowsApplicationMain.Report;
using ClassLibraryCommon;
using Microsoft.Reporting.WinForms;

namespace WindowsApplicationMain.MerchandiseBorrowReturn
{
	/// <summary>
	/// 还出单信息窗口类。
	/// </summary>
	public class FormInputMerchandiseBorrowReturn : Form
	{
		/// <summary>
		/// Designer container for non-visual components such as the context menu; Dispose releases
		/// it.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.TextBox textBoxMemo;
		private Label label1;
		private Button buttonModifyDetail;
		private TextBox textBoxMoney;
		private DateTimePicker dateTimePickerBorrowReturnDate;
		private ContextMenuStrip contextMenuStrip;
		/// <summary>
		/// The three menu items are Items[0], Items[1] and Items[2] of contextMenuStrip, in this
		/// order, and dataGridView_MouseDown shows or hides them by those indexes.
		/// </summary>
		private ToolStripMenuItem 新增还出商品ToolStripMenuItem;
		private ToolStripMenuItem 修改还出商品ToolStripMenuItem;
		private ToolStripMenuItem 删除还出商品ToolStripMenuItem;
		private Button buttonCalc;
		private Button buttonManagementStaff;
		private Label labelKeyTip;
		private Button buttonPrintPreview;
		private CheckBox checkBoxKeepInfo;
		private Button buttonManagementVendor;
		private Button buttonCheckBorrowReturnIDDup;
		private Label label4;
		private Button buttonPrint;
		private ComboBox comboBoxVendor;
		private Label labelBorrowReturnID;
		private GroupBox groupBoxBaseInfo;
		private Label labelBorrowReturnDate;
		private Label label6;
		private ComboBox comboBoxStaff;
		private Label label3;
		private TextBox textBoxBorrowReturnID;
		private Button buttonNewBorrowReturnID;
		private Button buttonCancel;
		private Label labelTitle;
		private DataGridView dataGridView;
		private Button buttonDeleteDetail;
		private Button buttonSaveClose;
		private Button buttonSaveNew;
		private GroupBox groupBoxDetailInfo;
		private Button buttonNewDetail;
		/// <summary>
		/// Column order matters: 单内序号 is column index 0 and 商品名称 is index 1, and several handlers
		/// read cells by those indexes rather than by name.
		/// </summary>
		private DataGridViewTextBoxColumn 单内序号;
		private DataGridViewTextBoxColumn 商品名称;
		private DataGridViewTextBoxColumn 计量单位;
		private DataGridViewTextBoxColumn 还出单价;
		private DataGridViewTextBoxColumn 还出数量;
		private DataGridViewTextBoxColumn 金额;
		private DataGridViewTextBoxColumn 仓库;
		/// <summary>
		/// The borrow slip number and its 单内序号 are read by column name when an item is opened for
		/// editing and passed to the item dialog.
		/// </summary>
		private DataGridViewTextBoxColumn 借入单编号;
		private DataGridViewTextBoxColumn 借入单单内序号;

		/// <summary>
		/// 获取或设置数据是否被修改过。
		/// </summary>
		public bool DataModified = false;
		/// <summary>
		/// 当前还出单基本信息是否已经保存过。用于自动保存功能。
		/// </summary>
		private bool BorrowReturnBaseInfoSaved = true;
		/// <summary>
		/// 模式是否切换到最新数据上来。
		/// </summary>
		private bool FirstActive = true;
		/// <summary>
		/// Set only after save-and-close succeeds; FormClosing then skips every discard prompt and
		/// cleanup.
		/// </summary>
		private bool AllDataSaved = false;
		/// <summary>
		/// The grid's own copy of the detail table. RefreshDetail, UpdateDS and DeleteDS replace it
		/// with a fresh copy, and AddDS appends one imported row to it.
		/// </summary>
		private DataSet DS = new DataSet();
		/// <summary>
		/// 获取或设置当前操作的还出单编号。
		/// </summary>
		public string OperatingBorrowReturnID;
		/// <summary>
		/// 获取或设置当前操作的还出单在全局模块级数据源中的行号。
		/// </summary>
		public int OperatingBorrowReturnRow = -1;
		/// <summary>
		/// Built again by generateFrmSPHCD before each print or preview, so it always reflects the
		/// fields at that moment; it is null until the first build.
		/// </summary>
		private WindowsApplicationMain.Report.TALREFENReport.WinForm.FormSPHCDPrint frmSPHCDReportPreview = null;
		private PrintReport printJRD;
		/// <summary>
		/// The backup fields hold the header values captured when an existing slip is opened.
		/// Cancel writes them back.
		/// </summary>
		private string BackupBorrowReturnID = "";
		private string BackupVendor = "";
		private string BackupStaff = "";
		private string ReturnState = "";
		private string BackupMemo = "";
		/// <summary>
		/// Holds the item count and a copy of the detail table taken when an existing slip is
		/// opened. DetailModified compares against it, and RestoreBorrowReturn re-adds its rows.
		/// </summary>
		private ClassLibraryOperation.MerchandiseBorrow.ClassMerchandiseBorrowReturnDetail BackupBorrowReturnDetailItem = new ClassLibraryOperation.MerchandiseBorrow.ClassMerchandiseBorrowReturnDetail();
		/// <summary>
		/// 操作模式。
		/// </summary>
		private string RunningMode = "";
		/// <summary>
		/// The number of the header written by the last successful save. FormClosing deletes this
		/// header when a new slip is abandoned.
		/// </summary>
		private string SavedBorrowReturnID = "";
		/// <summary>
		/// Set only by the first constructor; the reference constructor leaves it null.
		/// </summary>
		private FormMerchandiseBorrowReturn ParentWindow;
		/// <summary>
		/// True while code resizes grid columns, so the width-change handler does not recurse.
		/// </summary>
		private bool Layoutting = false;
		/// <summary>
		/// 调整记录位置的关键字。
		/// </summary>
		private int CurrentKeyValue = 0;
		/// <summary>
		/// The last mouse position over a button, in form coordinates, used to place the shortcut
		/// tip.
		/// </summary>
		private int MouseX = 0;
		/// <summary>
		/// For buttons inside a group box, MouseY also includes that group box's Top offset, so
		/// both values are in form coordinates.
		/// </summary>
		private int MouseY = 0;
		/// <summary>
		/// Captured by BackupBorrowReturn together with BackupMoney and written back by
		/// RestoreBorrowReturn.
		/// </summary>
		private DateTime BackupBorrowReturnDate;
		private decimal BackupMoney;

		/// <summary>
		/// 是否参照入库单方式打开还出单：为了支持库存调入。
		/// </summary>
		private bool isREFReturn = false;

		/// <summary>
		/// 使用还出记录录入还出单信息窗口。
		/// </summary>
		public FormInputMerchandiseBorrowReturn(FormMerchandiseBorrowReturn SW, string BorrowReturnID)
		{
			//
			// Windows 窗体设计器支持所必需的
			//
			InitializeComponent();

			// With a parent window, header saves, restores and cleanup on close also update its
			// list.
			this.ParentWindow = SW;
			// An empty string marks a new slip; Load and Activated test against "" to choose
			// between new and edit mode.
			OperatingBorrowReturnID = BorrowReturnID;
		}
		/// <summary>
		/// 参照还出记录录入还出单信息窗口
		/// </summary>
		public FormInputMerchandiseBorrowReturn(string BorrowReturnID, bool isRefReturn)
		{
			InitializeComponent();
			// ParentWindow stays null here, so header saves neither update a parent list nor
			// refresh OperatingBorrowReturnRow.
			OperatingBorrowReturnID = BorrowReturnID;
			// Read once, in the first activation, to open the given number as a new slip with a
			// fixed vendor.
			this.isREFReturn = isRefReturn;
		}

		/// <summary>
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Only the designer container is disposed here; the report preview form and the wait
			// messages are not tracked by it.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows 窗体设计器生成的代码
		/// <summary>
		/// 设计器支持所需的方法。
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormInputMerchandiseBorrowReturn));
			this.textBoxMemo = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.buttonModifyDetail = new System.Windows.Forms.Button();
			this.textBoxMoney = new System.Windows.Forms.TextBox();
			this.dateTimePickerBorrowReturnDate = new System.Windows.Forms.DateTimePicker();
			this.contextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.新增还出商品ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.修改还出商品ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.删除还出商品ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.buttonCalc = new System.Windows.Forms.Button();
			this.buttonManagementStaff = new System.Windows.Forms.Button();
			this.labelKeyTip = new System.Windows.Forms.Label();
			this.buttonPrintPreview = new System.Windows.Forms.Button();
			this.checkBoxKeepInfo = new System.Windows.Forms.CheckBox();
			this.buttonManagementVendor = new System.Windows.Forms.Button();
			this.buttonCheckBorrowReturnIDDup = new System.Windows.Forms.Button();
			this.label4 = new System.Windows.Forms.Label();
			this.buttonPrint = new System.Windows.Forms.Button();
			this.comboBoxVendor = new System.Windows.Forms.ComboBox();
			this.labelBorrowReturnID = new System.Windows.Forms.Label();
			this.groupBoxBaseInfo = new System.Windows.Forms.GroupBox();
			this.labelBorrowReturnDate = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.comboBoxStaff = new System.Windows.Forms.ComboBox();
			this.label3 = new System.Windows.Forms.Label();
			this.textBoxBorrowReturnID = new System.Windows.Forms.TextBox();
			this.buttonNewBorrowReturnID = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.labelTitle = new System.Windows.Forms.Label();
			this.dataGridView = new System.Windows.Forms.DataGridView();
			this.单内序号 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.商品名称 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.计量单位 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.还出单价 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.还出数量 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.金额 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.仓库 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.借入单编号 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.借入单单内序号 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.buttonDeleteDetail = new System.Windows.Forms.Button();
			this.buttonSaveClose = new System.Windows.Forms.Button();
			this.buttonSaveNew = new System.Windows.Forms.Button();
			this.groupBoxDetailInfo = new System.Windows.Forms.GroupBox();
			this.buttonNewDetail = new System.Windows.Forms.Button();
			this.contextMenuStrip.SuspendLayout();
			this.groupBoxBaseInfo.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dataGridView)).BeginInit();
			this.groupBoxDetailInfo.SuspendLayout();
			this.SuspendLayout();
			// 
			// textBoxMemo
			// 
			this.textBoxMemo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.textBoxMemo.Location = new System.Drawing.Point(51, 199);
			this.textBoxMemo.Name = "textBoxMemo";
			this.textBoxMemo.Size = new System.Drawing.Size(603, 21);
			this.textBoxMemo.TabIndex = 140;
			this.textBoxMemo.Leave += new System.EventHandler(this.textBoxMemo_Leave);
			this.textBoxMemo.TextChanged += new System.EventHandler(this.textBoxMemo_TextChanged);
			// 
			// label1
			// 
			this.label1.BackColor = System.Drawing.SystemColors.Window;
			this.label1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.label1.Location = new System.Drawing.Point(9, 199);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(45, 21);
			this.label1.TabIndex = 23;
			this.label1.Text = "备注";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// buttonModifyDetail
			// 
			this.buttonModifyDetail.Location = new System.Drawing.Point(195, 226);
			this.buttonModifyDetail.Name = "buttonModifyDetail";
			this.buttonModifyDetail.Size = new System.Drawing.Size(119, 23);
			this.buttonModifyDetail.TabIndex = 150;
			this.buttonModifyDetail.Text = "修改还出商品&M";
			this.buttonModifyDetail.MouseLeave += new System.EventHandler(this.buttonModifyDetail_MouseLeave);
			this.buttonModifyDetail.Click += new System.EventHandler(this.buttonModifyDetail_Click);
			this.buttonModifyDetail.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonModifyDetail_MouseMove);
			this.buttonModifyDetail.MouseHover += new System.EventHandler(this.buttonModifyDetail_MouseHover);
			// 
			// textBoxMoney
			// 
			this.textBoxMoney.Enabled = false;
			this.textBoxMoney.Location = new System.Drawing.Point(524, 50);
			this.textBoxMoney.Name = "textBoxMoney";
			this.textBoxMoney.Size = new System.Drawing.Size(103, 21);
			this.textBoxMoney.TabIndex = 100;
			this.textBoxMoney.TextChanged += new System.EventHandler(this.textBoxMoney_TextChanged);
			// 
			// dateTimePickerBorrowReturnDate
			// 
			this.dateTimePickerBorrowReturnDate.Location = new System.Drawing.Point(363, 50);
			this.dateTimePickerBorrowReturnDate.Name = "dateTimePickerBorrowReturnDate";
			this.dateTimePickerBorrowReturnDate.Size = new System.Drawing.Size(112, 21);
			this.dateTimePickerBorrowReturnDate.TabIndex = 90;
			this.dateTimePickerBorrowReturnDate.ValueChanged += new System.EventHandler(this.dateTimePickerBorrowReturnDate_ValueChanged);
			// 
			// contextMenuStrip
			// 
			this.contextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.新增还出商品ToolStripMenuItem,
			this.修改还出商品ToolStripMenuItem,
			this.删除还出商品ToolStripMenuItem});
			this.contextMenuStrip.Name = "contextMenuStrip";
			this.contextMenuStrip.Size = new System.Drawing.Size(143, 70);
			// 
			// 新增还出商品ToolStripMenuItem
			// 
			this.新增还出商品ToolStripMenuItem.Name = "新增还出商品ToolStripMenuItem";
			this.新增还出商品ToolStripMenuItem.Size = new System.Drawing.Size(142, 22);
			this.新增还出商品ToolStripMenuItem.Text = "新增还出商品";
			this.新增还出商品ToolStripMenuItem.Click += new System.EventHandler(this.新增还出商品ToolStripMenuItem_Click);
			// 
			// 修改还出商品ToolStripMenuItem
			// 
			this.修改还出商品ToolStripMenuItem.Name = "修改还出商品ToolStripMenuItem";
			this.修改还出商品ToolStripMenuItem.Size = new System.Drawing.Size(142, 22);
			this.修改还出商品ToolStripMenuItem.Text = "修改还出商品";
			this.修改还出商品ToolStripMenuItem.Click += new System.EventHandler(this.修改还出商品ToolStripMenuItem_Click);
			// 
			// 删除还出商品ToolStripMenuItem
			// 
			this.删除还出商品ToolStripMenuItem.Name = "删除还出商品ToolStripMenuItem";
			this.删除还出商品ToolStripMenuItem.Size = new System.Drawing.Size(142, 22);
			this.删除还出商品ToolStripMenuItem.Text = "删除还出商品";
			this.删除还出商品ToolStripMenuItem.Click += new System.EventHandler(this.删除还出商品ToolStripMenuItem_Click);
			// 
			// buttonCalc
			// 
			this.buttonCalc.Font = new System.Drawing.Font("宋体", 3.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.buttonCalc.Location = new System.Drawing.Point(633, 50);
			this.buttonCalc.Name = "buttonCalc";
			this.buttonCalc.Size = new System.Drawing.Size(21, 20);
			this.buttonCalc.TabIndex = 110;
			this.buttonCalc.Text = "...";
			this.buttonCalc.Click += new System.EventHandler(this.buttonCalc_Click);
			// 
			// buttonManagementStaff
			// 
			this.buttonManagementStaff.Font = new System.Drawing.Font("宋体", 3.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.buttonManagementStaff.Location = new System.Drawing.Point(633, 22);
			this.buttonManagementStaff.Name = "buttonManagementStaff";
			this.buttonManagementStaff.Size = new System.Drawing.Size(21, 20);
			this.buttonManagementStaff.TabIndex = 60;
			this.buttonManagementStaff.Text = "...";
			this.buttonManagementStaff.Click += new System.EventHandler(this.buttonManagementStaff_Click);
			// 
			// labelKeyTip
			// 
			this.labelKeyTip.BackColor = System.Drawing.SystemColors.Info;
			this.labelKeyTip.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.labelKeyTip.Location = new System.Drawing.Point(11, 4);
			this.labelKeyTip.Name = "labelKeyTip";
			this.labelKeyTip.Size = new System.Drawing.Size(62, 16);
			this.labelKeyTip.TabIndex = 537;
			this.labelKeyTip.Text = "Alt+Enter";
			this.labelKeyTip.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.labelKeyTip.Visible = false;
			// 
			// buttonPrintPreview
			// 
			this.buttonPrintPreview.Location = new System.Drawing.Point(204, 381);
			this.buttonPrintPreview.Name = "buttonPrintPreview";
			this.buttonPrintPreview.Size = new System.Drawing.Size(119, 23);
			this.buttonPrintPreview.TabIndex = 180;
			this.buttonPrintPreview.Text = "打印预览&W";
			this.buttonPrintPreview.MouseLeave += new System.EventHandler(this.buttonPrintPreview_MouseLeave);
			this.buttonPrintPreview.Click += new System.EventHandler(this.buttonPrintPreview_Click);
			this.buttonPrintPreview.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonPrintPreview_MouseMove);
			this.buttonPrintPreview.MouseHover += new System.EventHandler(this.buttonPrintPreview_MouseHover);
			// 
			// checkBoxKeepInfo
			// 
			this.checkBoxKeepInfo.Location = new System.Drawing.Point(11, 377);
			this.checkBoxKeepInfo.Name = "checkBoxKeepInfo";
			this.checkBoxKeepInfo.Size = new System.Drawing.Size(377, 20);
			this.checkBoxKeepInfo.TabIndex = 523;
			this.checkBoxKeepInfo.Text = "新增还出单时保留当前基本信息，以方便新增类似还出单&K";
			this.checkBoxKeepInfo.Visible = false;
			this.checkBoxKeepInfo.MouseLeave += new System.EventHandler(this.checkBoxKeepInfo_MouseLeave);
			this.checkBoxKeepInfo.MouseMove += new System.Windows.Forms.MouseEventHandler(this.checkBoxKeepInfo_MouseMove);
			this.checkBoxKeepInfo.MouseHover += new System.EventHandler(this.checkBoxKeepInfo_MouseHover);
			// 
			// buttonManagementVendor
			// 
			this.buttonManagementVendor.Font = new System.Drawing.Font("宋体", 3.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.buttonManagementVendor.Location = new System.Drawing.Point(276, 50);
			this.buttonManagementVendor.Name = "buttonManagementVendor";
			this.buttonManagementVendor.Size = new System.Drawing.Size(21, 20);
			this.buttonManagementVendor.TabIndex = 80;
			this.buttonManagementVendor.Text = "...";
			this.buttonManagementVendor.Click += new System.EventHandler(this.buttonManagementVendor_Click);
			// 
			// buttonCheckBorrowReturnIDDup
			// 
			this.buttonCheckBorrowReturnIDDup.BackColor = System.Drawing.SystemColors.Control;
			this.buttonCheckBorrowReturnIDDup.ForeColor = System.Drawing.Color.Blue;
			this.buttonCheckBorrowReturnIDDup.Location = new System.Drawing.Point(204, 21);
			this.buttonCheckBorrowReturnIDDup.Name = "buttonCheckBorrowReturnIDDup";
			this.buttonCheckBorrowReturnIDDup.Size = new System.Drawing.Size(131, 23);
			this.buttonCheckBorrowReturnIDDup.TabIndex = 30;
			this.buttonCheckBorrowReturnIDDup.Text = "检查是否重复&V";
			this.buttonCheckBorrowReturnIDDup.UseVisualStyleBackColor = false;
			this.buttonCheckBorrowReturnIDDup.MouseLeave += new System.EventHandler(this.buttonCheckBorrowReturnIDDup_MouseLeave);
			this.buttonCheckBorrowReturnIDDup.Click += new System.EventHandler(this.buttonCheckBorrowReturnIDDup_Click);
			this.buttonCheckBorrowReturnIDDup.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonCheckBorrowReturnIDDup_MouseMove);
			this.buttonCheckBorrowReturnIDDup.MouseHover += new System.EventHandler(this.buttonCheckBorrowReturnIDDup_MouseHover);
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(481, 54);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(41, 12);
			this.label4.TabIndex = 3;
			this.label4.Text = "总金额";
			this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// buttonPrint
			// 
			this.buttonPrint.Location = new System.Drawing.Point(65, 381);
			this.buttonPrint.Name = "buttonPrint";
			this.buttonPrint.Size = new System.Drawing.Size(119, 23);
			this.buttonPrint.TabIndex = 170;
			this.buttonPrint.Text = "打印&P";
			this.buttonPrint.MouseLeave += new System.EventHandler(this.buttonPrint_MouseLeave);
			this.buttonPrint.Click += new System.EventHandler(this.buttonPrint_Click);
			this.buttonPrint.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonPrint_MouseMove);
			this.buttonPrint.MouseHover += new System.EventHandler(this.buttonPrint_MouseHover);
			// 
			// comboBoxVendor
			// 
			this.comboBoxVendor.FormattingEnabled = true;
			this.comboBoxVendor.Location = new System.Drawing.Point(88, 50);
			this.comboBoxVendor.Name = "comboBoxVendor";
			this.comboBoxVendor.Size = new System.Drawing.Size(182, 20);
			this.comboBoxVendor.TabIndex = 70;
			this.comboBoxVendor.Leave += new System.EventHandler(this.comboBoxVendor_Leave);
			this.comboBoxVendor.Enter += new System.EventHandler(this.comboBoxVendor_Enter);
			this.comboBoxVendor.SelectedIndexChanged += new System.EventHandler(this.comboBoxVendor_SelectedIndexChanged);
			this.comboBoxVendor.TextChanged += new System.EventHandler(this.comboBoxVendor_TextChanged);
			// 
			// labelBorrowReturnID
			// 
			this.labelBorrowReturnID.Location = new System.Drawing.Point(11, 21);
			this.labelBorrowReturnID.Name = "labelBorrowReturnID";
			this.labelBorrowReturnID.Size = new System.Drawing.Size(70, 23);
			this.labelBorrowReturnID.TabIndex = 0;
			this.labelBorrowReturnID.Text = "还出单编号";
			this.labelBorrowReturnID.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// groupBoxBaseInfo
			// 
			this.groupBoxBaseInfo.Controls.Add(this.buttonCalc);
			this.groupBoxBaseInfo.Controls.Add(this.buttonManagementStaff);
			this.groupBoxBaseInfo.Controls.Add(this.buttonManagementVendor);
			this.groupBoxBaseInfo.Controls.Add(this.textBoxMoney);
			this.groupBoxBaseInfo.Controls.Add(this.buttonCheckBorrowReturnIDDup);
			this.groupBoxBaseInfo.Controls.Add(this.label4);
			this.groupBoxBaseInfo.Controls.Add(this.comboBoxVendor);
			this.groupBoxBaseInfo.Controls.Add(this.dateTimePickerBorrowReturnDate);
			this.groupBoxBaseInfo.Controls.Add(this.labelBorrowReturnID);
			this.groupBoxBaseInfo.Controls.Add(this.labelBorrowReturnDate);
			this.groupBoxBaseInfo.Controls.Add(this.label6);
			this.groupBoxBaseInfo.Controls.Add(this.comboBoxStaff);
			this.groupBoxBaseInfo.Controls.Add(this.label3);
			this.groupBoxBaseInfo.Controls.Add(this.textBoxBorrowReturnID);
			this.groupBoxBaseInfo.Controls.Add(this.buttonNewBorrowReturnID);
			this.groupBoxBaseInfo.Location = new System.Drawing.Point(10, 24);
			this.groupBoxBaseInfo.Name = "groupBoxBaseInfo";
			this.groupBoxBaseInfo.Size = new System.Drawing.Size(663, 82);
			this.groupBoxBaseInfo.TabIndex = 10;
			this.groupBoxBaseInfo.TabStop = false;
			this.groupBoxBaseInfo.Text = "还出单基本信息";
			this.groupBoxBaseInfo.Enter += new System.EventHandler(this.groupBoxBaseInfo_Enter);
			// 
			// labelBorrowReturnDate
			// 
			this.labelBorrowReturnDate.AutoSize = true;
			this.labelBorrowReturnDate.Location = new System.Drawing.Point(303, 54);
			this.labelBorrowReturnDate.Name = "labelBorrowReturnDate";
			this.labelBorrowReturnDate.Size = new System.Drawing.Size(53, 12);
			this.labelBorrowReturnDate.TabIndex = 1;
			this.labelBorrowReturnDate.Text = "还出日期";
			this.labelBorrowReturnDate.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// label6
			// 
			this.label6.AutoSize = true;
			this.label6.Location = new System.Drawing.Point(481, 26);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(41, 12);
			this.label6.TabIndex = 5;
			this.label6.Text = "经手人";
			this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// comboBoxStaff
			// 
			this.comboBoxStaff.FormattingEnabled = true;
			this.comboBoxStaff.Location = new System.Drawing.Point(524, 22);
			this.comboBoxStaff.Name = "comboBoxStaff";
			this.comboBoxStaff.Size = new System.Drawing.Size(103, 20);
			this.comboBoxStaff.TabIndex = 50;
			this.comboBoxStaff.Leave += new System.EventHandler(this.comboBoxStaff_Leave);
			this.comboBoxStaff.Enter += new System.EventHandler(this.comboBoxStaff_Enter);
			this.comboBoxStaff.SelectedIndexChanged += new System.EventHandler(this.comboBoxStaff_SelectedIndexChanged);
			this.comboBoxStaff.TextChanged += new System.EventHandler(this.comboBoxStaff_TextChanged);
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(11, 49);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(70, 23);
			this.label3.TabIndex = 2;
			this.label3.Text = "还入单位";
			this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// textBoxBorrowReturnID
			// 
			this.textBoxBorrowReturnID.Location = new System.Drawing.Point(88, 22);
			this.textBoxBorrowReturnID.Name = "textBoxBorrowReturnID";
			this.textBoxBorrowReturnID.Size = new System.Drawing.Size(110, 21);
			this.textBoxBorrowReturnID.TabIndex = 20;
			this.textBoxBorrowReturnID.TextChanged += new System.EventHandler(this.textBoxBorrowReturnID_TextChanged);
			// 
			// buttonNewBorrowReturnID
			// 
			this.buttonNewBorrowReturnID.Location = new System.Drawing.Point(341, 21);
			this.buttonNewBorrowReturnID.Name = "buttonNewBorrowReturnID";
			this.buttonNewBorrowReturnID.Size = new System.Drawing.Size(131, 23);
			this.buttonNewBorrowReturnID.TabIndex = 40;
			this.buttonNewBorrowReturnID.Text = "自动生成还出单编号&A";
			this.buttonNewBorrowReturnID.MouseLeave += new System.EventHandler(this.buttonNewBorrowReturnID_MouseLeave);
			this.buttonNewBorrowReturnID.Click += new System.EventHandler(this.buttonNewBorrowReturnID_Click);
			this.buttonNewBorrowReturnID.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonNewBorrowReturnID_MouseMove);
			this.buttonNewBorrowReturnID.MouseHover += new System.EventHandler(this.buttonNewBorrowReturnID_MouseHover);
			// 
			// buttonCancel
			// 
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Location = new System.Drawing.Point(482, 381);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(119, 23);
			this.buttonCancel.TabIndex = 200;
			this.buttonCancel.Text = "取消&C";
			this.buttonCancel.MouseLeave += new System.EventHandler(this.buttonCancel_MouseLeave);
			this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
			this.buttonCancel.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonCancel_MouseMove);
			this.buttonCancel.MouseHover += new System.EventHandler(this.buttonCancel_MouseHover);
			// 
			// labelTitle
			// 
			this.labelTitle.Location = new System.Drawing.Point(276, 1);
			this.labelTitle.Name = "labelTitle";
			this.labelTitle.Size = new System.Drawing.Size(131, 23);
			this.labelTitle.TabIndex = 520;
			this.labelTitle.Text = "还出单";
			this.labelTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// dataGridView
			// 
			this.dataGridView.AllowUserToAddRows = false;
			this.dataGridView.AllowUserToDeleteRows = false;
			this.dataGridView.AllowUserToOrderColumns = true;
			this.dataGridView.BackgroundColor = System.Drawing.SystemColors.ActiveCaptionText;
			dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
			dataGridViewCellStyle1.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
			dataGridViewCellStyle1.FormatProvider = new System.Globalization.CultureInfo("zh-CN");
			dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.dataGridView.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
			this.dataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
			this.单内序号,
			this.商品名称,
			this.计量单位,
			this.还出单价,
			this.还出数量,
			this.金额,
			this.仓库,
			this.借入单编号,
			this.借入单单内序号});
			this.dataGridView.ContextMenuStrip = this.contextMenuStrip;
			this.dataGridView.Location = new System.Drawing.Point(9, 18);
			this.dataGridView.MultiSelect = false;
			this.dataGridView.Name = "dataGridView";
			this.dataGridView.ReadOnly = true;
			this.dataGridView.RowHeadersVisible = false;
			this.dataGridView.RowTemplate.Height = 23;
			this.dataGridView.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.dataGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.dataGridView.Size = new System.Drawing.Size(645, 182);
			this.dataGridView.TabIndex = 130;
			this.dataGridView.Text = "dataGridView1";
			this.dataGridView.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dataGridView_MouseDown);
			this.dataGridView.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dataGridView_KeyDown);
			this.dataGridView.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView_CellDoubleClick);
			this.dataGridView.Sorted += new System.EventHandler(this.dataGridView_Sorted);
			this.dataGridView.ColumnWidthChanged += new System.Windows.Forms.DataGridViewColumnEventHandler(this.dataGridView_ColumnWidthChanged);
			this.dataGridView.RowsRemoved += new System.Windows.Forms.DataGridViewRowsRemovedEventHandler(this.dataGridView_RowsRemoved);
			// 
			// 单内序号
			// 
			this.单内序号.DataPropertyName = "单内序号";
			dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCellStyle2.FormatProvider = new System.Globalization.CultureInfo("zh-CN");
			this.单内序号.DefaultCellStyle = dataGridViewCellStyle2;
			this.单内序号.HeaderText = "序号";
			this.单内序号.Name = "单内序号";
			this.单内序号.ReadOnly = true;
			this.单内序号.Width = 45;
			// 
			// 商品名称
			// 
			this.商品名称.DataPropertyName = "商品名称";
			dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle3.FormatProvider = new System.Globalization.CultureInfo("zh-CN");
			this.商品名称.DefaultCellStyle = dataGridViewCellStyle3;
			this.商品名称.HeaderText = "商品";
			this.商品名称.Name = "商品名称";
			this.商品名称.ReadOnly = true;
			this.商品名称.Width = 120;
			// 
			// 计量单位
			// 
			this.计量单位.DataPropertyName = "计量单位";
			dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCellStyle4.FormatProvider = new System.Globalization.CultureInfo("zh-CN");
			this.计量单位.DefaultCellStyle = dataGridViewCellStyle4;
			this.计量单位.HeaderText = "单位";
			this.计量单位.Name = "计量单位";
			this.计量单位.ReadOnly = true;
			this.计量单位.Width = 60;
			// 
			// 还出单价
			// 
			this.还出单价.DataPropertyName = "还出单价";
			dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
			dataGridViewCellStyle5.Format = "#,##0.00####";
			dataGridViewCellStyle5.FormatProvider = new System.Globalization.CultureInfo("zh-CN");
			dataGridViewCellStyle5.NullValue = null;
			this.还出单价.DefaultCellStyle = dataGridViewCellStyle5;
			this.还出单价.HeaderText = "还出单价";
			this.还出单价.Name = "还出单价";
			this.还出单价.ReadOnly = true;
			// 
			// 还出数量
			// 
			this.还出数量.DataPropertyName = "还出数量";
			dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCellStyle6.Format = "#,##0.######";
			dataGridViewCellStyle6.FormatProvider = new System.Globalization.CultureInfo("zh-CN");
			dataGridViewCellStyle6.NullValue = null;
			this.还出数量.DefaultCellStyle = dataGridViewCellStyle6;
			this.还出数量.HeaderText = "还出数量";
			this.还出数量.Name = "还出数量";
			this.还出数量.ReadOnly = true;
			// 
			// 金额
			// 
			this.金额.DataPropertyName = "金额";
			dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
			dataGridViewCellStyle7.Format = "#,##0.00####";
			dataGridViewCellStyle7.FormatProvider = new System.Globalization.CultureInfo("zh-CN");
			dataGridViewCellStyle7.NullValue = null;
			this.金额.DefaultCellStyle = dataGridViewCellStyle7;
			this.金额.HeaderText = "金额";
			this.金额.Name = "金额";
			this.金额.ReadOnly = true;
			// 
			// 仓库
			// 
			this.仓库.DataPropertyName = "仓库";
			dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle8.FormatProvider = new System.Globalization.CultureInfo("zh-CN");
			this.仓库.DefaultCellStyle = dataGridViewCellStyle8;
			this.仓库.HeaderText = "店铺/仓库";
			this.仓库.Name = "仓库";
			this.仓库.ReadOnly = true;
			this.仓库.Width = 120;
			// 
			// 借入单编号
			// 
			this.借入单编号.DataPropertyName = "借入单编号";
			this.借入单编号.HeaderText = "借入单编号";
			this.借入单编号.Name = "借入单编号";
			this.借入单编号.ReadOnly = true;
			// 
			// 借入单单内序号
			// 
			this.借入单单内序号.DataPropertyName = "借入单单内序号";
			this.借入单单内序号.HeaderText = "借入单单内序号";
			this.借入单单内序号.Name = "借入单单内序号";
			this.借入单单内序号.ReadOnly = true;
			// 
			// buttonDeleteDetail
			// 
			this.buttonDeleteDetail.Location = new System.Drawing.Point(334, 226);
			this.buttonDeleteDetail.Name = "buttonDeleteDetail";
			this.buttonDeleteDetail.Size = new System.Drawing.Size(119, 23);
			this.buttonDeleteDetail.TabIndex = 160;
			this.buttonDeleteDetail.Text = "删除还出商品&D";
			this.buttonDeleteDetail.MouseLeave += new System.EventHandler(this.buttonDeleteDetail_MouseLeave);
			this.buttonDeleteDetail.Click += new System.EventHandler(this.buttonDeleteDetail_Click);
			this.buttonDeleteDetail.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonDeleteDetail_MouseMove);
			this.buttonDeleteDetail.MouseHover += new System.EventHandler(this.buttonDeleteDetail_MouseHover);
			// 
			// buttonSaveClose
			// 
			this.buttonSaveClose.Location = new System.Drawing.Point(343, 381);
			this.buttonSaveClose.Name = "buttonSaveClose";
			this.buttonSaveClose.Size = new System.Drawing.Size(119, 23);
			this.buttonSaveClose.TabIndex = 190;
			this.buttonSaveClose.Text = "保存并退出&Q";
			this.buttonSaveClose.MouseLeave += new System.EventHandler(this.buttonSaveClose_MouseLeave);
			this.buttonSaveClose.Click += new System.EventHandler(this.buttonSaveClose_Click);
			this.buttonSaveClose.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonSaveClose_MouseMove);
			this.buttonSaveClose.MouseHover += new System.EventHandler(this.buttonSaveClose_MouseHover);
			// 
			// buttonSaveNew
			// 
			this.buttonSaveNew.Location = new System.Drawing.Point(442, 374);
			this.buttonSaveNew.Name = "buttonSaveNew";
			this.buttonSaveNew.Size = new System.Drawing.Size(119, 23);
			this.buttonSaveNew.TabIndex = 526;
			this.buttonSaveNew.Text = "保存并新增还出单&S";
			this.buttonSaveNew.Visible = false;
			this.buttonSaveNew.MouseLeave += new System.EventHandler(this.buttonSaveNew_MouseLeave);
			this.buttonSaveNew.Click += new System.EventHandler(this.buttonSaveNew_Click);
			this.buttonSaveNew.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonSaveNew_MouseMove);
			this.buttonSaveNew.MouseHover += new System.EventHandler(this.buttonSaveNew_MouseHover);
			// 
			// groupBoxDetailInfo
			// 
			this.groupBoxDetailInfo.Controls.Add(this.dataGridView);
			this.groupBoxDetailInfo.Controls.Add(this.textBoxMemo);
			this.groupBoxDetailInfo.Controls.Add(this.label1);
			this.groupBoxDetailInfo.Controls.Add(this.buttonDeleteDetail);
			this.groupBoxDetailInfo.Controls.Add(this.buttonModifyDetail);
			this.groupBoxDetailInfo.Controls.Add(this.buttonNewDetail);
			this.groupBoxDetailInfo.Location = new System.Drawing.Point(9, 112);
			this.groupBoxDetailInfo.Name = "groupBoxDetailInfo";
			this.groupBoxDetailInfo.Size = new System.Drawing.Size(663, 259);
			this.groupBoxDetailInfo.TabIndex = 120;
			this.groupBoxDetailInfo.TabStop = false;
			this.groupBoxDetailInfo.Text = "还出单详细信息";
			// 
			// buttonNewDetail
			// 
			this.buttonNewDetail.Location = new System.Drawing.Point(9, 226);
			this.buttonNewDetail.Name = "buttonNewDetail";
			this.buttonNewDetail.Size = new System.Drawing.Size(119, 23);
			this.buttonNewDetail.TabIndex = 190;
			this.buttonNewDetail.Text = "新增还出商品&N";
			this.buttonNewDetail.Visible = false;
			this.buttonNewDetail.MouseLeave += new System.EventHandler(this.buttonNewDetail_MouseLeave);
			this.buttonNewDetail.Click += new System.EventHandler(this.buttonNewDetail_Click);
			this.buttonNewDetail.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonNewDetail_MouseMove);
			this.buttonNewDetail.MouseHover += new System.EventHandler(this.buttonNewDetail_MouseHover);
			// 
			// FormInputMerchandiseBorrowReturn
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(684, 412);
			this.ControlBox = false;
			this.Controls.Add(this.labelKeyTip);
			this.Controls.Add(this.buttonPrintPreview);
			this.Controls.Add(this.buttonPrint);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.buttonSaveClose);
			this.Controls.Add(this.checkBoxKeepInfo);
			this.Controls.Add(this.groupBoxBaseInfo);
			this.Controls.Add(this.labelTitle);
			this.Controls.Add(this.groupBoxDetailInfo);
			this.Controls.Add(this.buttonSaveNew);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormInputMerchandiseBorrowReturn";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "新增还出单";
			this.Activated += new System.EventHandler(this.FormInputMerchandiseBorrowReturn_Activated);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormInputBorrowReturn_FormClosing);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormInputBorrowReturn_KeyDown);
			this.Load += new System.EventHandler(this.FormInputMerchandiseBorrowReturn_Load);
			this.contextMenuStrip.ResumeLayout(false);
			this.groupBoxBaseInfo.ResumeLayout(false);
			this.groupBoxBaseInfo.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.dataGridView)).EndInit();
			this.groupBoxDetailInfo.ResumeLayout(false);
			this.groupBoxDetailInfo.PerformLayout();
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// 窗口装载。
		/// </summary>
		private void FormInputMerchandiseBorrowReturn_Load(object sender, System.EventArgs e)
		{
			//设置输入法为微软拼音输入法2003，且不能更改
			ClassInterface.SetImeToHangul(this.Controls);
			// This lets the form's KeyDown see keys before the focused control, so Enter acts as
			// Tab in every field.
			this.KeyPreview = true;

			//记录被处理数据在当前DataSet中的行数
			if (OperatingBorrowReturnID != "")
			{
				// GetRowNumber returns -1 and warns when the number is not in the global list.
				// Every later header or detail access indexes with this value, so it must be set
				// before Activated shows the slip.
				this.OperatingBorrowReturnRow = GetRowNumber(OperatingBorrowReturnID);
			}

			//调整数据表控件到合适位置。
			Layoutting = true;
			// ResizeDataGridView changes column widths, which raises ColumnWidthChanged;
			// Layoutting is true meanwhile so that handler does not resize again.
			ClassInterface.ResizeDataGridView(ref dataGridView);
			Layoutting = false;
		}
		/// <summary>
		/// 窗口激活。
		/// </summary>
		private void FormInputMerchandiseBorrowReturn_Activated(object sender, System.EventArgs e)
		{
			// Activated fires each time the window regains focus, including after every child
			// dialog closes. The flag makes the loading run only once.
			if (FirstActive)
			{
				// Without the select-staff permission the handler combo and its manage button are
				// both disabled, so the default handler set below cannot be changed.
				if (!FormMain.currentSelectStaffPermission)
				{
					buttonManagementStaff.Enabled = false;
					comboBoxStaff.Enabled = false;
				}

				// Paints the form before the wait message appears and the list loading blocks the
				// UI thread.
				this.Refresh();

				ClassWaitMessage wm = new ClassWaitMessage("正在装载数据，请稍候......");
				wm.Show();

				//设置发生日期编辑控件为不可修改
				if (!FormMain.currentStaffModifyDatePermission)
				{
					dateTimePickerBorrowReturnDate.Enabled = false;
				}

				// Cleared before any loading, so that message boxes shown while loading, which
				// reactivate the form when they close, do not run this block a second time.
				FirstActive = false;
				// Buttons stay disabled while the lists load, so no save or item action runs
				// against half-filled combo boxes.
				EnableButtons(false);

				//装载员工列表和供货商列表
				LoadStaffList();
				// Both lists must be filled before ShowBorrowReturnBaseInfo sets the combo texts,
				// so the stored vendor and handler can be matched against list entries.
				LoadVendorList();

				wm.Hide();
				EnableButtons(true);

				// A non-empty number means the window was opened on an existing header, in either
				// edit or reference mode.
				if (OperatingBorrowReturnID != "")
				{//如果当前模式下该窗口对应某个还出单编号时
					if (isREFReturn)
					{//可以理解为选择单据模式
						// Reference mode opens an existing number as a new slip. The header counts
						// as unsaved and the vendor is fixed.
						RunningMode = "新增";
						BorrowReturnBaseInfoSaved = false;
						comboBoxVendor.Enabled = false;
					}
					else
					{
						RunningMode = "修改";
						// Only edit mode renames the window; reference mode keeps the designer
						// title 新增还出单.
						this.Text = "修改还出单";
						BorrowReturnBaseInfoSaved = true;
					}

					// Order matters: ShowBorrowReturnBaseInfo fills the fields, which raises their
					// change events; RefreshDetail binds the grid and locks the vendor when items
					// exist; BackupBorrowReturn then snapshots the stored header and items for a
					// later restore.
					ShowBorrowReturnBaseInfo();
					RefreshDetail();
					BackupBorrowReturn();
					// The number is the key for the parent list and the detail lists, so it cannot
					// be edited once the header exists.
					textBoxBorrowReturnID.Enabled = false;
					buttonCheckBorrowReturnIDDup.Enabled = false;
					buttonNewBorrowReturnID.Enabled = false;
					// Save-and-new applies only to new slips, so it is disabled for an opened
					// slip.
					buttonSaveNew.Enabled = false;
					//说明本次更新是由退货生成的，则设置为修改状态
					if (isREFReturn)
					{
						// Data from a reference slip counts as unsaved input, so closing asks
						// before discarding it.
						DataModified = true;
					}
					else
					{
						DataModified = false;
					}

					// Keeping header info for a following slip only makes sense in new mode.
					checkBoxKeepInfo.Enabled = false;
					// Focus lands on the date, the first editable header field when the number is
					// locked.
					dateTimePickerBorrowReturnDate.Focus();
				}
				else
				{//否则为新增还出单时
					RunningMode = "新增";

					//生成员工列表和供货商列表的预选项
					ClassLibraryUserInfo.ClassUserInfo UserInfo = new
						ClassLibraryUserInfo.ClassUserInfo(FormMain.SystemParameter.UserInfoString);
					// The default handler is the staff name of the logged-in user, taken from the
					// parsed user info string.
					comboBoxStaff.Text = UserInfo.StaffName;
					// The leading space is kept; this is the same default that Insert and Update
					// write.
					comboBoxVendor.Text = " 一般往来单位";

					// Generates and shows a new number, records it in BackupBorrowReturnID, and
					// moves focus to the vendor combo.
					buttonNewBorrowReturnID_Click(sender, e);	//自动生成一个还出单编号
					// Writing the generated number into the box raised TextChanged and set both
					// flags, so they are reset here. Without this, closing an untouched new slip
					// would ask for confirmation.
					DataModified = false;
					// False here means the first item action or save will insert this header.
					BorrowReturnBaseInfoSaved = false;

					dateTimePickerBorrowReturnDate.Focus();
				}
			}
		}
		/// <summary>
		/// “自动生成还出单编号”按钮事件。
		/// </summary>
		private void buttonNewBorrowReturnID_Click(object sender, System.EventArgs e)
		{
			string ErrorMessage = "";

			ClassWaitMessage WM = new ClassWaitMessage("正在生成数据，请稍候......");
			WM.Show();
			// Returns the new number, or an empty string with the reason in ErrorMessage.
			string BorrowReturnID = FormMain.MerchandiseBorrowReturn.GetNewBorrowReturnID(ref ErrorMessage);
			// In new mode this also becomes the old key that UpdateBorrowReturnBaseInfo passes to
			// the parent list, so a later header save updates the row under this number.
			BackupBorrowReturnID = BorrowReturnID;
			WM.Hide();

			// Assigning the text raises TextChanged, which sets DataModified and clears
			// BorrowReturnBaseInfoSaved; callers that want a clean state reset both flags
			// afterwards.
			textBoxBorrowReturnID.Text = BorrowReturnID;

			// An empty box means generation failed, so the reason is shown and focus returns to
			// the number box for manual entry.
			if (textBoxBorrowReturnID.Text == "")
			{
				MessageBox.Show(this, ErrorMessage, "自动生成还出单编号失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
				textBoxBorrowReturnID.Focus();
				return;
			}
			else
			{
				// SelectAll lets the user type over the default vendor text directly.
				comboBoxVendor.Focus();
				comboBoxVendor.SelectAll();
			}
		}
		/// <summary>
		/// 窗口按键事件：回车键切换到下一个控件。
		/// </summary>
		private void FormInputBorrowReturn_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Enter)
			{
				// KeyPreview is on, so this runs before the focused control handles Enter;
				// SendKeys queues a Tab so focus moves to the next control in tab order.
				SendKeys.Send("{TAB}");
			}
		}
		/// <summary>
		/// 标记数据已修改。
		/// </summary>
		private void textBoxBorrowReturnID_TextChanged(object sender, System.EventArgs e)
		{
			// Any header edit marks both flags. Item actions test BorrowReturnBaseInfoSaved and
			// save the header again before opening the item dialog.
			DataModified = true;
			BorrowReturnBaseInfoSaved = false;
		}
		/// <summary>
		/// 标记数据已修改。
		/// </summary>
		private void comboBoxVendor_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Selecting a vendor from the list and typing both count as a header change.
			DataModified = true;
			BorrowReturnBaseInfoSaved = false;
		}
		/// <summary>
		/// 标记数据已修改。
		/// </summary>
		private void comboBoxVendor_TextChanged(object sender, System.EventArgs e)
		{
			DataModified = true;
			BorrowReturnBaseInfoSaved = false;
		}
		/// <summary>
		/// A value set from code also raises this when it differs, for example in
		/// ShowBorrowReturnBaseInfo or when a save replaces the date with the server date.
		/// </summary>
		private void dateTimePickerBorrowReturnDate_ValueChanged(object sender, System.EventArgs e)
		{
			DataModified = true;
			BorrowReturnBaseInfoSaved = false;
		}
		/// <summary>
		/// 标记数据已修改并检查经手人。
		/// </summary>
		private void comboBoxStaff_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			DataModified = true;
			BorrowReturnBaseInfoSaved = false;

			// Each selection change also validates the handler's length and updates the staff
			// list, which can show a message box.
			CheckStaff();
		}
		/// <summary>
		/// 标记数据已修改。
		/// </summary>
		private void comboBoxStaff_TextChanged(object sender, System.EventArgs e)
		{
			DataModified = true;
			BorrowReturnBaseInfoSaved = false;
		}
		/// <summary>
		/// 手工编辑总金额时触发的脏数据事件。
		/// </summary>
		private void textBoxMoney_TextChanged(object sender, System.EventArgs e)
		{
			// The total box is disabled in the designer, so its text changes only from code:
			// ShowBorrowReturnBaseInfo, ClearInfo, DeleteDetail and SetMoneyText. Each of these
			// marks the header unsaved.
			DataModified = true;
			BorrowReturnBaseInfoSaved = false;
		}

		/// <summary>
		/// 取消按钮事件。
		/// </summary>
		private void buttonCancel_Click(object sender, System.EventArgs e)
		{
			// Closing goes through FormInputBorrowReturn_FormClosing, which can ask for
			// confirmation and cancel. The button is also the form's CancelButton, so Esc runs the
			// same path.
			this.Close();
		}

		/// <summary>
		/// "保存并新建还出单"按钮事件。
		/// </summary>
		private void buttonSaveNew_Click(object sender, System.EventArgs e)
		{
			// Set when validation or the save fails; the form then keeps the current slip instead
			// of clearing it.
			bool IsError = false;

			// A header already stored by an auto-save is not saved again here; the slip is simply
			// cleared for the next one.
			if (!BorrowReturnBaseInfoSaved)
			{//在没有自动保存过还出单基本信息的情况下：

				//检查数据
				string CheckResult = CheckData(true);

				//保存数据
				if (CheckResult == "")
				{
					// The wait message is shown here, and SaveBorrowReturnBaseInfo shows its own
					// as well.
					ClassWaitMessage wm = new ClassWaitMessage("正在保存数据，请稍候......");
					wm.Show();

					// On failure, CheckResult holds the save error, to which the error code is
					// appended.
					if (!SaveBorrowReturnBaseInfo(ref CheckResult))
					{
						wm.Hide();
						IsError = true;
						MessageBox.Show(this, CheckResult + "错误代码：0710152301。保存还出单基本信息失败！\n",
							"保存还出单信息失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
					}

					wm.Hide();
				}
				else
				{//如果检查出错
					IsError = true;
					// Validation messages are shown without an error code.
					MessageBox.Show(this, CheckResult, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
				}
			}

			//清除数据、生成“新增还出单”数据
			if (!IsError)
			{
				// ClearInfo runs before the new number is generated, so the new number is not
				// wiped by the clearing.
				this.ClearInfo();
				buttonNewBorrowReturnID_Click(sender, e);
				// ClearInfo and the new number both raise change events, and resetting the flags
				// after them leaves the fresh slip clean. SavedBorrowReturnID is emptied so that
				// abandoning the next slip does not delete the one just saved.
				SavedBorrowReturnID = "";
				// With OperatingBorrowReturnID empty again, CheckData repeats the duplicate test
				// for the next number, and Load-style row lookups no longer point at the saved
				// slip.
				OperatingBorrowReturnID = "";
				OperatingBorrowReturnRow = -1;
				DataModified = false;
				BorrowReturnBaseInfoSaved = false;

				// These were disabled once the previous header was stored, so they are enabled
				// again for the fresh slip.
				textBoxBorrowReturnID.Enabled = true;
				buttonCheckBorrowReturnIDDup.Enabled = true;
				buttonNewBorrowReturnID.Enabled = true;
				// The vendor was locked while the previous slip had items, so it is unlocked for
				// the next one.
				comboBoxVendor.Enabled = true;
				comboBoxStaff.SelectAll();
				// Focus starts at the handler for the next slip.
				comboBoxStaff.Focus();
			}
		}

		/// <summary>
		/// 检查数据的有效性。
		/// </summary>
		private string CheckData(bool CheckVendor)
		{
			// message collects CheckStringLength output, and InvalidateMessage starts with a
			// heading that is dropped at the end if nothing was added.
			string message = "";
			string InvalidateMessage = "请检查以下项目：\n";

			//还出单编号（非空，长度，重复性）
			string BorrowReturnID = textBoxBorrowReturnID.Text.Trim();
			// The call writes into message through ref; a non-empty message afterwards means the
			// number failed the 20-character limit.
			ClassData.CheckStringLength(BorrowReturnID, 20, "还出单编号", ref message);
			if (message == "")
			{
				// A non-empty OperatingBorrowReturnID means the header is already stored under
				// this number, so the duplicate test runs only for a slip not yet saved. After an
				// auto-save the number is set here too, so the slip's own header is not reported
				// as a duplicate.
				if (OperatingBorrowReturnID == "")
				{//只有在自动生成模式下检查还出单编号的有效性(手工输入有效性检查需要使用“检查是否重复”按钮检查)
					// The untrimmed text is tested here. An empty number adds the 不能为空 line;
					// otherwise the store is asked whether the number already exists.
					if (textBoxBorrowReturnID.Text != "")
					{
						if (BorrowReturnIDDuplicate(textBoxBorrowReturnID.Text))
						{
							InvalidateMessage = InvalidateMessage + "还出单编号 “" + textBoxBorrowReturnID.Text + "” 已经存在。\n";
						}
					}
					else
					{
						InvalidateMessage = InvalidateMessage + "“" + "还出单编号" + "”不能为空。\n";
					}
				}
			}
			else
			{
				// The length error moves into InvalidateMessage and message is cleared, so the
				// same text is not appended again at the end.
				InvalidateMessage = InvalidateMessage + message;
				message = "";
			}

			//总金额（只接受数值）
			if (textBoxMoney.Text != "")
			{
				// The parsed value is not kept; the parse serves only as the numeric check on the
				// total text.
				decimal Money = decimal.Parse(textBoxMoney.Text);
			}

			//往来单位（非空且避免重复，生成哪个ID在显示视图中完成）				
			if (CheckVendor)
			{//是否检查往来单位是否为空：在检查录入数据正确性时为true;在自动保存时为false
				// The placeholder text counts as empty.
				if ((comboBoxVendor.Text.Trim() == "") || (comboBoxVendor.Text.Trim() == "- 请输入或选择 -"))
				{
					InvalidateMessage = InvalidateMessage + "“借出单位”不能为空。\n";
				}
			}
			// The length limit of 100 applies even when CheckVendor is false, so an auto-save can
			// still fail on an overlong vendor.
			ClassData.CheckStringLength(comboBoxVendor.Text.Trim(), 100, "借出单位", ref message);

			//经手人（非空，避免重复）
			ClassData.CheckStringLength(comboBoxStaff.Text.Trim(), 20, "经手人", ref message);

			//备注（长度）
			ClassData.CheckStringLength(textBoxMemo.Text.Trim(), 200, "备注", ref message);

			//反馈数据检查信息
			if (message != "")
			{
				// Length messages for vendor, handler and memo are appended together after the
				// number and vendor checks.
				InvalidateMessage = InvalidateMessage + message;
			}

			// Only the heading was collected, so there is nothing to report.
			if (InvalidateMessage == "请检查以下项目：\n")
			{
				InvalidateMessage = "";
			}

			// Empty means valid. Example: with CheckVendor true and an empty vendor, the result is
			// the heading plus the line “借出单位”不能为空。
			return InvalidateMessage;
		}
		/// <summary>
		/// 清除除可保留数据以外的所有数据。
		/// </summary>
		private void ClearInfo()
		{
			// These assignments raise TextChanged and mark the slip modified; buttonSaveNew_Click
			// resets the flags afterwards.
			textBoxBorrowReturnID.Text = "";
			textBoxMoney.Text = "";

			// Unbinding empties the grid; the local DS still holds the old rows until the next
			// refresh replaces it.
			dataGridView.DataSource = null;
			textBoxMemo.Text = "";

			if (!checkBoxKeepInfo.Checked)
			{
				// Index 0 of the vendor list is used. With the box ticked, vendor and handler
				// carry over to the next slip.
				comboBoxVendor.SelectedIndex = 0;

				ClassLibraryUserInfo.ClassUserInfo UserInfo = new
					ClassLibraryUserInfo.ClassUserInfo(FormMain.SystemParameter.UserInfoString);
				// With the keep box unticked, the handler returns to the logged-in user's name, as
				// for a fresh new slip.
				comboBoxStaff.Text = UserInfo.StaffName;
			}
		}

		/// <summary>
		/// 检查还出单编号是否重复。
		/// </summary>
		private bool BorrowReturnIDDuplicate(string BorrowReturnID)
		{
			string ErrorMessage = "";

			// The same store query as the explicit duplicate check button; the result is true when
			// the number exists.
			bool Flag = FormMain.MerchandiseBorrowReturn.BorrowReturnIDExist(BorrowReturnID, ref ErrorMessage);
			if (ErrorMessage != "")
			{
				// A failed query is reported and counted as not duplicate, so validation does not
				// block on it.
				Flag = false;
				// The error code is appended before showing, and the method then returns false.
				ErrorMessage = ErrorMessage + "错误代码：0710152300。检查还出单编号失败。\n";
				MessageBox.Show(this, ErrorMessage, "检查还出单编号失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
			}

			return Flag;
		}
		/// <summary>
		/// 保存当前还出单的基本信息。
		/// </summary>
		/// <returns>如果保存成功，则返回真；否则返回假。</returns>
		private bool SaveBorrowReturnBaseInfo(ref string ErrorMessage)
		{
			// Stays false unless the insert or update succeeds.
			bool Flag = false;

			//自动为新增的员工生成员工信息列表
			bool ExecuteFlag = true;
			// UpdateList receives the handler combo by ref so that a typed handler name can be
			// added to the staff list before the header refers to it.
			if (!FormMain.Staff.UpdateList(ref comboBoxStaff, ref ErrorMessage))
			{
				// A message containing 用户取消恢复操作 does not count as a failure; the header save
				// continues with the staff text as typed.
				if (ErrorMessage.IndexOf("用户取消恢复操作") >= 0)
				{
					ErrorMessage = "";
				}
				else
				{
					// Any other failure stops the header save, and the message reaches the caller
					// with this code appended.
					ErrorMessage = ErrorMessage + "错误代码：0710152302。自动维护员工信息列表失败。\n";
					ExecuteFlag = false;
				}
			}

			//保存还出单基本信息
			string BorrowReturnID = textBoxBorrowReturnID.Text;
			if (ExecuteFlag)
			{
				// This wait message is shown even when a caller already shows its own.
				ClassLibraryCommon.ClassWaitMessage wm = new ClassLibraryCommon.ClassWaitMessage("正在保存数据，请稍候......");
				wm.Show();

				//检查用户是否可以更改数据的发生日期，如果不可以则自动将发生日期设置为服务器当前日期。
				if (!FormMain.currentStaffModifyDatePermission)
				{
					// Without date permission the picker is disabled, and the slip always takes
					// the server date at save time, overwriting the value shown.
					dateTimePickerBorrowReturnDate.Value = FormMain.GetServerDateTime();
				}

				// A failed existence query leaves text in ErrorMessage, which skips both insert
				// and update and returns false.
				bool IDExist = BorrowReturnBaseInfoExist(BorrowReturnID, ref ErrorMessage);
				if (ErrorMessage == "")
				{
					// Existence decides the path. A number not yet stored is inserted; one already
					// stored, from an earlier auto-save or in edit mode, is updated.
					if (!IDExist)
					{//如果新数据编号不存在
						if (InsertBorrowReturnBaseInfo(ref ErrorMessage))
						{
							Flag = true;
						}
					}
					else
					{//如果新数据编号存在
						if (UpdateBorrowReturnBaseInfo(ref ErrorMessage))
						{
							Flag = true;
						}
					}
				}

				wm.Hide();
			}

			// Only a successful save clears DataModified, marks the header stored and remembers
			// the saved number.
			if (Flag)
			{
				DataModified = false;
				BorrowReturnBaseInfoSaved = true;
				// FormClosing uses this number to delete an abandoned auto-saved header in new
				// mode.
				SavedBorrowReturnID = BorrowReturnID;
			}

			return Flag;
		}
		/// <summary>
		/// 检查某个编号的还出单基本信息是否存在。
		/// </summary>
		/// <param name="BorrowReturnID">还出单编号。</param>
		/// <param name="ErrorMessage">可能出现的错误反馈。</param>
		/// <returns>如果存在则返回TRUE，否则返回FALSE。</returns>
		private bool BorrowReturnBaseInfoExist(string BorrowReturnID, ref string ErrorMessage)
		{
			// Thin wrapper over the store's existence query; errors come back through
			// ErrorMessage.
			return FormMain.MerchandiseBorrowReturn.BorrowReturnIDExist(BorrowReturnID, ref ErrorMessage);
		}
		/// <summary>
		/// 插入新的还出单基本信息。
		/// </summary>
		/// <returns>如果保存成功，则返回真；否则返回假。</returns>
		private bool InsertBorrowReturnBaseInfo(ref string ErrorMessage)
		{
			bool Flag = false;

			// The number is trimmed here, so surrounding spaces typed by the user are not stored.
			string Number = textBoxBorrowReturnID.Text.Trim();
			DateTime Date = dateTimePickerBorrowReturnDate.Value;
			string vendor = "";
			if ((comboBoxVendor.Text == "") || (comboBoxVendor.Text == "- 请输入或选择 -"))
			{
				// An empty or placeholder vendor becomes " 一般往来单位". The leading space is part of
				// the stored name and matches the default set in Activated.
				vendor = " 一般往来单位";
			}
			else
			{
				vendor = comboBoxVendor.Text.Trim();
			}

			// An empty total is stored as 0.
			decimal Money = 0;
			if (textBoxMoney.Text != "")
			{
				Money = decimal.Parse(textBoxMoney.Text);
			}
			// The handler is trimmed before the placeholder test, so text made only of spaces also
			// becomes the unknown-handler default.
			string Staff = comboBoxStaff.Text.Trim();
			if ((Staff == "") || (Staff == "- 请选择 -") || (Staff == "- 请输入或选择 -"))
			{
				// The same rule applies to the handler: empty or placeholder text becomes "
				// 未知经手人".
				Staff = " 未知经手人";
			}
			// The memo is stored as typed, without trimming, unlike vendor and handler.
			string Memo = textBoxMemo.Text;

			// Adds the header to the store; ErrorMessage carries the reason on failure.
			if (FormMain.MerchandiseBorrowReturn.Add(Number, Date, vendor, Money, Staff, Memo, ref ErrorMessage))
			{
				if (ParentWindow != null)
				{
					// Adds the new header to the parent list and selects it there.
					ParentWindow.AddDS(Number);
					ParentWindow.SelectRow(Number);
					OperatingBorrowReturnID = Number;
					// Keeping BackupBorrowReturnID equal to the stored number lets a later
					// UpdateBorrowReturnBaseInfo find the parent row under it.
					BackupBorrowReturnID = Number;
					// Detail objects are indexed by this row of the global header list, so it must
					// be looked up again after the new header is added. Every later detail call
					// uses it. It is refreshed only when a parent window exists.
					OperatingBorrowReturnRow = GetRowNumber(Number);
				}
				Flag = true;
			}

			return Flag;
		}
		/// <summary>
		/// 更新某个编号的还出单基本信息。
		/// </summary>
		/// <returns>如果保存成功，则返回真；否则返回假。</returns>
		private bool UpdateBorrowReturnBaseInfo(ref string ErrorMessage)
		{
			// Applies the same defaults as InsertBorrowReturnBaseInfo to vendor, total and
			// handler, so both paths store identical values for the same input.
			bool Flag = false;

			string Number = textBoxBorrowReturnID.Text.Trim();
			DateTime Date = dateTimePickerBorrowReturnDate.Value;
			string vendor = "";
			if ((comboBoxVendor.Text == "") || (comboBoxVendor.Text == "- 请输入或选择 -"))
			{
				vendor = " 一般往来单位";
			}
			else
			{
				vendor = comboBoxVendor.Text.Trim();
			}
			decimal Money = 0;
			if (textBoxMoney.Text != "")
			{
				Money = decimal.Parse(textBoxMoney.Text);
			}
			string Staff = comboBoxStaff.Text.Trim();
			if ((Staff == "") || (Staff == "- 请选择 -") || (Staff == "- 请输入或选择 -"))
			{
				Staff = " 未知经手人";
			}
			string Memo = textBoxMemo.Text;
			// Writes the header under the trimmed number from the text box.
			if (FormMain.MerchandiseBorrowReturn.Update(Number, Date, vendor, Money, Staff, Memo, ref ErrorMessage))
			{
				if (ParentWindow != null)
				{
					// The parent row is located by BackupBorrowReturnID, the number held before
					// this save.
					ParentWindow.UpdateDS(BackupBorrowReturnID, Number, Date, vendor, Money, Staff, Memo);
					// Keeps the parent list's selection on the slip just saved.
					ParentWindow.SelectRow(Number);
				}
				Flag = true;
			}

			return Flag;
		}

		/// <summary>
		/// “保存并关闭窗口”按钮事件。
		/// </summary>
		private void buttonSaveClose_Click(object sender, System.EventArgs e)
		{
			//检查数据
			string ErrorMessage = CheckData(true);

			//保存数据、更新记录集后退出
			if (ErrorMessage == "")
			{
				// Insert or update is chosen inside by whether the number already exists, so this
				// works for new, auto-saved and edited slips alike.
				if (SaveBorrowReturnBaseInfo(ref ErrorMessage))
				{
					// Set before Close so FormClosing skips the discard prompt and cleanup.
					AllDataSaved = true;
					this.Close();
				}
				else
				{
					// The window stays open with the input intact after a failed save.
					ErrorMessage = ErrorMessage + "错误代码：0710181027。保存还出单信息失败。\n";
					MessageBox.Show(this, ErrorMessage, "保存还出单信息失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
				}
			}
			else
			{
				MessageBox.Show(this, ErrorMessage, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
		}

		/// <summary>
		/// 显示当前还出单ID关联的基本信息。
		/// </summary>
		private void ShowBorrowReturnBaseInfo()
		{
			// Needs OperatingBorrowReturnRow to point at this number's row, so Load must have
			// looked it up first. The assignments below raise change events whose flags Activated
			// resets afterwards.
			textBoxBorrowReturnID.Text = OperatingBorrowReturnID;

			// Holds the stored total before formatting for the read-only total box.
			decimal myMoney;
			// The stored total may be negative, and the box shows only its magnitude. Example:
			// -1234.5 is shown as "1,234.50", and 0.1234567 as "0.123457" (at most six decimals).
			// decimal.Parse with default styles accepts the group separators when the text is read
			// back.
			myMoney = Math.Abs(decimal.Parse(FormMain.MerchandiseBorrowReturn.BorrowReturnListDS.Tables[0].Rows[OperatingBorrowReturnRow]["总金额"].ToString()));
			// Example: 1234.5 gives "1,234.50"; two decimals are always shown and up to four more
			// only when present.
			textBoxMoney.Text = myMoney.ToString("#,##0.00####");

			//往来单位
			ClassData.SetText(ref this.comboBoxVendor, FormMain.MerchandiseBorrowReturn.BorrowReturnListDS.Tables[0].Rows[OperatingBorrowReturnRow]["债务人"].ToString());
			//还出日期
			dateTimePickerBorrowReturnDate.Value = DateTime.Parse(FormMain.MerchandiseBorrowReturn.BorrowReturnListDS.Tables[0].Rows[OperatingBorrowReturnRow]["还出日期"].ToString());
			//经手人
			ClassData.SetText(ref this.comboBoxStaff, FormMain.MerchandiseBorrowReturn.BorrowReturnListDS.Tables[0].Rows[OperatingBorrowReturnRow]["经手人"].ToString());
			//备注
			textBoxMemo.Text = FormMain.MerchandiseBorrowReturn.BorrowReturnListDS.Tables[0].Rows[OperatingBorrowReturnRow]["备注"].ToString();
		}
		/// <summary>
		/// 装载当前还出单编号下的还出单详细信息。
		/// </summary>
		private bool RefreshDetail()
		{
			bool FunctionReturn = true;
			//装载还出单指定ID的详细记录
			string ErrorMessage = "";

			// The detail object sits at the same index in BorrowReturnDetail as the header row in
			// BorrowReturnListDS.
			ClassLibraryOperation.MerchandiseBorrow.ClassMerchandiseBorrowReturnDetail myBorrowReturnDetail
				= (ClassLibraryOperation.MerchandiseBorrow.ClassMerchandiseBorrowReturnDetail)(FormMain.MerchandiseBorrowReturn.BorrowReturnDetail[OperatingBorrowReturnRow]);
			// Load rereads this slip's items from the store into the object's shared table before
			// it is copied.
			if (myBorrowReturnDetail.Load(ref ErrorMessage))
			{
				// Clearing the old copy before it is replaced empties any grid still bound to it.
				DS.Clear();
				// The grid binds to a copy, so sorting on screen does not reorder the shared
				// detail table, which is read by position.
				DS = myBorrowReturnDetail.BorrowReturnDetailListDS.Copy();
				// Only the nine designer columns are shown, bound by DataPropertyName; other table
				// columns such as 商品内码 stay hidden.
				dataGridView.AutoGenerateColumns = false;
				dataGridView.DataSource = DS;
				// DataMember names the single table of the copied DataSet so the grid binds to its
				// rows.
				dataGridView.DataMember = DS.Tables[0].TableName;

				// The vendor lock depends on whether the reloaded copy has any rows.
				if (dataGridView.Rows.Count > 0)
				{
					comboBoxVendor.Enabled = false;
					// The vendor is locked while the slip has any item rows and unlocked when it
					// has none. AddDS and DeleteDS apply the same rule after each change.
					buttonManagementVendor.Enabled = false;
				}
				else
				{
					comboBoxVendor.Enabled = true;
					buttonManagementVendor.Enabled = true;
				}
			}
			else
			{
				ErrorMessage = ErrorMessage + "错误代码：0710152230。装载还出单详细列表失败。\n";
				MessageBox.Show(this, ErrorMessage, "装载还出单详细列表失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
				// False tells buttonNewDetail_Click to stop before opening the item dialog.
				FunctionReturn = false;
			}

			return FunctionReturn;
		}
		/// <summary>
		/// “修改还出商品”按钮事件。
		/// </summary>
		private void buttonModifyDetail_Click(object sender, System.EventArgs e)
		{
			// Set when the auto-save fails, so the item dialog is not opened for a header that is
			// not stored.
			bool IsError = false;

			//在还出单基本信息没有保存过的情况下：保存还出单的基本信息。			
			if (dataGridView.CurrentRow != null)
			{
				// Item editing needs a stored header, so an unsaved header is checked and saved
				// first.
				if (!BorrowReturnBaseInfoSaved)
				{
					string ErrorMessage = "";
					// Passing false skips the empty-vendor check, so an auto-save can proceed with
					// an empty vendor, which Insert and Update store as the default vendor.
					string CheckResult = CheckData(false);
					if (CheckResult == "")
					{
						ClassWaitMessage wm = new ClassWaitMessage("正在生成数据，请稍候......");
						wm.Show();

						if (SaveBorrowReturnBaseInfo(ref ErrorMessage))
						{
							wm.Hide();
							BorrowReturnBaseInfoSaved = true;
						}
						else
						{
							wm.Hide();
							IsError = true;
							MessageBox.Show(this, ErrorMessage + "错误代码：0710181028。在修改还出商品之前，系统需要自动保存还出单的基本信息。自动保存还出单基本信息失败。\n", "自动保存失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
						}
					}
					else
					{
						IsError = true;
						MessageBox.Show(this, CheckResult + "错误代码：0710181029。在修改还出商品之前，系统需要自动保存还出单的基本信息。自动保存还出单基本信息失败。\n", "自动保存失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
					}
				}

				if (!IsError)
				{//进入修改界面。
					string ErrorMessage = "";
					// Index 0 is the 单内序号 column in collection order. AllowUserToOrderColumns
					// changes only the display order, so dragging columns does not change what is
					// read here.
					int Number = int.Parse(dataGridView[0, dataGridView.CurrentCellAddress.Y].Value.ToString());
					// The borrow slip number and its item number link this return row to the
					// original borrow item; both are read by column name.
					string BorrowReturnID = dataGridView["借入单编号", dataGridView.CurrentRow.Index].Value.ToString();
					int BorrowReturnNumber = int.Parse(dataGridView["借入单单内序号", dataGridView.CurrentRow.Index].Value.ToString());

					ClassLibraryOperation.MerchandiseBorrow.ClassMerchandiseBorrowReturnDetail myBorrowReturnDetail
						= (ClassLibraryOperation.MerchandiseBorrow.ClassMerchandiseBorrowReturnDetail)(FormMain.MerchandiseBorrowReturn.BorrowReturnDetail[OperatingBorrowReturnRow]);
					// Number comes from the 序号 cell of the selected row rather than the grid
					// position, so it stays correct after sorting. Using Number - 1 as a row index
					// in the shared table relies on line numbers running 1, 2, 3… in table order.
					string myWarehouse = myBorrowReturnDetail.BorrowReturnDetailListDS.Tables[0].Rows[Number - 1]["仓库"].ToString();
					// The warehouse list must be loaded before its state can be asked for.
					if (FormMain.Warehouse.Load(ref ErrorMessage))
					{
						// Returns a state string for the warehouse name; ErrorMessage is set when
						// the query fails.
						string myNameOrState = FormMain.Warehouse.WarehouseNameState(myWarehouse, ref ErrorMessage);
						if (ErrorMessage == "")
						{
							// Only the states 仓库 and 店铺 count as a usable warehouse. Any other
							// answer is treated as deleted, and the user is offered to restore it
							// first.
							if ((myNameOrState == "仓库") || (myNameOrState == "店铺"))
							{//如果可以正常返回仓库名称
								// The dialog gets this form, the slip number, the header row, the
								// 单内序号, the shared-table row index Number - 1, the vendor text and
								// the borrow slip number and item number.
								FormInputMerchandiseBorrowReturnDetail FormInputMerchandiseBorrowReturnDetail
									= new FormInputMerchandiseBorrowReturnDetail(this, OperatingBorrowReturnID, OperatingBorrowReturnRow, Number,
									Number - 1, comboBoxVendor.Text.Trim(), BorrowReturnID, BorrowReturnNumber);
								// Modal, so this form waits until the item dialog closes and then
								// returns focus to the grid.
								FormInputMerchandiseBorrowReturnDetail.ShowDialog(this);
								dataGridView.Focus();
							}
							else
							{
								if (System.Windows.Forms.MessageBox.Show(
									this, "这笔还出信息涉及的 “" + myWarehouse
									+ "” 已经被删除，您不能再修改这笔还出信息。如果您需要修改这笔还出信息，您需要先恢" + "复 “" + myWarehouse + "” 的基本信息。\n您现在是否想要恢复 “" + myWarehouse + "” 的基本信息？",
									"请确认是否恢复已删除数据", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
								{
									if (FormMain.Warehouse.ActiveWarehouse(myWarehouse, ref ErrorMessage))
									{
										// This marks the cached warehouse list stale, so the next
										// Load rereads it with the restored entry.
										FormMain.Warehouse.Loaded = false;
										FormInputMerchandiseBorrowReturnDetail FormInputMerchandiseBorrowReturnDetail
											= new FormInputMerchandiseBorrowReturnDetail(this, OperatingBorrowReturnID,
											OperatingBorrowReturnRow, Number,
											Number - 1, comboBoxVendor.Text.Trim(), BorrowReturnID, BorrowReturnNumber);
										FormInputMerchandiseBorrowReturnDetail.ShowDialog(this);
									}
									else
									{
										MessageBox.Show(this, ErrorMessage, "恢复数据失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
										dataGridView.Focus();
									}
								}
							}
						}
						else
						{
							// A failed state query opens nothing, and the current row stays
							// selected.
							MessageBox.Show(this, ErrorMessage, "检查入库信息失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
						}
					}
					else
					{
						MessageBox.Show(this, ErrorMessage, "检查仓库信息失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
					}
				}
			}
			else
			{
				MessageBox.Show(this, "请先选择需要修改的商品。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
		}
		/// <summary>
		/// “新增还出商品”按钮事件。
		/// </summary>
		private void buttonNewDetail_Click(object sender, System.EventArgs e)
		{
			// Set when the header could not be stored or the grid could not be reloaded; the item
			// dialog is then skipped.
			bool IsError = false;

			//在还出单基本信息没有保存过的情况下：保存还出单的基本信息。

			if (!BorrowReturnBaseInfoSaved)
			{
				string ErrorMessage = "";
				// As in the modify path, the vendor may be empty for this automatic save.
				string CheckResult = CheckData(false);
				if (CheckResult == "")
				{
					ClassWaitMessage wm = new ClassWaitMessage("正在生成数据，请稍候......");
					wm.Show();

					if (SaveBorrowReturnBaseInfo(ref ErrorMessage))
					{
						ClassLibraryOperation.MerchandiseBorrow.ClassMerchandiseBorrowReturnDetail myBorrowReturnDetail
							= (ClassLibraryOperation.MerchandiseBorrow.ClassMerchandiseBorrowReturnDetail)(FormMain.MerchandiseBorrowReturn.BorrowReturnDetail[OperatingBorrowReturnRow]);
						// This rebinds the grid to the detail list at the row just found for the
						// new header.
						if (RefreshDetail())
						{
							wm.Hide();
							BorrowReturnBaseInfoSaved = true;
							// Once the header is in the database its number is fixed.
							textBoxBorrowReturnID.Enabled = false;
							buttonCheckBorrowReturnIDDup.Enabled = false;
							buttonNewBorrowReturnID.Enabled = false;
						}
						else
						{
							IsError = true;
							wm.Hide();
						}
					}
					else
					{
						wm.Hide();
						IsError = true;
						// The error code and an explanation of why an automatic save was attempted
						// are both appended.
						ErrorMessage = ErrorMessage + "错误代码：0710181910。自动保存还出单基本信息失败。\n";
						ErrorMessage = ErrorMessage + "在新增还出商品之前，系统需要自动保存还出单的基本信息。自动保存还出单基本信息失败。\n";
						MessageBox.Show(this, ErrorMessage, "自动保存失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
					}
				}
				else
				{
					IsError = true;
					// Validation text is shown with the same explanation as a failed save.
					CheckResult = CheckResult + "在新增还出商品之前，系统需要自动保存还出单的基本信息。自动保存还出单基本信息失败。\n";
					MessageBox.Show(this, CheckResult, "自动保存失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
				}
			}

			if (!IsError)
			{//进入新增界面。
				ClassLibraryOperation.MerchandiseBorrow.ClassMerchandiseBorrowReturnDetail myBorrowReturnDetail
					= (ClassLibraryOperation.MerchandiseBorrow.ClassMerchandiseBorrowReturnDetail)(FormMain.MerchandiseBorrowReturn.BorrowReturnDetail[OperatingBorrowReturnRow]);
				FormInputMerchandiseBorrowReturnDetail FormInputMerchandiseBorrowReturnDetail
					= new FormInputMerchandiseBorrowReturnDetail(this, OperatingBorrowReturnID, OperatingBorrowReturnRow, -1, -1, comboBoxVendor.Text.Trim(), "", -1);
				FormInputMerchandiseBorrowReturnDetail.ShowDialog(this);
				// Focus returns to the grid after the dialog closes, ready for the next key
				// action.
				dataGridView.Focus();
			}
		}

		/// <summary>
		/// 在“自动保存”动作前后，禁用几个不适合自动保存时响应的按钮。
		/// </summary>
		private void EnableButtons(bool State)
		{
			// Toggles the ID, item, save, cancel and print buttons together; the vendor, staff and
			// calculator buttons are not included.
			buttonCheckBorrowReturnIDDup.Enabled = State;
			buttonNewBorrowReturnID.Enabled = State;
			buttonNewDetail.Enabled = State;
			buttonModifyDetail.Enabled = State;
			buttonDeleteDetail.Enabled = State;
			buttonSaveNew.Enabled = State;
			buttonSaveClose.Enabled = State;
			buttonCancel.Enabled = State;
			buttonPrint.Enabled = State;
			buttonPrintPreview.Enabled = State;
		}

		/// <summary>
		/// 装载员工列表。
		/// </summary>
		private void LoadStaffList()
		{
			string ErrorMessage = "";

			// The shared staff list is loaded first; only on success is the combo filled from it.
			if (FormMain.Staff.Load(ref ErrorMessage))
			{
				// Fills the handler combo from the loaded staff list.
				FormMain.Staff.FillComboBox(ref comboBoxStaff, 1);
			}
			else
			{
				ErrorMessage = ErrorMessage + "错误代码：0710152220。装载员工信息列表失败。\n";
				MessageBox.Show(this, ErrorMessage, "装载员工信息列表失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
		}
		/// <summary>
		/// 装载供货商列表。
		/// </summary>
		private void LoadVendorList()
		{
			string ErrorMessage = "";

			// A failed vendor load leaves the combo as it was and only shows the error.
			if (FormMain.Bargainer.Load("%", "%", "%", "是", ref ErrorMessage))
			{
				// Fills the vendor combo from the loaded list; ClearInfo and comboBoxVendor_Leave
				// later select fixed indexes of this list.
				FormMain.Bargainer.FillComboBox(ref comboBoxVendor, 1);
			}
			else
			{
				ErrorMessage = ErrorMessage + "错误代码：0503142040。装载供货商信息列表失败。\n";
				MessageBox.Show(this, ErrorMessage, "装载供货商信息列表失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
		}
		/// <summary>
		/// 选中当前DataSet中指定的行。
		/// </summary>
		public void SelectRow(int Number)
		{
			// Number is a 1-based line number; zero or less selects nothing.
			if (Number > 0)
			{
				ClassLibraryOperation.MerchandiseBorrow.ClassMerchandiseBorrowReturnDetail myBorrowReturnDetail
					= (ClassLibraryOperation.MerchandiseBorrow.ClassMerchandiseBorrowReturnDetail)(FormMain.MerchandiseBorrowReturn.BorrowReturnDetail[OperatingBorrowReturnRow]);
				// Number - 1 is used as the grid row index, so this depends on the grid showing
				// items in 单内序号 order. Example: 单内序号 3 selects the third grid row.
				dataGridView.CurrentCell = dataGridView[0, Number - 1];
			}
		}

		/// <summary>
		/// “删除还出商品”按钮事件。
		/// </summary>
		private void buttonDeleteDetail_Click(object sender, System.EventArgs e)
		{
			if (dataGridView.CurrentRow != null)
			{
				string ErrorMessage = "";

				ClassLibraryOperation.MerchandiseBorrow.ClassMerchandiseBorrowReturnDetail myBorrowReturnDetail
					= (ClassLibraryOperation.MerchandiseBorrow.ClassMerchandiseBorrowReturnDetail)(FormMain.MerchandiseBorrowReturn.BorrowReturnDetail[OperatingBorrowReturnRow]);
				// The 单内序号 comes from column 0 of the selected row, and column 1 gives the product
				// name for the prompt.
				int Number = int.Parse(this.dataGridView[0, dataGridView.CurrentCellAddress.Y].Value.ToString());
				string ProductName = this.dataGridView[1, dataGridView.CurrentCellAddress.Y].Value.ToString();

				DialogResult SelectResult = MessageBox.Show(
					this,
					"是否删除第" + Number.ToString() + "行（商品： “" + ProductName + "” ）还出信息？",
					"请确认删除",
					MessageBoxButtons.YesNo,
					MessageBoxIcon.Question);
				if (SelectResult == DialogResult.Yes)
				{
					// As in the modify path, Number - 1 indexes the shared detail table, so 单内序号
					// must run 1, 2, 3… in table order.
					string myWarehouse = myBorrowReturnDetail.BorrowReturnDetailListDS.Tables[0].Rows[Number - 1]["仓库"].ToString();
					if (FormMain.Warehouse.Load(ref ErrorMessage))
					{
						string myNameOrState = FormMain.Warehouse.WarehouseNameState(myWarehouse, ref ErrorMessage);
						if (ErrorMessage == "")
						{
							if ((myNameOrState == "仓库") || (myNameOrState == "店铺"))
							{//如果可以正常返回仓库名称
								ClassWaitMessage wm = new ClassWaitMessage("正在删除数据，请稍候......");
								wm.Show();
								// DeleteDetail removes the item in the store, recomputes the total
								// and reloads the grid.
								if (DeleteDetail(Number, ref ErrorMessage))
								{
									// Writes back the total that DeleteDetail just set, through
									// the same setter other windows use.
									string Money = textBoxMoney.Text;
									SetMoneyText(Money);
									wm.Hide();
								}
								else
								{
									wm.Hide();
									MessageBox.Show(this, ErrorMessage, "删除失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
								}
								dataGridView.Focus();
							}
							else
							{
								if (System.Windows.Forms.MessageBox.Show(
									this, "这笔还出信息涉及的 “" + myWarehouse
									+ "” 已经被删除，您不能再删除这笔还出信息。如果您需要删除这笔还出信息，您需要先恢" + "复 “" + myWarehouse + "” 的基本信息。\n您现在是否想要恢复 “" + myWarehouse + "” 的基本信息？",
									"请确认是否恢复已删除数据", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
								{
									if (FormMain.Warehouse.ActiveWarehouse(myWarehouse, ref ErrorMessage))
									{
										// Marks the cached warehouse list stale after the restore,
										// so its next Load rereads it.
										FormMain.Warehouse.Loaded = false;
										ClassWaitMessage wm = new ClassWaitMessage("正在删除数据，请稍候......");
										wm.Show();
										// After the warehouse is restored, the delete proceeds
										// without asking again.
										if (!DeleteDetail(Number, ref ErrorMessage))
										{
											wm.Hide();
											MessageBox.Show(this, ErrorMessage, "删除失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
										}
										else
										{
											wm.Hide();
										}
										dataGridView.Focus();
									}
									else
									{
										MessageBox.Show(this, ErrorMessage, "恢复数据失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
										dataGridView.Focus();
									}
								}
							}
						}
						else
						{
							// The same title is used whether the state query or the warehouse load
							// fails.
							MessageBox.Show(this, ErrorMessage, "检查仓库信息失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
						}
					}
					else
					{
						MessageBox.Show(this, ErrorMessage, "检查仓库信息失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
					}
				}
			}
			else
			{
				MessageBox.Show(this, "请先选择需要删除的商品。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
		}
		/// <summary>
		/// 删除数据网格视图控件关联的数据集中的某一行。
		/// </summary>
		/// <param name="Number">要删除的记录的序号。</param>
		private bool DeleteDetail(int Number, ref string ErrorMessage)
		{
			bool Flag = false;

			ClassLibraryOperation.MerchandiseBorrow.ClassMerchandiseBorrowReturnDetail myBorrowReturnDetail
				= (ClassLibraryOperation.MerchandiseBorrow.ClassMerchandiseBorrowReturnDetail)(FormMain.MerchandiseBorrowReturn.BorrowReturnDetail[OperatingBorrowReturnRow]);
			// Deletes by 单内序号 in the shared detail object, which also serves the report and the
			// close-time comparison.
			if (myBorrowReturnDetail.Delete(Number, ref ErrorMessage))
			{
				// The total is recomputed from the remaining items and shown as a magnitude with
				// two decimals. Example: a TotalMoney of -250.5 shows as "250.50".
				Flag = true;
				//总金额
				textBoxMoney.Text = Math.Abs(myBorrowReturnDetail.TotalMoney()).ToString("0.00");
				// Reloads the items and rebinds the grid, keeping the cursor on the same 单内序号
				// where possible.
				DeleteDS(Number);
			}
			else
			{
				ErrorMessage = ErrorMessage + "错误代码：0503292314。删除还出单详细信息失败。\n";
			}

			return Flag;
		}

		/// <summary>
		/// 检查编号是否重复按钮事件。
		/// </summary>
		private void buttonCheckBorrowReturnIDDup_Click(object sender, System.EventArgs e)
		{
			// This check is separate from save validation; it runs only when the user asks.
			string ErrorMessage = "";
			string BorrowReturnID = textBoxBorrowReturnID.Text.Trim();

			//还出单编号：非空、长度<20
			if (BorrowReturnID != "")
			{
				// The 20-character limit is checked before the store is queried.
				ClassData.CheckStringLength(BorrowReturnID, 20, "还出单编号", ref ErrorMessage);
				if (ErrorMessage == "")
				{
					//还出单编号：非重复有效
					bool Flag = FormMain.MerchandiseBorrowReturn.BorrowReturnIDExist(BorrowReturnID, ref ErrorMessage);
					// A failed query is reported, and the number is not judged either way.
					if (ErrorMessage == "")
					{
						if (Flag)
						{
							// Focus returns to the number with its text selected so it can be
							// retyped.
							MessageBox.Show(this, "还出单编号 “" + BorrowReturnID + "” 已经存在，请重新输入一个还出单编号，或让系统自动生成一个还出单编号。", "还出单编号重复", MessageBoxButtons.OK, MessageBoxIcon.Information);
							textBoxBorrowReturnID.SelectAll();
							textBoxBorrowReturnID.Focus();
						}
						else
						{
							// Only an informational message; nothing is reserved, so another user
							// could still take the number before saving.
							MessageBox.Show(this, "还出单编号 “" + BorrowReturnID + "” 有效，您可以输入还出单的其它信息了。", "还出单编号有效", MessageBoxButtons.OK, MessageBoxIcon.Information);
						}
					}
					else
					{
						MessageBox.Show(this, ErrorMessage, "检查还出单编号是否重复失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
						textBoxBorrowReturnID.SelectAll();
						textBoxBorrowReturnID.Focus();
					}
				}
				else
				{
					MessageBox.Show(this, ErrorMessage, "检查还出单编号无效", MessageBoxButtons.OK, MessageBoxIcon.Information);
					textBoxBorrowReturnID.SelectAll();
					textBoxBorrowReturnID.Focus();
				}
			}
			else
			{
				MessageBox.Show(this, "“" + "还出单编号" + "”不能为空，请输入一个还出单编号或自动生成还出单编号。", "还出单编号无效", MessageBoxButtons.OK, MessageBoxIcon.Information);
				textBoxBorrowReturnID.SelectAll();
				textBoxBorrowReturnID.Focus();
			}
		}
		/// <summary>
		/// 获取某个还出单编号所在的当前还出单基本信息DataSet的行号。
		/// </summary>
		private int GetRowNumber(string BorrowReturnID)
		{
			// Found drives the warning below; RowNumber stays -1 when no row matches.
			bool Found = false;
			int RowNumber = -1;
			// A linear scan over the global header list; the first matching row wins.
			for (int i = 0; i < FormMain.MerchandiseBorrowReturn.BorrowReturnListDS.Tables[0].Rows.Count; i++)
			{
				// The match ignores case. The method returns -1 and warns when the number is
				// absent, and callers use the result as a row index.
				if (BorrowReturnID.ToUpper() ==
					FormMain.MerchandiseBorrowReturn.BorrowReturnListDS.Tables[0].Rows[i]["还出单编号"].ToString().ToUpper())
				{
					RowNumber = i;
					Found = true;
					break;
				}
			}

			//判断该还出单编号是否存在于全局模块级数据视图的“还出单编号”列中
			if (!Found)
			{
				// The warning is shown, and the -1 is still returned to the caller.
				MessageBox.Show(this, "准备还出单基本信息失败，请将此问题向管理员汇报。", "准备数据失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
			}

			return RowNumber;
		}
		/// <summary>
		/// 添加新的还出单详细数据集（其中一行）。
		/// </summary>
		public void AddDS(int Number)
		{
			DataRow[] rows;
			// A DataTable.Select filter on the 单内序号 column. Example: Number 3 gives "单内序号=3".
			string TempString = "单内序号=" + Number.ToString();

			ClassLibraryOperation.MerchandiseBorrow.ClassMerchandiseBorrowReturnDetail myBorrowReturnDetail
				= (ClassLibraryOperation.MerchandiseBorrow.ClassMerchandiseBorrowReturnDetail)(FormMain.MerchandiseBorrowReturn.BorrowReturnDetail[OperatingBorrowReturnRow]);
			// This takes the first row with that line number from the shared table and appends it
			// to the grid's copy. With no match, the grid is unchanged.
			rows = myBorrowReturnDetail.BorrowReturnDetailListDS.Tables[0].Select(TempString);
			if (rows.Length > 0)
			{
				DataRow MyRow = rows[0];
				// ImportRow copies the row, values and state, into the grid's own table, so the
				// shared table is not changed.
				DS.Tables[0].ImportRow(MyRow);
			}

			// The vendor is locked once the slip has any item.
			if (dataGridView.Rows.Count > 0)
			{
				comboBoxVendor.Enabled = false;
				buttonManagementVendor.Enabled = false;
			}
			else
			{
				comboBoxVendor.Enabled = true;
				buttonManagementVendor.Enabled = true;
			}
		}
		/// <summary>
		/// 重新装载数据集中的数据（修改过的）并定位。
		/// </summary>
		public void UpdateDS(int Number)
		{
			string ErrorMessage = "";
			//装载还出单指定ID的详细记录

			ClassLibraryOperation.MerchandiseBorrow.ClassMerchandiseBorrowReturnDetail myBorrowReturnDetail
				= (ClassLibraryOperation.MerchandiseBorrow.ClassMerchandiseBorrowReturnDetail)(FormMain.MerchandiseBorrowReturn.BorrowReturnDetail[OperatingBorrowReturnRow]);
			// The whole list is reloaded and copied again rather than patching one row, so the
			// grid shows exactly what the store now holds.
			if (myBorrowReturnDetail.Load(ref ErrorMessage))
			{
				DS.Clear();
				DS = myBorrowReturnDetail.BorrowReturnDetailListDS.Copy();
				dataGridView.DataSource = DS;
				dataGridView.DataMember = DS.Tables[0].TableName;

				// The cursor stays on the same line number, or moves to the last row when that
				// line no longer exists.
				if (Number <= dataGridView.RowCount)
				{
					// Example: with Number 3 and only two rows left, the else branch selects the
					// last row, index 1.
					dataGridView.CurrentCell = dataGridView[0, Number - 1];
				}
				else
				{
					if (dataGridView.RowCount > 0)
					{
						dataGridView.CurrentCell = dataGridView[0, dataGridView.RowCount - 1];
					}
				}
			}
		}

		/// <summary>
		/// 删除数据集中的某一行。
		/// </summary>
		public void DeleteDS(int Number)
		{
			string ErrorMessage = "";
			//重新装载（已经刷新的）还出单指定ID的详细记录

			ClassLibraryOperation.MerchandiseBorrow.ClassMerchandiseBorrowReturnDetail myBorrowReturnDetail
				= (ClassLibraryOperation.MerchandiseBorrow.ClassMerchandiseBorrowReturnDetail)(FormMain.MerchandiseBorrowReturn.BorrowReturnDetail[OperatingBorrowReturnRow]);
			// The item has already been deleted by DeleteDetail, so this reload reflects the
			// remaining rows.
			if (myBorrowReturnDetail.Load(ref ErrorMessage))
			{
				DS.Clear();
				DS = myBorrowReturnDetail.BorrowReturnDetailListDS.Copy();
				dataGridView.DataSource = DS;
				dataGridView.DataMember = DS.Tables[0].TableName;

				if (dataGridView.Rows.Count > 0)
				{
					// After the last item is deleted the count is 0 and the vendor becomes
					// editable again.
					comboBoxVendor.Enabled = false;
					buttonManagementVendor.Enabled = false;
				}
				else
				{
					comboBoxVendor.Enabled = true;
					buttonManagementVendor.Enabled = true;
				}

				// Example: deleting 单内序号 5 of 5 leaves four rows, so the cursor moves to row index
				// 3.
				if (Number <= dataGridView.RowCount)
				{
					dataGridView.CurrentCell = dataGridView[0, Number - 1];
				}
				else
				{
					if (dataGridView.RowCount > 0)
					{
						dataGridView.CurrentCell = dataGridView[0, dataGridView.RowCount - 1];
					}
				}
			}
		}
		/// <summary>
		/// DataGridView控件的双击事件响应函数。
		/// </summary>
		private void dataGridView_CellDoubleClick(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
		{
			// RowIndex is -1 for the column header, so double-clicking a header does not open the
			// item dialog.
			if (e.RowIndex >= 0)
			{
				this.buttonModifyDetail_Click(sender, e);
			}
		}

		/// <summary>
		/// 按键“删除键(Delete)”弹出删除还出单详细信息窗口事件。“回车键(Enter)”弹出修改还出单详细信息窗口。
		/// </summary>
		private void dataGridView_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			//删除
			if (e.KeyCode == Keys.Delete)
			{
				// Delete goes through the same confirmation and warehouse checks as the delete
				// button.
				this.buttonDeleteDetail_Click(sender, e);
			}
			else if (e.KeyCode == Keys.Enter)
			{//回车修改
				// Handled stops the grid's own Enter behaviour of moving to the next row.
				e.Handled = true;
				this.buttonModifyDetail_Click(sender, e);
			}
		}
		/// <summary>
		/// 弹出新增还出单详细信息窗口。
		/// </summary>
		private void 新增还出商品ToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			this.buttonNewDetail_Click(sender, e);
		}
		/// <summary>
		/// 弹出修改还出单详细信息窗口。
		/// </summary>
		private void 修改还出商品ToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			this.buttonModifyDetail_Click(sender, e);
		}
		/// <summary>
		/// 弹出删除还出单详细信息窗口。
		/// </summary>
		private void 删除还出商品ToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			this.buttonDeleteDetail_Click(sender, e);
		}

		/// <summary>
		/// 弹出上下文菜单。
		/// </summary>
		private void dataGridView_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (e.Button == System.Windows.Forms.MouseButtons.Right)
			{
				dataGridView.Focus();
				// HitTest maps the click point to a grid row; RowIndex is -1 outside any row.
				System.Windows.Forms.DataGridView.HitTestInfo hit = dataGridView.HitTest(e.X, e.Y);
				if (hit.RowIndex >= 0)
				{
					//菜单可用
					contextMenuStrip.Items[1].Visible = true;
					contextMenuStrip.Items[2].Visible = true;
					//选择当前行
					if (!dataGridView.Rows[hit.RowIndex].Selected)
					{
						// A right-click also moves the current row, so the menu acts on the row
						// under the mouse.
						dataGridView.CurrentCell = dataGridView[0, hit.RowIndex];
					}
				}
				else
				{
					//菜单不可用
					contextMenuStrip.Items[1].Visible = false;
					contextMenuStrip.Items[2].Visible = false;
				}
				// The new-line entry is always hidden in this menu. Edit and delete are shown only
				// when the click lands on a row.
				contextMenuStrip.Items[0].Visible = false;
			}
			else if (e.Button == System.Windows.Forms.MouseButtons.Left)
			{
				System.Windows.Forms.DataGridView.HitTestInfo hit = dataGridView.HitTest(e.X, e.Y);
				// A left click on a column header starts a sort, so the current row's 单内序号 is
				// recorded first; after sorting, SetListFoucs puts the cursor back on that item.
				if (hit.Type == System.Windows.Forms.DataGridViewHitTestType.ColumnHeader)
				{
					if (dataGridView.CurrentRow != null)
					{
						//记录当前的位置
						CurrentKeyValue = int.Parse(dataGridView["单内序号", dataGridView.CurrentCellAddress.Y].Value.ToString());
					}
				}
			}

		}

		/// <summary>
		///	弹出账户基本信息管理窗口事件。
		/// </summary>
		private void buttonManagmentAccount_Click(object sender, System.EventArgs e)
		{
			// Access follows whether the main menu's account entry is enabled for this user.
			if (FormMain.MenuAccountInfo.Enabled)
			{
				WindowsApplicationMain.AccountInfo.FormAccountInfo myFormAccountInfo =
				   new WindowsApplicationMain.AccountInfo.FormAccountInfo("选择");
				myFormAccountInfo.MinimizeBox = false;
				myFormAccountInfo.WindowState = System.Windows.Forms.FormWindowState.Normal;
				myFormAccountInfo.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
				myFormAccountInfo.ShowDialog(this);
			}
			else
			{
				MessageBox.Show(this, "您没有使用资金账户基本信息管理功能的权限。", "拒绝访问", MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
		}
		/// <summary>
		///	弹出商品往来单位基本信息管理窗口事件。
		/// </summary>
		private void buttonManagementVendor_Click(object sender, System.EventArgs e)
		{
			// Access follows whether the main menu's bargainer entry is enabled for this user.
			if (FormMain.MenuBargainer.Enabled)
			{
				WindowsApplicationMain.BargainerInfo.FormBargainer myFormBargainer =
				   new WindowsApplicationMain.BargainerInfo.FormBargainer("往来单位模式", "选择", "商品往来单位");
				myFormBargainer.MinimizeBox = false;
				myFormBargainer.WindowState = System.Windows.Forms.FormWindowState.Normal;
				myFormBargainer.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
				myFormBargainer.ShowDialog(this);

				// The list is reloaded because the dialog may have added or changed vendors.
				LoadVendorList();
				// ChoosedBargainerName is the name picked in the dialog; when no entry matches,
				// the selection stays as it was.
				ShowVendorInList(FormMain.ChoosedBargainerName);
			}
			else
			{
				MessageBox.Show(this, "您没有使用业务往来单位基本信息管理功能的权限。", "拒绝访问", MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
		}
		/// <summary>
		/// 显示列表中选中的往来单位。
		/// </summary>
		private void ShowVendorInList(string BargainerName)
		{
			for (int i = 0; i < comboBoxVendor.Items.Count; i++)
			{
				// Matches ignore surrounding spaces and case; the first match is selected.
				if (comboBoxVendor.Items[i].ToString().Trim().ToUpper() == BargainerName.Trim().ToUpper())
				{
					comboBoxVendor.SelectedIndex = i;
					break;
				}
			}
		}
		/// <summary>
		///	弹出经手人基本信息管理窗口事件。
		/// </summary>
		private void buttonManagementStaff_Click(object sender, System.EventArgs e)
		{
			if (FormMain.MenuStaffInfo.Enabled)
			{
				WindowsApplicationMain.StaffInfo.FormStaffInfo StaffInfo = new WindowsApplicationMain.StaffInfo.FormStaffInfo("选择");
				StaffInfo.MinimizeBox = false;
				StaffInfo.WindowState = FormWindowState.Normal;
				StaffInfo.StartPosition = FormStartPosition.CenterScreen;
				StaffInfo.ShowDialog(this);
				// The staff list is reloaded after the dialog, which may have changed it, and the
				// chosen handler is selected in it.
				LoadStaffList();
				ShowStaffInList(FormMain.ChoosedStaffName);
			}
			else
			{
				MessageBox.Show(this, "您没有使用员工基本信息管理功能的权限。", "权限不足", MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
		}
		/// <summary>
		/// 显示列表中选中的员工。
		/// </summary>
		private void ShowStaffInList(string StaffName)
		{
			for (int i = 0; i < comboBoxStaff.Items.Count; i++)
			{
				// Same comparison as for vendors: trimmed and case-insensitive, first match wins.
				if (comboBoxStaff.Items[i].ToString().Trim().ToUpper() == StaffName.Trim().ToUpper())
				{
					comboBoxStaff.SelectedIndex = i;
					break;
				}
			}
		}

		/// <summary>
		/// 备份还出单基本信息以及还出商品信息。
		/// </summary>
		private void BackupBorrowReturn()
		{
			// Called only for an opened slip, after RefreshDetail, so the row index and the loaded
			// items are current.
			BackupBorrowReturnID = OperatingBorrowReturnID;
			// Header values are read from the global list rather than from the form fields, so the
			// snapshot holds the stored values.
			BackupVendor = FormMain.MerchandiseBorrowReturn.BorrowReturnListDS.Tables[0].Rows[OperatingBorrowReturnRow]["债务人"].ToString();
			BackupBorrowReturnDate = DateTime.Parse(FormMain.MerchandiseBorrowReturn.BorrowReturnListDS.Tables[0].Rows[OperatingBorrowReturnRow]["还出日期"].ToString());
			BackupStaff = FormMain.MerchandiseBorrowReturn.BorrowReturnListDS.Tables[0].Rows[OperatingBorrowReturnRow]["经手人"].ToString();
			BackupMemo = FormMain.MerchandiseBorrowReturn.BorrowReturnListDS.Tables[0].Rows[OperatingBorrowReturnRow]["备注"].ToString();
			// The total is kept with its stored sign, unlike the Abs value shown in the box, so a
			// restore writes back the original figure.
			BackupMoney = decimal.Parse(FormMain.MerchandiseBorrowReturn.BorrowReturnListDS.Tables[0].Rows[OperatingBorrowReturnRow]["总金额"].ToString());

			ClassLibraryOperation.MerchandiseBorrow.ClassMerchandiseBorrowReturnDetail myBorrowReturnDetail
				= (ClassLibraryOperation.MerchandiseBorrow.ClassMerchandiseBorrowReturnDetail)(FormMain.MerchandiseBorrowReturn.BorrowReturnDetail[OperatingBorrowReturnRow]);
			// RowCount of the detail object is kept so DetailModified can compare counts before
			// cells.
			BackupBorrowReturnDetailItem.RowCount = myBorrowReturnDetail.RowCount;
			// A copy is taken so that item edits made through the detail window do not reach the
			// backup that cancel restores from.
			BackupBorrowReturnDetailItem.BorrowReturnDetailListDS = myBorrowReturnDetail.BorrowReturnDetailListDS.Copy();
		}
		/// <summary>
		/// 判断还出信息是否被修改过。
		/// </summary>
		/// <returns>如果修改过则返回true，否则返回false。</returns>
		private bool DetailModified()
		{
			bool Flag = false;

			ClassLibraryOperation.MerchandiseBorrow.ClassMerchandiseBorrowReturnDetail myBorrowReturnDetail
				= (ClassLibraryOperation.MerchandiseBorrow.ClassMerchandiseBorrowReturnDetail)(FormMain.MerchandiseBorrowReturn.BorrowReturnDetail[OperatingBorrowReturnRow]);
			// Row counts are compared first. Only when they are equal are the cells compared as
			// strings, column by column, stopping at the first difference.
			if (BackupBorrowReturnDetailItem.RowCount == myBorrowReturnDetail.RowCount)
			{
				for (int i = 0; i < BackupBorrowReturnDetailItem.RowCount; i++)
				{
					for (int j = 0; j < BackupBorrowReturnDetailItem.BorrowReturnDetailListDS.Tables[0].Columns.Count; j++)
					{
						// Rows are compared by position, so a backup and a current table in
						// different row order count as modified. Example: three backup rows
						// against two current rows return true without comparing cells.
						if (BackupBorrowReturnDetailItem.BorrowReturnDetailListDS.Tables[0].Rows[i][j].ToString()
							!=
							myBorrowReturnDetail.BorrowReturnDetailListDS.Tables[0].Rows[i][j].ToString())
						{
							Flag = true;
							break;
						}
					}
					if (Flag)
					{
						break;
					}
				}
			}
			else
			{
				Flag = true;
			}

			return Flag;
		}

		/// <summary>
		/// 窗口关闭事件。
		/// </summary>
		private void FormInputBorrowReturn_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
		{
			// After a successful save-and-close, the form closes with no prompt and no cleanup.
			if (!AllDataSaved)
			{
				string ErrorMessage = "";

				// The trimmed number is used for the no-parent delete and for the edit-mode
				// restore.
				string BorrowReturnID = textBoxBorrowReturnID.Text.Trim();
				if (RunningMode == "新增")
				{
					// When nothing was typed, there are no item lines and no header was written,
					// the window closes without asking.
					if ((!DataModified) && (dataGridView.RowCount == 0) && (!BorrowReturnBaseInfoSaved))
					{//即：既没有增加数据，也没有修改数据，也没有保存数据到数据库
						//不询问是否放弃保存数据，直接关闭窗口
					}
					else
					{
						if (MessageBox.Show(this, "是否真的放弃您刚才录入的所有数据？", "确认", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
						{
							//判断自动保存的还出单基本信息是否需要删除！（避免造成垃圾数据）
							bool SavedExist = true;	//当前自动保存的记录集是否存在
							// With a parent window, the existence check uses SavedBorrowReturnID,
							// which stays empty unless a header was saved.
							if (ParentWindow != null)
							{
								// Without a parent window SavedExist stays true and no query is
								// made, so the delete below runs on the number in the text box.
								SavedExist = BorrowReturnBaseInfoExist(SavedBorrowReturnID, ref ErrorMessage);
							}
							// On a failed existence query the message is shown and the handler
							// returns without setting e.Cancel, so the window still closes.
							if (ErrorMessage == "")
							{
								if (SavedExist)
								{
									if (ParentWindow != null)
									{
										// The parent window deletes the auto-saved header by the
										// number recorded at save time.
										if (!ParentWindow.DeleteBorrowReturn(SavedBorrowReturnID, ref ErrorMessage))
										{
											ErrorMessage = ErrorMessage + "\n\n" + "自动清除作废还出单失败，建议您使用删除还出单功能将该作废还出单手动删除。";
											MessageBox.Show(this, ErrorMessage, "自动清理作废还出单失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
											return;
										}
									}
									else
									{
										// This path deletes the number currently in the text box.
										if (!(FormMain.MerchandiseBorrowReturn.Delete(BorrowReturnID, false, ref ErrorMessage)))
										{
											ErrorMessage = ErrorMessage + "\n\n" + "自动清除作废还出单失败，建议您使用删除还出单功能将该作废还出单手动删除。";
											MessageBox.Show(this, ErrorMessage, "自动清理作废还出单失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
											return;
										}
									}
								}
							}
							else
							{
								ErrorMessage = ErrorMessage + "\n\n" + "自动清除作废还出单失败，建议您使用删除还出单功能将该作废还出单手动删除。";
								MessageBox.Show(this, ErrorMessage, "自动清理作废还出单失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
								return;
							}
						}
						else
						{
							// Answering No keeps the window open with everything as typed.
							e.Cancel = true; return;
						}
					}
				}
				else
				{
					// In edit mode, either a header change or any difference from the item backup
					// leads to the confirm-and-restore path.
					if ((!DataModified) && (!DetailModified()))
					{
						//既没有修改还出单基本信息，也没有修改还出单详细的信息
					}
					else
					{
						if (MessageBox.Show(this, "是否真的放弃您刚才修改的所有数据？", "确认", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
						{
							// Restore deletes the slip and re-adds the snapshot; on success the
							// parent list selects the restored number.
							if (RestoreBorrowReturn(BorrowReturnID, ref ErrorMessage))
							{
								// ParentWindow is used directly here, so this path expects a
								// window opened through the first constructor.
								this.ParentWindow.SelectRow(BorrowReturnID);
							}
							else
							{
								MessageBox.Show(this, ErrorMessage, "恢复数据失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
								// A failed restore keeps the window open.
								e.Cancel = true; return;
							}
						}
						else
						{
							e.Cancel = true; return;
						}
					}
				}
			}
		}
		/// <summary>
		/// 恢复“修改还出单”前的还出单信息。
		/// </summary>
		/// <param name="BorrowReturnID">被恢复的还出单编号。</param>
		/// <param name="ErrorMessage">可能出现的错误信息反馈。</param>
		private bool RestoreBorrowReturn(string BorrowReturnID, ref string ErrorMessage)
		{
			bool Flag = true;

			// The detail object is fetched before the delete so the backup rows can be re-added
			// through it.
			ClassLibraryOperation.MerchandiseBorrow.ClassMerchandiseBorrowReturnDetail myBorrowReturnDetail
				= (ClassLibraryOperation.MerchandiseBorrow.ClassMerchandiseBorrowReturnDetail)(FormMain.MerchandiseBorrowReturn.BorrowReturnDetail[OperatingBorrowReturnRow]);
			//删除当前编辑的还出单，并恢复
			if (ParentWindow.DeleteBorrowReturn(BorrowReturnID, ref ErrorMessage))
			{
				// Each backup row is re-added with its original 单内序号 and borrow link, so the
				// restored items keep their numbering.
				for (int i = 0; i < BackupBorrowReturnDetailItem.BorrowReturnDetailListDS.Tables[0].Rows.Count; i++)
				{
					int Number = int.Parse(BackupBorrowReturnDetailItem.BorrowReturnDetailListDS.Tables[0].Rows[i]["单内序号"].ToString());
					string BorrowReturnNumber = BackupBorrowReturnDetailItem.BorrowReturnDetailListDS.Tables[0].Rows[i]["借入单编号"].ToString();
					int BorrowReturnDetailNumber = int.Parse(BackupBorrowReturnDetailItem.BorrowReturnDetailListDS.Tables[0].Rows[i]["借入单单内序号"].ToString());
					string ProductID = this.BackupBorrowReturnDetailItem.BorrowReturnDetailListDS.Tables[0].Rows[i]["商品内码"].ToString();
					string ProductName = this.BackupBorrowReturnDetailItem.BorrowReturnDetailListDS.Tables[0].Rows[i]["商品名称"].ToString();
					string UnitName = this.BackupBorrowReturnDetailItem.BorrowReturnDetailListDS.Tables[0].Rows[i]["计量单位"].ToString();
					decimal UnitPrice = decimal.Parse(this.BackupBorrowReturnDetailItem.BorrowReturnDetailListDS.Tables[0].Rows[i]["还出单价"].ToString());
					decimal Quantity = decimal.Parse(this.BackupBorrowReturnDetailItem.BorrowReturnDetailListDS.Tables[0].Rows[i]["还出数量"].ToString());
					decimal Money = decimal.Parse(this.BackupBorrowReturnDetailItem.BorrowReturnDetailListDS.Tables[0].Rows[i]["金额"].ToString());
					string Warehouse = this.BackupBorrowReturnDetailItem.BorrowReturnDetailListDS.Tables[0].Rows[i]["仓库"].ToString();

					// The first failed Add stops the loop and skips re-adding the header.
					if (!myBorrowReturnDetail.Add(Number, BorrowReturnNumber, BorrowReturnDetailNumber, ProductID, ProductName, UnitName,
						UnitPrice, Quantity, Money, Warehouse, ref ErrorMessage))
					{
						Flag = false;
						break;
					}
				}
				if (Flag)
				{
					// The number captured at open time is used, whatever the text box shows now.
					BorrowReturnID = BackupBorrowReturnID;
					string Vendor = BackupVendor;
					DateTime BorrowReturnDate = BackupBorrowReturnDate;
					string Staff = BackupStaff;
					decimal Money = BackupMoney;
					string Memo = BackupMemo;

					// The header is re-added with the backed-up values, including the total with
					// its stored sign.
					if (FormMain.MerchandiseBorrowReturn.Add(BorrowReturnID, BorrowReturnDate, Vendor, Money,
						Staff, Memo, ref ErrorMessage))
					{
						// The parent list gets the restored header back and selects it.
						this.ParentWindow.AddDS(BorrowReturnID);
						this.ParentWindow.SelectRow(BorrowReturnID);
					}
					else
					{
						Flag = false;
					}
				}
			}
			else
			{
				// The error code is added, and nothing is re-added when the delete fails.
				ErrorMessage = ErrorMessage + "错误代码：0511281054。清除临时数据失败。\n";
				Flag = false;
			}

			return Flag;
		}

		/// <summary>
		/// 列宽改变时调整数据表的事件。
		/// </summary>
		private void dataGridView_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
		{
			// Runs when the user drags a column border; widths changed by the resize itself are
			// ignored through the flag.
			if (!Layoutting)
			{
				// ResizeDataGridView changes column widths, which raises this event again; the
				// flag stops that recursion. Load sets the same flag around its own call.
				Layoutting = true;
				ClassLibraryCommon.ClassInterface.ResizeDataGridView(ref dataGridView);
				Layoutting = false;
			}
		}

		/// <summary>
		/// “还入单位”编辑焦点进入事件。
		/// </summary>
		private void comboBoxVendor_Enter(object sender, System.EventArgs e)
		{
		}
		/// <summary>
		/// “经手人”编辑焦点进入事件。
		/// </summary>
		private void comboBoxStaff_Enter(object sender, System.EventArgs e)
		{
		}

		private void dataGridView_Sorted(object sender, System.EventArgs e)
		{
			// Moves the cursor back to the item recorded in CurrentKeyValue before the sort.
			SetListFoucs();
		}
		/// <summary>
		/// Focus定位。
		/// </summary>
		private void SetListFoucs()
		{
			// Scans the sorted grid for the recorded 单内序号 and keeps the current column, so only
			// the row changes.
			for (int Row = 0; Row < dataGridView.RowCount; Row++)
			{
				int Number = int.Parse(dataGridView["单内序号", Row].Value.ToString());
				//如果找到这行
				if (Number == CurrentKeyValue)
				{
					//定位到这行进行操作
					dataGridView.CurrentCell = dataGridView[dataGridView.CurrentCellAddress.X, Row];
					break;
				}
			}
		}
		/// <summary>
		/// 启动计算器事件。
		/// </summary>
		private void buttonCalc_Click(object sender, EventArgs e)
		{
			// Starts the system calculator as a separate process; nothing is read back from it.
			try
			{
				// Failing to start the calculator only shows a message.
				System.Diagnostics.Process.Start("calc.exe");
			}
			catch
			{
				MessageBox.Show(this, "当前环境不能启动计算器。", "启动计算器失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
		}
		/// <summary>
		/// “还入单位”文本框的焦点离开事件。
		/// </summary>
		private void comboBoxVendor_Leave(object sender, EventArgs e)
		{
			//判断单位是否为空
			if ((comboBoxVendor.Text == "") || (comboBoxVendor.Text == "- 请输入或选择 -"))
			{
				// An empty or placeholder vendor falls back to list entry 1.
				comboBoxVendor.SelectedIndex = 1;
			}

			//判断还入单位的有效性，有些重复
			string StaffName = comboBoxVendor.Text.Trim();
			// StaffName holds the trimmed vendor text that Decode looks up.
			string ErrorMessage = "";
			// The same 100-character limit as CheckData; an overlong name is reported and the
			// selection is left as it is.
			ClassData.CheckStringLength(comboBoxVendor.Text.Trim(), 100, "还入单位", ref ErrorMessage);
			if (ErrorMessage.Equals(""))
			{
				// An index below 0 means free text, which Decode resolves as a name or code.
				if (this.comboBoxVendor.SelectedIndex < 0)
				{
					DataRow myBargainer = FormMain.Bargainer.BargainerListDS.Tables[0].NewRow();
					// Decode returns the matching vendor row, or null when the text matches no
					// name or code.
					myBargainer = FormMain.Bargainer.Decode(StaffName);
					if (myBargainer != null)
					{
						string bargainerName = myBargainer["往来单位名称"].ToString();
						// POS零售客户 is written as " 一般往来单位".
						if (bargainerName.Trim() == "POS零售客户")
						{
							bargainerName = " 一般往来单位";
						}
						// Replacing the typed text with the full vendor name raises TextChanged
						// and marks the header modified.
						comboBoxVendor.Text = bargainerName;
					}
					else
					{
						// When focus is moving to the vendor management button, the fallback entry
						// is set quietly instead of warning, so the button can open.
						if (this.ActiveControl == this.buttonManagementVendor)
						{
							comboBoxVendor.SelectedIndex = 1;
						}
						else
						{
							// Focus goes back to the vendor combo, so the user cannot leave it
							// until the text resolves to a known vendor.
							MessageBox.Show(this, "您输入的还入单位名称或编码无效，请您重新选择或输入。\n\n您可以在列表中选择一个已有的还入单位，也可以输入该还入单位的名称或助记码（或其中的一部分）输入一个已有的还入单位。\n\n如果您现在想要新增一个还入单位，您可以点击还入单位下拉列表框右侧的三点按钮，打开商品往来单位管理窗口进行新增操作。", "还入单位名称或编码无效", MessageBoxButtons.OK, MessageBoxIcon.Information);
							comboBoxVendor.SelectAll();
							comboBoxVendor.Focus();
						}
					}
				}
			}
			else
			{
				MessageBox.Show(this, ErrorMessage, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
		}

		/// <summary>
		/// 执行经手人编辑焦点离开事件的函数。
		/// </summary>
		private void CheckStaff()
		{
			//检查并自动生成员工信息列表：使用最新数据
			string StaffName = comboBoxStaff.Text.Trim();
			string ErrorMessage = "";
			// CheckStringLength returns true when the name is within 20 characters; otherwise
			// ErrorMessage explains why.
			if (ClassData.CheckStringLength(StaffName, 20, "经手人", ref ErrorMessage))
			{
				//自动为新增的员工生成员工信息列表
				if (!FormMain.Staff.UpdateList(ref comboBoxStaff, ref ErrorMessage))
				{
					// A cancelled restore means the name clashes with an earlier handler, so the
					// user is asked to choose another name.
					if (ErrorMessage.IndexOf("用户取消恢复操作") > -1)
					{
						MessageBox.Show("请您给这个经手人重新起名，以避免与以前的那个经手人重名。", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Information);
					}
					else
					{
						MessageBox.Show(ErrorMessage, "自动维护经手人列表失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
					}
					// After either message, focus returns to the handler with its text selected.
					comboBoxStaff.SelectAll();
					comboBoxStaff.Focus();
				}
			}
			else
			{
				MessageBox.Show(this, ErrorMessage, "经手人无效", MessageBoxButtons.OK, MessageBoxIcon.Information);
				comboBoxStaff.SelectAll();
				comboBoxStaff.Focus();
			}
		}
		/// <summary>
		/// “经手人”文本框的焦点离开事件。
		/// </summary>
		private void comboBoxStaff_Leave(object sender, EventArgs e)
		{
			//指定未知经手人
			string Staff = comboBoxStaff.Text.Trim();
			// Empty or placeholder text is replaced before the check, so CheckStaff never sees a
			// placeholder.
			if ((Staff == "") || (Staff == "- 请选择 -") || (Staff == "- 请输入或选择 -"))
			{
				// Assigning the default raises TextChanged and marks the header modified.
				comboBoxStaff.Text = " 未知经手人";
			}

			//防止取消动作激发该事件
			if (this.ActiveControl != this.buttonCancel)
			{//如果不是取消控件
				// Skipped when focus is moving to Cancel, so closing the window does not trigger
				// handler validation or its message boxes.
				CheckStaff();
			}
		}
		/// <summary>
		/// “备注”文本框的离开事件。
		/// </summary>
		private void textBoxMemo_Leave(object sender, EventArgs e)
		{
			//防止取消动作激发该事件
			if (this.ActiveControl != this.buttonCancel)
			{//如果不是取消控件
				// As with the handler, the check is skipped when Cancel is taking focus.
				string ErrorMessage = "";

				//检查备注长度
				if (!ClassData.CheckStringLength(textBoxMemo.Text, 200, "备注", ref ErrorMessage))
				{
					MessageBox.Show(this, ErrorMessage, "备注无效", MessageBoxButtons.OK, MessageBoxIcon.Information);
					textBoxMemo.SelectAll();
					textBoxMemo.Focus();
				}
			}
		}
		/// <summary>
		/// 备注改变事件（用于归类脏数据）。
		/// </summary>
		private void textBoxMemo_TextChanged(object sender, EventArgs e)
		{
			// Like the other header fields, a memo change marks the header unsaved, so it is saved
			// again.
			DataModified = true;
			BorrowReturnBaseInfoSaved = false;
		}
		/// <summary>
		/// 设置总金额编辑框控件的值
		/// </summary>
		public void SetMoneyText(String MoneyText)
		{
			// Public so other code can set the total; the assignment raises TextChanged and marks
			// the header unsaved.
			textBoxMoney.Text = MoneyText;
		}

		private void buttonCheckBorrowReturnIDDup_MouseHover(object sender, EventArgs e)
		{
			// The tip is placed 20 px right of and below the last recorded mouse position.
			labelKeyTip.Left = MouseX + 20;
			labelKeyTip.Top = MouseY + 20;
			labelKeyTip.Text = "Alt+V";
			labelKeyTip.Show();
		}

		private void buttonCheckBorrowReturnIDDup_MouseLeave(object sender, EventArgs e)
		{
			labelKeyTip.Hide();
		}

		private void buttonCheckBorrowReturnIDDup_MouseMove(object sender, MouseEventArgs e)
		{
			// This gives the mouse position in form coordinates: the button offset plus the group
			// box top. Example: the mouse at (5, 5) on a button at (341, 21) inside a group at top
			// 24 gives (346, 50), and the tip appears at (366, 70).
			MouseX = e.X + buttonCheckBorrowReturnIDDup.Left;
			MouseY = e.Y + buttonCheckBorrowReturnIDDup.Top + groupBoxBaseInfo.Top;
		}

		private void buttonNewBorrowReturnID_MouseHover(object sender, EventArgs e)
		{
			labelKeyTip.Left = MouseX + 20;
			labelKeyTip.Top = MouseY + 20;
			labelKeyTip.Text = "Alt+A";
			labelKeyTip.Show();
		}

		private void buttonNewBorrowReturnID_MouseLeave(object sender, EventArgs e)
		{
			labelKeyTip.Hide();
		}

		private void buttonNewBorrowReturnID_MouseMove(object sender, MouseEventArgs e)
		{
			// The same offset rule as the check button: the button position plus the base-info
			// group box Top.
			MouseX = e.X + buttonNewBorrowReturnID.Left;
			MouseY = e.Y + buttonNewBorrowReturnID.Top + groupBoxBaseInfo.Top;
		}

		private void buttonNewDetail_MouseHover(object sender, EventArgs e)
		{
			labelKeyTip.Left = MouseX + 20;
			labelKeyTip.Top = MouseY + 20;
			labelKeyTip.Text = "Alt+N";
			labelKeyTip.Show();
		}

		private void buttonNewDetail_MouseLeave(object sender, EventArgs e)
		{
			labelKeyTip.Hide();
		}

		private void buttonNewDetail_MouseMove(object sender, MouseEventArgs e)
		{
			// Buttons in the detail group box add that group's Top instead. Example: Top 226 in a
			// group at 112 gives 338 plus e.Y.
			MouseX = e.X + buttonNewDetail.Left;
			MouseY = e.Y + buttonNewDetail.Top + groupBoxDetailInfo.Top;
		}

		private void buttonModifyDetail_MouseHover(object sender, EventArgs e)
		{
			labelKeyTip.Left = MouseX + 20;
			labelKeyTip.Top = MouseY + 20;
			labelKeyTip.Text = "Alt+M";
			labelKeyTip.Show();
		}

		private void buttonModifyDetail_MouseLeave(object sender, EventArgs e)
		{
			labelKeyTip.Hide();
		}

		private void buttonModifyDetail_MouseMove(object sender, MouseEventArgs e)
		{
			MouseX = e.X + buttonModifyDetail.Left;
			MouseY = e.Y + buttonModifyDetail.Top + groupBoxDetailInfo.Top;
		}

		private void buttonDeleteDetail_MouseHover(object sender, EventArgs e)
		{
			labelKeyTip.Left = MouseX + 20;
			labelKeyTip.Top = MouseY + 20;
			labelKeyTip.Text = "Alt+D";
			labelKeyTip.Show();
		}

		private void buttonDeleteDetail_MouseLeave(object sender, EventArgs e)
		{
			labelKeyTip.Hide();
		}

		private void buttonDeleteDetail_MouseMove(object sender, MouseEventArgs e)
		{
			MouseX = e.X + buttonDeleteDetail.Left;
			MouseY = e.Y + buttonDeleteDetail.Top + groupBoxDetailInfo.Top;
		}

		private void buttonPrint_MouseHover(object sender, EventArgs e)
		{
			// Buttons along the bottom place the tip up and to the left so it stays inside the
			// window.
			labelKeyTip.Left = MouseX - 20;
			labelKeyTip.Top = MouseY - 25;
			labelKeyTip.Text = "Alt+P";
			labelKeyTip.Show();
		}

		private void buttonPrint_MouseLeave(object sender, EventArgs e)
		{
			labelKeyTip.Hide();
		}

		private void buttonPrint_MouseMove(object sender, MouseEventArgs e)
		{
			// These buttons sit directly on the form, so no group box offset is added.
			MouseX = e.X + buttonPrint.Left;
			MouseY = e.Y + buttonPrint.Top;
		}

		private void buttonPrintPreview_MouseHover(object sender, EventArgs e)
		{
			labelKeyTip.Left = MouseX - 20;
			labelKeyTip.Top = MouseY - 25;
			labelKeyTip.Text = "Alt+W";
			labelKeyTip.Show();
		}

		private void buttonPrintPreview_MouseLeave(object sender, EventArgs e)
		{
			labelKeyTip.Hide();
		}

		private void buttonPrintPreview_MouseMove(object sender, MouseEventArgs e)
		{
			MouseX = e.X + buttonPrintPreview.Left;
			MouseY = e.Y + buttonPrintPreview.Top;
		}

		private void buttonSaveNew_MouseHover(object sender, EventArgs e)
		{
			labelKeyTip.Left = MouseX - 20;
			labelKeyTip.Top = MouseY - 25;
			labelKeyTip.Text = "Alt+S";
			labelKeyTip.Show();
		}

		private void buttonSaveNew_MouseLeave(object sender, EventArgs e)
		{
			labelKeyTip.Hide();
		}

		private void buttonSaveNew_MouseMove(object sender, MouseEventArgs e)
		{
			MouseX = e.X + buttonSaveNew.Left;
			MouseY = e.Y + buttonSaveNew.Top;
		}

		private void buttonSaveClose_MouseHover(object sender, EventArgs e)
		{
			labelKeyTip.Left = MouseX - 20;
			labelKeyTip.Top = MouseY - 25;
			labelKeyTip.Text = "Alt+Q";
			labelKeyTip.Show();
		}

		private void buttonSaveClose_MouseLeave(object sender, EventArgs e)
		{
			labelKeyTip.Hide();
		}

		private void buttonSaveClose_MouseMove(object sender, MouseEventArgs e)
		{
			MouseX = e.X + buttonSaveClose.Left;
			MouseY = e.Y + buttonSaveClose.Top;
		}

		private void buttonCancel_MouseHover(object sender, EventArgs e)
		{
			labelKeyTip.Left = MouseX - 20;
			labelKeyTip.Top = MouseY - 25;
			labelKeyTip.Text = "Alt+C";
			labelKeyTip.Show();
		}

		private void buttonCancel_MouseLeave(object sender, EventArgs e)
		{
			labelKeyTip.Hide();
		}

		private void buttonCancel_MouseMove(object sender, MouseEventArgs e)
		{
			MouseX = e.X + buttonCancel.Left;
			MouseY = e.Y + buttonCancel.Top;
		}

		private void checkBoxKeepInfo_MouseHover(object sender, EventArgs e)
		{
			// The keep-info box places its tip below and to the right, like the top buttons.
			labelKeyTip.Left = MouseX + 20;
			labelKeyTip.Top = MouseY + 20;
			labelKeyTip.Text = "Alt+K";
			labelKeyTip.Show();
		}

		private void checkBoxKeepInfo_MouseLeave(object sender, EventArgs e)
		{
			labelKeyTip.Hide();
		}

		private void checkBoxKeepInfo_MouseMove(object sender, MouseEventArgs e)
		{
			// The check box sits directly on the form, so no group offset is added.
			MouseX = e.X + checkBoxKeepInfo.Left;
			MouseY = e.Y + checkBoxKeepInfo.Top;
		}
		/// <summary>
		/// 清除所有行时触发的事件。
		/// </summary>
		private void dataGridView_RowsRemoved(object sender, DataGridViewRowsRemovedEventArgs e)
		{

		}

		private void buttonPrintPreview_Click(object sender, EventArgs e)
		{
			// Moving focus to this button first runs the Leave handler of the field being left.
			// Those handlers put focus back on a field that fails its check, so Focused is false
			// here and the preview is skipped until that field is corrected.
			buttonPrintPreview.Focus();
			if (buttonPrintPreview.Focused)
			{
				//检查打印选项
				string ErrorMessage = CheckData(true);
				// Preview requires the same validation as a full save, including a non-empty
				// vendor.
				if (ErrorMessage == "")
				{
					// A new report form is built for each preview from the current field values.
					generateFrmSPHCD();

					// Modal preview; this form waits until it closes.
					frmSPHCDReportPreview.ShowDialog();
				}
				else
				{
					MessageBox.Show(this, ErrorMessage, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
				}
			}
		}

		/// <summary>
		/// Fills all fifteen report parameters from the form fields and system settings, then
		/// builds the report form with or without item rows.
		/// </summary>
		private void generateFrmSPHCD()
		{
			// Every one of the fifteen slots must be filled before the report form is built.
			ReportParameter[] parameters = new ReportParameter[15];
			//商户名
			parameters[0] = new ReportParameter("商户名", FormMain.SystemParameter.CompanyName);
			//开单日期
			parameters[1] = new ReportParameter("开单日期", dateTimePickerBorrowReturnDate.Value.ToShortDateString());
			//打印日期
			parameters[2] = new ReportParameter("打印日期", DateTime.Now.ToShortDateString());
			//往来单位（非空且避免重复，生成哪个ID在显示视图中完成）
			string myBargainerName = comboBoxVendor.Text.Trim();
			// The placeholder prints as 一般往来单位 without the leading space used in stored values.
			if (myBargainerName == "- 请输入或选择 -")
			{
				parameters[3] = new ReportParameter("往来单位名称", "一般往来单位");

			}
			else
			{
				parameters[3] = new ReportParameter("往来单位名称", myBargainerName);
			}
			//联系电话
			DataRow[] myBargainer = FormMain.Bargainer.BargainerListDS.Tables[0].Select("往来单位名称='" + myBargainerName.Replace("'", "''") + "'");

			// The Select filter above doubles single quotes, so a name such as O'Neil becomes
			// 'O''Neil'. When no vendor matches, phone and address print empty.
			if (myBargainer.Length > 0)
			{
				// A database null prints as an empty string.
				if (myBargainer[0]["联系电话"] == System.DBNull.Value)
				{
					parameters[4] = new ReportParameter("往来单位电话", "");
				}
				else
				{
					parameters[4] = new ReportParameter("往来单位电话", myBargainer[0]["联系电话"].ToString());
				}
				//邮政地址
				if (myBargainer[0]["邮政地址"] == System.DBNull.Value)
				{
					parameters[5] = new ReportParameter("往来单位地址", "");
				}
				else
				{
					// The address is cast directly to string once it is known not to be null.
					parameters[5] = new ReportParameter("往来单位地址", (string)myBargainer[0]["邮政地址"]);
				}
			}
			else
			{
				parameters[4] = new ReportParameter("往来单位电话", "");
				parameters[5] = new ReportParameter("往来单位地址", "");
			}
			//总金额
			string Money = this.textBoxMoney.Text.Trim();
			// A total that is not a valid number prints as "0.00", with the amount in words left
			// empty.
			if (ClassData.IsValidNumber(Money))
			{
				// The total is printed both in Chinese words and as a formatted figure.
				parameters[6] = new ReportParameter("金额大写", ClassLibraryCommon.Money.GetCnString(Money));
				parameters[7] = new ReportParameter("金额", ClassData.MoneyFormat(Money));
			}
			else
			{
				parameters[6] = new ReportParameter("金额大写", "");
				parameters[7] = new ReportParameter("金额", "0.00");
			}
			//备注
			parameters[8] = new ReportParameter("备注", textBoxMemo.Text);

			//电话
			parameters[9] = new ReportParameter("电话", FormMain.SystemParameter.CompanyTel);
			//地址
			parameters[10] = new ReportParameter("地址", FormMain.SystemParameter.CompanyAddress);
			//制单人
			ClassLibraryUserInfo.ClassUserInfo UserInfo = new ClassLibraryUserInfo.ClassUserInfo(FormMain.SystemParameter.UserInfoString);
			// 制单人 is the logged-in user, which can differ from the handler chosen in the combo.
			parameters[11] = new ReportParameter("制单人", UserInfo.StaffName);
			//经手人（非空，避免重复）
			string myStaffName = comboBoxStaff.Text.Trim();
			if (myStaffName == "- 请输入或选择 -")
			{
				parameters[12] = new ReportParameter("经手人", "未知经手人");
			}
			else
			{
				parameters[12] = new ReportParameter("经手人", myStaffName);
			}
			DataSet DS = new DataSet();
			parameters[13] = new ReportParameter("单号", textBoxBorrowReturnID.Text);
			// 单类型 is passed empty.
			parameters[14] = new ReportParameter("单类型", "");
			// With no header row yet, the report is built from the parameters only, without item
			// lines.
			if (OperatingBorrowReturnRow >= 0)
			{
				ClassLibraryOperation.MerchandiseBorrow.ClassMerchandiseBorrowReturnDetail myMerchandiseBorrowDetail =
					 (ClassLibraryOperation.MerchandiseBorrow.ClassMerchandiseBorrowReturnDetail)(FormMain.MerchandiseBorrowReturn.BorrowReturnDetail[OperatingBorrowReturnRow]);
				// The shared detail table is passed, not the grid copy, so the report lists items
				// in table order whatever the screen sort.
				frmSPHCDReportPreview = new WindowsApplicationMain.Report.TALREFENReport.WinForm.FormSPHCDPrint(parameters, myMerchandiseBorrowDetail.BorrowReturnDetailListDS);
			}
			else
			{
				// Without a header row there is no detail object to read, so only the parameters
				// are passed.
				frmSPHCDReportPreview = new WindowsApplicationMain.Report.TALREFENReport.WinForm.FormSPHCDPrint(parameters);
			}
		}

		private void buttonPrint_Click(object sender, EventArgs e)
		{
			// This uses the same focus test as the preview button. A failed Leave check on the
			// previous field keeps focus there and stops the print.
			buttonPrint.Focus();
			if (this.buttonPrint.Focused)
			{
				//检查打印选项
				string ErrorMessage = CheckData(true);
				if (ErrorMessage == "")
				{
					generateFrmSPHCD();
					// A new printer helper is made for each print and prints the report form's
					// LocalReport.
					ClassLibraryCommon.PrintReport private_printJRD = new PrintReport();
					// The report form's LocalReport is printed without showing the form; BillMode
					// is passed through.
					private_printJRD.printReport(frmSPHCDReportPreview.reportViewer.LocalReport, FormMain.SystemParameter.BillMode);
				}
				else
				{
					MessageBox.Show(this, ErrorMessage, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
				}
			}
		}

		private void groupBoxBaseInfo_Enter(object sender, EventArgs e)
		{

		}
	}
}
