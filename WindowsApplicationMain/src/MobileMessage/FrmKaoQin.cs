/*
 * Lets the user maintain the attendance SMS settings: whether the service is on, whether this
 * computer does the attendance, the receiving phone numbers, and which staff each phone covers.
 * The first Activated event runs initForm, which copies the shared FormMain parameters into
 * phoneArray, the radio buttons and staffPhoneDT, a table with one row per staff/phone pair.
 * Selecting a phone rebuilds the two staff lists from staffPhoneDT, and the move buttons then edit
 * both the lists and the table for the phone at currentOperatingIndex. Save writes the service
 * state, then the bind state if it changed, then the per-staff phone lists, and closing with
 * unsaved edits offers to save first.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;

namespace WindowsApplicationMain.MobileMessage
{
    /// <summary>
    /// 考勤手机设置
    /// </summary>
    public partial class FrmKaoQin : Form
    {
        #region 窗体变量声明...
        /// <summary>
        /// Activated fires each time the form regains focus, so this flag limits initForm to the
        /// first activation; a second run would add the phones again and re-add the table columns,
        /// which DataTable rejects as duplicate names.
        /// </summary>
        private bool isFirstActived = true;
        /// <summary>
        /// All staff names in load order; listBoxAllStaff is rebuilt from it, and save writes staff
        /// rows in this order.
        /// </summary>
        private ArrayList staffNameArray = new ArrayList();
        /// <summary>
        /// Phone numbers kept at the same indices as listBoxPhone.Items; every insert or remove is
        /// done on both, so an index into one is valid in the other.
        /// </summary>
        private ArrayList phoneArray = new ArrayList();
        /// <summary>
        /// Index of the phone whose staff are shown, -1 when none is selected; each phone and staff
        /// edit handler checks it before indexing phoneArray.
        /// </summary>
        private int currentOperatingIndex = -1;
        private bool isStart;
        /// <summary>
        /// One row per staff/phone pair (columns staffName and phoneID, added in initForm); a staff
        /// member covered by two phones has two rows.
        /// </summary>
        private DataTable staffPhoneDT = new DataTable();
        /// <summary>
        /// Bind state as loaded; save writes the bind setting only when radioButtonBindYes differs
        /// from it.
        /// </summary>
        private bool isBind;
        /// <summary>
        /// Set by any user edit; decides whether Save writes anything and whether closing asks to
        /// save.
        /// </summary>
        private bool isModified;
        /// <summary>
        /// True while code itself changes radio buttons or the phone list, so their change handlers
        /// neither mark the form modified nor rebuild the staff lists.
        /// </summary>
        private bool isManual;
        /// <summary>
        /// Set by phone and staff edits; decides whether Save rewrites the per-staff phone lists.
        /// </summary>
        private bool isModifiedKQStaff;
        /// <summary>
        /// Cleared before the edit dialog opens and read after it closes; a non-empty value is
        /// taken as the replacement number.
        /// </summary>
        public string editedPhoneID = "";
        #endregion

        #region 窗体设计器生成代码
        public FrmKaoQin()
        {
            InitializeComponent();
        }
        /// <summary>
        /// 资源清理。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region 窗体加载、激活...
        private void FrmKaoQin_Load(object sender, EventArgs e)
        {

        }
        private void FrmKaoQin_Activated(object sender, EventArgs e)
        {
            // Loading on first activation rather than in Load means the form is already shown when
            // load errors are reported.
            if (isFirstActived)
            {
                isFirstActived = false;
                initForm();
            }
        }
        #endregion

        #region 窗体初始化...
        /// <summary>
        /// 窗体初始化
        /// </summary>
        private void initForm()
        {
            // Filled by the load calls and shown in the failure message.
            string err = "";
            //1)加载(是否开通)短信服务状态
            if (FormMain.mobileMessageParameter.KQMessageState)//开通短信服务
            {
                isStart = true;

                // isManual keeps the CheckedChanged handlers from treating the loaded state as a
                // user edit.
                isManual = true;
                radioButtonStart.Checked = true;
                radioButtonStop.Checked = false;
                isManual = false;

                // RemoveEmptyEntries drops blanks, so an empty stored string gives an empty list;
                // each number goes into phoneArray and listBoxPhone at the same index. Both
                // branches load the phones the same way; only the radio state differs.
                string[] phoneIDS = FormMain.mobileMessageParameter.KQPhoneIDS.Split(FormMain.mobileMessage.splitChar, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < phoneIDS.Length; i++)
                {
                    phoneArray.Add(phoneIDS[i]);
                    listBoxPhone.Items.Add(phoneIDS[i]);
                }
            }
            else//不开通短信服务
            {
                isStart = false;

                isManual = true;
                radioButtonStart.Checked = false;
                radioButtonStop.Checked = true;
                isManual = false;

                string[] phoneIDS = FormMain.mobileMessageParameter.KQPhoneIDS.Split(FormMain.mobileMessage.splitChar, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < phoneIDS.Length; i++)
                {
                    phoneArray.Add(phoneIDS[i]);
                    listBoxPhone.Items.Add(phoneIDS[i]);
                }
            }
            //2)加载(考勤机指定)绑定本机的配置状态
            if (FormMain.mobileMessageParameter.KQBindThisComputer)
            {
                isBind = true;
                isManual = true;
                // Checking Yes unchecks No automatically because both sit in groupBox3.
                radioButtonBindYes.Checked = true;
                isManual = false;
            }
            else
            {
                isBind = false;
                isManual = true;
                // No keeps the Checked state set in the designer.
                radioButtonBindYes.Checked = false;
                isManual = false;
            }

            // The columns must exist before rows are added and before a phone is selected, since
            // the selection handler filters on phoneID.
            staffPhoneDT.Columns.Add("staffName", System.Type.GetType("System.String"));
            staffPhoneDT.Columns.Add("phoneID", System.Type.GetType("System.String"));
            //3)加载员工姓名
            if(FormMain.Staff.Load(ref err))
            {
                // Only the 员工姓名 column is kept; staff are matched by name everywhere else.
                for(int i=0;i<FormMain.Staff.StaffListDS.Tables[0].Rows.Count;i++)
                {
                    staffNameArray.Add(FormMain.Staff.StaffListDS.Tables[0].Rows[i]["员工姓名"]);
                }
                refreshListBoxAllStaff();
                //4)加载 要考勤的员工设置
                if (FormMain.mobileMessageParameter.loadKQStaff(ref err))
                {
                    for (int i = 0; i < FormMain.mobileMessageParameter.KQStaffDS.Tables[0].Rows.Count; i++)
                    {
                        string st = FormMain.mobileMessageParameter.KQStaffDS.Tables[0].Rows[i]["员工姓名"].ToString();
                        // Split here keeps empty pieces, hence the check below: "A<sep><sep>B"
                        // gives three pieces, the middle one is skipped and two rows are added.
                        string[] phones = FormMain.mobileMessageParameter.KQStaffDS.Tables[0].Rows[i]["考勤手机"].ToString().Split(FormMain.mobileMessage.splitChar);
                        for (int j = 0; j < phones.Length; j++)
                        {
                            if (phones[j] != "")
                            {
                                DataRow dr = staffPhoneDT.NewRow();
                                dr["staffName"] = st;
                                dr["phoneID"] = phones[j];
                                staffPhoneDT.Rows.Add(dr);
                            }
                        }
                    }
                    if (phoneArray.Count > 0)
                    {
                        // Selecting the first phone fires listBoxPhone_SelectedIndexChanged
                        // (isManual is false), which sets currentOperatingIndex, fills both staff
                        // lists and enables the buttons; it must follow the table fill.
                        this.listBoxPhone.SetSelected(0, true);
                    }
                }
                else
                {
                    // No edit has been flagged yet, so the Close below closes without the save
                    // prompt.
                    MessageBox.Show(this, "加载失败!\n" + err, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    this.Close();
                }
            }
            else
            {
                MessageBox.Show(this, "加载失败!\n" + err, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                this.Close();
            }

        }
        /// <summary>
        /// 刷新ListBoxAllStaff
        /// </summary>
        private void refreshListBoxAllStaff()
        {
            listBoxAllStaff.Items.Clear();
            for (int i = 0; i < staffNameArray.Count; i++)
            {
                listBoxAllStaff.Items.Add(staffNameArray[i]);
            }
            if (listBoxAllStaff.Items.Count > 0)
            {
                // Preselecting the first name lets "<" work without a click.
                this.listBoxAllStaff.SetSelected(0, true);
            }
        }
        #endregion

        #region 短信设置...
        private void btAddPhone_Click(object sender, EventArgs e)
        {
            // The flags are set before the checks, so even a rejected attempt makes Save rewrite
            // the settings.
            isModified = true;
            isModifiedKQStaff = true;
            // At most 30 receiving phones are allowed.
            if(listBoxPhone.Items.Count >= 30)
            {
                MessageBox.Show(this,"您所输入的短信接收手机数量达到限额,请先删除不使用的手机号码!","提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
                return;
            }
            if (ClassLibraryCommon.ClassData.IsValidMobilePhoneID(textBoxPhoneID.Text))
            {
                int index = this.isExistedPhoneID(textBoxPhoneID.Text);
                if (index < 0)
                {
                    // New numbers go to the top of both lists; SetSelected(0) fires the selection
                    // handler, making the new phone current with no staff assigned.
                    phoneArray.Insert(0, textBoxPhoneID.Text);
                    listBoxPhone.Items.Insert(0, textBoxPhoneID.Text);
                    listBoxPhone.SetSelected(0, true);
                    textBoxPhoneID.Text = "";
                }
                else
                {
                    // A duplicate is not added; the input is highlighted and the existing entry
                    // selected.
                    textBoxPhoneID.Select();
                    textBoxPhoneID.SelectAll();
                    MessageBox.Show(this, "您所输入的短信接收号码已经存在!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    listBoxPhone.SetSelected(index, true);
                }
            }
            else
            {
                MessageBox.Show(this, "您所输入的短信接收号码非法.\n请输入11位手机号或106+区号+小灵通号码!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }
        /// <summary>
        /// 判断ListBoxPhone内是否已经存在此号码,结果值为<0,为不存在
        /// </summary>
        /// <param name="phoneID">手机号码</param>
        /// <returns>返回位置</returns>
        public int isExistedPhoneID(string phoneID)
        {
            // Linear search with exact string comparison, no trimming; returns the first matching
            // index into phoneArray, or -1.
            int index = -1;
            for (int i = 0; i < phoneArray.Count; i++)
            {
                if (phoneID == phoneArray[i].ToString())
                {
                    index = i;
                    break;
                }
            }
            return index;
        }
        private void btEditPhone_Click(object sender, EventArgs e)
        {
            isModified = true;
            isModifiedKQStaff = true;
            // Kept in i so the same position is used for every step below.
            int i = currentOperatingIndex;
            if (currentOperatingIndex >= 0)
            {
                string phoneID = phoneArray[currentOperatingIndex].ToString();
                FrmPhoneIDEdit frm = new FrmPhoneIDEdit(this, phoneID);
                editedPhoneID = "";
                frm.ShowDialog();
                // An empty value means the dialog gave no new number, and nothing changes.
                if (this.editedPhoneID != "")
                {
                    // Every pair that used the old number is moved to the new one, so staff
                    // assignments follow the edited number.
                    for (int j = 0; j < staffPhoneDT.Rows.Count; j++)
                    {
                        if (staffPhoneDT.Rows[j]["phoneID"].ToString() == phoneID)
                        {
                            staffPhoneDT.Rows[j]["phoneID"] = editedPhoneID;
                        }
                    }
                    phoneArray.RemoveAt(i);
                    phoneArray.Insert(i, editedPhoneID);
                    // isManual stops RemoveAt, Insert and SetSelected from running the selection
                    // handler, which would reset currentOperatingIndex and rebuild the staff
                    // lists; the lists stay valid because only the number changed.
                    isManual = true;
                    listBoxPhone.Items.RemoveAt(i);
                    listBoxPhone.Items.Insert(i, editedPhoneID);
                    listBoxPhone.SetSelected(i, true);
                    isManual = false;
                }
            }
        }
        
        private void btDelPhone_Click(object sender, EventArgs e)
        {
            isModified = true;
            isModifiedKQStaff = true;
            if (currentOperatingIndex >= 0)
            {
                // Removes every pair using this phone; Select returns an array, so removing rows
                // inside the loop does not disturb it.
                DataRow[] drs = staffPhoneDT.Select("phoneID='" + phoneArray[currentOperatingIndex].ToString() + "'");
                for (int i = 0; i < drs.Length; i++)//删除对应教师的设置
                {
                    staffPhoneDT.Rows.Remove(drs[i]);
                }
                phoneArray.RemoveAt(currentOperatingIndex);
                listBoxPhone.Items.RemoveAt(currentOperatingIndex);
                // Selecting the first remaining phone refreshes the staff lists through the
                // selection handler; with no phones left they are reset here.
                if (listBoxPhone.Items.Count > 0)
                {
                    listBoxPhone.SetSelected(0, true);
                }
                else
                {
                    listBoxKQStaff.Items.Clear();
                    refreshListBoxAllStaff();
                }
            }
        }
        #endregion

        #region 考勤员工...
        private void btMinusKQone_Click(object sender, EventArgs e)
        {
            isModified = true;
            isModifiedKQStaff = true;
            if (currentOperatingIndex >= 0 && listBoxKQStaff.SelectedIndex >= 0)
            {
                // Apostrophes in the name are doubled, as a DataTable filter expression requires
                // inside quoted strings.
                string selectStr = "staffName='" + listBoxKQStaff.SelectedItem.ToString().Replace("'", "''")
                    + "' and phoneID='" + phoneArray[currentOperatingIndex].ToString() + "'";
                DataRow[] drs = staffPhoneDT.Select(selectStr);
                // Only the first match is removed; the move buttons create one pair per
                // staff/phone.
                if (drs.Length > 0)
                {
                    staffPhoneDT.Rows.Remove(drs[0]);
                }
                // SelectedItem and SelectedIndex are read before RemoveAt changes the selection;
                // the name is appended at the end of the all-staff list until the next refresh.
                listBoxAllStaff.Items.Add(listBoxKQStaff.SelectedItem);
                listBoxKQStaff.Items.RemoveAt(listBoxKQStaff.SelectedIndex);
                if (listBoxKQStaff.Items.Count > 0)
                {
                    listBoxKQStaff.SetSelected(0, true);
                }
            }
        }

        private void btAddKQone_Click(object sender, EventArgs e)
        {
            isModified = true;
            isModifiedKQStaff = true;
            if (currentOperatingIndex >= 0 && listBoxAllStaff.SelectedIndex >= 0)
            {
                DataRow dr = staffPhoneDT.NewRow();
                dr["staffName"] = listBoxAllStaff.SelectedItem;
                dr["phoneID"] = phoneArray[currentOperatingIndex];
                staffPhoneDT.Rows.Add(dr);
                // Added to the left list before being removed from the right one, while
                // SelectedItem still refers to it.
                listBoxKQStaff.Items.Add(listBoxAllStaff.SelectedItem);
                listBoxAllStaff.Items.RemoveAt(listBoxAllStaff.SelectedIndex);
                if (listBoxAllStaff.Items.Count > 0)
                {
                    listBoxAllStaff.SetSelected(0, true);
                }
            }
        }

        private void btMinusKQall_Click(object sender, EventArgs e)
        {
            isModified = true;
            isModifiedKQStaff = true;
            // Only acts when the current phone has staff.
            if (currentOperatingIndex >= 0 && listBoxKQStaff.Items.Count > 0)
            {
                DataRow[] drs = staffPhoneDT.Select("phoneID='" + phoneArray[currentOperatingIndex].ToString() + "'");
                for (int i = 0; i < drs.Length; i++)//删除对应教师的设置
                {
                    staffPhoneDT.Rows.Remove(drs[i]);
                }
                listBoxKQStaff.Items.Clear();

                // With no staff left on this phone, every name belongs in the all-staff list, so
                // it is rebuilt from staffNameArray.
                refreshListBoxAllStaff();
            }
        }

        private void btAddKQall_Click(object sender, EventArgs e)
        {
            isModified = true;
            isModifiedKQStaff = true;
            if (currentOperatingIndex >= 0)
            {
                // Every name now in the all-staff list, which shows the names not yet paired with
                // this phone, is paired with it.
                for (int i = 0; i < listBoxAllStaff.Items.Count; i++)
                {
                    DataRow dr = staffPhoneDT.NewRow();
                    dr["staffName"] = listBoxAllStaff.Items[i];
                    dr["phoneID"] = phoneArray[currentOperatingIndex];
                    staffPhoneDT.Rows.Add(dr);
                    listBoxKQStaff.Items.Add(listBoxAllStaff.Items[i]);
                }
                // Cleared once after the loop, so item indices stay stable while looping.
                listBoxAllStaff.Items.Clear();
            }
        }


        #endregion

        #region 帮助、取消、保存...
        private void btSave_Click(object sender, EventArgs e)
        {
            // With no edits, Save simply closes.
            if (isModified)
            {
                string err = "";
                bool successed = true;
                // Each later step runs only if the earlier ones succeeded.
                successed = saveKQState(ref err);
                if (successed)
                {
                    // The bind setting is written only if it differs from the loaded value.
                    if (isBind != this.radioButtonBindYes.Checked)
                    {
                        successed = saveBindState(ref err);
                    }
                    if (successed&&isModifiedKQStaff)
                    {
                        if (successed)
                        {
                            successed = saveKQStaffInfo(ref err);
                        }
                    }
                }
                if (successed)
                {
                    // Flags are cleared before Close so FormClosing does not ask to save again.
                    isModified = false;
                    isModifiedKQStaff = false;
                    this.Close();
                }
                else
                {
                    // On failure the form stays open with its flags set, so the edits can be
                    // retried.
                    MessageBox.Show(this, "错误代码：0703021704。保存失败!\n" + err, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            else
            {
                this.Close();
            }
        }
        /// <summary>
        /// 保存(是否开通)短信服务状态
        /// </summary>
        /// <param name="errString">错误信息</param>
        /// <returns>结果(true为保存成功)</returns>
        private bool saveKQState(ref string errString)
        {
            bool successed = false;
            string phoneIDString = "";
            // Joins the numbers with the first split character: ["A","B","C"] gives
            // "A<sep>B<sep>C", one number gives "A" and none gives "".
            for (int i = 0; i < phoneArray.Count - 1; i++)
            {
                phoneIDString = phoneIDString + phoneArray[i].ToString() + FormMain.mobileMessage.splitChar[0].ToString();
            }
            if (phoneArray.Count > 0)
            {
                phoneIDString = phoneIDString + phoneArray[phoneArray.Count - 1].ToString();
            }
            // The service state follows radioButtonStart; the same number string is saved in both
            // cases and copied into the shared parameters.
            if (radioButtonStart.Checked)
            {
                successed = FormMain.mobileMessageParameter.saveMessageState("考勤短信", "开通", phoneIDString,ref errString);
                FormMain.mobileMessageParameter.KQMessageState = true;
                FormMain.mobileMessageParameter.KQPhoneIDS = phoneIDString;
            }
            else
            {
                successed = FormMain.mobileMessageParameter.saveMessageState("考勤短信", "未开通", phoneIDString, ref errString);
                FormMain.mobileMessageParameter.KQMessageState = false;
                FormMain.mobileMessageParameter.KQPhoneIDS = phoneIDString;
            }
            return successed;
        }
        /// <summary>
        /// 保存(考勤机指定)绑定本机的配置状态
        /// </summary>
        /// <param name="errString">错误信息</param>
        /// <returns>结果(true为保存成功)</returns>
        private bool saveBindState(ref string errString)
        {
            bool successed = false;
            // The shared KQBindThisComputer is changed only after the save succeeds.
            if (this.radioButtonBindYes.Checked)
            {
                successed = FormMain.mobileMessageParameter.saveBindComputerS(true, ref errString);
                if (successed)
                {
                    FormMain.mobileMessageParameter.KQBindThisComputer = true;
                }
            }
            else
            {
                successed = FormMain.mobileMessageParameter.saveBindComputerS(false, ref errString);
                if (successed)
                {
                    FormMain.mobileMessageParameter.KQBindThisComputer = false;
                }
            }
            return successed;
        }
        /// <summary>
        /// 保存考勤员工相关信息
        /// </summary>
        /// <param name="errString">错误信息</param>
        /// <returns>执行保存结果(为true时保存成功)</returns>
        private bool saveKQStaffInfo(ref string errString)
        {
            bool successed = false;
            string st="";//员工姓名
            string phoneIDString;//设有考勤信息的电话号码
            DataRow[] drs;
            // Clone copies the columns but no rows.
            DataTable dt = this.staffPhoneDT.Clone();
            // KQStaffDS is rebuilt to match what is saved, in the 员工姓名/考勤手机 form that initForm
            // reads.
            FormMain.mobileMessageParameter.KQStaffDS.Tables[0].Rows.Clear();
            ClassLibraryUserInfo.ClassUserInfo ui = new ClassLibraryUserInfo.ClassUserInfo(FormMain.SystemParameter.UserInfoString);
            // Staff with no pair are left out, and pairs whose name is not in staffNameArray are
            // not written.
            for (int i = 0; i < staffNameArray.Count; i++)
            {
                st = staffNameArray[i].ToString();
                drs = this.staffPhoneDT.Select("staffName='" + st.Replace("'", "''") + "'");
                if (drs.Length > 0)
                {
                    phoneIDString = "";
                    // Joins this staff member's phones: pairs (S1,A) and (S1,B) give one row S1 /
                    // "A<sep>B", which initForm splits back into two pairs.
                    for (int j = 0; j < drs.Length - 1; j++)
                    {
                        phoneIDString = phoneIDString + drs[j]["phoneID"].ToString() + FormMain.mobileMessage.splitChar[0].ToString();
                    }
                    phoneIDString = phoneIDString + drs[drs.Length - 1]["phoneID"].ToString();
                    DataRow dr= dt.NewRow();
                    dr["staffName"]=st;
                    dr["phoneID"]=phoneIDString;
                    dt.Rows.Add(dr);
                    DataRow dr2 = FormMain.mobileMessageParameter.KQStaffDS.Tables[0].NewRow();
                    // The user number comes from a ClassUserInfo built from
                    // SystemParameter.UserInfoString.
                    dr2["用户编号"] = ui.UserID;
                    dr2["员工姓名"] = st;
                    dr2["考勤手机"] = phoneIDString;
                    FormMain.mobileMessageParameter.KQStaffDS.Tables[0].Rows.Add(dr2);
                }
            }
            DataSet ds = new DataSet();
            ds.Tables.Add(dt);
            successed = FormMain.mobileMessageParameter.saveKQStaffInfo(ds, ref errString);

            return successed;
        }
        /// <summary>
        /// 显示帮助
        /// </summary>
        private void btHelp_Click(object sender, EventArgs e)
        {
            MessageBox.Show("帮助文档正在制作中，请随时关注远帆网站。");
        }
        private void btClose_Click(object sender, EventArgs e)
        {
            // Close runs FormClosing, which asks to save when there are edits; btClose is also the
            // CancelButton, so Escape does the same.
            this.Close();
        }
        #endregion

        #region 事件...
        private void radioButtonStart_CheckedChanged(object sender, EventArgs e)
        {
            // User clicks only: mark the change and keep Stop as the opposite of Start.
            if (!isManual)
            {
                isModified = true;
                this.radioButtonStop.Checked = !this.radioButtonStart.Checked;
            }
        }
        /// <summary>
        /// Left empty: clicking Stop also unchecks Start, and Start's handler records the change.
        /// </summary>
        private void radioButtonStop_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void radioButtonBindYes_CheckStateChanged(object sender, EventArgs e)
        {
            if (!isManual)
            {
                isModified = true;
            }
        }

        private void FrmKaoQin_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Asks only when something was edited; answering No closes without saving.
            if (isModified || isModifiedKQStaff)
            {
                if (MessageBox.Show("是否保存当前更改?", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Information) == DialogResult.Yes)
                {
                    // btSave_Click clears isModified on success; if it is still set the save
                    // failed and its message was shown, so closing is cancelled to keep the edits.
                    this.btSave_Click(sender, e);
                    if (isModified)
                    {
                        e.Cancel = true;
                    }
                }
            }
        }

        private void listBoxPhone_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Skipped while code changes the list itself.
            if (!isManual)
            {
                // Both staff lists are rebuilt from scratch for the newly selected phone.
                listBoxKQStaff.Items.Clear();
                refreshListBoxAllStaff();
                currentOperatingIndex = listBoxPhone.SelectedIndex;
                if (currentOperatingIndex >= 0)
                {
                    string phone = listBoxPhone.SelectedItem.ToString();
                    // Names paired with this phone go to the left list and are removed from the
                    // all-staff list, so each name shows in only one of the two.
                    DataRow[] drs = staffPhoneDT.Select("phoneID='" + phone + "'");
                    for (int i = 0; i < drs.Length; i++)
                    {
                        listBoxKQStaff.Items.Add(drs[i]["staffName"]);
                        this.removeFromListBoxAllStaffg(drs[i]["staffName"].ToString());
                    }

                    // The edit buttons are usable only while a phone is selected.
                    btAddKQall.Enabled = true;
                    btAddKQone.Enabled = true;
                    btMinusKQall.Enabled = true;
                    btMinusKQone.Enabled = true;
                    btEditPhone.Enabled = true;
                    btDelPhone.Enabled = true;
                }
                else
                {
                    btAddKQall.Enabled = false;
                    btAddKQone.Enabled = false;
                    btMinusKQall.Enabled = false;
                    btMinusKQone.Enabled = false;
                    btEditPhone.Enabled = false;
                    btDelPhone.Enabled = false;
                }
            }
        }
        /// <summary>
        /// 移除ListBoxAllStaff中对应的姓名项
        /// </summary>
        /// <param name="staffName"></param>
        private void removeFromListBoxAllStaffg(string staffName)
        {
            // Removes the first exact match; a name not in the list changes nothing.
            int index = -1;
            for (int i = 0; i < listBoxAllStaff.Items.Count; i++)
            {
                if (listBoxAllStaff.Items[i].ToString() == staffName)
                {
                    index = i;
                    break;
                }
            }
            if (index >= 0)
            {
                listBoxAllStaff.Items.RemoveAt(index);
            }
        }

        

        private void radioButtonBindYes_CheckedChanged(object sender, EventArgs e)
        {
            // User clicks only: keeps No opposite to Yes. Setting the partner to the value it
            // already has raises no further event, so the pair settles after one extra call.
            if (!isManual)
            {
                isModified = true;
                this.radioButtonBindNo.Checked = !this.radioButtonBindYes.Checked;
            }
        }

        private void radioButtonBindNo_CheckedChanged(object sender, EventArgs e)
        {
            if (!isManual)
            {
                // Marking modified here is enough; Save compares the Yes radio with isBind before
                // writing.
                isModified = true;
                this.radioButtonBindYes.Checked = !this.radioButtonBindNo.Checked;
            }
        }


        #endregion

    }

}
