/*
 * Keeps a client-side copy of amortized payment documents for one date range and sends every
 * change to the amortize web service. The document rows are cached in AmortizeListDS.Tables[0],
 * and AmortizeDetail holds one ClassAmortizeDetail per row at the same index. Each server call
 * creates a new WebServiceAmortize proxy, points its Url at ServerAddress through
 * ClassData.SetUrl, and passes UserInfoString. Failures return false or an empty string and append
 * a message with an error code to the caller's ErrorMessage. Load must succeed before Delete, Add
 * or Update can use Tables[0].
 */
using System;
using System.Collections;
using System.Data;
using System.Windows.Forms;
using System.Net;
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
namespace ClassLibraryOperation.Amortize
	{
		//--类说明：摊销付款操作类-----------------------
		public class ClassAmortize 
		{
			/// <summary>
			/// Used with StartDate and EndDate so that Load can skip the server call when the same
			/// range is requested again. A failed load sets it to false, so the next call always
			/// reloads.
			/// </summary>
			public bool Loaded;//当按时间段装载摊销预付款单成功后，设为 true， 当增加删除成功后，设为flase
			public DateTime StartDate;//装载的起始时间段
			public DateTime EndDate;//装载的截止时间段
			/// <summary>
			/// Kept equal to Tables[0].Rows.Count after each successful load, add or delete. Delete
			/// and Update search only rows below this count.
			/// </summary>
			public int RowCount;		//要装载的摊销付款单条数
			public DataSet AmortizeListDS = new DataSet(); //摊销付款单的基本信息 每行一张摊销付款单
			/// <summary>
			/// Item i here describes the same document as row i of Tables[0]. Load, Add and Delete
			/// change both collections together to keep them aligned.
			/// </summary>
			public ArrayList AmortizeDetail = new ArrayList(); //详细摊销计划集合
			private string ServerAddress = "";
            private  string UserInfoString = "";
			//构造函数，根据服务器地址和 UserInfoString ，返回摊销付款单日期段内的摊销预付基本信息的操作集
			//不装载摊销计划部分，摊销计划需要另外实例化摊销付款计划操作集
			public ClassAmortize(ClassSystemParameter SystemParameter)
			{
                // Both values are copied once here; SetServerAddress and SetUserInfoString can
                // replace them later.
                ServerAddress = SystemParameter.ServerAddress;
                UserInfoString = SystemParameter.UserInfoString;
			} // End of ClassAmortize（构造函数）
			//装载摊销付款单基本信息
			public bool Load(DateTime FromDate, DateTime BeforeDate, ref string ErrorMessage)
            {
                bool result = false;
				// The cache is used only when the DateTime values match exactly, time of day
				// included. A range that differs by one second triggers a full reload.
				if (Loaded && StartDate==FromDate && EndDate==BeforeDate )
                {
                    result = true;//已经装载
				}
                else
				{
					try
					{
						WebServiceAmortize WS=new WebServiceAmortize();
                        string WSURL = WS.Url;
                        // SetUrl rewrites the proxy's default URL in place so that it targets
                        // ServerAddress. Every method in this class repeats these three steps
                        // before calling the service.
                        ClassLibraryCommon.ClassData.SetUrl(ref WSURL, ServerAddress );				
						WS.Url =WSURL ;
						// Only Load and LoadAllData set default credentials on the proxy.
						WS.Credentials = CredentialCache.DefaultCredentials;

						// Clear removes the rows of the previous range so that Merge does not add
						// the new rows on top of them. On the first load the DataSet has no
						// tables, and Merge creates Tables[0].
						AmortizeListDS.Clear();
						RowCount = 0;
                        AmortizeListDS.Merge( WS.GetAmortizeList(UserInfoString, FromDate, BeforeDate, ref ErrorMessage) );
                        // Success is judged only by ErrorMessage being empty after the call, so
                        // callers should pass in an empty string.
                        if (ErrorMessage == "")
						{
							RowCount = AmortizeListDS.Tables[0].Rows.Count ;
							// The detail list is rebuilt from scratch to match the newly merged
							// rows.
							AmortizeDetail.Clear();
							if (RowCount > 0)
							{
								// Creates one detail object per row in row order. For example, 3
								// rows give details for the IDs in rows 0, 1 and 2, so the list
								// and the table share indexes.
								for (int i=0 ; i<=RowCount-1; i++ )
								{
                                    string ID = AmortizeListDS.Tables[0].Rows[i]["摊销付款单编号"].ToString();
									ClassAmortizeDetail T = new ClassAmortizeDetail();
                                    T.Init(ServerAddress, UserInfoString, ID);
                                    AmortizeDetail.Add(T);
								}
							}
							// The cached range is recorded only after a successful load, which
							// makes the shortcut at the top of Load valid.
							Loaded = true;
                            result = true;
							StartDate = FromDate ;
							EndDate = BeforeDate ;
						}
						else
						{
							Loaded = false;
                            // RowCount stays 0 on this path, so Delete and Update find no rows
                            // until a load succeeds.
                            ErrorMessage = ErrorMessage + "错误代码：0608251334。装载摊销付款单基本信息失败。\n";
						}
					}
					catch( Exception ee)
					{
						// If the exception came after RowCount was reset, the count stays 0 even
						// though the DataSet may still hold rows.
						Loaded = false;
                        ErrorMessage = ErrorMessage + ee.Message;
                        ErrorMessage = ErrorMessage + "错误代码：0608251335。装载摊销付款单基本信息失败。\n";
					} // End of try
				}// End of if
                return result;
            }// End of Load
			//获得新摊销付款单编号
			public string GetNewAmortizeID(ref string ErrorMessage)
			{
				// An empty string doubles as the failure value, and callers should test the
				// returned ID for it.
				string ID = "";
				try
				{
					WebServiceAmortize WS=new WebServiceAmortize();
					string WSURL =WS.Url ;
                    ClassLibraryCommon.ClassData.SetUrl(ref WSURL, ServerAddress);
					WS.Url=WSURL ;

					ID = WS.NewAmortizeID(UserInfoString, ref ErrorMessage); //获取服务器上当前情况下新摊销付款单编号
                    // Failure here is detected from the empty ID, not from ErrorMessage.
                    if (ID == "")
					{
                        ErrorMessage = ErrorMessage + "错误代码：0608251336。获得新摊销付款单编号失败。\n";
					} // End of if
				}
				catch(Exception e)
				{
					// This catch appends the full exception text including the stack trace, while
					// the other methods append only e.Message.
					ErrorMessage =ErrorMessage+e.ToString();
                    ErrorMessage = ErrorMessage + "错误代码：0608251337。连接服务器失败。\n";
				} // End of try
				return ID;
			} // End of GetNewAmortizeID
		
			//摊销付款单编号是否存在？
			public Boolean AmortizeIDExist(string AmortizeID, ref string ErrorMessage)
			{
				Boolean Exist = false;
				try
				{
					WebServiceAmortize WS=new WebServiceAmortize();
					string WSURL =WS.Url ;
                    ClassLibraryCommon.ClassData.SetUrl(ref WSURL, ServerAddress);
					WS.Url=WSURL ;
                    Exist = WS.AmortizeIDExist(UserInfoString, AmortizeID, ref ErrorMessage); //检查服务器上该摊销付款单编号是否存在
                    // Any text in ErrorMessage forces the result to false, even if the server
                    // reported that the ID exists.
                    if (ErrorMessage != "")
					{
						Exist = false;
                        ErrorMessage = ErrorMessage + "错误代码：0608251338。检查摊销付款单编号失败。\n";
					} // End of if
				}
				catch(Exception e)
				{
                    Exist = false;
                    ErrorMessage = ErrorMessage + e.Message;
                    ErrorMessage = ErrorMessage + "错误代码：0608251339。连接服务器失败。\n";
				} // End of try
				return Exist;
			} // End of AmortizeIDExist

		// 删除单据 返回 删除成功与否
			public Boolean Delete(string AmortizeID, ref string ErrorMessage)
			{
				bool Success = false;
				int RowPosi = -1;
				bool IDFind = false; //是否找到编号

				
                // This is a linear search of the cached rows only. An ID outside the loaded date
                // range, or any ID before a load, is reported as missing and the server is never
                // contacted.
                for (int i = 0; i < RowCount; i++)//查找编号，获得行数
                {
                    if (AmortizeListDS.Tables[0].Rows[i]["摊销付款单编号"].ToString() == AmortizeID)
					{
						RowPosi= i;
                        IDFind = true;//是：已找到。
						break;
					}// End of if
				}// End of for

				if(IDFind == true)// 找到的编号
				{
                    ClassLibraryUserInfo.ClassUserInfo TClassUserInfo = new ClassLibraryUserInfo.ClassUserInfo(UserInfoString);

					try
					{
						string WSURL;
						WebServiceAmortize WS=new WebServiceAmortize();
						WSURL = WS.Url ; // 返回当前应用程序引用的 WebService 的 URL
                        ClassLibraryCommon.ClassData.SetUrl(ref WSURL, ServerAddress); // 设置WebService 的服务器
						WS.Url =WSURL ; // 设置目前应用程序引用的WebService的URL。

                        // The local copy changes only after the server confirms the delete. The
                        // row and its detail are removed at the same index so the two collections
                        // stay aligned.
                        if (WS.DeleteAmortize(UserInfoString, AmortizeID, ref ErrorMessage) == true)
						{
                            AmortizeListDS.Tables[0].Rows.RemoveAt(RowPosi);
                            AmortizeDetail.RemoveAt(RowPosi);
							// After removing one of 5 rows, RowCount becomes 4.
							RowCount = AmortizeListDS.Tables[0].Rows.Count;
							Success = true;
						}
						else
						{
                            ErrorMessage = ErrorMessage + "错误代码：0608251340。删除摊销付款单失败。\n";
						}// End of if
						
					}
					catch( Exception e)
					{
                        ErrorMessage = ErrorMessage + e.Message;
                        ErrorMessage = ErrorMessage + "错误代码：0608251341。连接服务器失败。\n";
					} // End of try
				}
				else//未找到编号
				{
                    ErrorMessage = ErrorMessage + "错误代码：0608251342。该摊销付款单不存在。\n";
				} // End of if
				
				return Success;

			}// End of Delete

			//重置UserInfoString
            public void SetUserInfoString(string UIS)
			{
				// Changing this does not reset Loaded, so Load with the same range still returns
				// the rows cached under the old value.
				UserInfoString = UIS;
			}
			//重置 ServerAddress
            public void SetServerAddress(string SA)
			{
				ServerAddress = SA;
			}
			//装载全部数据到 DS
            public bool LoadAllData(DateTime FromDate, DateTime BeforeDate, ref DataSet DS, ref string ErrorMessage)
			{
				// Fills the caller's DataSet instead of AmortizeListDS and leaves Loaded, RowCount
				// and AmortizeDetail unchanged. DS must be non-null, because DS.Clear is called on
				// it.
				bool Success = false;
				try
				{
					WebServiceAmortize WS=new WebServiceAmortize();
					string WSURL =WS.Url ;
                    ClassLibraryCommon.ClassData.SetUrl(ref WSURL, ServerAddress);
					WS.Url=WSURL ;
					WS.Credentials = CredentialCache.DefaultCredentials;

					DS.Clear();
                    DS.Merge(WS.GetAmortizeAllDataList(UserInfoString, FromDate, BeforeDate, ref ErrorMessage));
                    // As in Load, only an empty ErrorMessage after the call counts as success.
                    if (ErrorMessage == "")
					{
						Success = true;
					}
					else
					{
                        ErrorMessage = ErrorMessage + "错误代码：0608251343。装载摊销付款单基本信息失败。\n";
					} // End of if
				}
				catch(Exception e)
				{
                    ErrorMessage = ErrorMessage + e.Message;
                    ErrorMessage = ErrorMessage + "错误代码：0608251344。装载摊销付款单基本信息失败。\n";
				} // End of try
				return Success;
			}//End of LoadAllData
        //自动生成摊销计划 返回 更新成功与否
            public bool AutoInsertPlan(string AmortizeID, DateTime BeginDate, Decimal Monthes, string Bargainer, string Account,
                                            string PayoutCategory, string SummaryCategory, decimal Money, string staff, ref string ErrorMessage)
            {
                bool Success = false;
                try
                {
                    WebServiceAmortize WS = new WebServiceAmortize();
                    string WSURL = WS.Url;
                    ClassLibraryCommon.ClassData.SetUrl(ref WSURL, ServerAddress);
                    WS.Url = WSURL;

                    // The plan is generated entirely on the server. Neither the cached rows nor
                    // AmortizeDetail are changed here.
                    if (WS.AutoInsertPlan(UserInfoString, AmortizeID, BeginDate, Monthes, Bargainer, Account,
                                            PayoutCategory, SummaryCategory, Money, staff, ref ErrorMessage) == true)
                    {
                        Success = true;
                    }
                    else
                    {
                        ErrorMessage = ErrorMessage + "错误代码：0608251345。自动生成摊销计划失败。\n";
                    }
                }
                catch (Exception ee)
                {
                    ErrorMessage = ErrorMessage + ee.Message;
                    ErrorMessage = ErrorMessage + "错误代码：0608251346。连接服务器失败。\n";
                }
                return Success;
            }
		// 增加单据 返回 新增成功与否
			public Boolean Add(string AmortizeID, DateTime AmortizeDate, string Bargainer, string PayoutCategory, string SummaryCategory, decimal Money, 
                                string Abstract, string Account, string Staff, string Memo, ref string ErrorMessage)
			{
				bool Success = false;// 新增成功与否
            //取得用户编号
                ClassLibraryUserInfo.ClassUserInfo TClassUserInfo = new ClassLibraryUserInfo.ClassUserInfo(UserInfoString);


				try
				{
					WebServiceAmortize WS=new WebServiceAmortize();
					string WSURL =WS.Url ; // 返回当前应用程序引用的 WebService 的 URL
                    ClassLibraryCommon.ClassData.SetUrl(ref WSURL, ServerAddress); // 设置WebService 的服务器
					WS.Url =WSURL ; // 设置目前应用程序引用的WebService的URL。
                    // The server insert happens before any local step. The local append needs
                    // Tables[0], which exists only after a Load has merged data.
                    if (WS.InsertAmortizeBaseInfo(UserInfoString, AmortizeID, AmortizeDate, 
                                            Bargainer, PayoutCategory, SummaryCategory, Money, 
                                                    Abstract, Account, Staff, Memo, ref ErrorMessage) == true)
					{
                        DataRow NewRow;// 新添加的这行摊销付款单
                        // The column names must match the schema of the table returned by
                        // GetAmortizeList, or the assignments throw and the catch below runs.
                        NewRow = AmortizeListDS.Tables[0].NewRow(); //通过 NewRow创建新行
                        NewRow["用户编号"] = TClassUserInfo.UserID;
                        NewRow["摊销付款单编号"] = AmortizeID;
                        NewRow["付款日期"] = AmortizeDate;
                        NewRow["收款单位"] = Bargainer;
                        NewRow["支出分类"] = PayoutCategory;
                        NewRow["核算类别"] = SummaryCategory;
                        NewRow["付款金额"] = Money;
                        NewRow["摘要"] = Abstract;
                        NewRow["支出账户"] = Account;
                        NewRow["经手人"] = Staff;
                        NewRow["备注"] = Memo;

                        // The new row is appended at the end even if AmortizeDate falls outside
                        // StartDate..EndDate, so the cache can hold rows that a reload of the same
                        // range would not return.
                        AmortizeListDS.Tables[0].Rows.Add(NewRow);
                        RowCount = AmortizeListDS.Tables[0].Rows.Count;

                        ClassAmortizeDetail T = new ClassAmortizeDetail();
                        T.Init(ServerAddress, UserInfoString, AmortizeID);
                        // A detail object is appended together with the row to keep the index
                        // pairing with Tables[0].
                        AmortizeDetail.Add(T);
						Success = true;
					}
					else
					{
                        ErrorMessage = ErrorMessage + "错误代码：0608251347。新增摊销付款单失败。\n";
					}// End of if
					
				}
				catch( Exception ee)
				{
                    ErrorMessage = ErrorMessage + ee.Message;
                    ErrorMessage = ErrorMessage + "错误代码：0608251348。连接服务器失败。\n";
					
				} // End of try

				return Success;

			}// End of Add
			
			// 修改单据 返回 更新成功与否
            public Boolean Update(string AmortizeID, DateTime AmortizeDate, string Bargainer, string PayoutCategory, string SummaryCategory, decimal Money, 
                                                                                            string Abstract, string Account, string Staff, string Memo, ref string ErrorMessage)
			{
				bool Success = false;// 更新成功与否
				
				// 查找编号匹配的Row
				
				bool IDFind = false; //是否找到编号
                ClassLibraryUserInfo.ClassUserInfo TClassUserInfo = new ClassLibraryUserInfo.ClassUserInfo(UserInfoString);


				try
				{
					WebServiceAmortize WS=new WebServiceAmortize();
					string WSURL =WS.Url ; // 返回当前应用程序引用的 WebService 的 URL
                    ClassLibraryCommon.ClassData.SetUrl(ref WSURL, ServerAddress); // 设置WebService 的服务器
					WS.Url =WSURL ; // 设置目前应用程序引用的WebService的URL。
                    // The server is updated first and the cached row is searched for afterward.
                    if (WS.UpdateAmortizeBaseInfo(UserInfoString, AmortizeID, AmortizeDate, 
                                                                    Bargainer, PayoutCategory, SummaryCategory, Money, 
                                                                                    Abstract, Account, Staff, Memo, ref ErrorMessage) == true)
					{
                        //更新本地列表
                        for (int i = 0; i < RowCount; i++)//查找编号，获得行数
                        {
                            if (AmortizeListDS.Tables[0].Rows[i]["摊销付款单编号"].ToString() == AmortizeID)
                            {
                                AmortizeListDS.Tables[0].Rows[i]["用户编号"] = TClassUserInfo.UserID;
                                AmortizeListDS.Tables[0].Rows[i]["摊销付款单编号"] = AmortizeID;
                                AmortizeListDS.Tables[0].Rows[i]["付款日期"] = AmortizeDate;
                                AmortizeListDS.Tables[0].Rows[i]["收款单位"] = Bargainer;
                                AmortizeListDS.Tables[0].Rows[i]["支出分类"] = PayoutCategory;
                                AmortizeListDS.Tables[0].Rows[i]["核算类别"] = SummaryCategory;
                                AmortizeListDS.Tables[0].Rows[i]["付款金额"] = Money;
                                AmortizeListDS.Tables[0].Rows[i]["摘要"] = Abstract;
                                AmortizeListDS.Tables[0].Rows[i]["支出账户"] = Account;
                                AmortizeListDS.Tables[0].Rows[i]["经手人"] = Staff;
                                AmortizeListDS.Tables[0].Rows[i]["备注"] = Memo;

                                IDFind = true;//是：已找到。
                                break;
                            }// End of if
                        }// End of for

						// When the ID is not in the cached rows, the server change has already
						// been made, yet the method returns false with the missing-document code.
						if(IDFind == true)
						{
							Success = true;
						}
						else
						{
                            ErrorMessage = ErrorMessage + "错误代码：0608251349。该摊销付款单不存在。\n";
						}// End of if
					}
					else
					{
                        ErrorMessage = ErrorMessage + "错误代码：0608251350。更新摊销付款单失败。\n";
					}// End of if
					
				}
				catch( Exception ee)
				{
                    ErrorMessage = ErrorMessage + ee.Message;
                    ErrorMessage = ErrorMessage + "错误代码：0608251351。连接服务器失败。\n";
					
				} // End of try

				return Success;

			}// End of Update  

		} // End of ClassAmortize

} // End of namespace ClassLibraryOperation.Amortize
