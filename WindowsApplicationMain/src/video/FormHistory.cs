/*
 * Lists recorded .avi video files for the cameras bound to this machine and opens a chosen file in
 * an external player. On first activation it copies the camera table from FormMain.Video and fills
 * the combo with entries of the form name[description], but only for rows whose bound CPU id
 * matches this machine. Picking an entry looks up that camera's save path, lists its .avi files in
 * the grid and keeps the folder in FileName1. The folder button fills the grid the same way from
 * any directory the user chooses, and double-clicking a row passes FileName1 plus the file name to
 * ZPlayer.exe.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.IO;

namespace WindowsApplicationMain.video
{
    public partial class FormHistory : Form
    {
        /// <summary>
        /// Set by the MouseMove handlers. MouseX is in form coordinates because the button's Left
        /// is added; MouseY is relative to the button, and the hover handlers add that button's
        /// Top.
        /// </summary>
        private int MouseX;
        private int MouseY;
        /// <summary>
        /// Folder of the listed files, ending in a backslash once set, so the double-click handler
        /// can append a grid cell's file name directly.
        /// </summary>
        private string FileName1 = "";
        /// <summary>
        /// Local copy of the camera list; each combo selection queries table 0 of it by camera
        /// name.
        /// </summary>
        private System.Data.DataSet DS = new System.Data.DataSet();
        private DataRow[] tempDRS;
        private string CBText = "";
        private System.IO.DirectoryInfo DInfo;
        private System.IO.FileInfo[] FInfo;
        /// <summary>
        /// Activated fires every time the form regains focus, so this flag limits the camera-list
        /// load to the first activation.
        /// </summary>
        private bool FirstActive = true;
        public FormHistory()
        {
            InitializeComponent();
            this.Text = "历史视频录像查阅";
            // Runs before the first display as well as on every Resize, so the controls start out
            // centred.
            setposition();
        }

        private void FormStockPrint_Load(object sender, EventArgs e)
        {
            FirstActive = true;
        }

        private void buttonHelp_Click(object sender, EventArgs e)
        {
            MessageBox.Show("帮助文档正在制作中，请随时关注浩莲网站。");
        }

        private void buttonClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void buttonHelp_MouseHover(object sender, EventArgs e)
        {
            // Example: pointer at e.X 10 over buttonHelp at Left 596 gives MouseX 606, so the hint
            // appears at 626, just right of the pointer.
            this.labelKeyTip.Left = MouseX + 20;
            this.labelKeyTip.Top = MouseY + this.buttonHelp.Top;
            this.labelKeyTip.Text = "Alt+H";
            this.labelKeyTip.Show();
        }

        private void buttonHelp_MouseLeave(object sender, EventArgs e)
        {
            this.labelKeyTip.Hide();
        }

        private void buttonHelp_MouseMove(object sender, MouseEventArgs e)
        {
            MouseX = e.X + this.buttonHelp.Left;
            MouseY = e.Y;
        }

        private void buttonClose_MouseHover(object sender, EventArgs e)
        {
            this.labelKeyTip.Left = MouseX + 20;
            this.labelKeyTip.Top = MouseY + this.buttonClose.Top;
            this.labelKeyTip.Text = "Alt+Q";
            this.labelKeyTip.Show();
        }

        private void buttonClose_MouseLeave(object sender, EventArgs e)
        {
            this.labelKeyTip.Hide();
        }

        private void buttonClose_MouseMove(object sender, MouseEventArgs e)
        {
            MouseX = e.X + this.buttonClose.Left;
            MouseY = e.Y;
        }

        private void FormStockPrint_Resize(object sender, EventArgs e)
        {
            setposition();
        }

        private void setposition()
        {
            // This stacks the combo, label and grid with two 6-pixel gaps (the 12) and centres
            // them vertically. Example: Height 470, combo 20, grid 339, label 12 gives
            // (470-20-339-12-12)/2 = 43.
            this.CB1.Top = (this.Height - this.CB1.Height - this.DG1.Height - 12 -this.lblFileName.Height) / 2;
            this.lblFileName.Top = this.CB1.Top + this.CB1.Height + 6;
            this.DG1.Top = this.lblFileName.Top + this.lblFileName.Height + 6;
            // The label, combo and grid share one left edge that centres the grid horizontally;
            // with Width 900 and grid width 400 this is 250, and the buttons then sit at 250+400+6
            // = 656.
            this.lblFileName.Left = (this.Width - this.DG1.Width) / 2;
            this.CB1.Left = (this.Width - this.DG1.Width) / 2;

            this.DG1.Left = this.CB1.Left;

            this.btnSee.Top = this.CB1.Top;

            buttonHelp.Top = this.btnSee.Top + this.btnSee.Height + 6;
            buttonClose.Top = buttonHelp.Top + buttonHelp.Height + 6;

            this.btnSee.Left = this.CB1.Left + this.CB1.Width + 6;
            buttonHelp.Left = this.CB1.Left + this.CB1.Width + 6;
            buttonClose.Left = buttonHelp.Left;
        }

        private void CB1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The grid and path label are cleared first, so choosing the blank first item leaves
            // both empty.
            DG1.Rows.Clear();
            this.lblFileName.Text = "";
            if (this.CB1.Text.Trim().Equals(""))
            {
                return;
            }
            // The camera name is the text before the "[" that the Activated handler put between
            // name and description.
            CBText =this.CB1.Text.Substring(0, this.CB1.Text.IndexOf("["));
            // Single quotes are doubled because DataTable.Select parses this as a filter
            // expression with quoted string literals; only the first matching row is used below.
            tempDRS = DS.Tables[0].Select("摄像机名称='" + CBText.Replace("'", "''") + "'");
            if (tempDRS.Length > 0)
            {
                // FileName1 is updated only when a row matches; if the folder is missing the label
                // still shows the path but the grid stays empty.
                FileName1 = tempDRS[0]["保存路径"].ToString()+"\\";
                this.lblFileName.Text = "文件路径为："+FileName1;
                DInfo = new DirectoryInfo(tempDRS[0]["保存路径"].ToString());
                if (DInfo.Exists == true)
                {
                    FInfo = DInfo.GetFiles();
                    for (int i = 0; i < FInfo.Length; i++)
                    {
                        // Extension.Equals is an ordinal, case-sensitive comparison, so only files
                        // whose extension is exactly lower-case ".avi" are listed.
                        if (FInfo[i].Extension.Equals(".avi"))
                        {
                            DG1.Rows.Add(FInfo[i].Name);
                        }
                    }
                }
            }
        }

        private void DG1_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            System.Diagnostics.ProcessStartInfo psi;
            // CurrentCell is checked because a double-click can arrive when no cell is current.
            if (DG1.CurrentCell != null)
            {
                psi = new System.Diagnostics.ProcessStartInfo(Application.StartupPath+"\\ZPlayer.exe");
                // The full path is wrapped in quotes so that a path containing spaces reaches the
                // player as a single argument.
                psi.Arguments = "\"" + FileName1 + DG1.CurrentCell.Value.ToString() + "\"";
                System.Diagnostics.Process.Start(psi);
            }
        }

        private void btnSee_Click(object sender, EventArgs e)
        {
            if (f.ShowDialog() == DialogResult.OK)
            {
                DG1.Rows.Clear();
                // This overrides the camera's folder, so later double-clicks open files from the
                // chosen directory until another camera is selected.
                FileName1 = f.SelectedPath + "\\";
                this.lblFileName.Text = "";
                DInfo = new DirectoryInfo(f.SelectedPath);
                if (DInfo.Exists == true)
                {
                    this.lblFileName.Text = "文件路径为：" + FileName1;
                    FInfo = DInfo.GetFiles();
                    for (int i = 0; i < FInfo.Length; i++)
                    {
                        if (FInfo[i].Extension.Equals(".avi"))
                        {
                            DG1.Rows.Add(FInfo[i].Name);
                        }
                    }
                }
            }
        }

#region 查阅按钮提示

        private void btnSee_MouseHover(object sender, EventArgs e)
        {
            this.labelKeyTip.Left = MouseX + 20;
            this.labelKeyTip.Top = MouseY + this.btnSee.Top;
            this.labelKeyTip.Text = "Alt+C";
            this.labelKeyTip.Show();
        }

        private void btnSee_MouseLeave(object sender, EventArgs e)
        {
            this.labelKeyTip.Hide();
        }

        private void btnSee_MouseMove(object sender, MouseEventArgs e)
        {
            MouseX = e.X + this.btnSee.Left;
            MouseY = e.Y;
        }

#endregion

        private void FormHistory_Activated(object sender, EventArgs e)
        {
            if (FirstActive == true)
            {
                FirstActive = false;
                string ls_err="";
                ClassLibraryCommon.ClassWaitMessage cwm = new ClassLibraryCommon.ClassWaitMessage("正在装载数据，请稍候......");
                cwm.Show();
                CB1.Items.Clear();
                // A blank first item gives the user a way back to an empty grid, and it is why the
                // check further down treats a count of 1 as no cameras.
                CB1.Items.Add("");
                this.lblFileName.Text = "";
                DG1.Rows.Clear();
                // On failure ls_err receives the message that the else branch shows; the wait
                // message is hidden in both branches.
                if (FormMain.Video.LoadVideoList(ref ls_err) == true)
                {
                    cwm.Hide();
                    DS.Clear();
                    // DataSet.Copy gives the form its own structure and data, separate from
                    // FormMain.Video.VideoListDS.
                    DS = FormMain.Video.VideoListDS.Copy();
                    if (DS.Tables[0].Rows.Count <= 0)
                    {
                        MessageBox.Show((IWin32Window)this, "没有设置摄像头。", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return;
                    }
                    string cpuid = ClassLibraryCommon.ClassData.getCPUID();
                    for (int i = 0; i < DS.Tables[0].Rows.Count; i++)
                    {
                        // Only cameras whose bound CPU id equals this machine's id are offered.
                        if (DS.Tables[0].Rows[i]["绑定的cpu号"].ToString().Equals(cpuid))
                        { CB1.Items.Add(DS.Tables[0].Rows[i]["摄像机名称"].ToString() + "[" + DS.Tables[0].Rows[i]["摄像机描述"].ToString()+"]"); }
                    }
                    if (CB1.Items.Count <= 1)
                    {
                        MessageBox.Show((IWin32Window)this, "本机没有绑定的摄像机", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return;
                    }
                }
                else
                {
                    cwm.Hide();
                    MessageBox.Show((IWin32Window)this, ls_err, "装载摄像头数据失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
        }   
    }
}
