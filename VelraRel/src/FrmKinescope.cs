/*
 * Runs a hidden recording window that reads up to ten recorder channel settings from an XML config
 * file. Each channel is registered and connected on one of ten ActiveX controls and recorded to
 * .avi files in rotating segments. The first Activated event builds the control array and calls
 * startKinescope, which fills kinescopes and arrayKinescopeInfo in matching index order and starts
 * both timers. timerCheck (5 s) starts recording on connected channels until all record, and
 * timerRec (60 s) closes segments, logs them, runs time- or capacity-based cleanup through
 * checkFile and opens new files. Other processes control its lifetime with WM_COPYDATA strings
 * handled in DefWndProc.
 */
using System;
using System.IO;
using System.Drawing;
using System.Windows.Forms;
using System.Collections;
using System.Data;

namespace VelraRel
{
	/// <summary>
	/// FrmKinescope 的摘要说明。
	/// </summary>
	public class FrmKinescope : System.Windows.Forms.Form
	{
		//引用计数
		private int intCount = 1;
        
		//本土应用程序的XML配置文件
		private string XMLFileName = "Application.Config.XML";
		//标识消息来自其他进程
		private const int WM_COPYDATA = 74;
		//判断第一次被激活，进行录像设备初始化
		private bool isFirstActived = false;
		//判断所有设备都开始录像时，做标记。
		private bool isAllRec = false;
		//录像设备个数
		private int totalKinescope = 0;
		//时间变量，判断报警时间。
		private int checkTick = 0;
		//初始化设备数组。
		private AxAxRemoteProj1.AxAxRemote[] devs;
		//实际录像设备数组
		private AxAxRemoteProj1.AxAxRemote[] kinescopes;
		//录像设备信息数组表
		private ArrayList arrayKinescopeInfo;
		//用来设置录像通道切换时间。
		private int recTick = 0;
		/// <summary>
		/// Interval is 5000 ms, so checkTick counts five-second steps; 20 ticks is about 100
		/// seconds.
		/// </summary>
		private System.Windows.Forms.Timer timerCheck;
		/// <summary>
		/// Interval is 60000 ms and each tick adds one to recTick, so recTick counts minutes and is
		/// compared directly with KinescopeTimeInterval, which is in minutes.
		/// </summary>
		private System.Windows.Forms.Timer timerRec;
		//录像通道1
		private AxAxRemoteProj1.AxAxRemote axAxRemote1;
		//录像通道2
		private AxAxRemoteProj1.AxAxRemote axAxRemote2;
		//录像通道3
		private AxAxRemoteProj1.AxAxRemote axAxRemote3;
		//录像通道4
		private AxAxRemoteProj1.AxAxRemote axAxRemote4;
		//录像通道5
		private AxAxRemoteProj1.AxAxRemote axAxRemote5;
		//录像通道6
		private AxAxRemoteProj1.AxAxRemote axAxRemote6;
		//录像通道7
		private AxAxRemoteProj1.AxAxRemote axAxRemote7;
		//录像通道8
		private AxAxRemoteProj1.AxAxRemote axAxRemote8;
		//录像通道9
		private AxAxRemoteProj1.AxAxRemote axAxRemote9;
		//录像通道10
		private AxAxRemoteProj1.AxAxRemote axAxRemote10;
		/// <summary>
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.IContainer components;

		public FrmKinescope()
		{
			//
			// Windows 窗体设计器支持所必需的
			//
			InitializeComponent();
			// The tenth control gets AddDev4 and then ClearDevs here, before the Activated handler
			// places it in devs[9] and configures it like the others.
			axAxRemote10.AddDev4(8,0,"zetd",-1,"生财宝演示店铺","admin","admin",1);
			axAxRemote10.ClearDevs();
		}

