/*
 * Shows a stock-balance report for goods in a ReportViewer, built from an embedded report
 * definition. On load, the company, operator and print-date header parameters are set and the
 * report renders with no rows. Clicking the view button resets those parameters and asks the
 * server for balance rows in DS0. It then copies them column by column into a fresh typed
 * DataSetStorageType and rebinds the report's data source to it. The print button hands the
 * viewer's LocalReport to PrintReport, and setposition re-lays out the viewer and buttons at
 * construction and on every resize.
 */
using Microsoft.Reporting.WinForms;
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using ClassLibraryCommon;
using ClassLibraryOperation.Report;
using ClassLibraryUserInfo;


namespace WindowsApplicationMain.Report.BELDATIXReport.WinForm
{
    /// <summary>
    /// Stock-balance report window. Data is fetched only when the view button (查看&amp;R) is
    /// clicked; the print button prints whatever the viewer currently holds.
    /// </summary>
    public class FormStorageByGoods : Form
    {
        /// <summary>
        /// Last pointer position, shared by all four buttons: each MouseMove handler writes it and
        /// each MouseHover handler reads it to place labelKeyTip. X is turned into form
        /// coordinates, while Y stays button-relative, which is close to form Y because the buttons
        /// sit at Top 4.
        /// </summary>
        private int MouseX;
        private int MouseY;


        /// <summary>
        /// Overrides the designer locations and the Top|Right anchors on every call, so layout
        /// depends only on the current form width and height.
        /// </summary>
        private void setposition()
        {
            this.reportViewer.Top = 33;
            this.reportViewer.Width = 750;
            // Centres the fixed 750 px viewer. At the 770 px minimum width this gives Left = (770
            // - 750) / 2 = 10.
            this.reportViewer.Left = (this.Width - this.reportViewer.Width) / 2;
            // Leaves 70 px for the button row above the viewer (Top = 33) and the window frame
            // below.
            this.reportViewer.Height = this.Height - 70;

            // The buttons line up right-to-left from the viewer's right edge with 6 px gaps. The
            // view button alone sits at the viewer's left edge.
            this.buttonClose.Left = reportViewer.Left + this.reportViewer.Width - this.buttonClose.Width;
            this.buttonClose.Top = 4;

            // At the 770 px minimum width the viewer spans 10 to 760, so Close is at 760 - 88 =
            // 672, Help at 672 - 88 - 6 = 578 and Print at 578 - 88 - 6 = 484.
            this.buttonHelp.Left = this.buttonClose.Left - this.buttonHelp.Width - 6;
            this.buttonHelp.Top = 4;

            this.buttonPrint.Left = this.buttonHelp.Left - buttonPrint.Width - 6;
            this.buttonPrint.Top = 4;

            this.buttonFind.Left = reportViewer.Left;
            this.buttonFind.Top = 4;
        } 
        #region Fields

        /// <summary>
        /// DS is rebuilt as an empty typed copy on each load, and DS0 receives the raw server
        /// result through a ref argument.
        /// </summary>
        DataSet DS = new DataSet();
        DataSet DS0 = new DataSet();
        #endregion

        #region Constructors
        public FormStorageByGoods()
        {
            this.InitializeComponent();
            // Must run after InitializeComponent, because it reads the sizes of controls created
            // there.
            setposition();
        }
        #endregion

