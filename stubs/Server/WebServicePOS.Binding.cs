// Stand-in server (stubs/Server): WebServicePOS.asmx, the POS terminal a computer is bound to (POS机信息.计算机编号):
// the POS's 设置收款机编号 binds it, 下载销售用数据 reads the bound terminal's settings.
using System;
using System.Data;
using System.Web.Services;

namespace Server
{
    public partial class WebServicePOS
    {
        [WebMethod]
        public bool BindingPOSID(string userInfoString, string POSID, string computerID, ref string errorMessage)
        {
            using (ServerDb db = ServerDb.Open(userInfoString, ref errorMessage))
            {
                if (db == null)
                    return false;
                if (db.Query("SELECT 1 FROM POS机信息 WHERE POS机编号 = @0 AND 有效 <> '否'", POSID).Tables[0].Rows.Count == 0)
                {
                    errorMessage = "收款机编号“" + POSID + "”不存在。\n";
                    return false;
                }
                db.Execute("UPDATE POS机信息 SET 计算机编号 = '' WHERE 计算机编号 = @0", computerID);
                return db.Execute("UPDATE POS机信息 SET 计算机编号 = @1 WHERE POS机编号 = @0", POSID, computerID) > 0;
            }
        }

        [WebMethod]
        public bool GetPOSID(string userInfoString, string computerID, ref string POSID, ref string warehouseName, ref string printerMode, ref string printerPort, ref string customMonitorPort,
            ref string openBoxCommandString, ref string POSBillHeader1, ref string POSBillHeader2, ref string POSBillHeader3, ref string POSBillHeader4, ref string POSBillTail1, ref string POSBillTail2,
            ref bool AllowOnCredit, ref bool AllowModifyPrice, ref bool AutoPrintList, ref bool POSOnline, ref bool POSShowSummary, ref string POSSellToAccount, ref bool POSNotChangeFocus,
            ref bool SumAmount, ref string lowPricePassword, ref string POSBillMode, ref string errorMessage)
        {
            using (ServerDb db = ServerDb.Open(userInfoString, ref errorMessage))
            {
                if (db == null)
                    return false;
                DataTable t = db.Query("SELECT p.*, IFNULL(k.开钱箱指令, '') AS 开钱箱指令 FROM POS机信息 p LEFT JOIN POS打印机 k ON k.打印机型号 = p.打印机型号"
                    + " WHERE p.计算机编号 = @0 AND p.有效 <> '否'", computerID).Tables[0];
                if (t.Rows.Count == 0)
                {
                    errorMessage = "本计算机尚未设置收款机编号。\n";
                    return false;
                }
                DataRow r = t.Rows[0];
                POSID = r["POS机编号"].ToString();
                warehouseName = r["仓库"].ToString();
                printerMode = r["打印机型号"].ToString();
                printerPort = r["打印机端口"].ToString();
                customMonitorPort = r["顾显端口"].ToString();
                openBoxCommandString = r["开钱箱指令"].ToString();
                POSBillHeader1 = r["H1"].ToString();
                POSBillHeader2 = r["H2"].ToString();
                POSBillHeader3 = r["H3"].ToString();
                POSBillHeader4 = r["H4"].ToString();
                POSBillTail1 = r["T1"].ToString();
                POSBillTail2 = r["T2"].ToString();
                AllowOnCredit = r["允许赊账"].ToString() == "是";
                AllowModifyPrice = r["允许修改零售价"].ToString() == "是";
                AutoPrintList = r["自动打印小票"].ToString() == "是";
                POSOnline = r["在线模式"].ToString() == "是";
                POSShowSummary = r["允许显示销售汇总"].ToString() == "是";
                POSSellToAccount = r["对应资金账户"].ToString();
                POSNotChangeFocus = r["不转焦点"].ToString() == "是";
                SumAmount = r["合并数量"].ToString() == "是";
                lowPricePassword = r["低价密码"].ToString();
                POSBillMode = r["票据格式"].ToString();
                return true;
            }
        }
    }
}
