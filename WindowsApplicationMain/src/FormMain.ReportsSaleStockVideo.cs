/*
 * Opens report, member and help windows inside this MDI form as single instances, and starts or
 * stops local camera recording. Most window handlers scan MdiChildren for a child whose Name
 * matches a fixed string, then either activate it or create, parent and show the form. They then
 * pass their own handler name to RegistWindow unless BrowsingWindow is set. AutoRecord loads the
 * camera list, has WriteVidiconLocalConfig write this computer's cameras into the config file,
 * reads the stored count back and launches the recorder, setting Recording for StopRecord. The
 * monitor handler runs installEasyNC after a failed form creation and retries once.
 */
using System;
using System.Windows.Forms;
using System.Drawing.Printing;
using System.Data;
using System.IO;
using System.Diagnostics;

using ClassLibraryCommon;
using ClassLibraryOperation.Video;
using WindowsApplicationMain.Video;

namespace WindowsApplicationMain
{
    public partial class FormMain : Form//MDI主窗体
    {
        /// <summary>
        /// Opens or activates FormSaleTypePrint. The scan below compares each MDI child's Name
        /// property with the literal. The match therefore works only while that form keeps the name
        /// FormSaleTypePrint; otherwise every click adds another copy.
        /// </summary>
        private void 商品类别销售表ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // 打开报表窗口
            bool isOpened = false;
            // A linear scan of the current MDI children. With no children open, the loop body
            // never runs and isOpened stays false, so a new form is created.
            for (int i = 0; i < this.MdiChildren.Length; i++)
            {
                if (this.MdiChildren[i].Name == "FormSaleTypePrint")
                {
                    isOpened = true;
                    // Activate brings the existing window to the front instead of opening a second
                    // one. The break stops at the first match, so at most one child is activated.
                    this.MdiChildren[i].Activate();
                    break;
                }
            }

            if (isOpened == false)
            {
                WindowsApplicationMain.Report.BELDATIXReport.WinForm.FormSaleTypePrint frmSaleTypePrint = new WindowsApplicationMain.Report.BELDATIXReport.WinForm.FormSaleTypePrint();
                frmSaleTypePrint.MdiParent = this; //指定MDI父窗体
                // MdiParent is set before Show so the form opens inside this window's client area
                // rather than as a separate top-level window.
                frmSaleTypePrint.Show();
            }
            // Registration runs whether the window was newly created or only activated, and is
            // skipped while BrowsingWindow is true. The argument is this handler's own method name
            // as a string, so renaming the handler without updating the literal breaks that
            // pairing.
            if (!this.BrowsingWindow)
            {
                RegistWindow("商品类别销售表ToolStripMenuItem_Click");
            }
        }

        /// <summary>
        /// Same single-instance pattern, keyed on the name FormSalePrint and creating that report
        /// form.
        /// </summary>
        private void 商品销售汇总表ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // 打开报表窗口
            bool isOpened = false;
            for (int i = 0; i < this.MdiChildren.Length; i++)
            {
                if (this.MdiChildren[i].Name == "FormSalePrint")
                {
                    isOpened = true;
                    this.MdiChildren[i].Activate();
                    break;
                }
            }

