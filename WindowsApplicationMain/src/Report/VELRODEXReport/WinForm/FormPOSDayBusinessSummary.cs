/*
 * Shows a POS business-day summary for a chosen date range in a local ReportViewer, with
 * drillthrough to one day's business report and to one POS's sales for a day. Load sets the range
 * to the current month and fills the header parameters. Preview rebinds the viewer to the embedded
 * summary rdlc and calls loadData, which fetches rows into DS0, copies them cell by cell into an
 * empty clone of the typed dataset, and swaps that into the binding source. Drillthrough
 * dispatches on the target report's parameter names to load detail rows straight into that
 * LocalReport. setposition centres the viewer at a width chosen by drillTo and lines the toolbar
 * up against it; the first Activated and every Resize call it.
 */
using LogPlatCL = ClassLibraryCommon;//日志类
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

//声明数据源
using System.Globalization;
using Microsoft.Reporting.WinForms;//报表
using WindowsApplicationMain.Report.TALREFENReport.DS;

namespace WindowsApplicationMain.Report.VELRODEXReport.WinForm
{
    public partial class FormPOSDayBusinessSummary : Form
    {
        /// <summary>
        /// Last pointer position over a toolbar button. X is in form coordinates (button Left +
        /// e.X), but Y is left relative to the button; the hover handlers place labelKeyTip 20 px
        /// right of and below this point.
        /// </summary>
        int MouseX;
        int MouseY;
        /// <summary>
        /// Set back to 0 by btPreview_Click and incremented once per drillthrough event.
        /// </summary>
        int drillDeep;//钻取到级别：0 横版级 1 竖版级
        /// <summary>
        /// Shared buffer filled by ref from the server by loadData and drillToPOSDayBusiness. Each
        /// call overwrites it, and both then read only Tables[0].
        /// </summary>
        DataSet DS0 = new DataSet();
        /// <summary>
        /// Chooses the viewer width in setposition and the print orientation in btPrint_Click. Only
        /// "横版级" and "竖版级" are matched; any other value leaves the viewer size untouched and prints
        /// nothing.
        /// </summary>
        private string drillTo = "横版级";
        /// <summary>
        /// Stays true until the first Activated event. It gates the one-time render and layout, and
        /// stops Resize from forcing the width while the form is still starting up.
        /// </summary>
        private bool isFirstActived = true;
        private System.ComponentModel.IContainer components;
        private Button btClose;
        private Button btHelp;
        private Button btPrint;
        private Button btPreview;
        private DateTimePicker DTTo;
        private Label labelTo;
        private DateTimePicker DTFrom;
        private Label label1;
        private ReportViewer reportViewer;
        private BindingSource pOS营业日报表汇总BindingSource;
        private DataSetPOSDayBusinessSummary dataSetPOSDayBusinessSummary;
        private Label labelKeyTip;

        /// <summary>
        /// POS营业日汇总报表
        /// </summary>
        public FormPOSDayBusinessSummary()
        {
            InitializeComponent();
        }

        //窗体启动时触发的事件
        private void FormPOSDayBusinessSummary_Load(object sender, EventArgs e)
        {
            #region 设置报表的缺省日期区间（当月1日――当月最后一天）

            // Default range runs from the 1st to the last day of the current month. In December,
            // month + 1 is 13, so it wraps to 1 and the year increments. That gives the 1st of
            // next January, and one day earlier is December 31.
            int year = DateTime.Now.Year;
            int month = DateTime.Now.Month;

            // Built as a year-first "yyyy/MM/01" string and parsed by DateTime.Parse under the
            // current culture.
            string strDateFrom = year.ToString("0000") + "/" + month.ToString("00") + "/01";
            DateTime dtFrom = DateTime.Parse(strDateFrom);
            DTFrom.Value = dtFrom;

            int nextMonth = month + 1;
            if (nextMonth > 12)
            {
                nextMonth = 1;
                year = year + 1;
            }
            string strDateTo = year.ToString("0000") + "/" + nextMonth.ToString("00") + "/01";
            DateTime dtTo = DateTime.Parse(strDateTo);
            //CultureInfo.InvariantCulture返回固定区域性
            Calendar cal = CultureInfo.InvariantCulture.Calendar;
            //AddDays（dtTo,-1）:下一个月的第1天-1天
            DateTime dtTo2 = cal.AddDays(dtTo, -1);
            DTTo.Value = dtTo2;

            #endregion

            // Header parameters for the designer-bound summary report. loadData sets the same
            // three again so the header shows whatever range was picked. The operator name comes
            // from parsing UserInfoString with ClassUserInfo.
            reportViewer.LocalReport.SetParameters(new ReportParameter[] { new ReportParameter("编制单位", FormMain.SystemParameter.CompanyName),
                                                                         new ReportParameter("时间段","起始日期："+DTFrom.Value.ToString("yyyy-MM-dd")+"  终止日期："+DTTo.Value.ToString("yyyy-MM-dd")),
                                                                         new ReportParameter("操作员",(new ClassLibraryUserInfo.ClassUserInfo(FormMain.SystemParameter.UserInfoString)).StaffName)});

            // The designer's typed dataset has no rows yet, so this first render shows the header
            // with an empty body until Preview is clicked.
            this.reportViewer.RefreshReport();
        }

