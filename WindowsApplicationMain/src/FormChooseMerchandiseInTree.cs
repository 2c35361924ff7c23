/*
 * Shows a modal tree of merchandise categories and items, lets the user pick the root, a category
 * or an item, and reports the choice through static fields on FormMain. On first activation it
 * loads the item and category lists into FormMain.MerchandiseInfo. It builds category nodes by
 * code prefix, then hangs each item under the category node whose Name equals its category code,
 * colouring items found in an optional DataSet. Selection state lives in choosedRoot,
 * currentCategoryCode and currentMerchandiseID, refreshed by GetUserSelect, and the OK handler
 * checks it against the AcceptAll, AcceptCategory and AcceptMerchandise flags. Item nodes are told
 * apart from category nodes by a leading backslash in their Name.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using ClassLibraryCommon;

namespace WindowsApplicationMain
{
	public class FormChooseMerchandiseInTree : System.Windows.Forms.Form
	{
		#region 自己添加
		/// <summary>
		/// Guards the data load in the Activated handler so it runs only once, although Activated
		/// fires each time the form regains focus.
		/// </summary>
		private bool FirstActive=true;
		private string currentMerchandiseID="";
		private string currentCategoryCode="";
		private string defaultCategoryID="";
		/// <summary>
		/// Defaults to true while AcceptAll and AcceptCategory default to false, so every
		/// constructor except the three-flag one yields a dialog that accepts only items.
		/// </summary>
		private bool AcceptMerchandise=true;
		/// <summary>
		/// 找到的分类节点
		/// </summary>
		private System.Windows.Forms.TreeNode foundCategoryNode;
		/// <summary>
		/// 可以选择商品根结点
		/// </summary>
		private bool AcceptAll;
		/// <summary>
		/// 可以选择商品分类
		/// </summary>
		private bool AcceptCategory;
		/// <summary>
		/// 是否选择了根结点
		/// </summary>
		private bool choosedRoot;
		/// <summary>
		/// 已初始化的商品清单
		/// </summary>
		private System.Data.DataSet InitedDS;
		/// <summary>
		/// 是否只显示赠品
		/// </summary>
		private bool ShowPresentOnly;
		/// <summary>
		/// 本地数据库连接字符串
		/// </summary>
		private string LocalConnectionString="";

		#endregion
		#region 要传输的参数
		#endregion

		private System.Windows.Forms.Label labelTip;
		private System.Windows.Forms.Button buttonCancel;
		private System.Windows.Forms.Button buttonOK;
		private System.Windows.Forms.TreeView treeViewMerchandise;
		private System.Windows.Forms.Button buttonManagement;
		private System.Windows.Forms.Label labelKeyTip;
		#region 提示处理
		/// <summary>
		/// Node under the pointer at the last MouseMove; compared with LastNode so the hover tip is
		/// rebuilt only when the pointer reaches a different node.
		/// </summary>
		private System.Windows.Forms.TreeNode CurrentNode=new TreeNode();
		private System.Windows.Forms.TreeNode LastNode=new TreeNode();
		/// <summary>
		/// Colour for items found in InitedDS; SetNodeColor also spreads it to a parent once all of
		/// that parent's children share it.
		/// </summary>
		private System.Drawing.Color InintedColor=Color.LightGreen;	//已初始化颜色
		private System.Drawing.Color UnInitedColor=Color.Black;			//未初始化颜色
		#endregion
		private System.ComponentModel.IContainer components;
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows 窗体设计器生成的代码
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormChooseMerchandiseInTree));
            this.labelTip = new System.Windows.Forms.Label();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonOK = new System.Windows.Forms.Button();
            this.treeViewMerchandise = new System.Windows.Forms.TreeView();
            this.buttonManagement = new System.Windows.Forms.Button();
            this.labelKeyTip = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // labelTip
            // 
            this.labelTip.AutoSize = true;
            this.labelTip.BackColor = System.Drawing.SystemColors.Info;
            this.labelTip.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelTip.Location = new System.Drawing.Point(132, 39);
            this.labelTip.Name = "labelTip";
            this.labelTip.Size = new System.Drawing.Size(2, 14);
            this.labelTip.TabIndex = 69;
            this.labelTip.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(269, 450);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(85, 23);
            this.buttonCancel.TabIndex = 4;
            this.buttonCancel.Text = "取消&Q";
            this.buttonCancel.MouseLeave += new System.EventHandler(this.buttonCancel_MouseLeave);
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            this.buttonCancel.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonCancel_MouseMove);
            this.buttonCancel.MouseHover += new System.EventHandler(this.buttonCancel_MouseHover);
            // 
            // buttonOK
            // 
            this.buttonOK.Location = new System.Drawing.Point(83, 450);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(85, 23);
            this.buttonOK.TabIndex = 2;
            this.buttonOK.Text = "选择&S";
            this.buttonOK.MouseLeave += new System.EventHandler(this.buttonOK_MouseLeave);
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            this.buttonOK.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonOK_MouseMove);
            this.buttonOK.MouseHover += new System.EventHandler(this.buttonOK_MouseHover);
            // 
            // treeViewMerchandise
            // 
            this.treeViewMerchandise.HideSelection = false;
            this.treeViewMerchandise.HotTracking = true;
            this.treeViewMerchandise.Location = new System.Drawing.Point(12, 21);
            this.treeViewMerchandise.Name = "treeViewMerchandise";
            this.treeViewMerchandise.Size = new System.Drawing.Size(413, 415);
            this.treeViewMerchandise.TabIndex = 1;
            this.treeViewMerchandise.DoubleClick += new System.EventHandler(this.treeViewMerchandise_DoubleClick);
            this.treeViewMerchandise.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeViewMerchandise_AfterSelect);
            this.treeViewMerchandise.MouseMove += new System.Windows.Forms.MouseEventHandler(this.treeViewMerchandise_MouseMove);
            this.treeViewMerchandise.MouseLeave += new System.EventHandler(this.treeViewMerchandise_MouseLeave);
            this.treeViewMerchandise.KeyDown += new System.Windows.Forms.KeyEventHandler(this.treeViewMerchandise_KeyDown);
            this.treeViewMerchandise.AfterExpand += new System.Windows.Forms.TreeViewEventHandler(this.treeViewMerchandise_AfterExpand);
            // 
            // buttonManagement
            // 
            this.buttonManagement.Location = new System.Drawing.Point(176, 450);
            this.buttonManagement.Name = "buttonManagement";
            this.buttonManagement.Size = new System.Drawing.Size(85, 23);
            this.buttonManagement.TabIndex = 3;
            this.buttonManagement.Text = "新增商品&N";
            this.buttonManagement.MouseLeave += new System.EventHandler(this.buttonManagement_MouseLeave);
            this.buttonManagement.Click += new System.EventHandler(this.buttonManagement_Click);
            this.buttonManagement.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonManagement_MouseMove);
            this.buttonManagement.MouseHover += new System.EventHandler(this.buttonManagement_MouseHover);
            // 
            // labelKeyTip
            // 
            this.labelKeyTip.BackColor = System.Drawing.SystemColors.Info;
            this.labelKeyTip.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelKeyTip.Location = new System.Drawing.Point(279, 9);
            this.labelKeyTip.Name = "labelKeyTip";
            this.labelKeyTip.Size = new System.Drawing.Size(64, 16);
            this.labelKeyTip.TabIndex = 70;
            this.labelKeyTip.Text = "Ctrl+Z";
            this.labelKeyTip.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelKeyTip.Visible = false;
            // 
            // FormChooseMerchandiseInTree
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(437, 485);
            this.ControlBox = false;
            this.Controls.Add(this.labelKeyTip);
            this.Controls.Add(this.labelTip);
            this.Controls.Add(this.buttonManagement);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.treeViewMerchandise);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormChooseMerchandiseInTree";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "请选择商品";
            this.Activated += new System.EventHandler(this.FormChooseMerchandiseInTree_Activated);
            this.Load += new System.EventHandler(this.FormChooseMerchandiseInTree_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
		}
		#endregion

		/// <summary>
		/// When showPresentOnly is true, the tree keeps only rows whose 是否为赠品 column is "是".
		/// defaultCategoryID picks the category opened on first activation, and "" opens the root
		/// instead.
		/// </summary>
		public FormChooseMerchandiseInTree(string categoryID,bool showPresentOnly)
		{
			InitializeComponent();
			InitedDS = null;
			defaultCategoryID = categoryID;
			ShowPresentOnly = showPresentOnly;
		}
		/// <summary>
		/// A non-empty localConnectionString makes both list loaders use that connection and makes
		/// the Load handler hide the management button.
		/// </summary>
		public FormChooseMerchandiseInTree(string categoryID,string localConnectionString)
		{
			InitializeComponent();
			InitedDS = null;
			defaultCategoryID = categoryID;
			LocalConnectionString=localConnectionString;
		}
		/// <summary>
		/// Leaves defaultCategoryID empty, so the root is expanded and selected on first
		/// activation; the three flags drive the checks in buttonOK_Click.
		/// </summary>
		public FormChooseMerchandiseInTree(bool acceptAll,bool acceptCategory,bool acceptMerchandise)
		{
			InitializeComponent();
			InitedDS = null;
			AcceptAll = acceptAll;
			AcceptCategory = acceptCategory;
			AcceptMerchandise = acceptMerchandise;
		}
		/// <summary>
		/// initedDS is read by Inited through the 商品内码 column of its first table; a null set
		/// colours nothing.
		/// </summary>
		public FormChooseMerchandiseInTree(string categoryID,System.Data.DataSet initedDS,System.Drawing.Color initedColor,System.Drawing.Color unInitedColor)
		{
			InitializeComponent();
			defaultCategoryID = categoryID;
			InitedDS = initedDS;
			InintedColor = initedColor;
			UnInitedColor = unInitedColor;
		}
		/// <summary>
		/// Copied into buttonManagement.Enabled only after a successful load in the Activated
		/// handler.
		/// </summary>
		private bool ManageButtonState=true;
		public FormChooseMerchandiseInTree(string categoryID,System.Data.DataSet initedDS,System.Drawing.Color initedColor,System.Drawing.Color unInitedColor,bool manageButtonState)
		{
			InitializeComponent();
			defaultCategoryID = categoryID;
			InitedDS = initedDS;
			InintedColor = initedColor;
			UnInitedColor = unInitedColor;
			ManageButtonState=manageButtonState;
		}


		/// <summary>
		/// The item list loads first, and the category list loads only if that succeeds, each
		/// through the local connection when one was given. Any failure shows the loader's message
		/// and closes the form.
		/// </summary>
		private void FormChooseMerchandiseInTree_Activated(object sender, System.EventArgs e)
		{
			if( FirstActive )
			{
				FirstActive = false;
				// Repaints before the blocking load so the dialog is drawn behind the wait
				// message.
				this.Refresh();
			
				ClassWaitMessage waitMessage = new ClassWaitMessage("正在装载数据，请稍候......");
				waitMessage.Show();

				string Message="";
				bool combineSucceed=false;
				//读取商品列表
				if( LocalConnectionString!="" )
				{
					combineSucceed=FormMain.MerchandiseInfo.MerchandiseListLoad("是" ,LocalConnectionString,ref Message);
				}
				else
				{
					combineSucceed=FormMain.MerchandiseInfo.MerchandiseListLoad("是" ,ref Message);
				}
				if( combineSucceed )
				{
					//读取商品类别清单
					if( LocalConnectionString!="")
					{
						combineSucceed = FormMain.MerchandiseInfo.CategoryListLoad(LocalConnectionString,ref Message);
					}
					else
					{
						combineSucceed = FormMain.MerchandiseInfo.CategoryListLoad(ref Message);
					}
					//绑定商品树
					if( combineSucceed ) 
					{
						FillTree();
						// Marks the root as chosen before anything is selected. The selection made
						// just below raises AfterSelect, which overwrites this from the real node.
						choosedRoot = true;
						if( defaultCategoryID == "")
						{
							this.treeViewMerchandise.Nodes[0].Expand();
							this.treeViewMerchandise.SelectedNode = this.treeViewMerchandise.Nodes[0];
						}
						else
						{
							// If no node matches the code, nothing is selected and choosedRoot
							// stays true.
							this.ExpandCategory(this.treeViewMerchandise.Nodes[0],defaultCategoryID);
						}	
						waitMessage.Hide();
						buttonManagement.Enabled=ManageButtonState;
						treeViewMerchandise.Focus();
					}
					else
					{
						MessageBox.Show(this,Message,"装载商品分类信息失败", MessageBoxButtons.OK ,MessageBoxIcon.Information);
						Close();
					}
				}
				else
				{
					MessageBox.Show(this,Message,"装载商品基本信息失败", MessageBoxButtons.OK ,MessageBoxIcon.Information);
					Close();
				}
			}
		}
		/// <summary>
		/// 加载商品控件，载入所有商品信息
		/// </summary>
		private void FillTree()
		{
			this.treeViewMerchandise.Nodes.Clear();
			this.treeViewMerchandise.BeginUpdate();
			this.treeViewMerchandise.Nodes.Clear();		
			// Categories must be built before items, because FillMerchandiseTree attaches an item
			// only to an existing node with an exactly matching Name.
			FillCategoryTree();
			FillMerchandiseTree();
			this.treeViewMerchandise.EndUpdate();

		}
		/// <summary>
		/// 加载商品分类
		/// </summary>
		private void FillCategoryTree()
		{
			int i;
			string CategoryName;
			string CategoryCode;
			// 生成根节点
			this.treeViewMerchandise.Nodes.Clear();
			System.Windows.Forms.TreeNode RootNode = new TreeNode();
			 System.Drawing.Font FontRoot=new Font(this.Font,System.Drawing.FontStyle.Bold);
			RootNode.NodeFont=FontRoot;
			// The root's Name is its marker: GetUserSelect and InsertIntoMerchandiseTree recognise
			// the root by comparing against this same value.
			RootNode.Name = FormMain.merchandiseTreeRootNodeName;
			RootNode.Text = FormMain.merchandiseTreeRootNodeName;
			this.treeViewMerchandise.Nodes.Add(RootNode);			
			// 根据商品类别清单追加节点
			for(i=0;i<FormMain.MerchandiseInfo.CategoryListDS.Tables[0].Rows.Count;i++)
			{
				CategoryName = FormMain.MerchandiseInfo.CategoryListDS.Tables[0].Rows[i]["商品类别"].ToString();//读取商品类别
				CategoryCode = FormMain.MerchandiseInfo.CategoryListDS.Tables[0].Rows[i]["类别编号"].ToString();//读取商品类别编号
				// Rows are inserted in table order, and nesting depends on it, since a code can
				// only go under a node that already exists.
				InsertIntoMerchandiseTree(RootNode,CategoryName,CategoryCode);//插入到树
			}
		}
		/// <summary>
		/// 为商品树建立分类节点
		/// </summary>
		/// <param name="parentNode">父节点</param>
		/// <param name="categoryName">分类名称</param>
		/// <param name="categoryCode">分类编号</param>

		private void InsertIntoMerchandiseTree(System.Windows.Forms.TreeNode parentNode,string categoryName,string categoryCode)
		{
			// Places a category under the first child whose code is a prefix of its own,
			// descending level by level, or adds it beside the existing children when none
			// matches. Example: rows 01, 0101, 010101, 02 give root > 01 > 0101 > 010101 and root
			// > 02. Had 0101 come before 01, the two would become siblings.
			string existCategoryCode;		//存在的编号
			System.Windows.Forms.TreeNode newNode;		//新节点
			System.Drawing.Font FontNode;

			// 如果父节点为根节点，并且没有下级节点
			if( parentNode.Text == FormMain.merchandiseTreeRootNodeName && parentNode.Nodes.Count==0 )
			{
				// First category under an empty root is added directly; the general path below
				// would create the same node.
				newNode = new TreeNode();
				FontNode=new Font(this.Font,System.Drawing.FontStyle.Bold);
				newNode.NodeFont=FontNode;
				newNode.Name = categoryCode;
				newNode.Text = categoryName;
				parentNode.Nodes.Add(newNode);
				return;
			}
			// 如果当前商品分类应该是父节点的子节点
			bool hasChild=false;
			foreach(TreeNode node in parentNode.Nodes)
			{
				existCategoryCode=node.Name;
				if( categoryCode.IndexOf(existCategoryCode)==0 ) // 是子类节点
				{
					hasChild = true;
					InsertIntoMerchandiseTree(node,categoryName,categoryCode);
					// Only the first prefix match is followed, so with overlapping codes the
					// earlier sibling wins.
					break;
				}
			}
			// 没有匹配的下级分类，则该商品类别作为该父节点的下级节点
			if( ! hasChild )
			{
				newNode = new TreeNode();
				FontNode=new Font(this.Font,System.Drawing.FontStyle.Bold);
				newNode.NodeFont=FontNode;
				newNode.Name = categoryCode;
				newNode.Text = categoryName;
				parentNode.Nodes.Add(newNode);
			}
		}

        /// <summary>
        /// 为商品树建立商品节点
        /// </summary>
        private void FillMerchandiseTree()
        {
            // Adds one node per item row under its category node. Rows filtered out by
            // ShowPresentOnly, or whose category code matches no node, are skipped without notice.
            string merchandiseID;     // 商品内码
            string merchandiseCode;   // 商品编号
            string merchandiseName;   // 商品名称
            string merchandiseCategory;
            string merchandiseSpec;   // 规格
            string merchandiseType;   // 型号
            string merchandiseSize;   // 尺码
            string merchandiseColor;  // 颜色
            string merchandiseBrand;  // 品牌
            string merchandiseManufacturer;   // 厂商
            string merchandisePresent;      //是否为赠品

            System.Windows.Forms.TreeNode newNode;
            for (int i = 0; i < FormMain.MerchandiseInfo.MerchandiseListDS.Tables[0].Rows.Count; i++)
            {
                merchandiseCategory = FormMain.MerchandiseInfo.MerchandiseListDS.Tables[0].Rows[i]["商品类别"].ToString();//类别编号
                merchandiseID = FormMain.MerchandiseInfo.MerchandiseListDS.Tables[0].Rows[i]["商品内码"].ToString();
                merchandiseName = FormMain.MerchandiseInfo.MerchandiseListDS.Tables[0].Rows[i]["商品名称"].ToString();
                merchandiseCode = FormMain.MerchandiseInfo.MerchandiseListDS.Tables[0].Rows[i]["商品编号"].ToString();
                merchandiseSpec = FormMain.MerchandiseInfo.MerchandiseListDS.Tables[0].Rows[i]["规格"].ToString();
                merchandiseType = FormMain.MerchandiseInfo.MerchandiseListDS.Tables[0].Rows[i]["型号"].ToString();
                merchandiseSize = FormMain.MerchandiseInfo.MerchandiseListDS.Tables[0].Rows[i]["尺码"].ToString();
                merchandiseColor = FormMain.MerchandiseInfo.MerchandiseListDS.Tables[0].Rows[i]["颜色"].ToString();
                merchandiseBrand = FormMain.MerchandiseInfo.MerchandiseListDS.Tables[0].Rows[i]["品牌"].ToString();
                merchandiseManufacturer = FormMain.MerchandiseInfo.MerchandiseListDS.Tables[0].Rows[i]["厂商"].ToString();
                merchandisePresent = FormMain.MerchandiseInfo.MerchandiseListDS.Tables[0].Rows[i]["是否为赠品"].ToString();
                if ((this.ShowPresentOnly == false) || (merchandisePresent == "是"))
                {
                    // foundCategoryNode is shared with SetCategoryNode and must be reset before
                    // each search, since that method stops as soon as the field is non-null.
                    foundCategoryNode = null;
                    SetCategoryNode(this.treeViewMerchandise.Nodes[0], merchandiseCategory);
                    if (foundCategoryNode != null)
                    {
                        newNode = new TreeNode();
                        // The leading backslash marks the node as an item; GetUserSelect strips it
                        // to recover the ID.
                        newNode.Name = "\\" + merchandiseID;
                        newNode.Text = FormMain.MerchandiseInfo.GetMerchandiseShowName(merchandiseCode, merchandiseName, merchandiseSpec, merchandiseType, merchandiseSize, merchandiseColor, merchandiseBrand, merchandiseManufacturer);
                        foundCategoryNode.Nodes.Add(newNode);
                        // Colour is decided as each item is added, so a category's colour reflects
                        // only the children present at that moment. An uncoloured item resets its
                        // whole parent chain, and a later coloured item recolours a parent only if
                        // all its siblings then share the colour.
                        if (Inited(merchandiseID))
                        {
                            SetNodeColor(newNode, InintedColor);
                        }
                        else
                            ClearNodeColor(newNode.Parent);
                    }
                }
            }
        }
		/// <summary>
		/// 设置商品树节点颜色
		/// </summary>
		private void SetNodeColor(System.Windows.Forms.TreeNode currentNode,System.Drawing.Color setColor)
		{
			// Colours the node, then checks all its siblings, itself included. If they all have
			// the colour now, the parent is coloured too and the check repeats one level up,
			// stopping at the root or at the first level with a differently coloured sibling.
			bool allChildNodeHasSetColor=true;   //是否子节点都已经设置颜色
			currentNode.ForeColor =setColor;
			if( currentNode.Parent != null )
			{	
				foreach(TreeNode parentNode in currentNode.Parent.Nodes)
				{
					if( parentNode.ForeColor!=setColor)
					{
						allChildNodeHasSetColor=false;
						break;
					}
				}
				if( allChildNodeHasSetColor)
				{
					SetNodeColor(currentNode.Parent,setColor);
				}
			}
		}
		/// <summary>
		/// 恢复商品树节点颜色
		/// </summary>
		private void ClearNodeColor(System.Windows.Forms.TreeNode currentNode)
		{
			// Resets to Color.Black, not to the UnInitedColor field, for this node and every
			// ancestor up to the root.
			currentNode.ForeColor=System.Drawing.Color.Black ;
			if( currentNode.Parent != null )
			{
				ClearNodeColor(currentNode.Parent);
			}
		}
		/// <summary>
		/// 在商品树中找到分类节点
		/// </summary>
		private void SetCategoryNode(System.Windows.Forms.TreeNode parentNode, string categoryCode)
		{
			// Depth-first search by exact Name. Once a match is stored, later recursive calls
			// return at this check, so the first match in tree order wins; the result is left in
			// foundCategoryNode rather than returned.
			if (foundCategoryNode == null)
			{
				if (parentNode.Name == categoryCode)
				{
					foundCategoryNode = parentNode;
				}
				else
				{
					foreach (TreeNode curNode in parentNode.Nodes)
					{
						this.SetCategoryNode(curNode, categoryCode);
					}
				}
			}
		}

		/// <summary>
		/// 如果当前节点是叶子节点则是商品，否则是类别或根结点
		/// </summary>
		private void treeViewMerchandise_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			// Keeps the three selection fields in step with the tree so the KeyDown and
			// DoubleClick handlers can read them.
			GetUserSelect(out choosedRoot,out currentCategoryCode, out currentMerchandiseID);
		}
		/// <summary>
		/// 读取用户当前选择的节点
		/// </summary>
		/// <param name="root">是否为根结点</param>
		/// <param name="categoryCode">商品类别</param>
		/// <param name="merchandiseID">商品编号</param>

		private void GetUserSelect(out bool root,out string categoryCode,out string merchandiseID)
		{
			// Classifies the selected node: the root sets only root, and a Name without a leading
			// backslash is a category code. A backslash Name is an item whose category is looked
			// up from its ID. No selection, or an empty Name, leaves the outputs at false and
			// empty.
			root =false;
			categoryCode="";
			merchandiseID="";
			System.Windows.Forms.TreeNode node;
			node = this.treeViewMerchandise.SelectedNode;
			if( node != null )
			{
				if( node.Name == FormMain.merchandiseTreeRootNodeName )
				{
					root = true;
				}
				else if( node.Name.Length > 0 )
				{
					if( node.Name.Substring(0,1) != "\\" )
					{
						categoryCode = node.Name;	//当前节点是分类
					}
					else
					{
						// Example: a Name made of a backslash followed by 123 gives merchandiseID
						// 123.
						merchandiseID = node.Name.Substring(1,node.Name.Length-1);//当前节点是商品
						categoryCode = FormMain.MerchandiseInfo.GetMerchandiseCategoryCode(merchandiseID);
					}
				}
			}
		}

		/// <summary>
		/// Re-reads the selection rather than trusting the fields, checks it against the accept
		/// flags, and writes FormMain.ChoosedRoot, ChoosedCatagoryID and ChoosedMerchandiseID
		/// before closing. A rejected choice keeps the dialog open and returns focus to the tree.
		/// </summary>
		private void buttonOK_Click(object sender, System.EventArgs e)
		{
			bool selectedRoot;
			string selecteCategoryCode;
			string selecteMerchandiseID;
			GetUserSelect(out selectedRoot,out selecteCategoryCode, out selecteMerchandiseID);
			currentMerchandiseID=selecteMerchandiseID;
			currentCategoryCode=selecteCategoryCode;
			choosedRoot=selectedRoot;

			// The root is accepted only when AcceptAll is set. Otherwise the root yields empty
			// codes and is rejected by the checks below.
			if(AcceptAll==true && choosedRoot==true)
			{
				FormMain.ChoosedRoot = true;
				FormMain.ChoosedCatagoryID="";
				FormMain.ChoosedMerchandiseID="";
				Close();
			}
			else
			{
				FormMain.ChoosedRoot = false;
				if(AcceptCategory && AcceptMerchandise)
				{
					// Category and item both allowed: an item node also fills the category code,
					// so either kind passes.
					if( currentCategoryCode != "" || currentMerchandiseID != "")
					{
						FormMain.ChoosedCatagoryID = currentCategoryCode;
						FormMain.ChoosedMerchandiseID = currentMerchandiseID.Trim();
						Close();
					}
					else
					{
						MessageBox.Show(this,"请您选择商品或商品类别。","选择无效", MessageBoxButtons.OK ,MessageBoxIcon.Information);				
						this.treeViewMerchandise.Focus();
					}
				}
				else if(AcceptCategory==false && AcceptMerchandise)
				{
					if(  currentMerchandiseID != "")
					{
						FormMain.ChoosedCatagoryID = currentCategoryCode;
						FormMain.ChoosedMerchandiseID = currentMerchandiseID.Trim();
						Close();
					}
					else
					{
						MessageBox.Show(this,"请您选择商品。","选择无效", MessageBoxButtons.OK ,MessageBoxIcon.Information);						
						this.treeViewMerchandise.Focus();
					}
				}
				else if(AcceptCategory && AcceptMerchandise==false)
				{
					// Category only: an item node has a category code too, so the empty item ID is
					// what rejects it.
					if(  currentCategoryCode != "" && currentMerchandiseID == "")
					{
						FormMain.ChoosedCatagoryID = currentCategoryCode;
						FormMain.ChoosedMerchandiseID = currentMerchandiseID.Trim();
						Close();
					}
					else
					{
						MessageBox.Show(this,"请您选择商品类别。","选择无效", MessageBoxButtons.OK ,MessageBoxIcon.Information);
						this.treeViewMerchandise.Focus();
					}
				}
				else
				{
					// Reached when both AcceptCategory and AcceptMerchandise are false; the form
					// stays open.
					MessageBox.Show(this,"系统设置错误，没有适当的选项。","内部错误", MessageBoxButtons.OK ,MessageBoxIcon.Information);
				}
			}
		}

		private void buttonCancel_Click(object sender, System.EventArgs e)
		{
			
			// Clears all three outputs so the caller sees no choice.
			FormMain.ChoosedRoot = false;
			FormMain.ChoosedCatagoryID="";
			FormMain.ChoosedMerchandiseID="";
			Close();
		}

		private void treeViewMerchandise_DoubleClick(object sender, System.EventArgs e)
		{
			string currentPath = this.treeViewMerchandise.SelectedNode.FullPath;
			// Only an item node is confirmed here; a double-click on the root or a category
			// changes nothing beyond refreshing the selection fields.
			this.GetUserSelect(out choosedRoot,out currentCategoryCode, out currentMerchandiseID);
			if(currentMerchandiseID !="")
			{
				buttonOK_Click(sender,e);
			}   
		}
		
		private void treeViewMerchandise_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
		   // Rebuilds the tip only when the pointer enters a different node or leaves all nodes,
		   // so the item list is not rescanned on every mouse move.
		   CurrentNode=treeViewMerchandise.GetNodeAt(e.X, e.Y); 
			if (CurrentNode!=LastNode)
			{ 
				LastNode = CurrentNode;
				if (CurrentNode!= null)
				{
					string Merchandisename = GetUserSelectedMerchandiseName(CurrentNode);
					if(Merchandisename != "")
					{
						string MerchandiseInfoDetail =GetMerchandiseInfo(Merchandisename.Trim());
						if(MerchandiseInfoDetail != "")
						{
                            labelTip.Text = MerchandiseInfoDetail;
                            labelTip.Left = e.X + 30;
                            labelTip.Top = e.Y - 32;
                            labelTip.Show();
						}
						else
						{
							labelTip.Hide();
						}
					}
					else
					{
						labelTip.Hide();
					}
				}
				else
				{
					labelTip.Hide();
				}
			}	
		}
		private string GetUserSelectedMerchandiseName(TreeNode selectedNode)
		{
			string merchandisename="";
			if(selectedNode != null)
			{
				// Returns Text only when the node's Name is exactly one backslash. For any other
				// node, including one named by a backslash and an ID, it returns an empty string
				// and the tip is hidden.
				if(selectedNode.Name == "\\")
				{
					merchandisename=selectedNode.Text;
				}
			}	
			return merchandisename;
		}
		/// <summary>
		/// 鼠标放在右侧tree的商品节点显示该商品其他信息
		/// </summary>
		/// <param name="MerchandiseName">商品名称</param>
		private string GetMerchandiseInfo(string MerchandiseName)
		{
             string Message="";
			// Linear scan over MerchandiseListRowCount rows with a case-insensitive name match.
			// The first matching row supplies short name, unit and spec; an empty result means no
			// match.
			for(int i=0;i<FormMain.MerchandiseInfo.MerchandiseListRowCount;i++)
			{
				string MerchandiseNameTemp;
				MerchandiseNameTemp=FormMain.MerchandiseInfo.MerchandiseListDS.Tables[0].Rows[i]["商品名称"].ToString();
				if(MerchandiseName.ToUpper()==MerchandiseNameTemp.ToUpper())
				{
					    string FastName;
						string MerchandiseUnit;
						string MerchandiseCode;
						string MerchandiseSpec;
						FastName=FormMain.MerchandiseInfo.MerchandiseListDS.Tables[0].Rows[i]["简称"].ToString();
						MerchandiseUnit=FormMain.MerchandiseInfo.MerchandiseListDS.Tables[0].Rows[i]["计量单位"].ToString();
						MerchandiseCode=FormMain.MerchandiseInfo.MerchandiseListDS.Tables[0].Rows[i]["商品编号"].ToString();
						MerchandiseSpec=FormMain.MerchandiseInfo.MerchandiseListDS.Tables[0].Rows[i]["规格"].ToString();
						Message="商品名称："+MerchandiseName+"\n"
							+"商品简称："+FastName+"\n"
							+"计量单位："+MerchandiseUnit+"\n"
                            + "规格：" + MerchandiseSpec;

					break;
				}
			}	
			return Message;
		}

		
		private void treeViewMerchandise_MouseLeave(object sender, System.EventArgs e)
		{
			// Hides only the item tip; labelKeyTip is shown and hidden by the button handlers.
			this.labelTip.Visible=false;
		}
		/// <summary>
		/// 展开并选中指定的分类节点
		/// </summary>
		/// <param name="parentNode">父节点</param>
		/// <param name="showCategoryCode">分类编号</param>
		private bool ExpandCategory(System.Windows.Forms.TreeNode parentNode,string showCategoryCode)
		{
			// Depth-first search comparing trimmed, upper-cased Names. The first match is expanded
			// and selected, and true is passed back up so every level stops looping. Only nodes
			// below parentNode are tested, so passing the root never selects the root itself.
			bool selectCategorySucceed=false;
			foreach(TreeNode curNode in parentNode.Nodes)
			{
				if( curNode.Name.Trim().ToUpper()==showCategoryCode.Trim().ToUpper())
				{
					curNode.Expand();
					this.treeViewMerchandise.SelectedNode=curNode;
					selectCategorySucceed=true;
					break;
				}
				else
				{	
					if(curNode.Nodes.Count>0)
					{
						selectCategorySucceed = ExpandCategory(curNode,showCategoryCode);
						if(selectCategorySucceed)
						{
							break;
						}
					}
				}
			}
			return selectCategorySucceed;
		}

		private void buttonManagement_Click(object sender, System.EventArgs e)
		{
            // The selection is saved first so the same category can be reopened after
            // FormSetPresent closes and the tree is rebuilt. The rebuild uses whatever lists
            // FormMain.MerchandiseInfo holds at that point.
            if (ShowPresentOnly)
            {//赠品管理
                GetUserSelect(out choosedRoot, out currentCategoryCode, out currentMerchandiseID);
                WindowsApplicationMain.Member.FormSetPresent formSetPresent = new WindowsApplicationMain.Member.FormSetPresent();
                formSetPresent.ShowDialog();
                FillTree();
                ExpandCategory(this.treeViewMerchandise.Nodes[0], currentCategoryCode);
            } 
            else if (FormMain.MenuMerchandiseInfo.Enabled)
            {//商品信息管理
                // FormMain.ChoosedMerchandiseID is cleared before the management form opens; the
                // check below reads a different field, MerchandiseInfo.ChoosedMerchandiseID.
                FormMain.ChoosedMerchandiseID = "";
                ClassLibraryMerchandiseInfo.FormMerchandiseInfo formMerchandiseInfo = new ClassLibraryMerchandiseInfo.FormMerchandiseInfo("FormChooseMerchandiseInTree", FormMain.SystemParameter, FormMain.MerchandiseInfo, "", FormMain.currentStaffModifyPermission);
                formMerchandiseInfo.MinimizeBox = false;
                formMerchandiseInfo.WindowState = FormWindowState.Normal;
                formMerchandiseInfo.StartPosition = FormStartPosition.CenterScreen;
                formMerchandiseInfo.ShowDialog(this);

                // If no item was picked in the management form, the tree is rebuilt and the
                // category in FormMain.ChoosedCatagoryID is opened and kept as the new default. If
                // an item was picked there, it is passed straight out and this dialog closes
                // without the accept-flag checks.
                if (FormMain.MerchandiseInfo.ChoosedMerchandiseID == "")
                {
                    ClassWaitMessage waitMessage = new ClassWaitMessage("正在装载数据，请稍候......");
                    waitMessage.Show();
                    this.FillTree();
                    defaultCategoryID = FormMain.ChoosedCatagoryID;
                    this.ExpandCategory(this.treeViewMerchandise.Nodes[0], defaultCategoryID);
                    waitMessage.Hide();
                    treeViewMerchandise.Focus();
                }
                else
                {
                    FormMain.ChoosedMerchandiseID = FormMain.MerchandiseInfo.ChoosedMerchandiseID;
                    Close();
                }
            }
            else
            {
                MessageBox.Show(this, "您没有使用商品基本信息管理功能的权限。", "拒绝访问", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
		}

		/// <summary>
		/// Looks only two levels below the root, at the direct children of top-level categories,
		/// and selects the first whose trimmed text matches case-insensitively. Deeper nodes are
		/// never reached.
		/// </summary>
		private void SelectNode(string MerchandiseName)
		{
			foreach(TreeNode firstNode in treeViewMerchandise.Nodes[0].Nodes)//遍历节点
			{
				bool find=false;
				foreach(TreeNode secondNode in firstNode.Nodes)
				{
					if(secondNode.Text.Trim().ToUpper()==MerchandiseName.Trim().ToUpper())
					{
						this.treeViewMerchandise.SelectedNode =secondNode;
						find = true;
						break;
					}
				}
				if(find)
				{
					break;
				}
			}
		}

		private void treeViewMerchandise_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// Enter on the root or a category sends a Right-arrow key, which expands the node. On
			// an item it confirms like the OK button, relying on currentMerchandiseID set by
			// AfterSelect.
			if(e.KeyCode == Keys.Return)
			{
				if(this.currentMerchandiseID=="")
				{
					SendKeys.Send("{RIGHT}");
				}
				else
				{
					this.buttonOK_Click(sender,e);
				}
			}
		}
		/// <summary>
		/// Trimmed, case-insensitive match of the ID against column 商品内码 in the first table of
		/// InitedDS; a null set or one with no tables gives false. It runs once per item row, so
		/// the cost grows with both row counts.
		/// </summary>
		private bool Inited(System.String merchandiseID)
		{
			bool hasInited = false;
			if (InitedDS != null)
			{
				if (InitedDS.Tables.Count > 0)
				{
					for (int i = 0; i < InitedDS.Tables[0].Rows.Count; i++)
					{
						string tmp = InitedDS.Tables[0].Rows[i]["商品内码"].ToString();  
						if (merchandiseID.Trim().ToUpper() == tmp.Trim().ToUpper() )
						{
							hasInited = true;
							break;
						}
					}
				}
				else
					hasInited=false;
			}
			else
				hasInited=false;

			return hasInited;
		}

		/// <summary>
		/// Load runs before the first Activated, so the button layout and captions are set before
		/// the data load begins.
		/// </summary>
		private void FormChooseMerchandiseInTree_Load(object sender, System.EventArgs e)
		{
			this.labelTip.Visible = false;
			this.KeyPreview = true;
			if(LocalConnectionString!="")
			{
				this.buttonManagement.Visible =false;
				// With the management button hidden, OK widens by 40 px while Cancel moves left 40
				// px and widens 40 px. OK then spans 83 to 208 and Cancel 229 to 354, closing the
				// gap.
				this.buttonOK.Width=this.buttonOK.Width+40;
				this.buttonCancel.Left=this.buttonCancel.Left-40;
				this.buttonCancel.Width=this.buttonCancel.Width+40;
			}
			if (this.ShowPresentOnly==true)
            {
                this.Text = "请选择赠品";
                this.buttonOK.Text = "选择赠品&S";
                this.buttonManagement.Text = "新增赠品&N";
            }
            this.Refresh();			
		}

		private void buttonOK_MouseHover(object sender, System.EventArgs e)
		{
			// MouseX and MouseY hold the pointer in form coordinates, recorded by the matching
			// MouseMove handler, so the key tip appears 20 px right of the pointer.
			labelKeyTip.Left=MouseX+20;
			labelKeyTip.Top=MouseY;
			labelKeyTip.Text="Alt+S";
			labelKeyTip.Show();
		}

		private void buttonOK_MouseLeave(object sender, System.EventArgs e)
		{
			labelKeyTip.Hide();
		}

		/// <summary>
		/// Shared by all three buttons; each MouseMove adds its button's Left and Top to turn
		/// button coordinates into form coordinates.
		/// </summary>
		private int MouseX=0;
		private int MouseY=0;
		private void buttonOK_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			MouseX=e.X+this.buttonOK.Left;
			MouseY=e.Y+this.buttonOK.Top;
		}
		private void buttonManagement_MouseHover(object sender, System.EventArgs e)
		{
			labelKeyTip.Left=MouseX+20;
			labelKeyTip.Top=MouseY;
			labelKeyTip.Text="Alt+N";
			labelKeyTip.Show();

		}

		private void buttonManagement_MouseLeave(object sender, System.EventArgs e)
		{
			labelKeyTip.Hide();
		}

		private void buttonManagement_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			MouseX=e.X+this.buttonManagement.Left;
			MouseY=e.Y+this.buttonManagement.Top;	
		}

		private void buttonCancel_MouseHover(object sender, System.EventArgs e)
		{
			labelKeyTip.Left=MouseX+20;
			labelKeyTip.Top=MouseY;
			labelKeyTip.Text="Alt+Q";
			labelKeyTip.Show();
		}

		private void buttonCancel_MouseLeave(object sender, System.EventArgs e)
		{
			labelKeyTip.Hide();
		}

		private void buttonCancel_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			MouseX=e.X+this.buttonCancel.Left;
			MouseY=e.Y+this.buttonCancel.Top;		
		}
		/// <summary>
        /// 任意一个节点展开时，当前节点设置为展开的节点
		/// </summary>
		private void treeViewMerchandise_AfterExpand(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			// Selecting the expanded node raises AfterSelect, so expanding a node by mouse or by
			// the Enter key also updates the selection fields.
			treeViewMerchandise.SelectedNode =e.Node;
		}

	}
}
