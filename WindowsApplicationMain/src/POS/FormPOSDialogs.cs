/*
 * Small modal dialogs for the POS screen, all built on one base form. A subclass creates its
 * controls and passes them to Build, which stacks them vertically, adds 确定/取消 below and sizes the
 * window. 确定 calls the virtual Accept and closes with the subclass's result only when Accept
 * returns true. The base also supplies helpers for labels, text boxes, read-only grids, number
 * parsing and positional-parameter OleDb access to the local database named by
 * FormMain.LocalConnectionString. Several dialogs write to local POS tables, FormMain's shared
 * fields or the main POS form's state, while the display-only ones hide 取消.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Windows.Forms;

namespace WindowsApplicationMain.POS
{
    /// <summary>
    /// POS对话框的共同部分：一列“标签 + 文本框”，下面是“确定/取消”按钮
    /// </summary>
    public class FormPOSDialogBase : Form
    {
        /// <summary>
        /// Top edge for the next stacked control; starts at 12 and is moved down by Build.
        /// </summary>
        private int NextTop = 12;
        protected Button buttonOK = new Button();
        protected Button buttonCancel = new Button();

        /// <summary>
        /// Meant to run once from the subclass constructor after its controls exist. Each control
        /// goes 8 pixels under the previous one, at left 12 unless it already has a left edge: a
        /// 20-high box placed at 12 makes the next one start at 40.
        /// </summary>
        protected void Build(string Title, DialogResult OKResult, params Control[] Extra)
        {
            Text = Title;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = MinimizeBox = false;
            foreach (Control c in Extra)
            {
                c.Top = NextTop;
                if (c.Left == 0) c.Left = 12;
                NextTop = c.Bottom + 8;
                Controls.Add(c);
            }
            buttonOK.Text = "确定(&O)";
            buttonOK.SetBounds(90, NextTop + 4, 85, 28);
            // buttonOK has no DialogResult of its own, so a false Accept keeps the dialog open;
            // Enter reaches the same handler through AcceptButton.
            buttonOK.Click += (s, e) => { if (Accept()) DialogResult = OKResult; };
            buttonCancel.Text = "取消(&C)";
            buttonCancel.SetBounds(185, NextTop + 4, 85, 28);
            buttonCancel.DialogResult = DialogResult.Cancel;
            Controls.Add(buttonOK);
            Controls.Add(buttonCancel);
            AcceptButton = buttonOK;
            CancelButton = buttonCancel;
            // Width is at least 290, or else the widest right edge plus 12: a grid at left 12 and
            // 450 wide gives 474. The height leaves 12 pixels under the 28-high buttons placed at
            // NextTop + 4.
            int Width = 290;
            foreach (Control c in Extra)
                Width = Math.Max(Width, c.Right + 12);
            ClientSize = new System.Drawing.Size(Width, NextTop + 44);
        }

        /// <summary>
        /// AutoSize gives the label its text height, which Build reads through Bottom.
        /// </summary>
        protected static Label Line(string Text)
        {
            Label l = new Label();
            l.Text = Text;
            l.AutoSize = true;
            return l;
        }

        protected static TextBox Box(string Text, bool Password)
        {
            TextBox t = new TextBox();
            t.Text = Text;
            // At 250 wide from left 12 a box ends at 262, inside the 290 minimum width.
            t.Width = 250;
            t.UseSystemPasswordChar = Password;
            return t;
        }

        protected static DataGridView Grid(DataTable Table)
        {
            DataGridView g = new DataGridView();
            // The top of 0 is replaced by Build; left 12 matches the stacking margin.
            g.SetBounds(12, 0, 450, 220);
            g.ReadOnly = true;
            g.AllowUserToAddRows = false;
            g.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            g.DataSource = Table;
            return g;
        }

        /// <summary>
        /// OleDb binds parameters by position, so args must follow the order of the ? marks and the
        /// names are ignored. Fill opens and closes the new connection itself.
        /// </summary>
        protected static DataTable Local(string sql, params object[] args)
        {
            DataSet DS = new DataSet();
            OleDbDataAdapter DA = new OleDbDataAdapter(sql, new OleDbConnection(FormMain.LocalConnectionString));
            foreach (object a in args)
                DA.SelectCommand.Parameters.AddWithValue("?", a);
            DA.Fill(DS);
            return DS.Tables[0];
        }

        /// <summary>
        /// Uses the same positional binding as Local; the connection is opened and closed
        /// explicitly around the command.
        /// </summary>
        protected static void Execute(string sql, params object[] args)
        {
            OleDbCommand cmd = new OleDbCommand(sql, new OleDbConnection(FormMain.LocalConnectionString));
            foreach (object a in args)
                cmd.Parameters.AddWithValue("?", a);
            cmd.Connection.Open();
            cmd.ExecuteNonQuery();
            cmd.Connection.Close();
        }

        /// <summary>
        /// Parses the trimmed text with the current culture; on failure it names the field and
        /// returns false with Value 0.
        /// </summary>
        protected static bool Number(TextBox t, string Name, out decimal Value)
        {
            if (decimal.TryParse(t.Text.Trim(), out Value))
                return true;
            MessageBox.Show("“" + Name + "”必须是数字。", "输入错误", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            return false;
        }

        /// <summary>
        /// Default for display-only dialogs: 确定 simply closes.
        /// </summary>
        protected virtual bool Accept() { return true; }
    }

    /// <summary>
    /// 收款：现金或自定义付款方式，顾客付款与找零，保存为已结账的销售单
    /// </summary>
    public class FormPOSPayment : FormPOSDialogBase
    {
        protected FormPOSMain Main;
        /// <summary>
        /// Amount due; a negative amount means a return.
        /// </summary>
        protected decimal Money;
        protected ComboBox comboBoxPayMethod = new ComboBox();
        protected TextBox textBoxPaied;
        protected TextBox textBoxOperationID = Box("", false);
        /// <summary>
        /// Settlement state written with the sale; FormPOSOnCredit replaces it.
        /// </summary>
        protected string State = "已结账";

        public FormPOSPayment(FormPOSMain main, decimal money, bool allowModifyPrice, bool allowLowThanMinPrice, bool isMemberBuying)
        {
            Main = main;
            Money = money;
            // Customer payment starts at the amount due, giving zero change.
            textBoxPaied = Box(money.ToString("0.00"), false);
            comboBoxPayMethod.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBoxPayMethod.Width = 250;
            comboBoxPayMethod.Items.Add("现金");
            // 现金 is always first and selected by default; further methods come from the custom
            // payment list.
            foreach (DataRow r in FormMain.POSCustomPayMethod.POSCustomPayMethodListDS.Tables[0].Rows)
                comboBoxPayMethod.Items.Add(r["结算方式"].ToString());
            comboBoxPayMethod.SelectedIndex = 0;
            Build("收款", DialogResult.Yes, Line("应收金额：" + money.ToString("0.00")), Line("结算方式"), comboBoxPayMethod, Line("顾客付款"), textBoxPaied, Line("交易编号"), textBoxOperationID);
        }

        protected override bool Accept()
        {
            decimal Paied;
            if (!Number(textBoxPaied, "顾客付款", out Paied))
                return false;
            // Underpayment is refused only for positive amounts; for a return of -20, a payment of
            // 0 passes and gives change 20.
            if (Paied < Money && Money > 0)
            {
                MessageBox.Show(this, "顾客付款不能少于应收金额。", "输入错误", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return false;
            }
            string ErrorMessage = "";
            string SellID = Main.textBoxSellID.Text.Trim();
            // Any header already stored for this sell ID is deleted first.
            // AddSellBaseInfoToDatabase then writes it as 退货 for a negative amount, else as 销售.
            Execute("DELETE FROM POS销售单基本信息 WHERE 销售单编号 = ?", SellID);
            if (!Main.AddSellBaseInfoToDatabase(SellID, Money < 0 ? "退货" : "销售", Main.textBoxCustom.Text.Trim(), comboBoxPayMethod.Text, textBoxOperationID.Text.Trim(), Money, State, ref ErrorMessage))
            {
                MessageBox.Show(this, ErrorMessage, "保存收款信息失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return false;
            }
            // Due, paid and change are left in FormMain's static fields for use after the dialog:
            // due 37.50 and paid 50 give change 12.50.
            FormMain.POSPaymentGatherMoney = Money;
            FormMain.POSPaymentCustomPaiedMoney = Paied;
            FormMain.POSPaymentChangeMoney = Paied - Money;
            // Runs after the header is saved and writes payment and change onto the payment row of
            // the same sell ID.
            Execute("UPDATE POS销售单付款信息 SET 顾客付款 = ?, 找零金额 = ? WHERE 销售单编号 = ?", Paied, Paied - Money, SellID);
            return true;
        }
    }

    /// <summary>
    /// 赊账：销售单记为已赊账，货款计入顾客的应收款
    /// </summary>
    public class FormPOSOnCredit : FormPOSPayment
    {
        /// <summary>
        /// Reuses the whole payment flow; only the title and the saved state differ.
        /// </summary>
        public FormPOSOnCredit(FormPOSMain main, decimal money, bool allowModifyPrice, bool allowLowThanMinPrice, bool isMemberBuying) : base(main, money, allowModifyPrice, allowLowThanMinPrice, isMemberBuying)
        {
            Text = "赊账";
            State = "已赊账";
            textBoxPaied.Text = money.ToString("0.00");
        }
    }

    /// <summary>
    /// 找零
    /// </summary>
    public class FormPOSPaymentChange : FormPOSDialogBase
    {
        public FormPOSPaymentChange(decimal gatherMoney, decimal paiedMoney, decimal changeMoney, string operatingMode)
        {
            // Display only: 退货 changes the first label, and Cancel is hidden so the dialog closes
            // with OK.
            Build("找零", DialogResult.OK, Line((operatingMode == "退货" ? "应退金额：" : "应收金额：") + gatherMoney.ToString("0.00")), Line("顾客付款：" + paiedMoney.ToString("0.00")), Line("找零：" + changeMoney.ToString("0.00")));
            buttonCancel.Visible = false;
        }
    }

    /// <summary>
    /// 确认员工身份（需要管理权限的操作之前）
    /// </summary>
    public class FormConfirmUser : FormPOSDialogBase
    {
        private TextBox textBoxStaff = Box("", false), textBoxPassword = Box("", true);

        public FormConfirmUser(string operation)
        {
            Build("确认用户：" + operation, DialogResult.OK, Line("员工姓名"), textBoxStaff, Line("登录密码"), textBoxPassword);
        }

        /// <summary>
        /// Reloads staff on each attempt and accepts the first row whose name equals the trimmed
        /// input and whose password equals the input exactly. If loading fails, its message is
        /// shown before the rejection text.
        /// </summary>
        protected override bool Accept()
        {
            string ErrorMessage = "";
            if (FormMain.Staff.Load(ref ErrorMessage))
                foreach (DataRow r in FormMain.Staff.StaffListDS.Tables[0].Rows)
                    if (r["员工姓名"].ToString() == textBoxStaff.Text.Trim() && r["登录密码"].ToString() == textBoxPassword.Text)
                        return true;
            MessageBox.Show(this, ErrorMessage + "员工姓名或密码不正确。", "确认用户失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            return false;
        }
    }

    /// <summary>
    /// 锁定收款机：输入当前收款员的密码才能解锁
    /// </summary>
    public class FormLock : FormPOSDialogBase
    {
        private string Password;
        private TextBox textBoxPassword = Box("", true);

        public FormLock(string password)
        {
            Password = password;
            Build("收款机已锁定", DialogResult.OK, Line("请输入密码解锁"), textBoxPassword);
            buttonCancel.Visible = false;
            // With Cancel hidden and no title-bar box, 确定 with the matching password is the way
            // the dialog is meant to close.
            ControlBox = false;
        }

        protected override bool Accept()
        {
            if (textBoxPassword.Text == Password)
                return true;
            MessageBox.Show(this, "密码不正确。", "解锁失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            return false;
        }
    }

    /// <summary>
    /// 低于最低售价时输入低价密码
    /// </summary>
    public class FormInputLowPricePassword : FormPOSDialogBase
    {
        private string Password;
        private TextBox textBoxPassword = Box("", true);

        public FormInputLowPricePassword(string password)
        {
            Password = password;
            Build("输入低价密码", DialogResult.Yes, Line("低价密码"), textBoxPassword);
        }

        protected override bool Accept()
        {
            // Exact comparison with the password given by the caller; success closes with Yes.
            if (textBoxPassword.Text == Password)
                return true;
            MessageBox.Show(this, "低价密码不正确。", "输入错误", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            return false;
        }
    }

    /// <summary>
    /// 收款员登录（POS运行状态中的收款员）
    /// </summary>
    public class FormPOSUserLogin : FormPOSDialogBase
    {
        private FormPOSMain Main;
        private TextBox textBoxStaff = Box("", false), textBoxPassword = Box("", true);

        public FormPOSUserLogin(FormPOSMain main)
        {
            Main = main;
            // Prefilled with the current cashier's name.
            textBoxStaff.Text = main.POSRunningState.StaffName;
            Build("收款员登录", DialogResult.OK, Line("收款员"), textBoxStaff, Line("登录密码"), textBoxPassword);
        }

        protected override bool Accept()
        {
            string ErrorMessage = "";
            if (FormMain.Staff.Load(ref ErrorMessage))
                foreach (DataRow r in FormMain.Staff.StaffListDS.Tables[0].Rows)
                    if (r["员工姓名"].ToString() == textBoxStaff.Text.Trim() && r["登录密码"].ToString() == textBoxPassword.Text)
                    {
                        // Name and password are written to POSRunningState only on a match, so a
                        // failed login keeps the previous cashier.
                        Main.POSRunningState.StaffName = textBoxStaff.Text.Trim();
                        Main.POSRunningState.StaffPassword = textBoxPassword.Text;
                        return true;
                    }
            MessageBox.Show(this, ErrorMessage + "收款员姓名或密码不正确。", "登录失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            return false;
        }
    }

    /// <summary>
    /// 本机POS参数：收款机编号与仓库
    /// </summary>
    public class FormPOSSystemParameter : FormPOSDialogBase
    {
        private FormPOSMain Main;
        private TextBox textBoxPOSID, textBoxWarehouse;

        public FormPOSSystemParameter(FormPOSMain main)
        {
            Main = main;
            textBoxPOSID = Box(main.POSParameters.POSID, false);
            textBoxWarehouse = Box(main.POSParameters.Warehouse, false);
            Build("POS参数", DialogResult.OK, Line("收款机编号"), textBoxPOSID, Line("仓库"), textBoxWarehouse);
        }

        // 本机从此用这个收款机编号：服务器上的收款机绑定本计算机，“下载销售用数据”按它取收款机参数
        protected override bool Accept()
        {
            string ErrorMessage = "";
            if (!FormMain.POS.BindingPOSID(textBoxPOSID.Text.Trim(), ClassLibraryCommon.ClassData.GetComputerSN(), ref ErrorMessage))
            {
                MessageBox.Show(this, ErrorMessage, "设置收款机编号失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return false;
            }
            // Both parameters change only after binding succeeds; the warehouse text is taken as
            // typed.
            Main.POSParameters.POSID = textBoxPOSID.Text.Trim();
            Main.POSParameters.Warehouse = textBoxWarehouse.Text.Trim();
            return true;
        }
    }

    /// <summary>
    /// 整单折扣：按折扣改写本单各商品的销售单价
    /// </summary>
    public class FormBillDiscount : FormPOSDialogBase
    {
        private FormPOSMain Main;
        private TextBox textBoxDiscount = Box("100", false);

        public FormBillDiscount(FormPOSMain main, decimal totalMoney)
        {
            Main = main;
            Build("整单折扣", DialogResult.Yes, Line("总金额：" + totalMoney.ToString("0.00")), Line("折扣（%）"), textBoxDiscount);
        }

        protected override bool Accept()
        {
            decimal Discount;
            if (!Number(textBoxDiscount, "折扣", out Discount))
                return false;
            // The percentage applies to the retail price of every line of the current bill, not to
            // earlier discounts: retail 20 at 85 gives 17, and quantity 3 gives 51. Discount is
            // passed twice because each ? is bound in order, and the default 100 restores retail
            // prices.
            Execute("UPDATE POS销售单详细信息 SET 销售单价 = 零售价 * ? / 100, 金额 = 零售价 * ? / 100 * 销售数量 WHERE 销售单编号 = ?", Discount, Discount, Main.textBoxSellID.Text.Trim());
            return true;
        }
    }

    /// <summary>
    /// 挂单的销售单（未结账）：选择一张继续
    /// </summary>
    public class FormChooseHungUpSellID : FormPOSDialogBase
    {
        private FormPOSMain Main;
        private DataGridView grid;

        public FormChooseHungUpSellID(string userID, FormPOSMain main, string staffName)
        {
            Main = main;
            // Lists only unsettled bills of this user and cashier.
            grid = Grid(Local("SELECT 销售单编号, 销售日期, 顾客, 总金额 FROM POS销售单基本信息 WHERE 用户编号 = ? AND 收款员 = ? AND 结账状态 = '未结账'", userID, staffName));
            Build("选择挂单", DialogResult.Yes, grid);
        }

        protected override bool Accept()
        {
            // Without a current row, 确定 does nothing and the dialog stays open.
            if (grid.CurrentRow == null)
                return false;
            // Column 0 is 销售单编号, the first column of the query.
            Main.textBoxSellID.Text = grid.CurrentRow.Cells[0].Value.ToString();
            return true;
        }
    }

    /// <summary>
    /// 本机当天销售汇总（当前收款员）：各项依次是FormPOSMain.GetDailyCollectSummary算出的销售金额、退货金额、销售净额、
    /// 赊账金额（未收货款）、实收货款、收应收款、实收金额
    /// </summary>
    public class FormPOSShowSummary : FormPOSDialogBase
    {
        /// <summary>
        /// Display only; each value is shown with two decimals.
        /// </summary>
        public FormPOSShowSummary(decimal sellMoney, decimal returnMoney, decimal netSellMoney, decimal onCreditMoney, decimal checkedOutMoney, decimal receivableGatherMoney, decimal gatheredMoney)
        {
            Build("销售汇总", DialogResult.OK, Line("销售金额：" + sellMoney.ToString("0.00")), Line("退货金额：" + returnMoney.ToString("0.00")), Line("销售净额：" + netSellMoney.ToString("0.00")),
                Line("赊账金额：" + onCreditMoney.ToString("0.00")), Line("实收货款：" + checkedOutMoney.ToString("0.00")), Line("收应收款：" + receivableGatherMoney.ToString("0.00")), Line("实收金额：" + gatheredMoney.ToString("0.00")));
            buttonCancel.Visible = false;
        }
    }

    /// <summary>
    /// 顾客的积分
    /// </summary>
    public class FormIntegral : FormPOSDialogBase
    {
        public FormIntegral(string posID, string customName)
        {
            string ErrorMessage = "", Name = "", Level = "";
            decimal Total = 0, Usable = 0;
            // The fields keep their empty and zero starting values unless GetMemberIntegralInfo
            // fills them.
            FormMain.MemberBaseInfo.GetMemberIntegralInfo(customName, ref Name, ref Level, ref Total, ref Usable, ref ErrorMessage);
            Build("积分：" + customName, DialogResult.OK, Line("姓名：" + Name), Line("会员等级：" + Level), Line("总积分：" + Total), Line("可用积分：" + Usable));
            buttonCancel.Visible = false;
        }
    }

    /// <summary>
    /// 查找会员：结果放在FormMain.ChoosedMemberID
    /// </summary>
    public class FormFindMember2 : FormPOSDialogBase
    {
        private DataGridView grid;

        public FormFindMember2()
        {
            // Cleared first, so closing with 取消 leaves it empty.
            FormMain.ChoosedMemberID = "";
            grid = Grid(Local("SELECT 往来单位名称, 姓名, 手机电话, 当前等级 FROM 往来单位基本信息 WHERE 是否为会员 = '是'"));
            Build("查找会员", DialogResult.OK, grid);
        }

        protected override bool Accept()
        {
            // Column 0 is 往来单位名称, so the member is identified by partner name; with no row
            // selected, 确定 closes and the field stays empty.
            if (grid.CurrentRow != null)
                FormMain.ChoosedMemberID = grid.CurrentRow.Cells[0].Value.ToString();
            return true;
        }
    }

    /// <summary>
    /// 顾客购买该商品的历史价格
    /// </summary>
    public class FormCustomPriceHistory : FormPOSDialogBase
    {
        public FormCustomPriceHistory(string posID, string customName, string merchandiseID, string merchandiseName)
        {
            // Parameters are bound in order to the customer name and 商品内码; the newest sales come
            // first.
            Build(customName + " - " + merchandiseName, DialogResult.OK, Grid(Local("SELECT b.销售日期, d.销售单价, d.销售数量 FROM POS销售单详细信息 d JOIN POS销售单基本信息 b ON b.销售单编号 = d.销售单编号 WHERE b.顾客 = ? AND d.商品内码 = ? ORDER BY b.销售日期 DESC", customName, merchandiseID)));
            buttonCancel.Visible = false;
        }
    }

    /// <summary>
    /// 商品在本仓库的库存
    /// </summary>
    public class FormCheckMerchandiseStorage : FormPOSDialogBase
    {
        public FormCheckMerchandiseStorage(string warehouse, string merchandiseID)
        {
            DataSet DS = new DataSet();
            string ErrorMessage = "";
            FormMain.MerchandiseStorage.GetMerchandiseStorageBalanceList(merchandiseID, ref DS, ref ErrorMessage);
            // A result without tables gives an empty grid.
            DataTable Table = DS.Tables.Count > 0 ? DS.Tables[0] : new DataTable();
            // The grid shows the table's default view, so this filter limits it to one warehouse;
            // an empty warehouse shows all rows.
            if (warehouse != "" && Table.Columns.Contains("仓库"))
                Table.DefaultView.RowFilter = "仓库 = '" + warehouse.Replace("'", "''") + "'";
            Build("库存查询：" + warehouse, DialogResult.OK, Grid(Table));
            buttonCancel.Visible = false;
        }
    }

    /// <summary>
    /// 收应收款：顾客付款冲减其应收款，记为“收应收款”的销售单
    /// </summary>
    public class FormPOSReceivableGather : FormPOSDialogBase
    {
        private FormPOSMain Main;
        private string Custom, SellID;
        private TextBox textBoxMoney = Box("", false);

        public FormPOSReceivableGather(FormPOSMain main, string custom, string memberInfo, string sellID)
        {
            Main = main;
            Custom = custom;
            SellID = sellID;
            Build("收应收款：" + custom, DialogResult.Yes, Line(memberInfo), Line("收款金额"), textBoxMoney);
        }

        protected override bool Accept()
        {
            decimal Money;
            string ErrorMessage = "";
            if (!Number(textBoxMoney, "收款金额", out Money))
                return false;
            // Recorded as a 现金 header of type and state 收应收款 with no operation number, under the
            // sell ID given by the caller.
            if (Main.AddSellBaseInfoToDatabase(SellID, "收应收款", Custom, "现金", "", Money, "收应收款", ref ErrorMessage))
                return true;
            MessageBox.Show(this, ErrorMessage, "收应收款失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            return false;
        }
    }
}
