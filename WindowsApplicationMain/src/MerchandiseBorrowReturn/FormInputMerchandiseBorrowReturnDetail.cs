/*
 * Edits one line of a merchandise borrow-return bill in a modal dialog, working on the detail
 * object stored in FormMain.MerchandiseBorrowReturn.BorrowReturnDetail at the row index it is
 * given. A row number of -1 opens the dialog in new mode; any value of zero or more opens it in
 * edit mode. On the first Activated event it loads the merchandise and warehouse lists and fills
 * the fields. A warehouse change looks up the storage balance and the quantity still owed on the
 * borrow line. Saving runs CheckData, writes through the detail object's Add or Update, and then
 * refreshes the parent window's grid, selection and total. The DataModified flag tracks unsaved
 * edits and decides whether closing asks to save.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using ClassLibraryCommon;
using ClassLibraryMerchandiseInfo;
using ClassLibraryUserInfo;
using ClassLibraryOperation.MerchandiseBorrow;

namespace WindowsApplicationMain.MerchandiseBorrowReturn
{
    /// <summary>
    /// FormInputMerchandiseBorrowReturnDetail 的摘要说明。
    /// </summary>
    public class FormInputMerchandiseBorrowReturnDetail : System.Windows.Forms.Form
    {
        private string OperatingMerchandiseBorrowReturnID = "";
        /// <summary>
        /// Index into FormMain.MerchandiseBorrowReturn.BorrowReturnDetail. Every method that reads
        /// or writes the bill's lines uses it to fetch the same detail object.
        /// </summary>
        private int OperatingMerchandiseBorrowReturnRow = -1;
        /// <summary>
        /// -1 means new mode and any value of zero or more means edit mode. It also decides whether
        /// a name change enables save-and-new.
        /// </summary>
        private int OperatingNumber = -1;
        /// <summary>
        /// Row position inside the detail table's first DataTable. SetDetailInfo reads the line
        /// being edited from this row.
        /// </summary>
        private int OperatingNumberRow = -1;
        /// <summary>
        /// An empty value means no merchandise is chosen, and the warehouse handler then skips the
        /// balance and owed lookups. SetDetailInfo and setMerchandiseInfo set it, and ClearAll
        /// empties it.
        /// </summary>
        private string operatingMerchandiseID = "";
        /// <summary>
        /// The borrow bill and its inner line number that this return settles. Both go to
        /// getNotReturnAmount and to Add or Update, and ClearAll resets them to "" and -1.
        /// </summary>
        private string OperatingBorrowID = "";
        private int OperatingBorrowInnerID;
        private FormInputMerchandiseBorrowReturn ParentWindow;
        /// <summary>
        /// True while the fields hold edits that have not been saved. FormClosing prompts only when
        /// it is set, and each save path clears it.
        /// </summary>
        private bool DataModified;
        /// <summary>
        /// Lets the Activated handler run its loading code once, even though the event fires again
        /// whenever focus comes back.
        /// </summary>
        private bool FirstActive = true;
        private bool AllowDecode = true;
        private string DefaultCategory = "";
        /// <summary>
        /// Filled by GetMerchandiseStorageBalanceList for the current merchandise and searched by
        /// GetBalance. It is replaced on every warehouse change.
        /// </summary>
        DataSet MerchandiseStorageDS = new DataSet();
        /// <summary>
        /// Records whether the last storage fetch succeeded. It gates whether a balance is read
        /// from MerchandiseStorageDS.
        /// </summary>
        private Boolean MerchandiseStorageLoaded = false;
        /// <summary>
        /// The absolute quantity of the line as loaded in edit mode, and 0 in new mode. The
        /// warehouse handler adds it to the owed quantity so a line can be saved again with its own
        /// quantity.
        /// </summary>
        private decimal backupReturnAmount = 0.0M;
        /// <summary>
        /// Set only by setMerchandiseInfo. Nothing in this form sets it back to false, so it stays
        /// true after save-and-new.
        /// </summary>
        private bool isSelectedMerchandise = false;
        /// <summary>
        /// Takes one of the values "空", "尚未检查" or "有效". CheckData skips its merchandise ID lookup
        /// only when the value is "有效".
        /// </summary>
        private string merchandiseNameState = "空";
        /// <summary>
        /// Vendor passed to the borrow picker so it can list that vendor's borrowed lines.
        /// </summary>
        private string Vendor = "";

        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button buttonSaveClose;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Button buttonSaveNew;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label labelPrice;
        private System.Windows.Forms.Label labelAmount;
        private System.Windows.Forms.Label labelMoney;
        private System.Windows.Forms.Label labelWarehouse;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button buttonSelectMerchandise;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.ComboBox comboBoxWarehouse;
        private System.Windows.Forms.TextBox textBoxNumber;
        private System.Windows.Forms.TextBox textBoxShortName;
        private System.Windows.Forms.TextBox textBoxPrice;
        private System.Windows.Forms.TextBox textBoxAmount;
        private System.Windows.Forms.TextBox textBoxMoney;
        private System.Windows.Forms.TextBox textBoxUnit;
        private System.Windows.Forms.Button buttonManagmentWarehouse;
        /// <summary>
        /// Shows the storage balance of the current merchandise in the selected warehouse, or a
        /// failure text when the storage fetch fails.
        /// </summary>
        private System.Windows.Forms.TextBox textBoxStorageBalance;
        private System.Windows.Forms.Label label3;
        /// <summary>
        /// Holds the owed quantity as grouped text, such as "1,234.5". CheckData parses it back to
        /// cap the return quantity.
        /// </summary>
        private TextBox textBoxNotReturn;
        private Label label4;

        /// <summary>
        /// Only stores the caller's context. The lists and field values load later, on the first
        /// Activated event, once the form is on screen.
        /// </summary>
        public FormInputMerchandiseBorrowReturnDetail(FormInputMerchandiseBorrowReturn ISW, string MerchandiseBorrowReturnID, int MerchandiseBorrowReturnRow, int Number, int NumberRow,string paraVendor,string borrowID,int borrowInnerID)
        {
            //
            // Windows 窗体设计器支持所必需的
            //
            InitializeComponent();
            // The parent bill form receives grid refreshes, row selection and the bill total after
            // each save.
            ParentWindow = ISW;

            OperatingMerchandiseBorrowReturnID = MerchandiseBorrowReturnID;
            OperatingMerchandiseBorrowReturnRow = MerchandiseBorrowReturnRow;
            OperatingNumber = Number;
            OperatingNumberRow = NumberRow;

            Vendor = paraVendor;

            // In edit mode these identify the borrow line already tied to this return line.
            // setMerchandiseInfo replaces them when the user picks another line.
            OperatingBorrowID = borrowID;
            OperatingBorrowInnerID = borrowInnerID;

        }

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Designer pattern: managed components are released only on an explicit Dispose, not
            // during finalization.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// Designer layout. The name, price, unit, money, balance and owed boxes are read-only, so
        /// only the quantity and the warehouse can be typed or chosen. The merchandise picker
        /// button and its hint label start hidden. buttonCancel is the form's CancelButton, so Esc
        /// closes the dialog, and FormClosing still asks to save when there are unsaved edits.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormInputMerchandiseBorrowReturnDetail));
            this.buttonSaveClose = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonSaveNew = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.labelPrice = new System.Windows.Forms.Label();
            this.labelAmount = new System.Windows.Forms.Label();
            this.labelMoney = new System.Windows.Forms.Label();
            this.labelWarehouse = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();            
            this.buttonSelectMerchandise = new System.Windows.Forms.Button();
            this.label6 = new System.Windows.Forms.Label();
            this.comboBoxWarehouse = new System.Windows.Forms.ComboBox();
            this.textBoxNumber = new System.Windows.Forms.TextBox();
            this.textBoxShortName = new System.Windows.Forms.TextBox();
            this.textBoxPrice = new System.Windows.Forms.TextBox();
            this.textBoxAmount = new System.Windows.Forms.TextBox();
            this.textBoxMoney = new System.Windows.Forms.TextBox();
            this.textBoxUnit = new System.Windows.Forms.TextBox();
            this.buttonManagmentWarehouse = new System.Windows.Forms.Button();
            this.textBoxStorageBalance = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.textBoxNotReturn = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // buttonSaveClose
            // 
            this.buttonSaveClose.Location = new System.Drawing.Point(108, 279);
            this.buttonSaveClose.Name = "buttonSaveClose";
            this.buttonSaveClose.Size = new System.Drawing.Size(81, 23);
            this.buttonSaveClose.TabIndex = 120;
            this.buttonSaveClose.Text = "保存并退出";
            this.buttonSaveClose.Click += new System.EventHandler(this.buttonSaveClose_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(200, 279);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(80, 23);
            this.buttonCancel.TabIndex = 130;
            this.buttonCancel.Text = "取消";
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // buttonSaveNew
            // 
            this.buttonSaveNew.Location = new System.Drawing.Point(18, 279);
            this.buttonSaveNew.Name = "buttonSaveNew";
            this.buttonSaveNew.Size = new System.Drawing.Size(80, 23);
            this.buttonSaveNew.TabIndex = 110;
            this.buttonSaveNew.Text = "保存并新增";
            this.buttonSaveNew.Click += new System.EventHandler(this.buttonSaveNew_Click);
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(10, 45);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(62, 23);
            this.label2.TabIndex = 44;
            this.label2.Text = "商品";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelPrice
            // 
            this.labelPrice.Location = new System.Drawing.Point(10, 168);
            this.labelPrice.Name = "labelPrice";
            this.labelPrice.Size = new System.Drawing.Size(62, 18);
            this.labelPrice.TabIndex = 45;
            this.labelPrice.Text = "还出单价";
            this.labelPrice.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelAmount
            // 
            this.labelAmount.Location = new System.Drawing.Point(10, 195);
            this.labelAmount.Name = "labelAmount";
            this.labelAmount.Size = new System.Drawing.Size(62, 18);
            this.labelAmount.TabIndex = 46;
            this.labelAmount.Text = "还出数量";
            this.labelAmount.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelMoney
            // 
            this.labelMoney.Location = new System.Drawing.Point(10, 222);
            this.labelMoney.Name = "labelMoney";
            this.labelMoney.Size = new System.Drawing.Size(62, 18);
            this.labelMoney.TabIndex = 47;
            this.labelMoney.Text = "小计金额";
            this.labelMoney.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelWarehouse
            // 
            this.labelWarehouse.Location = new System.Drawing.Point(10, 249);
            this.labelWarehouse.Name = "labelWarehouse";
            this.labelWarehouse.Size = new System.Drawing.Size(62, 18);
            this.labelWarehouse.TabIndex = 49;
            this.labelWarehouse.Text = "还出仓库";
            this.labelWarehouse.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label8
            // 
            this.label8.Location = new System.Drawing.Point(10, 87);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(62, 18);
            this.label8.TabIndex = 50;
            this.label8.Text = "计量单位";
            this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(10, 5);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(62, 23);
            this.label1.TabIndex = 43;
            this.label1.Text = "序号";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // buttonSelectMerchandise
            // 
            this.buttonSelectMerchandise.Font = new System.Drawing.Font("宋体", 3.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((Byte)(134)));
            this.buttonSelectMerchandise.Location = new System.Drawing.Point(281, 45);
            this.buttonSelectMerchandise.Name = "buttonSelectMerchandise";
            this.buttonSelectMerchandise.Size = new System.Drawing.Size(21, 20);
            this.buttonSelectMerchandise.TabIndex = 30;
            this.buttonSelectMerchandise.Text = "...";
            this.buttonSelectMerchandise.Visible = false;
            this.buttonSelectMerchandise.Click += new System.EventHandler(this.buttonSelectMerchandise_Click);
            // 
            // label6
            // 
            this.label6.ForeColor = System.Drawing.SystemColors.ActiveCaption;
            this.label6.Location = new System.Drawing.Point(266, 85);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(202, 31);
            this.label6.TabIndex = 42;
            this.label6.Text = "请点击右侧的三点按钮选择相应的借入单商品";
            this.label6.Visible = false;
            // 
            // comboBoxWarehouse
            // 
            this.comboBoxWarehouse.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxWarehouse.FormattingEnabled = true;
            this.comboBoxWarehouse.Location = new System.Drawing.Point(79, 248);
            this.comboBoxWarehouse.Name = "comboBoxWarehouse";
            this.comboBoxWarehouse.Size = new System.Drawing.Size(175, 20);
            this.comboBoxWarehouse.TabIndex = 90;
            this.comboBoxWarehouse.SelectedIndexChanged += new System.EventHandler(this.comboBoxWarehouse_SelectedIndexChanged);
            this.comboBoxWarehouse.KeyDown += new System.Windows.Forms.KeyEventHandler(this.comboBoxWarehouse_KeyDown);
            // 
            // textBoxNumber
            // 
            this.textBoxNumber.Location = new System.Drawing.Point(79, 6);
            this.textBoxNumber.Name = "textBoxNumber";
            this.textBoxNumber.ReadOnly = true;
            this.textBoxNumber.Size = new System.Drawing.Size(200, 21);
            this.textBoxNumber.TabIndex = 10;
            this.textBoxNumber.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // textBoxShortName
            // 
            this.textBoxShortName.Location = new System.Drawing.Point(79, 32);
            this.textBoxShortName.Multiline = true;
            this.textBoxShortName.Name = "textBoxShortName";
            this.textBoxShortName.ReadOnly = true;
            this.textBoxShortName.Size = new System.Drawing.Size(200, 48);
            this.textBoxShortName.TabIndex = 20;
            this.textBoxShortName.Leave += new System.EventHandler(this.textBoxShortName_Leave);
            this.textBoxShortName.TextChanged += new System.EventHandler(this.textBoxShortName_TextChanged);
            this.textBoxShortName.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxShortName_KeyDown);
            // 
            // textBoxPrice
            // 
            this.textBoxPrice.Location = new System.Drawing.Point(79, 167);
            this.textBoxPrice.Name = "textBoxPrice";
            this.textBoxPrice.ReadOnly = true;
            this.textBoxPrice.Size = new System.Drawing.Size(200, 21);
            this.textBoxPrice.TabIndex = 60;
            this.textBoxPrice.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.textBoxPrice.Enter += new System.EventHandler(this.textBoxPrice_Enter);
            this.textBoxPrice.Leave += new System.EventHandler(this.textBoxPrice_Leave);
            this.textBoxPrice.TextChanged += new System.EventHandler(this.textBoxPrice_TextChanged);
            this.textBoxPrice.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxPrice_KeyDown);
            // 
            // textBoxAmount
            // 
            this.textBoxAmount.Location = new System.Drawing.Point(79, 194);
            this.textBoxAmount.Name = "textBoxAmount";
            this.textBoxAmount.Size = new System.Drawing.Size(200, 21);
            this.textBoxAmount.TabIndex = 70;
            this.textBoxAmount.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.textBoxAmount.Enter += new System.EventHandler(this.textBoxAmount_Enter);
            this.textBoxAmount.Leave += new System.EventHandler(this.textBoxAmount_Leave);
            this.textBoxAmount.TextChanged += new System.EventHandler(this.textBoxAmount_TextChanged);
            this.textBoxAmount.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxAmount_KeyDown);
            // 
            // textBoxMoney
            // 
            this.textBoxMoney.Location = new System.Drawing.Point(79, 221);
            this.textBoxMoney.Name = "textBoxMoney";
            this.textBoxMoney.ReadOnly = true;
            this.textBoxMoney.Size = new System.Drawing.Size(200, 21);
            this.textBoxMoney.TabIndex = 80;
            this.textBoxMoney.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // textBoxUnit
            // 
            this.textBoxUnit.Location = new System.Drawing.Point(79, 86);
            this.textBoxUnit.Name = "textBoxUnit";
            this.textBoxUnit.ReadOnly = true;
            this.textBoxUnit.Size = new System.Drawing.Size(200, 21);
            this.textBoxUnit.TabIndex = 40;
            this.textBoxUnit.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // buttonManagmentWarehouse
            // 
            this.buttonManagmentWarehouse.Font = new System.Drawing.Font("宋体", 3.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((Byte)(134)));
            this.buttonManagmentWarehouse.Location = new System.Drawing.Point(258, 248);
            this.buttonManagmentWarehouse.Name = "buttonManagmentWarehouse";
            this.buttonManagmentWarehouse.Size = new System.Drawing.Size(21, 20);
            this.buttonManagmentWarehouse.TabIndex = 100;
            this.buttonManagmentWarehouse.Text = "...";
            this.buttonManagmentWarehouse.Click += new System.EventHandler(this.buttonManagmentWarehouse_Click);
            // 
            // textBoxStorageBalance
            // 
            this.textBoxStorageBalance.Location = new System.Drawing.Point(79, 113);
            this.textBoxStorageBalance.Name = "textBoxStorageBalance";
            this.textBoxStorageBalance.ReadOnly = true;
            this.textBoxStorageBalance.Size = new System.Drawing.Size(200, 21);
            this.textBoxStorageBalance.TabIndex = 50;
            this.textBoxStorageBalance.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(10, 114);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(62, 18);
            this.label3.TabIndex = 53;
            this.label3.Text = "当前库存";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // textBoxNotReturn
            // 
            this.textBoxNotReturn.Location = new System.Drawing.Point(79, 140);
            this.textBoxNotReturn.Name = "textBoxNotReturn";
            this.textBoxNotReturn.ReadOnly = true;
            this.textBoxNotReturn.Size = new System.Drawing.Size(200, 21);
            this.textBoxNotReturn.TabIndex = 131;
            this.textBoxNotReturn.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(10, 141);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(62, 18);
            this.label4.TabIndex = 132;
            this.label4.Text = "当前拖欠";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // FormInputMerchandiseBorrowReturnDetail
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(300, 319);
            this.ControlBox = false;
            this.Controls.Add(this.textBoxNotReturn);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.textBoxStorageBalance);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.buttonSaveClose);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonSaveNew);
            this.Controls.Add(this.buttonManagmentWarehouse);
            this.Controls.Add(this.textBoxUnit);
            this.Controls.Add(this.textBoxMoney);
            this.Controls.Add(this.textBoxAmount);
            this.Controls.Add(this.textBoxPrice);
            this.Controls.Add(this.textBoxShortName);
            this.Controls.Add(this.textBoxNumber);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.comboBoxWarehouse);
            this.Controls.Add(this.labelWarehouse);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.buttonSelectMerchandise);
            this.Controls.Add(this.labelMoney);
            this.Controls.Add(this.labelAmount);
            this.Controls.Add(this.labelPrice);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormInputMerchandiseBorrowReturnDetail";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "输入还出商品信息";
            this.Activated += new System.EventHandler(this.FormInputMerchandiseBorrowReturnDetail_Activated);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormInputMerchandiseBorrowReturnDetail_FormClosing);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormInputMerchandiseBorrowReturnDetail_KeyDown);
            this.Load += new System.EventHandler(this.FormInputMerchandiseBorrowReturnDetail_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        /// <summary>
        /// Forms the form loads before it is shown; KeyPreview lets the form see key presses before
        /// the focused control does.
        /// </summary>
        private void FormInputMerchandiseBorrowReturnDetail_Load(object sender, System.EventArgs e)
        {
            //设置界面上的中文输入
            ClassInterface.SetImeToHangul(Controls);
            // KeyPreview sends key presses to the form's KeyDown handler before the focused
            // control gets them.
            this.KeyPreview = true;
        }

        private void FormInputMerchandiseBorrowReturnDetail_Activated(object sender, System.EventArgs e)
        {
            // Activated fires again each time the dialog gets focus back, for example after the
            // borrow picker or warehouse dialogs close. The flag makes the lists load and the
            // fields fill only once.
            if (FirstActive)
            {
                // This paints the dialog before the wait message and the slow list loads start.
                this.Refresh();
                FirstActive = false;

                // The wait message stays on screen while both lists load, and it is hidden only
                // after the fields are filled.
                ClassWaitMessage ClassWaitMessage = new ClassWaitMessage("正在装载数据，请稍候......");
                ClassWaitMessage.Show();
                LoadMerchandiseInfoList();
                LoadWarehouseList(); 
                // The detail object for this bill is looked up by row index. GetNewNumber is
                // called on it in new mode.
                ClassMerchandiseBorrowReturnDetail BorrowReturnDetail = (ClassMerchandiseBorrowReturnDetail)(FormMain.MerchandiseBorrowReturn.BorrowReturnDetail[OperatingMerchandiseBorrowReturnRow]);

                // Edit mode is any row number of zero or more; the constructor's -1 means a new
                // line.
                if (OperatingNumber >= 0)
                {
                    //修改方式
                    this.Text = "修改还出商品信息";
                    // Edit mode fills every field from the stored row. Each assignment fires a
                    // TextChanged or SelectedIndexChanged handler, which sets DataModified and
                    // enables the save buttons.
                    SetDetailInfo();
                    textBoxPrice.Focus();
                }
                else
                {
                    //新增方式
                    int newnumber = BorrowReturnDetail.GetNewNumber();
                    // The new line number also decides how the warehouse default is chosen below.
                    this.textBoxNumber.Text = newnumber.ToString();

                    //获取上一单内序号的仓库
                    if (newnumber > 1)
                    {
                        // In new mode the warehouse is copied from the previous line, so
                        // consecutive lines default to the same warehouse.
                        int lastNumber = newnumber - 1;
                        string warehouseName = GetWarehouseShortName(lastNumber);

                        // Assigning Text on this DropDownList combo looks for a matching item. The
                        // assignment fires SelectedIndexChanged only if the selection actually
                        // changes.
                        comboBoxWarehouse.Text = warehouseName;
                    }
                    else if (FormMain.Warehouse.RowCount == 1)
                    {
                        // With a single warehouse, index 1 is picked instead of 0. CheckData
                        // rejects "- 请选择 -" or empty text as no warehouse chosen.
                        comboBoxWarehouse.SelectedIndex = 1;
                    }
                    else
                    {
                        // With none or several warehouses, the first combo entry stays selected.
                        // CheckData treats "- 请选择 -" or empty text as no warehouse chosen.
                        comboBoxWarehouse.SelectedIndex = 0;
                    }
                    buttonSelectMerchandise.Focus();
                }
                // This must come after all fields are filled. Otherwise the change handlers fired
                // while loading would leave DataModified set, and closing an untouched dialog
                // would ask to save.
                DataModified = false;
                ClassWaitMessage.Hide();
                buttonSaveNew.Enabled = false;//避免刚出界面选择时不小心按了保存
                buttonSaveClose.Enabled = false;
                // Focus ends on the price box in both modes. This overrides the focus given to the
                // select button in new mode.
                textBoxPrice.Focus();

            }
        }

        /// <summary>
        /// Returns the 仓库 column of the bill line at position Number - 1 in the detail table. For
        /// example, Number 3 reads row 2.
        /// </summary>
        private string GetWarehouseShortName(int Number)
        {
            ClassMerchandiseBorrowReturnDetail BorrowReturnDetail = (ClassMerchandiseBorrowReturnDetail)(FormMain.MerchandiseBorrowReturn.BorrowReturnDetail[OperatingMerchandiseBorrowReturnRow]);
            string warehouseName = BorrowReturnDetail.BorrowReturnDetailListDS.Tables[0].Rows[Number-1]["仓库"].ToString();

            return warehouseName;
        }

        /// <summary>
        /// Copies the stored line at OperatingNumberRow into the boxes. The order of steps matters
        /// because several assignments fire change handlers that read the fields set before them.
        /// </summary>
        private void SetDetailInfo()
        {
            ClassMerchandiseBorrowReturnDetail BorrowReturnDetail = (ClassMerchandiseBorrowReturnDetail)(FormMain.MerchandiseBorrowReturn.BorrowReturnDetail[OperatingMerchandiseBorrowReturnRow]);
            //传入行号，保证显示的数据与找回的数据是同一行数据
            int RowNumber = OperatingNumberRow;
            textBoxNumber.Text = BorrowReturnDetail.BorrowReturnDetailListDS.Tables[0].Rows[RowNumber]["单内序号"].ToString();
            // The merchandise ID is set before the name box is filled, so the warehouse handler,
            // fired later in this method, can use it.
            operatingMerchandiseID = BorrowReturnDetail.BorrowReturnDetailListDS.Tables[0].Rows[RowNumber]["商品内码"].ToString();
            // The box shows the display name built from the ID, not the stored short name.
            textBoxShortName.Text = FormMain.MerchandiseInfo.GetMerchandiseShowName(operatingMerchandiseID);
            // Setting the name text above fires TextChanged, which sets the state to "尚未检查". This
            // line must come after it so a loaded line counts as already checked.
            merchandiseNameState = "有效";
            textBoxUnit.Text = BorrowReturnDetail.BorrowReturnDetailListDS.Tables[0].Rows[RowNumber]["计量单位"].ToString();
            // "0.00####" keeps two to six decimals: 3.5 gives "3.50", and 1.2345678 gives
            // "1.234568".
            textBoxPrice.Text = decimal.Parse(BorrowReturnDetail.BorrowReturnDetailListDS.Tables[0].Rows[RowNumber]["还出单价"].ToString()).ToString("0.00####");
            // The stored quantity may carry a sign. The form always shows and keeps the absolute
            // value, and backupReturnAmount holds that positive value.
            decimal tempAmount = Math.Abs(decimal.Parse(BorrowReturnDetail.BorrowReturnDetailListDS.Tables[0].Rows[RowNumber]["还出数量"].ToString()));
            // "0.######" drops trailing zeros: 5.000 gives "5".
            textBoxAmount.Text = tempAmount.ToString("0.######");
            // backupReturnAmount must be set before the warehouse is selected below. The warehouse
            // handler adds it to the owed quantity.
            backupReturnAmount = tempAmount;
            // "#,##0.00####" adds thousands separators and keeps two to six decimals: 1234.5 gives
            // "1,234.50".
            textBoxMoney.Text = decimal.Parse(BorrowReturnDetail.BorrowReturnDetailListDS.Tables[0].Rows[RowNumber]["金额"].ToString()).ToString("#,##0.00####");
            // If this changes the combo selection, it fires the warehouse handler, which loads the
            // balance and the owed quantity. Since isSelectedMerchandise is still false at this
            // point, the handler adds this line's quantity to the owed figure.
            ClassData.SetText(ref comboBoxWarehouse, BorrowReturnDetail.BorrowReturnDetailListDS.Tables[0].Rows[RowNumber]["仓库"].ToString());
        }

        private void FormInputMerchandiseBorrowReturnDetail_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {

        }

        /// <summary>
        /// Loads the merchandise list with the "是" filter. On failure it only shows the error with
        /// code 0710181040, and loading of the dialog continues.
        /// </summary>
        private void LoadMerchandiseInfoList()
        {
            string ErrorMessage = "";
            if (!FormMain.MerchandiseInfo.MerchandiseListLoad("是", ref ErrorMessage))
            {
                ErrorMessage = ErrorMessage + "错误代码：0710181040。装载正在经营的商品列表失败。\n";
                MessageBox.Show(this, ErrorMessage, "装载正在经营的商品列表失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// The combo is refilled only when the warehouse load succeeds. On failure the combo keeps
        /// whatever items it had and an error with code 0710181041 is shown.
        /// </summary>
        private void LoadWarehouseList()
        {
            string ErrorMessage = "";
            if (FormMain.Warehouse.Load(ref ErrorMessage))
            {
                FormMain.Warehouse.FillComboBox(ref comboBoxWarehouse);
            }
            else
            {
                ErrorMessage = ErrorMessage + "错误代码：0710181041。装载店铺/仓库信息列表失败。\n";
                MessageBox.Show(this, ErrorMessage, "装载店铺/仓库信息列表失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// Changing the name in new mode enables both save buttons. In edit mode only
        /// save-and-close is enabled, which also makes Enter in the warehouse combo go to
        /// save-and-close.
        /// </summary>
        private void textBoxShortName_TextChanged(object sender, System.EventArgs e)
        {
            if (OperatingNumber == -1)
            {
                buttonSaveNew.Enabled = true;
            }
            buttonSaveClose.Enabled = true;
            DataModified = true;

            // Any name change, including ClearAll emptying the box, means the name must be checked
            // again by CheckData.
            merchandiseNameState = "尚未检查";
        }

        /// <summary>
        /// Price and quantity edits enable save-and-close only. Save-and-new stays as it was.
        /// </summary>
        private void textBoxPrice_TextChanged(object sender, System.EventArgs e)
        {
            buttonSaveClose.Enabled = true;
            DataModified = true;
        }

        private void textBoxAmount_TextChanged(object sender, System.EventArgs e)
        {
            buttonSaveClose.Enabled = true;
            DataModified = true;
        }

        /// <summary>
        /// Runs on every selection change, including changes made by code. It always marks the data
        /// modified, and it looks up the balance and the owed quantity only when a merchandise ID
        /// is known.
        /// </summary>
        private void comboBoxWarehouse_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            buttonSaveClose.Enabled = true;
            DataModified = true;

            string ErrorMessage = "";
            if (operatingMerchandiseID != "")
            {
                // Storage balances for the current merchandise are fetched again on every
                // warehouse change. If the fetch fails, the balance box shows the failure text.
                if (FormMain.MerchandiseStorage.GetMerchandiseStorageBalanceList(operatingMerchandiseID, ref MerchandiseStorageDS, ref ErrorMessage))
                {
                    MerchandiseStorageLoaded=true;
                }
                else
                {
                    MerchandiseStorageLoaded = false;
                    textBoxStorageBalance.Text = "未能获得当前库存数量";
                }

                // The balance is shown only when the storage list loaded and a real warehouse is
                // selected. Otherwise the previous balance text stays.
                if (MerchandiseStorageLoaded && comboBoxWarehouse.Text != "- 请选择 -" && comboBoxWarehouse.Text != "")
                {
                    // The warehouse name is trimmed before matching. GetBalance then compares it
                    // exactly against the storage rows.
                    decimal theBalance = GetBalance(comboBoxWarehouse.Text.Trim());

                    textBoxStorageBalance.Text = theBalance.ToString("#,##0.######");
                }
                
                // The owed quantity comes from the detail object, queried by the borrow bill ID
                // and the borrow line number.
                ClassMerchandiseBorrowReturnDetail BorrowReturnDetail = (ClassMerchandiseBorrowReturnDetail)(FormMain.MerchandiseBorrowReturn.BorrowReturnDetail[OperatingMerchandiseBorrowReturnRow]);
                decimal notReturnAmount = 0.0M;
                // On success, getNotReturnAmount fills notReturnAmount through the ref parameter.
                // On failure it fills ErrorMessage, which is shown below.
                if (BorrowReturnDetail.getNotReturnAmount(OperatingBorrowID,OperatingBorrowInnerID,ref notReturnAmount,ref ErrorMessage))
                {
                    // After picking from the borrow list, the owed quantity is shown as returned
                    // by the query.
                    if (isSelectedMerchandise)
                    {
                        textBoxNotReturn.Text = notReturnAmount.ToString("#,##0.######");
                    }
                    else
                    {
                        // Otherwise, for a line being edited, the quantity already entered on this
                        // line is added back. For example, 3 still owed plus 5 on this line shows
                        // 8, so CheckData lets the line be saved again with up to 8.
                        decimal nr = backupReturnAmount + notReturnAmount;
                        textBoxNotReturn.Text = nr.ToString("#,##0.######");
                    }
                }
                else
                {
                    // When the owed quantity cannot be read, it shows 0. CheckData then rejects
                    // any positive return quantity.
                    textBoxNotReturn.Text = "0";
                    MessageBox.Show(this, ErrorMessage, "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
        }

        private void richTextBoxMemo_TextChanged(object sender, System.EventArgs e)
        {
            buttonSaveClose.Enabled = true;
            DataModified = true;
        }

        /// <summary>
        /// Runs for every close path: the Cancel button, Esc, and this.Close after a save.
        /// </summary>
        private void FormInputMerchandiseBorrowReturnDetail_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            // Only unsaved changes prompt. Yes saves and closes, No closes without saving, and
            // Cancel keeps the dialog open.
            if (DataModified)
            {
                switch (MessageBox.Show(this, "数据尚未保存，是否保存对数据的修改？", "确认", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question))
                {
                    case DialogResult.Yes:
                        {
                            string ErrorMessage = "";
                            // The Yes path does the same work as save-and-close: it saves, updates
                            // the parent total and selects the saved line.
                            if (SaveMerchandiseBorrowReturnDetail(ref ErrorMessage))
                            {
                                ClassMerchandiseBorrowReturnDetail BorrowReturnDetail = (ClassMerchandiseBorrowReturnDetail)(FormMain.MerchandiseBorrowReturn.BorrowReturnDetail[OperatingMerchandiseBorrowReturnRow]);
                                ParentWindow.SetMoneyText(BorrowReturnDetail.TotalMoney().ToString("#,##0.00"));

                                // textBoxNumber holds the line number as set by this form, so
                                // int.Parse reads it back.
                                int SearchNumber = int.Parse(textBoxNumber.Text);
                                ParentWindow.SelectRow(SearchNumber);
                                DataModified = false;
                            }
                            else
                            {
                                MessageBox.Show(this, ErrorMessage, "保存还出单详细信息失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                // A failed save keeps the dialog open so the entry is not lost.
                                e.Cancel = true;
                            }
                        }
                        break;
                    // No closes the dialog and leaves the detail object as it was before the
                    // unsaved edits.
                    case DialogResult.No:
                        break;
                    case DialogResult.Cancel:
                        e.Cancel = true;
                        break;
                }//end switch
            }//end if (DataModified)
        }

        /// <summary>
        /// Selecting all on entry means typing replaces the old value instead of adding to it.
        /// </summary>
        private void textBoxPrice_Enter(object sender, System.EventArgs e)
        {
            textBoxPrice.SelectAll();
        }

        private void textBoxAmount_Enter(object sender, System.EventArgs e)
        {
            textBoxAmount.SelectAll();
        }

        private void textBoxPrice_Leave(object sender, System.EventArgs e)
        {
            // No validation happens when focus moves to Cancel, so the user can always leave with
            // invalid input.
            if (this.ActiveControl!=buttonCancel)
            {
                if (!SetMoney())
                {
                    // Focus is not forced back when the user moved to the quantity box. This
                    // avoids the two boxes pulling focus from each other.
                    if (this.ActiveControl!=textBoxAmount && this.ActiveControl!=buttonCancel)
                    {
                        textBoxPrice.Focus();
                    }
                }
            }
        }

        /// <summary>
        /// Same flow as textBoxPrice_Leave, with the roles of the price and quantity boxes swapped.
        /// </summary>
        private void textBoxAmount_Leave(object sender, System.EventArgs e)
        {
            if (this.ActiveControl!=buttonCancel)//点击“取消”按钮时不需要再进行格式的检查和再次设置焦点到这两个控件。
            {
                if (!SetMoney())
                {
                    if (this.ActiveControl!=textBoxPrice && this.ActiveControl!=buttonCancel)//当用户按键设置了其他的控件获得焦点的时候，不再把焦点设置回来
                    {
                        textBoxAmount.Focus();
                    }
                }
            }
        }

        /// <summary>
        /// Computes the line total from price and quantity and shows it. It returns false when
        /// either number is invalid or the total is too large. Zero is accepted here; CheckData
        /// later rejects a zero quantity.
        /// </summary>
        private bool SetMoney()
        {
            bool valid = false;
            // Empty boxes become zero so the parse below does not fail. This also fires
            // TextChanged and marks the data modified.
            if (textBoxPrice.Text=="")
            {
                textBoxPrice.Text = "0.00";
            }
            if (textBoxAmount.Text=="")
            {
                textBoxAmount.Text = "0";
            }

            // Price is validated before quantity. The first invalid box gets the message and the
            // focus, and the other box is not checked in that call.
            if (ClassData.IsValidNumber(textBoxPrice.Text.Trim(),true))
            {
                if (ClassData.IsValidNumber(textBoxAmount.Text.Trim(),true))
                {
                    try
                    {
                        // Both boxes passed IsValidNumber. The try still guards the parse and the
                        // multiplication in case either throws.
                        decimal thePrice = decimal.Parse(textBoxPrice.Text.Trim());
                        decimal theAmount = decimal.Parse(textBoxAmount.Text.Trim());
                        // The total is rounded to 6 decimals: 12.5 × 3 = 37.5, shown as "37.50".
                        // Price 0.333333 × 3 = 0.999999.
                        decimal theMoney = Math.Round(thePrice * theAmount, 6);
                        textBoxMoney.Text = theMoney.ToString("#,##0.00####");
                        // The limit is 14 integer digits (99,999,999,999,999). The catch below
                        // only handles overflow of decimal itself, which is far larger.
                        if (theMoney>99999999999999)//达不到那么多位数精度，用trycatch捕获不到异常
                        {
                            // When the user is heading to Cancel, the message is skipped but false
                            // is still returned.
                            if (this.ActiveControl!=buttonCancel)
                            {
                                MessageBox.Show(this, "您输入的还出单价、还出数量以及计算得到的小计金额都必须是不大于14位的数字，现在小计金额已经超过14位。如果您这笔还出的小计金额确实超过了14位数字，请将这笔还出分成多笔还出输入，避免小计金额的数值过大。", "小计金额无效", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            }
                        }
                        else
                        {
                            valid=true;
                        }
                    }
                    catch
                    {
                        // Reached when parsing or multiplying throws. The same 14-digit message is
                        // shown, without regard to the active control.
                        MessageBox.Show(this, "您输入的还出单价、还出数量以及计算得到的小计金额都必须是不大于14位的数字，现在小计金额已经超过14位。如果您这笔还出的小计金额确实超过了14位数字，请将这笔还出分成多笔还出输入，避免小计金额的数值过大。", "小计金额无效", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                }
                else
                {
                    // The quantity box gets the selection and the focus here. The Leave handlers
                    // may then decide not to take focus back.
                    MessageBox.Show(this, "您输入的还出数量无效。还出数量必须是不大于14位的数字，并且不能小于0（小数点后最多支持6位）。", "还出数量无效", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    textBoxAmount.SelectAll();
                    textBoxAmount.Focus();
                }
            }
            else
            {
                MessageBox.Show(this, "您输入的还出单价无效。还出单价必须是不大于14位的数字，并且不能小于0（小数点后最多支持6位）。", "还出单价无效", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                textBoxPrice.SelectAll();
                textBoxPrice.Focus();
            }
            return valid;
        }

        /// <summary>
        /// Resets the merchandise, price and quantity fields for the next line. The line number,
        /// warehouse, backupReturnAmount and isSelectedMerchandise are left unchanged.
        /// </summary>
        private void ClearAll()
        {
            textBoxShortName.Text = "";
            textBoxUnit.Text = "";
            textBoxStorageBalance.Text = "";
            textBoxPrice.Text = "";
            textBoxAmount.Text = "";
            textBoxMoney.Text = "";
            textBoxNotReturn.Text = "";
            operatingMerchandiseID = "";
            OperatingBorrowID = "";
            // -1 is the same "no line" value that the constructor's callers pass for the inner ID.
            OperatingBorrowInnerID = -1;

        }

        /// <summary>
        /// Returns an empty string when everything is valid. Otherwise it returns the header
        /// followed by one line per problem found.
        /// </summary>
        private string CheckData()
        {
            string temp = "请检查以下项目：\n";

            // The name is trimmed, so a name made only of spaces counts as empty.
            string tempShortName = textBoxShortName.Text.Trim();
            string testString = "";
            if (tempShortName == "")
            {
                temp = temp + "“商品”不能为空。\n";
            }
            else
            {
                // CheckStringLength writes a message into testString when the name exceeds 200
                // characters, and leaves testString empty when the name fits.
                ClassData.CheckStringLength(tempShortName, 200, "商品名称", ref testString);
                if (testString == "")
                {
					// The name is checked against the merchandise ID only when it has not been
					// marked valid. Loading an edited line marks it "有效"; any later edit or pick
					// resets it.
					if (merchandiseNameState!="有效" && !FormMain.MerchandiseInfo.MerchandiseIDExist(operatingMerchandiseID))
                    {
                        temp = temp + "无此商品，商品名称或编码不存在。\n";
                    }
                }
                else
                {
                    temp = temp + testString;
                }
            }

            // The empty checks use the untrimmed text. The validity checks below use the trimmed
            // text.
            if (textBoxPrice.Text == "")
            {
                temp = temp + "“还出单价”不能为空。\n";
            }
            else
            {
                // IsValidNumber is called here without the second argument that SetMoney passes.
                // The explicit sign checks that follow reject negative values.
                if (!ClassData.IsValidNumber(textBoxPrice.Text.Trim()))
                {
                    temp = temp + "“还出单价”无效。“还出单价”必须是不大于14位的数字（不含正负号和小数点，小数点后最多支持6位）。\n";
                }
                else
                {
                    // A price of zero passes. Only negative prices are rejected.
                    if (decimal.Parse(textBoxPrice.Text.Trim()) < 0)
                    {
                        temp = temp + "“还出单价”无效。“还出单价”不能为负数。\n";
                    }
                }
            }

            if (textBoxAmount.Text == "")
            {
                temp = temp + "“还出数量”不能为空。\n";
            }
            else
            {
                if (!ClassData.IsValidNumber(textBoxAmount.Text.Trim()))
                {
                    temp = temp + "“还出数量”无效。“还出数量”必须是不大于14位的数字（不含正负号和小数点，小数点后最多支持6位）。\n";
                }
                else
                {
                    // Unlike SetMoney, a zero quantity is rejected here.
                    if (decimal.Parse(textBoxAmount.Text.Trim()) <= 0)
                    {
                        temp = temp + "“还出数量”无效。“还出数量”不能为负数或零。\n";
                    }
                    else
                    {
                        // The owed box holds text formatted with thousands separators, such as
                        // "1,234.5". decimal.Parse accepts group separators by default, so it
                        // reads back as 1234.5.
                        if (decimal.Parse(textBoxAmount.Text.Trim()) > (textBoxNotReturn.Text.Trim() == "" ? 0 : decimal.Parse(textBoxNotReturn.Text.Trim())))
                        {
                            temp = temp + "“还出数量”大于目前拖欠的商品数量，请核实后重新输入要还出的商品数量。\n";
                        }
                    }
                }
            }

            // The money box is checked only for the 14-digit cap. The saved total is computed
            // again in SaveMerchandiseBorrowReturnDetail.
            decimal tempMoney = 0;

            if (textBoxMoney.Text.Trim() != "")
            {
                // textBoxMoney also holds grouped text, such as "1,234.50", and parses the same
                // way.
                tempMoney = decimal.Parse(textBoxMoney.Text);
                if (tempMoney > 99999999999999)//达不到那么多位数精度，用trycatch捕获不到异常
                {
                    temp = temp + "您输入的还出单价、还出数量以及计算得到的小计金额都必须是不大于14位的数字，现在小计金额已经超过14位。如果您这笔还出的小计金额确实超过了14位数字，请将这笔还出分成多笔还出输入，避免小计金额的数值过大。\n";
                }
            }

            // "- 请选择 -" is treated the same as an empty combo: no warehouse has been chosen.
            if ((comboBoxWarehouse.Text == "- 请选择 -") || (comboBoxWarehouse.Text == ""))
            {
                temp = temp + "“还出仓库”不能为空。您需要选择一个还出仓库。\n";
            }
            testString = "";
            // The warehouse name is limited to 50 characters, and any message from
            // CheckStringLength is added to the list.
            ClassData.CheckStringLength(comboBoxWarehouse.Text.Trim(), 50, "还出仓库", ref testString);
            if (testString != "")
            {
                temp = temp + testString;
            }

            // Only the header is left, which means no problems were found.
            if (temp == "请检查以下项目：\n")
            {
                temp = "";
            }

            return temp;
        }

        /// <summary>
        /// Validates first and writes nothing if any check fails. The total is computed again from
        /// the boxes instead of being read from textBoxMoney.
        /// </summary>
        private bool SaveMerchandiseBorrowReturnDetail(ref string ErrorMessage)
        {
            bool valid = false;

            decimal returnMoney = 0;

            int Number = 0;

            // An empty string from CheckData means every check passed. Any other text is returned
            // to the caller to show.
            ErrorMessage = CheckData();
            if (ErrorMessage == "")
            {
                // The line number comes from textBoxNumber, which GetNewNumber filled in new mode
                // and SetDetailInfo filled in edit mode.
                Number = int.Parse(textBoxNumber.Text);
                string MerchandiseShortName = textBoxShortName.Text.Trim();
                string Unit = textBoxUnit.Text;
                decimal ReturnPrice = 0;
                if (textBoxPrice.Text != "")
                {
                    ReturnPrice = decimal.Parse(textBoxPrice.Text);
                }
                decimal ReturnAmount = 0;
                if (textBoxAmount.Text != "")
                {
                    ReturnAmount = decimal.Parse(textBoxAmount.Text);
                }
                // The total is rounded to 6 decimals in the same way as SetMoney. For example,
                // price 2.5 and quantity 4 store 10.
                returnMoney = Math.Round(ReturnPrice * ReturnAmount, 6);
                string Warehouse = comboBoxWarehouse.Text.Trim();

                // The wait message covers the add or update call. It is hidden after the if and
                // else, so it closes on both success and failure.
                ClassWaitMessage ClassWaitMessage = new ClassWaitMessage("正在保存数据，请稍候......");
                ClassWaitMessage.Show();

                ClassMerchandiseBorrowReturnDetail BorrowReturnDetail = (ClassMerchandiseBorrowReturnDetail)(FormMain.MerchandiseBorrowReturn.BorrowReturnDetail[OperatingMerchandiseBorrowReturnRow]);
                // A line number not yet present is added; an existing one is updated. New mode
                // gets a fresh number from GetNewNumber, and edit mode reuses the stored one.
                if (!BorrowReturnDetail.NumberExist(Number))
                {
                    if (BorrowReturnDetail.Add(Number, OperatingBorrowID, OperatingBorrowInnerID,operatingMerchandiseID,MerchandiseShortName, Unit, ReturnPrice, ReturnAmount, returnMoney, Warehouse, ref ErrorMessage))
                    {
                        // The parent is told about the new line number so its grid can show it,
                        // and then that row is selected.
                        ParentWindow.AddDS(Number);
                        ParentWindow.SelectRow(Number);
                        valid = true;
                    }
                    else
                    {
                        // The detail object's message is kept and the code 0710182324 is added
                        // after it.
                        ErrorMessage = ErrorMessage + "错误代码：0710182324。新增还出单详细信息失败。\n";
                    }
                }
                else
                {
                    if (BorrowReturnDetail.Update(Number, OperatingBorrowID, OperatingBorrowInnerID, operatingMerchandiseID,MerchandiseShortName, Unit, ReturnPrice, ReturnAmount, returnMoney, Warehouse, ref ErrorMessage))
                    {
                        // The parent refreshes the existing grid row for this number, and then
                        // that row is selected.
                        ParentWindow.UpdateDS(Number);
                        ParentWindow.SelectRow(Number);
                        valid = true;
                    }
                    else
                    {
                        // The detail object's message is kept and the code 0710182325 is added
                        // after it.
                        ErrorMessage = ErrorMessage + "错误代码：0710182325。更新还出单详细信息失败。\n";
                    }
                }
                ClassWaitMessage.Hide();
            }
            return valid;
        }

        private void buttonSaveNew_Click(object sender, System.EventArgs e)
        {
            string ErrorMessage = "";
            // The saved line's number is read before the box is advanced to the next free number
            // below.
            int SearchNumber = int.Parse(textBoxNumber.Text);

            if (SaveMerchandiseBorrowReturnDetail(ref ErrorMessage))
            {
                // Only the goods and amount boxes are cleared. The warehouse stays selected for
                // the next line.
                ClearAll();

                ClassMerchandiseBorrowReturnDetail BorrowReturnDetail = (ClassMerchandiseBorrowReturnDetail)(FormMain.MerchandiseBorrowReturn.BorrowReturnDetail[OperatingMerchandiseBorrowReturnRow]);
                // The total may carry a sign, so the parent is shown its absolute value.
                decimal theMoney = Math.Abs(BorrowReturnDetail.TotalMoney());
                // "#,##0.00" shows the total with separators and two decimals: 1234.5 gives
                // "1,234.50".
                ParentWindow.SetMoneyText(theMoney.ToString("#,##0.00"));

                ParentWindow.SelectRow(SearchNumber);
                // Asked after the save, so GetNewNumber returns the next free number.
                SearchNumber = BorrowReturnDetail.GetNewNumber();
                textBoxNumber.Text = SearchNumber.ToString();
                textBoxShortName.Focus();
                // ClearAll and the new number fire change handlers. The flag is reset after them,
                // so an empty new line does not prompt on close.
                DataModified = false;
            }
            else
            {
                MessageBox.Show(this, ErrorMessage, "保存还出单详细信息失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// On success the dialog closes. On failure it stays open and shows the errors.
        /// </summary>
        private void buttonSaveClose_Click(object sender, System.EventArgs e)
        {
            string ErrorMessage = "";

            if (SaveMerchandiseBorrowReturnDetail(ref ErrorMessage))
            {
                ClassMerchandiseBorrowReturnDetail BorrowReturnDetail = (ClassMerchandiseBorrowReturnDetail)(FormMain.MerchandiseBorrowReturn.BorrowReturnDetail[OperatingMerchandiseBorrowReturnRow]);
                // This tells the parent bill that it has unsaved changes.
                ParentWindow.DataModified = true;
                decimal theMoney = Math.Abs(BorrowReturnDetail.TotalMoney());
                // This path formats the total as "0.00####", with no thousands separators: 1234.5
                // gives "1234.50".
                ParentWindow.SetMoneyText(theMoney.ToString("0.00####"));

                int SearchNumber = int.Parse(textBoxNumber.Text);
                ParentWindow.SelectRow(SearchNumber);

                // This must be cleared before Close, or FormClosing would ask to save the line
                // again.
                DataModified = false;
                this.Close();
            }
            else
            {
                MessageBox.Show(this, ErrorMessage, "保存还出单详细信息失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        private void buttonSelectMerchandise_Click(object sender, System.EventArgs e)
        {
            // The borrow picker gets this form and calls setMerchandiseInfo when the user chooses
            // a line.
            WindowsApplicationMain.MerchandiseBorrow.FormMerchandiseBorrow frm = new WindowsApplicationMain.MerchandiseBorrow.FormMerchandiseBorrow(this,true,Vendor);
            // ShowDialog blocks until the picker closes. Any callback to setMerchandiseInfo has
            // run by the time it returns. The Activated event that follows does nothing because
            // FirstActive is false.
            frm.ShowDialog();
        }

        /// <summary>
        /// Called by the borrow picker. The return quantity defaults to the full quantity still
        /// owed.
        /// </summary>
        public void setMerchandiseInfo(string BorrowID,int BorrowInnerID, string MerchandiseID, string MerchandiseName,decimal notReturnAmount, string Unit, decimal Price, decimal totalMoney,string warehouse)
        {
            OperatingBorrowID=BorrowID;
            OperatingBorrowInnerID=BorrowInnerID;
            // The ID is set before the name box changes, so CheckData's ID lookup and the
            // warehouse handler both see the picked merchandise.
            operatingMerchandiseID = MerchandiseID;
            // Setting the name fires TextChanged, which marks the data modified and sets the name
            // state to "尚未检查".
            textBoxShortName.Text = MerchandiseName;
            textBoxNotReturn.Text = notReturnAmount.ToString("#,##0.######");
            textBoxUnit.Text = Unit;
            // The picked price is shown with two to six decimals. The price box is read-only, so
            // the price cannot be changed after picking.
            textBoxPrice.Text = Price.ToString("0.00####");
            // The quantity defaults to the full owed amount, without separators so it parses back
            // cleanly. For example, 12.5 owed gives "12.5".
            textBoxAmount.Text = notReturnAmount.ToString("0.######");
            // The picker's total is only displayed. Saving recomputes the total from price times
            // quantity.
            textBoxMoney.Text = totalMoney.ToString("#,##0.00####");
            // This must be set before ShowWarehouseInList. The warehouse change handler reads it
            // to decide whether the current quantity is added to the owed figure.
            isSelectedMerchandise = true;
            // Selects the borrow line's warehouse, which fires the warehouse handler and refreshes
            // the balance and owed figures.
            ShowWarehouseInList(warehouse);
        }

        private bool Decode()
        {
            bool valid = false;

            string ErrorMessage = "";
            if (FormMain.MerchandiseInfo.MerchandiseListLoad("是", ref ErrorMessage))
            {
                DataRow tempRow = FormMain.MerchandiseInfo.MerchandiseListDS.Tables[0].NewRow();
                tempRow = FormMain.MerchandiseInfo.MerchandiseListDecode(textBoxShortName.Text.Trim(), false);
                if (tempRow!=null)
                {
                    operatingMerchandiseID = tempRow["商品内码"].ToString();
                    valid = true;
                }
                else
                {
                    MessageBox.Show(this, "无此商品，请核对后重新输入。", "商品名称或编码无效", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    textBoxShortName.SelectAll();
                    textBoxShortName.Focus();
                }
            }
            else
            {
                ErrorMessage = ErrorMessage + "错误代码：0710192358。装载商品基本信息列表失败。\n";
                MessageBox.Show(this, ErrorMessage, "装载商品基本信息列表失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            return valid;
        }

        /// <summary>
        /// Close runs FormClosing, so unsaved edits still bring up the save prompt.
        /// </summary>
        private void buttonCancel_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        private void GetMerchandiseDetail(string merchandiseID, ref string Unit,ref decimal REFCost)
        {
            for (int i = 0; i < FormMain.MerchandiseInfo.MerchandiseListDS.Tables[0].Rows.Count; i++)
            {
                // IDs are compared trimmed and case-insensitively.
                if (FormMain.MerchandiseInfo.MerchandiseListDS.Tables[0].Rows[i]["商品内码"].ToString().Trim().ToUpper() == merchandiseID.Trim().ToUpper())
                {
                    Unit = FormMain.MerchandiseInfo.MerchandiseListDS.Tables[0].Rows[i]["计量单位"].ToString();
                    REFCost = decimal.Parse(FormMain.MerchandiseInfo.MerchandiseListDS.Tables[0].Rows[i]["参考进价"].ToString());
                    break;
                }//end of if
            }//end of for
        }

        private string ChooseMerchandiseInTree(string DefaultCategoryName, ref string ErrorMessage)//传入分类名，返回选择的商品内码
        {
            string merchandiseID = "";

            if (FormMain.MerchandiseInfo.MerchandiseListLoad("是", ref ErrorMessage))
            {
                FormChooseMerchandiseInTree frm = new FormChooseMerchandiseInTree(DefaultCategoryName,"");
                frm.ShowDialog(this);
                // The choice comes back through FormMain.ChoosedMerchandiseID. An empty value
                // means nothing was chosen.
                merchandiseID = FormMain.ChoosedMerchandiseID;
                frm.Dispose();
            }
            else
            {
                ErrorMessage = ErrorMessage + "错误代码：0508102352。装载商品基本信息列表失败。\n";
            }

            return merchandiseID;
        }

        private void buttonManagmentWarehouse_Click(object sender, System.EventArgs e)
        {
            // This is cleared first so an empty value after the dialog means no mode was chosen.
            FormMain.ChoosedWarehouseMode = "";

            WindowsApplicationMain.WarehouseInfo.FormChooseMode frmChooseMode = new WindowsApplicationMain.WarehouseInfo.FormChooseMode();
            // FormChooseMode is expected to set FormMain.ChoosedWarehouseMode. The value is read
            // back right after the dialog closes.
            frmChooseMode.ShowDialog(this);
            if (FormMain.ChoosedWarehouseMode != "")
            {
                // The warehouse list is opened in the chosen mode with "选择", and the chosen name
                // comes back through FormMain.ChoosedWarehouseName.
                WindowsApplicationMain.WarehouseInfo.FormWarehouseInfo frmWarehouseInfo = new WindowsApplicationMain.WarehouseInfo.FormWarehouseInfo(FormMain.ChoosedWarehouseMode, "选择");
                frmWarehouseInfo.MinimizeBox = false;
                frmWarehouseInfo.WindowState = FormWindowState.Normal;
                frmWarehouseInfo.StartPosition = FormStartPosition.CenterScreen;
                frmWarehouseInfo.ShowDialog(this);

                // The list is reloaded so warehouses added in the dialog appear before selecting
                // the chosen one.
                LoadWarehouseList();
                // Selecting the returned name fires the warehouse handler, which refreshes the
                // balance and owed figures. An unknown name leaves the combo with no selection.
                ShowWarehouseInList(FormMain.ChoosedWarehouseName);
            }
        }

        private void ShowWarehouseInList(string WarehouseName)
        {
            // Going through -1 makes SelectedIndexChanged fire even when the same warehouse is
            // chosen again, so the balance and owed figures refresh. If no name matches, the
            // selection stays empty.
            comboBoxWarehouse.SelectedIndex = -1;
            for (int IndexRow = 0; IndexRow < comboBoxWarehouse.Items.Count; IndexRow++)
            {
                // Names are compared trimmed and case-insensitively, and the first matching item
                // wins.
                if (comboBoxWarehouse.Items[IndexRow].ToString().Trim().ToUpper() == WarehouseName.Trim().ToUpper())
                {
                    comboBoxWarehouse.SelectedIndex = IndexRow;
                    break;
                }
            }
        }

        /// <summary>
        /// Enter moves focus through the entry chain: name, then price, then quantity, then
        /// warehouse, then a save button. Focus moves but no click is made.
        /// </summary>
        private void textBoxShortName_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                textBoxPrice.SelectAll();
                textBoxPrice.Focus();
            }
        }

        private void textBoxShortName_Leave(object sender, System.EventArgs e)
        {
        }

        private void comboBoxWarehouse_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {

            if (e.KeyCode == Keys.Return)
            {
                // Save-and-new is enabled only in new mode, so in edit mode Enter goes to
                // save-and-close.
                if (buttonSaveNew.Enabled == true)
                {
                    buttonSaveNew.Focus();
                }
                else
                {
                    buttonSaveClose.Focus();
                }
            }
        }

        /// <summary>
        /// Enter moves from price to quantity with the text selected. Leaving the price box then
        /// runs its Leave validation.
        /// </summary>
        private void textBoxPrice_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                textBoxAmount.SelectAll();
                textBoxAmount.Focus();
            }
        }

        /// <summary>
        /// Enter moves from quantity to the warehouse combo. The quantity box's Leave handler
        /// validates the quantity on the way out.
        /// </summary>
        private void textBoxAmount_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                comboBoxWarehouse.SelectAll();
                comboBoxWarehouse.Focus();
            }
        }

        private decimal GetBalance(string WarehouseName)
        {
            // Returns 0 when the warehouse has no storage row.
            decimal theBalance = 0;

            //商品号和库房名均非唯一，逐行查找
            for (int i = 0; i < MerchandiseStorageDS.Tables[0].Rows.Count; i++)
            {
                // Warehouse names may repeat across rows, so each row is checked in turn.
                string warehouse = MerchandiseStorageDS.Tables[0].Rows[i]["仓库"].ToString();
                // The first row with a matching warehouse name is used. The match is exact and
                // case-sensitive, unlike ShowWarehouseInList.
                if (WarehouseName == warehouse)
                {
                    // The 数量余额 text of the first matching row is parsed as the balance.
                    theBalance = decimal.Parse(MerchandiseStorageDS.Tables[0].Rows[i]["数量余额"].ToString());
                    return theBalance;
                }
            }
            return theBalance;
        }
    }
}
