/*
 * Shows, for one merchandise item, its borrowed-quantity balances and lent-quantity balances per
 * counterparty in two read-only grids placed side by side. The user types a name or code and
 * presses Enter or leaves the box, or picks an item in a tree dialog through the "..." button. The
 * text is length-checked and decoded against the shared list in FormMain.MerchandiseInfo. The
 * resolved internal ID then drives RefreshBalanceList, which asks FormMain.MerchandiseBorrow and
 * FormMain.MerchandiseLoan for their balance tables and binds copies of them to the grids.
 * merchandiseNameState records whether the current text has been checked, Layoutting guards grid
 * resizing, and each grid keeps its current row across a header-click sort.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using WindowsApplicationMain;
using ClassLibraryCommon;
using WindowsApplicationMain.MerchandiseStorage;

namespace WindowsApplicationMain.MerchandiseStorage
{
	/// <summary>
	/// FormMerchandiseBLBalanceList2 的摘要说明。
	/// </summary>
	public class FormMerchandiseBLBalanceList2 : System.Windows.Forms.Form
	{
		private System.Windows.Forms.TabPage tabPage2;
		private System.Windows.Forms.DataGridView dataGridViewLoan;
		private System.Windows.Forms.DataGridViewTextBoxColumn 商品往来单位1;
		private System.Windows.Forms.DataGridViewTextBoxColumn 计量单位2;
		private System.Windows.Forms.DataGridViewTextBoxColumn 借出数量余额;
		private System.Windows.Forms.TabControl tabControlLoan;
		private System.Windows.Forms.Button buttonHelp;
		private System.Windows.Forms.Button buttonClose;
		private System.Windows.Forms.SplitContainer splitContainer;
		private System.Windows.Forms.TabControl tabControlBorrow;
		private System.Windows.Forms.TabPage tabPage1;
		private System.Windows.Forms.DataGridView dataGridViewBorrow;
		private System.Windows.Forms.DataGridViewTextBoxColumn 商品往来单位;
		private System.Windows.Forms.DataGridViewTextBoxColumn 计量单位;
		private System.Windows.Forms.DataGridViewTextBoxColumn 数量余额;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.TextBox textBoxShortName;
		private System.Windows.Forms.Button buttonSelectMerchandise;
		private System.Windows.Forms.Label labelKeyTip;
		
		/// <summary>
		/// Set while ClassInterface.ResizeDataGridView runs, so that a ColumnWidthChanged raised
		/// during that resize is ignored instead of starting a nested resize.
		/// </summary>
		private bool Layoutting=false;
		/// <summary>
		/// Last pointer position over the Close or Help button, converted by the MouseMove
		/// handlers; the MouseHover handlers place labelKeyTip 20 pixels right of and below it.
		/// </summary>
		private int MouseX,MouseY;
		/// <summary>
		/// First-column value of the borrow grid's current row, captured on a left mouse-down on a
		/// column header before the sort runs; SetBorrowListFoucs looks for it again after sorting.
		/// </summary>
		private string BorrowCurrentKeyValue="";
		private string LoanCurrentKeyValue="";
        /// <summary>
        /// Starts as "空". Any edit or non-Enter key sets "尚未检查", and Decode sets "有效" or "无效". The
        /// Leave handler re-checks the text only in the "尚未检查" state.
        /// </summary>
        private string merchandiseNameState="空";

		private string OperatingMerchandiseName="";
		/// <summary>
		/// Internal ID ("商品内码") of the merchandise last resolved by Decode or picked in the tree;
		/// RefreshBalanceList queries both balance lists with it.
		/// </summary>
		private string OperatingMerchandiseID="";
		/// <summary>
		/// Both refresh paths test this before calling Decode, so with a false value neither
		/// decoding nor reloading would happen.
		/// </summary>
		private bool AllowDecode=true;//是否允许解码

		/// <summary>
		/// Category of the last tree-picked item, handed to the next tree dialog as its default
		/// category.
		/// </summary>
		private string DefaultCategory="";
		private System.ComponentModel.IContainer components=null;

        /// <summary>
        /// The grids stay empty until the user enters or picks a merchandise, because nothing here
        /// decodes the name passed in.
        /// </summary>
        public FormMerchandiseBLBalanceList2(string MerchandiseName)
        {
            InitializeComponent();
            
            OperatingMerchandiseName = MerchandiseName;
        }

		private void FormMerchandiseBLBalanceList2_Load(object sender, System.EventArgs e)
		{
            //强制代码窗口重新加载商品列表
            FormMain.MerchandiseInfo.MerchandiseListLoaded   = false;
        }

        private void FormMerchandiseBLBalanceList2_Activated(object sender, System.EventArgs e)
        {
        }

        private void buttonSelectMerchandise_Click(object sender, System.EventArgs e)
        {
            string ErrorMessage = "";

            // If the list load fails, the ID comes back as "" and the error text is shown instead
            // of refreshing.
            OperatingMerchandiseID = ChooseMerchandiseInTree(DefaultCategory, ref ErrorMessage);

            if (ErrorMessage == "")
            {
                textBoxShortName.Text = FormMain.MerchandiseInfo.GetMerchandiseShowName(OperatingMerchandiseID); 
                DefaultCategory = GetMerchandiseCategoryName(OperatingMerchandiseID);
                textBoxShortName.Focus();
                // RefreshList decodes the display name that was just placed in the box, so
                // OperatingMerchandiseID is derived again from that text rather than taken
                // straight from the pick.
                RefreshList();
            }
            else
            {
                MessageBox.Show(this, ErrorMessage, "选择商品失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Scans the shared list row by row, comparing trimmed, upper-cased "商品名称" with the
        /// trimmed, upper-cased argument. It returns the first match's "商品类别", or "" when no row
        /// matches; for example, " abc " matches a row named "ABC".
        /// </summary>
        private string GetMerchandiseCategoryName(string ShortName)
        {
            string CategoryName = "";

            for (int Row = 0; Row < FormMain.MerchandiseInfo.MerchandiseListDS.Tables[0].Rows.Count; Row++)
            {

                if (FormMain.MerchandiseInfo.MerchandiseListDS.Tables[0].Rows[Row]["商品名称"].ToString().Trim().ToUpper() == ShortName.Trim().ToUpper())
                {
                    CategoryName = FormMain.MerchandiseInfo.MerchandiseListDS.Tables[0].Rows[Row]["商品类别"].ToString();
                    break;
                }
            }

            return CategoryName;
        }

        //弹出商品树形选择界面，选择商品，返回所选择商品的内码
        private string ChooseMerchandiseInTree(string DefaultCategoryName, ref string ErrorMessage)
        {
            string SelectedMerchandiseID = "";

            //装载商品列表信息
            if (FormMain.MerchandiseInfo.MerchandiseListLoad("是", ref ErrorMessage))
            {
                FormChooseMerchandiseInTree FormChooseMerchandiseInTreeInstance = new FormChooseMerchandiseInTree(DefaultCategoryName, "");
                FormChooseMerchandiseInTreeInstance.ShowDialog(this);
                // The choice is read from the shared FormMain.ChoosedMerchandiseID once the modal
                // dialog returns. The form is disposed explicitly because a form shown with
                // ShowDialog is not disposed when it closes.
                SelectedMerchandiseID = FormMain.ChoosedMerchandiseID;
                FormChooseMerchandiseInTreeInstance.Dispose();
            }
            else
            {
                // Appending keeps any message already written by MerchandiseListLoad ahead of this
                // coded line.
                ErrorMessage = ErrorMessage + "错误代码：0610182100。装载商品基本信息列表失败。\n";
            }

            return SelectedMerchandiseID;
        }

		private void textBoxShortName_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{

            // Enter always refreshes, even when the text is unchanged and already valid.
            if (e.KeyCode == Keys.Enter)
			{

                RefreshList();				
		    }
			else 
			{
                // Any other key marks the text unchecked, so leaving the box will decode it.
                merchandiseNameState = "尚未检查";
			}
		}


        private void RefreshList()
        {
            string ErrorMessage="";

            string InputData = textBoxShortName.Text.Trim();

            // CheckStringLength reports through ErrorMessage; any non-empty message blocks
            // decoding, and text is allowed up to 200 characters.
            ClassData.CheckStringLength(InputData, 200, "商品名称或编码", ref ErrorMessage);

            if (ErrorMessage == "")
            {
                if (textBoxShortName.Text.Trim() != "")
                {
                    // Decode shows its own message on failure, so no else branch is needed here.
                    if (AllowDecode&&Decode())
                    {
                        RefreshBalanceList(OperatingMerchandiseID);
                    }
                }
                else
                {
                    MessageBox.Show(this, "“商品名称”不能为空，请输入商品名称或编码。", "商品名称或编码无效", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    textBoxShortName.SelectAll();
                    textBoxShortName.Focus();
                }
            }
            else
            {
                MessageBox.Show(this, ErrorMessage, "商品名称或编码无效", MessageBoxButtons.OK, MessageBoxIcon.Information);
                textBoxShortName.SelectAll();
                textBoxShortName.Focus();
            }
        }

        private void textBoxShortName_Leave(object sender, System.EventArgs e)
        {
            string ErrorMessage = "";
            // ActiveControl is taken as the control receiving focus. Moving to the pick, Close or
            // Help button skips validation, so clicking those buttons does not first raise a
            // message box about the text.
            Control ctrlFocused = this.ActiveControl;

            if (ctrlFocused != buttonSelectMerchandise 
                && ctrlFocused != buttonClose 
                && ctrlFocused != buttonHelp)
            {

                // Text already marked "有效" or "无效" is not checked again, so a rejected name does
                // not pop the same message on every leave; only an edit re-arms the check.
                if (merchandiseNameState == "尚未检查")
                {
                    ClassData.CheckStringLength(textBoxShortName.Text.Trim(), 200, "商品名称或编码", ref ErrorMessage);

                    if (ErrorMessage == "")
                    {
                        if (textBoxShortName.Text.Trim() != "")
                        {
                            if (AllowDecode && Decode())
                            {
                                RefreshBalanceList(OperatingMerchandiseID);

                            }
                        }
                        else
                        {
                            MessageBox.Show(this, "“商品名称”不能为空，请输入商品名称或编码。", "商品名称或编码无效", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            textBoxShortName.SelectAll();
                            // Focus() called here pulls focus back to the box, so the user cannot
                            // move on with empty text.
                            textBoxShortName.Focus();
                        }
                    }
                    else
                    {
                        MessageBox.Show(this, ErrorMessage, "商品名称或编码无效", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        textBoxShortName.SelectAll();
                        textBoxShortName.Focus();
                    }
                }
            }
               
               
        }

        //解码
        private bool Decode()
        {
            bool Succeed = false;
            string ErrorMessage = "";
            // Decode trims the text before looking it up and returns false whenever the list fails
            // to load or no row matches.
            if (FormMain.MerchandiseInfo.MerchandiseListLoad("是", ref ErrorMessage))
            {

                DataRow DecodedMerchandiseDataRow = FormMain.MerchandiseInfo.MerchandiseListDS.Tables[0].NewRow();

                DecodedMerchandiseDataRow = FormMain.MerchandiseInfo.MerchandiseListDecode(textBoxShortName.Text.Trim(), false);

                if (DecodedMerchandiseDataRow != null)
                {
                    //商品信息
                    OperatingMerchandiseID = DecodedMerchandiseDataRow["商品内码"].ToString();
                    // Assigning Text raises TextChanged, which sets the state to "尚未检查". The "有效"
                    // assignment must come after this line, or the Leave handler would decode the
                    // display name again.
                    textBoxShortName.Text = FormMain.MerchandiseInfo.GetMerchandiseShowName(OperatingMerchandiseID);
                    merchandiseNameState = "有效";
                    Succeed = true;
                }
                else
                {
                    // "无效" stops the Leave handler from re-decoding the same rejected text until
                    // it is edited.
                    merchandiseNameState = "无效";
                    MessageBox.Show(this, "无此商品，请核对后重新输入。", "商品名称或编码无效", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    textBoxShortName.SelectAll();
                    textBoxShortName.Focus();
                }
            }
            else
            {
                ErrorMessage = ErrorMessage + "错误代码：0711151343。装载商品基本信息列表失败。\n";
                // Succeed stays false here, so callers skip the balance refresh.
                MessageBox.Show(this, ErrorMessage, "装载商品基本信息列表失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            return Succeed;
        }



        /// <summary>
        /// The borrow list is fetched first and then the lend list. The grids are rebound only when
        /// both fetches succeed, so a failure in either leaves both grids showing their previous
        /// data. The wait message is hidden on every path before any message box appears.
        /// </summary>
        private void RefreshBalanceList(string MerchandiseID)
        {
            string ErrorMessage = "";

            ClassWaitMessage ClassWaitMessageInstance=new ClassWaitMessage("正在装载数据，请稍候......");
			ClassWaitMessageInstance.Show();

            //获取商品借入、借出余额表
            if (FormMain.MerchandiseBorrow.GetBorrowBalanceListByMerchandiseID(MerchandiseID, ref ErrorMessage))
            {

                if (FormMain.MerchandiseLoan.GetLoanBalanceListByMerchandiseID(MerchandiseID, ref ErrorMessage))
                {
                    ClassWaitMessageInstance.Hide();

                    DataSet BorrowBalanceDS = new DataSet();
                    DataSet LoanBalanceDS = new DataSet();

                    // DataSet.Copy gives each grid its own data and structure, so a later refill
                    // of the shared BorrowBalanceListDS or LoanBalanceListDS does not change what
                    // is displayed.
                    BorrowBalanceDS = FormMain.MerchandiseBorrow.BorrowBalanceListDS.Copy();
                    LoanBalanceDS = FormMain.MerchandiseLoan.LoanBalanceListDS.Copy();

                    // With auto-generation off, only the three designer columns appear, bound by
                    // DataPropertyName to "债务人", "计量单位" and "数量余额".
                    dataGridViewBorrow.AutoGenerateColumns = false;
                    dataGridViewBorrow.DataSource = BorrowBalanceDS;
                    dataGridViewBorrow.DataMember = BorrowBalanceDS.Tables[0].TableName;

                    dataGridViewLoan.AutoGenerateColumns = false;
                    dataGridViewLoan.DataSource = LoanBalanceDS;
                    dataGridViewLoan.DataMember = LoanBalanceDS.Tables[0].TableName;
                }
                else
                {
                    ClassWaitMessageInstance.Hide(); 
                    MessageBox.Show(this, ErrorMessage, "装载商品往来余额列表失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
                } 
            }
            else
            {
                ClassWaitMessageInstance.Hide(); 
                MessageBox.Show(this, ErrorMessage, "装载商品往来余额列表失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
             
            
        }

        #region 调整数据列表的行高

        private void dataGridViewBorrow_ColumnWidthChanged(object sender, System.Windows.Forms.DataGridViewColumnEventArgs e)
        {
            // Skipped while a resize is in progress, because that resize may itself change column
            // widths.
            if (!Layoutting)
            {
                Layoutting = true;
                ClassInterface.ResizeDataGridView(ref dataGridViewBorrow);
                Layoutting = false;
            }
        }

        private void dataGridViewLoan_ColumnWidthChanged(object sender, System.Windows.Forms.DataGridViewColumnEventArgs e)
        {
            if (!Layoutting)
            {
                Layoutting = true;
                ClassInterface.ResizeDataGridView(ref dataGridViewLoan);
                Layoutting = false;
            }
        }

        #endregion

        #region 用户点击列的标题之前记录当前的光标位置
        private void dataGridViewBorrow_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                // Only header clicks matter here, since they start a sort. The current row's first
                // cell is recorded before the rows move.
                DataGridView.HitTestInfo hitTestInfo = dataGridViewBorrow.HitTest(e.X, e.Y);
                //获取当前行
                if (hitTestInfo.Type == DataGridViewHitTestType.ColumnHeader)
                    if (dataGridViewBorrow.CurrentRow != null)
                    {
                        // `as string` yields null for a non-string value, and then no row matches
                        // after sorting.
                        BorrowCurrentKeyValue = dataGridViewBorrow[0, dataGridViewBorrow.CurrentCellAddress.Y].Value as string;
                    }
            }
        }

        private void dataGridViewLoan_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                DataGridView.HitTestInfo hitTestInfo = dataGridViewLoan.HitTest(e.X, e.Y);
                //获取当前行
                if (hitTestInfo.Type == DataGridViewHitTestType.ColumnHeader)
                    if (dataGridViewLoan.CurrentRow != null)
                    {
                        LoanCurrentKeyValue = dataGridViewLoan[0, dataGridViewLoan.CurrentCellAddress.Y].Value as string;
                    }
            }
        }

        #endregion

        #region 调整数据列表的行高

        private void dataGridViewBorrow_Resize(object sender, System.EventArgs e)
        {
            // The flag is set without testing it, so any column-width events raised during this
            // resize are ignored.
            Layoutting = true;
            ClassInterface.ResizeDataGridView(ref dataGridViewBorrow);
            Layoutting = false;
        }

        private void dataGridViewLoan_Resize(object sender, System.EventArgs e)
        {
            Layoutting = true;
            ClassInterface.ResizeDataGridView(ref dataGridViewLoan);
            Layoutting = false;
        }


        #endregion

        #region 追踪光标位置，以防排序或增行之后光标不知哪儿去了
        private void dataGridViewBorrow_Sorted(object sender, System.EventArgs e)
        {
            SetBorrowListFoucs();
        }

        /// <summary>
        /// Selects the first row whose first cell text equals the saved key. For example, if key
        /// "A" now sits at row 4, the current cell becomes [0,4]. With duplicate keys the first one
        /// wins; with no match, the grid's own selection is kept.
        /// </summary>
        private void SetBorrowListFoucs()
        {
            //设置列表光标到排序前的当前行上
            for (int i = 0; i < dataGridViewBorrow.RowCount; i++)
            {
                if (dataGridViewBorrow[0, i].Value.ToString() == BorrowCurrentKeyValue)
                {
                    dataGridViewBorrow.CurrentCell = dataGridViewBorrow[0, i];
                    break;
                }
            }
        }

        private void dataGridViewLoan_Sorted(object sender, System.EventArgs e)
        {
            SetLoanListFoucs();
        }

        private void SetLoanListFoucs()
        {
            //设置列表光标到排序前的当前行上
            for (int i = 0; i < dataGridViewLoan.RowCount; i++)
            {
                if (dataGridViewLoan[0, i].Value.ToString() == LoanCurrentKeyValue)
                {
                    dataGridViewLoan.CurrentCell = dataGridViewLoan[0, i];
                    break;
                }
            }
        }

        #endregion

        private void buttonClose_Click(object sender, System.EventArgs e)
        {
            // Focusing the button first makes the text box's Leave run. The window closes only if
            // focus actually landed on the button. Esc also comes here, because the designer sets
            // this button as CancelButton.
            buttonClose.Focus();
            if (buttonClose.Focused)
            {
                Close();
            }
        }

        private void buttonHelp_Click(object sender, System.EventArgs e)
        {
            MessageBox.Show("帮助文档正在制作中，请随时关注浩莲网站。");
        }


        private void buttonClose_MouseHover(object sender, System.EventArgs e)
        {
            // Label position is the last MouseMove position plus 20 pixels in each direction.
            labelKeyTip.Left = MouseX + 20;
            labelKeyTip.Top = MouseY + 20;
            labelKeyTip.Text = "Alt+Q";
            labelKeyTip.Show();
        }

        private void buttonClose_MouseLeave(object sender, System.EventArgs e)
        {
            labelKeyTip.Hide();
        }

        private void buttonClose_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // e.X is relative to the button, so adding Left converts it to form coordinates, and
            // 64 more shifts the tip left. With the designer's Left of 892 and e.X = 10, MouseX is
            // 838 and the label's Left becomes 858.
            MouseX = e.X + buttonClose.Left - 64;//对齐
            MouseY = e.Y;
        }

        private void buttonHelp_MouseHover(object sender, System.EventArgs e)
        {
            labelKeyTip.Left = MouseX + 20;
            labelKeyTip.Top = MouseY + 20;
            labelKeyTip.Text = "Alt+H";
            labelKeyTip.Show();
        }

        private void buttonHelp_MouseLeave(object sender, System.EventArgs e)
        {
            labelKeyTip.Hide();
        }

        private void buttonHelp_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // Here only the button's Left is added: with Left 798 and e.X = 10, MouseX is 808. e.Y
            // stays relative to the button.
            MouseX = e.X + buttonHelp.Left;//对齐
            MouseY = e.Y;
        }

        private void textBoxShortName_TextChanged(object sender, System.EventArgs e)
        {
            // TextChanged also fires for text set in code, such as the tree pick or Decode's
            // display name, which is why Decode writes the state after setting the text.
            merchandiseNameState = "尚未检查";
        }


		#region Windows 窗体设计器生成的代码
		/// <summary>
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// InitializeComponent never assigns components, so it stays null and the controls are
			// released by base.Dispose, which disposes the form's child controls.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion
        /// <summary>
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle4 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle5 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle6 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle7 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle8 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle9 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle10 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle11 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle12 = new DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormMerchandiseBLBalanceList2));
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.dataGridViewLoan = new System.Windows.Forms.DataGridView();
            this.商品往来单位1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.计量单位2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.借出数量余额 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tabControlLoan = new System.Windows.Forms.TabControl();
            this.buttonHelp = new System.Windows.Forms.Button();
            this.buttonClose = new System.Windows.Forms.Button();
            this.splitContainer = new System.Windows.Forms.SplitContainer();
            this.tabControlBorrow = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.dataGridViewBorrow = new System.Windows.Forms.DataGridView();
            this.商品往来单位 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.计量单位 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.数量余额 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.label3 = new System.Windows.Forms.Label();
            this.textBoxShortName = new System.Windows.Forms.TextBox();
            this.buttonSelectMerchandise = new System.Windows.Forms.Button();
            this.labelKeyTip = new System.Windows.Forms.Label();
            this.tabPage2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewLoan)).BeginInit();
            this.tabControlLoan.SuspendLayout();
            this.splitContainer.Panel1.SuspendLayout();
            this.splitContainer.Panel2.SuspendLayout();
            this.splitContainer.SuspendLayout();
            this.tabControlBorrow.SuspendLayout();
            this.tabPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewBorrow)).BeginInit();
            this.SuspendLayout();
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.dataGridViewLoan);
            this.tabPage2.Location = new System.Drawing.Point(4, 21);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(474, 530);
            this.tabPage2.TabIndex = 0;
            this.tabPage2.Text = "借出商品余额列表";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // dataGridViewLoan
            // 
            this.dataGridViewLoan.AllowUserToAddRows = false;
            this.dataGridViewLoan.AllowUserToDeleteRows = false;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            dataGridViewCellStyle3.FormatProvider = new System.Globalization.CultureInfo("zh-CN");
            this.dataGridViewLoan.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle3;
            this.dataGridViewLoan.BackgroundColor = System.Drawing.SystemColors.ActiveCaptionText;
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle4.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle4.FormatProvider = new System.Globalization.CultureInfo("zh-CN");
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewLoan.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle4;
            this.dataGridViewLoan.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewLoan.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.商品往来单位1,
            this.计量单位2,
            this.借出数量余额});
            this.dataGridViewLoan.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridViewLoan.Location = new System.Drawing.Point(3, 3);
            this.dataGridViewLoan.Name = "dataGridViewLoan";
            this.dataGridViewLoan.ReadOnly = true;
            this.dataGridViewLoan.RowTemplate.Height = 23;
            this.dataGridViewLoan.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.dataGridViewLoan.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewLoan.Size = new System.Drawing.Size(468, 524);
            this.dataGridViewLoan.TabIndex = 90;
            this.dataGridViewLoan.Text = "dataGridView2";
            this.dataGridViewLoan.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dataGridViewLoan_MouseDown);
            this.dataGridViewLoan.Sorted += new System.EventHandler(this.dataGridViewLoan_Sorted);
            this.dataGridViewLoan.ColumnWidthChanged += new System.Windows.Forms.DataGridViewColumnEventHandler(this.dataGridViewLoan_ColumnWidthChanged);
            this.dataGridViewLoan.Resize += new System.EventHandler(this.dataGridViewLoan_Resize);
            // 
            // 商品往来单位1
            // 
            this.商品往来单位1.DataPropertyName = "债务人";
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle5.FormatProvider = new System.Globalization.CultureInfo("zh-CN");
            this.商品往来单位1.DefaultCellStyle = dataGridViewCellStyle5;
            this.商品往来单位1.HeaderText = "商品往来单位";
            this.商品往来单位1.Name = "商品往来单位1";
            this.商品往来单位1.ReadOnly = true;
            this.商品往来单位1.Width = 200;
            // 
            // 计量单位2
            // 
            this.计量单位2.DataPropertyName = "计量单位";
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.计量单位2.DefaultCellStyle = dataGridViewCellStyle6;
            this.计量单位2.HeaderText = "单位";
            this.计量单位2.Name = "计量单位2";
            this.计量单位2.ReadOnly = true;
            this.计量单位2.Width = 80;
            // 
            // 借出数量余额
            // 
            this.借出数量余额.DataPropertyName = "数量余额";
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle7.Format = "0.########";
            dataGridViewCellStyle7.FormatProvider = new System.Globalization.CultureInfo("zh-CN");
            this.借出数量余额.DefaultCellStyle = dataGridViewCellStyle7;
            this.借出数量余额.FillWeight = 70F;
            this.借出数量余额.HeaderText = "借出数量余额";
            this.借出数量余额.Name = "借出数量余额";
            this.借出数量余额.ReadOnly = true;
            // 
            // tabControlLoan
            // 
            this.tabControlLoan.Controls.Add(this.tabPage2);
            this.tabControlLoan.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlLoan.Location = new System.Drawing.Point(0, 0);
            this.tabControlLoan.Name = "tabControlLoan";
            this.tabControlLoan.SelectedIndex = 0;
            this.tabControlLoan.Size = new System.Drawing.Size(482, 555);
            this.tabControlLoan.TabIndex = 80;
            // 
            // buttonHelp
            // 
            this.buttonHelp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonHelp.Location = new System.Drawing.Point(798, 9);
            this.buttonHelp.Name = "buttonHelp";
            this.buttonHelp.Size = new System.Drawing.Size(88, 23);
            this.buttonHelp.TabIndex = 30;
            this.buttonHelp.Text = "帮助&H";
            this.buttonHelp.MouseLeave += new System.EventHandler(this.buttonHelp_MouseLeave);
            this.buttonHelp.Click += new System.EventHandler(this.buttonHelp_Click);
            this.buttonHelp.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonHelp_MouseMove);
            this.buttonHelp.MouseHover += new System.EventHandler(this.buttonHelp_MouseHover);
            // 
            // buttonClose
            // 
            this.buttonClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonClose.Location = new System.Drawing.Point(892, 9);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(88, 23);
            this.buttonClose.TabIndex = 40;
            this.buttonClose.Text = "关闭&Q";
            this.buttonClose.MouseLeave += new System.EventHandler(this.buttonClose_MouseLeave);
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            this.buttonClose.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonClose_MouseMove);
            this.buttonClose.MouseHover += new System.EventHandler(this.buttonClose_MouseHover);
            // 
            // splitContainer
            // 
            this.splitContainer.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.splitContainer.Location = new System.Drawing.Point(12, 37);
            this.splitContainer.Name = "splitContainer";
            // 
            // splitContainer.Panel1
            // 
            this.splitContainer.Panel1.Controls.Add(this.tabControlBorrow);
            // 
            // splitContainer.Panel2
            // 
            this.splitContainer.Panel2.Controls.Add(this.tabControlLoan);
            this.splitContainer.Size = new System.Drawing.Size(968, 555);
            this.splitContainer.SplitterDistance = 482;
            this.splitContainer.TabIndex = 50;
            // 
            // tabControlBorrow
            // 
            this.tabControlBorrow.Controls.Add(this.tabPage1);
            this.tabControlBorrow.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlBorrow.Location = new System.Drawing.Point(0, 0);
            this.tabControlBorrow.Name = "tabControlBorrow";
            this.tabControlBorrow.SelectedIndex = 0;
            this.tabControlBorrow.Size = new System.Drawing.Size(482, 555);
            this.tabControlBorrow.TabIndex = 60;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.dataGridViewBorrow);
            this.tabPage1.Location = new System.Drawing.Point(4, 21);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(474, 530);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "借入商品余额列表";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // dataGridViewBorrow
            // 
            this.dataGridViewBorrow.AllowUserToAddRows = false;
            this.dataGridViewBorrow.AllowUserToDeleteRows = false;
            dataGridViewCellStyle8.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            dataGridViewCellStyle8.FormatProvider = new System.Globalization.CultureInfo("zh-CN");
            this.dataGridViewBorrow.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle8;
            this.dataGridViewBorrow.BackgroundColor = System.Drawing.SystemColors.ActiveCaptionText;
            dataGridViewCellStyle9.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle9.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle9.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle9.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle9.FormatProvider = new System.Globalization.CultureInfo("zh-CN");
            dataGridViewCellStyle9.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle9.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle9.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewBorrow.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle9;
            this.dataGridViewBorrow.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewBorrow.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.商品往来单位,
            this.计量单位,
            this.数量余额});
            this.dataGridViewBorrow.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridViewBorrow.Location = new System.Drawing.Point(3, 3);
            this.dataGridViewBorrow.Name = "dataGridViewBorrow";
            this.dataGridViewBorrow.ReadOnly = true;
            this.dataGridViewBorrow.RowTemplate.Height = 23;
            this.dataGridViewBorrow.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.dataGridViewBorrow.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewBorrow.Size = new System.Drawing.Size(468, 524);
            this.dataGridViewBorrow.TabIndex = 70;
            this.dataGridViewBorrow.Text = "dataGridView2";
            this.dataGridViewBorrow.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dataGridViewBorrow_MouseDown);
            this.dataGridViewBorrow.Sorted += new System.EventHandler(this.dataGridViewBorrow_Sorted);
            this.dataGridViewBorrow.ColumnWidthChanged += new System.Windows.Forms.DataGridViewColumnEventHandler(this.dataGridViewBorrow_ColumnWidthChanged);
            this.dataGridViewBorrow.Resize += new System.EventHandler(this.dataGridViewBorrow_Resize);
            // 
            // 商品往来单位
            // 
            this.商品往来单位.DataPropertyName = "债务人";
            dataGridViewCellStyle10.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle10.FormatProvider = new System.Globalization.CultureInfo("zh-CN");
            this.商品往来单位.DefaultCellStyle = dataGridViewCellStyle10;
            this.商品往来单位.HeaderText = "商品往来单位";
            this.商品往来单位.Name = "商品往来单位";
            this.商品往来单位.ReadOnly = true;
            this.商品往来单位.Width = 200;
            // 
            // 计量单位
            // 
            this.计量单位.DataPropertyName = "计量单位";
            dataGridViewCellStyle11.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.计量单位.DefaultCellStyle = dataGridViewCellStyle11;
            this.计量单位.HeaderText = "单位";
            this.计量单位.Name = "计量单位";
            this.计量单位.ReadOnly = true;
            this.计量单位.Width = 80;
            // 
            // 数量余额
            // 
            this.数量余额.DataPropertyName = "数量余额";
            dataGridViewCellStyle12.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle12.Format = "0.########";
            dataGridViewCellStyle12.FormatProvider = new System.Globalization.CultureInfo("zh-CN");
            this.数量余额.DefaultCellStyle = dataGridViewCellStyle12;
            this.数量余额.FillWeight = 70F;
            this.数量余额.HeaderText = "借入数量余额";
            this.数量余额.Name = "数量余额";
            this.数量余额.ReadOnly = true;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 14);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(29, 12);
            this.label3.TabIndex = 24;
            this.label3.Text = "商品";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // textBoxShortName
            // 
            this.textBoxShortName.Location = new System.Drawing.Point(47, 10);
            this.textBoxShortName.Name = "textBoxShortName";
            this.textBoxShortName.Size = new System.Drawing.Size(600, 21);
            this.textBoxShortName.TabIndex = 10;
            this.textBoxShortName.Leave += new System.EventHandler(this.textBoxShortName_Leave);
            this.textBoxShortName.TextChanged += new System.EventHandler(this.textBoxShortName_TextChanged);
            this.textBoxShortName.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxShortName_KeyDown);
            // 
            // buttonSelectMerchandise
            // 
            this.buttonSelectMerchandise.Font = new System.Drawing.Font("宋体", 3.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonSelectMerchandise.Location = new System.Drawing.Point(653, 11);
            this.buttonSelectMerchandise.Name = "buttonSelectMerchandise";
            this.buttonSelectMerchandise.Size = new System.Drawing.Size(21, 20);
            this.buttonSelectMerchandise.TabIndex = 20;
            this.buttonSelectMerchandise.Text = "...";
            this.buttonSelectMerchandise.Click += new System.EventHandler(this.buttonSelectMerchandise_Click);
            // 
            // labelKeyTip
            // 
            this.labelKeyTip.AutoSize = true;
            this.labelKeyTip.BackColor = System.Drawing.SystemColors.Info;
            this.labelKeyTip.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelKeyTip.Location = new System.Drawing.Point(498, 10);
            this.labelKeyTip.Name = "labelKeyTip";
            this.labelKeyTip.Size = new System.Drawing.Size(91, 14);
            this.labelKeyTip.TabIndex = 465;
            this.labelKeyTip.Text = "进货单详细信息";
            this.labelKeyTip.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.labelKeyTip.Visible = false;
            // 
            // FormMerchandiseBLBalanceList2
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.CancelButton = this.buttonClose;
            this.ClientSize = new System.Drawing.Size(992, 603);
            this.Controls.Add(this.labelKeyTip);
            this.Controls.Add(this.textBoxShortName);
            this.Controls.Add(this.buttonSelectMerchandise);
            this.Controls.Add(this.buttonHelp);
            this.Controls.Add(this.buttonClose);
            this.Controls.Add(this.splitContainer);
            this.Controls.Add(this.label3);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(520, 200);
            this.Name = "FormMerchandiseBLBalanceList2";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "商品往来余额列表 - 根据商品查看";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Activated += new System.EventHandler(this.FormMerchandiseBLBalanceList2_Activated);
            this.Load += new System.EventHandler(this.FormMerchandiseBLBalanceList2_Load);
            this.tabPage2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewLoan)).EndInit();
            this.tabControlLoan.ResumeLayout(false);
            this.splitContainer.Panel1.ResumeLayout(false);
            this.splitContainer.Panel2.ResumeLayout(false);
            this.splitContainer.ResumeLayout(false);
            this.tabControlBorrow.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewBorrow)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
	}

}
