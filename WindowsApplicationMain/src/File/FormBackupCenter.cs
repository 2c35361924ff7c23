/*
 * Copies the current account's data into a new local Access database file from a small dialog. The
 * OK handler picks the target path, either generated under the program's DataBackup folder or
 * chosen in a save dialog. Backup then checks the name, copies the template database to that path
 * and calls DatabaseBackup. DatabaseBackup loads the table list through FormMain.Backup, copies
 * each table's remote rows into the new file while advancing a progress window, and finally stamps
 * a version and the backup mode into it. On any failure the partly written file is deleted and the
 * buttons are enabled again.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace WindowsApplicationMain.File
{
	public class FormBackupCenter : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;

		private System.Windows.Forms.Button buttonCancel;
		private System.Windows.Forms.Button buttonOK;
		private System.Windows.Forms.GroupBox groupBox1;
		/// <summary>
		/// The designer code disables and hides groupBox1, which holds both radio buttons, and
		/// nothing in this class changes them, so radioButtonAll stays checked and backups from
		/// this form run in mode 0 (all data).
		/// </summary>
		private System.Windows.Forms.RadioButton radioButtonAll;
		private System.Windows.Forms.RadioButton radioButtonKeepBaseInfo;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		/// <summary>
		/// Checked by default; while checked, the target path is generated without showing a save
		/// dialog.
		/// </summary>
		private System.Windows.Forms.CheckBox checkBoxAutoName;
		private System.Windows.Forms.Label label1;

		/// <summary>
		/// Main window passed to the constructor; it is only used to repaint it after the file
		/// dialog closes.
		/// </summary>
		private FormMain ParentWindow;

		/// <summary>
		/// Paths remembered in the config file and read on Load; only their folder part is used, as
		/// the save dialog's starting folder.
		/// </summary>
		private string BackupFileName;
		private string BaseInfoBackupFileName;

		// 释放正在使用的资源。
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows 窗体设计器生成的代码

		/// <summary>
		/// 設計器支援所需的方法 - 不要使用程式碼編輯器修改
		/// 這個方法的內容。
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormBackupCenter));
			this.buttonCancel = new System.Windows.Forms.Button();
			this.buttonOK = new System.Windows.Forms.Button();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.radioButtonAll = new System.Windows.Forms.RadioButton();
			this.radioButtonKeepBaseInfo = new System.Windows.Forms.RadioButton();
			this.label3 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.checkBoxAutoName = new System.Windows.Forms.CheckBox();
			this.label1 = new System.Windows.Forms.Label();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// buttonCancel
			// 
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Location = new System.Drawing.Point(204, 160);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(99, 23);
			this.buttonCancel.TabIndex = 25;
			this.buttonCancel.Text = "取消";
			this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
			// 
			// buttonOK
			// 
			this.buttonOK.Location = new System.Drawing.Point(60, 160);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(99, 23);
			this.buttonOK.TabIndex = 24;
			this.buttonOK.Text = "确定";
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.radioButtonAll);
			this.groupBox1.Controls.Add(this.radioButtonKeepBaseInfo);
			this.groupBox1.Controls.Add(this.label3);
			this.groupBox1.Controls.Add(this.label4);
			this.groupBox1.Enabled = false;
			this.groupBox1.Location = new System.Drawing.Point(12, 189);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(345, 186);
			this.groupBox1.TabIndex = 43;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "请选备份方式";
			this.groupBox1.Visible = false;
			// 
			// radioButtonAll
			// 
			this.radioButtonAll.AutoSize = true;
			this.radioButtonAll.Checked = true;
			this.radioButtonAll.Location = new System.Drawing.Point(15, 20);
			this.radioButtonAll.Name = "radioButtonAll";
			this.radioButtonAll.Size = new System.Drawing.Size(95, 16);
			this.radioButtonAll.TabIndex = 38;
			this.radioButtonAll.TabStop = true;
			this.radioButtonAll.Text = "备份全部数据";
			this.radioButtonAll.UseVisualStyleBackColor = true;
			// 
			// radioButtonKeepBaseInfo
			// 
			this.radioButtonKeepBaseInfo.AutoSize = true;
			this.radioButtonKeepBaseInfo.Location = new System.Drawing.Point(15, 102);
			this.radioButtonKeepBaseInfo.Name = "radioButtonKeepBaseInfo";
			this.radioButtonKeepBaseInfo.Size = new System.Drawing.Size(107, 16);
			this.radioButtonKeepBaseInfo.TabIndex = 40;
			this.radioButtonKeepBaseInfo.TabStop = true;
			this.radioButtonKeepBaseInfo.Text = "只备份基本信息";
			this.radioButtonKeepBaseInfo.UseVisualStyleBackColor = true;
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(35, 43);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(304, 54);
			this.label3.TabIndex = 39;
			this.label3.Text = "备份系统中所有数据，包括除“员工基本信息”以外的各种基本信息和经营信息。备份全部数据会在本地计算机上创建本账户全部数据的备份文件。（注意：“员工基本信息”不在备份范围内！）";
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(35, 126);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(304, 52);
			this.label4.TabIndex = 41;
			this.label4.Text = "备份的基本信息包括：除“员工基本信息”以外的商品基本信息、商品分类、计量单位、往来单位、资金账户等基本信息。备份基本信息过程中不备份经营信息。（注意：“员工基本信息”不在备份范围内！）";
			// 
			// checkBoxAutoName
			// 
			this.checkBoxAutoName.AutoSize = true;
			this.checkBoxAutoName.Checked = true;
			this.checkBoxAutoName.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBoxAutoName.Location = new System.Drawing.Point(12, 138);
			this.checkBoxAutoName.Name = "checkBoxAutoName";
			this.checkBoxAutoName.Size = new System.Drawing.Size(132, 16);
			this.checkBoxAutoName.TabIndex = 44;
			this.checkBoxAutoName.Text = "自动为备份文件命名";
			this.checkBoxAutoName.UseVisualStyleBackColor = true;
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(10, 9);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(359, 117);
			this.label1.TabIndex = 42;
			this.label1.Text = "备份系统中所有数据，包括除“员工基本信息”以外的各种基本信息和经营信息。（注意：“员工基本信息”不在备份范围内！）\r\n\r\n备份过程" +
			"需要比较长的时间，在备份过程中请不要断线、关机或结束任务。如果在备份的过程中出现了意外情况，请重新备份，以确保备份文件正确。";
			// 
			// FormBackupCenter
			// 
			this.AcceptButton = this.buttonOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(369, 198);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.checkBoxAutoName);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.buttonOK);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormBackupCenter";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "数据备份中心";
			this.Load += new System.EventHandler(this.FormBackupCenter_Load);
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		/// <summary>
		/// Template database copied to each new backup file; the relative name is resolved against
		/// the current working directory, and a target with this short name is refused.
		/// </summary>
		string ModelFileName = "LocalBackupModel.MDB";
		/// <summary>
		/// Set by DatabaseBackup to point at the file being written, so SetLocalDS,
		/// SetBackupVersion and MarkBackupMode all write into that same file.
		/// </summary>
		string LocalConnectionString="";
		/// <summary>
		/// Updated per table so that Backup's exception handler can show, in debug mode, which
		/// table was being copied when the exception occurred.
		/// </summary>
		string tableNameForDebug="";

		public FormBackupCenter(FormMain parentWindow)
		{
			InitializeComponent();

			ParentWindow = parentWindow;
		}

		private void FormBackupCenter_Load(object sender, System.EventArgs e)
		{
			//--------------------------------------------------
			// 初始化中文输入法
			//--------------------------------------------------
			ClassLibraryCommon.ClassInterface.SetImeToHangul(Controls);

			//--------------------------------------------------
			// 初始化界面显示
			//--------------------------------------------------
			string strTmp = "";
			// Reads both remembered paths by key; strTmp receives any error text and is ignored.
			ClassLibraryCommon.ClassXML.Read(FormMain.AppConfigFileName, "LastBackupFileName", ref BackupFileName, ref strTmp);
			ClassLibraryCommon.ClassXML.Read(FormMain.AppConfigFileName, "LastBaseInfoBackupFileName", ref BaseInfoBackupFileName, ref strTmp);
		}

		private void buttonOK_Click(object sender, System.EventArgs e)
		{
			// This local shadows the field; the this.BackupFileName below refers to the remembered
			// value.
			string BackupFileName = "";
			int BackupMode = 0;

			// Mode 0 means full backup and 1 means base information only; it is passed to
			// DatabaseBackup and written into the file by MarkBackupMode.
			if (radioButtonKeepBaseInfo.Checked == true)
			{
				BackupMode = 1;
			}
			
			// Auto-naming takes precedence; otherwise the dialog starts in the folder of the path
			// remembered for the chosen mode.
			if (checkBoxAutoName.Checked)
			{
				BackupFileName = GetAutoFileName();
			}
			else if (radioButtonAll.Checked == true)
			{
				BackupFileName = SelectBackupFileName(this.BackupFileName);
			}
			else
			{
				BackupFileName = SelectBackupFileName(this.BaseInfoBackupFileName);
			}

			// Repaints both windows after the dialog closes, because the following backup runs
			// synchronously and blocks painting.
			ParentWindow.Refresh();
			this.Refresh();

			// An empty name means the save dialog was cancelled, so nothing is done.
			if (BackupFileName != "")
			{
				Backup(BackupFileName, BackupMode);
			}
		}

		private string GetAutoFileName()
		{
			string BackupFileName = "";
            ClassLibraryUserInfo.ClassUserInfo UserInfo = new ClassLibraryUserInfo.ClassUserInfo(FormMain.SystemParameter.UserInfoString);

			//--------------------------------------------------

			string BackupType = "全部备份";
			if (radioButtonKeepBaseInfo.Checked == true)
			{
				BackupType = "基本信息备份";
			}

			//--------------------------------------------------

			string TimeString; 
			DirectoryInfo DI; 
	  
			//--------------------------------------------------	
	    
			//【取得指示时间的字符串】
            TimeString = DateTime.Now.ToString("yyyyMMddHHmmss");

			// Builds StartupPath\DataBackup\ + UserID + mode label + 14-digit timestamp + ".MDB".
			// Because the timestamp goes down to the second, two automatic names only collide
			// within the same second.
			BackupFileName = System.Windows.Forms.Application.StartupPath + "\\DataBackup\\" + UserInfo.UserID + BackupType + TimeString + ".MDB";

			//--------------------------------------------------	

			//【确认是否已经建立用来备份的文件夹】
			try
			{
				// Any failure to create the folder is swallowed; File.Copy in Backup then throws,
				// and Backup's catch reports the error.
				DI =new DirectoryInfo(System.Windows.Forms.Application.StartupPath + "\\DataBackup");
				if (DI.Exists==false)
				{
					DI.Create();
				}
			}
			catch
			{

			}

			//--------------------------------------------------	
		    
			return BackupFileName;
		}

		private void Backup(string FileName, int BackupMode)
		{
			// Lets the catch delete only a file this call created, so an exception thrown before
			// the copy leaves an existing file untouched.
			bool FileCreated = false;
			try
			{
                ClassLibraryUserInfo.ClassUserInfo UserInfo = new ClassLibraryUserInfo.ClassUserInfo(FormMain.SystemParameter.UserInfoString);
				// The user's own database name is also refused as a target.
				string LocalModelFileName=UserInfo.UserID+".MDB";

				//--------------------------------------------------

                FileName = ClassLibraryCommon.ClassData.FixExternFileName(FileName); 
				// The short name is compared case-insensitively against both system names, so for
				// example "localbackupmodel.mdb" in any folder is rejected.
				string FileNameShort = ClassLibraryCommon.ClassData.GetShortFileName(FileName);

				//--------------------------------------------------

				// 确保用户不能选择系统文件名称
				if ((FileNameShort.ToUpper() != ModelFileName.ToUpper()) && (FileNameShort.ToUpper() != LocalModelFileName.ToUpper()))
				{
                    //--------------------------------------------------

					bool thiserror=false;

					// 如果存在备份目标文件，则删除它
					if (System.IO.File.Exists(FileName))
					{
						// When the target exists, the user is asked whether to overwrite it.
						// Answering No sets thiserror, so nothing is copied and the dialog stays
						// open with its buttons enabled.
						if (checkBoxAutoName.Checked)
						{
							if (MessageBox.Show(this, "您今天已经做过一次备份。\n\n您可以覆盖原来的备份文件，或者通过取消“自动为备份文件命名”选项来指定新的备份文件名称。\n\n是否覆盖？", "是否覆盖？", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) == System.Windows.Forms.DialogResult.Yes)
							{
								System.IO.File.Delete(FileName);
								this.Refresh();
							}
							else
							{
								thiserror=true;
							}
						}
						else
						{
							if (MessageBox.Show(this, "备份目标文件已经存在，是否覆盖？", "请确认", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) == System.Windows.Forms.DialogResult.Yes)
							{
								System.IO.File.Delete(FileName);
								this.Refresh();
							}
							else
							{
								thiserror=true;
							}
						}
					}

					if (!thiserror)
					{
						// Copying the template gives the new file the tables that DatabaseBackup
						// fills. File.Copy would throw if the target still existed, which the
						// delete above prevents.
						System.IO.File.Copy(ModelFileName, FileName);
						FileCreated = true;

						// 不允许用户中断操作
						//--------------------------------------------------
						buttonCancel.Enabled = false;
						// Both buttons are disabled during the copy, so neither can start another
						// backup or close the dialog. Every failure path below, including the
						// catch, enables them again.
						buttonOK.Enabled = false;
						//--------------------------------------------------

						// 备份数据库
						if (DatabaseBackup(FileName, BackupMode) == true)
						{
							string ErrorInfo = "";

							// Stores the path under LastBackupFileName so the next manual backup's
							// dialog starts in that folder.
							ClassLibraryCommon.ClassXML.Write(FormMain.AppConfigFileName, "LastBackupFileName", FileName, ref ErrorInfo);

							MessageBox.Show(this,"系统在以下位置为您生成了备份文件：\n\n"+FileName+"\n\n请您及时将备份好的文件复制到安全的地方。", "备份文件位置", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            Close();
						}
						else
						{
							//--------------------------------------------------

							// 出现错误，允许用户中断操作
							buttonCancel.Enabled = true;
							buttonOK.Enabled = true;

							MessageBox.Show(this, "备份失败。\n请您检查目标磁盘是否有充足的容量，并确认没有写保护。\n您可以再试一次。\n", "备份失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
							//--------------------------------------------------
							//删除备份失败形成的文件
							try
							{
								// Removes the incomplete file so that a retry does not run into
								// the overwrite prompt; a failed delete is ignored.
								System.IO.File.Delete(FileName);
							}
							catch{}
						}
					}
				}
				else
				{
					MessageBox.Show(this, "文件名无效。\n您选取或输入的文件名与某一系统文件名重复。\n请您重新选择或输入文件名。\n", "文件名无效", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				}
			}
			catch (Exception Error)
			{
				MessageBox.Show(this, Error.Message+"\n\n备份账簿失败。\n请您检查目标磁盘是否有充足的容量，并确认没有写保护。\n您可以再试一次。\n", "备份失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				// In debug mode, also shows the last table DatabaseBackup started, since its
				// exceptions propagate to this catch.
				if (FormMain.DebugMode) MessageBox.Show(tableNameForDebug);
            
				buttonCancel.Enabled = true;
				buttonOK.Enabled = true;

				//删除备份失败形成的文件
				if (FileCreated)
				{
					try
					{
						System.IO.File.Delete(FileName);
					}
					catch{}
				}
			}
		}

		private string SelectBackupFileName(string BackupFileName)
		{
			string FileName = "";

            // The suggested name matches GetAutoFileName's pattern but without the folder part.
            ClassLibraryUserInfo.ClassUserInfo UserInfo = new ClassLibraryUserInfo.ClassUserInfo(FormMain.SystemParameter.UserInfoString);

			//--------------------------------------------------

			string BackupType = "全部备份";
			if (radioButtonKeepBaseInfo.Checked == true)
			{
				BackupType = "基本信息备份";
			}

			//--------------------------------------------------

            string TimeString = System.DateTime.Now.ToString("yyyyMMddHHmmss");

			FileName = UserInfo.UserID + BackupType + TimeString + ".MDB";

			//--------------------------------------------------

			System.Windows.Forms.SaveFileDialog TheDialog =new System.Windows.Forms.SaveFileDialog();

			// The dialog starts in the relative .\DataBackup when nothing is remembered or the
			// remembered path has no folder part; otherwise it starts in the remembered folder.
			if (BackupFileName == "")
			{
				TheDialog.InitialDirectory=".\\DataBackup";
			}
			else
			{
				string BackupDirectoryName = ClassLibraryCommon.ClassData.GetFilePath(BackupFileName);
				if (BackupDirectoryName == "")
				{
					TheDialog.InitialDirectory=".\\DataBackup";
				}
				else
				{
					TheDialog.InitialDirectory=BackupDirectoryName;
				}
			}
			TheDialog.FileName=FileName;
			TheDialog.Filter="mdb files (*.mdb)|*.mdb|All files (*.*)|*.*";
			TheDialog.FilterIndex = 1;
			// Restores the process's current directory after the dialog closes, which keeps the
			// relative ModelFileName resolvable in Backup.
			TheDialog.RestoreDirectory = true;
			// Allows a new name to be typed in; existing files are handled by Backup's overwrite
			// prompt.
			TheDialog.CheckFileExists=false;

			// Cancelling returns "", which buttonOK_Click treats as abort.
			if (TheDialog.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
			{
				FileName=TheDialog.FileName;
			}
			else
			{
				FileName="";
			}

			return FileName;
		}

		private void buttonCancel_Click(object sender, System.EventArgs e)
		{
            Close();
		}

		private bool DatabaseBackup(string FileName, int BackupMode)
		{
			bool Result = false;

			//--------------------------------------------------

			string DBPWD = ClassLibraryCommon.ClassData.GetDBPWD();
			// Builds a Jet OLE DB connection to the new file using the password from GetDBPWD, and
			// stores it in the field for all later steps.
			LocalConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data source=" + FileName + ";Jet OLEDB:Database Password=" + DBPWD;

			//--------------------------------------------------

			string ErrorInfo = "";
			bool ErrorExist = false;

			// 初始化备份信息
			ClassLibraryCommon.ClassWaitMessage WaitMessage = new ClassLibraryCommon.ClassWaitMessage("正在准备备份，请稍候");
			WaitMessage.Show();

			// Load prepares the table list for the mode; RowCount is the number of tables to copy,
			// not the number of data rows.
			if (FormMain.Backup.Load(BackupMode, ref ErrorInfo) == true)
			{
				int iCount = FormMain.Backup.RowCount;

				if (iCount > 0)
				{
					bool DisplayWindow = true;
					FormProcessBar ProcessBar = new FormProcessBar("正在备份，请稍候......");
					ProcessBar.Show();
					ProcessBar.Refresh();

					//--------------------------------------------------
					int[] RowCountList = new int[iCount];
					int[] Percent = new int[iCount];
					//--------------------------------------------------

					int Value_Count=0;
					for (int i=0; i<iCount; i++)
					{
						// The first pass counts each table's rows, read by name from column 表名, to
						// weight the progress bar; a non-empty ErrorInfo marks failure and stops
						// the loop.
						RowCountList[i] = FormMain.Backup.GetTableRowCount(FormMain.Backup.TableNameListDS.Tables[0].Rows[i]["表名"].ToString(), ref ErrorInfo);
						Value_Count = Value_Count + RowCountList[i];

						// 如果出错
						if (ErrorInfo != "")
						{
							if (DisplayWindow == true)
							{
								ProcessBar.Close();
								DisplayWindow = false;
							}
							WaitMessage.Hide();
							MessageBox.Show(this, ErrorInfo+"准备备份数据失败", "备份失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
							ErrorExist = true;
							break;
						}
					}
					WaitMessage.Hide();

					//--------------------------------------------------

					if (ErrorExist == false)
					{
						//--------------------------------------------------
						for (int i=0; i<iCount; i++)
						{
							// Each table's share is its row count weighted against the total. For
							// example, 50, 30 and 20 rows give 50, 30 and 20; three tables of 1
							// row give 33 each, summing to 99, which SetProcessBar(100) later
							// completes. A zero total yields 0 instead of dividing by zero.
							Percent[i] = Value_Count > 0 ? RowCountList[i]*100/Value_Count : 0;
						}
						//--------------------------------------------------
						int ProcessCount = 0;
						for (int i=0; i<iCount; i++)
						{
							string TableName = FormMain.Backup.TableNameListDS.Tables[0].Rows[i]["表名"].ToString();
							
							tableNameForDebug = TableName;

							ProcessBar.SetTableName("正在备份 "+TableName);

							//--------------------------------------------------

							System.Data.DataSet RemoteDataSet = new System.Data.DataSet();
							// For each table, the remote rows are loaded, an adapter is opened on
							// the same-named local table, each row is transferred, and then the
							// rows are written.
							if (FormMain.Backup.LoadRemoteDS(TableName, ref RemoteDataSet, ref ErrorInfo) == true)
							{
								//--------------------------------------------------
								System.Data.OleDb.OleDbDataAdapter LocalDataAdapter = new System.Data.OleDb.OleDbDataAdapter();
								System.Data.DataSet LocalDataSet = new System.Data.DataSet();

								if (FormMain.Backup.SetLocalDS(LocalConnectionString, TableName, ref LocalDataAdapter, ref LocalDataSet, ref ErrorInfo) == true)
								{
									for (int k=0; k<RemoteDataSet.Tables[0].Rows.Count; k++)
									{
										FormMain.Backup.TransData(RemoteDataSet, k, ref LocalDataSet);
									}
									// Writes the transferred rows into the backup file through the
									// adapter that SetLocalDS prepared.
									LocalDataAdapter.Update(LocalDataSet);

									ProcessCount = ProcessCount + Percent[i];
									ProcessBar.SetProcessBar(ProcessCount);
								}
								else
								{
									if (DisplayWindow == true)
									{
										ProcessBar.Close();
										DisplayWindow = false;
									}
									ErrorInfo = ErrorInfo + "错误代码：0503172012。准备本地数据失败。\n" + TableName + "\n";
									MessageBox.Show(this, ErrorInfo, "备份失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
									ErrorExist = true;
									break;
								}
							}
							else
							{
								if (DisplayWindow == true)
								{
									ProcessBar.Close();
									DisplayWindow = false;
								}
                                ErrorInfo = ErrorInfo + "错误代码：0503172008。装载数据失败。\n";
								MessageBox.Show(this, ErrorInfo, "备份失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
								ErrorExist = true;
								break;
							}
						}
					}

					// The version is stamped only after every table was copied without error.
					if (ErrorExist == false)
					{
						// 设置版本号
						if (SetBackupVersion(LocalConnectionString) == true)
						{
							Result = true;
							ProcessBar.SetProcessBar(100);
						}
						else
						{
							if (DisplayWindow == true)
							{
								ProcessBar.Close();
								DisplayWindow = false;
							}
							MessageBox.Show(this, "最后设置备份信息失败。", "备份失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
						}
					}

					//--------------------------------------------------

					if (DisplayWindow == true)
					{
						ProcessBar.Close();
						DisplayWindow = false;
					}
				}
				else
				{
					// With no tables, nothing is copied and SetBackupVersion is skipped, yet the
					// backup counts as successful and MarkBackupMode below still runs.
					Result = true;
				}
			}
			else
			{
				WaitMessage.Hide();
				MessageBox.Show(this, "初始化备份信息失败", "备份失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			}

			WaitMessage.Hide();

			// The mode is written last and only on success; if it fails, the result becomes false,
			// so Backup deletes the file.
			if (Result == true && !MarkBackupMode(LocalConnectionString, BackupMode))
			{
				MessageBox.Show(this, "备份失败。\n请您检查目标磁盘是否有充足的容量。\n您可以再试一次。\n", "备份失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				Result = false;
			}

			return Result;
		}

		private bool MarkBackupMode(string LocalConnectionString, int BackupMode)
		{
			bool Result = false;
			try
			{
				// Inserts 0 or 1 into table 备份模式 of the backup file; any exception makes the
				// method return false.
				string SQLQuery = "INSERT INTO 备份模式 ( 备份模式 ) VALUES ( " + BackupMode + " )";
				System.Data.OleDb.OleDbConnection LocalConnection = new System.Data.OleDb.OleDbConnection(LocalConnectionString);
				System.Data.OleDb.OleDbCommand LocalCommand = new System.Data.OleDb.OleDbCommand(SQLQuery, LocalConnection);
				LocalCommand.Connection.Open();
				LocalCommand.ExecuteNonQuery();
				LocalCommand.Connection.Close();
				Result = true;
			}
			catch{}
			return Result;
		}

		private bool SetBackupVersion(string LocalConnectionString)
		{
			// Stamps FormMain.BackupVersion into the backup file through the shared connection
			// string.
			return FormMain.Backup.SetBackupVersion(LocalConnectionString, FormMain.BackupVersion);
		}
	}
}
