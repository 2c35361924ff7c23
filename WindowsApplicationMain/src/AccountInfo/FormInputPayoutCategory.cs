/*
 * Lets the user add a new second-level payout category or edit an existing one, for the
 * FormPayoutCategory that opened it. The name passed to the constructor picks the mode: an empty
 * string means add, any other value means edit that category. On first activation the form fills
 * the first-level combo box, loads the row in edit mode, then disables saving and clears
 * DataModified; later user edits set that flag and enable the save buttons again. Both save
 * buttons and the closing prompt run CheckData and then SavePayoutBaseInfo, which inserts or
 * updates through FormMain.PayoutCategory and then refreshes the parent window. DataModified links
 * these steps: a successful save clears it, and FormClosing asks whether to save while it is set.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using ClassLibraryCommon;

namespace WindowsApplicationMain.AccountInfo
{
    /// <summary>
    /// 输入二级分类信息
    /// </summary>
    public partial class FormInputPayoutCategory : Form
    {
        /// <summary>
        /// 调用本窗口的父窗口
        /// </summary>
        private FormPayoutCategory ParentWindow;
        /// <summary>
        /// 标识本窗口中的数据是否被用户修改过
        /// </summary>
        private bool DataModified;
        /// <summary>
        /// 标识本窗口是否已经激活过
        /// </summary>
        private bool FirstActive = true;
        /// <summary>
        /// 当前操作的支出分类名称
        /// </summary>
        private string OperatingPayoutCategoryName = "";

        /// <summary>
        /// 本窗口的构造函数
        /// </summary>
        /// <param name="WIW">调用本窗口的父窗口</param>
        /// <param name="PayoutCategoryName">要修改的二级分类的名称，如果本窗口是用于新增二级分类的话，请将此参数设为 “”</param>
        public FormInputPayoutCategory(FormPayoutCategory WIW, string PayoutCategoryName)
        {
            InitializeComponent();

            // Kept so that InsertPayoutInfo and UpdatePayoutInfo can add or update the saved
            // category in the parent's data and select its row there.
            this.ParentWindow = WIW;

            // Every mode check in this form compares this field with "": Activated, CheckData,
            // SavePayoutBaseInfo and the change handlers.
            OperatingPayoutCategoryName = PayoutCategoryName;
        }

        private void FormInputPayoutCategory_Load(object sender, EventArgs e)
        {
            // Lets the form's KeyDown handler see Enter before the focused control does, so it can
            // be turned into a Tab.
            this.KeyPreview = true;

            ClassLibraryCommon.ClassInterface.SetImeToHangul(this.Controls);
        }

        /// <summary>
        /// 激活窗口时设定输入焦点
        /// </summary>
        private void FormInputPayoutCategory_Activated(object sender, EventArgs e)
        {
            // Activated fires again whenever the form regains focus, for example after a message
            // box closes; the flag keeps the loading to the first activation so later activations
            // don't overwrite the user's edits.
            if (FirstActive)
            {
                // Cleared before any loading because a failure message box shown while loading
                // reactivates the form when it closes; if the flag were still set, this block
                // would run again.
                this.FirstActive = false;

                // The combo box is filled before GetPayoutInfo runs, so the stored first-level
                // category can be selected from items that are already there.
                LoadSummaryCategoryList("支出");
                // Setting SelectedIndex to 0 requires the combo box to hold at least one item, so it
                // is skipped when loading the list failed and left it empty. It also fires
                // SelectedIndexChanged, which fills the category note.
                if (this.comboBoxSummaryCategory.Items.Count > 0)
                {
                    this.comboBoxSummaryCategory.SelectedIndex = 0;
                }

                // The wait message is hidden in both branches before focus is moved.
                ClassWaitMessage WM = new ClassWaitMessage("正在装载数据，请稍候......");
                WM.Show();

                if (this.OperatingPayoutCategoryName != "")  //修改支出分类的基本信息
                {
                    this.Text = "修改支出分类基本信息";

                    // GetPayoutInfo assigns the name, combo selection and memo, which fires the
                    // change handlers, sets DataModified and enables the save buttons; the resets
                    // after this if/else undo that.
                    this.GetPayoutInfo();   //装载二级分类信息

                    WM.Hide();

                    this.textBoxPayoutName.Enabled = false;     //不可以修改支出分类名称

                    // This runs after GetPayoutInfo, so the combo box stays disabled in edit mode
                    // even for a "有效" row, where GetPayoutInfo had enabled it.
                    this.comboBoxSummaryCategory.Enabled = false; //不可以修改一级分类
                    // The two notes are greyed out to match the locked name and category.
                    this.labelNameTip.ForeColor = System.Drawing.SystemColors.InactiveCaption;
                    this.labelSummaryCategoryTip.ForeColor = System.Drawing.SystemColors.InactiveCaption; 

                    this.richTextBoxMemo.Focus();
                }
                else     //新增二级分类
                {
                    // New categories start out checked; setting Checked fires CheckedChanged,
                    // which enables the memo box and marks the data as modified, and that is reset
                    // below.
                    this.checkBoxEnable.Enabled = true;
                    this.checkBoxEnable.Checked = true;
                    
                    WM.Hide();
                    this.textBoxPayoutName.Focus();
                }

                // Every programmatic change above went through a change handler; clearing the flag
                // here means that closing an untouched form doesn't ask to save.
                this.DataModified = false;

                // The buttons stay disabled until the user edits something; the change handlers
                // enable them again.
                this.buttonCheckShortNameDup.Enabled = false;
                this.buttonSaveNew.Enabled = false;
                this.buttonSaveQuit.Enabled = false;
            }
        }

        #region "保存信息"
        /// <summary>
        /// 装载一级分类列表到一级分类ComboBox中
        /// </summary>
        private void LoadSummaryCategoryList(string Category)
        {
            string ErrorMessage = "";
            
            // When loading fails the combo box is left untouched and may be empty, which the guard
            // in Activated allows for.
            if (FormMain.Account.LoadSummaryCategoryList(ref ErrorMessage))
            {
                //将Load过来的一级分类列表数据源绑定在comboSummaryCategory这个combobox上，及选择行
                FormMain.Account.FillLoadSummaryCategoryComboBox(ref this.comboBoxSummaryCategory, Category);
            }
            else
            {
                // The error code is appended after any message the loader put into ErrorMessage.
                ErrorMessage += "错误代码：0608251500。装载一级分类列表失败。\n";
                MessageBox.Show(this, ErrorMessage, "装载一级分类列表失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// 保存二级分类信息并新增下一个二级分类
        /// </summary>
        private void buttonSaveNew_Click(object sender, EventArgs e)
        {
            // CheckData returns "" when every check passes; otherwise it returns a list of
            // problems under a heading line.
            string ErrorMessage = CheckData();

            if (ErrorMessage == "")
            {
                ClassWaitMessage WM = new ClassWaitMessage("正在保存数据，请稍候......");

                if (this.SavePayoutBaseInfo(ref ErrorMessage))
                {
                    WM.Hide();

                    // ClearInfo fires TextChanged on the name and memo boxes, which enables the
                    // buttons and sets DataModified, so those resets have to follow it; the mode
                    // stays add, so the next save inserts again.
                    this.ClearInfo();
                    this.buttonSaveQuit.Enabled = false;
                    this.buttonSaveNew.Enabled = false;
                    this.buttonCheckShortNameDup.Enabled = false;

                    this.textBoxPayoutName.Focus();

                    this.DataModified = false;
                }
                else
                {
                    WM.Hide();

                    ErrorMessage += "错误代码：0503111844。保存二级分类基本信息失败。\n";
                    MessageBox.Show(this, ErrorMessage, "保存二级分类基本信息失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            else
            {
                MessageBox.Show(this, ErrorMessage, "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// 保存基本信息到数据库中
        /// </summary>
        /// <param name="ErrorMessage">错误信息</param>
        /// <returns>成功：true，失败：false</returns>
        private bool SavePayoutBaseInfo(ref string ErrorMessage)
        {
            // The mode test matches the one in CheckData, so in edit mode the name is not
            // validated again before the update.
            bool ReturnValue = false;

            if (this.OperatingPayoutCategoryName == "") //新增二级分类
            {
                if (this.InsertPayoutInfo(ref ErrorMessage))
                {
                    ReturnValue = true;
                }
            }
            else    //修改二级分类
            {
                if (this.UpdatePayoutInfo(ref ErrorMessage))
                {
                    ReturnValue = true;
                }
            }

            // A successful save clears the flag; a failed one leaves it set, so closing the form
            // still asks about saving.
            this.DataModified = !ReturnValue;

            return ReturnValue;
        }

        /// <summary>
        /// 添加一个新的二级分类信息到数据库中
        /// </summary>
        /// <param name="ErrorMessage">错误信息</param>
        private bool InsertPayoutInfo(ref string ErrorMessage)
        {
            bool ReturnValue = false;

            // Trimmed the same way as in CheckData and the duplicate check, so the stored name is
            // the one that was validated.
            string PayoutName = this.textBoxPayoutName.Text.Trim();

            // The checkbox maps to "有效" when checked and "无效" otherwise; GetPayoutInfo reads these
            // values back.
            string Status = "无效";
            if (this.checkBoxEnable.Checked)
            {
                Status = "有效";
            }

            // The displayed first-level text is stored, and ShowSummaryCategoryTip and
            // GetPayoutInfo match on that same text.
            string SummaryCategory = this.comboBoxSummaryCategory.Text;

            string Memo = this.richTextBoxMemo.Text;

            if (FormMain.PayoutCategory.Add(PayoutName, SummaryCategory, Status, Memo, ref ErrorMessage))
            {
                // The parent is changed only after the database add succeeds, so a failed insert
                // leaves its list as it was.
                this.ParentWindow.AddDS(PayoutName);

                this.ParentWindow.SelectRow(PayoutName);

                ReturnValue = true;
            }

            return ReturnValue;
        }

        /// <summary>
        /// 更新二级分类的各项信息
        /// </summary>
        /// <param name="ErrorMessage">错误信息</param>
        /// <returns>成功：true，失败：false</returns>
        private bool UpdatePayoutInfo(ref string ErrorMessage)
        {
            bool ReturnValue = false;

            // In edit mode the name box is disabled and holds the name loaded by GetPayoutInfo, so
            // it serves both as the key for Update and as the name passed to UpdateDS.
            string PayoutName = this.textBoxPayoutName.Text.Trim();

            string Status = "无效";
            if (this.checkBoxEnable.Checked)
            {
                Status = "有效";
            }

            string SummaryCategory = this.comboBoxSummaryCategory.Text;

            string Memo = this.richTextBoxMemo.Text;

            if (FormMain.PayoutCategory.Update(PayoutName, SummaryCategory, Status, Memo, ref ErrorMessage))
            {
                this.ParentWindow.UpdateDS(PayoutName, PayoutName, SummaryCategory, Status, Memo);

                this.ParentWindow.SelectRow(PayoutName);

                ReturnValue = true;
            }

            return ReturnValue;
        }

        #endregion

        /// <summary>
        /// 清除窗口中控件上的信息
        /// </summary>
        private void ClearInfo()
        {
            // The combo selection and checkbox are kept, so the next new category reuses them.
            this.textBoxPayoutName.Text = "";
            this.richTextBoxMemo.Text = "";
        }

        /// <summary>
        /// 检查二级分类是否重复
        /// </summary>
        private void buttonCheckShortNameDup_Click(object sender, EventArgs e)
        {
            string PayoutName = this.textBoxPayoutName.Text.Trim();
            string ErrorMessage = "";

            // Limit of 20 characters; any text this call leaves in ErrorMessage is treated as
            // invalid input.
            ClassData.CheckStringLength(PayoutName, 20, "二级分类名称", ref ErrorMessage);

            if (ErrorMessage == "")
            {
                // An all-space entry trims to "" and so gets the "cannot be empty" message.
                if (PayoutName != "")
                {
                    ClassWaitMessage WM = new ClassWaitMessage("正在检查数据，请稍候......");

                    if (this.DuplicateShortName(this.textBoxPayoutName.Text.Trim()))
                    {
                        WM.Hide();

                        MessageBox.Show(this, "您输入的二级分类 “" + PayoutName + "” 已经存在，请核对。", "二级分类重复", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        this.textBoxPayoutName.Focus();
                    }
                    else
                    {
                        WM.Hide();

                        MessageBox.Show(this, "您输入的二级分类 “" + PayoutName + "” 有效，您可以继续输入其它信息了。", "二级分类有效", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        this.richTextBoxMemo.Focus();
                    }
                }
                else
                {
                    MessageBox.Show(this, "二级分类不能为空，请您输入二级分类。", "二级分类无效", MessageBoxButtons.OK);
                    this.textBoxPayoutName.Focus();
                }
            }
            else
            {
                MessageBox.Show(this, ErrorMessage, "二级分类名称无效", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

                this.textBoxPayoutName.SelectAll();
                this.textBoxPayoutName.Focus();
            }
        }

        /// <summary>
        /// 检查录入的各项数据
        /// </summary>
        /// <returns>错误信息</returns>
        private string CheckData()
        {
            // The heading also marks an empty result: if nothing is appended, the final comparison
            // turns the message back into "".
            string ErrorMessage = "请检查以下项目：\n";
            string ErrorInfo = "";

            string PayoutName = this.textBoxPayoutName.Text.Trim();

            // Name checks run only in add mode, because in edit mode the name box is disabled.
            if (this.OperatingPayoutCategoryName == "")  //新增二级分类
            {
                if (PayoutName != "")
                {
                    ClassData.CheckStringLength(PayoutName, 20, "二级分类", ref ErrorInfo);
                    if (ErrorInfo == "")
                    {
                        // The duplicate lookup runs only after the length check passes, so an
                        // over-long name gets a single message.
                        if (this.DuplicateShortName(PayoutName) == true)
                        {
                            ErrorMessage += "二级分类 “" + PayoutName + "” 已经存在。\n";
                        }
                    }
                    else
                    {
                        ErrorMessage += ErrorInfo;
                    }
                }
                else
                {
                    ErrorMessage += "“二级分类”不能为空。\n";
                }
            }

            // Treats the text "- 请选择 -" as no first-level category chosen, and moves focus to the
            // combo box.
            if (this.comboBoxSummaryCategory.Text.Trim() == "- 请选择 -")
            {
                ErrorMessage += "“一级分类”不能为空。\n";
                this.comboBoxSummaryCategory.Focus();
            }

            // Cleared first because ErrorInfo may still hold the name message, which has already
            // been appended.
            ErrorInfo = "";
            // The memo is limited to 200 characters.
            ClassData.CheckStringLength(this.richTextBoxMemo.Text, 200, "说明", ref ErrorInfo);
            if (ErrorInfo != "")
            {
                ErrorMessage += ErrorInfo;
            }

            // Example: a 25-character name with a valid memo returns the heading plus the length
            // message; all fields valid leaves only the heading, which becomes "".
            if (ErrorMessage == "请检查以下项目：\n")
            {
                ErrorMessage = "";
            }

            return ErrorMessage;
        }

        /// <summary>
        /// 检查当前的支出分类是否重复
        /// </summary>
        /// <param name="PayoutName">要检查的支出分类</param>
        /// <returns>是否已经存在：true，存在，false，不存在</returns>
        private bool DuplicateShortName(string PayoutName)
        {
            return FormMain.PayoutCategory.PayoutNameExist(PayoutName);
        }

        #region "保存并退出窗口"
        /// <summary>
        /// 保存并退出窗口
        /// </summary>
        private void buttonSaveQuit_Click(object sender, EventArgs e)
        {
            // Same validation and save as buttonSaveNew_Click, but the form closes on success.
            string ErrorMessage = CheckData();

            if (ErrorMessage == "")
            {
                ClassWaitMessage WM = new ClassWaitMessage("正在保存数据，请稍候......");
                WM.Show();

                if (this.SavePayoutBaseInfo(ref ErrorMessage))
                {
                    WM.Hide();

                    // The save cleared DataModified, so FormClosing closes the form without
                    // asking.
                    this.Close();
                }
                else
                {
                    WM.Hide();

                    ErrorMessage += "错误代码：0503140133。保存二级分类基本信息失败。\n";
                    MessageBox.Show(this, ErrorMessage, "保存二级分类信息失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            else
            {
                MessageBox.Show(this, ErrorMessage, "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        #endregion

        #region "处理快捷键"
        /// <summary>
        /// 处理回车键
        /// </summary>
        private void FormInputPayoutCategory_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter moves on like Tab in every control except the memo box, where Enter is needed
            // for new lines.
            if ((e.KeyCode == Keys.Enter) && (this.ActiveControl != this.richTextBoxMemo)) //回车(非 RichTextBox )
            {
                SendKeys.Send("{TAB}");
            }

        }

        #endregion

        /// <summary>
        /// 获得二级分类信息
        /// </summary>
        private void GetPayoutInfo()
        {
            // Searches the parent's shared category dataset row by row, up to RowCount.
            bool Found = false;
            int Row = 0;

            for (int Index = 0; Index < FormMain.PayoutCategory.RowCount; Index++)
            {
                // Case-insensitive match, so a stored "Food" is found for the name "FOOD".
                if (FormMain.PayoutCategory.PayoutCategoryListDS.Tables[0].Rows[Index]["支出分类"].ToString().ToUpper() == this.OperatingPayoutCategoryName.ToUpper())
                {
                    Found = true;
                    Row = Index;
                    break;
                }
            }

            //将指定支出类别的基本信息显示在窗口上
            if (Found == true)
            {
                this.textBoxPayoutName.Text = FormMain.PayoutCategory.PayoutCategoryListDS.Tables[0].Rows[Row]["支出分类"].ToString();

                string StringStatus = FormMain.PayoutCategory.PayoutCategoryListDS.Tables[0].Rows[Row]["状态"].ToString();
                // "固定" locks the row with the checkbox checked; "有效" leaves it editable; any other
                // status leaves the checkbox usable so the row can be turned on again, but
                // disables the memo, combo box and save buttons.
                if (StringStatus == "固定")
                {
                    this.checkBoxEnable.Checked = true;
                    this.checkBoxEnable.Enabled = false;

                    this.comboBoxSummaryCategory.Enabled = false;
                    this.richTextBoxMemo.Enabled = false;
                }
                else if (StringStatus == "有效")
                {
                    this.checkBoxEnable.Checked = true;
                    this.checkBoxEnable.Enabled = true;
                    this.comboBoxSummaryCategory.Enabled = true;
                    this.richTextBoxMemo.Enabled = true;
                }
                else
                {
                    this.checkBoxEnable.Checked = false;
                    this.checkBoxEnable.Enabled = true;

                    this.comboBoxSummaryCategory.Enabled = false;
                    this.richTextBoxMemo.Enabled = false;

                    this.buttonSaveNew.Enabled = false;
                    this.buttonSaveQuit.Enabled = false;
                }

                // Selects the stored first-level category in the already filled combo box; any
                // change events this causes are reset by Activated afterwards.
                string CategoryName = FormMain.PayoutCategory.PayoutCategoryListDS.Tables[0].Rows[Row]["核算类别"].ToString();
                ClassData.SetText(ref this.comboBoxSummaryCategory, CategoryName);

                this.richTextBoxMemo.Text = FormMain.PayoutCategory.PayoutCategoryListDS.Tables[0].Rows[Row]["说明"].ToString();
            }
            else
            {
                // When the row is not found, the fields keep their initial values.
                MessageBox.Show(this, "装载二级分类信息失败，请向管理员报告此错误。", "装载二级分类信息失败",
                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        #region "退出窗口的前后事件"
        /// <summary>
        /// 在退出前处理未保存的数据
        /// </summary>
        private void FormInputPayoutCategory_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Cancel quit (or Esc, since it is the CancelButton) and buttonSaveQuit's Close both
            // end up here; the user is asked only when there are unsaved changes.
            if (this.DataModified == true)
            {
                DialogResult Result = MessageBox.Show(this, "数据尚未保存，是否保存对数据的修改？", "确认", 
                    MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);

                // Cancel keeps the form open, No closes it without saving, and Yes validates and
                // saves, keeping the form open if that fails.
                if (Result == DialogResult.Cancel)
                {
                    e.Cancel = true;
                }
                else if (Result == DialogResult.Yes)
                {
                    string ErrorMessage = CheckData();

                    if (ErrorMessage == "")
                    {
                        ClassWaitMessage WM = new ClassWaitMessage("正在保存数据，请稍候......");

                        if (this.SavePayoutBaseInfo(ref ErrorMessage))
                        {
                            WM.Hide();
                        }
                        else
                        {
                            ErrorMessage += "错误代码：0503140134。保存二级分类信息失败。\n";
                            MessageBox.Show(this, ErrorMessage, "保存二级分类信息失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

                            // Closing is stopped so the user can correct the problem and try
                            // again.
                            e.Cancel = true;

                            WM.Hide();
                        }
                    }
                    else
                    {
                        MessageBox.Show(this, ErrorMessage, "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        e.Cancel = true;
                    }
                }

            }
        }
        #endregion

        #region "将数据设为“已修改”并设置保存按钮的状态"
        /// <summary>
        /// 将数据设为“已修改”并设置保存按钮的状态
        /// </summary>
        private void textBoxPayoutName_TextChanged(object sender, EventArgs e)
        {
            // Any edit to the name marks the data as modified, even one that restores the original
            // text.
            this.DataModified = true;

            // Save and new is enabled only in add mode.
            if (this.OperatingPayoutCategoryName == "") //新增状态，允许保存
            {
                this.buttonSaveNew.Enabled = true;
            }

            this.buttonSaveQuit.Enabled = true;

            // Compared case-insensitively with the original name: in add mode that name is "", so
            // any non-blank name enables the check button; in edit mode, typing "food" for "Food"
            // keeps it disabled.
            if (this.OperatingPayoutCategoryName.ToUpper() == this.textBoxPayoutName.Text.Trim().ToUpper())     //检查支出分类是否更改
            {
                this.buttonCheckShortNameDup.Enabled = false;   //disable检查二级分类按钮
            }
            else
            {
                this.buttonCheckShortNameDup.Enabled = true;
            }
        }

        private void richTextBoxMemo_TextChanged(object sender, EventArgs e)
        {
            this.DataModified = true;

            if (this.OperatingPayoutCategoryName == "") //新增状态，允许保存
            {
                this.buttonSaveNew.Enabled = true;
            }

            this.buttonSaveQuit.Enabled = true;
        }

        /// <summary>
        /// Also fires when Activated or GetPayoutInfo sets the selection, which is why Activated
        /// clears the flag afterwards.
        /// </summary>
        private void comboBoxSummaryCategory_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.DataModified = true;

            if (this.OperatingPayoutCategoryName == "") //新增状态，允许保存
            {
                this.buttonSaveNew.Enabled = true;
            }

            this.buttonSaveQuit.Enabled = true;

            this.ShowSummaryCategoryTip();
        }

        /// <summary>
        /// 显示一级分类说明
        /// </summary>
        private void ShowSummaryCategoryTip()
        {
            // Finds the first-level row by its displayed text; if none matches, for example the
            // placeholder, the label keeps its previous text.
            for (int Index = 0; Index < FormMain.Account.SummaryCategoryListRowCount; Index++ )
            {
                if (this.comboBoxSummaryCategory.Text == FormMain.Account.SummaryCategoryListDS.Tables[0].Rows[Index]["核算类别"].ToString())
                {
                    this.labelSummaryCategoryTip.Text = FormMain.Account.SummaryCategoryListDS.Tables[0].Rows[Index]["说明"].ToString();
                    break;
                }
            }
        }

        /// <summary>
        /// The memo box is enabled only while the category is marked valid; unchecking disables it
        /// without clearing it, so its text is still saved.
        /// </summary>
        private void checkBoxEnable_CheckedChanged(object sender, EventArgs e)
        {
            if (this.checkBoxEnable.Checked == true)
            {
                this.richTextBoxMemo.Enabled = true;
            }
            else
            {
                this.richTextBoxMemo.Enabled = false;
            }

            this.DataModified = true;

            if (this.OperatingPayoutCategoryName == "") //新增状态，允许保存
            {
                this.buttonSaveNew.Enabled = true;
            }

            this.buttonSaveQuit.Enabled = true;
        }

        #endregion
    }
}
