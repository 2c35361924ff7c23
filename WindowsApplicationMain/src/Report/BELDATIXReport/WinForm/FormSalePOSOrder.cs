/*
 * Shows a POS sales ranking for a chosen date range in an embedded local report and can print it.
 * Load presets the pickers to the current month, disables the viewer and fills the four header
 * parameters. button1_Click sets the parameters again, widens the end date by one day and calls
 * LoadSalePOSOrder into DS0. It then copies the rows by column position into a clone of the typed
 * DataSetSaleOrder and rebinds the report. The constructor and Resize centre the viewer, and
 * setposition lines the toolbar up against it. Each button's MouseMove stores a point that its
 * MouseHover uses to place the shared shortcut tip label.
 */
#region 命名空间导入声明

using System;
using System.Data;
using System.Globalization;
using System.Windows.Forms;

using ClassLibraryCommon;

using ClassLibraryOperation.Report;

using WindowsApplicationMain.Report.BELDATIXReport.dataSet;

#endregion

namespace WindowsApplicationMain.Report.BELDATIXReport.WinForm
{
    /// <summary>
    /// This window shows the POS sales ranking for a date range: it loads the data, fills the
    /// report parameters and can print.
    /// </summary>
    public class FormSalePOSOrder : Form
    {
        #region 全局变量

        //光标位置
        private int MouseX;
        /// <summary>
        /// MouseY is not offset by the button's Top, so the tip's Top is e.Y + 20 in form terms;
        /// with e.Y of 10 it sits at 30, just under the toolbar row.
        /// </summary>
        private int MouseY;

        #endregion

        #region 事件

        private void buttonHelp_Click(object sender, EventArgs e)
        {
            MessageBox.Show("帮助文档正在制作中，请随时关注浩莲网站。");
        }

        private void buttonClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void btnprint_MouseMove(object sender, MouseEventArgs e)
        {
            // X is turned into form coordinates by adding the button's Left. The hover handler
            // places the key tip 20 pixels past this point.
            this.MouseX = e.X + this.btnprint.Left;
            this.MouseY = e.Y;
        }

        /// <summary>
        /// Uses the point saved by the last btnprint MouseMove; the text names the Alt shortcut
        /// that matches the &amp; mnemonic in the button's caption.
        /// </summary>
        private void btnprint_MouseHover(object sender, EventArgs e)
        {
            this.labelKeyTip.Left = this.MouseX + 20;
            this.labelKeyTip.Top = this.MouseY + 20;
            this.labelKeyTip.Text = "Alt+P";
            this.labelKeyTip.Show();
        }

        /// <summary>
        /// labelKeyTip is shared by all four buttons, so each MouseLeave hides whichever tip is
        /// currently shown.
        /// </summary>
        private void btnprint_MouseLeave(object sender, EventArgs e)
        {
            this.labelKeyTip.Hide();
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
            // Unlike the other buttons, 64 is subtracted here: with Left 662 and e.X 10, MouseX is
            // 608, so the tip appears at 628, left of the pointer.
            this.MouseX = e.X + this.buttonClose.Left-64;
            this.MouseY = e.Y;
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
        private void setposition()
        {
            // The buttons are laid out right to left from the viewer's right edge, with 6-pixel
            // gaps, so they stay aligned with the report when it is re-centred.
            this.buttonClose.Left = this.reportViewer.Left + (this.reportViewer.Width - this.buttonClose.Width);
            // Example with a 762-wide form: the viewer Left is (762-750)/2 = 6, so
            // buttonClose.Left = 6 + 750 - 88 = 668, buttonHelp 668 - 88 - 6 = 574, btnprint 574 -
            // 88 - 6 = 480.
            this.buttonClose.Top = 4;

            this.buttonHelp.Left = this.buttonClose.Left - this.buttonHelp.Width - 6;
            this.buttonHelp.Top = 4;

            this.btnprint.Left = this.buttonHelp.Left - this.btnprint.Width - 6;
            this.btnprint.Top = 4;

            // The labels sit at Top 9 while the pickers and buttons sit at 4; the left group is
            // built left to right from the viewer's Left edge.
            this.label1.Top = 9;
            this.label1.Left = this.reportViewer.Left + 6;
            this.DT1.Top = 4;
            this.DT1.Left = this.label1.Left + this.label1.Width+6;

            this.label2.Left = this.DT1.Left + this.DT1.Width + 6;
            this.label2.Top = this.label1.Top;
            this.DT2.Top = 4;
            this.DT2.Left = this.label2.Left + this.label2.Width + 6;

            // button1 ends the left group, so its position depends on both labels' and both
            // pickers' widths.
            this.button1.Left = this.DT2.Left + this.DT2.Width + 6;
            this.button1.Top = 4;

        }
        private void FormStock_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter moves focus to the next control, the same as Tab.
            if (e.KeyCode == Keys.Return)
            {
                SendKeys.Send("{TAB}");
            }
        }
        #endregion
        #region 自定义变量
        
