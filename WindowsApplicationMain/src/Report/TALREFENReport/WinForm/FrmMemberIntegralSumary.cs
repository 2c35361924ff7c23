/*
 * Shows a member points summary for a chosen date range in a local report viewer, and lets the
 * user drill from it to one member's points detail and from there to single bills. btPreview_Click
 * rebuilds the viewer. setParameters then writes the header, loadData pulls every summary row for
 * the range from the server into memberIntegralSummaryDS, and fillData filters those rows by the
 * two check boxes into showDS, which becomes the bound data set. The check boxes re-run
 * setParameters and fillData on the cached rows without another server call, but only once isLoad
 * is true and only while drillDeep is 0. reportViewer_Drillthrough picks the target report by
 * parameter name and bill-number prefix, then fills that report's parameters and data source. It
 * also sets drillTo, so that setposition, printing and resizing use the wide (横版级) or narrow (竖版级)
 * layout; reportViewer_Back and the resize and activation handlers keep drillDeep and that layout
 * in step.
 */
using System;
using System.Windows.Forms;
using System.Data;
using Microsoft.Reporting.WinForms;
using System.Globalization;
using ClassLibraryOperation.Report;
using ClassLibraryUserInfo;
using ClassLibraryCommon;

namespace WindowsApplicationMain.Report.TALREFENReport.WinForm
{
    /// <summary>
    /// 会员积分汇总表窗体类。
    /// </summary>
    public partial class FrmMemberIntegralSumary : Form
    {
        /// <summary>会员积分以及会员都在此ds中,一次性的全部加载完毕。在第一次点击查看按钮时加载此ds。在报表钻取中会使用到汇总表的值。</summary>
        private DS.DataSetMemberIntegralSummay memberIntegralSummaryDS;

        /// <summary>最后要传给报表的ds。</summary>
        private DS.DataSetMemberIntegralSummay showDS;

        /// <summary>鼠标横坐标 设置在报表界面控件的提示框使用,使提示框出现在控件右下角的位置。</summary>
        private int MouseX = 0;

        /// <summary>鼠标纵坐标 设置在报表界面控件的提示框使用,使提示框出现在控件右下角的位置。</summary>
        private int MouseY = 0;

        /// <summary>是否已经加载过数据。只有isLoad为true。才可以执行会员积分报表。员积分明细表和销售单、赠品单 这三张表是单据级别的报表，从会员积分汇总表穿透得到。因此不需要加载，直接根据穿透参数得到。因此可以从查询按钮开始查看报表。</summary>
        private bool isLoad = false;

        /// <summary>报表钻取深度。</summary>
        private int drillDeep = 0;

        /// <summary>钻取布局。指钻取后的画面布局。横版 /  竖版。会员积分汇总表是横版，会员积分明细表是横版，销售单、采购单、赠品单是竖版。</summary>
        private string drillTo = "横版级";

        /// <summary>用来控制checkBoxZeroNow_CheckedChanged 和 checkBoxZeroChange_CheckedChanged 事件响应的信号。</summary>
        private bool isUser = true;

        /// <summary>是否为第一次激活窗体。ActiveForm 事件会多次激活，当第一次激活时才刷新界面。避免钻取后再次激活的情况。</summary>
        private bool isFirstActived = true;

        /// <summary>
        /// 无参构造函数。
        /// </summary>
        public FrmMemberIntegralSumary()
        {
            // Builds the controls. The designer already gives the viewer the embedded summary
            // report and a data source bound to the empty typed data set, so the first activation
            // can set header parameters and render before any data is loaded.
            InitializeComponent();
        }

        /// <summary>
        /// 窗口布局改变时执行，使界面frmReport中的各个控件仍然定位在右上角。
        /// </summary>
        private void setposition()
        {
            // Reads the layout chosen by the latest preview, drillthrough or back step. A value
            // matching neither case leaves the viewer's size untouched, but the header controls
            // below are still moved relative to it.
            string drillTo = this.drillTo;
            switch (drillTo)
            {
                case "横版级":
                    {
                        // Wide layout is a fixed 1010-pixel viewer centred in the form. At the
                        // 1020-pixel width forced elsewhere, Left is (1020 - 1010) / 2 = 5.
                        this.reportViewer.Width = 1010;
                        this.reportViewer.Left = (this.Width - this.reportViewer.Width) / 2;
                        // Keeps 100 pixels of the form's outer height for the header strip and the
                        // frame, so a 700-pixel-high form gives a 600-pixel viewer.
                        this.reportViewer.Height = this.Height - (5 + 55 + 40);
                        break;
                    }
                case "竖版级":
                    {
                        // Narrow layout for single bills is 750 pixels wide and centred, so a
                        // 1020-pixel form gives Left = (1020 - 750) / 2 = 135.
                        this.reportViewer.Width = 750;
                        this.reportViewer.Left = (this.Width - this.reportViewer.Width) / 2;
                        this.reportViewer.Height = this.Height - (5 + 55 + 40);
                        break;
                    }
            }
            // Right-aligns the close button with the viewer's right edge. With Left 5, width 1010
            // and the 88-pixel button, Left becomes 5 + 1010 - 88 = 927.
            this.btClose.Left = this.reportViewer.Left + (this.reportViewer.Width - this.btClose.Width);
            this.btClose.Top = 12;
            // Help and print follow leftwards with 6-pixel gaps, giving 927 - 88 - 6 = 833 and 833
            // - 88 - 6 = 739 in the same example. Each line reads the previous button's new Left,
            // so these three must stay in this order.
            this.btHelp.Left = this.btClose.Left - this.btHelp.Width - 6;
            this.btHelp.Top = 12;
            this.btPrint.Left = this.btHelp.Left - this.btPrint.Width - 6;
            this.btPrint.Top = 12;

            // The date pickers, their labels and the preview button keep fixed offsets from the
            // viewer's left edge, so the whole header moves with the centred viewer. For example,
            // DTTo sits at Left + 170 and btPreview at Left + 310.
            this.labelFrom.Left = this.reportViewer.Left + 0;
            this.labelFrom.Top = 16;
            this.DTFrom.Left = this.reportViewer.Left + 30;
            this.DTFrom.Top = 12;
            this.labelTo.Left = this.reportViewer.Left + 145 + 2;
            this.labelTo.Top = 16;
            this.DTTo.Left = this.reportViewer.Left + 170 + 0;
            this.DTTo.Top = 12;
            this.btPreview.Left = this.reportViewer.Left + 310;
            this.btPreview.Top = 12;

            // The filter check boxes form a second row under the pickers and take their Left from
            // DTFrom and DTTo. They must therefore be placed after those pickers have been moved.
            this.checkBoxZeroNow.Left = DTFrom.Left;
            this.checkBoxZeroNow.Top = 38;

            this.checkBoxZeroChange.Left = DTTo.Left;
            this.checkBoxZeroChange.Top = 38;
        }

        /// <summary>
        /// 载入窗体时，执行初始化设置工作。
        /// </summary>
        private void frmReport_Load(object sender, EventArgs e)
        {
            //日期设置
            int year = DateTime.Now.Year;
            // Defaults the range to the whole current month, from its first day to the day before
            // the first of next month.
            int n = DateTime.Now.Month;
            
            // The date is built as text, with the year padded to four digits, the month to two and
            // the day fixed to 01, and then parsed with the current culture.
            DateTime dtFrom = DateTime.Parse(year.ToString("0000") + "/" + n.ToString("00") + "/01");
            this.DTFrom.Value = dtFrom;
            // Month 12 rolls over: n becomes 13, is reset to 1 and the year advances, so temp
            // becomes the first day of the next year.
            n = n + 1;
            if (n > 12)
            {
                n = 1;
                year = year + 1;
            }                            
            DateTime temp = DateTime.Parse(year.ToString("0000") + "/" + n.ToString("00") + "/01");
            // Steps back one day with the invariant culture's calendar, so the first of next month
            // turns into the last day of this month, whether that is the 28th, 29th, 30th or 31st.
            Calendar gc = CultureInfo.InvariantCulture.Calendar;
            DateTime dtTo = gc.AddDays(temp, -1);
            this.DTTo.Value = dtTo;
        }

