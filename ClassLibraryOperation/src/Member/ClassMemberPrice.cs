/*
 * Wraps a member-price web service for a single user and keeps two local caches of its rows: one
 * list for a single merchandise and one list covering every merchandise. Load and AllLoad fill
 * these caches, either from the service or, for the full list, from a local OleDb database. Add,
 * Delete and Update first call the service and only touch the cached rows after it reports
 * success. Every method builds a fresh service proxy aimed at ServerAddress and sends
 * UserInfoString. Failures are reported by appending text to the caller's ErrorMessage and
 * returning false rather than by throwing.
 */
using System;
using System.Data;
using ClassLibraryUserInfo;
using ClassLibraryCommon;

namespace ClassLibraryOperation.Member
{
	public class ClassMemberPrice
	{
		/// <summary>
		/// Row count of MemberPriceListDS.Tables[0], reset on Load and refreshed after Add and
		/// Delete. Delete and the single-row Update use it as their loop bound, so while it is 0
		/// they never read the table.
		/// </summary>
		public int RowCount;
		/// <summary>
		/// Together with loadedMerchandiseID, this decides whether Load can skip the service call.
		/// </summary>
		public bool Loaded;

		private string ServerAddress = "";			//远程数据库地址
		private string UserInfoString = "";

		public DataSet MemberPriceListDS = new DataSet();	
		public string loadedMerchandiseID = "";		//已加载的商品内码

		private string DataSouce="";		//数据来源。本地或网络

		public int AllRowCount;
		public bool AllLoaded;
		public DataSet AllMemberPriceListDS=new DataSet();

		/// <summary>
		/// Only ServerAddress and UserInfoString are copied from the parameter object; the
		/// SetServerAddress and SetUserInfoString methods can replace them later.
		/// </summary>
		public ClassMemberPrice( ClassSystemParameter SystemParameter)
		{
			ServerAddress = SystemParameter.ServerAddress; 
			UserInfoString = SystemParameter.UserInfoString;			
		}

		public bool Load(string merchandiseID,ref string ErrorMessage)
		{
			bool flag = false;
			// The cache check compares IDs exactly, so "a1" after "A1" reloads, although Add and
			// Update compare IDs case-insensitively.
			if(Loaded && loadedMerchandiseID == merchandiseID)
			{
				flag = true;
			}
			else
			{
			
				try
				{
					
					ClassLibraryOperation.WebServiceMemberPrice.WebServiceMemberPrice WSMP=new ClassLibraryOperation.WebServiceMemberPrice.WebServiceMemberPrice();
					string url = WSMP.Url;
					ClassData.SetUrl(ref url,ServerAddress);		//设定访问地址
					WSMP.Url = url;
					// Sends the current Windows credentials with the request.
					WSMP.Credentials = System.Net.CredentialCache.DefaultCredentials;
					// Clear removes the old rows so that Merge does not mix them with the fresh
					// result; if no table comes back, the Tables[0] read below throws and the
					// catch reports a failure.
					MemberPriceListDS.Clear();
					RowCount = 0;
					MemberPriceListDS.Merge(WSMP.GetMemberPrice(UserInfoString,merchandiseID,ref ErrorMessage));
					// Success is judged only by ErrorMessage being empty afterwards, so the call
					// succeeds only when the caller passes in an empty string and the service adds
					// nothing to it.
					if(ErrorMessage==""){
						RowCount = this.MemberPriceListDS.Tables[0].Rows.Count;
						Loaded = true;
						loadedMerchandiseID = merchandiseID;
						flag = true;
					}
					else
					{						
						Loaded = false;
						ErrorMessage = ErrorMessage + "错误代码：0701250825。装载商品会员价列表失败。\n";
					}
				}
				catch(Exception ex)
				{
					Loaded = false;
					ErrorMessage = ErrorMessage + ex.Message ;
					ErrorMessage = ErrorMessage + "错误代码：0701250826。连接数据库失败。\n";
				}

			}
			return flag;
		}

