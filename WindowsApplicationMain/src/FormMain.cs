/*
 * Holds part of the main form class: a large set of public static operation objects, the form's
 * menu, toolbar, status strip and timer fields, a few flags, and its disposal. The static fields
 * have no initializers, so each reads null until some code assigns it, and any caller has to run
 * after that assignment. Because they are static, other forms can reach them as FormMain.Name
 * without a form reference. One set is shared by every FormMain instance and outlives the form,
 * since Dispose releases only the components container and the base form. Most menu items are
 * private instance fields, but eleven Menu… items are public static and menuStrip1 is public.
 */
using System.ComponentModel;
using System.Windows.Forms;
using System.Diagnostics;
using WindowsApplicationMain.OtherIncome;
using WindowsApplicationMain.OtherPayout;
using WindowsApplicationMain.MerchandiseStorage;
using System.IO;
using System.Threading;
using ClassLibraryCommon.Db;
using ClassLibraryOperation.File;
using ClassLibraryCommon.Log;
using WindowsApplicationMain.Member;
using WindowsApplicationMain.MobileMessage;
using WindowsApplicationMain.Video;
using ClassLibraryCommon;
using WindowsApplicationMain.PAL;
using WindowsApplicationMain.MerchandiseTransform;
using WindowsApplicationMain.MerchandiseBorrow;
using WindowsApplicationMain.MerchandiseLoan;
using ClassLibraryCommon.File;

namespace WindowsApplicationMain
{
    public partial class FormMain : Form
    {
        #region 对象属性

        /// <summary>
        /// 商品信息操作对象
        /// </summary>
        public static ClassLibraryOperation.ClassMerchandiseInfo MerchandiseInfo;

        /// <summary>
        /// 员工操作对象
        /// </summary>
        public static ClassLibraryOperation.Staff.ClassStaff Staff;

        /// <summary>
        /// 盈亏原因操作对象
        /// </summary>
        public static ClassLibraryOperation.MerchandiseInfo.ClassPALReason PALReason;
        
        /// <summary>
        /// 备份数据库操作对象
        /// </summary>
        public static ClassLibraryOperation.File.ClassBackup Backup;

        /// <summary>
        /// 仓库操作对象
        /// </summary>
        public static ClassLibraryOperation.WarehouseInfo.ClassWarehouse Warehouse;

        /// <summary>
        /// Shared like the operation objects above, with no doc comment and no initializer, so it
        /// reads null until assigned. Its type comes from the WarehouseInfo namespace of
        /// ClassLibraryOperation, next to ClassWarehouse.
        /// </summary>
        public static ClassLibraryOperation.WarehouseInfo.ClassPOS POS;

        /// <summary>
        /// Static holder for the ClassPOSCustomPayMethod object from the POS namespace. There is
        /// one instance for the whole process, and code that reads it before assignment gets null.
        /// </summary>
        public static ClassLibraryOperation.POS.ClassPOSCustomPayMethod POSCustomPayMethod;

        /// <summary>
        /// 往来单位操作对象
        /// </summary>
        public static ClassLibraryOperation.BargainerInfo.ClassBargainer Bargainer;

        /// <summary>
        /// 银行操作对象
        /// </summary>
        public static ClassLibraryOperation.AccountInfo.ClassBank Bank;

        /// <summary>
        /// 账户操作对象
        /// </summary>
        public static ClassLibraryOperation.AccountInfo.ClassAccount Account;

        /// <summary>
        /// 收入分类操作对象
        /// </summary>
        public static ClassLibraryOperation.AccountInfo.ClassIncomeCategory IncomeCategory;

        /// <summary>
        /// 支出分类操作对象
        /// </summary>
        public static ClassLibraryOperation.AccountInfo.ClassPayoutCategory PayoutCategory;

        /// <summary>
        /// 进货操作对象
        /// </summary>
        public static ClassLibraryOperation.Stock.ClassStock Stock;

        /// <summary>
        /// 销售操作对象
        /// </summary>
        public static ClassLibraryOperation.Sell.ClassSell Sell;

