// Stand-in for the camera ActiveX control AxAxRemoteProj1.AxAxRemote (remote-video OCX):
// no device here, it shows a note and its methods do nothing.
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace AxAxRemoteProj1
{
	public class AxAxRemote : Label, ISupportInitialize
	{
		public AxAxRemote()
		{
			Text = "未连接摄像机";
			TextAlign = ContentAlignment.MiddleCenter;
			BorderStyle = BorderStyle.FixedSingle;
		}

		public AxHost.State OcxState { get; set; }
		public int TurnImg { get; set; }
		public int ShowOSDName { get; set; }
		public int ShowOSDTime { get; set; }
		public int ShowRate { get; set; }
		public int ShowStatus { get; set; }
		public int ShowTitle { get; set; }
		public int ShowToolBar { get; set; }
		public int CanPopupMenu { get; set; }
		public short IsRecing { get { return 0; } }
		public int DevState { get { return 0; } }

		public void BeginInit() { }
		public void EndInit() { }
		public void AddDev4(int navMode, int isLocal, string devID, int port, string devName, string loginName, string loginPass, int channel) { }
		public void ClearDevs() { }
		public void ConnectAll() { }
		public void DisConnectAll() { }
		public void StartRec(string fileName) { }
		public void StopRec() { }
	}
}
