/*
 * Shows a per-bill gross-profit report for a date range and lets the user drill from a bill number
 * to that bill's lines. Clicking 查看 loads the summary from the server, copies it into a fresh
 * DataSetSaleProfitSum, resets the viewer and binds the data with two header parameters. The
 * Drillthrough handler loads the chosen bill and binds it to the target report; printing passes
 * the current LocalReport to PrintReport.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using ClassLibraryCommon;
using Microsoft.Reporting.WinForms;
using WindowsApplicationMain.Report.TALREFENReport.DS;

namespace WindowsApplicationMain.Report.BELDATIXReport.WinForm
{
    // 销售按单毛利表：每张销售单的销售金额、成本金额和毛利；点单号查看销售单
    public class FormSaleProfitBillPrint : Form
    {
        private DateTimePicker DT1 = new DateTimePicker(), DT2 = new DateTimePicker();
        private Button button1 = new Button(), btnprint = new Button(), buttonClose = new Button();
        private ReportViewer reportViewer = new ReportViewer();
        /// <summary>
        /// Replaced with a fresh instance on each query, so earlier rows never linger.
        /// </summary>
        private DataSetSaleProfitSum dataSetSaleProfitSum = new DataSetSaleProfitSum();

        public FormSaleProfitBillPrint()
        {
            Name = "FormSaleProfitBillPrint";
            Text = "销售按单毛利表";
            Size = new Size(800, 560);
            Label label1 = new Label { Text = "起始日期", Location = new Point(10, 14), AutoSize = true };
            Label label2 = new Label { Text = "终止日期", Location = new Point(190, 14), AutoSize = true };
            DT1.SetBounds(70, 10, 110, 21);
            DT2.SetBounds(250, 10, 110, 21);
            // Start defaults to the first day of the current month.
            DT1.Value = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1);
            button1.Text = "查看(&R)"; button1.SetBounds(380, 8, 75, 25);
            btnprint.Text = "打印(&P)"; btnprint.SetBounds(460, 8, 75, 25);
            buttonClose.Text = "关闭(&Q)"; buttonClose.SetBounds(540, 8, 75, 25);
            reportViewer.SetBounds(10, 40, 765, 470);
            reportViewer.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            reportViewer.LocalReport.ReportEmbeddedResource = "WindowsApplicationMain.Report.BELDATIXReport.Report.ReportSaleBillProfit.rdlc";
            button1.Click += button1_Click;
            btnprint.Click += btnprint_Click;
            buttonClose.Click += (s, e) => Close();
            reportViewer.Drillthrough += reportViewer_Drillthrough;
            Controls.AddRange(new Control[] { label1, DT1, label2, DT2, button1, btnprint, buttonClose, reportViewer });
        }

        private void button1_Click(object sender, EventArgs e)
        {
            // Makes the end exclusive yet covering the whole chosen day: picking the 15th sends
            // midnight of the 16th.
            DateTime EndDate = DT2.Value.Date.AddDays(1);
            if (EndDate < DT1.Value.Date)
            {
                MessageBox.Show(this, "结束日期应该大于等于起始日期，请重新输入。", "日期范围无效", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            DataSet DS = new DataSet();
            string errInfo = "";
            // On false the message is shown and the viewer keeps whatever it showed before.
            if (!ClassLibraryOperation.Report.ClassReport.LoadSaleProfitSum(FormMain.SystemParameter.ServerAddress, FormMain.SystemParameter.UserInfoString, DT1.Value.Date, EndDate, "按单方式汇总", ref DS, ref errInfo))
            {
                MessageBox.Show(this, errInfo, "装载销售毛利失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            dataSetSaleProfitSum = new DataSetSaleProfitSum();
            // Copies by position through ItemArray: the loaded table's first value lands in 条件1;
            // more than five values makes Rows.Add throw.
            foreach (DataRow row in DS.Tables[0].Rows)
                dataSetSaleProfitSum.Tables[0].Rows.Add(row.ItemArray);
            // Reset swaps in a new LocalReport without definition, parameters or data sources, so
            // the resource is set again and no Clear is needed.
            reportViewer.Reset();
            reportViewer.LocalReport.ReportEmbeddedResource = "WindowsApplicationMain.Report.BELDATIXReport.Report.ReportSaleBillProfit.rdlc";
            // 日期段 shows DT1 and DT2, not the shifted end; yyyy-M-d omits leading zeros.
            reportViewer.LocalReport.SetParameters(new[] { new ReportParameter("编制单位", FormMain.SystemParameter.CompanyName),
                new ReportParameter("日期段", "起始日期：" + DT1.Value.ToString("yyyy-M-d") + "　终止日期：" + DT2.Value.ToString("yyyy-M-d")) });
            // This name must equal the data set name used in the rdlc.
            reportViewer.LocalReport.DataSources.Add(new ReportDataSource("DataSetSaleProfitSum_销售毛利汇总表", dataSetSaleProfitSum.Tables[0]));
            reportViewer.RefreshReport();
        }

        // 单号：显示该销售单的商品明细
        private void reportViewer_Drillthrough(object sender, DrillthroughEventArgs e)
        {
            LocalReport localReport = (LocalReport)e.Report;
            // Takes the first value of the target's 单号 parameter as the bill number.
            foreach (ReportParameterInfo RPI in localReport.GetParameters())
                if (RPI.Name == "单号")
                {
                    DataSet DS = new DataSet();
                    string msg = "";
                    if (!ClassLibraryOperation.Report.ClassReport.LoadSaleBillBYID(FormMain.SystemParameter.ServerAddress, FormMain.SystemParameter.UserInfoString, RPI.Values[0], ref DS, ref msg))
                    {
                        MessageBox.Show(this, msg, "装载销售单失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return;
                    }
                    DataSetXSD ds = new DataSetXSD();
                    foreach (DataRow row in DS.Tables[0].Rows)
                    {
                        DataRow r = ds.Tables[0].NewRow();
                        // Copies only DataSetXSD's columns, by name; a column missing from the
                        // loaded table makes the indexer throw.
                        foreach (DataColumn c in ds.Tables[0].Columns)
                            r[c.ColumnName] = row[c.ColumnName];
                        ds.Tables[0].Rows.Add(r);
                    }
                    // Bound on the drillthrough target only; the main report's data sources are
                    // untouched.
                    localReport.DataSources.Add(new ReportDataSource("DataSetXSD_销售单详细信息", ds.Tables[0]));
                }
        }

        private void btnprint_Click(object sender, EventArgs e)
        {
            new PrintReport().printReport(reportViewer.LocalReport);
        }
    }
}
