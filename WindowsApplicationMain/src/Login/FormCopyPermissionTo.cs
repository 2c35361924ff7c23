/*
 * Lets the user pick one employee from a drop-down filled by the shared FormMain.Staff object and
 * hands the result back through the static FormMain.ChoosedStaffName. On load the list is filled,
 * the first entry is selected and the shared name is cleared. Leaving the drop-down runs a length
 * check and FormMain.Staff.UpdateList, and on failure keeps focus there. OK stores the trimmed
 * text unless it is a placeholder, and Cancel stores an empty name. A hidden "..." button opens
 * the staff dialog in "选择" mode, reloads the list and selects the name that dialog left in the
 * shared field.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ClassLibraryCommon;

namespace WindowsApplicationMain.Login
{
    /// <summary>
    /// Dialog that picks the target employee for a permission copy and returns the name through
    /// FormMain.ChoosedStaffName, which is empty when no employee was chosen.
    /// </summary>
    public class FormCopyPermissionTo : Form
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label labelTip;
        private System.Windows.Forms.Button buttonManagementStaff;
        private System.Windows.Forms.ComboBox comboBoxStaff;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;

        #region "========== 窗体构造 =========="
        public FormCopyPermissionTo()
        {
            InitializeComponent();
        }
        #endregion
        #region "========== 窗体事件 =========="
        private void FormCopyPermissionTo_Load(object sender, EventArgs e)
        {
            //提取提示信息
            this.labelTip.Text = "    请您在下面的列表中选择想要复制到的员工姓名，即目标员工的姓名。";

            //装载员工信息列表
            LoadStaffList();

            //复位所选员工姓名及所选员工数据行号
            if (this.comboBoxStaff.Items.Count > 0)
            {
                // Gives the dialog a default choice; with an empty list nothing is selected and
                // the text stays empty.
                this.comboBoxStaff.SelectedIndex = 0;
            }
            // Clear the shared name so a value left by an earlier dialog is not reported as this
            // dialog's choice.
            FormMain.ChoosedStaffName = "";
        }
        #endregion
        #region "========== 装载员工信息列表 =========="
        private void LoadStaffList()
        {
            string ErrorInfo = "";

            //装载
            if (FormMain.Staff.Load(ref ErrorInfo))
            {
                // The fill and the removals below run only after a successful Load, so a failed
                // Load leaves the list as it was.
                FormMain.Staff.FillComboBox(ref this.comboBoxStaff);
                // With at least three items, both removals stay in range; the second RemoveAt(1)
                // drops what was originally the third item, because the list shifts after the
                // first removal.
                if (this.comboBoxStaff.Items.Count > 2)
                {
                    this.comboBoxStaff.Items.RemoveAt(1);
                    this.comboBoxStaff.Items.RemoveAt(1);
                }
            }
            else
            {
                // The fixed error code is appended after whatever text Load put into ErrorInfo, so
                // the message shows both.
                ErrorInfo += "错误代码：0606101930。装载员工信息列表失败。" + "\n";
                MessageBox.Show(this, ErrorInfo, "装载员工信息列表失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }
        #endregion
        #region "========== 按钮事件 =========="
        private void buttonManagementStaff_Click(object sender, EventArgs e)
        {
            // The dialog is modal, so the reload and selection below run only after it closes,
            // reading the name it stored in FormMain.ChoosedStaffName.
            WindowsApplicationMain.StaffInfo.FormStaffInfo FormStaffInfo = new WindowsApplicationMain.StaffInfo.FormStaffInfo("选择");
            FormStaffInfo.MinimizeBox = false;
            FormStaffInfo.WindowState = FormWindowState.Normal;
            FormStaffInfo.StartPosition = FormStartPosition.CenterScreen;
            FormStaffInfo.ShowDialog(this);

            //重新装载员工信息列表
            LoadStaffList();

            //在员工信息列表中显示刚所选的员工信息
            ShowStaffInList(FormMain.ChoosedStaffName);

            //复位已选的员工姓名，避免下次操作出错
            FormMain.ChoosedStaffName = "";
        }
        #endregion
        #region "========== ShowStaffInList =========="
        /// <summary>
        /// When no item matches, the current selection is kept; StaffName must not be null because
        /// Trim is called on it. For example, " li " matches an item "LI".
        /// </summary>
        private void ShowStaffInList(string StaffName)
        {
            for (int i = 0; i < this.comboBoxStaff.Items.Count; i++)
            {
                // The match ignores case and surrounding spaces, and the first match wins.
                if (this.comboBoxStaff.Items[i].ToString().Trim().ToUpper() == StaffName.Trim().ToUpper())
                {
                    this.comboBoxStaff.SelectedIndex = i;
                    break;
                }
            }
        }
        #endregion
        #region "========== buttonOK_Click =========="
        /// <summary>
        /// Close on a modal form with no DialogResult set returns Cancel from ShowDialog, so
        /// callers tell OK from Cancel by the shared name, not the result.
        /// </summary>
        private void buttonOK_Click(object sender, EventArgs e)
        {
            // Either placeholder text counts as no choice, so an empty name is returned.
            if (this.comboBoxStaff.Text.Trim() != "- 请输入或选择 -" && this.comboBoxStaff.Text.Trim() != "- 请选择 -")
            {
                FormMain.ChoosedStaffName = this.comboBoxStaff.Text.Trim();
            }
            else
            {
                FormMain.ChoosedStaffName = "";
            }
            this.Close();
        }
        #endregion
        #region "========== buttonCancel_Click =========="
        private void buttonCancel_Click(object sender, EventArgs e)
        {
            // Escape also lands here, because this button is the form's CancelButton.
            FormMain.ChoosedStaffName = "";
            this.Close();
        }
        #endregion
        #region "========== 员工姓名相关事件 =========="
        private void comboBoxStaff_Leave(object sender, EventArgs e)
        {
            // Skip validation when focus moves to Cancel, so an invalid name cannot block closing
            // the dialog.
            if (this.ActiveControl != this.buttonCancel)
            {
                CheckStaff();
            }
        }

        /// <summary>
        /// Runs the length check first (at most 20, labelled "员工姓名") and calls UpdateList only when
        /// it passes; either failure selects the text and refocuses the box.
        /// </summary>
        private void CheckStaff()
        {
            string ls_Error = "";
            string Staff = this.comboBoxStaff.Text.Trim();

            if (ClassData.CheckStringLength(Staff, 20, "员工姓名", ref ls_Error))
            {
                // UpdateList receives the drop-down itself by reference and reports failure
                // through ls_Error, which decides the message below.
                if (!FormMain.Staff.UpdateList(ref this.comboBoxStaff, ref ls_Error))
                {
                    // Only this error text from UpdateList asks the user for a different name; any
                    // other failure shows the raw error.
                    if (ls_Error.IndexOf("用户取消恢复操作") > -1)
                    {
                        MessageBox.Show("请您给这个员工重新起名，以避免与以前的那个员工重名。", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                    else
                    {
                        MessageBox.Show(ls_Error, "自动维护员工列表失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }

                    // Keep focus in the box so the user corrects the name before moving on.
                    this.comboBoxStaff.SelectAll();
                    this.comboBoxStaff.Focus();
                }
            }
            else
            {
                MessageBox.Show(this, ls_Error, "员工姓名无效", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                this.comboBoxStaff.SelectAll();
                this.comboBoxStaff.Focus();
            }
        }

        private void comboBoxStaff_KeyDown(object sender, KeyEventArgs e)
        {
            // Moving focus to OK raises Leave, so the name is checked before OK is clicked.
            if (e.KeyCode == Keys.Return)
            {
                this.buttonOK.Focus();
            }
        }
        #endregion
        #region "========== 窗体设计 =========="
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The drop-down is a DropDownList, so its text is always the selected item's text, or
        /// empty with no selection, never typed input. The "..." button starts hidden, and Cancel
        /// is both the CancelButton and returns DialogResult.Cancel.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormCopyPermissionTo));
            this.labelTip = new System.Windows.Forms.Label();
            this.buttonManagementStaff = new System.Windows.Forms.Button();
            this.comboBoxStaff = new System.Windows.Forms.ComboBox();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labelTip
            // 
            this.labelTip.Location = new System.Drawing.Point(3, 9);
            this.labelTip.Name = "labelTip";
            this.labelTip.Size = new System.Drawing.Size(217, 41);
            this.labelTip.TabIndex = 0;
            this.labelTip.Text = "提示";
            // 
            // buttonManagementStaff
            // 
            this.buttonManagementStaff.Font = new System.Drawing.Font("宋体", 3.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonManagementStaff.Location = new System.Drawing.Point(199, 91);
            this.buttonManagementStaff.Name = "buttonManagementStaff";
            this.buttonManagementStaff.Size = new System.Drawing.Size(21, 20);
            this.buttonManagementStaff.TabIndex = 14;
            this.buttonManagementStaff.Text = "...";
            this.buttonManagementStaff.Visible = false;
            this.buttonManagementStaff.Click += new System.EventHandler(this.buttonManagementStaff_Click);
            // 
            // comboBoxStaff
            // 
            this.comboBoxStaff.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxStaff.FormattingEnabled = true;
            this.comboBoxStaff.Location = new System.Drawing.Point(5, 62);
            this.comboBoxStaff.Name = "comboBoxStaff";
            this.comboBoxStaff.Size = new System.Drawing.Size(208, 20);
            this.comboBoxStaff.TabIndex = 13;
            this.comboBoxStaff.Leave += new System.EventHandler(this.comboBoxStaff_Leave);
            this.comboBoxStaff.KeyDown += new System.Windows.Forms.KeyEventHandler(this.comboBoxStaff_KeyDown);
            // 
            // buttonOK
            // 
            this.buttonOK.Location = new System.Drawing.Point(33, 91);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.TabIndex = 15;
            this.buttonOK.Text = "确定";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(118, 91);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 16;
            this.buttonCancel.Text = "取消";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // FormCopyPermissionTo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(225, 126);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonManagementStaff);
            this.Controls.Add(this.comboBoxStaff);
            this.Controls.Add(this.labelTip);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormCopyPermissionTo";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "复制员工权限";
            this.Load += new System.EventHandler(this.FormCopyPermissionTo_Load);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