		/// <summary>
		/// 加载
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void FrmKinescope_Load(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// 重载此方法(用来接收其它进程发来的消息)
		/// </summary>
		/// <param name="m"></param>
		protected override void DefWndProc(ref System.Windows.Forms.Message m) 
		{
			// Collects error text from stopKinescope; in the "stop" branch it is appended to the
			// dialog caption, in the other branch it is not shown at all.
			string strErrorInfo = "";
			
			//1====示例程序【WM_COPYDATA====名称必须是这个，都是大写】进行进程间通讯
			if (m.Msg == WM_COPYDATA)
			{
				COPYDATASTRUCT cds;
                cds = new COPYDATASTRUCT();
				Type comType = cds.GetType(); 
				// lParam is marshalled into COPYDATASTRUCT and only its lpData string is examined;
				// any other string is ignored.
				cds = (COPYDATASTRUCT)m.GetLParam(comType);
				if (cds.lpData == "start")
				{
					// intCount starts at 1, so each "start" adds a holder; with one "start" the
					// count is 2 and two "stop" messages are needed before shutdown.
					intCount++;
				}
				else if (cds.lpData == "stop")
				{
					// Only reaching exactly zero closes the window; further "stop" messages drive
					// the count negative and never trigger another close.
					intCount--;
					//都释放了
					if (intCount == 0) 
					{	
						if(!stopKinescope(ref strErrorInfo))
						{
							MessageBox.Show("错误代码:0701261010. 关闭录像程序异常!","错误提示" + strErrorInfo,MessageBoxButtons.OK ,MessageBoxIcon.Asterisk ); 
						}
						Close();
					}
				}
				else if(cds.lpData == "stopImmediately")
				{//免事务性,以便优先级最高。
					// Ignores intCount entirely: recording stops and the window closes even if
					// other holders remain.
					if(!stopKinescope(ref strErrorInfo))
					{
						MessageBox.Show("错误代码:0701261011. 关闭录像程序异常!","错误提示" + strErrorInfo,MessageBoxButtons.OK ,MessageBoxIcon.Asterisk ); 
					}
					Close();
				}
			}
			else
			{
				// WM_COPYDATA is consumed above and never reaches the base handler; every other
				// message is passed on.
				base.DefWndProc(ref m);
			}
		}

		/// <summary>
		/// 初始化录像设备
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void FrmKinescope_Activated(object sender, System.EventArgs e)
		{
			// Runs on every activation so the window stays out of view; the device setup below
			// runs only once.
			Hide();
			string strErrorInfo = "";
			if (!isFirstActived)
			{
				// The flag is set before startKinescope so an activation raised while startup
				// shows a message box cannot start a second initialization.
				isFirstActived = true;
				//初始化设备数组。
				devs = new AxAxRemoteProj1.AxAxRemote[10];
				devs[0] = axAxRemote1;
				devs[1] = axAxRemote2;
				devs[2] = axAxRemote3;
				devs[3] = axAxRemote4;
				devs[4] = axAxRemote5;
				devs[5] = axAxRemote6;
				devs[6] = axAxRemote7;
				devs[7] = axAxRemote8;
				devs[8] = axAxRemote9;
				devs[9] = axAxRemote10;
				// On failure, any devices already connected are stopped before the error is shown
				// and the window closes.
				if (!startKinescope(ref strErrorInfo))
				{
					stopKinescope(ref strErrorInfo);
					MessageBox.Show("错误代码:0701261012. 启动录像程序异常!\n" + strErrorInfo,"错误提示",MessageBoxButtons.OK ,MessageBoxIcon.Asterisk );
					Close();
				}
			}
		}

		/// <summary>
		/// 启动录像程序
		/// </summary>
		/// <param name="errStr"></param>
		/// <returns></returns>
		private bool startKinescope(ref string errStr)
		{//true:成功,false失败
			// Only a failed read of TotalKinescope sets this to false; exceptions are reported and
			// cleaned up in the catch block, leaving iReturn as it was.
			bool iReturn = true;
			try
			{
                //临时字符串
				string strTemp = "";
				//读取配置节上的值
				if (ClassLibraryCommon.ClassXML.Read(XMLFileName,true,"TotalKinescope",ref strTemp ,ref errStr))
				{
					// A non-numeric value throws and lands in the catch block; zero or a negative
					// count skips all setup, leaves both timers stopped and still returns true.
					totalKinescope = int.Parse(strTemp); 
					//录像设备实际个数检查
					if (totalKinescope > 0) 
					{
						//初始化数组
						kinescopes = new AxAxRemoteProj1.AxAxRemote[totalKinescope];
						// Entry i here must stay aligned with kinescopes[i]; both timer handlers
						// look up a channel's settings by that shared index.
						arrayKinescopeInfo = new ArrayList();
						
						//读取录像设备信息
						for(int i=0;i<totalKinescope;i++)
						{
							KinescopeInfo kinescopeInfos = new KinescopeInfo();
							//临时整数
							int intTemp = i+1;

							//设备类型
							if(ClassLibraryCommon.ClassXML.Read(XMLFileName,true,"DevType" + intTemp.ToString() ,ref strTemp ,ref errStr)) 
							{
								// When a read fails the field keeps its default value; strTemp is
								// reused, so only the successful branch may copy it.
								kinescopeInfos.DevType = strTemp;
							}
							//录像类型
							if(ClassLibraryCommon.ClassXML.Read(XMLFileName,false,"KinescopeType" + intTemp.ToString() ,ref strTemp ,ref errStr)) 
							{
								kinescopeInfos.KinescopeType = strTemp;
							}
							//录像设备ID(默认为0)
							if(ClassLibraryCommon.ClassXML.Read(XMLFileName,false,"KinescopeID" + intTemp.ToString() ,ref strTemp ,ref errStr)) 
							{
								// The ID is passed through DataDecode before storage; remote
								// channels use it in place of an IP address.
								kinescopeInfos.KinescopeID = ClassLibraryCommon.ClassData.DataDecode(strTemp);
							}

							//录像设备通道名称
							if(ClassLibraryCommon.ClassXML.Read(XMLFileName,false,"KinescopeName" + intTemp.ToString() ,ref strTemp ,ref errStr)) 
							{
								kinescopeInfos.KinescopeName = strTemp;
							}

							//录像文件保存路径
							if(ClassLibraryCommon.ClassXML.Read(XMLFileName,false,"KinescopeSavePath" + intTemp.ToString() ,ref strTemp ,ref errStr)) 
							{
								kinescopeInfos.KinescopeSavePath = strTemp;
							}

							//录像通道切换时间(单位：分钟)
							if(ClassLibraryCommon.ClassXML.Read(XMLFileName,false,"KinescopeTimeInterval" + intTemp.ToString() ,ref strTemp ,ref errStr)) 
							{
								// Minutes between file switches, compared against recTick in
								// timerRec_Tick and used in the capacity reserve.
								kinescopeInfos.KinescopeTimeInterval = int.Parse(strTemp);
							}

							//录像保存维护类型
							if(ClassLibraryCommon.ClassXML.Read(XMLFileName,false,"KinescopeMaintenanceType" + intTemp.ToString() ,ref strTemp ,ref errStr)) 
							{
								kinescopeInfos.KinescopeMaintenanceType = strTemp;
							}

							//录像保存维护时间（维护类型为按时间维护设置此参数）
							if(ClassLibraryCommon.ClassXML.Read(XMLFileName,false,"KinescopeMaintenanceTime" + intTemp.ToString() ,ref strTemp ,ref errStr)) 
							{
								kinescopeInfos.KinescopeMaintenanceTime = int.Parse(strTemp);
							}
						
							//录像保存维护容量（维护类型为按容量维护设置此参数：容量单位：GB）
							if(ClassLibraryCommon.ClassXML.Read(XMLFileName,false,"KinescopeMaintenanceCapacity" + intTemp.ToString() ,ref strTemp ,ref errStr)) 
							{
								kinescopeInfos.KinescopeMaintenanceCapacity = int.Parse(strTemp);
							}

							//本地IP(默认为0)
							if(ClassLibraryCommon.ClassXML.Read(XMLFileName,false,"KinescopeLocalIP" + intTemp.ToString() ,ref strTemp ,ref errStr)) 
							{
								kinescopeInfos.KinescopeLocalIP = ClassLibraryCommon.ClassData.DataDecode(strTemp);								
							}

							//本地端口(默认为0)
							if(ClassLibraryCommon.ClassXML.Read(XMLFileName,false,"KinescopePort" + intTemp.ToString() ,ref strTemp ,ref errStr)) 
							{
								strTemp = ClassLibraryCommon.ClassData.DataDecode(strTemp);
								// The port text is decoded before parsing; a non-numeric result
								// throws and aborts startup through the catch block.
								kinescopeInfos.KinescopePort = int.Parse(strTemp);							
							}

							//设备用户名
							if(ClassLibraryCommon.ClassXML.Read(XMLFileName,false,"KinescopeAccount" + intTemp.ToString() ,ref strTemp ,ref errStr)) 
							{
								kinescopeInfos.KinescopeAccount = ClassLibraryCommon.ClassData.DataDecode(strTemp);
							}

							//设备密码
							if(ClassLibraryCommon.ClassXML.Read(XMLFileName,false,"KinescopePassword" + intTemp.ToString() ,ref strTemp ,ref errStr)) 
							{
								kinescopeInfos.KinescopePassword = ClassLibraryCommon.ClassData.DataDecode(strTemp);
							}
							
							//图像是否倒置
							if(ClassLibraryCommon.ClassXML.Read(XMLFileName,false,"KinescopeIsTurnImage" + intTemp.ToString() ,ref strTemp ,ref errStr)) 
							{
								kinescopeInfos.KinescopeIsTurnImage = strTemp;
							}

							//初始化各参数
							//通道切换起始算点(默认为0)
							kinescopeInfos.startTick = 0;
							//当前天(默认为当天)
							kinescopeInfos.currentDay = (byte)DateTime.Now.Day;
							//各录像数值信息表初始化
							kinescopeInfos.fileInfoDS = new DataSet();
							
							//添加到设备信息数组表
							arrayKinescopeInfo.Add(kinescopeInfos);
						}

		
						//添加录像设备
						for(int i=0;i<totalKinescope;i++)
						{
							// Binds config channel i to the fixed control in devs[i].
							kinescopes[i] = devs[i];
							KinescopeInfo kinescopeInfos;
							kinescopeInfos = (KinescopeInfo)arrayKinescopeInfo[i];

							// "本地" channels are added by KinescopeLocalIP and KinescopePort, "远程"
							// channels by KinescopeID with port 0; any other type adds no device,
							// yet ConnectAll and TurnImg are still applied.
							if (kinescopeInfos.KinescopeType=="本地") 
							{
								switch (kinescopeInfos.DevType) 
								{
									// A966, A968 and ES系列 differ from MS系列 and the default only in
									// the first AddDev4 argument.
									case "A966" :
									case "A968" :
									case "ES系列" :
										kinescopes[i].AddDev4(6,1,kinescopeInfos.KinescopeLocalIP,kinescopeInfos.KinescopePort,kinescopeInfos.KinescopeName,kinescopeInfos.KinescopeAccount,kinescopeInfos.KinescopePassword,1);
										break; 
									case "MS系列" :
										kinescopes[i].AddDev4(8,1,kinescopeInfos.KinescopeLocalIP,kinescopeInfos.KinescopePort,kinescopeInfos.KinescopeName,kinescopeInfos.KinescopeAccount,kinescopeInfos.KinescopePassword,1);
										break; 
									default:
										kinescopes[i].AddDev4(8,1,kinescopeInfos.KinescopeLocalIP,kinescopeInfos.KinescopePort,kinescopeInfos.KinescopeName,kinescopeInfos.KinescopeAccount,kinescopeInfos.KinescopePassword,1);
										break; 
								}
							} 
							else if (kinescopeInfos.KinescopeType=="远程") 
							{
								switch (kinescopeInfos.DevType) 
								{
									case "A966" :
									case "A968" :
									case "ES系列" :
										kinescopes[i].AddDev4(6,0,kinescopeInfos.KinescopeID,0,kinescopeInfos.KinescopeName,kinescopeInfos.KinescopeAccount,kinescopeInfos.KinescopePassword,1);
										break; 
									case "MS系列" :
										kinescopes[i].AddDev4(8,0,kinescopeInfos.KinescopeID,0,kinescopeInfos.KinescopeName,kinescopeInfos.KinescopeAccount,kinescopeInfos.KinescopePassword,1);
										break; 
									default:
										kinescopes[i].AddDev4(8,0,kinescopeInfos.KinescopeID,0,kinescopeInfos.KinescopeName,kinescopeInfos.KinescopeAccount,kinescopeInfos.KinescopePassword,1);
										break; 
								}
							}
							//连接各设备
							kinescopes[i].ConnectAll();
							//判断图像是否倒置
							if (((KinescopeInfo)arrayKinescopeInfo[i]).KinescopeIsTurnImage=="是") 
							{
								// Only the exact text "是" turns the image; any other value, or a
								// missing key, gives 0.
								kinescopes[i].TurnImg = 1;
							}
							else 
							{
								kinescopes[i].TurnImg = 0;
							}
						}

						//开始连接设备
						timerCheck.Start();
						// Timers start only after every channel has been added and connected;
						// recording itself begins on timerCheck ticks once devices report a
						// connection.
						timerRec.Start();
						iReturn = true;
					}
				}
				else
				{
					iReturn = false;
					// Appends to any text ClassXML.Read already put in errStr.
					errStr = errStr + "错误代码: 0701261134. 读取配置文件失败.";
				}
			}
			catch(Exception e)
			{
				MessageBox.Show("错误代码: 0701261842. 获取xml文件失败或初始化设备失败!\n" + errStr +e.ToString());
				// Disconnects whatever channels were set up before the exception.
				stopKinescope(ref errStr);
			}
			return(iReturn);
		}

		/// <summary>
		/// 关闭录像
		/// </summary>
		/// <param name="errStr"></param>
		/// <returns></returns>
		private bool stopKinescope(ref string errStr)
		{
			try
			{
				//关闭录像设备通道
				for(int i=0;i<totalKinescope;i++)
				{
					// StopRec is called only on channels whose IsRecing is 1, but every channel is
					// disconnected.
					if(kinescopes[i].IsRecing == (short) 1)
					{
						kinescopes[i].StopRec();
					}
					kinescopes[i].DisConnectAll();
				}
			}
			catch(Exception e)
			{
				// Errors are appended to errStr; the method returns true in every case.
				errStr = errStr + "错误代码: 0701261830. 关闭录像异常.\n" + e.ToString();
			}
			return true;
		}

		/// <summary>
		/// 设备监视
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void timerCheck_Tick(object sender, System.EventArgs e)
		{
			checkTick++;
			// Opens the alert form only on the 20th tick; since the timer stops once all channels
			// record, a fully recording set within the first 100 seconds means the alert never
			// opens.
			if (checkTick==20) //100秒
			{
				FrmAlert frmAlert = new FrmAlert(kinescopes,arrayKinescopeInfo);
				frmAlert.TopMost = true;
				frmAlert.Show();
			}
			//判断所有设备都开始录像就停止连接.
			if (!isAllRec) 
			{
				// Assumes all channels are recording and lets any channel that is not reset the
				// flag, so the timer stops one tick after a full pass finds every IsRecing equal
				// to 1.
				isAllRec = true;
				for (int i=0;i<totalKinescope;i++) 
				{
					// A channel starts recording only once its DevState equals 3; until then it is
					// retried on later ticks.
					if (kinescopes[i].IsRecing!=1) 
					{
						//设备连接成功
						if(kinescopes[i].DevState == 3)
						{
							//正在录像设备的参数
							KinescopeInfo kinescopeInfo;
							// startTick takes the current minute count so the channel's first
							// segment is measured from its own start, not from program start.
							kinescopeInfo = (KinescopeInfo)arrayKinescopeInfo[i];
							//开始录像设备时，记录该设备的起始时间
							kinescopeInfo.startTick = recTick;
							//创建录像文件夹
							if(checkFile(ref kinescopeInfo))
							{
								//录像文件名称=录像文件路径+录像设备通道名称+录像时间；
								kinescopeInfo.currentKinscopeFileName = kinescopeInfo.KinescopeSavePath + @"\" + kinescopeInfo.KinescopeName + DateTime.Now.ToString("yyyy-MM-dd(HH：mm)") + ".avi";
								//开始录像设备
								kinescopes[i].StartRec(kinescopeInfo.currentKinscopeFileName);
							}
							//重新记录各设备录像其他参数
							arrayKinescopeInfo.RemoveAt(i);
							// Writes the edited settings back at the same index so the other
							// handlers see the new file name and startTick.
							arrayKinescopeInfo.Insert(i,kinescopeInfo);
						}
						// Set even when StartRec was just called, so the next tick confirms
						// through IsRecing that recording really began.
						isAllRec = false;
					}
				}
			}
			else 
			{
				// All channels recorded on the previous pass, so monitoring ends for good.
				timerCheck.Stop();
			}
		}

		/// <summary>
		/// 判断录像文件是否合乎要求
		/// </summary>
		/// <param name="paraKinescope"></param>
		/// <returns></returns>
		private bool checkFile(ref KinescopeInfo paraKinescope)
		{
			// Returns false only when a missing save folder cannot be created; for an existing
			// folder it returns true even after deleting files.
			bool iReturn = true;
			// A newly created folder has nothing to clean, so maintenance is skipped and only an
			// empty file table is built.
			DirectoryInfo directoryInfo = new DirectoryInfo(paraKinescope.KinescopeSavePath);
			//判断该目录是否存在，如果不存在则先创建要求的文件夹.
			if (!directoryInfo.Exists)
			{
				try
				{
					directoryInfo.Create();
					// Guards against adding a second table, since all code reads Tables[0].
					if (paraKinescope.fileInfoDS.Tables.Count==0)
					{
						createDS(ref paraKinescope.fileInfoDS);
					}
					//录像保存文件夹
					paraKinescope.isCheckedFile = true;
				}
				catch(Exception ex)
				{
					MessageBox.Show(this,"错误代码：0702081154。\n" + paraKinescope.KinescopeSavePath + "\n保存路径创建失败。\n" + ex.ToString(),"提示信息",MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
					iReturn = false;
				}
			}
			else
			{
				//录像维护类型判断。
				if(paraKinescope.KinescopeMaintenanceType == "时间")
				{//按时间:
					// Any maintenance type other than "时间" or "容量" performs no cleanup and loads
					// no file table.
					checkFileTime(ref paraKinescope);
				}
				else if (paraKinescope.KinescopeMaintenanceType == "容量")
				{//按容量
					checkFileCapacity(ref paraKinescope);
				}
			}
			return(iReturn);
		}

		/// <summary>
		/// 判断维护
		/// </summary>
		/// <param name="paraKinescope"></param>
		private void checkFileTime(ref KinescopeInfo paraKinescope)
		{
			//第一次初始化DS时或当前天发生变化.
			if (paraKinescope.fileInfoDS.Tables.Count==0)
			{
				// First call scans the folder and prunes; later calls prune only when the day of
				// the month changes, so time maintenance runs about once a day.
				loadFileInfo(ref paraKinescope);
				processTimeMaintain(ref paraKinescope);
			}
			else if (paraKinescope.currentDay != (byte)DateTime.Now.Day) 
			{
				// Compares day of month only, so a change from 31 to 1 also counts as a new day.
				paraKinescope.currentDay = (byte)DateTime.Now.Day;
				processTimeMaintain(ref paraKinescope);
			}
		}

		/// <summary>
		/// 维护时间
		/// </summary>
		/// <param name="paraKinescope"></param>
		private void processTimeMaintain(ref KinescopeInfo paraKinescope)
		{
			byte fileDay;
			byte temp=0;
			// Starts at 0, which is never a day of the month, so the first row always counts as a
			// new day.
			byte lastFileDay=0;
			byte currentDay;
			//进行删除文件的开始行
			int intStartProcessRow;
			intStartProcessRow =-1;//表示没发生过

			currentDay= (byte)DateTime.Now.Day;
			//对ds带的数据进行按最后修改时间排序.
			DataRow[] newDataRow;
			// Newest files come first, so the day counter reaches the limit on the oldest days.
			newDataRow = paraKinescope.fileInfoDS.Tables[0].Select(null,"LastWritTime DESC");
			for (int i=0;i<newDataRow.Length;i++)
			{
				fileDay = (byte) DateTime.Parse(newDataRow[i]["LastWritTime"].ToString()).Day; 
				if(lastFileDay != fileDay)
				{
					lastFileDay = fileDay;
                    if(lastFileDay != currentDay)
					{//按时维护的天数自加.
						// Counts distinct days other than today; with KinescopeMaintenanceTime 2,
						// today the 10th and files from days 10, 9, 9, 8, 7, day 7 makes temp 3,
						// so row 4 and all older rows are deleted.
						temp++;
						if(temp > paraKinescope.KinescopeMaintenanceTime)
						{
							intStartProcessRow = i;
							break ;
						}
					}
				}
			}

			//进行删除文件.
			if (intStartProcessRow >0)
			{
				// Only files on disk are removed here; their rows stay in fileInfoDS and
				// totalFileLen is unchanged; each failed delete is skipped silently.
				for (int i=intStartProcessRow;i<newDataRow.Length;i++)
				{
					try
					{
						FileInfo objFile = new FileInfo(newDataRow[i]["FileName"].ToString());
						objFile.Delete();
					}
					catch{}
				}
			}
		}

		/// <summary>
		/// 判断文件是否超出设置的值的要求
		/// </summary>
		/// <param name="paraKinescope"></param>
		private void checkFileCapacity(ref KinescopeInfo paraKinescope)
		{
			//第一次初始化DS时.
			if (paraKinescope.fileInfoDS.Tables.Count==0)
			{
				// The first call builds the table and totalFileLen from files already in the
				// folder.
				loadFileInfo(ref paraKinescope);
			}
			
			//真正计算目录保存的大小.
			//判断文件容量是否超标.（1GB=1024M=1024000KB=1024000000Byte=1073741824Byte）文件平均最多20M=20971520Byte.
			if(paraKinescope.totalFileLen >= (((long)paraKinescope.KinescopeMaintenanceCapacity*1024*1024*1024) - 20971520L * paraKinescope.KinescopeTimeInterval ))
			{
				// Threshold is capacity minus 20 MB per minute of segment length; for 10 GB and 30
				// minutes: 10737418240 − 629145600 = 10108272640 bytes.
				processCapacityMaintain(ref paraKinescope);
			}
		}

		/// <summary>
		/// 维护容量
		/// </summary>
		/// <param name="paraKinescope"></param>
		private void processCapacityMaintain(ref KinescopeInfo paraKinescope)
		{
			long fileLen = 0;

			//DataSet临时参数
			DataRow[] newDataRow;
			// Oldest files first, so cleanup removes the earliest recordings.
			newDataRow = paraKinescope.fileInfoDS.Tables[0].Select(null,"LastWritTime ASC");
			for (int i=0;i<newDataRow.Length;i++)
			{
				// FileLen is stored as text in the table and parsed back here.
				fileLen = long.Parse(newDataRow[i]["FileLen"].ToString()); 
				try
				{
					FileInfo objFile = new FileInfo(newDataRow[i]["FileName"].ToString());
					objFile.Delete();
					paraKinescope.totalFileLen = paraKinescope.totalFileLen - fileLen;
					// Size and row are removed only after a successful delete; Select returned a
					// separate array, so removing table rows does not shift the loop's indexes.
					newDataRow[i].Table.Rows.Remove(newDataRow[i]);
				}
				catch{}

				//判断文件容量是否超标,如满足则用中断.其中为保证连续的视频,过一个时间切换设备,有能多占用20971520Byte * 通道时间间隔(以分为单位).
				if(paraKinescope.totalFileLen < (((long)paraKinescope.KinescopeMaintenanceCapacity*1024*1024*1024) - 20971520L * paraKinescope.KinescopeTimeInterval ))
				{
					// Stops as soon as usage falls below the threshold; if deletes keep failing,
					// the loop runs through every row.
					break;
				}
			}
		}

		/// <summary>
		/// 录像文件信息
		/// </summary>
		/// <param name="paraKinescope"></param>
		private void loadFileInfo(ref KinescopeInfo paraKinescope)
		{
			/*文件名以通道名称+录像时间区分
			 * 取最后一个\\之后的文件名,去掉录像时间部分后即为通道名称.
			 */
			DirectoryInfo directoryInfo = new DirectoryInfo(paraKinescope.KinescopeSavePath);

			//录像目录中文件ArrayList
			FileInfo[] fileArrayList = directoryInfo.GetFiles();
			int intPrefixFirstCharPos;
			int intPrefixLength;
			string strFilePrefix = paraKinescope.KinescopeName;

			//创建数据set
			createDS(ref paraKinescope.fileInfoDS);

			for(int i = 0;i<fileArrayList.Length ;i++)
			{
				//LastWriteTime用作判断
				//添加到列表中.
				intPrefixFirstCharPos = fileArrayList[i].FullName.LastIndexOf(@"\") + 1;
				if(intPrefixFirstCharPos >=0)
				{
					// Names end in a 21-character stamp "yyyy-MM-dd(HH：mm).avi", so the prefix is
					// the name minus those 21 characters; a channel "Door" gives a 4-character
					// prefix "Door".
					intPrefixLength = fileArrayList[i].FullName.Length - 21 - intPrefixFirstCharPos;
					if ( intPrefixLength >= 1)
					{
						strFilePrefix = fileArrayList[i].FullName.Substring(intPrefixFirstCharPos,intPrefixLength);
						//如果文件名前缀相等
						if (strFilePrefix==paraKinescope.KinescopeName)
						{
							DataRow dataRow = paraKinescope.fileInfoDS.Tables[0].NewRow();
							dataRow["FileName"] = fileArrayList[i].FullName;
							dataRow["FileLen"] = fileArrayList[i].Length.ToString();
							dataRow["LastWritTime"] = fileArrayList[i].LastWriteTime;
							paraKinescope.fileInfoDS.Tables[0].Rows.Add(dataRow);
							// Only files whose prefix matches this channel's name are listed and
							// counted toward totalFileLen.
							paraKinescope.totalFileLen = paraKinescope.totalFileLen + fileArrayList[i].Length;
						}
					}
				}
			}
		}
	
		/// <summary>
		/// 创建文件数据DS
		/// </summary>
		/// <param name="paraDS"></param>
		private void createDS(ref DataSet paraDS)
		{
			//一个DS.
			DataTable dataTable = new DataTable();
			//构建表结构
			//文件
			dataTable.Columns.Add("FileName",Type.GetType("System.String"));
			//大小
			dataTable.Columns.Add("FileLen",Type.GetType("System.String"));
			//修改时间
			dataTable.Columns.Add("LastWritTime",Type.GetType("System.DateTime"));
			// Callers rely on this table's column names; FileLen is a string column and
			// LastWritTime a DateTime column used for sorting.
			paraDS.Tables.Add(dataTable);
		}	

		/// <summary>
		/// 通道切换控制
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void timerRec_Tick(object sender, System.EventArgs e)
		{
			recTick++;
			// Stopping the timer keeps another tick from running while this one works, for example
			// while checkFile shows a message box; it restarts at the end.
			timerRec.Stop();
			for (int i=0;i<totalKinescope;i++) 
			{
				//判断正在录像状态
				if(kinescopes[i].IsRecing == 1)
				{
					//录像设备的参数
					KinescopeInfo kinescopeInfo;
					// With KinescopeTimeInterval 30 and startTick 5, the segment is closed when
					// recTick reaches 35.
					kinescopeInfo = (KinescopeInfo)arrayKinescopeInfo[i];

					//判断该设备是否已经录够了切换时间
					if(recTick - kinescopeInfo.startTick >= kinescopeInfo.KinescopeTimeInterval)
					{
						//重置一下开始录像时间
						kinescopeInfo.startTick = recTick;
						//停止正在录像的文件
						kinescopes[i].StopRec();
						//刚录完的文件名称
						FileInfo fileInfo;
						fileInfo =new FileInfo(kinescopeInfo.currentKinscopeFileName);
						DataRow dataRow = kinescopeInfo.fileInfoDS.Tables[0].NewRow();
						dataRow["FileName"] = fileInfo.FullName;
						dataRow["FileLen"] = fileInfo.Length.ToString();
						dataRow["LastWritTime"] = fileInfo.LastWriteTime;
						kinescopeInfo.totalFileLen = kinescopeInfo.totalFileLen + fileInfo.Length;
						// The finished file is added to the table and totalFileLen before
						// checkFile, so capacity maintenance counts it.
						kinescopeInfo.fileInfoDS.Tables[0].Rows.Add(dataRow);

						//判断是否删除
						if(checkFile(ref kinescopeInfo))
						{
							//当前文件名称
							kinescopeInfo.currentKinscopeFileName = kinescopeInfo.KinescopeSavePath + @"\" + kinescopeInfo.KinescopeName + DateTime.Now.ToString("yyyy-MM-dd(HH：mm)") + ".avi";
							//开始录像新的文件
							kinescopes[i].StartRec(kinescopeInfo.currentKinscopeFileName);
						}
						//重新记录各设备录像其他参数
						arrayKinescopeInfo.RemoveAt(i);
						// Writes the updated startTick, file name and totals back at the channel's
						// index.
						arrayKinescopeInfo.Insert(i,kinescopeInfo);

					}
				}
			}
			// Restarted only after all channels are processed, so the next tick follows a full
			// minute later.
			timerRec.Start();
		}

		/// <summary>
		/// components owns the two timers, so disposing it stops them along with the form.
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
		#region Windows 窗体设计器生成的代码
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmKinescope));
			this.timerCheck = new System.Windows.Forms.Timer(this.components);
			this.timerRec = new System.Windows.Forms.Timer(this.components);
			this.axAxRemote1 = new AxAxRemoteProj1.AxAxRemote();
			this.axAxRemote2 = new AxAxRemoteProj1.AxAxRemote();
			this.axAxRemote3 = new AxAxRemoteProj1.AxAxRemote();
			this.axAxRemote4 = new AxAxRemoteProj1.AxAxRemote();
			this.axAxRemote5 = new AxAxRemoteProj1.AxAxRemote();
			this.axAxRemote6 = new AxAxRemoteProj1.AxAxRemote();
			this.axAxRemote7 = new AxAxRemoteProj1.AxAxRemote();
			this.axAxRemote8 = new AxAxRemoteProj1.AxAxRemote();
			this.axAxRemote9 = new AxAxRemoteProj1.AxAxRemote();
			this.axAxRemote10 = new AxAxRemoteProj1.AxAxRemote();
			((System.ComponentModel.ISupportInitialize)(this.axAxRemote1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.axAxRemote2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.axAxRemote3)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.axAxRemote4)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.axAxRemote5)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.axAxRemote6)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.axAxRemote7)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.axAxRemote8)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.axAxRemote9)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.axAxRemote10)).BeginInit();
			this.SuspendLayout();
			// 
			// timerCheck
			// 
			this.timerCheck.Interval = 5000;
			this.timerCheck.Tick += new System.EventHandler(this.timerCheck_Tick);
			// 
			// timerRec
			// 
			this.timerRec.Interval = 60000;
			this.timerRec.Tick += new System.EventHandler(this.timerRec_Tick);
			// 
			// axAxRemote1
			// 
			this.axAxRemote1.Location = new System.Drawing.Point(12, 12);
			this.axAxRemote1.Name = "axAxRemote1";
			this.axAxRemote1.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("axAxRemote1.OcxState")));
			this.axAxRemote1.Size = new System.Drawing.Size(102, 95);
			this.axAxRemote1.TabIndex = 16;
			// 
			// axAxRemote2
			// 
			this.axAxRemote2.Location = new System.Drawing.Point(135, 12);
			this.axAxRemote2.Name = "axAxRemote2";
			this.axAxRemote2.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("axAxRemote2.OcxState")));
			this.axAxRemote2.Size = new System.Drawing.Size(102, 95);
			this.axAxRemote2.TabIndex = 17;
			// 
			// axAxRemote3
			// 
			this.axAxRemote3.Location = new System.Drawing.Point(255, 12);
			this.axAxRemote3.Name = "axAxRemote3";
			this.axAxRemote3.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("axAxRemote3.OcxState")));
			this.axAxRemote3.Size = new System.Drawing.Size(102, 95);
			this.axAxRemote3.TabIndex = 18;
			// 
			// axAxRemote4
			// 
			this.axAxRemote4.Location = new System.Drawing.Point(374, 12);
			this.axAxRemote4.Name = "axAxRemote4";
			this.axAxRemote4.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("axAxRemote4.OcxState")));
			this.axAxRemote4.Size = new System.Drawing.Size(102, 95);
			this.axAxRemote4.TabIndex = 19;
			// 
			// axAxRemote5
			// 
			this.axAxRemote5.Location = new System.Drawing.Point(484, 12);
			this.axAxRemote5.Name = "axAxRemote5";
			this.axAxRemote5.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("axAxRemote5.OcxState")));
			this.axAxRemote5.Size = new System.Drawing.Size(102, 95);
			this.axAxRemote5.TabIndex = 20;
			// 
			// axAxRemote6
			// 
			this.axAxRemote6.Location = new System.Drawing.Point(12, 113);
			this.axAxRemote6.Name = "axAxRemote6";
			this.axAxRemote6.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("axAxRemote6.OcxState")));
			this.axAxRemote6.Size = new System.Drawing.Size(102, 95);
			this.axAxRemote6.TabIndex = 21;
			// 
			// axAxRemote7
			// 
			this.axAxRemote7.Location = new System.Drawing.Point(135, 113);
			this.axAxRemote7.Name = "axAxRemote7";
			this.axAxRemote7.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("axAxRemote7.OcxState")));
			this.axAxRemote7.Size = new System.Drawing.Size(102, 95);
			this.axAxRemote7.TabIndex = 22;
			// 
			// axAxRemote8
			// 
			this.axAxRemote8.Location = new System.Drawing.Point(255, 113);
			this.axAxRemote8.Name = "axAxRemote8";
			this.axAxRemote8.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("axAxRemote8.OcxState")));
			this.axAxRemote8.Size = new System.Drawing.Size(102, 95);
			this.axAxRemote8.TabIndex = 23;
			// 
			// axAxRemote9
			// 
			this.axAxRemote9.Location = new System.Drawing.Point(374, 113);
			this.axAxRemote9.Name = "axAxRemote9";
			this.axAxRemote9.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("axAxRemote9.OcxState")));
			this.axAxRemote9.Size = new System.Drawing.Size(102, 95);
			this.axAxRemote9.TabIndex = 24;
			// 
			// axAxRemote10
			// 
			this.axAxRemote10.Location = new System.Drawing.Point(484, 113);
			this.axAxRemote10.Name = "axAxRemote10";
			this.axAxRemote10.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("axAxRemote10.OcxState")));
			this.axAxRemote10.Size = new System.Drawing.Size(102, 95);
			this.axAxRemote10.TabIndex = 25;
			// 
			// FrmKinescope
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(157, 0);
			this.Controls.Add(this.axAxRemote10);
			this.Controls.Add(this.axAxRemote9);
			this.Controls.Add(this.axAxRemote8);
			this.Controls.Add(this.axAxRemote7);
			this.Controls.Add(this.axAxRemote6);
			this.Controls.Add(this.axAxRemote5);
			this.Controls.Add(this.axAxRemote4);
			this.Controls.Add(this.axAxRemote3);
			this.Controls.Add(this.axAxRemote2);
			this.Controls.Add(this.axAxRemote1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "FrmKinescope";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.Text = "录像窗体";
			this.WindowState = System.Windows.Forms.FormWindowState.Minimized;
			this.Activated += new System.EventHandler(this.FrmKinescope_Activated);
			this.Load += new System.EventHandler(this.FrmKinescope_Load);
			((System.ComponentModel.ISupportInitialize)(this.axAxRemote1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.axAxRemote2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.axAxRemote3)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.axAxRemote4)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.axAxRemote5)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.axAxRemote6)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.axAxRemote7)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.axAxRemote8)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.axAxRemote9)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.axAxRemote10)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
	}
}
