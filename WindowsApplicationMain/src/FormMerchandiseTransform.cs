/*
 * Lists goods conversion slips in a grid and lets the user search, add, edit and delete them. The
 * first Activated event loads the slips for the top date range from FormMain.MerchandiseTransform
 * and binds a private copy, showDS, to the grid. Find fills DSAll with detail rows through
 * LoadData, which caches by date bounds and the Loaded flag. FillDSByFilter then builds a
 * DataTable.Select filter and imports one row per slip into showDS. Edit and delete first pass
 * WarehouseExist, then open the input form or delete the slip, and every such change clears Loaded
 * so the next Find reloads. Hover details index TransformDetail by a slip's position in
 * TransformListDS, so that list and showDS must describe the same slips.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Globalization;

namespace WindowsApplicationMain
{
	namespace MerchandiseTransform
	{
		/// <summary>
		/// List screen for goods conversion slips. It shows a date-range list, a find panel that
		/// filters a cached detail-level data set, and hover details, and it opens the input form
		/// for adding and editing slips.
		/// </summary>
		public class FormMerchandiseTransform : System.Windows.Forms.Form
		{
			#region 设计器产生的变量
			/// <summary>
			/// Shortcut hint shown beside the pointer by the buttons' MouseHover handlers, placed
			/// from MouseX and MouseY.
			/// </summary>
			private System.Windows.Forms.Label labelKeyTip;
			/// <summary>
			/// Detail tip for the hovered slip; it auto-sizes, and dataGridViewList_MouseMove keeps
			/// it next to the pointer.
			/// </summary>
			private System.Windows.Forms.Label labelDetailTip;
			private System.Windows.Forms.Button buttonOpenFind;
			private System.Windows.Forms.Button buttonHelp;
			private System.Windows.Forms.Label label2;
			private System.Windows.Forms.DateTimePicker dateTimePickerTo;
			private System.Windows.Forms.Label label1;
			private System.Windows.Forms.DateTimePicker dateTimePickerFrom;
			private System.Windows.Forms.Button buttonClose;
			private System.Windows.Forms.Button buttonDelete;
			private System.Windows.Forms.Button buttonModify;
			private System.Windows.Forms.Button buttonNew;
			private System.Windows.Forms.Button buttonRefreshTransformList;
			private System.Windows.Forms.DataGridView dataGridViewList;
			private System.Windows.Forms.Panel panelFind;
			private System.Windows.Forms.Button buttonClear;
			private System.Windows.Forms.GroupBox groupBox2;
			private System.Windows.Forms.Button buttonSelectMerchandiseOriginal;
			private System.Windows.Forms.Label label3;
			private System.Windows.Forms.TextBox textBoxMerchandiseOriginal;
			private System.Windows.Forms.Label label12;
			private System.Windows.Forms.Button buttonFind;
			private System.Windows.Forms.GroupBox groupBox;
			private System.Windows.Forms.ComboBox comboBoxWarehouse;
			private System.Windows.Forms.Label label21;
			private System.Windows.Forms.DateTimePicker dateTimePickerFindTo;
			private System.Windows.Forms.DateTimePicker dateTimePickerFindFrom;
			private System.Windows.Forms.Label label23;
			private System.Windows.Forms.Label label6;
			private System.Windows.Forms.Label label8;
			private System.Windows.Forms.ComboBox comboBoxStaff;
			private System.Windows.Forms.Button buttonSelectMerchandiseTarget;
			private System.Windows.Forms.Label label4;
			private System.Windows.Forms.TextBox textBoxMerchandiseTarget;
			private System.Windows.Forms.ContextMenuStrip contextMenuStrip;
			private System.Windows.Forms.ToolStripMenuItem 新增ToolStripMenuItem;
			private System.Windows.Forms.ToolStripMenuItem 修改ToolStripMenuItem;
			private System.Windows.Forms.ToolStripMenuItem 删除ToolStripMenuItem;
			private System.Windows.Forms.Label label5;
			private System.Windows.Forms.TextBox textBoxBillID;
			private System.Windows.Forms.Label label25;
			private System.Windows.Forms.TextBox textBoxMemoKeyword;
			private System.Windows.Forms.Label label7;
			/// <summary>
			/// The code reads the grid columns by position (0 for the ID, 1 for the date, 2 for the
			/// store), so these columns must stay in this designer order.
			/// </summary>
			private System.Windows.Forms.DataGridViewTextBoxColumn 变幻单编号;
			private System.Windows.Forms.DataGridViewTextBoxColumn 变幻日期;
			private System.Windows.Forms.DataGridViewTextBoxColumn 仓库;
			private System.Windows.Forms.DataGridViewTextBoxColumn 经手人;
			private System.Windows.Forms.DataGridViewTextBoxColumn 备注;
			private System.Windows.Forms.SplitContainer splitContainer1;
			private System.Windows.Forms.Label labelSmall;
			private System.Windows.Forms.Button buttonOpenLarge;
			private System.Windows.Forms.RichTextBox richTextBoxTip;
			private System.ComponentModel.IContainer components;
			#endregion
			#region 内部变量
			/// <summary>
			/// Set after the find panel first opens, so the store and handler lists are loaded only
			/// once for each form instance.
			/// </summary>
			private bool FinderBaseInfoLoaded = false;
			/// <summary>
			/// Makes sure the list loads on the first Activated event only; later activations leave
			/// the grid as it is.
			/// </summary>
			private bool FirstActive = true;
			/// <summary>
			/// True only while DSAll holds rows for DataDateFrom and DataDateTo. Refresh, new,
			/// modify and delete clear it, so the next Find reloads.
			/// </summary>
			private bool Loaded = false;
			/// <summary>
			/// Bounds of the last successful LoadData, with the end already moved one day on.
			/// LoadData compares them with the new bounds to decide whether DSAll can be reused.
			/// </summary>
			private System.DateTime DataDateFrom = System.DateTime.Now;
			private System.DateTime DataDateTo = System.DateTime.Now;
			/// <summary>
			/// The grid's data source. RefreshTransformList replaces it with a copy of
			/// TransformListDS, and FillDSByFilter refills its rows with filter results.
			/// </summary>
			private System.Data.DataSet showDS = new DataSet();				//用于显示的
			private System.Data.DataSet DSAll = new DataSet();				//暂存一定时间范围内的所有数据
			private int WindowWidth;
			private int WindowHeight;
			private int DX = 0;		//暂存dataGridViewList的left
			/// <summary>
			/// Pointer position in form coordinates. Each button's MouseMove stores it and the
			/// matching MouseHover reads it to place labelKeyTip.
			/// </summary>
			private int MouseX;
			private int MouseY;
			/// <summary>
			/// Goods IDs chosen with the picker or resolved with Enter. FillDSByFilter and isNeeded
			/// filter on these IDs, not on the box text, and buttonClear does not reset them.
			/// </summary>
			private string operatingOrigialMerchandiseID = "";
			private string operatingTargetMerchandiseID = "";
			/// <summary>
			/// ID of the slip that was current when a column header was pressed; SetListFoucs uses
			/// it after the sort.
			/// </summary>
			private string OperatingTransformID = "";
			/// <summary>
			/// Category code of the goods picked last. It is passed to the goods picker so the
			/// picker opens there, and both goods pickers share it.
			/// </summary>
			private string DefaultCategory = "";
			/// <summary>
			/// Set around every ResizeDataGridView call so that the ColumnWidthChanged handler does
			/// not resize again while columns are being adjusted.
			/// </summary>
			private bool Layoutting = false;
			#endregion

			public FormMerchandiseTransform()
			{
				// The designer must build the controls before Width and Height are read below.
				InitializeComponent();
				WindowWidth = this.Width;
				WindowHeight = this.Height;
			}

			private void FormMerchandiseTransform_Load(object sender, System.EventArgs e)
			{
				ClassLibraryCommon.ClassInterface.SetImeToHangul(this.Controls);
				this.Refresh();
				// The form's KeyDown handler now sees keys before the focused control's handler
				// does.
				this.KeyPreview = true;
				// From is the first day of this month. To is the first day of next month minus one
				// day, the last day of this month; in a 30-day month that is the 30th.
				dateTimePickerFrom.Value = System.DateTime.Parse(System.DateTime.Now.ToString("yyyy-MM") + "-01");
				dateTimePickerTo.Value = System.DateTime.Parse(System.DateTime.Now.AddMonths(1).ToString("yyyy-MM") + "-01").AddDays(-1);
				// The find pickers start on the same month as the list pickers.
				dateTimePickerFindFrom.Value = dateTimePickerFrom.Value;
				dateTimePickerFindTo.Value = dateTimePickerTo.Value;

				// Forces the goods and category lists to load again the next time they are used,
				// so they reflect the latest changes.
				FormMain.MerchandiseInfo.MerchandiseListLoaded = false;
				FormMain.MerchandiseInfo.CategoryListLoaded = false;

				#region 商品变幻简介
				// Help text for the upper split panel; buttonOpenLarge collapses or expands that
				// panel.
				richTextBoxTip.Text = "商品变幻简介\n\n"
					+ "适合用来处理以下业务：\n\n"
					+ "    商品的捆绑组合销售、交叉组合销售、拆分销售、等价商品交换等等各种复杂销售类型。\n"
					+ "    例如一瓶可乐和一瓶雪碧捆绑为饮料套装销售；整箱啤酒按单瓶出售；按吨进货的商品按公斤销售；五件套的彩妆礼盒拆开销售；西服套装拆开销售；将价值20元的香烟变为价值20元的口红，等等。\n\n"
					+ "支持的变幻方式有：\n\n"
					+ "    一变一：1个A变为1个B；\n"
					+ "    多变一：1个A、1个B、1个C变为1个D；\n"
					+ "          或3个A变为1个D；\n"
					+ "          或2个A、3个B、5个C变为1个D；\n"
					+ "    一变多：与多变一相反；\n"
					+ "    多变多：1个A、1个B、1个C变为1个X、1个Y、1个Z；\n"
					+ "         或多个A、多个B、多个C变为多个X、多个Y、多个Z；\n\n"
					+ "变幻的帐务原理：\n\n"
					+ "    举例说明我们要将2个A、3个B变为1个C，其帐务原理为出库2个A，出库3个B，入库1个C。在这个过程中要保证出库的2个A加上3个B的价值与入库的1个C的价值相等，这样可以尽量避免在变幻的过程中产生利润。比如，A的库存平均成本为10元，B的库存平均成本为20元，那么2个A和3个B就是80元，所以入库的那1个C的库存平均成本就是80元。\n\n"
					+ "变幻的操作方式：\n\n"
					+ "    方式一 直接变幻    （以一瓶可乐和一瓶雪碧捆绑为饮料套装，捆绑50套销售为例）\n"
					+ "        1.在商品基本信息中新增三个商品基本信息如下：可乐、雪碧、饮料套装；\n"
					+ "        2.打开变幻功能新增变幻单，输入原商品可乐50个雪碧50个，再输入目标商品饮料套装50套；\n"
					+ "        3.点击“保存并退出”按钮即可。\n\n"
					+ "        变幻后您会发现商品库存中，可乐少了50瓶，雪碧少了50瓶，饮料套装增加了50套。\n\n"
					+ "    方式二 模板变幻    （以进货10整箱啤酒，销售时即整箱出售也单瓶出售为例，假设一箱啤酒24瓶，先拆开两箱零售）\n"
					+ "        1.在商品基本信息中新增二个商品基本信息如下：\n"
					+ "              第一个：编号：000001， 商品名称：啤酒， 规格：箱，参考进价：48元；\n"
					+ "              第二个：编号：000002， 商品名称：啤酒， 规格：瓶，参考进价：2元（就是48元除以24瓶）；\n"
					+ "        2.打开变幻功能新增变幻单，输入原商品“000001啤酒（箱）”1箱，再输入目标商品“000002啤酒（瓶）”24瓶；\n"
					+ "        3.点击“存为模板”按钮，将以上信息存为模板；\n"
					+ "        4.在变幻模板下拉列表框中选择刚刚保存的模板，然后在右侧的变幻数量中输入2套后点击“应用套数”按钮；\n"
					+ "        5.点击“保存并退出”按钮即可。\n\n"
					+ "        变幻后您会发现商品库存中， “000001啤酒（箱）”少了两箱，而“000002啤酒（瓶）”多了48瓶。如果下次您要拆开5箱零卖，就可以直接选择这个模板然后在变幻数量里输入5套，然后点击“保存并退出”按钮就行了。\n\n\n"
					+ "变幻的注意事项：\n\n"
					+ "    1.变幻单中的“变幻日期”一项一定要输入真实的变幻日期，而不是填写变幻单的日期！如此强调变幻日期是因为生财宝里的单个商品的库存成本是移动加权平均成本，这个成本是随着每次进货价和进货数量的不同而变化的，也就是所谓的平均成本，这说明一个商品的平均库存成本在不同时期可能是不同的。所以只有输入了准确的变幻日期，生财宝才能显示相应日期的平均成本。我们建议您在变幻的当日就及时填写变幻单，这样变幻日期就是今天了。\n"
					+ "    2.如果由于疏忽输入的不是变幻业务发生的真实日期，这时您可以先将变幻日期改为真实日期，然后使用变幻单中的“根据当前变幻日期和店铺/仓库调整建议出库价”按钮获得当时的建议出库价（即当时的平均成本）。\n"
					+ "    3.在您做了某种变幻后，由于您的某些操作（例如修改某张历史进货单）造成这张已完成的变幻单中涉及的商品的平均成本发生变化。由于变幻单不能自动调整变幻商品的平均成本，就有可能产生利润。若此时您不做任何处理，那么等到这张变幻单中涉及的商品都被销售后您的帐目便会自然而然地恢复正常；当然您也可以通过打开这张变幻单直接点击“根据当前变幻日期和店铺/仓库调整建议出库价”按钮刷新建议出库价（即获得准确的平均成本），从而使变幻单本身产生的利润立即消失。";
				#endregion
				// labelSmall sizes itself to its text, so the button is placed just after the
				// label's measured width.
				buttonOpenLarge.Left = labelSmall.Left + labelSmall.Width + 10;

				//根据权限设置默认情况下是否允许修改
				if (!FormMain.currentStaffModifyPermission)
				{
					// EnableButtons turns these two buttons back on only with modify permission.
					// The menu items are never enabled again anywhere, so they stay off for the
					// life of the form.
					buttonModify.Enabled = false;
					buttonDelete.Enabled = false;
					this.删除ToolStripMenuItem.Enabled = false;
					this.修改ToolStripMenuItem.Enabled = false;
				}
				this.Refresh();
			}

			private void FormMerchandiseTransform_Resize(object sender, System.EventArgs e)
			{

			}

			/// <summary>
			/// The list loads on the first activation, not in Load, so the form is already shown
			/// behind the wait message.
			/// </summary>
			private void FormMerchandiseTransform_Activated(object sender, System.EventArgs e)
			{
				// Clearing the flag first means activations that follow, including those after the
				// wait message closes, skip this block.
				if (FirstActive)
				{
					FirstActive = false;
					this.Refresh();
					// The buttons stay disabled while the list loads, so the user cannot start
					// another action before the grid is bound.
					EnableButtons(false);
					ClassLibraryCommon.ClassWaitMessage WaitMessageForm = new ClassLibraryCommon.ClassWaitMessage("正在装载数据，请稍候......");
					WaitMessageForm.Show();
					RefreshTransformList();
					WaitMessageForm.Hide();
					EnableButtons(true);
				}
			}

			/// <summary>
			/// Disabling always turns off modify and delete. Enabling turns them back on only with
			/// modify permission, so the permission rule set in Load still holds.
			/// </summary>
			private void EnableButtons(bool State)
			{
				buttonNew.Enabled = State;
				if (!State)
				{
					buttonModify.Enabled = State;
					buttonDelete.Enabled = State;
				}
				else
				{
					if (FormMain.currentStaffModifyPermission)
					{
						buttonModify.Enabled = State;
						buttonDelete.Enabled = State;
					}
				}

				buttonOpenFind.Enabled = State;
				buttonHelp.Enabled = State;
				buttonRefreshTransformList.Enabled = State;
				buttonClose.Enabled = State;
				dateTimePickerFrom.Enabled = State;
				// The list date pickers are locked together with the buttons, so the range cannot
				// change while a load is running.
				dateTimePickerTo.Enabled = State;
			}

			private void RefreshTransformList()
			{
				// These locals hide the fields of the same name, so the LoadData cache bounds are
				// not touched here.
				System.DateTime DataDateFrom = dateTimePickerFrom.Value;
				// The end bound is one day past the chosen end date, so the whole last day is
				// included. If the picker shows the 30th, the query runs up to the 31st.
				System.DateTime DataDateTo = dateTimePickerTo.Value.AddDays(1);
				string ErrorMessage = "";
				// Load below replaces TransformListDS with this list range. Clearing the flag
				// makes the next Find reload both TransformListDS and DSAll for its own range
				// instead of trusting the cache.
				Loaded = false;
				// On failure Load returns false and leaves its reason in ErrorMessage. The grid
				// then keeps the data it had before.
				if (FormMain.MerchandiseTransform.Load(DataDateFrom, DataDateTo, ref ErrorMessage))
				{
					this.showDS.Clear();
					// DataSet.Copy gives the grid its own rows, so editing showDS leaves
					// FormMain's TransformListDS unchanged.
					this.showDS = FormMain.MerchandiseTransform.TransformListDS.Copy();

					// Columns come only from the designer, bound by DataPropertyName. Any other
					// columns in the table stay hidden.
					dataGridViewList.AutoGenerateColumns = false;
					dataGridViewList.DataSource = showDS;
					// The grid binds to the first table by name, so it shows the table the Load
					// call filled.
					dataGridViewList.DataMember = showDS.Tables[0].TableName;
				}
				else
				{
					// A fixed error code is added to whatever reason Load reported.
					ErrorMessage += "错误代码：0709301041。装载变幻单失败。\n";
					System.Windows.Forms.MessageBox.Show(this,
						ErrorMessage,
						"装载变幻单列表失败",
						System.Windows.Forms.MessageBoxButtons.OK,
						System.Windows.Forms.MessageBoxIcon.Asterisk);
				}
			}

			private void buttonOpenFind_Click(object sender, System.EventArgs e)
			{
				// The button text is the open/closed state. Changing either caption string breaks
				// the toggle.
				if (buttonOpenFind.Text == "打开查找&F")
				{
					// The store and handler combo boxes are filled only on the first open; later
					// opens reuse them.
					if (!FinderBaseInfoLoaded)
					{
						ClassLibraryCommon.ClassWaitMessage WaitMessageForm = new ClassLibraryCommon.ClassWaitMessage("正在装载数据，请稍候......");
						WaitMessageForm.Show();
						LoadFinderBaseInfo();
						FinderBaseInfoLoaded = true;
						WaitMessageForm.Hide();
					}
					buttonOpenFind.Text = "关闭查找&F";
					panelFind.Show();

					// The grid's left edge is saved before it is moved past the panel. The close
					// branch puts it back at that value.
					DX = dataGridViewList.Left;
					dataGridViewList.Left = panelFind.Location.X + panelFind.Size.Width;
					// The grid shrinks by the panel width here, and the close branch adds the same
					// width back, so the two branches must run in turn.
					dataGridViewList.Width -= panelFind.Size.Width;
					panelFind.Top = dataGridViewList.Top;
					// The panel is stretched to the grid's height so that it fills the space
					// beside the grid.
					panelFind.Height = dataGridViewList.Height;
					// Each time the panel opens, the find dates are reset to the current list
					// range.
					dateTimePickerFindFrom.Value = dateTimePickerFrom.Value;
					dateTimePickerFindTo.Value = dateTimePickerTo.Value;

					// Layoutting is set so the width changes made here are not handled again by
					// ColumnWidthChanged.
					Layoutting = true;
					ClassLibraryCommon.ClassInterface.ResizeDataGridView(ref dataGridViewList);
					Layoutting = false;

					// With the panel open, the list range and its refresh button are locked, and
					// only the find dates choose the data.
					dateTimePickerFrom.Enabled = false;
					dateTimePickerTo.Enabled = false;
					buttonRefreshTransformList.Enabled = false;
					// Clearing sets both combo boxes to index 0, so each needs at least one item.
					// An empty combo box throws here.
					buttonClear_Click(sender, e);
					dateTimePickerFindFrom.Focus();
				}
				else
				{
					buttonOpenFind.Text = "打开查找&F";
					panelFind.Hide();

					// DX holds the left edge saved when the panel opened, so the grid returns to
					// the exact same place.
					dataGridViewList.Left = DX;
					dataGridViewList.Width += panelFind.Size.Width;
					panelFind.Top = dataGridViewList.Top;

					Layoutting = true;
					ClassLibraryCommon.ClassInterface.ResizeDataGridView(ref dataGridViewList);
					Layoutting = false;

					dateTimePickerFrom.Enabled = true;
					dateTimePickerTo.Enabled = true;
					buttonRefreshTransformList.Enabled = true;
				}
			}

			private void LoadFinderBaseInfo()
			{
				// Each list is loaded and then set to index 0. A failed load only shows a message,
				// and setting index 0 on an empty list throws.
				LoadWarehouseList();
				// SelectedIndex 0 needs at least one item in the list.
				this.comboBoxWarehouse.SelectedIndex = 0;
				LoadStaffList();
				this.comboBoxStaff.SelectedIndex = 0;
			}

			private void LoadWarehouseList()
			{
				string ErrorMessage = "";
				// On success the shared store list fills comboBoxWarehouse; on failure a coded
				// message is shown and the combo box is left unchanged.
				if (FormMain.Warehouse.Load("%", ref ErrorMessage))
				{
					FormMain.Warehouse.FillComboBox(ref comboBoxWarehouse);
				}
				else
				{
					ErrorMessage += "错误代码：0709300959。装载仓库信息列表失败。\n";
					System.Windows.Forms.MessageBox.Show(this,
						ErrorMessage,
						"装载仓库信息列表失败",
						System.Windows.Forms.MessageBoxButtons.OK,
						System.Windows.Forms.MessageBoxIcon.Asterisk);
				}
			}

			private void LoadStaffList()
			{
				string ErrorMessage = "";
				// Loads the staff list and fills comboBoxStaff from it; a failure is reported with
				// its own error code.
				if (FormMain.Staff.Load(ref ErrorMessage))
				{
					FormMain.Staff.FillComboBox(ref comboBoxStaff, 1);
				}
				else
				{
					ErrorMessage += "错误代码：0709300958。装载员工信息列表失败。\n";
					System.Windows.Forms.MessageBox.Show(this,
						ErrorMessage,
						"装载员工信息列表失败",
						System.Windows.Forms.MessageBoxButtons.OK,
						System.Windows.Forms.MessageBoxIcon.Asterisk);
				}
			}

			private void buttonClear_Click(object sender, System.EventArgs e)
			{
				// Only the text criteria are reset here. The find dates and the stored goods IDs
				// stay, but with empty goods boxes FillDSByFilter does not filter by goods.
				comboBoxStaff.SelectedIndex = 0;
				comboBoxWarehouse.SelectedIndex = 0;
				textBoxBillID.Text = "";
				textBoxMemoKeyword.Text = "";
				textBoxMerchandiseOriginal.Text = "";
				textBoxMerchandiseTarget.Text = "";
			}

			private void buttonRefreshTransformList_Click(object sender, System.EventArgs e)
			{
				// The buttons are locked and the wait message is shown while the list reloads, in
				// the same way as the first activation.
				EnableButtons(false);
				ClassLibraryCommon.ClassWaitMessage WaitMessageForm = new ClassLibraryCommon.ClassWaitMessage("正在装载数据，请稍候......");
				WaitMessageForm.Show();
				// Clearing the shared Loaded flag makes Load fetch from storage again instead of
				// keeping its cached list.
				FormMain.MerchandiseTransform.Loaded = false;
				RefreshTransformList();
				WaitMessageForm.Hide();
				EnableButtons(true);
			}

			/// <summary>
			/// The three menu items call the button handlers directly. For 修改 and 删除, the items'
			/// own Enabled state, set in Load, is what enforces the permission.
			/// </summary>
			private void 新增ToolStripMenuItem_Click(object sender, System.EventArgs e)
			{
				buttonNew_Click(sender, e);
			}

			private void 修改ToolStripMenuItem_Click(object sender, System.EventArgs e)
			{
				buttonModify_Click(sender, e);
			}

			private void 删除ToolStripMenuItem_Click(object sender, System.EventArgs e)
			{
				buttonDelete_Click(sender, e);
			}

			/// <summary>
			/// Each button has the same pattern: MouseMove stores the pointer as form X, which is
			/// e.X plus the button's Left. Hover then puts the tip 20 px to the right and 20 px
			/// below. For example, e.X 10 over buttonNew at Left 5 gives MouseX 15 and a tip Left
			/// of 35.
			/// </summary>
			private void buttonNew_MouseHover(object sender, System.EventArgs e)
			{
				labelKeyTip.Left = MouseX + 20;
				labelKeyTip.Top = MouseY + 20;
				labelKeyTip.Text = "Alt+N";
				labelKeyTip.Show();
			}

			private void buttonNew_MouseLeave(object sender, System.EventArgs e)
			{
				labelKeyTip.Hide();
			}

			private void buttonNew_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
			{
				// e.Y is used as it is because these buttons sit in the top row of the form, a few
				// pixels from its top edge.
				MouseX = e.X + buttonNew.Left;
				MouseY = e.Y;
			}

			private void buttonModify_MouseHover(object sender, System.EventArgs e)
			{
				labelKeyTip.Left = MouseX + 20;
				labelKeyTip.Top = MouseY + 20;
				labelKeyTip.Text = "Alt+M";
				labelKeyTip.Show();
			}

			private void buttonModify_MouseLeave(object sender, System.EventArgs e)
			{
				labelKeyTip.Hide();
			}

			private void buttonModify_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
			{
				MouseX = e.X + buttonModify.Left;
				MouseY = e.Y;
			}

			private void buttonDelete_MouseHover(object sender, System.EventArgs e)
			{
				labelKeyTip.Left = MouseX + 20;
				labelKeyTip.Top = MouseY + 20;
				labelKeyTip.Text = "Alt+D";
				labelKeyTip.Show();
			}

			private void buttonDelete_MouseLeave(object sender, System.EventArgs e)
			{
				labelKeyTip.Hide();
			}

			private void buttonDelete_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
			{
				MouseX = e.X + buttonDelete.Left;
				MouseY = e.Y;
			}

			private void buttonOpenFind_MouseHover(object sender, System.EventArgs e)
			{
				labelKeyTip.Left = MouseX + 20;
				labelKeyTip.Top = MouseY + 20;
				labelKeyTip.Text = "Alt+F";
				labelKeyTip.Show();
			}

			private void buttonOpenFind_MouseLeave(object sender, System.EventArgs e)
			{
				labelKeyTip.Hide();
			}

			private void buttonOpenFind_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
			{
				MouseX = e.X + buttonOpenFind.Left;
				MouseY = e.Y;
			}

			private void buttonHelp_MouseHover(object sender, System.EventArgs e)
			{
				labelKeyTip.Left = MouseX + 20;
				labelKeyTip.Top = MouseY + 20;
				labelKeyTip.Text = "Alt+H";
				labelKeyTip.Show();
			}

			private void buttonHelp_MouseLeave(object sender, System.EventArgs e)
			{
				labelKeyTip.Hide();
			}

			private void buttonHelp_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
			{
				MouseX = e.X + buttonHelp.Left;
				MouseY = e.Y;
			}

			private void buttonClose_MouseHover(object sender, System.EventArgs e)
			{
				labelKeyTip.Left = MouseX + 20;
				labelKeyTip.Top = MouseY + 20;
				labelKeyTip.Text = "Alt+Q";
				labelKeyTip.Show();
			}

			private void buttonClose_MouseLeave(object sender, System.EventArgs e)
			{
				labelKeyTip.Hide();
			}

			private void buttonClose_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
			{
				// The 64 px shift is about the width of the 62 px tip label, so the tip lands left
				// of the pointer. This button is anchored to the form's right edge.
				MouseX = e.X + buttonClose.Left - 64;
				MouseY = e.Y;
			}

			private void buttonRefreshTransformList_MouseHover(object sender, System.EventArgs e)
			{
				labelKeyTip.Left = MouseX + 20;
				labelKeyTip.Top = MouseY + 20;
				labelKeyTip.Text = "Alt+R";
				labelKeyTip.Show();
			}

			private void buttonRefreshTransformList_MouseLeave(object sender, System.EventArgs e)
			{
				labelKeyTip.Hide();
			}

			private void buttonRefreshTransformList_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
			{
				MouseX = e.X + buttonRefreshTransformList.Left;
				// The refresh button sits on the second row, at Top 32, so its offset is added to
				// get a form Y value.
				MouseY = e.Y + 32;
			}

			private void buttonClear_MouseHover(object sender, System.EventArgs e)
			{
				labelKeyTip.Left = MouseX + 20;
				// The panel buttons are set only 10 px below the pointer, while the top buttons
				// use 20 px.
				labelKeyTip.Top = MouseY + 10;
				labelKeyTip.Text = "Alt+C";
				labelKeyTip.Show();
			}

			private void buttonClear_MouseLeave(object sender, System.EventArgs e)
			{
				labelKeyTip.Hide();
			}

			private void buttonClear_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
			{
				// The button sits inside panelFind, so the panel offset turns its coordinates into
				// form coordinates for the tip label.
				MouseX = e.X + buttonClear.Left + panelFind.Left;
				MouseY = e.Y + panelFind.Top + buttonClear.Top;
			}

			private void buttonFind_MouseHover(object sender, System.EventArgs e)
			{
				labelKeyTip.Left = MouseX + 20;
				labelKeyTip.Top = MouseY + 10;
				labelKeyTip.Text = "Alt+Enter";
				labelKeyTip.Show();
			}

			private void buttonFind_MouseLeave(object sender, System.EventArgs e)
			{
				labelKeyTip.Hide();
			}

			private void buttonFind_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
			{
				// Same conversion as for buttonClear: the button offset and the panel offset are
				// added to get form coordinates.
				MouseX = e.X + buttonFind.Left + panelFind.Left;
				MouseY = e.Y + panelFind.Top + buttonFind.Top;
			}

			private void buttonNew_Click(object sender, System.EventArgs e)
			{
				FormInputMerchandiseTransform ChildForm = new FormInputMerchandiseTransform(this, "");
				// ShowDialog blocks until the input form closes, so the lines below run only after
				// the user has finished with the slip.
				ChildForm.ShowDialog(this);
				// Forces the next Find to reload, so the new slip can be found.
				Loaded = false;
				// Focus goes back to the grid so the keyboard shortcuts in
				// dataGridViewList_KeyDown work again.
				dataGridViewList.Focus();
			}

			private void buttonModify_Click(object sender, System.EventArgs e)
			{
				string ErrorMessage = "";
				// CurrentRow is null when the grid has no rows or no current cell; in that case
				// only a prompt is shown.
				if (dataGridViewList.CurrentRow != null)
				{
					// Column 0 is 变幻单编号 and column 2 is 仓库, in the designer's column order.
					// Reordering the columns breaks these reads.
					string TransformID = dataGridViewList[0, dataGridViewList.CurrentCellAddress.Y].Value as string;
					// Trim removes padding from the stored ID before it is passed to the input
					// form.
					TransformID = TransformID.Trim();
					string Warehouse = dataGridViewList[2, dataGridViewList.CurrentCellAddress.Y].Value as string;
					Warehouse = Warehouse.Trim();
					// This may first restore a deleted store; the slip opens only when the store
					// is active.
					if (WarehouseExist(Warehouse, ref ErrorMessage))
					{
						// The slip ID is passed to the input form, which then edits that slip.
						FormInputMerchandiseTransform ChildForm = new FormInputMerchandiseTransform(this, TransformID);
						ChildForm.ShowDialog(this);
						// Clearing Loaded makes the next Find reload DSAll instead of using stale
						// cached rows.
						Loaded = false;
					}
				}
				else
				{
					// Shown when the grid has no current row, so the user knows to pick a slip
					// first.
					System.Windows.Forms.MessageBox.Show(this,
						"请先选择需要修改的变幻单。",
						"提示",
						System.Windows.Forms.MessageBoxButtons.OK,
						System.Windows.Forms.MessageBoxIcon.Asterisk);
				}
				dataGridViewList.Focus();
			}

			private void buttonDelete_Click(object sender, System.EventArgs e)
			{
				if (dataGridViewList.CurrentRow != null)
				{
					// The ID is read by column name here, while the store below is read by column
					// index 2.
					string TransformID = dataGridViewList["变幻单编号", dataGridViewList.CurrentCellAddress.Y].Value as string;
					TransformID = TransformID.Trim();
					System.Windows.Forms.DialogResult Result = System.Windows.Forms.MessageBox.Show(this,
						"是否删除变幻单编号为 “" + TransformID + "” 的变幻单？\n删除变幻单时，系统会自动退回和该变幻单有关的所有账目。\n删除操作是不可恢复的，请确认是否删除。",
						"请确认删除",
						System.Windows.Forms.MessageBoxButtons.YesNo,
						System.Windows.Forms.MessageBoxIcon.Question);
					if (Result == System.Windows.Forms.DialogResult.Yes)
					{
						string ErrorMessage = "";
						string Warehouse = dataGridViewList[2, dataGridViewList.CurrentCellAddress.Y].Value as string;
						// The store is checked before deleting, and it may be restored. If the
						// user declines or the restore fails, nothing is deleted.
						if (WarehouseExist(Warehouse, ref ErrorMessage))
						{
							// On failure ErrorMessage already holds the reason from the delete
							// call, and it is shown as it is.
							if (DeleteTransform(TransformID, Warehouse, ref ErrorMessage))
							{
								// Clearing the flag drops the DSAll cache, so the next Find does
								// not bring back the deleted slip.
								Loaded = false;
								dataGridViewList.Focus();
							}
							else
							{
								System.Windows.Forms.MessageBox.Show(this,
									ErrorMessage,
									"删除变幻单失败",
									System.Windows.Forms.MessageBoxButtons.OK,
									System.Windows.Forms.MessageBoxIcon.Asterisk);
								dataGridViewList.Focus();
							}
						}
					}
				}
				else
				{
					System.Windows.Forms.MessageBox.Show(this,
						"请先选择需要删除的变幻单。",
						"提示",
						System.Windows.Forms.MessageBoxButtons.OK,
						System.Windows.Forms.MessageBoxIcon.Asterisk);
				}
				// Every path ends with the grid focused, whether the user confirmed, declined or
				// had no row selected.
				dataGridViewList.Focus();
			}

			private void buttonHelp_Click(object sender, System.EventArgs e)
			{
				System.Windows.Forms.MessageBox.Show("帮助文档正在制作中，请随时关注浩莲网站。");
			}

			private void buttonClose_Click(object sender, System.EventArgs e)
			{
				// buttonClose is also the form's CancelButton, so Esc reaches this handler too.
				this.Close();
			}

			/// <summary>
			/// The stored slip is deleted first; the grid row is removed only on success. On
			/// failure showDS is unchanged and ErrorMessage holds the reason.
			/// </summary>
			public bool DeleteTransform(string TransformID, string Warehouse, ref string ErrorMessage)
			{
				bool Result = false;
				ClassLibraryCommon.ClassWaitMessage WaitMessageForm = new ClassLibraryCommon.ClassWaitMessage("正在删除数据，请稍候......");
				WaitMessageForm.Show();
				if (FormMain.MerchandiseTransform.Delete(TransformID, Warehouse, ref ErrorMessage))
				{
					// The row is taken out of showDS, and the bound grid drops it without a
					// reload.
					DeleteDS(TransformID);
					Result = true;
					// After the removal the current row moves to a neighbour. It is -1 when the
					// list is now empty.
					int RowNumber = dataGridViewList.CurrentCellAddress.Y;
					if (RowNumber >= 0)
					{
						// The neighbour that becomes current after the removal is selected so the
						// highlight follows it.
						dataGridViewList.Rows[RowNumber].Selected = true;
					}
				}
				WaitMessageForm.Hide();
				return Result;
			}

			/// <summary>
			/// Removes only the first row whose ID matches, trimmed and ignoring case. Nothing
			/// happens when there is no match.
			/// </summary>
			public void DeleteDS(string TransformID)
			{
				// Walks the rows from the top and stops at the first ID that matches, so duplicate
				// IDs after it stay.
				for (int i = 0; i < showDS.Tables[0].Rows.Count; i++)
				{
					if (showDS.Tables[0].Rows[i]["变幻单编号"].ToString().Trim().ToUpper() == TransformID.Trim().ToUpper())
					{
						showDS.Tables[0].Rows.RemoveAt(i);
						return;
					}
				}
			}

			/// <summary>
			/// Returns false only when the user declines the restore or the restore fails. Load or
			/// lookup errors are shown but still return true.
			/// </summary>
			private bool WarehouseExist(string WarehouseName, ref string ErrorMessage)
			{
				bool Result = true;
				// The store list is loaded before each check, so a store restored earlier is seen.
				if (FormMain.Warehouse.Load(ref ErrorMessage))
				{
					// A lookup failure shows up as ErrorMessage turning non-empty, so callers must
					// pass it in empty; both callers here do.
					string StateFromActive = FormMain.Warehouse.WarehouseNameState(WarehouseName, ref ErrorMessage);
					if (ErrorMessage == "")
					{
						// Any state other than 仓库 or 店铺 counts as a deleted store, and the user is
						// asked to restore it.
						if ((StateFromActive != "仓库") && (StateFromActive != "店铺"))
						{
							System.Windows.Forms.DialogResult Result2 = System.Windows.Forms.MessageBox.Show(this,
								"这张变幻单中涉及的店铺或仓库 “" + WarehouseName + "” 已被您删除。\n\n" +
								"若要修改或删除这张变幻单，则系统首先会在店铺或仓库的基本信息管理中自动恢复此店铺或仓库的相关信息。\n\n" +
								"您是否仍要修改或删除这张变幻单并同时恢复店铺或仓库 “" + WarehouseName + "” 吗？",
								"请确认是否恢复已删除数据",
								System.Windows.Forms.MessageBoxButtons.YesNo,
								System.Windows.Forms.MessageBoxIcon.Question);
							if (Result2 == System.Windows.Forms.DialogResult.Yes)
							{
								// On success the store is active again and Result stays true, so
								// the caller goes on with the edit or delete.
								if (FormMain.Warehouse.ActiveWarehouse(WarehouseName, ref ErrorMessage))
								{
									// Clearing Loaded makes the next Warehouse.Load fetch the list
									// again, now including the restored store.
									FormMain.Warehouse.Loaded = false;
								}
								else
								{
									System.Windows.Forms.MessageBox.Show(this,
										ErrorMessage,
										"恢复数据失败",
										System.Windows.Forms.MessageBoxButtons.OK,
										System.Windows.Forms.MessageBoxIcon.Asterisk);
									// A failed restore stops the edit or delete that called this
									// method.
									Result = false;
								}
							}
							else
							{
								Result = false;
							}
						}
					}
					else
					{
						System.Windows.Forms.MessageBox.Show(this,
							ErrorMessage,
							"检查仓库信息失败",
							System.Windows.Forms.MessageBoxButtons.OK,
							System.Windows.Forms.MessageBoxIcon.Asterisk);
					}
				}
				else
				{
					System.Windows.Forms.MessageBox.Show(this,
						ErrorMessage,
						"加载仓库信息失败",
						System.Windows.Forms.MessageBoxButtons.OK,
						System.Windows.Forms.MessageBoxIcon.Asterisk);
				}
				// Result starts true, so every path that does not set it false, including the
				// error messages above, lets the caller go on.
				return Result;
			}

			/// <summary>
			/// The new row goes before the first row whose ID compares greater, or at the end.
			/// Existing A001 and A003 put a new A002 at index 1. Nothing is added if the ID is not
			/// found.
			/// </summary>
			public void AddDS(string TransformID)
			{
				//传进来的参数是新记录的TransformID，
				//因为Loaded已经是False了，所以FormMain.MerchandiseTransform中信息是最新的
				System.Data.DataRow[] DRS;
				// The row is looked up in FormMain's TransformListDS, not in DSAll, so that list
				// must already hold the new slip.
				string FilterCondition = "变幻单编号='" + TransformID + "'";
				DRS = FormMain.MerchandiseTransform.TransformListDS.Tables[0].Select(FilterCondition);

				if (DRS.Length > 0)
				{
					// NewRow uses showDS's schema. 用户编号 is copied as well, though the grid has no
					// column for it.
					System.Data.DataRow showDR = showDS.Tables[0].NewRow();
					showDR["用户编号"] = DRS[0]["用户编号"];
					showDR["变幻单编号"] = DRS[0]["变幻单编号"];
					showDR["变幻日期"] = DRS[0]["变幻日期"];
					showDR["仓库"] = DRS[0]["仓库"];
					showDR["经手人"] = DRS[0]["经手人"];
					showDR["备注"] = DRS[0]["备注"];
					// -1 means no existing ID compares greater, so the row is appended at the end.
					int Index = -1;
					for (int i = 0; i < showDS.Tables[0].Rows.Count; i++)
					{
						string CompareClientCode = showDS.Tables[0].Rows[i]["变幻单编号"].ToString();
						// String.CompareTo uses the current culture's comparison. The row ID is
						// not trimmed, so padding changes the order it finds.
						if ((CompareClientCode.CompareTo(TransformID)) > 0)
						{
							Index = i;
							break;
						}
					}

					if (Index >= 0)
					{
						// Inserting at Index keeps showDS in ascending ID order, provided it was
						// already sorted, as FillDSByFilter leaves it.
						showDS.Tables[0].Rows.InsertAt(showDR, Index);
					}
					else
					{
						showDS.Tables[0].Rows.Add(showDR);
					}
				}
			}

			/// <summary>
			/// Rows are matched by the old ID, trimmed and ignoring case, because an edit may
			/// change the ID itself. Only the first match is updated.
			/// </summary>
			public void UpdateDS(string OldTransformID, string TransformID, System.DateTime TransformDate, string Warehouse, string Staff, string Memo)
			{
				// Scans in row order and changes only the first row whose trimmed ID matches
				// OldTransformID, ignoring case.
				for (int i = 0; i < showDS.Tables[0].Rows.Count; i++)
				{
					if (showDS.Tables[0].Rows[i]["变幻单编号"].ToString().Trim().ToUpper() == OldTransformID.Trim().ToUpper())
					{
						// The row is edited in place, and the bound grid shows the new values at
						// once.
						showDS.Tables[0].Rows[i]["变幻单编号"] = TransformID;
						showDS.Tables[0].Rows[i]["变幻日期"] = TransformDate;
						showDS.Tables[0].Rows[i]["仓库"] = Warehouse;
						showDS.Tables[0].Rows[i]["经手人"] = Staff;
						showDS.Tables[0].Rows[i]["备注"] = Memo;
						return;
					}
				}
			}

			/// <summary>
			/// The match ignores case. Nothing changes when the ID is not in the grid.
			/// </summary>
			public void SelectRow(string TransformID)
			{
				// Compares the search ID with column 0 of each row, ignoring case, and stops at
				// the first match.
				for (int i = 0; i < dataGridViewList.RowCount; i++)
				{
					if (TransformID.ToUpper() == dataGridViewList[0, i].Value.ToString().ToUpper())
					{
						// Setting CurrentCell moves the current row, and the selection with it, to
						// the matching slip.
						dataGridViewList.CurrentCell = dataGridViewList[0, i];
						break;
					}
				}
			}

			private void buttonFind_Click(object sender, System.EventArgs e)
			{
				string ErrorMessage = "";
				System.DateTime DataDateFrom = dateTimePickerFindFrom.Value;
				// The bound is one day past the chosen end, as in RefreshTransformList. The cache
				// in LoadData compares this shifted value.
				System.DateTime DataDateTo = dateTimePickerFindTo.Value.AddDays(1);
				// LoadData, then WhereDataValid, then FillDSByFilter. A failure at any step shows
				// its own message, and showDS is refilled only if all steps succeed.
				if (LoadData(DataDateFrom, DataDateTo, ref ErrorMessage))
				{
					if (WhereDataValid(ref ErrorMessage))
					{
						FillDSByFilter();
						// RowCount reflects showDS after filtering, so zero means no slip matched
						// the criteria.
						if (dataGridViewList.RowCount == 0)
						{
							System.Windows.Forms.MessageBox.Show(this,
								"没有找到符合条件的任何信息。",
								"提示信息",
								System.Windows.Forms.MessageBoxButtons.OK,
								System.Windows.Forms.MessageBoxIcon.Asterisk);
						}
					}
					else
					{
						System.Windows.Forms.MessageBox.Show(this,
							ErrorMessage,
							"指定的条件无效",
							System.Windows.Forms.MessageBoxButtons.OK,
							System.Windows.Forms.MessageBoxIcon.Asterisk);
					}
				}
				else
				{
					ErrorMessage += "错误代码：0512052155。装载变幻单详细信息失败。\n";
					System.Windows.Forms.MessageBox.Show(this,
						ErrorMessage,
						"查找失败",
						System.Windows.Forms.MessageBoxButtons.OK,
						System.Windows.Forms.MessageBoxIcon.Asterisk);
					dataGridViewList.Focus();
				}
			}

			private bool WhereDataValid(ref string ErrorMessage)
			{				
				bool Result = true;
				// The message is reset here, so anything LoadData left in it does not make the
				// check fail.
				ErrorMessage = "";
				if (dateTimePickerFindFrom.Value >= dateTimePickerFindTo.Value)
				{
					ErrorMessage += "";
				}
				// Length limits per field: bill ID 100, store 100, handler 20, memo, original
				// goods and target goods 200 each.
				ClassLibraryCommon.ClassData.CheckStringLength(this.textBoxBillID.Text.Trim(), 100, "变幻单编号", ref ErrorMessage);
				ClassLibraryCommon.ClassData.CheckStringLength(this.comboBoxWarehouse.Text.Trim(), 100, "店铺/仓库", ref ErrorMessage);
				ClassLibraryCommon.ClassData.CheckStringLength(this.comboBoxStaff.Text.Trim(), 20, "经手人", ref ErrorMessage);
				ClassLibraryCommon.ClassData.CheckStringLength(this.textBoxMemoKeyword.Text.Trim(), 200, "备注", ref ErrorMessage);
				ClassLibraryCommon.ClassData.CheckStringLength(this.textBoxMerchandiseOriginal.Text.Trim(), 200, "原商品", ref ErrorMessage);
				ClassLibraryCommon.ClassData.CheckStringLength(this.textBoxMerchandiseTarget.Text.Trim(), 200, "目标商品", ref ErrorMessage);

				// Each CheckStringLength call that fails adds a line to ErrorMessage. A non-empty
				// message means at least one field was too long, and a heading is put in front of
				// the list.
				if (ErrorMessage != "")
				{
					ErrorMessage = "请检查以下项目：\n" + ErrorMessage;
					Result = false;
				}
				return Result;
			}

			private bool LoadData(System.DateTime DateFrom, System.DateTime DateTo, ref string ErrorMessage)
			{
				bool Result = false;
				// This reuses DSAll only when both bounds equal the last successful load and
				// Loaded is still set. The bounds and Loaded change only after both loads succeed,
				// so a failed load keeps the old cache.
				if (DataDateFrom == DateFrom && DataDateTo == DateTo && Loaded)
				{
					// Cache hit: DSAll already holds these bounds, and nothing is loaded.
					Result = true;
				}
				else
				{
					ClassLibraryCommon.ClassWaitMessage WaitMessageForm = new ClassLibraryCommon.ClassWaitMessage("正在查找数据，请稍候......");
					WaitMessageForm.Show();
					// This also reloads FormMain.MerchandiseTransform.TransformListDS for the find
					// range. Hover details look up rows by their index in that table.
					if (FormMain.MerchandiseTransform.Load(DateFrom, DateTo, ref ErrorMessage))
					{
						// DSAll is filled at detail level, with 商品内码 and 变幻类型 on each row, so one
						// slip may appear in several rows.
						if (FormMain.MerchandiseTransform.LoadAllData(DateFrom, DateTo, ref DSAll, ref ErrorMessage))
						{
							// The bounds are recorded only after both loads succeed, so a later
							// Find with the same dates counts as a cache hit.
							DataDateFrom = DateFrom;
							DataDateTo = DateTo;
							Loaded = true;
							Result = true;
						}
					}
					WaitMessageForm.Hide();
				}
				// Result stays false if either load fails; ErrorMessage then holds the reason from
				// that load.
				return Result;
			}

			/// <summary>
			/// Doubles single quotes so the value stays inside the quoted literal of a
			/// DataTable.Select filter. Example: O'Neil becomes O''Neil.
			/// </summary>
			private string EscapeFilterValue(string Value)
			{
				return Value.Replace("'", "''");
			}

			/// <summary>
			/// LIKE treats * and % as wildcards and [ ] as brackets, so each is wrapped in brackets
			/// to match it as a plain character. Quotes are doubled. Example: "50%" becomes
			/// "50[%]".
			/// </summary>
			private string EscapeLikeValue(string Value)
			{
				System.Text.StringBuilder Builder = new System.Text.StringBuilder();
				foreach (char Item in Value)
				{
					// Example: "a*b[1]" becomes "a[*]b[[]1[]]", so each special character is
					// matched as itself.
					if (Item == '*' || Item == '%' || Item == '[' || Item == ']')
						Builder.Append('[').Append(Item).Append(']');
					else if (Item == '\'')
						Builder.Append("''");
					else
						Builder.Append(Item);
				}
				return Builder.ToString();
			}

			private void FillDSByFilter()
			{
				System.Data.DataRow[] TempDRS;
				// Each criterion adds a clause that ends in " AND ", and the last separator is cut
				// off after all clauses are built.
				string FilterCondition = "";
				bool FindByMerchandise = false;

				string TransformID = textBoxBillID.Text.Trim();
				if (TransformID != "")
				{
					// The ID is matched anywhere in the slip ID, so "01" finds both A0105 and
					// B2010.
					FilterCondition = "变幻单编号 like '%" + EscapeLikeValue(TransformID) + "%' AND ";
				}

				string Warehouse = comboBoxWarehouse.Text.Trim();
				// The placeholder texts count as no choice.
				if (Warehouse != "- 请选择 -" && Warehouse != "- 请输入或选择 -" && Warehouse != "")
				{
					// Store and handler must match exactly, unlike the ID and memo, which match
					// part of the text.
					FilterCondition = FilterCondition + "仓库='" + EscapeFilterValue(Warehouse) + "' AND ";
				}

				string Staff = comboBoxStaff.Text.Trim();
				if (Staff != "- 请选择 -" && Staff != "- 请输入或选择 -" && Staff != "")
				{
					FilterCondition = FilterCondition + "经手人='" + EscapeFilterValue(Staff) + "' AND ";
				}

				string Memo = textBoxMemoKeyword.Text.Trim();
				if (Memo != "")
				{
					// The memo keyword matches anywhere in the memo, like the ID.
					FilterCondition = FilterCondition + "备注 like '%" + EscapeLikeValue(Memo) + "%' AND ";
				}

				string SearchedMerchandiseOriginal = this.textBoxMerchandiseOriginal.Text.Trim();
				string SearchedMerchandiseTarget = this.textBoxMerchandiseTarget.Text.Trim();

				// Each row in DSAll carries one 商品内码 and one 变幻类型, so one row cannot match both an
				// original and a target goods item. With both given, rows are not filtered by
				// goods here; isNeeded checks the whole slip afterwards.
				if (SearchedMerchandiseOriginal != "" && SearchedMerchandiseTarget != "")
				{
					// With both goods given, rows are not filtered by goods here; isNeeded checks
					// each slip against both goods afterwards.
					FindByMerchandise = true;
				}
				else
				{
					if (SearchedMerchandiseOriginal != "")
					{
						// This uses the ID set by the picker or by Enter in the box, not the box
						// text. Typing in the box without either leaves the ID from the last
						// selection.
						FilterCondition = FilterCondition + "商品内码='" + EscapeFilterValue(operatingOrigialMerchandiseID) + "' AND 变幻类型='变出' and ";
					}
					else if (SearchedMerchandiseTarget != "")
					{
						// Target goods are matched on incoming rows (变入) only, while original
						// goods use outgoing rows (变出).
						FilterCondition = FilterCondition + "商品内码='" + EscapeFilterValue(operatingTargetMerchandiseID) + "' AND 变幻类型='变入' and ";
					}
				}

				if (FilterCondition.Length > 0)
				{
					// Every clause above ends with a five-character separator, " AND " or " and ",
					// and this cuts the last one off. A new clause must end the same way, or the
					// filter string is cut in the wrong place.
					FilterCondition = FilterCondition.Substring(0, FilterCondition.Length - 5);
				}
				// An empty filter selects every row in DSAll.
				TempDRS = DSAll.Tables[0].Select(FilterCondition, "变幻单编号 asc");
				// Clear removes rows but keeps the table schema. ImportRow relies on that schema
				// to copy columns by name.
				this.showDS.Clear();
				// The rows come sorted by 变幻单编号, so the rows of one slip are next to each other
				// and the imported list stays in ID order.
				for (int i = 0; i < TempDRS.Length; i++)
				{
					string NewTransformID = TempDRS[i]["变幻单编号"].ToString();

					// A slip can have several matching detail rows, so only the first one imported
					// stands for the slip. The rows are sorted by 变幻单编号, which keeps the list in
					// ID order.
					if (!ExistInDS(NewTransformID, showDS))
					{
						if (!FindByMerchandise)
						{
							showDS.Tables[0].ImportRow(TempDRS[i]);
						}
						else
						{
							// isNeeded scans all of TempDRS, which is already narrowed by the
							// other criteria, to check that this slip holds both goods.
							if (isNeeded(TempDRS, NewTransformID))
							{
								showDS.Tables[0].ImportRow(TempDRS[i]);
							}
						}
					}
				}
			}

			/// <summary>
			/// True only when the slip has both a 变出 row for the chosen original goods and a 变入 row
			/// for the chosen target goods. It scans every row of tempDRS for each slip, and the ID
			/// comparisons are exact and case-sensitive.
			/// </summary>
			private bool isNeeded(System.Data.DataRow[] tempDRS, string TransformID)
			{
				bool Result = false;
				bool HasOrigin = false;
				bool HasTarget = false;
				string TempTransformID = "";
				for (int i = 0; i < tempDRS.Length; i++)
				{
					TempTransformID = tempDRS[i]["变幻单编号"].ToString();
					if (TempTransformID == TransformID)
					{
						// The else-if means one row can set only one flag, which matches each row
						// holding one goods item and one direction.
						if (tempDRS[i]["变幻类型"].ToString().Equals("变出") && tempDRS[i]["商品内码"].ToString().Equals(operatingOrigialMerchandiseID))
						{
							HasOrigin = true;
						}
						else if (tempDRS[i]["变幻类型"].ToString().Equals("变入") && tempDRS[i]["商品内码"].ToString().Equals(operatingTargetMerchandiseID))
						{
							HasTarget = true;
						}

						// The loop stops as soon as both flags are set; it does not look at the
						// rest of the slip.
						if (HasOrigin && HasTarget)
						{
							Result = true;
							break;
						}
					}
				}
				return Result;
			}

			/// <summary>
			/// Linear scan of showDS with an exact, case-sensitive and untrimmed comparison. It
			/// returns true at the first match.
			/// </summary>
			private bool ExistInDS(string TransformID, System.Data.DataSet DS)
			{
				bool Result = false;
				for (int i = 0; i < DS.Tables[0].Rows.Count; i++)
				{
					string NewTransformID = DS.Tables[0].Rows[i]["变幻单编号"].ToString();
					if (TransformID == NewTransformID)
					{
						Result = true;
						break;
					}
				}
				return Result;
			}

			private void textBoxMerchandiseOriginal_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
			{
			}

			private void textBoxMerchandiseTarget_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
			{
			}

			private void buttonSelectMerchandiseOriginal_Click(object sender, System.EventArgs e)
			{
				string ErrorMessage = "";
				// The ID field is overwritten before the error check, even when loading the goods
				// list fails.
				operatingOrigialMerchandiseID = ChooseMerchandiseInTree(DefaultCategory, ref ErrorMessage);

				if (ErrorMessage == "")
				{
					// The category of the chosen goods is kept, so the next picker opens at the
					// same place.
					DefaultCategory = FormMain.MerchandiseInfo.GetMerchandiseCategoryCode(operatingOrigialMerchandiseID);
					// The box shows the goods' display name, while the ID used for filtering is
					// kept in operatingOrigialMerchandiseID.
					textBoxMerchandiseOriginal.Text = FormMain.MerchandiseInfo.GetMerchandiseShowName(operatingOrigialMerchandiseID);
				}
				else
				{
					System.Windows.Forms.MessageBox.Show(
						this,
						ErrorMessage,
						"选择原商品失败",
						System.Windows.Forms.MessageBoxButtons.OK,
						System.Windows.Forms.MessageBoxIcon.Asterisk);
				}
			}

			private string ChooseMerchandiseInTree(string DefaultCategoryName, ref string ErrorMessage)
			{
				string Resault = "";
				if (FormMain.MerchandiseInfo.MerchandiseListLoad("是", ref ErrorMessage))
				{
					// The picker opens at the category given in DefaultCategoryName and reports
					// its choice through FormMain.ChoosedMerchandiseID, which is read after it
					// closes.
					FormChooseMerchandiseInTree ChileForm2 = new FormChooseMerchandiseInTree(DefaultCategoryName, "");
					ChileForm2.ShowDialog(this);
					Resault = FormMain.ChoosedMerchandiseID;
					// A form shown with ShowDialog is not disposed on close, so it is disposed
					// here.
					ChileForm2.Dispose();
				}
				else
				{
					// If loading the goods list fails, the picker is not shown and the result
					// keeps its starting value.
					ErrorMessage += "错误代码：0508102352。装载商品基本信息列表失败。\n";
				}
				return Resault;
			}

			private void buttonSelectMerchandiseTarget_Click(object sender, System.EventArgs e)
			{
				string ErrorMessage = "";
				// Same flow as for the original goods. Both pickers share DefaultCategory, so each
				// opens where the other stopped.
				operatingTargetMerchandiseID = ChooseMerchandiseInTree(DefaultCategory, ref ErrorMessage);

				if (ErrorMessage == "")
				{
					DefaultCategory = FormMain.MerchandiseInfo.GetMerchandiseCategoryCode(operatingTargetMerchandiseID);
					textBoxMerchandiseTarget.Text = FormMain.MerchandiseInfo.GetMerchandiseShowName(operatingTargetMerchandiseID);
				}
				else
				{
					System.Windows.Forms.MessageBox.Show(
						this,
						ErrorMessage,
						"选择目标商品失败",
						System.Windows.Forms.MessageBoxButtons.OK,
						System.Windows.Forms.MessageBoxIcon.Asterisk);
				}
			}

			private void dataGridViewList_CellDoubleClick(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
			{
				// RowIndex is -1 on a header double-click, which must not open a slip.
				if (e.RowIndex >= 0)
				{
					// Enabled doubles as the permission check.
					if (buttonModify.Enabled == true)	//表示是可以修改的
					{
						buttonModify_Click(sender, e);
					}
				}
			}


			private void dataGridViewList_CellMouseEnter(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
			{
				// RowIndex is -1 over a column header, where there is no slip to describe.
				if (e.RowIndex >= 0)
				{
					string ErrorMessage = "";

					string TransformID = this.dataGridViewList[0, e.RowIndex].Value as string;
					// The date cell is parsed back from its text, so this depends on the cell
					// value's ToString form being readable by DateTime.Parse.
					System.DateTime TransformDate = System.DateTime.Parse(this.dataGridViewList[1, e.RowIndex].Value.ToString());

					int RowNumber = -1;
					// The row index found in TransformListDS is used directly as the index into
					// TransformDetail. The two collections must stay in the same order.
					GetRowNumber(TransformID, ref RowNumber);
					if (RowNumber >= 0)
					{
						// Each hover loads the details again for the slip's date.
						ClassLibraryOperation.MerchandiseTransform.ClassTransformDetail ItemClassTransformDetail = (ClassLibraryOperation.MerchandiseTransform.ClassTransformDetail)FormMain.MerchandiseTransform.TransformDetail[RowNumber];
						// The detail for this slip is loaded for the slip's date, and the rows are
						// then read from TransformDetailListDS.
						if (ItemClassTransformDetail.Load(TransformDate, ref ErrorMessage))
						{
							System.Data.DataRow[] TempDRS;
							// Outgoing lines are listed first, then incoming ones, each in 单内序号
							// order.
							TempDRS = ItemClassTransformDetail.TransformDetailListDS.Tables[0].Select("变幻类型='变出'", "单内序号 asc");
							labelDetailTip.Text = CreatDetailTip(TempDRS, "变出");

							TempDRS = ItemClassTransformDetail.TransformDetailListDS.Tables[0].Select("变幻类型='变入'", "单内序号 asc");
							// The incoming lines are appended after the outgoing ones, so the tip
							// shows outgoing goods first.
							labelDetailTip.Text += CreatDetailTip(TempDRS, "变入");
						}
						else
						{
							ErrorMessage += "错误代码：0511141736。装载变幻单详细列表失败。\n";
							System.Windows.Forms.MessageBox.Show(this,
								ErrorMessage,
								"装载变幻单详细列表失败",
								System.Windows.Forms.MessageBoxButtons.OK,
								System.Windows.Forms.MessageBoxIcon.Asterisk);
						}
						// The tip is shown only when there is text, so a slip without detail rows
						// gets no empty box.
						if (labelDetailTip.Text != "")
						{
							labelDetailTip.Show();
						}
						else
						{
							labelDetailTip.Hide();
						}
					}
				}
			}

			/// <summary>
			/// The match ignores case and takes the first hit; RowNumber is -1 on a miss. A miss
			/// raises a message box, which here happens during mouse hover.
			/// </summary>
			private void GetRowNumber(string TransformID, ref int RowNumber)
			{
				bool Found = false;
				RowNumber = -1;
				for (int i = 0; i < FormMain.MerchandiseTransform.TransformListDS.Tables[0].Rows.Count; i++)
				{
					// The ID in the table is not trimmed here, unlike in DeleteDS and UpdateDS.
					if (TransformID.ToUpper() == FormMain.MerchandiseTransform.TransformListDS.Tables[0].Rows[i]["变幻单编号"].ToString().ToUpper())
					{
						RowNumber = i;
						Found = true;
						break;
					}
				}

				if (!Found)
				{
					System.Windows.Forms.MessageBox.Show(this,
						"准备变幻单基本信息失败，请将此问题向管理员汇报。",
						"准备数据失败",
						System.Windows.Forms.MessageBoxButtons.OK,
						System.Windows.Forms.MessageBoxIcon.Asterisk);
				}
			}

			/// <summary>
			/// Builds one line per detail row from the stored values. The amount is not recomputed.
			/// Example: "变出 1 - 可乐 / 瓶 / 2.50 / 3 / 7.50 /". Price and amount show two decimals;
			/// quantity uses the default float format.
			/// </summary>
			private string CreatDetailTip(System.Data.DataRow[] tempDRS, string TransformType)
			{
				string Resault = "";
				for (int i = 0; i < tempDRS.Length; i++)
				{
					string MerchandiseRollID = tempDRS[i]["单内序号"].ToString();
					string MerchandiseNameDecode = tempDRS[i]["商品名称"].ToString();
					string MerchandiseMajorUnit = tempDRS[i]["计量单位"].ToString();
					// Each value goes through ToString and is then parsed, so every field must
					// hold numeric text that the current culture can read.
					decimal UnitPrice = decimal.Parse(tempDRS[i]["单价"].ToString());
					string UnitPriceText = UnitPrice.ToString("0.00");
					float Quantity = float.Parse(tempDRS[i]["数量"].ToString());
					// Default float formatting: 3 prints as "3" and 2.5 as "2.5", with no fixed
					// decimals.
					string QuantityText = Quantity.ToString();
					decimal MoneyPrice = decimal.Parse(tempDRS[i]["金额"].ToString());
					string MoneyPriceText = MoneyPrice.ToString("0.00");

					Resault += TransformType + " ";
					Resault += MerchandiseRollID + " - ";
					Resault += MerchandiseNameDecode + " / ";
					Resault += MerchandiseMajorUnit + " / ";
					Resault += UnitPriceText + " / ";
					Resault += QuantityText + " / ";
					Resault += MoneyPriceText + " /\n";
				}
				return Resault;
			}

			private void dataGridViewList_CellMouseLeave(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
			{
				// Leaving any cell hides the tip. The next cell's CellMouseEnter rebuilds it.
				labelDetailTip.Hide();
			}

			private void dataGridViewList_Sorted(object sender, System.EventArgs e)
			{
				// Sorting keeps the rows but moves the current cell. The slip ID saved on header
				// mouse-down is used to find its row again.
				SetListFoucs();
			}

			/// <summary>
			/// Brings back the row that was current when the header was clicked. Sorting does not
			/// keep it.
			/// </summary>
			private void SetListFoucs()
			{
				for (int i = 0; i < dataGridViewList.RowCount; i++)
				{
					// Exact, case-sensitive match on column 0. If no row matches, the current cell
					// stays where the sort left it.
					if (dataGridViewList[0, i].Value.ToString() == OperatingTransformID)
					{
						dataGridViewList.CurrentCell = dataGridViewList[0, i];
						break;
					}
				}
			}

			/// <summary>
			/// ResizeDataGridView changes column widths, which raises this event again. The flag
			/// stops the recursion.
			/// </summary>
			private void dataGridViewList_ColumnWidthChanged(object sender, System.Windows.Forms.DataGridViewColumnEventArgs e)
			{
				if (!Layoutting)
				{
					// ResizeDataGridView changes column widths, which raises this event again;
					// Layoutting stops that second run.
					Layoutting = true;
					ClassLibraryCommon.ClassInterface.ResizeDataGridView(ref dataGridViewList);
					Layoutting = false;
				}
			}

			private void dataGridViewList_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
			{
				if (e.KeyCode == Keys.Insert)
				{
					// Insert opens a new slip without checking buttonNew's Enabled state.
					buttonNew_Click(sender, e);
				}
				else if (e.KeyCode == Keys.Delete)
				{
					// The Delete key checks Enabled, so it follows the same permission rule as the
					// button.
					if (buttonDelete.Enabled == true)
					{
						buttonDelete_Click(sender, e);
					}
				}
				else if (e.KeyCode == Keys.Return)
				{
					// Enter is marked handled and then opens the current slip only if buttonModify
					// is enabled.
					e.Handled = true;
					if (buttonModify.Enabled == true)
					{
						buttonModify_Click(sender, e);
					}
				}
			}

			private void dataGridViewList_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
			{
				if (e.Button == System.Windows.Forms.MouseButtons.Right)
				{
					System.Windows.Forms.DataGridView.HitTestInfo Hit;
					Hit = this.dataGridViewList.HitTest(e.X, e.Y);

					// Items 1 and 2 are 修改 and 删除 in the designer order. They show only when the
					// right-click lands on a row.
					if (Hit.RowIndex >= 0)
					{
						this.contextMenuStrip.Items[1].Visible = true;
						this.contextMenuStrip.Items[2].Visible = true;
						// The current row moves only when the clicked row is not already selected.
						if (this.dataGridViewList.Rows[Hit.RowIndex].Selected == false)
						{
							// Column 0 is used so the current row moves to the clicked row, which
							// the menu's edit and delete then act on.
							this.dataGridViewList.CurrentCell = this.dataGridViewList[0, Hit.RowIndex];
						}
					}
					else
					{
						this.contextMenuStrip.Items[1].Visible = false;
						this.contextMenuStrip.Items[2].Visible = false;
					}
				}
				else if (e.Button == System.Windows.Forms.MouseButtons.Left)
				{
					System.Windows.Forms.DataGridView.HitTestInfo Hit;
					Hit = this.dataGridViewList.HitTest(e.X, e.Y);

					// The current slip's ID is taken on header mouse-down, before the sort runs.
					// Sorted then uses it to reselect the same slip.
					if (Hit.Type == System.Windows.Forms.DataGridViewHitTestType.ColumnHeader)
					{
						if (dataGridViewList.CurrentRow != null)
						{
							// The ID is saved before the sort runs, so Sorted can find the same
							// slip after the rows move.
							OperatingTransformID = dataGridViewList[0, dataGridViewList.CurrentCellAddress.Y].Value as string;
						}
					}
				}
			}

			private void dataGridViewList_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
			{
				int LeftPlus = 0;
				// The tip label sits on the form while e is relative to the grid. The panel width,
				// the split container top and the visible upper panel height are added to line
				// them up.
				if (panelFind.Visible == true)
				{
					LeftPlus = panelFind.Width;
				}
				labelDetailTip.Left = e.X + LeftPlus + 20;
				// With the upper panel collapsed, the grid's panel starts at the split container's
				// top, so SplitterDistance is not added. Example with the panel open: top 80,
				// splitter 113 and e.Y 50 put the tip at 263.
				if (splitContainer1.Panel1Collapsed == true)
					labelDetailTip.Top = e.Y + splitContainer1.Top + 20;
				else
					labelDetailTip.Top = e.Y + splitContainer1.Top + splitContainer1.SplitterDistance + 20;
			}

			private void dateTimePickerFindFrom_ValueChanged(object sender, System.EventArgs e)
			{

			}

			/// <summary>
			/// KeyPreview, set in Load, runs this before the focused control's handler. Alt+Enter
			/// runs Find; plain Enter is turned into Tab.
			/// </summary>
			private void FormMerchandiseTransform_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
			{
				// Alt+Enter is checked first, so it runs Find instead of being turned into Tab.
				if (e.Alt)
				{
					if (e.KeyCode == Keys.Return)
					{
						e.Handled = true;
						buttonFind_Click(sender, e);
					}
				}
				else if (e.KeyCode == Keys.Return)
					System.Windows.Forms.SendKeys.Send("{TAB}");
			}

			private void dataGridViewList_Resize(object sender, System.EventArgs e)
			{
				// The grid's columns are fitted to its new size. Layoutting is set so that the
				// width changes do not trigger ColumnWidthChanged's own resize.
				Layoutting = true;
				ClassLibraryCommon.ClassInterface.ResizeDataGridView(ref dataGridViewList);
				Layoutting = false;
			}

			private void buttonOpenLarge_Click(object sender, System.EventArgs e)
			{
				// Toggling Panel1Collapsed shows or hides the help text and gives its space to the
				// grid.
				splitContainer1.Panel1Collapsed = !splitContainer1.Panel1Collapsed;
				// The two texts differ only in 打开 and 关闭, which have the same number of
				// characters. buttonOpenLarge was placed once in Load from the label width and is
				// not moved here.
				if (splitContainer1.Panel1Collapsed)
					labelSmall.Text = "商品变幻功能可以将某一种或多种商品按照您的要求变为其它的商品。打开使用方法介绍请点击";
				else
					labelSmall.Text = "商品变幻功能可以将某一种或多种商品按照您的要求变为其它的商品。关闭使用方法介绍请点击";
			}

			private void textBoxMerchandiseOriginal_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
			{
				// Enter is consumed so the multiline box gets no line break. The typed code or
				// name is then resolved to a goods ID.
				if (e.KeyChar == 13)
				{
					e.Handled = true;

					string ErrorMessage = "";
					string MerchandiseNameDecode = textBoxMerchandiseOriginal.Text.Trim();
					if (MerchandiseNameDecode != "")
					{
						// The text is checked against the 200-character limit before any lookup. A
						// longer text shows the reason held in ErrorMessage.
						if (ClassLibraryCommon.ClassData.CheckStringLength(MerchandiseNameDecode, 200, "原商品", ref ErrorMessage))
						{
							if (FormMain.MerchandiseInfo.MerchandiseListLoad("是", ref ErrorMessage))
							{
								System.Data.DataRow ItemDataRow = FormMain.MerchandiseInfo.MerchandiseListDS.Tables[0].NewRow();
								// The typed text is resolved against the goods list loaded above.
								// A null result means no goods matched.
								ItemDataRow = FormMain.MerchandiseInfo.MerchandiseListDecode(textBoxMerchandiseOriginal.Text.Trim(), false);
								// Null means no goods matched the typed text.
								if (ItemDataRow != null)
								{
									// The resolved ID is stored for FillDSByFilter, and the box
									// text is replaced with the goods' display name.
									operatingOrigialMerchandiseID = ItemDataRow["商品内码"].ToString();
									textBoxMerchandiseOriginal.Text = FormMain.MerchandiseInfo.GetMerchandiseShowName(operatingOrigialMerchandiseID);
								}
								else
								{
									System.Windows.Forms.MessageBox.Show(this,
										"无此商品，请核对后重新输入。",
										"商品名称或编码无效",
										System.Windows.Forms.MessageBoxButtons.OK,
										System.Windows.Forms.MessageBoxIcon.Asterisk);
									// On a failed lookup the text is selected so the user can
									// retype it at once.
									textBoxMerchandiseOriginal.SelectAll();
									textBoxMerchandiseOriginal.Focus();
								}
							}
							else
							{
								ErrorMessage += "错误代码：0710041651。装载商品基本信息列表失败。\n";
								System.Windows.Forms.MessageBox.Show(this,
									ErrorMessage,
									"装载商品基本信息列表失败",
									System.Windows.Forms.MessageBoxButtons.OK,
									System.Windows.Forms.MessageBoxIcon.Asterisk);
								textBoxMerchandiseOriginal.SelectAll();
								textBoxMerchandiseOriginal.Focus();
							}
						}
						else
						{
							System.Windows.Forms.MessageBox.Show(this,
								ErrorMessage,
								"装载商品基本信息列表失败",
								System.Windows.Forms.MessageBoxButtons.OK,
								System.Windows.Forms.MessageBoxIcon.Asterisk);
							textBoxMerchandiseOriginal.SelectAll();
							textBoxMerchandiseOriginal.Focus();
						}
					}
				}
			}

			private void textBoxMerchandiseTarget_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
			{
				// Mirrors the original-goods handler, but stores the ID in
				// operatingTargetMerchandiseID and uses its own error code.
				if (e.KeyChar == 13)
				{
					e.Handled = true;

					string ErrorMessage = "";
					string MerchandiseNameDecode = textBoxMerchandiseTarget.Text.Trim();
					if (MerchandiseNameDecode != "")
					{
						if (ClassLibraryCommon.ClassData.CheckStringLength(MerchandiseNameDecode, 200, "目标商品", ref ErrorMessage))
						{
							if (FormMain.MerchandiseInfo.MerchandiseListLoad("是", ref ErrorMessage))
							{
								System.Data.DataRow ItemDataRow = FormMain.MerchandiseInfo.MerchandiseListDS.Tables[0].NewRow();
								ItemDataRow = FormMain.MerchandiseInfo.MerchandiseListDecode(textBoxMerchandiseTarget.Text.Trim(), false);
								if (ItemDataRow != null)
								{
									// The ID stored here is used when filtering on incoming rows
									// (变入).
									operatingTargetMerchandiseID = ItemDataRow["商品内码"].ToString();
									textBoxMerchandiseTarget.Text = FormMain.MerchandiseInfo.GetMerchandiseShowName(operatingTargetMerchandiseID);
								}
								else
								{
									System.Windows.Forms.MessageBox.Show(this,
										"无此商品，请核对后重新输入。",
										"商品名称或编码无效",
										System.Windows.Forms.MessageBoxButtons.OK,
										System.Windows.Forms.MessageBoxIcon.Asterisk);
									textBoxMerchandiseTarget.SelectAll();
									textBoxMerchandiseTarget.Focus();
								}
							}
							else
							{
								ErrorMessage += "错误代码：0710041652。装载商品基本信息列表失败。\n";
								System.Windows.Forms.MessageBox.Show(this,
									ErrorMessage,
									"装载商品基本信息列表失败",
									System.Windows.Forms.MessageBoxButtons.OK,
									System.Windows.Forms.MessageBoxIcon.Asterisk);
								textBoxMerchandiseTarget.SelectAll();
								textBoxMerchandiseTarget.Focus();
							}
						}
						else
						{
							System.Windows.Forms.MessageBox.Show(this,
								ErrorMessage,
								"装载商品基本信息列表失败",
								System.Windows.Forms.MessageBoxButtons.OK,
								System.Windows.Forms.MessageBoxIcon.Asterisk);
							textBoxMerchandiseTarget.SelectAll();
							textBoxMerchandiseTarget.Focus();
						}
					}
				}
			}

			#region 设计器生成的方法
			/// <summary>
			/// 清理所有正在使用的资源。
			/// </summary>
			protected override void Dispose(bool disposing)
			{
				if (disposing)
				{
					// components holds designer-created components such as the context menu, and
					// they are disposed with the form.
					if (components != null)
					{
						components.Dispose();
					}
				}
				base.Dispose(disposing);
			}

			#region Windows 窗体设计器生成的代码
			/// <summary>
			/// 设计器支持所需的方法 - 不要使用代码编辑器修改
			/// 此方法的内容。
			/// </summary>
			private void InitializeComponent()
			{
				this.components = new System.ComponentModel.Container();
				System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
				System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
				System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
				System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
				System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
				System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
				System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
				System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormMerchandiseTransform));
				this.labelKeyTip = new System.Windows.Forms.Label();
				this.labelDetailTip = new System.Windows.Forms.Label();
				this.buttonOpenFind = new System.Windows.Forms.Button();
				this.buttonHelp = new System.Windows.Forms.Button();
				this.label2 = new System.Windows.Forms.Label();
				this.dateTimePickerTo = new System.Windows.Forms.DateTimePicker();
				this.label1 = new System.Windows.Forms.Label();
				this.dateTimePickerFrom = new System.Windows.Forms.DateTimePicker();
				this.buttonClose = new System.Windows.Forms.Button();
				this.buttonDelete = new System.Windows.Forms.Button();
				this.buttonModify = new System.Windows.Forms.Button();
				this.buttonNew = new System.Windows.Forms.Button();
				this.buttonRefreshTransformList = new System.Windows.Forms.Button();
				this.dataGridViewList = new System.Windows.Forms.DataGridView();
				this.变幻单编号 = new System.Windows.Forms.DataGridViewTextBoxColumn();
				this.变幻日期 = new System.Windows.Forms.DataGridViewTextBoxColumn();
				this.仓库 = new System.Windows.Forms.DataGridViewTextBoxColumn();
				this.经手人 = new System.Windows.Forms.DataGridViewTextBoxColumn();
				this.备注 = new System.Windows.Forms.DataGridViewTextBoxColumn();
				this.contextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
				this.新增ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
				this.修改ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
				this.删除ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
				this.panelFind = new System.Windows.Forms.Panel();
				this.buttonClear = new System.Windows.Forms.Button();
				this.groupBox2 = new System.Windows.Forms.GroupBox();
				this.buttonSelectMerchandiseTarget = new System.Windows.Forms.Button();
				this.label4 = new System.Windows.Forms.Label();
				this.textBoxMerchandiseTarget = new System.Windows.Forms.TextBox();
				this.buttonSelectMerchandiseOriginal = new System.Windows.Forms.Button();
				this.label3 = new System.Windows.Forms.Label();
				this.textBoxMerchandiseOriginal = new System.Windows.Forms.TextBox();
				this.label12 = new System.Windows.Forms.Label();
				this.buttonFind = new System.Windows.Forms.Button();
				this.groupBox = new System.Windows.Forms.GroupBox();
				this.textBoxMemoKeyword = new System.Windows.Forms.TextBox();
				this.label7 = new System.Windows.Forms.Label();
				this.textBoxBillID = new System.Windows.Forms.TextBox();
				this.label25 = new System.Windows.Forms.Label();
				this.label5 = new System.Windows.Forms.Label();
				this.comboBoxWarehouse = new System.Windows.Forms.ComboBox();
				this.label21 = new System.Windows.Forms.Label();
				this.dateTimePickerFindTo = new System.Windows.Forms.DateTimePicker();
				this.dateTimePickerFindFrom = new System.Windows.Forms.DateTimePicker();
				this.label23 = new System.Windows.Forms.Label();
				this.label6 = new System.Windows.Forms.Label();
				this.label8 = new System.Windows.Forms.Label();
				this.comboBoxStaff = new System.Windows.Forms.ComboBox();
				this.splitContainer1 = new System.Windows.Forms.SplitContainer();
				this.richTextBoxTip = new System.Windows.Forms.RichTextBox();
				this.labelSmall = new System.Windows.Forms.Label();
				this.buttonOpenLarge = new System.Windows.Forms.Button();
				((System.ComponentModel.ISupportInitialize)(this.dataGridViewList)).BeginInit();
				this.contextMenuStrip.SuspendLayout();
				this.panelFind.SuspendLayout();
				this.groupBox2.SuspendLayout();
				this.groupBox.SuspendLayout();
				this.splitContainer1.Panel1.SuspendLayout();
				this.splitContainer1.Panel2.SuspendLayout();
				this.splitContainer1.SuspendLayout();
				this.SuspendLayout();
				// 
				// labelKeyTip
				// 
				this.labelKeyTip.BackColor = System.Drawing.SystemColors.Info;
				this.labelKeyTip.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
				this.labelKeyTip.Location = new System.Drawing.Point(526, 17);
				this.labelKeyTip.Name = "labelKeyTip";
				this.labelKeyTip.Size = new System.Drawing.Size(62, 16);
				this.labelKeyTip.TabIndex = 66;
				this.labelKeyTip.Text = "Alt+Enter";
				this.labelKeyTip.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
				this.labelKeyTip.Visible = false;
				// 
				// labelDetailTip
				// 
				this.labelDetailTip.AutoSize = true;
				this.labelDetailTip.BackColor = System.Drawing.SystemColors.Info;
				this.labelDetailTip.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
				this.labelDetailTip.Location = new System.Drawing.Point(537, 37);
				this.labelDetailTip.Name = "labelDetailTip";
				this.labelDetailTip.Size = new System.Drawing.Size(91, 14);
				this.labelDetailTip.TabIndex = 67;
				this.labelDetailTip.Text = "变幻单详细信息";
				this.labelDetailTip.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
				this.labelDetailTip.Visible = false;
				// 
				// buttonOpenFind
				// 
				this.buttonOpenFind.Location = new System.Drawing.Point(272, 6);
				this.buttonOpenFind.Name = "buttonOpenFind";
				this.buttonOpenFind.Size = new System.Drawing.Size(88, 23);
				this.buttonOpenFind.TabIndex = 58;
				this.buttonOpenFind.Text = "打开查找&F";
				this.buttonOpenFind.Click += new System.EventHandler(this.buttonOpenFind_Click);
				this.buttonOpenFind.MouseHover += new System.EventHandler(this.buttonOpenFind_MouseHover);
				this.buttonOpenFind.MouseLeave += new System.EventHandler(this.buttonOpenFind_MouseLeave);
				this.buttonOpenFind.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonOpenFind_MouseMove);
				// 
				// buttonHelp
				// 
				this.buttonHelp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
				this.buttonHelp.BackColor = System.Drawing.SystemColors.Control;
				this.buttonHelp.Location = new System.Drawing.Point(594, 6);
				this.buttonHelp.Name = "buttonHelp";
				this.buttonHelp.Size = new System.Drawing.Size(88, 23);
				this.buttonHelp.TabIndex = 59;
				this.buttonHelp.Text = "帮助&H";
				this.buttonHelp.UseVisualStyleBackColor = false;
				this.buttonHelp.Click += new System.EventHandler(this.buttonHelp_Click);
				this.buttonHelp.MouseHover += new System.EventHandler(this.buttonHelp_MouseHover);
				this.buttonHelp.MouseLeave += new System.EventHandler(this.buttonHelp_MouseLeave);
				this.buttonHelp.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonHelp_MouseMove);
				// 
				// label2
				// 
				this.label2.Location = new System.Drawing.Point(157, 32);
				this.label2.Name = "label2";
				this.label2.Size = new System.Drawing.Size(23, 23);
				this.label2.TabIndex = 65;
				this.label2.Text = "到";
				this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
				// 
				// dateTimePickerTo
				// 
				this.dateTimePickerTo.Location = new System.Drawing.Point(186, 33);
				this.dateTimePickerTo.Name = "dateTimePickerTo";
				this.dateTimePickerTo.Size = new System.Drawing.Size(110, 21);
				this.dateTimePickerTo.TabIndex = 62;
				// 
				// label1
				// 
				this.label1.Location = new System.Drawing.Point(12, 32);
				this.label1.Name = "label1";
				this.label1.Size = new System.Drawing.Size(23, 23);
				this.label1.TabIndex = 64;
				this.label1.Text = "从";
				this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
				// 
				// dateTimePickerFrom
				// 
				this.dateTimePickerFrom.Location = new System.Drawing.Point(41, 33);
				this.dateTimePickerFrom.Name = "dateTimePickerFrom";
				this.dateTimePickerFrom.Size = new System.Drawing.Size(110, 21);
				this.dateTimePickerFrom.TabIndex = 61;
				// 
				// buttonClose
				// 
				this.buttonClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
				this.buttonClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
				this.buttonClose.Location = new System.Drawing.Point(687, 6);
				this.buttonClose.Name = "buttonClose";
				this.buttonClose.Size = new System.Drawing.Size(88, 23);
				this.buttonClose.TabIndex = 60;
				this.buttonClose.Text = "关闭&Q";
				this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
				this.buttonClose.MouseHover += new System.EventHandler(this.buttonClose_MouseHover);
				this.buttonClose.MouseLeave += new System.EventHandler(this.buttonClose_MouseLeave);
				this.buttonClose.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonClose_MouseMove);
				// 
				// buttonDelete
				// 
				this.buttonDelete.Location = new System.Drawing.Point(184, 6);
				this.buttonDelete.Name = "buttonDelete";
				this.buttonDelete.Size = new System.Drawing.Size(88, 23);
				this.buttonDelete.TabIndex = 57;
				this.buttonDelete.Text = "删除&D";
				this.buttonDelete.Click += new System.EventHandler(this.buttonDelete_Click);
				this.buttonDelete.MouseHover += new System.EventHandler(this.buttonDelete_MouseHover);
				this.buttonDelete.MouseLeave += new System.EventHandler(this.buttonDelete_MouseLeave);
				this.buttonDelete.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonDelete_MouseMove);
				// 
				// buttonModify
				// 
				this.buttonModify.Location = new System.Drawing.Point(96, 6);
				this.buttonModify.Name = "buttonModify";
				this.buttonModify.Size = new System.Drawing.Size(88, 23);
				this.buttonModify.TabIndex = 56;
				this.buttonModify.Text = "修改&M";
				this.buttonModify.Click += new System.EventHandler(this.buttonModify_Click);
				this.buttonModify.MouseHover += new System.EventHandler(this.buttonModify_MouseHover);
				this.buttonModify.MouseLeave += new System.EventHandler(this.buttonModify_MouseLeave);
				this.buttonModify.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonModify_MouseMove);
				// 
				// buttonNew
				// 
				this.buttonNew.Location = new System.Drawing.Point(5, 6);
				this.buttonNew.Name = "buttonNew";
				this.buttonNew.Size = new System.Drawing.Size(88, 23);
				this.buttonNew.TabIndex = 55;
				this.buttonNew.Text = "新增&N";
				this.buttonNew.Click += new System.EventHandler(this.buttonNew_Click);
				this.buttonNew.MouseHover += new System.EventHandler(this.buttonNew_MouseHover);
				this.buttonNew.MouseLeave += new System.EventHandler(this.buttonNew_MouseLeave);
				this.buttonNew.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonNew_MouseMove);
				// 
				// buttonRefreshTransformList
				// 
				this.buttonRefreshTransformList.Location = new System.Drawing.Point(307, 32);
				this.buttonRefreshTransformList.Name = "buttonRefreshTransformList";
				this.buttonRefreshTransformList.Size = new System.Drawing.Size(194, 23);
				this.buttonRefreshTransformList.TabIndex = 63;
				this.buttonRefreshTransformList.Text = "按照此日期范围刷新变幻单列表&R";
				this.buttonRefreshTransformList.Click += new System.EventHandler(this.buttonRefreshTransformList_Click);
				this.buttonRefreshTransformList.MouseHover += new System.EventHandler(this.buttonRefreshTransformList_MouseHover);
				this.buttonRefreshTransformList.MouseLeave += new System.EventHandler(this.buttonRefreshTransformList_MouseLeave);
				this.buttonRefreshTransformList.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonRefreshTransformList_MouseMove);
				// 
				// dataGridViewList
				// 
				this.dataGridViewList.AllowUserToAddRows = false;
				this.dataGridViewList.AllowUserToDeleteRows = false;
				dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
				dataGridViewCellStyle1.FormatProvider = new System.Globalization.CultureInfo("zh-CN");
				this.dataGridViewList.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
				this.dataGridViewList.BackgroundColor = System.Drawing.SystemColors.ActiveCaptionText;
				dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
				dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
				dataGridViewCellStyle2.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
				dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
				dataGridViewCellStyle2.FormatProvider = new System.Globalization.CultureInfo("zh-CN");
				dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
				dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
				dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
				this.dataGridViewList.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
				this.dataGridViewList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
				this.dataGridViewList.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.变幻单编号,
            this.变幻日期,
            this.仓库,
            this.经手人,
            this.备注});
				this.dataGridViewList.ContextMenuStrip = this.contextMenuStrip;
				this.dataGridViewList.Dock = System.Windows.Forms.DockStyle.Fill;
				this.dataGridViewList.Location = new System.Drawing.Point(0, 0);
				this.dataGridViewList.MultiSelect = false;
				this.dataGridViewList.Name = "dataGridViewList";
				this.dataGridViewList.ReadOnly = true;
				this.dataGridViewList.RowTemplate.Height = 23;
				this.dataGridViewList.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
				this.dataGridViewList.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
				this.dataGridViewList.Size = new System.Drawing.Size(764, 289);
				this.dataGridViewList.TabIndex = 68;
				this.dataGridViewList.Text = "dataGridView1";
				this.dataGridViewList.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewList_CellDoubleClick);
				this.dataGridViewList.CellMouseEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewList_CellMouseEnter);
				this.dataGridViewList.CellMouseLeave += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewList_CellMouseLeave);
				this.dataGridViewList.Sorted += new System.EventHandler(this.dataGridViewList_Sorted);
				this.dataGridViewList.ColumnWidthChanged += new System.Windows.Forms.DataGridViewColumnEventHandler(this.dataGridViewList_ColumnWidthChanged);
				this.dataGridViewList.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dataGridViewList_KeyDown);
				this.dataGridViewList.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dataGridViewList_MouseDown);
				this.dataGridViewList.MouseMove += new System.Windows.Forms.MouseEventHandler(this.dataGridViewList_MouseMove);
				this.dataGridViewList.Resize += new System.EventHandler(this.dataGridViewList_Resize);
				// 
				// 变幻单编号
				// 
				this.变幻单编号.DataPropertyName = "变幻单编号";
				dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
				dataGridViewCellStyle3.FormatProvider = new System.Globalization.CultureInfo("zh-CN");
				this.变幻单编号.DefaultCellStyle = dataGridViewCellStyle3;
				this.变幻单编号.HeaderText = "变幻单编号";
				this.变幻单编号.Name = "变幻单编号";
				this.变幻单编号.ReadOnly = true;
				// 
				// 变幻日期
				// 
				this.变幻日期.DataPropertyName = "变幻日期";
				dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
				dataGridViewCellStyle4.Format = "D";
				dataGridViewCellStyle4.FormatProvider = new System.Globalization.CultureInfo("zh-CN");
				dataGridViewCellStyle4.NullValue = null;
				this.变幻日期.DefaultCellStyle = dataGridViewCellStyle4;
				this.变幻日期.HeaderText = "变幻日期";
				this.变幻日期.Name = "变幻日期";
				this.变幻日期.ReadOnly = true;
				// 
				// 仓库
				// 
				this.仓库.DataPropertyName = "仓库";
				dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
				dataGridViewCellStyle5.FormatProvider = new System.Globalization.CultureInfo("zh-CN");
				this.仓库.DefaultCellStyle = dataGridViewCellStyle5;
				this.仓库.HeaderText = "店铺/仓库";
				this.仓库.Name = "仓库";
				this.仓库.ReadOnly = true;
				// 
				// 经手人
				// 
				this.经手人.DataPropertyName = "经手人";
				dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
				dataGridViewCellStyle6.FormatProvider = new System.Globalization.CultureInfo("zh-CN");
				this.经手人.DefaultCellStyle = dataGridViewCellStyle6;
				this.经手人.HeaderText = "经手人";
				this.经手人.Name = "经手人";
				this.经手人.ReadOnly = true;
				// 
				// 备注
				// 
				this.备注.DataPropertyName = "备注";
				dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
				this.备注.DefaultCellStyle = dataGridViewCellStyle7;
				this.备注.HeaderText = "备注";
				this.备注.Name = "备注";
				this.备注.ReadOnly = true;
				// 
				// contextMenuStrip
				// 
				this.contextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.新增ToolStripMenuItem,
            this.修改ToolStripMenuItem,
            this.删除ToolStripMenuItem});
				this.contextMenuStrip.Name = "contextMenuStrip";
				this.contextMenuStrip.Size = new System.Drawing.Size(95, 70);
				// 
				// 新增ToolStripMenuItem
				// 
				this.新增ToolStripMenuItem.Name = "新增ToolStripMenuItem";
				this.新增ToolStripMenuItem.Size = new System.Drawing.Size(94, 22);
				this.新增ToolStripMenuItem.Text = "新增";
				this.新增ToolStripMenuItem.Click += new System.EventHandler(this.新增ToolStripMenuItem_Click);
				// 
				// 修改ToolStripMenuItem
				// 
				this.修改ToolStripMenuItem.Name = "修改ToolStripMenuItem";
				this.修改ToolStripMenuItem.Size = new System.Drawing.Size(94, 22);
				this.修改ToolStripMenuItem.Text = "修改";
				this.修改ToolStripMenuItem.Click += new System.EventHandler(this.修改ToolStripMenuItem_Click);
				// 
				// 删除ToolStripMenuItem
				// 
				this.删除ToolStripMenuItem.Name = "删除ToolStripMenuItem";
				this.删除ToolStripMenuItem.Size = new System.Drawing.Size(94, 22);
				this.删除ToolStripMenuItem.Text = "删除";
				this.删除ToolStripMenuItem.Click += new System.EventHandler(this.删除ToolStripMenuItem_Click);
				// 
				// panelFind
				// 
				this.panelFind.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
							| System.Windows.Forms.AnchorStyles.Left))));
				this.panelFind.AutoScroll = true;
				this.panelFind.BackColor = System.Drawing.SystemColors.ActiveCaptionText;
				this.panelFind.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
				this.panelFind.Controls.Add(this.buttonClear);
				this.panelFind.Controls.Add(this.groupBox2);
				this.panelFind.Controls.Add(this.label12);
				this.panelFind.Controls.Add(this.buttonFind);
				this.panelFind.Controls.Add(this.groupBox);
				this.panelFind.Location = new System.Drawing.Point(0, 1);
				this.panelFind.Name = "panelFind";
				this.panelFind.Size = new System.Drawing.Size(172, 288);
				this.panelFind.TabIndex = 64;
				this.panelFind.Visible = false;
				// 
				// buttonClear
				// 
				this.buttonClear.Location = new System.Drawing.Point(5, 479);
				this.buttonClear.Name = "buttonClear";
				this.buttonClear.Size = new System.Drawing.Size(68, 23);
				this.buttonClear.TabIndex = 40;
				this.buttonClear.Text = "清除条件&C";
				this.buttonClear.Click += new System.EventHandler(this.buttonClear_Click);
				this.buttonClear.MouseHover += new System.EventHandler(this.buttonClear_MouseHover);
				this.buttonClear.MouseLeave += new System.EventHandler(this.buttonClear_MouseLeave);
				this.buttonClear.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonClear_MouseMove);
				// 
				// groupBox2
				// 
				this.groupBox2.Controls.Add(this.buttonSelectMerchandiseTarget);
				this.groupBox2.Controls.Add(this.label4);
				this.groupBox2.Controls.Add(this.textBoxMerchandiseTarget);
				this.groupBox2.Controls.Add(this.buttonSelectMerchandiseOriginal);
				this.groupBox2.Controls.Add(this.label3);
				this.groupBox2.Controls.Add(this.textBoxMerchandiseOriginal);
				this.groupBox2.Location = new System.Drawing.Point(3, 287);
				this.groupBox2.Name = "groupBox2";
				this.groupBox2.Size = new System.Drawing.Size(149, 186);
				this.groupBox2.TabIndex = 32;
				this.groupBox2.TabStop = false;
				this.groupBox2.Text = "变幻单详细信息";
				// 
				// buttonSelectMerchandiseTarget
				// 
				this.buttonSelectMerchandiseTarget.Font = new System.Drawing.Font("宋体", 3.75F);
				this.buttonSelectMerchandiseTarget.Location = new System.Drawing.Point(115, 103);
				this.buttonSelectMerchandiseTarget.Name = "buttonSelectMerchandiseTarget";
				this.buttonSelectMerchandiseTarget.Size = new System.Drawing.Size(21, 20);
				this.buttonSelectMerchandiseTarget.TabIndex = 57;
				this.buttonSelectMerchandiseTarget.Text = "...";
				this.buttonSelectMerchandiseTarget.Click += new System.EventHandler(this.buttonSelectMerchandiseTarget_Click);
				// 
				// label4
				// 
				this.label4.Location = new System.Drawing.Point(1, 105);
				this.label4.Name = "label4";
				this.label4.Size = new System.Drawing.Size(81, 18);
				this.label4.TabIndex = 58;
				this.label4.Text = "目标商品";
				this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
				// 
				// textBoxMerchandiseTarget
				// 
				this.textBoxMerchandiseTarget.Location = new System.Drawing.Point(27, 126);
				this.textBoxMerchandiseTarget.Multiline = true;
				this.textBoxMerchandiseTarget.Name = "textBoxMerchandiseTarget";
				this.textBoxMerchandiseTarget.Size = new System.Drawing.Size(110, 54);
				this.textBoxMerchandiseTarget.TabIndex = 56;
				this.textBoxMerchandiseTarget.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxMerchandiseTarget_KeyDown);
				this.textBoxMerchandiseTarget.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxMerchandiseTarget_KeyPress);
				// 
				// buttonSelectMerchandiseOriginal
				// 
				this.buttonSelectMerchandiseOriginal.Font = new System.Drawing.Font("宋体", 3.75F);
				this.buttonSelectMerchandiseOriginal.Location = new System.Drawing.Point(118, 16);
				this.buttonSelectMerchandiseOriginal.Name = "buttonSelectMerchandiseOriginal";
				this.buttonSelectMerchandiseOriginal.Size = new System.Drawing.Size(21, 20);
				this.buttonSelectMerchandiseOriginal.TabIndex = 34;
				this.buttonSelectMerchandiseOriginal.Text = "...";
				this.buttonSelectMerchandiseOriginal.Click += new System.EventHandler(this.buttonSelectMerchandiseOriginal_Click);
				// 
				// label3
				// 
				this.label3.Location = new System.Drawing.Point(5, 18);
				this.label3.Name = "label3";
				this.label3.Size = new System.Drawing.Size(81, 18);
				this.label3.TabIndex = 55;
				this.label3.Text = "原商品";
				this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
				// 
				// textBoxMerchandiseOriginal
				// 
				this.textBoxMerchandiseOriginal.Location = new System.Drawing.Point(27, 39);
				this.textBoxMerchandiseOriginal.Multiline = true;
				this.textBoxMerchandiseOriginal.Name = "textBoxMerchandiseOriginal";
				this.textBoxMerchandiseOriginal.Size = new System.Drawing.Size(110, 54);
				this.textBoxMerchandiseOriginal.TabIndex = 33;
				this.textBoxMerchandiseOriginal.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxMerchandiseOriginal_KeyDown);
				this.textBoxMerchandiseOriginal.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxMerchandiseOriginal_KeyPress);
				// 
				// label12
				// 
				this.label12.BackColor = System.Drawing.SystemColors.ButtonFace;
				this.label12.Dock = System.Windows.Forms.DockStyle.Top;
				this.label12.Location = new System.Drawing.Point(0, 0);
				this.label12.Name = "label12";
				this.label12.Size = new System.Drawing.Size(154, 23);
				this.label12.TabIndex = 54;
				this.label12.Text = "查找条件";
				this.label12.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
				// 
				// buttonFind
				// 
				this.buttonFind.Location = new System.Drawing.Point(79, 479);
				this.buttonFind.Name = "buttonFind";
				this.buttonFind.Size = new System.Drawing.Size(75, 23);
				this.buttonFind.TabIndex = 41;
				this.buttonFind.Text = "查找&Enter";
				this.buttonFind.Click += new System.EventHandler(this.buttonFind_Click);
				this.buttonFind.MouseHover += new System.EventHandler(this.buttonFind_MouseHover);
				this.buttonFind.MouseLeave += new System.EventHandler(this.buttonFind_MouseLeave);
				this.buttonFind.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonFind_MouseMove);
				// 
				// groupBox
				// 
				this.groupBox.Controls.Add(this.textBoxMemoKeyword);
				this.groupBox.Controls.Add(this.label7);
				this.groupBox.Controls.Add(this.textBoxBillID);
				this.groupBox.Controls.Add(this.label25);
				this.groupBox.Controls.Add(this.label5);
				this.groupBox.Controls.Add(this.comboBoxWarehouse);
				this.groupBox.Controls.Add(this.label21);
				this.groupBox.Controls.Add(this.dateTimePickerFindTo);
				this.groupBox.Controls.Add(this.dateTimePickerFindFrom);
				this.groupBox.Controls.Add(this.label23);
				this.groupBox.Controls.Add(this.label6);
				this.groupBox.Controls.Add(this.label8);
				this.groupBox.Controls.Add(this.comboBoxStaff);
				this.groupBox.Location = new System.Drawing.Point(3, 26);
				this.groupBox.Name = "groupBox";
				this.groupBox.Size = new System.Drawing.Size(149, 255);
				this.groupBox.TabIndex = 21;
				this.groupBox.TabStop = false;
				this.groupBox.Text = "变幻单基本信息";
				// 
				// textBoxMemoKeyword
				// 
				this.textBoxMemoKeyword.Location = new System.Drawing.Point(31, 229);
				this.textBoxMemoKeyword.Name = "textBoxMemoKeyword";
				this.textBoxMemoKeyword.Size = new System.Drawing.Size(110, 21);
				this.textBoxMemoKeyword.TabIndex = 30;
				this.textBoxMemoKeyword.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
				// 
				// label7
				// 
				this.label7.Location = new System.Drawing.Point(7, 211);
				this.label7.Name = "label7";
				this.label7.Size = new System.Drawing.Size(130, 16);
				this.label7.TabIndex = 196;
				this.label7.Text = "备注";
				this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
				// 
				// textBoxBillID
				// 
				this.textBoxBillID.Location = new System.Drawing.Point(31, 103);
				this.textBoxBillID.Name = "textBoxBillID";
				this.textBoxBillID.Size = new System.Drawing.Size(110, 21);
				this.textBoxBillID.TabIndex = 25;
				this.textBoxBillID.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
				// 
				// label25
				// 
				this.label25.Location = new System.Drawing.Point(6, 85);
				this.label25.Name = "label25";
				this.label25.Size = new System.Drawing.Size(130, 16);
				this.label25.TabIndex = 193;
				this.label25.Text = "变幻单编号";
				this.label25.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
				// 
				// label5
				// 
				this.label5.Location = new System.Drawing.Point(6, 61);
				this.label5.Name = "label5";
				this.label5.Size = new System.Drawing.Size(23, 23);
				this.label5.TabIndex = 63;
				this.label5.Text = "到";
				this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
				// 
				// comboBoxWarehouse
				// 
				this.comboBoxWarehouse.FormattingEnabled = true;
				this.comboBoxWarehouse.Location = new System.Drawing.Point(31, 146);
				this.comboBoxWarehouse.Name = "comboBoxWarehouse";
				this.comboBoxWarehouse.Size = new System.Drawing.Size(110, 20);
				this.comboBoxWarehouse.TabIndex = 27;
				// 
				// label21
				// 
				this.label21.Location = new System.Drawing.Point(5, 32);
				this.label21.Name = "label21";
				this.label21.Size = new System.Drawing.Size(23, 23);
				this.label21.TabIndex = 60;
				this.label21.Text = "从";
				this.label21.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
				// 
				// dateTimePickerFindTo
				// 
				this.dateTimePickerFindTo.Location = new System.Drawing.Point(31, 61);
				this.dateTimePickerFindTo.Name = "dateTimePickerFindTo";
				this.dateTimePickerFindTo.Size = new System.Drawing.Size(110, 21);
				this.dateTimePickerFindTo.TabIndex = 23;
				// 
				// dateTimePickerFindFrom
				// 
				this.dateTimePickerFindFrom.Location = new System.Drawing.Point(31, 34);
				this.dateTimePickerFindFrom.Name = "dateTimePickerFindFrom";
				this.dateTimePickerFindFrom.Size = new System.Drawing.Size(110, 21);
				this.dateTimePickerFindFrom.TabIndex = 22;
				this.dateTimePickerFindFrom.ValueChanged += new System.EventHandler(this.dateTimePickerFindFrom_ValueChanged);
				// 
				// label23
				// 
				this.label23.Location = new System.Drawing.Point(5, 15);
				this.label23.Name = "label23";
				this.label23.Size = new System.Drawing.Size(77, 16);
				this.label23.TabIndex = 62;
				this.label23.Text = "变幻日期";
				this.label23.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
				// 
				// label6
				// 
				this.label6.Location = new System.Drawing.Point(6, 127);
				this.label6.Name = "label6";
				this.label6.Size = new System.Drawing.Size(81, 18);
				this.label6.TabIndex = 42;
				this.label6.Text = "店铺/仓库";
				this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
				// 
				// label8
				// 
				this.label8.Location = new System.Drawing.Point(6, 169);
				this.label8.Name = "label8";
				this.label8.Size = new System.Drawing.Size(81, 18);
				this.label8.TabIndex = 46;
				this.label8.Text = "经手人";
				this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
				// 
				// comboBoxStaff
				// 
				this.comboBoxStaff.FormattingEnabled = true;
				this.comboBoxStaff.Location = new System.Drawing.Point(31, 188);
				this.comboBoxStaff.Name = "comboBoxStaff";
				this.comboBoxStaff.Size = new System.Drawing.Size(110, 20);
				this.comboBoxStaff.TabIndex = 28;
				// 
				// splitContainer1
				// 
				this.splitContainer1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
							| System.Windows.Forms.AnchorStyles.Left)
							| System.Windows.Forms.AnchorStyles.Right)));
				this.splitContainer1.Location = new System.Drawing.Point(8, 80);
				this.splitContainer1.Name = "splitContainer1";
				this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
				// 
				// splitContainer1.Panel1
				// 
				this.splitContainer1.Panel1.Controls.Add(this.richTextBoxTip);
				// 
				// splitContainer1.Panel2
				// 
				this.splitContainer1.Panel2.Controls.Add(this.panelFind);
				this.splitContainer1.Panel2.Controls.Add(this.dataGridViewList);
				this.splitContainer1.Size = new System.Drawing.Size(764, 406);
				this.splitContainer1.SplitterDistance = 113;
				this.splitContainer1.TabIndex = 69;
				// 
				// richTextBoxTip
				// 
				this.richTextBoxTip.BackColor = System.Drawing.SystemColors.ButtonFace;
				this.richTextBoxTip.Dock = System.Windows.Forms.DockStyle.Fill;
				this.richTextBoxTip.Location = new System.Drawing.Point(0, 0);
				this.richTextBoxTip.Name = "richTextBoxTip";
				this.richTextBoxTip.ReadOnly = true;
				this.richTextBoxTip.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.Vertical;
				this.richTextBoxTip.Size = new System.Drawing.Size(764, 113);
				this.richTextBoxTip.TabIndex = 64;
				this.richTextBoxTip.TabStop = false;
				this.richTextBoxTip.Text = "";
				// 
				// labelSmall
				// 
				this.labelSmall.AutoSize = true;
				this.labelSmall.Location = new System.Drawing.Point(12, 58);
				this.labelSmall.Name = "labelSmall";
				this.labelSmall.Size = new System.Drawing.Size(509, 12);
				this.labelSmall.TabIndex = 70;
				this.labelSmall.Text = "商品变幻功能可以将某一种或多种商品按照您的要求变为其它的商品。关闭使用方法介绍请点击" +
					"";
				// 
				// buttonOpenLarge
				// 
				this.buttonOpenLarge.Font = new System.Drawing.Font("宋体", 3.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
				this.buttonOpenLarge.Location = new System.Drawing.Point(544, 54);
				this.buttonOpenLarge.Name = "buttonOpenLarge";
				this.buttonOpenLarge.Size = new System.Drawing.Size(21, 20);
				this.buttonOpenLarge.TabIndex = 71;
				this.buttonOpenLarge.Text = "...";
				this.buttonOpenLarge.Click += new System.EventHandler(this.buttonOpenLarge_Click);
				// 
				// FormMerchandiseTransform
				// 
				this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
				this.CancelButton = this.buttonClose;
				this.ClientSize = new System.Drawing.Size(780, 498);
				this.Controls.Add(this.labelKeyTip);
				this.Controls.Add(this.labelDetailTip);
				this.Controls.Add(this.labelSmall);
				this.Controls.Add(this.buttonOpenLarge);
				this.Controls.Add(this.splitContainer1);
				this.Controls.Add(this.buttonOpenFind);
				this.Controls.Add(this.buttonHelp);
				this.Controls.Add(this.label2);
				this.Controls.Add(this.dateTimePickerTo);
				this.Controls.Add(this.label1);
				this.Controls.Add(this.dateTimePickerFrom);
				this.Controls.Add(this.buttonClose);
				this.Controls.Add(this.buttonDelete);
				this.Controls.Add(this.buttonModify);
				this.Controls.Add(this.buttonNew);
				this.Controls.Add(this.buttonRefreshTransformList);
				this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
				this.MinimumSize = new System.Drawing.Size(788, 532);
				this.Name = "FormMerchandiseTransform";
				this.ShowInTaskbar = false;
				this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
				this.Text = "商品变幻管理";
				this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
				this.Activated += new System.EventHandler(this.FormMerchandiseTransform_Activated);
				this.Load += new System.EventHandler(this.FormMerchandiseTransform_Load);
				this.Resize += new System.EventHandler(this.FormMerchandiseTransform_Resize);
				this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormMerchandiseTransform_KeyDown);
				((System.ComponentModel.ISupportInitialize)(this.dataGridViewList)).EndInit();
				this.contextMenuStrip.ResumeLayout(false);
				this.panelFind.ResumeLayout(false);
				this.groupBox2.ResumeLayout(false);
				this.groupBox2.PerformLayout();
				this.groupBox.ResumeLayout(false);
				this.groupBox.PerformLayout();
				this.splitContainer1.Panel1.ResumeLayout(false);
				this.splitContainer1.Panel2.ResumeLayout(false);
				this.splitContainer1.ResumeLayout(false);
				this.ResumeLayout(false);
				this.PerformLayout();

			}
			#endregion
			#endregion
		}
	}
}
