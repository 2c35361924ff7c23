/*
 * Menu click handlers for the main MDI window, which open data-entry, business, report and tool
 * forms. Almost every handler scans MdiChildren for a child whose Name equals a fixed form-class
 * string. On a match it activates that child, usually maximizes it, and stops. Otherwise it
 * constructs the form and either shows it as an MDI child of this window or shows it as a modal
 * dialog owned by this window. Every handler that shows an MDI child then passes its own method
 * name to RegistWindow, unless BrowsingWindow is true. The refresh handler closes the active child
 * and passes the menu event to OpenWindow.
 */
using System;
using System.Windows.Forms;
using ClassLibraryCommon.Common;
using WindowsApplicationMain.AccountInfo;
using WindowsApplicationMain.File;
using WindowsApplicationMain.MerchandiseInfo;
using WindowsApplicationMain.OceanReport;
using WindowsApplicationMain.ReceivableIncome;
using WindowsApplicationMain.Report.WinForm;
using WindowsApplicationMain.Sell;
using WindowsApplicationMain.Stock;
using WindowsApplicationMain.WarehouseInfo;
using WindowsApplicationMain.MerchandiseStorage;
using ClassLibraryOperation.Virement;
using WindowsApplicationMain.DuePayout;
using WindowsApplicationMain.POS;
using ClassLibraryOperation.Redeploy;
using ClassLibraryOperation.OtherIncome;
using WindowsApplicationMain.OtherIncome;
using WindowsApplicationMain.Redeploy;
using WindowsApplicationMain.Virement;
using ClassLibraryOperation.Stock;
using ClassLibraryOperation.Sell;
using ClassLibraryOperation.MerchandiseStorage;
using ClassLibraryOperation.PAL;
using WindowsApplicationMain.PAL;
using ClassLibraryOperation.WarehouseInfo;
using WindowsApplicationMain.BargainerInfo;

namespace WindowsApplicationMain
{
    /// <summary>
    /// 主窗体类
    /// </summary>
    public partial class FormMain : Form
    {
        #region 资料菜单

        #region 基本资料部分

