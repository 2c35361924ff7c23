using System;
using System.Collections;
using System.Data;
using System.Reflection;
using System.Windows.Forms;
using ClassLibraryCommon;

namespace WindowsApplicationMain
{
    // 主窗口的构造、菜单与工具栏的生成，以及其他窗口读取的静态状态
    public partial class FormMain : Form
    {
        #region 静态状态

        public static ClassLibraryOperation.ClassSystemParameter SystemParameter = new ClassLibraryOperation.ClassSystemParameter();
        public static DataSet UserPermissionDS = new DataSet();
        public static string AppConfigFileName = Application.StartupPath + "\\Application.Config.XML";
        public static string LocalConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + Application.StartupPath + "\\LocalDatabase.MDB";
        public static string ApplicationName = "";
        public static string ChoosedAppliction = "";
        public static bool ForceQuit;
        public static string loginState = "";
        public static bool DebugMode;
        public static bool AutoDialInternet;
        public static bool Recording;
        public static string LocalHostIP = "";
        public static string NewUserID = "";
        public static string NewUserPass = "";
        public static string SoftwareVersion = "2007.1.0";
        public static string LocalDatabaseVersion = "1";
        public static string BackupVersion = "1";
        public static string VersionMark = "";
        public static string ReportTailMessage = "";
        public static string merchandiseTreeRootNodeName = "全部商品";
        public static string warehouseName = "";
        public static bool currentStaffModifyPermission;
        public static bool currentSelectStaffPermission;
        public static bool currentStaffModifyDatePermission;
        public static decimal CurrentBalance;
        public static decimal UserInputNubmer;
        public static decimal POSPaymentChangeMoney;
        public static decimal POSPaymentGatherMoney;
        public static decimal POSPaymentCustomPaiedMoney;
        public static bool ChoosedRoot;
        public static string ChoosedWarehouseMode = "";
        public static string ChoosedStaffName = "";
        public static string ChoosedMerchandiseID = "";
        public static string ChoosedMerchandiseName = "";
        public static string ChoosedBargainerName = "";
        public static string ChoosedBargainerMode = "";
        public static string ChoosedMemberID = "";
        public static string ChoosedMemberName = "";
        public static string ChoosedMemberLevel = "";
        public static string ChoosedWarehouseName = "";
        public static string ChoosedAccountName = "";
        public static string ChoosedCatagoryID = "";
        public static string ChoosedPayOutCatagory = "";
        public static string ChoosedInComeCatagory = "";
        public static string ChoosedBank = "";
        public static string ChoosedPALID = "";
        public static string ChoosedPOSID = "";

        // 取服务器时间，连不上服务器时用本机时间
        public static DateTime GetServerDateTime()
        {
            try
            {
                ServiceUser.ServiceUser MyServiceUser = new ServiceUser.ServiceUser();
                string MyUrl = MyServiceUser.Url;
                ClassData.SetUrl(ref MyUrl, SystemParameter.ServerAddress);
                MyServiceUser.Url = MyUrl;
                return MyServiceUser.GetServerDatetime();
            }
            catch
            {
                return DateTime.Now;
            }
        }

        // 登录之后创建各操作对象：每个静态字段，其类型以系统参数构造的，都创建一个
        public static void CreateOperationObjects()
        {
            foreach (FieldInfo f in typeof(FormMain).GetFields(BindingFlags.Public | BindingFlags.Static))
            {
                ConstructorInfo c = f.FieldType.GetConstructor(new Type[] { typeof(ClassLibraryOperation.ClassSystemParameter) });
                if (c != null)
                {
                    f.SetValue(null, c.Invoke(new object[] { SystemParameter }));
                }
            }
        }

        // 用户信息字符串改变之后，通知所有操作对象
        public static void SetUserInfoString()
        {
            foreach (FieldInfo f in typeof(FormMain).GetFields(BindingFlags.Public | BindingFlags.Static))
            {
                object o = f.GetValue(null);
                MethodInfo m = o == null ? null : o.GetType().GetMethod("SetUserInfoString", new Type[] { typeof(string) });
                if (m != null)
                {
                    m.Invoke(o, new object[] { SystemParameter.UserInfoString });
                }
            }
        }

        #endregion

        #region 窗口浏览历史

        private ArrayList OpenedWindowsList = new ArrayList();
        private int CurrentWindowID = -1;
        private string CurrentLink = "";
        private string NonLinkPage = "";

        // 记录打开的窗口，供后退、前进使用
        private void RegistWindow(string WindowName)
        {
            while (OpenedWindowsList.Count > CurrentWindowID + 1)
            {
                OpenedWindowsList.RemoveAt(OpenedWindowsList.Count - 1);
            }
            OpenedWindowsList.Add(WindowName);
            CurrentWindowID = OpenedWindowsList.Count - 1;
            后退ToolStripMenuItem.Enabled = toolStripButtonBack.Enabled = CurrentWindowID > 0;
            前进ToolStripMenuItem.Enabled = toolStripButtonForward.Enabled = false;
        }

