/*
 * Shows a scrolling wall of remote video controls, one 320×240 view per camera row, loaded when
 * the form opens. Each row picks a device mode from its device type. It then registers the device
 * either by LAN address and port or by camera body number, connects, and applies the flip setting.
 * Closing the form disconnects every control in the panel, so panelVideo must hold only AxAxRemote
 * controls or the cast in that handler throws.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace ClassLibraryMonitor
{
    // 店面视频监视：摄像机列表中的每台摄像机一个画面
    public class FrmMonitor : Form
    {
        private ClassLibraryOperation.ClassSystemParameter SystemParameter;
        private FlowLayoutPanel panelVideo = new FlowLayoutPanel();

        public FrmMonitor(ClassLibraryOperation.ClassSystemParameter systemParameter)
        {
            SystemParameter = systemParameter;
            panelVideo.Name = "panelVideo";
            panelVideo.Dock = DockStyle.Fill;
            panelVideo.AutoScroll = true;
            Controls.Add(panelVideo);
            Name = "FrmMonitor";
            Text = "店面视频监视";
            ClientSize = new System.Drawing.Size(680, 520);
            Load += new EventHandler(FrmMonitor_Load);
            FormClosed += delegate { foreach (AxAxRemoteProj1.AxAxRemote Video in panelVideo.Controls) Video.DisConnectAll(); };
        }

        private void FrmMonitor_Load(object sender, EventArgs e)
        {
            string ErrorMessage = "";
            ClassLibraryOperation.Video.ClassVideo Video = new ClassLibraryOperation.Video.ClassVideo(SystemParameter);
            // On failure the message is shown and no views are created.
            if (!Video.LoadVideoList(ref ErrorMessage))
            {
                MessageBox.Show(this, ErrorMessage, "装载摄像机列表失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            foreach (DataRow Row in Video.VideoListDS.Tables[0].Rows)
            {
                AxAxRemoteProj1.AxAxRemote Kinescope = new AxAxRemoteProj1.AxAxRemote();
                Kinescope.Size = new System.Drawing.Size(320, 240);
                Kinescope.Text = Row["摄像机名称"].ToString();
                panelVideo.Controls.Add(Kinescope);
                string DevType = Row["设备类型"].ToString();
                // A966, A968 and ES系列 get mode 6; every other type, including an empty one, gets
                // 8.
                int NavMode = DevType == "A966" || DevType == "A968" || DevType == "ES系列" ? 6 : 8;
                int Port = 0;
                // A port that is empty or not a number leaves Port at 0.
                int.TryParse(Row["端口号"].ToString(), out Port);
                // Only the exact text 本地 uses the LAN IP and port; any other mode addresses the
                // device by body number with port 0.
                if (Row["录像模式"].ToString() == "本地")
                {
                    Kinescope.AddDev4(NavMode, 1, Row["内网IP"].ToString(), Port, Row["摄像机名称"].ToString(), Row["账户"].ToString(), Row["密码"].ToString(), 1);
                }
                else
                {
                    Kinescope.AddDev4(NavMode, 0, Row["摄像机机身编号"].ToString(), 0, Row["摄像机名称"].ToString(), Row["账户"].ToString(), Row["密码"].ToString(), 1);
                }
                Kinescope.ConnectAll();
                // TurnImg is set after ConnectAll, and only 是 turns flipping on.
                Kinescope.TurnImg = Row["翻转图像"].ToString() == "是" ? 1 : 0;
            }
        }
    }
}