        /// <summary>
        /// 库存操作对象
        /// </summary>
        public static ClassLibraryOperation.MerchandiseStorage.ClassMerchandiseStorage MerchandiseStorage;

        /// <summary>
        /// 散货分拆操作对象
        /// </summary>
        public static ClassLibraryOperation.MerchandiseSplit.ClassMerchandiseSplit MerchandiseSplit;

        /// <summary>
        /// 散货合并操作对象
        /// </summary>
        public static ClassLibraryOperation.MerchandiseCombin.ClassMerchandiseCombin MerchandiseCombin;

        /// <summary>
        /// 商品调拨操作对象
        /// </summary>
        public static ClassLibraryOperation.Redeploy.ClassRedeploy Redeploy;

        /// <summary>
        /// 库存商品盈亏操作对象
        /// </summary>
        public static ClassLibraryOperation.PAL.ClassPAL PAL;

        /// <summary>
        /// 其他收入操作对象
        /// </summary>
        public static ClassLibraryOperation.OtherIncome.ClassOtherIncome OtherIncome;

        /// <summary>
        /// 其他支出操作对象
        /// </summary>
        public static ClassLibraryOperation.OtherPayout.ClassOtherPayout OtherPayout;

        /// <summary>
        /// 应收账款操作对象
        /// </summary>
        public static ClassLibraryOperation.ReceivableIncome.ClassReceivableIncome ReceivableIncome;

        /// <summary>
        /// 应付账款操作对象
        /// </summary>
        public static ClassLibraryOperation.DuePayout.ClassDuePayout DuePayout;

        /// <summary>
        /// 借入资金对象
        /// </summary>
        public static ClassLibraryOperation.LoanMoney.ClassLoanMoney LoanMoney;

        /// <summary>
        /// 还入资金对象
        /// </summary>
        public static ClassLibraryOperation.ReturnLoanMoney.ClassReturnLoanMoney ReturnLoanMoney;

        /// <summary>
        /// 借出资金对象
        /// </summary>
        public static ClassLibraryOperation.BorrowMoney.ClassBorrowMoney BorrowMoney;

        /// <summary>
        /// 还出资金对象
        /// </summary>
        public static ClassLibraryOperation.ReturnBorrowMoney.ClassReturnBorrowMoney ReturnBorrowMoney;

        /// <summary>
        /// 盘点操作对象
        /// </summary>
        public static ClassLibraryOperation.MerchandiseStorage.ClassCheckStorage CheckStorage;

        /// <summary>
        /// 初始化库存余额操作对象
        /// </summary>
        public static ClassLibraryOperation.MerchandiseStorage.ClassInitStorageBalance InitStorageBalance;

        /// <summary>
        /// 账户转账操作对象
        /// </summary>
        public static ClassLibraryOperation.Virement.ClassVirement Virement;

        /// <summary>
        /// 报表统计对象
        /// </summary>
        public static ClassLibraryOperation.ClassReport StockReport;

        /// <summary>
        /// 进货摊销对象
        /// </summary>
        public static ClassLibraryOperation.Amortize.ClassAmortize Amortize;

        /// <summary>
        /// 客户分级对象
        /// </summary>
        public static ClassLibraryOperation.BargainerInfo.ClassBuyerLevel BuyerLevel;

        /// <summary>
        /// Shared ClassAD instance, read as FormMain.ADObject. It has no initializer, so it is null
        /// until assigned.
        /// </summary>
        public static ClassLibraryOperation.AD.ClassAD ADObject;

        /// <summary>
        /// 会员等级对象
        /// </summary>
        public static ClassLibraryOperation.MemberLevel.ClassMemberLevel MemberLevel;

        /// <summary>
        /// 会员基本信息对象
        /// </summary>
        public static ClassLibraryOperation.Member.ClassMemberBaseInfo MemberBaseInfo;

        /// <summary>
        /// 会员商品价格对象
        /// </summary>
        public static ClassLibraryOperation.Member.ClassMemberPrice MemberPrice;

