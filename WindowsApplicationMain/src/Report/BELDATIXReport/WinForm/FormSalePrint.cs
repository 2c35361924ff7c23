/*
 * Shows a sales summary report for a chosen date range in a ReportViewer and lets the user drill
 * from the summary to per-product detail, and from there to a single sale bill, either POS or
 * management-side. The view button loads the raw sale rows from the server into DS0, filters them
 * into a DataSetSell and binds that to the viewer. The drillthrough handler either filters DS0
 * again by product or loads one bill from the server, then fills the drilled LocalReport's
 * parameters and data sources. The fields grade and currentReport record which level is on screen;
 * Back, Resize and the print button read them to choose widths and the print call. Every layout
 * change ends by centring the viewer and calling setposition, so the toolbar follows the viewer's
 * edges.
 */
namespace WindowsApplicationMain.Report.BELDATIXReport.WinForm {
    using System;
    using System.Data;
    using System.Drawing;
    using System.Globalization;
    using System.Windows.Forms;
    using System.ComponentModel;
    using ClassLibraryCommon;
    using Microsoft.Reporting.WinForms;
    using ClassLibraryMerchandiseInfo;
    using ClassLibraryUserInfo;
    using ClassLibraryOperation.Report;
    using WindowsApplicationMain.Report.TALREFENReport.DS;

    /// <summary>
    /// Controls are laid out again at run time from the viewer's position, so the designer
    /// coordinates only matter until the constructor runs.
    /// </summary>
    public class FormSalePrint : Form {
        #region 设计器变量

        private IContainer components;
        private ReportViewer reportViewer;
        private Button btnprint;
        private Label label1;
        private DateTimePicker DT1;
        private Label label2;
        private DateTimePicker DT2;
        private Button button1;

        /// <summary>
        /// Replaced in button1_Click by a copy of the filtered rows, so the binding source must be
        /// repointed each time for the viewer to see the new instance.
        /// </summary>
        private DataSetSell dataSetSell;
        /// <summary>
        /// Bound to the 商品销售信息 table and registered with the viewer as "DataSetSell_商品销售信息", the
        /// data source name the summary rdlc expects.
        /// </summary>
        private BindingSource 商品销售信息BindingSource;

        #endregion

        private Label labelKeyTip;
        private Button buttonClose;
        private Button buttonHelp;
        //全局变量
        private DataRow[] tempDRS;
        /// <summary>
        /// Slot 0 holds a DataSetSell clone used for the summary and the product detail; slot 1
        /// holds a DataSetPOSSaleDetail clone for a POS bill.
        /// </summary>
        private DataSet[] tempDS = new DataSet[2];//临时数据集，供报表数据源的赋值使用。
        /// <summary>
        /// Filled only by LoadSaleList in button1_Click and kept unfiltered, so both drillthrough
        /// levels can select from it without another server call.
        /// </summary>
        private DataSet DS0 = new DataSet();//通用数据集
        /// <summary>
        /// Passed by ref to LoadPOSSaleDetailByID, which refills it for each POS bill opened.
        /// </summary>
        private DataSet DS7 = new DataSet();//POS销售明细数据集
        private bool FirstActived = true;//在 Form_Activated 刚开始被执行时为true，执行完之后设置为 false。
        /// <summary>
        /// Takes one of four literal values: 商品销售汇总, 商品销售明细, POS端销售单 and 管理端销售单. Resize and
        /// reportViewer_Back compare against these strings, so a renamed value must be renamed at
        /// every use.
        /// </summary>
        private string currentReport = "商品销售汇总";//当前所打开的报表。
        /// <summary>
        /// 0 after the view button, 1 after drilling into a product, 2 after drilling into a bill.
        /// btnprint_Click picks the print overload from it, and reportViewer_Back decrements it to
        /// choose the viewer width.
        /// </summary>
        private int grade;
        /// <summary>
        /// Set only in the drillthrough date check; EndDate becomes midnight of the day after DT2.
        /// </summary>
        private DateTime BeginDate;
        private DateTime EndDate;
        /// <summary>
        /// Written by each button's MouseMove and read by the matching MouseHover, so the tip
        /// appears at the last point seen over that button.
        /// </summary>
        private int MouseX;
        private int MouseY;

        /// <summary>
        /// 构造函数
        /// </summary>
        public FormSalePrint() {
            // Designer code runs first, so every control exists before the layout below reads its
            // Width and Height.
            InitializeComponent();
            this.Text = "商品销售汇总表";
            // The width must be fixed before centring, because the centring formula below reads
            // it.
            this.reportViewer.Width = 750;
            //为了在初始界面就达到报表窗口水平居中的效果
            //，程序必须事先知道报表窗口的Width属性，
            //否则在初始化界面时报表窗口就不能保持水平居中。
            if (this.Width > this.reportViewer.Width) {
                // For example, a form 1020 pixels wide gives (1020 - 750) / 2 = 135 as the
                // viewer's left edge.
                this.reportViewer.Left = (this.Width - this.reportViewer.Width) / 2;
            } else {
                // When the form is no wider than the viewer, the viewer is pinned 10 pixels from
                // the left instead of getting a negative offset.
                this.reportViewer.Left = 10;
            }
            //在初始化界面时正好可以令报表窗口上下左右包边为10个像素宽。
            this.reportViewer.Top = 33;
            // The viewer grows with the form: a form 600 pixels tall gives a viewer 530 tall,
            // starting 33 pixels down below the toolbar row.
            this.reportViewer.Height = this.Height - 70;
            //设置其它界面控件的正确位置。
            setposition();
        }

