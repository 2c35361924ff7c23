/*
 * Windows Forms dialog for viewing and editing merchandise prices per member level. On its first
 * activation it loads member levels, the shared member-price table, the merchandise list and the
 * category list through FormMain. It then builds a tree of categories nested by code prefix, with
 * merchandise nodes under their category, coloured blue when every member level has a nonzero
 * price. Selecting a merchandise node fills the read-only info box and a grid with one row per
 * member level. Editing a grid row opens a price-entry dialog, after which that row and the tree
 * colours are refreshed from the shared table; the bulk buttons instead reload all prices and
 * rebuild the tree.
 */
namespace WindowsApplicationMain.Member
{
    using System;
    using System.Data;
    using System.Globalization;
    using System.Windows.Forms;
    using System.Drawing;
    using System.ComponentModel;
    using ClassLibraryUserInfo;
    using ClassLibraryCommon;
    using ClassLibraryMerchandiseInfo;

    public class FormSetMerchandiseMemberPrice : Form
    {
        private Button buttonClose;
        private Button buttonSetAllMerchandise;
        private Button buttonSetCategory;
        private Button buttonSetMerchandiseMemberPrice;
        private IContainer components;
        /// <summary>
        /// Initialised to an empty string and not read or written anywhere else in this class.
        /// </summary>
        private string CurrentMerchandiseName = "";
        private DataGridView dataGridViewList;
        private DataGridViewTextBoxColumn 会员等级;
        private DataGridViewTextBoxColumn 会员价;
        /// <summary>
        /// Makes the loading in the Activated handler run once; later activations, such as
        /// returning from a child dialog, skip it.
        /// </summary>
        private bool FirstActived = true;
        /// <summary>
        /// Result slot for the recursive SetCategoryNode search; callers must reset it to null
        /// before each search, because the search stops descending once it is set.
        /// </summary>
        private TreeNode foundCategoryNode;
        /// <summary>
        /// Result slot for the recursive SetMerchandiseNode search, with the same reset-to-null
        /// rule as foundCategoryNode.
        /// </summary>
        private TreeNode foundMerchandiseNode;
        private GroupBox groupBox1;
        private Label label1;
        private Label label2;
        private Label label3;
        private Label label4;
        private Label label5;
        private Label label6;
        private Label label7;
        private Label label8;
        /// <summary>
        /// Re-entrancy guard: while the grid is being resized here, a column-width change raised by
        /// that resize is ignored instead of triggering another resize.
        /// </summary>
        private bool Layoutting = false;
        /// <summary>
        /// Per-merchandise copy bound to the grid; it is rebuilt on each selection and edited in
        /// place after a price is entered, separately from the shared price table.
        /// </summary>
        private DataSet MemberPriceListDS = new DataSet();
        /// <summary>
        /// Serves as both the Name and the Text of the tree's root node, which is how GetUserSelect
        /// and the set-category guard recognise the root.
        /// </summary>
        private string merchandiseTreeRootNodeName = "商品列表";
        /// <summary>
        /// ID of the merchandise whose prices the grid shows; it is written by ref in the
        /// AfterSelect handler and is empty when the root or a category node is selected.
        /// </summary>
        private string operatingMerchandiseID = "";
        private RadioButton radioButtonIntegral;
        private RadioButton radioButtonNonIntegral;
        /// <summary>
        /// Blue marks a node whose member prices are all set (see AllMemberLevelSetted); black
        /// marks one that is still incomplete.
        /// </summary>
        private Color SettedColor = Color.Blue;
        private SplitContainer splitContainer1;
        private Color UnsetColor = Color.Black;
        private TextBox textBoxLowPrice;
        private TextBox textBoxMerchandiseName;
        private TextBox textBoxREFPrice;
        private TextBox textBoxRetailPrice;
        private TextBox textBoxUnit;
        private TreeView treeViewMerchandise;

        public FormSetMerchandiseMemberPrice()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Disposes the designer component container when disposing managed resources, then defers
        /// to the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void buttonClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Opens the bulk dialog for the whole catalogue, passing FormMain's root name as the
        /// category code. On return, prices are reloaded and the tree is rebuilt so the colours
        /// reflect any change; the grid is cleared because the selection goes back to the root. If
        /// the reload fails, the tree is emptied and focus moves to Close.
        /// </summary>
        private void buttonSetAllMerchandise_Click(object sender, EventArgs e)
        {
            string rootCategoryCode = FormMain.MerchandiseInfo.merchandiseTreeRootNodeName;
            string categoryFullName = "所有商品";
            FormSetAllMerchandiseMemberPrice form = new FormSetAllMerchandiseMemberPrice(rootCategoryCode, categoryFullName);
            form.ShowDialog();
            if (this.LoadAllMerchandiseMemberPrice())
            {
                this.treeViewMerchandise.Nodes.Clear();
                this.FillTree();
                this.treeViewMerchandise.Nodes[0].Expand();
                this.treeViewMerchandise.SelectedNode = this.treeViewMerchandise.Nodes[0];
                this.dataGridViewList.DataSource = null;
                this.treeViewMerchandise.Focus();
            }
            else
            {
                this.treeViewMerchandise.Nodes.Clear();
                this.dataGridViewList.DataSource = null;
                this.buttonClose.Focus();
            }
        }