        private void installEasyNC()
        {
            string ErrorMessage = "";
            installEasyNC(ref ErrorMessage);
        }

        #endregion

        #region 构造

        public FormMain()
        {
            InitializeComponent();
        }

        // 菜单结构：每行“父项: 子项 ...”，“-”为分隔线；名称省去 ToolStripMenuItem，未列出的菜单项归入“帮助”
        private const string MenuLayout =
            "menuStrip1: 文件 基本信息管理 商品基础数据维护 商品管理 资金管理 会员管理 新报表体验 店面视频监控 手机短信 窗口 帮助\n" +
            "文件: 系统参数 toolStripMenuItem6 - toolStripMenuItem7 toolStripMenuItem8 toolStripMenuItem5 - 从Excel导入基本信息 - 退出\n" +
            "从Excel导入基本信息: 从Excel文件导入业务往来单位基本信息\n" +
            "基本信息管理: 员工基本信息 商品基本信息 - 店铺基本信息 仓库基本信息 收款机基本信息 收款机POS顾客结算方式 - 资金账户基本信息 收入分类信息 支出分类信息 - 业务往来单位toolStripMenuItem 其他往来单位toolStripMenuItem - 商品库存初始化1 往来账务初始化\n" +
            "商品基础数据维护: 商品计量单位 商品颜色 商品尺码 商品规格 商品型号 生产厂商 品牌\n" +
            "商品管理: 商品进货 商品销售 - 商品调拨 库存商品盈亏 商品变幻 商品盘点开门盘点 商品盘点关门盘点 - 商品借入 商品还出 商品借出 商品还入 - 库存明细账 商品库存I 根据供货商查看1 根据商品查看3\n" +
            "资金管理: 非经营性收入 一般付款 摊销付款 - 应收款收款 支付应付款 - 借入资金1 还出资金1 借出资金1 还入资金1 - toolStripMenuItem1 - 资金账户明细账 资金往来明细账 toolStripMenuItem3\n" +
            "会员管理: 开通停用会员管理功能 设置会员规则 - 会员基本信息 派发赠品 赠送积分1 扣除积分 - 会员积分明细账\n" +
            "设置会员规则: 设置积分率 设置会员等级 设置自动晋级 设置商品会员价 设置赠品\n" +
            "新报表体验: 进货报表 销售报表 库存报表1 资金报表1 会员报表1 pOS报表\n" +
            "进货报表: 供货商供货汇总表 供货商供货明细表 商品进货汇总表 商品进货明细表 商品类别进货表 进货未付单据列表 员工进货汇总表 员工进货明细表 进货年报表\n" +
            "销售报表: 销售单列表 仓库销售汇总表 仓库销售明细表 客户销售汇总表 客户销售明细表 商品类别销售表 商品销售汇总表 商品销售明细表 销售年报表 - 销售按单毛利表 销售毛利汇总表 销售毛利明细表 - 客户销售分析 商品销售分析 - 销售货品折扣汇总表 销售货品折扣明细表 - 员工业绩汇总表 员工业绩明细表\n" +
            "库存报表1: 分仓库存报表 商品货位报表 库存汇总表 库存明细表 库存数量分类表 商品类别库存表 库存数量明细表 库存数量汇总表 库存预警表 - 库存账汇总表 库存账明细表1\n" +
            "资金报表1: 现金流汇总表 净利润汇总表 资金账户汇总表 资金账户明细表 经营状况流水账 - 应收应付汇总表 应收应付明细表 应收应付对账单\n" +
            "会员报表1: 会员积分汇总表 会员积分明细表 会员赠品汇总表 会员赠品明细表1\n" +
            "pOS报表: pOS营业日报表汇总 pOS销售排行表 pOS销售明细表\n" +
            "店面视频监控: 视频监控参数设置 店面视频监视 历史视频录像查阅 - 摄像机购买及安装方法\n" +
            "手机短信: 会员手机短信群发 考勤短信\n" +
            "窗口: 层叠 水平平铺 垂直平铺 - 显示工具栏 - 后退 前进 刷新\n" +
            "toolStrip: toolStripButtonBack toolStripButtonForward - toolStripButton3 toolStripButton6 toolStripButton8";

        // 名称不能表明菜单文字的菜单项、按钮
        private const string ItemTexts =
            "toolStripMenuItem1=资金转账 toolStripMenuItem3=应收款明细账 toolStripMenuItem5=清空账套 toolStripMenuItem6=修改密码 toolStripMenuItem7=数据备份 toolStripMenuItem8=数据恢复 " +
            "业务往来单位toolStripMenuItem=业务往来单位 其他往来单位toolStripMenuItem=其他往来单位 toolStripButtonBack=后退 toolStripButtonForward=前进 " +
            "toolStripButton3=商品进货 toolStripButton6=销售汇总 toolStripButton8=POS日报 库存账明细表ToolStripMenuItem1=库存账明细表 进货未付单据列表ToolStripMenuItem=进货未付单据列表";

