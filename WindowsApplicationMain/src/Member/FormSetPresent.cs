/*
 * Lets the user mark merchandise as presents and set how many points each one costs. On first
 * activation it loads the merchandise and category lists through FormMain.MerchandiseInfo, builds
 * a tree of nested categories with merchandise leaves, and fills the grid from the rows already
 * flagged "是". Adding or removing a present writes the flag through MerchandiseInfo first and then
 * updates the grid's DataSet and the tree colours. A whole category can be added at once, with
 * points computed from the retail price and RequireIntegralRate. Leaf colours mirror the flag, and
 * a category turns blue only when all its children are blue.
 */
using System;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using ClassLibraryCommon;

namespace WindowsApplicationMain.Member
{
    public partial class FormSetPresent : Form
    {
        /// <summary>
        /// Used as both the Name and Text of the root node. GetUserSelect, SetParentNodesColor and
        /// SetNodeColor recognise the root by comparing against it, so it must not collide with any
        /// category code.
        /// </summary>
        private string merchandiseTreeRootNodeName = "商品列表";
        /// <summary>
        /// Stays true until the first Activated event runs the one-time load. Resize also reads it,
        /// so button layout waits until loading has started.
        /// </summary>
        private bool FirstActived = true;
        /// <summary>
        /// ForeColor doubles as state: SetParentNodesColor and SetNodeColor decide whether a
        /// category counts as fully set by comparing child colours with this value.
        /// </summary>
        private Color SettedColor = Color.Blue;
        private Color UnsetColor = Color.Black;
        /// <summary>
        /// Data source of the grid. LoadPresentList or AddMerchandiseToPresentListView replaces it
        /// with a schema clone of the master merchandise DataSet before any rows are copied in.
        /// </summary>
        private DataSet PresentListDS = new DataSet();
        /// <summary>
        /// First-column value of the grid's current row, captured when a header is clicked and used
        /// after sorting to put the current cell back on the same item.
        /// </summary>
        private string CurrentKeyValue = "";

        /// <summary>
        /// Not assigned in this class. FormInputRequireIntegralRate receives this form, and
        /// ResetPresentIntegral multiplies each retail price by this value.
        /// </summary>
        public decimal RequireIntegralRate = 0;
        /// <summary>
        /// When true, ResetPresentIntegral recomputes points even for merchandise that already has
        /// a non-zero value.
        /// </summary>
        public bool OverWrite = false;

        /// <summary>
        /// Last mouse position over one of the right-hand buttons. X is in form coordinates, while
        /// Y stays relative to the button; the hover handlers add the button's Top.
        /// </summary>
        private int MouseX;
        private int MouseY;

        public FormSetPresent()
        {
            InitializeComponent();
        }

        private void FormSetPresent_Load(object sender, EventArgs e)
        {
            this.KeyPreview = true;
        }

        private void FormSetPresent_Activated(object sender, EventArgs e)
        {
            // Activated fires every time the form regains focus, so the flag limits the data load
            // to the first activation.
            if (FirstActived)
            {
                FirstActived = false;

                // Paints the form before the synchronous load blocks the UI thread.
                this.Refresh();
                ClassWaitMessage WaitMessageForm = new ClassWaitMessage("正在装载数据，请稍候......");
                WaitMessageForm.Show();
                string ErrorMessage = "";
                // Both loaded flags are cleared before loading. LoadPresentList and IsPresent do
                // nothing while MerchandiseListLoaded is false, so its state after this load
                // decides whether the grid gets filled.
                FormMain.MerchandiseInfo.CategoryListLoaded = false;
                FormMain.MerchandiseInfo.MerchandiseListLoaded = false;
                if (FormMain.MerchandiseInfo.MerchandiseListLoad("是", ref ErrorMessage))   //装载所有赠品和非赠品基本信息
                {
                    if (FormMain.MerchandiseInfo.CategoryListLoad(ref ErrorMessage))    //装载分类信息
                    {
                        // FillTree needs both lists loaded and creates the root at Nodes[0], which
                        // the next two lines rely on.
                        FillTree();
                        treeViewMerchandise.Nodes[0].Expand();
                        treeViewMerchandise.SelectedNode = treeViewMerchandise.Nodes[0];
                        WaitMessageForm.Hide();

                        LoadPresentList();
                        dataGridViewList.Focus();
                    }
                    else
                    {
                        WaitMessageForm.Hide();
                        MessageBox.Show(this, ErrorMessage, "装载商品分类信息失败", MessageBoxButtons.OK,
                            MessageBoxIcon.None);
                        // Either load failing closes the form without building the tree or the
                        // grid.
                        this.Close();
                    }
                }
                else
                {
                    WaitMessageForm.Hide();
                    MessageBox.Show(this, ErrorMessage, "装载商品基本信息失败", MessageBoxButtons.OK,
                        MessageBoxIcon.None);
                    this.Close();
                }
            }
        }

        /// <summary>
        /// BeginUpdate and EndUpdate suppress repainting while nodes are added. Categories must
        /// exist first, because merchandise leaves are attached to category nodes found by name.
        /// </summary>
        private void FillTree()
        {
            treeViewMerchandise.BeginUpdate();
            treeViewMerchandise.Nodes.Clear();
            FillCategoryTree();
            FillMerchandiseTree();
            treeViewMerchandise.EndUpdate();
        }