        /// <summary>
        /// 会员赠品对象
        /// </summary>
        public static ClassLibraryOperation.Member.ClassMemberPresent MemberPresent;

        /// <summary>
        /// 会员赠送积分对象
        /// </summary>
        public static ClassLibraryOperation.Member.ClassMemberIntegralPresent MemberIntegralPresent;

        /// <summary>
        /// 会员扣除积分对象
        /// </summary>
        public static ClassLibraryOperation.Member.ClassMemberIntegralDeduct MemberIntegralDeduct;

        /// <summary>
        /// 视频监控对象
        /// </summary>
        public static ClassLibraryOperation.Video.ClassVideo Video;

        /// <summary>
        /// 短信操作类
        /// </summary>
        public static ClassLibraryOperation.MobileMessage.MobileMessage mobileMessage;

        /// <summary>
        /// 短信参数类
        /// </summary>
        public static ClassLibraryOperation.MobileMessage.MobileMessageParameter mobileMessageParameter;

        /// <summary>
        /// 商品变幻操作对象
        /// </summary>
        public static ClassLibraryOperation.MerchandiseTransform.ClassTransformBase MerchandiseTransform;

        /// <summary>
        /// 商品借入操作对象
        /// </summary>
        public static ClassLibraryOperation.MerchandiseBorrow.ClassMerchandiseBorrowBase MerchandiseBorrow;

        /// <summary>
        /// 商品还出操作对象
        /// </summary>
        public static ClassLibraryOperation.MerchandiseBorrow.ClassMerchandiseBorrowReturnBase MerchandiseBorrowReturn;

        /// <summary>
        /// 商品借出操作对象
        /// </summary>
        public static ClassLibraryOperation.MerchandiseLoan.ClassMerchandiseLoanBase MerchandiseLoan;

        /// <summary>
        /// 商品还入操作对象
        /// </summary>
        public static ClassLibraryOperation.MerchandiseLoan.ClassMerchandiseLoanReturnBase MerchandiseLoanReturn;

        #endregion

        #region 局部变量

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// The type is written out in full although System.Diagnostics is imported. As a reference
        /// field it stays null until a Process object is stored here.
        /// </summary>
        private System.Diagnostics.Process processEasyNCInstall;
        
        private ImageList imageListMain;

        private ToolStrip toolStrip;

        /// <summary>
        /// Public but per instance, unlike the static Menu… items below, so reaching menuStrip1
        /// from outside needs a reference to a particular FormMain.
        /// </summary>
        public MenuStrip menuStrip1;

        /// <summary>
        /// Private instance menu items with Chinese identifiers, which C# accepts as ordinary
        /// names. Renaming one means changing every reference to it, including event handler
        /// wiring.
        /// </summary>
        private ToolStripMenuItem 文件ToolStripMenuItem;
        
        private ToolStripMenuItem 基本信息管理ToolStripMenuItem;

        /// <summary>
        /// Static menu item fields: one slot per process, shared by all FormMain instances, so
        /// other forms can read or change them through FormMain without a form reference. If more
        /// than one FormMain assigns them, the last assignment wins, and Dispose does not clear
        /// them.
        /// </summary>
        public static ToolStripMenuItem MenuStaffInfo;

        public static ToolStripMenuItem MenuMerchandiseInfo;

        public static ToolStripMenuItem MenuStoreInfo;

        public static ToolStripMenuItem MenuWarehouseInfo;

        public static ToolStripMenuItem MenuAccountInfo;

        public static ToolStripMenuItem MenuIncomeCategory;

        public static ToolStripMenuItem MenuPayoutCategory;

        public static ToolStripMenuItem MenuBargainer;

        public static ToolStripMenuItem MenuMemberInfo;

        public static ToolStripMenuItem MenuOtherBargainer;

        /// <summary>
        /// Last of the eleven public static menu items. A new item that outside code must reach the
        /// same way has to be declared static here too.
        /// </summary>
        public static ToolStripMenuItem MenuPOSCustomPayMethod;

        private ToolStripMenuItem 退出ToolStripMenuItem;

