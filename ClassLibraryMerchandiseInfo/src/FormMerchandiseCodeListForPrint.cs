/*
 * Shows a printable list of merchandise codes. The constructor takes report parameters, a category
 * and a ClassMerchandiseInfo that holds the merchandise table. It filters that table into a fresh
 * copy of the report's typed data set and binds the copy to the report viewer. Resize keeps the
 * viewer at a fixed width, centred, with the buttons along its top right; Print sends the local
 * report to A4 paper; Escape or Close closes the form.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Drawing.Printing;
using ClassLibraryCommon;
using ClassLibraryOperation;
using ClassLibraryUserInfo;

namespace ClassLibraryMerchandiseInfo
{
    public partial class FormMerchandiseCodeListForPrint : Form
    {
        private string currentCategoryCode = "";//comboBoxCategory的当前值
        //报表使用的数据集
        private DataSetMerchandiseCodeList DSMerchandise;
        ClassMerchandiseInfo currentMerchandiseInfo;

        public FormMerchandiseCodeListForPrint(Microsoft.Reporting.WinForms.ReportParameter[] paras, string comboBoxText,ClassMerchandiseInfo merchandiseInfo)
        {
            InitializeComponent();
            currentMerchandiseInfo = merchandiseInfo;
            // The filter in generateReport reads this field, so it must be set before that call.
            currentCategoryCode = comboBoxText;
            //设置报表参数
            this.reportViewer.LocalReport.SetParameters(paras);
            //在Form的Resize()中设置reportViewer的size和location

            generateReport(currentCategoryCode);//生成报表
        }
        /// <summary>
        /// The viewer stays 1010 wide and centred; with the 1022-pixel minimum form width, Left =
        /// (1022 - 1010) / 2 = 6.
        /// </summary>
        private void FormMerchandiseCodeListForPrint_Resize(object sender, EventArgs e)
        {
            this.reportViewer.Width = 1010;                
            this.reportViewer.Left = (this.Width - this.reportViewer.Width) / 2;
            this.reportViewer.Top = 33;
            this.reportViewer.Height = this.Height - 80;

            this.label1.Left = this.reportViewer.Left;
            this.comboBox.Left = this.label1.Left + 60;
            // Right-aligns Close inside the viewer with a 2-pixel margin: 6 + 1010 - 75 - 2 = 939.
            this.btClose.Left = this.reportViewer.Left + (this.reportViewer.Width - this.btClose.Width-2);
            this.btClose.Top = 4;
            // Places Print just left of Close with a 4-pixel gap: 6 + 1010 - 75 - 77 - 4 = 860.
            this.btPrint.Left = this.reportViewer.Left + (this.reportViewer.Width - this.btClose.Width - this.btPrint.Width-4);
            this.btPrint.Top = 4;

 
        }

        /// <summary>
        /// 生成报表
        /// </summary>
        ///<param name="category">商品类别</param>
        private void generateReport(string category)
        {
             
           //过滤数据
            string filterMainSub = "";

            // Clone copies only the schema, so the report starts from empty tables and gets just
            // the filtered rows.
            DSMerchandise = (DataSetMerchandiseCodeList)dataSetMerchandiseCodeList.Clone();
           
            //如果商品类别是全部，则不按照类别查询
            if (currentCategoryCode == currentMerchandiseInfo.merchandiseTreeRootNodeName)
            {
                filterMainSub = "是否正在经营 LIKE '是' AND 主子类别='主'" ;
            }
            else
            {
                // Doubling single quotes keeps a category containing ' valid inside the Select
                // expression; a null category becomes an empty string.
                filterMainSub = "是否正在经营 LIKE '是' AND 主子类别='主' AND 商品类别 LIKE '" + (currentCategoryCode ?? "").Replace("'", "''") + "'";
            }
            string sortstr = "商品名称 ASC,商品编号 asc";
           DataRow[] rows = currentMerchandiseInfo.MerchandiseListDS.Tables[0].Select(filterMainSub, sortstr);
           for (int i=0;i<rows.Length ;i++)
            {
                // ImportRow copies each row into the new table, leaving the source data set
                // unchanged.
                DSMerchandise.Tables[0].ImportRow(rows[i]);
            }
            this.商品基本信息BindingSource.DataSource = DSMerchandise;
            reportViewer.RefreshReport();
        

        }

        /// <summary>
        /// 打印报表
        /// </summary>
        ///<param name="sender">Object</param>
        ///<param name="e">EventArgss</param>
        private void btPrint_Click(object sender, EventArgs e)
        {
             //创建本地报表打印SDK的实例
            PrintReport reportPrintSDK = new PrintReport();
            //打印A4大小
            reportPrintSDK.printReport(this.reportViewer.LocalReport, PaperKind.A4);
        }

        private void comboBox_SelectedValueChanged(object sender, EventArgs e)
        {
        }
        private void FormMerchandiseCodeListForPrint_Load(object sender, EventArgs e)
        {

        }

        private void FormMerchandiseCodeListForPrint_KeyDown(object sender, KeyEventArgs e)
        {
            // This works while a child control has focus because the designer sets KeyPreview to
            // true.
            if (e.KeyCode == Keys.Escape)
            {
                Close();
            }
        }
        private void btClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void FormMerchandiseCodeListForPrint_FormClosing(object sender, FormClosingEventArgs e)
        {
        }

 
        
    }
}
