/*
 * Backs up the ledger into a local .MDB file chosen by the user. On load the last backup path is
 * read from the application config and shown in the text box. OK checks the name against the model
 * file and the user's own database, asks before replacing an existing target, then copies the
 * model file to the target. DatabaseBackup then walks the table list held by FormMain.Backup: for
 * each table it loads the remote rows, copies them into a local dataset, and writes them back
 * through an OleDb adapter. Two progress bars track rows within a table and progress across
 * tables. The path is saved to config only after a successful run.
 */
namespace WindowsApplicationMain.File
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;
	using System.Data;
	using System.IO;
	using ClassLibraryUserInfo;
	using ClassLibraryCommon;

	/// <summary>
	/// 账簿备份对话框
	/// </summary>
	public class FormBackup : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;

		#region 私有字段

		/// <summary>
		/// Relative name of the template database copied to each backup target; it resolves against
		/// the current directory, and any target whose short name matches it is refused.
		/// </summary>
		string ModelFileName = "LocalBackupModel.MDB";
		#endregion

		private System.Windows.Forms.Label labelRows;
		private System.Windows.Forms.Label labelTableName;
		private System.Windows.Forms.Label labelSubScale;
		private System.Windows.Forms.Label labelMainScale;
		private System.Windows.Forms.ProgressBar progressBarDetail;
		private System.Windows.Forms.ProgressBar progressBarMain;
		private System.Windows.Forms.Button buttonBrows;
		private System.Windows.Forms.Button buttonCancel;
		private System.Windows.Forms.Button buttonOK;
		private System.Windows.Forms.TextBox textBoxFileName;
		private System.Windows.Forms.Label label1;
		/// <summary>
		/// Target path shared by the load, browse and OK handlers; it comes from config, the file
		/// dialog or the text box, and is normalized in buttonOK_Click before use.
		/// </summary>
		private string FileName;
		#region 构造和析构

		public FormBackup()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#endregion

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormBackup));
            this.labelRows = new System.Windows.Forms.Label();
            this.labelTableName = new System.Windows.Forms.Label();
            this.labelSubScale = new System.Windows.Forms.Label();
            this.labelMainScale = new System.Windows.Forms.Label();
            this.progressBarDetail = new System.Windows.Forms.ProgressBar();
            this.progressBarMain = new System.Windows.Forms.ProgressBar();
            this.buttonBrows = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonOK = new System.Windows.Forms.Button();
            this.textBoxFileName = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // labelRows
            // 
            this.labelRows.Location = new System.Drawing.Point(24, 143);
            this.labelRows.Name = "labelRows";
            this.labelRows.Size = new System.Drawing.Size(320, 23);
            this.labelRows.TabIndex = 21;
            this.labelRows.Text = "正在备份的行";
            this.labelRows.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelTableName
            // 
            this.labelTableName.Location = new System.Drawing.Point(24, 79);
            this.labelTableName.Name = "labelTableName";
            this.labelTableName.Size = new System.Drawing.Size(320, 23);
            this.labelTableName.TabIndex = 20;
            this.labelTableName.Text = "正在备份的表";
            this.labelTableName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelSubScale
            // 
            this.labelSubScale.Location = new System.Drawing.Point(352, 167);
            this.labelSubScale.Name = "labelSubScale";
            this.labelSubScale.Size = new System.Drawing.Size(32, 23);
            this.labelSubScale.TabIndex = 19;
            this.labelSubScale.Text = "0%";
            this.labelSubScale.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelMainScale
            // 
            this.labelMainScale.Location = new System.Drawing.Point(352, 103);
            this.labelMainScale.Name = "labelMainScale";
            this.labelMainScale.Size = new System.Drawing.Size(32, 23);
            this.labelMainScale.TabIndex = 18;
            this.labelMainScale.Text = "0%";
            this.labelMainScale.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // progressBarDetail
            // 
            this.progressBarDetail.Location = new System.Drawing.Point(24, 167);
            this.progressBarDetail.Name = "progressBarDetail";
            this.progressBarDetail.Size = new System.Drawing.Size(320, 23);
            this.progressBarDetail.TabIndex = 17;
            // 
            // progressBarMain
            // 
            this.progressBarMain.Location = new System.Drawing.Point(24, 103);
            this.progressBarMain.Name = "progressBarMain";
            this.progressBarMain.Size = new System.Drawing.Size(320, 23);
            this.progressBarMain.TabIndex = 16;
            // 
            // buttonBrows
            // 
            this.buttonBrows.Location = new System.Drawing.Point(344, 15);
            this.buttonBrows.Name = "buttonBrows";
            this.buttonBrows.Size = new System.Drawing.Size(48, 23);
            this.buttonBrows.TabIndex = 15;
            this.buttonBrows.Text = "浏览";
            this.buttonBrows.Click += new System.EventHandler(this.buttonBrows_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(240, 207);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 14;
            this.buttonCancel.Text = "取消";
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // buttonOK
            // 
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonOK.Location = new System.Drawing.Point(96, 207);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.TabIndex = 13;
            this.buttonOK.Text = "确定";
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // textBoxFileName
            // 
            this.textBoxFileName.Location = new System.Drawing.Point(24, 47);
            this.textBoxFileName.Name = "textBoxFileName";
            this.textBoxFileName.Size = new System.Drawing.Size(368, 21);
            this.textBoxFileName.TabIndex = 12;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(16, 23);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(112, 23);
            this.label1.TabIndex = 11;
            this.label1.Text = "备份到本地文件：";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // FormBackup
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(408, 245);
            this.Controls.Add(this.labelRows);
            this.Controls.Add(this.labelTableName);
            this.Controls.Add(this.labelSubScale);
            this.Controls.Add(this.labelMainScale);
            this.Controls.Add(this.progressBarDetail);
            this.Controls.Add(this.progressBarMain);
            this.Controls.Add(this.buttonBrows);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.textBoxFileName);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormBackup";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "账簿备份";
            this.Load += new System.EventHandler(this.FormBackup_Load);
            this.Activated += new System.EventHandler(this.FormBackup_Activated);
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion

		/// <summary>
		/// 窗体加载时读取上次的备份文件名
		/// </summary>
		private void FormBackup_Load(object sender, System.EventArgs e)
		{
			//设置为中文输入法
			ClassInterface.SetImeToHangul(this.Controls);
			string ErrorString="";
			// ErrorString is not checked here; the text box simply shows whatever FileName holds
			// after the read.
			ClassXML.Read(FormMain.AppConfigFileName,"LastBackupFileName",ref FileName,ref ErrorString);
			this.textBoxFileName.Text =FileName;
		}

		/// <summary>
		/// FileName and the text box change only when the user confirms the dialog; cancelling
		/// leaves both as they were.
		/// </summary>
		private void buttonBrows_Click(object sender, System.EventArgs e)
		{
			OpenFileDialog openFileDialog=new OpenFileDialog();
			openFileDialog.InitialDirectory=@".\DataBackup";
			openFileDialog.Filter="mdb files (*.mdb)|*.mdb|All files (*.*)|*.*";
			openFileDialog.FilterIndex=1;
			// Puts the current directory back after the dialog, so the relative ModelFileName and
			// the .\DataBackup path still resolve the same way.
			openFileDialog.RestoreDirectory=true;
			// The backup creates the target file, so the user must be able to name a file that
			// does not exist yet.
			openFileDialog.CheckFileExists=false;
			if(openFileDialog.ShowDialog(this)== DialogResult.OK)
			{
				FileName=openFileDialog.FileName;
				this.textBoxFileName.Text =FileName;
			}
		}

		private void buttonCancel_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		private void buttonOK_Click(object sender, System.EventArgs e)
		{
			try
			{
				ClassUserInfo UserInfo=new ClassUserInfo(FormMain.SystemParameter.UserInfoString);
				// The user's own database is named after the user ID, so ID 7 gives "7.MDB". Both
				// refused names are compared by short name only, after ToUpper on each side, so
				// "D:\x\localbackupmodel.mdb" is refused wherever it sits.
				string UserIDFileName=UserInfo.UserID+".MDB";
				// The text box is read again here, so a path typed after browsing takes precedence
				// over the browse result.
				FileName=this.textBoxFileName.Text;
				//修正扩展文件名
				FileName=ClassData.FixExternFileName(FileName);
				//只取文件名
				string ShortFileName=ClassData.GetShortFileName(FileName);
				//如果目标文件是本地模型文件，不允许备份，因为这会毁坏本地模型文件
				if(ShortFileName.ToUpper()!=ModelFileName.ToUpper()
					&&ShortFileName.ToUpper()!=UserIDFileName.ToUpper())
				{
					bool FileExist=false;
					if(File.Exists(FileName))
					{
						if(MessageBox.Show(this,"备份目标文件已经存在，是否覆盖？","请确认",MessageBoxButtons.YesNo,MessageBoxIcon.Information)==DialogResult.Yes)
						{
							// The old target is removed before the model file is copied in its
							// place.
							File.Delete(FileName);
							this.Refresh();
						}
						else
						{
							// The user declined to overwrite, so nothing further happens and the
							// dialog stays open.
							FileExist=true;
						}
					}
					if(!FileExist)
					{
						// Lays down the model file as the empty target that DatabaseBackup fills.
						// It runs after any overwrite delete, because File.Copy without overwrite
						// throws when the target exists.
						File.Copy(ModelFileName,FileName);
						//锁定按钮
						this.buttonBrows.Enabled =false;
						// Inputs stay locked while the backup runs, so the user cannot start a
						// second run or close the dialog midway.
						this.buttonCancel.Enabled =false;
						this.buttonOK.Enabled =false;
						this.textBoxFileName.Enabled =false;
						// DatabaseBackup shows its own message box for the step that failed before
						// returning false, so a failed run shows two messages.
						if(DatabaseBackup(FileName))
						{
							string ErrorString="";
							// The file name is remembered only after a successful backup.
							ClassXML.Write(FormMain.AppConfigFileName,"LastBackupFileName",FileName,ref ErrorString);
							MessageBox.Show(this,"备份账簿成功。\n您可以将备份下来的文件复制到其它存储介质上，以便妥善保存。\n","备份完成",MessageBoxButtons.OK,MessageBoxIcon.Information);
							this.Close();
						}
						else
						{
							//解除按钮锁定
							this.buttonBrows.Enabled =true;
							this.buttonCancel.Enabled =true;
							this.buttonOK.Enabled =true;
							this.textBoxFileName.Enabled =true;
							MessageBox.Show(this,"备份账簿失败。\n请您检查目标磁盘是否有充足的容量，并确认没有写保护。\n您可以再试一次。\n","备份失败",MessageBoxButtons.OK,MessageBoxIcon.Information);
						}
					}
				}
				else
				{
					MessageBox.Show(this,"文件名无效。\n您选取或输入的文件名与某一系统文件名重复。\n请您重新选择或输入文件名。\n","文件名无效",MessageBoxButtons.OK,MessageBoxIcon.Information);
				}
			}
			catch
			{
				//解除按钮锁定
				this.buttonBrows.Enabled =true;
				this.buttonCancel.Enabled =true;
				this.buttonOK.Enabled =true;
				this.textBoxFileName.Enabled =true;
				// Any exception, including one from the delete or File.Copy, ends up here. The
				// handler unlocks the inputs and selects the path so the user can correct it.
				MessageBox.Show(this,"备份账簿失败。\n请您检查目标磁盘是否有充足的容量，并确认没有写保护。\n您可以再试一次。\n","备份失败",MessageBoxButtons.OK,MessageBoxIcon.Information);
				this.textBoxFileName.SelectAll();
				this.textBoxFileName.Focus();
			}
		}

		#region 一般函数
		/// <summary>
		/// 数据库备份
		/// </summary>
		/// <param name="FileName">备份文件名</param>
		/// <returns></returns>
		private bool DatabaseBackup(string FileName)
		{
			// Result becomes true only if every listed table copies without error, or if the list
			// is empty.
			bool Result=false;
			string ErrorString="";
			bool ErrorFlag=false;
			//加载备份信息
			if(FormMain.Backup.Load(0,ref ErrorString))
			{
				// RowCount is used as the number of tables to back up. Each index n also selects a
				// row of TableNameListDS.Tables[0], whose "表名" column gives the table name.
				int TableCount=FormMain.Backup.RowCount;
				if(TableCount>0)
				{
					int[] TableRows=new int[TableCount];
					int[] RowPercent=new int[TableCount];
					int AllRows=0;
					for(int n=0;n<TableCount;n++)
					{
						//加载每一张表的总行数
						TableRows[n]=FormMain.Backup.GetTableRowCount(FormMain.Backup.TableNameListDS.Tables[0].Rows[n]["表名"].ToString(),ref ErrorString);
						// The row count is added before ErrorString is checked. ErrorString is not
						// cleared inside the loop, so any error text stops the counting at that
						// table.
						AllRows+=TableRows[n];
						//有加载数据总行数失败
						if(ErrorString!="")
						{
							MessageBox.Show(this,ErrorString+"准备备份数据失败","备份失败",MessageBoxButtons.OK,MessageBoxIcon.Information);
							ErrorFlag=true;
							break;
						}
					}
					//没有发生错误
					if(ErrorFlag==false)
					{
						//每张表的进度分配
						for(int n=0;n<TableCount;n++)
						{
							// Each table's share of the main bar is its fraction of all rows.
							// Integer division truncates, so the shares can add up to less than
							// 100: three tables of 1 row give 33 each, 99 in total. The final step
							// sets the bar to 100.
							RowPercent[n]=AllRows>0?TableRows[n]*100/AllRows:0;
						}
						//开始准备数据
						for(int n=0;n<TableCount;n++)
						{
							//显示进度
							this.labelTableName.Text ="正在备份"+FormMain.Backup.TableNameListDS.Tables[0].Rows[n]["表名"].ToString();
							// The copy runs on the UI thread without pumping messages, so labels
							// need an explicit Refresh to repaint.
							this.labelTableName.Refresh();
							this.labelRows.Text ="正在准备...";
							this.labelRows.Refresh();
							//加载远程数据
							DataSet RemoteDS=new DataSet();
							// The remote rows for this table go into a fresh DataSet; the row loop
							// below reads them from Tables[0].
							if(FormMain.Backup.LoadRemoteDS(FormMain.Backup.TableNameListDS.Tables[0].Rows[n]["表名"].ToString(),ref RemoteDS,ref ErrorString))
							{
								//准备本地数据
								System.Data.OleDb.OleDbDataAdapter LocalDA=new System.Data.OleDb.OleDbDataAdapter();
								DataSet LocalDS=new DataSet();
								// SetLocalDS fills LocalDA and LocalDS for the same table on the
								// local connection, and that adapter later writes the copied rows.
								if(FormMain.Backup.SetLocalDS(FormMain.LocalConnectionString,FormMain.Backup.TableNameListDS.Tables[0].Rows[n]["表名"].ToString(),ref LocalDA,ref LocalDS,ref ErrorString))
								{
									//一行一行转移数据
									for(int m=0;m<RemoteDS.Tables[0].Rows.Count;m++)
									{
										//转移数据
										FormMain.Backup.TransData(RemoteDS,m,ref LocalDS);
										//显示进度
										int DetailPercent=m*100/RemoteDS.Tables[0].Rows.Count;
										// m is zero-based, so with 4 rows the bar shows 0, 25, 50
										// and 75 during the loop. It reaches 100 only after the
										// loop.
										this.progressBarDetail.Value =DetailPercent;
										this.labelSubScale.Text =DetailPercent.ToString()+"%";
										this.labelSubScale.Refresh();
										this.labelRows.Text ="已经完成"+(m+1).ToString()+"行";
									}
									//写回本地
									LocalDA.Update(LocalDS);
									// All copied rows for the table are written in the single
									// Update call above, so this table's local data does not
									// change until then.
									this.progressBarDetail.Value =100;
									this.labelRows.Text ="已经全部完成";
									this.labelSubScale.Text ="100%";
									// Adds this table's truncated share, so the main bar grows
									// table by table.
									this.progressBarMain.Value +=RowPercent[n];
									// The label shows the running sum of truncated shares, so it
									// can stay below 100 until the final step.
									this.labelMainScale.Text =this.progressBarMain.Value.ToString()+"%";
									this.labelMainScale.Refresh();
								}
								else
								{
									// The failing step's text is added after whatever ErrorString
									// already holds. The break leaves the remaining tables
									// unprocessed and Result false.
									ErrorString+="错误代码：0503172012。准备本地数据失败。\n";
									MessageBox.Show(this,ErrorString,"备份失败",MessageBoxButtons.OK,MessageBoxIcon.Information);
									ErrorFlag=true;
									break;
								}
							}
							else
							{
								ErrorString+="错误代码：0503172008。装载数据失败。\n";
								MessageBox.Show(this,ErrorString,"备份失败",MessageBoxButtons.OK,MessageBoxIcon.Information);
								ErrorFlag=true;
								break;
							}
						}
					}
					//完成备份
					if(ErrorFlag==false)
					{
						// Reached only when no table failed; the labels show the finished state
						// before buttonOK_Click closes the form.
						Result=true;
						this.progressBarMain.Value =100;
						this.labelTableName.Text ="备份成功";
						this.labelMainScale.Text ="100%";
					}
				}
				//没有记录需要备份
				else
				{
					// With no tables listed, the copied model file is left as the backup and
					// counted as a success.
					Result=true;
				}
			}
			else
			{
				// Load failed, so Result stays false; the ErrorString it returned is not shown.
				MessageBox.Show(this,"初始化备份信息失败","备份失败",MessageBoxButtons.OK,MessageBoxIcon.Information);
			}
			return Result;
		}
		#endregion

		/// <summary>
		/// Subscribed in InitializeComponent, but the handler does nothing.
		/// </summary>
		private void FormBackup_Activated(object sender, System.EventArgs e)
		{
		
		}

	}
}
