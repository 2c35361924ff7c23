/*
 * Shows a stock-quantity warning report in a ReportViewer. On load the form passes the company
 * name and operator to the report, and on first activation it renders again and lays out the
 * controls. The view button loads the merchandise list, fetches warning rows from the server,
 * copies them into a typed dataset with display names filled in, and rebinds the report. The
 * drillTo string sets the viewer width and the print argument. The MouseMove and MouseHover
 * handlers share MouseX and MouseY to place a shortcut tip label near the pointer.
 */
using System;
using System.Data;
using System.Windows.Forms;
using ClassLibraryCommon;

namespace WindowsApplicationMain.Report.TALREFENReport.WinForm
{
    public partial class FormMerchandiseStorageAlert : System.Windows.Forms.Form
    {
        /// <summary>
        /// MouseX and MouseY hold the last pointer position, with X in form coordinates and Y
        /// relative to the button; each button's MouseMove writes them and its MouseHover reads
        /// them to place the tip 20 pixels down and right.
        /// </summary>
        private int MouseX, MouseY, drillDeep;

        /// <summary>
        /// The first table's columns decide which fields loadData copies from the server result; it
        /// is cleared and refilled on each load.
        /// </summary>
        private DataSet showDS = new DS.DataSetMerchandiseStorageAlert();
        /// <summary>
        /// Only "横版级" and "竖版级" are handled by setposition and btPrint_Click; any other value
        /// leaves the viewer size as it is and makes printing do nothing.
        /// </summary>
        private string drillTo = "竖版级";
        /// <summary>
        /// Stays true until the first Activated event; it gates the one-time refresh and layout and
        /// keeps Resize from forcing a width before then.
        /// </summary>
        private Boolean isFirstActived = true;

        public FormMerchandiseStorageAlert()
        {
            InitializeComponent();
        }

        private void FormMerchandiseStorageAlert_Load(object sender, EventArgs e)
        {
            // Parameters are set before RefreshReport so the first render already has them.
            setParameters();
            reportViewer.RefreshReport();
        }

        /// <summary>
        /// 绑定报表的共同参数
        /// </summary>
        private void setParameters()
        {
            Microsoft.Reporting.WinForms.ReportParameter[] reportParameter
                = new Microsoft.Reporting.WinForms.ReportParameter[2];
            // Both parameter names must match parameters declared in the embedded report
            // definition.
            reportParameter[0] = new Microsoft.Reporting.WinForms.ReportParameter("编制单位", FormMain.SystemParameter.CompanyName);
            ClassLibraryUserInfo.ClassUserInfo ClassUserInfoInstance = new ClassLibraryUserInfo.ClassUserInfo(FormMain.SystemParameter.UserInfoString);
            reportParameter[1] = new Microsoft.Reporting.WinForms.ReportParameter("操作员", ClassUserInfoInstance.StaffName);
            reportViewer.LocalReport.SetParameters(reportParameter);

        }

        private void FormMerchandiseStorageAlert_Activated(object sender, EventArgs e)
        {
            this.Refresh();
            // Activated fires every time the form regains focus, so the flag limits the refresh
            // and layout to the first time.
            if (isFirstActived == true)
            {
                isFirstActived = false;
                reportViewer.RefreshReport();
                setposition();
            }
        }


        private void btPrint_Click(object sender, EventArgs e)
        {
            PrintReport printReport = new PrintReport();
            // 横版级 passes 0 and 竖版级 passes 1 as the second argument of printReport.
            switch (drillTo)
            {
                case "横版级":
                    printReport.printReport(reportViewer.LocalReport, 0);
                    break;
                case "竖版级":
                    printReport.printReport(reportViewer.LocalReport, 1);
                    break;
                default:
                    break;

            }

        }

        private void btHelp_Click(object sender, EventArgs e)
        {
            System.Windows.Forms.MessageBox.Show("帮助文档正在制作中，请随时关注浩莲网站。");
        }

