/*
 * Starts the copy-files window on a single-threaded apartment UI thread.
 */
using System;
using System.Windows.Forms;

namespace CopyFiles
{
	static class Program
	{
		[STAThread]
		static void Main()
		{
			Application.Run(new FormCopyFiles());
		}
	}
}