        /// <summary>
        /// Disposing the container releases the binding source it owns. A dataSetSell created in
        /// button1_Click is not added to that container.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer set-up. The print button starts disabled, the form opens maximized, and Esc
        /// triggers buttonClose through CancelButton. The Resize, Activated, KeyDown and Load
        /// events are wired to the handlers below. The embedded resource name and the data source
        /// name must match the rdlc the report is built from.
        /// </summary>
        private void InitializeComponent() {
            this.components = new Container();
            ReportDataSource reportDataSource1 = new ReportDataSource();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FormSalePrint));
            this.商品销售信息BindingSource = new BindingSource(this.components);
            this.dataSetSell = new DataSetSell();
            this.reportViewer = new ReportViewer();
            this.btnprint = new Button();
            this.label1 = new Label();
            this.DT1 = new DateTimePicker();
            this.label2 = new Label();
            this.DT2 = new DateTimePicker();
            this.button1 = new Button();
            this.labelKeyTip = new Label();
            this.buttonClose = new Button();
            this.buttonHelp = new Button();
            ((ISupportInitialize)(this.商品销售信息BindingSource)).BeginInit();
            ((ISupportInitialize)(this.dataSetSell)).BeginInit();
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
            this.dataSetSell.SchemaSerializationMode = SchemaSerializationMode.IncludeSchema;
            // 
            // reportViewer
            // 
            reportDataSource1.Name = "DataSetSell_商品销售信息";
            reportDataSource1.Value = this.商品销售信息BindingSource;
            this.reportViewer.LocalReport.DataSources.Add(reportDataSource1);
            this.reportViewer.LocalReport.ReportEmbeddedResource = "WindowsApplicationMain.Report.BELDATIXReport.Report.ReportSale.rdlc";
            this.reportViewer.Location = new Point(19, 49);
            this.reportViewer.Name = "reportViewer";
            this.reportViewer.ShowPrintButton = false;
            this.reportViewer.Size = new Size(721, 377);
            this.reportViewer.TabIndex = 0;
            this.reportViewer.Back += new BackEventHandler(this.reportViewer_Back);
            this.reportViewer.Drillthrough += new DrillthroughEventHandler(this.reportViewer_Drillthrough);
            // 
            // btnprint
            // 
            this.btnprint.Enabled = false;
            this.btnprint.Location = new Point(441, 17);
            this.btnprint.Name = "btnprint";
            this.btnprint.Size = new Size(88, 22);
            this.btnprint.TabIndex = 10;
            this.btnprint.Text = "打印&P";
            this.btnprint.UseVisualStyleBackColor = true;
            this.btnprint.MouseLeave += new EventHandler(this.btnprint_MouseLeave);
            this.btnprint.Click += new EventHandler(this.btnprint_Click);
            this.btnprint.MouseMove += new MouseEventHandler(this.btnprint_MouseMove);
            this.btnprint.MouseHover += new EventHandler(this.btnprint_MouseHover);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(37, 16);
            this.label1.Name = "label1";
            this.label1.Size = new Size(17, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "从";
            // 
            // DT1
            // 
            this.DT1.Location = new Point(60, 13);
            this.DT1.Name = "DT1";
            this.DT1.Size = new Size(112, 21);
            this.DT1.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(178, 17);
            this.label2.Name = "label2";
            this.label2.Size = new Size(17, 12);
            this.label2.TabIndex = 0;
            this.label2.Text = "到";
            // 
            // DT2
            // 
            this.DT2.Location = new Point(201, 16);
            this.DT2.Name = "DT2";
            this.DT2.Size = new Size(134, 21);
            this.DT2.TabIndex = 2;
            // 
            // button1
            // 
            this.button1.Location = new Point(341, 17);
            this.button1.Name = "button1";
            this.button1.Size = new Size(88, 22);
            this.button1.TabIndex = 3;
            this.button1.Text = "查看&R";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.MouseLeave += new EventHandler(this.button1_MouseLeave);
            this.button1.Click += new EventHandler(this.button1_Click);
            this.button1.MouseMove += new MouseEventHandler(this.button1_MouseMove);
            this.button1.MouseHover += new EventHandler(this.button1_MouseHover);
            // 
            // labelKeyTip
            // 
            this.labelKeyTip.AutoSize = true;
            this.labelKeyTip.BackColor = SystemColors.Info;
            this.labelKeyTip.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelKeyTip.Location = new Point(408, 37);
            this.labelKeyTip.Name = "labelKeyTip";
            this.labelKeyTip.Size = new Size(55, 14);
            this.labelKeyTip.TabIndex = 495;
            this.labelKeyTip.Text = "提示信息";
            this.labelKeyTip.TextAlign = ContentAlignment.MiddleLeft;
            this.labelKeyTip.Visible = false;
            // 
            // buttonClose
            // 
            this.buttonClose.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.buttonClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonClose.Location = new Point(652, 17);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new Size(88, 22);
            this.buttonClose.TabIndex = 494;
            this.buttonClose.Tag = "60";
            this.buttonClose.Text = "关闭&Q";
            this.buttonClose.MouseLeave += new EventHandler(this.buttonClose_MouseLeave);
            this.buttonClose.Click += new EventHandler(this.buttonClose_Click);
            this.buttonClose.MouseMove += new MouseEventHandler(this.buttonClose_MouseMove);
            this.buttonClose.MouseHover += new EventHandler(this.buttonClose_MouseHover);
            // 
            // buttonHelp
            // 
            this.buttonHelp.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.buttonHelp.BackColor = SystemColors.Control;
            this.buttonHelp.Location = new Point(558, 16);
            this.buttonHelp.Name = "buttonHelp";
            this.buttonHelp.Size = new Size(88, 22);
            this.buttonHelp.TabIndex = 493;
            this.buttonHelp.Tag = "40";
            this.buttonHelp.Text = "帮助&H";
            this.buttonHelp.UseVisualStyleBackColor = false;
            this.buttonHelp.MouseLeave += new EventHandler(this.buttonHelp_MouseLeave);
            this.buttonHelp.Click += new EventHandler(this.buttonHelp_Click);
            this.buttonHelp.MouseMove += new MouseEventHandler(this.buttonHelp_MouseMove);
            this.buttonHelp.MouseHover += new EventHandler(this.buttonHelp_MouseHover);
            // 
            // FormSalePrint
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.CancelButton = this.buttonClose;
            this.ClientSize = new Size(762, 438);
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
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new Size(770, 0);
            this.Name = "FormSalePrint";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.Manual;
            this.Text = "FormSalePrint";
            this.WindowState = FormWindowState.Maximized;
            this.Resize += new EventHandler(this.FormStockPrint_Resize);
            this.Activated += new EventHandler(this.FormStockPrint_Activated);
            this.KeyDown += new KeyEventHandler(this.FormStock_KeyDown);
            this.Load += new EventHandler(this.FormStockPrint_Load);
            ((ISupportInitialize)(this.商品销售信息BindingSource)).EndInit();
            ((ISupportInitialize)(this.dataSetSell)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Only shows a notice; no help file is opened.
        /// </summary>
        private void buttonHelp_Click(object sender, EventArgs e) {
            MessageBox.Show("帮助文档正在制作中，请随时关注浩莲网站。");
        }

        private void buttonClose_Click(object sender, EventArgs e) {
            // buttonClose is also the form's CancelButton, so Esc reaches this same close.
            this.Close();
        }

        private void btnprint_MouseMove(object sender, MouseEventArgs e) {
            // e.X is relative to the button, so adding the button's Left turns it into a form
            // coordinate. Y is left relative to the button, which sits 4 pixels from the top, so
            // it is close to the form value.
            MouseX = e.X + btnprint.Left;
            MouseY = e.Y;
        }

        private void btnprint_MouseHover(object sender, EventArgs e) {
            // The tip is drawn 20 pixels right of and below the last recorded pointer point. Its
            // text names the Alt mnemonic set by the & in the button's caption.
            labelKeyTip.Left = MouseX + 20;
            labelKeyTip.Top = MouseY + 20;
            labelKeyTip.Text = "Alt+P";
            labelKeyTip.Show();
        }

        private void btnprint_MouseLeave(object sender, EventArgs e) {
            // Hiding on leave keeps a stale tip from staying on screen over another button.
            labelKeyTip.Hide();
        }

        /// <summary>
        /// Same placement rule as the print button, with the Help mnemonic.
        /// </summary>
        private void buttonHelp_MouseHover(object sender, EventArgs e) {
            labelKeyTip.Left = MouseX + 20;
            labelKeyTip.Top = MouseY + 20;
            labelKeyTip.Text = "Alt+H";
            labelKeyTip.Show();
        }

        private void buttonHelp_MouseLeave(object sender, EventArgs e) {
            labelKeyTip.Hide();
        }

        private void buttonHelp_MouseMove(object sender, MouseEventArgs e) {
            // Same conversion as btnprint_MouseMove, using this button's Left.
            MouseX = e.X + buttonHelp.Left;
            MouseY = e.Y;
        }

        private void buttonClose_MouseHover(object sender, EventArgs e) {
            // Same placement rule, showing the Close mnemonic.
            labelKeyTip.Left = MouseX + 20;
            labelKeyTip.Top = MouseY + 20;
            labelKeyTip.Text = "Alt+Q";
            labelKeyTip.Show();
        }

        private void buttonClose_MouseLeave(object sender, EventArgs e) {
            labelKeyTip.Hide();
        }

        private void buttonClose_MouseMove(object sender, MouseEventArgs e) {
            // For this button only, 64 is subtracted, so its tip appears 64 pixels further left
            // than the pointer-plus-20 rule gives for the other buttons.
            MouseX = e.X + buttonClose.Left - 64;
            MouseY = e.Y;
        }

        private void button1_MouseHover(object sender, EventArgs e) {
            // Same placement rule, showing the view button's mnemonic.
            labelKeyTip.Left = MouseX + 20;
            labelKeyTip.Top = MouseY + 20;
            labelKeyTip.Text = "Alt+R";
            labelKeyTip.Show();
        }

        private void button1_MouseLeave(object sender, EventArgs e) {
            labelKeyTip.Hide();
        }

        private void button1_MouseMove(object sender, MouseEventArgs e) {
            // Same conversion as the other MouseMove handlers, using button1's Left.
            MouseX = e.X + button1.Left;
            MouseY = e.Y;
        }

        /// <summary>
        /// 设置报表窗口以外的界面控件的位置。
        /// </summary>
        private void setposition() {
            // Right-aligns Close with the viewer's right edge, then places Help and Print to its
            // left with 6-pixel gaps. With the viewer at Left 135 and Width 750, Close lands at
            // 797, Help at 703 and Print at 609, since each button is 88 wide.
            buttonClose.Left = reportViewer.Left + (reportViewer.Width - buttonClose.Width);
            buttonClose.Top = 4;
            buttonHelp.Left = buttonClose.Left - buttonHelp.Width - 6;
            buttonHelp.Top = 4;
            btnprint.Left = buttonHelp.Left - btnprint.Width - 6;
            btnprint.Top = 4;
            // Labels sit at top 9 while the pickers and buttons sit at 4, so the text lines up
            // roughly with the controls beside it.
            label1.Top = 9;
            // The date controls chain left to right from 6 pixels inside the viewer, each 6 pixels
            // after the previous one's right edge, so they keep their order at any viewer
            // position.
            label1.Left = reportViewer.Left + 6;
            DT1.Top = 4;
            DT1.Left = label1.Left + label1.Width + 6;
            label2.Left = DT1.Left + DT1.Width + 6;
            label2.Top = label1.Top;
            DT2.Top = 4;
            DT2.Left = label2.Left + label2.Width + 6;
            button1.Left = DT2.Left + DT2.Width + 6;
            button1.Top = 4;
        }

        private void FormStock_KeyDown(object sender, KeyEventArgs e) {
            // KeyPreview, set in the Load handler, routes Enter from any control to the form,
            // where it becomes Tab and moves focus to the next control.
            if (e.KeyCode == Keys.Return) {
                SendKeys.Send("{TAB}");
            }
        }

        /// <summary>
        /// 转义过滤表达式中的单引号。
        /// </summary>
        private static string EscapeFilterValue(string value) {
            // Doubles each single quote so a value can sit inside a quoted DataTable.Select
            // filter; a'b becomes a''b. A null value is returned unchanged.
            return value == null ? value : value.Replace("'", "''");
        }

        private void FormStockPrint_Load(object sender, EventArgs e) {
            // Without KeyPreview the form's KeyDown would not see keys pressed inside child
            // controls.
            this.KeyPreview = true;
            #region 定义变量
            int thisyear;
            int thismonth;
            string sdate;
            DateTime d1;
            int nextmonth;
            string sdate1;
            DateTime d2;
            Calendar cal;
            #endregion
            //起始日期为本月第一天。
            thisyear = DateTime.Now.Year;
            // Builds the first day of the current month as a yyyy/MM/01 string and parses it back
            // into a DateTime.
            thismonth = DateTime.Now.Month;
            sdate = thisyear.ToString("0000") + "/" + thismonth.ToString("00") + "/01";
            d1 = DateTime.Parse(sdate);
            DT1.Value = d1;
            //终止日期为本月最后一天。
            nextmonth = thismonth + 1;
            // In December the next month rolls over to January of the following year. The first of
            // that month minus one day then gives 31 December of the current year.
            if (nextmonth > 12) {
                nextmonth = 1;
                thisyear++;
            }
            sdate1 = thisyear.ToString("0000") + "/" + nextmonth.ToString("00") + "/01";
            d2 = DateTime.Parse(sdate1);
            // The invariant culture's Gregorian calendar is used only to step back one day from
            // the first of the next month, which gives this month's last day.
            cal = CultureInfo.InvariantCulture.Calendar;
            this.DT2.Value = cal.AddDays(d2, -1);
            // The viewer stays disabled until the view button loads data, which also blocks
            // btnprint_Click, since that handler checks Enabled.
            this.reportViewer.Enabled = false;

            #region 设置系统默认的报表参数

            // These five names must match the parameters declared in the summary rdlc. 商品类别 is
            // always sent blank here.
            ReportParameter[] reportPara = new ReportParameter[5];
            reportPara[0] = new ReportParameter("编制单位", FormMain.SystemParameter.CompanyName);
            ClassUserInfo staffinfo = new ClassUserInfo(FormMain.SystemParameter.UserInfoString);
            reportPara[1] = new ReportParameter("操作员", staffinfo.StaffName);
            // The range text is built from the pickers' year, month and day without zero padding,
            // for example 2-5 rather than 02-05.
            reportPara[2] = new ReportParameter("日期段", "起始日期："
              + this.DT1.Value.Year + "-" + this.DT1.Value.Month + "-" + this.DT1.Value.Day + "　"
              + "终止日期：" + this.DT2.Value.Year + "-" + this.DT2.Value.Month + "-" + this.DT2.Value.Day);
            reportPara[3] = new ReportParameter("打印日期", DateTime.Today.Year.ToString() + "-" + DateTime.Today.Month.ToString() + "-" + DateTime.Today.Day.ToString());
            reportPara[4] = new ReportParameter("商品类别", "");
            this.reportViewer.LocalReport.SetParameters(reportPara);
            #endregion

            // Renders the report with headers only; no rows are bound yet.
            this.reportViewer.RefreshReport();
        }

        private void btnprint_Click(object sender, EventArgs e) {
            // The Enabled check stops the Alt+P shortcut from printing before a report has been
            // loaded.
            if (this.reportViewer.Enabled) {//这样便可以控制（在报表不显示的情况下）不能用(Alt+P)快捷键来
                ClassLibraryCommon.PrintReport PR = new ClassLibraryCommon.PrintReport();
                // At the product detail level (grade 1) the two-argument printReport overload with
                // 0 is used; every other level uses the one-argument call.
                if (grade != 1)
                {
                    PR.printReport(reportViewer.LocalReport);
                }
                else
                {
                    PR.printReport(reportViewer.LocalReport, 0);
                }
            }
        }

        private void FormStockPrint_Resize(object sender, EventArgs e) {
            // While a bill or product detail is shown in a normal (not maximized) window, the form
            // is held at 1020 pixels wide to fit the wider report.
            switch (currentReport) {
                case "POS端销售单":
                case "商品销售明细":
                    if (this.WindowState == FormWindowState.Normal) this.Width = 1020;
                    break;
                default:
                    break;
            }
            //为了在初始界面就达到报表窗口水平居中的效果
            //，程序必须事先知道报表窗口的Width属性，
            //否则在初始化界面时报表窗口就不能保持水平居中。
            if (this.Width > this.reportViewer.Width) {
                // Same centring as in the constructor, so the viewer stays centred after any
                // resize.
                this.reportViewer.Left = (this.Width - this.reportViewer.Width) / 2;
            } else {
                this.reportViewer.Left = 10;
            }
            //在初始化界面时正好可以令报表窗口上下左右包边为10个像素宽。
            this.reportViewer.Top = 33;
            this.reportViewer.Height = this.Height - 70;
            //设置其它界面控件的正确位置。
            setposition();
        }

        /// <summary>
        /// Runs when the user clicks a drillthrough link. The parameters of the target report
        /// decide the level: 品名规格 means a product detail (grade 1) and 单号 means a single bill
        /// (grade 2). Data is added to the drilled report, not to the viewer's top-level report.
        /// </summary>
        private void reportViewer_Drillthrough(object sender, DrillthroughEventArgs e) {
            #region 变量
            string paraValue = "";
            string detailType = "";
            string msg = "";
            DataRow[] dr;
            // e.Report is the target report being opened, so its parameters and data sources are
            // the ones filled below.
            LocalReport localReport = (LocalReport)e.Report;
            // The target report's declared parameters carry the values passed from the clicked
            // link.
            ReportParameterInfoCollection reportParaInfo = localReport.GetParameters();
            // Created for every drillthrough and shown only while data is loaded.
            ClassWaitMessage cwm = new ClassWaitMessage("正在装载数据，请稍候......");
            #endregion
            //触发事件的报表传过来的Name参数将会有品名规格等不同情况，都要分别进行处理。
            foreach (ReportParameterInfo RPI in reportParaInfo) {
                // The first parameter named 品名规格 ends the loop through break, so a 单号 parameter
                // after it is not read.
                if (RPI.Name == "品名规格") {
                    grade = 1;
                    paraValue = RPI.Values[0];
                    //=======================================
                    #region 参数List
                    ReportParameter[] reportPara = new ReportParameter[5];
                    // Passes the clicked product name into the detail report, together with the
                    // same header fields the summary uses.
                    reportPara[0] = new ReportParameter("品名规格", paraValue);
                    reportPara[1] = new ReportParameter("编制单位", FormMain.SystemParameter.CompanyName);
                    ClassUserInfo staffinfo = new ClassUserInfo(FormMain.SystemParameter.UserInfoString);
                    reportPara[2] = new ReportParameter("操作员", staffinfo.StaffName);
                    reportPara[3] = new ReportParameter("日期段", "起始日期："
                      + this.DT1.Value.Year + "-" + this.DT1.Value.Month + "-" + this.DT1.Value.Day + "　"
                      + "终止日期：" + this.DT2.Value.Year + "-" + this.DT2.Value.Month + "-" + this.DT2.Value.Day);
                    reportPara[4] = new ReportParameter("打印日期", DateTime.Today.Year.ToString() + "-" + DateTime.Today.Month.ToString() + "-" + DateTime.Today.Day.ToString());

                    localReport.SetParameters(reportPara);
                    
                    #endregion
                    //========================================
                    this.Width = 1020;
                    this.currentReport = "商品销售明细";
                    break;
                }
                // A 单号 parameter marks a bill drillthrough. The loop keeps going, so the last
                // matching value wins.
                if (RPI.Name == "单号") {
                    grade = 2;
                    paraValue = RPI.Values[0];
                }
            }

            // If neither parameter name was found, grade keeps its earlier value and that branch
            // runs again.
            switch (grade) {
                case 1:
                    #region 过滤掉开始日期大于截止日期的情况。
                    BeginDate = this.DT1.Value;
                    EndDate = this.DT2.Value;
                    // Moving the end to the next midnight makes DT2's whole day count. DT1 at
                    // 10:00 on the 5th with DT2 on the 4th gives an end of midnight on the 5th,
                    // which is earlier than the start, so the range is rejected.
                    EndDate = EndDate.Date.AddDays(1);
                    if (EndDate < BeginDate) {
                        MessageBox.Show(this,
                            "结束日期应该大于等于起始日期，请重新输入。",
                            "日期范围无效",
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Asterisk);
                        return;
                    }
                    #endregion
                    cwm.Show();
                    DataSetSell ds1 = new DataSetSell();
                    // Clone copies only the typed schema, so the table starts empty.
                    tempDS[0] = (DataSetSell)ds1.Clone();
                    // Picks the rows of the already-loaded sale list whose 品名规格 equals the clicked
                    // product.
                    tempDRS = DS0.Tables[0].Select("品名规格='" + EscapeFilterValue(paraValue) + "'");
                    if (tempDRS.Length > 0) {
                        for (int Count = 0; Count < tempDRS.Length; Count++) {
                            DataRow dRow = tempDS[0].Tables[0].NewRow();
                            for (int i = 0; i < tempDS[0].Tables[0].Columns.Count; i++) {
                                // Values are copied by column name, so DS0's table must contain
                                // every column of the DataSetSell table.
                                dRow[tempDS[0].Tables[0].Columns[i].ColumnName] = tempDRS[Count][tempDS[0].Tables[0].Columns[i].ColumnName];
                            }
                            tempDS[0].Tables[0].Rows.Add(dRow);
                        }

                        // The data source name must match the one the detail rdlc expects.
                        localReport.DataSources.Add(new ReportDataSource("DataSetSell_商品销售信息", tempDS[0].Tables[0]));
                        cwm.Hide();
                    } else {
                        cwm.Hide();
                        // With no matching rows, no data source is added and only a notice is
                        // shown.
                        MessageBox.Show(this, "没有符合条件的数据。", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }

                    #region 为了保证在切换时不会成为当前报表的尾巴。
                    // The product detail uses a 1010-pixel viewer, matching the width
                    // reportViewer_Back restores when it returns to grade 1.
                    this.reportViewer.Width = 1010;
                    //为了在初始界面就达到报表窗口水平居中的效果
                    //，程序必须事先知道报表窗口的Width属性，
                    //否则在初始化界面时报表窗口就不能保持水平居中。
                    if (this.Width > this.reportViewer.Width) {
                        this.reportViewer.Left = (this.Width - this.reportViewer.Width) / 2;
                    } else {
                        this.reportViewer.Left = 10;
                    }
                    //在初始化界面时正好可以令报表窗口上下左右包边为10个像素宽。
                    this.reportViewer.Top = 33;
                    this.reportViewer.Height = this.Height - 70;
                    //设置其它界面控件的正确位置。
                    setposition();
                    #endregion
                    break;
                case 2:
                    #region 过滤掉开始日期大于截止日期的情况。
                    BeginDate = this.DT1.Value;
                    EndDate = this.DT2.Value;
                    EndDate = EndDate.Date.AddDays(1);
                    if (EndDate < BeginDate) {
                        // In this branch only, a bad range also clears the viewer's data sources
                        // before returning.
                        this.reportViewer.LocalReport.DataSources.Clear();
                        MessageBox.Show(this,
                            "结束日期应该大于等于起始日期，请重新输入。",
                            "日期范围无效",
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Asterisk);
                        return;
                    }
                    #endregion
                    cwm.Show();
                    // Finds the clicked bill number in the loaded sale list to learn its type
                    // before anything else is loaded.
                    dr = DS0.Tables[0].Select("销售单编号='" + EscapeFilterValue(paraValue) + "'");
                    if (dr.Length > 0) {
                        // Column 3 of the first match holds the bill type. A value starting with
                        // PO sends the request to the POS detail loader; any other value goes to
                        // the management bill path.
                        detailType = dr[0][3].ToString();
                        if (detailType.Substring(0, 2).Equals("PO")) {//是POS销售单
                            currentReport = "POS端销售单";
                            // Loads the POS bill's rows from the server into DS7. On failure, msg
                            // holds the text shown to the user.
                            if (ClassReport.LoadPOSSaleDetailByID(FormMain.SystemParameter.ServerAddress, FormMain.SystemParameter.UserInfoString, paraValue, ref DS7, ref msg)) {
                                if (DS7.Tables[0].Rows.Count > 0) {
                                    #region 设置报表参数
                                    // Header parameters come from the first row by position: 0
                                    // date, 1 register, 2 warehouse, 3 settlement state, 4
                                    // salesperson, 5 customer, 6 member card.
                                    ReportParameter[] reportPara = new ReportParameter[9];
                                    reportPara[0] = new ReportParameter("收款机编号", DS7.Tables[0].Rows[0][1].ToString());
                                    reportPara[1] = new ReportParameter("仓库名称", DS7.Tables[0].Rows[0][2].ToString());
                                    reportPara[2] = new ReportParameter("结算状态", DS7.Tables[0].Rows[0][3].ToString());
                                    reportPara[3] = new ReportParameter("会员卡", DS7.Tables[0].Rows[0][6].ToString());
                                    reportPara[4] = new ReportParameter("客户", DS7.Tables[0].Rows[0][5].ToString());
                                    reportPara[5] = new ReportParameter("售货员", DS7.Tables[0].Rows[0][4].ToString());
                                    reportPara[6] = new ReportParameter("日期", DS7.Tables[0].Rows[0][0].ToString());
                                    string reportType = "";
                                    // Only the exact type POS退货 marks the bill as a return; every
                                    // other POS type leaves the marker blank.
                                    if (detailType.Equals("POS退货")) {
                                        reportType = "(退货)";
                                    }
                                    reportPara[7] = new ReportParameter("单类型", reportType);
                                    reportPara[8] = new ReportParameter("单号", paraValue);

                                    // A member card value shorter than 8 characters or not a valid
                                    // number is printed blank.
                                    if (reportPara[3].Values[0].Length < 8) {
                                        reportPara[3].Values[0] = "";
                                    }
                                    if (!ClassData.IsValidNumber(reportPara[3].Values[0])) {
                                        reportPara[3].Values[0] = "";
                                    }
                                    localReport.SetParameters(reportPara);
                                    #endregion
                                    DataSetPOSSaleDetail ds7 = new DataSetPOSSaleDetail();
                                    tempDS[1] = (DataSetPOSSaleDetail)ds7.Clone();
                                    // Each line is copied by position: DS7 columns 7 to 14 go into
                                    // target columns 2 to 9, and target columns 0 and 1 are set to
                                    // empty strings.
                                    for (int i = 0; i < DS7.Tables[0].Rows.Count; i++) {
                                        DataRow dRow = tempDS[1].Tables[0].NewRow();
                                        dRow[0] = "";
                                        dRow[1] = "";
                                        dRow[2] = DS7.Tables[0].Rows[i][7];
                                        dRow[3] = DS7.Tables[0].Rows[i][8];
                                        dRow[4] = DS7.Tables[0].Rows[i][9];
                                        dRow[5] = DS7.Tables[0].Rows[i][10];
                                        dRow[6] = DS7.Tables[0].Rows[i][11];
                                        dRow[7] = DS7.Tables[0].Rows[i][12];
                                        dRow[8] = DS7.Tables[0].Rows[i][13];
                                        dRow[9] = DS7.Tables[0].Rows[i][14];
                                        tempDS[1].Tables[0].Rows.Add(dRow);
                                    }
                                    // The data source name must match the one the POS bill rdlc
                                    // expects.
                                    localReport.DataSources.Add(new ReportDataSource("DataSetPOSSaleDetail_POS销售详细信息", tempDS[1].Tables[0]));
                                } else {
                                    cwm.Hide();
                                    MessageBox.Show(this, "没有符合条件的数据。", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                }
                                cwm.Hide();
                            } else {
                                cwm.Hide();
                                this.reportViewer.LocalReport.DataSources.Clear();
                                MessageBox.Show(this, msg, "装载商品POS销售明细失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            }
                        } else {//不是POS销售单
                            currentReport = "管理端销售单";
                            // Management bills are loaded and filled by a separate helper, with
                            // the same drilled report and bill number.
                            drillToManageSaleBill(localReport, paraValue);
                        }
                    } else {
                        cwm.Hide();
                        MessageBox.Show(this, "没有符合条件的数据。", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                    cwm.Hide();
                    #region 为了保证从详细返回后，当前报表的窗口宽度
                    // A bill uses a 750-pixel viewer, so stepping back afterwards does not leave
                    // the wider product layout.
                    this.reportViewer.Width = 750;
                    if (this.Width > this.reportViewer.Width) {
                        this.reportViewer.Left = (this.Width - this.reportViewer.Width) / 2;
                    } else {
                        this.reportViewer.Left = 10;
                    }
                    //在初始化界面时正好可以令报表窗口上下左右包边为10个像素宽。
                    this.reportViewer.Top = 33;
                    this.reportViewer.Height = this.Height - 70;
                    //设置其它界面控件的正确位置。
                    setposition();
                    #endregion
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// 挖取指定单号对应的管理端销售单，并将其填充到报表中。
        /// </summary>
        /// <param name="localReport">报表类对象</param>
        /// <param name="paraValue">对应的单号</param>
        private void drillToManageSaleBill(LocalReport localReport, string paraValue) {
            // Loads one management-side sale bill by number and fills the drilled report's 23
            // parameters and its 销售单详细信息 table. If the bill has no rows, placeholder values and an
            // empty table are bound. If the load itself fails, only an error message is shown.
            string msg = "";
            DataSet dsprint = new DataSet();
            bool isSelectMemberBaseInfoList = false;//是否查询会员信息表
            // Fills dsprint with one row per bill line; header fields are read from the first row.
            if (ClassReport.LoadSaleBillBYID(FormMain.SystemParameter.ServerAddress, FormMain.SystemParameter.UserInfoString, paraValue, ref dsprint, ref msg)) {
                if (dsprint.Tables[0].Rows.Count > 0) {
                    #region 填充报表参数
                    // All 23 slots are assigned on this path, so SetParameters receives no null
                    // entries.
                    ReportParameter[] reportPara = new ReportParameter[23];
                    #region 基本参数定义

                    #region 第一栏
                    reportPara[0] = new ReportParameter("商户名", FormMain.SystemParameter.CompanyName);
                    reportPara[1] = new ReportParameter("开单日期", dsprint.Tables[0].Rows[0]["销售日期"].ToString());
                    reportPara[2] = new ReportParameter("收款账户", dsprint.Tables[0].Rows[0]["货款收款账户"].ToString());
                    reportPara[3] = new ReportParameter("打印日期", DateTime.Today.Year.ToString() + "-" + DateTime.Today.Month.ToString() + "-" + DateTime.Today.Day.ToString());
                    reportPara[4] = new ReportParameter("出货仓库", dsprint.Tables[0].Rows[0]["仓库"].ToString());
                    #endregion

                    #region 第二栏
                    reportPara[5] = new ReportParameter("购货单位名称", dsprint.Tables[0].Rows[0]["顾客"].ToString());

                    msg = "";
                    // Phone and address are looked up only when both the trading-partner list and
                    // the member list load; otherwise both are left blank.
                    if (FormMain.Bargainer.Load("%", "是", "%", "%", ref msg) && (FormMain.MemberBaseInfo.Load(ref msg))) {
                        DataRow[] dr = null;
                        //先在会员列表中选取符合会员卡号的数据行
                        if (dsprint.Tables[0].Rows[0]["顾客"].ToString().Length >= 8 && ClassData.IsValidNumber(dsprint.Tables[0].Rows[0]["顾客"].ToString())) {
                            isSelectMemberBaseInfoList = true;
                            dr = FormMain.MemberBaseInfo.MemberBaseInfoListDS.Tables[0].Select("往来单位名称='" + EscapeFilterValue(dsprint.Tables[0].Rows[0]["顾客"].ToString()) + "'");
                        }
                        if (!isSelectMemberBaseInfoList) {
                            dr = FormMain.Bargainer.BargainerListDS.Tables[0].Select("往来单位名称='" + EscapeFilterValue(dsprint.Tables[0].Rows[0]["顾客"].ToString()) + "'");
                        }
                        if (dr.Length > 0) {
                            if (isSelectMemberBaseInfoList) {
                                string telAndMoble = "";
                                // For a member, the fixed phone and the mobile are joined with a
                                // space, for example "5550100 13800000000". A missing fixed phone
                                // leaves only the mobile.
                                if (dr[0]["联系电话"] != DBNull.Value) {
                                    telAndMoble += dr[0]["联系电话"].ToString() + " ";
                                }
                                if (dr[0]["手机电话"] != DBNull.Value) {
                                    telAndMoble += dr[0]["手机电话"].ToString();
                                }
                                reportPara[6] = new ReportParameter("购货单位电话", telAndMoble);
                            } else {
                                if (dr[0]["联系电话"] == DBNull.Value) {
                                    reportPara[6] = new ReportParameter("购货单位电话", "");
                                } else {
                                    reportPara[6] = new ReportParameter("购货单位电话", dr[0]["联系电话"].ToString());
                                }
                            }
                            if (dr[0]["邮政地址"] == DBNull.Value) {
                                reportPara[7] = new ReportParameter("购货单位地址", "");
                            } else {
                                reportPara[7] = new ReportParameter("购货单位地址", dr[0]["邮政地址"].ToString());
                            }
                        } else {
                            reportPara[6] = new ReportParameter("购货单位电话", "");
                            reportPara[7] = new ReportParameter("购货单位地址", "");
                        }
                    } else {
                        //装载来往单位列表失败
                        reportPara[6] = new ReportParameter("购货单位电话", "");
                        reportPara[7] = new ReportParameter("购货单位地址", "");
                    }
                    // A total that is not a valid number prints a blank uppercase amount and 0.
                    // Otherwise Money.GetCnString produces the Chinese uppercase text.
                    if (!ClassData.IsValidNumber(dsprint.Tables[0].Rows[0]["总金额"].ToString())) {
                        reportPara[8] = new ReportParameter("金额大写", "");
                        reportPara[9] = new ReportParameter("金额", "0");
                    } else {
                        reportPara[8] = new ReportParameter("金额大写", Money.GetCnString(dsprint.Tables[0].Rows[0]["总金额"].ToString()));
                        if (dsprint.Tables[0].Rows[0]["总金额"] == DBNull.Value) {
                            reportPara[9] = new ReportParameter("金额", "0");
                        } else {
                            reportPara[9] = new ReportParameter("金额", dsprint.Tables[0].Rows[0]["总金额"].ToString());
                        }
                    }
                    string bbal = "";
                    string sPayment = string.Empty;
                    string sRecord = string.Empty;
                    // A leading minus is stripped from the total and from the received amount, so
                    // returns, which are stored negative, are compared as positive amounts.
                    if (dsprint.Tables[0].Rows[0]["总金额"] != DBNull.Value) {
                        if (dsprint.Tables[0].Rows[0]["总金额"].ToString().Substring(0, 1).Equals("-")) {
                            sPayment = dsprint.Tables[0].Rows[0]["总金额"].ToString().Substring(1, dsprint.Tables[0].Rows[0]["总金额"].ToString().Length - 1);
                        } else {
                            sPayment = dsprint.Tables[0].Rows[0]["总金额"].ToString();
                        }
                        sPayment = Money.getMoneyFormatString(sPayment);
                    }
                    if (dsprint.Tables[0].Rows[0]["收款金额"] != DBNull.Value) {
                        if (dsprint.Tables[0].Rows[0]["收款金额"].ToString().Substring(0, 1).Equals("-")) {
                            sRecord = dsprint.Tables[0].Rows[0]["收款金额"].ToString().Substring(1, dsprint.Tables[0].Rows[0]["收款金额"].ToString().Length - 1);
                        } else {
                            sRecord = dsprint.Tables[0].Rows[0]["收款金额"].ToString();
                        }
                        sRecord = Money.getMoneyFormatString(sRecord);
                    }
                    // The difference is billed minus received. A total of 100 with 80 received
                    // gives 20, which prints as received 80 and 20 outstanding. A difference of 0
                    // prints 已结清, and a negative difference is flipped and shown as overpaid.
                    decimal diff = (sPayment.Length > 0 ? decimal.Parse(sPayment) : 0m) - (sRecord.Length > 0 ? decimal.Parse(sRecord) : 0m);
                    // Return bills use paid or unpaid wording and sales use received or unreceived
                    // wording; the arithmetic is the same for both.
                    if (dsprint.Tables[0].Rows[0]["业务类型"].ToString().Equals("退货")) {
                        if (diff == 0) {
                            bbal = "已结清";
                        } else if (diff > 0) {
                            bbal = "实付货款: " + sRecord + " 未付货款: " + Money.getMoneyFormatString(diff.ToString());
                        } else {
                            diff *= -1;
                            bbal = "实付货款: " + sRecord + " 多付货款: " + Money.getMoneyFormatString(diff.ToString());
                        }
                    } else {
                        if (diff == 0) {
                            bbal = "已结清";
                        } else if (diff > 0) {
                            bbal = "实收货款: " + sRecord + " 未收货款: " + Money.getMoneyFormatString(diff.ToString());
                        } else {
                            diff *= -1;
                            bbal = "实收货款: " + sRecord + " 多收货款: " + Money.getMoneyFormatString(diff.ToString());
                        }
                    }
                    reportPara[10] = new ReportParameter("结算状态", bbal);
                    reportPara[11] = new ReportParameter("备注", dsprint.Tables[0].Rows[0]["备注"].ToString());
                    #endregion

                    #region 第三栏
                    reportPara[12] = new ReportParameter("电话", FormMain.SystemParameter.CompanyTel);
                    reportPara[13] = new ReportParameter("地址", FormMain.SystemParameter.CompanyAddress);
                    ClassUserInfo staffinfo = new ClassUserInfo(FormMain.SystemParameter.UserInfoString);
                    reportPara[14] = new ReportParameter("制单人", staffinfo.StaffName);
                    reportPara[15] = new ReportParameter("经手人", dsprint.Tables[0].Rows[0]["收款员"].ToString());
                    #endregion

                    #endregion

                    #region 销售单有别而改变的参数
                    // The business type decides the title marker, the bill-kind label, the account
                    // direction (付款 or 收款) and the warehouse direction (入库 or 出库). Only sales get
                    // a discount line.
                    if (dsprint.Tables[0].Rows[0]["业务类型"].ToString().Equals("退货")) {
                        reportPara[16] = new ReportParameter("单类型", "(退货)");
                        reportPara[17] = new ReportParameter("单号类型", "退货");
                        reportPara[18] = new ReportParameter("单号", paraValue);
                        reportPara[19] = new ReportParameter("账户类型", "付款");
                        reportPara[20] = new ReportParameter("仓库类型", "入库");
                        reportPara[21] = new ReportParameter("折扣信息", "");
                    } else {
                        reportPara[16] = new ReportParameter("单类型", "");
                        reportPara[17] = new ReportParameter("单号类型", "销售");
                        reportPara[18] = new ReportParameter("单号", paraValue);
                        reportPara[19] = new ReportParameter("账户类型", "收款");
                        reportPara[20] = new ReportParameter("仓库类型", "出库");
                        decimal disPrice = 0m;
                        decimal price = 0m;
                        decimal xSum = 0m;
                        #region 计算货单折扣
                        // xSum adds retail price times quantity over all lines; the variable
                        // disPrice holds the quantity. A null price or quantity counts as 0.
                        for (int Count = 0; Count < dsprint.Tables[0].Rows.Count; Count++) {
                            if (dsprint.Tables[0].Rows[Count]["零售价"] != DBNull.Value) {
                                price = decimal.Parse(dsprint.Tables[0].Rows[Count]["零售价"].ToString());
                            } else {
                                price = 0m;
                            }
                            if (dsprint.Tables[0].Rows[Count]["销售数量"] != DBNull.Value) {
                                disPrice = decimal.Parse(dsprint.Tables[0].Rows[Count]["销售数量"].ToString());
                            } else {
                                disPrice = 0m;
                            }
                            xSum += price * disPrice;
                        }

                        string tipmsg = "";
                        if (xSum == 0) {
                            // With no retail value to divide by, a message is printed in place of
                            // a discount.
                            tipmsg = "商品原价无效";
                        } else {
                            // The discount is the bill total times 10 over xSum. A total of 80
                            // over xSum 100 gives 8, which prints as "8折". "#.#" keeps at most
                            // one decimal, so 8.75 prints as "8.8".
                            decimal ztExpression = ((sPayment.Length > 0 ? decimal.Parse(sPayment) : 0m) * 10) / xSum;
                            tipmsg = "商品总折扣：" + ztExpression.ToString("#.#") + "折";
                        }
                        #endregion
                        reportPara[21] = new ReportParameter("折扣信息", tipmsg);
                    }
                    #endregion
                    #region 表尾信息
                    // The footer text comes from FormMain.ReportTailMessage and is set on both
                    // paths.
                    reportPara[22] = new ReportParameter("表尾", FormMain.ReportTailMessage);
                    #endregion
                    localReport.SetParameters(reportPara);
                    #endregion

                    #region 填充报表数据集
                    DataSetXSD ds = new DataSetXSD();
                    // Only the named columns are copied into the typed DataSetXSD table that the
                    // bill rdlc reads.
                    for (int Count = 0; Count < dsprint.Tables[0].Rows.Count; Count++) {
                        DataRow dRow = ds.Tables[0].NewRow();
                        dRow["用户编号"] = dsprint.Tables[0].Rows[Count]["用户编号"];
                        dRow["销售单编号"] = dsprint.Tables[0].Rows[Count]["销售单编号"];
                        if (dsprint.Tables[0].Rows[Count]["单内序号"] != DBNull.Value) {
                            dRow["单内序号"] = dsprint.Tables[0].Rows[Count]["单内序号"];
                        } else {
                            // A null line sequence number is stored as 0.
                            dRow["单内序号"] = 0;
                        }
                        dRow["商品名称"] = dsprint.Tables[0].Rows[Count]["商品名称"];
                        dRow["计量单位"] = dsprint.Tables[0].Rows[Count]["计量单位"];
                        dRow["销售单价"] = dsprint.Tables[0].Rows[Count]["销售单价"];
                        dRow["销售数量"] = dsprint.Tables[0].Rows[Count]["销售数量"];
                        dRow["金额"] = dsprint.Tables[0].Rows[Count]["金额"];
                        dRow["备注"] = dsprint.Tables[0].Rows[Count]["备注"];
                        ds.Tables[0].Rows.Add(dRow);
                    }

                    localReport.DataSources.Add(new ReportDataSource("DataSetXSD_销售单详细信息", ds.Tables[0]));
                    #endregion
                } else {
                    #region 设置空的报表参数
                    // Placeholder parameters let the bill layout render with an empty body while
                    // still showing the bill number and company details.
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
                    ClassUserInfo staffinfo = new ClassUserInfo(FormMain.SystemParameter.UserInfoString);
                    reportPara[14] = new ReportParameter("制单人", staffinfo.StaffName);
                    reportPara[15] = new ReportParameter("经手人", "");
                    reportPara[16] = new ReportParameter("单类型", "");
                    reportPara[17] = new ReportParameter("单号类型", "销售");
                    reportPara[18] = new ReportParameter("单号", paraValue);
                    reportPara[19] = new ReportParameter("账户类型", "收款");
                    reportPara[20] = new ReportParameter("仓库类型", "出库");
                    reportPara[21] = new ReportParameter("折扣信息", "");
                    reportPara[22] = new ReportParameter("表尾", FormMain.ReportTailMessage);
                    localReport.SetParameters(reportPara);

                    DataSetXSD ds = new DataSetXSD();
                    // An empty table is still bound under the same name, so the report has its
                    // data source even with no lines.
                    localReport.DataSources.Add(new ReportDataSource("DataSetXSD_销售单详细信息", ds.Tables[0]));
                    #endregion
                    MessageBox.Show(this, "未找到该销售单，请确认该单是否已删除！\n", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            } else {
                // On a load failure no parameters or data sources are set on the drilled report;
                // only the error and the loader's message are shown.
                MessageBox.Show(this, "错误代码：0704162042。获取管理端销售单失败！\n" + msg, "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// 刷新报表，重新给报表中的数据集赋值。
        /// </summary>
        private void button1_Click(object sender, EventArgs e) {
            // Print is enabled as soon as a view is requested, even if the load below then fails.
            this.btnprint.Enabled = true;

            ReportDataSource reportDataSource2 = new ReportDataSource();
            grade = 0;
            // Reset drops the drillthrough history and the report definition, so the binding and
            // embedded resource are set again below, as in InitializeComponent.
            this.reportViewer.Reset();
            #region 变量值初始化
            ((ISupportInitialize)(this.商品销售信息BindingSource)).BeginInit();
            ((ISupportInitialize)(this.dataSetSell)).BeginInit();
            this.SuspendLayout();
            this.商品销售信息BindingSource.DataMember = "商品销售信息";
            this.商品销售信息BindingSource.DataSource = this.dataSetSell;
            this.dataSetSell.DataSetName = "DataSetSell";
            this.dataSetSell.SchemaSerializationMode = SchemaSerializationMode.IncludeSchema;
            reportDataSource2.Name = "DataSetSell_商品销售信息";
            reportDataSource2.Value = this.商品销售信息BindingSource;
            this.reportViewer.LocalReport.DataSources.Add(reportDataSource2);
            // The report definition must be in place before SetParameters below, so that the
            // parameter names can be matched against it.
            this.reportViewer.LocalReport.ReportEmbeddedResource = "WindowsApplicationMain.Report.BELDATIXReport.Report.ReportSale.rdlc";
            ((ISupportInitialize)(this.商品销售信息BindingSource)).EndInit();
            ((ISupportInitialize)(this.dataSetSell)).EndInit();
            this.ResumeLayout(false);
            this.reportViewer.Enabled = true;
            #endregion

            #region 设置系统默认的报表参数
            // Slots are filled out of order, but parameters are matched by name, so the index
            // order does not matter.
            ReportParameter[] reportPara = new ReportParameter[5];
            reportPara[1] = new ReportParameter("编制单位", FormMain.SystemParameter.CompanyName);
            ClassUserInfo staffinfo = new ClassUserInfo(FormMain.SystemParameter.UserInfoString);
            reportPara[2] = new ReportParameter("操作员", staffinfo.StaffName);
            reportPara[3] = new ReportParameter("日期段", "起始日期："
              + this.DT1.Value.Year + "-" + this.DT1.Value.Month + "-" + this.DT1.Value.Day + "　"
              + "终止日期：" + this.DT2.Value.Year + "-" + this.DT2.Value.Month + "-" + this.DT2.Value.Day);
            reportPara[0] = new ReportParameter("打印日期", DateTime.Today.Year.ToString() + "-" + DateTime.Today.Month.ToString() + "-" + DateTime.Today.Day.ToString());
            reportPara[4] = new ReportParameter("商品类别", "");
            this.reportViewer.LocalReport.SetParameters(reportPara);
            #endregion
            #region 过滤掉开始日期大于截止日期的情况。
            string msg = "";
            DateTime beginTime = this.DT1.Value;
            DateTime overTime = this.DT2.Value;
            // As in the drillthrough check, the end becomes the next midnight, so the whole DT2
            // day is loaded and a DT2 earlier than DT1's date is rejected.
            overTime = overTime.Date.AddDays(1);
            if (overTime < beginTime) {
                this.reportViewer.LocalReport.DataSources.Clear();
                MessageBox.Show(this,
                    "结束日期应该大于等于起始日期，请重新输入。",
                    "日期范围无效",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Asterisk);
                return;
            }
            #endregion
            ClassWaitMessage cwm = new ClassWaitMessage("正在装载数据，请稍候......");
            cwm.Show();
            // Loads every sale row in the range into DS0, which drillthrough then filters.
            if (ClassReport.LoadSaleList(FormMain.SystemParameter.ServerAddress, FormMain.SystemParameter.UserInfoString, beginTime, overTime, ref DS0, ref msg)) {
                if (DS0.Tables[0].Rows.Count >= 0) {
                    DataSetSell ds1 = new DataSetSell();
                    tempDS[0] = (DataSetSell)ds1.Clone();
                    for (int Count = 0; Count < DS0.Tables[0].Rows.Count; Count++) {
                        DataRow dRow = tempDS[0].Tables[0].NewRow();
                        for (int i = 0; i < tempDS[0].Tables[0].Columns.Count; i++) {
                            dRow[tempDS[0].Tables[0].Columns[i].ColumnName] = DS0.Tables[0].Rows[Count][tempDS[0].Tables[0].Columns[i].ColumnName];
                        }
                        // Rows with business type POS收应收款 and rows with no 品名规格 are left out of
                        // the summary. They stay in DS0, though.
                        if ((!dRow["业务类型"].Equals("POS收应收款")) && dRow["品名规格"] != DBNull.Value)
                            tempDS[0].Tables[0].Rows.Add(dRow);
                    }
                    //赋值数据集
                    dataSetSell =(DataSetSell)tempDS[0].Copy();
                    商品销售信息BindingSource.DataSource = dataSetSell;

                    // Refresh re-renders the summary with the newly bound rows.
                    this.reportViewer.RefreshReport();
                    cwm.Hide();
                } else {
                    cwm.Hide();
                    this.reportViewer.LocalReport.DataSources.Clear();
                    MessageBox.Show(this, "没有符合条件的数据。", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            } else {
                cwm.Hide();
                this.reportViewer.LocalReport.DataSources.Clear();
                MessageBox.Show(this, msg, "装载商品销售信息失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            #region 为了保证在切换时不会成为当前报表的尾巴。
            // The summary always returns to the 750-pixel viewer, whatever level was shown before.
            this.reportViewer.Width = 750;
            //为了在初始界面就达到报表窗口水平居中的效果
            //，程序必须事先知道报表窗口的Width属性，
            //否则在初始化界面时报表窗口就不能保持水平居中。
            if (this.Width > this.reportViewer.Width) {
                this.reportViewer.Left = (this.Width - this.reportViewer.Width) / 2;
            } else {
                this.reportViewer.Left = 10;
            }
            //在初始化界面时正好可以令报表窗口上下左右包边为10个像素宽。
            this.reportViewer.Top = 33;
            this.reportViewer.Height = this.Height - 70;
            //设置其它界面控件的正确位置。
            setposition();
            #endregion
        }

        /// <summary>
        /// 窗体激活。在窗体第一次激活时装载客户信息列表。
        /// </summary>
        private void FormStockPrint_Activated(object sender, EventArgs e) {
            // The flag is cleared before loading, so a re-activation during the load does not
            // start a second load.
            if (FirstActived) {
                string msg = "";
                FirstActived = false;//执行完第一次激活之后，当窗体重新激活时，就不再执行第一次激活时的功能。
                // Painting the form first keeps it from showing blank while the blocking load
                // runs.
                this.Refresh();
                ClassWaitMessage cwm = new ClassWaitMessage("正在装载数据，请稍候......");
                cwm.Show();
                if (!FormMain.Bargainer.Load("%", "是", "%", "%", ref msg)) {//装载客户信息列表数据
                    cwm.Hide();
                    msg += "错误代码：0608141850。装载客户信息列表失败。\n";
                    MessageBox.Show(this, msg, "装载客户信息列表失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                cwm.Hide();
            }
        }

        /// <summary>
        /// 报表后退时触发
        /// </summary>
        private void reportViewer_Back(object sender, BackEventArgs e) {
            // Going back from the product detail returns to the summary. Going back from a bill
            // returns to the product detail, and the form is widened to 1020 again.
            if (currentReport == "商品销售明细") {
                currentReport = "商品销售汇总";
            } else {
                currentReport = "商品销售明细";
                this.Width = 1020;
            }
            // After the decrement, grade 1 means the product detail is shown again and gets the
            // 1010 viewer. Any other value gets 750; for example, 1 goes to 0 back at the summary.
            grade--;
            if (grade == 1) {
                this.reportViewer.Width = 1010;
            } else {
                this.reportViewer.Width = 750;
            }
            //为了在初始界面就达到报表窗口水平居中的效果
            //，程序必须事先知道报表窗口的Width属性，
            //否则在初始化界面时报表窗口就不能保持水平居中。
            if (this.Width > this.reportViewer.Width) {
                // Same centring rule as the other layout paths, then the toolbar follows the new
                // viewer edges.
                this.reportViewer.Left = (this.Width - this.reportViewer.Width) / 2;
            } else {
                this.reportViewer.Left = 10;
            }
            //在初始化界面时正好可以令报表窗口上下左右包边为10个像素宽。
            this.reportViewer.Top = 33;
            this.reportViewer.Height = this.Height - 70;
            //设置其它界面控件的正确位置。
            setposition();
        }
    }
}
