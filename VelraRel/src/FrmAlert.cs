/*
 * Builds a fixed-size alert window that lists every recording channel whose control does not
 * report IsRecing equal to 1. Both constructor arguments are read by the same index, so the info
 * list must hold one KinescopeInfo for each control, in the same order.
 */
using System;
using System.Collections;
using System.Windows.Forms;

namespace VelraRel
{
	/// <summary>
	/// 录像报警：列出还没有开始录像的通道
	/// </summary>
	public class FrmAlert : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label labelAlert;

		public FrmAlert(AxAxRemoteProj1.AxAxRemote[] kinescopes, ArrayList arrayKinescopeInfo)
		{
			this.labelAlert = new System.Windows.Forms.Label();
			this.labelAlert.Dock = System.Windows.Forms.DockStyle.Fill;
			this.labelAlert.Text = "以下录像通道还没有开始录像，请检查摄像机和网络连接：\n";
			for (int i = 0; i < kinescopes.Length; i++)
			{
				if (kinescopes[i].IsRecing != 1)
				{
					this.labelAlert.Text += "\n" + ((KinescopeInfo)arrayKinescopeInfo[i]).KinescopeName;
				}
			}
			this.ClientSize = new System.Drawing.Size(320, 160);
			this.Controls.Add(this.labelAlert);
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "录像报警";
		}
	}
}