        // 原处理方法挂在分隔线上的菜单项，及处理方法另有其名的菜单项（库存账明细表 → Report库存账明细表，进货未付单据列表 → Report进货单据列表）
        private const string MovedHandlers = "业务往来单位toolStripMenuItem=toolStripMenuItem2 其他往来单位toolStripMenuItem=toolStripMenuItem13 库存账明细表ToolStripMenuItem1=Report库存账明细表ToolStripMenuItem 进货未付单据列表ToolStripMenuItem=Report进货单据列表ToolStripMenuItem";

        // 代码中没有其窗口的菜单项，不放入菜单（toolStripMenuItem4 亦不放入：它没有菜单文字）
        private const string ItemsWithoutScreen = "经营状况短信ToolStripMenuItem 短信费用对账单ToolStripMenuItem";

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.menuStrip1 = new MenuStrip();
            this.toolStrip = new ToolStrip();
            this.statusStripAD = new StatusStrip();
            this.toolStripStatusLabelAD = new ToolStripStatusLabel();
            this.imageListMain = new ImageList(this.components);
            this.timerChat = new Timer(this.components);
            this.timerChangeColor = new Timer(this.components);
            this.processEasyNCInstall = new System.Diagnostics.Process();

            Hashtable texts = new Hashtable();
            foreach (string pair in (ItemTexts + " " + MovedHandlers).Split(' '))
            {
                if (pair != "" && !texts.ContainsKey(pair.Split('=')[0])) texts[pair.Split('=')[0]] = pair.Split('=')[1];
            }
            Hashtable moved = new Hashtable();
            foreach (string pair in MovedHandlers.Split(' ')) moved[pair.Split('=')[0]] = pair.Split('=')[1];

            // 按字段名创建各菜单项、按钮，并挂上同名的处理方法
            Hashtable items = new Hashtable();
            foreach (FieldInfo f in typeof(FormMain).GetFields(BindingFlags.Instance | BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public))
            {
                if (!typeof(ToolStripItem).IsAssignableFrom(f.FieldType) || f.FieldType == typeof(ToolStripStatusLabel))
                {
                    continue;
                }
                ToolStripItem item = (ToolStripItem)Activator.CreateInstance(f.FieldType);
                item.Name = f.Name;
                string key = f.Name.Replace("ToolStripMenuItem", "");
                key = key.Length > 1 && char.IsDigit(key[key.Length - 1]) && !f.Name.StartsWith("toolStrip") ? key.Substring(0, key.Length - 1) : key;
                item.Text = texts.ContainsKey(f.Name) ? (string)texts[f.Name] : key.StartsWith("pOS") ? "P" + key.Substring(1) : key;
                string handler = moved.ContainsKey(f.Name) ? (string)moved[f.Name] : f.Name;
                MethodInfo click = FindHandler(handler + "_Click") ?? FindHandler(handler + "_Click_1");
                if (click != null)
                {
                    item.Click += (EventHandler)Delegate.CreateDelegate(typeof(EventHandler), this, click);
                }
                MethodInfo paint = FindHandler(handler + "_Paint");
                if (paint != null)
                {
                    item.Paint += (PaintEventHandler)Delegate.CreateDelegate(typeof(PaintEventHandler), this, paint);
                }
                f.SetValue(f.IsStatic ? null : this, item);
                items[f.Name.Replace("ToolStripMenuItem", "")] = item;
                items[f.Name] = item;
            }

            // 按菜单结构放置；分隔线用字段中声明的分隔线
            Hashtable placed = new Hashtable();
            int separator = 0;
            FieldInfo[] separators = Array.FindAll(typeof(FormMain).GetFields(BindingFlags.Instance | BindingFlags.NonPublic), f => f.FieldType == typeof(ToolStripSeparator));
            foreach (string line in MenuLayout.Split('\n'))
            {
                string parent = line.Substring(0, line.IndexOf(':'));
                ToolStripItemCollection children = parent == "menuStrip1" ? menuStrip1.Items : parent == "toolStrip" ? toolStrip.Items : ((ToolStripMenuItem)items[parent]).DropDownItems;
                foreach (string name in line.Substring(line.IndexOf(':') + 1).Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    ToolStripItem child = name == "-" ? (ToolStripItem)separators[separator++].GetValue(this) : (ToolStripItem)items[name];
                    children.Add(child);
                    placed[child] = true;
                }
            }
            foreach (FieldInfo f in typeof(FormMain).GetFields(BindingFlags.Instance | BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public))
            {
                ToolStripMenuItem item = f.GetValue(f.IsStatic ? null : this) as ToolStripMenuItem;
                if (item != null && !placed.ContainsKey(item) && !item.Text.StartsWith("toolStrip") && HasClick(item.Name) && Array.IndexOf(ItemsWithoutScreen.Split(' '), item.Name) < 0)
                {
                    帮助ToolStripMenuItem.DropDownItems.Add(item);
                }
            }