        //窗体显示时触发的事件
        private void FormPOSDayBusinessSummary_Activated(object sender, EventArgs e)
        {
            // Activated fires each time the form regains focus. The repaint happens every time,
            // but the flag makes the render and layout run only on the first activation.
            this.Refresh();
            if (this.isFirstActived == true)
            {
                this.isFirstActived = false;
                reportViewer.RefreshReport();
                setposition();
            }
        }

        //设定界面上控件的位置
        private void setposition()
        {
            //设置报表和预览按钮等控件的大小
            //实际使用中发现根据窗体界面大小变化自动调整钻取预览报表的大小，和打印等按钮的位置
            //但愿意手动设置宽度（固定），高度随着窗体界面自动调整
            switch (drillTo)
            {
                // Example: a form 1280 px wide in this mode gives a viewer 1010 wide with Left =
                // (1280 - 1010) / 2 = 135. Its height is the form's outer height minus 80.
                case "横版级":
                    this.reportViewer.Width = 1010;
                    this.reportViewer.Left = (this.Width - this.reportViewer.Width) / 2;
                    this.reportViewer.Height = this.Height - 80;
                    break;
                case "竖版级":
                    this.reportViewer.Width = 750;
                    this.reportViewer.Left = (this.Width - this.reportViewer.Width) / 2;
                    this.reportViewer.Height = this.Height - 80;
                    break;
            }
            // Buttons are placed right to left: Close sits flush with the viewer's right edge,
            // then Help and Print each sit 6 px to the left of the previous one. With viewer Left
            // 135, width 1010 and 88-px buttons, Close is at 1057, Help at 963 and Print at 869.
            this.btClose.Left = this.reportViewer.Left + (this.reportViewer.Width - this.btClose.Width);
            this.btClose.Top = 12;

            this.btHelp.Left = this.btClose.Left - this.btHelp.Width - 6;
            this.btHelp.Top = 12;

            this.btPrint.Left = this.btHelp.Left - this.btPrint.Width - 6;
            this.btPrint.Top = 12;


            // Date controls sit at fixed offsets from the viewer's left edge, so they move with it
            // when it is re-centred.
            this.label1.Left = this.reportViewer.Left;
            this.label1.Top = 16;

            this.DTFrom.Left = this.reportViewer.Left + 30;
            this.DTFrom.Top = 12;

            this.labelTo.Left = this.reportViewer.Left + 147;
            this.labelTo.Top = 16;

            this.DTTo.Left = this.reportViewer.Left + 170;
            this.DTTo.Top = 12;

            this.btPreview.Left = this.reportViewer.Left + 310;
            this.btPreview.Top = 12;
        }

