/*
 * Shows a stock-balance-by-warehouse report in a ReportViewer, filtered by the warehouse chosen in
 * CB1. On first activation the warehouse list is loaded into CB1 and its first entry becomes
 * "全部仓库". The view button (buttonFind, wired to buttonPrint_Click) re-registers the report
 * definition and binding, then LoadReportData fetches rows from the server, copies them into a
 * fresh typed DataSetStorageType and rebinds 商品库存汇总表BindingSource before refreshing. The print
 * button passes the viewer's LocalReport to PrintReport. The mouse handlers share MouseX/MouseY to
 * place a shortcut tip label, and Resize re-runs the layout.
 */
using System;
using System.Data;
using System.Windows.Forms;
using ClassLibraryCommon;
using ClassLibraryOperation;
using ClassLibraryUserInfo;
using Microsoft.Reporting.WinForms;

namespace WindowsApplicationMain.Report.BELDATIXReport.WinForm
{
    public partial class FormStorageByWarehouse : Form
    {
        /// <summary>
        /// setposition reads the sizes of controls created by InitializeComponent, so it must run
        /// after it.
        /// </summary>
        public FormStorageByWarehouse()
        {
            InitializeComponent();
            setposition();
        }
        /// <summary>
        /// Centres a 750-wide viewer and lays the top buttons out from its edges. With a form width
        /// of 1000, the viewer's Left is 125, buttonClose is at 125+750-88=787, buttonHelp at
        /// 787-88-6=693 and buttonPrint at 693-94=599. CB1 sits at 125 and buttonFind at
        /// 125+150+6=281.
        /// </summary>
        private void setposition()//自动设置表格位置
        {
            reportViewer.Top = 33;
            reportViewer.Width = 750;
            // A form narrower than 750 gives a negative Left; the designer's minimum width of 770
            // keeps it at 10 or more.
            reportViewer.Left = (this.Width - reportViewer.Width) / 2;
            reportViewer.Height = this.Height - 70;

            buttonClose.Left = reportViewer.Left + (reportViewer.Width - buttonClose.Width);
            buttonClose.Top = 4;
            buttonHelp.Left = buttonClose.Left - buttonHelp.Width - 6;
            buttonHelp.Top = 4;
            buttonPrint.Left = buttonHelp.Left - buttonPrint.Width - 6;
            buttonPrint.Top = 4;
            CB1.Left = reportViewer.Left;
            CB1.Top = 5;
            buttonFind.Left = CB1.Left + CB1.Width + 6;
            buttonFind.Top = 4;
        }
        /// <summary>
        /// Renders the report once with default parameters and no rows, showing "全部仓库" as the
        /// warehouse until a query is run.
        /// </summary>
        private void FormStorageByWarehouse_Load(object sender, EventArgs e)
        {//加载屏幕

            FirstActive = true;
            // Lets the form's KeyDown see Enter before the focused control does.
            KeyPreview = true;

            //设定报表中的打印日期默认值
            ReportParameter[] parameters = new ReportParameter[4];
            parameters[0] = new ReportParameter("编制单位", FormMain.SystemParameter.CompanyName);
            ClassUserInfo UserInfo = new ClassUserInfo(FormMain.SystemParameter.UserInfoString);
            parameters[1] = new ReportParameter("操作员",UserInfo.StaffName);
            parameters[2] = new ReportParameter("仓库名", "全部仓库");
            // Builds the date as year-month-day without zero padding, so single-digit months and
            // days appear as one digit.
            parameters[3] = new ReportParameter("打印日期", System.DateTime.Today.Year.ToString() + "-"
                                                          + System.DateTime.Today.Month + "-"
                                                          + System.DateTime.Today.Day);
            this.reportViewer.LocalReport.SetParameters(parameters);


            reportViewer.RefreshReport();
        }
        private void FormStorageByWarehouse_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter is turned into Tab, moving focus to the next control.
            if (e.KeyCode == Keys.Return)
                System.Windows.Forms.SendKeys.Send("{TAB}");
        }
        private void buttonHelp_Click(object sender, EventArgs e)
        {
            System.Windows.Forms.MessageBox.Show("帮助文档正在制作中，请随时关注浩莲网站。");
        }
        private void buttonClose_Click(object sender, EventArgs e)
        {//单击“退出”按钮
            this.Close();
        }
        /// <summary>
        /// Reset returns the viewer to its defaults, dropping the report definition and data
        /// sources set in the designer. The steps below add them back before LoadReportData;
        /// without them the viewer has no report to render.
        /// </summary>
        private void buttonPrint_Click(object sender, EventArgs e)
        {//单击“查看”按钮
            reportViewer.Reset();

            Microsoft.Reporting.WinForms.ReportDataSource rds = new Microsoft.Reporting.WinForms.ReportDataSource();

            ((System.ComponentModel.ISupportInitialize)this.商品库存汇总表BindingSource).BeginInit();
            this.dataSetStorageType.BeginInit();
            this.SuspendLayout();
            // 
            // 商品库存汇总表BindingSource
            // 
            this.商品库存汇总表BindingSource.DataMember = "商品库存汇总表";
            this.商品库存汇总表BindingSource.DataSource = this.dataSetStorageType;
            // 
            // dataSetStorageType
            // 
            this.dataSetStorageType.DataSetName = "DataSetStorageType";
            this.dataSetStorageType.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;

            // This name must match the data set name the embedded RDLC expects.
            rds.Name = "DataSetStorageType_商品库存汇总表";
            rds.Value = this.商品库存汇总表BindingSource;
            this.reportViewer.LocalReport.DataSources.Add(rds);
            this.reportViewer.LocalReport.ReportEmbeddedResource = "WindowsApplicationMain.Report.BELDATIXReport.Report.ReportSockBalanceByWareHouse.rdlc";

            ((System.ComponentModel.ISupportInitialize)this.商品库存汇总表BindingSource).EndInit();
            this.dataSetStorageType.EndInit();
            this.ResumeLayout(false);

            LoadReportData();
        }
        private void LoadReportData()
        {//加载数据并显示报表

            #region//设定报表中的参数默认值
            // The same four parameters as on Load, but the warehouse name now comes from CB1.
            ReportParameter[] parameters = new ReportParameter[4];
            parameters[0] = new ReportParameter("编制单位", FormMain.SystemParameter.CompanyName);
            ClassUserInfo UserInfo = new ClassUserInfo(FormMain.SystemParameter.UserInfoString);
            parameters[1] = new ReportParameter("操作员", UserInfo.StaffName);
            // The parameter uses CB1.Text as shown, while the server call gets the trimmed text.
            parameters[2] = new ReportParameter("仓库名", CB1.Text);
            parameters[3] = new ReportParameter("打印日期", System.DateTime.Today.Year.ToString() + "-"
                                                          + System.DateTime.Today.Month + "-"
                                                          + System.DateTime.Today.Day);
            this.reportViewer.LocalReport.SetParameters(parameters);
            #endregion

            string strErr = "";
            ClassWaitMessage WaitForm1 = new ClassWaitMessage("正在装载数据，请稍候......");
            WaitForm1.Show();
            // On success DS0 holds the result; on failure strErr carries the server's message,
            // which is extended below.
            if (ClassLibraryOperation.Report.ClassReport.LoadStorageBalanceByWareHouse(FormMain.SystemParameter.ServerAddress, FormMain.SystemParameter.UserInfoString,
                                          CB1.Text.Trim(),
                                          ref DS0, ref strErr))
            {

                DataSetStorageType DST = new DataSetStorageType();
                // Clone copies only the typed schema, so DS starts with empty tables.
                DS = DST.Clone();
                WaitForm1.Hide();
                // With no rows, the data sources are cleared and the method returns without
                // refreshing the viewer.
                if (DS0.Tables[0].Rows.Count <= 0)
                {
                    WaitForm1.Hide();
                    reportViewer.LocalReport.DataSources.Clear();
                    MessageBox.Show(this, "没有满足条件的数据。", "系统提示信息",
                                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
                for (int i = 0; i < DS0.Tables[0].Rows.Count; i++)
                {
                    System.Data.DataRow dr = DS.Tables[0].NewRow();
                    // Copies each cell by column name, so every column returned by the server must
                    // exist in the first typed table, or the indexer throws.
                    for (int j = 0; j < DS0.Tables[0].Columns.Count; j++)
                    {
                        dr[DS0.Tables[0].Columns[j].ColumnName] =
                            DS0.Tables[0].Rows[i][j];
                    }
                    DS.Tables[0].Rows.Add(dr);
                }
                // The form's dataset field is replaced by a copy with rows. Pointing the binding
                // source at it updates the data registered under the name
                // "DataSetStorageType_商品库存汇总表".
                dataSetStorageType = (DataSetStorageType)DS.Copy();
                商品库存汇总表BindingSource.DataSource = dataSetStorageType;
                reportViewer.RefreshReport();
                WaitForm1.Hide();
            }
            else
            {
                WaitForm1.Hide();
                // The fixed error code line is appended after any text the server call returned.
                strErr += "错误代码：0610201700。装载商品库存信息失败。" + "\n";
                MessageBox.Show(this, strErr,
                                                    "装载商品库存信息失败",
                                                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }
        /// <summary>
        /// Uses the position stored by the preceding MouseMove and places the tip 20 pixels to its
        /// right.
        /// </summary>
        private void buttonPrint_MouseHover(object sender, EventArgs e)
        {//鼠标进入按钮
            labelKeyTip.Left = MouseX + 20;
            labelKeyTip.Top = MouseY;
            labelKeyTip.Text = "Alt+R";
            labelKeyTip.Show();
        }
        private void buttonPrint_MouseLeave(object sender, EventArgs e)
        {//关闭提示信息
            labelKeyTip.Hide();
        }
        private void buttonPrint_MouseMove(object sender, MouseEventArgs e)
        {//移动鼠标
            // Converts the button-relative X to form coordinates: with e.X of 10 and
            // buttonFind.Left of 281, MouseX is 291 and the tip's Left is 311. Y stays
            // button-relative and is used directly as the tip's Top.
            MouseX = e.X + buttonFind.Left;
            MouseY = e.Y;
        }
        private void buttonHelp_MouseHover(object sender, EventArgs e)
        {//鼠标进入按钮
            labelKeyTip.Left = MouseX + 20;
            labelKeyTip.Top = MouseY;
            labelKeyTip.Text = "Alt+H";
            labelKeyTip.Show();
        }
        private void buttonHelp_MouseLeave(object sender, EventArgs e)
        {//关闭提示信息
            labelKeyTip.Hide();
        }
        private void buttonHelp_MouseMove(object sender, MouseEventArgs e)
        {//移动鼠标
            MouseX = e.X + buttonHelp.Left;
            MouseY = e.Y;
        }
        private void buttonClose_MouseHover(object sender, EventArgs e)
        {//鼠标进入按钮
            labelKeyTip.Left = MouseX + 20;
            labelKeyTip.Top = MouseY;
            labelKeyTip.Text = "Alt+Q";
            labelKeyTip.Show();
        }
        private void buttonClose_MouseLeave(object sender, EventArgs e)
        {//关闭提示信息
            labelKeyTip.Hide();
        }
        private void buttonClose_MouseMove(object sender, MouseEventArgs e)
        {//移动鼠标
            // Shifts the tip 64 pixels left: with buttonClose at 787 and e.X of 10, MouseX is 733
            // and the tip's Left is 753.
            MouseX = e.X + buttonClose.Left - 64;
            MouseY = e.Y;
        }
        /// <summary>
        /// Shared by every MouseMove and MouseHover handler, so the last move over any button sets
        /// the position.
        /// </summary>
        private int MouseX = 0, MouseY = 0;
        private void FormStorageByWarehouse_Resize(object sender, EventArgs e)
        {//屏幕大小发生变化
            setposition();
        }
        /// <summary>
        /// Runs only on the first activation after Load. Refresh paints the form before the
        /// warehouse list loads, and clearing FirstActive stops the list reloading each time the
        /// form regains focus.
        /// </summary>
        private void FormStorageByWarehouse_Activated(object sender, EventArgs e)
        {//激活屏幕时
            if (FirstActive == true)
            {
                this.Refresh();
                this.FirstActive = false;

                LoadWarehouseList();//仓库列表
                // The first item, if any, is replaced by "全部仓库",
                // and that text is what goes to the server and into the 仓库名 parameter.
                if (CB1.Items.Count > 0)
                    CB1.Items.RemoveAt(0);
                // The insert happens even when loading left CB1 empty, so index 0 always exists
                // for SelectedIndex.
                CB1.Items.Insert(0, "全部仓库");
                CB1.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// 加载仓库列表
        /// </summary>
        private void LoadWarehouseList()
        {
            string err = "";

            // On failure, CB1 is not filled and ends up holding only "全部仓库".
            if (FormMain.Warehouse.Load(ref err) == true)
                FormMain.Warehouse.FillComboBox(ref CB1);//填写到下拉列表中
            else
            {
                err += "错误代码：0701311637。装载店铺/仓库信息列表失败。" + "\n";
                System.Windows.Forms.MessageBox.Show(this, err,
                                                    "装载店铺/仓库信息列表失败",
                                                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        private DataRow[] tempDRS = null;
        private String ErrorMessage;
        private void buttonPrint_Click_1(object sender, EventArgs e)
        {
            #region 打印操作
            // Sends the currently rendered local report, including its data and parameters, to
            // PrintReport.
            PrintReport printreport = new PrintReport();
            printreport.printReport(this.reportViewer.LocalReport);
            #endregion
        }

        private void buttonPrint_MouseHover_1(object sender, EventArgs e)
        {
            labelKeyTip.Left = MouseX + 20;
            labelKeyTip.Top = MouseY;
            labelKeyTip.Text = "Alt+P";
            labelKeyTip.Show();
        }

        private void buttonPrint_MouseLeave_1(object sender, EventArgs e)
        {
            labelKeyTip.Hide();
        }

        private void buttonPrint_MouseMove_1(object sender, MouseEventArgs e)
        {
            // Adds buttonPrint.Left to turn the button-relative X into a form X, as the other
            // MouseMove handlers do.
            MouseX = e.X + buttonPrint.Left;
            MouseY = e.Y;
        }

        private void reportViewer_Load(object sender, EventArgs e)
        {

        }
    }
}
