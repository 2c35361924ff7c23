/*
 * Shows merchandise codes as a read-only tree of root node, category nodes and item nodes. On the
 * form's first activation it loads the category list and the merchandise list through
 * FormMain.MerchandiseInfo, then fetches each category's items and adds one node per item. If
 * either load reports failure, a message box appears and the tree stays empty. The close button is
 * also the form's cancel button, so Escape dismisses the dialog too.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using ClassLibraryMerchandiseInfo;

namespace WindowsApplicationMain.MerchandiseInfo
{
	/// <summary>
	/// 商品编号，嵌套窗体
	/// </summary>
	public class FormMerchandiseCodeList : Form
	{
		#region 窗体控件
		private System.Windows.Forms.TreeView treeViewMerchandise;
		private System.Windows.Forms.Button buttonClose;
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Activated fires every time the form regains focus, so this flag limits the tree load to
		/// the first activation.
		/// </summary>
		private bool FirstActive=true;			//窗体第一次激活是否
        #endregion

        #region 窗体的初始化
        /// <summary>
        /// 窗体的初始化
        /// </summary>
        public FormMerchandiseCodeList()
		{
			InitializeComponent();
		}
        #endregion

        #region 窗体装载
        /// <summary>
        /// 窗体装载，设置窗体的关键键预览
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FormMerchandiseCodeList_Load(object sender, System.EventArgs e)
		{
			//设置关键键预览
			this.KeyPreview=true;
		}
        #endregion

        #region 窗体激活
        /// <summary>
        /// 窗体激活，装载商品的分类和商品数据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FormMerchandiseCodeList_Activated(object sender, System.EventArgs e)
		{
			//对是否第一次激活进行判断
			if(FirstActive)
			{
				// Cleared before loading starts, so activations raised during the load skip the
				// block and do not start a second load.
				FirstActive=false;
				//显示等待信息
				ClassLibraryCommon.ClassWaitMessage oWaitMessage=new ClassLibraryCommon.ClassWaitMessage("正在装载数据，请稍候......");
				oWaitMessage.Show();

				//装载商品树
				LoadMerchandiseTree();

				//设置树控件默认选中项目
				if(treeViewMerchandise.Nodes.Count>0)
			    this.treeViewMerchandise.SelectedNode=treeViewMerchandise.Nodes[0];
			    // The if above has no braces, so only the selection depends on the node count;
			    // Focus and hiding the wait message always run.
			    this.treeViewMerchandise.Focus();

			    //隐藏等待信息
			    oWaitMessage.Hide();
			}
		}
        #endregion

        #region 方法
        /// <summary>
        /// 将指定的类别展开
        /// </summary>
        /// <param name="CategoryName">字符串，商品类别名称</param>
        private void ExpandCategory(string CategoryName)
		{
			//将分类树展开
			treeViewMerchandise.Nodes[0].Expand();
			// Only the direct children of the root are searched, and only the first match is
			// expanded. The comparison trims and upper-cases both sides, so " drinks " matches
			// "DRINKS". The root node must already exist.
			foreach(TreeNode o in treeViewMerchandise.Nodes[0].Nodes)
			{
				if(o.Text.Trim().ToUpper()==CategoryName.Trim().ToUpper())
				{
					//将类别结点展开
					o.Expand();
					break;
				}
			}
		}
        /// <summary>
        /// 装载商品树
        /// </summary>
		private void LoadMerchandiseTree()
		{
			string Message="";
			//装载类别
			if(FormMain.MerchandiseInfo.CategoryListLoad(ref Message))
			{
                //装载商品基本信息
				bool IsOk=false;
				IsOk=FormMain.MerchandiseInfo.MerchandiseListLoad("是",ref Message);
                //商品信息装载成功
				if(IsOk)
				{
					//开始画商品树
					this.treeViewMerchandise.BeginUpdate();
					// Redraw stays suspended from BeginUpdate until EndUpdate below, and the tree
					// is rebuilt from scratch.
					this.treeViewMerchandise.Nodes.Clear();
					//构建根节点
					TreeNode tnRoot=new TreeNode("商品列表");
					this.treeViewMerchandise.Nodes.Add(tnRoot);
					//构建类别节点
					for(int i=0;i<FormMain.MerchandiseInfo.CategoryListRowCount;i++)
					{
						//提取类别
						string oCategoryName=FormMain.MerchandiseInfo.CategoryListDS.Tables[0].Rows[i]["商品类别"].ToString();
						//构建类别节点
						TreeNode tnCategory=new TreeNode(oCategoryName);
						tnRoot.Nodes.Add(tnCategory);

						//取得该类别下的所有商品信息
						DataSet ods=new DataSet();
						// The item query uses the 类别编号 value from the same row whose 商品类别 text
						// labels this node. It fills ods by reference, and only its first table is
						// read.
						FormMain.MerchandiseInfo.GetMerchandiseListDSByCategory("是",FormMain.MerchandiseInfo.CategoryListDS.Tables[0].Rows[i]["类别编号"].ToString(),ref ods);
						//构建商品节点
						for(int j=0;j<ods.Tables[0].Rows.Count;j++)
						{
							string GoodsName=ods.Tables[0].Rows[j]["商品名称"].ToString();
							string MasterType=ods.Tables[0].Rows[j]["主子类别"].ToString();
							string Code=ods.Tables[0].Rows[j]["店内码"].ToString();
							string MemoryCode=ods.Tables[0].Rows[j]["助记码"].ToString();
							// Items of type "子" get two leading spaces. For example, code 1001,
							// name 可乐 and memory code KL give "[1001]  可乐<KL>".
							if(MasterType=="子")GoodsName="  "+GoodsName;
							string GoodsCode="["+Code+"]"+GoodsName+"<"+MemoryCode+">";
							//构建商品节点
							tnCategory.Nodes.Add(GoodsCode);
						}
					}
					this.treeViewMerchandise.EndUpdate();
					// Only the root is expanded, so categories are visible while their item lists
					// stay collapsed.
					this.treeViewMerchandise.Nodes[0].Expand();
				}
				//商品信息装载失败
				else
					MessageBox.Show(this,"装载商品基本信息失败。","提示",MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
			}
				//类别装载失败
			else
				MessageBox.Show(this,"装载商品类别信息失败。","提示",MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
		}
        #endregion

        #region 关闭窗体
		/// <summary>
		/// The same handler runs for Escape, because this button is the form's CancelButton with
		/// DialogResult.Cancel.
		/// </summary>
		private void buttonClose_Click(object sender, System.EventArgs e)
		{
			//关闭窗体
			Close();
		}
        #endregion

        #region 窗体控件私有资源
		#region 组件设计器生成的代码
		/// <summary>
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Managed components are disposed only on an explicit Dispose, not during
			// finalization.
			if( disposing )
			{
				if( components != null )
					components.Dispose();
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormMerchandiseCodeList));
            this.treeViewMerchandise = new System.Windows.Forms.TreeView();
            this.buttonClose = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // treeViewMerchandise
            // 
            this.treeViewMerchandise.HideSelection = false;
            this.treeViewMerchandise.HotTracking = true;
            this.treeViewMerchandise.Location = new System.Drawing.Point(9, 8);
            this.treeViewMerchandise.Name = "treeViewMerchandise";
            this.treeViewMerchandise.Size = new System.Drawing.Size(256, 412);
            this.treeViewMerchandise.TabIndex = 2;
            // 
            // buttonClose
            // 
            this.buttonClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonClose.Location = new System.Drawing.Point(100, 427);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(75, 23);
            this.buttonClose.TabIndex = 3;
            this.buttonClose.Text = "关闭";
            this.buttonClose.UseVisualStyleBackColor = true;
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            // 
            // FormMerchandiseCodeList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonClose;
            this.ClientSize = new System.Drawing.Size(275, 456);
            this.ControlBox = false;
            this.Controls.Add(this.buttonClose);
            this.Controls.Add(this.treeViewMerchandise);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FormMerchandiseCodeList";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "商品编码表";
            this.Activated += new System.EventHandler(this.FormMerchandiseCodeList_Activated);
            this.Load += new System.EventHandler(this.FormMerchandiseCodeList_Load);
            this.ResumeLayout(false);

		}
		#endregion
		#endregion
        #endregion
    }
}
