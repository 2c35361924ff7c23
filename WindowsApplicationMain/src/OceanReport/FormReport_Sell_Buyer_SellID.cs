/*
 * Displays the sales of a single customer between two dates as a report. Load fills the pickers
 * with the current month. The first Activated maximizes the form, loads the customer list and
 * selects its first entry, and the resulting SelectedIndexChanged starts the refresh handler. The
 * refresh asks FormMain.Sell for every sale in the range, keeps the rows whose customer column
 * equals the combo box text, and binds them to a fresh report object in the viewer. The partner
 * button opens a picker dialog whose result comes back through the shared
 * FormMain.ChoosedBargainerName.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using System.Globalization;

namespace WindowsApplicationMain.OceanReport
{
    /// <summary>
    /// FormReport_Sell_Buyer_SellID 的摘要说明。
    /// </summary>
    public class FormReport_Sell_Buyer_SellID :	Form
    {

        private System.ComponentModel.IContainer components;//设计器变量

        private Button buttonManagementBuyer;
        private ComboBox comboBoxBuyer;
        private Label label8;
        private Button buttonHelp;
        private DateTimePicker dateTimePickerTo;
        private Label label6;
        private Button buttonRefreshList;
        private Label label2;
        private Label label1;
        private DateTimePicker dateTimePickerFrom;
        private Button buttonClose;
        private CrystalDecisions.Windows.Forms.CrystalReportViewer crystalReportViewer;

        /// <summary>
        /// 构造函数
        /// </summary>
        public FormReport_Sell_Buyer_SellID()
        {
            //
            // Windows 窗体设计器支持所必需的
            //
            InitializeComponent();
        }

        /// <summary>
        /// Cleared on the first activation only, because Activated fires again each time the form
        /// regains focus, for example after the partner dialog closes.
        /// </summary>
        private bool FirstActive = true;

        /// <summary>
        /// Load precedes the first Activated, so the month range is already in the pickers when the
        /// first automatic refresh reads them.
        /// </summary>
        private void FormReport_Sell_Buyer_SellID_Load(object sender, System.EventArgs e)
        {
            ClassLibraryCommon.ClassInterface.SetImeToHangul(Controls);
            
            KeyPreview = true;

            //日期
            int AutoDate_Year, AutoDate_Month;
            AutoDate_Year = DateTime.Now.Year;
            AutoDate_Month = DateTime.Now.Month;
            // The default range is the current calendar month. From is the 1st of this month, and
            // To is the day before the 1st of next month.
            string Str_From_0 = AutoDate_Year.ToString("0000") + "/" + AutoDate_Month.ToString("00") + "/01";
            // The string is parsed under the current culture into midnight on the 1st, so the From
            // value has no time part.
            DateTime Date_From_0 = DateTime.Parse(Str_From_0);
            dateTimePickerFrom.Value = Date_From_0;

            // Month 12 wraps to month 1 of the following year, so a run in month 12 ends on the
            // 31st.
            AutoDate_Month++;
            if (AutoDate_Month > 12)
            {
                AutoDate_Month = 1;
                AutoDate_Year++;
            }
            string Str_To_0 = AutoDate_Year.ToString("0000") + "/" + AutoDate_Month.ToString("00") + "/01";
            DateTime Date_To_0 = DateTime.Parse(Str_To_0);
            System.Globalization.Calendar MyCA = CultureInfo.InvariantCulture.Calendar;
            // Going back one day from the 1st uses the real month length. In month 2 of a leap
            // year the next 1st is in month 3, giving the 29th; in month 6 it gives the 30th.
            Date_To_0 = MyCA.AddDays(Date_To_0, -1);
            dateTimePickerTo.Value = Date_To_0;
        }

        /// <summary>
        /// Activated repeats on every refocus, and only the first call does anything.
        /// </summary>
        private void FormReport_Sell_Buyer_SellID_Activated(object sender, System.EventArgs e)
        {
            if (FirstActive)
            {
                FirstActive = false;

                WindowState = FormWindowState.Maximized;
                // Repaints the maximized form before the blocking load, so the window is not left
                // half drawn behind the wait message.
                Refresh();

                // This wait message wraps only the customer list load. The refresh triggered by
                // the selection below shows its own.
                ClassLibraryCommon.ClassWaitMessage WaitMessageForm = new ClassLibraryCommon.ClassWaitMessage("正在装载数据，请稍候......");
                WaitMessageForm.Show();
                LoadBuyerList();
                WaitMessageForm.Hide();
                
                // Skipped when the list is empty, since index 0 would then throw. Selecting
                // raises SelectedIndexChanged, which may run the report at once.
                if (comboBoxBuyer.Items.Count > 0)
                    comboBoxBuyer.SelectedIndex = 0;
                comboBoxBuyer.Focus();
            }
        }

        private void buttonManagementBuyer_Click(object sender, System.EventArgs e)
        {
            // Access follows the main menu's partner item. While that item is disabled, only a
            // notice is shown.
            if (WindowsApplicationMain.FormMain.MenuBargainer.Enabled)
            {
                //选择往来单位
                WindowsApplicationMain.BargainerInfo.FormBargainer form = new WindowsApplicationMain.BargainerInfo.FormBargainer("往来单位模式", "选择");
                form.MinimizeBox = false;
                form.WindowState = FormWindowState.Normal;
                form.StartPosition = FormStartPosition.CenterScreen;
                // The dialog is modal and its result code is ignored. The chosen name is taken
                // from FormMain.ChoosedBargainerName once it closes.
                form.ShowDialog(this);

                //重新装入往来单位列表
                LoadBuyerList();
                // The list is reloaded first because the dialog may have changed the directory.
                // The chosen name is then matched against the fresh items.
                ShowBuyerInList(WindowsApplicationMain.FormMain.ChoosedBargainerName);
            }
            else
            {
                MessageBox.Show(this,
                     "您没有使用业务往来单位基本信息管理功能的权限。",
                     "拒绝访问",
                     MessageBoxButtons.OK,
                     MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Matching is trimmed and case-insensitive. With no match the current selection stays. A
        /// match raises SelectedIndexChanged and so refreshes the report.
        /// </summary>
        private void ShowBuyerInList(string BargainerName)
        {
            // Scans the items from the start and returns at the first hit. When names differ only
            // by case or padding, the earlier item is chosen.
            for (int i = 0; i < comboBoxBuyer.Items.Count; i++)
            {
                // Both names are trimmed and upper-cased with the current culture before
                // comparing, so " abc " equals "ABC".
                if (comboBoxBuyer.Items[i].ToString().Trim().ToUpper() ==
                    BargainerName.Trim().ToUpper())
                {
                    comboBoxBuyer.SelectedIndex = i;
                    return;
                }
            }
        }

        /// <summary>
        /// Entered from the button and from each qualifying SelectedIndexChanged. It checks the
        /// text, loads the date range, filters and binds. Each failure path hides the wait message
        /// before a message box.
        /// </summary>
        private void buttonRefreshList_Click(object sender, System.EventArgs e)
        {
            // Text is read rather than the selected item, so a typed name is accepted as well.
            string SellerName = comboBoxBuyer.Text.Trim();
            // Only empty text and this placeholder stop here. Any other text, even a name absent
            // from the list, reaches the query and ends in the no-data message when nothing
            // matches.
            if (SellerName == "- 请选择 -" || SellerName == "")
            {
                MessageBox.Show(this,
                    "请您选择您要查看的客户。",
                    "客户无效",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Information);

                comboBoxBuyer.Focus();
                return;
            }


            DataSet dataSet_Report = new DataSet();
            DataSet dataSet_Buffer = new DataSet();

            DateTime StartDate, EndDate;
            string ErrorString = "";

            ClassLibraryCommon.ClassWaitMessage WaitMessageForm = new ClassLibraryCommon.ClassWaitMessage("正在装载数据，请稍候......");

            // Start keeps whatever time of day the picker holds. Only the To bound is moved to a
            // day boundary.
            StartDate = dateTimePickerFrom.Value;
            EndDate = dateTimePickerTo.Value;
            // Moves the bound to midnight after the chosen To day, so sales at any time on that
            // day are covered. A To of the 31st at 15:20 becomes the 1st at 00:00.
            EndDate = EndDate.Date.AddDays(1);

            WaitMessageForm.Show();

            // Fetches every sale between the bounds into dataSet_Buffer, and narrowing to the
            // customer happens afterwards in memory. On false, ErrorString carries the loader's
            // explanation.
            if (WindowsApplicationMain.FormMain.Sell.LoadAllData(StartDate, EndDate, ref dataSet_Buffer, ref ErrorString))
            {
                
                //过滤数据
                string RowFilter;
                // Doubling single quotes keeps names that contain them valid in the Select
                // expression. A'B becomes 顾客='A''B'.
                RowFilter = "顾客='" + SellerName.Replace("'", "''") + "'";
                // The filter is an exact equality on the trimmed name, so partial names match
                // nothing.
                DataRow[] RowArray = dataSet_Buffer.Tables[0].Select(RowFilter);

                if (RowArray.Length > 0)
                {
                    //初始化源数据结构
                    dataSet_Report = dataSet_Buffer.Clone();
                    
                    //按过滤结果装入源数据
                    for (int i = 0; i < RowArray.Length; i++)
                    {
                        // Clone copied only the schema, so the matching rows are imported one by
                        // one. The buffer's rows stay untouched.
                        dataSet_Report.Tables[0].ImportRow(RowArray[i]);
                    }

                    //将源数据显示到报表查看器
                    CrystalReportSell_Buyer_SellID MyCrystalReportSell_Buyer_SellID = new CrystalReportSell_Buyer_SellID();
                    // A new report object is created per refresh and receives only the filtered
                    // table.
                    MyCrystalReportSell_Buyer_SellID.SetDataSource(dataSet_Report.Tables[0]);
                    this.crystalReportViewer.ReportSource = MyCrystalReportSell_Buyer_SellID;
                    WaitMessageForm.Hide();
                }
                else
                {
                    // When nothing matches, the viewer keeps the report it showed before.
                    WaitMessageForm.Hide();
                    MessageBox.Show(this,
                    "没有符合条件的数据。",
                    "提示信息",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Information); 
                }
            }
            else
            {
                // When loading fails, the text shown is exactly what the loader put into
                // ErrorString.
                WaitMessageForm.Hide();
                MessageBox.Show(this,
                    ErrorString,
                    "装载客户明细账失败",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Loads the shared partner directory through FormMain.Bargainer with the fixed arguments
        /// shown, then fills comboBoxBuyer from it. Used at first activation and after the partner
        /// dialog.
        /// </summary>
        private void LoadBuyerList()
        {
            string ErrorString = "";

            if (WindowsApplicationMain.FormMain.Bargainer.Load("%",
                "是", "%", "%", ref ErrorString))
            {
                WindowsApplicationMain.FormMain.Bargainer.FillComboBox(ref comboBoxBuyer, 1);
            }
            else
            {
                // The code is appended to whatever message the loader returned. On failure the
                // combo box is not refilled and keeps its previous items.
                ErrorString += "错误代码：0608141850。装载客户信息列表失败。\n";

                MessageBox.Show(this,
                ErrorString,
                "装载客户信息列表失败",
                MessageBoxButtons.OK,
                MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// buttonClose is the form's CancelButton as well, so pressing Esc runs this handler.
        /// </summary>
        private void buttonClose_Click(object sender, System.EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Fires for user picks and for the code's own SelectedIndex assignments in the first
        /// activation and in ShowBuyerInList, so each of those reloads the report.
        /// </summary>
        private void comboBoxBuyer_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Skips empty text and this placeholder. Any other text loads the report immediately.
            if (comboBoxBuyer.Text.Trim() != "" && comboBoxBuyer.Text.Trim() != "- 请输入或选择 -")
                buttonRefreshList_Click(sender, e);
        }


        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components is disposed only when disposing is true and it exists. base.Dispose then
            // releases the form and its child controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormReport_Sell_Buyer_SellID));
            this.buttonManagementBuyer = new System.Windows.Forms.Button();
            this.comboBoxBuyer = new System.Windows.Forms.ComboBox();
            this.label8 = new System.Windows.Forms.Label();
            this.buttonHelp = new System.Windows.Forms.Button();
            this.dateTimePickerTo = new System.Windows.Forms.DateTimePicker();
            this.label6 = new System.Windows.Forms.Label();
            this.buttonRefreshList = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.dateTimePickerFrom = new System.Windows.Forms.DateTimePicker();
            this.buttonClose = new System.Windows.Forms.Button();
            this.crystalReportViewer = new CrystalDecisions.Windows.Forms.CrystalReportViewer();
            this.SuspendLayout();

            // 
            // buttonManagementBuyer
            // 
            this.buttonManagementBuyer.Font = new System.Drawing.Font("宋体", 3.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(134)));
            this.buttonManagementBuyer.Location = new System.Drawing.Point(247, 12);
            this.buttonManagementBuyer.Name = "buttonManagementBuyer";
            this.buttonManagementBuyer.Size = new System.Drawing.Size(21, 20);
            this.buttonManagementBuyer.TabIndex = 3;
            this.buttonManagementBuyer.Text = "...";
            this.buttonManagementBuyer.Click += new System.EventHandler(this.buttonManagementBuyer_Click);

            // 
            // comboBoxBuyer
            // 
            this.comboBoxBuyer.Location = new System.Drawing.Point(55, 12);
            this.comboBoxBuyer.Name = "comboBoxBuyer";
            this.comboBoxBuyer.Size = new System.Drawing.Size(186, 20);
            this.comboBoxBuyer.TabIndex = 1;
            this.comboBoxBuyer.SelectedIndexChanged += new System.EventHandler(this.comboBoxBuyer_SelectedIndexChanged);

            // 
            // label8
            // 
            this.label8.Location = new System.Drawing.Point(11, 11);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(39, 23);
            this.label8.TabIndex = 130;
            this.label8.Text = "客户";
            this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleRight;

            // 
            // buttonHelp
            // 
            this.buttonHelp.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.buttonHelp.BackColor = System.Drawing.SystemColors.Control;
            this.buttonHelp.Location = new System.Drawing.Point(798, 11);
            this.buttonHelp.Name = "buttonHelp";
            this.buttonHelp.Size = new System.Drawing.Size(88, 23);
            this.buttonHelp.TabIndex = 5;
            this.buttonHelp.Text = "帮助&H";
            this.buttonHelp.UseVisualStyleBackColor = false;

            // 
            // dateTimePickerTo
            // 
            this.dateTimePickerTo.Location = new System.Drawing.Point(200, 41);
            this.dateTimePickerTo.Name = "dateTimePickerTo";
            this.dateTimePickerTo.Size = new System.Drawing.Size(120, 21);
            this.dateTimePickerTo.TabIndex = 11;

            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(176, 40);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(24, 23);
            this.label6.TabIndex = 127;
            this.label6.Text = "到";
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;

            // 
            // buttonRefreshList
            // 
            this.buttonRefreshList.Location = new System.Drawing.Point(405, 40);
            this.buttonRefreshList.Name = "buttonRefreshList";
            this.buttonRefreshList.Size = new System.Drawing.Size(136, 23);
            this.buttonRefreshList.TabIndex = 13;
            this.buttonRefreshList.Text = "刷新报表数据";
            this.buttonRefreshList.Click += new System.EventHandler(this.buttonRefreshList_Click);

            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(320, 40);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(79, 23);
            this.label2.TabIndex = 126;
            this.label2.Text = "的汇总信息";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;

            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(11, 40);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(39, 23);
            this.label1.TabIndex = 125;
            this.label1.Text = "从";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;

            // 
            // dateTimePickerFrom
            // 
            this.dateTimePickerFrom.Location = new System.Drawing.Point(55, 41);
            this.dateTimePickerFrom.Name = "dateTimePickerFrom";
            this.dateTimePickerFrom.Size = new System.Drawing.Size(120, 21);
            this.dateTimePickerFrom.TabIndex = 9;

            // 
            // buttonClose
            // 
            this.buttonClose.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.buttonClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonClose.Location = new System.Drawing.Point(892, 11);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(88, 23);
            this.buttonClose.TabIndex = 7;
            this.buttonClose.Text = "关闭&Q";
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);

            // 
            // crystalReportViewer
            // 
            this.crystalReportViewer.ActiveViewIndex = -1;
            this.crystalReportViewer.Anchor = ((AnchorStyles)(((((AnchorStyles.Top | AnchorStyles.Bottom)
                        | AnchorStyles.Left)
                        | AnchorStyles.Right))));
            this.crystalReportViewer.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.crystalReportViewer.Location = new System.Drawing.Point(12, 74);
            this.crystalReportViewer.Name = "crystalReportViewer";
            this.crystalReportViewer.SelectionFormula = "";
            this.crystalReportViewer.ShowRefreshButton = false;
            this.crystalReportViewer.Size = new System.Drawing.Size(968, 627);
            this.crystalReportViewer.TabIndex = 15;
            this.crystalReportViewer.ViewTimeSelectionFormula = "";

            // 
            // FormReport_Sell_Buyer_SellID
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonClose;
            this.ClientSize = new System.Drawing.Size(992, 713);
            this.Controls.Add(this.crystalReportViewer);
            this.Controls.Add(this.buttonManagementBuyer);
            this.Controls.Add(this.comboBoxBuyer);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.buttonHelp);
            this.Controls.Add(this.dateTimePickerTo);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.buttonRefreshList);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.dateTimePickerFrom);
            this.Controls.Add(this.buttonClose);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FormReport_Sell_Buyer_SellID";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "报表 - 销售 - 顾客 - 商品";
            this.Activated += new EventHandler(this.FormReport_Sell_Buyer_SellID_Activated);
            this.Load += new System.EventHandler(this.FormReport_Sell_Buyer_SellID_Load);
            this.ResumeLayout(false);

        }
    }
}
