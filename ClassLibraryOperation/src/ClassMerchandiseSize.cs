/*
 * Keeps a client-side cache of merchandise sizes in MerchandiseSizeListDS and applies each change
 * to a web service before touching the cache. Load fills the dataset once and sets Loaded. Add,
 * Delete and Update call the service first and edit Tables[0] only when that call returns true, so
 * they rely on an earlier successful Load. RowCount is the shared bound that the fill, lookup,
 * delete and update loops scan, and Load, Add and Delete refresh it. Errors are reported by
 * appending coded text to the caller's ErrorMessage rather than by throwing.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Net; 

using ClassLibraryUserInfo;
using ClassLibraryOperation.MerchandiseSize;

namespace ClassLibraryOperation
{
	/********************
    * 项目名称:         植发系统
    * 类 名 称:         ClassMerchandiseSize
    * 说    明:         商品尺码管理
    * 编写日期:         2008.7.4
    * 修 改 人:	        无     
    * 修改日期:	        无
    * 版    本：        1.0.0.0
   *********************/
	public class ClassMerchandiseSize
    {
		private string ServerAddress = "";						//主机地址
		private string UserInfoString = "";						//用户信息

		/// <summary>
		/// Loop bound for every scan of Tables[0]; it stays 0 until Load succeeds, so FillComboBox
		/// then adds only its prompt.
		/// </summary>
		public int RowCount;										//数据集中行数
		/// <summary>
		/// Nothing here resets it once it is true, so later Load calls return the cached rows even
		/// after SetServerAddress or SetUserInfoString.
		/// </summary>
		public bool Loaded;											//指示数据是否已经加载
		public DataSet MerchandiseSizeListDS = new DataSet();	//用来存放商品尺码数据
    
		//建立类初始化参数 
		public ClassMerchandiseSize(ClassSystemParameter SystemParameter)
		{
			ServerAddress  = SystemParameter.ServerAddress;						//主机地址
			UserInfoString = SystemParameter.UserInfoString;						//用户信息
        }

		//允许外部程序设置UserInfoString
		public void SetUserInfoString(string UIS)
        {
			// Only later service calls see the new value; the cached rows and Loaded are left as
			// they are.
			UserInfoString = UIS;

		}

		//允许外部程序设置ServerAddress
		public void SetServerAddress(string SA)
		{
			ServerAddress = SA;
		}

		//装载商品尺码信息
		public bool Load(ref string ErrorMessage)
		{
			bool ReturnValue = false;

			// A repeat call skips the network and reports success with the cached rows.
			if (Loaded)
			{
				ReturnValue = true;
            }
			else
			{
				try 
				{
					//连接数据库，装载数据
					ServiceMerchandiseSize MerchandiseSizeService = new ServiceMerchandiseSize();
                    string strtemp = MerchandiseSizeService.Url;
                    // The proxy's default Url and ServerAddress go to SetUrl, and the value handed
                    // back by ref becomes the request address.
                    ClassLibraryCommon.ClassData.SetUrl(ref strtemp, ServerAddress);
                    MerchandiseSizeService.Url = strtemp;
					MerchandiseSizeService.Credentials = System.Net.CredentialCache.DefaultCredentials;
					// Clearing the dataset and zeroing RowCount first means a failed fetch leaves
					// an empty cache rather than stale rows.
					MerchandiseSizeListDS.Clear();
					RowCount = 0;
					MerchandiseSizeListDS.Merge(MerchandiseSizeService.GetMerchandiseSize (
						UserInfoString, ref ErrorMessage));
				
					//如果没有异常错误
					if (ErrorMessage == "")
					{
						RowCount = MerchandiseSizeListDS.Tables[0].Rows.Count;
						Loaded = true;
						ReturnValue = true;
					}
					else
					{
						Loaded = false;
						ErrorMessage = ErrorMessage + "错误代码：0708031732。装载商品尺码信息失败。\n";
                    }
                }
				catch(Exception e)
				{
					Loaded = false;
					ErrorMessage = ErrorMessage + e.Message;
					ErrorMessage = ErrorMessage + "错误代码：0708031733。连接数据库失败。\n";
                }
            }
            return ReturnValue;
		}

		//新增商品尺码【商品尺码】
		public bool Add(string Size, string Memo, ref string ErrorMessage)
		{
			bool ReturnValue = false;

			// Parsed before the service call so the new cached row can carry the user's ID in the
			// 用户编号 column.
			ClassUserInfo UserInfoClass = new ClassUserInfo(UserInfoString);

			try
			{
                //调用服务
                ServiceMerchandiseSize MerchandiseSizeService = new ServiceMerchandiseSize();
                string strtemp = MerchandiseSizeService.Url;
                ClassLibraryCommon.ClassData.SetUrl(ref strtemp, ServerAddress);
                MerchandiseSizeService.Url = strtemp;

                // The server insert runs first, and the row reaches Tables[0] only when it returns
                // true, so the cache never holds a size the server rejected.
                if (MerchandiseSizeService.InsertMerchandiseSize(
					UserInfoString, Size,Memo, ref ErrorMessage))
				{
					//插入到DATASET中
					DataRow MerchandiseSizeListDR = MerchandiseSizeListDS.Tables[0].NewRow();
					MerchandiseSizeListDR["用户编号"]= UserInfoClass.UserID;
					MerchandiseSizeListDR["商品尺码"]= Size;
					MerchandiseSizeListDR["说明"] = Memo;
					
					//增加
					MerchandiseSizeListDS.Tables[0].Rows.Add(MerchandiseSizeListDR);

					// Refreshed from Rows.Count so the fill and search loops include the new size.
					RowCount = MerchandiseSizeListDS.Tables[0].Rows.Count;
					ReturnValue = true;
				}
				else
				{
					ErrorMessage = ErrorMessage + "错误代码：0708031550。新增商品尺码信息失败。\n";
				}
			}
			catch(Exception e)
			{
				// Concatenating the exception itself appends its ToString text, which holds the
				// type, message and stack trace, not just the message.
				ErrorMessage = ErrorMessage + e;
				ErrorMessage = ErrorMessage + "错误代码：0708031735。连接服务器失败。\n";
			}

			return ReturnValue;
		}

		//更新数据表，如果输入的不存在，则自动增加【商品尺码】
		public bool UpdateList(ref ComboBox CB, ref string ErrorMessage)
		{
			bool ReturnValue = false;

			// The trimmed text is both compared and, if new, sent to Add; " XL " becomes "XL".
			string str1 = CB.Text.Trim();

			bool IsExisted = false;
			int len1 = CB.Items.Count;

			// Empty text and the two prompt strings mean there is nothing to save, so the method
			// returns true with no server call.
			if (str1 != "" && str1 != "- 请选择 -" && str1 != "- 请输入或选择 -")
			{
				for(int i = 0; i < len1; i++)
				{
					// Compared case-insensitively against the box's items, not the dataset; with
					// items "- 请选择 -" and "xl", typing "XL" matches and nothing is added.
					if (CB.Items[i].ToString().ToUpper() == str1.ToUpper())
					{
						IsExisted = true;
						ReturnValue = true;
						break;
					}
				}
				if (!IsExisted)
				{
                    // A missing size is created on the server with a fixed memo, then appended to
                    // the box so the same text matches next time.
                    if (Add(str1, "系统自动增加项目", ref ErrorMessage))
					{
						CB.Items.Add(str1);
						ReturnValue = true;
					}
					else
					{
						ErrorMessage = ErrorMessage + "错误代码：0503140011。自动增加尺码失败。\n";
					}
				}
            }
			else
			{
				ReturnValue = true;
			}

			return ReturnValue;
		}

		//填充下拉列表
		public void FillComboBox(ref ComboBox CB)
		{
			//清除CB中的数据
			CB.Items.Clear(); 
			CB.BeginUpdate();	

			// The prompt sits at index 0, so data rows start at index 1 in the box.
			CB.Items.Add("- 请选择 -");

			// Bounded by RowCount rather than Rows.Count, so the box shows the count kept by Load,
			// Add and Delete.
			for (int i = 0; i < this.RowCount; i++)
			{
				string strtemp = MerchandiseSizeListDS.Tables[0].Rows[i]["商品尺码"].ToString();

				CB.Items.Add(strtemp);
			}
			CB.EndUpdate();
    }

		//填充下拉列表,FillMode = 1 增加 请选择，FillMode = 2 增加"请输入"，FillMode = 3, 增加"- 保留原值",FillMode = 0,原样填充
		public void FillComboBox(ref ComboBox CB, int FillMode)
		{
			//清除CB中的数据
			CB.Items.Clear(); 
			CB.BeginUpdate();	

			// Only 1, 2 and 3 add a leading prompt; 0 or any other value fills data rows only.
			switch (FillMode)
			{
					//增加 "- 请选择 -"
				case 1:		
					CB.Items.Add("- 请选择 -");
					break;

					//增加"- 请输入或选择 -"
				case 2:		
					CB.Items.Add("- 请输入或选择 -");
					break;

					//增加"- 保留原值
				case 3:		
					CB.Items.Add("- 保留原值 -");
					break;

					//原样填充
				default:
					break;
			}
    
			int i;
			string strtemp;
			for (i = 0; i < this.RowCount; i++)
			{
				strtemp = MerchandiseSizeListDS.Tables[0].Rows[i]["商品尺码"].ToString();

				CB.Items.Add(strtemp);
			}
			CB.EndUpdate();
    }

		//检查商品尺码名称是否已经存在
		public bool UnitNameExist(string SizeName)
		{
			bool ReturnValue = false;

			for (int i = 0; i < RowCount; i++)
			{
				// Case-insensitive and local; it reads the cached rows and never calls the
				// service.
				if (MerchandiseSizeListDS.Tables[0].Rows[i]["商品尺码"].ToString().ToUpper() == SizeName.ToUpper())
				{
					ReturnValue = true;
					break;
				}
            }
            return ReturnValue;
		}

		//删除一个商品尺码【商品尺码】
		public bool Delete(string ShortName, ref string ErrorMessage)
		{
			bool ReturnValue = false;

			int Line = -1;										//数据行
			bool IsExisted = false;									//是否查找到

			//查找，只有找到了才能进行删除
			for (int i = 0; i < RowCount; i++)
			{
				// This match is case-sensitive, unlike the one in Update, so "xl" does not find a
				// cached "XL" and the method reports the size as missing without calling the
				// server.
				if (MerchandiseSizeListDS.Tables[0].Rows[i]["商品尺码"].ToString() == ShortName)
				{
					Line = i;
					IsExisted = true;
					break;
				}
			}

			//找到数据行
			if (IsExisted)
			{
				try 
				{
                    //调用服务
                    ServiceMerchandiseSize MerchandiseSizeService = new ServiceMerchandiseSize();
                    string strtemp = MerchandiseSizeService.Url;
                    ClassLibraryCommon.ClassData.SetUrl(ref strtemp, ServerAddress);
                    MerchandiseSizeService.Url = strtemp;

                    //在数据库中删除当前记录
					if (MerchandiseSizeService.DeleteMerchandiseSize(UserInfoString, ShortName, ref ErrorMessage))
					{
						//在数据集中删除当前记录
						MerchandiseSizeListDS.Tables[0].Rows.RemoveAt(Line);

						RowCount = MerchandiseSizeListDS.Tables[0].Rows.Count;

						ReturnValue = true;
					}
					else
					{
						ErrorMessage = ErrorMessage + "错误代码：00708031824。删除商品尺码基本信息失败。\n";
					}
				}
				catch(Exception e)
				{
					ErrorMessage = ErrorMessage + e;
					ErrorMessage = ErrorMessage + "错误代码：00708031825。连接服务器失败。\n";
                }
            }
            else
			{
				ErrorMessage = ErrorMessage + "错误代码：0708031826。该商品尺码基本信息不存在。\n";
			}

			return ReturnValue;
		}

		//修改一个商品尺码【商品尺码】
		public bool Update(string OldMerchandiseSize, string MerchandiseSize, string Memo,ref string ErrorMessage)
		{
			bool ReturnValue = false;

			bool IsExisted = false;											//是否查找到
			int Line = -1;												//更新数据行

			//查找行数
			for (int i = 0; i < RowCount; i++)
			{
				// The old name is matched ignoring case, and only the first matching row is
				// updated.
				if (MerchandiseSizeListDS.Tables[0].Rows[i]["商品尺码"].ToString().ToUpper() == OldMerchandiseSize.ToUpper() )
				{
					Line = i;
					IsExisted = true;
					break;
				}
			}

			if (IsExisted)
			{
				try 
				{
                    //调用服务
                    ServiceMerchandiseSize MerchandiseSizeService = new ServiceMerchandiseSize();
                    string strtemp = MerchandiseSizeService.Url;
                    ClassLibraryCommon.ClassData.SetUrl(ref strtemp, ServerAddress);
                    MerchandiseSizeService.Url = strtemp;

                    if (MerchandiseSizeService.UpdateMerchandiseSizeInfo(UserInfoString, 
						OldMerchandiseSize, MerchandiseSize, Memo, ref ErrorMessage))
					{
						// The row is edited in place, so RowCount stays the same.
						MerchandiseSizeListDS.Tables[0].Rows[Line]["商品尺码"] = MerchandiseSize;
						MerchandiseSizeListDS.Tables[0].Rows[Line]["说明"] = Memo;

						ReturnValue = true;
					}
					else
					{
						ErrorMessage = ErrorMessage + "错误代码：0708031834。更新商品尺码基本信息失败。\n";
					}
				}
				catch(Exception e)
				{
					ErrorMessage = ErrorMessage + e;
					ErrorMessage = ErrorMessage + "错误代码：0708031835。连接服务器失败。\n";
                }
            }
            else
			{
				ErrorMessage = ErrorMessage + "错误代码：0708031836。该商品尺码基本信息不存在。\n";
			}

			return ReturnValue;
		}
	}
}