        private void buttonSetCategory_Click(object sender, EventArgs e)
        {
            TreeNode userSelectedNode = this.treeViewMerchandise.SelectedNode;
            // Accepts only category nodes: merchandise node names start with a backslash, and the
            // root is matched by name. A null selection falls through to the message.
            if ((userSelectedNode != null) && (userSelectedNode.Name.Substring(0, 1) != @"\") && (userSelectedNode.Name != this.merchandiseTreeRootNodeName))
            {
                string rootCategoryCode = userSelectedNode.Name;
                string categoryFullName = FormMain.MerchandiseInfo.GetCategoryFullName(rootCategoryCode);
                FormSetAllMerchandiseMemberPrice formSetAllMerchandiseMemberPrice = new FormSetAllMerchandiseMemberPrice(rootCategoryCode, categoryFullName);
                formSetAllMerchandiseMemberPrice.ShowDialog();
                if (this.LoadAllMerchandiseMemberPrice())
                {
                    // Removing the root is redundant with FillTree's own Clear, but the failure
                    // branch relies on it to leave the tree empty.
                    this.treeViewMerchandise.Nodes.RemoveAt(0);
                    this.FillTree();
                    this.treeViewMerchandise.Nodes[0].Expand();
                    this.treeViewMerchandise.SelectedNode = this.treeViewMerchandise.Nodes[0];
                    this.dataGridViewList.DataSource = null;
                    this.treeViewMerchandise.Focus();
                }
                else
                {
                    this.treeViewMerchandise.Nodes.RemoveAt(0);
                    this.dataGridViewList.DataSource = null;
                    this.buttonClose.Focus();
                }
            }
            else
            {
                MessageBox.Show(this, "请先选择想要设置的商品分类，然后再进行设置。", "商品分类无效", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// Works on the grid row under the current cell. The level and price come from the bound
        /// copy, and a non-numeric price is passed on as 0. The grid has rows only while a
        /// merchandise node is selected, since SetMerchandiseMemberPriceInfo unbinds it otherwise.
        /// </summary>
        private void buttonSetMerchandiseMemberPrice_Click(object sender, EventArgs e)
        {
            if (this.dataGridViewList.Rows.Count > 0)
            {
                if (this.dataGridViewList.CurrentCellAddress.Y >= 0)
                {
                    string memberLevel = this.dataGridViewList["会员等级", this.dataGridViewList.CurrentCellAddress.Y].Value.ToString();
                    string s = this.dataGridViewList["会员价", this.dataGridViewList.CurrentCellAddress.Y].Value.ToString();
                    decimal currentMemberPrice = 0M;
                    if (ClassData.IsValidNumber(s))
                    {
                        currentMemberPrice = decimal.Parse(s);
                    }
                    this.SetMerchandiseMemberPrice(this.operatingMerchandiseID, memberLevel, currentMemberPrice);
                }
                else
                {
                    MessageBox.Show(this, "请您先选择需要设置的会员等级。", "操作无效", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    this.dataGridViewList.Focus();
                }
            }
            else
            {
                MessageBox.Show(this, "请您先选择需要设置会员价的商品。\n\n如果您现在尚未设置任何会员等级，您需要先设置您的会员等级体系。", "操作无效", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                this.treeViewMerchandise.Focus();
            }
        }

        /// <summary>
        /// Returns false as soon as one member level lacks a valid (nonzero) price for this
        /// merchandise. It returns true when the level table has no rows, or when the level data
        /// set has no table at all.
        /// </summary>
        private bool AllMemberLevelSetted(string merchandiseID)
        {
            bool flag = true;
            if (FormMain.MemberLevel.MemberLevelListDS.Tables.Count > 0)
            {
                for (int i = 0; i < FormMain.MemberLevel.MemberLevelListDS.Tables[0].Rows.Count; i++)
                {
                    string myMemberLevel = FormMain.MemberLevel.MemberLevelListDS.Tables[0].Rows[i]["等级名称"].ToString();
                    if (!this.MerchandiseMemberPriceValid(merchandiseID, myMemberLevel))
                    {
                        flag = false;
                        break;
                    }
                }
            }
            return flag;
        }

        private void dataGridViewList_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Header double-clicks arrive with RowIndex -1 and are ignored.
            if (e.RowIndex >= 0)
            {
                this.buttonSetMerchandiseMemberPrice_Click(sender, e);
            }
        }

        private void dataGridViewList_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            if (!this.Layoutting)
            {
                this.Layoutting = true;
                ClassInterface.ResizeDataGridView(ref this.dataGridViewList);
                this.Layoutting = false;
            }
        }

        private void dataGridViewList_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                this.buttonSetMerchandiseMemberPrice_Click(sender, e);
            }
        }

        /// <summary>
        /// Always resizes, and sets Layoutting so that the ColumnWidthChanged events raised
        /// meanwhile do not recurse.
        /// </summary>
        private void dataGridViewList_Resize(object sender, EventArgs e)
        {
            this.Layoutting = true;
            ClassInterface.ResizeDataGridView(ref this.dataGridViewList);
            this.Layoutting = false;
        }

        /// <summary>
        /// Doubles single quotes so the value can sit inside a quoted DataTable.Select literal; for
        /// example O'Neil becomes O''Neil. Null becomes an empty string.
        /// </summary>
        private static string EscapeFilterValue(string value)
        {
            return (value == null) ? "" : value.Replace("'", "''");
        }

        /// <summary>
        /// Rebuilds only the category levels under a new bold root node. Each category row is
        /// handed to InsertIntoMerchandiseTree, which nests it by code prefix.
        /// </summary>
        private void FillCategoryTree()
        {
            this.treeViewMerchandise.Nodes.Clear();
            TreeNode node = new TreeNode();
            System.Drawing.Font font = new Font(this.Font, FontStyle.Bold);
            node.NodeFont = font;
            node.Name = this.merchandiseTreeRootNodeName;
            node.Text = this.merchandiseTreeRootNodeName;
            this.treeViewMerchandise.Nodes.Add(node);
            for (int i = 0; i < FormMain.MerchandiseInfo.CategoryListDS.Tables[0].Rows.Count; i++)
            {
                string name = FormMain.MerchandiseInfo.CategoryListDS.Tables[0].Rows[i]["商品类别"].ToString();
                string s = FormMain.MerchandiseInfo.CategoryListDS.Tables[0].Rows[i]["类别编号"].ToString();
                this.InsertIntoMerchandiseTree(node, name, s);
            }
        }

        /// <summary>
        /// Places each merchandise row under the category node whose Name equals its category code.
        /// Rows whose category matches no node are skipped silently. Node names get a leading
        /// backslash so they cannot be mistaken for category codes.
        /// </summary>
        private void FillMerchandiseTree()
        {
            for (int i = 0; i < FormMain.MerchandiseInfo.MerchandiseListDS.Tables[0].Rows.Count; i++)
            {
                string s = FormMain.MerchandiseInfo.MerchandiseListDS.Tables[0].Rows[i]["商品类别"].ToString();
                string merchandiseID = FormMain.MerchandiseInfo.MerchandiseListDS.Tables[0].Rows[i]["商品内码"].ToString();
                string merchandiseName = FormMain.MerchandiseInfo.MerchandiseListDS.Tables[0].Rows[i]["商品名称"].ToString();
                string merchandiseCode = FormMain.MerchandiseInfo.MerchandiseListDS.Tables[0].Rows[i]["商品编号"].ToString();
                string standardGauge = FormMain.MerchandiseInfo.MerchandiseListDS.Tables[0].Rows[i]["规格"].ToString();
                string goodsType = FormMain.MerchandiseInfo.MerchandiseListDS.Tables[0].Rows[i]["型号"].ToString();
                string goodsSize = FormMain.MerchandiseInfo.MerchandiseListDS.Tables[0].Rows[i]["尺码"].ToString();
                string goodsColor = FormMain.MerchandiseInfo.MerchandiseListDS.Tables[0].Rows[i]["颜色"].ToString();
                string brand = FormMain.MerchandiseInfo.MerchandiseListDS.Tables[0].Rows[i]["品牌"].ToString();
                string manufactory = FormMain.MerchandiseInfo.MerchandiseListDS.Tables[0].Rows[i]["厂商"].ToString();
                string merchandiseIsAGift = FormMain.MerchandiseInfo.MerchandiseListDS.Tables[0].Rows[i]["是否为赠品"].ToString();
                this.foundCategoryNode = null;
                this.SetCategoryNode(this.treeViewMerchandise.Nodes[0], s);
                if (this.foundCategoryNode != null)
                {
                    TreeNode node = new TreeNode();
                    node.Name = @"\" + merchandiseID;
                    node.Text = FormMain.MerchandiseInfo.GetMerchandiseShowName(merchandiseCode, merchandiseName, standardGauge, goodsType, goodsSize, goodsColor, brand, manufactory);
                    this.foundCategoryNode.Nodes.Add(node);
                    // The colour is chosen per node while the tree is still growing, so
                    // SetNodeColor can only compare against the siblings already added.
                    if (this.AllMemberLevelSetted(merchandiseID))
                    {
                        this.SetNodeColor(node, this.SettedColor);
                    }
                    else
                    {
                        this.SetNodeColor(node, this.UnsetColor);
                    }
                }
            }
        }

        /// <summary>
        /// Categories must exist before merchandise, because FillMerchandiseTree looks up its
        /// parents among them. BeginUpdate and EndUpdate suppress repainting during the bulk
        /// insert.
        /// </summary>
        private void FillTree()
        {
            this.treeViewMerchandise.BeginUpdate();
            this.treeViewMerchandise.Nodes.Clear();
            this.FillCategoryTree();
            this.FillMerchandiseTree();
            this.treeViewMerchandise.EndUpdate();
        }

        private void FormSetMerchandiseMemberPrice_Activated(object sender, EventArgs e)
        {
            if (this.FirstActived)
            {
                this.FirstActived = false;
                Refresh();
                // Load order matters. Member levels and the full price table feed the colouring,
                // and the merchandise and category lists feed the tree, so FillTree runs only
                // after all four have loaded. A failure in either list load shows the message and
                // closes the form; an empty level table stops with a notice.
                if (this.LoadMemberLevel())
                {
                    if (FormMain.MemberLevel.MemberLevelListDS.Tables[0].Rows.Count > 0)
                    {
                        if (this.LoadAllMerchandiseMemberPrice())
                        {
                            ClassWaitMessage message = new ClassWaitMessage("正在装载数据，请稍候......");
                            message.Show();
                            string strMsg = "";
                            // The Loaded flag is cleared before the matching load call, and the
                            // same is done for the category list below.
                            FormMain.MerchandiseInfo.MerchandiseListLoaded = false;
                            if (FormMain.MerchandiseInfo.MerchandiseListLoad("是", ref strMsg))
                            {
                                FormMain.MerchandiseInfo.CategoryListLoaded = false;
                                if (FormMain.MerchandiseInfo.CategoryListLoad(ref strMsg))
                                {
                                    this.FillTree();
                                    this.treeViewMerchandise.Nodes[0].Expand();
                                    this.treeViewMerchandise.SelectedNode = this.treeViewMerchandise.Nodes[0];
                                    message.Hide();
                                    this.treeViewMerchandise.Focus();
                                }
                                else
                                {
                                    message.Hide();
                                    MessageBox.Show(this, strMsg, "装载商品分类信息失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                    this.Close();
                                }
                            }
                            else
                            {
                                message.Hide();
                                MessageBox.Show(this, strMsg, "装载商品基本信息失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                this.Close();
                            }
                        }
                        else
                        {
                            this.buttonClose.Focus();
                        }
                    }
                    else
                    {
                        MessageBox.Show(this, "您现在尚未设置任何会员等级，您还不能设置商品会员价。", "尚未设置会员等级", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        this.buttonClose.Focus();
                    }
                }
                else
                {
                    this.buttonClose.Focus();
                }
            }
        }

        /// <summary>
        /// KeyPreview lets the form see keys before the focused control does. The two grid columns
        /// are made non-sortable.
        /// </summary>
        private void FormSetMerchandiseMemberPrice_Load(object sender, EventArgs e)
        {
            base.KeyPreview = true;
            this.Layoutting = true;
            ClassInterface.ResizeDataGridView(ref this.dataGridViewList);
            this.Layoutting = false;
            this.dataGridViewList.Columns[0].SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dataGridViewList.Columns[1].SortMode = DataGridViewColumnSortMode.NotSortable;
        }

        /// <summary>
        /// Linear scan of the shared price table, matching ID and level case-insensitively. It
        /// returns the first match's price, or 0 when no row matches or the stored value is not a
        /// valid number.
        /// </summary>
        private decimal GetMemberPrice(string merchandiseID, string MemberLevel)
        {
            decimal num = 0M;
            for (int i = 0; i < FormMain.MemberPrice.AllMemberPriceListDS.Tables[0].Rows.Count; i++)
            {
                string str = FormMain.MemberPrice.AllMemberPriceListDS.Tables[0].Rows[i]["商品内码"].ToString().ToUpper();
                string str2 = FormMain.MemberPrice.AllMemberPriceListDS.Tables[0].Rows[i]["会员等级"].ToString().ToUpper();
                if ((merchandiseID.ToUpper() == str) && (MemberLevel.ToUpper() == str2))
                {
                    string str3 = FormMain.MemberPrice.AllMemberPriceListDS.Tables[0].Rows[i]["会员价"].ToString();
                    if (!ClassData.IsValidNumber(str3))
                    {
                        return num;
                    }
                    num = decimal.Parse(str3);
                    return num;
                }
            }
            return num;
        }

        /// <summary>
        /// Decodes the selected node from its Name. The root name sets root. A name without a
        /// leading backslash is a category code. A backslash-prefixed name is a merchandise node:
        /// its ID is the rest of the name, and its category is looked up. With no selection, all
        /// outputs stay cleared.
        /// </summary>
        private void GetUserSelect(ref bool root, ref string categoryCode, ref string merchandiseID)
        {
            root = false;
            categoryCode = "";
            merchandiseID = "";
            TreeNode selectedNode = this.treeViewMerchandise.SelectedNode;
            if (selectedNode != null)
            {
                if (selectedNode.Name == this.merchandiseTreeRootNodeName)
                {
                    root = true;
                }
                else if (selectedNode.Name.Substring(0, 1) != @"\")
                {
                    categoryCode = selectedNode.Name;
                }
                else
                {
                    merchandiseID = selectedNode.Name.Substring(1, selectedNode.Name.Length - 1);
                    categoryCode = FormMain.MerchandiseInfo.GetMerchandiseCategoryCode(merchandiseID);
                }
            }
        }

        /// <summary>
        /// Designer layout. The two grid columns bind via DataPropertyName to the same-named
        /// columns of MemberPriceListDS, and the price column is formatted as 0.00####. Close is
        /// also the CancelButton, so Escape closes the form.
        /// </summary>
        private void InitializeComponent()
        {
            DataGridViewCellStyle style = new DataGridViewCellStyle();
            DataGridViewCellStyle style2 = new DataGridViewCellStyle();
            DataGridViewCellStyle style3 = new DataGridViewCellStyle();
            DataGridViewCellStyle style4 = new DataGridViewCellStyle();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FormSetMerchandiseMemberPrice));
            this.label1 = new Label();
            this.dataGridViewList = new DataGridView();
            this.treeViewMerchandise = new TreeView();
            this.buttonClose = new Button();
            this.label2 = new Label();
            this.groupBox1 = new GroupBox();
            this.radioButtonNonIntegral = new RadioButton();
            this.radioButtonIntegral = new RadioButton();
            this.label7 = new Label();
            this.textBoxLowPrice = new TextBox();
            this.label6 = new Label();
            this.textBoxRetailPrice = new TextBox();
            this.label5 = new Label();
            this.textBoxREFPrice = new TextBox();
            this.label4 = new Label();
            this.textBoxUnit = new TextBox();
            this.label3 = new Label();
            this.textBoxMerchandiseName = new TextBox();
            this.buttonSetMerchandiseMemberPrice = new Button();
            this.buttonSetAllMerchandise = new Button();
            this.label8 = new Label();
            this.buttonSetCategory = new Button();
            this.splitContainer1 = new SplitContainer();
            this.会员等级 = new DataGridViewTextBoxColumn();
            this.会员价 = new DataGridViewTextBoxColumn();
            ((ISupportInitialize) this.dataGridViewList).BeginInit();
            this.groupBox1.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            base.SuspendLayout();
            this.label1.AutoSize = true;
            this.label1.Location = new Point(3, 2);
            this.label1.Name = "label1";
            this.label1.Size = new Size(0x4d, 12);
            this.label1.TabIndex = 0x70;
            this.label1.Text = "所有商品列表";
            this.dataGridViewList.AllowUserToAddRows = false;
            this.dataGridViewList.AllowUserToDeleteRows = false;
            this.dataGridViewList.AllowUserToResizeRows = false;
            style.BackColor = Color.FromArgb(240, 240, 240);
            style.FormatProvider = new CultureInfo("zh-CN");
            this.dataGridViewList.AlternatingRowsDefaultCellStyle = style;
            this.dataGridViewList.Anchor = (((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right);
            this.dataGridViewList.BackgroundColor = SystemColors.ActiveCaptionText;
            style2.Alignment = DataGridViewContentAlignment.MiddleCenter;
            style2.BackColor = SystemColors.Control;
            style2.Font = new Font("宋体", 9f, FontStyle.Regular, GraphicsUnit.Point, 0x86);
            style2.ForeColor = SystemColors.WindowText;
            style2.FormatProvider = new CultureInfo("zh-CN");
            style2.SelectionBackColor = SystemColors.Highlight;
            style2.SelectionForeColor = SystemColors.HighlightText;
            style2.WrapMode = DataGridViewTriState.True;
            this.dataGridViewList.ColumnHeadersDefaultCellStyle = style2;
            this.dataGridViewList.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewList.Columns.AddRange(new DataGridViewColumn[] { this.会员等级, this.会员价 });
            this.dataGridViewList.Location = new Point(3, 0xd5);
            this.dataGridViewList.MultiSelect = false;
            this.dataGridViewList.Name = "dataGridViewList";
            this.dataGridViewList.ReadOnly = true;
            this.dataGridViewList.RowHeadersVisible = false;
            this.dataGridViewList.RowTemplate.Height = 0x17;
            this.dataGridViewList.ScrollBars = ScrollBars.Vertical;
            this.dataGridViewList.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewList.Size = new Size(0x156, 0xda);
            this.dataGridViewList.TabIndex = 100;
            this.dataGridViewList.Text = "dataGridView1";
            this.dataGridViewList.KeyDown += new KeyEventHandler(this.dataGridViewList_KeyDown);
            this.dataGridViewList.CellDoubleClick += new DataGridViewCellEventHandler(this.dataGridViewList_CellDoubleClick);
            this.dataGridViewList.ColumnWidthChanged += new DataGridViewColumnEventHandler(this.dataGridViewList_ColumnWidthChanged);
            this.dataGridViewList.Resize += new EventHandler(this.dataGridViewList_Resize);
            this.treeViewMerchandise.Anchor = (((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right);
            this.treeViewMerchandise.HideSelection = false;
            this.treeViewMerchandise.Location = new Point(0, 0x11);
            this.treeViewMerchandise.Name = "treeViewMerchandise";
            this.treeViewMerchandise.Size = new Size(330, 0x19e);
            this.treeViewMerchandise.TabIndex = 20;
            this.treeViewMerchandise.AfterSelect += new TreeViewEventHandler(this.treeViewMerchandise_AfterSelect);
            this.buttonClose.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.buttonClose.DialogResult = DialogResult.Cancel;
            this.buttonClose.Location = new Point(610, 0x1c1);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new Size(0x55, 0x17);
            this.buttonClose.TabIndex = 140;
            this.buttonClose.Text = "关闭";
            this.buttonClose.UseVisualStyleBackColor = true;
            this.buttonClose.Click += new EventHandler(this.buttonClose_Click);
            this.label2.AutoSize = true;
            this.label2.Location = new Point(0x12, 0x22);
            this.label2.Name = "label2";
            this.label2.Size = new Size(0x1d, 12);
            this.label2.TabIndex = 0x71;
            this.label2.Text = "商品";
            this.groupBox1.Anchor = (AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right;
            this.groupBox1.Controls.Add(this.radioButtonNonIntegral);
            this.groupBox1.Controls.Add(this.radioButtonIntegral);
            this.groupBox1.Controls.Add(this.label7);
            this.groupBox1.Controls.Add(this.textBoxLowPrice);
            this.groupBox1.Controls.Add(this.label6);
            this.groupBox1.Controls.Add(this.textBoxRetailPrice);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.textBoxREFPrice);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.textBoxUnit);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.textBoxMerchandiseName);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Location = new Point(3, 3);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(0x153, 0xcc);
            this.groupBox1.TabIndex = 30;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "商品信息";
            this.radioButtonNonIntegral.AutoSize = true;
            this.radioButtonNonIntegral.Enabled = false;
            this.radioButtonNonIntegral.Location = new Point(0x8d, 0xb5);
            this.radioButtonNonIntegral.Name = "radioButtonNonIntegral";
            this.radioButtonNonIntegral.Size = new Size(0x23, 0x10);
            this.radioButtonNonIntegral.TabIndex = 90;
            this.radioButtonNonIntegral.TabStop = true;
            this.radioButtonNonIntegral.Text = "否";
            this.radioButtonNonIntegral.UseVisualStyleBackColor = true;
            this.radioButtonIntegral.AutoSize = true;
            this.radioButtonIntegral.Enabled = false;
            this.radioButtonIntegral.Location = new Point(0x57, 0xb5);
            this.radioButtonIntegral.Name = "radioButtonIntegral";
            this.radioButtonIntegral.Size = new Size(0x23, 0x10);
            this.radioButtonIntegral.TabIndex = 80;
            this.radioButtonIntegral.TabStop = true;
            this.radioButtonIntegral.Text = "是";
            this.radioButtonIntegral.UseVisualStyleBackColor = true;
            this.label7.AutoSize = true;
            this.label7.Location = new Point(6, 0xb7);
            this.label7.Name = "label7";
            this.label7.Size = new Size(0x35, 12);
            this.label7.TabIndex = 0x7b;
            this.label7.Text = "是否积分";
            this.textBoxLowPrice.Enabled = false;
            this.textBoxLowPrice.Location = new Point(0x41, 0x98);
            this.textBoxLowPrice.Name = "textBoxLowPrice";
            this.textBoxLowPrice.Size = new Size(0x6f, 0x15);
            this.textBoxLowPrice.TabIndex = 70;
            this.textBoxLowPrice.TextAlign = HorizontalAlignment.Center;
            this.label6.AutoSize = true;
            this.label6.Location = new Point(6, 0x9c);
            this.label6.Name = "label6";
            this.label6.Size = new Size(0x35, 12);
            this.label6.TabIndex = 0x79;
            this.label6.Text = "最低售价";
            this.textBoxRetailPrice.Enabled = false;
            this.textBoxRetailPrice.Location = new Point(0x41, 0x7d);
            this.textBoxRetailPrice.Name = "textBoxRetailPrice";
            this.textBoxRetailPrice.Size = new Size(0x6f, 0x15);
            this.textBoxRetailPrice.TabIndex = 60;
            this.textBoxRetailPrice.TextAlign = HorizontalAlignment.Center;
            this.label5.AutoSize = true;
            this.label5.Location = new Point(12, 0x81);
            this.label5.Name = "label5";
            this.label5.Size = new Size(0x29, 12);
            this.label5.TabIndex = 0x77;
            this.label5.Text = "零售价";
            this.textBoxREFPrice.Enabled = false;
            this.textBoxREFPrice.Location = new Point(0x41, 0x62);
            this.textBoxREFPrice.Name = "textBoxREFPrice";
            this.textBoxREFPrice.Size = new Size(0x6f, 0x15);
            this.textBoxREFPrice.TabIndex = 50;
            this.textBoxREFPrice.TextAlign = HorizontalAlignment.Center;
            this.label4.AutoSize = true;
            this.label4.Location = new Point(6, 0x66);
            this.label4.Name = "label4";
            this.label4.Size = new Size(0x35, 12);
            this.label4.TabIndex = 0x75;
            this.label4.Text = "参考进价";
            this.textBoxUnit.Enabled = false;
            this.textBoxUnit.Location = new Point(0x41, 0x47);
            this.textBoxUnit.Name = "textBoxUnit";
            this.textBoxUnit.Size = new Size(0x6f, 0x15);
            this.textBoxUnit.TabIndex = 40;
            this.textBoxUnit.TextAlign = HorizontalAlignment.Center;
            this.label3.AutoSize = true;
            this.label3.Location = new Point(6, 0x4b);
            this.label3.Name = "label3";
            this.label3.Size = new Size(0x35, 12);
            this.label3.TabIndex = 0x73;
            this.label3.Text = "计量单位";
            this.textBoxMerchandiseName.Anchor = (AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right;
            this.textBoxMerchandiseName.Enabled = false;
            this.textBoxMerchandiseName.Location = new Point(0x41, 15);
            this.textBoxMerchandiseName.Multiline = true;
            this.textBoxMerchandiseName.Name = "textBoxMerchandiseName";
            this.textBoxMerchandiseName.Size = new Size(0x10c, 50);
            this.textBoxMerchandiseName.TabIndex = 30;
            this.buttonSetMerchandiseMemberPrice.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.buttonSetMerchandiseMemberPrice.Location = new Point(0x126, 0x1c1);
            this.buttonSetMerchandiseMemberPrice.Name = "buttonSetMerchandiseMemberPrice";
            this.buttonSetMerchandiseMemberPrice.Size = new Size(0x8b, 0x17);
            this.buttonSetMerchandiseMemberPrice.TabIndex = 130;
            this.buttonSetMerchandiseMemberPrice.Text = "按单个商品设置会员价";
            this.buttonSetMerchandiseMemberPrice.UseVisualStyleBackColor = true;
            this.buttonSetMerchandiseMemberPrice.Click += new EventHandler(this.buttonSetMerchandiseMemberPrice_Click);
            this.buttonSetAllMerchandise.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.buttonSetAllMerchandise.Location = new Point(12, 0x1c1);
            this.buttonSetAllMerchandise.Name = "buttonSetAllMerchandise";
            this.buttonSetAllMerchandise.Size = new Size(0x8b, 0x17);
            this.buttonSetAllMerchandise.TabIndex = 110;
            this.buttonSetAllMerchandise.Text = "设置所有商品会员价";
            this.buttonSetAllMerchandise.UseVisualStyleBackColor = true;
            this.buttonSetAllMerchandise.Click += new EventHandler(this.buttonSetAllMerchandise_Click);
            this.label8.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.label8.AutoSize = true;
            this.label8.Location = new Point(12, 0x1db);
            this.label8.Name = "label8";
            this.label8.Size = new Size(0x1f1, 24);
            this.label8.TabIndex = 0x7c;
            this.label8.Text = "注释一：左侧的商品名称或商品类别名称为蓝色表示已经全部完成所有等级的会员价的设置。\r\n注释二：右侧的会员价为 0 则表示该等级的会员价无效。\r\n";
            this.buttonSetCategory.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.buttonSetCategory.Location = new Point(0x99, 0x1c1);
            this.buttonSetCategory.Name = "buttonSetCategory";
            this.buttonSetCategory.Size = new Size(0x8b, 0x17);
            this.buttonSetCategory.TabIndex = 120;
            this.buttonSetCategory.Text = "按商品分类设置会员价";
            this.buttonSetCategory.UseVisualStyleBackColor = true;
            this.buttonSetCategory.Click += new EventHandler(this.buttonSetCategory_Click);
            this.splitContainer1.Anchor = (((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right);
            this.splitContainer1.Location = new Point(12, 12);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Panel1.Controls.Add(this.treeViewMerchandise);
            this.splitContainer1.Panel1.Controls.Add(this.label1);
            this.splitContainer1.Panel2.Controls.Add(this.dataGridViewList);
            this.splitContainer1.Panel2.Controls.Add(this.groupBox1);
            this.splitContainer1.Size = new Size(0x2aa, 0x1af);
            this.splitContainer1.SplitterDistance = 0x14d;
            this.splitContainer1.TabIndex = 10;
            this.会员等级.DataPropertyName = "会员等级";
            style3.Alignment = DataGridViewContentAlignment.MiddleLeft;
            this.会员等级.DefaultCellStyle = style3;
            this.会员等级.HeaderText = "会员等级";
            this.会员等级.Name = "会员等级";
            this.会员等级.ReadOnly = true;
            this.会员价.DataPropertyName = "会员价";
            style4.Alignment = DataGridViewContentAlignment.MiddleRight;
            style4.Format = "0.00####";
            style4.NullValue = null;
            this.会员价.DefaultCellStyle = style4;
            this.会员价.HeaderText = "会员价";
            this.会员价.Name = "会员价";
            this.会员价.ReadOnly = true;
            base.AutoScaleDimensions = new SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.CancelButton = this.buttonClose;
            base.ClientSize = new Size(0x2c3, 0x1fa);
            base.Controls.Add(this.splitContainer1);
            base.Controls.Add(this.buttonSetCategory);
            base.Controls.Add(this.label8);
            base.Controls.Add(this.buttonSetAllMerchandise);
            base.Controls.Add(this.buttonSetMerchandiseMemberPrice);
            base.Controls.Add(this.buttonClose);
            base.Icon = (Icon) resources.GetObject("$this.Icon");
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.MinimumSize = new Size(540, 540);
            base.Name = "FormSetMerchandiseMemberPrice";
            base.ShowInTaskbar = false;
            base.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "设置商品会员价";
            base.Activated += new EventHandler(this.FormSetMerchandiseMemberPrice_Activated);
            base.Load += new EventHandler(this.FormSetMerchandiseMemberPrice_Load);
            ((ISupportInitialize) this.dataGridViewList).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.PerformLayout();
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        /// <summary>
        /// Nests categories by code prefix. The new code descends into the first child whose code
        /// it starts with; if none matches, it is added at the current level. For example, "0101"
        /// goes under "01", while "02" becomes a sibling of "01". A parent must precede its
        /// sub-categories in the list, or they end up as siblings.
        /// </summary>
        private void InsertIntoMerchandiseTree(TreeNode parentNode, string categoryName, string categoryCode)
        {
            // The root is recognised by Text here. Its first category is added directly, since
            // there are no children to compare with.
            if ((parentNode.Text == this.merchandiseTreeRootNodeName) && (parentNode.Nodes.Count == 0))
            {
                TreeNode node = new TreeNode();
                System.Drawing.Font font = new Font(this.Font, FontStyle.Bold);
                node.NodeFont = font;
                node.Name = categoryCode;
                node.Text = categoryName;
                parentNode.Nodes.Add(node);
            }
            else
            {
                bool flag = false;
                foreach (TreeNode node2 in parentNode.Nodes)
                {
                    string name = node2.Name;
                    if (categoryCode.IndexOf(name) == 0)
                    {
                        flag = true;
                        this.InsertIntoMerchandiseTree(node2, categoryName, categoryCode);
                        break;
                    }
                }
                if (!flag)
                {
                    TreeNode node3 = new TreeNode();
                    System.Drawing.Font font2 = new Font(this.Font, FontStyle.Bold);
                    node3.NodeFont = font2;
                    node3.Name = categoryCode;
                    node3.Text = categoryName;
                    parentNode.Nodes.Add(node3);
                }
            }
        }

        /// <summary>
        /// Clears the AllLoaded flag and reloads the shared member-price table. It returns false
        /// after showing the loader's message if the load fails.
        /// </summary>
        private bool LoadAllMerchandiseMemberPrice()
        {
            bool flag = true;
            string strMsg = "";
            ClassWaitMessage message = new ClassWaitMessage("正在装载数据，请稍候......");
            message.Show();
            FormMain.MemberPrice.AllLoaded = false;
            if (!FormMain.MemberPrice.AllLoad(ref strMsg))
            {
                message.Hide();
                MessageBox.Show(this, "装载商品会员价格信息失败，请参考以下信息：\n\n" + strMsg, "装载商品会员价格信息失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                flag = false;
            }
            message.Hide();
            return flag;
        }

        /// <summary>
        /// Loads the member level table through FormMain, showing a wait message meanwhile. It
        /// returns false after reporting the loader's message.
        /// </summary>
        private bool LoadMemberLevel()
        {
            bool flag = true;
            string strMsg = "";
            ClassWaitMessage message = new ClassWaitMessage("正在装载数据，请稍候......");
            message.Show();
            if (!FormMain.MemberLevel.Load(ref strMsg))
            {
                message.Hide();
                MessageBox.Show(this, "装载会员等级信息失败，请参考以下信息：\n\n" + strMsg, "装载会员等级信息失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                flag = false;
            }
            message.Hide();
            return flag;
        }

        /// <summary>
        /// A level counts as set only if a matching row exists and its price parses to a nonzero
        /// number. Missing rows, non-numeric values and 0 all return false, which matches the
        /// on-screen note that 0 means the price is invalid.
        /// </summary>
        private bool MerchandiseMemberPriceValid(string merchandiseID, string MemberLevel)
        {
            bool flag = false;
            if (FormMain.MemberPrice.AllMemberPriceListDS.Tables.Count > 0)
            {
                DataRow[] rowArray = FormMain.MemberPrice.AllMemberPriceListDS.Tables[0].Select("商品内码='" + EscapeFilterValue(merchandiseID) + "' AND 会员等级='" + EscapeFilterValue(MemberLevel) + "'");
                if (rowArray.Length > 0)
                {
                    string s = rowArray[0]["会员价"].ToString();
                    decimal num = 0M;
                    if (ClassData.IsValidNumber(s))
                    {
                        num = decimal.Parse(s);
                    }
                    if (num != 0M)
                    {
                        flag = true;
                    }
                }
            }
            return flag;
        }

        /// <summary>
        /// Depth-first search from parentNode for the node whose Name equals categoryCode. The
        /// result goes to foundCategoryNode, and the search stops descending once that field is
        /// non-null.
        /// </summary>
        private void SetCategoryNode(TreeNode parentNode, string categoryCode)
        {
            if (this.foundCategoryNode == null)
            {
                if (parentNode.Name == categoryCode)
                {
                    this.foundCategoryNode = parentNode;
                }
                else
                {
                    foreach (TreeNode node in parentNode.Nodes)
                    {
                        this.SetCategoryNode(node, categoryCode);
                    }
                }
            }
        }

        /// <summary>
        /// An empty ID clears the info box. Otherwise the row is looked up by ID. Prices that fail
        /// to parse show as 0.00, and any integral flag other than "否" checks the yes button. A
        /// missing row or missing table reports an internal error and closes the form.
        /// </summary>
        private void SetMerchandiseBaseInfo(string merchandiseID)
        {
            if (merchandiseID != "")
            {
                if (FormMain.MerchandiseInfo.MerchandiseListDS.Tables.Count > 0)
                {
                    DataRow[] rowArray = FormMain.MerchandiseInfo.MerchandiseListDS.Tables[0].Select("商品内码='" + EscapeFilterValue(merchandiseID) + "'");
                    if (rowArray.Length > 0)
                    {
                        this.textBoxMerchandiseName.Text = FormMain.MerchandiseInfo.GetMerchandiseShowName(merchandiseID);
                        this.textBoxUnit.Text = rowArray[0]["计量单位"].ToString();
                        decimal num = 0M;
                        string s = rowArray[0]["参考进价"].ToString();
                        try
                        {
                            num = decimal.Parse(s);
                        }
                        catch
                        {
                        }
                        this.textBoxREFPrice.Text = num.ToString("0.00");
                        decimal num2 = 0M;
                        string str2 = rowArray[0]["零售价"].ToString();
                        try
                        {
                            num2 = decimal.Parse(str2);
                        }
                        catch
                        {
                        }
                        this.textBoxRetailPrice.Text = num2.ToString("0.00");
                        decimal num3 = 0M;
                        string str3 = rowArray[0]["最低售价"].ToString();
                        try
                        {
                            num3 = decimal.Parse(str3);
                        }
                        catch
                        {
                        }
                        this.textBoxLowPrice.Text = num3.ToString("0.00");
                        if (rowArray[0]["是否积分"].ToString() != "否")
                        {
                            this.radioButtonIntegral.Checked = true;
                        }
                        else
                        {
                            this.radioButtonNonIntegral.Checked = true;
                        }
                    }
                    else
                    {
                        MessageBox.Show(this, "错误代码：0704071558。没有装载有效的商品基本信息。", "内部错误", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        this.Close();
                    }
                }
                else
                {
                    MessageBox.Show(this, "错误代码：0704071559。没有装载有效的商品基本信息。", "内部错误", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    this.Close();
                }
            }
            else
            {
                this.textBoxMerchandiseName.Text = "";
                this.textBoxUnit.Text = "";
                this.textBoxREFPrice.Text = "";
                this.textBoxRetailPrice.Text = "";
                this.textBoxLowPrice.Text = "";
                this.radioButtonNonIntegral.Checked = true;
            }
        }

        /// <summary>
        /// Builds a fresh bound table with one row per member level, each priced via
        /// GetMemberPrice, so levels without a stored price show 0. DataSet.Clone copies only the
        /// schema of the shared set. AutoGenerateColumns is off, so only the two designer columns
        /// appear.
        /// </summary>
        private void SetMerchandiseMemberPriceInfo(string merchandiseID)
        {
            if (merchandiseID != "")
            {
                this.MemberPriceListDS.Clear();
                this.MemberPriceListDS = FormMain.MemberPrice.AllMemberPriceListDS.Clone();
                for (int i = 0; i < FormMain.MemberLevel.MemberLevelListDS.Tables[0].Rows.Count; i++)
                {
                    DataRow row = this.MemberPriceListDS.Tables[0].NewRow();
                    row["用户编号"] = FormMain.MemberLevel.MemberLevelListDS.Tables[0].Rows[i]["用户编号"];
                    row["商品内码"] = merchandiseID;
                    row["商品名称"] = FormMain.MerchandiseInfo.GetMerchandiseShowName(merchandiseID);
                    string myMemberLevel = FormMain.MemberLevel.MemberLevelListDS.Tables[0].Rows[i]["等级名称"].ToString();
                    row["会员等级"] = myMemberLevel;
                    decimal memberPrice = this.GetMemberPrice(merchandiseID, myMemberLevel);
                    row["会员价"] = memberPrice;
                    this.MemberPriceListDS.Tables[0].Rows.Add(row);
                }
                this.dataGridViewList.AutoGenerateColumns = false;
                this.dataGridViewList.DataSource = this.MemberPriceListDS;
                this.dataGridViewList.DataMember = this.MemberPriceListDS.Tables[0].TableName;
            }
            else
            {
                this.dataGridViewList.AutoGenerateColumns = false;
                this.dataGridViewList.DataSource = null;
            }
        }

        /// <summary>
        /// Updates only the grid's copy, at the first row matching ID and level case-insensitively.
        /// The shared price table is not touched.
        /// </summary>
        private void SetMerchandiseMemberPriceInList(string merchandiseID, string MemberLevel, decimal MemberPrice)
        {
            for (int i = 0; i < this.MemberPriceListDS.Tables[0].Rows.Count; i++)
            {
                string str = this.MemberPriceListDS.Tables[0].Rows[i]["商品内码"].ToString();
                string str2 = this.MemberPriceListDS.Tables[0].Rows[i]["会员等级"].ToString();
                if ((merchandiseID.ToUpper() == str.ToUpper()) && (MemberLevel.ToUpper() == str2.ToUpper()))
                {
                    this.MemberPriceListDS.Tables[0].Rows[i]["会员价"] = MemberPrice;
                    break;
                }
            }
        }

        /// <summary>
        /// Retail and lowest prices are taken back from the info text boxes, and a blank or
        /// unparsable box gives 0. When the dialog returns OK, the price is re-read from the shared
        /// table rather than from the dialog. It is then copied into the grid row and used to
        /// recolour the tree, and the method returns true.
        /// </summary>
        private bool SetMerchandiseMemberPrice(string merchandiseID, string MemberLevel, decimal CurrentMemberPrice)
        {
            bool flag = false;
            decimal num = 0M;
            try
            {
                num = decimal.Parse(this.textBoxRetailPrice.Text);
            }
            catch
            {
            }
            decimal num2 = 0M;
            try
            {
                num2 = decimal.Parse(this.textBoxLowPrice.Text);
            }
            catch
            {
            }
            string merchandiseShowName = FormMain.MerchandiseInfo.GetMerchandiseShowName(merchandiseID);
            FormInputMerchandiseMemberPrice2 form = new FormInputMerchandiseMemberPrice2(merchandiseID, merchandiseShowName, num, num2, MemberLevel, CurrentMemberPrice);
            if (form.ShowDialog() == DialogResult.OK)
            {
                decimal memberPrice = this.GetMemberPrice(merchandiseID, MemberLevel);
                this.SetMerchandiseMemberPriceInList(merchandiseID, MemberLevel, memberPrice);
                if (this.AllMemberLevelSetted(merchandiseID))
                {
                    this.SetTreeNodeColor(merchandiseID, this.SettedColor);
                }
                else
                {
                    this.SetTreeNodeColor(merchandiseID, this.UnsetColor);
                }
                flag = true;
            }
            return flag;
        }

        /// <summary>
        /// Depth-first search for the node named backslash plus merchandiseID; the name is compared
        /// after Trim. The result goes to foundMerchandiseNode, which stops further descent once
        /// set.
        /// </summary>
        private void SetMerchandiseNode(TreeNode parentNode, string merchandiseID)
        {
            if (this.foundMerchandiseNode == null)
            {
                if (parentNode.Name.Trim() == (@"\" + merchandiseID))
                {
                    this.foundMerchandiseNode = parentNode;
                }
                else
                {
                    foreach (TreeNode node in parentNode.Nodes)
                    {
                        this.SetMerchandiseNode(node, merchandiseID);
                    }
                }
            }
        }

        /// <summary>
        /// Used while filling. A blue node makes its parent blue only if every current child of
        /// that parent, sub-category nodes included, is blue. A black node turns its parent black
        /// at once. Only the immediate parent is touched.
        /// </summary>
        private void SetNodeColor(TreeNode Node, Color NodeColor)
        {
            Node.ForeColor = NodeColor;
            if (NodeColor == this.SettedColor)
            {
                bool flag = true;
                TreeNode parent = Node.Parent;
                foreach (TreeNode node2 in parent.Nodes)
                {
                    if (node2.ForeColor != NodeColor)
                    {
                        flag = false;
                        break;
                    }
                }
                if (flag)
                {
                    parent.ForeColor = NodeColor;
                }
            }
            else
            {
                Node.Parent.ForeColor = NodeColor;
            }
        }

        /// <summary>
        /// Recomputes colours upward from node: a node is blue only if all its children are blue,
        /// and a node without children counts as blue. The walk stops after recolouring the node
        /// named as the root.
        /// </summary>
        private void SetParentNodesColor(TreeNode node)
        {
            bool flag = true;
            foreach (TreeNode node2 in node.Nodes)
            {
                if (node2.ForeColor != this.SettedColor)
                {
                    flag = false;
                    break;
                }
            }
            if (flag)
            {
                node.ForeColor = this.SettedColor;
            }
            else
            {
                node.ForeColor = this.UnsetColor;
            }
            if (node.Name != this.merchandiseTreeRootNodeName)
            {
                this.SetParentNodesColor(node.Parent);
            }
        }

        /// <summary>
        /// Resets the search slot, finds the merchandise node anywhere in the tree, recolours it,
        /// and then re-derives every ancestor's colour. Unknown IDs are ignored.
        /// </summary>
        private void SetTreeNodeColor(string merchandiseID, Color MerchandiseNameColor)
        {
            this.foundMerchandiseNode = null;
            this.SetMerchandiseNode(this.treeViewMerchandise.Nodes[0], merchandiseID);
            if (this.foundMerchandiseNode != null)
            {
                TreeNode foundMerchandiseNode = this.foundMerchandiseNode;
                foundMerchandiseNode.ForeColor = MerchandiseNameColor;
                this.SetParentNodesColor(foundMerchandiseNode.Parent);
            }
        }

        private void treeViewMerchandise_AfterSelect(object sender, TreeViewEventArgs e)
        {
            bool root = false;
            string userSelectedCategoryCode = "";
            // Writes the selected merchandise ID straight into operatingMerchandiseID, which is
            // empty for the root or a category. The info box and the price grid are then refreshed
            // from that ID in turn.
            this.GetUserSelect(ref root, ref userSelectedCategoryCode, ref this.operatingMerchandiseID);
            this.SetMerchandiseBaseInfo(this.operatingMerchandiseID);
            this.SetMerchandiseMemberPriceInfo(this.operatingMerchandiseID);
        }
    }
}
