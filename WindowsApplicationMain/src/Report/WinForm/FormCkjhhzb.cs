/*
 * Date-range report form that loads summary data through FormMain.StockReport and shows it in a
 * Crystal Reports viewer. On load the two date pickers are set to the first and last day of the
 * current month. The view button runs LoadReportData, which checks the range, shows a wait message
 * and calls LoadGHSGHHZJMXB. It then copies the resulting DataSet and binds its first table to a
 * ReportCkjhhzb, with a DateScope text parameter. The three buttons share one hint label and the
 * MouseX/MouseY fields: MouseMove records a position, MouseHover places the label there with the
 * shortcut text, and MouseLeave hides it.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data.SqlClient;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;

namespace WindowsApplicationMain.Report.WinForm
{
	/// <summary>
	/// FormCkjhhzb 的摘要说明。
	/// </summary>
	public class FormCkjhhzb : System.Windows.Forms.Form
	{
        /// <summary>
        /// Shared hint label, hidden at start. Each button's hover handler moves it and replaces
        /// its text.
        /// </summary>
        private System.Windows.Forms.Label labelKeyTip;
        private System.Windows.Forms.Button buttonClose;
        private System.Windows.Forms.Button buttonHelp;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private CrystalDecisions.Windows.Forms.CrystalReportViewer crystalReportViewer1;
        private System.Windows.Forms.DateTimePicker dateTimePickerTo;
        private System.Windows.Forms.DateTimePicker dateTimePickerFrom;
        private System.Windows.Forms.Button buttonPrint;
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// 鼠标横坐标
        private int MouseX;
        /// 鼠标纵坐标
        private int MouseY;
        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Owned components are released only on an explicit dispose, not during finalization.
            if(disposing)
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

		#region Windows 窗体设计器生成的代码
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new ComponentResourceManager(typeof(FormCkjhhzb));
            this.labelKeyTip = new System.Windows.Forms.Label();
            this.buttonClose = new System.Windows.Forms.Button();
            this.buttonHelp = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.crystalReportViewer1 = new CrystalDecisions.Windows.Forms.CrystalReportViewer();
            this.dateTimePickerTo = new System.Windows.Forms.DateTimePicker();
            this.dateTimePickerFrom = new System.Windows.Forms.DateTimePicker();
            this.buttonPrint = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labelKeyTip
            // 
            this.labelKeyTip.AutoSize = true;
            this.labelKeyTip.BackColor = System.Drawing.SystemColors.Info;
            this.labelKeyTip.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelKeyTip.Location = new System.Drawing.Point(530, 15);
            this.labelKeyTip.Name = "labelKeyTip";
            this.labelKeyTip.Size = new System.Drawing.Size(91, 14);
            this.labelKeyTip.TabIndex = 464;
            this.labelKeyTip.Text = "进货单详细信息";
            this.labelKeyTip.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.labelKeyTip.Visible = false;
            // 
            // buttonClose
            // 
            this.buttonClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonClose.Location = new System.Drawing.Point(836, 11);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(88, 23);
            this.buttonClose.TabIndex = 50;
            this.buttonClose.Tag = "60";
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
            this.buttonHelp.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonHelp.Location = new System.Drawing.Point(742, 11);
            this.buttonHelp.Name = "buttonHelp";
            this.buttonHelp.Size = new System.Drawing.Size(88, 23);
            this.buttonHelp.TabIndex = 40;
            this.buttonHelp.Tag = "40";
            this.buttonHelp.Text = "帮助&H";
            this.buttonHelp.UseVisualStyleBackColor = false;
            this.buttonHelp.MouseLeave += new System.EventHandler(this.buttonHelp_MouseLeave);
            this.buttonHelp.Click += new System.EventHandler(this.buttonHelp_Click);
            this.buttonHelp.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonHelp_MouseMove);
            this.buttonHelp.MouseHover += new System.EventHandler(this.buttonHelp_MouseHover);
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(163, 11);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(23, 23);
            this.label2.TabIndex = 461;
            this.label2.Text = "到";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(18, 11);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(23, 23);
            this.label1.TabIndex = 460;
            this.label1.Text = "从";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // crystalReportViewer1
            // 
            this.crystalReportViewer1.ActiveViewIndex = -1;
            this.crystalReportViewer1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.crystalReportViewer1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.crystalReportViewer1.DisplayGroupTree = false;
            this.crystalReportViewer1.Location = new System.Drawing.Point(12, 45);
            this.crystalReportViewer1.Name = "crystalReportViewer1";
            this.crystalReportViewer1.SelectionFormula = "";
            this.crystalReportViewer1.ShowRefreshButton = false;
            this.crystalReportViewer1.Size = new System.Drawing.Size(912, 467);
            this.crystalReportViewer1.TabIndex = 60;
            this.crystalReportViewer1.Tag = "50";
            this.crystalReportViewer1.ViewTimeSelectionFormula = "";
            // 
            // dateTimePickerTo
            // 
            this.dateTimePickerTo.Location = new System.Drawing.Point(192, 12);
            this.dateTimePickerTo.Name = "dateTimePickerTo";
            this.dateTimePickerTo.Size = new System.Drawing.Size(110, 21);
            this.dateTimePickerTo.TabIndex = 20;
            this.dateTimePickerTo.Tag = "20";
            // 
            // dateTimePickerFrom
            // 
            this.dateTimePickerFrom.Location = new System.Drawing.Point(47, 12);
            this.dateTimePickerFrom.Name = "dateTimePickerFrom";
            this.dateTimePickerFrom.Size = new System.Drawing.Size(110, 21);
            this.dateTimePickerFrom.TabIndex = 10;
            this.dateTimePickerFrom.Tag = "10";
            // 
            // buttonPrint
            // 
            this.buttonPrint.Location = new System.Drawing.Point(308, 11);
            this.buttonPrint.Name = "buttonPrint";
            this.buttonPrint.Size = new System.Drawing.Size(88, 23);
            this.buttonPrint.TabIndex = 30;
            this.buttonPrint.Tag = "30";
            this.buttonPrint.Text = "查看&R";
            this.buttonPrint.UseVisualStyleBackColor = true;
            this.buttonPrint.MouseLeave += new System.EventHandler(this.buttonPrint_MouseLeave);
            this.buttonPrint.Click += new System.EventHandler(this.buttonPrint_Click);
            this.buttonPrint.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonPrint_MouseMove);
            this.buttonPrint.MouseHover += new System.EventHandler(this.buttonPrint_MouseHover);
            // 
            // FormCkjhhzb
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.CancelButton = this.buttonClose;
            this.ClientSize = new System.Drawing.Size(936, 524);
            this.Controls.Add(this.labelKeyTip);
            this.Controls.Add(this.buttonPrint);
            this.Controls.Add(this.buttonClose);
            this.Controls.Add(this.buttonHelp);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.crystalReportViewer1);
            this.Controls.Add(this.dateTimePickerTo);
            this.Controls.Add(this.dateTimePickerFrom);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FormCkjhhzb";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "店铺/仓库进货汇总表";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Activated += new System.EventHandler(this.FormCkjhhzb_Activated);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormCkjhhzb_KeyDown);
            this.Load += new System.EventHandler(this.FormCkjhhzb_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
		#endregion

		public FormCkjhhzb()
		{            
			//
			// Windows 窗体设计器支持所必需的
			//
			InitializeComponent();
		}

        #region 方法

        private void FormCkjhhzb_Activated(object sender, System.EventArgs e)
        {
        }

        private void FormCkjhhzb_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // Turns Enter into Tab so Enter moves focus to the next control. This relies on
            // KeyPreview being set in the Load handler.
            if (e.KeyCode==Keys.Return)
            {
                System.Windows.Forms.SendKeys.Send("{TAB}");
            }
        }


        private void FormCkjhhzb_Load(object sender, System.EventArgs e)
        {
            // Lets the form's KeyDown handler see keys before the focused child control does.
            this.KeyPreview=true;
            DateTime dtSelect=DateTime.Now;
            int iYear=dtSelect.Year;
            int iMonth=DateTime.Now.Month;
            // Builds and parses a "yyyy/MM/01" string to get the first day of the current month.
            string strDate=iYear.ToString("0000")+"/"+iMonth.ToString("00")+"/01";
            DateTime dtBeginDate=DateTime.Parse(strDate);
            this.dateTimePickerFrom.Value=dtBeginDate;
            int iTempMonth=iMonth+1;
            // In December the next month wraps from 13 to 1 and the year goes up, so the end date
            // becomes the day before January 1 of the next year, which is December 31.
            if (iTempMonth>12)
            {
                iTempMonth=1;
                iYear=iYear+1;
            }
            string strTempDate=iYear.ToString("0000")+"/"+iTempMonth.ToString("00")+"/01";
            DateTime dtTempDate=DateTime.Parse(strTempDate);
            System.Globalization.Calendar calendar=System.Globalization.CultureInfo.InvariantCulture.Calendar;
            // Stepping back one day from the first of the next month gives the last day of this
            // month whatever its length, for example the 28th or 29th for February.
            DateTime dtDate=calendar.AddDays(dtTempDate, -1);
            dateTimePickerTo.Value=dtDate;
        }

        private void buttonClose_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        private void buttonClose_MouseHover(object sender, System.EventArgs e)
        {
            this.labelKeyTip.Left = this.MouseX + 20;
            this.labelKeyTip.Top = this.MouseY + 20;
            this.labelKeyTip.Text = "Alt+Q";
            this.labelKeyTip.Show();
        }

        private void buttonClose_MouseLeave(object sender, System.EventArgs e)
        {
            this.labelKeyTip.Hide();
        }

        private void buttonClose_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // The 64 offset places the hint 44 pixels left of the pointer rather than 20 to the
            // right. Y stays relative to the button, so the label's top is the pointer's offset
            // inside the button plus 20.
            this.MouseX = e.X + this.buttonClose.Left - 64;
            this.MouseY = e.Y ;
        }

        private void buttonPrint_Click(object sender, System.EventArgs e)
        {
            LoadReportData();
        }

        private void LoadReportData()
        {
            //得到起始日期文本框的当前的日期表示,并把表的值首先赋给一个DateTime类型的变量.
            System.Globalization.Calendar calendar=System.Globalization.CultureInfo.InvariantCulture.Calendar;
            // Only the date part of the start is kept, so the range begins at midnight.
            DateTime dtPartBegin = dateTimePickerFrom.Value;
            DateTime dtPartDate=dtPartBegin.Date;
            //得到终止日期的当前的日期表示,并把表的值首先赋给一个DateTime类型的变量.
            DateTime dtPartEnd=dateTimePickerTo.Value;
            // Moves the end to 23:59 on the chosen end day. A start and end on the same date
            // therefore still passes the check below.
            DateTime dtPartOver=System.Convert.ToDateTime(dtPartEnd.Date.ToShortDateString()+" 23:59");
            string strErr="";
            if (dtPartOver<dtPartDate)
            {
                // The viewer is cleared, so a stale report is not left on screen beside the error.
                crystalReportViewer1.ReportSource=null;
                System.Windows.Forms.MessageBox.Show(this, "结束日期不应该小于起始日期。", "指定条件无效", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                return;
            }

            ClassLibraryCommon.ClassWaitMessage ClassWaitMessagePrepare=new ClassLibraryCommon.ClassWaitMessage("正在装载数据，请稍候......");
            ClassWaitMessagePrepare.Show();
            // strErr is passed by reference, and the form's own failure line is added after
            // whatever the load call leaves in it.
            if (FormMain.StockReport.LoadGHSGHHZJMXB(dtPartDate,dtPartOver,ref strErr))
            {
                System.Data.DataSet dsMain=new System.Data.DataSet();
                dsMain.Clear();
                // Copy gives the report its own DataSet, separate from the shared StockReport.DS.
                // The empty DataSet created just above is replaced.
                dsMain=FormMain.StockReport.DS.Copy();
                // The wait message is hidden on both branches before any message box appears.
                ClassWaitMessagePrepare.Hide();
                // Only the first table is bound. When it is empty, the viewer is cleared and a
                // notice is shown.
                if (dsMain.Tables[0].Rows.Count>0)
                {
                    WindowsApplicationMain.Report.Rpt.ReportCkjhhzb ObjReportTest=new WindowsApplicationMain.Report.Rpt.ReportCkjhhzb();
                    ObjReportTest.SetDataSource(dsMain.Tables[0]);
                    crystalReportViewer1.ReportSource=ObjReportTest;
                    string strBetween="从 "+dtPartDate.ToLongDateString()+" 到 "+dtPartOver.ToLongDateString();
                    // The parameter is set after the report is attached to the viewer. Its text
                    // reads "从 start 到 end" in the long date format.
                    ObjReportTest.SetParameterValue("DateScope",strBetween);
                }
                else
                {
                    crystalReportViewer1.ReportSource=null;
                    System.Windows.Forms.MessageBox.Show(this, "没有满足条件的数据。", "系统提示信息", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                }
            }
            else
            {
                ClassWaitMessagePrepare.Hide();
                strErr+="错误代码：0503121745。装载供货商供货汇总及明细报表失败。\n";
                MessageBox.Show(this, strErr, "装载供货商供货汇总及明细报表失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        private void buttonHelp_MouseHover(object sender, System.EventArgs e)
        {
            this.labelKeyTip.Left = this.MouseX + 20;
            this.labelKeyTip.Top = this.MouseY + 20;
            this.labelKeyTip.Text = "Alt+H";
            this.labelKeyTip.Show();
        }
        private void buttonHelp_MouseLeave(object sender, System.EventArgs e)
        {
            this.labelKeyTip.Hide();
        }
        private void buttonHelp_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // Unlike the close button, no extra offset is applied, so the hint appears 20 pixels
            // right of the pointer.
            this.MouseX = e.X + this.buttonHelp.Left ;
            this.MouseY = e.Y ;
        }

        private void buttonHelp_Click(object sender, System.EventArgs e)
        {
            // Shows only a fixed message; no help content is opened.
            MessageBox.Show("帮助文档正在制作中，请随时关注浩莲网站。");
        }

        private void buttonPrint_MouseHover(object sender, System.EventArgs e)
        {
            this.labelKeyTip.Left = this.MouseX + 20;
            this.labelKeyTip.Top = this.MouseY + 20;
            this.labelKeyTip.Text = "Alt+R";
            this.labelKeyTip.Show();
        }
        private void buttonPrint_MouseLeave(object sender, System.EventArgs e)
        {
            this.labelKeyTip.Hide();
        }
        private void buttonPrint_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // Same placement as the help button: the pointer's form X and its Y within the button.
            this.MouseX = e.X + this.buttonPrint.Left ;
            this.MouseY = e.Y ;
        }
        #endregion
    }
}