        private ToolStripMenuItem 员工基本信息ToolStripMenuItem;

        private ToolStripMenuItem 商品基本信息ToolStripMenuItem;

        private ToolStripMenuItem 商品管理ToolStripMenuItem;

        private ToolStripMenuItem 资金管理ToolStripMenuItem;

        private ToolStripMenuItem 窗口ToolStripMenuItem;

        private ToolStripMenuItem 帮助ToolStripMenuItem;

        private ToolStripMenuItem 层叠ToolStripMenuItem;

        private ToolStripMenuItem 水平平铺ToolStripMenuItem;

        private ToolStripMenuItem 垂直平铺ToolStripMenuItem;

        private ToolStripMenuItem 显示工具栏ToolStripMenuItem;

        /// <summary>
        /// Per-form flag that starts false by default. Each FormMain instance has its own copy.
        /// </summary>
        private bool Logined;

        /// <summary>
        /// Another per-form flag that starts false until set. Unlike the static fields, it does not
        /// survive into a new FormMain instance.
        /// </summary>
        private bool BrowsingWindow;

        /// <summary>
        /// 声音提示计数器
        /// </summary>
        private int SoundCounter = 0;

        private ToolStripMenuItem 店铺基本信息ToolStripMenuItem;

        private ToolStripMenuItem 仓库基本信息ToolStripMenuItem;

        private ToolStripMenuItem 收款机基本信息ToolStripMenuItem;

        private ToolStripMenuItem 资金账户基本信息ToolStripMenuItem;

        private ToolStripMenuItem 收入分类信息ToolStripMenuItem;

        private ToolStripMenuItem 支出分类信息ToolStripMenuItem;

        /// <summary>
        /// The goods-handling commands are private fields, so classes outside FormMain cannot reach
        /// them directly and have to go through the form.
        /// </summary>
        private ToolStripMenuItem 商品进货ToolStripMenuItem;

        private ToolStripMenuItem 商品销售ToolStripMenuItem;

        private ToolStripMenuItem 商品调拨ToolStripMenuItem;

        private ToolStripMenuItem 库存商品盈亏ToolStripMenuItem;

        private ToolStripMenuItem 非经营性收入ToolStripMenuItem;

        private ToolStripMenuItem 应收款收款ToolStripMenuItem;

        private ToolStripMenuItem 支付应付款ToolStripMenuItem;

        private ToolStripMenuItem 资金账户明细账ToolStripMenuItem;

        private ToolStripMenuItem 用户反馈意见ToolStripMenuItem;

        private ToolStripMenuItem 访问浩莲主页ToolStripMenuItem;

        private ToolStripMenuItem 后退ToolStripMenuItem;

        private ToolStripMenuItem 前进ToolStripMenuItem;

        private ToolStripMenuItem 刷新ToolStripMenuItem;

        /// <summary>
        /// Separators only draw dividing lines between neighbouring items and carry no command.
        /// Removing one changes only the grouping shown.
        /// </summary>
        private ToolStripSeparator toolStripSeparator2;

        private ToolStripSeparator toolStripSeparator3;

        private ToolStripSeparator toolStripSeparator7;

        private ToolStripSeparator toolStripSeparator8;

        private ToolStripSeparator toolStripSeparator10;

        private ToolStripSeparator toolStripSeparator11;

        private ToolStripSeparator toolStripSeparator12;

        private ToolStripSeparator toolStripSeparator14;

        private ToolStripSeparator toolStripSeparator17;

        private ToolStripSeparator toolStripSeparator18;

        private ToolStripSeparator toolStripSeparator24;

        private ToolStripSeparator toolStripSeparator25;

        private ToolStripSeparator toolStripSeparator27;

        /// <summary>
        /// Fields with generated names such as toolStripMenuItem1 are real menu items here, yet
        /// several other toolStripMenuItemN fields below are declared as ToolStripSeparator. Check
        /// the declared type, not the name, before attaching a handler.
        /// </summary>
        private ToolStripMenuItem toolStripMenuItem1;