        private void FillCategoryTree()
        {
            treeViewMerchandise.Nodes.Clear();

            TreeNode RootNode = new TreeNode();
            Font Fon = new Font(this.Font, FontStyle.Bold);
            RootNode.NodeFont = Fon;
            RootNode.Name = merchandiseTreeRootNodeName;
            RootNode.Text = merchandiseTreeRootNodeName;
            treeViewMerchandise.Nodes.Add(RootNode);

            // Categories are inserted in row order, and nesting depends on that order. With codes
            // 01, 0101 and 010102, 01 goes under the root, 0101 under 01, and 010102 under 0101.
            // If 0101 came before 01, the two would end up as siblings.
            for (int i = 0; i < FormMain.MerchandiseInfo.CategoryListDS.Tables[0].Rows.Count; i++)
            {
                string CategoryName = FormMain.MerchandiseInfo.CategoryListDS.Tables[0].Rows[i]["商品类别"].ToString();
                string CategoryCode = FormMain.MerchandiseInfo.CategoryListDS.Tables[0].Rows[i]["类别编号"].ToString();
                InsertIntoMerchandiseTree(RootNode, CategoryName, CategoryCode);
            }
        }

        /// <summary>
        /// Walks down from parentNode through the first child whose Name is a prefix of
        /// categoryCode. A new node is added where no child matches. The empty-root branch gives
        /// the same result as the not-found branch.
        /// </summary>
        private void InsertIntoMerchandiseTree(TreeNode parentNode, string categoryName, string categoryCode)
        {
            if ((parentNode.Text == merchandiseTreeRootNodeName) && (parentNode.Nodes.Count == 0))
            {
                TreeNode ChildNode = new TreeNode();
                Font Fon = new Font(this.Font, FontStyle.Bold);
                ChildNode.NodeFont = Fon;
                ChildNode.Name = categoryCode;
                ChildNode.Text = categoryName;
                parentNode.Nodes.Add(ChildNode);
            }
            else
            {
                bool Finded = false;
                foreach (TreeNode Node in parentNode.Nodes)
                {
                    string NodeCode = Node.Name;
                    // IndexOf returning 0 means NodeCode is a prefix of categoryCode. Only the
                    // first matching child is followed, because of the break.
                    if (categoryCode.IndexOf(NodeCode) == 0)
                    {
                        Finded = true;
                        InsertIntoMerchandiseTree(Node, categoryName, categoryCode);
                        break;
                    }
                }

                if (!Finded)
                {
                    TreeNode ChildNode = new TreeNode();
                    Font Fon = new Font(this.Font, FontStyle.Bold);
                    ChildNode.NodeFont = Fon;
                    ChildNode.Name = categoryCode;
                    ChildNode.Text = categoryName;
                    parentNode.Nodes.Add(ChildNode);
                }
            }
        }

        /// <summary>
        /// Adds one leaf per master-list row under the category node whose Name exactly equals the
        /// row's category code. Rows whose category has no node are skipped.
        /// </summary>
        private void FillMerchandiseTree()
        {
            for (int i = 0; i < FormMain.MerchandiseInfo.MerchandiseListDS.Tables[0].Rows.Count; i++)
            {
                string MerchandiseID = FormMain.MerchandiseInfo.MerchandiseListDS.Tables[0].Rows[i]["商品内码"].ToString();
                string CategoryCode = FormMain.MerchandiseInfo.MerchandiseListDS.Tables[0].Rows[i]["商品类别"].ToString();
                string KeyCode = FormMain.MerchandiseInfo.MerchandiseListDS.Tables[0].Rows[i]["店内码"].ToString();
                string ShortCode = FormMain.MerchandiseInfo.MerchandiseListDS.Tables[0].Rows[i]["助记码"].ToString();

                // SetCategoryNode only searches while this is null, so it must be reset before
                // every lookup.
                foundCategoryNode = null;
                SetCategoryNode(treeViewMerchandise.Nodes[0], CategoryCode);
                if (foundCategoryNode != null)
                {
                    TreeNode ChildNode = new TreeNode();
                    // The leading backslash marks a leaf. GetUserSelect uses it to tell
                    // merchandise nodes from category nodes, and SetMerchandiseNode matches on it.
                    ChildNode.Name = "\\" + MerchandiseID;
                    ChildNode.Text = FormMain.MerchandiseInfo.GetMerchandiseShowName(MerchandiseID);
                    foundCategoryNode.Nodes.Add(ChildNode);

                    string ForPresent = FormMain.MerchandiseInfo.MerchandiseListDS.Tables[0].Rows[i]["是否为赠品"].ToString();
                    if (ForPresent == "是")
                    {
                        SetNodeColor(ChildNode, this.SettedColor);
                    }
                    else
                    {
                        SetNodeColor(ChildNode, this.UnsetColor);
                    }
                }
            }
        }

        /// <summary>
        /// Holds the result of the recursive search. It is shared across calls instead of being
        /// returned.
        /// </summary>
        TreeNode foundCategoryNode = null;
        /// <summary>
        /// Depth-first, exact-match search on Name. Once a match is stored, the remaining recursive
        /// calls return without checking, so the first match in tree order wins.
        /// </summary>
        private void SetCategoryNode(TreeNode parentNode, string categoryCode)
        {
            if (foundCategoryNode == null)
            {
                if (parentNode.Name == categoryCode)
                {
                    foundCategoryNode = parentNode;
                }
                else
                {
                    foreach (TreeNode Node in parentNode.Nodes)
                    {
                        SetCategoryNode(Node, categoryCode);
                    }
                }
            }
        }

