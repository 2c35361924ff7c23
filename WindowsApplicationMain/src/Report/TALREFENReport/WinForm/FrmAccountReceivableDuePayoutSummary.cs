/*
 * Shows a summary of receivables and payables for a date range in a ReportViewer. From the summary
 * the user can drill into one trading party's ledger lines, and from a ledger line into a single
 * document, and can print whichever level is on screen. The preview button loads three summary
 * variants in one server call and caches them. The two check boxes then only choose which cached
 * variant is copied into the bound data set before the report is redrawn. Detail lines are fetched
 * on the first drill into a party and kept until the next preview. Shared fields track drill
 * depth, the page orientation used for layout and printing, whether data is loaded, and the party
 * last drilled into.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using Microsoft.Reporting.WinForms;
using ClassLibraryCommon;
using WindowsApplicationMain.Report.TALREFENReport.DS;

namespace WindowsApplicationMain.Report.TALREFENReport.WinForm
{
    /// <summary>
    /// The handlers below share the form's state. drillDeep counts drill-through steps, drillTo
    /// names the current level's orientation for layout and printing, isLoad and isLoadDetail
    /// record whether the summary and detail caches were filled, and isUser makes the check-box
    /// handlers ignore changes the code makes itself.
    /// </summary>
    public class FrmAccountReceivableDuePayoutSummary : Form
    {
        #region             成员变量        -------------------------------------
        //控件
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Hosts the summary report and every drill-through report. Its Drillthrough and Back
        /// events keep drillDeep current, and setposition sizes and centres it for the current
        /// level.
        /// </summary>
        private Microsoft.Reporting.WinForms.ReportViewer reportViewer;
        /// <summary>
        /// When checked, fillData shows the OnlyYSYF cache. The handlers keep this box and
        /// checkBoxNoneYSYF from being checked together.
        /// </summary>
        private System.Windows.Forms.CheckBox checkBoxNoneZJCJ;
        /// <summary>
        /// When checked, fillData and the party drill use the OnlyZJCJ caches. It is tested before
        /// checkBoxNoneZJCJ in those choices, though the handlers never leave both checked.
        /// </summary>
        private System.Windows.Forms.CheckBox checkBoxNoneYSYF;
        /// <summary>
        /// One shared tip label. Each button's hover handler moves it, sets its Alt shortcut text
        /// and shows it, and the leave handlers hide it.
        /// </summary>
        private System.Windows.Forms.Label labelKeyTip;
        /// <summary>
        /// The chosen end day is inclusive; btPreview_Click turns it into an exclusive bound one
        /// day later.
        /// </summary>
        private System.Windows.Forms.DateTimePicker DTTo;
        private System.Windows.Forms.Label labelTo;
        private System.Windows.Forms.DateTimePicker DTFrom;
        private System.Windows.Forms.Label labelFrom;
        private System.Windows.Forms.Button btHelp;
        private System.Windows.Forms.Button btPrint;
        private System.Windows.Forms.Button btPreview;
        private System.Windows.Forms.Button btClose;
        /// <summary>
        /// The data set the binding source reads. fillData replaces this field with a copy of the
        /// chosen cache, and loadData clones it only for its schema, so its current rows never
        /// affect loading.
        /// </summary>
        private DataSetAccountReceivableDuePayoutSummary dataSetAccountReceivableDuePayoutSummary;
        /// <summary>
        /// Feeds the table named in DataMember to the report data source registered as
        /// DataSetAccountReceivableDuePayoutSummary_应收应付款汇总信息. fillData points its DataSource at
        /// the new data set after each refill.
        /// </summary>
        private System.Windows.Forms.BindingSource 应收应付款汇总信息BindingSource;
        /// <summary>
        /// Hidden at start; reportViewer_Drillthrough and reportViewer_Back show it only while a
        /// party ledger is on screen, which is depth 1.
        /// </summary>
        private System.Windows.Forms.Button btViewDZD;

        //汇总数据集
        private DataSetAccountReceivableDuePayoutSummary accountReceivableDuePayoutAllDS;
        /// <summary>
        /// Together with the All set declared above, these caches hold the summary rows of the last
        /// preview: all items, OnlyYSYF and OnlyZJCJ. loadData fills them and later code only
        /// copies them, so toggling a check box needs no server call.
        /// </summary>
        private DataSetAccountReceivableDuePayoutSummary accountReceivableDuePayoutOnlyYSYFDS;
        private DataSetAccountReceivableDuePayoutSummary accountReceivableDuePayoutOnlyZJCJDS;
        /// <summary>
        /// The copy picked by fillData; after each refill it is the same object as
        /// dataSetAccountReceivableDuePayoutSummary.
        /// </summary>
        private DataSetAccountReceivableDuePayoutSummary showDS;

        //明细数据集
        private DataSetAccountReceivableDuePayoutDetail accountReceivableDuePayoutAllDetailDS;
        /// <summary>
        /// Detail caches matching the summary ones, including the All set above. loadDetailData
        /// builds them on the first party drill after a preview, and
        /// drillToAccountReceivableDuePayoutDetail filters them per party.
        /// </summary>
        private DataSetAccountReceivableDuePayoutDetail accountReceivableDuePayoutOnlyYSYFDetailDS;
        private DataSetAccountReceivableDuePayoutDetail accountReceivableDuePayoutOnlyZJCJDetailDS;

        //鼠标坐标值
        int MouseX;
        /// <summary>
        /// Pointer position recorded by the MouseMove handlers. X is made form-relative by adding
        /// the button's Left, while Y stays relative to the button, so the tip lands just below the
        /// top row of buttons.
        /// </summary>
        int MouseY;

        //加载状态
        bool isLoad = false, isLoadDetail = false;

        //原始报表上钻标志
        String drillTo = "横版级";
        //原始报表操作标志
        Boolean isUser = true;

        //第一次激活窗体
        Boolean isFirstActived = true;

        //钻取深度
        int drillDeep = 0;

        //开始日期和结束日期
        DateTime startDate, stopDate;

        //钻取往来单位名称
        String currentCustomer = "";

        //对账单对象
        FrmAccountReceivableDuePayoutBook frmDZD;
        #endregion

        #region             初始化成员方法            ---------------------------
        /// <summary>
        /// Only builds the controls. The Load handler sets the dates and header parameters, and
        /// data arrives only when the preview button is pressed.
        /// </summary>
        public FrmAccountReceivableDuePayoutSummary()
        {
            InitializeComponent();
        }
        #endregion

        #region             窗体设计器生成的代码            -----------------------
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. Besides sizes and positions, it registers the summary report's embedded
        /// rdlc and one data source whose name must match the data set name in that rdlc.
        /// btPreview_Click repeats this registration after resetting the viewer. It also wires the
        /// Drillthrough and Back events that keep drill depth, and makes btClose the cancel button,
        /// so Escape closes the form.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Microsoft.Reporting.WinForms.ReportDataSource reportDataSource1 = new Microsoft.Reporting.WinForms.ReportDataSource();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmAccountReceivableDuePayoutSummary));
            this.应收应付款汇总信息BindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.dataSetAccountReceivableDuePayoutSummary = new DataSetAccountReceivableDuePayoutSummary();
            this.reportViewer = new Microsoft.Reporting.WinForms.ReportViewer();
            this.checkBoxNoneZJCJ = new System.Windows.Forms.CheckBox();
            this.checkBoxNoneYSYF = new System.Windows.Forms.CheckBox();
            this.labelKeyTip = new System.Windows.Forms.Label();
            this.DTTo = new System.Windows.Forms.DateTimePicker();
            this.labelTo = new System.Windows.Forms.Label();
            this.DTFrom = new System.Windows.Forms.DateTimePicker();
            this.labelFrom = new System.Windows.Forms.Label();
            this.btHelp = new System.Windows.Forms.Button();
            this.btPrint = new System.Windows.Forms.Button();
            this.btPreview = new System.Windows.Forms.Button();
            this.btClose = new System.Windows.Forms.Button();
            this.btViewDZD = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.应收应付款汇总信息BindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataSetAccountReceivableDuePayoutSummary)).BeginInit();
            this.SuspendLayout();
            // 
            // 应收应付款汇总信息BindingSource
            // 
            this.应收应付款汇总信息BindingSource.DataMember = "应收应付款汇总信息";
            this.应收应付款汇总信息BindingSource.DataSource = this.dataSetAccountReceivableDuePayoutSummary;
            // 
            // dataSetAccountReceivableDuePayoutSummary
            // 
            this.dataSetAccountReceivableDuePayoutSummary.DataSetName = "DataSetAccountReceivableDuePayoutSummary";
            this.dataSetAccountReceivableDuePayoutSummary.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // reportViewer
            // 
            reportDataSource1.Name = "DataSetAccountReceivableDuePayoutSummary_应收应付款汇总信息";
            reportDataSource1.Value = this.应收应付款汇总信息BindingSource;
            this.reportViewer.LocalReport.DataSources.Add(reportDataSource1);
            this.reportViewer.LocalReport.ReportEmbeddedResource = "WindowsApplicationMain.Report.TALREFENReport.Report.ReportAccountReceivableDuePayoutSummary.rdlc";
            this.reportViewer.Location = new System.Drawing.Point(12, 59);
            this.reportViewer.Name = "reportViewer";
            this.reportViewer.Size = new System.Drawing.Size(760, 396);
            this.reportViewer.TabIndex = 0;
            this.reportViewer.Back += new Microsoft.Reporting.WinForms.BackEventHandler(this.reportViewer_Back);
            this.reportViewer.Drillthrough += new Microsoft.Reporting.WinForms.DrillthroughEventHandler(this.reportViewer_Drillthrough);
            // 
            // checkBoxNoneZJCJ
            // 
            this.checkBoxNoneZJCJ.AutoSize = true;
            this.checkBoxNoneZJCJ.Location = new System.Drawing.Point(161, 39);
            this.checkBoxNoneZJCJ.Name = "checkBoxNoneZJCJ";
            this.checkBoxNoneZJCJ.Size = new System.Drawing.Size(132, 16);
            this.checkBoxNoneZJCJ.TabIndex = 61;
            this.checkBoxNoneZJCJ.Text = "不显示资金拆借金额";
            this.checkBoxNoneZJCJ.UseVisualStyleBackColor = true;
            this.checkBoxNoneZJCJ.CheckedChanged += new System.EventHandler(this.checkBoxNoneZJCJ_CheckedChanged);
            // 
            // checkBoxNoneYSYF
            // 
            this.checkBoxNoneYSYF.AutoSize = true;
            this.checkBoxNoneYSYF.Location = new System.Drawing.Point(14, 39);
            this.checkBoxNoneYSYF.Name = "checkBoxNoneYSYF";
            this.checkBoxNoneYSYF.Size = new System.Drawing.Size(132, 16);
            this.checkBoxNoneYSYF.TabIndex = 60;
            this.checkBoxNoneYSYF.Text = "不显示应收应付货款";
            this.checkBoxNoneYSYF.UseVisualStyleBackColor = true;
            this.checkBoxNoneYSYF.CheckedChanged += new System.EventHandler(this.checkBoxNoneYSYF_CheckedChanged);
            // 
            // labelKeyTip
            // 
            this.labelKeyTip.BackColor = System.Drawing.SystemColors.Info;
            this.labelKeyTip.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelKeyTip.Location = new System.Drawing.Point(510, 15);
            this.labelKeyTip.Name = "labelKeyTip";
            this.labelKeyTip.Size = new System.Drawing.Size(62, 16);
            this.labelKeyTip.TabIndex = 59;
            this.labelKeyTip.Text = "Alt+Enter";
            this.labelKeyTip.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelKeyTip.Visible = false;
            // 
            // DTTo
            // 
            this.DTTo.Location = new System.Drawing.Point(182, 12);
            this.DTTo.Name = "DTTo";
            this.DTTo.Size = new System.Drawing.Size(134, 21);
            this.DTTo.TabIndex = 56;
            // 
            // labelTo
            // 
            this.labelTo.AutoSize = true;
            this.labelTo.Location = new System.Drawing.Point(159, 16);
            this.labelTo.Name = "labelTo";
            this.labelTo.Size = new System.Drawing.Size(17, 12);
            this.labelTo.TabIndex = 54;
            this.labelTo.Text = "到";
            // 
            // DTFrom
            // 
            this.DTFrom.Location = new System.Drawing.Point(41, 12);
            this.DTFrom.Name = "DTFrom";
            this.DTFrom.Size = new System.Drawing.Size(112, 21);
            this.DTFrom.TabIndex = 55;
            // 
            // labelFrom
            // 
            this.labelFrom.AutoSize = true;
            this.labelFrom.Location = new System.Drawing.Point(12, 16);
            this.labelFrom.Name = "labelFrom";
            this.labelFrom.Size = new System.Drawing.Size(17, 12);
            this.labelFrom.TabIndex = 53;
            this.labelFrom.Text = "从";
            // 
            // btHelp
            // 
            this.btHelp.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btHelp.Location = new System.Drawing.Point(704, 11);
            this.btHelp.Name = "btHelp";
            this.btHelp.Size = new System.Drawing.Size(88, 22);
            this.btHelp.TabIndex = 58;
            this.btHelp.Text = "帮助&H";
            this.btHelp.UseVisualStyleBackColor = true;
            this.btHelp.MouseLeave += new System.EventHandler(this.btHelp_MouseLeave);
            this.btHelp.Click += new System.EventHandler(this.btHelp_Click);
            this.btHelp.MouseMove += new System.Windows.Forms.MouseEventHandler(this.btHelp_MouseMove);
            this.btHelp.MouseHover += new System.EventHandler(this.btHelp_MouseHover);
            // 
            // btPrint
            // 
            this.btPrint.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btPrint.Location = new System.Drawing.Point(610, 11);
            this.btPrint.Name = "btPrint";
            this.btPrint.Size = new System.Drawing.Size(88, 22);
            this.btPrint.TabIndex = 57;
            this.btPrint.Text = "打印&P";
            this.btPrint.UseVisualStyleBackColor = true;
            this.btPrint.MouseLeave += new System.EventHandler(this.btPrint_MouseLeave);
            this.btPrint.Click += new System.EventHandler(this.btPrint_Click);
            this.btPrint.MouseMove += new System.Windows.Forms.MouseEventHandler(this.btPrint_MouseMove);
            this.btPrint.MouseHover += new System.EventHandler(this.btPrint_MouseHover);
            // 
            // btPreview
            // 
            this.btPreview.Location = new System.Drawing.Point(322, 12);
            this.btPreview.Name = "btPreview";
            this.btPreview.Size = new System.Drawing.Size(88, 22);
            this.btPreview.TabIndex = 52;
            this.btPreview.Text = "查看&R";
            this.btPreview.UseVisualStyleBackColor = true;
            this.btPreview.MouseLeave += new System.EventHandler(this.btPrint_MouseLeave);
            this.btPreview.Click += new System.EventHandler(this.btPreview_Click);
            this.btPreview.MouseMove += new System.Windows.Forms.MouseEventHandler(this.btPreview_MouseMove);
            this.btPreview.MouseHover += new System.EventHandler(this.btPreview_MouseHover);
            // 
            // btClose
            // 
            this.btClose.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btClose.Location = new System.Drawing.Point(798, 11);
            this.btClose.Name = "btClose";
            this.btClose.Size = new System.Drawing.Size(88, 22);
            this.btClose.TabIndex = 51;
            this.btClose.Tag = "60";
            this.btClose.Text = "关闭&Q";
            this.btClose.MouseLeave += new System.EventHandler(this.btClose_MouseLeave);
            this.btClose.Click += new System.EventHandler(this.btClose_Click);
            this.btClose.MouseMove += new System.Windows.Forms.MouseEventHandler(this.btClose_MouseMove);
            this.btClose.MouseHover += new System.EventHandler(this.btClose_MouseHover);
            // 
            // btViewDZD
            // 
            this.btViewDZD.Location = new System.Drawing.Point(416, 12);
            this.btViewDZD.Name = "btViewDZD";
            this.btViewDZD.Size = new System.Drawing.Size(88, 22);
            this.btViewDZD.TabIndex = 62;
            this.btViewDZD.Text = "查看对账单&D";
            this.btViewDZD.UseVisualStyleBackColor = true;
            this.btViewDZD.Visible = false;
            this.btViewDZD.MouseLeave += new System.EventHandler(this.btViewDZD_MouseLeave);
            this.btViewDZD.Click += new System.EventHandler(this.btViewDZD_Click);
            this.btViewDZD.MouseMove += new System.Windows.Forms.MouseEventHandler(this.btViewDZD_MouseMove);
            this.btViewDZD.MouseHover += new System.EventHandler(this.btViewDZD_MouseHover);
            // 
            // FrmAccountReceivableDuePayoutSummary
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.CancelButton = this.btClose;
            this.ClientSize = new System.Drawing.Size(1012, 467);
            this.Controls.Add(this.labelKeyTip);
            this.Controls.Add(this.checkBoxNoneZJCJ);
            this.Controls.Add(this.checkBoxNoneYSYF);
            this.Controls.Add(this.DTTo);
            this.Controls.Add(this.labelTo);
            this.Controls.Add(this.DTFrom);
            this.Controls.Add(this.labelFrom);
            this.Controls.Add(this.btHelp);
            this.Controls.Add(this.btPrint);
            this.Controls.Add(this.btPreview);
            this.Controls.Add(this.btClose);
            this.Controls.Add(this.reportViewer);
            this.Controls.Add(this.btViewDZD);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(1020, 501);
            this.Name = "FrmAccountReceivableDuePayoutSummary";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "应收应付汇总表";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Resize += new System.EventHandler(this.FrmAccountReceivableSummary_Resize);
            this.Activated += new System.EventHandler(this.FrmAccountReceivableSummary_Activated);
            this.Load += new System.EventHandler(this.FrmAccountReceivableSummary_Load);
            ((System.ComponentModel.ISupportInitialize)(this.应收应付款汇总信息BindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataSetAccountReceivableDuePayoutSummary)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        #region             加载成员方法            -----------------------------
        /// <summary>
        /// Sets the range to the current month and shows the summary header with no rows. No data
        /// is fetched here; loading waits for the preview button.
        /// </summary>
        private void FrmAccountReceivableSummary_Load(object sender, EventArgs e)
        {
            //补齐日期段
            startDate = DateTime.Parse(DateTime.Now.ToString("yyyy-MM") + "-01");
            // Last day of the month: the first of the next month minus one day, for example the
            // 30th in a 30-day month. The line above builds the first of the month by parsing a
            // yyyy-MM-01 string.
            stopDate = startDate.AddMonths(1).AddDays(-1);
            // The pickers are set before setParameters because that method reads its date text
            // from the pickers, not from these fields.
            DTFrom.Value = startDate;
            DTTo.Value = stopDate;

            //设置报表参数
            setParameters();

            //填充报表
            reportViewer.RefreshReport();
        }

        /// <summary>
        /// Runs on every activation, but only the first does any work.
        /// </summary>
        private void FrmAccountReceivableSummary_Activated(object sender, EventArgs e)
        {
            this.Refresh();
            // The first activation redraws the report and lays the controls out against the form's
            // size at that moment. Clearing isFirstActived also lets
            // FrmAccountReceivableSummary_Resize start pinning the width at the 竖版级 level.
            if (isFirstActived)
            {
                isFirstActived = false;
                //填充报表
                reportViewer.RefreshReport();

                setposition();
            }
        }
        #endregion

        #region             菜单栏、工具栏成员方法      ---------------------------
        /// <summary>
        /// 按下打印按钮
        /// </summary>
        private void btPrint_Click(object sender, EventArgs e)
        {
            // Prints whatever report the viewer currently shows, drilled levels included. The code
            // passed to printReport is 0 at the 横版级 level and 1 at the 竖版级 level, the same flag
            // setposition uses to choose the viewer width.
            ClassLibraryCommon.PrintReport CR = new ClassLibraryCommon.PrintReport();

            // drillTo is only ever assigned one of these two strings, so exactly one case runs.
            switch (drillTo)
            {
                case "横版级":
                    CR.printReport(this.reportViewer.LocalReport, 0);
                    break;
                case "竖版级":
                    CR.printReport(this.reportViewer.LocalReport, 1);
                    break;
            }
        }
        /// <summary>
        /// 仅显示往来金额
        /// </summary>
        private void checkBoxNoneYSYF_CheckedChanged(object sender, EventArgs e)
        {
            // isUser is false only while the code flips a box back itself. The CheckedChanged that
            // this flip raises is then ignored instead of reverting again.
            if (isUser)
            {
                // Changes are accepted only at depth 0, while the summary itself is showing.
                // Drilled reports were built from the caches at the moment of the drill.
                if (drillDeep == 0)
                {
                    // Keeps the two boxes exclusive. Unchecking checkBoxNoneZJCJ here raises its
                    // handler, which refills the report; this handler then refills once more, so
                    // fillData runs twice for that click.
                    if (checkBoxNoneYSYF.Checked && checkBoxNoneZJCJ.Checked)
                    {
                        checkBoxNoneZJCJ.Checked = false;
                    }

                    // isLoad is false before the first successful preview and after any summary
                    // table failed to load, and in that state there are no caches to show.
                    if ( isLoad )
                    {
                        // Reapplies the header parameters from the pickers; fillData then swaps in
                        // the matching cache without a server call.
                        setParameters();
                        fillData();
                    }
                }
                else
                {
                    // Undoes the user's click. isUser is lowered around the assignment so the
                    // event it raises is ignored, and it is restored before the message box
                    // appears.
                    isUser = false;
                    checkBoxNoneYSYF.Checked = !checkBoxNoneYSYF.Checked;
                    isUser = true;

                    MessageBox.Show(this, "必须返回报表首层才可执行此操作！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }

        }
        /// <summary>
        /// 仅显示应收应付
        /// </summary>
        private void checkBoxNoneZJCJ_CheckedChanged(object sender, EventArgs e)
        {
            if (isUser)
            {
                if (drillDeep == 0)
                {
                    // Mirror of the other handler: checking this box clears checkBoxNoneYSYF,
                    // whose handler refills before this one does.
                    if (checkBoxNoneYSYF.Checked && checkBoxNoneZJCJ.Checked)
                    {
                        checkBoxNoneYSYF.Checked = false;
                    }

                    if (isLoad )
                    {
                        setParameters();
                        fillData();
                    }
                }
                else
                {
                    // The same guarded revert as in checkBoxNoneYSYF_CheckedChanged.
                    isUser = false;
                    checkBoxNoneZJCJ.Checked = !checkBoxNoneZJCJ.Checked;
                    isUser = true;

                    MessageBox.Show(this, "必须返回报表首层才可执行此操作！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
        }
        /// <summary>
        /// 关闭窗体
        /// </summary>
        private void btClose_Click(object sender, EventArgs e)
        {
            Close();
        }
        /// <summary>
        /// 帮助窗体
        /// </summary>
        private void btHelp_Click(object sender, EventArgs e)
        {
            MessageBox.Show("帮助文档正在制作中，请随时关注浩莲网站。");
        }
        #endregion

        #region             菜单栏、工具栏快捷键提示成员方法      -----------------
        /// <summary>
        /// Places the shared tip 20 pixels right of and below the last recorded pointer position.
        /// MouseHover fires after the pointer rests, so the position comes from this button's own
        /// MouseMove.
        /// </summary>
        private void btPreview_MouseHover(object sender, EventArgs e)
        {
            labelKeyTip.Left = MouseX + 20;
            labelKeyTip.Top = MouseY + 20;
            labelKeyTip.Text = "Alt+R";
            labelKeyTip.Show();
        }

        private void btPreview_MouseLeave(object sender, EventArgs e)
        {
            labelKeyTip.Hide();
        }

        /// <summary>
        /// Adding the button's Left makes X form-relative, like the label's Left; Y is left
        /// relative to the button.
        /// </summary>
        private void btPreview_MouseMove(object sender, MouseEventArgs e)
        {
            MouseX = e.X + btPreview.Left;
            MouseY = e.Y;
        }

        /// <summary>
        /// Same placement as the other hover handlers, with the Alt+D text.
        /// </summary>
        private void btViewDZD_MouseHover(object sender, EventArgs e)
        {
            labelKeyTip.Left = MouseX + 20;
            labelKeyTip.Top = MouseY + 20;
            labelKeyTip.Text = "Alt+D";
            labelKeyTip.Show();
        }

        private void btViewDZD_MouseLeave(object sender, EventArgs e)
        {
            labelKeyTip.Hide();
        }

        private void btViewDZD_MouseMove(object sender, MouseEventArgs e)
        {
            MouseX = e.X + btViewDZD.Left;
            MouseY = e.Y;
        }
        private void btPrint_MouseHover(object sender, EventArgs e)
        {
            labelKeyTip.Left = MouseX + 20;
            labelKeyTip.Top = MouseY + 20;
            labelKeyTip.Text = "Alt+P";
            labelKeyTip.Show();
        }

        private void btPrint_MouseLeave(object sender, EventArgs e)
        {
            labelKeyTip.Hide();
        }

        private void btPrint_MouseMove(object sender, MouseEventArgs e)
        {
            MouseX = e.X + btPrint.Left;
            MouseY = e.Y;
        }
        private void btHelp_MouseHover(object sender, EventArgs e)
        {
            labelKeyTip.Left = MouseX + 20;
            labelKeyTip.Top = MouseY + 20;
            labelKeyTip.Text = "Alt+H";
            labelKeyTip.Show();
        }

        private void btHelp_MouseLeave(object sender, EventArgs e)
        {
            labelKeyTip.Hide();
        }

        private void btHelp_MouseMove(object sender, MouseEventArgs e)
        {
            MouseX = e.X + btHelp.Left;
            MouseY = e.Y;
        }
        private void btClose_MouseHover(object sender, EventArgs e)
        {
            labelKeyTip.Left = MouseX + 20;
            labelKeyTip.Top = MouseY + 20;
            labelKeyTip.Text = "Alt+Q";
            labelKeyTip.Show();
        }

        private void btClose_MouseLeave(object sender, EventArgs e)
        {
            labelKeyTip.Hide();
        }

        private void btClose_MouseMove(object sender, MouseEventArgs e)
        {
            // Subtracting 64 puts the 62-pixel tip 44 pixels left of the pointer instead of 20 to
            // its right. btClose is the rightmost button in the layout.
            MouseX = e.X + btClose.Left - 64;
            MouseY = e.Y;
        }
        #endregion

        #region             其他成员方法            -----------------------------
        #region                 窗体设置成员方法            ---------------------
        /// <summary>
        /// At the 竖版级 level a restored (Normal) window is pinned back to 1020 pixels wide. The
        /// isFirstActived test keeps this from happening before the first activation, and every
        /// resize then re-runs the layout.
        /// </summary>
        private void FrmAccountReceivableSummary_Resize(object sender, EventArgs e)
        {
            if (!isFirstActived && drillTo.Equals("竖版级"))
            {
                if (this.WindowState == FormWindowState.Normal) this.Width = 1020;
            }

            setposition();
        }
        /// <summary>
        /// Lays out every control relative to the report viewer. The viewer is centred at 1010
        /// pixels wide for 横版级 and 750 for 竖版级. The right-hand buttons are stacked leftward from
        /// its right edge, and the date controls and check boxes are offset from its left edge.
        /// </summary>
        private void setposition()
        {
            switch (drillTo)
            {
                case "横版级":
                    reportViewer.Width = 1010;
                    // Integer centring. With a 1020-wide form the Left is (1020 − 1010) / 2 = 5; a
                    // form narrower than the viewer gives a negative Left.
                    reportViewer.Left = (this.Width - reportViewer.Width) / 2;
                    // Leaves 100 pixels of the form's outer height for the window frame and the
                    // two toolbar rows above the viewer.
                    reportViewer.Height = this.Height - 100;
                    break;
                case "竖版级":
                    // At a form width of 1020 the portrait viewer's Left is (1020 − 750) / 2 =
                    // 135.
                    reportViewer.Width = 750;
                    reportViewer.Left = (this.Width - reportViewer.Width) / 2;
                    reportViewer.Height = this.Height - 100;
                    break;
            }

            // Each button sits 6 pixels left of the one to its right. With the viewer at Left 5
            // and width 1010, btClose gets 5 + 1010 − 88 = 927, btHelp 927 − 88 − 6 = 833, and
            // btPrint 739.
            btClose.Left = reportViewer.Left + reportViewer.Width - btClose.Width;
            btClose.Top = 12;

            btHelp.Left = btClose.Left - btHelp.Width - 6;
            btHelp.Top = 12;

            btPrint.Left = btHelp.Left - btPrint.Width - 6;
            btPrint.Top = 12;

            labelFrom.Left = reportViewer.Left;

            labelFrom.Top = 16;
            // Fixed offsets from the viewer's left edge: DTFrom at +30, labelTo at +147, DTTo at
            // +170 and btPreview at +310. btViewDZD then follows btPreview with an 8-pixel gap.
            DTFrom.Left = reportViewer.Left + 30;
            DTFrom.Top = 12;

            labelTo.Left = reportViewer.Left + 147;
            labelTo.Top = 16;
            DTTo.Left = reportViewer.Left + 170;
            DTTo.Top = 12;

            btPreview.Left = reportViewer.Left + 310;
            btPreview.Top = 12;

            btViewDZD.Left = btPreview.Left + btPreview.Width + 8;
            btViewDZD.Top = 12;

            // The check boxes form a second row at Top 38, aligned under labelFrom and DTTo.
            checkBoxNoneYSYF.Left = labelFrom.Left;
            checkBoxNoneYSYF.Top = 38;

            checkBoxNoneZJCJ.Left = DTTo.Left;
            checkBoxNoneZJCJ.Top = 38;

        }
        #endregion
        /// <summary>
        /// 预览按钮按下
        /// </summary>
        private void btPreview_Click(object sender, EventArgs e)
        {
            #region 检查输入内容，始使日期、终止日期
            // Equal dates pass. Only a start after the end is refused, and this happens before any
            // state changes.
            if (DTFrom.Value > DTTo.Value)
            {
                MessageBox.Show(this, "结束日期不应该小于起始日期！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

                return;
            }
            #endregion

            #region 设置外部参数
            // Formatting to yyyy-MM-dd and parsing back removes the time of day that the picker
            // value carries.
            startDate = DateTime.Parse(DTFrom.Value.ToString("yyyy-MM-dd"));
            // The end bound becomes midnight at the start of the day after the chosen end. With an
            // end on the 15th, anything dated on the 15th falls before stopDate. loadData and
            // loadDetailData send both bounds to the server.
            stopDate = DateTime.Parse(DTTo.Value.AddDays(1).ToString("yyyy-MM-dd"));
            #endregion

            #region 重置报表模板，置报表深度为零，加载数据，填充报表。
            // Reset drops the viewer's report definition and data sources. The summary's data
            // source and embedded rdlc are therefore registered again below, as in
            // InitializeComponent, before setParameters runs.
            reportViewer.Reset();
            ReportDataSource reportDataReceivable = new ReportDataSource();
            ((System.ComponentModel.ISupportInitialize)(this.dataSetAccountReceivableDuePayoutSummary)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.应收应付款汇总信息BindingSource)).BeginInit();
            this.SuspendLayout();
            reportDataReceivable.Name = "DataSetAccountReceivableDuePayoutSummary_应收应付款汇总信息";
            reportDataReceivable.Value = this.应收应付款汇总信息BindingSource;
            reportViewer.LocalReport.DataSources.Add(reportDataReceivable);
            reportViewer.LocalReport.ReportEmbeddedResource = "WindowsApplicationMain.Report.TALREFENReport.Report.ReportAccountReceivableDuePayoutSummary.rdlc";

            this.dataSetAccountReceivableDuePayoutSummary.DataSetName = "DataSetAccountReceivableDuePayoutSummary";
            this.dataSetAccountReceivableDuePayoutSummary.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            this.应收应付款汇总信息BindingSource.DataMember = "应收应付款汇总信息";
            this.应收应付款汇总信息BindingSource.DataSource = this.dataSetAccountReceivableDuePayoutSummary;
            ((System.ComponentModel.ISupportInitialize)(this.dataSetAccountReceivableDuePayoutSummary)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.应收应付款汇总信息BindingSource)).EndInit();
            this.ResumeLayout(false);
            
            reportViewer.Enabled = true;
            // The detail caches belong to the previous range. Clearing the flag makes the next
            // party drill fetch them again.
            isLoadDetail = false;

            // The reset viewer shows the summary, so the depth returns to zero. The order matters:
            // setParameters needs the definition loaded above, and fillData needs the caches that
            // loadData fills.
            drillDeep = 0;
            setParameters();
            loadData();
            fillData();
            #endregion

            setposition();
        }

        /// <summary>
        /// 设置报表参数
        /// </summary>
        private void setParameters()
        {
            #region 设置报表参数
            // Four header parameters for the summary report; the names must match the rdlc's
            // parameter names. The date text comes from the pickers, so it shows the inclusive end
            // the user chose rather than stopDate.
            ReportParameter[] reportParameters = new ReportParameter[4];

            reportParameters[0] = new ReportParameter("编制单位", FormMain.SystemParameter.CompanyName);

            reportParameters[1] = new ReportParameter("日期段", "起始日期：" + DTFrom.Value.ToString("yyyy-MM-dd") + "  终止日期：" + DTTo.Value.ToString("yyyy-MM-dd"));

            // Builds the user object from the session string to get the staff name for the 操作员
            // parameter.
            ClassLibraryUserInfo.ClassUserInfo UserInfo = new ClassLibraryUserInfo.ClassUserInfo(FormMain.SystemParameter.UserInfoString);
            reportParameters[2] = new ReportParameter("操作员", UserInfo.StaffName);

            reportParameters[3] = new ReportParameter("打印日期", System.DateTime.Now.ToString("yyyy-MM-dd"));

            reportViewer.LocalReport.SetParameters(reportParameters);
            #endregion
        }

        /// <summary>
        /// 加载报表数据
        /// </summary>
        private void loadData()
        {
            // Collects messages from the server call and from the checks below, shown together in
            // each message box.
            String paraWords="";

            // Clone copies only the schema, giving three empty typed sets of the bound shape to
            // import into.
            accountReceivableDuePayoutAllDS = (DataSetAccountReceivableDuePayoutSummary)dataSetAccountReceivableDuePayoutSummary.Clone();
            accountReceivableDuePayoutOnlyYSYFDS = (DataSetAccountReceivableDuePayoutSummary)dataSetAccountReceivableDuePayoutSummary.Clone();
            accountReceivableDuePayoutOnlyZJCJDS = (DataSetAccountReceivableDuePayoutSummary)dataSetAccountReceivableDuePayoutSummary.Clone();

            DataSet LoadDS = new DataSet();
            DataSet LoadYFYFDS = new DataSet();
            DataSet LoadZJCJDS = new DataSet();
            // A wait message is shown for the duration of the server call and hidden on every path
            // below.
            ClassLibraryCommon.ClassWaitMessage w = new ClassLibraryCommon.ClassWaitMessage("正在加载数据，请稍候........");
            w.Show();
            // One server call fills three data sets by ref: all items, the YSYF variant in
            // LoadYFYFDS, and the ZJCJ variant. A false result means the call failed, with its
            // text in paraWords.
            if (ClassLibraryOperation.Report.ClassReport.LoadAccountReceivableDuePayoutSummary(FormMain.SystemParameter.ServerAddress, FormMain.SystemParameter.UserInfoString,
                startDate, stopDate, ref LoadDS, ref LoadYFYFDS, ref LoadZJCJDS, ref paraWords))
            {
                // isLoad is set on success and cleared by any of the three checks below that finds
                // a result without tables. The check-box handlers refill only while it stays true.
                isLoad = true;
                w.Hide();
                #region 返回数据
                // ImportRow copies each row with its values into the typed table. A table that is
                // present but empty simply leaves that cache empty, with no message.
                accountReceivableDuePayoutAllDS.Tables[0].Rows.Clear();
                if (LoadDS.Tables.Count > 0)
                {
                    for (int i = 0; i < LoadDS.Tables[0].Rows.Count; i++)
                    {
                        accountReceivableDuePayoutAllDS.Tables[0].ImportRow(LoadDS.Tables[0].Rows[i]);
                    }
                }
                else
                {
                    // Each missing table reports on its own. Because paraWords accumulates, a
                    // later message repeats the earlier codes too.
                    isLoad = false;
                    paraWords += "\n错误代码：0707041623。加载应收款汇总失败！";
                    MessageBox.Show(this, paraWords, "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }

                accountReceivableDuePayoutOnlyYSYFDS.Tables[0].Rows.Clear();
                if (LoadYFYFDS.Tables.Count > 0)
                {
                    for (int i = 0; i < LoadYFYFDS.Tables[0].Rows.Count; i++)
                    {
                        accountReceivableDuePayoutOnlyYSYFDS.Tables[0].ImportRow(LoadYFYFDS.Tables[0].Rows[i]);
                    }
                }
                else
                {
                    isLoad = false;
                    paraWords += "\n错误代码：0707041624。加载应收款汇总失败！";
                    MessageBox.Show(this, paraWords, "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }

                accountReceivableDuePayoutOnlyZJCJDS.Tables[0].Rows.Clear();
                if (LoadZJCJDS.Tables.Count > 0)
                {
                    for (int i = 0; i < LoadZJCJDS.Tables[0].Rows.Count; i++)
                    {
                        accountReceivableDuePayoutOnlyZJCJDS.Tables[0].ImportRow(LoadZJCJDS.Tables[0].Rows[i]);
                    }
                }
                else
                {
                    isLoad = false;
                    paraWords += "\n错误代码：0707041625。加载应收款汇总失败！";
                    MessageBox.Show(this, paraWords, "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                #endregion
            }
            else
            {
                // After a failed call isLoad keeps its earlier value and the caches stay the fresh
                // empty clones, so the following fillData shows an empty summary.
                w.Hide();
                paraWords += "\n错误代码：0707041622。加载应收款汇总失败！";

                MessageBox.Show(this, paraWords, "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// 根据是否显示分项，填充数据
        /// </summary>
        private void fillData()
        {
            // Picks one cache by the check boxes, checkBoxNoneYSYF first, and shows a Copy of it.
            // The cache itself stays unchanged for the next toggle.
            showDS = (DataSetAccountReceivableDuePayoutSummary)dataSetAccountReceivableDuePayoutSummary.Clone();
            if (checkBoxNoneYSYF.Checked)
            {
                showDS = (DataSetAccountReceivableDuePayoutSummary)accountReceivableDuePayoutOnlyZJCJDS.Copy();
            }
            else if (checkBoxNoneZJCJ.Checked)
            {
                showDS = (DataSetAccountReceivableDuePayoutSummary)accountReceivableDuePayoutOnlyYSYFDS.Copy();
            }
            else
            {
                showDS = (DataSetAccountReceivableDuePayoutSummary)accountReceivableDuePayoutAllDS.Copy();
            }

            // Both the field and the binding source must point at the new set. The binding source
            // keeps its DataMember, so it reads the same-named table from the copy before the
            // report is redrawn.
            dataSetAccountReceivableDuePayoutSummary = showDS;
            this.应收应付款汇总信息BindingSource.DataSource = this.dataSetAccountReceivableDuePayoutSummary;
            reportViewer.RefreshReport();
        }

        /// <summary>
        /// 往来单位明细上钻
        /// </summary>
        private void reportViewer_Drillthrough(object sender, DrillthroughEventArgs e)
        {
            // Each drill adds one level: the summary is depth 0, a party's ledger depth 1, a
            // single document depth 2. reportViewer_Back subtracts one per step back.
            drillDeep = drillDeep + 1;
            String paraValue="";

            // e.Report is the target report about to be shown. Its parameters and data must be set
            // on it rather than on the viewer's main report.
            LocalReport localReport = (LocalReport)e.Report;
            ReportParameterInfoCollection paraInfos = localReport.GetParameters();

            ClassWaitMessage waitMessage = new ClassWaitMessage("正在装载数据，请稍候......");
            
            // A target with a 往来单位名称 parameter is the party ledger. One with 单号 is a document
            // report, whose second value carries the business type.
            foreach (ReportParameterInfo info in paraInfos)
            {
                if ("往来单位名称".Equals(info.Name))
                {
                    #region 从往来单位名称上钻
                    // The party name clicked in the summary. It is also kept in currentCustomer
                    // for the statement button.
                    paraValue = info.Values[0];

                    drillTo = "横版级";

                    drillToAccountReceivableDuePayoutDetail(localReport, paraValue);

                    #region 数据对账单用
                    currentCustomer = paraValue;
                    // The statement button is offered only on the party ledger; the document
                    // branch below hides it again.
                    btViewDZD.Visible=true;

                    #endregion
                    #endregion
                }
                else if ("单号".Equals(info.Name))
                {
                    #region 从单号上钻
                    btViewDZD.Visible = false;
                    paraValue = info.Values[0];
                    // Values[1] is the business type string, and it chooses which loader builds
                    // the document report.
                    String businessType = info.Values[1];
                    // Every known type switches to the 竖版级 layout. An unknown type leaves the
                    // target without parameters or data and keeps the current orientation.
                    switch (businessType)
                    {
                        // Both receipt types go to drillToSKD, which tells them apart to pick the
                        // loader.
                        case "收应收货款":
                        case "POS收应收款":
                            #region 打开收应收货款单、POS收应收款
                            drillTo = "竖版级";
                            drillToSKD(localReport, paraValue, businessType);
                            #endregion
                            break;

                        case "客户欠货款":
                            #region 打开销售单
                            drillTo = "竖版级";
                            drillToManageSaleBill(localReport, paraValue);
                            #endregion
                            break;

                        case "POS客户欠货款":
                            #region 打开POS销售单
                            drillTo = "竖版级";
                            drillToPOSSaleBill(localReport, paraValue);
                            #endregion
                            break;

                        case "欠供货商货款":
                            #region 打开进货单
                            drillTo = "竖版级";
                            drillToJHD(localReport, paraValue);
                            #endregion
                            break;

                        case "付应付货款":
                            #region 打开付款单
                            drillTo = "竖版级";
                            drillToFKD(localReport, paraValue);
                            #endregion
                            break;

                        // The four fund types share one loader, which maps each type to its own
                        // wording.
                        case "收借入资金":
                        case "还借入资金":
                        case "付借出资金":
                        case "还借出资金":
                            #region 打开资金单据
                            drillTo = "竖版级";
                            drillToMoneyJRHUJCHRD(localReport, paraValue, businessType);
                            #endregion
                            break;
                        default:
                            break;
                    }
                    #endregion
                }
            }

            // Re-lays out the controls for the orientation chosen above.
            setposition();
        }

        /// <summary>
        /// 上钻到往来单位
        /// </summary>
        private void drillToAccountReceivableDuePayoutDetail(LocalReport localReport, String paraValue)
        {
            //临时数据集
            DataSetAccountReceivableDuePayoutDetail tempDS = new DataSetAccountReceivableDuePayoutDetail();
            // Builds the party ledger: five header parameters, the fifth naming the party, and
            // then that party's rows from the detail cache chosen by the check boxes.
            ReportParameter[] reportParameters = new ReportParameter[5];

            reportParameters[0] = new ReportParameter("编制单位", FormMain.SystemParameter.CompanyName);

            String paraWords = "起始日期：" + DTFrom.Value.ToString("yyyy-MM-dd") + " 终止日期：" + DTTo.Value.ToString("yyyy-MM-dd");
            reportParameters[1] = new ReportParameter("日期段", paraWords);

            ClassLibraryUserInfo.ClassUserInfo userInfo = new ClassLibraryUserInfo.ClassUserInfo(FormMain.SystemParameter.UserInfoString);
            reportParameters[2] = new ReportParameter("操作员", userInfo.StaffName);

            reportParameters[3] = new ReportParameter("打印日期", System.DateTime.Now.ToString("yyyy-MM-dd"));
            reportParameters[4] = new ReportParameter("往来单位名称", paraValue);

            localReport.SetParameters(reportParameters);

            // Detail data is fetched only on the first drill after a preview. If the fetch fails,
            // isLoadDetail stays false, this drill shows no rows, and the next drill tries again.
            if (!isLoadDetail)
                loadDetailData();

            #region 查找往来单位名称明细
            if (isLoadDetail)
            {
                if (checkBoxNoneYSYF.Checked)
                {
                    // Select matches the exact party name and sorts by name, 序号 and 记账日期, the same
                    // order organizeDetailData used to carry the balances.
                    DataRow[] selectRows = accountReceivableDuePayoutOnlyZJCJDetailDS.Tables[0].Select("往来单位名称='" + paraValue + "'", "往来单位名称 asc ,序号 asc,记账日期 asc");

                    for (int i = 0; i < selectRows.Length; i++)
                    {
                        tempDS.Tables[0].ImportRow(selectRows[i]);
                    }
                }
                else if (checkBoxNoneZJCJ.Checked)
                {
                    DataRow[] selectRows = accountReceivableDuePayoutOnlyYSYFDetailDS.Tables[0].Select("往来单位名称='" + paraValue + "'", "往来单位名称 asc ,序号 asc,记账日期 asc");

                    for (int i = 0; i < selectRows.Length; i++)
                    {
                        tempDS.Tables[0].ImportRow(selectRows[i]);
                    }
                }
                else
                {
                    DataRow[] selectRows = accountReceivableDuePayoutAllDetailDS.Tables[0].Select("往来单位名称='" + paraValue + "'", "往来单位名称 asc ,序号 asc,记账日期 asc");

                    for (int i = 0; i < selectRows.Length; i++)
                    {
                        tempDS.Tables[0].ImportRow(selectRows[i]);
                    }
                }
            }
            #endregion

            // The data source is added to the drill target's LocalReport under the name its rdlc
            // expects. tempDS may be empty.
            ReportDataSource reportDataReceivableDetailRD = new ReportDataSource();
            reportDataReceivableDetailRD.Name = "DataSetAccountReceivableDuePayoutDetail_应收应付款明细信息";
            reportDataReceivableDetailRD.Value = tempDS.Tables[0];
            localReport.DataSources.Add(reportDataReceivableDetailRD);
        }

        /// <summary>
        /// Fetches the three detail variants for startDate to stopDate in one server call and turns
        /// each into a cache through organizeDetailData, which recomputes the running balances.
        /// isLoadDetail is set on success and cleared by organizeDetailData for any result without
        /// a table. Any errors are gathered in paraWords and shown in one message.
        /// </summary>
        private void loadDetailData()
        {
            String paraWords = "";

            DataSet loadDS = new DataSet();
            DataSet loadYSYFDS = new DataSet();
            DataSet loadZJCJDS = new DataSet();
            ClassLibraryCommon.ClassWaitMessage w = new ClassLibraryCommon.ClassWaitMessage("正在加载数据，请稍候........");

            if (ClassLibraryOperation.Report.ClassReport.LoadAccountReceivableDuePayoutDetail(FormMain.SystemParameter.ServerAddress, FormMain.SystemParameter.UserInfoString,
                startDate, stopDate, ref loadDS, ref loadYSYFDS, ref loadZJCJDS, ref paraWords))
            {
                isLoadDetail = true;
                w.Hide();
                // Server text from a successful call is dropped, so the message below reports only
                // errors from organizing the data.
                paraWords = "";

                #region 加载明细数据表到本地数据表
                ClassLibraryCommon.ClassWaitMessage loacWait = new ClassWaitMessage("正在组织本地数据，请稍候........");
                loacWait.Show();
                
                #region 处理加载的数据
                // Each cache is a fresh typed set, replacing any set built for an earlier range.
                accountReceivableDuePayoutAllDetailDS = new DataSetAccountReceivableDuePayoutDetail();
                organizeDetailData(loadDS, ref accountReceivableDuePayoutAllDetailDS, ref isLoadDetail, ref paraWords);


                accountReceivableDuePayoutOnlyYSYFDetailDS = new DataSetAccountReceivableDuePayoutDetail();
                organizeDetailData(loadYSYFDS, ref accountReceivableDuePayoutOnlyYSYFDetailDS, ref isLoadDetail, ref paraWords);


                accountReceivableDuePayoutOnlyZJCJDetailDS = new DataSetAccountReceivableDuePayoutDetail();
                organizeDetailData(loadZJCJDS, ref accountReceivableDuePayoutOnlyZJCJDetailDS, ref isLoadDetail, ref paraWords);
                #endregion

                // A non-empty paraWords at this point can come only from organizeDetailData.
                if (paraWords != "")
                {
                    loacWait.Hide();
                    paraWords = "\n错误代码：0707041625。\n" + paraWords;
                    MessageBox.Show(this, paraWords, "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                else
                {
                    loacWait.Hide();
                }
                #endregion
            }
            else
            {
                isLoadDetail = false;
                w.Hide();
                paraWords += "\n错误代码：0707041623。加载应收款明细失败！";

                MessageBox.Show(this, paraWords, "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }
        /// <summary>
        /// 整理往来单位明细到本地数据集
        /// </summary>
        /// <param name="loadDS">加载的数据</param>
        /// <param name="localDS">本地数据集</param>
        /// <param name="loadSucceed">加载成功标志</param>
        /// <param name="errMessage">错误信息</param>
        private void organizeDetailData(DataSet loadDS, 
            ref DataSetAccountReceivableDuePayoutDetail localDS, 
            ref Boolean loadSucceed, ref String errMessage)
        {
            // Walks the loaded rows one party at a time. For the current row's party it selects
            // all of that party's rows in name, 序号 and 记账日期 order, copies them into localDS with
            // balances carried forward, and then moves i past the group.
            String danwei = "";
            if (loadDS.Tables.Count > 0)
            {
                for (int i = 0; i < loadDS.Tables[0].Rows.Count; i++)
                {
                    danwei = loadDS.Tables[0].Rows[i]["往来单位名称"].ToString();
                    DataRow[] selectRows = loadDS.Tables[0].Select("往来单位名称='" + danwei + "'", "往来单位名称 asc ,序号 asc,记账日期 asc");

                    // The first row of each party is imported as loaded and is the opening balance
                    // the later rows build on.
                    localDS.Tables[0].ImportRow(selectRows[0]);
                    // Rows from index 1 up to the one before last get new balances. Example: a
                    // previous 应收款余额 of 100 with 应收金额 50 and 收款金额 30 gives 120, and with an 应付款余额
                    // of 40 the combined 应收应付款余额 is 80. Each row reads the value just written into
                    // the row before it, so the balances chain down the group.
                    for (int j = 1; j < selectRows.Length - 1; j++)
                    {
                        selectRows[j]["应收款余额"] = decimal.Parse(selectRows[j - 1]["应收款余额"].ToString()) + decimal.Parse(selectRows[j]["应收金额"].ToString()) - decimal.Parse(selectRows[j]["收款金额"].ToString());
                        selectRows[j]["应付款余额"] = decimal.Parse(selectRows[j - 1]["应付款余额"].ToString()) + decimal.Parse(selectRows[j]["应付金额"].ToString()) - decimal.Parse(selectRows[j]["付款金额"].ToString());
                        selectRows[j]["应收应付款余额"]=decimal.Parse(selectRows[j]["应收款余额"].ToString())-decimal.Parse(selectRows[j]["应付款余额"].ToString());
                        localDS.Tables[0].ImportRow(selectRows[j]);
                    }
                    // In a group of two or more rows the last one is imported as loaded, without
                    // that recomputation. A one-row group was already imported as its first row.
                    if (selectRows.Length > 1)
                        localDS.Tables[0].ImportRow(selectRows[selectRows.Length - 1]);

                    // With the loop's own i++, adding Length − 1 moves i forward by the group
                    // size, for example from 0 to 3 after a three-row group.
                    i = i + selectRows.Length - 1;
                }
            }
            else
            {
                // A result without tables marks the whole detail load as failed and appends a
                // message naming the target table.
                loadSucceed=false;
                errMessage=errMessage+"\n错误代码：0707041624。组织应收款明细" + localDS.Tables[0].TableName + "失败！\n";
            }
        }

        /// <summary>
        /// 下钻到汇总
        /// </summary>
        private void reportViewer_Back(object sender, BackEventArgs e)
        {
            // Returns to the previous level. Depths 1 and 0 restore 横版级 and the 1020-pixel width,
            // and deeper levels stay 竖版级. Example: summary, party, document gives depth 2; one
            // Back gives 1, and a second gives 0.
            drillDeep = drillDeep - 1;
            if (drillDeep <= 1)
            {
                drillTo = "横版级";
                this.Width = 1020;
            }
            else
            {
                drillTo = "竖版级";
            }

            // Only the party ledger at depth 1 offers the statement button, matching what
            // reportViewer_Drillthrough does when entering it.
            if (drillDeep == 1)
            {
                btViewDZD.Visible = true;
            }
            else
            {
                btViewDZD.Visible = false;
            }
            setposition();
        }

        /// <summary>
        /// 上钻到收应收货款单
        /// </summary>
        private void drillToSKD(LocalReport localReport, String paraValue, String businessType)
        {
            // Builds the receipt report for one document. It loads the document by id through
            // LoadManageYSKSKDInfoBYID for 收应收货款 or LoadYSKSKDInfoBYID for POS收应收款, then sets
            // fifteen header parameters from the first row.
            DataSet loadDS = new DataSet();
            DataSet resultDS = new DataSet();
            string paraWords = "";

            ClassLibraryCommon.ClassWaitMessage w = new ClassLibraryCommon.ClassWaitMessage("正在加载数据，请稍候........");
            // reportViewer_Drillthrough passes only these two types, so one of the two loads
            // always runs before loadDS is read.
            if (businessType == "收应收货款")
            {
                w.Show();
                if (ClassLibraryOperation.Report.ClassReport.LoadManageYSKSKDInfoBYID(FormMain.SystemParameter.ServerAddress, FormMain.SystemParameter.UserInfoString, paraValue, ref loadDS,
                    ref paraWords))
                {
                    w.Hide();
                }
                else
                {
                    w.Hide();
                    // On a failed load the viewer's main LocalReport loses its data sources. The
                    // method returns before touching the target report.
                    reportViewer.LocalReport.DataSources.Clear();
                    MessageBox.Show(this, paraWords, "装载管理端收应收款信息失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
            }
            else if ("POS收应收款".Equals(businessType))
            {
                w.Show();
                if (ClassLibraryOperation.Report.ClassReport.LoadYSKSKDInfoBYID(FormMain.SystemParameter.ServerAddress, FormMain.SystemParameter.UserInfoString, paraValue, ref loadDS,
                      ref paraWords))
                {
                    w.Hide();
                }
                else
                {
                    w.Hide();
                    reportViewer.LocalReport.DataSources.Clear();
                    MessageBox.Show(this, paraWords, "装载POS收应收款信息失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
            }
            if (loadDS.Tables[0].Rows.Count > 0)
            {
                #region  装载打印参数
                ReportParameter[] reportParameters = new ReportParameter[15];

                reportParameters[0] = new ReportParameter("商户名", FormMain.SystemParameter.CompanyName);

                reportParameters[1] = new ReportParameter("单号", paraValue);

                reportParameters[2] = new ReportParameter("开单日期", loadDS.Tables[0].Rows[0]["开单日期"].ToString());

                reportParameters[3] = new ReportParameter("收款账户", loadDS.Tables[0].Rows[0]["收款账户"].ToString());
                // The print date is built from its parts without padding, so months and days below
                // 10 show as one digit, unlike the yyyy-MM-dd text used elsewhere.
                reportParameters[4] = new ReportParameter("打印日期", System.DateTime.Today.Year.ToString() + "-" + System.DateTime.Today.Month.ToString() + "-" + System.DateTime.Today.Day.ToString());

                reportParameters[5] = new ReportParameter("客户名称", loadDS.Tables[0].Rows[0]["客户名称"].ToString());

                String paraStr = "";
                // Landline and mobile are joined with a slash only when both are present. Either
                // one alone is used as it is, and two nulls give empty text.
                if (loadDS.Tables[0].Rows[0]["联系电话"] != DBNull.Value)
                {
                    paraStr = loadDS.Tables[0].Rows[0]["联系电话"].ToString();
                }
                if (loadDS.Tables[0].Rows[0]["手机电话"] != DBNull.Value)
                {
                    if (paraStr.Length > 0)
                    {
                        paraStr = paraStr + "/" + loadDS.Tables[0].Rows[0]["手机电话"].ToString();
                    }
                    else
                    {
                        paraStr = paraStr + loadDS.Tables[0].Rows[0]["手机电话"].ToString();
                    }
                }
                reportParameters[6] = new ReportParameter("客户电话", paraStr);
                paraStr = "";
                if (loadDS.Tables[0].Rows[0]["客户地址"] != DBNull.Value)
                {
                    paraStr = loadDS.Tables[0].Rows[0]["客户地址"].ToString();
                }
                reportParameters[7] = new ReportParameter("客户地址", paraStr);

                // The amount in words comes from Money.GetCnString only for a value that
                // ClassData.IsValidNumber accepts. Otherwise the words are empty and 金额 falls back
                // to 0; the DBNull test inside covers a null that still passed that check.
                if (ClassLibraryCommon.ClassData.IsValidNumber(loadDS.Tables[0].Rows[0]["金额"].ToString()))
                {
                    reportParameters[8] = new ReportParameter("金额大写", ClassLibraryCommon.Money.GetCnString(loadDS.Tables[0].Rows[0]["金额"].ToString()));
                    if (loadDS.Tables[0].Rows[0]["金额"] == DBNull.Value)
                    {
                        reportParameters[9] = new ReportParameter("金额", "0");
                    }
                    else
                    {
                        reportParameters[9] = new ReportParameter("金额", loadDS.Tables[0].Rows[0]["金额"].ToString());
                    }
                }
                else
                {
                    reportParameters[8] = new ReportParameter("金额大写", "");
                    reportParameters[9] = new ReportParameter("金额", "0");
                }
                // The management receipt takes its 摘要 from the row, while the POS receipt uses the
                // type name instead.
                if (businessType == "收应收货款")
                {
                    reportParameters[10] = new ReportParameter("摘要", loadDS.Tables[0].Rows[0]["摘要"].ToString());
                }
                else
                {
                    reportParameters[10] = new ReportParameter("摘要", "POS收应收款");
                }

                reportParameters[11] = new ReportParameter("电话", FormMain.SystemParameter.CompanyTel);
                reportParameters[12] = new ReportParameter("地址", FormMain.SystemParameter.CompanyAddress);

                ClassLibraryUserInfo.ClassUserInfo userInfo = new ClassLibraryUserInfo.ClassUserInfo(FormMain.SystemParameter.UserInfoString);
                reportParameters[13] = new ReportParameter("制单人", userInfo.StaffName);

                reportParameters[14] = new ReportParameter("经手人", loadDS.Tables[0].Rows[0]["经手人"].ToString());

                localReport.SetParameters(reportParameters);
                #endregion
                #region 填充数据到报表
                DataSetYSKSKD tempDS = new DataSetYSKSKD();
                resultDS = tempDS.Clone();

                ReportDataSource reportDataSKD = new ReportDataSource("DataSetYSKSKD_应收账款收款信息", resultDS.Tables[0]);
                localReport.DataSources.Add(reportDataSKD);
                #endregion
                w.Hide();
            }
            else
            {
                w.Hide();
                MessageBox.Show(this, "没有符合条件的数据。", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// 上钻到销售单
        /// </summary>
        private void drillToManageSaleBill(LocalReport localReport, String paraValue)
        {
            // Builds the management sale-bill report: twenty-three header parameters from the
            // bill's first row, the customer's phone and address from the member or bargainer
            // list, a settlement line and a discount line, and the bill's item rows copied into a
            // DataSetXSD table.
            String paraStr = "";
            DataSet loadDS = new DataSet();
            // Set when the customer text looks like a member card number. It decides between the
            // member list and the bargainer list for the lookup.
            bool isValidMember = false;
           
            // If the loader returns false, no parameters or data are set; only the message with
            // the loader's text in paraStr appears.
            if (ClassLibraryOperation.Report.ClassReport.LoadSaleBillBYID(FormMain.SystemParameter.ServerAddress, FormMain.SystemParameter.UserInfoString, paraValue, ref loadDS,
                 ref paraStr))
            {
                #region  装载打印参数
                if (loadDS.Tables[0].Rows.Count > 0)
                {
                    ReportParameter[] reportParameters = new ReportParameter[23];

                    reportParameters[0] = new ReportParameter("商户名", FormMain.SystemParameter.CompanyName);

                    reportParameters[1] = new ReportParameter("开单日期", loadDS.Tables[0].Rows[0]["销售日期"].ToString());
                    reportParameters[2] = new ReportParameter("收款账户", (String)loadDS.Tables[0].Rows[0]["货款收款账户"]);
                    reportParameters[3] = new ReportParameter("打印日期", System.DateTime.Today.Year.ToString() + "-" + System.DateTime.Today.Month.ToString() + "-" + System.DateTime.Today.Day.ToString());

                    reportParameters[4] = new ReportParameter("出货仓库", loadDS.Tables[0].Rows[0]["仓库"].ToString());
                    reportParameters[5] = new ReportParameter("购货单位名称", (String)loadDS.Tables[0].Rows[0]["顾客"]);

                    paraStr = "";
                    // Both lists are loaded before the lookup. If either load fails, phone and
                    // address are left empty and the report still builds.
                    if (FormMain.Bargainer.Load("%", "是", "%", "%", ref paraStr))
                    {
                        if (FormMain.MemberBaseInfo.Load(ref paraStr))
                        {
                            DataRow[] selectRowsMember = null;

                            // A card number means at least 8 characters that
                            // ClassData.IsValidNumber accepts; any other text is looked up among
                            // bargainers.
                            if (loadDS.Tables[0].Rows[0]["顾客"].ToString().Length >= 8 && ClassLibraryCommon.ClassData.IsValidNumber(loadDS.Tables[0].Rows[0]["顾客"].ToString()))
                            {
                                isValidMember = true;
                                selectRowsMember = FormMain.MemberBaseInfo.MemberBaseInfoListDS.Tables[0].Select("往来单位名称='" + loadDS.Tables[0].Rows[0]["顾客"].ToString() + "'");
                            }
                            if (!isValidMember)
                            {
                                #region 查找客户信息
                                selectRowsMember = FormMain.Bargainer.BargainerListDS.Tables[0].Select("往来单位名称='" + loadDS.Tables[0].Rows[0]["顾客"].ToString() + "'");
                                #endregion
                            }

                            // No matching row also leaves phone and address empty.
                            if (selectRowsMember.Length > 0)
                            {
                                if (isValidMember)
                                {
                                    #region 会员结算
                                    // A member's phone joins landline and mobile with a space,
                                    // leaving a trailing space when only the landline exists.
                                    // Other customers show only the landline.
                                    paraStr = "";
                                    if (selectRowsMember[0]["联系电话"] != DBNull.Value)
                                    {
                                        paraStr = paraStr + selectRowsMember[0]["联系电话"].ToString() + " ";
                                    }
                                    if (selectRowsMember[0]["手机电话"] != DBNull.Value)
                                    {
                                        paraStr = paraStr + selectRowsMember[0]["手机电话"].ToString();
                                    }
                                    reportParameters[6] = new ReportParameter("购货单位电话", paraStr);
                                    #endregion
                                }
                                else
                                {
                                    #region 非会员顾客结账
                                    if (selectRowsMember[0]["联系电话"] == DBNull.Value)
                                    {
                                        reportParameters[6] = new ReportParameter("购货单位电话", "");
                                    }
                                    else
                                    {
                                        reportParameters[6] = new ReportParameter("购货单位电话", selectRowsMember[0]["联系电话"].ToString());
                                    }
                                    #endregion
                                }

                                if (selectRowsMember[0]["邮政地址"] == DBNull.Value)
                                {
                                    reportParameters[7] = new ReportParameter("购货单位地址", "");
                                }
                                else
                                {
                                    reportParameters[7] = new ReportParameter("购货单位地址", selectRowsMember[0]["邮政地址"].ToString());
                                }
                            }
                            else
                            {
                                reportParameters[6] = new ReportParameter("购货单位电话", "");
                                reportParameters[7] = new ReportParameter("购货单位地址", "");
                            }
                        }
                        else
                        {
                            reportParameters[6] = new ReportParameter("购货单位电话", "");
                            reportParameters[7] = new ReportParameter("购货单位地址", "");
                        }
                    }
                    else
                    {
                        reportParameters[6] = new ReportParameter("购货单位电话", "");
                        reportParameters[7] = new ReportParameter("购货单位地址", "");
                    }

                    // Same amount rule as in drillToSKD: words only for a valid number, and 0 when
                    // the value is null or invalid.
                    if (ClassLibraryCommon.ClassData.IsValidNumber(loadDS.Tables[0].Rows[0]["总金额"].ToString()))
                    {
                        reportParameters[8] = new ReportParameter("金额大写", ClassLibraryCommon.Money.GetCnString(loadDS.Tables[0].Rows[0]["总金额"].ToString()));
                        if (loadDS.Tables[0].Rows[0]["总金额"] == DBNull.Value)
                        {
                            reportParameters[9] = new ReportParameter("金额", "0");
                        }
                        else
                        {
                            reportParameters[9] = new ReportParameter("金额", loadDS.Tables[0].Rows[0]["总金额"].ToString());
                        }
                    }
                    else
                    {
                        reportParameters[8] = new ReportParameter("金额大写", "");
                        reportParameters[9] = new ReportParameter("金额", "0");
                    }

                    #region 结算状态
                    String strAmount = "";
                    String strPay = "";
                    String strBill = "";

                    // A leading minus sign is stripped before formatting, so a negative total such
                    // as -500 is compared as 500. A null total or paid amount leaves its string
                    // empty.
                    if (loadDS.Tables[0].Rows[0]["总金额"] != DBNull.Value)
                    {
                        if (loadDS.Tables[0].Rows[0]["总金额"].ToString().Substring(0, 1).Equals("-"))
                        {
                            strAmount = loadDS.Tables[0].Rows[0]["总金额"].ToString().Substring(1, loadDS.Tables[0].Rows[0]["总金额"].ToString().Length - 1);
                        }
                        else
                        {
                            strAmount = loadDS.Tables[0].Rows[0]["总金额"].ToString();
                        }
                        strAmount = ClassLibraryCommon.Money.getMoneyFormatString(strAmount);
                    }
                    if (loadDS.Tables[0].Rows[0]["收款金额"] != DBNull.Value)
                    {
                        if (loadDS.Tables[0].Rows[0]["收款金额"].ToString().Substring(0, 1).Equals("-"))
                        {
                            strPay = loadDS.Tables[0].Rows[0]["收款金额"].ToString().Substring(1, loadDS.Tables[0].Rows[0]["收款金额"].ToString().Length - 1);
                        }
                        else
                        {
                            strPay = loadDS.Tables[0].Rows[0]["收款金额"].ToString();
                        }
                        strPay = ClassLibraryCommon.Money.getMoneyFormatString(strPay);
                    }


                    // Total minus paid: zero means settled, positive means still outstanding, and
                    // negative means overpaid, with the sign flipped for display. Example: 500 and
                    // 300 give 未收货款 200. An empty string left
                    // by a null cell counts as 0.
                    decimal decSettle = decimal.Parse(strAmount == "" ? "0" : strAmount) - decimal.Parse(strPay == "" ? "0" : strPay);
                    // Returns phrase the settlement as money paid out (实付, 未付, 多付), and sales as
                    // money received. A positive difference is the part still open; a negative one
                    // is the overpayment, shown as a positive number.
                    if (loadDS.Tables[0].Rows[0]["业务类型"].ToString().Equals("退货"))
                    {
                        if (decSettle == 0)
                        {
                            strBill = "已结清";
                        }
                        else if (decSettle > 0)
                        {
                            strBill = "实付货款: " + strPay + " 未付货款: " + ClassLibraryCommon.Money.getMoneyFormatString(decSettle.ToString());
                        }
                        else
                        {
                            decSettle = decSettle * -1;
                            strBill = "实付货款: " + strPay + " 多付货款: " + ClassLibraryCommon.Money.getMoneyFormatString(decSettle.ToString());
                        }
                    }
                    else
                    {
                        if (decSettle == 0)
                        {
                            strBill = "已结清";
                        }
                        else if (decSettle > 0)
                        {
                            strBill = "实收货款: " + strPay + " 未收货款: " + ClassLibraryCommon.Money.getMoneyFormatString(decSettle.ToString());
                        }
                        else
                        {
                            decSettle = decSettle * -1;
                            strBill = "实收货款: " + strPay + " 多收货款: " + ClassLibraryCommon.Money.getMoneyFormatString(decSettle.ToString());
                        }
                    }
                    reportParameters[10] = new ReportParameter("结算状态", strBill);
                    #endregion

                    reportParameters[11] = new ReportParameter("备注", loadDS.Tables[0].Rows[0]["备注"].ToString());

                    reportParameters[12] = new ReportParameter("电话", FormMain.SystemParameter.CompanyTel);
                    reportParameters[13] = new ReportParameter("地址", FormMain.SystemParameter.CompanyAddress);

                    ClassLibraryUserInfo.ClassUserInfo UserInfo = new ClassLibraryUserInfo.ClassUserInfo(FormMain.SystemParameter.UserInfoString);
                    reportParameters[14] = new ReportParameter("制单人", UserInfo.StaffName);

                    reportParameters[15] = new ReportParameter("经手人", (String)loadDS.Tables[0].Rows[0]["收款员"]);

                    // Returns label the bill as a return, switch the account and warehouse
                    // wording, and leave the discount empty. Sales compute a discount instead.
                    if (loadDS.Tables[0].Rows[0]["业务类型"].ToString().Equals("退货"))
                    {
                        reportParameters[16] = new ReportParameter("单类型", "(退货)");
                        reportParameters[17] = new ReportParameter("单号类型", "退货");
                        reportParameters[18] = new ReportParameter("单号", paraValue);
                        reportParameters[19] = new ReportParameter("账户类型", "付款");
                        reportParameters[20] = new ReportParameter("仓库类型", "入库");
                        reportParameters[21] = new ReportParameter("折扣信息", "");

                    }
                    else
                    {
                        reportParameters[16] = new ReportParameter("单类型", "");
                        reportParameters[17] = new ReportParameter("单号类型", "销售");
                        reportParameters[18] = new ReportParameter("单号", paraValue);
                        reportParameters[19] = new ReportParameter("账户类型", "收款");
                        reportParameters[20] = new ReportParameter("仓库类型", "出库");
                        Decimal salePrice = 0;
                        Decimal saleCost = 0;
                        Decimal sumOriginal = 0;
                        // The original value is the sum of 零售价 × 销售数量 over all item rows, with a
                        // null in either column counting as 0.
                        for (int i = 0; i < loadDS.Tables[0].Rows.Count; i++)
                        {
                            if (loadDS.Tables[0].Rows[i]["零售价"] != DBNull.Value)
                            {
                                salePrice = decimal.Parse(loadDS.Tables[0].Rows[i]["零售价"].ToString());
                            }
                            else
                            {
                                salePrice = 0;
                            }
                            if (loadDS.Tables[0].Rows[i]["销售数量"] != DBNull.Value)
                            {
                                saleCost = decimal.Parse(loadDS.Tables[0].Rows[i]["销售数量"].ToString());
                            }
                            else
                            {
                                saleCost = 0;
                            }
                            sumOriginal = sumOriginal + (salePrice * saleCost);
                        }

                        String paraWords = "";
                        // A zero original value would divide by zero, so the discount is replaced
                        // by a message.
                        if (sumOriginal == 0)
                        {
                            paraWords = "商品原价无效";
                        }
                        else
                        {
                            // Discount in tenths: total × 10 / original value, shown with one
                            // decimal. For example, 450 against 500 gives 9, printed as 9折, and
                            // 425 gives 8.5.
                            Decimal discount = decimal.Parse(strAmount == "" ? "0" : strAmount) * 10 / sumOriginal;
                            paraWords = "商品总折扣：" + discount.ToString("#.#") + "折";
                        }
                        reportParameters[21] = new ReportParameter("折扣信息", paraWords);
                    }

                    reportParameters[22] = new ReportParameter("表尾", FormMain.ReportTailMessage);

                    localReport.SetParameters(reportParameters);
                    #endregion

                    #region 填充数据到报表
                    DataSetXSD tempDS = new DataSetXSD();
                    DataRow newRow;
                    // Copies only the columns the sale-bill report uses into the typed table; a
                    // null 单内序号 becomes 0.
                    for (int i = 0; i < loadDS.Tables[0].Rows.Count; i++)
                    {
                        newRow = tempDS.Tables[0].NewRow();

                        newRow["用户编号"] = loadDS.Tables[0].Rows[i]["用户编号"];
                        newRow["销售单编号"] = loadDS.Tables[0].Rows[i]["销售单编号"];
                        if (loadDS.Tables[0].Rows[i]["单内序号"] != DBNull.Value)
                        {
                            newRow["单内序号"] = loadDS.Tables[0].Rows[i]["单内序号"];
                        }
                        else
                        {
                            newRow["单内序号"] = 0;
                        }
                        newRow["商品名称"] = loadDS.Tables[0].Rows[i]["商品名称"];
                        newRow["计量单位"] = loadDS.Tables[0].Rows[i]["计量单位"];
                        newRow["销售单价"] = loadDS.Tables[0].Rows[i]["销售单价"];
                        newRow["销售数量"] = loadDS.Tables[0].Rows[i]["销售数量"];
                        newRow["金额"] = loadDS.Tables[0].Rows[i]["金额"];
                        newRow["备注"] = loadDS.Tables[0].Rows[i]["备注"];

                        tempDS.Tables[0].Rows.Add(newRow);
                    }

                    ReportDataSource reportDataSXD = new ReportDataSource("DataSetXSD_销售单详细信息", tempDS.Tables[0]);
                    localReport.DataSources.Add(reportDataSXD);
                    #endregion
                }
                else
                {
                    #region  装载打印参数
                    // The loader succeeded but returned no rows. All 23 parameters are still given
                    // a value, mostly empty, and an empty item table is bound, so the report can
                    // render before the message says the bill was not found.
                    ReportParameter[] reportParameters = new ReportParameter[23];

                    reportParameters[0] = new ReportParameter("商户名", FormMain.SystemParameter.CompanyName);

                    reportParameters[1] = new ReportParameter("开单日期", "");
                    reportParameters[2] = new ReportParameter("收款账户", "");
                    reportParameters[3] = new ReportParameter("打印日期", System.DateTime.Today.Year.ToString() + "-" + System.DateTime.Today.Month.ToString() + "-" + System.DateTime.Today.Day.ToString());

                    reportParameters[4] = new ReportParameter("出货仓库", "");
                    reportParameters[5] = new ReportParameter("购货单位名称", "");
                    reportParameters[6] = new ReportParameter("购货单位电话", "");
                    reportParameters[7] = new ReportParameter("购货单位地址", "");

                    reportParameters[8] = new ReportParameter("金额大写", "");
                    reportParameters[9] = new ReportParameter("金额", "0");

                    reportParameters[10] = new ReportParameter("结算状态", "");
                    reportParameters[11] = new ReportParameter("备注", "");

                    reportParameters[12] = new ReportParameter("电话", FormMain.SystemParameter.CompanyTel);
                    reportParameters[13] = new ReportParameter("地址", FormMain.SystemParameter.CompanyAddress);

                    ClassLibraryUserInfo.ClassUserInfo UserInfo = new ClassLibraryUserInfo.ClassUserInfo(FormMain.SystemParameter.UserInfoString);
                    reportParameters[14] = new ReportParameter("制单人", UserInfo.StaffName);

                    reportParameters[15] = new ReportParameter("经手人", "");

                    reportParameters[16] = new ReportParameter("单类型", "");
                    reportParameters[17] = new ReportParameter("单号类型", "销售");
                    reportParameters[18] = new ReportParameter("单号", paraValue);
                    reportParameters[19] = new ReportParameter("账户类型", "收款");
                    reportParameters[20] = new ReportParameter("仓库类型", "出库");
                    reportParameters[21] = new ReportParameter("折扣信息", "");

                    reportParameters[22] = new ReportParameter("表尾", FormMain.ReportTailMessage);

                    localReport.SetParameters(reportParameters);
                    #endregion

                    #region  填充数据到报表
                    DataSetXSD resultDS = new DataSetXSD();
                    ReportDataSource reportDataSXD = new ReportDataSource("DataSetXSD_销售单详细信息", resultDS.Tables[0]);
                    localReport.DataSources.Add(reportDataSXD);
                    #endregion

                    MessageBox.Show(this, "未找到该销售单，请确认该单是否已删除！\n", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            else
            {
                MessageBox.Show(this, "错误代码：0704162042。获取管理端销售单失败！\n" + paraStr, "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// 上钻到POS销售单
        /// </summary>
        private void drillToPOSSaleBill(LocalReport localReport, String paraValue)
        {
            // Builds the POS sale-bill report with nine parameters. The customer line comes from
            // the member list when the 顾客 text is a card number, and from the bargainer list
            // otherwise.
            String paraStr = "";
            DataSet loadDS = new DataSet();
            bool isValidMember = false;

            if (ClassLibraryOperation.Report.ClassReport.LoadPOSSaleBillBYID(FormMain.SystemParameter.ServerAddress, FormMain.SystemParameter.UserInfoString, paraValue, ref loadDS,
                 ref paraStr))
            {
                #region  添加报表参数，绑定报表数据源
                if (loadDS.Tables[0].Rows.Count > 0)
                {
                    ReportParameter[] reportParameters = new ReportParameter[9];

                    reportParameters[0] = new ReportParameter("收款机编号", loadDS.Tables[0].Rows[0]["POS机编号"].ToString());
                    reportParameters[1] = new ReportParameter("仓库名称", loadDS.Tables[0].Rows[0]["仓库"].ToString());
                    reportParameters[2] = new ReportParameter("结算状态", loadDS.Tables[0].Rows[0]["结账状态"].ToString());

                    // Set first, then blanked when the text is shorter than 8 characters or not a
                    // number, so the card shows only for card-like values.
                    reportParameters[3] = new ReportParameter("会员卡", loadDS.Tables[0].Rows[0]["顾客"].ToString());

                    if (loadDS.Tables[0].Rows[0]["顾客"].ToString().Length < 8)
                    {
                        reportParameters[3] = new ReportParameter("会员卡", "");
                    }
                    else if (!ClassLibraryCommon.ClassData.IsValidNumber(loadDS.Tables[0].Rows[0]["顾客"].ToString()))
                    {
                        reportParameters[3] = new ReportParameter("会员卡", "");
                    }
                    else
                    {
                        isValidMember = true;
                    }

                    // For members, 客户 is the member's 姓名. A failed list load, no match, or a null
                    // name gives empty text.
                    if (isValidMember)
                    {
                        if (FormMain.MemberBaseInfo.Load(ref paraStr))
                        {
                            DataRow[] selectRows = FormMain.MemberBaseInfo.MemberBaseInfoListDS.Tables[0].Select("往来单位名称='" + loadDS.Tables[0].Rows[0]["顾客"].ToString() + "'");

                            if (selectRows.Length > 0)
                            {
                                if (selectRows[0]["姓名"] == DBNull.Value)
                                {
                                    reportParameters[4] = new ReportParameter("客户", "");
                                }
                                else
                                {
                                    reportParameters[4] = new ReportParameter("客户", selectRows[0]["姓名"].ToString());
                                }
                            }
                            else
                            {
                                reportParameters[4] = new ReportParameter("客户", "");
                            }
                        }
                        else
                        {
                            reportParameters[4] = new ReportParameter("客户", "");
                        }
                    }
                    else if (FormMain.Bargainer.Load("%", "是", "%", "%", ref paraStr))
                    {
                        // Other customers are matched by name in the bargainer list, and the
                        // matched 往来单位名称 is shown.
                        DataRow[] selectRows = FormMain.Bargainer.BargainerListDS.Tables[0].Select("往来单位名称='" + loadDS.Tables[0].Rows[0]["顾客"].ToString() + "'");

                        if (selectRows.Length > 0)
                        {
                            if (selectRows[0]["往来单位名称"] == DBNull.Value)
                            {
                                reportParameters[4] = new ReportParameter("客户", "");
                            }
                            else
                            {
                                reportParameters[4] = new ReportParameter("客户", selectRows[0]["往来单位名称"].ToString());
                            }
                        }
                        else
                        {
                            reportParameters[4] = new ReportParameter("客户", "");
                        }
                    }
                    else
                    {
                        reportParameters[4] = new ReportParameter("客户", "");
                    }
                    reportParameters[5] = new ReportParameter("售货员", loadDS.Tables[0].Rows[0]["收款员"].ToString());
                    reportParameters[6] = new ReportParameter("日期", loadDS.Tables[0].Rows[0]["销售日期"].ToString());
                    // Any business type other than POS销售 is labelled as a return.
                    String billTypeText = loadDS.Tables[0].Rows[0]["业务类型"].ToString();
                    if (billTypeText.Equals("POS销售"))
                    {
                        billTypeText = "";
                    }
                    else
                    {
                        billTypeText = "(退货)";
                    }

                    reportParameters[7] = new ReportParameter("单类型", billTypeText);
                    reportParameters[8] = new ReportParameter("单号", paraValue);

                    localReport.SetParameters(reportParameters);
                    #endregion

                    #region 数据绑定
                    DataSetPOSSaleDetail tempDS = new DataSetPOSSaleDetail();
                    DataRow newRow;
                    for (int i = 0; i < loadDS.Tables[0].Rows.Count; i++)
                    {
                        newRow = tempDS.Tables[0].NewRow();

                        newRow["用户编号"] = loadDS.Tables[0].Rows[i]["用户编号"];
                        newRow["销售单编号"] = loadDS.Tables[0].Rows[i]["销售单编号"];
                        newRow["单内序号"] = loadDS.Tables[0].Rows[i]["单内序号"];
                        newRow["商品名称"] = loadDS.Tables[0].Rows[i]["商品名称"];
                        newRow["规格"] = loadDS.Tables[0].Rows[i]["规格"];
                        newRow["计量单位"] = loadDS.Tables[0].Rows[i]["计量单位"];
                        // The POS report's 原始单价 column is filled from the loaded 零售价.
                        newRow["原始单价"] = loadDS.Tables[0].Rows[i]["零售价"];
                        newRow["销售单价"] = loadDS.Tables[0].Rows[i]["销售单价"];
                        newRow["销售数量"] = loadDS.Tables[0].Rows[i]["销售数量"];
                        newRow["金额"] = loadDS.Tables[0].Rows[i]["金额"];

                        tempDS.Tables[0].Rows.Add(newRow);
                    }

                    ReportDataSource reportDataPOSXSD = new ReportDataSource("DataSetPOSSaleDetail_POS销售详细信息", tempDS.Tables[0]);
                    localReport.DataSources.Add(reportDataPOSXSD);
                    #endregion
                }
                else
                {
                    #region  添加报表参数，绑定报表数据源
                    // Same no-rows handling as the management sale bill: every parameter gets a
                    // value and an empty table is bound before the message appears.
                    ReportParameter[] reportParameters = new ReportParameter[9];

                    reportParameters[0] = new ReportParameter("收款机编号", "");
                    reportParameters[1] = new ReportParameter("仓库名称", "");
                    reportParameters[2] = new ReportParameter("结算状态", "");
                    reportParameters[3] = new ReportParameter("会员卡", "");
                    reportParameters[4] = new ReportParameter("客户", "");
                    reportParameters[5] = new ReportParameter("售货员", "");
                    reportParameters[6] = new ReportParameter("日期", "");
                    reportParameters[7] = new ReportParameter("单类型", "");
                    reportParameters[8] = new ReportParameter("单号", paraValue);

                    localReport.SetParameters(reportParameters);
                    #endregion

                    DataSetPOSSaleDetail tempDS = new DataSetPOSSaleDetail();
                    ReportDataSource reportDataPOSXSD = new ReportDataSource("DataSetPOSSaleDetail_POS销售详细信息", tempDS.Tables[0]);
                    localReport.DataSources.Add(reportDataPOSXSD);
                    MessageBox.Show(this, "未找到该POS销售单，请确认该单是否已删除！\n", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            else
            {
                MessageBox.Show(this, "错误代码：0704162221。获取POS端销售单失败！\n" + paraStr, "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// 上钻到进货单
        /// </summary>
        private void drillToJHD(LocalReport localReport, String paraValue)
        {
            // Builds the purchase-document report: nineteen parameters from the first row, the
            // supplier's phone and address from the bargainer list, a settlement line, and the
            // item rows copied into a DataSetJHD table. The failed call, a result without tables,
            // and a table without rows each show their own code.
            String paraStr = "";
            DataSet loadDS = new DataSet();
            ClassLibraryCommon.ClassWaitMessage w = new ClassLibraryCommon.ClassWaitMessage("正在加载数据，请稍候........");
            w.Show();
            if (ClassLibraryOperation.Report.ClassReport.LoadJHDInfoBYID(FormMain.SystemParameter.ServerAddress, FormMain.SystemParameter.UserInfoString, paraValue, ref loadDS, ref paraStr))
            {
                if (loadDS.Tables.Count > 0)
                {
                    if (loadDS.Tables[0].Rows.Count > 0)
                    {
                        #region  装载打印参数
                        ReportParameter[] reportParameters = new ReportParameter[19];

                        reportParameters[0] = new ReportParameter("商户名", FormMain.SystemParameter.CompanyName);
                        // 进货 itself shows no label; any other business type appears in parentheses
                        // in 单类型.
                        String paraStrJLX = loadDS.Tables[0].Rows[0]["业务类型"].ToString();
                        if (paraStrJLX.Equals("进货"))
                        {
                            paraStrJLX = "";
                        }
                        else
                        {
                            paraStrJLX = "(" + paraStrJLX + ")";
                        }
                        reportParameters[1] = new ReportParameter("单类型", paraStrJLX);

                        reportParameters[2] = new ReportParameter("开单日期", loadDS.Tables[0].Rows[0]["进货日期"].ToString());

                        reportParameters[3] = new ReportParameter("付款账户", loadDS.Tables[0].Rows[0]["货款支出账户"].ToString());

                        reportParameters[4] = new ReportParameter("打印日期", System.DateTime.Now.ToString("yyyy-MM-dd"));

                        String paraStr1 = loadDS.Tables[0].Rows[0]["供货商"].ToString();
                        // A numeric supplier value of 8 or more characters gets the row's 姓名
                        // appended for display.
                        if (ClassData.IsValidNumber(paraStr1) && paraStr1.Length >= 8)
                        {
                            paraStr1 = paraStr1 + " " + loadDS.Tables[0].Rows[0]["姓名"].ToString();
                        }
                        reportParameters[5] = new ReportParameter("供货商名称", paraStr1);


                        // Loads all bargainers. A failure only shows a message, and the lookup
                        // below still runs.
                        if (FormMain.Bargainer.Load("%", "%", "%", "%", ref paraStr))
                        {
                            w.Hide();
                        }
                        else
                        {
                            w.Hide();
                            paraStr = paraStr + "错误代码：07071002，获取供货商电话、地址信息失败！\n";
                            System.Windows.Forms.MessageBox.Show(this, paraStr, "提示",
                            MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }
                        //查找供货商信息
                        DataRow[] selectRows = FormMain.Bargainer.BargainerListDS.Tables[0].Select("往来单位名称='" + paraStr1 + "'");
                        if (selectRows.Length > 0)
                        {
                            if (selectRows[0]["联系电话"] == DBNull.Value)
                            {
                                reportParameters[6] = new ReportParameter("供货商电话", "");
                            }
                            else
                            {
                                reportParameters[6] = new ReportParameter("供货商电话", (String)selectRows[0]["联系电话"]);
                            }
                            if (selectRows[0]["邮政地址"] == DBNull.Value)
                            {
                                reportParameters[7] = new ReportParameter("供货商地址", "");
                            }
                            else
                            {
                                reportParameters[7] = new ReportParameter("供货商地址", (String)selectRows[0]["邮政地址"]);
                            }
                        }
                        else
                        {
                            reportParameters[6] = new ReportParameter("供货商电话", "");
                            reportParameters[7] = new ReportParameter("供货商地址", "");
                        }

                        if (ClassLibraryCommon.ClassData.IsValidNumber(loadDS.Tables[0].Rows[0]["总金额"].ToString()))
                        {
                            reportParameters[8] = new ReportParameter("金额大写", ClassLibraryCommon.Money.GetCnString(loadDS.Tables[0].Rows[0]["总金额"].ToString()));
                            reportParameters[9] = new ReportParameter("金额", loadDS.Tables[0].Rows[0]["总金额"].ToString());
                        }
                        else
                        {
                            reportParameters[8] = new ReportParameter("金额大写", "");
                            reportParameters[9] = new ReportParameter("金额", "0");
                        }

                        #region 结算状态
                        Decimal decAmount, decPay, decBill;
                        String strAmount = "";
                        String strPay = "";
                        String strBill = "";

                        if (loadDS.Tables[0].Rows[0]["总金额"] != DBNull.Value)
                        {
                            if (loadDS.Tables[0].Rows[0]["总金额"].ToString().Substring(0, 1).Equals("-"))
                            {
                                strAmount = loadDS.Tables[0].Rows[0]["总金额"].ToString().Substring(1, loadDS.Tables[0].Rows[0]["总金额"].ToString().Length - 1);
                            }
                            else
                            {
                                strAmount = loadDS.Tables[0].Rows[0]["总金额"].ToString();
                            }
                            strAmount = ClassLibraryCommon.Money.getMoneyFormatString(strAmount);
                        }
                        if (loadDS.Tables[0].Rows[0]["付款金额"] != DBNull.Value)
                        {
                            if (loadDS.Tables[0].Rows[0]["付款金额"].ToString().Substring(0, 1).Equals("-"))
                            {
                                strPay = loadDS.Tables[0].Rows[0]["付款金额"].ToString().Substring(1, loadDS.Tables[0].Rows[0]["付款金额"].ToString().Length - 1);
                            }
                            else
                            {
                                strPay = loadDS.Tables[0].Rows[0]["付款金额"].ToString();
                            }
                            strPay = ClassLibraryCommon.Money.getMoneyFormatString(strPay);
                        }

                        decAmount = decimal.Parse(strAmount);
                        decPay = decimal.Parse(strPay);
                        // Difference of the unsigned total and paid amounts. Zero reads 已结算, a
                        // positive value is the unpaid part, and a negative value is the overpaid
                        // part shown as a positive number. 进货 uses payment wording; other types
                        // use receipt wording.
                        decBill = decAmount - decPay;

                        if (decBill == 0)
                        {
                            strBill = "已结算";
                        }
                        else if (decBill > 0)
                        {
                            if (loadDS.Tables[0].Rows[0]["业务类型"].ToString().Equals("进货"))
                            {
                                strBill = "实付货款: " + strPay + "  未付货款: " + ClassLibraryCommon.Money.getMoneyFormatString(decBill.ToString());
                            }
                            else
                            {
                                strBill = "已收货款: " + strPay + "  未收货款: " + ClassLibraryCommon.Money.getMoneyFormatString(decBill.ToString());
                            }
                        }
                        else
                        {
                            decBill = decBill * -1;
                            if (loadDS.Tables[0].Rows[0]["业务类型"].ToString().Equals("进货"))
                            {
                                strBill = "实付货款: " + strPay + "  多付货款: " + ClassLibraryCommon.Money.getMoneyFormatString(decBill.ToString());
                            }
                            else
                            {
                                strBill = "已收货款: " + strPay + " 多收货款: " + ClassLibraryCommon.Money.getMoneyFormatString(decBill.ToString());
                            }
                        }
                        reportParameters[10] = new ReportParameter("结算状态", strBill);
                        #endregion

                        reportParameters[11] = new ReportParameter("备注", (String)loadDS.Tables[0].Rows[0]["备注"]);

                        reportParameters[12] = new ReportParameter("电话", FormMain.SystemParameter.CompanyTel);
                        reportParameters[13] = new ReportParameter("地址", FormMain.SystemParameter.CompanyAddress);

                        ClassLibraryUserInfo.ClassUserInfo UserInfo = new ClassLibraryUserInfo.ClassUserInfo(FormMain.SystemParameter.UserInfoString);
                        reportParameters[14] = new ReportParameter("制单人", UserInfo.StaffName);
                        // The placeholder 未知经手人 is shown as empty text.
                        if (loadDS.Tables[0].Rows[0]["经手人"].ToString().Trim().Equals("未知经手人"))
                        {
                            reportParameters[15] = new ReportParameter("经手人", "");
                        }
                        else
                        {
                            reportParameters[15] = new ReportParameter("经手人", (String)loadDS.Tables[0].Rows[0]["经手人"]);
                        }

                        reportParameters[16] = new ReportParameter("单号类型", (String)loadDS.Tables[0].Rows[0]["业务类型"]);
                        reportParameters[17] = new ReportParameter("单号", paraValue);
                        // 进货 pays out of the account; other business types receive into it.
                        if (loadDS.Tables[0].Rows[0]["业务类型"].ToString().Equals("进货"))
                        {
                            reportParameters[18] = new ReportParameter("账户类型", "付款");
                        }
                        else
                        {
                            reportParameters[18] = new ReportParameter("账户类型", "收款");
                        }

                        localReport.SetParameters(reportParameters);
                        #endregion

                        #region 填充数据到报表
                        DataSetJHD tempDS = new DataSetJHD();
                        DataRow newRow;
                        for (int i = 0; i < loadDS.Tables[0].Rows.Count; i++)
                        {
                            newRow = tempDS.Tables[0].NewRow();

                            // User id and bill number come from the session and the clicked value
                            // rather than from the loaded rows; a null 单内序号 becomes 0.
                            newRow["用户编号"] = UserInfo.UserID;
                            newRow["进货单编号"] = paraValue;
                            if (loadDS.Tables[0].Rows[i]["单内序号"] != DBNull.Value)
                            {
                                newRow["单内序号"] = loadDS.Tables[0].Rows[i]["单内序号"];
                            }
                            else
                            {
                                newRow["单内序号"] = 0;
                            }
                            newRow["商品名称"] = loadDS.Tables[0].Rows[i]["商品名称"];
                            newRow["计量单位"] = loadDS.Tables[0].Rows[i]["计量单位"];
                            newRow["进货单价"] = loadDS.Tables[0].Rows[i]["进货单价"];
                            newRow["进货数量"] = loadDS.Tables[0].Rows[i]["进货数量"];
                            newRow["金额"] = loadDS.Tables[0].Rows[i]["金额"];
                            newRow["仓库"] = loadDS.Tables[0].Rows[i]["仓库"];
                            newRow["备注"] = loadDS.Tables[0].Rows[i]["备注"];

                            tempDS.Tables[0].Rows.Add(newRow);
                        }

                        ReportDataSource reportDataJHD = new ReportDataSource("DataSetJHD_进货单详细信息", tempDS.Tables[0]);
                        localReport.DataSources.Add(reportDataJHD);
                        #endregion
                    }
                    else
                    {
                        w.Hide();
                        MessageBox.Show(this, "错误代码：0707061626。加载进货单明细失败", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                }
                else
                {
                    w.Hide();
                    MessageBox.Show(this, "错误代码：0707061625。加载进货单明细失败", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            else
            {
                w.Hide();
                MessageBox.Show(this, "错误代码：0707061624。加载进货单明细失败", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// 上钻到付款单
        /// </summary>
        private void drillToFKD(LocalReport localReport, String paraValue)
        {
            // Builds the payment-document report: sixteen parameters from the first row and the
            // payee's phone and address from the bargainer list, with an empty DataSetYFKFKD table
            // as its data source. It has the same three failure points as drillToJHD, each with
            // its own code.
            String paraStr = "";
            DataSet loadDS = new DataSet();
            ClassLibraryCommon.ClassWaitMessage w = new ClassLibraryCommon.ClassWaitMessage("正在加载数据，请稍候........");
            w.Show();
            if (ClassLibraryOperation.Report.ClassReport.LoadFKDInfoBYID(FormMain.SystemParameter.ServerAddress, FormMain.SystemParameter.UserInfoString, paraValue, ref loadDS, ref paraStr))
            {
                if (loadDS.Tables.Count > 0)
                {
                    if (loadDS.Tables[0].Rows.Count > 0)
                    {
                        #region  装载打印参数
                        ReportParameter[] reportParameters = new ReportParameter[16];

                        reportParameters[0] = new ReportParameter("商户名", FormMain.SystemParameter.CompanyName);

                        reportParameters[1] = new ReportParameter("付款单号", paraValue);
                        reportParameters[2] = new ReportParameter("开单日期", loadDS.Tables[0].Rows[0]["付款日期"].ToString());

                        reportParameters[3] = new ReportParameter("付款账户", loadDS.Tables[0].Rows[0]["支出账户名称"].ToString());

                        // ToShortDateString follows the current culture, unlike the fixed
                        // yyyy-MM-dd in drillToJHD.
                        reportParameters[4] = new ReportParameter("打印日期", System.DateTime.Now.ToShortDateString());

                        String paraStr1 = loadDS.Tables[0].Rows[0]["供货商简称"].ToString();
                        // Same display rule as for suppliers: a numeric value of 8 or more
                        // characters gets 姓名 appended.
                        if (ClassData.IsValidNumber(paraStr1) && paraStr1.Length >= 8)
                        {
                            paraStr1 = paraStr1 + " " + loadDS.Tables[0].Rows[0]["姓名"].ToString();
                        }
                        reportParameters[5] = new ReportParameter("收款单位名称", paraStr1);


                        if (FormMain.Bargainer.Load("%", "%", "%", "%", ref paraStr))
                        {
                            w.Hide();
                        }
                        else
                        {
                            w.Hide();
                            paraStr = paraStr + "错误代码：07071002，获取供货商电话、地址信息失败！\n";
                            System.Windows.Forms.MessageBox.Show(this, paraStr, "提示",
                            MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }
                        //查找供货商信息
                        DataRow[] selectRows = FormMain.Bargainer.BargainerListDS.Tables[0].Select("往来单位名称='" + loadDS.Tables[0].Rows[0]["供货商简称"].ToString() + "'");
                        if (selectRows.Length > 0)
                        {
                            if (selectRows[0]["联系电话"] == DBNull.Value)
                            {
                                reportParameters[6] = new ReportParameter("收款单位电话", "");
                            }
                            else
                            {
                                reportParameters[6] = new ReportParameter("收款单位电话", (String)selectRows[0]["联系电话"]);
                            }
                            if (selectRows[0]["邮政地址"] == DBNull.Value)
                            {
                                reportParameters[7] = new ReportParameter("收款单位地址", "");
                            }
                            else
                            {
                                reportParameters[7] = new ReportParameter("收款单位地址", (String)selectRows[0]["邮政地址"]);
                            }
                        }
                        else
                        {
                            reportParameters[6] = new ReportParameter("收款单位电话", "");
                            reportParameters[7] = new ReportParameter("收款单位地址", "");
                        }

                        if (ClassLibraryCommon.ClassData.IsValidNumber(loadDS.Tables[0].Rows[0]["付款金额"].ToString()))
                        {
                            reportParameters[8] = new ReportParameter("金额大写", ClassLibraryCommon.Money.GetCnString(loadDS.Tables[0].Rows[0]["付款金额"].ToString()));
                            reportParameters[9] = new ReportParameter("金额", loadDS.Tables[0].Rows[0]["付款金额"].ToString());
                        }
                        else
                        {
                            reportParameters[8] = new ReportParameter("金额大写", "");
                            reportParameters[9] = new ReportParameter("金额", "0");
                        }

                        reportParameters[10] = new ReportParameter("摘要", loadDS.Tables[0].Rows[0]["摘要"].ToString());

                        reportParameters[11] = new ReportParameter("电话", FormMain.SystemParameter.CompanyTel);
                        reportParameters[12] = new ReportParameter("地址", FormMain.SystemParameter.CompanyAddress);

                        ClassLibraryUserInfo.ClassUserInfo UserInfo = new ClassLibraryUserInfo.ClassUserInfo(FormMain.SystemParameter.UserInfoString);
                        reportParameters[13] = new ReportParameter("制单人", UserInfo.StaffName);
                        reportParameters[14] = new ReportParameter("经手人", loadDS.Tables[0].Rows[0]["经手人"].ToString());
                        reportParameters[15] = new ReportParameter("单号", paraValue);

                        localReport.SetParameters(reportParameters);
                        #endregion

                        #region 填充数据到报表
                        DataSetYFKFKD tempDS = new DataSetYFKFKD();

                        ReportDataSource reportDataFKD = new ReportDataSource("DataSetYFKFKD_应付账款付款信息", tempDS.Tables[0]);
                        localReport.DataSources.Add(reportDataFKD);
                        #endregion
                    }
                    else
                    {
                        w.Hide();
                        MessageBox.Show(this, "错误代码：0707071120。加载付款单信息失败", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                }
                else
                {
                    w.Hide();
                    MessageBox.Show(this, "错误代码：0707071119。加载付款单信息失败", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            else
            {
                w.Hide();
                MessageBox.Show(this, "错误代码：0707071118。加载付款单信息失败", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// 上钻到资金借入还出单据
        /// </summary>
        private void drillToMoneyJRHUJCHRD(LocalReport localReport, String paraValue, String bussinessType)
        {
            // Builds a document report for the four fund borrowing and lending types. The type
            // picks three wording parameters; the rest come from the first row and the bargainer
            // list.
            String paraStr = "";
            DataSet loadDS = new DataSet();
            ClassLibraryCommon.ClassWaitMessage w = new ClassLibraryCommon.ClassWaitMessage("正在加载数据，请稍候........");
            w.Show();
            if (ClassLibraryOperation.Report.ClassReport.LoadMoneyJRHUJCHRD(FormMain.SystemParameter.ServerAddress, FormMain.SystemParameter.UserInfoString, paraValue,bussinessType, ref loadDS, ref paraStr))
            {
                if (loadDS.Tables.Count > 0)
                {
                    if (loadDS.Tables[0].Rows.Count > 0)
                    {
                        #region  装载打印参数
                        ReportParameter[] reportParameters = new ReportParameter[19];

                        reportParameters[0] = new ReportParameter("商户名", FormMain.SystemParameter.CompanyName);

                        // Each type sets 单类型, 账户类型 and 单位类型, and 单位类型 is always the opposite of
                        // 单类型. For example, 收借入资金 gives 借入, 收入 and 借出. Only the four types from
                        // the Drillthrough switch reach this method, so slots 1, 4 and 7 are
                        // always filled.
                        switch (bussinessType)
                        {
                            case "收借入资金":
                                reportParameters[1] = new ReportParameter("单类型", "借入");
                                reportParameters[4] = new ReportParameter("账户类型", "收入");
                                reportParameters[7] = new ReportParameter("单位类型", "借出");
                                break;
                            case "还借入资金":
                                reportParameters[1] = new ReportParameter("单类型", "还出");
                                reportParameters[4] = new ReportParameter("账户类型", "支出");
                                reportParameters[7] = new ReportParameter("单位类型", "还入");
                                break;
                            case "付借出资金":
                                reportParameters[1] = new ReportParameter("单类型", "借出");
                                reportParameters[4] = new ReportParameter("账户类型", "支出");
                                reportParameters[7] = new ReportParameter("单位类型", "借入");
                                break;
                            case "还借出资金":
                                reportParameters[1] = new ReportParameter("单类型", "还入");
                                reportParameters[4] = new ReportParameter("账户类型", "收入");
                                reportParameters[7] = new ReportParameter("单位类型", "还出");
                                break;
                            default: 
                                break;
                        }
                        reportParameters[2] = new ReportParameter("单号", paraValue);
                        reportParameters[3] = new ReportParameter("开单日期", loadDS.Tables[0].Rows[0]["开单日期"].ToString());

                        reportParameters[5] = new ReportParameter("账户名称", loadDS.Tables[0].Rows[0]["账户"].ToString());

                        reportParameters[6] = new ReportParameter("打印日期", System.DateTime.Now.ToString("yyyy-MM-dd"));

                        String paraStr1 = loadDS.Tables[0].Rows[0]["业务往来单位"].ToString();
                        // Same numeric-name rule as in drillToJHD, applied to the 业务往来单位 value.
                        if (ClassData.IsValidNumber(paraStr1) && paraStr1.Length >= 8)
                        {
                            paraStr1 = paraStr1 + " " + loadDS.Tables[0].Rows[0]["姓名"].ToString();
                        }
                        reportParameters[8] = new ReportParameter("单位名称", paraStr1);


                        if (FormMain.Bargainer.Load("%", "%", "%", "%", ref paraStr))
                        {
                            w.Hide();
                        }
                        else
                        {
                            w.Hide();
                            paraStr = paraStr + "错误代码：07071002，获取供货商电话、地址信息失败！\n";
                            System.Windows.Forms.MessageBox.Show(this, paraStr, "提示",
                            MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }
                        //查找往来单位信息
                        DataRow[] selectRows = FormMain.Bargainer.BargainerListDS.Tables[0].Select("往来单位名称='" + loadDS.Tables[0].Rows[0]["业务往来单位"].ToString() + "'");
                        if (selectRows.Length > 0)
                        {
                            if (selectRows[0]["联系电话"] == DBNull.Value)
                            {
                                reportParameters[9] = new ReportParameter("单位电话", "");
                            }
                            else
                            {
                                reportParameters[9] = new ReportParameter("单位电话", (String)selectRows[0]["联系电话"]);
                            }
                            if (selectRows[0]["邮政地址"] == DBNull.Value)
                            {
                                reportParameters[10] = new ReportParameter("单位地址", "");
                            }
                            else
                            {
                                reportParameters[10] = new ReportParameter("单位地址", (String)selectRows[0]["邮政地址"]);
                            }
                        }
                        else
                        {
                            reportParameters[9] = new ReportParameter("单位电话", "");
                            reportParameters[10] = new ReportParameter("单位地址", "");
                        }

                        if (ClassLibraryCommon.ClassData.IsValidNumber(loadDS.Tables[0].Rows[0]["金额"].ToString()))
                        {
                            reportParameters[11] = new ReportParameter("金额大写", ClassLibraryCommon.Money.GetCnString(loadDS.Tables[0].Rows[0]["金额"].ToString()));
                            reportParameters[12] = new ReportParameter("金额", loadDS.Tables[0].Rows[0]["金额"].ToString());
                        }
                        else
                        {
                            reportParameters[11] = new ReportParameter("金额大写", "");
                            reportParameters[12] = new ReportParameter("金额", "0");
                        }

                        reportParameters[13] = new ReportParameter("摘要", loadDS.Tables[0].Rows[0]["摘要"].ToString());
                        reportParameters[14] = new ReportParameter("备注", loadDS.Tables[0].Rows[0]["备注"].ToString());

                        reportParameters[15] = new ReportParameter("电话", FormMain.SystemParameter.CompanyTel);
                        reportParameters[16] = new ReportParameter("地址", FormMain.SystemParameter.CompanyAddress);

                        ClassLibraryUserInfo.ClassUserInfo UserInfo = new ClassLibraryUserInfo.ClassUserInfo(FormMain.SystemParameter.UserInfoString);
                        reportParameters[17] = new ReportParameter("制单人", UserInfo.StaffName);
                        reportParameters[18] = new ReportParameter("经手人", loadDS.Tables[0].Rows[0]["经手人"].ToString());

                        localReport.SetParameters(reportParameters);
                        #endregion

                        #region 填充数据到报表
                        DataSetJHD tempDS = new DataSetJHD();

                        ReportDataSource reportDataJHD = new ReportDataSource("DataSetJHD_进货单详细信息", tempDS.Tables[0]);
                        localReport.DataSources.Add(reportDataJHD);
                        #endregion
                    }
                    else
                    {
                        w.Hide();
                        MessageBox.Show(this, "错误代码：0707071120。加载付款单信息失败", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                }
                else
                {
                    w.Hide();
                    MessageBox.Show(this, "错误代码：0707071119。加载付款单信息失败", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            else
            {
                w.Hide();
                MessageBox.Show(this, "错误代码：0707071118。加载付款单信息失败", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        #region 查看对账单
        /// <summary>
        /// Opens the statement window for currentCustomer with the picker dates and both check-box
        /// states. A new window is created when none exists or the last one was closed and
        /// disposed. An open window is maximized, shown, and queried again through the
        /// btPreviewMyClick overload that takes the current values.
        /// </summary>
        private void btViewDZD_Click(object sender, EventArgs e)
        {
            if (frmDZD == null)
            {
                frmDZD = new FrmAccountReceivableDuePayoutBook(currentCustomer, DTFrom.Value, DTTo.Value,
                    checkBoxNoneYSYF.Checked, checkBoxNoneZJCJ.Checked);
                // Show(this) makes this form the owner. The parameterless btPreviewMyClick then
                // runs the query with the values given to the constructor.
                frmDZD.Show(this);
                frmDZD.btPreviewMyClick();
            }
            else
            {
                if (frmDZD.IsDisposed)
                {
                    frmDZD = new FrmAccountReceivableDuePayoutBook(currentCustomer, DTFrom.Value, DTTo.Value,
                        checkBoxNoneYSYF.Checked, checkBoxNoneZJCJ.Checked);
                    frmDZD.Show(this);
                    frmDZD.btPreviewMyClick();
                }
                else
                {
                    frmDZD.WindowState = FormWindowState.Maximized;
                    frmDZD.Show();
                    frmDZD.btPreviewMyClick(currentCustomer,DTFrom.Value,DTTo.Value,checkBoxNoneYSYF.Checked, checkBoxNoneZJCJ.Checked);
                }
            }
        }
        #endregion

        #endregion
    }
}
