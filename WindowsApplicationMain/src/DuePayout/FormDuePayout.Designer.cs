using System;
using System.Windows.Forms;

namespace WindowsApplicationMain.DuePayout
{
    public partial class FormDuePayout : Form
    {
        private bool FirstActive = true;                //是否是第一次显示
        private System.Data.DataSet DS = new System.Data.DataSet();   //列表显示的数据集
        private string CurrentKeyValue = "";            //当前选择中的行的应付账款付款单编号
        private System.Data.DataSet DSAll = new System.Data.DataSet();   //所有的数据集
        private DateTime DataDateFrom = DateTime.Now;      //当前列表中数据范围的开始日期
        private DateTime DataDateTo = DateTime.Now;        //当前列表中数据范围的结束日期
        private int WindowWidth;                        //窗口宽度
        private int WindowHeight;                       //窗口高度
        private int DX;                                 //打开查找面板前列表的左边位置
        private bool FinderBaseInfoLoaded = false;      //查找信息是否已装载
        private bool Layoutting = false;                //是否正在调整列宽
        private int MouseX;                             //鼠标横坐标
        private int MouseY;                             //鼠标纵坐标
  
        public FormDuePayout()
        {
            InitializeComponent();

            WindowWidth = this.Width;
            WindowHeight = this.Height;
        }

        private void FormDuePayout_Load(object sender, EventArgs e)
        {
            //设置输入法为汉字输入法，将鼠标定位在第一个输入框中
            ClassLibraryCommon.ClassInterface.SetImeToHangul(this.Controls);
            this.KeyPreview = true;               //开启窗口键盘事件
            this.Refresh();

            //设置日期范围起始为本月1日到本月最后一天
            int CurrentYear;
            CurrentYear = DateTime.Now.Year;
            int CurrentMonth;
            CurrentMonth = DateTime.Now.Month;

            string TempDateString;
            TempDateString = CurrentYear.ToString("0000") + "/" + CurrentMonth.ToString("00") + "/01";
            DateTime TempDateStart;
            TempDateStart = System.Convert.ToDateTime(TempDateString);
            dateTimePickerFrom.Value = TempDateStart;

            DateTime TempDateEnd;
            int TempYear;
            TempYear = CurrentYear;
            int TempMonth;
            TempMonth = CurrentMonth;
            TempMonth += 1;
            if (TempMonth > 12)
            {
                TempMonth = 1;
                TempYear++;
            }
            TempDateString = TempYear.ToString("0000") + "/" + TempMonth.ToString("00") + "/01";
            TempDateEnd = System.Convert.ToDateTime(TempDateString);

            //计算本月最后一天
            System.Globalization.Calendar myCalendar = System.Globalization.CultureInfo.InvariantCulture.Calendar;
            DateTime TempDate;
            TempDate = myCalendar.AddDays(TempDateEnd, -1);
            dateTimePickerTo.Value = TempDate;

            //根据员工的权限决定是否允许修改和删除
            if (!FormMain.currentStaffModifyPermission)
            {
                buttonModify.Enabled = false;
                buttonDelete.Enabled = false;
                this.删除ToolStripMenuItem.Enabled = false;
                this.修改ToolStripMenuItem.Enabled = false;
            }

        }

        private void FormDuePayout_Activated(object sender, EventArgs e)
        {
            if (FirstActive) //第一次显示当前窗口
            {
                //自动最大化窗口
                this.WindowState = FormWindowState.Maximized;

                //自动限制列表中列的最大宽度，列宽之和不得大于显示区域的宽度
                Layoutting = true;
                ClassLibraryCommon.ClassInterface.ResizeDataGridView(ref dataGridViewList);
                Layoutting = false;

                this.Refresh();     //刷新窗口显示
                FirstActive = false;

                EnableButtons(false);

                ClassLibraryCommon.ClassWaitMessage WaitMessage = new ClassLibraryCommon.ClassWaitMessage("正在装载数据，请稍候......"); 
                WaitMessage.Show();
                RefreshDuePayoutList();

                WaitMessage.Hide();

                EnableButtons(true);

                labelWhereTip.Visible = true;
                labelTotalMoney.Visible = true;
                dataGridViewList.Focus();   //鼠标放在进货单列表中
            }
        }

        private void RefreshDuePayoutList()
        {
            System.Globalization.Calendar myCalendar = System.Globalization.CultureInfo.InvariantCulture.Calendar;
            DateTime DateStart = dateTimePickerFrom.Value.Date;                              //开始日期
            DateTime DateEnd = myCalendar.AddDays(dateTimePickerTo.Value.Date, 1);     //结束日期

            string ErrorMessage = "";
            FormMain.DuePayout.Loaded = false;
            if (FormMain.DuePayout.Load(DateStart, DateEnd, ref ErrorMessage))    //装载进货单数据
            {
                DS.Clear();
                DS= FormMain.DuePayout.DuePayoutListDS.Copy(); 
                dataGridViewList.AutoGenerateColumns = false;
                dataGridViewList.DataSource = DS;
                dataGridViewList.DataMember = DS.Tables[0].TableName;
                ShowSummary();
            }
            else
            {
                ErrorMessage += "错误代码：0503121745。装载付款单失败。\n";
                System.Windows.Forms.MessageBox.Show(this, ErrorMessage, "装载付款单列表失败", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
            }
        }

        private void EnableButtons(bool State)    //enable按钮组，便于在处理关联操作时组件失效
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
            buttonRefreshDuePayoutList.Enabled = State;
            buttonHelp.Enabled = State;
            buttonClose.Enabled = State;
            dateTimePickerFrom.Enabled = State;
            dateTimePickerTo.Enabled = State;
            buttonCheck.Enabled = State;
        }

       

