using System;
using System.Drawing;
using System.Windows.Forms;
using CrystalDecisions.Windows.Forms;

namespace WindowsApplicationMain.OceanReport
{
    // The frame the OceanReport screens written here share: the window's size, the current month in the date pickers,
    // 帮助/关闭 at the top right (关闭 closes), and the report viewer filling the window below them.
    static class OceanReportFrame
    {
        public static void Lay(Form Form, DateTimePicker From, DateTimePicker To, Button Help, Button Close, CrystalReportViewer Viewer)
        {
            Form.ClientSize = new Size(992, 713);
            Form.StartPosition = FormStartPosition.Manual;
            Form.ShowInTaskbar = false;
            From.Value = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1);
            To.Value = From.Value.AddMonths(1).AddDays(-1);
            Help.Text = "帮助&H"; Help.SetBounds(798, 11, 88, 23);
            Close.Text = "关闭&Q"; Close.SetBounds(892, 11, 88, 23);
            Help.Anchor = Close.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            Viewer.SetBounds(12, 74, 968, 627);
            Viewer.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            Viewer.ShowRefreshButton = false;
            Form.CancelButton = Close;
            Close.Click += (s, e) => Form.Close();
        }
    }
}
