/*
 * A window that takes a date range, loads point-of-sale sales rows for it through
 * FormMain.StockReport and shows them in a Crystal Reports viewer. Load sets the two pickers to
 * the first and last day of the current month. The view button runs LoadReportData, which checks
 * the range, calls LoadPOSSellBaseInfo and copies the shared DS dataset. It then zeroes one amount
 * per row by settlement status before binding the first table to the report. The three buttons
 * share labelKeyTip and the MouseX/MouseY fields: MouseMove records the pointer, MouseHover places
 * and shows the tip, and MouseLeave hides it.
 */
namespace WindowsApplicationMain.Report.WinForm
{
    using ClassLibraryCommon;
    using CrystalDecisions.Windows.Forms;
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Globalization;
    using System.Windows.Forms;
    using WindowsApplicationMain;
    using WindowsApplicationMain.Report.Rpt;

    public class FormPOSSellDetailByBuyerSummary : Form
    {
        private DateTimePicker dateTimePickerTo;
        private Label label1;
        private Label label2;
        private Label labelKeyTip;
        /// <summary>
        /// Last pointer position written by a button's MouseMove handler; X is e.X plus the
        /// button's Left, so it is in form coordinates. MouseHover reads both fields and places
        /// labelKeyTip 20 px right of and below them.
        /// </summary>
        private int MouseX;
        private int MouseY;
        private Button buttonPrint;
        private Button buttonClose;
        private Button buttonHelp;
        private CrystalReportViewer crystalReportViewer1;
        private DateTimePicker dateTimePickerFrom;
    
        private IContainer components;



        public FormPOSSellDetailByBuyerSummary()
        {
            this.InitializeComponent();
        }

        private void buttonClose_Click(object sender, EventArgs e)
        {
            base.Close();
        }

        private void FormPOSSellDetailByBuyerSummary_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter is turned into Tab so it moves focus to the next control. The form only sees
            // the key first because Load sets KeyPreview to true.
            if (e.KeyCode == Keys.Return)
            {
                SendKeys.Send("{TAB}");
            }
        }