        #region Event Handlers
        /// <summary>
        /// Only sets the header parameters, so the report first opens with no rows.
        /// </summary>
        private void FormStorageByMerchandise_Load(object sender, EventArgs e)
        {
            // Lets the form's KeyDown see Enter before the focused control does.
            this.KeyPreview = true;

           
            // The names must match the parameters defined in the embedded report; LoadReportData
            // builds the same three.
            ReportParameter[] parameters = new ReportParameter[3];

            parameters[0] = new ReportParameter("编制单位", FormMain.SystemParameter.CompanyName);

            // The operator name comes from parsing the logged-in user's info string held in
            // FormMain.SystemParameter.
            ClassUserInfo classUserInfo = new ClassUserInfo(FormMain.SystemParameter.UserInfoString);
            parameters[1] = new ReportParameter("操作员",classUserInfo.StaffName);
            // Month and day are not zero-padded, so March 5 ends in "-3-5".
            parameters[2] = new ReportParameter("打印日期", System.DateTime.Today.Year.ToString() + "-" + System.DateTime.Today.Month.ToString() + "-" + System.DateTime.Today.Day.ToString());

            this.reportViewer.LocalReport.SetParameters(parameters);

            // The viewer is still bound to the designer's empty dataSetStorageType at this point,
            // so only the header appears.
            this.reportViewer.RefreshReport();
        }

        /// <summary>
        /// Only reached for keys pressed inside child controls because Load turns on KeyPreview.
        /// </summary>
        private void FormStorageByMerchandise_KeyDown(object sender, KeyEventArgs e)
        {
            //如果按下的按键是回车键
            if (e.KeyCode == Keys.Return)
            {
                //则让它相当于按下Tab键
                SendKeys.Send("{TAB}");
            }
        }

        private void buttonHelp_Click(object sender, EventArgs e)
        {
            MessageBox.Show("帮助文档正在制作中，请随时关注浩莲网站。");
        }

        private void buttonClose_Click(object sender, EventArgs e)
        {
            // buttonClose is also the form's CancelButton, so pressing Esc closes the window
            // through this handler too.
            this.Close();
        }

        /// <summary>
        /// Wired to buttonFind, not buttonPrint; buttonPrint uses the "_1" handlers.
        /// </summary>
        private void buttonPrint_Click(object sender, EventArgs e)
        {
            this.LoadReportData();
        }