            MenuStaffInfo = 员工基本信息ToolStripMenuItem;
            MenuMerchandiseInfo = 商品基本信息ToolStripMenuItem;
            MenuStoreInfo = 店铺基本信息ToolStripMenuItem;
            MenuWarehouseInfo = 仓库基本信息ToolStripMenuItem;
            MenuAccountInfo = 资金账户基本信息ToolStripMenuItem;
            MenuIncomeCategory = 收入分类信息ToolStripMenuItem;
            MenuPayoutCategory = 支出分类信息ToolStripMenuItem;
            MenuBargainer = 业务往来单位toolStripMenuItem;
            MenuMemberInfo = 会员基本信息ToolStripMenuItem;
            MenuOtherBargainer = 其他往来单位toolStripMenuItem;
            MenuPOSCustomPayMethod = 收款机POS顾客结算方式ToolStripMenuItem;

            this.menuStrip1.Name = "menuStrip1";
            this.toolStrip.Name = "toolStrip";
            this.toolStrip.ItemClicked += new ToolStripItemClickedEventHandler(this.toolStrip_ItemClicked);
            this.statusStripAD.Name = "statusStripAD";
            this.statusStripAD.Items.Add(this.toolStripStatusLabelAD);
            this.statusStripAD.Resize += new EventHandler(this.statusStripAD_Resize);
            this.toolStripStatusLabelAD.Name = "toolStripStatusLabelAD";
            this.toolStripStatusLabelAD.Spring = true;
            this.toolStripStatusLabelAD.Click += new EventHandler(this.toolStripStatusLabelAD_Click);
            this.显示工具栏ToolStripMenuItem.Checked = true;
            this.后退ToolStripMenuItem.Enabled = this.toolStripButtonBack.Enabled = false;
            this.前进ToolStripMenuItem.Enabled = this.toolStripButtonForward.Enabled = false;

            this.Controls.Add(this.toolStrip);
            this.Controls.Add(this.menuStrip1);
            this.Controls.Add(this.statusStripAD);
            this.MainMenuStrip = this.menuStrip1;
            this.IsMdiContainer = true;
            this.Name = "FormMain";
            this.Text = "管理功能";
            this.WindowState = FormWindowState.Maximized;
            this.Load += new EventHandler(this.FormMain_Load);
            this.FormClosing += new FormClosingEventHandler(this.FormMain_FormClosing);
        }

        private MethodInfo FindHandler(string name)
        {
            return typeof(FormMain).GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.IgnoreCase, null, new Type[] { typeof(object), name.EndsWith("_Paint") ? typeof(PaintEventArgs) : typeof(EventArgs) }, null);
        }

        private bool HasClick(string name)
        {
            return FindHandler(name + "_Click") != null || FindHandler(name + "_Click_1") != null;
        }

        private void FormMain_Load(object sender, EventArgs e)
        {
            string ErrorMessage = "";
            SystemParameter.LoadAllParameters(ref ErrorMessage);
            HideAD();
            SetMenuPermission(menuStrip1.Items);
            SetToolBarState();
            AutoRecord();
        }

        private void FormMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            StopRecord();
        }

        // 按登录员工的功能权限（员工姓名，功能名称＝菜单文字）设置菜单是否可用；管理员全部可用
        private bool SetMenuPermission(ToolStripItemCollection menuItems)
        {
            bool anyEnabled = false;
            ClassLibraryUserInfo.ClassUserInfo UserInfo = new ClassLibraryUserInfo.ClassUserInfo();
            UserInfo.SetUserInfo(SystemParameter.UserInfoString);
            foreach (ToolStripItem item in menuItems)
            {
                ToolStripMenuItem menuItem = item as ToolStripMenuItem;
                if (menuItem == null)
                {
                    continue;
                }
                bool childEnabled = SetMenuPermission(menuItem.DropDownItems);
                menuItem.Enabled = UserInfo.StaffName.Trim() == "管理员" || childEnabled || (UserPermissionDS.Tables.Count > 0 && UserPermissionDS.Tables[0].Select("员工姓名='" + UserInfo.StaffName.Trim().Replace("'", "''") + "' AND 功能名称='" + menuItem.Text + "'").Length > 0);
                anyEnabled |= menuItem.Enabled;
            }
            return anyEnabled;
        }

        #endregion
    }
}