        /// <summary>
        /// Result holder for SetMerchandiseNode, reset by SetTreeNodeColor before each search.
        /// </summary>
        TreeNode foundMerchandiseNode = null;
        /// <summary>
        /// Same depth-first search as SetCategoryNode, but it matches the backslash-prefixed leaf
        /// name, case-sensitively.
        /// </summary>
        private void SetMerchandiseNode(TreeNode parentNode, string merchandiseID)
        {
            if (foundMerchandiseNode == null)
            {
                if (parentNode.Name == "\\" + merchandiseID)
                {
                    foundMerchandiseNode = parentNode;
                }
                else
                {
                    foreach (TreeNode Node in parentNode.Nodes)
                    {
                        SetMerchandiseNode(Node, merchandiseID);
                    }
                }
            }
        }

        private void FormSetPresent_Resize(object sender, EventArgs e)
        {
            if (!FirstActived)
            {
                SetButtonPosition();
            }
        }

        private void FormSetPresent_SizeChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Centres the two buttons vertically on the tree, 40 pixels above and below the middle.
        /// For Top 37 and Height 575, the integer half is 287, which puts buttonAdd at 284 and
        /// buttonRemove at 364.
        /// </summary>
        private void SetButtonPosition()
        {
            int Top = treeViewMerchandise.Top + treeViewMerchandise.Height / 2 - 40;
            int HalfTop = treeViewMerchandise.Top + treeViewMerchandise.Height / 2 + 40;
            buttonAdd.Top = Top;
            buttonRemove.Top = HalfTop;
        }

        private void buttonClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        
        /// <summary>
        /// Acts on the selected tree node. A merchandise leaf is added, or only has its points
        /// re-edited if it is already in the grid. A category adds every item under it. The root
        /// adds everything.
        /// </summary>
        private void buttonAdd_Click(object sender, EventArgs e)
        {
            if (treeViewMerchandise.SelectedNode != null)
            {
                string SelectPath = treeViewMerchandise.SelectedNode.FullPath;

                bool Root = false;
                string CategoryCode = "";
                string MerchandiseID = "";
                GetUserSelect(ref Root, ref CategoryCode, ref MerchandiseID);

                // A leaf also returns its category code from GetUserSelect, so the merchandise
                // check must come first for a leaf to be handled as a single item.
                if (MerchandiseID != "")
                {
                    if (IsPresent(MerchandiseID))
                    {
                        SetRequireIntegral(MerchandiseID);
                        SelectRow(MerchandiseID);
                    }
                    else
                    {
                        AddMerchandiseToPresentList(MerchandiseID);
                    }
                }
                else if (CategoryCode != "")
                {
                    AddCategoryToPresentList(CategoryCode);
                }
                else if (Root)
                {
                    // "%" becomes the filter pattern LIKE '%%' in AddCategoryToPresentList, which
                    // matches every category code.
                    AddCategoryToPresentList("%");
                }
            }
        }

        /// <summary>
        /// Only merchandise leaves react here. Double-clicking a category is left to the tree's own
        /// expand and collapse.
        /// </summary>
        private void treeViewMerchandise_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            bool Root = false;
            string CategoryCode = "";
            string MerchandiseID = "";
            GetUserSelect(ref Root, ref CategoryCode, ref MerchandiseID);
            if (MerchandiseID != "")
            {
                buttonAdd_Click(sender, e);
            }
        }

