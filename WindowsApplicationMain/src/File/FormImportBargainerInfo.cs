/*
 * A modal Windows Forms dialog that imports business-partner records from one named sheet of an
 * .xls workbook into the shared FormMain.Bargainer object. The user picks a file, and Start passes
 * it to Import. Import reads the sheet through Jet OLE DB into a DataSet and drops blank-name
 * rows. Each remaining row then goes through a duplicate-name lookup, CheckBargainer validation
 * and InsertBargainerName, and every outcome is logged. The rich text box is shared between the
 * guide text and that log, and the log button's caption records which one is showing. Full success
 * closes the form; otherwise the form stays open so the log can be read.
 */
namespace WindowsApplicationMain.File
{
    using ClassLibraryCommon;
    using ClassLibraryMonitor;
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Data.OleDb;
    using System.Diagnostics;
    using System.Drawing;
    using System.Windows.Forms;

    public class FormImportBargainerInfo : Form
    {
        private IContainer components;
        private Button buttonImportLog;
        private Button buttonClose;
        private Button buttonStart;
        private ProgressBar progressBar;
        private Label labelProcessTip;
        private Button buttonBrows;
        private TextBox textBoxFileName;
        private Label label1;
        private RichTextBox richTextBoxEcho;
        private LinkLabel linkLabelDownloadModelFile;
        /// <summary>
        /// Guide text shown on load and whenever the log button switches back; the length limits it
        /// lists are the same ones CheckBargainer enforces, so both must change together.
        /// </summary>
        private string ImportGuaid = "导入前必读！\n\n请使用我们提供的EXCEL模版导入业务往来单位信息。此模板保存在生财宝的安装路径下的DataBackup文件夹下，名为“业务往来单位信息模版”。\n\n模版使用说明：\n1.“往来单位名称”一项必填，不可为空。\n2.“供货商”、“客户”、“资金债务”和“商品债务”四项至少填一项。填时输入“是”字，可多选。\n3.各项内容的长度不可超过规定位数（一个中文字、一个字母、一个数字均为一位）：\n\n        往来单位名称：100位（不可为空）\n              供货商：“是”或空\n                客户：“是”或空\n            资金债务：“是”或空\n            商品债务：“是”或空\n              负责人：20位\n              开户行：50位\n                账号：50位\n                税号：50位\n            联系电话：100位\n                传真：50位\n               Email：100位\n                网址：100位\n            邮政地址：100位\n            邮政编码：10位\n                说明：200位\n                性别：“男”或“女”\n            入会日期：xxxx-xx-xx\n            身份证号：25位\n                生日：xxxx-xx-xx\n                 MSN：100位\n                  QQ：25位";
        /// <summary>
        /// Keeps the log while the guide occupies the text box; buttonImportLog_Click copies the
        /// box into this field before showing the guide and puts it back when switching to the log.
        /// </summary>
        private string ImportLog = "";

