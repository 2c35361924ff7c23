/*
 * Holds one recording device's configuration plus its running recording state. Because it is a
 * struct, copying it copies every field, but fileInfoDS is a reference, so all copies share one
 * DataSet while changes to any other field stay in the copy.
 */
using System.Data;

namespace VelraRel
{
	/// <summary>
	/// 录像设备信息（值类型：修改后须重新放回设备信息数组表）
	/// </summary>
	public struct KinescopeInfo
	{
		public string DevType;
		public string KinescopeType;
		public string KinescopeID;
		public string KinescopeName;
		public string KinescopeSavePath;
		public int KinescopeTimeInterval;
		public string KinescopeMaintenanceType;
		public int KinescopeMaintenanceTime;
		public int KinescopeMaintenanceCapacity;
		public string KinescopeLocalIP;
		public int KinescopePort;
		public string KinescopeAccount;
		public string KinescopePassword;
		public string KinescopeIsTurnImage;
		//通道切换起始算点
		public int startTick;
		//当前天
		public byte currentDay;
		//录像文件信息表
		public DataSet fileInfoDS;
		//录像文件总大小
		public long totalFileLen;
		//当前录像文件名称
		public string currentKinscopeFileName;
		public bool isCheckedFile;
	}
}