        #region 店铺基本信息
        /// <summary>
        /// 店铺基本信息菜单
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void 店铺基本信息ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // bFindWindow stays false unless the loop finds a matching child. A new form is built
            // only when it is still false after the loop, so a click either reuses a window or
            // creates one, never both.
            bool bFindWindow = false;
            //先判断窗口是否已经打开，如果已打开则不再重新打开
            for (int i = 0; i < this.MdiChildren.Length; i++)
            {
                //如果找到窗体名和窗体参数和当前工具菜单一样的窗体，则不再重打开
                if (MdiChildren[i].Name == "FormWarehouseInfo"
                    && MdiChildren[i].Tag.ToString() == "店铺模式")
                {
                    // FormWarehouseInfo serves both the store menu and the warehouse menu, so the
                    // match also needs Tag to read "店铺模式". Because && short-circuits,
                    // Tag.ToString() runs only for children named FormWarehouseInfo, and each of
                    // those needs a non-null Tag. A child tagged "仓库模式" does not match, so the
                    // store and warehouse windows can be open together.
                    bFindWindow = true;
                    // Activate brings the existing child to the front. The next line maximizes it
                    // even if the user had restored or minimized it.
                    MdiChildren[i].Activate();
                    MdiChildren[i].WindowState = FormWindowState.Maximized;
                    // break stops at the first match, so only the earliest matching entry in
                    // MdiChildren is reused.
                    break;
                }
            }
            // Reached with bFindWindow false when no child matched, including when MdiChildren is
            // empty and the loop body never runs.
            if (!bFindWindow)
            {
                // Passes "店铺" as the first argument, where the warehouse handler passes "仓库". The
                // second argument "管理" is the same in both handlers.
                FormWarehouseInfo open = new FormWarehouseInfo("店铺", "管理");
                // MdiParent is assigned before Show so the form opens inside this window's MDI
                // client area and not as a separate top-level window.
                open.MdiParent = this;
                open.Show();
            }
            // This check runs whether a window was reused or newly created, so a reactivation is
            // registered the same way as a fresh open. While BrowsingWindow is true, nothing is
            // registered.
            if (!BrowsingWindow)
            {
                // The literal is the enclosing method's own name. Renaming the method does not
                // change this string, so the two must be edited together.
                this.RegistWindow("店铺基本信息ToolStripMenuItem_Click");
            }
        }
        #endregion
        #region 仓库基本信息
        /// <summary>
        /// 仓库基本信息菜单
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void 仓库基本信息ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Same pattern as the store handler, with the same class name. The Tag must equal
            // "仓库模式" instead, so this menu reuses only the warehouse-mode window and never the
            // store-mode one.
            bool bFindWindow = false;
            //先判断窗口是否已经打开，如果已打开则不再重新打开
            for (int i = 0; i < this.MdiChildren.Length; i++)
            {
                //如果找到窗体名和窗体参数和当前工具菜单一样的窗体，则不再重打开
                if (MdiChildren[i].Name == "FormWarehouseInfo"
                    && MdiChildren[i].Tag.ToString() == "仓库模式")
                {
                    bFindWindow = true;
                    MdiChildren[i].Activate();
                    MdiChildren[i].WindowState = FormWindowState.Maximized;
                    break;
                }
            }
            if (!bFindWindow)
            {
                // Constructed with "仓库" where the store handler passes "店铺"; "管理" is shared by
                // both.
                FormWarehouseInfo open = new FormWarehouseInfo("仓库", "管理");
                open.MdiParent = this;
                open.Show();
            }
            if (!BrowsingWindow)
            {
                // The registered name is this handler's own, which keeps it distinct from the
                // store handler's entry even though both open FormWarehouseInfo.
                this.RegistWindow("仓库基本信息ToolStripMenuItem_Click");
            }
        }
        #endregion
        #region 收款机基本信息
        /// <summary>
        /// 收款机基本信息菜单
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void 收款机基本信息ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // From here on, handlers match on Name alone and never read Tag. At most one window of
            // each class is reused, and the first match wins.
            bool bFindWindow = false;
            //先判断窗口是否已经打开，如果已打开则不再重新打开
            for (int i = 0; i < this.MdiChildren.Length; i++)
            {
                //如果找到窗体名和窗体参数和当前工具菜单一样的窗体，则不再重打开
                if (MdiChildren[i].Name == "FormPOSInfo")
                {
                    bFindWindow = true;
                    MdiChildren[i].Activate();
                    MdiChildren[i].WindowState = FormWindowState.Maximized;
                    break;
                }
            }
            if (!bFindWindow)
            {
                // Built with the single argument "管理", the same text the store and warehouse
                // handlers pass as their second argument.
                FormPOSInfo open = new FormPOSInfo("管理");
                open.MdiParent = this;
                open.Show();
            }
            if (!BrowsingWindow)
            {
                // Registered under this handler's name only when BrowsingWindow is false.
                this.RegistWindow("收款机基本信息ToolStripMenuItem_Click");
            }
        }
        #endregion
        #region 资金账户基本信息
        /// <summary>
        /// 资金账户基本信息菜单
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void 资金账户基本信息ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Matches an existing child named FormAccountInfo; if none is found, one is created
            // with "管理" and attached to this window.
            bool bFindWindow = false;
            //先判断窗口是否已经打开，如果已打开则不再重新打开
            for (int i = 0; i < this.MdiChildren.Length; i++)
            {
                //如果找到窗体名和窗体参数和当前工具菜单一样的窗体，则不再重打开
                if (MdiChildren[i].Name == "FormAccountInfo")
                {
                    bFindWindow = true;
                    MdiChildren[i].Activate();
                    MdiChildren[i].WindowState = FormWindowState.Maximized;
                    break;
                }
            }
            if (!bFindWindow)
            {
                // The new child is created, given this window as MdiParent, and shown, in that
                // order, like every other MDI handler in this file.
                FormAccountInfo open = new FormAccountInfo("管理");
                open.MdiParent = this;
                open.Show();
            }
            if (!BrowsingWindow)
            {
                this.RegistWindow("资金账户基本信息ToolStripMenuItem_Click");
            }
        }
        #endregion
        #region 金融机构信息
        /// <summary>
        /// 金融机构信息菜单
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void 金融机构信息ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            bool bFindWindow = false;
            //先判断窗口是否已经打开，如果已打开则不再重新打开
            for (int i = 0; i < this.MdiChildren.Length; i++)
            {
                //如果找到窗体名和窗体参数和当前工具菜单一样的窗体，则不再重打开
                if (MdiChildren[i].Name == "FormBack")
                {
                    bFindWindow = true;
                    MdiChildren[i].Activate();
                    MdiChildren[i].WindowState = FormWindowState.Maximized;
                    break;
                }
            }
            if (!bFindWindow)
            {
                FormBank open = new FormBank("管理");
                open.MdiParent = this;
                open.Show();
            }
            if (!BrowsingWindow)
            {
                this.RegistWindow("金融机构信息ToolStripMenuItem_Click");
            }
        }
        #endregion
        #region 收入分类信息
        /// <summary>
        /// 收入分类信息菜单
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void 收入分类信息ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Looks for an open FormIncomeCategory by exact, case-sensitive Name comparison before
            // creating one.
            bool bFindWindow = false;
            //先判断窗口是否已经打开，如果已打开则不再重新打开
            for (int i = 0; i < this.MdiChildren.Length; i++)
            {
                //如果找到窗体名和窗体参数和当前工具菜单一样的窗体，则不再重打开
                if (MdiChildren[i].Name == "FormIncomeCategory")
                {
                    bFindWindow = true;
                    MdiChildren[i].Activate();
                    MdiChildren[i].WindowState = FormWindowState.Maximized;
                    break;
                }
            }
            if (!bFindWindow)
            {
                // Constructed with "管理", like the other basic-data forms in this region.
                FormIncomeCategory open = new FormIncomeCategory("管理");
                open.MdiParent = this;
                open.Show();
            }
            if (!BrowsingWindow)
            {
                this.RegistWindow("收入分类信息ToolStripMenuItem_Click");
            }
        }
        #endregion
        #region 支出分类信息
        /// <summary>
        /// 支出分类信息菜单
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void 支出分类信息ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Same flow as the income-category handler, with FormPayoutCategory as the name
            // searched and the class created.
            bool bFindWindow = false;
            //先判断窗口是否已经打开，如果已打开则不再重新打开
            for (int i = 0; i < this.MdiChildren.Length; i++)
            {
                //如果找到窗体名和窗体参数和当前工具菜单一样的窗体，则不再重打开
                if (MdiChildren[i].Name == "FormPayoutCategory")
                {
                    bFindWindow = true;
                    MdiChildren[i].Activate();
                    MdiChildren[i].WindowState = FormWindowState.Maximized;
                    break;
                }
            }
            if (!bFindWindow)
            {
                // The "管理" argument matches the one used for FormIncomeCategory.
                FormPayoutCategory open = new FormPayoutCategory("管理");
                open.MdiParent = this;
                open.Show();
            }
            if (!BrowsingWindow)
            {
                this.RegistWindow("支出分类信息ToolStripMenuItem_Click");
            }
        }
        #endregion

        #endregion

        #region 商品信息部分


        #endregion

        #region 往来单位信息部分


        #endregion

        #endregion

        #region 业务工具菜单

        #region 商品进货

        /// <summary>
        /// 商品进货菜单
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void 商品进货ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Business-tool handlers in this region build their forms with parameterless
            // constructors and match only by Name.
            bool bFindWindow = false;
            //先判断窗口是否已经打开，如果已打开则不再重新打开
            for (int i = 0; i < this.MdiChildren.Length; i++)
            {
                //如果找到窗体名和窗体参数和当前工具菜单一样的窗体，则不再重打开
                if (MdiChildren[i].Name == "FormStock")
                {
                    bFindWindow = true;
                    MdiChildren[i].Activate();
                    MdiChildren[i].WindowState = FormWindowState.Maximized;
                    break;
                }
            }
            if (!bFindWindow)
            {
                // A fresh FormStock is made only when no child named FormStock was found, so
                // repeated clicks keep one purchase window.
                FormStock open = new FormStock();
                open.MdiParent = this;
                open.Show();
            }
            if (!BrowsingWindow)
            {
                // The handler name recorded here is also what a later browsing or refresh path
                // would have to resolve back to this method.
                this.RegistWindow("商品进货ToolStripMenuItem_Click");
            }
        }
        #endregion

        #region 商品销售
        /// <summary>
        /// 商品销售菜单
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void 商品销售ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // An existing FormSell is reactivated and maximized instead of being opened a second
            // time.
            bool bFindWindow = false;
            //先判断窗口是否已经打开，如果已打开则不再重新打开
            for (int i = 0; i < this.MdiChildren.Length; i++)
            {
                //如果找到窗体名和窗体参数和当前工具菜单一样的窗体，则不再重打开
                if (MdiChildren[i].Name == "FormSell")
                {
                    bFindWindow = true;
                    MdiChildren[i].Activate();
                    MdiChildren[i].WindowState = FormWindowState.Maximized;
                    break;
                }
            }
            if (!bFindWindow)
            {
                // Shown as an MDI child of this window with a parameterless constructor.
                FormSell open = new FormSell();
                open.MdiParent = this;
                open.Show();
            }
            if (!BrowsingWindow)
            {
                this.RegistWindow("商品销售ToolStripMenuItem_Click");
            }
        }

        #endregion

        #region 库存明细账
        /// <summary>
        /// 库存明细账菜单
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void 库存明细账ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The Name string is compared exactly, so a child named FormMerchandiseStorage1 does
            // not match here and is never reused by this menu.
            bool bFindWindow = false;
            //先判断窗口是否已经打开，如果已打开则不再重新打开
            for (int i = 0; i < this.MdiChildren.Length; i++)
            {
                //如果找到窗体名和窗体参数和当前工具菜单一样的窗体，则不再重打开
                if (MdiChildren[i].Name == "FormMerchandiseStorage")
                {
                    bFindWindow = true;
                    MdiChildren[i].Activate();
                    MdiChildren[i].WindowState = FormWindowState.Maximized;
                    break;
                }
            }
            if (!bFindWindow)
            {
                // Created without arguments when the search above came up empty.
                FormMerchandiseStorage open = new FormMerchandiseStorage();
                open.MdiParent = this;
                open.Show();
            }
            if (!BrowsingWindow)
            {
                this.RegistWindow("库存明细账ToolStripMenuItem_Click");
            }
        }
        #endregion

        #region 商品库存

        /// <summary>
        /// Opens FormMerchandiseStorage1, a different class from FormMerchandiseStorage. The exact
        /// Name match keeps the two windows independent, so both can be open at the same time.
        /// </summary>
        private void 商品库存IToolStripMenuItem_Click(object sender, EventArgs e)
        {
            bool bFindWindow = false;
            //先判断窗口是否已经打开，如果已打开则不再重新打开
            for (int i = 0; i < this.MdiChildren.Length; i++)
            {
                //如果找到窗体名和窗体参数和当前工具菜单一样的窗体，则不再重打开
                if (MdiChildren[i].Name == "FormMerchandiseStorage1")
                {
                    bFindWindow = true;
                    MdiChildren[i].Activate();
                    MdiChildren[i].WindowState = FormWindowState.Maximized;
                    break;
                }
            }
            if (!bFindWindow)
            {
                // Built and attached to this window only when no FormMerchandiseStorage1 child was
                // found.
                FormMerchandiseStorage1 open = new FormMerchandiseStorage1();
                open.MdiParent = this;
                open.Show();
            }
            if (!BrowsingWindow)
            {
                this.RegistWindow("商品库存IToolStripMenuItem_Click");
            }
        }
        #endregion

        /// <summary>
        /// 刷新菜单
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void 刷新ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // With no active child nothing happens: no window is closed and OpenWindow is not
            // called.
            if (this.ActiveMdiChild != null)
            {
                // The active child is closed first, so that if the close completes it is gone from
                // MdiChildren before OpenWindow runs. The per-menu search then creates a new
                // instance instead of reactivating the old one.
                this.ActiveMdiChild.Close();
                //打开原有菜单
                OpenWindow(sender, e);
            }
        }

        #region 商品调拨

        /// <summary>
        /// Reuses an open FormRedeploy if one exists, otherwise opens a new one.
        /// </summary>
        private void 商品调拨ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            bool bFindWindow = false;
            //先判断窗口是否已经打开，如果已打开则不再重新打开
            for (int i = 0; i < this.MdiChildren.Length; i++)
            {
                //如果找到窗体名和窗体参数和当前工具菜单一样的窗体，则不再重打开
                if (MdiChildren[i].Name == "FormRedeploy")
                {
                    bFindWindow = true;
                    MdiChildren[i].Activate();
                    MdiChildren[i].WindowState = FormWindowState.Maximized;
                    break;
                }
            }
            if (!bFindWindow)
            {
                // Parameterless constructor, attached as an MDI child and shown.
                FormRedeploy open = new FormRedeploy();
                open.MdiParent = this;
                open.Show();
            }
            if (!BrowsingWindow)
            {
                this.RegistWindow("商品调拨ToolStripMenuItem_Click");
            }
        }
        #endregion

        #region 库存商品盈亏
        /// <summary>
        /// Searches for an existing FormPAL before creating one.
        /// </summary>
        private void 库存商品盈亏ToolStripMenuItem_Click(object sender, EventArgs e)
        {

            bool bFindWindow = false;
            //先判断窗口是否已经打开，如果已打开则不再重新打开
            for (int i = 0; i < this.MdiChildren.Length; i++)
            {
                //如果找到窗体名和窗体参数和当前工具菜单一样的窗体，则不再重打开
                if (MdiChildren[i].Name == "FormPAL")
                {
                    bFindWindow = true;
                    MdiChildren[i].Activate();
                    MdiChildren[i].WindowState = FormWindowState.Maximized;
                    break;
                }
            }
            if (!bFindWindow)
            {
                // Constructed with an empty string and two null references as its three arguments.
                FormPAL open = new FormPAL("", null, null);
                open.MdiParent = this;
                open.Show();
            }
            if (!BrowsingWindow)
            {
                // Registered under this handler's own name when BrowsingWindow is false.
                this.RegistWindow("库存商品盈亏ToolStripMenuItem_Click");
            }
        }
        #endregion

        #region 非经营性收入
        /// <summary>
        /// Same reuse-or-create flow for FormOtherIncome.
        /// </summary>
        private void 非经营性收入ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            bool bFindWindow = false;
            //先判断窗口是否已经打开，如果已打开则不再重新打开
            for (int i = 0; i < this.MdiChildren.Length; i++)
            {
                //如果找到窗体名和窗体参数和当前工具菜单一样的窗体，则不再重打开
                if (MdiChildren[i].Name == "FormOtherIncome")
                {
                    bFindWindow = true;
                    MdiChildren[i].Activate();
                    MdiChildren[i].WindowState = FormWindowState.Maximized;
                    break;
                }
            }
            if (!bFindWindow)
            {
                // Created with no arguments and shown inside this window.
                FormOtherIncome open = new FormOtherIncome();
                open.MdiParent = this;
                open.Show();
            }
            if (!BrowsingWindow)
            {
                this.RegistWindow("非经营性收入ToolStripMenuItem_Click");
            }
        }
        #endregion

        #region 应收款收款
        /// <summary>
        /// Reuses an open FormReceivableIncome, maximizing it, before any new instance is made.
        /// </summary>
        private void 应收款收款ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            bool bFindWindow = false;
            //先判断窗口是否已经打开，如果已打开则不再重新打开
            for (int i = 0; i < this.MdiChildren.Length; i++)
            {
                //如果找到窗体名和窗体参数和当前工具菜单一样的窗体，则不再重打开
                if (MdiChildren[i].Name == "FormReceivableIncome")
                {
                    bFindWindow = true;
                    MdiChildren[i].Activate();
                    MdiChildren[i].WindowState = FormWindowState.Maximized;
                    break;
                }
            }
            if (!bFindWindow)
            {
                // Parameterless construction, then MdiParent, then Show.
                FormReceivableIncome open = new FormReceivableIncome();
                open.MdiParent = this;
                open.Show();
            }
            if (!BrowsingWindow)
            {
                this.RegistWindow("应收款收款ToolStripMenuItem_Click");
            }
        }
        #endregion

        #region 支付应付款

        /// <summary>
        /// Looks for FormDuePayout among the current MDI children first.
        /// </summary>
        private void 支付应付款ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            bool bFindWindow = false;
            //先判断窗口是否已经打开，如果已打开则不再重新打开
            for (int i = 0; i < this.MdiChildren.Length; i++)
            {
                //如果找到窗体名和窗体参数和当前工具菜单一样的窗体，则不再重打开
                if (MdiChildren[i].Name == "FormDuePayout")
                {
                    bFindWindow = true;
                    MdiChildren[i].Activate();
                    MdiChildren[i].WindowState = FormWindowState.Maximized;
                    break;
                }
            }
            if (!bFindWindow)
            {
                // A new FormDuePayout is created only when no child with that Name exists.
                FormDuePayout open = new FormDuePayout();
                open.MdiParent = this;
                open.Show();
            }
            if (!BrowsingWindow)
            {
                this.RegistWindow("支付应付款ToolStripMenuItem_Click");
            }
        }
        #endregion

        #region 整理POS销售数据
        /// <summary>
        /// Reuses an open FormPOSAccounting by exact Name match.
        /// </summary>
        private void 整理POS销售数据ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            bool bFindWindow = false;
            //先判断窗口是否已经打开，如果已打开则不再重新打开
            for (int i = 0; i < this.MdiChildren.Length; i++)
            {
                //如果找到窗体名和窗体参数和当前工具菜单一样的窗体，则不再重打开
                if (MdiChildren[i].Name == "FormPOSAccounting")
                {
                    bFindWindow = true;
                    MdiChildren[i].Activate();
                    MdiChildren[i].WindowState = FormWindowState.Maximized;
                    break;
                }
            }
            if (!bFindWindow)
            {
                // Built without arguments and opened as an MDI child.
                FormPOSAccounting open = new FormPOSAccounting();
                open.MdiParent = this;
                open.Show();
            }
            if (!BrowsingWindow)
            {
                this.RegistWindow("整理POS销售数据ToolStripMenuItem_Click");
            }
        }
        #endregion

        #region 商品库存初始化
        /// <summary>
        /// Searches for FormInitWarehouseStorageBalance before opening one.
        /// </summary>
        private void 商品库存初始化ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            bool bFindWindow = false;
            //先判断窗口是否已经打开，如果已打开则不再重新打开
            for (int i = 0; i < this.MdiChildren.Length; i++)
            {
                //如果找到窗体名和窗体参数和当前工具菜单一样的窗体，则不再重打开
                if (MdiChildren[i].Name == "FormInitWarehouseStorageBalance")
                {
                    bFindWindow = true;
                    // Unlike most MDI handlers, a found window is only activated, and its
                    // WindowState is left unchanged.
                    MdiChildren[i].Activate();
                    break;
                }
            }
            if (!bFindWindow)
            {
                // The constructor receives the integer 1; the form is then attached to this window
                // and shown.
                FormInitWarehouseStorageBalance open = new FormInitWarehouseStorageBalance(1);
                open.MdiParent = this;
                open.Show();
            }
            if (!BrowsingWindow)
            {
                this.RegistWindow("商品库存初始化ToolStripMenuItem_Click");
            }
        }
        #endregion

        #endregion

        #region 系统参数
        /// <summary>
        /// 系统参数
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void 系统参数ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Searches MdiChildren, although the form this handler creates is shown modally and
            // not given an MdiParent.
            bool bFindWindow = false;
            //先判断窗口是否已经打开，如果已打开则不再重新打开
            for (int i = 0; i < this.MdiChildren.Length; i++)
            {
                //如果找到窗体名和窗体参数和当前工具菜单一样的窗体，则不再重打开
                if (MdiChildren[i].Name == "FormSystemParameter")
                {
                    bFindWindow = true;
                    MdiChildren[i].Activate();
                    break;
                }
            }
            if (!bFindWindow)
            {
                // ShowDialog(this) blocks this handler until the dialog closes and makes this
                // window its owner.
                FormSystemParameter open = new FormSystemParameter();
                // No RegistWindow call follows, so this menu is not registered, whatever
                // BrowsingWindow holds.
                open.ShowDialog(this);
            }
        }
        #endregion

        #region 资金账户明细账

        /// <summary>
        /// Reuses an open FormMoneyAccountBook, maximizing it, or creates one.
        /// </summary>
        private void 资金账户明细账ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            bool bFindWindow = false;
            //先判断窗口是否已经打开，如果已打开则不再重新打开
            for (int i = 0; i < this.MdiChildren.Length; i++)
            {
                //如果找到窗体名和窗体参数和当前工具菜单一样的窗体，则不再重打开
                if (MdiChildren[i].Name == "FormMoneyAccountBook")
                {
                    bFindWindow = true;
                    MdiChildren[i].Activate();
                    MdiChildren[i].WindowState = FormWindowState.Maximized;
                    break;
                }
            }
            if (!bFindWindow)
            {
                // Parameterless construction, shown as an MDI child of this window.
                FormMoneyAccountBook open = new FormMoneyAccountBook();
                open.MdiParent = this;
                open.Show();
            }
            if (!BrowsingWindow)
            {
                this.RegistWindow("资金账户明细账ToolStripMenuItem_Click");
            }
        }

        #endregion

        #region 往来单位信息
        /// <summary>
        /// Reuses an open FormBargainer by Name alone; Tag is not compared, unlike the
        /// FormWarehouseInfo handlers.
        /// </summary>
        private void toolStripMenuItem2_Click(object sender, EventArgs e)
        {
            bool bFindWindow = false;
            //先判断窗口是否已经打开，如果已打开则不再重新打开
            for (int i = 0; i < this.MdiChildren.Length; i++)
            {
                //如果找到窗体名和窗体参数和当前工具菜单一样的窗体，则不再重打开
                if (MdiChildren[i].Name == "FormBargainer")
                {
                    bFindWindow = true;
                    MdiChildren[i].Activate();
                    MdiChildren[i].WindowState = FormWindowState.Maximized;
                    break;
                }
            }
            if (!bFindWindow)
            {
                // Constructed with "往来单位模式" and "管理".
                FormBargainer open = new FormBargainer("往来单位模式","管理");
                open.MdiParent = this;
                open.Show();
            }
            if (!BrowsingWindow)
            {
                // The registered string is the generic designer-style handler name, not a
                // descriptive menu label.
                this.RegistWindow("toolStripMenuItem2_Click");
            }
        }
        #endregion

        #region 客户内部转账
        /// <summary>
        /// Same flow for FormVirement.
        /// </summary>
        private void toolStripMenuItem1_Click(object sender, EventArgs e)
        {
            bool bFindWindow = false;
            //先判断窗口是否已经打开，如果已打开则不再重新打开
            for (int i = 0; i < this.MdiChildren.Length; i++)
            {
                //如果找到窗体名和窗体参数和当前工具菜单一样的窗体，则不再重打开
                if (MdiChildren[i].Name == "FormVirement")
                {
                    bFindWindow = true;
                    MdiChildren[i].Activate();
                    MdiChildren[i].WindowState = FormWindowState.Maximized;
                    break;
                }
            }
            if (!bFindWindow)
            {
                // Created without arguments, parented to this window and shown.
                FormVirement open = new FormVirement();
                open.MdiParent = this;
                open.Show();
            }
            if (!BrowsingWindow)
            {
                this.RegistWindow("toolStripMenuItem1_Click");
            }
        }
        #endregion

        #region 工具菜单
        /// <summary>
        /// Tool handlers in this region show their forms modally with ShowDialog(this) and never
        /// call RegistWindow.
        /// </summary>
        private void toolStripMenuItem5_Click(object sender, EventArgs e)
        {
            bool bFindWindow = false;
            //先判断窗口是否已经打开，如果已打开则不再重新打开
            for (int i = 0; i < this.MdiChildren.Length; i++)
            {
                //如果找到窗体名和窗体参数和当前工具菜单一样的窗体，则不再重打开
                if (MdiChildren[i].Name == "FormClearBook")
                {
                    bFindWindow = true;
                    MdiChildren[i].Activate();
                    // A found child is only activated; nothing is maximized.
                    break;
                }
            }
            if (!bFindWindow)
            {
                // FormClearBook receives this main window as a constructor argument, and this
                // window is also its dialog owner.
                FormClearBook open = new FormClearBook(this);
                // Execution waits here until the dialog is closed.
                open.ShowDialog(this);
            }

        }

        /// <summary>
        /// Same modal pattern, for FormBackupCenter.
        /// </summary>
        private void toolStripMenuItem7_Click(object sender, EventArgs e)
        {
            bool bFindWindow = false;
            //先判断窗口是否已经打开，如果已打开则不再重新打开
            for (int i = 0; i < this.MdiChildren.Length; i++)
            {
                //如果找到窗体名和窗体参数和当前工具菜单一样的窗体，则不再重打开
                if (MdiChildren[i].Name == "FormBackupCenter")
                {
                    bFindWindow = true;
                    MdiChildren[i].Activate();
                    break;
                }
            }
            if (!bFindWindow)
            {
                // Like FormClearBook, FormBackupCenter is given this window both in its
                // constructor and as its owner.
                FormBackupCenter open = new FormBackupCenter(this);
                open.ShowDialog(this);
            }

        }
        /// <summary>
        /// Same modal pattern, for FormRestoreCenter.
        /// </summary>
        private void toolStripMenuItem8_Click(object sender, EventArgs e)
        {
            bool bFindWindow = false;
            //先判断窗口是否已经打开，如果已打开则不再重新打开
            for (int i = 0; i < this.MdiChildren.Length; i++)
            {
                //如果找到窗体名和窗体参数和当前工具菜单一样的窗体，则不再重打开
                if (MdiChildren[i].Name == "FormRestoreCenter")
                {
                    bFindWindow = true;
                    MdiChildren[i].Activate();
                    break;
                }
            }
            if (!bFindWindow)
            {
                // Receives this window in its constructor and is shown modally over it.
                FormRestoreCenter open = new FormRestoreCenter(this);
                open.ShowDialog(this);
            }
        }
        /// <summary>
        /// Same modal pattern, for FormChangePassword, whose constructor takes no arguments.
        /// </summary>
        private void toolStripMenuItem6_Click(object sender, EventArgs e)
        {
            bool bFindWindow = false;
            //先判断窗口是否已经打开，如果已打开则不再重新打开
            for (int i = 0; i < this.MdiChildren.Length; i++)
            {
                //如果找到窗体名和窗体参数和当前工具菜单一样的窗体，则不再重打开
                if (MdiChildren[i].Name == "FormChangePassword")
                {
                    bFindWindow = true;
                    MdiChildren[i].Activate();
                    break;
                }
            }
            if (!bFindWindow)
            {
                FormChangePassword open = new FormChangePassword();
                // Modal and not registered, like the other tool dialogs.
                open.ShowDialog(this);
            }
        }
        #endregion

        /// <summary>
        /// Reuses an open FormReceivableIncomeBook, maximizing it, or creates one as an MDI child.
        /// </summary>
        private void toolStripMenuItem3_Click(object sender, EventArgs e)
        {
            bool bFindWindow = false;
            //先判断窗口是否已经打开，如果已打开则不再重新打开
            for (int i = 0; i < this.MdiChildren.Length; i++)
            {
                //如果找到窗体名和窗体参数和当前工具菜单一样的窗体，则不再重打开
                if (MdiChildren[i].Name == "FormReceivableIncomeBook")
                {
                    bFindWindow = true;
                    MdiChildren[i].Activate();
                    MdiChildren[i].WindowState = FormWindowState.Maximized;
                    break;
                }
            }
            if (!bFindWindow)
            {
                FormReceivableIncomeBook open = new FormReceivableIncomeBook();
                open.MdiParent = this;
                open.Show();
            }
            if (!BrowsingWindow)
            {
                // Registered under this handler's own name when BrowsingWindow is false.
                this.RegistWindow("toolStripMenuItem3_Click");
            }
        }

        #region 往来单位账目初始化
        /// <summary>
        /// Modal like the tool dialogs: FormChooseInitBook is shown with ShowDialog(this) and no
        /// RegistWindow call follows.
        /// </summary>
        private void 往来单位账目初始化ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            bool bFindWindow = false;
            //先判断窗口是否已经打开，如果已打开则不再重新打开
            for (int i = 0; i < this.MdiChildren.Length; i++)
            {
                //如果找到窗体名和窗体参数和当前工具菜单一样的窗体，则不再重打开
                if (MdiChildren[i].Name == "FormChooseInitBook")
                {
                    bFindWindow = true;
                    // A match is only activated, with no change to WindowState.
                    MdiChildren[i].Activate();
                    break;
                }
            }
            if (!bFindWindow)
            {
                FormChooseInitBook open = new FormChooseInitBook();
                open.ShowDialog(this);
            }
        }
        #endregion

        #region 净营销统计报表
        /// <summary>
        /// Reuses an open FormReport_Sell_Buyer_Merchandise or opens a new one.
        /// </summary>
        private void 按商品汇总ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            bool bFindWindow = false;
            //先判断窗口是否已经打开，如果已打开则不再重新打开
            for (int i = 0; i < this.MdiChildren.Length; i++)
            {
                //如果找到窗体名和窗体参数和当前工具菜单一样的窗体，则不再重打开
                if (MdiChildren[i].Name == "FormReport_Sell_Buyer_Merchandise")
                {
                    bFindWindow = true;
                    MdiChildren[i].Activate();
                    MdiChildren[i].WindowState = FormWindowState.Maximized;
                    break;
                }
            }
            if (!bFindWindow)
            {
                // Report forms are built with parameterless constructors and shown as MDI
                // children.
                FormReport_Sell_Buyer_Merchandise open = new FormReport_Sell_Buyer_Merchandise();
                open.MdiParent = this;
                open.Show();
            }
            if (!BrowsingWindow)
            {
                this.RegistWindow("按商品汇总ToolStripMenuItem_Click");
            }
        }

        /// <summary>
        /// Same flow for FormReport_Sell_Buyer_SellID.
        /// </summary>
        private void 按销售单汇总ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            bool bFindWindow = false;
            //先判断窗口是否已经打开，如果已打开则不再重新打开
            for (int i = 0; i < this.MdiChildren.Length; i++)
            {
                //如果找到窗体名和窗体参数和当前工具菜单一样的窗体，则不再重打开
                if (MdiChildren[i].Name == "FormReport_Sell_Buyer_SellID")
                {
                    bFindWindow = true;
                    MdiChildren[i].Activate();
                    MdiChildren[i].WindowState = FormWindowState.Maximized;
                    break;
                }
            }
            if (!bFindWindow)
            {
                // Created only when no child with that exact Name is open.
                FormReport_Sell_Buyer_SellID open = new FormReport_Sell_Buyer_SellID();
                open.MdiParent = this;
                open.Show();
            }
            if (!BrowsingWindow)
            {
                this.RegistWindow("按销售单汇总ToolStripMenuItem_Click");
            }
        }
        
        #endregion

        #region POS销售报表
        /// <summary>
        /// The trailing 1 in this method name keeps it distinct from the net-sales handler. Each
        /// passes its own name to RegistWindow, so the two are registered separately.
        /// </summary>
        private void 按商品汇总ToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            bool bFindWindow = false;
            //先判断窗口是否已经打开，如果已打开则不再重新打开
            for (int i = 0; i < this.MdiChildren.Length; i++)
            {
                //如果找到窗体名和窗体参数和当前工具菜单一样的窗体，则不再重打开
                if (MdiChildren[i].Name == "FormReport_POSSell_Buyer_Merchandise")
                {
                    bFindWindow = true;
                    MdiChildren[i].Activate();
                    MdiChildren[i].WindowState = FormWindowState.Maximized;
                    break;
                }
            }
            if (!bFindWindow)
            {
                // Opens the POS variant, FormReport_POSSell_Buyer_Merchandise, as an MDI child.
                FormReport_POSSell_Buyer_Merchandise open = new FormReport_POSSell_Buyer_Merchandise();
                open.MdiParent = this;
                open.Show();
            }
            if (!BrowsingWindow)
            {
                this.RegistWindow("按商品汇总ToolStripMenuItem1_Click");
            }
        }

        /// <summary>
        /// POS counterpart of the sell-ID summary handler. It also carries a trailing 1 and
        /// registers under that name.
        /// </summary>
        private void 按销售单汇总ToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            bool bFindWindow = false;
            //先判断窗口是否已经打开，如果已打开则不再重新打开
            for (int i = 0; i < this.MdiChildren.Length; i++)
            {
                //如果找到窗体名和窗体参数和当前工具菜单一样的窗体，则不再重打开
                if (MdiChildren[i].Name == "FormReport_POSSell_Buyer_SellID")
                {
                    bFindWindow = true;
                    MdiChildren[i].Activate();
                    MdiChildren[i].WindowState = FormWindowState.Maximized;
                    break;
                }
            }
            if (!bFindWindow)
            {
                // Created without arguments and attached to this window.
                FormReport_POSSell_Buyer_SellID open = new FormReport_POSSell_Buyer_SellID();
                open.MdiParent = this;
                open.Show();
            }
            if (!BrowsingWindow)
            {
                this.RegistWindow("按销售单汇总ToolStripMenuItem1_Click");
            }
        }
        #endregion

        #region 自定义统计报表
        private void 单品利润ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            bool bFindWindow = false;
            //先判断窗口是否已经打开，如果已打开则不再重新打开
            for (int i = 0; i < this.MdiChildren.Length; i++)
            {
                //如果找到窗体名和窗体参数和当前工具菜单一样的窗体，则不再重打开
                if (MdiChildren[i].Name == "FormReport_Sell_Margin_Merchandise")
                {
                    bFindWindow = true;
                    MdiChildren[i].Activate();
                    MdiChildren[i].WindowState = FormWindowState.Maximized;
                    break;
                }
            }
            if (!bFindWindow)
            {
                FormReport_Sell_Margin_Warehouse open = new FormReport_Sell_Margin_Warehouse();
                open.MdiParent = this;
                open.Show();
            }
            if (!BrowsingWindow)
            {
                this.RegistWindow("单品利润ToolStripMenuItem_Click");
            }
        }
        
        #endregion

        #region 进货报表
        /// <summary>
        /// Reuses an open FormReport_Stock_UserDefine_Merchandise or creates one.
        /// </summary>
        private void 进货信息自定义汇总ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            bool bFindWindow = false;
            //先判断窗口是否已经打开，如果已打开则不再重新打开
            for (int i = 0; i < this.MdiChildren.Length; i++)
            {
                //如果找到窗体名和窗体参数和当前工具菜单一样的窗体，则不再重打开
                if (MdiChildren[i].Name == "FormReport_Stock_UserDefine_Merchandise")
                {
                    bFindWindow = true;
                    MdiChildren[i].Activate();
                    MdiChildren[i].WindowState = FormWindowState.Maximized;
                    break;
                }
            }
            if (!bFindWindow)
            {
                // Parameterless construction, then MdiParent, then Show.
                FormReport_Stock_UserDefine_Merchandise open = new FormReport_Stock_UserDefine_Merchandise();
                open.MdiParent = this;
                open.Show();
            }
            if (!BrowsingWindow)
            {
                this.RegistWindow("进货信息自定义汇总ToolStripMenuItem_Click");
            }
        }
        #endregion

        private void 关于浩莲生财宝ToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        #region 供货商供货汇总及明细表
        /// <summary>
        /// From here to the end of the file, a found report window is activated but not maximized.
        /// </summary>
        private void 供货商供货汇总及明细表ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            bool bFindWindow = false;
            //先判断窗口是否已经打开，如果已打开则不再重新打开
            for (int i = 0; i < this.MdiChildren.Length; i++)
            {
                //如果找到窗体名和窗体参数和当前工具菜单一样的窗体，则不再重打开
                if (MdiChildren[i].Name == "FormGHSGHHZJMXB")
                {
                    bFindWindow = true;
                    MdiChildren[i].Activate();
                    break;
                }
            }
            if (!bFindWindow)
            {
                // Created and shown as an MDI child only when no child named FormGHSGHHZJMXB
                // exists.
                FormGHSGHHZJMXB open = new FormGHSGHHZJMXB();
                open.MdiParent = this;
                open.Show();
            }
            if (!BrowsingWindow)
            {
                this.RegistWindow("供货商供货汇总及明细表ToolStripMenuItem_Click");
            }
        }
        #endregion

        #region 商品类别进货汇总表
        /// <summary>
        /// Same activate-only reuse, for FormSPLBJHHZB.
        /// </summary>
        private void 商品类别进货汇总表ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            bool bFindWindow = false;
            //先判断窗口是否已经打开，如果已打开则不再重新打开
            for (int i = 0; i < this.MdiChildren.Length; i++)
            {
                //如果找到窗体名和窗体参数和当前工具菜单一样的窗体，则不再重打开
                if (MdiChildren[i].Name == "FormSPLBJHHZB")
                {
                    bFindWindow = true;
                    MdiChildren[i].Activate();
                    break;
                }
            }
            if (!bFindWindow)
            {
                // Opened as an MDI child with a parameterless constructor.
                FormSPLBJHHZB open = new FormSPLBJHHZB();
                open.MdiParent = this;
                open.Show();
            }
            if (!BrowsingWindow)
            {
                this.RegistWindow("商品类别进货汇总表ToolStripMenuItem_Click");
            }
        }
        #endregion

        #region 商品进货汇总及明细表
        /// <summary>
        /// Same activate-only reuse, for FormSpjhhzjmxb.
        /// </summary>
        private void 商品进货汇总及明细表ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            bool bFindWindow = false;
            //先判断窗口是否已经打开，如果已打开则不再重新打开
            for (int i = 0; i < this.MdiChildren.Length; i++)
            {
                //如果找到窗体名和窗体参数和当前工具菜单一样的窗体，则不再重打开
                if (MdiChildren[i].Name == "FormSpjhhzjmxb")
                {
                    bFindWindow = true;
                    MdiChildren[i].Activate();
                    break;
                }
            }
            if (!bFindWindow)
            {
                // Built and shown inside this window when no match was found.
                FormSpjhhzjmxb open = new FormSpjhhzjmxb();
                open.MdiParent = this;
                open.Show();
            }
            if (!BrowsingWindow)
            {
                this.RegistWindow("商品进货汇总及明细表ToolStripMenuItem_Click");
            }
        }
        #endregion

        #region 未付款进货单列表
        /// <summary>
        /// Same activate-only reuse, for FormWfkjhdlb.
        /// </summary>
        private void 未付款进货单列表ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            bool bFindWindow = false;
            //先判断窗口是否已经打开，如果已打开则不再重新打开
            for (int i = 0; i < this.MdiChildren.Length; i++)
            {
                //如果找到窗体名和窗体参数和当前工具菜单一样的窗体，则不再重打开
                if (MdiChildren[i].Name == "FormWfkjhdlb")
                {
                    bFindWindow = true;
                    MdiChildren[i].Activate();
                    break;
                }
            }
            if (!bFindWindow)
            {
                // Created without arguments and parented to this window.
                FormWfkjhdlb open = new FormWfkjhdlb();
                open.MdiParent = this;
                open.Show();
            }
            if (!BrowsingWindow)
            {
                this.RegistWindow("未付款进货单列表ToolStripMenuItem_Click");
            }
        }
        #endregion

        #region 店铺仓库进货汇总表
        /// <summary>
        /// Same activate-only reuse, for FormCkjhhzb.
        /// </summary>
        private void 店铺仓库进货汇总表ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            bool bFindWindow = false;
            //先判断窗口是否已经打开，如果已打开则不再重新打开
            for (int i = 0; i < this.MdiChildren.Length; i++)
            {
                //如果找到窗体名和窗体参数和当前工具菜单一样的窗体，则不再重打开
                if (MdiChildren[i].Name == "FormCkjhhzb")
                {
                    bFindWindow = true;
                    MdiChildren[i].Activate();
                    break;
                }
            }
            if (!bFindWindow)
            {
                // Opened as an MDI child when no existing one was found.
                FormCkjhhzb open = new FormCkjhhzb();
                open.MdiParent = this;
                open.Show();
            }
            if (!BrowsingWindow)
            {
                this.RegistWindow("店铺仓库进货汇总表ToolStripMenuItem_Click");
            }
        }
        #endregion

        #region 资金收入明细表
        /// <summary>
        /// Same activate-only reuse, for FormShouRuMingXi.
        /// </summary>
        private void 资金收入明细表ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            bool bFindWindow = false;
            //先判断窗口是否已经打开，如果已打开则不再重新打开
            for (int i = 0; i < this.MdiChildren.Length; i++)
            {
                //如果找到窗体名和窗体参数和当前工具菜单一样的窗体，则不再重打开
                if (MdiChildren[i].Name == "FormShouRuMingXi")
                {
                    bFindWindow = true;
                    MdiChildren[i].Activate();
                    break;
                }
            }
            if (!bFindWindow)
            {
                // Created, given this window as MdiParent, and shown.
                FormShouRuMingXi open = new FormShouRuMingXi();
                open.MdiParent = this;
                open.Show();
            }
            if (!BrowsingWindow)
            {
                // Registered under this handler's own name unless BrowsingWindow is true, like
                // every MDI handler in this file.
                this.RegistWindow("资金收入明细表ToolStripMenuItem_Click");
            }
        }
        #endregion
    }
}