        //点击查看按钮的事件
        private void btPreview_Click(object sender, EventArgs e)
        {
            // An inverted range is rejected; equal dates are accepted and mean a single day.
            if (this.DTFrom.Value > this.DTTo.Value)
            {
                MessageBox.Show(this, "结束日期不应该小于起始日期！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            // Reset discards the viewer's current report, including any drillthrough report, its
            // data sources and parameters. That is why the block below re-attaches the data source
            // and the embedded rdlc before loading.
            this.reportViewer.Reset();

            ReportDataSource reportDataSource9 = new ReportDataSource();

            #region 声明数据源 POS营业日报表明细信息

            ((System.ComponentModel.ISupportInitialize)(this.dataSetPOSDayBusinessSummary)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pOS营业日报表汇总BindingSource)).BeginInit();
            this.SuspendLayout();
            // 
            // pOS营业日报表汇总BindingSource
            // 
            this.pOS营业日报表汇总BindingSource.DataMember = "POS营业日报表汇总";
            this.pOS营业日报表汇总BindingSource.DataSource = this.dataSetPOSDayBusinessSummary;
            // 
            // dataSetPOSDayBusinessSummary
            // 
            this.dataSetPOSDayBusinessSummary.DataSetName = "DataSetPOSDayBusinessSummary";
            this.dataSetPOSDayBusinessSummary.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // reportDataSource9
            // 
            reportDataSource9.Name = "DataSetPOSDayBusinessSummary_POS营业日报表汇总";
            reportDataSource9.Value = this.pOS营业日报表汇总BindingSource;
            this.reportViewer.LocalReport.DataSources.Add(reportDataSource9);
            this.reportViewer.LocalReport.ReportEmbeddedResource = "WindowsApplicationMain.Report.VELRODEXReport.Report.ReportPOSDayBusinessSummary.rdlc";
            // 
            // FormPOSDayBusinessSummary
            // 
            ((System.ComponentModel.ISupportInitialize)(this.dataSetPOSDayBusinessSummary)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pOS营业日报表汇总BindingSource)).EndInit();
            this.ResumeLayout(false);

            #endregion

            this.reportViewer.Enabled = true;

            // The viewer is back on the summary, so the level returns to 0. Layout runs before
            // loadData so the viewer already has its final size when it renders.
            drillDeep = 0;//级别改变
            setposition();//设置位置
            loadData();//获取数据并显示
        }

        //点击打印按钮的事件
        private void btPrint_Click(object sender, EventArgs e)
        {
            // The second argument of printReport selects the orientation from drillTo. If drillTo
            // matches neither case, no print call is made.
            ClassLibraryCommon.PrintReport TalreFenPrint = new ClassLibraryCommon.PrintReport();

            switch (drillTo)
            {
                case "横版级":
                    TalreFenPrint.printReport(this.reportViewer.LocalReport, 0);//报表，打印方向：0横向，1纵向
                    break;
                case "竖版级":
                    TalreFenPrint.printReport(this.reportViewer.LocalReport, 1);//报表，打印方向：0横向，1纵向 ;
                    break;
            }
        }

        //点击帮助按钮的事件
        private void btHelp_Click(object sender, EventArgs e)
        {
            MessageBox.Show("帮助文档正在制作中，请随时关注浩莲网站。");
        }

        //点击关闭按钮的事件
        private void btClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        //将鼠标指针移到查看按钮上时触发的事件（重要：这是设置快捷键提示标签的弹出位置及显示快捷键字符，非常关键的一点）
        private void btPreview_MouseHover(object sender, EventArgs e)
        {
            // MouseHover fires only after the pointer has rested on the button, by which time
            // MouseMove has updated MouseX/MouseY. The tip therefore appears just below and to the
            // right of the pointer.
            this.labelKeyTip.Left = MouseX + 20;
            this.labelKeyTip.Top = MouseY + 20;
            this.labelKeyTip.Text = "Alt+R";
            this.labelKeyTip.Show();
        }

        //将鼠标指针离开查看按钮时触发的事件
        private void btPreview_MouseLeave(object sender, EventArgs e)
        {
            this.labelKeyTip.Hide();
        }

        //将鼠标指针在查看按钮上移动时触发的事件
        private void btPreview_MouseMove(object sender, MouseEventArgs e)
        {
            // Example: e.X = 10 over btPreview at Left 445 gives MouseX = 455, and the tip's Left
            // becomes 475.
            this.MouseX = e.X + this.btPreview.Left;
            this.MouseY = e.Y;
        }

        //将鼠标指针移到打印按钮上时触发的事件（重要：这是设置快捷键提示标签的弹出位置及显示快捷键字符，非常关键的一点）
        private void btPrint_MouseHover(object sender, EventArgs e)
        {
            this.labelKeyTip.Left = MouseX + 20;
            this.labelKeyTip.Top = MouseY + 20;
            this.labelKeyTip.Text = "Alt+P";
            this.labelKeyTip.Show();
        }

