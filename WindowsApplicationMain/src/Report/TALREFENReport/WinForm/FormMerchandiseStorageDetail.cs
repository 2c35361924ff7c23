/*
 * Shows a stock ledger report for one merchandise over a chosen date range and warehouse, and lets
 * the user drill from a ledger row into the bill behind it. On Load the pickers default to the
 * current month. The first Activated event loads the warehouse list. btPreview_Click resets the
 * viewer, re-attaches the embedded ledger report, sets its parameters and fills it through
 * loadData. The merchandise is picked in a tree dialog or typed and checked on leaving the text
 * box; merchandiseNameState and operatingMerchandiseID carry the result to the preview guard.
 * Drillthrough raises drillDeep, records a layout mode for the new level in HVState and calls one
 * drillTo method per bill type to fill the target report; Back lowers the depth, and setposition
 * and btPrint_Click read the current level's mode.
 */
using System;
using System.Data;
using System.Windows.Forms;

using Microsoft.Reporting.WinForms;

using ClassLibraryCommon;
using ClassLibraryOperation.Report;

namespace WindowsApplicationMain.Report.TALREFENReport.WinForm
{
	public partial class FormMerchandiseStorageDetail : Form
	{
		/// <summary>
		/// 报表数据源
		/// </summary>
		private DataSet showDS = new DS.DataSetMerchandiseStorageDetail();

        /// <summary>
        /// Pointer position recorded by the buttons' MouseMove handlers and read by their
        /// MouseHover handlers. X is turned into form coordinates by adding the button's Left. Y
        /// stays relative to the button, so the tip label's Top is the pointer's offset inside the
        /// button plus 20, measured from the form's top.
        /// </summary>
        private int MouseX;
        private int MouseY;
        /// <summary>
        /// Layout mode per drill level, indexed by drillDeep. The constructor sets level 0 to 横版级
        /// (the wide ledger layout), and reportViewer_Drillthrough writes 竖版级 for a new level when
        /// it recognises the bill type. The array has 10 slots, so levels 0 to 9 can hold a mode.
        /// Unset slots are null, and a null switch value falls to the default branch in setposition
        /// and btPrint_Click.
        /// </summary>
        private string[] HVState;
        /// <summary>
        /// True until the first Activated event has run the one-time setup. The Resize handler also
        /// reads it, so the window width is not forced while the form is still starting up.
        /// </summary>
        private Boolean isFirstActived = true;
        /// <summary>
        /// Current drillthrough depth: 0 is the ledger itself. reportViewer_Drillthrough adds one,
        /// reportViewer_Back subtracts one, and btPreview_Click sets it back to 0 after resetting
        /// the viewer.
        /// </summary>
        private int drillDeep;
        /// <summary>
        /// Query range passed to ClassReport.LoadMerchandiseStorageDetail. Load sets it to the
        /// current month. btPreview_Click sets startDate to midnight of the DTFrom day and stopDate
        /// to midnight of the day after DTTo.
        /// </summary>
        private DateTime startDate;
        private DateTime stopDate;
        /// <summary>
        /// Category name handed to the merchandise tree dialog as its default. In the code shown it
        /// stays empty.
        /// </summary>
        private string DefaultCategory = "";
        /// <summary>
        /// ID of the merchandise the ledger is queried for, also sent as the 商品内码 report parameter.
        /// The tree chooser or a successful name lookup sets it, and a failed lookup clears it.
        /// btPreview_Click refuses to run while it is empty.
        /// </summary>
        private string operatingMerchandiseID = "";
        /// <summary>
        /// Validation state of the merchandise text box: 空 at start, 尚未检查 after any text change, 有效
        /// after a successful pick or lookup, and 无效 after a failed one. textMerchandise_Leave
        /// looks the text up only while the state is 尚未检查, so text that has already been checked is
        /// not looked up again.
        /// </summary>
        private string merchandiseNameState = "空";

        /// <summary>
        /// Builds the designer controls first, because HVState and the layout code need them. It
        /// then gives HVState ten empty slots and marks level 0 as 横版级, so setposition and
        /// btPrint_Click have a mode before any drillthrough has happened.
        /// </summary>
        public FormMerchandiseStorageDetail()
        {
            //初始化报表界面显示类型
            InitializeComponent();
            HVState = new String[10];
            HVState[0] = "横版级";
        }

        /// <summary>
        /// Sets the date pickers to the whole current month and renders the ledger with its header
        /// parameters but no rows yet. The warehouse list is not loaded here; that waits for the
        /// first Activated event.
        /// </summary>
        private void FormMerchandiseStorageDetail_Load(object sender, EventArgs e)
        {
            // Formatting now as yyyy-MM and appending -01 gives midnight of the first day of this
            // month. Adding one month and taking away one day gives the last day, so in a 30-day
            // month the pickers show the 1st and the 30th.
            startDate = DateTime.Parse(DateTime.Now.ToString("yyyy-MM") + "-01");
            stopDate = startDate.AddMonths(+1).AddDays(-1);

            DTFrom.Value = startDate;
            DTTo.Value = stopDate;
            // Parameters go in before RefreshReport so the first render already shows the company,
            // period and operator. The designer has already assigned the report definition, which
            // SetParameters needs.
            setParameters();
            reportViewer.RefreshReport();
        }

        /// <summary>
        /// Sends the main ledger its five parameters: company name, a period text built from the
        /// pickers, the operator's staff name parsed from the user info string, the current
        /// merchandise ID and the text in the merchandise box. The names must match those defined
        /// in the embedded report definition. The report must already be assigned, which the
        /// designer and btPreview_Click do before calling this.
        /// </summary>
        private void setParameters()
        {
            ReportParameter[] paraArray = new ReportParameter[5];
            paraArray[0] = new ReportParameter("编制单位", FormMain.SystemParameter.CompanyName);
            // The period text uses the picker values as shown, not startDate/stopDate. The printed
            // end date is therefore the chosen day, not the following day that the query uses.
            // Example: picking the 3rd to the 7th prints 终止日期 as the 7th while stopDate is
            // midnight of the 8th.
            string dateRange = "起始日期：" + DTFrom.Value.ToString("yyyy-MM-dd") + " 终止日期：" + DTTo.Value.ToString("yyyy-MM-dd");
            paraArray[1] = new ReportParameter("时间段", dateRange);
            ClassLibraryUserInfo.ClassUserInfo UserInfo = new ClassLibraryUserInfo.ClassUserInfo(FormMain.SystemParameter.UserInfoString);
            paraArray[2] = new ReportParameter("操作员", UserInfo.StaffName);
            paraArray[3] = new ReportParameter("商品内码", operatingMerchandiseID);
            paraArray[4] = new ReportParameter("商品名称", textBoxMerchandiseShortName.Text);
            reportViewer.LocalReport.SetParameters(paraArray);
        }

        /// <summary>
        /// Runs on every activation, but does the viewer refresh, first layout and warehouse
        /// loading only once, guarded by isFirstActived.
        /// </summary>
        private void FormMerchandiseStorageDetail_Activated(object sender, EventArgs e)
        {
            // Forces a repaint of the form and its child controls on every activation, before the
            // one-time setup below.
            this.Refresh();

            //Activate方法会执行两次
            if (isFirstActived == true)
            {
                // The flag is cleared before the work starts. An Activated event raised during the
                // setup, for example when the error message box in LoadWarehouseList closes,
                // therefore skips the block instead of running it again.
                this.isFirstActived = false;
                reportViewer.RefreshReport();
                // Lays out the controls for level 0 using the form's current size. The designer
                // opens the form maximised, and centring the viewer depends on this.Width.
                setposition();

                //加载仓库列表
                LoadWarehouseList();
            }
		}

