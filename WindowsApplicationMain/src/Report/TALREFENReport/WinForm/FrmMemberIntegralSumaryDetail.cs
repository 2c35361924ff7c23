/*
 * Runs a WinForms report window that shows member points detail for a chosen date range in an
 * embedded local ReportViewer and lets the user drill from a detail line into the underlying bill.
 * A query goes through btPreview_Click, which rebuilds the viewer's data binding, sets the header
 * parameters, calls loadData to fetch rows from the server into memberIntegralDetail, and calls
 * fillData to copy the rows that pass the two checkboxes into showDS, which then becomes the bound
 * dataset. The checkboxes re-run only fillData, so filtering works on the cached rows without a
 * new server call. Drillthrough picks a loader from the bill-number prefix, fills the target
 * report's parameters and data sources, and switches the layout mode that setposition uses to size
 * and place the viewer and toolbar.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using Microsoft.Reporting.WinForms;

using ClassLibraryCommon;
using ClassLibraryOperation.Report;
using ClassLibraryUserInfo;

namespace WindowsApplicationMain.Report.TALREFENReport.WinForm
{
    public partial class FrmMemberIntegralSumaryDetail : Form
    {
        /// <summary>
        /// Last mouse position used to place the shortcut tip; X is in form coordinates (button
        /// Left added), Y stays relative to the button that raised MouseMove.
        /// </summary>
        private int MouseX;
        private int MouseY;

        /// <summary>
        /// Every row returned by the last successful query, unfiltered; fillData reads from it each
        /// time, so the checkboxes can change without reloading.
        /// </summary>
        private DS.DataSetMemberIntegralDetail memberIntegralDetail;
        /// <summary>
        /// Filtered copy built by fillData; once built it replaces dataSetMemberIntegralDetail as
        /// the report's data source.
        /// </summary>
        private DS.DataSetMemberIntegralDetail showDS;
        /// <summary>
        /// Receives the server result by ref in loadData; the same instance is handed back on each
        /// query.
        /// </summary>
        private DataSet DS0 = new DataSet();

        /// <summary>
        /// Drill level counter: Drillthrough adds one and Back subtracts one; btPreview_Click
        /// resets it to 0.
        /// </summary>
        private int drillDeep;
        /// <summary>
        /// Layout mode read by setposition, btPrint_Click and the Resize handler: "横版级" for the
        /// summary report (1010 wide viewer), "竖版级" for a drilled bill (750 wide viewer).
        /// </summary>
        private string drillTo = "横版级";
        /// <summary>
        /// Query range set by btPreview_Click: StartDate is DTFrom as picked, StopDate is midnight
        /// of the day after DTTo, so the range passed to loadData covers all of the DTTo day.
        /// </summary>
        private DateTime StartDate;
        private DateTime StopDate;

        /// <summary>
        /// Stays true until the first Activated event; Resize checks it so the width is not forced
        /// to 1020 while the form is first being shown.
        /// </summary>
        private bool isFirstActived = true;//第一次被激活

        /// <summary>
        /// True only after a query returned at least one table; the checkbox handlers refilter only
        /// when it is set, so ticking a box before any query does nothing.
        /// </summary>
        private bool isLoad;

        public FrmMemberIntegralSumaryDetail()
        {
            // Designer setup also wires every event handler used below and binds the viewer to the
            // designer-made dataset.
            InitializeComponent();
        }

        /// <summary>
        /// Presets the range to the whole current month and renders the empty report once, so the
        /// viewer shows its header before any query.
        /// </summary>
        private void FrmMemberIntegralSumaryDetail_Load(object sender, EventArgs e)
        {
            int year = DateTime.Now.Year;
            int month = DateTime.Now.Month;
            // Builds the first of the current month as text in year/month/day order; "0000" and
            // "00" pad the numbers so DateTime.Parse gets a fixed form.
            string tFrom = year.ToString("0000") + "/" + month.ToString("00") + "/01";
            DateTime fromValue = DateTime.Parse(tFrom);
            DTFrom.Value = fromValue;
            // Last day of the month is found as the first of the next month minus one day; in
            // December nextmonth wraps to 1 and the year increments, so the result is the last day
            // of December.
            int nextmonth = month + 1;
            if (nextmonth > 12)
            {
                nextmonth = 1;
                year++;
            }
            string tTo = year.ToString("0000") + "/" + nextmonth.ToString("00") + "/01";
            DateTime toValue = DateTime.Parse(tTo);
            // Subtracting a day through the invariant Gregorian calendar handles month lengths and
            // leap years, e.g. the first of March minus one day is the 28th or 29th of February.
            toValue = System.Globalization.CultureInfo.InvariantCulture.Calendar.AddDays(toValue, -1);
            DTTo.Value = toValue;

            // Same nine parameters as setParameters; the member and balance fields are empty
            // strings here because no member has been picked yet, and the report needs every
            // parameter set before it renders.
            ReportParameter[] paralist = new ReportParameter[9]{
				            new ReportParameter("编制单位", "编制单位：" + FormMain.SystemParameter.CompanyName),
							new ReportParameter("时间段","起始日期："+DTFrom.Value.ToString("yyyy-MM-dd")
                            + "  终止日期：" + DTTo.Value.ToString("yyyy-MM-dd")),
                            new ReportParameter("过滤条件","" ),
							new ReportParameter("操作员", new ClassUserInfo(FormMain.SystemParameter.UserInfoString).StaffName),
                            new ReportParameter("会员编号","" ),
                            new ReportParameter("期初结存可用积分","" ),
                            new ReportParameter("期初结存总积分","" ),
                            new ReportParameter("期末结存可用积分","" ),
                            new ReportParameter("期末结存总积分","" )
                            };

            // Parameters must be set before RefreshReport, or the render would lack values for
            // these names.
            this.reportViewer1.LocalReport.SetParameters(paralist);
            this.reportViewer1.RefreshReport();
        }

        /// <summary>
        /// Sizes the viewer for the current drillTo mode, centers it in the form, and lines the
        /// toolbar up with the viewer edges; called after every layout or mode change.
        /// </summary>
        private void setposition()
        {
            // Any other drillTo value leaves the viewer size unchanged, but the toolbar below is
            // still repositioned relative to it.
            switch (drillTo)
            {
                case "横版级":
                    this.reportViewer1.Width = 1010;
                    // Centering example: form width 1020 and viewer width 1010 give Left = 5; with
                    // the 750 wide viewer Left = 135.
                    this.reportViewer1.Left = (this.Width - this.reportViewer1.Width) / 2;
                    // Leaves 100 pixels of the form height for the toolbar, checkbox row and
                    // window frame; a form shorter than 100 gives a negative height.
                    this.reportViewer1.Height = this.Height - 100;//高100
                    break;
                case "竖版级":
                    this.reportViewer1.Width = 750;
                    this.reportViewer1.Left = (this.Width - this.reportViewer1.Width) / 2;
                    this.reportViewer1.Height = this.Height - 100;//高100
                    break;
            }
            // Right-aligns Close with the viewer's right edge, then Help and Print stack leftward
            // with 6 pixel gaps; with Left = 5 and 88 wide buttons: Close at 927, Help at 833,
            // Print at 739.
            this.btClose.Left = this.reportViewer1.Left + (this.reportViewer1.Width - this.btClose.Width);
            this.btClose.Top = 12;
            this.btHelp.Left = this.btClose.Left - this.btHelp.Width - 6;
            this.btHelp.Top = 12;
            this.btPrint.Left = this.btHelp.Left - this.btPrint.Width - 6;
            this.btPrint.Top = 12;

            // The date pickers and Preview keep fixed offsets from the viewer's left edge, so the
            // whole toolbar moves with the centered viewer.
            this.label1.Left = this.reportViewer1.Left;
            this.label1.Top = 16;
            this.DTFrom.Left = this.reportViewer1.Left + 30;
            this.DTFrom.Top = 12;
            this.labelTo.Left = this.reportViewer1.Left + 147;
            this.labelTo.Top = 16;
            this.DTTo.Left = this.reportViewer1.Left + 170;
            this.DTTo.Top = 12;
            this.btPreview.Left = this.reportViewer1.Left + 310;
            this.btPreview.Top = 12;

            // The checkbox row sits under the date pickers and takes their Left values, so it must
            // run after the pickers are placed.
            this.checkBoxZeroNow.Left = this.DTFrom.Left;
            this.checkBoxZeroNow.Top = 38;
            this.checkBoxZeroChange.Left = this.DTTo.Left;
            this.checkBoxZeroChange.Top = 38;
        }

        /// <summary>
        /// Keeps the summary layout at its default width when the user restores the window, then
        /// re-centers everything.
        /// </summary>
        private void FrmMemberIntegralSumaryDetail_Resize(object sender, EventArgs e)
        {
            // The width is forced only in the "横版级" mode and only after first activation, so the
            // drilled layout and the initial maximize are left alone.
            if (drillTo.Equals("横版级") && !isFirstActived)
            {//当为横板级并且是resize不是扩大窗体时，设置为1020，这个值为报表启动默认值
                // Only a Normal window is resized; a maximized or minimized window keeps its size,
                // and only the controls are re-centered by setposition.
                if (this.WindowState == FormWindowState.Normal) this.Width = 1020;
            }
            setposition();
        }

        /// <summary>
        /// On first activation the form has its real (maximized) size, so the report is refreshed
        /// and the layout recomputed once here.
        /// </summary>
        private void FrmMemberIntegralSumaryDetail_Activated(object sender, EventArgs e)
        {
            if (isFirstActived)
            {
                // Cleared before the refresh so later activations, e.g. switching back from
                // another window, do not re-render the report.
                isFirstActived = false;
                this.reportViewer1.RefreshReport();
                setposition();
            }
        }

        /// <summary>
        /// Runs a query: validates the range, rebinds the viewer after Reset, sets header
        /// parameters, loads rows from the server, then filters and shows them.
        /// </summary>
        private void btPreview_Click(object sender, EventArgs e)
        {
            StartDate = this.DTFrom.Value;
            // Formatting to "yyyy-MM-dd" and parsing again drops the time of day, so StopDate is
            // midnight after DTTo whatever time the picker holds; e.g. DTTo on the 31st at 15:20
            // gives midnight starting the 1st.
            StopDate = DateTime.Parse(DTTo.Value.AddDays(1).ToString("yyyy-MM-dd"));
            // Checked after StartDate and StopDate are assigned, but the early return means a
            // rejected range is never queried.
            if (this.DTFrom.Value > this.DTTo.Value)
            {
                MessageBox.Show(this, "结束日期不应该小于起始日期！", "提示",
                     MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            // Reset clears the local report, including its data sources and report definition, so
            // everything below repeats the designer binding: data source name, binding source and
            // embedded report resource.
            this.reportViewer1.Reset();
            ReportDataSource localReport_DataSource = new ReportDataSource();
            ((System.ComponentModel.ISupportInitialize)(this.dataSetMemberIntegralDetail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.会员积分明细BindingSource)).BeginInit();
            this.SuspendLayout();
            // 
            // 会员积分明细BindingSource
            // 
            this.会员积分明细BindingSource.DataMember = "会员积分明细";
            // At this point dataSetMemberIntegralDetail may already be the filtered dataset from
            // the previous query; fillData replaces it again below.
            this.会员积分明细BindingSource.DataSource = this.dataSetMemberIntegralDetail;
            // 
            // dataSetMemberIntegralDetail
            // 
            this.dataSetMemberIntegralDetail.DataSetName = "DataSetMemberIntegralDetail";
            this.dataSetMemberIntegralDetail.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // reportViewer1
            // 
            this.reportViewer1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom;
            // This name must match the dataset name inside the report definition, or the report
            // cannot find its rows.
            localReport_DataSource.Name = "DataSetMemberIntegralDetail_会员积分明细";
            localReport_DataSource.Value = this.会员积分明细BindingSource;
            this.reportViewer1.LocalReport.DataSources.Add(localReport_DataSource);
            // The embedded resource is set after the data source; both must be in place before
            // parameters are set and the report refreshes.
            this.reportViewer1.LocalReport.ReportEmbeddedResource = "WindowsApplicationMain.Report.TALREFENReport.Report.ReportMemberIntegralDetail.rdlc";
            ((System.ComponentModel.ISupportInitialize)(this.dataSetMemberIntegralDetail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.会员积分明细BindingSource)).EndInit();
            this.ResumeLayout(false);
            // The Designer anchors this viewer to top and bottom only, so setposition handles its
            // width and horizontal centering.
            this.reportViewer1.Enabled = true;

            // A new query always returns to the top level in the summary layout, whatever drill
            // level the user was in.
            this.drillDeep = 0;
            this.drillTo = "横版级";
            setposition();

            // Order matters: parameters first, then loadData fills memberIntegralDetail, then
            // fillData builds showDS from it and refreshes the viewer.
            setParameters();
            //开始装载数据
            loadData();//得到的明细通过条件过滤的信息，存储在memberIntegralDetail中
            fillData();//当返回成功后，填充数据，并刷新
        }

        /// <summary>
        /// Prints whatever report the viewer currently shows; the second argument follows the
        /// layout mode, 0 for "横版级" and 1 for "竖版级", and any other mode prints nothing.
        /// </summary>
        private void btPrint_Click(object sender, EventArgs e)
        {
            PrintReport p = new PrintReport();
            switch (drillTo)
            {
                case "横版级":
                    p.printReport(this.reportViewer1.LocalReport, 0);
                    break;
                case "竖版级":
                    p.printReport(this.reportViewer1.LocalReport, 1);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Only shows a fixed message box; no help content is opened.
        /// </summary>
        private void btHelp_Click(object sender, EventArgs e)
        {
            MessageBox.Show("帮助文档正在制作中，请随时关注浩莲网站。");
        }

        /// <summary>
        /// Closing the form; Escape reaches the same button because the Designer sets it as
        /// CancelButton.
        /// </summary>
        private void btClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Shows the shortcut tip 20 pixels right of and below the last mouse position recorded by
        /// the MouseMove handlers, with this button's Alt key combination.
        /// </summary>
        private void btPreview_MouseHover(object sender, EventArgs e)
        {
            this.labelKeyTip.Left = MouseX + 20;
            this.labelKeyTip.Top = MouseY + 20;
            this.labelKeyTip.Text = "Alt+R";
            this.labelKeyTip.Show();
        }

        /// <summary>
        /// Every button's MouseLeave hides the one shared tip label, so only one tip is visible at
        /// a time.
        /// </summary>
        private void btPreview_MouseLeave(object sender, EventArgs e)
        {
            this.labelKeyTip.Hide();
        }

        /// <summary>
        /// Adds the button's Left so the tip X is in form coordinates; Y is not offset because the
        /// tip is placed near the top of the form.
        /// </summary>
        private void btPreview_MouseMove(object sender, MouseEventArgs e)
        {
            MouseX = e.X + this.btPreview.Left;
            MouseY = e.Y;
        }

        /// <summary>
        /// Same tip placement as btPreview_MouseHover, using the position recorded for this button.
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

        /// <summary>
        /// Converts the button-relative X into form coordinates for the tip placement.
        /// </summary>
        private void btPrint_MouseMove(object sender, MouseEventArgs e)
        {
            MouseX = e.X + this.btPrint.Left;
            MouseY = e.Y;
        }

        /// <summary>
        /// Same tip placement, with the Help shortcut text.
        /// </summary>
        private void btHelp_MouseHover(object sender, EventArgs e)
        {
            this.labelKeyTip.Left = MouseX + 20;
            this.labelKeyTip.Top = MouseY + 20;
            this.labelKeyTip.Text = "Alt+H";
            this.labelKeyTip.Show();
        }

        private void btHelp_MouseLeave(object sender, EventArgs e)
        {
            this.labelKeyTip.Hide();
        }

        /// <summary>
        /// Converts the button-relative X into form coordinates for the tip placement.
        /// </summary>
        private void btHelp_MouseMove(object sender, MouseEventArgs e)
        {
            MouseX = e.X + this.btHelp.Left;
            MouseY = e.Y;
        }

        /// <summary>
        /// Same tip placement, with the Close shortcut text.
        /// </summary>
        private void btClose_MouseHover(object sender, EventArgs e)
        {
            this.labelKeyTip.Left = MouseX + 20;
            this.labelKeyTip.Top = MouseY + 20;
            this.labelKeyTip.Text = "Alt+Q";
            this.labelKeyTip.Show();
        }

        private void btClose_MouseLeave(object sender, EventArgs e)
        {
            this.labelKeyTip.Hide();
        }

        /// <summary>
        /// Unlike the other buttons, 64 is subtracted, placing the tip further left than for the
        /// other buttons.
        /// </summary>
        private void btClose_MouseMove(object sender, MouseEventArgs e)
        {
            MouseX = e.X + this.btClose.Left - 64;
            MouseY = e.Y;
        }

        /// <summary>
        /// Sets the nine report header parameters from the company name, the picked dates and the
        /// current operator; the member and balance parameters are set to empty strings.
        /// </summary>
        private void setParameters()
        {
            // Dates are formatted as "yyyy-MM-dd" from the pickers, not from StartDate and
            // StopDate, so the header shows DTTo itself rather than the day after.
            ReportParameter[] paralist = new ReportParameter[9]{
				            new ReportParameter("编制单位", "编制单位：" + FormMain.SystemParameter.CompanyName),
							new ReportParameter("时间段","起始日期："+DTFrom.Value.ToString("yyyy-MM-dd")
                            + "  终止日期：" + DTTo.Value.ToString("yyyy-MM-dd")),
                            new ReportParameter("过滤条件","" ),
							new ReportParameter("操作员", new ClassUserInfo(FormMain.SystemParameter.UserInfoString).StaffName),
                            new ReportParameter("会员编号","" ),
                            new ReportParameter("期初结存可用积分","" ),
                            new ReportParameter("期初结存总积分","" ),
                            new ReportParameter("期末结存可用积分","" ),
                            new ReportParameter("期末结存总积分","" )
                            };

            this.reportViewer1.LocalReport.SetParameters(paralist);
        }

        /// <summary>
        /// Fetches member points rows for StartDate..StopDate from the server and copies them into
        /// memberIntegralDetail; sets isLoad to tell the checkbox handlers whether there is data to
        /// refilter.
        /// </summary>
        private void loadData()
        {
            string paraMsg = "";

            // Clone copies only the schema of the typed dataset, so each load starts with an empty
            // table of the same columns.
            this.memberIntegralDetail = (DS.DataSetMemberIntegralDetail)dataSetMemberIntegralDetail.Clone();
            // The wait message is shown around the blocking server call and hidden after both the
            // success and the failure path.
            ClassWaitMessage cw = new ClassWaitMessage("正在加载数据，请稍候........");
            cw.Show();
            // The third argument is passed as an empty string; the server result arrives in DS0
            // and an error text in paraMsg.
            if (ClassReport.LoadMemberIntegralDetail(
             FormMain.SystemParameter.ServerAddress,
             FormMain.SystemParameter.UserInfoString,
             "",
             this.StartDate,
             this.StopDate,
             ref this.DS0,//得到返回的DataSet
             ref paraMsg))
            {
                // Clears the rows again before copying, so memberIntegralDetail holds only this
                // query's rows.
                this.memberIntegralDetail.Tables[0].Rows.Clear();
                // A successful call with no tables is treated as no data: isLoad becomes false and
                // the table stays empty.
                if (this.DS0.Tables.Count > 0)
                {
                    for (int i = 0; i < DS0.Tables[0].Rows.Count; i++)
                    {
                        DataRow dr = this.memberIntegralDetail.Tables[0].NewRow();
                        // Copies by column position up to the local table's column count, so the
                        // server table's leading columns must be in the typed dataset's order;
                        // extra trailing server columns are ignored.
                        for (int j = 0; j < this.memberIntegralDetail.Tables[0].Columns.Count; j++)
                        {
                            dr[j] = DS0.Tables[0].Rows[i][j];
                        }
                        this.memberIntegralDetail.Tables[0].Rows.Add(dr);
                    }
                    // isLoad is set even when the returned table has zero rows, as long as a table
                    // came back.
                    this.isLoad = true;
                }
                else
                {//返回数据行为零 为返回数据成功
                    this.isLoad = false;
                }
            }
            else
            {
                // On a failed call isLoad keeps its value from the previous query, and
                // memberIntegralDetail keeps the fresh empty clone made above.
                MessageBox.Show(this, "错误代码：0704261733。获取会员积分明细失败！\n" + paraMsg, "提示",
                     MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            cw.Hide();
        }

        /// <summary>
        /// Builds showDS from memberIntegralDetail according to the two checkboxes and binds it to
        /// the report; each member's rows are kept or dropped as one group.
        /// </summary>
        private void fillData()
        {
            // Fresh empty copy of the schema, so repeated filtering never stacks rows from earlier
            // calls.
            showDS = (DS.DataSetMemberIntegralDetail)dataSetMemberIntegralDetail.Clone();
            //在查询条件引起效果后，显示的数据源为 showDS.Tables[0]
            if(this.checkBoxZeroNow.Checked&&this.checkBoxZeroChange.Checked)
            {
                //显示非零的而且有发生额

                for (int j = 0; j < this.memberIntegralDetail.Tables[0].Rows.Count; j++)
                {
                    // Doubling single quotes keeps a member number with an apostrophe from
                    // breaking the DataTable.Select filter string.
                    string memberid = this.memberIntegralDetail.Tables[0].Rows[j]["会员编号"].ToString().Replace("'", "''");
                    // A member passes the balance test when it has a "期末结存" row whose 总积分余额 is not
                    // 0; a member with no such row at all also fails it.
                    DataRow[] reZeroNow = this.memberIntegralDetail.Tables[0].Select("会员编号='" + memberid + "' and 业务类型='期末结存' and 总积分余额<>0");
                    // All rows of this member, in table order; this is the group that is copied or
                    // skipped.
                    DataRow[] re = this.memberIntegralDetail.Tables[0].Select("会员编号='" + memberid + "'");
                    if (reZeroNow.Length > 0)//找的到说明是非零的会员
                    {
                        // Fewer than three rows for a member counts as no activity; e.g. a member
                        // with exactly 2 rows is skipped, one with 3 rows is shown.
                        if (re.Length > 2)//那么找到的再检索出会员的其他业务数量是否大于2，大于2说明有发生额
                        {
                            for (int i = 0; i < re.Length; i++)
                            {
                                DataRow newRow = this.showDS.Tables[0].NewRow();
                                for (int k = 0; k < this.showDS.Tables[0].Columns.Count; k++)
                                {
                                    newRow[this.showDS.Tables[0].Columns[k].ColumnName] = re[i][this.showDS.Tables[0].Columns[k].ColumnName];
                                }
                                this.showDS.Tables[0].Rows.Add(newRow);
                            }
                            // Skips past the rest of this member's rows: with a member on rows
                            // 0–3, j becomes 0+4-1 = 3 and the loop's j++ lands on row 4. This
                            // relies on each member's rows being adjacent in memberIntegralDetail.
                            j = j + re.Length - 1;
                        }
                        else
                        {//零余额，无发生额
                            j = j + re.Length - 1;//那么找到的再检索出会员的其他业务数量是否大于2，大于2说明有发生额
                        }
                    }
                    else
                    {//零余额
                        // The skip is needed in every branch, otherwise each further row of the
                        // same member would repeat the Select and re-add or re-check the same
                        // group.
                        j = j + re.Length - 1;
                    }
                }
            }
            else if (this.checkBoxZeroNow.Checked)
            {
                //显示非零的
                for (int j = 0; j < this.memberIntegralDetail.Tables[0].Rows.Count; j++)
                {
                    // Same quote escaping as above for the filter string.
                    string memberid = this.memberIntegralDetail.Tables[0].Rows[j]["会员编号"].ToString().Replace("'", "''");
                    // Only the balance test is applied here; the row count does not matter.
                    DataRow[] reZeroNow = this.memberIntegralDetail.Tables[0].Select("会员编号='" + memberid + "' and 业务类型='期末结存' and 总积分余额<>0");
                    DataRow[] re = this.memberIntegralDetail.Tables[0].Select("会员编号='" + memberid + "'");
                    if (reZeroNow.Length > 0)//找的到说明是非零的会员
                    {
                        for (int i = 0; i < re.Length; i++)
                        {
                            DataRow newRow = this.showDS.Tables[0].NewRow();
                            for (int k = 0; k < this.showDS.Tables[0].Columns.Count; k++)
                            {
                                newRow[this.showDS.Tables[0].Columns[k].ColumnName] = re[i][this.showDS.Tables[0].Columns[k].ColumnName];
                            }
                            this.showDS.Tables[0].Rows.Add(newRow);
                        }
                        // Same jump to the next member's first row, assuming the member's rows are
                        // contiguous.
                        j = j + re.Length - 1;

                    }
                    else
                    {//零余额
                        // A member failing the balance test is skipped as a whole group.
                        j = j + re.Length - 1;
                    }
                }


            }
            else if (this.checkBoxZeroChange.Checked)
            {
                //显示有发生额的
                for (int j = 0; j < this.memberIntegralDetail.Tables[0].Rows.Count; j++)
                {
                    // Same quote escaping as above for the filter string.
                    string memberid = this.memberIntegralDetail.Tables[0].Rows[j]["会员编号"].ToString().Replace("'", "''");
                    // Only the row count test is applied here; the closing balance may be zero.
                    DataRow[] re = this.memberIntegralDetail.Tables[0].Select("会员编号='" + memberid + "'");
                    // More than two rows means the member is shown, whatever the balance.
                    if (re.Length > 2)//那么找到的再检索出会员的其他业务数量是否大于2，大于2说明有发生额
                    {
                        for (int i = 0; i < re.Length; i++)
                        {
                            DataRow newRow = this.showDS.Tables[0].NewRow();
                            for (int k = 0; k < this.showDS.Tables[0].Columns.Count; k++)
                            {
                                newRow[this.showDS.Tables[0].Columns[k].ColumnName] = re[i][this.showDS.Tables[0].Columns[k].ColumnName];
                            }
                            this.showDS.Tables[0].Rows.Add(newRow);
                        }
                        // Same jump to the next member's first row, assuming the member's rows are
                        // contiguous.
                        j = j + re.Length - 1;
                    }
                    else
                    {//零余额，无发生额
                        // Members with two or fewer rows are skipped as a whole group.
                        j = j + re.Length - 1;//那么找到的再检索出会员的其他业务数量是否大于2，大于2说明有发生额
                    }
                }
            }
            else
            {
                //不过滤条件直接显示全部数据源
                for (int j = 0; j < this.memberIntegralDetail.Tables[0].Rows.Count; j++)
                {
                    // No filter: every row is copied in order, one new row per source row.
                    DataRow newRow = this.showDS.Tables[0].NewRow();
                    for (int k = 0; k < this.showDS.Tables[0].Columns.Count; k++)
                    {
                        // Columns are matched by name rather than position; both tables come from
                        // the same typed schema, so every name exists on both sides.
                        newRow[this.showDS.Tables[0].Columns[k].ColumnName] = this.memberIntegralDetail.Tables[0].Rows[j][this.showDS.Tables[0].Columns[k].ColumnName];
                    }
                    this.showDS.Tables[0].Rows.Add(newRow);
                }


            }
            // The filtered dataset replaces the designer dataset field; later Clone calls in
            // loadData and fillData take their schema from it, which stays the same.
            this.dataSetMemberIntegralDetail = this.showDS;
            // Pointing the binding source at the new dataset is what makes the report see the
            // filtered rows; the report data source still refers to this binding source.
            会员积分明细BindingSource.DataSource = this.dataSetMemberIntegralDetail;
            // Without the refresh the viewer keeps rendering the previously bound rows.
            this.reportViewer1.RefreshReport();
        }

        /// <summary>
        /// Handles a click on a bill number in the report: reads the "单号" parameter of the target
        /// report and fills that report through the loader chosen by the number's prefix.
        /// </summary>
        private void reportViewer1_Drillthrough(object sender, DrillthroughEventArgs e)
        {
            drillDeep++;//往下钻一层
            string paraValue = "";
            // e.Report is the drill target, not the main report; parameters and data sources are
            // set on it so the viewer shows the bill in place, and Back returns to the summary.
            Microsoft.Reporting.WinForms.LocalReport lr = (LocalReport)e.Report;
            ReportParameterInfoCollection paraList = lr.GetParameters();
            new ClassWaitMessage("正在装载数据，请稍候......");

            // Only the parameter named "单号" is acted on; if the target report has none, nothing is
            // loaded, but the layout below is still recomputed.
            foreach (ReportParameterInfo p in paraList)
            {
                if (p.Name == "单号")
                {
                    // Only the first value of the parameter is used.
                    paraValue = p.Values[0];
                    //说明是销售单
                    string tag = paraValue.Substring(0, 2);
                    // "XS" goes to the sale bill, "ZP" to the gift bill, and both "ZS" and "KC" to
                    // the points bill, which itself tells the two apart; any other two-letter
                    // prefix leaves drillTo unchanged.
                    switch (tag)
                    {
                        case "XS":
                            drillTo = "竖版级";
                            drillToManageSaleBill(lr, paraValue);
                            break;
                        case "ZP":
                            drillTo = "竖版级";
                            drillToMemberPresentBill(lr, paraValue);
                            break;
                        case "ZS":
                        case "KC":
                            drillTo = "竖版级";
                            drillToMemberPresentDeductIntegralBill(lr, paraValue);
                            break;

                    }
                    // Checked separately from the switch: a number whose first three characters
                    // form a valid integer is loaded as a POS bill.
                    if (ClassData.IsValidInteger(paraValue.Substring(0, 3)))
                    {//POS销售单,判断标尺
                        drillTo = "竖版级";
                        drillToPOSSaleBill(lr, paraValue);
                    }
                }
            }
            // Recomputes the layout for the mode chosen above, so the narrower bill layout takes
            // effect.
            setposition();
        }

        //下钻到销售单，参数是销售单单号
        private void drillToManageSaleBill(LocalReport localReport, string paraValue)
        {
            // Loads one sale bill by number and fills the drill target's 23 header parameters and
            // its "DataSetXSD_销售单详细信息" rows; the bill header values are read from the first detail
            // row.
            string paraMsg = "";
            DataSet DS = new DataSet();
            if (ClassReport.LoadSaleBillBYID(
                FormMain.SystemParameter.ServerAddress,
                FormMain.SystemParameter.UserInfoString,
                paraValue,
                ref DS,//得到返回的DataSet
                ref paraMsg))
            {
                // Zero rows means the bill was not found; the else branch still sets every
                // parameter and an empty table so the report can render, then warns the user.
                if (DS.Tables[0].Rows.Count > 0)
                {
                    ReportParameter[] reportParameters = new ReportParameter[23];
                    //仓库及往来单位信息
                    reportParameters[0] = new ReportParameter("商户名", FormMain.SystemParameter.CompanyName);
                    reportParameters[1] = new ReportParameter("开单日期", DS.Tables[0].Rows[0]["销售日期"].ToString());
                    reportParameters[2] = new ReportParameter("收款账户", DS.Tables[0].Rows[0]["货款收款账户"].ToString());
                    // The print date is built from Year, Month and Day without padding, so a
                    // single-digit month or day prints as one digit.
                    reportParameters[3] = new ReportParameter("打印日期",
                        System.DateTime.Today.Year.ToString() + "-" +
                        System.DateTime.Today.Month.ToString() + "-" +
                        System.DateTime.Today.Day.ToString());
                    reportParameters[4] = new ReportParameter("出货仓库", DS.Tables[0].Rows[0]["仓库"].ToString());
                    reportParameters[5] = new ReportParameter("购货单位名称", DS.Tables[0].Rows[0]["顾客"].ToString());
                    paraMsg = "";
                    // Customer phone and address come from the member base list, matched by name
                    // against the bill's 顾客 value; if the list fails to load or has no match, both
                    // are left empty.
                    if (FormMain.MemberBaseInfo.Load(ref paraMsg))
                    {
                        // Quotes in the customer name are doubled so the Select filter stays
                        // valid.
                        DataRow[] drs = FormMain.MemberBaseInfo.MemberBaseInfoListDS.Tables[0].Select("往来单位名称='" + DS.Tables[0].Rows[0]["顾客"].ToString().Replace("'", "''") + "'");
                        if (drs.Length > 0)
                        {
                            // DBNull values are turned into empty strings, since ReportParameter
                            // gets a string value here.
                            if (drs[0]["手机电话"] == DBNull.Value)
                            {
                                reportParameters[6] = new ReportParameter("购货单位电话", "");
                            }
                            else
                            {
                                reportParameters[6] = new ReportParameter("购货单位电话", drs[0]["手机电话"].ToString());
                            }
                            if (drs[0]["邮政地址"] == DBNull.Value)
                            {
                                reportParameters[7] = new ReportParameter("购货单位地址", "");
                            }
                            else
                            {
                                reportParameters[7] = new ReportParameter("购货单位地址", drs[0]["邮政地址"].ToString());
                            }
                        }
                        else
                        {
                            reportParameters[6] = new ReportParameter("购货单位电话", "");
                            reportParameters[7] = new ReportParameter("购货单位地址", "");
                        }
                    }
                    else
                    {
                        reportParameters[6] = new ReportParameter("购货单位电话", "");
                        reportParameters[7] = new ReportParameter("购货单位地址", "");
                    }
                    //单据头
                    if (ClassData.IsValidNumber(DS.Tables[0].Rows[0]["总金额"].ToString()))
                    {
                        // The amount in words is produced from the raw 总金额 text; 金额 falls back to
                        // "0" when the total is not a valid number.
                        reportParameters[8] = new ReportParameter("金额大写", ClassLibraryCommon.Money.GetCnString(DS.Tables[0].Rows[0]["总金额"].ToString()));
                        if (DS.Tables[0].Rows[0]["总金额"] == DBNull.Value)
                            reportParameters[9] = new ReportParameter("金额", "0");
                        else
                            reportParameters[9] = new ReportParameter("金额", DS.Tables[0].Rows[0]["总金额"].ToString());
                    }
                    else
                    {
                        reportParameters[8] = new ReportParameter("金额大写", "");
                        reportParameters[9] = new ReportParameter("金额", "0");
                    }
                    string payment = "";
                    string totalMoneyStr = "";
                    string receiveMoneyStr = "";
                    if (DS.Tables[0].Rows[0]["总金额"] != DBNull.Value)
                    {
                        // A leading "-" is cut off to get the absolute value as text; e.g.
                        // "-120.50" becomes "120.50" before formatting.
                        if (DS.Tables[0].Rows[0]["总金额"].ToString().Substring(0, 1).Equals("-"))
                        {//去掉负数符号
                            totalMoneyStr = DS.Tables[0].Rows[0]["总金额"].ToString().Substring(1, DS.Tables[0].Rows[0]["总金额"].ToString().Length - 1);
                        }
                        else
                        {
                            totalMoneyStr = DS.Tables[0].Rows[0]["总金额"].ToString();
                        }
                        //绝对值以便计算
                        totalMoneyStr = ClassLibraryCommon.Money.getMoneyFormatString(totalMoneyStr);
                    }
                    if (DS.Tables[0].Rows[0]["收款金额"] != DBNull.Value)
                    {
                        if (DS.Tables[0].Rows[0]["收款金额"].ToString().Substring(0, 1).Equals("-"))
                        {//去掉负数符号
                            receiveMoneyStr = DS.Tables[0].Rows[0]["收款金额"].ToString().Substring(1, DS.Tables[0].Rows[0]["收款金额"].ToString().Length - 1);
                        }
                        else
                        {
                            receiveMoneyStr = DS.Tables[0].Rows[0]["收款金额"].ToString();
                        }
                        //绝对值以便计算
                        receiveMoneyStr = ClassLibraryCommon.Money.getMoneyFormatString(receiveMoneyStr);
                    }
                    //保存为负
                    decimal noPayment = decimal.Parse(totalMoneyStr == "" ? "0" : totalMoneyStr) - decimal.Parse(receiveMoneyStr == "" ? "0" : receiveMoneyStr);

                    // Returns use the paid wording, sales the received wording; in both, 0 reads
                    // as settled, a positive value as the still-open amount and a negative value
                    // as the overpaid amount.
                    if (DS.Tables[0].Rows[0]["业务类型"].ToString().Equals("退货"))
                    {
                        if (noPayment == 0)
                        {
                            payment = "已结清";
                        }
                        else if (noPayment > 0)
                        {
                            payment = "实付货款: " + receiveMoneyStr + " 未付货款: " + ClassLibraryCommon.Money.getMoneyFormatString(noPayment.ToString());
                        }
                        else if (noPayment < 0)
                        {
                            // Made positive so the overpaid amount is shown without a sign; e.g.
                            // total 100 and received 120 give -20, shown as 20.
                            noPayment *= -1;//将负数转正
                            payment = "实付货款: " + receiveMoneyStr + " 多付货款: " + ClassLibraryCommon.Money.getMoneyFormatString(noPayment.ToString());
                        }
                    }
                    else
                    {
                        if (noPayment == 0)
                        {
                            payment = "已结清";
                        }
                        else if (noPayment > 0)
                        {
                            payment = "实收货款: " + receiveMoneyStr + " 未收货款: " + ClassLibraryCommon.Money.getMoneyFormatString(noPayment.ToString());
                        }
                        else if (noPayment < 0)
                        {
                            noPayment *= -1;//将负数转正
                            payment = "实收货款: " + receiveMoneyStr + " 多收货款: " + ClassLibraryCommon.Money.getMoneyFormatString(noPayment.ToString());
                        }
                    }
                    reportParameters[10] = new ReportParameter("结算状态", payment);
                    reportParameters[11] = new ReportParameter("备注", DS.Tables[0].Rows[0]["备注"].ToString());
                    reportParameters[12] = new ReportParameter("电话", FormMain.SystemParameter.CompanyTel);
                    reportParameters[13] = new ReportParameter("地址", FormMain.SystemParameter.CompanyAddress);
                    ClassUserInfo UserInfo = new ClassUserInfo(FormMain.SystemParameter.UserInfoString);
                    reportParameters[14] = new ReportParameter("制单人", UserInfo.StaffName);
                    // The bill type decides parameters 16 to 21; a return shows "退货" wording and
                    // no discount text.
                    reportParameters[15] = new ReportParameter("经手人", DS.Tables[0].Rows[0]["收款员"].ToString());
                    //根据状态设置终端
                    if (DS.Tables[0].Rows[0]["业务类型"].ToString().Equals("退货"))
                    {
                        //小票信息
                        reportParameters[16] = new ReportParameter("单类型", "(退货)");
                        reportParameters[17] = new ReportParameter("单号类型", "退货");
                        reportParameters[18] = new ReportParameter("单号", paraValue);
                        reportParameters[19] = new ReportParameter("账户类型", "付款");
                        reportParameters[20] = new ReportParameter("仓库类型", "入库");
                        reportParameters[21] = new ReportParameter("折扣信息", "");
                    }
                    else
                    {
                        //小票信息
                        reportParameters[16] = new ReportParameter("单类型", "");
                        reportParameters[17] = new ReportParameter("单号类型", "销售");
                        reportParameters[18] = new ReportParameter("单号", paraValue);
                        reportParameters[19] = new ReportParameter("账户类型", "收款");
                        reportParameters[20] = new ReportParameter("仓库类型", "出库");
                        //得到商品折扣

                        decimal yuanjia = 0;
                        decimal number = 0;
                        decimal yuanjiazonghe = 0;
                        for (int i = 0; i < DS.Tables[0].Rows.Count; i++)
                        {
                            if (DS.Tables[0].Rows[i]["零售价"] != DBNull.Value)
                            {
                                yuanjia = decimal.Parse(DS.Tables[0].Rows[i]["零售价"].ToString());
                            }
                            else
                            {
                                yuanjia = 0;
                            }
                            if (DS.Tables[0].Rows[i]["销售数量"] != DBNull.Value)
                            {
                                number = decimal.Parse(DS.Tables[0].Rows[i]["销售数量"].ToString());
                            }
                            else
                            {
                                number = 0;
                            }
                            yuanjiazonghe += yuanjia * number;
                        }
                        string zhekou = "";
                        // A zero retail sum would divide by zero, so a text is shown instead of a
                        // rate.
                        if (yuanjiazonghe == 0)
                        {
                            zhekou = "商品原价无效";
                        }
                        else
                        {
                            // Rate in tenths: total 90 against a retail sum of 100 gives 9, shown
                            // as "9折"; 8.46 shows as "8.5", and a value below 1 shows without a
                            // leading zero, e.g. ".5".
                            decimal zhekoulv = decimal.Parse(totalMoneyStr == "" ? "0" : totalMoneyStr) * 10 / yuanjiazonghe;
                            zhekou = "商品总折扣：" + zhekoulv.ToString("#.#") + "折";
                        }
                        reportParameters[21] = new ReportParameter("折扣信息", zhekou);
                    }
                    reportParameters[22] = new ReportParameter("表尾", FormMain.ReportTailMessage);
                    // All 23 parameters are set in one call; every slot of the array is filled on
                    // this path before the call.
                    localReport.SetParameters(reportParameters);
                    //详细信息
                    DS.DataSetXSD DS1 = new DS.DataSetXSD();
                    for (int i = 0; i < DS.Tables[0].Rows.Count; i++)
                    {
                        DataRow dr = DS1.Tables[0].NewRow();
                        dr["用户编号"] = DS.Tables[0].Rows[i]["用户编号"];
                        dr["销售单编号"] = DS.Tables[0].Rows[i]["销售单编号"];
                        if (DS.Tables[0].Rows[i]["单内序号"] != DBNull.Value)
                        {
                            dr["单内序号"] = DS.Tables[0].Rows[i]["单内序号"];
                        }
                        else
                        {
                            dr["单内序号"] = 0;
                        }
                        dr["商品名称"] = DS.Tables[0].Rows[i]["商品名称"];
                        dr["计量单位"] = DS.Tables[0].Rows[i]["计量单位"];
                        dr["销售单价"] = DS.Tables[0].Rows[i]["销售单价"];
                        dr["销售数量"] = DS.Tables[0].Rows[i]["销售数量"];
                        dr["金额"] = DS.Tables[0].Rows[i]["金额"];
                        dr["备注"] = DS.Tables[0].Rows[i]["备注"];
                        DS1.Tables[0].Rows.Add(dr);
                    }
                    // The name must match the dataset name in the sale bill report definition.
                    localReport.DataSources.Add(new ReportDataSource("DataSetXSD_销售单详细信息", DS1.Tables[0]));
                }
                else//未找到销售信息
                {
                    // Not found: header shows only company, operator and bill number, with sale
                    // wording, and the report gets an empty detail table before the warning.
                    ReportParameter[] reportParameters = new ReportParameter[23];
                    //仓库及往来单位信息
                    reportParameters[0] = new ReportParameter("商户名", FormMain.SystemParameter.CompanyName);
                    reportParameters[1] = new ReportParameter("开单日期", "");
                    reportParameters[2] = new ReportParameter("收款账户", "");
                    reportParameters[3] = new ReportParameter("打印日期",
                        System.DateTime.Today.Year.ToString() + "-" +
                        System.DateTime.Today.Month.ToString() + "-" +
                        System.DateTime.Today.Day.ToString());
                    reportParameters[4] = new ReportParameter("出货仓库", "");
                    reportParameters[5] = new ReportParameter("购货单位名称", "");
                    reportParameters[6] = new ReportParameter("购货单位电话", "");
                    reportParameters[7] = new ReportParameter("购货单位地址", "");
                    //单据头
                    reportParameters[8] = new ReportParameter("金额大写", "");
                    reportParameters[9] = new ReportParameter("金额", "0");
                    reportParameters[10] = new ReportParameter("结算状态", "");
                    reportParameters[11] = new ReportParameter("备注", "");
                    reportParameters[12] = new ReportParameter("电话", FormMain.SystemParameter.CompanyTel);
                    reportParameters[13] = new ReportParameter("地址", FormMain.SystemParameter.CompanyAddress);
                    ClassUserInfo UserInfo = new ClassUserInfo(FormMain.SystemParameter.UserInfoString);
                    reportParameters[14] = new ReportParameter("制单人", UserInfo.StaffName);
                    reportParameters[15] = new ReportParameter("经手人", "");
                    //小票信息
                    reportParameters[16] = new ReportParameter("单类型", "");
                    reportParameters[17] = new ReportParameter("单号类型", "销售");
                    reportParameters[18] = new ReportParameter("单号", paraValue);
                    reportParameters[19] = new ReportParameter("账户类型", "收款");
                    reportParameters[20] = new ReportParameter("仓库类型", "出库");
                    reportParameters[21] = new ReportParameter("折扣信息", "");
                    reportParameters[22] = new ReportParameter("表尾", FormMain.ReportTailMessage);
                    localReport.SetParameters(reportParameters);
                    //详细信息
                    DS.DataSetXSD DS1 = new DS.DataSetXSD();
                    localReport.DataSources.Add(new ReportDataSource("DataSetXSD_销售单详细信息", DS1.Tables[0]));
                    MessageBox.Show(this, "未找到该销售单，请确认该单是否已删除！\n", "提示",
                            MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            else
            {
                // A failed server call shows the error with paraMsg and sets neither parameters
                // nor data sources on the target report.
                MessageBox.Show(this, "错误代码：0704162042。获取管理端销售单失败！\n" + paraMsg, "提示",
                     MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        //下钻到POS单，参数是POS单单号
        private void drillToPOSSaleBill(LocalReport localReport, string paraValue)
        {
            // Loads one POS bill by number and fills the target's nine parameters and
            // "DataSetPOSSaleDetail_POS销售详细信息" rows; header values come from the first row.
            string paraMsg = "";
            DataSet DS = new DataSet();
            if (ClassReport.LoadPOSSaleBillBYID(
                FormMain.SystemParameter.ServerAddress,
                FormMain.SystemParameter.UserInfoString,
                paraValue,
                ref DS,//得到返回的DataSet
                ref paraMsg))
            {
                if (DS.Tables[0].Rows.Count > 0)
                {
                    ReportParameter[] reportParameters = new ReportParameter[9];
                    reportParameters[0] = new ReportParameter("收款机编号", DS.Tables[0].Rows[0]["POS机编号"].ToString());
                    reportParameters[1] = new ReportParameter("仓库名称", DS.Tables[0].Rows[0]["仓库"].ToString());
                    reportParameters[2] = new ReportParameter("结算状态", DS.Tables[0].Rows[0]["结账状态"].ToString());
                    reportParameters[3] = new ReportParameter("会员卡", DS.Tables[0].Rows[0]["顾客"].ToString());
                    paraMsg = "";
                    // The customer name is taken from the member base list matched on the 顾客
                    // value; empty when the list fails, nothing matches or the name is DBNull.
                    if (FormMain.MemberBaseInfo.Load(ref paraMsg))
                    {
                        DataRow[] drs = FormMain.MemberBaseInfo.MemberBaseInfoListDS.Tables[0].Select("往来单位名称='" + DS.Tables[0].Rows[0]["顾客"].ToString().Replace("'", "''") + "'");
                        if (drs.Length > 0)
                        {
                            if (drs[0]["姓名"] == DBNull.Value)
                            {
                                reportParameters[4] = new ReportParameter("客户", "");
                            }
                            else
                            {
                                reportParameters[4] = new ReportParameter("客户", drs[0]["姓名"].ToString());
                            }
                        }
                        else
                        {
                            reportParameters[4] = new ReportParameter("客户", "");
                        }
                    }
                    else
                    {
                        reportParameters[4] = new ReportParameter("客户", "");
                    }

                    reportParameters[5] = new ReportParameter("售货员", DS.Tables[0].Rows[0]["收款员"].ToString());
                    reportParameters[6] = new ReportParameter("日期", DS.Tables[0].Rows[0]["销售日期"].ToString());
                    // Only 业务类型 equal to "POS退货" shows a bill-type label; every other type shows
                    // an empty label.
                    string biaoji = DS.Tables[0].Rows[0]["业务类型"].ToString();
                    if (biaoji.Equals("POS退货"))
                    {
                        biaoji = "(POS退货)";
                    }
                    else
                    {
                        biaoji = "";
                    }
                    reportParameters[7] = new ReportParameter("单类型", biaoji);
                    reportParameters[8] = new ReportParameter("单号", paraValue);
                    localReport.SetParameters(reportParameters);


                    DataSetPOSSaleDetail daSetPOSSaleDetail = new DataSetPOSSaleDetail();
                    for (int i = 0; i < DS.Tables[0].Rows.Count; i++)
                    {
                        DataRow row = daSetPOSSaleDetail.Tables[0].NewRow();
                        row["用户编号"] = DS.Tables[0].Rows[i]["用户编号"];
                        row["销售单编号"] = DS.Tables[0].Rows[i]["销售单编号"];
                        row["单内序号"] = DS.Tables[0].Rows[i]["单内序号"];
                        row["商品名称"] = DS.Tables[0].Rows[i]["商品名称"];
                        row["规格"] = DS.Tables[0].Rows[i]["规格"];
                        row["计量单位"] = DS.Tables[0].Rows[i]["计量单位"];
                        // The source's 零售价 is copied into the report's 原始单价 column, next to the
                        // actual 销售单价.
                        row["原始单价"] = DS.Tables[0].Rows[i]["零售价"];
                        row["销售单价"] = DS.Tables[0].Rows[i]["销售单价"];
                        row["销售数量"] = DS.Tables[0].Rows[i]["销售数量"];
                        row["金额"] = DS.Tables[0].Rows[i]["金额"];
                        daSetPOSSaleDetail.Tables[0].Rows.Add(row);
                    }
                    localReport.DataSources.Add(new ReportDataSource("DataSetPOSSaleDetail_POS销售详细信息", daSetPOSSaleDetail.Tables[0]));
                }
                else
                {
                    // Not found: all fields empty except the bill number, with an empty detail
                    // table so the report can still render.
                    ReportParameter[] reportParameters = new ReportParameter[9];
                    reportParameters[0] = new ReportParameter("收款机编号", "");
                    reportParameters[1] = new ReportParameter("仓库名称", "");
                    reportParameters[2] = new ReportParameter("结算状态", "");
                    reportParameters[3] = new ReportParameter("会员卡", "");
                    reportParameters[4] = new ReportParameter("客户", "");
                    reportParameters[5] = new ReportParameter("售货员", "");
                    reportParameters[6] = new ReportParameter("日期", "");
                    reportParameters[7] = new ReportParameter("单类型", "");
                    reportParameters[8] = new ReportParameter("单号", paraValue);
                    localReport.SetParameters(reportParameters);
                    DataSetPOSSaleDetail daSetPOSSaleDetail = new DataSetPOSSaleDetail();
                    localReport.DataSources.Add(new ReportDataSource("DataSetPOSSaleDetail_POS销售详细信息", daSetPOSSaleDetail.Tables[0]));
                    MessageBox.Show(this, "未找到该POS销售单，请确认该单是否已删除！\n", "提示",
                            MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            else
            {
                // A failed server call shows the error and leaves the target report without
                // parameters or data.
                MessageBox.Show(this, "错误代码：0704162221。获取POS端销售单失败！\n" + paraMsg, "提示",
                     MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        //下钻到赠品单，参数是赠送单单号
        private void drillToMemberPresentBill(LocalReport localReport, string paraValue)
        {
            // Loads one gift bill by number and fills its 14 parameters and
            // "DataSetMemberPresent_会员赠品单详细信息" rows; header values come from the first row.
            string paraMsg = "";
            DataSet DS = new DataSet();
            if (ClassReport.LoadMemberPresentBillBYID(
                FormMain.SystemParameter.ServerAddress,
                FormMain.SystemParameter.UserInfoString,
                paraValue,
                ref DS,//得到返回的DataSet
                ref paraMsg))
            {
                if (DS.Tables[0].Rows.Count > 0)
                {
                    ReportParameter[] reportParameters = new ReportParameter[14];
                    reportParameters[0] = new ReportParameter("商户名", FormMain.SystemParameter.CompanyName);
                    reportParameters[1] = new ReportParameter("开单日期", DS.Tables[0].Rows[0]["赠送日期"].ToString());
                    reportParameters[2] = new ReportParameter("会员ID", DS.Tables[0].Rows[0]["会员编号"].ToString());
                    reportParameters[3] = new ReportParameter("会员姓名", DS.Tables[0].Rows[0]["会员姓名"].ToString());
                    reportParameters[4] = new ReportParameter("会员等级", DS.Tables[0].Rows[0]["当前等级"].ToString());
                    reportParameters[5] = new ReportParameter("仓库", DS.Tables[0].Rows[0]["仓库"].ToString());
                    reportParameters[6] = new ReportParameter("可用积分", DS.Tables[0].Rows[0]["当前可用积分"].ToString());
                    reportParameters[7] = new ReportParameter("抵扣积分", DS.Tables[0].Rows[0]["抵扣积分总数"].ToString());
                    reportParameters[8] = new ReportParameter("电话", FormMain.SystemParameter.CompanyTel);
                    reportParameters[9] = new ReportParameter("地址", FormMain.SystemParameter.CompanyAddress);
                    ClassUserInfo UserInfo = new ClassUserInfo(FormMain.SystemParameter.UserInfoString);
                    reportParameters[10] = new ReportParameter("制单人", UserInfo.StaffName);
                    reportParameters[11] = new ReportParameter("经手人", DS.Tables[0].Rows[0]["经手人"].ToString());
                    reportParameters[12] = new ReportParameter("单号", paraValue);
                    reportParameters[13] = new ReportParameter("备注", DS.Tables[0].Rows[0]["备注"].ToString());
                    localReport.SetParameters(reportParameters);
                    //关于商化交易清单详情
                    DS.DataSetMemberPresent DS0 = new DS.DataSetMemberPresent();
                    for (int i = 0; i < DS.Tables[0].Rows.Count; i++)
                    {
                        DataRow dr = DS0.Tables[0].NewRow();
                        dr["用户编号"] = DS.Tables[0].Rows[i]["用户编号"];
                        dr["赠品单编号"] = DS.Tables[0].Rows[i]["赠品单编号"];
                        dr["单内序号"] = DS.Tables[0].Rows[i]["单内序号"];
                        dr["商品名称"] = DS.Tables[0].Rows[i]["商品名称"];
                        dr["计量单位"] = DS.Tables[0].Rows[i]["计量单位"];
                        dr["单品抵扣积分"] = DS.Tables[0].Rows[i]["单品抵扣积分"];
                        dr["数量"] = DS.Tables[0].Rows[i]["数量"];
                        dr["抵扣积分小计"] = DS.Tables[0].Rows[i]["抵扣积分小计"];
                        DS0.Tables[0].Rows.Add(dr);
                    }
                    localReport.DataSources.Add(new ReportDataSource("DataSetMemberPresent_会员赠品单详细信息", DS0.Tables[0]));
                    // Also switches to the "竖版级" layout here; Drillthrough sets the same mode and
                    // calls setposition again afterwards.
                    drillTo = "竖版级";
                    setposition();
                }
                else
                {
                    // Not found: the bill date shows the current time and all member fields are
                    // empty, with an empty detail table.
                    ReportParameter[] reportParameters = new ReportParameter[14];
                    reportParameters[0] = new ReportParameter("商户名", FormMain.SystemParameter.CompanyName);
                    reportParameters[1] = new ReportParameter("开单日期", System.DateTime.Now.ToString());
                    reportParameters[2] = new ReportParameter("会员ID", "");
                    reportParameters[3] = new ReportParameter("会员姓名", "");
                    reportParameters[4] = new ReportParameter("会员等级", "");
                    reportParameters[5] = new ReportParameter("仓库", "");
                    reportParameters[6] = new ReportParameter("可用积分", "");
                    reportParameters[7] = new ReportParameter("抵扣积分", "");
                    reportParameters[8] = new ReportParameter("电话", FormMain.SystemParameter.CompanyTel);
                    reportParameters[9] = new ReportParameter("地址", FormMain.SystemParameter.CompanyAddress);
                    reportParameters[10] = new ReportParameter("制单人", "");
                    reportParameters[11] = new ReportParameter("经手人", "");
                    reportParameters[12] = new ReportParameter("单号", paraValue);
                    reportParameters[13] = new ReportParameter("备注", "");
                    localReport.SetParameters(reportParameters);
                    //相关商化交易清单详情
                    DS.DataSetMemberPresent DS1 = new DS.DataSetMemberPresent();
                    localReport.DataSources.Add(new ReportDataSource("DataSetMemberPresent_会员赠品单详细信息", DS1.Tables[0]));
                    MessageBox.Show(this, "未找到该赠品单，请确认该单是否已删除！\n", "提示",
                            MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            else
            {
                // A failed server call shows the error and leaves the target report without
                // parameters or data.
                MessageBox.Show(this, "错误代码：0704281447。获取赠品单单失败！\n" + paraMsg, "提示",
                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }
        //下钻到扣除赠送积分单，参数是扣除/赠送积分单单号
        private void drillToMemberPresentDeductIntegralBill(LocalReport localReport, string paraValue)
        {
            // Loads a points bill: the "ZS" prefix uses the present loader and the "KC" prefix the
            // deduct loader; both fill the same 15 parameters.
            string paraMsg = "";
            DataSet DS = new DataSet();
            // Local flag, separate from the isLoad field; it becomes true only when the call
            // succeeds and returns at least one row.
            bool isLoad = false;
            string addOrDeduceStr = "";
            // Any other prefix calls no loader and falls through to the placeholder parameters
            // with an empty 单类型.
            if (paraValue.Substring(0, 2) == "ZS")
            {
                addOrDeduceStr = "赠送";
                if (ClassReport.GetPresentIntegralBillBYID(
                FormMain.SystemParameter.ServerAddress,
                FormMain.SystemParameter.UserInfoString,
                paraValue,
                ref DS,//得到返回的DataSet
                ref paraMsg))
                {
                    if (DS.Tables.Count > 0 && DS.Tables[0].Rows.Count > 0)
                    {
                        isLoad = true;
                    }
                }
                else
                {
                    MessageBox.Show(this, "错误代码：0704241736。获取赠送积分单信息失败！\n" + paraMsg, "提示",
                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            else if (paraValue.Substring(0, 2) == "KC")
            {
                addOrDeduceStr = "扣除";
                if (ClassReport.GetDeductIntegralBillBYID(FormMain.SystemParameter.ServerAddress,
                FormMain.SystemParameter.UserInfoString,
                paraValue,
                ref DS,//得到返回的DataSet
                ref paraMsg))
                {
                    if (DS.Tables.Count > 0 && DS.Tables[0].Rows.Count > 0)
                    {
                        isLoad = true;
                    }
                }
                else
                {
                    MessageBox.Show(this, "错误代码：0704241737。获取扣除积分单信息失败！\n" + paraMsg, "提示",
                     MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            if (isLoad)
            {
                ReportParameter[] reportParameters = new ReportParameter[15];
                reportParameters[0] = new ReportParameter("商户名", FormMain.SystemParameter.CompanyName);
                reportParameters[1] = new ReportParameter("单类型", addOrDeduceStr);
                reportParameters[2] = new ReportParameter("单编号", paraValue);
                reportParameters[3] = new ReportParameter("开单日期", DS.Tables[0].Rows[0]["日期"].ToString());
                reportParameters[4] = new ReportParameter("会员ID", DS.Tables[0].Rows[0]["会员编号"].ToString());
                if (DS.Tables[0].Rows[0]["会员名称"] != DBNull.Value)
                {
                    reportParameters[5] = new ReportParameter("会员名称", DS.Tables[0].Rows[0]["会员名称"].ToString());
                }
                else
                {
                    reportParameters[5] = new ReportParameter("会员名称", "");
                }
                // Joins the two phone columns with "/" when both are present, e.g. 联系电话 "A" and
                // 手机电话 "B" give "A/B"; one alone is used as is.
                string userphone = "";
                if (DS.Tables[0].Rows[0]["联系电话"] != DBNull.Value)
                {
                    userphone = DS.Tables[0].Rows[0]["联系电话"].ToString();
                }
                if (DS.Tables[0].Rows[0]["手机电话"] != DBNull.Value)
                {
                    if (userphone.Length > 0)
                    {
                        userphone = userphone + "/" + DS.Tables[0].Rows[0]["手机电话"].ToString();
                    }
                    else
                    {
                        userphone += DS.Tables[0].Rows[0]["手机电话"].ToString();
                    }
                }
                reportParameters[6] = new ReportParameter("会员电话", userphone);
                string useraddress = "";
                if (DS.Tables[0].Rows[0]["邮政地址"] != DBNull.Value)
                {
                    useraddress = DS.Tables[0].Rows[0]["邮政地址"].ToString();
                }
                reportParameters[7] = new ReportParameter("会员地址", useraddress);
                // Points default to "0" and the other optional fields to empty text when the
                // column is DBNull.
                string integralValue = "0";
                if (DS.Tables[0].Rows[0]["积分"] != DBNull.Value)
                {
                    integralValue = DS.Tables[0].Rows[0]["积分"].ToString();
                }
                reportParameters[8] = new ReportParameter("积分数量", integralValue);
                string memo = "";
                if (DS.Tables[0].Rows[0]["说明"] != DBNull.Value)
                {
                    memo = DS.Tables[0].Rows[0]["说明"].ToString();
                }
                reportParameters[9] = new ReportParameter("备注", memo);
                reportParameters[10] = new ReportParameter("电话", FormMain.SystemParameter.CompanyTel);
                reportParameters[11] = new ReportParameter("地址", FormMain.SystemParameter.CompanyAddress);
                ClassUserInfo UserInfo = new ClassUserInfo(FormMain.SystemParameter.UserInfoString);
                reportParameters[12] = new ReportParameter("制单人", UserInfo.StaffName);
                string ares = "";
                if (DS.Tables[0].Rows[0]["经手人"] != DBNull.Value)
                {
                    ares = DS.Tables[0].Rows[0]["经手人"].ToString();
                }
                reportParameters[13] = new ReportParameter("经手人", ares);
                reportParameters[14] = new ReportParameter("单号", paraValue);
                localReport.SetParameters(reportParameters);
                // The report is always given an empty "DataSetYFKFKD_应付账款付款信息" table; only the
                // parameters carry the bill content.
                DS.DataSetYFKFKD dse = new DS.DataSetYFKFKD();
                localReport.DataSources.Add(new ReportDataSource("DataSetYFKFKD_应付账款付款信息", dse.Tables[0]));
            }
            else
            {
                // Placeholder path for a failed or empty load: the bill date shows the current
                // time and the note field tells the user the bill could not be read.
                ReportParameter[] reportParameters = new ReportParameter[15];
                reportParameters[0] = new ReportParameter("商户名", FormMain.SystemParameter.CompanyName);
                reportParameters[1] = new ReportParameter("单类型", addOrDeduceStr);
                reportParameters[2] = new ReportParameter("单编号", paraValue);
                reportParameters[3] = new ReportParameter("开单日期", System.DateTime.Now.ToString());
                reportParameters[4] = new ReportParameter("会员ID", "");
                reportParameters[5] = new ReportParameter("会员名称", "");
                reportParameters[6] = new ReportParameter("会员电话", "");
                reportParameters[7] = new ReportParameter("会员地址", "");
                reportParameters[8] = new ReportParameter("积分数量", "0");
                reportParameters[9] = new ReportParameter("备注", "无法得到该" + addOrDeduceStr + "积分单信息！");
                reportParameters[10] = new ReportParameter("电话", FormMain.SystemParameter.CompanyTel);
                reportParameters[11] = new ReportParameter("地址", FormMain.SystemParameter.CompanyAddress);
                ClassUserInfo UserInfo = new ClassUserInfo(FormMain.SystemParameter.UserInfoString);
                reportParameters[12] = new ReportParameter("制单人", UserInfo.StaffName);
                reportParameters[13] = new ReportParameter("经手人", "");
                reportParameters[14] = new ReportParameter("单号", paraValue);
                localReport.SetParameters(reportParameters);
                DS.DataSetYFKFKD dse = new DS.DataSetYFKFKD();
                localReport.DataSources.Add(new ReportDataSource("DataSetYFKFKD_应付账款付款信息", dse.Tables[0]));
            }
        }
        //返回功能
        private void reportViewer1_Back(object sender, BackEventArgs e)
        {
            drillTo = "横版级";
            // Keeps the counter in step with Drillthrough's increment.
            drillDeep--;//返回上一层
            setposition();
            // The width is set after setposition, so the Resize handler runs setposition again for
            // the new width.
            this.Width = 1020;//回到默认的粗细度
        }

        /// <summary>
        /// Refilters the cached rows from the last query; before any query returned data nothing
        /// happens.
        /// </summary>
        private void checkBoxZeroNow_CheckedChanged(object sender, EventArgs e)
        {
            if (this.isLoad)
            {
                fillData();
            }
        }

        /// <summary>
        /// Same as the other checkbox: fillData reads both boxes, so either change rebuilds the
        /// filtered view.
        /// </summary>
        private void checkBoxZeroChange_CheckedChanged(object sender, EventArgs e)
        {
            if (this.isLoad)
            {
                fillData();
            }
        }
    }
}