        /// <summary>
        /// Parameters are set again on each load, so the print date and operator stay current.
        /// </summary>
        private void LoadReportData()
        {
            #region 处理报表参数
            ReportParameter[] parameters = new ReportParameter[3];

            parameters[0] = new ReportParameter("编制单位", FormMain.SystemParameter.CompanyName);

            ClassUserInfo classUserInfo = new ClassUserInfo(FormMain.SystemParameter.UserInfoString);
            parameters[1] = new ReportParameter("操作员", classUserInfo.StaffName);
            parameters[2] = new ReportParameter("打印日期", System.DateTime.Today.Year.ToString() + "-" + System.DateTime.Today.Month.ToString() + "-" + System.DateTime.Today.Day.ToString());

            reportViewer.LocalReport.SetParameters(parameters);
            #endregion

            // Collects any error text from the server call; the failure branch appends its own
            // code to it.
            string strErr = "";
            // Shown before the blocking server call and hidden on each exit path.
            ClassWaitMessage waitMessage = new ClassWaitMessage("正在装载数据，请稍候......");

            waitMessage.Show();

            // A true result means DS0 was filled and its first table holds the balance rows; false
            // goes to the error message.
            if (ClassReport.LoadStorageBalance(FormMain.SystemParameter.ServerAddress,
                                                 FormMain.SystemParameter.UserInfoString,
                                                 ref this.DS0,
                                                ref strErr))
            {
                DataSetStorageType newDataSet = new DataSetStorageType();
                // Clone copies only the typed schema, giving an empty target table for each load.
                DS = newDataSet.Clone();
                waitMessage.Hide();
                // With no rows, the report's data sources are cleared and the method returns
                // before rebinding.
                if (DS0.Tables[0].Rows.Count <= 0)
                {
                    waitMessage.Hide();
                    reportViewer.LocalReport.DataSources.Clear();
                    MessageBox.Show(this, "没有满足条件的数据。", "系统提示信息", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                // Each server row becomes one new typed row; for example, 3 rows of 5 columns give
                // 3 rows with 5 cells each set. Typed columns the server did not send keep their
                // default value.
                for (int i = 0; i < DS0.Tables[0].Rows.Count; i++)
                {
                    DataRow dataRow = DS.Tables[0].NewRow();
                    for (int j = 0; j < DS0.Tables[0].Columns.Count; j++)
                    {
                        // Columns are matched by name. Every server column must exist in the typed
                        // table, or the indexer throws.
                        dataRow[DS0.Tables[0].Columns[j].ColumnName] = DS0.Tables[0].Rows[i][j];
                    }

                    DS.Tables[0].Rows.Add(dataRow);
                }
                // Copy keeps the typed DataSet class, so the cast holds.
                this.dataSetStorageType = (DataSetStorageType)DS.Copy();
                // The DataMember stays "商品库存汇总表", so that table of the new set feeds the report.
                this.商品库存汇总表BindingSource.DataSource = this.dataSetStorageType;
                reportViewer.LocalReport.DataSources.Clear();
                // The source name matches the one the designer registered, which is the dataset
                // name the report definition expects.
                reportViewer.LocalReport.DataSources.Add(new ReportDataSource("DataSetStorageType_商品库存汇总表", this.商品库存汇总表BindingSource));
                
                this.reportViewer.RefreshReport();

                waitMessage.Hide(); return;
            }
            else
            {
                // The viewer keeps whatever it showed before, because nothing is cleared or
                // refreshed on failure.
                waitMessage.Hide();
                // Appended after any message the server call put in strErr.
                strErr += "错误代码：0610201800。装载商品库存信息失败。" + "\n";
                MessageBox.Show(this, strErr, "装载商品库存信息失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
            } 
        }

        /// <summary>
        /// Shows the view button's Alt+R shortcut, matching the &amp;R in its caption.
        /// </summary>
        private void buttonPrint_MouseHover(object sender, EventArgs e)
        {
            // Places the tip 20 px right of and below the last pointer position recorded by
            // MouseMove.
            this.labelKeyTip.Left = MouseX + 20;
            this.labelKeyTip.Top = MouseY + 20;
            this.labelKeyTip.Text = "Alt+R";
            this.labelKeyTip.Show();
        }

        private void buttonPrint_MouseLeave(object sender, EventArgs e)
        {
            this.labelKeyTip.Hide();
        }

        private void buttonPrint_MouseMove(object sender, MouseEventArgs e)
        {
            // Converts the button-relative X to form coordinates. This handler belongs to
            // buttonFind, hence its Left.
            MouseX = e.X + this.buttonFind.Left;
            MouseY = e.Y;
        }

        /// <summary>
        /// The tip text matches the &amp;H mnemonic in the help button's caption.
        /// </summary>
        private void buttonHelp_MouseHover(object sender, EventArgs e)
        {
            this.labelKeyTip.Left = MouseX + 20;
            this.labelKeyTip.Top = MouseY + 20;
            this.labelKeyTip.Text = "Alt+H";
            this.labelKeyTip.Show();
        }

        private void buttonHelp_MouseLeave(object sender, EventArgs e)
        {
            this.labelKeyTip.Hide();
        }

        /// <summary>
        /// Adds the help button's Left to turn the pointer X into form coordinates.
        /// </summary>
        private void buttonHelp_MouseMove(object sender, MouseEventArgs e)
        {
            MouseX = e.X + this.buttonHelp.Left;
            MouseY = e.Y;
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
            // Also shifts the tip 64 px left of the pointer position.
            MouseX = e.X + this.buttonClose.Left - 64;
            MouseY = e.Y;
        }

        /// <summary>
        /// Tip for the real print button, matching the &amp;P mnemonic in its caption.
        /// </summary>
        private void buttonPrint_MouseHover_1(object sender, EventArgs e)
        {
            this.labelKeyTip.Left = MouseX + 20;
            this.labelKeyTip.Top = MouseY + 20;
            this.labelKeyTip.Text = "Alt+P";
            this.labelKeyTip.Show();
        }

        private void buttonPrint_MouseLeave_1(object sender, EventArgs e)
        {
            this.labelKeyTip.Hide();
        }

        private void buttonPrint_MouseMove_1(object sender, MouseEventArgs e)
        {
            // Adds the print button's Left to turn the pointer X into form coordinates.
            MouseX = e.X + this.buttonPrint.Left;
            MouseY = e.Y;
        }

        private void buttonPrint_Click_1(object sender, EventArgs e)
        {
            // The viewer's own print button is hidden, so printing goes only through here.
            PrintReport printReport = new PrintReport();
            printReport.printReport(this.reportViewer.LocalReport);
        }

        /// <summary>
        /// Re-runs the layout on every size change, including maximize; MinimumSize keeps the width
        /// at 770 or more.
        /// </summary>
        private void FormStorageByGoods_Resize(object sender, EventArgs e)
        {
            setposition();
        }
        #endregion

        #region Other Methods
        /// <summary>
        /// Builds the controls, binds the report data source to the binding source over an empty
        /// typed set, and wires every event handler. The locations set here are replaced by
        /// setposition as soon as the constructor runs.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Microsoft.Reporting.WinForms.ReportDataSource reportDataSource1 = new Microsoft.Reporting.WinForms.ReportDataSource();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FormStorageByGoods));
            this.商品库存汇总表BindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.dataSetStorageType = new DataSetStorageType();
            this.buttonClose = new System.Windows.Forms.Button();
            this.buttonHelp = new System.Windows.Forms.Button();
            this.buttonFind = new System.Windows.Forms.Button();
            this.reportViewer = new Microsoft.Reporting.WinForms.ReportViewer();
            this.buttonPrint = new System.Windows.Forms.Button();
            this.labelKeyTip = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.商品库存汇总表BindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataSetStorageType)).BeginInit();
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
            // 
            // buttonClose
            // 
            this.buttonClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonClose.Location = new System.Drawing.Point(836, 13);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(88, 23);
            this.buttonClose.TabIndex = 20;
            this.buttonClose.Tag = "10";
            this.buttonClose.Text = "关闭&Q";
            this.buttonClose.MouseLeave += new System.EventHandler(this.buttonClose_MouseLeave);
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            this.buttonClose.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonClose_MouseMove);
            this.buttonClose.MouseHover += new System.EventHandler(this.buttonClose_MouseHover);
            // 
            // buttonHelp
            // 
            this.buttonHelp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonHelp.BackColor = System.Drawing.SystemColors.Control;
            this.buttonHelp.Location = new System.Drawing.Point(742, 13);
            this.buttonHelp.Name = "buttonHelp";
            this.buttonHelp.Size = new System.Drawing.Size(88, 23);
            this.buttonHelp.TabIndex = 10;
            this.buttonHelp.Tag = "9";
            this.buttonHelp.Text = "帮助&H";
            this.buttonHelp.UseVisualStyleBackColor = false;
            this.buttonHelp.MouseLeave += new System.EventHandler(this.buttonHelp_MouseLeave);
            this.buttonHelp.Click += new System.EventHandler(this.buttonHelp_Click);
            this.buttonHelp.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonHelp_MouseMove);
            this.buttonHelp.MouseHover += new System.EventHandler(this.buttonHelp_MouseHover);
            // 
            // buttonFind
            // 
            this.buttonFind.Location = new System.Drawing.Point(12, 13);
            this.buttonFind.Name = "buttonFind";
            this.buttonFind.Size = new System.Drawing.Size(88, 23);
            this.buttonFind.TabIndex = 0;
            this.buttonFind.Tag = "30";
            this.buttonFind.Text = "查看&R";
            this.buttonFind.UseVisualStyleBackColor = true;
            this.buttonFind.MouseLeave += new System.EventHandler(this.buttonPrint_MouseLeave);
            this.buttonFind.Click += new System.EventHandler(this.buttonPrint_Click);
            this.buttonFind.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonPrint_MouseMove);
            this.buttonFind.MouseHover += new System.EventHandler(this.buttonPrint_MouseHover);
            // 
            // reportViewer
            // 
            reportDataSource1.Name = "DataSetStorageType_商品库存汇总表";
            reportDataSource1.Value = this.商品库存汇总表BindingSource;
            this.reportViewer.LocalReport.DataSources.Add(reportDataSource1);
            this.reportViewer.LocalReport.ReportEmbeddedResource = "WindowsApplicationMain.Report.BELDATIXReport.Report.ReportStockBalanceByGoods.rdlc";
            this.reportViewer.Location = new System.Drawing.Point(91, 127);
            this.reportViewer.Name = "reportViewer";
            this.reportViewer.ShowPrintButton = false;
            this.reportViewer.Size = new System.Drawing.Size(597, 312);
            this.reportViewer.TabIndex = 100;
            // 
            // buttonPrint
            // 
            this.buttonPrint.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonPrint.BackColor = System.Drawing.SystemColors.Control;
            this.buttonPrint.Location = new System.Drawing.Point(619, 13);
            this.buttonPrint.Name = "buttonPrint";
            this.buttonPrint.Size = new System.Drawing.Size(88, 23);
            this.buttonPrint.TabIndex = 5;
            this.buttonPrint.Tag = "5";
            this.buttonPrint.Text = "打印&P";
            this.buttonPrint.UseVisualStyleBackColor = true;
            this.buttonPrint.MouseLeave += new System.EventHandler(this.buttonPrint_MouseLeave_1);
            this.buttonPrint.Click += new System.EventHandler(this.buttonPrint_Click_1);
            this.buttonPrint.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonPrint_MouseMove_1);
            this.buttonPrint.MouseHover += new System.EventHandler(this.buttonPrint_MouseHover_1);
            // 
            // labelKeyTip
            // 
            this.labelKeyTip.AutoSize = true;
            this.labelKeyTip.BackColor = System.Drawing.SystemColors.Info;
            this.labelKeyTip.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelKeyTip.Location = new System.Drawing.Point(451, 89);
            this.labelKeyTip.Name = "labelKeyTip";
            this.labelKeyTip.Size = new System.Drawing.Size(55, 14);
            this.labelKeyTip.TabIndex = 504;
            this.labelKeyTip.Text = "提示信息";
            this.labelKeyTip.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.labelKeyTip.Visible = false;
            // 
            // FormStorageByGoods
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.CancelButton = this.buttonClose;
            this.ClientSize = new System.Drawing.Size(936, 524);
            this.Controls.Add(this.labelKeyTip);
            this.Controls.Add(this.buttonPrint);
            this.Controls.Add(this.reportViewer);
            this.Controls.Add(this.buttonClose);
            this.Controls.Add(this.buttonHelp);
            this.Controls.Add(this.buttonFind);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(770, 0);
            this.Name = "FormStorageByGoods";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "商品库存分布";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Resize += new System.EventHandler(this.FormStorageByGoods_Resize);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormStorageByMerchandise_KeyDown);
            this.Load += new System.EventHandler(this.FormStorageByMerchandise_Load);
            ((System.ComponentModel.ISupportInitialize)(this.商品库存汇总表BindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataSetStorageType)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// The components container owns the binding source. Child controls in Controls are
        /// disposed by the base Form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button buttonClose;
        private System.Windows.Forms.Button buttonHelp;
        private System.Windows.Forms.Button buttonFind;
        private Microsoft.Reporting.WinForms.ReportViewer reportViewer;
        private System.Windows.Forms.Button buttonPrint;
        /// <summary>
        /// Replaced with a new copy on each successful load; the binding source is repointed to the
        /// new instance each time.
        /// </summary>
        private DataSetStorageType dataSetStorageType;
        private System.Windows.Forms.BindingSource 商品库存汇总表BindingSource;
        /// <summary>
        /// A single tip label shared by all buttons; each MouseLeave hides it.
        /// </summary>
        private System.Windows.Forms.Label labelKeyTip;

        #endregion
    }
}
