/*
 * Runs both kinds of member integral slip through one web service: each subclass supplies the Kind
 * text sent with every call, and the base class holds the loaded list, its row count and a loaded
 * flag. Load fetches a date range into ListDS and keys it by its second column. Save calls the
 * server and, if a list is loaded, merges that day's list back so the changed slip appears. The
 * subclasses only map their add, update, numbering and lookup methods onto the protected base
 * ones.
 */
using System;
using System.Data;
using ClassLibraryCommon;

namespace ClassLibraryOperation.Member
{
    // The member integral slips: 赠送积分 (ClassMemberIntegralPresent) and 扣除积分 (ClassMemberIntegralDeduct);
    // saving one books its integral on the member, deleting it takes the integral back.
    public class ClassMemberIntegralBill
    {
        string ServerAddress = "";
        string UserInfoString = "";
        /// <summary>
        /// This is 赠送积分 or 扣除积分, set by the subclass constructors, and it also appears in the error
        /// texts.
        /// </summary>
        string Kind;
        public bool Loaded;
        public int RowCount;
        protected DataSet ListDS = new DataSet();

        public ClassMemberIntegralBill(ClassSystemParameter SystemParameter, string Kind)
        {
            ServerAddress = SystemParameter.ServerAddress;
            UserInfoString = SystemParameter.UserInfoString;
            this.Kind = Kind;
        }

        /// <summary>
        /// Each call builds a new proxy, lets ClassData.SetUrl rewrite its default Url using
        /// ServerAddress, and sends the process's default credentials.
        /// </summary>
        WebServiceMemberIntegral Service()
        {
            WebServiceMemberIntegral ws = new WebServiceMemberIntegral();
            string ServiceUrl = ws.Url;
            ClassData.SetUrl(ref ServiceUrl, ServerAddress);
            ws.Url = ServiceUrl;
            ws.Credentials = System.Net.CredentialCache.DefaultCredentials;
            return ws;
        }

        public bool Load(DateTime DateFrom, DateTime DateTo, ref string ErrorMessage)
        {
            try
            {
                ListDS.Clear();
                // Clearing before Merge means a new date range replaces the old list instead of
                // being added to it.
                ListDS.Merge(Service().GetIntegralBillList(UserInfoString, Kind, DateFrom, DateTo, ref ErrorMessage));
                if (ErrorMessage == "")
                {
                    RowCount = ListDS.Tables[0].Rows.Count;
                    // Making column 1 the primary key lets the Merge in Save replace a changed
                    // slip's row instead of adding a second copy.
                    ListDS.Tables[0].PrimaryKey = new DataColumn[] { ListDS.Tables[0].Columns[1] };
                    // The assignment sets Loaded and returns the same value.
                    return Loaded = true;
                }
            }
            catch (Exception Err)
            {
                ErrorMessage = ErrorMessage + Err.Message;
            }
            ErrorMessage = ErrorMessage + "错误代码：0703201401。装载" + Kind + "单失败。\n";
            return Loaded = false;
        }

        protected bool IDExist(string BillID, ref string ErrorMessage)
        {
            try
            {
                // false also comes back when the connection fails, and ErrorMessage then holds the
                // coded text.
                return Service().IntegralBillIDExist(UserInfoString, Kind, BillID, ref ErrorMessage);
            }
            catch (Exception Err)
            {
                ErrorMessage = ErrorMessage + Err.Message + "错误代码：0703201402。连接服务器失败。\n";
                return false;
            }
        }

        protected string NewID(ref string ErrorMessage)
        {
            try
            {
                return Service().GetNewIntegralBillID(UserInfoString, Kind, ref ErrorMessage);
            }
            catch (Exception Err)
            {
                ErrorMessage = ErrorMessage + Err.Message + "错误代码：0703201403。连接服务器失败。\n";
                // An empty number means the call failed.
                return "";
            }
        }

