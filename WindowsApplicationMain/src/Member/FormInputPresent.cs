/*
 * Runs a modal dialog that creates or edits one member gift voucher: its base fields plus a
 * read-only grid of gifted items. The first Activated event loads the warehouse and staff lists.
 * It then either shows and backs up an existing voucher, or generates an ID for a new one. Change
 * handlers raise two flags that decide when the base info must be stored; detail edits store it
 * first through SaveMemberPresentBaseInfo, which inserts or updates in FormMain.MemberPresent and
 * mirrors the change into the parent FormPresent. OperatingMemberPresentRow ties the list row, the
 * detail item and the grid together, and FormClosing undoes abandoned work by deleting a new draft
 * or by deleting and re-adding the edited voucher from its backup.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;

namespace WindowsApplicationMain.Member
{
    /// <summary>
    /// Works on the shared FormMain.MemberPresent list and keeps the FormPresent passed to the
    /// constructor in step after each insert, update, delete or restore made here.
    /// </summary>
    public class FormInputPresent : Form
    {
        /// <summary>
        /// Set by every base-info change handler. Cleared after loading and after each successful
        /// save.
        /// </summary>
        public bool DataModified = false;

        /// <summary>
        /// Set only by the save-and-close path. While false, FormClosing offers to discard or
        /// restore.
        /// </summary>
        private bool AllDataSaved = false;

        /// <summary>
        /// Activated fires every time the dialog regains focus, including after each child dialog
        /// closes. This flag makes the loading and mode setup run only once.
        /// </summary>
        private bool FirstActive = true;

        private System.ComponentModel.IContainer components;

        private Button buttonManagementMember;

        private Button buttonManagementStaff;

        private Button buttonManagementWarehouse;

        private Button buttonDeleteDetail;

        private Button buttonModifyDetail;

        private Button buttonNewDetail;

        private Button buttonPrintPreview;

        private Button buttonPrint;

        private CheckBox checkBoxKeepInfo;

        private Button buttonCancel;

        private GroupBox groupBoxBaseInfo;

        private ComboBox comboBoxWarehouse;

        private Label labelWarehouse;

        private Button buttonCheckMemberPresentIDDup;

        private Label label4;

        private DateTimePicker dateTimePickerMemberPresentDate;

        private Label labelSellID;

        /// <summary>
        /// Holds the voucher's total of deducted points, the value saved as 抵扣积分总数. The box is
        /// disabled, so only code sets it, and each assignment marks the base info unsaved through
        /// its TextChanged handler.
        /// </summary>
        private TextBox textBoxUseIntegral;

        private Label labelSellDate;

        private Label label6;

        private ComboBox comboBoxStaff;

        private Label label3;

        private TextBox textBoxMemberPresentID;

        private Button buttonNewMemberPresentID;

        private Button buttonSaveNew;

        /// <summary>
        /// Starts true and is set false on any base-info edit. The detail buttons save the base
        /// info first while this is false, because detail rows are stored against a saved voucher.
        /// </summary>
        private bool MemberPresentBaseInfoSaved = true;

        private ToolStripMenuItem 删除进货商品ToolStripMenuItem;

        private TextBox textBoxMemo;

        private GroupBox groupBoxDetailInfo;

        private Label label9;

        private DataGridView dataGridView;

        /// <summary>
        /// Empty for a voucher not yet stored. InsertMemberPresentBaseInfo sets it to the new ID,
        /// 保存并新增 clears it again, and CheckData runs its duplicate-ID test only while it is empty.
        /// </summary>
        public string OperatingMemberPresentID = "";

        /// <summary>
        /// -1 together with an empty OperatingMemberPresentID means a new voucher that has not been
        /// stored yet. The value indexes both MemberPresentListDS.Tables[0].Rows and
        /// MemberPresentDetail, so anything reading them needs it to be 0 or more.
        /// </summary>
        public int OperatingMemberPresentRow = -1;

        private ContextMenuStrip contextMenuStrip;

        private ToolStripMenuItem 新增进货商品ToolStripMenuItem;

        private ToolStripMenuItem 修改进货商品ToolStripMenuItem;

        private Button buttonSaveClose;

        /// <summary>
        /// Either "新增" or "修改", fixed on first activation. FormClosing chooses its undo path from
        /// it.
        /// </summary>
        private string RunningMode = "";
        /// <summary>
        /// Working copy of the detail list bound to the grid. Reloads replace the object rather
        /// than refill it, so DataSource and DataMember are reassigned after every reload.
        /// </summary>
        private DataSet DS = new DataSet();

        /// <summary>
        /// List window passed to the constructor. Saves, deletes and restores call its AddDS,
        /// UpdateDS, SelectRow and DeleteMemberPresent so that its list matches what was stored.
        /// </summary>
        FormPresent ParentWindow;
        /// <summary>
        /// ID under which the base info was last stored. On abandoning, this ID is what gets
        /// deleted. It is reset to "" after "保存并新增" so the voucher just saved is not deleted when
        /// the next draft is abandoned.
        /// </summary>
        private string SavedMemberPresentID = "";

        /// <summary>
        /// Set after any successful save of the base info since the dialog opened.
        /// </summary>
        private bool BaseInfoStoredSinceOpen = false;

        private Label labelTitle;
        private Label label7;
        /// <summary>
        /// Shows the chosen member's available points for reference only; it is disabled and
        /// neither save path reads it. The deduction total that is saved lives in
        /// textBoxUseIntegral.
        /// </summary>
        private TextBox textBoxUsageIntegral;
        private Label label12;
        private TextBox textBoxMemberLevel;
        private Label label8;
        private TextBox textBoxMemberName;
        /// <summary>
        /// The only editable member field. Leaving it runs CheckMember, which fills the disabled
        /// name, level and points boxes beside it or clears them.
        /// </summary>
        private TextBox textBoxMemberID;

        /// <summary>
        /// Report window rebuilt by generateReport before every print or preview; it is null until
        /// the first of these.
        /// </summary>
        WindowsApplicationMain.Report.TALREFENReport.WinForm.FrmMemberPresentPrint frmMemberPresent;
        private DataGridViewTextBoxColumn 单内序号;
        private DataGridViewTextBoxColumn 商品名称;
        private DataGridViewTextBoxColumn 计量单位;
        private DataGridViewTextBoxColumn 单品抵扣积分;
        /// <summary>
        /// Bound to the 数量 data column, although the column itself is named 赠送数量.
        /// </summary>
        private DataGridViewTextBoxColumn 赠送数量;
        private DataGridViewTextBoxColumn 抵扣积分小计;
        /// <summary>
        /// Single hint label shared by the shortcut tips: each MouseHover handler moves and
        /// retitles it, and each MouseLeave handler hides it.
        /// </summary>
        private Label labelKeyTip;

        /// <summary>
        /// ResizeDataGridView changes column widths, which raises ColumnWidthChanged again. This
        /// flag stops that from recursing.
        /// </summary>
        private bool Layoutting = false;  //指示当前是否处于正在调整布局的状态 

        #region Windows 窗体设计器生成的代码
        /// <summary>
        /// Standard designer disposal of the components container, which owns the context menu.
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
        /// Designer layout. Besides positions, it wires each button's Click, the MouseMove,
        /// MouseHover and MouseLeave events of the controls that show a shortcut hint, the grid's
        /// mouse, key, sort and width events, and the form's Load, Activated, KeyDown and
        /// FormClosing. The grid is read-only, allows no user adds or deletes and selects single
        /// full rows, so items change only through the buttons and menu. buttonCancel is the
        /// CancelButton, so Esc also ends in FormClosing. Input controls and buttons use TabIndex
        /// multiples of 10, which sets the order that Enter-as-Tab follows.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle4 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle5 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle6 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle7 = new DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormInputPresent));
            this.buttonManagementMember = new System.Windows.Forms.Button();
            this.buttonManagementStaff = new System.Windows.Forms.Button();
            this.buttonManagementWarehouse = new System.Windows.Forms.Button();
            this.buttonDeleteDetail = new System.Windows.Forms.Button();
            this.buttonModifyDetail = new System.Windows.Forms.Button();
            this.buttonNewDetail = new System.Windows.Forms.Button();
            this.buttonPrintPreview = new System.Windows.Forms.Button();
            this.buttonPrint = new System.Windows.Forms.Button();
            this.checkBoxKeepInfo = new System.Windows.Forms.CheckBox();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.groupBoxBaseInfo = new System.Windows.Forms.GroupBox();
            this.textBoxMemberID = new System.Windows.Forms.TextBox();
            this.textBoxUsageIntegral = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.textBoxMemberLevel = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.textBoxMemberName = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.comboBoxWarehouse = new System.Windows.Forms.ComboBox();
            this.labelWarehouse = new System.Windows.Forms.Label();
            this.buttonCheckMemberPresentIDDup = new System.Windows.Forms.Button();
            this.label4 = new System.Windows.Forms.Label();
            this.dateTimePickerMemberPresentDate = new System.Windows.Forms.DateTimePicker();
            this.labelSellID = new System.Windows.Forms.Label();
            this.textBoxUseIntegral = new System.Windows.Forms.TextBox();
            this.labelSellDate = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.comboBoxStaff = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.textBoxMemberPresentID = new System.Windows.Forms.TextBox();
            this.buttonNewMemberPresentID = new System.Windows.Forms.Button();
            this.buttonSaveNew = new System.Windows.Forms.Button();
            this.删除进货商品ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.textBoxMemo = new System.Windows.Forms.TextBox();
            this.groupBoxDetailInfo = new System.Windows.Forms.GroupBox();
            this.label9 = new System.Windows.Forms.Label();
            this.dataGridView = new System.Windows.Forms.DataGridView();
            this.单内序号 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.商品名称 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.计量单位 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.单品抵扣积分 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.赠送数量 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.抵扣积分小计 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.contextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.新增进货商品ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.修改进货商品ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.buttonSaveClose = new System.Windows.Forms.Button();
            this.labelTitle = new System.Windows.Forms.Label();
            this.labelKeyTip = new System.Windows.Forms.Label();
            this.groupBoxBaseInfo.SuspendLayout();
            this.groupBoxDetailInfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).BeginInit();
            this.contextMenuStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonManagementMember
            // 
            this.buttonManagementMember.Font = new System.Drawing.Font("宋体", 3.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonManagementMember.Location = new System.Drawing.Point(210, 49);
            this.buttonManagementMember.Name = "buttonManagementMember";
            this.buttonManagementMember.Size = new System.Drawing.Size(21, 20);
            this.buttonManagementMember.TabIndex = 80;
            this.buttonManagementMember.Text = "...";
            this.buttonManagementMember.Click += new System.EventHandler(this.buttonManagementMember_Click);
            // 
            // buttonManagementStaff
            // 
            this.buttonManagementStaff.Font = new System.Drawing.Font("宋体", 3.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonManagementStaff.Location = new System.Drawing.Point(674, 24);
            this.buttonManagementStaff.Name = "buttonManagementStaff";
            this.buttonManagementStaff.Size = new System.Drawing.Size(21, 20);
            this.buttonManagementStaff.TabIndex = 60;
            this.buttonManagementStaff.Text = "...";
            this.buttonManagementStaff.Click += new System.EventHandler(this.buttonManagementStaff_Click);
            // 
            // buttonManagementWarehouse
            // 
            this.buttonManagementWarehouse.Font = new System.Drawing.Font("宋体", 3.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonManagementWarehouse.Location = new System.Drawing.Point(210, 74);
            this.buttonManagementWarehouse.Name = "buttonManagementWarehouse";
            this.buttonManagementWarehouse.Size = new System.Drawing.Size(21, 20);
            this.buttonManagementWarehouse.TabIndex = 130;
            this.buttonManagementWarehouse.Text = "...";
            this.buttonManagementWarehouse.Click += new System.EventHandler(this.buttonManagementWarehouse_Click);
            // 
            // buttonDeleteDetail
            // 
            this.buttonDeleteDetail.Location = new System.Drawing.Point(446, 219);
            this.buttonDeleteDetail.Name = "buttonDeleteDetail";
            this.buttonDeleteDetail.Size = new System.Drawing.Size(112, 23);
            this.buttonDeleteDetail.TabIndex = 210;
            this.buttonDeleteDetail.Text = "删除赠送商品&D";
            this.buttonDeleteDetail.MouseLeave += new System.EventHandler(this.buttonDeleteDetail_MouseLeave);
            this.buttonDeleteDetail.Click += new System.EventHandler(this.buttonDeleteDetail_Click);
            this.buttonDeleteDetail.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonDeleteDetail_MouseMove);
            this.buttonDeleteDetail.MouseHover += new System.EventHandler(this.buttonDeleteDetail_MouseHover);
            // 
            // buttonModifyDetail
            // 
            this.buttonModifyDetail.Location = new System.Drawing.Point(296, 219);
            this.buttonModifyDetail.Name = "buttonModifyDetail";
            this.buttonModifyDetail.Size = new System.Drawing.Size(112, 23);
            this.buttonModifyDetail.TabIndex = 200;
            this.buttonModifyDetail.Text = "修改赠送商品&M";
            this.buttonModifyDetail.MouseLeave += new System.EventHandler(this.buttonModifyDetail_MouseLeave);
            this.buttonModifyDetail.Click += new System.EventHandler(this.buttonModifyDetail_Click);
            this.buttonModifyDetail.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonModifyDetail_MouseMove);
            this.buttonModifyDetail.MouseHover += new System.EventHandler(this.buttonModifyDetail_MouseHover);
            // 
            // buttonNewDetail
            // 
            this.buttonNewDetail.Location = new System.Drawing.Point(146, 219);
            this.buttonNewDetail.Name = "buttonNewDetail";
            this.buttonNewDetail.Size = new System.Drawing.Size(112, 23);
            this.buttonNewDetail.TabIndex = 190;
            this.buttonNewDetail.Text = "新增赠送商品&N";
            this.buttonNewDetail.MouseLeave += new System.EventHandler(this.buttonNewDetail_MouseLeave);
            this.buttonNewDetail.Click += new System.EventHandler(this.buttonNewDetail_Click);
            this.buttonNewDetail.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonNewDetail_MouseMove);
            this.buttonNewDetail.MouseHover += new System.EventHandler(this.buttonNewDetail_MouseHover);
            // 
            // buttonPrintPreview
            // 
            this.buttonPrintPreview.Location = new System.Drawing.Point(154, 412);
            this.buttonPrintPreview.Name = "buttonPrintPreview";
            this.buttonPrintPreview.Size = new System.Drawing.Size(124, 23);
            this.buttonPrintPreview.TabIndex = 240;
            this.buttonPrintPreview.Text = "打印预览&W";
            this.buttonPrintPreview.MouseLeave += new System.EventHandler(this.buttonPrintPreview_MouseLeave);
            this.buttonPrintPreview.Click += new System.EventHandler(this.buttonPrintPreview_Click);
            this.buttonPrintPreview.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonPrintPreview_MouseMove);
            this.buttonPrintPreview.MouseHover += new System.EventHandler(this.buttonPrintPreview_MouseHover);
            // 
            // buttonPrint
            // 
            this.buttonPrint.Location = new System.Drawing.Point(9, 412);
            this.buttonPrint.Name = "buttonPrint";
            this.buttonPrint.Size = new System.Drawing.Size(124, 23);
            this.buttonPrint.TabIndex = 230;
            this.buttonPrint.Text = "打印&P";
            this.buttonPrint.MouseLeave += new System.EventHandler(this.buttonPrint_MouseLeave);
            this.buttonPrint.Click += new System.EventHandler(this.buttonPrint_Click);
            this.buttonPrint.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonPrint_MouseMove);
            this.buttonPrint.MouseHover += new System.EventHandler(this.buttonPrint_MouseHover);
            // 
            // checkBoxKeepInfo
            // 
            this.checkBoxKeepInfo.AutoSize = true;
            this.checkBoxKeepInfo.Location = new System.Drawing.Point(9, 385);
            this.checkBoxKeepInfo.Name = "checkBoxKeepInfo";
            this.checkBoxKeepInfo.Size = new System.Drawing.Size(330, 16);
            this.checkBoxKeepInfo.TabIndex = 220;
            this.checkBoxKeepInfo.Text = "新增赠品单时保留当前基本信息，以方便新增类似赠品单&K";
            this.checkBoxKeepInfo.MouseLeave += new System.EventHandler(this.checkBoxKeepInfo_MouseLeave);
            this.checkBoxKeepInfo.MouseMove += new System.Windows.Forms.MouseEventHandler(this.checkBoxKeepInfo_MouseMove);
            this.checkBoxKeepInfo.MouseHover += new System.EventHandler(this.checkBoxKeepInfo_MouseHover);
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(586, 412);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(124, 23);
            this.buttonCancel.TabIndex = 270;
            this.buttonCancel.Text = "取消&C";
            this.buttonCancel.MouseLeave += new System.EventHandler(this.buttonCancel_MouseLeave);
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            this.buttonCancel.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonCancel_MouseMove);
            this.buttonCancel.MouseHover += new System.EventHandler(this.buttonCancel_MouseHover);
            // 
            // groupBoxBaseInfo
            // 
            this.groupBoxBaseInfo.Controls.Add(this.textBoxMemberID);
            this.groupBoxBaseInfo.Controls.Add(this.textBoxUsageIntegral);
            this.groupBoxBaseInfo.Controls.Add(this.label12);
            this.groupBoxBaseInfo.Controls.Add(this.textBoxMemberLevel);
            this.groupBoxBaseInfo.Controls.Add(this.label8);
            this.groupBoxBaseInfo.Controls.Add(this.textBoxMemberName);
            this.groupBoxBaseInfo.Controls.Add(this.label7);
            this.groupBoxBaseInfo.Controls.Add(this.buttonManagementMember);
            this.groupBoxBaseInfo.Controls.Add(this.buttonManagementStaff);
            this.groupBoxBaseInfo.Controls.Add(this.buttonManagementWarehouse);
            this.groupBoxBaseInfo.Controls.Add(this.comboBoxWarehouse);
            this.groupBoxBaseInfo.Controls.Add(this.labelWarehouse);
            this.groupBoxBaseInfo.Controls.Add(this.buttonCheckMemberPresentIDDup);
            this.groupBoxBaseInfo.Controls.Add(this.label4);
            this.groupBoxBaseInfo.Controls.Add(this.dateTimePickerMemberPresentDate);
            this.groupBoxBaseInfo.Controls.Add(this.labelSellID);
            this.groupBoxBaseInfo.Controls.Add(this.textBoxUseIntegral);
            this.groupBoxBaseInfo.Controls.Add(this.labelSellDate);
            this.groupBoxBaseInfo.Controls.Add(this.label6);
            this.groupBoxBaseInfo.Controls.Add(this.comboBoxStaff);
            this.groupBoxBaseInfo.Controls.Add(this.label3);
            this.groupBoxBaseInfo.Controls.Add(this.textBoxMemberPresentID);
            this.groupBoxBaseInfo.Controls.Add(this.buttonNewMemberPresentID);
            this.groupBoxBaseInfo.Location = new System.Drawing.Point(9, 26);
            this.groupBoxBaseInfo.Name = "groupBoxBaseInfo";
            this.groupBoxBaseInfo.Size = new System.Drawing.Size(701, 102);
            this.groupBoxBaseInfo.TabIndex = 1;
            this.groupBoxBaseInfo.TabStop = false;
            this.groupBoxBaseInfo.Text = "赠品单基本信息";
            // 
            // textBoxMemberID
            // 
            this.textBoxMemberID.Location = new System.Drawing.Point(79, 49);
            this.textBoxMemberID.Name = "textBoxMemberID";
            this.textBoxMemberID.Size = new System.Drawing.Size(128, 21);
            this.textBoxMemberID.TabIndex = 70;
            this.textBoxMemberID.Leave += new System.EventHandler(this.textBoxMemberID_Leave);
            this.textBoxMemberID.TextChanged += new System.EventHandler(this.textBoxMemberID_TextChanged);
            // 
            // textBoxUsageIntegral
            // 
            this.textBoxUsageIntegral.Enabled = false;
            this.textBoxUsageIntegral.Location = new System.Drawing.Point(625, 49);
            this.textBoxUsageIntegral.Name = "textBoxUsageIntegral";
            this.textBoxUsageIntegral.Size = new System.Drawing.Size(70, 21);
            this.textBoxUsageIntegral.TabIndex = 110;
            this.textBoxUsageIntegral.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(566, 53);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(53, 12);
            this.label12.TabIndex = 38;
            this.label12.Text = "可用积分";
            this.label12.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // textBoxMemberLevel
            // 
            this.textBoxMemberLevel.Enabled = false;
            this.textBoxMemberLevel.Location = new System.Drawing.Point(469, 49);
            this.textBoxMemberLevel.Name = "textBoxMemberLevel";
            this.textBoxMemberLevel.Size = new System.Drawing.Size(91, 21);
            this.textBoxMemberLevel.TabIndex = 100;
            this.textBoxMemberLevel.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(410, 53);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(53, 12);
            this.label8.TabIndex = 34;
            this.label8.Text = "会员等级";
            this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // textBoxMemberName
            // 
            this.textBoxMemberName.Enabled = false;
            this.textBoxMemberName.Location = new System.Drawing.Point(295, 49);
            this.textBoxMemberName.Name = "textBoxMemberName";
            this.textBoxMemberName.Size = new System.Drawing.Size(109, 21);
            this.textBoxMemberName.TabIndex = 90;
            this.textBoxMemberName.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(236, 53);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(53, 12);
            this.label7.TabIndex = 32;
            this.label7.Text = "会员姓名";
            this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // comboBoxWarehouse
            // 
            this.comboBoxWarehouse.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxWarehouse.FormattingEnabled = true;
            this.comboBoxWarehouse.Location = new System.Drawing.Point(79, 74);
            this.comboBoxWarehouse.Name = "comboBoxWarehouse";
            this.comboBoxWarehouse.Size = new System.Drawing.Size(128, 20);
            this.comboBoxWarehouse.TabIndex = 120;
            this.comboBoxWarehouse.SelectedIndexChanged += new System.EventHandler(this.comboBoxWarehouse_SelectedIndexChanged);
            // 
            // labelWarehouse
            // 
            this.labelWarehouse.Location = new System.Drawing.Point(11, 73);
            this.labelWarehouse.Name = "labelWarehouse";
            this.labelWarehouse.Size = new System.Drawing.Size(63, 23);
            this.labelWarehouse.TabIndex = 31;
            this.labelWarehouse.Text = "店铺/仓库";
            this.labelWarehouse.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // buttonCheckMemberPresentIDDup
            // 
            this.buttonCheckMemberPresentIDDup.AutoSize = true;
            this.buttonCheckMemberPresentIDDup.BackColor = System.Drawing.SystemColors.Control;
            this.buttonCheckMemberPresentIDDup.ForeColor = System.Drawing.Color.Blue;
            this.buttonCheckMemberPresentIDDup.Location = new System.Drawing.Point(234, 22);
            this.buttonCheckMemberPresentIDDup.Name = "buttonCheckMemberPresentIDDup";
            this.buttonCheckMemberPresentIDDup.Size = new System.Drawing.Size(112, 23);
            this.buttonCheckMemberPresentIDDup.TabIndex = 30;
            this.buttonCheckMemberPresentIDDup.Text = "检查是否重复&V";
            this.buttonCheckMemberPresentIDDup.UseVisualStyleBackColor = false;
            this.buttonCheckMemberPresentIDDup.MouseLeave += new System.EventHandler(this.buttonCheckPresentIDDup_MouseLeave);
            this.buttonCheckMemberPresentIDDup.Click += new System.EventHandler(this.buttonCheckMemberPresentIDDup_Click);
            this.buttonCheckMemberPresentIDDup.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonCheckPresentIDDup_MouseMove);
            this.buttonCheckMemberPresentIDDup.MouseHover += new System.EventHandler(this.buttonCheckPresentIDDup_MouseHover);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(410, 78);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(53, 12);
            this.label4.TabIndex = 3;
            this.label4.Text = "抵扣积分";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // dateTimePickerMemberPresentDate
            // 
            this.dateTimePickerMemberPresentDate.Location = new System.Drawing.Point(295, 74);
            this.dateTimePickerMemberPresentDate.Name = "dateTimePickerMemberPresentDate";
            this.dateTimePickerMemberPresentDate.Size = new System.Drawing.Size(109, 21);
            this.dateTimePickerMemberPresentDate.TabIndex = 140;
            this.dateTimePickerMemberPresentDate.ValueChanged += new System.EventHandler(this.dateTimePickerMemberPresentDate_ValueChanged);
            // 
            // labelSellID
            // 
            this.labelSellID.Location = new System.Drawing.Point(6, 22);
            this.labelSellID.Name = "labelSellID";
            this.labelSellID.Size = new System.Drawing.Size(69, 23);
            this.labelSellID.TabIndex = 0;
            this.labelSellID.Text = "赠品单编号";
            this.labelSellID.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // textBoxUseIntegral
            // 
            this.textBoxUseIntegral.Enabled = false;
            this.textBoxUseIntegral.Location = new System.Drawing.Point(469, 74);
            this.textBoxUseIntegral.Name = "textBoxUseIntegral";
            this.textBoxUseIntegral.Size = new System.Drawing.Size(226, 21);
            this.textBoxUseIntegral.TabIndex = 150;
            this.textBoxUseIntegral.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.textBoxUseIntegral.TextChanged += new System.EventHandler(this.textBoxUseIntegral_TextChanged);
            // 
            // labelSellDate
            // 
            this.labelSellDate.AutoSize = true;
            this.labelSellDate.Location = new System.Drawing.Point(236, 78);
            this.labelSellDate.Name = "labelSellDate";
            this.labelSellDate.Size = new System.Drawing.Size(53, 12);
            this.labelSellDate.TabIndex = 1;
            this.labelSellDate.Text = "赠送日期";
            this.labelSellDate.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(524, 28);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(41, 12);
            this.label6.TabIndex = 5;
            this.label6.Text = "经手人";
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // comboBoxStaff
            // 
            this.comboBoxStaff.FormattingEnabled = true;
            this.comboBoxStaff.Location = new System.Drawing.Point(569, 24);
            this.comboBoxStaff.Name = "comboBoxStaff";
            this.comboBoxStaff.Size = new System.Drawing.Size(99, 20);
            this.comboBoxStaff.TabIndex = 50;
            this.comboBoxStaff.Leave += new System.EventHandler(this.comboBoxStaff_Leave);
            this.comboBoxStaff.SelectedIndexChanged += new System.EventHandler(this.comboBoxStaff_SelectedIndexChanged);
            this.comboBoxStaff.TextChanged += new System.EventHandler(this.comboBoxStaff_TextChanged);
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(6, 48);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(69, 23);
            this.label3.TabIndex = 2;
            this.label3.Text = "会员编号";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // textBoxMemberPresentID
            // 
            this.textBoxMemberPresentID.Location = new System.Drawing.Point(79, 23);
            this.textBoxMemberPresentID.Name = "textBoxMemberPresentID";
            this.textBoxMemberPresentID.Size = new System.Drawing.Size(152, 21);
            this.textBoxMemberPresentID.TabIndex = 20;
            this.textBoxMemberPresentID.TextChanged += new System.EventHandler(this.textBoxMemberPresentID_TextChanged);
            // 
            // buttonNewMemberPresentID
            // 
            this.buttonNewMemberPresentID.AutoSize = true;
            this.buttonNewMemberPresentID.Location = new System.Drawing.Point(352, 22);
            this.buttonNewMemberPresentID.Name = "buttonNewMemberPresentID";
            this.buttonNewMemberPresentID.Size = new System.Drawing.Size(166, 23);
            this.buttonNewMemberPresentID.TabIndex = 40;
            this.buttonNewMemberPresentID.Text = "自动生成一个赠品单编号&A";
            this.buttonNewMemberPresentID.MouseLeave += new System.EventHandler(this.buttonNewPresentID_MouseLeave);
            this.buttonNewMemberPresentID.Click += new System.EventHandler(this.buttonNewMemberPresentID_Click);
            this.buttonNewMemberPresentID.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonNewPresentID_MouseMove);
            this.buttonNewMemberPresentID.MouseHover += new System.EventHandler(this.buttonNewPresentID_MouseHover);
            // 
            // buttonSaveNew
            // 
            this.buttonSaveNew.Location = new System.Drawing.Point(298, 412);
            this.buttonSaveNew.Name = "buttonSaveNew";
            this.buttonSaveNew.Size = new System.Drawing.Size(124, 23);
            this.buttonSaveNew.TabIndex = 250;
            this.buttonSaveNew.Text = "保存并新增赠品单&S";
            this.buttonSaveNew.MouseLeave += new System.EventHandler(this.buttonSaveNew_MouseLeave);
            this.buttonSaveNew.Click += new System.EventHandler(this.buttonSaveNew_Click);
            this.buttonSaveNew.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonSaveNew_MouseMove);
            this.buttonSaveNew.MouseHover += new System.EventHandler(this.buttonSaveNew_MouseHover);
            // 
            // 删除进货商品ToolStripMenuItem
            // 
            this.删除进货商品ToolStripMenuItem.Name = "删除进货商品ToolStripMenuItem";
            this.删除进货商品ToolStripMenuItem.Size = new System.Drawing.Size(142, 22);
            this.删除进货商品ToolStripMenuItem.Text = "删除赠送商品";
            this.删除进货商品ToolStripMenuItem.Click += new System.EventHandler(this.删除进货商品ToolStripMenuItem_Click);
            // 
            // textBoxMemo
            // 
            this.textBoxMemo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textBoxMemo.Location = new System.Drawing.Point(50, 192);
            this.textBoxMemo.Name = "textBoxMemo";
            this.textBoxMemo.Size = new System.Drawing.Size(645, 21);
            this.textBoxMemo.TabIndex = 180;
            this.textBoxMemo.TextChanged += new System.EventHandler(this.textBoxMemo_TextChanged);
            // 
            // groupBoxDetailInfo
            // 
            this.groupBoxDetailInfo.Controls.Add(this.textBoxMemo);
            this.groupBoxDetailInfo.Controls.Add(this.label9);
            this.groupBoxDetailInfo.Controls.Add(this.dataGridView);
            this.groupBoxDetailInfo.Controls.Add(this.buttonDeleteDetail);
            this.groupBoxDetailInfo.Controls.Add(this.buttonModifyDetail);
            this.groupBoxDetailInfo.Controls.Add(this.buttonNewDetail);
            this.groupBoxDetailInfo.Location = new System.Drawing.Point(9, 133);
            this.groupBoxDetailInfo.Name = "groupBoxDetailInfo";
            this.groupBoxDetailInfo.Size = new System.Drawing.Size(701, 250);
            this.groupBoxDetailInfo.TabIndex = 160;
            this.groupBoxDetailInfo.TabStop = false;
            this.groupBoxDetailInfo.Text = "赠品单详细信息";
            // 
            // label9
            // 
            this.label9.BackColor = System.Drawing.SystemColors.Window;
            this.label9.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label9.Location = new System.Drawing.Point(8, 192);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(45, 21);
            this.label9.TabIndex = 36;
            this.label9.Text = "备注";
            this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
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
            this.单品抵扣积分,
            this.赠送数量,
            this.抵扣积分小计});
            this.dataGridView.ContextMenuStrip = this.contextMenuStrip;
            this.dataGridView.Location = new System.Drawing.Point(8, 17);
            this.dataGridView.MultiSelect = false;
            this.dataGridView.Name = "dataGridView";
            this.dataGridView.ReadOnly = true;
            this.dataGridView.RowHeadersVisible = false;
            this.dataGridView.RowTemplate.Height = 23;
            this.dataGridView.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.dataGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView.Size = new System.Drawing.Size(687, 176);
            this.dataGridView.TabIndex = 170;
            this.dataGridView.Text = "dataGridView1";
            this.dataGridView.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dataGridView_MouseDown);
            this.dataGridView.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dataGridView_KeyDown);
            this.dataGridView.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView_CellDoubleClick);
            this.dataGridView.Sorted += new System.EventHandler(this.dataGridView_Sorted);
            this.dataGridView.ColumnWidthChanged += new System.Windows.Forms.DataGridViewColumnEventHandler(this.dataGridView_ColumnWidthChanged);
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
            this.单内序号.Width = 30;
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
            this.商品名称.Width = 200;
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
            this.计量单位.Width = 50;
            // 
            // 单品抵扣积分
            // 
            this.单品抵扣积分.DataPropertyName = "单品抵扣积分";
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle5.Format = "0.#######";
            dataGridViewCellStyle5.NullValue = null;
            this.单品抵扣积分.DefaultCellStyle = dataGridViewCellStyle5;
            this.单品抵扣积分.HeaderText = "单品抵扣积分";
            this.单品抵扣积分.Name = "单品抵扣积分";
            this.单品抵扣积分.ReadOnly = true;
            // 
            // 赠送数量
            // 
            this.赠送数量.DataPropertyName = "数量";
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle6.Format = "0.########";
            dataGridViewCellStyle6.FormatProvider = new System.Globalization.CultureInfo("zh-CN");
            dataGridViewCellStyle6.NullValue = null;
            this.赠送数量.DefaultCellStyle = dataGridViewCellStyle6;
            this.赠送数量.HeaderText = "赠送数量";
            this.赠送数量.Name = "赠送数量";
            this.赠送数量.ReadOnly = true;
            // 
            // 抵扣积分小计
            // 
            this.抵扣积分小计.DataPropertyName = "抵扣积分小计";
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle7.Format = "0.#######";
            dataGridViewCellStyle7.FormatProvider = new System.Globalization.CultureInfo("zh-CN");
            dataGridViewCellStyle7.NullValue = null;
            this.抵扣积分小计.DefaultCellStyle = dataGridViewCellStyle7;
            this.抵扣积分小计.HeaderText = "抵扣积分小计";
            this.抵扣积分小计.Name = "抵扣积分小计";
            this.抵扣积分小计.ReadOnly = true;
            // 
            // contextMenuStrip
            // 
            this.contextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.新增进货商品ToolStripMenuItem,
            this.修改进货商品ToolStripMenuItem,
            this.删除进货商品ToolStripMenuItem});
            this.contextMenuStrip.Name = "contextMenuStrip";
            this.contextMenuStrip.Size = new System.Drawing.Size(143, 70);
            // 
            // 新增进货商品ToolStripMenuItem
            // 
            this.新增进货商品ToolStripMenuItem.Name = "新增进货商品ToolStripMenuItem";
            this.新增进货商品ToolStripMenuItem.Size = new System.Drawing.Size(142, 22);
            this.新增进货商品ToolStripMenuItem.Text = "新增赠送商品";
            this.新增进货商品ToolStripMenuItem.Click += new System.EventHandler(this.新增进货商品ToolStripMenuItem_Click);
            // 
            // 修改进货商品ToolStripMenuItem
            // 
            this.修改进货商品ToolStripMenuItem.Name = "修改进货商品ToolStripMenuItem";
            this.修改进货商品ToolStripMenuItem.Size = new System.Drawing.Size(142, 22);
            this.修改进货商品ToolStripMenuItem.Text = "修改赠送商品";
            this.修改进货商品ToolStripMenuItem.Click += new System.EventHandler(this.修改进货商品ToolStripMenuItem_Click);
            // 
            // buttonSaveClose
            // 
            this.buttonSaveClose.Location = new System.Drawing.Point(442, 412);
            this.buttonSaveClose.Name = "buttonSaveClose";
            this.buttonSaveClose.Size = new System.Drawing.Size(124, 23);
            this.buttonSaveClose.TabIndex = 260;
            this.buttonSaveClose.Text = "保存并退出&Q";
            this.buttonSaveClose.MouseLeave += new System.EventHandler(this.buttonSaveClose_MouseLeave);
            this.buttonSaveClose.Click += new System.EventHandler(this.buttonSaveClose_Click);
            this.buttonSaveClose.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonSaveClose_MouseMove);
            this.buttonSaveClose.MouseHover += new System.EventHandler(this.buttonSaveClose_MouseHover);
            // 
            // labelTitle
            // 
            this.labelTitle.Location = new System.Drawing.Point(277, 3);
            this.labelTitle.Name = "labelTitle";
            this.labelTitle.Size = new System.Drawing.Size(131, 23);
            this.labelTitle.TabIndex = 66;
            this.labelTitle.Text = "赠品单";
            this.labelTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelKeyTip
            // 
            this.labelKeyTip.BackColor = System.Drawing.SystemColors.Info;
            this.labelKeyTip.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelKeyTip.Location = new System.Drawing.Point(22, 3);
            this.labelKeyTip.Name = "labelKeyTip";
            this.labelKeyTip.Size = new System.Drawing.Size(62, 16);
            this.labelKeyTip.TabIndex = 518;
            this.labelKeyTip.Text = "Alt+Enter";
            this.labelKeyTip.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelKeyTip.Visible = false;
            // 
            // FormInputPresent
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(722, 445);
            this.Controls.Add(this.labelKeyTip);
            this.Controls.Add(this.buttonPrintPreview);
            this.Controls.Add(this.checkBoxKeepInfo);
            this.Controls.Add(this.buttonPrint);
            this.Controls.Add(this.groupBoxBaseInfo);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonSaveNew);
            this.Controls.Add(this.groupBoxDetailInfo);
            this.Controls.Add(this.buttonSaveClose);
            this.Controls.Add(this.labelTitle);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormInputPresent";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "新增赠品单";
            this.Activated += new System.EventHandler(this.FormInputPresent_Activated);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormInputPresent_FormClosing);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormInputPresent_KeyDown);
            this.Load += new System.EventHandler(this.FormInputPresent_Load);
            this.groupBoxBaseInfo.ResumeLayout(false);
            this.groupBoxBaseInfo.PerformLayout();
            this.groupBoxDetailInfo.ResumeLayout(false);
            this.groupBoxDetailInfo.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).EndInit();
            this.contextMenuStrip.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        /// <summary>
        /// Snapshot of the edited voucher's detail list. Only RowCount and the copied dataset are
        /// set; DetailModified compares against it and RestoreStore replays its rows.
        /// </summary>
        private ClassLibraryOperation.Member.ClassMemberPresentDetail BackupMemberPresentDetailItem = new ClassLibraryOperation.Member.ClassMemberPresentDetail();

        //定义用来备份当前赠品单的原信息的变量
        private string BackupMemberPresentID = "";
        /// <summary>
        /// Base values of the voucher being edited, filled only by BackupMemberPresent in 修改 mode,
        /// and RestoreStore re-adds the voucher from them. In 新增 mode they keep their initial
        /// values and are not read.
        /// </summary>
        private string BackupMemberID = "";
        private string BackupMemberName = "";
        private string BackupWarehouse = "";
        private string BackupStaff = "";
        private DateTime BackupMemberPresentDate;
        private decimal BackupUseIntegral;
        private string BackupMemo = "";

        //定义滑过按钮时提示快捷键的变量
        private int MouseX = 0;
        /// <summary>
        /// Last cursor position in form coordinates. Each MouseMove handler writes it, and the
        /// matching MouseHover handler reads it to place labelKeyTip.
        /// </summary>
        private int MouseY = 0;




        //构造函数
        public FormInputPresent(FormPresent parentWindow, string operatingMemberPresentID)
        {
            // operatingMemberPresentID "" opens the dialog for a new voucher; any other value
            // edits that voucher.
            InitializeComponent();
            // Only references are kept here; all data loading waits for Load and the first
            // Activated event.
            ParentWindow = parentWindow;
            OperatingMemberPresentID = operatingMemberPresentID;
        }


        //装载本窗口时进行初始化
        private void FormInputPresent_Load(object sender, System.EventArgs e)
        {
            // Runs once on load before the form is shown. Row lookup here must precede Activated,
            // which uses the row.
            ClassLibraryCommon.ClassInterface.SetImeToHangul(this.Controls);
            // KeyPreview lets the form's KeyDown see Enter from every control, so Enter can act as
            // Tab.
            this.KeyPreview = true;
            // Only an existing voucher is looked up. If it is not found, GetRowNumber reports it
            // and the row stays -1.
            if (OperatingMemberPresentID != "")
            {
                OperatingMemberPresentRow = GetRowNumber(OperatingMemberPresentID);
            }
            // The grid is laid out once here, before the dialog is shown; later relayouts come
            // only from width changes the user makes.
            Layoutting = true;
            ClassLibraryCommon.ClassInterface.ResizeDataGridView(ref dataGridView);  //调整数据表格的布局
            Layoutting = false;
        }




        //当记单窗口被激活时，获取已有赠品单的原信息，或者为新增赠品单自动生成赠品单编号
        private void FormInputPresent_Activated(object sender, System.EventArgs e)
        {
            if (FirstActive)
            {
                // Cleared before any work, so that a message box shown during loading, whose
                // closing reactivates this form, cannot re-enter the block.
                FirstActive = false;

                // Without the staff-choice permission, the staff box and its management button are
                // locked, so the name stays as loaded from the voucher or as defaulted to the
                // logged-in user.
                if (!FormMain.currentSelectStaffPermission)
                {
                    this.buttonManagementStaff.Enabled = false;
                    this.comboBoxStaff.Enabled = false;
                }

                //更新本窗口界面 //加该语句的作用是让所有控件显示完全，否则提示信息窗口会覆盖在未显示完全的控件上
                this.Refresh();

                // Buttons stay disabled while the lists load so nothing can start a save against
                // half-loaded lists. Edit mode disables some of them again just below.
                this.EnableButtons(false);
                ClassLibraryCommon.ClassWaitMessage WaitMessageForm = new ClassLibraryCommon.ClassWaitMessage("正在装载数据，请稍候......");
                // The wait window covers only the two list loads. It is hidden before the
                // mode-specific work, which can show its own message boxes.
                WaitMessageForm.Show();

                // Without the date permission, the date picker is locked and the save path
                // overwrites it with the server time.
                if (!FormMain.currentStaffModifyDatePermission)
                {
                    this.dateTimePickerMemberPresentDate.Enabled = false;
                }

                // Both lists are filled before the voucher is shown. ShowMemberPresentBaseInfo
                // passes the stored warehouse and staff names to ClassData.SetText for these same
                // combo boxes, and the new-voucher branch selects warehouse items by index.
                this.LoadWarehouseList();
                this.LoadStaffList();

                WaitMessageForm.Hide();
                this.EnableButtons(true);

                // RunningMode is set only here. A dialog opened for a new voucher therefore stays
                // in 新增 mode through every 保存并新增 round, and FormClosing keeps using the
                // delete-draft path.
                if (OperatingMemberPresentID != "")  //如果是修改赠品单信息
                {
                    //更改本窗口的运作模式为“修改”
                    RunningMode = "修改";

                    //修改本窗口的标题
                    this.Text = "修改赠品单";

                    //冻结“检查赠品单编号是否重复”，“自动生成赠品单编号”和“保存并新增”按钮
                    this.textBoxMemberPresentID.Enabled = false;
                    // Together with the ID box just above, the ID buttons, 保存并新增 and the keep-info
                    // box are locked. Each save finds the voucher by the ID box text, so a changed
                    // ID would not exist yet and would be inserted as a second voucher.
                    this.buttonCheckMemberPresentIDDup.Enabled = false;
                    this.buttonNewMemberPresentID.Enabled = false;
                    this.buttonSaveNew.Enabled = false;
                    this.checkBoxKeepInfo.Enabled = false;

                    //获取并显示赠品单的基本信息
                    this.ShowMemberPresentBaseInfo();

                    //记录当前用于作为保存基本信息的时候判断是新建一个赠品单还是修改一个已有赠品单
                    this.SavedMemberPresentID = this.OperatingMemberPresentID;

                    //获取赠品单详细信息
                    this.RefreshDetail();

                    //备份当前被修改的赠品单的信息
                    this.BackupMemberPresent();

                    //将赠品单信息标为“已保存”状态，从而可以转到完善赠品单详细信息的操作
                    this.MemberPresentBaseInfoSaved = true;

                    //将数据改变标记置否
                    this.DataModified = false;

                    // Filling the controls above fired their change handlers, which is why both
                    // flags are reset only after all loading. Focus then goes to the member ID
                    // box, whose Leave handler looks the member up again.
                    this.textBoxMemberID.Focus();  //将焦点移到会员编号编辑框
                }
                else    //新增赠品单信息
                {
                    //更改本窗口的运作模式为“新增”
                    RunningMode = "新增";

                    //给出默认的经手人信息
                    ClassLibraryUserInfo.ClassUserInfo UserInfo = new ClassLibraryUserInfo.ClassUserInfo(FormMain.SystemParameter.UserInfoString);
                    // The staff box defaults to the logged-in user's staff name. This and the ID
                    // generation below fire change handlers, and the flags are reset at the end of
                    // this branch.
                    this.comboBoxStaff.Text = UserInfo.StaffName;

                    //自动为这个新赠品单生成一个编号
                    this.buttonNewMemberPresentID_Click(sender, e);

                    //因为新增的赠品单还没有保存，所以要把“赠品单基本信息保存否？”设置为否
                    this.MemberPresentBaseInfoSaved = false;

                    // With exactly one warehouse, index 1 is selected; otherwise index 0 is
                    // selected. CheckData treats placeholder text at index 0 as "no warehouse".
                    if (FormMain.Warehouse.RowCount == 1)
                        this.comboBoxWarehouse.SelectedIndex = 1;
                    else
                        this.comboBoxWarehouse.SelectedIndex = 0;

                    // Runs after buttonNewMemberPresentID_Click, so focus ends on the staff box
                    // whichever box that call focused.
                    comboBoxStaff.Focus();  //将焦点移到经手人编辑框

                    //将数据改变标记置否
                    this.DataModified = false;
                }
            }
        }



        //获取当前操作的赠品单的详细信息
        private bool RefreshDetail()
        {
            // Reloads the detail item at OperatingMemberPresentRow and rebinds the grid to a fresh
            // copy of its list. Callers need the row to be 0 or more, and the result tells
            // buttonNewDetail_Click whether to open the detail dialog.
            bool returnValue = true;

            string ErrorMessage = "";

            ClassLibraryOperation.Member.ClassMemberPresentDetail MemberPresentListItem = (ClassLibraryOperation.Member.ClassMemberPresentDetail)FormMain.MemberPresent.MemberPresentDetail[OperatingMemberPresentRow];
            // On load failure a message is shown, false is returned and the grid keeps its
            // previous contents.
            if (MemberPresentListItem.Load(ref ErrorMessage))
            {
                // DS is cleared before it is replaced; the grid stays bound to the old, now empty
                // object until DataSource is reassigned below.
                this.DS.Clear();
                // The grid gets a copy, so binding never touches the detail item's own dataset.
                this.DS = MemberPresentListItem.MemberPresentDetailListDS.Copy();

                // With AutoGenerateColumns off, only the six designer columns appear, each matched
                // to the table by DataPropertyName. Other table columns, such as 商品内码, stay
                // hidden.
                this.dataGridView.AutoGenerateColumns = false;
                this.dataGridView.DataSource = this.DS;
                // DataMember names the table because DataSource is the whole DataSet.
                this.dataGridView.DataMember = this.DS.Tables[0].TableName;
            }
            else
            {
                ErrorMessage += "错误代码：0704032347。装载赠品单详细列表失败。" + "\n";
                MessageBox.Show(this, ErrorMessage, "装载赠品单详细列表失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                returnValue = false;
            }
            return returnValue;
        }



        /// <summary>
        /// Needs OperatingMemberPresentRow ≥ 0; with -1 the Rows indexer throws.
        /// </summary>
        private void ShowMemberPresentBaseInfo()
        {
            // Every field comes from the list row at OperatingMemberPresentRow except name, level
            // and points. Those are read from the member base info, so they show the member's
            // current state.
            this.textBoxMemberPresentID.Text = OperatingMemberPresentID;
            string strMemberID = FormMain.MemberPresent.MemberPresentListDS.Tables[0].Rows[OperatingMemberPresentRow]["会员编号"].ToString();
            this.textBoxMemberID.Text = strMemberID;
            string ErrorMessage = "";

            // The 会员姓名 stored with the voucher is not displayed; only BackupMemberPresent reads
            // it.
            if (FormMain.MemberBaseInfo.Load(ref ErrorMessage))  //从已经装载的会员基本信息数据集中获取该会员的信息
            {
                DataRow MemberRow = FormMain.MemberBaseInfo.MemberBaseInfoListDS.Tables[0].NewRow();
                // A null from Decode is shown as a deleted member, with level and points left
                // blank.
                MemberRow = FormMain.MemberBaseInfo.Decode(strMemberID);
                if (MemberRow != null)
                {
                    this.textBoxMemberName.Text = MemberRow["姓名"].ToString();
                    this.textBoxMemberLevel.Text = MemberRow["当前等级"].ToString();

                    // An empty or unparsable balance is shown as 0, unlike the date and total
                    // below, which throw on bad text.
                    string usageIntegralText = MemberRow["当前可用积分"].ToString();
                    if (usageIntegralText == "") usageIntegralText = "0";

                    decimal usageIntegral = new decimal(0);
                    try
                    {
                        usageIntegral = decimal.Parse(usageIntegralText);
                    }
                    catch { }

                    // Example: a stored balance of 12.50 shows as 12.5, and an empty one shows as
                    // 0.
                    this.textBoxUsageIntegral.Text = usageIntegral.ToString("0.######");
                }
                else
                {
                    this.textBoxMemberName.Text = "该会员已删除";
                    this.textBoxMemberLevel.Text = "";
                    this.textBoxUsageIntegral.Text = "";
                }
            }
            else
            {
                // When the member list itself fails to load, the name box carries the failure text
                // instead of a name.
                this.textBoxMemberName.Text = "装载会员信息失败";
                this.textBoxMemberLevel.Text = "";
                this.textBoxUsageIntegral.Text = "";
            }

            // DateTime.Parse and decimal.Parse here require the stored date and total to be
            // present and parseable.
            this.dateTimePickerMemberPresentDate.Value = DateTime.Parse(FormMain.MemberPresent.MemberPresentListDS.Tables[0].Rows[OperatingMemberPresentRow]["赠送日期"].ToString());
            string strWarehouse = FormMain.MemberPresent.MemberPresentListDS.Tables[0].Rows[OperatingMemberPresentRow]["仓库"].ToString();
            ClassLibraryCommon.ClassData.SetText(ref this.comboBoxWarehouse, strWarehouse);
            string strStaff = FormMain.MemberPresent.MemberPresentListDS.Tables[0].Rows[OperatingMemberPresentRow]["经手人"].ToString();
            // Staff and warehouse are restored by their stored names through ClassData.SetText,
            // not by list position.
            ClassLibraryCommon.ClassData.SetText(ref this.comboBoxStaff, strStaff);
            // The total is redisplayed with up to seven decimals, matching the format the save
            // path parses back.
            decimal UseIntegral = decimal.Parse(FormMain.MemberPresent.MemberPresentListDS.Tables[0].Rows[OperatingMemberPresentRow]["抵扣积分总数"].ToString());
            this.textBoxUseIntegral.Text = UseIntegral.ToString("0.#######");
            // The memo is shown untrimmed, and both save paths store it untrimmed, although
            // CheckData measures its length after trimming.
            this.textBoxMemo.Text = FormMain.MemberPresent.MemberPresentListDS.Tables[0].Rows[OperatingMemberPresentRow]["备注"].ToString();
        }




        //读取员工信息列表，并将员工姓名填写到相应的组合框中供操作员选择
        private void LoadStaffList()
        {
            // Load failures are reported in a message box but not returned, so the staff combo
            // keeps whatever items it had and loading goes on.
            string ErrorMessage = "";
            if (FormMain.Staff.Load(ref ErrorMessage))  //从已经装载的员工信息数据集中获取员工的信息
            {
                // Also rerun after the staff dialog closes, so names added there become choosable.
                FormMain.Staff.FillComboBox(ref this.comboBoxStaff, 1);
            }
            else
            {
                ErrorMessage += "错误代码：0704032330。装载员工信息列表失败。" + "\n";
                MessageBox.Show(this, ErrorMessage, "装载员工信息列表失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }

        }



        //读取店铺/仓库信息列表，并将店铺/仓库名称填写到相应的组合框中供操作员选择
        private void LoadWarehouseList()
        {
            // Same pattern as LoadStaffList: a failure shows a message and leaves the warehouse
            // combo unchanged.
            string ErrorMessage = "";
            if (FormMain.Warehouse.Load(ref ErrorMessage))  //从已经装载的仓库信息数据集中填写店铺/仓库列表框
            {
                // Rerun after the warehouse dialog closes, so a warehouse created there can be
                // selected.
                FormMain.Warehouse.FillComboBox(ref this.comboBoxWarehouse);
            }
            else
            {
                ErrorMessage += "错误代码：0704032329。装载店铺/仓库信息列表失败。" + "\n";
                MessageBox.Show(this, ErrorMessage, "装载店铺/仓库信息列表失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }

        }




        //根据赠品单编号，获取该赠品单位于赠品单信息数据集中的行号
        private int GetRowNumber(string MemberPresentID)
        {
            // Linear scan of the loaded list. Example: asking for 'ab01' when row 3 holds 'AB01'
            // returns 3, and a missing ID returns -1 after the message box.
            bool _found = false;
            int _row = -1;
            for (int i = 0; i < FormMain.MemberPresent.MemberPresentListDS.Tables[0].Rows.Count; i++)
            {
                // Matching ignores case and stops at the first hit. No match leaves -1 and shows a
                // message.
                if (MemberPresentID.ToUpper() == FormMain.MemberPresent.MemberPresentListDS.Tables[0].Rows[i]["赠品单编号"].ToString().ToUpper())
                {
                    _row = i;
                    _found = true;
                    break;
                }
            }
            if (!_found)
            {
                MessageBox.Show(this, "准备赠品单基本信息失败，请将此问题向管理员汇报。", "准备数据失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            return _row;
        }


        //冻结或者激活各个按钮和复选框
        private void EnableButtons(bool State)
        {
            // The print buttons are included, so nothing can be printed while data is loading.
            this.buttonCheckMemberPresentIDDup.Enabled = State;
            this.buttonNewMemberPresentID.Enabled = State;
            this.buttonNewDetail.Enabled = State;
            this.buttonModifyDetail.Enabled = State;
            this.buttonDeleteDetail.Enabled = State;
            this.buttonSaveNew.Enabled = State;
            this.buttonSaveClose.Enabled = State;
            this.buttonCancel.Enabled = State;
            this.checkBoxKeepInfo.Enabled = State;
            this.buttonPrint.Enabled = State;
            this.buttonPrintPreview.Enabled = State;
        }



        //对当前被操作的赠品单的原信息进行备份
        private void BackupMemberPresent()
        {
            // Values come from the stored list row, not from the controls, so the backup is what
            // was saved before editing. It runs after ShowMemberPresentBaseInfo and RefreshDetail,
            // which read the same row.
            this.BackupMemberPresentID = this.OperatingMemberPresentID;  //赠品单编号
            this.BackupMemberID = FormMain.MemberPresent.MemberPresentListDS.Tables[0].Rows[OperatingMemberPresentRow]["会员编号"].ToString();
            this.BackupMemberName = FormMain.MemberPresent.MemberPresentListDS.Tables[0].Rows[OperatingMemberPresentRow]["会员姓名"].ToString();
            this.BackupMemberPresentDate = DateTime.Parse(FormMain.MemberPresent.MemberPresentListDS.Tables[0].Rows[OperatingMemberPresentRow]["赠送日期"].ToString());  //赠送日期
            this.BackupWarehouse = FormMain.MemberPresent.MemberPresentListDS.Tables[0].Rows[OperatingMemberPresentRow]["仓库"].ToString();  //店铺/仓库名称
            this.BackupStaff = FormMain.MemberPresent.MemberPresentListDS.Tables[0].Rows[OperatingMemberPresentRow]["经手人"].ToString();  //经手人
            this.BackupMemo = FormMain.MemberPresent.MemberPresentListDS.Tables[0].Rows[OperatingMemberPresentRow]["备注"].ToString();  //备注
            // decimal.Parse throws if the stored total is empty.
            this.BackupUseIntegral = decimal.Parse(FormMain.MemberPresent.MemberPresentListDS.Tables[0].Rows[OperatingMemberPresentRow]["抵扣积分总数"].ToString());  //抵扣积分总数

            // RefreshDetail has just reloaded this item, so the copied rows match what the grid
            // shows.
            ClassLibraryOperation.Member.ClassMemberPresentDetail sourceMemberPresentDetailItem = (ClassLibraryOperation.Member.ClassMemberPresentDetail)FormMain.MemberPresent.MemberPresentDetail[OperatingMemberPresentRow];
            // RowCount is copied alongside the rows because DetailModified compares the counts
            // before comparing any cell.
            this.BackupMemberPresentDetailItem.RowCount = sourceMemberPresentDetailItem.RowCount;  //备份的赠品单详细信息的行数
            // Copied so that later edits to the live detail item do not change the backup.
            this.BackupMemberPresentDetailItem.MemberPresentDetailListDS = sourceMemberPresentDetailItem.MemberPresentDetailListDS.Copy(); //备份的赠品单详细信息列表
        }


        //“自动生成赠品单编号”按钮
        private void buttonNewMemberPresentID_Click(object sender, System.EventArgs e)
        {
            string ErrorMessage = "";

            // The wait window is hidden right after the call and before any message box, so it
            // does not cover the error text.
            ClassLibraryCommon.ClassWaitMessage WaitMessageForm = new ClassLibraryCommon.ClassWaitMessage("正在生成数据，请稍候......");
            WaitMessageForm.Show();
            string newID = FormMain.MemberPresent.GetNewMemberPresentID(ref ErrorMessage);
            WaitMessageForm.Hide();

            // Assigning the ID fires TextChanged, which marks the base info unsaved. An empty
            // result means generation failed, and ErrorMessage holds the reason.
            this.textBoxMemberPresentID.Text = newID;

            if (this.textBoxMemberPresentID.Text == "")
            {
                MessageBox.Show(this, ErrorMessage, "自动生成赠品单编号失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                this.textBoxMemberPresentID.Focus();  //将焦点移到赠品单编号编辑框
            }
            else
            {
                // On success, focus moves to the staff box, which comes next in tab order after
                // the ID buttons.
                this.comboBoxStaff.Focus();  //将焦点移到经手人编辑框
            }

        }


        //“检查赠品单编号是否重复”按钮
        private void buttonCheckMemberPresentIDDup_Click(object sender, System.EventArgs e)
        {
            // Only reports: it changes neither the ID nor any flag, and CheckData repeats the
            // duplicate test when saving.
            string ErrorMessage = "";
            string strMemberPresentID = this.textBoxMemberPresentID.Text.Trim();

            if (strMemberPresentID != "")
            {
                // Voucher IDs are limited to 20 characters. CheckStringLength reports by appending
                // to ErrorMessage.
                ClassLibraryCommon.ClassData.CheckStringLength(strMemberPresentID, 20, "赠品单编号", ref ErrorMessage);
                // CheckStringLength leaves ErrorMessage empty when the trimmed ID fits in 20
                // characters, and only then is the existence query run.
                if (ErrorMessage == "")
                {
                    bool tmpExist = FormMain.MemberPresent.MemberPresentIDExist(strMemberPresentID, ref ErrorMessage);
                    // MemberPresentIDExist reports a failed query through ErrorMessage, so its
                    // result is trusted only while that text is empty.
                    if (ErrorMessage == "")
                    {
                        if (tmpExist)
                        {
                            MessageBox.Show(this, "该赠品单 “" + strMemberPresentID + "” 已经存在，请重新输入一个赠品单编号，或让系统自动生成一个赠品单编号。", "赠品单编号重复", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }
                        else
                        {
                            MessageBox.Show(this, "该赠品单编号 “" + strMemberPresentID + "” 有效，您可以输入赠品单的其它信息了。", "赠品单编号有效", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }
                    }
                    else
                    {
                        MessageBox.Show(this, ErrorMessage, "检查赠品单编号是否重复失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                }
                else
                {
                    MessageBox.Show(this, ErrorMessage, "检查赠品单编号是否重复失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            else
            {
                // An empty or whitespace-only ID is refused before any query, and its text is
                // selected for retyping.
                MessageBox.Show(this, "“赠品单编号”不能为空，请您输入一个赠品单编号或自动生成赠品单编号。", "赠品单编号无效", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                this.textBoxMemberPresentID.SelectAll();
                this.textBoxMemberPresentID.Focus();  //将焦点移到赠品单编号编辑框

            }
        }


        //“取消退出”按钮
        private void buttonCancel_Click(object sender, System.EventArgs e)
        {
            // Close raises FormInputPresent_FormClosing, which may ask to discard, roll back
            // stored changes or cancel the close.
            this.Close();
        }


        //点击“管理员工信息”按钮时，弹出窗口对员工进行管理 
        private void buttonManagementStaff_Click(object sender, EventArgs e)
        {
            // The main menu entry's Enabled state serves as the permission check.
            if (FormMain.MenuStaffInfo.Enabled)
            {
                // The staff dialog opens in 选择 mode, and its choice comes back through
                // FormMain.ChoosedStaffName.
                WindowsApplicationMain.StaffInfo.FormStaffInfo StaffInfoForm = new WindowsApplicationMain.StaffInfo.FormStaffInfo("选择");
                StaffInfoForm.MinimizeBox = false;
                StaffInfoForm.WindowState = FormWindowState.Normal;
                StaffInfoForm.StartPosition = FormStartPosition.CenterScreen;
                // After the modal dialog, the staff list is reloaded and ShowStaffInList selects
                // the chosen name if it matches an item. That selection fires
                // comboBoxStaff_SelectedIndexChanged and, with it, CheckStaff.
                StaffInfoForm.ShowDialog(this);

                //更新员工列表信息
                this.LoadStaffList();

                //让刚才新建的员工出现在编辑框中
                this.ShowStaffInList(FormMain.ChoosedStaffName);
            }
            else
            {
                MessageBox.Show(this, "您没有使用员工基本信息管理功能的权限。", "权限不足", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }


        /// <summary>
        /// Example: a chosen name ' ab ' selects the item 'AB', since both become 'AB' after
        /// trimming and upper-casing.
        /// </summary>
        private void ShowStaffInList(string StaffName)
        {
            for (int i = 0; i < this.comboBoxStaff.Items.Count; i++)
            {
                // Names match after trimming and ignoring case. No match leaves the current
                // selection unchanged.
                if (this.comboBoxStaff.Items[i].ToString().Trim().ToUpper() == StaffName.Trim().ToUpper())
                {
                    this.comboBoxStaff.SelectedIndex = i;
                    break;
                }
            }
        }

        //点击“管理会员信息”按钮时，弹出窗口对会员进行管理 
        private void buttonManagementMember_Click(object sender, EventArgs e)
        {

            // Access to the member picker follows the Enabled state of the main menu's member
            // entry.
            if (FormMain.MenuMemberInfo.Enabled)
            {
                // Cleared first so that closing the picker without a choice shows an empty ID, not
                // a previous pick.
                FormMain.ChoosedMemberID = "";  //初始化选定的会员ID

                WindowsApplicationMain.Member.FormMemberBaseInfo MemberInfoForm = new WindowsApplicationMain.Member.FormMemberBaseInfo("选择");
                MemberInfoForm.MinimizeBox = false;
                MemberInfoForm.WindowState = FormWindowState.Normal;
                MemberInfoForm.StartPosition = FormStartPosition.CenterScreen;
                // The picker opens in 选择 mode and leaves its choice in FormMain.ChoosedMemberID.
                MemberInfoForm.ShowDialog(this);

                //将刚才选定的会员ID显示在编辑框中（如果有选定的会员的话）
                this.textBoxMemberID.Text = FormMain.ChoosedMemberID;
                // Focus sits on the picker button, not on the ID box, so textBoxMemberID_Leave
                // does not run; CheckMember is called here to fill or clear name, level and
                // points. Setting the ID text above has already marked the base info unsaved.
                this.CheckMember(FormMain.ChoosedMemberID);

            }
            else
            {
                MessageBox.Show(this, "您没有使用会员基本信息管理功能的权限。", "权限不足", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }



        //“管理店铺/仓库”按钮
        private void buttonManagementWarehouse_Click(object sender, System.EventArgs e)
        {
            // An empty mode after the chooser closes means the user picked nothing, and the
            // warehouse dialog is skipped.
            FormMain.ChoosedWarehouseMode = "";
            // The mode chooser leaves its answer in FormMain.ChoosedWarehouseMode, which is passed
            // to FormWarehouseInfo along with 选择.
            WindowsApplicationMain.WarehouseInfo.FormChooseMode ChooseModeForm = new WindowsApplicationMain.WarehouseInfo.FormChooseMode();
            ChooseModeForm.ShowDialog(this);
            if (FormMain.ChoosedWarehouseMode != "")
            {
                //弹出窗口对为仓库进行管理
                WindowsApplicationMain.WarehouseInfo.FormWarehouseInfo Form = new WindowsApplicationMain.WarehouseInfo.FormWarehouseInfo(FormMain.ChoosedWarehouseMode, "选择");
                Form.MinimizeBox = false;
                Form.WindowState = FormWindowState.Normal;
                Form.StartPosition = FormStartPosition.CenterScreen;
                // After the modal dialog, the warehouse list is reloaded and the name in
                // FormMain.ChoosedWarehouseName is selected when it matches; that selection marks
                // the base info unsaved.
                Form.ShowDialog(this);

                //更新店铺/仓库列表信息
                this.LoadWarehouseList();

                //让刚才新建的仓库出现在编辑框中
                this.ShowWarehouseInList(FormMain.ChoosedWarehouseName);
            }
        }


        /// <summary>
        /// Same trimmed, case-ignoring match as ShowStaffInList; an unmatched name leaves the
        /// current warehouse selected.
        /// </summary>
        private void ShowWarehouseInList(string WarehouseName)
        {
            for (int i = 0; i < this.comboBoxWarehouse.Items.Count; i++)
            {
                if (this.comboBoxWarehouse.Items[i].ToString().Trim().ToUpper() == WarehouseName.Trim().ToUpper())
                {
                    this.comboBoxWarehouse.SelectedIndex = i;
                    break;
                }
            }
        }
        #region 检查是否数据改变
        /// <summary>
        /// Every handler in this region raises both flags, and code assignments fire them as well
        /// as typing. That is why the load, save and 保存并新增 paths reset the flags only after they
        /// have finished filling controls.
        /// </summary>
        private void textBoxMemberPresentID_TextChanged(object sender, EventArgs e)
        {
            this.DataModified = true;
            this.MemberPresentBaseInfoSaved = false;
        }

        private void comboBoxStaff_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.DataModified = true;
            this.MemberPresentBaseInfoSaved = false;
            // Picking from the list is validated at once. Typing is validated when the box loses
            // focus.
            CheckStaff();
        }

        /// <summary>
        /// Typing raises only the flags; the name is checked when the box loses focus or when an
        /// item is picked.
        /// </summary>
        private void comboBoxStaff_TextChanged(object sender, EventArgs e)
        {
            this.DataModified = true;
            this.MemberPresentBaseInfoSaved = false;
        }

        /// <summary>
        /// No lookup runs while typing; textBoxMemberID_Leave and the member picker run
        /// CheckMember.
        /// </summary>
        private void textBoxMemberID_TextChanged(object sender, EventArgs e)
        {
            this.DataModified = true;
            this.MemberPresentBaseInfoSaved = false;
        }


        /// <summary>
        /// Fires for the SelectedIndex assignments in Activated, ClearInfo and ShowWarehouseInList,
        /// as well as for the user's own choices.
        /// </summary>
        private void comboBoxWarehouse_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.DataModified = true;
            this.MemberPresentBaseInfoSaved = false;
        }

        /// <summary>
        /// Also fires when ShowMemberPresentBaseInfo sets the stored date on first activation.
        /// </summary>
        private void dateTimePickerMemberPresentDate_ValueChanged(object sender, EventArgs e)
        {
            this.DataModified = true;
            this.MemberPresentBaseInfoSaved = false;
        }

        /// <summary>
        /// A memo edit alone is enough to make the detail buttons store the base info again before
        /// they open their dialog.
        /// </summary>
        private void textBoxMemo_TextChanged(object sender, System.EventArgs e)
        {
            this.DataModified = true;
            this.MemberPresentBaseInfoSaved = false;
        }

        /// <summary>
        /// The box is disabled, so this fires only for code: ShowMemberPresentBaseInfo, ClearInfo,
        /// DeleteDetail and SetUsageIntegralText.
        /// </summary>
        private void textBoxUseIntegral_TextChanged(object sender, System.EventArgs e)
        {
            this.DataModified = true;
            this.MemberPresentBaseInfoSaved = false;
        }
        #endregion 检查是否数据改变



        #region 在失去焦点时检查输入数据的合理性
        /// <summary>
        /// Validates the staff name (20 characters at most) and lets Staff.UpdateList maintain the
        /// staff list from the typed text. On any problem, focus returns to the combo box.
        /// </summary>
        private void CheckStaff()
        {
            string ErrorMessage = "";
            // The trimmed text is only length-checked here; UpdateList is handed the combo box
            // itself.
            string tmpStaff = this.comboBoxStaff.Text.Trim();
            if (ClassLibraryCommon.ClassData.CheckStringLength(tmpStaff, 20, "经手人", ref ErrorMessage))
            {
                // On failure, the message depends on the text UpdateList returns. In either case,
                // focus comes back to the box with the name selected.
                if (!FormMain.Staff.UpdateList(ref this.comboBoxStaff, ref ErrorMessage))
                {
                    if (ErrorMessage.IndexOf("用户取消恢复操作") > -1) //表示以前存在此名称，但是操作员进行了删除动作，现在操作员取消了恢复
                    {
                        MessageBox.Show("请您给这个经手人重新起名，以避免与以前的那个经手人重名。", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                    else
                    {
                        MessageBox.Show(ErrorMessage, "自动维护经手人列表失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                    this.comboBoxStaff.SelectAll();
                    this.comboBoxStaff.Focus();
                }
            }
            else
            {
                // The name is too long: the length message is shown, and the operator must retype
                // it.
                MessageBox.Show(this, ErrorMessage, "经手人无效", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                this.comboBoxStaff.SelectAll();
                this.comboBoxStaff.Focus();
            }
        }
        #endregion 在失去焦点时检查输入数据的合理性

        #region 按钮动作
        /// <summary>
        /// For a new voucher this is a two-step flow: validate and store the base info, reload the
        /// still-empty detail list and lock the ID controls, then open the detail dialog in add
        /// mode. If the base info is already stored, only the last step runs.
        /// </summary>
        private void buttonNewDetail_Click(object sender, System.EventArgs e)
        {
            //添加新赠品商品
            bool NewOperationError = false;
            // A new voucher's base info must be stored before detail rows can be attached. This
            // check includes the warehouse.
            if (!MemberPresentBaseInfoSaved)  //如果赠品单基本信息尚未保存
            {
                string ErrorMessage = this.CheckData(true);  //检查输入项目，有错误则报告操作员

                if (ErrorMessage == "") //如果没有输入错误，则保存赠品单基本信息
                {
                    ClassLibraryCommon.ClassWaitMessage WaitMessageForm = new ClassLibraryCommon.ClassWaitMessage("正在生成数据，请稍候......");
                    WaitMessageForm.Show();
                    // On an insert, SaveMemberPresentBaseInfo sets OperatingMemberPresentID and
                    // OperatingMemberPresentRow, which the lines below index with.
                    if (this.SaveMemberPresentBaseInfo(ref ErrorMessage))
                    {
                        //保存成功
                        ClassLibraryOperation.Member.ClassMemberPresentDetail MemberPresentListItem = (ClassLibraryOperation.Member.ClassMemberPresentDetail)FormMain.MemberPresent.MemberPresentDetail[OperatingMemberPresentRow];
                        // Binds the grid to the new voucher's detail list. If this fails, the base
                        // info stays stored but the detail dialog is not opened.
                        if (this.RefreshDetail())
                        {
                            WaitMessageForm.Hide();
                            this.MemberPresentBaseInfoSaved = true;

                            //锁定部分输入框
                            this.textBoxMemberPresentID.Enabled = false;
                            // The ID box and its buttons are locked once the voucher exists, since
                            // later saves look it up by the box text.
                            this.buttonCheckMemberPresentIDDup.Enabled = false;
                            this.buttonNewMemberPresentID.Enabled = false;
                        }
                        else
                        {
                            WaitMessageForm.Hide();
                            NewOperationError = true;
                        }
                    }
                    else
                    {
                        WaitMessageForm.Hide();
                        NewOperationError = true;
                        // The save's own ErrorMessage text comes first, followed by the error code
                        // and the explanation.
                        ErrorMessage += "错误代码：0704041313。自动保存赠品单基本信息失败。" + "\n";
                        ErrorMessage += "在新增赠送商品之前，系统需要自动保存赠品单的基本信息。自动保存赠品单基本信息失败。" + "\n";
                        MessageBox.Show(this, ErrorMessage, "自动保存失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                }
                else
                {
                    NewOperationError = true;
                    // CheckData's result already begins with its header and problem list, so this
                    // sentence follows that list.
                    ErrorMessage += "在新增赠送商品之前，系统需要自动保存赠品单的基本信息。自动保存赠品单基本信息失败。" + "\n";
                    MessageBox.Show(this, ErrorMessage, "自动保存失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }

            if (!NewOperationError)
            {
                // The dialog receives the warehouse text, the voucher ID and row, and -1 twice
                // where the modify path passes the item's 单内序号 and that number minus one. It also
                // gets the member level text and an empty string.
                string mWarehouse = this.comboBoxWarehouse.Text;
                // The placeholder entry is passed on as an empty warehouse.
                if (mWarehouse == "- 请选择 -") mWarehouse = "";
                ClassLibraryOperation.Member.ClassMemberPresentDetail MemberPresentListItem = (ClassLibraryOperation.Member.ClassMemberPresentDetail)FormMain.MemberPresent.MemberPresentDetail[OperatingMemberPresentRow];
                //弹出窗口对新的赠品单详细信息逐条进行添加
                FormInputPresentDetail FormInputPresentDetailDialog = new FormInputPresentDetail(this, mWarehouse, OperatingMemberPresentID, OperatingMemberPresentRow, -1, -1, textBoxMemberLevel.Text, "");
                // Modal. Closing it reactivates this form, but FirstActive keeps the loading block
                // from running again.
                FormInputPresentDetailDialog.ShowDialog(this);
            }
        }


        //修改赠品单详细信息条目
        private void buttonModifyDetail_Click(object sender, System.EventArgs e)
        {
            // CurrentCellAddress.Y is -1 when the grid has no current cell, such as when it is
            // empty, and that case goes to the message below.
            int SelectedRow = this.dataGridView.CurrentCellAddress.Y;
            if (SelectedRow >= 0)
            {
                //如果赠品单基本信息已经更改却没有保存，则先自动保存基本信息
                bool ModifyOperationError = false;
                // Same auto-save as for a new item, but CheckData(false) skips the warehouse check
                // here.
                if (!MemberPresentBaseInfoSaved)
                {
                    string ErrorMessage = this.CheckData(false);  //检查输入项目，有错误则报告操作员
                    if (ErrorMessage == "")
                    {
                        ClassLibraryCommon.ClassWaitMessage WaitMessageForm = new ClassLibraryCommon.ClassWaitMessage("正在保存数据，请稍候......");
                        WaitMessageForm.Show();
                        if (this.SaveMemberPresentBaseInfo(ref ErrorMessage))
                        {
                            WaitMessageForm.Hide();
                            // Unlike the add path, the grid is not reloaded and the ID controls
                            // are left as they are.
                            this.MemberPresentBaseInfoSaved = true;
                        }
                        else
                        {
                            WaitMessageForm.Hide();
                            ModifyOperationError = true;
                            ErrorMessage += "错误代码：0704091150。在修改赠送商品之前，系统需要自动保存赠品单的基本信息。自动保存赠品单基本信息失败。" + "\n";
                            MessageBox.Show(this, ErrorMessage, "自动保存失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }
                    }
                    else
                    {
                        ModifyOperationError = true;
                        ErrorMessage += "在修改赠送商品之前，系统需要自动保存赠品单的基本信息。自动保存赠品单基本信息失败。" + "\n";
                        MessageBox.Show(this, ErrorMessage, "自动保存失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                }

                if (!ModifyOperationError)
                {
                    string mWarehouse = this.comboBoxWarehouse.Text;
                    if (mWarehouse == "- 请选择 -") mWarehouse = "";

                    // Guards the indexer below, since an index at or beyond RowCount would throw.
                    // Example: a selected row showing 单内序号 3 opens the dialog with 3 and 2.
                    if (dataGridView.RowCount > SelectedRow)
                    {
                        // Column 0 is 单内序号 by collection index. Reordering columns on screen
                        // changes only DisplayIndex, so this still reads the sequence number.
                        int modifyNumber = int.Parse(this.dataGridView[0, SelectedRow].Value.ToString());
                        //弹出窗口对选定的赠品单详细信息进行修改
                        FormInputPresentDetail FormInputPresentDetailDialog = new FormInputPresentDetail(this, mWarehouse, OperatingMemberPresentID, OperatingMemberPresentRow,
                            modifyNumber, modifyNumber - 1, textBoxMemberLevel.Text, "");
                        FormInputPresentDetailDialog.ShowDialog(this);
                    }
                }
            }
            else
            {
                MessageBox.Show(this, "请先选择需要修改的商品。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }


        //删除赠品单详细信息条目
        private void buttonDeleteDetail_Click(object sender, System.EventArgs e)
        {
            // CurrentRow is null when the grid is empty. Otherwise the number and name are read
            // from the current row by column index.
            if (dataGridView.CurrentRow != null)
            {
                //根据赠品单详细信息列表中高亮部分的所在行，得到赠品单详细信息列表的序号
                int number = int.Parse(this.dataGridView[0, this.dataGridView.CurrentCellAddress.Y].Value.ToString());
                // Column 1 is 商品名称 by collection index, and it only feeds the confirmation text.
                string itemName = this.dataGridView[1, this.dataGridView.CurrentCellAddress.Y].Value.ToString();
                DialogResult result = MessageBox.Show(this, "是否删除第" + number.ToString() + "行（商品为 “" + itemName + "” ）赠送信息？", "请确认删除", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (result == DialogResult.Yes)
                {
                    string ErrorMessage = "";
                    ClassLibraryCommon.ClassWaitMessage WaitMessageForm = new ClassLibraryCommon.ClassWaitMessage("正在删除数据，请稍候......");
                    WaitMessageForm.Show();
                    // The delete is stored at once, not on save. In 修改 mode it is undone only if
                    // the operator later abandons the changes and FormClosing restores the backup;
                    // in 新增 mode, abandoning deletes the whole draft.
                    if (this.DeleteDetail(number, ref ErrorMessage))
                    {
                        WaitMessageForm.Hide();
                    }
                    else
                    {
                        WaitMessageForm.Hide();
                        MessageBox.Show(this, ErrorMessage, "删除失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                }
            }
            else
            {
                MessageBox.Show(this, "请先选择需要删除的商品。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }


        //删除赠品单详细信息
        private bool DeleteDetail(int Number, ref string ErrorMessage)
        {
            // Stays false unless the stored delete succeeds; the grid reload and the new total
            // happen only in that case.
            bool _return = false;

            ClassLibraryOperation.Member.ClassMemberPresentDetail MemberPresentListItem = (ClassLibraryOperation.Member.ClassMemberPresentDetail)FormMain.MemberPresent.MemberPresentDetail[OperatingMemberPresentRow];
            // Delete is keyed by 单内序号, not by grid position.
            if (MemberPresentListItem.Delete(Number, ref ErrorMessage))  //自动删除赠品单详细信息
            {
                //从当前窗口的信息数据集中删除相关条目
                this.DeleteDS(Number);

                // Assigning the new total fires textBoxUseIntegral_TextChanged, which marks the
                // base info unsaved, so the next save writes the new total.
                this.textBoxUseIntegral.Text = MemberPresentListItem.TotalUseIntegral().ToString("0.#######");  //显示新的抵扣积分总计

                _return = true;

            }
            else  //删除失败
            {
                ErrorMessage = ErrorMessage + "错误代码：0704040027。删除赠品单详细信息失败。" + "\n";
            }

            return _return;
        }

        /// <summary>
        /// 从当前窗口的信息数据集中删除相关条目
        /// </summary>
        /// <param name="Number">赠品单详细信息列表中条目的单内序号</param>
        public void DeleteDS(int Number)
        {
            // Reloads the whole list instead of removing one row from DS, so the grid matches the
            // stored list after the delete. If Load fails, the grid keeps its rows and no message
            // is shown.
            string ErrorMessage = "";

            ClassLibraryOperation.Member.ClassMemberPresentDetail MemberPresentListItem = (ClassLibraryOperation.Member.ClassMemberPresentDetail)FormMain.MemberPresent.MemberPresentDetail[OperatingMemberPresentRow];

            if (MemberPresentListItem.Load(ref ErrorMessage))
            {
                this.DS.Clear();
                this.DS = MemberPresentListItem.MemberPresentDetailListDS.Copy();

                this.dataGridView.DataSource = this.DS;
                this.dataGridView.DataMember = this.DS.Tables[0].TableName;

                // 设置对赠品单详细信息列表的选择在删除操作之后为“原赠品单详细信息的下一条”，如无“下一条”则选择最后一条
                if (Number <= this.dataGridView.RowCount)
                {
                    // Example: deleting item 2 of 4 leaves 3 rows; 2 <= 3, so row index 1, the
                    // second row of the reloaded list, becomes current. Deleting item 4 of 4 fails
                    // the test and falls through to the last row.
                    this.dataGridView.CurrentCell = this.dataGridView[0, Number - 1];
                }
                else
                {
                    // After the only item is deleted, the grid is empty and nothing is selected,
                    // since indexing row -1 would throw.
                    if (this.dataGridView.RowCount > 0)
                    {
                        this.dataGridView.CurrentCell = this.dataGridView[0, this.dataGridView.RowCount - 1];
                    }
                }
            }
        }


        //“保存并新增”按钮

        private void buttonSaveNew_Click(object sender, System.EventArgs e)
        {
            //自动保存赠品单基本信息

            bool NewOperationError = false;  //用于追踪赠品单基本信息在保存时是否出错
            // Validation runs even when nothing is unsaved, so an invalid form blocks starting the
            // next voucher.
            string ErrorMessage = this.CheckData(true);  //检查输入项目，有错误则报告操作员
            if (ErrorMessage == "")
            {
                // Validation runs every time, but saving happens only if something changed since
                // the last save.
                if (!MemberPresentBaseInfoSaved)  //如果赠品单基本信息尚未保存
                {
                    //保存赠品单基本信息
                    ClassLibraryCommon.ClassWaitMessage WaitMessageForm = new ClassLibraryCommon.ClassWaitMessage("正在保存数据，请稍候......");
                    WaitMessageForm.Show();
                    // A failed save keeps every field, so the operator can correct the input and
                    // retry.
                    if (!this.SaveMemberPresentBaseInfo(ref ErrorMessage))
                    {
                        WaitMessageForm.Hide();
                        NewOperationError = true;
                        MessageBox.Show(this, ErrorMessage + "错误代码：0704040028。保存赠品单基本信息失败！" + "\n", "保存赠品单信息失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                    WaitMessageForm.Hide();
                }
            }
            else
            {
                // Invalid input also leaves the form as it is, and only the CheckData list is
                // shown.
                NewOperationError = true;
                MessageBox.Show(this, ErrorMessage, "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }

            // ClearInfo and the ID generation both fire change handlers. That is why the flags are
            // reset after them, not before.
            if (!NewOperationError)
            {
                //清除当前窗口中的数据
                this.ClearInfo();

                //生成一个新的赠品单编号
                this.buttonNewMemberPresentID_Click(sender, e);

                //将数据改变标记置否
                this.DataModified = false;

                //将赠品单基本信息标记为尚未保存
                this.MemberPresentBaseInfoSaved = false;

                //将原赠品单编号清空，以使得在作废当前赠品单草稿时，可以删除以前保存的赠品单基本信息
                this.SavedMemberPresentID = "";

                //当前窗口操作的赠品单恢复为尚未保存的新赠品单
                this.OperatingMemberPresentID = "";
                // Row -1 with an empty ID returns the dialog to its new-voucher state: CheckData
                // tests the next ID for duplicates again, and generateReport prints without a
                // detail table.
                this.OperatingMemberPresentRow = -1;

                comboBoxStaff.Focus();  //将焦点移到经手人编辑框
            }
        }


        //清除当前窗口中的数据
        private void ClearInfo()
        {
            // With "保留基本信息" ticked, the staff and warehouse carry over to the next voucher. The
            // date and memo are not cleared in either case.
            if (!this.checkBoxKeepInfo.Checked)
            {
                // The default staff comes from the logged-in user, as on first activation.
                ClassLibraryUserInfo.ClassUserInfo UserInfo = new ClassLibraryUserInfo.ClassUserInfo(FormMain.SystemParameter.UserInfoString);
                this.comboBoxStaff.Text = UserInfo.StaffName;
                // Resets the warehouse list to its first entry, so the next voucher needs a
                // warehouse chosen.
                this.comboBoxWarehouse.SelectedIndex = 0;
            }
            // Clearing the ID fires its TextChanged; the caller generates a new ID straight after.
            this.textBoxMemberPresentID.Text = "";
            this.textBoxMemberID.Text = "";
            this.textBoxMemberName.Text = "";
            this.textBoxMemberLevel.Text = "";
            this.textBoxUsageIntegral.Text = "";
            // The save paths read an empty total as 0.
            this.textBoxUseIntegral.Text = "";

            // The grid is bound to DS, so clearing it empties the visible detail list.
            this.DS.Clear();
        }



        //“保存退出”按钮
        private void buttonSaveClose_Click(object sender, System.EventArgs e)
        {
            // The warehouse is required here, as it is for 保存并新增 and for adding items; only the
            // modify path skips that check.
            string ErrorMessage = this.CheckData(true);  //检查输入项目，有错误则报告操作员

            if (ErrorMessage == "")
            {
                ClassLibraryCommon.ClassWaitMessage WaitMessageForm = new ClassLibraryCommon.ClassWaitMessage("正在保存数据，请稍候......");
                WaitMessageForm.Show();
                // Save-and-close always writes, even if nothing is marked unsaved.
                if (this.SaveMemberPresentBaseInfo(ref ErrorMessage))
                {
                    WaitMessageForm.Hide();
                    //将退出方式标记为“正常保存退出”
                    this.AllDataSaved = true;

                    // Order matters: Close raises FormClosing at once, and FormClosing reads
                    // AllDataSaved to skip the discard and restore prompts.
                    this.Close();
                }
                else
                {
                    WaitMessageForm.Hide();
                    // On failure, the dialog stays open with everything as entered.
                    MessageBox.Show(this, ErrorMessage + "错误代码：0704041338。保存赠品单信息失败。" + "\n", "保存赠品单信息失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            else
            {
                MessageBox.Show(this, ErrorMessage, "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }


        //对当前窗口中输入的赠品单基本信息进行最后检查，发现问题，则报告操作员
        private string CheckData(bool CheckWarehouse)
        {
            // The header alone means no problem was found; it is turned into "" at the end so
            // callers can test for an empty string.
            string ErrorMessage = "请检查以下项目：" + "\n";
            // Gathers the CheckStringLength and member-lookup messages before they are merged into
            // ErrorMessage.
            string strTmpMessage = "";

            //检查当前输入的赠品单编号是否有效
            string strMemberPresentID = this.textBoxMemberPresentID.Text.Trim();
            // The length is checked first; the duplicate test below runs only when the trimmed ID
            // fits in 20 characters.
            ClassLibraryCommon.ClassData.CheckStringLength(strMemberPresentID, 20, "赠品单编号", ref strTmpMessage);
            if (strTmpMessage == "")
            {
                // The duplicate check applies only when OperatingMemberPresentID is empty. An
                // existing voucher keeps its own ID.
                if (OperatingMemberPresentID == "")  //如果是添加一个新赠品单，则检查要添加的赠品单编号是否已经存在
                {
                    if (this.textBoxMemberPresentID.Text != "")
                    {
                        if (this.MemberPresentIDDuplicate(this.textBoxMemberPresentID.Text))
                        {
                            ErrorMessage = ErrorMessage + "赠品单编号 “" + this.textBoxMemberPresentID.Text + "” 已经存在。" + "\n";
                        }
                    }
                    else
                    {
                        ErrorMessage += "“赠品单编号”不能为空。" + "\n";
                    }
                }
            }
            else
            {
                ErrorMessage += strTmpMessage;
                // Emptied after copying, because strTmpMessage is appended again further down;
                // without this, an over-long ID would be reported twice when the member ID is
                // empty.
                strTmpMessage = "";
            }

            //检查当前输入的会员编号是否有效
            string strMemberID = this.textBoxMemberID.Text.Trim();
            if (strMemberID != "")
            {
                // Any error text MemberIDExist leaves in strTmpMessage is reported together with
                // the length messages below.
                strTmpMessage = "";
                // MemberIDExist may leave error text in strTmpMessage, and a false result is
                // reported as a missing member.
                if (!FormMain.MemberBaseInfo.MemberIDExist(strMemberID, ref strTmpMessage))
                {
                    ErrorMessage += "“会员编号”不存在。" + "\n";
                }
            }
            else
            {
                ErrorMessage += "“会员编号”不能为空。" + "\n";
            }

            // Limits: staff 20, member ID 100, memo 200. Each CheckStringLength call appends to
            // strTmpMessage.
            ClassLibraryCommon.ClassData.CheckStringLength(this.comboBoxStaff.Text.Trim(), 20, "经手人", ref strTmpMessage);
            ClassLibraryCommon.ClassData.CheckStringLength(this.textBoxMemberID.Text.Trim(), 100, "会员编号", ref strTmpMessage);
            ClassLibraryCommon.ClassData.CheckStringLength(this.textBoxMemo.Text.Trim(), 200, "备注", ref strTmpMessage);

            if (strTmpMessage != "")
            {
                ErrorMessage += strTmpMessage;
            }

            // Only the modify path passes false, so every other save checks the warehouse.
            if (CheckWarehouse)
            {
                string tmpWarehouse = this.comboBoxWarehouse.Text.Trim();
                // Empty text and both placeholder spellings all count as no warehouse.
                if (tmpWarehouse == "- 请输入或者选择 -" || tmpWarehouse == "- 请选择 -" || tmpWarehouse == "")
                {
                    ErrorMessage += "“店铺/仓库”不能为空。" + "\n";
                }
            }
            // Example: with only an empty member ID, the result is the header line followed by
            // “会员编号”不能为空。 and a newline.
            if (ErrorMessage == "请检查以下项目：" + "\n")
            {
                ErrorMessage = "";
            }
            return ErrorMessage;
        }


        //检查输入的赠品单编号是否重复
        private bool MemberPresentIDDuplicate(string MemberPresentID)
        {
            bool _return = false;
            string ErrorMessage = "";
            // Called by CheckData only for a new voucher with a non-empty ID.
            _return = FormMain.MemberPresent.MemberPresentIDExist(MemberPresentID, ref ErrorMessage);
            // If the query itself fails, the message is shown and the ID is treated as not
            // duplicate.
            if (ErrorMessage != "")
            {
                _return = false;
                ErrorMessage += "错误代码：0704040032。检查赠品单编号失败。" + "\n";
                MessageBox.Show(this, ErrorMessage, "检查赠品单编号失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            return _return;
        }



        //存储当前赠品单基本信息
        private bool SaveMemberPresentBaseInfo(ref string ErrorMessage)
        {
            // Steps in order: maintain the staff list, apply the server time if the date is
            // locked, ask whether the ID exists, then insert or update. The flags and
            // SavedMemberPresentID change only on success.
            bool Return = false;

            bool NewOperationError = false;  //追踪该步骤操作是否有差错
            //自动维护员工信息列表
            if (!FormMain.Staff.UpdateList(ref this.comboBoxStaff, ref ErrorMessage))
            {
                // Declining to restore a deleted staff name is not an error here: the text is
                // cleared and the save goes on.
                if (ErrorMessage.IndexOf("用户取消恢复操作") >= 0)  //表示以前存在此名称，但是操作员进行了删除动作，现在操作员取消了恢复
                {
                    ErrorMessage = "";
                }
                else
                {
                    ErrorMessage = ErrorMessage + "错误代码：0704091151。自动维护员工信息列表失败。" + "\n";
                    NewOperationError = true;
                }
            }

            // Read once: the same trimmed ID is queried, saved and, on success, recorded as
            // SavedMemberPresentID.
            string MemberPresentID = this.textBoxMemberPresentID.Text.Trim();

            if (!NewOperationError)
            {
                if (!FormMain.currentStaffModifyDatePermission)
                {
                    // Without the date permission the picker is disabled and the date is always
                    // replaced by the server time at save. This also fires ValueChanged; the flags
                    // are cleared again below only on success.
                    this.dateTimePickerMemberPresentDate.Value = FormMain.GetServerDateTime();
                }

                // Existence decides insert versus update. A query error leaves ErrorMessage
                // non-empty and the method returns false without writing.
                bool tmpExist = this.MemberPresentBaseInfoExist(MemberPresentID, ref ErrorMessage);
                // An empty ErrorMessage is read as success of every step so far, so callers must
                // pass it in empty; the callers here pass the empty result of CheckData.
                if (ErrorMessage == "")
                {
                    // Example: a new voucher stored before its first item is inserted here, and
                    // the later 保存并退出 finds the ID and updates it.
                    if (!tmpExist)  //如果是添加新记录
                    {
                        if (this.InsertMemberPresentBaseInfo(ref ErrorMessage))
                        {
                            Return = true;
                        }
                    }
                    else     //如果是修改已有记录
                    {
                        if (this.UpdateMemberPresentBaseInfo(ref ErrorMessage))
                        {
                            Return = true;
                        }
                    }
                }
            }

            if (Return)
            {
                //将数据改变标记置否
                this.DataModified = false;

                //将赠品单基本信息标记为已经保存
                this.MemberPresentBaseInfoSaved = true;

                //将原赠品单编号改变为当前赠品单编号
                this.SavedMemberPresentID = MemberPresentID;

                // Read only by FormClosing in 修改 mode, where it shows the stored record may differ
                // from the backup even after a save has reset DataModified.
                this.BaseInfoStoredSinceOpen = true;
            }
            return Return;
        }



        //检查当前赠品单编号是否已经存在
        private bool MemberPresentBaseInfoExist(string MemberPresentID, ref string ErrorMessage)
        {
            // Same query as MemberPresentIDDuplicate, but failures go back to the caller through
            // ErrorMessage instead of a message box.
            return FormMain.MemberPresent.MemberPresentIDExist(MemberPresentID, ref ErrorMessage);
        }



        //添加新赠品单基本信息条目
        private bool InsertMemberPresentBaseInfo(ref string ErrorMessage)
        {
            // Builds the record from the controls: placeholders become empty strings and an empty
            // total becomes 0.
            bool Return = false;
            string strMemberPresentID = this.textBoxMemberPresentID.Text.Trim();
            // The picker value is passed as it is, including the time of day.
            DateTime strMemberPresentDate = this.dateTimePickerMemberPresentDate.Value;
            string strWarehouse = this.comboBoxWarehouse.Text.Trim();
            if (strWarehouse == "- 请选择 -" || strWarehouse == "- 请输入或选择 -")
            {
                strWarehouse = "";
            }
            string strMemberID = this.textBoxMemberID.Text.Trim();
            // The member name is the display text that CheckMember or ShowMemberPresentBaseInfo
            // filled in.
            string strMemberName = this.textBoxMemberName.Text;
            decimal UseIntegral = 0;
            if (this.textBoxUseIntegral.Text != "")
            {
                // decimal.Parse uses the current culture; for example, '12.5' gives 12.5.
                UseIntegral = decimal.Parse(this.textBoxUseIntegral.Text);
            }
            string strStaff = "";
            // Placeholder texts are stored as an empty staff name.
            if (this.comboBoxStaff.Text.Trim() != "- 请选择 -" && this.comboBoxStaff.Text.Trim() != "- 请输入或选择 -")
            {
                strStaff = this.comboBoxStaff.Text.Trim();
            }
            string strMemo = this.textBoxMemo.Text;

            // MemberAutoGrade from the system parameters is passed through to Add unchanged.
            if (FormMain.MemberPresent.Add(strMemberPresentID, strMemberID, strMemberPresentDate, strWarehouse, strMemberName, UseIntegral, strStaff, strMemo, FormMain.SystemParameter.MemberAutoGrade, ref ErrorMessage))
            {
                // The parent window receives the new row and selects it, then this form switches
                // to the stored ID.
                this.ParentWindow.AddDS(strMemberPresentID);  //将新添加的赠品单信息同时添加到调用窗口的数据集中
                this.ParentWindow.SelectRow(strMemberPresentID);  //调用窗口选定新赠品单编号所在行
                this.OperatingMemberPresentID = strMemberPresentID;  //将当前窗口操作的赠品单编号置为该新赠品单编号
                // The new voucher is taken to be the last row, which assumes Add appends to the
                // end of FormMain.MemberPresent. This row index is then used for both
                // MemberPresentListDS and MemberPresentDetail, so the two must stay aligned.
                this.OperatingMemberPresentRow = FormMain.MemberPresent.RowCount - 1;  //将当前窗口操作的赠品单编号所在行置为数据集中的最后一行
                Return = true;
            }
            return Return;
        }



        //修改已有赠品单基本信息条目
        private bool UpdateMemberPresentBaseInfo(ref string ErrorMessage)
        {
            // Gathers the same fields as InsertMemberPresentBaseInfo; only the storage call and
            // the parent sync differ.
            bool Return = false;
            string strMemberPresentID = this.textBoxMemberPresentID.Text.Trim();
            DateTime strMemberPresentDate = this.dateTimePickerMemberPresentDate.Value;
            string strWarehouse = this.comboBoxWarehouse.Text.Trim();
            if (strWarehouse == "- 请选择 -" || strWarehouse == "- 请输入或选择 -")
            {
                strWarehouse = "";
            }
            string strMemberID = this.textBoxMemberID.Text.Trim();
            string strMemberName = this.textBoxMemberName.Text;
            decimal UseIntegral = 0;
            if (this.textBoxUseIntegral.Text != "")
            {
                UseIntegral = decimal.Parse(this.textBoxUseIntegral.Text);
            }
            string strStaff = "";
            if (this.comboBoxStaff.Text.Trim() != "- 请选择 -" && this.comboBoxStaff.Text.Trim() != "- 请输入或选择 -")
            {
                strStaff = this.comboBoxStaff.Text.Trim();
            }
            string strMemo = this.textBoxMemo.Text;
            // Note the argument order: Update takes the date and warehouse before the member ID,
            // while Add takes the member ID second.
            if (FormMain.MemberPresent.Update(strMemberPresentID, strMemberPresentDate, strWarehouse, strMemberID, strMemberName, UseIntegral, strStaff, strMemo, FormMain.SystemParameter.MemberAutoGrade, ref ErrorMessage))
            {
                // The voucher ID is passed both as key and as new value, since the ID box is
                // locked once details exist.
                this.ParentWindow.UpdateDS(strMemberPresentID, strMemberPresentID, strMemberID, strMemberPresentDate, strWarehouse, strMemberName, UseIntegral, strStaff, strMemo);  //将刚才修改的条目同步到调用窗口，以确保二者数据一致
                this.ParentWindow.SelectRow(strMemberPresentID);  //调用窗口选定刚才添加的条目
                Return = true;
            }
            return Return;
        }


        #endregion 按钮动作


        //关闭窗口时进行的处理
        private void FormInputPresent_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            #region 恢复操作前的原赠品单信息
            // Restore runs only when the form closes some way other than "保存并退出", because that
            // button sets AllDataSaved before calling Close. For a new voucher, abandoning deletes
            // whatever was saved under SavedMemberPresentID. For an edited voucher, the stored
            // record is rebuilt from the backup taken on first activation.
            if (!this.AllDataSaved)    //如果不是通过“保存”按钮退出的
            {
                // ErrorMessage collects text from the existence query, the delete or the restore
                // below.
                string ErrorMessage = "";
                // In 修改 mode the ID box is locked, so this is the ID of the voucher being edited;
                // it is used to reselect the row after a restore.
                string strMemberPresentID = this.textBoxMemberPresentID.Text.Trim();

                if (RunningMode == "新增")
                {
                    // There is nothing to undo only when no field changed, the grid has no rows
                    // and the base info was never saved. If any detail row was added, the base
                    // info was saved first, so the user is asked.
                    if (!DataModified && dataGridView.RowCount == 0 && !MemberPresentBaseInfoSaved)
                    {
                        //如果当前窗口中没有任何更改需要恢复，则直接退出
                    }
                    else
                    {
                        // Confirming deletes whatever was stored under SavedMemberPresentID, and
                        // declining cancels the close.
                        if (MessageBox.Show(this, "是否真的放弃您刚才录入的所有数据？", "确认", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)  //如果是新增赠品单信息
                        {
                            //删除刚才自动保存的赠品单基本信息
                            bool tmpExist = this.MemberPresentBaseInfoExist(this.SavedMemberPresentID, ref ErrorMessage);
                            if (ErrorMessage == "")
                            {
                                if (tmpExist)  //如果刚才自动保存的赠品单基本信息存在
                                {
                                    // DeleteMemberPresent on the parent removes the voucher
                                    // together with its detail rows. If this fails, the handler
                                    // returns without setting e.Cancel, so the form still closes
                                    // and the message asks the user to delete the voucher by hand.
                                    if (!this.ParentWindow.DeleteMemberPresent(this.SavedMemberPresentID, ref ErrorMessage))  //自动删除赠品单信息及赠品单详细信息
                                    {
                                        ErrorMessage += "\n\n自动清除作废赠品单失败，建议您使用删除赠品单功能将该作废赠品单手动删除。";
                                        MessageBox.Show(this, ErrorMessage, "自动清理作废赠品单失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                        return;
                                    }
                                }
                            }
                            else
                            {
                                // Same handling when the existence query itself fails: the message
                                // is shown and the form still closes.
                                ErrorMessage += "\n\n自动清除作废赠品单失败，建议您使用删除赠品单功能将该作废赠品单手动删除。";
                                MessageBox.Show(this, ErrorMessage, "自动清理作废赠品单失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                return;
                            }
                        }
                        else
                        //如果不想放弃
                        {
                            // e.Cancel keeps the dialog open with every field as it was.
                            e.Cancel = true;
                            return;
                        }
                    }
                }
                else    //如果是修改已有赠品单信息
                {
                    // Edit mode compares base fields by flag, checks whether the base info was
                    // stored since opening, and compares detail rows against the backup. Any
                    // difference leads to the prompt.
                    if (!DataModified && !BaseInfoStoredSinceOpen && !this.DetailModified())
                    {
                        //如果当前窗口中没有任何更改需要恢复，则直接退出
                    }
                    else
                    {
                        // Confirming rebuilds the stored voucher from the backup through
                        // RestoreStore.
                        if (MessageBox.Show(this, "是否真的放弃您刚才修改的所有数据？", "确认", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)  //如果是修改赠品单信息
                        {
                            //将赠品单基本信息和赠品单详细信息恢复到操作前的状态
                            if (this.RestoreStore(strMemberPresentID, ref ErrorMessage))
                            {
                                this.ParentWindow.SelectRow(strMemberPresentID);  //调用窗口选定刚才编辑操作的条目
                            }
                            else
                            {
                                // Unlike the 新增 path, a failed restore cancels the close, so the
                                // dialog stays open.
                                MessageBox.Show(this, ErrorMessage, "恢复数据失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                e.Cancel = true;
                                return;
                            }
                        }
                        else
                        //如果不想放弃
                        {
                            e.Cancel = true;
                            return;
                        }
                    }
                }
            }
            #endregion 恢复操作前的原赠品单信息
        }



        //恢复为做修改操作前的赠品单原信息
        private bool RestoreStore(string MemberPresentID, ref string ErrorMessage)
        {
            // Starts true and is turned false by the first failing step, which skips the steps
            // after it.
            bool _return = true;

            // The detail item is fetched before the delete, and the backed-up rows are added to
            // that same object.
            ClassLibraryOperation.Member.ClassMemberPresentDetail MemberPresentListItem = (ClassLibraryOperation.Member.ClassMemberPresentDetail)FormMain.MemberPresent.MemberPresentDetail[OperatingMemberPresentRow];
            // Restoring is delete-then-re-add. The record stored under SavedMemberPresentID is
            // removed with its details. The backed-up detail rows are added back, and only then
            // the backed-up base record. If any detail row fails, the loop stops and the base
            // record is not re-added.
            if (this.ParentWindow.DeleteMemberPresent(this.SavedMemberPresentID, ref ErrorMessage))  //删除保存赠品单修改信息时使用的赠品单基本信息及赠品单详细信息
            {
                //如果赠品单详细信息备份中不为空，则将备份的赠品单详细信息填充到数据表
                if (this.BackupMemberPresentDetailItem.MemberPresentDetailListDS.Tables.Count > 0)
                {
                    // Each backed-up row is re-added with the values read from its columns, 单内序号
                    // included, so the same numbers are passed back.
                    for (int i = 0; i < this.BackupMemberPresentDetailItem.MemberPresentDetailListDS.Tables[0].Rows.Count; i++)
                    {
                        int strNumber = int.Parse(this.BackupMemberPresentDetailItem.MemberPresentDetailListDS.Tables[0].Rows[i]["单内序号"].ToString());
                        string strItemID = this.BackupMemberPresentDetailItem.MemberPresentDetailListDS.Tables[0].Rows[i]["商品内码"].ToString();
                        string strItemName = this.BackupMemberPresentDetailItem.MemberPresentDetailListDS.Tables[0].Rows[i]["商品名称"].ToString();
                        string strMeasurement = this.BackupMemberPresentDetailItem.MemberPresentDetailListDS.Tables[0].Rows[i]["计量单位"].ToString();
                        decimal strIntegral = decimal.Parse(this.BackupMemberPresentDetailItem.MemberPresentDetailListDS.Tables[0].Rows[i]["单品抵扣积分"].ToString());
                        decimal strQuantity = decimal.Parse(this.BackupMemberPresentDetailItem.MemberPresentDetailListDS.Tables[0].Rows[i]["数量"].ToString());
                        decimal strSubtotal = decimal.Parse(this.BackupMemberPresentDetailItem.MemberPresentDetailListDS.Tables[0].Rows[i]["抵扣积分小计"].ToString());
                        if (!MemberPresentListItem.Add(strNumber, strItemID, strItemName, strMeasurement,
                            strIntegral, strQuantity, strSubtotal, ref ErrorMessage))
                        {
                            _return = false;  //操作失败
                            break;
                        }
                    }
                }
                if (_return)  //如果操作成功
                {
                    //添加新赠品单
                    MemberPresentID = this.BackupMemberPresentID;  //赠品单编号
                    // MemberPresentID was overwritten on the line above with the backed-up ID, so
                    // the voucher is re-added under its original ID whatever the caller passed.
                    string strWarehouse = this.BackupWarehouse;  //店铺/仓库名称
                    string strMemberID = this.BackupMemberID;  //会员编号
                    string strMemberName = this.BackupMemberName;  //会员姓名
                    DateTime strMemberPresentDate = this.BackupMemberPresentDate;  //赠送日期
                    string strStaff = this.BackupStaff;  //经手人
                    string strMemo = this.BackupMemo;  //备注
                    decimal UseIntegral = this.BackupUseIntegral;  //抵扣积分总数

                    // Add is used rather than Update because the delete above removed the base
                    // record, and the parent list gets it back through AddDS.
                    if (FormMain.MemberPresent.Add(MemberPresentID, strMemberID, strMemberPresentDate, strWarehouse, strMemberName, UseIntegral, strStaff, strMemo, FormMain.SystemParameter.MemberAutoGrade, ref ErrorMessage))
                    {
                        this.ParentWindow.AddDS(MemberPresentID);  //将新添加的赠品单信息同时添加到调用窗口的数据集中
                        this.ParentWindow.SelectRow(MemberPresentID);  //调用窗口选定新赠品单编号所在行
                    }
                    else
                    {
                        _return = false;
                    }
                }
            }
            else
            {
                ErrorMessage = ErrorMessage + "错误代码：0704040142。清除临时数据失败。" + "\n";
                _return = false;
            }
            return _return;
        }



        //检查赠品单详细信息是否被修改
        private bool DetailModified()
        {
            // Becomes true at the first difference, and both loops then break out at once.
            bool _return = false;
            // Reads the live detail item's list, the one AddDS selects from and that DeleteDS and
            // UpdateDS reload, rather than the grid's copy.
            ClassLibraryOperation.Member.ClassMemberPresentDetail MemberPresentListItem = (ClassLibraryOperation.Member.ClassMemberPresentDetail)FormMain.MemberPresent.MemberPresentDetail[OperatingMemberPresentRow];

            // Rows are compared by position and every column by ToString. Example: the same two
            // items in swapped order count as modified, and so does any change in row count.
            if (BackupMemberPresentDetailItem.RowCount == MemberPresentListItem.RowCount)
            {
                for (int i = 0; i < BackupMemberPresentDetailItem.RowCount; i++)
                {
                    // Columns are counted from the backup's table.
                    for (int j = 0; j < BackupMemberPresentDetailItem.MemberPresentDetailListDS.Tables[0].Columns.Count; j++)
                    {
                        // For decimal values, 2 and 2.0 give different strings and so count as a
                        // change.
                        if (BackupMemberPresentDetailItem.MemberPresentDetailListDS.Tables[0].Rows[i][j].ToString() != MemberPresentListItem.MemberPresentDetailListDS.Tables[0].Rows[i][j].ToString())
                        {
                            _return = true;
                            break;
                        }
                    }
                    if (_return) break;
                }
            }
            else
            {
                _return = true;
            }

            return _return;

        }


        //如果按下了Enter键，则自动转为按下Tab键
        private void FormInputPresent_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter is turned into Tab so staff can move field to field with Enter; KeyPreview
            // routes it here first.
            if (e.KeyCode == Keys.Return)
            {
                // e.Handled is left false, so the focused control still receives the Enter key;
                // SendKeys only queues the Tab.
                SendKeys.Send("{TAB}");
            }
        }



        #region 调整列宽时重新平均分配剩余空间的宽度
        //检测到用户改变了列宽之后
        private void dataGridView_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            // Only width changes made by the user trigger a relayout; changes made by the relayout
            // itself are ignored.
            if (!Layoutting)
            {
                // The flag stays raised for the whole call, so the nested width events it causes
                // return at once.
                Layoutting = true;
                ClassLibraryCommon.ClassInterface.ResizeDataGridView(ref dataGridView);  //调整数据表格的布局
                Layoutting = false;
            }
        }
        #endregion 调整列宽时重新平均分配剩余空间的宽度

        #region 右键菜单管理
        /// <summary>
        /// Each menu item reuses the matching button handler, so the same auto-save and selection
        /// checks apply.
        /// </summary>
        private void 新增进货商品ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            //添加新赠品商品
            buttonNewDetail_Click(sender, e);
        }

        private void 修改进货商品ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            buttonModifyDetail_Click(sender, e);
        }

        private void 删除进货商品ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            buttonDeleteDetail_Click(sender, e);
        }

        /// <summary>
        /// Header double-clicks arrive with RowIndex -1 and are ignored; a cell double-click opens
        /// the modify dialog for the current row.
        /// </summary>
        private void dataGridView_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0)
            {
                buttonModifyDetail_Click(sender, e);
            }
        }


        #region 判断键盘输入的函数
        private void dataGridView_KeyDown(object sender, KeyEventArgs e)
        {
            // Insert adds an item. Delete goes through the confirmation prompt, since the grid
            // does not delete rows itself while AllowUserToDeleteRows is off.
            if (e.KeyCode == Keys.Insert)
            {
                this.buttonNewDetail_Click(sender, e);
            }
            else if (e.KeyCode == Keys.Delete)
            {
                this.buttonDeleteDetail_Click(sender, e);
            }
            else if (e.KeyCode == Keys.Enter)
            {
                // Handled keeps the grid from also moving to the next row on Enter.
                e.Handled = true;
                this.buttonModifyDetail_Click(sender, e);
            }
        }
        #endregion 判断键盘输入的函数


        //用来单击右键时弹出“修改”、“删除”、菜单的函数
        private void dataGridView_MouseDown(object sender, MouseEventArgs e)
        {
            //右击鼠标右键弹出菜单
            if (e.Button == MouseButtons.Right)
            {
                // Focus moves to the grid so that its current row is the one the menu items act
                // on.
                this.dataGridView.Focus();

                // HitTest gives RowIndex -1 for headers and for empty space below the rows.
                System.Windows.Forms.DataGridView.HitTestInfo eHitTest = this.dataGridView.HitTest(e.X, e.Y);
                if (eHitTest.RowIndex >= 0)
                {
                    // Items[1] and Items[2] are "修改" and "删除" by the AddRange order in
                    // InitializeComponent; reordering the menu shifts these indexes.
                    this.contextMenuStrip.Items[1].Visible = true;  //使“修改”菜单项可见
                    this.contextMenuStrip.Items[2].Visible = true;  //使“删除”菜单项可见
                    // A row that is already selected keeps its selection; only an unselected row
                    // is made current.
                    if (!this.dataGridView.Rows[eHitTest.RowIndex].Selected)
                        this.dataGridView.CurrentCell = this.dataGridView[0, eHitTest.RowIndex];  //使右击选定的行成为当前行
                }
                else
                {
                    // Outside any row, only the first item, 新增, stays visible.
                    this.contextMenuStrip.Items[1].Visible = false;  //使“修改”菜单项不可见
                    this.contextMenuStrip.Items[2].Visible = false;  //使“删除”菜单项不可见
                }
            }
            else if (e.Button == MouseButtons.Left)
            {
                System.Windows.Forms.DataGridView.HitTestInfo eHitTest = this.dataGridView.HitTest(e.X, e.Y);
                // A left click on a header comes just before a sort. The current 单内序号 is
                // remembered so Sorted can reselect it.
                if (eHitTest.Type == DataGridViewHitTestType.ColumnHeader)
                {
                    if (dataGridView.CurrentRow != null)
                    {
                        // Read by column name here, while the button handlers read column 0; both
                        // reach 单内序号.
                        CurrentKeyValue = int.Parse(this.dataGridView["单内序号", this.dataGridView.CurrentCellAddress.Y].Value.ToString());
                    }
                }
            }
        }

        /// <summary>
        /// 0 matches no row, so before any header click a sort leaves the selection wherever the
        /// grid puts it.
        /// </summary>
        int CurrentKeyValue = 0;

        //当数据表格排序后，焦点自动回到此次排序前被选择的行
        private void dataGridView_Sorted(object sender, EventArgs e)
        {
            // Sorted fires after a header-click sort, so the value remembered in MouseDown is
            // still current.
            SetListFoucs();  //使焦点回到原先的条目
        }


        //使原先被选定的条目仍然处于被选定状态
        private void SetListFoucs()
        {
            // Example: with CurrentKeyValue 3, after a sort that moved item 3 to index 0, row 0
            // becomes current.
            for (int i = 0; i < this.dataGridView.RowCount; i++)
            {
                int _key = int.Parse(dataGridView["单内序号", i].Value.ToString());
                if (_key == this.CurrentKeyValue)
                {
                    // The current column index is kept while moving to the matching row.
                    this.dataGridView.CurrentCell = this.dataGridView[this.dataGridView.CurrentCellAddress.X, i];
                    break;
                }
            }
        }
        #endregion 右键菜单管理

        #region 在有较大更改时自动更新列表框的列表信息
        private void comboBoxStaff_Leave(object sender, EventArgs e)
        {
            // Validation is skipped when focus is moving to Cancel, so leaving a bad staff name
            // does not block closing.
            if (this.ActiveControl != buttonCancel)
            {
                // CheckStaff may pull focus back to the staff box when the name is rejected.
                this.CheckStaff();
            }
        }

        private void textBoxMemberID_Leave(object sender, EventArgs e)
        {
            string MemberID = this.textBoxMemberID.Text.Trim();
            string ErrorMessage = "";

            // The limit checked on leaving is 20 characters. An empty ID skips the lookup.
            if (ClassLibraryCommon.ClassData.CheckStringLength(MemberID, 20, "会员编号", ref ErrorMessage))
            {
                // An empty ID is allowed when leaving, and CheckData reports it when saving.
                if (MemberID != "")
                {
                    // Runs on every exit with a non-empty ID, whether or not it changed, so a
                    // repeated lookup refreshes name, level and points.
                    this.CheckMember(MemberID);
                }
            }
            else
            {
                MessageBox.Show(this, ErrorMessage, "会员编号无效", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                this.textBoxMemberID.SelectAll();
                this.textBoxMemberID.Focus();
            }
        }


        private void CheckMember(string MemberID)
        {
            // Fills name, level and points from GetMemberIntegralInfo. It clears them and returns
            // focus to the ID box when the member owes money, is missing or cannot be read.
            string ErrorMessage = "";
            ClassLibraryCommon.ClassWaitMessage WaitMessageForm = new ClassLibraryCommon.ClassWaitMessage("正在装载信息，请稍候......");
            WaitMessageForm.Show();

            string strMemberName = "";
            string strMemberLevel = "";
            decimal DiscountRate = 0;
            decimal UsageIntegral = 0;

            // The debt check comes before the member lookup, so a member who owes money never gets
            // name, level or points filled in.
            if (this.AllowPresent(MemberID, ref ErrorMessage))
            {
                if (FormMain.MemberBaseInfo.GetMemberIntegralInfo(MemberID, ref strMemberName, ref strMemberLevel, ref DiscountRate, ref UsageIntegral, ref ErrorMessage))
                {
                    WaitMessageForm.Hide();
                    this.textBoxMemberName.Text = strMemberName;
                    this.textBoxMemberLevel.Text = strMemberLevel;
                    // Example: 100 points show as 100, and 12.345 as 12.345.
                    this.textBoxUsageIntegral.Text = UsageIntegral.ToString("0.#######");
                }
                else
                {
                    WaitMessageForm.Hide();
                    // An empty ErrorMessage here means the member was simply not found, not that
                    // the query failed.
                    if (ErrorMessage == "")   //如果实际上是该会员不存在
                    {
                        this.textBoxMemberName.Text = "";
                        this.textBoxMemberLevel.Text = "";
                        this.textBoxUsageIntegral.Text = "";
                        MessageBox.Show(this, "您输入的会员编号不存在，请您重新输入或选择。", "会员编号无效", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        this.textBoxMemberID.SelectAll();
                        this.textBoxMemberID.Focus();
                    }
                    else
                    {
                        WaitMessageForm.Hide();
                        ErrorMessage += "错误代码：0704040009。获得会员信息失败。" + "\n";
                        MessageBox.Show(this, ErrorMessage, "获得会员信息失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        this.textBoxMemberID.SelectAll();
                        this.textBoxMemberID.Focus();
                    }
                }
            }
            else
            {
                if (ErrorMessage == "")  //如果实际上是该会员欠款
                {
                    WaitMessageForm.Hide();
                    // The ID itself is cleared too, so a member with an unpaid balance cannot stay
                    // on the voucher; CheckData then reports the empty member ID.
                    this.textBoxMemberID.Text = "";
                    this.textBoxMemberName.Text = "";
                    this.textBoxMemberLevel.Text = "";
                    this.textBoxUsageIntegral.Text = "";
                    MessageBox.Show(this, "该会员目前还有尚未付清的货款，所以不能向该会员派发赠品。", "会员欠款，不能派发赠品", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    this.textBoxMemberID.SelectAll();
                    this.textBoxMemberID.Focus();
                }
                else
                {
                    WaitMessageForm.Hide();
                    ErrorMessage += "错误代码：0704140922。获得会员欠款信息失败。" + "\n";
                    MessageBox.Show(this, ErrorMessage, "获得会员欠款信息失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    this.textBoxMemberID.SelectAll();
                    this.textBoxMemberID.Focus();
                }
            }
        }

        #endregion 在有较大更改时自动更新列表框的列表信息


        #region “选择赠送商品”所需的函数
        //选定一个数据表格中的行
        public void SelectRow(int Number)
        {
            // Numbers of 0 or less are ignored. The match is by 单内序号 in column 0.
            if (Number > 0)
            {
                // Example: Number 4 selects whichever row shows 单内序号 4, which after a sort need
                // not be index 3.
                for (int i = 0; i < dataGridView.RowCount; i++)
                {
                    if (int.Parse(dataGridView[0, i].Value.ToString()) == Number)
                    {
                        dataGridView.CurrentCell = dataGridView[0, i];
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Called with already-formatted text. Assigning it marks the base info unsaved like any
        /// edit.
        /// </summary>
        public void SetUsageIntegralText(string UsageIntegralText)
        {
            this.textBoxUseIntegral.Text = UsageIntegralText;
        }


        //添加一个新的赠品单详细信息
        public void AddDS(int Number)
        {
            // Example: Number 4 gives the filter 单内序号=4.
            string SelectString = "单内序号=" + Number.ToString();
            ClassLibraryOperation.Member.ClassMemberPresentDetail MemberPresentListItem = (ClassLibraryOperation.Member.ClassMemberPresentDetail)FormMain.MemberPresent.MemberPresentDetail[OperatingMemberPresentRow];
            // Only the first row with this 单内序号 is copied into DS. No match leaves the grid
            // unchanged.
            DataRow[] dataRows = MemberPresentListItem.MemberPresentDetailListDS.Tables[0].Select(SelectString);
            if (dataRows.Length > 0)
            {
                DataRow aRow = (DataRow)dataRows[0];
                // ImportRow copies the row's values and state into DS, and the bound grid shows
                // the row without a reload.
                this.DS.Tables[0].ImportRow(aRow);
                int j = this.DS.Tables[0].Rows.Count;
            }
        }


        //修改指定的赠品单详细信息
        public void UpdateDS(int Number)
        {
            // Same reload as DeleteDS, but the selection stays at the modified item's position.
            string ErrorMessage = "";

            ClassLibraryOperation.Member.ClassMemberPresentDetail MemberPresentListItem = (ClassLibraryOperation.Member.ClassMemberPresentDetail)FormMain.MemberPresent.MemberPresentDetail[OperatingMemberPresentRow];

            if (MemberPresentListItem.Load(ref ErrorMessage))
            {
                this.DS.Clear();
                this.DS = MemberPresentListItem.MemberPresentDetailListDS.Copy();

                this.dataGridView.DataSource = this.DS;
                this.dataGridView.DataMember = this.DS.Tables[0].TableName;

                // 设置对赠品单详细信息列表的选择在修改操作之后为“刚才修改的条目的位置”
                if (Number <= this.dataGridView.RowCount)
                {
                    // Example: after item 3 of 5 is modified, row index 2 becomes current.
                    this.dataGridView.CurrentCell = this.dataGridView[0, Number - 1];
                }
                else
                {
                    if (this.dataGridView.RowCount > 0)
                    {
                        this.dataGridView.CurrentCell = this.dataGridView[0, this.dataGridView.RowCount - 1];
                    }
                }
            }
        }
        #endregion “选择赠送商品”所需的函数

        #region 打印报表
        private void buttonPrintPreview_Click(object sender, EventArgs e)
        {
            // Each print or preview builds a new report form from the current screen values, not
            // from stored data.
            this.generateReport();
            // Shown modally without an owner.
            frmMemberPresent.ShowDialog();
        }

        private void buttonPrint_Click(object sender, EventArgs e)
        {
            //执行“打印”按钮的动作
            this.generateReport();
            // The report form is built but not shown here; only its LocalReport goes to
            // PrintReport.
            ClassLibraryCommon.PrintReport PrintReportInstance = new ClassLibraryCommon.PrintReport();
            PrintReportInstance.printReport(this.frmMemberPresent.reportViewer.LocalReport, 1);  //1表示直接打印，2表示打印预览
        }

        private void generateReport()
        {
            // The fourteen parameter names must match those defined in the report.
            Microsoft.Reporting.WinForms.ReportParameter[] paramArray = new Microsoft.Reporting.WinForms.ReportParameter[14];   //参数对象数组
            paramArray[0] = new Microsoft.Reporting.WinForms.ReportParameter("商户名", FormMain.SystemParameter.CompanyName);
            // The date goes out in the current culture's default DateTime format.
            paramArray[1] = new Microsoft.Reporting.WinForms.ReportParameter("开单日期", this.dateTimePickerMemberPresentDate.Value.ToString());
            paramArray[2] = new Microsoft.Reporting.WinForms.ReportParameter("会员ID", this.textBoxMemberID.Text);
            paramArray[3] = new Microsoft.Reporting.WinForms.ReportParameter("会员姓名", this.textBoxMemberName.Text);
            paramArray[4] = new Microsoft.Reporting.WinForms.ReportParameter("会员等级", this.textBoxMemberLevel.Text);
            // A placeholder warehouse prints as 未知店铺, while a placeholder staff name prints as
            // empty.
            if (this.comboBoxWarehouse.Text == "- 请选择 -" || this.comboBoxWarehouse.Text == "- 请输入或选择 -")
            {
                paramArray[5] = new Microsoft.Reporting.WinForms.ReportParameter("仓库", "未知店铺");
            }
            else
            {
                paramArray[5] = new Microsoft.Reporting.WinForms.ReportParameter("仓库", this.comboBoxWarehouse.Text);
            }

            // Non-numeric point text, such as the messages set when a member is missing, prints as
            // "0".
            if (ClassLibraryCommon.ClassData.IsValidNumber(textBoxUsageIntegral.Text))
            {
                paramArray[6] = new Microsoft.Reporting.WinForms.ReportParameter("可用积分", this.textBoxUsageIntegral.Text);
            }
            else
            {
                paramArray[6] = new Microsoft.Reporting.WinForms.ReportParameter("可用积分", "0");
            }
            if (ClassLibraryCommon.ClassData.IsValidNumber(textBoxUseIntegral.Text))
            {
                paramArray[7] = new Microsoft.Reporting.WinForms.ReportParameter("抵扣积分", this.textBoxUseIntegral.Text);
            }
            else
            {
                paramArray[7] = new Microsoft.Reporting.WinForms.ReportParameter("抵扣积分", "0");
            }

            paramArray[8] = new Microsoft.Reporting.WinForms.ReportParameter("电话", FormMain.SystemParameter.CompanyTel);
            paramArray[9] = new Microsoft.Reporting.WinForms.ReportParameter("地址", FormMain.SystemParameter.CompanyAddress);
            // 制单人 is the logged-in user, while 经手人 below comes from the staff box.
            ClassLibraryUserInfo.ClassUserInfo UserInfo = new ClassLibraryUserInfo.ClassUserInfo(FormMain.SystemParameter.UserInfoString); //获取操作员信息
            paramArray[10] = new Microsoft.Reporting.WinForms.ReportParameter("制单人", UserInfo.StaffName);
            if (this.comboBoxStaff.Text == "- 请选择 -" || this.comboBoxStaff.Text == "- 请输入或选择 -")
            {
                paramArray[11] = new Microsoft.Reporting.WinForms.ReportParameter("经手人", "");
            }
            else
            {
                paramArray[11] = new Microsoft.Reporting.WinForms.ReportParameter("经手人", this.comboBoxStaff.Text);
            }
            paramArray[12] = new Microsoft.Reporting.WinForms.ReportParameter("单号", "");
            paramArray[13] = new Microsoft.Reporting.WinForms.ReportParameter("备注", this.textBoxMemo.Text);

            // An unsaved new voucher (row -1) prints without a detail table. Otherwise a copy of
            // DS goes to the report so it does not hold the grid's bound data.
            if (OperatingMemberPresentRow >= 0)
            {
                DataSet tmpDS = DS.Copy();   //表格明细
                frmMemberPresent = new WindowsApplicationMain.Report.TALREFENReport.WinForm.FrmMemberPresentPrint(paramArray, tmpDS);
            }
            else
            {
                frmMemberPresent = new WindowsApplicationMain.Report.TALREFENReport.WinForm.FrmMemberPresentPrint(paramArray);
            }
        }
        #endregion 打印报表

        /// <summary>
        /// Gifts are allowed only when the receivable balance is 0 or less. Example: 0 is allowed
        /// and 0.01 is refused. A query error also returns false, but with ErrorMessage set, which
        /// is how CheckMember tells the two cases apart.
        /// </summary>
        private bool AllowPresent(string MemberID, ref string ErrorMessage)
        {
            // Starts false, so any path that does not reach the balance test refuses the gift.
            bool _return = false;

            // The balance comes from FormMain.ReceivableIncome; ErrorMessage is empty on success.
            decimal Balance = FormMain.ReceivableIncome.GetReceivableIncomeBalance(MemberID, ref ErrorMessage);

            // A failed query leaves ErrorMessage set, and the method returns false whatever
            // Balance holds.
            if (ErrorMessage == "")
            {
                // Example: a balance of -5 is allowed, since it is 0 or less.
                if (Balance <= 0)
                {
                    _return = true;
                }
            }
            return _return;
        }


        #region 在按键盘按钮时显示适当的辅助提示信息
        private void buttonCheckPresentIDDup_MouseHover(object sender, EventArgs e)
        {
            // The tip sits 20 px right of and below the last cursor point stored by MouseMove.
            this.labelKeyTip.Left = MouseX + 20;
            this.labelKeyTip.Top = MouseY + 20;
            // Each hover handler shows the shortcut that matches the & mnemonic in its control's
            // text, here the V of 检查是否重复&V.
            this.labelKeyTip.Text = "Alt+V";
            this.labelKeyTip.Show();
        }

        private void buttonCheckPresentIDDup_MouseLeave(object sender, EventArgs e)
        {
            this.labelKeyTip.Hide();
        }

        private void buttonCheckPresentIDDup_MouseMove(object sender, MouseEventArgs e)
        {
            // Cursor position is converted to form coordinates by adding the button's offset. For
            // buttons inside a group box, the group box top is added too.
            MouseX = e.X + this.buttonCheckMemberPresentIDDup.Left;
            // Example: a cursor at (10, 5) on this button at (234, 22), inside the group box at
            // top 26, gives (244, 53), and the tip shows at (264, 73).
            MouseY = e.Y + this.buttonCheckMemberPresentIDDup.Top + this.groupBoxBaseInfo.Top;
        }


        /// <summary>
        /// Same pattern for the ID generator button, whose text carries &amp;A.
        /// </summary>
        private void buttonNewPresentID_MouseHover(object sender, EventArgs e)
        {
            this.labelKeyTip.Left = MouseX + 20;
            this.labelKeyTip.Top = MouseY + 20;
            this.labelKeyTip.Text = "Alt+A";
            this.labelKeyTip.Show();
        }

        private void buttonNewPresentID_MouseLeave(object sender, EventArgs e)
        {
            this.labelKeyTip.Hide();
        }

        private void buttonNewPresentID_MouseMove(object sender, MouseEventArgs e)
        {
            MouseX = e.X + this.buttonNewMemberPresentID.Left;
            MouseY = e.Y + this.buttonNewMemberPresentID.Top + this.groupBoxBaseInfo.Top;
        }




        private void buttonNewDetail_MouseHover(object sender, EventArgs e)
        {
            this.labelKeyTip.Left = MouseX + 20;
            this.labelKeyTip.Top = MouseY + 20;
            this.labelKeyTip.Text = "Alt+N";
            this.labelKeyTip.Show();
        }

        private void buttonNewDetail_MouseLeave(object sender, EventArgs e)
        {
            this.labelKeyTip.Hide();
        }

        private void buttonNewDetail_MouseMove(object sender, MouseEventArgs e)
        {
            MouseX = e.X + this.buttonNewDetail.Left;
            // Example: a cursor at y 4 on this button at top 219, inside the group box at top 133,
            // gives 356, and the tip appears at 376.
            MouseY = e.Y + this.buttonNewDetail.Top + this.groupBoxDetailInfo.Top;
        }



        private void buttonModifyDetail_MouseHover(object sender, EventArgs e)
        {
            this.labelKeyTip.Left = MouseX + 20;
            this.labelKeyTip.Top = MouseY + 20;
            this.labelKeyTip.Text = "Alt+M";
            this.labelKeyTip.Show();
        }

        private void buttonModifyDetail_MouseLeave(object sender, EventArgs e)
        {
            this.labelKeyTip.Hide();
        }

        private void buttonModifyDetail_MouseMove(object sender, MouseEventArgs e)
        {
            MouseX = e.X + this.buttonModifyDetail.Left;
            MouseY = e.Y + this.buttonModifyDetail.Top + this.groupBoxDetailInfo.Top;
        }

        private void buttonDeleteDetail_MouseHover(object sender, EventArgs e)
        {
            this.labelKeyTip.Left = MouseX + 20;
            this.labelKeyTip.Top = MouseY + 20;
            this.labelKeyTip.Text = "Alt+D";
            this.labelKeyTip.Show();
        }

        private void buttonDeleteDetail_MouseLeave(object sender, EventArgs e)
        {
            this.labelKeyTip.Hide();
        }

        private void buttonDeleteDetail_MouseMove(object sender, MouseEventArgs e)
        {
            MouseX = e.X + this.buttonDeleteDetail.Left;
            MouseY = e.Y + this.buttonDeleteDetail.Top + this.groupBoxDetailInfo.Top;
        }




        private void buttonPrint_MouseHover(object sender, EventArgs e)
        {
            this.labelKeyTip.Left = MouseX + 20;
            // No 20 px drop for the bottom-row buttons. Example: the button at 412 with the cursor
            // at y 10 gives 422, and 422 + 20 + 16 = 458, past the 445 px client height, so the
            // label would be cut off.
            this.labelKeyTip.Top = MouseY;
            this.labelKeyTip.Text = "Alt+P";
            this.labelKeyTip.Show();
        }

        private void buttonPrint_MouseLeave(object sender, EventArgs e)
        {
            this.labelKeyTip.Hide();
        }

        private void buttonPrint_MouseMove(object sender, MouseEventArgs e)
        {
            MouseX = e.X + this.buttonPrint.Left;
            // These buttons sit directly on the form, so only their own offset is added.
            MouseY = e.Y + this.buttonPrint.Top;
        }



        private void buttonPrintPreview_MouseHover(object sender, EventArgs e)
        {
            this.labelKeyTip.Left = MouseX + 20;
            this.labelKeyTip.Top = MouseY;
            this.labelKeyTip.Text = "Alt+W";
            this.labelKeyTip.Show();
        }

        private void buttonPrintPreview_MouseLeave(object sender, EventArgs e)
        {
            this.labelKeyTip.Hide();
        }

        private void buttonPrintPreview_MouseMove(object sender, MouseEventArgs e)
        {
            MouseX = e.X + this.buttonPrintPreview.Left;
            MouseY = e.Y + this.buttonPrintPreview.Top;
        }





        private void buttonSaveNew_MouseHover(object sender, EventArgs e)
        {
            this.labelKeyTip.Left = MouseX + 20;
            this.labelKeyTip.Top = MouseY;
            this.labelKeyTip.Text = "Alt+S";
            this.labelKeyTip.Show();
        }

        private void buttonSaveNew_MouseLeave(object sender, EventArgs e)
        {
            this.labelKeyTip.Hide();
        }

        private void buttonSaveNew_MouseMove(object sender, MouseEventArgs e)
        {
            MouseX = e.X + this.buttonSaveNew.Left;
            MouseY = e.Y + this.buttonSaveNew.Top;
        }



        /// <summary>
        /// Alt+Q matches the &amp;Q in 保存并退出&amp;Q.
        /// </summary>
        private void buttonSaveClose_MouseHover(object sender, EventArgs e)
        {
            this.labelKeyTip.Left = MouseX + 20;
            this.labelKeyTip.Top = MouseY;
            this.labelKeyTip.Text = "Alt+Q";
            this.labelKeyTip.Show();
        }

        private void buttonSaveClose_MouseLeave(object sender, EventArgs e)
        {
            this.labelKeyTip.Hide();
        }

        private void buttonSaveClose_MouseMove(object sender, MouseEventArgs e)
        {
            MouseX = e.X + this.buttonSaveClose.Left;
            MouseY = e.Y + this.buttonSaveClose.Top;
        }





        /// <summary>
        /// Alt+C matches the &amp;C in 取消&amp;C; this button is also the form's CancelButton, so
        /// Esc triggers it.
        /// </summary>
        private void buttonCancel_MouseHover(object sender, EventArgs e)
        {
            this.labelKeyTip.Left = MouseX + 20;
            this.labelKeyTip.Top = MouseY;
            this.labelKeyTip.Text = "Alt+C";
            this.labelKeyTip.Show();
        }

        private void buttonCancel_MouseLeave(object sender, EventArgs e)
        {
            this.labelKeyTip.Hide();
        }

        private void buttonCancel_MouseMove(object sender, MouseEventArgs e)
        {
            MouseX = e.X + this.buttonCancel.Left;
            MouseY = e.Y + this.buttonCancel.Top;
        }






        /// <summary>
        /// The check box sits directly on the form at top 385 yet keeps the 20 px drop. Example: a
        /// cursor at y 8 gives 393 and a tip from 413 to 429, inside the 445 px client height.
        /// </summary>
        private void checkBoxKeepInfo_MouseHover(object sender, EventArgs e)
        {
            this.labelKeyTip.Left = MouseX + 20;
            this.labelKeyTip.Top = MouseY + 20;
            this.labelKeyTip.Text = "Alt+K";
            this.labelKeyTip.Show();
        }

        private void checkBoxKeepInfo_MouseLeave(object sender, EventArgs e)
        {
            this.labelKeyTip.Hide();
        }

        private void checkBoxKeepInfo_MouseMove(object sender, MouseEventArgs e)
        {
            // Only the check box's own offset is added, as it is not inside a group box.
            MouseX = e.X + this.checkBoxKeepInfo.Left;
            MouseY = e.Y + this.checkBoxKeepInfo.Top;
        }


        #endregion 在按键盘按钮时显示适当的辅助提示信息
    }
}
