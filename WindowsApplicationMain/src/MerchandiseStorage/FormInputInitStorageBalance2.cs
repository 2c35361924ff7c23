/*
 * Runs the stock initialisation screen for one store or warehouse. On the first activation it
 * loads warehouses, staff, merchandise and categories into the shared FormMain objects and builds
 * a category tree from prefix-nested category codes. When a warehouse name was passed in, it also
 * loads that warehouse's existing header row and detail rows and locks the header fields. Choosing
 * a tree node fills the grid through GetDisplayDS, which merges the active merchandise of that
 * category with the amounts in initDetailDS. Warehouse, date and staff must be saved first
 * (SaveInitBaseInfo). That sets operatingRow, the index every later add or delete uses to reach
 * the detail object in FormMain.InitStorageBalance.InitStorageBalanceDetail. Tree node colours
 * mark categories whose merchandise is fully initialised, and they are recomputed or propagated
 * upward after each save or delete.
 */
using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using ClassLibraryCommon;
using ClassLibraryOperation.MerchandiseStorage;
using ClassLibraryUserInfo;
using WindowsApplicationMain.StaffInfo;
using WindowsApplicationMain.WarehouseInfo;

namespace WindowsApplicationMain.MerchandiseStorage
{
    /// <summary>
    /// 初始化商品库存
    /// </summary>
    public partial class FormInputInitStorageBalance2 : Form
    {
        /// <summary>
        /// List form that opened this one. After the base info is saved it is told about the new
        /// warehouse (AddDS, SelectRow), and it renders the result report.
        /// </summary>
        private FormInitWarehouseStorageBalance parentWindow = null;
        /// <summary>
        /// Activated fires every time the form regains focus, including after each modal child
        /// closes. This flag makes the heavy loading in the Activated handler run only once.
        /// </summary>
        private bool firstActived = true;
        /// <summary>
        /// Empty means a new initialisation whose header must still be entered. A non-empty name
        /// means an existing header to display, with the header controls locked.
        /// </summary>
        private string currentWarehouse = "";
        /// <summary>
        /// Gates amount input, amount deletion and the report. It becomes true either when an
        /// existing header is loaded or after SaveInitBaseInfo succeeds.
        /// </summary>
        private bool baseInfoSaved = false;
        /// <summary>
        /// Row index of the current warehouse in InitStorageBalanceListDS.Tables[0], and the same
        /// index into InitStorageBalanceDetail. It stays -1 until GetRowNumber finds the warehouse.
        /// Every method that casts InitStorageBalanceDetail[operatingRow] relies on it having been
        /// set.
        /// </summary>
        private int operatingRow = -1;
        /// <summary>
        /// Private copy of the detail rows (merchandise id, price, amount) for the current
        /// warehouse. It is replaced with a fresh Copy() after every load, add or delete. Tree
        /// colouring and GetDisplayDS read it.
        /// </summary>
        public DataSet initDetailDS = new DataSet();
        /// <summary>
        /// Grid data source. It also serves as the schema template: GetDisplayDS clones it, so
        /// LoadBaseInfo must have primed it before any list is displayed.
        /// </summary>
        private DataSet displayDS = new DataSet();
        /// <summary>
        /// Set while ClassInterface.ResizeDataGridView runs, so the column-width changes it makes
        /// do not re-enter the resize from the ColumnWidthChanged handler.
        /// </summary>
        private bool Layoutting = false;
        /// <summary>
        /// Result slot for the recursive FindCategoryNode search. Callers reset it to null first,
        /// because the search stops descending as soon as it is non-null.
        /// </summary>
        private TreeNode foundCategoryNode = null;
        /// <summary>
        /// 保存当前行主键
        ///  说明：FormInputInitStorageBalance2 窗体是模态窗体，为了实现窗体关闭后再返回主键时，假
        ///        如当前记录不存在，表格焦点还依然停留在这个位置。假如当前记录在表格中不存在，焦点
        ///        一定会移动到表格的第一条记录上面，窗体没有任何办法知道此次循环时主键如何变化导致
        ///        的，所以不得不保存当前行主键。当窗体重新返回焦点时，表格会首先移动到保存的主键上，
        ///        然后再对是不是真地返回了需要的主键进行判断，假如返回的值和保存的主键不一致，程序
        ///        认为原来的主键已经不存在表中，则试图寻找主键下一行的主键。
        /// </summary>
        private string keyValue = "";
        /// <summary>
        /// Foreground colour that marks a fully initialised category. Colour checks compare
        /// ForeColor against this value by equality.
        /// </summary>
        public Color inittedColor = Color.Green;
        /// <summary>
        /// Default colour of categories that are not fully initialised. ClearNodeColor writes
        /// Color.Black directly, which equals this default.
        /// </summary>
        public Color uninittedColor = Color.Black;
        //变量用于保存当前光标的位置
        private int MouseX;
        private int MouseY;

        /// <summary>
        /// 初始化商品库存
        /// </summary>
        /// <param name="parentWindowHandle"></param>
        /// <param name="warehouse"></param>
        public FormInputInitStorageBalance2(FormInitWarehouseStorageBalance parentWindowHandle, string warehouse)
        {
            // Controls must exist before anything else touches them. The warehouse and parent are
            // only stored here; all loading waits until the first Activated.
            InitializeComponent();
            currentWarehouse = warehouse;
            this.parentWindow = parentWindowHandle;
        }

        private void FormInputInitStorageBalance2_Load(object sender, EventArgs e)
        {
            // Lets the form see key presses before the focused control does.
            this.KeyPreview = true;
            // Makes every grid column NotSortable, so clicking a header does not re-sort the list.
            // The display order stays the sorted-by-full-name order built in GetDisplayDS.
            for (int i = 0; i < this.dataGridViewMerchandiseList.Columns.Count; i++)
            {
                this.dataGridViewMerchandiseList.Columns[i].SortMode = DataGridViewColumnSortMode.NotSortable;
            }
        }

