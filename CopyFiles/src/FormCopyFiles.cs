/*
 * Finishes a software update from a borderless wait window that shows itself the first time it is
 * activated. It ends any running process with a fixed name, runs the expand tool to unpack the
 * downloaded files into a temporary folder, and then swaps each unpacked file into the application
 * folder, keeping a backup copy while each one is replaced. All of this runs on the UI thread
 * inside the Activated handler, so the window stays frozen until the work or an error dialog ends
 * it, and then it closes itself.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Diagnostics;
using System.Threading;

namespace CopyFiles
{
	public class FormCopyFiles : System.Windows.Forms.Form
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Label label1;

		public FormCopyFiles()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormCopyFiles));
			this.label1 = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.BackColor = System.Drawing.SystemColors.Info;
			this.label1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.label1.Cursor = System.Windows.Forms.Cursors.WaitCursor;
			this.label1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.label1.Location = new System.Drawing.Point(0, 0);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(368, 42);
			this.label1.TabIndex = 0;
			this.label1.Text = "正在进行软件升级过程的最后设置工作，请稍候......";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// FormCopyFiles
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(368, 42);
			this.ControlBox = false;
			this.Controls.Add(this.label1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormCopyFiles";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "软件升级最后设置";
			this.Activated += new System.EventHandler(this.FormCopyFiles_Activated);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Activated fires each time the form regains focus, so this flag keeps the update from
		/// running more than once.
		/// </summary>
		bool FirstActived = true;

		private void FormCopyFiles_Activated(object sender, System.EventArgs e)
		{
			if(FirstActived)
			{
				FirstActived = false;
				
				// Paints the wait label now, because the sleeps and process waits below block the
				// UI thread and it could not be painted later.
				this.Refresh();

				System.Threading.Thread.Sleep(1000);
				int iCount = 0;
				bool bReady = false;

				try
				{
					// Scans again after each pass that killed something and stops after a pass
					// that finds no match. iCount counts kills across all passes.
					while(!bReady)
					{
						bool bKilled = false;
						Process[] pp = Process.GetProcesses();
						for (int i = 0; i < pp.Length; i++)
						{
							// 杀死生财宝程序
							if (pp[i].ProcessName == "生财宝")
							{
								pp[i].Kill();
								System.Threading.Thread.Sleep(1000);
								bKilled = true;
								iCount++;
							}
						}
						bReady = !bKilled;
						// After the eleventh kill the user is asked to close the remaining
						// instances. The loop then ends once the dialog is dismissed, whether or
						// not any instances are still running.
						if (iCount > 10)
						{
							MessageBox.Show(this, "系统检测到还有生财宝系统在运行，请您现在关闭所有的生财宝，然后再点击“确定”继续升级。\n\n如果您不能正常关闭生财宝系统，您可以在“任务管理器”中结束“生财宝.EXE”进程。", "系统文件被占用", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
							bReady = true;
						}
					}

					MoveFiles();
					Close();
				}
				catch (Exception e1)
				{
					MessageBox.Show(this, "升级失败，请将以下错误信息反馈给示例公司（QQ：10000000 或 MSN：support@mail.example。），我们将尽快解决此问题，为您提供更加优质的服务。\n\n错误信息：\n\n" + e1.Message + "\n\n\n您可以从示例官方网站的下载处下载最新版本的生财宝程序，重新安装即可继续使用。", "升级失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					Close();
				}
			}

		}

		/// <summary>
		/// Both folders are relative paths, so they resolve against the current working directory.
		/// Destination files use Application.StartupPath instead.
		/// </summary>
		private string downloadPath = "DownloadTemp";
		private string tempPath = "Temp";

		private void MoveFiles()
		{
			DirectoryInfo diDownload = new DirectoryInfo(downloadPath);
			try
			{
				if(!diDownload.Exists)
				{
					MessageBox.Show(this,
						"下载的文件出现了错误，这种错误大都是因为病毒的感染所致，升级失败。\n\n你可以再试一次，或向示例公司客户服务部门咨询应该如何处置（QQ：10000000 或 MSN：support@mail.example）。\n\n\n您也可以从示例官方网站的下载处下载最新版本的生财宝程序，重新安装即可继续使用。"
						, "升级失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					Close();
				}
				else
				{
					DirectoryInfo diTemp = new DirectoryInfo(tempPath);
					if(!diTemp.Exists)
					{
						diTemp.Create();
					}

					System.Diagnostics.Process p = new System.Diagnostics.Process();
					p.StartInfo.FileName = Application.StartupPath + "\\expand";
					// With the defaults this gives "DownloadTemp\*.* -F:*.* Temp", which expands
					// every downloaded file into the Temp folder.
					p.StartInfo.Arguments = Path.Combine(downloadPath, "*.*") + " -F:*.* " + tempPath;
					p.StartInfo.ErrorDialog = true;
					p.Start();
					
					// 最多等待10分钟，如果超时则退出
					if(p.WaitForExit(600000))
					{
						// A nonzero exit code throws and is caught by the outer handler, before
						// the download folder is deleted.
						if(p.ExitCode != 0)
							throw new Exception("解压缩下载的文件失败，错误代码：" + p.ExitCode);
						// 首先删掉下载文件夹
						diDownload.Delete(true);

						// 解压缩工作完成，提取这个文件夹中的必要内容
						System.IO.FileSystemInfo[] files = diTemp.GetFileSystemInfos();
						// Only top-level files are installed. Subfolders in Temp are skipped.
						foreach(System.IO.FileSystemInfo file in files)
						{
							if(file is System.IO.FileInfo)
							{
								string filename = file.Name;

								string tempFileName = Path.Combine(tempPath, filename);
								string movedFileName = Path.Combine(Application.StartupPath, filename);
								// A backup is made only when a file with the same name already
								// exists. This null-or-path value decides later whether to restore
								// or delete the backup.
								string backupFileName = File.Exists(movedFileName) ? movedFileName + ".bak" : null;
								if(backupFileName != null)
									File.Copy(movedFileName, backupFileName, true);
								try
								{
									// If the delete fails the method stops at once, so any files
									// already replaced in earlier iterations stay replaced.
									System.IO.File.Delete(movedFileName);									
								}
								catch(Exception e)
								{
									MessageBox.Show(this, "删除 " + movedFileName + " 文件失败，请将以下错误信息反馈给示例公司（QQ：10000000 或 MSN：support@mail.example。），我们将尽快解决此问题，为您提供更加优质的服务。\n\n错误信息：\n\n" + e.Message + "\n\n\n您可以从示例官方网站的下载处下载最新版本的生财宝程序，重新安装即可继续使用。", "升级失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
									Close();
									return;
								}

								try
								{
									System.IO.File.Move(tempFileName, movedFileName);
								}
								catch(Exception e)
								{
									// The original file was already deleted, so the backup is
									// copied back before reporting the failure.
									if(backupFileName != null)
										File.Copy(backupFileName, movedFileName, true);
									MessageBox.Show(this, "移动 " + tempFileName + " 文件失败，请将以下错误信息反馈给示例公司（QQ：10000000 或 MSN：support@mail.example。），我们将尽快解决此问题，为您提供更加优质的服务。\n\n错误信息：\n\n" + e.Message + "\n\n\n您可以从示例官方网站的下载处下载最新版本的生财宝程序，重新安装即可继续使用。", "升级失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
									Close();
									return;
								}
								// The backup is removed only after the new file has been moved in.
								if(backupFileName != null)
									File.Delete(backupFileName);
							}
						}

						MessageBox.Show(this,
							"升级成功。\n\n您现在可以使用新的生财宝系统了。如果您在使用新系统的过程中遇到任何问题，您可以向示例公司客户服务部门咨询（QQ：10000000 或 MSN：support@mail.example）。"
							, "升级成功", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
						try
						{
							// The file name is relative, so it is looked up from the current
							// working directory. Failures to start it are ignored.
							System.Diagnostics.Process.Start("生财宝.exe");
						}
						catch{}
					}
					else
					{
						// A timeout leaves the expand process running and both folders in place.
						// The caller then closes the form.
						MessageBox.Show(this, "您的系统反应过于缓慢，已经超出了升级程序的限度，升级失败。\n\n您可以关闭其他所有程序重新开始升级，如果依然发生这个错误，建议您到示例公司网站的下载页面下载升级包，使用升级包的方式升级到最新版本。\n在升级的的过程中遇到任何问题，您可以向示例公司客户服务部门咨询（QQ：10000000 或 MSN：support@mail.example）。", "升级失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					}
				}
			}
			catch(Exception e)
			{
				MessageBox.Show(this, "升级失败，请将以下错误信息反馈给示例公司（QQ：10000000 或 MSN：support@mail.example。），我们将尽快解决此问题，为您提供更加优质的服务。\n\n错误信息：\n\n" + e.Message + "\n\n\n您可以从示例官方网站的下载处下载最新版本的生财宝程序，重新安装即可继续使用。", "升级失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				Close();
			}
		}
	}
}
