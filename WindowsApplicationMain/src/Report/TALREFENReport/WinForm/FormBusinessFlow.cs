/*
 * Shows a business-flow report for a chosen date range in a visible report viewer, with a hidden
 * second viewer that holds the print layout, and lets the user drill through from a row into the
 * matching bill. Preview checks the dates, rebuilds the visible viewer's data source, returns to
 * the top level and calls loadData. loadData fetches rows from ClassReport.LoadBusinessFlow, works
 * out running balances into showDS and then points the shared binding source at it. drillDeep and
 * HVState hold the current drill level and its layout: drill-through and back change them, and
 * setposition and printing read them. setParameters must run again after each viewer Reset,
 * because Reset drops the parameters.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Reporting.WinForms;
using ClassLibraryMerchandiseInfo;
using ClassLibraryCommon;
using WindowsApplicationMain.Report.TALREFENReport.DS;
using WindowsApplicationMain.FormMonitor.FormProcess.FormBillManage.FormSale;
using ClassLibraryMonitor.FormProcess.FormCurInformation.POS;
using WindowsApplicationMain.FormMonitor.FormProcess.FormBillManage.FormFinance;
using WindowsApplicationMain.FormMonitor.FormProcess.FormBillManage.FormPurchase;
using ClassLibraryOperation.Report;
using ClassLibraryUserInfo;
using WindowsApplicationMain.Report.TALREFENReport.DS.DataSetBussinessFlowTableAdapters;
using WindowsApplicationMain.FormMonitor.FormProcess.FormBillManage.FormGodown.FormGodown;

namespace WindowsApplicationMain.Report.TALREFENReport.WinForm
{
    public partial class FormBusinessFlow : Form
    {
        /// <summary>
        /// Holds the binding source so that Dispose releases it with the form.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// The visible viewer, with its print button hidden so printing goes through btPrint.
        /// Preview calls Reset on it and rebuilds it, and its Drillthrough and Back events move
        /// drillDeep.
        /// </summary>
        private Microsoft.Reporting.WinForms.ReportViewer reportViewer;
        private System.Windows.Forms.Label labelKeyTip;
        private System.Windows.Forms.Button btClose;
        private System.Windows.Forms.Button btHelp;
        private System.Windows.Forms.Button btPrint;
        private System.Windows.Forms.Button btPreview;
        private System.Windows.Forms.DateTimePicker DTTo;
        private System.Windows.Forms.Label labelTo;
        private System.Windows.Forms.DateTimePicker DTFrom;
        private System.Windows.Forms.Label labelFrom;
        private WindowsApplicationMain.Report.TALREFENReport.DS.DataSetBussinessFlow dataSetBussinessFlow;
        /// <summary>
        /// Both viewers read rows through this one binding source. It starts on the designer
        /// dataset and loadData switches it to showDS once rows are built.
        /// </summary>
        private System.Windows.Forms.BindingSource 经营状况流水信息BindingSource;
        /// <summary>
        /// Hidden 68 by 48 viewer that loads the separate print layout from the same binding
        /// source. btPrint uses it only at drill level 0.
        /// </summary>
        private Microsoft.Reporting.WinForms.ReportViewer reportViewerPrint;

        /// <summary>
        /// A separate DataSetBussinessFlow instance that loadData clears and refills on each load.
        /// Its first table gives the column list that is copied from the server rows.
        /// </summary>
        private DataSet showDS = new DataSetBussinessFlow();
        /// <summary>
        /// True until the first Activated event has run its one-time refresh and layout.
        /// </summary>
        private bool isFirstActived = true;

        /// <summary>
        /// Last mouse position over a button, written by the MouseMove handlers and read by the
        /// MouseHover handlers to place labelKeyTip.
        /// </summary>
        private int MouseX;
        private int MouseY;

        /// <summary>
        /// Current drill level, where 0 is the top-level flow report. Drill-through raises it, Back
        /// lowers it, and preview sets it to 0.
        /// </summary>
        private int drillDeep;
        /// <summary>
        /// Layout state per drill level, either 横版级 or 竖版级. setposition reads it for the viewer
        /// width, and btPrint reads it for the print orientation.
        /// </summary>
        private string[] HVState;

        /// <summary>
        /// Query range passed to the server by loadData. Preview truncates startDate to midnight
        /// and moves stopDate to midnight after the chosen end day.
        /// </summary>
        private DateTime startDate;
        private DateTime stopDate;

        /// <summary>
        /// Disposes the designer container only for an explicit dispose, then lets the base form
        /// release its own resources.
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
        /// Designer layout. Both viewers get a ReportDataSource named DataSetBussinessFlow_经营状况流水信息
        /// over the same binding source, and that name must match the dataset name in each report
        /// definition. btClose is the CancelButton, so Escape also closes the form.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Microsoft.Reporting.WinForms.ReportDataSource reportDataSource1 = new Microsoft.Reporting.WinForms.ReportDataSource();
            Microsoft.Reporting.WinForms.ReportDataSource reportDataSource2 = new Microsoft.Reporting.WinForms.ReportDataSource();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormBusinessFlow));
            this.经营状况流水信息BindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.dataSetBussinessFlow = new WindowsApplicationMain.Report.TALREFENReport.DS.DataSetBussinessFlow();
            this.reportViewer = new Microsoft.Reporting.WinForms.ReportViewer();
            this.labelKeyTip = new System.Windows.Forms.Label();
            this.btClose = new System.Windows.Forms.Button();
            this.btHelp = new System.Windows.Forms.Button();
            this.btPrint = new System.Windows.Forms.Button();
            this.btPreview = new System.Windows.Forms.Button();
            this.DTTo = new System.Windows.Forms.DateTimePicker();
            this.labelTo = new System.Windows.Forms.Label();
            this.DTFrom = new System.Windows.Forms.DateTimePicker();
            this.labelFrom = new System.Windows.Forms.Label();
            this.reportViewerPrint = new Microsoft.Reporting.WinForms.ReportViewer();
            ((System.ComponentModel.ISupportInitialize)(this.经营状况流水信息BindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataSetBussinessFlow)).BeginInit();
            this.SuspendLayout();
            // 
            // 经营状况流水信息BindingSource
            // 
            this.经营状况流水信息BindingSource.DataMember = "经营状况流水信息";
            this.经营状况流水信息BindingSource.DataSource = this.dataSetBussinessFlow;
            // 
            // dataSetBussinessFlow
            // 
            this.dataSetBussinessFlow.DataSetName = "DataSetBussinessFlow";
            this.dataSetBussinessFlow.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // reportViewer
            // 
            this.reportViewer.Anchor = System.Windows.Forms.AnchorStyles.None;
            reportDataSource1.Name = "DataSetBussinessFlow_经营状况流水信息";
            reportDataSource1.Value = this.经营状况流水信息BindingSource;
            this.reportViewer.LocalReport.DataSources.Add(reportDataSource1);
            this.reportViewer.LocalReport.ReportEmbeddedResource = "WindowsApplicationMain.Report.TALREFENReport.Report.ReportBussinessFlow.rdlc";
            this.reportViewer.Location = new System.Drawing.Point(100, 39);
            this.reportViewer.Name = "reportViewer";
            this.reportViewer.ShowPrintButton = false;
            this.reportViewer.Size = new System.Drawing.Size(775, 439);
            this.reportViewer.TabIndex = 612;
            this.reportViewer.Back += new Microsoft.Reporting.WinForms.BackEventHandler(this.reportViewer_Back);
            this.reportViewer.Drillthrough += new Microsoft.Reporting.WinForms.DrillthroughEventHandler(this.reportViewer_Drillthrough);
            // 
            // labelKeyTip
            // 
            this.labelKeyTip.BackColor = System.Drawing.SystemColors.Info;
            this.labelKeyTip.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelKeyTip.Location = new System.Drawing.Point(537, 9);
            this.labelKeyTip.Name = "labelKeyTip";
            this.labelKeyTip.Size = new System.Drawing.Size(62, 16);
            this.labelKeyTip.TabIndex = 621;
            this.labelKeyTip.Text = "Alt+Enter";
            this.labelKeyTip.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelKeyTip.Visible = false;
            // 
            // btClose
            // 
            this.btClose.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btClose.Location = new System.Drawing.Point(812, 6);
            this.btClose.Name = "btClose";
            this.btClose.Size = new System.Drawing.Size(88, 22);
            this.btClose.TabIndex = 60;
            this.btClose.Tag = "60";
            this.btClose.Text = "关闭&Q";
            this.btClose.MouseLeave += new System.EventHandler(this.btClose_MouseLeave);
            this.btClose.Click += new System.EventHandler(this.btClose_Click);
            this.btClose.MouseMove += new System.Windows.Forms.MouseEventHandler(this.btClose_MouseMove);
            this.btClose.MouseHover += new System.EventHandler(this.btClose_MouseHover);
            // 
            // btHelp
            // 
            this.btHelp.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btHelp.Location = new System.Drawing.Point(717, 6);
            this.btHelp.Name = "btHelp";
            this.btHelp.Size = new System.Drawing.Size(88, 22);
            this.btHelp.TabIndex = 20;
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
            this.btPrint.Location = new System.Drawing.Point(623, 6);
            this.btPrint.Name = "btPrint";
            this.btPrint.Size = new System.Drawing.Size(88, 22);
            this.btPrint.TabIndex = 15;
            this.btPrint.Text = "打印&P";
            this.btPrint.UseVisualStyleBackColor = true;
            this.btPrint.MouseLeave += new System.EventHandler(this.btPrint_MouseLeave);
            this.btPrint.Click += new System.EventHandler(this.btPrint_Click);
            this.btPrint.MouseMove += new System.Windows.Forms.MouseEventHandler(this.btPrint_MouseMove);
            this.btPrint.MouseHover += new System.EventHandler(this.btPrint_MouseHover);
            // 
            // btPreview
            // 
            this.btPreview.Location = new System.Drawing.Point(312, 6);
            this.btPreview.Name = "btPreview";
            this.btPreview.Size = new System.Drawing.Size(88, 22);
            this.btPreview.TabIndex = 10;
            this.btPreview.Text = "查看&R";
            this.btPreview.UseVisualStyleBackColor = true;
            this.btPreview.MouseLeave += new System.EventHandler(this.btPreview_MouseLeave);
            this.btPreview.Click += new System.EventHandler(this.btPreview_Click);
            this.btPreview.MouseMove += new System.Windows.Forms.MouseEventHandler(this.btPreview_MouseMove);
            this.btPreview.MouseHover += new System.EventHandler(this.btPreview_MouseHover);
            // 
            // DTTo
            // 
            this.DTTo.Location = new System.Drawing.Point(185, 6);
            this.DTTo.Name = "DTTo";
            this.DTTo.Size = new System.Drawing.Size(112, 21);
            this.DTTo.TabIndex = 5;
            this.DTTo.ValueChanged += new System.EventHandler(this.DTTo_ValueChanged);
            // 
            // labelTo
            // 
            this.labelTo.AutoSize = true;
            this.labelTo.Location = new System.Drawing.Point(162, 11);
            this.labelTo.Name = "labelTo";
            this.labelTo.Size = new System.Drawing.Size(17, 12);
            this.labelTo.TabIndex = 620;
            this.labelTo.Text = "到";
            // 
            // DTFrom
            // 
            this.DTFrom.Location = new System.Drawing.Point(44, 7);
            this.DTFrom.Name = "DTFrom";
            this.DTFrom.Size = new System.Drawing.Size(112, 21);
            this.DTFrom.TabIndex = 0;
            // 
            // labelFrom
            // 
            this.labelFrom.AutoSize = true;
            this.labelFrom.Location = new System.Drawing.Point(24, 11);
            this.labelFrom.Name = "labelFrom";
            this.labelFrom.Size = new System.Drawing.Size(17, 12);
            this.labelFrom.TabIndex = 619;
            this.labelFrom.Text = "从";
            // 
            // reportViewerPrint
            // 
            reportDataSource2.Name = "DataSetBussinessFlow_经营状况流水信息";
            reportDataSource2.Value = this.经营状况流水信息BindingSource;
            this.reportViewerPrint.LocalReport.DataSources.Add(reportDataSource2);
            this.reportViewerPrint.LocalReport.ReportEmbeddedResource = "WindowsApplicationMain.Report.TALREFENReport.Report.ReportBussinessFlowForPrint.rdlc";
            this.reportViewerPrint.Location = new System.Drawing.Point(12, 84);
            this.reportViewerPrint.Name = "reportViewerPrint";
            this.reportViewerPrint.Size = new System.Drawing.Size(68, 48);
            this.reportViewerPrint.TabIndex = 622;
            this.reportViewerPrint.Visible = false;
            // 
            // FormBusinessFlow
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.CancelButton = this.btClose;
            this.ClientSize = new System.Drawing.Size(1002, 490);
            this.Controls.Add(this.reportViewerPrint);
            this.Controls.Add(this.labelKeyTip);
            this.Controls.Add(this.btClose);
            this.Controls.Add(this.btHelp);
            this.Controls.Add(this.btPrint);
            this.Controls.Add(this.btPreview);
            this.Controls.Add(this.DTTo);
            this.Controls.Add(this.labelTo);
            this.Controls.Add(this.DTFrom);
            this.Controls.Add(this.labelFrom);
            this.Controls.Add(this.reportViewer);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(1010, 200);
            this.Name = "FormBusinessFlow";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "经营状况流水账";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Resize += new System.EventHandler(this.FormBusinessFlow_Resize);
            this.Activated += new System.EventHandler(this.FormBusinessFlow_Activated);
            this.Load += new System.EventHandler(this.FormBusinessFlow_Load);
            ((System.ComponentModel.ISupportInitialize)(this.经营状况流水信息BindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataSetBussinessFlow)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        public FormBusinessFlow()
        {
            InitializeComponent();

            // HVState is indexed by drillDeep and has 10 slots, so drillDeep must stay between 0
            // and 9. Slot 0 is set here so that setposition works before the first preview.
            HVState = new string[10];
            HVState[0] = "横版级";
        }

        private void FormBusinessFlow_Load(object sender, EventArgs e)
        {
            // This defaults the range to the current month, from the 1st to the last day. For a
            // 30-day month, the 1st plus one month minus one day gives the 30th. Load only sets up
            // the empty report; data is loaded by the preview button.
            startDate = DateTime.Parse(DateTime.Now.ToString("yyyy-MM") + "-01");
            stopDate = startDate.AddMonths(1).AddDays(-1);
            DTFrom.Value = startDate;
            DTTo.Value = stopDate;

            // Parameters are set before the first render so the header shows the default month,
            // the company and the operator.
            setParameters();

            // Both viewers render here with the designer dataset, which holds no loaded rows yet.
            reportViewer.RefreshReport();
            reportViewerPrint.RefreshReport();
        }

        /// <summary>
        /// 设置报表参数
        /// </summary>
        private void setParameters()
        {
            // 编制单位，日期段
            ReportParameter[] rpts = new ReportParameter[3];
            // The names must match the parameters declared in both report files, because both
            // viewers receive the same array.
            rpts[0] = new ReportParameter("编制单位", FormMain.SystemParameter.CompanyName);
            // The header text comes from the picker values, not startDate and stopDate, so it
            // shows the end date the user chose rather than the following day used in the query.
            string strDateFromTo = "起始日期：" + DTFrom.Value.ToString("yyyy-MM-dd") + " 终止日期：" + DTTo.Value.ToString("yyyy-MM-dd");
            rpts[1] = new ReportParameter("时间段", strDateFromTo);

            //操作员
            ClassUserInfo userinfo = new ClassUserInfo(FormMain.SystemParameter.UserInfoString);
            rpts[2] = new ReportParameter("操作员", userinfo.StaffName);

            // The same three values go to both viewers so the on-screen and printed headers match.
            reportViewer.LocalReport.SetParameters(rpts);
            reportViewerPrint.LocalReport.SetParameters(rpts);
        }

        private void FormBusinessFlow_Activated(object sender, EventArgs e)
        {
            // Repaints on every activation. Only the block below is limited to the first time.
            this.Refresh();
            // Only the first activation refreshes and lays out the form; later focus changes would
            // otherwise re-render the report.
            if (isFirstActived)
            {
                isFirstActived = false;

                reportViewer.RefreshReport();
                // Layout runs here because the form opens maximized, and setposition needs the
                // final form width.
                setposition();
            }
        }

        /// <summary>
        /// 打印
        /// </summary>
        private void btPrint_Click(object sender, EventArgs e)
        {
            PrintReport printReport = new PrintReport();

            // At the top level, printing uses the hidden viewer, which holds the separate print
            // layout. Drilled levels print the visible viewer with 0 for 横版级 and 1 for 竖版级. Any
            // other state prints nothing.
            if (drillDeep == 0)
            {
                printReport.printReport(this.reportViewerPrint.LocalReport, (byte)0);
            }
            else
            {
                // HVState is indexed by the current depth, so the slot written when that level was
                // entered sets the orientation.
                switch (HVState[drillDeep])
                {
                    case "横版级":
                        printReport.printReport(this.reportViewer.LocalReport, (byte)0);
                        break;
                    case "竖版级":
                        printReport.printReport(this.reportViewer.LocalReport, (byte)1);
                        break;
                }
            }
        }

        /// <summary>
        /// 帮助
        /// </summary>
        private void btHelp_Click(object sender, EventArgs e)
        {
            MessageBox.Show("帮助文档正在制作中，请随时关注浩莲网站。");
        }

        /// <summary>
        /// 关闭
        /// </summary>
        private void btClose_Click(object sender, EventArgs e)
        {
            // Closing also covers the Escape key, since btClose is the form's CancelButton.
            this.Close();
        }

        /// <summary>
        /// 鼠标移动到查看按钮上
        /// </summary>
        private void btPreview_MouseHover(object sender, EventArgs e)
        {
            // The tip sits 20 pixels right of and below the last position recorded by
            // btPreview_MouseMove. The other three hover handlers follow the same pattern with
            // their own key text.
            labelKeyTip.Left = this.MouseX + 20;
            labelKeyTip.Top = this.MouseY + 20;

            labelKeyTip.Text = "Alt+R";
            labelKeyTip.Show();
        }

        private void btPreview_MouseLeave(object sender, EventArgs e)
        {
            // Each MouseLeave hides the shared tip label so only one tip shows at a time.
            labelKeyTip.Hide();
        }

        private void btPreview_MouseMove(object sender, MouseEventArgs e)
        {
            // X is converted to form coordinates by adding the button's Left. Y stays relative to
            // the button, which sits near the top of the form.
            MouseX = e.X + btPreview.Left;
            MouseY = e.Y;
        }

        private void btPrint_MouseHover(object sender, EventArgs e)
        {
            labelKeyTip.Left = this.MouseX + 20;
            labelKeyTip.Top = this.MouseY + 20;

            labelKeyTip.Text = "Alt+P";
            labelKeyTip.Show();
        }

        private void btPrint_MouseLeave(object sender, EventArgs e)
        {
            labelKeyTip.Hide();
        }

        private void btPrint_MouseMove(object sender, MouseEventArgs e)
        {
            // Same conversion as the preview button, using this button's Left.
            MouseX = e.X + btPrint.Left;
            MouseY = e.Y;
        }

        private void btHelp_MouseHover(object sender, EventArgs e)
        {
            labelKeyTip.Left = this.MouseX + 20;
            labelKeyTip.Top = this.MouseY + 20;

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
            labelKeyTip.Left = this.MouseX + 20;
            labelKeyTip.Top = this.MouseY + 20;

            labelKeyTip.Text = "Alt+Q";
            labelKeyTip.Show();
        }

        private void btClose_MouseLeave(object sender, EventArgs e)
        {
            labelKeyTip.Hide();
        }

        private void btClose_MouseMove(object sender, MouseEventArgs e)
        {
            // Close is the rightmost button, so the tip is shifted 64 pixels left (the label is 62
            // wide) to keep it inside the form.
            MouseX = e.X + btClose.Left - 64;
            MouseY = e.Y;
        }

        private void FormBusinessFlow_Resize(object sender, EventArgs e)
        {
            // Every resize re-centres the viewer and rebuilds the top bar for the current drill
            // level.
            this.setposition();
        }

        /// <summary>
        /// This positions the viewer and all buttons from the layout state of the current drill
        /// level. Any other state leaves the viewer where it is.
        /// </summary>
        private void setposition()
        {
            // The slot for the current depth decides the width. A slot that was never written
            // holds null and matches neither case.
            switch (HVState[drillDeep])
            {
                case "横版级":
                    reportViewer.Width = 1010;

                    // The viewer is centred on the form. Example: a form 1280 wide with the
                    // 1010-wide viewer gives a left edge of 135. The 80 subtracted from the height
                    // leaves room for the top bar and a bottom margin.
                    reportViewer.Left = (this.Width - reportViewer.Width) / 2;
                    reportViewer.Top = 40;
                    reportViewer.Height = this.Height - 40 - 40;
                    break;

                case "竖版级":
                    // Example for 竖版级: a form 1280 wide gives a left edge of (1280 - 750) / 2 =
                    // 265.
                    reportViewer.Width = 750;

                    reportViewer.Left = (this.Width - reportViewer.Width) / 2;
                    reportViewer.Top = 40;
                    reportViewer.Height = this.Height - 40 - 40;
                    break;
            }

            // Buttons are laid out right to left from the viewer's right edge with 6-pixel gaps,
            // and the date controls left to right from its left edge, so the bar stays aligned
            // with the report at either width.
            btClose.Left = reportViewer.Left + (reportViewer.Width - btClose.Width);
            btClose.Top = 12;

            btHelp.Left = btClose.Left - btHelp.Width - 6;
            btHelp.Top = 12;

            btPrint.Left = btHelp.Left - btPrint.Width - 6;
            btPrint.Top = 12;

            // The date controls and preview button chain left to right from the viewer's left
            // edge, each placed 6 pixels after the previous control's right edge.
            labelFrom.Left = reportViewer.Left;
            labelFrom.Top = 16;

            DTFrom.Left = labelFrom.Left + labelFrom.Width + 6;
            DTFrom.Top = 12;

            labelTo.Left = DTFrom.Left + DTFrom.Width + 6;
            labelTo.Top = 16;

            DTTo.Left = labelTo.Left + labelTo.Width + 6;
            DTTo.Top = 12;

            btPreview.Left = DTTo.Left + DTTo.Width + 6;
            btPreview.Top = 12;
        }

        private void btPreview_Click(object sender, EventArgs e)
        {
            // The check uses the full picker values. When the range is rejected, nothing is reset
            // and the report shown stays as it was.
            if (this.DTFrom.Value > this.DTTo.Value)
            {
                MessageBox.Show(this, "结束日期不应该小于起始日期！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);

                return;
            }

            // Formatting to a date string and parsing it back drops the time of day, so the query
            // starts at midnight of the start date.
            startDate = DateTime.Parse(DTFrom.Value.ToString("yyyy-MM-dd"));
            // stopDate is the day after the chosen end date at midnight, so the whole end day is
            // covered. An end value at 15:20 on some day becomes 00:00 of the next day.
            stopDate = DateTime.Parse(DTTo.Value.AddDays(1).ToString("yyyy-MM-dd"));

            // Reset drops the data source, the embedded report path and the drill-through history,
            // so all three are set again below before any data is loaded.
            reportViewer.Reset();
            ReportDataSource reportDataSource = new ReportDataSource();
            ((System.ComponentModel.ISupportInitialize)(this.经营状况流水信息BindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataSetBussinessFlow)).BeginInit();
            this.SuspendLayout();

            // 经营状况流水信息BindingSource
            this.经营状况流水信息BindingSource.DataMember = "经营状况流水信息";
            this.经营状况流水信息BindingSource.DataSource = this.dataSetBussinessFlow;

            // dataSetBussinessFlow
            this.dataSetBussinessFlow.DataSetName = "DataSetBussinessFlow";
            this.dataSetBussinessFlow.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;

            reportDataSource.Name = "DataSetBussinessFlow_经营状况流水信息";
            reportDataSource.Value = this.经营状况流水信息BindingSource;
            // Only the visible viewer is rebuilt. reportViewerPrint keeps its designer data source
            // and also follows the binding source.
            reportViewer.LocalReport.DataSources.Add(reportDataSource);

            reportViewer.LocalReport.ReportEmbeddedResource = "WindowsApplicationMain.Report.TALREFENReport.Report.ReportBussinessFlow.rdlc";

            ((System.ComponentModel.ISupportInitialize)(this.经营状况流水信息BindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataSetBussinessFlow)).EndInit();
            this.ResumeLayout(false);

            reportViewer.Enabled = true;

            // Going back to the top level must happen before setposition, which reads
            // HVState[drillDeep].
            drillDeep = 0;
            HVState[0] = "横版级";

            setposition();

            // Data loads last, after the viewer is wired and laid out, so the refresh inside
            // loadData renders into the new setup.
            loadData();
        }

        /// <summary>
        /// 装载数据
        /// </summary>
        private void loadData()
        {
            // Passed by ref to the server call, which may write its own message here on failure.
            string strErrCode = "";
            DataSet dsTemp = new DataSet();
            decimal dTemp = 0;
            decimal dTempAccount = 0;
            decimal dTempAmount = 0;

            bool pdTemp = false;

            // Clear removes every row from every table in showDS, so rows from an earlier range do
            // not remain.
            showDS.Clear();
            // Parameters are set again after Reset because Reset discards the ones set at load
            // time.
            setParameters();

            // The wait message is hidden on both the success path and the failure path below.
            ClassWaitMessage clsWM = new ClassWaitMessage("正在装载数据，请稍候......");
            clsWM.Show();
            // Returns true on success and fills dsTemp with one table of flow rows for the range
            // from startDate up to, but not including, stopDate.
            if (ClassReport.LoadBusinessFlow(FormMain.SystemParameter.ServerAddress,
                FormMain.SystemParameter.UserInfoString, startDate, stopDate, ref dsTemp, ref strErrCode))
            {
                clsWM.Hide();

                // The opening balances come from the first returned row, so the table must hold at
                // least one row; an empty result throws here.
                dTemp = decimal.Parse(dsTemp.Tables[0].Rows[0]["库存金额余额"].ToString());
                dTempAccount = decimal.Parse(dsTemp.Tables[0].Rows[0]["资金账户余额"].ToString());
                dTempAmount = decimal.Parse(dsTemp.Tables[0].Rows[0]["往来款余额"].ToString());

                // Each balance is carried forward row by row from that opening value. Example:
                // stock balance 1000, a row with 200 in and 50 out gives 1150, and the next row
                // starts from 1150.
                for (int i = 0; i < dsTemp.Tables[0].Rows.Count; i++)
                {
                    // New rows take showDS's own schema, so the report sees the typed columns it
                    // was designed for.
                    DataRow dr = showDS.Tables[0].NewRow();
                    // Columns are copied by name, so every column of the report table must also
                    // exist in the server table, or the lookup throws.
                    for (int j = 0; j < showDS.Tables[0].Columns.Count; j++)
                    {
                        dr[showDS.Tables[0].Columns[j].ColumnName] = dsTemp.Tables[0].Rows[i][showDS.Tables[0].Columns[j].ColumnName];
                    }

                    //1、库存金额余额=库存金额余额+入库金额-出库金额
                    pdTemp = false;
                    // Null amounts are skipped rather than treated as zero, so a row with only
                    // 出库金额 lowers the balance without changing the in-side.
                    if (dr["入库金额"] != System.DBNull.Value)
                    {
                        dTemp = dTemp + decimal.Parse(dr["入库金额"].ToString());

                        pdTemp = true;
                    }
                    if (dr["出库金额"] != System.DBNull.Value)
                    {
                        dTemp = dTemp - decimal.Parse(dr["出库金额"].ToString());

                        pdTemp = true;
                    }

                    // A row with neither amount keeps the balance copied from the server instead
                    // of the running total, but the running total still carries on to later rows.
                    if (pdTemp)
                    {
                        dr["库存金额余额"] = dTemp;
                    }

                    //2、资金账户余额=资金账户余额+收款金额-付款金额
                    pdTemp = false;
                    // Fund balance follows the same rule. Example: an opening value of 500, then a
                    // row with 收款金额 300 and 付款金额 null, gives 800.
                    if (dr["收款金额"] != System.DBNull.Value)
                    {
                        dTempAccount = dTempAccount + decimal.Parse(dr["收款金额"].ToString());

                        pdTemp = true;
                    }
                    if (dr["付款金额"] != System.DBNull.Value)
                    {
                        dTempAccount = dTempAccount - decimal.Parse(dr["付款金额"].ToString());

                        pdTemp = true;
                    }

                    if (pdTemp)
                    {
                        dr["资金账户余额"] = dTempAccount;
                    }

                    //3、往来款余额=往来款余额+应收款-应付款
                    pdTemp = false;
                    // Receivable and payable balance follows the same rule. Example: an opening
                    // value of 0, then a row with 应收款 120 and 应付款 20, gives 100.
                    if (dr["应收款"] != System.DBNull.Value)
                    {
                        dTempAmount = dTempAmount + decimal.Parse(dr["应收款"].ToString());

                        pdTemp = true;
                    }
                    if (dr["应付款"] != System.DBNull.Value)
                    {
                        dTempAmount = dTempAmount - decimal.Parse(dr["应付款"].ToString());

                        pdTemp = true;
                    }

                    if (pdTemp)
                    {
                        dr["往来款余额"] = dTempAmount;
                    }

                    // Rows are added in server order, and the running totals depend on that order.
                    showDS.Tables[0].Rows.Add(dr);
                }

                // The rows are built in showDS, and the binding is switched to it only after all
                // rows are added, so the report never renders a half-filled table.
                this.经营状况流水信息BindingSource.DataSource = showDS;
                reportViewer.RefreshReport();  
                // The hidden print viewer is refreshed too, so a later print at level 0 holds the
                // same data.
                reportViewerPrint.RefreshReport();
            }
            else
            {
                clsWM.Hide();
                // The fixed code is appended after any message the server call already wrote into
                // strErrCode.
                strErrCode += "错误代码：0712142150。" + "装载经营状况流水信息失败。\n";
                MessageBox.Show(this, strErrCode, "装载经营状况流水信息失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Back委托
        /// </summary>
        private void reportViewer_Back(object sender, Microsoft.Reporting.WinForms.BackEventArgs e)
        {
            // Only level 0 has its state reset here. Deeper levels keep the state recorded when
            // they were entered.
            drillDeep--;
            // The depth is lowered first, so the switch and setposition both act on the level
            // being returned to.
            switch (drillDeep)
            {
                case 0:
                    HVState[drillDeep] = "横版级";
                    break;
            }

            // Re-layout restores the width of the level now shown, for example 1010 when returning
            // to the top.
            this.setposition();
        }

        private void reportViewer_Drillthrough(object sender, DrillthroughEventArgs e)
        {
            // The depth is raised before the bill type is known, so it stays in step with the
            // viewer's own back history.
            this.drillDeep++;
            string strBillNo = "";
            // The event's Report is the target report about to be shown. This form runs the viewer
            // in local mode, so it is cast to LocalReport for parameter access.
            LocalReport localReport = (LocalReport)e.Report;
            // Only a parameter named 单号 triggers bill loading. Other parameters of the target
            // report are ignored.
            ReportParameterInfoCollection rPCollection = localReport.GetParameters();
            foreach (ReportParameterInfo rPInfo in rPCollection)
            {
                if (rPInfo.Name.Equals("单号"))
                {
                    ClassWaitMessage clsWM = new ClassWaitMessage("正在装载数据，请稍候......");
                    // The wait message covers the bill lookup and is hidden after the switch,
                    // whichever case ran.
                    clsWM.Show();
                    // The 单号 parameter carries two values: the bill number first, then the bill
                    // type.
                    strBillNo = rPInfo.Values[0];
                    string strBillType = rPInfo.Values[1];

                    // Every handled type marks the new level as 竖版级 before filling the report, so
                    // setposition below uses the narrower width.
                    switch (strBillType)
                    {
                        case "POS收应收款":
                        case "收应收款":
                            HVState[drillDeep] = "竖版级";
                            this.drillToSKD(localReport, strBillNo, strBillType);
                            break;

                        case "销售":
                        case "销售退货":
                            HVState[drillDeep] = "竖版级";
                            this.drillToManageSaleBill(localReport, strBillNo);
                            break;

                        case "POS销售":
                        case "POS退货":
                            HVState[drillDeep] = "竖版级";
                            this.drillToPOSSaleBill(localReport, strBillNo);
                            break;

                        case "付应付款":
                            HVState[drillDeep] = "竖版级";
                            this.drillToFKD(localReport, strBillNo);
                            break;

                        case "进货":
                        case "进货退货":
                            HVState[drillDeep] = "竖版级";
                            this.drillToJHD(localReport, strBillNo);
                            break;

                        case "商品借入":
                            HVState[drillDeep] = "竖版级";
                            this.drillToSPJRD(localReport, strBillNo);
                            break;

                        case "商品还出":
                            HVState[drillDeep] = "竖版级";
                            this.drillToSPHCD(localReport, strBillNo);
                            break;

                        case "商品借出":
                            HVState[drillDeep] = "竖版级";
                            this.drillToSPJCD(localReport, strBillNo);
                            break;

                        case "商品还入":
                            HVState[drillDeep] = "竖版级";
                            this.drillToSPHRD(localReport, strBillNo);
                            break;

                        case "商品变幻":
                            HVState[drillDeep] = "竖版级";
                            this.drillToBHD(localReport, strBillNo);
                            break;

                        case "商品盘点":
                            HVState[drillDeep] = "竖版级";
                            this.drillToPDD(localReport, strBillNo);
                            break;

                        case "商品盈亏":
                            HVState[drillDeep] = "竖版级";
                            this.drillToYKD(localReport, strBillNo);
                            break;

                        case "商品调拨":
                            HVState[drillDeep] = "竖版级";
                            this.drillToDBD(localReport, strBillNo);
                            break;

                        case "派发赠品":
                            HVState[drillDeep] = "竖版级";
                            this.drillToZPD(localReport, strBillNo);
                            break;

                        case "资金转账":
                            HVState[drillDeep] = "竖版级";
                            this.drillToZZD(localReport, strBillNo);
                            break;

                        case "资金借入":
                        case "资金还出":
                        case "资金借出":
                        case "资金还入":
                            HVState[drillDeep] = "竖版级";
                            this.drillToMoneyJRHUJCHRD(localReport, strBillNo, strBillType);
                            break;

                        case "一般收款":
                            HVState[drillDeep] = "竖版级";
                            this.drillToYBSKD(localReport, strBillNo);
                            break;

                        case "一般付款":
                            HVState[drillDeep] = "竖版级";
                            this.drillToYBFKD(localReport, strBillNo);
                            break;

                        case "摊销付款":
                            HVState[drillDeep] = "竖版级";
                            this.drillToTXFKD(localReport, strBillNo);
                            break;
                    }
                    // A bill type that matches no case still reaches here, so the message is
                    // hidden, but HVState for the new level is left unchanged.
                    clsWM.Hide();
                    
                }
                
            }

            // Runs after the loop, so the layout uses the state just recorded for the new depth.
            this.setposition();
        }
    }
}
