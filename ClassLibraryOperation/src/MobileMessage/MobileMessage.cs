/*
 * Sends text messages and reads and writes the attendance-message settings through a SOAP service
 * whose endpoint comes from the server address in ClassSystemParameter. Both classes copy
 * ServerAddress and UserInfoString at construction, and every remote call goes through
 * MobileMessage.Service, which builds a fresh proxy each time. MobileMessageParameter reads its
 * three setting fields once, in its constructor, and its save methods write to the server without
 * refreshing them. KQStaffDS is filled only by loadKQStaff. On failure, each method appends its
 * own coded line to the ref error string.
 */
using System;
using System.Data;
using ClassLibraryCommon;

namespace ClassLibraryOperation.MobileMessage
{
    // 手机短信: sends a message through the server's SMS gateway; splitChar separates the phone numbers kept in one text.
    public class MobileMessage
    {
        string ServerAddress = "";
        string UserInfoString = "";
        public char[] splitChar = new char[] { ',' };

        public MobileMessage(ClassSystemParameter SystemParameter)
        {
            ServerAddress = SystemParameter.ServerAddress;
            UserInfoString = SystemParameter.UserInfoString;
        }

        /// <summary>
        /// The proxy's default URL and ServerAddress both go to ClassData.SetUrl, and the result
        /// becomes the endpoint. DefaultCredentials sends the current Windows user's credentials
        /// when the server asks for authentication.
        /// </summary>
        internal static WebServiceMobileMessage Service(string ServerAddress)
        {
            WebServiceMobileMessage ws = new WebServiceMobileMessage();
            string ServiceUrl = ws.Url;
            ClassData.SetUrl(ref ServiceUrl, ServerAddress);
            ws.Url = ServiceUrl;
            ws.Credentials = System.Net.CredentialCache.DefaultCredentials;
            return ws;
        }

        public bool Send(string PhoneID, string Receiver, string Content, ref string ErrorMessage)
        {
            try
            {
                // A false return and a thrown exception both fall through to the coded line below;
                // on false, the server's text in ErrorMessage stays in front of it.
                if (Service(ServerAddress).SendMessage(UserInfoString, PhoneID, Receiver, Content, ref ErrorMessage))
                    return true;
            }
            catch (Exception Err)
            {
                ErrorMessage = ErrorMessage + Err.Message;
            }
            ErrorMessage = ErrorMessage + "错误代码：0801151001。发送短信失败。\n";
            return false;
        }
    }

    // 考勤短信的设置: whether it is open (KQMessageState), the phones it goes to (KQPhoneIDS), whether this
    // computer sends it (KQBindThisComputer), and the staff with their attendance phones (KQStaffDS).
    public class MobileMessageParameter
    {
        string ServerAddress = "";
        string UserInfoString = "";
        public bool KQMessageState;
        public string KQPhoneIDS = "";
        public bool KQBindThisComputer;
        public DataSet KQStaffDS = new DataSet();

        public MobileMessageParameter(ClassSystemParameter SystemParameter)
        {
            ServerAddress = SystemParameter.ServerAddress;
            UserInfoString = SystemParameter.UserInfoString;
            string ErrorMessage = "";
            try
            {
                // Any exception, whether from a failed call or a reply without a table, is
                // swallowed and leaves the fields at false, empty and false. The service's
                // ErrorMessage is discarded, rows with other names are ignored, and when a name
                // repeats the later row wins.
                foreach (DataRow Row in MobileMessage.Service(ServerAddress).GetMessageParameter(UserInfoString, ref ErrorMessage).Tables[0].Rows)
                {
                    string Value = Row["参数值"].ToString();
                    // A row 考勤短信 with the value 开通 sets KQMessageState to true, and any other
                    // value sets it to false.
                    if (Row["参数名称"].ToString() == "考勤短信")
                        KQMessageState = Value == "开通";
                    else if (Row["参数名称"].ToString() == "考勤短信手机")
                        KQPhoneIDS = Value;
                    else if (Row["参数名称"].ToString() == "考勤短信绑定电脑")
                        KQBindThisComputer = Value == ClassData.GetComputerSN();
                }
            }
            catch
            {
            }
        }

        bool Save(string Name, string Value, ref string ErrorMessage)
        {
            try
            {
                if (MobileMessage.Service(ServerAddress).SaveMessageParameter(UserInfoString, Name, Value, ref ErrorMessage))
                    return true;
            }
            catch (Exception Err)
            {
                ErrorMessage = ErrorMessage + Err.Message;
            }
            ErrorMessage = ErrorMessage + "错误代码：0801151002。保存短信设置失败。\n";
            return false;
        }

        public bool saveMessageState(string MessageName, string State, string PhoneIDS, ref string ErrorMessage)
        {
            // Because of &&, the phone list is saved only if the state was saved. With MessageName
            // 考勤短信, the names written are 考勤短信 and 考勤短信手机, the two names the constructor reads.
            // The in-memory fields are not updated here.
            return Save(MessageName, State, ref ErrorMessage) && Save(MessageName + "手机", PhoneIDS, ref ErrorMessage);
        }

        // The attendance messages are sent from one computer: this one, or none.
        public bool saveBindComputerS(bool Bind, ref string ErrorMessage)
        {
            return Save("考勤短信绑定电脑", Bind ? ClassData.GetComputerSN() : "", ref ErrorMessage);
        }

        public bool loadKQStaff(ref string ErrorMessage)
        {
            try
            {
                // Clear runs before the call, so if the call fails or throws, the old staff rows
                // are already gone; Merge then copies the returned tables and rows in.
                KQStaffDS.Clear();
                KQStaffDS.Merge(MobileMessage.Service(ServerAddress).GetKQStaff(UserInfoString, ref ErrorMessage));
                // Success means the ErrorMessage returned by the service is empty; there is no
                // return flag to check.
                if (ErrorMessage == "")
                    return true;
            }
            catch (Exception Err)
            {
                ErrorMessage = ErrorMessage + Err.Message;
            }
            ErrorMessage = ErrorMessage + "错误代码：0801151003。装载考勤员工失败。\n";
            return false;
        }

        public bool saveKQStaffInfo(DataSet StaffDS, ref string ErrorMessage)
        {
            try
            {
                // Sends the StaffDS argument rather than KQStaffDS, and KQStaffDS is not reloaded
                // afterwards.
                if (MobileMessage.Service(ServerAddress).SaveKQStaff(UserInfoString, StaffDS, ref ErrorMessage))
                    return true;
            }
            catch (Exception Err)
            {
                ErrorMessage = ErrorMessage + Err.Message;
            }
            ErrorMessage = ErrorMessage + "错误代码：0801151004。保存考勤员工失败。\n";
            return false;
        }
    }
}
