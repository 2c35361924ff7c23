using System.Windows.Forms;

namespace WindowsApplicationMain.File
{
    // 进度窗口 of the backup: the table being copied and the percentage done.
    public class FormProcessBar : Form
    {
        Label labelTableName = new Label();
        ProgressBar progressBar = new ProgressBar();

        public FormProcessBar(string Title)
        {
            Name = "FormProcessBar";
            Text = Title;
            labelTableName.SetBounds(12, 12, 330, 20);
            progressBar.SetBounds(12, 40, 330, 22);
            Controls.Add(labelTableName);
            Controls.Add(progressBar);
            ClientSize = new System.Drawing.Size(354, 75);
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            ControlBox = false;
            StartPosition = FormStartPosition.CenterScreen;
        }

        // Mono does not close a window on Close() while another one (the backup dialog) is modal, so Close disposes it.
        public new void Close() { Dispose(); }

        public void SetTableName(string TableName)
        {
            labelTableName.Text = TableName;
            Refresh();
        }

        public void SetProcessBar(int Percent)
        {
            progressBar.Value = System.Math.Max(0, System.Math.Min(100, Percent));
            Refresh();
        }
    }
}
