/*
 * A read-only, multiline text box that fills the form and shows fixed help on buying and
 * installing a network camera and on the menus used to set it up. Lines use \r\n, which TextBox
 * needs for line breaks.
 */
using System;
using System.Windows.Forms;

namespace WindowsApplicationMain
{
    // 摄像机购买及安装方法
    public class FormHowToBuy : Form
    {
        public FormHowToBuy()
        {
            TextBox textBoxHelp = new TextBox();
            textBoxHelp.Multiline = true;
            textBoxHelp.ReadOnly = true;
            textBoxHelp.ScrollBars = ScrollBars.Vertical;
            textBoxHelp.Dock = DockStyle.Fill;
            textBoxHelp.Text = "购买：请选用支持网络访问的网络摄像机（有机身编号、端口号、登录账户和密码）。\r\n\r\n" +
                "安装：\r\n1. 按摄像机说明书接通电源，用网线接入店内网络。\r\n" +
                "2. 在“店面视频监控 - 视频监控参数设置”中添加摄像机，填写机身编号、内网IP、端口号、账户、密码及录像设置。\r\n" +
                "3. 在“店面视频监控 - 店面视频监视”中查看画面；开机自动录像的摄像机在登录后自动录像，录像可在“历史视频录像查阅”中查看。";
            Controls.Add(textBoxHelp);
            Name = "FormHowToBuy";
            Text = "摄像机购买及安装方法";
            ClientSize = new System.Drawing.Size(520, 260);
        }
    }
}
