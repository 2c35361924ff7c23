/*
 * Shows a small dialog for adding or editing one payment, a date and an amount, in an amortization
 * plan. The constructor records the parent FormInputAmortize window, the plan's row and the
 * payment's ID and row, and an empty payment ID means a new payment. On first activation an edit
 * loads its values from the plan's detail table in FormMain.Amortize.AmortizeDetail. Changing
 * either field sets DataModified and enables the save buttons. Saving checks the amount with
 * CheckData and passes the values to the parent's AddDetail or UpdateDetail, and closing with
 * unsaved changes asks whether to save.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using ClassLibraryCommon;

namespace WindowsApplicationMain.Amortize
{
    /// <summary>
    /// 輸入細項
    /// </summary>
    public class FormInputAmortizeDetail : System.Windows.Forms.Form
    {
        /// <summary>
        /// Designer component container, disposed in Dispose only when it is not null.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.TextBox textBoxMoney;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.DateTimePicker dateTimePickerPayDate;
        private System.Windows.Forms.Button buttonSaveClose;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Button buttonSaveNew;
        private System.Windows.Forms.Label label2;


        /// <summary>
        /// Activated fires each time the window regains focus, so this flag limits the data loading
        /// to the first activation.
        /// </summary>
        bool FirstActive = true;
        private FormInputAmortize ParentWindow;	//上級視窗
        private string OperatingAmortizeID = "";	//操作的計劃ID
        private int OperatingAmortizeRow = -1;	//操作的計劃行數，-1表示還未設定
        private string OperatingPayID = "";	//操作的付款ID，當此ID等於""之時為新增
        /// <summary>
        /// Used only by SetDetailInfo as the row index into the plan's detail table.
        /// </summary>
        private int OperatingAmortizeDateRow = -1;	//操作的付款行數，-1表示還未設定
        /// <summary>
        /// Set by the ValueChanged and TextChanged handlers and read by FormClosing to decide
        /// whether to ask about saving.
        /// </summary>
        private bool DataModified;	//是否有修改了數據

        /// <summary>
        /// Only stores the arguments, and no data is read until the first Activated event.
        /// </summary>
        public FormInputAmortizeDetail(FormInputAmortize ISW,string AmortizeID, int AmortizeRow, string PayID, int RowNumber)
        {
            InitializeComponent();

            ParentWindow = ISW;
            OperatingAmortizeID = AmortizeID;
            OperatingAmortizeRow = AmortizeRow;
            OperatingPayID = PayID;
            OperatingAmortizeDateRow = RowNumber;

        }

        /// <summary>
        /// 釋放資源
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// 設計器支援所需的方法 - 不要使用程式碼編輯器修改
        /// 這個方法的內容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormInputAmortizeDetail));
            this.textBoxMoney = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.dateTimePickerPayDate = new System.Windows.Forms.DateTimePicker();
            this.buttonSaveClose = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonSaveNew = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // textBoxMoney
            // 
            this.textBoxMoney.Location = new System.Drawing.Point(256, 12);
            this.textBoxMoney.Name = "textBoxMoney";
            this.textBoxMoney.Size = new System.Drawing.Size(109, 21);
            this.textBoxMoney.TabIndex = 20;
            this.textBoxMoney.TextChanged += new System.EventHandler(this.textBoxMoney_TextChanged);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(188, 13);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(62, 18);
            this.label1.TabIndex = 53;
            this.label1.Text = "付款金额";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // dateTimePickerPayDate
            // 
            this.dateTimePickerPayDate.Location = new System.Drawing.Point(79, 12);
            this.dateTimePickerPayDate.Name = "dateTimePickerPayDate";
            this.dateTimePickerPayDate.Size = new System.Drawing.Size(109, 21);
            this.dateTimePickerPayDate.TabIndex = 10;
            this.dateTimePickerPayDate.ValueChanged += new System.EventHandler(this.dateTimePickerPayDate_ValueChanged);
            // 
            // buttonSaveClose
            // 
            this.buttonSaveClose.Location = new System.Drawing.Point(155, 45);
            this.buttonSaveClose.Name = "buttonSaveClose";
            this.buttonSaveClose.Size = new System.Drawing.Size(81, 23);
            this.buttonSaveClose.TabIndex = 40;
            this.buttonSaveClose.Text = "保存并退出";
            this.buttonSaveClose.Click += new System.EventHandler(this.buttonSaveClose_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(247, 45);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(80, 23);
            this.buttonCancel.TabIndex = 50;
            this.buttonCancel.Text = "取消";
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // buttonSaveNew
            // 
            this.buttonSaveNew.Location = new System.Drawing.Point(65, 45);
            this.buttonSaveNew.Name = "buttonSaveNew";
            this.buttonSaveNew.Size = new System.Drawing.Size(80, 23);
            this.buttonSaveNew.TabIndex = 30;
            this.buttonSaveNew.Text = "保存并新增";
            this.buttonSaveNew.Click += new System.EventHandler(this.buttonSaveNew_Click);
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(11, 13);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(62, 18);
            this.label2.TabIndex = 51;
            this.label2.Text = "付款日期";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // FormInputAmortizeDetail
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(385, 79);
            this.ControlBox = false;
            this.Controls.Add(this.textBoxMoney);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.dateTimePickerPayDate);
            this.Controls.Add(this.buttonSaveClose);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonSaveNew);
            this.Controls.Add(this.label2);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormInputAmortizeDetail";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "输入摊销计划";
            this.Activated += new System.EventHandler(this.FormInputAmortizeDetail_Activated);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormInputAmortizeDetail_FormClosing);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormInputAmortizeDetail_KeyDown);
            this.Load += new System.EventHandler(this.FormInputAmortizeDetail_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
        /// <summary>
        /// 視窗載入
        /// </summary>
        private void FormInputAmortizeDetail_Load(object sender, System.EventArgs e)
        {
            //設置輸入法
            ClassLibraryCommon.ClassInterface.SetImeToHangul(this.Controls);
            // Lets the form's KeyDown handler see keys before the focused control, which is what
            // makes Enter move to the next field.
            this.KeyPreview = true;
        }

        /// <summary>
        /// 視窗啟動及裝載數據
        /// </summary>
        private void FormInputAmortizeDetail_Activated(object sender, System.EventArgs e)
        {

            if(FirstActive)
            {
                // Repaints the dialog before the wait window is shown over it.
                this.Refresh();
                FirstActive=false;

                //顯示讀取數據窗視窗
                ClassLibraryCommon.ClassWaitMessage WaitMessageWindow=new ClassLibraryCommon.ClassWaitMessage("正在装载数据，请稍候......");
                WaitMessageWindow.Show();

                //獲得計劃的資料
                ClassLibraryOperation.Amortize.ClassAmortizeDetail ChangePayDS=(ClassLibraryOperation.Amortize.ClassAmortizeDetail)FormMain.Amortize.AmortizeDetail[OperatingAmortizeRow];

                // An empty payment ID means adding, so the fields keep their initial values.
                if(OperatingPayID != "")
                {//修改時，設置讀取的數據信息到窗口中
                    this.Text="修改进货商品信息";

                    //設置付款信息
                    this.SetDetailInfo();
                }
                // SetDetailInfo's assignments raise ValueChanged and TextChanged, which set
                // DataModified and enable the buttons, so the flag is reset here and an untouched
                // dialog closes without a prompt.
                DataModified=false;

                WaitMessageWindow.Hide();

                //設置按鈕狀態
                this.buttonSaveNew.Enabled = false;
                // The buttons stay disabled until the user changes a field, and the change
                // handlers enable them again.
                this.buttonSaveClose.Enabled = false;


                this.dateTimePickerPayDate.Focus();				//設置游標

            }

        }
        /// <summary>
        /// 設置付款信息
        /// </summary>
        private void SetDetailInfo()
        {
            //獲得計劃的資料
            ClassLibraryOperation.Amortize.ClassAmortizeDetail temp=(ClassLibraryOperation.Amortize.ClassAmortizeDetail)FormMain.Amortize.AmortizeDetail[OperatingAmortizeRow];

            int Row=OperatingAmortizeDateRow;

            // DateTime.Parse throws if the stored date text cannot be parsed, and Row must be a
            // valid index into Rows.
            this.dateTimePickerPayDate.Value= DateTime.Parse(temp.AmortizeDetailListDS.Tables[0].Rows[Row]["付款日期"].ToString());
            this.textBoxMoney.Text = temp.AmortizeDetailListDS.Tables[0].Rows[Row]["付款金额"].ToString();
            // Setting the text again with the formatted amount raises TextChanged a second time.
            this.textBoxMoney.Text =ClassLibraryCommon.ClassData.MoneyFormat(this.textBoxMoney.Text);
            
        }
        /// <summary>
        /// 鍵盤事件
        /// </summary>
        private void FormInputAmortizeDetail_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // Enter moves focus through the tab order: date picker (10), amount (20), save and new
            // (30), save and close (40).
            if(e.KeyCode==Keys.Return)
                System.Windows.Forms.SendKeys.Send("{TAB}");
        }

        /// <summary>
        /// 清除文本框中的數據
        /// </summary>
        private void ClearAll()
        {

            // Only the amount is cleared, so the next payment keeps the last date.
            this.textBoxMoney.Text="";
        }

        /// <summary>
        /// 检查输入的付款信息是否合法
        /// </summary>
        /// <returns></returns>
        private string CheckData()
        {
            // This header is compared again at the end, and if nothing was appended the input is
            // valid.
            string ErrorString="请检查以下项目：\n";

            decimal  ErrorMoney=0;	//記錄轉換後的付款金额

            //付款金额
            if(this.textBoxMoney.Text.Trim()!="")
            {
                // For example "0" passes this check but fails the greater-than-zero test, "abc"
                // gets the format message, and blank text gets the empty message.
                if(ClassLibraryCommon.ClassData.IsValidNumber(this.textBoxMoney.Text.Trim()))
                {
                    ErrorMoney=decimal.Parse(this.textBoxMoney.Text.Trim());
                    if(ErrorMoney<=0)
                        ErrorString +="“付款金额”必须大于零。\n";
                }
                else
                    ErrorString +="“付款金额”必须为不大于14位的数字（不含正负号和小数点，小数点后最多支持6位）。\n";
            }
            else
                ErrorString +="“付款金额”不能为空。\n";

            // For example "1500.50" appends nothing, so the method returns "" and callers treat
            // that as valid.
            if(ErrorString=="请检查以下项目：\n")	//表示沒有錯誤信息
                ErrorString = "";

            return ErrorString;
        }

        /// <summary>
        /// 保存付款信息
        /// 只有在內容都正確的情況下才允許保存，否則返回false
        /// </summary>
        private bool SaveAmortizeDetail(ref string ErrorMessage)
        {
            // Stays false when validation fails or the parent's add or update returns false.
            bool Success=false;

            //檢查輸入的內容是否合法
            ErrorMessage=this.CheckData();

            // A non-empty message from CheckData returns false without calling the parent window.
            if(ErrorMessage=="")	//表示輸入的數據正確
            {
                //付款日期
                DateTime PayDate=this.dateTimePickerPayDate.Value;
                //付款金额
                Decimal PayMoney=decimal.Parse(this.textBoxMoney.Text.Trim());

                ClassLibraryCommon.ClassWaitMessage WaitMessageWindow=new ClassLibraryCommon.ClassWaitMessage("正在保存数据，请稍候......");
                WaitMessageWindow.Show();

                //當前操作的計划
                ClassLibraryOperation.Amortize.ClassAmortizeDetail ChangePayDS=(ClassLibraryOperation.Amortize.ClassAmortizeDetail)FormMain.Amortize.AmortizeDetail[OperatingAmortizeRow];

                // The empty payment ID chooses between adding and updating, and AMID is passed by
                // ref to AddDetail.
                if(OperatingPayID =="")
                {//新增付款
                    string AMID="";
                    // On failure the error code line is appended after any text the parent wrote
                    // into ErrorMessage.
                    if(ParentWindow.AddDetail(ref AMID,PayDate,PayMoney,ref ErrorMessage))
                    {
                        Success=true;
                    }
                    else
                        ErrorMessage +="错误代码：0503162324。新增摊销计划失败。\n";
                }
                else
                {//更改付款
                    if(ParentWindow.UpdateDetail(OperatingPayID,PayDate,PayMoney,ref ErrorMessage))
                    {
                        Success=true;
                    }
                    else
                        ErrorMessage +="错误代码：053162325。更新摊销计划失败。\n";
                }

                // Hidden on both the add and the update path before the result is returned.
                WaitMessageWindow.Hide();
            }
            return Success;
        }
        /// <summary>
        /// 保存並清空以便新增
        /// </summary>
        private void buttonSaveNew_Click(object sender, System.EventArgs e)
        {
            string ErrorMessage="";

            // ClearAll raises TextChanged and sets DataModified again, so the flag is reset after
            // clearing, not before.
            if(this.SaveAmortizeDetail(ref ErrorMessage))
            {
                this.ClearAll();
                DataModified=false;
                this.dateTimePickerPayDate.Focus();				//設置游標
            }
            else
                MessageBox.Show(this,ErrorMessage,"保存摊销计划失败",MessageBoxButtons.OK,MessageBoxIcon.Asterisk);

        }
        /// <summary>
        /// 保存並關閉視窗
        /// </summary>
        private void buttonSaveClose_Click(object sender, System.EventArgs e)
        {
            string ErrorMessage="";

            if(this.SaveAmortizeDetail (ref ErrorMessage ))
            {
                DataModified=false;
                // The flag is cleared first so that FormClosing does not ask about saving again.
                Close();
            }
            else
            {
                MessageBox.Show(this,ErrorMessage,"保存摊销计划失败",MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
            }
        }
        /// <summary>
        /// 關閉窗體事件
        /// </summary>
        private void FormInputAmortizeDetail_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {    //退出前的檢查

            // Yes saves and closes, or stays open if the save fails; No closes without saving;
            // Cancel stays open.
            if(DataModified)
            {
                DialogResult dlr=MessageBox.Show(this, "数据尚未保存，是否保存对数据的修改？", "确认", MessageBoxButtons.YesNoCancel,MessageBoxIcon.Question);
                switch (dlr)
                {
                    case DialogResult.Yes:
                        string ErrorMessage="";
                        if(this.SaveAmortizeDetail(ref ErrorMessage))
                        {
                            DataModified=false;
                        }
                        else
                        {
                            MessageBox.Show(this,ErrorMessage,"保存摊销计划失败",MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
                            // Cancelling the close keeps the dialog open so the input can be
                            // corrected.
                            e.Cancel=true;
                        }
                        break;

                    case DialogResult.No:
                        break;

                    case DialogResult.Cancel:
                        e.Cancel = true;
                        break;
                }//end switch (dlr)
            } //end if (DataModified) 
        }
        // 退出按鈕
        private void buttonCancel_Click(object sender, System.EventArgs e)
        {
            // Esc also triggers this button because it is the form's CancelButton, and Close still
            // goes through the unsaved-changes prompt in FormClosing.
            this.Close();
        }

        /// <summary>
        /// 數據進行了变动
        /// </summary>
        private void dateTimePickerPayDate_ValueChanged(object sender, System.EventArgs e)
        {
            DataModified = true;
            buttonSaveClose.Enabled=true;
            // Save and new is enabled only when adding, because an edit has a single payment to
            // save.
            if(OperatingPayID=="")
                buttonSaveNew.Enabled=true;

        }

        /// <summary>
        /// 數據進行了变动
        /// </summary>
        private void textBoxMoney_TextChanged(object sender, System.EventArgs e)
        {
            DataModified = true;
            buttonSaveClose.Enabled=true;
            // Same rule as the date handler, so a change to either field enables saving.
            if(OperatingPayID=="")
                buttonSaveNew.Enabled=true;

        }
    }
}
