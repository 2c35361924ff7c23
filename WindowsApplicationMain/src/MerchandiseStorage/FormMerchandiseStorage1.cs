/*
 * Shows stock balances per goods item for one warehouse or for all of them, filtered either by a
 * category tree or by a keyword search. On first activation it builds the category tree from
 * FormMain.MerchandiseInfo's category list and fills the warehouse combo box. Choosing a
 * warehouse, a tree node or Refresh runs RefreshMerchandiseStorageList, and Find runs
 * RefreshMerchandiseStorageListByKeyWord. Both ask FormMain.MerchandiseStorage for a filtered
 * balance list, rewrite display names, bind a copy to the grid and sum quantity and money into the
 * footer labels. The entry "- 所有店铺或仓库 -" and the tree root both become the wildcard %, and up to
 * ten search keywords persist in the app config file.
 */
#region

using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using ClassLibraryCommon;
using ClassLibraryMonitor;

#endregion

// ReSharper disable InconsistentNaming

namespace WindowsApplicationMain.MerchandiseStorage
{
    /// <summary>
    ///     商品库存查询与批次明细账
    /// </summary>
    public class FormMerchandiseStorage1 : Form
    {
        #region  定义变量

        private int WindowWidth = 0;
        private int WindowHeight = 0;

        /// <summary>
        /// Activated fires every time the form regains focus, so this flag limits the one-time
        /// maximize and data loading to the first activation.
        /// </summary>
        private bool FirstActived = true;

        /// <summary>
        /// Set when a new keyword is added to the combo box. FormClosing only writes the history
        /// back to the config file when this is true.
        /// </summary>
        private bool KeyWordListModified = false;

        /// <summary>
        /// Used as both Name and Text of the tree's root node. RefreshMerchandiseStorageList
        /// compares against the same literal to turn the root into the all-categories wildcard, so
        /// the two must stay equal.
        /// </summary>
        private string merchandiseTreeRootNodeName = "商品分类";

        private readonly DataSet DSCategory = new DataSet();
        /// <summary>
        /// The grid's data source. Each refresh replaces it with a fresh copy of the shared
        /// filtered DataSet, so sorting or binding here never touches the shared one.
        /// </summary>
        private DataSet DSMerchandise = new DataSet();

        /// <summary>
        /// True while ClassInterface.ResizeDataGridView is running. The ColumnWidthChanged handler
        /// checks it so that width changes made by the resize itself do not start another resize.
        /// </summary>
        private bool Layoutting = false;
        /// <summary>
        /// Mouse position in form coordinates, recorded by each button's MouseMove handler. The
        /// matching MouseHover handler reads it to place the shortcut tip label.
        /// </summary>
        private int MouseX;
        private int MouseY;

        /// <summary>
        /// Goods name of the current row, captured when a column header is left-clicked. After the
        /// sort, SetListFoucs uses it to put the current cell back on the same goods item.
        /// </summary>
        private string CurrentKeyValue = "";
        private string CategoryCurrentKeyValue = "";

        #endregion

        #region  自定义函数

        public FormMerchandiseStorage1()
        {
            // Must run first, because the size read on the next lines only exists once the
            // designer code has set ClientSize.
            InitializeComponent();
            this.WindowWidth = this.Width;
            this.WindowHeight = this.Height;
        }

        private void splitContainer_Panel1_Resize(object sender, EventArgs e)
        {
        }

        private void splitContainer_Panel2_Resize(object sender, EventArgs e)
        {
        }

        // ReSharper disable once UnusedParameter.Local
        private void FormMerchandiseStorage1_Load(object sender, EventArgs e)
        {
            // Runs before anything else is shown, so it applies to all controls
            // InitializeComponent created.
            ClassLibraryCommon.ClassInterface.SetImeToHangul(this.Controls);
            // KeyPreview lets the form see key presses before the focused control does.
            KeyPreview = true;
            // Fills the keyword combo box with saved history before the user can open the finder.
            GetKeyWordHistory();
            Refresh();
        }

        // ReSharper disable once UnusedParameter.Local
        private void FormMerchandiseStorage1_Activated(object sender, EventArgs e)
        {
            if (FirstActived)
            {
                // Cleared before loading, so a focus change during the load (for example from the
                // wait message) cannot start a second load.
                FirstActived = false;

                this.WindowState = FormWindowState.Maximized;
                Refresh();
                // Controls stay disabled while the category and warehouse lists load, so no
                // handler runs against half-filled data.
                EnableButtons(false);
                var objWMSG = new ClassWaitMessage("正在装载数据，请稍候......");
                objWMSG.Show();

                // The tree is built before the warehouse list on purpose. Setting SelectedIndex
                // below raises SelectedIndexChanged, which refreshes the grid, and that refresh
                // reads the selected tree node.
                LoadMerchandiseCategoryList(); //装载商品类别列表，并填充到树
                LoadWarehouseList();

                // Exactly two entries selects index 1; any other count selects index 0. Either
                // assignment moves SelectedIndex from -1 and so triggers the first grid load
                // through comboBoxWarehouse_SelectedIndexChanged.
                if (comboBoxWarehouse.Items.Count == 2)
                {
                    comboBoxWarehouse.SelectedIndex = 1;
                }
                else
                {
                    comboBoxWarehouse.SelectedIndex = 0;
                }

                objWMSG.Hide();
                EnableButtons(true);

                comboBoxWarehouse.Focus();
            }
        }

