/*
 * Menu click handlers on the main MDI form. Each one opens a single copy of one report or
 * money-ledger child window. Every handler follows the same three steps: scan MdiChildren for a
 * child whose Name equals a fixed string and activate the first match; otherwise construct the
 * form, set MdiParent to this form and Show it; then, when the shared BrowsingWindow flag is
 * false, call RegistWindow with the handler's own method name as a string. Several menu items
 * build the same form type and match the same Name, so they share one window.
 */
using System;
using System.Windows.Forms;
using System.Data.SqlClient;
using ClassLibraryOperation;
using ClassLibraryOperation.POS;
using ClassLibraryMerchandiseInfo;
using System.Drawing.Printing;
using System.Net.Sockets;
using ClassLibraryCommon;
using WindowsApplicationMain.MerchandiseStorage;
using System.Data.SqlTypes;
using WindowsApplicationMain.Report;
using WindowsApplicationMain.AccountInfo;

namespace WindowsApplicationMain
{
    public partial class FormMain : System.Windows.Forms.Form
    {
        #region "自动生成"

        /// <summary>
        /// Opens or re-activates the FormMoneyBLBook window. When the window is found it is also
        /// maximized, unlike the sales report handlers below, which only activate.
        /// </summary>
        private void 资金往来明细账ToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            FormMoneyBLBook f;
            bool IsExist = false;
            // When there are no MDI children the loop body never runs, IsExist stays false, and a
            // new window is created.
            for (int i = 0; i < this.MdiChildren.Length; i++)
            {
                // The match relies on the child's Name property equaling this literal. If the form
                // sets a different Name, no match is ever found and each click opens another copy.
                if (this.MdiChildren[i].Name == "FormMoneyBLBook")
                {
                    IsExist = true;
                    this.MdiChildren[i].Activate();
                    this.MdiChildren[i].WindowState = FormWindowState.Maximized;
                    // The break stops at the first match, so only the earliest matching child in
                    // MdiChildren is activated if several exist.
                    break;
                }
            }
            if (IsExist == false)
            {
                f = new FormMoneyBLBook();
                // MdiParent is set before Show so that the form opens inside this form's client
                // area rather than as a top-level window.
                f.MdiParent = this;
                f.Show();
            }
            // This runs on every click, whether the window was just created or only re-activated,
            // as long as BrowsingWindow is false.
            if (BrowsingWindow == false)
            {
                // The string passed is this handler's own name. Renaming the method without
                // changing the literal makes the two differ.
                RegistWindow("资金往来明细账ToolStripMenuItem_Click");
            }
        }

