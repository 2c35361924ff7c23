/*
 * Shows a local RDLC report that summarizes one of four table kinds over a date range, using data
 * fetched through ClassReport.LoadOtherStorageList. Load sets the default range to the current
 * month and pushes the header parameters. The find button rebuilds the viewer's data source and
 * calls LoadReportData, which copies the returned rows into a typed DataSetDiaobo and rebinds the
 * BindingSource. DS keeps the last loaded rows so the drillthrough handler can filter them by item
 * name, and grade is set by drillthrough and lowered on Back. The MouseMove handlers record
 * coordinates that the hover handlers use to place one shared shortcut-tip label.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Microsoft.Reporting.WinForms;
using ClassLibraryUserInfo;
using ClassLibraryCommon;
using ClassLibraryOperation.Report;

namespace WindowsApplicationMain.Report.BELDATIXReport.WinForm
{
    public partial class FormOtherStoragePrint : Form
    {
        /// <summary>
        /// Written by the MouseMove handlers and read by the MouseHover handlers: X is turned into
        /// form coordinates by adding the button's Left, while Y stays relative to the button.
        /// </summary>
        int MouseX;
        int MouseY;

        /// <summary>
        /// Drillthrough level: 0 on the main report, set to 1 when a drillthrough finds the
        /// item-name parameter, and decremented by Back.
        /// </summary>
        int grade = 0;

        /// <summary>
        /// DS is a schema clone of DataSetDiaobo filled from the server rows on a successful load;
        /// DS0 receives the raw server result by ref; tempDS and tempDRS hold the rows filtered for
        /// one drillthrough.
        /// </summary>
        DataSet DS = new DataSet();
        DataSet DS0 = new DataSet();
        DataSet tempDS = new DataSet();
        DataRow[] tempDRS;

        /// <summary>
        /// Centers a fixed 750-pixel viewer and lays the controls out around it. With a width of
        /// 941, Left = (941 - 750) / 2 = 95. The close button's right edge then lines up with the
        /// viewer's right edge, at 95 + 750 - 88 = 757, and help and print follow leftwards with
        /// 6-pixel gaps. The filter row runs left to right from the viewer's left edge.
        /// </summary>
        private void setposition()
        {
            reportViewer.Top = 38 + buttonFind.Height;
            reportViewer.Width = 750;
            reportViewer.Left = (Width - reportViewer.Width) / 2;
            reportViewer.Height = Height - 98;

            buttonClose.Left = reportViewer.Left + reportViewer.Width - buttonClose.Width;
            buttonClose.Top = 4;

            buttonHelp.Left = buttonClose.Left - buttonHelp.Width - 6;
            buttonHelp.Top = 4;
            buttonPrint.Left = buttonHelp.Left - buttonPrint.Width - 6;
            buttonPrint.Top = 4;

            label1.Top = 37;
            label1.Left = reportViewer.Left + 6;
            DT1.Top = 32;
            DT1.Left = label1.Left + label1.Width + 6;
            label2.Left = DT1.Left + DT1.Width + 6;
            label2.Top = label1.Top;
            DT2.Top = 32;
            DT2.Left = label2.Left + label2.Width + 6;
            label2.Top = label1.Top;
            CB1.Top = 33;
            CB1.Left = DT2.Left + DT2.Width + 6;
            buttonFind.Left = CB1.Left + CB1.Width + 6;
            buttonFind.Top = 32;
        }

        /// <summary>
        /// setposition must run after InitializeComponent because it reads the sizes of controls
        /// created there; Resize calls it again later.
        /// </summary>
        public FormOtherStoragePrint() 
        {
            InitializeComponent();

            setposition();
        }

        /// <summary>
        /// Sets the range to the first and last day of the current month. The last day is found by
        /// parsing the first of the next month and subtracting one day. In December, month 12 rolls
        /// over to month 1 of the next year, so DT2 becomes the 31st.
        /// </summary>
        private void FormOtherStoragePrint_Load(object sender, EventArgs e)
        {
            int year = DateTime.Now.Year;
            int month = DateTime.Now.Month;
            string datestring = year.ToString("0000") + "/" + month.ToString("00") + "/01";
            DateTime tempdatetime = DateTime.Parse(datestring);
            DT1.Value = tempdatetime;
            month++;
            if (month > 12)
            {
                month = 1;
                year++;
            }
            datestring = year.ToString("0000") + "/" + month.ToString("00") + "/01";
            tempdatetime = DateTime.Parse(datestring);
            System.Globalization.Calendar c = System.Globalization.CultureInfo.InvariantCulture.Calendar;
            tempdatetime = c.AddDays(tempdatetime, -1);
            DT2.Value = tempdatetime;
            grade = 0;

            // SelectedIndex 0 ensures CB1.Text is non-empty before the Substring below.
            CB1.Items.Clear();
            CB1.Items.Add("仓库调拨表");
            CB1.Items.Add("库存盘点表");
            CB1.Items.Add("商品变幻表");
            CB1.Items.Add("商品拆借表");
            CB1.SelectedIndex = 0;
            KeyPreview = true;

            // These five parameter names must match those declared in the RDLC, or SetParameters
            // fails.
            ReportParameter[] param = new ReportParameter[5];
            param[0] = new ReportParameter("编制单位", FormMain.SystemParameter.CompanyName);
            ClassUserInfo User = new ClassUserInfo(FormMain.SystemParameter.UserInfoString);
            param[1] = new ReportParameter("操作员", User.StaffName);
            param[2] = new ReportParameter("打印日期", DateTime.Today.Year + "-" + DateTime.Today.Month + "-" + DateTime.Today.Day);
            // Drops the last character of the chosen name, so "仓库调拨表" becomes "仓库调拨".
            param[3] = new ReportParameter("表名", CB1.Text.Substring(0, CB1.Text.Length - 1));
            string timearea = "起始日期：" + DT1.Value.Year + "-" + DT1.Value.Month + "-" + DT1.Value.Day + " 终止日期：" + DT2.Value.Year + "-" + DT2.Value.Month + "-" + DT2.Value.Day;
            param[4] = new ReportParameter("日期段", timearea);
            reportViewer.LocalReport.SetParameters(param);
            reportViewer.RefreshReport();
        }

        private void buttonHelp_Click(object sender, EventArgs e)
        {
            MessageBox.Show("帮助文档正在制作中，请随时关注浩莲网站。");
        }

        private void buttonClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Wired to the find button. Reset clears the viewer's report definition and data sources,
        /// so the data source (named to match the RDLC dataset) and the embedded report resource
        /// are re-added before LoadReportData sets parameters and data.
        /// </summary>
        private void buttonPrint_Click(object sender, EventArgs e)
        {
            reportViewer.Reset();
            ReportDataSource DataSetDiaobo_其他仓库库存表 = new ReportDataSource();
            ((System.ComponentModel.ISupportInitialize)(this.其他仓库库存表BindingSource)).BeginInit();
            this.dataSetDiaobo.BeginInit();
            this.SuspendLayout();
            // 其他仓库库存表BindingSource
            this.其他仓库库存表BindingSource.DataMember = "其他仓库库存表";
            this.其他仓库库存表BindingSource.DataSource = this.dataSetDiaobo;
            // dataSetDiaobo
            this.dataSetDiaobo.DataSetName = "DataSetDiaobo";
            this.dataSetDiaobo.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // DataSetDiaobo_其他仓库库存表
            DataSetDiaobo_其他仓库库存表.Name = "DataSetDiaobo_其他仓库库存表";
            DataSetDiaobo_其他仓库库存表.Value = this.其他仓库库存表BindingSource;
            this.reportViewer.LocalReport.DataSources.Add(DataSetDiaobo_其他仓库库存表);
            this.reportViewer.LocalReport.ReportEmbeddedResource = "WindowsApplicationMain.Report.BELDATIXReport.Report.ReportOtherStorage.rdlc";
            ((System.ComponentModel.ISupportInitialize)(this.其他仓库库存表BindingSource)).EndInit();
            this.dataSetDiaobo.EndInit();
            this.ResumeLayout(false);
            LoadReportData();
        }

        /// <summary>
        /// Sets the header parameters, validates the range, fetches rows from the server and
        /// rebinds them for display. Every failure path clears or leaves the viewer without fresh
        /// data and shows a message.
        /// </summary>
        private void LoadReportData()
        {
            ReportParameter[] param = new ReportParameter[5];
            param[0] = new ReportParameter("编制单位", FormMain.SystemParameter.CompanyName);
            ClassUserInfo User = new ClassUserInfo(FormMain.SystemParameter.UserInfoString);
            param[1] = new ReportParameter("操作员", User.StaffName);
            param[2] = new ReportParameter("打印日期", DateTime.Today.Year + "-" + DateTime.Today.Month + "-" + DateTime.Today.Day);
            param[3] = new ReportParameter("表名", CB1.Text.Substring(0, CB1.Text.Length - 1));
            string timearea = "起始日期：" + DT1.Value.Year + "-" + DT1.Value.Month + "-" + DT1.Value.Day + " 终止日期：" + DT2.Value.Year + "-" + DT2.Value.Month + "-" + DT2.Value.Day;
            param[4] = new ReportParameter("日期段", timearea);
            reportViewer.LocalReport.SetParameters(param);

            string outstring = "";
            DateTime tempdatetime;

            tempdatetime = DT1.Value;
            DateTime tempendtime = DT2.Value;
            // Moves the end to midnight after the chosen day so that the whole end day is
            // included. For example, an end value of the 30th at 15:00 becomes the 31st at 00:00.
            // Because of this, a range whose start and end fall on the same day passes the check
            // below.
            tempendtime = tempendtime.Date.AddDays(1);
            if (tempendtime < tempdatetime)
            {
                reportViewer.LocalReport.DataSources.Clear();
                MessageBox.Show(this, "结束日期应该大于等于起始日期，请重新输入。",
                    "日期范围无效", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            ClassWaitMessage m = new ClassWaitMessage("正在装载数据，请稍候......");
            m.Show();
            // On success the result comes back in DS0; on failure outstring carries the server's
            // text, which gets the local error code appended.
            if (ClassReport.LoadOtherStorageList(
                FormMain.SystemParameter.ServerAddress,
                FormMain.SystemParameter.UserInfoString,
                tempdatetime, tempendtime, CB1.Text,
                ref DS0, ref outstring))
            {
                // Clone copies only the typed schema without rows, so DS.Tables[0] is the empty
                // first table of DataSetDiaobo.
                DataSetDiaobo ds = new DataSetDiaobo();
                DS = ds.Clone();
                m.Hide();
                if (DS0.Tables[0].Rows.Count == 0)
                {
                    m.Hide();
                    reportViewer.LocalReport.DataSources.Clear();
                    MessageBox.Show(this, "没有满足条件的数据。", "系统提示信息",
                        MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                for (int i = 0; i < DS0.Tables[0].Rows.Count; i++)
                {
                    DataRow tempDR = DS.Tables[0].NewRow();
                    // Copies values by column position, so the server table's column order must
                    // match DS.Tables[0] and it must not have more columns than that table.
                    for (int j = 0; j < DS0.Tables[0].Columns.Count; j++)
                    {
                        tempDR[j] = DS0.Tables[0].Rows[i][j];
                    }
                    DS.Tables[0].Rows.Add(tempDR);
                }
                // Binding a copy to the BindingSource updates the data source added in
                // buttonPrint_Click, while DS stays separate for drillthrough filtering.
                dataSetDiaobo = (DataSetDiaobo)(DS.Copy());
                其他仓库库存表BindingSource.DataSource = dataSetDiaobo;

                reportViewer.RefreshReport();
                m.Hide();
                return;
            }
            m.Hide();
            outstring += "错误代码：0610201800。装载商品库存信息失败。\n";
            MessageBox.Show(this, outstring, "装载商品库存信息失败",
                MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Places the tip 20 pixels right of and below the last recorded mouse point.
        /// </summary>
        private void buttonPrint_MouseHover(object sender, EventArgs e)
        {
            labelKeyTip.Left = MouseX + 20;
            labelKeyTip.Top = MouseY + 20;
            labelKeyTip.Text = "Alt+R";
            labelKeyTip.Show();
        }

        private void buttonPrint_MouseLeave(object sender, EventArgs e)
        {
            labelKeyTip.Hide();
        }

        private void buttonPrint_MouseMove(object sender, MouseEventArgs e)
        {
            // Serves buttonFind, whose handlers share the buttonPrint_ prefix, so its Left is the
            // offset used here.
            MouseX = e.X + buttonFind.Left;
            MouseY = e.Y;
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
            MouseX = e.X + buttonHelp.Left;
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
            // Uses an extra 64-pixel shift to the left compared with the other buttons' formula.
            MouseX = e.X + buttonClose.Left - 64;
            MouseY = e.Y;
        }

        private void buttonPrint_MouseHover_1(object sender, EventArgs e)
        {
            labelKeyTip.Left = MouseX + 20;
            labelKeyTip.Top = MouseY + 20;
            labelKeyTip.Text = "Alt+P";
            labelKeyTip.Show();
        }

        private void buttonPrint_MouseLeave_1(object sender, EventArgs e)
        {
            labelKeyTip.Hide();
        }

        private void buttonPrint_MouseMove_1(object sender, MouseEventArgs e)
        {
            MouseX = e.X + buttonPrint.Left;
            MouseY = e.Y;
        }

        /// <summary>
        /// Sends the currently shown LocalReport, with its parameters and data, to the shared print
        /// helper.
        /// </summary>
        private void buttonPrint_Click_1(object sender, EventArgs e)
        {
            ClassLibraryCommon.PrintReport p = new ClassLibraryCommon.PrintReport();
            p.printReport(this.reportViewer.LocalReport);
        }
        private void FormStorageByGoods_Resize(object sender, EventArgs e)
        {
            setposition();
        }

        /// <summary>
        /// e.Report is the drillthrough target report. When it declares "品名规格", the handler copies
        /// the clicked item's value, sets all six parameters and sets grade to 1. It then filters
        /// DS down to rows with that item and adds them under the same data source name the RDLC
        /// expects. If the parameter is absent, grade keeps its earlier value.
        /// </summary>
        private void reportViewer_Drillthrough(object sender, DrillthroughEventArgs e)
        {
            String item = "";
            ClassWaitMessage m = new ClassWaitMessage("正在装载数据，请稍候......");

            LocalReport localReport = (LocalReport)e.Report;
            ReportParameterInfoCollection P = localReport.GetParameters();
            foreach (ReportParameterInfo parameter in P)
            {
                if (parameter.Name == "品名规格")
                {
                    grade = 1;
                    item = parameter.Values[0];
                    ReportParameter[] param = new ReportParameter[6];
                    param[0] = new ReportParameter("编制单位", FormMain.SystemParameter.CompanyName);
                    ClassUserInfo User = new ClassUserInfo(FormMain.SystemParameter.UserInfoString);
                    param[1] = new ReportParameter("操作员", User.StaffName);
                    param[2] = new ReportParameter("打印日期", DateTime.Today.Year + "-" + DateTime.Today.Month + "-" + DateTime.Today.Day);
                    param[3] = new ReportParameter("表名", CB1.Text.Substring(0, CB1.Text.Length - 1));
                    string timearea = "起始日期：" + DT1.Value.Year + "-" + DT1.Value.Month + "-" + DT1.Value.Day + " 终止日期：" + DT2.Value.Year + "-" + DT2.Value.Month + "-" + DT2.Value.Day;
                    param[4] = new ReportParameter("日期段", timearea);
                    param[5] = new ReportParameter("品名规格", item);
                    localReport.SetParameters(param);
                    break;
                }
                else continue;
            }

            // Only level 1 supplies data; any other value returns and leaves the target report
            // without a data source.
            switch (grade)
            {
                case 1:
                    {
                        DateTime tempdatetime;

                        tempdatetime = DT1.Value;
                        DateTime tempendtime = DT2.Value;
                        tempendtime = tempendtime.Date.AddDays(1);
                        if (tempendtime < tempdatetime)
                        {
                            MessageBox.Show(this, "结束日期应该大于等于起始日期，请重新输入。",
                                    "日期范围无效", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            return;
                        }
                        m.Show();
                        if (DS.Tables[0].Rows.Count > 0)
                        {
                            DataSetDiaobo ds = new DataSetDiaobo();
                            tempDS = ds.Clone();
                            // Single quotes are doubled for the DataTable.Select expression, so
                            // O'Ring becomes 品名规格='O''Ring'.
                            tempDRS = DS.Tables[0].Select("品名规格='" + (item ?? "").Replace("'", "''") + "'");
                            for (int i = 0; i < tempDRS.Length; i++)
                            {
                                DataRow tempDR = tempDS.Tables[0].NewRow();
                                // Copies by tempDS's column count, which matches DS because both
                                // are clones of DataSetDiaobo.
                                for (int j = 0; j < tempDS.Tables[0].Columns.Count; j++)
                                {
                                    tempDR[j] = tempDRS[i][j];
                                }
                                tempDS.Tables[0].Rows.Add(tempDR);
                            }
                            localReport.DataSources.Add(new ReportDataSource("DataSetDiaobo_其他仓库库存表", tempDS.Tables[0]));
                            m.Hide();
                            return;
                        }
                        m.Hide();
                        MessageBox.Show(this, "没有符合条件的数据。", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    break;
                default:
                    return;
            }
        }

        /// <summary>
        /// Runs when the user returns from a drillthrough report, bringing grade back toward 0.
        /// </summary>
        private void reportViewer_Back(object sender, BackEventArgs e)
        {
            grade--;
        }
    }
}
