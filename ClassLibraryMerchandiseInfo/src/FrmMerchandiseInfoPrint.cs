/*
 * Shows a print-preview window for merchandise master data. It copies the rows marked as currently
 * trading ("是否正在经营" = "是") from the shared merchandise table into a typed DataSet, sorted by code
 * and then name. It keeps every row when the root category is selected, and otherwise only rows
 * whose category starts with the given code. The report is loaded from an embedded RDLC, given the
 * caller's parameters, and printed on A4 through PrintReport.
 */
using System;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using ClassLibraryCommon;
using ClassLibraryOperation;
using Microsoft.Reporting.WinForms;

namespace ClassLibraryMerchandiseInfo
{
    // 打印商品基本信息：当前分类（含子分类）中正在经营的商品
    public class FrmMerchandiseInfoPrint : Form
    {
        ReportViewer reportViewer = new ReportViewer();

        public FrmMerchandiseInfoPrint(ReportParameter[] paras, string categoryCode, ClassMerchandiseInfo merchandiseInfo)
        {
            Text = "商品基本信息";
            ClientSize = new Size(900, 600);
            Button buttonPrint = new Button { Text = "打印&P", Location = new Point(8, 4), Size = new Size(85, 25) };
            buttonPrint.Click += delegate { new PrintReport().printReport(reportViewer.LocalReport, PaperKind.A4); };
            Button buttonClose = new Button { Text = "关闭&Q", Location = new Point(100, 4), Size = new Size(85, 25), DialogResult = DialogResult.Cancel };
            buttonClose.Click += delegate { Close(); };
            CancelButton = buttonClose;
            reportViewer.SetBounds(8, 34, 884, 558);
            reportViewer.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            Controls.AddRange(new Control[] { buttonPrint, buttonClose, reportViewer });

            DataSetMerchandiseCodeList ds = new DataSetMerchandiseCodeList();
            // The Select call applies both the trading filter and the code/name sort before the
            // category filter.
            foreach (DataRow row in merchandiseInfo.MerchandiseListDS.Tables[0].Select("是否正在经营 = '是'", "商品编号 ASC, 商品名称 ASC"))
                if (categoryCode == merchandiseInfo.merchandiseTreeRootNodeName || row["商品类别"].ToString().StartsWith(categoryCode))
                    ds.Tables[0].ImportRow(row);
            reportViewer.LocalReport.ReportEmbeddedResource = "ClassLibraryMerchandiseInfo.ReportMerchandiseInfoPrint.rdlc";
            // The data source name must equal the dataset name declared inside the RDLC, or the
            // report has no data.
            reportViewer.LocalReport.DataSources.Add(new ReportDataSource("DataSetMerchandiseCodeList_商品基本信息", ds.Tables[0]));
            reportViewer.LocalReport.SetParameters(paras);
            reportViewer.RefreshReport();
        }
    }
}
