/*
 * Keeps a client-side copy of the custom POS payment methods and forwards existence checks,
 * inserts, updates, deletes and delete-permission checks to a web service. That service's default
 * URL is rebased onto SystemParameter.ServerAddress. Every successful write ends by calling Load,
 * so POSCustomPayMethodListDS follows the server afterwards. If that reload fails, the write
 * returns false even though the server already accepted it. No method lets an exception reach the
 * caller: on failure each one adds text to the caller's ErrorMessage and returns false.
 */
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
            // An empty table is added so that Tables[0] exists before the first successful Load.
            // Load then swaps in the server's DataSet object, so a reference a caller kept to the
            // earlier set no longer follows updates.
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
                // A server error or a null set leaves the previous list in place and falls through
                // to the failure text below.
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

        /// <summary>
        /// Builds a new proxy on every call with the same URL rewrite as Load, so a changed
        /// ServerAddress takes effect on the next request.
        /// </summary>
        WebServicePOSCustomPayMethod.WebServicePOSCustomPayMethod Service()
        {
            WebServicePOSCustomPayMethod.WebServicePOSCustomPayMethod ws = new WebServicePOSCustomPayMethod.WebServicePOSCustomPayMethod();
            string ServiceUrl = ws.Url;
            ClassData.SetUrl(ref ServiceUrl, SystemParameter.ServerAddress);
            ws.Url = ServiceUrl;
            return ws;
        }

        public bool Exist(string POSPayMethod, ref string ErrorMessage)
        {
            try
            {
                return Service().POSPayMethodExist(SystemParameter.UserInfoString, POSPayMethod, ref ErrorMessage);
            }
            catch (Exception Err)
            {
                ErrorMessage = ErrorMessage + Err.Message + "错误代码：0801201502。连接服务器失败。\n";
                return false;
            }
        }

        public bool Add(string POSPayMethod, string AccountName, string Memo, ref string ErrorMessage)
        {
            try
            {
                // The service's boolean decides the outcome. On true the list is reloaded, and the
                // reload's result, not the insert's, is returned.
                if (Service().InsertPOSPayMethodInfo(SystemParameter.UserInfoString, POSPayMethod, AccountName, Memo, ref ErrorMessage))
                {
                    return Load(ref ErrorMessage);
                }
                ErrorMessage = ErrorMessage + "错误代码：0801201503。新增POS自定义付款方式失败。\n";
            }
            catch (Exception Err)
            {
                ErrorMessage = ErrorMessage + Err.Message + "错误代码：0801201504。连接服务器失败。\n";
            }
            return false;
        }

        public bool Update(string POSPayMethod, string AccountName, string Memo, ref string ErrorMessage)
        {
            try
            {
                // Same pattern as Add: a server-side update only counts as success once the reload
                // also succeeds.
                if (Service().UpdatePOSPayMethodInfo(SystemParameter.UserInfoString, POSPayMethod, AccountName, Memo, ref ErrorMessage))
                {
                    return Load(ref ErrorMessage);
                }
                ErrorMessage = ErrorMessage + "错误代码：0801201505。更新POS自定义付款方式失败。\n";
            }
            catch (Exception Err)
            {
                ErrorMessage = ErrorMessage + Err.Message + "错误代码：0801201506。连接服务器失败。\n";
            }
            return false;
        }

        public bool Delete(string POSPayMethod, ref string ErrorMessage)
        {
            try
            {
                if (Service().DeletePOSPayMethodInfo(SystemParameter.UserInfoString, POSPayMethod, ref ErrorMessage))
                {
                    return Load(ref ErrorMessage);
                }
                ErrorMessage = ErrorMessage + "错误代码：0801201507。删除POS自定义付款方式失败。\n";
            }
            catch (Exception Err)
            {
                ErrorMessage = ErrorMessage + Err.Message + "错误代码：0801201508。连接服务器失败。\n";
            }
            return false;
        }

        /// <summary>
        /// 没有POS销售单使用该结算方式时才允许删除；连接失败时不允许
        /// </summary>
        public bool AllowDelete(string POSPayMethod, ref string ErrorMessage)
        {
            try
            {
                return Service().AllowDeletePOSPayMethodCategory(SystemParameter.UserInfoString, POSPayMethod, ref ErrorMessage);
            }
            catch (Exception Err)
            {
                ErrorMessage = ErrorMessage + Err.Message + "错误代码：0801201509。连接服务器失败。\n";
                return false;
            }
        }
    }
}
