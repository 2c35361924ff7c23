/*
 * Keeps a client-side copy of member present slips and talks to the WebServiceMemberPresent
 * service to read, create, change and remove them. ClassMemberPresent holds the slip list in
 * MemberPresentListDS. MemberPresentDetail holds one ClassMemberPresentDetail per slip row at the
 * same index, and Load, Add and Delete keep the two collections aligned. Each change goes to the
 * server first and touches the local copy only after the server reports success; failures are
 * reported by appending text to the caller's ErrorMessage. ClassMemberPresentDetail does the same
 * for the lines of one slip, and both classes build their proxy through the shared static Service
 * method.
 */
using System;
using System.Collections;
using System.Data;
using ClassLibraryCommon;

namespace ClassLibraryOperation.Member
{
    // 会员赠品单: the slips (MemberPresentListDS) and, at the same index, each slip's lines (MemberPresentDetail).
    // A slip takes its 抵扣积分总数 from the member's usable integral.
    public class ClassMemberPresent
    {
        /// <summary>
        /// Both values are copied from the ClassSystemParameter in the constructor and sent with
        /// every web call; ServerAddress also decides which service URL is used.
        /// </summary>
        string ServerAddress = "";
        string UserInfoString = "";
        /// <summary>
        /// Holds the result of the latest Load; Add, Update and Delete do not change it.
        /// </summary>
        public bool Loaded;
        /// <summary>
        /// Row count of Tables[0], recomputed after each change so that Delete's backward loop
        /// starts at the last row.
        /// </summary>
        public int RowCount;
        /// <summary>
        /// Has no tables until a Load succeeds; Add checks Tables.Count for that case, while Update
        /// and Delete read Tables[0] directly.
        /// </summary>
        public DataSet MemberPresentListDS = new DataSet();
        /// <summary>
        /// Holds ClassMemberPresentDetail objects; entry i belongs to row i of Tables[0].
        /// </summary>
        public ArrayList MemberPresentDetail = new ArrayList();

        public ClassMemberPresent(ClassSystemParameter SystemParameter)
        {
            ServerAddress = SystemParameter.ServerAddress;
            UserInfoString = SystemParameter.UserInfoString;
        }

        /// <summary>
        /// Builds a fresh proxy for each call: ClassData.SetUrl rewrites the default URL for
        /// ServerAddress, and the current Windows credentials are attached. It is internal static
        /// so that ClassMemberPresentDetail can reuse it with its own ServerAddress.
        /// </summary>
        internal static WebServiceMemberPresent Service(string ServerAddress)
        {
            WebServiceMemberPresent ws = new WebServiceMemberPresent();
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
                // Clear followed by Merge replaces the cached rows with the server's rows; the 0
                // asks for the slip list without lines, unlike the 1 in LoadAllData.
                MemberPresentListDS.Clear();
                MemberPresentListDS.Merge(Service(ServerAddress).GetMemberPresentList(UserInfoString, DateFrom, DateTo, 0, ref ErrorMessage));
                // Success is judged only by an empty ErrorMessage, which the proxy overwrites with
                // the server's returned message.
                if (ErrorMessage == "")
                {
                    RowCount = MemberPresentListDS.Tables[0].Rows.Count;
                    // The detail list is rebuilt in row order so each detail object lines up with
                    // its slip; each constructor loads that slip's lines at once, so this costs
                    // one server request per slip.
                    MemberPresentDetail.Clear();
                    foreach (DataRow Row in MemberPresentListDS.Tables[0].Rows)
                        MemberPresentDetail.Add(new ClassMemberPresentDetail(ServerAddress, UserInfoString, Row["赠品单编号"].ToString()));
                    // Assigns the flag and returns it in one step.
                    return Loaded = true;
                }
            }
            catch (Exception Err)
            {
                ErrorMessage = ErrorMessage + Err.Message;
            }
            // Reached both when the server returned a message and when the call threw.
            ErrorMessage = ErrorMessage + "错误代码：0704031101。装载会员赠品单失败。\n";
            return Loaded = false;
        }

        // The slips with their lines, one row per line.
        public bool LoadAllData(DateTime DateFrom, DateTime DateTo, ref DataSet AllDS, ref string ErrorMessage)
        {
            try
            {
                // Hands back the server's DataSet itself instead of merging it into
                // MemberPresentListDS, so the cached list and detail objects stay as they were.
                AllDS = Service(ServerAddress).GetMemberPresentList(UserInfoString, DateFrom, DateTo, 1, ref ErrorMessage);
                return ErrorMessage == "";
            }
            catch (Exception Err)
            {
                ErrorMessage = ErrorMessage + Err.Message + "错误代码：0704031102。连接服务器失败。\n";
                return false;
            }
        }

