/*
 * Implements the window that lists profit-and-loss orders for a date range, filters them through a
 * side search panel, and opens, edits or deletes single orders. On its first activation it loads
 * the list through the shared FormMain.PAL object into DS, which is bound to the grid. A search
 * loads a wider set into DSAll, cached by date range and the Loaded flag, and copies the matching
 * rows back into DS. AddDS, UpdateDS and DeletePAL keep DS in step with edits and clear Loaded, so
 * the next search fetches DSAll again. When built with a check-storage ID, the first activation
 * instead generates one order from that check, reports its number and closes. The hover handlers
 * share MouseX and MouseY to place a shortcut tip, and the Layoutting flag stops column resizing
 * from re-entering itself.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using System.Globalization;

using ClassLibraryCommon;
using ClassLibraryOperation;

namespace WindowsApplicationMain.PAL
{
    /// <summary>
    /// 管理商品盈亏信息的窗口
    /// </summary>
    public partial class FormPAL : Form
    {
        /// <summary>
        /// 第一次激活窗口标志
        /// </summary>
        private bool FirstActive = true;

        /// <summary>
        /// 从服务器装载的初始数据集
        /// </summary>
        private DataSet DSAll = new DataSet();
        /// <summary>
        /// 服务器数据集装载起始日期
        /// </summary>
        private DateTime DataDateFrom = DateTime.Now;
        /// <summary>
        /// 服务器数据集装载截止日期
        /// </summary>
        private DateTime DataDateTo = DateTime.Now;

        /// <summary>
        /// 查找条件过滤生成的目标数据集
        /// </summary>
        private DataSet DS = new DataSet();

        /// <summary>
        /// 查找条件的基础信息是否已装载的标志
        /// </summary>
        private bool FinderBaseInfoLoaded;

        /// <summary>
        /// 存储窗口焦点记录记录的键值
        /// </summary>
        private string CurrentKeyValue = "";

        /// <summary>
        /// 右侧条件打开时数据网格的的起始X坐标
        /// </summary>
        private int DX;

        /// <summary>
        /// 数据已经装载的标志
        /// </summary>
        private bool Loaded = false;

        /// <summary>
        /// 窗体初始处始化时的宽度
        /// </summary>
        private int WindowWidth;

        /// <summary>
        /// 窗口初始化时的高度
        /// </summary>
        private int WindowHeight;

        /// <summary>
        /// 鼠标X坐标值
        /// </summary>
        private int MouseX;

        /// <summary>
        /// 鼠标Y坐标值
        /// </summary>
        private int MouseY;

        /// <summary>
        /// 自动生成盘点ID，如果为空，则证明不自动生成
        /// </summary>
        string AutoGenerateFromCheckStorageID = "";

        /// <summary>
        /// 正在操作的商品内码
        /// </summary> 
        string operatingMerchandiseID = "";
        /// <summary>
        /// 商品分类代码
        /// </summary>
        string DefaultCategory = "";

        /// <summary>
        /// 标识窗体正在进行的布局操作
        /// </summary>
        private bool Layoutting;

        /// <summary>
        /// 自动生成盘点记录储的商品内码数值集
        /// </summary>
        private ArrayList AutoGenerateMerchandiseIDs;

        /// <summary>
        /// 自动生成盘点记录储的商品名称数值集
        /// </summary>
        private ArrayList AutoGenerateMerchandiseNames;

        /// <summary>
        /// 初始化窗口
        /// </summary>
        ///<param name="CheckStorageID">自动生成盘的盘点记录编码，如果是空字符串，则过程按照常规生成</param>
        ///<param name="MerchandiseIDs">自动生成盘点记录储的商品内码数值集</param>
        ///<param name="MerchandiseNames">自动生成盘点记录储的商品名称数值集</param>
        public FormPAL(string CheckStorageID, ArrayList MerchandiseIDs, ArrayList MerchandiseNames)
        {
            // Width and Height are read right after InitializeComponent, before FormPAL_Activated
            // may maximize the window, so they hold the size set by the layout.
            InitializeComponent();
            WindowWidth = this.Width;
            WindowHeight = this.Height;

            // Any non-empty ID switches the form into auto-generate mode. With an empty ID the two
            // lists are ignored, AutoGenerateFromCheckStorageID stays empty and FormPAL_Activated
            // takes the normal listing path.
            if (CheckStorageID != "")
            {
                this.AutoGenerateFromCheckStorageID = CheckStorageID;
                this.AutoGenerateMerchandiseIDs = MerchandiseIDs;
                this.AutoGenerateMerchandiseNames = MerchandiseNames;
            }
        }
        /// <summary>
        /// 加载时设置日期范围为本月并按权限设置按钮
        /// </summary>
        private void FormPAL_Load(object sender, EventArgs e)
        {
            // The flag belongs to the shared FormMain.MerchandiseInfo object, which this form
            // later asks to load its list in ChooseMerchandiseInTree and in the name box's Enter
            // handler.
            FormMain.MerchandiseInfo.MerchandiseListLoaded = false;

            ClassInterface.SetImeToHangul(Controls);

            Refresh();

            // With KeyPreview set, FormPAL_KeyDown sees every key before the focused control does,
            // so Enter becomes a Tab move and Alt+Enter runs the search from anywhere in the
            // window.
            KeyPreview = true;

            // Without modify permission, both buttons and their two context-menu items start
            // disabled. EnableButtons turns Modify and Delete back on only when the permission is
            // set, so they stay off for the life of the window.
            if (FormMain.currentStaffModifyPermission == false)
            {
                // 如果没有修改和删除的权限，就关闭相关按钮
                buttonModify.Enabled = false;
                buttonDelete.Enabled = false;

                // 上下文菜单中的项目也按同样的方式处理
                删除ToolStripMenuItem.Enabled = false;
                修改ToolStripMenuItem.Enabled = false;
            }

            // Builds the default range as the current calendar month: From is day 1 of this month,
            // and To is day 1 of the next month minus one day.
            System.DateTime c = System.DateTime.Now;
            int Year;
            int Month;
            string EarliestDate;
            DateTime EarliestTime;
            int NextMonth;
            string EndDate;
            DateTime EndTime;
            Year = c.Year;
            Month = DateTime.Now.Month;
            // The zero-padded year and month keep the parsed text in the fixed year/month/01
            // shape.
            EarliestDate = Year.ToString("0000") + "/" + Month.ToString("00") + "/01";
            EarliestTime = DateTime.Parse(EarliestDate);
            dateTimePickerFrom.Value = EarliestTime;
            NextMonth = Month + 1;

            // In month 12 the next month wraps to 1 and Year goes up by one, so the end date rolls
            // into the first month of the following year before one day is subtracted.
            if (NextMonth > 12)
            {
                NextMonth = 1;
                Year++;
            }
            EndDate = Year.ToString("0000") + "/" + NextMonth.ToString("00") + "/01";
            EndTime = DateTime.Parse(EndDate);
            
            // Subtracting one day from day 1 of the next month gives this month's last day
            // whatever its length. For month 2 of a leap year, day 1 of month 3 minus one day is
            // day 29.
            System.Globalization.Calendar h = CultureInfo.InvariantCulture.Calendar;
            DateTime k = h.AddDays(EndTime, -1);
            
            dateTimePickerTo.Value = k;
        }

        /// <summary>
        /// 激活窗口
        /// </summary>
        private void FormPAL_Activated(object sender, EventArgs e)
        {
            // Activated fires on every return to the window, so FirstActive limits the loading
            // below to the first time only.
            if (FirstActive)
            {
                FirstActive = false;

                // The normal listing opens maximized, and the grid's Resize handler then sizes the
                // columns. The auto-generate path keeps a normal-sized window, so it calls
                // ResizeDataGridView itself.
                if (AutoGenerateFromCheckStorageID == "")
                {

                    // 使窗口图大化
                    this.WindowState = FormWindowState.Maximized;
                }
                else
                {
                    this.WindowState = FormWindowState.Normal;
                    ClassInterface.ResizeDataGridView(ref this.dataGridViewList);
                }
                this.Refresh();

                // 装载商品盈亏记录列表
                this.EnableButtons(false);
                // The wait message stays up while the data below loads. The buttons were disabled
                // just before and are re-enabled at the end of this block.
                ClassWaitMessage WaitMessageForm = new ClassWaitMessage("正在装载数据，请稍候......");
                WaitMessageForm.Show();
                if (AutoGenerateFromCheckStorageID != "")
                {
                    string PALID = "";
                    string ErrorMessage = "";
                    // AutoGenerateFromCheckStorage passes the stored check ID and merchandise
                    // lists to FormMain.PAL.AddFromCheckStorage. That call returns the new order
                    // number in PALID, or an error text.
                    if (AutoGenerateFromCheckStorage(ref PALID, ref ErrorMessage))
                    {
                        // The new number is published in FormMain.ChoosedPALID. The list is then
                        // reloaded and the new row made current before the message box reports the
                        // number and the form closes.
                        FormMain.ChoosedPALID = PALID;
                        FormMain.PAL.Loaded = false;
                        RefreshPALList();
                        SelectRow(PALID);
                        WaitMessageForm.Hide();
                        Refresh();

                        MessageBox.Show(this, "系统为您自动生成了商品盈亏单，编号为“" + PALID + "”",
                             "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        // Close only requests closing. Execution returns here and still reaches
                        // the Hide and EnableButtons calls after the if block.
                        this.Close();
                    }
                    else
                    {
                        WaitMessageForm.Hide();
                        this.EnableButtons(true);
                        MessageBox.Show(this, ErrorMessage, "自动生成盈亏单失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        this.Close();
                    }
                }
                else
                {
                    // The shared PAL object's Loaded flag is cleared before RefreshPALList calls
                    // FormMain.PAL.Load for the range in the two date pickers.
                    FormMain.PAL.Loaded = false;
                    RefreshPALList();
                }
                WaitMessageForm.Hide();
                this.EnableButtons(true);
            }
        }

        /// <summary>
        /// 添加一条新的商品盈亏单
        /// </summary>
        private void buttonNew_Click(object sender, EventArgs e)
        {
            FormInputPAL PALForm;
            // The empty ID is what separates a new order from buttonModify_Click, which passes the
            // selected order's ID to the same dialog. This form is passed in as well.
            PALForm = new FormInputPAL(this, "");
            PALForm.ShowDialog(this);
            this.dataGridViewList.Focus();
        }

        /// <summary>
        /// 修改一条已经存在的商品盈亏单纪录
        /// </summary>
        private void buttonModify_Click(object sender, EventArgs e)
        {
            if (dataGridViewList.CurrentRow != null)
            {
                // The order number is read from column 0 of the current row, the 盈亏单编号 column. It
                // is trimmed to match the trimmed comparisons in UpdateDS and DeleteDS.
                string PALID =dataGridViewList[0, this.dataGridViewList.CurrentCellAddress.Y].Value as string;
                PALID = PALID.Trim();
                FormInputPAL PALForm = new FormInputPAL(this, PALID);
                PALForm.ShowDialog(this);
                this.dataGridViewList.Focus();
            }
            else
            {
                MessageBox.Show(this, "请先选择需要修改的盈亏单。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// 删除一条商品管账盈亏单纪录
        /// </summary>
        private void buttonDelete_Click(object sender, EventArgs e)
        {
            if (this.dataGridViewList.CurrentRow != null)
            {
                string PALID =  this.dataGridViewList[0, this.dataGridViewList.CurrentCellAddress.Y].Value as string;
                PALID = PALID.Trim();
                // Deletion runs only after a Yes answer. The text warns that the related accounts
                // are rolled back and that the step cannot be undone.
                if (MessageBox.Show(this, "是否删除盈亏单编号为 “" + PALID + "” 的盈亏单？" +
                      "\n删除盈亏单时，系统会自动退回和该盈亏单有关的所有账目。" +
                      "\n删除操作是不可恢复的，请确认是否删除。",
                       "请确认删除", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    string ErrorMessage = "";
                    // On success DeletePAL has already removed the row from DS, so only focus is
                    // restored. On failure its error text is shown.
                    if (DeletePAL(PALID, ref ErrorMessage))
                    {
                        dataGridViewList.Focus();
                        return;
                    }
                    MessageBox.Show(this, ErrorMessage, "删除盈亏单失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            else
            {
                MessageBox.Show(this, "请先选择需要删除的盈亏单。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// 关闭窗口
        /// </summary>
        private void buttonClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// 重新装载盈亏单列表数据
        /// </summary>
        private void buttonRefreshPALList_Click(object sender, EventArgs e)
        {
            // 装载商品盈亏记录列表
            this.EnableButtons(false);
            ClassWaitMessage WaitMessageForm = new ClassWaitMessage("正在装载数据，请稍候......");
            WaitMessageForm.Show();
            // Clearing both flags reloads the list for the picker range. It also makes the next
            // search fetch DSAll again instead of reusing the cache in LoadData.
            FormMain.PAL.Loaded = false;
            Loaded = false;
            RefreshPALList();
            WaitMessageForm.Hide();
            this.EnableButtons(true);
        }

        /// <summary>
        /// 单击右键菜单上的新建菜单项
        /// </summary>
        private void 新增ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Each menu item forwards to its button's handler. The Modify and Delete items were
            // disabled in FormPAL_Load together with the buttons when permission is missing.
            buttonNew_Click(sender, e);
        }

        /// <summary>
        /// 单击右键菜单上的修改菜单项
        /// </summary>
        private void 修改ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            buttonModify_Click(sender, e);
        }

        /// <summary>
        /// 单击右键菜单上的删除菜单项
        /// </summary>
        private void 删除ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            buttonDelete_Click(sender, e);
        }

        /// <summary>
        /// 鼠标停留在“新建”按钮上显示快键提示
        /// </summary>
        private void buttonNew_MouseHover(object sender, EventArgs e)
        {
            // Places the shortcut tip 20 pixels right of and 20 pixels below the position last
            // recorded by buttonNew_MouseMove.
            this.labelKeyTip.Left = MouseX + 20;
            this.labelKeyTip.Top = MouseY + 20;
            this.labelKeyTip.Text = "Alt+N";
            labelKeyTip.Show();
        }

        /// <summary>
        /// 让快捷键提示信息消失
        /// </summary>
        private void buttonNew_MouseLeave(object sender, EventArgs e)
        {
            // Every MouseLeave handler hides the one shared labelKeyTip, so at most one tip is
            // visible at a time.
            this.labelKeyTip.Hide();
        }

        /// <summary>
        /// 记录"新建"按钮上的鼠标坐标
        /// </summary>
        private void buttonNew_MouseMove(object sender, MouseEventArgs e)
        {
            // e.X is relative to the button, so adding the button's Left converts it to form
            // coordinates. e.Y is used directly because the top-row buttons sit at Top 7. With
            // Left 5 and e.X 10, MouseX is 15 and the tip appears at Left 35.
            this.MouseX = e.X + this.buttonNew.Left;
            this.MouseY = e.Y;
        }

        /// <summary>
        /// 鼠标停留在“修改”按钮上显示快键提示
        /// </summary>
        private void buttonModify_MouseHover(object sender, EventArgs e)
        {
            this.labelKeyTip.Left = MouseX + 20;
            this.labelKeyTip.Top = MouseY + 20;
            this.labelKeyTip.Text = "Alt+M";
            labelKeyTip.Show();
        }

        /// <summary>
        /// 让快捷键提示信息消失
        /// </summary>
        private void buttonModify_MouseLeave(object sender, EventArgs e)
        {
            this.labelKeyTip.Hide();
        }

        /// <summary>
        /// 记录"修改"按钮上的鼠标坐标
        /// </summary>
        private void buttonModify_MouseMove(object sender, MouseEventArgs e)
        {
            // Same conversion with the Modify button's Left of 93: e.X 10 gives MouseX 103, and
            // the tip appears at Left 123.
            this.MouseX = e.X + this.buttonModify.Left;
            this.MouseY = e.Y;
        }

        /// <summary>
        /// 鼠标停留在“删除”按钮上显示快键提示
        /// </summary>
        private void buttonDelete_MouseHover(object sender, EventArgs e)
        {
            this.labelKeyTip.Left = MouseX + 20;
            this.labelKeyTip.Top = MouseY + 20;
            this.labelKeyTip.Text = "Alt+D";
            labelKeyTip.Show();
        }

        /// <summary>
        /// 让快捷键提示信息消失
        /// </summary>
        private void buttonDelete_MouseLeave(object sender, EventArgs e)
        {
            this.labelKeyTip.Hide();
        }

        /// <summary>
        /// 记录"删除"按钮上的鼠标坐标
        /// </summary>
        private void buttonDelete_MouseMove(object sender, MouseEventArgs e)
        {
            this.MouseX = e.X + this.buttonDelete.Left;
            this.MouseY = e.Y;
        }

        /// <summary>
        /// 鼠标停留在“打开查找”按钮上显示快键提示
        /// </summary>
        private void buttonOpenFind_MouseHover(object sender, EventArgs e)
        {
            this.labelKeyTip.Left = MouseX + 20;
            this.labelKeyTip.Top = MouseY + 20;
            this.labelKeyTip.Text = "Alt+F";
            labelKeyTip.Show();
        }

        /// <summary>
        /// 让快捷键提示信息消失
        /// </summary>
        private void buttonOpenFind_MouseLeave(object sender, EventArgs e)
        {
            this.labelKeyTip.Hide();
        }

        /// <summary>
        /// 记录"打开查找"按钮上的鼠标坐标
        /// </summary>
        private void buttonOpenFind_MouseMove(object sender, MouseEventArgs e)
        {
            this.MouseX = e.X + this.buttonOpenFind.Left;
            this.MouseY = e.Y;
        }

        /// <summary>
        /// 鼠标停留在“帮助”按钮上显示快键提示
        /// </summary>
        private void buttonHelp_MouseHover(object sender, EventArgs e)
        {
            this.labelKeyTip.Left = MouseX + 20;
            this.labelKeyTip.Top = MouseY + 20;
            this.labelKeyTip.Text = "Alt+H";
            labelKeyTip.Show();
        }

        /// <summary>
        /// 让快捷键提示信息消失
        /// </summary>
        private void buttonHelp_MouseLeave(object sender, EventArgs e)
        {
            this.labelKeyTip.Hide();
        }

        /// <summary>
        /// 记录"帮助"按钮上的鼠标坐标
        /// </summary>
        private void buttonHelp_MouseMove(object sender, MouseEventArgs e)
        {
            this.MouseX = e.X + this.buttonHelp.Left;
            this.MouseY = e.Y;
        }

        /// <summary>
        /// 鼠标停留在“关闭”按钮上显示快键提示
        /// </summary>
        private void buttonClose_MouseHover(object sender, EventArgs e)
        {
            this.labelKeyTip.Left = MouseX + 20;
            this.labelKeyTip.Top = MouseY + 20;
            this.labelKeyTip.Text = "Alt+Q";
            labelKeyTip.Show();
        }

        /// <summary>
        /// 让快捷键提示信息消失
        /// </summary>
        private void buttonClose_MouseLeave(object sender, EventArgs e)
        {
            this.labelKeyTip.Hide();
        }

        /// <summary>
        /// 记录"关闭"按钮上的鼠标坐标
        /// </summary>
        private void buttonClose_MouseMove(object sender, MouseEventArgs e)
        {
            // The extra 64 pixels move the tip left for this right-anchored button. With Left 688
            // and e.X 10, MouseX is 634 and the 68-pixel tip spans 654 to 722, inside the
            // 780-pixel client area. Without the shift it would end at 786.
            this.MouseX = e.X + this.buttonClose.Left - 64;
            this.MouseY = e.Y;
        }

        /// <summary>
        /// 鼠标停留在“刷新”按钮上显示快键提示
        /// </summary>
        private void buttonRefreshPALList_MouseHover(object sender, EventArgs e)
        {
            this.labelKeyTip.Left = MouseX + 20;
            this.labelKeyTip.Top = MouseY + 20;
            this.labelKeyTip.Text = "Alt+R";
            labelKeyTip.Show();
        }

        /// <summary>
        /// 让快捷键提示信息消失
        /// </summary>
        private void buttonRefreshPALList_MouseLeave(object sender, EventArgs e)
        {
            this.labelKeyTip.Hide();
        }

        /// <summary>
        /// 记录"刷新"按钮上的鼠标坐标
        /// </summary>
        private void buttonRefreshPALList_MouseMove(object sender, MouseEventArgs e)
        {
            // This button sits lower, at Top 36 rather than 7, so 32 is added to e.Y to bring the
            // tip below it. e.Y 5 gives MouseY 37 and a tip Top of 57.
            this.MouseX = e.X + this.buttonRefreshPALList.Left;
            this.MouseY = e.Y + 32;
        }

        /// <summary>
        /// 鼠标停留在“清除”按钮上显示快键提示
        /// </summary>
        private void buttonClear_MouseHover(object sender, EventArgs e)
        {
            // The two panel buttons place the tip only 10 pixels below the pointer rather than 20.
            this.labelKeyTip.Left = MouseX + 20;
            this.labelKeyTip.Top = MouseY + 10;
            this.labelKeyTip.Text = "Alt+C";
            labelKeyTip.Show();
        }

        /// <summary>
        /// 让快捷键提示信息消失
        /// </summary>
        private void buttonClear_MouseLeave(object sender, EventArgs e)
        {
            this.labelKeyTip.Hide();
        }

        /// <summary>
        /// 记录"清除"按钮上的鼠标坐标
        /// </summary>
        private void buttonClear_MouseMove(object sender, MouseEventArgs e)
        {
            // buttonClear lives inside panelFind, so both the button's offset and the panel's
            // offset are added to reach form coordinates. With the panel at (8, 64) and the button
            // at (5, 424), e.X 10 and e.Y 5 give MouseX 23 and MouseY 493.
            this.MouseX = e.X + this.buttonClear.Left + this.panelFind.Left;
            this.MouseY = e.Y + this.panelFind.Top + this.buttonClear.Top;
        }

        /// <summary>
        /// 鼠标停留在“查找”按钮上显示快键提示
        /// </summary>
        private void buttonFind_MouseHover(object sender, EventArgs e)
        {
            this.labelKeyTip.Left = MouseX + 20;
            this.labelKeyTip.Top = MouseY + 10;
            this.labelKeyTip.Text = "Alt+Enter";
            labelKeyTip.Show();
        }

        /// <summary>
        /// 让快捷键提示信息消失
        /// </summary>
        private void buttonFind_MouseLeave(object sender, EventArgs e)
        {
            this.labelKeyTip.Hide();
        }

        /// <summary>
        /// 记录"查找"按钮上的鼠标坐标
        /// </summary>
        private void buttonFind_MouseMove(object sender, MouseEventArgs e)
        {
            // Same panel-plus-button conversion as buttonClear_MouseMove, using the Find button at
            // Left 77.
            this.MouseX = e.X + this.buttonFind.Left + panelFind.Left;
            this.MouseY = e.Y + this.panelFind.Top + this.buttonFind.Top;
        }

        /// <summary>
        /// 双击时修改选择的行
        /// </summary>
        private void dataGridViewList_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // RowIndex -1 is the header row, so double-clicking a header never opens the edit
            // dialog. The Enabled check means a user without modify permission gets no dialog.
            if (e.RowIndex >= 0)
            {
                if (this.buttonModify.Enabled)
                {
                    this.buttonModify_Click(sender, e);
                }
            }
        }

        /// <summary>
        /// 定义商品盈亏记录的用户网格的快捷键的对应功能
        /// </summary>
        private void dataGridViewList_KeyDown(object sender, KeyEventArgs e)
        {
            // Insert always opens a new order. Delete and Enter act only when the matching button
            // is enabled, so these keys obey the same permission as the buttons.
            if (e.KeyCode == Keys.Insert)
            {
                // 添加新记录
                buttonNew_Click(sender, e);
                return;
            }
            if (e.KeyCode == Keys.Delete)
            {
                // 删除记录				
                if (this.buttonDelete.Enabled)
                {
                    buttonDelete_Click(sender, e);
                    return;
                }
            }
            // Enter is marked handled before the permission check, so this happens even when
            // Modify is disabled.
            if (e.KeyCode == Keys.Return)
            {
                // 回车修改商品盈亏记录
                e.Handled = true;
                if (this.buttonModify.Enabled)
                {
                    buttonModify_Click(sender, e);
                    return;
                }
            }
        }

        /// <summary>
        /// 右击选取某行并能显示右键菜单
        /// </summary>
        private void dataGridViewList_MouseDown(object sender, MouseEventArgs e)
        {
            // A right click on a row shows Modify and Delete (context menu items 1 and 2) and
            // makes that row current if it is not already selected, so the menu acts on the
            // clicked row. A click on empty space or a header hides them, leaving only New.
            if (e.Button == MouseButtons.Right)
            {
                DataGridView.HitTestInfo MyHitTestInfo = this.dataGridViewList.HitTest(e.X, e.Y);
                if (MyHitTestInfo.RowIndex >= 0)
                {
                    contextMenuStrip.Items[1].Visible = true;
                    contextMenuStrip.Items[2].Visible = true;
                    if (!(this.dataGridViewList.Rows[MyHitTestInfo.RowIndex].Selected))
                    {
                        this.dataGridViewList.CurrentCell = this.dataGridViewList[0, MyHitTestInfo.RowIndex];
                    }
                }
                else
                {
                    contextMenuStrip.Items[1].Visible = false;
                    contextMenuStrip.Items[2].Visible = false;
                }
            }
            else
            {
                if (e.Button == MouseButtons.Left)
                {
                    DataGridView.HitTestInfo MyHitTestInfo = this.dataGridViewList.HitTest(e.X, e.Y);
                    // A left click on a column header, which starts a sort, first saves the
                    // current row's order number in CurrentKeyValue. dataGridViewList_Sorted then
                    // uses it to return to the same order after the rows are reordered.
                    if (MyHitTestInfo.Type == DataGridViewHitTestType.ColumnHeader)
                    {
                        if (this.dataGridViewList.CurrentRow != null)
                        {
                            CurrentKeyValue = dataGridViewList[0, this.dataGridViewList.CurrentCellAddress.Y].Value as string;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 设置详细信息标签的位置
        /// </summary>
        private void dataGridViewList_MouseMove(object sender, MouseEventArgs e)
        {
            // e.X is measured from the grid, which starts right of the panel while the panel is
            // open. The panel width is therefore added so the tip stays beside the pointer.
            int FinderWidth = 0;
            if (panelFind.Visible)
            {
                FinderWidth = panelFind.Width;
            }
            this.labelDetailTip.Left = e.X + FinderWidth + 20;
            // Within 20 pixels of the grid's bottom, the tip goes 40 pixels above the pointer
            // instead of 20 below it. With height 435 and Top 64, e.Y 420 gives Top 444 rather
            // than 504.
            if (e.Y > dataGridViewList.Height - 20)
            {
                this.labelDetailTip.Top = e.Y + dataGridViewList.Top - 40;
            }
            else
            {
                this.labelDetailTip.Top = e.Y + dataGridViewList.Top + 20;
            }
        }

        /// <summary>
        /// 列宽一旦改变，完整地显示该行
        /// </summary>
        private void dataGridViewList_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            // ResizeDataGridView changes column widths and so raises this event again. The
            // Layoutting flag turns those nested calls into no-ops, and the other resize callers
            // set the same flag for that reason.
            if (!Layoutting)
            {
                Layoutting = true;
                ClassInterface.ResizeDataGridView(ref dataGridViewList);
                Layoutting = false;
            }
        }

        /// <summary>
        /// 鼠标离开单元格时隐藏详细信息
        /// </summary>
        private void dataGridViewList_CellMouseLeave(object sender, DataGridViewCellEventArgs e)
        {
            labelDetailTip.Hide();
        }

        /// <summary>
        /// 鼠标在某行时显示符合的详细信息
        /// </summary>
        private void dataGridViewList_CellMouseEnter(object sender, DataGridViewCellEventArgs e)
        {
            // Header cells have RowIndex -1 and get no tip. The row's order number is mapped to a
            // position in FormMain.PAL.PALListDS, and the same index is used in
            // FormMain.PAL.PALDetail, so the two must stay in the same order.
            if (e.RowIndex >= 0)
            {
                string ErrorMessage = "";
                string PALID = dataGridViewList[0, e.RowIndex].Value as string;
                int SelectedRow = -1;
                // GetRowNumber reports a missing order itself and leaves SelectedRow at -1, so no
                // tip is built.
                GetRowNumber(PALID, ref SelectedRow);

                if (SelectedRow >= 0)
                {
                    ClassLibraryOperation.PAL.ClassPALDetail PALDetailItem = ((ClassLibraryOperation.PAL.ClassPALDetail)FormMain.PAL.PALDetail[SelectedRow]);
                    // The detail object is loaded on every entry into a cell. An empty detail list
                    // yields an empty tip text, which is not shown.
                    if (PALDetailItem.Load(ref ErrorMessage))
                    {
                        string DetailTip = CreatDetailTip(PALDetailItem);
                        if (DetailTip != "")
                        {
                            this.labelDetailTip.Text = DetailTip;
                            labelDetailTip.Show();
                        }
                    }
                    else
                    {
                        ErrorMessage = ErrorMessage + "错误代码：0512091053。装载盈亏单详细列表失败。\n";
                        MessageBox.Show(this, ErrorMessage, "装载盈亏单详细列表失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
            }
        }

        /// <summary>
        /// 排序后回到存储的记录位置
        /// </summary>
        private void dataGridViewList_Sorted(object sender, EventArgs e)
        {
            // Restores the row saved in CurrentKeyValue by dataGridViewList_MouseDown before the
            // header click.
            SetListFoucs();
        }

        /// <summary>
        /// 显示或隐藏查找条件框
        /// </summary>
        private void buttonOpenFind_Click(object sender, EventArgs e)
        {
            // The button caption doubles as the panel's open or closed state, so any change to the
            // caption text must also be made in this comparison and the two assignments below.
            if (this.buttonOpenFind.Text == "打开查找&F")
            {
                // The staff, reason and warehouse lists are fetched once per window, on the first
                // opening of the panel.
                if (!this.FinderBaseInfoLoaded)
                {
                    ClassWaitMessage WaitMessageForm = new ClassWaitMessage("正在装载数据，请稍候......");
                    WaitMessageForm.Show();
                    this.LoadFinderBaseInfo();
                    this.FinderBaseInfoLoaded = true;
                    WaitMessageForm.Hide();
                }
                this.buttonOpenFind.Text = "关闭查找&F";
                this.panelFind.Show();
                // DX saves the grid's Left so that closing restores it. With the designer layout,
                // the grid moves from Left 8 to 173 (panel X 8 plus width 165) and its width
                // shrinks from 768 to 603. Closing adds the same width back.
                DX = dataGridViewList.Left;
                dataGridViewList.Left = panelFind.Location.X + panelFind.Size.Width;
                dataGridViewList.Width = dataGridViewList.Width - panelFind.Size.Width;

                panelFind.Top = dataGridViewList.Top;
                panelFind.Height = dataGridViewList.Height;
                Layoutting = true;
                ClassInterface.ResizeDataGridView(ref this.dataGridViewList);
                Layoutting = false;

                // The search dates start from the main range. The main pickers and the refresh
                // button stay disabled while the panel is open, so the main range cannot change
                // meanwhile.
                this.dateTimePickerFindFrom.Value = this.dateTimePickerFrom.Value;
                this.dateTimePickerFindTo.Value = this.dateTimePickerTo.Value;

                this.dateTimePickerFrom.Enabled = false;
                this.dateTimePickerTo.Enabled = false;
                this.buttonRefreshPALList.Enabled = false;

                // Each opening of the panel resets the conditions through buttonClear_Click.
                this.buttonClear_Click(sender, e);

                this.dateTimePickerFindFrom.Focus();
            }
            else
            {
                this.buttonOpenFind.Text = "打开查找&F";
                this.panelFind.Hide();
                dataGridViewList.Left = this.DX;
                dataGridViewList.Width = dataGridViewList.Width + panelFind.Size.Width;

                panelFind.Top = dataGridViewList.Top;
                Layoutting = true;
                ClassInterface.ResizeDataGridView(ref this.dataGridViewList);
                Layoutting = false;

                dateTimePickerFrom.Enabled = true;
                dateTimePickerTo.Enabled = true;
                buttonRefreshPALList.Enabled = true;
            }
        }

        /// <summary>
        /// 报盈数量下限输入框按回车时的校验
        /// </summary>
        private void textBoxPriceFrom_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter in the lower profit bound checks a non-empty entry with
            // ClassData.IsValidNumber and keeps focus there on failure. An empty box means no
            // bound and passes.
            if (e.KeyCode == Keys.Return)
            {
                if (this.textBoxProfitAmountFrom.Text.Trim() != "")
                {
                    if (!ClassData.IsValidNumber(this.textBoxProfitAmountFrom.Text.Trim()))
                    {
                        MessageBox.Show(this, "单价必须是不大于14位的数字（不含正负号和小数点，小数点后最多支持6位），请重新输入。", "单价无效", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        this.textBoxProfitAmountFrom.SelectAll();
                        this.textBoxProfitAmountFrom.Focus();
                        e.Handled = true;
                    }
                }
            }
        }

        /// <summary>
        /// 报盈数量上限输入框按回车时的校验
        /// </summary>
        private void textBoxPriceTo_KeyDown(object sender, KeyEventArgs e)
        {
            // Same check for the upper profit bound.
            if (e.KeyCode == Keys.Return)
            {
                if (this.textBoxProfitAmountTo.Text.Trim() != "")
                {
                    if (!ClassData.IsValidNumber(this.textBoxProfitAmountTo.Text.Trim()))
                    {
                        MessageBox.Show(this, "单价必须是不大于14位的数字（不含正负号和小数点，小数点后最多支持6位），请重新输入。", "单价无效", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        this.textBoxProfitAmountTo.SelectAll();
                        this.textBoxProfitAmountTo.Focus();
                        e.Handled = true;
                    }
                }
            }
        }

        /// <summary>
        /// 报亏数量下限输入框按回车时的校验
        /// </summary>
        private void textBoxAmountFrom_KeyDown(object sender, KeyEventArgs e)
        {
            // Same check for the lower loss bound, with a quantity message.
            if (e.KeyCode == Keys.Return)
            {
                if (this.textBoxLostAmountFrom.Text.Trim() != "")
                {
                    if (!ClassData.IsValidNumber(this.textBoxLostAmountFrom.Text.Trim()))
                    {
                        MessageBox.Show(this, "数量必须是不大于14位的数字（不含正负号和小数点，小数点后最多支持6位），请重新输入。", "数量无效", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        this.textBoxLostAmountFrom.SelectAll();
                        this.textBoxLostAmountFrom.Focus();
                        e.Handled = true;
                    }
                }
            }
        }

        /// <summary>
        /// 报亏数量上限输入框按回车时的校验
        /// </summary>
        private void textBoxAmountTo_KeyDown(object sender, KeyEventArgs e)
        {
            // Focus moves to the Find button first. Only an invalid value pulls focus back into
            // the box, with its text selected.
            if (e.KeyCode == Keys.Return)
            {
                this.buttonFind.Focus();
                if (this.textBoxLostAmountTo.Text.Trim() != "")
                {
                    if (!ClassData.IsValidNumber(this.textBoxLostAmountTo.Text.Trim()))
                    {
                        MessageBox.Show(this, "数量必须是不大于14位的数字（不含正负号和小数点，小数点后最多支持6位），请重新输入。", "数量无效", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        this.textBoxLostAmountTo.SelectAll();
                        this.textBoxLostAmountTo.Focus();
                        e.Handled = true;
                    }
                }
            }
        }

        /// <summary>
        /// 根据查找条件查找商品盈亏记录
        /// </summary>
        private void buttonFind_Click(object sender, EventArgs e)
        {
            string ErrorMessage = "";
            // From keeps the picker's time of day, while To is midnight after the chosen end day.
            DateTime MyDateFrom = dateTimePickerFindFrom.Value;    // 记录的起始日期
            Calendar c = CultureInfo.InvariantCulture.Calendar;
            DateTime MyDateTo = c.AddDays(dateTimePickerFindTo.Value.Date, 1);	// 记录的截止日期

            // Three steps run in order: FormMain.PAL.Load for the list, LoadData for DSAll, then
            // the field checks. Only when all three succeed does FillDSByFilter replace DS's rows,
            // and an empty grid afterwards is reported as no match.
            if (FormMain.PAL.Load(MyDateFrom, MyDateTo, ref ErrorMessage))
            {
                if (LoadData(MyDateFrom, MyDateTo, ref ErrorMessage))
                {
                    if (WhereDataValid(ref ErrorMessage))
                    {
                        FillDSByFilter();
                        if (dataGridViewList.RowCount == 0)
                        {
                            MessageBox.Show(this, "没有找到符合条件的任何信息。", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                    }
                    else
                    {
                        MessageBox.Show(this, ErrorMessage, "指定的条件无效", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
                else
                {
                    ErrorMessage = ErrorMessage + "错误代码：0608151600。装载盈亏单详细信息失败。\n";
                    MessageBox.Show(this, ErrorMessage, "查找失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    dataGridViewList.Focus();
                }
            }
            else
            {
                ErrorMessage = ErrorMessage + "错误代码：0609291638。装载盈亏单列表失败。\n";
                MessageBox.Show(this, ErrorMessage, "装载盈亏单列表失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// 检查查询条件框各输入域的值是否正确
        /// </summary>
        private bool WhereDataValid(ref string ErrorMessage)
        {
            // Every check appends to the same ErrorMessage instead of stopping, so one message
            // lists every bad field. Blank quantity boxes are skipped because an empty bound means
            // no condition.
            bool IsValid = true;
            ErrorMessage = "";
            ClassData.CheckStringLength(this.comboBoxWarehouse.Text.Trim(), 100, "店铺/仓库", ref ErrorMessage);
            ClassData.CheckStringLength(this.comboBoxStaff.Text.Trim(), 20, "经手人", ref ErrorMessage);
            ClassData.CheckStringLength(this.textBoxMerchandiseName.Text.Trim(), 200, "商品名称", ref ErrorMessage);

            if (this.textBoxProfitAmountFrom.Text.Trim() != "")
            {
                if (!ClassData.IsValidNumber(this.textBoxProfitAmountFrom.Text.Trim()))
                {
                    ErrorMessage = ErrorMessage + "报盈数量范围的最小范围必须为不大于14位的数字（不含正负号和小数点，小数点后最多支持6位）。\n";
                }
            }
            if (this.textBoxProfitAmountTo.Text.Trim() != "")
            {
                if (!ClassData.IsValidNumber(this.textBoxProfitAmountTo.Text.Trim()))
                {
                    ErrorMessage = ErrorMessage + "报盈数量范围的最大范围必须为不大于14位的数字（不含正负号和小数点，小数点后最多支持6位）。\n";
                }
            }
            if (this.textBoxLostAmountFrom.Text.Trim() != "")
            {
                if (!ClassData.IsValidNumber(this.textBoxLostAmountFrom.Text.Trim()))
                {
                    ErrorMessage = ErrorMessage + "报亏数量范围的最小范围必须为不大于14位的数字（不含正负号和小数点，小数点后最多支持6位）。\n";
                }
            }
            if (this.textBoxLostAmountTo.Text.Trim() != "")
            {
                if (!ClassData.IsValidNumber(this.textBoxLostAmountTo.Text.Trim()))
                {
                    ErrorMessage = ErrorMessage + "报亏数量范围的最大范围必须为不大于14位的数字（不含正负号和小数点，小数点后最多支持6位）。\n";
                }
            }
            ClassData.CheckStringLength(this.comboBoxReason.Text, 100, "盈亏原因", ref ErrorMessage);

            // Any collected text marks the conditions invalid and gets a heading line in front of
            // it.
            if (ErrorMessage != "")
            {
                ErrorMessage = "请检查以下项目：\n" + ErrorMessage;
                IsValid = false;
            }
            return IsValid;
        }

        /// <summary>
        /// 根据查询起止时间下载数据集
        /// </summary>
        private bool LoadData(DateTime DateFrom, DateTime DateTo, ref string ErrorMessage)
        {
            bool Success = false;

            // DSAll is reused when From and To equal those of the last successful load and Loaded
            // is still set. DeletePAL, AddDS, UpdateDS and the refresh button clear Loaded to
            // force a new fetch.
            if (DataDateFrom == DateFrom && DataDateTo == DateTo && Loaded == true)
            {
                // 如果数据已经下载就直接返回
                Success = true;
            }
            else
            {
                ClassWaitMessage WaitMessageForm = new ClassWaitMessage("正在查找数据，请稍候......");
                WaitMessageForm.Show();
                
                // The date pair and Loaded are stored only on success, so the next call after a
                // failed fetch tries again. Failure returns false with the error text from
                // LoadAllData.
                if (FormMain.PAL.LoadAllData(DateFrom, DateTo, ref DSAll, ref ErrorMessage))
                {
                    // 装载数据集成功后重窗体标志
                    this.DataDateFrom = DateFrom;
                    this.DataDateTo = DateTo;
                    Loaded = true;
                    Success = true;
                }

                WaitMessageForm.Hide();
            }
            return Success;
        }

        /// <summary>
        /// 转义过滤表达式中的单引号
        /// </summary>
        private static string EscapeFilterValue(string Value)
        {
            // Null becomes an empty string. Each single quote is doubled, so a'b becomes a''b and
            // stays one literal inside the quoted filter.
            if (Value == null)
            {
                return "";
            }
            return Value.Replace("'", "''");
        }

        /// <summary>
        /// 根据查找过渡生成新的数据集用于装载窗口数据表格
        /// </summary>
        private void FillDSByFilter()
        {
            // Builds a DataTable.Select expression by appending one "condition AND " piece per
            // filled field, then cuts off the last " AND ".
            DataRow[] foundRows;
            string ConditionExpress = "";

            string Warehouse = this.comboBoxWarehouse.Text.Trim();
            // The combo boxes' prompt entries and an empty text both mean no condition for that
            // field.
            if (Warehouse != "- 请选择 -" && Warehouse != "")
            {
                ConditionExpress = ConditionExpress + "仓库='" + EscapeFilterValue(Warehouse) + "' AND ";
            }
            string Staff = this.comboBoxStaff.Text.Trim();
            if (Staff != "- 请选择 -" && Staff != "- 请输入或选择 -" && Staff != "")
            {
                ConditionExpress = ConditionExpress + "经手人='" + EscapeFilterValue(Staff) + "' AND ";
            }
            string Reason = this.comboBoxReason.Text.Trim();
            if (Reason != "- 请选择 -" && Reason != "- 请输入或选择 -" && Reason != "")
            {
                ConditionExpress = ConditionExpress + "盈亏原因='" + EscapeFilterValue(Reason) + "' AND ";
            }
            string MerchandiseName = this.textBoxMerchandiseName.Text.Trim();
            // The merchandise condition uses operatingMerchandiseID, which the selection button or
            // Enter in the name box sets, not the typed text.
            if (MerchandiseName != "")
            {
                ConditionExpress = ConditionExpress + "商品内码='" + EscapeFilterValue(operatingMerchandiseID) + "' AND ";
            }
            string ProfitAmountFrom = this.textBoxProfitAmountFrom.Text.Trim();
            string ProfitAmountTo = this.textBoxProfitAmountTo.Text.Trim();
            // With only one bound filled, the filter matches that exact quantity. With both filled
            // it becomes an inclusive range, so 2 and 5 give 报盈数量>=2 AND 报盈数量<=5. A value failing
            // IsValidNumber adds no condition.
            if (ProfitAmountFrom != "" && ProfitAmountTo == "")
            {
                if (ClassData.IsValidNumber(ProfitAmountFrom))
                {
                    decimal ProfitAmountFromNum;
                    ProfitAmountFromNum = decimal.Parse(ProfitAmountFrom);
                    ConditionExpress = ConditionExpress + "报盈数量=" + ProfitAmountFromNum.ToString() + " AND ";
                }
            }
            else if (ProfitAmountFrom == "" && ProfitAmountTo != "")
            {
                if (ClassData.IsValidNumber(ProfitAmountTo))
                {
                    decimal ProfitAmountToNum;
                    ProfitAmountToNum = decimal.Parse(ProfitAmountTo);
                    ConditionExpress = ConditionExpress + "报盈数量=" + ProfitAmountToNum.ToString() + " AND ";
                }
            }
            else if (ProfitAmountFrom != "" && ProfitAmountTo != "")
            {
                if (ClassData.IsValidNumber(ProfitAmountFrom) && ClassData.IsValidNumber(ProfitAmountTo))
                {
                    decimal ProfitAmountFromNum;
                    decimal ProfitAmountToNum;
                    ProfitAmountFromNum = decimal.Parse(ProfitAmountFrom);
                    ProfitAmountToNum = decimal.Parse(ProfitAmountTo);
                    ConditionExpress = ConditionExpress + "报盈数量>=" + ProfitAmountFromNum.ToString() + " AND 报盈数量<=" + ProfitAmountToNum.ToString() + " AND ";
                }
            }
            string LostAmountFrom = this.textBoxLostAmountFrom.Text.Trim();
            string LostAmountTo = this.textBoxLostAmountTo.Text.Trim();
            // The loss quantity bounds follow the same three cases as the profit bounds.
            if (LostAmountFrom != "" && LostAmountTo == "")
            {
                if (ClassData.IsValidNumber(LostAmountFrom))
                {
                    decimal LostAmountFromNum;
                    LostAmountFromNum = decimal.Parse(LostAmountFrom);
                    ConditionExpress = ConditionExpress + "报亏数量=" + LostAmountFromNum.ToString() + " AND ";
                }
            }
            else if (LostAmountFrom == "" && LostAmountTo != "")
            {
                if (ClassData.IsValidNumber(LostAmountTo))
                {
                    decimal LostAmountToNum;
                    LostAmountToNum = decimal.Parse(LostAmountTo);
                    ConditionExpress = ConditionExpress + "报亏数量=" + LostAmountToNum.ToString() + " AND ";
                }
            }
            else if (LostAmountFrom != "" && LostAmountTo != "")
            {
                if (ClassData.IsValidNumber(LostAmountFrom) && ClassData.IsValidNumber(LostAmountTo))
                {
                    decimal LostAmountFromNum;
                    decimal LostAmountToNum;
                    LostAmountFromNum = decimal.Parse(LostAmountFrom);
                    LostAmountToNum = decimal.Parse(LostAmountTo);
                    ConditionExpress = ConditionExpress + "报亏数量>=" + LostAmountFromNum.ToString() + " AND 报亏数量<=" + LostAmountToNum.ToString() + " AND ";
                }
            }
            if (ConditionExpress.Length > 0)
            {
                // Removes the trailing " AND ", which is five characters long, so "仓库='A' AND "
                // becomes "仓库='A'". An expression left empty makes Select return every row.
                ConditionExpress = ConditionExpress.Substring(0, ConditionExpress.Length - 5);
            }

            // DSAll can return several matching rows with the same order number. ExistInDS lets
            // only the first into DS, so each order is listed once.
            foundRows = DSAll.Tables[0].Select(ConditionExpress);

            // DS is bound to the grid, so clearing and refilling its first table updates the list
            // in place. The import needs DS.Tables[0] to exist from RefreshPALList.
            DS.Clear();
            for (int i = 0; i < foundRows.Length; i++)
            {
                string PALID = foundRows[i]["盈亏单编号"].ToString();
                if (!ExistInDS(PALID, DS))
                {
                     DS.Tables[0].ImportRow(foundRows[i]);
                }
            }
        }

        /// <summary>
        /// 检查指定的商品盈亏记录是否已经存在参数指定的数据集中
        /// </summary>
        private bool ExistInDS(string PALID, DataSet DS)
        {
            // Linear scan of DS's first table, using an exact, case-sensitive comparison of each
            // row's order number as a string.
            bool Exist = false;
            for (int i = 0; i < DS.Tables[0].Rows.Count; i++)
            {
                string MiscellaneousID = DS.Tables[0].Rows[i]["盈亏单编号"].ToString();
                if (PALID == MiscellaneousID)
                {
                    Exist = true;
                    break;
                }
            }
            return Exist;
        }

        /// <summary>
        /// 选择商品
        /// </summary>
        private void buttonSelectMerchandise_Click(object sender, EventArgs e)
        {
            string ErrorMessage = "";
            // The chosen ID is kept in operatingMerchandiseID for FillDSByFilter. Its category
            // becomes DefaultCategory, which is passed to the tree on the next selection.
            operatingMerchandiseID = ChooseMerchandiseInTree(DefaultCategory, ref ErrorMessage);
            // Success is judged by an empty ErrorMessage, not by the returned ID.
            if (ErrorMessage == "")
            {
                this.DefaultCategory = FormMain.MerchandiseInfo.GetMerchandiseCategoryCode(operatingMerchandiseID);
                this.textBoxMerchandiseName.Text = FormMain.MerchandiseInfo.GetMerchandiseShowName(operatingMerchandiseID);
            }
            else
            {
                MessageBox.Show(this, ErrorMessage, "选择商品失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// 以树形结构方式选择商品
        /// </summary>
        /// <param name="DefaultCategoryName">默认的商品分类</param>
        /// <returns>商品编码</returns>
        private string ChooseMerchandiseInTree(string DefaultCategoryName, ref string ErrorMessage)
        {
            string MerchandiseID = "";

            //基本信息不要求装载已存储商品的详细资料，但要求装载无二次录入商品的详细资料
            if (FormMain.MerchandiseInfo.MerchandiseListLoad("是", ref ErrorMessage))
            {
                // 因为检查使用面板方式选择商品，必须使用模式窗体
                FormChooseMerchandiseInTree MerchandiseForm = new FormChooseMerchandiseInTree(DefaultCategoryName, "");
                // The result is read from the shared FormMain.ChoosedMerchandiseID after the
                // dialog closes. Dispose is called explicitly because a form shown with ShowDialog
                // is not disposed when it closes.
                MerchandiseForm.ShowDialog(this);
                MerchandiseID = FormMain.ChoosedMerchandiseID;
                MerchandiseForm.Dispose();
            }
            else
            {
                ErrorMessage = ErrorMessage + "错误代码：0602131800。装载商品基本信息列表失败。\n";
            }
            return MerchandiseID;
        }

        /// <summary>
        /// Wired to the name box's KeyDown and does nothing. Enter in that box is handled in
        /// textBoxMerchandiseName_KeyPress.
        /// </summary>
        private void textBoxMerchandiseName_KeyDown(object sender, KeyEventArgs e)
        {
        }

        /// <summary>
        /// 按照日期范围刷新商品盈亏记录列表
        /// </summary>
        private void RefreshPALList()
        {
            // The range runs from midnight of the From day to midnight after the To day. For the
            // default range from FormPAL_Load, that is day 1 of this month up to day 1 of the next
            // month.
            Calendar c = CultureInfo.InvariantCulture.Calendar;
            DateTime DateFrom = dateTimePickerFrom.Value.Date;	// 记录的起始日期
            DateTime DateTo = c.AddDays(dateTimePickerTo.Value.Date, 1);	// 记录的截止日期
            string ErrorMessage = "";

            if (FormMain.PAL.Load(DateFrom, DateTo, ref ErrorMessage))
            {
                // DS is replaced by a copy of the shared PALListDS, so AddDS, UpdateDS and
                // DeleteDS edit only this form's copy. AutoGenerateColumns is off, so only the
                // five designer columns, matched by DataPropertyName, are shown.
                DS.Clear();
                DS = FormMain.PAL.PALListDS.Copy();
                this.dataGridViewList.AutoGenerateColumns = false;
                this.dataGridViewList.DataSource = DS;
                this.dataGridViewList.DataMember = DS.Tables[0].TableName;
            }
            else
            {
                ErrorMessage = ErrorMessage + "错误代码：0602131530。装载盈亏单失败。\n";
                MessageBox.Show(this, ErrorMessage, "装载盈亏单列表失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// 根据输入的条件使按纽的信息为活或失效
        /// </summary>
        private void EnableButtons(bool State)
        {
            // New, Find, Help, Refresh, Close and both date pickers follow State directly. Modify
            // and Delete are turned off for false, but turned on for true only with modify
            // permission.
            this.buttonNew.Enabled = State;
            if (State == false)
            {
                buttonModify.Enabled = State;	// 如果按纽失效为修改按纽，否则看该类信息是否有修改的权限
                buttonDelete.Enabled = State;	// 如果按纽失效为删除按纽，否则看该类信息是否有删除的权限
            }
            else
            {
                if (FormMain.currentStaffModifyPermission)
                {
                    buttonModify.Enabled = State;	// 如果按纽失效为修改按纽，否则看该类信息是否有修改的权限
                    buttonDelete.Enabled = State;	// 如果按纽失效为删除按纽，否则看该类信息是否有删除的权限
                }
            }

            this.buttonOpenFind.Enabled = State;
            this.buttonHelp.Enabled = State;
            this.buttonRefreshPALList.Enabled = State;
            this.buttonClose.Enabled = State;
            this.dateTimePickerFrom.Enabled = State;
            this.dateTimePickerTo.Enabled = State;
        }
        /// <summary>
        /// 根据商品盈亏T记录的主键找到指定的商品盈亏记录纪录并让它变成选中状态
        /// </summary>
        public void SelectRow(string PALID)
        {
            // Compares case-insensitively against column 0 of each grid row and makes the first
            // match current. No match leaves the current cell unchanged.
            for (int i = 0; i < dataGridViewList.RowCount; i++)
            {
                if (PALID.ToUpper() == dataGridViewList[0, i].Value.ToString().ToUpper())
                {
                    this.dataGridViewList.CurrentCell = this.dataGridViewList[0, i];
                    break;
                }
            }
        }

        /// <summary>
        /// 删除商品盈亏记录
        /// </summary>
        /// <returns>删除商品盈亏记录是否成功</returns>
        public bool DeletePAL(string PALID, ref string ErrorMessage)
        {
            bool Success = false;
            // FormMain.PAL.Delete performs the deletion. Only on success is the row removed from
            // DS and Loaded cleared, so the next search reloads DSAll.
            if (FormMain.PAL.Delete(PALID, ref ErrorMessage))
            {
                DeleteDS(PALID);
                Loaded = false;
                // Whatever row the grid now reports as current is marked selected. With no current
                // cell, Y is -1 and this step is skipped.
                int Selected = this.dataGridViewList.CurrentCellAddress.Y;
                if (Selected >= 0)
                {
                    dataGridViewList.Rows[Selected].Selected = true;
                }
                Success = true;

            }
            return Success;
        }
        /// <summary>
        /// 把装载过的商品盈亏记录内容复制到数据集
        /// </summary>
        public void AddDS(string PALID)
        {
            DataRow[] foundRows;
            // Copies the order's row from the shared PALListDS into DS, and leaves DS unchanged if
            // the order is not found. Loaded is cleared so the next search fetches DSAll again.
            Loaded = false;
            string filter = "盈亏单编号='" + EscapeFilterValue(PALID) + "'";
            foundRows = FormMain.PAL.PALListDS.Tables[0].Select(filter);
            if (foundRows.Length > 0)
            {
                DataRow MyRow = foundRows[0];
                DS.Tables[0].ImportRow(MyRow);
            }
        }

        /// <summary>
        /// 更改商品盈亏记录
        /// </summary>
        public void UpdateDS(string OldPALID, string PALID, DateTime PALIDDate, string Warehouse, string Staff, string Memo)
        {
            // Finds the row by the old ID, trimmed and compared case-insensitively, and overwrites
            // the five listed columns, so an edit may change the order number itself. No match
            // changes nothing.
            Loaded = false;
            for (int i = 0; i < DS.Tables[0].Rows.Count; i++)
            {
                string VariableIDT = DS.Tables[0].Rows[i]["盈亏单编号"].ToString();
                VariableIDT = VariableIDT.Trim();
                if (VariableIDT.ToUpper() == OldPALID.Trim().ToUpper())
                {
                    DS.Tables[0].Rows[i]["盈亏单编号"] = PALID;
                    DS.Tables[0].Rows[i]["日期"] = PALIDDate;
                    DS.Tables[0].Rows[i]["仓库"] = Warehouse;
                    DS.Tables[0].Rows[i]["经手人"] = Staff;
                    DS.Tables[0].Rows[i]["说明"] = Memo;
                    break;
                }
            }
        }

        /// <summary>
        /// 删除商品盈亏记录
        /// </summary>
        public void DeleteDS(string PALID)
        {
            // Removes only the first row whose trimmed ID matches, ignoring case.
            for (int i = 0; i < DS.Tables[0].Rows.Count; i++)
            {
                string VariableIDF =  DS.Tables[0].Rows[i]["盈亏单编号"].ToString();
                VariableIDF = VariableIDF.Trim();
                if (VariableIDF.ToUpper() == PALID.Trim().ToUpper())
                {
                    DS.Tables[0].Rows.RemoveAt(i);
                    break;
                }
            }
        }

        /// <summary>
        /// 找到被选中的行
        /// </summary>
        private int GetSelectedRowNumber()
        {
            // Returns the index of the first selected grid row, or -1 when no row is selected.
            int i;
            int SelectedRow = -1;
            for (i = 0; i < this.dataGridViewList.RowCount; i++)
            {
                if (this.dataGridViewList.Rows[i].Selected)
                {
                    SelectedRow = i;
                    break;
                }
            }
            return SelectedRow;
        }

        /// <summary>
        /// 选择行
        /// </summary>
        private void SelectRow(int SelectedRow)
        {
            // An index outside 0 to RowCount-1 falls back to the last row, so 7 in a five-row grid
            // selects row 4. An empty grid is left as it is.
            if (SelectedRow >= 0 && SelectedRow < dataGridViewList.RowCount)
            {
                dataGridViewList.CurrentCell = dataGridViewList[0, SelectedRow];
            }
            else
            {
                if (dataGridViewList.RowCount > 0)
                {
                    dataGridViewList.CurrentCell = dataGridViewList[0, dataGridViewList.RowCount - 1];
                }
            }
        }

        /// <summary>
        /// 回到存储的记录位置
        /// </summary>
        private void SetListFoucs()
        {
            // Makes current the first row whose order number exactly equals CurrentKeyValue. An
            // unmatched value leaves the row where the sort put it.
            for (int i = 0; i < dataGridViewList.RowCount; i++)
            {
                if (dataGridViewList[0, i].Value.ToString() == this.CurrentKeyValue)
                {
                    this.dataGridViewList.CurrentCell = dataGridViewList[0, i];
                    break;
                }
            }
        }

        /// <summary>
        /// 根据盈亏单编号找到ListDS里面的行编号
        /// </summary>
        private void GetRowNumber(string PALID, ref int RowNumber)
        {
            bool Found = false;
            // RowNumber is reset to -1 first, so callers see -1 when no row matches. The match
            // ignores case, and a miss is also reported to the user.
            RowNumber = -1;
            for (int i = 0; i < FormMain.PAL.PALListDS.Tables[0].Rows.Count; i++)
            {
                if (PALID.ToUpper() == FormMain.PAL.PALListDS.Tables[0].Rows[i]["盈亏单编号"].ToString().ToUpper())
                {
                    RowNumber = i;
                    Found = true;
                    break;
                }
            }
            if (Found == false)
            {
                MessageBox.Show(this, "准备盈亏单基本信息失败，请将此问题向管理员汇报。", "准备数据失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// 生成详细数据文本
        /// </summary>
        private string CreatDetailTip(ClassLibraryOperation.PAL.ClassPALDetail PALDetailItem)
        {
            string DetailTip = "";
            // Builds one line per detail row as "number - kind / name / unit / quantity", adding "
            // / reason" when the reason is not empty. Line breaks go only between rows, never
            // after the last one.
            for (int i = 0; i < PALDetailItem.PALDetailListDS.Tables[0].Rows.Count; i++)
            {
                string DetailID = PALDetailItem.PALDetailListDS.Tables[0].Rows[i]["单内序号"].ToString();
                string Type = PALDetailItem.PALDetailListDS.Tables[0].Rows[i]["盈亏种类"].ToString();
                string MerchandiseName = PALDetailItem.PALDetailListDS.Tables[0].Rows[i]["商品名称"].ToString();
                string CompanyName = PALDetailItem.PALDetailListDS.Tables[0].Rows[i]["计量单位"].ToString();
                string ProfitAmount = PALDetailItem.PALDetailListDS.Tables[0].Rows[i]["报盈数量"].ToString();
                // A quantity that fails to parse is shown as 0. The 0.###### format drops trailing
                // zeros, so 5.500000 becomes 5.5 and 3.000000 becomes 3.
                if (ProfitAmount.Length > 0)
                {
                    decimal ProfitAmountDecimal = 0.0m;
                    try
                    {
                        ProfitAmountDecimal = decimal.Parse(ProfitAmount);
                    }
                    catch
                    {
                    }
                    ProfitAmount = ProfitAmountDecimal.ToString("0.######");
                }
                string LostAmount = PALDetailItem.PALDetailListDS.Tables[0].Rows[i]["报亏数量"].ToString();
                if (LostAmount.Length > 0)
                {
                    decimal LostAmountDecimal = 0.0m;
                    try
                    {
                        LostAmountDecimal = decimal.Parse(LostAmount);
                    }
                    catch
                    {
                    }
                    LostAmount = LostAmountDecimal.ToString("0.######");
                }
                string Memo = PALDetailItem.PALDetailListDS.Tables[0].Rows[i]["盈亏原因"].ToString();
                DetailTip = DetailTip + DetailID + " - ";
                DetailTip = DetailTip + Type + " / ";
                DetailTip = DetailTip + MerchandiseName + " / ";
                DetailTip = DetailTip + CompanyName + " / ";

                // Rows whose kind is exactly 报盈 show the profit quantity, and every other kind
                // shows the loss quantity.
                if (Type == "报盈")
                {
                    DetailTip = DetailTip + ProfitAmount;
                }
                else
                {
                    DetailTip = DetailTip + LostAmount;
                }
                if (Memo.Length > 0)
                {
                    DetailTip = DetailTip + " / " + Memo;
                }
                if (i != PALDetailItem.PALDetailListDS.Tables[0].Rows.Count - 1)
                {
                    DetailTip = DetailTip + "\n";
                }
            }
            return DetailTip;
        }

        /// <summary>
        /// 初始化表格查询右侧查询条件列的下拉框和文本框
        /// </summary>
        private void LoadFinderBaseInfo()
        {
            // 经手人
            LoadStaffList();
            // Each list is filled and its first entry selected. buttonClear_Click later selects
            // index 0 in all three boxes again.
            this.comboBoxStaff.SelectedIndex = 0;

            // 盈亏原因
            LoadReasonList();
            this.comboBoxReason.SelectedIndex = 0;

            // 仓库
            LoadWarehouseList();
            this.comboBoxWarehouse.SelectedIndex = 0;
        }

        /// <summary>
        /// 装载商品盈亏的原因列表
        /// </summary>
        private void LoadReasonList()
        {
            string ErrorMessage = "";
            // On failure, the error code is appended and shown, and the combo box keeps whatever
            // items it had.
            if (FormMain.PALReason.Load(ref ErrorMessage))
            {
                FormMain.PALReason.FillComboBox(ref this.comboBoxReason, 1);
            }
            else
            {
                ErrorMessage = ErrorMessage + "错误代码：0602131750。装载盈亏原因列表失败。\n";
                MessageBox.Show(this, ErrorMessage, "装载盈亏原因列表失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// 装载员工信息的列表
        /// </summary>
        private void LoadStaffList()
        {
            string ErrorMessage = "";
            if (FormMain.Staff.Load(ref ErrorMessage))
            {
                FormMain.Staff.FillComboBox(ref this.comboBoxStaff, 1);
            }
            else
            {
                ErrorMessage = ErrorMessage + "错误代码：0512131634。装载员工信息列表失败。\n";
                MessageBox.Show(this, ErrorMessage, "装载员工信息列表失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// 装载仓库/店铺信息的列表
        /// </summary>
        private void LoadWarehouseList()
        {
            string ErrorMessage = "";
            if (FormMain.Warehouse.Load(ref ErrorMessage))
            {
                FormMain.Warehouse.FillComboBox(ref this.comboBoxWarehouse);
            }
            else
            {
                ErrorMessage = ErrorMessage + "错误代码：0512131637。装载店铺/仓库信息列表失败。\n";
                MessageBox.Show(this, ErrorMessage, "装载店铺/仓库信息列表失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }

        }

        /// <summary>
        /// 根据商品盘点记录自动生成商品盈亏单
        /// </summary>
        private bool AutoGenerateFromCheckStorage(ref string PALID, ref string ErrorMessage)
        {
            bool Success = false;
            // Returns true only when AddFromCheckStorage succeeds. That call fills PALID and
            // ErrorMessage.
            if (FormMain.PAL.AddFromCheckStorage(this.AutoGenerateFromCheckStorageID, this.AutoGenerateMerchandiseIDs, AutoGenerateMerchandiseNames, ref PALID, ref ErrorMessage))
            {
                Success = true;
            }
            return Success;
        }

        /// <summary>
        /// 定义商品盈亏单管理窗体快捷键同按钮的对应关系
        /// </summary>
        private void FormPAL_KeyDown(object sender, KeyEventArgs e)
        {
            // Alt+Enter runs the search wherever focus is and marks the key handled. Plain Enter
            // is turned into a Tab, so it moves through the fields in tab order.
            if (e.KeyCode == Keys.Return)
            {
                if (e.Alt)
                {
                    buttonFind_Click(sender, e);
                    e.Handled = true;
                }
                else
                {
                    SendKeys.Send("{TAB}");
                }
            }
        }

        /// <summary>
        /// 清除查找条件
        /// </summary>
        private void buttonClear_Click(object sender, EventArgs e)
        {
            // Resets every condition to its first entry or to empty text. The date range inside
            // the panel is left as it is.
            this.comboBoxWarehouse.SelectedIndex = 0;
            this.comboBoxStaff.SelectedIndex = 0;
            this.textBoxMerchandiseName.Text = "";

            this.textBoxProfitAmountFrom.Text = "";
            this.textBoxProfitAmountTo.Text = "";

            this.textBoxLostAmountFrom.Text = "";
            this.textBoxLostAmountTo.Text = "";

            this.comboBoxReason.SelectedIndex = 0;
        }

        /// <summary>
        /// 如果数据表格大小改变调整列的大小来用满表格
        /// </summary>
        private void dataGridViewList_Resize(object sender, EventArgs e)
        {
            // The Layoutting flag keeps the column-width handler from resizing again while this
            // resize runs. The panel height is kept equal to the grid's height.
            Layoutting = true;
            ClassInterface.ResizeDataGridView(ref this.dataGridViewList);
            Layoutting = false;
            this.panelFind.Height = this.dataGridViewList.Height;
        }

        /// <summary>
        /// 激活帮助系统
        /// </summary>
        private void buttonHelp_Click(object sender, EventArgs e)
        {
            // Shows a fixed message box without an owner window.
            MessageBox.Show("帮助文档正在制作中，请随时关注浩莲网站。");
        }
        /// <summary>
        /// 在商品名称文本框中按【Enter】键的处理
        /// </summary>
        private void textBoxMerchandiseName_KeyPress(object sender, KeyPressEventArgs e)
        {
            // KeyChar 13 is Enter. It is marked handled so the multiline box does not insert a
            // line break.
            if (e.KeyChar == 13)
            {
                e.Handled = true;
                string ErrorMessage = "";
                string NameOrID = textBoxMerchandiseName.Text.Trim();
                if (NameOrID != "")
                {
                    // 检查商品名称的长度是否合法
                    if (ClassData.CheckStringLength(NameOrID, 200, "商品名称", ref ErrorMessage))
                    {
                        //基本信息不要求装载已存储商品的详细资料，但要求装载无二次录入商品的详细资料
                        if (FormMain.MerchandiseInfo.MerchandiseListLoad("是", ref ErrorMessage))
                        {
                            // MerchandiseListDecode looks the text up as a name or code. A
                            // non-null row supplies the internal ID, the box then shows the
                            // display name for that ID, and focus moves to the selection button.
                            DataRow MerchandiseItem = FormMain.MerchandiseInfo.MerchandiseListDS.Tables[0].NewRow();
                            MerchandiseItem = FormMain.MerchandiseInfo.MerchandiseListDecode(NameOrID, false);
                            if (MerchandiseItem != null)
                            {
                                operatingMerchandiseID = MerchandiseItem["商品内码"].ToString();
                                textBoxMerchandiseName.Text = FormMain.MerchandiseInfo.GetMerchandiseShowName(operatingMerchandiseID);
                                buttonSelectMerchandise.Focus();
                            }
                            else
                            {
                                // An unknown entry clears operatingMerchandiseID, so the search
                                // does not keep an earlier choice, and selects the text for
                                // retyping.
                                MessageBox.Show(this, "无此商品，请核对后重新输入。", "商品名称或编码无效", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                operatingMerchandiseID = "";
                                textBoxMerchandiseName.SelectAll();
                                textBoxMerchandiseName.Focus();
                            }
                        }
                        else
                        {
                            ErrorMessage = ErrorMessage + "错误代码：0504090900。装载商品基本信息列表失败。\n";
                            MessageBox.Show(this, ErrorMessage, "装载商品基本信息列表失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            // When the list cannot be loaded, both the box and the ID are cleared
                            // and focus returns to the box.
                            textBoxMerchandiseName.Text = "";
                            operatingMerchandiseID = "";
                            textBoxMerchandiseName.Focus();
                        }
                    }
                    else
                    {
                        // A failed length check clears the box and the ID the same way, showing
                        // the length message.
                        MessageBox.Show(this, ErrorMessage, "装载商品基本信息列表失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        textBoxMerchandiseName.Text = "";
                        operatingMerchandiseID = "";
                        textBoxMerchandiseName.Focus();
                    }
                }
            }
        }
    }

}
