/*
 * Declares the controls, state flags and references to other windows for a WinForms point-of-sale
 * form, plus native CreateFile and CloseHandle imports from kernel32. The public fields let other
 * code read or change the customer, sell ID and detail grid, and the status labels, directly. When
 * the form is disposed, anything held in the components container is released first, and then the
 * base Form cleans up.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using ClassLibraryCommon;
using WindowsApplicationMain.Report;
using ClassLibraryOperation;
using WindowsApplicationMain.Stock;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.IO;
using System.IO.Ports;
using System.Threading;
using System.Drawing.Drawing2D;
using System.Net.NetworkInformation;
using WindowsApplicationMain.Report.TALREFENReport.WinForm;
using WindowsApplicationMain.AD;
#nullable disable
namespace WindowsApplicationMain.POS;

public partial class FormPOSMain : Form
{
    /// <summary>
    /// Container for non-visual components such as the timers; Dispose releases it only when
    /// disposing is true.
    /// </summary>
    private IContainer components;

    private Button buttonSelectMerchandise;

    private TextBox textBoxPrice;

    private Label label5;

    private Button buttonSystemParameter;

    private Button buttonModifySellID;

    private Button buttonDeleteBill;

    private Button buttonResume;

    private Button buttonPrintRegister;

    private Button buttonOnCredit;

    private Button buttonPrint;

    public TextBox textBoxCustom;

    private TextBox textBoxDiscount;

    private TextBox textBoxMerchandiseCode;

    public TextBox textBoxSellID;

    private Label label4;

    private Label label3;

    private Label labelClock;

    private Label labelSum;

    private Button buttonInputAmount;

    private Button buttonInputMerchandise;

    private Button buttonNewCustom;

    private Button buttonDeleteRow;

    private Button buttonCheckOut;

    /// <summary>
    /// Fully qualified because System.Threading is also imported and has its own Timer, so the
    /// short name would be ambiguous; the WinForms timer raises Tick on the UI thread, so its
    /// handlers can touch controls directly.
    /// </summary>
    private System.Windows.Forms.Timer timerClock;

    private Button buttonQuit;

    private Label label2;

    private Label label1;

    private Button buttonHandOver;

    private GroupBox groupBox1;

    private Button buttonDownloadBaseInfo;

    private Button buttonRecivableGather;

    private Button buttonPractice;

    private Label labelOperatingMode;

    private Button buttonReturn;

    private Button buttonNextBill;

    private Button buttonPreBill;

    private Button buttonBillList;

    private Label labelReturn;

    private Button buttonBillDiscount;

    private Button buttonCal;

    private Label labelGather;

    private Label labelOnCer;

    private Label labelPOSID;

    private Label labelWarehouse;

    private Label labelBlank;

    private Label labelHandOver;

    private Button buttonInitStorageBalance;

    private Button buttonCheckStorage;

    private Button buttonCheckPrice;

    private Button buttonIntegral;

    private Button buttonPresent;

    private Button buttonBuyer;

    public DataGridView dataGridViewDetail;

    private Label label6;

    private Button buttonLock;

    private Button buttonPOSSummary;

    private Button buttonCheckMerchandiseStorage;

    public Button buttonDailyCollect;

    public Label labelOnlineState;

    public Label labelCheckOut;

    public Label labelUpLoad;

    private ToolStripStatusLabel toolStripStatusLabelAD;

    private StatusStrip statusStripAD;

    public Button buttonUpload;

    private Button buttonOpenMoneyBox;

    private DataGridViewTextBoxColumn 单内序号;

    private DataGridViewTextBoxColumn 商品名称;

    private DataGridViewTextBoxColumn 计量单位;

    private DataGridViewTextBoxColumn 零售价;

    private DataGridViewTextBoxColumn 销售单价;

    private DataGridViewTextBoxColumn 销售数量;

    private DataGridViewTextBoxColumn 金额;

    private DataGridViewTextBoxColumn 商品内码;

    /// <summary>
    /// Qualified for the same reason as timerClock, since System.Threading.Timer is also in scope.
    /// </summary>
    private System.Windows.Forms.Timer timerCustomMonitorClock;

    public Label labelMemberInfo;

    private Button buttonChangeUser;

    /// <summary>
    /// These three flags are private state with default value false until set.
    /// </summary>
    private bool SellBaseInfoSaved;

    private bool ForceQuit;

    private bool Layoutting;

    /// <summary>
    /// POS机退货金额（用于POS小结）
    /// </summary>
    public decimal ReturnedTotalMoney;

    public bool IsMemberBuying;

    private DataGridViewColumn DGVC_RetailPrice;

    private FormADMain FormADMainWindow;

    public bool CustomMonitorUsing;

    private FrmNewPOSBillPrint frmNewPOSBillPrint;

    private FrmNewPOSBillWithPricePrint frmNewPOSBillWithPricePrint;

    /// <summary>
    /// 应收款明细弹窗
    /// </summary>
    private FrmYSKSKDPrint frmYSKSKDPrint;

    /// <summary>
    /// Win32 CreateFile: the enum arguments are marshalled as unsigned 32-bit values to match the
    /// native DWORD parameters, and the returned handle comes back as a native-sized integer.
    /// </summary>
    [DllImport("Kernel32.dll", EntryPoint = "CreateFile")]
    private static extern nint CreateFile(string filename, [MarshalAs(UnmanagedType.U4)] FileAccess fileaccess, [MarshalAs(UnmanagedType.U4)] FileShare fileshare, int securityattributes, [MarshalAs(UnmanagedType.U4)] FileMode creationdisposition, int flags, nint template);

    /// <summary>
    /// Releases a handle opened by CreateFile; it returns false if the close fails, and every
    /// handle that opened successfully must be passed here or it stays open for the life of the
    /// process.
    /// </summary>
    [DllImport("kernel32.dll", EntryPoint = "CloseHandle")]
    private static extern bool CloseHandle(nint hObject);

    /// <summary>
    /// Standard dispose pattern: disposing is true when called through Dispose() and false from a
    /// finalizer, when managed objects must not be touched.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        // Always called, so the base Form frees its window handle and controls even when
        // components is null.
        base.Dispose(disposing);
    }
}
