/*
 * Downloads the upgrade files for one version into a temporary folder and reports progress in the
 * dialog. The first time the form becomes active it runs the start handler. That handler asks the
 * user web service for the version's file list, makes sure the download folder exists, and starts
 * a background thread. The thread downloads each listed file that is not already present into a
 * temporary file, renames it to its listed name, and stops at the first failure. Worker and UI
 * threads communicate through shared flags: a timer polls AllowQuit and buttonStartEnabled, and
 * cancel sets isStop, which the read loop checks.
 */
using System;
using System.Windows.Forms;
using System.Web;
using System.IO;
using System.Net;
using System.Data;
using System.Threading;

namespace WindowsApplicationMain.Login
{
    /// <summary>
    /// 按照指定的版本号下载升级文件并进行下载
    /// </summary>
    public partial class FormUpdateSoftware : Form
    {
        /// <summary>
        /// Guards the automatic start so it runs only on the first Activated event, not each time
        /// the dialog regains focus.
        /// </summary>
        bool FirstActive = true;
        /// <summary>
        /// Filled by GetFileList; rows of table 0 supply the "文件名" and "下载链接" columns that
        /// DownloadFiles reads.
        /// </summary>
        DataSet FileListDS = new DataSet();

        string VersionID = "";
        /// <summary>
        /// Relative path, so it resolves against the process's current working directory.
        /// </summary>
        string DownloadPath = ".\\DownloadTemp";

        /// <summary>
        /// Kept as a field so the cancel handler can check IsAlive and abort it.
        /// </summary>
        private System.Threading.Thread threadDownLoad;

        public FormUpdateSoftware(string versionID)
        {
            InitializeComponent();
            this.VersionID = versionID;
        }

        private void FormUpdateSoftware_Load(object sender, EventArgs e)
        {

        }

        private void FormUpdateSoftware_Activated(object sender, EventArgs e)
        {
            // Refresh paints the dialog before buttonStart_Click makes its synchronous web-service
            // call, which blocks the UI thread until it returns.
            if (FirstActive)
            {
                this.Refresh();
                this.FirstActive = false;
                this.buttonStart.Focus();

                this.buttonStart_Click(sender, e);
            }
        }

        /// <summary>
        /// Cancels by setting isStop, waiting for the worker to leave its read loop, aborting it if
        /// it is still alive, closing the output stream, and closing with DialogResult.No.
        /// </summary>
        private void buttonCanel_Click(object sender, EventArgs e)
        {
            this.buttonCanel.Enabled = false;
            this.EchoMessage("\n\n正在取消下载，请稍候......");

            // 取消下载进程
            this.isStop = true;

            // 给一个逐渐退出的时间
            Thread.Sleep(300);

            bool quitNormal = false;
            // After the first 300 ms sleep, this polls at most ten more times at 300 ms each, so
            // the UI thread waits up to about 3.3 seconds in total before falling back to Abort.
            for (int i = 0; i < 10; i++)
            {
                // 如果下载进程没有退出，则等再待片刻（辅助操作系统正常回收线程资源）
                if (this.threadDownLoad != null && this.threadDownLoad.IsAlive)
                {
                    Thread.Sleep(300);
                }
                else
                {
                    // 确认进程已正常退出
                    quitNormal = true;
                    break;
                }
            }

            // 终止下载进程
            if (!quitNormal)
            {
                try
                {
                    this.threadDownLoad.Abort();
                }
                catch
                {
                }
            }

            // Closes the stream the worker was writing; any exception, including one from a stream
            // that was never opened, is swallowed so closing proceeds.
            try
            {
                this.fileSW.Close();
            }
            catch
            {
            }

            // 退出
            this.DialogResult = DialogResult.No;
            this.Close();
        }