        private void btClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void btPreview_MouseHover(object sender, EventArgs e)
        {
            labelKeyTip.Left = MouseX + 20;
            labelKeyTip.Top = MouseY + 20;
            labelKeyTip.Text = "Alt+R";
            labelKeyTip.Show();

        }

        private void btPreview_MouseLeave(object sender, EventArgs e)
        {
            labelKeyTip.Hide();
        }

        private void btPreview_MouseMove(object sender, MouseEventArgs e)
        {
            // e.X is relative to the button, so adding the button's Left turns it into a form x
            // coordinate.
            MouseX = e.X + btPreview.Left;
            MouseY = e.Y;

        }

        private void btPrint_MouseHover(object sender, EventArgs e)
        {
            labelKeyTip.Left = MouseX + 20;
            labelKeyTip.Top = MouseY + 20;
            labelKeyTip.Text = "Alt+P";
            labelKeyTip.Show();
        }

        private void btPrint_MouseLeave(object sender, EventArgs e)
        {
            labelKeyTip.Hide();
        }

        private void btPrint_MouseMove(object sender, MouseEventArgs e)
        {
            MouseX = e.X + btPrint.Left;
            MouseY = e.Y;
        }

        private void btHelp_MouseHover(object sender, EventArgs e)
        {
            labelKeyTip.Left = MouseX + 20;
            labelKeyTip.Top = MouseY + 20;
            labelKeyTip.Text = "Alt+H";
            labelKeyTip.Show();
        }

        private void btHelp_MouseLeave(object sender, EventArgs e)
        {
            labelKeyTip.Hide();
        }

        private void btHelp_MouseMove(object sender, MouseEventArgs e)
        {
            MouseX = e.X + btHelp.Left;
            MouseY = e.Y;
        }

        private void btClose_MouseHover(object sender, EventArgs e)
        {
            labelKeyTip.Left = MouseX + 20;
            labelKeyTip.Top = MouseY + 20;
            labelKeyTip.Text = "Alt+Q";
            labelKeyTip.Show();
        }

        private void btClose_MouseLeave(object sender, EventArgs e)
        {
            labelKeyTip.Hide();
        }

        private void btClose_MouseMove(object sender, MouseEventArgs e)
        {
            // The extra 64 puts the tip left of the pointer: with e.X 10 and Left 658, MouseX is
            // 604 and the hover places the tip at 624.
            MouseX = e.X + btClose.Left - 64;
            MouseY = e.Y;
        }

        private void FormMerchandiseStorageAlert_Resize(object sender, EventArgs e)
        {
            // In 横版级 mode, after first activation, a window in Normal state is forced to 1020
            // wide; maximized windows keep their size. Setting Width raises Resize again, but then
            // the width is 1020 and nothing changes.
            if (isFirstActived == false)
            {
                switch (drillTo)
                {
                    case "横版级":
                        if (this.Width != 1020)
                        {
                            if (this.WindowState == FormWindowState.Normal) this.Width = 1020;
                        }
                        break;

                }
            }
            // Layout runs on every resize, including those before first activation.
            setposition();

        }




        private void setposition()
        {
            switch (drillTo)
            {
                case "横版级":
                    this.reportViewer.Width = 1010;
                    // Centers the viewer: a form 1000 wide with the 750-wide viewer gives Left
                    // 125.
                    reportViewer.Left = (this.Width - reportViewer.Width) / 2;
                    reportViewer.Top = 40;
                    // Leaves 40 pixels at the top for the button row and 40 at the bottom.
                    reportViewer.Height = this.Height - 80;
                    break;
                case "竖版级":
                    this.reportViewer.Width = 750;
                    reportViewer.Left = (this.Width - reportViewer.Width) / 2;
                    reportViewer.Top = 40;
                    reportViewer.Height = this.Height - 80;
                    break;

            }
            // Right-aligns the buttons to the viewer's right edge with 6-pixel gaps. With viewer
            // Left 125 and width 750, and each button 88 wide, Close sits at 787, Help at 693 and
            // Print at 599; Preview lines up with the viewer's left edge.
            btClose.Left = reportViewer.Left + (reportViewer.Width - btClose.Width);
            btClose.Top = 12;
            btHelp.Left = btClose.Left - btHelp.Width - 6;
            btHelp.Top = 12;
            btPrint.Left = btHelp.Left - btPrint.Width - 6;
            btPrint.Top = 12;
            btPreview.Left = reportViewer.Left;
            btPreview.Top = 12;


        }

