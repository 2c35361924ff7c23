/*
 * Holds merchandise vendor names in MerchandiseVendorListDS as a local cache that is edited only
 * after the matching web-service call succeeds. Load fetches the list once and marks Loaded. Add,
 * Delete and Update call the service and then adjust Tables[0], so they rely on an earlier
 * successful Load. RowCount bounds the loops in FillComboBox, UnitNameExist, Delete and Update.
 * UpdateList links a ComboBox to Add by creating any typed vendor the box does not already list.
 * Failures append coded messages to the ref ErrorMessage and return false.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Net;

using ClassLibraryUserInfo;
using ClassLibraryOperation.MerchandiseVendor;

namespace ClassLibraryOperation
{
	/********************
    * 项目名称:         植发系统
    * 类 名 称:         ClassMerchandiseVendor
    * 说    明:         商品厂商管理
    * 编写日期:         2008.7.4
    * 修 改 人:	        无     
    * 修改日期:	        无
    * 版    本：        1.0.0.0
   *********************/
	public class ClassMerchandiseVendor
    {
		private string ServerAddress = "";						//主机地址
		private string UserInfoString = "";						//用户信息

		/// <summary>
		/// Load, Add and Delete keep it in step with Rows.Count; the scanning loops read only this
		/// many rows.
		/// </summary>
		public int RowCount;										//数据集中行数
		/// <summary>
		/// Once set, Load returns the cached list, even after SetServerAddress or
		/// SetUserInfoString.
		/// </summary>
		public bool Loaded;											//指示数据是否已经加载
    public DataSet MerchandiseVendorListDS = new DataSet();	//用来存放商品厂商数据
    
		//建立类初始化参数 
		public ClassMerchandiseVendor(ClassSystemParameter SystemParameter)
		{
			ServerAddress  = SystemParameter.ServerAddress;						//主机地址
			UserInfoString = SystemParameter.UserInfoString;						//用户信息
        }

		//允许外部程序设置UserInfoString
		public void SetUserInfoString(string UIS)
        {
			// Affects only service calls made afterwards; the cached vendors are not reloaded.
			UserInfoString = UIS;

		}

		//允许外部程序设置ServerAddress
		public void SetServerAddress(string SA)
		{
			ServerAddress = SA;
		}

		//装载商品厂商信息
		public bool Load(ref string ErrorMessage)
		{
			bool ReturnValue = false;

			// On the cached path true is returned and ErrorMessage is left untouched.
			if (Loaded)
			{
				ReturnValue = true;
            }
			else
			{
				try 
				{
					//连接数据库，装载数据
					ServiceMerchandiseVendor MerchandiseVendorService = new ServiceMerchandiseVendor();
					string strtemp = MerchandiseVendorService.Url; 
					// The proxy's default Url goes to SetUrl with ServerAddress, and the value
					// handed back by ref becomes the request address.
					ClassLibraryCommon.ClassData.SetUrl(ref  strtemp, ServerAddress);
					MerchandiseVendorService.Url = strtemp;
					MerchandiseVendorService.Credentials = System.Net.CredentialCache.DefaultCredentials;
					// Only the dataset is cleared here; RowCount is not reset, so it keeps its
					// previous value until a fetch succeeds.
					MerchandiseVendorListDS.Clear();
					MerchandiseVendorListDS.Merge(MerchandiseVendorService.GetMerchandiseVendor(
						UserInfoString, ref ErrorMessage));
				
					//如果没有异常错误
					if (ErrorMessage == "")
					{
						RowCount = MerchandiseVendorListDS.Tables[0].Rows.Count;
						Loaded = true;
						ReturnValue = true;
					}
					else
					{
						Loaded = false;
						ErrorMessage = ErrorMessage + "错误代码：0708041732。装载商品厂商信息失败。\n";
                    }
                }
				catch(Exception e)
				{
					Loaded = false;
					ErrorMessage = ErrorMessage + e.Message;
					ErrorMessage = ErrorMessage + "错误代码：0708041733。连接数据库失败。\n";
                }
            }
            return ReturnValue;
		}

		//新增商品厂商【商品厂商】
		public bool Add(string Vendor, string Memo, ref string ErrorMessage)
		{
			bool ReturnValue = false;

			// Built before the service call so the new cached row can record UserID in 用户编号.
			ClassUserInfo UserInfoClass = new ClassUserInfo(UserInfoString);

			try
			{
                //调用服务
                ServiceMerchandiseVendor MerchandiseVendorService = new ServiceMerchandiseVendor();
                string strtemp = MerchandiseVendorService.Url;
                ClassLibraryCommon.ClassData.SetUrl(ref strtemp, ServerAddress);
                MerchandiseVendorService.Url = strtemp;

                // The insert happens on the server first, and only a true result adds the row
                // locally.
                if (MerchandiseVendorService.InsertMerchandiseVendor(
					UserInfoString, Vendor,Memo, ref ErrorMessage))
				{
					//插入到DATASET中
					DataRow MerchandiseVendorListDR = MerchandiseVendorListDS.Tables[0].NewRow();
					MerchandiseVendorListDR["用户编号"]= UserInfoClass.UserID;
					MerchandiseVendorListDR["商品厂商"]= Vendor;
					MerchandiseVendorListDR["说明"] = Memo;
					
					//增加
					MerchandiseVendorListDS.Tables[0].Rows.Add(MerchandiseVendorListDR);

					// Refreshed so the new vendor falls inside the loops bounded by RowCount.
					RowCount = MerchandiseVendorListDS.Tables[0].Rows.Count;
					ReturnValue = true;
				}
				else
				{
					ErrorMessage = ErrorMessage + "错误代码：05031734。新增商品厂商信息失败。\n";
				}
			}
			catch(Exception e)
			{
				// Appending the exception object adds its full ToString text, including the stack
				// trace.
				ErrorMessage = ErrorMessage + e;
				ErrorMessage = ErrorMessage + "错误代码：0708041735。连接服务器失败。\n";
			}

			return ReturnValue;
		}

		//更新数据表，如果输入的不存在，则自动增加【商品厂商】
		public bool UpdateList(ref ComboBox CB, ref string ErrorMessage)
		{
			bool ReturnValue = false;

			string str1 = CB.Text.Trim();

			bool IsExisted = false;
			int len1 = CB.Items.Count;

			// Blank input and the two prompt strings need no saving, so the method reports success
			// without any service call.
			if (str1 != "" && str1 != "- 请选择 -" && str1 != "- 请输入或选择 -")
			{
				for(int i = 0; i < len1; i++)
				{
					// Items are compared upper-cased; typing "abc" when the box already holds
					// "ABC" counts as existing and returns true.
					if (CB.Items[i].ToString().ToUpper() == str1.ToUpper())
					{
						IsExisted = true;
						ReturnValue = true;
						break;
					}
				}
				if (!IsExisted)
				{
                    // An unknown vendor is inserted with a fixed memo and added to the box so a
                    // repeat entry will match.
                    if (Add(str1, "系统自动增加项目", ref ErrorMessage))
					{
						CB.Items.Add(str1);
						ReturnValue = true;
					}
					else
					{
						ErrorMessage = ErrorMessage + "错误代码：0503140011。自动增加颜色失败。\n";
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

			// The prompt takes index 0, which shifts each vendor to index i + 1 in the box.
			CB.Items.Add("- 请选择 -");

			for (int i = 0; i < this.RowCount; i++)
			{
				string strtemp = MerchandiseVendorListDS.Tables[0].Rows[i]["商品厂商"].ToString();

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

			// FillMode 1, 2 and 3 each insert one prompt at index 0; any other value, 0 included,
			// adds vendors only.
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
			// Reads RowCount rows, so before Load succeeds the box holds nothing but the optional
			// prompt.
			for (i = 0; i < this.RowCount; i++)
			{
				strtemp = MerchandiseVendorListDS.Tables[0].Rows[i]["商品厂商"].ToString();

				CB.Items.Add(strtemp);
			}
			CB.EndUpdate();
    }

		//检查商品厂商名称是否已经存在
		public bool UnitNameExist(string VendorName)
		{
			bool ReturnValue = false;

			for (int i = 0; i < RowCount; i++)
			{
				// Checks the cache only, ignoring case; no server call is made.
				if (MerchandiseVendorListDS.Tables[0].Rows[i]["商品厂商"].ToString().ToUpper() == VendorName.ToUpper())
				{
					ReturnValue = true;
					break;
				}
            }
            return ReturnValue;
		}

		//删除一个商品厂商【商品厂商】
		public bool Delete(string ShortName, ref string ErrorMessage)
		{
			bool ReturnValue = false;

			int Line = -1;										//数据行
			bool IsExisted = false;									//是否查找到

			//查找，只有找到了才能进行删除
			for (int i = 0; i < RowCount; i++)
			{
				// Exact, case-sensitive match; if names repeat, only the first row is found.
				if (MerchandiseVendorListDS.Tables[0].Rows[i]["商品厂商"].ToString() == ShortName)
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
                    ServiceMerchandiseVendor MerchandiseVendorService = new ServiceMerchandiseVendor();
                    string strtemp = MerchandiseVendorService.Url;
                    ClassLibraryCommon.ClassData.SetUrl(ref strtemp, ServerAddress);
                    MerchandiseVendorService.Url = strtemp;

                    //在数据库中删除当前记录
					if (MerchandiseVendorService.DeleteMerchandiseVendor(UserInfoString, ShortName, ref ErrorMessage))
					{
						//在数据集中删除当前记录
						MerchandiseVendorListDS.Tables[0].Rows.RemoveAt(Line);

						RowCount = MerchandiseVendorListDS.Tables[0].Rows.Count;

						ReturnValue = true;
					}
					else
					{
						ErrorMessage = ErrorMessage + "错误代码：0708041824。删除商品厂商基本信息失败。\n";
					}
				}
				catch(Exception e)
				{
					ErrorMessage = ErrorMessage + e;
					ErrorMessage = ErrorMessage + "错误代码：0708041825。连接服务器失败。\n";
                }
            }
            else
			{
				ErrorMessage = ErrorMessage + "错误代码：0708041826。该商品厂商基本信息不存在。\n";
			}

			return ReturnValue;
		}

		//修改一个商品厂商【商品厂商】
		public bool Update(string OldMerchandiseVendor, string MerchandiseVendor, string Memo,ref string ErrorMessage)
		{
			bool ReturnValue = false;

			bool IsExisted = false;											//是否查找到
			int Line = -1;												//更新数据行

			//查找行数
			for (int i = 0; i < RowCount; i++)
			{
				// The old name is matched ignoring case, and the new name and memo overwrite that
				// single row.
				if (MerchandiseVendorListDS.Tables[0].Rows[i]["商品厂商"].ToString().ToUpper() == OldMerchandiseVendor.ToUpper() )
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
                    ServiceMerchandiseVendor MerchandiseVendorService = new ServiceMerchandiseVendor();
                    string strtemp = MerchandiseVendorService.Url;
                    ClassLibraryCommon.ClassData.SetUrl(ref strtemp, ServerAddress);
                    MerchandiseVendorService.Url = strtemp;

                    if (MerchandiseVendorService.UpdateMerchandiseVendorInfo(UserInfoString, 
						OldMerchandiseVendor, MerchandiseVendor, Memo, ref ErrorMessage))
					{
						MerchandiseVendorListDS.Tables[0].Rows[Line]["商品厂商"] = MerchandiseVendor;
						MerchandiseVendorListDS.Tables[0].Rows[Line]["说明"] = Memo;

						ReturnValue = true;
					}
					else
					{
						ErrorMessage = ErrorMessage + "错误代码：0708041834。更新商品厂商基本信息失败。\n";
					}
				}
				catch(Exception e)
				{
					ErrorMessage = ErrorMessage + e;
					ErrorMessage = ErrorMessage + "错误代码：0708041835。连接服务器失败。\n";
                }
            }
            else
			{
				ErrorMessage = ErrorMessage + "错误代码：0708041836。该商品厂商基本信息不存在。\n";
			}

			return ReturnValue;
		}
	}
}
