/*
 * Keeps a client-side cache of staff records and mirrors each change made through the staff web
 * service into it. Load and LoadStaffPermission fill the two DataSets once and then return at once
 * while their flags stay true; the other methods look up rows in table 0 through RowCount, call
 * the service, and patch the cached row only when the service reports success. Every service call
 * first points the proxy at ServerAddress through ClassData.SetUrl and passes UserInfoString.
 * Errors are returned by appending text to the caller's ref ErrorMessage, so several calls can
 * build up one message. Load must succeed before methods that read or add rows in
 * StaffListDS.Tables[0].
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Net;
using System.Collections;

using ClassLibraryCommon;
using ClassLibraryUserInfo;

namespace ClassLibraryOperation.Staff
{
	/// <summary>
	/// 员工信息操作类
	/// 注意，服务器端传过来的DataTable(如果没数据)，虽然有表格的格式，可是没有任何表格列信息
	/// </summary>
	public class ClassStaff
	{
		/// <summary>
		/// Cache flag for StaffListDS: while true, Load skips the server. SystemAutoAdd and
		/// ActiveStaff clear it to force a reload on the next Load.
		/// </summary>
		public bool Loaded;

		/// <summary>
		/// Server address given to ClassData.SetUrl before every service call; changing it through
		/// SetServerAddress does not clear Loaded.
		/// </summary>
		private string ServerAddress = "";

		/// <summary>
		/// Staff rows as returned by GetStaffList. Every row lookup and every row change uses table
		/// 0.
		/// </summary>
		public DataSet StaffListDS = new DataSet();
		/// <summary>
		/// Copy of StaffListDS.Tables[0].Rows.Count. All loops use it as their bound, so each
		/// method that adds or removes rows reassigns it right after.
		/// </summary>
		public int RowCount;

		/// <summary>
		/// Session string passed as the first argument to every service call and parsed by
		/// ClassUserInfo for the current user ID and staff name.
		/// </summary>
		private string UserInfoString = "";

		// 权限管理控制变量
		public bool StaffPermissionListLoaded;
		/// <summary>
		/// Permission records from GetStaffsPermissionList, cached under StaffPermissionListLoaded
		/// the same way StaffListDS is cached under Loaded.
		/// </summary>
		public DataSet StaffPermissionListDS = new DataSet();


		/// <summary>
		/// 构造函数
		/// </summary>
		/// <param name="SystemParameter">SystemParameter类包含以下属性
		/// public string UserInfoString;
		/// public string ServerAddress;
		/// </param>
		public ClassStaff(ClassSystemParameter SystemParameter)
		{
			// Both values are copied once here; later changes go through SetServerAddress and
			// SetUserInfoString.
			ServerAddress = SystemParameter.ServerAddress;
			UserInfoString = SystemParameter.UserInfoString;
		}


		/// <summary>
		/// 使用Web服务，装载员工基本信息
		/// </summary>
		/// <param name="ErrorMessage">若函数内部出现异常，返回异常信息</param>
		public bool Load(ref string ErrorMessage)
		{
			bool Is;
			Is = false;
			
			// A cached list is returned as success without checking the server again; callers must
			// clear Loaded to get fresh data.
			if (Loaded == true)
			{
				Is = true;
			} 
			else 
			{
				try
				{
					ServiceStaff Service = new ServiceStaff();
				
					// 服务器后续处理要用的变量不能少
					// 更改设置以使用户可以设置自己的服务器
					string ss = Service.Url;
					// SetUrl rewrites the proxy's default URL so that it targets ServerAddress;
					// the result is written back because the proxy's Url is a property.
					ClassData.SetUrl(ref ss, ServerAddress);
					Service.Url = ss;

					// Sends the current Windows user's credentials with the request.
					Service.Credentials = CredentialCache.DefaultCredentials;
					// Clear then Merge replaces the old rows with the service result instead of
					// piling them onto the existing cache.
					StaffListDS.Clear();
					StaffListDS.Merge(Service.GetStaffList(UserInfoString, ref ErrorMessage));

					// Success is judged only by ErrorMessage staying empty, so a caller that
					// passes in a non-empty message gets false here even if the data arrived.
					if (ErrorMessage == "")
					{
						// Assumes the merged DataSet has at least one table; the class note says
						// an empty result still carries a table.
						RowCount = StaffListDS.Tables[0].Rows.Count;
						Loaded = true;
						Is = true;
					}
					else
					{
						Loaded = false;
						// The service's own message comes first and this code is appended after
						// it.
						ErrorMessage = ErrorMessage + "错误代码：0503121027。装载员工基本信息列表失败。\n";
					}
				}
				catch(Exception ep)
				{ 
					// The flag is cleared on exceptions too, so the next Load tries the server
					// again.
					Loaded = false;
                    ErrorMessage = ErrorMessage + ep.Message;
					ErrorMessage = ErrorMessage + "错误代码：0503121028。连接服务器失败。\n";
				}
			}
			
			return Is;
		}


		/// <summary>
		/// 根据输入的员工姓名字串，使用Web服务，删除该员工
		/// </summary>
		/// <param name="StaffName">假定该员工的姓名</param>
		/// <param name="ErrorMessage">若函数内部出现异常，返回异常信息</param>
		public bool Delete(string StaffName, ref string ErrorMessage)
		{
			bool Is;
			Is = false;
			int i;
			i = -1;

			bool Have; // 表示是否找到指定员工
			Have = false;

			// Exact, case-sensitive match on the name column; only the first matching row is found
			// and later removed.
			for (int j=0; j<RowCount; j++)
			{
				if (StaffListDS.Tables[0].Rows[j]["员工姓名"].ToString() == StaffName)
				{
					i = j;
					Have = true;
					break;
				}
			}

			if (Have)
			{
				try
				{
					ServiceStaff Service = new ServiceStaff();
					
					// 服务器后续处理要用的变量不能少
					// 更改设置以使用户可以设置自己的服务器
					string ss = Service.Url;
					ClassData.SetUrl(ref ss, ServerAddress);
					Service.Url = ss;

					// The server delete happens first; the cached row is removed only when it
					// reports success, so a failure leaves the cache unchanged.
					if(Service.DeleteStaffInfo(UserInfoString, StaffName, ref ErrorMessage))
					{
						// i comes from the lookup above, which ran before the service call, so the
						// row index is still valid.
						StaffListDS.Tables[0].Rows.RemoveAt(i);
						RowCount = StaffListDS.Tables[0].Rows.Count;
						Is = true;
					}
					else
					{
						ErrorMessage = ErrorMessage + "错误代码：0505221807。删除员工基本信息失败。\n";
					}
				}
				catch(Exception ep)
				{
					ErrorMessage = ErrorMessage + ep;
					ErrorMessage = ErrorMessage + "错误代码：0505221808。连接服务器失败。\n";
				}
			}
			else
			{
				// Nothing is sent to the server when the name is not in the cache.
				ErrorMessage = ErrorMessage + "错误代码：0505221809。该员工基本信息不存在。\n";
			}

			return Is;
		}


		/// <summary>
		/// 根据输入员工姓名的字串，使用Web服务，系统自动增加员工
		/// </summary>
		/// <param name="StaffName">员工姓名</param>
		/// <param name="ErrorMessage">若函数内部出现异常，返回异常信息</param>
		/// <returns></returns>
		public bool SystemAutoAdd(string StaffName, ref string ErrorMessage)
		{
			bool Is;
			Is = false;
			// Parsed here so that UserID can fill the user column of the new cached row.
			ClassUserInfo UserInfo = new ClassUserInfo(UserInfoString);

			try
			{
				ServiceStaff Service = new ServiceStaff();
				
				// 服务器后续处理要用的变量不能少
				// 更改设置以使用户可以设置自己的服务器
				string ss = Service.Url;
				ClassData.SetUrl(ref ss, ServerAddress);
				Service.Url = ss;


				// 如果待增加的内容已经出现在被禁人员当中，需要对是否恢复进行提示
				if (Service.StaffNameExist(UserInfoString, StaffName, ref ErrorMessage))
				{
					// A true answer that comes with an error message is treated as a failure, and
					// no dialog is shown.
					if (ErrorMessage == "")
					{
						// Blocks on a modal Yes/No dialog, so this method must run on the UI
						// thread.
						if (MessageBox.Show("系统发现您在经手人一项中输入的“" + StaffName + "”是已被删除但曾经发生过经手业务的员工。\n\n若您现在输入的员工就是以前的那个员工的话，系统可以为您自动恢复这个员工以及与其相关的历史信息。\n\n恢复请点是，不恢复请点否。", "确认恢复数据", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
						{
							if (Service.ActiveStaff(UserInfoString, StaffName, ref ErrorMessage))
							{
								// The cached row only gets placeholder values. Loaded is cleared
								// below so that the next Load replaces them with the server's real
								// values for the restored staff member.
								DataRow NewLineRow = StaffListDS.Tables[0].NewRow();
								NewLineRow["用户编号"] = UserInfo.UserID;
								NewLineRow["员工姓名"] = StaffName;
								NewLineRow["登录名称"] = "禁止登录";
								NewLineRow["岗位"] = "尚未设置岗位";
								// A fixed placeholder birthday, the same one used in the insert
								// branch below.
								NewLineRow["生日"] = DateTime.Parse("2005-01-01");
								NewLineRow["备注"] = "系统自动增加项目";
								StaffListDS.Tables[0].Rows.Add(NewLineRow);
								RowCount = StaffListDS.Tables[0].Rows.Count;
								// 将该标志设置为假，强制该程序从服务器重新装载，保证数据刷新，但该处理速度较慢
								Loaded = false;
								Is = true;
							}
							else
							{
								ErrorMessage = ErrorMessage + "错误代码：0603122336。新增员工基本信息失败。\n";
							}
						}
						else
						{
							// CheckAndMaintenanceList searches for this exact text to tell a
							// user's refusal apart from a real failure.
							ErrorMessage = ErrorMessage + "用户取消恢复操作。\n";
							Is = false;
						}
					}
					else
					{
						ErrorMessage = ErrorMessage + "错误代码：0603122335。新增员工基本信息失败。\n";
					}
				}
				else
				{
					// A false answer from StaffNameExist counts as "not found" only when it comes
					// with no error message; otherwise it falls to the failure branch below.
					if (ErrorMessage == "")
					{
						// A new name is inserted on the server with the same placeholder fields
						// that are written to the cached row, so Loaded stays true in this branch.
						if(Service.InsertSystemAutoStaff(UserInfoString, StaffName, ref ErrorMessage))
						{
							DataRow NewLineRow = StaffListDS.Tables[0].NewRow();
							NewLineRow["用户编号"] = UserInfo.UserID;
							NewLineRow["员工姓名"] = StaffName;
							NewLineRow["登录名称"] = "禁止登录";
							NewLineRow["岗位"] = "尚未设置岗位";
							NewLineRow["生日"] = DateTime.Parse("2005-01-01");
							NewLineRow["备注"] = "系统自动增加项目";
							StaffListDS.Tables[0].Rows.Add(NewLineRow);
							RowCount = StaffListDS.Tables[0].Rows.Count;
							Is = true;
						}
						else
						{
							ErrorMessage = ErrorMessage + "错误代码：0505221810。新增员工基本信息失败。\n";
						}
					}
					else
					{
						ErrorMessage = ErrorMessage + "错误代码：0603122334。新增员工基本信息失败。\n";
					}
				}
			}
			catch(Exception ep)
			{
				ErrorMessage = ErrorMessage + ep.Message;
				ErrorMessage = ErrorMessage + "错误代码：0505221811。连接服务器失败。\n";
			}

			return Is;
		}


		/// <summary>
		/// 根据给定的员工列表中的员工姓名，对其进行修改，使用Web服务，修改该员工的信息
		/// </summary>
		/// <param name="OldStaffName">员工修改前的姓名</param>
		/// <param name="StaffName">员工修改后的姓名</param>
		/// <param name="LoginName">员工的登录名称</param>
		/// <param name="TelNo">员工的电话号码</param>
		/// <param name="Pwd">员工登录系统的密码</param>
		/// <param name="modifyPermission">员工的修改权限</param>
		/// <param name="selectStaffPermission">员工对经手人选择的权限</param>
		/// <param name="modifyDatePermission">员工针对人员及日期的修改权限</param>
		/// <param name="ID">员工身份证号</param>
		/// <param name="Sex">员工性别</param>
		/// <param name="Birthday">员工生日</param>
		/// <param name="Position">员工岗位代号</param>
		/// <param name="Address">员工住址</param>
		/// <param name="Memo">备注</param>
		/// <param name="ErrorMessage">若函数内部出现异常，返回异常信息</param>
		/// <returns></returns>
		public bool Update(string OldStaffName, string StaffName, string LoginName, string TelNo, string Pwd, string modifyPermission, string selectStaffPermission, string modifyDatePermission, string ID, string Sex, DateTime Birthday, string Position, string Address, string Memo, ref string ErrorMessage)
		{
			bool Is;
			Is = false;

			// A name equal to the reserved administrator name after trimming gets a leading space,
			// so the stored value differs from the administrator entry; the same changed value is
			// also written to the cache below.
			if (StaffName.Trim() == "管理员")
			{
				// 防止别人的姓名和管理员相同
				StaffName = " 管理员";
			}

			bool Have; // 表示是否找到指定员工
			Have = false;
			int row = 0;

			// The match ignores surrounding spaces and letter case, so "  abc" finds a cached
			// "ABC"; row keeps the matching index after the break.
			for (row=0; row<RowCount; row++)
			{
				// 将员工姓名存在于DATASET中
				if (StaffListDS.Tables[0].Rows[row]["员工姓名"].ToString().Trim().ToUpper() == OldStaffName.Trim().ToUpper())
				{
					Have = true;
					break;
				}
			}

			if (Have)
			{
				try
				{
					ServiceStaff Service = new ServiceStaff();
					
					// 服务器后续处理要用的变量不能少
					// 更改设置以使用户可以设置自己的服务器
					string ss = Service.Url;
					ClassData.SetUrl(ref ss, ServerAddress);
					Service.Url = ss;

					// The server receives the original OldStaffName, not the trimmed or
					// upper-cased form used for the lookup.
					if(Service.UpdateStaffInfo(UserInfoString, OldStaffName, StaffName, LoginName, TelNo, Pwd, modifyPermission, selectStaffPermission, modifyDatePermission, ID, Sex, Birthday, Position, Address, Memo, ref ErrorMessage))
					{
						// The cached row is patched field by field instead of reloaded; the column
						// names must match those in the server's table.
						StaffListDS.Tables[0].Rows[row]["员工姓名"] = StaffName;
						StaffListDS.Tables[0].Rows[row]["登录名称"] = LoginName;
						StaffListDS.Tables[0].Rows[row]["电话"] = TelNo;
						StaffListDS.Tables[0].Rows[row]["登录密码"] = Pwd;
						StaffListDS.Tables[0].Rows[row]["允许修改单据"] = modifyPermission;
						StaffListDS.Tables[0].Rows[row]["允许选择经手人"] = selectStaffPermission;
						StaffListDS.Tables[0].Rows[row]["允许修改票据时间"] = modifyDatePermission;
						StaffListDS.Tables[0].Rows[row]["身份证号"] = ID;
						StaffListDS.Tables[0].Rows[row]["性别"] = Sex;
						StaffListDS.Tables[0].Rows[row]["岗位"] = Position;
						StaffListDS.Tables[0].Rows[row]["住址"] = Address;
						StaffListDS.Tables[0].Rows[row]["备注"] = Memo;
						StaffListDS.Tables[0].Rows[row]["生日"] = Birthday;
						Is = true;
						// Exact comparison, so a change only in case or spaces also counts as a
						// rename and clears the permission cache, which may hold the old name.
						if (StaffName != OldStaffName)
						{
							StaffPermissionListLoaded = false;
						}
					}
					else
					{
						ErrorMessage = ErrorMessage + "错误代码：0505221804。更新员工基本信息失败。\n";
					}
				}
				catch(Exception ep)
				{
					ErrorMessage = ErrorMessage + ep;
					ErrorMessage = ErrorMessage + "错误代码：0505221805。连接服务器失败。\n";
				}
			
			}
			else
			{
				ErrorMessage = ErrorMessage + "错误代码：0505221806。该员工基本信息不存在。\n";
			}

			return Is;
		}


		/// <summary>
		/// 根据输入的组合框，返回其组合框的下拉列表
		/// </summary>
		/// <param name="CB">组合框</param>
		public void FillComboBox(ref ComboBox CB)
		{
			// Items are cleared before BeginUpdate, so the clear is not batched with the adds
			// below.
			CB.Items.Clear();
			CB.BeginUpdate();

			// The prompt is always item 0, so staff name i is at combo index i + 1.
			CB.Items.Add("- 请选择 -");
			for (int i=0; i<RowCount; i++)
			{
				string s = StaffListDS.Tables[0].Rows[i]["员工姓名"].ToString();
				CB.Items.Add(s);
			}

			CB.EndUpdate();
		}


		/// <summary>
		/// 重写FillComboBox方法，根据输入的TipMessageType和ComboBox进行自定义第一行提示信息
		/// </summary>
		/// <param name="CB">组合框</param>
		/// <param name="TipMessageType">提示信息类型</param>
		public void FillComboBox(ref ComboBox CB, int TipMessageType)
		{
			CB.Items.Clear();
			CB.BeginUpdate();

			// Types 1 and 10 add the prompt line; any other value adds no prompt, and the names
			// start at index 0.
			if (TipMessageType == 1 || TipMessageType == 10)
			{
				CB.Items.Add("- 请输入或选择 -");
			}
			for (int i=0; i<RowCount; i++)
			{
				string s = StaffListDS.Tables[0].Rows[i]["员工姓名"].ToString();
				// Type 10 lists only staff who can log in: the administrator and rows whose login
				// name is the "禁止登录" marker are skipped. For example, a row added by SystemAutoAdd
				// is left out.
				if (TipMessageType == 10)
				{
					string t = StaffListDS.Tables[0].Rows[i]["登录名称"].ToString();
					// The name is trimmed before the check, so the space-prefixed name written by
					// Update is also excluded.
					if (s.Trim() != "管理员" && t != "禁止登录")
					{
						CB.Items.Add(s);
					}
				}
				else
				{
					CB.Items.Add(s);
				}
			}

			CB.EndUpdate();
		}

		
		/// <summary>
		/// 更新输入的员工名是否已在该下拉列表中；若不存在则调用SystemAutoAdd方法
		/// </summary>
		/// <param name="CB">员工名称的组合框</param>
		/// <param name="ErrorMessage">若函数内部出现异常，返回异常信息</param>
		public bool UpdateList(ref ComboBox CB, ref string ErrorMessage)
		{
			bool Is = false;

			// 所有截止到现在出现三种标识，若为这三种标识则返回真
			string s1 = CB.Text.Trim();
			// Blank text or either prompt line from FillComboBox counts as valid, and nothing is
			// added.
			if (s1 == "" || s1 == "- 请选择 -" || s1 == "- 请输入或选择 -")
			{
				Is = true;
			}
			else
			{
				bool Have = false; // 指示是否在该下拉列表中已存在该内容
				int n = CB.Items.Count;
				// Checks the combo's own items, not StaffListDS, ignoring case and spaces; the
				// prompt item takes part in the search too.
				for (int i=0; i<n; i++)
				{
					if (CB.Items[i].ToString().Trim().ToUpper() == s1.Trim().ToUpper())
					{
						Have = true;
						Is = true;
						break;
					}
				}
				if (Have == false)
				{
					// An unknown name is created or restored on the server and then added to the
					// combo, so the list and the typed text agree.
					if (SystemAutoAdd(s1, ref ErrorMessage))
					{
						CB.Items.Add(s1);
						Is = true;
					}
					else
					{
						ErrorMessage = ErrorMessage + "错误代码：0503140126。自动新增员工信息失败。\n";
					}
				}
			}
			
			return Is;
		}


		/// <summary>
		/// 根据输入的员工姓名字串，判断该员工是否存在
		/// </summary>
		/// <param name="StaffName">员工姓名</param>
		public bool NameExist(string StaffName)
		{
			bool Is;
			Is = false;

			// Cache-only check that ignores case and surrounding spaces; it returns false when
			// nothing has been loaded, because RowCount is then 0.
			for (int row=0; row<RowCount; row++)
			{
				if (StaffListDS.Tables[0].Rows[row]["员工姓名"].ToString().Trim().ToUpper() == StaffName.Trim().ToUpper())
				{
					Is = true;
					break;
				}
			}

			return Is;
		}


		/// <summary>
		/// 根据输入的登录名称字串，判断该登录员工名称是否存在
		/// </summary>
		/// <param name="LoginName">登录名称</param>
		public bool LoginNameExist(string LoginName)
		{
			bool Is;
			Is = false;

			// Ignores case but, unlike NameExist, does not trim either side.
			for (int row=0; row<RowCount; row++)
			{
				// 将登录名称存在于DATASET中
				if (StaffListDS.Tables[0].Rows[row]["登录名称"].ToString().ToUpper() == LoginName.ToUpper())
				{
					Is = true;
					break;
				}
			}

			return Is;
		}


		/// <summary>
		/// 使用Web服务，增加员工信息
		/// </summary>
		/// <param name="StaffName">员工姓名</param>
		/// <param name="LoginName">登录名称</param>
		/// <param name="Pwd">登录密码</param>
		/// <param name="modifyPermission">处理相关单据的权限</param>
		/// <param name="selectStaffPermission">允许选择经手人的权限</param>
		/// <param name="modifyDatePermission">允许修改发票时间的权限</param>
		/// <param name="Post">员工的岗位</param>
		/// <param name="Id">员工的身份证号</param>
		/// <param name="Sex">员工的性别</param>
		/// <param name="Birthday">员工的生日</param>
		/// <param name="Address">员工的住址</param>
		/// <param name="Tel">员工的电话</param>
		/// <param name="IsPost">员工在职标记</param>
		/// <param name="Memo">备注</param>
		/// <param name="ErrorMessage">若函数内部出现异常，返回异常信息</param>
		public bool Add(string StaffName, string LoginName, string Pwd, string modifyPermission, string selectStaffPermission, string modifyDatePermission, string Post, string Id, string Sex, DateTime Birthday, string Address, string Tel, string IsPost, string Memo, ref string ErrorMessage)
		{
			bool Is;
			Is = false;
			// Parsed for UserID, which fills the user column of the new cached row.
			ClassUserInfo UserInfo = new ClassUserInfo(UserInfoString);
			
			try
			{
				ServiceStaff Service = new ServiceStaff();
				
				// 服务器后续处理要用的变量不能少
				// 更改设置以使用户可以设置自己的服务器
				string ss = Service.Url;
				ClassData.SetUrl(ref ss, ServerAddress);
				Service.Url = ss;

				// The cached row is added only after the server insert succeeds, so a failure
				// leaves the cache as it was.
				if(Service.InsertStaffInfo(UserInfoString, StaffName, LoginName, Pwd, modifyPermission, selectStaffPermission, modifyDatePermission, Post, Id, Sex, Birthday, Address, Tel, IsPost, Memo, ref ErrorMessage))
				{
					DataRow NewLineRow = StaffListDS.Tables[0].NewRow();
					NewLineRow["用户编号"] = UserInfo.UserID;
					NewLineRow["员工姓名"] = StaffName;
					NewLineRow["登录名称"] = LoginName;
					NewLineRow["登录密码"] = Pwd;
					NewLineRow["允许修改单据"] = modifyPermission;
					NewLineRow["允许选择经手人"] = selectStaffPermission;
					NewLineRow["允许修改票据时间"] = modifyDatePermission;
					NewLineRow["岗位"] = Post;
					NewLineRow["身份证号"] = Id;
					NewLineRow["性别"] = Sex;
					NewLineRow["生日"] = Birthday;
					NewLineRow["住址"] = Address;
					NewLineRow["电话"] = Tel;
					// The cached flag is always set to the "是" value whatever IsPost holds; IsPost
					// only reaches the server.
					NewLineRow["是否在职"] = "是";
					NewLineRow["备注"] = Memo;
					StaffListDS.Tables[0].Rows.Add(NewLineRow);
					RowCount = StaffListDS.Tables[0].Rows.Count;
					Is = true;
				}
				else
				{
					ErrorMessage = ErrorMessage + "错误代码：0503111831。新增人员基本信息失败。\n";
				}
			}
			catch(Exception ep)
			{
				ErrorMessage = ErrorMessage + ep;
				ErrorMessage = ErrorMessage + "错误代码：0503111832。连接服务器失败。\n";
			}
			
			return Is;
		}


		/// <summary>
		/// 输入新的用户密码，使用Web服务，修改该密码
		/// </summary>
		/// <param name="NewPassword">新的用户密码</param>
		/// <param name="ErrorMessage">若函数内部出现异常，返回异常信息</param>
		public bool ChangePassword(string NewPassword, ref string ErrorMessage)
		{
			// The staff member to update is the logged-in user taken from UserInfoString, not a
			// parameter.
			ClassUserInfo UserInfo = new ClassUserInfo(UserInfoString);
			
			// 以下是获取本程序中当前的操作人，刷新相关数据，避免为了同步而进行的重新装载
			string StaffName = UserInfo.StaffName;

			bool Is;
			Is = false;
			bool Have;
			Have = false;
			int row = 0;

			// Same case-insensitive, trimmed match as Update; row keeps the matching index for the
			// patch below.
			for (row=0; row<RowCount; row++)
			{
				// 将员工姓名存在于DATASET中
				if (StaffListDS.Tables[0].Rows[row]["员工姓名"].ToString().Trim().ToUpper() == StaffName.Trim().ToUpper())
				{
					Have = true;
					break;
				}
			}

			if (Have)
			{
				try
				{
					ServiceStaff Service = new ServiceStaff();
					
					// 服务器后续处理要用的变量不能少
					// 更改设置以使用户可以设置自己的服务器
					string ss = Service.Url;
					ClassData.SetUrl(ref ss, ServerAddress);
					Service.Url = ss;

					// Only UserInfoString and the new password are sent, so the server picks the
					// account from the session; the lookup above only decides whether the call is
					// made.
					if(Service.ChangeStaffPassword(UserInfoString, NewPassword, ref ErrorMessage))
					{
						// The cache is patched in place so that no reload is needed to keep it in
						// step with the server.
						StaffListDS.Tables[0].Rows[row]["登录密码"] = NewPassword;
						Is = true;
					}
					else
					{
						ErrorMessage = ErrorMessage + "错误代码：0506031013。更新员工基本信息失败。\n";
					}
				}
				catch (Exception ep)
				{
					ErrorMessage = ErrorMessage + ep;
					ErrorMessage = ErrorMessage + "错误代码：0506031014。连接服务器失败。\n";
				}
			
			}
			else
			{
				ErrorMessage = ErrorMessage + "错误代码：0506031015。该员工基本信息不存在。\n";
			}

			return Is;
		}


		/// <summary>
		/// 设置UserInfoString字串
		/// </summary>
		/// <param name="UIS">UserInfoString字串</param>
		public void SetUserInfoString(string UIS)
		{
			UserInfoString = UIS;
		}


		/// <summary>
		/// 设置服务器地址
		/// </summary>
		/// <param name="SA">服务器地址</param>
		public void SetServerAddress(string SA)
		{
			ServerAddress = SA;
		}


		/// <summary>
		/// 根据员工姓名及新的登录名称，使用Web服务，更改员工登录名称
		/// </summary>
		/// <param name="StaffName">员工姓名</param>
		/// <param name="NewLoginName">新的登录名称</param>
		/// <param name="ErrorMessage">若函数内部出现异常，返回异常信息</param>
		public bool UpdateLoginName(string StaffName, string NewLoginName, ref string ErrorMessage)
		{
			bool Is;
			Is = false;

			try
			{
				ServiceStaff Service = new ServiceStaff();
				
				// 服务器后续处理要用的变量不能少
				// 更改设置以使用户可以设置自己的服务器
				string ss = Service.Url;
				ClassData.SetUrl(ref ss, ServerAddress);
				Service.Url = ss;

				if(Service.UpdateLoginName(UserInfoString, StaffName, NewLoginName, ref ErrorMessage))
				{
					// Runs only after the server change. It uses an exact, case-sensitive match,
					// so a name that differs from the cache only in case updates the server but
					// not the cache.
					for (int i=0; i<RowCount; i++)
					{
						if (StaffListDS.Tables[0].Rows[i]["员工姓名"].ToString() == StaffName)
						{
							StaffListDS.Tables[0].Rows[i]["登录名称"] = NewLoginName;
							Is = true;
							break;
						}
					}
					
					// Here the server already holds the new login name, yet the method returns
					// false because the cache could not be updated.
					if (!Is)
					{
						ErrorMessage = ErrorMessage + "错误代码：0507280933。刷新员工登录名称失败。\n";
					}
				}
				else
				{
					ErrorMessage = ErrorMessage + "错误代码：0507182319。更新员工登录名称失败。\n";
				}
			}
			catch(Exception ep)
			{
				ErrorMessage = ErrorMessage + ep;
				ErrorMessage = ErrorMessage + "错误代码：0507182320。连接服务器失败。\n";
			}

			return Is;
		}


		/// <summary>
		/// 根据输入的员工姓名，判断该姓名是否已经出现在数据库中
		/// </summary>
		/// <param name="StaffName">员工名称</param>
		/// <param name="ErrorMessage">若函数内部出现异常，返回异常信息</param>
		/// <returns></returns>
		public bool StaffNameExistInDatabase(string StaffName, ref string ErrorMessage)
		{
			bool Is;
			// Starts true, so an exception returns true, meaning "exists", with the exception text
			// appended to ErrorMessage.
			Is = true;

			try
			{
				ServiceStaff Service = new ServiceStaff();
				
				// 服务器后续处理要用的变量不能少
				// 更改设置以使用户可以设置自己的服务器
				string ss = Service.Url;
				ClassData.SetUrl(ref ss, ServerAddress);
				Service.Url = ss;

				// Unlike the cache-only NameExist, this asks the server, which can also know names
				// that are not in the loaded list.
				Is = Service.StaffNameExist(UserInfoString, StaffName, ref ErrorMessage);
			}
			catch(Exception ep)
			{
				ErrorMessage = ErrorMessage + ep;
				ErrorMessage = ErrorMessage + "错误代码：0507182320。连接服务器失败。\n";
			}

			return Is;
		}


		/// <summary>
		/// 根据输入的登录名称，判断该登录名称是否已经出现在数据库中
		/// </summary>
		/// <param name="LoginName">登录名称</param>
		/// <param name="ErrorMessage">若函数内部出现异常，返回异常信息</param>
		/// <returns></returns>
		public bool LoginNameExistInDatabase(string LoginName, ref string ErrorMessage)
		{
			bool Is;
			// Starts true, so an exception returns true, meaning "exists", just as in
			// StaffNameExistInDatabase.
			Is = true;

			try
			{
				ServiceStaff Service = new ServiceStaff();
				
				// 服务器后续处理要用的变量不能少
				// 更改设置以使用户可以设置自己的服务器
				string ss = Service.Url;
				ClassData.SetUrl(ref ss, ServerAddress);
				Service.Url = ss;

				Is = Service.LoginNameExist(UserInfoString, LoginName, ref ErrorMessage);
			}
			catch(Exception ep)
			{
				ErrorMessage = ErrorMessage + ep;
				ErrorMessage = ErrorMessage + "错误代码：0507182321。连接服务器失败。\n";
			}

			return Is;
		}


		/// <summary>
		/// 根据输入的原员工姓名和新的员工姓名，修改指定员工名称
		/// </summary>
		/// <param name="StaffName">原员工姓名</param>
		/// <param name="NewStaffName">新的员工姓名</param>
		/// <param name="ErrorMessage">若函数内部出现异常，返回异常信息</param>
		/// <returns></returns>
		public bool UpdateStaffName(string StaffName, string NewStaffName, ref string ErrorMessage)
		{
			bool Is;
			Is = false;

			try
			{
				bool Have;
				Have = false;
				int row = 0;
				
				ServiceStaff Service = new ServiceStaff();
				
				// 服务器后续处理要用的变量不能少
				// 更改设置以使用户可以设置自己的服务器
				string ss = Service.Url;
				ClassData.SetUrl(ref ss, ServerAddress);
				Service.Url = ss;

				// Exact, case-sensitive lookup; the server is not called when the name is not
				// cached.
				for (row=0; row<RowCount; row++)
				{
					if (StaffName == StaffListDS.Tables[0].Rows[row]["员工姓名"].ToString())
					{
						Have = true;
						break;
					}
				}
				if (Have)
				{
					// Only the name column of the cached row changes; unlike Update, this does not
					// clear StaffPermissionListLoaded.
					if (Service.UpdateStaffName(UserInfoString, StaffName, NewStaffName, ref ErrorMessage))
					{
						StaffListDS.Tables[0].Rows[row]["员工姓名"] = NewStaffName;
						Is = true;
					}
					else
					{
						ErrorMessage = ErrorMessage + "错误代码：0507191352。更新员工姓名失败。\n";
					}
				}
				else
				{
					ErrorMessage = ErrorMessage + "错误代码：0507280936。更新员工姓名失败。\n";
				}
			}
			catch(Exception ep)
			{
				ErrorMessage = ErrorMessage + ep;
				ErrorMessage = ErrorMessage + "错误代码：0507191353。连接服务器失败。\n";
			}

			return Is;
		}

    
		/// <summary>
		/// 根据条件激活指定的人员
		/// </summary>
		/// <param name="StaffName">人员的姓名</param>
		/// <param name="ErrorMessage">若函数内部出现异常，返回异常信息</param>
		/// <returns></returns>
		public bool ActiveStaff(string StaffName, ref string ErrorMessage)
		{
			bool Is;
			Is = false;

			try
			{
				ServiceStaff Service = new ServiceStaff();
				
				// 服务器后续处理要用的变量不能少
				// 更改设置以使用户可以设置自己的服务器
				string ss = Service.Url;
				ClassData.SetUrl(ref ss, ServerAddress);
				Service.Url = ss;

				// After the server restores the staff member, the whole list is reloaded instead
				// of building a row locally as SystemAutoAdd does.
				if (Service.ActiveStaff(UserInfoString, StaffName, ref ErrorMessage))
				{
					// Without this, Load would return the old cached list at once and the restored
					// name would never be found.
					Loaded = false;
					if (this.Load(ref ErrorMessage))
					{
						// Success now depends on the restored name appearing in the reloaded list
						// by an exact match.
						Is = false;
						for (int i=0; i<RowCount; i++)
						{
							if (StaffListDS.Tables[0].Rows[i]["员工姓名"].ToString() == StaffName)
							{
								Is = true;
								break;
							}
						}
						if (!Is)
						{
							ErrorMessage = ErrorMessage + "错误代码：0507220904。装载新员工基本信息失败。\n";
						}
					}
					else
					{
						ErrorMessage = ErrorMessage + "错误代码：0507220901。装载新员工基本信息失败。\n";
					}
				}
				else
				{
					ErrorMessage = ErrorMessage + "错误代码：0507220902。激活员工基本信息失败。\n";
				}
			}
			catch(Exception ep)
			{
				ErrorMessage = ErrorMessage + ep;
				ErrorMessage = ErrorMessage + "错误代码：0507220903。连接服务器失败。\n";
			}

			return Is;
		}


		// 以下是操作功能权限的函数

		/// <summary>
		/// 使用Web服务，写入或修改功能名称列表操作
		/// FunctionNameList中存放的是要具有使用权限的功能
		/// 如果该员工已有有权限操作的功能，应当首先进行清除处理
		/// </summary>
		/// <param name="StaffName">员工姓名</param>
		/// <param name="LoginName">员工登录名称</param>
		/// <param name="FunctionNameList">员工ArrayList类型功能名称列表</param>
		/// <param name="ErrorMessage">若函数内部出现异常，返回异常信息</param>
		public bool UpdateStaffPermissionList(string StaffName, string LoginName, ArrayList FunctionNameList, ref string ErrorMessage)
		{
			bool Is;
			Is=false;
			// The ArrayList is turned into one string by ClassData.GetListString before the call;
			// the server receives only that string.
			string ListString = ClassData.GetListString(FunctionNameList);

			try
			{
				ServiceStaff Service = new ServiceStaff();
				
				// 服务器后续处理要用的变量不能少
				// 更改设置以使用户可以设置自己的服务器
				string ss = Service.Url;
				ClassData.SetUrl(ref ss, ServerAddress);
				Service.Url = ss;

				// The result comes straight from the server; nothing is cached locally, and
				// StaffPermissionListLoaded is left as it is.
				Is = Service.UpdateStaffPermissionList(UserInfoString, StaffName, LoginName, ListString, ref ErrorMessage);

				// 服务器返回失败时，补充错误信息
				if (!Is)
				{
					ErrorMessage = ErrorMessage + "更新员工权限列表失败。\n";
				}
			}
			catch(Exception ep)
			{
				ErrorMessage = ErrorMessage + ep;
				ErrorMessage = ErrorMessage + "错误代码：0606091000。连接服务器失败。\n";
			}

			return Is;		
		}


		/// <summary>
		/// 使用Web服务，装载员工权限控制记录列表
		/// </summary>
		/// <param name="ErrorMessage">若函数内部出现异常，返回异常信息</param>
		public bool LoadStaffPermission(ref string ErrorMessage)
		{
			bool Is;
			Is = false;
			
			// Same caching rule as Load: a true flag returns success without calling the server.
			if (StaffPermissionListLoaded == true)
			{
				Is = true;
			} 
			else 
			{
				try
				{
					ServiceStaff Service = new ServiceStaff();
				
					// 服务器后续处理要用的变量不能少
					// 更改设置以使用户可以设置自己的服务器
					string ss = Service.Url;
					ClassData.SetUrl(ref ss, ServerAddress);
					Service.Url = ss;

					Service.Credentials = CredentialCache.DefaultCredentials;
					StaffPermissionListDS.Clear();
					StaffPermissionListDS.Merge(Service.GetStaffsPermissionList(UserInfoString, ref ErrorMessage));

					// As in Load, any text already in ErrorMessage, even from earlier calls, makes
					// this count as a failure.
					if (ErrorMessage == "")
					{
						StaffPermissionListLoaded = true;
						Is = true;
					}
					else
					{
						StaffPermissionListLoaded = false;
						ErrorMessage = ErrorMessage + "错误代码：0606082020。装载员工基本信息列表失败。\n";
					}
				}
				catch(Exception ep)
				{ 
					StaffPermissionListLoaded = false;
					ErrorMessage = ErrorMessage + ep.Message;
					ErrorMessage = ErrorMessage + "错误代码：0606082021。连接服务器失败。\n";
				}
			}
			
			return Is;
		}


		/// <summary>
		/// 在单据管理中使用该方法自动维护下拉列表
		/// </summary>
		/// <param name="CB">员工名称的组合框</param>
		/// <param name="ErrorMessage">若函数内部出现异常，返回异常信息</param>
		/// <returns></returns>
		public bool CheckAndMaintenanceList(ref ComboBox CB, ref string ErrorMessage)
		{
			bool Is;
			Is = true;
			// Returns true in two cases: UpdateList succeeds, or it fails only because the user
			// refused the restore dialog.
			if (!this.UpdateList(ref CB, ref ErrorMessage))
			{
				// A refused restore clears the whole ErrorMessage, including text added by earlier
				// calls, and the method returns true.
				if (ErrorMessage.IndexOf("用户取消恢复操作") >= 0)
				{
					ErrorMessage = "";
				}
				else
				{
					ErrorMessage = ErrorMessage + "错误代码：0610271000。自动维护员工信息列表失败。\n";
					Is = false;	
				}
			}
			return Is;
		}

	}
}