        private void buttonNew_Click(object sender, EventArgs e)   //新增付款单付款单
        {
            FormInputDuePayout InputDuePayoutBasic = new FormInputDuePayout(this, "", -1);
            InputDuePayoutBasic.ShowDialog(this);
            dataGridViewList.Focus();   //鼠标放在进货单列表中
        }

        private void buttonModify_Click(object sender, EventArgs e)   //修改付款单单号
        {
            string ErrorMessage = "";
            if (dataGridViewList.CurrentRow != null)
            {
                string SelectedRow;
                String TempString;
                TempString = dataGridViewList[0, dataGridViewList.CurrentCellAddress.Y].Value as String;
                SelectedRow = TempString;
                SelectedRow = SelectedRow.Trim();

                int RowNumber;
                RowNumber = -1;
                string VendorName;
                VendorName = "";
                string AccountName;
                AccountName = "";
                GetRowNumber(SelectedRow, ref RowNumber, ref VendorName, ref AccountName);


                bool Suceeded;
                Suceeded = true;
                //检查往来单位是否存在
                if (!BargainerExist(VendorName, ref ErrorMessage))
                {
                    Suceeded = false;
                }
                else if (!AccountExist(AccountName, ref ErrorMessage))         //检查账户是否存在
                {
                    Suceeded = false;
                }
                if (Suceeded)
                {
                    FormInputDuePayout InputDuePayoutBasic = new FormInputDuePayout(this, SelectedRow, RowNumber);
                    InputDuePayoutBasic.ShowDialog(this);
                }
            }
            else
            {
                System.Windows.Forms.MessageBox.Show(this, "请先选择需要修改的付款单。", "提示", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
            }
            dataGridViewList.Focus();   //鼠标放在进货单列表中
        }

        public void SelectRow(string DuePayoutID)
        {
            for (int i = 0; i < dataGridViewList.RowCount; i++)
            {
                if (DuePayoutID.ToUpper() == dataGridViewList[0, i].Value.ToString().ToUpper())
                {
                    dataGridViewList.CurrentCell = dataGridViewList[0, i];
                    break;
                }
            }
        }

        private void buttonDelete_Click(object sender, EventArgs e)   //删除付款单
        {
            if (dataGridViewList.CurrentRow != null)
            {
                String TempString;
                TempString = dataGridViewList[0, dataGridViewList.CurrentCellAddress.Y].Value as String;
                string DuePayoutID = TempString.Trim();

                if (System.Windows.Forms.MessageBox.Show(this, "是否删除付款单编号为 “" + DuePayoutID + "” 的付款单？"
                    + "\n删除付款单时，系统会自动退回和该付款单有关的所有账目。"
                    + "\n删除操作是不可恢复的，请确认是否删除。", "请确认删除", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes)
                {
                    string ErrorMessage = "";

                    int RowNumber;
                    RowNumber = -1;
                    string VendorName;
                    VendorName = "";
                    string AccountName;
                    AccountName = "";
                    GetRowNumber(DuePayoutID, ref RowNumber, ref VendorName, ref AccountName);

                    bool Suceeded;
                    Suceeded = true;
                    //检查往来单位是否存在
                    if (!BargainerExist(VendorName, ref ErrorMessage))
                    {
                        Suceeded = false;
                    }
                    else if (!AccountExist(AccountName, ref ErrorMessage))        //检查账户是否存在
                    {
                        Suceeded = false;
                    }
                    if (Suceeded)
                    {
                        if (DeleteDuePayout(DuePayoutID, ref ErrorMessage)) //从序时帐簿中删除马上删除该付款单，再从列表中删除行
                        {
                            dataGridViewList.Focus();   //鼠标放在进货单列表中
                            int CurrentRow;  //记录鼠标当前列，跳到下一行
                            CurrentRow = dataGridViewList.CurrentCellAddress.Y;
                            if (CurrentRow >= 0)
                            {
                                dataGridViewList.Rows[CurrentRow].Selected = true;
                            }
                        }
                        else
                        {
                            System.Windows.Forms.MessageBox.Show(this, ErrorMessage, "删除付款单失败", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                            dataGridViewList.Focus();   //鼠标放在进货单列表中
                        }
                    }
                }
            }
            else
            {
                System.Windows.Forms.MessageBox.Show(this, "请先选择需要删除的付款单。", "提示", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
            }
            dataGridViewList.Focus();   //鼠标放在进货单列表中
        }

        private void buttonClose_Click(object sender, EventArgs e)    //关闭当前窗口
        {
            this.Close();
        }

        //删除选择中的进货单，成功返回 true, 失败返回 false
        public bool DeleteDuePayout(string DuePayoutID, ref string ErrorMessage)
         {
             bool Suceeded;
             Suceeded = false;
 
             //删除应付账款付款单
             if (FormMain.DuePayout.Delete(DuePayoutID, ref ErrorMessage)) 
             {
                 DeleteDS(DuePayoutID);
                 Suceeded = true;
             }
             return Suceeded;
         }

        public void AddDS(string DuePayoutID)
        {
            System.Data.DataRow[] Result;
            string Filter;
            Filter = "应付账款付款单编号='" + DuePayoutID + "'";
            Result = FormMain.DuePayout.DuePayoutListDS.Tables[0].Select(Filter);
            if (Result.Length > 0)
            {
                System.Data.DataRow NewRow;
                NewRow = DS.Tables[0].NewRow();
                NewRow["用户编号"] = Result[0]["用户编号"];
                NewRow["应付账款付款单编号"] = Result[0]["应付账款付款单编号"];
                NewRow["付款日期"] = Result[0]["付款日期"];
                NewRow["供货商简称"] = Result[0]["供货商简称"];
                NewRow["付款金额"] = Result[0]["付款金额"];
                NewRow["摘要"] = Result[0]["摘要"];
                NewRow["支出账户名称"] = Result[0]["支出账户名称"];
                NewRow["经手人"] = Result[0]["经手人"];

                //判断需要插入的位置
                int Position;
                Position = -1;
                for (int i = 0; i < DS.Tables[0].Rows.Count; i++)
                {
                    string RowDuePayoutID;
                    RowDuePayoutID = DS.Tables[0].Rows[i]["应付账款付款单编号"].ToString();
                    if (RowDuePayoutID.CompareTo(DuePayoutID) > 0)
                    {
                        Position = i;
                        break;
                    }
                }
                if (Position >= 0)
                {
                    DS.Tables[0].Rows.InsertAt(NewRow, Position);
                }
                else
                {
                    DS.Tables[0].Rows.Add(NewRow);
                }
                ShowSummary();
            }
        }

        public void UpdateDS(string OldDuePayoutID, string DuePayoutID, DateTime DuePayoutDate, string Vendor, decimal Money, string Abstract, string Account, string Staff)
        {
            for (int i = 0; i < DS.Tables[0].Rows.Count; i++)
            {
                if (DS.Tables[0].Rows[i]["应付账款付款单编号"].ToString().Trim().ToUpper() == OldDuePayoutID.Trim().ToUpper()) //如果找到了,因有不同的空格，所以要处理一下空格
                {
                    DS.Tables[0].Rows[i]["应付账款付款单编号"] = DuePayoutID;
                    DS.Tables[0].Rows[i]["付款日期"] = DuePayoutDate;
                    DS.Tables[0].Rows[i]["供货商简称"] = Vendor;
                    DS.Tables[0].Rows[i]["付款金额"] = Money;
                    DS.Tables[0].Rows[i]["摘要"] = Abstract;
                    DS.Tables[0].Rows[i]["支出账户名称"] = Account;
                    DS.Tables[0].Rows[i]["经手人"] = Staff;
                    ShowSummary();
                    break;
                }
            }
        }

        public void DeleteDS(string DuePayoutID)
        {
            for (int i = 0; i < DS.Tables[0].Rows.Count; i++)
            {
                if (DS.Tables[0].Rows[i]["应付账款付款单编号"].ToString().Trim().ToUpper() == DuePayoutID.Trim().ToUpper()) //如果找到了,因有不同的空格，所以要处理一下空格
                {
                    DS.Tables[0].Rows.RemoveAt(i);
                    ShowSummary();
                    break;
                }
            }
        }


        private void dataGridViewList_CellDoubleClick(object sender, DataGridViewCellEventArgs e)       //双击进货单
        {
            if (e.RowIndex >= 0)
            {
                if (buttonModify.Enabled)
                {
                    buttonModify_Click(sender, e);
                }
            }
        }

        private void FormDuePayout_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                if (e.Alt)          //Alt+Enter 
                {
                    if (buttonOpenFind.Text == "关闭查找&F")
                        buttonFind_Click(sender, e);
                    e.Handled = true;
                }
                else
                {
                    SendKeys.Send("{TAB}");
                }
            }
        }

        private void buttonRefreshDuePayoutList_Click(object sender, EventArgs e)    //按照此日期范围装载进货单
        {
            EnableButtons(false);

            ClassLibraryCommon.ClassWaitMessage WaitMessage = new ClassLibraryCommon.ClassWaitMessage("正在装载数据，请稍候......");
            WaitMessage.Show();
            RefreshDuePayoutList();

            WaitMessage.Hide();

            EnableButtons(true);
        }

        private void 新增ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            buttonNew_Click(sender, e);
        }

        private void 修改ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            buttonModify_Click(sender, e);
        }

