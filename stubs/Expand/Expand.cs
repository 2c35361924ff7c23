// Stand-in for Windows' expand.exe as CopyFiles calls it: expand <folder>\<pattern> -F:<filter> <destination>.
// Cabinet files go to Debian's cabextract, other files are copied.
using System;
using System.Diagnostics;
using System.IO;

class Expand
{
	static int Main(string[] args)
	{
		string source = args[0].Replace('\\', '/'), destination = args[args.Length - 1].Replace('\\', '/'), filter = "*";
		foreach (string arg in args)
			if (arg.StartsWith("-F:", StringComparison.OrdinalIgnoreCase) && arg != "-F:*.*") filter = arg.Substring(3);
		int slash = source.LastIndexOf('/');
		foreach (string file in Directory.GetFiles(slash < 0 ? "." : source.Substring(0, slash), source.Substring(slash + 1)))
		{
			byte[] head = new byte[4];
			using (FileStream stream = File.OpenRead(file)) stream.Read(head, 0, 4);
			// Only cabinets are unpacked; any other file, even one expand.exe would decompress, is
			// copied unchanged.
			if (System.Text.Encoding.ASCII.GetString(head) != "MSCF")
			{
				File.Copy(file, Path.Combine(destination, Path.GetFileName(file)), true);
				continue;
			}
			Process p = Process.Start(new ProcessStartInfo("cabextract", "-q -F \"" + filter + "\" -d \"" + destination + "\" \"" + file + "\"") { UseShellExecute = false });
			p.WaitForExit();
			if (p.ExitCode != 0) return p.ExitCode;
		}
		return 0;
	}
}
