/*
 * Shows a Crystal Reports purchase-detail report for one PName and date range in a fixed-size
 * window with a close button. The constructor only stores its three arguments. The Load event
 * passes them to LoadReport, which parses the dates, shows a wait message, asks the shared
 * FormMain.StockReport to load the detail rows and binds a copy of them to an RStockDetail report
 * in the viewer. If the load reports failure, a message box shows the error and the viewer stays
 * empty.
 */
using System;
using System.Windows.Forms;
using ClassLibraryCommon;
using System.Data;

namespace WindowsApplicationMain.Report
{
    public class FormStock2 : Form
    {
        private System.ComponentModel.IContainer components;

        //成员变量
        string pname = "";
        string sdate = "";
        string edate = "";

        private CrystalDecisions.Windows.Forms.CrystalReportViewer crystalReportViewer1;
        private Button button2;

        

        /// <summary>
        /// Dates are kept as strings and only parsed on Load, so a bad value fails when the form
        /// loads, not here.
        /// </summary>
        public FormStock2( string PName,string Sdate,string Edate)
        {
            InitializeComponent();
            pname = PName;
            sdate = Sdate;
            edate = Edate;
        }

        private void button2_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        //装载商品报表信息
        private void LoadReport(string PName, string sdate, string edate)
        {
            // Passed by ref so LoadStockDetailOne can put its own message here before the error
            // code is appended.
            string err = "";
            // Parsed with the current culture before the wait message is shown, so a
            // FormatException here leaves nothing on screen to hide.
            DateTime dtBegin = Convert.ToDateTime(sdate);
            DateTime dtEnd = Convert.ToDateTime(edate);

            //进度动画
            ClassWaitMessage cwm = new ClassWaitMessage("正在装载数据，请稍候......");
            cwm.Show();

            DataSet ds = new DataSet();

            //装载进货单
            if (FormMain.StockReport.LoadStockDetailOne(PName, dtBegin, dtEnd, ref err))
            {
                ds.Clear();
                // Copy detaches the report from the shared StockReport.DSDetail, so a later load
                // there does not change what this window shows.
                ds = FormMain.StockReport.DSDetail.Copy();

                RStockDetail rsd = new RStockDetail();
                // Only the first table of the copy is bound; any other tables it holds do not
                // reach the report.
                rsd.SetDataSource(ds.Tables[0]);

                this.crystalReportViewer1.ReportSource = rsd;
                
            }
            else
            {
                // The loader's own message stays first and the error code is appended after it.
                err += "错误代码：060305001。装载进货单信息失败。\n";
                MessageBox.Show(this, err, "装载进货单信息失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }

            // Reached on both branches; on failure the modal message box must be closed first, so
            // the wait message stays up behind it.
            cwm.Hide();
        }

        private void FormStock2_Load(object sender, EventArgs e)
        {
            // Running from Load means the query happens when the form is shown, not when it is
            // constructed.
            LoadReport(pname, sdate, edate);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.crystalReportViewer1 = new CrystalDecisions.Windows.Forms.CrystalReportViewer();
            this.button2 = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // crystalReportViewer1
            // 
            this.crystalReportViewer1.ActiveViewIndex = -1;
            this.crystalReportViewer1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.crystalReportViewer1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.crystalReportViewer1.DisplayGroupTree = false;
            this.crystalReportViewer1.Location = new System.Drawing.Point(12, 52);
            this.crystalReportViewer1.Name = "crystalReportViewer1";
            this.crystalReportViewer1.SelectionFormula = "";
            this.crystalReportViewer1.ShowRefreshButton = false;
            this.crystalReportViewer1.Size = new System.Drawing.Size(907, 514);
            this.crystalReportViewer1.TabIndex = 1;
            this.crystalReportViewer1.ViewTimeSelectionFormula = "";
            // 
            // button2
            // 
            this.button2.Location = new System.Drawing.Point(12, 12);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(75, 23);
            this.button2.TabIndex = 2;
            this.button2.Text = "关闭";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // FormStock2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(931, 585);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.crystalReportViewer1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "FormStock2";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "进货明细";
            this.Load += new System.EventHandler(this.FormStock2_Load);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
