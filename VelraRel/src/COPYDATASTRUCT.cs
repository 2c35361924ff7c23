/*
 * Layout of the WM_COPYDATA payload sent to another window, with the text marshaled as an ANSI
 * string.
 */
using System;
using System.Runtime.InteropServices;

namespace VelraRel
{
	/// <summary>
	/// WM_COPYDATA 消息所带的数据
	/// </summary>
	public struct COPYDATASTRUCT
	{
		public IntPtr dwData;
		public int cbData;
		[MarshalAs(UnmanagedType.LPStr)]
		public string lpData;
	}
}
