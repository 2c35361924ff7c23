/*
 * Shows one day's sales receipts for this POS terminal, cashier and user, and hands the chosen
 * receipt back to the owning POS window. On first activation RefreshList calls LoadDS to fill the
 * shared DataSet DS, binds it to the grid, colors return rows red, and then LoadSellMerchandise
 * fills each row's item summary with one more query per receipt. Changing the date reruns the same
 * reload. Enter, a double-click or the choose button all go through buttonChoose_Click. It copies
 * the receipt ID and customer into the parent's text boxes and closes with DialogResult.Yes.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Drawing;
using System.Windows.Forms;

namespace WindowsApplicationMain.POS
{
    public partial class FormChooseSellID : Form
    {
        #region 窗体定义
        private int RowCount = 0;
        /// <summary>
        /// Filled by LoadDS and bound to the grid. Grid row indexes are used as row indexes into
        /// its first table, so grid rows must stay in table order.
        /// </summary>
        private DataSet DS = new DataSet();
        private string UserID = "";
        private string StaffName = "";
        /// <summary>
        /// Supplies the POS ID that prefixes receipt IDs, and receives the chosen receipt's ID and
        /// customer.
        /// </summary>
        private FormPOSMain ParentWindow;
        public FormChooseSellID(string UID, FormPOSMain FP, string staffName)
        {
            InitializeComponent();
            UserID = UID;
            ParentWindow = FP;
            StaffName = staffName;
        }
        #endregion

        #region 数据装载
        /// <summary>
        /// Turning on KeyPreview lets the form-level KeyDown see F1 even while the grid or a button
        /// has focus.
        /// </summary>
        private void FormChooseSellID_Load(object sender, EventArgs e)
        {
            this.KeyPreview = true;
            ClassLibraryCommon.ClassInterface.ResizeDataGridView(ref this.dataGridView);

            // Defaults the list to today; LoadDS uses only the date part of this value.
            dateTimePickerSellDate.Value = DateTime.Now;
            ClassLibraryCommon.ClassInterface.SetDatagridNotSortable(ref dataGridView);

            this.Refresh();
        }
        #endregion

        #region 权限控制
        /// <summary>
        /// Keeps the list from loading again each time the form is activated, for example after a
        /// message box closes.
        /// </summary>
        private bool FirstActive = true;
        private void FormChooseHungUpSellID_Activated(object sender, EventArgs e)
        {
        }
        #endregion

        #region 按钮操作
        private void buttonChoose_Click(object sender, EventArgs e)
        {
            // The row index is -1 when the grid has no current cell, such as an empty list, which
            // falls through to the message.
            int sRow = dataGridView.CurrentCellAddress.Y;
            if (sRow >= 0)
            {
                ParentWindow.textBoxSellID.Text = DS.Tables[0].Rows[sRow]["销售单编号"].ToString();
                ParentWindow.textBoxCustom.Text = DS.Tables[0].Rows[sRow]["顾客"].ToString();
                this.DialogResult = DialogResult.Yes;
                this.Close();
            }
            else
            {
                MessageBox.Show(this, "请您先选择您要查看的小票。", "操作无效", MessageBoxButtons.OK, MessageBoxIcon.Information); 
            } 
        }
        #endregion

        #region 从数据库中查询数据到DataSet中
        /// <summary>
        /// Returns true and fills DS on success. On an OleDbException it returns false and appends
        /// every provider error's message and source to ErrorMessage. Other exception types are not
        /// caught here.
        /// </summary>
        bool LoadDS(ref DataSet DS,ref string ErrorMessage)
        {
            string POSID = ParentWindow.POSParameters.POSID; // 本POS机编号

            bool success = false;

            // 获得查询日期
            DateTime QueryDate = dateTimePickerSellDate.Value;
            QueryDate = QueryDate.Date; // 去除时分秒
            // Makes a half-open range [QueryDate, NextDate): a picker value of 15:30 becomes
            // midnight that day through the next midnight, so every sale on the chosen day matches
            // once.
            DateTime NextDate = QueryDate.AddDays(1);

            System.Data.OleDb.OleDbConnection conn = new System.Data.OleDb.OleDbConnection(FormMain.LocalConnectionString);
            System.Data.OleDb.OleDbDataAdapter adapter = new System.Data.OleDb.OleDbDataAdapter
                ("SELECT * FROM POS销售单基本信息 WHERE 用户编号=?"
                                                + " AND 销售日期>=?"
                                                + " AND 销售日期<?"
                                                + " AND 销售单编号 LIKE ?"
                                                + " AND 收款员=?"
                                                + " ORDER BY 销售单编号", conn);
            // OLE DB binds '?' placeholders by position, not by name, so these five Add calls must
            // stay in the same order as the '?' marks in the SQL.
            adapter.SelectCommand.Parameters.AddWithValue("@用户编号", UserID ?? "");
            adapter.SelectCommand.Parameters.Add("@开始日期", OleDbType.Date).Value = QueryDate;
            adapter.SelectCommand.Parameters.Add("@结束日期", OleDbType.Date).Value = NextDate;
            // The LIKE pattern POSID + "%" keeps only receipts whose ID starts with this
            // terminal's POS ID.
            adapter.SelectCommand.Parameters.AddWithValue("@销售单编号", POSID + "%");
            adapter.SelectCommand.Parameters.AddWithValue("@收款员", StaffName ?? "");
            try
            {
                // Clearing first stops a reload after a date change from adding the new day's rows
                // to the old ones.
                DS.Clear(); // 清除现有的
                adapter.Fill(DS);
                success = true;
            }
            catch (System.Data.OleDb.OleDbException err)
            {
                for (int i = 0; i < err.Errors.Count; i++)
                {
                    ErrorMessage += "Index #" + i + "\n" +
                                    "Message: " + err.Errors[i].Message + "\n" +
                                    "Source: " + err.Errors[i].Source + "\n";
                }
                ErrorMessage += "错误代码：0605091100。装载销售单编号列表失败。\n";
            }

            return success;
        }
        #endregion

        #region 允许使用键盘的上下箭头选择节点
        private void dataGridView_KeyDown(object sender, KeyEventArgs e)
        {
            // 满足Enter键搜索要求
            if (e.KeyCode == Keys.Return)
            {
                buttonChoose_Click(sender, e);
            }

            // 满足上下循环的要求
            if (e.KeyCode == Keys.Up)
            {
                int sRow = dataGridView.CurrentCellAddress.Y;
                // Wraps Up from the first row to the last. With 5 rows, Up on row 0 moves to row
                // 4. Setting Handled stops the grid's own move.
                if (dataGridView.RowCount > 0 && sRow == 0)
                {
                    sRow = dataGridView.RowCount - 1;
                    dataGridView.CurrentCell = dataGridView[dataGridView.CurrentCellAddress.X, sRow];
                    e.Handled = true;
                }
            }
            if (e.KeyCode == Keys.Down)
            {
                int sRow = dataGridView.CurrentCellAddress.Y;
                // Wraps Down from the last row back to row 0, keeping the current column.
                if (dataGridView.RowCount > 0 && sRow == dataGridView.RowCount - 1)
                {
                    sRow = 0;
                    dataGridView.CurrentCell = dataGridView[dataGridView.CurrentCellAddress.X, sRow];
                    e.Handled = true;
                }
            }
        }
        #endregion

        #region 允许使用鼠标双击选择节点
        private void dataGridView_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // RowIndex is -1 for the column header, so header double-clicks select nothing.
            if (e.RowIndex >= 0)
            {
                buttonChoose_Click(sender, e);
            }
        }
        #endregion

        #region 装载每一个销售单中的商品信息
        /// <summary>
        /// Builds the 销售商品 text for each grid row with its own query. The first database error
        /// stops the loop and returns false, and rows handled before it keep their text.
        /// </summary>
        bool LoadSellMerchandise(ref string ErrorMessage)
        {
            bool success = true;
            // Reused for every receipt and cleared before each Fill, so Tables[0] holds only the
            // current receipt's items.
            DataSet TmpDS = new DataSet();

            for (int i = 0; i < dataGridView.RowCount; i++)
            {
                // A value that is not a string gives null, which is sent as an empty ID below.
                string 销售单编号 = dataGridView["销售单编号", i].Value as string;

                // 从数据库中获取销售单详细信息
                System.Data.OleDb.OleDbConnection conn = new System.Data.OleDb.OleDbConnection(FormMain.LocalConnectionString);
                System.Data.OleDb.OleDbDataAdapter adapter = new System.Data.OleDb.OleDbDataAdapter
                    ("SELECT 商品名称, 销售数量 FROM POS销售单详细信息 WHERE 用户编号=?"
                                                       + " AND 销售单编号=?"
                                                       + " ORDER BY 单内序号", conn);
                adapter.SelectCommand.Parameters.AddWithValue("@用户编号", UserID ?? "");
                adapter.SelectCommand.Parameters.AddWithValue("@销售单编号", 销售单编号 ?? "");
                try
                {
                    TmpDS.Clear(); // 清除现有的
                    adapter.Fill(TmpDS);
                }
                catch (System.Data.OleDb.OleDbException err)
                {
                    for (int i1 = 0; i1 < err.Errors.Count; i1++)
                    {
                        ErrorMessage += "Index #" + i1 + "\n" +
                                        "Message: " + err.Errors[i1].Message + "\n" +
                                        "Source: " + err.Errors[i1].Source + "\n";
                    }
                    ErrorMessage += "错误代码：0603301730。本地数据库操作失败。\n";
                    success = false;
                    break;
                }

                // 生成显示信息
                string Content = "";
                for (int j = 0; j < TmpDS.Tables[0].Rows.Count; j++) // 每一种商品
                {
                    string 商品名称 = TmpDS.Tables[0].Rows[j]["商品名称"].ToString();
                    string 销售数量 = TmpDS.Tables[0].Rows[j]["销售数量"].ToString();
                    decimal SellPricedecimal = 0M;
                    try
                    {
                        // Text that does not parse leaves the quantity at 0 and the row is still
                        // listed.
                        SellPricedecimal = Decimal.Parse(销售数量);
                    }
                    catch { }
                    // The format drops trailing zeros: 2.500 shows as "2.5" and 3 as "3". Items
                    // are joined with a full-width comma and none follows the last, for example "A
                    // X 2，B X 1.5".
                    Content += 商品名称 + " X " + SellPricedecimal.ToString("0.######");
                    if (j != TmpDS.Tables[0].Rows.Count - 1)
                    {
                        Content += "，";
                    }
                }
                dataGridView["销售商品", i].Value = Content;

            }
            return success;
        }
        #endregion

        #region 快捷键
        // 快捷键
        private void FormChooseSellID_KeyDown(object sender, KeyEventArgs e)
        {
            // Works from any control because Load sets KeyPreview.
            if (e.KeyCode == Keys.F1) dateTimePickerSellDate.Focus();
        }
        #endregion

        #region 装载小票列表
        private void FormChooseSellID_Activated(object sender, EventArgs e)
        {
            if (FirstActive)
            {
                FirstActive = false;
                // Paints the form before the wait message and the queries block the UI thread.
                this.Refresh();
                RefreshList();
                dataGridView.Focus();
            }
        }
        /// <summary>
        /// Shared by first activation and date changes. On a load failure it shows the collected
        /// errors, sets DialogResult.No and closes the form.
        /// </summary>
        private void RefreshList()
        {
            string ErrorMessage = "";

            ClassLibraryCommon.ClassWaitMessage WaitMessage = new ClassLibraryCommon.ClassWaitMessage("正在装载数据，请稍候......");
            WaitMessage.Show();

            if (LoadDS(ref DS, ref ErrorMessage)) // 成功
            {
                // 填入值
                this.dataGridView.AutoGenerateColumns = false; // 不允许自动创建列
                // AutoGenerateColumns is turned off first so that only the designer columns show,
                // each matched to a table column by its DataPropertyName.
                this.dataGridView.DataSource = DS;
                this.dataGridView.DataMember = DS.Tables[0].TableName;

                RowCount = DS.Tables[0].Rows.Count;
                // 检查是否需要染色
                SetListColor();
                // Puts the selection on the first receipt so Enter can choose it at once.
                if (dataGridView.Rows.Count > 0) dataGridView.CurrentCell = dataGridView[0, 0];
            }
            else
            {
                WaitMessage.Hide(); // 隐藏等待消息窗口
                ErrorMessage += "错误代码：0605091101。装载销售单列表失败。\n";
                System.Windows.Forms.MessageBox.Show(this, ErrorMessage,
                    "装载销售单列表失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
                this.DialogResult = DialogResult.No;
                this.Close();
            }

            // Item summaries are read from the grid rows, so they can only be built after the
            // binding above.
            if (dataGridView.RowCount > 0) // 有销售单，才需要装载
            {
                if (!LoadSellMerchandise(ref ErrorMessage))
                {
                    WaitMessage.Hide(); // 隐藏等待消息窗口
                    ErrorMessage += "错误代码：0605091102。装载销售单列表失败。\n";
                    System.Windows.Forms.MessageBox.Show(this, ErrorMessage,
                        "装载销售单列表失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    this.DialogResult = DialogResult.No;
                    this.Close();
                }
            }

            WaitMessage.Hide();
        }
        #endregion
        #region 设置表格显示颜色
        /// <summary>
        /// Marks a row red when its 业务类型 is "退货". The table index p is used as the grid row index.
        /// </summary>
        private void SetListColor()
        {
            for (int p = 0; p < DS.Tables[0].Rows.Count; p++)
            {
                string 业务类型 = DS.Tables[0].Rows[p]["业务类型"].ToString();
                if(业务类型=="退货"){ SetRowColor(p, Color.Red); continue; }
            }
        }
        private void SetRowColor(int Row, Color RowColor)
        {
            for (int i = 0; i < dataGridView.Columns.Count; i++)
                dataGridView[i, Row].Style.ForeColor = RowColor;
        }
        #endregion

        #region 选择日期刷新
        /// <summary>
        /// Any date change reloads the whole list, item summaries included.
        /// </summary>
        private void dateTimePickerSellDate_ValueChanged(object sender, EventArgs e)
        {
            RefreshList();
        }
        #endregion

        #region 日期输入框Enter操作
        private void dateTimePickerSellDate_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // Enter hands focus back to the list after a date is picked.
                dataGridView.Focus();
            }
        }
        #endregion

        #region 取消
        private void buttonCancel_Click(object sender, EventArgs e)
        {
            // The designer sets this button's DialogResult to Cancel, so closing here returns
            // Cancel to the caller.
            this.Close();
        }
        #endregion







    }
}