        private void 删除ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            buttonDelete_Click(sender, e);
        }

        private void buttonNew_MouseHover(object sender, EventArgs e)
        {
            labelKeyTip.Left = MouseX + 20;
            labelKeyTip.Top = MouseY + 20;
            labelKeyTip.Text = "Alt+N";
            labelKeyTip.Show();
        }

        private void buttonNew_MouseLeave(object sender, EventArgs e)
        {
            labelKeyTip.Hide();
        }

        private void buttonNew_MouseMove(object sender, MouseEventArgs e)
        {
            MouseX = e.X + buttonNew.Left;
            MouseY = e.Y;
        }

        private void buttonModify_MouseHover(object sender, EventArgs e)
        {
            labelKeyTip.Left = MouseX + 20;
            labelKeyTip.Top = MouseY + 20;
            labelKeyTip.Text = "Alt+M";
            labelKeyTip.Show();
        }

        private void buttonModify_MouseLeave(object sender, EventArgs e)
        {
            labelKeyTip.Hide();
        }

        private void buttonModify_MouseMove(object sender, MouseEventArgs e)
        {
            MouseX = e.X + buttonModify.Left;
            MouseY = e.Y;
        }

        private void buttonDelete_MouseHover(object sender, EventArgs e)
        {
            labelKeyTip.Left = MouseX + 20;
            labelKeyTip.Top = MouseY + 20;
            labelKeyTip.Text = "Alt+D";
            labelKeyTip.Show();
        }

        private void buttonDelete_MouseLeave(object sender, EventArgs e)
        {
            labelKeyTip.Hide();
        }

        private void buttonDelete_MouseMove(object sender, MouseEventArgs e)
        {
            MouseX = e.X + buttonDelete.Left;
            MouseY = e.Y;
        }

        private void buttonOpenFind_MouseHover(object sender, EventArgs e)
        {
            labelKeyTip.Left = MouseX + 20;
            labelKeyTip.Top = MouseY + 20;
            labelKeyTip.Text = "Alt+F";
            labelKeyTip.Show();
        }

        private void buttonOpenFind_MouseLeave(object sender, EventArgs e)
        {
            labelKeyTip.Hide();
        }

