/*
 * Sets up the POS checkout window and holds the state its other parts share. The constructor
 * creates the parameter, running-state and detail data set objects. Load then takes the logged-in
 * user from FormMain.SystemParameter, loads pay methods, picks this till with SetPOSID and copies
 * sales data into the local database with DownLoadBaseInfo. The first activation starts a new
 * sale. RefreshDetail rebinds the grid to one sale's lines and SetDataGridTitle totals them. Local
 * rows are scoped by 用户编号, so one user's refresh replaces only that user's rows.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Windows.Forms;

namespace WindowsApplicationMain.POS
{
    /// <summary>
    /// POS收款窗口的构造、装载、激活与关闭，以及其余各部分共用的状态
    /// </summary>
    public partial class FormPOSMain
    {
        private string operatingMerchandiseID = "";
        private string merchandiseNameState = "空";
        private string OperatingMode = "销售";
        /// <summary>
        /// RefreshDetail sets this back to -1 each time a sale's lines are reloaded.
        /// </summary>
        private decimal SumOfMoney = -1;
        private string CurrentMemberLevel = "";
        private string CurrentMemberID = "";
        private decimal CurrentDiscount = 100;
        private string CodeType = "Auto";
        private string defaultCategoryID = "";
        /// <summary>
        /// Activated fires every time the window regains focus, so this flag limits NewCustom to
        /// the first activation.
        /// </summary>
        private bool POSStarted = false;

        public FormPOSMain()
        {
            InitializeComponent();
            // The shortcut keys (F1-F12, Ctrl/Alt+F keys, PgUp/PgDn, ';') are read in FormPOSMain_KeyDown/KeyPress while a text box has the focus.
            KeyPreview = true;
            // These objects must exist before Load runs, since Load writes the user fields into
            // POSRunningState.
            POSParameters = new POSParametersClass();
            POSRunningState = new POSRunningStateClass();
            DS = new DataSet();
        }

        private void FormPOSMain_Load(object sender, EventArgs e)
        {
            ClassLibraryUserInfo.ClassUserInfo User = new ClassLibraryUserInfo.ClassUserInfo(FormMain.SystemParameter.UserInfoString);
            // The user number must be set before DownLoadBaseInfo, because CopyToLocal deletes and
            // inserts local rows under it.
            POSRunningState.UserID = User.UserID;
            POSRunningState.UserName = User.UserName;
            POSRunningState.StaffName = User.StaffName;
            POSRunningState.StaffPassword = User.Password;
            string ErrorMessage = "";
            // A failed pay method load only shows a message and the window still opens.
            if (!FormMain.POSCustomPayMethod.Load(ref ErrorMessage))
                MessageBox.Show(this, ErrorMessage, "装载付款方式失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
            SetPOSID();
            DownLoadBaseInfo();
            Text = "POS销售 - " + POSRunningState.UserID + "/" + POSRunningState.UserName + "（" + POSRunningState.StaffName + "）";
            // Calling the tick handler directly shows the clock at once instead of blank until the
            // timer first fires.
            timerClock_Tick(this, EventArgs.Empty);
        }

        private void FormPOSMain_Activated(object sender, EventArgs e)
        {
            if (!POSStarted)
            {
                POSStarted = true;
                // Starting the sale here rather than in Load means it happens after the window is
                // shown, and the focus then lands in the merchandise code box.
                NewCustom();
                textBoxMerchandiseCode.Focus();
            }
        }

        private void FormPOSMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            string ErrorMessage = "";
            // ForceQuit skips the check. Otherwise closing is cancelled only when suspended sales
            // exist and the user answers No. The text ExistHungUp leaves in ErrorMessage is not
            // shown.
            if (!ForceQuit && ExistHungUp(ref ErrorMessage))
                e.Cancel = MessageBox.Show(this, "还有被挂单的销售单，确实要退出吗？", "确认退出", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No;
        }

        private void buttonQuit_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void timerClock_Tick(object sender, EventArgs e)
        {
            labelClock.Text = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
        }

        private void buttonModifySellID_Click(object sender, EventArgs e)
        {
            // The sale number box becomes editable and its text is selected, so typing replaces
            // the whole number.
            textBoxSellID.ReadOnly = false;
            textBoxSellID.SelectAll();
            textBoxSellID.Focus();
        }

        // 本机收款机：服务器上第一台有效的POS机（编号、仓库、收款账户），没有时用第一个仓库
        private void SetPOSID()
        {
            string ErrorMessage = "";
            // Only the first row of the POS list is used, and a flag is true only when its column
            // holds exactly "是".
            if (FormMain.POS.Load(ref ErrorMessage) && FormMain.POS.POSListDS.Tables[0].Rows.Count > 0)
            {
                DataRow Row = FormMain.POS.POSListDS.Tables[0].Rows[0];
                POSParameters.POSID = Row["POS机编号"].ToString();
                POSParameters.Warehouse = Row["仓库"].ToString();
                POSParameters.POSSellToAccount = Row["对应资金账户"].ToString();
                POSParameters.AllowOnCredit = Row["允许赊账"].ToString() == "是";
                POSParameters.AllowModifyPrice = Row["允许修改零售价"].ToString() == "是";
            }
            else if (FormMain.Warehouse.Load(ref ErrorMessage) && FormMain.Warehouse.WarehouseListDS.Tables[0].Rows.Count > 0)
            {
                // In the fallback only the number and warehouse are set, so the account and the
                // two permission flags keep whatever POSParameters already held.
                POSParameters.POSID = "01";
                POSParameters.Warehouse = FormMain.Warehouse.WarehouseListDS.Tables[0].Rows[0]["仓库简称"].ToString();
            }
            labelPOSID.Text = "本机编号：" + POSParameters.POSID;
            labelWarehouse.Text = POSParameters.Warehouse;
        }

        // 下载销售用数据：顾客、会员、商品类别、商品与商品会员价从服务器复制到本地数据库
        private void DownLoadBaseInfo()
        {
            string ErrorMessage = "";
            // Clearing these flags before the loads below makes each Load fetch its list again
            // instead of reusing one loaded earlier.
            FormMain.MerchandiseInfo.MerchandiseListLoaded = false;
            FormMain.MerchandiseInfo.CategoryListLoaded = false;
            FormMain.Bargainer.Loaded = false;
            FormMain.MemberBaseInfo.Loaded = false;
            FormMain.MemberPrice.AllLoaded = false;
            // The && chain stops at the first failed load and leaves its message, and then nothing
            // is copied to the local tables.
            if (FormMain.Bargainer.Load("%", "是", "%", "%", ref ErrorMessage) && FormMain.MemberBaseInfo.Load(ref ErrorMessage) && FormMain.MemberPrice.AllLoad(ref ErrorMessage) && FormMain.MerchandiseInfo.CategoryListLoad(ref ErrorMessage) && FormMain.MerchandiseInfo.MerchandiseListLoad("是", ref ErrorMessage))
            {
                // Customers and members go into 往来单位基本信息 in one CopyToLocal call, because every
                // call first deletes the user's rows. A second call for the members would remove
                // the customers just copied.
                DataTable Members = FormMain.MemberBaseInfo.MemberBaseInfoListDS.Tables[0].Copy();
                if (!Members.Columns.Contains("是否为会员"))
                    Members.Columns.Add("是否为会员");
                foreach (DataRow Row in Members.Rows)
                    Row["是否为会员"] = "是";
                CopyToLocal("往来单位基本信息", FormMain.Bargainer.BargainerListDS.Tables[0], Members);
                CopyToLocal("商品会员价格信息", FormMain.MemberPrice.AllMemberPriceListDS.Tables[0]);
                CopyToLocal("商品类别", FormMain.MerchandiseInfo.CategoryListDS.Tables[0]);
                CopyToLocal("商品基本信息", FormMain.MerchandiseInfo.MerchandiseListDS.Tables[0]);
                FormMain.Bargainer.Loaded = false;
                FormMain.MemberPrice.AllLoaded = false;
            }
            FormMain.POSCustomPayMethod.Load(ref ErrorMessage);
            // The in-memory merchandise list is then read back from the local database rather than
            // the server.
            FormMain.MerchandiseInfo.MerchandiseListLoad("是", FormMain.LocalConnectionString, ref ErrorMessage);
            // ErrorMessage is shared by all the calls above, so the message shows whatever text
            // the last failing call left.
            if (ErrorMessage != "")
                MessageBox.Show(this, ErrorMessage, "下载销售用数据失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        // 本商户在本地表中的行换成给出的各表中的行（只取本地表有的列）
        private void CopyToLocal(string TableName, params DataTable[] Tables)
        {
            OleDbConnection Connection = new OleDbConnection(FormMain.LocalConnectionString);
            Connection.Open();
            // Only the current user number's rows are deleted, so other users' copies in the same
            // local table stay.
            OleDbCommand Command = new OleDbCommand("DELETE FROM " + TableName + " WHERE 用户编号 = ?", Connection);
            Command.Parameters.AddWithValue("?", POSRunningState.UserID);
            Command.ExecuteNonQuery();
            DataSet LocalDS = new DataSet();
            // The always-false condition returns no rows, only the local table's columns, which
            // decide what is inserted.
            new OleDbDataAdapter("SELECT * FROM " + TableName + " WHERE 1 = 0", Connection).Fill(LocalDS);
            DataTable Local = LocalDS.Tables[0];
            foreach (DataTable Table in Tables)
                foreach (DataRow Row in Table.Rows)
                {
                    System.Collections.Generic.List<string> Names = new System.Collections.Generic.List<string>();
                    Command = new OleDbCommand("", Connection);
                    foreach (DataColumn Column in Local.Columns)
                        if (Table.Columns.Contains(Column.ColumnName) || Column.ColumnName == "用户编号")
                        {
                            Names.Add(Column.ColumnName);
                            // OleDb parameters are positional, so they are added in the same order
                            // as Names.
                            Command.Parameters.AddWithValue("?", Column.ColumnName == "用户编号" ? POSRunningState.UserID : Row[Column.ColumnName]);
                        }
                    Command.CommandText = "INSERT INTO " + TableName + " (" + string.Join(", ", Names) + ") VALUES (" + string.Join(", ", Names.ConvertAll(n => "?")) + ")";
                    Command.ExecuteNonQuery();
                }
            Connection.Close();
        }

        // 本单的商品（POS销售单详细信息）显示在表格中
        private void RefreshDetail(string SellID)
        {
            // DS is replaced on each call, and SetDataGridTitle totals whatever DS holds now.
            DS = new DataSet();
            OleDbDataAdapter DA = new OleDbDataAdapter("SELECT * FROM POS销售单详细信息 WHERE 用户编号 = ? AND 销售单编号 = ? ORDER BY 单内序号", new OleDbConnection(FormMain.LocalConnectionString));
            DA.SelectCommand.Parameters.AddWithValue("?", POSRunningState.UserID);
            DA.SelectCommand.Parameters.AddWithValue("?", SellID);
            DA.Fill(DS);
            // With auto generation off, only the columns defined on the grid are shown.
            dataGridViewDetail.AutoGenerateColumns = false;
            dataGridViewDetail.DataSource = DS.Tables[0];
            SumOfMoney = -1;
            SetDataGridTitle();
        }

        private void SetDataGridTitle()
        {
            decimal Total = 0;
            // For example, amounts 12.5 and 3 give the text "15.50".
            foreach (DataRow Row in DS.Tables[0].Rows)
                Total += Convert.ToDecimal(Row["金额"]);
            labelSum.Text = Total.ToString("0.00");
        }
    }
}
