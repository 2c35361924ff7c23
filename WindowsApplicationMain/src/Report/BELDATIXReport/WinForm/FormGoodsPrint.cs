/*
 * Shows a purchase summary report for a chosen date range in a ReportViewer and lets the user
 * drill down from it, first to the rows for one goods name and then to a single purchase slip. On
 * load the pickers default to the first and last day of the current month, and the report gets its
 * header parameters but stays disabled. The view button then fetches rows into DS0, copies them
 * into DS through the DataSetStockDetail schema, and binds that copy. Drill-through events filter
 * those two cached sets by the clicked goods name or slip number, and grade records which level is
 * shown. Back steps grade down, and width, centering and printing follow grade; every layout
 * change ends in setposition, which lines the buttons and pickers up with the viewer's current
 * edges.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Data;

namespace WindowsApplicationMain.Report.BELDATIXReport.WinForm
{
    /// <summary>
    /// The form opens maximized with a minimum width of 770, so the 750-wide summary viewer always
    /// fits with some margin.
    /// </summary>
    public class FormGoodsPrint : Form
    {
        /// <summary>
        /// Container for the designer-created components (here the binding source); it is released
        /// in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private Microsoft.Reporting.WinForms.ReportViewer reportViewer;
        private System.Windows.Forms.Button btnprint;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.DateTimePicker DT1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.DateTimePicker DT2;
        private System.Windows.Forms.Button button1;
        /// <summary>
        /// The typed dataset that the binding source reads from; button1_Click replaces it with a
        /// copy of DS after each successful load, so it is not the same instance for the form's
        /// whole life.
        /// </summary>
        private DataSetStockDetail dataSetStockDetail;
        /// <summary>
        /// The summary report's data source is bound through this source, so repointing its
        /// DataSource is enough to change what the summary report shows on the next refresh.
        /// </summary>
        private System.Windows.Forms.BindingSource 商品进货信息BindingSource;
        private System.Windows.Forms.Label labelKeyTip;
        private System.Windows.Forms.Button buttonClose;
        private System.Windows.Forms.Button buttonHelp;

        //标识是否是第一次激活窗体。如果是第一次激活，则需要装载供货商基本信息表
        private bool FirstActived = true;

        //打印的数据
        private DataSet[] tempDS = new DataSet[2];

        /// <summary>
        /// Holds the loaded rows trimmed to the DataSetStockDetail columns; the goods-level
        /// drill-through filters this set by 商品名称.
        /// </summary>
        private DataSet DS = new DataSet();
        /// <summary>
        /// Filled by LoadStockgoodsDetailt with the full query result. DS takes only as many
        /// columns as the typed table has, so the slip-level drill-through reads DS0 directly for
        /// fields such as column 17 and 用户编号.
        /// </summary>
        private DataSet DS0 = new DataSet();
        /// <summary>
        /// Rows picked by the latest Select in a drill-through, shared between the filter step and
        /// the copy loops that follow it.
        /// </summary>
        private DataRow[] tempDRS;

        /// <summary>
        /// Report level now on screen: 0 for the summary, 1 for one goods name, 2 for one slip.
        /// button1_Click sets it to 0, Drillthrough raises it, Back lowers it, and Resize, Back and
        /// btnprint_Click choose width and print call from it.
        /// </summary>
        private int grade = 0;
        /// <summary>
        /// Last pointer position stored by a button's MouseMove. X is shifted into form coordinates
        /// by adding the button's Left; Y stays button-relative, which is close to form coordinates
        /// because setposition puts the buttons at top 4.
        /// </summary>
        private int MouseX = 0;
        private int MouseY = 0;
        /// <summary>
        /// Sets the summary layout before the form is shown; Resize repeats the same centering
        /// whenever the size changes later.
        /// </summary>
        public FormGoodsPrint()
        {
            InitializeComponent();
            //设置窗体的标题
            this.Text = "商品进货汇总表";
            
            this.reportViewer.Width = 750;
            //设置在窗口中的显示位置
            if (this.Width > this.reportViewer.Width)
            {
                // Centers the viewer horizontally, e.g. a 1000-wide form gives Left = (1000 - 750)
                // / 2 = 125; a form no wider than the viewer gets a fixed 10 px margin instead.
                this.reportViewer.Left = (this.Width - this.reportViewer.Width) / 2;
            }
            else
            {
                this.reportViewer.Left = 10;
            }
            // Top 33 leaves room for the row of pickers and buttons above the viewer, and Height -
            // 70 keeps the bottom edge inside the form.
            this.reportViewer.Top = 33;
            this.reportViewer.Height = this.Height - 70;

            //调整按钮和控件的位置
            setposition();
        }

        /// <summary>
        /// Only an explicit dispose releases the component container; the base call then disposes
        /// the controls.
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
        /// Designer layout. The report data source name must match the dataset name inside the
        /// embedded rdlc, and button1_Click repeats this binding after resetting the viewer. The
        /// viewer's own print button is hidden and btnprint starts disabled, so printing goes
        /// through btnprint_Click only after a report has been loaded.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Microsoft.Reporting.WinForms.ReportDataSource reportDataSource1 = new Microsoft.Reporting.WinForms.ReportDataSource();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormGoodsPrint));
            this.商品进货信息BindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.dataSetStockDetail = new DataSetStockDetail();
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
            ((System.ComponentModel.ISupportInitialize)(this.商品进货信息BindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataSetStockDetail)).BeginInit();
            this.SuspendLayout();
            // 
            // 商品进货信息BindingSource
            // 
            this.商品进货信息BindingSource.DataMember = "商品进货信息";
            this.商品进货信息BindingSource.DataSource = this.dataSetStockDetail;
            // 
            // dataSetStockDetail
            // 
            this.dataSetStockDetail.DataSetName = "DataSetStockDetail";
            this.dataSetStockDetail.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // reportViewer
            // 
            reportDataSource1.Name = "DataSetStockDetail_商品进货信息";
            reportDataSource1.Value = this.商品进货信息BindingSource;
            this.reportViewer.LocalReport.DataSources.Add(reportDataSource1);
            this.reportViewer.LocalReport.ReportEmbeddedResource = "WindowsApplicationMain.Report.BELDATIXReport.Report.ReportGoods.rdlc";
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
            this.btnprint.Location = new System.Drawing.Point(479, 18);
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
            this.DT1.Location = new System.Drawing.Point(60, 16);
            this.DT1.Name = "DT1";
            this.DT1.Size = new System.Drawing.Size(112, 21);
            this.DT1.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(192, 16);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(17, 12);
            this.label2.TabIndex = 0;
            this.label2.Text = "到";
            // 
            // DT2
            // 
            this.DT2.Location = new System.Drawing.Point(215, 16);
            this.DT2.Name = "DT2";
            this.DT2.Size = new System.Drawing.Size(134, 21);
            this.DT2.TabIndex = 2;
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(365, 15);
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
            this.labelKeyTip.Location = new System.Drawing.Point(418, 40);
            this.labelKeyTip.Name = "labelKeyTip";
            this.labelKeyTip.Size = new System.Drawing.Size(55, 14);
            this.labelKeyTip.TabIndex = 471;
            this.labelKeyTip.Text = "提示信息";
            this.labelKeyTip.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.labelKeyTip.Visible = false;
            // 
            // buttonClose
            // 
            this.buttonClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonClose.Location = new System.Drawing.Point(662, 20);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(88, 22);
            this.buttonClose.TabIndex = 12;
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
            this.buttonHelp.Location = new System.Drawing.Point(568, 19);
            this.buttonHelp.Name = "buttonHelp";
            this.buttonHelp.Size = new System.Drawing.Size(88, 22);
            this.buttonHelp.TabIndex = 11;
            this.buttonHelp.Tag = "40";
            this.buttonHelp.Text = "帮助&H";
            this.buttonHelp.UseVisualStyleBackColor = false;
            this.buttonHelp.MouseLeave += new System.EventHandler(this.buttonHelp_MouseLeave);
            this.buttonHelp.Click += new System.EventHandler(this.buttonHelp_Click);
            this.buttonHelp.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonHelp_MouseMove);
            this.buttonHelp.MouseHover += new System.EventHandler(this.buttonHelp_MouseHover);
            // 
            // FormGoodsPrint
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
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(770, 0);
            this.Name = "FormGoodsPrint";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "FormGoodsPrint";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Resize += new System.EventHandler(this.FormStockPrint_Resize);
            this.Activated += new System.EventHandler(this.FormStockPrint_Activated);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormStock_KeyDown);
            this.Load += new System.EventHandler(this.FormStockPrint_Load);
            ((System.ComponentModel.ISupportInitialize)(this.商品进货信息BindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataSetStockDetail)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        //调整按钮和控件的位置
        private void setposition()
        {
            // Right-aligns Close with the viewer's right edge and chains Help and Print leftwards
            // 6 px apart, e.g. viewer Left 125 and Width 750 with 88-wide buttons give Close 787,
            // Help 693 and Print 599.
            buttonClose.Left = reportViewer.Left + (reportViewer.Width - buttonClose.Width);
            buttonClose.Top = 4;
            buttonHelp.Left = buttonClose.Left - buttonHelp.Width - 6;
            buttonHelp.Top = 4;
            btnprint.Left = buttonHelp.Left - btnprint.Width - 6;
            btnprint.Top = 4;

            // Labels sit at top 9 while the pickers and buttons sit at top 4, so the label text
            // lines up with the text inside the taller controls.
            label1.Top = 9;
            label1.Left = reportViewer.Left + 6;
            DT1.Top = 4;
            // Each control in the left group starts 6 px past the right edge of the one before it,
            // so changing a label's width shifts every control after it.
            DT1.Left = label1.Left + label1.Width + 6;
            label2.Left = DT1.Left + DT1.Width + 6;
            label2.Top = label1.Top;
            DT2.Top = 4;
            DT2.Left = label2.Left + label2.Width + 6;
            button1.Left = DT2.Left + DT2.Width + 6;
            button1.Top = 4;
        }

        /// <summary>
        /// Enter moves focus like Tab. This fires for keys pressed in any child control because
        /// Load sets KeyPreview.
        /// </summary>
        private void FormStock_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return) SendKeys.Send("{TAB}");
        }



        /// <summary>
        /// Shows a fixed message only; no help file is opened.
        /// </summary>
        private void buttonHelp_Click(object sender, EventArgs e)
        {
            MessageBox.Show("帮助文档正在制作中，请随时关注浩莲网站。");
        }

        /// <summary>
        /// Close is also the form's CancelButton, so Escape closes the form as well.
        /// </summary>
        private void buttonClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        /// <summary>
        /// Records the pointer for the print button's shortcut tip; only X is offset by the
        /// button's Left.
        /// </summary>
        private void btnprint_MouseMove(object sender, MouseEventArgs e)
        {
            MouseX = e.X + btnprint.Left;
            MouseY = e.Y;
        }

        /// <summary>
        /// All four buttons share labelKeyTip, and each hover overwrites its text and moves it 20
        /// px right and below the last stored pointer position. The text matches the &amp; mnemonic
        /// in the button's caption.
        /// </summary>
        private void btnprint_MouseHover(object sender, EventArgs e)
        {
            labelKeyTip.Left = MouseX + 20;
            labelKeyTip.Top = MouseY + 20;
            labelKeyTip.Text = "Alt+P";
            labelKeyTip.Show();
        }

        /// <summary>
        /// Hides the shared tip as soon as the pointer leaves, whichever button showed it.
        /// </summary>
        private void btnprint_MouseLeave(object sender, EventArgs e)
        {
            labelKeyTip.Hide();
        }

        /// <summary>
        /// Same tip placement as the print button, with the help button's shortcut text.
        /// </summary>
        private void buttonHelp_MouseHover(object sender, EventArgs e)
        {
            labelKeyTip.Left = MouseX + 20;
            labelKeyTip.Top = MouseY + 20;
            labelKeyTip.Text = "Alt+H";
            labelKeyTip.Show();
        }

        /// <summary>
        /// Hides the shared tip when the pointer leaves the help button.
        /// </summary>
        private void buttonHelp_MouseLeave(object sender, EventArgs e)
        {
            labelKeyTip.Hide();
        }

        /// <summary>
        /// Stores the pointer position for the help button's tip in the same way as the print
        /// button.
        /// </summary>
        private void buttonHelp_MouseMove(object sender, MouseEventArgs e)
        {
            MouseX = e.X + buttonHelp.Left;
            MouseY = e.Y;
        }

        /// <summary>
        /// Same tip placement, using the position stored by the close button's MouseMove.
        /// </summary>
        private void buttonClose_MouseHover(object sender, EventArgs e)
        {
            labelKeyTip.Left = MouseX + 20;
            labelKeyTip.Top = MouseY + 20;
            labelKeyTip.Text = "Alt+Q";
            labelKeyTip.Show();
        }

        /// <summary>
        /// Hides the shared tip when the pointer leaves the close button.
        /// </summary>
        private void buttonClose_MouseLeave(object sender, EventArgs e)
        {
            labelKeyTip.Hide();
        }

        /// <summary>
        /// Shifts the tip 64 px further left than for the other buttons, e.g. pointer X 10 on a
        /// button at Left 787 gives MouseX 733 and a tip at 753.
        /// </summary>
        private void buttonClose_MouseMove(object sender, MouseEventArgs e)
        {
            MouseX = e.X + buttonClose.Left - 64;
            MouseY = e.Y;
        }

        /// <summary>
        /// Same tip placement, with the view button's shortcut text.
        /// </summary>
        private void button1_MouseHover(object sender, EventArgs e)
        {
            labelKeyTip.Left = MouseX + 20;
            labelKeyTip.Top = MouseY + 20;
            labelKeyTip.Text = "Alt+R";
            labelKeyTip.Show();
        }

        /// <summary>
        /// Hides the shared tip when the pointer leaves the view button.
        /// </summary>
        private void button1_MouseLeave(object sender, EventArgs e)
        {
            labelKeyTip.Hide();
        }

        /// <summary>
        /// Stores the pointer position for the view button's tip.
        /// </summary>
        private void button1_MouseMove(object sender, MouseEventArgs e)
        {
            MouseX = e.X + button1.Left;
            MouseY = e.Y;
        }

        /// <summary>
        /// Raised when the user returns from a drill-through report; grade drops by one level.
        /// Returning from a slip to the goods level restores the 1010-wide viewer on a 1020-wide
        /// form, so Left becomes (1020 - 1010) / 2 = 5. Any other level gets the 750-wide layout.
        /// </summary>
        private void reportViewer_Back(object sender, Microsoft.Reporting.WinForms.BackEventArgs e)
        {
            grade--;
            if (grade == 1)
            {
                this.reportViewer.Width = 1010;
                this.Width = 1020;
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

            //调整按钮和控件的位置
            setposition();
        }

        //窗体载入事件
        private void FormStockPrint_Load(object sender, EventArgs e)
        {
            //设置从键盘的按键直接触发该窗体，主要用于触发取消按钮
            this.KeyPreview = true;

            // DT1 becomes day 1 of the current month, built as a year/month/01 string and parsed.
            int year = System.DateTime.Now.Year;
            int month = System.DateTime.Now.Month;
            string datestr = year.ToString("0000") + "/" + month.ToString("00") + "/01";
            DateTime datetmp = DateTime.Parse(datestr);
            this.DT1.Value = datetmp;

            // DT2 is the first day of the next month minus one day, i.e. the last day of the
            // current month. For month 12, month1 becomes 13, wraps to 1 and the year is
            // incremented, so DT2 lands on the last day of December.
            int month1 = month + 1;
            if (month1 > 12)
            {
                month1 = 1;
                year++;
            }

            string datestr1 = year.ToString("0000") + "/" + month1.ToString("00") + "/01";
            DateTime datetmp1 = DateTime.Parse(datestr1);
            // AddDays on the invariant culture's Gregorian calendar steps back one day across the
            // month boundary.
            System.Globalization.Calendar C = System.Globalization.CultureInfo.InvariantCulture.Calendar;
            datetmp1 = C.AddDays(datetmp1, -1);
            this.DT2.Value = datetmp1;

            //报表初始化时，让报表不可用
            this.reportViewer.Enabled = false;

            // The rdlc's five header parameters are set even though no data is bound yet. 商品类别 is
            // passed empty, and the viewer stays disabled until the view button loads data.
            Microsoft.Reporting.WinForms.ReportParameter[] ReportParameter = new Microsoft.Reporting.WinForms.ReportParameter[5];
            ReportParameter[0] = new Microsoft.Reporting.WinForms.ReportParameter("编制单位", FormMain.SystemParameter.CompanyName);
            // The operator name comes from the user info string held in FormMain.SystemParameter.
            ClassLibraryUserInfo.ClassUserInfo userinfo = new ClassLibraryUserInfo.ClassUserInfo(FormMain.SystemParameter.UserInfoString);
            ReportParameter[1] = new Microsoft.Reporting.WinForms.ReportParameter("操作员", userinfo.StaffName);

            // Month and day are not zero-padded, so single-digit values print as one digit in the
            // range text.
            string datauscope = "起始日期：" + this.DT1.Value.Year.ToString() + "-" + this.DT1.Value.Month.ToString() + "-" + this.DT1.Value.Day.ToString()
                              + " 终止日期：" + this.DT2.Value.Year.ToString() + "-" + this.DT2.Value.Month.ToString() + "-" + this.DT2.Value.Day.ToString();
            ReportParameter[2] = new Microsoft.Reporting.WinForms.ReportParameter("日期段", datauscope);
            ReportParameter[3] = new Microsoft.Reporting.WinForms.ReportParameter("打印日期", System.DateTime.Today.Year.ToString() + "-" + System.DateTime.Today.Month.ToString() + "-" + System.DateTime.Today.Day.ToString());
            ReportParameter[4] = new Microsoft.Reporting.WinForms.ReportParameter("商品类别", "");
            this.reportViewer.LocalReport.SetParameters(ReportParameter);
            // Renders the report with its header parameters and whatever the binding source holds
            // at this point.
            reportViewer.RefreshReport();
        }






        /// <summary>
        /// Does nothing until the view button has enabled the viewer. At grade 1, the wide goods
        /// layout, it calls the overload that takes an extra byte 0; every other level uses the
        /// single-argument call, and both print the LocalReport shown in the viewer.
        /// </summary>
        private void btnprint_Click(object sender, EventArgs e)
        {
            if(reportViewer.Enabled == true){
                //直接进行打印
                ClassLibraryCommon.PrintReport PrintReport = new ClassLibraryCommon.PrintReport();
                if (grade == 1)
                {
                    PrintReport.printReport(reportViewer.LocalReport, (byte)0);
                }
                else
                {
                    PrintReport.printReport(reportViewer.LocalReport);
                }
            }
        }

        //改变窗体大小事件，改变报表大小
        private void FormStockPrint_Resize(object sender, EventArgs e)
        {
            // While the goods-level report is shown in a normal window, the width is pinned to
            // 1020 so the 1010-wide viewer keeps fitting.
            if (grade == 1 && this.WindowState == FormWindowState.Normal)
            {
                this.Width = 1020;
            }

            // Recenters the viewer for the new width and stretches its height before realigning
            // the controls above it.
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

            //调整按钮和控件的位置
            setposition(); 
        }

        /// <summary>
        /// e.Report is the drill target, not the viewer's main report, so its parameters and data
        /// sources are set here. The loop decides the level from the target's parameters: a 商品名称
        /// parameter means the goods report (grade 1) and 单号 means a slip (grade 2); in each case
        /// the clicked value is read from the parameter's first value.
        /// </summary>
        private void reportViewer_Drillthrough(object sender, Microsoft.Reporting.WinForms.DrillthroughEventArgs e)
        {
            string grdvalue = "";

            // Created up front but shown only inside the branch that loads data, and hidden again
            // on every path that shows it.
            ClassLibraryCommon.ClassWaitMessage WaitDlg = new ClassLibraryCommon.ClassWaitMessage("正在装载数据，请稍候......");
            DataRow TempDR;

            Microsoft.Reporting.WinForms.LocalReport lr = (Microsoft.Reporting.WinForms.LocalReport)e.Report;
            Microsoft.Reporting.WinForms.ReportParameterInfoCollection paras = lr.GetParameters();
            foreach (Microsoft.Reporting.WinForms.ReportParameterInfo pi in paras)
            {
                if (pi.Name == "商品名称")
                {
                    grade = 1;
                    grdvalue = pi.Values[0];

                    // The goods report takes five parameters: the clicked goods name replaces
                    // 商品类别, and the others match the summary header.
                    Microsoft.Reporting.WinForms.ReportParameter[] ReportParameter = new Microsoft.Reporting.WinForms.ReportParameter[5];
                    ReportParameter[0] = new Microsoft.Reporting.WinForms.ReportParameter("商品名称", grdvalue);
                    ReportParameter[1] = new Microsoft.Reporting.WinForms.ReportParameter("编制单位", FormMain.SystemParameter.CompanyName);
                    ClassLibraryUserInfo.ClassUserInfo userinfo = new ClassLibraryUserInfo.ClassUserInfo(FormMain.SystemParameter.UserInfoString);
                    ReportParameter[2] = new Microsoft.Reporting.WinForms.ReportParameter("操作员", userinfo.StaffName);
                    string datauscope = "起始日期：" + this.DT1.Value.Year.ToString() + "-" + this.DT1.Value.Month.ToString() + "-" + this.DT1.Value.Day.ToString()
                              + " 终止日期：" + this.DT2.Value.Year.ToString() + "-" + this.DT2.Value.Month.ToString() + "-" + this.DT2.Value.Day.ToString();
                    ReportParameter[3] = new Microsoft.Reporting.WinForms.ReportParameter("日期段", datauscope);
                    ReportParameter[4] = new Microsoft.Reporting.WinForms.ReportParameter("打印日期", System.DateTime.Today.Year.ToString() + "-" + System.DateTime.Today.Month.ToString() + "-" + System.DateTime.Today.Day.ToString());
                    lr.SetParameters(ReportParameter);
                    // Widens the form before the layout code below, so the 1010-wide viewer is
                    // centered in a 1020-wide form.
                    this.Width = 1020;
                    // The break stops the scan, so the 单号 check never runs once a goods-name
                    // parameter has been found.
                    break;
                }

                if (pi.Name == "单号")
                {
                    grade = 2;
                    grdvalue = pi.Values[0];
                }
            }

            // Works on grade as the loop left it; other values fall through to default and change
            // nothing.
            switch (grade)
            {
                case 1:
                    //检查窗口日期选择的合法性
                    DateTime dt1 = DT1.Value;
                    // The end date is moved to midnight after the chosen day, making it exclusive;
                    // with both pickers on the same day, dt2 is the next midnight and still passes
                    // the check.
                    DateTime dt2 = DT2.Value;
                    dt2 = dt2.Date.AddDays(1);
                    if (dt2 < dt1)
                    {
                        MessageBox.Show(this, "结束日期应该大于等于起始日期，请重新输入。", "日期范围无效", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }


                    WaitDlg.Show();
                    if (DS.Tables[0].Rows.Count < 0)
                    {
                        WaitDlg.Hide();
                        MessageBox.Show(this, "没有符合条件的数据。", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else
                    {
                        // Clone copies only the typed schema, so tempDS[0] starts empty. Rows of
                        // DS whose 商品名称 equals the clicked value are copied column by column by
                        // index, and single quotes in the value are doubled so the Select filter
                        // stays valid, e.g. a'b becomes 'a''b'.
                        DataSetStockDetail tempds = new DataSetStockDetail();
                        tempDS[0] = tempds.Clone();

                        tempDRS = DS.Tables[0].Select("商品名称='" + grdvalue.Replace("'", "''") + "'");
                        for (int i = 0; i < tempDRS.Length; i++)
                        {
                            TempDR = tempDS[0].Tables[0].NewRow();
                            for (int j = 0; j < tempDS[0].Tables[0].Columns.Count; j++)
                            {
                                TempDR[j] = tempDRS[i][j];
                            }
                            tempDS[0].Tables[0].Rows.Add(TempDR);
                        }

                        // Reuses the summary's data source name, so the goods report must declare
                        // its dataset under that same name.
                        lr.DataSources.Add(new Microsoft.Reporting.WinForms.ReportDataSource("DataSetStockDetail_商品进货信息", tempDS[0].Tables[0]));

                        WaitDlg.Hide();
                    }

                    //设置报表的大小
                    this.reportViewer.Width = 1010;
                    // With the form at 1020 and the viewer at 1010 this gives Left 5; a maximized
                    // form wider than that centers the viewer instead.
                    if (this.Width > this.reportViewer.Width)
                    {
                        this.reportViewer.Left = (this.Width - this.reportViewer.Width)/2;
                    }
                    else
                    {
                        this.reportViewer.Left = 10;
                    }
                    this.reportViewer.Top = 33;
                    this.reportViewer.Height = this.Height - 70;
                    //调整按钮和控件的位置
                    setposition();
                    break;
                // The slip report takes 19 parameters. Each matching DS0 row is one line of the
                // slip, and the header fields all come from the first matching row.
                case 2:
                    Microsoft.Reporting.WinForms.ReportParameter[] ReportPar = new Microsoft.Reporting.WinForms.ReportParameter[19];
                    tempDRS = DS0.Tables[0].Select("进货单编号='" + grdvalue.Replace("'", "''") + "'");
                    if (tempDRS.Length < 0)
                    {
                        MessageBox.Show(this, "没有符合条件的数据。", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else
                    {
                        WaitDlg.Show();
                        ReportPar[0] = new Microsoft.Reporting.WinForms.ReportParameter("商户名", FormMain.SystemParameter.CompanyName);
                        // Only the business type 进货 leaves the title suffix empty; any other value
                        // marks the slip as a return.
                        if (tempDRS[0]["业务类型"].ToString().Equals("进货"))
                            ReportPar[1] = new Microsoft.Reporting.WinForms.ReportParameter("单类型", "");
                        else
                            ReportPar[1] = new Microsoft.Reporting.WinForms.ReportParameter("单类型", "（退货）");
                        // ToString turns a DBNull opening date into an empty string instead of
                        // failing.
                        ReportPar[2] = new Microsoft.Reporting.WinForms.ReportParameter("开单日期", tempDRS[0][2].ToString());
                        // The column is cast directly to string, so it must hold a non-null string
                        // here. The same applies to columns 4, 9 and 3 below.
                        ReportPar[3] = new Microsoft.Reporting.WinForms.ReportParameter("付款账户", (string)tempDRS[0][8]);
                        ReportPar[4] = new Microsoft.Reporting.WinForms.ReportParameter("打印日期", System.DateTime.Today.Year.ToString() + "-" + System.DateTime.Today.Month.ToString() + "-" + System.DateTime.Today.Day.ToString());
                        ReportPar[5] = new Microsoft.Reporting.WinForms.ReportParameter("供货商名称", (string)tempDRS[0][4]);
                        // Supplier phone and address come from the partner list loaded in
                        // FormMain_Activated, matched by the supplier name in column 4. No match,
                        // or a DBNull field, gives an empty string.
                        DataRow[] drTemp = FormMain.Bargainer.BargainerListDS.Tables[0].Select("往来单位名称='" + tempDRS[0][4].ToString().Replace("'", "''") + "'");
                        if (drTemp.Length > 0)
                        {
                            if (drTemp[0]["联系电话"] == DBNull.Value)
                                ReportPar[6] = new Microsoft.Reporting.WinForms.ReportParameter("供货商电话", "");
                            else
                                ReportPar[6] = new Microsoft.Reporting.WinForms.ReportParameter("供货商电话", (string)drTemp[0]["联系电话"]);

                            if (drTemp[0]["邮政地址"] == DBNull.Value)
                                ReportPar[7] = new Microsoft.Reporting.WinForms.ReportParameter("供货商地址", "");
                            else
                                ReportPar[7] = new Microsoft.Reporting.WinForms.ReportParameter("供货商地址", (string)drTemp[0]["邮政地址"]);
                        }
                        else
                        {
                            ReportPar[6] = new Microsoft.Reporting.WinForms.ReportParameter("供货商电话", "");
                            ReportPar[7] = new Microsoft.Reporting.WinForms.ReportParameter("供货商地址", "");
                        }

                        // Only text that IsValidNumber accepts is converted into the capital-form
                        // amount; otherwise 金额大写 is empty and 金额 is 0.
                        if (ClassLibraryCommon.ClassData.IsValidNumber(tempDRS[0][5].ToString()) == true)
                        {
                            ReportPar[8] = new Microsoft.Reporting.WinForms.ReportParameter("金额大写", ClassLibraryCommon.Money.GetCnString(tempDRS[0][5].ToString()));

                            if (tempDRS[0][5] == DBNull.Value)
                                ReportPar[9] = new Microsoft.Reporting.WinForms.ReportParameter("金额", "0");
                            else
                                ReportPar[9] = new Microsoft.Reporting.WinForms.ReportParameter("金额", tempDRS[0][5].ToString());
                        }
                        else
                        {
                            ReportPar[8] = new Microsoft.Reporting.WinForms.ReportParameter("金额大写", "");
                            ReportPar[9] = new Microsoft.Reporting.WinForms.ReportParameter("金额", "0");
                        }

                        string strjiesuan = "", jfje = "", skje = "";
                        decimal tempdec;
                        // Both amounts are made absolute by dropping a leading minus sign and then
                        // formatted, e.g. -1000 becomes 1000 before getMoneyFormatString.
                        if (tempDRS[0][5] != DBNull.Value)
                        {
                            if (tempDRS[0][5].ToString().Substring(0, 1).Equals("-"))
                                jfje = tempDRS[0][5].ToString().Substring(1, tempDRS[0][5].ToString().Length - 1);
                            else
                                jfje = tempDRS[0][5].ToString();
                            jfje = ClassLibraryCommon.Money.getMoneyFormatString(jfje);
                        }
                        if (tempDRS[0][7] != DBNull.Value)
                        {
                            if (tempDRS[0][7].ToString().Substring(0, 1).Equals("-"))
                                skje = tempDRS[0][7].ToString().Substring(1, tempDRS[0][7].ToString().Length - 1);
                            else
                                skje = tempDRS[0][7].ToString();
                            skje = ClassLibraryCommon.Money.getMoneyFormatString(skje);
                        }

                        // decimal.Parse needs the amount string set, so column 5 is expected
                        // non-null here. A null payment counts as zero. For example, amount 1000 with payment 600 leaves 400
                        // unpaid, and payment 1200 shows 200 overpaid.
                        tempdec = decimal.Parse(jfje) - (skje == "" ? 0M : decimal.Parse(skje));
                        if (tempdec == 0M)
                        {
                            strjiesuan = "已结算";
                        }
                        else
                        {
                            if (tempdec > 0M)
                            {
                                // Column 3 chooses the wording: 进货 uses paid and unpaid, and any
                                // other type uses received and not yet received.
                                if (tempDRS[0][3].ToString().Equals("进货") == true)
                                {
                                    strjiesuan = "实付货款: " + skje + "  未付货款: " + ClassLibraryCommon.Money.getMoneyFormatString(tempdec.ToString());
                                }
                                else
                                {
                                    strjiesuan = "已收货款: " + skje + "  未收货款: " + ClassLibraryCommon.Money.getMoneyFormatString(tempdec.ToString());
                                }
                            }
                            else
                            {
                                // A negative difference means overpayment, so it is negated for
                                // display, e.g. 1000 - 1200 = -200 shows 200.
                                tempdec = tempdec * -1;
                                if (tempDRS[0][3].ToString().Equals("进货") == true)
                                {
                                    strjiesuan = "实付货款: " + skje + "  多付货款: " + ClassLibraryCommon.Money.getMoneyFormatString(tempdec.ToString());
                                }
                                else
                                {
                                    strjiesuan = "已收货款: " + skje + " 多收货款: " + ClassLibraryCommon.Money.getMoneyFormatString(tempdec.ToString());
                                }
                            }
                        }
                        ReportPar[10] = new Microsoft.Reporting.WinForms.ReportParameter("结算状态", strjiesuan);

                        // Column 17 is the slip remark, and the company phone and address come
                        // from the system parameters.
                        ReportPar[11] = new Microsoft.Reporting.WinForms.ReportParameter("备注", tempDRS[0][17].ToString());
                        ReportPar[12] = new Microsoft.Reporting.WinForms.ReportParameter("电话", FormMain.SystemParameter.CompanyTel);
                        ReportPar[13] = new Microsoft.Reporting.WinForms.ReportParameter("地址", FormMain.SystemParameter.CompanyAddress);
                        ClassLibraryUserInfo.ClassUserInfo userinfo = new ClassLibraryUserInfo.ClassUserInfo(FormMain.SystemParameter.UserInfoString);
                        ReportPar[14] = new Microsoft.Reporting.WinForms.ReportParameter("制单人", userinfo.StaffName);
                        // A handler stored as 未知经手人 is printed blank.
                        if (tempDRS[0][9].ToString().Trim().Equals("未知经手人") == true)
                            ReportPar[15] = new Microsoft.Reporting.WinForms.ReportParameter("经手人", "");
                        else
                            ReportPar[15] = new Microsoft.Reporting.WinForms.ReportParameter("经手人", (string)tempDRS[0][9]);
                        // Column 3 also fills 单号类型 and sets the account type: 进货 gives 付款 and
                        // anything else gives 收款.
                        ReportPar[16] = new Microsoft.Reporting.WinForms.ReportParameter("单号类型", (string)tempDRS[0][3]);
                        ReportPar[17] = new Microsoft.Reporting.WinForms.ReportParameter("单号", grdvalue);

                        if (tempDRS[0][3].ToString().Equals("进货"))
                            ReportPar[18] = new Microsoft.Reporting.WinForms.ReportParameter("账户类型", "付款");
                        else
                            ReportPar[18] = new Microsoft.Reporting.WinForms.ReportParameter("账户类型", "收款");


                        //报表的参数
                        lr.SetParameters(ReportPar);

                        //报表的数据
                        WindowsApplicationMain.Report.TALREFENReport.DS.DataSetJHD tempds = new WindowsApplicationMain.Report.TALREFENReport.DS.DataSetJHD();
                        // The slip lines are copied by column name into an empty DataSetJHD clone,
                        // and a DBNull 单内序号 becomes 0.
                        tempDS[1] = tempds.Clone();

                        for (int i = 0; i < tempDRS.Length; i++)
                        {
                            TempDR = tempDS[1].Tables[0].NewRow();
                            TempDR["用户编号"] = tempDRS[i]["用户编号"];
                            TempDR["进货单编号"] = tempDRS[i]["进货单编号"];
                            if (tempDRS[i]["单内序号"] == DBNull.Value)
                                TempDR["单内序号"] = 0;
                            else
                                TempDR["单内序号"] = tempDRS[i]["单内序号"];
                            TempDR["商品名称"] = tempDRS[i]["商品名称"];
                            TempDR["计量单位"] = tempDRS[i]["计量单位"];
                            TempDR["进货单价"] = tempDRS[i]["进货单价"];
                            TempDR["进货数量"] = tempDRS[i]["进货数量"];
                            TempDR["金额"] = tempDRS[i]["金额"];
                            TempDR["仓库"] = tempDRS[i]["仓库"];
                            TempDR["备注"] = tempDRS[i]["备注"];
                            tempDS[1].Tables[0].Rows.Add(TempDR);
                        }
                        // This name must match the dataset that the slip report definition
                        // declares.
                        lr.DataSources.Add(new Microsoft.Reporting.WinForms.ReportDataSource("DataSetJHD_进货单详细信息", tempDS[1].Tables[0]));
                        WaitDlg.Hide();
                    }

                    //设置报表的大小
                    this.reportViewer.Width = 750;
                    // The slip layout is 750 wide even if the form is still 1020 from the goods
                    // level, giving Left (1020 - 750) / 2 = 135.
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
                    //调整按钮和控件的位置
                    setposition(); 
                    break;
                // Any level other than 1 or 2 leaves the drill report as it is.
                default:
                    break;
            }
        }

        /// <summary>
        /// Returns to the summary level and enables printing and the viewer before loading.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            this.btnprint.Enabled = true;
            grade = 0;

            //报表设为可用
            this.reportViewer.Enabled = true;

            //报表的参数
            Microsoft.Reporting.WinForms.ReportParameter[] ReportParameter = new Microsoft.Reporting.WinForms.ReportParameter[5];

            // Reset clears the viewer's local report, including any drill-through state, so the
            // data source and embedded report definition are added again below. The definition
            // must be in place before SetParameters is called.
            reportViewer.Reset();
            Microsoft.Reporting.WinForms.ReportDataSource reportDataSource1 = new Microsoft.Reporting.WinForms.ReportDataSource();

            ((System.ComponentModel.ISupportInitialize)(this.商品进货信息BindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataSetStockDetail)).BeginInit();
            // Repeats the designer's binding so the summary report reads from the binding source
            // again after the reset.
            this.SuspendLayout();
            // 
            // 商品进货信息BindingSource
            // 
            this.商品进货信息BindingSource.DataMember = "商品进货信息";
            this.商品进货信息BindingSource.DataSource = this.dataSetStockDetail;
            // 
            // dataSetStockDetail
            // 
            this.dataSetStockDetail.DataSetName = "DataSetStockDetail";
            this.dataSetStockDetail.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // reportDataSource1
            // 
            reportDataSource1.Name = "DataSetStockDetail_商品进货信息";
            reportDataSource1.Value = this.商品进货信息BindingSource;
            this.reportViewer.LocalReport.DataSources.Add(reportDataSource1);
            this.reportViewer.LocalReport.ReportEmbeddedResource = "WindowsApplicationMain.Report.BELDATIXReport.Report.ReportGoods.rdlc";
            ((System.ComponentModel.ISupportInitialize)(this.商品进货信息BindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataSetStockDetail)).EndInit();
            this.ResumeLayout(false);

            ReportParameter[0] = new Microsoft.Reporting.WinForms.ReportParameter("编制单位", FormMain.SystemParameter.CompanyName);
            ClassLibraryUserInfo.ClassUserInfo userinfo = new ClassLibraryUserInfo.ClassUserInfo(FormMain.SystemParameter.UserInfoString);
            ReportParameter[1] = new Microsoft.Reporting.WinForms.ReportParameter("操作员", userinfo.StaffName);
            string datauscope = "起始日期：" + this.DT1.Value.Year.ToString() + "-" + this.DT1.Value.Month.ToString() + "-" + this.DT1.Value.Day.ToString()
                              + " 终止日期：" + this.DT2.Value.Year.ToString() + "-" + this.DT2.Value.Month.ToString() + "-" + this.DT2.Value.Day.ToString();
            ReportParameter[2] = new Microsoft.Reporting.WinForms.ReportParameter("日期段", datauscope);
            ReportParameter[3] = new Microsoft.Reporting.WinForms.ReportParameter("打印日期", System.DateTime.Today.Year.ToString() + "-" + System.DateTime.Today.Month.ToString() + "-" + System.DateTime.Today.Day.ToString());
            ReportParameter[4] = new Microsoft.Reporting.WinForms.ReportParameter("商品类别", "");
            // Parameters are set before the query, so a failed or empty load still shows the
            // header for the chosen range.
            this.reportViewer.LocalReport.SetParameters(ReportParameter);

            //查询所有的进货信息
            int i, j;
            string TempStr = "";

            //报表的数据
            DateTime beginDT = DT1.Value;
            DateTime endDT = DT2.Value;
            // The end date becomes midnight after DT2's day, so the whole last day is included in
            // the query. An invalid range clears the data sources and returns before any query.
            endDT = endDT.Date.AddDays(1);
            if (endDT < beginDT)
            {
                this.reportViewer.LocalReport.DataSources.Clear();
                MessageBox.Show(this, "结束日期应该大于等于起始日期，请重新输入。", "日期范围无效", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            ClassLibraryCommon.ClassWaitMessage WaitDlg = new ClassLibraryCommon.ClassWaitMessage("正在装载数据，请稍候......");
            WaitDlg.Show();
            // LoadStockgoodsDetailt fills DS0 and reports through its return value; on failure
            // TempStr holds the message shown below.
            if (ClassLibraryOperation.Report.ClassReport.LoadStockgoodsDetailt(FormMain.SystemParameter.ServerAddress, FormMain.SystemParameter.UserInfoString, beginDT, endDT, ref DS0, ref TempStr) == true)
            {
                // An empty result clears the data sources instead of rebinding, and the user is
                // told no rows matched.
                if (DS0.Tables[0].Rows.Count == 0)
                {
                    WaitDlg.Hide();
                    this.reportViewer.LocalReport.DataSources.Clear();
                    MessageBox.Show(this, "没有符合条件的数据。", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {
                    DataSetStockDetail tempds = new DataSetStockDetail();
                    DS = tempds.Clone();
                    DataRow TempDR;
                    // Copies each DS0 row into the typed clone by column index, so DS0's leading
                    // columns must be in the typed table's order.
                    for (i = 0; i < DS0.Tables[0].Rows.Count; i++)
                    {
                        TempDR = DS.Tables[0].NewRow();
                        for (j = 0; j < DS.Tables[0].Columns.Count; j++)
                        {
                            TempDR[j] = DS0.Tables[0].Rows[i][j];
                        }
                        DS.Tables[0].Rows.Add(TempDR);
                    }

                    // Points the binding source at a fresh copy of DS; the report data source
                    // added above reads through the binding source, so RefreshReport then shows
                    // these rows.
                    this.dataSetStockDetail = (this.DS.Copy() as DataSetStockDetail);
                    this.商品进货信息BindingSource.DataSource = this.dataSetStockDetail;

                    this.reportViewer.RefreshReport();
                    WaitDlg.Hide();
                }
            }
            else
            {
                WaitDlg.Hide();
                this.reportViewer.LocalReport.DataSources.Clear();
                MessageBox.Show(this, TempStr, "装载商品进货汇总失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }

            //设置报表的大小然后刷新窗体的显示内容
            this.reportViewer.Width = 750;
            // Recenters the 750-wide summary viewer, whatever the load outcome, before realigning
            // the controls.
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

            //调整按钮和控件的位置
            setposition();
        }

        //窗体激活事件，在第一次激活窗体之后将供货商基本信息表装载到内存
        private void FormStockPrint_Activated(object sender, EventArgs e)
        {
            // Runs once per form instance. The flag is cleared before the load, so a failed load
            // is not retried on later activations. Refresh paints the form before the blocking
            // load starts.
            if (FirstActived == true)
            {
                string TempStr = "";
                FirstActived = false;
                this.Refresh();
                ClassLibraryCommon.ClassWaitMessage WaitDlg = new ClassLibraryCommon.ClassWaitMessage("正在装载数据，请稍候......");
                WaitDlg.Show();

                // Loads the partner list that the slip drill-through uses for supplier phone and
                // address; on failure the returned message is shown.
                if (FormMain.Bargainer.Load("是", "%", "%", "%", ref TempStr) == false)
                {
                    WaitDlg.Hide();
                    MessageBox.Show(this, TempStr, "装载供货商基本信息失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                WaitDlg.Hide();
            }
        }
    }
}