        /// <summary>
        /// DS0 receives the raw server result by ref. DS holds the rows copied into the typed
        /// schema.
        /// </summary>
        DataSet DS=new DataSet();
        DataSet DS0=new DataSet();
        #endregion

        /// <summary>
        /// The viewer sizing here is repeated in FormStockPrint_Resize; the two copies must stay
        /// the same or the layout changes after the first resize.
        /// </summary>
        public FormSalePOSOrder()
        {
            InitializeComponent();
            this.Text = "POS销售排行表";
            // The viewer keeps a fixed width of 750 and is centred. On a narrower form it sits 10
            // pixels from the left instead. The height leaves room for the toolbar row above it.
            this.reportViewer.Width = 750;
            if (this.Width > this.reportViewer.Width)
            {
                // For example, a form 900 wide gives a Left of (900 - 750) / 2 = 75.
                this.reportViewer.Left = (this.Width - this.reportViewer.Width) / 2;
            }
            else
            {
                this.reportViewer.Left = 10;
            }
            this.reportViewer.Top = 33;
            this.reportViewer.Height = this.Height - 70;

            // This must run after the viewer is placed, because the buttons are positioned from
            // the viewer's Left and Width.
            this.setposition(); 
        }

        private void FormStockPrint_Load(object sender, EventArgs e)
        {
            // KeyPreview lets the form's KeyDown see keys before the focused control does.
            // FormStock_KeyDown depends on it.
            this.KeyPreview = true;
            int y;
            int m;
            y = DateTime.Now.Year;
            m = DateTime.Now.Month;
            // The month is zero-padded, so month 3 formats as year/03/01, the first day of the
            // current month.
            string s = y.ToString("0000")+"/"+m.ToString("00")+"/01";
            DateTime dt=DateTime.Parse(s);
            this.DT1.Value = dt;
            // This finds the last day of the current month by taking the first of the next month
            // and stepping back one day. In December the month wraps to 1 and the year goes up, so
            // the result is the 31st of December.
            int m0 = m + 1;
            if (m0 > 12)
            {
                m0 = 1;
                y++;
            }
            // m0 and the possibly incremented y build the first day of the following month, which
            // the next lines step back from.
            string s0 = y.ToString("0000") + "/" + m0.ToString("00") + "/01";
            DateTime dt0 = DateTime.Parse(s0);
            Calendar Cal = CultureInfo.InvariantCulture.Calendar;
            dt0 = Cal.AddDays(dt0, -1);
            this.DT2.Value = dt0;

            // The viewer stays disabled until a query is run. btnprint_Click checks this flag, so
            // printing is possible only after 查看 has been pressed.
            this.reportViewer.Enabled = false;

            // The parameters are set at load time so the empty report already shows its header.
            // Each name must match a parameter defined in the embedded report.
            Microsoft.Reporting.WinForms.ReportParameter[] rp = new Microsoft.Reporting.WinForms.ReportParameter[4];
            rp[0] = new Microsoft.Reporting.WinForms.ReportParameter("编制单位", FormMain.SystemParameter.CompanyName);
            // ClassUserInfo is built from the stored user string; only StaffName is read from it.
            ClassLibraryUserInfo.ClassUserInfo ui = new ClassLibraryUserInfo.ClassUserInfo(FormMain.SystemParameter.UserInfoString);

            rp[1] = new Microsoft.Reporting.WinForms.ReportParameter("操作员", ui.StaffName);
            string dwd;
            // The date parts are not zero-padded, so month 3, day 5 prints as -3-5.
            dwd = "起始日期：" + this.DT1.Value.Year.ToString() + "-" +
                this.DT1.Value.Month.ToString() + "-" +
                this.DT1.Value.Day.ToString() +
                 " 终止日期：" +
                 this.DT2.Value.Year.ToString() + "-" +
                this.DT2.Value.Month.ToString() + "-" +
                this.DT2.Value.Day.ToString();
            rp[2] = new Microsoft.Reporting.WinForms.ReportParameter("日期段", dwd);

            // The print date uses today's date in the same unpadded form, independent of the
            // selected range.
            rp[3] = new Microsoft.Reporting.WinForms.ReportParameter("打印日期", DateTime.Today.Year + "-" + DateTime.Today.Month + "-" + DateTime.Today.Day);

            // Parameters are set before RefreshReport so the first render already carries them.
            reportViewer.LocalReport.SetParameters(rp);
            reportViewer.RefreshReport();
        }

