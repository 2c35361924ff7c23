/*
 * Drives the shell's forms inside the test process by filling their controls by name, calling
 * their private handlers through Ui.Call and checking the message texts that Ui.Run hands back.
 * Tests also check the static fields FormMain.SystemParameter, FormMain.Staff and
 * FormLogin.RegistedUserID. Most tests begin with LoginTests.LoggedIn, whose result serves as the
 * merchant name, so they share that login and those static fields. The update tests put files
 * under the ERP_DATA folder and a relative DownloadTemp folder. The CopyFiles test compiles a
 * small driver and runs it under mono in a temporary folder.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using WindowsApplicationMain;
using WindowsApplicationMain.Login;
using Xunit;

namespace Tests
{
    /// <summary>
    /// xUnit runs the classes of one named collection one after another rather than in parallel,
    /// which matters here because every test changes the same static FormMain state.
    /// </summary>
    [Collection("ui")]
    public class ShellTests
    {
        [Fact]
        public void SystemParametersAreSavedAndShownAgain()
        {
            // LoggedIn takes the administrator password. Other tests use its result as the
            // merchant name.
            LoginTests.LoggedIn("pw12");
            FormMain main = new FormMain();
            Form opened = null;
            // The callback stores each form it is given in opened, so after the click opened holds
            // the form that the menu item created.
            Ui.Run(() => Ui.Call(main, "系统参数ToolStripMenuItem_Click"), f => (opened = f) == null);
            Assert.IsType<FormSystemParameter>(opened);
            opened.Dispose();
            main.Dispose();
            FormSystemParameter form = new FormSystemParameter();
            // Load runs first so the controls hold the current parameters, and only three of them
            // are changed before saving.
            Ui.Call(form, "FormSystemParameter_Load");
            ((CheckBox)form.Controls["是否允许赊账"]).Checked = true;
            form.Controls["票据字号"].Text = "便民小店";
            form.Controls["条形码位数"].Text = "13";
            // Saving also updates the in-memory FormMain.SystemParameter, as the next two asserts
            // show.
            Assert.Contains(Ui.Run(() => Ui.Call(form, "buttonSave_Click")), t => t == "系统参数已经保存。");
            Assert.Equal("便民小店", FormMain.SystemParameter.CompanyName);
            Assert.Equal(13, FormMain.SystemParameter.BarCodeLength);
            // CompanyName is cleared and then a fresh main form runs FormMain_Load, which proves
            // that the value comes back from storage rather than surviving in memory.
            FormMain.SystemParameter.CompanyName = "";
            using (FormMain next = new FormMain()) Ui.Call(next, "FormMain_Load");
            Assert.Equal("便民小店", FormMain.SystemParameter.CompanyName);

            FormSystemParameter again = new FormSystemParameter();
            Ui.Call(again, "FormSystemParameter_Load");
            Assert.True(((CheckBox)again.Controls["是否允许赊账"]).Checked);
            // The auto-print box was never set in this test, so it reads back unchecked.
            Assert.False(((CheckBox)again.Controls["自动打印小票"]).Checked);
            Assert.Equal("便民小店", again.Controls["票据字号"].Text);
            // A non-numeric barcode length must be refused with a message that names the field.
            again.Controls["条形码位数"].Text = "十三";
            Assert.Contains(Ui.Run(() => Ui.Call(again, "buttonSave_Click")), t => t.Contains("“条形码位数”必须是整数"));
            form.Dispose();
            again.Dispose();
        }

        [Fact]
        public void PasswordChangeTakesEffectAtNextLogin()
        {
            string merchant = LoginTests.LoggedIn("old1");
            // change fills the three password boxes of a new dialog, clicks OK and returns the
            // texts. The dialog is disposed after each call, so each case starts from a clean
            // form.
            Func<string, string, string, System.Collections.Generic.List<string>> change = (oldPassword, newPassword, again) =>
            {
                using (FormChangePassword form = new FormChangePassword())
                {
                    Ui.Get<TextBox>(form, "textBoxOldPassword").Text = oldPassword;
                    Ui.Get<TextBox>(form, "textBoxNewPassword").Text = newPassword;
                    Ui.Get<TextBox>(form, "textBoxNewPasswordVer").Text = again;
                    return Ui.Run(() => Ui.Call(form, "buttonOK_Click"));
                }
            };
            // Only the last call succeeds. The three failing cases leave old1 as the password, so
            // the wrong-old-password case still has a valid password to differ from.
            Assert.Contains(change("old1", "", ""), t => t.StartsWith("新密码不能为空"));
            Assert.Contains(change("old1", "new2", "new3"), t => t.StartsWith("两次输入的新密码不一致"));
            Assert.Contains(change("wrong", "new2", "new2"), t => t.StartsWith("原密码错误"));
            Assert.Contains(change("old1", "new2", "new2"), t => t.StartsWith("修改密码成功"));
            // The stored password is read back by parsing the UserInfoString held in the system
            // parameters.
            Assert.Equal("new2", new ClassLibraryUserInfo.ClassUserInfo(FormMain.SystemParameter.UserInfoString).Password);

            // After the change, the old password fails with a message mentioning the password, and
            // the new one logs in with no message at all.
            Assert.Contains(LoginTests.Login(merchant, "管理员", "old1"), t => t.Contains("密码"));
            Assert.Empty(LoginTests.Login(merchant, "管理员", "new2"));
        }

        [Fact]
        public void MerchantRenameNeedsTheAdministratorPassword()
        {
            string merchant = LoginTests.LoggedIn("pw12");
            using (FormChangeUserID form = new FormChangeUserID())
            {
                Ui.Call(form, "FormChangeUserID_Load");
                // The suffix makes a name that differs from the current merchant. The first OK
                // uses a wrong password and must fail before the right one renames.
                Ui.Get<TextBox>(form, "textBoxNewID").Text = merchant + "新";
                Ui.Get<TextBox>(form, "textBoxAdminPassword").Text = "wrong";
                Assert.Contains(Ui.Run(() => Ui.Call(form, "buttonOK_Click")), t => t.StartsWith("登录密码错误"));
                Ui.Get<TextBox>(form, "textBoxAdminPassword").Text = "pw12";
                Assert.Contains(Ui.Run(() => Ui.Call(form, "buttonOK_Click")), t => t.StartsWith("修改商户名称成功"));
            }
        }

        [Fact]
        public void WindowMenuArrangesWindowsAndGoesBackAndForward()
        {
            LoginTests.LoggedIn("pw12");
            FormMain main = new FormMain();
            // The main form is shown so that its MDI children and ActiveMdiChild can be checked.
            main.Show();
            try
            {
                Ui.Run(() => Ui.Call(main, "摄像机购买及安装方法ToolStripMenuItem_Click"));
                Ui.Run(() => Ui.Call(main, "店面视频监视ToolStripMenuItem_Click_1"));
                // The names are sorted so the assert does not depend on the order of MdiChildren.
                Assert.Equal(new[] { "FormHowToBuy", "FrmMonitor" }, main.MdiChildren.Select(f => f.Name).OrderBy(n => n).ToArray());
                ToolStripMenuItem back = Ui.Get<ToolStripMenuItem>(main, "后退ToolStripMenuItem"), forward = Ui.Get<ToolStripMenuItem>(main, "前进ToolStripMenuItem");
                // With two windows opened, the history allows going back but not forward.
                Assert.True(back.Enabled);
                Assert.False(forward.Enabled);

                // Going back activates the earlier window and swaps which of the two menu items is
                // enabled. The toolbar's forward handler then restores the later window and
                // updates the same menu items.
                Ui.Run(() => Ui.Call(main, "后退ToolStripMenuItem_Click"));
                Assert.Equal("FormHowToBuy", main.ActiveMdiChild.Name);
                Assert.False(back.Enabled);
                Assert.True(forward.Enabled);
                Ui.Run(() => Ui.Call(main, "toolStripButtonForward_Click"));
                Assert.Equal("FrmMonitor", main.ActiveMdiChild.Name);
                Assert.True(back.Enabled);
                Assert.False(forward.Enabled);

                // Refreshing keeps both windows open and keeps the active one.
                Ui.Run(() => Ui.Call(main, "刷新ToolStripMenuItem_Click"));
                Assert.Equal(2, main.MdiChildren.Length);
                Assert.Equal("FrmMonitor", main.ActiveMdiChild.Name);

                Ui.Call(main, "垂直平铺ToolStripMenuItem_Click");
                Assert.Equal(main.MdiChildren[0].Height, main.MdiChildren[1].Height);
                // One call hides the toolbar and unchecks its menu item.
                Ui.Call(main, "显示工具栏ToolStripMenuItem_Click");
                Assert.False(Ui.Get<ToolStrip>(main, "toolStrip").Visible);
                Assert.False(Ui.Get<ToolStripMenuItem>(main, "显示工具栏ToolStripMenuItem").Checked);
                ToolStripStatusLabel ad = Ui.Get<ToolStripStatusLabel>(main, "toolStripStatusLabelAD");
                // ShowAD takes the text, a colour name and a link. The colour name given here must
                // produce Color.Red.
                main.ShowAD("新品上市", "红", "www.example.com");
                Assert.Equal("新品上市", ad.Text);
                Assert.Equal(System.Drawing.Color.Red, ad.ForeColor);
                // The click and help handlers are only run; nothing is asserted about them. HideAD
                // must then replace the advertisement text.
                Ui.Call(main, "toolStripStatusLabelAD_Click");
                Ui.Call(main, "帮助ToolStripMenuItem1_Click");
                main.HideAD();
                Assert.NotEqual("新品上市", ad.Text);
                // Exit leaves the main form hidden. The finally block disposes it even if an
                // assert failed.
                Ui.Call(main, "退出ToolStripMenuItem_Click");
                Assert.False(main.Visible);
            }
            finally
            {
                main.Dispose();
            }
        }

        [Fact]
        public void OlderLoginRegistersChoosesTheMerchantAndLogsIn()
        {
            // This test skips LoggedIn and registers a new merchant through the older login form.
            FormLogin login = new FormLogin();
            Ui.Call(login, "FormLogin_Load");
            FormRegister register = new FormRegister(login);
            // A GUID fragment makes the merchant name unique on each run, so registration cannot
            // clash with an earlier run.
            string merchant = "旧登录" + Guid.NewGuid().ToString("N").Substring(0, 8);
            Ui.Get<TextBox>(register, "textBoxUserID").Text = merchant;
            Ui.Get<TextBox>(register, "textBoxAdminPassword").Text = "pw";
            Ui.Get<TextBox>(register, "textBoxAdminPasswordVer").Text = "px";
            // Mismatched repeated passwords are reported with the text that starts with the
            // empty-password message, which is the text asserted here.
            Assert.Contains(Ui.Run(() => Ui.Call(register, "buttonOK_Click")), t => t.StartsWith("管理员密码不能为空"));
            Ui.Get<TextBox>(register, "textBoxAdminPasswordVer").Text = "pw";
            Assert.Contains(Ui.Run(() => Ui.Call(register, "buttonOK_Click")), t => t.StartsWith("恭喜您"));
            // A successful registration stores the new name in the static
            // FormLogin.RegistedUserID.
            Assert.Equal(merchant, FormLogin.RegistedUserID);

            FormInputUserID input = new FormInputUserID(login);
            Ui.Get<TextBox>(input, "textBoxUserID").Text = "";
            // An empty name is refused. The valid name is then passed on to the login form's
            // UserID.
            Assert.Contains(Ui.Run(() => Ui.Call(input, "buttonOK_Click")), t => t.Contains("不能为空"));
            Ui.Get<TextBox>(input, "textBoxUserID").Text = merchant;
            Ui.Call(input, "buttonOK_Click");
            Assert.Equal(merchant, login.UserID);

            using (FormNetworkSetup setup = new FormNetworkSetup(merchant, false))
            {
                TextBox address = Ui.Get<TextBox>(setup, "textBoxServerAddress");
                // The dialog starts with Ui.ServerAddress. Blanking it exercises the empty check,
                // and restoring it must close the dialog with OK.
                Assert.Equal(Ui.ServerAddress, address.Text);
                address.Text = "";
                Assert.Contains(Ui.Run(() => Ui.Call(setup, "buttonOK_Click")), t => t.Contains("不能为空"));
                address.Text = Ui.ServerAddress;
                Ui.Call(setup, "buttonOK_Click");
                Assert.Equal(DialogResult.OK, setup.DialogResult);
            }

            // ApplicationName is cleared so the assert below proves that the login set it.
            FormMain.ApplicationName = "";
            Ui.Get<TextBox>(login, "textBoxStaffName").Text = "管理员";
            Ui.Get<TextBox>(login, "textBoxPassword").Text = "pw";
            // A correct login shows no message.
            Assert.Empty(Ui.Run(() => Ui.Call(login, "buttonLogin_Click")));
            Assert.Equal("Management", FormMain.ApplicationName);
            register.Dispose();
            input.Dispose();
            login.Dispose();
        }

        [Fact]
        public void NewVersionIsOfferedAndDownloadedForCopyFiles()
        {
            // ExistNewVersion must report the name of this version folder, as args[0] shows below.
            string folder = System.IO.Path.Combine(Environment.GetEnvironmentVariable("ERP_DATA"), "Update", "2099.1.0");
            System.IO.Directory.CreateDirectory(folder);
            System.IO.File.WriteAllText(System.IO.Path.Combine(folder, "新功能.txt"), "新版本");
            // The server address is set to the test server before the version check.
            FormMain.SystemParameter.ServerAddress = Ui.ServerAddress;
            try
            {
                // ExistNewVersion writes into its three string parameters. Reflection copies those
                // values back into args, so args[0] can be read afterwards.
                object[] args = { "", "", "" };
                Assert.True((bool)Ui.Call(new FormMainLogin(), "ExistNewVersion", args));
                Assert.Equal("2099.1.0", args[0]);
                using (FormUpdateSoftware update = new FormUpdateSoftware("2099.1.0"))
                {
                    DialogResult result = DialogResult.None;
                    // When the update form appears, the callback runs its Activated handler. The
                    // dialog must then close with Yes and no message, and the file it fetches ends
                    // up in DownloadTemp.
                    Assert.Empty(Ui.Run(() => result = update.ShowDialog(), f => f is FormUpdateSoftware && Ui.Call(f, "FormUpdateSoftware_Activated") == null));
                    Assert.Equal(DialogResult.Yes, result);
                }
                Assert.Equal("新版本", System.IO.File.ReadAllText("DownloadTemp/新功能.txt"));
            }
            finally
            {
                // Cleanup removes the fake version folder and the relative DownloadTemp folder so
                // that later runs do not find them.
                System.IO.Directory.Delete(folder, true);
                if (System.IO.Directory.Exists("DownloadTemp")) System.IO.Directory.Delete("DownloadTemp", true);
            }
        }

        // CopyFiles runs expand from, and installs into, the folder of the program it runs in (Application.StartupPath): a small
        // program compiled into a folder of its own runs FormCopyFiles.MoveFiles there, printing the texts of its message boxes.
        const string CopyFilesDriver = @"using System; using System.Reflection; using System.Windows.Forms;
            class D { static void Main(string[] a) {
                Console.OutputEncoding = System.Text.Encoding.UTF8;
                AppDomain.CurrentDomain.AssemblyResolve += (s, e) => Assembly.LoadFrom(System.IO.Path.Combine(System.IO.Path.GetDirectoryName(a[0]), new AssemblyName(e.Name).Name + "".dll""));
                Form f = (Form)Activator.CreateInstance(Assembly.LoadFrom(a[0]).GetType(""CopyFiles.FormCopyFiles""));
                Timer t = new Timer { Interval = 50 };
                t.Tick += delegate { foreach (Form m in Application.OpenForms) if (m.Modal && m.Visible) { Console.WriteLine(m.GetType().GetField(""msgbox_text"", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(m)); m.Close(); return; } };
                t.Start();
                f.Show();
                f.GetType().GetMethod(""MoveFiles"", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(f, null);
                f.Close();
            } }";

        [Fact]
        public void CopyFilesReportsNoSuccessAfterAFailedStep()
        {
            // Each run gets a fresh temporary folder that holds DownloadTemp. The driver runs from
            // this folder.
            string dir = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "copyfiles-" + Guid.NewGuid().ToString("N")), download = System.IO.Path.Combine(dir, "DownloadTemp");
            System.IO.Directory.CreateDirectory(download);
            try
            {
                // driver.exe is compiled into dir and becomes the running program, so expand is
                // copied into dir as well.
                System.IO.File.Copy("expand", System.IO.Path.Combine(dir, "expand"));
                // The driver references only System and Windows Forms. It loads CopyFiles and that
                // assembly's dependencies at run time from the path it receives as its first
                // argument.
                var compiled = new Microsoft.CSharp.CSharpCodeProvider().CompileAssemblyFromSource(new System.CodeDom.Compiler.CompilerParameters(new[] { "System.dll", "System.Windows.Forms.dll" }, System.IO.Path.Combine(dir, "driver.exe")) { GenerateExecutable = true }, CopyFilesDriver);
                Assert.Empty(compiled.Errors);
                Func<string> run = () =>
                {
                    // run starts the driver under mono with dir as the working folder and returns
                    // its UTF-8 output, which holds the texts of the message boxes.
                    using (var p = System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo("mono", "driver.exe \"" + System.IO.Path.GetFullPath("CopyFiles.exe") + "\"") { WorkingDirectory = dir, UseShellExecute = false, RedirectStandardOutput = true, StandardOutputEncoding = System.Text.Encoding.UTF8 }))
                    {
                        // The one-minute bound keeps a stuck message box from hanging the test.
                        // The process is killed before the assert fails so that it does not
                        // linger.
                        bool exited = p.WaitForExit(60000);
                        if (!exited) p.Kill();
                        Assert.True(exited);
                        Assert.Equal(0, p.ExitCode);
                        return p.StandardOutput.ReadToEnd();
                    }
                };
                // A damaged cabinet: expand fails, the download is kept.
                System.IO.File.WriteAllText(System.IO.Path.Combine(download, "update.cab"), "MSCF damaged");
                // The decompression failure message must appear, the success text must not, and
                // the cabinet must still be present afterwards.
                string texts = run();
                Assert.Contains("解压缩下载的文件失败", texts);
                Assert.DoesNotContain("升级成功", texts);
                Assert.True(System.IO.File.Exists(System.IO.Path.Combine(download, "update.cab")));

                // The installed file cannot be deleted (a folder of that name): the update stops there.
                System.IO.File.Delete(System.IO.Path.Combine(download, "update.cab"));
                System.IO.File.WriteAllText(System.IO.Path.Combine(download, "新功能.txt"), "新版本");
                // A folder named like the downloaded file sits in the install folder, so deleting
                // the old file fails and the output must contain the delete message.
                System.IO.Directory.CreateDirectory(System.IO.Path.Combine(dir, "新功能.txt"));
                texts = run();
                Assert.Contains("删除 ", texts);
                Assert.DoesNotContain("升级成功", texts);
            }
            finally
            {
                System.IO.Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void UserPermissionsAreSavedAndCopiedToAnotherStaff()
        {
            LoginTests.LoggedIn("pw12");
            string e = "";
            // e receives the error text, which doubles as the assert message on failure.
            Assert.True(FormMain.Staff.Load(ref e), e);
            foreach (string name in new[] { "张三", "李四" })
                Assert.True(FormMain.Staff.Add(name, name + "1", "1234", "否", "否", "否", "售货员", "", "男", DateTime.Today, "", "", "是", "", ref e), e);
            FormMain main = new FormMain();
            FormUserPermission form = new FormUserPermission(main);
            form.Show();
            try
            {
                // Activated fills the permission tree and must show no message.
                Assert.Empty(Ui.Run(() => Ui.Call(form, "FormUserPermission_Activated")));
                TreeView tree = Ui.Get<TreeView>(form, "treeView");
                // The first child of the 商品管理 node under the root is the permission that the test
                // uses.
                TreeNode node = tree.Nodes[0].Nodes.Cast<TreeNode>().Single(n => n.Text == "商品管理").Nodes[0];
                Ui.Call(form, "SelectStaffName", "管理员");
                // For the administrator, unchecking is refused with a message and the box stays
                // checked.
                Assert.Contains(Ui.Run(() => node.Checked = false), t => t == "您不能修改管理员的权限。");
                Assert.True(node.Checked);

                Ui.Call(form, "SelectStaffName", "张三");
                node.Checked = true;
                // For the first added staff member, the node is checked and the mouse-click
                // handler is called directly, as if the node had been clicked, before saving.
                Ui.Call(form, "treeView_NodeMouseClick", null, new TreeNodeMouseClickEventArgs(node, MouseButtons.Left, 1, 0, 0));
                Assert.Empty(Ui.Run(() => Ui.Call(form, "buttonSave_Click")));
                Assert.True(FormMain.Staff.LoadStaffPermission(ref e), e);
                // rights takes one staff member's function names from the reloaded permission
                // table and sorts them. The staff name goes into the filter string as it is.
                Func<string, string[]> rights = staff => FormMain.Staff.StaffPermissionListDS.Tables[0].Select("员工姓名 = '" + staff + "'").Select(r => r["功能名称"].ToString()).OrderBy(t => t).ToArray();
                // Checking a leaf saves it together with its parent and the root, so exactly these
                // three names are stored.
                Assert.Equal(new[] { node.Text, node.Parent.Text, tree.Nodes[0].Text }.OrderBy(t => t), rights("张三"));

                // The callback puts the second staff name into the copy dialog and confirms it.
                // The returned texts must include the question naming both staff.
                var texts = Ui.Run(() => Ui.Call(form, "buttonCopyTo_Click"), f =>
                {
                    if (!(f is FormCopyPermissionTo)) return false;
                    Ui.Get<ComboBox>(f, "comboBoxStaff").Text = "李四";
                    Ui.Call(f, "buttonOK_Click");
                    return true;
                });
                Assert.Contains(texts, t => t.StartsWith("您要将张三所有权限设置复制到李四"));
                Assert.True(FormMain.Staff.LoadStaffPermission(ref e), e);
                // After copying, both staff members have the same rights and the node is still
                // checked.
                Assert.Equal(rights("张三"), rights("李四"));
                Assert.True(node.Checked);
            }
            finally
            {
                form.Dispose();
                main.Dispose();
            }
        }
    }
}
