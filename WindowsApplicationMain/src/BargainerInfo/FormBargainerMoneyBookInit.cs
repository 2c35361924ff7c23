/*
 * Records one opening balance between the user and a trading party. The constructor argument picks
 * one of three modes: 0 for suppliers (payable), 1 for customers or members (receivable) and 2 for
 * fund-lending parties. On first activation the party combo box is filled from the shared
 * FormMain.Bargainer list, and picking a party shows its stored opening balance in the amount box.
 * Typing an amount sets DataModified and records the party in LastBargainer, so a later save still
 * writes to that party even if the combo text has since changed. SaveInitMoney sends saving to a
 * per-mode method, which checks the text, skips the write when the amount equals SavedInitMoney,
 * and otherwise calls the matching FormMain.Bargainer method. In mode 1 a numeric entry of eight
 * or more characters is taken as a member number and resolved through FormMain.MemberBaseInfo.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Data.OleDb;
using ClassLibraryCommon;
using WindowsApplicationMain.POS;
using WindowsApplicationMain.Member;

namespace WindowsApplicationMain.BargainerInfo
{
	/// <summary>
	/// FormBargainerMoneyBookInit 的摘要说明。
	/// </summary>
	public class FormBargainerMoneyBookInit : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label labelBargainerName;
		private System.Windows.Forms.Button buttonManagementBargainer;
		private System.Windows.Forms.ComboBox comboBoxBargainer;
		private System.Windows.Forms.TextBox textBoxMoney;
		private System.Windows.Forms.Button buttonSaveNew;
		private System.Windows.Forms.Button buttonSaveClose;
		private System.Windows.Forms.Button buttonClose;
        private System.Windows.Forms.Button buttonCal;
        private System.Windows.Forms.Label labelMoneyName;
        private System.Windows.Forms.Label labelTip;
		/// <summary>
		/// 必需的设计器变量。
		/// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Activated fires every time the form regains focus, so this flag makes the list load and
        /// the initial selection happen once only.
        /// </summary>
        private bool FirstActive = true;
        /// <summary>
        /// Cleared around every programmatic write to textBoxMoney.Text, so
        /// textBoxMoney_TextChanged counts only typing by the user as an edit.
        /// </summary>
        private bool isUserOpertate = true;
        /// <summary>
        /// 0, 1 or 2 as described in the form's Load handler; any other value leaves the designer
        /// labels, loads no list and makes SaveInitMoney return false.
        /// </summary>
        private int RunningMode;
        /// <summary>
        /// Name of the party whose amount was last typed; empty means the save methods fall back to
        /// the current combo text.
        /// </summary>
        private string LastBargainer = "";
        /// <summary>
        /// Balance as last loaded or saved for the shown party; the save methods compare the typed
        /// amount with it and skip the database call when they are equal.
        /// </summary>
        private decimal SavedInitMoney;
        /// <summary>
        /// True after a user edit that has not been saved yet; checked by the combo handlers and by
        /// FormClosing to offer a save.
        /// </summary>
        private bool DataModified;

		public FormBargainerMoneyBookInit(int runningMode)
		{
			//
			// Windows 窗体设计器支持所必需的
			//
			InitializeComponent();
            // The mode must be stored before Load and Activated run, because both switch on it.
            RunningMode = runningMode;       
            // Clears the Loaded flag on the shared FormMain.Bargainer object, which the list
            // loaders and GetBargainerBookInit below read from.
            FormMain.Bargainer.Loaded = false;    
		}

		/// <summary>
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// When disposing is true, only the designer container is released here; the child
			// controls are disposed by base.Dispose through the Controls collection.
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormBargainerMoneyBookInit));
            this.labelBargainerName = new System.Windows.Forms.Label();
            this.buttonManagementBargainer = new System.Windows.Forms.Button();
            this.comboBoxBargainer = new System.Windows.Forms.ComboBox();
            this.textBoxMoney = new System.Windows.Forms.TextBox();
            this.buttonSaveNew = new System.Windows.Forms.Button();
            this.buttonSaveClose = new System.Windows.Forms.Button();
            this.buttonClose = new System.Windows.Forms.Button();
            this.buttonCal = new System.Windows.Forms.Button();
            this.labelMoneyName = new System.Windows.Forms.Label();
            this.labelTip = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // labelBargainerName
            // 
            this.labelBargainerName.Location = new System.Drawing.Point(4, 25);
            this.labelBargainerName.Name = "labelBargainerName";
            this.labelBargainerName.Size = new System.Drawing.Size(121, 21);
            this.labelBargainerName.TabIndex = 0;
            this.labelBargainerName.Text = "往来单位";
            this.labelBargainerName.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // buttonManagementBargainer
            // 
            this.buttonManagementBargainer.Font = new System.Drawing.Font("宋体", 3.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonManagementBargainer.Location = new System.Drawing.Point(279, 25);
            this.buttonManagementBargainer.Name = "buttonManagementBargainer";
            this.buttonManagementBargainer.Size = new System.Drawing.Size(21, 20);
            this.buttonManagementBargainer.TabIndex = 20;
            this.buttonManagementBargainer.Text = "...";
            this.buttonManagementBargainer.Click += new System.EventHandler(this.buttonManagementBargainer_Click);
            // 
            // comboBoxBargainer
            // 
            this.comboBoxBargainer.FormattingEnabled = true;
            this.comboBoxBargainer.Location = new System.Drawing.Point(131, 25);
            this.comboBoxBargainer.Name = "comboBoxBargainer";
            this.comboBoxBargainer.Size = new System.Drawing.Size(144, 20);
            this.comboBoxBargainer.TabIndex = 10;
            this.comboBoxBargainer.Leave += new System.EventHandler(this.comboBoxBargainer_Leave);
            this.comboBoxBargainer.SelectedIndexChanged += new System.EventHandler(this.comboBoxBargainer_SelectedIndexChanged);
            this.comboBoxBargainer.TextChanged += new System.EventHandler(this.comboBoxBargainer_TextChanged);
            this.comboBoxBargainer.KeyDown += new KeyEventHandler(this.comboBoxBargainer_KeyDown);
            // 
            // textBoxMoney
            // 
            this.textBoxMoney.Location = new System.Drawing.Point(131, 57);
            this.textBoxMoney.Name = "textBoxMoney";
            this.textBoxMoney.Size = new System.Drawing.Size(144, 21);
            this.textBoxMoney.TabIndex = 30;
            this.textBoxMoney.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.textBoxMoney.TextChanged += new System.EventHandler(this.textBoxMoney_TextChanged);
            // 
            // buttonSaveNew
            // 
            this.buttonSaveNew.Location = new System.Drawing.Point(34, 197);
            this.buttonSaveNew.Name = "buttonSaveNew";
            this.buttonSaveNew.Size = new System.Drawing.Size(77, 23);
            this.buttonSaveNew.TabIndex = 50;
            this.buttonSaveNew.Text = "保存并新增";
            this.buttonSaveNew.UseVisualStyleBackColor = true;
            this.buttonSaveNew.Click += new System.EventHandler(this.buttonSaveNew_Click);
            // 
            // buttonSaveClose
            // 
            this.buttonSaveClose.Location = new System.Drawing.Point(116, 197);
            this.buttonSaveClose.Name = "buttonSaveClose";
            this.buttonSaveClose.Size = new System.Drawing.Size(77, 23);
            this.buttonSaveClose.TabIndex = 60;
            this.buttonSaveClose.Text = "保存并退出";
            this.buttonSaveClose.UseVisualStyleBackColor = true;
            this.buttonSaveClose.Click += new System.EventHandler(this.buttonSaveClose_Click);
            // 
            // buttonClose
            // 
            this.buttonClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonClose.Location = new System.Drawing.Point(198, 197);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(77, 23);
            this.buttonClose.TabIndex = 70;
            this.buttonClose.Text = "关闭";
            this.buttonClose.UseVisualStyleBackColor = true;
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            // 
            // buttonCal
            // 
            this.buttonCal.Font = new System.Drawing.Font("宋体", 3.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonCal.Location = new System.Drawing.Point(279, 57);
            this.buttonCal.Name = "buttonCal";
            this.buttonCal.Size = new System.Drawing.Size(21, 20);
            this.buttonCal.TabIndex = 40;
            this.buttonCal.Text = "...";
            this.buttonCal.Click += new System.EventHandler(this.buttonCal_Click);
            // 
            // labelMoneyName
            // 
            this.labelMoneyName.Location = new System.Drawing.Point(4, 57);
            this.labelMoneyName.Name = "labelMoneyName";
            this.labelMoneyName.Size = new System.Drawing.Size(121, 21);
            this.labelMoneyName.TabIndex = 21;
            this.labelMoneyName.Text = "往来账款";
            this.labelMoneyName.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelTip
            // 
            this.labelTip.Location = new System.Drawing.Point(44, 91);
            this.labelTip.Name = "labelTip";
            this.labelTip.Size = new System.Drawing.Size(231, 100);
            this.labelTip.TabIndex = 22;
            // 
            // FormBargainerMoneyBookInit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonClose;
            this.ClientSize = new System.Drawing.Size(312, 239);
            this.Controls.Add(this.labelTip);
            this.Controls.Add(this.labelMoneyName);
            this.Controls.Add(this.buttonCal);
            this.Controls.Add(this.buttonClose);
            this.Controls.Add(this.buttonSaveClose);
            this.Controls.Add(this.buttonSaveNew);
            this.Controls.Add(this.textBoxMoney);
            this.Controls.Add(this.buttonManagementBargainer);
            this.Controls.Add(this.comboBoxBargainer);
            this.Controls.Add(this.labelBargainerName);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormBargainerMoneyBookInit";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "往来单位账目初始化";
            this.Activated += new System.EventHandler(this.FormBargainerMoneyBookInit_Activated);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormBargainerMoneyBookInit_FormClosing);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormBargainerMoneyBookInit_KeyDown);
            this.Load += new System.EventHandler(this.FormBargainerMoneyBookInit_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion

        /// <summary>
        /// Sets the captions and the sign rule for each mode. A positive amount means the user owes
        /// the supplier (mode 0), the customer owes the user (mode 1), or borrowed funds are still
        /// owed (mode 2); a negative amount means the reverse. For example, -100 in mode 0 records
        /// a 100 prepayment to that supplier.
        /// </summary>
        private void FormBargainerMoneyBookInit_Load(object sender, System.EventArgs e)
        {
            switch (RunningMode)
            {
                case 0:
                    this.labelBargainerName.Text = "供货商";
                    this.labelMoneyName.Text = "欠款金额";
                    this.labelTip.Text = "    如果您欠供货商钱，请在此处输入正数，例如：100，表示您欠该供货商100元货款；\n    如果是供货商欠您的钱，请在此处输入负数，例如：-100，表示您预先付给该供货商100元。";
                    break;
                case 1:
                    this.labelBargainerName.Text = "客户/会员";
                    this.labelMoneyName.Text = "欠款金额";
                    this.labelTip.Text = "    如果客户/会员欠您的钱，请在此处输入正数，例如：100，表示该客户/会员欠您100元货款；\n    如果是您欠客户/会员的钱，请在此处输入负数，例如：-100，表示该客户/会员预先付给您100元。";
                    break;
                case 2:
                    this.labelBargainerName.Text = "资金往来单位";
                    this.labelMoneyName.Text = "欠款金额";
                    this.labelTip.Text = "    从此往来单位借入过资金且至今尚未还出的按实际金额输入既可（即输入正数，例如：100）；\n    如果是您借出给此往来单位资金且至今尚未收回（还入）的请在此输入负数（例如：-100）。";
                    break;
            }
        }

        private void FormBargainerMoneyBookInit_Activated(object sender, System.EventArgs e)
        {
            // The loading runs here and not in Load so that the dialog is already visible while
            // the wait message shows.
            if (this.FirstActive)
            {
                this.FirstActive = false;
                // Paints the newly shown form before the blocking list load starts.
                this.Refresh();
                switch (this.RunningMode)
                {
                    case 0:
                        this.LoadVendorList();
                        break;
                    case 1:
                        this.LoadBuyerList();
                        break;
                    case 2:
                        this.LoadMoneyBargainerList();
                        break;
                }
                if (this.comboBoxBargainer.Items.Count > 0)
                {
                    // Setting the index raises comboBoxBargainer_SelectedIndexChanged, which fills
                    // the amount box for that entry unless its text is the "- 请选择 -" placeholder.
                    this.comboBoxBargainer.SelectedIndex = 0;
                }
                this.comboBoxBargainer.Focus();
            }
        }

        /// <summary>
        /// The three list loaders differ only in which of the four filter arguments to
        /// Bargainer.Load gets "是" while the rest get "%": the third here, the first for suppliers,
        /// the second for customers.
        /// </summary>
        private void LoadMoneyBargainerList()
        {
            string ReturnValue = "";
            ClassWaitMessage WaitMessage = new ClassWaitMessage("正在装在数据，请稍候......");
            WaitMessage.Show();
            bool IsSuccess = FormMain.Bargainer.Load(
                "%", "%", "是", "%", ref ReturnValue);
            if (IsSuccess)
            {
                FormMain.Bargainer.FillComboBox(ref this.comboBoxBargainer);
                // The wait message is hidden on both paths, and before any message box, so it
                // never covers the error dialog; on failure the combo keeps whatever items it
                // already had.
                WaitMessage.Hide();
            }
            else
            {
                WaitMessage.Hide();
                ReturnValue += "错误代码：0607271800。装载资金往来单位信息列表失败。\n";
                MessageBox.Show(this, ReturnValue, "装载往来单位信息列表失败",
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Loads the supplier list (first filter argument "是") into the combo, with the same
        /// wait-message and error handling as the other loaders.
        /// </summary>
        private void LoadVendorList()
        {
            string ReturnValue = "";
            ClassWaitMessage WaitMessage = new ClassWaitMessage("正在装在数据，请稍候......");
            WaitMessage.Show();
            bool IsSuccess = FormMain.Bargainer.Load(
                "是", "%", "%", "%", ref ReturnValue);
            if (IsSuccess)
            {
                FormMain.Bargainer.FillComboBox(ref this.comboBoxBargainer);
                WaitMessage.Hide();
            }
            else
            {
                WaitMessage.Hide();
                ReturnValue += "错误代码：0607260900。装载供货商信息列表失败。\n";
                MessageBox.Show(this, ReturnValue, "装载供货商信息列表失败",
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Loads the customer list (second filter argument "是") and then removes the POS retail
        /// customer entry, since that party cannot be given an opening balance.
        /// </summary>
        private void LoadBuyerList()
        {
            string ReturnValue = "";
            ClassWaitMessage WaitMessage = new ClassWaitMessage("正在装在数据，请稍候......");
            WaitMessage.Show();
            bool IsSuccess = FormMain.Bargainer.Load(
                "%", "是", "%", "%", ref ReturnValue);
            if (IsSuccess)
            {
                FormMain.Bargainer.FillComboBox(ref this.comboBoxBargainer);
                // FindString does a case-insensitive prefix match and returns the first match or
                // -1, so at most one entry starting with " POS零售客户" is removed.
                int Index = this.comboBoxBargainer.FindString(" POS零售客户");
                if (Index >= 0)
                {
                    this.comboBoxBargainer.Items.RemoveAt(Index);
                }
                WaitMessage.Hide();
            }
            else
            {
                WaitMessage.Hide();
                ReturnValue += "错误代码：0607260901。装载客户信息列表失败。\n";
                MessageBox.Show(this, ReturnValue, "装载客户信息列表失败",
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Starts the system calculator next to the amount box; any exception from Process.Start,
        /// such as a missing executable or a restricted environment, becomes a message rather than
        /// a crash.
        /// </summary>
        private void buttonCal_Click(object sender, System.EventArgs e)
        {
            try
            {
                System.Diagnostics.Process.Start("calc.exe");
            }
            catch
            {
                MessageBox.Show(this, "当前环境不能启动计算器。", "启动计算器失败",
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// The "..." button opens the management dialog for the current mode, so that the user can
        /// add or choose a party and have it selected here.
        /// </summary>
        private void buttonManagementBargainer_Click(object sender, System.EventArgs e)
        {
            switch (this.RunningMode)
            {
                case 0:
                    this.ManageVendorList();
                    break;
                case 1:
                    this.ManagementBuyer();
                    break;
                case 2:
                    this.ManagementMoneyBargainer();
                    break;
            }
        }
        private void ManagementBuyer()
        {
            // Cleared first so that a chooser closed without a choice leaves neither branch below
            // to run. When the member function is not "开启", the chooser is never shown and the
            // method does nothing.
            FormMain.ChoosedBargainerMode = "";
            if (FormMain.SystemParameter.MemberFunctionState == "开启")
            {
                FormChooseBargainerMode TheForm = new FormChooseBargainerMode();
                TheForm.ShowDialog(this);
                if (FormMain.ChoosedBargainerMode == "客户")
                {
                    // The enabled state of the main menu item serves as the permission check for
                    // opening the party manager.
                    if (FormMain.MenuBargainer.Enabled)
                    {
                        FormBargainer TheFormBargainer = new FormBargainer("往来单位模式", "选择", "客户");
                        TheFormBargainer.MinimizeBox = false;
                        TheFormBargainer.WindowState = FormWindowState.Normal;
                        TheFormBargainer.StartPosition = FormStartPosition.CenterScreen;
                        TheFormBargainer.ShowDialog(this);
                        // The list is reloaded after the dialog because parties may have been
                        // added or changed there; ShowBargainerInList then selects the chosen one.
                        this.LoadBuyerList();
                        // The POS retail customer is refused before the list search, because
                        // LoadBuyerList has already removed it and the lookup would otherwise give
                        // the less specific "not a customer" message.
                        if (FormMain.ChoosedBargainerName.Trim() != "POS零售客户")
                        {
                            if (!this.ShowBargainerInList(FormMain.ChoosedBargainerName))
                            {
                                MessageBox.Show(this, "您选择的往来单位不是客户。", "选择无效",
                                    MessageBoxButtons.OK, MessageBoxIcon.Information);
                                this.buttonManagementBargainer.Focus();
                                return;
                            }
                        }
                        else
                        {
                            MessageBox.Show(this, "不能对“POS零售客户”进行初始化。", "选择无效",
                                    MessageBoxButtons.OK, MessageBoxIcon.Information);
                            this.buttonManagementBargainer.Focus();
                            return;
                        }
                    }
                    else
                    {
                        MessageBox.Show(this, "您没有使用业务往来单位基本信息管理功能的权限。",
                            "拒绝访问", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }
                }
                else if (FormMain.ChoosedBargainerMode == "会员")
                {

                    if (FormMain.MenuMemberInfo.Enabled)
                    {
                        // Cleared so that closing the member chooser without a choice leaves an
                        // empty ID rather than the previous one.
                        FormMain.ChoosedMemberID = "";
                        FormMemberBaseInfo TheFormBargainer = new FormMemberBaseInfo("选择");
                        TheFormBargainer.MinimizeBox = false;
                        TheFormBargainer.WindowState = FormWindowState.Normal;
                        TheFormBargainer.StartPosition = FormStartPosition.CenterScreen;
                        TheFormBargainer.ShowDialog(this);
                        // Assigning Text raises comboBoxBargainer_TextChanged, so a pending
                        // unsaved edit is offered for saving before this member's balance replaces
                        // the amount.
                        this.comboBoxBargainer.Text = FormMain.ChoosedMemberID;
                        this.isUserOpertate = false;
                        // Loaded with isUserOpertate off, so showing the stored balance does not
                        // mark the form as modified; CheckMember then reloads and shows the same
                        // balance in the longer format.
                        this.SavedInitMoney = this.GetMemberBookInit(FormMain.ChoosedMemberID);
                        this.textBoxMoney.Text = this.SavedInitMoney.ToString("0.00");
                        this.isUserOpertate = true;
                        CheckMember(FormMain.ChoosedMemberID);
                    }
                    else
                    {
                        MessageBox.Show(this, "您没有使用会员基本信息管理功能的权限。",
                            "拒绝访问", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }

                }
            }

        }
        /// <summary>
        /// Reloads the whole member list on every call and scans it for a row whose name column
        /// equals MemberID exactly (case-sensitive, untrimmed). A matching row with a null or
        /// non-numeric balance is skipped and the scan goes on to later rows. For example, a row
        /// "00001234" holding "150.5" gives 150.5. With no usable match, or when the load fails
        /// after its message, the result is 0.
        /// </summary>
        private decimal GetMemberBookInit(string MemberID)
        {
            decimal ReceivableInitMoney = new decimal(0.00);
            string ReturnValue = "";
            if (FormMain.MemberBaseInfo.Load(ref ReturnValue))
            {
                for (int i = 0; i < FormMain.MemberBaseInfo.MemberBaseInfoListDS.Tables[0].Rows.Count; i++)
                {
                    if (MemberID.Equals(FormMain.MemberBaseInfo.MemberBaseInfoListDS.Tables[0].Rows[i]["往来单位名称"].ToString()))
                    {
                        if (FormMain.MemberBaseInfo.MemberBaseInfoListDS.Tables[0].Rows[i]["应收账款初始化余额"] != DBNull.Value)
                        {
                            if (ClassLibraryCommon.ClassData.IsValidNumber(FormMain.MemberBaseInfo.MemberBaseInfoListDS.Tables[0].Rows[i]["应收账款初始化余额"].ToString()))
                            {
                                ReceivableInitMoney = decimal.Parse(FormMain.MemberBaseInfo.MemberBaseInfoListDS.Tables[0].Rows[i]["应收账款初始化余额"].ToString());
                                break;
                            }
                        }
                    }
                }
            }
            else
            {
                ReturnValue += "错误代码：" + FormMain.VersionMark + "。装载会员基本信息列表失败。\n";
                MessageBox.Show(this, ReturnValue, "装载会员基本信息列表失败",
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
                return ReceivableInitMoney;
            }
            return ReceivableInitMoney;
        }

        /// <summary>
        /// Opens the party manager in fund-party mode, reloads the fund-party list so additions
        /// appear, then selects the chosen party or warns that it is not a fund party.
        /// </summary>
        private void ManagementMoneyBargainer()
        {
            FormBargainer TheFormBargainer = new FormBargainer("往来单位模式", "选择", "资金往来单位");
            TheFormBargainer.MinimizeBox = false;
            TheFormBargainer.WindowState = FormWindowState.Normal;
            TheFormBargainer.StartPosition = FormStartPosition.CenterScreen;
            TheFormBargainer.ShowDialog(this);
            this.LoadMoneyBargainerList();
            if (!this.ShowBargainerInList(FormMain.ChoosedBargainerName))
            {
                MessageBox.Show(this, "您选择的往来单位不是资金往来单位。", "选择无效",
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
                this.buttonManagementBargainer.Focus();
            }
        }

        /// <summary>
        /// Compares trimmed, upper-cased text so that " abc" and "ABC" match, and selects the first
        /// match. The selection raises SelectedIndexChanged, which loads that party's balance.
        /// Returns false when nothing matches, and the current selection is left as it was.
        /// </summary>
        private bool ShowBargainerInList(string BargainerName)
        {
            bool IsFind = false;
            for (int i = 0; i < this.comboBoxBargainer.Items.Count; i++)
            {
                if (this.comboBoxBargainer.Items[i].ToString().Trim().ToUpper() == BargainerName.Trim().ToUpper())
                {
                    this.comboBoxBargainer.SelectedIndex = i;
                    IsFind = true;
                    break;
                }
            }
            return IsFind;
        }

        /// <summary>
        /// Same pattern as ManagementMoneyBargainer but for suppliers: manage, reload the supplier
        /// list, then select the chosen supplier or warn.
        /// </summary>
        private void ManageVendorList()
        {
            FormBargainer TheFormBargainer = new FormBargainer("往来单位模式", "选择", "供货商");
            TheFormBargainer.MinimizeBox = false;
            TheFormBargainer.WindowState = FormWindowState.Normal;
            TheFormBargainer.StartPosition = FormStartPosition.CenterScreen;
            TheFormBargainer.ShowDialog(this);
            this.LoadVendorList();
            if (!this.ShowBargainerInList(FormMain.ChoosedBargainerName))
            {
                MessageBox.Show(this, "您选择的往来单位不是供货商。", "选择无效",
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
                this.buttonManagementBargainer.Focus();
            }
        }

        private void comboBoxBargainer_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // The pending edit is offered for saving before the new party's balance overwrites the
            // amount box. The save methods write to LastBargainer, so the amount goes to the party
            // it was typed for and not to the newly selected one.
            if (this.DataModified)
            {
                DialogResult TheDR = MessageBox.Show(this, "您输入的数据尚未保存，您需要保存吗？", "确认保存",
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (TheDR == DialogResult.Yes)
                {
                    if (this.SaveInitMoney())
                    {
                        // After a successful save the next save must take the party from the combo
                        // text again.
                        this.LastBargainer = "";
                        this.DataModified = false;
                    }
                }
            }
            string BargainerName = this.comboBoxBargainer.Text.Trim();
            // The placeholder entry has no balance, so selecting it leaves the amount box as it
            // is.
            if (BargainerName != "- 请选择 -")
            {
                if (BargainerName == "一般往来单位")
                {
                    // The trimmed text lost its leading space; the space is added back so that the
                    // name matches the form CheckCustom writes for the POS retail customer.
                    BargainerName = " 一般往来单位";
                }
                string ErrorMessage = "";
                decimal InitMoney = this.GetBargainerBookInit(BargainerName, ref ErrorMessage);
                SavedInitMoney = InitMoney;
                if (ErrorMessage == "")
                {
                    this.isUserOpertate = false;
                    // "0.00####" keeps at least two and at most six decimals: 100 shows as
                    // "100.00", 12.3456 as "12.3456" and 0.1234567 is rounded to "0.123457".
                    this.textBoxMoney.Text = InitMoney.ToString("0.00####");
                    this.isUserOpertate = true;
                    this.DataModified = false;
                    // The amount text is selected and focused so that the user can type over it at
                    // once.
                    this.textBoxMoney.SelectAll();
                    this.textBoxMoney.Focus();
                }
                else
                {
                    MessageBox.Show(this, ErrorMessage, "获取初始化信息失败",
                        MessageBoxButtons.OK, MessageBoxIcon.Information);
                    this.comboBoxBargainer.Focus();
                }
            }
        }

        /// <summary>
        /// Checks the typed party when focus leaves the combo. Mode 1 must first tell member
        /// numbers from customer names; isUserOpertate is off there so that a balance written by
        /// CheckMember does not count as an edit.
        /// </summary>
        private void comboBoxBargainer_Leave(object sender, System.EventArgs e)
        {
            if (this.RunningMode == 1)
            {
                this.isUserOpertate = false;
                this.CheckBargainer();
                this.isUserOpertate = true;
            }
            else
            {
                this.CheckCustom();
            }
        }

        private void CheckBargainer()
        {
            string BargainerName = this.comboBoxBargainer.Text.Trim();
            // Member numbers are recognised by shape only: "12345678" takes the member path, while
            // "1234567" or "ABC12345" fall through to the ordinary name lookup in CheckCustom.
            if (BargainerName.Length >= 8 &&
                ClassLibraryCommon.ClassData.IsValidInteger(BargainerName))
            {
                // A member number is refused while the member function is "关闭", and focus goes
                // back to the combo for correction.
                if (FormMain.SystemParameter.MemberFunctionState == "关闭")
                {
                    MessageBox.Show(this, "您在“客户/会员”中输入的是一个会员编号，但是您现在尚未开启会员功能。\n\n如果您想使用会员销售功能，请您先使用“会员管理”菜单中的“开通/停用会员管理功能”开启会员管理功能。",
                        "会员管理功能尚未开启",
                        MessageBoxButtons.OK, MessageBoxIcon.Information);
                    this.comboBoxBargainer.SelectAll();
                    this.comboBoxBargainer.Focus();
                    return;
                }
                string ErrorInformation = "";
                if (!FormMain.MemberBaseInfo.IsValidMID(BargainerName, ref ErrorInformation))
                {
                    // An empty ErrorInformation with a false result means the number lies outside
                    // the member-number range held by this installation; a non-empty one means the
                    // check itself failed.
                    if (ErrorInformation == "")
                    {
                        MessageBox.Show(this, "您输入的会员编号不是您拥有的会员编号段，您不可以使用这个号段的编号。\n\n如果您需要新的号段，请与浩莲公司客户服务部门联系。", "会员编号无效",
                           MessageBoxButtons.OK, MessageBoxIcon.Information);
                        this.comboBoxBargainer.SelectAll();
                        this.comboBoxBargainer.Focus();
                        return;
                    }
                    else
                    {
                        MessageBox.Show(this, ErrorInformation, "检查会员编号有效性失败",
                           MessageBoxButtons.OK, MessageBoxIcon.Information);
                        this.comboBoxBargainer.SelectAll();
                        this.comboBoxBargainer.Focus();
                        return;
                    }
                }
                this.CheckMember(BargainerName);
                return;
            }
            else
            {
                this.CheckCustom();
            }
        }

        /// <summary>
        /// Confirms that the member exists through GetMemberIntegralInfo, and only that call's
        /// success decides the path. When it succeeds, the member's receivable opening balance is
        /// shown without marking the form as modified.
        /// </summary>
        private void CheckMember(string BargainerName)
        {
            string ReturnValue = "";
            ClassWaitMessage WaitMessage = new ClassWaitMessage("正在装在信息，请稍候......");
            WaitMessage.Show();
            string MemberName = "";
            string MemberGrade = "";
            decimal MemberCreditBalance = new decimal(0);
            decimal MemberIntegralBalance = new decimal(0);
            if (FormMain.MemberBaseInfo.GetMemberIntegralInfo(BargainerName, ref MemberName, ref MemberGrade,
                ref MemberCreditBalance, ref MemberIntegralBalance, ref ReturnValue))
            {
                WaitMessage.Hide();
                this.isUserOpertate = false;
                this.SavedInitMoney = this.GetMemberBookInit(BargainerName);
                this.textBoxMoney.Text = this.SavedInitMoney.ToString("0.00####");
                this.isUserOpertate = true;
            }
            else
            {
                WaitMessage.Hide();
                // A failure with no error text means the member number was not found, so the user
                // is offered to create it; a failure with error text is reported as a load
                // failure.
                if (ReturnValue == "")
                {
                    if (MessageBox.Show(this, "您输入的会员编号不存在。\n\n如果您是要输入一个新的会员信息，请选择“是”，否则选“否”并检查您输入的会员编号是否正确。\n\n是否输入一个新会员？", "是否需要新增会员信息",
                        MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        // The new-member dialog is modal. A non-empty ChoosedMemberID afterwards
                        // means a member was created, and the method returns without moving focus
                        // back.
                        FormPOSAddMember TheFormPOSAddMember = new FormPOSAddMember(BargainerName,false);
                        TheFormPOSAddMember.ShowDialog();
                        if (FormMain.ChoosedMemberID != "")
                        {
                            return;
                        }
                        else
                        {
                            this.comboBoxBargainer.SelectAll();
                            this.comboBoxBargainer.Focus();
                            return;
                        }
                    }
                    else
                    {
                        this.comboBoxBargainer.SelectAll();
                        this.comboBoxBargainer.Focus();
                        return;
                    }
                }
                else
                {
                    ReturnValue += "错误代码：0703121638。获得会员信息失败。\n";
                    MessageBox.Show(this, ReturnValue, "获得会员信息失败",
                        MessageBoxButtons.OK, MessageBoxIcon.Information);
                    this.comboBoxBargainer.SelectAll();
                    this.comboBoxBargainer.Focus();
                    return;
                }
            }
        }

        /// <summary>
        /// Resolves free text in the combo to a known party. It rejects empty text, lets exact list
        /// selections through untouched, and tries to decode anything else by name or mnemonic
        /// code. The title chosen by mode is reused in every message.
        /// </summary>
        private void CheckCustom()
        {
            string BargainerTitle = "";
            switch (this.RunningMode)
            {
                case 0:
                    BargainerTitle = "供货商";
                    break;
                case 1:
                    BargainerTitle = "客户/会员";
                    break;
                case 2:
                    BargainerTitle = "资金往来单位";
                    break;
            }
            string BargainerName = this.comboBoxBargainer.Text.Trim();
            // Empty text is allowed when focus is going to the "..." button, so the user can reach
            // the manager without first hitting the empty-field warning.
            if (BargainerName.Equals("") && (this.ActiveControl != this.buttonManagementBargainer))
            {
                BargainerTitle = BargainerTitle + "不许为空，请您重新选择或输入。\n\n您可以在列表中选择一个已有的" + BargainerTitle + "，也可以输入该" + BargainerTitle + "的名称或助记码（或其中的一部分）输入一个已有的" + BargainerTitle + "。\n\n如果您现在想要新增一个" + BargainerTitle + "，您可以点击" + BargainerTitle + "下拉列表框右侧的三点按钮，打开" + BargainerTitle + "管理窗口进行新增操作。";
                MessageBox.Show(this, BargainerTitle, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                this.comboBoxBargainer.SelectAll();
                this.comboBoxBargainer.Focus();
            }
            else
            {
                // A non-negative index means the text is an existing list entry, so no further
                // check is needed.
                if (this.comboBoxBargainer.SelectedIndex < 0)
                {
                    string ErrorCodeMessage = "";
                    // Typed text longer than 200 characters is refused before any lookup is tried.
                    if (ClassLibraryCommon.ClassData.CheckStringLength(BargainerName, 200, BargainerTitle, ref ErrorCodeMessage))
                    {
                        DataRow TheDataRow = FormMain.Bargainer.BargainerListDS.Tables[0].NewRow();
                        if (BargainerName.Equals(""))
                        {
                            TheDataRow = null;
                        }
                        else
                        {
                            TheDataRow = FormMain.Bargainer.Decode(BargainerName);
                        }
                        if (TheDataRow != null && BargainerName != "")
                        {
                            string NewBargainrName = TheDataRow["往来单位名称"].ToString();
                            // The POS retail customer is shown under the general-party entry,
                            // which keeps its leading space to match the stored name.
                            if (NewBargainrName.Trim() == "POS零售客户")
                            {
                                NewBargainrName = " 一般往来单位";
                            }
                            this.comboBoxBargainer.Text = NewBargainrName;
                        }
                        else
                        {
                            if (this.ActiveControl == this.buttonManagementBargainer)
                            {
                                // When the text cannot be resolved but focus is going to the "..."
                                // button, the second list entry is selected instead of showing a
                                // warning.
                                this.comboBoxBargainer.SelectedIndex = 1;
                            }
                            else
                            {
                                // The customer message differs because in mode 1 the user may also
                                // type a member card number.
                                if (this.RunningMode == 1)
                                {
                                    BargainerTitle = "您输入的客户名称或编码无效，请您重新选择或输入。\n\n您可以在列表中选择一个已有的客户，也可以输入该客户的名称或助记码（或其中的一部分）输入一个已有的客户或者直接输入会员的会员卡号码。\n\n如果您现在想要新增一个客户/会员，您可以点击客户/会员下拉列表框右侧的三点按钮，打开客户/会员管理窗口进行新增操作。";
                                    MessageBox.Show(this, BargainerTitle, "客户/会员名称或编码无效",
                                        MessageBoxButtons.OK, MessageBoxIcon.Information);
                                }
                                else
                                {
                                    string InvalidMessage = "您输入" + BargainerTitle + "的名称或编码无效，请您重新选择或输入。\n\n您可以在列表中选择一个已有的" + BargainerTitle + "，也可以输入该" + BargainerTitle + "的名称或助记码（或其中的一部分）输入一个已有的" + BargainerTitle + "。\n\n如果您现在想要新增一个" + BargainerTitle + "，您可以点击" + BargainerTitle + "下拉列表框右侧的三点按钮，打开" + BargainerTitle + "管理窗口进行新增操作。";
                                    MessageBox.Show(this, InvalidMessage, BargainerTitle + "名称或编码无效",
                                        MessageBoxButtons.OK, MessageBoxIcon.Information);
                                }
                            }
                            this.comboBoxBargainer.SelectAll();
                            this.comboBoxBargainer.Focus();
                        }
                    }
                    else
                    {
                        MessageBox.Show(this, ErrorCodeMessage, BargainerTitle + "无效",
                            MessageBoxButtons.OK, MessageBoxIcon.Information);
                        this.comboBoxBargainer.SelectAll();
                        this.comboBoxBargainer.Focus();
                    }
                }
            }
        }

        /// <summary>
        /// Looks up the stored opening balance for a party in the already loaded FormMain.Bargainer
        /// list. The column depends on the mode: payable for 0, receivable for 1, fund balance for
        /// 2. Names are compared trimmed and upper-cased, so the leading space of " 一般往来单位" has no
        /// effect here. The first matching row ends the search whether or not its value is usable.
        /// A missing row or a non-numeric value gives 0, and "250.00" gives 250.00.
        /// </summary>
        private decimal GetBargainerBookInit(string VendorName, ref string ErrorMessage)
        {
            decimal InitMoney = 0.00M;
            switch (RunningMode)
            {
                case 0:
                    for (int i = 0; i < FormMain.Bargainer.BargainerListDS.Tables[0].Rows.Count; i++)
                    {
                        if (FormMain.Bargainer.BargainerListDS.Tables[0].Rows[i]["往来单位名称"].ToString().Trim().ToUpper() == VendorName.Trim().ToUpper())
                        {
                            if (FormMain.Bargainer.BargainerListDS.Tables[0].Rows[i]["应付账款初始化余额"] == null)
                            {
                                break;
                            }
                            string MoneyStr = FormMain.Bargainer.BargainerListDS.Tables[0].Rows[i]["应付账款初始化余额"].ToString();
                            if (!ClassLibraryCommon.ClassData.IsValidNumber(MoneyStr))
                            {
                                break;
                            }
                            InitMoney = decimal.Parse(MoneyStr);
                            break;
                        }
                    }
                    break;
                case 1:
                    for (int i = 0; i < FormMain.Bargainer.BargainerListDS.Tables[0].Rows.Count; i++)
                    {
                        if (FormMain.Bargainer.BargainerListDS.Tables[0].Rows[i]["往来单位名称"].ToString().Trim().ToUpper() == VendorName.Trim().ToUpper())
                        {
                            if (FormMain.Bargainer.BargainerListDS.Tables[0].Rows[i]["应收账款初始化余额"] == null)
                            {
                                break;
                            }
                            string MoneyStr = FormMain.Bargainer.BargainerListDS.Tables[0].Rows[i]["应收账款初始化余额"].ToString();
                            if (!ClassLibraryCommon.ClassData.IsValidNumber(MoneyStr))
                            {
                                break;
                            }
                            InitMoney = decimal.Parse(MoneyStr);
                            break;
                        }
                    }
                    break;
                case 2:
                    for (int i = 0; i < FormMain.Bargainer.BargainerListDS.Tables[0].Rows.Count; i++)
                    {
                        if (FormMain.Bargainer.BargainerListDS.Tables[0].Rows[i]["往来单位名称"].ToString().Trim().ToUpper() == VendorName.Trim().ToUpper())
                        {
                            if (FormMain.Bargainer.BargainerListDS.Tables[0].Rows[i]["资金往来初始化余额"] == null)
                            {
                                break;
                            }
                            string MoneyStr = FormMain.Bargainer.BargainerListDS.Tables[0].Rows[i]["资金往来初始化余额"].ToString();
                            if (!ClassLibraryCommon.ClassData.IsValidNumber(MoneyStr))
                            {
                                break;
                            }
                            InitMoney = decimal.Parse(MoneyStr);
                            break;
                        }
                    }
                    break;
            }
            return InitMoney;
        }

        /// <summary>
        /// After a successful save the form is reset for the next entry. The saved amount becomes
        /// SavedInitMoney, the combo goes back to the placeholder and the amount box is cleared
        /// without counting as an edit.
        /// </summary>
        private void buttonSaveNew_Click(object sender, System.EventArgs e)
        {
            bool IsSUccess = this.SaveInitMoney();
            if (IsSUccess)
            {
                // Parsing is only reached after the save method has accepted the text through
                // IsValidNumber, and that method also rejects empty text.
                this.SavedInitMoney = decimal.Parse(this.textBoxMoney.Text.Trim());
                this.LastBargainer = "";
                // DataModified is already false after the save, so the SelectedIndexChanged and
                // TextChanged events raised here do not prompt again.
                this.comboBoxBargainer.SelectedIndex = 0;
                if (this.comboBoxBargainer.Items.Count > 0)
                {
                    this.comboBoxBargainer.Text = "- 请选择 -";
                }
                this.isUserOpertate = false;
                this.textBoxMoney.Text = "";
                this.isUserOpertate = true;
                this.DataModified = false;
            }
        }

        /// <summary>
        /// Sends the save to the method for the current mode; any other mode returns false, so
        /// nothing is saved and the form does not close.
        /// </summary>
        private bool SaveInitMoney()
        {
            bool IsSuccess = false;
            switch (this.RunningMode)
            {
                case 0:
                    IsSuccess = this.SaveDuePayInitMoney();
                    break;
                case 1:
                    IsSuccess = this.SaveReceivableInitMoney();
                    break;
                case 2:
                    IsSuccess = this.SaveInitBLMoney();
                    break;
            }
            return IsSuccess;
        }

        /// <summary>
        /// Saves the fund-party opening balance. The target is LastBargainer when an edit was
        /// recorded, otherwise the current combo text. It rejects the placeholder, an empty amount
        /// and a non-numeric amount, each with focus moved to the field to correct. The return
        /// value is true only after a write or an unchanged amount.
        /// </summary>
        private bool SaveInitBLMoney()
        {
            bool IsSuccess = false;
            string ErrorInformation = "";
            string BargainerName = this.comboBoxBargainer.Text.Trim();
            if (this.LastBargainer == "")
            {
                BargainerName = this.comboBoxBargainer.Text.Trim();
            }
            else
            {
                BargainerName = this.LastBargainer;
            }
            if (BargainerName == "- 请选择 -")
            {
                MessageBox.Show(this, "请选择需要初始化的资金往来单位。", "资金往来单位选择无效",
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
                this.comboBoxBargainer.Focus();
            }
            else
            {
                string InitMoneyStr = this.textBoxMoney.Text.Trim();
                if (InitMoneyStr != "")
                {
                    if (ClassLibraryCommon.ClassData.IsValidNumber(InitMoneyStr))
                    {
                        decimal InitMoney = decimal.Parse(InitMoneyStr);
                        // Decimal equality ignores scale, so a SavedInitMoney of 100 and a typed
                        // "100.00" count as unchanged; the save succeeds without a database call.
                        if (this.SavedInitMoney != InitMoney)
                        {
                            if (FormMain.Bargainer.InitBLMoney(BargainerName, InitMoney, ref ErrorInformation))
                            {
                                IsSuccess = true;
                                this.DataModified = false;
                            }
                            else
                            {
                                MessageBox.Show(this, ErrorInformation, "初始化失败",
                               MessageBoxButtons.OK, MessageBoxIcon.Information);
                            }
                        }
                        else
                        {
                            IsSuccess = true;
                            this.DataModified = false;
                        }
                    }
                    else
                    {
                        // The message describes the accepted format as at most 14 integer digits
                        // and at most six decimals; the actual test is IsValidNumber.
                        MessageBox.Show(this, "“借入资金初始化金额”必须是不大于14位的数字（不含正负号和小数点，小数点后最多支持6位），请重新输入。", "初始化金额无效",
                            MessageBoxButtons.OK, MessageBoxIcon.Information);
                        this.textBoxMoney.SelectAll();
                        this.textBoxMoney.Focus();
                    }
                }
                else
                {
                    MessageBox.Show(this, "“借入资金初始化金额”不能为空，请输入。", "初始化金额无效",
                            MessageBoxButtons.OK, MessageBoxIcon.Information);
                    this.textBoxMoney.Focus();
                }
            }
            return IsSuccess;
        }

        /// <summary>
        /// Saves the customer or member receivable balance with the same target choice and checks
        /// as the other save methods. After a successful write for a member number, the cached
        /// member list is also updated.
        /// </summary>
        private bool SaveReceivableInitMoney()
        {
            bool IsSuccess = false;
            string ErrorInformation = "";
            string BargainerName = this.comboBoxBargainer.Text.Trim();
            if (this.LastBargainer == "")
            {
                BargainerName = this.comboBoxBargainer.Text.Trim();
            }
            else
            {
                BargainerName = this.LastBargainer;
            }

            bool IsMemberInit = false;//是否是会员初始化
            // This check uses IsValidNumber, while CheckBargainer uses IsValidInteger; for an
            // eight-or-more-digit entry such as "12345678" both treat the text as a member number.
            if (BargainerName.Length >= 8
                && ClassLibraryCommon.ClassData.IsValidNumber(BargainerName))
            {
                IsMemberInit = true;//会员编号
            }
            if (BargainerName == "- 请选择 -")
            {
                MessageBox.Show(this, "请选择需要初始化的客户/会员。", "客户/会员选择无效",
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
                this.comboBoxBargainer.Focus();
            }
            else
            {
                string InitMoneyStr = this.textBoxMoney.Text.Trim();
                if (InitMoneyStr != "")
                {
                    if (ClassLibraryCommon.ClassData.IsValidNumber(InitMoneyStr))
                    {
                        decimal InitMoney = decimal.Parse(InitMoneyStr);
                        if (this.SavedInitMoney != InitMoney)
                        {
                            if (FormMain.Bargainer.InitReceivableMoney(BargainerName, InitMoney, ref ErrorInformation))
                            {
                                if (IsMemberInit)//如果是会员初始化 则修改本地的会员列表信息
                                {
                                    // Keeps the in-memory member row in step with the value just
                                    // written, so that later reads of the cached list see the new
                                    // balance.
                                    updateLocalMemberBaseDS(BargainerName, InitMoney);
                                }
                                IsSuccess = true;
                                this.DataModified = false;
                            }
                            else
                            {
                                MessageBox.Show(this, ErrorInformation, "初始化失败",
                               MessageBoxButtons.OK, MessageBoxIcon.Information);
                            }
                        }
                        else
                        {
                            IsSuccess = true;
                            this.DataModified = false;
                        }
                    }    
                    else
                    {
                        MessageBox.Show(this, "“应收账款初始化金额”必须是不大于14位的数字（不含正负号和小数点，小数点后最多支持6位），请重新输入。", "初始化金额无效",
                            MessageBoxButtons.OK, MessageBoxIcon.Information);
                        this.textBoxMoney.SelectAll();
                        this.textBoxMoney.Focus();
                    }
                }
                else
                {
                    MessageBox.Show(this, "“应收账款初始化金额”不能为空，请输入。", "初始化金额无效",
                            MessageBoxButtons.OK, MessageBoxIcon.Information);
                    this.textBoxMoney.Focus();
                }
            }
            return IsSuccess;
        }
        /// <summary>
        /// 修改会员列表中应收账款初始化余额
        /// </summary>
        /// <param name="MemberID">会员编号</param>
        /// <param name="InitMoney">初始金额</param>
        private void updateLocalMemberBaseDS(string MemberID, decimal InitMoney)
        {
            // Uses the same exact, case-sensitive name match as GetMemberBookInit and updates only
            // the first matching row; with no match the cache is left unchanged.
            for (int i = 0; i < FormMain.MemberBaseInfo.MemberBaseInfoListDS.Tables[0].Rows.Count; i++)
            {
                if (MemberID.Equals(FormMain.MemberBaseInfo.MemberBaseInfoListDS.Tables[0].Rows[i]["往来单位名称"].ToString()))
                {
                    FormMain.MemberBaseInfo.MemberBaseInfoListDS.Tables[0].Rows[i]["应收账款初始化余额"] = InitMoney;
                    break;
                }
            }
        }
        /// <summary>
        /// Saves the supplier payable balance, with the same target choice (LastBargainer, else the
        /// combo text), the same checks and the same skip when the amount is unchanged as the other
        /// two save methods.
        /// </summary>
        private bool SaveDuePayInitMoney()
        {
            bool IsSuccess = false;
            string ErrorInformation = "";
            string BargainerName = "";
            if (this.LastBargainer == "")
            {
                BargainerName = this.comboBoxBargainer.Text.Trim();
            }
            else
            {
                BargainerName = this.LastBargainer;
            }
            if (BargainerName == "- 请选择 -")
            {
                MessageBox.Show(this, "请选择需要初始化的供货商。", "供货商选择无效",
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
                this.comboBoxBargainer.Focus();
            }
            else
            {
                string InitMoneyStr = this.textBoxMoney.Text.Trim();
                if (InitMoneyStr != "")
                {
                    if (ClassLibraryCommon.ClassData.IsValidNumber(InitMoneyStr))
                    {
                        decimal InitMoney = decimal.Parse(InitMoneyStr);
                        if (this.SavedInitMoney != InitMoney)
                        {
                            if (FormMain.Bargainer.InitDueMoney(BargainerName, InitMoney, ref ErrorInformation))
                            {
                                IsSuccess = true;
                                this.DataModified = false;
                            }
                            else
                            {
                                MessageBox.Show(this, ErrorInformation, "保存失败",
                               MessageBoxButtons.OK, MessageBoxIcon.Information);
                            }
                        }
                        else
                        {
                            IsSuccess = true;
                            this.DataModified = false;
                        }
                    }
                    else
                    {
                        MessageBox.Show(this, "“应付账款初始化金额”必须是不大于14位的数字（不含正负号和小数点，小数点后最多支持6位），请重新输入。", "初始化金额无效",
                            MessageBoxButtons.OK, MessageBoxIcon.Information);
                        this.textBoxMoney.SelectAll();
                        this.textBoxMoney.Focus();
                    }
                }
                else
                {
                    MessageBox.Show(this,"“应付账款初始化金额”不能为空，请输入。","初始化金额无效",
                        MessageBoxButtons.OK, MessageBoxIcon.Information);
                    this.textBoxMoney.Focus();
                }
            }
            return IsSuccess;
        }

        /// <summary>
        /// Close raises FormClosing, where an unsaved edit is offered for saving. The button is
        /// also the form's CancelButton, so pressing Escape goes the same way.
        /// </summary>
        private void buttonClose_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// A failed save leaves the form open with the save method's message and focus on the field
        /// to correct.
        /// </summary>
        private void buttonSaveClose_Click(object sender, System.EventArgs e)
        {
            if (this.SaveInitMoney())
            {
                this.Close();
            }
        }

        /// <summary>
        /// Records the party at the moment of typing. For example, if 200 is typed for party A and
        /// the combo is then changed to B, the save prompt writes 200 to A because LastBargainer
        /// holds "A".
        /// </summary>
        private void textBoxMoney_TextChanged(object sender, System.EventArgs e)
        {
            if (this.isUserOpertate)
            {
                this.DataModified = true;
                this.LastBargainer = this.comboBoxBargainer.Text.Trim();
            }
        }

        private void FormBargainerMoneyBookInit_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            // Yes saves and cancels the close if the save fails; No drops the pending edit and
            // lets the form close; Cancel keeps the form open.
            if (this.DataModified)
            {
                DialogResult TheDR = MessageBox.Show(this, "您输入的数据尚未保存，您需要保存吗？", "确认保存",
                    MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                switch (TheDR)
                {
                    case DialogResult.Yes:
                        if (this.SaveInitMoney())
                        {
                            this.DataModified = false;
                        }
                        else
                        {
                            e.Cancel = true;
                        }
                        break;
                    case DialogResult.No:
                        this.DataModified = false;
                        break;
                    case DialogResult.Cancel:
                        e.Cancel = true;
                        break;
                }
            }
        }

        /// <summary>
        /// KeyPreview is on, so Enter in any control reaches this handler and becomes a Tab, moving
        /// focus in TabIndex order: combo, "..." button, amount box, calculator button, then the
        /// save buttons.
        /// </summary>
        private void FormBargainerMoneyBookInit_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                SendKeys.Send("{TAB}");
            }
        }

        private void comboBoxBargainer_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // Enter in the combo runs the same party check as leaving it. With KeyPreview on, the
            // form's handler has also queued a Tab, which moves focus on after this check.
            if (e.KeyCode == Keys.Return)
            {
                this.comboBoxBargainer_Leave(sender, e);
            }
        }

        private void comboBoxBargainer_TextChanged(object sender, System.EventArgs e)
        {
            // Every keystroke in the combo raises this handler, so a pending amount edit is
            // offered for saving as soon as the party text starts to change. Yes saves to
            // LastBargainer; No drops the pending flag, and the typed amount stays in the box
            // unsaved.
            if (this.DataModified)
            {
                DialogResult TheDR = MessageBox.Show(this, "您输入的数据尚未保存，您需要保存吗？", "确认保存",
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (TheDR == DialogResult.Yes)
                {
                    if (this.SaveInitMoney())
                    {
                        LastBargainer = "";
                        this.DataModified = false;
                    }
                }
                else
                {
                    this.DataModified = false;
                }
            }
        }
    }
}