        public bool MemberPresentIDExist(string MemberPresentID, ref string ErrorMessage)
        {
            try
            {
                // A thrown exception becomes false with an appended message, so false can mean
                // either that the ID is absent or that there was no answer; ErrorMessage tells the
                // two apart.
                return Service(ServerAddress).MemberPresentIDExist(UserInfoString, MemberPresentID, ref ErrorMessage);
            }
            catch (Exception Err)
            {
                ErrorMessage = ErrorMessage + Err.Message + "错误代码：0704031103。连接服务器失败。\n";
                return false;
            }
        }

        public string GetNewMemberPresentID(ref string ErrorMessage)
        {
            try
            {
                // An empty string comes back when the call throws; otherwise the server's result
                // is passed through.
                return Service(ServerAddress).GetNewMemberPresentID(UserInfoString, ref ErrorMessage);
            }
            catch (Exception Err)
            {
                ErrorMessage = ErrorMessage + Err.Message + "错误代码：0704031104。连接服务器失败。\n";
                return "";
            }
        }

        /// <summary>
        /// Saves on the server first and touches the cache only after success. When nothing has
        /// been loaded yet, it loads just PresentDate's day instead of adding a row, and Add
        /// returns true whatever that Load reports.
        /// </summary>
        public bool Add(string MemberPresentID, string MemberID, DateTime PresentDate, string Warehouse, string MemberName, decimal UseIntegral, string Staff, string Memo, string AutoGrade, ref string ErrorMessage)
        {
            // The empty first argument fills the old-ID slot; Update passes the slip's own ID
            // there instead.
            if (!Save("", MemberPresentID, MemberID, PresentDate, Warehouse, MemberName, UseIntegral, Staff, Memo, AutoGrade, ref ErrorMessage))
                return false;
            if (MemberPresentListDS.Tables.Count == 0)
                Load(PresentDate, PresentDate, ref ErrorMessage);
            else
            {
                // The new row and its detail object are appended together, so index i still
                // matches in both collections.
                DataRow Row = MemberPresentListDS.Tables[0].NewRow();
                // 用户编号 is taken from the user info string and written only here; Set leaves it
                // alone, so Update keeps the stored value.
                Row["用户编号"] = new ClassLibraryUserInfo.ClassUserInfo(UserInfoString).UserID;
                Set(Row, MemberPresentID, MemberID, PresentDate, Warehouse, MemberName, UseIntegral, Staff, Memo);
                MemberPresentListDS.Tables[0].Rows.Add(Row);
                MemberPresentDetail.Add(new ClassMemberPresentDetail(ServerAddress, UserInfoString, MemberPresentID));
                RowCount = MemberPresentListDS.Tables[0].Rows.Count;
            }
            return true;
        }

        /// <summary>
        /// Changes only rows already in the cache and does not reload MemberPresentDetail;
        /// Tables[0] has to exist.
        /// </summary>
        public bool Update(string MemberPresentID, DateTime PresentDate, string Warehouse, string MemberID, string MemberName, decimal UseIntegral, string Staff, string Memo, string AutoGrade, ref string ErrorMessage)
        {
            if (!Save(MemberPresentID, MemberPresentID, MemberID, PresentDate, Warehouse, MemberName, UseIntegral, Staff, Memo, AutoGrade, ref ErrorMessage))
                return false;
            // Single quotes are doubled for the DataTable filter syntax; for ID A'1 the filter
            // becomes 赠品单编号 = 'A''1'.
            foreach (DataRow Row in MemberPresentListDS.Tables[0].Select("赠品单编号 = '" + MemberPresentID.Replace("'", "''") + "'"))
                Set(Row, MemberPresentID, MemberID, PresentDate, Warehouse, MemberName, UseIntegral, Staff, Memo);
            return true;
        }

        /// <summary>
        /// Copies the editable slip columns into a row; Add and Update share it so both write the
        /// same set of columns.
        /// </summary>
        static void Set(DataRow Row, string MemberPresentID, string MemberID, DateTime PresentDate, string Warehouse, string MemberName, decimal UseIntegral, string Staff, string Memo)
        {
            Row["赠品单编号"] = MemberPresentID;
            Row["会员编号"] = MemberID;
            Row["赠送日期"] = PresentDate;
            Row["仓库"] = Warehouse;
            Row["会员姓名"] = MemberName;
            Row["抵扣积分总数"] = UseIntegral;
            Row["经手人"] = Staff;
            Row["备注"] = Memo;
        }