        /// <summary>
        /// Reloads FormMain.Warehouse and refills the combo box. On failure the combo box keeps its
        /// old items and the loader's message is shown with a fixed error code appended.
        /// </summary>
        private void LoadWarehouseList()
        {
            string msg = "";

            if (FormMain.Warehouse.Load(ref msg))
            {
                FormMain.Warehouse.FillComboBox(true, false, ref comboBoxWarehouse);
            }
            else
            {
                msg += "错误代码：0508081256。装载店铺/仓库信息列表失败。\n";
                MessageBox.Show(this, msg, "装载店铺/仓库信息列表失败", MessageBoxButtons.OK,
                    MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Clears CategoryListLoaded first so CategoryListLoad is asked to load again rather than
        /// reuse an earlier list. On success it rebuilds the tree and expands only the root.
        /// </summary>
        public void LoadMerchandiseCategoryList()
        {
            string strMsg = "";

            FormMain.MerchandiseInfo.CategoryListLoaded = false;

            if (FormMain.MerchandiseInfo.CategoryListLoad(ref strMsg))
            {
                FillCategoryTree();

                if (treeViewCategory.Nodes.Count > 0)
                {
                    treeViewCategory.Nodes[0].Expand();
                }
            }
            else
            {
                strMsg += "错误代码：0705161540。装载商品类别信息列表失败。\n";
                MessageBox.Show(this, strMsg, "装载商品类别信息列表失败", MessageBoxButtons.OK,
                    MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Rebuilds the tree from scratch under one root node. It passes each row of
        /// CategoryListDS.Tables[0] in table order to InsertIntoMerchandiseTree, which nests codes
        /// by prefix.
        /// </summary>
        private void FillCategoryTree()
        {
            treeViewCategory.Nodes.Clear();

            var RootNode = new TreeNode
            {
                Name = merchandiseTreeRootNodeName,
                Text = merchandiseTreeRootNodeName
            };

            treeViewCategory.Nodes.Add(RootNode);

            for (var i = 0; i < FormMain.MerchandiseInfo.CategoryListDS.Tables[0].Rows.Count; i++)
            {
                var CategoryName = FormMain.MerchandiseInfo.CategoryListDS.Tables[0].Rows[i]["商品类别"].ToString();
                var CategoryCode = FormMain.MerchandiseInfo.CategoryListDS.Tables[0].Rows[i]["类别编号"].ToString();
                InsertIntoMerchandiseTree(RootNode, CategoryName, CategoryCode);
            }
        }

        /// <summary>
        /// Places a category under the deepest existing node whose code is a leading prefix of
        /// categoryCode. For example, with codes 01, 0101 and 02 in that order: 01 goes under the
        /// root; 0101 starts with 01, so it recurses into 01 and is added there; 02 matches no
        /// child and is added to the root. A parent must already be in the tree when its children
        /// arrive, because a child inserted earlier stays where it was placed.
        /// </summary>
        private void InsertIntoMerchandiseTree(TreeNode parentNode, string categoryName, string categoryCode)
        {
            if (parentNode.Text == merchandiseTreeRootNodeName && parentNode.Nodes.Count == 0)
            {
                var newNode = new TreeNode
                {
                    Name = categoryCode,
                    Text = categoryName
                };

                parentNode.Nodes.Add(newNode);
            }
            else
            {
                var blnHasParentNode = false;
                string nodeCode;

                foreach (TreeNode node in parentNode.Nodes)
                {
                    nodeCode = node.Name;

                    // IndexOf(...) == 0 means the child's code begins categoryCode. Only the first
                    // matching child is followed, because of the break below.
                    if (categoryCode.IndexOf(nodeCode) == 0)
                    {
                        blnHasParentNode = true;
                        InsertIntoMerchandiseTree(node, categoryName, categoryCode);
                        break;
                    }
                }

                // No child is a prefix, so this node is the deepest ancestor and the category
                // becomes its direct child.
                if (!blnHasParentNode)
                {
                    var newNode = new TreeNode
                    {
                        Name = categoryCode,
                        Text = categoryName
                    };

                    parentNode.Nodes.Add(newNode);
                }
            }
        }

        /// <summary>
        /// Turns all action controls on or off together during long loads. The keyword box and Find
        /// button follow State only while visible, that is, while the finder is open; otherwise
        /// they are kept disabled.
        /// </summary>
        private void EnableButtons(bool State)
        {
            buttonManagmentWarehouse.Enabled = State;
            buttonOpenFinder.Enabled = State;
            buttonStorageDistributing.Enabled = State;
            buttonHelp.Enabled = State;
            buttonShowDetail.Enabled = State;
            buttonDetailBook.Enabled = State;
            buttonClose.Enabled = State;
            comboBoxWarehouse.Enabled = State;
            buttonRefresh.Enabled = State;

            if (buttonFind.Visible)
            {
                buttonFind.Enabled = State;
                comboBoxKeyWord.Enabled = State;
            }
            else
            {
                buttonFind.Enabled = false;
                comboBoxKeyWord.Enabled = false;
            }
        }

        // ReSharper disable once UnusedParameter.Local
        private void dataGridViewMerchandiseList_Resize(object sender, EventArgs e)
        {
            // The flag is raised around the helper so the ColumnWidthChanged handler skips its own
            // resize while this one adjusts columns.
            Layoutting = true;
            ClassInterface.ResizeDataGridView(ref dataGridViewMerchandiseList);
            Layoutting = false;
        }

        // ReSharper disable once UnusedParameter.Local
        private void FormMerchandiseStorage1_Resize(object sender, EventArgs e)
        {
        }

        // ReSharper disable once UnusedParameter.Local
        private void buttonShowDetail_Click(object sender, EventArgs e)
        {
            // The batch view needs a single warehouse, so the all-warehouses entry is rejected and
            // focus goes back to the combo box.
            var currentWareouse = comboBoxWarehouse.Text.Trim();

            if (currentWareouse.Trim() == "- 所有店铺或仓库 -")
            {
                MessageBox.Show(this, "您一次只能查看一个店铺/仓库的商品库存批次信息，请先选择需要查看的店铺/仓库。"
                    , "提示"
                    , MessageBoxButtons.OK
                    , MessageBoxIcon.Information);

                comboBoxWarehouse.Focus();
                return;
            }

            if (dataGridViewMerchandiseList.CurrentRow != null)
            {
                var baseRowIndex = dataGridViewMerchandiseList.CurrentCellAddress.Y;
                var Name = dataGridViewMerchandiseList["商品名称", baseRowIndex].Value;
            }
            else
            {
                MessageBox.Show(this, "请先选择需要查看的商品", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                dataGridViewMerchandiseList.Focus();
            }
        }

        /// <summary>
        /// Passes the three values straight to
        /// FormMain.MerchandiseStorage.ShowMerchandiseStorageBalanceDetail, which does the display.
        /// </summary>
        private void ShowMerchandiseStorageDetail(string Warehouse, string merchandiseID, string MerchandiseName)
        {
            FormMain.MerchandiseStorage.ShowMerchandiseStorageBalanceDetail(Warehouse, merchandiseID, MerchandiseName);
        }

        /// <summary>
        /// Loads balances in category mode "C" for a warehouse (or % for all) and a category code,
        /// then binds the grid and fills the footer. Both totals are read back from the grid rows,
        /// so they are computed only after the new data source is bound. On failure it shows the
        /// loader's message and resets the three footer labels to their bare captions.
        /// </summary>
        private void RefreshMerchandiseStorageList(string Warehouse, string Category)
        {
            string strMsg = "";
            var blnCloseForm = false;

            var waitmsg = new ClassWaitMessage("正在装载数据，请稍候......");

            // The wait message appears only when the storage list is not marked loaded.
            // buttonRefresh_Click clears that flag, so an explicit refresh always shows it.
            if (!FormMain.MerchandiseStorage.MerchandiseStorageListLoaded)
            {
                waitmsg.Show();
                blnCloseForm = true;
            }

            // The root node's Name is 商品分类, so selecting the root arrives here and is widened to
            // the wildcard % for all categories, as is "" (no node chosen, as the screen opens).
            // This literal must stay equal to merchandiseTreeRootNodeName.
            if (Category == "商品分类" || Category == "")
            {
                Category = "%";
            }

            if (FormMain.MerchandiseStorage.GetMerchandiseStorageBalanceList(Warehouse, "C", Category, ref strMsg))
            {
                if (blnCloseForm)
                {
                    waitmsg.Hide();
                }

                // Rewrites the 商品名称 column of the shared result before the copy is taken, so the
                // grid shows display names rather than the stored names.
                SetMerchandiseShowName(ref FormMain.MerchandiseStorage.MerchandiseStorageBalanceListDSByFilter);

                DSMerchandise.Clear();
                // DataSet.Copy takes structure and data, so later changes to the shared DataSet do
                // not reach the grid.
                DSMerchandise = FormMain.MerchandiseStorage.MerchandiseStorageBalanceListDSByFilter.Copy();

                dataGridViewMerchandiseList.AutoGenerateColumns = false;
                dataGridViewMerchandiseList.DataSource = DSMerchandise;
                // AutoGenerateColumns is off, so only the five designer columns appear. Each finds
                // its field through DataPropertyName; for example, the 库存数量 column binds to field
                // 数量余额.
                dataGridViewMerchandiseList.DataMember = DSMerchandise.Tables[0].TableName;

                var strWhereTip = "汇总范围：";

                if (Warehouse == "%")
                {
                    strWhereTip += "所有店铺或仓库 的 ";
                }
                else
                {
                    strWhereTip = strWhereTip + Warehouse + " 的 ";
                }

                // After the wildcard step above, Category may be %. When the lookup returns an
                // empty name, the footer says 全部商品 (all goods).
                var strCategoryName = FormMain.MerchandiseInfo.GetCategoryFullName(Category);

                if (strCategoryName == "")
                {
                    strCategoryName = "全部商品";
                }

                strWhereTip += strCategoryName;
                labelWhereTip.Text = strWhereTip;

                var strTotalMoney = "库存金额合计：";
                var currentTotalMoney = GetCurrentTotalMoney();

                // "#,##0.00" groups thousands and keeps two decimals; for example, 12345.5 becomes
                // 12,345.50元.
                strTotalMoney = strTotalMoney + currentTotalMoney.ToString("#,##0.00") + "元";
                labelTotalMoney.Text = strTotalMoney;

                var strTotalAmount = "库存数量合计：";
                decimal currentTotalAmount = GetCurrentTotalAmount();
                // "0.#######" keeps up to seven decimals and drops trailing zeros; for example,
                // 3.50 shows as 3.5 and 12 as 12.
                strTotalAmount += currentTotalAmount.ToString("0.#######");
                labelTotalAmount.Text = strTotalAmount;
            }
            else
            {
                if (blnCloseForm)
                {
                    waitmsg.Hide();
                }

                MessageBox.Show(this, strMsg, "装载商品库存信息失败", MessageBoxButtons.OK, MessageBoxIcon.Information);

                var strWhereTip = "汇总范围：";
                labelWhereTip.Text = strWhereTip;

                var strTotalMoney = "库存金额合计：";
                labelTotalMoney.Text = strTotalMoney;

                var strTotalAmount = "库存数量合计：";
                labelTotalAmount.Text = strTotalAmount;
            }
        }

        /// <summary>
        /// Adds a 平均价 column and fills it with money balance divided by quantity balance. For
        /// example, 数量余额 4 and 金额余额 10 give 2.5. A zero quantity leaves the price at 0 instead of
        /// dividing. The table must not already have a 平均价 column, since Columns.Add rejects a
        /// duplicate name.
        /// </summary>
        private void AddPriceColumn(ref DataSet DS)
        {
            //为了和报表里显示的计算方法一致，将计算均价列放在Merchandise，不放在sql里
            if (DS.Tables.Count > 0)
            {
                var objPrice = new DataColumn("平均价", Type.GetType("System.Decimal"));

                DS.Tables[0].Columns.Add(objPrice);

                for (var rowIndex = 0; rowIndex < DS.Tables[0].Rows.Count; rowIndex++)
                {
                    var amount = decimal.Parse(DS.Tables[0].Rows[rowIndex]["数量余额"].ToString());
                    var Money = decimal.Parse(DS.Tables[0].Rows[rowIndex]["金额余额"].ToString());
                    decimal Price = 0;

                    if (amount != 0)
                    {
                        Price = Money / amount;
                    }

                    DS.Tables[0].Rows[rowIndex]["平均价"] = Price;
                }
            }
        }

        // ReSharper disable once UnusedParameter.Local
        private void comboBoxWarehouse_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Any new warehouse selection, including the ones set in code, reloads the grid
            // through the Refresh path.
            buttonRefresh_Click(sender, e);
        }

        // ReSharper disable once UnusedParameter.Local
        private void buttonClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        // ReSharper disable once UnusedParameter.Local
        private void buttonFind_Click(object sender, EventArgs e)
        {
            // Trimmed before checking, so a keyword of only spaces counts as empty.
            var KeyWord = comboBoxKeyWord.Text.Trim();

            if (KeyWord == "")
            {
                MessageBox.Show(this, "请输入需要查找的关键字。", "关键字无效", MessageBoxButtons.OK,
                    MessageBoxIcon.Information);
                comboBoxKeyWord.Focus();
                return;
            }

            string strMsg = "";

            // Keywords longer than 50 characters are refused here, and the helper's message is
            // shown in the else branch.
            if (ClassData.CheckStringLength(KeyWord, 50, "关键字", ref strMsg))
            {
                var warehouse = comboBoxWarehouse.Text.Trim();

                // The all-warehouses entry becomes the wildcard %, as in the category path.
                warehouse = warehouse == "- 所有店铺或仓库 -" ? "%" : warehouse;

                RefreshMerchandiseStorageListByKeyWord(warehouse, KeyWord);

                // RowCount is read after the refresh has rebound the grid, so it reflects this
                // search. If the load failed, the grid still holds the earlier data.
                if (dataGridViewMerchandiseList.RowCount == 0)
                {
                    MessageBox.Show(this, "没有找到符合 “" + KeyWord + "” 的任何信息。", "提示信息", MessageBoxButtons.OK,
                        MessageBoxIcon.Information);
                    comboBoxKeyWord.SelectAll();
                    comboBoxKeyWord.Focus();
                }
                else
                {
                    dataGridViewMerchandiseList.Focus();
                }

                // Runs whether or not anything was found, so every valid keyword that was searched
                // enters the history.
                MaintenanceKeyWordList();
            }
            else
            {
                MessageBox.Show(this, strMsg, "关键字无效", MessageBoxButtons.OK, MessageBoxIcon.Information);
                comboBoxKeyWord.SelectAll();
                comboBoxKeyWord.Focus();
            }
        }

        /// <summary>
        /// Puts the current keyword at the top of the history unless an equal entry already exists.
        /// FindStringExact ignores case, so "ABC" is not added when "abc" is present. Existing
        /// entries are not moved, so the list order is the order keywords were first searched,
        /// newest first.
        /// </summary>
        private void MaintenanceKeyWordList()
        {
            if (comboBoxKeyWord.Text.Trim() != "")
            {
                var strTemp = comboBoxKeyWord.Text;
                var intIndex = comboBoxKeyWord.FindStringExact(strTemp);

                if (intIndex < 0)
                {
                    comboBoxKeyWord.Items.Insert(0, strTemp);
                    KeyWordListModified = true;
                }
            }
        }

        /// <summary>
        /// History is written only when a keyword was added in this session.
        /// </summary>
        private void FormMerchandiseStorage1_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (KeyWordListModified)
            {
                SaveKeyWordHistory();
            }
        }

        /// <summary>
        /// Same load and bind steps as RefreshMerchandiseStorageList, but in keyword mode "K". The
        /// wait message is always shown here, and the footer scope names the keyword in quotes
        /// instead of a category.
        /// </summary>
        private void RefreshMerchandiseStorageListByKeyWord(string Warehouse, string KeyWord)
        {
            string strMsg = "";

            var WaitMessage = new ClassWaitMessage("正在装载数据，请稍候......");
            WaitMessage.Show();

            if (FormMain.MerchandiseStorage.GetMerchandiseStorageBalanceList(Warehouse, "K", KeyWord, ref strMsg))
            {
                WaitMessage.Hide();

                SetMerchandiseShowName(ref FormMain.MerchandiseStorage.MerchandiseStorageBalanceListDSByFilter);

                DSMerchandise.Clear();
                DSMerchandise = FormMain.MerchandiseStorage.MerchandiseStorageBalanceListDSByFilter.Copy();

                dataGridViewMerchandiseList.AutoGenerateColumns = false;
                dataGridViewMerchandiseList.DataSource = DSMerchandise;
                dataGridViewMerchandiseList.DataMember = DSMerchandise.Tables[0].TableName;

                var strWhereTip = "汇总范围：";
                strWhereTip += Warehouse == "%" ? "所有店铺或仓库 的 " : Warehouse + " 的 ";
                labelWhereTip.Text = strWhereTip + "“" + KeyWord + "”";
                labelTotalMoney.Text = "库存金额合计：" + GetCurrentTotalMoney().ToString("#,##0.00") + "元";
                labelTotalAmount.Text = "库存数量合计：" + GetCurrentTotalAmount().ToString("0.#######");
            }
            else
            {
                WaitMessage.Hide();

                MessageBox.Show(this, strMsg, "装载商品库存信息失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        // ReSharper disable once UnusedParameter.Local
        private void comboBoxKeyWord_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter in the keyword box runs the same path as the Find button, including its empty
            // and length checks.
            if (e.KeyCode == Keys.Enter)
            {
                buttonFind_Click(sender, e);
            }
        }

        // ReSharper disable once UnusedParameter.Local
        private void dataGridViewMerchandiseList_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            // Width changes made while Layoutting is true come from ResizeDataGridView itself and
            // are ignored, which prevents the handler from re-entering.
            if (!Layoutting)
            {
                Layoutting = true;
                ClassInterface.ResizeDataGridView(ref dataGridViewMerchandiseList);
                Layoutting = false;
            }
        }

        // ReSharper disable once UnusedParameter.Local
        private void dataGridViewMerchandiseList_Sorted(object sender, EventArgs e)
        {
            SetListFoucs();
        }

        /// <summary>
        /// Finds the first row whose goods name equals CurrentKeyValue and makes it current. If no
        /// row matches, the current cell stays where the sort left it. Names are compared exactly,
        /// so two items with the same name resolve to the first one in the new order.
        /// </summary>
        private void SetListFoucs()
        {
            for (var rowIndex = 0; rowIndex < dataGridViewMerchandiseList.RowCount; rowIndex++)
            {
                if (dataGridViewMerchandiseList["商品名称", rowIndex].Value.ToString() == CurrentKeyValue)
                {
                    dataGridViewMerchandiseList.CurrentCell = dataGridViewMerchandiseList["商品名称", rowIndex];
                    break;
                }
            }
        }

        /// <summary>
        /// A right-click sets up the context menu before it opens. A left-click on a column header
        /// records the current goods name just before the grid sorts, so the Sorted handler can
        /// find it again.
        /// </summary>
        private void dataGridViewMerchandiseList_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                var hitTestInfo = dataGridViewMerchandiseList.HitTest(e.X, e.Y);

                // RowIndex is -1 when the click is on a header or on empty space below the rows.
                var index = hitTestInfo.RowIndex;
                if (index >= 0)
                {
                    // Item 0 is the distribution entry. Item 2 (detail book) is not touched here,
                    // so it stays visible in both cases.
                    contextMenuStrip.Items[0].Visible = true;

                    //库存报表不显示商品批次，该菜单不可见
                    contextMenuStrip.Items[1].Visible = false;

                    // Moves the current cell onto the clicked row unless it is already selected,
                    // so the menu actions use the row under the cursor.
                    if (!dataGridViewMerchandiseList.Rows[index].Selected)
                    {
                        dataGridViewMerchandiseList.CurrentCell = dataGridViewMerchandiseList[0, index];
                    }
                }
                else
                {
                    contextMenuStrip.Items[0].Visible = false;
                    contextMenuStrip.Items[1].Visible = false;
                }
            }
            else if (e.Button == MouseButtons.Left)
            {
                var hitTestInfo = dataGridViewMerchandiseList.HitTest(e.X, e.Y);

                if ((hitTestInfo.Type == DataGridViewHitTestType.ColumnHeader)
                    && (dataGridViewMerchandiseList.CurrentRow != null))
                {
                    // ReSharper disable once PossibleNullReferenceException
                    CurrentKeyValue = dataGridViewMerchandiseList["商品名称",
                        dataGridViewMerchandiseList.CurrentCellAddress.Y].Value as string;
                }
            }
        }

        // ReSharper disable once UnusedParameter.Local
        private void buttonOpenFinder_Click(object sender, EventArgs e)
        {
            // The mode is read from the button caption, so this literal, including the &O
            // mnemonic, must match the caption set below and in the designer.
            if (buttonOpenFinder.Text == "打开查找&O")
            {
                buttonRefresh.Enabled = false;
                buttonOpenFinder.Text = "关闭查找&O";
                // Moves the split container down 30 pixels to make room for the keyword row, which
                // the designer places at y=41. The else branch moves it back by the same amount.
                splitContainer.Top += 30;
                splitContainer.Height -= 30;
                splitContainer.Panel1Collapsed = true;
                treeViewCategory.Hide();
                labelKeyWord.Show();
                comboBoxKeyWord.Enabled = true;
                buttonFind.Enabled = true;
                comboBoxKeyWord.Show();
                buttonFind.Show();

                // The grid is emptied on entering find mode, so it shows nothing until a search
                // runs.
                dataGridViewMerchandiseList.DataSource = null;

                Layoutting = true;
                ClassInterface.ResizeDataGridView(ref dataGridViewMerchandiseList);
                Layoutting = false;
                comboBoxKeyWord.Focus();
            }
            else
            {
                // Leaving find mode restores the tree and Refresh, then reloads the grid for the
                // current warehouse and tree selection, replacing any keyword result.
                buttonRefresh.Enabled = true;
                buttonOpenFinder.Text = "打开查找&O";
                treeViewCategory.Show();
                splitContainer.Top -= 30;
                splitContainer.Height += 30;
                splitContainer.Panel1Collapsed = false;
                labelKeyWord.Hide();
                comboBoxKeyWord.Enabled = false;
                buttonFind.Enabled = false;
                comboBoxKeyWord.Hide();
                buttonFind.Hide();

                Layoutting = true;
                ClassInterface.ResizeDataGridView(ref dataGridViewMerchandiseList);
                Layoutting = false;

                string strWarehouse = comboBoxWarehouse.Text.Trim();
                strWarehouse = strWarehouse.Trim() == "- 所有店铺或仓库 -" ? "%" : strWarehouse;

                string strCategoryCode = GetCurrentCategoryCode();

                RefreshMerchandiseStorageList(strWarehouse, strCategoryCode);
                treeViewCategory.Focus();
            }
        }

        // ReSharper disable once UnusedParameter.Local
        private void dataGridViewMerchandiseList_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0)
            {
                buttonDetailBook_Click(sender, e);
            }
        }

        /// <summary>
        /// Reads config keys StorageKeyWord0 to StorageKeyWord9 in order and adds each non-empty
        /// value. Because the saved order is newest first, the combo box shows the most recent
        /// keyword at the top.
        /// </summary>
        private void GetKeyWordHistory()
        {
            string strKeyWord = "";
            string strRecord = "";

            for (var intIndex = 0; intIndex < 10; intIndex++)
            {
                ClassXML.Read(FormMain.AppConfigFileName, "StorageKeyWord" + intIndex, ref strKeyWord, ref strRecord);

                if (strKeyWord.Length > 0)
                {
                    comboBoxKeyWord.Items.Add(strKeyWord);
                }
            }
        }

        /// <summary>
        /// Writes at most the first ten combo box entries to StorageKeyWord0 onward. For example,
        /// with 12 entries only the ten newest are kept. With 4 entries only keys 0 to 3 are
        /// written, and any higher keys keep the values they already had.
        /// </summary>
        private void SaveKeyWordHistory()
        {
            string strMsg = "";
            int RecordCount = comboBoxKeyWord.Items.Count;
            var intCount = 10;

            if (RecordCount < 10)
            {
                intCount = RecordCount;
            }

            for (var intIndex = 0; intIndex < intCount; intIndex++)
            {
                var strKeyWord = comboBoxKeyWord.Items[intIndex].ToString();
                ClassXML.Write(FormMain.AppConfigFileName, "StorageKeyWord" + intIndex, strKeyWord, ref strMsg);
            }
        }

        // ReSharper disable once UnusedParameter.Local
        private void buttonOpenFinder_MouseHover(object sender, EventArgs e)
        {
            // Places the shortcut tip 20 pixels right of and below the last recorded mouse
            // position.
            labelKeyTip.Left = MouseX + 20;
            labelKeyTip.Top = MouseY + 20;
            labelKeyTip.Text = "Alt+O";
            labelKeyTip.Show();
        }

        // ReSharper disable once UnusedParameter.Local
        private void buttonOpenFinder_MouseLeave(object sender, EventArgs e)
        {
            labelKeyTip.Hide();
        }

        // ReSharper disable once UnusedParameter.Local
        private void buttonOpenFinder_MouseMove(object sender, MouseEventArgs e)
        {
            // e.X is relative to the button, so adding its Left converts it to form coordinates;
            // for example, x=5 over this button (Left 247) gives 252. Y is not offset, because
            // these buttons sit near the top of the form.
            MouseX = e.X + buttonOpenFinder.Left;
            MouseY = e.Y;
        }

        // ReSharper disable once UnusedParameter.Local
        private void buttonStorageDistributing_MouseHover(object sender, EventArgs e)
        {
            labelKeyTip.Left = MouseX + 20;
            labelKeyTip.Top = MouseY + 20;
            labelKeyTip.Text = "Alt+D";
            labelKeyTip.Show();
        }

        // ReSharper disable once UnusedParameter.Local
        private void buttonStorageDistributing_MouseLeave(object sender, EventArgs e)
        {
            labelKeyTip.Hide();
        }

        // ReSharper disable once UnusedParameter.Local
        private void buttonStorageDistributing_MouseMove(object sender, MouseEventArgs e)
        {
            MouseX = e.X + buttonStorageDistributing.Left;
            MouseY = e.Y;
        }

        // ReSharper disable once UnusedParameter.Local
        private void buttonShowDetail_MouseHover(object sender, EventArgs e)
        {
            labelKeyTip.Left = MouseX + 20;
            labelKeyTip.Top = MouseY + 20;
            labelKeyTip.Text = "Alt+B";
            labelKeyTip.Show();
        }

        // ReSharper disable once UnusedParameter.Local
        private void buttonShowDetail_MouseLeave(object sender, EventArgs e)
        {
            labelKeyTip.Hide();
        }

        // ReSharper disable once UnusedParameter.Local
        private void buttonShowDetail_MouseMove(object sender, MouseEventArgs e)
        {
            MouseX = e.X + buttonShowDetail.Left;
            MouseY = e.Y;
        }

        // ReSharper disable once UnusedParameter.Local
        private void buttonDetailBook_MouseHover(object sender, EventArgs e)
        {
            labelKeyTip.Left = MouseX + 20;
            labelKeyTip.Top = MouseY + 20;
            labelKeyTip.Text = "Alt+C";
            labelKeyTip.Show();
        }

        // ReSharper disable once UnusedParameter.Local
        private void buttonDetailBook_MouseLeave(object sender, EventArgs e)
        {
            labelKeyTip.Hide();
        }

        // ReSharper disable once UnusedParameter.Local
        private void buttonDetailBook_MouseMove(object sender, MouseEventArgs e)
        {
            MouseX = e.X + buttonDetailBook.Left;
            MouseY = e.Y;
        }

        // ReSharper disable once UnusedParameter.Local
        private void buttonHelp_MouseHover(object sender, EventArgs e)
        {
            labelKeyTip.Left = MouseX + 20;
            labelKeyTip.Top = MouseY + 20;
            labelKeyTip.Text = "Alt+H";
            labelKeyTip.Show();
        }

        // ReSharper disable once UnusedParameter.Local
        private void buttonHelp_MouseLeave(object sender, EventArgs e)
        {
            labelKeyTip.Hide();
        }

        // ReSharper disable once UnusedParameter.Local
        private void buttonHelp_MouseMove(object sender, MouseEventArgs e)
        {
            MouseX = e.X + buttonHelp.Left;
            MouseY = e.Y;
        }

        // ReSharper disable once UnusedParameter.Local
        private void buttonClose_MouseHover(object sender, EventArgs e)
        {
            labelKeyTip.Left = MouseX + 20;
            labelKeyTip.Top = MouseY + 20;
            labelKeyTip.Text = "Alt+Q";
            labelKeyTip.Show();
        }

        // ReSharper disable once UnusedParameter.Local
        private void buttonClose_MouseLeave(object sender, EventArgs e)
        {
            labelKeyTip.Hide();
        }

        // ReSharper disable once UnusedParameter.Local
        private void buttonClose_MouseMove(object sender, MouseEventArgs e)
        {
            // Subtracts 64 pixels so the tip, which is 68 pixels wide and offset 20 to the right,
            // is drawn further left than for the other buttons.
            MouseX = e.X + buttonClose.Left - 64;
            MouseY = e.Y;
        }

        // ReSharper disable once UnusedParameter.Local
        private void buttonFind_MouseHover(object sender, EventArgs e)
        {
            labelKeyTip.Left = MouseX + 20;
            labelKeyTip.Top = MouseY + 20;
            labelKeyTip.Text = "Alt+F";
            labelKeyTip.Show();
        }

        // ReSharper disable once UnusedParameter.Local
        private void buttonFind_MouseLeave(object sender, EventArgs e)
        {
            labelKeyTip.Hide();
        }

        // ReSharper disable once UnusedParameter.Local
        private void buttonFind_MouseMove(object sender, MouseEventArgs e)
        {
            MouseX = e.X + buttonFind.Left;
            // Adds 32 because the Find button sits on the lower keyword row (y=41), while the
            // other buttons are near y=10.
            MouseY = e.Y + 32;
        }

        // ReSharper disable once UnusedParameter.Local
        private void buttonRefresh_MouseHover(object sender, EventArgs e)
        {
            labelKeyTip.Left = MouseX + 20;
            labelKeyTip.Top = MouseY + 20;
            labelKeyTip.Text = "Alt+R";
            labelKeyTip.Show();
        }

        // ReSharper disable once UnusedParameter.Local
        private void buttonRefresh_MouseLeave(object sender, EventArgs e)
        {
            labelKeyTip.Hide();
        }

        // ReSharper disable once UnusedParameter.Local
        private void buttonRefresh_MouseMove(object sender, MouseEventArgs e)
        {
            MouseX = e.X + buttonRefresh.Left;
            MouseY = e.Y;
        }

        // ReSharper disable once UnusedParameter.Local
        private void buttonStorageDistributing_Click(object sender, EventArgs e)
        {
            string currentMerchandiseID;

            // The chosen goods ID is passed through the shared FormMain.ChoosedMerchandiseID, or
            // left empty when no cell is selected.
            if (dataGridViewMerchandiseList.CurrentCell != null)
            {
                var baseRowIndex = dataGridViewMerchandiseList.CurrentCellAddress.Y;
                currentMerchandiseID = dataGridViewMerchandiseList["商品内码", baseRowIndex].Value.ToString();
                FormMain.ChoosedMerchandiseID = currentMerchandiseID;
            }
            else
            {
                FormMain.ChoosedMerchandiseID = "";
            }

            string strMsg = "";
            var Display = "是";

            // The goods list is loaded with flag "是" before the distribution dialog opens. If the
            // load fails, the dialog is not shown.
            if (FormMain.MerchandiseInfo.MerchandiseListLoad(Display, ref strMsg))
            {
                var frmMerchandiseNotStorageDistributing = new FormMerchandiseStorageDistributing();
                frmMerchandiseNotStorageDistributing.ShowDialog(this);
            }
            else
            {
                MessageBox.Show(this, strMsg, "装载商品列表失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        // ReSharper disable once UnusedParameter.Local
        private void 新增ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Runs the batch view only when a cell is current.
            if (dataGridViewMerchandiseList.CurrentCell != null)
            {
                buttonShowDetail_Click(sender, e);
            }
        }

        // ReSharper disable once UnusedParameter.Local
        private void 商品库存分布ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            buttonStorageDistributing_Click(sender, e);
        }

        // ReSharper disable once UnusedParameter.Local
        private void buttonManagmentWarehouse_Click(object sender, EventArgs e)
        {
            // Cleared first, so if the mode dialog closes without setting a mode, no warehouse
            // window opens.
            FormMain.ChoosedWarehouseMode = "";

            var frmMode = new WarehouseInfo.FormChooseMode();
            frmMode.ShowDialog(this);

            if (FormMain.ChoosedWarehouseMode != "")
            {
                var frm = new WarehouseInfo.FormWarehouseInfo(FormMain.ChoosedWarehouseMode, "选择")
                {
                    MinimizeBox = false,
                    WindowState = FormWindowState.Normal,
                    StartPosition = FormStartPosition.CenterScreen
                };

                frm.ShowDialog(this);

                // The warehouse list is reloaded after the dialog, since it may have changed the
                // warehouses, and then the name in FormMain.ChoosedWarehouseName is selected.
                LoadWarehouseList();
                ShowWarehouseInList(FormMain.ChoosedWarehouseName);
            }
        }

        /// <summary>
        /// Selects the first entry whose trimmed text equals WarehouseName, ignoring case. A change
        /// of selection raises SelectedIndexChanged and so reloads the grid. If nothing matches,
        /// the selection is left as it is.
        /// </summary>
        private void ShowWarehouseInList(string WarehouseName)
        {
            for (var intIndex = 0; intIndex < comboBoxWarehouse.Items.Count; intIndex++)
            {
                if (comboBoxWarehouse.Items[intIndex].ToString().Trim().ToUpper() == WarehouseName.Trim().ToUpper())
                {
                    comboBoxWarehouse.SelectedIndex = intIndex;
                    break;
                }
            }
        }

        // ReSharper disable once UnusedParameter.Local
        private void buttonRefresh_Click(object sender, EventArgs e)
        {
            // Clearing the loaded flag and the shared result makes the next load fetch fresh data
            // and show the wait message.
            FormMain.MerchandiseStorage.MerchandiseStorageListLoaded = false;
            FormMain.MerchandiseStorage.MerchandiseStorageBalanceListDSByFilter.Clear();

            var currentWarehosue = comboBoxWarehouse.Text.Trim();

            if (currentWarehosue.Trim() == "- 所有店铺或仓库 -")
            {
                currentWarehosue = "%";
            }

            var strCategoryCode = GetCurrentCategoryCode();

            RefreshMerchandiseStorageList(currentWarehosue, strCategoryCode);
        }

        /// <summary>
        /// Returns the selected node's Name, which holds a category code, or the root name for the
        /// root node. It returns "" when nothing is selected, which RefreshMerchandiseStorageList
        /// also treats as all categories.
        /// </summary>
        private string GetCurrentCategoryCode()
        {
            var result = "";

            var selectNode = treeViewCategory.SelectedNode;

            if (selectNode != null)
            {
                result = selectNode.Name;
            }

            return result;
        }

        // ReSharper disable once UnusedParameter.Local
        private void buttonHelp_Click(object sender, EventArgs e)
        {
            MessageBox.Show("帮助文档正在制作中，请随时关注浩莲网站。");
        }

        /// <summary>
        /// Adds up the 金额余额 cell of every grid row, parsing each value's text as decimal. It reads
        /// the bound grid, so it must run after the data source is set, and each row must hold a
        /// number.
        /// </summary>
        private decimal GetCurrentTotalMoney()
        {
            decimal result = 0;

            for (var i = 0; i < dataGridViewMerchandiseList.RowCount; i++)
            {
                var Money = decimal.Parse(dataGridViewMerchandiseList["金额余额", i].Value.ToString());

                result += Money;
            }

            return result;
        }

        /// <summary>
        /// Adds up the 库存数量 column, which is bound to field 数量余额, in the same way as
        /// GetCurrentTotalMoney. For example, rows of 2 and 3.5 give 5.5.
        /// </summary>
        private decimal GetCurrentTotalAmount()
        {
            decimal result = 0;

            for (var i = 0; i < dataGridViewMerchandiseList.RowCount; i++)
            {
                var amount = decimal.Parse(dataGridViewMerchandiseList["库存数量", i].Value.ToString());

                result += amount;
            }

            return result;
        }

        /// <summary>
        ///     查看商品库存明细账
        /// </summary>
        private void buttonDetailBook_Click(object sender, EventArgs e)
        {
            // The detail book needs one named warehouse, so the all-warehouses entry is refused.
            var strCurrentWarehouseName = comboBoxWarehouse.Text.Trim();

            if (strCurrentWarehouseName == "- 所有店铺或仓库 -")
            {
                var strMsg = "您必须先指定一个仓库才能查看商品库存明细账。";

                MessageBox.Show(this, strMsg, "仓库选择无效", MessageBoxButtons.OK, MessageBoxIcon.Information);
                comboBoxWarehouse.Focus();
            }
            else
            {
                var currentCell = dataGridViewMerchandiseList.CurrentCellAddress;

                // CurrentCellAddress.Y is -1 when the grid has no current cell, for example when
                // it is empty.
                if (currentCell.Y >= 0)
                {
                    // Reads the hidden 商品内码 column by its column name, so the goods ID is
                    // available even though the column is not visible.
                    var strMerchandiseID = dataGridViewMerchandiseList["商品内码",
                            dataGridViewMerchandiseList.CurrentCellAddress.Y].Value.ToString()
                        .Trim();

                    var frmBook = new FormMerchandiseStorage(strCurrentWarehouseName, strMerchandiseID);

                    // Opened modally and without an owner, so this form waits until the detail
                    // book closes.
                    frmBook.ShowDialog();
                }
                else
                {
                    var strMsg = "请您先选择一个想要查看的商品，然后才能查看商品库存明细账。";

                    MessageBox.Show(this, strMsg, "商品选择无效", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    dataGridViewMerchandiseList.Focus();
                }
            }
        }

        // ReSharper disable once UnusedParameter.Local
        private void 查看明细账ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The menu entry runs the same checks as the button.
            buttonDetailBook_Click(sender, e);
        }

        // ReSharper disable once UnusedParameter.Local
        private void treeViewCategory_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // Selecting a node reloads the grid for that node's code. The root and the
            // all-warehouses entry both become %.
            var strWhareHouse = comboBoxWarehouse.Text.Trim();

            if (strWhareHouse.Trim() == "- 所有店铺或仓库 -")
            {
                strWhareHouse = "%";
            }

            var strCategoryCode = e.Node.Name;

            RefreshMerchandiseStorageList(strWhareHouse, strCategoryCode);
        }

        /// <summary>
        /// Loads the goods list with flag "是", then replaces the 商品名称 of each row with the display
        /// name looked up by 商品内码. The DataSet is edited in place, so callers run this before
        /// copying it. If the goods list fails to load, a message is shown and the names are left
        /// unchanged.
        /// </summary>
        private void SetMerchandiseShowName(ref DataSet merchandiseDS)
        {
            if (merchandiseDS.Tables.Count > 0)
            {
                string msg = "";

                if (FormMain.MerchandiseInfo.MerchandiseListLoad("是", ref msg))
                {
                    for (var rowIndex = 0; rowIndex < merchandiseDS.Tables[0].Rows.Count; rowIndex++)
                    {
                        var rowMerchandiseID = merchandiseDS.Tables[0].Rows[rowIndex]["商品内码"].ToString();
                        var MerchandiseShowName = FormMain.MerchandiseInfo.GetMerchandiseShowName(rowMerchandiseID);
                        merchandiseDS.Tables[0].Rows[rowIndex]["商品名称"] = MerchandiseShowName;
                    }
                }
                else
                {
                    MessageBox.Show(this, msg, "装载商品基本信息失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
        }

        #endregion

        #region Windows 窗体设计器生成的代码

        /// <summary>
        ///     必需的设计器变量。
        /// </summary>
        private IContainer components;

        /// <summary>
        ///     清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // components holds the context menu; disposing it here frees it along with the form.
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        ///     设计器支持所需的方法 - 不要修改
        ///     使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            var dataGridViewCellStyle1 = new DataGridViewCellStyle();
            var dataGridViewCellStyle2 = new DataGridViewCellStyle();
            var dataGridViewCellStyle3 = new DataGridViewCellStyle();
            var dataGridViewCellStyle4 = new DataGridViewCellStyle();
            var dataGridViewCellStyle5 = new DataGridViewCellStyle();
            var dataGridViewCellStyle6 = new DataGridViewCellStyle();
            var resources = new ComponentResourceManager(typeof(FormMerchandiseStorage1));

            comboBoxKeyWord = new ComboBox();
            buttonShowDetail = new Button();
            labelKeyWord = new Label();
            buttonFind = new Button();
            buttonClose = new Button();
            label3 = new Label();
            comboBoxWarehouse = new ComboBox();
            splitContainer = new SplitContainer();
            treeViewCategory = new TreeView();
            labelTotalAmount = new Label();
            labelWhereTip = new Label();
            labelTotalMoney = new Label();
            dataGridViewMerchandiseList = new DataGridView();
            商品名称 = new DataGridViewTextBoxColumn();
            计量单位 = new DataGridViewTextBoxColumn();
            库存数量 = new DataGridViewTextBoxColumn();
            金额余额 = new DataGridViewTextBoxColumn();
            商品内码 = new DataGridViewTextBoxColumn();
            contextMenuStrip = new ContextMenuStrip(components);
            商品库存分布ToolStripMenuItem = new ToolStripMenuItem();
            新增ToolStripMenuItem = new ToolStripMenuItem();
            查看明细账ToolStripMenuItem = new ToolStripMenuItem();
            buttonHelp = new Button();
            labelKeyTip = new Label();
            buttonOpenFinder = new Button();
            buttonStorageDistributing = new Button();
            buttonManagmentWarehouse = new Button();
            buttonRefresh = new Button();
            buttonDetailBook = new Button();
            splitContainer.Panel1.SuspendLayout();
            splitContainer.Panel2.SuspendLayout();
            splitContainer.SuspendLayout();

            ((ISupportInitialize) dataGridViewMerchandiseList).BeginInit();
            contextMenuStrip.SuspendLayout();
            SuspendLayout();
            // 
            // comboBoxKeyWord
            // 
            comboBoxKeyWord.Enabled = false;
            comboBoxKeyWord.FormattingEnabled = true;
            comboBoxKeyWord.Location = new Point(76, 42);
            comboBoxKeyWord.Name = "comboBoxKeyWord";
            comboBoxKeyWord.Size = new Size(165, 20);
            comboBoxKeyWord.TabIndex = 9;
            comboBoxKeyWord.Visible = false;
            comboBoxKeyWord.KeyDown += comboBoxKeyWord_KeyDown;
            // 
            // buttonShowDetail
            // 
            buttonShowDetail.Enabled = false;
            buttonShowDetail.Location = new Point(615, -16);
            buttonShowDetail.Name = "buttonShowDetail";
            buttonShowDetail.Size = new Size(96, 23);
            buttonShowDetail.TabIndex = 50;
            buttonShowDetail.Text = "商品库存批次&B";
            buttonShowDetail.Visible = false;
            buttonShowDetail.MouseLeave += buttonShowDetail_MouseLeave;
            buttonShowDetail.Click += buttonShowDetail_Click;
            buttonShowDetail.MouseMove += buttonShowDetail_MouseMove;
            buttonShowDetail.MouseHover += buttonShowDetail_MouseHover;
            // 
            // labelKeyWord
            // 
            labelKeyWord.Location = new Point(7, 41);
            labelKeyWord.Name = "labelKeyWord";
            labelKeyWord.Size = new Size(65, 23);
            labelKeyWord.TabIndex = 71;
            labelKeyWord.Text = "关键字";
            labelKeyWord.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // buttonFind
            // 
            buttonFind.Enabled = false;
            buttonFind.Location = new Point(247, 41);
            buttonFind.Name = "buttonFind";
            buttonFind.Size = new Size(96, 23);
            buttonFind.TabIndex = 11;
            buttonFind.Text = "查找&F";
            buttonFind.Visible = false;
            buttonFind.MouseLeave += buttonFind_MouseLeave;
            buttonFind.Click += buttonFind_Click;
            buttonFind.MouseMove += buttonFind_MouseMove;
            buttonFind.MouseHover += buttonFind_MouseHover;
            // 
            // buttonClose
            // 
            buttonClose.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            buttonClose.DialogResult = DialogResult.Cancel;
            buttonClose.Location = new Point(868, 10);
            buttonClose.Name = "buttonClose";
            buttonClose.Size = new Size(88, 23);
            buttonClose.TabIndex = 90;
            buttonClose.Text = "关闭&Q";
            buttonClose.MouseLeave += buttonClose_MouseLeave;
            buttonClose.Click += buttonClose_Click;
            buttonClose.MouseMove += buttonClose_MouseMove;
            buttonClose.MouseHover += buttonClose_MouseHover;
            // 
            // comboBoxWarehouse
            // 
            comboBoxWarehouse.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBoxWarehouse.FormattingEnabled = true;
            comboBoxWarehouse.Location = new Point(76, 11);
            comboBoxWarehouse.Name = "comboBoxWarehouse";
            comboBoxWarehouse.Size = new Size(141, 20);
            comboBoxWarehouse.TabIndex = 10;
            comboBoxWarehouse.SelectedIndexChanged += comboBoxWarehouse_SelectedIndexChanged;
            // 
            // label3
            // 
            label3.Location = new Point(7, 10);
            label3.Name = "label3";
            label3.Size = new Size(65, 23);
            label3.TabIndex = 66;
            label3.Text = "店铺/仓库";
            label3.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // splitContainer
            // 
            splitContainer.Anchor =
                AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            splitContainer.Location = new Point(6, 39);
            splitContainer.Name = "splitContainer";
            // 
            // splitContainer.Panel1
            // 
            splitContainer.Panel1.Controls.Add(treeViewCategory);
            splitContainer.Panel1.Resize += splitContainer_Panel1_Resize;
            // 
            // splitContainer.Panel2
            // 
            splitContainer.Panel2.Controls.Add(labelTotalAmount);
            splitContainer.Panel2.Controls.Add(labelWhereTip);
            splitContainer.Panel2.Controls.Add(labelTotalMoney);
            splitContainer.Panel2.Controls.Add(dataGridViewMerchandiseList);
            splitContainer.Panel2.Resize += splitContainer_Panel2_Resize;
            splitContainer.Size = new Size(949, 520);
            splitContainer.SplitterDistance = 185;
            splitContainer.TabIndex = 13;
            splitContainer.Text = "splitContainer1";
            // 
            // treeViewCategory
            // 
            treeViewCategory.Dock = DockStyle.Fill;
            treeViewCategory.HideSelection = false;
            treeViewCategory.Location = new Point(0, 0);
            treeViewCategory.Name = "treeViewCategory";
            treeViewCategory.Size = new Size(185, 520);
            treeViewCategory.TabIndex = 0;
            treeViewCategory.AfterSelect += treeViewCategory_AfterSelect;
            // 
            // labelTotalAmount
            // 
            labelTotalAmount.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            labelTotalAmount.BorderStyle = BorderStyle.Fixed3D;
            labelTotalAmount.Location = new Point(276, 503);
            labelTotalAmount.Name = "labelTotalAmount";
            labelTotalAmount.Size = new Size(240, 15);
            labelTotalAmount.TabIndex = 111;
            labelTotalAmount.Text = "库存数量合计：";
            // 
            // labelWhereTip
            // 
            labelWhereTip.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            labelWhereTip.BorderStyle = BorderStyle.Fixed3D;
            labelWhereTip.Location = new Point(0, 503);
            labelWhereTip.Name = "labelWhereTip";
            labelWhereTip.Size = new Size(275, 15);
            labelWhereTip.TabIndex = 88;
            labelWhereTip.Text = "汇总范围：";
            // 
            // labelTotalMoney
            // 
            labelTotalMoney.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            labelTotalMoney.BorderStyle = BorderStyle.Fixed3D;
            labelTotalMoney.Location = new Point(517, 503);
            labelTotalMoney.Name = "labelTotalMoney";
            labelTotalMoney.Size = new Size(242, 15);
            labelTotalMoney.TabIndex = 87;
            labelTotalMoney.Text = "库存金额合计：";
            // 
            // dataGridViewMerchandiseList
            // 
            dataGridViewMerchandiseList.AllowUserToAddRows = false;
            dataGridViewMerchandiseList.AllowUserToDeleteRows = false;
            dataGridViewCellStyle1.BackColor = Color.FromArgb(240, 240, 240);
            dataGridViewCellStyle1.FormatProvider = new System.Globalization.CultureInfo("zh-CN");
            dataGridViewMerchandiseList.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            dataGridViewMerchandiseList.Anchor =
                AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            dataGridViewMerchandiseList.BackgroundColor = SystemColors.ActiveCaptionText;
            dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = SystemColors.Control;
            dataGridViewCellStyle2.Font = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point,
                134);
            dataGridViewCellStyle2.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle2.FormatProvider = new System.Globalization.CultureInfo("zh-CN");
            dataGridViewCellStyle2.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = DataGridViewTriState.True;
            dataGridViewMerchandiseList.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            dataGridViewMerchandiseList.ColumnHeadersHeightSizeMode =
                DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewMerchandiseList.Columns.AddRange(new DataGridViewColumn[] {商品名称, 计量单位, 库存数量, 金额余额, 商品内码});
            dataGridViewMerchandiseList.ContextMenuStrip = contextMenuStrip;
            dataGridViewMerchandiseList.Location = new Point(0, 0);
            dataGridViewMerchandiseList.Name = "dataGridViewMerchandiseList";
            dataGridViewMerchandiseList.ReadOnly = true;
            dataGridViewMerchandiseList.RowTemplate.Height = 23;
            dataGridViewMerchandiseList.ScrollBars = ScrollBars.Vertical;
            dataGridViewMerchandiseList.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dataGridViewMerchandiseList.Size = new Size(760, 499);
            dataGridViewMerchandiseList.TabIndex = 110;
            dataGridViewMerchandiseList.Text = "dataGridView2";
            dataGridViewMerchandiseList.MouseDown += dataGridViewMerchandiseList_MouseDown;
            dataGridViewMerchandiseList.CellDoubleClick += dataGridViewMerchandiseList_CellDoubleClick;
            dataGridViewMerchandiseList.Sorted += dataGridViewMerchandiseList_Sorted;
            dataGridViewMerchandiseList.ColumnWidthChanged += dataGridViewMerchandiseList_ColumnWidthChanged;
            dataGridViewMerchandiseList.Resize += dataGridViewMerchandiseList_Resize;
            // 
            // 商品名称
            // 
            商品名称.DataPropertyName = "商品名称";
            dataGridViewCellStyle3.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.FormatProvider = new System.Globalization.CultureInfo("zh-CN");
            商品名称.DefaultCellStyle = dataGridViewCellStyle3;
            商品名称.HeaderText = "商品";
            商品名称.Name = "商品名称";
            商品名称.ReadOnly = true;
            商品名称.Width = 200;
            // 
            // 计量单位
            // 
            计量单位.DataPropertyName = "计量单位";
            dataGridViewCellStyle4.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle4.FormatProvider = new System.Globalization.CultureInfo("zh-CN");
            计量单位.DefaultCellStyle = dataGridViewCellStyle4;
            计量单位.HeaderText = "单位";
            计量单位.Name = "计量单位";
            计量单位.ReadOnly = true;
            计量单位.Width = 50;
            // 
            // 库存数量
            // 
            库存数量.DataPropertyName = "数量余额";
            dataGridViewCellStyle5.Alignment = DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle5.Format = "0.######";
            dataGridViewCellStyle5.FormatProvider = new System.Globalization.CultureInfo("zh-CN");
            库存数量.DefaultCellStyle = dataGridViewCellStyle5;
            库存数量.HeaderText = "库存数量";
            库存数量.Name = "库存数量";
            库存数量.ReadOnly = true;
            // 
            // 金额余额
            // 
            金额余额.DataPropertyName = "金额余额";
            dataGridViewCellStyle6.Alignment = DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle6.Format = "0.00";
            dataGridViewCellStyle6.FormatProvider = new System.Globalization.CultureInfo("zh-CN");
            dataGridViewCellStyle6.NullValue = null;
            金额余额.DefaultCellStyle = dataGridViewCellStyle6;
            金额余额.HeaderText = "库存金额";
            金额余额.Name = "金额余额";
            金额余额.ReadOnly = true;
            // 
            // 商品内码
            // 
            商品内码.DataPropertyName = "商品内码";
            商品内码.HeaderText = "商品内码";
            商品内码.Name = "商品内码";
            商品内码.ReadOnly = true;
            商品内码.Visible = false;
            商品内码.Width = 5;
            // 
            // contextMenuStrip
            // 
            contextMenuStrip.Items.AddRange(new ToolStripItem[] {商品库存分布ToolStripMenuItem, 新增ToolStripMenuItem, 查看明细账ToolStripMenuItem});
            contextMenuStrip.Name = "contextMenuStrip";
            contextMenuStrip.Size = new Size(143, 70);
            // 
            // 商品库存分布ToolStripMenuItem
            // 
            商品库存分布ToolStripMenuItem.Name = "商品库存分布ToolStripMenuItem";
            商品库存分布ToolStripMenuItem.Size = new Size(142, 22);
            商品库存分布ToolStripMenuItem.Text = "商品库存分布";
            商品库存分布ToolStripMenuItem.Click += 商品库存分布ToolStripMenuItem_Click;
            // 
            // 新增ToolStripMenuItem
            // 
            新增ToolStripMenuItem.Name = "新增ToolStripMenuItem";
            新增ToolStripMenuItem.Size = new Size(142, 22);
            新增ToolStripMenuItem.Text = "商品库存批次";
            新增ToolStripMenuItem.Click += 新增ToolStripMenuItem_Click;
            // 
            // 查看明细账ToolStripMenuItem
            // 
            查看明细账ToolStripMenuItem.Name = "查看明细账ToolStripMenuItem";
            查看明细账ToolStripMenuItem.Size = new Size(142, 22);
            查看明细账ToolStripMenuItem.Text = "查看明细账";
            查看明细账ToolStripMenuItem.Click += 查看明细账ToolStripMenuItem_Click;
            // 
            // buttonHelp
            // 
            buttonHelp.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            buttonHelp.Location = new Point(774, 10);
            buttonHelp.Name = "buttonHelp";
            buttonHelp.Size = new Size(88, 23);
            buttonHelp.TabIndex = 80;
            buttonHelp.Text = "帮助&H";
            buttonHelp.MouseLeave += buttonHelp_MouseLeave;
            buttonHelp.Click += buttonHelp_Click;
            buttonHelp.MouseMove += buttonHelp_MouseMove;
            buttonHelp.MouseHover += buttonHelp_MouseHover;
            // 
            // labelKeyTip
            // 
            labelKeyTip.BackColor = SystemColors.Info;
            labelKeyTip.BorderStyle = BorderStyle.FixedSingle;
            labelKeyTip.Location = new Point(680, 10);
            labelKeyTip.Name = "labelKeyTip";
            labelKeyTip.Size = new Size(68, 16);
            labelKeyTip.TabIndex = 75;
            labelKeyTip.Text = "Ctrl+Z";
            labelKeyTip.TextAlign = ContentAlignment.MiddleCenter;
            labelKeyTip.Visible = false;
            // 
            // buttonOpenFinder
            // 
            buttonOpenFinder.Location = new Point(247, 10);
            buttonOpenFinder.Name = "buttonOpenFinder";
            buttonOpenFinder.Size = new Size(96, 23);
            buttonOpenFinder.TabIndex = 30;
            buttonOpenFinder.Text = "打开查找&O";
            buttonOpenFinder.MouseLeave += buttonOpenFinder_MouseLeave;
            buttonOpenFinder.Click += buttonOpenFinder_Click;
            buttonOpenFinder.MouseMove += buttonOpenFinder_MouseMove;
            buttonOpenFinder.MouseHover += buttonOpenFinder_MouseHover;
            // 
            // buttonStorageDistributing
            // 
            buttonStorageDistributing.Location = new Point(343, 10);
            buttonStorageDistributing.Name = "buttonStorageDistributing";
            buttonStorageDistributing.Size = new Size(96, 23);
            buttonStorageDistributing.TabIndex = 40;
            buttonStorageDistributing.Text = "商品库存分布&D";
            buttonStorageDistributing.MouseLeave += buttonStorageDistributing_MouseLeave;
            buttonStorageDistributing.Click += buttonStorageDistributing_Click;
            buttonStorageDistributing.MouseMove += buttonStorageDistributing_MouseMove;
            buttonStorageDistributing.MouseHover += buttonStorageDistributing_MouseHover;
            // 
            // buttonManagmentWarehouse
            // 
            buttonManagmentWarehouse.Font = new Font("宋体", 3.75F, FontStyle.Regular,
                GraphicsUnit.Point, 134);
            buttonManagmentWarehouse.Location = new Point(220, 11);
            buttonManagmentWarehouse.Name = "buttonManagmentWarehouse";
            buttonManagmentWarehouse.Size = new Size(21, 20);
            buttonManagmentWarehouse.TabIndex = 20;
            buttonManagmentWarehouse.Text = "...";
            buttonManagmentWarehouse.Click += buttonManagmentWarehouse_Click;
            // 
            // buttonRefresh
            // 
            buttonRefresh.Location = new Point(535, 10);
            buttonRefresh.Name = "buttonRefresh";
            buttonRefresh.Size = new Size(96, 23);
            buttonRefresh.TabIndex = 70;
            buttonRefresh.Text = "刷新&R";
            buttonRefresh.MouseLeave += buttonRefresh_MouseLeave;
            buttonRefresh.Click += buttonRefresh_Click;
            buttonRefresh.MouseMove += buttonRefresh_MouseMove;
            buttonRefresh.MouseHover += buttonRefresh_MouseHover;
            // 
            // buttonDetailBook
            // 
            buttonDetailBook.Location = new Point(439, 10);
            buttonDetailBook.Name = "buttonDetailBook";
            buttonDetailBook.Size = new Size(96, 23);
            buttonDetailBook.TabIndex = 60;
            buttonDetailBook.Text = "查看明细账&C";
            buttonDetailBook.MouseLeave += buttonDetailBook_MouseLeave;
            buttonDetailBook.Click += buttonDetailBook_Click;
            buttonDetailBook.MouseMove += buttonDetailBook_MouseMove;
            buttonDetailBook.MouseHover += buttonDetailBook_MouseHover;
            // 
            // FormMerchandiseStorage1
            // 
            AutoScaleDimensions = new SizeF(6F, 12F);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = buttonClose;
            ClientSize = new Size(960, 566);
            Controls.Add(labelKeyTip);
            Controls.Add(buttonManagmentWarehouse);
            Controls.Add(buttonDetailBook);
            Controls.Add(buttonStorageDistributing);
            Controls.Add(buttonRefresh);
            Controls.Add(buttonOpenFinder);
            Controls.Add(buttonHelp);
            Controls.Add(splitContainer);
            Controls.Add(comboBoxKeyWord);
            Controls.Add(labelKeyWord);
            Controls.Add(buttonFind);
            Controls.Add(buttonClose);
            Controls.Add(buttonShowDetail);
            Controls.Add(comboBoxWarehouse);
            Controls.Add(label3);
            Icon = ((Icon) (resources.GetObject("$this.Icon")));
            MinimumSize = new Size(930, 200);
            Name = "FormMerchandiseStorage1";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.Manual;
            Text = "商品库存";
            Resize += FormMerchandiseStorage1_Resize;
            Activated += FormMerchandiseStorage1_Activated;
            FormClosing += FormMerchandiseStorage1_FormClosing;
            Load += FormMerchandiseStorage1_Load;
            splitContainer.Panel1.ResumeLayout(false);
            splitContainer.Panel2.ResumeLayout(false);
            splitContainer.ResumeLayout(false);

            ((ISupportInitialize) dataGridViewMerchandiseList).EndInit();
            contextMenuStrip.ResumeLayout(false);
            ResumeLayout(false);
        }

        /// <summary>
        /// The keyword box is hidden and disabled until the finder is opened, and it holds the
        /// search history, newest first.
        /// </summary>
        private ComboBox comboBoxKeyWord;
        private Button buttonShowDetail;
        private Label labelKeyWord;
        private Button buttonFind;
        private Button buttonClose;

        private ComboBox comboBoxWarehouse;
        private Label label3;
        /// <summary>
        /// Panel1 holds the category tree and Panel2 the grid and footer labels. The finder
        /// collapses Panel1 and shifts the container down 30 pixels.
        /// </summary>
        private SplitContainer splitContainer;
        private DataGridView dataGridViewMerchandiseList;
        private Button buttonHelp;
        /// <summary>
        /// The single shared tip label that all button hover handlers move and fill with the
        /// button's Alt shortcut.
        /// </summary>
        private Label labelKeyTip;
        private Button buttonOpenFinder;
        private Button buttonStorageDistributing;
        private DataGridViewTextBoxColumn 商品名称;
        private DataGridViewTextBoxColumn 计量单位;
        private DataGridViewTextBoxColumn 库存数量;
        private DataGridViewTextBoxColumn 金额余额;
        /// <summary>
        /// Hidden column holding the goods ID, which the detail book and distribution actions read
        /// from the current row.
        /// </summary>
        private DataGridViewTextBoxColumn 商品内码;
        /// <summary>
        /// Items are ordered distribution, batch, detail book. The right-click handler addresses
        /// them by index 0 and 1, so reordering them changes which items it shows and hides.
        /// </summary>
        private ContextMenuStrip contextMenuStrip;
        private ToolStripMenuItem 新增ToolStripMenuItem;
        private ToolStripMenuItem 商品库存分布ToolStripMenuItem;
        private Button buttonManagmentWarehouse;
        private Button buttonRefresh;
        private Label labelWhereTip;
        private Label labelTotalMoney;
        private Button buttonDetailBook;
        private ToolStripMenuItem 查看明细账ToolStripMenuItem;

        /// <summary>
        /// Each node's Name holds a category code (the root holds the root name), and its Text
        /// holds the category name.
        /// </summary>
        private TreeView treeViewCategory;
        private Label labelTotalAmount;

        #endregion

        #endregion
    }
}
