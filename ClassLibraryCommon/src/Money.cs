/*
 * Formats amounts for display and writes them in Chinese capital numerals. GetCnString walks the
 * integer digits from the left and keeps two flags. Zero records that a 零 is owed before the next
 * non-zero digit. Group records whether the current four-digit group has written a digit, so 万 or
 * 亿 is written only when due.
 */
using System;
using System.Text;

namespace ClassLibraryCommon
{
    /// <summary>
    /// 金额的显示格式和中文大写
    /// </summary>
    public static class Money
    {
        private const string Digit = "零壹贰叁肆伍陆柒捌玖";
        private static readonly string[] Unit = { "", "拾", "佰", "仟" };
        private static readonly string[] Section = { "", "万", "亿", "万" };

        // 千位分隔、两位小数，如 1,234.50（decimal.Parse 仍可读回）
        public static string getMoneyFormatString(string Money)
        {
            decimal d;
            return decimal.TryParse(Money, out d) ? d.ToString("#,##0.00") : Money;
        }

        // 金额大写，如 100 → 壹佰元整，100.05 → 壹佰元零伍分
        public static string GetCnString(string Money)
        {
            decimal d;
            if (!decimal.TryParse(Money, out d)) return "";
            string Sign = d < 0 ? "负" : "";
            d = Math.Round(Math.Abs(d), 2, MidpointRounding.AwayFromZero);
            string Integer = decimal.Truncate(d).ToString("0");
            // After rounding to two places, Cent is 0 to 99; 12.345 rounds to 12.35 and gives Cent
            // 35.
            int Cent = (int)((d - decimal.Truncate(d)) * 100);
            StringBuilder s = new StringBuilder();
            bool Zero = false, Group = false;
            for (int i = 0; i < Integer.Length; i++)
            {
                int n = Integer[i] - '0', p = Integer.Length - 1 - i;
                if (n == 0) Zero = true;
                else
                {
                    if (Zero && s.Length > 0) s.Append('零');
                    s.Append(Digit[n]).Append(Unit[p % 4]);
                    Zero = false;
                    Group = true;
                }
                // Trace 10001: the 1 at p 4 writes 壹 and then 万, the zeros set Zero, and the last
                // 1 writes 零壹, giving 壹万零壹元整. At p 8, 亿 is written whenever some digit came
                // before, even if its group is empty; 100000000 gives 壹亿元整.
                if (p % 4 == 0 && p > 0 && (Group || (p == 8 && s.Length > 0)))
                {
                    s.Append(Section[p / 4]);
                    Group = false;
                }
            }
            if (s.Length > 0) s.Append('元');
            else if (Cent == 0) return Sign + "零元整";
            if (Cent / 10 > 0) s.Append(Digit[Cent / 10]).Append('角');
            else if (Cent > 0 && s.Length > 0) s.Append('零');
            if (Cent % 10 > 0) s.Append(Digit[Cent % 10]).Append('分');
            else s.Append('整');
            return Sign + s;
        }
    }
}