        /// <summary>
        /// Common server save for Add and Update; AutoGrade is passed to the service unchanged and
        /// never reaches the cached row.
        /// </summary>
        bool Save(string OldMemberPresentID, string MemberPresentID, string MemberID, DateTime PresentDate, string Warehouse, string MemberName, decimal UseIntegral, string Staff, string Memo, string AutoGrade, ref string ErrorMessage)
        {
            try
            {
                if (Service(ServerAddress).SaveMemberPresent(UserInfoString, OldMemberPresentID, MemberPresentID, MemberID, PresentDate, Warehouse, MemberName, UseIntegral, Staff, Memo, AutoGrade, ref ErrorMessage))
                    return true;
            }
            catch (Exception Err)
            {
                ErrorMessage = ErrorMessage + Err.Message;
            }
            // Reached when the service returns false or throws.
            ErrorMessage = ErrorMessage + "错误代码：0704031105。保存会员赠品单失败。\n";
            return false;
        }

        public bool Delete(string MemberPresentID, string AutoGrade, ref string ErrorMessage)
        {
            try
            {
                if (Service(ServerAddress).DeleteMemberPresent(UserInfoString, MemberPresentID, AutoGrade, ref ErrorMessage))
                {
                    // Walks backwards so RemoveAt does not shift rows still to be checked; walking
                    // forward, removing index 1 would move row 2 into index 1 and the loop would
                    // skip it. Removing at i from both collections keeps them aligned.
                    for (int i = RowCount - 1; i >= 0; i--)
                        if (MemberPresentListDS.Tables[0].Rows[i]["赠品单编号"].ToString() == MemberPresentID)
                        {
                            MemberPresentListDS.Tables[0].Rows.RemoveAt(i);
                            MemberPresentDetail.RemoveAt(i);
                        }
                    // Recomputed from the table, not decremented, so it stays right whether zero
                    // or several rows matched.
                    RowCount = MemberPresentListDS.Tables[0].Rows.Count;
                    return true;
                }
            }
            catch (Exception Err)
            {
                ErrorMessage = ErrorMessage + Err.Message;
            }
            ErrorMessage = ErrorMessage + "错误代码：0704031106。删除会员赠品单失败。\n";
            return false;
        }
    }

    // The lines (单内序号, 商品, 数量, 单品抵扣积分, 抵扣积分小计) of one 会员赠品单, saved at once on the server.
    public class ClassMemberPresentDetail
    {
        string ServerAddress = "";
        string UserInfoString = "";
        /// <summary>
        /// Set once by the constructor; every request and every new cached row uses it.
        /// </summary>
        string MemberPresentID = "";
        public int RowCount;
        /// <summary>
        /// Has no tables until Load succeeds; Find, GetNewNumber, TotalMoney, Save and Delete read
        /// Tables[0] and need that first.
        /// </summary>
        public DataSet MemberPresentDetailListDS = new DataSet();

        /// <summary>
        /// Leaves MemberPresentID empty and loads nothing.
        /// </summary>
        public ClassMemberPresentDetail() { }

        public ClassMemberPresentDetail(string ServerAddress, string UserInfoString, string MemberPresentID)
        {
            this.ServerAddress = ServerAddress;
            this.UserInfoString = UserInfoString;
            this.MemberPresentID = MemberPresentID;
            string ErrorMessage = "";
            // Loads at construction, but the error text stays in this local; calling Load again
            // reports it.
            Load(ref ErrorMessage);
        }

        public bool Load(ref string ErrorMessage)
        {
            try
            {
                MemberPresentDetailListDS.Clear();
                // Uses the same Clear-then-Merge pattern as ClassMemberPresent.Load, here for one
                // slip's lines.
                MemberPresentDetailListDS.Merge(ClassMemberPresent.Service(ServerAddress).GetMemberPresentDetail(UserInfoString, MemberPresentID, ref ErrorMessage));
                if (ErrorMessage == "")
                {
                    RowCount = MemberPresentDetailListDS.Tables[0].Rows.Count;
                    return true;
                }
            }
            catch (Exception Err)
            {
                ErrorMessage = ErrorMessage + Err.Message;
            }
            ErrorMessage = ErrorMessage + "错误代码：0704031107。装载赠品单详细信息失败。\n";
            return false;
        }

        public bool NumberExist(int Number)
        {
            return Find(Number) != null;
        }

        /// <summary>
        /// Linear search by 单内序号 that returns the first match, or null when none matches.
        /// </summary>
        DataRow Find(int Number)
        {
            foreach (DataRow Row in MemberPresentDetailListDS.Tables[0].Rows)
                if (Convert.ToInt32(Row["单内序号"]) == Number)
                    return Row;
            return null;
        }

        /// <summary>
        /// Returns the highest 单内序号 plus one: rows 1, 2 and 5 give 6, and an empty table gives 1.
        /// Gaps left by deletes are not reused.
        /// </summary>
        public int GetNewNumber()
        {
            int Number = 0;
            foreach (DataRow Row in MemberPresentDetailListDS.Tables[0].Rows)
                Number = Math.Max(Number, Convert.ToInt32(Row["单内序号"]));
            return Number + 1;
        }

        /// <summary>
        /// Sums 抵扣积分小计 over all lines: lines of 30 and 12.5 give 42.5, and an empty table gives 0.
        /// </summary>
        public decimal TotalMoney()
        {
            decimal Total = 0;
            foreach (DataRow Row in MemberPresentDetailListDS.Tables[0].Rows)
                Total += Convert.ToDecimal(Row["抵扣积分小计"]);
            return Total;
        }

        /// <summary>
        /// Returns exactly the sum that TotalMoney computes.
        /// </summary>
        public decimal TotalUseIntegral()
        {
            return TotalMoney();
        }

        /// <summary>
        /// Add and Update both go to Save, which inserts or replaces the line by Number on the
        /// server and in the cache.
        /// </summary>
        public bool Add(int Number, string MerchandiseID, string MerchandiseName, string Unit, decimal Integral, decimal Amount, decimal SubTotal, ref string ErrorMessage)
        {
            return Save(Number, MerchandiseID, MerchandiseName, Unit, Integral, Amount, SubTotal, ref ErrorMessage);
        }

        public bool Update(int Number, string MerchandiseID, string MerchandiseName, string Unit, decimal Integral, decimal Amount, decimal SubTotal, ref string ErrorMessage)
        {
            return Save(Number, MerchandiseID, MerchandiseName, Unit, Integral, Amount, SubTotal, ref ErrorMessage);
        }

        /// <summary>
        /// The server is written first. The cached row is then found by Number or created with the
        /// slip ID and number, and its remaining columns are overwritten. SubTotal is stored as
        /// given; it is not computed from Integral and Amount here.
        /// </summary>
        bool Save(int Number, string MerchandiseID, string MerchandiseName, string Unit, decimal Integral, decimal Amount, decimal SubTotal, ref string ErrorMessage)
        {
            try
            {
                if (ClassMemberPresent.Service(ServerAddress).SaveMemberPresentDetail(UserInfoString, MemberPresentID, Number, MerchandiseID, MerchandiseName, Unit, Integral, Amount, SubTotal, ref ErrorMessage))
                {
                    DataRow Row = Find(Number);
                    if (Row == null)
                    {
                        Row = MemberPresentDetailListDS.Tables[0].NewRow();
                        Row["赠品单编号"] = MemberPresentID;
                        Row["单内序号"] = Number;
                        MemberPresentDetailListDS.Tables[0].Rows.Add(Row);
                    }
                    Row["商品内码"] = MerchandiseID;
                    Row["商品名称"] = MerchandiseName;
                    Row["计量单位"] = Unit;
                    Row["单品抵扣积分"] = Integral;
                    Row["数量"] = Amount;
                    Row["抵扣积分小计"] = SubTotal;
                    // A row count is kept only for callers; Find and GetNewNumber scan the table
                    // itself.
                    RowCount = MemberPresentDetailListDS.Tables[0].Rows.Count;
                    return true;
                }
            }
            catch (Exception Err)
            {
                ErrorMessage = ErrorMessage + Err.Message;
            }
            ErrorMessage = ErrorMessage + "错误代码：0704031108。保存赠品单详细信息失败。\n";
            return false;
        }

        public bool Delete(int Number, ref string ErrorMessage)
        {
            try
            {
                if (ClassMemberPresent.Service(ServerAddress).DeleteMemberPresentDetail(UserInfoString, MemberPresentID, Number, ref ErrorMessage))
                {
                    // A missing cached row is not treated as an error once the server has deleted
                    // the line.
                    DataRow Row = Find(Number);
                    if (Row != null)
                        MemberPresentDetailListDS.Tables[0].Rows.Remove(Row);
                    RowCount = MemberPresentDetailListDS.Tables[0].Rows.Count;
                    return true;
                }
            }
            catch (Exception Err)
            {
                ErrorMessage = ErrorMessage + Err.Message;
            }
            ErrorMessage = ErrorMessage + "错误代码：0704031109。删除赠品单详细信息失败。\n";
            return false;
        }
    }
}
