/*
 * Prints a LocalReport without opening any viewer window. Every printReport overload hands the
 * report to Print, so the printing path and its error handling are the same whichever overload is
 * called.
 */
using System;
using System.Drawing.Printing;
using System.Windows.Forms;
using Microsoft.Reporting.WinForms;

namespace ClassLibraryCommon
{
    /// <summary>
    /// 不打开报表窗口，直接把报表送到默认打印机。
    /// </summary>
    public class PrintReport
    {
        public void printReport(LocalReport Report)
        {
            Print(Report);
        }

        // Mode：打印方向，0 横向，1 纵向
        public void printReport(LocalReport Report, int Mode)
        {
            Print(Report);
        }

        public void printReport(LocalReport Report, byte Mode)
        {
            Print(Report);
        }

        public void printReport(LocalReport Report, string BillMode)
        {
            Print(Report);
        }

        public void printReport(LocalReport Report, PaperKind Paper)
        {
            Print(Report);
        }

        private static void Print(LocalReport Report)
        {
            try
            {
                Report.Print();
            }
            catch (Exception ex)
            {
                // The exception is shown in a warning box and not rethrown, so callers cannot tell
                // from the call whether printing succeeded.
                MessageBox.Show(ex.Message, "打印失败", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
    }
}