        private ToolStripMenuItem toolStripMenuItem5;

        private ToolStripMenuItem toolStripMenuItem6;

        private ToolStripSeparator toolStripSeparator33;

        private ToolStripMenuItem toolStripMenuItem7;

        private ToolStripMenuItem toolStripMenuItem8;

        private ToolStripSeparator toolStripSeparator13;

        private ToolStripMenuItem toolStripMenuItem3;

        private ToolStripMenuItem 资金往来明细账ToolStripMenuItem;

        private ToolStripSeparator toolStripSeparator16;

        private ToolStripSeparator toolStripSeparator19;

        private ToolStripSeparator toolStripSeparator32;

        private ToolStripSeparator toolStripSeparator20;

        private ToolStripMenuItem 业务往来单位toolStripMenuItem;

        private ToolStripMenuItem 其他往来单位toolStripMenuItem;

        private ToolStripSeparator toolStripSeparator34;

        private ToolStripMenuItem 帮助ToolStripMenuItem1;

        /// <summary>
        /// Toolbar buttons are separate objects from the menu items with similar names above.
        /// Setting Enabled or Visible on one does not change the other, so both have to be updated
        /// where they should match.
        /// </summary>
        private ToolStripButton toolStripButtonBack;

        private ToolStripButton toolStripButtonForward;

        private ToolStripSeparator toolStripSeparator1;

        private ToolStripButton toolStripButton3;

        private ToolStripButton toolStripButton4;

        private ToolStripButton toolStripButton5;

        private ToolStripButton toolStripButton6;

        private ToolStripButton toolStripButton7;

        private ToolStripButton toolStripButton8;

        private ToolStripSeparator toolStripSeparator21;

        private ToolStripButton toolStripButton9;

        private ToolStripButton toolStripButton10;

        private ToolStripButton toolStripButton11;

        /// <summary>
        /// Despite its name, this field is a ToolStripSeparator, not a split button, so it has no
        /// drop-down and only draws a divider.
        /// </summary>
        private ToolStripSeparator toolStripSplitButton1;

        private ToolStripButton toolStripButton12;

        private ToolStripButton toolStripButtonCalnetraHomePage;

        private ToolStripMenuItem 关于生财宝ToolStripMenuItem;

        /// <summary>
        /// Despite its name, toolStripMenuItem2 is a ToolStripSeparator, as is toolStripMenuItem10
        /// below.
        /// </summary>
        private ToolStripSeparator toolStripMenuItem2;
        
        private ToolStripMenuItem 商品库存初始化ToolStripMenuItem1;

        private ToolStripSeparator toolStripMenuItem10;

        private ToolStripMenuItem 往来账务初始化ToolStripMenuItem;

        private ToolStripSeparator toolStripSeparator4;

        private ToolStripMenuItem 如何开始ToolStripMenuItem;

        private ToolStripMenuItem toolStripMenuItem4;

        private StatusStrip statusStripAD;

        private ToolStripStatusLabel toolStripStatusLabelAD;

        /// <summary>
        /// Reference to another form kept by the main form. As an instance field it is null until a
        /// form object is stored here.
        /// </summary>
        private AD.FormADMain FormADMainWindow;

        private ToolStripMenuItem 系统参数ToolStripMenuItem;

        private ToolStripSeparator toolStripSeparator22;

        private ToolStripMenuItem 商品库存IToolStripMenuItem;

        private ToolStripSeparator toolStripSeparator23;

        private ToolStripMenuItem toolStripMenuItem18;

        private ToolStripMenuItem 根据供货商查看ToolStripMenuItem1;

        private ToolStripMenuItem 根据商品查看ToolStripMenuItem3;

        private ToolStripMenuItem 库存明细账ToolStripMenuItem;

        private ToolStripMenuItem 一般付款ToolStripMenuItem;

        private ToolStripMenuItem 摊销付款ToolStripMenuItem;

        private ToolStripMenuItem 资金借出ToolStripMenuItem;

        private ToolStripMenuItem 借入资金ToolStripMenuItem1;