        private void FormPOSSellDetailByBuyerSummary_Load(object sender, EventArgs e)
        {
            base.KeyPreview = true;
            int year = DateTime.Now.Year;
            int month = DateTime.Now.Month;
            // Builds the first day of the current month by parsing a "year/month/01" string.
            DateTime time = DateTime.Parse(year.ToString("0000") + "/" + month.ToString("00") + "/01");
            this.dateTimePickerFrom.Value = time;
            // The month after December wraps to 1 and the year is incremented. Taking one day off
            // the next month's first day then gives the current month's last day, for example the
            // 31st for December or the 29th for a leap-year February.
            int num3 = month + 1;
            if (num3 > 12)
            {
                num3 = 1;
                year++;
            }
            DateTime time2 = DateTime.Parse(year.ToString("0000") + "/" + num3.ToString("00") + "/01");
            Calendar calendar = CultureInfo.InvariantCulture.Calendar;
            DateTime time3 = calendar.AddDays(time2, -1);
            this.dateTimePickerTo.Value = time3;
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
            // The extra 64 px shifts the tip for this right-anchored button. With the +20 in
            // MouseHover, the tip starts 44 px left of the pointer.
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

        private void buttonPrint_Click(object sender, EventArgs e)
        {
            this.LoadReportData();
        }

        private void buttonPrint_MouseHover(object sender, EventArgs e)
        {
            this.labelKeyTip.Left = this.MouseX + 20;
            this.labelKeyTip.Top = this.MouseY + 20;
            this.labelKeyTip.Text = "Alt+R";
            this.labelKeyTip.Show();
        }

        private void buttonPrint_MouseLeave(object sender, EventArgs e)
        {
            this.labelKeyTip.Hide();
        }

        private void buttonPrint_MouseMove(object sender, MouseEventArgs e)
        {
            this.MouseX = e.X + this.buttonPrint.Left;
            this.MouseY = e.Y;
        }

        /// <summary>
        /// Walks every row of the first table and edits the caller's dataset in place. A "已赊账"
        /// status zeroes "销售收入", a "收应收款" status zeroes "总金额", and any other status leaves the row
        /// unchanged. The three columns must exist, or the indexer throws.
        /// </summary>
        private void ClearOnDueMoney(ref DataSet ds1)
        {
            for (int num = 0; num < ds1.Tables[0].Rows.Count; num++)
            {
                string str = ds1.Tables[0].Rows[num]["结账状态"].ToString();
                if (str == "已赊账")
                {
                    ds1.Tables[0].Rows[num]["销售收入"] = 0;
                }
                else if (str == "收应收款")
                {
                    ds1.Tables[0].Rows[num]["总金额"] = 0;
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }



        private void InitializeComponent()
        {
            ComponentResourceManager manager = new ComponentResourceManager(typeof(FormPOSSellDetailByBuyerSummary));
            this.labelKeyTip = new Label();
            this.buttonClose = new Button();
            this.buttonHelp = new Button();
            this.label2 = new Label();
            this.label1 = new Label();
            this.buttonPrint = new Button();
            this.crystalReportViewer1 = new CrystalReportViewer();
            this.dateTimePickerTo = new DateTimePicker();
            this.dateTimePickerFrom = new DateTimePicker();
            base.SuspendLayout();
            this.labelKeyTip.AutoSize = true;
            this.labelKeyTip.BackColor = SystemColors.Info;
            this.labelKeyTip.BorderStyle = BorderStyle.FixedSingle;
            this.labelKeyTip.Location = new Point(542, 0x12);
            this.labelKeyTip.Name = "labelKeyTip";
            this.labelKeyTip.Size = new Size(0x37, 14);
            this.labelKeyTip.TabIndex = 492;
            this.labelKeyTip.Text = "提示信息";
            this.labelKeyTip.TextAlign = ContentAlignment.MiddleLeft;
            this.labelKeyTip.Visible = false;
            this.buttonClose.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.buttonClose.DialogResult = DialogResult.Cancel;
            this.buttonClose.Location = new Point(0x344, 13);
            this.buttonClose.Name = "buttonClose";     
            this.buttonClose.Size = new Size(0x58, 0x17);
            this.buttonClose.TabIndex = 488;
            this.buttonClose.Tag = "60";
            this.buttonClose.Text = "关闭&Q";
            this.buttonClose.MouseLeave += new EventHandler(this.buttonClose_MouseLeave);
            this.buttonClose.Click += new EventHandler(this.buttonClose_Click);
            this.buttonClose.MouseMove += new MouseEventHandler(this.buttonClose_MouseMove);
            this.buttonClose.MouseHover += new EventHandler(this.buttonClose_MouseHover);
            this.buttonHelp.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.buttonHelp.BackColor = SystemColors.Control;
            this.buttonHelp.Location = new Point(750, 13);
            this.buttonHelp.Name = "buttonHelp";
            this.buttonHelp.Size = new Size(0x58, 0x17);
            this.buttonHelp.TabIndex = 487;
            this.buttonHelp.Tag = "40";
            this.buttonHelp.Text = "帮助&H";
            this.buttonHelp.UseVisualStyleBackColor = false;
            this.buttonHelp.MouseLeave += new EventHandler(this.buttonHelp_MouseLeave);
            this.buttonHelp.Click += new EventHandler(this.buttonHelp_Click);
            this.buttonHelp.MouseMove += new MouseEventHandler(this.buttonHelp_MouseMove);
            this.buttonHelp.MouseHover += new EventHandler(this.buttonHelp_MouseHover);
            this.label2.Location = new Point(0x9f, 13);
            this.label2.Name = "label2";
            this.label2.Size = new Size(0x17, 0x17);
            this.label2.TabIndex = 491;
            this.label2.Text = "到";
            this.label2.TextAlign = ContentAlignment.MiddleCenter;
            this.label1.Location = new Point(14, 13);
            this.label1.Name = "label1";
            this.label1.Size = new Size(0x17, 0x17);
            this.label1.TabIndex = 490;
            this.label1.Text = "从";
            this.label1.TextAlign = ContentAlignment.MiddleCenter;
            this.buttonPrint.Location = new Point(0x130, 13);
            this.buttonPrint.Name = "buttonPrint";
            this.buttonPrint.Size = new Size(0x58, 0x17);
            this.buttonPrint.TabIndex = 486;
            this.buttonPrint.Tag = "30";
            this.buttonPrint.Text = "查看&R";
            this.buttonPrint.UseVisualStyleBackColor = true;
            this.buttonPrint.MouseLeave += new EventHandler(this.buttonPrint_MouseLeave);
            this.buttonPrint.Click += new EventHandler(this.buttonPrint_Click);
            this.buttonPrint.MouseMove += new MouseEventHandler(this.buttonPrint_MouseMove);
            this.buttonPrint.MouseHover += new EventHandler(this.buttonPrint_MouseHover);
            this.crystalReportViewer1.ActiveViewIndex = -1;
            this.crystalReportViewer1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.crystalReportViewer1.BorderStyle = BorderStyle.FixedSingle;
            this.crystalReportViewer1.DisplayGroupTree = false;
            this.crystalReportViewer1.Location = new Point(12, 0x2d);
            this.crystalReportViewer1.Name = "crystalReportViewer1";
            this.crystalReportViewer1.SelectionFormula = "";
            this.crystalReportViewer1.ShowRefreshButton = false;
            this.crystalReportViewer1.Size = new Size(0x390, 0x1d3);
            this.crystalReportViewer1.TabIndex = 489;
            this.crystalReportViewer1.Tag = "50";
            this.crystalReportViewer1.ViewTimeSelectionFormula = "";
            this.dateTimePickerTo.Location = new Point(0xbc, 14);
            this.dateTimePickerTo.Name = "dateTimePickerTo";
            this.dateTimePickerTo.Size = new Size(110, 0x15);
            this.dateTimePickerTo.TabIndex = 485;
            this.dateTimePickerTo.Tag = "20";
            this.dateTimePickerFrom.Location = new Point(0x2b, 14);
            this.dateTimePickerFrom.Name = "dateTimePickerFrom";
            this.dateTimePickerFrom.Size = new Size(110, 0x15);
            this.dateTimePickerFrom.TabIndex = 484;
            this.dateTimePickerFrom.Tag = "10";
            base.AutoScaleMode = AutoScaleMode.Inherit;
            base.CancelButton = this.buttonClose;
            base.ClientSize = new Size(936, 0x20c);
            base.Controls.Add(this.labelKeyTip);
            base.Controls.Add(this.buttonClose);
            base.Controls.Add(this.buttonHelp);
            base.Controls.Add(this.label2);
            base.Controls.Add(this.label1);
            base.Controls.Add(this.buttonPrint);
            base.Controls.Add(this.crystalReportViewer1);
            base.Controls.Add(this.dateTimePickerTo);
            base.Controls.Add(this.dateTimePickerFrom);
            base.Icon = (Icon) manager.GetObject("$this.Icon");
            base.Name = "FormPOSSellDetailByBuyerSummary";
            base.ShowIcon = false;
            base.ShowInTaskbar = false;
            base.StartPosition = FormStartPosition.Manual;
            this.Text = "收款机(POS)销售汇总及明细 - 根据客户查看销售汇总";
            base.WindowState = FormWindowState.Maximized;
            base.KeyDown += new KeyEventHandler(this.FormPOSSellDetailByBuyerSummary_KeyDown);
            base.Load += new EventHandler(this.FormPOSSellDetailByBuyerSummary_Load);
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        private void LoadReportData()
        {
            DateTime date = this.dateTimePickerFrom.Value.Date;
            // The end bound is the chosen day at 23:59, so rows from that day fall inside the
            // range. When both pickers show the same day, the end is still later than the start
            // and the check passes.
            DateTime time = Convert.ToDateTime(this.dateTimePickerTo.Value.Date.ToShortDateString() + " 23:59");
            string errInfo = "";
            if (time < date)
            {
                this.crystalReportViewer1.ReportSource = null;
                MessageBox.Show(this, "结束日期不应该小于起始日期。", "指定条件无效", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            else
            {
                ClassWaitMessage message1 = new ClassWaitMessage("正在装载数据，请稍候......");
                message1.Show();
                if (FormMain.StockReport.LoadPOSSellBaseInfo(date, time, ref errInfo))
                {
                    DataSet dataSource = new DataSet();
                    dataSource.Clear();
                    // DataSet.Copy takes data and schema from the shared StockReport.DS, so the
                    // zeroing below does not change the shared dataset.
                    dataSource = FormMain.StockReport.DS.Copy();
                    message1.Hide();
                    if (dataSource.Tables[0].Rows.Count <= 0)
                    {
                        this.crystalReportViewer1.ReportSource = null;
                        MessageBox.Show(this, "没有满足条件的数据。", "系统提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                    else
                    {
                        // Runs before SetDataSource so the report only sees the adjusted amounts.
                        this.ClearOnDueMoney(ref dataSource);
                        ReportPOSSellDetailByBuyerSummary rpt = new ReportPOSSellDetailByBuyerSummary();
                        rpt.SetDataSource(dataSource.Tables[0]);
                        this.crystalReportViewer1.ReportSource = rpt;
                        string str2 = "从 " + date.ToLongDateString() + " 到 " + time.ToLongDateString();
                        // Fills the report's DateScope parameter with both dates written in long
                        // form.
                        rpt.SetParameterValue("DateScope", str2);
                    }
                }
                else
                {
                    message1.Hide();
                    // Appended after whatever text LoadPOSSellBaseInfo put into errInfo.
                    errInfo = errInfo + "错误代码：0610241940。装载收款机(POS)销售单汇总及明细失败。\n";
                    MessageBox.Show(this, errInfo, "装载收款机(POS)销售单汇总及明细失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
        }
    }
}