		/// <summary>
		/// Uses the same service method as Update, then appends a new row to each cache that
		/// already has a table. The row carries the user ID taken from UserInfoString.
		/// </summary>
		public bool Add(string merchandiseID,string merchandiseName, string MemberLevel,Decimal Price,ref string ErrorMessage)
		{
			bool flag = false;
			
			ClassUserInfo UInfo = new ClassUserInfo(this.UserInfoString);

			try
			{
				ClassLibraryOperation.WebServiceMemberPrice.WebServiceMemberPrice WSMP=new ClassLibraryOperation.WebServiceMemberPrice.WebServiceMemberPrice();
				string url = WSMP.Url;
				ClassData.SetUrl(ref url,ServerAddress);		//设定访问地址
				WSMP.Url = url;
				if(WSMP.UpdateMemberPrice(UserInfoString,merchandiseID,merchandiseName,MemberLevel,Price,ref ErrorMessage))
				{					
					// The row goes into the single-merchandise list only when it belongs to the
					// merchandise that list currently holds, compared case-insensitively.
					if(merchandiseID.ToUpper()==loadedMerchandiseID.ToUpper() && MemberPriceListDS.Tables.Count>0)
					{
						DataRow rowNew = this.MemberPriceListDS.Tables[0].NewRow();
						rowNew["用户编号"]=UInfo.UserID;
						rowNew["商品内码"]=merchandiseID;
						rowNew["商品名称"]=merchandiseName;
						rowNew["会员等级"]=MemberLevel;
						rowNew["会员价"]=Price;
						MemberPriceListDS.Tables[0].Rows.Add(rowNew);
						RowCount = this.MemberPriceListDS.Tables[0].Rows.Count;
					}

					if(AllMemberPriceListDS.Tables.Count>0)
					{
						DataRow rowNew1 = this.AllMemberPriceListDS.Tables[0].NewRow();
						rowNew1["用户编号"]=UInfo.UserID;
						rowNew1["商品内码"]=merchandiseID;
						rowNew1["商品名称"]=merchandiseName;
						rowNew1["会员等级"]=MemberLevel;
						rowNew1["会员价"]=Price;
						AllMemberPriceListDS.Tables[0].Rows.Add(rowNew1);
						AllRowCount = this.AllMemberPriceListDS.Tables[0].Rows.Count;
					}
					flag = true;
				}
				else
				{		
					ErrorMessage = ErrorMessage + "错误代码：0701311604。新增商品会员价失败。\n";
				}

			}
			catch(Exception ex)
			{
				ErrorMessage = ErrorMessage + ex;
				ErrorMessage = ErrorMessage + "错误代码：0701311605。连接服务器失败。\n";
			}
			return flag;	
	
		}

		/// <summary>
		/// The row must already be in the loaded single-merchandise list; if no list is loaded,
		/// RowCount is 0 and the method fails without calling the service.
		/// </summary>
		public bool Delete(string merchandiseID,string MemberLevel,ref string ErrorMessage)
		{
			bool flag = false;
			int Index = -1;
			bool Found = false;

			for(int i = 0;i< RowCount;i++)
			{
				// This lookup compares ID and level exactly, while the removal from the full list
				// below ignores case.
				if(this.MemberPriceListDS.Tables[0].Rows[i]["商品内码"].ToString()==merchandiseID && this.MemberPriceListDS.Tables[0].Rows[i]["会员等级"].ToString()==MemberLevel)
				{
					Index = i;
					Found = true;
					break;
				}
			}

			if(Found)
			{
				try
				{
					ClassLibraryOperation.WebServiceMemberPrice.WebServiceMemberPrice WSMP=new ClassLibraryOperation.WebServiceMemberPrice.WebServiceMemberPrice();
					string url = WSMP.Url;
					ClassData.SetUrl(ref url,ServerAddress);		//设定访问地址
					WSMP.Url = url;
					if(WSMP.DeleteMemberPrice(UserInfoString,merchandiseID,MemberLevel,ref ErrorMessage))
					{
						// The row is removed only after the server confirms the delete.
						// The matching row in AllMemberPriceListDS is removed too.
						this.MemberPriceListDS.Tables[0].Rows.RemoveAt(Index);
						RowCount = this.MemberPriceListDS.Tables[0].Rows.Count;
						if(AllMemberPriceListDS.Tables.Count>0)
						{
							for(int i = 0;i<this.AllMemberPriceListDS.Tables[0].Rows.Count;i++)
							{
								// Only the first matching row in the full list is removed.
								if(this.AllMemberPriceListDS.Tables[0].Rows[i]["会员等级"].ToString().ToUpper()==MemberLevel.ToUpper()&&this.AllMemberPriceListDS.Tables[0].Rows[i]["商品内码"].ToString().ToUpper()==merchandiseID.ToUpper())
								{
									this.AllMemberPriceListDS.Tables[0].Rows.RemoveAt(i);
									AllRowCount = this.AllMemberPriceListDS.Tables[0].Rows.Count;
									break;
								}
							}
						}
						flag =  true;
					}				
					else
					{		
						ErrorMessage = ErrorMessage + "错误代码：0701251048。删除商品会员价失败。\n";
					}
				}
				catch(Exception ex)
				{
					ErrorMessage = ErrorMessage + ex;
					ErrorMessage = ErrorMessage + "错误代码：0701251049。连接服务器失败。\n";
				}

			
			}
			else
			{
				ErrorMessage = ErrorMessage + "错误代码：0701251047。该商品会员价不存在。\n";
			}

			return flag;
		}