        //将鼠标指针离开打印按钮时触发的事件
        private void btPrint_MouseLeave(object sender, EventArgs e)
        {
            this.labelKeyTip.Hide();
        }

        //将鼠标指针在打印按钮上移动时触发的事件
        private void btPrint_MouseMove(object sender, MouseEventArgs e)
        {
            this.MouseX = e.X + this.btPrint.Left;
            this.MouseY = e.Y;
        }

        //将鼠标指针移到帮助按钮上时触发的事件（重要：这是设置快捷键提示标签的弹出位置及显示快捷键字符，非常关键的一点）
        private void btHelp_MouseHover(object sender, EventArgs e)
        {
            this.labelKeyTip.Left = MouseX + 20;
            this.labelKeyTip.Top = MouseY + 20;
            this.labelKeyTip.Text = "Alt+H";
            this.labelKeyTip.Show();
        }

        //将鼠标指针离开帮助按钮时触发的事件
        private void btHelp_MouseLeave(object sender, EventArgs e)
        {
            this.labelKeyTip.Hide();
        }

        //将鼠标指针在帮助按钮上移动时触发的事件
        private void btHelp_MouseMove(object sender, MouseEventArgs e)
        {
            this.MouseX = e.X + this.btHelp.Left;
            this.MouseY = e.Y;
        }

        //将鼠标指针移到关闭按钮上时触发的事件（重要：这是设置快捷键提示标签的弹出位置及显示快捷键字符，非常关键的一点）
        private void btClose_MouseHover(object sender, EventArgs e)
        {
            this.labelKeyTip.Left = MouseX + 20;
            this.labelKeyTip.Top = MouseY + 20;
            this.labelKeyTip.Text = "Alt+Q";
            this.labelKeyTip.Show();
        }

        //将鼠标指针离开关闭按钮时触发的事件
        private void btClose_MouseLeave(object sender, EventArgs e)
        {
            this.labelKeyTip.Hide();
        }

        //将鼠标指针在关闭按钮上移动时触发的事件
        private void btClose_MouseMove(object sender, MouseEventArgs e)
        {
            // The extra 64 shifts the tip left for Close only. With the +20 in the hover handler,
            // the 62-px-wide tip (its designer size) spans from 44 px left of the pointer to 18 px
            // right of it.
            this.MouseX = e.X + this.btClose.Left - 64;
            this.MouseY = e.Y;
        }


        //窗体大小发生改变时触发的事件
        private void FormPOSDayBusinessSummary_Resize(object sender, EventArgs e)
        {
            // After startup, in landscape mode with a Normal window, the width is forced to 1020,
            // the same as MinimumSize. Maximized or minimized windows keep their size, and layout
            // runs in every case.
            if (drillTo.Equals("横版级") && isFirstActived == false)
            {
                if (this.WindowState == FormWindowState.Normal) this.Width = 1020;
            }
            setposition();
        }

