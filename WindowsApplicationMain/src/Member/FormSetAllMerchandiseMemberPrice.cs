/*
 * Sets member prices in bulk for one member level across the merchandise of one category, or
 * across all merchandise when the category is the tree root. The constructor stores the category.
 * The first activation fills the category box and the level list. The OK button checks the chosen
 * level and a 0–100 discount, asks for confirmation, then runs UpdateMemberPrice. That method
 * loads the merchandise list through FormMain.MerchandiseInfo, computes each product's discounted
 * price and raises it to the product's minimum price where needed. It then hands the price to
 * UpdateMemberPrice2, which uses the radio buttons and check boxes to decide whether
 * UpdateMemberPrice3 writes it. Products raised to their minimum are collected and listed
 * afterwards, and the label and progress bar follow the loop.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

namespace WindowsApplicationMain.Member
{
	/// <summary>
	/// 设置某类商品的会员价格
	/// </summary>
	public class FormSetAllMerchandiseMemberPrice : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ComboBox comboBoxMemberLevel;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox textBoxDiscount;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.RadioButton radioButtonAll;
		private System.Windows.Forms.RadioButton radioButtonByFilter;
		private System.Windows.Forms.CheckBox checkBoxLowThan;
		private System.Windows.Forms.CheckBox checkBoxHighThan;
		private System.Windows.Forms.Button buttonOK;
		private System.Windows.Forms.Button buttonClose;
		private System.Windows.Forms.Label labelProcessTip;
		private System.Windows.Forms.ProgressBar progressBar;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.TextBox textBoxMerchandiseCategory;
		/// <summary> 
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Designer components are released only on the explicit dispose path, where disposing
			// is true.
			if( disposing && (components != null) )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows 窗体设计器生成的代码
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormSetAllMerchandiseMemberPrice));
            this.comboBoxMemberLevel = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.textBoxDiscount = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.radioButtonAll = new System.Windows.Forms.RadioButton();
            this.radioButtonByFilter = new System.Windows.Forms.RadioButton();
            this.checkBoxLowThan = new System.Windows.Forms.CheckBox();
            this.checkBoxHighThan = new System.Windows.Forms.CheckBox();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonClose = new System.Windows.Forms.Button();
            this.labelProcessTip = new System.Windows.Forms.Label();
            this.progressBar = new System.Windows.Forms.ProgressBar();
            this.label5 = new System.Windows.Forms.Label();
            this.textBoxMerchandiseCategory = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // comboBoxMemberLevel
            // 
            this.comboBoxMemberLevel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxMemberLevel.FormattingEnabled = true;
            this.comboBoxMemberLevel.Items.AddRange(new object[] {
            "尚未选择",
            "男",
            "女"});
            this.comboBoxMemberLevel.Location = new System.Drawing.Point(75, 38);
            this.comboBoxMemberLevel.Name = "comboBoxMemberLevel";
            this.comboBoxMemberLevel.Size = new System.Drawing.Size(142, 20);
            this.comboBoxMemberLevel.TabIndex = 163;
            this.comboBoxMemberLevel.SelectedIndexChanged += new System.EventHandler(this.comboBoxMemberLevel_SelectedIndexChanged);
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(12, 37);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(58, 23);
            this.label4.TabIndex = 164;
            this.label4.Text = "会员等级";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(12, 65);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(58, 23);
            this.label2.TabIndex = 165;
            this.label2.Text = "享受折扣";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // textBoxDiscount
            // 
            this.textBoxDiscount.Location = new System.Drawing.Point(75, 66);
            this.textBoxDiscount.Name = "textBoxDiscount";
            this.textBoxDiscount.Size = new System.Drawing.Size(109, 21);
            this.textBoxDiscount.TabIndex = 166;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(190, 65);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(27, 23);
            this.label3.TabIndex = 167;
            this.label3.Text = "%";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // radioButtonAll
            // 
            this.radioButtonAll.AutoSize = true;
            this.radioButtonAll.Checked = true;
            this.radioButtonAll.Location = new System.Drawing.Point(14, 99);
            this.radioButtonAll.Name = "radioButtonAll";
            this.radioButtonAll.Size = new System.Drawing.Size(119, 16);
            this.radioButtonAll.TabIndex = 168;
            this.radioButtonAll.TabStop = true;
            this.radioButtonAll.Text = "更新所有商品价格";
            this.radioButtonAll.UseVisualStyleBackColor = true;
            // 
            // radioButtonByFilter
            // 
            this.radioButtonByFilter.AutoSize = true;
            this.radioButtonByFilter.Location = new System.Drawing.Point(14, 123);
            this.radioButtonByFilter.Name = "radioButtonByFilter";
            this.radioButtonByFilter.Size = new System.Drawing.Size(167, 16);
            this.radioButtonByFilter.TabIndex = 169;
            this.radioButtonByFilter.Text = "只更新符合条件的商品价格";
            this.radioButtonByFilter.UseVisualStyleBackColor = true;
            this.radioButtonByFilter.CheckedChanged += new System.EventHandler(this.radioButtonByFilter_CheckedChanged);
            // 
            // checkBoxLowThan
            // 
            this.checkBoxLowThan.Enabled = false;
            this.checkBoxLowThan.Location = new System.Drawing.Point(35, 147);
            this.checkBoxLowThan.Name = "checkBoxLowThan";
            this.checkBoxLowThan.Size = new System.Drawing.Size(311, 33);
            this.checkBoxLowThan.TabIndex = 170;
            this.checkBoxLowThan.Text = "更新当前的会员价设置低于此次指定的会员价的商品价格（统一调高会员价）";
            this.checkBoxLowThan.UseVisualStyleBackColor = true;
            // 
            // checkBoxHighThan
            // 
            this.checkBoxHighThan.Enabled = false;
            this.checkBoxHighThan.Location = new System.Drawing.Point(35, 187);
            this.checkBoxHighThan.Name = "checkBoxHighThan";
            this.checkBoxHighThan.Size = new System.Drawing.Size(311, 33);
            this.checkBoxHighThan.TabIndex = 171;
            this.checkBoxHighThan.Text = "更新当前的会员价设置高于此次指定的会员价的商品价格（统一降低会员价）";
            this.checkBoxHighThan.UseVisualStyleBackColor = true;
            // 
            // buttonOK
            // 
            this.buttonOK.Location = new System.Drawing.Point(88, 288);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.TabIndex = 174;
            this.buttonOK.Text = "更新";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonClose
            // 
            this.buttonClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonClose.Location = new System.Drawing.Point(194, 288);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(75, 23);
            this.buttonClose.TabIndex = 175;
            this.buttonClose.Text = "关闭";
            this.buttonClose.UseVisualStyleBackColor = true;
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            // 
            // labelProcessTip
            // 
            this.labelProcessTip.AutoSize = true;
            this.labelProcessTip.Location = new System.Drawing.Point(12, 234);
            this.labelProcessTip.Name = "labelProcessTip";
            this.labelProcessTip.Size = new System.Drawing.Size(29, 12);
            this.labelProcessTip.TabIndex = 176;
            this.labelProcessTip.Text = "进度";
            this.labelProcessTip.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // progressBar
            // 
            this.progressBar.Location = new System.Drawing.Point(14, 252);
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(332, 23);
            this.progressBar.TabIndex = 177;
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(12, 9);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(58, 23);
            this.label5.TabIndex = 178;
            this.label5.Text = "设置范围";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // textBoxMerchandiseCategory
            // 
            this.textBoxMerchandiseCategory.Enabled = false;
            this.textBoxMerchandiseCategory.Location = new System.Drawing.Point(75, 10);
            this.textBoxMerchandiseCategory.Name = "textBoxMerchandiseCategory";
            this.textBoxMerchandiseCategory.Size = new System.Drawing.Size(271, 21);
            this.textBoxMerchandiseCategory.TabIndex = 179;
            // 
            // FormSetAllMerchandiseMemberPrice
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonClose;
            this.ClientSize = new System.Drawing.Size(358, 325);
            this.Controls.Add(this.textBoxMerchandiseCategory);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.progressBar);
            this.Controls.Add(this.labelProcessTip);
            this.Controls.Add(this.buttonClose);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.checkBoxHighThan);
            this.Controls.Add(this.checkBoxLowThan);
            this.Controls.Add(this.radioButtonByFilter);
            this.Controls.Add(this.radioButtonAll);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.textBoxDiscount);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.comboBoxMemberLevel);
            this.Controls.Add(this.label4);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormSetAllMerchandiseMemberPrice";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "商品会员价";
            this.Activated += new System.EventHandler(this.FormMemberPrice_Activated);
            this.Load += new System.EventHandler(this.FormMemberPrice_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion

		/// <summary>
		/// Activated fires each time the dialog regains focus, so this flag limits the setup in
		/// FormMemberPrice_Activated to the first activation.
		/// </summary>
		private bool FirstActive=true;
        /// <summary>
        /// UpdateMemberPrice compares this code with the merchandise tree's root node name: a match
        /// processes every product, otherwise only rows whose 商品类别 equals the code exactly.
        /// </summary>
        private string currentCategoryCode = "";				//会员价所在类别编码
        private string currentCategoryFullName = "";			//会员价所在的类别全名
        /// <summary>
        /// 设置某类商品的会员价格
        /// </summary>
        /// <param name="categoryCode"></param>
        /// <param name="CategoryFullName"></param>
        public FormSetAllMerchandiseMemberPrice( string categoryCode, string CategoryFullName )
		{
			//
			// Windows 窗体设计器支持所需的
			//
			InitializeComponent();

            // The values are only stored here; the category text box is filled on first activation
            // instead.
            currentCategoryCode=categoryCode;
            currentCategoryFullName=CategoryFullName;
		}


		#region 界面初始化 FormMemberPrice_Load
		private void FormMemberPrice_Load(object sender, System.EventArgs e)
		{
			ClassLibraryCommon.ClassInterface.SetImeToHangul(this.Controls);
			// KeyPreview lets the form see key events before the focused control does.
			this.KeyPreview=true;
		}
		#endregion 界面初始化 FormMemberPrice_Load

        #region 窗体激活 FormMemberPrice_Activated
        /// <summary>
		/// 窗体激活
		/// </summary>
		private void FormMemberPrice_Activated(object sender, System.EventArgs e)
		{
			if (FirstActive)
			{
				FirstActive=false;
				textBoxMerchandiseCategory.Text=currentCategoryFullName;
				// LoadMemberLevel sets SelectedIndex to 0, which can raise
				// comboBoxMemberLevel_SelectedIndexChanged and move focus to the discount box; the
				// Focus call below puts focus back on the level list.
				LoadMemberLevel();

				comboBoxMemberLevel.Focus();
			}
		}
        #endregion 窗体激活 FormMemberPrice_Activated 

        #region 关闭界面 buttonClose_Click
        private void buttonClose_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}
        #endregion 关闭界面 buttonClose_Click

        #region 载入会员等级 LoadMemberLevel()
        /// <summary>
        /// 载入会员等级
        /// </summary>
        private void LoadMemberLevel()
		{
			string strError="";
			// On failure the error text filled in by Load is shown with a code appended, and the
			// combo box keeps the items it already had.
			if (FormMain.MemberLevel.Load(ref strError))
			{
				FormMain.MemberLevel.FillComboBox(ref comboBoxMemberLevel ,1);

				//要显示默认的项目
				comboBoxMemberLevel.SelectedIndex=0;

			}
			else
			{
				strError +="错误代码：0101221614。装载会员等级列表失败。\n";
				MessageBox.Show(this, strError ,"装载会员等级列表失败",MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
		}
        #endregion 载入会员等级 LoadMemberLevel()

        private void radioButtonByFilter_CheckedChanged(object sender, System.EventArgs e)
		{
			// The two filter check boxes are enabled only in filter mode. Leaving filter mode
			// disables them without clearing their Checked state, and UpdateMemberPrice2 ignores
			// them whenever radioButtonAll is checked.
			if (radioButtonByFilter.Checked)
			{
                this.checkBoxHighThan.Enabled = true;
                this.checkBoxLowThan.Enabled = true;
			}
            else
            {

                this.checkBoxHighThan.Enabled = false;
                this.checkBoxLowThan.Enabled = false;
            }
		}
       
        #region 设置享受折扣 buttonOK_Click
        /// <summary>
		/// 设置享受折扣
		/// </summary>
		private void buttonOK_Click(object sender, System.EventArgs e)
		{
			// Index 0 is the default item selected by LoadMemberLevel and counts as no level
			// chosen, so nothing runs until a real level is picked.
			if (comboBoxMemberLevel.SelectedIndex == 0)
			{
				MessageBox.Show(this, "请先选择需要更新价格的会员等级。", "会员等级选择无效", MessageBoxButtons.OK, MessageBoxIcon.Information);
				comboBoxMemberLevel.Focus();
				return;
			}

            string textValue = textBoxDiscount.Text.Trim();
            int discount=100;

            try
			{
                // The irreversible-change confirmation comes before the discount is parsed, so a
                // bad discount is reported only after the user answers Yes; answering No leaves
                // every price untouched.
                if (MessageBox.Show(this, "重要提示：\n\n设置商品会员价的操作会立即更改所有符合条件的商品的会员价格，并且这些更改不能撤销。\n\n您是否希望继续更新操作？",
                    "提示信息", MessageBoxButtons.YesNo, MessageBoxIcon.Question)==DialogResult.Yes)
                {
                    // int.Parse throws on empty or non-integer text such as "85.5", which lands in
                    // the catch below with the same advice as an out-of-range value.
                    discount = int.Parse(textValue);
                    if (discount > 100 || discount < 0)
                    {
                        MessageBox.Show(this, "“享受折扣”只能输入0到100的整数，请重新输入。", "享受折扣无效", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        textBoxDiscount.SelectAll();
                        textBoxDiscount.Focus();

                    }
                    else
                    {
                        ArrayList SkipMerchandiseList = new ArrayList();
                        bool CheckLowestPrice = false;

                        // CheckLowestPrice is set to true right after this notice, so from this
                        // button every computed price is held at or above the product's minimum
                        // price.
                        MessageBox.Show(this, "在对所有商品的会员价进行更新的时候，如果新的价格低于该商品的最低售价，系统将会自动按照预先设置的最低售价对会员价进行设置。即如果新的会员价格低于该商品的最低售价，则该商品的会员价等于最低售价。",
                            "保持最低售价原则", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        CheckLowestPrice = true;

                        Cursor oldCursor = this.Cursor;
                        this.Cursor = Cursors.WaitCursor;
                        bool Succeed = true;

                        // Repaint now so the dialog is drawn before the synchronous update loop
                        // occupies the UI thread.
                        this.Refresh();

                        string MemberLevel = comboBoxMemberLevel.Text.Trim();
                        // Succeed comes back false when the user chooses to stop after a failed
                        // write; the skip list holds the display names of products that were set
                        // to their minimum price.
                        UpdateMemberPrice(MemberLevel, discount, CheckLowestPrice, ref SkipMerchandiseList, ref Succeed);

                        this.Cursor = oldCursor;

                        if (Succeed)
                        {
                            string strOutput = "";
                            // With no clamped products a single message box is enough; otherwise
                            // the names go into a scrollable list dialog.
                            if (SkipMerchandiseList.Count == 0)
                            {
                                strOutput="成功的设置了所有商品的会员价格。\n\n您可以继续设置其他等级的商品会员价。";
                                MessageBox.Show(this, strOutput , "更新结果", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            }
                            else
                            {
                                strOutput="在更新过程中，由于以下商品的会员价将低于商品最低售价而被设置为该商品的最低售价：\n\n";
                                for(int loop=0;loop<SkipMerchandiseList.Count;loop++)
                                {
                                    strOutput +=SkipMerchandiseList[loop].ToString()+"\n";
                                }

                                strOutput +="\n\n请关注以上商品的会员价是否需要调整。\n其他商品的会员价已经被成功更新。\n您可以继续设置其他等级的商品会员价。";
                                FormSkipMerchandiseList fSML=new FormSkipMerchandiseList(strOutput);
                                fSML.ShowDialog();

                            }
                        }
                        // Progress is reset whether or not the run was stopped, ready for another
                        // member level.
                        labelProcessTip.Text = "进度";
                        progressBar.Value = 0;
                    }
                

                }
            }
			catch
			{
				// Reached when int.Parse rejects the discount text; the text is selected so the
				// user can retype it at once.
				MessageBox.Show(this, "享受折扣只能输入0到100的整数，请重新输入。", "享受折扣无效", MessageBoxButtons.OK, MessageBoxIcon.Information);
				textBoxDiscount.SelectAll();
				textBoxDiscount.Focus();
				return;
			}
			

            
		}
        #endregion 设置享受折扣 buttonOK_Click 

        #region 更新商品会员价 UpdateMemberPrice(string MemberLevel, int Discount, bool CheckLowestPrice, ref ArrayList SkipMerchandiseList, ref bool Succeed)
        private void UpdateMemberPrice(string MemberLevel, int Discount, bool CheckLowestPrice, ref ArrayList SkipMerchandiseList, ref bool Succeed)
        {
            string strError = "";
            // The merchandise list must load first; otherwise a message is shown and no product is
            // touched.
            if (FormMain.MerchandiseInfo.MerchandiseListLoad("是", ref strError))
            {
                DataSet MerdDS = new DataSet();
                
                // The root category takes a copy of the whole list, and any other code takes a
                // filtered copy, so the loop never works on FormMain's shared DataSet directly.
                if (currentCategoryCode == FormMain.MerchandiseInfo.merchandiseTreeRootNodeName)
                {
                    MerdDS = FormMain.MerchandiseInfo.MerchandiseListDS.Copy();
                }
                else
                {
                    MerdDS = GetMerchandiseByCategory(FormMain.MerchandiseInfo.MerchandiseListDS, currentCategoryCode);
                }

                if (MerdDS.Tables[0] != null)
                {
                    // With zero rows the loop body never runs, so the progress division below
                    // never divides by zero.
                    int sum = MerdDS.Tables[0].Rows.Count;
                    for (int loop = 0; loop < sum; loop++)
                    {
                        strError = "";
                        string merchandiseID = MerdDS.Tables[0].Rows[loop]["商品内码"].ToString();
                        string merchandiseName = FormMain.MerchandiseInfo.GetMerchandiseShowName(merchandiseID);

						//更新进度条提示
                        labelProcessTip.Text = "共 "+sum +" 种商品  正在处理第 "+ (loop+1) +" 种商品的会员价";
						labelProcessTip.Refresh();
                        // Integer percentage of products reached; with sum = 3 the bar shows 33,
                        // 66 and then 100.
                        int pg = (loop + 1) * 100 / sum;
						progressBar.Value =pg;
						progressBar.Refresh();
                        

                        string strRetailPrice="";
                        strRetailPrice = MerdDS.Tables[0].Rows[loop]["零售价"].ToString();
                        // Products with an empty retail price are skipped without a message.
                        if (strRetailPrice !="" && strRetailPrice!=null)
                        {
                            // All work for one product sits in this try, so an exception such as
                            // an unparsable retail price skips that product silently and the loop
                            // moves on.
                            try                             
                            {
                                decimal retailPrice = decimal.Parse(strRetailPrice);
                                // Zero or negative retail prices are skipped, so such products
                                // keep their current member price.
                                if (retailPrice > 0)
                                {
                                    string strMinimumRetailPrice = MerdDS.Tables[0].Rows[loop]["最低售价"].ToString();
                                    decimal minimumRetailPrice = 0;
                                    // An unparsable minimum price leaves minimumRetailPrice at 0,
                                    // which the check below treats as having no minimum.
                                    try
                                    {
                                        minimumRetailPrice = decimal.Parse(strMinimumRetailPrice);
                                    }
                                    catch
                                    {
                                    }

                                    // Discount is a whole percentage; retail 12.35 at 85 gives
                                    // 1049.75 / 100 = 10.4975.
                                    decimal memberPrice = retailPrice * Discount / 100;
                                    // Rounds to cents: 10.4975 becomes 1049.75, rounds to 1050,
                                    // giving 10.50. Math.Round on decimal rounds halves to even,
                                    // so 0.125 becomes 0.12.
                                    memberPrice = System.Math.Round(memberPrice * 100) / 100;

                                    if (CheckLowestPrice)
                                    {
                                        // A minimum of 0 means no floor, and the computed price is
                                        // used as is.
                                        if (minimumRetailPrice == 0)
                                        {
                                            if (!UpdateMemberPrice2(merchandiseID, merchandiseName, MemberLevel, retailPrice, memberPrice, ref strError))
                                            {
                                                if (MessageBox.Show(this, "更新商品 “" + merchandiseName + "” 的商品会员价时发生错误，错误信息：\n\n" + strError + "\n\n您可以继续更新其他商品的会员价，您要继续吗？", "更新商品会员价失败",
                                                    MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                                                {
                                                    // Stopping here leaves the remaining products
                                                    // unprocessed; writes already made stay in place.
                                                    Succeed = false;
                                                    return;
                                                }
                                            }

                                        }
                                        else if (memberPrice >= minimumRetailPrice)
                                        {
                                            if (!UpdateMemberPrice2(merchandiseID, merchandiseName, MemberLevel, retailPrice, memberPrice, ref strError))
                                            {
                                                if (MessageBox.Show(this, "更新商品 “" + merchandiseName + "” 的商品会员价时发生错误，错误信息：\n\n" + strError + "\n\n您可以继续更新其他商品的会员价，您要继续吗？", "更新商品会员价失败",
                                                    MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                                                {
                                                    Succeed = false;
                                                    return;
                                                }
                                            }
                                        }
                                        else
                                        {
                                            // The minimum replaces the computed price: retail 20
                                            // at 50 gives 10.00, and with a minimum of 12, the
                                            // value 12 is written and the product is listed.
                                            if (!UpdateMemberPrice2(merchandiseID, merchandiseName, MemberLevel, retailPrice, minimumRetailPrice, ref strError))
                                            {
                                                if (MessageBox.Show(this, "更新商品 “" + merchandiseName + "” 的商品会员价时发生错误，错误信息：\n\n" + strError + "\n\n您可以继续更新其他商品的会员价，您要继续吗？", "更新商品会员价失败",
                                                    MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                                                {
                                                    Succeed = false;
                                                    return;
                                                }
                                            }
                                            // The name is added even when the write failed and the
                                            // user chose to continue.
                                            SkipMerchandiseList.Add(merchandiseName);

                                        }
                                    }
                                    else
                                    {
                                        // Without the minimum check the rounded discounted price
                                        // is passed on as is.
                                        if (!UpdateMemberPrice2(merchandiseID, merchandiseName, MemberLevel, retailPrice, memberPrice, ref strError))
                                        {
                                            if (MessageBox.Show(this, "更新商品 “" + merchandiseName + "” 的商品会员价时发生错误，错误信息：\n\n" + strError + "\n\n您可以继续更新其他商品的会员价，您要继续吗？", "更新商品会员价失败",
                                                MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                                            {
                                                Succeed = false;
                                                return;
                                            }
                                        }
                                    }
                                }
                            }
                            catch
                            {
                            }
				        }
                    }
                }
            }

            else
            {
                // Only a message is shown here; the caller still resets the progress display
                // afterwards.
                MessageBox.Show(this, "初始化更新过程失败。您可以再试一次。", "更新商品会员价失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }

           
        }
        #endregion 更新商品会员价 UpdateMemberPrice(string MemberLevel, int Discount, bool CheckLowestPrice, ref ArrayList SkipMerchandiseList, ref bool Succeed) 

        #region 从某类商品中提取对应的商品 GetMerchandiseByCategory(DataSet sourceDS, string categoryCode)
        private DataSet GetMerchandiseByCategory(DataSet sourceDS, string categoryCode)
        {
            DataSet resultDS = new DataSet();
            // Clone copies the table structure without rows, so ImportRow can then add just the
            // matching rows with their values.
            resultDS = sourceDS.Clone();
            // Doubling single quotes keeps a code that contains ' inside the filter's string
            // literal; a null code is treated as an empty string.
            DataRow[] drs = sourceDS.Tables[0].Select("商品类别='" + (categoryCode ?? "").Replace("'", "''") + "'");
            for (int loop = 0; loop < drs.Length; loop++)
            {
                resultDS.Tables[0].ImportRow(drs[loop]);
            }

            return resultDS;

            
        }

        #endregion 从某类商品中提取对应的商品 GetMerchandiseByCategory(DataSet sourceDS, string categoryCode)

        #region 更新一条会员价记录 UpdateMemberPrice2(string merchandiseID, string MerchandiseName, string MemberLevel, decimal RetailPrice, decimal MemberPrice, ref string ErrorMessage)
        private bool UpdateMemberPrice2(string merchandiseID, string MerchandiseName, string MemberLevel, decimal RetailPrice, decimal MemberPrice, ref string ErrorMessage)
        {
            bool Succeed = false;
            // In all-products mode every price that reaches this method is written, whatever the
            // current member price is.
            if (radioButtonAll.Checked)
            {
                Succeed=UpdateMemberPrice3( merchandiseID, MerchandiseName, MemberLevel,  MemberPrice, ref ErrorMessage);
            }
            else
            {
                // Returns 0 when the product has no record for this level or the stored value is
                // not a valid number, so such products compare as having the lowest current price.
                decimal currentMemberPrice = GetCurrentMemberPrice(merchandiseID,  MemberLevel);
                // UpdateMemberPrice clears the error text before each product. If it is not empty
                // here, nothing is written and false is returned.
                if (ErrorMessage == "")
                {
                    // Equal prices fall into this branch. With current 10 and new 8, only
                    // checkBoxHighThan needs to be checked; with current 6 and new 8, only
                    // checkBoxLowThan applies.
                    if (currentMemberPrice >= MemberPrice && checkBoxHighThan.Checked)
                    {
                        Succeed = UpdateMemberPrice3(merchandiseID, MerchandiseName, MemberLevel, MemberPrice, ref ErrorMessage);
                    }
                    else if (currentMemberPrice < MemberPrice && checkBoxLowThan.Checked)
                    {
                        Succeed = UpdateMemberPrice3(merchandiseID, MerchandiseName, MemberLevel, MemberPrice, ref ErrorMessage);
                    }
                    else
                    {
                        // A product that the chosen filters leave alone counts as success, so it
                        // raises no error prompt.
                        Succeed = true;
                    }
                }
            }

            return Succeed;

        }
        #endregion 更新一条会员价记录 UpdateMemberPrice2(string merchandiseID, string MerchandiseName, string MemberLevel, decimal RetailPrice, decimal MemberPrice, ref string ErrorMessage)

        #region 得到当前会员等级的会员价 GetCurrentMemberPrice(string merchandiseID, string MemberLevel)
        private decimal GetCurrentMemberPrice(string merchandiseID, string MemberLevel)
        {
            decimal returnValue = 0;
            // A linear scan of the shared member-price table; only the first row that matches is
            // used.
            for (int i = 0; i < FormMain.MemberPrice.AllMemberPriceListDS.Tables[0].Rows.Count; i++)
            {
                string rowMerchandiseID = FormMain.MemberPrice.AllMemberPriceListDS.Tables[0].Rows[i]["商品内码"].ToString().ToUpper();
                string rowMemberLevel = FormMain.MemberPrice.AllMemberPriceListDS.Tables[0].Rows[i]["会员等级"].ToString().ToUpper();
                // Both IDs and levels are upper-cased, so the match ignores case.
                if (merchandiseID.ToUpper() == rowMerchandiseID && MemberLevel.ToUpper() == rowMemberLevel)
                {
                    string strMemberPrice = FormMain.MemberPrice.AllMemberPriceListDS.Tables[0].Rows[i]["会员价"].ToString();

                    if (!ClassLibraryCommon.ClassData.IsValidNumber(strMemberPrice))
                    {
                        // An invalid stored price ends the search and leaves the result at 0.
                        break;
                    }
                    returnValue = decimal.Parse(strMemberPrice);
                    break;
                }
            }

            return returnValue;
        }
        #endregion 得到当前会员等级的会员价 GetCurrentMemberPrice(string merchandiseID, string MemberLevel)

        #region 实际更新一条商品会员价信息 UpdateMemberPrice3( string merchandiseID, string MerchandiseName, string MemberLevel,  decimal MemberPrice, ref string ErrorMessage)
        private bool UpdateMemberPrice3( string merchandiseID, string MerchandiseName, string MemberLevel,  decimal MemberPrice, ref string ErrorMessage)
        {

            bool Succeed = false;
            // The error text is passed through by reference to the shared MemberPrice object's
            // update call.
            Succeed = FormMain.MemberPrice.UpdateMemberPrice(merchandiseID, MerchandiseName, MemberLevel, MemberPrice, ref ErrorMessage);
            if (Succeed)
            {
                // After a successful write the shared member-price data is marked as not loaded.
                FormMain.MemberPrice.Loaded = false;
            }
            return Succeed;
        }
        #endregion 实际更新一条商品会员价信息 UpdateMemberPrice3(string merchandiseID, string MerchandiseName, string MemberLevel, decimal MemberPrice, ref string ErrorMessage)

        private void comboBoxMemberLevel_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Selecting the text before focusing lets the user type over the previous discount
            // when switching levels.
            textBoxDiscount.SelectAll();;
            textBoxDiscount.Focus();
        }

	}
}