		/// <summary>
		/// The service is called even when the row is not cached locally; in that case Index stays
		/// -1 and only the full list, if loaded, is changed.
		/// </summary>
		public bool Update(string merchandiseID,string merchandiseName, string MemberLevel,Decimal Price,ref string ErrorMessage)
		{
			bool flag = false;
			int Index =-1;

			// Load fills the single list for one merchandise only, so once the ID matches,
			// searching by level alone is enough.
			if(merchandiseID.ToUpper() ==  loadedMerchandiseID.ToUpper() )
			{
				for(int i = 0;i< RowCount;i++)
				{
					if(MemberPriceListDS.Tables[0].Rows[i]["会员等级"].ToString().ToUpper()==MemberLevel.ToUpper())
					{
						Index = i;
						break;
					}
				}

			}

			try
			{
				ClassLibraryOperation.WebServiceMemberPrice.WebServiceMemberPrice WSMP=new ClassLibraryOperation.WebServiceMemberPrice.WebServiceMemberPrice();
				string url = WSMP.Url;
				ClassData.SetUrl(ref url,ServerAddress);		//设定访问地址
				WSMP.Url = url;
				if(WSMP.UpdateMemberPrice(UserInfoString,merchandiseID,merchandiseName,MemberLevel,Price,ref ErrorMessage))
				{						
					if(Index>=0)
					{
						this.MemberPriceListDS.Tables[0].Rows[Index]["会员价"]=Price;
					}

					if(AllMemberPriceListDS.Tables.Count>0)
					{
						for(int i = 0;i<this.AllMemberPriceListDS.Tables[0].Rows.Count;i++)
						{
							if(this.AllMemberPriceListDS.Tables[0].Rows[i]["会员等级"].ToString().ToUpper()==MemberLevel.ToUpper()&&this.AllMemberPriceListDS.Tables[0].Rows[i]["商品内码"].ToString().ToUpper()==merchandiseID.ToUpper())
							{
								this.AllMemberPriceListDS.Tables[0].Rows[i]["会员价"]=Price;
								break;
							}
						}
					}

					flag = true;
				}
				else
				{		
					ErrorMessage = ErrorMessage + "错误代码：0701311608。更新商品会员价失败。\n";
				}
			}
			catch(Exception ex)
			{
				ErrorMessage = ErrorMessage + ex;
				ErrorMessage = ErrorMessage + "错误代码：0701311609。连接服务器失败。\n";
			}

			return flag;
		}