        /// <summary>
        /// Shares its window with 根据客户查看ToolStripMenuItem_Click. Both look for the Name
        /// "FormCustomerSaleSumDetail", so a click on either menu item re-activates a window that
        /// the other one opened.
        /// </summary>
        private void 客户销售汇总及明细表ToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            Report.WinForm.FormCustomerSaleSumDetail f;
            bool IsExist = false;
            for (int i = 0; i < this.MdiChildren.Length; i++)
            {
                if (this.MdiChildren[i].Name == "FormCustomerSaleSumDetail")
                {
                    IsExist = true;
                    // Only Activate is called, so an existing window keeps whatever WindowState it
                    // already had.
                    this.MdiChildren[i].Activate();
                    break;
                }
            }
            if (IsExist == false)
            {
                f = new Report.WinForm.FormCustomerSaleSumDetail();
                f.MdiParent = this;
                f.Show();
            }
            if (BrowsingWindow == false)
            {
                RegistWindow("客户销售汇总及明细表ToolStripMenuItem_Click");
            }
        }
		
		/// <summary>
		/// Shares the FormGoodsTypeSaleSum window with 根据商品类别查看ToolStripMenuItem1_Click, because
		/// both search for the same Name string.
		/// </summary>
		private void 商品类别销售汇总表ToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
            Report.WinForm.FormGoodsTypeSaleSum f;
			bool IsExist=false;
			for (int i=0;i<this.MdiChildren.Length;i++)
			{
				// The literal must match the Name of the type constructed below. Otherwise the
				// lookup and the created form disagree and duplicates appear.
				if (this.MdiChildren[i].Name=="FormGoodsTypeSaleSum")
				{
					IsExist=true;
                    this.MdiChildren[i].Activate();
					break;
				}
			}
			if (IsExist==false)
			{
                f = new Report.WinForm.FormGoodsTypeSaleSum();
				f.MdiParent =this;
				f.Show();
			}
			if (BrowsingWindow==false)
			{
				RegistWindow("商品类别销售汇总表ToolStripMenuItem_Click");
			}
		}

		/// <summary>
		/// Shares its window with 根据商品查看ToolStripMenuItem1_Click. The type name and the search
		/// string are both spelled "Googs", and they must stay spelled the same for the lookup to
		/// find the window.
		/// </summary>
		private void 商品销售汇总及明细ToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
            Report.WinForm.FormGoogsSaleSumDetail f;
			bool IsExist=false;
			for (int i=0;i<this.MdiChildren.Length;i++)
			{
				if (this.MdiChildren[i].Name=="FormGoogsSaleSumDetail")
				{
					IsExist=true;
                    this.MdiChildren[i].Activate();
					break;
				}
			}
			if (IsExist==false)
			{
                f = new Report.WinForm.FormGoogsSaleSumDetail();
				f.MdiParent =this;
				f.Show();
			}
			if (BrowsingWindow==false)
			{
				RegistWindow("商品销售汇总及明细ToolStripMenuItem_Click");
			}
		}
		
		/// <summary>
		/// Opens or re-activates the FormSalerSaleSumDetail report. No other handler in this file
		/// opens it.
		/// </summary>
		private void 销售员销售汇总及明细表ToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
            Report.WinForm.FormSalerSaleSumDetail f;
			bool IsExist=false;
			for (int i=0;i<this.MdiChildren.Length;i++)
			{
				if (this.MdiChildren[i].Name=="FormSalerSaleSumDetail")
				{
					IsExist=true;
                    this.MdiChildren[i].Activate();
					break;
				}
			}
			if (IsExist==false)
			{
                f = new Report.WinForm.FormSalerSaleSumDetail();
				f.MdiParent =this;
				f.Show();
			}
			if (BrowsingWindow==false)
			{
				RegistWindow("销售员销售汇总及明细表ToolStripMenuItem_Click");
			}
		}
		
		/// <summary>
		/// Shares the FormWarehouseSaleSum window with 根据店铺仓库查看ToolStripMenuItem1_Click. Whichever
		/// of the two is clicked first creates it.
		/// </summary>
		private void 店铺仓库销售汇总及明细表ToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
            Report.WinForm.FormWarehouseSaleSum f;
			bool IsExist=false;
			for (int i=0;i<this.MdiChildren.Length;i++)
			{
				if (this.MdiChildren[i].Name=="FormWarehouseSaleSum")
				{
					IsExist=true;
                    this.MdiChildren[i].Activate();
					break;
				}
			}
			if (IsExist==false)
			{
                f = new Report.WinForm.FormWarehouseSaleSum();
				f.MdiParent =this;
				f.Show();
			}
			if (BrowsingWindow==false)
			{
				RegistWindow("店铺仓库销售汇总及明细表ToolStripMenuItem_Click");
			}
		}

		/// <summary>
		/// Opens or re-activates FormSaleProfitSumDetail. It is matched by exact Name, so it is
		/// kept apart from the FormSaleProfitSumDetail2 window opened by the next handler.
		/// </summary>
		private void 销售毛利汇总及明细表ToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
            Report.WinForm.FormSaleProfitSumDetail f;
			bool IsExist=false;
			for (int i=0;i<this.MdiChildren.Length;i++)
			{
				if (this.MdiChildren[i].Name=="FormSaleProfitSumDetail")
				{
					IsExist=true;
                    this.MdiChildren[i].Activate();
					break;
				}
			}
			if (IsExist==false)
			{
                f = new Report.WinForm.FormSaleProfitSumDetail();
				f.MdiParent =this;
				f.Show();
			}
			if (BrowsingWindow==false)
			{
				RegistWindow("销售毛利汇总及明细表ToolStripMenuItem_Click");
			}
		}

		/// <summary>
		/// Opens FormSaleProfitSumDetail2. Its Name string differs from the previous handler's only
		/// by the trailing 2, and string equality tells the two windows apart.
		/// </summary>
		private void 销售单毛利表ToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
            Report.WinForm.FormSaleProfitSumDetail2 f;
			bool IsExist=false;
			for (int i=0;i<this.MdiChildren.Length;i++)
			{
				if (this.MdiChildren[i].Name=="FormSaleProfitSumDetail2")
				{
					IsExist=true;
                    this.MdiChildren[i].Activate();
					break;
				}
			}
			if (IsExist==false)
			{
                f = new Report.WinForm.FormSaleProfitSumDetail2();
				f.MdiParent =this;
				f.Show();
			}
			if (BrowsingWindow==false)
			{
				RegistWindow("销售单毛利表ToolStripMenuItem_Click");
			}
		}
		
		/// <summary>
		/// Shares the FormNoPayMoneySale window with 未收款销售单明细ToolStripMenuItem_Click. The two
		/// register under different handler names but show the same window.
		/// </summary>
		private void 未收款销售单列表ToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
            Report.WinForm.FormNoPayMoneySale f;
			bool IsExist=false;
			for (int i=0;i<this.MdiChildren.Length;i++)
			{
				if (this.MdiChildren[i].Name=="FormNoPayMoneySale")
				{
					IsExist=true;
                    this.MdiChildren[i].Activate();
					break;
				}
			}
			if (IsExist==false)
			{
                f = new Report.WinForm.FormNoPayMoneySale();
				f.MdiParent =this;
				f.Show();
			}
			if (BrowsingWindow==false)
			{
				RegistWindow("未收款销售单列表ToolStripMenuItem_Click");
			}
		}

		/// <summary>
		/// Opens or re-activates FormSaleAmountOrder, with the same lookup, create and register
		/// steps as the other handlers.
		/// </summary>
		private void 在线销售数量排行榜ToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
            Report.WinForm.FormSaleAmountOrder f;
			bool IsExist=false;
			for (int i=0;i<this.MdiChildren.Length;i++)
			{
				if (this.MdiChildren[i].Name=="FormSaleAmountOrder")
				{
					IsExist=true;
                    this.MdiChildren[i].Activate();
					break;
				}
			}
			if (IsExist==false)
			{
                f = new Report.WinForm.FormSaleAmountOrder();
				f.MdiParent =this;
				f.Show();
			}
			if (BrowsingWindow==false)
			{
				RegistWindow("在线销售数量排行榜ToolStripMenuItem_Click");
			}
		}
		
		/// <summary>
		/// Opens FormOtherBargainer from the BargainerInfo namespace. A found window is also
		/// maximized.
		/// </summary>
		private void toolStripMenuItem13_Click(object sender, System.EventArgs e)
		{
            BargainerInfo.FormOtherBargainer f;
			bool IsExist=false;
			for (int i=0;i<this.MdiChildren.Length;i++)
			{
				if (this.MdiChildren[i].Name=="FormOtherBargainer")
				{
					IsExist=true;
					this.MdiChildren[i].Activate();
					this.MdiChildren[i].WindowState=FormWindowState.Maximized;
					break;
				}
			}
			if (IsExist==false)
			{
				// The constructor takes a string argument, and this handler always passes the same
				// fixed literal.
				f = new BargainerInfo.FormOtherBargainer("管理");
				f.MdiParent =this;
				f.Show();
			}
			if (BrowsingWindow==false)
			{
				// The registered name is the designer-style item name, not a descriptive one. It
				// must change together with the method name if either one is renamed.
				RegistWindow("toolStripMenuItem13_Click");
			}
		}

        /// <summary>
        /// Has an empty body: clicking does nothing, and RegistWindow is not called either.
        /// </summary>
        private void toolStripMenuItem16_Click(object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// Also empty, so neither a window nor a registration results from this click.
        /// </summary>
        private void toolStripMenuItem15_Click(object sender, System.EventArgs e)
        {
        }

		/// <summary>
		/// Opens FormMerchandiseBLBalanceList and maximizes an existing copy. Its constructor takes
		/// a string, and this handler passes an empty one.
		/// </summary>
		private void 根据供货商查看ToolStripMenuItem1_Click(object sender, System.EventArgs e)
		{
			FormMerchandiseBLBalanceList f;
			bool IsExist=false;
			for (int i=0;i<this.MdiChildren.Length;i++)
			{
				if (this.MdiChildren[i].Name=="FormMerchandiseBLBalanceList")
				{
					IsExist=true;
					this.MdiChildren[i].Activate();
					this.MdiChildren[i].WindowState=FormWindowState.Maximized;
					break;
				}
			}
			if (IsExist==false)
			{
				// Whatever string the constructor receives only affects a newly created window. A
				// re-activated window keeps the state it was built with.
				f = new FormMerchandiseBLBalanceList("");
				f.MdiParent =this;
				f.Show();
			}
			if (BrowsingWindow==false)
			{
				RegistWindow("根据供货商查看ToolStripMenuItem1_Click");
			}
		}
		
		/// <summary>
		/// Opens the FormOtherPayout entry window from the OtherPayout namespace and maximizes it
		/// if it is already open.
		/// </summary>
		private void 一般付款ToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			OtherPayout.FormOtherPayout f;
			bool IsExist=false;
			for (int i=0;i<this.MdiChildren.Length;i++)
			{
				if (this.MdiChildren[i].Name=="FormOtherPayout")
				{
					IsExist=true;
                    this.MdiChildren[i].Activate();
                    this.MdiChildren[i].WindowState = FormWindowState.Maximized;
					break;
				}
			}
			if (IsExist==false)
			{
				f = new OtherPayout.FormOtherPayout();
				f.MdiParent =this;
				f.Show();
			}
			if (BrowsingWindow==false)
			{
				RegistWindow("一般付款ToolStripMenuItem_Click");
			}
		}

		/// <summary>
		/// Opens FormAmortize from the Amortize namespace with the same single-instance and
		/// maximize behaviour.
		/// </summary>
		private void 摊销付款ToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			Amortize.FormAmortize f;
			bool IsExist=false;
			for (int i=0;i<this.MdiChildren.Length;i++)
			{
				if (this.MdiChildren[i].Name=="FormAmortize")
				{
					IsExist=true;
                    this.MdiChildren[i].Activate();
                    this.MdiChildren[i].WindowState = FormWindowState.Maximized;
					break;
				}
			}
			if (IsExist==false)
			{
				f = new Amortize.FormAmortize();
				f.MdiParent =this;
				f.Show();
			}
			if (BrowsingWindow==false)
			{
				RegistWindow("摊销付款ToolStripMenuItem_Click");
			}
		}

		/// <summary>
		/// Opens FormBorrowMoney. It is matched by its own Name, so it stays separate from the
		/// repayment window opened by the next handler.
		/// </summary>
		private void 借入资金ToolStripMenuItem1_Click(object sender, System.EventArgs e)
		{
			BorrowMoney.FormBorrowMoney f;
			bool IsExist=false;
			for (int i=0;i<this.MdiChildren.Length;i++)
			{
				if (this.MdiChildren[i].Name=="FormBorrowMoney")
				{
					IsExist=true;
                    this.MdiChildren[i].Activate();
                    this.MdiChildren[i].WindowState = FormWindowState.Maximized;
					break;
				}
			}
			if (IsExist==false)
			{
				f = new BorrowMoney.FormBorrowMoney();
				f.MdiParent =this;
				f.Show();
			}
			if (BrowsingWindow==false)
			{
				RegistWindow("借入资金ToolStripMenuItem1_Click");
			}
		}

		/// <summary>
		/// Opens FormReturnBorrowMoney. Like the other money windows, an existing copy is activated
		/// and then maximized.
		/// </summary>
		private void 还出资金ToolStripMenuItem1_Click(object sender, System.EventArgs e)
		{
			ReturnBorrowMoney.FormReturnBorrowMoney f;
			bool IsExist=false;
			for (int i=0;i<this.MdiChildren.Length;i++)
			{
				if (this.MdiChildren[i].Name=="FormReturnBorrowMoney")
				{
					IsExist=true;
                    this.MdiChildren[i].Activate();
                    this.MdiChildren[i].WindowState = FormWindowState.Maximized;
					break;
				}
			}
			if (IsExist==false)
			{
				f = new ReturnBorrowMoney.FormReturnBorrowMoney();
				f.MdiParent =this;
				f.Show();
			}
			if (BrowsingWindow==false)
			{
				RegistWindow("还出资金ToolStripMenuItem1_Click");
			}
		}

		/// <summary>
		/// Opens FormLoanMoney from the LoanMoney namespace, single instance, maximized when it is
		/// found.
		/// </summary>
		private void 借出资金ToolStripMenuItem1_Click(object sender, System.EventArgs e)
		{
			LoanMoney.FormLoanMoney f;
			bool IsExist=false;
			for (int i=0;i<this.MdiChildren.Length;i++)
			{
				if (this.MdiChildren[i].Name=="FormLoanMoney")
				{
					IsExist=true;
                    this.MdiChildren[i].Activate();
                    this.MdiChildren[i].WindowState = FormWindowState.Maximized;
					break;
				}
			}
			if (IsExist==false)
			{
				f = new LoanMoney.FormLoanMoney();
				f.MdiParent =this;
				f.Show();
			}
			if (BrowsingWindow==false)
			{
				RegistWindow("借出资金ToolStripMenuItem1_Click");
			}
		}
		
		/// <summary>
		/// Opens FormReturnLoanMoney. This is the last of the money-entry handlers that maximize on
		/// re-activation.
		/// </summary>
		private void 还入资金ToolStripMenuItem1_Click(object sender, System.EventArgs e)
		{
			ReturnLoanMoney.FormReturnLoanMoney f;
			bool IsExist=false;
			for (int i=0;i<this.MdiChildren.Length;i++)
			{
				if (this.MdiChildren[i].Name=="FormReturnLoanMoney")
				{
					IsExist=true;
                    this.MdiChildren[i].Activate();
                    this.MdiChildren[i].WindowState = FormWindowState.Maximized;
					break;
				}
			}
			if (IsExist==false)
			{
				f = new ReturnLoanMoney.FormReturnLoanMoney();
				f.MdiParent =this;
				f.Show();
			}
			if (BrowsingWindow==false)
			{
				RegistWindow("还入资金ToolStripMenuItem1_Click");
			}
		}

        /// <summary>
        /// Opens FormGHSGHHZJMXB. Only activation, with no maximizing, is applied to an existing
        /// copy.
        /// </summary>
        private void 根据供货商查看ToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            Report.WinForm.FormGHSGHHZJMXB f;
            bool IsExist = false;
            for (int i = 0; i < this.MdiChildren.Length; i++)
            {
                if (this.MdiChildren[i].Name == "FormGHSGHHZJMXB")
                {
                    IsExist = true;
                    this.MdiChildren[i].Activate();
                    break;
                }
            }
            if (IsExist == false)
            {
                f = new Report.WinForm.FormGHSGHHZJMXB();
                f.MdiParent = this;
                f.Show();
            }
            if (BrowsingWindow == false)
            {
                RegistWindow("根据供货商查看ToolStripMenuItem_Click");
            }
        }

        /// <summary>
        /// Opens FormSpjhhzjmxb. The Name comparison is case-sensitive, so the literal's lowercase
        /// letters must match the form's Name exactly.
        /// </summary>
        private void 根据商品查看ToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            Report.WinForm.FormSpjhhzjmxb f;
            bool IsExist = false;
            for (int i = 0; i < this.MdiChildren.Length; i++)
            {
                if (this.MdiChildren[i].Name == "FormSpjhhzjmxb")
                {
                    IsExist = true;
                    this.MdiChildren[i].Activate();
                    break;
                }
            }
            if (IsExist == false)
            {
                f = new Report.WinForm.FormSpjhhzjmxb();
                f.MdiParent = this;
                f.Show();
            }
            if (BrowsingWindow == false)
            {
                RegistWindow("根据商品查看ToolStripMenuItem_Click");
            }
        }

        /// <summary>
        /// Opens FormSPLBJHHZB with the activate-or-create pattern.
        /// </summary>
        private void 根据商品类别查看ToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            Report.WinForm.FormSPLBJHHZB f;
            bool IsExist = false;
            for (int i = 0; i < this.MdiChildren.Length; i++)
            {
                if (this.MdiChildren[i].Name == "FormSPLBJHHZB")
                {
                    IsExist = true;
                    this.MdiChildren[i].Activate();
                    break;
                }
            }
            if (IsExist == false)
            {
                f = new Report.WinForm.FormSPLBJHHZB();
                f.MdiParent = this;
                f.Show();
            }
            if (BrowsingWindow == false)
            {
                RegistWindow("根据商品类别查看ToolStripMenuItem_Click");
            }
        }

		/// <summary>
		/// Opens FormCkjhhzb. Only this handler in the file opens it.
		/// </summary>
		private void 根据店铺仓库查看ToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
            Report.WinForm.FormCkjhhzb f;
			bool IsExist=false;
			for (int i=0;i<this.MdiChildren.Length;i++)
			{
				if (this.MdiChildren[i].Name=="FormCkjhhzb")
				{
					IsExist=true;
					this.MdiChildren[i].Activate();
					break;
				}
			}
			if (IsExist==false)
			{
				f = new Report.WinForm.FormCkjhhzb();
				f.MdiParent =this;
				f.Show();
			}
			if (BrowsingWindow==false)
			{
				RegistWindow("根据店铺仓库查看ToolStripMenuItem_Click");
			}
		}

		/// <summary>
		/// Opens FormWfkjhdlb and registers under a name that ends in 1, matching this method's
		/// name.
		/// </summary>
		private void 未付款进货单列表ToolStripMenuItem1_Click(object sender, System.EventArgs e)
		{
            Report.WinForm.FormWfkjhdlb f;
			bool IsExist=false;
			for (int i=0;i<this.MdiChildren.Length;i++)
			{
				if (this.MdiChildren[i].Name=="FormWfkjhdlb")
				{
					IsExist=true;
					this.MdiChildren[i].Activate();
					break;
				}
			}
			if (IsExist==false)
			{
				f = new Report.WinForm.FormWfkjhdlb();
				f.MdiParent =this;
				f.Show();
			}
			if (BrowsingWindow==false)
			{
				RegistWindow("未付款进货单列表ToolStripMenuItem1_Click");
			}
		}

        /// <summary>
        /// Second entry point to FormCustomerSaleSumDetail; see 客户销售汇总及明细表ToolStripMenuItem_Click.
        /// It registers its own handler name, so RegistWindow receives a different string for the
        /// same window.
        /// </summary>
        private void 根据客户查看ToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            Report.WinForm.FormCustomerSaleSumDetail f;
            bool IsExist = false;
            for (int i = 0; i < this.MdiChildren.Length; i++)
            {
                if (this.MdiChildren[i].Name == "FormCustomerSaleSumDetail")
                {
                    IsExist = true;
                    this.MdiChildren[i].Activate();
                    break;
                }
            }
            if (IsExist == false)
            {
                f = new Report.WinForm.FormCustomerSaleSumDetail();
                f.MdiParent = this;
                f.Show();
            }
            if (BrowsingWindow == false)
            {
                RegistWindow("根据客户查看ToolStripMenuItem_Click");
            }
        }

        /// <summary>
        /// Second entry point to the FormGoogsSaleSumDetail window. It reuses a window that
        /// 商品销售汇总及明细ToolStripMenuItem_Click may already have opened.
        /// </summary>
        private void 根据商品查看ToolStripMenuItem1_Click(object sender, System.EventArgs e)
        {
            Report.WinForm.FormGoogsSaleSumDetail f;
            bool IsExist = false;
            for (int i = 0; i < this.MdiChildren.Length; i++)
            {
                if (this.MdiChildren[i].Name == "FormGoogsSaleSumDetail")
                {
                    IsExist = true;
                    this.MdiChildren[i].Activate();
                    break;
                }
            }
            if (IsExist == false)
            {
                f = new Report.WinForm.FormGoogsSaleSumDetail();
                f.MdiParent = this;
                f.Show();
            }
            if (BrowsingWindow == false)
            {
                RegistWindow("根据商品查看ToolStripMenuItem1_Click");
            }
        }

        /// <summary>
        /// Second entry point to FormGoodsTypeSaleSum, sharing one window with
        /// 商品类别销售汇总表ToolStripMenuItem_Click.
        /// </summary>
        private void 根据商品类别查看ToolStripMenuItem1_Click(object sender, System.EventArgs e)
        {
            Report.WinForm.FormGoodsTypeSaleSum f;
            bool IsExist = false;
            for (int i = 0; i < this.MdiChildren.Length; i++)
            {
                if (this.MdiChildren[i].Name == "FormGoodsTypeSaleSum")
                {
                    IsExist = true;
                    this.MdiChildren[i].Activate();
                    break;
                }
            }
            if (IsExist == false)
            {
                f = new Report.WinForm.FormGoodsTypeSaleSum();
                f.MdiParent = this;
                f.Show();
            }
            if (BrowsingWindow == false)
            {
                RegistWindow("根据商品类别查看ToolStripMenuItem1_Click");
            }
        }

		/// <summary>
		/// Second entry point to FormWarehouseSaleSum, sharing one window with
		/// 店铺仓库销售汇总及明细表ToolStripMenuItem_Click.
		/// </summary>
		private void 根据店铺仓库查看ToolStripMenuItem1_Click(object sender, System.EventArgs e)
		{
            Report.WinForm.FormWarehouseSaleSum f;
			bool IsExist=false;
			for (int i=0;i<this.MdiChildren.Length;i++)
			{
				if (this.MdiChildren[i].Name=="FormWarehouseSaleSum")
				{
					IsExist=true;
					this.MdiChildren[i].Activate();
					break;
				}
			}
			if (IsExist==false)
			{
                f = new Report.WinForm.FormWarehouseSaleSum();
				f.MdiParent =this;
				f.Show();
			}
			if (BrowsingWindow==false)
			{
				RegistWindow("根据店铺仓库查看ToolStripMenuItem1_Click");
			}
		}

		/// <summary>
		/// Second entry point to FormNoPayMoneySale, sharing one window with
		/// 未收款销售单列表ToolStripMenuItem_Click.
		/// </summary>
		private void 未收款销售单明细ToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
            Report.WinForm.FormNoPayMoneySale f;
            bool IsExist = false;
            for (int i = 0; i < this.MdiChildren.Length; i++)
            {
                if (this.MdiChildren[i].Name == "FormNoPayMoneySale")
                {
                    IsExist = true;
                    this.MdiChildren[i].Activate();
                    break;
                }
            }
            if (IsExist == false)
            {
                f = new Report.WinForm.FormNoPayMoneySale();
                f.MdiParent = this;
                f.Show();
            }
            if (BrowsingWindow == false)
            {
                RegistWindow("未收款销售单明细ToolStripMenuItem_Click");
            }
        }

        /// <summary>
        /// Opens FormNoPayMoneySalePOS. It is a separate window from FormNoPayMoneySale because the
        /// Name strings differ by the POS suffix.
        /// </summary>
        private void 收款机POS销售未收款明细ToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            Report.WinForm.FormNoPayMoneySalePOS f;
            bool IsExist = false;
            for (int i = 0; i < this.MdiChildren.Length; i++)
            {
                if (this.MdiChildren[i].Name == "FormNoPayMoneySalePOS")
                {
                    IsExist = true;
                    this.MdiChildren[i].Activate();
                    break;
                }
            }
            if (IsExist == false)
            {
                f = new Report.WinForm.FormNoPayMoneySalePOS();
                f.MdiParent = this;
                f.Show();
            }
            if (BrowsingWindow == false)
            {
                RegistWindow("收款机POS销售未收款明细ToolStripMenuItem_Click");
            }
        }

		/// <summary>
		/// Opens FormPOSSellDetailByBill and registers the designer-style name
		/// toolStripMenuItem14_Click.
		/// </summary>
		private void toolStripMenuItem14_Click(object sender, System.EventArgs e)
		{
			Report.WinForm.FormPOSSellDetailByBill f;
			bool IsExist=false;
			for (int i=0;i<this.MdiChildren.Length;i++)
			{
				if (this.MdiChildren[i].Name=="FormPOSSellDetailByBill")
				{
					IsExist=true;
					this.MdiChildren[i].Activate();
					break;
				}
			}
			if (IsExist==false)
			{
				f = new Report.WinForm.FormPOSSellDetailByBill();
				f.MdiParent =this;
				f.Show();
			}
			if (BrowsingWindow==false)
			{
				RegistWindow("toolStripMenuItem14_Click");
			}
		}

		/// <summary>
		/// Opens FormPOSSellDetailByBuyer. Its Name differs from FormCustomerSaleSumDetail, so it
		/// does not share a window with the other customer handlers.
		/// </summary>
		private void 根据客户查看ToolStripMenuItem1_Click(object sender, System.EventArgs e)
		{
			Report.WinForm.FormPOSSellDetailByBuyer f;
			bool IsExist=false;
			for (int i=0;i<this.MdiChildren.Length;i++)
			{
				if (this.MdiChildren[i].Name=="FormPOSSellDetailByBuyer")
				{
					IsExist=true;
					this.MdiChildren[i].Activate();
					break;
				}
			}
			if (IsExist==false)
			{
				f = new Report.WinForm.FormPOSSellDetailByBuyer();
				f.MdiParent =this;
				f.Show();
			}
			if (BrowsingWindow==false)
			{
				RegistWindow("根据客户查看ToolStripMenuItem1_Click");
			}
		}

		/// <summary>
		/// Opens FormPOSSellDetailByMerchandise, activating an existing copy without changing its
		/// window state.
		/// </summary>
		private void 根据商品查看ToolStripMenuItem2_Click(object sender, System.EventArgs e)
		{
			Report.WinForm.FormPOSSellDetailByMerchandise f;
			bool IsExist=false;
			for (int i=0;i<this.MdiChildren.Length;i++)
			{
				if (this.MdiChildren[i].Name=="FormPOSSellDetailByMerchandise")
				{
					IsExist=true;
					this.MdiChildren[i].Activate();
					break;
				}
			}
			if (IsExist==false)
			{
				f = new Report.WinForm.FormPOSSellDetailByMerchandise();
				f.MdiParent =this;
				f.Show();
			}
			if (BrowsingWindow==false)
			{
				RegistWindow("根据商品查看ToolStripMenuItem2_Click");
			}
		}

		/// <summary>
		/// Opens FormPOSSellDetailByMerchandiseCategory. This is the longest Name literal here and
		/// must match the form's Name character for character.
		/// </summary>
		private void 根据商品类别查看ToolStripMenuItem2_Click(object sender, System.EventArgs e)
		{
			Report.WinForm.FormPOSSellDetailByMerchandiseCategory f;
			bool IsExist=false;
			for (int i=0;i<this.MdiChildren.Length;i++)
			{
				if (this.MdiChildren[i].Name=="FormPOSSellDetailByMerchandiseCategory")
				{
					IsExist=true;
					this.MdiChildren[i].Activate();
					break;
				}
			}
			if (IsExist==false)
			{
				f = new Report.WinForm.FormPOSSellDetailByMerchandiseCategory();
				f.MdiParent =this;
				f.Show();
			}
			if (BrowsingWindow==false)
			{
				RegistWindow("根据商品类别查看ToolStripMenuItem2_Click");
			}
		}

		/// <summary>
		/// Opens FormMerchandiseBLBalanceList2 and maximizes a found copy. Like
		/// FormMerchandiseBLBalanceList, it is constructed with an empty string.
		/// </summary>
		private void 根据商品查看ToolStripMenuItem3_Click(object sender, System.EventArgs e)
		{
			FormMerchandiseBLBalanceList2 f;
			bool IsExist=false;
			for (int i=0;i<this.MdiChildren.Length;i++)
			{
				if (this.MdiChildren[i].Name=="FormMerchandiseBLBalanceList2")
				{
					IsExist=true;
					this.MdiChildren[i].Activate();
					this.MdiChildren[i].WindowState=FormWindowState.Maximized;
					break;
				}
			}
			if (IsExist==false)
			{
				f = new FormMerchandiseBLBalanceList2("");
				f.MdiParent =this;
				f.Show();
			}
			if (BrowsingWindow==false)
			{
				RegistWindow("根据商品查看ToolStripMenuItem3_Click");
			}
		}

		/// <summary>
		/// Opens FormPALDetailByWarehouse. From here to the end of the file, each handler maximizes
		/// an existing window after activating it.
		/// </summary>
		private void 根据店铺仓库查看ToolStripMenuItem3_Click(object sender, System.EventArgs e)
		{
			Report.WinForm.FormPALDetailByWarehouse f;
			bool IsExist=false;
			for (int i=0;i<this.MdiChildren.Length;i++)
			{
				if (this.MdiChildren[i].Name=="FormPALDetailByWarehouse")
				{
					IsExist=true;
					this.MdiChildren[i].Activate();
					this.MdiChildren[i].WindowState=FormWindowState.Maximized;
					break;
				}
			}
			if (IsExist==false)
			{
				f = new Report.WinForm.FormPALDetailByWarehouse();
				f.MdiParent =this;
				f.Show();
			}
			if (BrowsingWindow==false)
			{
				RegistWindow("根据店铺仓库查看ToolStripMenuItem3_Click");
			}
		}

		/// <summary>
		/// Opens FormPALDetailByMerchandise with the activate, maximize or create steps.
		/// </summary>
		private void 根据商品查看ToolStripMenuItem4_Click(object sender, System.EventArgs e)
		{
			Report.WinForm.FormPALDetailByMerchandise f;
			bool IsExist=false;
			for (int i=0;i<this.MdiChildren.Length;i++)
			{
				if (this.MdiChildren[i].Name=="FormPALDetailByMerchandise")
				{
					IsExist=true;
					this.MdiChildren[i].Activate();
					this.MdiChildren[i].WindowState=FormWindowState.Maximized;
					break;
				}
			}
			if (IsExist==false)
			{
				f = new Report.WinForm.FormPALDetailByMerchandise();
				f.MdiParent =this;
				f.Show();
			}
			if (BrowsingWindow==false)
			{
				RegistWindow("根据商品查看ToolStripMenuItem4_Click");
			}
		}

		/// <summary>
		/// Opens FormReport_Sell_Buyer_Merchandise from the OceanReport namespace. Its Name is
		/// distinct from the POS variant opened by the last handler.
		/// </summary>
		private void 按商品汇总ToolStripMenuItem2_Click(object sender, System.EventArgs e)
		{
			OceanReport.FormReport_Sell_Buyer_Merchandise f;
			bool IsExist=false;
			for (int i=0;i<this.MdiChildren.Length;i++)
			{
				if (this.MdiChildren[i].Name=="FormReport_Sell_Buyer_Merchandise")
				{
					IsExist=true;
					this.MdiChildren[i].Activate();
					this.MdiChildren[i].WindowState=FormWindowState.Maximized;
					break;
				}
			}
			if (IsExist==false)
			{
				f = new OceanReport.FormReport_Sell_Buyer_Merchandise();
				f.MdiParent =this;
				f.Show();
			}
			if (BrowsingWindow==false)
			{
				RegistWindow("按商品汇总ToolStripMenuItem2_Click");
			}
		}

		/// <summary>
		/// Opens FormReport_Sell_Buyer_SellID from OceanReport and registers
		/// 按销售单汇总ToolStripMenuItem2_Click.
		/// </summary>
		private void 按销售单汇总ToolStripMenuItem2_Click(object sender, System.EventArgs e)
		{
			OceanReport.FormReport_Sell_Buyer_SellID f;
			bool IsExist=false;
			for (int i=0;i<this.MdiChildren.Length;i++)
			{
				if (this.MdiChildren[i].Name=="FormReport_Sell_Buyer_SellID")
				{
					IsExist=true;
					this.MdiChildren[i].Activate();
					this.MdiChildren[i].WindowState=FormWindowState.Maximized;
					break;
				}
			}
			if (IsExist==false)
			{
				f = new OceanReport.FormReport_Sell_Buyer_SellID();
				f.MdiParent =this;
				f.Show();
			}
			if (BrowsingWindow==false)
			{
				RegistWindow("按销售单汇总ToolStripMenuItem2_Click");
			}
		}

		/// <summary>
		/// Opens FormReport_POSSell_Buyer_Merchandise. The POSSell part of the Name keeps it apart
		/// from the Sell report window of 按商品汇总ToolStripMenuItem2_Click.
		/// </summary>
		private void 按商品汇总ToolStripMenuItem3_Click(object sender, System.EventArgs e)
		{
			OceanReport.FormReport_POSSell_Buyer_Merchandise f;
			bool IsExist=false;
			for (int i=0;i<this.MdiChildren.Length;i++)
			{
				if (this.MdiChildren[i].Name=="FormReport_POSSell_Buyer_Merchandise")
				{
					IsExist=true;
					this.MdiChildren[i].Activate();
					this.MdiChildren[i].WindowState=FormWindowState.Maximized;
					break;
				}
			}
			if (IsExist==false)
			{
				f = new OceanReport.FormReport_POSSell_Buyer_Merchandise();
				f.MdiParent =this;
				f.Show();
			}
			if (BrowsingWindow==false)
			{
				// Registration is the last step, as in every handler, so it runs only after the
				// window has been shown or activated.
				RegistWindow("按商品汇总ToolStripMenuItem3_Click");
			}
		}

        #endregion
    }
}