        private ToolStripMenuItem 还出资金ToolStripMenuItem1;

        private ToolStripMenuItem 资金借出ToolStripMenuItem1;

        private ToolStripMenuItem 借出资金ToolStripMenuItem1;

        private ToolStripMenuItem 还入资金ToolStripMenuItem1;

        private ToolStripMenuItem 生财宝特色功能介绍ToolStripMenuItem;

        /// <summary>
        /// Public static, so a single value is shared across the program and is not touched when
        /// this form is disposed.
        /// </summary>
        public static SurveyStruct Survey;

        /// <summary>
        /// Written as System.Windows.Forms.Timer because System.Threading is also imported, and a
        /// bare Timer would be ambiguous between the two and fail to compile. A Windows Forms timer
        /// raises Tick on the UI thread, so its handlers can touch controls directly.
        /// </summary>
        private System.Windows.Forms.Timer timerChat;

        /// <summary>
        /// Qualified for the same reason as timerChat. A Windows Forms timer raises no Tick until
        /// Enabled is set to true or Start is called.
        /// </summary>
        private System.Windows.Forms.Timer timerChangeColor;

        private ToolStripMenuItem 从Excel导入基本信息ToolStripMenuItem;

        private ToolStripSeparator toolStripSeparator5;

        private ToolStripMenuItem 从Excel文件导入业务往来单位基本信息ToolStripMenuItem;

        private ToolStripMenuItem 会员管理ToolStripMenuItem;

        private ToolStripMenuItem 会员基本信息ToolStripMenuItem;

        private ToolStripMenuItem 店面视频监控ToolStripMenuItem;

        private ToolStripMenuItem 手机短信ToolStripMenuItem;

        private ToolStripMenuItem 赠送积分ToolStripMenuItem1;

        private ToolStripMenuItem 会员手机短信群发ToolStripMenuItem;

        private ToolStripMenuItem 视频监控参数设置ToolStripMenuItem;

        private ToolStripMenuItem 店面视频监视ToolStripMenuItem;

        private ToolStripMenuItem 历史视频录像查阅ToolStripMenuItem;

        private ToolStripMenuItem 考勤短信ToolStripMenuItem;

        private ToolStripMenuItem 经营状况短信ToolStripMenuItem;

        private ToolStripMenuItem 短信费用对账单ToolStripMenuItem;

        /// <summary>
        /// Report menu items are private instance fields. A ToolStripMenuItem does nothing until it
        /// is added to a menu's item collection and given a Click handler.
        /// </summary>
        private ToolStripMenuItem 新报表体验ToolStripMenuItem;

        private ToolStripMenuItem 进货报表ToolStripMenuItem;

        private ToolStripMenuItem 供货商供货汇总表ToolStripMenuItem;

        private ToolStripMenuItem 供货商供货明细表ToolStripMenuItem;

        private ToolStripMenuItem 商品进货汇总表ToolStripMenuItem;

        private ToolStripMenuItem 商品进货明细表ToolStripMenuItem;

        private ToolStripMenuItem 商品类别进货表ToolStripMenuItem;

        private ToolStripMenuItem 进货未付单据列表ToolStripMenuItem;

        private ToolStripMenuItem 员工进货汇总表ToolStripMenuItem;

        private ToolStripMenuItem 员工进货明细表ToolStripMenuItem;

        private ToolStripMenuItem 进货年报表ToolStripMenuItem;

        private ToolStripMenuItem 销售报表ToolStripMenuItem;

        private ToolStripMenuItem 销售单列表ToolStripMenuItem;

        private ToolStripMenuItem 仓库销售汇总表ToolStripMenuItem;

        private ToolStripMenuItem 仓库销售明细表ToolStripMenuItem;

        private ToolStripMenuItem 客户销售汇总表ToolStripMenuItem;

        private ToolStripMenuItem 客户销售明细表ToolStripMenuItem;

        private ToolStripMenuItem 商品类别销售表ToolStripMenuItem;

