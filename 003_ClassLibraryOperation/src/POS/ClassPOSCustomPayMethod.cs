using System;
using System.Data;
using ClassLibraryCommon;

namespace ClassLibraryOperation.POS
{
    // POS自定义付款方式: the cached list POSCustomPayMethodListDS (结算方式, 收款账户, 说明).
    public class ClassPOSCustomPayMethod
    {
        ClassSystemParameter SystemParameter;
        public DataSet POSCustomPayMethodListDS = new DataSet();

        public ClassPOSCustomPayMethod(ClassSystemParameter SystemParameter)
        {
            this.SystemParameter = SystemParameter;
            POSCustomPayMethodListDS.Tables.Add();
        }

        private WebServicePOSCustomPayMethod.WebServicePOSCustomPayMethod Service()
        {
            WebServicePOSCustomPayMethod.WebServicePOSCustomPayMethod ws = new WebServicePOSCustomPayMethod.WebServicePOSCustomPayMethod();
            string ServiceUrl = ws.Url;
            ClassData.SetUrl(ref ServiceUrl, SystemParameter.ServerAddress);
            ws.Url = ServiceUrl;
            return ws;
        }

        public bool Load(ref string ErrorMessage)
        {
            try
            {
                DataSet DS = Service().GetPOSPayMethodList(SystemParameter.UserInfoString, ref ErrorMessage);
                if (ErrorMessage == "" && DS != null)
                {
                    POSCustomPayMethodListDS = DS;
                    return true;
                }
            }
            catch (Exception Err)
            {
                ErrorMessage = ErrorMessage + Err.Message + "\n";
            }
            ErrorMessage = ErrorMessage + "错误代码：0801201501。装载POS自定义付款方式失败。\n";
            return false;
        }

        // 新增一种结算方式及其收款账户；已有同名的结算方式时不新增
        public bool Add(string PayMethod, string AccountName, string Memo, ref string ErrorMessage)
        {
            try
            {
                WebServicePOSCustomPayMethod.WebServicePOSCustomPayMethod ws = Service();
                if (ws.POSPayMethodExist(SystemParameter.UserInfoString, PayMethod, ref ErrorMessage))
                    ErrorMessage = ErrorMessage + "结算方式“" + PayMethod + "”已经存在。\n";
                else if (ErrorMessage == "" && ws.InsertPOSPayMethodInfo(SystemParameter.UserInfoString, PayMethod, AccountName, Memo, ref ErrorMessage))
                    return Load(ref ErrorMessage);
            }
            catch (Exception Err)
            {
                ErrorMessage = ErrorMessage + Err.Message + "\n";
            }
            ErrorMessage = ErrorMessage + "新增POS自定义付款方式失败。\n";
            return false;
        }

        // 修改结算方式的收款账户和说明
        public bool Update(string PayMethod, string AccountName, string Memo, ref string ErrorMessage)
        {
            try
            {
                if (Service().UpdatePOSPayMethodInfo(SystemParameter.UserInfoString, PayMethod, AccountName, Memo, ref ErrorMessage))
                    return Load(ref ErrorMessage);
            }
            catch (Exception Err)
            {
                ErrorMessage = ErrorMessage + Err.Message + "\n";
            }
            ErrorMessage = ErrorMessage + "修改POS自定义付款方式失败。\n";
            return false;
        }

        // 删除结算方式；已经有收款用过它时不删除
        public bool Delete(string PayMethod, ref string ErrorMessage)
        {
            try
            {
                WebServicePOSCustomPayMethod.WebServicePOSCustomPayMethod ws = Service();
                if (!ws.AllowDeletePOSPayMethodCategory(SystemParameter.UserInfoString, PayMethod, ref ErrorMessage))
                    ErrorMessage = ErrorMessage + "结算方式“" + PayMethod + "”已经用于收款，不能删除。\n";
                else if (ws.DeletePOSPayMethodInfo(SystemParameter.UserInfoString, PayMethod, ref ErrorMessage))
                    return Load(ref ErrorMessage);
            }
            catch (Exception Err)
            {
                ErrorMessage = ErrorMessage + Err.Message + "\n";
            }
            ErrorMessage = ErrorMessage + "删除POS自定义付款方式失败。\n";
            return false;
        }
    }
}
