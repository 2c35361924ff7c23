/*
 * Holds one user's identity fields, converts them to and from an encoded text of Key:value; pairs,
 * and checks them against the stored login password. SetUserInfo, which the string constructor
 * also calls, decodes the text and pulls each field out with GetUserInfoSession. GetUserInfoString
 * writes the same six keys back in the same order and encodes the result. IsValidUser reads the
 * stored password for the current UserID and StaffName, compares it with the Password field, and
 * can record the outcome through LogUserValid as a row in the operation log table.
 */
using System;

namespace ClassLibraryUserInfo
{
    public class ClassUserInfo
    {
        /// <summary>
        /// After SetUserInfo, each field holds the text after its key, or an empty string when that
        /// key is absent; the parameterless constructor leaves them all null.
        /// </summary>
        public string UserID;
        public string UserName;
        public string LoginName;
        public string Password;
        public string StaffName;
        public string StaffPosition;

        public ClassUserInfo()
        {

        }

        public ClassUserInfo(string UserInfoString)
        {
            SetUserInfo(UserInfoString);
        }

        /// <summary>
        /// Returns the text that follows SessionName plus one separator character, up to the next
        /// ';' or the end of the text. The first match anywhere in the text wins. An empty string
        /// comes back when the key is not found, or when the text is too short to hold the key, a
        /// separator and one more character. For example, with "UserID:7;UserName:a;" and "UserID",
        /// the match is at 0, the value starts at 7, and "7" is returned.
        /// </summary>
        private string GetUserInfoSession(string UserInfoStringText, string SessionName)
        {
            // セッションが見つかった　であるなら真
            // 見つけたセッションの値を保管する数
            bool bool_Found = false;
            string get_StringValue = "";
            int UserInfoStringTextLength = UserInfoStringText.Length;
            int SessionNameLength = SessionName.Length;
            int FirstIndex = 0;
            // セッションが見つかるならば　そうすれば途中での失敗がないなら
            if (UserInfoStringTextLength - SessionNameLength - 1 > 0)
            {
                // すべての文字数を使って
                for (int i = 0; i < UserInfoStringTextLength - SessionNameLength - 1; i++)
                {
                    // もし 対象文字の左の数字と　探しているセッションが同じであるなら
                    if (UserInfoStringText.Substring(i, SessionNameLength) == SessionName)
                    {
                        // 見つかった がは真
                        bool_Found = true;
                        //  セッション値の開始は　対象文字の終了の地点
                        FirstIndex = i + SessionNameLength + 1;
                        // 最後まで探していた探しているセッションの値を抽出しないということを止めることができる
                        break;
                    }
                }
                // それは抽出されたセッションの値の場所を抽出できるならば
                if (bool_Found)
                {
                    // すべての文字を対象にして
                    for (int i = FirstIndex; i < UserInfoStringTextLength; i++)
                    {
                        // そうすれば　もし　文字が記号であるならば
                        if (!(UserInfoStringText.Substring(i, 1) != ";"))
                        {
                            // そうすれば　それは検索と保管を終了すること
                            break;
                        }
                        // （入力テキスト）の　対象文字の一つの地点から対象文字の一つの前まで保管する
                        get_StringValue = get_StringValue + UserInfoStringText.Substring(i, 1);
                    }
                }

            }

            // A value that contains ';' is cut at that character, so such a value does not survive
            // a round trip through GetUserInfoString.
            return get_StringValue;
        }

        public void SetUserInfo(string UserInfoString)
        {
            // Expects the encoded form that GetUserInfoString returns. Each key is then searched
            // for separately, so the order of the pairs in the text does not matter.
            String UserInfoStringText = ClassLibraryCommon.ClassData.DataDecode((string)UserInfoString);
            // ユーザー編号ですべて一致しているユーザー編号を探し始める
            UserID = GetUserInfoSession(UserInfoStringText, "UserID");

            UserName = GetUserInfoSession(UserInfoStringText, "UserName");

            LoginName = GetUserInfoSession(UserInfoStringText, "LoginName");

            Password = GetUserInfoSession(UserInfoStringText, "Password");

            StaffName = GetUserInfoSession(UserInfoStringText, "StaffName");


            // A staff name that is exactly this value gets a leading space. That space then
            // appears in the field, in the text GetUserInfoString writes, and in the StaffName
            // used for the IsValidUser lookup.
            if (StaffName == "管理员")
            {
                StaffName = " 管理员";
            }

            StaffPosition = GetUserInfoSession(UserInfoStringText, "StaffPosition");

        }

        public string GetUserInfoString()
        {
            // Builds UserID:…;UserName:…;LoginName:…;Password:…;StaffName:…;StaffPosition:…; using
            // the keys SetUserInfo reads. A null field adds nothing, so it reads back as an empty
            // string.
            string UserInfoString = "";

            UserInfoString = UserInfoString + "UserID:";

            UserInfoString = UserInfoString + UserID;

            UserInfoString = UserInfoString + ";";


            UserInfoString = UserInfoString + "UserName:";

            UserInfoString = UserInfoString + UserName;

            UserInfoString = UserInfoString + ";";


            UserInfoString = UserInfoString + "LoginName:";

            UserInfoString = UserInfoString + LoginName;

            UserInfoString = UserInfoString + ";";


            UserInfoString = UserInfoString + "Password:";

            UserInfoString = UserInfoString + Password;

            UserInfoString = UserInfoString + ";";


            UserInfoString = UserInfoString + "StaffName:";

            UserInfoString = UserInfoString + StaffName;

            UserInfoString = UserInfoString + ";";


            UserInfoString = UserInfoString + "StaffPosition:";

            UserInfoString = UserInfoString + StaffPosition;

            UserInfoString = UserInfoString + ";";

            // The plain text, password included, goes to DataEncode, and only the encoded form is
            // returned.
            String UserInfoStringString = ClassLibraryCommon.ClassData.DataEncode(UserInfoString);
            return UserInfoStringString;
        }

