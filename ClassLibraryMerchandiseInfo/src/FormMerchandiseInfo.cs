/*
 * Manages merchandise and their categories. A TreeView on the left is built from category codes,
 * where each code starts with its parent's code, and a DataGridView on the right lists either the
 * selected category's merchandise or the result of a keyword search. All reads and writes go
 * through the shared merchandiseInfo object, whose Choosed* fields carry the grid's current row
 * out to callers and carry the input dialog's result back in. The text of buttonOpenFinder is the
 * tree/find mode flag, and parentWindowName picks between editing, a double-click picker and a
 * hidden search-only mode. Loading waits for the first Activated event.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Data;
using ClassLibraryOperation;
using ClassLibraryCommon;
using ClassLibraryUserInfo;
using System.Collections;
using Microsoft.Reporting.WinForms;

namespace ClassLibraryMerchandiseInfo {
    public partial class FormMerchandiseInfo : Form {
        public ClassSystemParameter currentSystemParameter = null;                                   //当前系统参数信息

        /// <summary>
        /// Used as both the Name and the Text of the tree's root node, so code compares it against
        /// node names (category codes) and node texts alike; AfterLabelEdit also refuses it as a
        /// category name.
        /// </summary>
        string merchandiseTreeRootNodeName = "商品分类";                                                    //商品分类树的根节点名称
        public ClassMerchandiseInfo merchandiseInfo = null;                                          //使用的商品基本信息数据集对象

        //04070514    
        bool currentStaffModifyPermission = false;                                               //当前操作员是否具有修改的权限

        /// <summary>
        /// Category node that was selected when a drag entered the tree; DragOver moves the
        /// selection to follow the cursor, so DragDrop puts this node back and reloads its list
        /// once the drop is handled.
        /// </summary>
        TreeNode currentCategoryNode = null;

        public ClassMerchandiseUnit merchandiseUnit = null;                                           //使用的计量单位数据集对象
        public ClassMerchandiseSize merchandiseSize = null;                                           //使用的规格数据集对象
        public ClassMerchandiseColor merchandiseColor = null;                                         //使用的颜色数据集对象
        public ClassMerchandiseSpecification merchandiseSpecification = null;                         //使用的.品牌/产地/成分...数据集对象
        public ClassMerchandiseModel merchandiseModel = null;                                         //使用的型号数据集对象
        public ClassMerchandiseVendor merchandiseVendor = null;                                       //使用的厂商部门数据集对象
        public ClassMerchandiseBand merchandiseBand = null;                                           //使用的经营范围数据集对象

        /// <summary>
        /// Set around every ResizeDataGridView call so the column-width changes made by that call
        /// do not start another resize through ColumnWidthChanged.
        /// </summary>
        bool Layoutting = false;                                                                      //是否正在调整表格布局
        /// <summary>
        /// MouseX is in form coordinates (button Left plus the in-button X), while MouseY stays
        /// relative to the button; the hover handlers place labelKeyTip 20 pixels right of and
        /// below this point.
        /// </summary>
        int MouseX = 0;                                                                               //按键提示的鼠标横坐标
        int MouseY = 0;                                                                               //按键提示的鼠标纵坐标
        /// <summary>
        /// Captured on each left mouse press in the grid; RowValidating reads it to keep a
        /// multi-row selection when the press lands on one of its rows.
        /// </summary>
        DataGridViewSelectedRowCollection lastSelectdRows = null;                                     //上次选择的行
        /// <summary>
        /// Set by RowValidating when leaving the current row must be cancelled.
        /// </summary>
        bool IsCancle = false;
        /// <summary>
        /// Activated fires every time the form regains focus, so the one-time setup there checks
        /// this flag and clears it first.
        /// </summary>
        bool firstActived = true;                                                                     //是否第一次激活窗口

        /// <summary>
        /// Sets up the form without a search keyword; the seven attribute data set objects are
        /// built from the system parameters, and modifyPermission later decides whether modify and
        /// delete controls may ever be enabled.
        /// </summary>
        public FormMerchandiseInfo(string windowName, ClassSystemParameter systemParameter, 
            ClassMerchandiseInfo currentMerchandiseInfo, bool modifyPermission) {
            InitializeComponent();

            // windowName selects the behaviour throughout: 'InputMerchandiseInfo' gives the hidden
            // search mode, 'ParentWindow', 'StorageInit' and 'FormMain' give editing on
            // double-click, and any other value makes a double-click close the form as a picker.
            parentWindowName = windowName;

            currentSystemParameter = systemParameter;                                                //当前系统参数信息
            merchandiseInfo = currentMerchandiseInfo;
            merchandiseUnit = new ClassMerchandiseUnit(currentSystemParameter);                      //使用的计量单位数据集对象
            merchandiseSize = new ClassMerchandiseSize(currentSystemParameter);                      //使用的规格数据集对象
            merchandiseColor = new ClassMerchandiseColor(currentSystemParameter);                    //使用的颜色数据集对象
            merchandiseSpecification = new ClassMerchandiseSpecification(currentSystemParameter);    //使用的.品牌/产地/成分...数据集对象
            merchandiseModel = new ClassMerchandiseModel(currentSystemParameter);                    //使用的型号数据集对象
            merchandiseVendor = new ClassMerchandiseVendor(currentSystemParameter);                  //使用的厂商部门数据集对象
            merchandiseBand = new ClassMerchandiseBand(currentSystemParameter);                      //使用的经营范围数据集对象

            currentStaffModifyPermission = modifyPermission;
        }

        /// <summary>
        /// Keyword passed to the second constructor; Load and Activated copy it into
        /// comboBoxKeyWord for the search-only mode.
        /// </summary>
        string findingMerchandiseName = "";    //查找的商品名称

        /// <summary>
        /// Same setup as the first constructor plus a keyword, used when another window opens this
        /// form to look a merchandise up by name.
        /// </summary>
        public FormMerchandiseInfo(string windowName, ClassSystemParameter systemParameter, 
            ClassMerchandiseInfo currentMerchandiseInfo, string merchandiseName, bool modifyPermission) {
            InitializeComponent();

            parentWindowName = windowName;

            currentSystemParameter = systemParameter;                                                //当前系统参数信息
            merchandiseInfo = currentMerchandiseInfo;
            merchandiseUnit = new ClassMerchandiseUnit(currentSystemParameter);                      //使用的计量单位数据集对象
            merchandiseSize = new ClassMerchandiseSize(currentSystemParameter);                      //使用的规格数据集对象
            merchandiseColor = new ClassMerchandiseColor(currentSystemParameter);                    //使用的颜色数据集对象
            merchandiseSpecification = new ClassMerchandiseSpecification(currentSystemParameter);    //使用的.品牌/产地/成分...数据集对象
            merchandiseModel = new ClassMerchandiseModel(currentSystemParameter);                    //使用的型号数据集对象
            merchandiseVendor = new ClassMerchandiseVendor(currentSystemParameter);                  //使用的厂商部门数据集对象
            merchandiseBand = new ClassMerchandiseBand(currentSystemParameter);                      //使用的经营范围数据集对象

            findingMerchandiseName = merchandiseName;

            currentStaffModifyPermission = modifyPermission;
        }

        /// <summary>
        /// The permission is applied to buttons and menus first; later EnableButtons calls only
        /// turn modify and delete on when the flag is set, so they stay off for staff without it.
        /// </summary>
        private void FormMerchandiseInfo_Load(object sender, EventArgs e) {
            KeyPreview = true;

            //04070514   
            if (!currentStaffModifyPermission) {
                buttonModify.Enabled = false;
                buttonDelete.Enabled = false;
                删除ToolStripMenuItem.Enabled = false;
                修改ToolStripMenuItem.Enabled = false;

                toolStripMenuItemModifyCategory.Enabled = false;
                toolStripMenuItemDeleteCategory.Enabled = false;
            }

            // Both loaded flags are cleared here and again by the refresh button, before
            // RefreshMerchandiseInfo loads the category and merchandise lists.
            merchandiseInfo.CategoryListLoaded = false;
            merchandiseInfo.MerchandiseListLoaded = false;

            // Search-only mode: switching to find mode hides the tree and shows the keyword box,
            // then the toggle button and the grid's context menu are taken away so the user can
            // neither leave the search nor edit from it.
            if (parentWindowName == "InputMerchandiseInfo") {
                buttonOpenFinder_Click(sender,e);

                buttonOpenFinder.Enabled = false;
                dataGridViewMerchandiseList.ContextMenuStrip = null;
                comboBoxKeyWord.Text = findingMerchandiseName;
                EnableButtons(true);
            }
        }

        /// <summary>
        /// Loading is deferred to the first activation so the form is already on screen; the wait
        /// window shown meanwhile is hidden after RefreshMerchandiseInfo returns.
        /// </summary>
        private void FormMerchandiseInfo_Activated(object sender, EventArgs e) {
            if (firstActived) {
                firstActived = false;
                if (parentWindowName == "ParentWindow") {
                    WindowState = FormWindowState.Maximized;
                }
                // Layoutting stops ColumnWidthChanged from starting a second resize while this one
                // changes column widths.
                Layoutting = true;
                ClassInterface.ResizeDataGridView(ref dataGridViewMerchandiseList);
                Layoutting = false;
                this.Refresh();
                // Tree and picker modes maximize and load the whole category tree; buttons are
                // disabled during the load and enabled again at the end of this block.
                if (parentWindowName != "InputMerchandiseInfo") {
                    WindowState = FormWindowState.Maximized;
                    //04070514            
                    ClassWaitMessage waitWindow = new ClassWaitMessage("正在装载商品分类信息，请稍候......");
                    waitWindow.Show();

                    EnableButtons(false);

                    //装载商品基本信息
                    RefreshMerchandiseInfo();

                    waitWindow.Hide();

                    dataGridViewMerchandiseList.Focus();
                } else {
                    // Search-only mode starts invisible. With a non-empty keyword the search runs
                    // at once, and buttonFind_Click makes the form visible only when rows are
                    // found and closes it otherwise.
                    Visible = false;
                    WindowState = FormWindowState.Normal;

                    treeViewCategory.Visible = false;
                    comboBoxKeyWord.Text = findingMerchandiseName;
                    if (comboBoxKeyWord.Text.Trim() != "") {
                        buttonFind_Click(sender, e);
                    }
                    comboBoxKeyWord.Focus();
                }

                EnableButtons(true);
            }
        }

        /// <summary>
        /// Enables the category menu per node. Item indexes follow the designer order: 0 add
        /// merchandise, 1 separator, 2 new same-level, 3 new next-level, 4 rename, 5 delete. On the
        /// root everything but next-level, refresh and the drag hint is disabled, since no
        /// merchandise or sibling category belongs at root level; rename and delete come back on
        /// other nodes only with modify permission.
        /// </summary>
        private void treeViewCategory_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e) {
            if (e.Node != null) {
                treeViewCategory.SelectedNode = e.Node;

                if (e.Node.Name == merchandiseTreeRootNodeName) {
                    contextMenuStripCategory.Items[0].Enabled = false;
                    contextMenuStripCategory.Items[1].Enabled = false;
                    contextMenuStripCategory.Items[2].Enabled = false;

                    //04070514
                    contextMenuStripCategory.Items[4].Enabled = false;
                    contextMenuStripCategory.Items[5].Enabled = false;
                } else {
                    contextMenuStripCategory.Items[0].Enabled = true;
                    contextMenuStripCategory.Items[1].Enabled = true;
                    contextMenuStripCategory.Items[2].Enabled = true;

                    //04070514
                    if (currentStaffModifyPermission) {
                        contextMenuStripCategory.Items[4].Enabled = true;
                        contextMenuStripCategory.Items[5].Enabled = true;
                    }
                }
            }
        }

        private void treeViewCategory_Enter(object sender, EventArgs e) {
        }

        private void dataGridViewMerchandiseList_Enter(object sender, EventArgs e) {
        }

        private void treeViewCategory_ItemDrag(object sender, ItemDragEventArgs e) {
            // Move the dragged node when the left mouse button is used.
            if (e.Button == MouseButtons.Left) {
                // The TreeNode itself is the drag payload; DragDrop tells it apart from grid
                // drags, which carry text.
                DoDragDrop(e.Item, DragDropEffects.Move);
            }
        }

        /// <summary>
        /// Accepts whatever effect the drag source allows and remembers the selection to restore
        /// after the drop.
        /// </summary>
        private void treeViewCategory_DragEnter(object sender, DragEventArgs e) {
            e.Effect = e.AllowedEffect;
            currentCategoryNode = treeViewCategory.SelectedNode;
        }

        /// <summary>
        /// Selecting the node under the cursor acts as drop-target highlighting; HideSelection is
        /// false in the designer, so the selection stays visible while another control has focus.
        /// </summary>
        private void treeViewCategory_DragOver(object sender, DragEventArgs e) {
            Point targetPoint = this.treeViewCategory.PointToClient(new Point(e.X, e.Y));
            treeViewCategory.SelectedNode = this.treeViewCategory.GetNodeAt(targetPoint);
        }

        /// <summary>
        /// Handles two kinds of drop. A text payload comes from
        /// dataGridViewMerchandiseList_MouseMove and lists dragged merchandise, which are
        /// reassigned to the category under the cursor. Any other payload is a dragged category
        /// node, which is moved or merged into the target after the user picks an action.
        /// </summary>
        private void treeViewCategory_DragDrop(object sender, DragEventArgs e) {
            if (e.Data.GetDataPresent(DataFormats.Text)) {
                Point targetPoint = this.treeViewCategory.PointToClient(new Point(e.X, e.Y));

                TreeNode targetNode = treeViewCategory.GetNodeAt(targetPoint);
                // Dropping outside any node does nothing except the restore below; dropping on the
                // root is refused because merchandise must belong to a real category.
                if (targetNode == null) {
                } else if(targetNode.Name == merchandiseTreeRootNodeName) {
                    MessageBox.Show(this, "商品不能直接属于商品分类树的根节点，商品只能被放置在某一个商品分类中。", "操作无效 ", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                } else {
                    string text = e.Data.GetData(DataFormats.Text).ToString();
                    MoveMerchandiseToCategory(text, targetNode.Name);
                }

                // Whatever happened, the selection that DragOver moved is put back and the
                // original category's list is reloaded, so the grid reflects the reassignment for
                // the category the user was viewing.
                treeViewCategory.SelectedNode = currentCategoryNode;
                RefreshMerchandiseList(currentCategoryNode.Name);
            } else {
                Point targetPoint = this.treeViewCategory.PointToClient(new Point(e.X, e.Y));
                TreeNode targetNode = treeViewCategory.GetNodeAt(targetPoint);
                TreeNode draggedNode = (TreeNode)e.Data.GetData(typeof(TreeNode));
                // A category dropped outside any node is ignored.
                if (targetNode == null) return;

                // ContainsNode climbs from the target, so dropping a category onto itself or onto
                // one of its own descendants is refused; a category cannot become its own
                // ancestor.
                if (!draggedNode.Equals(targetNode) && !ContainsNode(draggedNode, targetNode)) {
                    // Receives the error text from the move or merge call when it fails.
                    string currentCategoryCode = "";

                    //要移动的分类
                    string sourceCategoryCode = draggedNode.Name;
                    string sourceCategoryName = draggedNode.Text;
                    string sourceCategoryFullName = merchandiseInfo.GetCategoryFullName(sourceCategoryCode);

                    //移动目标
                    string TargetCategoryCode = targetNode.Name;
                    string TargetCategoryName = targetNode.Text;
                    string TargetCategoryFullName = merchandiseInfo.GetCategoryFullName(TargetCategoryCode);

                    DialogResult dialogResult;
                    // Dropping on the root can only mean a move, so the choice dialog is skipped;
                    // the test compares the node's Text, and renaming refuses the root name, so
                    // only the root matches.
                    if (TargetCategoryName == merchandiseTreeRootNodeName) {
                        dialogResult = DialogResult.Yes;
                    } else {
                        FormChooseMoveOrCombin formChooseMoveOrCombin = new FormChooseMoveOrCombin(sourceCategoryName, TargetCategoryName);
                        dialogResult = formChooseMoveOrCombin.ShowDialog();
                    }

                    string newCategoryCode;

                    // Yes means move and No means merge; None and any other dialog result leave
                    // the switch with no change.
                    switch (dialogResult) {
                        case DialogResult.None:
                            break;
                        case DialogResult.Yes:
                            //移动
                            newCategoryCode = "";
                            // On success newCategoryCode holds the moved category's new code; the
                            // node is detached, its subtree's codes are rewritten from the old
                            // prefix to the new one, and it is re-attached under the target, so
                            // the tree matches without a full rebuild.
                            if (categoryMove(sourceCategoryCode, sourceCategoryFullName, TargetCategoryCode
                                , TargetCategoryFullName, ref newCategoryCode, ref currentCategoryCode)) {
                                draggedNode.Remove();
                                UpdateTreeNodeName(draggedNode, draggedNode.Name, newCategoryCode);
                                targetNode.Nodes.Add(draggedNode);
                                targetNode.Expand();
                            } else {
                                // An error text containing '截断' (truncation) after its first
                                // character is reported as too many category levels; IndexOf > 0
                                // does not match the word at position 0, which falls to the raw
                                // message.
                                if (currentCategoryCode.IndexOf("截断") > 0) {
                                    MessageBox.Show(this, "您的操作导致商品分类级别过多，已经超过系统的处理能力，操作失败。", "移动商品分类位置失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                } else {
                                    MessageBox.Show(this, currentCategoryCode, "移动商品分类位置失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                }
                            }
                            break;
                        case DialogResult.No:
                            //合并
                            if (categoryCombin(sourceCategoryCode, sourceCategoryFullName, TargetCategoryCode,
                                TargetCategoryFullName, ref currentCategoryCode)) {
                                // A merge can move many subcategories at once, so the whole tree
                                // is rebuilt from CategoryListDS rather than patched, and the
                                // surviving target category is selected, which also reloads the
                                // grid through AfterSelect.
                                FillCategoryTree();
                                treeViewCategory.ExpandAll();
                                SelectCategory(treeViewCategory.Nodes[0], TargetCategoryCode);
                            } else {
                                if (currentCategoryCode.IndexOf("截断") > 0) {
                                    MessageBox.Show(this, "您的操作导致商品分类级别过多，已经超过系统的处理能力，操作失败。", "合并商品分类失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                } else {
                                    MessageBox.Show(this, currentCategoryCode, "合并商品分类失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                }
                            }
                            break;
                    }
                } else {
                    MessageBox.Show(this, "您不能将一个商品分类移动或合并到它的子分类下。", "操作无效", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
        }

        /// <summary>
        /// Rewrites the code prefix of a node and all its descendants after a move. Example: moving
        /// '0102' so it becomes '0305' turns child '010203' into '030503'. The prefix test is
        /// ordinal, and children are visited even when their parent's name lacks the prefix.
        /// </summary>
        private void UpdateTreeNodeName(TreeNode currentTreeNode, String oldName, String newName) {
            if (currentTreeNode.Name.StartsWith(oldName, StringComparison.Ordinal)) {
                currentTreeNode.Name = newName + currentTreeNode.Name.Substring(oldName.Length);
            }
            TreeNodeCollection childNodes = currentTreeNode.Nodes;
            foreach (TreeNode childNode in childNodes) {
                UpdateTreeNodeName(childNode, oldName, newName);
            }
        }

        /// <summary>
        /// merchandiseNames is the backslash-joined code and name list from
        /// GetSelectedMerchandiseNames; a failure is only reported, and the caller reloads the grid
        /// either way.
        /// </summary>
        private void MoveMerchandiseToCategory(string merchandiseNames, string categoryCode) {

            string errorMessage = "";
            if (!merchandiseInfo.UpdateMerchandiseCategory(merchandiseNames, categoryCode, ref errorMessage)) {
                MessageBox.Show(this, errorMessage, "更新商品分类失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// Public entry that searches the whole tree from the root.
        /// </summary>
        public void SelectCategory(string categoryCode) {
            SelectCategory(treeViewCategory.Nodes[0], categoryCode);
        }

        /// <summary>
        /// Depth-first search by category code; a match becomes the selected node, which fires
        /// AfterSelect and reloads the grid. The children of a matching node are not searched.
        /// </summary>
        private void SelectCategory(TreeNode parentNode, string categoryCode) {
            string currentCategoryCode = parentNode.Name;

            if (currentCategoryCode == categoryCode) {
                treeViewCategory.SelectedNode = parentNode;
            } else {
                foreach (TreeNode childNode in parentNode.Nodes) {
                    SelectCategory(childNode, categoryCode);
                }
            }
        }

        /// <summary>
        /// Wrapper around merchandiseInfo.MoveCategory; errorMessage receives the failure text
        /// shown by the drop handler.
        /// </summary>
        private bool categoryMove(string sourceCategoryCode, string sourceCategoryFullName, string targetCategoryCode
            , string targetCategoryFullName, ref string newCategoryCode, ref string errorMessage) {

            bool returnValue = merchandiseInfo.MoveCategory(sourceCategoryCode,sourceCategoryFullName,targetCategoryCode
                ,targetCategoryFullName,ref newCategoryCode,ref errorMessage);

            return returnValue;
        }

        /// <summary>
        /// Wrapper around merchandiseInfo.CombinationCategory; errorMessage receives the failure
        /// text shown by the drop handler.
        /// </summary>
        private bool categoryCombin(string sourceCategoryCode, string sourceCategoryFullName,
            string targetCategoryCode, string targetCategoryFullName, ref string errorMessage) {

            bool returnValue = merchandiseInfo.CombinationCategory(sourceCategoryCode, sourceCategoryFullName
                , targetCategoryCode, targetCategoryFullName, ref errorMessage);

            return returnValue;
        }

        /// <summary>
        /// True when draggedNode is an ancestor of targetNode: it climbs Parent links until a match
        /// or the top. Example: root &gt; A &gt; B; dragging A onto B finds B.Parent equal to A and
        /// returns true. The same-node case is checked by the caller.
        /// </summary>
        private bool ContainsNode(TreeNode draggedNode, TreeNode targetNode) {
            if (targetNode.Parent == null) return false;
            if (targetNode.Parent.Equals(draggedNode)) return true;
            return this.ContainsNode(draggedNode, targetNode.Parent);
        }

        //商品基本信息列表数据表的鼠标按下的处理                                                                              鼠标
        private void dataGridViewMerchandiseList_MouseDown(object sender, MouseEventArgs e) {
            //右键点击的话，出现快捷菜单
            if (e.Button == MouseButtons.Right) {
                // Right-click shapes contextMenuStripMerchandise before it opens. Items by index:
                // 0 add, 1 add similar, 2 modify, 3 delete; item 4, view deleted, is never changed
                // here.
                DataGridView.HitTestInfo info = dataGridViewMerchandiseList.HitTest(e.X, e.Y);
                if (info.RowIndex >= 0) {
                    contextMenuStripMerchandise.Items[0].Visible = true;
                    contextMenuStripMerchandise.Items[1].Visible = true;
                    contextMenuStripMerchandise.Items[2].Visible = true;
                    contextMenuStripMerchandise.Items[3].Visible = true;

                    // Right-clicking an unselected row moves the current cell there, which changes
                    // the selection; column -1 (the row header) is mapped to column 0 because a
                    // cell is needed. Right-clicking inside a multi-row selection keeps it and
                    // hides add and add similar, leaving modify and delete for the whole
                    // selection.
                    if (!dataGridViewMerchandiseList.Rows[info.RowIndex].Selected) {
                        int ColumnIndex = 0;
                        if (info.ColumnIndex >= 0) ColumnIndex = info.ColumnIndex;
                        dataGridViewMerchandiseList.CurrentCell = dataGridViewMerchandiseList[ColumnIndex, info.RowIndex];
                    } else {
                        if (dataGridViewMerchandiseList.SelectedRows.Count > 1) {
                            contextMenuStripMerchandise.Items[0].Visible = false;
                            contextMenuStripMerchandise.Items[1].Visible = false;
                        }
                    }
                } else {
                    // A right-click below the last row offers only add.
                    contextMenuStripMerchandise.Items[0].Visible = true;
                    contextMenuStripMerchandise.Items[1].Visible = false;
                    contextMenuStripMerchandise.Items[2].Visible = false;
                    contextMenuStripMerchandise.Items[3].Visible = false;
                }

                // In find mode there is no selected category to add into, so both add items are
                // hidden; the button text is the mode flag.
                if (buttonOpenFinder.Text.Equals("关闭查找&F")) {
                    contextMenuStripMerchandise.Items[0].Visible = false;
                    contextMenuStripMerchandise.Items[1].Visible = false;
                }

            } else if (e.Button == MouseButtons.Left) {
                DataGridView.HitTestInfo info = dataGridViewMerchandiseList.HitTest(e.X, e.Y);

                // Pressing a column header starts a sort, so the current row's code and name are
                // remembered first; dataGridViewMerchandiseList_Sorted uses them to put the
                // current cell back on the same merchandise.
                if (info.Type == DataGridViewHitTestType.ColumnHeader) {
                    Point cellPoint = dataGridViewMerchandiseList.CurrentCellAddress;

                    if (cellPoint.Y >= 0) {
                        currentMerchandisCode = dataGridViewMerchandiseList["商品编号", dataGridViewMerchandiseList.CurrentCellAddress.Y].Value.ToString().Trim();
                        currentMerchandisName = dataGridViewMerchandiseList["商品名称", dataGridViewMerchandiseList.CurrentCellAddress.Y].Value.ToString().Trim();
                    }
                }

                // Stored for RowValidating, which runs when this click moves the current row.
                currentRowIndex = info.RowIndex;
                lastSelectdRows = dataGridViewMerchandiseList.SelectedRows;
            }
        }

        //商品分类树示图的按键按下的处理                                                                                    键盘
        private void treeViewCategory_KeyDown(object sender, KeyEventArgs e) {
            // Enter is ignored here; Delete removes the selected category after the checks in
            // DeleteCategory.
            if (e.KeyCode == Keys.Return) {
                return;
            } else if (e.KeyCode == Keys.Delete) {
                DeleteCategory();
            } else {
            }
        }

        /// <summary>
        /// Adds merchandise into the selected category, then selects the new row when the dialog
        /// reports its name or code through merchandiseInfo.
        /// </summary>
        private void AddMerchandise() {
            string merchandiseName = "";
            string merchandiseCode = "";

            string categoryCode = GetCurrentCategoryCode();
            string categoryFullName = merchandiseInfo.GetCategoryFullName(categoryCode);

            bool newOK = NewMerchandiseInfo(categoryCode, categoryFullName, ref merchandiseName, ref merchandiseCode);
            if (newOK) {
                if (merchandiseName != "" || merchandiseCode != "") {
                    SelectMerchandise(merchandiseName, merchandiseCode);
                }
            }
            dataGridViewMerchandiseList.Focus();
        }

        /// <summary>
        /// The Choosed* fields are the dialog's return channel: they are cleared first so that
        /// empty values afterwards mean nothing was saved, and the ref parameters hand them back to
        /// the caller.
        /// </summary>
        private bool NewMerchandiseInfo(string categoryCode, string categoryFullName ,
             ref string merchandiseName, ref string merchandiseCode) {

            bool returnValue = true;

            merchandiseInfo.ChoosedCategory = "";                 //初始化选择的商品分类
            merchandiseInfo.ChoosedMerchandiseName = "";        //初始化选择的商品名称
            merchandiseInfo.ChoosedMerchandiseCode = "";         //初始化商品编号

            // '新增' opens the dialog in add mode with no row lists; '否' is passed as the Apart
            // argument, and the permission flag is passed on.
            FormInputMerchandiseInfo newMerchandiseInfo = 
                new FormInputMerchandiseInfo(this, "新增", null, null, categoryCode,categoryFullName  ,merchandiseName,
                merchandiseCode, "否", currentStaffModifyPermission);
            //04070514
            newMerchandiseInfo.ShowDialog(this);

            merchandiseName = merchandiseInfo.ChoosedMerchandiseName;         //保存选择的商品名称
            merchandiseCode = merchandiseInfo.ChoosedMerchandiseCode;          //保存选择的商品编号
            if (merchandiseName != "" || merchandiseCode != "") {
                returnValue = true;
            }
            return returnValue;
        }

        /// <summary>
        /// Returns the selected node's Name, which is a category code, the root name '商品分类' for the
        /// root, or an empty string when nothing is selected.
        /// </summary>
        private string GetCurrentCategoryCode() {
            String returnValue = "";

            TreeNode currentTreeNode = treeViewCategory.SelectedNode;
            if (currentTreeNode != null) {
                returnValue = currentTreeNode.Name;
            }

            return returnValue;
        }

        /// <summary>
        /// Routes to a multi-row or single-row edit. Multi-row edit is allowed only in tree mode on
        /// a real category, and is given the selected tree category. Single-row edit looks the
        /// row's category up from the full list, so it also works on find results, where the tree
        /// selection does not match the row.
        /// </summary>
        private void ModifyMerchandise() {
            if (dataGridViewMerchandiseList.CurrentRow != null) {
                System.Collections.ArrayList MerchandiseNameList = new System.Collections.ArrayList();
                System.Collections.ArrayList MerchandiseCodeList = new System.Collections.ArrayList();
                string merchandiseName = "";
                string merchandiseCode = "";

                string categoryCode = GetCurrentCategoryCode();
                string categoryFullName = merchandiseInfo.GetCategoryFullName(categoryCode);
                // SetMultiLine is true only when two or more rows are selected.
                if (SetMultiLine(ref MerchandiseNameList, ref MerchandiseCodeList)) {
                    if (buttonOpenFinder.Text == "打开查找&F") {
                        if (GetCurrentCategoryCode() != merchandiseTreeRootNodeName) {
                            if (ModifyMerchandiseInfo(MerchandiseNameList, MerchandiseCodeList, categoryCode, categoryFullName
                                , ref merchandiseName, ref merchandiseCode)) {
                            }
                        } else {
                            MessageBox.Show(this, "在商品分类的根节点上不能进行多商品的统一修改，请您逐一选择商品进行修改。", "操作无效", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }
                    } else {
                        MessageBox.Show(this, "在查找模式下不能进行多商品的统一修改，请您逐一选择商品进行修改。", "操作无效", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                } else {
                    // Single row: name and code come from the current cell's row, then the
                    // category is looked up for that pair and the row is reselected after a save.
                    int currentRowIndex = dataGridViewMerchandiseList.CurrentCellAddress.Y;
                    string MerchandiseName = dataGridViewMerchandiseList["商品名称", currentRowIndex].Value.ToString();
                    string merchandiseCode1 = dataGridViewMerchandiseList["商品编号", currentRowIndex].Value.ToString();
                    categoryCode = GetMerchandiseCategoryCode(MerchandiseName, merchandiseCode1);
                    categoryFullName = merchandiseInfo.GetCategoryFullName(categoryCode);

                    if (ModifyMerchandiseInfo(categoryCode, categoryFullName, ref MerchandiseName, ref merchandiseCode1, "否")) {
                        if (MerchandiseName != "" || merchandiseCode1 != "") {
                            SelectMerchandise(MerchandiseName, merchandiseCode1);
                        }
                    }
                }
                dataGridViewMerchandiseList.Focus();
            } else {
                MessageBox.Show(this, "请先选择需要修改的商品。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        //收集选中的商品，选中多于一行时返回 true
        private bool SetMultiLine(ref System.Collections.ArrayList MerchandiseNameList, ref System.Collections.ArrayList MerchandiseCodeList) {
            // Scans every grid row in display order, so entry i of the name list pairs with entry
            // i of the code list; three selected rows fill both lists with three entries.
            Boolean returnValue = false;
            MerchandiseNameList.Clear();
            MerchandiseCodeList.Clear();
            int selectRowCount = 0;
            for (int i = 0; i < dataGridViewMerchandiseList.RowCount; i++) {
                if (dataGridViewMerchandiseList.Rows[i].Selected) {
                    string merchandiseName = dataGridViewMerchandiseList["商品名称", i].Value.ToString();
                    string merchandiseCode = dataGridViewMerchandiseList["商品编号", i].Value.ToString();

                    MerchandiseNameList.Add(merchandiseName);
                    MerchandiseCodeList.Add(merchandiseCode);
                    selectRowCount++;
                }
            }

            if (selectRowCount > 1) {
                returnValue = true;
            }
            return returnValue;
        }

        /// <summary>
        /// Single-merchandise edit: the title text is the mode string, '修改' from the main window
        /// and '管理修改' from any other caller. Choosed* are cleared before the modal dialog, so
        /// afterwards the ref parameters carry what the dialog saved or empty strings.
        /// </summary>
        public bool ModifyMerchandiseInfo(string categoryCode, string categoryFullName, 
             ref string MerchandiseName, ref string merchandiseCode, string Apart) {

            bool returnValue = true;

            string titleText;
            if (parentWindowName == "ParentWindow") {
                titleText = "修改";
            } else {
                titleText = "管理修改";
            }
            FormInputMerchandiseInfo newMerchandiseInfo =
                new FormInputMerchandiseInfo(this, titleText, null, null, categoryCode, categoryFullName, MerchandiseName,
                merchandiseCode, Apart, currentStaffModifyPermission);

            merchandiseInfo.ChoosedMerchandiseName = "";         //保存选择的商品名称
            merchandiseInfo.ChoosedMerchandiseCode = "";         //保存选择的商品编号

            newMerchandiseInfo.ShowDialog(this);

            MerchandiseName = merchandiseInfo.ChoosedMerchandiseName;         //保存选择的商品名称
            merchandiseCode = merchandiseInfo.ChoosedMerchandiseCode;          //保存选择的商品编号
            if (MerchandiseName != "" || merchandiseCode != "") {
                returnValue = true;
            }

            return returnValue;
        }

        /// <summary>
        /// Multi-row variant: the name and code lists go to the dialog in '多行修改' mode, and the
        /// Choosed* handshake works as in the single-row overload.
        /// </summary>
        public bool ModifyMerchandiseInfo(System.Collections.ArrayList MerchandiseNameList, System.Collections.ArrayList MerchandiseCodeList
            , string categoryCode, string categoryFullName, ref string MerchandiseName, ref string merchandiseCode) {

            bool returnValue = true;

            FormInputMerchandiseInfo newMerchandiseInfo =
                new FormInputMerchandiseInfo(this, "多行修改", MerchandiseNameList, MerchandiseCodeList, categoryCode, categoryFullName
                , MerchandiseName, merchandiseCode, "否", currentStaffModifyPermission);

            merchandiseInfo.ChoosedMerchandiseName = "";         //保存选择的商品名称
            merchandiseInfo.ChoosedMerchandiseCode = "";         //保存选择的商品编号

            newMerchandiseInfo.ShowDialog(this);

            MerchandiseName = merchandiseInfo.ChoosedMerchandiseName;         //保存选择的商品名称
            merchandiseCode = merchandiseInfo.ChoosedMerchandiseCode;          //保存选择的商品编号
            if (MerchandiseName != "" || merchandiseCode != "") {
                returnValue = true;
            }

            return returnValue;
        }

        /// <summary>
        /// Returns the '主子类别' value of the first row in the full merchandise list whose name
        /// matches after trimming and upper-casing, or an empty string when none matches. Example:
        /// ' pen' matches 'PEN '.
        /// </summary>
        private string GetMainSubType(string MerchandiseName) {
            string returnValue = "";

            for (int i = 0; i < merchandiseInfo.MerchandiseListRowCount; i++) {
                if (merchandiseInfo.MerchandiseListDS.Tables[0].Rows[i]["商品名称"].ToString().Trim().ToUpper() == MerchandiseName.Trim().ToUpper()) {
                    returnValue = merchandiseInfo.MerchandiseListDS.Tables[0].Rows[i]["主子类别"].ToString();
                    break;
                }
            }

            return returnValue;
        }

        //商品基本信息列表数据表的单元格双击的处理                                                                            双击
        private void dataGridViewMerchandiseList_CellDoubleClick(object sender, DataGridViewCellEventArgs e) {
            // Double-click does nothing in search-only mode. The three editing windows open the
            // modify dialog when it is enabled; any other caller treats the form as a picker, and
            // closing it leaves the clicked row in the Choosed* fields that CurrentCellChanged
            // set.
            if (parentWindowName != "InputMerchandiseInfo") {
                if (e.RowIndex >= 0) {
                    if (parentWindowName != "ParentWindow" && parentWindowName != "StorageInit" && parentWindowName  != "FormMain") {
                        buttonClose_Click(sender, e);
                    } else {
                        //04070514
                        if (buttonModify.Enabled) {
                            buttonModify_Click(sender, e);
                        }
                    }
                }
            }
        }

        //商品基本信息列表数据表的单元格内容点击的处理                                                                        点击
        private void dataGridViewMerchandiseList_CellContentClick(object sender, DataGridViewCellEventArgs e) {
        }

        /// <summary>
        /// Label text saved by BeforeLabelEdit so AfterLabelEdit can skip renames that change
        /// nothing.
        /// </summary>
        string oldCategoryName = "";

        //按关键字查找
        private void buttonOpenFinder_Click(object sender, EventArgs e) {

            // The button text is the mode flag read across the form: '打开查找&F' means tree mode is
            // active and the button offers to open find mode.
            if (buttonOpenFinder.Text == "打开查找&F") {
                //切换为查找模式
                buttonOpenFinder.Text = "关闭查找&F";

                // The split container moves down 30 pixels to make room for the keyword row, whose
                // controls sit around y 36 in the designer; closing find mode reverses the same 30
                // pixels, so the two branches must stay paired.
                splitContainer.Top += 30;
                splitContainer.Height -= 30;
                splitContainer.Panel1Collapsed = true;
                treeViewCategory.Hide();

                labelKeyWord.Show();
                comboBoxKeyWord.Show();
                buttonFind.Show();

                // Unbinding leaves the grid empty until the first search.
                dataGridViewMerchandiseList.DataSource = null;

                Layoutting = true;
                ClassInterface.ResizeDataGridView(ref dataGridViewMerchandiseList);
                Layoutting = false;

                toolStripStatusLabel1.Text = "商品基本信息列表  -  查找结果";

                comboBoxKeyWord.Focus();

                // Find mode offers no adding, editing, refreshing or printing; buttonFind_Click
                // enables modify and delete again only when results exist.
                buttonNew.Enabled = false;
                buttonModify.Enabled = false;        //04070514
                buttonDelete.Enabled = false;        //04070514
                buttonRefreshCateogry.Enabled = false;
                buttonCodeList.Enabled = false;
                buttonPrintMerchandiseInfo.Enabled = false;
            } else {
                buttonOpenFinder.Text = "打开查找&F";

                treeViewCategory.Show();
                splitContainer.Top -= 30;
                splitContainer.Height += 30;
                splitContainer.Panel1Collapsed = false;

                labelKeyWord.Hide();
                comboBoxKeyWord.Hide();
                buttonFind.Hide();

                Layoutting = true;
                ClassInterface.ResizeDataGridView(ref dataGridViewMerchandiseList);
                Layoutting = false;
                // Back in tree mode, the list is reloaded for whichever category is still
                // selected.
                string currentCategoryCode = GetCurrentCategoryCode();

                RefreshMerchandiseList(currentCategoryCode);

                treeViewCategory.Focus();

                buttonNew.Enabled = true;

                //04070514
                if (currentStaffModifyPermission) {
                    // Modify and delete come back only with permission.
                    buttonModify.Enabled = true;
                    buttonDelete.Enabled = true;
                }
                buttonRefreshCateogry.Enabled = true;
                buttonCodeList.Enabled = true;

                buttonPrintMerchandiseInfo.Enabled = true;
            }
        }

        //04070514
        private void buttonFind_Click(object sender, EventArgs e) {
            // Checks the keyword (at most 200 characters, not blank), then searches with all
            // buttons disabled and records the keyword in the drop-down history.
            string errorInfo = "";
            string keyWordInput = comboBoxKeyWord.Text.Trim();

            // CheckStringLength reports through errorInfo; an empty errorInfo is read as a valid
            // keyword.
            ClassData.CheckStringLength(keyWordInput, 200, "关键字", ref errorInfo);

            if (errorInfo == "") {
                if (keyWordInput == "") {
                    MessageBox.Show(this, "请输入需要查找的关键字。", "关键字无效", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    comboBoxKeyWord.Focus();
                } else {
                    EnableButtons(false);

                    // Find, modify and delete are disabled explicitly; EnableButtons(true)
                    // afterwards turns find back on but leaves modify and delete off in find mode,
                    // so the result check below decides them.
                    buttonFind.Enabled = false;
                    buttonModify.Enabled = false;
                    buttonDelete.Enabled = false;

                    //04070514            
                    ClassWaitMessage waitWindow = new ClassWaitMessage("正在装载数据，请稍候......");
                    waitWindow.Show();

                    RefreshMerchandiseList();
                    MaintenanceKeyWordList();

                    waitWindow.Hide();

                    EnableButtons(true);

                    // MerchandiseListRowCountByFilter was set by RefreshMerchandiseList just
                    // before; a positive count also makes a hidden search-only form visible.
                    if (merchandiseInfo.MerchandiseListRowCountByFilter > 0) {
                        Visible = true;
                        dataGridViewMerchandiseList.Focus();

                        //04070514
                        if (parentWindowName != "InputMerchandiseInfo" && currentStaffModifyPermission) {
                            buttonModify.Enabled = true;
                            buttonDelete.Enabled = true;
                        }

                    } else {
                        //04070514                        
                        buttonModify.Enabled = false;
                        buttonDelete.Enabled = false;

                        MessageBox.Show(this, "没有找到与 “" + keyWordInput + "” 类似的商品信息！", "查找结果", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        comboBoxKeyWord.Focus();
                        // A search-only form closes when nothing is found, so it is never shown
                        // with an empty list.
                        if (parentWindowName == "InputMerchandiseInfo") {
                            Close();
                        }
                    }
                }
            } else {
                MessageBox.Show(this, errorInfo, "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                comboBoxKeyWord.Focus();
            }
        }

        //维护关键字列表
        private void MaintenanceKeyWordList() {
            // Adds the typed keyword to the top of the drop-down unless an exact match is already
            // there; FindStringExact ignores case, so searching 'tea' and then 'TEA' keeps one
            // entry. The list only grows.
            if (comboBoxKeyWord.Text.Trim() != "") {
                String keyWord = comboBoxKeyWord.Text;
                int keyWordIndex = comboBoxKeyWord.FindStringExact(keyWord);
                if (keyWordIndex < 0) {
                    comboBoxKeyWord.Items.Insert(0, keyWord);
                }
            }
        }

        /// <summary>
        /// Builds the drag payload from the selected rows as code and name pairs, all joined with
        /// backslashes. Example: rows (A01, Pen) and (A02, Ink) give 'A01\Pen\A02\Ink'; no
        /// selection gives an empty string, which MouseMove treats as nothing to drag.
        /// </summary>
        private string GetSelectedMerchandiseNames() {
            String returnValue = "";

            for (int i = 0; i < dataGridViewMerchandiseList.RowCount; i++) {
                if (dataGridViewMerchandiseList.Rows[i].Selected) {
                    string currentVvalue = dataGridViewMerchandiseList["商品编号", i].Value.ToString() + "\\" + dataGridViewMerchandiseList["商品名称", i].Value.ToString();
                    if (returnValue == "") {
                        returnValue = currentVvalue;
                    } else {
                        returnValue = returnValue + "\\" + currentVvalue;
                    }
                }
            }

            return returnValue;
        }

        /// <summary>
        /// With more than one row selected, deletes them all after one confirmation; otherwise
        /// deletes the current row after a confirmation naming it. Afterwards the current row is
        /// selected again so the grid keeps a visible selection.
        /// </summary>
        private void DeleteMerchandise() {
            System.Collections.ArrayList MultiMerchandiseNameList = new System.Collections.ArrayList();
            System.Collections.ArrayList MultiMerchandiseCodeList = new System.Collections.ArrayList();

            if (SetMultiLine(ref MultiMerchandiseNameList, ref MultiMerchandiseCodeList)) {
                if (MessageBox.Show(this, "是否删除这 " + MultiMerchandiseNameList.Count.ToString() + " 种商品的基本信息？",
                    "确认", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes) {
                    string categoryCode = GetCurrentCategoryCode();
                    this.Refresh();
                    DeleteMerchandiseInfos(MultiMerchandiseNameList, MultiMerchandiseCodeList);

                    dataGridViewMerchandiseList.Focus();

                    Point currentCell;
                    currentCell = dataGridViewMerchandiseList.CurrentCellAddress;
                    int rowIndex = currentCell.Y;
                    if (rowIndex >= 0) {
                        dataGridViewMerchandiseList.Rows[rowIndex].Selected = true;
                    }

                }
            } else if (dataGridViewMerchandiseList.CurrentRow != null) {

                string errorInfo = "";

                // 'as String' yields null for a non-string value, so the confirmation would then
                // show an empty code or name.
                string MerchandiseName = dataGridViewMerchandiseList.Rows[dataGridViewMerchandiseList.CurrentCellAddress.Y].Cells["商品名称"].Value as String;
                string merchandiseCode = dataGridViewMerchandiseList.Rows[dataGridViewMerchandiseList.CurrentCellAddress.Y].Cells["商品编号"].Value as String;

                string confirmText = "";

                confirmText = "是否删除 商品编号“" + merchandiseCode + "” 商品名称“" + MerchandiseName + "” 的商品基本信息？";

                if (MessageBox.Show(this, confirmText, "确认", MessageBoxButtons.YesNo,
                    MessageBoxIcon.Question) == DialogResult.Yes) {
                    string categoryCode = GetCurrentCategoryCode();
                    this.Refresh();

                    ClassWaitMessage waitWindow = new ClassWaitMessage("正在删除数据，请稍候......");
                    waitWindow.Show();

                    bool deleteSuccess = DeleteMerchandiseInfo(MerchandiseName, merchandiseCode, ref errorInfo);

                    waitWindow.Hide();

                    if (!deleteSuccess) {
                        MessageBox.Show(this, errorInfo, "删除商品基本信息失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }

                    dataGridViewMerchandiseList.Focus();

                    // The row that is current after the deletion is located again by name and
                    // code.
                    int rowIndex = dataGridViewMerchandiseList.CurrentCellAddress.Y;
                    if (rowIndex >= 0) {
                        MerchandiseName = dataGridViewMerchandiseList["商品名称", rowIndex].Value.ToString();
                        merchandiseCode = dataGridViewMerchandiseList["商品编号", rowIndex].Value.ToString();
                    } else {
                        MerchandiseName = "";
                        merchandiseCode = "";
                    }
                    if (MerchandiseName != "") {
                        SelectMerchandise(MerchandiseName, merchandiseCode);
                    }
                }
            } else {
                MessageBox.Show(this, "请先选择需要删除的商品。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        //删除多个商品基本信息
        private void DeleteMerchandiseInfos(System.Collections.ArrayList MerchandiseNameList, System.Collections.ArrayList MerchandiseCodeList) {
            // Deletes each pair in turn and keeps going after a failure. The wait window is hidden
            // while a failure message is shown, and errorInfo is reset because
            // DeleteMerchandiseInfo appends to the message it is given and reads an empty message
            // as a passed check.
            string errorInfo = "";
            //04070514            
            ClassWaitMessage waitWindow = new ClassWaitMessage("正在删除数据，请稍候......");
            waitWindow.Show();

            for (int i = 0; i < MerchandiseNameList.Count; i++) {
                string MerchandiseName = MerchandiseNameList[i].ToString();
                string merchandiseCode = MerchandiseCodeList[i].ToString();

                if (!DeleteMerchandiseInfo(MerchandiseName, merchandiseCode, ref errorInfo)) {
                    waitWindow.Hide();

                    MessageBox.Show(this, errorInfo, "删除商品基本信息失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    
                    errorInfo = "";
                    waitWindow.Show();
                }
            }
            waitWindow.Hide();
        }

        /// <summary>
        /// Delegates the deletability check to merchandiseInfo; ErrorMessage is filled only when
        /// the check itself fails.
        /// </summary>
        private bool MerchandiseCanBeDeleted(string MerchandiseName, string MerchandiseCode, ref string ErrorMessage) {
            return merchandiseInfo.MerchandiseCanBeDeleted(MerchandiseName, MerchandiseCode, ref ErrorMessage);
        }

        //删除商品基本信息
        private bool DeleteMerchandiseInfo(String MerchandiseName, string MerchandiseCode, ref string ErrorMessage) {
            // Three outcomes. Non-empty ErrorMessage after the check means the check could not
            // run, and deletion is refused; a false status means stock or borrowed balance is not
            // zero; only a passed check reaches the delete itself. ErrorMessage must arrive empty,
            // since leftover text would be taken for a failed check.
            bool returnValue = false;

            bool status = MerchandiseCanBeDeleted(MerchandiseName, MerchandiseCode, ref ErrorMessage);
            if (ErrorMessage == "") {
                if (status) {
                    if (merchandiseInfo.MerchandiseListDelete(MerchandiseName, MerchandiseCode, ref ErrorMessage)) {
                        returnValue = true;
                    } else {
                        ErrorMessage = ErrorMessage
                            + "错误代码：0705141709。删除商品基本信息失败。\n";
                    }
                } else {
                    ErrorMessage = ErrorMessage
                        + "您不能删除 “" + MerchandiseName + "” 的商品基本信息，该商品的库存数量或拆借余额不为零。"
                        + "您必须将该商品的库存数量和拆借余额都处理为零之后才能删除该商品。\n"
                        + "\n您可以使用销售或报盈亏的功能将该商品的库存处理为零；"
                        + "使用商品还入、还出功能将商品拆借余额处理为零。";
                }
            } else {
                ErrorMessage = ErrorMessage
                    + "\n检查商品库存失败。因为现在无法判断该商品的库存是否为零，所以您现在不能删除 “"
                    + MerchandiseName + "” 的商品基本信息。请您检查网络是否已经连通，并可以再次尝试删除。";
            }

            return returnValue;
        }

        //判断主商品是否可以被删除
        private bool MainMerchandiseCanDeleted(String MerchandiseName, System.Collections.ArrayList SubMerchandiseList, ref string ErrorMessage) {
            bool returnValue = true;

            return returnValue;
        }

        //表格列宽改变的处理                                                                                                 其他
        private void dataGridViewMerchandiseList_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e) {
            // Fits the columns again after the user drags a column edge; the flag check drops the
            // width-changed events raised by that fitting itself.
            if (!Layoutting) {
                Layoutting = true;
                ClassInterface.ResizeDataGridView(ref dataGridViewMerchandiseList);
                Layoutting = false;
            }
        }

        /// <summary>
        /// Runs on every change of current cell: it publishes the row through merchandiseInfo's
        /// Choosed* fields for dialogs and callers, then rewrites the status line.
        /// </summary>
        private void dataGridViewMerchandiseList_CurrentCellChanged(object sender, EventArgs e) {
            string categoryFullName = "";

            if (dataGridViewMerchandiseList.CurrentRow != null) {
                if (dataGridViewMerchandiseList["商品名称", dataGridViewMerchandiseList.CurrentCellAddress.Y].Value != null
                    || dataGridViewMerchandiseList["商品编号", dataGridViewMerchandiseList.CurrentCellAddress.Y].Value != null) {
                    merchandiseInfo.ChoosedMerchandiseName = dataGridViewMerchandiseList["商品名称", dataGridViewMerchandiseList.CurrentCellAddress.Y].Value.ToString();
                    merchandiseInfo.ChoosedMerchandiseCode = dataGridViewMerchandiseList["商品编号", dataGridViewMerchandiseList.CurrentCellAddress.Y].Value.ToString();
                    // Any text GetMerchandiseID puts into categoryFullName is shown to the user in
                    // a message box.
                    merchandiseInfo.ChoosedMerchandiseID = merchandiseInfo.GetMerchandiseID(merchandiseInfo.ChoosedMerchandiseName,
                        merchandiseInfo.ChoosedMerchandiseCode, ref categoryFullName);
                    if (categoryFullName != "") {
                        MessageBox.Show(this, categoryFullName, "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                }
            }

            // Tree mode shows the selected category's full name, '全部' for the root, and the
            // 1-based position. Example: the third of 40 rows gives '第3条数据 / 共40条数据'.
            if (treeViewCategory.Visible) {
                string categoryCode = GetCurrentCategoryCode();
                string categoryName = merchandiseInfo.GetCategoryFullName(categoryCode);
                if (categoryCode == "商品分类") {
                    categoryName = "全部";
                }
                toolStripStatusLabel1.Text = "商品基本信息列表   -   " + categoryName + "   -   第"
                    + (dataGridViewMerchandiseList.CurrentCellAddress.Y + 1).ToString() + "条数据 / 共"
                    + dataGridViewMerchandiseList.RowCount.ToString()  + "条数据";
            } else {
                // Find mode names the keyword and, for the current row, its category looked up
                // from the full list; rowIndex is 0 when there is no current cell (Y is -1), which
                // skips the lookup.
                string keyWorld = comboBoxKeyWord.Text.Trim();
                int rowIndex = dataGridViewMerchandiseList.CurrentCellAddress.Y + 1;
                int rowCount = dataGridViewMerchandiseList.RowCount;
                string categoryName = "";
                string merchandiseName = "";
                string merchandiseCode = "";
                if (rowIndex > 0 && dataGridViewMerchandiseList["商品名称", rowIndex - 1].Value != null) {
                    merchandiseName = dataGridViewMerchandiseList["商品名称", rowIndex - 1].Value.ToString();
                    merchandiseCode = dataGridViewMerchandiseList["商品编号", rowIndex - 1].Value.ToString();
                    string categoryCode = merchandiseInfo.GetMerchandiseCategoryCode(merchandiseName, merchandiseCode);
                    categoryName = merchandiseInfo.GetCategoryFullName(categoryCode);
                }
                if (categoryName == "") {
                    toolStripStatusLabel1.Text = "商品基本信息列表   -   " + keyWorld + "   -   第"
                        + rowIndex + "条数据 / 共" + rowCount + "条数据";
                } else {
                    toolStripStatusLabel1.Text = "商品基本信息列表   -   " + keyWorld + "   -   第"
                        + rowIndex + "条数据 / 共" + rowCount + "条数据        [商品编号： " + merchandiseCode + " 商品名称： " + merchandiseName + " 所属分类： " + categoryName + "]";
                }
            }
        }

        //主表的快捷键设置
        private void dataGridViewMerchandiseList_KeyDown(object sender, KeyEventArgs e) {
            // Enter is marked handled so the grid does not also move to the next row. Enter and
            // Delete respect the buttons' enabled state, while Insert goes straight to
            // buttonNew_Click, which does its own mode checks.
            if (e.KeyCode == Keys.Return) {
                e.Handled = true;
                if (buttonModify.Enabled) {
                    buttonModify_Click(sender, e);
                }
            } else if (e.KeyCode == Keys.Insert) {
                buttonNew_Click(sender, e);
            } else if (e.KeyCode == Keys.Delete) {
                if (buttonDelete.Enabled) {
                    buttonDelete_Click(sender, e);
                }
            }
        }

        /// <summary>
        /// Keyword search: reloads the full merchandise list, derives the filtered data set from
        /// the keyword, records its row count for buttonFind_Click and binds the grid to it.
        /// </summary>
        public void RefreshMerchandiseList() {
            string errorInfo = "";
            // '是' is passed to both the load and the filter as the active flag, the same value
            // CanDeleteCategory tests in '是否正在经营'.
            if (merchandiseInfo.MerchandiseListLoad("是", ref errorInfo) == true) {
                string isActive = "是";
                string filterKeyWords = "";
                if (comboBoxKeyWord.Text.Trim() == "") {
                    filterKeyWords = "";
                } else {
                    filterKeyWords = comboBoxKeyWord.Text;
                }
                merchandiseInfo.GetMerchandiseListDSByFilter(isActive, filterKeyWords);

                merchandiseInfo.MerchandiseListRowCountByFilter = merchandiseInfo.MerchandiseListDSByFilter.Tables[0].Rows.Count;

                // AutoGenerateColumns is off so only the designer's eight columns appear, each
                // bound by DataPropertyName to the table column of the same name.
                dataGridViewMerchandiseList.AutoGenerateColumns = false;
                dataGridViewMerchandiseList.DataSource = merchandiseInfo.MerchandiseListDSByFilter;
                dataGridViewMerchandiseList.DataMember = merchandiseInfo.MerchandiseListDSByFilter.Tables[0].TableName;

                int rowIndex = dataGridViewMerchandiseList.CurrentCellAddress.Y + 1;
                int rowCount = dataGridViewMerchandiseList.RowCount;
                string categoryName = "";
                string merchandiseName = "";
                // As in CurrentCellChanged, rowIndex is the 1-based current row, and 0 means there
                // is no current row, which skips the category lookup.
                if (rowIndex > 0) {
                    merchandiseName = dataGridViewMerchandiseList["商品名称", rowIndex - 1].Value.ToString();
                    string merchandiseCode = dataGridViewMerchandiseList["商品编号", rowIndex - 1].Value.ToString();
                    string categoryCode = merchandiseInfo.GetMerchandiseCategoryCode(merchandiseName, merchandiseCode);
                    categoryName = merchandiseInfo.GetCategoryFullName(categoryCode);
                }
                if (categoryName == "") {
                    toolStripStatusLabel1.Text = "商品基本信息列表   -   " + filterKeyWords + "   -   第"
                        + rowIndex + "条数据 / 共" + rowCount + "条数据";
                } else {
                    toolStripStatusLabel1.Text = "商品基本信息列表   -   " + filterKeyWords + "   -   第"
                        + rowIndex + "条数据 / 共" + rowCount + "条数据        [商品信息： "+ merchandiseName + " @ " +  categoryName + "]";
                }
            } else {
                // The error code is appended to whatever the load reported.
                errorInfo = errorInfo + "错误代码：0705141706。装载商品基本信息列表失败。\n";
                MessageBox.Show(this, errorInfo, "装载商品基本信息列表失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// Opens the code list report for the selected category with three parameters: company
        /// name, current operator name and the category's full name, where the root becomes '全部'.
        /// The category code and merchandiseInfo are passed to the print form as well.
        /// </summary>
        private void buttonCodeList_Click(object sender, EventArgs e) {
            ReportParameter[] pa = new ReportParameter[3];
            //++++++2007.03.20
            pa[0] = new ReportParameter("单位", currentSystemParameter.CompanyName);

            //加载当前操作员信息
            ClassLibraryUserInfo.ClassUserInfo m_ClassUserInformation = new ClassLibraryUserInfo.ClassUserInfo(currentSystemParameter.UserInfoString);
            pa[1] = new ReportParameter("操作员", m_ClassUserInformation.StaffName);

            //2007.05.27
            string currentCategoryCode = GetCurrentCategoryCode();
            string currentCategoryFullName = merchandiseInfo.GetCategoryFullName(currentCategoryCode);
            if (currentCategoryCode == null || currentCategoryCode == "商品分类") {
                currentCategoryFullName = "全部";
            }
            pa[2] = new ReportParameter("商品类别全称", currentCategoryFullName);
            //--------

            FormMerchandiseCodeListForPrint frmPrint = new FormMerchandiseCodeListForPrint(pa, currentCategoryCode,merchandiseInfo);
            frmPrint.ShowDialog();
        }

        /// <summary>
        /// Same three report parameters as buttonCodeList_Click, for the merchandise detail report.
        /// </summary>
        private void buttonPrintMerchandiseInfo_Click(object sender, EventArgs e) {
            ReportParameter[] pa = new ReportParameter[3];
            //++++++2007.03.20
            pa[0] = new ReportParameter("单位", currentSystemParameter.CompanyName);

            //加载当前操作员信息
            ClassLibraryUserInfo.ClassUserInfo m_ClassUserInformation = new ClassLibraryUserInfo.ClassUserInfo(currentSystemParameter.UserInfoString);
            pa[1] = new ReportParameter("操作员", m_ClassUserInformation.StaffName);

            //2007.05.27
            string currentCategoryCode = GetCurrentCategoryCode();
            string currentCategoryFullName = merchandiseInfo.GetCategoryFullName(currentCategoryCode);
            if (currentCategoryCode == null || currentCategoryCode == "商品分类") {
                currentCategoryFullName = "全部";
            }
            pa[2] = new ReportParameter("商品类别全称", currentCategoryFullName);
            //--------

            FrmMerchandiseInfoPrint frmPrint = new FrmMerchandiseInfoPrint(pa, currentCategoryCode, merchandiseInfo);
            frmPrint.ShowDialog();
        }

        private void dataGridViewMerchandiseList_CellMouseEnter(object sender, DataGridViewCellEventArgs e) {
        }

        private void dataGridViewMerchandiseList_CellMouseLeave(object sender, DataGridViewCellEventArgs e) {
            labelDetailTip.Hide();
            dataGridViewMerchandiseList.Cursor = DefaultCursor;
        }

        /// <summary>
        /// Left-button movement over a row starts dragging the selected rows to the category tree
        /// as text. Otherwise labelDetailTip follows the cursor, shifted right by the tree's width
        /// when shown, and placed higher when the cursor is within 20 pixels of the grid's bottom.
        /// Example: tree 179 wide and e.X 100 give Left 319.
        /// </summary>
        private void dataGridViewMerchandiseList_MouseMove(object sender, MouseEventArgs e) {
            // 按住左键时拖动选中的商品
            if (e.Button == MouseButtons.Left) {
                DataGridView.HitTestInfo info = dataGridViewMerchandiseList.HitTest(e.X, e.Y);

                if (info.RowIndex >= 0) {
                    string merchandiseNames = GetSelectedMerchandiseNames();
                    if (merchandiseNames != "") {
                        // DoDragDrop returns when the drop ends; the tree's DragDrop receives this
                        // string as DataFormats.Text.
                        dataGridViewMerchandiseList.DoDragDrop(merchandiseNames, DragDropEffects.Move);
                    }
                }
            } else {
                int treeViewWidth = 0;
                if (treeViewCategory.Visible) {
                    treeViewWidth = treeViewCategory.Width;
                }

                labelDetailTip.Left = e.X+treeViewWidth + 40;
                if (e.Y > dataGridViewMerchandiseList.Height - 20) {
                    if (treeViewCategory.Visible) {
                        labelDetailTip.Top = e.Y + dataGridViewMerchandiseList.Top;
                    } else {
                        labelDetailTip.Top = e.Y + dataGridViewMerchandiseList.Top + 20;
                    }
                } else {
                    if (treeViewCategory.Visible) {
                        labelDetailTip.Top = e.Y + dataGridViewMerchandiseList.Top + 60;
                    } else {
                        labelDetailTip.Top = e.Y + dataGridViewMerchandiseList.Top + 80;
                    }
                }
            }
        }

        private void comboBoxKeyWord_KeyDown(object sender, KeyEventArgs e) {
            // Enter in the keyword box runs the search.
            if (e.KeyCode == Keys.Return) {
                buttonFind_Click(sender,e);
            }
        }

        //设置按键提示文字
        private void buttonNew_MouseHover(object sender, EventArgs e) {
            // Shows the Alt shortcut for the button at the position the last MouseMove over it
            // recorded; the same pattern repeats for every toolbar button below.
            labelKeyTip.Left = MouseX+20;
            labelKeyTip.Top = MouseY+20;
            labelKeyTip.Text = "Alt+N";
            labelKeyTip.Show();
        }

        private void buttonNew_MouseLeave(object sender, EventArgs e) {
            labelKeyTip.Hide();
        }

        private void buttonNew_MouseMove(object sender, MouseEventArgs e) {
            MouseX = e.X + buttonNew.Left;
            MouseY = e.Y;
        }

        private void buttonModify_MouseHover(object sender, EventArgs e) {
            labelKeyTip.Left = MouseX + 20;
            labelKeyTip.Top = MouseY + 20;
            labelKeyTip.Text = "Alt+M";
            labelKeyTip.Show();
        }

        private void buttonModify_MouseLeave(object sender, EventArgs e) {
            labelKeyTip.Hide();
        }

        private void buttonModify_MouseMove(object sender, MouseEventArgs e) {
            MouseX = e.X + buttonModify.Left;
            MouseY = e.Y;
        }

        private void buttonDelete_MouseHover(object sender, EventArgs e) {
            labelKeyTip.Left = MouseX + 20;
            labelKeyTip.Top = MouseY + 20;
            labelKeyTip.Text = "Alt+D";
            labelKeyTip.Show();
        }

        private void buttonDelete_MouseLeave(object sender, EventArgs e) {
            labelKeyTip.Hide();
        }

        private void buttonDelete_MouseMove(object sender, MouseEventArgs e) {
            MouseX = e.X + buttonDelete.Left;
            MouseY = e.Y;
        }

        private void buttonOpenFinder_MouseHover(object sender, EventArgs e) {
            labelKeyTip.Left = MouseX + 20;
            labelKeyTip.Top = MouseY + 20;
            labelKeyTip.Text = "Alt+F";
            labelKeyTip.Show();
        }

        private void buttonOpenFinder_MouseLeave(object sender, EventArgs e) {
            labelKeyTip.Hide();
        }

        private void buttonOpenFinder_MouseMove(object sender, MouseEventArgs e) {
            MouseX = e.X + buttonOpenFinder.Left;
            MouseY = e.Y;
        }

        private void buttonCodeList_MouseHover(object sender, EventArgs e) {
            labelKeyTip.Left = MouseX + 20;
            labelKeyTip.Top = MouseY + 20;
            labelKeyTip.Text = "Alt+L";
            labelKeyTip.Show();
        }

        private void buttonCodeList_MouseLeave(object sender, EventArgs e) {
            labelKeyTip.Hide();
        }

        private void buttonCodeList_MouseMove(object sender, MouseEventArgs e) {
            MouseX = e.X + buttonCodeList.Left;
            MouseY = e.Y;
        }

        private void buttonHelp_MouseHover(object sender, EventArgs e) {
            labelKeyTip.Left = MouseX + 20;
            labelKeyTip.Top = MouseY + 20;
            labelKeyTip.Text = "Alt+H";
            labelKeyTip.Show();
        }

        private void buttonHelp_MouseLeave(object sender, EventArgs e) {
            labelKeyTip.Hide();
        }

        private void buttonHelp_MouseMove(object sender, MouseEventArgs e) {
            MouseX = e.X + buttonHelp.Left;
            MouseY = e.Y;
        }

        private void buttonClose_MouseHover(object sender, EventArgs e) {
            labelKeyTip.Left = MouseX + 20;
            labelKeyTip.Top = MouseY + 20;
            labelKeyTip.Text = "Alt+Q";
            labelKeyTip.Show();
        }

        private void buttonClose_MouseLeave(object sender, EventArgs e) {
            labelKeyTip.Hide();
        }

        private void buttonClose_MouseMove(object sender, MouseEventArgs e) {
            // The close button sits at the right edge, so the tip is pulled 64 pixels left.
            // Example: e.X 10 gives MouseX 701 + 10 - 64 = 647, tip Left 667 and right edge 723,
            // inside the 797-wide client area.
            MouseX = e.X + buttonClose.Left-64;
            MouseY = e.Y;
        }

        /// <summary>
        /// Code and name of the current row captured at a header click, used to restore the current
        /// cell after sorting.
        /// </summary>
        string currentMerchandisName = "";
        string currentMerchandisCode = "";

        /// <summary>
        /// Row under the last left click; RowValidating compares it with the remembered selection.
        /// </summary>
        int currentRowIndex = 0 ;

        /// <summary>
        /// Sorting moves the current cell, so the remembered merchandise is found again.
        /// </summary>
        private void dataGridViewMerchandiseList_Sorted(object sender, EventArgs e) {
            SetMerchandisListFoucs();
        }

        /// <summary>
        /// Matches columns 0 and 1, which are 商品编号 and 商品名称 in the designer order, against the
        /// values saved at the header click; the scan continues after a match.
        /// </summary>
        private void SetMerchandisListFoucs() {
            for (int i = 0; i < dataGridViewMerchandiseList.RowCount; i++) {
                if (dataGridViewMerchandiseList[0, i].Value.ToString() == currentMerchandisCode
                    && dataGridViewMerchandiseList[1, i].Value.ToString() == currentMerchandisName) {
                    dataGridViewMerchandiseList.CurrentCell = dataGridViewMerchandiseList[0, i];
                }
            }
        }

        private string parentWindowName = "";

        /// <summary>
        /// Central enable and disable for the toolbar. Search-only mode keeps only find, close and
        /// help, following State. Tree mode follows State for every button, except that modify and
        /// delete are turned on only with permission. Find mode keeps new, modify, delete, refresh
        /// and both print buttons off. Callers pass false before long work and true after.
        /// </summary>
        private void EnableButtons(bool State) {
            if (parentWindowName == "InputMerchandiseInfo") {
                buttonNew.Enabled = false;
                buttonModify.Enabled = false;
                buttonDelete.Enabled = false;
                buttonFind.Enabled = State;
                buttonClose.Enabled = State;
                buttonHelp.Enabled = State;
                buttonRefreshCateogry.Enabled = false;
                buttonOpenFinder.Enabled = false;
                buttonCodeList.Enabled = false;
                buttonPrintMerchandiseInfo.Enabled = false;
            } else {
                if (buttonOpenFinder.Text == "打开查找&F") {
                    buttonNew.Enabled = State;
                    if (State == false) {
                        buttonModify.Enabled = State;
                        buttonDelete.Enabled = State;
                    } else {
                        if (currentStaffModifyPermission) {
                            buttonModify.Enabled = State;
                            buttonDelete.Enabled = State;
                        }
                    }
                    buttonFind.Enabled = State;
                    buttonClose.Enabled = State;
                    buttonHelp.Enabled = State;
                    buttonRefreshCateogry.Enabled = State;
                    buttonOpenFinder.Enabled = State;
                    buttonCodeList.Enabled = State;
                    buttonPrintMerchandiseInfo.Enabled = State;
                } else {
                    buttonNew.Enabled = false;
                    buttonModify.Enabled = false;
                    buttonDelete.Enabled = false;
                    buttonFind.Enabled = State;
                    buttonClose.Enabled = State;
                    buttonHelp.Enabled = State;
                    buttonRefreshCateogry.Enabled = false;
                    buttonOpenFinder.Enabled = State;
                    buttonCodeList.Enabled = false;
                    buttonPrintMerchandiseInfo.Enabled = false;
                }
            }
        }

        //填充商品分类树
        private void FillCategoryTree() {
            // Rebuilds the tree from CategoryListDS: the root carries '商品分类' as both name and
            // text, and each category node has its code as Name and its name as Text.
            treeViewCategory.Nodes.Clear();

            TreeNode rootNode = new TreeNode();
            rootNode.Name = merchandiseTreeRootNodeName;
            rootNode.Text = merchandiseTreeRootNodeName;

            treeViewCategory.Nodes.Add(rootNode);

            // Rows are inserted in table order, so a parent must come before its children; a child
            // read before its parent would be attached one or more levels too high.
            for (int i = 0; i < merchandiseInfo.CategoryListDS.Tables[0].Rows.Count; i++) {
                string categoryName = merchandiseInfo.CategoryListDS.Tables[0].Rows[i]["商品类别"].ToString();
                string categoryCode = merchandiseInfo.CategoryListDS.Tables[0].Rows[i]["类别编号"].ToString();

                InsertIntoMerchandiseTree(rootNode, categoryName, categoryCode);
            }
        }

        //插入商品分类
        private void InsertIntoMerchandiseTree(TreeNode parentNode, string categoryName, string categoryCode) {
            // Places a category by code prefix: it descends into the first child whose code begins
            // the new code, and otherwise becomes a child here. Example: with '01' under the root,
            // '0101' goes under '01' and '02' becomes a sibling of '01'.
            if (parentNode.Text == merchandiseTreeRootNodeName && parentNode.Nodes.Count == 0) {
                TreeNode newTreeNode = new TreeNode();

                newTreeNode.Name = categoryCode;
                newTreeNode.Text = categoryName;

                parentNode.Nodes.Add(newTreeNode);
            } else {
                bool doAdd = false;
                foreach (TreeNode childTreeNode in parentNode.Nodes) {
                    string currentCategoryCode = childTreeNode.Name;
                    // IndexOf(...) == 0 is the prefix test.
                    if (categoryCode.IndexOf(currentCategoryCode) == 0) {
                        doAdd = true;
                        InsertIntoMerchandiseTree(childTreeNode, categoryName, categoryCode);
                        break;
                    }
                }

                if (!doAdd) {
                    TreeNode newTreeNode = new TreeNode();

                    newTreeNode.Name = categoryCode;
                    newTreeNode.Text = categoryName;
                    parentNode.Nodes.Add(newTreeNode);
                }
            }
        }

        /// <summary>
        /// In tree mode, with no categories at all it starts creating one under the selected node;
        /// otherwise it adds merchandise and refuses the root, because merchandise must sit in a
        /// category.
        /// </summary>
        private void buttonNew_Click(object sender, EventArgs e) {
            if (buttonOpenFinder.Text == "打开查找&F") {
                //04070514
                if (treeViewCategory.Nodes[0].Nodes.Count == 0) {
                    toolStripMenuItemNewCategoryNextLevel_Click(sender, e);
                } else {
                    string currentCategoryCode = treeViewCategory.SelectedNode.Name;
                    if (currentCategoryCode != merchandiseTreeRootNodeName) {
                        AddMerchandise();
                    } else {
                        MessageBox.Show(this, "要新增商品，请先新增商品分类，如果已有商品分类，请先选择商品分类后再新增商品。"
                            + "\n\n提示：要新增商品分类请在左侧的“商品分类”上点击鼠标右键。", "操作无效", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        treeViewCategory.Focus();
                    }
                }
            } else {
                MessageBox.Show(this, "您不能在查找状态下进行新增商品基本信息的操作，您先关闭查找状态，然后选择新商品所在商品分类之后才能新增商品基本信息。", "操作无效", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        private void buttonModify_Click(object sender, EventArgs e) {
            ModifyMerchandise();
        }

        private void buttonDelete_Click(object sender, EventArgs e) {
            DeleteMerchandise();
        }
        /// <summary>
        /// Clears both loaded flags, as Load does, then reloads and rebuilds the tree and the list.
        /// </summary>
        private void buttonRefreshCateogry_Click(object sender, EventArgs e) {
            merchandiseInfo.MerchandiseListLoaded = false;
            merchandiseInfo.CategoryListLoaded = false;
            RefreshMerchandiseInfo();
        }

        private void buttonHelp_Click(object sender, EventArgs e) {
            MessageBox.Show("帮助文档正在制作中，请随时关注浩莲网站。");
        }

        private void buttonClose_Click(object sender, EventArgs e) {
            Close();
        }

        private void 新增商品ToolStripMenuItem_Click(object sender, EventArgs e) {
            AddMerchandise();
        }

        /// <summary>
        /// A same-level category is added under the selected node's parent; the root has no parent,
        /// so it is refused.
        /// </summary>
        private void toolStripMenuItemNewCategorySameLevel_Click(object sender, EventArgs e) {
            TreeNode curreTreeNode = treeViewCategory.SelectedNode;
            if (curreTreeNode.Name != merchandiseTreeRootNodeName) {
                AddCategory(curreTreeNode.Parent);
            } else {
                MessageBox.Show(this, "您不能在商品分类的根节点新增同级分类。", "操作无效", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// A next-level category goes under the selected node, which may be the root.
        /// </summary>
        private void toolStripMenuItemNewCategoryNextLevel_Click(object sender, EventArgs e) {
            TreeNode curreTreeNode = treeViewCategory.SelectedNode;
            AddCategory(curreTreeNode);
        }

        private void toolStripMenuItemModifyCategory_Click(object sender, EventArgs e) {
            ModifyCategory();
        }

        private void toolStripMenuItemDeleteCategory_Click(object sender, EventArgs e) {
            DeleteCategory();
        }

        private void toolStripMenuItemRefreshCategory_Click(object sender, EventArgs e) {
            RefreshMerchandiseInfo();
        }

        private void 拖动分类可移动或合并ToolStripMenuItem_Click(object sender, EventArgs e) {
            MessageBox.Show(this, "您可以使用拖放分类操作实现商品分类的移动或合并。"
                + "\n\n移动：将需要移动的商品分类拖放到目标分类上，在弹出的提示窗口中选择“移动分类”，此分类将被移动到目标分类下。"
                + "\n\n合并：将需要合并的两个分类中的将要删除的分类拖放到将要保留的分类上，在弹出的提示窗口中选择“合并分类”，"
                + "被拖动的分类下的所有商品及子分类都会移动到目标分类下，同时被拖动的分类名称被删除。"
                , "分类的移动或合并操作提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        /// <summary>
        /// Context-menu add; the root is refused as in buttonNew_Click.
        /// </summary>
        private void 新增ToolStripMenuItem_Click(object sender, EventArgs e) {
            string currentCategoryCode = treeViewCategory.SelectedNode.Name;
            if (currentCategoryCode != merchandiseTreeRootNodeName) {
                AddMerchandise();
            } else {
                MessageBox.Show(this, "要新增商品，请先新增商品分类，如果已有商品分类，请先选择商品分类后再新增商品。"
                    + "\n\n提示：要新增商品分类请在左侧的“商品分类”上点击鼠标右键。", "操作无效", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                treeViewCategory.Focus();
            }
        }

        /// <summary>
        /// Add-similar uses the current row as a template: its category is looked up from the full
        /// list by name and code, not taken from the tree, and the new row is selected afterwards.
        /// </summary>
        private void 新增类似商品ToolStripMenuItem_Click(object sender, EventArgs e) {
            if (dataGridViewMerchandiseList.CurrentRow != null) {
                string currentCategoryCode = treeViewCategory.SelectedNode.Name;
                if (currentCategoryCode != merchandiseTreeRootNodeName) {
                    int currentRowIndex = dataGridViewMerchandiseList.CurrentCellAddress.Y;
                    string copyMerchandiseName = dataGridViewMerchandiseList["商品名称", currentRowIndex].Value.ToString();
                    string copyMerchandiseCode = dataGridViewMerchandiseList["商品编号", currentRowIndex].Value.ToString();
                    currentCategoryCode = GetMerchandiseCategoryCode(copyMerchandiseName, copyMerchandiseCode);
                    string currentCategoryFullName = merchandiseInfo.GetCategoryFullName(currentCategoryCode);
                    if (CopyNewMerchandiseInfo(currentCategoryCode, currentCategoryFullName,
                        ref copyMerchandiseName, ref copyMerchandiseCode)) {
                            SelectMerchandise(copyMerchandiseName, copyMerchandiseCode);
                    }

                    dataGridViewMerchandiseList.Focus();
                } else {
                    MessageBox.Show(this, "您不能在商品分类的根节点下输入商品基本信息，请您先选择商品所在的分类位置。", "操作无效", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    treeViewCategory.Focus();
                }
            } else {
                MessageBox.Show(this, "请先选择作为新增样式的商品。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// Linear search of the full merchandise list comparing trimmed, upper-cased name and code;
        /// returns the row's '商品类别' value, a category code, or an empty string when nothing
        /// matches.
        /// </summary>
        private string GetMerchandiseCategoryCode(string merchandiseName, string merchandiseCode) {
            string returnValue = "";

            for (int i = 0; i < merchandiseInfo.MerchandiseListDS.Tables[0].Rows.Count; i++) {
                string mName = merchandiseInfo.MerchandiseListDS.Tables[0].Rows[i]["商品名称"].ToString();
                string mCode = merchandiseInfo.MerchandiseListDS.Tables[0].Rows[i]["商品编号"].ToString();

                if (merchandiseName.Trim().ToUpper() == mName.Trim().ToUpper() && merchandiseCode.Trim().ToUpper() == mCode.Trim().ToUpper()) {
                    returnValue = merchandiseInfo.MerchandiseListDS.Tables[0].Rows[i]["商品类别"].ToString();
                    break;
                }
            }

            return returnValue;
        }

        /// <summary>
        /// Moves the current cell to the first row whose name and code match ignoring case but not
        /// trimmed. Setting CurrentCell fires CurrentCellChanged, which publishes the row through
        /// Choosed*; nothing happens when no row matches.
        /// </summary>
        public void SelectMerchandise(string MerchandiseName, string merchandiseCode) {
            if (dataGridViewMerchandiseList.RowCount > 0) {
                for (int i = 0; i < dataGridViewMerchandiseList.RowCount; i++) {
                    if (MerchandiseName.ToUpper() == dataGridViewMerchandiseList["商品名称", i].Value.ToString().ToUpper() && merchandiseCode.ToUpper() == dataGridViewMerchandiseList["商品编号", i].Value.ToString().ToUpper()) {
                        dataGridViewMerchandiseList.CurrentCell = dataGridViewMerchandiseList["商品编号", i];
                        break;
                    }
                }
            }
        }

        private void 修改ToolStripMenuItem_Click(object sender, EventArgs e) {
            ModifyMerchandise();
        }

        private void 删除ToolStripMenuItem_Click(object sender, EventArgs e) {
            DeleteMerchandise();
        }

        /// <summary>
        /// Opens the dialog in '新增类似' mode prefilled with the template's name and code. Unlike the
        /// add and modify helpers it does not clear the Choosed* fields first, so if the dialog
        /// leaves them as they are, the ref parameters come back as the row CurrentCellChanged last
        /// published.
        /// </summary>
        public bool CopyNewMerchandiseInfo(string categoryCode, string categoryFullName,
            ref string MerchandiseName, ref string merchandiseCode) {

            bool returnValue = true;

            FormInputMerchandiseInfo newMerchandiseInfo =
                new FormInputMerchandiseInfo(this, "新增类似", null, null, categoryCode, categoryFullName
                , MerchandiseName, merchandiseCode, "否", currentStaffModifyPermission);

            newMerchandiseInfo.ShowDialog(this);

            MerchandiseName = merchandiseInfo.ChoosedMerchandiseName;         //保存选择的商品名称
            merchandiseCode = merchandiseInfo.ChoosedMerchandiseCode;          //保存选择的商品编号
            if (MerchandiseName != "" || merchandiseCode != "") {
                returnValue = true;
            }

            return returnValue;
        }

        /// <summary>
        /// Starts in-place editing of the selected node's text; BeforeLabelEdit and AfterLabelEdit
        /// do the checks and the save.
        /// </summary>
        private void ModifyCategory() {
            if (treeViewCategory.SelectedNode != null) {
                string currenCategory = treeViewCategory.SelectedNode.Text;
                if (currenCategory != merchandiseTreeRootNodeName) {
                    if (currenCategory != merchandiseTreeRootNodeName) {
                        treeViewCategory.SelectedNode.BeginEdit();
                    }
                } else {
                    MessageBox.Show(this, "您不能修改商品分类根节点的名称。", "操作无效", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
        }

        //编辑商品分类名称
        private void treeViewCategory_BeforeLabelEdit(object sender, NodeLabelEditEventArgs e) {
            // Saves the current text for AfterLabelEdit and blocks editing the root.
            oldCategoryName = e.Node.Text;

            if (oldCategoryName == merchandiseTreeRootNodeName) {
                //不能修改商品根分类的名称
                e.CancelEdit = true;
            }
        }

        //编辑商品分类名称
        private void treeViewCategory_AfterLabelEdit(object sender, NodeLabelEditEventArgs e) {
            // e.Label is null when editing ended without a change; blank labels and unchanged
            // names are cancelled too. A valid name has at most 20 characters and is not the
            // reserved root name; setting CancelEdit on any failure puts the old text back.
            string newCategoryName = e.Label;
            if (newCategoryName != null && newCategoryName.Trim() != "" && newCategoryName != oldCategoryName) {
                if (newCategoryName != merchandiseTreeRootNodeName) {

                    string errorInfo = "";
                    if (ClassData.CheckStringLength(newCategoryName, 20, "商品分类名称", ref errorInfo)) {
                        string categoryCode = e.Node.Name;

                        if (!categoryRename(categoryCode, newCategoryName, ref errorInfo)) {
                            e.CancelEdit = true;
                            MessageBox.Show(this, errorInfo, "修改商品分类名称失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        } else {
                            treeViewCategory.SelectedNode = e.Node;
                        }
                    } else {
                        MessageBox.Show(this, errorInfo, "商品分类名称无效", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        e.CancelEdit = true;
                    }
                } else {
                    MessageBox.Show(this, "“" + merchandiseTreeRootNodeName + "”是系统保留的商品分类名称，您不能使用这个商品分类名称。"
                        , "商品分类名称无效", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    e.CancelEdit = true;
                }
            } else {
                e.CancelEdit = true;
            }
        }

        /// <summary>
        /// Saves the rename through merchandiseInfo by category code.
        /// </summary>
        private bool categoryRename(string categoryCode, string newCategoryName, ref string errorMessage) {

            bool returnValue = merchandiseInfo.RenameCategory(categoryCode, newCategoryName, ref errorMessage);

            return returnValue;
        }

        /// <summary>
        /// Adds under the selected node, or asks the user to pick a position first.
        /// </summary>
        private void AddCategory() {
            TreeNode currenTreeNode = treeViewCategory.SelectedNode;
            if (currenTreeNode != null) {
                AddCategory(currenTreeNode); 
            } else {
                MessageBox.Show(this, "请您先选择需要新增商品分类的位置，系统将在您选择的分类下添加新的商品分类。", "操作无效", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                treeViewCategory.Focus();
            }
        }

        /// <summary>
        /// Creates a category under parentCategoryNode with a free default name, a code that
        /// merchandiseInfo derives from the parent's code, and a full name of the parent's full
        /// name plus ' - ' plus the new name, or the name alone when the parent has none. Example:
        /// parent 'Food' and 'Drinks' give 'Food - Drinks'. On success the node is added and put
        /// into edit mode so the user types the real name.
        /// </summary>
        private void AddCategory(TreeNode parentCategoryNode) {
            string categoryName = GetNewCategoryName();
            string parentCategoryCode = parentCategoryNode.Name;
            string newCategoryCode = merchandiseInfo.GetNewCategoryCode(parentCategoryCode);
            string errorMessage = "";

            string oldFullName = merchandiseInfo.GetCategoryFullName(parentCategoryCode);
            string newFullName = categoryName;
            if (oldFullName != "") {
                newFullName = oldFullName + " - " + categoryName;
            }

            if (merchandiseInfo.CategoryListAdd(categoryName, newCategoryCode, "", newFullName, ref errorMessage)) {
                TreeNode newTreeNode = new TreeNode();
                newTreeNode.Name = newCategoryCode;
                newTreeNode.Text = categoryName;

                parentCategoryNode.Nodes.Add(newTreeNode);
                parentCategoryNode.Expand();

                treeViewCategory.Focus();
                treeViewCategory.SelectedNode = newTreeNode;
                newTreeNode.BeginEdit();
            } else {
                // '截断' after the first character of the error is read as the code growing past its
                // limit and is shown as too many levels.
                if (errorMessage.IndexOf("截断") > 0) {
                    MessageBox.Show(this, "您设置的商品分类级别过多，已经超过系统的处理能力，您不能再增加新的商品分类级别了。", "新增商品分类失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                } else {
                    MessageBox.Show(this, errorMessage, "新增商品分类失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
        }

        /// <summary>
        /// Appends ' (n)' with n counting up from 1 until the name is unused. Example: if '新建商品分类'
        /// and '新建商品分类 (1)' exist, the result is '新建商品分类 (2)'.
        /// </summary>
        private string GetNewCategoryName() {
            string returnValue = "新建商品分类";

            int s = 0;
            while (merchandiseInfo.CategoryNameExist(returnValue)) {
                s++;
                returnValue = "新建商品分类 (" + s.ToString() + ")";
            }
            return returnValue;
        }

        //删除商品分类
        private void DeleteCategory() {
            // Deletes the selected category and its subcategories. The root is refused, a category
            // still holding active merchandise in itself or a descendant is refused, and the user
            // must confirm; the tree node is removed only after merchandiseInfo reports success.
            TreeNode currenTreeNode = treeViewCategory.SelectedNode;
            if (currenTreeNode != null) {
                if (currenTreeNode.Name != merchandiseTreeRootNodeName) {
                    string categoryName = currenTreeNode.Text;
                    string currentCategoryCode = currenTreeNode.Name;
                    if (CanDeleteCategory(currentCategoryCode)) {
                        if (MessageBox.Show(this, "您确认删除“" + categoryName + "”及其子分类吗？", "请确认删除"
                            , MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes) {
                            string errorMessage = "";
                            if (DeleteCategory(currentCategoryCode, ref errorMessage)) {
                                TreeNode rootNode = treeViewCategory.Nodes[0];
                                RemoveCategoryNode(rootNode, currenTreeNode);
                            } else {
                                MessageBox.Show(this, errorMessage, "删除商品分类失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            }
                        }
                    } else {
                        MessageBox.Show(this, "在商品分类“" + categoryName + "”或其子分类中还有商品基本信息，您现在不能删除此商品分类。"
                            + "\n\n如果您想要将此商品分类删除，您可以先将此分类或其子分类下的全部商品基本信息删除，然后再删除此商品分类。\n\n"
                            , "删除商品分类失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                } else {
                    MessageBox.Show(this, "您不可以删除商品分类树的根节点。", "操作无效", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
        }

        /// <summary>
        /// Searches the tree depth-first for a node with the same Name and removes it; the break
        /// right after Remove stops the foreach before it enumerates the changed collection.
        /// </summary>
        private void RemoveCategoryNode(TreeNode rootNode,TreeNode removeNode) {
            if (rootNode.Nodes.Count > 0) {
                foreach (TreeNode childNode in rootNode.Nodes) {
                    if (childNode.Name == removeNode.Name) {
                        rootNode.Nodes.Remove(childNode);
                        break;
                    } else {
                        RemoveCategoryNode(childNode, removeNode);
                    }
                }
            }
        }

        /// <summary>
        /// A category can be deleted only when no active merchandise ('是否正在经营' equal to '是') has a
        /// category code starting with its code. Example: deleting '01' is blocked by an active row
        /// in '0102' but not by one in '02' or by inactive rows.
        /// </summary>
        private bool CanDeleteCategory(String currentCategoryCode) {
            bool mightBeDeleted = false;

            for (int i = 0; i < merchandiseInfo.MerchandiseListDS.Tables[0].Rows.Count; i++) {
                string ggcc = merchandiseInfo.MerchandiseListDS.Tables[0].Rows[i]["商品类别"].ToString();
                string IsActiveMerchandise = merchandiseInfo.MerchandiseListDS.Tables[0].Rows[i]["是否正在经营"].ToString();

                if (IsActiveMerchandise == "是" && ggcc.IndexOf(currentCategoryCode) == 0) {
                    mightBeDeleted = true;
                    break;
                }
            }
            return !mightBeDeleted;
        }

        /// <summary>
        /// Wrapper around merchandiseInfo.DeleteCategory, which fills errorMessage on failure.
        /// </summary>
        private bool DeleteCategory(string categoryCode, ref string errorMessage) {

            bool returnValue = merchandiseInfo.DeleteCategory(categoryCode, ref errorMessage);
            return returnValue;
        }

        //04070514
        private void RefreshMerchandiseInfo() {
            // Loads categories, then merchandise, with buttons disabled; only when both loads
            // succeed are buttons enabled again and the tree rebuilt. The first category is
            // selected, which loads its list through AfterSelect; with no categories the root is
            // selected and the menu items that need a real category are disabled.
            EnableButtons(false);

            ClassWaitMessage waitWindow = new ClassWaitMessage("正在装载商品分类信息，请稍候......");
            waitWindow.Show();

            string errorInfo = "";

            if (merchandiseInfo.CategoryListLoad(ref errorInfo)) {
                if (merchandiseInfo.MerchandiseListLoad("是", ref errorInfo)) {
                    waitWindow.Hide();

                    EnableButtons(true);

                    FillCategoryTree();
                    treeViewCategory.Nodes[0].Expand();

                    if (treeViewCategory.Nodes[0].Nodes.Count > 0) {
                        treeViewCategory.SelectedNode = treeViewCategory.Nodes[0].Nodes[0];
                    } else {
                        treeViewCategory.SelectedNode = treeViewCategory.Nodes[0];
                        contextMenuStripCategory.Items[0].Enabled = false;
                        contextMenuStripCategory.Items[1].Enabled = false;
                        contextMenuStripCategory.Items[2].Enabled = false;

                        //04070514
                        contextMenuStripCategory.Items[4].Enabled = false;
                        contextMenuStripCategory.Items[5].Enabled = false;
                    }
                } else {
                    waitWindow.Hide();

                    MessageBox.Show(this, errorInfo, "装载商品基本信息失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            } else {
                waitWindow.Hide();

                MessageBox.Show(this, errorInfo, "装载商品分类失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// Fits the columns to the new grid width, guarded like the other resize calls.
        /// </summary>
        private void dataGridViewMerchandiseList_Resize(object sender, EventArgs e) {
            Layoutting = true;
            ClassInterface.ResizeDataGridView(ref dataGridViewMerchandiseList);
            Layoutting = false;
        }

        /// <summary>
        /// Any selection change, by click, keyboard or code, reloads the grid for that category.
        /// </summary>
        private void treeViewCategory_AfterSelect(object sender, TreeViewEventArgs e) {
            string categoryCode = e.Node.Name;

            RefreshMerchandiseList(categoryCode);
        }

        /// <summary>
        /// Filters by category code despite the parameter's name. The root name is replaced with
        /// '%' before GetMerchandiseListDSByCategory, and the grid is bound to
        /// MerchandiseListDSByFilter, the same data set the keyword search uses. When the code has
        /// no full name the status shows '全部'.
        /// </summary>
        public void RefreshMerchandiseList(string categoryName) {
            if (categoryName == merchandiseTreeRootNodeName) {
                categoryName = "%";
            }

            merchandiseInfo.GetMerchandiseListDSByCategory("是", categoryName);

            dataGridViewMerchandiseList.AutoGenerateColumns = false;
            dataGridViewMerchandiseList.DataSource = merchandiseInfo.MerchandiseListDSByFilter;
            dataGridViewMerchandiseList.DataMember = merchandiseInfo.MerchandiseListDSByFilter.Tables[0].TableName;

            string currentCategoryName = merchandiseInfo.GetCategoryFullName(categoryName);
            // Stays -1 without a current cell, so the status then reads 第0条.
            int currentCellRowIndex = -1;
            if (dataGridViewMerchandiseList.CurrentCell != null) {
                Point currentCell;
                currentCell = dataGridViewMerchandiseList.CurrentCellAddress;
                currentCellRowIndex = currentCell.Y;
            }

            if (currentCategoryName != "") {
                toolStripStatusLabel1.Text = "商品基本信息列表   -   " + currentCategoryName + "   -   第"
                    + (currentCellRowIndex + 1).ToString() + "条数据 / 共" + dataGridViewMerchandiseList.RowCount.ToString() + "条数据";
            } else {
                toolStripStatusLabel1.Text = "商品基本信息列表   -   全部   -   第"
                    + (currentCellRowIndex + 1).ToString() + "条数据 / 共" + dataGridViewMerchandiseList.RowCount.ToString() + "条数据";
            }
        }

        private void buttonRefreshCateogry_MouseHover(object sender, EventArgs e) {
            labelKeyTip.Left = MouseX + 20;
            labelKeyTip.Top = MouseY + 20;
            labelKeyTip.Text = "Alt+R";
            labelKeyTip.Show();
        }

        private void buttonRefreshCateogry_MouseLeave(object sender, EventArgs e) {
            labelKeyTip.Hide();
        }

        private void buttonRefreshCateogry_MouseMove(object sender, MouseEventArgs e) {
            MouseX = e.X + buttonRefreshCateogry.Left;
            MouseY = e.Y;
        }

        private void buttonPrintMerchandiseInfo_MouseHover(object sender, EventArgs e) {
            labelKeyTip.Left = MouseX + 20;
            labelKeyTip.Top = MouseY + 20;
            labelKeyTip.Text = "Alt+P";
            labelKeyTip.Show();
        }

        private void buttonPrintMerchandiseInfo_MouseLeave(object sender, EventArgs e) {
            labelKeyTip.Hide();
        }

        private void buttonPrintMerchandiseInfo_MouseMove(object sender, MouseEventArgs e) {
            MouseX = e.X + buttonPrintMerchandiseInfo.Left;
            MouseY = e.Y;
        }

        private void buttonFind_MouseHover(object sender, EventArgs e) {
            labelKeyTip.Left = MouseX + 20;
            labelKeyTip.Top = MouseY + 20;
            labelKeyTip.Text = "Alt+S";
            labelKeyTip.Show();
        }

        private void buttonFind_MouseLeave(object sender, EventArgs e) {
            labelKeyTip.Hide();
        }

        private void buttonFind_MouseMove(object sender, MouseEventArgs e) {
            MouseX = e.X + buttonFind.Left;
            MouseY = e.Y;
        }

        private void FormMerchandiseInfo_Resize(object sender, EventArgs e) {
        }

        private void statusStrip1_Resize(object sender, EventArgs e) {
            // The status label has AutoSize off, so its width is set here to follow the strip, 20
            // pixels narrower.
            toolStripStatusLabel1.Width = statusStrip1.Width-20;
        }

        private void dataGridViewMerchandiseList_MouseClick(object sender, MouseEventArgs e) {
        }

        /// <summary>
        /// Cancels leaving the row when the last left click landed on one of several selected rows,
        /// and selects them all again, so the multi-row selection survives the press that starts a
        /// drag or a multi-row action. With one selected row, or a click outside the selection,
        /// validation passes.
        /// </summary>
        private void dataGridViewMerchandiseList_RowValidating(object sender, DataGridViewCellCancelEventArgs e) {
            IsCancle = false;
            if (lastSelectdRows != null && lastSelectdRows.Count > 1) {
                foreach (DataGridViewRow singledataGridViewRow in lastSelectdRows) {
                    if (singledataGridViewRow.Index == currentRowIndex && singledataGridViewRow.Index >= 0) {
                        IsCancle = true;
                        break;
                    }
                }
            }
            if (IsCancle) {
                foreach (DataGridViewRow singledataGridViewRow in lastSelectdRows) {
                    if (singledataGridViewRow.Index >= 0) {
                        singledataGridViewRow.Selected = true;
                    }
                }
                e.Cancel = IsCancle;
            }
        }

        private void dataGridViewMerchandiseList_MouseUp(object sender, MouseEventArgs e) {

        }

        /// <summary>
        /// Opens the deleted-merchandise window for the selected category; the root is refused,
        /// since restored merchandise go back into the selected category, as the message tells the
        /// user.
        /// </summary>
        private void 查看已删除商品ToolStripMenuItem_Click(object sender, EventArgs e) {
            string currentCategoryCode = treeViewCategory.SelectedNode.Name;
            if (currentCategoryCode != merchandiseTreeRootNodeName) {
                FormActiveMerchandise formActiveMerchandise = new FormActiveMerchandise(this, currentSystemParameter, currentCategoryCode);
                formActiveMerchandise.ShowDialog();
            } else {
                MessageBox.Show(this, "请选择一个商品分类。\n\n在查看已删除商品的时候，您可以将需要恢复的商品基本信息恢复继续使用。"
                    + "\n如果您恢复了一个商品基本信息，该商品基本信息将恢复到您当前选择的商品分类下。", "操作无效", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }
    }
}
