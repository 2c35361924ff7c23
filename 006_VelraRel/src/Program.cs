using System;
using System.Windows.Forms;

namespace VelraRel
{
	static class Program
	{
		[STAThread]
		static void Main()
		{
			Application.Run(new FrmKinescope());
		}
	}
}