        private void buttonStart_Click(object sender, EventArgs e)
        {
            // Disabled so a second worker cannot start while one runs; it is re-enabled only by
            // timerQuit_Tick after DownloadFiles sets buttonStartEnabled.
            this.buttonStart.Enabled = false;

            string errorMessage = "";
            this.richTextBoxMessage.Text += "正在初始化升级过程......";
            // Runs on the UI thread; only the downloading itself is moved to the background
            // thread.
            if (GetFileList(ref FileListDS, this.VersionID, ref errorMessage))
            {
                this.richTextBoxMessage.Text += "成功\n";

                int fileCount = this.FileListDS.Tables[0].Rows.Count;
                this.richTextBoxMessage.Text += "需要升级 " + fileCount.ToString() + " 个文件。\n";

                if (this.DirectoryOK())
                {
                    this.threadDownLoad = new System.Threading.Thread(new ThreadStart(this.DownloadFiles));
                    // A background thread does not keep the process alive once the application
                    // exits.
                    this.threadDownLoad.IsBackground = true;
                    this.threadDownLoad.Start();
                }
                else
                {
                    MessageBox.Show(this, "下载升级文件失败，您没能升级到最新的版本。请您检查硬盘空间并再试一次。\n\n", "下载升级文件失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }          
            }
            else
            {
                this.richTextBoxMessage.Text += "失败\n初始化升级过程失败，请参考以下错误信息：\n" + errorMessage + "\n";
                MessageBox.Show(this, "下载升级文件失败，您没能升级到最新的版本。请您检查网络连接并再试一次。\n\n如果您的系统依然发生此错误，请您与浩莲公司客户服务部分联系（QQ：12345678 或 MSN：support@mail.example）。", "下载升级文件失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Returns true if the folder already exists or was just created; on failure it appends the
        /// exception message to the log and returns false.
        /// </summary>
        private bool DirectoryOK()
        {
            bool createDirOK = false;
            try
            {
                if (!Directory.Exists(this.DownloadPath))
                {
                    Directory.CreateDirectory(this.DownloadPath);
                }
                createDirOK = true;
            }
            catch (System.Exception exp)
            {
                this.richTextBoxMessage.Text += "创建用于保存下载文件的临时目录失败。\n" + "初始化升级过程失败，请参考以下错误信息：\n" + exp.Message + "\n";
            }
            return createDirOK;
        }

        /// <summary>
        /// 获取指定的编号对应的升级文件的清单
        /// </summary>
        /// <param name="FileListDS"></param>
        /// <param name="VersionID"></param>
        /// <param name="ErrorMessage"></param>
        /// <returns></returns>
        private bool GetFileList(ref DataSet FileListDS, string VersionID, ref string ErrorMessage)
        {
            // Redirects the service proxy to the configured server address via SetUrl before
            // calling it. Success is decided only by ErrorMessage staying empty, so the caller
            // must pass it in as "".
            bool getOK = false;
            try
            {
                ServiceUser.ServiceUser service1 = new ServiceUser.ServiceUser();
                string serviceUrl = service1.Url;
                ClassLibraryCommon.ClassData.SetUrl(ref serviceUrl, FormMain.SystemParameter.ServerAddress); 
                service1.Url = serviceUrl;
                service1.Credentials = System.Net.CredentialCache.DefaultCredentials;             
            
                // Clearing before Merge keeps a retry from adding its rows to those of an earlier
                // call.
                FileListDS.Clear();
                FileListDS.Merge(service1.GetUpdateFileList(VersionID, ref ErrorMessage));
                if (ErrorMessage == "")
                {
                    getOK = true;
                }
            }
            catch (System.Exception exp)
            {
                // Appended rather than assigned so any message the service already returned is
                // kept.
                ErrorMessage = ErrorMessage + exp.Message;
            }

            return getOK;
        }

        /// <summary>
        /// 将文件清单中所有的文件依次下载至临时下载目录
        /// </summary>
        private void DownloadFiles()
        {
            // 这个变量用于判断最终下载是否像我们想像的那样是成功的
            bool downOK = true;

            // 依次下载所有的文件
            for (int i = 0; i < FileListDS.Tables[0].Rows.Count; i++)
            {
                // 文件名
                string strFileName = FileListDS.Tables[0].Rows[i]["文件名"].ToString();

                try
                {
                    // For example, a listed name "a.dll" maps to ".\\DownloadTemp\\a.dll".
                    string realFileName = DownloadPath + "\\" + strFileName;
                    // Rejects names that resolve outside the folder, such as "..\\x.exe", and
                    // treats them as a failure of the whole run.
                    if (!this.IsInsideDownloadPath(realFileName))
                    {
                        this.EchoMessage("第 " + (i + 1).ToString() + " 个文件的文件名无效：" + strFileName + "\n");
                        downOK = false;
                        break;
                    }

                    // A file that already exists under its final name is skipped, so a retry
                    // continues after the last file that was completed.
                    if (!System.IO.File.Exists(realFileName))
                    {
                        // 拼出当前文件的下载链接
                        string downloadURL = FileListDS.Tables[0].Rows[i]["下载链接"].ToString();
                        downloadURL = "http://" + FormMain.SystemParameter.ServerAddress + "/" + downloadURL;

                        // 把下载的文件先保存在这里，下载完毕后再重命名
                        string downFileName = DownloadPath + "\\Download.TMP";

                        // 如果出错的话，把错误信息接收到这个变量中
                        string strErrorMessage = "";

                        // 下载文件（下载过程中调用了EchoMessage()和EchoProcess方法）
                        this.EchoMessage("正在下载第 " + (i + 1).ToString() + " 个文件......");
                        if (this.DownloadFile(downloadURL, downFileName, ref strErrorMessage))
                        {
                            // Because the existence check above treats any file with the final
                            // name as finished, a file gets that name only after DownloadFile
                            // returns true. An interrupted transfer therefore stays under
                            // Download.TMP and is fetched again on retry.
                            System.IO.File.Move(downFileName, realFileName);
                            this.EchoMessage("成功\n");
                        }
                        else
                        {
                            this.EchoMessage("失败\n下载文件失败，请参考以下错误信息：\n" + strErrorMessage + "\n");

                            // 制作下载失败的标志
                            downOK = false;

                            // 退出对所有文件的循环
                            break;
                        }

                    }
                    else
                    {
                        this.EchoMessage("第 " + (i + 1).ToString() + " 个文件已经完成下载。\n");
                    }
                }
                catch
                {
                    // Any exception, for example from the rename, ends the run as a failure
                    // without writing a log line.
                    downOK = false;
                    break;
                }
            }

            // 下载最终成功，则成立退出标志
            if (downOK)
            {
                // These are only flags; the form actually closes on the next timer tick, which
                // runs on the UI thread.
                this.DialogResult = DialogResult.Yes;
                this.AllowQuit = true;
            }
            else
            {
                MessageBox.Show("下载升级文件失败，您没能升级到最新的版本。请检查错误信息，再试一次。", "下载升级文件失败", MessageBoxButtons.OK, MessageBoxIcon.Error);
                // The worker does not touch the button; the timer enables it on the UI thread.
                this.buttonStartEnabled = true;
            }
        }

        /// <summary>
        /// 判断指定的文件是否位于临时下载目录之内
        /// </summary>
        private bool IsInsideDownloadPath(string fileName)
        {
            // The trailing separator stops a sibling such as "DownloadTemp2\\x" from matching the
            // prefix "DownloadTemp". The comparison ignores case, as Windows paths do.
            string basePath = Path.GetFullPath(this.DownloadPath).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            string fullPath = Path.GetFullPath(fileName);
            return fullPath.StartsWith(basePath, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// These fields are shared by DownloadFile and the cancel handler. Cancel sets isStop and
        /// closes fileSW; fileLength and totalDownLoad hold the progress of the current file.
        /// </summary>
        private System.Net.WebClient httpDownLoad = new System.Net.WebClient();
        /// <summary>
        /// Maximum number of bytes requested per Read call.
        /// </summary>
        private int packageSize = 100;
        private FileStream fileSW;
        private Stream readStream;
        string LocalFileName = "";
        bool downComplete = false;
        bool isStop = false;
        int fileLength = 0;
        int totalDownLoad = 0;

        /// <summary>
        /// 提交一个Http下载请求，并从网络中获取指定的文件的内容（该文件以二进制格式保存）
        /// </summary>
        /// <param name="DownloadUrl">文件在网络中的URL</param>
        /// <param name="FileName">要把文件保存到本地的文件名，如果已经存在则会被覆盖</param>
        /// <param name="ErrorMessage">错误信息</param>
        /// <returns></returns>
        private bool DownloadFile(string DownloadUrl, string FileName, ref string ErrorMessage)
        {
            // Makes one request only to read the content length, then opens a second stream
            // through WebClient for the content itself.
            bool downOK = false;
            try
            {
                // 如果文件已经存在，则首先清理掉，防止打开文件失败
                if (System.IO.File.Exists(FileName))
                {
                    // Needed because the stream below opens with FileMode.Append and would
                    // otherwise add to leftover bytes.
                    System.IO.File.Delete(FileName);
                }

                // 定义接收下载的字节数的变量
                long allLength;
                int curLength = 0;

                // Reset for each file so progress and the loop condition do not carry over from
                // the previous one.
                this.downComplete = false;
                this.totalDownLoad = 0;

                // 定义保存网络字节流的缓存
                byte[] fileContent = new byte[100000];

                // 捕获获取文件总长度时的异常
                try
                {
                    System.Net.HttpWebRequest req = (System.Net.HttpWebRequest)HttpWebRequest.Create(DownloadUrl);
                    System.Net.HttpWebResponse rsp = (System.Net.HttpWebResponse)req.GetResponse();

                    // 获取文件总长度
                    allLength = rsp.ContentLength;
                    // ContentLength is -1 when the server does not send it. Clamping to
                    // Int32.MaxValue keeps the cast valid; the transfer then ends only when the
                    // stream returns zero bytes.
                    if (allLength == -1 || allLength > Int32.MaxValue)
                    {
                        allLength = Int32.MaxValue;
                    }
                    this.fileLength = (int)allLength;

                    // Only the headers were needed; the content is read through the second
                    // request.
                    rsp.Close();
                }
                catch
                {
                    ErrorMessage = ErrorMessage + "定位网络资源失败。请确认您选择了正确的网络线路，再试一次。\n";
                    return downOK;
                }

                //创建本地文件写入流
                fileSW = new FileStream(FileName, FileMode.Append);

                try
                {
                    readStream = httpDownLoad.OpenRead(DownloadUrl);
                }
                catch (System.Exception exp)
                {
                    // The message is recorded and the read loop is still entered.
                    ErrorMessage = ErrorMessage + exp.Message;
                }

                // 开始读取文件内容（读取过程中调用了EchoProcess方法）
                while (!this.downComplete & !this.isStop)
                {
                    // 读取当前字节流
                    int currentBytesRead = readStream.Read(fileContent, curLength, this.packageSize);

                    // Reads at offset curLength. curLength is below 99800 before each read, so
                    // offset plus 100 is at most 99899 + 100 = 99999, inside the 100000-byte
                    // buffer.
                    if (currentBytesRead > 0)
                    {
                        this.totalDownLoad = this.totalDownLoad + currentBytesRead;
                        curLength += currentBytesRead;
                        // The buffer is written once it holds 99800 bytes or the expected length
                        // has arrived. For a 250-byte file, reads of 100, 100 and 50 bring the
                        // total to 250 ≥ 250, and all 250 bytes are written at once.
                        if (curLength >= 99800 || this.totalDownLoad >= fileLength)
                        {
                            // 将网络字节流写入本地文件
                            fileSW.Write(fileContent, 0, curLength);
                            fileSW.Flush();

                            // 回显进度条
                            int ProcessBarRate = 0;
                            if (fileLength != 0)
                            {
                                // For example, 50000 of 200000 bytes gives 25.
                                ProcessBarRate = (int)(((float)this.totalDownLoad / (float)fileLength) * 100);
                            }
                            this.EchoProcessText("当前文件总计 " + fileLength.ToString() + " 字节  /  已下载 " + this.totalDownLoad.ToString() + " 字节");
                            this.EchoProcessBar(ProcessBarRate);

                            // 清数据缓存
                            curLength = 0;
                        }
                    }
                    else
                    {
                        // A zero-byte read means end of stream; any bytes still buffered are
                        // written before the loop ends.
                        if (curLength > 0)
                        {
                            fileSW.Write(fileContent, 0, curLength);
                        }
                        this.downComplete = true;
                    }
                }

                fileSW.Flush();
                readStream.Close();

                if (this.isStop)
                {
                    System.IO.FileInfo verFile;

                    // 取消状态下，释放被正在下载的文件占用的资源
                    verFile = new System.IO.FileInfo(LocalFileName);
                    if (verFile.Exists)
                    {
                        verFile.Delete();
                    }
                }
                // Reached whether the loop ended at end of stream or because isStop was set.
                downOK = true;
            }
            catch (System.Exception exp)
            {
                this.EchoMessage("下载升级文件失败，请参考以下错误信息：\n" + exp.Message + "\n");
            }
            finally
            {
                // Closes the output on every path so the rename in DownloadFiles can open the
                // temporary file.
                if (fileSW != null)
                {
                    fileSW.Close();
                }
            }

            return downOK;
        }

        private void EchoMessage(string messageStr)
        {
            // Called from the worker thread, so it re-invokes itself synchronously on the UI
            // thread before touching the control. It appends the text and moves the caret so the
            // box scrolls to the newest line.
            if (this.richTextBoxMessage.InvokeRequired)
            {
                SetRichBoxText setEchoMessage = new SetRichBoxText(this.EchoMessage);
                this.richTextBoxMessage.Invoke(setEchoMessage, new object[] { messageStr });
            }
            else
            {
                this.richTextBoxMessage.AppendText(messageStr);
                this.richTextBoxMessage.SelectionStart = this.richTextBoxMessage.Text.Length;
                this.richTextBoxMessage.ScrollToCaret();
            }
        }
        private delegate void SetRichBoxText(string messageStr);

        /// <summary>
        /// 下载成功后由定时器关闭窗体
        /// </summary>
        bool AllowQuit = false;
        /// <summary>
        /// 用于实现“出错后等待定时器，以允许重试”功能
        /// </summary>
        bool buttonStartEnabled = false;
        private void timerQuit_Tick(object sender, EventArgs e)
        {
            // The timer is enabled by the designer at its default interval. Each tick checks both
            // flags that the worker sets.
            if (this.AllowQuit)
            {
                this.Close();
            }

            if (this.buttonStartEnabled)
            {
                this.buttonStart.Enabled = true;
            }
        }

        private void EchoProcessText(string messageStr)
        {
            // Uses the same marshalling as EchoMessage; Refresh repaints the label immediately
            // instead of waiting for the message loop.
            if (this.labelProcessTip.InvokeRequired)
            {
                SetLabelText setProcessText = new SetLabelText(this.EchoProcessText);
                this.labelProcessTip.Invoke(setProcessText, new object[] { messageStr });
            }
            else
            {
                this.labelProcessTip.Text = messageStr;
                this.labelProcessTip.Refresh();
            }
        }
        private delegate void SetLabelText(string messageStr);

        private void EchoProcessBar(int Rate)
        {
            // Rate is the 0–100 percentage computed in DownloadFile, matching the progress bar's
            // range.
            if (this.progressBar.InvokeRequired)
            {
                SetProcessBar setProcessBar = new SetProcessBar(this.EchoProcessBar);
                this.progressBar.Invoke(setProcessBar, new object[] { Rate });
            }
            else
            {
                this.progressBar.Value = Rate;
                this.progressBar.Refresh();
            }
        }
        private delegate void SetProcessBar(int Rate);
    }
}
