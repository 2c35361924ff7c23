/*
 * Shows stock movements of one chosen sheet type over a date range through an embedded RDLC report
 * in a maximized window. On load it sets the pickers to the current month, fills CB1 with four
 * sheet types and applies header parameters so the empty report renders. Clicking 查看 resets the
 * ReportViewer and rebinds the BindingSource and report resource. LoadReportData then sets the
 * parameters again, fetches rows into DS0, copies them into a fresh typed DataSet and repoints the
 * BindingSource at it. 打印 passes the viewer's LocalReport to PrintReport. The buttons share one
 * tip label, placed from MouseX/MouseY, which each button's MouseMove handler stores.
 */
namespace WindowsApplicationMain.Report.BELDATIXReport.WinForm
{
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Globalization;
    using System.Windows.Forms;
    using WindowsApplicationMain;
    using ClassLibraryCommon;

    using ClassLibraryUserInfo;
    using ClassLibraryOperation.Report;
    using Microsoft.Reporting.WinForms;

    /// <summary>
    /// Report screen listing detailed secondary-stock movements for a chosen date range and sheet
    /// type. Its two DataSets are kept as fields so each load reuses them.
    /// </summary>
    public class FormOtherStorageDetailPrint : Form
    {
        /// <summary>
        /// Typed DataSet that the BindingSource reads from. LoadReportData replaces this field with
        /// a copy holding the fetched rows, so later rebinds point at that copy.
        /// </summary>
        private DataSetDiaobo dataSetDiaobo;
        /// <summary>
        /// Sits between the report data source and dataSetDiaobo with DataMember 其他仓库库存表. The
        /// report always reads rows through it, never from the DataSet directly.
        /// </summary>
        private BindingSource 其他仓库库存表BindingSource;
        private Button buttonClose;
        private Button buttonFind;
        private Button buttonHelp;
        private Button buttonPrint;
        /// <summary>
        /// Its text is sent unchanged to the server as the sheet type. Minus its last character it
        /// becomes the report title, e.g. 仓库调拨表 gives 仓库调拨.
        /// </summary>
        private ComboBox CB1;
        private IContainer components = null;
        private DateTimePicker DT1;
        private DateTimePicker DT2;
        private Label label1;
        private Label label2;
        private Label labelKeyTip;
        /// <summary>
        /// Written by the MouseMove handlers and read by the MouseHover handlers, which place
        /// labelKeyTip 20 pixels right of and below it. Before any move both are 0, so the tip
        /// would appear at (20, 20).
        /// </summary>
        private int MouseX;
        private int MouseY;
        private ReportViewer reportViewer;

        public FormOtherStorageDetailPrint()
        {
            this.InitializeComponent();
            // Must run after InitializeComponent, because it reads the Width and Height of the
            // controls created there.
            this.setposition();
        }

        private void buttonClose_Click(object sender, EventArgs e)
        {
            base.Close();
        }

