/*
 * Lets the user pick a start and end date, loads sales-year report rows from the server through
 * ClassReport.LoadSaleYearReport, and shows them in a ReportViewer that can then be printed. On
 * load, the pickers default to the first and last day of the current month, and the viewer is
 * disabled and shows only header parameters. Clicking the view button enables printing, sets the
 * parameters, copies the loaded rows into a typed dataset and rebinds the viewer's data source.
 * Layout is recomputed at construction and on every resize: the viewer is centred and setposition
 * lines the toolbar up against it. Hover labels show each button's Alt shortcut at a position
 * taken from the coordinates the MouseMove handlers store.
 */
namespace WindowsApplicationMain.Report.BELDATIXReport.WinForm
{
    using ClassLibraryCommon;
    using ClassLibraryOperation.Report;
    using ClassLibraryUserInfo;
    using Microsoft.Reporting.WinForms;
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Windows.Forms;

    public class FormSaleYearReportPrint : Form
    {
        /// <summary>
        /// The report data source named "DataSetSaleYearReport_销售年报" points at this binding source,
        /// so replacing its DataSource is how newly loaded rows reach the viewer.
        /// </summary>
        private System.Windows.Forms.BindingSource 销售年报BindingSource;
        private IContainer components;
        private DataSetSaleYearReport dataSetSaleYearReport;
        private Button btnprint;
        private Button button1;
        private Button buttonClose;
        private Button buttonHelp;
        /// <summary>
        /// DS0 receives the raw server result by ref; DS holds a schema-shaped copy that is rebuilt
        /// on each query.
        /// </summary>
        private DataSet DS = new DataSet();
        private DataSet DS0 = new DataSet();
        private DateTimePicker DT1;
        private DateTimePicker DT2;
        private Label label1;
        private Label label2;
        private Label labelKeyTip;
        /// <summary>
        /// X is stored in form coordinates (the button's Left is added), while Y stays relative to
        /// the button; the hover handlers offset both by 20.
        /// </summary>
        private int MouseX;
        private int MouseY;
        private ReportViewer reportViewer;

        public FormSaleYearReportPrint()
        {
            this.InitializeComponent();
            this.Text = "销售年报表";
            // The viewer has a fixed width of 750 and is centred when the form is wider, e.g. a
            // form width of 1024 gives Left = (1024 - 750) / 2 = 137; otherwise it is pinned at
            // 10.
            reportViewer.Width = 750;
            if (base.Width > reportViewer.Width)
            {
                reportViewer.Left = (base.Width - reportViewer.Width) / 2;
            }
            else
            {
                reportViewer.Left = 10;
            }
            reportViewer.Top = 0x21;
            reportViewer.Height = base.Height - 70;
            // Must run after the viewer is placed, because every toolbar position is derived from
            // the viewer's Left and Width.
            this.setposition();
        }

        private void btnprint_Click(object sender, EventArgs e)
        {
            // The viewer stays disabled from Load until a query runs, so before that this click
            // does nothing.
            if (this.reportViewer.Enabled)
            {
                new PrintReport().printReport(this.reportViewer.LocalReport);
            }
        }

        private void btnprint_MouseHover(object sender, EventArgs e)
        {
            this.labelKeyTip.Left = this.MouseX + 20;
            this.labelKeyTip.Top = this.MouseY + 20;
            this.labelKeyTip.Text = "Alt+P";
            this.labelKeyTip.Show();
        }

        private void btnprint_MouseLeave(object sender, EventArgs e)
        {
            this.labelKeyTip.Hide();
        }

        private void btnprint_MouseMove(object sender, MouseEventArgs e)
        {
            this.MouseX = e.X + this.btnprint.Left;
            this.MouseY = e.Y;
        }