        //从数据库中获取数据函数
        private void loadData()
        {
            string errInfo = "";
            DataSet ds = new DataSet();
            // The wait message covers the blocking server call and is hidden after either branch.
            ClassLibraryCommon.ClassWaitMessage WaitMessage1 = new ClassLibraryCommon.ClassWaitMessage("正在加载数据，请稍候........");
            WaitMessage1.Show();

            //报表信息
            if (ClassLibraryOperation.Report.ClassReport.LoadPOSDayBusinessSummary(FormMain.SystemParameter.ServerAddress, FormMain.SystemParameter.UserInfoString, DTFrom.Value, DTTo.Value, ref DS0, ref errInfo) == true)
            {
                //编制单位，时间段，编制人
                reportViewer.LocalReport.SetParameters(new ReportParameter[] { new ReportParameter("编制单位", FormMain.SystemParameter.CompanyName),
                                                                               new ReportParameter("时间段","起始日期："+DTFrom.Value.ToString("yyyy-MM-dd")+"  终止日期："+DTTo.Value.ToString("yyyy-MM-dd")),
                                                                               new ReportParameter("操作员",(new ClassLibraryUserInfo.ClassUserInfo(FormMain.SystemParameter.UserInfoString)).StaffName)});


                #region 根据数据库获取的表，格式化成报表需要的格式

                // Clone gives the typed schema with no rows. Every cell is copied by column name,
                // so every column of DS0's first table must exist in the typed table, or the
                // DataRow indexer throws. Typed columns missing from DS0 keep their defaults. For
                // example, 3 rows by 5 columns means 15 assignments and 3 added rows.
                DataSetPOSDayBusinessSummary Outds = new DataSetPOSDayBusinessSummary();
                ds = Outds.Clone();
                DataRow dr;

                int i, j;
                for (i = 0; i < DS0.Tables[0].Rows.Count; i++)
                {
                    dr = ds.Tables[0].NewRow();
                    for (j = 0; j < DS0.Tables[0].Columns.Count; j++)
                    {
                        dr[DS0.Tables[0].Columns[j].ColumnName] = DS0.Tables[0].Rows[i][DS0.Tables[0].Columns[j].ColumnName];
                    }
                    ds.Tables[0].Rows.Add(dr);
                }

                #endregion

                // The field now points to a new dataset instance, so the binding source is
                // repointed too. Otherwise the report would keep reading the old, empty instance.
                // DataMember still selects the same table.
                this.dataSetPOSDayBusinessSummary = (DataSetPOSDayBusinessSummary)ds.Copy();
                this.pOS营业日报表汇总BindingSource.DataSource = this.dataSetPOSDayBusinessSummary;//加载报表的数据源
                this.reportViewer.RefreshReport();
            }
            else
            {
                // On failure the previous rows stay bound and the report is not refreshed.
                MessageBox.Show(this, "错误代码：0704291823。获取POS营业日报汇总失败！\n" + errInfo, "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }

            WaitMessage1.Hide();
        }

        //钻取显示上一层级的报表
        private void reportViewer_Drillthrough(object sender, DrillthroughEventArgs e)
        {
            // e.Report is the target report the viewer is about to show. Its parameters are
            // inspected by name: a "日期" parameter loads that day's business report, a "POSID"
            // parameter loads one POS's sales, and any other name is ignored.
            drillDeep++;//钻取级别变化了(0--横版级，1--竖版级)

            string paraValue = "", paraValuePOSID = "", paraValueDay = "";
            LocalReport localReport = (LocalReport)e.Report;
            ReportParameterInfoCollection parameters = localReport.GetParameters();
            new ClassLibraryCommon.ClassWaitMessage("正在装载数据，请稍候......");

            foreach (ReportParameterInfo rptParameterInfo in parameters)
            {
                switch (rptParameterInfo.Name)
                {
                    case "日期":
                        paraValue = rptParameterInfo.Values[0];
                        drillTo = "横版级";//调整钻取到的级别类型为“横版级” 
                        // Changing Width raises Resize, which re-runs setposition for the new
                        // drill mode.
                        this.Width = 1020;
                        drillToPOSDayBusiness(localReport, paraValue);//钻取出对应这一行“日期”字段的POS营业日报表
                        break;
                    case "POSID"://本该写“日期”，但一开始在表格中的2列分行函数是按照“日期”，“POSID”横向合并第一行的
                        // The POSID parameter must carry two values: the POS id at index 0 and the
                        // day at index 1. With fewer values, the Values indexer throws.
                        paraValuePOSID = rptParameterInfo.Values[0];
                        paraValueDay = rptParameterInfo.Values[1];
                        drillTo = "横版级";//调整钻取到的级别类型为“横版级” 
                        this.Width = 1020;
                        drillToPOSDayDetail(localReport, paraValuePOSID, paraValueDay);//钻取出对应这一行“日期”字段的POS营业明细信息
                        break;
                }
            }
        }

        //钻取出对应这一行“日期”字段的POS营业日报表
        private void drillToPOSDayBusiness(LocalReport localReport, string paraValue)
        {
            string errInfo = "";
            DataSet ds = new DataSet();
            ClassLibraryCommon.ClassWaitMessage WaitMessage1 = new ClassLibraryCommon.ClassWaitMessage("正在加载数据，请稍候........");
            WaitMessage1.Show();

            //报表信息
            if (ClassLibraryOperation.Report.ClassReport.LoadPOSDayBusinessDetail(FormMain.SystemParameter.ServerAddress, FormMain.SystemParameter.UserInfoString, DateTime.Parse(paraValue), DateTime.Parse(paraValue), ref DS0, ref errInfo) == true)
            {
                //更新报表参数：编制单位，时间段，编制人
                localReport.SetParameters(new ReportParameter[] { new ReportParameter("编制单位", FormMain.SystemParameter.CompanyName),
                                                                  new ReportParameter("时间段",DateTime.Parse(paraValue).ToString("yyyy-MM-dd")),
                                                                  new ReportParameter("操作员",(new ClassLibraryUserInfo.ClassUserInfo(FormMain.SystemParameter.UserInfoString)).StaffName),
                                                                  new ReportParameter("日期",paraValue)});


                #region 根据数据库获取的表，格式化成报表需要的格式

                // The detail rows are shaped into the summary's typed schema and registered under
                // the summary's data-source name. They are attached as a plain DataTable, not
                // through the binding source, because this is the drillthrough report and not the
                // viewer's main one.
                DataSetPOSDayBusinessSummary Outds = new DataSetPOSDayBusinessSummary();
                ds = Outds.Clone();
                DataRow dr;

                int i, j;
                for (i = 0; i < DS0.Tables[0].Rows.Count; i++)
                {
                    dr = ds.Tables[0].NewRow();
                    for (j = 0; j < DS0.Tables[0].Columns.Count; j++)
                    {
                        dr[DS0.Tables[0].Columns[j].ColumnName] = DS0.Tables[0].Rows[i][DS0.Tables[0].Columns[j].ColumnName];
                    }
                    ds.Tables[0].Rows.Add(dr);
                }

                #endregion

                //加载报表的数据源
                localReport.DataSources.Add(new ReportDataSource("DataSetPOSDayBusinessSummary_POS营业日报表汇总", ds.Tables[0]));
            }
            else
            {
                MessageBox.Show(this, "错误代码：0704301504。获取POS营业日报表失败！\n" + errInfo, "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }

            WaitMessage1.Hide();
            // Re-lays out the controls after the width change made in the drillthrough handler.
            setposition();
        }

        //钻取出对应这一行“日期”字段的POS营业明细信息
        private void drillToPOSDayDetail(LocalReport localReport, string paraValuePOSID, string paraValueDay)
        {
            string errInfo = "";
            DataSet ds = new DataSet();
            DataSet ds10 = new DataSet();
            ClassLibraryCommon.ClassWaitMessage WaitMessage1 = new ClassLibraryCommon.ClassWaitMessage("正在加载数据，请稍候........");
            WaitMessage1.Show();

            // Formatting as yyyy-MM-dd and parsing again drops the time of day. A value of that
            // day at 14:30 becomes 00:00 of that day, and AddDays(1) gives 00:00 of the next day
            // as the end.
            DateTime dt = DateTime.Parse(paraValueDay);
            if (ClassLibraryOperation.Report.ClassReport.LoadPOSSaleDetail(FormMain.SystemParameter.ServerAddress, FormMain.SystemParameter.UserInfoString, paraValuePOSID, DateTime.Parse(dt.ToString("yyyy-MM-dd")), DateTime.Parse(dt.ToString("yyyy-MM-dd")).AddDays(1), ref ds, ref errInfo) == true)
            {
                //更新报表参数：编制单位，时间段，编制人
                localReport.SetParameters(new ReportParameter[] { new ReportParameter("编制单位", FormMain.SystemParameter.CompanyName),
                                                                  new ReportParameter("时间段",dt.ToString("yyyy-MM-dd")),
                                                                  new ReportParameter("操作员",(new ClassLibraryUserInfo.ClassUserInfo(FormMain.SystemParameter.UserInfoString)).StaffName),
                                                                  new ReportParameter("打印时间",DateTime.Now.ToString()),
                                                                  new ReportParameter("POSID",paraValuePOSID),
                                                                  new ReportParameter("Day",paraValueDay)});


                #region 根据数据库获取的表，格式化成报表需要的格式

                // This loop runs over the typed table's columns and pulls same-named columns from
                // the fetched table. Every typed column must therefore exist in the result, and
                // extra fetched columns are dropped. This is the reverse of the direction used in
                // loadData.
                DataSetPOSSaleDetail OutDataSetPOSSaleDetail = new DataSetPOSSaleDetail();
                ds10 = OutDataSetPOSSaleDetail.Clone();
                DataRow dr;

                int i, j;
                for (i = 0; i < ds.Tables[0].Rows.Count; i++)
                {
                    dr = ds10.Tables[0].NewRow();
                    for (j = 0; j < ds10.Tables[0].Columns.Count; j++)
                    {
                        dr[ds10.Tables[0].Columns[j].ColumnName] = ds.Tables[0].Rows[i][ds10.Tables[0].Columns[j].ColumnName];
                    }
                    ds10.Tables[0].Rows.Add(dr);
                }

                #endregion


                //加载报表的数据源
                localReport.DataSources.Add(new ReportDataSource("DataSetPOSSaleDetail_报表_收款机POS营业明细信息", ds10.Tables[0]));
            }
            else
            {
                MessageBox.Show(this, "错误代码：0706031458。获取POS营业明细信息失败！\n" + errInfo, "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }

            WaitMessage1.Hide();
        }

        #region 初始化设计界面
        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // components owns the designer-created binding source. It is released only when
            // disposing is true, that is, when called from Dispose() rather than from a finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Microsoft.Reporting.WinForms.ReportDataSource reportDataSource9 = new Microsoft.Reporting.WinForms.ReportDataSource();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormPOSDayBusinessSummary));
            this.pOS营业日报表汇总BindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.dataSetPOSDayBusinessSummary = new WindowsApplicationMain.Report.TALREFENReport.DS.DataSetPOSDayBusinessSummary();
            this.labelKeyTip = new System.Windows.Forms.Label();
            this.btClose = new System.Windows.Forms.Button();
            this.btHelp = new System.Windows.Forms.Button();
            this.btPrint = new System.Windows.Forms.Button();
            this.btPreview = new System.Windows.Forms.Button();
            this.DTTo = new System.Windows.Forms.DateTimePicker();
            this.labelTo = new System.Windows.Forms.Label();
            this.DTFrom = new System.Windows.Forms.DateTimePicker();
            this.label1 = new System.Windows.Forms.Label();
            this.reportViewer = new Microsoft.Reporting.WinForms.ReportViewer();
            ((System.ComponentModel.ISupportInitialize)(this.pOS营业日报表汇总BindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataSetPOSDayBusinessSummary)).BeginInit();
            this.SuspendLayout();
            // 
            // pOS营业日报表汇总BindingSource
            // 
            this.pOS营业日报表汇总BindingSource.DataMember = "POS营业日报表汇总";
            this.pOS营业日报表汇总BindingSource.DataSource = this.dataSetPOSDayBusinessSummary;
            // 
            // dataSetPOSDayBusinessSummary
            // 
            this.dataSetPOSDayBusinessSummary.DataSetName = "DataSetPOSDayBusinessSummary";
            this.dataSetPOSDayBusinessSummary.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // labelKeyTip
            // 
            this.labelKeyTip.BackColor = System.Drawing.SystemColors.Info;
            this.labelKeyTip.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelKeyTip.Location = new System.Drawing.Point(408, 18);
            this.labelKeyTip.Name = "labelKeyTip";
            this.labelKeyTip.Size = new System.Drawing.Size(62, 16);
            this.labelKeyTip.TabIndex = 96;
            this.labelKeyTip.Text = "Alt+Enter";
            this.labelKeyTip.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelKeyTip.Visible = false;
            // 
            // btClose
            // 
            this.btClose.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btClose.Location = new System.Drawing.Point(789, 13);
            this.btClose.Name = "btClose";
            this.btClose.Size = new System.Drawing.Size(88, 22);
            this.btClose.TabIndex = 98;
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
            this.btHelp.Location = new System.Drawing.Point(695, 13);
            this.btHelp.Name = "btHelp";
            this.btHelp.Size = new System.Drawing.Size(88, 22);
            this.btHelp.TabIndex = 97;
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
            this.btPrint.Location = new System.Drawing.Point(601, 13);
            this.btPrint.Name = "btPrint";
            this.btPrint.Size = new System.Drawing.Size(88, 22);
            this.btPrint.TabIndex = 95;
            this.btPrint.Text = "打印&P";
            this.btPrint.UseVisualStyleBackColor = true;
            this.btPrint.MouseLeave += new System.EventHandler(this.btPrint_MouseLeave);
            this.btPrint.Click += new System.EventHandler(this.btPrint_Click);
            this.btPrint.MouseMove += new System.Windows.Forms.MouseEventHandler(this.btPrint_MouseMove);
            this.btPrint.MouseHover += new System.EventHandler(this.btPrint_MouseHover);
            // 
            // btPreview
            // 
            this.btPreview.Location = new System.Drawing.Point(316, 12);
            this.btPreview.Name = "btPreview";
            this.btPreview.Size = new System.Drawing.Size(88, 22);
            this.btPreview.TabIndex = 93;
            this.btPreview.Text = "查看&R";
            this.btPreview.UseVisualStyleBackColor = true;
            this.btPreview.MouseLeave += new System.EventHandler(this.btPreview_MouseLeave);
            this.btPreview.Click += new System.EventHandler(this.btPreview_Click);
            this.btPreview.MouseMove += new System.Windows.Forms.MouseEventHandler(this.btPreview_MouseMove);
            this.btPreview.MouseHover += new System.EventHandler(this.btPreview_MouseHover);
            // 
            // DTTo
            // 
            this.DTTo.Location = new System.Drawing.Point(176, 12);
            this.DTTo.Name = "DTTo";
            this.DTTo.Size = new System.Drawing.Size(134, 21);
            this.DTTo.TabIndex = 92;
            // 
            // labelTo
            // 
            this.labelTo.AutoSize = true;
            this.labelTo.Location = new System.Drawing.Point(153, 16);
            this.labelTo.Name = "labelTo";
            this.labelTo.Size = new System.Drawing.Size(17, 12);
            this.labelTo.TabIndex = 94;
            this.labelTo.Text = "到";
            // 
            // DTFrom
            // 
            this.DTFrom.Location = new System.Drawing.Point(35, 12);
            this.DTFrom.Name = "DTFrom";
            this.DTFrom.Size = new System.Drawing.Size(112, 21);
            this.DTFrom.TabIndex = 91;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 16);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(17, 12);
            this.label1.TabIndex = 90;
            this.label1.Text = "从";
            // 
            // reportDataSource9
            // 
            reportDataSource9.Name = "DataSetPOSDayBusinessSummary_POS营业日报表汇总";
            reportDataSource9.Value = this.pOS营业日报表汇总BindingSource;
            this.reportViewer.LocalReport.DataSources.Add(reportDataSource9);
            this.reportViewer.LocalReport.ReportEmbeddedResource = "WindowsApplicationMain.Report.VELRODEXReport.Report.ReportPOSDayBusinessSummary.rdlc";
            this.reportViewer.Location = new System.Drawing.Point(5, 43);
            this.reportViewer.Name = "reportViewer";
            this.reportViewer.ShowPrintButton = false;
            this.reportViewer.Size = new System.Drawing.Size(752, 384);
            this.reportViewer.TabIndex = 80;
            this.reportViewer.Drillthrough += new Microsoft.Reporting.WinForms.DrillthroughEventHandler(this.reportViewer_Drillthrough);
            // 
            // FormPOSDayBusinessSummary
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.CancelButton = this.btClose;
            this.ClientSize = new System.Drawing.Size(1012, 438);
            this.Controls.Add(this.labelKeyTip);
            this.Controls.Add(this.btClose);
            this.Controls.Add(this.btHelp);
            this.Controls.Add(this.btPrint);
            this.Controls.Add(this.btPreview);
            this.Controls.Add(this.DTTo);
            this.Controls.Add(this.labelTo);
            this.Controls.Add(this.DTFrom);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.reportViewer);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(1020, 0);
            this.Name = "FormPOSDayBusinessSummary";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "POS营业日报";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Resize += new System.EventHandler(this.FormPOSDayBusinessSummary_Resize);
            this.Activated += new System.EventHandler(this.FormPOSDayBusinessSummary_Activated);
            this.Load += new System.EventHandler(this.FormPOSDayBusinessSummary_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pOS营业日报表汇总BindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataSetPOSDayBusinessSummary)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        #endregion
    }
}