        private void buttonClose_MouseHover(object sender, EventArgs e)
        {
            // Every hover handler follows this pattern and differs only in the shortcut text it
            // shows.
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
            // e.X is relative to the button. Adding its Left turns it into a form coordinate for
            // the tip label.
            this.MouseX = e.X + this.buttonClose.Left - 0x40;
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

        /// <summary>
        /// Wired to buttonFind (查看&amp;R), not the print button. Reset drops the data sources and
        /// report definition, so both are re-added before LoadReportData. Otherwise SetParameters
        /// would have no report to apply to.
        /// </summary>
        private void buttonPrint_Click(object sender, EventArgs e)
        {
            this.reportViewer.Reset();
            // A new ReportDataSource is needed because Reset discarded the one added in
            // InitializeComponent. Its Name must match the dataset name inside the RDLC, or the
            // report finds no data.
            ReportDataSource DS = new ReportDataSource();
            ((System.ComponentModel.ISupportInitialize)(this.其他仓库库存表BindingSource)).BeginInit();
            this.dataSetDiaobo.BeginInit();
            this.SuspendLayout();
            // After an earlier load, dataSetDiaobo is the copy that holds the previous rows, so
            // those rows stay bound until LoadReportData swaps in new ones.
            this.其他仓库库存表BindingSource.DataMember = "其他仓库库存表";
            this.其他仓库库存表BindingSource.DataSource = this.dataSetDiaobo;
            this.dataSetDiaobo.DataSetName = "DataSetDiaobo";
            this.dataSetDiaobo.SchemaSerializationMode = SchemaSerializationMode.IncludeSchema;
            DS.Name = "DataSetDiaobo_其他仓库库存表";
            DS.Value = this.其他仓库库存表BindingSource;
            this.reportViewer.LocalReport.DataSources.Add(DS);
            this.reportViewer.LocalReport.ReportEmbeddedResource = "WindowsApplicationMain.Report.BELDATIXReport.Report.ReportOtherStorageDetail.rdlc";
            ((System.ComponentModel.ISupportInitialize)(this.其他仓库库存表BindingSource)).EndInit();
            this.dataSetDiaobo.EndInit();
            this.ResumeLayout(false);
            this.LoadReportData();
        }

        /// <summary>
        /// Wired to buttonPrint (打印&amp;P). It prints whatever the viewer last loaded.
        /// </summary>
        private void buttonPrint_Click_1(object sender, EventArgs e)
        {
            // Unlike the transfer-slip form, no bill mode is passed here.
            PrintReport ReportPrint = new PrintReport();
            ReportPrint.printReport(this.reportViewer.LocalReport);
        }

        private void buttonPrint_MouseHover(object sender, EventArgs e)
        {
            this.labelKeyTip.Left = this.MouseX + 20;
            this.labelKeyTip.Top = this.MouseY + 20;
            this.labelKeyTip.Text = "Alt+R";
            this.labelKeyTip.Show();
        }

        private void buttonPrint_MouseHover_1(object sender, EventArgs e)
        {
            this.labelKeyTip.Left = this.MouseX + 20;
            this.labelKeyTip.Top = this.MouseY + 20;
            this.labelKeyTip.Text = "Alt+P";
            this.labelKeyTip.Show();
        }

        private void buttonPrint_MouseLeave(object sender, EventArgs e)
        {
            this.labelKeyTip.Hide();
        }

        private void buttonPrint_MouseLeave_1(object sender, EventArgs e)
        {
            this.labelKeyTip.Hide();
        }

        /// <summary>
        /// Wired to buttonFind, so the tip position is taken from buttonFind.Left.
        /// </summary>
        private void buttonPrint_MouseMove(object sender, MouseEventArgs e)
        {
            this.MouseX = e.X + this.buttonFind.Left;
            this.MouseY = e.Y;
        }

        private void buttonPrint_MouseMove_1(object sender, MouseEventArgs e)
        {
            this.MouseX = e.X + this.buttonPrint.Left;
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
        /// DS is replaced by a fresh schema clone on every successful fetch. DS0 is passed by ref
        /// to the server call, which fills it.
        /// </summary>
        private DataSet DS = new DataSet();
        private DataSet DS0 = new DataSet();

        private void FormOtherStorageDetailPrint_Load(object sender, EventArgs e)
        {
            // Sets DT1 to the first day of the current month.
            string FormatDate = DateTime.Now.Year.ToString("0000") + "/" + DateTime.Now.Month.ToString("00") + "/01";
            // The month is padded to two digits, so month 3 becomes "03" and the string parses to
            // the first of that month in the current culture.
            DateTime YearFirst = DateTime.Parse(FormatDate);
            this.DT1.Value = YearFirst;

            // The day before the first of next month is the last day of this month. In month 12
            // the 13th month rolls over to month 1 of the next year, so DT2 still lands on
            // December 31.
            int CurMonth = DateTime.Now.Month + 1;
            int CurYear = DateTime.Now.Year;
            if (CurMonth > 12)
            {
                CurMonth = 1;
                CurYear += 1;
            }
            string FormatDate1 = CurYear.ToString("0000") + "/" + CurMonth.ToString("00") + "/01";
            DateTime YearLast = DateTime.Parse(FormatDate1);
            CultureInfo cul = CultureInfo.InvariantCulture;
            // Going back one day from the first of next month gives 28, 29, 30 or 31 as needed,
            // leap-year February included, with no table of month lengths.
            this.DT2.Value = cul.Calendar.AddDays(YearLast, -1);

            this.CB1.Items.Clear();
            this.CB1.Items.Add("仓库调拨表");
            this.CB1.Items.Add("库存盘点表");
            this.CB1.Items.Add("组合拆分表");
            this.CB1.Items.Add("商品拆借表");
            // A selection must exist before the parameters below are built. Substring(0, Length -
            // 1) throws on an empty CB1.Text.
            this.CB1.SelectedIndex = 0;

            // Lets the form receive key presses before the focused control does.
            this.KeyPreview = true;

            //负责人赋值 作成者 制表日期
            //执行传参
            ReportParameter[] paras = new ReportParameter[]{
                    new ReportParameter("编制单位", FormMain.SystemParameter.CompanyName)
                    ,new ReportParameter("操作员", new ClassUserInfo(FormMain.SystemParameter.UserInfoString).StaffName)
                    ,new ReportParameter("打印日期", DateTime.Today.Year.ToString() + "-" + DateTime.Today.Month.ToString() + "-" + DateTime.Today.Day.ToString())//打印日期
                    ,new ReportParameter("表名", CB1.Text.Substring(0,CB1.Text.Length -1))
                    ,new ReportParameter("日期段","起始日期："+DT1.Value.Year.ToString() + "-" +
                        DT1.Value.Month.ToString() + "-" +
                        DT1.Value.Day.ToString() +
                        " 终止日期：" +
                        DT2.Value.Year.ToString() + "-" +
                        DT2.Value.Month.ToString() + "-" +
                        DT2.Value.Day.ToString())
                    ,new ReportParameter("品名规格","")
                    };

            // Parameters are set on load so the empty report already shows its header before any
            // data is fetched.
            this.reportViewer.LocalReport.SetParameters(paras);
            // dataSetDiaobo has no rows yet at this point, so only parameter-driven text such as
            // the header and date range appears.
            this.reportViewer.RefreshReport();
        }

        private void FormStorageByGoods_Resize(object sender, EventArgs e)
        {
            this.setposition();
        }

        /// <summary>
        /// Creates the controls, binds the BindingSource to dataSetDiaobo, registers the first
        /// ReportDataSource and RDLC resource, and wires the events. buttonFind is wired to the
        /// buttonPrint_* handlers without the _1 suffix, and buttonPrint to the _1 ones. The
        /// locations set here are overridden by setposition.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ReportDataSource DS = new ReportDataSource();
            ComponentResourceManager manager = new ComponentResourceManager(typeof(FormOtherStorageDetailPrint));
            this.其他仓库库存表BindingSource = new BindingSource(this.components);
            this.dataSetDiaobo = new DataSetDiaobo();
            this.labelKeyTip = new Label();
            this.buttonPrint = new Button();
            this.reportViewer = new ReportViewer();
            this.buttonClose = new Button();
            this.buttonHelp = new Button();
            this.buttonFind = new Button();
            this.CB1 = new ComboBox();
            this.DT2 = new DateTimePicker();
            this.label2 = new Label();
            this.DT1 = new DateTimePicker();
            this.label1 = new Label();
            ((System.ComponentModel.ISupportInitialize)(this.其他仓库库存表BindingSource)).BeginInit();
            this.dataSetDiaobo.BeginInit();
            base.SuspendLayout();
            this.其他仓库库存表BindingSource.DataMember = "其他仓库库存表";
            this.其他仓库库存表BindingSource.DataSource = this.dataSetDiaobo;
            this.dataSetDiaobo.DataSetName = "DataSetDiaobo";
            this.dataSetDiaobo.SchemaSerializationMode = SchemaSerializationMode.IncludeSchema;
            this.labelKeyTip.AutoSize = true;
            this.labelKeyTip.BackColor = SystemColors.Info;
            this.labelKeyTip.BorderStyle = BorderStyle.FixedSingle;
            this.labelKeyTip.Location = new Point(220, 0x4f);
            this.labelKeyTip.Name = "labelKeyTip";
            this.labelKeyTip.Size = new Size(0x37, 14);
            this.labelKeyTip.TabIndex = 0x1fb;
            this.labelKeyTip.Text = "提示信息";
            this.labelKeyTip.TextAlign = ContentAlignment.MiddleLeft;
            this.labelKeyTip.Visible = false;
            this.buttonPrint.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
            this.buttonPrint.BackColor = SystemColors.Control;
            this.buttonPrint.Location = new Point(0x1c1, 0x54);
            this.buttonPrint.Name = "buttonPrint";
            this.buttonPrint.Size = new Size(0x58, 0x17);
            this.buttonPrint.TabIndex = 0x1fd;
            this.buttonPrint.Tag = "40";
            this.buttonPrint.Text = "打印&P";
            this.buttonPrint.UseVisualStyleBackColor = false;
            this.buttonPrint.MouseLeave += new EventHandler(this.buttonPrint_MouseLeave_1);
            this.buttonPrint.Click += new EventHandler(this.buttonPrint_Click_1);
            this.buttonPrint.MouseMove += new MouseEventHandler(this.buttonPrint_MouseMove_1);
            this.buttonPrint.MouseHover += new EventHandler(this.buttonPrint_MouseHover_1);
            DS.Name = "DataSetDiaobo_其他仓库库存表";
            DS.Value = this.其他仓库库存表BindingSource;
            this.reportViewer.LocalReport.DataSources.Add(DS);
            this.reportViewer.LocalReport.ReportEmbeddedResource = "WindowsApplicationMain.Report.BELDATIXReport.Report.ReportOtherStorageDetail.rdlc";
            this.reportViewer.Location = new Point(0xd8, 0x7b);
            this.reportViewer.Name = "reportViewer";
            this.reportViewer.ShowPrintButton = false;
            this.reportViewer.Size = new Size(0x255, 0x138);
            this.reportViewer.TabIndex = 508;
            this.buttonClose.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
            this.buttonClose.DialogResult = DialogResult.Cancel;
            this.buttonClose.Location = new Point(0x256, 0x4f);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new Size(0x58, 0x17);
            this.buttonClose.TabIndex = 0x1fa;
            this.buttonClose.Tag = "60";
            this.buttonClose.Text = "关闭&Q";
            this.buttonClose.MouseLeave += new EventHandler(this.buttonClose_MouseLeave);
            this.buttonClose.Click += new EventHandler(this.buttonClose_Click);
            this.buttonClose.MouseMove += new MouseEventHandler(this.buttonClose_MouseMove);
            this.buttonClose.MouseHover += new EventHandler(this.buttonClose_MouseHover);
            this.buttonHelp.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
            this.buttonHelp.BackColor = SystemColors.Control;
            this.buttonHelp.Location = new Point(0x57, 0x54);
            this.buttonHelp.Name = "buttonHelp";
            this.buttonHelp.Size = new Size(0x58, 0x17);
            this.buttonHelp.TabIndex = 0x1f9;
            this.buttonHelp.Tag = "40";
            this.buttonHelp.Text = "帮助&H";
            this.buttonHelp.UseVisualStyleBackColor = false;
            this.buttonHelp.MouseLeave += new EventHandler(this.buttonHelp_MouseLeave);
            this.buttonHelp.Click += new EventHandler(this.buttonHelp_Click);
            this.buttonHelp.MouseMove += new MouseEventHandler(this.buttonHelp_MouseMove);
            this.buttonHelp.MouseHover += new EventHandler(this.buttonHelp_MouseHover);
            this.buttonFind.Location = new Point(0x136, 0x54);
            this.buttonFind.Name = "buttonFind";
            this.buttonFind.Size = new Size(0x58, 0x17);
            this.buttonFind.TabIndex = 0x1f8;
            this.buttonFind.Tag = "30";
            this.buttonFind.Text = "查看&R";
            this.buttonFind.UseVisualStyleBackColor = true;
            this.buttonFind.MouseLeave += new EventHandler(this.buttonPrint_MouseLeave);
            this.buttonFind.Click += new EventHandler(this.buttonPrint_Click);
            this.buttonFind.MouseMove += new MouseEventHandler(this.buttonPrint_MouseMove);
            this.buttonFind.MouseHover += new EventHandler(this.buttonPrint_MouseHover);
            this.CB1.FormattingEnabled = true;
            this.CB1.Location = new Point(0xdd, 0x23);
            this.CB1.Name = "CB1";
            this.CB1.Size = new Size(100, 20);
            this.CB1.TabIndex = 510;
            this.DT2.Location = new Point(0x256, 0x23);
            this.DT2.Name = "DT2";
            this.DT2.Size = new Size(0x86, 0x15);
            this.DT2.TabIndex = 514;
            this.label2.AutoSize = true;
            this.label2.Location = new Point(0x23f, 0x23);
            this.label2.Name = "label2";
            this.label2.Size = new Size(0x11, 12);
            this.label2.TabIndex = 512;
            this.label2.Text = "到";
            this.DT1.Location = new Point(0x1bb, 0x23);
            this.DT1.Name = "DT1";
            this.DT1.Size = new Size(0x70, 0x15);
            this.DT1.TabIndex = 513;
            this.label1.AutoSize = true;
            this.label1.Location = new Point(0x1a4, 0x23);
            this.label1.Name = "label1";
            this.label1.Size = new Size(0x11, 12);
            this.label1.TabIndex = 511;
            this.label1.Text = "从";
            base.AutoScaleMode = AutoScaleMode.Inherit;
            base.CancelButton = this.buttonClose;
            base.ClientSize = new Size(859, 0x1ef);
            base.Controls.Add(this.labelKeyTip);
            base.Controls.Add(this.DT2);
            base.Controls.Add(this.label2);
            base.Controls.Add(this.DT1);
            base.Controls.Add(this.label1);
            base.Controls.Add(this.CB1);
            base.Controls.Add(this.buttonPrint);
            base.Controls.Add(this.reportViewer);
            base.Controls.Add(this.buttonClose);
            base.Controls.Add(this.buttonHelp);
            base.Controls.Add(this.buttonFind);
            base.Icon = (Icon) manager.GetObject("$this.Icon");
            base.MinimumSize = new Size(770, 0);
            base.Name = "FormOtherStorageDetailPrint";
            this.Text = "其它库存明细表";
            base.WindowState = FormWindowState.Maximized;
            this.Resize += new EventHandler(this.FormStorageByGoods_Resize);
            this.Load += new EventHandler(this.FormOtherStorageDetailPrint_Load);
            ((System.ComponentModel.ISupportInitialize)(this.其他仓库库存表BindingSource)).EndInit();
            this.dataSetDiaobo.EndInit();
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        /// <summary>
        /// Called only from buttonPrint_Click, after the report has been reset and rebuilt. Unlike
        /// the load handler, the title uses Math.Max, so an empty CB1.Text yields an empty title
        /// instead of throwing.
        /// </summary>
        private void LoadReportData()
        {
            ReportParameter[] paras = new ReportParameter[]{
                    new ReportParameter("编制单位", FormMain.SystemParameter.CompanyName)
                    ,new ReportParameter("操作员", new ClassUserInfo(FormMain.SystemParameter.UserInfoString).StaffName)
                    ,new ReportParameter("打印日期", DateTime.Today.Year.ToString() + "-" + DateTime.Today.Month.ToString() + "-" + DateTime.Today.Day.ToString())//打印日期
                    ,new ReportParameter("表名", CB1.Text.Substring(0, Math.Max(0, CB1.Text.Length - 1)))
                    ,new ReportParameter("日期段","起始日期："+DT1.Value.Year.ToString() + "-" +
                        DT1.Value.Month.ToString() + "-" +
                        DT1.Value.Day.ToString() +
                        " 终止日期：" +
                        DT2.Value.Year.ToString() + "-" +
                        DT2.Value.Month.ToString() + "-" +
                        DT2.Value.Day.ToString())
                    ,new ReportParameter("品名规格","")
                    };

            // Parameters are applied before the date check, so the header shows the chosen range
            // even when the load is rejected.
            this.reportViewer.LocalReport.SetParameters(paras);

            string Err = "";

            // BD keeps whatever time of day DT1 holds; only ED is cut to a date.
            DateTime BD = DT1.Value;
            DateTime ED = DT2.Value;
            // ED becomes midnight after the DT2 date. The range then covers the whole end day
            // whatever time DT2 holds.
            ED = ED.Date.AddDays(1);

            // ED was moved forward a day, so this fails only when DT1's date is after DT2's date;
            // the same day passes. Clearing DataSources leaves nothing to render until the next 查看
            // rebuilds them.
            if (ED < BD)
            {
                this.reportViewer.LocalReport.DataSources.Clear();
                MessageBox.Show(this, "结束日期应该大于等于起始日期，请重新输入。", "日期范围无效", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            // The wait message is hidden on the success, empty and failure branches alike, so it
            // does not stay up after any of their returns.
            ClassWaitMessage ClassWaitMessage = new ClassWaitMessage("正在装载数据，请稍候......");
            ClassWaitMessage.Show();
            // DS0 is filled through ref and reused between loads.
            if (ClassReport.LoadOtherStorageList(FormMain.SystemParameter.ServerAddress, FormMain.SystemParameter.UserInfoString, BD, ED, this.CB1.Text, ref DS0, ref Err))
            {
                // This instance only supplies the typed schema for Clone and is not used
                // afterwards.
                DataSetDiaobo dataSetTemplate = new DataSetDiaobo();
                // Clone copies only the typed schema, so DS starts with no rows on every load.
                DS = dataSetTemplate.Clone();

                ClassWaitMessage.Hide();

                // An empty result returns early, and the previously bound data stays in the
                // viewer.
                if (DS0.Tables[0].Rows.Count == 0)
                {
                    ClassWaitMessage.Hide();
                    MessageBox.Show(this, "没有满足条件的数据。", "系统提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }

                // Only the first table of the server result is read.
                for (int rowIndex = 0; rowIndex < DS0.Tables[0].Rows.Count; rowIndex++)
                {
                    // NewRow gives a row with the template table's columns and their defaults.
                    // Template columns beyond DS0's column count keep those defaults.
                    DataRow newRow1 = DS.Tables[0].NewRow();
                    // Copies by column position. DS0 must have its columns in the template's order
                    // and no more columns than the template has.
                    for (int i = 0; i < DS0.Tables[0].Columns.Count; i++)
                    {
                        newRow1[i] = DS0.Tables[0].Rows[rowIndex][i];
                    }
                    DS.Tables[0].Rows.Add(newRow1);
                }

                // The ReportDataSource holds the BindingSource, not the DataSet. Repointing the
                // BindingSource is what lets the refresh show the new rows.
                dataSetDiaobo = ((DataSetDiaobo)(DS.Copy()));
                this.其他仓库库存表BindingSource.DataSource = dataSetDiaobo;

                // Re-renders with the new rows and the parameters set at the top of this method.
                this.reportViewer.RefreshReport();
                ClassWaitMessage.Hide();
            }
            else
            {
                ClassWaitMessage.Hide();
                // Any message the server call wrote into Err comes first, followed by this fixed
                // code line.
                Err += "错误代码：0610201800。装载商品库存信息失败。\n";
                MessageBox.Show(this, Err, "装载商品库存信息失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// The viewer has a fixed width of 750 and is centred. The buttons line up to its right
        /// edge, and the filter controls run left to right from its left edge with 6-pixel gaps.
        /// This runs from the constructor and on every resize.
        /// </summary>
        private void setposition()
        {
            // With the designer button height of 23, the viewer top is 38 + 23 = 61.
            this.reportViewer.Top = 38 + this.buttonFind.Height;
            this.reportViewer.Width = 750;
            // Uses the form's outer Width. MinimumSize keeps the width at 770 or more, so Left is
            // at least (770 - 750) / 2 = 10.
            this.reportViewer.Left = (base.Width - this.reportViewer.Width) / 2;
            // The viewer height is the form's outer height less 98 pixels for the button and
            // filter rows and the borders.
            this.reportViewer.Height = base.Height - 98;
            // buttonClose's right edge lines up with the viewer's right edge.
            this.buttonClose.Left = this.reportViewer.Left + (this.reportViewer.Width - this.buttonClose.Width);
            this.buttonClose.Top = 4;
            this.buttonHelp.Left = (this.buttonClose.Left - this.buttonHelp.Width) - 6;
            this.buttonHelp.Top = 4;
            // buttonPrint sits left of buttonHelp. buttonFind is not in this row; it follows the
            // filter controls instead.
            this.buttonPrint.Left = (this.buttonHelp.Left - this.buttonPrint.Width) - 6;
            this.buttonPrint.Top = 4;
            // Labels sit at 0x25 (37) while the pickers sit at 0x20 (32), five pixels higher.
            this.label1.Top = 0x25;
            this.label1.Left = this.reportViewer.Left + 6;
            this.DT1.Top = 0x20;
            this.DT1.Left = (this.label1.Left + this.label1.Width) + 6;
            this.label2.Left = (this.DT1.Left + this.DT1.Width) + 6;
            this.label2.Top = this.label1.Top;
            this.DT2.Top = 0x20;
            this.DT2.Left = (this.label2.Left + this.label2.Width) + 6;
            this.label2.Top = this.label1.Top;
            this.CB1.Top = 0x21;
            this.CB1.Left = (this.DT2.Left + this.DT2.Width) + 6;
            // buttonFind ends the filter row, 6 pixels right of CB1, on the same top as the
            // pickers.
            this.buttonFind.Left = (this.CB1.Left + this.CB1.Width) + 6;
            this.buttonFind.Top = 0x20;
        }
    }
}