        private void buttonOpenFind_MouseMove(object sender, MouseEventArgs e)
        {
            MouseX = e.X + buttonOpenFind.Left;
            MouseY = e.Y;
        }

        private void buttonCheck_MouseHover(object sender, EventArgs e)
        {
            labelKeyTip.Left = MouseX + 20;
            labelKeyTip.Top = MouseY + 20;
            labelKeyTip.Text = "Alt+B";
            labelKeyTip.Show();
        }

        private void buttonCheck_MouseLeave(object sender, EventArgs e)
        {
            labelKeyTip.Hide();
        }

        private void buttonCheck_MouseMove(object sender, MouseEventArgs e)
        {
            MouseX = e.X + buttonCheck.Left;
            MouseY = e.Y;
        }

        private void buttonHelp_MouseHover(object sender, EventArgs e)
        {
            labelKeyTip.Left = MouseX + 20;
            labelKeyTip.Top = MouseY + 20;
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
            labelKeyTip.Top = MouseY + 20;
            labelKeyTip.Text = "Alt+Q";
            labelKeyTip.Show();
        }

        private void buttonClose_MouseLeave(object sender, EventArgs e)
        {
            labelKeyTip.Hide();
        }

        private void buttonClose_MouseMove(object sender, MouseEventArgs e)
        {
            MouseX = e.X + buttonClose.Left - 64;
            MouseY = e.Y;
        }

        private void buttonRefreshDuePayoutList_MouseHover(object sender, EventArgs e)
        {
            labelKeyTip.Left = MouseX + 20;
            labelKeyTip.Top = MouseY + 20;
            labelKeyTip.Text = "Alt+R";
            labelKeyTip.Show();
        }

        private void buttonRefreshDuePayoutList_MouseLeave(object sender, EventArgs e)
        {
            labelKeyTip.Hide();
        }

        private void buttonRefreshDuePayoutList_MouseMove(object sender, MouseEventArgs e)
        {
            MouseX = e.X + buttonRefreshDuePayoutList.Left;
            MouseY = e.Y + 32;
        }

        private void buttonClear_MouseHover(object sender, EventArgs e)
        {
            labelKeyTip.Left = MouseX + 20;
            labelKeyTip.Top = MouseY + 10;
            labelKeyTip.Text = "Alt+C";
            labelKeyTip.Show();
        }

        private void buttonClear_MouseLeave(object sender, EventArgs e)
        {
            labelKeyTip.Hide();
        }

        private void buttonClear_MouseMove(object sender, MouseEventArgs e)
        {
            MouseX = e.X + buttonClear.Left + panelFind.Left;
            MouseY = e.Y + panelFind.Top + buttonClear.Top;
        }

        private void buttonFind_MouseHover(object sender, EventArgs e)
        {
            labelKeyTip.Left = MouseX + 20;
            labelKeyTip.Top = MouseY + 10;
            labelKeyTip.Text = "Alt+Enter";
            labelKeyTip.Show();
        }

        private void buttonFind_MouseLeave(object sender, EventArgs e)
        {
            labelKeyTip.Hide();
        }

        private void buttonFind_MouseMove(object sender, MouseEventArgs e)
        {
            MouseX = e.X + buttonFind.Left + panelFind.Left;
            MouseY = e.Y + panelFind.Top + buttonFind.Top;
        }

