// Stand-in server (stubs/Server): WebServicePOS.asmx, the POS terminals (POS机信息) of the shops.
// Deleting marks 有效 = 否; ActivePOS brings the row back.
using System;
using System.Data;
using System.Web.Services;

namespace Server
{
    [WebService(Namespace = "http://tempuri.org/")]
    public partial class WebServicePOS : WebService
    {
        const string Columns = "用户编号, POS机编号, 仓库, 允许赊账, 允许修改零售价, 自动打印小票, 在线模式, 允许显示销售汇总, 对应资金账户, 不转焦点, 合并数量, 负责人, 打印机型号, 打印机端口, 顾显端口, 说明, H1, H2, H3, H4, T1, T2, 低价密码, 票据格式";

        // State: 是 (in use), 否 (deleted) or % (all).
        [WebMethod]
        public DataSet GetPOSList(string UserInfoString, string State, ref string ErrorMessage)
        {
            return ServerDb.Query(UserInfoString, ref ErrorMessage, "SELECT " + Columns + " FROM POS机信息 WHERE 有效 LIKE @0 ORDER BY rowid", State);
        }

        // Whether the number is in the database at all, deleted terminals included.
        [WebMethod]
        public bool POSIDExist(string UserInfoString, string POSID, ref string ErrorMessage)
        {
            using (ServerDb db = ServerDb.Open(UserInfoString, ref ErrorMessage))
                return db == null || db.Scalar("SELECT 1 FROM POS机信息 WHERE UPPER(POS机编号) = UPPER(@0)", POSID) != null;
        }

        [WebMethod]
        public bool InsertPOSInfo(string UserInfoString, string POSID, string Warehouse, string allowOnCredit, string allowModiyPrice, string autoPrint, string onlinePOS, string showSummary,
            string accountName, string changeFocus, string sumAmount, string Staff, string printer, string printerPort, string customMonitorPort, string Memo, string h1, string h2, string h3,
            string h4, string t1, string t2, string lowPricePassword, string POSBillMode, ref string ErrorMessage)
        {
            using (ServerDb db = ServerDb.Open(UserInfoString, ref ErrorMessage))
            {
                if (db == null)
                    return false;
                if (db.Scalar("SELECT 1 FROM POS机信息 WHERE UPPER(POS机编号) = UPPER(@0)", POSID) != null)
                    return ServiceStaff.Fail(ref ErrorMessage, "收款机编号“" + POSID + "”已经存在。\n");
                return db.Execute("INSERT INTO POS机信息 (" + Columns + ", 有效) VALUES (@0, @1, @2, @3, @4, @5, @6, @7, @8, @9, @10, @11, @12, @13, @14, @15, @16, @17, @18, @19, @20, @21, @22, @23, '是')",
                    db.User.UserID, POSID, Warehouse, allowOnCredit, allowModiyPrice, autoPrint, onlinePOS, showSummary, accountName, changeFocus, sumAmount, Staff, printer, printerPort,
                    customMonitorPort, Memo, h1, h2, h3, h4, t1, t2, lowPricePassword, POSBillMode) > 0;
            }
        }

        [WebMethod]
        public bool UpdatePOSInfo(string UserInfoString, string POSID, string Warehouse, string allowOnCredit, string allowModiyPrice, string autoPrint, string onlinePOS, string showSummary,
            string accountName, string changeFocus, string sumAmount, string Staff, string printer, string printerPort, string customMonitorPort, string Memo, string h1, string h2, string h3,
            string h4, string t1, string t2, string lowPricePassword, string POSBillMode, ref string ErrorMessage)
        {
            using (ServerDb db = ServerDb.Open(UserInfoString, ref ErrorMessage))
                return db != null && (db.Execute("UPDATE POS机信息 SET 仓库 = @1, 允许赊账 = @2, 允许修改零售价 = @3, 自动打印小票 = @4, 在线模式 = @5, 允许显示销售汇总 = @6, 对应资金账户 = @7, 不转焦点 = @8, 合并数量 = @9, 负责人 = @10, "
                    + "打印机型号 = @11, 打印机端口 = @12, 顾显端口 = @13, 说明 = @14, H1 = @15, H2 = @16, H3 = @17, H4 = @18, T1 = @19, T2 = @20, 低价密码 = @21, 票据格式 = @22 WHERE POS机编号 = @0",
                    POSID, Warehouse, allowOnCredit, allowModiyPrice, autoPrint, onlinePOS, showSummary, accountName, changeFocus, sumAmount, Staff, printer, printerPort, customMonitorPort, Memo,
                    h1, h2, h3, h4, t1, t2, lowPricePassword, POSBillMode) > 0 || ServiceStaff.Fail(ref ErrorMessage, "收款机“" + POSID + "”不存在。\n"));
        }

        [WebMethod]
        public bool DeletePOSInfo(string UserInfoString, string POSID, ref string ErrorMessage)
        {
            return SetValid(UserInfoString, POSID, "否", ref ErrorMessage);
        }

        [WebMethod]
        public bool ActivePOS(string UserInfoString, string POSID, ref string ErrorMessage)
        {
            return SetValid(UserInfoString, POSID, "是", ref ErrorMessage);
        }

        bool SetValid(string UserInfoString, string POSID, string Valid, ref string ErrorMessage)
        {
            using (ServerDb db = ServerDb.Open(UserInfoString, ref ErrorMessage))
                return db != null && (db.Execute("UPDATE POS机信息 SET 有效 = @1 WHERE POS机编号 = @0", POSID, Valid) > 0 || ServiceStaff.Fail(ref ErrorMessage, "收款机“" + POSID + "”不存在。\n"));
        }

        // Whether a bill (any other table with a POS机编号 column) names it.
        [WebMethod]
        public bool POSUsed(string UserInfoString, string POSID, ref string ErrorMessage)
        {
            using (ServerDb db = ServerDb.Open(UserInfoString, ref ErrorMessage))
                return db == null || ServiceWarehouse.Used(db, "POS机信息", "POS机编号", "", POSID);
        }

        [WebMethod]
        public bool UpdatePOSID(string UserInfoString, string OperatingPOSID, string NewPOSID, ref string ErrorMessage)
        {
            using (ServerDb db = ServerDb.Open(UserInfoString, ref ErrorMessage))
            {
                if (db == null)
                    return false;
                if (db.Scalar("SELECT 1 FROM POS机信息 WHERE UPPER(POS机编号) = UPPER(@0)", NewPOSID) != null)
                    return ServiceStaff.Fail(ref ErrorMessage, "收款机编号“" + NewPOSID + "”已经存在。\n");
                ServiceWarehouse.Rename(db, "POS机信息", "POS机编号", "", OperatingPOSID, NewPOSID);
                return db.Execute("UPDATE POS机信息 SET POS机编号 = @1 WHERE POS机编号 = @0", OperatingPOSID, NewPOSID) > 0;
            }
        }

        [WebMethod]
        public DataSet GetPOSPrinterList(string UserInfoString, ref string ErrorMessage)
        {
            return ServerDb.Query(UserInfoString, ref ErrorMessage, "SELECT 打印机型号, 开钱箱指令 FROM POS打印机 ORDER BY rowid");
        }
    }
}
