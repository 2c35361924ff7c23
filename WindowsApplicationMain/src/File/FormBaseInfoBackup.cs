using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace WindowsApplicationMain.File
{
    /// <summary>
    /// FormBaseInfoBackup 的摘要说明。
    /// </summary>
    public class FormBaseInfoBackup : System.Windows.Forms.Form
    {
        /// <summary>
        /// Relative path, resolved against the current working directory when the template is
        /// copied.
        /// </summary>
        private string ModelFileName = "LocalBackupModel.MDB";
        /// <summary>
        /// Built by DatabaseBackup from the chosen target path and passed to SetLocalDS for each
        /// table, so it points at the file being filled only while a backup runs.
        /// </summary>
        private string LocalConnectionString = "";
        private Button buttonBrows;
        private Button buttonCancel;
        private Button buttonOK;
        private TextBox textBoxFileName;
        private Label label1;
        /// <summary>
        /// Shared by the three handlers: the load handler fills it from the config file, the browse
        /// button replaces it with the picked path, and the OK handler overwrites it again with the
        /// text box contents.
        /// </summary>
        private string FileName;

        private System.ComponentModel.IContainer components;

        public FormBaseInfoBackup()
        {
            //
            // Windows 窗体设计器支持所必需的
            //
            InitializeComponent();

        }

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormBaseInfoBackup));
            this.buttonBrows = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonOK = new System.Windows.Forms.Button();
            this.textBoxFileName = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.labelRows = new System.Windows.Forms.Label();
            this.labelTableName = new System.Windows.Forms.Label();
            this.labelSubScale = new System.Windows.Forms.Label();
            this.labelMainScale = new System.Windows.Forms.Label();
            this.progressBarDetail = new System.Windows.Forms.ProgressBar();
            this.progressBarMain = new System.Windows.Forms.ProgressBar();
            this.SuspendLayout();
            // 
            // buttonBrows
            // 
            this.buttonBrows.Location = new System.Drawing.Point(504, 9);
            this.buttonBrows.Name = "buttonBrows";
            this.buttonBrows.Size = new System.Drawing.Size(48, 23);
            this.buttonBrows.TabIndex = 20;
            this.buttonBrows.Text = "浏览";
            this.buttonBrows.Click += new System.EventHandler(this.buttonBrows_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(286, 181);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(96, 23);
            this.buttonCancel.TabIndex = 19;
            this.buttonCancel.Text = "取消";
            // 
            // buttonOK
            // 
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonOK.Location = new System.Drawing.Point(178, 181);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(96, 23);
            this.buttonOK.TabIndex = 18;
            this.buttonOK.Text = "确定";
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // textBoxFileName
            // 
            this.textBoxFileName.Location = new System.Drawing.Point(130, 10);
            this.textBoxFileName.Name = "textBoxFileName";
            this.textBoxFileName.Size = new System.Drawing.Size(368, 21);
            this.textBoxFileName.TabIndex = 17;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(12, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(112, 23);
            this.label1.TabIndex = 16;
            this.label1.Text = "导出到本地文件：";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelRows
            // 
            this.labelRows.Location = new System.Drawing.Point(12, 110);
            this.labelRows.Name = "labelRows";
            this.labelRows.Size = new System.Drawing.Size(486, 23);
            this.labelRows.TabIndex = 27;
            this.labelRows.Text = "正在导出的行";
            this.labelRows.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelTableName
            // 
            this.labelTableName.Location = new System.Drawing.Point(12, 46);
            this.labelTableName.Name = "labelTableName";
            this.labelTableName.Size = new System.Drawing.Size(486, 23);
            this.labelTableName.TabIndex = 26;
            this.labelTableName.Text = "正在导出的表";
            this.labelTableName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelSubScale
            // 
            this.labelSubScale.Location = new System.Drawing.Point(519, 134);
            this.labelSubScale.Name = "labelSubScale";
            this.labelSubScale.Size = new System.Drawing.Size(32, 23);
            this.labelSubScale.TabIndex = 25;
            this.labelSubScale.Text = "0%";
            this.labelSubScale.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelMainScale
            // 
            this.labelMainScale.Location = new System.Drawing.Point(519, 70);
            this.labelMainScale.Name = "labelMainScale";
            this.labelMainScale.Size = new System.Drawing.Size(32, 23);
            this.labelMainScale.TabIndex = 24;
            this.labelMainScale.Text = "0%";
            this.labelMainScale.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // progressBarDetail
            // 
            this.progressBarDetail.Location = new System.Drawing.Point(12, 134);
            this.progressBarDetail.Name = "progressBarDetail";
            this.progressBarDetail.Size = new System.Drawing.Size(486, 23);
            this.progressBarDetail.TabIndex = 23;
            // 
            // progressBarMain
            // 
            this.progressBarMain.Location = new System.Drawing.Point(12, 70);
            this.progressBarMain.Name = "progressBarMain";
            this.progressBarMain.Size = new System.Drawing.Size(486, 23);
            this.progressBarMain.TabIndex = 22;
            // 
            // FormBaseInfoBackup
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(563, 223);
            this.Controls.Add(this.labelRows);
            this.Controls.Add(this.labelTableName);
            this.Controls.Add(this.labelSubScale);
            this.Controls.Add(this.labelMainScale);
            this.Controls.Add(this.progressBarDetail);
            this.Controls.Add(this.progressBarMain);
            this.Controls.Add(this.buttonBrows);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.textBoxFileName);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormBaseInfoBackup";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "基本信息备份";
            this.Load += new System.EventHandler(this.FormBaseInfoBackup_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private Label labelRows;
        private Label labelTableName;
        private Label labelSubScale;
        private Label labelMainScale;
        private ProgressBar progressBarDetail;
        private ProgressBar progressBarMain;

        /// <summary>
        /// Fills the text box with the last stored backup path from the application config file, so
        /// the dialog opens with the previous target already entered.
        /// </summary>
        private void FormBaseInfoBackup_Load(object sender, System.EventArgs e)
        {
            //主控件支持韩文输入
            ClassLibraryCommon.ClassInterface.SetImeToHangul(this.Controls);
            // The error text returned by the read is not checked, so a missing entry only leaves
            // the text box showing whatever FileName holds.
            string ErrorInfo = "";
            ClassLibraryCommon.ClassXML.Read(FormMain.AppConfigFileName, "LastBaseInfoBackupFileName", ref FileName, ref ErrorInfo);
            textBoxFileName.Text = FileName;
        }

        private void buttonBrows_Click(object sender, System.EventArgs e)
        {
            OpenFileDialog openFileDialog1 = new OpenFileDialog();

            // RestoreDirectory puts the working directory back after the dialog closes.
            // ModelFileName is a relative path that File.Copy resolves against that directory.
            openFileDialog1.InitialDirectory=".";
            // FilterIndex 1 is one-based and selects the first pair, so the dialog opens showing
            // only .mdb files.
            openFileDialog1.Filter = "mdb files (*.mdb)|*.mdb|All files (*.*)|*.*";
            openFileDialog1.FilterIndex = 1;
            openFileDialog1.RestoreDirectory = true;
            // Lets the user type the name of a file that does not exist yet.
            openFileDialog1.CheckFileExists=false;

            // Only an OK result updates the field and the text box; cancelling the dialog keeps
            // the previous name.
            if (openFileDialog1.ShowDialog(this) == DialogResult.OK)
            {
                FileName = openFileDialog1.FileName;
                textBoxFileName.Text = FileName;
            }
        }

        /// <summary>
        /// Checks the chosen name, asks before replacing an existing file, and copies the empty
        /// template to the target. It then locks the inputs and runs DatabaseBackup. On success it
        /// stores the path in the config file and closes the form; on failure it unlocks the inputs
        /// so the user can try again.
        /// </summary>
        private void buttonOK_Click(object sender, System.EventArgs e)
        {
            try
            {
                // The user ID gives the reserved file name; for an ID of "A1" the name "A1.MDB" is
                // refused as a target.
                ClassLibraryUserInfo.ClassUserInfo UserInfo = new ClassLibraryUserInfo.ClassUserInfo(FormMain.SystemParameter.UserInfoString);
                string UserFileName = UserInfo.UserID + ".MDB";

                // The text box is read at click time, so a typed name takes precedence over one
                // picked with the browse button.
                FileName = textBoxFileName.Text;
                // The typed or picked path is passed through ClassData before any check, and the
                // result is the path that is tested, deleted, copied to and backed up into.
                FileName = ClassLibraryCommon.ClassData.FixExternFileName(FileName);
                // Only the bare file name is compared, case-insensitively, so a backup in any
                // folder can never take the template's name or the current user's own database
                // name.
                string TargetFileName = ClassLibraryCommon.ClassData.GetShortFileName(FileName);

                //文件名不能重名
                if (TargetFileName.ToUpper() != ModelFileName.ToUpper() && TargetFileName.ToUpper() != UserFileName.ToUpper())
                {
                    // Set only when the user declines to overwrite; the handler then ends with no
                    // message and the form left as it was.
                    bool IsCancel = false;

                    //如果存在，则会先删除，后备份
                    if (System.IO.File.Exists(FileName))
                    {
                        if (MessageBox.Show(this, "备份目标文件已经存在，是否覆盖？", "请确认", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) == DialogResult.Yes)
                        {
                            // File.Copy is called without the overwrite flag and throws if the
                            // target exists, so the old file must be removed first.
                            System.IO.File.Delete(FileName);
                            // Repaints the form after the message box closes, before the long
                            // synchronous backup starts.
                            this.Refresh();
                        }
                        else
                        {
                            IsCancel = true;
                        }
                    }

                    // Runs when the target did not exist or the user agreed to delete it.
                    if (!IsCancel)
                    {
                        //产生导出的本地文件
                        System.IO.File.Copy(ModelFileName, FileName);

                        // The backup runs on the UI thread. Disabling the inputs keeps the user
                        // from editing the name or pressing the buttons while the work runs.
                        buttonBrows.Enabled = false;
                        // Cancel is disabled as well, and it is the form's CancelButton, so Esc
                        // cannot close the dialog in the middle of a backup.
                        buttonCancel.Enabled = false;
                        buttonOK.Enabled = false;
                        textBoxFileName.Enabled = false;

                        //备份数据
                        if (DatabaseBackup(FileName))
                        {
                            // The result of the config write is not checked, so a failed write
                            // does not change the success message.
                            string ErrorInfo = "";
                            ClassLibraryCommon.ClassXML.Write(FormMain.AppConfigFileName, "LastBackupFileName", FileName, ref ErrorInfo);

                            MessageBox.Show(this, "备份基本信息成功。\n您可以将备份下来的文件复制到其它存储介质上，以便妥善保存。\n", "备份完成", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

                            // The form is closed only here, after a successful backup.
                            this.Close();
                        }
                        else
                        {
                            // The copied template stays on disk after a failed run, so a retry
                            // with the same name first asks whether to overwrite it.
                            buttonBrows.Enabled = true;
                            buttonCancel.Enabled = true;
                            buttonOK.Enabled = true;
                            textBoxFileName.Enabled = true;

                            MessageBox.Show(this, "备份基本信息失败。\n请您检查目标磁盘是否有充足的容量，并确认没有写保护。\n您可以再试一次。\n", "备份失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }
                    }
                }
                else
                {
                    MessageBox.Show(this, "文件名无效。\n您选取或输入的文件名与某一系统文件名重复。\n请您重新选择或输入文件名。\n", "文件名无效", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            catch
            {
                // Catches any exception thrown in the handler, such as one from the delete, the
                // copy or the user info, and selects the text so the user can type a new name.
                MessageBox.Show(this, "备份基本信息失败。\n请您检查目标磁盘是否有充足的容量，并确认没有写保护。\n您可以再试一次。\n", "备份失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

                textBoxFileName.SelectAll();
                textBoxFileName.Focus();
            }
        }

        /// <summary>
        /// 备份数据
        /// </summary>
        /// <returns></returns>
        private bool DatabaseBackup(string FileName)
        {
            // Stays false unless the method reaches one of the two success assignments below.
            bool ReturnValue = false;

            // The Jet 4.0 provider opens the .mdb file that was just copied from the template.
            LocalConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;"
                + "Data source=" + FileName;

            //取得备份表的信息
            string ErrorInfo="";


            bool LocalErrorInfo = false;

            // On success, FormMain.Backup exposes RowCount and TableNameListDS; the rows of its
            // first table list the tables to back up, and the column "表名" holds each table name.
            if (FormMain.Backup.Load(1, ref ErrorInfo) == true)
            {
                int i = FormMain.Backup.RowCount;
                // With no tables listed, the method reports success and the copied template is
                // left with no rows added.
                if (i > 0)
                {
                    // Both arrays use the same index as the rows of the table list, so entry n
                    // describes the n-th listed table.
                    int[] EachRowCount = new int[i];
                    int[] EachRowPercentage = new int[i];

                    //先计算每个表的总行数
                    int LocalTotalRowCount = 0;
                    for (int n = 0; n < i; n++)
                    {
                        // The row count is added to the total before the error check, so the loop
                        // relies on ErrorInfo staying empty while every call succeeds.
                        EachRowCount[n] = FormMain.Backup.GetTableRowCount(FormMain.Backup.TableNameListDS.Tables[0].Rows[n]["表名"].ToString(), ref ErrorInfo);
                        LocalTotalRowCount = LocalTotalRowCount + EachRowCount[n];

                        //出错处理
                        if (ErrorInfo != "")
                        {
                            // Shows the source error with a preparing-failed note. The method then
                            // returns false, so the caller shows its own general failure message
                            // as well.
                            MessageBox.Show(this, ErrorInfo + "准备备份数据失败", "备份失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            LocalErrorInfo = true;
                            break;
                        }
                    }

                    if (!LocalErrorInfo)
                    {
                        //再计算每个表的所占后面进度条的比例
                        for (int n = 0; n < i; n++)
                        {
                            // Each table's share of the main bar is its row count as a whole
                            // percentage of all rows. For counts 50, 30 and 20 this gives 50, 30
                            // and 20. A zero total gives every table 0 instead of dividing by
                            // zero.
                            EachRowPercentage[n] = LocalTotalRowCount > 0 ? (EachRowCount[n] * 100) / LocalTotalRowCount : 0;
                        }

                        // Tables are copied in list order, and the first table that fails to load
                        // or prepare stops the whole run.
                        progressBarMain.Value = 0;
                        for (int n = 0; n < i; n++)
                        {
                            // The table name is read from the list row again here and in each
                            // later call, instead of being held in a local variable.
                            labelTableName.Text = "正在备份" + FormMain.Backup.TableNameListDS.Tables[0].Rows[n]["表名"].ToString();
                            // No message loop runs during the backup, so each label repaints only
                            // through an explicit Refresh.
                            labelTableName.Refresh();

                            // Shown while the remote data and the local adapter are being set up,
                            // before the first row is counted.
                            labelRows.Text = "正在准备...";
                            labelRows.Refresh();

                            //从服务器读取数据
                            System.Data.DataSet RemoteDataset = new System.Data.DataSet();
                            // Fills RemoteDataset with the server rows for this table; only its
                            // first DataTable is used as the source of rows.
                            if (FormMain.Backup.LoadRemoteDS(
                                FormMain.Backup.TableNameListDS.Tables[0].Rows[n]["表名"].ToString(),
                                ref RemoteDataset, ref ErrorInfo) == true)
                            {
                                //创建客户端DataAdapter和DatatSet
                                System.Data.OleDb.OleDbDataAdapter LocalDataAdapter = new System.Data.OleDb.OleDbDataAdapter();
                                System.Data.DataSet LocalDataset = new System.Data.DataSet();
                                //客户端DataAdapter和DatatSet
                                if (FormMain.Backup.SetLocalDS(LocalConnectionString,
                                    FormMain.Backup.TableNameListDS.Tables[0].Rows[n]["表名"].ToString(),
                                    ref LocalDataAdapter, ref LocalDataset, ref ErrorInfo) == true)
                                {
                                    //产生数据
                                    for (int x = 0; x < RemoteDataset.Tables[0].Rows.Count; x++)
                                    {
                                        // Adds row x of the remote data to LocalDataset; nothing
                                        // reaches the file until the Update call after the loop.
                                        FormMain.Backup.TransData(RemoteDataset, x, ref LocalDataset);

                                        //表格之下的进度
                                        int Percentage = x * 100 / RemoteDataset.Tables[0].Rows.Count;
                                        // x runs from 0 to count - 1, so this never reaches 100
                                        // inside the loop. With 4 rows it shows 0, 25, 50 and 75.
                                        // The 100 is set after the loop.
                                        progressBarDetail.Value = Percentage;
                                        // The percentage label is refreshed by hand to match the
                                        // bar, which the loop does not repaint.
                                        labelSubScale.Text = Percentage.ToString() + "%";
                                        labelSubScale.Refresh();

                                        // The row label counts from one, so after the last row of
                                        // a 4-row table it reads 4 while the bar shows 75.
                                        int r = x + 1;
                                        labelRows.Text = "已经完成" + r.ToString() + "行";
                                        labelRows.Refresh();
                                    }

                                    //复制记录
                                    try
                                    {
                                        // All rows gathered for this table are written to the
                                        // local file in a single call, after the loop.
                                        LocalDataAdapter.Update(LocalDataset);
                                    }
                                    catch (System.Exception e)
                                    {
                                        // No message is shown here. The exception text is kept,
                                        // the loop ends, and the caller shows its general failure
                                        // message.
                                        ErrorInfo = e.ToString();
                                        LocalErrorInfo = true;
                                        break;
                                    }

                                    //表格之下的进度
                                    progressBarDetail.Value = 100;
                                    // This label is set without a Refresh, so it repaints only
                                    // with the next explicit refresh or after the work ends.
                                    labelRows.Text = "已经全部完成";
                                    labelSubScale.Text = "100%";
                                    labelSubScale.Refresh();

                                    //主进度：按百分之计算
                                    progressBarMain.Value = progressBarMain.Value + EachRowPercentage[n];
                                    labelMainScale.Text = progressBarMain.Value.ToString() + "%";
                                    labelMainScale.Refresh();
                                }
                                else
                                {
                                    // The code and text are appended to whatever error the
                                    // preparation step returned, and all of it is shown in one
                                    // message box.
                                    ErrorInfo = ErrorInfo + "错误代码：0503172012。准备本地数据失败。" + "\n";

                                    MessageBox.Show(this, ErrorInfo, "备份失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                    LocalErrorInfo = true;
                                    break;
                                }
                            }
                            else
                            {
                                // Same handling as a failed local preparation, but with its own
                                // code, so the message tells the two failures apart.
                                ErrorInfo = ErrorInfo + "错误代码：0503172008。装载数据失败。" + "\n";

                                MessageBox.Show(this, ErrorInfo, "备份失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                LocalErrorInfo = true;
                                break;
                            }
                        }
                    }//if (!LocalErrorInfo) - 计算
                    // Reached after the copy loop, or directly if counting the rows failed; only
                    // the path with no error counts as success.
                    if (!LocalErrorInfo)
                    {
                        ReturnValue = true;

                        // The per-table shares are rounded down, so their sum can fall short of
                        // 100. For example, three tables of one row each give 33 + 33 + 33 = 99.
                        // This line forces the bar to its end.
                        progressBarMain.Value = 100;
                        // These labels are not refreshed here, and the caller's success message
                        // follows at once.
                        labelTableName.Text = "备份成功";
                        labelMainScale.Text = "100%";
                    }
                }
                else
                {
                    //ReturnValue = true表示成功
                    ReturnValue = true;
                }
            }
            else
            {
                MessageBox.Show(this, "初始化备份信息失败", "备份失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            // False after any failure inside this method, including when the table list cannot be
            // loaded; true when every listed table was written or the list was empty.
            return ReturnValue;
        }
    }
}