		/// <summary>
		/// Sends a whole set of level and price rows in one service call, then copies each price
		/// into the matching cached rows.
		/// </summary>
		public bool Update(string merchandiseID,string merchandiseName, DataSet MerchandiseMemberPriceDS,ref string ErrorMessage)
		{
			bool flag = false;

			try
			{
				ClassLibraryOperation.WebServiceMemberPrice.WebServiceMemberPrice WSMP=new ClassLibraryOperation.WebServiceMemberPrice.WebServiceMemberPrice();
				string url = WSMP.Url;
				ClassData.SetUrl(ref url,ServerAddress);		//设定访问地址
				WSMP.Url = url;
				if(WSMP.UpdateMemberGradePrice(UserInfoString,merchandiseID,merchandiseName,MerchandiseMemberPriceDS,ref ErrorMessage))
				{
					string tempLevel="";
					decimal tempPrice=0;

					for(int j = 0;j<MerchandiseMemberPriceDS.Tables[0].Rows.Count;j++)
					{
						tempLevel = MerchandiseMemberPriceDS.Tables[0].Rows[j]["会员等级"].ToString();
						// Prices are parsed from their string form. A value that does not parse
						// throws here after the server has already accepted the update, and the
						// error is reported with the server-connection message.
						tempPrice = decimal.Parse(MerchandiseMemberPriceDS.Tables[0].Rows[j]["会员价"].ToString());

						if(MemberPriceListDS.Tables.Count>0)
						{
						
							for(int i = 0;i<this.MemberPriceListDS.Tables[0].Rows.Count;i++)
							{
								if(this.MemberPriceListDS.Tables[0].Rows[i]["会员等级"].ToString().ToUpper()==tempLevel.ToUpper()&&this.MemberPriceListDS.Tables[0].Rows[i]["商品内码"].ToString().ToUpper()==merchandiseID.ToUpper())
								{
									this.MemberPriceListDS.Tables[0].Rows[i]["会员价"]=tempPrice;
									break;
								}
							}
							
							// The full list is only updated inside the branch that checks the
							// single list for a table, so it is skipped while MemberPriceListDS is
							// empty of tables.
							if(AllMemberPriceListDS.Tables.Count>0)
							{
								for(int i = 0;i<this.AllMemberPriceListDS.Tables[0].Rows.Count;i++)
								{
									if(this.AllMemberPriceListDS.Tables[0].Rows[i]["会员等级"].ToString().ToUpper()==tempLevel.ToUpper()&&this.AllMemberPriceListDS.Tables[0].Rows[i]["商品内码"].ToString().ToUpper()==merchandiseID.ToUpper())
									{
										this.AllMemberPriceListDS.Tables[0].Rows[i]["会员价"]=tempPrice;
										break;
									}
								}
							}
						}
					}
					flag = true;
				}
				else
				{		
					ErrorMessage = ErrorMessage + "错误代码：0701311608。更新商品会员价失败。\n";
				}
			}
			catch(Exception ex)
			{
				ErrorMessage = ErrorMessage + ex;
				ErrorMessage = ErrorMessage + "错误代码：0701311609。连接服务器失败。\n";
			}

			return flag;
		}

		/// <summary>
		/// Updates only the server; neither cached list changes, so a reload is needed to see the
		/// new price locally.
		/// </summary>
		public bool UpdateMemberPrice(string merchandiseID, string merchandiseName, string MemberLevel,Decimal MemberPrice,ref string ErrorMessage)
		{
			bool flag = false;
			
			try
			{

				ClassLibraryOperation.WebServiceMemberPrice.WebServiceMemberPrice WSMP=new ClassLibraryOperation.WebServiceMemberPrice.WebServiceMemberPrice();
				string url = WSMP.Url;
				ClassData.SetUrl(ref url,ServerAddress);		//设定访问地址
				WSMP.Url = url;
				if(WSMP.UpdateMemberPrice(UserInfoString,merchandiseID, merchandiseName,MemberLevel,MemberPrice,ref ErrorMessage))
				{					
					flag = true;				
				}
				else
				{					
					ErrorMessage = ErrorMessage + "错误代码：0701231157。更新商品会员价失败。\n";
				}

			}
			catch(Exception ex)
			{
				ErrorMessage = ErrorMessage + ex;
				ErrorMessage = ErrorMessage + "错误代码：0701231158。连接服务器失败。\n";
			}

			return flag;
		}


		/// <summary>
		/// DataSouce records which source filled the full list. After AllLoad with a connection
		/// string, for example, it holds "Local", so this overload fetches from the service again
		/// instead of reusing that list.
		/// </summary>
		public bool AllLoad(ref string ErrorMessage)
		{
			bool flag = false;

			if(AllLoaded && DataSouce=="Network")
			{
				flag  = true;
			}
			else
			{
				try
				{
					ClassLibraryOperation.WebServiceMemberPrice.WebServiceMemberPrice WSMP=new ClassLibraryOperation.WebServiceMemberPrice.WebServiceMemberPrice();
					string url = WSMP.Url;
					ClassData.SetUrl(ref url,ServerAddress);		//设定访问地址
					WSMP.Url = url;
					WSMP.Credentials = System.Net.CredentialCache.DefaultCredentials;
					this.AllMemberPriceListDS.Clear();
					// As in Load, the rows returned are merged into the emptied DataSet, and
					// success depends on ErrorMessage still being empty.
					this.AllMemberPriceListDS.Merge(WSMP.GetAllMemberPrice(UserInfoString,ref ErrorMessage));
					if(ErrorMessage==""){
						AllRowCount = this.AllMemberPriceListDS.Tables[0].Rows.Count;
						AllLoaded = true;
						DataSouce="Network";
						flag = true;
					}
					else
					{						
						AllLoaded = false;
						ErrorMessage = ErrorMessage + "错误代码：0703130954。装载商品会员价列表失败。\n";
					}
				}
				catch(Exception ex)
				{
					AllLoaded = false;
					ErrorMessage = ErrorMessage + ex.Message ;
					ErrorMessage = ErrorMessage + "错误代码：0703130955。连接数据库失败。\n";
				}
			}
			return flag;
		}

