/*
 * Shows a staff grid beside a checkbox tree built from the main window's menu, so an operator can
 * grant or revoke each menu function for each staff member. Permission rows live in DSPermission,
 * a local copy of the shared FormMain.Staff permission table. Checking or unchecking nodes adds or
 * removes rows there, and saving sends one staff member's function list back through
 * UpdateStaffPermissionList. Changing the selected staff row offers to save pending edits and then
 * repaints the tree from DSPermission. PermissionTreeRefreshing mutes the AfterCheck handler while
 * code sets checkboxes, and AllowLogin decides whether user changes are kept or reverted.
 */
using System;
using System.Data;
using System.Globalization;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data.SqlClient;
using ClassLibraryCommon;

namespace WindowsApplicationMain.Login
{
	/// <summary>
	/// FormUserPermission 用户权限
	/// </summary>
	public class FormUserPermission : Form
	{

		#region 变量和属性

		/// <summary>
		/// Data is loaded once, on the first Activated event rather than in Load, so the form is
		/// already maximized and painted before the wait message appears.
		/// </summary>
		private bool FirstActived = true;

		/// <summary>
		/// Set while ResizeDataGridView runs so the ColumnWidthChanged it triggers does not start
		/// another resize.
		/// </summary>
		private bool Layoutting = false;
		/// <summary>
		/// True after the user edits the tree since the last repaint or save; it triggers the save
		/// prompt on row change, and Save does nothing while it is false.
		/// </summary>
		private bool PermissionModified = false;
		/// <summary>
		/// Set through SetTreeNodesEnableState; when false, AfterCheck reverts every user checkbox
		/// change instead of recording it.
		/// </summary>
		private bool AllowLogin = false;

		/// <summary>
		/// True while code sets node checkboxes, so AfterCheck ignores those changes and does not
		/// treat them as user edits.
		/// </summary>
		private bool PermissionTreeRefreshing = false;

		private DataSet DS = new DataSet();
		/// <summary>
		/// Working copy whose first table holds one row per granted function, with staff name,
		/// login name and function name columns.
		/// </summary>
		private DataSet DSPermission = new DataSet();

		/// <summary>
		/// Needed to read menuStrip1, whose items become the permission tree.
		/// </summary>
		private FormMain MainWindow;

		/// <summary>
		/// Staff shown before the current row change; empty until the first selection, so the first
		/// selection never prompts.
		/// </summary>
		private string LastStaffName = "";

		private IContainer components = null;
		private SplitContainer splitContainer1;
		private DataGridView dataGridViewList;
		private TreeView treeView;
		private DataGridViewTextBoxColumn 员工姓名;
		private DataGridViewTextBoxColumn 登录名称;
		private Button buttonClose;
		private Button buttonSave;
		private Button buttonCopyTo;
		private Button buttonHelp;
		private Button buttonRestore;

		#endregion


		public FormUserPermission(FormMain mainWindow)
		{
			InitializeComponent();
			MainWindow = mainWindow;
		}


		#region 界面装入代码

		/// <summary>
		/// Sizes the grid columns once; Layoutting stops the resulting ColumnWidthChanged events
		/// from resizing again.
		/// </summary>
		private void FormUserPermission_Load(object sender, EventArgs e)
		{
			this.KeyPreview = true;
			this.Refresh();
			Layoutting = true;
			ClassInterface.ResizeDataGridView(ref dataGridViewList);
			Layoutting = false;
		}

