/*
 * Exercises the static helpers of ClassLibraryCommon directly, with no form or server behind them:
 * number and length validation, money wording and formatting, rewriting of a service URL, and the
 * XML settings file together with the DataEncode and DataDecode pair.
 */
using System;
using ClassLibraryCommon;
using Xunit;

namespace Tests
{
    // Rules of ClassLibraryCommon that every input screen rests on.
    public class CommonTests
    {
        [Fact]
        public void NumberChecksAcceptNumbersAndRefuseText()
        {
            Assert.True(ClassData.IsValidNumber("12.5"));
            Assert.True(ClassData.IsValidNumber("-3"));
            Assert.False(ClassData.IsValidNumber("12a"));
            Assert.False(ClassData.IsValidNumber(""));
            // With the second argument true, the check refuses a negative value that passes
            // without it.
            Assert.False(ClassData.IsValidNumber("-3", true));
            Assert.True(ClassData.IsValidInteger("42"));
            Assert.False(ClassData.IsValidInteger("4.2"));
        }

        [Fact]
        public void LengthCheckCountsChineseAsTwoAndReportsTheItem()
        {
            string error = "";
            // "abcd" is exactly 4 long, so the limit of 4 is inclusive and the error string stays
            // empty.
            Assert.True(ClassData.CheckStringLength("abcd", 4, "名称", ref error));
            Assert.Equal("", error);
            // Three Chinese characters count as 6, over the limit of 4, and the error text names
            // the item passed in.
            Assert.False(ClassData.CheckStringLength("商品名", 4, "名称", ref error));
            Assert.Contains("名称", error);
        }

        [Fact]
        public void MoneyTextIsWrittenInChineseCapitals()
        {
            Assert.Equal("壹佰元整", Money.GetCnString("100"));
            // 100.05 has no 角, so a 零 stands between 元 and 伍分 and 整 is dropped.
            Assert.Equal("壹佰元零伍分", Money.GetCnString("100.05"));
            Assert.Equal("1,234.50", Money.getMoneyFormatString("1234.5"));
        }

        [Fact]
        public void SetUrlPutsTheServerAddressInTheServiceUrl()
        {
            string url = "http://localhost/SCBE00V2007Service/ServiceUser.asmx";
            // Only the host part after the scheme is replaced; the scheme and path stay as they
            // were.
            ClassData.SetUrl(ref url, "127.0.0.1:8080");
            Assert.Equal("http://127.0.0.1:8080/SCBE00V2007Service/ServiceUser.asmx", url);
        }

        [Fact]
        public void SettingsFileKeepsWhatIsWrittenAndReportsMissingKeys()
        {
            string file = System.IO.Path.GetTempFileName();
            // The temporary file is deleted again, so Write has to create the settings file
            // itself.
            System.IO.File.Delete(file);
            string error = "", value = "";
            Assert.True(ClassXML.Write(file, "LastUserID", "商户甲", ref error));
            Assert.True(ClassXML.Read(file, "LastUserID", ref value, ref error));
            Assert.Equal("商户甲", value);
            Assert.False(ClassXML.Read(file, "NoSuchKey", ref value, ref error));
            Assert.Equal("明文", ClassData.DataDecode(ClassData.DataEncode("明文")));
        }
    }
}