        private void button1_Click(object sender, EventArgs e)
        {
            // Both controls are enabled before the range check runs, so they remain enabled on
            // every branch below.
            this.btnprint.Enabled = true;
            this.reportViewer.Enabled = true;
            ReportParameter[] reportParams = new ReportParameter[4];
            reportParams[0] = new ReportParameter("编制单位", FormMain.SystemParameter.CompanyName);
            ClassUserInfo info = new ClassUserInfo(FormMain.SystemParameter.UserInfoString);
            reportParams[1] = new ReportParameter("操作员", info.StaffName);
            // Date parts are joined without zero padding, e.g. 2024-3-5.
            reportParams[2] = new ReportParameter("日期段", "起始日期：" + this.DT1.Value.Year.ToString() + "-" + this.DT1.Value.Month.ToString() + "-" + this.DT1.Value.Day.ToString() + " 终止日期：" + this.DT2.Value.Year.ToString() + "-" + this.DT2.Value.Month.ToString() + "-" + this.DT2.Value.Day.ToString());
            reportParams[3] = new ReportParameter("打印日期", DateTime.Today.Year.ToString() + "-" + DateTime.Today.Month.ToString() + "-" + DateTime.Today.Day.ToString());
            this.reportViewer.LocalReport.SetParameters(reportParams);
            string mes = "";
            DataRow row = null;
            DateTime date = this.DT1.Value;
            DateTime minValue = this.DT2.Value;
            // The end moves to midnight after the chosen end day, so that whole day is included:
            // DT2 = 31 Mar 14:20 becomes 1 Apr 00:00. The check then rejects the range only when
            // the start falls after that midnight.
            minValue = minValue.Date.AddDays(1.0);
            if (minValue < date)
            {
                this.reportViewer.LocalReport.DataSources.Clear();
                MessageBox.Show(this, "结束日期应该大于等于起始日期，请重新输入。", "日期范围无效", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            else
            {
                // Each of the three outcome branches hides this message itself.
                ClassWaitMessage message = new ClassWaitMessage("正在装载数据，请稍候......");
                message.Show();
                // On success DS0 is filled by ref; on failure mes carries the text shown in the
                // error box.
                if (ClassReport.LoadSaleYearReport(FormMain.SystemParameter.ServerAddress, FormMain.SystemParameter.UserInfoString, date, minValue, ref this.DS0, ref mes))
                {
                    if (this.DS0.Tables[0].Rows.Count > 0)
                    {
                        // Clone copies the typed schema without rows, so Tables[0] here is the
                        // report table the viewer is bound to.
                        this.DS = new DataSetSaleYearReport().Clone();
                        for (int i = 0; i < this.DS0.Tables[0].Rows.Count; i++)
                        {
                            row = this.DS.Tables[0].NewRow();
                            // Columns are copied by position, so column j of the server result
                            // must match column j of the typed table; extra server columns are
                            // ignored, and fewer would make the indexer throw.
                            for (int j = 0; j < this.DS.Tables[0].Columns.Count; j++)
                            {
                                row[j] = this.DS0.Tables[0].Rows[i][j];
                            }
                            this.DS.Tables[0].Rows.Add(row);
                        }
                        // The cast relies on Copy returning the same typed dataset class.
                        this.dataSetSaleYearReport = (DataSetSaleYearReport) this.DS.Copy();
                        this.销售年报BindingSource.DataSource = this.dataSetSaleYearReport;
                        // Clearing first keeps only one data source under the name the report
                        // expects.
                        this.reportViewer.LocalReport.DataSources.Clear();
                        this.reportViewer.LocalReport.DataSources.Add(new ReportDataSource("DataSetSaleYearReport_销售年报", this.销售年报BindingSource));
                        this.reportViewer.RefreshReport();
                        message.Hide();
                    }
                    else
                    {
                        message.Hide();
                        this.reportViewer.LocalReport.DataSources.Clear();
                        MessageBox.Show(this, "没有符合条件的数据。", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                }
                else
                {
                    message.Hide();
                    this.reportViewer.LocalReport.DataSources.Clear();
                    MessageBox.Show(this, mes, "装载商品销售年报失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
        }

        private void button1_MouseHover(object sender, EventArgs e)
        {
            this.labelKeyTip.Left = this.MouseX + 20;
            this.labelKeyTip.Top = this.MouseY + 20;
            this.labelKeyTip.Text = "Alt+R";
            this.labelKeyTip.Show();
        }

        private void button1_MouseLeave(object sender, EventArgs e)
        {
            this.labelKeyTip.Hide();
        }

        private void button1_MouseMove(object sender, MouseEventArgs e)
        {
            this.MouseX = e.X + this.button1.Left;
            this.MouseY = e.Y;
        }

        private void buttonClose_Click(object sender, EventArgs e)
        {
            base.Close();
        }

        private void buttonClose_MouseHover(object sender, EventArgs e)
        {
            this.labelKeyTip.Left = this.MouseX + 20;
            this.labelKeyTip.Top = this.MouseY + 20;
            this.labelKeyTip.Text = "Alt+Q";
            this.labelKeyTip.Show();
        }

        private void buttonClose_MouseLeave(object sender, EventArgs e)
        {
            this.labelKeyTip.Hide();
        }

        private void buttonClose_MouseMove(object sender, MouseEventArgs e)
        {
            // The Close tip is shifted 64 pixels further left than the other tips, so it stays
            // near the button at the form's right edge.
            this.MouseX = (e.X + this.buttonClose.Left) - 0x40;
            this.MouseY = e.Y;
        }

        private void buttonHelp_Click(object sender, EventArgs e)
        {
            MessageBox.Show("帮助文档正在制作中，请随时关注浩莲网站。");
        }

        private void buttonHelp_MouseHover(object sender, EventArgs e)
        {
            this.labelKeyTip.Left = this.MouseX + 20;
            this.labelKeyTip.Top = this.MouseY + 20;
            this.labelKeyTip.Text = "Alt+H";
            this.labelKeyTip.Show();
        }

        private void buttonHelp_MouseLeave(object sender, EventArgs e)
        {
            this.labelKeyTip.Hide();
        }

        private void buttonHelp_MouseMove(object sender, MouseEventArgs e)
        {
            this.MouseX = e.X + this.buttonHelp.Left;
            this.MouseY = e.Y;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Enter is turned into Tab to move between fields; the form sees the key first because
        /// Load sets KeyPreview.
        /// </summary>
        private void FormStock_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                SendKeys.Send("{TAB}");
            }
        }

        private void FormStockPrint_Load(object sender, EventArgs e)
        {
            base.KeyPreview = true;
            int year = DateTime.Now.Year;
            int month = DateTime.Now.Month;
            // Builds the first of the current month by parsing "yyyy/MM/01". The end date is the
            // first of the next month minus one day, with December rolling over: December 2024
            // gives "2025/01/01" and then 31 Dec 2024.
            string str = year.ToString("0000") + "/" + month.ToString("00") + "/01";
            DateTime time = DateTime.Parse(str);
            this.DT1.Value = time;
            int num3 = month + 1;
            if (num3 > 12)
            {
                num3 = 1;
                year++;
            }
            string str2 = year.ToString("0000") + "/" + num3.ToString("00") + "/01";
            DateTime time2 = DateTime.Parse(str2).AddDays(-1.0);
            this.DT2.Value = time2;
            // Disabled until the view button is clicked, which also keeps the print button
            // ineffective until then.
            this.reportViewer.Enabled = false;
            ReportParameter[] reportParams = new ReportParameter[4];
            reportParams[0] = new ReportParameter("编制单位", FormMain.SystemParameter.CompanyName);
            ClassUserInfo info = new ClassUserInfo(FormMain.SystemParameter.UserInfoString);
            reportParams[1] = new ReportParameter("操作员", info.StaffName);
            reportParams[2] = new ReportParameter("日期段", "起始日期：" + this.DT1.Value.Year.ToString() + "-" + this.DT1.Value.Month.ToString() + "-" + this.DT1.Value.Day.ToString() + " 终止日期：" + this.DT2.Value.Year.ToString() + "-" + this.DT2.Value.Month.ToString() + "-" + this.DT2.Value.Day.ToString());
            reportParams[3] = new ReportParameter("打印日期", DateTime.Today.Year.ToString() + "-" + DateTime.Today.Month.ToString() + "-" + DateTime.Today.Day.ToString());
            this.reportViewer.LocalReport.SetParameters(reportParams);
            // Renders the header parameters only, since the typed dataset bound by
            // InitializeComponent has no rows yet.
            this.reportViewer.RefreshReport();
        }

        /// <summary>
        /// Repeats the constructor's layout, so a maximised or resized form keeps the viewer
        /// centred and the toolbar aligned with it.
        /// </summary>
        private void FormStockPrint_Resize(object sender, EventArgs e)
        {
            if (base.Width > this.reportViewer.Width)
            {
                this.reportViewer.Left = (base.Width - this.reportViewer.Width) / 2;
            }
            else
            {
                this.reportViewer.Left = 10;
            }
            this.reportViewer.Top = 0x21;
            this.reportViewer.Height = base.Height - 70;
            this.setposition();
        }

        /// <summary>
        /// Besides creating the controls, binds the empty typed dataset to the report under the
        /// same data source name that button1_Click later replaces, and selects the embedded RDLC
        /// resource; the designer Locations set here are overwritten by setposition.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager manager = new ComponentResourceManager(typeof(FormSaleYearReportPrint));
            ReportDataSource item = new ReportDataSource();
            this.销售年报BindingSource = new BindingSource(this.components);
            this.dataSetSaleYearReport = new DataSetSaleYearReport();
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
            ((System.ComponentModel.ISupportInitialize)this.销售年报BindingSource).BeginInit();
            this.dataSetSaleYearReport.BeginInit();
            base.SuspendLayout();
            this.销售年报BindingSource.DataMember = "销售年报";
            this.销售年报BindingSource.DataSource = this.dataSetSaleYearReport;
            this.dataSetSaleYearReport.DataSetName = "DataSetSaleYearReport";
            this.dataSetSaleYearReport.SchemaSerializationMode = SchemaSerializationMode.IncludeSchema;
            item.Name = "DataSetSaleYearReport_销售年报";
            item.Value = this.销售年报BindingSource;
            this.reportViewer.LocalReport.DataSources.Add(item);
            this.reportViewer.LocalReport.ReportEmbeddedResource = "WindowsApplicationMain.Report.BELDATIXReport.Report.ReportSaleYear.rdlc";
            this.reportViewer.Location = new Point(0x13, 0x31);
            this.reportViewer.Name = "reportViewer";
            this.reportViewer.ShowPrintButton = false;
            this.reportViewer.Size = new Size(0x2d8, 0x179);
            this.reportViewer.TabIndex = 0;
            this.btnprint.Enabled = false;
            this.btnprint.Location = new Point(0x1b9, 13);
            this.btnprint.Name = "btnprint";
            this.btnprint.Size = new Size(0x58, 0x16);
            this.btnprint.TabIndex = 10;
            this.btnprint.Text = "打印&P";
            this.btnprint.UseVisualStyleBackColor = true;
            this.btnprint.MouseLeave += new EventHandler(this.btnprint_MouseLeave);
            this.btnprint.Click += new EventHandler(this.btnprint_Click);
            this.btnprint.MouseMove += new MouseEventHandler(this.btnprint_MouseMove);
            this.btnprint.MouseHover += new EventHandler(this.btnprint_MouseHover);
            this.label1.AutoSize = true;
            this.label1.Location = new Point(0x25, 0x10);
            this.label1.Name = "label1";
            this.label1.Size = new Size(0x11, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "从";
            this.DT1.Location = new Point(60, 13);
            this.DT1.Name = "DT1";
            this.DT1.Size = new Size(0x70, 0x15);
            this.DT1.TabIndex = 1;
            this.label2.AutoSize = true;
            this.label2.Location = new Point(0xb2, 0x10);
            this.label2.Name = "label2";
            this.label2.Size = new Size(0x11, 12);
            this.label2.TabIndex = 0;
            this.label2.Text = "到";
            this.DT2.Location = new Point(0xc9, 13);
            this.DT2.Name = "DT2";
            this.DT2.Size = new Size(0x86, 0x15);
            this.DT2.TabIndex = 2;
            this.button1.Location = new Point(0x155, 13);
            this.button1.Name = "button1";
            this.button1.Size = new Size(0x58, 0x16);
            this.button1.TabIndex = 3;
            this.button1.Text = "查看&R";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.MouseLeave += new EventHandler(this.button1_MouseLeave);
            this.button1.Click += new EventHandler(this.button1_Click);
            this.button1.MouseMove += new MouseEventHandler(this.button1_MouseMove);
            this.button1.MouseHover += new EventHandler(this.button1_MouseHover);
            this.labelKeyTip.AutoSize = true;
            this.labelKeyTip.BackColor = SystemColors.Info;
            this.labelKeyTip.BorderStyle = BorderStyle.FixedSingle;
            this.labelKeyTip.Location = new Point(0x19f, 0x1f);
            this.labelKeyTip.Name = "labelKeyTip";
            this.labelKeyTip.Size = new Size(0x37, 14);
            this.labelKeyTip.TabIndex = 0x207;
            this.labelKeyTip.Text = "提示信息";
            this.labelKeyTip.TextAlign = ContentAlignment.MiddleLeft;
            this.labelKeyTip.Visible = false;
            this.buttonClose.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.buttonClose.DialogResult = DialogResult.Cancel;
            this.buttonClose.Location = new Point(0x293, 11);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new Size(0x58, 0x16);
            this.buttonClose.TabIndex = 0x206;
            this.buttonClose.Tag = "60";
            this.buttonClose.Text = "关闭&Q";
            this.buttonClose.MouseLeave += new EventHandler(this.buttonClose_MouseLeave);
            this.buttonClose.Click += new EventHandler(this.buttonClose_Click);
            this.buttonClose.MouseMove += new MouseEventHandler(this.buttonClose_MouseMove);
            this.buttonClose.MouseHover += new EventHandler(this.buttonClose_MouseHover);
            this.buttonHelp.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.buttonHelp.BackColor = SystemColors.Control;
            this.buttonHelp.Location = new Point(0x235, 10);
            this.buttonHelp.Name = "buttonHelp";
            this.buttonHelp.Size = new Size(0x58, 0x16);
            this.buttonHelp.TabIndex = 0x205;
            this.buttonHelp.Tag = "40";
            this.buttonHelp.Text = "帮助&H";
            this.buttonHelp.UseVisualStyleBackColor = false;
            this.buttonHelp.MouseLeave += new EventHandler(this.buttonHelp_MouseLeave);
            this.buttonHelp.Click += new EventHandler(this.buttonHelp_Click);
            this.buttonHelp.MouseMove += new MouseEventHandler(this.buttonHelp_MouseMove);
            this.buttonHelp.MouseHover += new EventHandler(this.buttonHelp_MouseHover);
            base.AutoScaleMode = AutoScaleMode.Inherit;
            base.CancelButton = this.buttonClose;
            base.ClientSize = new Size(0x2fa, 0x1b6);
            base.Controls.Add(this.labelKeyTip);
            base.Controls.Add(this.buttonClose);
            base.Controls.Add(this.buttonHelp);
            base.Controls.Add(this.button1);
            base.Controls.Add(this.DT2);
            base.Controls.Add(this.label2);
            base.Controls.Add(this.DT1);
            base.Controls.Add(this.label1);
            base.Controls.Add(this.btnprint);
            base.Controls.Add(this.reportViewer);
            base.Icon = (Icon) manager.GetObject("$this.Icon");
            base.MinimumSize = new Size(770, 0);
            base.Name = "FormSaleYearReportPrint";
            base.ShowInTaskbar = false;
            base.StartPosition = FormStartPosition.Manual;
            this.Text = "FormSaleYearReportPrint";
            base.WindowState = FormWindowState.Maximized;
            base.Resize += new EventHandler(this.FormStockPrint_Resize);
            base.KeyDown += new KeyEventHandler(this.FormStock_KeyDown);
            base.Load += new EventHandler(this.FormStockPrint_Load);
            ((System.ComponentModel.ISupportInitialize)this.销售年报BindingSource).EndInit();
            this.dataSetSaleYearReport.EndInit();
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        private void setposition()
        {
            // Close is right-aligned with the viewer's right edge, and Help and Print step
            // leftward with 6-pixel gaps: with viewer Left 137 and Width 750, Close Left is 137 +
            // 750 - 88 = 799, and Help Left is 799 - 88 - 6 = 705.
            this.buttonClose.Left = this.reportViewer.Left + (this.reportViewer.Width - this.buttonClose.Width);
            this.buttonClose.Top = 4;
            this.buttonHelp.Left = (this.buttonClose.Left - this.buttonHelp.Width) - 6;
            this.buttonHelp.Top = 4;
            this.btnprint.Left = (this.buttonHelp.Left - this.btnprint.Width) - 6;
            this.btnprint.Top = 4;
            // The labels sit 5 pixels below the pickers' Top of 4, and the date controls and view
            // button flow rightward from the viewer's left edge with 6-pixel gaps.
            this.label1.Top = 9;
            this.label1.Left = this.reportViewer.Left + 6;
            this.DT1.Top = 4;
            this.DT1.Left = (this.label1.Left + this.label1.Width) + 6;
            this.label2.Left = (this.DT1.Left + this.DT1.Width) + 6;
            this.label2.Top = this.label1.Top;
            this.DT2.Top = 4;
            this.DT2.Left = (this.label2.Left + this.label2.Width) + 6;
            this.button1.Left = (this.DT2.Left + this.DT2.Width) + 6;
            this.button1.Top = 4;
        }
    }
}
