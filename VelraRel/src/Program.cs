/*
 * Command-line front end for the recorder: it looks for a running window titled "录像窗体" and
 * forwards the first argument to it through WM_COPYDATA. When no such window is found, only
 * "start" launches the recorder form, and any other argument ends the process.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace VelraRel
{
	static class Program
	{
		private const int WM_COPYDATA = 74;
		[DllImport("user32.dll", CharSet = CharSet.Unicode)]
		static extern IntPtr FindWindow(string lpClassName, string lpWindowName);
		[DllImport("user32.dll")]
		static extern IntPtr SendMessage(IntPtr hWnd, int Msg, IntPtr wParam, ref COPYDATASTRUCT lParam);

		// 参数（start、stop、stopImmediately）以 WM_COPYDATA 交给已在运行的录像窗体；没有录像窗体时只有 start 打开录像程序
		[STAThread]
		static void Main(string[] args)
		{
			string Command = args.Length > 0 ? args[0] : "";
			IntPtr Window = IntPtr.Zero;
			try
			{
				Window = FindWindow(null, "录像窗体");
			}
			catch
			{
				// 没有 user32（Mono 下）时当作没有录像程序在运行
			}
			if (Window != IntPtr.Zero)
			{
				COPYDATASTRUCT cds = new COPYDATASTRUCT();
				cds.lpData = Command;
				// The count includes the terminating null byte, so "start" gives 5 + 1 = 6.
				cds.cbData = System.Text.Encoding.Default.GetBytes(Command).Length + 1;
				SendMessage(Window, WM_COPYDATA, IntPtr.Zero, ref cds);
			}
			else if (Command == "start")
			{
				Application.Run(new FrmKinescope());
			}
		}
	}
}