		/// <summary>
		/// Fills the full list from a local OleDb table, keeping only rows whose user ID matches
		/// the one in UserInfoString.
		/// </summary>
		public bool AllLoad(string LocalConnectionString,ref string ErrorMessage)
		{
			bool flag = false;

			if(AllLoaded && DataSouce=="Local")
			{
				flag  = true;
			}
			else
			{
				try
				{
					ClassUserInfo UInfo = new ClassUserInfo(UserInfoString);

					System.Data.OleDb.OleDbConnection myOleDbConnectionLocal = new System.Data.OleDb.OleDbConnection (LocalConnectionString) ;
					System.Data.OleDb.OleDbDataAdapter myOleDbDataAdapter = new System.Data.OleDb.OleDbDataAdapter("SELECT * FROM 商品会员价格信息 WHERE 用户编号 = ?",myOleDbConnectionLocal);    
					// OleDb binds parameters by position to the "?" marker, so the name given here
					// is not matched against the SQL text.
					myOleDbDataAdapter.SelectCommand.Parameters.AddWithValue("@UserID", Convert.ToString(UInfo.UserID));
					this.AllMemberPriceListDS.Clear();
					// Fill opens and closes the connection itself, which is why no explicit Open
					// appears.
					myOleDbDataAdapter.Fill(AllMemberPriceListDS);
					AllRowCount = this.AllMemberPriceListDS.Tables[0].Rows.Count;
					AllLoaded = true;
					DataSouce="Local";
					flag = true;
				}
				catch(System.Data.OleDb.OleDbException ex)
				{
					// Each provider error is appended with its index, message and source.
					for (int i = 0; i < ex.Errors.Count; i++)
					{
					    ErrorMessage = ErrorMessage +
						    "Index #" + i + "\n" +
						    "Message: " + ex.Errors[i].Message + "\n" +
						    "Source: " + ex.Errors[i].Source + "\n";
					}
					AllLoaded = false;
					ErrorMessage = ErrorMessage + "错误代码：0703261811。本地数据库操作失败。\n";
				}
			}
			return flag;
		}

		/// <summary>
		/// Returns whatever the service reports. If the call throws, the result is false and the
		/// exception text is appended to ErrorMessage.
		/// </summary>
		public bool MemberPriceExist(string MemberLevelName,ref string ErrorMessage)
		{
			bool flag = false;
			try
			{
				ClassLibraryOperation.WebServiceMemberPrice.WebServiceMemberPrice WSMP=new ClassLibraryOperation.WebServiceMemberPrice.WebServiceMemberPrice();
				string url = WSMP.Url;
				ClassData.SetUrl(ref url,ServerAddress);		//设定访问地址
				WSMP.Url = url;

				flag = WSMP.MemberPriceExist(UserInfoString,MemberLevelName,ref ErrorMessage);
				
			}
			catch(Exception ex )
			{
				ErrorMessage = ErrorMessage + ex;
				ErrorMessage = ErrorMessage + "错误代码：0704032150。连接服务器失败。\n";
			}
			return flag;
		}

		/// <summary>
		/// Takes effect on the next call, because each method reads UserInfoString at call time;
		/// cached lists are left as they are.
		/// </summary>
		public void SetUserInfoString(string UIS)
		{
			UserInfoString = UIS ;
		}
		
		/// <summary>
		/// Each method builds its proxy URL from ServerAddress when it is called, so the new
		/// address applies from the next call onward.
		/// </summary>
		public void SetServerAddress(string SA)
		{
			ServerAddress = SA ;
		}

	}
}