        /// <summary>
        /// The flag is saved as "是" and the grid row is added before the points dialog opens. If
        /// the dialog is not confirmed, RemoveMerchandiseFromPresentList writes "否" back and
        /// removes the row, and the leaf is never turned blue.
        /// </summary>
        private void AddMerchandiseToPresentList(string merchandiseID)
        {
            string ErrorMessage = "";
            if (this.UpdatePresentState(merchandiseID, "是", ref ErrorMessage))
            {
                this.AddMerchandiseToPresentListView(merchandiseID);
                if (this.SetRequireIntegral(merchandiseID))
                {
                    this.SelectRow(merchandiseID);
                    this.SetTreeNodeColor(merchandiseID, this.SettedColor);
                }
                else
                {
                    RemoveMerchandiseFromPresentList(merchandiseID);  //套用取消赠品的方法
                }
            }
            else
            {
                MessageBox.Show(this, ErrorMessage, "添加赠品失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// Copies every master row flagged "是" into the local DataSet column by column, and
        /// replaces 商品名称 with the display name from GetMerchandiseShowName. Clone copies only the
        /// schema, so rows are added one at a time.
        /// </summary>
        private void LoadPresentList()
        {
            if (FormMain.MerchandiseInfo.MerchandiseListLoaded)
            {
                DataRow[] Rows = FormMain.MerchandiseInfo.MerchandiseListDS.Tables[0].Select("是否为赠品='是'");
                if (PresentListDS.Tables.Count == 0)
                {
                    PresentListDS = FormMain.MerchandiseInfo.MerchandiseListDS.Clone();
                }
                if (Rows.Length > 0)
                {
                    for (int i = 0; i < Rows.Length; i++)
                    {
                        DataRow Row = PresentListDS.Tables[0].NewRow();
                        for (int j = 0; j < FormMain.MerchandiseInfo.MerchandiseListDS.Tables[0].Columns.Count; j++)
                        {
                            Row[j] = Rows[i][j];
                        }
                        Row["商品名称"] = FormMain.MerchandiseInfo.GetMerchandiseShowName(Row["商品内码"].ToString());
                        PresentListDS.Tables[0].Rows.Add(Row);
                    }

                }
                // With automatic columns off, only the designer's columns appear, each bound
                // through its DataPropertyName.
                this.dataGridViewList.AutoGenerateColumns = false;
                this.dataGridViewList.DataSource = this.PresentListDS;
                this.dataGridViewList.DataMember = this.PresentListDS.Tables[0].TableName;
            }
        }

        /// <summary>
        /// Checks the local grid DataSet, not the master list. It returns false while the master
        /// list is not marked loaded.
        /// </summary>
        private bool IsPresent(string merchandiseID)
        {
            bool Result = false;
            if (FormMain.MerchandiseInfo.MerchandiseListLoaded)
            {
                DataRow[] Rows = PresentListDS.Tables[0].Select("商品内码='" + merchandiseID + "'");
                if (Rows.Length > 0)
                {
                    Result = true;
                }
            }
            return Result;
        }
        
        /// <summary>
        /// Compares IDs case-insensitively against the hidden 商品内码 column. There is no break, so
        /// the last matching row ends up current. Moving CurrentCell also moves the current row,
        /// which the remove and set-points buttons read.
        /// </summary>
        private void SelectRow(string merchandiseID)
        {
            if (dataGridViewList.RowCount > 0)
            {
                for (int i = 0; i < dataGridViewList.RowCount; i++)
                {
                    string DataGridViewMerchandiseID = dataGridViewList["商品内码", i].Value.ToString().ToUpper();
                    if (merchandiseID.ToUpper() == DataGridViewMerchandiseID)
                    {
                        dataGridViewList.CurrentCell = dataGridViewList[0, i];
                        dataGridViewList.Rows[i].Selected = true;
                    }
                }
            }
        }

        private bool UpdatePresentState(string merchandiseID, string State, ref string ErrorMessage)
        {
            return FormMain.MerchandiseInfo.UpdatePresentState(merchandiseID, State, ref ErrorMessage);
        }
        
        /// <summary>
        /// Copies the master row or rows with this ID into the grid DataSet, creating the DataSet
        /// from the master schema if it has no table yet. It then selects the new row so the user
        /// sees it.
        /// </summary>
        private void AddMerchandiseToPresentListView(string merchandiseID)
        {
            DataRow[] Rows = FormMain.MerchandiseInfo.MerchandiseListDS.Tables[0].Select("商品内码='" + merchandiseID + "'");
            if (PresentListDS.Tables.Count == 0)
            {
                PresentListDS = FormMain.MerchandiseInfo.MerchandiseListDS.Clone();
            }
            if (Rows.Length > 0)
            {
                for (int i = 0; i < Rows.Length; i++)
                {
                    DataRow Row = PresentListDS.Tables[0].NewRow();
                    for (int j = 0; j < FormMain.MerchandiseInfo.MerchandiseListDS.Tables[0].Columns.Count; j++)
                    {
                        Row[j] = Rows[i][j];
                    }
                    Row["商品名称"] = FormMain.MerchandiseInfo.GetMerchandiseShowName(Row["商品内码"].ToString());
                    PresentListDS.Tables[0].Rows.Add(Row);
                    this.SelectRow(merchandiseID);
                }
            }
        }

        /// <summary>
        /// Opens the points dialog for one item. On OK the value is read back from the master list,
        /// not from the dialog, and copied into the grid row. Any other dialog result returns
        /// false, which AddMerchandiseToPresentList treats as a cancel.
        /// </summary>
        private bool SetRequireIntegral(string merchandiseID)
        {
            bool Result = false;
            FormSetMerchandiseRequireIntegral WindowForm = new FormSetMerchandiseRequireIntegral(merchandiseID);
            if (WindowForm.ShowDialog() == DialogResult.OK)
            {
                decimal RequireIntegral = GetMerchandiseRequireIntegral(merchandiseID);
                SetRequireIntegralInList(merchandiseID, RequireIntegral);
                Result = true;
            }
            return Result;
        }

        /// <summary>
        /// Updates only the first local row whose ID matches case-insensitively, so the grid shows
        /// the new value without reloading.
        /// </summary>
        private void SetRequireIntegralInList(string merchandiseID, decimal RequireIntegral)
        {
            if (PresentListDS.Tables.Count > 0)
            {
                for (int i = 0; i < PresentListDS.Tables[0].Rows.Count; i++)
                {
                    string DataGridViewMerchandiseID = PresentListDS.Tables[0].Rows[i]["商品内码"].ToString();
                    if (merchandiseID.ToUpper() == DataGridViewMerchandiseID.ToUpper())
                    {
                        PresentListDS.Tables[0].Rows[i]["抵扣积分"] = RequireIntegral;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Finds the first master row whose ID matches case-insensitively and parses its 抵扣积分 text.
        /// It returns 0 when there is no table or no matching row.
        /// </summary>
        private decimal GetMerchandiseRequireIntegral(string merchandiseID)
        {
            decimal Result = 0;
            if (FormMain.MerchandiseInfo.MerchandiseListDS.Tables.Count > 0)
            {
                for (int i = 0; i < FormMain.MerchandiseInfo.MerchandiseListDS.Tables[0].Rows.Count; i++)
                {
                    string ListMerchandiseID = FormMain.MerchandiseInfo.MerchandiseListDS.Tables[0].Rows[i]["商品内码"].ToString();
                    if (merchandiseID.ToUpper() == ListMerchandiseID.ToUpper())
                    {
                        Result = decimal.Parse(FormMain.MerchandiseInfo.MerchandiseListDS.Tables[0].Rows[i]["抵扣积分"].ToString());
                        break;
                    }
                }
            }
            return Result;
        }

        /// <summary>
        /// Guards against recursion: ResizeDataGridView changes column widths, which raises
        /// ColumnWidthChanged, and that handler would otherwise call ResizeDataGridView again.
        /// </summary>
        private bool Layoutting = false;
        private void dataGridViewList_Resize(object sender, EventArgs e)
        {
            Layoutting = true;
            ClassInterface.ResizeDataGridView(ref dataGridViewList);
            Layoutting = false;
        }

        /// <summary>
        /// After a sort, the current cell goes back to the row whose first column equals the value
        /// saved in MouseDown.
        /// </summary>
        private void dataGridViewList_Sorted(object sender, EventArgs e)
        {
            SetListFoucs();
        }

        /// <summary>
        /// A left press on a column header comes before the click that sorts, so the first-column
        /// value of the current row is saved here while the old row order still holds.
        /// </summary>
        private void dataGridViewList_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                DataGridView.HitTestInfo hit = dataGridViewList.HitTest(e.X, e.Y);
                if (hit.Type == DataGridViewHitTestType.ColumnHeader)
                {
                    Point point = dataGridViewList.CurrentCellAddress;
                    if (point.Y >= 0)
                    {
                        CurrentKeyValue = dataGridViewList[0, dataGridViewList.CurrentCellAddress.Y].Value as string;
                    }
                }
            }
        }

        private void dataGridViewList_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            if (!Layoutting)
            {
                Layoutting = true;
                ClassInterface.ResizeDataGridView(ref dataGridViewList);
                Layoutting = false;
            }
        }

        /// <summary>
        /// Moves the current cell to the first row whose column 0 (the display name) equals
        /// CurrentKeyValue. If several rows share that name, the first one wins.
        /// </summary>
        private void SetListFoucs()
        {
            for (int i = 0; i < dataGridViewList.RowCount; i++)
            {
                if (dataGridViewList[0, i].Value.ToString() == CurrentKeyValue)
                {
                    dataGridViewList.CurrentCell = dataGridViewList[0, i];
                    break;
                }
            }
        }

        private void buttonSetIntegral_Click(object sender, EventArgs e)
        {
            // CurrentCellAddress.Y is -1 when the grid has no current cell, for example when it is
            // empty.
            int SelectIndex = dataGridViewList.CurrentCellAddress.Y;
            if (SelectIndex >= 0)
            {
                string ListMerchandiseID = dataGridViewList["商品内码", SelectIndex].Value.ToString();
                this.SetRequireIntegral(ListMerchandiseID);
                this.SelectRow(ListMerchandiseID);
            }
            else
            {
                MessageBox.Show(this, "请先在赠品列表中选择您要设置抵扣积分的赠品。", "操作无效", MessageBoxButtons.OK,
                    MessageBoxIcon.Asterisk);
                dataGridViewList.Focus();
            }
        }

        /// <summary>
        /// Colours the leaf for this ID, then recomputes the colours of all its ancestors. Nothing
        /// happens if no leaf carries that ID.
        /// </summary>
        private void SetTreeNodeColor(string merchandiseID, Color MerchandiseNameColor)
        {
            foundMerchandiseNode = null;
            SetMerchandiseNode(treeViewMerchandise.Nodes[0], merchandiseID);

            if (foundMerchandiseNode != null)
            {
                TreeNode Node = foundMerchandiseNode;
                Node.ForeColor = MerchandiseNameColor;
                SetParentNodesColor(Node.Parent);
            }
        }

        /// <summary>
        /// Sets a node blue only when every direct child is blue, and black otherwise, then repeats
        /// for each ancestor up to and including the root. For a category with three leaves of
        /// which two are blue, the category stays black; turning the third blue makes it blue and
        /// re-evaluates its parent.
        /// </summary>
        private void SetParentNodesColor(TreeNode node)
        {
            bool AllChildSetted = true;
            foreach (TreeNode CN in node.Nodes)
            {
                if (CN.ForeColor != SettedColor)
                {
                    AllChildSetted = false;
                    break;
                }
            }

            if (AllChildSetted)
            {
                node.ForeColor = SettedColor;
            }
            else
            {
                node.ForeColor = UnsetColor;
            }
            if (node.Name != merchandiseTreeRootNodeName)
            {
                SetParentNodesColor(node.Parent);
            }
        }

        /// <summary>
        /// Removes the item in the grid's current row. The same path runs from the Delete key.
        /// </summary>
        private void buttonRemove_Click(object sender, EventArgs e)
        {
            int SelectIndex = dataGridViewList.CurrentCellAddress.Y;
            if (SelectIndex >= 0)
            {
                string ListMerchandiseID = dataGridViewList["商品内码", SelectIndex].Value.ToString();
                RemoveMerchandiseFromPresentList(ListMerchandiseID);
            }
            else
            {
                MessageBox.Show(this, "请先在赠品列表中选择您要取消的赠品。", "操作无效", MessageBoxButtons.OK,
                    MessageBoxIcon.Asterisk);
                dataGridViewList.Focus();
            }
        }

        /// <summary>
        /// Writes "否" for the item, removes its grid row, and turns its leaf and ancestors back to
        /// unset colours. AddMerchandiseToPresentList also calls it to undo an add whose points
        /// dialog was cancelled.
        /// </summary>
        private void RemoveMerchandiseFromPresentList(string merchandiseID)
        {
            string ErrorMessage = "";
            ClassWaitMessage WaitMessageForm = new ClassWaitMessage("正在更新数据，请稍候......");
            WaitMessageForm.Show();
            if (UpdatePresentState(merchandiseID, "否", ref ErrorMessage))
            {
                RemoveMerchandiseFromPresentListView(merchandiseID);
                SetTreeNodeColor(merchandiseID, UnsetColor);
            }
            else
            {
                MessageBox.Show(this, ErrorMessage, "取消赠品失败", MessageBoxButtons.OK,
                    MessageBoxIcon.Asterisk);
            }
            WaitMessageForm.Hide();
        }

        /// <summary>
        /// Delete cancels the present for the current row, and Enter opens the points dialog for
        /// it.
        /// </summary>
        private void dataGridViewList_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                buttonRemove_Click(sender, e);
            }
            else if (e.KeyCode == Keys.Return)
            {
                buttonSetIntegral_Click(sender, e);
            }
        }

        private void dataGridViewList_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Header double-clicks have RowIndex -1 and are ignored.
            if (e.RowIndex >= 0)
            {
                buttonSetIntegral_Click(sender, e);
            }   
        }

        /// <summary>
        /// Removes the first local row whose ID matches case-insensitively. If a current cell
        /// remains afterwards, that row is selected again.
        /// </summary>
        private void RemoveMerchandiseFromPresentListView(string merchandiseID)
        {
            if (PresentListDS.Tables.Count > 0)
            {
                for (int i = 0; i < PresentListDS.Tables[0].Rows.Count; i++)
                {
                    string ListMerchandiseID = PresentListDS.Tables[0].Rows[i]["商品内码"].ToString();
                    if (merchandiseID.ToUpper() == ListMerchandiseID.ToUpper())
                    {
                        PresentListDS.Tables[0].Rows.RemoveAt(i);
                        if (dataGridViewList.CurrentCellAddress.Y < 0)
                            break;
                        dataGridViewList.CurrentRow.Selected = true;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// After the rate dialog is confirmed, every master row whose category code starts with
        /// categoryCode and whose 主子类别 is '主' is processed. For example, code 01 matches 01, 0101
        /// and 010203.
        /// </summary>
        private void AddCategoryToPresentList(string categoryCode)
        {
            FormInputRequireIntegralRate WindowForm = new FormInputRequireIntegralRate(this, categoryCode);
            if (WindowForm.ShowDialog() == DialogResult.OK)
            {
                if (FormMain.MerchandiseInfo.MerchandiseListDS.Tables.Count > 0)
                {
                    string Filter = "商品类别 LIKE '" + categoryCode + "%' AND 主子类别='主'";
                    DataRow[] Rows = FormMain.MerchandiseInfo.MerchandiseListDS.Tables[0].Select(Filter);
                    if (Rows.Length > 0)
                    {
                        this.Refresh();

                        // Warns only above 60 rows. The estimate uses integer division, so 150
                        // rows shows 2 minutes and 119 rows shows 1.
                        if (Rows.Length > 60)
                        {
                            int Minute = Rows.Length / 60;
                            MessageBox.Show(this, 
                                "您需要设置的数据比较多，完成此操作可能会需要大约 "
                                + Minute.ToString() + " 分钟的时间。\n\n" 
                                + "如果操作时间过长，您不能等待此操作完成，您可以在任务管理器中结束“生财宝”的任务。", 
                                "操作提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }

                        ClassWaitMessage WaitMessageForm = new ClassWaitMessage("正在更新数据，请稍候......");
                        WaitMessageForm.Show();
                        for (int i = 0; i < Rows.Length; i++)
                        {
                            bool Exit = false;
                            string ErrorMessage = "";
                            string MerchandiseID = Rows[i]["商品内码"].ToString();
                            string MerchandisePresent = Rows[i]["是否为赠品"].ToString();
                            // A retail price or points value that cannot be parsed stays 0. A
                            // points value of 0 makes ResetPresentIntegral compute a new one.
                            decimal RetailPrice = 0;
                            try
                            {
                                RetailPrice = decimal.Parse(Rows[i]["零售价"].ToString());
                            }
                            catch
                            { }

                            decimal RequireIntegral = 0;
                            try
                            {
                                RequireIntegral = decimal.Parse(Rows[i]["抵扣积分"].ToString());
                            }
                            catch
                            { }

                            // Items not yet flagged are saved as "是" first, then get their points,
                            // and only then a grid row. Items already flagged are not added to the
                            // grid again; only their points are reset.
                            if (MerchandisePresent != "是")
                            {
                                
                                if (UpdatePresentState(MerchandiseID, "是", ref ErrorMessage))
                                {
                                    ResetPresentIntegral(MerchandiseID, RequireIntegral, RetailPrice, ref Exit); 
                                    AddMerchandiseToPresentListView(MerchandiseID);
                                }
                                else
                                {
                                    string MerchandiseName = FormMain.MerchandiseInfo.GetMerchandiseShowName(MerchandiseID);
                                    if (MessageBox.Show(this, "在更新 “" + MerchandiseName
                                        + "” 的赠品状态时发生错误，请参考以下信息：\n\n" + ErrorMessage + "\n\n" 
                                        + "您是否继续处理后续的商品？", "是否继续", MessageBoxButtons.YesNo,
                                        MessageBoxIcon.Question) == DialogResult.No)
                                    {
                                        Exit = true;
                                    }
                                }
                            }
                            else
                            {
                                ResetPresentIntegral(MerchandiseID, RequireIntegral, RetailPrice, ref Exit);
                            }
                            SetTreeNodeColor(MerchandiseID, SettedColor);
                            // Exit is set when the user answers No after either a flag failure or
                            // a points failure, and it stops the loop before the next item.
                            if (Exit)
                            {
                                break;
                            }
                        }
                        WaitMessageForm.Hide();
                    }
                }
            }
        }

        /// <summary>
        /// Computes points only when the current value is 0 or OverWrite is on. Math.Round to 0
        /// decimals rounds halves to even: a retail price of 25 at rate 0.1 gives 2.5, which
        /// becomes 2, while 35 gives 3.5, which becomes 4. Exit is passed by ref so a No answer
        /// here stops the caller's loop.
        /// </summary>
        private void ResetPresentIntegral(string merchandiseID, decimal RequireIntegral, decimal RetailPrice, ref bool Exit)
        {
            if ((RequireIntegral == 0) || (OverWrite))
            {
                string ErrorMessage = "";
                RequireIntegral = Math.Round(RetailPrice * RequireIntegralRate,0);
                if (SetMerchandiseRequireIntegral(merchandiseID, RequireIntegral, ref ErrorMessage))
                {
                    SetRequireIntegralInList(merchandiseID, RequireIntegral);    
                }
                else
                {
                    string MerchandiseName = FormMain.MerchandiseInfo.GetMerchandiseShowName(merchandiseID);
                    if (MessageBox.Show(this, "在更新 “" + MerchandiseName
                        + "” 的抵扣积分时发生错误，请参考以下信息：\n\n" + ErrorMessage + "\n\n"
                        + "您是否继续处理后续的商品？", "是否继续", MessageBoxButtons.YesNo,
                        MessageBoxIcon.Question) == DialogResult.No)
                    {
                        Exit = true;
                    }
                }
            }
        }

        /// <summary>
        /// Saves the points through MerchandiseInfo, then copies them into the first matching
        /// master row so GetMerchandiseRequireIntegral sees the new value. It returns true only
        /// when both steps succeed. If the save worked but no row matched, text is appended to
        /// ErrorMessage.
        /// </summary>
        private bool SetMerchandiseRequireIntegral(string merchandiseID, decimal RequireIntegral, ref string ErrorMessage)
        {
            bool Result = false;
            if (FormMain.MerchandiseInfo.UpdatePresentRequireIntegral(merchandiseID, RequireIntegral, ref ErrorMessage))
            {
                if (FormMain.MerchandiseInfo.MerchandiseListDS.Tables.Count > 0)
                {
                    for (int i = 0; i < FormMain.MerchandiseInfo.MerchandiseListDS.Tables[0].Rows.Count; i++)
                    {
                        string ListMerchandiseID = FormMain.MerchandiseInfo.MerchandiseListDS.Tables[0].Rows[i]["商品内码"].ToString();
                        if (merchandiseID.ToUpper() == ListMerchandiseID.ToUpper())
                        {
                            FormMain.MerchandiseInfo.MerchandiseListDS.Tables[0].Rows[i]["抵扣积分"] = RequireIntegral;
                            Result = true;
                            break;
                        }
                    }
                }
                if (!Result)
                {
                    ErrorMessage = ErrorMessage + "错误代码：0703310813。" + 
                        "在刷新赠品抵扣积分时发生错误，请您重新进入赠品设置功能检查该赠品抵扣积分的设置是否正确。\n";
                }
            }
            return Result;
        }

        /// <summary>
        /// Used while the tree is being built. A blue leaf turns its parent blue only if every
        /// sibling added so far is blue, and this climbs but never colours the root. Black
        /// propagates up unconditionally to the child of the root. Nodes never coloured keep their
        /// default ForeColor, which is not SettedColor, so they count as unset.
        /// </summary>
        private void SetNodeColor(TreeNode Node, Color NodeColor)
        {
            Node.ForeColor = NodeColor;
            if (NodeColor == SettedColor)
            {
                bool Result = true;
                TreeNode ParentNode = Node.Parent;
                foreach (TreeNode CN in ParentNode.Nodes)
                {
                    if (CN.ForeColor != NodeColor)
                    {
                        Result = false;
                        break;
                    }
                }
                if (Result)
                {
                    if (ParentNode.Name != merchandiseTreeRootNodeName)
                    {
                        SetNodeColor(Node.Parent, NodeColor);
                    }
                }
            }
            else
            {
                if (Node.Parent.Name != merchandiseTreeRootNodeName)
                {
                    SetNodeColor(Node.Parent, NodeColor);
                }
            }
        }

        /// <summary>
        /// Selecting a merchandise leaf highlights its grid row if it is a present. SelectRow
        /// changes nothing when no row matches.
        /// </summary>
        private void treeViewMerchandise_AfterSelect(object sender, TreeViewEventArgs e)
        {
            bool Root = false;
            string CategoryCode = "";
            string MerchandiseID = "";
            this.GetUserSelect(ref Root, ref CategoryCode, ref MerchandiseID);
            if (MerchandiseID != "")
            {
                this.SelectRow(MerchandiseID);
            }
        }

        private void buttonHelp_Click(object sender, EventArgs e)
        {
            MessageBox.Show("帮助文档正在制作中，请随时关注浩莲网站。");
        }

        /// <summary>
        /// Places the shortcut tip 20 pixels right of the last mouse X. Its Top is the
        /// button-relative mouse Y plus the button's Top; for example, a button at Top 38 with the
        /// mouse at Y 10 puts the tip at 48.
        /// </summary>
        private void buttonSetIntegral_MouseHover(object sender, EventArgs e)
        {
            labelKeyTip.Left = MouseX + 20;
            labelKeyTip.Top = MouseY + buttonSetIntegral.Top;
            labelKeyTip.Text = "Alt+S";
            labelKeyTip.Show();
        }

        private void buttonSetIntegral_MouseLeave(object sender, EventArgs e)
        {
            labelKeyTip.Hide();
        }

        /// <summary>
        /// Only X is converted to form coordinates here. Y is converted by the hover handler, which
        /// knows the button's Top.
        /// </summary>
        private void buttonSetIntegral_MouseMove(object sender, MouseEventArgs e)
        {
            MouseX = e.X + buttonSetIntegral.Left;
            MouseY = e.Y;
        }

        private void buttonHelp_MouseHover(object sender, EventArgs e)
        {
            labelKeyTip.Left = MouseX + 20;
            labelKeyTip.Top = MouseY + buttonHelp.Top;
            labelKeyTip.Text = "Alt+H";
            labelKeyTip.Show();
        }

        private void buttonHelp_MouseLeave(object sender, EventArgs e)
        {
            labelKeyTip.Hide();
        }

        private void buttonHelp_MouseMove(object sender, MouseEventArgs e)
        {
            MouseX = e.X + buttonHelp.Left;
            MouseY = e.Y;
        }

        private void buttonClose_MouseHover(object sender, EventArgs e)
        {
            labelKeyTip.Left = MouseX + 20;
            labelKeyTip.Top = MouseY + buttonClose.Top;
            labelKeyTip.Text = "Alt+Q";
            labelKeyTip.Show();
        }

        private void buttonClose_MouseLeave(object sender, EventArgs e)
        {
            labelKeyTip.Hide();
        }

        private void buttonClose_MouseMove(object sender, MouseEventArgs e)
        {
            MouseX = e.X + buttonClose.Left;
            MouseY = e.Y;
        }

        /// <summary>
        /// Classifies the selected node by its Name: the root name, a name starting with a
        /// backslash (a merchandise leaf), or anything else (a category code). The outputs are
        /// cleared first, so with no selection all three stay empty or false.
        /// </summary>
        private void GetUserSelect(ref bool root, ref string categoryCode, ref string merchandiseID)
        {
            root = false;
            categoryCode = "";
            merchandiseID = "";

            TreeNode SelectNode = treeViewMerchandise.SelectedNode;
            if (SelectNode != null)
            {
                if (SelectNode.Name == merchandiseTreeRootNodeName)
                {
                    root = true;
                }
                else
                {
                    if (SelectNode.Name.Substring(0, 1) != "\\")    //表明是分类节点
                    {
                        categoryCode = SelectNode.Name;
                    }
                    else                                            //表明是商品节点
                    {
                        // Strips the single leading backslash, so a node named \A001 yields A001.
                        // The leaf's category code is looked up as well.
                        merchandiseID = SelectNode.Name.Substring(1, SelectNode.Name.Length - 1);
                        categoryCode = FormMain.MerchandiseInfo.GetMerchandiseCategoryCode(merchandiseID);
                    }
                }
            }
        }

        private void dataGridViewList_SizeChanged(object sender, EventArgs e)
        {

        }

        private void treeViewMerchandise_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                buttonAdd_Click(sender, e);
            }
        }

        /// <summary>
        /// The context-menu item runs the same add logic as the button.
        /// </summary>
        private void 添加为赠品ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            buttonAdd_Click(sender, e);
        }

        /// <summary>
        /// A right click does not change the tree's selection by itself, so the clicked node is
        /// selected here for the context menu to act on. The menu is also re-attached after
        /// MouseDown removed it.
        /// </summary>
        private void treeViewMerchandise_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            treeViewMerchandise.SelectedNode = e.Node;
            treeViewMerchandise.ContextMenuStrip = this.contextMenuStripMerchandiseTree;
        }

        private void treeViewMerchandise_MouseDown(object sender, MouseEventArgs e)
        {
            // MouseDown runs before NodeMouseClick. A right click on empty tree space therefore
            // leaves no menu attached, and no context menu appears.
            this.treeViewMerchandise.ContextMenuStrip = null;
        }
    }
}