        /// <summary>
        /// Fills comboBoxWarehouse from the shared FormMain.Warehouse list. It then replaces
        /// whatever item the fill put at index 0 with 全部仓库 and selects it. loadData sends the
        /// combo's trimmed text as the warehouse filter, so 全部仓库 is sent as it stands when no
        /// single warehouse is chosen. If loading fails, the combo stays empty and the loader's
        /// message is shown with this form's error code appended.
        /// </summary>
        private void LoadWarehouseList()
        {
            string ErrorMessage = "";
            if ((FormMain.Warehouse.Load(ref ErrorMessage)) == true)
            {
                FormMain.Warehouse.FillComboBox(ref comboBoxWarehouse);
                // RemoveAt(0) needs at least one item after the fill; on an empty list it throws
                // ArgumentOutOfRangeException. Insert and SelectedItem then make 全部仓库 the first
                // and selected entry.
                comboBoxWarehouse.Items.RemoveAt(0);
                comboBoxWarehouse.Items.Insert(0,"全部仓库");
                comboBoxWarehouse.SelectedItem = "全部仓库";
            }
            else
            {
                ErrorMessage = ErrorMessage + "错误代码：0508200315。" + "装载" + "店铺/仓库" + "信息列表失败。" + "\n";
                MessageBox.Show(this, ErrorMessage, "装载" + "店铺/仓库" + "信息列表失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }
		
		/// <summary>
		/// Prints the page now in the viewer through the shared PrintReport helper. The mode of the
		/// current drill level picks the integer argument: 0 for 横版级 (the ledger), 1 for 竖版级 (a
		/// drilled bill). A level with no recorded mode falls to default and nothing is printed.
		/// The designer hides the viewer's own print button, so this handler is the form's print
		/// path.
		/// </summary>
		private void btPrint_Click(object sender, EventArgs e)
		{
            ClassLibraryCommon.PrintReport CallPrintR = new ClassLibraryCommon.PrintReport();

            switch (HVState[drillDeep])
            {
                case "横版级":
                    {
                        CallPrintR.printReport(reportViewer.LocalReport, 0);
                    };
                    break;
                case "竖版级":
                    {
                        CallPrintR.printReport(reportViewer.LocalReport, 1);
                    };
                    break;

                default:
                    break;
            }
		}
		
		private void btHelp_Click(object sender, EventArgs e)
		{
			// Shows a fixed notice that the help document is still being written.
			MessageBox.Show("帮助文档正在制作中，请随时关注浩莲网站。");
		}

		private void btClose_Click(object sender, EventArgs e)
		{
			// Closes the form. btClose is also the form's CancelButton, which clicks it for the
			// user, so pressing Esc comes through here too.
			this.Close();
		}

        /// <summary>
        /// Shows the Alt+R shortcut tip 20 pixels right of and below the last point recorded by
        /// btPreview_MouseMove. MouseHover fires only after the pointer has rested over the button,
        /// so MouseMove has already updated MouseX and MouseY. Example: pointer at X 10 inside
        /// btPreview at Left 440 gives MouseX 450, so the tip's Left is 470.
        /// </summary>
        private void btPreview_MouseHover(object sender, EventArgs e)
        {
            labelKeyTip.Left = MouseX + 20;
            labelKeyTip.Top = MouseY + 20;
            labelKeyTip.Text = "Alt+R";
            labelKeyTip.Show();
        }

        /// <summary>
        /// Hides the shared tip label. All four buttons use this one label, so showing a tip for
        /// one button replaces the text of any other.
        /// </summary>
        private void btPreview_MouseLeave(object sender, EventArgs e)
        {
            labelKeyTip.Hide();
        }

        private void btPreview_MouseMove(object sender, MouseEventArgs e)
        {
            // Adding btPreview.Left turns X from button coordinates into form coordinates. Y stays
            // relative to the button.
            MouseX = e.X + btPreview.Left;
            MouseY = e.Y;
        }

        /// <summary>
        /// Same placement as btPreview_MouseHover. The text Alt+P matches the &amp;P mnemonic in
        /// the button caption.
        /// </summary>
        private void btPrint_MouseHover(object sender, EventArgs e)
        {
            labelKeyTip.Left = MouseX + 20;
            labelKeyTip.Top = MouseY + 20;
            labelKeyTip.Text = "Alt+P";
            labelKeyTip.Show();
        }

        private void btPrint_MouseLeave(object sender, EventArgs e)
        {
            // Hides the tip label when the pointer leaves btPrint.
            labelKeyTip.Hide();
        }

        private void btPrint_MouseMove(object sender, MouseEventArgs e)
        {
            // Converts the pointer X to form coordinates using btPrint's Left. Example: with
            // btPrint at Left 829, pointer X 5 gives MouseX 834 and a tip Left of 854.
            MouseX = e.X + btPrint.Left;
            MouseY = e.Y;
        }

        private void btHelp_MouseHover(object sender, EventArgs e)
        {
            // Same placement as the other hover handlers, with the Alt+H text matching the &H
            // mnemonic on btHelp.
            labelKeyTip.Left = MouseX + 20;
            labelKeyTip.Top = MouseY + 20;
            labelKeyTip.Text = "Alt+H";
            labelKeyTip.Show();
        }

        private void btHelp_MouseLeave(object sender, EventArgs e)
        {
            // Hides the tip label when the pointer leaves btHelp.
            labelKeyTip.Hide();
        }

        private void btHelp_MouseMove(object sender, MouseEventArgs e)
        {
            // Records the pointer position over btHelp, with X converted to form coordinates
            // through btHelp.Left.
            MouseX = e.X + btHelp.Left;
            MouseY = e.Y;
        }

        private void btClose_MouseHover(object sender, EventArgs e)
        {
            // Shows Alt+Q, matching the &Q mnemonic on btClose. The position comes from
            // btClose_MouseMove, which shifts X left.
            labelKeyTip.Left = MouseX + 20;
            labelKeyTip.Top = MouseY + 20;
            labelKeyTip.Text = "Alt+Q";
            labelKeyTip.Show();
        }

        private void btClose_MouseLeave(object sender, EventArgs e)
        {
            // Hides the tip label when the pointer leaves btClose.
            labelKeyTip.Hide();
        }

        private void btClose_MouseMove(object sender, MouseEventArgs e)
        {
            // Unlike the other buttons, X is moved 64 pixels left before the hover handler adds
            // 20. Example: btClose at Left 1017 with pointer X 30 gives MouseX 983, so the tip's
            // Left is 1003, left of the pointer.
            MouseX = e.X + btClose.Left - 64;
            MouseY = e.Y;
        }

        /// <summary>
        /// Once startup is past and level 0 is in the 横版级 mode, restoring the window to Normal
        /// forces its width to 1020 pixels, which is more than the 1010-pixel viewer setposition
        /// uses in that mode. Every resize then re-lays out the controls for the current level.
        /// </summary>
        private void FormMerchandiseStorageDetail_Resize(object sender, EventArgs e)
        {
            if (isFirstActived != true && HVState[0].Equals("横版级"))
            {
                // Assigning Width raises Resize again. In that nested call the width is already
                // 1020, so the assignment changes nothing and no further Resize follows.
                if (this.WindowState == FormWindowState.Normal) this.Width = 1020;
            }
            setposition();
        }

        /// <summary>
        /// Lays the form out from the viewer outward. It picks the viewer width for the current
        /// level's mode, centres the viewer horizontally, then chains the buttons leftward from its
        /// right edge and the filter controls rightward from its left edge. Example for a
        /// 1200-pixel-wide form in 横版级: viewer Left (1200-1010)/2 = 95, btClose Left 95+1010-88 =
        /// 1017, btHelp 1017-88-6 = 923, btPrint 923-88-6 = 829. For an unset mode the viewer keeps
        /// its size and place and only the other controls move.
        /// </summary>
        private void setposition()
        {
            switch (HVState[drillDeep])
            {
                case "横版级":
                    {
                        this.reportViewer.Width = 1010;
                        reportViewer.Left = (this.Width - reportViewer.Width) / 2;
                        reportViewer.Top = 63;
                        // this.Height is the outer window height, title bar and borders included.
                        // For a 700-pixel-tall window the viewer starts at 63 and is 620 pixels
                        // tall.
                        reportViewer.Height = this.Height - 80;
                    }; break;
                case "竖版级":
                    {
                        // 竖版级 levels show a narrower 750-pixel viewer. In a 1200-pixel-wide form
                        // it is centred at Left 225, and the button chain follows it in from the
                        // right.
                        this.reportViewer.Width = 750;
                        reportViewer.Left = (this.Width - reportViewer.Width) / 2;
                        reportViewer.Top = 63;
                        reportViewer.Height = this.Height - 80;
                    }
                    break;
                default:
                    break;
            }

            // btClose is right-aligned with the viewer's right edge. btHelp and btPrint follow
            // leftward, each 6 pixels from the one before, so the chain moves whenever the viewer
            // width changes between levels.
            btClose.Left = reportViewer.Left + (reportViewer.Width - btClose.Width);
            btClose.Top = 12;

            btHelp.Left = btClose.Left - btHelp.Width - 6;
            btHelp.Top = 12;

            btPrint.Left = btHelp.Left - btPrint.Width - 6;
            btPrint.Top = 12;

            // The filter controls start at the viewer's left edge. The first row has the date
            // range; the second row has the warehouse, the merchandise box with its chooser and
            // the preview button. Labels sit 4 pixels lower than the inputs beside them, and each
            // control starts 6 pixels after the previous one ends.
            labelFrom.Left = reportViewer.Left;
            labelFrom.Top = 16;

            DTFrom.Left = reportViewer.Left + labelFrom.Width + 6;
            DTFrom.Top = 12;

            labelTo.Left = DTFrom.Left + DTFrom.Width + 6;
            labelTo.Top = 16;

            DTTo.Left = labelTo.Left + labelTo.Width + 6;
            DTTo.Top = 12;

            labelWarehouse.Top = 42;
            labelWarehouse.Left = reportViewer.Left;
            comboBoxWarehouse.Left = labelWarehouse.Left + labelWarehouse.Width + 6;
            comboBoxWarehouse.Top = 38;

            labelMerchandise.Top = 42;
            labelMerchandise.Left = comboBoxWarehouse.Left + comboBoxWarehouse.Width + 6;
            textBoxMerchandiseShortName.Left = labelMerchandise.Left + labelMerchandise.Width + 6;
            textBoxMerchandiseShortName.Top = 38;
            // The chooser button sits only 4 pixels after the text box, so the two read as one
            // input.
            buttonSelectMerchandise.Left = textBoxMerchandiseShortName.Left + textBoxMerchandiseShortName.Width + 4;
            buttonSelectMerchandise.Top = 38;

            // btPreview ends the second row, 16 pixels after the chooser, so it follows the
            // merchandise controls rather than the button chain on the first row.
            btPreview.Left = buttonSelectMerchandise.Left + buttonSelectMerchandise.Width + 16;
            btPreview.Top = 38;
        }

        /// <summary>
        /// Runs the ledger query for the chosen range, warehouse and merchandise. It rejects a
        /// start after the end and computes startDate and stopDate. When a merchandise is set, it
        /// resets the viewer to drop any drillthrough pages, re-attaches the binding source and
        /// embedded ledger report, and sets drillDeep to 0. Then setParameters, loadData and
        /// setposition run in that order. Without an ID or with blank text it only shows a prompt.
        /// </summary>
        private void btPreview_Click(object sender, EventArgs e)
        {
            // Compares whole DateTime values, time of day included. Equal days pass and give a
            // one-day range.
            if (DTFrom.Value > DTTo.Value)
            {
                MessageBox.Show(this, "结束日期不应该小于起始日期！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            // The round trip through yyyy-MM-dd drops the time of day the pickers carry. stopDate
            // is the day after DTTo: picking the 3rd to the 7th queries from midnight of the 3rd
            // to midnight of the 8th.
            startDate = DateTime.Parse(DTFrom.Value.ToString("yyyy-MM-dd"));
            stopDate = DateTime.Parse(DTTo.Value.AddDays(1).ToString("yyyy-MM-dd"));

            // Both values are checked because they can disagree. The user can empty the text box,
            // and leaving it empty shows a warning but keeps the old ID, while a failed lookup
            // clears the ID but leaves the typed text.
            if (operatingMerchandiseID != ""
                && textBoxMerchandiseShortName.Text != "")
            {
                // Reset puts the viewer back to its defaults, which discards the drillthrough
                // pages and the local report's data sources and embedded report. Both are set
                // again below, and the same reset is why drillDeep goes back to 0.
                this.reportViewer.Reset();
                Microsoft.Reporting.WinForms.ReportDataSource reportDataSource1 = new Microsoft.Reporting.WinForms.ReportDataSource();

                ((System.ComponentModel.ISupportInitialize)this.商品库存明细账均价BindingSource).BeginInit();
                // The binding source and dataset setup repeats the designer code between
                // BeginInit/EndInit and SuspendLayout/ResumeLayout, so the property changes are
                // applied as one batch.
                this.dataSetMerchandiseStorageDetail.BeginInit();
                this.SuspendLayout();
                // 
                // 商品库存明细账均价BindingSource
                // 
                this.商品库存明细账均价BindingSource.DataMember = "商品库存明细账均价";
                // The binding points back at the designer's dataSetMerchandiseStorageDetail here;
                // loadData then moves it to showDS once rows are loaded.
                this.商品库存明细账均价BindingSource.DataSource = this.dataSetMerchandiseStorageDetail;
                // 
                // dataSetMerchandiseStorageDetail
                // 
                this.dataSetMerchandiseStorageDetail.DataSetName = "DataSetMerchandiseStorageDetail";
                this.dataSetMerchandiseStorageDetail.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;

                // This name must match the dataset name inside
                // ReportMerchandiseStorageDetail.rdlc, or the report cannot find its rows.
                reportDataSource1.Name = "DataSetMerchandiseStorageDetail_商品库存明细账均价";
                reportDataSource1.Value = this.商品库存明细账均价BindingSource;
                this.reportViewer.LocalReport.DataSources.Add(reportDataSource1);
                // The report is assigned as an embedded resource of this assembly, so the name
                // must match the resource path exactly, including the folder namespace.
                this.reportViewer.LocalReport.ReportEmbeddedResource = "WindowsApplicationMain.Report.TALREFENReport.Report.ReportMerchandiseStorageDetail.rdlc";
                ((System.ComponentModel.ISupportInitialize)this.商品库存明细账均价BindingSource).EndInit();
                this.dataSetMerchandiseStorageDetail.EndInit();
                this.ResumeLayout(false);

                this.reportViewer.Enabled = true;

                // The order matters: the report must be assigned before setParameters, loadData
                // fills the bound table and refreshes the viewer, and setposition uses the 横版级
                // mode of level 0.
                drillDeep = 0;
                setParameters();
                loadData();
                setposition();
            }
            else
            {
                MessageBox.Show(this, "请先选择或输入要查看库存明细账的商品", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// Fetches ledger rows for the current warehouse text, operatingMerchandiseID and the
        /// startDate/stopDate range, then copies them into showDS and rebinds. The copy walks the
        /// typed table's columns and looks each name up in the first server table, so each typed
        /// column must exist there with a value it accepts; extra server columns are ignored.
        /// showDS is cleared first, so after a failed load it holds no rows.
        /// </summary>
        private void loadData()
        {
            string ErrorMessage = "";
            DataSet ds = new DataSet();

            showDS.Clear();
            // The wait message stays up while the server call runs. Both branches hide it before
            // anything else is shown, so it never stays on top of a message box.
            ClassLibraryCommon.ClassWaitMessage WaitMessage = new ClassLibraryCommon.ClassWaitMessage("正在装载数据，请稍候......");
            WaitMessage.Show();

            if (ClassReport.LoadMerchandiseStorageDetail(FormMain.SystemParameter.ServerAddress, FormMain.SystemParameter.UserInfoString, comboBoxWarehouse.Text.Trim(), operatingMerchandiseID, startDate, stopDate, ref ds, ref ErrorMessage) == true)
            {
                WaitMessage.Hide();
                // Each server row becomes a new row in the first table of showDS. The column names
                // come from the typed schema, so its column order does not need to match the
                // server's.
                for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                {
                    DataRow tableRow = showDS.Tables[0].NewRow();
                    for (int j = 0; j < showDS.Tables[0].Columns.Count; j++)
                    {
                        tableRow[showDS.Tables[0].Columns[j].ColumnName] = ds.Tables[0].Rows[i][showDS.Tables[0].Columns[j].ColumnName];
                    }
                    showDS.Tables[0].Rows.Add(tableRow);
                }
                // Binds the BindingSource to showDS instead of the designer's
                // dataSetMerchandiseStorageDetail. DataMember still names 商品库存明细账均价, which exists
                // in showDS because it is the same typed DataSet class. The report reads its rows
                // through this binding source when RefreshReport runs.
                this.商品库存明细账均价BindingSource.DataSource = showDS;
                reportViewer.RefreshReport();
            }
            else
            {
                WaitMessage.Hide();
                // The loader's own message comes first and this form's error code is appended
                // after it, so the dialog shows both.
                ErrorMessage = ErrorMessage + "错误代码：0711271403。" + "装载" + "商品库存明细账均价失败。" + "\n";
                MessageBox.Show(this, ErrorMessage, "装载" + "商品库存明细账均价失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// Handles a click on a drillthrough link in the ledger. It raises drillDeep first, so the
        /// HVState write and setposition apply to the new page. It then looks for 单号 among the
        /// target report's parameters: the first value is the bill number and the second the
        /// transaction type from the ledger row. The type selects the drillTo method that fills
        /// e.Report. Each recognised type marks the new level 竖版级; an unknown type leaves the
        /// level's mode untouched and fills nothing.
        /// </summary>
        private void reportViewer_Drillthrough(object sender, DrillthroughEventArgs e)
        {
            drillDeep = drillDeep + 1;
            string paraValue = "";
            // e.Report is the target report the viewer has just created for the drillthrough.
            // Everything the drillTo methods set applies to that page, not to the ledger.
            LocalReport report = (LocalReport)e.Report;
            ReportParameterInfoCollection paraCollection = report.GetParameters();

            foreach (ReportParameterInfo element in paraCollection)
            {
                if (element.Name == "单号")
                {
                    ClassLibraryCommon.ClassWaitMessage WaitMessage;
                    WaitMessage = new ClassLibraryCommon.ClassWaitMessage("正在装载数据，请稍候......");
                    WaitMessage.Show();

                    // Values[1] is read as the type, so the ledger's link must pass at least two
                    // values to 单号; with one value the index throws.
                    paraValue = element.Values[0];

                    // In and out types of the same kind share one loader. For example 销售出库 and
                    // 退货入库 both open a managed sale bill, and 调拨入库 and 调拨出库 both open a DBD bill.
                    switch (element.Values[1])
                    {
                        case "销售出库":
                        case "退货入库":
                            HVState[drillDeep] = "竖版级";
                            drillToManageSaleBill(report, paraValue);
                            break;
                        case "POS销售出库":
                        case "POS退货入库":
                            HVState[drillDeep] = "竖版级";
                            drillToPOSSaleBill(report, paraValue);
                            break;
                        case "进货入库":
                        case "退货出库":
                            HVState[drillDeep] = "竖版级";
                            drillToJHD(report, paraValue);
                            break;
                        case "借入商品入库":
                            HVState[drillDeep] = "竖版级";
                            drillToSPJRD(report, paraValue);
                            break;
                        case "还出商品出库":
                            HVState[drillDeep] = "竖版级";
                            drillToSPHCD(report, paraValue);
                            break;
                        case "借出商品出库":
                            HVState[drillDeep] = "竖版级";
                            drillToSPJCD(report, paraValue);
                            break;
                        case "还入商品入库":
                            HVState[drillDeep] = "竖版级";
                            drillToSPHRD(report, paraValue);
                            break;
                        case "变幻入库":
                        case "变幻出库":
                            HVState[drillDeep] = "竖版级";
                            drillToBHD(report, paraValue);
                            break;
                        case "盘点报盈入库":
                        case "盘点报亏出库":
                            HVState[drillDeep] = "竖版级";
                            drillToPDD(report, paraValue);
                            break;
                        case "报盈入库":
                        case "报亏出库":
                            HVState[drillDeep] = "竖版级";
                            drillToYKD(report, paraValue);
                            break;
                        case "调拨入库":
                        case "调拨出库":
                            HVState[drillDeep] = "竖版级";
                            drillToDBD(report, paraValue);
                            break;
                        case "赠品出库":
                            HVState[drillDeep] = "竖版级";
                            drillToZPD(report, paraValue);
                            break;

                        default:
                            break;
                    }


                    // Each bill type opens its own wait message inside the drillTo method it
                    // calls, and several of them hide it only on failure. The one shown here is
                    // hidden once the matching method returns.
                    WaitMessage.Hide();
                }
            }
            // Re-lays out for the new level, so a 竖版级 page gets the 750-pixel viewer width and the
            // buttons move to follow it.
            setposition();
        }

        /// <summary>
        /// Fills a given LocalReport with the ledger of another merchandise. It sends the same five
        /// parameters as setParameters, but with the passed ID and name. It then loads rows with
        /// LoadMerchandiseStorageDetail for the current warehouse text and startDate/stopDate, and
        /// copies them column by column into a new typed dataset. The source is added under the
        /// ledger's dataset name without clearing the report's existing sources.
        /// </summary>
        private void drillToMerchandiseStorageDetail(LocalReport localReport, string MerchandiseID, string MerchandiseName)
        {
            ClassLibraryCommon.ClassWaitMessage WaitMessage;
            WaitMessage = new ClassLibraryCommon.ClassWaitMessage("正在装载数据，请稍候......");
            WaitMessage.Show();

            // This local typed dataset has the same name as the designer field, so the form's
            // bound ledger data is left untouched.
            WindowsApplicationMain.Report.TALREFENReport.DS.DataSetMerchandiseStorageDetail dataSetMerchandiseStorageDetail = new WindowsApplicationMain.Report.TALREFENReport.DS.DataSetMerchandiseStorageDetail();

            ReportParameter[] paraArray = new ReportParameter[5];
            paraArray[0] = new ReportParameter("编制单位", FormMain.SystemParameter.CompanyName);
            string dateRange = "起始日期：" + DTFrom.Value.ToString("yyyy-MM-dd") + " 终止日期：" + DTTo.Value.ToString("yyyy-MM-dd");
            paraArray[1] = new ReportParameter("时间段", dateRange);
            ClassLibraryUserInfo.ClassUserInfo UserInfo = new ClassLibraryUserInfo.ClassUserInfo(FormMain.SystemParameter.UserInfoString);
            paraArray[2] = new ReportParameter("操作员", UserInfo.StaffName);
            paraArray[3] = new ReportParameter("商品内码", MerchandiseID);
            paraArray[4] = new ReportParameter("商品名称", MerchandiseName);
            localReport.SetParameters(paraArray);

            DataSet ds = new DataSet();
            string ErrorMessage = "";
            if (ClassReport.LoadMerchandiseStorageDetail(FormMain.SystemParameter.ServerAddress, FormMain.SystemParameter.UserInfoString, comboBoxWarehouse.Text.Trim(), MerchandiseID, startDate, stopDate, ref ds, ref ErrorMessage) == true)
            {
                for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                {
                    DataRow tableRow = dataSetMerchandiseStorageDetail.Tables[0].NewRow();
                    for (int j = 0; j < dataSetMerchandiseStorageDetail.Tables[0].Columns.Count; j++)
                    {
                        tableRow[dataSetMerchandiseStorageDetail.Tables[0].Columns[j].ColumnName] = ds.Tables[0].Rows[i][dataSetMerchandiseStorageDetail.Tables[0].Columns[j].ColumnName];
                    }
                    dataSetMerchandiseStorageDetail.Tables[0].Rows.Add(tableRow);
                }
                localReport.DataSources.Add(new ReportDataSource("DataSetMerchandiseStorageDetail_商品库存明细账均价", dataSetMerchandiseStorageDetail.Tables[0]));

                WaitMessage.Hide();
            }
            else
            {
                WaitMessage.Hide();
                ErrorMessage = ErrorMessage + "\n" + "错误代码：0801100937。" + "加载商品库存明细账明细信息失败！";
                MessageBox.Show(this, ErrorMessage, "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }
        
        /// <summary>
        /// Fills a drillthrough report with a JHD bill looked up by number. Header parameters come
        /// from the first row: type, date, account, supplier, amounts, settlement, note and
        /// handler. The supplier's phone and address come from the shared bargainer list. Every row
        /// is then copied into a typed DataSetJHD. Each of the three failures (loader false, no
        /// tables, no rows) hides the wait message, shows its own error code and sets nothing on
        /// the report.
        /// </summary>
        private void drillToJHD(LocalReport localReport, string paraValue)
        {
            String ErrorMessage = "";
            DataSet ds = new DataSet();

            ClassLibraryCommon.ClassWaitMessage WaitMessage = new ClassLibraryCommon.ClassWaitMessage("正在加载数据，请稍候........");
            WaitMessage.Show();

            if (ClassReport.LoadJHDInfoBYID(FormMain.SystemParameter.ServerAddress, FormMain.SystemParameter.UserInfoString, paraValue, ref ds, ref ErrorMessage) == true)
            {
                if (ds.Tables.Count > 0)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        ReportParameter[] paraArray = new ReportParameter[19];
                        paraArray[0] = new ReportParameter("商户名", FormMain.SystemParameter.CompanyName);
                        // 单类型 is empty for an ordinary 进货 bill and otherwise the type in
                        // parentheses, so 退货 becomes (退货) next to the title.
                        string djType = ds.Tables[0].Rows[0]["业务类型"].ToString();
                        if (djType.Equals("进货"))
                        {
                            djType = "";
                        }
                        else
                        {
                            djType = "(" + djType + ")";
                        }
                        paraArray[1] = new ReportParameter("单类型", djType);
                        paraArray[2] = new ReportParameter("开单日期", (string)ds.Tables[0].Rows[0]["进货日期"]);
                        paraArray[3] = new ReportParameter("付款账户", (string)ds.Tables[0].Rows[0]["货款支出账户"]);
                        paraArray[4] = new ReportParameter("打印日期", DateTime.Now.ToString("yyyy-MM-dd"));
                        // A supplier value made only of digits and at least 8 characters long gets
                        // the row's 姓名 appended after a space. For example the numeric value
                        // 12345678 with 姓名 N becomes "12345678 N". The extended string is then the
                        // key for the bargainer lookup below.
                        string HuoShangName = ds.Tables[0].Rows[0]["供货商"].ToString();

                        if (ClassLibraryCommon.ClassData.IsValidNumber(HuoShangName) == true)
                        {
                            if (HuoShangName.Length >= 8)
                            {
                                HuoShangName = HuoShangName + " " + ds.Tables[0].Rows[0]["姓名"].ToString();
                            }
                        }

                        paraArray[5] = new ReportParameter("供货商名称", HuoShangName);

                        // Reloads the bargainer list with every filter set to %. The wait message
                        // is hidden in both branches. On failure the lookup below still runs
                        // against whatever BargainerListDS already holds.
                        if ((FormMain.Bargainer.Load("%", "%", "%", "%", ref ErrorMessage)) == true)
                        {
                            WaitMessage.Hide();
                        }
                        else
                        {
                            WaitMessage.Hide();
                            ErrorMessage = ErrorMessage + "错误代码：07071002，获取供货商电话、地址信息失败！" + "\n";
                            MessageBox.Show(this, ErrorMessage, "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }

                        // Doubling single quotes escapes them inside the DataTable.Select filter
                        // literal, so a name A'B is matched as 'A''B'.
                        DataRow[] dr1 = FormMain.Bargainer.BargainerListDS.Tables[0].Select("往来单位名称='" + HuoShangName.Replace("'", "''") + "'");

                        if (dr1.Length > 0)
                        {
                            // A DBNull phone or address becomes an empty string. When no bargainer
                            // matches, both are empty.
                            if (dr1[0]["联系电话"] == DBNull.Value)
                            {
                                paraArray[6] = new ReportParameter("供货商电话", "");
                            }
                            else
                            {
                                paraArray[6] = new ReportParameter("供货商电话", (string)dr1[0]["联系电话"]);
                            }
                            if (dr1[0]["邮政地址"] == DBNull.Value)
                            {
                                paraArray[7] = new ReportParameter("供货商地址", "");
                            }
                            else
                            {
                                paraArray[7] = new ReportParameter("供货商地址", (string)dr1[0]["邮政地址"]);
                            }
                        }
                        else
                        {
                            paraArray[6] = new ReportParameter("供货商电话", "");
                            paraArray[7] = new ReportParameter("供货商地址", "");
                        }

                        // IsValidNumber decides both amount parameters: a valid total gives the
                        // capitalised text from GetCnString and the raw number. Anything else
                        // gives an empty capitalised text and 0.
                        if (ClassLibraryCommon.ClassData.IsValidNumber(ds.Tables[0].Rows[0]["总金额"].ToString()) == true)
                        {
                            paraArray[8] = new ReportParameter("金额大写", ClassLibraryCommon.Money.GetCnString(ds.Tables[0].Rows[0]["总金额"].ToString()));
                            paraArray[9] = new ReportParameter("金额", ds.Tables[0].Rows[0]["总金额"].ToString());
                        }
                        else
                        {
                            paraArray[8] = new ReportParameter("金额大写", "");
                            paraArray[9] = new ReportParameter("金额", "0");
                        }

                        String settlementState = "";
                        string tszje = "";
                        string tszfje = "";

                        // A leading '-' is dropped from 总金额 and 付款金额, so the settlement compares
                        // absolute values. The (String) casts require both columns to hold
                        // strings. Example: 总金额 -150 and 付款金额 100 give 150 - 100 = 50, which for a
                        // 进货 bill reads 实付货款: 100 未付货款: 50, with each amount passed through
                        // getMoneyFormatString.
                        if (ds.Tables[0].Rows[0]["总金额"] != (object)System.DBNull.Value)
                        {
                            if (((String)ds.Tables[0].Rows[0]["总金额"]).Substring(0, 1).Equals("-"))
                            {
                                tszje = ds.Tables[0].Rows[0]["总金额"].ToString().Substring(1, ds.Tables[0].Rows[0]["总金额"].ToString().Length - 1);
                            }
                            else
                            {
                                tszje = ds.Tables[0].Rows[0]["总金额"].ToString();
                            }
                            tszje = ClassLibraryCommon.Money.getMoneyFormatString(tszje);
                        }

                        if (ds.Tables[0].Rows[0]["付款金额"] != (object)System.DBNull.Value)
                        {
                            if (((String)ds.Tables[0].Rows[0]["付款金额"]).Substring(0, 1).Equals("-"))
                            {
                                tszfje = ds.Tables[0].Rows[0]["付款金额"].ToString().Substring(1, ds.Tables[0].Rows[0]["付款金额"].ToString().Length - 1);
                            }
                            else
                            {
                                tszfje = ds.Tables[0].Rows[0]["付款金额"].ToString();
                            }
                            tszfje = ClassLibraryCommon.Money.getMoneyFormatString(tszfje);
                        }

                        // Both amounts must be present: decimal.Parse throws FormatException on
                        // the empty string left when either column is DBNull.
                        decimal thdxs = decimal.Parse(tszje) - decimal.Parse(tszfje);
                        // A zero difference reads 已结算. A positive one is reported as unpaid (未付)
                        // or not yet received (未收), a negative one as overpaid (多付) or
                        // over-received (多收). The wording depends on whether the bill is a 进货.
                        if (thdxs == 0)
                        {
                            settlementState = "已结算";
                        }
                        else if (thdxs > 0)
                        {
                            if (((String)ds.Tables[0].Rows[0]["业务类型"]).Equals("进货"))
                            {
                                settlementState = "实付货款: " + tszfje + "  未付货款: " + ClassLibraryCommon.Money.getMoneyFormatString(thdxs.ToString());
                            }
                            else
                            {
                                settlementState = "已收货款: " + tszfje + "  未收货款: " + ClassLibraryCommon.Money.getMoneyFormatString(thdxs.ToString());
                            }
                        }
                        else
                        {
                            // The negative difference is made positive before formatting. Example:
                            // total 100 against 120 paid gives -20, shown as 多付货款: 20 on a 进货
                            // bill.
                            thdxs = thdxs * -1;
                            if (((String)ds.Tables[0].Rows[0]["业务类型"]).Equals("进货"))
                            {
                                settlementState = "实付货款: " + tszfje + "  多付货款: " + ClassLibraryCommon.Money.getMoneyFormatString(thdxs.ToString());
                            }
                            else
                            {
                                settlementState = "已收货款: " + tszfje + " 多收货款: " + ClassLibraryCommon.Money.getMoneyFormatString(thdxs.ToString());
                            }
                        }


                        paraArray[10] = new ReportParameter("结算状态", settlementState);
                        // The (string) casts on 备注 and 经手人 require non-null string values; DBNull
                        // throws InvalidCastException.
                        paraArray[11] = new ReportParameter("备注", (string)ds.Tables[0].Rows[0]["备注"]);
                        paraArray[12] = new ReportParameter("电话", FormMain.SystemParameter.CompanyTel);
                        paraArray[13] = new ReportParameter("地址", FormMain.SystemParameter.CompanyAddress);
                        ClassLibraryUserInfo.ClassUserInfo UserInfo = new ClassLibraryUserInfo.ClassUserInfo(FormMain.SystemParameter.UserInfoString);
                        paraArray[14] = new ReportParameter("制单人", UserInfo.StaffName);



                        // The handler placeholder 未知经手人 (unknown handler), after trimming, prints
                        // as blank rather than as that text.
                        if (((String)ds.Tables[0].Rows[0]["经手人"]).Trim().Equals("未知经手人"))
                        {
                            paraArray[15] = new ReportParameter("经手人", "");
                        }
                        else
                        {
                            paraArray[15] = new ReportParameter("经手人", (string)ds.Tables[0].Rows[0]["经手人"]);
                        }

                        paraArray[16] = new ReportParameter("单号类型", (string)ds.Tables[0].Rows[0]["业务类型"]);
                        paraArray[17] = new ReportParameter("单号", paraValue);

                        // 账户类型 is 付款 (payment) for a 进货 bill and 收款 (receipt) for any other type,
                        // matching the settlement wording above.
                        if (((String)ds.Tables[0].Rows[0]["业务类型"]).Equals("进货"))
                        {
                            paraArray[18] = new ReportParameter("账户类型", "付款");
                        }
                        else
                        {
                            paraArray[18] = new ReportParameter("账户类型", "收款");
                        }


                        localReport.SetParameters(paraArray);

                        // A local typed DataSetJHD named showDS, separate from the form's field of
                        // the same name, so the ledger data is not touched.
                        DS.DataSetJHD showDS = new DS.DataSetJHD();

                        for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                        {
                            DataRow newDataRow = showDS.Tables[0].NewRow();
                            // 用户编号 comes from the logged-in user rather than from the bill rows.
                            // 进货单编号 is the drilled bill number on every row. A missing 单内序号
                            // becomes 0.
                            newDataRow["用户编号"] = UserInfo.UserID;
                            newDataRow["进货单编号"] = paraValue;

                            if (ds.Tables[0].Rows[i]["单内序号"] != DBNull.Value)
                            {
                                newDataRow["单内序号"] = ds.Tables[0].Rows[i]["单内序号"];
                            }
                            else
                            {
                                newDataRow["单内序号"] = 0;
                            }

                            newDataRow["商品名称"] = (string)ds.Tables[0].Rows[i]["商品名称"];
                            newDataRow["计量单位"] = (string)ds.Tables[0].Rows[i]["计量单位"];
                            newDataRow["进货单价"] = ds.Tables[0].Rows[i]["进货单价"];
                            newDataRow["进货数量"] = ds.Tables[0].Rows[i]["进货数量"];
                            newDataRow["金额"] = ds.Tables[0].Rows[i]["金额"];
                            newDataRow["仓库"] = (string)ds.Tables[0].Rows[i]["仓库"];
                            newDataRow["备注"] = (string)ds.Tables[0].Rows[i]["备注"];

                            showDS.Tables[0].Rows.Add(newDataRow);
                        }


                        // Clearing first leaves the drilled report with only the JHD source, whose
                        // name must match the dataset in that report's definition.
                        localReport.DataSources.Clear();
                        localReport.DataSources.Add(new ReportDataSource("DataSetJHD_进货单详细信息", showDS.Tables[0]));
                    }
                    else
                    {
                        WaitMessage.Hide();
                        MessageBox.Show(this, "错误代码：0707061626。" + "加载进货单明细失败", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                }
                else
                {
                    WaitMessage.Hide();
                    MessageBox.Show(this, "错误代码：0707061625。" + "加载进货单明细失败", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            else
            {
                WaitMessage.Hide();
                MessageBox.Show(this, "错误代码：0707061624。" + "加载进货单明细失败", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// Fills a drillthrough report with a managed sale or return bill. With rows, it builds 23
        /// parameters: buyer contact from the member or bargainer list, amounts, settlement
        /// wording, a discount figure and type-dependent labels. It then copies the rows into
        /// DataSetXSD. With no rows, it fills every parameter with a default, binds an empty table
        /// and shows the loader's message if there is one. If the loader returns false it only
        /// shows an error.
        /// </summary>
        private void drillToManageSaleBill(LocalReport localReport, string paraValue)
        {
            String ErrorMessage = "";
            DataSet ds = new DataSet();
            Boolean tempBoolean = false;

            if (ClassReport.LoadSaleBillBYID(FormMain.SystemParameter.ServerAddress, FormMain.SystemParameter.UserInfoString, paraValue, ref ds, ref ErrorMessage))
            {
                if (ds.Tables[0].Rows.Count >= 1)
                {
                    ReportParameter[] paraArray = new ReportParameter[23];
                    paraArray[0] = new ReportParameter("商户名", FormMain.SystemParameter.CompanyName);
                    paraArray[1] = new ReportParameter("开单日期", ds.Tables[0].Rows[0]["销售日期"].ToString());
                    paraArray[2] = new ReportParameter("收款账户", ds.Tables[0].Rows[0]["货款收款账户"].ToString());
                    // 打印日期 is built from unpadded parts, so month 3, day 5 of the year Y reads
                    // Y-3-5, not the yyyy-MM-dd form used elsewhere.
                    paraArray[3] = new ReportParameter("打印日期", DateTime.Today.Year.ToString() + "-" + DateTime.Today.Month.ToString() + "-" + DateTime.Today.Day.ToString());
                    paraArray[4] = new ReportParameter("出货仓库", (string)ds.Tables[0].Rows[0]["仓库"]);
                    paraArray[5] = new ReportParameter("购货单位名称", ds.Tables[0].Rows[0]["顾客"].ToString());

                    // ErrorMessage is cleared so that only messages from the two list loads below
                    // count from here on.
                    ErrorMessage = "";


                    // The && stops early: MemberBaseInfo.Load is skipped when the bargainer load
                    // fails. If either fails, phone and address are blank.
                    if ((FormMain.Bargainer.Load("%", "是", "%", "%", ref ErrorMessage)) && (FormMain.MemberBaseInfo.Load(ref ErrorMessage)))
                    {
                        DataRow[] dr1 = null;

                        // A customer value of at least 8 characters that is all digits is treated
                        // as a member and looked up in the member list. Any other value is looked
                        // up in the bargainer list. tempBoolean records which list dr1 came from.
                        if (ds.Tables[0].Rows[0]["顾客"].ToString().Length >= 8)
                        {
                            if (ClassLibraryCommon.ClassData.IsValidNumber(ds.Tables[0].Rows[0]["顾客"].ToString()) == true)
                            {
                                tempBoolean = true;
                                dr1 = FormMain.MemberBaseInfo.MemberBaseInfoListDS.Tables[0].Select("往来单位名称='" + ds.Tables[0].Rows[0]["顾客"].ToString().Replace("'", "''") + "'");
                            }
                        }

                        if (tempBoolean != true)
                        {
                            dr1 = FormMain.Bargainer.BargainerListDS.Tables[0].Select("往来单位名称='" + ds.Tables[0].Rows[0]["顾客"].ToString().Replace("'", "''") + "'");
                        }

                        if (dr1.Length > 0)
                        {
                            if (tempBoolean == true)
                            {
                                // For members, 联系电话 and 手机电话 are joined with a space: A and B give
                                // "A B". Only a landline leaves a trailing space, only a mobile
                                // gives just the mobile, and neither gives an empty string.
                                string dh = "";
                                if (dr1[0]["联系电话"] != DBNull.Value)
                                {
                                    dh = dh + (String)dr1[0]["联系电话"] + " ";
                                }
                                if(dr1[0]["手机电话"] != DBNull.Value)
                                {
                                    dh = dh + (String)dr1[0]["手机电话"];
                                }
                                paraArray[6] = new ReportParameter("购货单位电话", dh);
                            }
                            else
                            { 
                                if (dr1[0]["联系电话"] == DBNull.Value)
                                {
                                    paraArray[6] = new ReportParameter("购货单位电话", "");
                                }
                                else
                                {
                                    paraArray[6] = new ReportParameter("购货单位电话", (string)dr1[0]["联系电话"]);
                                }
                            }
                            if (dr1[0]["邮政地址"] == DBNull.Value)
                            {
                                paraArray[7] = new ReportParameter("购货单位地址", "");
                            }
                            else
                            {
                                paraArray[7] = new ReportParameter("购货单位地址", (string)dr1[0]["邮政地址"]);
                            }
                        }
                        else
                        {
                            paraArray[6] = new ReportParameter("购货单位电话", "");
                            paraArray[7] = new ReportParameter("购货单位地址", "");
                        }
                    }
                    else
                    {
                        paraArray[6] = new ReportParameter("购货单位电话", "");
                        paraArray[7] = new ReportParameter("购货单位地址", "");
                    }

                    // When the total is valid and non-null, 金额 shows it as it stands. The DBNull
                    // test inside only matters if IsValidNumber accepts the text of a DBNull
                    // value.
                    if (ClassLibraryCommon.ClassData.IsValidNumber(ds.Tables[0].Rows[0]["总金额"].ToString()) == true)
                    {
                        paraArray[8] = new ReportParameter("金额大写", ClassLibraryCommon.Money.GetCnString(ds.Tables[0].Rows[0]["总金额"].ToString()));

                        if (ds.Tables[0].Rows[0]["总金额"] == (object)System.DBNull.Value)
                        {
                            paraArray[9] = new ReportParameter("金额", "0");
                        }
                        else
                        {
                            paraArray[9] = new ReportParameter("金额", ds.Tables[0].Rows[0]["总金额"].ToString());
                        }
                    }
                    else
                    {
                        paraArray[8] = new ReportParameter("金额大写", "");
                        paraArray[9] = new ReportParameter("金额", "0");
                    }

                    String settlementState = "";
                    string tszje = "";
                    string tsxssj = "";

                    if (ds.Tables[0].Rows[0]["总金额"] != (object)System.DBNull.Value)
                    {
                        if (ds.Tables[0].Rows[0]["总金额"].ToString().Substring(0,1).Equals("-"))
                        {
                            tszje = ds.Tables[0].Rows[0]["总金额"].ToString().Substring(1, ds.Tables[0].Rows[0]["总金额"].ToString().Length - 1);
                        }
                        else
                        {
                            tszje = ds.Tables[0].Rows[0]["总金额"].ToString();
                        }

                        tszje = ClassLibraryCommon.Money.getMoneyFormatString(tszje);
                    }

                    if (ds.Tables[0].Rows[0]["收款金额"] != (object)System.DBNull.Value)
                    { 
                        if (ds.Tables[0].Rows[0]["收款金额"].ToString().Substring(0, 1).Equals("-"))
                        {
                            tsxssj = ds.Tables[0].Rows[0]["收款金额"].ToString().Substring(1, ds.Tables[0].Rows[0]["收款金额"].ToString().Length - 1);
                        }
                        else
                        {
                            tsxssj = ds.Tables[0].Rows[0]["收款金额"].ToString();
                        }

                        tsxssj = ClassLibraryCommon.Money.getMoneyFormatString(tsxssj);
                    }

                    // Example: 总金额 "-200" and 收款金额 "150" give 200 - 150 = 50. On a sale that reads
                    // 实收货款: 150 未收货款: 50; on a 退货 it reads 实付货款: 150 未付货款: 50.
                    decimal thdxs = (tszje == "" ? 0M : decimal.Parse(tszje)) - (tsxssj == "" ? 0M : decimal.Parse(tsxssj));

                    // A 退货 (return) bill uses payment wording (实付, 未付, 多付), because the money goes
                    // back to the buyer. Other types use receipt wording (实收, 未收, 多收). Both read
                    // 已结清 when the difference is zero.
                    if ((String)ds.Tables[0].Rows[0]["业务类型"] == "退货")
                    {
                        if (thdxs == 0)
                        {
                            settlementState = "已结清";
                        }
                        else if (thdxs > 0)
                        {
                            settlementState = "实付货款: " + tsxssj + " 未付货款: " + ClassLibraryCommon.Money.getMoneyFormatString(thdxs.ToString());
                        }
                        else
                        {
                            thdxs = thdxs * -1;
                            settlementState = "实付货款: " + tsxssj + " 多付货款: " + ClassLibraryCommon.Money.getMoneyFormatString(thdxs.ToString());
                        }
                    }
                    else
                    {
                        if (thdxs == 0)
                        {
                            settlementState = "已结清";
                        }
                        else if (thdxs > 0)
                        {
                            settlementState = "实收货款: " + tsxssj + " 未收货款: " + ClassLibraryCommon.Money.getMoneyFormatString(thdxs.ToString());
                        }
                        else
                        {
                            thdxs = thdxs * -1;
                            settlementState = "实收货款: " + tsxssj + " 多收货款: " + ClassLibraryCommon.Money.getMoneyFormatString(thdxs.ToString());
                        }
                    }

                    paraArray[10] = new ReportParameter("结算状态", settlementState);
                    paraArray[11] = new ReportParameter("备注", ds.Tables[0].Rows[0]["备注"].ToString());
                    paraArray[12] = new ReportParameter("电话", FormMain.SystemParameter.CompanyTel);
                    paraArray[13] = new ReportParameter("地址", FormMain.SystemParameter.CompanyAddress);
                    ClassLibraryUserInfo.ClassUserInfo UserInfo = new ClassLibraryUserInfo.ClassUserInfo(FormMain.SystemParameter.UserInfoString);
                    paraArray[14] = new ReportParameter("制单人", UserInfo.StaffName);
                    paraArray[15] = new ReportParameter("经手人", ds.Tables[0].Rows[0]["收款员"].ToString());

                    // The discount compares the bill total with the list-price value of the goods:
                    // the sum over rows of 零售价 times 销售数量, where a null counts as 0.
                    if (ds.Tables[0].Rows[0]["总金额"] != (object)System.DBNull.Value)
                    {
                        decimal spzmj = 0M;
                        decimal sphs = 0M;
                        decimal spmj = 0M;

                        for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                        {
                            if (ds.Tables[0].Rows[i]["零售价"] != (object)System.DBNull.Value)
                            {
                                spmj = decimal.Parse(ds.Tables[0].Rows[i]["零售价"].ToString());
                            }
                            else
                            {
                                spmj = 0M;
                            }
                            if (ds.Tables[0].Rows[i]["销售数量"] != (object)System.DBNull.Value)
                            {
                                sphs = decimal.Parse(ds.Tables[0].Rows[i]["销售数量"].ToString());
                            }
                            else
                            {
                                sphs = 0M;
                            }

                            spzmj = spzmj + (spmj * sphs);

                        }

                        string zhekouxinxi = "";

                        if (spzmj != 0M)
                        {
                            // The discount is total × 10 / list value, written in 折 units.
                            // Example: total 85 against list value 100 gives 8.5, shown as
                            // 商品总折扣：8.5折. The "#.#" format prints a value below 1, such as 0.5, as
                            // .5.
                            decimal sphdk = (tszje == "" ? 0M : decimal.Parse(tszje)) * 10 / spzmj;
                            zhekouxinxi = "商品总折扣：" + sphdk.ToString("#.#") + "折";
                        }
                        else
                        {
                            // A list value of 0 would divide by zero, so the parameter gets a
                            // fixed notice (商品原价无效) instead.
                            zhekouxinxi = "商品原价无效";
                        }


                        paraArray[21] = new ReportParameter("折扣信息", zhekouxinxi);
                    }
                    else
                    {
                        // A bill with no total at all gets 冲红 as its discount text.
                        paraArray[21] = new ReportParameter("折扣信息", "冲红");
                    }

                    // Parameters 16 to 20 switch together on 退货. A return gets the (退货) title
                    // mark, 付款 (payment) account wording and 入库 (goods in); a sale gets an empty
                    // mark, 收款 (receipt) and 出库 (goods out).
                    if (((String)ds.Tables[0].Rows[0]["业务类型"]).Equals("退货"))
                    {
                        paraArray[16] = new ReportParameter("单类型", "(退货)");
                        paraArray[17] = new ReportParameter("单号类型", "退货");
                        paraArray[18] = new ReportParameter("单号", paraValue);
                        paraArray[19] = new ReportParameter("账户类型", "付款");
                        paraArray[20] = new ReportParameter("仓库类型", "入库");
                    }
                    else
                    {
                        paraArray[16] = new ReportParameter("单类型", "");
                        paraArray[17] = new ReportParameter("单号类型", "销售");
                        paraArray[18] = new ReportParameter("单号", paraValue);
                        paraArray[19] = new ReportParameter("账户类型", "收款");
                        paraArray[20] = new ReportParameter("仓库类型", "出库");
                    }

                    // 表尾 takes the shared tail message from FormMain, so every sale bill printed
                    // here ends with the same text.
                    paraArray[22] = new ReportParameter("表尾", FormMain.ReportTailMessage);

                    localReport.SetParameters(paraArray);

                    DS.DataSetXSD showDS = new DS.DataSetXSD();

                    for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                    {
                        DataRow newDataRow = showDS.Tables[0].NewRow();
                        // 用户编号 and 销售单编号 are copied from each row rather than set locally as in
                        // drillToJHD. A missing 单内序号 becomes 0, and 备注 goes through ToString so a
                        // DBNull note becomes an empty string.
                        newDataRow["用户编号"] = ds.Tables[0].Rows[i]["用户编号"];
                        newDataRow["销售单编号"] = ds.Tables[0].Rows[i]["销售单编号"];
                        if (ds.Tables[0].Rows[i]["单内序号"] != DBNull.Value)
                        {
                            newDataRow["单内序号"] = ds.Tables[0].Rows[i]["单内序号"];
                        }
                        else
                        {
                            newDataRow["单内序号"] = 0;
                        }
                        newDataRow["商品名称"] = (string)ds.Tables[0].Rows[i]["商品名称"];
                        newDataRow["计量单位"] = (string)ds.Tables[0].Rows[i]["计量单位"];
                        newDataRow["销售单价"] = ds.Tables[0].Rows[i]["销售单价"];
                        newDataRow["销售数量"] = ds.Tables[0].Rows[i]["销售数量"];
                        newDataRow["金额"] = ds.Tables[0].Rows[i]["金额"];
                        newDataRow["备注"] = ds.Tables[0].Rows[i]["备注"].ToString();
                        showDS.Tables[0].Rows.Add(newDataRow);
                    }

                    localReport.DataSources.Clear();
                    localReport.DataSources.Add(new ReportDataSource("DataSetXSD_销售单详细信息", showDS.Tables[0]));
                }
                else
                {
                    // A successful load with no rows still needs all 23 parameters and an empty
                    // XSD table, so the drilled page renders a blank bill headed by the number
                    // that was clicked.
                    ReportParameter[] paraArray = new ReportParameter[23];
                    paraArray[0] = new ReportParameter("商户名", FormMain.SystemParameter.CompanyName);
                    paraArray[1] = new ReportParameter("开单日期", System.DateTime.Now.ToString());
                    paraArray[2] = new ReportParameter("收款账户","");
                    paraArray[3] = new ReportParameter("打印日期", DateTime.Today.Year.ToString() + "-" + DateTime.Today.Month.ToString() + "-" + DateTime.Today.Day.ToString());
                    paraArray[4] = new ReportParameter("出货仓库", "");
                    paraArray[5] = new ReportParameter("购货单位名称", "");
                    paraArray[6] = new ReportParameter("购货单位电话", "");
                    paraArray[7] = new ReportParameter("购货单位地址", "");
                    paraArray[8] = new ReportParameter("金额大写", "");
                    paraArray[9] = new ReportParameter("金额", "0");
                    paraArray[10] = new ReportParameter("结算状态", "");
                    paraArray[11] = new ReportParameter("备注", "");
                    paraArray[12] = new ReportParameter("电话", FormMain.SystemParameter.CompanyTel);
                    paraArray[13] = new ReportParameter("地址", FormMain.SystemParameter.CompanyAddress);
                    ClassLibraryUserInfo.ClassUserInfo UserInfo = new ClassLibraryUserInfo.ClassUserInfo(FormMain.SystemParameter.UserInfoString);
                    paraArray[14] = new ReportParameter("制单人", UserInfo.StaffName);
                    paraArray[15] = new ReportParameter("经手人", "");
                    paraArray[16] = new ReportParameter("单类型", "");
                    paraArray[17] = new ReportParameter("单号类型", "销售");
                    paraArray[18] = new ReportParameter("单号", paraValue);
                    paraArray[19] = new ReportParameter("账户类型", "收款");
                    paraArray[20] = new ReportParameter("仓库类型", "出库");
                    paraArray[21] = new ReportParameter("折扣信息", "");
                    paraArray[22] = new ReportParameter("表尾", FormMain.ReportTailMessage);
                    localReport.SetParameters(paraArray);

                    DS.DataSetXSD showDS = new DS.DataSetXSD();
                    localReport.DataSources.Clear();
                    localReport.DataSources.Add(new ReportDataSource("DataSetXSD_销售单详细信息", showDS.Tables[0]));

                    // The no-rows case shows a message only when the loader left text in
                    // ErrorMessage. An empty result without a message just shows the blank bill.
                    if (ErrorMessage != "")
                    {
                        MessageBox.Show(this, "错误代码：0712141751。加载销售单详细信息失败！" + "\n" + ErrorMessage, "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                }
            }
            else
            {
                // When the loader returns false nothing is set on the report, and only the error
                // code and the loader's message are shown.
                MessageBox.Show(this, "错误代码：0704162042。" + "获取管理端销售单失败！" + "\n" + ErrorMessage, "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// Fills a drillthrough report with a POS sale or return bill. With rows, it builds 9
        /// parameters from the first row, with 会员卡 and 客户 resolved from the member or bargainer
        /// list, and copies the rows into DataSetPOSSaleDetail. With no rows, it sets blank
        /// parameters, binds an empty table and tells the user the bill may have been deleted. A
        /// false load shows only an error.
        /// </summary>
        private void drillToPOSSaleBill(LocalReport localReport, string paraValue)
        {
            String ErrorMessage = "";
            DataSet ds = new DataSet();
            Boolean tempBoolean = false;

            if (ClassReport.LoadPOSSaleBillBYID(FormMain.SystemParameter.ServerAddress, FormMain.SystemParameter.UserInfoString, paraValue, ref ds, ref ErrorMessage))
            {
                if (ds.Tables[0].Rows.Count >= 1)
                {
                    ReportParameter[] paraArray = new ReportParameter[9];
                    paraArray[0] = new ReportParameter("收款机编号", ds.Tables[0].Rows[0]["POS机编号"].ToString());
                    paraArray[1] = new ReportParameter("仓库名称", ds.Tables[0].Rows[0]["仓库"].ToString());
                    paraArray[2] = new ReportParameter("结算状态", ds.Tables[0].Rows[0]["结账状态"].ToString());
                    paraArray[3] = new ReportParameter("会员卡", ds.Tables[0].Rows[0]["顾客"].ToString());

                    // 会员卡 keeps the customer value only if it is at least 8 characters and all
                    // digits, for example 12345678. Any shorter or non-numeric value blanks it and
                    // sends the lookup to the bargainer list instead.
                    if (ds.Tables[0].Rows[0]["顾客"].ToString().Length < 8)
                    {
                        paraArray[3] = new ReportParameter("会员卡", "");
                    }
                    else if (ClassLibraryCommon.ClassData.IsValidNumber(ds.Tables[0].Rows[0]["顾客"].ToString()) != true)
                    {
                        paraArray[3] = new ReportParameter("会员卡", "");
                    }
                    else
                    {
                        tempBoolean = true;
                    }



                    // Members are found in the member list and 客户 becomes their 姓名. Other
                    // customers are found in the bargainer list and 客户 becomes the matched 往来单位名称.
                    // If the list fails to load or has no match, 客户 is blank.
                    if (tempBoolean == true)
                    {
                        if (FormMain.MemberBaseInfo.Load(ref ErrorMessage))
                        {
                            DataRow[] dr1 = FormMain.MemberBaseInfo.MemberBaseInfoListDS.Tables[0].Select("往来单位名称='" + ds.Tables[0].Rows[0]["顾客"].ToString().Replace("'", "''") + "'");

                            if (dr1.Length > 0)
                            {
                                if (dr1[0]["姓名"] == DBNull.Value)
                                {
                                    paraArray[4] = new ReportParameter("客户", "");
                                }
                                else
                                {
                                    paraArray[4] = new ReportParameter("客户", (string)dr1[0]["姓名"]);
                                }
                            }
                            else
                            {
                                paraArray[4] = new ReportParameter("客户", "");
                            }
                        }
                        else
                        {
                            paraArray[4] = new ReportParameter("客户", "");
                        }
                    }
                    else
                    {
                        if ((FormMain.Bargainer.Load("%", "是", "%", "%", ref ErrorMessage)) == true)
                        {
                            DataRow[] dr1 = FormMain.Bargainer.BargainerListDS.Tables[0].Select("往来单位名称='" + ds.Tables[0].Rows[0]["顾客"].ToString().Replace("'", "''") + "'");

                            if (dr1.Length > 0)
                            {
                                if (dr1[0]["往来单位名称"] == DBNull.Value)
                                {
                                    paraArray[4] = new ReportParameter("客户", "");
                                }
                                else
                                {
                                    paraArray[4] = new ReportParameter("客户", (string)dr1[0]["往来单位名称"]);
                                }
                            }
                            else
                            {
                                paraArray[4] = new ReportParameter("客户", "");
                            }
                        }
                        else
                        {
                            paraArray[4] = new ReportParameter("客户", "");
                        }
                    }

                    paraArray[5] = new ReportParameter("售货员", ds.Tables[0].Rows[0]["收款员"].ToString());
                    paraArray[6] = new ReportParameter("日期", ds.Tables[0].Rows[0]["销售日期"].ToString());

                    // 单类型 is empty for POS销售. Every other type is labelled (退货), so this method
                    // treats any type other than POS销售 as a return.
                    String tmpType = ds.Tables[0].Rows[0]["业务类型"].ToString();

                    if (tmpType.Equals("POS销售"))
                    {
                        tmpType = "";
                    }
                    else
                    {
                        tmpType = "(退货)";
                    }

                    paraArray[7] = new ReportParameter("单类型", tmpType);
                    paraArray[8] = new ReportParameter("单号", paraValue);

                    localReport.SetParameters(paraArray);

                    DataSetPOSSaleDetail showDS = new DataSetPOSSaleDetail();

                    for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                    {
                        DataRow newDataRow = showDS.Tables[0].NewRow();
                        newDataRow["用户编号"] = ds.Tables[0].Rows[i]["用户编号"];
                        // The (Int64) cast unboxes, so 销售单编号 must be a long in the server table; a
                        // boxed value of any other type throws InvalidCastException. The (String)
                        // casts likewise need non-null strings in 商品名称, 规格 and 计量单位.
                        newDataRow["销售单编号"] = (Int64)ds.Tables[0].Rows[i]["销售单编号"];
                        newDataRow["单内序号"] = ds.Tables[0].Rows[i]["单内序号"];
                        newDataRow["商品名称"] = (String)ds.Tables[0].Rows[i]["商品名称"];
                        newDataRow["规格"] = (String)ds.Tables[0].Rows[i]["规格"];
                        newDataRow["计量单位"] = (String)ds.Tables[0].Rows[i]["计量单位"];
                        // The report's 原始单价 column is filled from the row's 零售价, so the POS bill
                        // shows list price next to the actual 销售单价.
                        newDataRow["原始单价"] = ds.Tables[0].Rows[i]["零售价"];
                        newDataRow["销售单价"] = ds.Tables[0].Rows[i]["销售单价"];
                        newDataRow["销售数量"] = ds.Tables[0].Rows[i]["销售数量"];
                        newDataRow["金额"] = ds.Tables[0].Rows[i]["金额"];
                        showDS.Tables[0].Rows.Add(newDataRow);
                    }

                    localReport.DataSources.Clear();
                    localReport.DataSources.Add(new ReportDataSource("DataSetPOSSaleDetail_POS销售详细信息", showDS.Tables[0]));
                }
                else
                {
                    // A successful load with no rows sets blank parameters and an empty table,
                    // then shows a notice that the POS sale bill was not found and asks whether it
                    // was deleted.
                    ReportParameter[] paraArray = new ReportParameter[9];
                    paraArray[0] = new ReportParameter("收款机编号", "");
                    paraArray[1] = new ReportParameter("仓库名称", "");
                    paraArray[2] = new ReportParameter("结算状态", "");
                    paraArray[3] = new ReportParameter("会员卡", "");
                    paraArray[4] = new ReportParameter("客户", "");
                    paraArray[5] = new ReportParameter("售货员", "");
                    paraArray[6] = new ReportParameter("日期", "");
                    paraArray[7] = new ReportParameter("单类型", "");
                    paraArray[8] = new ReportParameter("单号", paraValue);
                    localReport.SetParameters(paraArray);
                    DataSetPOSSaleDetail showDS = new DataSetPOSSaleDetail();
                    localReport.DataSources.Clear();
                    localReport.DataSources.Add(new ReportDataSource("DataSetPOSSaleDetail_POS销售详细信息", showDS.Tables[0]));
                    MessageBox.Show(this, "未找到该POS销售单，请确认该单是否已删除！" + "\n", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            else
            {
                MessageBox.Show(this, "错误代码：0704162221。" + "获取POS端销售单失败！" + "\n" + ErrorMessage, "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// Fills a drillthrough report with a BHD bill. On success it sets 10 header parameters
        /// from the first row and copies the rows that have a 商品内码 into DataSetBHD. Otherwise it
        /// sets 9 fallback parameters with the clicked number, binds an empty table and shows the
        /// loader's message. tempBoolean records which path ran.
        /// </summary>
        private void drillToBHD(LocalReport localReport, string paraValue)
        {
            String ErrorMessage = "";
            DataSet ds = new DataSet();
            Boolean tempBoolean = false;

            // Success needs the loader to return true and also to leave ErrorMessage empty. The
            // first row is then read directly, so the result must hold at least one row.
            if (ClassReport.LoadBHDByID(FormMain.SystemParameter.ServerAddress, FormMain.SystemParameter.UserInfoString, paraValue, ref ds, ref ErrorMessage) && ErrorMessage == "")
            {
                tempBoolean = true;
                ReportParameter[] paraArray = new ReportParameter[10];
                paraArray[0] = new ReportParameter("商户名", FormMain.SystemParameter.CompanyName);
                paraArray[1] = new ReportParameter("单号", ds.Tables[0].Rows[0]["变幻单编号"].ToString());
                paraArray[2] = new ReportParameter("仓库", ds.Tables[0].Rows[0]["仓库"].ToString());
                paraArray[3] = new ReportParameter("开单日期", ds.Tables[0].Rows[0]["变幻日期"].ToString());
                paraArray[4] = new ReportParameter("备注", ds.Tables[0].Rows[0]["备注"].ToString());
                paraArray[5] = new ReportParameter("电话", FormMain.SystemParameter.CompanyTel);
                paraArray[6] = new ReportParameter("地址", FormMain.SystemParameter.CompanyAddress);
                ClassLibraryUserInfo.ClassUserInfo UserInfo = new ClassLibraryUserInfo.ClassUserInfo(FormMain.SystemParameter.UserInfoString);
                paraArray[7] = new ReportParameter("制单人", UserInfo.StaffName);
                paraArray[8] = new ReportParameter("经手人", ds.Tables[0].Rows[0]["经手人"].ToString());
                paraArray[9] = new ReportParameter("单类型", "");

                localReport.SetParameters(paraArray);

                DS.DataSetBHD showDS = new DS.DataSetBHD();

                for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                {
                    // Rows without a 商品内码 are skipped, so a header-only result binds an empty
                    // table and shows just the bill header.
                    if (ds.Tables[0].Rows[i]["商品内码"] != (object)System.DBNull.Value)
                    {
                        DataRow newDataRow = showDS.Tables[0].NewRow();
                        // Copying follows DataSetBHD's column names. Each must exist in the server
                        // table, or the name lookup throws.
                        for (int j = 0; j < showDS.Tables[0].Columns.Count; j++)
                        {
                            newDataRow[showDS.Tables[0].Columns[j].ColumnName] = ds.Tables[0].Rows[i][showDS.Tables[0].Columns[j].ColumnName];
                        }
                        showDS.Tables[0].Rows.Add(newDataRow);
                    }
                }

                localReport.DataSources.Add(new ReportDataSource("DataSetBHD_商品变幻单详细信息", showDS.Tables[0]));
            }

            // The fallback has 9 parameters and leaves out 单类型. 单号 is the clicked number and 开单日期
            // the current time.
            if (tempBoolean != true)
            {
                ReportParameter[] paraArray = new ReportParameter[9];
                paraArray[0] = new ReportParameter("商户名", FormMain.SystemParameter.CompanyName);
                paraArray[1] = new ReportParameter("单号", paraValue);
                paraArray[2] = new ReportParameter("仓库", "");
                paraArray[3] = new ReportParameter("开单日期", System.DateTime.Now.ToString());
                paraArray[4] = new ReportParameter("备注", "");
                paraArray[5] = new ReportParameter("电话", FormMain.SystemParameter.CompanyTel);
                paraArray[6] = new ReportParameter("地址", FormMain.SystemParameter.CompanyAddress);
                ClassLibraryUserInfo.ClassUserInfo UserInfo = new ClassLibraryUserInfo.ClassUserInfo(FormMain.SystemParameter.UserInfoString);
                paraArray[7] = new ReportParameter("制单人", UserInfo.StaffName);
                paraArray[8] = new ReportParameter("经手人", "");

                localReport.SetParameters(paraArray);

                DS.DataSetBHD showDS = new DS.DataSetBHD();

                localReport.DataSources.Add(new ReportDataSource("DataSetBHD_商品变幻单详细信息", showDS.Tables[0]));

                MessageBox.Show(this, "错误代码：0712121600，加载详细信息失败。\n" + ErrorMessage, "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// Fills a drillthrough report with a SPJRD bill. On success it sets 15 parameters from the
        /// first row: 债务人 becomes the counterpart, with phone and address taken from the member or
        /// bargainer list. If the first row has a 商品内码, every row is copied into DataSetSPJRD. If
        /// the load fails or reports a message, blank parameters and an empty table are bound and
        /// the error is shown.
        /// </summary>
        private void drillToSPJRD(LocalReport localReport, string paraValue)
        {
            String ErrorMessage = "";
            DataSet ds = new DataSet();
            Boolean tempBoolean = false;
            Boolean daiWangQianDaiLaiBoolean = false;

            if (ClassReport.LoadSPJRDByID(FormMain.SystemParameter.ServerAddress, FormMain.SystemParameter.UserInfoString, paraValue, ref ds, ref ErrorMessage) && ErrorMessage == "")
            {
                tempBoolean = true;
                ReportParameter[] paraArray = new ReportParameter[15];
                paraArray[0] = new ReportParameter("商户名", FormMain.SystemParameter.CompanyName);
                // The (string) casts on 借入日期 and 债务人 require non-null string values; DBNull throws
                // InvalidCastException.
                paraArray[1] = new ReportParameter("开单日期", (string)ds.Tables[0].Rows[0]["借入日期"]);
                paraArray[2] = new ReportParameter("打印日期", DateTime.Now.ToShortDateString());
                paraArray[3] = new ReportParameter("往来单位名称", (string)ds.Tables[0].Rows[0]["债务人"]);
                String tempdh = "";

                // Same choice as in the sale bill: an all-digit 债务人 of at least 8 characters is
                // looked up as a member. daiWangQianDaiLaiBoolean records that, and it decides
                // below whether the mobile number is added to the phone.
                if ((FormMain.Bargainer.Load("%", "是", "%", "%", ref ErrorMessage)) && (FormMain.MemberBaseInfo.Load(ref ErrorMessage)))
                {
                    DataRow[] dr1 = null;

                    if (ds.Tables[0].Rows[0]["债务人"].ToString().Length >= 8)
                    {
                        if (ClassLibraryCommon.ClassData.IsValidNumber(ds.Tables[0].Rows[0]["债务人"].ToString()) == true)
                        {
                            dr1 = FormMain.MemberBaseInfo.MemberBaseInfoListDS.Tables[0].Select("往来单位名称='" + ds.Tables[0].Rows[0]["债务人"].ToString().Replace("'", "''") + "'");
                            daiWangQianDaiLaiBoolean = true;
                        }
                    }

                    if (daiWangQianDaiLaiBoolean != true)
                    {
                        dr1 = FormMain.Bargainer.BargainerListDS.Tables[0].Select("往来单位名称='" + ds.Tables[0].Rows[0]["债务人"].ToString().Replace("'", "''") + "'");
                    }

                    if (dr1.Length > 0)
                    {
                        if (daiWangQianDaiLaiBoolean == true) 
                        {
                            tempdh = "";
                            if (dr1[0]["联系电话"] != DBNull.Value)
                            {
                                tempdh = tempdh + dr1[0]["联系电话"].ToString() + " ";
                            }

                            if (dr1[0]["手机电话"] != DBNull.Value)
                            {
                                tempdh = tempdh + dr1[0]["手机电话"].ToString();
                            }
                            // For members, the landline and mobile are joined with a space, as in
                            // drillToManageSaleBill. Bargainers get only 联系电话.
                            paraArray[4] = new ReportParameter("往来单位电话", (string)tempdh);
                        }
                        else
                        {
                            if (dr1[0]["联系电话"] == DBNull.Value)
                            {
                                paraArray[4] = new ReportParameter("往来单位电话", "");
                            }
                            else
                            {
                                paraArray[4] = new ReportParameter("往来单位电话", (string)dr1[0]["联系电话"]);
                            }
                        }

                        if (dr1[0]["邮政地址"] == DBNull.Value)
                        {
                            paraArray[5] = new ReportParameter("往来单位地址", "");
                        }
                        else
                        {
                            paraArray[5] = new ReportParameter("往来单位地址", (string)dr1[0]["邮政地址"]);
                        }
                    }
                    else
                    {
                        paraArray[4] = new ReportParameter("往来单位电话", "");
                        paraArray[5] = new ReportParameter("往来单位地址", "");
                    }
                }
                else
                {
                    paraArray[4] = new ReportParameter("往来单位电话", "");
                    paraArray[5] = new ReportParameter("往来单位地址", "");
                }

                // A valid total is shown through ClassData.MoneyFormat next to its capitalised
                // form; anything else shows 0.00 with an empty capitalised text.
                String tempStr = ds.Tables[0].Rows[0]["总金额"].ToString();

                if (ClassLibraryCommon.ClassData.IsValidNumber(tempStr))
                {
                    paraArray[6] = new ReportParameter("金额大写", ClassLibraryCommon.Money.GetCnString(tempStr));
                    paraArray[7] = new ReportParameter("金额", ClassLibraryCommon.ClassData.MoneyFormat(tempStr));
                }
                else
                {
                    paraArray[6] = new ReportParameter("金额大写", "");
                    paraArray[7] = new ReportParameter("金额", "0.00");
                }

                paraArray[8] = new ReportParameter("备注", (string)ds.Tables[0].Rows[0]["备注"]);
                paraArray[9] = new ReportParameter("电话", FormMain.SystemParameter.CompanyTel);
                paraArray[10] = new ReportParameter("地址", FormMain.SystemParameter.CompanyAddress);
                ClassLibraryUserInfo.ClassUserInfo UserInfo = new ClassLibraryUserInfo.ClassUserInfo(FormMain.SystemParameter.UserInfoString);
                paraArray[11] = new ReportParameter("制单人", UserInfo.StaffName);
                paraArray[12] = new ReportParameter("经手人", (string)ds.Tables[0].Rows[0]["经手人"]);
                paraArray[13] = new ReportParameter("单号", paraValue);
                paraArray[14] = new ReportParameter("单类型", "");

                localReport.SetParameters(paraArray);

                DS.DataSetSPJRD showDS = new DS.DataSetSPJRD();

                // Only the first row's 商品内码 is checked. If it is present, every row is copied
                // column by column into the typed table; if not, the table stays empty.
                if (ds.Tables[0].Rows[0]["商品内码"] != DBNull.Value)
                {
                    for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                    {
                        DataRow newDataRow = showDS.Tables[0].NewRow();
                        for (int j = 0; j < showDS.Tables[0].Columns.Count; j++)
                        {
                            newDataRow[showDS.Tables[0].Columns[j].ColumnName] = ds.Tables[0].Rows[i][showDS.Tables[0].Columns[j].ColumnName];
                        }
                        showDS.Tables[0].Rows.Add(newDataRow);
                    }
                }

                // Clearing before adding leaves the drilled report with the SPJRD source only,
                // named to match its report definition.
                localReport.DataSources.Clear();
                localReport.DataSources.Add(new ReportDataSource("DataSetSPJRD_商品借入单详细信息", showDS.Tables[0]));
            }

            // The fallback keeps the clicked bill number and the current time so the blank bill
            // still shows which bill was asked for. The message includes the loader's text.
            if (tempBoolean != true)
            {
                ReportParameter[] paraArray = new ReportParameter[15];
                paraArray[0] = new ReportParameter("商户名", FormMain.SystemParameter.CompanyName);
                paraArray[1] = new ReportParameter("开单日期", System.DateTime.Now.ToString());
                paraArray[2] = new ReportParameter("打印日期", DateTime.Now.ToShortDateString());
                paraArray[3] = new ReportParameter("往来单位名称", "");
                paraArray[4] = new ReportParameter("往来单位电话", "");
                paraArray[5] = new ReportParameter("往来单位地址", "");
                paraArray[6] = new ReportParameter("金额大写", "");
                paraArray[7] = new ReportParameter("金额", "0.00");
                paraArray[8] = new ReportParameter("备注", "");
                paraArray[9] = new ReportParameter("电话", FormMain.SystemParameter.CompanyTel);
                paraArray[10] = new ReportParameter("地址", FormMain.SystemParameter.CompanyAddress);
                ClassLibraryUserInfo.ClassUserInfo UserInfo = new ClassLibraryUserInfo.ClassUserInfo(FormMain.SystemParameter.UserInfoString);
                paraArray[11] = new ReportParameter("制单人", UserInfo.StaffName);
                paraArray[12] = new ReportParameter("经手人", "");
                paraArray[13] = new ReportParameter("单号", paraValue);
                paraArray[14] = new ReportParameter("单类型", "");

                localReport.SetParameters(paraArray);

                DS.DataSetSPJRD showDS = new DS.DataSetSPJRD();

                localReport.DataSources.Clear();
                localReport.DataSources.Add(new ReportDataSource("DataSetSPJRD_商品借入单详细信息", showDS.Tables[0]));

                MessageBox.Show(this, "错误代码：0712121601，加载详细信息失败。\n" + ErrorMessage, "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// Same flow as drillToSPJRD for a SPHCD bill loaded by LoadSPHCDByID. 还出日期 is the bill
        /// date, DataSetSPHCD holds the rows, and a failure shows its own error code.
        /// </summary>
        private void drillToSPHCD(LocalReport localReport, string paraValue)
        {
            String ErrorMessage = "";
            DataSet ds = new DataSet();
            Boolean tempBoolean = false;
            Boolean daiWangQianDaiLaiBoolean = false;

            if (ClassReport.LoadSPHCDByID(FormMain.SystemParameter.ServerAddress, FormMain.SystemParameter.UserInfoString, paraValue, ref ds, ref ErrorMessage) && ErrorMessage == "")
            {
                tempBoolean = true;
                ReportParameter[] paraArray = new ReportParameter[15];
                paraArray[0] = new ReportParameter("商户名", FormMain.SystemParameter.CompanyName);
                paraArray[1] = new ReportParameter("开单日期", (string)ds.Tables[0].Rows[0]["还出日期"]);
                paraArray[2] = new ReportParameter("打印日期", DateTime.Now.ToShortDateString());
                paraArray[3] = new ReportParameter("往来单位名称", (string)ds.Tables[0].Rows[0]["债务人"]);
                String tempdh = "";

                // The member or bargainer choice and the phone rules are the same as in
                // drillToSPJRD. If either list load fails, both contact fields are blank.
                if ((FormMain.Bargainer.Load("%", "是", "%", "%", ref ErrorMessage)) && (FormMain.MemberBaseInfo.Load(ref ErrorMessage)))
                {
                    DataRow[] dr1 = null;

                    if (ds.Tables[0].Rows[0]["债务人"].ToString().Length >= 8)
                    {
                        if (ClassLibraryCommon.ClassData.IsValidNumber(ds.Tables[0].Rows[0]["债务人"].ToString()) == true)
                        {
                            dr1 = FormMain.MemberBaseInfo.MemberBaseInfoListDS.Tables[0].Select("往来单位名称='" + ds.Tables[0].Rows[0]["债务人"].ToString().Replace("'", "''") + "'");
                            daiWangQianDaiLaiBoolean = true;
                        }
                    }

                    if (daiWangQianDaiLaiBoolean != true)
                    {
                        dr1 = FormMain.Bargainer.BargainerListDS.Tables[0].Select("往来单位名称='" + ds.Tables[0].Rows[0]["债务人"].ToString().Replace("'", "''") + "'");
                    }

                    if (dr1.Length > 0)
                    {
                        if (daiWangQianDaiLaiBoolean == true)
                        {
                            tempdh = "";
                            if (dr1[0]["联系电话"] != DBNull.Value)
                            {
                                tempdh = tempdh + dr1[0]["联系电话"].ToString() + " ";
                            }

                            if (dr1[0]["手机电话"] != DBNull.Value)
                            {
                                tempdh = tempdh + dr1[0]["手机电话"].ToString();
                            }
                            paraArray[4] = new ReportParameter("往来单位电话", (string)tempdh);
                        }
                        else
                        {
                            if (dr1[0]["联系电话"] == DBNull.Value)
                            {
                                paraArray[4] = new ReportParameter("往来单位电话", "");
                            }
                            else
                            {
                                paraArray[4] = new ReportParameter("往来单位电话", (string)dr1[0]["联系电话"]);
                            }
                        }

                        if (dr1[0]["邮政地址"] == DBNull.Value)
                        {
                            paraArray[5] = new ReportParameter("往来单位地址", "");
                        }
                        else
                        {
                            paraArray[5] = new ReportParameter("往来单位地址", (string)dr1[0]["邮政地址"]);
                        }
                    }
                    else
                    {
                        paraArray[4] = new ReportParameter("往来单位电话", "");
                        paraArray[5] = new ReportParameter("往来单位地址", "");
                    }
                }
                else
                {
                    paraArray[4] = new ReportParameter("往来单位电话", "");
                    paraArray[5] = new ReportParameter("往来单位地址", "");
                }

                // The total is formatted with ClassData.MoneyFormat; an invalid one falls back to
                // 0.00 with an empty capitalised text.
                String tempStr = ds.Tables[0].Rows[0]["总金额"].ToString();

                if (ClassLibraryCommon.ClassData.IsValidNumber(tempStr))
                {
                    paraArray[6] = new ReportParameter("金额大写", ClassLibraryCommon.Money.GetCnString(tempStr));
                    paraArray[7] = new ReportParameter("金额", ClassLibraryCommon.ClassData.MoneyFormat(tempStr));
                }
                else
                {
                    paraArray[6] = new ReportParameter("金额大写", "");
                    paraArray[7] = new ReportParameter("金额", "0.00");
                }

                paraArray[8] = new ReportParameter("备注", (string)ds.Tables[0].Rows[0]["备注"]);
                paraArray[9] = new ReportParameter("电话", FormMain.SystemParameter.CompanyTel);
                paraArray[10] = new ReportParameter("地址", FormMain.SystemParameter.CompanyAddress);
                ClassLibraryUserInfo.ClassUserInfo UserInfo = new ClassLibraryUserInfo.ClassUserInfo(FormMain.SystemParameter.UserInfoString);
                paraArray[11] = new ReportParameter("制单人", UserInfo.StaffName);
                paraArray[12] = new ReportParameter("经手人", (string)ds.Tables[0].Rows[0]["经手人"]);
                paraArray[13] = new ReportParameter("单号", paraValue);
                paraArray[14] = new ReportParameter("单类型", "");

                localReport.SetParameters(paraArray);

                DS.DataSetSPHCD showDS = new DS.DataSetSPHCD();

                // Rows are copied only when the first row has a 商品内码. The copy follows
                // DataSetSPHCD's column names, which must exist in the server table.
                if (ds.Tables[0].Rows[0]["商品内码"] != DBNull.Value)
                {
                    for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                    {
                        DataRow newDataRow = showDS.Tables[0].NewRow();
                        for (int j = 0; j < showDS.Tables[0].Columns.Count; j++)
                        {
                            newDataRow[showDS.Tables[0].Columns[j].ColumnName] = ds.Tables[0].Rows[i][showDS.Tables[0].Columns[j].ColumnName];
                        }
                        showDS.Tables[0].Rows.Add(newDataRow);
                    }
                }

                localReport.DataSources.Clear();
                localReport.DataSources.Add(new ReportDataSource("DataSetSPHCD_商品还出单详细信息", showDS.Tables[0]));
            }

            // The fallback sets all 15 parameters, with blanks, the clicked number and the current
            // time, and binds an empty SPHCD table before the error is shown.
            if (tempBoolean != true)
            {
                ReportParameter[] paraArray = new ReportParameter[15];
                paraArray[0] = new ReportParameter("商户名", FormMain.SystemParameter.CompanyName);
                paraArray[1] = new ReportParameter("开单日期", System.DateTime.Now.ToString());
                paraArray[2] = new ReportParameter("打印日期", DateTime.Now.ToShortDateString());
                paraArray[3] = new ReportParameter("往来单位名称", "");
                paraArray[4] = new ReportParameter("往来单位电话", "");
                paraArray[5] = new ReportParameter("往来单位地址", "");
                paraArray[6] = new ReportParameter("金额大写", "");
                paraArray[7] = new ReportParameter("金额", "0.00");
                paraArray[8] = new ReportParameter("备注", "");
                paraArray[9] = new ReportParameter("电话", FormMain.SystemParameter.CompanyTel);
                paraArray[10] = new ReportParameter("地址", FormMain.SystemParameter.CompanyAddress);
                ClassLibraryUserInfo.ClassUserInfo UserInfo = new ClassLibraryUserInfo.ClassUserInfo(FormMain.SystemParameter.UserInfoString);
                paraArray[11] = new ReportParameter("制单人", UserInfo.StaffName);
                paraArray[12] = new ReportParameter("经手人", "");
                paraArray[13] = new ReportParameter("单号", paraValue);
                paraArray[14] = new ReportParameter("单类型", "");

                localReport.SetParameters(paraArray);

                DS.DataSetSPHCD showDS = new DS.DataSetSPHCD();

                localReport.DataSources.Clear();
                localReport.DataSources.Add(new ReportDataSource("DataSetSPHCD_商品还出单详细信息", showDS.Tables[0]));

                MessageBox.Show(this, "错误代码：0712121602，加载详细信息失败。\n" + ErrorMessage, "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// Same flow as drillToSPJRD for a SPJCD bill loaded by LoadSPJCDByID, with 借出日期 as the
        /// bill date and DataSetSPJCD holding the rows.
        /// </summary>
        private void drillToSPJCD(LocalReport localReport, string paraValue)
        {
            String ErrorMessage = "";
            DataSet ds = new DataSet();
            Boolean tempBoolean = false;
            Boolean daiWangQianDaiLaiBoolean = false;

            if (ClassReport.LoadSPJCDByID(FormMain.SystemParameter.ServerAddress, FormMain.SystemParameter.UserInfoString, paraValue, ref ds, ref ErrorMessage) && ErrorMessage == "")
            {
                tempBoolean = true;
                ReportParameter[] paraArray = new ReportParameter[15];
                paraArray[0] = new ReportParameter("商户名", FormMain.SystemParameter.CompanyName);
                paraArray[1] = new ReportParameter("开单日期", (string)ds.Tables[0].Rows[0]["借出日期"]);
                paraArray[2] = new ReportParameter("打印日期", DateTime.Now.ToShortDateString());
                paraArray[3] = new ReportParameter("往来单位名称", (string)ds.Tables[0].Rows[0]["债务人"]);
                String tempdh = "";

                // Contact lookup as in drillToSPJRD: an all-digit 债务人 of at least 8 characters
                // goes to the member list, anything else to the bargainer list.
                if ((FormMain.Bargainer.Load("%", "是", "%", "%", ref ErrorMessage)) && (FormMain.MemberBaseInfo.Load(ref ErrorMessage)))
                {
                    DataRow[] dr1 = null;

                    if (ds.Tables[0].Rows[0]["债务人"].ToString().Length >= 8)
                    {
                        if (ClassLibraryCommon.ClassData.IsValidNumber(ds.Tables[0].Rows[0]["债务人"].ToString()) == true)
                        {
                            dr1 = FormMain.MemberBaseInfo.MemberBaseInfoListDS.Tables[0].Select("往来单位名称='" + ds.Tables[0].Rows[0]["债务人"].ToString().Replace("'", "''") + "'");
                            daiWangQianDaiLaiBoolean = true;
                        }
                    }

                    if (daiWangQianDaiLaiBoolean != true)
                    {
                        dr1 = FormMain.Bargainer.BargainerListDS.Tables[0].Select("往来单位名称='" + ds.Tables[0].Rows[0]["债务人"].ToString().Replace("'", "''") + "'");
                    }

                    if (dr1.Length > 0)
                    {
                        if (daiWangQianDaiLaiBoolean == true)
                        {
                            tempdh = "";
                            if (dr1[0]["联系电话"] != DBNull.Value)
                            {
                                tempdh = tempdh + dr1[0]["联系电话"].ToString() + " ";
                            }

                            if (dr1[0]["手机电话"] != DBNull.Value)
                            {
                                tempdh = tempdh + dr1[0]["手机电话"].ToString();
                            }
                            paraArray[4] = new ReportParameter("往来单位电话", (string)tempdh);
                        }
                        else
                        {
                            if (dr1[0]["联系电话"] == DBNull.Value)
                            {
                                paraArray[4] = new ReportParameter("往来单位电话", "");
                            }
                            else
                            {
                                paraArray[4] = new ReportParameter("往来单位电话", (string)dr1[0]["联系电话"]);
                            }
                        }

                        if (dr1[0]["邮政地址"] == DBNull.Value)
                        {
                            paraArray[5] = new ReportParameter("往来单位地址", "");
                        }
                        else
                        {
                            paraArray[5] = new ReportParameter("往来单位地址", (string)dr1[0]["邮政地址"]);
                        }
                    }
                    else
                    {
                        paraArray[4] = new ReportParameter("往来单位电话", "");
                        paraArray[5] = new ReportParameter("往来单位地址", "");
                    }
                }
                else
                {
                    paraArray[4] = new ReportParameter("往来单位电话", "");
                    paraArray[5] = new ReportParameter("往来单位地址", "");
                }

                String tempStr = ds.Tables[0].Rows[0]["总金额"].ToString();

                if (ClassLibraryCommon.ClassData.IsValidNumber(tempStr))
                {
                    paraArray[6] = new ReportParameter("金额大写", ClassLibraryCommon.Money.GetCnString(tempStr));
                    paraArray[7] = new ReportParameter("金额", ClassLibraryCommon.ClassData.MoneyFormat(tempStr));
                }
                else
                {
                    paraArray[6] = new ReportParameter("金额大写", "");
                    paraArray[7] = new ReportParameter("金额", "0.00");
                }

                paraArray[8] = new ReportParameter("备注", (string)ds.Tables[0].Rows[0]["备注"]);
                paraArray[9] = new ReportParameter("电话", FormMain.SystemParameter.CompanyTel);
                paraArray[10] = new ReportParameter("地址", FormMain.SystemParameter.CompanyAddress);
                ClassLibraryUserInfo.ClassUserInfo UserInfo = new ClassLibraryUserInfo.ClassUserInfo(FormMain.SystemParameter.UserInfoString);
                paraArray[11] = new ReportParameter("制单人", UserInfo.StaffName);
                paraArray[12] = new ReportParameter("经手人", (string)ds.Tables[0].Rows[0]["经手人"]);
                paraArray[13] = new ReportParameter("单号", paraValue);
                paraArray[14] = new ReportParameter("单类型", "");

                localReport.SetParameters(paraArray);

                DS.DataSetSPJCD showDS = new DS.DataSetSPJCD();

                // Rows are copied only when the first row has a 商品内码; otherwise the report gets an
                // empty SPJCD table under the same source name.
                if (ds.Tables[0].Rows[0]["商品内码"] != DBNull.Value)
                {
                    for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                    {
                        DataRow newDataRow = showDS.Tables[0].NewRow();
                        for (int j = 0; j < showDS.Tables[0].Columns.Count; j++)
                        {
                            newDataRow[showDS.Tables[0].Columns[j].ColumnName] = ds.Tables[0].Rows[i][showDS.Tables[0].Columns[j].ColumnName];
                        }
                        showDS.Tables[0].Rows.Add(newDataRow);
                    }
                }

                localReport.DataSources.Clear();
                localReport.DataSources.Add(new ReportDataSource("DataSetSPJCD_商品借出单详细信息", showDS.Tables[0]));
            }

            // The fallback page shows the clicked number with blank details, and the error
            // includes the loader's message.
            if (tempBoolean != true)
            {
                ReportParameter[] paraArray = new ReportParameter[15];
                paraArray[0] = new ReportParameter("商户名", FormMain.SystemParameter.CompanyName);
                paraArray[1] = new ReportParameter("开单日期", System.DateTime.Now.ToString());
                paraArray[2] = new ReportParameter("打印日期", DateTime.Now.ToShortDateString());
                paraArray[3] = new ReportParameter("往来单位名称", "");
                paraArray[4] = new ReportParameter("往来单位电话", "");
                paraArray[5] = new ReportParameter("往来单位地址", "");
                paraArray[6] = new ReportParameter("金额大写", "");
                paraArray[7] = new ReportParameter("金额", "0.00");
                paraArray[8] = new ReportParameter("备注", "");
                paraArray[9] = new ReportParameter("电话", FormMain.SystemParameter.CompanyTel);
                paraArray[10] = new ReportParameter("地址", FormMain.SystemParameter.CompanyAddress);
                ClassLibraryUserInfo.ClassUserInfo UserInfo = new ClassLibraryUserInfo.ClassUserInfo(FormMain.SystemParameter.UserInfoString);
                paraArray[11] = new ReportParameter("制单人", UserInfo.StaffName);
                paraArray[12] = new ReportParameter("经手人", "");
                paraArray[13] = new ReportParameter("单号", paraValue);
                paraArray[14] = new ReportParameter("单类型", "");

                localReport.SetParameters(paraArray);

                DS.DataSetSPJCD showDS = new DS.DataSetSPJCD();

                localReport.DataSources.Clear();
                localReport.DataSources.Add(new ReportDataSource("DataSetSPJCD_商品借出单详细信息", showDS.Tables[0]));

                MessageBox.Show(this, "错误代码：0712121603，加载详细信息失败。\n" + ErrorMessage, "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// Same flow as drillToSPJRD for a SPHRD bill loaded by LoadSPHRDByID, with 还入日期 as the
        /// bill date and DataSetSPHRD holding the rows.
        /// </summary>
        private void drillToSPHRD(LocalReport localReport, string paraValue)
        {
            String ErrorMessage = "";
            DataSet ds = new DataSet();
            Boolean tempBoolean = false;
            Boolean daiWangQianDaiLaiBoolean = false;

            if (ClassReport.LoadSPHRDByID(FormMain.SystemParameter.ServerAddress, FormMain.SystemParameter.UserInfoString, paraValue, ref ds, ref ErrorMessage) && ErrorMessage == "")
            {
                tempBoolean = true;
                ReportParameter[] paraArray = new ReportParameter[15];
                paraArray[0] = new ReportParameter("商户名", FormMain.SystemParameter.CompanyName);
                paraArray[1] = new ReportParameter("开单日期", (string)ds.Tables[0].Rows[0]["还入日期"]);
                paraArray[2] = new ReportParameter("打印日期", DateTime.Now.ToShortDateString());
                paraArray[3] = new ReportParameter("往来单位名称", (string)ds.Tables[0].Rows[0]["债务人"]);
                String tempdh = "";

                // Contact lookup as in drillToSPJRD, with the phone built from both numbers only
                // for members.
                if ((FormMain.Bargainer.Load("%", "是", "%", "%", ref ErrorMessage)) && (FormMain.MemberBaseInfo.Load(ref ErrorMessage)))
                {
                    DataRow[] dr1 = null;

                    if (ds.Tables[0].Rows[0]["债务人"].ToString().Length >= 8)
                    {
                        if (ClassLibraryCommon.ClassData.IsValidNumber(ds.Tables[0].Rows[0]["债务人"].ToString()) == true)
                        {
                            dr1 = FormMain.MemberBaseInfo.MemberBaseInfoListDS.Tables[0].Select("往来单位名称='" + ds.Tables[0].Rows[0]["债务人"].ToString().Replace("'", "''") + "'");
                            daiWangQianDaiLaiBoolean = true;
                        }
                    }

                    if (daiWangQianDaiLaiBoolean != true)
                    {
                        dr1 = FormMain.Bargainer.BargainerListDS.Tables[0].Select("往来单位名称='" + ds.Tables[0].Rows[0]["债务人"].ToString().Replace("'", "''") + "'");
                    }

                    if (dr1.Length > 0)
                    {
                        if (daiWangQianDaiLaiBoolean == true)
                        {
                            tempdh = "";
                            if (dr1[0]["联系电话"] != DBNull.Value)
                            {
                                tempdh = tempdh + dr1[0]["联系电话"].ToString() + " ";
                            }

                            if (dr1[0]["手机电话"] != DBNull.Value)
                            {
                                tempdh = tempdh + dr1[0]["手机电话"].ToString();
                            }
                            paraArray[4] = new ReportParameter("往来单位电话", (string)tempdh);
                        }
                        else
                        {
                            if (dr1[0]["联系电话"] == DBNull.Value)
                            {
                                paraArray[4] = new ReportParameter("往来单位电话", "");
                            }
                            else
                            {
                                paraArray[4] = new ReportParameter("往来单位电话", (string)dr1[0]["联系电话"]);
                            }
                        }

                        if (dr1[0]["邮政地址"] == DBNull.Value)
                        {
                            paraArray[5] = new ReportParameter("往来单位地址", "");
                        }
                        else
                        {
                            paraArray[5] = new ReportParameter("往来单位地址", (string)dr1[0]["邮政地址"]);
                        }
                    }
                    else
                    {
                        paraArray[4] = new ReportParameter("往来单位电话", "");
                        paraArray[5] = new ReportParameter("往来单位地址", "");
                    }
                }
                else
                {
                    paraArray[4] = new ReportParameter("往来单位电话", "");
                    paraArray[5] = new ReportParameter("往来单位地址", "");
                }

                String tempStr = ds.Tables[0].Rows[0]["总金额"].ToString();

                if (ClassLibraryCommon.ClassData.IsValidNumber(tempStr))
                {
                    paraArray[6] = new ReportParameter("金额大写", ClassLibraryCommon.Money.GetCnString(tempStr));
                    paraArray[7] = new ReportParameter("金额", ClassLibraryCommon.ClassData.MoneyFormat(tempStr));
                }
                else
                {
                    paraArray[6] = new ReportParameter("金额大写", "");
                    paraArray[7] = new ReportParameter("金额", "0.00");
                }

                paraArray[8] = new ReportParameter("备注", (string)ds.Tables[0].Rows[0]["备注"]);
                paraArray[9] = new ReportParameter("电话", FormMain.SystemParameter.CompanyTel);
                paraArray[10] = new ReportParameter("地址", FormMain.SystemParameter.CompanyAddress);
                ClassLibraryUserInfo.ClassUserInfo UserInfo = new ClassLibraryUserInfo.ClassUserInfo(FormMain.SystemParameter.UserInfoString);
                paraArray[11] = new ReportParameter("制单人", UserInfo.StaffName);
                paraArray[12] = new ReportParameter("经手人", (string)ds.Tables[0].Rows[0]["经手人"]);
                paraArray[13] = new ReportParameter("单号", paraValue);
                paraArray[14] = new ReportParameter("单类型", "");

                localReport.SetParameters(paraArray);

                DS.DataSetSPHRD showDS = new DS.DataSetSPHRD();

                // Rows are copied only when the first row has a 商品内码, following DataSetSPHRD's
                // column names.
                if (ds.Tables[0].Rows[0]["商品内码"] != DBNull.Value)
                {
                    for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                    {
                        DataRow newDataRow = showDS.Tables[0].NewRow();
                        for (int j = 0; j < showDS.Tables[0].Columns.Count; j++)
                        {
                            newDataRow[showDS.Tables[0].Columns[j].ColumnName] = ds.Tables[0].Rows[i][showDS.Tables[0].Columns[j].ColumnName];
                        }
                        showDS.Tables[0].Rows.Add(newDataRow);
                    }
                }

                localReport.DataSources.Clear();
                localReport.DataSources.Add(new ReportDataSource("DataSetSPHRD_商品还入单详细信息", showDS.Tables[0]));
            }

            // The fallback sets blank parameters and an empty SPHRD table, then shows the error
            // with the loader's message.
            if (tempBoolean != true)
            {
                ReportParameter[] paraArray = new ReportParameter[15];
                paraArray[0] = new ReportParameter("商户名", FormMain.SystemParameter.CompanyName);
                paraArray[1] = new ReportParameter("开单日期", System.DateTime.Now.ToString());
                paraArray[2] = new ReportParameter("打印日期", DateTime.Now.ToShortDateString());
                paraArray[3] = new ReportParameter("往来单位名称", "");
                paraArray[4] = new ReportParameter("往来单位电话", "");
                paraArray[5] = new ReportParameter("往来单位地址", "");
                paraArray[6] = new ReportParameter("金额大写", "");
                paraArray[7] = new ReportParameter("金额", "0.00");
                paraArray[8] = new ReportParameter("备注", "");
                paraArray[9] = new ReportParameter("电话", FormMain.SystemParameter.CompanyTel);
                paraArray[10] = new ReportParameter("地址", FormMain.SystemParameter.CompanyAddress);
                ClassLibraryUserInfo.ClassUserInfo UserInfo = new ClassLibraryUserInfo.ClassUserInfo(FormMain.SystemParameter.UserInfoString);
                paraArray[11] = new ReportParameter("制单人", UserInfo.StaffName);
                paraArray[12] = new ReportParameter("经手人", "");
                paraArray[13] = new ReportParameter("单号", paraValue);
                paraArray[14] = new ReportParameter("单类型", "");

                localReport.SetParameters(paraArray);

                DS.DataSetSPHRD showDS = new DS.DataSetSPHRD();

                localReport.DataSources.Clear();
                localReport.DataSources.Add(new ReportDataSource("DataSetSPHRD_商品还入单详细信息", showDS.Tables[0]));

                MessageBox.Show(this, "错误代码：0712121604，加载详细信息失败。\n" + ErrorMessage, "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// Fills a drillthrough report with a ZPD (member gift) bill. A successful load with rows
        /// sets 14 parameters from the first row, with member, points and warehouse, and copies the
        /// item rows into DataSetMemberPresent. A successful load with no rows sets zero-point
        /// blanks. A failed load sets blank parameters and shows an error without the loader's
        /// text.
        /// </summary>
        private void drillToZPD(LocalReport localReport, string paraValue)
        {
            String ErrorMessage = "";
            DataSet ds = new DataSet();
            Boolean tempBoolean = false;

            // Success needs the loader to return true with ErrorMessage still empty. Unlike the
            // other bill types, an empty result is handled inside the success branch.
            if (ClassReport.LoadMemberPresentBillBYID(FormMain.SystemParameter.ServerAddress, FormMain.SystemParameter.UserInfoString, paraValue, ref ds, ref ErrorMessage) && ErrorMessage == "")
            {
                tempBoolean = true;
                if (ds.Tables[0].Rows.Count >= 1)
                {
                    ReportParameter[] paraArray = new ReportParameter[14];
                    paraArray[0] = new ReportParameter("商户名", FormMain.SystemParameter.CompanyName);
                    paraArray[1] = new ReportParameter("开单日期", ds.Tables[0].Rows[0]["赠送日期"].ToString());
                    paraArray[2] = new ReportParameter("会员ID", ds.Tables[0].Rows[0]["会员编号"].ToString());
                    paraArray[3] = new ReportParameter("会员姓名", ds.Tables[0].Rows[0]["会员姓名"].ToString());
                    paraArray[4] = new ReportParameter("会员等级", ds.Tables[0].Rows[0]["当前等级"].ToString());
                    paraArray[5] = new ReportParameter("仓库", ds.Tables[0].Rows[0]["仓库"].ToString());
                    paraArray[6] = new ReportParameter("可用积分", ds.Tables[0].Rows[0]["当前可用积分"].ToString());
                    paraArray[7] = new ReportParameter("抵扣积分", ds.Tables[0].Rows[0]["抵扣积分总数"].ToString());
                    paraArray[8] = new ReportParameter("电话", FormMain.SystemParameter.CompanyTel);
                    paraArray[9] = new ReportParameter("地址", FormMain.SystemParameter.CompanyAddress);
                    ClassLibraryUserInfo.ClassUserInfo UserInfo = new ClassLibraryUserInfo.ClassUserInfo(FormMain.SystemParameter.UserInfoString);
                    paraArray[10] = new ReportParameter("制单人", UserInfo.StaffName);
                    paraArray[11] = new ReportParameter("经手人", ds.Tables[0].Rows[0]["经手人"].ToString());
                    paraArray[12] = new ReportParameter("单号", paraValue);
                    paraArray[13] = new ReportParameter("备注", ds.Tables[0].Rows[0]["备注"].ToString());

                    localReport.SetParameters(paraArray);

                    DS.DataSetMemberPresent showDS = new DS.DataSetMemberPresent();

                    // Items are copied only when the first row has a 单内序号, so a bill with no item
                    // lines shows just its header.
                    if (ds.Tables[0].Rows[0]["单内序号"] != DBNull.Value)
                    {
                        for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                        {
                            DataRow newDataRow = showDS.Tables[0].NewRow();
                            newDataRow["用户编号"] = ds.Tables[0].Rows[i]["用户编号"];
                            newDataRow["赠品单编号"] = ds.Tables[0].Rows[i]["赠品单编号"];
                            newDataRow["单内序号"] = ds.Tables[0].Rows[i]["单内序号"];
                            newDataRow["商品名称"] = ds.Tables[0].Rows[i]["商品名称"];
                            newDataRow["计量单位"] = ds.Tables[0].Rows[i]["计量单位"];
                            newDataRow["单品抵扣积分"] = ds.Tables[0].Rows[i]["单品抵扣积分"];
                            newDataRow["数量"] = ds.Tables[0].Rows[i]["数量"];
                            newDataRow["抵扣积分小计"] = ds.Tables[0].Rows[i]["抵扣积分小计"];
                            showDS.Tables[0].Rows.Add(newDataRow);
                        }
                    }

                    localReport.DataSources.Add(new ReportDataSource("DataSetMemberPresent_会员赠品单详细信息", showDS.Tables[0]));
                }
                else
                {
                    // An empty result shows the clicked number with 0 points and no 制单人. The
                    // failure path below differs only in leaving the point fields empty.
                    ReportParameter[] paraArray = new ReportParameter[14];
                    paraArray[0] = new ReportParameter("商户名", FormMain.SystemParameter.CompanyName);
                    paraArray[1] = new ReportParameter("开单日期", System.DateTime.Now.ToString());
                    paraArray[2] = new ReportParameter("会员ID", "");
                    paraArray[3] = new ReportParameter("会员姓名", "");
                    paraArray[4] = new ReportParameter("会员等级", "");
                    paraArray[5] = new ReportParameter("仓库", "");
                    paraArray[6] = new ReportParameter("可用积分", "0");
                    paraArray[7] = new ReportParameter("抵扣积分", "0");
                    paraArray[8] = new ReportParameter("电话", FormMain.SystemParameter.CompanyTel);
                    paraArray[9] = new ReportParameter("地址", FormMain.SystemParameter.CompanyAddress);
                    paraArray[10] = new ReportParameter("制单人", "");
                    paraArray[11] = new ReportParameter("经手人", "");
                    paraArray[12] = new ReportParameter("单号", paraValue);
                    paraArray[13] = new ReportParameter("备注", "");
                    localReport.SetParameters(paraArray);
                    DS.DataSetMemberPresent showDS = new DS.DataSetMemberPresent();
                    localReport.DataSources.Add(new ReportDataSource("DataSetMemberPresent_会员赠品单详细信息", showDS.Tables[0]));
                }
            }

            // The failure message shows only the error code, not ErrorMessage, so the loader's
            // text is not displayed.
            if (tempBoolean != true)
            {
                ReportParameter[] paraArray = new ReportParameter[14];
                paraArray[0] = new ReportParameter("商户名", FormMain.SystemParameter.CompanyName);
                paraArray[1] = new ReportParameter("开单日期", System.DateTime.Now.ToString());
                paraArray[2] = new ReportParameter("会员ID", "");
                paraArray[3] = new ReportParameter("会员姓名", "");
                paraArray[4] = new ReportParameter("会员等级", "");
                paraArray[5] = new ReportParameter("仓库", "");
                paraArray[6] = new ReportParameter("可用积分", "");
                paraArray[7] = new ReportParameter("抵扣积分", "");
                paraArray[8] = new ReportParameter("电话", FormMain.SystemParameter.CompanyTel);
                paraArray[9] = new ReportParameter("地址", FormMain.SystemParameter.CompanyAddress);
                paraArray[10] = new ReportParameter("制单人", "");
                paraArray[11] = new ReportParameter("经手人", "");
                paraArray[12] = new ReportParameter("单号", paraValue);
                paraArray[13] = new ReportParameter("备注", "");

                localReport.SetParameters(paraArray);

                DS.DataSetMemberPresent showDS = new DS.DataSetMemberPresent();

                localReport.DataSources.Add(new ReportDataSource("DataSetMemberPresent_会员赠品单详细信息", showDS.Tables[0]));

                MessageBox.Show(this, "错误代码：0712261001，加载赠品单详细信息失败！\n", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// Fills a drillthrough report with a PDD (stock-taking) bill in 查看 (view) mode. On success
        /// it copies each row into DataSetStockTaking and numbers the items within each category.
        /// If the load fails or reports a message, it sets parameters with blank warehouse, date
        /// and handler and binds an empty table. No message is shown in that case.
        /// </summary>
        private void drillToPDD(LocalReport localReport, string paraValue)
        {
            String ErrorMessage = "";
            DataSet ds = new DataSet();
            Boolean tempBoolean = false;

            if (ClassReport.LoadPDDByID(FormMain.SystemParameter.ServerAddress, FormMain.SystemParameter.UserInfoString, paraValue, ref ds, ref ErrorMessage) && ErrorMessage == "")
            {
                tempBoolean = true;
                ReportParameter[] paraArray = new ReportParameter[9];
                paraArray[0] = new ReportParameter("编制单位", FormMain.SystemParameter.CompanyName);
                ClassLibraryUserInfo.ClassUserInfo UserInfo = new ClassLibraryUserInfo.ClassUserInfo(FormMain.SystemParameter.UserInfoString);
                paraArray[1] = new ReportParameter("操作员", UserInfo.StaffName);
                // 盘点类型 is fixed to 查看 (view) for drillthrough.
                paraArray[2] = new ReportParameter("盘点类型", "查看");
                paraArray[3] = new ReportParameter("单号", paraValue);
                paraArray[4] = new ReportParameter("仓库", ds.Tables[0].Rows[0]["仓库"].ToString());
                paraArray[5] = new ReportParameter("盘点日期", ds.Tables[0].Rows[0]["盘点日期"].ToString());
                paraArray[6] = new ReportParameter("经手人", ds.Tables[0].Rows[0]["经手人"].ToString());
                paraArray[7] = new ReportParameter("电话", FormMain.SystemParameter.CompanyTel);
                paraArray[8] = new ReportParameter("地址", FormMain.SystemParameter.CompanyAddress);

                localReport.SetParameters(paraArray);

                DS.DataSetStockTaking showDS = new DS.DataSetStockTaking();

                int recordsCount = ds.Tables[0].Rows.Count;
                int serialNo = 1;
                string currentDistributionSupplierName = "";
                string distributionSupplierName = "";

                for (int i = 0; i < recordsCount; i++)
                {
                    DataRow newDataRow = showDS.Tables[0].NewRow();

                    // A row without a 商品内码 is still added, with blank text, 商品内码 0 and null
                    // quantities, so it keeps its place in the numbering below.
                    if (ds.Tables[0].Rows[i]["商品内码"] == DBNull.Value)
                    {
                        newDataRow["类别编号"] = "";
                        newDataRow["分类全称"] = "";
                        newDataRow["商品内码"] = 0;
                        newDataRow["商品名称"] = "";
                        newDataRow["账面数量"] = DBNull.Value;
                        newDataRow["盘点数量"] = DBNull.Value;
                        newDataRow["盈亏数量"] = DBNull.Value;
                    }
                    else
                    {
                        newDataRow["类别编号"] = ds.Tables[0].Rows[i]["类别编号"];
                        newDataRow["分类全称"] = ds.Tables[0].Rows[i]["分类全称"];
                        newDataRow["商品内码"] = ds.Tables[0].Rows[i]["商品内码"];
                        newDataRow["商品名称"] = ds.Tables[0].Rows[i]["商品名称"];
                        newDataRow["账面数量"] = ds.Tables[0].Rows[i]["账面数量"];
                        newDataRow["盘点数量"] = ds.Tables[0].Rows[i]["盘点数量"];
                        newDataRow["盈亏数量"] = ds.Tables[0].Rows[i]["盈亏数量"];
                    }

                    // The serial number restarts at 1 whenever 类别编号 changes from the row before.
                    // Categories 01, 01, 02, 02, 02 give 1, 2, 1, 2, 3, so the numbering relies on
                    // the server returning rows grouped by category.
                    distributionSupplierName = ds.Tables[0].Rows[i]["类别编号"].ToString();

                    if (currentDistributionSupplierName.Equals(distributionSupplierName) == true)
                    {
                        serialNo = serialNo + 1;
                    }
                    else
                    {
                        currentDistributionSupplierName = distributionSupplierName;
                        serialNo = 1;
                    }

                    newDataRow["商品序号"] = serialNo;
                    showDS.Tables[0].Rows.Add(newDataRow);
                }

                localReport.DataSources.Add(new ReportDataSource("DataSetStockTaking_商品盘点表信息", showDS.Tables[0]));
            }

            // The fallback still shows the operator and the clicked number but binds an empty
            // table. It gives no message, so a failed load simply shows a blank stock-taking
            // sheet.
            if (tempBoolean != true)
            {
                ReportParameter[] paraArray = new ReportParameter[9];
                paraArray[0] = new ReportParameter("编制单位", FormMain.SystemParameter.CompanyName);
                ClassLibraryUserInfo.ClassUserInfo UserInfo = new ClassLibraryUserInfo.ClassUserInfo(FormMain.SystemParameter.UserInfoString);
                paraArray[1] = new ReportParameter("操作员", UserInfo.StaffName);
                paraArray[2] = new ReportParameter("盘点类型", "查看");
                paraArray[3] = new ReportParameter("单号", paraValue);
                paraArray[4] = new ReportParameter("仓库", "");
                paraArray[5] = new ReportParameter("盘点日期", "");
                paraArray[6] = new ReportParameter("经手人", "");
                paraArray[7] = new ReportParameter("电话", FormMain.SystemParameter.CompanyTel);
                paraArray[8] = new ReportParameter("地址", FormMain.SystemParameter.CompanyAddress);

                localReport.SetParameters(paraArray);

                DS.DataSetStockTaking showDS = new DS.DataSetStockTaking();

                localReport.DataSources.Add(new ReportDataSource("DataSetStockTaking_商品盘点表信息", showDS.Tables[0]));
            }
        }

        /// <summary>
        /// Fills a drillthrough report with a DBD (transfer) bill. On success it sets 10
        /// parameters, including both warehouses and a total summed over the rows, and copies the
        /// rows into DataSetDBD when the first row has a 商品内码. Otherwise it sets fallback
        /// parameters with a zero total and shows the error with the loader's message.
        /// </summary>
        private void drillToDBD(LocalReport localReport, string paraValue)
        {
            String ErrorMessage = "";
            DataSet ds = new DataSet();
            Boolean tempBoolean = false;

            if (ClassReport.LoadDBDByID(FormMain.SystemParameter.ServerAddress, FormMain.SystemParameter.UserInfoString, paraValue, ref ds, ref ErrorMessage) && ErrorMessage == "")
            {
                tempBoolean = true;
                ReportParameter[] paraArray = new ReportParameter[10];
                paraArray[0] = new ReportParameter("商号名称", FormMain.SystemParameter.CompanyName);
                paraArray[1] = new ReportParameter("开单日期", ds.Tables[0].Rows[0]["调拨日期"].ToString());
                paraArray[2] = new ReportParameter("打印日期", System.DateTime.Now.ToString("yyyy-MM-dd"));
                paraArray[3] = new ReportParameter("调出仓库", ds.Tables[0].Rows[0]["调出仓库"].ToString());
                paraArray[4] = new ReportParameter("调入仓库", ds.Tables[0].Rows[0]["调入仓库"].ToString());
                decimal diaoboje = 0;
                for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                {
                    // The null test looks at the column at position 8, but the value is read by
                    // the name 调拨金额. The server's column order therefore decides which rows are
                    // skipped before decimal.Parse. Example: amounts 30 and 20 with one null sum
                    // to 50.
                    if (ds.Tables[0].Rows[i][8] != (object)System.DBNull.Value)
                    {
                        diaoboje = diaoboje + decimal.Parse(ds.Tables[0].Rows[i]["调拨金额"].ToString());
                    }
                }
                // A total of 0 shows 零 as its capitalised text instead of calling GetCnString. Any
                // other total, negative included, goes through GetCnString.
                if (diaoboje != 0)
                {
                    paraArray[5] = new ReportParameter("金额大写", ClassLibraryCommon.Money.GetCnString(diaoboje.ToString()));
                    paraArray[6] = new ReportParameter("金额", diaoboje.ToString());
                }
                else
                {
                    paraArray[5] = new ReportParameter("金额大写", "零");
                    paraArray[6] = new ReportParameter("金额", "0");
                }
                ClassLibraryUserInfo.ClassUserInfo UserInfo = new ClassLibraryUserInfo.ClassUserInfo(FormMain.SystemParameter.UserInfoString);
                paraArray[7] = new ReportParameter("制单人", UserInfo.StaffName);
                // The (string) cast on 经手人 requires a non-null string; DBNull throws
                // InvalidCastException.
                paraArray[8] = new ReportParameter("经手人", (string)ds.Tables[0].Rows[0]["经手人"]);
                paraArray[9] = new ReportParameter("单号", paraValue);

                localReport.SetParameters(paraArray);

                DS.DataSetDBD showDS = new DS.DataSetDBD();

                // Rows are copied only when the first row has a 商品内码, following DataSetDBD's
                // column names.
                if (ds.Tables[0].Rows[0]["商品内码"] != DBNull.Value)
                {
                    for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                    {
                        DataRow newDataRow = showDS.Tables[0].NewRow();
                        for (int j = 0; j < showDS.Tables[0].Columns.Count; j++)
                        {
                            newDataRow[showDS.Tables[0].Columns[j].ColumnName] = ds.Tables[0].Rows[i][showDS.Tables[0].Columns[j].ColumnName];
                        }
                        showDS.Tables[0].Rows.Add(newDataRow);
                    }
                }

                localReport.DataSources.Add(new ReportDataSource("DataSetDBD_调拨单详细信息", showDS.Tables[0]));
            }

            // Both dates in the fallback are today's date in yyyy-MM-dd, and the total is 0 with 零
            // as its capitalised text.
            if (tempBoolean != true)
            {
                ReportParameter[] paraArray = new ReportParameter[10];
                paraArray[0] = new ReportParameter("商号名称", FormMain.SystemParameter.CompanyName);
                paraArray[1] = new ReportParameter("开单日期", System.DateTime.Now.ToString("yyyy-MM-dd"));
                paraArray[2] = new ReportParameter("打印日期", System.DateTime.Now.ToString("yyyy-MM-dd"));
                paraArray[3] = new ReportParameter("调出仓库", "");
                paraArray[4] = new ReportParameter("调入仓库", "");
                paraArray[5] = new ReportParameter("金额大写","零");
                paraArray[6] = new ReportParameter("金额", "0");
                ClassLibraryUserInfo.ClassUserInfo UserInfo = new ClassLibraryUserInfo.ClassUserInfo(FormMain.SystemParameter.UserInfoString);
                paraArray[7] = new ReportParameter("制单人", UserInfo.StaffName);
                paraArray[8] = new ReportParameter("经手人", "");
                paraArray[9] = new ReportParameter("单号", paraValue);

                localReport.SetParameters(paraArray);

                DS.DataSetDBD showDS = new DS.DataSetDBD();

                localReport.DataSources.Add(new ReportDataSource("DataSetDBD_调拨单详细信息", showDS.Tables[0]));

                MessageBox.Show(this, "错误代码：0712221507，加载调拨单详细信息失败。\n" + ErrorMessage, "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// Fills a drillthrough report with a YKD (gain/loss) bill loaded by LoadPALByIDLQP. On
        /// success it sets 10 parameters from the first row and copies the rows into DataSetPAL
        /// when the first row has a 商品名称. Otherwise it sets blank parameters with the clicked
        /// number and shows the error with the loader's message.
        /// </summary>
        private void drillToYKD(LocalReport localReport, string paraValue)
        {
            String ErrorMessage = "";
            DataSet ds = new DataSet();
            Boolean tempBoolean = false;

            if (ClassReport.LoadPALByIDLQP(FormMain.SystemParameter.ServerAddress, FormMain.SystemParameter.UserInfoString, paraValue, ref ds, ref ErrorMessage) && ErrorMessage == "")
            {
                tempBoolean = true;
                ReportParameter[] paraArray = new ReportParameter[10];
                paraArray[0] = new ReportParameter("商户名", FormMain.SystemParameter.CompanyName);
                paraArray[1] = new ReportParameter("开单日期", ds.Tables[0].Rows[0]["日期"].ToString());
                paraArray[2] = new ReportParameter("打印日期", System.DateTime.Now.ToString("yyyy-MM-dd"));
                paraArray[3] = new ReportParameter("仓库", ds.Tables[0].Rows[0]["仓库"].ToString());
                paraArray[4] = new ReportParameter("说明", ds.Tables[0].Rows[0]["说明"].ToString());
                paraArray[5] = new ReportParameter("电话", FormMain.SystemParameter.CompanyTel);
                paraArray[6] = new ReportParameter("地址", FormMain.SystemParameter.CompanyAddress);
                ClassLibraryUserInfo.ClassUserInfo UserInfo = new ClassLibraryUserInfo.ClassUserInfo(FormMain.SystemParameter.UserInfoString);
                paraArray[7] = new ReportParameter("制单人", UserInfo.StaffName);
                // The (string) cast on 经手人 requires a non-null string; the other header fields go
                // through ToString, which turns DBNull into an empty string.
                paraArray[8] = new ReportParameter("经手人", (string)ds.Tables[0].Rows[0]["经手人"]);
                paraArray[9] = new ReportParameter("单号", paraValue);

                localReport.SetParameters(paraArray);

                DS.DataSetPAL showDS = new DS.DataSetPAL();

                // This method checks 商品名称 rather than 商品内码 before copying, so the first row's name
                // decides whether any items are shown.
                if (ds.Tables[0].Rows[0]["商品名称"] != DBNull.Value)
                {
                    for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                    {
                        DataRow newDataRow = showDS.Tables[0].NewRow();
                        for (int j = 0; j < showDS.Tables[0].Columns.Count; j++)
                        {
                            newDataRow[showDS.Tables[0].Columns[j].ColumnName] = ds.Tables[0].Rows[i][showDS.Tables[0].Columns[j].ColumnName];
                        }
                        showDS.Tables[0].Rows.Add(newDataRow);
                    }
                }

                localReport.DataSources.Add(new ReportDataSource("DataSetPAL_商品盈亏单详细信息", showDS.Tables[0]));
            }

            // The fallback uses the current time for 开单日期 and today's date for 打印日期, binds an
            // empty PAL table and shows the error code with the loader's message.
            if (tempBoolean != true)
            {
                ReportParameter[] paraArray = new ReportParameter[10];
                paraArray[0] = new ReportParameter("商户名", FormMain.SystemParameter.CompanyName);
                paraArray[1] = new ReportParameter("开单日期", System.DateTime.Now.ToString());
                paraArray[2] = new ReportParameter("打印日期", System.DateTime.Now.ToString("yyyy-MM-dd"));
                paraArray[3] = new ReportParameter("仓库", "");
                paraArray[4] = new ReportParameter("说明", "");
                paraArray[5] = new ReportParameter("电话", FormMain.SystemParameter.CompanyTel);
                paraArray[6] = new ReportParameter("地址", FormMain.SystemParameter.CompanyAddress);
                ClassLibraryUserInfo.ClassUserInfo UserInfo = new ClassLibraryUserInfo.ClassUserInfo(FormMain.SystemParameter.UserInfoString);
                paraArray[7] = new ReportParameter("制单人", UserInfo.StaffName);
                paraArray[8] = new ReportParameter("经手人", "");
                paraArray[9] = new ReportParameter("单号", paraValue);

                localReport.SetParameters(paraArray);

                DS.DataSetPAL showDS = new DS.DataSetPAL();

                localReport.DataSources.Add(new ReportDataSource("DataSetPAL_商品盈亏单详细信息",  showDS.Tables[0]));

                MessageBox.Show(this, "错误代码：0712221418，加载商品盈亏单详细信息失败。\n" + ErrorMessage, "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }
        
        /// <summary>
        /// Runs when the user goes back from a drilled page. It lowers drillDeep to the previous
        /// level and re-lays out the form, so the viewer returns to that level's width. The HVState
        /// slot of the level being left is kept and is overwritten by the next drillthrough to that
        /// depth.
        /// </summary>
        private void reportViewer_Back(object sender, BackEventArgs e)
        {
            drillDeep = drillDeep - 1;
            setposition();
        }

        /// <summary>
        /// Opens the tree chooser and takes the returned ID as the current merchandise. On an empty
        /// ErrorMessage it shows the merchandise's display name and marks the state 有效. Otherwise
        /// it marks the state 无效 and shows the error.
        /// </summary>
        private void buttonSelectMerchandise_Click(object sender, EventArgs e)
        {
            string ErrorMessage = "";
            operatingMerchandiseID = this.ChooseMerchandiseInTree(this.DefaultCategory, ref ErrorMessage);
            if (ErrorMessage == "")
            {
                // Setting Text raises TextChanged, which sets the state to 尚未检查. The 有效 assignment
                // must come after it, or the next Leave would look the name up again.
                textBoxMerchandiseShortName.Text = FormMain.MerchandiseInfo.GetMerchandiseShowName(operatingMerchandiseID);
                merchandiseNameState = "有效";
            }
            else
            {
                merchandiseNameState = "无效";
                MessageBox.Show(this, ErrorMessage, "选择商品失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// 在树形商品目录图下选择商品
        /// </summary>
        /// <param name="DefaultCategoryName">默认类型名称</param>
        /// <param name="ErrorMessage">错误信息</param>
        /// <returns>商品内码</returns>
        private string ChooseMerchandiseInTree(string DefaultCategoryName, ref string ErrorMessage)
        {
            String returnStr = "";

            // The dialog opens modally on DefaultCategoryName with an empty second argument, and
            // this method waits until it closes.
            FormChooseMerchandiseInTree MerchandiseInTreeForm = new FormChooseMerchandiseInTree(DefaultCategoryName, "");
            MerchandiseInTreeForm.ShowDialog(this);
            // The chosen ID is read from the shared FormMain.ChoosedMerchandiseID after the dialog
            // closes and is trimmed. ErrorMessage is left as the caller passed it.
            returnStr = FormMain.ChoosedMerchandiseID.Trim();
            // Dispose is called explicitly because a form shown with ShowDialog is hidden, not
            // disposed, when it closes.
            MerchandiseInTreeForm.Dispose();

            return returnStr;
        }

        private void textMerchandise_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter moves focus to btPreview, which raises Leave on the text box, so typed text is
            // checked before the user previews.
            if (e.KeyCode == Keys.Enter)
            {
                this.btPreview.Focus();
            }
        }

        /// <summary>
        /// Looks up typed merchandise text when focus leaves the box. It is skipped when focus goes
        /// to btClose or the chooser button, or when the text has not changed since the last check.
        /// A valid name of up to 200 characters is resolved through the merchandise list to an ID
        /// and display name. An unknown name clears the ID and returns focus to the box, and an
        /// empty name only shows a warning.
        /// </summary>
        private void textMerchandise_Leave(object sender, EventArgs e)
        {
            string ErrorMessage = "";
            // Moving to btClose or the chooser button skips the check, so the user can close the
            // form or pick from the tree without being stopped by a message about half-typed text.
            if (this.ActiveControl != this.btClose && this.ActiveControl != this.buttonSelectMerchandise && merchandiseNameState == "尚未检查")
            {
                string NewName = textBoxMerchandiseShortName.Text.Trim();
                if (NewName != "")
                {
                    // CheckStringLength rejects names longer than 200 characters and fills
                    // ErrorMessage under the label 商品名称或编码, which the else branch below shows.
                    if (ClassLibraryCommon.ClassData.CheckStringLength(NewName, 200, "商品名称或编码", ref ErrorMessage))
                    {
                        ClassLibraryCommon.ClassWaitMessage WaitMessage = new ClassLibraryCommon.ClassWaitMessage("正在装载数据，请稍候......");
                        WaitMessage.Show();
                        if (FormMain.MerchandiseInfo.MerchandiseListLoad("是", ref ErrorMessage))
                        {
                            DataRow DefaultDataRow = FormMain.MerchandiseInfo.MerchandiseListDS.Tables[0].NewRow();
                            // MerchandiseListDecode resolves the typed name or code to a row of
                            // the loaded list. It returns null when nothing matches, which the
                            // next test handles.
                            DefaultDataRow = FormMain.MerchandiseInfo.MerchandiseListDecode(NewName);
                            WaitMessage.Hide();
                            if (DefaultDataRow != null)
                            {
                                operatingMerchandiseID = DefaultDataRow["商品内码"].ToString();
                                // As in buttonSelectMerchandise_Click, the display name is written
                                // before the state. The TextChanged that writing it raises resets
                                // the state, and 有效 then replaces that.
                                textBoxMerchandiseShortName.Text = FormMain.MerchandiseInfo.GetMerchandiseShowName(operatingMerchandiseID);
                                merchandiseNameState = "有效";
                            }
                            else
                            {
                                MessageBox.Show(this, "您输入的商品名称或编码无效，请核对后重新输入。",
                                    "商品名称或编码无效", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                // An invalid name clears the ID, so btPreview_Click will refuse to
                                // run. Selecting the text and refocusing lets the user retype it
                                // straight away.
                                merchandiseNameState = "无效";
                                operatingMerchandiseID = "";
                                textBoxMerchandiseShortName.SelectAll();
                                textBoxMerchandiseShortName.Focus();
                                return;
                            }
                        }
                        else
                        {
                            WaitMessage.Hide();
                            ErrorMessage = ErrorMessage + "错误代码：0507181030。" + "装载" + "商品" + "基本信息列表失败。" + "\n";
                            MessageBox.Show(this, ErrorMessage, "装载" + "商品" + "基本信息列表失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }
                    }
                    else
                    {
                        MessageBox.Show(this, ErrorMessage, "商品名称或编码无效", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        textBoxMerchandiseShortName.SelectAll();
                        textBoxMerchandiseShortName.Focus();
                    }
                }
                else
                {
                    // An empty box only shows a warning. The ID and state are left as they are,
                    // and btPreview_Click still refuses to run because the text is empty.
                    MessageBox.Show(this, "商品不能为空，请输入商品的名称或编码。", "商品名称或编码无效", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
        }

        private void textMerchandise_TextChanged(object sender, EventArgs e)
        {
            // Any edit, including one made by code, marks the text as unchecked, so the next Leave
            // looks it up unless a handler sets the state again afterwards.
            merchandiseNameState = "尚未检查";
        }
	}
}
