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

        public bool Load(ref string ErrorMessage)
        {
            try
            {
                WebServicePOSCustomPayMethod.WebServicePOSCustomPayMethod ws = new WebServicePOSCustomPayMethod.WebServicePOSCustomPayMethod();
                string ServiceUrl = ws.Url;
                ClassData.SetUrl(ref ServiceUrl, SystemParameter.ServerAddress);
                ws.Url = ServiceUrl;
                DataSet DS = ws.GetPOSPayMethodList(SystemParameter.UserInfoString, ref ErrorMessage);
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
    }
}
