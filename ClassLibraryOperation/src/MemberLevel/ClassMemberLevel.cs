/*
 * Caches the member level list from WebServiceMemberLevel and wraps its add, update, delete and
 * move calls. Load fetches the list once and returns the cached copy until Loaded is cleared; each
 * successful change clears it and reloads, so MemberLevelListDS and RowCount follow the server's
 * order and contents. FillComboBox and MemberLevelExist read only the cache and see nothing before
 * a successful Load. Failures are reported by appending text to the caller's ErrorMessage.
 */
using System;
using System.Data;
using System.Windows.Forms;
using ClassLibraryCommon;

namespace ClassLibraryOperation.MemberLevel
{
    // 会员等级: the cached list MemberLevelListDS (等级名称, 积分线, 积分比例, 说明 in 序号 order) and its web service.
    public class ClassMemberLevel
    {
        string ServerAddress = "";
        string UserInfoString = "";
        /// <summary>
        /// Rows in Tables[0] as of the last successful Load; FillComboBox, MemberLevelExist and
        /// Move use it as their bound.
        /// </summary>
        public int RowCount;
        public bool Loaded;
        public DataSet MemberLevelListDS = new DataSet();

        public ClassMemberLevel(ClassSystemParameter SystemParameter)
        {
            ServerAddress = SystemParameter.ServerAddress;
            UserInfoString = SystemParameter.UserInfoString;
        }

        /// <summary>
        /// Creates a new proxy for each call, pointed at ServerAddress by ClassData.SetUrl and sent
        /// with the current Windows credentials.
        /// </summary>
        WebServiceMemberLevel Service()
        {
            WebServiceMemberLevel ws = new WebServiceMemberLevel();
            string ServiceUrl = ws.Url;
            ClassData.SetUrl(ref ServiceUrl, ServerAddress);
            ws.Url = ServiceUrl;
            ws.Credentials = System.Net.CredentialCache.DefaultCredentials;
            return ws;
        }

        public bool Load(ref string ErrorMessage)
        {
            // Once loaded, returns true without asking the server again; Call clears the flag to
            // force a refresh.
            if (Loaded)
                return true;
            try
            {
                MemberLevelListDS.Clear();
                MemberLevelListDS.Merge(Service().GetMemberLevelList(UserInfoString, ref ErrorMessage));
                if (ErrorMessage == "")
                {
                    RowCount = MemberLevelListDS.Tables[0].Rows.Count;
                    Loaded = true;
                }
                else
                    ErrorMessage = ErrorMessage + "错误代码：0701161801。装载会员等级信息失败。\n";
            }
            catch (Exception Err)
            {
                ErrorMessage = ErrorMessage + Err.Message + "错误代码：0701161802。连接服务器失败。\n";
            }
            // On failure Loaded stays false, so a later call tries again.
            return Loaded;
        }

        public void FillComboBox(ref ComboBox CB)
        {
            FillComboBox(ref CB, 1);
        }

        /// <summary>
        /// FillMode 1 and 2 put a prompt at item 0, so list row i sits at combo index i + 1; any
        /// other mode adds no prompt and the indexes match.
        /// </summary>
        public void FillComboBox(ref ComboBox CB, int FillMode)
        {
            CB.Items.Clear();
            CB.BeginUpdate();
            if (FillMode == 1)
                CB.Items.Add("- 请选择 -");
            else if (FillMode == 2)
                CB.Items.Add("- 请输入或选择 -");
            for (int i = 0; i < RowCount; i++)
                CB.Items.Add(MemberLevelListDS.Tables[0].Rows[i]["等级名称"].ToString());
            CB.EndUpdate();
        }

        public bool MemberLevelExist(string MemberLevelName)
        {
            // The RowCount check keeps Tables[0] from being read before a load; quotes are doubled
            // for the filter syntax.
            return RowCount > 0 && MemberLevelListDS.Tables[0].Select("等级名称 = '" + MemberLevelName.Replace("'", "''") + "'").Length > 0;
        }

        public bool Add(string MemberLevelName, decimal Integral, decimal IntegralRate, string Memo, ref string ErrorMessage)
        {
            return Call((ref string e) => Service().InsertMemberLevel(UserInfoString, MemberLevelName, Integral, IntegralRate, Memo, ref e), "新增", ref ErrorMessage);
        }

        public bool Update(string OldMemberLevelName, string MemberLevelName, decimal Integral, decimal IntegralRate, string Memo, ref string ErrorMessage)
        {
            return Call((ref string e) => Service().UpdateMemberLevel(UserInfoString, OldMemberLevelName, MemberLevelName, Integral, IntegralRate, Memo, ref e), "修改", ref ErrorMessage);
        }

        public bool Delete(string MemberLevelName, ref string ErrorMessage)
        {
            return Call((ref string e) => Service().DeleteMemberLevel(UserInfoString, MemberLevelName, ref e), "删除", ref ErrorMessage);
        }

        public bool MoveUp(int Index, ref string ErrorMessage)
        {
            return Move(Index, -1, ref ErrorMessage);
        }

        public bool MoveDown(int Index, ref string ErrorMessage)
        {
            return Move(Index, 1, ref ErrorMessage);
        }

        /// <summary>
        /// Checks both the level and its target. With RowCount 3, MoveUp(0) gives target -1 and
        /// MoveDown(2) gives target 3, and both are rejected before any server call. The level is
        /// sent by its 等级名称 with Step -1 or 1.
        /// </summary>
        bool Move(int Index, int Step, ref string ErrorMessage)
        {
            if (Index < 0 || Index >= RowCount || Index + Step < 0 || Index + Step >= RowCount)
            {
                ErrorMessage = ErrorMessage + "错误代码：0701161803。会员等级位置无效。\n";
                return false;
            }
            return Call((ref string e) => Service().MoveMemberLevel(UserInfoString, MemberLevelListDS.Tables[0].Rows[Index]["等级名称"].ToString(), Step, ref e), "移动", ref ErrorMessage);
        }

        // After a change the list is loaded again, so the cache follows the server's order.
        delegate bool WebCall(ref string ErrorMessage);

        /// <summary>
        /// Runs one service call and appends the operation's error text on failure. On success the
        /// cache is reloaded, but that reload's errors stay in a local string, so true reflects
        /// only the change itself.
        /// </summary>
        bool Call(WebCall Method, string Operation, ref string ErrorMessage)
        {
            bool IsOK = false;
            try
            {
                IsOK = Method(ref ErrorMessage);
            }
            catch (Exception Err)
            {
                ErrorMessage = ErrorMessage + Err.Message;
            }
            if (!IsOK)
            {
                ErrorMessage = ErrorMessage + "错误代码：0701161804。" + Operation + "会员等级信息失败。\n";
                return false;
            }
            // Clearing Loaded first makes Load skip its early return.
            Loaded = false;
            string LoadErrorMessage = "";
            Load(ref LoadErrorMessage);
            return true;
        }
    }
}