        public FormImportBargainerInfo()
        {
            this.InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer-style layout: the Close button is both the CancelButton and
        /// DialogResult.Cancel, so Esc closes the dialog, and the text box starts with a
        /// placeholder that the Load handler replaces with the guide.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FormImportBargainerInfo));
            this.buttonImportLog = new Button();
            this.buttonClose = new Button();
            this.buttonStart = new Button();
            this.progressBar = new ProgressBar();
            this.labelProcessTip = new Label();
            this.buttonBrows = new Button();
            this.textBoxFileName = new TextBox();
            this.label1 = new Label();
            this.richTextBoxEcho = new RichTextBox();
            this.linkLabelDownloadModelFile = new LinkLabel();
            base.SuspendLayout();
            this.buttonImportLog.Location = new Point(628, 322);
            this.buttonImportLog.Name = "buttonImportLog";
            this.buttonImportLog.Size = new Size(75, 23);
            this.buttonImportLog.TabIndex = 97;
            this.buttonImportLog.Text = "导入日志";
            this.buttonImportLog.UseVisualStyleBackColor = true;
            this.buttonImportLog.Click += new EventHandler(this.buttonImportLog_Click);
            this.buttonClose.DialogResult = DialogResult.Cancel;
            this.buttonClose.Location = new Point(628, 403);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new Size(75, 23);
            this.buttonClose.TabIndex = 99;
            this.buttonClose.Text = "关闭";
            this.buttonClose.UseVisualStyleBackColor = true;
            this.buttonClose.Click += new EventHandler(this.buttonClose_Click);
            this.buttonStart.Location = new Point(544, 403);
            this.buttonStart.Name = "buttonStart";
            this.buttonStart.Size = new Size(75, 23);
            this.buttonStart.TabIndex = 98;
            this.buttonStart.Text = "开始";
            this.buttonStart.UseVisualStyleBackColor = true;
            this.buttonStart.Click += new EventHandler(this.buttonStart_Click);
            this.progressBar.Location = new Point(13, 367);
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new Size(690, 23);
            this.progressBar.Step = 1;
            this.progressBar.TabIndex = 94;
            this.labelProcessTip.AutoSize = true;
            this.labelProcessTip.Location = new Point(11, 350);
            this.labelProcessTip.Name = "labelProcessTip";
            this.labelProcessTip.Size = new Size(29, 12);
            this.labelProcessTip.TabIndex = 93;
            this.labelProcessTip.Text = "进度";
            this.buttonBrows.Location = new Point(544, 322);
            this.buttonBrows.Name = "buttonBrows";
            this.buttonBrows.Size = new Size(75, 23);
            this.buttonBrows.TabIndex = 96;
            this.buttonBrows.Text = "浏览";
            this.buttonBrows.UseVisualStyleBackColor = true;
            this.buttonBrows.Click += new EventHandler(this.buttonBrows_Click);
            this.textBoxFileName.Location = new Point(46, 323);
            this.textBoxFileName.Name = "textBoxFileName";
            this.textBoxFileName.Size = new Size(492, 21);
            this.textBoxFileName.TabIndex = 95;
            this.label1.AutoSize = true;
            this.label1.Location = new Point(11, 327);
            this.label1.Name = "label1";
            this.label1.Size = new Size(29, 12);
            this.label1.TabIndex = 92;
            this.label1.Text = "文件";
            this.richTextBoxEcho.BackColor = SystemColors.ActiveCaptionText;
            this.richTextBoxEcho.Location = new Point(13, 29);
            this.richTextBoxEcho.Name = "richTextBoxEcho";
            this.richTextBoxEcho.ReadOnly = true;
            this.richTextBoxEcho.Size = new Size(690, 286);
            this.richTextBoxEcho.TabIndex = 91;
            this.richTextBoxEcho.Text = "说明：";
            this.linkLabelDownloadModelFile.AutoSize = true;
            this.linkLabelDownloadModelFile.Location = new Point(449, 9);
            this.linkLabelDownloadModelFile.Name = "linkLabelDownloadModelFile";
            this.linkLabelDownloadModelFile.Size = new Size(251, 12);
            this.linkLabelDownloadModelFile.TabIndex = 100;
            this.linkLabelDownloadModelFile.TabStop = true;
            this.linkLabelDownloadModelFile.Text = "下载往来单位基本信息导入模版（Excel文件）";
            this.linkLabelDownloadModelFile.LinkClicked += new LinkLabelLinkClickedEventHandler(this.linkLabelDownloadModelFile_LinkClicked);
            base.AutoScaleDimensions = new SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.CancelButton = this.buttonClose;
            base.ClientSize = new Size(714, 437);
            base.Controls.Add(this.linkLabelDownloadModelFile);
            base.Controls.Add(this.buttonImportLog);
            base.Controls.Add(this.buttonClose);
            base.Controls.Add(this.buttonStart);
            base.Controls.Add(this.progressBar);
            base.Controls.Add(this.labelProcessTip);
            base.Controls.Add(this.buttonBrows);
            base.Controls.Add(this.textBoxFileName);
            base.Controls.Add(this.label1);
            base.Controls.Add(this.richTextBoxEcho);
            base.FormBorderStyle = FormBorderStyle.FixedDialog;
            base.Icon = (Icon)resources.GetObject("$this.Icon");
            base.KeyPreview = true;
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "FormImportBargainerInfo";
            base.ShowInTaskbar = false;
            base.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "从Excel文件导入业务往来单位基本信息";
            base.Load += new EventHandler(this.FormImportBargainerInfo_Load);
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        /// <summary>
        /// CheckFileExists is off, so any typed name is accepted here; buttonStart_Click does the
        /// existence check. The text box changes only when the user confirms with OK.
        /// </summary>
        private void buttonBrows_Click(object sender, EventArgs e)
        {
            OpenFileDialog dialog = new OpenFileDialog();
            // Relative path, resolved against the process working directory rather than the
            // executable folder.
            dialog.InitialDirectory = @".\DataBackup";
            dialog.Filter = "Excel files (*.xls)|*.xls|All files (*.*)|*.*";
            dialog.FilterIndex = 1;
            dialog.RestoreDirectory = true;
            dialog.CheckFileExists = false;
            if (dialog.ShowDialog((IWin32Window)this) == DialogResult.OK)
            {
                this.textBoxFileName.Text = dialog.FileName;
            }
        }

        private void buttonClose_Click(object sender, EventArgs e)
        {
            base.Close();
        }

        /// <summary>
        /// The caption is the view state: while it reads the log label, the guide is on screen and
        /// a click shows the log; otherwise the current box text is saved as the log before the
        /// guide replaces it. Both branches scroll to the end.
        /// </summary>
        private void buttonImportLog_Click(object sender, EventArgs e)
        {
            if (this.buttonImportLog.Text == "导入日志")
            {
                this.buttonImportLog.Text = "导入说明";
                this.richTextBoxEcho.Text = this.ImportLog;
                this.richTextBoxEcho.SelectionStart = this.richTextBoxEcho.Text.Length;
                this.richTextBoxEcho.ScrollToCaret();
            }
            else
            {
                this.buttonImportLog.Text = "导入日志";
                this.ImportLog = this.richTextBoxEcho.Text;
                this.richTextBoxEcho.Text = this.ImportGuaid;
                this.richTextBoxEcho.SelectionStart = this.richTextBoxEcho.Text.Length;
                this.richTextBoxEcho.ScrollToCaret();
            }
        }

        /// <summary>
        /// Runs the import only for a non-blank path to an existing file; both rejections refocus
        /// the file box so the user can correct it.
        /// </summary>
        private void buttonStart_Click(object sender, EventArgs e)
        {
            string str = this.textBoxFileName.Text.Trim();
            if (str != "")
            {
                if (System.IO.File.Exists(str))
                {
                    // Switches to the log view only when the guide is showing, so the following
                    // clear and all EchoMessage output land in the log view.
                    if (this.buttonImportLog.Text == "导入日志")
                    {
                        this.buttonImportLog_Click(sender, e);
                    }
                    // Clearing after the switch drops any log from an earlier attempt.
                    this.richTextBoxEcho.Text = "";
                    if (this.Import(str))
                    {
                        MessageBox.Show((IWin32Window)this, "全部业务往来单位信息都被成功的导入生财宝系统。", "导入成功", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        base.Close();
                    }
                    else
                    {
                        MessageBox.Show((IWin32Window)this, "在导入的过程中发生了错误，详细信息请参考导入日志。", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        if (this.buttonImportLog.Text == "导入日志")
                        {
                            this.buttonImportLog_Click(sender, e);
                        }
                    }
                }
                else
                {
                    MessageBox.Show((IWin32Window)this, "您指定的Excel文件不存在，请您重新输入或选择导入的Excel文件。", "文件名无效", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    this.textBoxFileName.Focus();
                }
            }
            else
            {
                MessageBox.Show((IWin32Window)this, "请您先输入或选择导入的Excel文件。", "文件名无效", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                this.textBoxFileName.Focus();
            }
        }

        /// <summary>
        /// Returns false both when the name is absent and when Load fails; callers tell these apart
        /// by whether ErrorMessage is still empty. Load runs on every call, once per row of an
        /// import.
        /// </summary>
        private bool BargainerNameExist(string BargainerName, ref string ErrorMessage)
        {
            bool flag = false;
            if (FormMain.Bargainer.Load("%", "%", "%", "%", 0, ref ErrorMessage))
            {
                flag = FormMain.Bargainer.BargainerNameExist(BargainerName);
            }
            return flag;
        }

        /// <summary>
        /// Appends one line per problem to ErrorMessage and returns true only when ErrorMessage
        /// ends up empty, so callers must pass in an empty string. Import does, because it reaches
        /// this call only after a lookup that left ErrorMessage empty. Dates are not checked here;
        /// InsertBargainerName handles bad dates on its own.
        /// </summary>
        private bool CheckBargainer(DataRow BargainerRow, ref string ErrorMessage)
        {
            bool flag = false;
            string s = BargainerRow["往来单位名称"].ToString().Trim();
            ClassData.CheckStringLength(s, 100, "往来单位名称", ref ErrorMessage);
            // The name is compared after trimming, so surrounding spaces do not get around the
            // reserved-name rule.
            if (s == "一般往来单位")
            {
                ErrorMessage = ErrorMessage + "“一般往来单位”是系统保留的往来单位名称，您不能使用这个名称。\n";
            }
            string str2 = "否";
            string str3 = BargainerRow["是否为供货商"].ToString().Trim();
            // Accepted "true" tokens are 是, 有, 1, and Y or YES in any case. For example, "yes"
            // upper-cases to "YES" and counts, while anything else, including an empty cell, means
            // 否. InsertBargainerName repeats this mapping and must stay in step with it.
            if (((((str3 == "是") || (str3 == "有")) || (str3.ToUpper() == "Y")) || (str3.ToUpper() == "YES")) || (str3 == "1"))
            {
                str2 = "是";
            }
            string str4 = "否";
            string str5 = BargainerRow["是否为客户"].ToString().Trim();
            if (((((str5 == "是") || (str5 == "有")) || (str5.ToUpper() == "Y")) || (str5.ToUpper() == "YES")) || (str5 == "1"))
            {
                str4 = "是";
            }
            string str6 = "否";
            string str7 = BargainerRow["是否有资金债务"].ToString().Trim();
            if (((((str7 == "是") || (str7 == "有")) || (str7.ToUpper() == "Y")) || (str7.ToUpper() == "YES")) || (str7 == "1"))
            {
                str6 = "是";
            }
            string str8 = "否";
            string str9 = BargainerRow["是否有商品债务"].ToString().Trim();
            if (((((str9 == "是") || (str9 == "有")) || (str9.ToUpper() == "Y")) || (str9.ToUpper() == "YES")) || (str9 == "1"))
            {
                str8 = "是";
            }
            // A row whose four flag cells are all blank or unrecognised fails here, even if every
            // other column is valid.
            if ((((str2 == "否") && (str4 == "否")) && (str6 == "否")) && (str8 == "否"))
            {
                ErrorMessage = ErrorMessage + "“是否为供货商”、“是否为顾客”、“是否有资金债务”、“是否有商品债务”四种往来单位属性均为“否”，您需要至少指定一种往来单位属性。\n";
            }
            string str10 = BargainerRow["性别"].ToString().Trim();
            // An empty cell is allowed; only a non-empty value other than the two listed
            // characters is an error.
            if (((str10 != "男") && (str10 != "女")) && (str10 != ""))
            {
                ErrorMessage = ErrorMessage + "“性别”输入无效，“性别”只能是“男”或“女”。\n";
            }
            string str11 = BargainerRow["身份证号"].ToString().Trim();
            ClassData.CheckStringLength(str11, 25, "身份证号", ref ErrorMessage);
            string str12 = BargainerRow["Email"].ToString().Trim();
            ClassData.CheckStringLength(str12, 100, "Email", ref ErrorMessage);
            string str13 = BargainerRow["MSN"].ToString().Trim();
            ClassData.CheckStringLength(str13, 100, "MSN", ref ErrorMessage);
            string str14 = BargainerRow["QQ"].ToString().Trim();
            ClassData.CheckStringLength(str14, 25, "QQ", ref ErrorMessage);
            string str15 = BargainerRow["负责人"].ToString().Trim();
            ClassData.CheckStringLength(str15, 20, "负责人", ref ErrorMessage);
            string str16 = BargainerRow["开户行"].ToString().Trim();
            ClassData.CheckStringLength(str16, 50, "开户行", ref ErrorMessage);
            string str17 = BargainerRow["账号"].ToString().Trim();
            ClassData.CheckStringLength(str17, 50, "账号", ref ErrorMessage);
            string str18 = BargainerRow["税号"].ToString().Trim();
            ClassData.CheckStringLength(str18, 50, "税号", ref ErrorMessage);
            string str19 = BargainerRow["联系电话"].ToString().Trim();
            ClassData.CheckStringLength(str19, 100, "联系电话", ref ErrorMessage);
            string str20 = BargainerRow["传真"].ToString().Trim();
            ClassData.CheckStringLength(str20, 50, "传真", ref ErrorMessage);
            string str21 = BargainerRow["邮政地址"].ToString().Trim();
            ClassData.CheckStringLength(str21, 100, "邮政地址", ref ErrorMessage);
            string str22 = BargainerRow["邮政编码"].ToString().Trim();
            ClassData.CheckStringLength(str22, 10, "邮政编码", ref ErrorMessage);
            string str23 = BargainerRow["网址"].ToString().Trim();
            ClassData.CheckStringLength(str23, 100, "网址", ref ErrorMessage);
            string str24 = BargainerRow["说明"].ToString().Trim();
            ClassData.CheckStringLength(str24, 200, "说明", ref ErrorMessage);
            // Length checks receive ErrorMessage by ref, so any message they add also turns the
            // result false.
            if (ErrorMessage == "")
            {
                flag = true;
            }
            return flag;
        }

        /// <summary>
        /// Callers supply their own trailing newlines; the caret moves to the end so the newest
        /// entry stays in view.
        /// </summary>
        private void EchoMessage(string MSG)
        {
            this.richTextBoxEcho.AppendText(MSG);
            this.richTextBoxEcho.SelectionStart = this.richTextBoxEcho.Text.Length;
            this.richTextBoxEcho.ScrollToCaret();
        }

        /// <summary>
        /// Pairs with the initial caption of buttonImportLog, which means the guide is showing.
        /// </summary>
        private void FormImportBargainerInfo_Load(object sender, EventArgs e)
        {
            this.richTextBoxEcho.Text = this.ImportGuaid;
        }

        /// <summary>
        /// flag starts true and is only ever cleared, so one failing row makes the whole import
        /// report failure, while the rows that passed stay added. Only the first table of the
        /// DataSet is used.
        /// </summary>
        private bool Import(string FileName)
        {
            bool flag = true;
            DataSet ds = new DataSet();
            // The sheet name is fixed; a workbook whose sheet is named differently fails in
            // ImportDataFromExcel.
            if (this.ImportDataFromExcel(FileName, "业务往来单位基本信息", ref ds))
            {
                int count = ds.Tables[0].Rows.Count;
                if (count > 0)
                {
                    int m = 0;
                    bool anyNamed = false;
                    // Removes rows with a blank name from every position but the last, and
                    // advances m only when a row is kept, because RemoveAt shifts later rows down.
                    // Trace: names A, blank, B, blank (count 4). A is kept (m=1), the blank is
                    // removed (count 3), and B is kept (m=2). The loop stops with the final blank
                    // still present, and the name check in the next loop skips it.
                    while (m < (count - 1))
                    {
                        string str4 = ds.Tables[0].Rows[m]["往来单位名称"].ToString().Trim();
                        if (str4 == "")
                        {
                            ds.Tables[0].Rows.RemoveAt(m);
                            count = ds.Tables[0].Rows.Count;
                        }
                        else
                        {
                            m++;
                        }
                    }
                    for (int i = 0; i < count; i++)
                    {
                        string text1 = "共 " + count.ToString() + " 个业务往来单位 / 正在导入第 " + (i + 1).ToString() + " 个业务往来单位";
                        this.labelProcessTip.Text = text1;
                        this.labelProcessTip.Refresh();
                        // Integer percentage of rows reached. With count 3 the bar shows 33, 66,
                        // then 100, and it never exceeds 100 because i+1 is at most count.
                        this.progressBar.Value = ((i + 1) * 100) / count;
                        this.progressBar.Refresh();
                        string BargainerName = ds.Tables[0].Rows[i]["往来单位名称"].ToString().Trim();
                        if (BargainerName != "")
                        {
                            anyNamed = true;
                            string ErrorMessage = "";
                            // A non-empty ErrorMessage here means the lookup itself failed, not
                            // that the name is a duplicate; that case is logged separately below.
                            bool exist = this.BargainerNameExist(BargainerName, ref ErrorMessage);
                            if (ErrorMessage == "")
                            {
                                // Existing names are rejected rather than updated; the log tells
                                // the user to delete the old entry first.
                                if (exist)
                                {
                                    flag = false;
                                    this.EchoMessage("往来单位“" + BargainerName + "”已经存在，不能再次导入该往来单位的基本信息。如果您需要导入该往来单位的基本信息，您需要在业务往来单位基本信息管理功能中将该往来单位删除，然后重新导入。\n\n");
                                }
                                else if (this.CheckBargainer(ds.Tables[0].Rows[i], ref ErrorMessage))
                                {
                                    if (this.InsertBargainerName(ds.Tables[0].Rows[i], ref ErrorMessage))
                                    {
                                        this.EchoMessage("成功导入往来单位“" + BargainerName + "”的基本信息。\n\n");
                                        FormMain.Bargainer.Loaded = false;
                                    }
                                    else
                                    {
                                        flag = false;
                                        this.EchoMessage("在导入往来单位“" + BargainerName + "”的基本信息时发生错误，该往来单位没有成功导入。错误信息：\n" + ErrorMessage + "\n\n");
                                    }
                                }
                                else
                                {
                                    flag = false;
                                    this.EchoMessage("在导入往来单位“" + BargainerName + "”的基本信息时发生错误，该往来单位没有成功导入。错误信息：\n" + ErrorMessage + "\n\n");
                                }
                            }
                            else
                            {
                                flag = false;
                                this.EchoMessage("检查往来单位“" + BargainerName + "”的当前状态时发生错误，该往来单位没有成功导入。\n错误信息：\n" + ErrorMessage + "\n\n");
                            }
                        }
                    }
                    // The bar is forced to 100 even when rows failed, so progress shows rows
                    // processed, not rows succeeded.
                    this.labelProcessTip.Text = "进度";
                    this.progressBar.Value = 100;
                    // anyNamed stays false when every row left after the cleanup has a blank name,
                    // for example a sheet holding a single blank row. count is then above zero but
                    // nothing was attempted.
                    if (!anyNamed)
                    {
                        flag = false;
                        this.EchoMessage("您指定的文件中没有任何有效的数据，请核对您选择的文件是否正确。\n\n");
                    }
                }
                else
                {
                    // An empty sheet is reported in a message box rather than in the log, unlike
                    // the other failures.
                    MessageBox.Show((IWin32Window)this, "您指定的文件中没有任何有效的数据，请核对您选择的文件是否正确。", "空文件", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    flag = false;
                }
            }
            else
            {
                MessageBox.Show((IWin32Window)this, "从Excel文件导入数据失败，请确认该文件存在，并没有任何程序正在使用该文件。您可以关闭该文件，再试一次。", "导入数据失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                flag = false;
            }
            return flag;
        }

        /// <summary>
        /// Jet 4.0 with "Excel 8.0" reads the .xls format, and a worksheet is addressed as its name
        /// plus "$" in brackets. The header row supplies the column names that later code looks up
        /// by name. Any exception, such as a missing sheet or a locked file, is swallowed and only
        /// yields false, so the caller shows a generic message.
        /// </summary>
        private bool ImportDataFromExcel(string FileName, string SheetName, ref DataSet DS)
        {
            bool flag = false;
            try
            {
                string connectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + FileName + ";Extended Properties=Excel 8.0;";
                new OleDbConnection(connectionString);
                // The adapter builds its own connection from the string, and Fill opens and closes
                // it.
                new OleDbDataAdapter("SELECT * FROM [" + SheetName + "$]", connectionString).Fill(DS);
                flag = true;
            }
            catch
            {
            }
            return flag;
        }

        /// <summary>
        /// Turns one validated row into the argument list of FormMain.Bargainer.Add and returns
        /// true only if Add succeeds. ErrorMessage is passed straight through to Add.
        /// </summary>
        private bool InsertBargainerName(DataRow BargainerRow, ref string ErrorMessage)
        {
            bool flag = false;
            string bargainerName = BargainerRow["往来单位名称"].ToString().Trim();
            string isProvider = "否";
            string str3 = BargainerRow["是否为供货商"].ToString().Trim();
            if (((((str3 == "是") || (str3 == "有")) || (str3.ToUpper() == "Y")) || (str3.ToUpper() == "YES")) || (str3 == "1"))
            {
                isProvider = "是";
            }
            string isCustomer = "否";
            string str5 = BargainerRow["是否为客户"].ToString().Trim();
            if (((((str5 == "是") || (str5 == "有")) || (str5.ToUpper() == "Y")) || (str5.ToUpper() == "YES")) || (str5 == "1"))
            {
                isCustomer = "是";
            }
            string bargainerLoanst1 = "否";
            string str7 = BargainerRow["是否有资金债务"].ToString().Trim();
            if (((((str7 == "是") || (str7 == "有")) || (str7.ToUpper() == "Y")) || (str7.ToUpper() == "YES")) || (str7 == "1"))
            {
                bargainerLoanst1 = "是";
            }
            string bargainerLoanst2 = "否";
            string str9 = BargainerRow["是否有商品债务"].ToString().Trim();
            if (((((str9 == "是") || (str9 == "有")) || (str9.ToUpper() == "Y")) || (str9.ToUpper() == "YES")) || (str9 == "1"))
            {
                bargainerLoanst2 = "是";
            }
            string sex = BargainerRow["性别"].ToString().Trim();
            // An empty or unparseable date cell makes DateTime.Parse throw, and the catch keeps
            // the current time, so a missing join date or birthday is stored as the moment of
            // import.
            DateTime joinDate = DateTime.Now;
            try
            {
                joinDate = DateTime.Parse(BargainerRow["入会日期"].ToString().Trim());
            }
            catch
            {
            }
            DateTime birthday = DateTime.Now;
            try
            {
                birthday = DateTime.Parse(BargainerRow["生日"].ToString().Trim());
            }
            catch
            {
            }
            string idCard = BargainerRow["身份证号"].ToString().Trim();
            string email = BargainerRow["Email"].ToString().Trim();
            string msn = BargainerRow["MSN"].ToString().Trim();
            string qq = BargainerRow["QQ"].ToString().Trim();
            // Derived code from the name, cut to its first 20 characters; a 25-character result
            // keeps characters 0 to 19.
            string bargainerCode = ClassData.MakeSpellCode(bargainerName, false, false, true);
            if (bargainerCode.Length > 20)
            {
                bargainerCode = bargainerCode.Substring(0, 20);
            }
            string bargainerLinkman = BargainerRow["负责人"].ToString().Trim();
            string openBank = BargainerRow["开户行"].ToString().Trim();
            // Treats the template's two selection placeholder texts as an empty bank field.
            if ((openBank == "- 请选择 -") || (openBank == "- 请输入或选择 -"))
            {
                openBank = "";
            }
            string account = BargainerRow["账号"].ToString().Trim();
            string taxCode = BargainerRow["税号"].ToString().Trim();
            string telephone = BargainerRow["联系电话"].ToString().Trim();
            string fax = BargainerRow["传真"].ToString().Trim();
            string mailAddress = BargainerRow["邮政地址"].ToString().Trim();
            string mailCode = BargainerRow["邮政编码"].ToString().Trim();
            string website = BargainerRow["网址"].ToString().Trim();
            string note = BargainerRow["说明"].ToString().Trim();
            // Always empty for imported rows.
            string belongTo = "";
            if (FormMain.Bargainer.Add(bargainerName, isProvider, isCustomer, bargainerLoanst1, bargainerLoanst2, belongTo, sex, joinDate, birthday, idCard, email, msn, qq, bargainerCode, bargainerLinkman, openBank, account, taxCode, telephone, fax, mailAddress, mailCode, website, note, ref ErrorMessage))
            {
                flag = true;
            }
            return flag;
        }

        /// <summary>
        /// Starts the browser executable with the template's download address as its argument.
        /// </summary>
        private void linkLabelDownloadModelFile_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Process process = new Process();
            process.StartInfo.FileName = "iexplore.exe";
            process.StartInfo.Arguments = "http://203.0.113.10/downloads/业务往来单位基本信息模版.xls";
            process.Start();
        }
    }
}