        /// <summary>
        /// Passes true for RecodeLog, so this overload writes a log row whenever the password
        /// comparison runs.
        /// </summary>
        public bool IsValidUser(string OperationCategory, ref string ErrorMessage)
        {
            // 旧バージョンではRecodeLogが常に真の扱いであるので互換性のためにその状態をとり初期化する
            return IsValidUser(OperationCategory, true, ref ErrorMessage);
        }

        /// <summary>
        /// ユーザーが正しいのかどうかを判断する
        /// </summary>
        /// <param name="OperationCategory"></param>
        /// <param name="RecodeLog"></param>
        /// <param name="ErrorMessage"></param>
        /// <returns></returns>
        public bool IsValidUser(string OperationCategory, bool RecodeLog, ref string ErrorMessage)
        {
            // 証明が成功したとき　が真
            bool IsValid = false;
            // This local hides the Password field. The comparison below uses this.Password to
            // reach the value held in the object.
            string Password = "";
            // データベースからパスワードを受けてくる
            Password = ClassLibraryCommon.ClassDatabase.SelectData("员工基本信息", "用户编号", UserID, "员工姓名", StaffName, "登录密码", ref ErrorMessage);
            // Success needs the lookup to leave ErrorMessage empty and the stored password to
            // equal the field. If the lookup reports an error, false is returned with that message
            // and nothing is logged.
            if (ErrorMessage == "")
            {
                // データベースから受けてきたパスワードと
                if (this.Password == Password)
                {
                    IsValid = true;
                    if (RecodeLog)
                    {
                        // The result text is passed as LogUserValid's OperationCategory and the
                        // caller's category as its Memo, with an empty software version.
                        LogUserValid("", "身份认证 成功", OperationCategory);
                    }
                }
                else
                {
                    ErrorMessage = "错误代码：0607251400。用户身份无效。\n";
                    if (RecodeLog)
                    {
                        LogUserValid("", "身份认证 失败", OperationCategory);
                    }

                }
            }

            return IsValid;
        }

        /// <summary>
        /// 身份认证 成功、身份认证 失败
        /// </summary>
        /// <param name="SoftwareVersion"></param>
        /// <param name="OperationCategory"></param>
        /// <param name="Memo"></param>
        private void LogUserValid(string SoftwareVersion, string OperationCategory, string Memo)
        {
            string DatabaseString = ClassLibraryCommon.ClassDatabase.GetDatabaseConnectionString();

            System.Data.SqlClient.SqlConnection cnn;
            ulong Number;
            try
            {
                // データベースに継ぐ
                cnn = new System.Data.SqlClient.SqlConnection(DatabaseString);
                cnn.Open();

                Number = 0;


                // The next serial number is one more than the largest one stored. When the table
                // is empty, MAX returns DBNull and Number stays 0, so the first row gets 1.
                System.Data.SqlClient.SqlCommand comm_getnumber = new System.Data.SqlClient.SqlCommand("SELECT MAX(流水号) FROM 用户操作日志", cnn);
                object ans = comm_getnumber.ExecuteScalar();
                if (ans != null && !Convert.IsDBNull(ans))
                {
                    // For example, a stored maximum of 41 parses to 41 and becomes 42 after the
                    // increment below.
                    Number = ulong.Parse(ans.ToString());
                }


                Number = Number + 1;

                // Only the serial number is written into the SQL text. Every other value is bound
                // as a parameter, and null fields become empty strings.
                System.Data.SqlClient.SqlCommand comm = new System.Data.SqlClient.SqlCommand("INSERT INTO 用户操作日志 (流水号, 操作时间, 用户编号, 用户名称, 员工姓名, 登录名称, 登录密码, 操作分类, 操作说明, 软件版本) VALUES (" + Number + ", @OperationTime, @UserID, @UserName, @StaffName, @LoginName, @Password, @OperationCategory, @Memo, @SoftwareVersion)", cnn);
                // The time is stored as text in the current culture's default date format.
                comm.Parameters.AddWithValue("@OperationTime", System.DateTime.Now.ToString());
                comm.Parameters.AddWithValue("@UserID", this.UserID ?? "");
                comm.Parameters.AddWithValue("@UserName", this.UserName ?? "");
                comm.Parameters.AddWithValue("@StaffName", this.StaffName ?? "");
                comm.Parameters.AddWithValue("@LoginName", this.LoginName ?? "");
                // The password column is always written as an empty string, whatever the Password
                // field holds.
                comm.Parameters.AddWithValue("@Password", "");
                comm.Parameters.AddWithValue("@OperationCategory", OperationCategory ?? "");
                comm.Parameters.AddWithValue("@Memo", Memo ?? "");
                comm.Parameters.AddWithValue("@SoftwareVersion", SoftwareVersion ?? "");
                comm.ExecuteNonQuery();

                cnn.Close();
            }
            catch (System.Data.SqlClient.SqlException ex)
            {
                // もし　問題があったらそうすればデータベースの反映そのものが成功しないというメッセージを出す
                string textException = "";
                // Reaching here means the log row was not written. Only SqlException is handled,
                // so such a failure does not change IsValidUser's result, while any other
                // exception propagates to the caller.
                for (int i = 0; i <= ex.Errors.Count - 1; i++)
                {
                    textException = textException + "Index #" + i + "\n" + "Message: " + ex.Errors[i].Message + "\n" + "Source: " + ex.Errors[i].Source + "\n";
                }
            }


        }

    }
}