        /// <summary>
        /// 加载会员积分汇总表。
        /// （1）设定一些报表显示要求。
        /// （2）给报表展示画面传值。
        /// 报表加载完毕时，还没有被绑定session，所以不用指出报表存放的位置。当点击查看按钮时才有session产生
        /// </summary>
        private void btPreview_Click(object sender, EventArgs e)
        {
            //判断终止日期是否小于开始日期。
            if (DTFrom.Value > DTTo.Value)
            {
                // A start later than the end stops here, before the viewer is reset, so the report
                // already on screen stays as it was.
                MessageBox.Show(this, "结束日期不应该小于起始日期！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return ;
            }
            
            // Reset drops the viewer's report definition, data sources and parameters, so the
            // steps below must re-attach the summary report and its BindingSource data source
            // before any parameter can be set.
            this.reportViewer.Reset();
            ReportDataSource reportDataSource = new ReportDataSource();
            ((System.ComponentModel.ISupportInitialize)(this.会员积分汇总BindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataSetMemberIntegralSummay)).BeginInit();
            this.SuspendLayout();
            
            // Points the BindingSource at the 会员积分汇总 table of whatever data set instance
            // dataSetMemberIntegralSummay holds now; after an earlier preview this is the previous
            // showDS.
            this.会员积分汇总BindingSource.DataMember = "会员积分汇总";
            this.会员积分汇总BindingSource.DataSource = this.dataSetMemberIntegralSummay;

            this.dataSetMemberIntegralSummay.DataSetName = "DataSetMemberIntegralSummay";
            this.dataSetMemberIntegralSummay.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            this.reportViewer.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)));

            // The name must match the data set name inside the embedded RDLC; otherwise the report
            // finds no rows for its table.
            reportDataSource.Name = "DataSetMemberIntegralSummay_会员积分汇总";
            reportDataSource.Value = this.会员积分汇总BindingSource;
            this.reportViewer.LocalReport.DataSources.Add(reportDataSource);
            // The report definition is loaded before setParameters runs, because SetParameters
            // checks parameter names against the loaded definition.
            this.reportViewer.LocalReport.ReportEmbeddedResource = "WindowsApplicationMain.Report.TALREFENReport.Report.ReportMemberIntegralSummary.rdlc";

            ((System.ComponentModel.ISupportInitialize)(this.会员积分汇总BindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataSetMemberIntegralSummay)).EndInit();
            this.ResumeLayout(false);
            this.reportViewer.Enabled = true;

            // Every preview starts again at the top level in the wide layout. This lets the check
            // boxes work again and makes printing use the wide orientation.
            drillDeep = 0;
            drillTo = "横版级";
            setposition();

            //设置表头
            setParameters();

            //加载数据
            this.loadData();

