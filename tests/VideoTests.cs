using System.Linq;
using ClassLibraryCommon;
using System.Windows.Forms;
using WindowsApplicationMain;
using WindowsApplicationMain.Video;
using Xunit;

namespace Tests
{
    [Collection("ui")]
    public class VideoTests
    {
        // A camera entered in 视频监控参数设置 is listed again when the screen reopens (and in 历史视频录像查阅 on this computer, whose
        // wait box closes once the list is loaded); a bad number is refused.
        // Marked 开机自动录像 on this computer, it is written into the settings file by the main window's load, which then starts the
        // recorder (the test runner's folder holds none, so the program says the start failed); leaving asks whether to stop recording.
        [Fact]
        public void CamerasAreSavedAndListedAgain()
        {
            using (FormMain main = MembersTests.Start())
            {
                Ui.Call(main, "视频监控参数设置ToolStripMenuItem_Click");
                FormVidiconInfo form = main.MdiChildren.OfType<FormVidiconInfo>().Single();
                Ui.Call(form, "FormVidiconInfo_Activated");
                var texts = MembersTests.Modal<FormInputVidiconInfo>(() => Ui.Call(form, "buttonNew_Click"), f => { f.Controls["摄像机机身编号"].Text = "CAM01"; f.Controls["监控窗口号"].Text = "x"; });
                Assert.Contains("“摄像机名称”不能为空。\n“监控窗口号”必须是整数。", texts.Single());
                Assert.Empty(MembersTests.Modal<FormInputVidiconInfo>(() => Ui.Call(form, "buttonNew_Click"), f => { f.Controls["摄像机机身编号"].Text = "CAM01"; f.Controls["摄像机名称"].Text = "收银台"; f.checkBoxAutoStartRecord.Checked = true; }));
                form.Close();
                Ui.Call(main, "视频监控参数设置ToolStripMenuItem_Click");
                form = main.MdiChildren.OfType<FormVidiconInfo>().Single();
                form.RefreshVidiconIDList();
                DataGridView grid = Ui.Get<DataGridView>(form, "dataGridViewList");
                Assert.Equal(("CAM01", "收银台", "是"), (grid["摄像机机身编号", 0].Value, grid["摄像机名称", 0].Value, grid["开机自动录像", 0].Value));
                form.Close();
                Ui.Call(main, "历史视频录像查阅ToolStripMenuItem_Click");
                var history = main.MdiChildren.OfType<WindowsApplicationMain.video.FormHistory>().Single();
                Ui.Call(history, "FormHistory_Activated");
                Assert.Contains("收银台[]", Ui.Get<ComboBox>(history, "CB1").Items.Cast<object>().Select(i => i.ToString()));
                Assert.DoesNotContain(Application.OpenForms.Cast<Form>(), f => f.Controls.OfType<Label>().Any(l => l.Text == "正在装载数据，请稍候......"));
                history.Close();
                FormMain next = new FormMain();
                Assert.Contains("自动录像功能启动失败", Ui.Run(() => Ui.Call(next, "FormMain_Load")).Single());
                string e = "", total = "", name = "";
                Assert.True(ClassXML.Read(FormMain.AppConfigFileName, "TotalKinescope", ref total, ref e) && ClassXML.Read(FormMain.AppConfigFileName, "KinescopeName1", ref name, ref e), e);
                Assert.Equal(("1", "收银台"), (total, name));
                FormMain.Recording = true; // as if the recorder had started; answered 否, closing starts nothing
                try
                {
                    Assert.Contains("现在停止录像吗", Ui.Run(() => next.Close(), reply: DialogResult.No).Single());
                }
                finally
                {
                    FormMain.Recording = false;
                    ClassXML.Write(FormMain.AppConfigFileName, "TotalKinescope", "0", ref e);
                }
            }
        }
    }
}
