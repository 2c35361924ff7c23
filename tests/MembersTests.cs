/*
 * Tests the member screens of FormMain: member rules, levels, member records and card numbers,
 * integral given and taken, present slips, text messages, attendance message settings, presents
 * and member prices. Start gives each test a newly registered merchant, logged in as 管理员, with the
 * main window loaded. Child opens an MDI screen with the member function switched on in memory,
 * while Modal and Dialog fill in and confirm the modal input forms and return the messages they
 * raised. Results are read back through FormMain's static operation objects, often after a Loaded
 * flag is reset so the lists are loaded again.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using WindowsApplicationMain;
using WindowsApplicationMain.Member;
using Xunit;

namespace Tests
{
    /// <summary>
    /// This class is in the same collection as the other UI test classes, so its tests run one at a
    /// time against FormMain's static state.
    /// </summary>
    [Collection("ui")]
    public class MembersTests
    {
        /// <summary>
        /// Calls the FormMain_Load handler without showing the window; tests that hold the result
        /// in a using block dispose of it at the end.
        /// </summary>
        public static FormMain Start()
        {
            LoginTests.LoggedIn();
            FormMain main = new FormMain();
            Ui.Call(main, "FormMain_Load");
            return main;
        }

        // Opens a FormMain menu's modal dialog, lets fill set it up and presses its OK button (posted, so that
        // the messages it shows are answered too), then closes it unsaved if it is still open; returns the messages shown.
        public static System.Collections.Generic.List<string> Dialog<T>(FormMain main, string handler, Action<T> fill, string ok = "buttonOK_Click") where T : Form
        {
            // handler names a FormMain menu click method, which Ui.Call invokes by reflection; the
            // dialog that method opens is the form Modal waits for.
            return Modal(() => Ui.Call(main, handler), fill, ok);
        }

        /// <summary>
        /// ok names the confirming handler, which differs from form to form, for example
        /// buttonSaveQuit_Click, buttonSaveClose_Click or BtSelect_Click.
        /// </summary>
        public static System.Collections.Generic.List<string> Modal<T>(Action action, Action<T> fill, string ok = "buttonOK_Click") where T : Form
        {
            return Ui.Run(action, f =>
            {
                // Any form that is not a T gets false and is left alone by this callback.
                if (!(f is T)) return false;
                f.BeginInvoke(new Action(() =>
                {
                    // fill runs after ShowDialog has started, on the modal form's own loop, so the
                    // form and its controls are live when they are set.
                    fill((T)f);
                    Ui.Call(f, ok);
                    // A form that saved its input has already closed itself; a form still visible
                    // after OK has refused the input.
                    if (!f.Visible) return;
                    // DataModified is looked up by reflection first because only some input forms
                    // declare it.
                    if (f.GetType().GetField("DataModified", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic) != null)
                        Ui.Set(f, "DataModified", false);
                    f.Close();
                }));
                return true;
            });
        }

        // 开通会员管理功能, 设置积分率 and 设置自动晋级 are kept by the server and read again at the next login.
        [Fact]
        public void MemberRulesAreSavedAndReadAgain()
        {
            FormMain main = Start();
            // Before the function is opened, the rate menu shows one refusal and no rate form.
            Assert.Contains("尚未开通会员管理功能", Ui.Run(() => Ui.Call(main, "设置积分率ToolStripMenuItem_Click")).Single());
            Dialog<FormEnableMemberFunction>(main, "开通停用会员管理功能ToolStripMenuItem_Click", f => Ui.Get<CheckBox>(f, "checkBoxEnable").Checked = true);
            // "abc" is refused, and Modal then closes the still open dialog without saving.
            var texts = Dialog<FormSetIntegralRate>(main, "设置积分率ToolStripMenuItem_Click", f => Ui.Get<TextBox>(f, "textBoxIntegralRate").Text = "abc");
            Assert.Contains(texts, t => t.StartsWith("“积分率”必须是大于0的数字"));
            Dialog<FormSetIntegralRate>(main, "设置积分率ToolStripMenuItem_Click", f => Ui.Get<TextBox>(f, "textBoxIntegralRate").Text = "2.5");
            Dialog<FormSetMemberLevelAutoGrade>(main, "设置自动晋级ToolStripMenuItem_Click", f => Ui.Get<CheckBox>(f, "checkBoxAutoGrade").Checked = false);
            string state = "", grade = "", e = ""; decimal rate = 0;
            // The rules are read back from the server through SystemParameter, not from the forms
            // that set them.
            Assert.True(FormMain.SystemParameter.GetMemberFunctionState(ref state, ref grade, ref rate, ref e), e);
            // Expected: state 开启, auto grading 否, rate 2.5.
            Assert.Equal(("开启", "否", 2.5m), (state, grade, rate));
        }

        /// <summary>
        /// Adds a member named 王五 with a mobile number and gives the same figure as both total and
        /// usable integral.
        /// </summary>
        public static void AddMember(string mid, string level, int integral)
        {
            string e = "";
            Assert.True(FormMain.MemberBaseInfo.Add(mid, "王五", "", "", "男", "先生", DateTime.Today, DateTime.Today, "", "", "", "", "13900000000", "", "", integral, integral, level, "", "", ref e), e);
        }

        static T Child<T>(FormMain main, string handler) where T : Form
        {
            // The state is set to 开启 in memory only, so member screens open without going through
            // 开通会员管理功能 first.
            FormMain.SystemParameter.MemberFunctionState = "开启";
            Ui.Call(main, handler);
            // Single fails if the handler opened no screen of type T or more than one.
            return main.MdiChildren.OfType<T>().Single();
        }

        // Levels are added, changed, moved and deleted in 设置会员等级 and listed again when it reopens.
        [Fact]
        public void MemberLevelsAreKeptInTheirOrder()
        {
            using (FormMain main = Start())
            {
                FormMemberLevel form = Child<FormMemberLevel>(main, "设置会员等级ToolStripMenuItem_Click");
                form.RefreshMemberLevelList();
                // 金卡 is entered before 普通, so the list starts 金卡, 普通.
                foreach (string[] level in new[] { new[] { "金卡", "1000" }, new[] { "普通", "0" } })
                    Modal<FormInputMemberLevel>(() => Ui.Call(form, "buttonNew_Click"), f => { Ui.Get<TextBox>(f, "textBoxName").Text = level[0]; Ui.Get<TextBox>(f, "textBoxIntegral").Text = level[1]; });
                // The duplicate name and the non-numeric integral line are both reported in the
                // one message.
                var texts = Modal<FormInputMemberLevel>(() => Ui.Call(form, "buttonNew_Click"), f => { Ui.Get<TextBox>(f, "textBoxName").Text = "金卡"; Ui.Get<TextBox>(f, "textBoxIntegral").Text = "x"; });
                Assert.Contains("等级名称 “金卡” 已经存在", texts.Single());
                Assert.Contains("“积分线”必须是有效的数字", texts.Single());
                DataGridView grid = Ui.Get<DataGridView>(form, "dataGridViewList");
                // The second row, 普通, is moved up, making the order 普通, 金卡.
                grid.CurrentCell = grid[0, 1];
                Ui.Call(form, "buttonMoveUp_Click");
                // After the move the second row is 金卡, which is renamed 金卡会员.
                grid.CurrentCell = grid[0, 1];
                Modal<FormInputMemberLevel>(() => Ui.Call(form, "buttonModify_Click"), f => Ui.Get<TextBox>(f, "textBoxName").Text = "金卡会员");
                // Close is run through Ui.Run so that any message raised on closing is answered.
                Ui.Run(form.Close);
                // Loaded is reset before reopening, so the check below rests on levels loaded
                // again.
                FormMain.MemberLevel.Loaded = false;
                form = Child<FormMemberLevel>(main, "设置会员等级ToolStripMenuItem_Click");
                form.RefreshMemberLevelList();
                grid = Ui.Get<DataGridView>(form, "dataGridViewList");
                // Both the move and the rename have been kept: 普通, then 金卡会员.
                Assert.Equal(new[] { "普通", "金卡会员" }, Enumerable.Range(0, grid.RowCount).Select(i => grid[0, i].Value.ToString()));
                grid.CurrentCell = grid[0, 0];
                // Deleting the first row, 普通, leaves one level.
                Ui.Run(() => Ui.Call(form, "buttonDelete_Click"));
                Assert.Equal(1, grid.RowCount);
                Ui.Run(form.Close);
            }
        }

        // A member is added in 会员基本信息 (a number outside the trial range 00000000 to 00000049, the only one allocated, is refused),
        // gets a new card number and is deleted.
        [Fact]
        public void MembersAreAddedRenumberedAndDeleted()
        {
            using (FormMain main = Start())
            {
                string e = "";
                // A member needs a level, so 普通会员 is added first.
                Assert.True(FormMain.MemberLevel.Add("普通会员", 0, 1, "", ref e), e);
                FormMemberBaseInfo form = Child<FormMemberBaseInfo>(main, "会员基本信息ToolStripMenuItem_Click");
                form.RefreshMemberBaseInfoList();
                Action<FormInputMemberBaseInfo, string> fill = (f, mid) =>
                {
                    // The Activated handler is called by hand before the fields are filled, since
                    // the form is never activated through a window.
                    Ui.Call(f, "FormInputMemberBaseInfo_Activated");
                    Ui.Get<TextBox>(f, "textBoxMID").Text = mid;
                    Ui.Get<TextBox>(f, "textBoxMemberName").Text = "赵六";
                    Ui.Get<TextBox>(f, "textBoxMobTel").Text = "13800000000";
                };
                // 12345678 lies outside the allocated range and is refused with a message.
                var texts = Modal<FormInputMemberBaseInfo>(() => Ui.Call(form, "buttonNew_Click"), f => fill(f, "12345678"), "buttonSaveQuit_Click");
                Assert.Contains(texts, t => t.Contains("您输入的会员编号尚未开通"));
                // 00000007 lies inside the range and saves with no message.
                Assert.Empty(Modal<FormInputMemberBaseInfo>(() => Ui.Call(form, "buttonNew_Click"), f => fill(f, "00000007"), "buttonSaveQuit_Click"));
                DataGridView grid = Ui.Get<DataGridView>(form, "dataGridViewList");
                grid.CurrentCell = grid[0, 0];
                // 00000049, the top of the range, is accepted as the new card number.
                Modal<FormChangeMemberID>(() => Ui.Call(form, "buttonChangeMemberID_Click"), f => Ui.Get<TextBox>(f, "textBoxNewMemberID").Text = "00000049");
                Ui.Run(form.Close);
                form = Child<FormMemberBaseInfo>(main, "会员基本信息ToolStripMenuItem_Click");
                form.RefreshMemberBaseInfoList();
                grid = Ui.Get<DataGridView>(form, "dataGridViewList");
                // The level is read from the row's bound 当前等级 column rather than from a grid cell.
                Assert.Equal(("00000049", "赵六", "普通会员"), (grid[0, 0].Value.ToString(), grid[1, 0].Value.ToString(), ((DataRowView)grid.Rows[0].DataBoundItem)["当前等级"].ToString()));
                grid.CurrentCell = grid[0, 0];
                Ui.Run(() => Ui.Call(form, "buttonDelete_Click"));
                // Loaded is reset so the count below comes from a fresh load after the delete.
                FormMain.MemberBaseInfo.Loaded = false;
                Assert.True(FormMain.MemberBaseInfo.Load(ref e), e);
                Assert.Equal(0, FormMain.MemberBaseInfo.RowCount);
                Ui.Run(form.Close);
            }
        }

        /// <summary>
        /// Returns the member's total and usable integral, in that order, and fails the test if the
        /// lookup fails.
        /// </summary>
        public static (decimal, decimal) Integral(string mid)
        {
            string name = "", level = "", e = ""; decimal total = 0, usage = 0;
            Assert.True(FormMain.MemberBaseInfo.GetMemberIntegralInfo(mid, ref name, ref level, ref total, ref usage, ref e), e);
            return (total, usage);
        }

        // 赠送积分 adds to a member's total and usable integral; 扣除积分 takes usable integral (not more than it has)
        // and gives it back when its slip is deleted; 会员积分明细账 lists what is left booked. The slip previews its print.
        [Fact]
        public void IntegralIsPresentedAndDeducted()
        {
            using (FormMain main = Start())
            {
                string e = "";
                Assert.True(FormMain.MemberLevel.Add("普通会员", 0, 1, "", ref e), e);
                AddMember("00000002", "普通会员", 100);
                FormPresentIntegral present = Child<FormPresentIntegral>(main, "赠送积分ToolStripMenuItem_Click");
                Ui.Call(present, "RefreshPresentIntegralList");
                // The print preview runs before the save; the expected empty list means neither
                // raised a message.
                Assert.Empty(Modal<FormInputPresentIntegral>(() => Ui.Call(present, "buttonNew_Click"), f =>
                {
                    Ui.Call(f, "FormInputPresentIntegral_Activated");
                    Ui.Get<TextBox>(f, "textBoxMemberID").Text = "00000002";
                    Ui.Get<TextBox>(f, "textBoxIntegral").Text = "50";
                    Ui.Call(f, "buttonPrintPreview_Click");
                }, "buttonSaveClose_Click"));
                // 100 + 50: total and usable both become 150.
                Assert.Equal((150m, 150m), Integral("00000002"));
                Assert.Equal(1, Ui.Get<DataGridView>(present, "dataGridViewList").RowCount);

                FormDeductIntegral deduct = Child<FormDeductIntegral>(main, "扣除积分ToolStripMenuItem_Click");
                Ui.Call(deduct, "RefreshDeductIntegralList");
                Action<FormInputDeductIntegral, string> fill = (f, integral) => { Ui.Get<TextBox>(f, "textBoxMemberID").Text = "00000002"; Ui.Get<TextBox>(f, "textBoxIntegral").Text = integral; };
                // 500 is more than the 150 usable, so it is refused and the message names what is
                // usable.
                Assert.Contains("可用积分只有 150，不够扣除", Modal<FormInputDeductIntegral>(() => Ui.Call(deduct, "buttonNew_Click"), f => fill(f, "500")).Single());
                Assert.Empty(Modal<FormInputDeductIntegral>(() => Ui.Call(deduct, "buttonNew_Click"), f => fill(f, "30")));
                // Deducting 30 lowers only the usable figure: 150 − 30 = 120, while the total
                // stays 150.
                Assert.Equal((150m, 120m), Integral("00000002"));
                DataGridView grid = Ui.Get<DataGridView>(deduct, "dataGridViewList");
                grid.CurrentCell = grid[0, 0];
                // Deleting the deduction slip brings usable back to 150.
                Ui.Run(() => Ui.Call(deduct, "buttonDelete_Click"));
                Assert.Equal((150m, 150m), Integral("00000002"));
                Ui.Call(main, "会员积分明细账ToolStripMenuItem_Click");
                FormMemberIntegralBook book = main.MdiChildren.OfType<FormMemberIntegralBook>().Single();
                Ui.Get<TextBox>(book, "textBoxMemberID").Text = "00000002";
                Ui.Call(book, "buttonFind_Click");
                DataGridView rows = Ui.Get<DataGridView>(book, "dataGridViewList");
                // The book lists the opening 100 and the 50 given; the deleted deduction leaves no
                // row.
                Assert.Equal(new[] { "初始积分", "赠送积分" }, Enumerable.Range(0, rows.RowCount).Select(i => rows["业务类别", i].Value.ToString()));
                book.Close();
                Ui.Run(present.Close);
                Ui.Run(deduct.Close);
            }
        }

        // 派发赠品: a new present slip needs an existing member; it previews its print and, once saved, is listed;
        // its 2 可乐 leave 总仓 at their average cost.
        [Fact]
        public void PresentSlipIsEnteredAndListed()
        {
            using (FormMain main = Start())
            {
                string e = "";
                // Member 00000008 starts with 100 integral, enough for 2 presents at 10 each.
                Assert.True(FormMain.MemberLevel.Add("普通会员", 0, 1, "", ref e), e);
                AddMember("00000008", "普通会员", 100);
                string mid = SalesTests.BasicData();
                // 可乐 becomes a present costing 10 integral per unit.
                Assert.True(FormMain.MerchandiseInfo.UpdatePresentState(mid, "是", ref e) && FormMain.MerchandiseInfo.UpdatePresentRequireIntegral(mid, 10, ref e), e);
                // 10 bottles bought into 总仓 at 2.5, 25 in all; this sets the average cost used
                // below.
                LoginTests.Purchase(DateTime.Today, "进货", "华联商行", "管理员", 25, "工行", new object[] { mid, "可乐", 2.5m, 10m });
                FormPresent form = Child<FormPresent>(main, "派发赠品ToolStripMenuItem_Click");
                Ui.Call(form, "FormPresent_Activated");
                Action<FormInputPresent, string> fill = (f, member) =>
                {
                    Ui.Call(f, "FormInputPresent_Activated");
                    Ui.Get<TextBox>(f, "textBoxMemberID").Text = member;
                    Ui.Get<ComboBox>(f, "comboBoxWarehouse").Text = "总仓";
                    Ui.Call(f, "buttonPrintPreview_Click");
                };
                // 99999999 is no member, so saving fails with the program's list of items to
                // check.
                Assert.Contains(Modal<FormInputPresent>(() => Ui.Call(form, "buttonNew_Click"), f => fill(f, "99999999"), "buttonSaveClose_Click"), t => t.StartsWith("请检查以下项目："));
                // The callback takes both the slip form and its detail line form; BeginInvoke
                // returns a non-null result, so each form it handles yields true, and && stops any
                // other form before anything is posted.
                Assert.Empty(Ui.Run(() => Ui.Call(form, "buttonNew_Click"), f => (f is FormInputPresent || f is FormInputPresentDetail) && f.BeginInvoke((Action)(() =>
                {
                    if (f is FormInputPresent)
                    {
                        fill((FormInputPresent)f, "00000008");
                        // buttonNewDetail_Click opens the detail form, which this same callback
                        // fills and saves; the slip's own save follows on the slip form.
                        Ui.Call(f, "buttonNewDetail_Click");
                    }
                    else
                    {
                        Ui.Call(f, "FormInputPresentDetail_Activated");
                        Ui.Get<TextBox>(f, "textBoxShortName").Text = "6901";
                        // Focus never moves, so the Leave handlers are called by hand: one after
                        // the code 6901 is entered, one after the amount.
                        Ui.Call(f, "textBoxShortName_Leave");
                        Ui.Get<TextBox>(f, "textBoxAmount").Text = "2";
                        Ui.Call(f, "textBoxAmount_Leave");
                    }
                    Ui.Call(f, "buttonSaveClose_Click");
                })) != null));
                // One slip is listed after the save.
                Assert.Equal(1, Ui.Get<DataGridView>(form, "dataGridViewList").RowCount);
                DataSet stock = new DataSet();
                Assert.True(FormMain.MerchandiseStorage.GetMerchandiseStorageBalanceList(mid, ref stock, ref e), e);
                DataRow row = stock.Tables[0].Select("仓库 = '总仓'").Single();
                // 10 − 2 leaves 8 bottles, and 25 − 2 × 2.5 leaves 20.
                Assert.Equal((8m, 20m), (Convert.ToDecimal(row["数量余额"]), Convert.ToDecimal(row["金额余额"])));
                Ui.Run(form.Close);
            }
        }

        // A present slip takes its lines' 抵扣积分小计 from the member's usable integral; deleting it gives it back.
        [Fact]
        public void PresentSlipTakesUsableIntegral()
        {
            using (FormMain main = Start())
            {
                string e = "";
                Assert.True(FormMain.MemberLevel.Add("普通会员", 0, 1, "", ref e), e);
                AddMember("00000004", "普通会员", 100);
                // Today's slips are loaded first; the new slip's detail is then found at index
                // RowCount − 1, the slip just added.
                Assert.True(FormMain.MemberPresent.Load(DateTime.Today, DateTime.Today, ref e), e);
                string id = FormMain.MemberPresent.GetNewMemberPresentID(ref e);
                // The slip is added with 0 and updated below with its detail total, which is the
                // point at which the assert sees integral taken.
                Assert.True(FormMain.MemberPresent.Add(id, "00000004", DateTime.Today, "", "王五", 0, "管理员", "", "是", ref e), e);
                var detail = (ClassLibraryOperation.Member.ClassMemberPresentDetail)FormMain.MemberPresent.MemberPresentDetail[FormMain.MemberPresent.RowCount - 1];
                // One line of 水杯: 2 at 30 integral each, 60 in all.
                Assert.True(detail.Add(detail.GetNewNumber(), "M1", "水杯", "个", 30, 2, 60, ref e), e);
                Assert.True(FormMain.MemberPresent.Update(id, DateTime.Today, "", "00000004", "王五", detail.TotalMoney(), "管理员", "", "是", ref e), e);
                // Usable falls to 100 − 60 = 40, while the total stays 100.
                Assert.Equal((100m, 40m), Integral("00000004"));
                Assert.True(FormMain.MemberPresent.MemberPresentIDExist(id, ref e));
                // Deleting the slip with "是" gives the 60 back, so usable returns to 100.
                Assert.True(FormMain.MemberPresent.Delete(id, "是", ref e), e);
                Assert.Equal((100m, 100m), Integral("00000004"));
                Assert.Equal(0, FormMain.MemberPresent.RowCount);
            }
        }

        // 会员手机短信群发 sends to the chosen members that have a mobile phone (the gateway stand-in records it) and names the others.
        [Fact]
        public void MessagesGoToTheChosenMembers()
        {
            using (FormMain main = Start())
            {
                string e = "";
                Assert.True(FormMain.MemberLevel.Add("普通会员", 0, 1, "", ref e), e);
                // 00000005 has the mobile number AddMember gives; 00000006 below has none.
                AddMember("00000005", "普通会员", 0);
                Assert.True(FormMain.MemberBaseInfo.Add("00000006", "无手机", "", "", "男", "", DateTime.Today, DateTime.Today, "", "", "", "", "", "", "", 0, 0, "普通会员", "", "", ref e), e);
                Ui.Call(main, "会员手机短信群发ToolStripMenuItem_Click");
                FormMemberMessageSender form = main.MdiChildren.OfType<FormMemberMessageSender>().Single();
                // Sending before anyone is chosen is refused.
                Assert.Contains("请先选择接收短信的会员。", Ui.Run(() => Ui.Call(form, "buttonSend_Click")));
                Modal<FormMermberMobilemessaeSenderSelect>(() => Ui.Call(form, "buttonSelect_Click"), f =>
                {
                    Ui.Call(f, "FormMermberMobilemessaeSenderSelect_Activated");
                    Ui.Call(f, "buttonShowAllMember_Click");
                    // Selecting every row of the full list picks both members.
                    Ui.Get<DataGridView>(f, "dataGridViewList").SelectAll();
                }, "BtSelect_Click");
                Assert.Equal(2, form.ReceiveMemberArray.Count);
                Ui.Get<TextBox>(form, "textBoxMessage").Text = "周末会员日，全场九折。";
                // Only the member with a phone is sent to; the other is named together with its
                // reason.
                Assert.Equal("已经发送 1 条短信。\n\n以下会员没有发送：\n00000006：没有手机电话\n", Ui.Run(() => Ui.Call(form, "buttonSend_Click")).Single());
                form.Close();
            }
        }

        // 考勤短信: the phones entered (a bad number is refused) and the open state are kept for the next login.
        [Fact]
        public void AttendanceMessageSettingsAreSaved()
        {
            using (FormMain main = Start())
            {
                Ui.Call(main, "考勤短信ToolStripMenuItem_Click");
                var form = main.MdiChildren.OfType<WindowsApplicationMain.MobileMessage.FrmKaoQin>().Single();
                Ui.Call(form, "FrmKaoQin_Activated");
                Ui.Get<TextBox>(form, "textBoxPhoneID").Text = "123";
                // "123" is not 11 digits and is refused.
                Assert.Contains("您所输入的短信接收号码非法.\n请输入11位手机号或106+区号+小灵通号码!", Ui.Run(() => Ui.Call(form, "btAddPhone_Click")));
                Ui.Get<TextBox>(form, "textBoxPhoneID").Text = "13900001111";
                Ui.Call(form, "btAddPhone_Click");
                Ui.Get<RadioButton>(form, "radioButtonStart").Checked = true;
                // Saving with the valid phone and the start option chosen shows no message.
                Assert.Empty(Ui.Run(() => Ui.Call(form, "btSave_Click")));
                // A new parameter object built from SystemParameter reads the saved values, so the
                // assert checks what was stored rather than the form.
                var saved = new ClassLibraryOperation.MobileMessage.MobileMessageParameter(FormMain.SystemParameter);
                Assert.Equal((true, "13900001111"), (saved.KQMessageState, saved.KQPhoneIDS));
            }
        }

        /// <summary>
        /// Searches depth first: a node is tested before its children, and its children before the
        /// next sibling. Because Select is deferred, the search stops at the first node whose text
        /// contains the given text, and null is returned when none does.
        /// </summary>
        static TreeNode FindNode(TreeNodeCollection nodes, string text)
        {
            return nodes.Cast<TreeNode>().Select(n => n.Text.Contains(text) ? n : FindNode(n.Nodes, text)).FirstOrDefault(n => n != null);
        }

        // 设置赠品: a merchandise becomes a present with the integral it costs, and is listed again when the screen reopens.
        [Fact]
        public void PresentsAreSetWithTheirIntegral()
        {
            using (FormMain main = Start())
            {
                // 可乐 with retail 3.5 and cost 2; id is its 商品内码.
                string id = LoginTests.Cola(3.5m, 2m), e = "";
                FormSetPresent form = Child<FormSetPresent>(main, "设置赠品ToolStripMenuItem_Click");
                Ui.Call(form, "FormSetPresent_Activated");
                TreeView tree = Ui.Get<TreeView>(form, "treeViewMerchandise");
                tree.SelectedNode = FindNode(tree.Nodes, "可乐");
                // The selected 可乐 is made a present costing 50 integral.
                Assert.Empty(Modal<FormSetMerchandiseRequireIntegral>(() => Ui.Call(form, "buttonAdd_Click"), f => Ui.Get<TextBox>(f, "textBoxRequireIntegral").Text = "50"));
                Ui.Run(form.Close);
                // The merchandise list is reloaded so the row checked below comes from a fresh
                // load.
                FormMain.MerchandiseInfo.MerchandiseListLoaded = false;
                Assert.True(FormMain.MerchandiseInfo.MerchandiseListLoad("是", ref e), e);
                DataRow row = FormMain.MerchandiseInfo.GetMerchandiseInfo(id);
                Assert.Equal(("是", 50m), (row["是否为赠品"].ToString(), Convert.ToDecimal(row["抵扣积分"])));
                form = Child<FormSetPresent>(main, "设置赠品ToolStripMenuItem_Click");
                Ui.Call(form, "FormSetPresent_Activated");
                // Reopened, the screen lists the one present.
                Assert.Equal(1, Ui.Get<DataGridView>(form, "dataGridViewList").RowCount);
                Ui.Run(form.Close);
            }
        }

        // 设置商品会员价: a price for the merchandise and level is refused when it is not a number and kept when it is.
        [Fact]
        public void MemberPriceIsSetPerMerchandiseAndLevel()
        {
            using (FormMain main = Start())
            {
                string e = "";
                // The price set below is looked up afterwards under this level, 金卡.
                Assert.True(FormMain.MemberLevel.Add("金卡", 0, 1, "", ref e), e);
                string id = LoginTests.Cola(3.5m, 2m);
                FormMain.SystemParameter.MemberFunctionState = "开启";
                // Each opening of the price form takes the next entry: "abc" first, then "3".
                var prices = new System.Collections.Generic.Queue<string>(new[] { "abc", "3" });
                var texts = Ui.Run(() => Ui.Call(main, "设置商品会员价ToolStripMenuItem_Click"), f =>
                {
                    // A refused price leaves the form open, so it is closed here.
                    if (f is FormInputMerchandiseMemberPrice2)
                        f.BeginInvoke(new Action(() => { Ui.Get<TextBox>(f, "textBoxMemberPrice").Text = prices.Dequeue(); Ui.Call(f, "buttonOK_Click"); if (f.Visible) f.Close(); }));
                    else if (f is FormSetMerchandiseMemberPrice)
                        f.BeginInvoke(new Action(() =>
                        {
                            Ui.Call(f, "FormSetMerchandiseMemberPrice_Activated");
                            TreeView tree = Ui.Get<TreeView>(f, "treeViewMerchandise");
                            tree.SelectedNode = FindNode(tree.Nodes, "可乐");
                            DataGridView grid = Ui.Get<DataGridView>(f, "dataGridViewList");
                            grid.CurrentCell = grid[0, 0];
                            // The button is pressed twice: the first entry is refused and the
                            // second stores 3.
                            Ui.Call(f, "buttonSetMerchandiseMemberPrice_Click");
                            Ui.Call(f, "buttonSetMerchandiseMemberPrice_Click");
                            f.Close();
                        }));
                    else return false;
                    return true;
                });
                // The only message shown is the refusal of "abc".
                Assert.Equal(new[] { "“会员价”必须是有效的数字。\n" }, texts);
                FormMain.MemberPrice.AllLoaded = false;
                Assert.True(FormMain.MemberPrice.AllLoad(ref e), e);
                // The price is read back under this merchandise and 金卡 as "3".
                Assert.Equal("3", FormMain.MemberPrice.AllMemberPriceListDS.Tables[0].Select("商品内码 = '" + id + "' AND 会员等级 = '金卡'").Single()["会员价"].ToString());
            }
        }

        // Integral booked on a member moves its totals; with auto grading its level follows the levels' 积分线.
        [Fact]
        public void IntegralMovesTotalsAndGradesTheMember()
        {
            // Only the login and setup are needed here; the returned window is not used.
            Start();
            string e = "";
            Assert.True(FormMain.MemberLevel.Add("普通会员", 0, 1, "", ref e), e);
            // Level lines at 0 and 1000: a member reaching 1000 grades to 金卡会员.
            Assert.True(FormMain.MemberLevel.Add("金卡会员", 1000, 1, "", ref e), e);
            AddMember("00000001", "普通会员", 200);
            // 900 is booked: 200 + 900 = 1100, which is at least 1000, so the level moves to 金卡会员.
            Assert.True(FormMain.MemberBaseInfo.InsertIntegral("00000001", DateTime.Today, "销售", "XS001", "", 900, 0, 900, 0, "是", ref e), e);
            string name = "", level = ""; decimal total = 0, usage = 0;
            Assert.True(FormMain.MemberBaseInfo.GetMemberIntegralInfo("00000001", ref name, ref level, ref total, ref usage, ref e), e);
            Assert.Equal(("王五", "金卡会员", 1100m, 1100m), (name, level, total, usage));
            // Removing that booking drops the total back to 200, below 1000, and the level returns
            // to 普通会员.
            Assert.True(FormMain.MemberBaseInfo.DeleteIntegral("00000001", "销售", "XS001", "是", ref e), e);
            Assert.True(FormMain.MemberBaseInfo.GetMemberIntegralInfo("00000001", ref name, ref level, ref total, ref usage, ref e), e);
            Assert.Equal(("普通会员", 200m), (level, total));
            // A second member with the same number is refused, and the error says it already
            // exists.
            Assert.False(FormMain.MemberBaseInfo.Add("00000001", "重复", "", "", "男", "", DateTime.Today, DateTime.Today, "", "", "", "", "", "", "", 0, 0, "普通会员", "", "", ref e));
            Assert.Contains("已经存在", e);
        }
    }
}
