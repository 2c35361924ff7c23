/*
 * Reads per-user system settings as name/value rows and caches them in ParameterDS, with Loaded
 * marking the cache as filled. The rows come either from the server through the ServiceUser web
 * service or from a local OLE DB table. The getters search that cached table by name, filling it
 * from the server on first use, and turn the stored value into a yes/no flag, an int or a raw
 * string; the many small named getters only fix the parameter name. LoadAllParameters clears
 * Loaded so the cache is refilled once, then copies each setting into a public field, using a
 * default wherever a read reports an error.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Data.OleDb;  //使用本地数据库程序需要包含的类库

using ClassLibraryCommon;
using ClassLibraryUserInfo;
using ClassLibraryOperation.ServiceUser;
using ClassLibraryOperation.WebServiceMemberBaseInfo;

namespace ClassLibraryOperation
{
    /// <summary>
    /// 系统参数信息类
    /// </summary>
    public class ClassSystemParameter
    {
        /// <summary>
        /// Cache of parameter rows; the getters read table 0 and its 参数名称 and 参数值 columns, so
        /// whichever Load fills it must yield those columns.
        /// </summary>
        public System.Data.DataSet ParameterDS = new System.Data.DataSet();  //汇总清单DataSet

        /// <summary>
        /// User login string passed as is to each service call and parsed by ClassUserInfo for the
        /// user ID; set it before the first Load.
        /// </summary>
        public string UserInfoString;
        /// <summary>
        /// Handed to ClassData.SetUrl to set each web service proxy's URL; the constructor starts
        /// it at 127.0.0.1.
        /// </summary>
        public string ServerAddress;

        /// <summary>
        /// Filled by LoadAllParameters; it is 0 when the setting is absent, non-numeric or its read
        /// fails.
        /// </summary>
        public int BarCodeLength;
        public int StorageCodeLength;

        public bool AllowLowThanMinPrice;
        /// <summary>
        /// Starts true, but LoadAllParameters overwrites it and sets false when the read fails.
        /// </summary>
        public bool NotShowRetailPrice = true;

        public string BillMemo = "";
        public string REFCostUpdateMode = "";

        public string BillMode = "";

        /// <summary>
        /// Starts true, but LoadAllParameters overwrites it and sets false when the read fails.
        /// </summary>
        public bool SellBillPrintPayState = true;

        public bool NotShowHowToStart;

        public bool ShowAD;
        /// <summary>
        /// ShowADTime and CloseADTime keep whatever the int getter returned; a failed read of
        /// either switches ShowAD off instead of resetting the time.
        /// </summary>
        public int ShowADTime;
        public int CloseADTime;

        public string CompanyName;
        public string CompanyTel;
        public string CompanyAddress;

        /// <summary>
        /// Written by GetMemberFunctionState through LoadAllParameters; 关闭 is put here when the
        /// member settings cannot be read.
        /// </summary>
        public string MemberFunctionState;
        public string MemberAutoGrade;
        public decimal MemberIntegralRate;

        public bool MerchandiseAutoCode;

        public bool allowChangeUserID;

        public bool AllowUserEditPOSBillMemo;

        /// <summary>
        /// Set after a successful load. Both Load overloads return true at once while it is set,
        /// and LoadAllParameters clears it to force a reload.
        /// </summary>
        public bool Loaded;

        public Authority StaffAuthority;

        public string MerchandiseTreeRootNodeName = "";
        public int MoneyValidDecimalDigits = 4;

        /// <summary>
        /// 必须设置用户编号
        /// </summary>
        public ClassSystemParameter()
        {
            UserInfoString = "";
            ServerAddress = "127.0.0.1";
            BarCodeLength = 0;
            StorageCodeLength = 0;
            AllowLowThanMinPrice = false;
        }

        //装载系统参数
        public bool Load(ref string ErrorMessage)
        {
            // While the cache is filled this returns true without a server call, so a changed
            // ServerAddress or UserInfoString takes effect only after Loaded is cleared.
            bool flag = false;

            if (Loaded)
            {
                flag = true;
            }
            else
            {
                try
                {
                    //连接服务器
                    ServiceUser.ServiceUser su = new ServiceUser.ServiceUser();
                    string strServiceUserSetAddress = su.Url;
                    // Rewrites the proxy's default URL from ServerAddress before any call is made.
                    ClassData.SetUrl(ref strServiceUserSetAddress, ServerAddress);
                    su.Url = strServiceUserSetAddress;
                    su.Credentials = System.Net.CredentialCache.DefaultCredentials;

                    // Clearing before Merge keeps rows from an earlier load from mixing with the
                    // new ones.
                    ParameterDS.Clear();
                    ParameterDS.Merge(su.GetSystemParametersList(UserInfoString, ref ErrorMessage));

                    // Success is judged only by ErrorMessage staying empty, so the caller must
                    // pass in an empty string; any text already in it makes the load count as
                    // failed.
                    if (ErrorMessage == "")
                    {
                        Loaded = true;
                        flag = true;
                    }
                    else
                    {
                        Loaded = false;
                        ErrorMessage = ErrorMessage + "错误代码：0609291600。装载系统参数息列表失败。\n";                                
                    }
                }
                catch (Exception ex)
                {
                    Loaded = false;
                    // The exception message goes ahead of the error code, so the cause is read
                    // first.
                    ErrorMessage = ErrorMessage + ex.Message;
                    ErrorMessage = ErrorMessage + "错误代码：0609291601。连接服务器失败。\n";                                
                }
            }

            

            return flag;
        }

        //装载系统参数
        public bool Load(string localConnectionString, ref string ErrorMessage)
        {
            // Fills the same cache from a local OLE DB database instead of the server; because
            // Loaded is then set, later getters use those rows without contacting the server.
            bool flag = false;

            if (Loaded)
            {
                flag = true;
            }
            else
            {
                try
                {
                    //建立本地数据库连接
                    ClassUserInfo myUserInfo = new ClassUserInfo(UserInfoString);
                    OleDbConnection myOleDbConnection = new OleDbConnection(localConnectionString);
                    // OLE DB binds parameters by position, so the ? placeholder takes the single
                    // parameter added next and that parameter's name does not matter.
                    OleDbDataAdapter myOleDbAdapter = new OleDbDataAdapter("SELECT * FROM 系统参数信息 WHERE 用户编号 = ?", myOleDbConnection);
                    // Appending an empty string makes the bound user ID a string whatever type
                    // UserID has.
                    myOleDbAdapter.SelectCommand.Parameters.AddWithValue("?", myUserInfo.UserID + "");

                    ParameterDS.Clear();
                    // Fill opens and closes the connection itself when it is closed, so no
                    // explicit Open or Close is needed.
                    myOleDbAdapter.Fill(ParameterDS);

                    flag = true;
                    Loaded = true;
                }
                catch (OleDbException ex)
                {
                    // Each provider error is appended with its index, message and source. Only
                    // OleDbException is caught here, so other exceptions reach the caller.
                    for (int i = 0; i < ex.Errors.Count; i++)
                    {
                        ErrorMessage = ErrorMessage +
                            "Index #" + i + "\n" +
                            "Message: " + ex.Errors[i].Message + "\n" +
                            "Source: " + ex.Errors[i].Source + "\n";
                    }
                    Loaded = false;
                    ErrorMessage = ErrorMessage + "错误代码：0706281059。本地数据库操作失败。\n";                                

                }
            }

            return flag;
        }

        //查询系统参数是否满足要求
        public bool GetSystemParameter(string ParameterName, string TrueValueString, ref string ErrorMessage)
        {
            // Reports whether the named parameter holds the given value. Both sides are trimmed
            // and upper-cased, so a stored name " pos在线销售 " matches "POS在线销售" and a stored value
            // "yes" matches "YES". An absent name or a failed load gives false.
            bool flag = false;
            bool HasError = false;

            if (!Loaded)
            {
                // A missing cache is filled from the server overload, never from the local
                // database.
                HasError = !Load(ref ErrorMessage);
            }

            if (!HasError)
            {
                for (int i = 0; i < ParameterDS.Tables[0].Rows.Count; i++)
                {
                    // A DBNull name becomes empty text through ToString, so it can only match an
                    // all-blank ParameterName.
                    if (ParameterDS.Tables[0].Rows[i]["参数名称"].ToString().Trim().ToUpper() == ParameterName.Trim().ToUpper())
                    {
                        if (ParameterDS.Tables[0].Rows[i]["参数值"].ToString().Trim().ToUpper() == TrueValueString.Trim().ToUpper())
                        {
                            flag = true;
                        }

                        // Stops at the first name match, so with duplicate names later rows are
                        // ignored even when the first one holds a different value.
                        break;
                    }
                }
            }

            return flag;
        }

        //查询系统参数是否满足要求
        public bool GetSystemParameter(string LocalConnectionString, string ParameterName, string TrueValueString, ref string ErrorMessage)
        {
            ClassUserInfo myUserInfo = new ClassUserInfo(UserInfoString);
            // Reads one value straight from the local table on every call, bypassing ParameterDS
            // and Loaded. The comparison is exact and case-sensitive with no trimming, unlike the
            // three-argument overload, so "是 " does not match "是".
            bool flag = false;
            string VoucherGroupIn = ClassDatabase.LocalSelectData(LocalConnectionString, "系统参数信息", "用户编号", myUserInfo.UserID, "参数名称", ParameterName, "参数值", ref ErrorMessage);
            // ErrorMessage must come in empty; any earlier text makes the result false and adds
            // this error code.
            if (ErrorMessage == "")
            {
                if (VoucherGroupIn == TrueValueString)
                {
                    flag = true;
                }
            }
            else
            {
                ErrorMessage = ErrorMessage + "错误代码：0504101218。获得系统参数失败。\n";                                
            }
            return flag;
        }

        //获取系统参数
        public int GetSystemParameter(string ParameterName, ref string ErrorMessage)
        {
            // Returns 0 when the load fails or the name is absent, so callers can tell those cases
            // from a stored 0 only by ErrorMessage.
            int ParameterValue = 0;
            bool HasError = false;

            if (!Loaded)
            {
                HasError = !Load(ref ErrorMessage);
            }

            if (!HasError)
            {
                for (int i = 0; i < ParameterDS.Tables[0].Rows.Count; i++)
                {
                    if (ParameterDS.Tables[0].Rows[i]["参数名称"].ToString().Trim().ToUpper() == ParameterName.Trim().ToUpper())
                    {
                        // Empty or non-numeric text gives 0. For example, a 参数值 of "13" returns
                        // 13, while "13位" returns 0.
                        int.TryParse(ParameterDS.Tables[0].Rows[i]["参数值"].ToString(), out ParameterValue);
                        break;
                    }
                }
            }

            return ParameterValue;
        }

        //获取系统参数
        public string GetSystemStringParameter(string ParameterName, ref string ErrorMessage)
        {
            // Returns the value untrimmed, although the name match is trimmed; absent names and
            // failed loads both give an empty string, and a DBNull value also becomes "".
            string ParameterValue = "";
            bool HasError = false;

            if (!Loaded)
            {
                HasError = !Load(ref ErrorMessage);
            }

            if (!HasError)
            {
                for (int i = 0; i < ParameterDS.Tables[0].Rows.Count; i++)
                {
                    if (ParameterDS.Tables[0].Rows[i]["参数名称"].ToString().Trim().ToUpper() == ParameterName.Trim().ToUpper())
                    {
                        ParameterValue = ParameterDS.Tables[0].Rows[i]["参数值"].ToString();
                        break;
                    }
                }
            }

            return ParameterValue;
        }

        //查询是否允许修改零售价
        public bool GetAllowModifyPriceState(ref string ErrorMessage)
        {
            // Each yes/no getter passes a fixed name and "是", so it is true only when that text is
            // stored; any other value or a missing row gives false.
            return GetSystemParameter("是否允许修改零售价", "是", ref ErrorMessage);
        }

        //查询是否允许赊账
        public bool GetAllowOnCreditState(ref string ErrorMessage)
        {
            return GetSystemParameter("是否允许赊账", "是", ref ErrorMessage);
        }

        //查询允许低于最低售价销售设置
        public bool GetAllowLowThanMinPriceState(ref string ErrorMessage)
        {
            return GetSystemParameter("允许低于最低售价销售", "是", ref ErrorMessage);
        }

        //查询销售时不显示零售价设置
        public bool GetNotShowRetailPriceState(ref string ErrorMessage)
        {
            return GetSystemParameter("销售时不显示商品零售价", "是", ref ErrorMessage);
        }

        //查询是否自动打印小票
        public bool GetAutoPrintList(ref string ErrorMessage)
        {
            return GetSystemParameter("自动打印小票", "是", ref ErrorMessage);
        }

        //查询是否在POS销售时显示汇总信息
        public bool GetPOSShowSummary(ref string ErrorMessage)
        {
            return GetSystemParameter("POS显示汇总信息", "是", ref ErrorMessage);
        }

        //查询是否在线销售
        public bool GetPOSOnline(ref string ErrorMessage)
        {
            return GetSystemParameter("POS在线销售", "是", ref ErrorMessage);
        }

        //查询是否自动设置商品编号
        public bool GetMerchandiseAutoCode(ref string ErrorMessage)
        {
            return GetSystemParameter("自动生成商品编号", "是", ref ErrorMessage);
        }

        //查询是否允许商户自行修改名称
        public bool GetAllowChangeUserID(ref string ErrorMessage)
        {
            return GetSystemParameter("自行修改商户名称", "是", ref ErrorMessage);
        }

        //查询销售单是否打印结算状态
        public bool GetSellBillPrintPayState(ref string ErrorMessage)
        {
            return GetSystemParameter("销售单打印结算状态", "是", ref ErrorMessage);
        }

        //查询POS在线销售时收入的那个帐户
        public string GetPOSSellToAccount(ref string ErrorMessage)
        {
            // String getters such as this return the stored text unchanged, or "" when the row is
            // absent.
            return GetSystemStringParameter("POS销售转入账户", ref ErrorMessage);
        }

        //查询POS销售不转焦点设置
        public bool GetPOSNotChangeFocus(ref string ErrorMessage)
        {
            return GetSystemParameter("POS销售不转焦点", "是", ref ErrorMessage);
        }

        //查询是否使用RFID
        public bool GetUseRFIDCard(ref string ErrorMessage)
        {
            return GetSystemParameter("使用RFID会员卡", "是", ref ErrorMessage);
        }

        //查询条形码位数设置
        public int GetBarCodeLength(ref string ErrorMessage)
        {
            // Numeric getters go through the int overload, which yields 0 for missing or
            // non-numeric values.
            return GetSystemParameter("条形码位数", ref ErrorMessage);
        }

        //查询店内码位数设置
        public int GetStorageCodeLength(ref string ErrorMessage)
        {
            return GetSystemParameter("店内码位数", ref ErrorMessage);
        }

        //查询字号
        public string GetCompanyName(ref string ErrorMessage)
        {
            return GetSystemStringParameter("票据字号", ref ErrorMessage);
        }

        //查询管理端票据格式
        public string GetBillMode(ref string ErrorMessage)
        {
            return GetSystemStringParameter("管理端票据格式", ref ErrorMessage);
        }

        //查询参考进价更新模式
        public string GetREFCostUpdateMode(ref string ErrorMessage)
        {
            return GetSystemStringParameter("参考进价更新模式", ref ErrorMessage);
        }

        //查询POS端票据格式
        public string GetPOSBillMode(ref string ErrorMessage)
        {
            return GetSystemStringParameter("POS端票据格式", ref ErrorMessage);
        }

        //查询电话
        public string GetCompanyTel(ref string ErrorMessage)
        {
            return GetSystemStringParameter("票据电话", ref ErrorMessage);
        }

        //查询地址
        public string GetCompanyAddress(ref string ErrorMessage)
        {
            return GetSystemStringParameter("票据地址", ref ErrorMessage);
        }

        //查询是否允许修改POS票据说明文字设置
        public bool GetAllowUserEditPOSBillMemo(ref string ErrorMessage)
        {
            return GetSystemParameter("允许用户自行修改POS小票说明文字", "是", ref ErrorMessage);
        }

        //查询票据说明
        public string GetBillMemo(ref string ErrorMessage)
        {
            return GetSystemStringParameter("票据说明", ref ErrorMessage);
        }

        /// <summary>
        /// Writes one parameter through the server. The cached ParameterDS is left as it was, so
        /// the getters keep returning the old value until the cache is reloaded, for example by
        /// LoadAllParameters.
        /// </summary>
        public bool SaveSystemParameter(string ParameterName, string ParameterValue, ref string ErrorMessage)
        {
            bool flag = false;

            try
            {
                //连接服务器
                ServiceUser.ServiceUser su = new ServiceUser.ServiceUser();
                string strServiceUserSetAddress = su.Url;
                ClassData.SetUrl(ref strServiceUserSetAddress, ServerAddress);
                su.Url = strServiceUserSetAddress;

                // Here the service's return value decides success, not an empty ErrorMessage.
                if (su.SaveSystemParameter(UserInfoString, ParameterName, ParameterValue, ref ErrorMessage))
                {
                    flag = true;
                }
                else
                {
                    ErrorMessage = ErrorMessage + "错误代码：0503141952。保存系统参数失败。\n";
                }
            }
            catch (Exception ex)
            {
                ErrorMessage = ErrorMessage + ex.Message;
                ErrorMessage = ErrorMessage + "错误代码：0503141953。连接服务器失败。\n";
            }

            return flag;
        }

        //查询是否显示广告
        public bool GetShowAD(ref string ErrorMessage)
        {
            return GetSystemParameter("显示广告", "是", ref ErrorMessage);
        }

        //查询广告显示时长
        public int GetShowADTime(ref string ErrorMessage)
        {
            return GetSystemParameter("广告显示时长", ref ErrorMessage);
        }

        //查询广告关闭时长
        public int GetCloseADTime(ref string ErrorMessage)
        {
            return GetSystemParameter("广告关闭时长", ref ErrorMessage);
        }

        //查询如何开始设置
        public bool GetNotShowHowToStart(ref string ErrorMessage)
        {
            return GetSystemParameter("不显示如何开始", "是", ref ErrorMessage);
        }

        //查询会员功能状态
        public bool GetMemberFunctionState(ref string FunctionState, ref string AutoGrade, ref decimal IntegralRate, ref string ErrorMessage)
        {
            // Reads the member point settings from the member web service rather than from
            // ParameterDS, so every call contacts the server.
            bool flag = false;

            // The defaults are written before the call, so a failed read still leaves 关闭 and 是 in
            // the caller's variables. IntegralRate keeps its incoming value on failure or when no
            // rows come back.
            FunctionState = "关闭";
            AutoGrade = "是";

            DataSet MILDS = new DataSet();

            try
            {
                //连接服务器
                WebServiceMemberBaseInfo.WebServiceMemberBaseInfo MemberBaseInfo = new WebServiceMemberBaseInfo.WebServiceMemberBaseInfo();
                string strSetAddress = MemberBaseInfo.Url;
                ClassData.SetUrl(ref strSetAddress, ServerAddress);
                MemberBaseInfo.Url = strSetAddress;
                MemberBaseInfo.Credentials = System.Net.CredentialCache.DefaultCredentials;

                MILDS.Clear();
                MILDS.Merge(MemberBaseInfo.GetMemberIntegralRule(UserInfoString, ref ErrorMessage));
                if (ErrorMessage == "")
                {
                    // Only the first row is read; with no rows the call still counts as successful
                    // and the defaults stay.
                    if (MILDS.Tables[0].Rows.Count>0)
                    {
                        FunctionState = MILDS.Tables[0].Rows[0]["积分功能状态"].ToString();
                        AutoGrade = MILDS.Tables[0].Rows[0]["是否自动升级会员等级"].ToString();
                        // 1 is the fallback rate. A 积分比率 of "0.5" gives 0.5, while an empty or
                        // non-numeric value makes decimal.Parse throw, and the empty catch keeps
                        // 1.
                        IntegralRate = 1;
                        try
                        {
                            IntegralRate = decimal.Parse(MILDS.Tables[0].Rows[0]["积分比率"].ToString());
                        }
                        catch
                        {
                        }
                    }
                    // Success depends only on ErrorMessage being empty, not on rows being found.
                    flag = true;
                }
                else
                {
                    ErrorMessage = ErrorMessage + "错误代码：0703131126。装载会员功能状态失败。\n";                                
                }
            }
            catch (Exception ex)
            {
                ErrorMessage = ErrorMessage + ex.Message;
                ErrorMessage = ErrorMessage + "错误代码：0703131127。连接服务器失败。\n";                                
            }

            return flag;
        }

        /// <summary>
        /// 装载全部系统参数
        /// </summary>
        /// <param name="errorMessage"></param>
        /// <returns></returns>
        public bool LoadAllParameters(ref string errorMessage)
        {
            // Same as the two-argument form with member settings included.
            return LoadAllParameters(true, ref errorMessage);
        }

        /// <summary>
        /// 装载全部系统参数
        /// </summary>
        /// <param name="errorMessage"></param>
        /// <returns></returns>
        public bool LoadAllParameters(bool loadMemberParameters, ref string errorMessage)
        {
            // Refreshes every cached setting field. Each step resets localErrorMessage, so one
            // failure does not make the following getters look failed, and on error gives that
            // field its fallback. Returns true only when no step appended to errorMessage.
            bool flag = false;

            errorMessage = "";

            string localErrorMessage = "";
            // Clearing Loaded makes the first getter reload ParameterDS from the server, and later
            // getters reuse it. If that load fails, Loaded stays false, so each getter retries the
            // load and reports its own error.
            Loaded = false;

            localErrorMessage = "";
            this.AllowLowThanMinPrice = this.GetAllowLowThanMinPriceState(ref localErrorMessage);
            if (localErrorMessage != "")
            {
                errorMessage = errorMessage + localErrorMessage;
                errorMessage = errorMessage + "错误代码：0604261029。装载是否阻止低于最低售价销售设置失败。\n";
                this.AllowLowThanMinPrice = false;
            }

            localErrorMessage = "";
            this.NotShowRetailPrice = this.GetNotShowRetailPriceState(ref localErrorMessage);
            if (localErrorMessage != "")
            {
                errorMessage = errorMessage + localErrorMessage;
                errorMessage = errorMessage + "错误代码：0705191155。装载是否在销售时不显示零售价设置失败。\n";
                this.NotShowRetailPrice = false;
            }




            localErrorMessage = "";
            this.MerchandiseAutoCode = this.GetMerchandiseAutoCode(ref localErrorMessage);
            if (localErrorMessage != "")
            {
                errorMessage = errorMessage + localErrorMessage;
                errorMessage = errorMessage + "错误代码：0708030956。装载自动生成商品编号设置失败。\n";
                this.MerchandiseAutoCode = false;
            }



            localErrorMessage = "";
            this.allowChangeUserID = this.GetAllowChangeUserID(ref localErrorMessage);
            if (localErrorMessage != "")
            {
                errorMessage = errorMessage + localErrorMessage;
                errorMessage = errorMessage + "错误代码：0712101441。装载系统参数失败。\n";
                this.allowChangeUserID = false;
            }



            localErrorMessage = "";
            this.SellBillPrintPayState = this.GetSellBillPrintPayState(ref localErrorMessage);
            if (localErrorMessage != "")
            {
                errorMessage = errorMessage + localErrorMessage;
                errorMessage = errorMessage + "错误代码：0801121044。装载系统参数失败。\n";
                this.SellBillPrintPayState = false;
            }



            localErrorMessage = "";
            this.BillMode = this.GetBillMode(ref localErrorMessage);
            if (localErrorMessage != "")
            {
                errorMessage = errorMessage + localErrorMessage;
                errorMessage = errorMessage + "错误代码：0801121045。装载系统参数失败。\n";
                this.BillMode = "";
            }

            localErrorMessage = "";
            this.REFCostUpdateMode = this.GetREFCostUpdateMode(ref localErrorMessage);
            if (localErrorMessage != "")
            {
                errorMessage = errorMessage + localErrorMessage;
                errorMessage = errorMessage + "错误代码：0801260905。装载系统参数失败。\n";
                this.REFCostUpdateMode = "";
            }

            localErrorMessage = "";
            this.CompanyName = this.GetCompanyName(ref localErrorMessage);
            if (localErrorMessage != "")
            {
                errorMessage = errorMessage + localErrorMessage;
                errorMessage = errorMessage + "错误代码：0612262245。装载字号失败。\n";
                this.CompanyName = "";
            }

            localErrorMessage = "";
            this.CompanyTel = this.GetCompanyTel(ref localErrorMessage);
            if (localErrorMessage != "")
            {
                errorMessage = errorMessage + localErrorMessage;
                errorMessage = errorMessage + "错误代码：0612262246。装载电话失败。\n";
                this.CompanyTel = "";
            }

            localErrorMessage = "";
            this.CompanyAddress = this.GetCompanyAddress(ref localErrorMessage);
            if (localErrorMessage != "")
            {
                errorMessage = errorMessage + localErrorMessage;
                errorMessage = errorMessage + "错误代码：0612262247。装载地址失败。\n";
                this.CompanyAddress = "";
            }

            localErrorMessage = "";
            this.AllowUserEditPOSBillMemo = this.GetAllowUserEditPOSBillMemo(ref localErrorMessage);
            if (localErrorMessage != "")
            {
                errorMessage = errorMessage + localErrorMessage;
                errorMessage = errorMessage + "错误代码：0707161522。装载POS小票说明文字修改权限设置失败。\n";
                this.AllowUserEditPOSBillMemo = false;
            }

            localErrorMessage = "";
            this.BillMemo = this.GetBillMemo(ref localErrorMessage);
            if (localErrorMessage != "")
            {
                errorMessage = errorMessage + localErrorMessage;
                errorMessage = errorMessage + "错误代码：0712121824。装载票据说明文字失败。\n";
                this.BillMemo = "";
            }

            localErrorMessage = "";
            // Through the int getter this returns 0 when the parameter is absent. A non-numeric
            // value also gives 0.
            this.BarCodeLength = this.GetBarCodeLength(ref localErrorMessage);
            if (localErrorMessage != "")
            {
                errorMessage = errorMessage + localErrorMessage;
                errorMessage = errorMessage + "错误代码：0503132143。装载条形码位数设置失败。\n";
                this.BarCodeLength = 0;
            }

            localErrorMessage = "";
            this.StorageCodeLength = this.GetStorageCodeLength(ref localErrorMessage);
            if (localErrorMessage != "")
            {
                errorMessage = errorMessage + localErrorMessage;
                errorMessage = errorMessage + "错误代码：0503132144。装载店内码位数设置失败。\n";
                this.StorageCodeLength = 0;
            }

            localErrorMessage = "";
            // Failures of this and the advertising settings are not appended to errorMessage; they
            // fall back silently and do not affect the return value.
            this.NotShowHowToStart = this.GetNotShowHowToStart(ref localErrorMessage);
            if (localErrorMessage != "")
            {
                this.NotShowHowToStart = false;
            }



            localErrorMessage = "";
            localErrorMessage = "";
            this.ShowAD = this.GetShowAD(ref localErrorMessage);
            if (localErrorMessage != "")
            {
                this.ShowAD = false;
            }

            localErrorMessage = "";
            this.ShowADTime = this.GetShowADTime(ref localErrorMessage);
            if (localErrorMessage != "")
            {
                // A failed read of an advertising time turns ShowAD off and leaves the time as the
                // getter returned it.
                this.ShowAD = false;
            }

            localErrorMessage = "";
            this.CloseADTime = this.GetCloseADTime(ref localErrorMessage);
            if (localErrorMessage != "")
            {
                this.ShowAD = false;
            }

            //会员功能参数
            if (loadMemberParameters)
            {
                // The member fields are passed by reference, so GetMemberFunctionState writes them
                // directly; on failure MemberFunctionState is set to 关闭 again here.
                if (!this.GetMemberFunctionState(ref this.MemberFunctionState, ref this.MemberAutoGrade, ref this.MemberIntegralRate, ref localErrorMessage))
                {
                    errorMessage = errorMessage + localErrorMessage;
                    errorMessage = errorMessage + "错误代码：0703131121。装载会员功能参数失败。\n";
                    this.MemberFunctionState = "关闭";
                }
            }

            if (errorMessage == "")
            {
                flag = true;
            }

            return flag;
        }
    }
}