        private void btnprint_Click(object sender, EventArgs e)
        {
            // This is true only after button1_Click has run.
            if (this.reportViewer.Enabled)
            {
                // The viewer's own print button is hidden (ShowPrintButton is false), so this call
                // is the form's print path.
                PrintReport PrintObject = new ClassLibraryCommon.PrintReport();
                PrintObject.printReport(this.reportViewer.LocalReport);
            }
        }

        /// <summary>
        /// Repeats the constructor's sizing so the viewer stays centred, then re-runs setposition
        /// so the toolbar follows it.
        /// </summary>
        private void FormStockPrint_Resize(object sender, EventArgs e)
        {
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

        private void button1_Click(object sender, EventArgs e)
        {
            // Both are enabled before the date check, so they stay enabled even when the range
            // check below returns early.
            this.btnprint.Enabled = true;
            this.reportViewer.Enabled = true;

            // The parameters are rebuilt from the current picker values, so the header shows the
            // range being queried rather than the one from Load.
            Microsoft.Reporting.WinForms.ReportParameter[] rp = new Microsoft.Reporting.WinForms.ReportParameter[4];
            rp[0] = new Microsoft.Reporting.WinForms.ReportParameter("编制单位", FormMain.SystemParameter.CompanyName);
            ClassLibraryUserInfo.ClassUserInfo ui = new ClassLibraryUserInfo.ClassUserInfo(FormMain.SystemParameter.UserInfoString);

            rp[1] = new Microsoft.Reporting.WinForms.ReportParameter("操作员", ui.StaffName);
            string dwd;
            dwd = "起始日期：" + this.DT1.Value.Year.ToString() + "-" +
                this.DT1.Value.Month.ToString() + "-" +
                this.DT1.Value.Day.ToString() +
                 " 终止日期：" +
                 this.DT2.Value.Year.ToString() + "-" +
                this.DT2.Value.Month.ToString() + "-" +
                this.DT2.Value.Day.ToString();
            rp[2] = new Microsoft.Reporting.WinForms.ReportParameter("日期段", dwd);
            rp[3] = new Microsoft.Reporting.WinForms.ReportParameter("打印日期", DateTime.Today.Year + "-" + DateTime.Today.Month + "-" + DateTime.Today.Day);
            reportViewer.LocalReport.SetParameters(rp);

            
            
            // errInfo is passed by ref to the loader and is filled when it reports failure.
            string errInfo = "";
            DateTime dt;
            DateTime dt0;

            dt = this.DT1.Value;
            dt0 = this.DT2.Value;
            // The end date is moved to midnight after the chosen day, so sales at any time on the
            // last day are included. For example, an end day of the 31st becomes 00:00 on the next
            // day. The range check compares against this shifted value, so a start on the same day
            // as the end passes.
            dt0=dt0.Date.AddDays(1);
            // Example: a start on the 12th and an end on the 10th give dt0 = the 11th at 00:00,
            // which is earlier than the start, so the query is refused.
            if (dt0 < dt)
            {
                // Clearing the data sources stops the viewer from still showing rows from an
                // earlier query.
                this.reportViewer.LocalReport.DataSources.Clear();
                MessageBox.Show(this, "结束日期应该大于等于起始日期，请重新输入。", "日期范围无效", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            // The wait message stays up during the server call and is hidden on each of the three
            // outcomes below.
            ClassLibraryCommon.ClassWaitMessage wm = new ClassWaitMessage("正在装载数据，请稍候......");
            wm.Show();

            // On false, errInfo holds the text shown to the user. On true, DS0 holds the result,
            // and its first table is read.
            if (ClassLibraryOperation.Report.ClassReport.LoadSalePOSOrder(FormMain.SystemParameter.ServerAddress, FormMain.SystemParameter.UserInfoString, dt,dt0,  ref this.DS0, ref errInfo))
            {
                //复制数据
                if (DS0.Tables[0].Rows.Count > 0)
                {

                    // DW0 is used only as a schema template for Clone; its own tables stay empty.
                    dataSet.DataSetSaleOrder DW0 = new DataSetSaleOrder();
                    // Clone copies only the typed schema, so DS starts with an empty table that
                    // has the report's column types.
                    this.DS = DW0.Clone();
                    for (int i = 0; i < this.DS0.Tables[0].Rows.Count; i++)
                    {
                        // NewRow gives a row with the typed table's columns, filled by index
                        // below.
                        DataRow DR = this.DS.Tables[0].NewRow();
                        // Columns are copied by position, up to the typed table's column count.
                        // The server table must have at least that many columns, in the same order
                        // as the typed table.
                        for (int j = 0; j < this.DS.Tables[0].Columns.Count; j++)
                        {
                            // DataRow assignment converts to the typed column's type; a server
                            // value that cannot be converted throws here.
                            DR[j] = this.DS0.Tables[0].Rows[i][j];
                        }
                        this.DS.Tables[0].Rows.Add(DR);
                    }
                    // The bound dataset is replaced with a copy and the binding source is pointed
                    // at it again. The report then reads the new rows through the "销售排行" member.
                    this.dataSetSaleOrder = (DataSetSaleOrder)this.DS.Copy();
                    // Each successful query replaces dataSetSaleOrder, so the designer-created
                    // instance no longer holds the shown rows.
                    this.销售排行BindingSource.DataSource = this.dataSetSaleOrder;
                    this.reportViewer.LocalReport.DataSources.Clear();
                    // The data source name must match the dataset name used by the embedded
                    // report, the same name InitializeComponent registers.
                    this.reportViewer.LocalReport.DataSources.Add(new Microsoft.Reporting.WinForms.ReportDataSource("DataSetSaleOrder_销售排行", this.销售排行BindingSource));
                    reportViewer.RefreshReport();
                    // Each path hides the wait message before any message box, so the box is not
                    // left behind it.
                    wm.Hide();
                }
                else
                {
                    // The server call succeeded but returned no rows; the report is emptied and
                    // the user is told so.
                    wm.Hide();
                    this.reportViewer.LocalReport.DataSources.Clear();
                    MessageBox.Show(this, "没有符合条件的数据。", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            else
            {
                wm.Hide();
                this.reportViewer.LocalReport.DataSources.Clear();
                // The loader's error text is shown as is, under its own caption.
                MessageBox.Show(this, errInfo, "装载商品销售年报失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        #region 下面是自动模板
        /// <summary>
        /// components owns the binding source created with it, so Dispose releases it along with
        /// the form.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private Microsoft.Reporting.WinForms.ReportViewer reportViewer;
        private System.Windows.Forms.Button btnprint;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.DateTimePicker DT1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.DateTimePicker DT2;
        private System.Windows.Forms.Button button1;
        private dataSet.DataSetSaleOrder dataSetSaleOrder;
        private System.Windows.Forms.BindingSource 销售排行BindingSource;
        private Label labelKeyTip;
        private Button buttonClose;
        private Button buttonHelp;

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// Disposes the component container, then lets the base Form dispose the controls.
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
        /// The positions and sizes set here are overwritten by the constructor and setposition,
        /// which lay the form out from the viewer's width.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Microsoft.Reporting.WinForms.ReportDataSource reportDataSource1 = new Microsoft.Reporting.WinForms.ReportDataSource();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormSalePOSOrder));
            this.销售排行BindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.dataSetSaleOrder = new WindowsApplicationMain.Report.BELDATIXReport.dataSet.DataSetSaleOrder();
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
            ((System.ComponentModel.ISupportInitialize)(this.销售排行BindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataSetSaleOrder)).BeginInit();
            this.SuspendLayout();
            // 
            // 销售排行BindingSource
            // 
            this.销售排行BindingSource.DataMember = "销售排行";
            this.销售排行BindingSource.DataSource = this.dataSetSaleOrder;
            // 
            // dataSetSaleOrder
            // 
            this.dataSetSaleOrder.DataSetName = "DataSetSaleOrder";
            this.dataSetSaleOrder.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // reportViewer
            // 
            reportDataSource1.Name = "DataSetSaleOrder_销售排行";
            reportDataSource1.Value = this.销售排行BindingSource;
            this.reportViewer.LocalReport.DataSources.Add(reportDataSource1);
            this.reportViewer.LocalReport.ReportEmbeddedResource = "WindowsApplicationMain.Report.BELDATIXReport.Report.ReportSalePOSOrder.rdlc";
            this.reportViewer.Location = new System.Drawing.Point(19, 49);
            this.reportViewer.Name = "reportViewer";
            this.reportViewer.ShowPrintButton = false;
            this.reportViewer.Size = new System.Drawing.Size(728, 377);
            this.reportViewer.TabIndex = 0;
            // 
            // btnprint
            // 
            this.btnprint.Enabled = false;
            this.btnprint.Location = new System.Drawing.Point(450, 17);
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
            this.label2.Location = new System.Drawing.Point(187, 17);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(17, 12);
            this.label2.TabIndex = 0;
            this.label2.Text = "到";
            // 
            // DT2
            // 
            this.DT2.Location = new System.Drawing.Point(210, 13);
            this.DT2.Name = "DT2";
            this.DT2.Size = new System.Drawing.Size(134, 21);
            this.DT2.TabIndex = 2;
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(350, 17);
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
            this.labelKeyTip.Location = new System.Drawing.Point(418, 37);
            this.labelKeyTip.Name = "labelKeyTip";
            this.labelKeyTip.Size = new System.Drawing.Size(55, 14);
            this.labelKeyTip.TabIndex = 492;
            this.labelKeyTip.Text = "提示信息";
            this.labelKeyTip.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.labelKeyTip.Visible = false;
            // 
            // buttonClose
            // 
            this.buttonClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonClose.Location = new System.Drawing.Point(662, 17);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(88, 22);
            this.buttonClose.TabIndex = 491;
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
            this.buttonHelp.Location = new System.Drawing.Point(568, 16);
            this.buttonHelp.Name = "buttonHelp";
            this.buttonHelp.Size = new System.Drawing.Size(88, 22);
            this.buttonHelp.TabIndex = 490;
            this.buttonHelp.Tag = "40";
            this.buttonHelp.Text = "帮助&H";
            this.buttonHelp.UseVisualStyleBackColor = false;
            this.buttonHelp.MouseLeave += new System.EventHandler(this.buttonHelp_MouseLeave);
            this.buttonHelp.Click += new System.EventHandler(this.buttonHelp_Click);
            this.buttonHelp.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonHelp_MouseMove);
            this.buttonHelp.MouseHover += new System.EventHandler(this.buttonHelp_MouseHover);
            // 
            // FormSalePOSOrder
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
            this.Name = "FormSalePOSOrder";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "FormSalePOSOrder";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Resize += new System.EventHandler(this.FormStockPrint_Resize);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormStock_KeyDown);
            this.Load += new System.EventHandler(this.FormStockPrint_Load);
            ((System.ComponentModel.ISupportInitialize)(this.销售排行BindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataSetSaleOrder)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        #endregion


    }
}
