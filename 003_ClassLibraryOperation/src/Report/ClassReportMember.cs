using System;
using System.Data;

namespace ClassLibraryOperation.Report
{
    // 会员报表
    public static partial class ClassReport
    {
        public static bool LoadMemberIntegralDetail(string ServerAddress, string UserInfoString, string MemberID, DateTime StartDate, DateTime EndDate, ref DataSet DS, ref string ErrorMessage)
        {
            try { return Done(Service(ServerAddress).GetMemberIntegralDetail(UserInfoString, MemberID, StartDate, EndDate, ref ErrorMessage), ref DS, ref ErrorMessage); }
            catch (Exception ex) { ErrorMessage = ex.Message; return false; }
        }
    }
}