        /// <summary>
        /// One-time setup on first activation: size the grid, apply permissions, show a wait
        /// message, and disable the buttons. It then loads the base data and builds the tree. When
        /// a warehouse was given, it loads its header and detail, colours the tree and refreshes
        /// the grid. Finally it re-enables the buttons and moves focus. Each failure shows its
        /// accumulated message, and the remaining steps for that branch are skipped.
        /// </summary>
        private void FormInputInitStorageBalance2_Activated(object sender, EventArgs e)
        {
            if (firstActived)
            {
                string strErrorMessage = "";
                firstActived = false;
                Layoutting = true;
                // Layoutting is raised so that width changes made by the resize do not trigger a
                // second resize through ColumnWidthChanged.
                ClassInterface.ResizeDataGridView(ref dataGridViewMerchandiseList);
                Layoutting = false;
                if (!FormMain.currentSelectStaffPermission)
                {
                    buttonManagementStaff.Enabled = false;
                    comboBoxStaff.Enabled = false;
                }
                // Forces a repaint before the wait window appears and the blocking loads start, so
                // the form is not left half drawn.
                this.Refresh();
                ClassWaitMessage waitMessageForm = new ClassWaitMessage("正在装载数据，请稍候......");
                waitMessageForm.Show();
                if (!FormMain.currentStaffModifyDatePermission)
                {
                    dateTimePickerInitDate.Enabled = false;
                }
                // Buttons stay disabled while loading so that no click can reach an operation that
                // needs data not yet loaded.
                EnableButtons(false);
                if (LoadBaseInfo(ref strErrorMessage))
                {
                    // Setting SelectedNode inside FillCategoryTree raises AfterSelect, which
                    // already fills the grid, but at that point initDetailDS is still empty, so no
                    // amounts appear yet.
                    FillCategoryTree();
                    if (currentWarehouse != "")
                    {
                        //显示需要初始化的商品库存初始化表
                        if (ShowInitStorageBalance(currentWarehouse, ref strErrorMessage))
                        {
                            baseInfoSaved = true;
                            // The detail must be loaded before colouring and before the second
                            // grid refresh, because both read initDetailDS.
                            if (RefreshInitDetail(ref strErrorMessage))
                            {
                                InitTreeNodesColor();
                                // FillCategoryTree always assigns SelectedNode, either the first
                                // category or the root, so SelectedNode is non-null here. The
                                // refresh now shows the loaded amounts.
                                string categoryCode = treeViewCategory.SelectedNode.Name;
                                RefreshMerchandiseList(categoryCode);
                            }
                            else
                            {
                                MessageBox.Show(this, strErrorMessage, "装载初始化信息失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            }
                        }
                        else
                        {
                            MessageBox.Show(this, strErrorMessage, "装载初始化信息失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                    }
                }
                else
                {
                    MessageBox.Show(this, strErrorMessage, "装载数据失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                waitMessageForm.Hide();
                // The buttons are re-enabled even when loading failed. Operations that need saved
                // data check baseInfoSaved themselves.
                EnableButtons(true);
                //修改焦点
                if (currentWarehouse == "")
                {
                    comboBoxWarehouse.Focus();
                }
                else
                {
                    // An existing header cannot be edited, so warehouse, staff and date are locked
                    // and focus goes straight to the grid.
                    DisableBaseInfo();
                    dataGridViewMerchandiseList.Focus();
                }
            }
        }

        /// <summary>
        /// The parameter receives a tree node's Name, which is a category code or the root name.
        /// The root stands for every category and is passed on as "%". The filtered result is read
        /// back from MerchandiseListDSByFilter after the call.
        /// </summary>
        public void RefreshMerchandiseList(string categoryName)
        {
            if (categoryName == FormMain.merchandiseTreeRootNodeName)
            {
                categoryName = "%";
            }
            FormMain.MerchandiseInfo.GetMerchandiseListDSByCategory("是", categoryName);
            displayDS = GetDisplayDS(FormMain.MerchandiseInfo.MerchandiseListDSByFilter, initDetailDS);
            // Keeps only the five columns built for the grid, matched by DataPropertyName. Extra
            // columns in displayDS, such as 当前数量, are not shown.
            dataGridViewMerchandiseList.AutoGenerateColumns = false;
            // Rebinding to the new displayDS is what makes the grid pick up a freshly built table.
            // Methods that only rebuild displayDS without this line must patch grid cells
            // themselves.
            dataGridViewMerchandiseList.DataSource = displayDS;
            dataGridViewMerchandiseList.DataMember = displayDS.Tables[0].TableName;
            RefreshTipMessage();
        }

        /// <summary>
        /// Looks up the header row for the given warehouse and copies its date, warehouse and staff
        /// into the header controls. If no row matches, it returns false and appends a message,
        /// leaving operatingRow at -1.
        /// </summary>
        private bool ShowInitStorageBalance(string warehouse, ref string errorMessage)
        {
            bool blnReturn = false;
            operatingRow = GetRowNumber(warehouse);
            comboBoxWarehouse.Text = warehouse;
            if (operatingRow >= 0)
            {
                // The stored date is read as text and parsed with Convert.ToDateTime, so it
                // depends on the current culture's date parsing.
                dateTimePickerInitDate.Value = Convert.ToDateTime(FormMain.InitStorageBalance.InitStorageBalanceListDS.Tables[0].Rows[operatingRow]["初始化日期"].ToString());
                string strWarehouseName = FormMain.InitStorageBalance.InitStorageBalanceListDS.Tables[0].Rows[operatingRow]["仓库"].ToString();
                // The warehouse text is set again from the stored row, so the combo shows the
                // stored spelling rather than the name passed in.
                ClassLibraryCommon.ClassData.SetText(ref comboBoxWarehouse, strWarehouseName);
                string strStaffName = FormMain.InitStorageBalance.InitStorageBalanceListDS.Tables[0].Rows[operatingRow]["经手人"].ToString();
                ClassLibraryCommon.ClassData.SetText(ref comboBoxStaff, strStaffName);
                blnReturn = true;
            }
            else
            {
                errorMessage = errorMessage + "不能装载指定的商品库存初始化表。";
            }
            return blnReturn;
        }

        /// <summary>
        /// Returns the index of the first header row whose 仓库 equals the name after trimming and
        /// upper-casing both sides, or -1 if none does. For example, " Shop1 " matches "SHOP1".
        /// </summary>
        private int GetRowNumber(string WarehouseName)
        {
            int intReturn = -1;
            for (int rowIndex = 0; rowIndex < FormMain.InitStorageBalance.InitStorageBalanceListDS.Tables[0].Rows.Count; rowIndex++)
            {
                if (WarehouseName.Trim().ToUpper() == FormMain.InitStorageBalance.InitStorageBalanceListDS.Tables[0].Rows[rowIndex]["仓库"].ToString().Trim().ToUpper())
                {
                    intReturn = rowIndex;
                    break;
                }
            }
            return intReturn;
        }

        /// <summary>
        /// 在显示商品库存初始化表的信息后，设置相应的显示控件
        /// </summary>
        private void DisableBaseInfo()
        {
            // Called once a header exists, because the warehouse, staff and date of a saved header
            // can no longer change.
            comboBoxWarehouse.Enabled = false; //显示店铺/仓库名称
            buttonManagmentWarehouse.Enabled = false;
            comboBoxStaff.Enabled = false;    //显示经手人
            buttonManagementStaff.Enabled = false;
            dateTimePickerInitDate.Enabled = false; // 显示入库日期
        }

        /// <summary>
        /// 设置日期选择和各个按钮的可用状态
        /// </summary>
        private void EnableButtons(bool state)
        {
            // The date picker and the staff button are only switched when the user has the
            // matching permission. Without it they keep the disabled state set in the Activated
            // handler.
            if (FormMain.currentStaffModifyDatePermission)
            {
                dateTimePickerInitDate.Enabled = state;
            }
            if (FormMain.currentSelectStaffPermission)
            {
                buttonManagementStaff.Enabled = state;
            }
            buttonManagmentWarehouse.Enabled = state;
            buttonClearAmount.Enabled = state;
            buttonCountAmount.Enabled = state;
            buttonInitMerchandise.Enabled = state;
            buttonInputAmount.Enabled = state;
            // buttonPrintList and buttonCountAmount are also Visible = false, so enabling them
            // here does not display them.
            buttonPrintList.Enabled = state;
            buttonQuit.Enabled = state;
            buttonShowReport.Enabled = state;
        }

        /// <summary>
        /// 装载商品类别列表
        /// </summary>
        private void FillCategoryTree()
        {
            // Rebuilds the tree with one root node, named and labelled with the shared root name,
            // then inserts each category row in table order by code prefix. Parents must appear
            // before their sub-categories in CategoryListDS; a child code read before its parent
            // would be placed beside it instead of beneath it.
            treeViewCategory.Nodes.Clear();
            TreeNode rootNode = new TreeNode();
            rootNode.Name = FormMain.merchandiseTreeRootNodeName;
            rootNode.Text = FormMain.merchandiseTreeRootNodeName;
            treeViewCategory.Nodes.Add(rootNode);
            for (int rowIndex = 0; rowIndex < FormMain.MerchandiseInfo.CategoryListDS.Tables[0].Rows.Count; rowIndex++)
            {
                string strCategoryName = FormMain.MerchandiseInfo.CategoryListDS.Tables[0].Rows[rowIndex]["商品类别"].ToString();
                string strCategoryCode = FormMain.MerchandiseInfo.CategoryListDS.Tables[0].Rows[rowIndex]["类别编号"].ToString();
                InsertIntoMerchandiseTree(rootNode, strCategoryName, strCategoryCode);
            }
            // Selecting the first child, or the root when there are no categories, raises
            // AfterSelect and so loads that category into the grid.
            treeViewCategory.Nodes[0].Expand();
            //选择显示第一个非根节点
            if (treeViewCategory.Nodes[0].Nodes.Count > 0)
            {
                treeViewCategory.SelectedNode = treeViewCategory.Nodes[0].Nodes[0];
            }
            else
            {
                treeViewCategory.SelectedNode = treeViewCategory.Nodes[0];
            }
        }

        /// <summary>
        /// Walks down from parentNode to the first child whose code is a prefix of categoryCode and
        /// inserts the new node below the deepest such match. For example, with codes "01", "0101",
        /// "02" in that order: "01" goes under the root; "0101" starts with "01", so it recurses
        /// into "01" and is added there; "02" matches no child and is added under the root.
        /// </summary>
        private void InsertIntoMerchandiseTree(TreeNode parentNode, string categoryName, string categoryCode)
        {
            // 插入第一个子节点
            if (parentNode.Text == FormMain.merchandiseTreeRootNodeName && parentNode.Nodes.Count == 0)
            {
                TreeNode newnode = new TreeNode();
                newnode.Name = categoryCode;
                newnode.Text = categoryName;
                parentNode.Nodes.Add(newnode);
            }
            else
            {
                bool blnSubNodeFind = false;
                string nodeCategoryCode;
                foreach (TreeNode subnode in parentNode.Nodes)
                {
                    nodeCategoryCode = subnode.Name;
                    // IndexOf(...) == 0 means the child's code is a prefix of categoryCode. The
                    // first matching child in order wins, and the loop breaks after recursing.
                    if (categoryCode.IndexOf(nodeCategoryCode) == 0)
                    {
                        blnSubNodeFind = true;
                        InsertIntoMerchandiseTree(subnode, categoryName, categoryCode);
                        break;
                    }
                }
                if (!blnSubNodeFind) //没有找到与给定的categoryCode关联的树节点，需要增加一个树节点
                {
                    TreeNode newnode = new TreeNode();
                    newnode.Name = categoryCode;
                    newnode.Text = categoryName;
                    parentNode.Nodes.Add(newnode);
                }
            }
        }

        /// <summary>
        /// 装载员工列表
        /// </summary>
        /// <returns>装载成功返回true，装载失败返回false</returns>
        private bool LoadStaffList(ref string errorMessage)
        {
            bool blnReturn = false;
            if (FormMain.Staff.Load(ref errorMessage))
            {
                FormMain.Staff.FillComboBox(ref this.comboBoxStaff, 1);
                ClassUserInfo ui = new ClassUserInfo(FormMain.SystemParameter.UserInfoString);
                this.comboBoxStaff.Text = ui.StaffName;
                blnReturn = true;
            }
            else
            {
                errorMessage = errorMessage + "错误代码：0712051829。装载员工信息列表失败。\n";
                MessageBox.Show(this, errorMessage, "装载员工信息列表失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            return blnReturn;
        }

        /// <summary>
        /// 装载仓库列表
        /// </summary>
        /// <returns>装载成功返回true，装载失败返回false</returns>
        private bool LoadWarehouseList(ref string errorMessage)
        {
            bool blnReturn = false;
            if (FormMain.Warehouse.Load(ref errorMessage))
            {
                FormMain.Warehouse.FillComboBox(ref comboBoxWarehouse);
                if (this.comboBoxWarehouse.Items.Count == 2)
                {
                    this.comboBoxWarehouse.SelectedIndex = 1;
                }
                else if (this.comboBoxWarehouse.Items.Count > 0)
                {
                    this.comboBoxWarehouse.SelectedIndex = 0;
                }
                blnReturn = true;
            }
            else
            {
                errorMessage = errorMessage + "错误代码：0712051830。装载店铺/仓库信息列表失败。\n";
            }
            return blnReturn;
        }

        /// <summary>
        /// 装载基础数据
        /// </summary>
        /// <param name="errorMessage"></param>
        /// <returns></returns>
        private bool LoadBaseInfo(ref string errorMessage)
        {
            bool blnReturn = true;
            // 装载店铺/仓库
            blnReturn = LoadWarehouseList(ref errorMessage);
            // 装载经手人信息列表
            if (blnReturn)
            {
                blnReturn = LoadStaffList(ref errorMessage);
            }
            if (blnReturn)
            {
                blnReturn = FormMain.MerchandiseInfo.MerchandiseListLoad("是", ref errorMessage);
            }
            if (blnReturn)
            {
                blnReturn = FormMain.MerchandiseInfo.CategoryListLoad(ref errorMessage);
            }
            if (blnReturn)
            {
                displayDS = FormMain.InitStorageBalance.LoadInitDetail("", ref errorMessage);
                // Failure of LoadInitDetail is detected only by a changed errorMessage. This
                // relies on the message arriving empty, as it does from the Activated handler.
                if (errorMessage == "")
                {
                    int columnCount = displayDS.Tables[0].Columns.Count;
                    if (columnCount > 0)
                    {
                        // The extra 当前数量 column is added only when the last column is not already
                        // named that, so running this more than once does not append it again.
                        if (displayDS.Tables[0].Columns[columnCount - 1].ColumnName != "当前数量")
                        {
                            DataColumn newColumn = new DataColumn("当前数量", System.Type.GetType("System.Decimal"));
                            displayDS.Tables[0].Columns.Add(newColumn);
                        }
                    }
                }
                else
                {
                    blnReturn = false;
                }
            }
            return blnReturn;
        }

        /// <summary>
        /// 刷新分类树节点颜色
        /// </summary>
        private void InitTreeNodesColor()
        {
            SetNodeInitColor(treeViewCategory.Nodes[0]);
        }

        /// <summary>
        /// Post-order: children are coloured first, so a parent's test sees their final colours. A
        /// node with children turns initialised only when every child is initialised or has no
        /// merchandise under its code prefix, and every merchandise filed exactly under the node's
        /// own code is in initDetailDS. A leaf turns initialised when there is no merchandise under
        /// its prefix or all merchandise filed exactly under its code is initialised.
        /// </summary>
        private void SetNodeInitColor(TreeNode currentNode)
        {
            if (currentNode.Nodes.Count > 0)
            {
                foreach (TreeNode subNode in currentNode.Nodes)
                {
                    SetNodeInitColor(subNode);
                }
                // 查找所有子节点
                bool blnSetColor = true;
                foreach (TreeNode subNode in currentNode.Nodes)
                {
                    if ((subNode.ForeColor != inittedColor) && ExistMerchandise(subNode.Name))
                    {
                        blnSetColor = false;
                        break;
                    }
                }
                // For the root, whose Name is the tree root name, this looks for merchandise whose
                // category literally equals that name.
                if (blnSetColor && !AllMerchandiseInittedInCategory(currentNode.Name))
                {
                    blnSetColor = false;
                }
                if (blnSetColor)
                {
                    // SetNodeColor also walks upward, so a parent may be coloured here before its
                    // own turn in the recursion. The later visit simply recolours it.
                    SetNodeColor(currentNode, inittedColor);
                }
            }
            else
            {
                bool blnSetColor = true;
                if (ExistMerchandise(currentNode.Name))
                {
                    if (!AllMerchandiseInittedInCategory(currentNode.Name))
                    {
                        blnSetColor = false;
                    }
                }
                if (blnSetColor)
                {
                    SetNodeColor(currentNode, inittedColor);
                }
            }
        }

        /// <summary>
        /// 将符合指定条件的商品转换到初始化商品信息集合中
        /// </summary>
        /// <param name="merchandiseRows"></param>
        /// <returns></returns>
        private DataSet GetInitListDS(DataRow[] merchandiseRows)
        {
            DataSet newDS = new DataSet();
            newDS.Tables.Add();
            DataColumn categoryCodeColumn = new DataColumn("类别编号", System.Type.GetType("System.String"));
            DataColumn categoryNameAllColumn = new DataColumn("分类全称", System.Type.GetType("System.String"));
            DataColumn merchandiseIDColumn = new DataColumn("商品内码", System.Type.GetType("System.String"));
            DataColumn merchandiseNameColumn = new DataColumn("商品名称", System.Type.GetType("System.String"));
            DataColumn unitNameColumn = new DataColumn("计量单位", System.Type.GetType("System.String"));
            DataColumn PriceColumn = new DataColumn("单价", System.Type.GetType("System.Decimal"));
            DataColumn CurrentAmountColumn = new DataColumn("当前数量", System.Type.GetType("System.Decimal"));
            DataColumn AmountColumn = new DataColumn("数量", System.Type.GetType("System.Decimal"));
            newDS.Tables[0].Columns.Add(categoryCodeColumn);
            newDS.Tables[0].Columns.Add(categoryNameAllColumn);
            newDS.Tables[0].Columns.Add(merchandiseIDColumn);
            newDS.Tables[0].Columns.Add(merchandiseNameColumn);
            newDS.Tables[0].Columns.Add(unitNameColumn);
            newDS.Tables[0].Columns.Add(PriceColumn);
            newDS.Tables[0].Columns.Add(CurrentAmountColumn);
            string strMerchandiseID;
            string strCategoryCode;
            DataRow newRow;
            for (int i = 0; i < merchandiseRows.Length; i++)
            {
                strMerchandiseID = merchandiseRows[i]["商品内码"].ToString();
                strCategoryCode = merchandiseRows[i]["商品类别"].ToString();
                newRow = newDS.Tables[0].NewRow();
                newRow["类别编号"] = strCategoryCode;
                newRow["分类全称"] = FormMain.MerchandiseInfo.GetCategoryFullName(strCategoryCode);
                newRow["商品内码"] = strMerchandiseID;
                newRow["商品名称"] = FormMain.MerchandiseInfo.GetMerchandiseShowName(strMerchandiseID);
                newDS.Tables[0].Rows.Add(newRow);
            }
            return newDS;
        }

        /// <summary>
        /// Finds the node with this category code anywhere in the tree and marks it initialised,
        /// letting SetNodeColor propagate upward. An unknown code changes nothing.
        /// </summary>
        private void SetNodeColor(string categoryCode)
        {
            foundCategoryNode = null;
            FindCategoryNode(treeViewCategory.Nodes[0], categoryCode);
            if (foundCategoryNode != null)
            {
                SetNodeColor(foundCategoryNode, inittedColor);
            }
        }

        /// <summary>
        /// 设置一个节点的颜色。
        /// 说明：节点的初始化颜色为uninittedColor，但是如果其子分类的颜色全部为initColor或者
        ///       其子分类没有商品，则此节点也应该设置为initColor颜色，设置为initColor后其父节
        ///       点递归地执行此准则。
        /// </summary>
        /// <param name="currentNode">当前分类节点</param>
        private void SetNodeColor(TreeNode currentNode, Color setColor)
        {
            currentNode.ForeColor = setColor;
            if (currentNode.Parent != null)
            {
                bool blnSetColor = true;
                foreach (TreeNode peerNode in currentNode.Parent.Nodes)
                {
                    if ((peerNode.ForeColor != setColor) && ExistMerchandise(peerNode.Name))
                    {
                        blnSetColor = false;
                        break;
                    }
                }
                string parentNodeCode = currentNode.Parent.Name;
                // This check always tests initialisation through initDetailDS, whatever colour is
                // being set.
                if (!AllMerchandiseInittedInCategory(parentNodeCode))
                {
                    blnSetColor = false;
                }
                if (blnSetColor)
                {
                    SetNodeColor(currentNode.Parent, setColor);
                }
            }
        }
        /// <summary>
        /// 检查此类别中的所有商品是不是都已经初始化了
        /// </summary>
        /// <param name="categoryCode">类别编号</param>
        /// <returns></returns>
        private bool AllMerchandiseInittedInCategory(string categoryCode)
        {
            bool blnAllMerchandiseInitted = true;
            // 在商品基础数据集中查找
            string strFilter = "商品类别='" + categoryCode + "'";
            DataRow[] foundRows = FormMain.MerchandiseInfo.MerchandiseListDS.Tables[0].Select(strFilter);
            string merchandiseID;
            foreach (DataRow rowMerchandise in foundRows)
            {
                merchandiseID = rowMerchandise["商品内码"].ToString();
                if (!ExistInDS(merchandiseID, this.initDetailDS))
                {
                    blnAllMerchandiseInitted = false;
                    break;
                }
            }
            return blnAllMerchandiseInitted;
        }

        /// <summary>
        /// Linear scan comparing ids as exact, case-sensitive strings. Callers loop over
        /// merchandise, so the cost grows with merchandise count times detail row count.
        /// </summary>
        private bool ExistInDS(string merchandiseID, DataSet initDetailDS)
        {
            bool blnReturn = false;
            string detailMerchandiseID;
            for (int i = 0; i < initDetailDS.Tables[0].Rows.Count; i++)
            {
                detailMerchandiseID = initDetailDS.Tables[0].Rows[i]["商品内码"].ToString();
                if (merchandiseID == detailMerchandiseID)
                {
                    blnReturn = true;
                    break;
                }
            }
            return blnReturn;
        }

        /// <summary>
        /// Turns the node with this code and all its ancestors back to black. Once any merchandise
        /// below a category is uninitialised, that category and every category above it no longer
        /// qualify as complete.
        /// </summary>
        private void ClearNodeColor(string categoryCode)
        {
            foundCategoryNode = null;
            FindCategoryNode(treeViewCategory.Nodes[0], categoryCode);
            if (foundCategoryNode != null)
            {
                ClearNodeColor(foundCategoryNode);
            }
        }

        private void ClearNodeColor(TreeNode currentNode)
        {
            currentNode.ForeColor = Color.Black;
            if (currentNode.Parent != null)
            {
                ClearNodeColor(currentNode.Parent);
            }
        }
        /// <summary>
        /// Depth-first, pre-order search from parentNode. Once foundCategoryNode is set, the
        /// remaining calls return immediately, so the first match in tree order is kept.
        /// </summary>
        private void FindCategoryNode(TreeNode parentNode, string categoryCode)
        {
            if (foundCategoryNode == null)
            {
                if (parentNode.Name == categoryCode)
                {
                    foundCategoryNode = parentNode;
                }
                else
                {
                    foreach (TreeNode subNode in parentNode.Nodes)
                    {
                        FindCategoryNode(subNode, categoryCode);
                    }
                }
            }
        }

        /// <summary>
        /// Prefix match with LIKE 'code%'. It answers whether the category or any sub-category
        /// holds merchandise. For example, "01" matches merchandise filed under "01", "0101" or
        /// "0199".
        /// </summary>
        private bool ExistMerchandise(string cateogryCode)
        {
            bool blnReturn = false;
            string strFilter = "商品类别 like '" + cateogryCode + "%'";
            DataRow[] foundRows = FormMain.MerchandiseInfo.MerchandiseListDS.Tables[0].Select(strFilter);
            if (foundRows.Length > 0)
            {
                blnReturn = true;
            }
            return blnReturn;
        }

        public bool MerchandiseChecked(string merchandiseID)
        {
            // Uses operatingRow to reach the current warehouse's detail object, so it is only
            // meaningful after a header has been loaded or saved.
            ClassInitStorageBalanceDetail currentInitStorageBalance = (ClassInitStorageBalanceDetail)FormMain.InitStorageBalance.InitStorageBalanceDetail[operatingRow];
            bool blnReturn = currentInitStorageBalance.MerchandiseInDetailList(merchandiseID);
            return blnReturn;
        }

        /// <summary>
        /// Deletes one merchandise's initial amount through the detail object, then refreshes
        /// initDetailDS and rebuilds displayDS. The grid is still bound to the previous displayDS
        /// object (only RefreshMerchandiseList rebinds it), so the visible row is updated by
        /// blanking its price and amount cells directly.
        /// </summary>
        public bool DeleteInitMerchandise(string merchandiseID, ref string errorMessage)
        {
            bool blnReturn = false;
            ClassInitStorageBalanceDetail currentInitStorageBalance = (ClassInitStorageBalanceDetail)FormMain.InitStorageBalance.InitStorageBalanceDetail[operatingRow];
            string merchandiseName = FormMain.MerchandiseInfo.GetMerchandiseShowName(merchandiseID);
            if (currentInitStorageBalance.Delete(merchandiseID, merchandiseName, ref errorMessage))
            {
                initDetailDS = currentInitStorageBalance.InitStorageBalanceDetailListDS.Copy();
                displayDS = GetDisplayDS(FormMain.MerchandiseInfo.MerchandiseListDSByFilter, initDetailDS);
                int selectedRowIndex;
                for (selectedRowIndex = 0; selectedRowIndex < this.dataGridViewMerchandiseList.RowCount; selectedRowIndex++)
                {
                    // The first grid row with the matching id is cleared. If the merchandise is
                    // not in the current category, no row changes.
                    string strMerchandiseID = this.dataGridViewMerchandiseList["商品内码", selectedRowIndex].Value.ToString();
                    if (merchandiseID == strMerchandiseID)
                    {
                        this.dataGridViewMerchandiseList["单价", selectedRowIndex].Value = DBNull.Value;
                        this.dataGridViewMerchandiseList["数量", selectedRowIndex].Value = DBNull.Value;
                        break;
                    }
                }
                blnReturn = true;
            }
            else
            {
                errorMessage = errorMessage + "错误代码：0712071619。清除商品初始化信息失败。\n";
            }
            return blnReturn;
        }

        /// <summary>
        /// Deletes the initial amount of each selected row that has one. Rows whose amount cell is
        /// DBNull are skipped as already uninitialised. On the first failed delete the loop stops,
        /// earlier deletions stay in effect, and initDetailDS/displayDS are refreshed only when
        /// every deletion succeeded. With no rows selected it returns true and does nothing.
        /// </summary>
        public bool DeleteInitMerchandises(ref string errorMessage)
        {
            bool blnReturn = true;
            if (dataGridViewMerchandiseList.SelectedRows.Count > 0)
            {
                ClassInitStorageBalanceDetail currentDetail = (ClassInitStorageBalanceDetail)FormMain.InitStorageBalance.InitStorageBalanceDetail[operatingRow];
                string merchandiseID = "";
                int selectedRowIndex;
                for (int i = 0; i < this.dataGridViewMerchandiseList.SelectedRows.Count; i++)
                {
                    selectedRowIndex = this.dataGridViewMerchandiseList.SelectedRows[i].Index;
                    if (this.dataGridViewMerchandiseList["数量", selectedRowIndex].Value != DBNull.Value)
                    {
                        merchandiseID = this.dataGridViewMerchandiseList["商品内码", selectedRowIndex].Value.ToString();
                        string merchandiseName = FormMain.MerchandiseInfo.GetMerchandiseShowName(merchandiseID);
                        if (currentDetail.Delete(merchandiseID, merchandiseName, ref errorMessage))
                        {
                            this.dataGridViewMerchandiseList["单价", selectedRowIndex].Value = DBNull.Value;
                            this.dataGridViewMerchandiseList["数量", selectedRowIndex].Value = DBNull.Value;
                        }
                        else
                        {
                            blnReturn = false;
                            errorMessage = errorMessage + "错误代码：0712081015。清除商品初始化信息失败。\n";
                            break;
                        }
                    }
                }
                if (blnReturn)
                {
                    initDetailDS = currentDetail.InitStorageBalanceDetailListDS.Copy();
                    displayDS = GetDisplayDS(FormMain.MerchandiseInfo.MerchandiseListDSByFilter, initDetailDS);
                }
            }
            return blnReturn;
        }

        /// <summary>
        /// 生成带有商品初始化信息的用于显示的DataSet
        /// </summary>
        /// <param name="merchandiseListDS">商品信息基础数据表</param>
        /// <param name="initDetailDS">商品库存初始化明细表</param>
        /// <returns>带有商品初始化信息的用于显示的DataSet</returns>
        private DataSet GetDisplayDS(DataSet merchandiseListDS, DataSet initDetailDS)
        {
            DataSet newDS = new DataSet();
            newDS = displayDS.Clone();
            if (merchandiseListDS.Tables.Count > 0)
            {
                int merchandiseCount = merchandiseListDS.Tables[0].Rows.Count;
                if (merchandiseCount > 0)
                {
                    // The 商品全称 column is added to the caller's table the first time and filled
                    // with display names. The check on the last column name prevents adding it
                    // again on later calls.
                    if (merchandiseListDS.Tables[0].Columns[merchandiseListDS.Tables[0].Columns.Count - 1].ColumnName != "商品全称")
                    {
                        DataColumn merchandiseNameAll = new DataColumn("商品全称", System.Type.GetType("System.String"));
                        merchandiseListDS.Tables[0].Columns.Add(merchandiseNameAll);
                        for (int rowIndex = 0; rowIndex < merchandiseCount; rowIndex++)
                        {
                            string merchandiseID = merchandiseListDS.Tables[0].Rows[rowIndex]["商品内码"].ToString();
                            merchandiseListDS.Tables[0].Rows[rowIndex]["商品全称"] = FormMain.MerchandiseInfo.GetMerchandiseShowName(merchandiseID);
                        }
                    }
                    DataRow[] drMerchandise = merchandiseListDS.Tables[0].Select("是否正在经营='是'", "商品全称 ASC");
                    string merchandiseID1;
                    string unitName;
                    string fullName;
                    for (int i = 0; i < drMerchandise.Length; i++)
                    {
                        merchandiseID1 = drMerchandise[i]["商品内码"].ToString();
                        unitName = drMerchandise[i]["计量单位"].ToString();
                        fullName = drMerchandise[i]["商品全称"].ToString();
                        DataRow displayRow = newDS.Tables[0].NewRow();
                        displayRow["商品内码"] = merchandiseID1;
                        displayRow["商品名称"] = fullName;
                        displayRow["计量单位"] = unitName;
                        //查详细信息并赋值
                        if (initDetailDS.Tables.Count > 0)
                        {
                            string strFilter = "商品内码='" + merchandiseID1 + "'";
                            DataRow[] findRows = initDetailDS.Tables[0].Select(strFilter);
                            if (findRows.Length > 0)
                            {
                                displayRow["单价"] = findRows[0]["单价"];
                                displayRow["数量"] = findRows[0]["数量"];
                            }
                        }
                        newDS.Tables[0].Rows.Add(displayRow);
                    }
                }
            }
            return newDS;
        }

        private void treeViewCategory_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // Fires for user clicks and for programmatic SelectedNode changes, so code that
            // selects a node also reloads the grid.
            string categoryCode = e.Node.Name;
            RefreshMerchandiseList(categoryCode);
        }

        private void buttonInputAmount_Click(object sender, EventArgs e)
        {
            // true: the dialog receives the current row's merchandise id.
            InputAmount(true);
        }

        /// <summary>
        /// Saves the header on first use. It then requires a current cell and at most one selected
        /// row, and opens the amount dialog modally with this form, the warehouse, the current
        /// merchandise id (or "" when merchandiseSelected is false) and its unit. If the header
        /// save is declined or fails, nothing happens.
        /// </summary>
        private void InputAmount(bool merchandiseSelected)
        {
            if (!baseInfoSaved)
            {
                baseInfoSaved = SaveInitBaseInfo();
            }
            if (baseInfoSaved)
            {
                string merchandiseID;
                if (dataGridViewMerchandiseList.CurrentCell != null)
                {
                    if (dataGridViewMerchandiseList.SelectedRows.Count > 1)
                    {
                        MessageBox.Show(this, "请选择要输入初始化数量的商品。\n\n如果您想要连续输入多个商品的初始化数量，你不需要选中多个商品，只要选择开始输入的第一个商品即可，系统会按照顺序自动提示您逐个输入商品的初始化数量。", "操作无效", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }
                    int currentRow = dataGridViewMerchandiseList.CurrentCellAddress.Y;
                    // The unit is always taken from the current row, even when the id passed on is
                    // blanked below.
                    merchandiseID = dataGridViewMerchandiseList["商品内码", currentRow].Value.ToString();
                    string unitName = FormMain.MerchandiseInfo.GetMerchandiseUnit(merchandiseID);
                    string warehouse = this.comboBoxWarehouse.Text.Trim();
                    //判断是否是按商品输入的初始化数量，如果不是将merchandiseID置为空
                    if (!merchandiseSelected)
                    {
                        merchandiseID = "";
                    }
                    FormInputInitAmount2 formInputInitAmount = new FormInputInitAmount2(this, warehouse, merchandiseID, unitName);
                    formInputInitAmount.ShowDialog();
                }
                else
                {
                    MessageBox.Show(this, "请先选择需要输入初始化数量的商品。", "操作无效", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    this.dataGridViewMerchandiseList.Focus();
                }
            }
        }

        /// <summary>
        /// Validates the header, normalises the staff name, asks for confirmation because the
        /// header cannot be edited afterwards, and saves it. On success it informs the parent list,
        /// records the warehouse, sets baseInfoSaved and locks the header controls. Declining the
        /// confirmation returns false with no message.
        /// </summary>
        private bool SaveInitBaseInfo()
        {
            bool blnReturn = false;
            string strErrorMessage = "";
            if (CheckData(ref strErrorMessage))
            {
                string strWarehouse = comboBoxWarehouse.Text.Trim();
                if (strWarehouse == "- 请选择 -" || strWarehouse == "- 请输入或选择 -")
                {
                    strWarehouse = "";
                }
                DateTime dtInitDate = dateTimePickerInitDate.Value;
                string strStaff = comboBoxStaff.Text.Trim();
                if (strStaff == "" || strStaff == "- 请输入或选择 -" || strStaff == "- 请选择 -")
                {
                    // An empty or placeholder staff entry is stored as the literal default text on
                    // this line.
                    strStaff =" 未知经手人";
                }
                if (MessageBox.Show(this, "商品库存初始化表一旦保存并开始初始化就不能再修改店铺/仓库、日期和经手人了，请您确认您要初始化的店铺/仓库是“" + strWarehouse + "”。", "请确认", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    this.Refresh();
                    ClassWaitMessage waitMessageForm = new ClassWaitMessage("正在保存数据，请稍候......");
                    waitMessageForm.Show();
                    if (!FormMain.currentStaffModifyDatePermission)
                    {
                        // Users without date permission get the server's current time as the
                        // initialisation date instead of the picker's local value.
                        dateTimePickerInitDate.Value = FormMain.GetServerDateTime();
                        dtInitDate = dateTimePickerInitDate.Value;
                    }
                    if (SaveBaseInfo(strWarehouse, dtInitDate, strStaff, ref strErrorMessage))
                    {
                        // The parent list gets the new header and selects its row, so it matches
                        // what this form now shows.
                        this.parentWindow.AddDS(strWarehouse);
                        this.parentWindow.SelectRow(strWarehouse);
                        currentWarehouse = strWarehouse;
                        blnReturn = true;
                        this.baseInfoSaved = true;
                        DisableBaseInfo();
                        waitMessageForm.Hide();
                    }
                    else
                    {
                        waitMessageForm.Hide();
                        MessageBox.Show(this, strErrorMessage, "保存初始化基本信息失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
            }
            else
            {
                MessageBox.Show(this, strErrorMessage, "保存初始化基本信息失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            return blnReturn;
        }

        /// <summary>
        /// Collects every problem into one message. A placeholder warehouse adds a prompt, and any
        /// other warehouse must pass WarehouseNameDup, meaning it must not be initialised yet. The
        /// staff text must also pass ClassData.CheckStringLength with 20 for 经手人. Any collected
        /// text makes the result false and sets ErrorMessage to the heading plus the list.
        /// </summary>
        private bool CheckData(ref string ErrorMessage)
        {
            bool blnReturn = true;
            string strErrorMessage = "";
            //检查店铺/仓库
            string strWarehouse = comboBoxWarehouse.Text.Trim();
            if (strWarehouse == "- 请选择 -" || strWarehouse =="- 请输入或选择 -")
            {
                strErrorMessage = strErrorMessage + "请您选择需要初始化的店铺/仓库。\n";
            }
            else if (!WarehouseNameDup(strWarehouse, ref strErrorMessage))
            {
                // WarehouseNameDup appends its reason to strErrorMessage, so the later non-empty
                // test reports it too.
                blnReturn = false;
            }
            //检查经手人
            string strStaff = comboBoxStaff.Text.Trim();
            if (strStaff == "- 请输入或选择 -" || strStaff == "- 请选择 -")
            {
                strStaff = "";
            }
            ClassData.CheckStringLength(strStaff, 20, "经手人", ref strErrorMessage);
            if (strErrorMessage != "")
            {
                ErrorMessage = "请检查以下项目：\n" + strErrorMessage;
                blnReturn = false;
            }
            return blnReturn;
        }

        /// <summary>
        /// 检查店铺、仓库名称是否已经存在
        /// </summary>
        /// <param name="WarehouseName"></param>
        /// <param name="ErrorMessage"></param>
        /// <returns></returns>
        private bool WarehouseNameDup(string WarehouseName, ref string ErrorMessage)
        {
            bool blnReturn = false;
            if (WarehouseName != "")
            {
                bool blnWarehouseNameExist = FormMain.InitStorageBalance.WarehouseNameExist(WarehouseName, ref ErrorMessage);
                if (ErrorMessage == "")
                {
                    if (blnWarehouseNameExist)
                    {
                        ErrorMessage = ErrorMessage + "店铺/仓库 “" + WarehouseName + "” 的初始化信息已经存在，请重新选择一个需要初始化的店铺/仓库。";
                    }
                    else
                    {
                        blnReturn = true;
                    }
                }
            }
            else
            {
                ErrorMessage = ErrorMessage + "店铺/仓库不能为空，请选择需要初始化的店铺/仓库。";
            }
            return blnReturn;
        }

        /// <summary>
        /// Adds the header row. It then looks up operatingRow again by name, because the list now
        /// holds the new row, and loads its detail. The outcome of RefreshInitDetail does not
        /// change the return value; its message only accumulates in ErrorMessage.
        /// </summary>
        private bool SaveBaseInfo(string Warehouse, DateTime InitDate, string Staff, ref string ErrorMessage)
        {
            bool blnReturn = false;
            if (FormMain.InitStorageBalance.Add(Warehouse, InitDate, Staff, ref ErrorMessage))
            {
                blnReturn = true;
                operatingRow = GetRowNumber(Warehouse);
                RefreshInitDetail(ref ErrorMessage);
            }
            return blnReturn;
        }

        /// <summary>
        /// Loads the detail object at operatingRow and keeps a Copy() of its dataset. The form's
        /// initDetailDS is therefore unaffected by later changes inside the detail object until the
        /// next explicit refresh.
        /// </summary>
        private bool RefreshInitDetail(ref string ErrorMessage)
        {
            bool blnReturn = true;
            ClassInitStorageBalanceDetail currentInitStorageBalance = (ClassInitStorageBalanceDetail)FormMain.InitStorageBalance.InitStorageBalanceDetail[operatingRow];
            if (currentInitStorageBalance.Load(ref ErrorMessage))
            {
                initDetailDS = currentInitStorageBalance.InitStorageBalanceDetailListDS.Copy();
            }
            else
            {
                blnReturn = false;
            }
            return blnReturn;
        }

        /// <summary>
        /// 返回当前商品类别和商品信息的一下行的商品
        /// </summary>
        /// <returns>当前商品类别和商品信息的一下行的商品，如果下一行的商品不存在，则返回空字符串""</returns>
        public string GetNextMerchandise()
        {
            string merchandiseID = "";
            if (dataGridViewMerchandiseList.CurrentCell != null)
            {
                int currentRow = dataGridViewMerchandiseList.CurrentCellAddress.Y;
                currentRow++;
                if (currentRow < dataGridViewMerchandiseList.RowCount)
                {
                    merchandiseID = dataGridViewMerchandiseList["商品内码", currentRow].Value.ToString();
                    // Changing CurrentCell also fires CurrentCellChanged, which updates the
                    // status-bar position.
                    dataGridViewMerchandiseList.CurrentCell = dataGridViewMerchandiseList["商品名称", currentRow];
                }
            }
            return merchandiseID;
        }

        /// <summary>
        /// Depth-first search that selects the node whose Name equals the code. Selecting a
        /// different node raises AfterSelect and reloads the grid with that category. If the node
        /// is already selected, the grid keeps its current rows.
        /// </summary>
        private void SelectCategory(TreeNode parentNode, string categoryCode)
        {
            string strNodeCodec = parentNode.Name;
            if (strNodeCodec == categoryCode)
            {
                this.treeViewCategory.SelectedNode = parentNode;
            }
            else
            {
                foreach (TreeNode subNode in parentNode.Nodes)
                {
                    SelectCategory(subNode, categoryCode);
                }
            }
        }

        /// <summary>
        /// 选择内码为merchandiseID的行作为当前行，如果内码为merchandiseID的行在dataGridView中不存在，则不选择任何行
        /// </summary>
        /// <param name="merchandiseID"></param>
        public void SelectMerchandise(string merchandiseID)
        {
            string categoryCode = FormMain.MerchandiseInfo.GetMerchandiseCategoryCode(merchandiseID);
            SelectCategory(this.treeViewCategory.Nodes[0], categoryCode);
            if (this.dataGridViewMerchandiseList.RowCount > 0)
            {
                for (int rowIndex = 0; rowIndex < this.dataGridViewMerchandiseList.RowCount; rowIndex++)
                {
                    if (merchandiseID.ToUpper() == this.dataGridViewMerchandiseList["商品内码", rowIndex].Value.ToString().ToUpper())
                    {
                        this.dataGridViewMerchandiseList.CurrentCell = this.dataGridViewMerchandiseList["商品名称", rowIndex];
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// 保存一个商品的初始化信息
        /// 说明：初始化数量 = 当前数量 - 上期结存数量
        /// </summary>
        /// <param name="merchandiseID"></param>
        /// <param name="merchandiseName"></param>
        /// <param name="unitName"></param>
        /// <param name="price"></param>
        /// <param name="balanceOnAccount"></param>
        /// <param name="currentAmount"></param>
        /// <param name="errorMessage"></param>
        /// <returns></returns>
        public bool SaveInitDetail(string merchandiseID, string merchandiseName, string unitName, decimal price, decimal balanceOnAccount, decimal currentAmount, ref string errorMessage)
        {
            bool blnReturn = false;
            ClassInitStorageBalanceDetail currentInitStorageBalance = (ClassInitStorageBalanceDetail)FormMain.InitStorageBalance.InitStorageBalanceDetail[operatingRow];
            decimal initAmount = currentAmount - balanceOnAccount;
            if (currentInitStorageBalance.Add(merchandiseID, merchandiseName, unitName, price, initAmount, ref errorMessage))
            {
                this.initDetailDS = currentInitStorageBalance.InitStorageBalanceDetailListDS.Copy();
                this.displayDS = GetDisplayDS(FormMain.MerchandiseInfo.MerchandiseListDSByFilter, this.initDetailDS);
                int selectedRowIndex;
                for (selectedRowIndex = 0; selectedRowIndex < this.dataGridViewMerchandiseList.RowCount; selectedRowIndex++)
                {
                    string strMerchandiseID = this.dataGridViewMerchandiseList["商品内码", selectedRowIndex].Value.ToString();
                    if (merchandiseID == strMerchandiseID)
                    {
                        // The grid is still bound to the old displayDS, so the new price and
                        // amount are written straight into the cells of the matching row.
                        this.dataGridViewMerchandiseList["单价", selectedRowIndex].Value = price;
                        this.dataGridViewMerchandiseList["数量", selectedRowIndex].Value = initAmount;
                        break;
                    }
                }
                if (AllMerchandiseInitted())
                {
                    // Assumes the grid shows the selected tree node's category, which holds
                    // because only AfterSelect refills it through the tree.
                    SetNodeColor(this.treeViewCategory.SelectedNode, inittedColor);
                }
                blnReturn = true;
            }
            else
            {
                errorMessage = errorMessage + "错误代码：0712062119。保存商品初始化信息失败。\n";
            }
            return blnReturn;
        }

        /// <summary>
        /// True when every grid row has an amount and every direct sub-category of the selected
        /// node is either coloured initialised or holds no merchandise under its prefix.
        /// </summary>
        private bool AllMerchandiseInitted()
        {
            bool blnReturn = true;
            for (int selectedRowIndex = 0; selectedRowIndex < this.dataGridViewMerchandiseList.RowCount; selectedRowIndex++)
            {
                if (this.dataGridViewMerchandiseList["数量", selectedRowIndex].Value == DBNull.Value)
                {
                    blnReturn = false;
                    break;
                }
            }
            if (blnReturn)
            {
                foreach (TreeNode subNode in this.treeViewCategory.SelectedNode.Nodes)
                {
                    if (subNode.ForeColor != inittedColor)
                    {
                        if (ExistMerchandise(subNode.Name))
                        {
                            blnReturn = false;
                            break;
                        }
                    }
                }
            }
            return blnReturn;
        }

        /// <summary>
        /// ChoosedWarehouseMode is reset to empty before the mode dialog so that, if it is still
        /// empty afterwards, no mode was chosen and nothing more happens. Otherwise the warehouse
        /// window opens in selection mode, the list is reloaded because it may have changed, and
        /// the warehouse chosen there is selected.
        /// </summary>
        private void buttonManagmentWarehouse_Click(object sender, EventArgs e)
        {
            FormMain.ChoosedWarehouseMode = "";
            FormChooseMode choose = new FormChooseMode();
            choose.ShowDialog(this);
            if (FormMain.ChoosedWarehouseMode != "")
            {
                FormWarehouseInfo Warehouse = new FormWarehouseInfo(FormMain.ChoosedWarehouseMode, "选择");
                Warehouse.MinimizeBox = false;
                Warehouse.WindowState = FormWindowState.Normal;
                Warehouse.StartPosition = FormStartPosition.CenterScreen;
                Warehouse.ShowDialog(this);
                string strErrorMessage = "";
                if (LoadWarehouseList(ref strErrorMessage))
                {
                    // Reloading first applies LoadWarehouseList's default selection. The chosen
                    // name then overrides it only if it is found in the list.
                    ShowWarehouseInList(FormMain.ChoosedWarehouseName);
                }
            }
        }

        /// <summary>
        /// Selects the first item whose text matches after trimming and upper-casing both sides.
        /// With no match the selection is left unchanged.
        /// </summary>
        private void ShowWarehouseInList(string WarehouseName)
        {
            for (int rowIndex = 0; rowIndex < this.comboBoxWarehouse.Items.Count; rowIndex++)
            {
                if (comboBoxWarehouse.Items[rowIndex].ToString().Trim().ToUpper() == WarehouseName.Trim().ToUpper())
                {
                    comboBoxWarehouse.SelectedIndex = rowIndex;
                    break;
                }
            }
        }

        private void buttonManagementStaff_Click(object sender, EventArgs e)
        {
            // The staff window opens only when the main menu's staff entry is enabled, which this
            // code uses as the permission check.
            if (FormMain.MenuStaffInfo.Enabled)
            {
                FormStaffInfo Staff = new FormStaffInfo("选择");
                Staff.MinimizeBox = false;
                Staff.WindowState = FormWindowState.Normal;
                Staff.StartPosition = FormStartPosition.CenterScreen;
                Staff.ShowDialog(this);
                string strErrorMessage = "";
                if (LoadStaffList(ref strErrorMessage))
                {
                    ShowStaffInList(FormMain.ChoosedStaffName);
                }
            }
            else
            {
                MessageBox.Show(this, "您没有使用员工基本信息管理功能的权限。", "权限不足", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        private void ShowStaffInList(string StaffName)
        {
            for (int rowIndex = 0; rowIndex < this.comboBoxStaff.Items.Count; rowIndex++)
            {
                if (comboBoxStaff.Items[rowIndex].ToString().Trim().ToUpper() == StaffName.Trim().ToUpper())
                {
                    comboBoxStaff.SelectedIndex = rowIndex;
                    break;
                }
            }
        }

        /// <summary>
        /// Requires a saved header and at least one selected row, and asks for confirmation. The
        /// prompt names the merchandise when one row is selected and gives a count otherwise. It
        /// then deletes the amounts and, on success, turns the current category and its ancestors
        /// back to uninitialised.
        /// </summary>
        private void buttonClearAmount_Click(object sender, EventArgs e)
        {
            if (baseInfoSaved)
            {
                // Counts every selected row, including ones without an amount, which
                // DeleteInitMerchandises skips.
                int noDeleteCount = this.dataGridViewMerchandiseList.SelectedRows.Count;
                if (noDeleteCount > 0)
                {
                    string strMessage = "删除商品初始化数量会将该商品此次输入的初始化数量删除，并将该商品设置为尚未初始化时的状态。\n\n";
                    if (noDeleteCount == 1)
                    {
                        int rowIndex = this.dataGridViewMerchandiseList.SelectedRows[0].Index;
                        string merchandiseID = this.dataGridViewMerchandiseList["商品内码", rowIndex].Value.ToString();
                        string merchandiseName = FormMain.MerchandiseInfo.GetMerchandiseShowName(merchandiseID);
                        strMessage = strMessage + "您是否要删除“" + merchandiseName + "”的初始化数量？";
                    }
                    else
                    {
                        strMessage = strMessage + "您是否要删除选中的 " + noDeleteCount.ToString() + " 个商品的初始化数量";
                    }
                    if (MessageBox.Show(this, strMessage, "请确认删除", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        string strErrorMessage = "";
                        this.Refresh();
                        ClassWaitMessage waitMessageForm = new ClassWaitMessage("正在删除数据，请稍候......");
                        waitMessageForm.Show();
                        if (DeleteInitMerchandises(ref strErrorMessage))
                        {
                            waitMessageForm.Hide();
                            string categoryCode = this.treeViewCategory.SelectedNode.Name;
                            // Any deletion leaves the category incomplete, so its node and all
                            // ancestor nodes are reset to black.
                            ClearNodeColor(categoryCode);
                        }
                        else
                        {
                            waitMessageForm.Hide();
                            MessageBox.Show(this, strErrorMessage, "删除商品初始化数量失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                    }
                }
                else
                {
                    MessageBox.Show(this, "请先选择需要删除初始化数量的商品。", "操作无效", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    this.dataGridViewMerchandiseList.Focus();
                }
            }
            else
            {
                MessageBox.Show(this, "尚未开始初始化。", "操作无效", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        private void buttonShowReport_Click(object sender, EventArgs e)
        {
            // Only a saved header has results to show. An empty or placeholder staff name is
            // replaced by the default text, the date is formatted with ToLongDateString in the
            // current culture, and the parent form renders the report from initDetailDS.
            if (baseInfoSaved)
            {
                string staff = comboBoxStaff.Text.Trim();
                if (staff == "- 请选择 -" || staff == "- 请输入或选择 -" || staff =="")
                {
                    staff = "未知经手人";
                }
                string warehouse = this.comboBoxWarehouse.Text.Trim();
                DateTime date = this.dateTimePickerInitDate.Value;
                parentWindow.ShowReport(warehouse, date.ToLongDateString(), staff, initDetailDS);
            }
            else
            {
                MessageBox.Show(this, "您还没有开始初始化，现在没有初始化结果可供查看。", "操作无效", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        private void buttonQuit_Click(object sender, EventArgs e)
        {
            // buttonQuit also has DialogResult.Cancel, which closes a modal form on its own.
            Close();
        }

        private void 删除盘点数量ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Delegates to the clear button, so the same baseInfoSaved and selection checks apply.
            buttonClearAmount_Click(sender, e);
        }

        private void 输入初始化数量ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Delegates to the input button, which passes the current row's id to the dialog.
            buttonInputAmount_Click(sender, e);
        }


        /// <summary>
        /// 删除选中的商品的商品基本信息
        /// </summary>
        private void 删除商品基本信息ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DeleteMerchandiseBaseInfo();
        }
        /// <summary>
        /// 删除选中的商品的商品基本信息
        /// </summary>
        private void DeleteMerchandiseBaseInfo()
        {
            string merchandiseName = "";
            int noDeleteCount = this.dataGridViewMerchandiseList.SelectedRows.Count;
            if (noDeleteCount > 0)
            {
                string strMessage = "如果该商品在各个店铺/仓库中的库存余额都已经为零，同时，以后也不再经营这种商品，您可以删除该商品基本信息。删除商品基本信息不会影响该商品已经发生的各种业务和账目。\n\n";
                if (noDeleteCount == 1)
                {
                    merchandiseName = this.dataGridViewMerchandiseList["商品名称", this.dataGridViewMerchandiseList.SelectedRows[0].Index].Value.ToString();
                    strMessage = strMessage + "是否删除 " + merchandiseName + " 的商品基本信息？";
                }
                else
                {
                    strMessage = strMessage + "是否删除您选中的 " + noDeleteCount.ToString() + " 种商品基本信息？";
                }
                if (MessageBox.Show(this, strMessage, "请确认删除", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    this.Refresh();
                    ClassWaitMessage waitMessageForm = new ClassWaitMessage("正在删除数据，请稍候......");
                    waitMessageForm.Show();
                    ArrayList merchandiseIDs = new ArrayList();
                    int rowIndex;
                    //只保存删除了的行
                    for (int i = 0; i < noDeleteCount; i++)
                    {
                        // Grid rows are not removed until after this loop, so the SelectedRows
                        // indices stay valid throughout.
                        rowIndex = this.dataGridViewMerchandiseList.SelectedRows[i].Index;
                        // 检查能不能删除
                        string merchandiseID = this.dataGridViewMerchandiseList["商品内码", rowIndex].Value.ToString();
                        string errorMessage = "";
                        if (FormMain.MerchandiseInfo.MerchandiseCanBeDeleted(merchandiseID, ref errorMessage))
                        {
                            if (FormMain.MerchandiseInfo.MerchandiseListDelete(merchandiseID, ref errorMessage))
                            {
                                merchandiseIDs.Add(merchandiseID);
                            }
                            else
                            {
                                waitMessageForm.Hide();
                                MessageBox.Show(this, errorMessage, "删除商品基本信息失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                waitMessageForm.Show();
                            }
                        }
                        else
                        {
                            waitMessageForm.Hide();
                            merchandiseName = FormMain.MerchandiseInfo.GetMerchandiseShowName(merchandiseID);
                            MessageBox.Show(this, "商品 " + merchandiseName + " 的库存余额不为零或商品拆借余额不为零，您不能删除此商品。", "删除商品基本信息失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            waitMessageForm.Show();
                        }
                    }
                    //刷新显示界面
                    displayDS = GetDisplayDS(FormMain.MerchandiseInfo.MerchandiseListDSByFilter, initDetailDS);
                    // Only successfully deleted ids are removed, and each is removed from the grid
                    // directly by id.
                    DeleteSelectedRows(merchandiseIDs);
                    if (this.dataGridViewMerchandiseList.SelectedRows.Count == 0 &&
                            this.dataGridViewMerchandiseList.RowCount > 0)
                    {
                        // If the deletions left no row selected but rows remain, the last row is
                        // made current and selected so that keyboard actions still have a target.
                        this.dataGridViewMerchandiseList.CurrentCell = this.dataGridViewMerchandiseList[0, this.dataGridViewMerchandiseList.RowCount - 1];
                        this.dataGridViewMerchandiseList.Rows[this.dataGridViewMerchandiseList.RowCount - 1].Selected = true;
                    }
                    waitMessageForm.Hide();
                }
            }
            else
            {
                MessageBox.Show(this, "请选择需要删除的商品。", "操作无效", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// For each id, removes the first grid row with that id. Searching again from row 0 after
        /// each removal keeps the loop correct while indices shift.
        /// </summary>
        private void DeleteSelectedRows(ArrayList merchandiseIDs)
        {
            string merchandiseID;
            for (int i = 0; i < merchandiseIDs.Count; i++)
            {
                merchandiseID = merchandiseIDs[i].ToString();
                for (int rowIndex = 0; rowIndex < this.dataGridViewMerchandiseList.RowCount; rowIndex++)
                {
                    if (this.dataGridViewMerchandiseList["商品内码", rowIndex].Value.ToString() == merchandiseID)
                    {
                        this.dataGridViewMerchandiseList.Rows.RemoveAt(rowIndex);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// A right-click on a row shows the three menu items and, if that row is not already
        /// selected, moves the current cell to it, so the menu acts on the clicked row while an
        /// existing multi-selection survives. A right-click elsewhere hides all three items. A
        /// left-click on a column header stores the current row's id in keyValue so
        /// SetMerchandisListFoucs can return to it after a sort.
        /// </summary>
        private void dataGridViewMerchandiseList_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == System.Windows.Forms.MouseButtons.Right)
            {
                DataGridView.HitTestInfo hti = this.dataGridViewMerchandiseList.HitTest(e.X, e.Y);

                if (hti.RowIndex >= 0)
                {
                    this.contextMenuStripMerchandise.Items[0].Visible = true;
                    this.contextMenuStripMerchandise.Items[1].Visible = true;
                    this.contextMenuStripMerchandise.Items[2].Visible = true;
                    if (!this.dataGridViewMerchandiseList.Rows[hti.RowIndex].Selected)
                    {
                        int colIndex = 0;
                        // ColumnIndex is -1 on the row header, so column 0 is used instead.
                        if (hti.ColumnIndex >= 0)
                        {
                            colIndex = hti.ColumnIndex;
                        }
                        this.dataGridViewMerchandiseList.CurrentCell = this.dataGridViewMerchandiseList[colIndex, hti.RowIndex];
                    }
                }
                else
                {
                    this.contextMenuStripMerchandise.Items[0].Visible = false;
                    this.contextMenuStripMerchandise.Items[1].Visible = false;
                    this.contextMenuStripMerchandise.Items[2].Visible = false;
                }
            }
            else if (e.Button == System.Windows.Forms.MouseButtons.Left)
            {
                DataGridView.HitTestInfo hti = this.dataGridViewMerchandiseList.HitTest(e.X, e.Y);
                if (hti.Type == DataGridViewHitTestType.ColumnHeader)
                {
                    Point cellAddress = this.dataGridViewMerchandiseList.CurrentCellAddress;
                    if (cellAddress.Y >= 0)
                    {
                        this.keyValue = this.dataGridViewMerchandiseList["商品内码", this.dataGridViewMerchandiseList.CurrentCellAddress.Y].Value.ToString().Trim();
                    }
                }
            }
        }

        private void dataGridViewMerchandiseList_Sorted(object sender, EventArgs e)
        {
            // Restores the row saved in keyValue by the header click.
            SetMerchandisListFoucs();
        }

        /// <summary>
        /// 使dataGridView回到正确的光标
        /// </summary>
        private void SetMerchandisListFoucs()
        {
            // Finds the row whose id equals keyValue and makes its first cell current. If none
            // matches, the grid's own position is kept.
            for (int rowIndex = 0; rowIndex < this.dataGridViewMerchandiseList.RowCount; rowIndex++)
            {
                if (this.dataGridViewMerchandiseList["商品内码", rowIndex].Value.ToString() == this.keyValue)
                {
                    this.dataGridViewMerchandiseList.CurrentCell = this.dataGridViewMerchandiseList[0, rowIndex];
                    break;
                }
            }
        }

        private void treeViewCategory_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            // Selects the node for any mouse button, so a right-click also selects it and, through
            // AfterSelect, reloads the grid.
            if (e.Node != null)
            {
                this.treeViewCategory.SelectedNode = e.Node;
            }
        }

        private void dataGridViewMerchandiseList_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                // Marking Enter handled stops the grid from moving to the next row before the
                // amount dialog opens.
                e.Handled = true;
                buttonInputAmount_Click(sender, e);
            }
            else if (e.KeyCode == Keys.Escape)
            {
                e.Handled = true;
                buttonQuit_Click(sender, e);
            }
        }

        private void splitContainer1_SplitterMoved(object sender, SplitterEventArgs e)
        {
            // Limits the category pane to 350 pixels. For example, dragging the splitter to 420
            // snaps it back to 350.
            if (splitContainer1.SplitterDistance > 350)
            {
                splitContainer1.SplitterDistance = 350;
            }
        }

        private void buttonInitMerchandise_MouseHover(object sender, EventArgs e)
        {
            // MouseHover fires once the pointer rests, after MouseMove has stored the
            // form-relative position.
            labelKeyTip.Left = MouseX + 30;
            labelKeyTip.Top = MouseY + 30;
            labelKeyTip.Text = "Alt+S";
            labelKeyTip.Show();
        }

        private void buttonInitMerchandise_MouseLeave(object sender, EventArgs e)
        {
            labelKeyTip.Hide();
        }

        private void buttonInitMerchandise_MouseMove(object sender, MouseEventArgs e)
        {
            // Converts the button-relative pointer to form coordinates by adding the button,
            // groupBox2 and splitter offsets. For example, e.X 10, Left 108, groupBox2.Left 11 and
            // splitter 239 give MouseX 368. With e.Y 5, Top 370 and groupBox2.Top 89, MouseY is
            // 464, so the hint is drawn at (398, 494).
            MouseX = e.X + this.buttonInitMerchandise.Left + this.groupBox2.Left + this.splitContainer1.SplitterDistance;
            MouseY = e.Y + this.buttonInitMerchandise.Top + this.groupBox2.Top;
        }

        private void buttonInputAmount_MouseHover(object sender, EventArgs e)
        {
            labelKeyTip.Left = MouseX + 30;
            labelKeyTip.Top = MouseY + 30;
            labelKeyTip.Text = "Alt+I";
            labelKeyTip.Show();
        }

        private void buttonInputAmount_MouseLeave(object sender, EventArgs e)
        {
            labelKeyTip.Hide();
        }

        private void buttonInputAmount_MouseMove(object sender, MouseEventArgs e)
        {
            // Same conversion as for the single-merchandise button. With Left 216, the same e.X 10
            // gives MouseX 476.
            MouseX = e.X + this.buttonInputAmount.Left + this.groupBox2.Left + this.splitContainer1.SplitterDistance;
            MouseY = e.Y + this.buttonInputAmount.Top + this.groupBox2.Top;
        }

        private void buttonClearAmount_MouseHover(object sender, EventArgs e)
        {
            labelKeyTip.Left = MouseX + 30;
            labelKeyTip.Top = MouseY + 30;
            labelKeyTip.Text = "Alt+D";
            labelKeyTip.Show();
        }

        private void buttonClearAmount_MouseLeave(object sender, EventArgs e)
        {
            labelKeyTip.Hide();
        }

        private void buttonClearAmount_MouseMove(object sender, MouseEventArgs e)
        {
            MouseX = e.X + this.buttonClearAmount.Left + this.groupBox2.Left + this.splitContainer1.SplitterDistance;
            MouseY = e.Y + this.buttonClearAmount.Top + this.groupBox2.Top;
        }

        private void buttonShowReport_MouseHover(object sender, EventArgs e)
        {
            labelKeyTip.Left = MouseX + 30;
            labelKeyTip.Top = MouseY + 30;
            labelKeyTip.Text = "Alt+W";
            labelKeyTip.Show();
        }

        private void buttonShowReport_MouseLeave(object sender, EventArgs e)
        {
            labelKeyTip.Hide();
        }

        private void buttonShowReport_MouseMove(object sender, MouseEventArgs e)
        {
            MouseX = e.X + this.buttonShowReport.Left + this.groupBox2.Left + this.splitContainer1.SplitterDistance;
            MouseY = e.Y + this.buttonShowReport.Top + this.groupBox2.Top;
        }

        private void buttonQuit_MouseHover(object sender, EventArgs e)
        {
            labelKeyTip.Left = MouseX + 30;
            labelKeyTip.Top = MouseY + 30;
            labelKeyTip.Text = "Alt+Q";
            labelKeyTip.Show();
        }

        private void buttonQuit_MouseLeave(object sender, EventArgs e)
        {
            labelKeyTip.Hide();
        }

        private void buttonQuit_MouseMove(object sender, MouseEventArgs e)
        {
            MouseX = e.X + this.buttonQuit.Left + this.groupBox2.Left + this.splitContainer1.SplitterDistance;
            MouseY = e.Y + this.buttonQuit.Top + this.groupBox2.Top;
        }

        private void dataGridViewMerchandiseList_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            // ResizeDataGridView changes column widths, which raises this event again. The flag
            // turns those nested events into no-ops.
            if (!Layoutting)
            {
                Layoutting = true;
                ClassInterface.ResizeDataGridView(ref dataGridViewMerchandiseList);
                Layoutting = false;
            }
        }

        private void dataGridViewMerchandiseList_Resize(object sender, EventArgs e)
        {
            // Raised unconditionally so that the width changes this resize makes do not start
            // another resize in ColumnWidthChanged.
            Layoutting = true;
            ClassInterface.ResizeDataGridView(ref dataGridViewMerchandiseList);
            Layoutting = false;
        }

        private void dataGridViewMerchandiseList_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // RowIndex -1 is the header row, which is ignored. Checking Enabled keeps
            // double-clicks inert while the buttons are disabled during loading.
            if (e.RowIndex >= 0)
            {
                if (buttonInputAmount.Enabled)
                    buttonInputAmount_Click(sender, e);
            }
        }

        private void dataGridViewMerchandiseList_CurrentCellChanged(object sender, EventArgs e)
        {
            RefreshTipMessage();
        }

        /// <summary>
        /// Writes the row count and the 1-based current position to the status bar, using 0 when
        /// there is no current cell. For example, 12 rows with current index 3 report 12 items and
        /// item 4.
        /// </summary>
        private void RefreshTipMessage()
        {
            int recordCount = this.dataGridViewMerchandiseList.RowCount;
            int currentRowIndex = 0;
            if (this.dataGridViewMerchandiseList.CurrentCell != null)
            {
                Point cellAddress = this.dataGridViewMerchandiseList.CurrentCellAddress;
                currentRowIndex = cellAddress.Y + 1;
            }
            string strMessage = "当前分类共计 " + recordCount.ToString() + " 种商品  现在是第 " + currentRowIndex.ToString() + " 种商品";
            this.toolStripStatusLabelDetail.Text = strMessage;
        }

        private void buttonInitMerchandise_Click(object sender, EventArgs e)
        {
            // false: the dialog receives an empty merchandise id instead of the current row's.
            InputAmount(false);
        }
    }
}