        private ToolStripMenuItem 商品销售汇总表ToolStripMenuItem;

        private ToolStripMenuItem 商品销售明细表ToolStripMenuItem;

        private ToolStripMenuItem 销售年报表ToolStripMenuItem;

        private ToolStripMenuItem 销售按单毛利表ToolStripMenuItem;

        private ToolStripMenuItem 销售毛利汇总表ToolStripMenuItem;

        private ToolStripMenuItem 销售毛利明细表ToolStripMenuItem;

        private ToolStripMenuItem 客户销售分析ToolStripMenuItem;

        private ToolStripMenuItem 商品销售分析ToolStripMenuItem;

        private ToolStripMenuItem 扣除积分ToolStripMenuItem;

        private ToolStripMenuItem 库存报表ToolStripMenuItem1;

        private ToolStripMenuItem 分仓库存报表ToolStripMenuItem;

        private ToolStripMenuItem 商品货位报表ToolStripMenuItem;

        private ToolStripMenuItem 库存汇总表ToolStripMenuItem;

        private ToolStripMenuItem 库存明细表ToolStripMenuItem;

        private ToolStripMenuItem 库存数量分类表ToolStripMenuItem;

        private ToolStripMenuItem 商品类别库存表ToolStripMenuItem;

        /// <summary>
        /// A run of toolStripMenuItemN fields typed as ToolStripSeparator. Only the ones declared
        /// as ToolStripMenuItem, such as toolStripMenuItem18, can carry a command.
        /// </summary>
        private ToolStripSeparator toolStripMenuItem9;

        private ToolStripSeparator toolStripMenuItem12;

        private ToolStripSeparator toolStripMenuItem24;

        private ToolStripSeparator toolStripMenuItem25;

        private ToolStripSeparator toolStripMenuItem26;

        private ToolStripSeparator toolStripMenuItem17;

        private ToolStripSeparator toolStripMenuItem19;

        private ToolStripSeparator toolStripMenuItem20;

        private ToolStripSeparator toolStripMenuItem21;

        private ToolStripSeparator toolStripMenuItem22;

        private ToolStripSeparator toolStripMenuItem23;

        private ToolStripMenuItem 摄像机购买及安装方法ToolStripMenuItem;

        private ToolStripSeparator toolStripMenuItem27;

        private ToolStripSeparator toolStripMenuItem29;

        private ToolStripMenuItem 派发赠品ToolStripMenuItem;

        private ToolStripSeparator toolStripMenuItem32;

        private ToolStripMenuItem 会员积分明细账ToolStripMenuItem;

        private ToolStripSeparator toolStripMenuItem34;

        private ToolStripSeparator toolStripMenuItem35;

        private ToolStripMenuItem 销售货品折扣汇总表ToolStripMenuItem;

        private ToolStripMenuItem 销售货品折扣明细表ToolStripMenuItem;

        private ToolStripSeparator toolStripSeparator29;

        /// <summary>
        /// Member settings items are independent objects, each with its own Enabled and Visible
        /// state. Switching the member features on or off means setting each item.
        /// </summary>
        private ToolStripMenuItem 开通停用会员管理功能ToolStripMenuItem;

        private ToolStripMenuItem 设置会员规则ToolStripMenuItem;

        private ToolStripMenuItem 设置积分率ToolStripMenuItem;

        private ToolStripMenuItem 设置会员等级ToolStripMenuItem;

        private ToolStripMenuItem 设置自动晋级ToolStripMenuItem;

        private ToolStripMenuItem 设置商品会员价ToolStripMenuItem;

        private ToolStripMenuItem 设置赠品ToolStripMenuItem;

        private ToolStripSeparator toolStripMenuItem36;

        private ToolStripMenuItem 会员报表ToolStripMenuItem1;

        private ToolStripMenuItem 会员积分汇总表ToolStripMenuItem;

        private ToolStripMenuItem 库存数量明细表ToolStripMenuItem;

        private ToolStripMenuItem 库存数量汇总表ToolStripMenuItem;

        private ToolStripMenuItem 会员赠品汇总表ToolStripMenuItem;

