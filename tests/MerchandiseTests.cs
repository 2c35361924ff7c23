/*
 * Tests merchandise, category and attribute data, both through ClassMerchandiseInfo and the
 * attribute classes and through screens whose handlers are called by name. Most tests start from
 * LoginTests.LoggedIn and add a merchandise with AddMerchandise, which relies on the first root
 * category getting code "01". Several tests then build a fresh ClassMerchandiseInfo and load it,
 * so the checks read saved data and not only the shared FormMain.MerchandiseInfo. Dialogs are
 * answered by Func<Form, bool> callbacks that return false for other form types and otherwise
 * queue their work with BeginInvoke and return true.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using ClassLibraryOperation;
using WindowsApplicationMain;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Tests in one xUnit collection do not run in parallel, which matters because they share the
    /// static FormMain state.
    /// </summary>
    [Collection("ui")]
    public class MerchandiseTests
    {
        // Adds a category under the root and one merchandise in it; returns the merchandise ID.
        static string AddMerchandise(string name, string code, decimal price)
        {
            // The category and merchandise lists are loaded first, and CategoryNameExist and
            // GetNewCategoryCode are used on them afterwards.
            ClassMerchandiseInfo m = FormMain.MerchandiseInfo;
            string err = "";
            Assert.True(m.CategoryListLoad(ref err), err);
            Assert.True(m.MerchandiseListLoad("是", ref err), err);
            string category = m.GetNewCategoryCode(m.merchandiseTreeRootNodeName);
            // "食品" is added only when missing, so a second call in the same test reuses it, and
            // its code is the next free root code.
            if (!m.CategoryNameExist("食品")) Assert.True(m.CategoryListAdd("食品", category, "", "食品", ref err), err);
            // The cost is half the price: 3m gives 1.5m, which SellPriceAndPresentSettingsAreSaved
            // reads back as the cost.
            return LoginTests.Merchandise(code, name, price, price / 2);
        }

        [Fact]
        public void MerchandiseIsSavedAndFoundByCodeNameAndCategory()
        {
            LoginTests.LoggedIn();
            string id = AddMerchandise("可乐", "6901", 3.5m);
            ClassMerchandiseInfo m = FormMain.MerchandiseInfo;
            m.MerchandiseListLoaded = false; m.CategoryListLoaded = false;
            string err = "";
            Assert.True(m.MerchandiseListLoad("是", ref err) && m.CategoryListLoad(ref err), err);
            Assert.Equal(id, m.MerchandiseListDecode("6901")["商品内码"].ToString());
            // The shown name is the code, a space and the name.
            Assert.Equal("6901 可乐", m.GetMerchandiseShowName(id));
            Assert.Equal(3.5m, m.GetPrice(id));
            Assert.Equal("食品", m.GetCategoryFullName(m.GetMerchandiseCategoryCode(id)));
            m.GetMerchandiseListDSByCategory("是", "01");
            // Filtering on category "01" must give exactly the one merchandise just added.
            Assert.Single(m.MerchandiseListDSByFilter.Tables[0].Rows);
        }
    
        // Answers FormInputMerchandiseInfo: fills the named fields, then clicks the button.
        static Func<Form, bool> Input(string button, params string[] fields)
        {
            // fields holds pairs of control name and text at even and odd positions; for example
            // "商品名称", "", "零售价", "abc" clears the name and puts text in the price. An odd count
            // makes fields[i + 1] throw.
            return f =>
            {
                if (!(f is ClassLibraryMerchandiseInfo.FormInputMerchandiseInfo)) return false;
                f.BeginInvoke(new Action(() =>
                {
                    // The load handler runs before the fields are filled, so the filled values are
                    // the last ones written.
                    Ui.Call(f, "FormInputMerchandiseInfo_Load");
                    for (int i = 0; i < fields.Length; i += 2) f.Controls[fields[i]].Text = fields[i + 1];
                    // First throws when no button has exactly the given caption, including the "&"
                    // mnemonic.
                    f.Controls.OfType<Button>().First(b => b.Text == button).PerformClick();
                    if (f.Visible) f.Close();
                }));
                return true;
            };
        }

        static ClassLibraryMerchandiseInfo.FormMerchandiseInfo OpenMerchandiseInfo()
        {
            // The form is never shown; its load and refresh handlers are called directly so the
            // tree and grid are filled.
            var form = new ClassLibraryMerchandiseInfo.FormMerchandiseInfo("FormMain", FormMain.SystemParameter, FormMain.MerchandiseInfo, true);
            Ui.Call(form, "FormMerchandiseInfo_Load");
            Ui.Call(form, "RefreshMerchandiseInfo");
            return form;
        }

        [Fact]
        public void MerchandiseScreenAddsCategoryAndMerchandiseThatShowAgain()
        {
            LoginTests.LoggedIn();
            var form = OpenMerchandiseInfo();
            TreeView tree = Ui.Get<TreeView>(form, "treeViewCategory");
            tree.SelectedNode = tree.Nodes[0];
            // A new category is made under the root and becomes its first child, whose node name
            // is the category code.
            Ui.Call(form, "toolStripMenuItemNewCategoryNextLevel_Click");
            string code = tree.Nodes[0].Nodes[0].Name;
            Assert.True((bool)Ui.Call(form, "categoryRename", code, "饮料", ""));
            tree.SelectedNode = tree.Nodes[0].Nodes[0];
            // The dialog is given code, name, unit and price and saved, and no message text may
            // come back.
            var texts = Ui.Run(() => Ui.Call(form, "buttonNew_Click"), Input("保存退出&S", "商品编号", "6901", "商品名称", "可乐", "计量单位", "瓶", "零售价", "3.5"));
            Assert.Empty(texts);
            Assert.Equal("可乐", Ui.Get<DataGridView>(form, "dataGridViewMerchandiseList")["商品名称", 0].Value);

            ClassMerchandiseInfo fresh = new ClassMerchandiseInfo(FormMain.SystemParameter);
            string err = "";
            Assert.True(fresh.CategoryListLoad(ref err) && fresh.MerchandiseListLoad("是", ref err), err);
            DataRow row = fresh.MerchandiseListDecode("可乐");
            // Formatting with "0.##" drops trailing zeros, so a stored 3.5000 compares as "3.5".
            Assert.Equal("3.5", ((decimal)row["零售价"]).ToString("0.##"));
            Assert.Equal("饮料", fresh.GetCategoryFullName(row["商品类别"].ToString()));
            // The unit "瓶" typed in the dialog must also appear in the stored unit list.
            Assert.Contains("瓶", new ClassMerchandiseUnit(FormMain.SystemParameter) is ClassMerchandiseUnit u && u.Load(ref err) ? u.ListDS.Tables[0].Select().Select(r => r["商品计量单位"].ToString()) : null);
        }
    
        [Fact]
        public void MerchandiseInputRefusesAnEmptyNameAndABadPrice()
        {
            LoginTests.LoggedIn();
            AddMerchandise("可乐", "6901", 3m);
            var form = OpenMerchandiseInfo();
            TreeView tree = Ui.Get<TreeView>(form, "treeViewCategory");
            tree.SelectedNode = tree.Nodes[0].Nodes[0];
            // An empty name and a non-numeric price must both be named in the same message text.
            var texts = Ui.Run(() => Ui.Call(form, "buttonNew_Click"), Input("保存退出&S", "商品名称", "", "零售价", "abc"));
            Assert.Contains(texts, t => t.Contains("请输入商品名称。") && t.Contains("“零售价”必须是不小于零的数字"));
            // Reusing code "6901" with the same name is refused as a duplicate.
            texts = Ui.Run(() => Ui.Call(form, "buttonNew_Click"), Input("保存退出&S", "商品名称", "可乐", "商品编号", "6901"));
            Assert.Contains(texts, t => t.Contains("已经存在"));
            // Neither refused dialog may have added a row.
            Assert.Single(FormMain.MerchandiseInfo.MerchandiseListDS.Tables[0].Rows);
        }

        [Fact]
        public void UnitListAddsThroughItsDialogAndRefusesADuplicate()
        {
            LoginTests.LoggedIn();
            FormMain main = new FormMain();
            Ui.Call(main, "FormMain_Load");
            // The unit list opens as an MDI child of main, and Single requires exactly one such
            // child.
            Ui.Call(main, "商品计量单位ToolStripMenuItem_Click");
            var list = main.MdiChildren.OfType<ClassLibraryMerchandiseInfo.FormMerchandiseUnitInfo>().Single();
            Ui.Call(list, "FormMerchandiseAttributeInfo_Activated");
            Func<Form, bool> add = f =>
            {
                if (!(f is ClassLibraryMerchandiseInfo.FormInputMerchandiseUnitInfo)) return false;
                f.BeginInvoke(new Action(() =>
                {
                    Ui.Get<TextBox>(f, "textBoxShortName").Text = "箱";
                    Ui.Call(f, "buttonSaveQuit_Click");
                    // DataModified is cleared before closing, so the close does not treat the
                    // dialog as holding unsaved edits.
                    Ui.Set(f, "DataModified", false);
                    if (f.Visible) f.Close();
                }));
                return true;
            };
            Assert.Empty(Ui.Run(() => Ui.Call(list, "buttonNew_Click"), add));
            // Adding "箱" a second time must report that it already exists.
            Assert.Contains(Ui.Run(() => Ui.Call(list, "buttonNew_Click"), add), t => t.Contains("已经存在"));
            var again = new ClassLibraryMerchandiseInfo.FormMerchandiseUnitInfo(FormMain.SystemParameter, true);
            Ui.Call(again, "FormMerchandiseAttributeInfo_Activated");
            // A new list form, built after both adds, must show "箱" in its first row.
            Assert.Equal("箱", Ui.Get<DataGridView>(again, "dataGridViewList")["商品计量单位", 0].Value);
        }

        [Fact]
        public void EveryAttributeListKeepsWhatIsAddedRenamedAndDeleted()
        {
            LoginTests.LoggedIn();
            var sp = FormMain.SystemParameter;
            // Six attribute lists are checked the same way. Each delegate builds and loads a fresh
            // object before acting, so each step works on the stored state left by the step
            // before.
            var lists = new (Func<string, string, bool> add, Func<string, string, bool> update, Func<string, bool> delete, Func<DataSet> load, string column)[]
            {
                Attr(() => new ClassMerchandiseColor(sp), "商品颜色"), Attr(() => new ClassMerchandiseSpecification(sp), "商品规格"),
                Attr(() => new ClassMerchandiseModel(sp), "商品型号"), Attr(() => new ClassMerchandiseBand(sp), "商品品牌"),
                (  (n, m) => { string e = ""; var c = new ClassMerchandiseSize(sp); return c.Load(ref e) && c.Add(n, m, ref e); },
                   (o, n) => { string e = ""; var c = new ClassMerchandiseSize(sp); return c.Load(ref e) && c.Update(o, n, "", ref e); },
                   n => { string e = ""; var c = new ClassMerchandiseSize(sp); return c.Load(ref e) && c.Delete(n, ref e); },
                   () => { string e = ""; var c = new ClassMerchandiseSize(sp); c.Load(ref e); return c.MerchandiseSizeListDS; }, "商品尺码"),
                (  (n, m) => { string e = ""; var c = new ClassMerchandiseVendor(sp); return c.Load(ref e) && c.Add(n, m, ref e); },
                   (o, n) => { string e = ""; var c = new ClassMerchandiseVendor(sp); return c.Load(ref e) && c.Update(o, n, "", ref e); },
                   n => { string e = ""; var c = new ClassMerchandiseVendor(sp); return c.Load(ref e) && c.Delete(n, ref e); },
                   () => { string e = ""; var c = new ClassMerchandiseVendor(sp); c.Load(ref e); return c.MerchandiseVendorListDS; }, "商品厂商"),
            };
            foreach (var l in lists)
            {
                // With &&, the second add is not tried if the first fails; the column name is the
                // failure message.
                Assert.True(l.add("甲", "") && l.add("乙", ""), l.column);
                Assert.False(l.add("甲", ""), l.column);
                // After "甲" is renamed to "丙" and "乙" deleted, "丙" must be the only row left.
                Assert.True(l.update("甲", "丙") && l.delete("乙"), l.column);
                Assert.Equal(new[] { "丙" }, l.load().Tables[0].Select().Select(r => r[l.column].ToString()));
            }
        }

        static (Func<string, string, bool>, Func<string, string, bool>, Func<string, bool>, Func<DataSet>, string) Attr(Func<ClassMerchandiseAttribute> make, string column)
        {
            // Builds the add, update, delete and load delegates from one factory; the extra text
            // argument of Update is always passed as "".
            return ((n, m) => { string e = ""; var c = make(); return c.Load(ref e) && c.Add(n, m, ref e); },
                (o, n) => { string e = ""; var c = make(); return c.Load(ref e) && c.Update(o, n, "", ref e); },
                n => { string e = ""; var c = make(); return c.Load(ref e) && c.Delete(n, ref e); },
                () => { string e = ""; var c = make(); c.Load(ref e); return c.ListDS; }, column);
        }

        [Fact]
        public void TreePickerReturnsTheChosenMerchandiseAndRefusesACategory()
        {
            LoginTests.LoggedIn();
            string id = AddMerchandise("可乐", "6901", 3m);
            var pick = new FormChooseMerchandiseInTree("", false);
            // The Activated handler fills the tree, with categories under the root node and
            // merchandise under each category.
            Ui.Call(pick, "FormChooseMerchandiseInTree_Activated");
            TreeView tree = Ui.Get<TreeView>(pick, "treeViewMerchandise");
            TreeNode category = tree.Nodes[0].Nodes[0];
            Assert.Equal("6901 可乐", category.Nodes[0].Text);
            tree.SelectedNode = category;
            // Confirming with a category selected must give only the message asking for a
            // merchandise.
            Assert.Equal(new[] { "请您选择商品。" }, Ui.Run(() => Ui.Call(pick, "buttonOK_Click")));
            category.Expand();
            tree.SelectedNode = category.Nodes[0];
            Ui.Call(pick, "buttonOK_Click");
            // The choice is read back from the static FormMain.ChoosedMerchandiseID and
            // ChoosedCatagoryID.
            Assert.Equal((id, "01"), (FormMain.ChoosedMerchandiseID, FormMain.ChoosedCatagoryID));
        }

        [Fact]
        public void ACodeSharedByTwoMerchandiseIsResolvedByThePicker()
        {
            LoginTests.LoggedIn();
            AddMerchandise("可乐", "6901", 3m);
            // Both merchandise get code "6901" and land in the same "食品" category.
            string second = AddMerchandise("雪碧", "6901", 3m);
            DataRow row = null;
            // Decoding a code held by two merchandise brings up the multi-code chooser; this
            // callback picks the "雪碧" row and, unlike the others, acts at once instead of queuing
            // its work.
            Ui.Run(() => row = FormMain.MerchandiseInfo.MerchandiseListDecode("6901"), f =>
            {
                if (!(f is ClassLibraryOperation.MerchandiseInfo.FormChooseMerchandiseInMultiCode)) return false;
                DataGridView grid = Ui.Get<DataGridView>(f, "dataGridViewList");
                Assert.Equal(2, grid.RowCount);
                grid.CurrentCell = grid.Rows.Cast<DataGridViewRow>().First(r => r.Cells["商品名称"].Value.ToString() == "雪碧").Cells["商品编号"];
                Ui.Call(f, "buttonChoose_Click");
                return true;
            });
            Assert.Equal(second, row["商品内码"].ToString());
            bool tooMany = false;
            // With false, the shared code gives null and sets tooMany instead of bringing up the
            // chooser.
            Assert.Null(FormMain.MerchandiseInfo.MerchandiseListDecode("6901", false, ref tooMany));
            Assert.True(tooMany);
            // A partial name matching only one merchandise decodes to it directly.
            Assert.Equal(second, FormMain.MerchandiseInfo.MerchandiseListDecode("雪", false)["商品内码"].ToString());
        }

        [Fact]
        public void DeletedMerchandiseLeavesTheListAndIsRestoredIntoTheCategory()
        {
            LoginTests.LoggedIn();
            string id = AddMerchandise("可乐", "6901", 3m);
            var form = OpenMerchandiseInfo();
            TreeView tree = Ui.Get<TreeView>(form, "treeViewCategory");
            tree.SelectedNode = tree.Nodes[0].Nodes[0];
            DataGridView grid = Ui.Get<DataGridView>(form, "dataGridViewMerchandiseList");
            grid.CurrentCell = grid["商品编号", 0];
            var texts = Ui.Run(() => Ui.Call(form, "DeleteMerchandise"));
            // Deleting brings up a message that starts with "是否删除"; the empty grid and missing ID
            // show that the delete still went through.
            Assert.Contains(texts, t => t.StartsWith("是否删除"));
            Assert.Equal(0, grid.RowCount);
            Assert.False(FormMain.MerchandiseInfo.MerchandiseIDExist(id));

            // The merchandise screen is the first argument, and its grid shows the restored row
            // again at the end of the test.
            var active = new ClassLibraryMerchandiseInfo.FormActiveMerchandise(form, FormMain.SystemParameter, "01");
            Ui.Call(active, "OnLoad", EventArgs.Empty);
            // The first child control is taken to be the grid of deleted merchandise in category
            // "01".
            DataGridView deleted = (DataGridView)active.Controls[0];
            Assert.Equal("可乐", deleted["商品名称", 0].Value);
            deleted.CurrentCell = deleted["商品名称", 0];
            Ui.Call(active, "buttonActive_Click");
            active.Close();
            Assert.True(FormMain.MerchandiseInfo.MerchandiseIDExist(id));
            Assert.Equal(1, grid.RowCount);
        }

        [Fact]
        public void CategoriesAreRenamedMergedAndRefusedDeletionWhileTheyHoldMerchandise()
        {
            LoginTests.LoggedIn();
            string id = AddMerchandise("可乐", "6901", 3m);
            ClassMerchandiseInfo m = FormMain.MerchandiseInfo;
            string err = "";
            // The subcategory is given code "0101" under "01" and its full name explicitly.
            Assert.True(m.CategoryListAdd("碳酸饮料", "0101", "", "食品 - 碳酸饮料", ref err), err);
            Assert.True(m.CategoryListAdd("日用品", m.GetNewCategoryCode(m.merchandiseTreeRootNodeName), "", "日用品", ref err), err);
            // Passes only if the next free root code is "03", that is, only if "日用品" took "02"
            // after "01".
            Assert.Equal("02", m.GetNewCategoryCode(m.merchandiseTreeRootNodeName) == "03" ? "02" : "");
            Assert.True(m.RenameCategory("01", "饮食", ref err), err);
            // Renaming the parent rebuilds the child's full name: "食品 - 碳酸饮料" becomes "饮食 - 碳酸饮料".
            Assert.Equal("饮食 - 碳酸饮料", m.GetCategoryFullName("0101"));
            // Deleting "01" is refused while it still holds merchandise, and err must say so; it
            // is cleared before the next call appends to it.
            Assert.False(m.DeleteCategory("01", ref err));
            Assert.Contains("还有商品", err);
            err = "";
            // Merging "01" into "02" moves the merchandise to "02" and renumbers the subcategory
            // "0101" to "0201" under the new parent.
            Assert.True(m.CombinationCategory("01", "", "02", "", ref err), err);
            Assert.Equal("02", m.GetMerchandiseCategoryCode(id));
            Assert.Equal("日用品 - 碳酸饮料", m.GetCategoryFullName("0201"));
            string newCode = "";
            // Moving "0201" to the root returns its new code through newCode, and the full name
            // loses the parent part.
            Assert.True(m.MoveCategory("0201", "", m.merchandiseTreeRootNodeName, "", ref newCode, ref err), err);
            Assert.Equal("碳酸饮料", m.GetCategoryFullName(newCode));
        }

        [Fact]
        public void SellPriceAndPresentSettingsAreSaved()
        {
            LoginTests.LoggedIn();
            string id = AddMerchandise("可乐", "6901", 3m);
            ClassMerchandiseInfo m = FormMain.MerchandiseInfo;
            string err = "";
            // Sets retail 4 and lowest 3.2 with "否" for the integral flag; the 0.5 is not checked
            // below.
            Assert.True(m.UpdateMerchandisePriceInfo(id, 4m, 3.2m, "否", 0.5m, ref err), err);
            Assert.True(m.UpdatePresentState(id, "是", ref err) && m.UpdatePresentRequireIntegral(id, 100m, ref err), err);
            ClassMerchandiseInfo fresh = new ClassMerchandiseInfo(FormMain.SystemParameter);
            Assert.True(fresh.MerchandiseListLoad("是", ref err), err);
            decimal cost = 0, lowest = 0;
            fresh.GetPrice(id, ref cost, ref lowest);
            // Cost stays at 1.5, half the price 3 given when the merchandise was added.
            Assert.Equal((4m, 1.5m, 3.2m), (fresh.GetPrice(id), cost, lowest));
            DataRow row = fresh.GetMerchandiseInfo(id);
            Assert.Equal(("否", "是", 100m), (row["是否积分"].ToString(), row["是否为赠品"].ToString(), (decimal)row["抵扣积分"]));
        }

        [Fact]
        public void CodeListAndInfoPrintsListTheCategoryMerchandise()
        {
            LoginTests.LoggedIn();
            AddMerchandise("可乐", "6901", 3m);
            // The code list binds a DataSet through a BindingSource while the info print binds a
            // DataTable directly, so each first data source is cast differently.
            var pa = new[] { new Microsoft.Reporting.WinForms.ReportParameter("单位", "测试"), new Microsoft.Reporting.WinForms.ReportParameter("操作员", "管理员"), new Microsoft.Reporting.WinForms.ReportParameter("商品类别全称", "食品") };
            var codeList = new ClassLibraryMerchandiseInfo.FormMerchandiseCodeListForPrint(pa, "01", FormMain.MerchandiseInfo);
            var source = (BindingSource)Ui.Get<Microsoft.Reporting.WinForms.ReportViewer>(codeList, "reportViewer").LocalReport.DataSources[0].Value;
            Assert.Equal("可乐", ((DataSet)source.DataSource).Tables[0].Rows[0]["商品名称"]);
            var print = new ClassLibraryMerchandiseInfo.FrmMerchandiseInfoPrint(pa, "商品分类", FormMain.MerchandiseInfo);
            var table = (DataTable)Ui.Get<Microsoft.Reporting.WinForms.ReportViewer>(print, "reportViewer").LocalReport.DataSources[0].Value;
            Assert.Equal("6901", table.Rows[0]["商品编号"]);
        }
    
        // 设置商品售价 (opened by the purchase line): the prices are saved; a bad price gets the screen's message.
        [Fact]
        public void SellPriceScreenSavesThePricesAndRefusesText()
        {
            LoginTests.LoggedIn();
            string id = AddMerchandise("可乐", "6901", 3m);
            // The FormMain is used only for its load handler and is not kept.
            Ui.Call(new FormMain(), "FormMain_Load");
            // The parent is made without running any constructor, so its fields keep default
            // values; only UserSetSellPrice is read from it later.
            var parent = (WindowsApplicationMain.Stock.FormInputStockDetail)System.Runtime.Serialization.FormatterServices.GetUninitializedObject(typeof(WindowsApplicationMain.Stock.FormInputStockDetail));
            var form = new WindowsApplicationMain.MerchandiseInfo.FormMerchandiseSetSellPrice(parent, id, "可乐", "瓶", 3m, 0m, "是", 0m);
            Ui.Call(form, "FormMerchandiseSetSellPrice_Load");
            Ui.Call(form, "FormMerchandiseSetSellPrice_Activated");
            Ui.Get<TextBox>(form, "textBoxRetailPrice").Text = "abc";
            // Non-numeric text in the retail price is refused with the screen's message.
            Assert.Contains(Ui.Run(() => Ui.Call(form, "BTSave_Click")), t => t.Contains("“零售价”必须为"));
            Ui.Get<TextBox>(form, "textBoxRetailPrice").Text = "4.5";
            Ui.Get<TextBox>(form, "textBoxLowPrice").Text = "4";
            Assert.Empty(Ui.Run(() => Ui.Call(form, "BTSave_Click")));
            // A successful save also passes the retail price back to the parent form.
            Assert.Equal(4.5m, parent.UserSetSellPrice);
            ClassMerchandiseInfo fresh = new ClassMerchandiseInfo(FormMain.SystemParameter);
            string err = "";
            decimal cost = 0, lowest = 0;
            Assert.True(fresh.MerchandiseListLoad("是", ref err), err);
            fresh.GetPrice(id, ref cost, ref lowest);
            // The saved retail price is 4.5 and the lowest price 4.
            Assert.Equal((4.5m, 4m), (fresh.GetPrice(id), lowest));
        }
    
        // The POS reads merchandise and categories from the local database when offline.
        [Fact]
        public void LocalDatabaseListsAreLoaded()
        {
            // A file of SQL text starting with "--" is built into the local database by the OleDb stand-in, as the shipped model is.
            string file = System.IO.Path.Combine(System.IO.Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".mdb");
            // The test database is the text of LocalDatabase.sql next to FormMain's assembly,
            // behind a leading "--" line and followed by one category "01" and one merchandise
            // "000001" in it.
            System.IO.File.WriteAllText(file, "--\n" + System.IO.File.ReadAllText(System.IO.Path.Combine(System.IO.Path.GetDirectoryName(typeof(FormMain).Assembly.Location), "LocalDatabase.sql"))
                + "INSERT INTO 商品类别 (类别编号, 商品类别, 分类全称) VALUES ('01', '饮料', '饮料');"
                + "INSERT INTO 商品基本信息 (商品内码, 商品编号, 商品名称, 商品类别, 零售价, 是否正在经营) VALUES ('000001', '6901', '可乐', '01', 3, '是');");
            // The connection string names the Jet OLE DB provider with the temporary file as its
            // data source.
            string conn = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + file;
            ClassMerchandiseInfo m = new ClassMerchandiseInfo(FormMain.SystemParameter);
            string err = "";
            // These overloads take the connection string, so both lists come from that file.
            Assert.True(m.MerchandiseListLoad("是", conn, ref err) && m.CategoryListLoad(conn, ref err), err);
            Assert.Equal("000001", m.MerchandiseListDecode("6901")["商品内码"].ToString());
            // The merchandise's category code must resolve to the category inserted with it.
            Assert.Equal("饮料", m.GetCategoryFullName(m.GetMerchandiseCategoryCode("000001")));
        }
    }
}