        // OldBillID "" adds the slip; the cached list (keyed by the slip number) gets it as the server stored it.
        protected bool Save(string OldBillID, string BillID, DateTime BillDate, string MemberID, decimal Integral, string Staff, string Memo, string AutoGrade, ref string ErrorMessage)
        {
            try
            {
                if (Service().SaveIntegralBill(UserInfoString, Kind, OldBillID, BillID, BillDate, MemberID, Integral, Staff, Memo, AutoGrade, ref ErrorMessage))
                {
                    // No table means Load has never run, so there is nothing to refresh.
                    if (ListDS.Tables.Count > 0)
                    {
                        // A separate error string keeps a failed refresh from turning a successful
                        // save into a failure.
                        string LoadErrorMessage = "";
                        // Only slips dated BillDate are fetched: saving a slip on day D merges the
                        // list for D to D, which updates the saved slip's row by its number or
                        // adds the row when the slip is new, and RowCount then counts the merged
                        // table.
                        ListDS.Merge(Service().GetIntegralBillList(UserInfoString, Kind, BillDate, BillDate, ref LoadErrorMessage));
                        RowCount = ListDS.Tables[0].Rows.Count;
                    }
                    return true;
                }
            }
            catch (Exception Err)
            {
                ErrorMessage = ErrorMessage + Err.Message;
            }
            ErrorMessage = ErrorMessage + "错误代码：0703201404。保存" + Kind + "单失败。\n";
            return false;
        }

        public bool Delete(string BillID, string AutoGrade, ref string ErrorMessage)
        {
            try
            {
                // AutoGrade is passed to the server unchanged, as in Save.
                if (Service().DeleteIntegralBill(UserInfoString, Kind, BillID, AutoGrade, ref ErrorMessage))
                    return true;
            }
            catch (Exception Err)
            {
                ErrorMessage = ErrorMessage + Err.Message;
            }
            ErrorMessage = ErrorMessage + "错误代码：0703201405。删除" + Kind + "单失败。\n";
            return false;
        }
    }

    public class ClassMemberIntegralPresent : ClassMemberIntegralBill
    {
        public ClassMemberIntegralPresent(ClassSystemParameter SystemParameter) : base(SystemParameter, "赠送积分") { }

        public DataSet MemberIntegralPresentListDS { get { return ListDS; } }

        public bool MemberIntegralPresentIDExist(string PresentIntegralID, ref string ErrorMessage)
        {
            return IDExist(PresentIntegralID, ref ErrorMessage);
        }

        public string GetNewMemberIntegralPresentID(ref string ErrorMessage)
        {
            return NewID(ref ErrorMessage);
        }

        public bool Add(string PresentIntegralID, DateTime PresentDate, string MemberID, decimal Integral, string Staff, string Memo, string AutoGrade, ref string ErrorMessage)
        {
            // An empty old number makes Save add a new slip.
            return Save("", PresentIntegralID, PresentDate, MemberID, Integral, Staff, Memo, AutoGrade, ref ErrorMessage);
        }

        public bool Update(string PresentIntegralID, DateTime PresentDate, string MemberID, string OldMemberID, decimal Integral, string Staff, string Memo, string AutoGrade, ref string ErrorMessage)
        {
            // Passing the same number as both old and new number means these wrappers edit a slip
            // without renumbering it.
            return Save(PresentIntegralID, PresentIntegralID, PresentDate, MemberID, Integral, Staff, Memo, AutoGrade, ref ErrorMessage);
        }
    }

    public class ClassMemberIntegralDeduct : ClassMemberIntegralBill
    {
        public ClassMemberIntegralDeduct(ClassSystemParameter SystemParameter) : base(SystemParameter, "扣除积分") { }

        public DataSet MemberIntegralDeductListDS { get { return ListDS; } }

        public string GetNewMemberIntegralDeductID(ref string ErrorMessage)
        {
            return NewID(ref ErrorMessage);
        }

        public bool Add(string DeductIntegralID, DateTime DeductDate, string MemberID, decimal Integral, string Staff, string Memo, string AutoGrade, ref string ErrorMessage)
        {
            return Save("", DeductIntegralID, DeductDate, MemberID, Integral, Staff, Memo, AutoGrade, ref ErrorMessage);
        }

        public bool Update(string DeductIntegralID, DateTime DeductDate, string MemberID, decimal Integral, string Staff, string Memo, string AutoGrade, ref string ErrorMessage)
        {
            return Save(DeductIntegralID, DeductIntegralID, DeductDate, MemberID, Integral, Staff, Memo, AutoGrade, ref ErrorMessage);
        }
    }
}