            if (isOpened == false)
            {
                WindowsApplicationMain.Report.BELDATIXReport.WinForm.FormSalePrint frmSalePrint = new WindowsApplicationMain.Report.BELDATIXReport.WinForm.FormSalePrint();
                frmSalePrint.MdiParent = this; //指定MDI父窗体
                frmSalePrint.Show();
            }
            if (!this.BrowsingWindow)
            {
                RegistWindow("商品销售汇总表ToolStripMenuItem_Click");
            }
        }

        /// <summary>
        /// Same pattern for FormSaleDetailPrint; the registered string is again the handler's exact
        /// method name.
        /// </summary>
        private void 商品销售明细表ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // 打开报表窗口
            bool isOpened = false;
            for (int i = 0; i < this.MdiChildren.Length; i++)
            {
                if (this.MdiChildren[i].Name == "FormSaleDetailPrint")
                {
                    isOpened = true;
                    this.MdiChildren[i].Activate();
                    break;
                }
            }

            if (isOpened == false)
            {
                WindowsApplicationMain.Report.BELDATIXReport.WinForm.FormSaleDetailPrint frmSaleDetailPrint = new WindowsApplicationMain.Report.BELDATIXReport.WinForm.FormSaleDetailPrint();
                frmSaleDetailPrint.MdiParent = this; //指定MDI父窗体
                frmSaleDetailPrint.Show();
            }
            if (!this.BrowsingWindow)
            {
                RegistWindow("商品销售明细表ToolStripMenuItem_Click");
            }
        }

        /// <summary>
        /// Same pattern for FormSaleYearReportPrint.
        /// </summary>
        private void 销售年报表ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // 打开报表窗口
            bool isOpened = false;
            for (int i = 0; i < this.MdiChildren.Length; i++)
            {
                if (this.MdiChildren[i].Name == "FormSaleYearReportPrint")
                {
                    isOpened = true;
                    this.MdiChildren[i].Activate();
                    break;
                }
            }

            if (isOpened == false)
            {
                WindowsApplicationMain.Report.BELDATIXReport.WinForm.FormSaleYearReportPrint frmSaleYearReportPrint = new WindowsApplicationMain.Report.BELDATIXReport.WinForm.FormSaleYearReportPrint();
                frmSaleYearReportPrint.MdiParent = this; //指定MDI父窗体
                frmSaleYearReportPrint.Show();
            }
            if (!this.BrowsingWindow)
            {
                RegistWindow("销售年报表ToolStripMenuItem_Click");
            }
        }

        /// <summary>
        /// Same pattern for FormSalePOSOrder. The handler name begins with a lowercase pOS, and the
        /// registered string repeats that spelling exactly.
        /// </summary>
        private void pOS销售排行表ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // 打开报表窗口
            bool isOpened = false;
            for (int i = 0; i < this.MdiChildren.Length; i++)
            {
                if (this.MdiChildren[i].Name == "FormSalePOSOrder")
                {
                    isOpened = true;
                    this.MdiChildren[i].Activate();
                    break;
                }
            }

            if (isOpened == false)
            {
                WindowsApplicationMain.Report.BELDATIXReport.WinForm.FormSalePOSOrder frmSalePOSOrder = new WindowsApplicationMain.Report.BELDATIXReport.WinForm.FormSalePOSOrder();
                frmSalePOSOrder.MdiParent = this; //指定MDI父窗体
                frmSalePOSOrder.Show();
            }
            if (!this.BrowsingWindow)
            {
                RegistWindow("pOS销售排行表ToolStripMenuItem_Click");
            }
        }

        /// <summary>
        /// Same pattern for FormSaleProfitBillPrint.
        /// </summary>
        private void 销售按单毛利表ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // 打开报表窗口
            bool isOpened = false;
            for (int i = 0; i < this.MdiChildren.Length; i++)
            {
                if (this.MdiChildren[i].Name == "FormSaleProfitBillPrint")
                {
                    isOpened = true;
                    this.MdiChildren[i].Activate();
                    break;
                }
            }

            if (isOpened == false)
            {
                WindowsApplicationMain.Report.BELDATIXReport.WinForm.FormSaleProfitBillPrint frmSaleProfitBillPrint = new WindowsApplicationMain.Report.BELDATIXReport.WinForm.FormSaleProfitBillPrint();
                frmSaleProfitBillPrint.MdiParent = this; //指定MDI父窗体
                frmSaleProfitBillPrint.Show();
            }
            if (!this.BrowsingWindow)
            {
                RegistWindow("销售按单毛利表ToolStripMenuItem_Click");
            }
        }

        /// <summary>
        /// Same pattern for FormSaleProfitPrint.
        /// </summary>
        private void 销售毛利汇总表ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // 打开报表窗口
            bool isOpened = false;
            for (int i = 0; i < this.MdiChildren.Length; i++)
            {
                if (this.MdiChildren[i].Name == "FormSaleProfitPrint")
                {
                    isOpened = true;
                    this.MdiChildren[i].Activate();
                    break;
                }
            }

            if (isOpened == false)
            {
                WindowsApplicationMain.Report.BELDATIXReport.WinForm.FormSaleProfitPrint frmSaleProfitPrint = new WindowsApplicationMain.Report.BELDATIXReport.WinForm.FormSaleProfitPrint();
                frmSaleProfitPrint.MdiParent = this; //指定MDI父窗体
                frmSaleProfitPrint.Show();
            }
            if (!this.BrowsingWindow)
            {
                RegistWindow("销售毛利汇总表ToolStripMenuItem_Click");
            }
        }

        /// <summary>
        /// Same pattern for FormSaleProfitDetailPrint.
        /// </summary>
        private void 销售毛利明细表ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // 打开报表窗口
            bool isOpened = false;
            for (int i = 0; i < this.MdiChildren.Length; i++)
            {
                if (this.MdiChildren[i].Name == "FormSaleProfitDetailPrint")
                {
                    isOpened = true;
                    this.MdiChildren[i].Activate();
                    break;
                }
            }

            if (isOpened == false)
            {
                WindowsApplicationMain.Report.BELDATIXReport.WinForm.FormSaleProfitDetailPrint frmSaleProfitDetailPrint = new WindowsApplicationMain.Report.BELDATIXReport.WinForm.FormSaleProfitDetailPrint();
                frmSaleProfitDetailPrint.MdiParent = this; //指定MDI父窗体
                frmSaleProfitDetailPrint.Show();
            }
            if (!this.BrowsingWindow)
            {
                RegistWindow("销售毛利明细表ToolStripMenuItem_Click");
            }
        }

        /// <summary>
        /// Same pattern for FormSaleCustomerAnalysePrint.
        /// </summary>
        private void 客户销售分析ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // 打开报表窗口
            bool isOpened = false;
            for (int i = 0; i < this.MdiChildren.Length; i++)
            {
                if (this.MdiChildren[i].Name == "FormSaleCustomerAnalysePrint")
                {
                    isOpened = true;
                    this.MdiChildren[i].Activate();
                    break;
                }
            }

            if (isOpened == false)
            {
                WindowsApplicationMain.Report.BELDATIXReport.WinForm.FormSaleCustomerAnalysePrint frmSaleCustomerAnalysePrint = new WindowsApplicationMain.Report.BELDATIXReport.WinForm.FormSaleCustomerAnalysePrint();
                frmSaleCustomerAnalysePrint.MdiParent = this; //指定MDI父窗体
                frmSaleCustomerAnalysePrint.Show();
            }
            if (!this.BrowsingWindow)
            {
                RegistWindow("客户销售分析ToolStripMenuItem_Click");
            }
        }

        /// <summary>
        /// Same pattern for FormSaleGoodsAnalysePrint.
        /// </summary>
        private void 商品销售分析ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // 打开报表窗口
            bool isOpened = false;
            for (int i = 0; i < this.MdiChildren.Length; i++)
            {
                if (this.MdiChildren[i].Name == "FormSaleGoodsAnalysePrint")
                {
                    isOpened = true;
                    this.MdiChildren[i].Activate();
                    break;
                }
            }

            if (isOpened == false)
            {
                WindowsApplicationMain.Report.BELDATIXReport.WinForm.FormSaleGoodsAnalysePrint frmSaleGoodsAnalysePrint = new WindowsApplicationMain.Report.BELDATIXReport.WinForm.FormSaleGoodsAnalysePrint();
                frmSaleGoodsAnalysePrint.MdiParent = this; //指定MDI父窗体
                frmSaleGoodsAnalysePrint.Show();
            }
            if (!this.BrowsingWindow)
            {
                RegistWindow("商品销售分析ToolStripMenuItem_Click");
            }
        }

        private void toolStrip_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {

        }

        // 自动录像
        public void AutoRecord()
        {
            // Runs three steps in order, each feeding the next: load the camera list, write the
            // local config, read the count back and start the recorder. Any failure shows a dialog
            // and stops there. ErrorMessage starts empty and is filled through ref by whichever
            // library call fails, so each dialog shows that call's text.
            string ErrorMessage = "";
            // LoadVideoList fills Video.VideoListDS, which the next call reads. If it fails, the
            // last branch shows its message without an owner window.
            if (Video.LoadVideoList(ref ErrorMessage))
            {
                // Writes the auto-record cameras bound to this computer into the config file,
                // numbering them from 1 and storing the count under TotalKinescope.
                if (WriteVidiconLocalConfig(AppConfigFileName, Video.VideoListDS, ref ErrorMessage))
                {
                    int TotalKinescope = 0;
                    string TotalKinescopeStr = "";

                    // The count is read back from the file rather than returned by the write, so
                    // the decision below uses what was actually stored. For example, two matching
                    // cameras store "2" and start the recorder. Zero matching cameras store "0",
                    // and the method ends without any dialog.
                    if (ClassLibraryCommon.ClassXML.Read(AppConfigFileName, "TotalKinescope", ref TotalKinescopeStr, ref ErrorMessage))
                    {
                        TotalKinescope = int.Parse(TotalKinescopeStr);

                        if (TotalKinescope > 0)
                        {
                            try
                            {
                                // The recorder executable is resolved from
                                // Application.StartupPath, not the working directory, and receives
                                // the argument start. Recording is set only after Process.Start
                                // returns without throwing, so StopRecord never asks about a
                                // recorder that failed to launch.
                                System.Diagnostics.Process.Start(System.IO.Path.Combine(Application.StartupPath, "CalneTraKinescope.exe"), "start");
                                Recording = true;
                            }
                            catch
                            {
                                // Any exception from Process.Start, such as a missing executable,
                                // lands here. The message is informational, and the rest of the
                                // form keeps working.
                                MessageBox.Show(this, "这台电脑被指定对某些摄像机自动录像，但是在启动自动录像的功能时发生了错误，自动录像功能启动失败。\n\n这个错误不会影响您正常使用生财宝系统的其他功能。\n\n您可以重新启动生财宝，如果仍然发生这个问题，请重新安装生财宝系统。如果您需要帮助，您可以和示例公司的客服联系（QQ：12345678 或 MSN：support@mail.example）。", "启动自动录像功能失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            }
                        }
                    }
                    else
                    {
                        // Reading the count back failed. The return leaves Recording unchanged, so
                        // StopRecord will ask nothing on exit.
                        MessageBox.Show(this, "启动摄像机自动录像功能时发生错误。请参考以下信息：\n\n" + ErrorMessage + "\n\n如果您设置了本机自动录像，本机现在不能进行录像。这个错误不会影响您正常使用生财宝系统的其他功能。\n\n请检查网络和摄像机设置，并重新启动生财宝。", "初始化自动录像功能失败", MessageBoxButtons.OK, MessageBoxIcon.Information);

                        return;
                    }
                }
                else
                {
                    // The config write failed partway or at the start. Whatever was written before
                    // the failure stays in the file, and the recorder is not started.
                    MessageBox.Show(this, "启动摄像机自动录像功能时发生错误。请参考以下信息：\n\n" + ErrorMessage + "\n\n如果您设置了本机自动录像，本机现在不能进行录像。这个错误不会影响您正常使用生财宝系统的其他功能。\n\n请检查网络和摄像机设置，并重新启动生财宝。", "初始化自动录像功能失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
            }
            else
            {
                // Unlike the two dialogs above, this one is shown without the form as its owner.
                MessageBox.Show("启动摄像机自动录像功能时发生错误。请参考以下信息：\n\n" + ErrorMessage + "\n\n如果您设置了本机自动录像，本机现在不能进行录像。这个错误不会影响您正常使用生财宝系统的其他功能。\n\n请检查网络和摄像机设置，并重新启动生财宝。", "初始化自动录像功能失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }

        }

        // 如果这台电脑当前正在录像，询问在退出生财宝时是否停止录像。如果回答否，退出软件时这台电脑继续录像，直到关机。
        public void StopRecord()
        {
            // Asks on exit whether to stop recording, but only when Recording was set by a
            // successful launch in AutoRecord during this session; otherwise nothing is asked.
            if (Recording)
            {
                if (MessageBox.Show(this, "您的自动监控摄像系统正在录像，现在停止录像吗？。\n\n如果您现在不停止录像，系统将一直录像到您关闭电脑。但是，在您关机时产生的最后一个录像文件有可能损坏。\n您可以在关机前再次启动生财宝，并且在退出生财宝时选择停止录像。\n\n现在停止录像请选“是”，继续录像请选“否”。", "是否停止录像", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    // Yes starts a new instance of the same recorder executable with
                    // stopImmediately and does not wait for it. No leaves the running recorder
                    // untouched after this application exits.
                    Process.Start(System.IO.Path.Combine(Application.StartupPath, "CalneTraKinescope.exe"), "stopImmediately");
                }
            }
        }

        /// <summary>
        /// Rebuilds the camera section of the config file from the first table of VideoListDS. It
        /// returns false on the first failed write, leaving ErrorMessage from that write. A row is
        /// written only when its auto-record column equals 是 and its bound-CPU column matches.
        /// Example: rows A (是, this machine), B (否), C (是, this machine) give key suffix 1 for A
        /// and 2 for C, and TotalKinescope ends at 2.
        /// </summary>
        private bool WriteVidiconLocalConfig(string AppConfigFileName, DataSet VideoListDS, ref string ErrorMessage)
        {
            int TotalKinescope = 0;
            // IP holds the value returned by GetComputerSN. Each row's bound-CPU column must equal
            // it exactly as a string for the camera to be written.
            string IP = ClassLibraryCommon.ClassData.GetComputerSN();

            // Resetting the count to 0 first means a count left from an earlier run no longer
            // covers anything until cameras are rewritten. Numbered keys above the new count are
            // not removed here.
            if (ClassLibraryCommon.ClassXML.Write(AppConfigFileName, "TotalKinescope", TotalKinescope.ToString(), ref ErrorMessage))
            {
                // Rows are visited in table order, so a camera's suffix depends on its position
                // among matching rows, not on its row index.
                for (int i = 0; i < VideoListDS.Tables[0].Rows.Count; i++)
                {
                    string AutoRecord = VideoListDS.Tables[0].Rows[i]["开机自动录像"].ToString();
                    if (AutoRecord == "是")
                    {
                        string BoundCPU = VideoListDS.Tables[0].Rows[i]["绑定的cpu号"].ToString();

                        if (BoundCPU == IP)
                        {
                            // The counter is raised before the writes, so the first matching
                            // camera uses suffix 1.
                            TotalKinescope++;
                            // Only the manufacturer column is checked for DBNull. For the other
                            // columns, ToString on DBNull yields an empty string.
                            if (VideoListDS.Tables[0].Rows[i]["设备生产厂家"] == DBNull.Value)
                            {
                                // The manufacturer key is the only one written with true as the
                                // second argument; every later key for this camera passes false.
                                if (!ClassLibraryCommon.ClassXML.Write(AppConfigFileName, true, "DevCompany" + TotalKinescope.ToString(), "", ref ErrorMessage)) return false;
                            }
                            else
                            {
                                if (!ClassLibraryCommon.ClassXML.Write(AppConfigFileName, true, "DevCompany" + TotalKinescope.ToString(), VideoListDS.Tables[0].Rows[i]["设备生产厂家"].ToString(), ref ErrorMessage)) return false;
                            }

                            if (!ClassLibraryCommon.ClassXML.Write(AppConfigFileName, false, "DevType" + TotalKinescope.ToString(), VideoListDS.Tables[0].Rows[i]["设备类型"].ToString(), ref ErrorMessage)) return false;

                            if (!ClassLibraryCommon.ClassXML.Write(AppConfigFileName, false, "KinescopeType" + TotalKinescope.ToString(), VideoListDS.Tables[0].Rows[i]["录像模式"].ToString(), ref ErrorMessage)) return false;

                            // Camera body number, LAN IP, port, account and password pass through
                            // DataEncode before being stored. The other values are written as the
                            // column's plain text.
                            if (!ClassLibraryCommon.ClassXML.Write(AppConfigFileName, false, "KinescopeID" + TotalKinescope.ToString(), ClassLibraryCommon.ClassData.DataEncode(VideoListDS.Tables[0].Rows[i]["摄像机机身编号"].ToString()), ref ErrorMessage)) return false;

                            if (!ClassLibraryCommon.ClassXML.Write(AppConfigFileName, false, "KinescopeName" + TotalKinescope.ToString(), VideoListDS.Tables[0].Rows[i]["摄像机名称"].ToString(), ref ErrorMessage)) return false;

                            if (!ClassLibraryCommon.ClassXML.Write(AppConfigFileName, false, "KinescopeSavePath" + TotalKinescope.ToString(), VideoListDS.Tables[0].Rows[i]["保存路径"].ToString(), ref ErrorMessage)) return false;

                            if (!ClassLibraryCommon.ClassXML.Write(AppConfigFileName, false, "KinescopeTimeInterval" + TotalKinescope.ToString(), VideoListDS.Tables[0].Rows[i]["录像时间间隔"].ToString(), ref ErrorMessage)) return false;

                            if (!ClassLibraryCommon.ClassXML.Write(AppConfigFileName, false, "KinescopeMaintenanceType" + TotalKinescope.ToString(), VideoListDS.Tables[0].Rows[i]["录像维护方式"].ToString(), ref ErrorMessage)) return false;

                            if (!ClassLibraryCommon.ClassXML.Write(AppConfigFileName, false, "KinescopeMaintenanceTime" + TotalKinescope.ToString(), VideoListDS.Tables[0].Rows[i]["维护时间"].ToString(), ref ErrorMessage)) return false;

                            if (!ClassLibraryCommon.ClassXML.Write(AppConfigFileName, false, "KinescopeMaintenanceCapacity" + TotalKinescope.ToString(), VideoListDS.Tables[0].Rows[i]["维护容量"].ToString(), ref ErrorMessage)) return false;

                            if (!ClassLibraryCommon.ClassXML.Write(AppConfigFileName, false, "KinescopeLocalIP" + TotalKinescope.ToString(), ClassLibraryCommon.ClassData.DataEncode(VideoListDS.Tables[0].Rows[i]["内网IP"].ToString()), ref ErrorMessage)) return false;

                            if (!ClassLibraryCommon.ClassXML.Write(AppConfigFileName, false, "KinescopePort" + TotalKinescope.ToString(), ClassLibraryCommon.ClassData.DataEncode(VideoListDS.Tables[0].Rows[i]["端口号"].ToString()), ref ErrorMessage)) return false;

                            if (!ClassLibraryCommon.ClassXML.Write(AppConfigFileName, false, "KinescopeAccount" + TotalKinescope.ToString(), ClassLibraryCommon.ClassData.DataEncode(VideoListDS.Tables[0].Rows[i]["账户"].ToString()), ref ErrorMessage)) return false;

                            if (!ClassLibraryCommon.ClassXML.Write(AppConfigFileName, false, "KinescopePassword" + TotalKinescope.ToString(), ClassLibraryCommon.ClassData.DataEncode(VideoListDS.Tables[0].Rows[i]["密码"].ToString()), ref ErrorMessage)) return false;

                            if (!ClassLibraryCommon.ClassXML.Write(AppConfigFileName, false, "KinescopeIsTurnImage" + TotalKinescope.ToString(), VideoListDS.Tables[0].Rows[i]["翻转图像"].ToString(), ref ErrorMessage)) return false;

                            // The count is rewritten after each camera's last key, so a run that
                            // stops partway leaves a count covering only fully written cameras.
                            // For example, if a key of camera 3 fails, the method returns with the
                            // file still saying 2.
                            if (!ClassLibraryCommon.ClassXML.Write(AppConfigFileName, false, "TotalKinescope", TotalKinescope.ToString(), ref ErrorMessage)) return false; //防止刚才写入摄像机参数时，由于程序突然退出导致参数数量出错。
                        }
                    }
                }
            }
            else
            {
                // The initial count write failed, so nothing else was attempted.
                return false;
            }

            // Also reached when no row matches, with the count left at 0.
            return true;
        }

        private bool installEasyNC(ref string errStr)
        {
            // Prepares and registers the video control. It renames a DLL in the system directory
            // to a .bak name if that DLL is present, then runs regsvr32 silently on the control
            // file and waits. The result depends only on whether regsvr32 exits within 5000 ms.
            // errStr is appended to, so text passed in stays in front of the new message.
            string p = System.Environment.SystemDirectory + "\\com1024.dll";
            FileInfo f = new FileInfo(p);
            if (f.Exists)
            {
                // The file is renamed within the same directory; when it is absent, this step is
                // skipped.
                f.MoveTo(System.Environment.SystemDirectory + "\\com1024.dll.bak");
            }

            // The started process is kept in the processEasyNCInstall field. The /s switch
            // suppresses regsvr32's own dialogs, so the outcome shows only through this method's
            // result.
            processEasyNCInstall = Process.Start("regsvr32", " /s EasyNcax.ocx");
            // WaitForExit(5000) returns false on timeout. The process is not killed here and may
            // still be running when the error text is added.
            if (!processEasyNCInstall.WaitForExit(5000))
            {
                errStr = errStr + "错误代码：0701271949。安装EasyNCax.ocx失败。";
                return false;
            }

            return true;
        }
        //库存管理
        private void 仓库调拨汇总表ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // 打开报表窗口
            bool isOpened = false;
            // Opens or activates FormOtherStoragePrint. The stock report handlers from here on
            // follow the same single-instance pattern as the sales ones, differing only in the
            // matched name and the form class.
            for (int i = 0; i < this.MdiChildren.Length; i++)
            {
                if (this.MdiChildren[i].Name == "FormOtherStoragePrint")
                {
                    isOpened = true;
                    this.MdiChildren[i].Activate();
                    break;
                }
            }

            if (isOpened == false)
            {
                WindowsApplicationMain.Report.BELDATIXReport.WinForm.FormOtherStoragePrint frmOtherStoragePrint = new WindowsApplicationMain.Report.BELDATIXReport.WinForm.FormOtherStoragePrint();
                frmOtherStoragePrint.MdiParent = this; //指定MDI父窗体
                frmOtherStoragePrint.Show();
            }
            if (!this.BrowsingWindow)
            {
                RegistWindow("仓库调拨汇总表ToolStripMenuItem_Click");
            }
        }

        private void 仓库调拨明细表ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // 打开报表窗口
            bool isOpened = false;
            // Same pattern for FormOtherStorageDetailPrint.
            for (int i = 0; i < this.MdiChildren.Length; i++)
            {
                if (this.MdiChildren[i].Name == "FormOtherStorageDetailPrint")
                {
                    isOpened = true;
                    this.MdiChildren[i].Activate();
                    break;
                }
            }

            if (isOpened == false)
            {
                WindowsApplicationMain.Report.BELDATIXReport.WinForm.FormOtherStorageDetailPrint frmOtherStorageDetailPrint = new WindowsApplicationMain.Report.BELDATIXReport.WinForm.FormOtherStorageDetailPrint();
                frmOtherStorageDetailPrint.MdiParent = this; //指定MDI父窗体
                frmOtherStorageDetailPrint.Show();
            }
            if (!this.BrowsingWindow)
            {
                RegistWindow("仓库调拨明细表ToolStripMenuItem_Click");
            }
        }

        private void 分仓库存报表ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // 打开报表窗口
            bool isOpened = false;
            // Same pattern for FormStorageByWarehouse.
            for (int i = 0; i < this.MdiChildren.Length; i++)
            {
                if (this.MdiChildren[i].Name == "FormStorageByWarehouse")
                {
                    isOpened = true;
                    this.MdiChildren[i].Activate();
                    break;
                }
            }

            if (isOpened == false)
            {
                WindowsApplicationMain.Report.BELDATIXReport.WinForm.FormStorageByWarehouse frmStorageByWarehouse = new WindowsApplicationMain.Report.BELDATIXReport.WinForm.FormStorageByWarehouse();
                frmStorageByWarehouse.MdiParent = this; //指定MDI父窗体
                frmStorageByWarehouse.Show();
            }
            if (!this.BrowsingWindow)
            {
                RegistWindow("分仓库存报表ToolStripMenuItem_Click");
            }

        }

        private void 商品货位报表ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // 打开报表窗口
            bool isOpened = false;
            // Same pattern for FormStorageByGoods.
            for (int i = 0; i < this.MdiChildren.Length; i++)
            {
                if (this.MdiChildren[i].Name == "FormStorageByGoods")
                {
                    isOpened = true;
                    this.MdiChildren[i].Activate();
                    break;
                }
            }

            if (isOpened == false)
            {
                WindowsApplicationMain.Report.BELDATIXReport.WinForm.FormStorageByGoods frmStorageByGoods = new WindowsApplicationMain.Report.BELDATIXReport.WinForm.FormStorageByGoods();
                frmStorageByGoods.MdiParent = this; //指定MDI父窗体
                frmStorageByGoods.Show();
            }
            if (!this.BrowsingWindow)
            {
                RegistWindow("商品货位报表ToolStripMenuItem_Click");
            }
        }

        private void 库存汇总表ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // 打开报表窗口
            bool isOpened = false;
            // Same pattern for FormStoragePrint.
            for (int i = 0; i < this.MdiChildren.Length; i++)
            {
                if (this.MdiChildren[i].Name == "FormStoragePrint")
                {
                    isOpened = true;
                    this.MdiChildren[i].Activate();
                    break;
                }
            }

            if (isOpened == false)
            {
                WindowsApplicationMain.Report.BELDATIXReport.WinForm.FormStoragePrint frmStoragePrint = new WindowsApplicationMain.Report.BELDATIXReport.WinForm.FormStoragePrint();
                frmStoragePrint.MdiParent = this; //指定MDI父窗体
                frmStoragePrint.Show();
            }
            if (!this.BrowsingWindow)
            {
                RegistWindow("库存汇总表ToolStripMenuItem_Click");
            }
        }

        private void 库存明细表ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // 打开报表窗口
            bool isOpened = false;
            // Same pattern for FormStorageDetailPrint.
            for (int i = 0; i < this.MdiChildren.Length; i++)
            {
                if (this.MdiChildren[i].Name == "FormStorageDetailPrint")
                {
                    isOpened = true;
                    this.MdiChildren[i].Activate();
                    break;
                }
            }

            if (isOpened == false)
            {
                WindowsApplicationMain.Report.BELDATIXReport.WinForm.FormStorageDetailPrint frmStorageDetailPrint = new WindowsApplicationMain.Report.BELDATIXReport.WinForm.FormStorageDetailPrint();
                frmStorageDetailPrint.MdiParent = this; //指定MDI父窗体
                frmStorageDetailPrint.Show();
            }
            if (!this.BrowsingWindow)
            {
                RegistWindow("库存明细表ToolStripMenuItem_Click");
            }
        }

        private void 库存数量分类表ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // 打开报表窗口
            bool isOpened = false;
            // Same pattern for FormStorageNumPrint.
            for (int i = 0; i < this.MdiChildren.Length; i++)
            {
                if (this.MdiChildren[i].Name == "FormStorageNumPrint")
                {
                    isOpened = true;
                    this.MdiChildren[i].Activate();
                    break;
                }
            }

            if (isOpened == false)
            {
                WindowsApplicationMain.Report.BELDATIXReport.WinForm.FormStorageNumPrint frmStorageNumPrint = new WindowsApplicationMain.Report.BELDATIXReport.WinForm.FormStorageNumPrint();
                frmStorageNumPrint.MdiParent = this; //指定MDI父窗体
                frmStorageNumPrint.Show();
            }
            if (!this.BrowsingWindow)
            {
                RegistWindow("库存数量分类表ToolStripMenuItem_Click");
            }
        }

        private void 商品类别库存表ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // 打开报表窗口
            bool isOpened = false;
            // Same pattern for FormStorageTypePrint.
            for (int i = 0; i < this.MdiChildren.Length; i++)
            {
                if (this.MdiChildren[i].Name == "FormStorageTypePrint")
                {
                    isOpened = true;
                    this.MdiChildren[i].Activate();
                    break;
                }
            }

            if (isOpened == false)
            {
                WindowsApplicationMain.Report.BELDATIXReport.WinForm.FormStorageTypePrint frmStorageTypePrint = new WindowsApplicationMain.Report.BELDATIXReport.WinForm.FormStorageTypePrint();
                frmStorageTypePrint.MdiParent = this; //指定MDI父窗体
                frmStorageTypePrint.Show();
            }
            if (!this.BrowsingWindow)
            {
                RegistWindow("商品类别库存表ToolStripMenuItem_Click");
            }
        }

        private void 店面视频监视ToolStripMenuItem_Click_1(object sender, EventArgs e)
        {
            installEasyNC();

            // Opens the monitor window from ClassLibraryMonitor, passing SystemParameter to its
            // constructor. Unlike the report handlers, isOpened here also records success, and
            // registration at the end happens only when a window was found or shown.
            bool isOpened = false;
            for (int i = 0; i < this.MdiChildren.Length; i++)
            {
                if (this.MdiChildren[i].Name == "FrmMonitor")
                {
                    isOpened = true;
                    this.MdiChildren[i].Activate();
                    break;
                }
            }
            if (isOpened == false)
            {
                try
                {
                    // If the constructor or Show throws, the catch runs installEasyNC(ref errStr)
                    // and retries creation once; there is no further retry.
                    ClassLibraryMonitor.FrmMonitor frmMonitor = new ClassLibraryMonitor.FrmMonitor(SystemParameter);
                    frmMonitor.MdiParent = this; //指定MDI父窗体
                    frmMonitor.Show();
                    // Set only after Show returns, so a throw leaves isOpened false for the check
                    // at the end.
                    isOpened = true;
                }
                catch
                {
                    string errStr = "";
                    // The retry is attempted only when installEasyNC reports that regsvr32 exited
                    // in time.
                    if (installEasyNC(ref errStr))
                    {
                        try
                        {
                            ClassLibraryMonitor.FrmMonitor frmMonitor = new ClassLibraryMonitor.FrmMonitor(SystemParameter);
                            frmMonitor.MdiParent = this; //指定MDI父窗体
                            frmMonitor.Show();
                            isOpened = true;
                        }
                        catch
                        {
                            // The second attempt failed after installation, so the window stays
                            // unopened and nothing is registered.
                            MessageBox.Show(this, "启动监控功能时发生错误。这可能是由于您的系统尚未得到得到正确配置。您现在还不能使用视频监控功能。如果您的系统中安装了防止修改注册表的系统监控软件，请您配置其允许生财宝修改系统注册表（或关闭系统监控软件）。您可以再试一次，如果这个问题依然存在，请与示例公司的客服联系（QQ：12345678 或 MSN：support@mail.example），获得技术支持。", "错误提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                    else
                    {
                        // errStr carries the error code text added by installEasyNC.
                        MessageBox.Show(this, "安装系统文件时发生错误：\n\n" + errStr + "\n\n由于您的系统不能得到正确配置，您现在还不能使用视频监控功能。如果您的系统中安装了防止修改注册表的系统监控软件，请您配置其允许生财宝修改系统注册表（或关闭系统监控软件）。您可以再试一次，如果这个问题依然存在，请与示例公司的客服联系（QQ：12345678 或 MSN：support@mail.example），获得技术支持。", "错误提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
            if (!this.BrowsingWindow)
            {
                // Example: creation fails and the retry also fails, so isOpened stays false and
                // RegistWindow is not called. A window that was already open counts as opened and
                // is registered.
                if (isOpened)
                {
                    RegistWindow("店面视频监视ToolStripMenuItem_Click_1");
                }
            }
        }


        #region 帮助菜单

        private void 摄像机购买及安装方法ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Opens FormHowToBuy, a form from this project's video namespace rather than the
            // report namespace, using the same single-instance pattern.
            bool isOpened = false;
            for (int i = 0; i < this.MdiChildren.Length; i++)
            {
                if (this.MdiChildren[i].Name == "FormHowToBuy")
                {
                    isOpened = true;
                    this.MdiChildren[i].Activate();
                    break;
                }
            }
            if (isOpened == false)
            {
                FormHowToBuy frmHowToBuy = new FormHowToBuy();
                frmHowToBuy.MdiParent = this; //指定MDI父窗体
                frmHowToBuy.Show();
            }
            if (!this.BrowsingWindow)
            {
                RegistWindow("摄像机购买及安装方法ToolStripMenuItem_Click");
            }
        }

        #endregion

        #region 会员管理菜单

        private void 赠品设置ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Opens FormSetPresent from the Member namespace. Unlike the handler below, it does
            // not check the member function state first.
            bool isOpened = false;
            for (int i = 0; i < this.MdiChildren.Length; i++)
            {
                if (this.MdiChildren[i].Name == "FormSetPresent")
                {
                    isOpened = true;
                    this.MdiChildren[i].Activate();
                    break;
                }
            }
            if (isOpened == false)
            {
                WindowsApplicationMain.Member.FormSetPresent frmSetPresent = new WindowsApplicationMain.Member.FormSetPresent();
                frmSetPresent.MdiParent = this; //指定MDI父窗体
                frmSetPresent.Show();
            }
            if (!this.BrowsingWindow)
            {
                RegistWindow("赠品设置ToolStripMenuItem_Click");
            }
        }

        private void 派发赠品ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The whole open-and-register path runs only when MemberFunctionState equals the
            // literal 开启 exactly. Any other value, null included, shows the information dialog and
            // registers nothing.
            if (SystemParameter.MemberFunctionState == "开启")
            {
                bool isOpened = false;
                for (int i = 0; i < this.MdiChildren.Length; i++)
                {
                    if (this.MdiChildren[i].Name == "FormPresent")
                    {
                        isOpened = true;
                        this.MdiChildren[i].Activate();
                        break;
                    }
                }
                if (isOpened == false)
                {
                    WindowsApplicationMain.Member.FormPresent frmPresent = new WindowsApplicationMain.Member.FormPresent();
                    frmPresent.MdiParent = this; //指定MDI父窗体
                    frmPresent.Show();
                }
                if (!this.BrowsingWindow)
                {
                    RegistWindow("派发赠品ToolStripMenuItem_Click");
                }
            }
            else
            {
                MessageBox.Show(this, "您现在尚未开通会员管理功能，您不能派发赠品。\n\n如果您需要派发赠品，请您先使用“会员管理”菜单中的“开通/停用会员管理功能”开通会员管理功能。", "尚未开通会员管理功能", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        private void 会员手机短信群发ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Same pattern for FormMemberMessageSender.
            bool isOpened = false;
            for (int i = 0; i < this.MdiChildren.Length; i++)
            {
                if (this.MdiChildren[i].Name == "FormMemberMessageSender")
                {
                    isOpened = true;
                    this.MdiChildren[i].Activate();
                    break;
                }
            }
            if (isOpened == false)
            {
                WindowsApplicationMain.Member.FormMemberMessageSender frmMemberMessageSender = new WindowsApplicationMain.Member.FormMemberMessageSender();
                frmMemberMessageSender.MdiParent = this; //指定MDI父窗体
                frmMemberMessageSender.Show();
            }
            if (!this.BrowsingWindow)
            {
                RegistWindow("会员手机短信群发ToolStripMenuItem_Click");
            }
        }

        private void 会员积分明细账ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Same pattern for FormMemberIntegralBook. The local variable name differs from the
            // form's, but the scan matches the form's Name.
            bool isOpened = false;
            for (int i = 0; i < this.MdiChildren.Length; i++)
            {
                if (this.MdiChildren[i].Name == "FormMemberIntegralBook")
                {
                    isOpened = true;
                    this.MdiChildren[i].Activate();
                    break;
                }
            }
            if (isOpened == false)
            {
                WindowsApplicationMain.Member.FormMemberIntegralBook frmMemberIntegralDetailBook = new WindowsApplicationMain.Member.FormMemberIntegralBook();
                frmMemberIntegralDetailBook.MdiParent = this; //指定MDI父窗体
                frmMemberIntegralDetailBook.Show();
            }
            if (!this.BrowsingWindow)
            {
                RegistWindow("会员积分明细账ToolStripMenuItem_Click");
            }
        }
        private void 销售货品折扣汇总表ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // 打开报表窗口
            bool isOpened = false;
            for (int i = 0; i < this.MdiChildren.Length; i++)
            {
                if (this.MdiChildren[i].Name == "FormSaleDiscountPrint")
                {
                    isOpened = true;
                    this.MdiChildren[i].Activate();
                    break;
                }
            }

            if (isOpened == false)
            {
                WindowsApplicationMain.Report.BELDATIXReport.WinForm.FormSaleDiscountPrint frmSaleDiscountPrint = new WindowsApplicationMain.Report.BELDATIXReport.WinForm.FormSaleDiscountPrint();
                frmSaleDiscountPrint.MdiParent = this; //指定MDI父窗体
                frmSaleDiscountPrint.Show();
            }
            if (!this.BrowsingWindow)
            {
                RegistWindow("销售货品折扣汇总表ToolStripMenuItem_Click");
            }
        }
        #endregion
    }
}
