/*
 * Lists merchandise return bills (还出单) for a date range in a grid, opens the selected bill for
 * editing or deletes it, and narrows the list through a side find panel. The shared
 * FormMain.MerchandiseBorrowReturn object holds the bill headers and a detail array read by the
 * same row index. DS is a copy bound to the grid, and the public AddDS, UpdateDS and DeleteDS
 * change that copy in place. Modify and delete find the bill with GetRowNumber, load its detail
 * lines, and check its warehouses and partner first. Find loads one row per detail line into
 * DSAll, reused while the date range and Loaded match, filters it and imports one row per bill
 * into DS.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

using ClassLibraryCommon;
using ClassLibraryOperation.MerchandiseBorrow;

namespace WindowsApplicationMain.MerchandiseBorrowReturn
{
	/// <summary>
	/// Besides its own controls, the form works on members reached through FormMain:
	/// MerchandiseBorrowReturn for the bills, Warehouse, Bargainer, Staff and MerchandiseInfo for
	/// lookups and combo boxes, ChoosedMerchandiseID for the tree picker's result, and
	/// currentStaffModifyPermission for enabling modify and delete.
	/// </summary>
	public class FormMerchandiseBorrowReturn : System.Windows.Forms.Form
	{
		/// <summary>
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		/// <summary>
		/// One tip label serves every button. Each button's MouseMove stores the pointer position,
		/// its MouseHover sets the shortcut text and places the label from that position, and its
		/// MouseLeave hides it.
		/// </summary>
		private System.Windows.Forms.Label labelKeyTip;
		/// <summary>
		/// Display copy bound to the grid; its rows are bill headers.
		/// </summary>
		private DataSet DS = new DataSet();
		/// <summary>
		/// Holds the bill ID that was current when a column header was pressed, so SetListFoucs can
		/// select the same bill after the sort. It keeps its last value when no row was current at
		/// the press.
		/// </summary>
		private string CurrentKeyValue = "";
		/// <summary>
		/// Rows for find; one bill can appear on several rows.
		/// </summary>
		private DataSet DSAll = new DataSet();
		/// <summary>
		/// The find range that DSAll was last loaded for. LoadData compares these with the find
		/// pickers. Loaded starts false, so the first find loads whatever these hold.
		/// </summary>
		private DateTime DataDateFrom = DateTime.Now;
		private DateTime DataDateTo = DateTime.Now;
		/// <summary>
		/// Window size at the last Resize. The handler subtracts the new size from these to get the
		/// change, then stores the new size.
		/// </summary>
		private int WindowWidth;
		private int WindowHeight;
		/// <summary>
		/// The grid's left edge before the find panel opened.
		/// </summary>
		private int DX;
		/// <summary>
		/// Last pointer position over a button, already turned into form coordinates by that
		/// button's MouseMove, and read by the matching MouseHover.
		/// </summary>
		private int MouseX;
		private int MouseY;
		/// <summary>
		/// Set after the first opening of the find panel, so the staff, partner and warehouse combo
		/// boxes are filled only once.
		/// </summary>
		private bool FinderBaseInfoLoaded;
		/// <summary>
		/// Tip listing a bill's detail lines while the pointer is over its row. CellMouseEnter
		/// fills it, the grid's MouseMove places it and CellMouseLeave hides it.
		/// </summary>
		private System.Windows.Forms.Label labelDetailTip;
        /// <summary>
        /// True while code resizes the grid, so ColumnWidthChanged does not start a nested resize.
        /// </summary>
        private bool Layoutting;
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
        private System.Windows.Forms.Button buttonRefreshBorrowReturnList;
        private System.Windows.Forms.DataGridView dataGridViewList;
        private System.Windows.Forms.Panel panelFind;
        private System.Windows.Forms.Button buttonClear;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.TextBox textBoxAmountTo;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.TextBox textBoxAmountFrom;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.TextBox textBoxPriceTo;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.TextBox textBoxPriceFrom;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Button buttonSelectMerchandise;
        private System.Windows.Forms.TextBox textBoxMerchandiseName;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.DateTimePicker dateTimePickerFindTo;
        private System.Windows.Forms.DateTimePicker dateTimePickerFindFrom;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.TextBox textBoxMoneyTo;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.TextBox textBoxMoneyFrom;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.ComboBox comboBoxStaff;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.ComboBox comboBoxVendor;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Button buttonFind;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem 新增ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 修改ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 删除ToolStripMenuItem;
        private System.Windows.Forms.ComboBox comboBoxWarehouse;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.DataGridViewTextBoxColumn 还出单编号;
        private System.Windows.Forms.DataGridViewTextBoxColumn 还出日期;
        private System.Windows.Forms.DataGridViewTextBoxColumn 商品往来单位;
        private System.Windows.Forms.DataGridViewTextBoxColumn 总金额;
        private System.Windows.Forms.DataGridViewTextBoxColumn 经手人;
        private System.Windows.Forms.DataGridViewTextBoxColumn 备注;
        private System.Windows.Forms.TextBox textBoxBillID;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.TextBox textBoxMemoKeyword;
        private System.Windows.Forms.Label label17;
        /// <summary>
        /// Makes the Activated handler run the initial load only on the first activation.
        /// </summary>
        private bool FirstActive = true;

        /// <summary>
        /// Cleared after new, modify and delete so the next find reloads DSAll.
        /// </summary>
        private bool Loaded;
        /// <summary>
        /// Holds "空", "尚未检查", "有效" or "无效"; only "有效" skips decoding on Enter.
        /// </summary>
        private string merchandiseNameState = "空";
        /// <summary>
        /// Category code of the last merchandise picked in the tree, passed to the picker so it
        /// opens on that category the next time.
        /// </summary>
        private string DefaultCategory = "";
        /// <summary>
        /// The find filter uses this ID, not the typed text.
        /// </summary>
        private string operatingMerchandiseID = "";
 
		public FormMerchandiseBorrowReturn()
		{
			//
			// Windows 窗体设计器支持所必需的
			//
			InitializeComponent();

			// The starting size is kept so the first Resize measures from the designer size.
			WindowWidth = this.Width;
			WindowHeight = this.Height;		
		}

		/// <summary>
		/// 清理所有正在使用的资源。
		/// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

		/// <summary>
		/// Sets up what does not need the bill data: the input method, the current month in both
		/// pairs of date pickers, and permission-based disabling. The list itself loads later, in
		/// the first Activated.
		/// </summary>
		private void FormMerchandiseBorrowReturn_Load(object sender, System.EventArgs e)
		{			
			ClassInterface.SetImeToHangul(this.Controls);
			
			// Paints the form before the rest of Load runs.
			this.Refresh(); 

			//让窗体具有捕捉按键的能力
			this.KeyPreview=true;

			// Day 1 of this month. The To value is day 1 of next month minus one day, which gives
			// the last day of any month length; AddMonths also rolls December into the next year.
			dateTimePickerFrom.Value = DateTime.Parse(DateTime.Now.ToString("yyyy-MM") + "-01");
			dateTimePickerTo.Value = (DateTime.Parse(DateTime.Now.AddMonths(1).ToString("yyyy-MM") + "-01")).AddDays(-1);

			// The find pickers get the same month here. They are overwritten from the main pickers
			// each time the find panel opens.
			dateTimePickerFindFrom.Value = DateTime.Parse(DateTime.Now.ToString("yyyy-MM") + "-01");
			dateTimePickerFindTo.Value = (DateTime.Parse(DateTime.Now.AddMonths(1).ToString("yyyy-MM") + "-01")).AddDays(-1);

			// Marks the shared merchandise and category lists on MerchandiseInfo as not loaded
			// whenever this form opens.
			FormMain.MerchandiseInfo.MerchandiseListLoaded = false;
			FormMain.MerchandiseInfo.CategoryListLoaded = false;

			//如果员工的商品基本信息修改权限为假的话，则修改和删除相关的按钮和菜单全部禁用
			if(!(FormMain.currentStaffModifyPermission))
			{
				// EnableButtons checks the same permission when it re-enables, so these stay off
				// after every later load or refresh.
				this.buttonModify.Enabled=false;
				this.buttonDelete.Enabled=false;
				this.删除ToolStripMenuItem.Enabled=false;
				this.修改ToolStripMenuItem.Enabled=false;
			}
		}

		/// <summary>
		/// Activated fires on every focus change, so the initial load runs only once. It runs here
		/// rather than in Load so the window is already maximized behind the wait message.
		/// </summary>
		private void FormMerchandiseBorrowReturn_Activated(object sender, System.EventArgs e)
		{
			if(FirstActive)
			{
				// Cleared before any work, so any later Activated, including one raised when focus
				// comes back after the wait message, skips the load.
				FirstActive=false;
			
				//最大化窗口
				WindowState = FormWindowState.Maximized;

				this.Refresh(); 

				// Buttons stay disabled while loading so nothing acts on a half-filled list.
				EnableButtons(false);
				ClassLibraryCommon.ClassWaitMessage WaitMessageForm = new ClassWaitMessage("正在装载数据，请稍候......");
				WaitMessageForm.Show();

				// Uses the main date pickers, which Load has already set to the current month,
				// because Load runs before the first Activated.
				RefreshBorrowReturnList();
			
				WaitMessageForm.Hide();


				EnableButtons(true);

				// With focus on the grid, Enter and Delete act on the current bill at once.
				dataGridViewList.Focus();
			}
		}

		private void FormMerchandiseBorrowReturn_Resize(object sender, System.EventArgs e)
		{					
			// X and Y grow when the window shrinks. Going from 800 to 1000 wide gives X = -200,
			// moving Help and Close 200 to the right.
			int X  = WindowWidth - this.Width;
			int Y  = WindowHeight - this.Height;

			// The flag keeps dataGridViewList_ColumnWidthChanged from starting its own resize
			// while this one changes column widths.
			Layoutting = true;
			ClassInterface.ResizeDataGridView(ref this.dataGridViewList, X, Y);
			Layoutting = false;

			// The find panel follows the grid's height, so its bottom stays level with the grid
			// after every resize.
			panelFind.Height = this.dataGridViewList.Height;

			// Help and Close are kept at the right edge by hand; the other buttons keep their left
			// positions. Because Left is changed by X, the move is relative to where each button
			// already is.
			this.buttonHelp.Left -= X;
			this.buttonClose.Left -= X;

			// Stored after the moves so the next Resize measures only its own change. Going from
			// 1000 to 900 wide then gives X = 100, and Help and Close move 100 to the left.
			WindowWidth = this.Width;
			WindowHeight = this.Height;
		}

		private void 新增ToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			// The context menu items reuse the button handlers, so the menu acts exactly as the
			// buttons do. Load disables the modify and delete items separately.
			this.buttonNew_Click(sender, e);
		}

		private void 修改ToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			this.buttonModify_Click(sender, e);
		}

		private void 删除ToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			this.buttonDelete_Click(sender, e);
		}

		/// <summary>
		/// Every button repeats this pattern of hover, leave and move handlers. Only the tip text
		/// and the offset added in MouseMove differ.
		/// </summary>
		private void buttonNew_MouseHover(object sender, System.EventArgs e)
		{
			// Shown 20 pixels right of and below the last position stored by MouseMove.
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
			// Converted to form X; Y needs no offset because this row of buttons sits at the top.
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
			// Help and Close are moved by Resize, so reading Left on each move keeps the tip
			// beside them after the window changes size.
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
			// The 64 matches the tip's width, pulling it left so it stays on the form.
			MouseX = e.X + buttonClose.Left - 64;
			MouseY = e.Y;
		}

		private void buttonRefreshBorrowReturnList_MouseHover(object sender, System.EventArgs e)
		{
			labelKeyTip.Left = MouseX + 20;
			labelKeyTip.Top = MouseY + 20;
			labelKeyTip.Text = "Alt+R";
			labelKeyTip.Show();
		}

		private void buttonRefreshBorrowReturnList_MouseLeave(object sender, System.EventArgs e)
		{
			labelKeyTip.Hide();
		}

		private void buttonRefreshBorrowReturnList_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			MouseX = e.X + buttonRefreshBorrowReturnList.Left;
			// The refresh button is on the second row, about 32 pixels lower.
			MouseY = e.Y + 32;
		}

		private void buttonClear_MouseHover(object sender, System.EventArgs e)
		{
			labelKeyTip.Left = MouseX + 20;
			// Tips for the find panel's buttons sit 10 pixels below the pointer instead of 20, so
			// they stay close to the panel's bottom row.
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
			// These buttons are inside panelFind, so the panel's offset is added.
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
			// Same offsets as buttonClear, since Clear and Find share the bottom row of the panel.
			MouseX = e.X + buttonFind.Left + panelFind.Left;
			MouseY = e.Y + panelFind.Top + buttonFind.Top;
		}

		private void textBoxMoneyFrom_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// Only Enter triggers the check. Text left invalid without pressing Enter is still
			// caught by WhereDataValid when Find runs.
			if(e.KeyCode == Keys.Return)
			{
				// An empty box is accepted; only non-empty text must pass IsValidNumber.
				if(textBoxMoneyFrom.Text.Trim() != "" && !(ClassData.IsValidNumber(textBoxMoneyFrom.Text.Trim())))
				{
					MessageBox.Show(this, "总金额必须是不大于14位的数字（不含正负号和小数点，小数点后最多支持6位），请重新输入。", "金额无效", MessageBoxButtons.OK, MessageBoxIcon.Information);
					// The bad text is selected and focus kept in the box, so the user can type
					// over it at once.
					this.textBoxMoneyFrom.SelectAll();
					this.textBoxMoneyFrom.Focus();
					e.Handled = true;
				}
			}
			return;
		}

		private void textBoxMoneyTo_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if(e.KeyCode == Keys.Return)
			{
				if(textBoxMoneyTo.Text.Trim() != "" && !(ClassData.IsValidNumber(textBoxMoneyTo.Text.Trim())))
				{
					MessageBox.Show(this, "总金额必须是不大于14位的数字（不含正负号和小数点，小数点后最多支持6位），请重新输入。", "金额无效", MessageBoxButtons.OK, MessageBoxIcon.Information);
					this.textBoxMoneyTo.SelectAll();
					this.textBoxMoneyTo.Focus();
					e.Handled = true;
				}
			}
			return;
		}

		private void textBoxPriceFrom_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if(e.KeyCode == Keys.Return)
			{
				// Same rule as the money boxes, with the price wording in the message.
				if(textBoxPriceFrom.Text.Trim() != "" && !(ClassData.IsValidNumber(textBoxPriceFrom.Text.Trim())))
				{
					MessageBox.Show(this, "单价必须是不大于14位的数字（不含正负号和小数点，小数点后最多支持6位），请重新输入。", "单价无效", MessageBoxButtons.OK, MessageBoxIcon.Information);
					this.textBoxPriceFrom.SelectAll();
					this.textBoxPriceFrom.Focus();
					e.Handled = true;
				}
			}
			return;
		}

		private void textBoxPriceTo_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if(e.KeyCode == Keys.Return)
			{
				if(textBoxPriceTo.Text.Trim() != "" && !(ClassData.IsValidNumber(textBoxPriceTo.Text.Trim())))
				{
					MessageBox.Show(this, "单价必须是不大于14位的数字（不含正负号和小数点，小数点后最多支持6位），请重新输入。", "单价无效", MessageBoxButtons.OK, MessageBoxIcon.Information);
					this.textBoxPriceTo.SelectAll();
					this.textBoxPriceTo.Focus();
					e.Handled = true;
				}
			}
			return;
		}

		private void textBoxAmountFrom_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if(e.KeyCode == Keys.Return)
			{
				// Same rule as the money boxes, with the quantity wording in the message.
				if(textBoxAmountFrom.Text.Trim() != "" && !(ClassData.IsValidNumber(textBoxAmountFrom.Text.Trim())))
				{
					MessageBox.Show(this, "数量必须是不大于14位的数字（不含正负号和小数点，小数点后最多支持6位），请重新输入。", "数量无效", MessageBoxButtons.OK, MessageBoxIcon.Information);
					this.textBoxAmountFrom.SelectAll();
					this.textBoxAmountFrom.Focus();
					e.Handled = true;
				}
			}
			return;
		}

		private void textBoxAmountTo_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if(e.KeyCode == Keys.Return)
			{
				// Focus moves to Find first, so a valid entry lands there; invalid input pulls
				// focus back.
				this.buttonFind.Focus();
				if(textBoxAmountTo.Text.Trim() != "" && !(ClassData.IsValidNumber(textBoxAmountTo.Text.Trim())))
				{
					MessageBox.Show(this, "数量必须是不大于14位的数字（不含正负号和小数点，小数点后最多支持6位），请重新输入。", "数量无效", MessageBoxButtons.OK, MessageBoxIcon.Information);
					this.textBoxAmountTo.SelectAll();
					this.textBoxAmountTo.Focus();
					e.Handled = true;
				}
			}
			return;
		}

		private void buttonNew_Click(object sender, System.EventArgs e)
		{
			//注意：一定要给新增窗体传递默认状态两个参数，否则不能识别是新增还是修改可能导致严重问题
			FormInputMerchandiseBorrowReturn Form = new FormInputMerchandiseBorrowReturn(this, "");				
			Form.ShowDialog(this);
			// Loaded is cleared whatever the dialog returns, so the next find reloads DSAll even
			// if nothing was saved.
			this.Loaded = false;
			this.dataGridViewList.Focus();
		}

		/// <summary>
		/// Copies one bill header from the shared list into DS, before the first row whose ID sorts
		/// after it. For example, adding "B002" to "B001", "B003" puts it at index 1. An ID missing
		/// from the shared list adds nothing.
		/// </summary>
		public void AddDS(string BorrowReturnID)
		{
			string Filter;
			DataRow[] DR;

			Filter = "还出单编号='" + BorrowReturnID + "'";
			DR = FormMain.MerchandiseBorrowReturn.BorrowReturnListDS.Tables[0].Select(Filter);
			// Only DR[0] is copied, so a duplicate ID in the shared list still adds a single row
			// to DS.
			if(DR.Length > 0)
			{
				DataRow DataRowItem = this.DS.Tables[0].NewRow();
				
				// DS was copied from this same shared table, so the column names match. Columns
				// not copied here keep the new row's defaults.
				DataRowItem["用户编号"] = DR[0]["用户编号"];
				DataRowItem["还出单编号"] = DR[0]["还出单编号"];
				DataRowItem["还出日期"] = DR[0]["还出日期"];
				DataRowItem["债务人"] = DR[0]["债务人"];
				DataRowItem["总金额"] = DR[0]["总金额"];
				DataRowItem["经手人"] = DR[0]["经手人"];
				DataRowItem["备注"] = DR[0]["备注"];

				//确定当前新增的数据应该放在当前哪个位置
				int InsertPosition = -1;
				// If DS is in ID order, this scan keeps it in order. If not, the row still lands
				// before the first larger ID found.
				for(int i=0; i<this.DS.Tables[0].Rows.Count; i++)
				{
					string CompareValue = this.DS.Tables[0].Rows[i]["还出单编号"].ToString();
					// CompareTo is culture-sensitive, so the insert position follows culture
					// string order rather than ordinal order.
					if(CompareValue.CompareTo(BorrowReturnID) > 0)
					{
						InsertPosition = i;
						break;
					}
				}

				// -1 means no larger ID was found, so the row goes last. An empty DS also ends up
				// here.
				if(InsertPosition >= 0)
				{
					this.DS.Tables[0].Rows.InsertAt(DataRowItem, InsertPosition);
				}
				else
				{
					this.DS.Tables[0].Rows.Add(DataRowItem);
				}
			}
		}

		/// <summary>
		/// Only the first row matching the old ID is changed, compared trimmed and
		/// case-insensitively. An ID that is not found leaves DS unchanged.
		/// </summary>
		public void UpdateDS(string OldBorrowReturnID, string BorrowReturnID, DateTime BorrowReturnDate, string Vendor, decimal Money, string Staff, string Memo)
		{
			// BorrowReturnID may differ from OldBorrowReturnID, so an edited ID replaces the old
			// one in the same row. The row is not moved, so DS can leave ID order after such an
			// edit.
			for(int i=0; i<this.DS.Tables[0].Rows.Count; i++)
			{
				if(this.DS.Tables[0].Rows[i]["还出单编号"].ToString().Trim().ToUpper() == OldBorrowReturnID.Trim().ToUpper())
				{
					this.DS.Tables[0].Rows[i]["还出单编号"] = BorrowReturnID;
					this.DS.Tables[0].Rows[i]["还出日期"] = BorrowReturnDate;
					this.DS.Tables[0].Rows[i]["债务人"] = Vendor;
					// Money is written as a decimal; the grid's 总金额 column shows it with the C2
					// currency format in zh-CN.
					this.DS.Tables[0].Rows[i]["总金额"] = Money;
					this.DS.Tables[0].Rows[i]["经手人"] = Staff;
					this.DS.Tables[0].Rows[i]["备注"] = Memo;
					break;
				}
			}		
		}


		/// <summary>
		/// Order: load the detail lines, then check warehouses, then the partner. The partner check
		/// runs only if every warehouse passed. The editor opens only when both checks pass.
		/// </summary>
		private void buttonModify_Click(object sender, System.EventArgs e)
		{
			string ErrorMessage = "";
			// CurrentRow is null when the grid has no rows, which leads to the prompt at the end.
			if(this.dataGridViewList.CurrentRow != null)
			{
				//获取当前选择的“还出单编号”
				string BorrowReturnID = dataGridViewList[0, this.dataGridViewList.CurrentCellAddress.Y].Value as string;
				BorrowReturnID = BorrowReturnID.Trim();

				//根据这张还出单的“还出单编号”获取当前dataGridView所对应的数据集 “BorrowReturnListDS” 中相应的 “债务人” 名称，以及存储“还出单编号”的数据集“BorrowReturnListDS”和存储“还出单”的“BorrowReturnDetail”这两个类数组中相应的行数
				int RowNumber = -1;
				string VendorName = "";
				// The same index then picks the entry in BorrowReturnDetail, so row i of the
				// shared list and entry i of that array are treated as the same bill.
				GetRowNumber(BorrowReturnID, ref RowNumber, ref VendorName);
				// GetRowNumber has already shown its message, so this only returns focus to the
				// grid.
				if(RowNumber < 0)
				{
					this.dataGridViewList.Focus();
					return;
				}
			
				//装载单据明细信息
				ClassMerchandiseBorrowReturnDetail BorrowReturnDetailItem = FormMain.MerchandiseBorrowReturn.BorrowReturnDetail[RowNumber] as ClassMerchandiseBorrowReturnDetail;
				// Load fills the detail object's BorrowReturnDetailListDS, which WarehouseExist
				// reads, so it has to run before the checks.
				if(BorrowReturnDetailItem.Load(ref ErrorMessage))
				{									
					//检查这张还出单中涉及的仓库和商品往来单位信息是否已删除
					bool IsValid = true;
					if(!WarehouseExist(BorrowReturnDetailItem, ref ErrorMessage))
					{
						IsValid = false;
					}
					else if(!BargainerExist(VendorName, ref ErrorMessage))
					{
						IsValid = false;
					}
					//装载相关的数据后就可以打开相应的修改窗口
					if(IsValid)
					{
						// A non-empty ID tells the editor this is a modify, not a new bill. A
						// declined restore or a failed check skips this with no further message.
						FormInputMerchandiseBorrowReturn Form = new FormInputMerchandiseBorrowReturn(this, BorrowReturnID);		
						Form.ShowDialog(this);		
						// As with New, the flag is cleared whatever the dialog returns.
						this.Loaded = false;
					}
				}
				else
				{
					// The load's own error text comes first, followed by this line.
					ErrorMessage += "错误代码：0710151910。装载还出单详细列表失败。\n";
					MessageBox.Show(this, ErrorMessage, "装载还出单详细列表失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
				}
			}
			else
				MessageBox.Show(this, "请先选择需要修改的还出单。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
			this.dataGridViewList.Focus();
		}

		/// <summary>
		/// Matches the ID case-insensitively. When it is not found, RowNumber stays -1, VendorName
		/// stays empty, and a message is shown.
		/// </summary>
		private void GetRowNumber(string BorrowReturnID, ref int RowNumber, ref string VendorName)
		{
			bool IsExist = false;
			RowNumber = -1;
			VendorName = "";
			for(int i=0; i<FormMain.MerchandiseBorrowReturn.BorrowReturnListDS.Tables[0].Rows.Count; i++)
			{
				// Neither side is trimmed here; Modify and Delete trim the ID before calling.
				if(BorrowReturnID.ToUpper() == FormMain.MerchandiseBorrowReturn.BorrowReturnListDS.Tables[0].Rows[i]["还出单编号"].ToString().ToUpper())
				{
					RowNumber = i;
					// The partner name is trimmed, so BargainerExist can compare it with its
					// placeholder texts without padding.
					VendorName = FormMain.MerchandiseBorrowReturn.BorrowReturnListDS.Tables[0].Rows[i]["债务人"].ToString().Trim();
					IsExist = true;
					break;
				}
			}
			if(!IsExist)
			{
				// The message shows on every miss, including from CellMouseEnter each time the
				// pointer enters such a row.
				MessageBox.Show(this, "错误代码：0710151830。准备还出单基本信息失败，请将此问题向管理员汇报。", "准备数据失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
		}

		/// <summary>
		/// Checks each distinct warehouse on the bill. The states "仓库" and "店铺" pass. Any other
		/// state asks to restore, and declining or a failed restore stops the loop and returns
		/// false. A failed load or lookup only shows a message and leaves the result true.
		/// </summary>
		private bool WarehouseExist(ClassMerchandiseBorrowReturnDetail BorrowReturnDetailItem, ref string ErrorMessage)
		{
			// Starts true, so a bill with no detail lines, and so no warehouse names, passes.
			bool Result = true;

			//取得所有“仓库”名称所组成的列表
			System.Collections.ArrayList WarehouseNameList = new ArrayList();
			this.GetWarehouseNameList(BorrowReturnDetailItem, ref WarehouseNameList);

			//逐一判定每个“仓库”名称是否是有效的
			for(int i=0; i<WarehouseNameList.Count; i++)
			{
				string WarehouseItem = WarehouseNameList[i].ToString();

				//检查这个“仓库”是否是已经被删除的
				if(FormMain.Warehouse.Load(ref ErrorMessage))
				{
					string WarehouseNameState = FormMain.Warehouse.WarehouseNameState(WarehouseItem, ref ErrorMessage);
					// Any text in ErrorMessage counts as a failed lookup, so it has to be empty
					// when this method is called.
					if(ErrorMessage == "")
					{
						// Only these two states count as live. Any other text, an empty state
						// included, is treated as deleted and leads to the restore question.
						if(WarehouseNameState == "仓库" || WarehouseNameState == "店铺")
						{
							//不加处理继续 for 循环，检查下一个“仓库”
						}
						else
						{
							string Message = "这张还出单中涉及的店铺或仓库 “" + WarehouseItem + "” 已被您删除。\n" + "\n" + "若要修改或删除这张还出单，则系统首先会在店铺或仓库的基本信息管理中自动恢复此店铺或仓库的相关信息。" + "\n" + "\n" + "您是否仍要修改或删除这张还出单并同时恢复店铺或仓库 “" + WarehouseItem  + "” 吗？";
							DialogResult DRR = MessageBox.Show(this, Message, "请确认是否恢复已删除数据", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
							if(DRR == DialogResult.Yes)
							{
								if(FormMain.Warehouse.ActiveWarehouse(WarehouseItem, ref ErrorMessage))
								{
									// Clearing Warehouse.Loaded marks the shared warehouse list as
									// stale after the restore.
									FormMain.Warehouse.Loaded = false;
								}
								else
								{
									MessageBox.Show(this, ErrorMessage, "恢复数据失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
									Result = false;
									// break stops at the first failed restore, so warehouses after
									// it are neither checked nor restored.
									break;
								}
							}
							else
							{
								Result = false;
								break;
							}
						}
					}
					else
					{
						// A lookup error is reported but does not set Result, so the loop goes on
						// to the next warehouse and the bill can still pass.
						MessageBox.Show(this, ErrorMessage, "检查入库信息失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
					}
				}
				else
				{
					MessageBox.Show(this, ErrorMessage, "检查入库信息失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
				}
			}
			return Result;
		}

		/// <summary>
		/// Collects warehouse names case-insensitively, keeping the first spelling seen. For
		/// example, lines with "Main", "MAIN" and "Store" give ["Main", "Store"], so each warehouse
		/// is checked and offered for restore once.
		/// </summary>
		private void GetWarehouseNameList(ClassMerchandiseBorrowReturnDetail BorrowReturnDetailItem, ref ArrayList WarehouseNameList)
		{
			for(int i=0; i<BorrowReturnDetailItem.BorrowReturnDetailListDS.Tables[0].Rows.Count; i++)
			{
				// A DBNull warehouse becomes an empty string through ToString and is then checked
				// like any other name.
				string Warehouse = BorrowReturnDetailItem.BorrowReturnDetailListDS.Tables[0].Rows[i]["仓库"].ToString();
				//检查第 Warehouse 个单元格的值是否已经在 WarehouseNameList 中，如果已经存在则什么也不做，如果没有存在则增加
				bool IsExist = false;
				for(int j=0; j<WarehouseNameList.Count; j++)
				{
					string WarehouseName = WarehouseNameList[j].ToString();
					if(Warehouse.ToUpper() == WarehouseName.ToUpper())
					{
						IsExist = true;
						break;
					}
				}
				if(IsExist == false)
				{
					WarehouseNameList.Add(Warehouse);
				}
			}
		}

		/// <summary>
		/// A blank name or either placeholder text counts as present. A partner passes only when
		/// its state contains "商品往来单位" and does not contain "失效".
		/// </summary>
		private bool BargainerExist(string BargainerName, ref string ErrorMessage)
		{
			bool Result = true;
			if(BargainerName != "" && BargainerName != "- 请选择 -" && BargainerName != "- 请输入或选择 -")
			{
				//检查这个“供货商”是否已经被删除
				if(FormMain.Bargainer.Load("%", "%", "%", "是", ref ErrorMessage))
				{
					string BargainerNameState = FormMain.Bargainer.BargainerNameState(BargainerName, ref ErrorMessage);
					if(ErrorMessage == "")
					{
						// Both tests are substring tests. A state of "商品往来单位" passes, while
						// "商品往来单位失效" or any text without "商品往来单位" leads to the restore question.
						if(BargainerNameState.IndexOf("商品往来单位") > -1 && BargainerNameState.IndexOf("失效") == -1)
						{
						}
						else
						{
							string Message = "该商品还出单涉及的“" + BargainerName + "”已经被删除，如果您仍然坚持修改或删除这张商品还出单，则系统会自动恢复“" + BargainerName + "”的基本信息。\n您现在是否仍想修改或删除这张商品还出单，并同时恢复“" + BargainerName  + "”的基本信息？";
							DialogResult DR = MessageBox.Show(this, Message, "请确认是否恢复已删除数据", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
							if(DR == DialogResult.Yes)
							{
								if(FormMain.Bargainer.ActiveBargainer(BargainerName, ref ErrorMessage))
								{
									// Clearing Bargainer.Loaded marks the shared partner list as
									// stale after the restore.
									FormMain.Bargainer.Loaded = false;
								}
								else
								{
									MessageBox.Show(this, ErrorMessage, "恢复数据失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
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
						// As with warehouses, a lookup error is only reported, and the partner
						// passes.
						MessageBox.Show(this, ErrorMessage, "检查供货商信息失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
					}
				}
				else
				{
					MessageBox.Show(this, ErrorMessage, "检查债权人信息失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
				}
			}
			return Result;
		}


		/// <summary>
		/// Case-insensitive; if the ID is not in the grid, the selection is left alone.
		/// </summary>
		public void SelectRow(string BorrowReturnID)
		{
			// Grid rows follow the grid's current sort, so the match is by cell value, not by DS
			// position.
			for(int i=0; i<dataGridViewList.RowCount; i++)
			{		
				if(BorrowReturnID.ToUpper() == dataGridViewList[0, i].Value.ToString().ToUpper())
				{
					// Setting CurrentCell also selects the whole row under FullRowSelect and
					// scrolls it into view.
					dataGridViewList.CurrentCell = dataGridViewList[0, i];
					break;
				}
			}
		}

		/// <summary>
		/// Runs after a sort to select the bill that was current before it. The match is exact and
		/// case-sensitive.
		/// </summary>
		private void SetListFoucs()
		{
			// Runs from the Sorted event, after the rows are reordered, so i is the bill's new
			// position.
			for(int i=0; i<this.dataGridViewList.RowCount; i++)
			{				
				if(this.dataGridViewList[0, i].Value.ToString() == this.CurrentKeyValue)
				{
					dataGridViewList.CurrentCell = this.dataGridViewList[0, i];
					break;
				}
			}
		}

		/// <summary>
		/// 新增 (item 0) is always hidden from this menu. 修改 and 删除 show only over a row, and the
		/// clicked row becomes current so the menu acts on it.
		/// </summary>
		private void dataGridViewList_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if(e.Button == MouseButtons.Right)
			{
				// HitTest gives a RowIndex of -1 for the column headers and for the empty area
				// below the last row.
				System.Windows.Forms.DataGridView.HitTestInfo MyHitTest = dataGridViewList.HitTest(e.X, e.Y);
				if(MyHitTest.RowIndex>=0)
				{
					contextMenuStrip.Items[1].Visible = true;
					contextMenuStrip.Items[2].Visible = true;
				
					// Only an unselected row moves the current cell; a selected row keeps its
					// current cell.
					if(dataGridViewList.Rows[MyHitTest.RowIndex].Selected != true)
					{
						dataGridViewList.CurrentCell = dataGridViewList[0, MyHitTest.RowIndex];
					}
				}
				else
				{
					contextMenuStrip.Items[1].Visible = false;
					contextMenuStrip.Items[2].Visible = false;
				}

				contextMenuStrip.Items[0].Visible = false;

				return;
			}

			if(e.Button == MouseButtons.Left)
			{
				System.Windows.Forms.DataGridView.HitTestInfo MyHitTest = this.dataGridViewList.HitTest(e.X, e.Y);
				if(MyHitTest.Type == DataGridViewHitTestType.ColumnHeader)
				{
					if(dataGridViewList.CurrentRow != null)
					{
						// Pressing a header happens before the sort, so the current bill ID is
						// saved here and selected again in Sorted.
						this.CurrentKeyValue = dataGridViewList[0, dataGridViewList.CurrentCellAddress.Y].Value as string;
					}
				}
			}
			return;
		}

		/// <summary>
		/// Keys are honoured only while the buttons are enabled, so the modify permission also
		/// covers the keyboard. Enter is handled so the grid does not move down a row.
		/// </summary>
		private void dataGridViewList_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if(e.KeyCode == Keys.Delete)
			{
				if(buttonDelete.Enabled == true)
				{
					buttonDelete_Click(sender, e);
					return;
				}
			}
			else if(e.KeyCode == Keys.Return)
			{
				// Handled is set even without permission, so Enter never moves the grid to the
				// next row.
				e.Handled = true;
				if(buttonModify.Enabled == true)
				{			
					buttonModify_Click(sender, e);
				}
			}
		}

		/// <summary>
		/// The delete is confirmed first. Then deleted warehouses or partners may be restored.
		/// Declining a restore cancels the delete, but restores already made stay.
		/// </summary>
		private void buttonDelete_Click(object sender, System.EventArgs e)
		{		
			if(this.dataGridViewList.CurrentRow != null)
			{
				//获取当前选择的“还出单编号”
				string BorrowReturnID = (dataGridViewList["还出单编号", this.dataGridViewList.CurrentCellAddress.Y].Value as string);
				BorrowReturnID = BorrowReturnID.Trim();
				// The delete is confirmed before any lookup or check, so No ends the handler at
				// once.
				System.Windows.Forms.DialogResult DR = MessageBox.Show(this, "是否删除还出单编号为 “" + BorrowReturnID + "” 的还出单？\n删除还出单时，系统会自动退回和该还出单有关的所有账目。\n删除操作是不可恢复的，请确认是否删除。", "请确认删除", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
				
				if(DR == DialogResult.Yes)
				{
					string ErrorMessage = "";
					
					//获取这张还出单所在的行数和商品往来单位名称
					int RowNumber = -1;
					string VendorName = "";
					GetRowNumber(BorrowReturnID, ref RowNumber, ref VendorName);
					if(RowNumber < 0)
					{
						this.dataGridViewList.Focus();
						return;
					}
			
					//装载单据明细信息
					ClassMerchandiseBorrowReturnDetail BorrowReturnDetailItem = FormMain.MerchandiseBorrowReturn.BorrowReturnDetail[RowNumber] as ClassMerchandiseBorrowReturnDetail;
					// The detail lines are loaded even for a delete, because WarehouseExist reads
					// them.
					if(BorrowReturnDetailItem.Load(ref ErrorMessage))
					{
						//检查这张还出单中涉及的商品往来单位和仓库信息是否已删除
						bool IsValid = true;
						if(!WarehouseExist(BorrowReturnDetailItem, ref ErrorMessage))
						{
							IsValid = false;
						}
						else if(!BargainerExist(VendorName, ref ErrorMessage))
						{
							IsValid = false;
						}
						//删除这张单据
						if(IsValid)
						{
							// Only reached when every check passed. A declined restore ends the
							// delete here without any further message.
							if(DeleteBorrowReturn(BorrowReturnID, ref ErrorMessage))
							{
								// Loaded is cleared only on success; after a failed delete DSAll
								// can still be reused.
								this.Loaded = false;
								this.dataGridViewList.Focus();
							}
							else
							{
								MessageBox.Show(this, ErrorMessage, "删除还出单失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
								this.dataGridViewList.Focus();
							}
						}
					}
					else
					{
						ErrorMessage += "错误代码：0710151920。装载还出单详细列表失败。\n";
						MessageBox.Show(this, ErrorMessage, "装载还出单详细列表失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
					}
				}
			}
			else
				MessageBox.Show(this, "请先选择需要删除的还出单。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
			this.dataGridViewList.Focus();
		}

		/// <summary>
		/// Deletes from the shared store first and from DS only on success. A failure leaves DS
		/// unchanged and returns the store's message in ErrorMessage.
		/// </summary>
		public bool DeleteBorrowReturn(string BorrowReturnID, ref string ErrorMessage)
		{
			bool Result = false;

			//开始等待显示
			ClassLibraryCommon.ClassWaitMessage WaitMessageForm = new ClassWaitMessage("正在删除数据，请稍候......");
			WaitMessageForm.Show();
				
			if(FormMain.MerchandiseBorrowReturn.Delete(BorrowReturnID, ref ErrorMessage))
			{
				//删除显示数据集中的相应记录
				DeleteDS(BorrowReturnID);
				Result = true;

				//选中删除后的当前行
				int AfterDeleteRowNumber = this.dataGridViewList.CurrentCellAddress.Y;
				if(AfterDeleteRowNumber >= 0)
				{
					dataGridViewList.Rows[AfterDeleteRowNumber].Selected = true;
				}
			}

			// Hidden on both paths; the caller shows any failure message after this returns.
			WaitMessageForm.Hide();
			
			return Result;
		}
		
		/// <summary>
		/// Removes only the first match, compared trimmed and case-insensitively.
		/// </summary>
		public void DeleteDS(string BorrowReturnID)
		{
			// Comparing trimmed, upper-cased IDs lets "b001 " match "B001".
			for(int i=0; i<this.DS.Tables[0].Rows.Count; i++)
			{
				if(this.DS.Tables[0].Rows[i]["还出单编号"].ToString().Trim().ToUpper() == BorrowReturnID.Trim().ToUpper())
				{
					// break right after RemoveAt stops the loop before it reads shifted indexes,
					// and removes only one row even if DS holds duplicates.
					this.DS.Tables[0].Rows.RemoveAt(i);
					break;
				}
			}		
		}

		private void buttonHelp_Click(object sender, System.EventArgs e)
		{
			// Shows a fixed notice with no owner window, unlike the other message boxes.
			MessageBox.Show("帮助文档正在制作中，请随时关注浩莲网站。");
		}

		private void buttonClose_Click(object sender, System.EventArgs e)
		{
			// buttonClose is also the form's CancelButton, so Esc runs this handler too.
			this.Close();
		}

		private void buttonRefreshBorrowReturnList_Click(object sender, System.EventArgs e)
		{
			EnableButtons(false);
			ClassLibraryCommon.ClassWaitMessage WaitMessageForm = new ClassWaitMessage("正在装载数据，请稍候......");
			WaitMessageForm.Show();
			
			// Both flags are cleared before the reload: the one on the shared
			// MerchandiseBorrowReturn and this form's own, so the next find also reloads DSAll.
			FormMain.MerchandiseBorrowReturn.Loaded = false;
			this.Loaded = false;
			RefreshBorrowReturnList();
			
			WaitMessageForm.Hide();
			EnableButtons(true);
		}

		/// <summary>
		/// false always disables modify and delete; true re-enables them only with modify
		/// permission.
		/// </summary>
		private void EnableButtons(bool State)
		{
			this.buttonNew.Enabled = State;
			
			if(State == false)
			{
				this.buttonModify.Enabled = State;
				this.buttonDelete.Enabled = State;
			}
			else
			{
				//如果员工的商品基本信息修改权限为真的话，则修改和删除按钮才启用
				if(FormMain.currentStaffModifyPermission)
				{
					this.buttonModify.Enabled = State;
					this.buttonDelete.Enabled = State;
				}
			}

			this.buttonOpenFind.Enabled = State;
			this.buttonRefreshBorrowReturnList.Enabled = State;
			this.buttonHelp.Enabled = State;
			this.buttonClose.Enabled = State;
		
			// The main date pickers are switched with the buttons, so the range cannot change
			// during a load.
			this.dateTimePickerFrom.Enabled = State;
			this.dateTimePickerTo.Enabled = State;
		}

		private void RefreshBorrowReturnList()
		{
			// InvariantCulture's calendar is Gregorian, so AddDays gives the same date under any
			// user culture.
			Calendar DateTimeInfo = CultureInfo.InvariantCulture.Calendar;

			DateTime BorrowReturnDateFrom = this.dateTimePickerFrom.Value; 
			// Time of day is dropped, so bills from midnight of the From day on are included.
			BorrowReturnDateFrom = BorrowReturnDateFrom.Date; 
			
			// The upper bound is midnight after the To day, so bills at any time on that day are
			// included. A To of day 31 gives day 32's 00:00, which falls on the first of the next
			// month.
			DateTime BorrowReturnDateTo = DateTimeInfo.AddDays(this.dateTimePickerTo.Value.Date, 1); 


			string ErrorMessage = "";
			// Load fills BorrowReturnListDS on the shared object, which is copied next. On failure
			// the grid keeps the rows it already shows.
			if(FormMain.MerchandiseBorrowReturn.Load(BorrowReturnDateFrom, BorrowReturnDateTo, ref ErrorMessage))
			{
				// The grid is bound to a copy, so AddDS, UpdateDS, DeleteDS and the find filter
				// change only this form's rows, not the shared list.
				this.DS.Clear();
				// The DataSet is replaced, not refilled, so the binding below has to point the
				// grid at the new object.
				this.DS = FormMain.MerchandiseBorrowReturn.BorrowReturnListDS.Copy();

				// Only the designer columns are shown, bound by DataPropertyName. The 商品往来单位
				// column shows the 债务人 field.
				this.dataGridViewList.AutoGenerateColumns = false;
				this.dataGridViewList.DataSource = this.DS;
				// DataMember names the table inside the DataSet, so the grid binds to Tables[0].
				this.dataGridViewList.DataMember = this.DS.Tables[0].TableName;
			}
			else
			{
				ErrorMessage += "错误代码：0710151740。装载还出单失败。\n";
				MessageBox.Show(this, ErrorMessage, "装载还出单列表失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
		}

		private void buttonOpenFind_Click(object sender, System.EventArgs e)
		{
			// The toggle is driven by the caption text, so both captions here must stay identical
			// to the designer's.
			if(this.buttonOpenFind.Text == "打开查找&F")
			{
				// The combo boxes are filled on the first open only and keep their items after
				// that.
				if(this.FinderBaseInfoLoaded == false)
				{
					ClassLibraryCommon.ClassWaitMessage WaitMessageForm = new ClassWaitMessage("正在装载数据，请稍候......");
					WaitMessageForm.Show();

					LoadFinderBaseInfo();
					this.FinderBaseInfoLoaded = true;

					WaitMessageForm.Hide();
				}

				this.buttonOpenFind.Text = "关闭查找&F";
				panelFind.Show();

				// The grid's left edge is saved, then the grid is shifted right and narrowed by
				// the panel width; closing reverses this exactly.
				this.DX = this.dataGridViewList.Left;
				// With the designer sizes, the panel at X 6 and 171 wide gives a grid Left of 177,
				// and the grid becomes 171 narrower.
				this.dataGridViewList.Left = panelFind.Location.X + panelFind.Size.Width;
				this.dataGridViewList.Width -= panelFind.Size.Width;
				// The panel is aligned with the grid's current top and height, which Resize may
				// have changed since the designer layout.
				panelFind.Top = this.dataGridViewList.Top;
				panelFind.Height = this.dataGridViewList.Height;

				// The find range starts from the main range each time the panel opens, so the last
				// find dates are not kept.
				dateTimePickerFindFrom.Value = dateTimePickerFrom.Value;
				dateTimePickerFindTo.Value = dateTimePickerTo.Value;

				Layoutting = true;
				ClassInterface.ResizeDataGridView(ref this.dataGridViewList);
				Layoutting = false;

				// While the panel is open, the grid shows find results, so the main date range and
				// its refresh are locked.
				this.dateTimePickerFrom.Enabled = false;
				this.dateTimePickerTo.Enabled = false;
				this.buttonRefreshBorrowReturnList.Enabled = false;

				// Relies on LoadFinderBaseInfo having filled the three combo boxes, since clearing
				// selects index 0 in each.
				this.buttonClear_Click(sender, e);

				this.dateTimePickerFindFrom.Focus();
			}
			else
			{
				// Closing the panel leaves the grid showing the last find result; the main list
				// comes back only after a refresh.
				this.buttonOpenFind.Text = "打开查找&F";
				panelFind.Hide();

				// DX restores the exact left edge saved on opening, and the width gets back the
				// panel width taken then.
				this.dataGridViewList.Left = this.DX;
				this.dataGridViewList.Width += panelFind.Size.Width;
				panelFind.Top = this.dataGridViewList.Top;

				Layoutting = true;
				ClassInterface.ResizeDataGridView(ref this.dataGridViewList);
				Layoutting = false;

				this.dateTimePickerFrom.Enabled = true;
				this.dateTimePickerTo.Enabled = true;
				this.buttonRefreshBorrowReturnList.Enabled = true;
			}
		}

		private void LoadFinderBaseInfo()
		{
			// Index 0 is selected right after each fill. The find filter adds no condition for a
			// combo box whose text is empty, "- 请选择 -" or "- 请输入或选择 -".
			this.LoadStaffList();
			this.comboBoxStaff.SelectedIndex = 0;

			this.LoadBargainerList();
			this.comboBoxVendor.SelectedIndex = 0;

			this.LoadWarehouseList();
			this.comboBoxWarehouse.SelectedIndex = 0;
		}

        private void LoadWarehouseList()
        {
			string ErrorMessage = "";
			// The same Warehouse.Load is called by WarehouseExist before each warehouse check.
			if(FormMain.Warehouse.Load(ref ErrorMessage))
			{
				FormMain.Warehouse.FillComboBox(ref comboBoxWarehouse);
			}
			else
			{
				ErrorMessage += "错误代码：0710151900。装载店铺/仓库信息列表失败。\n";
				MessageBox.Show(this, ErrorMessage, "装载店铺/仓库信息列表失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
        }

		private void LoadStaffList()
		{
			string ErrorMessage = "";
			if(FormMain.Staff.Load(ref ErrorMessage))
			{
				// Fills comboBoxStaff; the find filter compares the chosen text exactly with 经手人.
				FormMain.Staff.FillComboBox(ref comboBoxStaff, 1);
			}
			else
			{
				ErrorMessage += "错误代码：0710151901。装载员工信息列表失败。\n";
				MessageBox.Show(this, ErrorMessage, "装载员工信息列表失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
		}

		private void LoadBargainerList()
		{
			string ErrorMessage = "";
			if(FormMain.Bargainer.Load("%", "%", "%", "是", ref ErrorMessage))
			{
				// Fills comboBoxVendor; the find filter matches its text as a substring of 债务人.
				FormMain.Bargainer.FillComboBox(ref comboBoxVendor, 1);
			}
			else
			{
				ErrorMessage += "错误代码：0710151902。装载供货商信息列表失败。\n";
				MessageBox.Show(this, ErrorMessage, "装载供货商信息列表失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
		}

		private void buttonClear_Click(object sender, System.EventArgs e)
		{
			// Resets every find condition except the find dates.
			this.textBoxBillID.Text = "";
			this.textBoxMemoKeyword.Text = "";
			this.comboBoxStaff.SelectedIndex = 0;
			this.comboBoxVendor.SelectedIndex = 0;
			this.comboBoxWarehouse.SelectedIndex = 0;
			this.textBoxAmountFrom.Text = "";
			this.textBoxAmountTo.Text = "";
			// Clearing the name raises TextChanged, so the state becomes "尚未检查".
			// operatingMerchandiseID keeps its old value, but the filter ignores it while the box
			// is empty.
			this.textBoxMerchandiseName.Text = "";
			this.textBoxMoneyFrom.Text = "";
			this.textBoxMoneyTo.Text = "";
			this.textBoxPriceFrom.Text = "";
			this.textBoxPriceTo.Text = "";
		}

		private void buttonFind_Click(object sender, System.EventArgs e)
		{
			// Runs the merchandise name's Enter handling first, so typed text is decoded into
			// operatingMerchandiseID before the filter reads it. Text already marked "有效" is not
			// decoded again.
			this.textBoxMerchandiseName_KeyPress(this.textBoxMerchandiseName, new KeyPressEventArgs((char)13));
			string ErrorMessage = "";
			// The find pickers' full values are used, time of day included, both for the cache
			// check and for the load range.
			DateTime DateFrom = this.dateTimePickerFindFrom.Value; 
			DateTime DateTo = this.dateTimePickerFindTo.Value; 

			// LoadData runs before validation, so a load can take place even when the conditions
			// are then rejected.
			if(LoadData(DateFrom, DateTo, ref ErrorMessage))
			{
				if(WhereDataValid(ref ErrorMessage))
				{
					//根据查询条件过滤DS
					FillDSByFilter();
					
					// An empty result leaves the grid empty after the message.
					if(this.dataGridViewList.RowCount == 0)
					{
						MessageBox.Show(this, "没有找到符合条件的任何信息。", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Information);
					}
				}
				else
				{
					MessageBox.Show(this, ErrorMessage, "指定的条件无效", MessageBoxButtons.OK, MessageBoxIcon.Information);
					// Invalid conditions leave the grid unchanged.
					return;
				}
			}
			else
			{
				ErrorMessage += "错误代码：0710151741。装载还出单详细信息失败。\n";
				MessageBox.Show(this, ErrorMessage, "查找失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
				// On a failed load the grid keeps its previous rows.
				dataGridViewList.Focus();
			}
		}		

		private bool LoadData(DateTime DateFrom, DateTime DateTo, ref string ErrorMessage)
		{
			bool Result = false;
			// Reuses DSAll only for the same From and To values, compared as full DateTime
			// including time of day, and only while Loaded is true. New, modify, delete and refresh
			// clear Loaded so the next find reloads.
			if(this.DataDateFrom == DateFrom && this.DataDateTo == DateTo && this.Loaded)
			{
				Result = true;
			}
			else
			{
				Calendar DateTimeInfo = CultureInfo.InvariantCulture.Calendar;
				DateTime BorrowReturnDateFrom = DateFrom;
				// The upper bound is one day past the To value as picked, time included; neither
				// bound is cut to the date.
				DateTime BorrowReturnDateTo = DateTimeInfo.AddDays(DateTo, 1); 

				ClassLibraryCommon.ClassWaitMessage WaitMessageForm = new ClassWaitMessage("正在查找数据，请稍候......");
				WaitMessageForm.Show();

				// Both calls must succeed. The first also refreshes the shared list that
				// GetRowNumber and the detail array use, so they cover the same range as DSAll.
				// LoadAllData is skipped if the first call fails.
				if(FormMain.MerchandiseBorrowReturn.Load(BorrowReturnDateFrom, BorrowReturnDateTo, ref ErrorMessage) && FormMain.MerchandiseBorrowReturn.LoadAllData(BorrowReturnDateFrom, BorrowReturnDateTo, ref this.DSAll, ref ErrorMessage))
				{
					// The cache keys are stored only after both loads succeed, so a failed load is
					// tried again on the next find.
					this.DataDateFrom = DateFrom;
					this.DataDateTo = DateTo;
					this.Loaded = true;
					Result = true;
				}

				WaitMessageForm.Hide();
			}
			return Result;
		}
		
		/// <summary>
		/// Builds one DataTable.Select expression from the find panel, each condition a clause
		/// ending in " AND ", runs it on DSAll and copies the matches into DS, one row per bill.
		/// </summary>
		private void FillDSByFilter()
		{
			string Filter = "";

			//获取 查找关键字控制条件
			string BorrowReturnID = textBoxBillID.Text.Trim();
			if(BorrowReturnID != "")
			{
				// like '%x%' matches the text anywhere in the ID, so typing "01" finds both
				// "B0012" and "0100".
				Filter = "还出单编号 like '%" + BorrowReturnID + "%' AND ";
			}

			string BargainerName = comboBoxVendor.Text.Trim();
			if(BargainerName != "- 请选择 -" && BargainerName != "- 请输入或选择 -" && BargainerName != "")
			{
				Filter = Filter + "债务人 like '%" + BargainerName + "%' AND ";
			}

			string EmployeeName = comboBoxStaff.Text.Trim();
			if(EmployeeName != "- 请选择 -" && EmployeeName != "- 请输入或选择 -" && EmployeeName != "")
			{
				// The staff name must match exactly, unlike the partner and the memo, which match
				// as substrings.
				Filter = Filter + "经手人='" + EmployeeName + "' AND ";
			}

			string MemoKeyword = textBoxMemoKeyword.Text.Trim();
			if(MemoKeyword != "")
			{
				Filter = Filter + "备注 like '%" + MemoKeyword + "%' AND ";
			}

			string Warehouse = this.comboBoxWarehouse.Text.Trim();
			if(Warehouse != "- 请选择 -" && Warehouse != "- 请输入或选择 -" && Warehouse != "")
			{
				// Warehouse is a column of the detail lines, which is why the search runs on DSAll
				// rather than on the header rows.
				Filter = Filter + "仓库='" + Warehouse  + "' AND ";
			}
			
			string MoneyFrom = this.textBoxMoneyFrom.Text.Trim();
			string MoneyTo = this.textBoxMoneyTo.Text.Trim();
			// A single bound means equality, not a one-sided range. A From of 100 with an empty To
			// gives 总金额=100. When both bounds are given and reversed, they are swapped, so 500 and
			// 100 give 总金额>=100 AND 总金额<=500. Text that fails IsValidNumber adds no clause. Price
			// and quantity below follow the same rules.
			if(MoneyFrom != "" && MoneyTo == "")
			{
				if(ClassData.IsValidNumber(MoneyFrom))
				{
					// decimal.Parse followed by ToString writes the number back in plain decimal
					// form, so "0100" goes into the expression as 100.
					Filter = Filter + "总金额=" + decimal.Parse(MoneyFrom).ToString() + " AND ";
				}
			}
			else if(MoneyFrom == "" && MoneyTo != "")
			{
				if(ClassData.IsValidNumber(MoneyTo))
				{
					Filter = Filter + "总金额=" + decimal.Parse(MoneyTo).ToString() + " AND ";
				}
			}
			else if(MoneyFrom != "" && MoneyTo != "")
			{
				if(ClassData.IsValidNumber(MoneyFrom) && ClassData.IsValidNumber(MoneyTo))
				{
					decimal TempFrom = decimal.Parse(MoneyFrom);
					decimal TempTo = decimal.Parse(MoneyTo);
					decimal TempExchange;
					if(TempFrom > TempTo)
					{
						TempExchange = TempFrom;
						TempFrom = TempTo;
						TempTo = TempExchange;
					}
					Filter = Filter + "总金额>=" + TempFrom.ToString() + " AND 总金额<=" + TempTo.ToString() + " AND ";
				}
			}

			string MerchandiseName = this.textBoxMerchandiseName.Text.Trim();
			if(MerchandiseName != "")
			{
				// The clause matches on the stored ID, not on the typed text; the text only
				// decides whether the clause is added.
				Filter = Filter + "商品内码='" + operatingMerchandiseID + "' AND ";
			}

			string PriceFrom = this.textBoxPriceFrom.Text.Trim();
			string PriceTo = this.textBoxPriceTo.Text.Trim();
			if(PriceFrom != "" && PriceTo == "")
			{
				if(ClassData.IsValidNumber(PriceFrom))
				{
					// 还出单价 and 还出数量 are detail-line columns, so a bill matches when any one of its
					// lines matches.
					Filter = Filter + "还出单价=" + decimal.Parse(PriceFrom).ToString() + " AND ";
				}
			}
			else if(PriceFrom == "" && PriceTo != "")
			{
				if(ClassData.IsValidNumber(PriceTo))
				{
					Filter = Filter + "还出单价=" + decimal.Parse(PriceTo).ToString() + " AND ";
				}
			}
			else if(PriceFrom != "" && PriceTo != "")
			{
				if(ClassData.IsValidNumber(PriceFrom) && ClassData.IsValidNumber(PriceTo))
				{
					decimal TempFrom = decimal.Parse(PriceFrom);
					decimal TempTo = decimal.Parse(PriceTo);
					decimal TempExchange;
					if(TempFrom > TempTo)
					{
						TempExchange = TempFrom;
						TempFrom = TempTo;
						TempTo = TempExchange;
					}
					Filter = Filter + "还出单价>=" + TempFrom.ToString() + " AND 还出单价<=" + TempTo.ToString() + " AND ";
				}
			}

			string AmountFrom = this.textBoxAmountFrom.Text.Trim();
			string AmountTo = this.textBoxAmountTo.Text.Trim();
			if(AmountFrom != "" && AmountTo == "")
			{
				if(ClassData.IsValidNumber(AmountFrom))
				{
					Filter = Filter + "还出数量=" + decimal.Parse(AmountFrom).ToString() + " AND ";
				}
			}
			else if(AmountFrom == "" && AmountTo != "")
			{
				if(ClassData.IsValidNumber(AmountTo))
				{
					Filter = Filter + "还出数量=" + decimal.Parse(AmountTo).ToString() + " AND ";
				}
			}
			else if(AmountFrom != "" && AmountTo != "")
			{
				if(ClassData.IsValidNumber(AmountFrom) && ClassData.IsValidNumber(AmountTo))
				{
					decimal TempFrom = decimal.Parse(AmountFrom);
					decimal TempTo = decimal.Parse(AmountTo);
					decimal TempExchange;
					if(TempFrom > TempTo)
					{
						TempExchange = TempFrom;
						TempFrom = TempTo;
						TempTo = TempExchange;
					}
					Filter = Filter + "还出数量>=" + TempFrom.ToString() + " AND 还出数量<=" + TempTo.ToString() + " AND ";
				}
			}
	
			//去掉最后的多余字符
			if(Filter.Length >0)
			{
				// Every clause ends in " AND " (five characters), so the last one is cut off. For
				// example, "经手人='x' AND 备注 like '%y%' AND " becomes "经手人='x' AND 备注 like '%y%'".
				// With no conditions the filter stays empty and Select returns every row.
				Filter = Filter.Substring(0, Filter.Length - 5);
			}

			//进行查询筛选
			DataRow[] DR = this.DSAll.Tables[0].Select(Filter);

			//显示查询结果
			this.DS.Clear();
			// DR keeps DSAll's row order; the first matching line of each bill is imported, and
			// later lines of the same bill are skipped by ExistInDS.
			for(int i=0; i<DR.Length; i++)
			{
				//判定当前行的“还出单编号”是否已经在 DS.Tables[0] 存在了，如果这样则跳过，如果不存在则导入
				string ID = DR[i]["还出单编号"].ToString();
				if(!ExistInDS(ID, this.DS))
				{
					this.DS.Tables[0].ImportRow(DR[i]);
				}
			}
		}

		/// <summary>
		/// Returns true when the ID already has a row in the given DataSet's first table. The
		/// parameter hides the DS field, so the caller decides which set is searched.
		/// </summary>
		private bool ExistInDS(string BorrowReturnID, DataSet DS)
		{
			bool Result = false;

			for(int i=0; i<DS.Tables[0].Rows.Count; i++)
			{
				string TempBorrowingReturnID = DS.Tables[0].Rows[i]["还出单编号"].ToString();
				// The comparison is exact and case-sensitive, unlike the trimmed, case-insensitive
				// matching in UpdateDS and DeleteDS.
				if(BorrowReturnID == TempBorrowingReturnID)
				{
					Result = true;
					break;
				}
			}
			return Result;
		}

		/// <summary>
		/// Gathers every problem into one message instead of stopping at the first. The result
		/// depends only on whether ErrorMessage ends up non-empty.
		/// </summary>
		private bool WhereDataValid(ref string ErrorMessage)
		{
			bool Result = true;
			// Cleared first so text left by the caller cannot fail the check.
			ErrorMessage = "";
						
			//先检查字符串长度（汉字两个字符）and没有转换会导致SQL语句异常或者SQL注入的字符
			ClassLibraryCommon.ClassData.CheckStringLength(this.textBoxBillID.Text.Trim(), 20, "还出单编号", ref ErrorMessage);
			ClassLibraryCommon.ClassData.CheckStringLength(this.comboBoxVendor.Text.Trim(), 100, "商品往来单位", ref ErrorMessage);
			ClassLibraryCommon.ClassData.CheckStringLength(this.comboBoxStaff.Text.Trim(), 20, "经手人", ref ErrorMessage);
			ClassLibraryCommon.ClassData.CheckStringLength(this.textBoxMemoKeyword.Text.Trim(), 200, "备注", ref ErrorMessage);

			// Empty boxes pass; only non-empty text is tested, which matches the filter treating
			// an empty box as no condition.
			if(this.textBoxMoneyFrom.Text.Trim() != "" && !ClassData.IsValidNumber(this.textBoxMoneyFrom.Text.Trim()))
			{
				ErrorMessage += "总金额范围的最小范围必须为不大于14位的数字（不含正负号和小数点，小数点后最多支持6位）。\n";
			}

			if(this.textBoxMoneyTo.Text.Trim() != "" && !ClassData.IsValidNumber(this.textBoxMoneyTo.Text.Trim()))
			{
				ErrorMessage += "总金额范围的最大范围必须为不大于14位的数字（不含正负号和小数点，小数点后最多支持6位）。\n";
			}

			//先检查字符串长度（汉字两个字符）and没有转换会导致SQL语句异常或者SQL注入的字符
			ClassLibraryCommon.ClassData.CheckStringLength(this.textBoxMerchandiseName.Text.Trim(), 200, "商品", ref ErrorMessage);

			if(this.textBoxPriceFrom.Text.Trim() != "" && !ClassData.IsValidNumber(this.textBoxPriceFrom.Text.Trim()))
			{
				ErrorMessage += "还出单价范围的最小范围必须为不大于14位的数字（不含正负号和小数点，小数点后最多支持6位）。\n";
			}

			if(this.textBoxPriceTo.Text.Trim() != "" && !ClassData.IsValidNumber(this.textBoxPriceTo.Text.Trim()))
			{
				ErrorMessage += "还出单价范围的最大范围必须为不大于14位的数字（不含正负号和小数点，小数点后最多支持6位）。\n";
			}
			
			if(this.textBoxAmountFrom.Text.Trim() != "" && !ClassData.IsValidNumber(this.textBoxAmountFrom.Text.Trim()))
			{
				ErrorMessage += "还出数量范围的最小范围必须为不大于14位的数字（不含正负号和小数点，小数点后最多支持6位）。\n";
			}

			if(this.textBoxAmountTo.Text.Trim() != "" && !ClassData.IsValidNumber(this.textBoxAmountTo.Text.Trim()))
			{
				ErrorMessage += "还出数量范围的最大范围必须为不大于14位的数字（不含正负号和小数点，小数点后最多支持6位）。\n";
			}


			if(ErrorMessage != "")
			{
				// The heading is added once, in front of all collected lines.
				ErrorMessage = "请检查以下项目：\n" + ErrorMessage;
				Result = false;
			}
			return Result;
		}

		/// <summary>
		/// KeyPreview routes every key here first. Alt+Enter runs Find from any control; a plain
		/// Enter becomes Tab.
		/// </summary>
		private void FormMerchandiseBorrowReturn_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if(e.KeyCode == Keys.Return)
			{
				if(e.Alt)
				{
					this.buttonFind_Click(sender, e);
					e.Handled = true;
				}
				else
				{
					// SendKeys queues the Tab, so focus moves after this handler. Enter is not
					// marked handled, so the focused control still receives it, which is how the
					// grid and the merchandise box react to Enter.
					SendKeys.Send("{TAB}");
				}
			}
		}

		private void dataGridViewList_CellDoubleClick(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
		{
			// Header double-clicks give a RowIndex of -1 and are ignored; without modify
			// permission the double click does nothing.
			if(e.RowIndex >= 0)
			{
				if(buttonModify.Enabled == true)
				{
					this.buttonModify_Click(sender, e);
				}
			}
		}

		/// <summary>
		/// The detail lines are reloaded on entering each cell, not once per row. A bill with no
		/// lines gives empty text and the tip is hidden.
		/// </summary>
		private void dataGridViewList_CellMouseEnter(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
		{
			if(e.RowIndex >= 0)
			{
				string ErrorMessage = "";

				//获取当前选择的“还出单编号”
				string BorrowReturnID = dataGridViewList[0, e.RowIndex].Value as string;
				
				//方式：首先找到当前单据所在的行数，然后显示
				int RowNumber = -1;
				string VendorName = "";
				GetRowNumber(BorrowReturnID, ref RowNumber, ref VendorName);
			
				if(RowNumber >= 0)
				{
					ClassMerchandiseBorrowReturnDetail BorrowReturnDetailItem = FormMain.MerchandiseBorrowReturn.BorrowReturnDetail[RowNumber] as ClassMerchandiseBorrowReturnDetail;
					if(BorrowReturnDetailItem.Load(ref ErrorMessage))
					{									
						// On a failed load the label keeps its previous text, which the test below
						// then shows or hides.
						this.labelDetailTip.Text = this.CreatDetailTip(BorrowReturnDetailItem);
					}
					else
					{
						ErrorMessage += "错误代码：0710152140。装载还出单详细列表失败。\n";
						MessageBox.Show(this, ErrorMessage, "装载还出单详细列表失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
					}
					
					if(this.labelDetailTip.Text != "")
					{
						this.labelDetailTip.Show();
					}
					else
					{
						this.labelDetailTip.Hide();
					}
				}
			}
		}

		private void dataGridViewList_CellMouseLeave(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
		{
			// Leaving any cell hides the tip; entering the next cell reloads the lines and shows
			// it again.
			this.labelDetailTip.Hide();
		}

		private void dataGridViewList_Sorted(object sender, System.EventArgs e)
		{
			this.SetListFoucs();
		}

		private void dataGridViewList_ColumnWidthChanged(object sender, System.Windows.Forms.DataGridViewColumnEventArgs e)
		{
			// A width change made by the user resizes the grid's columns; one made inside a resize
			// sees Layoutting true and stops there.
			if(Layoutting == false)
			{
				Layoutting = true;
				ClassInterface.ResizeDataGridView(ref this.dataGridViewList);
				Layoutting = false;
			}
		}

		/// <summary>
		/// Tip coordinates are form coordinates, so the panel width is added while the grid sits
		/// beside it. Within 20 pixels of the grid bottom, the tip moves above the cursor.
		/// </summary>
		private void dataGridViewList_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			int PanelWidth = 0;
			if(panelFind.Visible)
			{
				PanelWidth = panelFind.Width;
			}
			
			// With the panel open at width 171 and the pointer at X 100 in the grid, the tip's
			// Left is 100 + 171 + 20 = 291.
			this.labelDetailTip.Left = e.X + PanelWidth + 20;
			if(e.Y > (this.dataGridViewList.Height - 20))
			{
				// With the grid 435 high at Top 65, a pointer at Y 420 is past 415, so the tip's
				// Top is 420 + 65 - 40 = 445.
				this.labelDetailTip.Top = e.Y + dataGridViewList.Top - 40;		
			}
			else
			{
				this.labelDetailTip.Top = e.Y + dataGridViewList.Top + 20;		
			}
		}

		/// <summary>
		/// One line per detail row: "seq - name / unit / price / qty / money / warehouse / borrow
		/// bill / borrow seq".
		/// </summary>
		private string CreatDetailTip(ClassMerchandiseBorrowReturnDetail BorrowReturnDetailItem)
		{
			string ReturnValue = "";

			for(int i=0; i<BorrowReturnDetailItem.BorrowReturnDetailListDS.Tables[0].Rows.Count; i++)
			{
				string RowNumber = BorrowReturnDetailItem.BorrowReturnDetailListDS.Tables[0].Rows[i]["单内序号"].ToString();
				string MerchandiseName = BorrowReturnDetailItem.BorrowReturnDetailListDS.Tables[0].Rows[i]["商品名称"].ToString();
				string MerchandiseUnit = BorrowReturnDetailItem.BorrowReturnDetailListDS.Tables[0].Rows[i]["计量单位"].ToString();
				decimal Price = decimal.Parse(BorrowReturnDetailItem.BorrowReturnDetailListDS.Tables[0].Rows[i]["还出单价"].ToString());
				// At least 2 and at most 6 decimals with grouping: 1234.5 gives "1,234.50", and
				// 0.125 gives "0.125".
				string PriceText = Price.ToString("#,##0.00####");
				// Quantity goes through float and its default ToString, so 2.500 is shown as 2.5.
				float Amount = float.Parse(BorrowReturnDetailItem.BorrowReturnDetailListDS.Tables[0].Rows[i]["还出数量"].ToString());
				string AmountText = Amount.ToString();
				decimal BorrowReturnMoney = decimal.Parse(BorrowReturnDetailItem.BorrowReturnDetailListDS.Tables[0].Rows[i]["金额"].ToString());
				string BorrowReturnMoneyText = BorrowReturnMoney.ToString("#,##0.00####");
				string Warehouse = BorrowReturnDetailItem.BorrowReturnDetailListDS.Tables[0].Rows[i]["仓库"].ToString();
				string BorrowingBillID = BorrowReturnDetailItem.BorrowReturnDetailListDS.Tables[0].Rows[i]["借入单编号"].ToString();
				string BorrowingBillRowNumber = BorrowReturnDetailItem.BorrowReturnDetailListDS.Tables[0].Rows[i]["借入单单内序号"].ToString();
				
				// A finished line reads like "1 - name / unit / 1,234.50 / 2.5 / 3,086.25 /
				// warehouse / bill / 3", and every line ends with a newline.
				ReturnValue = ReturnValue + RowNumber + " - ";
				ReturnValue = ReturnValue + MerchandiseName + " / ";
				ReturnValue = ReturnValue + MerchandiseUnit + " / ";
				ReturnValue = ReturnValue + PriceText + " / ";
				ReturnValue = ReturnValue + AmountText + " / ";
				ReturnValue = ReturnValue + BorrowReturnMoneyText + " / ";
				ReturnValue = ReturnValue + Warehouse + " / ";
				ReturnValue = ReturnValue + BorrowingBillID + " / ";
				ReturnValue = ReturnValue + BorrowingBillRowNumber + "\n";

			}

			// A bill with no lines gives an empty string, which makes CellMouseEnter hide the tip.
			return ReturnValue;
		}

		/// <summary>
		/// Same guard as ColumnWidthChanged, so column changes made by the resize do not recurse.
		/// </summary>
		private void dataGridViewList_Resize(object sender, System.EventArgs e)
		{
			this.Layoutting = true;
			ClassInterface.ResizeDataGridView(ref this.dataGridViewList);
			this.Layoutting = false;
		}

		/// <summary>
		/// Any edit makes the shown name unchecked, so the next Enter decodes it again.
		/// operatingMerchandiseID keeps its last value until a decode or the picker replaces it,
		/// and the find filter uses that ID whenever the box is not empty.
		/// </summary>
		private void textBoxMerchandiseName_TextChanged(object sender, System.EventArgs e)
		{
			this.merchandiseNameState = "尚未检查";
		}

		private void buttonSelectMerchandise_Click(object sender, System.EventArgs e)
		{
			string ErrorMessage = "";

			// The ID is taken even when the pick fails and "" comes back, so a failed pick clears
			// operatingMerchandiseID.
			this.operatingMerchandiseID = ChooseMerchandiseInTree(DefaultCategory, ref ErrorMessage);

			if(ErrorMessage == "")
			{
				//找到现在所选定的商品分类（用于下一次进入）
				this.DefaultCategory = FormMain.MerchandiseInfo.GetMerchandiseCategoryCode(this.operatingMerchandiseID);
				// Assigning Text raises TextChanged, which resets the state to "尚未检查", so the
				// state must be set to "有效" after the text, not before.
				this.textBoxMerchandiseName.Text = FormMain.MerchandiseInfo.GetMerchandiseShowName(this.operatingMerchandiseID);
				this.merchandiseNameState = "有效";
			}
			else
			{
				MessageBox.Show(this, ErrorMessage, "选择商品失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
				// The box text is left as it was, but with the state "无效" the next Enter decodes
				// it again.
				this.merchandiseNameState = "无效";
			}
		}

		/// <summary>
		/// The picked ID is read from FormMain.ChoosedMerchandiseID after the dialog closes.
		/// </summary>
		private string ChooseMerchandiseInTree(string DefaultCategoryName, ref string ErrorMessage)
		{
			string ReturnValue = "";
			// The merchandise list is loaded first so the tree has data. On failure no dialog
			// opens, "" is returned and the message is in ErrorMessage.
			if(FormMain.MerchandiseInfo.MerchandiseListLoad("是", ref ErrorMessage))
			{
				FormChooseMerchandiseInTree Form = new FormChooseMerchandiseInTree(DefaultCategoryName, "");				
				Form.ShowDialog(this);
				//通过调用窗体 Form 的构造函数，明确了在物体分类树中检索时的默认初始条件，这样计算机除自动定位到当前已经选中的商品（焦点在商品）外，还会定位到相应的物体分类上（焦点在物体分类）
					
				ReturnValue = FormMain.ChoosedMerchandiseID;
				
				// A form shown with ShowDialog is not disposed when it closes, so it is disposed
				// here after its result is read.
				Form.Dispose();
			}
			else
			{
				ErrorMessage = ErrorMessage + "错误代码：0710290954。装载商品基本信息列表失败。\n";
			}
			return ReturnValue;
		}

		private void textBoxMerchandiseName_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			if(e.KeyChar == 13)
			{
				// 13 is Enter. The box is multiline, so without Handled the key would also insert
				// a line break into the name.
				e.Handled=true;
				string ErrorMessage = "";

				//获取商品名称
				string MerchandiseName = textBoxMerchandiseName.Text.Trim();

				//作一次有效性检查
				if(MerchandiseName  != "" && this.merchandiseNameState != "有效")
				{
					// Text over the 200 limit is rejected before any lookup, with the message
					// CheckStringLength produced.
					if(ClassLibraryCommon.ClassData.CheckStringLength(MerchandiseName, 200, "商品", ref ErrorMessage))
					{
						//首先确定商品信息列表加载完毕
						if(FormMain.MerchandiseInfo.MerchandiseListLoad("是", ref ErrorMessage))
						{
							// The row made by NewRow is replaced by the decode result on the next
							// line, so only that result or null is used.
							DataRow DataRowItem = FormMain.MerchandiseInfo.MerchandiseListDS.Tables[0].NewRow();
										
							DataRowItem = FormMain.MerchandiseInfo.MerchandiseListDecode(MerchandiseName, false);

							// null means no product matched the typed name or code.
							if(DataRowItem != null)
							{
								//首先保存 计算机标识
								this.operatingMerchandiseID = DataRowItem["商品内码"].ToString();
								// This must come after the Text assignment, because TextChanged
								// has just reset the state; in the other order the name would be
								// decoded again on every Enter.
								textBoxMerchandiseName.Text = FormMain.MerchandiseInfo.GetMerchandiseShowName(this.operatingMerchandiseID);
								this.merchandiseNameState = "有效";
							}
							else
							{
								MessageBox.Show(this, "无此商品，请核对后重新输入。", "商品名称或编码无效", MessageBoxButtons.OK, MessageBoxIcon.Information);
								// The ID is cleared on every failure, so a find with this text
								// still adds a 商品内码 clause, compared against an empty ID.
								this.operatingMerchandiseID = "";
								this.merchandiseNameState = "无效";

								this.textBoxMerchandiseName.SelectAll();
								this.textBoxMerchandiseName.Focus();
							}
						}
						else
						{
							ErrorMessage += "错误代码：0504090900。装载商品基本信息列表失败。\n";
							MessageBox.Show(this, ErrorMessage, "装载商品基本信息列表失败", MessageBoxButtons.OK, MessageBoxIcon.Information);

							this.operatingMerchandiseID = "";
							this.merchandiseNameState = "无效";

							this.textBoxMerchandiseName.SelectAll();
							this.textBoxMerchandiseName.Focus();
						}
					}
					else
					{
						MessageBox.Show(this, ErrorMessage, "装载商品基本信息列表失败", MessageBoxButtons.OK, MessageBoxIcon.Information);

						this.operatingMerchandiseID = "";
						this.merchandiseNameState = "无效";

						this.textBoxMerchandiseName.SelectAll();
						this.textBoxMerchandiseName.Focus();
					}
				}
			}
		}

		private void comboBoxVendor_SelectedIndexChanged(object sender, System.EventArgs e)
		{
		}

		private void dateTimePickerTo_ValueChanged(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// Skipped when focus goes to Clear or Close, so the user can leave with bad text. Empty or
		/// placeholder text falls back to index 0. Typed text not in the list is decoded and
		/// replaced by the partner's name, and "POS零售客户" is shown as " 一般往来单位".
		/// </summary>
		private void comboBoxVendor_Leave(object sender, System.EventArgs e)
		{
			//当按清除条件或关闭按钮时不进行操作
			if(!(this.ActiveControl == this.buttonClear || this.ActiveControl == this.buttonClose))
			{
				// Only the empty text and "- 请输入或选择 -" fall back to index 0; "- 请选择 -" is not
				// tested here.
				if(this.comboBoxVendor.Text == "" || this.comboBoxVendor.Text == "- 请输入或选择 -")
				{
					this.comboBoxVendor.SelectedIndex = 0;
				}				
				
				string BargainerName = this.comboBoxVendor.Text.Trim();

				// A SelectedIndex below 0 means no list item is selected, so the typed text is
				// decoded.
				if(this.comboBoxVendor.SelectedIndex < 0)
				{
					string ErrorMessage = "";
					if(ClassData.CheckStringLength(BargainerName, 200, "供货商", ref ErrorMessage))
					{
						DataRow DataRowItem = FormMain.Bargainer.BargainerListDS.Tables[0].NewRow();
										
						DataRowItem = FormMain.Bargainer.Decode(BargainerName);

						if(DataRowItem != null)
						{
							String NewBargainerName = DataRowItem["往来单位名称"].ToString();
							if(NewBargainerName.Trim() == "POS零售客户")
							{
								NewBargainerName = " 一般往来单位";
							}
							// The typed text is replaced by the partner's stored name, which the
							// find filter then matches as a substring of 债务人.
							this.comboBoxVendor.Text = NewBargainerName;
						}
						else
						{
							MessageBox.Show(this, "您输入的供货商名称或编码无效，请您重新选择或输入。", "供货商名称或编码无效", MessageBoxButtons.OK, MessageBoxIcon.Information);
							this.comboBoxVendor.SelectAll();
							// Focus is pulled back, so an unknown name can be left only by moving
							// to Clear or Close.
							this.comboBoxVendor.Focus();
						}
					}
					else
					{
						MessageBox.Show(this, ErrorMessage, "供货商无效", MessageBoxButtons.OK, MessageBoxIcon.Information);
						this.comboBoxVendor.SelectAll();
						this.comboBoxVendor.Focus();
					}
				}
			}
		}

		#region Windows 窗体设计器生成的代码
		/// <summary>
		/// Designer layout and event wiring. Its sizes are the base for the runtime shifts: the
		/// grid at X 6 and Y 65, 763 by 435, and the find panel at the same place, 171 wide and
		/// hidden. The grid's columns are bound by DataPropertyName, with 商品往来单位 showing 债务人, and
		/// both tip labels start hidden until a handler shows them.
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
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormMerchandiseBorrowReturn));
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
			this.buttonRefreshBorrowReturnList = new System.Windows.Forms.Button();
			this.dataGridViewList = new System.Windows.Forms.DataGridView();
			this.还出单编号 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.还出日期 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.商品往来单位 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.总金额 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.经手人 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.备注 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.contextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.新增ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.修改ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.删除ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.panelFind = new System.Windows.Forms.Panel();
			this.buttonClear = new System.Windows.Forms.Button();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.comboBoxWarehouse = new System.Windows.Forms.ComboBox();
			this.label7 = new System.Windows.Forms.Label();
			this.textBoxAmountTo = new System.Windows.Forms.TextBox();
			this.label15 = new System.Windows.Forms.Label();
			this.label16 = new System.Windows.Forms.Label();
			this.textBoxAmountFrom = new System.Windows.Forms.TextBox();
			this.label14 = new System.Windows.Forms.Label();
			this.textBoxPriceTo = new System.Windows.Forms.TextBox();
			this.label5 = new System.Windows.Forms.Label();
			this.label13 = new System.Windows.Forms.Label();
			this.textBoxPriceFrom = new System.Windows.Forms.TextBox();
			this.label4 = new System.Windows.Forms.Label();
			this.buttonSelectMerchandise = new System.Windows.Forms.Button();
			this.textBoxMerchandiseName = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.textBoxMemoKeyword = new System.Windows.Forms.TextBox();
			this.label17 = new System.Windows.Forms.Label();
			this.textBoxBillID = new System.Windows.Forms.TextBox();
			this.label25 = new System.Windows.Forms.Label();
			this.label22 = new System.Windows.Forms.Label();
			this.label21 = new System.Windows.Forms.Label();
			this.dateTimePickerFindTo = new System.Windows.Forms.DateTimePicker();
			this.dateTimePickerFindFrom = new System.Windows.Forms.DateTimePicker();
			this.label20 = new System.Windows.Forms.Label();
			this.textBoxMoneyTo = new System.Windows.Forms.TextBox();
			this.label10 = new System.Windows.Forms.Label();
			this.label11 = new System.Windows.Forms.Label();
			this.textBoxMoneyFrom = new System.Windows.Forms.TextBox();
			this.label9 = new System.Windows.Forms.Label();
			this.comboBoxStaff = new System.Windows.Forms.ComboBox();
			this.label8 = new System.Windows.Forms.Label();
			this.comboBoxVendor = new System.Windows.Forms.ComboBox();
			this.label6 = new System.Windows.Forms.Label();
			this.label12 = new System.Windows.Forms.Label();
			this.buttonFind = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.dataGridViewList)).BeginInit();
			this.contextMenuStrip.SuspendLayout();
			this.panelFind.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// labelKeyTip
			// 
			this.labelKeyTip.BackColor = System.Drawing.SystemColors.Info;
			this.labelKeyTip.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.labelKeyTip.Location = new System.Drawing.Point(522, 7);
			this.labelKeyTip.Name = "labelKeyTip";
			this.labelKeyTip.Size = new System.Drawing.Size(64, 16);
			this.labelKeyTip.TabIndex = 49;
			this.labelKeyTip.Text = "Ctrl+Z";
			this.labelKeyTip.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.labelKeyTip.Visible = false;
			// 
			// labelDetailTip
			// 
			this.labelDetailTip.AutoSize = true;
			this.labelDetailTip.BackColor = System.Drawing.SystemColors.Info;
			this.labelDetailTip.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.labelDetailTip.Location = new System.Drawing.Point(522, 33);
			this.labelDetailTip.Name = "labelDetailTip";
			this.labelDetailTip.Size = new System.Drawing.Size(91, 14);
			this.labelDetailTip.TabIndex = 50;
			this.labelDetailTip.Text = "进货单详细信息";
			this.labelDetailTip.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.labelDetailTip.Visible = false;
			// 
			// buttonOpenFind
			// 
			this.buttonOpenFind.Location = new System.Drawing.Point(190, 7);
			this.buttonOpenFind.Name = "buttonOpenFind";
			this.buttonOpenFind.Size = new System.Drawing.Size(88, 23);
			this.buttonOpenFind.TabIndex = 5;
			this.buttonOpenFind.Text = "打开查找&F";
			this.buttonOpenFind.Click += new System.EventHandler(this.buttonOpenFind_Click);
			this.buttonOpenFind.MouseHover += new System.EventHandler(this.buttonOpenFind_MouseHover);
			this.buttonOpenFind.MouseLeave += new System.EventHandler(this.buttonOpenFind_MouseLeave);
			this.buttonOpenFind.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonOpenFind_MouseMove);
			// 
			// buttonHelp
			// 
			this.buttonHelp.BackColor = System.Drawing.SystemColors.Control;
			this.buttonHelp.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonHelp.Location = new System.Drawing.Point(592, 7);
			this.buttonHelp.Name = "buttonHelp";
			this.buttonHelp.Size = new System.Drawing.Size(88, 23);
			this.buttonHelp.TabIndex = 9;
			this.buttonHelp.Text = "帮助&H";
			this.buttonHelp.UseVisualStyleBackColor = false;
			this.buttonHelp.Click += new System.EventHandler(this.buttonHelp_Click);
			this.buttonHelp.MouseHover += new System.EventHandler(this.buttonHelp_MouseHover);
			this.buttonHelp.MouseLeave += new System.EventHandler(this.buttonHelp_MouseLeave);
			this.buttonHelp.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonHelp_MouseMove);
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(148, 36);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(23, 23);
			this.label2.TabIndex = 48;
			this.label2.Text = "到";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// dateTimePickerTo
			// 
			this.dateTimePickerTo.Location = new System.Drawing.Point(177, 37);
			this.dateTimePickerTo.Name = "dateTimePickerTo";
			this.dateTimePickerTo.Size = new System.Drawing.Size(110, 21);
			this.dateTimePickerTo.TabIndex = 13;
			this.dateTimePickerTo.ValueChanged += new System.EventHandler(this.dateTimePickerTo_ValueChanged);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(3, 36);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(23, 23);
			this.label1.TabIndex = 47;
			this.label1.Text = "从";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// dateTimePickerFrom
			// 
			this.dateTimePickerFrom.Location = new System.Drawing.Point(32, 37);
			this.dateTimePickerFrom.Name = "dateTimePickerFrom";
			this.dateTimePickerFrom.Size = new System.Drawing.Size(110, 21);
			this.dateTimePickerFrom.TabIndex = 12;
			// 
			// buttonClose
			// 
			this.buttonClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonClose.Location = new System.Drawing.Point(686, 7);
			this.buttonClose.Name = "buttonClose";
			this.buttonClose.Size = new System.Drawing.Size(88, 23);
			this.buttonClose.TabIndex = 10;
			this.buttonClose.Text = "关闭&Q";
			this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
			this.buttonClose.MouseHover += new System.EventHandler(this.buttonClose_MouseHover);
			this.buttonClose.MouseLeave += new System.EventHandler(this.buttonClose_MouseLeave);
			this.buttonClose.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonClose_MouseMove);
			// 
			// buttonDelete
			// 
			this.buttonDelete.Location = new System.Drawing.Point(98, 7);
			this.buttonDelete.Name = "buttonDelete";
			this.buttonDelete.Size = new System.Drawing.Size(88, 23);
			this.buttonDelete.TabIndex = 4;
			this.buttonDelete.Text = "删除&D";
			this.buttonDelete.Click += new System.EventHandler(this.buttonDelete_Click);
			this.buttonDelete.MouseHover += new System.EventHandler(this.buttonDelete_MouseHover);
			this.buttonDelete.MouseLeave += new System.EventHandler(this.buttonDelete_MouseLeave);
			this.buttonDelete.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonDelete_MouseMove);
			// 
			// buttonModify
			// 
			this.buttonModify.Location = new System.Drawing.Point(6, 7);
			this.buttonModify.Name = "buttonModify";
			this.buttonModify.Size = new System.Drawing.Size(88, 23);
			this.buttonModify.TabIndex = 3;
			this.buttonModify.Text = "修改&M";
			this.buttonModify.Click += new System.EventHandler(this.buttonModify_Click);
			this.buttonModify.MouseHover += new System.EventHandler(this.buttonModify_MouseHover);
			this.buttonModify.MouseLeave += new System.EventHandler(this.buttonModify_MouseLeave);
			this.buttonModify.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonModify_MouseMove);
			// 
			// buttonNew
			// 
			this.buttonNew.Location = new System.Drawing.Point(404, 7);
			this.buttonNew.Name = "buttonNew";
			this.buttonNew.Size = new System.Drawing.Size(88, 23);
			this.buttonNew.TabIndex = 2;
			this.buttonNew.Text = "新增&N";
			this.buttonNew.Visible = false;
			this.buttonNew.Click += new System.EventHandler(this.buttonNew_Click);
			this.buttonNew.MouseHover += new System.EventHandler(this.buttonNew_MouseHover);
			this.buttonNew.MouseLeave += new System.EventHandler(this.buttonNew_MouseLeave);
			this.buttonNew.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonNew_MouseMove);
			// 
			// buttonRefreshBorrowReturnList
			// 
			this.buttonRefreshBorrowReturnList.Location = new System.Drawing.Point(298, 36);
			this.buttonRefreshBorrowReturnList.Name = "buttonRefreshBorrowReturnList";
			this.buttonRefreshBorrowReturnList.Size = new System.Drawing.Size(194, 23);
			this.buttonRefreshBorrowReturnList.TabIndex = 15;
			this.buttonRefreshBorrowReturnList.Text = "按照此日期范围刷新还出单列表&R";
			this.buttonRefreshBorrowReturnList.Click += new System.EventHandler(this.buttonRefreshBorrowReturnList_Click);
			this.buttonRefreshBorrowReturnList.MouseHover += new System.EventHandler(this.buttonRefreshBorrowReturnList_MouseHover);
			this.buttonRefreshBorrowReturnList.MouseLeave += new System.EventHandler(this.buttonRefreshBorrowReturnList_MouseLeave);
			this.buttonRefreshBorrowReturnList.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonRefreshBorrowReturnList_MouseMove);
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
            this.还出单编号,
            this.还出日期,
            this.商品往来单位,
            this.总金额,
            this.经手人,
            this.备注});
			this.dataGridViewList.ContextMenuStrip = this.contextMenuStrip;
			this.dataGridViewList.Location = new System.Drawing.Point(6, 65);
			this.dataGridViewList.MultiSelect = false;
			this.dataGridViewList.Name = "dataGridViewList";
			this.dataGridViewList.ReadOnly = true;
			this.dataGridViewList.RowTemplate.Height = 23;
			this.dataGridViewList.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.dataGridViewList.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.dataGridViewList.Size = new System.Drawing.Size(763, 435);
			this.dataGridViewList.TabIndex = 431;
			this.dataGridViewList.Text = "dataGridView1";
			this.dataGridViewList.MouseMove += new System.Windows.Forms.MouseEventHandler(this.dataGridViewList_MouseMove);
			this.dataGridViewList.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dataGridViewList_KeyDown);
			this.dataGridViewList.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewList_CellDoubleClick);
			this.dataGridViewList.CellMouseEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewList_CellMouseEnter);
			this.dataGridViewList.CellMouseLeave += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewList_CellMouseLeave);
			this.dataGridViewList.Sorted += new System.EventHandler(this.dataGridViewList_Sorted);
			this.dataGridViewList.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dataGridViewList_MouseDown);
			this.dataGridViewList.ColumnWidthChanged += new System.Windows.Forms.DataGridViewColumnEventHandler(this.dataGridViewList_ColumnWidthChanged);
			this.dataGridViewList.Resize += new System.EventHandler(this.dataGridViewList_Resize);
			// 
			// 还出单编号
			// 
			this.还出单编号.DataPropertyName = "还出单编号";
			dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle3.FormatProvider = new System.Globalization.CultureInfo("zh-CN");
			this.还出单编号.DefaultCellStyle = dataGridViewCellStyle3;
			this.还出单编号.HeaderText = "还出单编号";
			this.还出单编号.Name = "还出单编号";
			this.还出单编号.ReadOnly = true;
			// 
			// 还出日期
			// 
			this.还出日期.DataPropertyName = "还出日期";
			dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCellStyle4.Format = "D";
			dataGridViewCellStyle4.FormatProvider = new System.Globalization.CultureInfo("zh-CN");
			dataGridViewCellStyle4.NullValue = null;
			this.还出日期.DefaultCellStyle = dataGridViewCellStyle4;
			this.还出日期.HeaderText = "还出日期";
			this.还出日期.Name = "还出日期";
			this.还出日期.ReadOnly = true;
			// 
			// 商品往来单位
			// 
			this.商品往来单位.DataPropertyName = "债务人";
			dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle5.FormatProvider = new System.Globalization.CultureInfo("zh-CN");
			this.商品往来单位.DefaultCellStyle = dataGridViewCellStyle5;
			this.商品往来单位.HeaderText = "商品往来单位";
			this.商品往来单位.Name = "商品往来单位";
			this.商品往来单位.ReadOnly = true;
			// 
			// 总金额
			// 
			this.总金额.DataPropertyName = "总金额";
			dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
			dataGridViewCellStyle6.Format = "C2";
			dataGridViewCellStyle6.FormatProvider = new System.Globalization.CultureInfo("zh-CN");
			dataGridViewCellStyle6.NullValue = null;
			this.总金额.DefaultCellStyle = dataGridViewCellStyle6;
			this.总金额.HeaderText = "总金额";
			this.总金额.Name = "总金额";
			this.总金额.ReadOnly = true;
			// 
			// 经手人
			// 
			this.经手人.DataPropertyName = "经手人";
			dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCellStyle7.FormatProvider = new System.Globalization.CultureInfo("zh-CN");
			this.经手人.DefaultCellStyle = dataGridViewCellStyle7;
			this.经手人.HeaderText = "经手人";
			this.经手人.Name = "经手人";
			this.经手人.ReadOnly = true;
			// 
			// 备注
			// 
			this.备注.DataPropertyName = "备注";
			dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			this.备注.DefaultCellStyle = dataGridViewCellStyle8;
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
			this.panelFind.AutoScroll = true;
			this.panelFind.BackColor = System.Drawing.SystemColors.ActiveCaptionText;
			this.panelFind.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panelFind.Controls.Add(this.buttonClear);
			this.panelFind.Controls.Add(this.groupBox2);
			this.panelFind.Controls.Add(this.groupBox1);
			this.panelFind.Controls.Add(this.label12);
			this.panelFind.Controls.Add(this.buttonFind);
			this.panelFind.Location = new System.Drawing.Point(6, 65);
			this.panelFind.Name = "panelFind";
			this.panelFind.Size = new System.Drawing.Size(171, 435);
			this.panelFind.TabIndex = 432;
			this.panelFind.Visible = false;
			// 
			// buttonClear
			// 
			this.buttonClear.Location = new System.Drawing.Point(3, 636);
			this.buttonClear.Name = "buttonClear";
			this.buttonClear.Size = new System.Drawing.Size(68, 23);
			this.buttonClear.TabIndex = 105;
			this.buttonClear.Text = "清除条件&C";
			this.buttonClear.Click += new System.EventHandler(this.buttonClear_Click);
			this.buttonClear.MouseHover += new System.EventHandler(this.buttonClear_MouseHover);
			this.buttonClear.MouseLeave += new System.EventHandler(this.buttonClear_MouseLeave);
			this.buttonClear.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonClear_MouseMove);
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.comboBoxWarehouse);
			this.groupBox2.Controls.Add(this.label7);
			this.groupBox2.Controls.Add(this.textBoxAmountTo);
			this.groupBox2.Controls.Add(this.label15);
			this.groupBox2.Controls.Add(this.label16);
			this.groupBox2.Controls.Add(this.textBoxAmountFrom);
			this.groupBox2.Controls.Add(this.label14);
			this.groupBox2.Controls.Add(this.textBoxPriceTo);
			this.groupBox2.Controls.Add(this.label5);
			this.groupBox2.Controls.Add(this.label13);
			this.groupBox2.Controls.Add(this.textBoxPriceFrom);
			this.groupBox2.Controls.Add(this.label4);
			this.groupBox2.Controls.Add(this.buttonSelectMerchandise);
			this.groupBox2.Controls.Add(this.textBoxMerchandiseName);
			this.groupBox2.Controls.Add(this.label3);
			this.groupBox2.Location = new System.Drawing.Point(3, 355);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(147, 275);
			this.groupBox2.TabIndex = 101;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "还出单详细信息";
			// 
			// comboBoxWarehouse
			// 
			this.comboBoxWarehouse.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxWarehouse.FormattingEnabled = true;
			this.comboBoxWarehouse.Location = new System.Drawing.Point(28, 36);
			this.comboBoxWarehouse.Name = "comboBoxWarehouse";
			this.comboBoxWarehouse.Size = new System.Drawing.Size(110, 20);
			this.comboBoxWarehouse.TabIndex = 1;
			// 
			// label7
			// 
			this.label7.Location = new System.Drawing.Point(6, 17);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(81, 18);
			this.label7.TabIndex = 68;
			this.label7.Text = "店铺/仓库";
			this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// textBoxAmountTo
			// 
			this.textBoxAmountTo.Location = new System.Drawing.Point(28, 248);
			this.textBoxAmountTo.Name = "textBoxAmountTo";
			this.textBoxAmountTo.Size = new System.Drawing.Size(110, 21);
			this.textBoxAmountTo.TabIndex = 7;
			this.textBoxAmountTo.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// label15
			// 
			this.label15.Location = new System.Drawing.Point(2, 247);
			this.label15.Name = "label15";
			this.label15.Size = new System.Drawing.Size(23, 23);
			this.label15.TabIndex = 66;
			this.label15.Text = "到";
			this.label15.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// label16
			// 
			this.label16.Location = new System.Drawing.Point(2, 225);
			this.label16.Name = "label16";
			this.label16.Size = new System.Drawing.Size(23, 23);
			this.label16.TabIndex = 65;
			this.label16.Text = "从";
			this.label16.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// textBoxAmountFrom
			// 
			this.textBoxAmountFrom.Location = new System.Drawing.Point(28, 226);
			this.textBoxAmountFrom.Name = "textBoxAmountFrom";
			this.textBoxAmountFrom.Size = new System.Drawing.Size(110, 21);
			this.textBoxAmountFrom.TabIndex = 6;
			this.textBoxAmountFrom.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// label14
			// 
			this.label14.Location = new System.Drawing.Point(6, 207);
			this.label14.Name = "label14";
			this.label14.Size = new System.Drawing.Size(130, 16);
			this.label14.TabIndex = 63;
			this.label14.Text = "还出数量范围";
			this.label14.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// textBoxPriceTo
			// 
			this.textBoxPriceTo.Location = new System.Drawing.Point(28, 182);
			this.textBoxPriceTo.Name = "textBoxPriceTo";
			this.textBoxPriceTo.Size = new System.Drawing.Size(110, 21);
			this.textBoxPriceTo.TabIndex = 5;
			this.textBoxPriceTo.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(2, 181);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(23, 23);
			this.label5.TabIndex = 61;
			this.label5.Text = "到";
			this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// label13
			// 
			this.label13.Location = new System.Drawing.Point(2, 159);
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size(23, 23);
			this.label13.TabIndex = 60;
			this.label13.Text = "从";
			this.label13.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// textBoxPriceFrom
			// 
			this.textBoxPriceFrom.Location = new System.Drawing.Point(28, 160);
			this.textBoxPriceFrom.Name = "textBoxPriceFrom";
			this.textBoxPriceFrom.Size = new System.Drawing.Size(110, 21);
			this.textBoxPriceFrom.TabIndex = 4;
			this.textBoxPriceFrom.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(6, 142);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(130, 16);
			this.label4.TabIndex = 58;
			this.label4.Text = "还出单价范围";
			this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// buttonSelectMerchandise
			// 
			this.buttonSelectMerchandise.Font = new System.Drawing.Font("宋体", 3.75F);
			this.buttonSelectMerchandise.Location = new System.Drawing.Point(120, 63);
			this.buttonSelectMerchandise.Name = "buttonSelectMerchandise";
			this.buttonSelectMerchandise.Size = new System.Drawing.Size(21, 20);
			this.buttonSelectMerchandise.TabIndex = 2;
			this.buttonSelectMerchandise.Text = "...";
			this.buttonSelectMerchandise.Click += new System.EventHandler(this.buttonSelectMerchandise_Click);
			// 
			// textBoxMerchandiseName
			// 
			this.textBoxMerchandiseName.Location = new System.Drawing.Point(28, 84);
			this.textBoxMerchandiseName.Multiline = true;
			this.textBoxMerchandiseName.Name = "textBoxMerchandiseName";
			this.textBoxMerchandiseName.Size = new System.Drawing.Size(110, 54);
			this.textBoxMerchandiseName.TabIndex = 3;
			this.textBoxMerchandiseName.TextChanged += new System.EventHandler(this.textBoxMerchandiseName_TextChanged);
			this.textBoxMerchandiseName.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxMerchandiseName_KeyPress);
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(6, 65);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(81, 16);
			this.label3.TabIndex = 55;
			this.label3.Text = "商品";
			this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.textBoxMemoKeyword);
			this.groupBox1.Controls.Add(this.label17);
			this.groupBox1.Controls.Add(this.textBoxBillID);
			this.groupBox1.Controls.Add(this.label25);
			this.groupBox1.Controls.Add(this.label22);
			this.groupBox1.Controls.Add(this.label21);
			this.groupBox1.Controls.Add(this.dateTimePickerFindTo);
			this.groupBox1.Controls.Add(this.dateTimePickerFindFrom);
			this.groupBox1.Controls.Add(this.label20);
			this.groupBox1.Controls.Add(this.textBoxMoneyTo);
			this.groupBox1.Controls.Add(this.label10);
			this.groupBox1.Controls.Add(this.label11);
			this.groupBox1.Controls.Add(this.textBoxMoneyFrom);
			this.groupBox1.Controls.Add(this.label9);
			this.groupBox1.Controls.Add(this.comboBoxStaff);
			this.groupBox1.Controls.Add(this.label8);
			this.groupBox1.Controls.Add(this.comboBoxVendor);
			this.groupBox1.Controls.Add(this.label6);
			this.groupBox1.Location = new System.Drawing.Point(3, 24);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(148, 325);
			this.groupBox1.TabIndex = 100;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "还出单基本信息";
			// 
			// textBoxMemoKeyword
			// 
			this.textBoxMemoKeyword.Location = new System.Drawing.Point(28, 295);
			this.textBoxMemoKeyword.Name = "textBoxMemoKeyword";
			this.textBoxMemoKeyword.Size = new System.Drawing.Size(110, 21);
			this.textBoxMemoKeyword.TabIndex = 15;
			this.textBoxMemoKeyword.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// label17
			// 
			this.label17.Location = new System.Drawing.Point(6, 277);
			this.label17.Name = "label17";
			this.label17.Size = new System.Drawing.Size(130, 16);
			this.label17.TabIndex = 200;
			this.label17.Text = "备注";
			this.label17.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// textBoxBillID
			// 
			this.textBoxBillID.Location = new System.Drawing.Point(28, 105);
			this.textBoxBillID.Name = "textBoxBillID";
			this.textBoxBillID.Size = new System.Drawing.Size(110, 21);
			this.textBoxBillID.TabIndex = 5;
			this.textBoxBillID.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// label25
			// 
			this.label25.Location = new System.Drawing.Point(2, 87);
			this.label25.Name = "label25";
			this.label25.Size = new System.Drawing.Size(130, 16);
			this.label25.TabIndex = 197;
			this.label25.Text = "还出单编号";
			this.label25.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label22
			// 
			this.label22.Location = new System.Drawing.Point(2, 62);
			this.label22.Name = "label22";
			this.label22.Size = new System.Drawing.Size(23, 23);
			this.label22.TabIndex = 55;
			this.label22.Text = "到";
			this.label22.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// label21
			// 
			this.label21.Location = new System.Drawing.Point(2, 34);
			this.label21.Name = "label21";
			this.label21.Size = new System.Drawing.Size(23, 23);
			this.label21.TabIndex = 54;
			this.label21.Text = "从";
			this.label21.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// dateTimePickerFindTo
			// 
			this.dateTimePickerFindTo.Location = new System.Drawing.Point(28, 63);
			this.dateTimePickerFindTo.Name = "dateTimePickerFindTo";
			this.dateTimePickerFindTo.Size = new System.Drawing.Size(110, 21);
			this.dateTimePickerFindTo.TabIndex = 2;
			// 
			// dateTimePickerFindFrom
			// 
			this.dateTimePickerFindFrom.Location = new System.Drawing.Point(28, 36);
			this.dateTimePickerFindFrom.Name = "dateTimePickerFindFrom";
			this.dateTimePickerFindFrom.Size = new System.Drawing.Size(110, 21);
			this.dateTimePickerFindFrom.TabIndex = 1;
			// 
			// label20
			// 
			this.label20.Location = new System.Drawing.Point(2, 17);
			this.label20.Name = "label20";
			this.label20.Size = new System.Drawing.Size(130, 16);
			this.label20.TabIndex = 57;
			this.label20.Text = "还出日期";
			this.label20.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// textBoxMoneyTo
			// 
			this.textBoxMoneyTo.Location = new System.Drawing.Point(28, 254);
			this.textBoxMoneyTo.Name = "textBoxMoneyTo";
			this.textBoxMoneyTo.Size = new System.Drawing.Size(110, 21);
			this.textBoxMoneyTo.TabIndex = 11;
			this.textBoxMoneyTo.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// label10
			// 
			this.label10.Location = new System.Drawing.Point(2, 252);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(23, 23);
			this.label10.TabIndex = 51;
			this.label10.Text = "到";
			this.label10.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// label11
			// 
			this.label11.Location = new System.Drawing.Point(2, 230);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(23, 23);
			this.label11.TabIndex = 50;
			this.label11.Text = "从";
			this.label11.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// textBoxMoneyFrom
			// 
			this.textBoxMoneyFrom.Location = new System.Drawing.Point(28, 232);
			this.textBoxMoneyFrom.Name = "textBoxMoneyFrom";
			this.textBoxMoneyFrom.Size = new System.Drawing.Size(110, 21);
			this.textBoxMoneyFrom.TabIndex = 10;
			this.textBoxMoneyFrom.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// label9
			// 
			this.label9.Location = new System.Drawing.Point(6, 213);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(130, 16);
			this.label9.TabIndex = 48;
			this.label9.Text = "总金额范围";
			this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// comboBoxStaff
			// 
			this.comboBoxStaff.FormattingEnabled = true;
			this.comboBoxStaff.Location = new System.Drawing.Point(28, 190);
			this.comboBoxStaff.Name = "comboBoxStaff";
			this.comboBoxStaff.Size = new System.Drawing.Size(110, 20);
			this.comboBoxStaff.TabIndex = 8;
			// 
			// label8
			// 
			this.label8.Location = new System.Drawing.Point(6, 171);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(130, 16);
			this.label8.TabIndex = 46;
			this.label8.Text = "经手人";
			this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// comboBoxVendor
			// 
			this.comboBoxVendor.FormattingEnabled = true;
			this.comboBoxVendor.Location = new System.Drawing.Point(28, 148);
			this.comboBoxVendor.Name = "comboBoxVendor";
			this.comboBoxVendor.Size = new System.Drawing.Size(110, 20);
			this.comboBoxVendor.TabIndex = 6;
			this.comboBoxVendor.SelectedIndexChanged += new System.EventHandler(this.comboBoxVendor_SelectedIndexChanged);
			this.comboBoxVendor.Leave += new System.EventHandler(this.comboBoxVendor_Leave);
			// 
			// label6
			// 
			this.label6.Location = new System.Drawing.Point(6, 129);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(130, 16);
			this.label6.TabIndex = 42;
			this.label6.Text = "商品往来单位";
			this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label12
			// 
			this.label12.BackColor = System.Drawing.SystemColors.ButtonFace;
			this.label12.Dock = System.Windows.Forms.DockStyle.Top;
			this.label12.Location = new System.Drawing.Point(0, 0);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(152, 23);
			this.label12.TabIndex = 54;
			this.label12.Text = "查找条件";
			this.label12.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// buttonFind
			// 
			this.buttonFind.Location = new System.Drawing.Point(81, 636);
			this.buttonFind.Name = "buttonFind";
			this.buttonFind.Size = new System.Drawing.Size(68, 23);
			this.buttonFind.TabIndex = 106;
			this.buttonFind.Text = "查找&Enter";
			this.buttonFind.Click += new System.EventHandler(this.buttonFind_Click);
			this.buttonFind.MouseHover += new System.EventHandler(this.buttonFind_MouseHover);
			this.buttonFind.MouseLeave += new System.EventHandler(this.buttonFind_MouseLeave);
			this.buttonFind.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonFind_MouseMove);
			// 
			// FormMerchandiseBorrowReturn
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.buttonClose;
			this.ClientSize = new System.Drawing.Size(780, 506);
			this.Controls.Add(this.labelKeyTip);
			this.Controls.Add(this.labelDetailTip);
			this.Controls.Add(this.panelFind);
			this.Controls.Add(this.dataGridViewList);
			this.Controls.Add(this.buttonHelp);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.dateTimePickerTo);
			this.Controls.Add(this.buttonOpenFind);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.dateTimePickerFrom);
			this.Controls.Add(this.buttonClose);
			this.Controls.Add(this.buttonRefreshBorrowReturnList);
			this.Controls.Add(this.buttonDelete);
			this.Controls.Add(this.buttonModify);
			this.Controls.Add(this.buttonNew);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MinimumSize = new System.Drawing.Size(788, 540);
			this.Name = "FormMerchandiseBorrowReturn";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "查看商品还出单";
			this.Resize += new System.EventHandler(this.FormMerchandiseBorrowReturn_Resize);
			this.Load += new System.EventHandler(this.FormMerchandiseBorrowReturn_Load);
			this.Activated += new System.EventHandler(this.FormMerchandiseBorrowReturn_Activated);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormMerchandiseBorrowReturn_KeyDown);
			((System.ComponentModel.ISupportInitialize)(this.dataGridViewList)).EndInit();
			this.contextMenuStrip.ResumeLayout(false);
			this.panelFind.ResumeLayout(false);
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
