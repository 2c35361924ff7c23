/*
 * Shares the load, fill and edit logic for income and expense categories; the two subclasses only
 * fix Category to "收入" or "支出". That value is sent with every server call. With "分类" appended, it
 * also names the DataSet column that holds category names. As with banks, Load caches its result
 * behind Loaded, and every write clears the flag and reloads. Failures append coded lines to
 * ErrorMessage. Deletion is a separate step: AllowDelete asks the server whether the category is
 * in use, and Delete does not run that check itself.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace ClassLibraryOperation.AccountInfo
{
	/// <summary>
	/// 收入分类、支出分类信息操作的共同部分；Category 为“收入”或“支出”，名称列为“收入分类”或“支出分类”
	/// </summary>
	public class ClassCategory
	{
		public bool Loaded;
		public int RowCount;
		protected DataSet ListDS = new DataSet();

		private string ServerAddress = "";
		private string UserInfoString = "";
		private string Category;
		private string NameColumn;

		protected ClassCategory(ClassSystemParameter SystemParameter, string Category)
		{
			ServerAddress = SystemParameter.ServerAddress;
			UserInfoString = SystemParameter.UserInfoString;
			this.Category = Category;
			// Example: "支出" gives the column "支出分类". FillComboBox, NameExist and every error text
			// use that column name.
			NameColumn = Category + "分类";
		}

		public bool Load(ref string ErrorMessage)
		{
			if (Loaded)
			{
				return true;
			}
			try
			{
				// Clear and Merge refill the same DataSet instance. A reference obtained through
				// IncomeCategoryListDS or PayoutCategoryListDS therefore keeps showing current
				// rows after a reload.
				ListDS.Clear();
				ListDS.Merge(ClassAccount.Service(ServerAddress).GetCategoryList(UserInfoString, Category, ref ErrorMessage));
				if (ErrorMessage == "")
				{
					RowCount = ListDS.Tables[0].Rows.Count;
					Loaded = true;
					return true;
				}
				ErrorMessage = ErrorMessage + "错误代码：0608181743。装载" + NameColumn + "列表失败。\n";
			}
			catch (Exception ep)
			{
				ErrorMessage = ErrorMessage + ep.Message + "错误代码：0608181744。连接服务器失败。\n";
			}
			Loaded = false;
			return false;
		}

		/// <summary>
		/// 填写有效分类的下拉列表，第一行为“- 请选择 -”
		/// </summary>
		public void FillComboBox(ref ComboBox CB)
		{
			CB.Items.Clear();
			CB.BeginUpdate();
			CB.Items.Add("- 请选择 -");
			for (int i = 0; i < RowCount; i++)
			{
				// Rows marked "无效" are skipped, so an item's position no longer gives its row.
				// Example: rows A (无效), B (无效) and C produce the items tip and C, with C at index
				// 1 although it is row 2.
				if (ListDS.Tables[0].Rows[i]["状态"].ToString() != "无效")
				{
					CB.Items.Add(ListDS.Tables[0].Rows[i][NameColumn].ToString());
				}
			}
			CB.EndUpdate();
		}

		/// <summary>
		/// Scans every cached row, including rows marked "无效", using a trimmed, case-insensitive
		/// comparison. It reads only the cache, so it returns false for any name until Load has
		/// succeeded.
		/// </summary>
		protected bool NameExist(string Name)
		{
			for (int i = 0; i < RowCount; i++)
			{
				if (ListDS.Tables[0].Rows[i][NameColumn].ToString().Trim().ToUpper() == Name.Trim().ToUpper())
				{
					return true;
				}
			}
			return false;
		}

		public bool Add(string Name, string SummaryCategory, string Status, string Memo, ref string ErrorMessage)
		{
			try
			{
				if (ClassAccount.Service(ServerAddress).InsertCategory(UserInfoString, Category, Name, SummaryCategory, Status, Memo, ref ErrorMessage))
				{
					Loaded = false;
					return Load(ref ErrorMessage);
				}
				ErrorMessage = ErrorMessage + "错误代码：0608181745。新增" + NameColumn + "失败。\n";
			}
			catch (Exception ep)
			{
				ErrorMessage = ErrorMessage + ep.Message + "错误代码：0608181746。连接服务器失败。\n";
			}
			return false;
		}

		/// <summary>
		/// Unlike ClassBank.Update there is no old-name argument; the row is identified to the
		/// server only by Category and Name.
		/// </summary>
		public bool Update(string Name, string SummaryCategory, string Status, string Memo, ref string ErrorMessage)
		{
			try
			{
				if (ClassAccount.Service(ServerAddress).UpdateCategory(UserInfoString, Category, Name, SummaryCategory, Status, Memo, ref ErrorMessage))
				{
					Loaded = false;
					return Load(ref ErrorMessage);
				}
				ErrorMessage = ErrorMessage + "错误代码：0608181747。更新" + NameColumn + "失败。\n";
			}
			catch (Exception ep)
			{
				ErrorMessage = ErrorMessage + ep.Message + "错误代码：0608181748。连接服务器失败。\n";
			}
			return false;
		}

		/// <summary>
		/// Does not call AllowDelete; callers that need the usage check must run it first.
		/// </summary>
		public bool Delete(string Name, ref string ErrorMessage)
		{
			try
			{
				if (ClassAccount.Service(ServerAddress).DeleteCategory(UserInfoString, Category, Name, ref ErrorMessage))
				{
					Loaded = false;
					return Load(ref ErrorMessage);
				}
				ErrorMessage = ErrorMessage + "错误代码：0608181749。删除" + NameColumn + "失败。\n";
			}
			catch (Exception ep)
			{
				ErrorMessage = ErrorMessage + ep.Message + "错误代码：0608181750。连接服务器失败。\n";
			}
			return false;
		}

		/// <summary>
		/// 没有单据使用该分类时才允许删除；连接失败时不允许
		/// </summary>
		protected bool AllowDelete(string Name, ref string ErrorMessage)
		{
			try
			{
				// A true answer from the server's usage check becomes false here. A connection
				// exception also yields false, so deletion is refused whenever the check cannot
				// complete.
				return !ClassAccount.Service(ServerAddress).CategoryUsing(UserInfoString, Category, Name, ref ErrorMessage);
			}
			catch (Exception ep)
			{
				ErrorMessage = ErrorMessage + ep.Message + "错误代码：0608181751。连接服务器失败。\n";
				return false;
			}
		}
	}

	/// <summary>
	/// 收入分类信息操作类
	/// </summary>
	public class ClassIncomeCategory : ClassCategory
	{
		public ClassIncomeCategory(ClassSystemParameter SystemParameter) : base(SystemParameter, "收入") { }

		public DataSet IncomeCategoryListDS { get { return ListDS; } }

		public bool IncomeNameExist(string IncomeName) { return NameExist(IncomeName); }

		public bool AllowDeleteIncomeCategory(string IncomeCategoryName, ref string ErrorMessage) { return AllowDelete(IncomeCategoryName, ref ErrorMessage); }
	}

	/// <summary>
	/// 支出分类信息操作类
	/// </summary>
	public class ClassPayoutCategory : ClassCategory
	{
		public ClassPayoutCategory(ClassSystemParameter SystemParameter) : base(SystemParameter, "支出") { }

		public DataSet PayoutCategoryListDS { get { return ListDS; } }

		public bool PayoutNameExist(string PayoutName) { return NameExist(PayoutName); }
	}
}
