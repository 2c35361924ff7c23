/*
 * Opens report windows as MDI children of this main form, one click handler per menu item. Each
 * handler scans the open MDI children for one whose Name equals a fixed string and brings that
 * window forward when found; the OceanReport handlers also maximize it. Otherwise the handler
 * builds the report form, parents it to this form and shows it. After either branch, while the
 * BrowsingWindow flag is false, the handler passes its own method name as a string to
 * RegistWindow. The toolbar button handler only forwards to 后退ToolStripMenuItem_Click.
 */
using System;
using System.Windows.Forms;
using ClassLibraryMerchandiseInfo;

namespace WindowsApplicationMain

    {
    public partial class FormMain : Form
        {
        /// <summary>
        /// 按销售单汇总
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void 按销售单汇总ToolStripMenuItem3_Click(object sender, EventArgs e)
            {
            // Declared up front but assigned only in the not-found branch, so it holds a form only
            // when a new window is opened here.
            OceanReport.FormReport_POSSell_Buyer_SellID f;
            // Stays false unless the scan below finds a matching child, and that alone decides
            // whether a new report form is built.
            bool exist = false;
            // Linear scan over the MDI children. With no children open the loop body never runs,
            // exist stays false and a fresh form is created.
            for (int i = 0; i < this.MdiChildren.Length; i++)
                {
                // Matching is by exact, case-sensitive Name equality, not by type. A child of this
                // form type with a different Name would not be found, and a second window would
                // open.
                if (this.MdiChildren[i].Name == "FormReport_POSSell_Buyer_SellID")
                    {
                    exist = true;
                    // Activate brings the found window to the front of the MDI client area before
                    // it is maximized.
                    this.MdiChildren[i].Activate();
                    // Maximizing happens only for an existing window. A newly created form keeps
                    // whatever WindowState its own class sets.
                    this.MdiChildren[i].WindowState = FormWindowState.Maximized;
                    // Stops at the first match. If two children somehow shared this Name, only the
                    // earlier one in MdiChildren is touched.
                    break;
                    }
                }
            // Reached with exist still false only when no child carried the searched Name.
            if (!exist)
                {
                f = new OceanReport.FormReport_POSSell_Buyer_SellID();
                // MdiParent is set before Show, so the form opens inside this frame rather than as
                // a separate top-level window.
                f.MdiParent = this;
                f.Show();
                }
            // This check sits outside both branches, so the handler reaches RegistWindow whether
            // the window was reused or newly created, unless BrowsingWindow is true.
            if (BrowsingWindow == false)
                {
                // The literal equals this method's own name. Renaming the method does not update
                // the string, so the two must be kept in step by hand.
                RegistWindow("按销售单汇总ToolStripMenuItem3_Click");
                }
            }

        /// <summary>
        /// 销售利润汇总
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void 销售利润汇总ToolStripMenuItem_Click(object sender, EventArgs e)
            {
            // Typed as the Warehouse margin report, which is the form constructed below.
            OceanReport.FormReport_Sell_Margin_Warehouse f;
            bool exist = false;
            for (int i = 0; i < this.MdiChildren.Length; i++)
                {
                if (this.MdiChildren[i].Name == "FormReport_Sell_Margin_Merchandise")
                    {
                    exist = true;
                    this.MdiChildren[i].Activate();
                    this.MdiChildren[i].WindowState = FormWindowState.Maximized;
                    break;
                    }
                }
            if (!exist)
                {
                // Built only when the scan above found nothing. Each such click without a matching
                // Name adds another instance.
                f = new OceanReport.FormReport_Sell_Margin_Warehouse();
                f.MdiParent = this;
                f.Show();
                }
            if (BrowsingWindow == false)
                {
                // Registers under this handler's name, independent of which form type was opened.
                RegistWindow("销售利润汇总ToolStripMenuItem_Click");
                }
            }

        /// <summary>
        /// 进货信息自定义汇总
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void 进货信息自定义汇总ToolStripMenuItem1_Click(object sender, EventArgs e)
            {
            OceanReport.FormReport_Stock_UserDefine_Merchandise f;
            bool exist = false;
            for (int i = 0; i < this.MdiChildren.Length; i++)
                {
                // 自选商品进货汇总ToolStripMenuItem_Click searches for this same Name and builds the same
                // form type. Whichever menu item is clicked second reuses a window opened by the
                // first, provided that window's Name matches.
                if (this.MdiChildren[i].Name == "FormReport_Stock_UserDefine_Merchandise")
                    {
                    exist = true;
                    this.MdiChildren[i].Activate();
                    this.MdiChildren[i].WindowState = FormWindowState.Maximized;
                    break;
                    }
                }
            if (!exist)
                {
                f = new OceanReport.FormReport_Stock_UserDefine_Merchandise();
                f.MdiParent = this;
                f.Show();
                }
            if (BrowsingWindow == false)
                {
                // Although the window may be shared with the other menu item, the registered
                // string identifies this menu handler, not the form.
                RegistWindow("进货信息自定义汇总ToolStripMenuItem1_Click");
                }
            }

        private void 根据支出分类查看ToolStripMenuItem_Click(object sender, EventArgs e)
            {
            // From here on the Report.WinForm handlers only Activate a found window and do not
            // change its WindowState. A minimized report stays minimized when re-selected.
            Report.WinForm.FormPayoutByCategory f;
            bool exist = false;
            for (int i = 0; i < this.MdiChildren.Length; i++)
                {
                if (this.MdiChildren[i].Name == "FormPayoutByCategory")
                    {
                    exist = true;
                    this.MdiChildren[i].Activate();
                    // Without this break the loop would keep scanning; exist is already true, so
                    // only the extra Activate calls on further matches would differ.
                    break;
                    }
                }
            if (!exist)
                {
                // The parameterless constructor is the only setup performed. Any filtering or
                // query input is left to the report form itself.
                f = new Report.WinForm.FormPayoutByCategory();
                f.MdiParent = this;
                f.Show();
                }
            if (BrowsingWindow == false)
                {
                RegistWindow("根据支出分类查看ToolStripMenuItem_Click");
                }
            }

        private void 根据收款单位查看ToolStripMenuItem_Click(object sender, EventArgs e)
            {
            // Same find-or-create steps, keyed on FormPayoutByBargainer.
            Report.WinForm.FormPayoutByBargainer f;
            bool exist = false;
            for (int i = 0; i < this.MdiChildren.Length; i++)
                {
                if (this.MdiChildren[i].Name == "FormPayoutByBargainer")
                    {
                    exist = true;
                    this.MdiChildren[i].Activate();
                    break;
                    }
                }
            if (!exist)
                {
                f = new Report.WinForm.FormPayoutByBargainer();
                f.MdiParent = this;
                f.Show();
                }
            if (BrowsingWindow == false)
                {
                RegistWindow("根据收款单位查看ToolStripMenuItem_Click");
                }
            }

        private void 根据资金账户查看ToolStripMenuItem_Click(object sender, EventArgs e)
            {
            // Same find-or-create steps, keyed on FormPayoutByAccount;
            // 根据资金账户查看ToolStripMenuItem1_Click uses a different form type and Name.
            Report.WinForm.FormPayoutByAccount f;
            bool exist = false;
            for (int i = 0; i < this.MdiChildren.Length; i++)
                {
                if (this.MdiChildren[i].Name == "FormPayoutByAccount")
                    {
                    exist = true;
                    this.MdiChildren[i].Activate();
                    break;
                    }
                }
            if (!exist)
                {
                f = new Report.WinForm.FormPayoutByAccount();
                f.MdiParent = this;
                f.Show();
                }
            if (BrowsingWindow == false)
                {
                // The string has no numeric suffix, which distinguishes it from the registration
                // made by 根据资金账户查看ToolStripMenuItem1_Click.
                RegistWindow("根据资金账户查看ToolStripMenuItem_Click");
                }
            }

        private void 根据收入分类查看ToolStripMenuItem_Click(object sender, EventArgs e)
            {
            // Same find-or-create steps, keyed on FormIncomeByCategory.
            Report.WinForm.FormIncomeByCategory f;
            bool exist = false;
            for (int i = 0; i < this.MdiChildren.Length; i++)
                {
                if (this.MdiChildren[i].Name == "FormIncomeByCategory")
                    {
                    exist = true;
                    this.MdiChildren[i].Activate();
                    break;
                    }
                }
            if (!exist)
                {
                f = new Report.WinForm.FormIncomeByCategory();
                f.MdiParent = this;
                f.Show();
                }
            if (BrowsingWindow == false)
                {
                RegistWindow("根据收入分类查看ToolStripMenuItem_Click");
                }
            }

        private void 根据交款单位查看ToolStripMenuItem_Click(object sender, EventArgs e)
            {
            // Same find-or-create steps, keyed on FormIncomeByBargainer.
            Report.WinForm.FormIncomeByBargainer f;
            bool exist = false;
            for (int i = 0; i < this.MdiChildren.Length; i++)
                {
                if (this.MdiChildren[i].Name == "FormIncomeByBargainer")
                    {
                    exist = true;
                    this.MdiChildren[i].Activate();
                    break;
                    }
                }
            if (!exist)
                {
                f = new Report.WinForm.FormIncomeByBargainer();
                f.MdiParent = this;
                f.Show();
                }
            if (BrowsingWindow == false)
                {
                RegistWindow("根据交款单位查看ToolStripMenuItem_Click");
                }
            }

        private void 根据资金账户查看ToolStripMenuItem1_Click(object sender, EventArgs e)
            {
            // Same find-or-create steps, keyed on FormIncomeByAccount.
            Report.WinForm.FormIncomeByAccount f;
            bool exist = false;
            for (int i = 0; i < this.MdiChildren.Length; i++)
                {
                if (this.MdiChildren[i].Name == "FormIncomeByAccount")
                    {
                    exist = true;
                    this.MdiChildren[i].Activate();
                    break;
                    }
                }
            if (!exist)
                {
                f = new Report.WinForm.FormIncomeByAccount();
                f.MdiParent = this;
                f.Show();
                }
            if (BrowsingWindow == false)
                {
                // The trailing 1 in the string must match this method's name and keeps this
                // registration apart from the suffix-less handler above.
                RegistWindow("根据资金账户查看ToolStripMenuItem1_Click");
                }
            }

        /// <summary>
        ///自选商品进货汇总
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void 自选商品进货汇总ToolStripMenuItem_Click(object sender, EventArgs e)
            {
            // Same type and searched Name as 进货信息自定义汇总ToolStripMenuItem1_Click, so the two menu
            // items converge on one window when its Name matches.
            OceanReport.FormReport_Stock_UserDefine_Merchandise f;
            bool exist = false;
            for (int i = 0; i < this.MdiChildren.Length; i++)
                {
                if (this.MdiChildren[i].Name == "FormReport_Stock_UserDefine_Merchandise")
                    {
                    exist = true;
                    this.MdiChildren[i].Activate();
                    // Like the other OceanReport handlers, a reused window is also maximized.
                    this.MdiChildren[i].WindowState = FormWindowState.Maximized;
                    break;
                    }
                }
            if (!exist)
                {
                f = new OceanReport.FormReport_Stock_UserDefine_Merchandise();
                f.MdiParent = this;
                f.Show();
                }
            if (BrowsingWindow == false)
                {
                // Registered under its own handler name, so the two menu items stay
                // distinguishable to RegistWindow even when they show the same window.
                RegistWindow("自选商品进货汇总ToolStripMenuItem_Click");
                }
            }

        /// <summary>
        ///按店铺仓库查看
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void 根据店铺仓库查看ToolStripMenuItem2_Click(object sender, EventArgs e)
            {
            // The only handler here whose form comes from the Report.BELDATIXReport.WinForm
            // namespace. The lookup still relies purely on the Name string.
            Report.BELDATIXReport.WinForm.FormStorageByWarehouse f;
            bool exist = false;
            for (int i = 0; i < this.MdiChildren.Length; i++)
                {
                if (this.MdiChildren[i].Name == "FormStorageByWarehouse")
                    {
                    exist = true;
                    this.MdiChildren[i].Activate();
                    break;
                    }
                }
            if (!exist)
                {
                f = new Report.BELDATIXReport.WinForm.FormStorageByWarehouse();
                f.MdiParent = this;
                f.Show();
                }
            if (BrowsingWindow == false)
                {
                RegistWindow("根据店铺仓库查看ToolStripMenuItem2_Click");
                }
            }

        private void 根据商品查看ToolStripMenuItem5_Click(object sender, EventArgs e)
            {
            // Same find-or-create steps, keyed on FormStorageByMerchandise.
            Report.WinForm.FormStorageByMerchandise f;
            bool exist = false;
            for (int i = 0; i < this.MdiChildren.Length; i++)
                {
                if (this.MdiChildren[i].Name == "FormStorageByMerchandise")
                    {
                    exist = true;
                    this.MdiChildren[i].Activate();
                    break;
                    }
                }
            if (!exist)
                {
                f = new Report.WinForm.FormStorageByMerchandise();
                f.MdiParent = this;
                f.Show();
                }
            if (BrowsingWindow == false)
                {
                RegistWindow("根据商品查看ToolStripMenuItem5_Click");
                }
            }

        private void 商品进销存汇总ToolStripMenuItem_Click(object sender, EventArgs e)
            {
            // Same find-or-create steps, keyed on FormMerchandiseSSS.
            Report.WinForm.FormMerchandiseSSS f;
            bool exist = false;
            for (int i = 0; i < this.MdiChildren.Length; i++)
                {
                if (this.MdiChildren[i].Name == "FormMerchandiseSSS")
                    {
                    exist = true;
                    this.MdiChildren[i].Activate();
                    break;
                    }
                }
            if (!exist)
                {
                f = new Report.WinForm.FormMerchandiseSSS();
                f.MdiParent = this;
                f.Show();
                }
            if (BrowsingWindow == false)
                {
                RegistWindow("商品进销存汇总ToolStripMenuItem_Click");
                }
            }

        private void 商品利润汇总ToolStripMenuItem_Click(object sender, EventArgs e)
            {
            // Same find-or-create steps, keyed on FormMerchandiseMargin.
            Report.WinForm.FormMerchandiseMargin f;
            bool exist = false;
            for (int i = 0; i < this.MdiChildren.Length; i++)
                {
                if (this.MdiChildren[i].Name == "FormMerchandiseMargin")
                    {
                    exist = true;
                    this.MdiChildren[i].Activate();
                    break;
                    }
                }
            if (!exist)
                {
                f = new Report.WinForm.FormMerchandiseMargin();
                f.MdiParent = this;
                f.Show();
                }
            if (BrowsingWindow == false)
                {
                RegistWindow("商品利润汇总ToolStripMenuItem_Click");
                }
            }

        private void 商品创利排行榜ToolStripMenuItem1_Click(object sender, EventArgs e)
            {
            // Same find-or-create steps, keyed on FormMerchandiseMarginTop.
            Report.WinForm.FormMerchandiseMarginTop f;
            bool exist = false;
            for (int i = 0; i < this.MdiChildren.Length; i++)
                {
                if (this.MdiChildren[i].Name == "FormMerchandiseMarginTop")
                    {
                    exist = true;
                    this.MdiChildren[i].Activate();
                    break;
                    }
                }
            if (!exist)
                {
                f = new Report.WinForm.FormMerchandiseMarginTop();
                f.MdiParent = this;
                f.Show();
                }
            if (BrowsingWindow == false)
                {
                RegistWindow("商品创利排行榜ToolStripMenuItem1_Click");
                }
            }

        private void 商品销售额排行榜ToolStripMenuItem_Click(object sender, EventArgs e)
            {
            // Same find-or-create steps, keyed on FormMerchandiseRevenueTop.
            Report.WinForm.FormMerchandiseRevenueTop f;
            bool exist = false;
            for (int i = 0; i < this.MdiChildren.Length; i++)
                {
                if (this.MdiChildren[i].Name == "FormMerchandiseRevenueTop")
                    {
                    exist = true;
                    this.MdiChildren[i].Activate();
                    break;
                    }
                }
            if (!exist)
                {
                f = new Report.WinForm.FormMerchandiseRevenueTop();
                f.MdiParent = this;
                f.Show();
                }
            if (BrowsingWindow == false)
                {
                RegistWindow("商品销售额排行榜ToolStripMenuItem_Click");
                }
            }

        private void 商品销量排行榜ToolStripMenuItem_Click(object sender, EventArgs e)
            {
            // Same find-or-create steps, keyed on FormMerchandiseSellAmountTop.
            Report.WinForm.FormMerchandiseSellAmountTop f;
            bool exist = false;
            for (int i = 0; i < this.MdiChildren.Length; i++)
                {
                if (this.MdiChildren[i].Name == "FormMerchandiseSellAmountTop")
                    {
                    exist = true;
                    this.MdiChildren[i].Activate();
                    break;
                    }
                }
            if (!exist)
                {
                f = new Report.WinForm.FormMerchandiseSellAmountTop();
                f.MdiParent = this;
                f.Show();
                }
            if (BrowsingWindow == false)
                {
                RegistWindow("商品销量排行榜ToolStripMenuItem_Click");
                }
            }

        private void 员工销售额汇总ToolStripMenuItem1_Click(object sender, EventArgs e)
            {
            // Same find-or-create steps, keyed on FormStaffRevenueTop.
            Report.WinForm.FormStaffRevenueTop f;
            bool exist = false;
            for (int i = 0; i < this.MdiChildren.Length; i++)
                {
                if (this.MdiChildren[i].Name == "FormStaffRevenueTop")
                    {
                    exist = true;
                    this.MdiChildren[i].Activate();
                    break;
                    }
                }
            if (!exist)
                {
                f = new Report.WinForm.FormStaffRevenueTop();
                f.MdiParent = this;
                f.Show();
                }
            if (BrowsingWindow == false)
                {
                RegistWindow("员工销售额汇总ToolStripMenuItem1_Click");
                }
            }

        private void 员工销量汇总ToolStripMenuItem_Click(object sender, EventArgs e)
            {
            // Same find-or-create steps, keyed on FormStaffSellAmountTop.
            Report.WinForm.FormStaffSellAmountTop f;
            bool exist = false;
            for (int i = 0; i < this.MdiChildren.Length; i++)
                {
                if (this.MdiChildren[i].Name == "FormStaffSellAmountTop")
                    {
                    exist = true;
                    this.MdiChildren[i].Activate();
                    break;
                    }
                }
            if (!exist)
                {
                f = new Report.WinForm.FormStaffSellAmountTop();
                f.MdiParent = this;
                f.Show();
                }
            if (BrowsingWindow == false)
                {
                RegistWindow("员工销量汇总ToolStripMenuItem_Click");
                }
            }

        private void 员工创利汇总ToolStripMenuItem1_Click(object sender, EventArgs e)
            {
            // Same find-or-create steps, keyed on FormStaffMarginTop.
            Report.WinForm.FormStaffMarginTop f;
            bool exist = false;
            for (int i = 0; i < this.MdiChildren.Length; i++)
                {
                if (this.MdiChildren[i].Name == "FormStaffMarginTop")
                    {
                    exist = true;
                    this.MdiChildren[i].Activate();
                    break;
                    }
                }
            if (!exist)
                {
                f = new Report.WinForm.FormStaffMarginTop();
                f.MdiParent = this;
                f.Show();
                }
            if (BrowsingWindow == false)
                {
                RegistWindow("员工创利汇总ToolStripMenuItem1_Click");
                }
            }

        private void 资金收支汇总ToolStripMenuItem_Click(object sender, EventArgs e)
            {
            // Same find-or-create steps, keyed on FormIncomePayoutSummary.
            Report.WinForm.FormIncomePayoutSummary f;
            bool exist = false;
            for (int i = 0; i < this.MdiChildren.Length; i++)
                {
                if (this.MdiChildren[i].Name == "FormIncomePayoutSummary")
                    {
                    exist = true;
                    this.MdiChildren[i].Activate();
                    break;
                    }
                }
            if (!exist)
                {
                f = new Report.WinForm.FormIncomePayoutSummary();
                f.MdiParent = this;
                f.Show();
                }
            if (BrowsingWindow == false)
                {
                RegistWindow("资金收支汇总ToolStripMenuItem_Click");
                }
            }

        private void 各账户资金汇总ToolStripMenuItem_Click(object sender, EventArgs e)
            {
            // Same find-or-create steps, keyed on FormAccountBalanceSummary.
            Report.WinForm.FormAccountBalanceSummary f;
            bool exist = false;
            for (int i = 0; i < this.MdiChildren.Length; i++)
                {
                if (this.MdiChildren[i].Name == "FormAccountBalanceSummary")
                    {
                    exist = true;
                    this.MdiChildren[i].Activate();
                    break;
                    }
                }
            if (!exist)
                {
                f = new Report.WinForm.FormAccountBalanceSummary();
                f.MdiParent = this;
                f.Show();
                }
            if (BrowsingWindow == false)
                {
                RegistWindow("各账户资金汇总ToolStripMenuItem_Click");
                }
            }

        private void 债务汇总ToolStripMenuItem_Click(object sender, EventArgs e)
            {
            // Same find-or-create steps, keyed on FormDebtSummary.
            Report.WinForm.FormDebtSummary f;
            bool exist = false;
            for (int i = 0; i < this.MdiChildren.Length; i++ )
                {
                if (this.MdiChildren[i].Name == "FormDebtSummary")
                    {
                    exist = true;
                    this.MdiChildren[i].Activate();
                    break;
                    }
                }
            if (!exist)
                {
                f = new Report.WinForm.FormDebtSummary();
                f.MdiParent = this;
                f.Show();
                }
            if (BrowsingWindow == false)
                {
                RegistWindow("债务汇总ToolStripMenuItem_Click");
                }
            }

        /// <summary>
        /// The toolbar button has no logic of its own and only delegates.
        /// </summary>
        private void toolStripButton1_Click(object sender, EventArgs e)
            {
            // Passes sender and e through unchanged, so the called handler receives the toolbar
            // button, not a menu item, as sender.
            后退ToolStripMenuItem_Click(sender, e);
            }

        private void 根据小票查看销售汇总ToolStripMenuItem_Click(object sender, EventArgs e)
            {
            // Same find-or-create steps, keyed on FormPOSSellDetailByBillSummary.
            Report.WinForm.FormPOSSellDetailByBillSummary f;
            bool exist = false;
            for (int i = 0; i < this.MdiChildren.Length; i++)
                {
                if (this.MdiChildren[i].Name == "FormPOSSellDetailByBillSummary")
                    {
                    exist = true;
                    this.MdiChildren[i].Activate();
                    break;
                    }
                }
            if (!exist)
                {
                f = new Report.WinForm.FormPOSSellDetailByBillSummary();
                f.MdiParent = this;
                f.Show();
                }
            // As in every handler, registration follows the open or activate step, so the window
            // is already visible by the time RegistWindow runs.
            if (BrowsingWindow == false)
                {
                RegistWindow("根据小票查看销售汇总ToolStripMenuItem_Click");
                }
        }

        private void 根据客户查看销售汇总ToolStripMenuItem_Click(object sender, EventArgs e)
            {
            // Same find-or-create steps, keyed on FormPOSSellDetailByBuyerSummary.
            Report.WinForm.FormPOSSellDetailByBuyerSummary f;
            bool exist = false;
            for (int i = 0; i < this.MdiChildren.Length; i++)
                {
                if (this.MdiChildren[i].Name == "FormPOSSellDetailByBuyerSummary")
                    {
                    exist = true;
                    this.MdiChildren[i].Activate();
                    break;
                    }
                }
            // Reached only when no open child is named FormPOSSellDetailByBuyerSummary, so
            // repeated clicks reuse one window when its Name matches.
            if (!exist)
                {
                f = new Report.WinForm.FormPOSSellDetailByBuyerSummary();
                f.MdiParent = this;
                f.Show();
                }
            // Skipped while BrowsingWindow is true, so clicks made in that state open or activate
            // the window without being registered.
            if (BrowsingWindow == false)
                {
                RegistWindow("根据客户查看销售汇总ToolStripMenuItem_Click");
                }
            }
        }
    }
