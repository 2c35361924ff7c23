/*
 * Shows a stock-quantity detail report in a ReportViewer for a chosen date range and warehouse,
 * and prints it. On load the date pickers are set to the first and last day of the current month,
 * and the report header parameters are set while the viewer stays disabled. On first activation,
 * bargainer data and the warehouse list are loaded, and CB1 is filled. The view button resets the
 * viewer, rebinds its data source and parameters, and loads rows through
 * ClassReport.LoadStorageDetailList. It then maps those rows into a DataSetStorageChange table and
 * renders it. Print acts only after a view has enabled the viewer; a small label shows each
 * button's Alt shortcut near the mouse.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Reporting.WinForms;
using ClassLibraryOperation;
using ClassLibraryUserInfo;
using ClassLibraryCommon;
using System.Globalization;   //Calendar
using ClassLibraryOperation.Report;

namespace WindowsApplicationMain.Report.BELDATIXReport.WinForm
{
    public class FormStorageNumberDetailPrint : Form
    {
        private DataSet[] tempDS = new DataSet[2];
        /// <summary>
        /// Receives, by ref, the rows returned by LoadStorageDetailList in button1_Click; its first
        /// table is the source for the column mapping.
        /// </summary>
        private DataSet DS0 = new DataSet();
        private DataSet DS1 = new DataSet();
        private DataSet DS2 = new DataSet();
        private DataSet DS3 = new DataSet();
        private DataSet DS4 = new DataSet();
        private DataSet DS5 = new DataSet();
        private DataSet DS6 = new DataSet();
        private DataSet DS7 = new DataSet();
        /// <summary>
        /// Holds an empty copy of the DataSetStorageChange schema that button1_Click fills with
        /// mapped rows before copying it into dataSetStorageChange.
        /// </summary>
        private DataSet DS = new DataSet();
        private DataRow[] tempDRS;
        /// <summary>
        /// Guards the one-time data loading in FormStockPrint_Activated; it is cleared before the
        /// loading starts.
        /// </summary>
        private bool FirstActived = true;
         /// <summary>
         /// Chooses the printReport overload in btnprint_Click: 0 selects the two-argument call.
         /// button1_Click sets it to 0.
         /// </summary>
         int grade;
        private bool FirstActive = true;
        /// <summary>
        /// Last mouse position from the buttons' MouseMove handlers. X is turned into form
        /// coordinates by adding the button's Left, but Y stays relative to the button. The Hover
        /// handlers use both values to place labelKeyTip.
        /// </summary>
        private int MouseX;
        private int MouseY;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button btnprint;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.DateTimePicker DT1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.DateTimePicker DT2;
        private System.Windows.Forms.Button button1;
        private Microsoft.Reporting.WinForms.ReportViewer reportViewer;
        private System.Windows.Forms.Label labelKeyTip;
        private System.Windows.Forms.Button buttonClose;
        private System.Windows.Forms.Button buttonHelp;
        private DataSetStorageChange dataSetStorageChange;
        /// <summary>
        /// Binds the "库存数量表" table of dataSetStorageChange and is the value of the report data
        /// source "DataSetStorageChange_库存数量表". button1_Click points it at each newly built copy.
        /// </summary>
        private System.Windows.Forms.BindingSource 库存数量表BindingSource;
        /// <summary>
        /// Holds the warehouse names plus the "全部仓库" entry at index 0; its trimmed text is passed
        /// to LoadStorageDetailList as the warehouse filter.
        /// </summary>
        private System.Windows.Forms.ComboBox CB1;

        public FormStorageNumberDetailPrint()
        {
            // The caption set here replaces the Text assigned in InitializeComponent.
            InitializeComponent();
            this.Text = "库存数量明细表";
            // The viewer is fixed at 1010 px wide and centred horizontally. For a form 1020 px
            // wide, Left = (1020 - 1010) / 2 = 5. setposition must run after this because it lays
            // out every other control from the viewer's Left and Width.
            reportViewer.Width = 1010;
            reportViewer.Left = (this.Width - reportViewer.Width) / 2;
            reportViewer.Top = 60;
            reportViewer.Height = this.Height - 98;
            setposition();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the controls and registers the report data source and embedded rdlc once. It
        /// wires the button handlers and the form's Load, Activated, Resize and KeyDown events.
        /// button1_Click repeats the data-source part after resetting the viewer.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Microsoft.Reporting.WinForms.ReportDataSource reportDataSource1 = new Microsoft.Reporting.WinForms.ReportDataSource();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormStorageNumberDetailPrint));
            this.库存数量表BindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.dataSetStorageChange = new DataSetStorageChange();
            this.btnprint = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.DT1 = new System.Windows.Forms.DateTimePicker();
            this.label2 = new System.Windows.Forms.Label();
            this.DT2 = new System.Windows.Forms.DateTimePicker();
            this.button1 = new System.Windows.Forms.Button();
            this.reportViewer = new Microsoft.Reporting.WinForms.ReportViewer();
            this.labelKeyTip = new System.Windows.Forms.Label();
            this.buttonClose = new System.Windows.Forms.Button();
            this.buttonHelp = new System.Windows.Forms.Button();
            this.CB1 = new System.Windows.Forms.ComboBox();
            ((System.ComponentModel.ISupportInitialize)(this.库存数量表BindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataSetStorageChange)).BeginInit();
            this.SuspendLayout();
            // 
            // 库存数量表BindingSource
            // 
            this.库存数量表BindingSource.DataMember = "库存数量表";
            this.库存数量表BindingSource.DataSource = this.dataSetStorageChange;
            // 
            // dataSetStorageChange
            // 
            this.dataSetStorageChange.DataSetName = "DataSetStorageChange";
            this.dataSetStorageChange.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // btnprint
            // 
            this.btnprint.Location = new System.Drawing.Point(461, 15);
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
            this.label1.Location = new System.Drawing.Point(32, 20);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(17, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "从";
            // 
            // DT1
            // 
            this.DT1.Location = new System.Drawing.Point(55, 16);
            this.DT1.Name = "DT1";
            this.DT1.Size = new System.Drawing.Size(112, 21);
            this.DT1.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(182, 20);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(17, 12);
            this.label2.TabIndex = 0;
            this.label2.Text = "到";
            // 
            // DT2
            // 
            this.DT2.Location = new System.Drawing.Point(205, 16);
            this.DT2.Name = "DT2";
            this.DT2.Size = new System.Drawing.Size(134, 21);
            this.DT2.TabIndex = 2;
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(345, 15);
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
            // reportViewer
            // 
            reportDataSource1.Name = "DataSetStorageChange_库存数量表";
            reportDataSource1.Value = this.库存数量表BindingSource;
            this.reportViewer.LocalReport.DataSources.Add(reportDataSource1);
            this.reportViewer.LocalReport.ReportEmbeddedResource = "WindowsApplicationMain.Report.BELDATIXReport.Report.ReportStorageNumDetail.rdlc";
            this.reportViewer.Location = new System.Drawing.Point(12, 62);
            this.reportViewer.Name = "reportViewer";
            this.reportViewer.ShowPrintButton = false;
            this.reportViewer.Size = new System.Drawing.Size(722, 352);
            this.reportViewer.TabIndex = 0;
            // 
            // labelKeyTip
            // 
            this.labelKeyTip.AutoSize = true;
            this.labelKeyTip.BackColor = System.Drawing.SystemColors.Info;
            this.labelKeyTip.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelKeyTip.Location = new System.Drawing.Point(398, 38);
            this.labelKeyTip.Name = "labelKeyTip";
            this.labelKeyTip.Size = new System.Drawing.Size(55, 14);
            this.labelKeyTip.TabIndex = 468;
            this.labelKeyTip.Text = "提示信息";
            this.labelKeyTip.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.labelKeyTip.Visible = false;
            // 
            // buttonClose
            // 
            this.buttonClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonClose.Location = new System.Drawing.Point(912, 16);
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
            this.buttonHelp.Location = new System.Drawing.Point(818, 15);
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
            // CB1
            // 
            this.CB1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CB1.FormattingEnabled = true;
            this.CB1.Location = new System.Drawing.Point(461, 36);
            this.CB1.Name = "CB1";
            this.CB1.Size = new System.Drawing.Size(150, 20);
            this.CB1.TabIndex = 496;
            // 
            // FormStorageNumberDetailPrint
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.CancelButton = this.buttonClose;
            this.ClientSize = new System.Drawing.Size(1012, 438);
            this.Controls.Add(this.CB1);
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
            this.MinimumSize = new System.Drawing.Size(1020, 0);
            this.Name = "FormStorageNumberDetailPrint";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "FormStorageNumberDetailPrint";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Resize += new System.EventHandler(this.FormStockPrint_Resize);
            this.Activated += new System.EventHandler(this.FormStockPrint_Activated);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormStock_KeyDown);
            this.Load += new System.EventHandler(this.FormStockPrint_Load);
            ((System.ComponentModel.ISupportInitialize)(this.库存数量表BindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataSetStorageChange)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void FormStockPrint_Load(object sender, EventArgs e)
        {
            // KeyPreview lets FormStock_KeyDown see Enter before the focused control does.
            this.KeyPreview = true;
            FirstActive = true;

            int y, m;
            string smydate;
            DateTime dt1;
            int nextm;
            string snydate;
            DateTime dt2;
            Calendar cal;
            DateTime d1;

            y = DateTime.Now.Year;
            m = DateTime.Now.Month;
            // Builds the first day of the current month from formatted year and month numbers,
            // which becomes the start date.
            smydate = y.ToString("0000") + "/" + m.ToString("00") + "/01";
            dt1 = DateTime.Parse(smydate);
            DT1.Value = dt1;
            nextm = m + 1;
            // For month 12 the next month wraps to 1 and the year increases, so the end date lands
            // in December of the original year.
            if (nextm > 12)
            {
                nextm = 1;
                y++;
            }
            snydate = y.ToString("0000") + "/" + nextm.ToString("00") + "/01";
            dt2 = DateTime.Parse(snydate);
            // Subtracting one day from the first of the next month gives the last day of the
            // current month, whether it has 28, 29, 30 or 31 days.
            cal = System.Globalization.CultureInfo.InvariantCulture.Calendar;
            d1 = cal.AddDays(dt2, -1);
            DT2.Value = d1;

            // btnprint_Click checks Enabled, so printing does nothing until the view button has
            // run.
            reportViewer.Enabled = false;
            //为SET报表中的变量赋值
            ReportParameter[] parameter = new ReportParameter[5];
            parameter[0] = new ReportParameter("商品名称", "");
            parameter[1] = new ReportParameter("编制单位", FormMain.SystemParameter.CompanyName);
            ClassUserInfo mu = new ClassUserInfo(FormMain.SystemParameter.UserInfoString);
            parameter[2] = new ReportParameter("操作员", mu.StaffName);
            // Numbers are not zero-padded, so month 3 appears as "3" in the date-range header.
            parameter[3] = new ReportParameter("日期段", "起始日期："
                + DT1.Value.Year.ToString()
                + "-" + DT1.Value.Month.ToString()
                + "-" + DT1.Value.Day.ToString()
                + " 终止日期："
                + DT2.Value.Year.ToString()
                + "-" + DT2.Value.Month.ToString()
                + "-" + DT2.Value.Day.ToString());
            parameter[4] = new ReportParameter("打印日期", System.DateTime.Today.Year.ToString() + "-" + System.DateTime.Today.Month.ToString() + "-" + System.DateTime.Today.Day.ToString());
            // Parameters are set before RefreshReport so the empty report renders with its header
            // values.
            this.reportViewer.LocalReport.SetParameters(parameter);
            this.reportViewer.RefreshReport();
        }

        private void buttonHelp_Click(object sender, EventArgs e)
        {
            MessageBox.Show("帮助文档正在制作中，请随时关注浩莲网站。");
        }

        private void buttonClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Tracks the pointer so the Hover handler can place the shortcut tip 20 px below and right
        /// of it.
        /// </summary>
        private void btnprint_MouseMove(object sender, MouseEventArgs e)
        {
            MouseX = e.X + this.btnprint.Left;
            MouseY = e.Y;
        }

        private void btnprint_MouseHover(object sender, EventArgs e)
        {
            labelKeyTip.Left = MouseX + 20;
            labelKeyTip.Top = MouseY + 20;
            labelKeyTip.Text = "Alt+P";
            labelKeyTip.Show();
        }

        private void btnprint_MouseLeave(object sender, EventArgs e)
        {
            labelKeyTip.Hide();
        }

        private void buttonHelp_MouseHover(object sender, EventArgs e)
        {
            labelKeyTip.Left = MouseX + 20;
            labelKeyTip.Top = MouseY + 20;
            labelKeyTip.Text = "Alt+H";
            labelKeyTip.Show();
        }

        private void buttonHelp_MouseLeave(object sender, EventArgs e)
        {
            labelKeyTip.Hide();
        }

        private void buttonHelp_MouseMove(object sender, MouseEventArgs e)
        {
            MouseX = e.X + this.buttonHelp.Left;
            MouseY = e.Y;
        }

        private void buttonClose_MouseHover(object sender, EventArgs e)
        {
            labelKeyTip.Left = MouseX + 20;
            labelKeyTip.Top = MouseY + 20;
            labelKeyTip.Text = "Alt+Q";
            labelKeyTip.Show();
        }

        private void buttonClose_MouseLeave(object sender, EventArgs e)
        {
            labelKeyTip.Hide();
        }

        private void buttonClose_MouseMove(object sender, MouseEventArgs e)
        {
            // Shifts the tip 64 px further left than for the other buttons; Close sits at the
            // viewer's right edge.
            MouseX = e.X + this.buttonClose.Left - 64;
            MouseY = e.Y;
        }

        /// <summary>
        /// Right-aligns Close with the viewer's right edge and places Help, then Print, 6 px to its
        /// left. The filter row runs label1, DT1, label2, DT2, CB1, button1 from the viewer's Left
        /// + 6 with 6 px gaps. Each Left depends on the one before, so the order of these
        /// assignments matters.
        /// </summary>
        private void setposition()
        {
            buttonClose.Left = reportViewer.Left + (reportViewer.Width - buttonClose.Width);
            buttonClose.Top = 4;
            buttonHelp.Left = buttonClose.Left - buttonHelp.Width - 6;
            buttonHelp.Top = 4;
            btnprint.Left = buttonHelp.Left - btnprint.Width - 6;
            btnprint.Top = 4;
            label1.Top = 37;
            label1.Left = reportViewer.Left + 6;
            DT1.Top = 32;
            DT1.Left = label1.Left + label1.Width + 6;
            label2.Left = DT1.Left + DT1.Width + 6;
            label2.Top = label1.Top;
            DT2.Top = 32;
            DT2.Left = label2.Left + label2.Width + 6;
            CB1.Left = DT2.Left + DT2.Width + 6;
            CB1.Top = 33;
            button1.Left = CB1.Left + CB1.Width + 6;
            button1.Top = 32;
        }

        private void FormStock_KeyDown(object sender, KeyEventArgs e)
        {
            // Turns Enter into Tab so focus moves to the next control; this needs the KeyPreview
            // set in the Load handler.
            if (e.KeyCode == Keys.Enter)
            {
                SendKeys.Send("{TAB}");
            }
        }

        private void btnprint_Click(object sender, EventArgs e)
        {
            // A nonzero grade calls the one-argument printReport; grade 0 passes an extra 0.
            if (reportViewer.Enabled)
            {
                PrintReport printreport = new PrintReport();
                //打印数据
                if (grade != 0)
                {
                    printreport.printReport(reportViewer.LocalReport);
                }
                else
                {
                    printreport.printReport(reportViewer.LocalReport, 0);
                }
            }
        }

        private void FormStockPrint_Resize(object sender, EventArgs e)
        {
            // Width is not reset here, so the viewer stays 1010 px wide and is only re-centred and
            // stretched vertically.
            reportViewer.Left = (this.Width - reportViewer.Width) / 2;
            reportViewer.Top = 60;
            reportViewer.Height = this.Height - 98;
            setposition();
        }

        private void button1_Click(object sender, EventArgs e)
        {
            grade = 0;
            // Reset gives the viewer a fresh LocalReport without data sources, report definition
            // or parameters. The steps below register them again, and SetParameters can only run
            // once the embedded rdlc is set.
            this.reportViewer.Reset();
            ReportDataSource rds = new ReportDataSource();
            ((System.ComponentModel.ISupportInitialize)(this.库存数量表BindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataSetStorageChange)).BeginInit();
            this.SuspendLayout();
            // 
            // 库存数量表BindingSource
            // 
            this.库存数量表BindingSource.DataMember = "库存数量表";
            this.库存数量表BindingSource.DataSource = this.dataSetStorageChange;
            // 
            // dataSetStorageChange
            // 
            this.dataSetStorageChange.DataSetName = "DataSetStorageChange";
            this.dataSetStorageChange.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // The name must match the one registered in InitializeComponent for the rdlc to find
            // its data.
            rds.Name = "DataSetStorageChange_库存数量表";
            rds.Value = this.库存数量表BindingSource;
            this.reportViewer.LocalReport.DataSources.Add(rds);
            this.reportViewer.LocalReport.ReportEmbeddedResource = "WindowsApplicationMain.Report.BELDATIXReport.Report.ReportStorageNumDetail.rdlc";
            ((System.ComponentModel.ISupportInitialize)(this.库存数量表BindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataSetStorageChange)).EndInit();
            this.ResumeLayout(false);

            // The viewer is enabled here even if the date check or the load below fails, so Print
            // works after any click.
            reportViewer.Enabled = true;

            ReportParameter[] parameter = new ReportParameter[5];
            parameter[0] = new ReportParameter("商品名称", "");
            parameter[1] = new ReportParameter("编制单位", FormMain.SystemParameter.CompanyName);
            ClassUserInfo mu = new ClassUserInfo(FormMain.SystemParameter.UserInfoString);
            parameter[2] = new ReportParameter("操作员", mu.StaffName);
            parameter[3] = new ReportParameter("日期段", "起始日期："
                + DT1.Value.Year.ToString()
                + "-" + DT1.Value.Month.ToString()
                + "-" + DT1.Value.Day.ToString()
                + " 终止日期："
                + DT2.Value.Year.ToString()
                + "-" + DT2.Value.Month.ToString()
                + "-" + DT2.Value.Day.ToString());
            parameter[4] = new ReportParameter("打印日期", System.DateTime.Today.Year.ToString() + "-" + System.DateTime.Today.Month.ToString() + "-" + System.DateTime.Today.Day.ToString());
            this.reportViewer.LocalReport.SetParameters(parameter);

            string strErrMessage = "";
            DateTime date1;
            DateTime date2;

            date1 = DT1.Value;
            date2 = DT2.Value;
            // Moving the end to midnight after the picked day makes the range cover that whole
            // day. For example, an end of day 10 at 15:00 becomes day 11 at 00:00; date1 keeps its
            // time of day.
            date2 = date2.Date.AddDays(1);//查询截至日期的人店
            // Rejects a start day later than the end day. A start of exactly midnight on the
            // following day still passes, since the test is strict.
            if (date2 < date1)
            {
                // Removes the data source just added, so the report has nothing bound.
                reportViewer.LocalReport.DataSources.Clear();
                MessageBox.Show(this, "结束日期应该大于等于起始日期，请重新输入。", "日期范围无效",
                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            else
            {
                // The wait message is hidden on every branch below.
                ClassWaitMessage WaitMessage = new ClassWaitMessage("正在装载数据，请稍候......");
                WaitMessage.Show();
                // The bool result gives success; on failure strErrMessage carries the text shown
                // to the user. DS0 is replaced by ref.
                if (ClassLibraryOperation.Report.ClassReport.LoadStorageDetailList(FormMain.SystemParameter.ServerAddress, FormMain.SystemParameter.UserInfoString,
                    date1, date2, ref DS0,CB1.Text.Trim(), ref strErrMessage))
                {
                    if (DS0.Tables[0].Rows.Count > 0)
                    {
                        DataSetStorageChange tempdataSetStorageChange = new DataSetStorageChange();
                        // Clone copies the schema only, giving an empty table with the report's
                        // columns.
                        DS = tempdataSetStorageChange.Clone();//赋予DataSetStorageChange结构
                        for (int i = 0; i < DS0.Tables[0].Rows.Count; i++)
                        {
                            DataRow wr = DS.Tables[0].NewRow();
                            for (int j = 0; j < DS.Tables[0].Columns.Count; j++)
                            {
                                // Two report columns take values from differently named source
                                // columns: 业务发生日期 from 记账日期 and 单价 from 成本价. Every other report
                                // column must exist under the same name in DS0's first table, or
                                // the indexer throws.
                                if (DS.Tables[0].Columns[j].ColumnName == "业务发生日期")
                                {
                                    wr["业务发生日期"] = DS0.Tables[0].Rows[i]["记账日期"];
                                }
                                else if (DS.Tables[0].Columns[j].ColumnName == "单价")
                                {
                                    wr["单价"] = DS0.Tables[0].Rows[i]["成本价"];
                                }
                                else
                                {
                                    wr[DS.Tables[0].Columns[j].ColumnName] = DS0.Tables[0].Rows[i][DS.Tables[0].Columns[j].ColumnName];
                                }
                            }
                            DS.Tables[0].Rows.Add(wr);
                        }// i
                        // The BindingSource is pointed at a new copy, so the report data source,
                        // which holds the BindingSource, sees the new rows on RefreshReport.
                        dataSetStorageChange = (DataSetStorageChange)DS.Copy();

                        this.库存数量表BindingSource.DataSource = dataSetStorageChange;

                        this.reportViewer.RefreshReport();
                        WaitMessage.Hide();
                    }
                    else
                    {
                        WaitMessage.Hide();
                        reportViewer.LocalReport.DataSources.Clear();
                        MessageBox.Show(this, "没有符合条件的数据。", "提示信息",
                            MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                }
                else
                {
                    WaitMessage.Hide();
                    reportViewer.LocalReport.DataSources.Clear();
                    MessageBox.Show(this, strErrMessage, "装载库存明细失败",
                        MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }

            }


            // Re-applies the layout, including the fixed width, after the Reset.
            reportViewer.Width = 1010;
            reportViewer.Left = (this.Width - reportViewer.Width) / 2;
            reportViewer.Top = 60;
            reportViewer.Height = this.Height - 98;
            setposition();

        }

        private void FormStockPrint_Activated(object sender, EventArgs e)
        {
            // Runs once: the flag is cleared first, so later activations skip the loading.
            if (this.FirstActived)
            {
                string strErrMessage = "";
                this.FirstActived = false;
                //加等待
                ClassWaitMessage WaitMessage = new ClassWaitMessage("正在装载数据，请稍候......");
                // Repaints the form before the wait message appears.
                this.Refresh();
                WaitMessage.Show();
                // Loads two bargainer lists with "是" in different argument positions. A failure
                // shows its message and loading continues.
                if (!FormMain.Bargainer.Load("是", "%", "%", "%", ref strErrMessage))
                {
                    WaitMessage.Hide();
                    MessageBox.Show(this, strErrMessage, "装载供货商基本信息失败",
                        MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                if (!FormMain.Bargainer.Load("%", "是", "%", "%", ref strErrMessage))
                {
                    WaitMessage.Hide();
                    strErrMessage += "错误代码：0608141850。装载客户信息列表失败。\n";
                    MessageBox.Show(this, strErrMessage, "装载客户信息列表失败",
                        MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                LoadWarehouseList();
                // The first item put in by FillComboBox is swapped for the all-warehouses entry,
                // which becomes the default selection. When CB1 holds no item, the entry is only
                // added.
                if (CB1.Items.Count > 0)
                {
                    CB1.Items.RemoveAt(0);
                }
                CB1.Items.Insert(0,"全部仓库");
                CB1.SelectedIndex = 0;
                WaitMessage.Hide();
            }
        }
        //装载仓库列表
        private void LoadWarehouseList()
        {
            string strErrMessage = "";
            // On failure CB1 is left as it was, so the caller only adds the all-warehouses entry.
            if (FormMain.Warehouse.Load(ref strErrMessage))
            {
                FormMain.Warehouse.FillComboBox(ref CB1);
            }
            else
            {
                strErrMessage += "错误代码：0701311637。装载店铺/仓库信息列表失败。\n";
                MessageBox.Show(this, strErrMessage, "装载店铺/仓库信息列表失败",
                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        private void button1_MouseHover(object sender, EventArgs e)
        {
            labelKeyTip.Left = MouseX + 20;
            labelKeyTip.Top = MouseY + 20;
            labelKeyTip.Text = "Alt+R";
            labelKeyTip.Show();
        }

        private void button1_MouseLeave(object sender, EventArgs e)
        {
            labelKeyTip.Hide();
        }

        private void button1_MouseMove(object sender, MouseEventArgs e)
        {
            MouseX = e.X + this.button1.Left;
            MouseY = e.Y;
        }
    }
}