        private ToolStripMenuItem 会员赠品明细表ToolStripMenuItem1;

        private ToolStripSeparator toolStripMenuItem30;

        private ToolStripSeparator toolStripMenuItem28;

        private ToolStripMenuItem pOS报表ToolStripMenuItem;

        private ToolStripMenuItem pOS营业日报表汇总ToolStripMenuItem;

        private ToolStripMenuItem pOS销售排行表ToolStripMenuItem;

        private ToolStripMenuItem pOS销售明细表ToolStripMenuItem;

        private ToolStripMenuItem 会员积分明细表ToolStripMenuItem;

        private ToolStripMenuItem 员工业绩汇总表ToolStripMenuItem;

        private ToolStripMenuItem 员工业绩明细表ToolStripMenuItem;

        private ToolStripMenuItem 资金报表ToolStripMenuItem1;

        private ToolStripMenuItem 应收应付汇总表ToolStripMenuItem;

        private ToolStripMenuItem 应收应付明细表ToolStripMenuItem;

        private ToolStripMenuItem 应收应付对账单ToolStripMenuItem;

        private ToolStripMenuItem 商品基础数据维护ToolStripMenuItem;

        private ToolStripMenuItem 商品颜色ToolStripMenuItem;

        private ToolStripMenuItem 商品尺码ToolStripMenuItem;

        private ToolStripMenuItem 商品规格ToolStripMenuItem;

        private ToolStripMenuItem 商品型号ToolStripMenuItem;

        private ToolStripMenuItem 生产厂商ToolStripMenuItem;

        private ToolStripMenuItem 品牌ToolStripMenuItem;

        private ToolStripMenuItem 商品计量单位ToolStripMenuItem;

        private ToolStripMenuItem 商品变幻ToolStripMenuItem;

        private ToolStripMenuItem 商品借入ToolStripMenuItem;

        private ToolStripMenuItem 商品还出ToolStripMenuItem;

        private ToolStripMenuItem 商品借出ToolStripMenuItem;

        private ToolStripMenuItem 商品还入ToolStripMenuItem;

        private ToolStripSeparator toolStripSeparator6;

        private ToolStripMenuItem 现金流汇总表ToolStripMenuItem;

        private ToolStripMenuItem 净利润汇总表ToolStripMenuItem;

        private ToolStripSeparator toolStripMenuItem11;

        private ToolStripMenuItem 库存预警表ToolStripMenuItem;

        private ToolStripMenuItem 商品盘点开门盘点ToolStripMenuItem;

        private ToolStripMenuItem 商品盘点关门盘点ToolStripMenuItem;

        private ToolStripMenuItem 资金账户汇总表ToolStripMenuItem;

        private ToolStripSeparator toolStripMenuItem13;

        private ToolStripMenuItem 资金账户明细表ToolStripMenuItem;

        private ToolStripMenuItem 经营状况流水账ToolStripMenuItem;

        private ToolStripMenuItem 库存账汇总表ToolStripMenuItem;

        private ToolStripSeparator toolStripMenuItem14;

        private ToolStripMenuItem 库存账明细表ToolStripMenuItem1;

        /// <summary>
        /// Instance menu item, distinct from the static MenuPOSCustomPayMethod field above. The two
        /// are separate objects even though their subject looks related.
        /// </summary>
        private ToolStripMenuItem 收款机POS顾客结算方式ToolStripMenuItem;

        #endregion

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Managed members are released only when disposing is true, which is the call coming
            // from Dispose(). On the finalizer path (false), other managed objects may already be
            // finalized and must not be touched. The null check covers a form whose container was
            // never created.
            if (disposing && components != null)
            {
                // Disposing the container disposes every component that was added to it. Fields
                // not in the container, including all the static operation objects, are left as
                // they are.
                components.Dispose();
            }
            // Always called, whatever disposing is, so the Form base class can release its window
            // handle and child controls. Calling it last disposes the container's components
            // before the form itself.
            base.Dispose(disposing);
        }
    }
}