        private void btPreview_Click(object sender, EventArgs e)
        {
            loadData();
        }

        /// <summary>
        /// 加载数据
        /// </summary>
        private void loadData()
        {
            string myErrMsg = "";
            DataSet myDS = new DataSet();
            // Clearing first keeps repeated clicks from piling up rows.
            showDS.Clear();

            ClassLibraryCommon.ClassWaitMessage ClassWaitMessageInstance = new ClassLibraryCommon.ClassWaitMessage("正在装载数据，请稍候......");
            ClassWaitMessageInstance.Show();
            // The merchandise list has to load first because GetMerchandiseShowName below looks up
            // names from it.
            if (FormMain.MerchandiseInfo.MerchandiseListLoad("是", ref myErrMsg))
            {
                // On success myDS is filled; on failure myErrMsg carries the reason.
                if (ClassLibraryOperation.Report.ClassReport.LoadMerchandiseStorageAlert(FormMain.SystemParameter.ServerAddress,
                     FormMain.SystemParameter.UserInfoString, ref myDS, ref myErrMsg))
                {
                    ClassWaitMessageInstance.Hide();
                    // An empty result shows guidance on turning on stock warnings instead of
                    // rebinding.
                    if (myDS.Tables[0].Rows.Count > 0)
                    {
                        for (int i = 0; i < myDS.Tables[0].Rows.Count; i++)
                        {
                            DataRow myDataRow = showDS.Tables[0].NewRow();
                            // Copies by column name, so every column of the showDS table must also
                            // exist in the server table.
                            for (int j = 0; j < showDS.Tables[0].Columns.Count; j++)
                            {
                                myDataRow[showDS.Tables[0].Columns[j].ColumnName] = myDS.Tables[0].Rows[i][showDS.Tables[0].Columns[j].ColumnName];
                            }
                            //赋值商品名称
                            myDataRow["商品名称"] = FormMain.MerchandiseInfo.GetMerchandiseShowName(myDataRow["商品内码"].ToString());

                            showDS.Tables[0].Rows.Add(myDataRow);
                        }

                        // The BindingSource keeps its DataMember from the designer, so it points
                        // at the same named table in showDS; RefreshReport then redraws with the
                        // new rows.
                        库存预警报表BindingSource.DataSource = showDS;
                        reportViewer.RefreshReport();
                    }
                    else
                    {
                        System.Windows.Forms.MessageBox.Show(this,
                           "您没有设置任何库存预警商品。\n\n开通商品库存预警的方法为：\n\n" +
                           "首先在商品基本信息管理功能中选择准备开启库存预警的功能的商品（即可单选也可批量选择），然后点击“修改”按钮打开商品基本信息的修改窗口，并设置此窗口中的库存预警功能即可。",
                           "提示信息", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                    }

                }
                else
                {
                    // The wait message is hidden on every path before any message box appears.
                    ClassWaitMessageInstance.Hide();
                    myErrMsg = myErrMsg + "错误代码：0711301156。装载库存预警报表信息失败。" + "\n";
                    System.Windows.Forms.MessageBox.Show(this, myErrMsg, "装载库存预警报表信息失败", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                }

            }
            else
            {
                ClassWaitMessageInstance.Hide();
                // The fixed error code text is appended after whatever message the loader
                // returned.
                myErrMsg = myErrMsg + "错误代码：0711301208。装载商品基本信息信息失败。" + "\n";
                System.Windows.Forms.MessageBox.Show(this, myErrMsg, "装载商品基本信息信息失败", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
            }

        }
    }
}
