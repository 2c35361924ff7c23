/*
 * Shows a stock-taking report in a ReportViewer, optionally filled from a caller-supplied DataSet
 * whose rows are copied into a typed dataset and given a per-category sequence number. The
 * constructors set the report parameters and fill the binding source, and Load then renders the
 * report. The balance button switches between filling 账面数量 from the warehouse's balance list and
 * clearing it to DBNull, and its caption holds that state. The hover handlers share MouseX/MouseY,
 * written by MouseMove, to place a shortcut tip label near the pointer.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Microsoft.Reporting.WinForms;

namespace WindowsApplicationMain.MerchandiseStorage
{
    public partial class FormStockTakingPrint : Form
    {
        /// <summary>
        /// Form client coordinates: the mouse position relative to the button plus the button's
        /// Left/Top, written by each MouseMove handler and read by the matching MouseHover handler.
        /// </summary>
        private int MouseX;
        private int MouseY;
        private WindowsApplicationMain.Report.TALREFENReport.DS.DataSetStockTaking STDS;
        /// <summary>
        /// Passed to the balance lookup; stays empty when the parameters-only constructor is used.
        /// </summary>
        private string currentWarehouseName = "";

        /// <summary>
        /// Sets parameters only, so the report is bound to the designer's empty dataset and the
        /// balance button keeps its designer visibility.
        /// </summary>
        public FormStockTakingPrint(ReportParameter[] parameters)
        {
            InitializeComponent();
            reportViewer.LocalReport.SetParameters(parameters);            
        }
        public FormStockTakingPrint(ReportParameter[] parameters, DataSet paraDS, string warehouseName, bool showBalanceButton)
        {
            InitializeComponent();
            currentWarehouseName = warehouseName;
            if (showBalanceButton)
            {
                this.buttonShowBalance.Visible = true;
                this.buttonShowBalance.Enabled = true;
            }
            else
            { 
                this.buttonShowBalance.Visible = false;
                this.buttonShowBalance.Enabled = false;
            }           

            reportViewer.LocalReport.SetParameters(parameters);

            // DataSet.Clone copies the schema but no rows, so the copy starts with empty tables of
            // the same typed structure.
            STDS = (WindowsApplicationMain.Report.TALREFENReport.DS.DataSetStockTaking)this.dataSetStockTaking.Clone();
            int paraRowCount = paraDS.Tables[0].Rows.Count;
            int paraColCount = paraDS.Tables[0].Columns.Count;
            int orderNumber = 1;
            string pluCategoryID = "";
            string currentPluCategoryID = "";

            // Only paraDS.Tables[0] is read, and it must contain every column named below, or the
            // row indexer throws.
            for (int i = 0; i < paraRowCount; i++)
            {
                DataRow dr = STDS.Tables[0].NewRow();
                dr["类别编号"] = paraDS.Tables[0].Rows[i]["类别编号"];
                dr["分类全称"] = paraDS.Tables[0].Rows[i]["分类全称"];
                dr["商品内码"] = paraDS.Tables[0].Rows[i]["商品内码"];
                dr["商品名称"] = paraDS.Tables[0].Rows[i]["商品名称"];
                dr["账面数量"] = paraDS.Tables[0].Rows[i]["账面数量"];
                dr["盘点数量"] = paraDS.Tables[0].Rows[i]["盘点数量"];
                dr["盈亏数量"] = paraDS.Tables[0].Rows[i]["盈亏数量"];

                // The number restarts at 1 whenever 类别编号 differs from the previous row, so rows
                // must arrive grouped by category; for categories A, A, B, A the numbers are 1, 2,
                // 1, 1.
                pluCategoryID = paraDS.Tables[0].Rows[i]["类别编号"].ToString();
                if (currentPluCategoryID.Equals(pluCategoryID))
                {
                    orderNumber++;
                }
                else
                {
                    currentPluCategoryID = pluCategoryID;
                    orderNumber = 1;
                }
                
                dr["商品序号"] = orderNumber;
                
                STDS.Tables[0].Rows.Add(dr);
            }

            // Swaps in the filled copy and rebinds it, so the report, ShowBalance and ClearBalance
            // all work on this same instance.
            dataSetStockTaking = STDS;
            this.商品盘点表信息BindingSource.DataSource = dataSetStockTaking;
        }

        private void FormStockTakingPrint_Load(object sender, EventArgs e)
        {
            reportViewer.RefreshReport();
        }
        private void btPrint_Click(object sender, EventArgs e)
        {
            // The form closes after the print call returns.
            ClassLibraryCommon.PrintReport printReport = new ClassLibraryCommon.PrintReport();
            printReport.printReport(reportViewer.LocalReport);
            this.Close();
        }

        /// <summary>
        /// Centres the viewer and keeps the buttons right-aligned to it; with form width 765 and
        /// viewer width 750, Left is 7, buttonClose goes to 7+750-86-2 = 669 and btPrint 92 further
        /// left at 577.
        /// </summary>
        private void FrmJHDReportPrint_Resize(object sender, EventArgs e)
        {
            reportViewer.Left = (this.Width - reportViewer.Width) / 2;
            reportViewer.Top = 41;
            reportViewer.Height = this.Height - 60;

            btPrint.Left = reportViewer.Left + reportViewer.Width - btPrint.Width - 2 - 92;
            btPrint.Top = 12;

            buttonClose.Left = reportViewer.Left + reportViewer.Width - btPrint.Width - 2;
            buttonClose.Top = 12;       
        }

        private void buttonClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        #region 按钮提示
        /// <summary>
        /// Places the tip 20 px right of and below the pointer position last recorded by
        /// btPrint_MouseMove.
        /// </summary>
        private void btPrint_MouseHover(object sender, EventArgs e)
        {
            this.labelKeyTip.Left = MouseX + 20;
            this.labelKeyTip.Top = MouseY + 20;
            this.labelKeyTip.Text = "Alt+P";

            this.labelKeyTip.Show();
        }

        private void btPrint_MouseLeave(object sender, EventArgs e)
        {
            this.labelKeyTip.Hide();
        }

        private void btPrint_MouseMove(object sender, MouseEventArgs e)
        {
            MouseX = e.X + this.btPrint.Left;
            MouseY = e.Y + this.btPrint.Top;
        }
        private void buttonClose_MouseHover(object sender, EventArgs e)
        {
            this.labelKeyTip.Left = MouseX + 20;
            this.labelKeyTip.Top = MouseY + 20;
            this.labelKeyTip.Text = "Alt+Q";

            this.labelKeyTip.Show();
        }

        private void buttonClose_MouseLeave(object sender, EventArgs e)
        {
            this.labelKeyTip.Hide();
        }

        private void buttonClose_MouseMove(object sender, MouseEventArgs e)
        {
            MouseX = e.X + this.buttonClose.Left;
            MouseY = e.Y + this.buttonClose.Top;
        }
        private void buttonShowBalance_MouseHover(object sender, EventArgs e)
        {
            this.labelKeyTip.Left = MouseX + 20;
            this.labelKeyTip.Top = MouseY + 20;
            this.labelKeyTip.Text = "Alt+S";

            this.labelKeyTip.Show();
        }

        

        private void buttonShowBalance_MouseLeave(object sender, EventArgs e)
        {
            this.labelKeyTip.Hide();
        }

        private void buttonShowBalance_MouseMove(object sender, MouseEventArgs e)
        {
            MouseX = e.X + this.buttonShowBalance.Left;
            MouseY = e.Y + this.buttonShowBalance.Top;
        }
        #endregion

        /// <summary>
        /// The caption text is the toggle state, so it must match the designer text exactly; the
        /// caption changes to the clear state only when ShowBalance returns true.
        /// </summary>
        private void buttonShowBalance_Click(object sender, EventArgs e)
        {
            if (this.buttonShowBalance.Text == "显示账面数量&S")
            {
                if (ShowBalance())
                {
                    this.buttonShowBalance.Text = "清除账面数量&S";
                }
            }
            else
            {
                ClearBalance();
                this.buttonShowBalance.Text = "显示账面数量&S";
            }
        }

        /// <summary>
        /// Returns false only when the lookup reports an error through strResult; with no tables it
        /// returns true and changes nothing. The wait message is hidden on both lookup paths.
        /// </summary>
        private bool ShowBalance()
        {
            bool resultBool = true;
            string strResult = "";
            if (this.dataSetStockTaking.Tables.Count > 0)// 数据集中有数据
            {
                ClassLibraryCommon.ClassWaitMessage wait = new ClassLibraryCommon.ClassWaitMessage("正在装载数据，请稍候......");
                wait.Show();
                // An empty strResult after the call means success.
                System.Data.DataSet merchandiseStorageDS = FormMain.MerchandiseStorage.GetMerchandiseStorageBalanceList(currentWarehouseName, ref strResult);
                if (strResult == "") // 没有发生错误
                {
                    // For each report row, the balance is looked up by 商品内码 and written into 账面数量,
                    // then the viewer is refreshed so the values appear.
                    for (int i = 0; i < this.dataSetStockTaking.Tables[0].Rows.Count; i ++)
                    {
                        string currentMerchandiseID = this.dataSetStockTaking.Tables[0].Rows[i]["商品内码"].ToString();
                        decimal balance = GetMerchandiseBalance(currentMerchandiseID, merchandiseStorageDS);
                        this.dataSetStockTaking.Tables[0].Rows[i]["账面数量"] = balance;
                    }
                    this.商品盘点表信息BindingSource.DataSource = this.dataSetStockTaking;
                    this.reportViewer.RefreshReport();
                    
                    wait.Hide();
                }
                else
                {
                    resultBool = false;
                    wait.Hide();
                }
            }
            return resultBool;
        }
        /// <summary>
        /// Linear search of the first table for the first row whose 商品内码 matches; that row's 数量余额
        /// text is parsed as decimal. When there are no tables or no match, the result is 0, and
        /// text that isn't a number makes decimal.Parse throw.
        /// </summary>
        private decimal GetMerchandiseBalance(string merchandiseID, DataSet DS)
        {
            decimal resultDecimal = 0;
            if (DS.Tables.Count > 0)
            {
                for (int i = 0; i < DS.Tables[0].Rows.Count; i++)
                {
                    if (merchandiseID == DS.Tables[0].Rows[i]["商品内码"].ToString())
                    {
                        resultDecimal = decimal.Parse(DS.Tables[0].Rows[i]["数量余额"].ToString());
                        break;
                    }
                }
            }
            return resultDecimal;
        }

        /// <summary>
        /// Setting DBNull leaves the column blank in the report; the refresh runs only when there
        /// are rows.
        /// </summary>
        private void ClearBalance()
        {
            int rowCount = this.dataSetStockTaking.Tables[0].Rows.Count;
            if (rowCount > 0)
            {
                for (int i = 0; i < rowCount; i++)
                {
                    this.dataSetStockTaking.Tables[0].Rows[i]["账面数量"] = DBNull.Value;
                }
                this.reportViewer.RefreshReport();
            }

        }
    }
}