        private void dataGridViewList_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Insert)
            {
                buttonNew_Click(sender, e);
            }
            else if (e.KeyCode == Keys.Delete)
            {
                if (buttonDelete.Enabled)
                {
                    buttonDelete_Click(sender, e);
                }
            }
            else if (e.KeyCode == Keys.Return)
            {
                e.Handled = true;
                if (buttonModify.Enabled)
                {
                    buttonModify_Click(sender, e);
                }
            }
        }

        //点击鼠标右键的时候失去当前选择行，不显示右键菜单；点击鼠标的时候失去当前选择行，出现右键菜单
        private void dataGridViewList_MouseDown(object sender, MouseEventArgs e)
        {
            String TempString;
            if (e.Button == MouseButtons.Right)
            {
                DataGridView.HitTestInfo hitTest;
                hitTest = this.dataGridViewList.HitTest(e.X, e.Y);
                if (hitTest.RowIndex >= 0)
                {
                    contextMenuStrip.Items[1].Visible = true;
                    contextMenuStrip.Items[2].Visible = true;
                    if (!dataGridViewList.Rows[hitTest.RowIndex].Selected)
                    {
                        dataGridViewList.CurrentCell = dataGridViewList[0, hitTest.RowIndex];
                    }
                }
                else
                {
                    contextMenuStrip.Items[1].Visible = false;
                    contextMenuStrip.Items[2].Visible = false;
                }
            }
            else if (e.Button == MouseButtons.Left)
            {
                DataGridView.HitTestInfo hitTest;
                hitTest = this.dataGridViewList.HitTest(e.X, e.Y);
                if (hitTest.Type == DataGridViewHitTestType.ColumnHeader)
                {
                    if (dataGridViewList.CurrentRow != null && dataGridViewList.CurrentCell != null)
                    {
                        TempString = dataGridViewList[0, dataGridViewList.CurrentCellAddress.Y].Value as String;
                        CurrentKeyValue = TempString;
                    }
                }
            }
        }

        //列表排序后，设置当前行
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
        private void dataGridViewList_Sorted(object sender, EventArgs e)
        {
            SetListFoucs();
        }

        private void dataGridViewList_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
             if (!Layoutting)
             {
                 Layoutting = true;
                 ClassLibraryCommon.ClassInterface.ResizeDataGridView(ref dataGridViewList);
                 Layoutting = false;
             }
        }

        private void buttonOpenFind_Click(object sender, EventArgs e)   //打开查找面板
        {
            if (buttonOpenFind.Text == "打开查找&F")
            {
                if (!FinderBaseInfoLoaded)   //确保第一次必须装载查找组件的查找信息
                {
                    ClassLibraryCommon.ClassWaitMessage WaitMessage = new ClassLibraryCommon.ClassWaitMessage("正在装载数据，请稍候......");
                    WaitMessage.Show();
                    LoadFinderBaseInfo();
                    FinderBaseInfoLoaded = true;
                    WaitMessage.Hide();
                }


                this.buttonOpenFind.Text = "关闭查找&F";
                panelFind.Show();
                DX = dataGridViewList.Left;                                  //保留查找组件打开之前的定位信息和宽度信息，以便查找完毕后关闭时恢复
                dataGridViewList.Left = panelFind.Location.X + panelFind.Size.Width;
                dataGridViewList.Width -= panelFind.Size.Width;
                panelFind.Top = dataGridViewList.Top;
                panelFind.Height = dataGridViewList.Height;

                //打开查找面板后要根据自动调整列宽
                Layoutting = true;
                ClassLibraryCommon.ClassInterface.ResizeDataGridView(ref dataGridViewList);
                Layoutting = false;

                //将列表已有的日期范围复制给查找
                dateTimePickerFindFrom.Value = dateTimePickerFrom.Value;
                dateTimePickerFindTo.Value = dateTimePickerTo.Value;

                dateTimePickerFrom.Enabled =false;
                dateTimePickerTo.Enabled = false;
                buttonRefreshDuePayoutList.Enabled = false;

                buttonClear_Click(sender, e);                              //清除上次设置的查找条件
                dateTimePickerFindFrom.Focus();                                   //设置输入焦点
            }
            else
            {
                this.buttonOpenFind.Text = "打开查找&F";
                //关闭查找组件
                panelFind.Hide();
                //恢复原来列表的定位信息
                dataGridViewList.Left = DX;
                dataGridViewList.Width += panelFind.Size.Width;
                panelFind.Top = dataGridViewList.Top;

                //关闭查找面板后要根据自动调整列宽
                Layoutting = true;
                ClassLibraryCommon.ClassInterface.ResizeDataGridView(ref dataGridViewList);
                Layoutting = false;

                dateTimePickerFrom.Enabled = true;
                dateTimePickerTo.Enabled = true;
                buttonRefreshDuePayoutList.Enabled = true;
            }
        }

        private void LoadFinderBaseInfo()       //装入查找信息
        {
            LoadStaffList();
            comboBoxStaff.SelectedIndex = 0;    //选择默认值

            LoadVendorList();
            comboBoxVendor.SelectedIndex = 0;   //选择默认值

            LoadAccountList();
            comboBoxAccount.SelectedIndex = 0;
        }

        //装载员工列表
        private void LoadStaffList() 
        {
            string ErrorMessage = "";
            if (FormMain.Staff.Load(ref ErrorMessage))
            {
                FormMain.Staff.FillComboBox(ref comboBoxStaff, 1);   
            }
            else
            {
                ErrorMessage += "错误代码：0503142038。装载员工信息列表失败。\n";
                System.Windows.Forms.MessageBox.Show(this, ErrorMessage, "装载员工信息列表失败", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
            }
        }

        //装载往来户列表
        private void LoadVendorList()  
        {
            string ErrorMessage = "";
            if (FormMain.Bargainer.Load("是", "%", "%", "%", ref ErrorMessage))
            {
                FormMain.Bargainer.FillComboBox(ref comboBoxVendor);
            }
            else
            {
                ErrorMessage += "错误代码：0503142040。装载供货商信息列表失败。\n";
                System.Windows.Forms.MessageBox.Show(this, ErrorMessage, "装载供货商信息列表失败", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
            }
        }

        //装载资金账户列表
        private void LoadAccountList()
        {
            string ErrorMessage = "";
            if (FormMain.Account.Load(ref ErrorMessage))
            {
                FormMain.Account.FillComboBox(ref comboBoxAccount);
            }
            else
            {
                ErrorMessage += "错误代码：0503142042。装载资金账户信息列表失败。\n";
                System.Windows.Forms.MessageBox.Show(this, ErrorMessage, "装载资金账户信息列表失败", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
            }
        }

        private void FormDuePayout_Resize(object sender, EventArgs e)
        {
                Layoutting = true;
                ClassLibraryCommon.ClassInterface.ResizeDataGridView(ref dataGridViewList);
                Layoutting = false;

            this.WindowWidth = this.Width;
            this.WindowHeight = this.Height;
            
        }

        private void textBoxMoneyFrom_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                if (textBoxMoneyFrom.Text.Trim() != "")
                {
                    if (!ClassLibraryCommon.ClassData.IsValidNumber(textBoxMoneyFrom.Text.Trim()))
                    {
                        System.Windows.Forms.MessageBox.Show(this, "总金额必须是不大于14位的数字（不含正负号和小数点，小数点后最多支持6位），请重新输入。", "金额无效", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                        textBoxMoneyFrom.SelectAll();
                        textBoxMoneyFrom.Focus();
                        e.Handled = true;
                    }
                }
            }
        }

        private void textBoxMoneyTo_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                if (textBoxMoneyTo.Text.Trim() != "")
                {
                    if (!ClassLibraryCommon.ClassData.IsValidNumber(textBoxMoneyTo.Text.Trim()))
                    {
                        System.Windows.Forms.MessageBox.Show(this, "总金额必须是不大于14位的数字（不含正负号和小数点，小数点后最多支持6位），请重新输入。", "金额无效", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                        textBoxMoneyTo.SelectAll();
                        textBoxMoneyTo.Focus();
                        e.Handled = true;
                    }
                }
            }
        }

        private void buttonFind_Click(object sender, EventArgs e)
        {
            string ErrorMessage = "";
            System.Globalization.Calendar myCalendar = System.Globalization.CultureInfo.InvariantCulture.Calendar;
            DateTime DateStart = dateTimePickerFindFrom.Value.Date;                              //开始日期
            DateTime DateEnd = myCalendar.AddDays(dateTimePickerFindTo.Value.Date, 1);     //结束日期

            if (WhereDataValid(ref ErrorMessage))
            {
                if (FormMain.DuePayout.Load(DateStart, DateEnd, ref ErrorMessage))
                {

                    FillDSByFilter();
                    ShowSummary();
                    if (dataGridViewList.RowCount == 0)
                    {
                        System.Windows.Forms.MessageBox.Show(this, "没有找到符合条件的任何信息。", "提示信息", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                    }
                }
                else
                {
                    ErrorMessage += "错误代码：0608121520。查找付款单失败。\n";
                    System.Windows.Forms.MessageBox.Show(this, ErrorMessage, "查找付款单失败", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                }
            }
            else
            {
                System.Windows.Forms.MessageBox.Show(this, ErrorMessage, "指定的条件无效", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
            }
        }

        private void FillDSByFilter()
        {
            System.Data.DataRow[] Result;
            string Filter;
            Filter = "";

            string CheckStaff;
            CheckStaff = comboBoxStaff.Text.Trim();
            if (CheckStaff != "- 请选择 -" && CheckStaff != "- 请输入或选择 -" && CheckStaff != "")
            {
                Filter += "经手人='" + CheckStaff.Replace("'", "''") + "' AND ";
            }

            string CheckVendor;
            CheckVendor = comboBoxVendor.Text.Trim();
            if (CheckVendor != "- 请选择 -" && CheckVendor != "- 请输入或选择 -" && CheckVendor != "")
            {
                Filter += "供货商简称='" + CheckVendor.Replace("'", "''") + "' AND ";
            }

            string CheckAccount;
            CheckAccount = comboBoxAccount.Text.Trim();
            if (CheckAccount != "- 请选择 -" && CheckAccount != "- 请输入或选择 -" && CheckAccount != "")
            {
                Filter += "支出账户名称='" + CheckAccount.Replace("'", "''") + "' AND ";
            }

            string TextMoneyFrom;
            string TextMoneyTo;
            TextMoneyFrom = textBoxMoneyFrom.Text.Trim();
            TextMoneyTo = textBoxMoneyTo.Text.Trim();
            if (TextMoneyFrom != "" && TextMoneyTo == "")
            {
                if (ClassLibraryCommon.ClassData.IsValidNumber(TextMoneyFrom))
                {
                    Filter += "付款金额=" + decimal.Parse(TextMoneyFrom).ToString() + " AND ";
                }
            }
            else if (TextMoneyFrom == "" && TextMoneyTo != "")
            {
                if (ClassLibraryCommon.ClassData.IsValidNumber(TextMoneyTo))
                {
                    Filter += "付款金额=" + decimal.Parse(TextMoneyTo).ToString() + " AND ";
                }
            }
            else if (TextMoneyFrom != "" && TextMoneyTo != "" && ClassLibraryCommon.ClassData.IsValidNumber(TextMoneyFrom) && ClassLibraryCommon.ClassData.IsValidNumber(TextMoneyTo))
            {
                Filter += "付款金额>=" + decimal.Parse(TextMoneyFrom).ToString() + " AND 付款金额<=" + decimal.Parse(TextMoneyTo).ToString() + " AND ";
            }

            if (Filter.Length > 0)
            {
                Filter = Filter.Substring(0, Filter.Length - 5);
            }

            Result = FormMain.DuePayout.DuePayoutListDS.Tables[0].Select(Filter);

            DS.Clear();
            for (int i = 0; i < Result.Length; i++)
            {
                System.Data.DataRow NewRow;
                NewRow = DS.Tables[0].NewRow();
                NewRow["应付账款付款单编号"] = Result[i]["应付账款付款单编号"];
                NewRow["付款日期"] = Result[i]["付款日期"];
                NewRow["供货商简称"] = Result[i]["供货商简称"];
                NewRow["付款金额"] = Result[i]["付款金额"];
                NewRow["摘要"] = Result[i]["摘要"];
                NewRow["支出账户名称"] = Result[i]["支出账户名称"];
                NewRow["经手人"] = Result[i]["经手人"];

                DS.Tables[0].Rows.Add(NewRow);
            }
        }

        private void GetRowNumber(string DuePayoutID, ref int RowNumber, ref string VendorName, ref string AccountName)
        {
            //得到进行修改的进货单的供货商和账户信息
            bool Found;
            Found = false;
            RowNumber = -1;
            VendorName = "";
            AccountName = "";

            for (int i = 0; i < FormMain.DuePayout.DuePayoutListDS.Tables[0].Rows.Count; i++)
            {
                if (DuePayoutID.ToUpper() == FormMain.DuePayout.DuePayoutListDS.Tables[0].Rows[i]["应付账款付款单编号"].ToString().ToUpper())   //找到了
                {
                    RowNumber = i;
                    VendorName = FormMain.DuePayout.DuePayoutListDS.Tables[0].Rows[i]["供货商简称"].ToString();
                    AccountName = FormMain.DuePayout.DuePayoutListDS.Tables[0].Rows[i]["支出账户名称"].ToString();
                    Found = true;
                    break;
                }
            }
            if (!Found)
            {
                System.Windows.Forms.MessageBox.Show(this, "准备付款单基本信息失败，请将此问题向管理员汇报。", "准备数据失败", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
            }
        }

        //确认往来单位信息是否存在，不存在则添加，存在则更新为供货商
        private bool BargainerExist(string BargainerName, ref string ErrorMessage)
        {
            bool Result;
            Result = true;

            if (BargainerName != "" && BargainerName != "- 请选择 -" && BargainerName != "- 请输入或选择 -")
            {
                if (FormMain.Bargainer.Load("是", "%", "%", "%", ref ErrorMessage))
                {
                    if (BargainerName.Trim() == "一般往来单位")
                    {
                        BargainerName = " 一般往来单位";
                    }
                    string State = FormMain.Bargainer.BargainerNameState(BargainerName, ref ErrorMessage);
                    if (ErrorMessage == "")
                    {
                        if (State.IndexOf("供货商") < 0)      //已经不是供货商了 
                        {
                            if (System.Windows.Forms.MessageBox.Show(this, "该进货单涉及的供货商 “" + BargainerName + "” 的往来属性已经不是供货商，"
                                + "如果您仍然坚持修改或删除这张进货单，则系统会自动恢复 “" + BargainerName + "” 的往来属性为供货商。\n您现在是否仍想修改或删除这张进货单，并同时恢复 “" + BargainerName + "” 为供货商？"
                                , "请确认", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes)
                            {
                                if (!FormMain.Bargainer.SystemAutoAdd(BargainerName, false, ref ErrorMessage))
                                {
                                    System.Windows.Forms.MessageBox.Show(this, ErrorMessage, "更新往来单位失败", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                                    Result = false;
                                }
                            }
                            else
                            {
                                //取消了恢复状态
                                Result = false;
                            }
                        }
                        else  if (State.IndexOf("失效") >= 0)   //被删除
                        {
                            DialogResult ChoosedResult;
                            ChoosedResult = System.Windows.Forms.MessageBox.Show(this, "这张进货单中的供货商 “" + BargainerName + "” 已被您删除。\n\n"
                                + "若要修改或删除这张进货单，则系统首先会在往来单位管理中自动恢复此供货商及其与您的历史往来信息。\n\n"
                                + "您是否仍要修改或删除这张进货单并同时恢复供货商 “" + BargainerName + "” 吗？"
                                , "请确认是否恢复已删除数据", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question);
                            if (ChoosedResult == System.Windows.Forms.DialogResult.Yes)
                            {
                                if (FormMain.Bargainer.ActiveBargainer(BargainerName, ref ErrorMessage))
                                    {
                                        FormMain.Bargainer.Loaded = false;
                                    }
                                    else
                                    {
                                        System.Windows.Forms.MessageBox.Show(this, ErrorMessage, "恢复数据失败", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                                        Result = false;
                                    }
                            }
                            else
                            {
                                //取消了恢复状态
                                Result = false;
                            }
                        }
                    }
                    else
                    {
                        System.Windows.Forms.MessageBox.Show(this, ErrorMessage, "检查供货商信息失败", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                    }
                }
                else
                {
                    System.Windows.Forms.MessageBox.Show(this, ErrorMessage, "检查供货商信息失败", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                }
            }
            return Result;
        }

        //确认资金账户是否有效，已删除则询问是否恢复
        private bool AccountExist(string AccountName, ref string ErrorMessage)
        {
            bool Result;
            Result = true;

            if (AccountName != "" && AccountName != "- 请选择 -" && AccountName != "- 请输入或选择 -")
            {
                if (FormMain.Account.Load(ref ErrorMessage))
                {
                    string State = FormMain.Account.AccountNameState(AccountName, ref ErrorMessage);
                    if (ErrorMessage == "")
                    {
                        if (State != "有效")     //已经被删除
                        {
                            if (System.Windows.Forms.MessageBox.Show(this, "该付款单涉及的 “" + AccountName + "” 已经被删除，您不能再修改或删除这张付款单。"
                                + "如果您需要修改或删除这张付款单，您需要先恢复 “" + AccountName + "” 的基本信息。\n您现在是否想要恢复 “" + AccountName + "” 的基本信息？"
                                , "请确认是否恢复已删除数据", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes)
                            {
                                if (FormMain.Account.ActiveAccount(AccountName, ref ErrorMessage))
                                {
                                    FormMain.Account.Loaded = false;
                                }
                                else
                                {
                                    System.Windows.Forms.MessageBox.Show(this, ErrorMessage, "恢复数据失败", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                                    Result = false;
                                }
                            }
                            else
                            {
                                //取消了恢复状态
                                Result = false;
                            }
                        }
                    }
                    else
                    {
                        System.Windows.Forms.MessageBox.Show(this, ErrorMessage, "检查资金账户信息失败", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                    }
                }
                else
                {
                    System.Windows.Forms.MessageBox.Show(this, ErrorMessage, "检查资金账户信息失败", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                }
            }
            return Result;
        }

        private void buttonHelp_Click(object sender, EventArgs e)
        {
            System.Windows.Forms.MessageBox.Show("帮助文档正在制作中，请随时关注浩莲网站。");
        }

        private void buttonClear_Click(object sender, EventArgs e)
        {
            comboBoxVendor.SelectedIndex = 0;
            comboBoxAccount.SelectedIndex = 0;
            comboBoxStaff.SelectedIndex = 0;
            textBoxMoneyFrom.Text = "";
            textBoxMoneyTo.Text = "";
        }

        private void ShowSummary()
        {
            if (buttonOpenFind.Text == "打开查找&F")
            {
                labelWhereTip.Text = "汇总范围：自" + dateTimePickerFrom.Value.ToLongDateString() + "到" + dateTimePickerTo.Value.ToLongDateString();
            }
            else
            {
                labelWhereTip.Text = "汇总范围：自" + dateTimePickerFindFrom.Value.ToLongDateString() + "到" + dateTimePickerFindTo.Value.ToLongDateString();
                if (comboBoxVendor.Text.Trim() != "- 请选择 -" &&  comboBoxVendor.Text.Trim() != "- 请输入或选择 -" && comboBoxVendor.Text.Trim() != "")
                {
                    labelWhereTip.Text += "，供货商为" + comboBoxVendor.Text.Trim();
                }

                if (comboBoxAccount.Text.Trim() != "- 请选择 -" && comboBoxAccount.Text.Trim() != "- 请输入或选择 -" && comboBoxAccount.Text.Trim() != "")
                {
                    labelWhereTip.Text += "，付款账户为" + comboBoxAccount.Text.Trim();
                }

                if (comboBoxStaff.Text.Trim() != "- 请选择 -" && comboBoxStaff.Text.Trim() != "- 请输入或选择 -" && comboBoxStaff.Text.Trim() != "")
                {
                    labelWhereTip.Text += "，经手人为" + comboBoxStaff.Text.Trim();
                }

                if (textBoxMoneyFrom.Text.Trim() != "" && textBoxMoneyTo.Text.Trim() != "")
                {
                    labelWhereTip.Text += "，付款金额范围从" + textBoxMoneyFrom.Text.Trim() + "到" + textBoxMoneyTo.Text.Trim();
                }
                else if (textBoxMoneyFrom.Text.Trim() != "")
                {
                    labelWhereTip.Text += "，付款金额为" + textBoxMoneyFrom.Text.Trim();
                }
                else if (textBoxMoneyTo.Text.Trim() != "")
                {
                    labelWhereTip.Text += "，付款金额为" + textBoxMoneyTo.Text.Trim();
                }
            }

            decimal TP;
            TP = 0;
            for (int i = 0; i < dataGridViewList.RowCount; i++)
            {
                decimal TempNumber;
                TempNumber = decimal.Parse(dataGridViewList["付款金额",i].Value.ToString());

                TP += TempNumber;
            }

            labelTotalMoney.Text = "合计：" + TP.ToString("0.00");
        }

        private bool WhereDataValid(ref string ErrorMessage)       //确认数据合法性
        {
            bool Result;
            Result = true;

            ErrorMessage = "";

            ClassLibraryCommon.ClassData.CheckStringLength(comboBoxVendor.Text.Trim(), 100, "供货商", ref ErrorMessage);
            ClassLibraryCommon.ClassData.CheckStringLength(comboBoxStaff.Text.Trim(), 20, "经手人", ref ErrorMessage);

            if (textBoxMoneyFrom.Text.Trim() != "")
            {
                if (!ClassLibraryCommon.ClassData.IsValidNumber(textBoxMoneyFrom.Text.Trim()))
                {
                    ErrorMessage += "付款金额范围的最小范围必须为不大于14位的数字（不含正负号和小数点，小数点后最多支持6位）。\n";
                }
            }
            if (textBoxMoneyTo.Text.Trim() != "")
            {
                if (!ClassLibraryCommon.ClassData.IsValidNumber(textBoxMoneyTo.Text.Trim()))
                {
                    ErrorMessage += "付款金额范围的最大范围必须为不大于14位的数字（不含正负号和小数点，小数点后最多支持6位）。\n";
                }
            }

            if (ErrorMessage != "")
            {
                ErrorMessage = "请检查以下项目：\n" + ErrorMessage;
                Result = false;
            }
            return Result;
        }

        private void dataGridViewList_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {

        }

        private void buttonCheck_Click(object sender, EventArgs e)       //检查往来账目
        {
            FormDueBalanceList BalanceList = new FormDueBalanceList();
            if (BalanceList.ShowDialog() == DialogResult.Yes)
            {
                string BargainerName;
                BargainerName = FormMain.ChoosedBargainerName;
                decimal BargainerDue;
                BargainerDue = FormMain.CurrentBalance;

                FormInputDuePayout InputDuePayoutBasic = new FormInputDuePayout(this, "", -1,BargainerName,BargainerDue);
                InputDuePayoutBasic.ShowDialog(this);
                dataGridViewList.Focus();   //鼠标放在进货单列表中
            }
        }

        private void dataGridViewList_Resize(object sender, EventArgs e)  //自动调整列宽以填充整个列表宽度
        {
            Layoutting = true;
            ClassLibraryCommon.ClassInterface.ResizeDataGridView(ref dataGridViewList);
            Layoutting = false;
        }

        private void comboBoxVendor_Leave(object sender, EventArgs e)
        {
            //按Clear键或关闭的时候的不适用于检查供货商
            if (this.ActiveControl != buttonClear && this.ActiveControl != buttonClose)    
            {
                //按照往来客户编码，名称或助记码进行查找
                string BargainerName;
                BargainerName = comboBoxVendor.Text.Trim();

                if (BargainerName == "" || BargainerName == "- 请选择 -" || BargainerName == "- 请收入或选择 -")
                {
                    comboBoxVendor.SelectedIndex = 0;
                }
                if (comboBoxVendor.SelectedIndex < 0)
                {
                    string TextValue;
                    TextValue = comboBoxVendor.Text.Trim();
                    System.Data.DataRow Row;
                    Row = FormMain.Bargainer.BargainerListDS.Tables[0].NewRow();
                    Row = FormMain.Bargainer.Decode(TextValue);
                    if (Row != null)
                    {
                        string ShowTextValue;     //如果是POS零售客户，则以一般往来单位来代替
                        ShowTextValue = Row["往来单位名称"].ToString();
                        if (ShowTextValue.Trim() == "POS零售客户")
                        {
                            ShowTextValue = " 一般往来单位";
                        }
                        comboBoxVendor.Text = ShowTextValue;
                    }
                    else
                    {
                        System.Windows.Forms.MessageBox.Show(this, "您输入的供货商名称或编码无效，请您重新选择或输入。\n\n您可以在列表中选择一个已有的供货商，也可以输入该供货商的名称或助记码（或其中的一部分）输入一个已有的供货商。\n\n", "供货商名称或编码无效", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                        comboBoxVendor.SelectAll();
                        comboBoxVendor.Focus();
                    }
                }
            }
        } 
    }
}