		private void FormUserPermission_Activated(object sender, EventArgs e)
		{
			if (FirstActived)
			{
				FirstActived = false;

				this.WindowState = FormWindowState.Maximized;
				this.Refresh();

				ClassWaitMessage MyWaitMessage = new ClassWaitMessage("正在装载数据，请稍候......");
				MyWaitMessage.Show();

				string ErrorMessage = "";

				// The tree and DSPermission are filled before the staff grid is bound, so the
				// row-selection handler finds both ready when the grid sets its first current
				// cell.
				LoadPermissionTree();				
				if (LoadStaffPermissionList(ref ErrorMessage))
				{
					if (LoadStaffList(ref ErrorMessage))
					{
						treeView.ExpandAll();
						TreeNode tn = treeView.Nodes[0];
						treeView.SelectedNode = tn;
						MyWaitMessage.Hide();
						// Cleared after the initial fill so the first repaint is not counted as a
						// user edit.
						PermissionModified = false;
					}
					else
					{
						MyWaitMessage.Hide();
						MessageBox.Show(this, ErrorMessage, "装载员工基本信息列表失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					}
				}
				else
				{
					MyWaitMessage.Hide();
					MessageBox.Show(this, ErrorMessage, "装载员工权限列表失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				}
			}
		}

		#endregion


		#region 装载员工列表

		/// <summary>
		/// On success, replaces DS with a copy of the shared staff list and binds it; on failure,
		/// appends a coded message to ErrorMessage and leaves the grid unchanged.
		/// </summary>
		private bool LoadStaffList(ref string ErrorMessage)
		{
			bool IsOK = false;

			if (FormMain.Staff.Load(ref ErrorMessage))
			{
				DS.Clear();
				DS = FormMain.Staff.StaffListDS.Copy();
				// Without this, the grid would add a column for every table field instead of only
				// the two designer columns, which bind through DataPropertyName.
				dataGridViewList.AutoGenerateColumns = false;
				dataGridViewList.DataSource = DS;
				dataGridViewList.DataMember = DS.Tables[0].TableName;
				IsOK = true;
			}
			else
			{
				ErrorMessage = ErrorMessage + "错误代码：0606081400。装载员工基本信息列表失败。\n";
			}

			return IsOK;
		}

		/// <summary>
		/// Resizes only for width changes that do not come from ResizeDataGridView itself.
		/// </summary>
		private void dataGridViewList_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
		{
			if (!Layoutting)
			{
				Layoutting = true;
				ClassInterface.ResizeDataGridView(ref dataGridViewList);
				Layoutting = false;
			}
		}

		private void dataGridViewList_Resize(object sender, EventArgs e)
		{
			Layoutting = true;
			ClassInterface.ResizeDataGridView(ref dataGridViewList);
			Layoutting = false;
		}

		#endregion


		#region 装载权限树

		/// <summary>
		/// Rebuilds the tree with two roots: node 0 holds one branch per top-level menu item,
		/// skipping items with empty text and the close, restore and minimize entries. Node 1, the
		/// POS node, has no children. Node text is the function name stored in permission rows, so
		/// renaming a menu item detaches any rows saved under the old text.
		/// </summary>
		private void LoadPermissionTree()
		{
			treeView.BeginUpdate();

			treeView.Nodes.Clear();

			TreeNode RootNode = new TreeNode("生财宝 - 管理功能");
			TreeNode POSNode = new TreeNode("生财宝 - 收款机(POS)功能");

			for (int i = 0; i < MainWindow.menuStrip1.Items.Count; i++)
			{
				string Text = MainWindow.menuStrip1.Items[i].Text;
				if (Text != "" && Text != "关闭(&C)" && Text != "还原(&R)" && Text != "最小化(&N)")
				{
					ToolStripMenuItem tsmi = (ToolStripMenuItem)MainWindow.menuStrip1.Items[i];
					InsertNode(tsmi, ref RootNode);
				}
			}

			treeView.Nodes.Add(RootNode);
			treeView.Nodes.Add(POSNode);

			treeView.EndUpdate();
		}

		/// <summary>
		/// Adds a node for MenuItem under ParentNode and recurses into its drop-down items. Items
		/// whose type differs from that of the first drop-down item, such as separators when the
		/// first item is a menu item, get no node.
		/// </summary>
		private void InsertNode(ToolStripMenuItem MenuItem, ref TreeNode ParentNode)
		{
			string Text = MenuItem.Text;

			TreeNode tn = new TreeNode(Text);
			ParentNode.Nodes.Add(tn);

			for (int i = 0; i < MenuItem.DropDownItems.Count; i++)
			{
				if (MenuItem.DropDownItems[i].GetType().Equals(MenuItem.DropDownItems[0].GetType()))
				{
					ToolStripMenuItem SubMenuItem = (ToolStripMenuItem)MenuItem.DropDownItems[i];
					InsertNode(SubMenuItem, ref tn);
				}
			}			
		}

		/// <summary>
		/// Refreshes DSPermission from the shared store; on failure it adds nothing to
		/// ErrorMessage, which keeps whatever LoadStaffPermission put there.
		/// </summary>
		private bool LoadStaffPermissionList(ref string ErrorMessage)
		{
			bool IsOK = false;

			if (FormMain.Staff.LoadStaffPermission(ref ErrorMessage))
			{
				DSPermission.Clear();
				DSPermission = FormMain.Staff.StaffPermissionListDS.Copy();
				IsOK = true;
			}

			return IsOK;
		}

		#endregion


		/// <summary>
		/// Example: after editing staff A's tree, the user clicks staff B, and the prompt names A.
		/// Yes saves A's rows; No calls Restore, which reloads DSPermission and drops A's unsaved
		/// rows. Either way, the tree is then repainted for B.
		/// </summary>
		private void dataGridViewList_CurrentCellChanged(object sender, EventArgs e)
		{
			if (dataGridViewList.CurrentCell != null)
			{
				int RowIndex = dataGridViewList.CurrentCellAddress.Y;
				if (dataGridViewList["员工姓名", RowIndex].Value != null)
				{
					string StaffName = dataGridViewList["员工姓名", RowIndex].Value.ToString();
					string LoginName = dataGridViewList["登录名称", RowIndex].Value.ToString();

					if (PermissionModified && LastStaffName != "")
					{
						DialogResult dr = MessageBox.Show(this, "您修改的“" + LastStaffName + "”的权限设置尚未保存，是否保存？", "是否保存", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
						if (dr == DialogResult.Yes)
						{
							SavePermission(LastStaffName);
							PermissionTreeRefreshing = true;
							SetPermissionTree(StaffName);
							// The administrator and staff whose login name is the barred-login
							// marker get a locked tree: AllowLogin false.
							if (StaffName.Trim() == "管理员" || LoginName.Trim() == "禁止登录")
							{
								SetTreeNodesEnableState(false);
							}
							else
							{
								SetTreeNodesEnableState(true);
							}
							PermissionTreeRefreshing = false;
						}
						else
						{
							Restore();
							PermissionTreeRefreshing = true;
							SetPermissionTree(StaffName);
							if (StaffName.Trim() == "管理员" || LoginName.Trim() == "禁止登录")
							{
								SetTreeNodesEnableState(false);
							}
							else
							{
								SetTreeNodesEnableState(true);
							}
							PermissionTreeRefreshing = false;
						}
					}
					else
					{
						PermissionTreeRefreshing = true;
						SetPermissionTree(StaffName);
						if (StaffName.Trim() == "管理员" || LoginName.Trim() == "禁止登录")
						{
							SetTreeNodesEnableState(false);
						}
						else
						{
							SetTreeNodesEnableState(true);
						}
						PermissionTreeRefreshing = false;
					}
					LastStaffName = StaffName;
				}
			}
		}

		/// <summary>
		/// After a save, StaffPermissionListLoaded is false, so the rows are reloaded from the
		/// store before painting. If that fails, an error is shown and the tree keeps its old
		/// checks. SetTreeNode walks only node 0, so the POS node is set separately here.
		/// </summary>
		private void SetPermissionTree(string StaffName)
		{
			bool IsOK = true;

			if (!FormMain.Staff.StaffPermissionListLoaded)
			{
				string ErrorMessage = "";
				if (FormMain.Staff.LoadStaffPermission(ref ErrorMessage))
				{
					DSPermission.Clear();
					DSPermission = FormMain.Staff.StaffPermissionListDS.Copy();
				}
				else
				{				 
					MessageBox.Show(this, ErrorMessage, "装载权限基本信息失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					IsOK = false;
				}
			}

			if (IsOK)
			{
				TreeNode RootNode = treeView.Nodes[0];
				SetTreeNode(StaffName, ref RootNode);
				PermissionModified = false;
				
				if (FunctionNameExist(StaffName, "生财宝 - 收款机(POS)功能") || StaffName.Trim() == "管理员")
				{
					treeView.Nodes[1].Checked = true;
				}
				else
				{
					treeView.Nodes[1].Checked = false;
				}
			}
		}

		/// <summary>
		/// For the administrator, every node under Node is checked regardless of stored rows. For
		/// anyone else, each node is checked exactly when a row with its text exists, independently
		/// of its parent.
		/// </summary>
		private void SetTreeNode(string StaffName, ref TreeNode Node)
		{			
			if (StaffName.Trim() == "管理员")
			{
				SelectNode(ref Node);
			}
			else
			{
				string FunctionName = Node.Text;
				if (FunctionNameExist(StaffName, FunctionName))
				{
					Node.Checked = true;
				}
				else
				{
					Node.Checked = false;
				}

				for (int i = 0; i < Node.Nodes.Count; i++)
				{
					TreeNode tn = Node.Nodes[i];
					SetTreeNode(StaffName, ref tn);
				}
			}
		}

		/// <summary>
		/// Builds a DataTable.Select filter on staff name and function name. Single quotes are
		/// doubled as the filter syntax requires, so a name containing an apostrophe still matches
		/// instead of breaking the expression.
		/// </summary>
		private bool FunctionNameExist(string StaffName, string FunctionName)
		{
			bool IsExisting = false;

			string filterString = "员工姓名='" + StaffName.Replace("'", "''") + "' AND 功能名称='" + FunctionName.Replace("'", "''") + "'";
			DataRow[] rows = DSPermission.Tables[0].Select(filterString);
			if (rows.Length > 0)
			{
				IsExisting = true;
			}

			return IsExisting;
		}

		private void SelectNode(ref TreeNode Node)
		{
			Node.Checked = true;
			for (int i = 0; i < Node.Nodes.Count; i++)
			{
				TreeNode tn = Node.Nodes[i];
				SelectNode(ref tn);
			}
		}


		#region 关闭项目

		private void buttonClose_Click(object sender, EventArgs e)
		{
			Close();
		}

		#endregion		


		#region 设置权限

		/// <summary>
		/// When changes are allowed, each user check inserts a row and each uncheck deletes one,
		/// and the new state is copied to the children. Each child assignment raises AfterCheck
		/// again, so the whole subtree follows. When changes are not allowed, the node is put back:
		/// checked for the administrator, unchecked for anyone else, such as barred staff.
		/// </summary>
		private void treeView_AfterCheck(object sender, TreeViewEventArgs e)
		{
			if (!PermissionTreeRefreshing)
			{
				if (AllowLogin)
				{
					string FunctionName = e.Node.Text;
					if (e.Node.Checked)
					{
						InsertFunction(FunctionName);
					}
					else
					{
						DeleteFunction(FunctionName);
					}
					PermissionModified = true;

					for (int i = 0; i < e.Node.Nodes.Count; i++)
					{
						e.Node.Nodes[i].Checked = e.Node.Checked;
					}
				}
				else
				{
					string StaffName = GetCurrentStaffName();
					if (StaffName.Trim() == "管理员")
					{
						MessageBox.Show(this, "您不能修改管理员的权限。", "操作无效", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

						PermissionTreeRefreshing = true;
						e.Node.Checked = true;
						PermissionTreeRefreshing = false;
					}
					else
					{
						MessageBox.Show(this, "您不能授予禁止登录的员工使用任何功能的权限。\n\n如果您想要设置该员工的权限，请先使用员工基本信息功能为该员工设置登录名称和密码允许其登录。", "授权无效", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

						PermissionTreeRefreshing = true;
						e.Node.Checked = false;
						PermissionTreeRefreshing = false;
					}
					PermissionModified = false;
				}				
			}
		}

		/// <summary>
		/// Does nothing when no row is selected or the function is already granted, so a staff
		/// member never gets duplicate rows.
		/// </summary>
		private void InsertFunction(string FunctionName)
		{
			string StaffName = GetCurrentStaffName();
			if (StaffName != "")
			{				
				if (!FunctionNameExist(StaffName, FunctionName))
				{
					DataRow NewRow = DSPermission.Tables[0].NewRow();
					NewRow["员工姓名"] = StaffName;
					NewRow["登录名称"] = GetCurrentLoginName();
					NewRow["功能名称"] = FunctionName;
					DSPermission.Tables[0].Rows.Add(NewRow);
				}
			}
		}

		/// <summary>
		/// Matches on trimmed, upper-cased staff and function names and removes only the first
		/// match; stopping right after RemoveAt also avoids reading shifted indexes.
		/// </summary>
		private void DeleteFunction(string FunctionName)
		{			
			string StaffName = GetCurrentStaffName();
			if (StaffName != "")
			{
				for (int i = 0; i < DSPermission.Tables[0].Rows.Count; i++)
				{
					string DeleteStaffName = DSPermission.Tables[0].Rows[i]["员工姓名"].ToString();
					string DeleteFunctionName = DSPermission.Tables[0].Rows[i]["功能名称"].ToString();
					if (StaffName.Trim().ToUpper() == DeleteStaffName.Trim().ToUpper() && 
						FunctionName.Trim().ToUpper() == DeleteFunctionName.Trim().ToUpper())
					{
						DSPermission.Tables[0].Rows.RemoveAt(i);
						break;
					}
				}
			}
		}
 
		/// <summary>
		/// Returns an empty string when the grid has no current cell; callers use that to mean no
		/// staff is selected.
		/// </summary>
		private string GetCurrentStaffName()
		{
			string Name = "";

			if (dataGridViewList.CurrentCell != null)
			{
				int RowIndex = dataGridViewList.CurrentCellAddress.Y;
				Name = dataGridViewList["员工姓名", RowIndex].Value.ToString();
			}

			return Name;
		}

		private string GetCurrentLoginName()
		{
			string Name = "";

			if (dataGridViewList.CurrentCell != null)
			{
				int RowIndex = dataGridViewList.CurrentCellAddress.Y;
				Name = dataGridViewList["登录名称", RowIndex].Value.ToString();
			}

			return Name;
		}

		#endregion 


		#region 保存权限

		private void buttonSave_Click(object sender, EventArgs e)
		{
			string StaffName = GetCurrentStaffName();
			if (StaffName != "")
			{
				if (PermissionModified)
				{
					SavePermission(StaffName);
				}
			}
			else
			{
				MessageBox.Show(this, "请您先选择需要修改的员工，修改其权限之后再做保存。", "选择无效", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			}
		}

		/// <summary>
		/// Setting CurrentCell raises CurrentCellChanged, which repaints the tree for the staff
		/// found.
		/// </summary>
		private void SelectStaffName(string StaffName)
		{
			for (int i = 0; i < dataGridViewList.Rows.Count; i++)
			{
				string Name = dataGridViewList["员工姓名", i].Value.ToString();
				if (StaffName.Trim().ToUpper() == Name.Trim().ToUpper())
				{
					dataGridViewList.CurrentCell = dataGridViewList[0, i];
					break;
				}
			}
		}

		/// <summary>
		/// Sends every function name DSPermission holds for StaffName, replacing that staff
		/// member's stored list. It then marks the shared list as unloaded so the next
		/// SetPermissionTree reloads from the store. The login name comes from the shared staff
		/// list, not the grid.
		/// </summary>
		private void SavePermission(string StaffName)
		{
			string ErrorMessage = "";

			ClassWaitMessage MyWaitMessage = new ClassWaitMessage("正在保存数据，请稍候......");

			MyWaitMessage.Show();

			string LoginName = GetLoginName(StaffName);
			string filterString = "员工姓名='" + StaffName.Replace("'", "''") + "'";
			DataRow[] Rows = DSPermission.Tables[0].Select(filterString);
			ArrayList Functions = new ArrayList();
			for (int i = 0; i < Rows.Length; i++)
			{
				string FunctionName = Rows[i]["功能名称"].ToString();
				Functions.Add(FunctionName);
			}

			if (FormMain.Staff.UpdateStaffPermissionList(StaffName, LoginName, Functions, ref ErrorMessage))
			{
				FormMain.Staff.StaffPermissionListLoaded = false;
				PermissionModified = false;
				MyWaitMessage.Hide();
			}
			else
			{
				// The modified flag is cleared on failure too, so the same edits are not offered
				// for saving again.
				PermissionModified = false;
				MyWaitMessage.Hide();
				MessageBox.Show(this, ErrorMessage, "保存员工权限信息失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			}
		}

		private string GetLoginName(string StaffName)
		{
			string LoginName = "";

			for (int i = 0; i < FormMain.Staff.StaffListDS.Tables[0].Rows.Count; i++)
			{
				string Name = FormMain.Staff.StaffListDS.Tables[0].Rows[i]["员工姓名"].ToString();
				if (StaffName.Trim().ToUpper() == Name.Trim().ToUpper())
				{
					LoginName = FormMain.Staff.StaffListDS.Tables[0].Rows[i]["登录名称"].ToString();
					break;
				}
			}

			return LoginName;
		}

		#endregion		


		#region 复原代码

		private void buttonRestore_Click(object sender, EventArgs e)
		{
			Restore();
		}

		/// <summary>
		/// Reloads DSPermission, which drops unsaved rows for every staff member, not only the
		/// current one, and then repaints the tree for the selected staff.
		/// </summary>
		private void Restore()
		{
			string StaffName = GetCurrentStaffName();
			string LoginName = GetCurrentLoginName();
			ClassWaitMessage MyWaitMessage = new ClassWaitMessage("正在装载数据，请稍候......");
			MyWaitMessage.Show();
			string ErrorMessage = "";
			if (LoadStaffPermissionList(ref ErrorMessage))
			{
				if (StaffName != "")
				{
					PermissionTreeRefreshing = true;
					SetPermissionTree(StaffName);
					if (StaffName.Trim() == "管理员" || LoginName.Trim() == "禁止登录")
					{
						SetTreeNodesEnableState(false);
					}
					else
					{
						SetTreeNodesEnableState(true);
					}
					PermissionTreeRefreshing = false;
				}

				MyWaitMessage.Hide();
			}
			else
			{
				MyWaitMessage.Hide();
				MessageBox.Show(this, ErrorMessage, "装载员工权限列表失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			}
		}

		#endregion


		/// <summary>
		/// Only sets AllowLogin: nodes stay clickable, and AfterCheck does the reverting.
		/// </summary>
		private void SetTreeNodesEnableState(bool State)
		{
			AllowLogin = State;
		}


		/// <summary>
		/// When a clicked node is checked, walks up and checks and records each ancestor below node
		/// 0, then node 0 itself, so a granted function always has its parent menus granted.
		/// Example: for leaf X under menu M, rows for X, M and the management root are inserted.
		/// The refreshing flag keeps these checks from firing AfterCheck's child propagation.
		/// </summary>
		private void treeView_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
		{
			if (e.Node.Checked)
			{
				PermissionTreeRefreshing = true;
				TreeNode tn = e.Node;
				string FunctionName = tn.Text;
				if (tn.Text == "生财宝 - 收款机(POS)功能")
				{
					InsertFunction("生财宝 - 收款机(POS)功能");
				}
				else
				{
					while (tn.Text != "生财宝 - 管理功能")
					{
						tn.Checked = true;
						InsertFunction(FunctionName);
						tn = tn.Parent;
						FunctionName = tn.Text;
					}

					if (!treeView.Nodes[0].Checked)
					{
						treeView.Nodes[0].Checked = true;
						InsertFunction("生财宝 - 管理功能");
					}
				}
				PermissionTreeRefreshing = false;
			}
		}

		/// <summary>
		/// The chosen target is read from FormMain.ChoosedStaffName after the dialog closes; an
		/// empty value means nothing was chosen, and a target whose login name is the barred marker
		/// is refused.
		/// </summary>
		private void buttonCopyTo_Click(object sender, EventArgs e)
		{
			string StaffName = GetCurrentStaffName();
			if (StaffName != "")
			{				
				FormCopyPermissionTo FormWindow = new FormCopyPermissionTo();
				FormWindow.ShowDialog(this);
				if (FormMain.ChoosedStaffName != "")
				{
					string LoginName = GetLoginName(FormMain.ChoosedStaffName);
					if (LoginName != "禁止登录")
					{
						DialogResult dr = MessageBox.Show(this, "您要将" + StaffName + "所有权限设置复制到" + FormMain.ChoosedStaffName + "，这个操作的结果是让" + FormMain.ChoosedStaffName + "拥有与" + StaffName + "相同的权限。\n\n请注意：" + FormMain.ChoosedStaffName + "原来有具有的权限将被清除。复制操作立即生效并且不能恢复。\n\n请确认是否进行复制？", "请确认复制", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
						if (dr == DialogResult.Yes)
						{
							CopyPermission(StaffName, FormMain.ChoosedStaffName);
						}
					}
					else
					{
						MessageBox.Show(this, "您选择的员工没有登录系统的权限，不能对其授予使用任何功能的权限。\n\n如果您想要为该员工设置系统功能的使用权限，请先使用员工基本信息功能为该员工设置登录名称和密码允许其登录。", "选择无效", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					}
				}
			}
			else
			{
				MessageBox.Show(this, "请先选择作为复制源的员工。", "选择无效", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				dataGridViewList.Focus();
			}
		}

		/// <summary>
		/// Copies the source's current rows in DSPermission, including any unsaved edits, to the
		/// destination in the store at once. It then selects the destination row, whose repaint
		/// reloads from the store.
		/// </summary>
		private void CopyPermission(string SStaffName, string DStaffName)
		{
			string ErrorMessage = "";

			ClassWaitMessage MyWaitMessage = new ClassWaitMessage("正在保存数据，请稍候......");

			MyWaitMessage.Show();

			string LoginName = GetLoginName(DStaffName);
			string filterString = "员工姓名='" + SStaffName.Replace("'", "''") + "'";
			DataRow[] Rows = DSPermission.Tables[0].Select(filterString);
			ArrayList Functions = new ArrayList();
			for (int i = 0; i < Rows.Length; i++)
			{
				string FunctionName = Rows[i]["功能名称"].ToString();
				Functions.Add(FunctionName);
			}

			if (FormMain.Staff.UpdateStaffPermissionList(DStaffName, LoginName, Functions, ref ErrorMessage))
			{
				FormMain.Staff.StaffPermissionListLoaded = false;
				PermissionModified = false;

				SelectStaffName(DStaffName);

				MyWaitMessage.Hide();
			}
			else
			{
				PermissionModified = false;
				MyWaitMessage.Hide();
				MessageBox.Show(this, ErrorMessage, "复制员工权限信息失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			}
		}


		#region 窗体设计器生成的代码

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// The column Name values set here are the keys the code passes to the grid indexer, so
		/// renaming a column breaks those lookups.
		/// </summary>
		private void InitializeComponent()
		{
			DataGridViewCellStyle alternatingRowsStyle = new DataGridViewCellStyle();
			DataGridViewCellStyle columnHeadersStyle = new DataGridViewCellStyle();
			DataGridViewCellStyle staffNameStyle = new DataGridViewCellStyle();
			DataGridViewCellStyle loginNameStyle = new DataGridViewCellStyle();
			ComponentResourceManager resources = new ComponentResourceManager(typeof(FormUserPermission));
			this.splitContainer1 = new SplitContainer();
			this.dataGridViewList = new DataGridView();
			this.员工姓名 = new DataGridViewTextBoxColumn();
			this.登录名称 = new DataGridViewTextBoxColumn();
			this.treeView = new TreeView();
			this.buttonClose = new Button();
			this.buttonSave = new Button();
			this.buttonCopyTo = new Button();
			this.buttonHelp = new Button();
			this.buttonRestore = new Button();
			this.splitContainer1.Panel1.SuspendLayout();
			this.splitContainer1.Panel2.SuspendLayout();
			this.splitContainer1.SuspendLayout();
			((ISupportInitialize)(this.dataGridViewList)).BeginInit();
			this.SuspendLayout();
			// 
			// splitContainer1
			// 
			this.splitContainer1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.splitContainer1.Location = new Point(7, 35);
			this.splitContainer1.Name = "splitContainer1";
			this.splitContainer1.Panel1.Controls.Add(this.dataGridViewList);
			this.splitContainer1.Panel2.Controls.Add(this.treeView);
			this.splitContainer1.Size = new Size(1001, 674);
			this.splitContainer1.SplitterDistance = 394;
			this.splitContainer1.TabIndex = 0;
			// 
			// dataGridViewList
			// 
			this.dataGridViewList.AllowUserToAddRows = false;
			this.dataGridViewList.AllowUserToDeleteRows = false;
			alternatingRowsStyle.BackColor = Color.FromArgb(240, 240, 240);
			alternatingRowsStyle.FormatProvider = new CultureInfo("zh-CN");
			this.dataGridViewList.AlternatingRowsDefaultCellStyle = alternatingRowsStyle;
			this.dataGridViewList.BackgroundColor = SystemColors.ActiveCaptionText;
			columnHeadersStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
			columnHeadersStyle.BackColor = SystemColors.Control;
			columnHeadersStyle.Font = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
			columnHeadersStyle.ForeColor = SystemColors.WindowText;
			columnHeadersStyle.FormatProvider = new CultureInfo("zh-CN");
			columnHeadersStyle.SelectionBackColor = SystemColors.Highlight;
			columnHeadersStyle.SelectionForeColor = SystemColors.HighlightText;
			columnHeadersStyle.WrapMode = DataGridViewTriState.True;
			this.dataGridViewList.ColumnHeadersDefaultCellStyle = columnHeadersStyle;
			this.dataGridViewList.Columns.AddRange(new DataGridViewColumn[] {
				this.员工姓名,
				this.登录名称});
			this.dataGridViewList.Dock = DockStyle.Fill;
			this.dataGridViewList.Location = new Point(0, 0);
			this.dataGridViewList.MultiSelect = false;
			this.dataGridViewList.Name = "dataGridViewList";
			this.dataGridViewList.ReadOnly = true;
			this.dataGridViewList.RowHeadersWidth = 20;
			this.dataGridViewList.RowTemplate.Height = 23;
			this.dataGridViewList.ScrollBars = ScrollBars.Vertical;
			this.dataGridViewList.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
			this.dataGridViewList.Size = new Size(394, 674);
			this.dataGridViewList.TabIndex = 16;
			this.dataGridViewList.Text = "dataGridView1";
			this.dataGridViewList.CurrentCellChanged += new EventHandler(this.dataGridViewList_CurrentCellChanged);
			this.dataGridViewList.ColumnWidthChanged += new DataGridViewColumnEventHandler(this.dataGridViewList_ColumnWidthChanged);
			this.dataGridViewList.Resize += new EventHandler(this.dataGridViewList_Resize);
			// 
			// 员工姓名
			// 
			this.员工姓名.DataPropertyName = "员工姓名";
			staffNameStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
			staffNameStyle.FormatProvider = new CultureInfo("zh-CN");
			this.员工姓名.DefaultCellStyle = staffNameStyle;
			this.员工姓名.HeaderText = "员工姓名";
			this.员工姓名.Name = "员工姓名";
			this.员工姓名.ReadOnly = true;
			// 
			// 登录名称
			// 
			this.登录名称.DataPropertyName = "登录名称";
			loginNameStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
			loginNameStyle.FormatProvider = new CultureInfo("zh-CN");
			this.登录名称.DefaultCellStyle = loginNameStyle;
			this.登录名称.HeaderText = "登录名称";
			this.登录名称.Name = "登录名称";
			this.登录名称.ReadOnly = true;
			// 
			// treeView
			// 
			this.treeView.CheckBoxes = true;
			this.treeView.Dock = DockStyle.Fill;
			this.treeView.Location = new Point(0, 0);
			this.treeView.Name = "treeView";
			this.treeView.Size = new Size(603, 674);
			this.treeView.TabIndex = 0;
			this.treeView.AfterCheck += new TreeViewEventHandler(this.treeView_AfterCheck);
			this.treeView.NodeMouseClick += new TreeNodeMouseClickEventHandler(this.treeView_NodeMouseClick);
			// 
			// buttonClose
			// 
			this.buttonClose.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.buttonClose.DialogResult = DialogResult.Cancel;
			this.buttonClose.Location = new Point(920, 6);
			this.buttonClose.Name = "buttonClose";
			this.buttonClose.Size = new Size(88, 23);
			this.buttonClose.TabIndex = 18;
			this.buttonClose.Text = "关闭&Q";
			this.buttonClose.Click += new EventHandler(this.buttonClose_Click);
			// 
			// buttonSave
			// 
			this.buttonSave.ImageAlign = ContentAlignment.MiddleLeft;
			this.buttonSave.Location = new Point(7, 6);
			this.buttonSave.Name = "buttonSave";
			this.buttonSave.Size = new Size(88, 23);
			this.buttonSave.TabIndex = 16;
			this.buttonSave.Text = "保存";
			this.buttonSave.Click += new EventHandler(this.buttonSave_Click);
			// 
			// buttonCopyTo
			// 
			this.buttonCopyTo.ImageAlign = ContentAlignment.MiddleLeft;
			this.buttonCopyTo.Location = new Point(183, 6);
			this.buttonCopyTo.Name = "buttonCopyTo";
			this.buttonCopyTo.Size = new Size(88, 23);
			this.buttonCopyTo.TabIndex = 15;
			this.buttonCopyTo.Text = "复制到";
			this.buttonCopyTo.Click += new EventHandler(this.buttonCopyTo_Click);
			// 
			// buttonHelp
			// 
			this.buttonHelp.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.buttonHelp.BackColor = SystemColors.Control;
			this.buttonHelp.Location = new Point(824, 6);
			this.buttonHelp.Name = "buttonHelp";
			this.buttonHelp.Size = new Size(88, 23);
			this.buttonHelp.TabIndex = 17;
			this.buttonHelp.Text = "帮助&H";
			this.buttonHelp.UseVisualStyleBackColor = false;
			// 
			// buttonRestore
			// 
			this.buttonRestore.ImageAlign = ContentAlignment.MiddleLeft;
			this.buttonRestore.Location = new Point(95, 6);
			this.buttonRestore.Name = "buttonRestore";
			this.buttonRestore.Size = new Size(88, 23);
			this.buttonRestore.TabIndex = 19;
			this.buttonRestore.Text = "恢复";
			this.buttonRestore.Click += new EventHandler(this.buttonRestore_Click);
			// 
			// FormUserPermission
			// 
			this.AutoScaleDimensions = new SizeF(6F, 12F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.CancelButton = this.buttonClose;
			this.ClientSize = new Size(1016, 721);
			this.Controls.Add(this.buttonRestore);
			this.Controls.Add(this.buttonClose);
			this.Controls.Add(this.buttonSave);
			this.Controls.Add(this.buttonCopyTo);
			this.Controls.Add(this.buttonHelp);
			this.Controls.Add(this.splitContainer1);
			this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
			this.Name = "FormUserPermission";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.Manual;
			this.Text = "员工权限管理";
			this.Activated += new EventHandler(this.FormUserPermission_Activated);
			this.Load += new EventHandler(this.FormUserPermission_Load);
			this.splitContainer1.Panel1.ResumeLayout(false);
			this.splitContainer1.Panel2.ResumeLayout(false);
			this.splitContainer1.ResumeLayout(false);
			((ISupportInitialize)(this.dataGridViewList)).EndInit();
			this.ResumeLayout(false);
		}

		#endregion

	}
}
