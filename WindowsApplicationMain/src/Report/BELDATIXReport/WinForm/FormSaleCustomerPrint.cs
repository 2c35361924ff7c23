/*
 * Shows a per-customer sales summary for a date range in a ReportViewer and lets the user drill
 * from it into one customer's sales detail and then into a single sale bill, which is either a POS
 * bill or a management-side bill. button1_Click loads the raw sale list for the chosen range into
 * DS0 through ClassReport.LoadSaleList. It then copies every row whose 业务类型 is not "POS收应收款" into
 * a DataSetSell, which the summary report reads through the BindingSource.
 * reportViewer_Drillthrough later filters that same DS0 by customer or bill number, so drilling
 * works only after a successful view. The fields grade and currentReport record which level is on
 * screen, and printing, resizing and Back all read them. Every layout change ends by calling
 * setposition, which lines up the toolbar above the viewer.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using Microsoft.Reporting.WinForms;
using ClassLibraryCommon;
using ClassLibraryUserInfo;
using ClassLibraryMerchandiseInfo;
using ClassLibraryOperation.Report;
using System.Data;
using WindowsApplicationMain.Report.TALREFENReport.DS;
using WindowsApplicationMain.Report.KCReport.DS;
using ClassLibraryOperation;
using ClassReport = ClassLibraryOperation.Report.ClassReport;
namespace WindowsApplicationMain.Report.BELDATIXReport.WinForm
{
    /// <summary>
    /// Form hosting the summary report and its drillthrough levels; its state lives in the fields
    /// below and changes only through the event handlers.
    /// </summary>
    public class FormSaleCustomerPrint : Form
    {
        /// <summary>
        /// Container passed to the BindingSource constructor, so disposing it in Dispose also
        /// releases the BindingSource.
        /// </summary>
        private System.ComponentModel.IContainer components;

        private Microsoft.Reporting.WinForms.ReportViewer reportViewer;
        private System.Windows.Forms.Button btnprint;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.DateTimePicker DT1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.DateTimePicker DT2;
        private System.Windows.Forms.Button button1;
        /// <summary>
        /// Typed data set that the summary report reads through the BindingSource; button1_Click
        /// replaces it with a fresh copy on each view and points the BindingSource at the new
        /// instance.
        /// </summary>
        private DataSetSell dataSetSell;
        private System.Windows.Forms.BindingSource 商品销售信息BindingSource;
        private System.Windows.Forms.Label labelKeyTip;
        private System.Windows.Forms.Button buttonClose;
        private System.Windows.Forms.Button buttonHelp;
        /// <summary>
        /// Two scratch data sets. Slot 0 holds DataSetSell-shaped copies of sale rows for the
        /// summary and customer-detail reports, and slot 1 holds POS bill detail rows. Each use
        /// rebuilds its slot with Clone, so the schema comes over without any old rows.
        /// </summary>
        private DataSet[] tempDS = new DataSet[2];
        /// <summary>
        /// Raw sale list from the last view. It starts with no tables, so the drillthrough
        /// handler's Select on its first table depends on button1_Click having loaded it.
        /// </summary>
        private DataSet DS0 = new DataSet();
        /// <summary>
        /// POS bill detail loaded by LoadPOSSaleDetailByID; it is cleared before each load, and its
        /// first table is read by column position (0 to 6 for header parameters, 7 to 14 for line
        /// items).
        /// </summary>
        private DataSet DS7 = new DataSet();
        private DataRow[] tempDRS;
        private bool FirstActived = true;
        /// <summary>
        /// Drill level: 0 after a view (summary), 1 for one customer's detail, 2 for a single bill;
        /// Back decrements it.
        /// </summary>
        private int grade;
        /// <summary>
        /// Name of the report on screen; Resize widens the form for "POS端销售单" and "客户销售明细", and
        /// btnprint_Click picks its print call from it.
        /// </summary>
        private string currentReport = "客户销售汇总表";
        /// <summary>
        /// Range bounds kept by the drillthrough handler; EndDate is midnight at the start of the
        /// day after DT2's date.
        /// </summary>
        private DateTime BeginDate;
        private DateTime EndDate;
        /// <summary>
        /// Pointer position written by the buttons' MouseMove handlers and read by their MouseHover
        /// handlers; X is in form coordinates, Y stays relative to the button.
        /// </summary>
        private int MouseX, MouseY;

        /// <summary>
        /// Disposes the designer container, which also owns the BindingSource, then lets the base
        /// form release its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 窗体设计器生成的代码

        /// <summary>
        /// Designer setup. The summary report is loaded from the embedded ReportSaleCustomer.rdlc
        /// resource and reads the data set "DataSetSell_商品销售信息" through the BindingSource. The
        /// viewer's own print button is hidden and btnprint starts disabled until button1_Click
        /// enables it. Load, Activated, Resize and KeyDown are wired to the handlers below.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Microsoft.Reporting.WinForms.ReportDataSource reportDataSource1 = new Microsoft.Reporting.WinForms.ReportDataSource();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormSaleCustomerPrint));
            this.商品销售信息BindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.dataSetSell = new WindowsApplicationMain.Report.KCReport.DS.DataSetSell();
            this.reportViewer = new Microsoft.Reporting.WinForms.ReportViewer();
            this.btnprint = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.DT1 = new System.Windows.Forms.DateTimePicker();
            this.label2 = new System.Windows.Forms.Label();
            this.DT2 = new System.Windows.Forms.DateTimePicker();
            this.button1 = new System.Windows.Forms.Button();
            this.labelKeyTip = new System.Windows.Forms.Label();
            this.buttonClose = new System.Windows.Forms.Button();
            this.buttonHelp = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.商品销售信息BindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataSetSell)).BeginInit();
            this.SuspendLayout();
            // 
            // 商品销售信息BindingSource
            // 
            this.商品销售信息BindingSource.DataMember = "商品销售信息";
            this.商品销售信息BindingSource.DataSource = this.dataSetSell;
            // 
            // dataSetSell
            // 
            this.dataSetSell.DataSetName = "DataSetSell";
            this.dataSetSell.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // reportViewer
            // 
            reportDataSource1.Name = "DataSetSell_商品销售信息";
            reportDataSource1.Value = this.商品销售信息BindingSource;
            this.reportViewer.LocalReport.DataSources.Add(reportDataSource1);
            this.reportViewer.LocalReport.ReportEmbeddedResource = "WindowsApplicationMain.Report.BELDATIXReport.Report.ReportSaleCustomer.rdlc";
            this.reportViewer.Location = new System.Drawing.Point(19, 49);
            this.reportViewer.Name = "reportViewer";
            this.reportViewer.ShowPrintButton = false;
            this.reportViewer.Size = new System.Drawing.Size(721, 377);
            this.reportViewer.TabIndex = 0;
            this.reportViewer.Back += new Microsoft.Reporting.WinForms.BackEventHandler(this.reportViewer_Back);
            this.reportViewer.Drillthrough += new Microsoft.Reporting.WinForms.DrillthroughEventHandler(this.reportViewer_Drillthrough);
            // 
            // btnprint
            // 
            this.btnprint.Enabled = false;
            this.btnprint.Location = new System.Drawing.Point(468, 11);
            this.btnprint.Name = "btnprint";
            this.btnprint.Size = new System.Drawing.Size(88, 22);
            this.btnprint.TabIndex = 10;
            this.btnprint.Text = "打印&P";
            this.btnprint.UseVisualStyleBackColor = true;
            this.btnprint.MouseLeave += new System.EventHandler(this.btnprint_MouseLeave);
            this.btnprint.Click += new System.EventHandler(this.btnprint_Click);
            this.btnprint.MouseMove += new System.Windows.Forms.MouseEventHandler(this.btnprint_MouseMove);
            this.btnprint.MouseHover += new System.EventHandler(this.btnprint_MouseHover);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(37, 16);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(17, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "从";
            // 
            // DT1
            // 
            this.DT1.Location = new System.Drawing.Point(60, 13);
            this.DT1.Name = "DT1";
            this.DT1.Size = new System.Drawing.Size(112, 21);
            this.DT1.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(178, 17);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(17, 12);
            this.label2.TabIndex = 0;
            this.label2.Text = "到";
            // 
            // DT2
            // 
            this.DT2.Location = new System.Drawing.Point(216, 13);
            this.DT2.Name = "DT2";
            this.DT2.Size = new System.Drawing.Size(134, 21);
            this.DT2.TabIndex = 2;
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(368, 16);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(88, 22);
            this.button1.TabIndex = 3;
            this.button1.Text = "查看&R";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.MouseLeave += new System.EventHandler(this.button1_MouseLeave);
            this.button1.Click += new System.EventHandler(this.button1_Click);
            this.button1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.button1_MouseMove);
            this.button1.MouseHover += new System.EventHandler(this.button1_MouseHover);
            // 
            // labelKeyTip
            // 
            this.labelKeyTip.AutoSize = true;
            this.labelKeyTip.BackColor = System.Drawing.SystemColors.Info;
            this.labelKeyTip.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelKeyTip.Location = new System.Drawing.Point(418, 33);
            this.labelKeyTip.Name = "labelKeyTip";
            this.labelKeyTip.Size = new System.Drawing.Size(55, 14);
            this.labelKeyTip.TabIndex = 489;
            this.labelKeyTip.Text = "提示信息";
            this.labelKeyTip.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.labelKeyTip.Visible = false;
            // 
            // buttonClose
            // 
            this.buttonClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonClose.Location = new System.Drawing.Point(662, 13);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(88, 22);
            this.buttonClose.TabIndex = 488;
            this.buttonClose.Tag = "60";
            this.buttonClose.Text = "关闭&Q";
            this.buttonClose.MouseLeave += new System.EventHandler(this.buttonClose_MouseLeave);
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            this.buttonClose.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonClose_MouseMove);
            this.buttonClose.MouseHover += new System.EventHandler(this.buttonClose_MouseHover);
            // 
            // buttonHelp
            // 
            this.buttonHelp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonHelp.BackColor = System.Drawing.SystemColors.Control;
            this.buttonHelp.Location = new System.Drawing.Point(568, 12);
            this.buttonHelp.Name = "buttonHelp";
            this.buttonHelp.Size = new System.Drawing.Size(88, 22);
            this.buttonHelp.TabIndex = 487;
            this.buttonHelp.Tag = "40";
            this.buttonHelp.Text = "帮助&H";
            this.buttonHelp.UseVisualStyleBackColor = false;
            this.buttonHelp.MouseLeave += new System.EventHandler(this.buttonHelp_MouseLeave);
            this.buttonHelp.Click += new System.EventHandler(this.buttonHelp_Click);
            this.buttonHelp.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonHelp_MouseMove);
            this.buttonHelp.MouseHover += new System.EventHandler(this.buttonHelp_MouseHover);
            // 
            // FormSaleCustomerPrint
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.CancelButton = this.buttonClose;
            this.ClientSize = new System.Drawing.Size(762, 438);
            this.Controls.Add(this.labelKeyTip);
            this.Controls.Add(this.buttonClose);
            this.Controls.Add(this.buttonHelp);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.DT2);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.DT1);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnprint);
            this.Controls.Add(this.reportViewer);
            this.Icon = ((global::System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(770, 0);
            this.Name = "FormSaleCustomerPrint";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "FormSaleCustomerPrint";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Resize += new System.EventHandler(this.FormStockPrint_Resize);
            this.Activated += new System.EventHandler(this.FormStockPrint_Activated);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormStock_KeyDown);
            this.Load += new System.EventHandler(this.FormStockPrint_Load);
            ((System.ComponentModel.ISupportInitialize)(this.商品销售信息BindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataSetSell)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        #region 自定义事件处理方法

        /// <summary>
        /// Runs the designer setup, then lays out the viewer the same way Resize does, so the
        /// controls are placed before the form is first shown.
        /// </summary>
        public FormSaleCustomerPrint()
        {
            InitializeComponent();
            this.Text = "客户销售汇总表";
            // The viewer is 750 pixels wide and centred. For example, a form width of 770 gives
            // Left = (770 - 750) / 2 = 10, and any form width of 750 or less pins it at 10.
            this.reportViewer.Width = 750;
            if (this.Width > this.reportViewer.Width)
            {
                this.reportViewer.Left = (this.Width - this.reportViewer.Width) / 2;
            }
            else
            {
                this.reportViewer.Left = 10;
            }
            this.reportViewer.Top = 33;
            // The viewer takes the form height minus 70 pixels below the toolbar row; setposition
            // then places the toolbar from the viewer's new Left and Width.
            this.reportViewer.Height = this.Height - 70;
            this.setposition();
        }

        /// <summary>
        /// Shows a fixed message; no help content is loaded.
        /// </summary>
        private void buttonHelp_Click(object sender, EventArgs e)
        {
            MessageBox.Show("帮助文档正在制作中，请随时关注浩莲网站。");
        }

        /// <summary>
        /// Also reached by Escape, because the designer makes buttonClose the form's CancelButton.
        /// </summary>
        private void buttonClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Converts the pointer's X from button coordinates to form coordinates by adding the
        /// button's Left. For example, e.X 10 on a button at Left 484 gives MouseX 494.
        /// </summary>
        private void btnprint_MouseMove(object sender, MouseEventArgs e)
        {
            MouseX = e.X + this.btnprint.Left;
            MouseY = e.Y;

        }

        /// <summary>
        /// Places the shared tip label 20 pixels right of and below the last stored pointer
        /// position and shows this button's Alt shortcut; MouseLeave hides it again.
        /// </summary>
        private void btnprint_MouseHover(object sender, EventArgs e)
        {
            this.labelKeyTip.Left = MouseX + 20;
            this.labelKeyTip.Top = MouseY + 20;
            this.labelKeyTip.Text = "Alt+P";
            this.labelKeyTip.Show();
        }

        /// <summary>
        /// Each of the four buttons' MouseLeave handlers hides the one tip label they all share.
        /// </summary>
        private void btnprint_MouseLeave(object sender, EventArgs e)
        {
            this.labelKeyTip.Hide();
        }

        /// <summary>
        /// Same placement rule as the print button's tip, using the coordinates stored by
        /// buttonHelp_MouseMove.
        /// </summary>
        private void buttonHelp_MouseHover(object sender, EventArgs e)
        {
            this.labelKeyTip.Left = MouseX + 20;
            this.labelKeyTip.Top = MouseY + 20;
            this.labelKeyTip.Text = "Alt+H";
            this.labelKeyTip.Show();
        }

        private void buttonHelp_MouseLeave(object sender, EventArgs e)
        {
            this.labelKeyTip.Hide();
        }

        private void buttonHelp_MouseMove(object sender, MouseEventArgs e)
        {
            MouseX = e.X + this.buttonHelp.Left;
            MouseY = e.Y;
        }

        /// <summary>
        /// Shows the Alt+Q tip at the shifted position that buttonClose_MouseMove stored.
        /// </summary>
        private void buttonClose_MouseHover(object sender, EventArgs e)
        {
            this.labelKeyTip.Left = MouseX + 20;
            this.labelKeyTip.Top = MouseY + 20;
            this.labelKeyTip.Text = "Alt+Q";
            this.labelKeyTip.Show();

        }

        private void buttonClose_MouseLeave(object sender, EventArgs e)
        {
            this.labelKeyTip.Hide();
        }

        /// <summary>
        /// Subtracting 64 puts the close button's tip 44 pixels left of the pointer instead of 20
        /// to the right. For example, e.X 10 on a button at Left 672 gives MouseX 618 and a tip
        /// Left of 638.
        /// </summary>
        private void buttonClose_MouseMove(object sender, MouseEventArgs e)
        {
            MouseX = e.X + this.buttonClose.Left - 64;
            MouseY = e.Y;
        }

        /// <summary>
        /// Shows the Alt+R tip for the view button at the position stored by button1_MouseMove.
        /// </summary>
        private void button1_MouseHover(object sender, EventArgs e)
        {
            this.labelKeyTip.Left = MouseX + 20;
            this.labelKeyTip.Top = MouseY + 20;
            this.labelKeyTip.Text = "Alt+R";
            this.labelKeyTip.Show();
        }

        private void button1_MouseLeave(object sender, EventArgs e)
        {
            this.labelKeyTip.Hide();
        }

        private void button1_MouseMove(object sender, MouseEventArgs e)
        {
            MouseX = e.X + this.button1.Left;
            MouseY = e.Y;
        }

        /// <summary>
        /// Lays out the toolbar from the viewer's current position. The right-hand buttons stack
        /// leftward from the viewer's right edge with 6-pixel gaps, and the date controls run
        /// rightward from its left edge. For example, with the viewer at Left 10 and Width 750 and
        /// 88-pixel buttons, close goes to 672, help to 578 and print to 484.
        /// </summary>
        private void setposition()
        {
            this.buttonClose.Left = this.reportViewer.Left + (this.reportViewer.Width - this.buttonClose.Width);
            this.buttonClose.Top = 4;
            this.buttonHelp.Left = this.buttonClose.Left - this.buttonHelp.Width - 6;
            this.buttonHelp.Top = 4;
            this.btnprint.Left = this.buttonHelp.Left - this.btnprint.Width - 6;
            this.btnprint.Top = 4;
            this.label1.Top = 9;
            // Each left-side control starts 6 pixels after the right edge of the one before it, so
            // a change in any width shifts everything to its right; the labels sit at Top 9 while
            // the pickers and buttons use Top 4.
            this.label1.Left = this.reportViewer.Left + 6;
            this.DT1.Top = 4;
            this.DT1.Left = this.label1.Left + this.label1.Width + 6;
            this.label2.Left = this.DT1.Left + this.DT1.Width + 6;
            this.label2.Top = this.label1.Top;
            this.DT2.Top = 4;
            this.DT2.Left = this.label2.Left + this.label2.Width + 6;
            this.button1.Left = this.DT2.Left + this.DT2.Width + 6;
            this.button1.Top = 4;
        }

        /// <summary>
        /// Turns Enter into Tab so that Enter moves focus to the next control. This works for the
        /// whole form because Load sets KeyPreview, which lets the form see keys before the focused
        /// control does.
        /// </summary>
        private void FormStock_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                SendKeys.Send("{TAB}");
            }
        }
        #endregion
          
        /// <summary>
        /// Defaults the range to the current calendar month and shows the summary with only its
        /// header parameters set. The viewer stays disabled, so btnprint does nothing until
        /// button1_Click has loaded data.
        /// </summary>
        private void FormStockPrint_Load(object sender, EventArgs e)
        {
            this.KeyPreview = true;
            int year = DateTime.Now.Year;
            int month = DateTime.Now.Month;
            string strDT1 = year.ToString("0000") + "/" + month.ToString("00") + "/01";
            DateTime DT1 = DateTime.Parse(strDT1);
            this.DT1.Value = DT1;
            // Builds the first day of the next month, then steps back one day to get the last day
            // of this month. In month 12, strmonth becomes 1 and year moves on, so the step back
            // lands on the last day of month 12 of the current year.
            int strmonth = month + 1;
            if (strmonth > 12)
            {
                strmonth = 1;
                year++;
            }
            string strDT2 = year.ToString("0000") + "/" + strmonth.ToString("00") + "/01";
            DateTime DT2 = DateTime.Parse(strDT2);
            System.Globalization.Calendar ca = System.Globalization.CultureInfo.InvariantCulture.Calendar;
            DateTime cs = ca.AddDays(DT2, -1);
            this.DT2.Value = cs;
            this.reportViewer.Enabled = false;
            // Four parameters are sent by name: company, operator staff name, the range text built
            // from the pickers, and today's date. Months and days are not zero-padded, so month 3
            // day 5 is written as -3-5.
            ReportParameter[] reportPara = new ReportParameter[4];
            reportPara[0] = new ReportParameter("编制单位", FormMain.SystemParameter.CompanyName);
            ClassUserInfo userInfo = new ClassUserInfo(FormMain.SystemParameter.UserInfoString);
            reportPara[1] = new ReportParameter("操作员", userInfo.StaffName);
            string str = "起始日期：" + this.DT1.Value.Year.ToString() + "-" + this.DT1.Value.Month.ToString() + "-" +
                this.DT1.Value.Day.ToString() + " 终止日期：" + this.DT2.Value.Year.ToString() + "-" + this.DT2.Value.Month.ToString() + "-" + this.DT2.Value.Day.ToString();
            reportPara[2] = new ReportParameter("日期段", str);
            reportPara[3] = new ReportParameter("打印日期", DateTime.Today.Year.ToString() + "-" + DateTime.Today.Month.ToString() + "-" + DateTime.Today.Day.ToString());
            this.reportViewer.LocalReport.SetParameters(reportPara);
            this.reportViewer.RefreshReport();

        }

        /// <summary>
        /// Prints only once the viewer is enabled, which first happens in button1_Click. At drill
        /// level 1 and for a POS bill, printReport is called with an extra 0 argument; for the
        /// summary and the management-side bill it gets the report alone.
        /// </summary>
        private void btnprint_Click(object sender, EventArgs e)
        {
            if (this.reportViewer.Enabled)
            {
                ClassLibraryCommon.PrintReport printReport;
                printReport = new ClassLibraryCommon.PrintReport();
                if (this.grade == 1)
                {
                    printReport.printReport(this.reportViewer.LocalReport, 0);
                    return;
                }
                else if (this.currentReport.Equals("POS端销售单"))
                {
                    printReport.printReport(this.reportViewer.LocalReport, 0);
                    return;
                }
                printReport.printReport(this.reportViewer.LocalReport);
            }
        }

        /// <summary>
        /// Forces a 1020-pixel width for the two wider reports, but only while the window is in
        /// Normal state, so a maximized window keeps its size. Setting Width raises Resize again,
        /// but that nested pass sets the same 1020 and changes nothing.
        /// </summary>
        private void FormStockPrint_Resize(object sender, EventArgs e)
        {
            switch (this.currentReport)
            {
                case "POS端销售单":
                case "客户销售明细":
                    if (this.WindowState == FormWindowState.Normal) this.Width = 1020;
                    break;
            }
            // Re-centres the viewer for the new form width, refits its height, then moves the
            // toolbar to match.
            if (this.Width > this.reportViewer.Width)
            {
                this.reportViewer.Left = (this.Width - this.reportViewer.Width) / 2;
            }
            else
            {
                this.reportViewer.Left = 10;
            }
            this.reportViewer.Top = 33;
            this.reportViewer.Height = this.Height - 70;
            this.setposition();
        }

        /// <summary>
        /// Fills the drillthrough target report before it is shown. The target's parameter list
        /// sets the level: a "顾客" parameter means customer detail (grade 1), and a "单号" parameter
        /// means a single bill (grade 2). Values[0] of that parameter holds the value passed from
        /// the source report. Rows come from DS0, so a view must have run first. Parameters and
        /// data sources go to e.Report, the report being opened, not to the viewer's current
        /// LocalReport.
        /// </summary>
        private void reportViewer_Drillthrough(object sender, DrillthroughEventArgs e)
        {
            string paraValue = "";
            string strType = "";
            string strNumber = "";
            DataRow drReturn;
            Microsoft.Reporting.WinForms.LocalReport LR = (Microsoft.Reporting.WinForms.LocalReport)e.Report;
            ReportParameterInfoCollection parameters = LR.GetParameters();
            // The wait message is created here but shown only after the date check passes; the
            // branches below hide it once their data is built or a message is due.
            ClassLibraryCommon.ClassWaitMessage waitmsg = new ClassLibraryCommon.ClassWaitMessage("正在装载数据，请稍候......");
            foreach (ReportParameterInfo parameter in parameters)
            {
                // A 顾客 parameter always ends up setting grade 1, even if a 单号 parameter came
                // earlier, because it overwrites grade and paraValue and then breaks. The target
                // gets the summary's header parameters plus 顾客, and the form is widened to 1020
                // for the detail layout.
                if (parameter.Name.Equals("顾客"))
                {
                    this.grade = 1;
                    paraValue = parameter.Values[0];
                    ReportParameter[] reportPara = new ReportParameter[5];
                    reportPara[0] = new ReportParameter("顾客", paraValue);
                    reportPara[1] = new ReportParameter("编制单位", FormMain.SystemParameter.CompanyName);
                    ClassUserInfo userInfo = new ClassUserInfo(FormMain.SystemParameter.UserInfoString);
                    reportPara[2] = new ReportParameter("操作员", userInfo.StaffName);
                    string str = "起始日期：" + this.DT1.Value.Year.ToString() + "-" + this.DT1.Value.Month.ToString() + "-" +
                        this.DT1.Value.Day.ToString() + " 终止日期：" + this.DT2.Value.Year.ToString() + "-" + this.DT2.Value.Month.ToString() + "-" + this.DT2.Value.Day.ToString();
                    reportPara[3] = new ReportParameter("日期段", str);
                    reportPara[4] = new ReportParameter("打印日期", DateTime.Today.Year.ToString() + "-" + DateTime.Today.Month.ToString() + "-" + DateTime.Today.Day.ToString());
                    LR.SetParameters(reportPara);
                    currentReport = "客户销售明细";
                    this.Width = 1020;
                    break;
                }
                else if (parameter.Name.Equals("单号"))
                {
                    this.grade = 2;
                    paraValue = parameter.Values[0];
                }
            }
            switch (this.grade)
            {
                case 1:
                    // The range ends at midnight after DT2's date, so DT2's whole day counts. For
                    // example, DT2 on day 9 gives an end of day 10 at 00:00, so a DT1 on day 11 is
                    // rejected while a DT1 on day 9 passes.
                    this.BeginDate = DT1.Value;
                    this.EndDate = DT2.Value;
                    this.EndDate = this.EndDate.Date.AddDays(1);
                    if (this.EndDate < this.BeginDate)
                    {
                        MessageBox.Show(this, "结束日期应该大于等于起始日期，请重新输入。", "日期范围无效", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }
                    waitmsg.Show();
                    // Clone copies only the DataSetSell schema, so the customer's rows go into an
                    // empty table.
                    DataSetSell tempDS0 = new DataSetSell();
                    this.tempDS[0] = tempDS0.Clone();
                    // Picks this customer's rows from the full list. Single quotes in the name are
                    // doubled so the Select expression stays a valid string literal; for example,
                    // a'b becomes a''b.
                    this.tempDRS = this.DS0.Tables[0].Select("顾客='" + (paraValue ?? "").Replace("'", "''") + "'");
                    if (this.tempDRS.Length > 0)
                    {
                        for (int index = 0; index < this.tempDRS.Length; index++)
                        {
                            drReturn = this.tempDS[0].Tables[0].NewRow();
                            // Copies each value by column name, so every column of the DataSetSell
                            // table must also exist in DS0's table. Rows whose 业务类型 is "POS收应收款"
                            // are skipped, matching the filter the summary uses.
                            for (int j = 0; j < tempDS[0].Tables[0].Columns.Count; j++)
                            {
                                drReturn[tempDS[0].Tables[0].Columns[j].ColumnName] = this.tempDRS[index][tempDS[0].Tables[0].Columns[j].ColumnName];
                            }
                            if (!drReturn["业务类型"].Equals("POS收应收款"))
                            {
                                tempDS[0].Tables[0].Rows.Add(drReturn);
                            }
                        }
                        // The data source name must match the data set name in the detail report
                        // definition. It is added only when rows were found, so an empty result
                        // leaves the target without this source.
                        LR.DataSources.Add(new ReportDataSource("DataSetSell_商品销售信息", this.tempDS[0].Tables[0]));
                        waitmsg.Hide();
                    }
                    else
                    {
                        waitmsg.Hide();
                        MessageBox.Show(this, "没有符合条件的数据。", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    // Level 1 uses a 1010-pixel viewer; with a 1020-pixel form, Left becomes (1020
                    // - 1010) / 2 = 5.
                    this.reportViewer.Width = 1010;
                    if (this.Width > this.reportViewer.Width)
                    {
                        this.reportViewer.Left = (this.Width - this.reportViewer.Width) / 2;
                    }
                    else
                    {
                        this.reportViewer.Left = 10;
                    }
                    this.reportViewer.Top = 33;
                    this.reportViewer.Height = this.Height - 70;
                    this.setposition();
                    break;
                case 2:
                    // Same date check as at level 1, but a failure here also clears the data
                    // sources of the viewer's current report.
                    this.BeginDate = DT1.Value;
                    this.EndDate = DT2.Value;
                    this.EndDate = this.EndDate.Date.AddDays(1);
                    if (this.EndDate < this.BeginDate)
                    {
                        this.reportViewer.LocalReport.DataSources.Clear();
                        MessageBox.Show(this, "结束日期应该大于等于起始日期，请重新输入。", "日期范围无效", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }
                    waitmsg.Show();
                    // Finds the clicked bill in the sale list. Column 3 of the first match decides
                    // the path: a value starting with "PO" goes to the POS detail, and anything
                    // else goes to the management-side bill.
                    this.tempDRS = this.DS0.Tables[0].Select("销售单编号='" + (paraValue ?? "").Replace("'", "''") + "'");
                    if (this.tempDRS.Length > 0)
                    {
                        strNumber = this.tempDRS[0][3].ToString();
                        if (strNumber.Substring(0, 2).Equals("PO"))
                        {
                            currentReport = "POS端销售单";
                            // DS7 is cleared so that rows from an earlier POS bill are gone before
                            // the new load.
                            DS7.Clear();
                            if (ClassReport.LoadPOSSaleDetailByID(FormMain.SystemParameter.ServerAddress, FormMain.SystemParameter.UserInfoString, paraValue, ref DS7, ref strType))
                            {
                                if (DS7.Tables[0].Rows.Count > 0)
                                {
                                    // Header parameters are read by column position from the first
                                    // detail row: 0 → 日期, 1 → 收款机编号, 2 → 仓库名称, 3 → 结算状态, 4 → 售货员,
                                    // 5 → 客户, 6 → 会员卡. The column order returned by
                                    // LoadPOSSaleDetailByID must therefore stay fixed.
                                    ReportParameter[] reportPara = new ReportParameter[9];
                                    reportPara[0] = new ReportParameter("收款机编号", DS7.Tables[0].Rows[0][1].ToString());
                                    reportPara[1] = new ReportParameter("仓库名称", DS7.Tables[0].Rows[0][2].ToString());
                                    reportPara[2] = new ReportParameter("结算状态", DS7.Tables[0].Rows[0][3].ToString());
                                    reportPara[3] = new ReportParameter("会员卡", DS7.Tables[0].Rows[0][6].ToString());
                                    reportPara[4] = new ReportParameter("客户", DS7.Tables[0].Rows[0][5].ToString());
                                    reportPara[5] = new ReportParameter("售货员", DS7.Tables[0].Rows[0][4].ToString());
                                    reportPara[6] = new ReportParameter("日期", DS7.Tables[0].Rows[0][0].ToString());
                                    string TypeCon = "";
                                    // 单类型 is "(退货)" only when column 3 of the sale-list row is
                                    // exactly "POS退货"; any other value leaves it empty.
                                    if (strNumber.Equals("POS退货"))
                                    {
                                        TypeCon = "(退货)";
                                    }
                                    reportPara[7] = new ReportParameter("单类型", TypeCon);
                                    reportPara[8] = new ReportParameter("单号", paraValue);
                                    // The member card value is blanked when it is shorter than 8
                                    // characters or fails ClassData.IsValidNumber. For example, a
                                    // 6-character value prints as empty.
                                    if (reportPara[3].Values[0].Length < 8)
                                    {
                                        reportPara[3].Values[0] = "";
                                    }
                                    if (!ClassData.IsValidNumber(reportPara[3].Values[0]))
                                    {
                                        reportPara[3].Values[0] = "";
                                    }
                                    LR.SetParameters(reportPara);
                                    DataSetPOSSaleDetail tempDS7 = new DataSetPOSSaleDetail();
                                    this.tempDS[1] = tempDS7.Clone();
                                    // Each detail row maps source columns 7 to 14 onto target
                                    // columns 2 to 9 by position, and target columns 0 and 1 get
                                    // empty strings. For example, source column 10 lands in target
                                    // column 5.
                                    for (int index = 0; index < DS7.Tables[0].Rows.Count; index++)
                                    {
                                        drReturn = this.tempDS[1].Tables[0].NewRow();
                                        drReturn[0] = "";
                                        drReturn[1] = "";
                                        drReturn[2] = DS7.Tables[0].Rows[index][7];
                                        drReturn[3] = DS7.Tables[0].Rows[index][8];
                                        drReturn[4] = DS7.Tables[0].Rows[index][9];
                                        drReturn[5] = DS7.Tables[0].Rows[index][10];
                                        drReturn[6] = DS7.Tables[0].Rows[index][11];
                                        drReturn[7] = DS7.Tables[0].Rows[index][12];
                                        drReturn[8] = DS7.Tables[0].Rows[index][13];
                                        drReturn[9] = DS7.Tables[0].Rows[index][14];
                                        this.tempDS[1].Tables[0].Rows.Add(drReturn);
                                    }
                                    // The name must match the data set name in the POS bill report
                                    // definition.
                                    LR.DataSources.Add(new ReportDataSource("DataSetPOSSaleDetail_POS销售详细信息", this.tempDS[1].Tables[0]));
                                }
                                else
                                {
                                    waitmsg.Hide();
                                    MessageBox.Show(this, "没有符合条件的数据。", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                }
                                waitmsg.Hide();
                            }
                            else
                            {
                                waitmsg.Hide();
                                this.reportViewer.LocalReport.DataSources.Clear();
                                MessageBox.Show(this, strType, "装载商品POS销售明细失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            }
                        }
                        else
                        {
                            // Management-side bills are built by drillToManageSaleBill, which sets
                            // parameters and data on the same target report.
                            this.currentReport = "管理端销售单";
                            this.drillToManageSaleBill(LR, paraValue);
                        }
                    }
                    else
                    {
                        waitmsg.Hide();
                        MessageBox.Show(this, "没有符合条件的数据。", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    waitmsg.Hide();
                    // Level 2 puts the viewer back to 750 pixels and re-centres it.
                    this.reportViewer.Width = 750;
                    if (this.Width > this.reportViewer.Width)
                    {
                        this.reportViewer.Left = (this.Width - this.reportViewer.Width) / 2;
                    }
                    else
                    {
                        this.reportViewer.Left = 10;
                    }
                    this.reportViewer.Top = 33;
                    this.reportViewer.Height = this.Height - 70;
                    this.setposition();
                    break;
            }
        }

        /// <summary>
        /// Fills a management-side sale bill report. It loads the bill by number with
        /// ClassReport.LoadSaleBillBYID, sets all 23 report parameters by name, and adds the line
        /// items as "DataSetXSD_销售单详细信息". Header values come from the first loaded row, while the
        /// discount and line items use every row. If the bill loads with no rows, blank parameters
        /// and an empty table are supplied; if the load fails, only an error message is shown.
        /// </summary>
        private void drillToManageSaleBill(Microsoft.Reporting.WinForms.LocalReport localReport, string paraValue)
        {
            string strErrorMessage = "";
            DataSet DSSaleBill = new DataSet();
            bool BargainerIsMember = false;

            if (ClassReport.LoadSaleBillBYID(FormMain.SystemParameter.ServerAddress, FormMain.SystemParameter.UserInfoString, paraValue, ref DSSaleBill, ref strErrorMessage))
            {
                if (DSSaleBill.Tables[0].Rows.Count > 0)
                {
                    #region 参数
                    ReportParameter[] reportPara = new ReportParameter[23];
                    reportPara[0] = new ReportParameter("商户名", FormMain.SystemParameter.CompanyName);
                    // Several header fields are cast straight to String: 货款收款账户 and 顾客 here, and
                    // 备注 and 收款员 below. These fields must therefore hold non-null text, while the
                    // others go through ToString.
                    reportPara[1] = new ReportParameter("开单日期", DSSaleBill.Tables[0].Rows[0]["销售日期"].ToString());
                    reportPara[2] = new ReportParameter("收款账户", (String)DSSaleBill.Tables[0].Rows[0]["货款收款账户"]);
                    reportPara[3] = new ReportParameter("打印日期", DateTime.Today.Year.ToString() + "-" + DateTime.Today.Month.ToString() + "-" + DateTime.Today.Day.ToString());
                    reportPara[4] = new ReportParameter("出货仓库", DSSaleBill.Tables[0].Rows[0]["仓库"].ToString());
                    reportPara[5] = new ReportParameter("购货单位名称", (String)DSSaleBill.Tables[0].Rows[0]["顾客"]);
                    strErrorMessage = "";
                    // Purchaser phone and address come from reference lists that are reloaded
                    // here; if either load fails, both fields are left empty.
                    if (FormMain.Bargainer.Load("%", "是", "%", "%", ref strErrorMessage) && FormMain.MemberBaseInfo.Load(ref strErrorMessage))
                    {
                        DataRow[] drs = null;
                        // A customer name of 8 or more characters that passes IsValidNumber is
                        // looked up in the member list; any other name is looked up in the
                        // bargainer list. Both lookups match on 往来单位名称.
                        if ((DSSaleBill.Tables[0].Rows[0]["顾客"].ToString().Length >= 8) && ClassData.IsValidNumber(DSSaleBill.Tables[0].Rows[0]["顾客"].ToString()))
                        {
                            BargainerIsMember = true;
                            drs = FormMain.MemberBaseInfo.MemberBaseInfoListDS.Tables[0].Select("往来单位名称='" + DSSaleBill.Tables[0].Rows[0]["顾客"].ToString().Replace("'", "''") + "'");
                        }
                        if (!BargainerIsMember)
                        {
                            drs = FormMain.Bargainer.BargainerListDS.Tables[0].Select("往来单位名称='" + DSSaleBill.Tables[0].Rows[0]["顾客"].ToString().Replace("'", "''") + "'");
                        }
                        if (drs.Length > 0)
                        {
                            if (BargainerIsMember)
                            {
                                // For members, the landline and mobile are joined with a space:
                                // landline A and mobile B give "A B". A missing landline gives
                                // just the mobile, and a missing mobile leaves "A " with a
                                // trailing space.
                                string strTel = "";
                                if (drs[0]["联系电话"] != DBNull.Value)
                                {
                                    strTel = strTel + drs[0]["联系电话"].ToString() + " ";
                                }
                                if (drs[0]["手机电话"] != DBNull.Value)
                                {
                                    strTel = strTel + drs[0]["手机电话"].ToString();
                                }
                                reportPara[6] = new ReportParameter("购货单位电话", strTel);
                            }
                            else
                            {
                                if (drs[0]["联系电话"] == DBNull.Value)
                                {
                                    reportPara[6] = new ReportParameter("购货单位电话", "");
                                }
                                else
                                {
                                    reportPara[6] = new ReportParameter("购货单位电话", drs[0]["联系电话"].ToString());
                                }
                            }
                            // The address comes from 邮政地址 of the first match and is empty when
                            // that field is null or when no match was found.
                            if (drs[0]["邮政地址"] == DBNull.Value)
                            {
                                reportPara[7] = new ReportParameter("购货单位地址", "");
                            }
                            else
                            {
                                reportPara[7] = new ReportParameter("购货单位地址", drs[0]["邮政地址"].ToString());
                            }
                        }
                        else
                        {
                            reportPara[6] = new ReportParameter("购货单位电话", "");
                            reportPara[7] = new ReportParameter("购货单位地址", "");
                        }
                    }
                    else
                    {
                        reportPara[6] = new ReportParameter("购货单位电话", "");
                        reportPara[7] = new ReportParameter("购货单位地址", "");
                    }
                    // 金额大写 is derived by Money.GetCnString and is produced only when 总金额 passes
                    // IsValidNumber; otherwise 金额大写 is blank and 金额 is "0".
                    if (ClassData.IsValidNumber(DSSaleBill.Tables[0].Rows[0]["总金额"].ToString()))
                    {
                        reportPara[8] = new ReportParameter("金额大写", Money.GetCnString(DSSaleBill.Tables[0].Rows[0]["总金额"].ToString()));
                        if (DSSaleBill.Tables[0].Rows[0]["总金额"] == DBNull.Value)
                        {
                            reportPara[9] = new ReportParameter("金额", "0");
                        }
                        else
                        {
                            reportPara[9] = new ReportParameter("金额", DSSaleBill.Tables[0].Rows[0]["总金额"].ToString());
                        }
                    }
                    else
                    {
                        reportPara[8] = new ReportParameter("金额大写", "");
                        reportPara[9] = new ReportParameter("金额", "0");
                    }
                    string strSettlement = "";
                    string strOldFactMoney = "0";
                    string strNewFactMoney = "0";
                    // Settlement compares absolute values. A leading minus is stripped from 总金额
                    // and 收款金额 before formatting, so negative amounts on returns compare the same
                    // way as sales amounts, and a null amount stays "0".
                    if (DSSaleBill.Tables[0].Rows[0]["总金额"] != DBNull.Value)
                    {
                        if (DSSaleBill.Tables[0].Rows[0]["总金额"].ToString().Substring(0, 1).Equals("-"))
                        {
                            strOldFactMoney = DSSaleBill.Tables[0].Rows[0]["总金额"].ToString().Substring(1, DSSaleBill.Tables[0].Rows[0]["总金额"].ToString().Length - 1);
                        }
                        else
                        {
                            strOldFactMoney = DSSaleBill.Tables[0].Rows[0]["总金额"].ToString();
                        }
                        strOldFactMoney = Money.getMoneyFormatString(strOldFactMoney);
                    }
                    if (DSSaleBill.Tables[0].Rows[0]["收款金额"] != DBNull.Value)
                    {
                        if (DSSaleBill.Tables[0].Rows[0]["收款金额"].ToString().Substring(0, 1).Equals("-"))
                        {
                            strNewFactMoney = DSSaleBill.Tables[0].Rows[0]["收款金额"].ToString().Substring(1, DSSaleBill.Tables[0].Rows[0]["收款金额"].ToString().Length - 1);
                        }
                        else
                        {
                            strNewFactMoney = DSSaleBill.Tables[0].Rows[0]["收款金额"].ToString();
                        }
                        strNewFactMoney = Money.getMoneyFormatString(strNewFactMoney);
                    }
                    // decCompareMoney is billed minus received, and the formatted strings must
                    // still parse as decimal. For example, a return with 总金额 -150 and 收款金额 -100
                    // becomes 150 and 100, a difference of 50 > 0, so the text shows 实付货款 100 and
                    // 未付货款 50. A negative difference is flipped positive and reported as 多付货款, and
                    // zero gives 已结清.
                    decimal decCompareMoney = decimal.Parse(strOldFactMoney) - decimal.Parse(strNewFactMoney);
                    if (DSSaleBill.Tables[0].Rows[0]["业务类型"].ToString().Equals("退货"))
                    {
                        if (decCompareMoney == 0)
                        {
                            strSettlement = "已结清";
                        }
                        else if (decCompareMoney > 0)
                        {
                            strSettlement = "实付货款: " + strNewFactMoney + " 未付货款: " + Money.getMoneyFormatString(decCompareMoney.ToString());
                        }
                        else
                        {
                            decCompareMoney *= -1;
                            strSettlement = "实付货款: " + strNewFactMoney + " 多付货款: " + Money.getMoneyFormatString(decCompareMoney.ToString());
                        }
                    }
                    else
                    {
                        if (decCompareMoney == 0)
                        {
                            strSettlement = "已结清";
                        }
                        else if (decCompareMoney > 0)
                        {
                            strSettlement = "实收货款: " + strNewFactMoney + " 未收货款: " + Money.getMoneyFormatString(decCompareMoney.ToString());
                        }
                        else
                        {
                            decCompareMoney *= -1;
                            strSettlement = "实收货款: " + strNewFactMoney + " 多收货款: " + Money.getMoneyFormatString(decCompareMoney.ToString());
                        }
                    }
                    reportPara[10] = new ReportParameter("结算状态", strSettlement);
                    reportPara[11] = new ReportParameter("备注", (String)DSSaleBill.Tables[0].Rows[0]["备注"]);
                    reportPara[12] = new ReportParameter("电话", FormMain.SystemParameter.CompanyTel);
                    reportPara[13] = new ReportParameter("地址", FormMain.SystemParameter.CompanyAddress);
                    ClassUserInfo userInfo = new ClassUserInfo(FormMain.SystemParameter.UserInfoString);
                    reportPara[14] = new ReportParameter("制单人", userInfo.StaffName);
                    reportPara[15] = new ReportParameter("经手人", (String)DSSaleBill.Tables[0].Rows[0]["收款员"]);
                    // Return bills set 单号类型 "退货", 账户类型 "付款", 仓库类型 "入库" and leave the discount text
                    // empty. Sales bills use "销售", "收款" and "出库" and compute a discount.
                    if (DSSaleBill.Tables[0].Rows[0]["业务类型"].ToString().Equals("退货"))
                    {
                        reportPara[16] = new ReportParameter("单类型", "(退货)");
                        reportPara[17] = new ReportParameter("单号类型", "退货");
                        reportPara[18] = new ReportParameter("单号", paraValue);
                        reportPara[19] = new ReportParameter("账户类型", "付款");
                        reportPara[20] = new ReportParameter("仓库类型", "入库");
                        reportPara[21] = new ReportParameter("折扣信息", "");
                    }
                    else
                    {
                        reportPara[16] = new ReportParameter("单类型", "");
                        reportPara[17] = new ReportParameter("单号类型", "销售");
                        reportPara[18] = new ReportParameter("单号", paraValue);
                        reportPara[19] = new ReportParameter("账户类型", "收款");
                        reportPara[20] = new ReportParameter("仓库类型", "出库");
                        #region 计算商品折扣
                        // The undiscounted total is the sum of 零售价 × 销售数量 over all rows, where a
                        // null in either column counts as 0.
                        decimal decRetailPrice;
                        decimal decSaleNumber;
                        decimal decOriginalMoney = 0;
                        for (int index = 0; index < DSSaleBill.Tables[0].Rows.Count; index++)
                        {
                            if (DSSaleBill.Tables[0].Rows[index]["零售价"] != DBNull.Value)
                            {
                                decRetailPrice = decimal.Parse(DSSaleBill.Tables[0].Rows[index]["零售价"].ToString());
                            }
                            else
                            {
                                decRetailPrice = 0;
                            }
                            if (DSSaleBill.Tables[0].Rows[index]["销售数量"] != DBNull.Value)
                            {
                                decSaleNumber = decimal.Parse(DSSaleBill.Tables[0].Rows[index]["销售数量"].ToString());
                            }
                            else
                            {
                                decSaleNumber = 0;
                            }
                            decOriginalMoney += (decRetailPrice * decSaleNumber);
                        }
                        string strDiscount = "";
                        // With no undiscounted total the text is "商品原价无效". Otherwise the discount
                        // is billed total × 10 ÷ undiscounted total; for example, 85 billed
                        // against 100 gives 8.5, shown through "#.#" as 8.5 before 折.
                        if (decOriginalMoney == 0)
                        {
                            strDiscount = "商品原价无效";
                        }
                        else
                        {
                            decimal decDiscount = ((decimal)(decimal.Parse(strOldFactMoney) * 10) / decOriginalMoney);
                            strDiscount = "商品总折扣：" + decDiscount.ToString("#.#") + "折";
                        }
                        #endregion
                        reportPara[21] = new ReportParameter("折扣信息", strDiscount);
                    }
                    // 表尾 comes from FormMain.ReportTailMessage; all 23 values are then sent in one
                    // SetParameters call.
                    reportPara[22] = new ReportParameter("表尾", FormMain.ReportTailMessage);
                    localReport.SetParameters(reportPara);
                    #endregion

                    //数据源
                    DataSetXSD tempDS = new DataSetXSD();
                    // Line items are copied field by field into a new DataSetXSD table; a null
                    // 单内序号 becomes 0, and every other field is copied as it is.
                    for (int index = 0; index < DSSaleBill.Tables[0].Rows.Count; index++)
                    {
                        DataRow drReturn = tempDS.Tables[0].NewRow();
                        drReturn["用户编号"] = DSSaleBill.Tables[0].Rows[index]["用户编号"];
                        drReturn["销售单编号"] = DSSaleBill.Tables[0].Rows[index]["销售单编号"];
                        if (DSSaleBill.Tables[0].Rows[index]["单内序号"] != DBNull.Value)
                        {
                            drReturn["单内序号"] = DSSaleBill.Tables[0].Rows[index]["单内序号"];
                        }
                        else
                        {
                            drReturn["单内序号"] = 0;
                        }
                        drReturn["商品名称"] = DSSaleBill.Tables[0].Rows[index]["商品名称"];
                        drReturn["计量单位"] = DSSaleBill.Tables[0].Rows[index]["计量单位"];
                        drReturn["销售单价"] = DSSaleBill.Tables[0].Rows[index]["销售单价"];
                        drReturn["销售数量"] = DSSaleBill.Tables[0].Rows[index]["销售数量"];
                        drReturn["金额"] = DSSaleBill.Tables[0].Rows[index]["金额"];
                        drReturn["备注"] = DSSaleBill.Tables[0].Rows[index]["备注"];
                        tempDS.Tables[0].Rows.Add(drReturn);
                    }
                    localReport.DataSources.Add(new ReportDataSource("DataSetXSD_销售单详细信息", tempDS.Tables[0]));
                }
                else
                {
                    #region 参数
                    // The bill loaded but has no rows, so every bill-specific parameter is blank
                    // or "0", while company, contact, maker, bill number and tail text are still
                    // filled.
                    ReportParameter[] reportPara = new ReportParameter[23];
                    reportPara[0] = new ReportParameter("商户名", FormMain.SystemParameter.CompanyName);
                    reportPara[1] = new ReportParameter("开单日期", "");
                    reportPara[2] = new ReportParameter("收款账户", "");
                    reportPara[3] = new ReportParameter("打印日期", DateTime.Today.Year.ToString() + "-" + DateTime.Today.Month.ToString() + "-" + DateTime.Today.Day.ToString());
                    reportPara[4] = new ReportParameter("出货仓库", "");
                    reportPara[5] = new ReportParameter("购货单位名称", "");
                    reportPara[6] = new ReportParameter("购货单位电话", "");
                    reportPara[7] = new ReportParameter("购货单位地址", "");
                    reportPara[8] = new ReportParameter("金额大写", "");
                    reportPara[9] = new ReportParameter("金额", "0");
                    reportPara[10] = new ReportParameter("结算状态", "");
                    reportPara[11] = new ReportParameter("备注", "");
                    reportPara[12] = new ReportParameter("电话", FormMain.SystemParameter.CompanyTel);
                    reportPara[13] = new ReportParameter("地址", FormMain.SystemParameter.CompanyAddress);
                    ClassUserInfo userInfo = new ClassUserInfo(FormMain.SystemParameter.UserInfoString);
                    reportPara[14] = new ReportParameter("制单人", userInfo.StaffName);
                    reportPara[15] = new ReportParameter("经手人", "");
                    reportPara[16] = new ReportParameter("单类型", "");
                    reportPara[17] = new ReportParameter("单号类型", "销售");
                    reportPara[18] = new ReportParameter("单号", paraValue);
                    reportPara[19] = new ReportParameter("账户类型", "收款");
                    reportPara[20] = new ReportParameter("仓库类型", "出库");
                    reportPara[21] = new ReportParameter("折扣信息", "");
                    reportPara[22] = new ReportParameter("表尾", FormMain.ReportTailMessage);
                    localReport.SetParameters(reportPara);
                    #endregion

                    //数据源
                    DataSetXSD tempDS = new DataSetXSD();
                    // An empty DataSetXSD table is supplied under the same data source name before
                    // the not-found message is shown.
                    localReport.DataSources.Add(new ReportDataSource("DataSetXSD_销售单详细信息", tempDS.Tables[0]));
                    MessageBox.Show(this, "未找到该销售单，请确认该单是否已删除！\n", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            else
            {
                // Load failure: no parameters or data are set on the target, and the message
                // carries the error text returned by LoadSaleBillBYID.
                MessageBox.Show(this, "错误代码：0704162042。获取管理端销售单失败！\n" + strErrorMessage, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Rebuilds and shows the summary for the picked range. Reset clears the viewer's local
        /// report, so the data source and embedded report are attached again, exactly as in
        /// InitializeComponent, before any parameters are set. grade returns to 0, and btnprint and
        /// the viewer are enabled before the date check runs.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            this.btnprint.Enabled = true;
            this.grade = 0;
            this.reportViewer.Reset();
            Microsoft.Reporting.WinForms.ReportDataSource reportDataSource1 = new Microsoft.Reporting.WinForms.ReportDataSource();
            ((System.ComponentModel.ISupportInitialize)(this.商品销售信息BindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataSetSell)).BeginInit();
            this.SuspendLayout();
            // 
            // 商品销售信息BindingSource
            // 
            this.商品销售信息BindingSource.DataMember = "商品销售信息";
            this.商品销售信息BindingSource.DataSource = this.dataSetSell;
            // 
            // dataSetSell
            // 
            this.dataSetSell.DataSetName = "DataSetSell";
            this.dataSetSell.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // reportViewer
            // 
            reportDataSource1.Name = "DataSetSell_商品销售信息";
            reportDataSource1.Value = this.商品销售信息BindingSource;
            this.reportViewer.LocalReport.DataSources.Add(reportDataSource1);
            this.reportViewer.LocalReport.ReportEmbeddedResource = "WindowsApplicationMain.Report.BELDATIXReport.Report.ReportSaleCustomer.rdlc";
            ((System.ComponentModel.ISupportInitialize)(this.商品销售信息BindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataSetSell)).EndInit();
            this.ResumeLayout(false);
            this.reportViewer.Enabled = true;
            // The array is filled out of order, but parameters are matched by name, so the same
            // four values as in Load reach the report.
            ReportParameter[] reportPara = new ReportParameter[4];
            reportPara[1] = new ReportParameter("编制单位", FormMain.SystemParameter.CompanyName);
            ClassUserInfo userInfo = new ClassUserInfo(FormMain.SystemParameter.UserInfoString);
            reportPara[2] = new ReportParameter("操作员", userInfo.StaffName);
            string str = "起始日期：" + this.DT1.Value.Year.ToString() + "-" + this.DT1.Value.Month.ToString() + "-" +
                            this.DT1.Value.Day.ToString() + " 终止日期：" + this.DT2.Value.Year.ToString() + "-" + this.DT2.Value.Month.ToString() + "-" + this.DT2.Value.Day.ToString();
            reportPara[3] = new ReportParameter("日期段", str);
            reportPara[0] = new ReportParameter("打印日期", DateTime.Today.Year.ToString() + "-" + DateTime.Today.Month.ToString() + "-" + DateTime.Today.Day.ToString());
            this.reportViewer.LocalReport.SetParameters(reportPara);
            string strMessage = "";
            DateTime BeginDate = this.DT1.Value;
            DateTime EndDate = this.DT2.Value;
            // Same inclusive end as the drillthrough check: midnight after DT2's date.
            EndDate = EndDate.Date.AddDays(1);
            if (EndDate < BeginDate)
            {
                this.reportViewer.LocalReport.DataSources.Clear();
                MessageBox.Show(this, "结束日期应该大于等于起始日期，请重新输入。", "日期范围无效", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            ClassLibraryCommon.ClassWaitMessage waitmsg = new ClassLibraryCommon.ClassWaitMessage("正在装载数据，请稍候......");
            waitmsg.Show();
            // DS0 keeps every loaded row, including "POS收应收款" ones, and is what later
            // drillthroughs search; only the copy below is filtered.
            if (ClassReport.LoadSaleList(FormMain.SystemParameter.ServerAddress, FormMain.SystemParameter.UserInfoString, BeginDate, EndDate, ref DS0, ref strMessage))
            {
                if (DS0.Tables[0].Rows.Count >= 0)
                {
                    DataSetSell tempDS0 = new DataSetSell();
                    this.tempDS[0] = tempDS0.Clone();
                    for (int index = 0; index < DS0.Tables[0].Rows.Count; index++)
                    {
                        DataRow drReturn = this.tempDS[0].Tables[0].NewRow();
                        for (int j = 0; j < tempDS[0].Tables[0].Columns.Count; j++)
                        {
                            drReturn[tempDS[0].Tables[0].Columns[j].ColumnName] = DS0.Tables[0].Rows[index][tempDS[0].Tables[0].Columns[j].ColumnName];
                        }
                        if (!drReturn["业务类型"].Equals("POS收应收款"))
                        {
                            tempDS[0].Tables[0].Rows.Add(drReturn);
                        }
                    }
                    // The filtered rows are copied into a new DataSetSell and the BindingSource is
                    // pointed at it. The report data source still references that same
                    // BindingSource, so RefreshReport shows the new rows.
                    this.dataSetSell = (DataSetSell)this.tempDS[0].Copy();
                    this.商品销售信息BindingSource.DataSource = this.dataSetSell;
                    this.reportViewer.RefreshReport();
                    waitmsg.Hide();
                }
                else
                {
                    waitmsg.Hide();
                    this.reportViewer.LocalReport.DataSources.Clear();
                    MessageBox.Show(this, "没有符合条件的数据。", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            else
            {
                waitmsg.Hide();
                this.reportViewer.LocalReport.DataSources.Clear();
                MessageBox.Show(this, strMessage, "装载商品销售信息失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            // Every outcome ends with the viewer back at 750 pixels, centred, with the toolbar
            // moved to match.
            this.reportViewer.Width = 750;
            if (this.Width > this.reportViewer.Width)
            {
                this.reportViewer.Left = (this.Width - this.reportViewer.Width) / 2;
            }
            else
            {
                this.reportViewer.Left = 10;
            }
            this.reportViewer.Top = 33;
            this.reportViewer.Height = this.Height - 70;
            this.setposition();
        }

        /// <summary>
        /// On the first activation only, paints the form and then reloads FormMain.Bargainer with
        /// the same arguments drillToManageSaleBill uses. A failure is reported with its error
        /// text, and the form stays open.
        /// </summary>
        private void FormStockPrint_Activated(object sender, EventArgs e)
        {
            if (this.FirstActived)
            {
                string strErrorMessage="";
                this.FirstActived = false;
                this.Refresh();
                ClassLibraryCommon.ClassWaitMessage waitmsg = new ClassLibraryCommon.ClassWaitMessage("正在装载数据，请稍候......");
                waitmsg.Show();
                if (!FormMain.Bargainer.Load("%", "是", "%", "%", ref strErrorMessage))
                {
                    waitmsg.Hide();
                    strErrorMessage = "错误代码：0608141850。装载客户信息列表失败。\n" + strErrorMessage;
                    MessageBox.Show(this, strErrorMessage, "装载客户信息列表失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                waitmsg.Hide();
            }
        }

        /// <summary>
        /// Runs when the user goes back one drill level. currentReport toggles between "客户销售明细" and
        /// "客户销售汇总", and returning to the detail widens the form to 1020. grade is decremented, and
        /// the viewer is 1010 wide at level 1 and 750 otherwise. For example, going back from a
        /// bill (grade 2) gives grade 1 and a 1010-pixel viewer at Left (1020 - 1010) / 2 = 5.
        /// </summary>
        private void reportViewer_Back(object sender, BackEventArgs e)
        {
            if (this.currentReport == "客户销售明细")
            {
                this.currentReport = "客户销售汇总";
            }
            else
            {
                this.currentReport = "客户销售明细";
                this.Width = 1020;
            }
            grade--;
            if (this.grade == 1)
            {
                this.reportViewer.Width = 1010;
            }
            else
            {
                this.reportViewer.Width = 750;
            }
            if (this.Width > this.reportViewer.Width)
            {
                this.reportViewer.Left = (this.Width - this.reportViewer.Width) / 2;
            }
            else
            {
                this.reportViewer.Left = 10;
            }
            this.reportViewer.Top = 33;
            this.reportViewer.Height = this.Height - 70;
            this.setposition();
        }
    }
}
