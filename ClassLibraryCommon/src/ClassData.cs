/*
 * Static helpers for the forms: input checks that return bool, money and file-name formatting,
 * ComboBox lookup, Base64 text encoding, and a mnemonic code built from pinyin initials.
 * CheckStringLength also appends its message to the caller's ErrorMessage. MakeSpellCode looks up
 * each character's code page 936 bytes in two parallel read-only tables. Apart from those tables
 * the methods share no state, so they can be called in any order.
 */
using System;
using System.Collections;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace ClassLibraryCommon
{
    /// <summary>
    /// 数据检查、格式转换等公用函数
    /// </summary>
    public static class ClassData
    {
        /// <summary>
        /// 检查字符串长度（一个汉字按两个字符计算）。超长时在 ErrorMessage 后追加提示并返回 false。
        /// </summary>
        public static bool CheckStringLength(string Text, int MaxLength, string ItemName, ref string ErrorMessage)
        {
            int Length = 0;
            // Each char above 255 counts as two and every other char as one, so "ab汉" measures 4.
            // Null is measured as empty and passes.
            foreach (char c in Text ?? "") Length += c > 255 ? 2 : 1;
            if (Length <= MaxLength) return true;
            ErrorMessage += "“" + ItemName + "”的长度不能超过" + MaxLength + "个字符（一个汉字按两个字符计算）。\n";
            return false;
        }

        /// <summary>
        /// 不大于14位的数字（不含正负号和小数点，小数点后最多6位）
        /// </summary>
        public static bool IsValidNumber(string Text)
        {
            return IsValidNumber(Text, false);
        }

        /// <summary>
        /// Positive 为 true 时不允许负号
        /// </summary>
        public static bool IsValidNumber(string Text, bool Positive)
        {
            // With Positive true the pattern allows only an optional plus sign, so "-1" does not
            // match.
            Match m = Regex.Match(Text ?? "", Positive ? @"^\+?([0-9]*)\.?([0-9]*)$" : @"^[+-]?([0-9]*)\.?([0-9]*)$");
            // Group 1 holds the integer digits and group 2 the fraction digits. For "-123.4567", n
            // is 7 and the fraction has 4 digits, so it passes. A lone "." or "+" gives n = 0 and
            // fails, and so does a seven-digit fraction.
            int n = m.Groups[1].Length + m.Groups[2].Length;
            return m.Success && n > 0 && n <= 14 && m.Groups[2].Length <= 6;
        }

        public static bool IsValidInteger(string Text)
        {
            return Regex.IsMatch(Text ?? "", "^[0-9]+$");
        }

        public static bool IsValidMobilePhoneID(string Text)
        {
            // Only exactly eleven digits starting with 1 pass; spaces or a leading + fail.
            return Regex.IsMatch(Text ?? "", "^1[0-9]{10}$");
        }

        // 是否含有字母或汉字
        public static bool IncludeWord(string Text)
        {
            // char.IsLetter is true for Latin letters and Chinese characters, but not for digits
            // or punctuation.
            foreach (char c in Text ?? "") if (char.IsLetter(c)) return true;
            return false;
        }

        public static bool IncludeDot(string Text)
        {
            return (Text ?? "").Contains(".");
        }

        // 金额显示格式：保留两位小数
        public static string MoneyFormat(string Money)
        {
            decimal d;
            // Unparsable text, including null, is returned as given, while "3" becomes "3.00".
            // Parsing follows the current culture.
            return decimal.TryParse(Money, out d) ? d.ToString("0.00") : Money;
        }

        /// <summary>
        /// 把 Web 服务地址改为 http://服务器地址/SCBE00V2007Service/服务名.asmx
        /// </summary>
        public static void SetUrl(ref string Url, string ServerAddress)
        {
            // Only the text after the last '/' is kept. For example, a Url ending in "/Goods.asmx"
            // keeps "Goods.asmx" under the new host and the fixed folder. A Url with no '/' is
            // kept whole, and null keeps nothing.
            Url = "http://" + ServerAddress + "/SCBE00V2007Service/" + (Url ?? "").Substring((Url ?? "").LastIndexOf('/') + 1);
        }

        // 选中文字相同的项目；没有时直接设置文字
        public static void SetText(ref ComboBox Combo, string Text)
        {
            int i = GetItemIndex(Combo, Text);
            // GetItemIndex returns -1 when no item's display text matches; the text is then
            // written into the combo instead of selecting an item.
            if (i >= 0) Combo.SelectedIndex = i; else Combo.Text = Text;
        }

        public static int GetItemIndex(ComboBox Combo, string Text)
        {
            // Each item's display text from GetItemText, which honours DisplayMember, is compared
            // with exact, case-sensitive equality; the first match wins.
            for (int i = 0; i < Combo.Items.Count; i++)
                if (Combo.GetItemText(Combo.Items[i]) == Text) return i;
            return -1;
        }

        // GB2312 一级汉字各拼音首字母的起始区位码
        private static readonly int[] SpellArea = { 45217, 45253, 45761, 46318, 46826, 47010, 47297, 47614, 48119, 49062, 49324, 49896, 50371, 50614, 50622, 50906, 51387, 51446, 52218, 52698, 52980, 53689, 54481 };
        /// <summary>
        /// This string is parallel to SpellArea: letter i applies from SpellArea[i] up to the next
        /// start. Both must therefore keep 23 entries, and SpellArea must stay ascending. I, U and
        /// V have no entry.
        /// </summary>
        private const string SpellLetter = "ABCDEFGHJKLMNOPQRSTWXYZ";

        /// <summary>
        /// 生成助记码（汉字取拼音首字母，字母和数字保留）。调用方总是传 false, false, true。
        /// </summary>
        public static string MakeSpellCode(string Text, bool Option1, bool Option2, bool Option3)
        {
            StringBuilder Code = new StringBuilder();
            Encoding GB = Encoding.GetEncoding(936);
            foreach (char c in Text ?? "")
            {
                if (c < 128)
                {
                    // ASCII letters and digits are kept in upper case; other ASCII, such as spaces
                    // and punctuation, is dropped.
                    if (char.IsLetterOrDigit(c)) Code.Append(char.ToUpper(c));
                    continue;
                }
                byte[] b = GB.GetBytes(c.ToString());
                // A two-byte result is combined high byte first into one number. A char that does
                // not encode to two bytes gets 0 and so adds no letter.
                int Area = b.Length == 2 ? b[0] * 256 + b[1] : 0;
                // Searching from the last start downward picks the largest start not above Area.
                // For example, 45300 lies between 45253 and 45761 and yields 'B'. Areas below the
                // first start or above 55289 append nothing, so such characters leave no trace in
                // the code.
                for (int i = SpellArea.Length - 1; i >= 0 && Area <= 55289; i--)
                    if (Area >= SpellArea[i]) { Code.Append(SpellLetter[i]); break; }
            }
            return Code.ToString();
        }

        public static int StringCompare(string String1, string String2)
        {
            // CompareOrdinal may return any negative or positive int; Math.Sign narrows the result
            // to -1, 0 or 1.
            return Math.Sign(string.CompareOrdinal(String1, String2));
        }

        // 用逗号连接列表中的各项
        public static string GetListString(ArrayList List)
        {
            return string.Join(",", List.ToArray());
        }

        // 修正扩展文件名为 .MDB
        public static string FixExternFileName(string FileName)
        {
            // The suffix check ignores case, so "a.mdb" is kept as is while "a" becomes "a.MDB".
            return FileName.EndsWith(".MDB", StringComparison.OrdinalIgnoreCase) ? FileName : FileName + ".MDB";
        }

        public static string GetShortFileName(string FileName)
        {
            // Either separator counts. With none, LastIndexOfAny gives -1 and the whole name is
            // returned; "C:\d\a.mdb" gives "a.mdb".
            return FileName.Substring(FileName.LastIndexOfAny(new[] { '\\', '/' }) + 1);
        }

        public static string GetFilePath(string FileName)
        {
            int i = FileName.LastIndexOfAny(new[] { '\\', '/' });
            // The final separator is excluded, so "C:\d\a.mdb" gives "C:\d", and a bare name gives
            // an empty path.
            return i < 0 ? "" : FileName.Substring(0, i);
        }

        // 本机标识（与“绑定的cpu号”比较）
        public static string GetComputerSN()
        {
            // GetComputerSN and getCPUID both return this machine name, so any stored value
            // compared with them must be a machine name.
            return Environment.MachineName;
        }

        public static string getCPUID()
        {
            return GetComputerSN();
        }

        // 本地数据库不设密码
        public static string GetDBPWD()
        {
            return "";
        }

        public static string DataEncode(string Text)
        {
            // Null is encoded as empty; DataDecode reverses this through UTF-8.
            return Convert.ToBase64String(Encoding.UTF8.GetBytes(Text ?? ""));
        }

        public static string DataDecode(string Text)
        {
            try
            {
                // Text that is not valid Base64 is returned unchanged, so plain text passes
                // through. Text that happens to be valid Base64 is decoded even if it was never
                // encoded.
                return Encoding.UTF8.GetString(Convert.FromBase64String(Text ?? ""));
            }
            catch (FormatException)
            {
                return Text;
            }
        }
    }
}
