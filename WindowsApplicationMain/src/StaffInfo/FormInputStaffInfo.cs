/*
 * Runs a modal dialog that either adds a new staff member or edits an existing one, depending on
 * whether the constructor gets an empty staff name. On first activation, edit mode copies the
 * matching row of FormMain.Staff.StaffListDS into the controls, and add mode sets defaults. Every
 * input change handler sets DataModified and enables the save buttons. Saving first runs
 * CheckData, which can also reactivate a staff name still held in the database. SaveStaffBaseInfo
 * then inserts or updates through FormMain.Staff and mirrors the change into the parent
 * FormStaffInfo list. FormClosing offers to save whenever DataModified is still set.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Media;

namespace WindowsApplicationMain.StaffInfo
{
    public class FormInputStaffInfo : System.Windows.Forms.Form
    {
        /// <summary>
        /// List window that is kept in step after a successful insert, update or reactivation,
        /// through AddDS, UpdateDS and SelectRow.
        /// </summary>
        private FormStaffInfo ParentWindow = null;
        /// <summary>
        /// Activated fires every time the dialog regains focus, so this flag limits the
        /// load-and-default logic to the first activation.
        /// </summary>
        private bool FirstActive = true;
        /// <summary>
        /// Name as loaded or last saved. DuplicateName and DuplicateStaffNameInDatabase skip their
        /// lookups when the input equals it, so an edited staff member's own name never counts as a
        /// duplicate. This comparison is case-sensitive.
        /// </summary>
        private string OldStaffName = "";
        /// <summary>
        /// Login name as loaded or reactivated. DuplicateLoginName, DuplicateLoginNameInDatabase
        /// and textBoxLoginName_TextChanged compare the input against it to decide whether a
        /// uniqueness check is needed.
        /// </summary>
        private string OldLoginName = "";
        private string OldPos = "";
        private string OldPwd1 = "";
        private string OldPwd2 = "";
        private string OldModifyPermission = "";
        private string OldSelectStaffPermission = "";
        private string OldModifyDatePermission = "";
        private System.DateTime OldBirthday;
        private string OldID = "";
        private string OldTelNo = "";
        private string OldAddress = "";
        private string OldMemo = "";
        private string OldSex = "";
        /// <summary>
        /// Empty means add mode. Otherwise it holds the name of the staff member being edited,
        /// which UpdateStaffInfo passes to Staff.Update as the key. It is reset to empty after
        /// "save and new" or activation in that path, and set by ActiveStaff.
        /// </summary>
        private string OperatingStaffName = "";

        public string ReturnStaffName = "";
        private System.Windows.Forms.Label label4;
        /// <summary>
        /// Dirty flag read by DataIsModified. Every change handler sets it, including for
        /// programmatic assignments, so code that fills controls must clear it afterwards.
        /// ClearOldValue, SetOldValue and the Activated handler do that.
        /// </summary>
        private bool DataModified = false;
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.Container components = null;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button buttonCheckStaffName;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox textBoxStaffName;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox textBoxPwd1;
        private System.Windows.Forms.TextBox textBoxPwd2;
        private System.Windows.Forms.ComboBox comboBoxPost;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Button buttonCancelQuit;
        private System.Windows.Forms.Button buttonSaveNew;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.DateTimePicker dateTimePickerBirthday;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.ComboBox comboBoxSex;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.TextBox textBoxID;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.RichTextBox richTextBoxMemo;
        private System.Windows.Forms.TextBox textBoxAddress;
        private System.Windows.Forms.TextBox textBoxTelNo;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Button buttonSaveQuit;
        private System.Windows.Forms.CheckBox checkBoxModifyPermission;
        private System.Windows.Forms.CheckBox checkBoxAllowSelectStaff;
        private System.Windows.Forms.TextBox textBoxLoginName;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button buttonCheckLoginName;
        private System.Windows.Forms.CheckBox checkBoxAllowModifyDate;

		/// <summary>
		/// Only stores the parent list and the staff name here; loading happens in the Activated
		/// handler, once the form is shown.
		/// </summary>
		public FormInputStaffInfo(FormStaffInfo WIW, string StaffName)
		{
			InitializeComponent();
            // 保存主窗体
            this.ParentWindow = WIW;
            this.OperatingStaffName = StaffName;
		}

        private void FormInputStaffInfo_Load(object sender, System.EventArgs e)
        {
            ClassLibraryCommon.ClassInterface.SetImeToHangul(this.Controls);
            // Lets the form see key presses before the focused control does, which
            // FormInputStaffInfo_KeyDown needs in order to turn Return into Tab.
            this.KeyPreview = true;
        }

        private void FormInputStaffInfo_Activated(object sender, System.EventArgs e)
        {
            if (this.FirstActive)
            {
                this.FirstActive = false;
                // A non-empty name means edit mode: fill the controls from the cached staff list.
                if (this.OperatingStaffName != "")
                {
                    this.Text = "修改员工基本信息";
                    this.GetStaffInfo(this.OperatingStaffName);
                    // GetStaffInfo's assignments fired the TextChanged and CheckedChanged handlers
                    // and set DataModified, so it is cleared here to make a freshly loaded record
                    // count as unchanged.
                    this.DataModified = false;
                    // The login name "禁止登录" marks a staff member who cannot log in. Disabling the
                    // login box also clears and disables both password boxes through
                    // textBoxLoginName_EnabledChanged, so focus moves to the name instead.
                    if (this.textBoxLoginName.Text.Trim() == "禁止登录")
                    {
                        this.textBoxLoginName.Enabled = false;
                        this.textBoxStaffName.SelectAll();
                        this.textBoxStaffName.Focus();
                    }
                    else
                    {
                        this.textBoxLoginName.Enabled = true;
                        this.textBoxPwd1.Focus();
                    }
                }
                else
                {
                    // Index 0 of the post list is "尚未设置岗位". Its SelectedIndexChanged handler sets
                    // the login name to "禁止登录" and disables the login, password and permission
                    // controls for a new record. Sex index 0 is "尚未设置".
                    this.comboBoxPost.SelectedIndex = 0;
                    this.comboBoxSex.SelectedIndex = 0;
                    this.dateTimePickerBirthday.Value = DateTime.Parse("2005-1-1");
                    // Clears DataModified, which the default assignments above raised through
                    // their change handlers.
                    this.ClearOldValue();
                    this.textBoxStaffName.Focus();
                }
                // Runs after all the programmatic assignments, because their change handlers
                // enable the save buttons. A new or loaded record thus starts with saving disabled
                // until the user edits something.
                this.buttonCheckLoginName.Enabled = false;
                this.buttonCheckStaffName.Enabled = false;
                this.buttonSaveNew.Enabled = false;
                this.buttonSaveQuit.Enabled = false;
            }

        }

        /// <summary>
        /// Finds the staff member by a linear scan of the first table of
        /// FormMain.Staff.StaffListDS, up to FormMain.Staff.RowCount rows. It copies each column
        /// into its control and records the loaded values in the Old fields. If no row matches, it
        /// reports an error and closes the form. ActiveStaff also calls it to reload a reactivated
        /// record.
        /// </summary>
        private void GetStaffInfo(string StaffName)
        {
            bool StaffNameExist = false;
            int RowIndex = 0;

            for (int i = 0; i < FormMain.Staff.RowCount; i++)
            {
                // The match ignores case and surrounding spaces. The first matching row wins.
                if (FormMain.Staff.StaffListDS.Tables[0].Rows[i]["员工姓名"].ToString().Trim().ToUpper() == StaffName.Trim().ToUpper())
                {
                    RowIndex = i;
                    StaffNameExist = true;
                    break;
                }
            }

            if (StaffNameExist)
            {
                this.textBoxStaffName.Text = StaffName.Trim();
                // The built-in "管理员" account gets a locked name and all three permissions forced
                // on and locked. The date permission is not overwritten from the row further down
                // for this account.
                if (StaffName.Trim() == "管理员")
                {
                    this.textBoxStaffName.Enabled = false;

                    this.checkBoxAllowSelectStaff.Checked = true;
                    this.checkBoxAllowSelectStaff.Enabled = false;
            
                    this.checkBoxModifyPermission.Checked = true;
                    this.checkBoxModifyPermission.Enabled = false;

                    this.checkBoxAllowModifyDate.Checked = true;
                    this.checkBoxAllowModifyDate.Enabled = false;
                
                }
                this.OldStaffName = StaffName.Trim();
                this.OldPos = FormMain.Staff.StaffListDS.Tables[0].Rows[RowIndex]["岗位"].ToString();
                // Maps the stored post to the combo index: "管理员" is 1, "售货员" is 2, and anything
                // else, including empty, is 0 ("尚未设置岗位"). Setting the index fires
                // comboBoxPost_SelectedIndexChanged, which may rewrite the login name.
                switch (this.OldPos.Trim())
                {
                    case "管理员":
                        this.comboBoxPost.SelectedIndex = 1;
                        break;
                    case "售货员":
                        this.comboBoxPost.SelectedIndex = 2;
                        break;
                    default:
                        this.comboBoxPost.SelectedIndex = 0;
                        break;
                }
                // The login name is assigned after the post, so the stored value replaces whatever
                // the post handler just wrote. The Activated handler then sets the login box's
                // enabled state from this final text.
                this.textBoxLoginName.Text = FormMain.Staff.StaffListDS.Tables[0].Rows[RowIndex]["登录名称"].ToString();
                this.OldLoginName = this.textBoxLoginName.Text.Trim();
                this.textBoxPwd1.Text = FormMain.Staff.StaffListDS.Tables[0].Rows[RowIndex]["登录密码"].ToString();
                this.OldPwd1 = this.textBoxPwd1.Text.Trim();
                // Both password boxes get the stored password, so CheckData's "both entries match"
                // test passes until the user retypes one of them.
                this.textBoxPwd2.Text = this.textBoxPwd1.Text;
                this.OldPwd2 = this.textBoxPwd2.Text.Trim();
                this.OldModifyPermission = FormMain.Staff.StaffListDS.Tables[0].Rows[RowIndex]["允许修改单据"].ToString();
                // Only the exact value "否" clears the box. Any other stored value, including
                // empty, counts as granted. The two permission fields below follow the same rule.
                if (this.OldModifyPermission == "否")
                {
                    this.checkBoxModifyPermission.Checked = false;
                }
                else
                {
                    this.checkBoxModifyPermission.Checked = true;
                }
                this.OldSelectStaffPermission = FormMain.Staff.StaffListDS.Tables[0].Rows[RowIndex]["允许选择经手人"].ToString();
                if (OldSelectStaffPermission == "否")
                {
                    this.checkBoxAllowSelectStaff.Checked = false;
                }
                else
                {
                    this.checkBoxAllowSelectStaff.Checked = true;
                }
                this.OldModifyDatePermission = FormMain.Staff.StaffListDS.Tables[0].Rows[RowIndex]["允许修改票据时间"].ToString();
                if (StaffName.Trim() != "管理员")
                {
                    if (this.OldModifyDatePermission == "否")
                    {
                        this.checkBoxAllowModifyDate.Checked = false;
                    }
                    else
                    {
                        this.checkBoxAllowModifyDate.Checked = true;
                    }
                }
                this.textBoxID.Text = FormMain.Staff.StaffListDS.Tables[0].Rows[RowIndex]["身份证号"].ToString();
                this.OldID = this.textBoxID.Text.Trim();
                this.textBoxTelNo.Text = FormMain.Staff.StaffListDS.Tables[0].Rows[RowIndex]["电话"].ToString();
                this.OldTelNo = this.textBoxTelNo.Text.Trim();
                this.textBoxAddress.Text = FormMain.Staff.StaffListDS.Tables[0].Rows[RowIndex]["住址"].ToString();
                this.OldAddress = this.textBoxAddress.Text.Trim();
                this.richTextBoxMemo.Text = FormMain.Staff.StaffListDS.Tables[0].Rows[RowIndex]["备注"].ToString();
                this.OldMemo = this.richTextBoxMemo.Text.Trim();
                string ts = FormMain.Staff.StaffListDS.Tables[0].Rows[RowIndex]["生日"].ToString();
                // An empty birthday column falls back to a fixed default date. Non-empty text goes
                // through DateTime.Parse, which throws if the text cannot be parsed as a date.
                if (ts.Length > 0)
                {
                    this.OldBirthday = DateTime.Parse(ts);
                    this.dateTimePickerBirthday.Value = DateTime.Parse(ts);

                }
                else
                {
                    this.OldBirthday = DateTime.Parse("2005-1-1");
                    this.dateTimePickerBirthday.Value = DateTime.Parse("2005-1-1");

                }

                // Locks the post of the built-in "管理员" account and unlocks it for everyone else,
                // because the same form instance can load a different record after a reactivation.
                if (this.textBoxStaffName.Text.Trim() == "管理员")
                    this.comboBoxPost.Enabled = false;
                else
                    this.comboBoxPost.Enabled = true;

                this.OldSex = FormMain.Staff.StaffListDS.Tables[0].Rows[RowIndex]["性别"].ToString();
                // "女" maps to 2 and "男" to 1. Anything else maps to 0 ("尚未设置"), which is the value
                // UpdateStaffInfo and InsertStaffInfo store as an empty string.
                if (this.OldSex == "女")
                    this.comboBoxSex.SelectedIndex = 2;
                else if (this.OldSex == "男")
                    this.comboBoxSex.SelectedIndex = 1;
                else
                    this.comboBoxSex.SelectedIndex = 0;
            }
            else
            {
                // Reached when the name is not in the cached list, for example when the list
                // changed after the dialog was opened. Because this runs from Activated or
                // ActiveStaff, the form closes right away.
                System.Windows.Forms.MessageBox.Show(this, "错误代码：0507281011。装载该员工详细信息失败，请向管理员报告此问题。", "装载该员工详细信息失败", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                this.Close();
            }
        }

        private void buttonCheckStaffName_Click(object sender, System.EventArgs e)
        {
            // Checks the trimmed name on demand, without saving.
            this.CheckStaffName(this.textBoxStaffName.Text.Trim());
        }
        
        private void buttonCheckLoginName_Click(object sender, System.EventArgs e)
        {
            this.CheckLoginName(this.textBoxStaffName.Text.Trim(),this.textBoxLoginName.Text.Trim());
        }

        /// <summary>
        /// Checks run in this order: length at most 20 (CheckStringLength writes a message into
        /// ErrorMessage when it is exceeded), non-empty, clash with a current staff member in
        /// memory, then a database lookup for a name still held by an earlier staff record. That
        /// last case offers to reactivate the earlier record instead of creating a new one.
        /// </summary>
        private void CheckStaffName(string StaffName)
        {
            string ErrorMessage = "";
            ClassLibraryCommon.ClassData.CheckStringLength(StaffName, 20, "员工姓名", ref ErrorMessage);
            if(ErrorMessage != "")
            {
                System.Windows.Forms.MessageBox.Show(this, ErrorMessage, "提示", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                return;
            }
            // Empty input passes the length check, so it is rejected here.
            if (StaffName != "")
            {
                if (this.DuplicateName(StaffName))
                {
                    System.Windows.Forms.MessageBox.Show(this, "您输入的员工姓名 “"+ StaffName +"” 正在被其他员工使用，请您重新输入。", "员工姓名重复", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                    this.textBoxStaffName.SelectAll();
                    this.textBoxStaffName.Focus();
                }
                else
                {
                    ClassLibraryCommon.ClassWaitMessage WaitMessage = new ClassLibraryCommon.ClassWaitMessage("正在检查数据，请稍候......");
                    WaitMessage.Show();
                    // The database lookup reports failure through ErrorMessage. StaffNameExist is
                    // only meaningful while ErrorMessage stays empty, which is why the result is
                    // checked after the error.
                    bool StaffNameExist = this.DuplicateStaffNameInDatabase(StaffName, ref ErrorMessage);
                    WaitMessage.Hide();
                    if (ErrorMessage == "")
                    {
                        if (StaffNameExist)
                        {
                            if (System.Windows.Forms.MessageBox.Show(this, "您输入的员工姓名 “" + StaffName + "” 曾经被其他员工使用，系统中存在该员工经手的业务数据。如果您确定这就是以前的那位员工，您可以激活该员工的基本信息继续使用。如果您现在处理的员工不是以前那位员工，您不能再使用这个员工姓名，您需要输入另外的一个员工姓名，以区别以前的员工。\n您是否需要激活以前的员工基本信息？\n（激活员工基本信息时，您在当前窗口输入的各项信息也都将恢复为被激活员工的相关信息。）", "员工姓名重复", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                            {
                                // On Yes, ActiveStaff reactivates the record and reloads the form
                                // with it, and the dialog closes. On failure the message from
                                // ActiveStaff, with its error code, is shown and the dialog stays
                                // open.
                                if (this.ActiveStaff(StaffName, ref ErrorMessage))
                                {
                                    System.Windows.Forms.MessageBox.Show(this, "员工激活成功。", "员工激活成功", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                                    this.Close();
                                }
                                else
                                {
                                    System.Windows.Forms.MessageBox.Show(this, ErrorMessage, "激活员工基本信息失败", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                                }
                            }
                            else
                            {
                                this.textBoxStaffName.SelectAll();
                                this.textBoxStaffName.Focus();
                            }
                        }
                        else
                        {
                            // Neither an in-memory nor a database clash was found, so input moves
                            // on to the password.
                            System.Windows.Forms.MessageBox.Show(this, "您输入的员工姓名 “" + StaffName + "” 有效，您可以继续输入其它信息了。", "员工姓名和登录名称有效", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                            this.textBoxPwd1.Focus();
                        }
                    }
                    else
                    {
                        System.Windows.Forms.MessageBox.Show(this, ErrorMessage, "检查员工姓名失败", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information); 
                    }
                }
                
            }
            else
            {
                System.Windows.Forms.MessageBox.Show(this,"员工姓名不能为空，请您输入员工姓名。","员工姓名无效", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                this.textBoxStaffName.Focus();
            }
        }

        //判断输入的员工姓名是否有效
        private bool DuplicateName(string StaffName)
        {
            bool Duplicate = false;
            // 如果输入的员工名称不是原来的
            if (StaffName != this.OldStaffName)
            {
                // 查找器中是否存在这个名称,存在时将Duplicate赋值为true
                Duplicate = FormMain.Staff.NameExist(StaffName);
            }
            return Duplicate;
        }
        
        //判断输入的登录名称是否有效
        private bool DuplicateLoginName(string LoginName)
        {
            bool Duplicate = false;
            // 如果输入的登录名称不是原来的
            if (LoginName != this.OldLoginName && LoginName != "禁止登录")
            {
                // 查找器中是否存在这个名称,存在时将Duplicate赋值为true
                Duplicate = FormMain.Staff.LoginNameExist(LoginName);
            }
            return Duplicate;
        }

        /// <summary>
        /// CheckData returns one of three results: "" for valid, "ActivedStaff" when it reactivated
        /// an earlier record, or a list of problems. In the first two cases the form is cleared and
        /// returns to add mode (OperatingStaffName empty), so the next save inserts a new record.
        /// </summary>
        private void buttonSaveNew_Click(object sender, System.EventArgs e)
        {
            string ErrorMessage = this.CheckData();
            if (ErrorMessage == "ActivedStaff")
            {
                this.ClearInfo();
                this.OperatingStaffName = "";
                this.textBoxStaffName.Focus(); 
            }
            else if (ErrorMessage == "")
            {
                ClassLibraryCommon.ClassWaitMessage WaitMessage = new ClassLibraryCommon.ClassWaitMessage("正在保存数据，请稍候......");
                WaitMessage.Show();
                if (this.SaveStaffBaseInfo(ref ErrorMessage))
                {
                    WaitMessage.Hide();
                    this.ClearInfo();
                    this.OperatingStaffName = "";
                    // ClearInfo's assignments fired the change handlers, which re-enabled these
                    // buttons, so they are switched off again after the reset.
                    this.buttonSaveNew.Enabled = false;
                    this.buttonSaveQuit.Enabled = false;
                    this.textBoxStaffName.Focus(); 
                }
                else
                {
                    WaitMessage.Hide();
                    // Any detail from FormMain.Staff comes first, then this fixed error code line.
                    ErrorMessage = ErrorMessage + "错误代码：0506222209。保存人员基本信息失败。\n";
                    System.Windows.Forms.MessageBox.Show(this, ErrorMessage, "保存人员基本信息失败", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                }
            }
            else
            {
                    System.Windows.Forms.MessageBox.Show(this, ErrorMessage, "提示", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Builds a message list under a fixed header and returns "" if nothing was added after it.
        /// It returns "ActivedStaff" early when the user chose to reactivate an earlier record with
        /// the entered name. The name checks follow the same order as CheckStaffName, but problems
        /// are collected into the list instead of shown one at a time.
        /// </summary>
        private string CheckData()
        {
            string ErrorMessage = "请检查以下项目：\n";
            string CheckMessage = "";
            //  检查员工姓名
            string CurrentStaffName = this.textBoxStaffName.Text.Trim();
            string CurrentLoginName = this.textBoxLoginName.Text.Trim();
            // Name checks run when adding, or when editing and the name changed. The comparison
            // ignores case and spaces, so "abc" and " ABC" count as unchanged.
            if (this.OperatingStaffName == "" || this.OperatingStaffName.Trim().ToUpper() != CurrentStaffName.Trim().ToUpper())
            {
                if (CurrentStaffName != "")
                {
                    //   检查员工姓名的长度
                    ClassLibraryCommon.ClassData.CheckStringLength(CurrentStaffName, 20, "员工姓名", ref CheckMessage);
                    if (CheckMessage == "")
                    {
                        //   检查员工姓名是否有重复
                        if (this.DuplicateName(CurrentStaffName))
                        {
                            ErrorMessage = ErrorMessage + "您输入的员工姓名 “" + CurrentStaffName + "” 正在被其他员工使用，请您重新输入。\n";
                            this.textBoxStaffName.SelectAll();
                            this.textBoxStaffName.Focus();
                        }
                        else
                        {
                            // The same CheckMessage variable also carries the database error. It
                            // is still empty here because the length check passed.
                            bool StaffNameExist = this.DuplicateStaffNameInDatabase(CurrentStaffName, ref CheckMessage);
                            if (CheckMessage == "")
                            {
                                if (StaffNameExist)
                                {
                                    if (System.Windows.Forms.MessageBox.Show(this, "您输入的员工姓名 “"+ CurrentStaffName +"” 曾经被其他员工使用，系统中存在该员工经手的业务数据。如果您确定这就是以前的那位员工，您可以激活该员工的基本信息继续使用。如果您现在处理的员工不是以前那位员工，您不能再使用这个员工姓名，您需要输入另外的一个员工姓名，以区别以前的员工。\n您是否需要激活以前的员工基本信息？\n（激活员工基本信息时，您在当前窗口输入的各项信息也都将恢复为被激活员工的相关信息。）", "员工姓名重复", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                                    {
                                        // 显示等待窗口
                                        ClassLibraryCommon.ClassWaitMessage WaitMessage = new ClassLibraryCommon.ClassWaitMessage("正在激活数据，请稍候......");
                                        WaitMessage.Show();
                                        
                                        if (this.ActiveStaff(CurrentStaffName, ref CheckMessage))
                                        {
                                            // 隐藏等待窗口
                                            WaitMessage.Hide();
                                            System.Windows.Forms.MessageBox.Show(this, "员工激活成功。", "员工激活成功", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information); 
                                            // The sentinel makes callers treat this as "already
                                            // saved through activation". Returning early also
                                            // skips the password and length checks.
                                            ErrorMessage = "ActivedStaff";
                                            return ErrorMessage;
                                        }
                                        else
                                        {
                                            // 隐藏等待窗口
                                            WaitMessage.Hide();
                                            ErrorMessage = ErrorMessage + "激活员工基本信息失败。\n";
                                            return ErrorMessage;
                                        }
                                    }
                                    else
                                        ErrorMessage = ErrorMessage + "您输入的员工姓名 “" + CurrentStaffName + "” 曾经被其他员工使用，系统中存在该员工经手的业务数据。您不能再使用这个员工姓名，您需要输入另外的一个员工姓名，以区别以前的员工。\n";
                                }
                            }
                            else
                            {
                                // A failed lookup is not treated as "name free": saving is blocked
                                // until the check succeeds.
                                ErrorMessage = ErrorMessage + "检查员工姓名失败，现在不能确定员工姓名是否有效，请再试一次。\n";
                            }
                        }
                    }
                    else
                    {
                        ErrorMessage = ErrorMessage + CheckMessage;
                    }
                }
                else
                {
                    ErrorMessage = ErrorMessage + "“员工姓名”不能为空。\n";
                }
            }
            
            // 检查密码
            CheckMessage = "";
            string StrPwd = this.textBoxPwd1.Text.Trim();
            // Password and post are checked only while the password box is enabled. It is disabled
            // when the login name is "禁止登录", so staff without a post need no password.
            if (this.textBoxPwd1.Enabled)
            {
                if (this.textBoxPwd1.Text.Trim() == "")
                {
                    ErrorMessage = ErrorMessage + "“密码”不能为空。\n";
                }
                else
                {
                    if (this.textBoxPwd1.Text.Trim() != this.textBoxPwd2.Text.Trim())
                    {
                        ErrorMessage = ErrorMessage + "两次密码不一致。\n";
                    }
                    
                    // Mismatch and length are checked independently, so both can be reported.
                    // Example: "abc" against "abd" adds both the mismatch message and the "at
                    // least four characters" message.
                    if (StrPwd.Length < 4)
                    {
                        ErrorMessage = ErrorMessage + "“密码”长度不得少于四位。\n";
                    }
                }
                //  检查岗位
                if (this.comboBoxPost.Text.Trim() == "" || this.comboBoxPost.Text.Trim() == "- 请选择 -")
                {
                    ErrorMessage = ErrorMessage + "“岗位”不能为空。\n";
                }
            }
            
            // Length limits appended directly to the list: password 50, post 20, ID number 50, and
            // address, phone and memo 200 each. Untrimmed text is checked, so spaces count.
            ClassLibraryCommon.ClassData.CheckStringLength(this.textBoxPwd1.Text, 50, "登录密码", ref ErrorMessage);
            ClassLibraryCommon.ClassData.CheckStringLength(this.comboBoxPost.Text, 20, "岗位", ref ErrorMessage);
            ClassLibraryCommon.ClassData.CheckStringLength(this.textBoxID.Text, 50, "身份证号", ref ErrorMessage);
            ClassLibraryCommon.ClassData.CheckStringLength(this.textBoxAddress.Text, 200, "地址", ref ErrorMessage);
            ClassLibraryCommon.ClassData.CheckStringLength(this.textBoxTelNo.Text, 200, "电话", ref ErrorMessage);
            ClassLibraryCommon.ClassData.CheckStringLength(this.richTextBoxMemo.Text, 200, "说明", ref ErrorMessage);
            // Nothing was appended to the header, so the data is valid and "" is returned.
            if (ErrorMessage == "请检查以下项目：\n")
            {
                ErrorMessage = "";
            }
            return ErrorMessage;
        }

        /// <summary>
        /// Resets every input to add-mode defaults: blank fields, the "禁止登录" login name, post and
        /// sex index 0, and the default birthday. It then clears DataModified, which these
        /// assignments raised.
        /// </summary>
        private void ClearInfo()
        {
            this.textBoxStaffName.Text ="";
            this.textBoxLoginName.Text = "禁止登录";
            this.comboBoxPost.SelectedIndex = 0;
            this.textBoxPwd1.Text = "";
            this.textBoxPwd2.Text = "";
            this.textBoxID.Text = "";
            this.comboBoxSex.SelectedIndex = 0;
            this.textBoxTelNo.Text = "";
            this.textBoxAddress.Text = "";
            this.richTextBoxMemo.Text = "";
            this.dateTimePickerBirthday.Value = DateTime.Parse("2005-1-1");
            this.ClearOldValue();
        }

        // 员工基本信息
        private bool SaveStaffBaseInfo(ref string ErrorMessage)
        {
            bool Success = false;

            //新增员工实际
            if (this.OperatingStaffName == "")
            {
                if (this.InsertStaffInfo(ref ErrorMessage))
                {
                    Success = true;
                }
                else
                {
                    Success = false;
                }
            }
            else
            {
                if (this.UpdateStaffInfo(ref ErrorMessage))
                {
                    Success = true;
                }
                else
                {
                    Success = false;
                }
            }
			//如果成功，而且是编辑当前正在使用的员工姓名，则刷新软件状态栏显示的信息
			if (Success)
			{
				this.SetOldValue();
				// Parses the logged-in user's info string so its StaffName can be compared with
				// the saved name and its password replaced.
				ClassLibraryUserInfo.ClassUserInfo ClassUserInfo = new ClassLibraryUserInfo.ClassUserInfo(FormMain.SystemParameter.UserInfoString);
                if (this.textBoxStaffName.Text.Trim().ToUpper() == ClassUserInfo.StaffName.Trim().ToUpper())
                {
                    ClassUserInfo.Password = this.textBoxPwd1.Text;
                    FormMain.SystemParameter.UserInfoString = ClassUserInfo.GetUserInfoString();
                    FormMain.SetUserInfoString();
                }
            }
            
            return Success;
        }
        //更新人员信息
        private bool UpdateStaffInfo(ref string ErrorMessage)
        {
            bool Success = false;
            string CurrentStaffName = "";
            if (CurrentStaffName != " 管理员")
            {
                CurrentStaffName = this.textBoxStaffName.Text.Trim();
            }
            else
            {
                CurrentStaffName = this.textBoxStaffName.Text;
            }

            string CurrentLoginName = this.textBoxLoginName.Text.Trim();
            string CurrentTelNo = this.textBoxTelNo.Text;
            string CurrentAddress = this.textBoxAddress.Text;
            string CurrentMemo = this.richTextBoxMemo.Text;
            string CurrentID = this.textBoxID.Text;
            string CurrentSex = this.comboBoxSex.Text;
            // The "尚未设置" placeholder is stored as an empty string. GetStaffInfo maps any value
            // other than "男" or "女" back to index 0.
            if (CurrentSex == "尚未设置")
                CurrentSex = "";
            string CurrentPwd1 = this.textBoxPwd1.Text;
            // Checkbox states are stored as "是" or "否". GetStaffInfo reads anything other than "否"
            // as checked.
            string CurrentModify = "否";
            if (this.checkBoxModifyPermission.Checked)
            {
                CurrentModify = "是";
            }
            string CurrentSelectStaff = "否";
            if (this.checkBoxAllowSelectStaff.Checked)
            {
                CurrentSelectStaff = "是";
            }
            string CurrentModifyDate = "否";
            if (this.checkBoxAllowModifyDate.Checked)
            {
                CurrentModifyDate = "是";
            }
            string CurrentPostion = this.comboBoxPost.Text;
            System.DateTime CurrentBirthday = this.dateTimePickerBirthday.Value;
			// The old name (OperatingStaffName) identifies the record and CurrentStaffName is its
			// new value, so a rename is saved in this same call.
			if (FormMain.Staff.Update(this.OperatingStaffName, CurrentStaffName, CurrentLoginName, CurrentTelNo,
				CurrentPwd1, CurrentModify, CurrentSelectStaff, CurrentModifyDate, CurrentID, CurrentSex, 
				CurrentBirthday, CurrentPostion, CurrentAddress, CurrentMemo, ref ErrorMessage))
			{
                // The parent list is updated in memory only after the database update succeeds,
                // then the row, found by its possibly new name, is selected.
                this.ParentWindow.UpdateDS(this.OperatingStaffName, CurrentStaffName, CurrentLoginName, CurrentTelNo,
                   CurrentPwd1, CurrentID, CurrentSex, CurrentBirthday, CurrentPostion, CurrentAddress, CurrentMemo);
                this.ParentWindow.SelectRow(CurrentStaffName);
                Success = true;
			}
            return Success;
        }

        /// <summary>
        /// Builds the same values as UpdateStaffInfo from the controls and adds a record through
        /// FormMain.Staff.Add. On success it adds the row to the parent list and selects it.
        /// </summary>
        private bool InsertStaffInfo(ref string ErrorMessage)
        {
            bool Success = false;
            string CurrentStaffName = this.textBoxStaffName.Text.Trim();
            string CurrentLoginName = this.textBoxLoginName.Text.Trim();
            string CurrentModify = "否";
            if (this.checkBoxModifyPermission.Checked)
            {
                CurrentModify = "是";
            }
            string CurrentSelectStaff = "否";
            if (this.checkBoxAllowSelectStaff.Checked)
            {
                CurrentSelectStaff = "是";
            }
            string CurrentModifyDate = "否";
            if (this.checkBoxAllowModifyDate.Checked)
            {
                CurrentModifyDate = "是";
            }
            string CurrentTelNo = this.textBoxTelNo.Text;
            string CurrentAddress = this.textBoxAddress.Text;
            string CurrentMemo = this.richTextBoxMemo.Text;
            string CurrentPwd = this.textBoxPwd1.Text;
            string CurrentPosition = this.comboBoxPost.Text;
            string CurrentID = this.textBoxID.Text;
            // This fixed value is passed as the IsDelete argument for every newly added record.
            const string CurrentIsDelete = "是";
            string CurrentSex = this.comboBoxSex.Text;
            if (CurrentSex == "尚未设置")
                CurrentSex = "";
            System.DateTime CurrentBirthday = this.dateTimePickerBirthday.Value;
			if (FormMain.Staff.Add(CurrentStaffName, CurrentLoginName, CurrentPwd, CurrentModify,CurrentSelectStaff,
				CurrentModifyDate, CurrentPosition, CurrentID, CurrentSex, CurrentBirthday, CurrentAddress, CurrentTelNo, 
				CurrentIsDelete, CurrentMemo, ref ErrorMessage))
			{
				// Only the name goes to the parent, unlike UpdateDS, which receives every field.
				this.ParentWindow.AddDS(CurrentStaffName);
				this.ParentWindow.SelectRow(CurrentStaffName);
                Success = true;
			}
            
            return Success;
        }

        /// <summary>
        /// Same validation as "save and new", but the dialog closes afterwards. A valid form with
        /// no changes closes without saving. After a successful save, SaveStaffBaseInfo has already
        /// cleared DataModified, so FormClosing closes without asking.
        /// </summary>
        private void buttonSaveQuit_Click(object sender, System.EventArgs e)
        {
            string ErrorMessage = this.CheckData();
            if (ErrorMessage == "ActivedStaff")
            {
                // The reactivated record was reloaded into the controls, which raised
                // DataModified. Clearing it stops FormClosing from asking to save again.
                this.DataModified = false;
                this.Close();
            }
            else if (ErrorMessage == "")
            {
                if (this.DataIsModified())
                {
                    // 显示等待窗口
                    ClassLibraryCommon.ClassWaitMessage WaitMessage = new ClassLibraryCommon.ClassWaitMessage("正在保存数据，请稍候......");
                    WaitMessage.Show();
                    
                    if (this.SaveStaffBaseInfo(ref ErrorMessage))
                    {
                        // 隐藏等待窗口
                        WaitMessage.Hide();
                        this.Close();
                    }
                    else
                    {
                        // 隐藏等待窗口
                        WaitMessage.Hide();
                        ErrorMessage = ErrorMessage + "错误代码：0506222210。保存人员基本信息失败。\n";
                        System.Windows.Forms.MessageBox.Show(this, ErrorMessage, "保存人员信息失败", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                    }
                }
                else
                {
                    this.Close();
                }
            }
            else
            {
                System.Windows.Forms.MessageBox.Show(this, ErrorMessage, "提示", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
            }
        }
            
        /// <summary>
        /// Return acts like Tab everywhere except the multi-line memo, where it still inserts a
        /// line break. The key reaches this handler first because KeyPreview is set in Load.
        /// </summary>
        private void FormInputStaffInfo_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == (Keys.Return))
            {
                if (this.ActiveControl != this.richTextBoxMemo)
                    System.Windows.Forms.SendKeys.Send("{TAB}");
            }
        }

        /// <summary>
        /// Runs for every close, including the Cancel button, Esc and the Close calls elsewhere.
        /// With unsaved changes, Yes validates and saves and cancels the close if either step
        /// fails, No discards the changes, and Cancel keeps the dialog open.
        /// </summary>
        private void FormInputStaffInfo_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            if (this.DataIsModified())
            {
                DialogResult MsgBoxResult = System.Windows.Forms.MessageBox.Show(this, "数据尚未保存，是否保存对数据的修改？", "确认", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                switch (MsgBoxResult)
                {
                    case DialogResult.Yes:
                        string ErrorMessage = this.CheckData();
                        // Reactivation already saved the record, so the close goes ahead without
                        // another save.
                        if (ErrorMessage == "ActivedStaff")
                        {
                            
                        }
                        else if (ErrorMessage == "")
                        {
                            // 显示等待窗口
                            ClassLibraryCommon.ClassWaitMessage WaitMessage = new ClassLibraryCommon.ClassWaitMessage("正在保存数据，请稍候......");
                            WaitMessage.Show();
                           
                            if (!this.SaveStaffBaseInfo(ref ErrorMessage))
                            {
                                // 隐藏等待窗口
                                WaitMessage.Hide();
                                ErrorMessage = ErrorMessage + "错误代码：0506222211。保存员工信息失败。\n";
                                System.Windows.Forms.MessageBox.Show(this, ErrorMessage, "保存员工信息失败", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                                e.Cancel = true;
                            }
                            else
                            {
                                // 隐藏等待窗口
                                WaitMessage.Hide();
                            }
                        }
                        else
                        {
                            System.Windows.Forms.MessageBox.Show(this, ErrorMessage, "提示", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                            e.Cancel = true;
                        }
                        
                        break;
                    case DialogResult.No:
                        
                        break;
                    case DialogResult.Cancel:
                        e.Cancel = true;
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Database counterpart of DuplicateName, used to find names still held by earlier staff
        /// records. The result is false when the name equals OldStaffName, or when the lookup fails
        /// and reports through ErrorMessage.
        /// </summary>
        private bool DuplicateStaffNameInDatabase(string StaffName, ref string ErrorMessage)
        {
            bool Duplicate = false;
            // 如果输入的员工名称不是原来的
            if (StaffName != this.OldStaffName)
            {
                // 数据库中是否存在这个名称,存在时将Duplicate赋值为true
                Duplicate = FormMain.Staff.StaffNameExistInDatabase(StaffName, ref ErrorMessage);
            }
            return Duplicate;
        }

        /// <summary>
        /// Database counterpart of DuplicateLoginName, with the same exemptions for the unchanged
        /// login name and for "禁止登录".
        /// </summary>
        private bool DuplicateLoginNameInDatabase(string LoginName, ref string ErrorMessage)
        {
            bool Duplicate = false;
            // 如果输入的登录名称不是原来的
            if (LoginName != this.OldLoginName && LoginName != "禁止登录")
            {
                // 数据库中是否存在这个名称
                Duplicate = FormMain.Staff.LoginNameExistInDatabase(LoginName, ref ErrorMessage);
            }
            return Duplicate;
        }
        
        /// <summary>
        /// After FormMain.Staff.ActiveStaff succeeds, the record is reloaded from the cached list
        /// and the form switches to edit mode for it. OperatingStaffName and the Old names are set,
        /// so later saves update this record rather than insert a new one. If GetStaffInfo cannot
        /// find the name in FormMain.Staff.StaffListDS, it shows its error and closes the form.
        /// </summary>
        private bool ActiveStaff(string StaffName, ref string ErrorMessage)
        {
            bool Success = false;
            if (FormMain.Staff.ActiveStaff(StaffName, ref ErrorMessage))
            {
                this.GetStaffInfo(StaffName);
                this.OperatingStaffName = StaffName;
                this.OldStaffName = StaffName;
                this.OldLoginName = this.textBoxLoginName.Text.Trim();
                this.ParentWindow.AddDS(StaffName);
                this.ParentWindow.SelectRow(StaffName);
                Success = true;
            }
            else
            {
                Success = false;
                // The detail from FormMain.Staff comes first, then this fixed error code.
                ErrorMessage = ErrorMessage + "错误代码：0507220900。激活员工基本信息失败。\n";
            }
            return Success;
        }
        
        private void UpdateStaffName(string NewStaffName)
        {
            // 显示等待窗口
            ClassLibraryCommon.ClassWaitMessage WaitMessage = new ClassLibraryCommon.ClassWaitMessage("正在更新数据，请稍候......");
            WaitMessage.Show();
            
            string ErrorMessage = "";

            if (FormMain.Staff.UpdateStaffName(this.OldStaffName, NewStaffName, ref ErrorMessage))
            {
                this.ParentWindow.UpdateDSStaffName(this.OldStaffName, NewStaffName);
                this.DisableBill();
                this.textBoxStaffName.Text = NewStaffName;
                this.OldStaffName = NewStaffName;
                this.OperatingStaffName = NewStaffName;
                // 隐藏等待窗口
                WaitMessage.Hide();
            }
            else
            {
                // 隐藏等待窗口
                WaitMessage.Hide();
                ErrorMessage = ErrorMessage + "错误代码：0507191343。更新员工姓名失败。\n";
                System.Windows.Forms.MessageBox.Show(this, ErrorMessage, "更新员工姓名失败", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
            }
        }

        private void DisableBill()
        {
        }
        
        /// <summary>
        /// Checks a login name: length at most 50, then non-empty, then a clash with current staff
        /// in memory, then a database lookup for a name held by an earlier record. Unlike staff
        /// names, a login name found in the database cannot be reclaimed. The wait message is
        /// hidden in each branch before any message box appears.
        /// </summary>
        private void CheckLoginName(string StaffName, string LoginName)
        {
            string ErrorMessage = "";
            ClassLibraryCommon.ClassData.CheckStringLength(LoginName, 50, "登录名称", ref ErrorMessage);
            if (ErrorMessage != "")
            {
                System.Windows.Forms.MessageBox.Show(this, ErrorMessage, "提示", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                return;
            }
            if (LoginName != "")
            {
                ClassLibraryCommon.ClassWaitMessage WaitMessage = new ClassLibraryCommon.ClassWaitMessage("正在检查数据，请稍候......");
                WaitMessage.Show();
                if (this.DuplicateLoginName(LoginName))
                {
                    WaitMessage.Hide();
                    System.Windows.Forms.MessageBox.Show(this, "您输入的登录名称 “"+ LoginName +"” 正在被其他员工使用，请重新输入。", "登录名称重复", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                    this.textBoxLoginName.SelectAll();
                    this.textBoxLoginName.Focus();
                }
                else
                {
                    bool LoginNameExist = this.DuplicateLoginNameInDatabase(LoginName, ref ErrorMessage);
                    if (ErrorMessage == "")
                    {
                        if (LoginNameExist)
                        {
                            WaitMessage.Hide();
                            System.Windows.Forms.MessageBox.Show(this, "您输入的登录名称 “" + LoginName + "” 曾经被其他员工使用，系统中存在该员工经手的业务数据，您不能再使用这个登录名称，请您重新输入。", "登录名称重复", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                            this.textBoxLoginName.SelectAll();
                            this.textBoxLoginName.Focus();
                        }
                        else
                        {
                            WaitMessage.Hide();
                            System.Windows.Forms.MessageBox.Show(this, "您输入的登录名称 “"+ LoginName +"” 有效，您可以继续输入其它信息了。", "登录名称有效", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                            this.textBoxPwd1.Focus();
                        }
                    }
                    else
                    {
                        WaitMessage.Hide();
                        System.Windows.Forms.MessageBox.Show(this, ErrorMessage, "检查员工登录名称失败", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information); 
                    }
                }
            }
            else
            {
                System.Windows.Forms.MessageBox.Show(this,"登录名称不能为空，请您输入登录名称。","登录名称无效", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                this.textBoxLoginName.Focus();
            }
        }

        /// <summary>
        /// Disabling the login box also empties and disables both password boxes, so a staff member
        /// who cannot log in never keeps a password in the form. Re-enabling leaves them empty for
        /// the user to fill in.
        /// </summary>
        private void textBoxLoginName_EnabledChanged(object sender, System.EventArgs e)
        {
            if (this.textBoxLoginName.Enabled)
            {
                this.textBoxPwd1.Enabled = true;
                this.textBoxPwd2.Enabled = true;
            }
            else
            {
                this.textBoxPwd1.Text = "";
                this.textBoxPwd1.Enabled = false;
                this.textBoxPwd2.Text = "";
                this.textBoxPwd2.Enabled = false;
            }
        }

        private void textBoxPwd1_Enter(object sender, System.EventArgs e)
        {
            // Selecting all on entry means typing replaces the masked password instead of adding
            // to it.
            this.textBoxPwd1.SelectAll();
        }

        private void textBoxPwd2_Enter(object sender, System.EventArgs e)
        {
            this.textBoxPwd2.SelectAll();
        }

        /// <summary>
        /// Only in add mode: reserved names are rejected when focus leaves the box. "未知经手人" and
        /// "管理员" are system names, and "禁止登录" is the login sentinel. The box is cleared and
        /// refocused.
        /// </summary>
        private void textBoxStaffName_Leave(object sender, System.EventArgs e)
        {
            if (this.OperatingStaffName == "")
            {
                string CurrentStaffName = this.textBoxStaffName.Text.Trim();
                if (CurrentStaffName == "未知经手人" || CurrentStaffName == "管理员")
                {
                    System.Windows.Forms.MessageBox.Show(this, "“" + CurrentStaffName +"”是系统保留的员工姓名，您不能输入这个姓名，请您重新输入员工姓名。", "提示", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                    this.textBoxStaffName.Text = "";
                    this.textBoxStaffName.Focus();
                }
                else if (CurrentStaffName == "禁止登录")
                {
                    System.Windows.Forms.MessageBox.Show(this, "您输入的登录名称“禁止登录”为系统敏感词汇，禁止使用。请更换其他姓名。", "提示", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                    this.textBoxStaffName.Text = "";
                    this.textBoxStaffName.Focus();
                }
            }
        }

        /// <summary>
        /// Only resets the dirty flag; the Old fields are not touched. Change detection relies on
        /// DataModified alone.
        /// </summary>
        private void ClearOldValue()
        {
            this.DataModified = false;
        }

        /// <summary>
        /// True once any control changed since the last load, reset or save, including changes that
        /// restore the original value.
        /// </summary>
        private bool DataIsModified()
        {
            return DataModified;
        }

        /// <summary>
        /// Called after a successful save, so closing afterwards does not ask to save again.
        /// </summary>
        private void SetOldValue()
        {
            this.DataModified = false;
        }

        /// <summary>
        /// Rejects the two sentinel names typed by hand. It allows "管理员" as a login name only while
        /// the selected post is "管理员", and otherwise clears the box and refocuses it.
        /// </summary>
        private void textBoxLoginName_Leave(object sender, System.EventArgs e)
        {
            string CurrentLoginName = this.textBoxLoginName.Text.Trim();
            if (CurrentLoginName == "禁止登录" || CurrentLoginName == "未知经手人")
            {
                System.Windows.Forms.MessageBox.Show(this, "您输入的登录名称“"+ CurrentLoginName +"”为系统敏感词汇，禁止使用。请更换其他名称。", "提示", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                this.textBoxLoginName.Text = "";
                this.textBoxLoginName.Focus();
            }
            else if (CurrentLoginName == "管理员")
            {
                if (this.comboBoxPost.Text != "管理员")
                {
                    System.Windows.Forms.MessageBox.Show(this, "您选择的员工岗位不是管理员，您不能使用管理员的登录名称。请更换其他名称。", "提示", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                    this.textBoxLoginName.Text = "";
                    this.textBoxLoginName.Focus();
                }
            }
        }

        private void textBoxStaffName_Enter(object sender, System.EventArgs e)
        {
            this.textBoxStaffName.SelectAll();
        }

        private void buttonCancelQuit_Click(object sender, System.EventArgs e)
        {
            // Closing still goes through FormClosing, which asks to save when DataModified is set.
            // This button is also the form's CancelButton, so Esc takes the same path.
            this.Close();
        }

        /// <summary>
        /// Every change handler in this form follows this pattern: mark the form dirty, enable
        /// "save and new" only in add mode, and always enable "save and quit". This one also
        /// enables the name check only when the trimmed name differs from OperatingStaffName,
        /// ignoring case. In add mode that is any non-blank text.
        /// </summary>
        private void textBoxStaffName_TextChanged(object sender, System.EventArgs e)
        {
            this.DataModified = true;
            if (this.OperatingStaffName == "")
                this.buttonSaveNew.Enabled = true;
            this.buttonSaveQuit.Enabled = true;
            if (this.textBoxStaffName.Text.Trim().ToUpper() != this.OperatingStaffName.Trim().ToUpper())
            {
                this.buttonCheckStaffName.Enabled = true;
            }
            else
            {
                this.buttonCheckStaffName.Enabled = false;
            }
        }

        /// <summary>
        /// The post decides whether the staff member can log in. "尚未设置岗位" forces the "禁止登录"
        /// sentinel, and choosing a real post replaces the sentinel with an empty login name. The
        /// login, password and permission controls are then enabled or disabled from the resulting
        /// login text. Example: switching a new record to "售货员" changes "禁止登录" to "" and enables
        /// login and password entry.
        /// </summary>
        private void comboBoxPost_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            this.DataModified = true;
            if (this.OperatingStaffName == "")
                this.buttonSaveNew.Enabled = true;
            this.buttonSaveQuit.Enabled = true;
            if (this.comboBoxPost.Text.Trim() == "尚未设置岗位")
            {
                this.textBoxLoginName.Text = "禁止登录";
            }
            else
            {
                if (this.textBoxLoginName.Text.Trim() == "禁止登录")
                {
                    this.textBoxLoginName.Text = "";
                }
            }
            if (this.textBoxLoginName.Text.Trim() == "禁止登录")
            {
                this.textBoxLoginName.Enabled = false;
                this.textBoxPwd1.Enabled = false;
                this.checkBoxModifyPermission.Enabled = false;
                this.checkBoxAllowSelectStaff.Enabled = false;
                this.checkBoxAllowModifyDate.Enabled = false;
            }
            else
            {
                this.textBoxLoginName.Enabled = true;
                this.textBoxPwd1.Enabled = true;
                // The built-in "管理员" account keeps its forced-on permissions locked even when its
                // login is enabled.
                if (this.OperatingStaffName.Trim() != "管理员")
                {
                    this.checkBoxModifyPermission.Enabled = true;
                    this.checkBoxAllowSelectStaff.Enabled = true;
                    this.checkBoxAllowModifyDate.Enabled = true;
                }
            }
        }

        /// <summary>
        /// In edit mode the login check button is enabled only when the name differs from
        /// OldLoginName, ignoring case. In add mode it is enabled whenever the box is enabled and
        /// does not hold the sentinel.
        /// </summary>
        private void textBoxLoginName_TextChanged(object sender, System.EventArgs e)
        {
            this.DataModified = true;
            if (this.OperatingStaffName == "")
                this.buttonSaveNew.Enabled = true;
            this.buttonSaveQuit.Enabled = true;
            if (this.OperatingStaffName != "")
            {
                string CurrentLoginName = this.textBoxLoginName.Text.Trim();
                if (CurrentLoginName.ToUpper() == this.OldLoginName.ToUpper())
                    this.buttonCheckLoginName.Enabled = false;
                else
                    this.buttonCheckLoginName.Enabled = true; 
            }
            else
            {
                if (this.textBoxLoginName.Enabled && this.textBoxLoginName.Text != "禁止登录")
                {
                    this.buttonCheckLoginName.Enabled = true; 
                }
                else
                {
                    this.buttonCheckLoginName.Enabled = false;
                }
            }
        }

        /// <summary>
        /// The remaining handlers only mark the form dirty and update the save buttons, as in
        /// textBoxStaffName_TextChanged.
        /// </summary>
        private void textBoxPwd1_TextChanged(object sender, System.EventArgs e)
        {
            this.DataModified = true;
            if (this.OperatingStaffName == "")
                this.buttonSaveNew.Enabled = true;
            this.buttonSaveQuit.Enabled = true;
        }

        private void textBoxPwd2_TextChanged(object sender, System.EventArgs e)
        {
            this.DataModified = true;
            if (this.OperatingStaffName == "")
                this.buttonSaveNew.Enabled = true;
            this.buttonSaveQuit.Enabled = true;
        }

        private void textBoxID_TextChanged(object sender, System.EventArgs e)
        {
            this.DataModified = true;
            if (this.OperatingStaffName == "")
                this.buttonSaveNew.Enabled = true;
            this.buttonSaveQuit.Enabled = true;
        }

        private void comboBoxSex_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            this.DataModified = true;
            if (this.OperatingStaffName == "")
                this.buttonSaveNew.Enabled = true;
            this.buttonSaveQuit.Enabled = true;
        }

        private void textBoxTelNo_TextChanged(object sender, System.EventArgs e)
        {
            this.DataModified = true;
            if (this.OperatingStaffName == "")
                this.buttonSaveNew.Enabled = true;
            this.buttonSaveQuit.Enabled = true;
        }

        private void dateTimePickerBirthday_ValueChanged(object sender, System.EventArgs e)
        {
            this.DataModified = true;
            if (this.OperatingStaffName == "")
                this.buttonSaveNew.Enabled = true;
            this.buttonSaveQuit.Enabled = true;
        }

        private void textBoxAddress_TextChanged(object sender, System.EventArgs e)
        {
            this.DataModified = true;
            if (this.OperatingStaffName == "")
                this.buttonSaveNew.Enabled = true;
            this.buttonSaveQuit.Enabled = true;
        }

        private void richTextBoxMemo_TextChanged(object sender, System.EventArgs e)
        {
            this.DataModified = true;
            if (this.OperatingStaffName == "")
                this.buttonSaveNew.Enabled = true;
            this.buttonSaveQuit.Enabled = true;
        }

        /// <summary>
        /// Programmatic Checked assignments in GetStaffInfo also trigger these permission handlers,
        /// which is one reason callers clear DataModified after loading.
        /// </summary>
        private void checkBoxModifyPermission_CheckedChanged(object sender, System.EventArgs e)
        {
            this.DataModified = true;
            if (this.OperatingStaffName == "")
                this.buttonSaveNew.Enabled = true;
            this.buttonSaveQuit.Enabled = true;
        }

        private void checkBoxAllowSelectStaff_CheckedChanged(object sender, System.EventArgs e)
        {
            this.DataModified = true;
            if (this.OperatingStaffName == "")
                this.buttonSaveNew.Enabled = true;
            this.buttonSaveQuit.Enabled = true;
        }

        private void checkBoxAllowModifyDate_CheckedChanged(object sender, System.EventArgs e)
        {
            this.DataModified = true;
            if (this.OperatingStaffName == "")
                this.buttonSaveNew.Enabled = true;
            this.buttonSaveQuit.Enabled = true;
        }

		/// <summary> 
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Standard Windows Forms disposal: the designer's component container is released only
			// on explicit disposal, before the base Form cleans up.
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormInputStaffInfo));
            this.label4 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.checkBoxAllowModifyDate = new System.Windows.Forms.CheckBox();
            this.checkBoxAllowSelectStaff = new System.Windows.Forms.CheckBox();
            this.checkBoxModifyPermission = new System.Windows.Forms.CheckBox();
            this.buttonCheckStaffName = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.textBoxStaffName = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.textBoxPwd1 = new System.Windows.Forms.TextBox();
            this.textBoxPwd2 = new System.Windows.Forms.TextBox();
            this.comboBoxPost = new System.Windows.Forms.ComboBox();
            this.label6 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.buttonCancelQuit = new System.Windows.Forms.Button();
            this.buttonSaveNew = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.dateTimePickerBirthday = new System.Windows.Forms.DateTimePicker();
            this.label12 = new System.Windows.Forms.Label();
            this.comboBoxSex = new System.Windows.Forms.ComboBox();
            this.label11 = new System.Windows.Forms.Label();
            this.textBoxID = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.richTextBoxMemo = new System.Windows.Forms.RichTextBox();
            this.textBoxAddress = new System.Windows.Forms.TextBox();
            this.textBoxTelNo = new System.Windows.Forms.TextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.buttonSaveQuit = new System.Windows.Forms.Button();
            this.textBoxLoginName = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.buttonCheckLoginName = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(9, 76);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(65, 23);
            this.label4.TabIndex = 15;
            this.label4.Text = "登录密码";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.checkBoxAllowModifyDate);
            this.groupBox1.Controls.Add(this.checkBoxAllowSelectStaff);
            this.groupBox1.Controls.Add(this.checkBoxModifyPermission);
            this.groupBox1.Controls.Add(this.buttonCheckStaffName);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.textBoxStaffName);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.textBoxPwd1);
            this.groupBox1.Controls.Add(this.textBoxPwd2);
            this.groupBox1.Controls.Add(this.comboBoxPost);
            this.groupBox1.Controls.Add(this.label6);
            this.groupBox1.Controls.Add(this.label9);
            this.groupBox1.Location = new System.Drawing.Point(18, 27);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(427, 171);
            this.groupBox1.TabIndex = 10;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "必填信息";
            // 
            // checkBoxAllowModifyDate
            // 
            this.checkBoxAllowModifyDate.AutoSize = true;
            this.checkBoxAllowModifyDate.Location = new System.Drawing.Point(18, 148);
            this.checkBoxAllowModifyDate.Name = "checkBoxAllowModifyDate";
            this.checkBoxAllowModifyDate.Size = new System.Drawing.Size(216, 16);
            this.checkBoxAllowModifyDate.TabIndex = 74;
            this.checkBoxAllowModifyDate.Text = "允许该员工输入票据时修改业务时间";
            this.checkBoxAllowModifyDate.UseVisualStyleBackColor = true;
            this.checkBoxAllowModifyDate.CheckedChanged += new System.EventHandler(this.checkBoxAllowModifyDate_CheckedChanged);
            // 
            // checkBoxAllowSelectStaff
            // 
            this.checkBoxAllowSelectStaff.AutoSize = true;
            this.checkBoxAllowSelectStaff.Location = new System.Drawing.Point(18, 126);
            this.checkBoxAllowSelectStaff.Name = "checkBoxAllowSelectStaff";
            this.checkBoxAllowSelectStaff.Size = new System.Drawing.Size(264, 16);
            this.checkBoxAllowSelectStaff.TabIndex = 72;
            this.checkBoxAllowSelectStaff.Text = "允许该员工输入票据时指定其他员工为经手人";
            this.checkBoxAllowSelectStaff.UseVisualStyleBackColor = true;
            this.checkBoxAllowSelectStaff.CheckedChanged += new System.EventHandler(this.checkBoxAllowSelectStaff_CheckedChanged);
            // 
            // checkBoxModifyPermission
            // 
            this.checkBoxModifyPermission.AutoSize = true;
            this.checkBoxModifyPermission.Location = new System.Drawing.Point(18, 104);
            this.checkBoxModifyPermission.Name = "checkBoxModifyPermission";
            this.checkBoxModifyPermission.Size = new System.Drawing.Size(168, 16);
            this.checkBoxModifyPermission.TabIndex = 70;
            this.checkBoxModifyPermission.Text = "允许该员工修改、删除数据";
            this.checkBoxModifyPermission.UseVisualStyleBackColor = true;
            this.checkBoxModifyPermission.CheckedChanged += new System.EventHandler(this.checkBoxModifyPermission_CheckedChanged);
            // 
            // buttonCheckStaffName
            // 
            this.buttonCheckStaffName.BackColor = System.Drawing.SystemColors.Control;
            this.buttonCheckStaffName.ForeColor = System.Drawing.Color.Blue;
            this.buttonCheckStaffName.Location = new System.Drawing.Point(307, 24);
            this.buttonCheckStaffName.Name = "buttonCheckStaffName";
            this.buttonCheckStaffName.Size = new System.Drawing.Size(104, 24);
            this.buttonCheckStaffName.TabIndex = 30;
            this.buttonCheckStaffName.Text = "检查姓名重复";
            this.buttonCheckStaffName.UseVisualStyleBackColor = false;
            this.buttonCheckStaffName.Click += new System.EventHandler(this.buttonCheckStaffName_Click);
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(9, 24);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(65, 23);
            this.label2.TabIndex = 3;
            this.label2.Text = "员工姓名";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // textBoxStaffName
            // 
            this.textBoxStaffName.Location = new System.Drawing.Point(80, 25);
            this.textBoxStaffName.Name = "textBoxStaffName";
            this.textBoxStaffName.Size = new System.Drawing.Size(216, 21);
            this.textBoxStaffName.TabIndex = 20;
            this.textBoxStaffName.Enter += new System.EventHandler(this.textBoxStaffName_Enter);
            this.textBoxStaffName.Leave += new System.EventHandler(this.textBoxStaffName_Leave);
            this.textBoxStaffName.TextChanged += new System.EventHandler(this.textBoxStaffName_TextChanged);
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(216, 76);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(65, 23);
            this.label5.TabIndex = 16;
            this.label5.Text = "确认密码";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // textBoxPwd1
            // 
            this.textBoxPwd1.Location = new System.Drawing.Point(80, 77);
            this.textBoxPwd1.Name = "textBoxPwd1";
            this.textBoxPwd1.PasswordChar = '*';
            this.textBoxPwd1.Size = new System.Drawing.Size(128, 21);
            this.textBoxPwd1.TabIndex = 50;
            this.textBoxPwd1.Enter += new System.EventHandler(this.textBoxPwd1_Enter);
            this.textBoxPwd1.TextChanged += new System.EventHandler(this.textBoxPwd1_TextChanged);
            // 
            // textBoxPwd2
            // 
            this.textBoxPwd2.Location = new System.Drawing.Point(283, 77);
            this.textBoxPwd2.Name = "textBoxPwd2";
            this.textBoxPwd2.PasswordChar = '*';
            this.textBoxPwd2.Size = new System.Drawing.Size(128, 21);
            this.textBoxPwd2.TabIndex = 60;
            this.textBoxPwd2.Enter += new System.EventHandler(this.textBoxPwd2_Enter);
            this.textBoxPwd2.TextChanged += new System.EventHandler(this.textBoxPwd2_TextChanged);
            // 
            // comboBoxPost
            // 
            this.comboBoxPost.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxPost.FormattingEnabled = true;
            this.comboBoxPost.Items.AddRange(new object[] {
            "尚未设置岗位",
            "管理员",
            "售货员"});
            this.comboBoxPost.Location = new System.Drawing.Point(80, 51);
            this.comboBoxPost.Name = "comboBoxPost";
            this.comboBoxPost.Size = new System.Drawing.Size(106, 20);
            this.comboBoxPost.TabIndex = 40;
            this.comboBoxPost.SelectedIndexChanged += new System.EventHandler(this.comboBoxPost_SelectedIndexChanged);
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(9, 50);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(65, 23);
            this.label6.TabIndex = 19;
            this.label6.Text = "岗位";
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label9
            // 
            this.label9.Location = new System.Drawing.Point(192, 53);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(224, 16);
            this.label9.TabIndex = 20;
            this.label9.Text = "选择“尚未设置岗位”的员工不能登录。";
            this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // buttonCancelQuit
            // 
            this.buttonCancelQuit.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancelQuit.Location = new System.Drawing.Point(306, 391);
            this.buttonCancelQuit.Name = "buttonCancelQuit";
            this.buttonCancelQuit.Size = new System.Drawing.Size(93, 23);
            this.buttonCancelQuit.TabIndex = 170;
            this.buttonCancelQuit.Text = "放弃并退出";
            this.buttonCancelQuit.Click += new System.EventHandler(this.buttonCancelQuit_Click);
            // 
            // buttonSaveNew
            // 
            this.buttonSaveNew.BackColor = System.Drawing.SystemColors.Control;
            this.buttonSaveNew.Location = new System.Drawing.Point(66, 391);
            this.buttonSaveNew.Name = "buttonSaveNew";
            this.buttonSaveNew.Size = new System.Drawing.Size(93, 23);
            this.buttonSaveNew.TabIndex = 150;
            this.buttonSaveNew.Text = "保存并新增";
            this.buttonSaveNew.UseVisualStyleBackColor = false;
            this.buttonSaveNew.Click += new System.EventHandler(this.buttonSaveNew_Click);
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.SystemColors.Control;
            this.label1.Location = new System.Drawing.Point(186, 3);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(100, 23);
            this.label1.TabIndex = 30;
            this.label1.Text = "员工基本信息";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.dateTimePickerBirthday);
            this.groupBox2.Controls.Add(this.label12);
            this.groupBox2.Controls.Add(this.comboBoxSex);
            this.groupBox2.Controls.Add(this.label11);
            this.groupBox2.Controls.Add(this.textBoxID);
            this.groupBox2.Controls.Add(this.label7);
            this.groupBox2.Controls.Add(this.richTextBoxMemo);
            this.groupBox2.Controls.Add(this.textBoxAddress);
            this.groupBox2.Controls.Add(this.textBoxTelNo);
            this.groupBox2.Controls.Add(this.label13);
            this.groupBox2.Controls.Add(this.label10);
            this.groupBox2.Controls.Add(this.label8);
            this.groupBox2.Location = new System.Drawing.Point(18, 204);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(427, 173);
            this.groupBox2.TabIndex = 80;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "选填信息";
            // 
            // dateTimePickerBirthday
            // 
            this.dateTimePickerBirthday.Location = new System.Drawing.Point(295, 43);
            this.dateTimePickerBirthday.Name = "dateTimePickerBirthday";
            this.dateTimePickerBirthday.Size = new System.Drawing.Size(116, 21);
            this.dateTimePickerBirthday.TabIndex = 120;
            this.dateTimePickerBirthday.ValueChanged += new System.EventHandler(this.dateTimePickerBirthday_ValueChanged);
            // 
            // label12
            // 
            this.label12.Location = new System.Drawing.Point(256, 42);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(32, 23);
            this.label12.TabIndex = 23;
            this.label12.Text = "生日";
            this.label12.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // comboBoxSex
            // 
            this.comboBoxSex.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxSex.FormattingEnabled = true;
            this.comboBoxSex.Items.AddRange(new object[] {
            "尚未设置",
            "男",
            "女"});
            this.comboBoxSex.Location = new System.Drawing.Point(333, 16);
            this.comboBoxSex.Name = "comboBoxSex";
            this.comboBoxSex.Size = new System.Drawing.Size(78, 20);
            this.comboBoxSex.TabIndex = 100;
            this.comboBoxSex.SelectedIndexChanged += new System.EventHandler(this.comboBoxSex_SelectedIndexChanged);
            // 
            // label11
            // 
            this.label11.Location = new System.Drawing.Point(289, 15);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(40, 23);
            this.label11.TabIndex = 22;
            this.label11.Text = "性别";
            this.label11.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // textBoxID
            // 
            this.textBoxID.Location = new System.Drawing.Point(80, 16);
            this.textBoxID.Name = "textBoxID";
            this.textBoxID.Size = new System.Drawing.Size(201, 21);
            this.textBoxID.TabIndex = 90;
            this.textBoxID.TextChanged += new System.EventHandler(this.textBoxID_TextChanged);
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(8, 15);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(65, 23);
            this.label7.TabIndex = 21;
            this.label7.Text = "身份证号";
            this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // richTextBoxMemo
            // 
            this.richTextBoxMemo.Location = new System.Drawing.Point(80, 97);
            this.richTextBoxMemo.Name = "richTextBoxMemo";
            this.richTextBoxMemo.Size = new System.Drawing.Size(331, 61);
            this.richTextBoxMemo.TabIndex = 140;
            this.richTextBoxMemo.Text = "";
            this.richTextBoxMemo.TextChanged += new System.EventHandler(this.richTextBoxMemo_TextChanged);
            // 
            // textBoxAddress
            // 
            this.textBoxAddress.Location = new System.Drawing.Point(80, 70);
            this.textBoxAddress.Name = "textBoxAddress";
            this.textBoxAddress.Size = new System.Drawing.Size(331, 21);
            this.textBoxAddress.TabIndex = 130;
            this.textBoxAddress.TextChanged += new System.EventHandler(this.textBoxAddress_TextChanged);
            // 
            // textBoxTelNo
            // 
            this.textBoxTelNo.Location = new System.Drawing.Point(80, 43);
            this.textBoxTelNo.Name = "textBoxTelNo";
            this.textBoxTelNo.Size = new System.Drawing.Size(168, 21);
            this.textBoxTelNo.TabIndex = 110;
            this.textBoxTelNo.TextChanged += new System.EventHandler(this.textBoxTelNo_TextChanged);
            // 
            // label13
            // 
            this.label13.Location = new System.Drawing.Point(8, 97);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(65, 23);
            this.label13.TabIndex = 14;
            this.label13.Text = "说明";
            this.label13.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label10
            // 
            this.label10.Location = new System.Drawing.Point(8, 69);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(65, 23);
            this.label10.TabIndex = 11;
            this.label10.Text = "地址";
            this.label10.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label8
            // 
            this.label8.Location = new System.Drawing.Point(8, 42);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(65, 23);
            this.label8.TabIndex = 9;
            this.label8.Text = "联系电话";
            this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // buttonSaveQuit
            // 
            this.buttonSaveQuit.Location = new System.Drawing.Point(186, 391);
            this.buttonSaveQuit.Name = "buttonSaveQuit";
            this.buttonSaveQuit.Size = new System.Drawing.Size(93, 23);
            this.buttonSaveQuit.TabIndex = 160;
            this.buttonSaveQuit.Text = "保存并退出";
            this.buttonSaveQuit.Click += new System.EventHandler(this.buttonSaveQuit_Click);
            // 
            // textBoxLoginName
            // 
            this.textBoxLoginName.Location = new System.Drawing.Point(98, 415);
            this.textBoxLoginName.Name = "textBoxLoginName";
            this.textBoxLoginName.Size = new System.Drawing.Size(216, 21);
            this.textBoxLoginName.TabIndex = 9;
            this.textBoxLoginName.Visible = false;
            this.textBoxLoginName.Leave += new System.EventHandler(this.textBoxLoginName_Leave);
            this.textBoxLoginName.EnabledChanged += new System.EventHandler(this.textBoxLoginName_EnabledChanged);
            this.textBoxLoginName.TextChanged += new System.EventHandler(this.textBoxLoginName_TextChanged);
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(32, 415);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(65, 23);
            this.label3.TabIndex = 4;
            this.label3.Text = "登录名称";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label3.Visible = false;
            // 
            // buttonCheckLoginName
            // 
            this.buttonCheckLoginName.BackColor = System.Drawing.SystemColors.Control;
            this.buttonCheckLoginName.ForeColor = System.Drawing.Color.Blue;
            this.buttonCheckLoginName.Location = new System.Drawing.Point(325, 415);
            this.buttonCheckLoginName.Name = "buttonCheckLoginName";
            this.buttonCheckLoginName.Size = new System.Drawing.Size(104, 24);
            this.buttonCheckLoginName.TabIndex = 11;
            this.buttonCheckLoginName.Text = "检查登录名重复";
            this.buttonCheckLoginName.UseVisualStyleBackColor = false;
            this.buttonCheckLoginName.Visible = false;
            this.buttonCheckLoginName.Click += new System.EventHandler(this.buttonCheckLoginName_Click);
            // 
            // FormInputStaffInfo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancelQuit;
            this.ClientSize = new System.Drawing.Size(462, 427);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.buttonCheckLoginName);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.buttonCancelQuit);
            this.Controls.Add(this.buttonSaveNew);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.textBoxLoginName);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.buttonSaveQuit);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormInputStaffInfo";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "新增员工信息";
            this.Activated += new System.EventHandler(this.FormInputStaffInfo_Activated);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormInputStaffInfo_FormClosing);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormInputStaffInfo_KeyDown);
            this.Load += new System.EventHandler(this.FormInputStaffInfo_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion
    }
}