            //填充数据
            this.fillData();
        }

        /// <summary>
        /// 打印报表。
        /// </summary>
        private void btPrint_Click(object sender, EventArgs e)
        {
            // Sends the viewer's LocalReport to the print helper, with 0 for the wide layout and 1
            // for the narrow one. drillTo is only ever assigned these two values in this class, so
            // one branch always runs.
            PrintReport prnReport = new PrintReport();
            switch (this.drillTo)
            {
                case "横版级":
                    {
                        prnReport.printReport(this.reportViewer.LocalReport, (byte)0);
                        break;
                    }
                case "竖版级":
                    {
                        prnReport.printReport(this.reportViewer.LocalReport, (byte)1);
                        break;
                    }
            }
        }

        /// <summary>
        /// 设置表头。
        /// </summary>
        private void setParameters()
        {
            // Fills the four header parameters of the summary report in one array. Their names
            // must match the parameters declared in its RDLC.
            ReportParameter[] reportParameters = new ReportParameter[4];
            reportParameters[0] = new ReportParameter("编制单位", "编制单位：" + FormMain.SystemParameter.CompanyName);
            // Both dates are shown in yyyy-MM-dd form, whatever time part the pickers carry.
            reportParameters[1] = new ReportParameter("时间段", "起始日期：" + DTFrom.Value.ToString("yyyy-MM-dd") + "  终止日期：" + DTTo.Value.ToString("yyyy-MM-dd"));

            // Builds the filter caption from the check boxes. The prefix contains no 会员, so
            // IndexOf("会员") > 0 is true only once the first filter text has been added.
            string strCondition = "数据过滤条件:";
            if (this.checkBoxZeroNow.Checked)
            {
                strCondition = strCondition + "不显示无积分会员";
            }
            if (this.checkBoxZeroChange.Checked)
            {
                // With both boxes ticked the caption ends 不显示无积分会员；不显示无发生额的会员. With only the
                // second ticked it ends 不显示无发生额的会员, with no separator.
                if (strCondition.IndexOf("会员")>0)//表示第一个条件也已打钩
                {
                    strCondition = strCondition +  "；不显示无发生额的会员";
                }
                else//只有第二个条件
                {
                    strCondition = strCondition +  "不显示无发生额的会员";
                }
            }
            // With neither box ticked the prefix still lacks 会员, so 无 is appended and the caption
            // reads 数据过滤条件:无.
            if (strCondition.IndexOf("会员") < 0)//没有任何过滤条件
            {
                strCondition = strCondition + "无";
            }
            reportParameters[2] = new ReportParameter("过滤条件", strCondition);
            // The operator name is parsed from the stored user-info string on each call.
            ClassUserInfo userInfo = new ClassUserInfo(FormMain.SystemParameter.UserInfoString);
            reportParameters[3] = new ReportParameter("操作员",userInfo.StaffName);

            // All four values are set in one call on the viewer's current local report, which at
            // this point is the summary report.
            this.reportViewer.LocalReport.SetParameters(reportParameters);
        }

        /// <summary>
        /// 加载会员积分数据。
        /// </summary>
        private void loadData()
        {
            string strErrMsg = "";

            // Starts from an empty copy of the bound data set's schema. Clone copies tables and
            // columns but no rows, so old summary rows never mix with the new load.
            this.memberIntegralSummaryDS = (DS.DataSetMemberIntegralSummay)this.dataSetMemberIntegralSummay.Clone();

            //加载会员积分汇总数据
            DataSet resDS = new DataSet();
            // A wait window stays up during the blocking server call and is hidden on both
            // outcomes.
            ClassWaitMessage cwm = new ClassWaitMessage("正在加载数据，请稍候........");
            cwm.Show();
            // Sends the raw picker values as the range. Rows come back through the ref DataSet and
            // any error text through strErrMsg.
            if (ClassReport.LoadMemberIntegralSummay(FormMain.SystemParameter.ServerAddress, FormMain.SystemParameter.UserInfoString, this.DTFrom.Value, this.DTTo.Value, ref resDS, ref strErrMsg))
            {
                cwm.Hide();
                //清空ds
                this.memberIntegralSummaryDS.Tables[0].Rows.Clear();

                // Only the first returned table is used, and its rows are imported one at a time
                // into the typed table; ImportRow keeps their values and row state. A reply with
                // no tables sets isLoad false, which stops the check boxes from filtering.
                if (resDS.Tables.Count > 0)
                {
                    for (int i = 0; i < resDS.Tables[0].Rows.Count; i++)
                    {
                        this.memberIntegralSummaryDS.Tables[0].ImportRow(resDS.Tables[0].Rows[i]);
                    }

                    this.isLoad = true;
                }
                else
                {
                    this.isLoad = false;
                }
            }
            else
            {
                cwm.Hide();
                // The server's message is shown first, followed by a fixed error code and a short
                // text.
                strErrMsg = strErrMsg + "\n" + "错误代码：0704151628。" + "加载会员积分汇总失败！";
                MessageBox.Show(this, strErrMsg, "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// 按条件将数据填入展示ds。
        /// </summary>
        private void fillData()
        {
            // Turns the two check boxes into a DataTable.Select expression and copies the matching
            // cached rows into a new showDS.
            string strCondition = "";
            bool isBeginSentence = true;

            // A fresh empty clone on every call, so rows filtered out this time are not left over
            // from an earlier filter.
            this.showDS = (DS.DataSetMemberIntegralSummay)this.dataSetMemberIntegralSummay.Clone();

            if (this.checkBoxZeroNow.Checked)
            {
                // First filter keeps members whose closing total points are not zero.
                strCondition = strCondition + "本期结存总积分<>0 ";
                isBeginSentence = false;
            }
            if (this.checkBoxZeroChange.Checked)
            {
                // isBeginSentence records whether a clause has already been written, so the second
                // clause is prefixed with and only when the first one is present.
                if (isBeginSentence)
                {
                    // Second filter keeps members whose four in and out columns for the period add
                    // up to a non-zero value. For example, 5 + 0 + 0 + 0 passes and 0 + 0 + 0 + 0
                    // is dropped.
                    strCondition = strCondition + "本期收入可用积分+本期收入总积分+本期发出可用积分+本期发出总积分<>0 ";
                }
                else
                {
                    strCondition = strCondition + " and " + "本期收入可用积分+本期收入总积分+本期发出可用积分+本期发出总积分<>0 ";
                }
                isBeginSentence = false;
            }
            if (isBeginSentence)
            {
                // With no box ticked the filter still needs an expression. This one keeps every
                // row whose 会员编号 is not the empty string.
                strCondition = strCondition + "会员编号<>''";
            }
            // Rows come back sorted by 会员编号 in ascending order, which fixes the order in which the
            // report lists members.
            DataRow[] rowSearch = this.memberIntegralSummaryDS.Tables[0].Select(strCondition, "会员编号 ASC");

            for(int i = 0; i<rowSearch.Length; i++)
            {
                this.showDS.Tables[0].ImportRow(rowSearch[i]);
            }

            // The filtered copy becomes the bound data set and the BindingSource is pointed at it,
            // and RefreshReport then re-renders from the new rows. memberIntegralSummaryDS is left
            // untouched, so a later tick or untick filters the full cached set again.
            this.dataSetMemberIntegralSummay = this.showDS;
            this.会员积分汇总BindingSource.DataSource = this.dataSetMemberIntegralSummay;
            this.reportViewer.RefreshReport();
        }
        
        /// <summary>
        /// 筛选条件1状态改变时，执行数据筛选操作。
        /// </summary>
        private void checkBoxZeroNow_CheckedChanged(object sender, EventArgs e)
        {
            // isUser is false only while a handler flips its own box back, so the nested
            // CheckedChanged raised by that flip does nothing.
            if (isUser)
            {
                // Below the top level the summary is not on screen, so the change is undone: the
                // box is restored to its previous state under isUser = false, and the message
                // follows.
                if (this.drillDeep != 0)//报表钻取后 再去改查询条件没有用。
                {
                    this.isUser = false;
                    this.checkBoxZeroNow.Checked = !this.checkBoxZeroNow.Checked;
                    this.isUser = true;

                    MessageBox.Show(this, "必须返回报表首层才可执行此操作！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
                // Before a successful load there are no cached rows to filter. The tick is then
                // simply read by the next preview.
                if (this.isLoad)//只有加载了数据才可以筛选。
                {
                    // The header is rebuilt before filtering, so the caption describes the rows
                    // that fillData puts on screen.
                    this.setParameters();
                    this.fillData();
                }
            }
        }

        /// <summary>
        /// 筛选条件2状态发生改变时，执行进行数据筛选操作。
        /// </summary>
        private void checkBoxZeroChange_CheckedChanged(object sender, EventArgs e)
        {
            // Same guard, undo step and load check as checkBoxZeroNow_CheckedChanged, applied here
            // to the movement filter.
            if (isUser)
            {
                if (this.drillDeep != 0)//报表钻取后 再去改查询条件没有用。
                {
                    this.isUser = false;
                    this.checkBoxZeroChange.Checked = !this.checkBoxZeroChange.Checked;
                    this.isUser = true;

                    MessageBox.Show(this, "必须返回报表首层才可执行此操作！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
                if (this.isLoad)//只有加载了数据才可以筛选。
                {
                    this.setParameters();
                    this.fillData();
                }
            }
        }

        /// <summary>
        /// 关闭按钮
        /// </summary>
        private void btClose_Click(object sender, EventArgs e)
        {
            // The Escape key also ends here, because the form's CancelButton is btClose.
            this.Close();
        }

        /// <summary>
        /// 帮助按钮
        /// </summary>
        private void btHelp_Click(object sender, EventArgs e)
        {
            // Shows only a message box; no help content is opened.
            MessageBox.Show("帮助文档正在制作中，请随时关注浩莲网站。");
        }

        /// <summary>
        /// 显示查看按钮快捷键提示框。
        /// </summary>
        private void btPreview_MouseHover(object sender, EventArgs e)
        {
            // Places the shared tip label 20 pixels to the right of and below the last point
            // recorded by btPreview_MouseMove, then sets its text to this button's shortcut.
            this.labelKeyTip.Left = MouseX + 20;
            this.labelKeyTip.Top = MouseY + 20;
            this.labelKeyTip.Text = "Alt+R";
            this.labelKeyTip.Show();
        }

        /// <summary>
        /// 隐藏查看按钮快捷键提示框。
        /// </summary>
        private void btPreview_MouseLeave(object sender, EventArgs e)
        {
            // Hides the shared label. All four buttons reuse labelKeyTip and only change its text
            // and position.
            this.labelKeyTip.Hide();
        }

        /// <summary>
        /// 记录查看按钮坐标。
        /// </summary>
        private void btPreview_MouseMove(object sender, MouseEventArgs e)
        {
            // e.X is relative to the button, so adding the button's Left turns it into a form X.
            // e.Y stays relative to the button, so for a 22-pixel button the tip's Top ends up
            // between 20 and 41.
            MouseX = e.X + this.btPreview.Left;
            MouseY = e.Y;
        }

        /// <summary>
        /// 显示打印按钮快捷键提示框。
        /// </summary>
        private void btPrint_MouseHover(object sender, EventArgs e)
        {
            // Same placement as the preview tip, using the coordinates last stored by
            // btPrint_MouseMove.
            this.labelKeyTip.Left = MouseX + 20;
            this.labelKeyTip.Top = MouseY + 20;
            this.labelKeyTip.Text = "Alt+P";
            this.labelKeyTip.Show();
        }

        /// <summary>
        /// 隐藏打印按钮快捷键提示框。
        /// </summary>
        private void btPrint_MouseLeave(object sender, EventArgs e)
        {
            this.labelKeyTip.Hide();
        }

        /// <summary>
        /// 记录打印按钮坐标。
        /// </summary>
        private void btPrint_MouseMove(object sender, MouseEventArgs e)
        {
            // Converts the button-relative X to form X in the same way as the preview button does.
            MouseX = e.X + this.btPrint.Left;
            MouseY = e.Y;
        }

        /// <summary>
        /// 显示帮助按钮快捷键提示框。
        /// </summary>
        private void btHelp_MouseHover(object sender, EventArgs e)
        {
            // Same placement, using the point stored by btHelp_MouseMove.
            this.labelKeyTip.Left = MouseX + 20;
            this.labelKeyTip.Top = MouseY + 20;
            this.labelKeyTip.Text = "Alt+H";
            this.labelKeyTip.Show();
        }

        /// <summary>
        /// 隐藏帮助按钮快捷键提示框。
        /// </summary>
        private void btHelp_MouseLeave(object sender, EventArgs e)
        {
            this.labelKeyTip.Hide();
        }

        /// <summary>
        /// 记录帮助按钮坐标。
        /// </summary>
        private void btHelp_MouseMove(object sender, MouseEventArgs e)
        {
            // Converts the button-relative X to form X for the help button.
            MouseX = e.X + this.btHelp.Left;
            MouseY = e.Y;
        }

        /// <summary>
        /// 显示关闭按钮快捷键提示框。
        /// </summary>
        private void btClose_MouseHover(object sender, EventArgs e)
        {
            // Same placement; the X stored for this button is already shifted left by
            // btClose_MouseMove.
            this.labelKeyTip.Left = MouseX + 20;
            this.labelKeyTip.Top = MouseY + 20;
            this.labelKeyTip.Text = "Alt+Q";
            this.labelKeyTip.Show();
        }

        /// <summary>
        /// 隐藏关闭按钮快捷键提示框。
        /// </summary>
        private void btClose_MouseLeave(object sender, EventArgs e)
        {
            this.labelKeyTip.Hide();
        }

        /// <summary>
        /// 记录关闭按钮坐标。
        /// </summary>
        private void btClose_MouseMove(object sender, MouseEventArgs e)
        {
            // Same conversion as the other buttons, shifted a further 64 pixels left, which is
            // about the width of the 62-pixel tip label. For example, a pointer at e.X 10 on a
            // button at Left 927 gives MouseX 873, and the tip's Left becomes 893.
            MouseX = e.X +this.btClose.Left - 64;
            MouseY = e.Y;
        }

        //--------------------------------------------报表钻取事件及其他事件部分---------------------------------------
        
        /// <summary>
        /// 报表钻取事件。可以用过getparameters知道钻取点的参数，并进行判断。
        /// 会员积分汇总表（1层） -> 会员积分明细表-> 销售单、赠品单 （3层）
        /// </summary>
        private void reportViewer_Drillthrough(object sender, DrillthroughEventArgs e)
        {
            // Each drillthrough raises the level count. reportViewer_Back lowers it, and the check
            // boxes refuse changes while it is not zero.
            this.drillDeep++;
            string paraValue = "";
            // e.Report is the report about to be shown. Its parameters already hold the values
            // passed by the drillthrough action, and this handler adds data and header values to
            // it before it renders.
            LocalReport localReport = (LocalReport)e.Report;
            ReportParameterInfoCollection reportParameters = localReport.GetParameters();

            ClassWaitMessage wm = new ClassWaitMessage("正在装载数据，请稍候......");
            // The parameter names tell which level is opening: 会员编号 means the member detail and 单号
            // means a single bill. setposition runs after every parameter in this loop, so the
            // layout always follows the latest drillTo.
            foreach (ReportParameterInfo parameter in reportParameters)
            {
                switch (parameter.Name)
                {
                    case "会员编号":
                        {
                            // The member detail report uses the wide layout, like the summary.
                            this.drillTo = "横版级";
                            paraValue = parameter.Values[0];
                            this.drillToMemberIntegralDetail(localReport, reportParameters, paraValue);
                            break;
                        }
                    case "单号":
                        {
                            paraValue = parameter.Values[0];
                            // The first two characters of the bill number choose the kind of bill,
                            // and the branches below are tried in order.
                            string strBillType = paraValue.Substring(0, 2);
                            if (strBillType == "XS")//代表要穿透到管理端销售单
                            {
                                this.drillTo = "竖版级";
                                this.drillToManageSaleBill(localReport, paraValue);
                            }
                            else
                            {
                                // Tried before the ZP, ZS and KC prefixes. A number whose first
                                // three characters form a valid integer is treated as a POS sale,
                                // and the form width is set to 1020 before its data is loaded.
                                if (ClassData.IsValidInteger(paraValue.Substring(0, 3)))//是否三位数字。还不严谨，但是够用。
                                {
                                    this.drillTo = "竖版级";
                                    this.Width = 1020;
                                    //单号不带XS,只有数字，说明穿透到POS端销售单
                                    this.drillToPOSSaleBill(localReport, paraValue);
                                }
                                else if (strBillType == "ZP")
                                {
                                    this.drillTo = "竖版级";
                                    this.drillToMemberPresentBill(localReport, paraValue);
                                }
                                else if (strBillType == "ZS" || strBillType == "KC")
                                {
                                    // ZS and KC bills share one loader, which itself picks the
                                    // present or deduct variant from the same prefix.
                                    this.drillTo = "竖版级";
                                    this.drillToMemberPresentDeductIntegralBill(localReport, paraValue);
                                }
                            }
                            break;
                        }
                    default:
                        break;
                }
                //钻取到了明细，重新设置这个钻取层的布局
                this.setposition();
            }
        }

        /// <summary>
        /// 第二层钻取。 钻取到会员积分明细表，将会员编号作为穿透参数。
        /// </summary>
        private void drillToMemberIntegralDetail(LocalReport localReport, ReportParameterInfoCollection reportParameters, string paraValue)
        {
            // Loads one member's point movements for the summary's date range and gives the detail
            // report nine header parameters and its rows.
            string strErrMsg = "";
            string memberCardID = "";
            string oldUsableIntegral = "";
            string oldTotalIngegral = "";
            string newUsableIntegral = "";
            string newTotalIngegral = "";

            //加载明细数据
            DataSet resDS = new DataSet();
            // The end bound sent here is midnight after DTTo's date, so a DTTo on day 30 with any
            // time of day becomes day 31 at 00:00. The summary load sends DTTo's value as it is.
            if (ClassReport.LoadMemberIntegralDetail(FormMain.SystemParameter.ServerAddress, FormMain.SystemParameter.UserInfoString, paraValue, this.DTFrom.Value, this.DTTo.Value.Date.AddDays(1), ref resDS, ref strErrMsg))
            {
                //创建报表参数列表
                ReportParameter[] reportParameter = new ReportParameter[9];
                reportParameter[0] = new ReportParameter("编制单位", "编制单位：" + FormMain.SystemParameter.CompanyName);
                reportParameter[1] = new ReportParameter("时间段", "起始日期：" + DTFrom.Value.ToString("yyyy-MM-dd") + "  终止日期：" + DTTo.Value.ToString("yyyy-MM-dd"));
                // Same caption logic as setParameters, built again here because the detail report
                // has its own 过滤条件 parameter and reads the current check boxes.
                string strCondition = "数据过滤条件:";
                if (this.checkBoxZeroNow.Checked)
                {
                    strCondition = strCondition + "不显示无积分会员";
                }
                if (this.checkBoxZeroChange.Checked)
                {
                    if (strCondition.IndexOf("会员") > 0)//表示第一个条件也已打钩
                    {
                        strCondition = strCondition + "；不显示无发生额的会员";
                    }
                    else//只有第二个条件
                    {
                        strCondition = strCondition + "不显示无发生额的会员";
                    }
                }
                if (strCondition.IndexOf("会员") < 0)//没有任何过滤条件
                {
                    strCondition = strCondition + "无";
                }
                reportParameter[2] = new ReportParameter("过滤条件", strCondition);
                //操作员
                ClassUserInfo userInfo = new ClassUserInfo(FormMain.SystemParameter.UserInfoString);
                reportParameter[3] = new ReportParameter("操作员",userInfo.StaffName);

                //找上一层的汇总表中是否有该会员编号。如果有则传相关参数到本层，以显示在本层表头。
                //获取之前的传值。
                foreach (ReportParameterInfo parameter in reportParameters)
                {
                    // Reads the values passed in by the drillthrough action, taking Values[0] of
                    // each. Any that are absent stay as empty strings.
                    switch (parameter.Name)
                    {
                        case "会员编号":
                            {
                                memberCardID = parameter.Values[0];
                                break;
                            }
                        case "期初结存可用积分":
                            {
                                oldUsableIntegral = parameter.Values[0];
                                break;
                            }
                        case "期初结存总积分":
                            {
                                oldTotalIngegral = parameter.Values[0];
                                break;
                            }
                        case "期末结存可用积分":
                            {
                                newUsableIntegral = parameter.Values[0];
                                break;
                            }
                        case "期末结存总积分":
                            {
                                newTotalIngegral = parameter.Values[0];
                                break;
                            }
                        default:
                            break;
                    }
                }
                // The five values are written back explicitly, so that all nine parameters can be
                // set in a single SetParameters call.
                reportParameter[4] = new ReportParameter("会员编号", memberCardID);
                reportParameter[5] = new ReportParameter("期初结存可用积分", oldUsableIntegral);
                reportParameter[6] = new ReportParameter("期初结存总积分", oldTotalIngegral);
                reportParameter[7] = new ReportParameter("期末结存可用积分", newUsableIntegral);
                reportParameter[8] = new ReportParameter("期末结存总积分", newTotalIngegral);
                
                // Parameters are set before the data source is added. The name
                // DataSetMemberIntegralDetail_会员积分明细 must match the data set declared in the
                // detail report.
                localReport.SetParameters(reportParameter);
                localReport.DataSources.Add(new ReportDataSource("DataSetMemberIntegralDetail_会员积分明细", resDS.Tables[0]));
            }
            else
            {
                // On failure only a message appears, and the detail report receives no parameters
                // or data from this method.
                MessageBox.Show(this, "错误代码：0704161829。" + "获取会员积分明细失败！\n" + strErrMsg, "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// 第三层钻取。钻取到（管理端）销售单。
        /// 单据报表穿透时，要通过程序控制字符长度缩短。
        /// </summary>
        private void drillToManageSaleBill(LocalReport localReport, string paraValue)
        {
            // Builds the management-side sale bill: 23 header parameters taken from the first
            // result row and the company settings, plus one detail row per bill line.
            string strErrMsg = "";

            //加载（管理端）销售单详细数据
            DataSet resDS = new DataSet();
            if (ClassReport.LoadSaleBillBYID(FormMain.SystemParameter.ServerAddress, FormMain.SystemParameter.UserInfoString, paraValue, ref resDS, ref strErrMsg))
            {
                // Header values are read from row 0 only, while the line loop further down walks
                // every row of the same table.
                if (resDS.Tables[0].Rows.Count > 0)
                {
                    //创建报表参数列表
                    ReportParameter[] reportParameter = new ReportParameter[23];
                    reportParameter[0] = new ReportParameter("商户名", FormMain.SystemParameter.CompanyName);
                    reportParameter[1] = new ReportParameter("开单日期", resDS.Tables[0].Rows[0]["销售日期"].ToString());
                    reportParameter[2] = new ReportParameter("收款账户", resDS.Tables[0].Rows[0]["货款收款账户"].ToString());
                    // The print date is built from today's parts without zero padding, so month 3,
                    // day 7 ends in -3-7.
                    reportParameter[3] = new ReportParameter("打印日期", DateTime.Today.Year.ToString() + "-" + DateTime.Today.Month.ToString() + "-" + DateTime.Today.Day.ToString());
                    reportParameter[4] = new ReportParameter("出货仓库", resDS.Tables[0].Rows[0]["仓库"].ToString());
                    reportParameter[5] = new ReportParameter("购货单位名称", resDS.Tables[0].Rows[0]["顾客"].ToString());

                    //根据往来单位名称 从往来单位信息列表中得到该单位地址和电话
                    strErrMsg = "";
                    if (FormMain.MemberBaseInfo.Load(ref strErrMsg))
                    {
                        // The customer name goes into a DataTable.Select filter with single quotes
                        // doubled, so a name that contains ' stays inside the quoted literal.
                        DataRow[] dr = FormMain.MemberBaseInfo.MemberBaseInfoListDS.Tables[0].Select("往来单位名称='" + resDS.Tables[0].Rows[0]["顾客"].ToString().Replace("'", "''") + "'");
                        if(dr.Length>0)//可能有用户是新增，没有往来单位资料。
                        {
                            // A DBNull phone or address becomes an empty string. When the name has
                            // no match, or the member list fails to load, both parameters are
                            // empty as well.
                            if (dr[0]["手机电话"] == System.DBNull.Value)
                            {
                                reportParameter[6] = new ReportParameter("购货单位电话", "");
                            }
                            else
                            {
                                reportParameter[6] = new ReportParameter("购货单位电话", dr[0]["手机电话"].ToString());
                            }
                            if (dr[0]["邮政地址"] == System.DBNull.Value)
                            {
                                reportParameter[7] = new ReportParameter("购货单位地址", "");
                            }
                            else
                            {
                                reportParameter[7] = new ReportParameter("购货单位地址", dr[0]["邮政地址"].ToString());
                            }
                        }
                        else
                        {
                            reportParameter[6] = new ReportParameter("购货单位电话", "");
                            reportParameter[7] = new ReportParameter("购货单位地址", "");
                        }
                    }
                    else
                    {
                        reportParameter[6] = new ReportParameter("购货单位电话", "");
                        reportParameter[7] = new ReportParameter("购货单位地址", "");
                    }

                    // The amount in words comes from Money.GetCnString only when 总金额 passes
                    // ClassData.IsValidNumber. Otherwise the words are empty and the amount is 0.
                    if (ClassData.IsValidNumber(resDS.Tables[0].Rows[0]["总金额"].ToString()))
                    {
                        reportParameter[8] = new ReportParameter("金额大写", Money.GetCnString(resDS.Tables[0].Rows[0]["总金额"].ToString()));
                        if(resDS.Tables[0].Rows[0]["总金额"]==System.DBNull.Value)
                        {
                            reportParameter[9] = new ReportParameter("金额", "0");
                        }
                        else
                        {
                            reportParameter[9] = new ReportParameter("金额", resDS.Tables[0].Rows[0]["总金额"].ToString());
                        }
                    }
                    else
                    {
                        reportParameter[8] = new ReportParameter("金额大写", "");
                        reportParameter[9] = new ReportParameter("金额", "0");
                    }

                    string strStateStatus = "";
                    string totalMoney = "";
                    string actuallyReceiveMoney = "";
                    // A leading minus sign is stripped from both amounts before formatting, so a
                    // return bill with 总金额 -50 and 收款金额 -30 is handled as 50 and 30.
                    if (resDS.Tables[0].Rows[0]["总金额"] != System.DBNull.Value)
                    {
                        if (resDS.Tables[0].Rows[0]["总金额"].ToString().Substring(0, 1).Equals("-"))
                        {
                            totalMoney = resDS.Tables[0].Rows[0]["总金额"].ToString().Substring(1, resDS.Tables[0].Rows[0]["总金额"].ToString().Length - 1);
                        }
                        else
                        {
                            totalMoney = resDS.Tables[0].Rows[0]["总金额"].ToString();
                        }
                        totalMoney = Money.getMoneyFormatString(totalMoney);
                    }
                    if (resDS.Tables[0].Rows[0]["收款金额"] != System.DBNull.Value)
                    {
                        if (resDS.Tables[0].Rows[0]["收款金额"].ToString().Substring(0, 1).Equals("-"))
                        {
                            actuallyReceiveMoney = resDS.Tables[0].Rows[0]["收款金额"].ToString().Substring(1, resDS.Tables[0].Rows[0]["收款金额"].ToString().Length - 1);
                        }
                        else
                        {
                            actuallyReceiveMoney = resDS.Tables[0].Rows[0]["收款金额"].ToString();
                        }
                        actuallyReceiveMoney = Money.getMoneyFormatString(actuallyReceiveMoney);
                    }
                    // When 总金额 or 收款金额 is DBNull the string stays empty and counts as 0.
                    decimal billTotal = totalMoney.Length > 0 ? decimal.Parse(totalMoney) : 0;
                    // Outstanding is the bill total minus the amount received. For example, 50 -
                    // 30 = 20 gives the unpaid text, 30 - 50 = -20 is flipped to 20 and gives the
                    // overpaid text, and 0 means settled.
                    decimal needReceiveMoney = billTotal - (actuallyReceiveMoney.Length > 0 ? decimal.Parse(actuallyReceiveMoney) : 0);

                    // Return bills use the pay wording (实付, 未付, 多付) and every other business type
                    // uses the receive wording (实收, 未收, 多收); the arithmetic is the same in both.
                    if (resDS.Tables[0].Rows[0]["业务类型"].ToString().Equals("退货"))
                    {
                        if (needReceiveMoney == 0)
                        {
                            strStateStatus = "已结清";
                        }
                        else if (needReceiveMoney > 0)
                        {
                            strStateStatus = "实付货款: " + actuallyReceiveMoney + " " + "未付货款: " + Money.getMoneyFormatString(needReceiveMoney.ToString());
                        }
                        else
                        {
                            needReceiveMoney = needReceiveMoney * (-1);
                            strStateStatus = "实付货款: " + actuallyReceiveMoney + " " + "多付货款: " + Money.getMoneyFormatString(needReceiveMoney.ToString());
                        }
                    }
                    else
                    {
                        if (needReceiveMoney == 0)
                        {
                            strStateStatus = "已结清";
                        }
                        else if (needReceiveMoney > 0)
                        {
                            strStateStatus = "实收货款: " + actuallyReceiveMoney + " " + "未收货款: " + Money.getMoneyFormatString(needReceiveMoney.ToString());
                        }
                        else
                        {
                            needReceiveMoney = needReceiveMoney * (-1);
                            strStateStatus = "实收货款: " + actuallyReceiveMoney + " " + "多收货款: " + Money.getMoneyFormatString(needReceiveMoney.ToString());
                        }
                    }
                    reportParameter[10] = new ReportParameter("结算状态", strStateStatus);
                    reportParameter[11] = new ReportParameter("备注", resDS.Tables[0].Rows[0]["备注"].ToString());
                    reportParameter[12] = new ReportParameter("电话", FormMain.SystemParameter.CompanyTel);
                    reportParameter[13] = new ReportParameter("地址", FormMain.SystemParameter.CompanyAddress);
                    //制单人
                    ClassUserInfo userInfo = new ClassUserInfo(FormMain.SystemParameter.UserInfoString);
                    reportParameter[14] = new ReportParameter("制单人",userInfo.StaffName);
                    reportParameter[15] = new ReportParameter("经手人", resDS.Tables[0].Rows[0]["收款员"].ToString());
                    // Return bills get the (退货) title mark, the pay account, the inbound warehouse
                    // wording and an empty discount line. Other bills get sale wording and a
                    // computed discount.
                    if (resDS.Tables[0].Rows[0]["业务类型"].ToString().Equals("退货"))
                    {
                        reportParameter[16] = new ReportParameter("单类型", "(退货)");
                        reportParameter[17] = new ReportParameter("单号类型", "退货");
                        reportParameter[18] = new ReportParameter("单号", paraValue);
                        reportParameter[19] = new ReportParameter("账户类型", "付款");
                        reportParameter[20] = new ReportParameter("仓库类型", "入库");
                        reportParameter[21] = new ReportParameter("折扣信息", "");
                    }
                    else
                    {
                        reportParameter[16] = new ReportParameter("单类型", "");
                        reportParameter[17] = new ReportParameter("单号类型", "销售");
                        reportParameter[18] = new ReportParameter("单号", paraValue);
                        reportParameter[19] = new ReportParameter("账户类型", "收款");
                        reportParameter[20] = new ReportParameter("仓库类型", "出库");

                        // The list total sums 零售价 × 销售数量 over every row, counting DBNull as 0. For
                        // example, 15 × 2 plus 10 × 1 gives 40.
                        decimal actualSaleMoneyIntotal = 0.0M; //实际售价（全部的）
                        decimal retailPrice = 0.0M; //零售价
                        decimal saleNum = 0.0M; //销售数量
                        for (int i = 0; i < resDS.Tables[0].Rows.Count; i++)
                        {
                            if (resDS.Tables[0].Rows[i]["零售价"] != System.DBNull.Value)
                            {
                                retailPrice = decimal.Parse(resDS.Tables[0].Rows[i]["零售价"].ToString());
                            }
                            else
                            {
                                retailPrice = 0.0M;
                            }
                            if (resDS.Tables[0].Rows[i]["销售数量"] != System.DBNull.Value)
                            {
                                saleNum = decimal.Parse(resDS.Tables[0].Rows[i]["销售数量"].ToString());
                            }
                            else
                            {
                                saleNum = 0.0M;
                            }
                            actualSaleMoneyIntotal = actualSaleMoneyIntotal + retailPrice * saleNum;
                        }
                        string tipMessage = "";
                        // A list total of 0 would make the division below fail, so the tip reports
                        // the original prices as invalid instead.
                        if (actualSaleMoneyIntotal == 0)
                        {
                            tipMessage = "商品原价无效";
                        }
                        else
                        {
                            // discount = bill total × 10 ÷ list total, so 32 against 40
                            // gives 8, shown as 8折. The '#.#' format prints 8.5 as 8.5 and 0 as an
                            // empty string.
                            decimal discount = billTotal * 10 / actualSaleMoneyIntotal;
                            tipMessage = "商品总折扣：" + discount.ToString("#.#") + "折";
                        }
                        reportParameter[21] = new ReportParameter("折扣信息", tipMessage);
                    }
                    // The footer text comes from a shared setting on FormMain and is the same for
                    // every bill.
                    reportParameter[22] = new ReportParameter("表尾", FormMain.ReportTailMessage);

                    localReport.SetParameters(reportParameter);

                    //填充相关明细
                    DS.DataSetXSD detailDS = new DS.DataSetXSD();
                    // Lines are copied column by column into the typed DataSetXSD table whose
                    // schema the sale bill report expects. Columns not listed here keep their
                    // defaults.
                    for (int i = 0; i < resDS.Tables[0].Rows.Count; i++)
                    {
                        DataRow row = detailDS.Tables[0].NewRow();
                        row["用户编号"] = resDS.Tables[0].Rows[i]["用户编号"];
                        row["销售单编号"] = resDS.Tables[0].Rows[i]["销售单编号"];
                        row["单内序号"] = resDS.Tables[0].Rows[i]["单内序号"];
                        row["商品名称"] = resDS.Tables[0].Rows[i]["商品名称"];
                        row["计量单位"] = resDS.Tables[0].Rows[i]["计量单位"];
                        row["销售单价"] = resDS.Tables[0].Rows[i]["销售单价"];
                        row["销售数量"] = resDS.Tables[0].Rows[i]["销售数量"];
                        row["金额"] = resDS.Tables[0].Rows[i]["金额"];
                        row["备注"] = resDS.Tables[0].Rows[i]["备注"];
                        detailDS.Tables[0].Rows.Add(row);
                    }
                    // The data source name must match the data set declared in the sale bill
                    // report.
                    localReport.DataSources.Add(new ReportDataSource("DataSetXSD_销售单详细信息", detailDS.Tables[0]));
                }
                else
                {
                    // When no row matches, the report still receives all 23 parameters with
                    // blanks, sale wording and an empty detail table so it can render. The user is
                    // then told the bill may have been deleted.
                    ReportParameter[] reportParameter = new ReportParameter[23];
                    reportParameter[0] = new ReportParameter("商户名", FormMain.SystemParameter.CompanyName);
                    reportParameter[1] = new ReportParameter("开单日期", "");
                    reportParameter[2] = new ReportParameter("收款账户", "");
                    reportParameter[3] = new ReportParameter("打印日期", DateTime.Today.Year.ToString() + "-" + DateTime.Today.Month.ToString() + "-" + DateTime.Today.Day.ToString());
                    reportParameter[4] = new ReportParameter("出货仓库", "");
                    reportParameter[5] = new ReportParameter("购货单位名称", "");
                    reportParameter[6] = new ReportParameter("购货单位电话", "");
                    reportParameter[7] = new ReportParameter("购货单位地址", "");
                    reportParameter[8] = new ReportParameter("金额大写", "");
                    reportParameter[9] = new ReportParameter("金额", "0");
                    reportParameter[10] = new ReportParameter("结算状态", "");
                    reportParameter[11] = new ReportParameter("备注", "");
                    reportParameter[12] = new ReportParameter("电话", FormMain.SystemParameter.CompanyTel);
                    reportParameter[13] = new ReportParameter("地址", FormMain.SystemParameter.CompanyAddress);
                    ClassUserInfo userInfo = new ClassUserInfo(FormMain.SystemParameter.UserInfoString);
                    reportParameter[14] = new ReportParameter("制单人", userInfo.StaffName);
                    reportParameter[15] = new ReportParameter("经手人", "");
                    reportParameter[16] = new ReportParameter("单类型", "");
                    reportParameter[17] = new ReportParameter("单号类型", "销售");
                    reportParameter[18] = new ReportParameter("单号", paraValue);
                    reportParameter[19] = new ReportParameter("账户类型", "收款");
                    reportParameter[20] = new ReportParameter("仓库类型", "出库");
                    reportParameter[21] = new ReportParameter("折扣信息", "");
                    reportParameter[22] = new ReportParameter("表尾", FormMain.ReportTailMessage);
                    localReport.SetParameters(reportParameter);

                    DS.DataSetXSD detailDS = new DS.DataSetXSD();
                    localReport.DataSources.Add(new ReportDataSource("DataSetXSD_销售单详细信息", detailDS.Tables[0]));
                    MessageBox.Show(this, "未找到该销售单，请确认该单是否已删除！\n", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            else
            {
                // A failed server call shows only the message; the bill report receives no
                // parameters or data from this method.
                MessageBox.Show(this, "错误代码：0704162042。获取管理端销售单失败！\n" + strErrMsg, "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// 第三层钻取。钻取到POS端销售单。
        /// </summary>
        private void drillToPOSSaleBill(LocalReport localReport, string paraValue)
        {
            // Builds the POS sale bill: nine header parameters from the first row and one detail
            // row per line.
            string strErrMsg = "";

            //加载POS端销售单详细数据          
            DataSet resDS = new DataSet();
            if (ClassReport.LoadPOSSaleBillBYID(FormMain.SystemParameter.ServerAddress, FormMain.SystemParameter.UserInfoString, paraValue, ref resDS, ref strErrMsg))
            {
                if (resDS.Tables[0].Rows.Count > 0)
                {
                    //创建报表参数列表
                    ReportParameter[] reportParameter = new ReportParameter[9];
                    reportParameter[0] = new ReportParameter("收款机编号", resDS.Tables[0].Rows[0]["POS机编号"].ToString());
                    reportParameter[1] = new ReportParameter("仓库名称", resDS.Tables[0].Rows[0]["仓库"].ToString());
                    reportParameter[2] = new ReportParameter("结算状态", resDS.Tables[0].Rows[0]["结账状态"].ToString());
                    reportParameter[3] = new ReportParameter("会员卡", resDS.Tables[0].Rows[0]["顾客"].ToString());

                    //根据卡号 从客户信息列表中得到该客户姓名。
                    strErrMsg = "";
                    // The 顾客 column holds the card number, which is looked up in the member list
                    // as 往来单位名称 to find a 姓名, with quotes doubled in the filter. No match, or a
                    // failed list load, leaves the customer empty.
                    if (FormMain.MemberBaseInfo.Load(ref strErrMsg))
                    {
                        DataRow[] dr = FormMain.MemberBaseInfo.MemberBaseInfoListDS.Tables[0].Select("往来单位名称='" + resDS.Tables[0].Rows[0]["顾客"].ToString().Replace("'", "''") + "'");
                        if (dr.Length > 0)
                        {
                            if (dr[0]["姓名"] == System.DBNull.Value)
                            {
                                reportParameter[4] = new ReportParameter("客户", "");
                            }
                            else
                            {
                                reportParameter[4] = new ReportParameter("客户", dr[0]["姓名"].ToString());
                            }
                        }
                        else//可能有退单没有客户信息。
                        {
                            reportParameter[4] = new ReportParameter("客户", "");
                        }
                    }
                    else
                    {
                        reportParameter[4] = new ReportParameter("客户", "");
                    }
                    reportParameter[5] = new ReportParameter("售货员", resDS.Tables[0].Rows[0]["收款员"].ToString());
                    reportParameter[6] = new ReportParameter("日期", resDS.Tables[0].Rows[0]["销售日期"].ToString());
                    string temp = resDS.Tables[0].Rows[0]["业务类型"].ToString();
                    // Only the business type POS退货 adds a title mark; every other type gets an
                    // empty one.
                    if (temp.Equals("POS退货"))
                    {
                        temp = "(POS退货)";
                    }
                    else
                    {
                        temp = "";
                    }
                    reportParameter[7] = new ReportParameter("单类型", temp);
                    reportParameter[8] = new ReportParameter("单号", paraValue);
                    localReport.SetParameters(reportParameter);

                    //填充相关明细
                    DataSetPOSSaleDetail detailDS = new DataSetPOSSaleDetail();
                    for (int i = 0; i < resDS.Tables[0].Rows.Count; i++)
                    {
                        DataRow row = detailDS.Tables[0].NewRow();
                        row["用户编号"] = resDS.Tables[0].Rows[i]["用户编号"];
                        row["销售单编号"] = resDS.Tables[0].Rows[i]["销售单编号"];
                        row["单内序号"] = resDS.Tables[0].Rows[i]["单内序号"];                        
                        row["商品名称"] = resDS.Tables[0].Rows[i]["商品名称"];
                        row["规格"] = resDS.Tables[0].Rows[i]["规格"];
                        row["计量单位"] = resDS.Tables[0].Rows[i]["计量单位"];
                        // The line's 零售价 fills the report's 原始单价 column, next to the actual 销售单价.
                        row["原始单价"] = resDS.Tables[0].Rows[i]["零售价"];
                        row["销售单价"] = resDS.Tables[0].Rows[i]["销售单价"];
                        row["销售数量"] = resDS.Tables[0].Rows[i]["销售数量"];
                        row["金额"] = resDS.Tables[0].Rows[i]["金额"];
                        detailDS.Tables[0].Rows.Add(row);
                    }
                    localReport.DataSources.Add(new ReportDataSource("DataSetPOSSaleDetail_POS销售详细信息", detailDS.Tables[0]));
                }
                else
                {
                    // When the bill is missing, the report gets blank parameters, the bill number
                    // and an empty line table, followed by a message.
                    ReportParameter[] reportParameter = new ReportParameter[9];
                    reportParameter[0] = new ReportParameter("收款机编号", "");
                    reportParameter[1] = new ReportParameter("仓库名称", "");
                    reportParameter[2] = new ReportParameter("结算状态", "");
                    reportParameter[3] = new ReportParameter("会员卡", "");
                    reportParameter[4] = new ReportParameter("客户", "");
                    reportParameter[5] = new ReportParameter("售货员", "");
                    reportParameter[6] = new ReportParameter("日期", "");
                    reportParameter[7] = new ReportParameter("单类型", "");
                    reportParameter[8] = new ReportParameter("单号", paraValue);
                    localReport.SetParameters(reportParameter);

                    DataSetPOSSaleDetail detailDS = new DataSetPOSSaleDetail();
                    localReport.DataSources.Add(new ReportDataSource("DataSetPOSSaleDetail_POS销售详细信息", detailDS.Tables[0]));
                    MessageBox.Show(this, "未找到该POS销售单，请确认该单是否已删除！\n", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            else
            {
                MessageBox.Show(this, "错误代码：0704162221。获取POS端销售单失败！\n" + strErrMsg, "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// 第三层钻取。钻取到赠品单。
        /// </summary>
        private void drillToMemberPresentBill(LocalReport localReport, string paraValue)
        {
            // Builds the member present bill: 14 parameters from row 0, plus one line per row with
            // points per item, quantity and subtotal.
            string strErrMsg = "";

            //加载赠品单详细数据          
            DataSet resDS = new DataSet();
            if (ClassReport.LoadMemberPresentBillBYID(FormMain.SystemParameter.ServerAddress, FormMain.SystemParameter.UserInfoString, paraValue, ref resDS, ref strErrMsg))
            {
                if (resDS.Tables[0].Rows.Count > 0)
                {
                    //创建报表参数列表
                    ReportParameter[] reportParameter = new ReportParameter[14];
                    reportParameter[0] = new ReportParameter("商户名", FormMain.SystemParameter.CompanyName);
                    reportParameter[1] = new ReportParameter("开单日期", resDS.Tables[0].Rows[0]["赠送日期"].ToString());
                    reportParameter[2] = new ReportParameter("会员ID", resDS.Tables[0].Rows[0]["会员编号"].ToString());
                    reportParameter[3] = new ReportParameter("会员姓名", resDS.Tables[0].Rows[0]["会员姓名"].ToString());
                    reportParameter[4] = new ReportParameter("会员等级", resDS.Tables[0].Rows[0]["当前等级"].ToString());

                    reportParameter[5] = new ReportParameter("仓库", resDS.Tables[0].Rows[0]["仓库"].ToString());
                    // Shows the point values carried in the bill's result row, 当前可用积分 and 抵扣积分总数.
                    reportParameter[6] = new ReportParameter("可用积分", resDS.Tables[0].Rows[0]["当前可用积分"].ToString());
                    reportParameter[7] = new ReportParameter("抵扣积分", resDS.Tables[0].Rows[0]["抵扣积分总数"].ToString());
                    reportParameter[8] = new ReportParameter("电话", FormMain.SystemParameter.CompanyTel);
                    reportParameter[9] = new ReportParameter("地址", FormMain.SystemParameter.CompanyAddress);
                    //制单人
                    ClassUserInfo userInfo = new ClassUserInfo(FormMain.SystemParameter.UserInfoString);
                    reportParameter[10] = new ReportParameter("制单人",userInfo.StaffName);
                    reportParameter[11] = new ReportParameter("经手人", resDS.Tables[0].Rows[0]["经手人"].ToString());
                    reportParameter[12] = new ReportParameter("单号", paraValue);
                    reportParameter[13] = new ReportParameter("备注", resDS.Tables[0].Rows[0]["备注"].ToString());
                    localReport.SetParameters(reportParameter);

                    //填充相关明细
                    DS.DataSetMemberPresent detailDS = new DS.DataSetMemberPresent();
                    for (int i = 0; i < resDS.Tables[0].Rows.Count; i++)
                    {
                        DataRow row = detailDS.Tables[0].NewRow();
                        row["用户编号"] = resDS.Tables[0].Rows[i]["用户编号"];
                        row["赠品单编号"] = resDS.Tables[0].Rows[i]["赠品单编号"];
                        row["单内序号"] = resDS.Tables[0].Rows[i]["单内序号"];                        
                        row["商品名称"] = resDS.Tables[0].Rows[i]["商品名称"];
                        row["计量单位"] = resDS.Tables[0].Rows[i]["计量单位"];
                        row["单品抵扣积分"] = resDS.Tables[0].Rows[i]["单品抵扣积分"];
                        row["数量"] = resDS.Tables[0].Rows[i]["数量"];
                        row["抵扣积分小计"] = resDS.Tables[0].Rows[i]["抵扣积分小计"];
                        detailDS.Tables[0].Rows.Add(row);
                    }
                    localReport.DataSources.Add(new ReportDataSource("DataSetMemberPresent_会员赠品单详细信息", detailDS.Tables[0]));
                    // Sets the narrow layout again once the data is in place. The caller has
                    // already set drillTo, and its loop calls setposition again afterwards.
                    this.drillTo = "竖版级";
                    this.setposition();
                }
                else//数据库中没有该单号的赠品单信息，取空值。
                {
                    // When the bill is missing, the date shows the current time and 制单人 is left
                    // empty; the report still renders with an empty line table.
                    ReportParameter[] reportParameter = new ReportParameter[14];
                    reportParameter[0] = new ReportParameter("商户名", FormMain.SystemParameter.CompanyName);
                    reportParameter[1] = new ReportParameter("开单日期", System.DateTime.Now.ToString());
                    reportParameter[2] = new ReportParameter("会员ID", "");
                    reportParameter[3] = new ReportParameter("会员姓名", "");
                    reportParameter[4] = new ReportParameter("会员等级", "");

                    reportParameter[5] = new ReportParameter("仓库", "");
                    reportParameter[6] = new ReportParameter("可用积分", "");
                    reportParameter[7] = new ReportParameter("抵扣积分", "");
                    reportParameter[8] = new ReportParameter("电话",FormMain.SystemParameter.CompanyTel);
                    reportParameter[9] = new ReportParameter("地址", FormMain.SystemParameter.CompanyAddress);                    
                    reportParameter[10] = new ReportParameter("制单人","");
                    reportParameter[11] = new ReportParameter("经手人", "");
                    reportParameter[12] = new ReportParameter("单号", paraValue);
                    reportParameter[13] = new ReportParameter("备注","");
                    localReport.SetParameters(reportParameter);

                    DS.DataSetMemberPresent detailDS = new DS.DataSetMemberPresent();
                    localReport.DataSources.Add(new ReportDataSource("DataSetMemberPresent_会员赠品单详细信息", detailDS.Tables[0]));
                    MessageBox.Show(this, "未找到该赠品单，请确认该单是否已删除！\n", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            else
            {
                MessageBox.Show(this, "错误代码：0704281447。获取赠品单单失败！\n" + strErrMsg, "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// 第三层钻取。钻取到赠送积分单。
        /// </summary>
        private void drillToMemberPresentDeductIntegralBill(LocalReport localReport, string paraValue)
        {
            // Loads a ZS (赠送) or KC (扣除) points bill. flag becomes true only when the call
            // succeeds and returns at least one row, and the report receives 15 parameters in
            // every case.
            string strErrMsg = "";

            //加载赠送积分单详细数据
            DataSet resDS = new DataSet();

            bool flag = false;
            string strBillType = "";

            // The prefix picks both the loader and the caption word that is passed as 单类型 and used
            // in the missing-bill note.
            if (paraValue.Substring(0, 2) == "ZS")
            {
                strBillType = "赠送";
                if (ClassReport.GetPresentIntegralBillBYID(FormMain.SystemParameter.ServerAddress, FormMain.SystemParameter.UserInfoString, paraValue, ref resDS, ref strErrMsg))
                {
                    if (resDS.Tables.Count > 0 && resDS.Tables[0].Rows.Count > 0)
                    {
                        flag = true;
                    }
                }
                else
                {
                    // After this message flag is still false, so the fallback branch below still
                    // gives the report its parameters.
                    MessageBox.Show(this, "错误代码：0704241736。" + "获取赠送积分单信息失败！\n" + strErrMsg, "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            else if (paraValue.Substring(0, 2) == "KC")
            {
                strBillType = "扣除";
                if (ClassReport.GetDeductIntegralBillBYID(FormMain.SystemParameter.ServerAddress, FormMain.SystemParameter.UserInfoString, paraValue, ref resDS, ref strErrMsg))
                {
                    if (resDS.Tables.Count > 0 && resDS.Tables[0].Rows.Count > 0)
                    {
                        flag = true;
                    }
                }
                else
                {
                    MessageBox.Show(this, "错误代码：0704241737。" + "获取扣除积分单信息失败！\n" + strErrMsg, "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }

            if (flag)
            {
                //创建报表参数列表
                ReportParameter[] reportParameter = new ReportParameter[15];
                reportParameter[0] = new ReportParameter("商户名", FormMain.SystemParameter.CompanyName);
                reportParameter[1] = new ReportParameter("单类型", strBillType);
                reportParameter[2] = new ReportParameter("单编号", paraValue);
                reportParameter[3] = new ReportParameter("开单日期", resDS.Tables[0].Rows[0]["日期"].ToString());
                reportParameter[4] = new ReportParameter("会员ID", resDS.Tables[0].Rows[0]["会员编号"].ToString());
                if (resDS.Tables[0].Rows[0]["会员名称"] != System.DBNull.Value)
                {
                    reportParameter[5] = new ReportParameter("会员名称", resDS.Tables[0].Rows[0]["会员名称"].ToString());
                }
                else
                {
                    reportParameter[5] = new ReportParameter("会员名称", "");
                }
                // Two phone columns are joined with a slash when both are present, so A and B give
                // A/B. Either one alone is used as it is, and neither gives an empty string.
                string tel = "";
                if (resDS.Tables[0].Rows[0]["联系电话"] != System.DBNull.Value)
                {
                    tel = resDS.Tables[0].Rows[0]["联系电话"].ToString();
                }
                if (resDS.Tables[0].Rows[0]["手机电话"] != System.DBNull.Value)
                {
                    if (tel.Length > 0)
                    {
                        tel = tel + "/" + resDS.Tables[0].Rows[0]["手机电话"].ToString();
                    }
                    else
                    {
                        tel = tel + resDS.Tables[0].Rows[0]["手机电话"].ToString();
                    }
                }
                reportParameter[6] = new ReportParameter("会员电话", tel);
                string address = "";
                if (resDS.Tables[0].Rows[0]["邮政地址"] != System.DBNull.Value)
                {
                    address = resDS.Tables[0].Rows[0]["邮政地址"].ToString();
                }
                reportParameter[7] = new ReportParameter("会员地址", address);
                // Points default to 0 when the column is DBNull, and so do the other optional
                // texts to empty strings.
                string integralValue = "0";
                if (resDS.Tables[0].Rows[0]["积分"] != System.DBNull.Value)
                {
                    integralValue = resDS.Tables[0].Rows[0]["积分"].ToString();
                }
                reportParameter[8] = new ReportParameter("积分数量", integralValue);
                string remark = "";
                if (resDS.Tables[0].Rows[0]["说明"] != System.DBNull.Value)
                {
                    remark = resDS.Tables[0].Rows[0]["说明"].ToString();
                }
                reportParameter[9] = new ReportParameter("备注", remark);

                reportParameter[10] = new ReportParameter("电话", FormMain.SystemParameter.CompanyTel);
                reportParameter[11] = new ReportParameter("地址", FormMain.SystemParameter.CompanyAddress);
                //制单人
                ClassUserInfo userInfo = new ClassUserInfo(FormMain.SystemParameter.UserInfoString);
                reportParameter[12] = new ReportParameter("制单人",userInfo.StaffName);
                string holder = "";
                if (resDS.Tables[0].Rows[0]["经手人"] != System.DBNull.Value)
                {
                    holder = resDS.Tables[0].Rows[0]["经手人"].ToString();
                }
                reportParameter[13] = new ReportParameter("经手人", holder);                
                reportParameter[14] = new ReportParameter("单号", paraValue);
                
                localReport.SetParameters(reportParameter);
                // The report's data set receives an empty typed table under this name; the bill's
                // content travels only in the parameters.
                DS.DataSetYFKFKD detailDS = new DS.DataSetYFKFKD();
                localReport.DataSources.Add(new ReportDataSource("DataSetYFKFKD_应付账款付款信息", detailDS.Tables[0]));
            }
            else//没有找到积分单信息
            {
                // When the bill is not found or not loaded, the same 15 parameters are sent with
                // the current time as date, 0 points and a note naming the bill kind, such as
                // 无法得到该赠送积分单信息！ for ZS.
                ReportParameter[] reportParameter = new ReportParameter[15];
                reportParameter[0] = new ReportParameter("商户名", FormMain.SystemParameter.CompanyName);
                reportParameter[1] = new ReportParameter("单类型", strBillType);
                reportParameter[2] = new ReportParameter("单编号", paraValue);
                reportParameter[3] = new ReportParameter("开单日期", System.DateTime.Now.ToString());
                reportParameter[4] = new ReportParameter("会员ID", "");
                reportParameter[5] = new ReportParameter("会员名称", "");

                reportParameter[6] = new ReportParameter("会员电话", "");
                reportParameter[7] = new ReportParameter("会员地址", "");

                reportParameter[8] = new ReportParameter("积分数量", "0");
                reportParameter[9] = new ReportParameter("备注", "无法得到该" + strBillType + "积分单信息！");

                reportParameter[10] = new ReportParameter("电话", FormMain.SystemParameter.CompanyTel);
                reportParameter[11] = new ReportParameter("地址", FormMain.SystemParameter.CompanyAddress);
                //制单人
                ClassUserInfo userInfo = new ClassUserInfo(FormMain.SystemParameter.UserInfoString);
                reportParameter[12] = new ReportParameter("制单人", userInfo.StaffName);
                reportParameter[13] = new ReportParameter("经手人", "");
                reportParameter[14] = new ReportParameter("单号", paraValue);
                localReport.SetParameters(reportParameter);
                DS.DataSetYFKFKD detailDS = new DS.DataSetYFKFKD();
                localReport.DataSources.Add(new ReportDataSource("DataSetYFKFKD_应付账款付款信息", detailDS.Tables[0]));
            }
        }

        /// <summary>
        /// 触发报表返回事件。钻取两层以上才会触发。
        /// 从明细中返回，恢复横版布局。从竖版级开始返回，从第三层到第二层。
        /// 暂时不需要清空钻取时给报表传的值。明细中的字段会被汇总表中的字段覆盖。换下一组值的时候，会先清空值。
        /// 返回后窗体宽度恢复为1020。
        /// </summary>
        private void reportViewer_Back(object sender, BackEventArgs e)
        {
            // Each back step lands on a wide report, either from a bill to the member detail or
            // from the detail to the summary. The layout is therefore reset to 横版级 and the form to
            // 1020 pixels before the level count drops and the controls are placed again.
            this.drillTo = "横版级";
            this.Width = 1020;
            this.drillDeep--;
            this.setposition();
        }

        /// <summary>
        /// 窗口布局改变。窗体放大时刷新界面。保证报表显示的尺寸和表头控件位置的正确性。
        /// </summary>
        private void frmReport_Resize(object sender, EventArgs e)
        {
            // Until the first activation the form keeps the size it opens with, maximised by the
            // designer. After that, a normal-state window in the wide layout is pinned to 1020
            // pixels; setting Width here raises Resize again, and that second pass finds the width
            // already at 1020.
            if (!this.isFirstActived)//第一次激活窗口之后，横版布局时固定窗体宽度。
            {
                if (this.drillTo.Equals("横版级"))
                {
                    if (this.WindowState == FormWindowState.Normal) this.Width = 1020;
                }
            }
            this.setposition();//窗体改变时刷新界面。
        }

        /// <summary>
        /// 处理界面激活事件。
        /// </summary>
        private void frmReport_Activated(object sender, EventArgs e)
        {
            // Repaints at once on every activation, including when focus returns after a message
            // box or another window.
            this.Refresh();//立刻更新界面。

            // Only the first activation sets the header parameters, renders the still-empty
            // summary report and lays out the controls. Clearing isFirstActived also switches on
            // the width pinning in frmReport_Resize.
            if (this.isFirstActived)
            {
                this.isFirstActived = false;
                setParameters();
                this.reportViewer.RefreshReport();
                this.setposition();//第一次激活时刷新界面布局。
            }            
        }
    }
}
