/*
 * Edits one income subcategory row held in FormMain.IncomeCategory: add mode when constructed with
 * an empty name, edit mode otherwise. The first Activated event loads the income summary
 * categories into the combo and, in edit mode, copies the matching row into the controls. After
 * that, each user change goes through a change handler that sets DataModified and enables the save
 * buttons. Both save buttons and the closing prompt share one path: CheckData validates, then
 * SaveIncomeBaseInfo calls InsertIncomeInfo or UpdateIncomeInfo, which write to the store and then
 * refresh and reselect the row in the parent FormIncomeCategory. DataModified decides whether
 * FormClosing asks to save.
 */
namespace WindowsApplicationMain.AccountInfo
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;

	/// <summary>
	/// Add/edit dialog for one income subcategory; saving updates the store and the
	/// FormIncomeCategory list that opened it, and closing with unsaved changes asks whether to
	/// save.
	/// </summary>
	public class FormInputIncomeCategory : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Button buttonSaveNew;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.RichTextBox richTextBoxMemo;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox textBoxIncomeName;
		private System.Windows.Forms.Button buttonCheckShortNameDup;
		private System.Windows.Forms.Label label13;
		private System.Windows.Forms.Button buttonCancelQuit;
		private System.Windows.Forms.Button buttonSaveQuit;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.Label labelNameTip;
		private System.Windows.Forms.Label label3;
		/// <summary>
		/// Its text, not its index, is what gets saved as the summary category and what
		/// ShowSummaryCategoryTip matches against the summary list.
		/// </summary>
		private System.Windows.Forms.ComboBox comboBoxSummaryCategory;
		private System.Windows.Forms.Label labelSummaryCategoryTip;
		private System.Windows.Forms.CheckBox checkBoxEnable;
		//父窗口
		private FormIncomeCategory ParentWindow;
		//显示窗口是否第一次显示
		private bool FirstActive = true;
		//数据是否被修改指示
		private bool DataModified;
		//正在操作的（正在修改的）二级分类名称名称
		private string OperatingIncomeCategoryName = "";

		//构造函数
		public FormInputIncomeCategory(FormIncomeCategory WIW,string IncomeCategoryName)		
		{
			// Windows 窗体设计器支持所必需的
			InitializeComponent();

			//在 InitializeComponent 调用之后添加任何构造函数代码			
			ParentWindow=WIW;
			// An empty name means add mode; a non-empty name means edit mode, where the name is
			// looked up case-insensitively and cannot be changed.
			OperatingIncomeCategoryName=IncomeCategoryName;			
		}
		
		//卸载程序中使用的资源
		protected override void Dispose( bool disposing )
		{
			// The components container is disposed only on an explicit Dispose call, not from the
			// finalizer; base.Dispose runs in both cases.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormInputIncomeCategory));
			this.buttonSaveNew = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			this.richTextBoxMemo = new System.Windows.Forms.RichTextBox();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.labelSummaryCategoryTip = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.comboBoxSummaryCategory = new System.Windows.Forms.ComboBox();
			this.labelNameTip = new System.Windows.Forms.Label();
			this.buttonCheckShortNameDup = new System.Windows.Forms.Button();
			this.textBoxIncomeName = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.label13 = new System.Windows.Forms.Label();
			this.buttonCancelQuit = new System.Windows.Forms.Button();
			this.buttonSaveQuit = new System.Windows.Forms.Button();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.checkBoxEnable = new System.Windows.Forms.CheckBox();
			this.groupBox1.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.SuspendLayout();
			// 
			// buttonSaveNew
			// 
			this.buttonSaveNew.BackColor = System.Drawing.SystemColors.Control;
			this.buttonSaveNew.Location = new System.Drawing.Point(131, 357);
			this.buttonSaveNew.Name = "buttonSaveNew";
			this.buttonSaveNew.Size = new System.Drawing.Size(93, 23);
			this.buttonSaveNew.TabIndex = 13;
			this.buttonSaveNew.Text = "保存并新增";
			this.buttonSaveNew.UseVisualStyleBackColor = false;
			this.buttonSaveNew.Click += new System.EventHandler(this.buttonSaveNew_Click);
			// 
			// label1
			// 
			this.label1.BackColor = System.Drawing.SystemColors.Control;
			this.label1.Location = new System.Drawing.Point(232, 4);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(128, 23);
			this.label1.TabIndex = 41;
			this.label1.Text = "收入分类信息";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// richTextBoxMemo
			// 
			this.richTextBoxMemo.Location = new System.Drawing.Point(75, 24);
			this.richTextBoxMemo.Name = "richTextBoxMemo";
			this.richTextBoxMemo.Size = new System.Drawing.Size(487, 98);
			this.richTextBoxMemo.TabIndex = 11;
			this.richTextBoxMemo.Text = "";
			this.richTextBoxMemo.TextChanged += new System.EventHandler(this.richTextBoxMemo_TextChanged);
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.labelSummaryCategoryTip);
			this.groupBox1.Controls.Add(this.label3);
			this.groupBox1.Controls.Add(this.comboBoxSummaryCategory);
			this.groupBox1.Controls.Add(this.labelNameTip);
			this.groupBox1.Controls.Add(this.buttonCheckShortNameDup);
			this.groupBox1.Controls.Add(this.textBoxIncomeName);
			this.groupBox1.Controls.Add(this.label2);
			this.groupBox1.Location = new System.Drawing.Point(10, 28);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(572, 175);
			this.groupBox1.TabIndex = 2;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "必填信息";
			// 
			// labelSummaryCategoryTip
			// 
			this.labelSummaryCategoryTip.Location = new System.Drawing.Point(75, 43);
			this.labelSummaryCategoryTip.Name = "labelSummaryCategoryTip";
			this.labelSummaryCategoryTip.Size = new System.Drawing.Size(491, 82);
			this.labelSummaryCategoryTip.TabIndex = 50;
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(8, 18);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(61, 23);
			this.label3.TabIndex = 49;
			this.label3.Text = "一级分类";
			this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// comboBoxSummaryCategory
			// 
			this.comboBoxSummaryCategory.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxSummaryCategory.FormattingEnabled = true;
			this.comboBoxSummaryCategory.Location = new System.Drawing.Point(75, 20);
			this.comboBoxSummaryCategory.Name = "comboBoxSummaryCategory";
			this.comboBoxSummaryCategory.Size = new System.Drawing.Size(142, 20);
			this.comboBoxSummaryCategory.TabIndex = 3;
			this.comboBoxSummaryCategory.SelectedIndexChanged += new System.EventHandler(this.comboBoxSummaryCategory_SelectedIndexChanged);
			// 
			// labelNameTip
			// 
			this.labelNameTip.AutoSize = true;
			this.labelNameTip.ForeColor = System.Drawing.SystemColors.ActiveCaption;
			this.labelNameTip.Location = new System.Drawing.Point(76, 154);
			this.labelNameTip.Name = "labelNameTip";
			this.labelNameTip.Size = new System.Drawing.Size(245, 12);
			this.labelNameTip.TabIndex = 47;
			this.labelNameTip.Text = "注意：“二级分类”一旦保存后便不可修改。";
			// 
			// buttonCheckShortNameDup
			// 
			this.buttonCheckShortNameDup.BackColor = System.Drawing.SystemColors.Control;
			this.buttonCheckShortNameDup.ForeColor = System.Drawing.Color.Blue;
			this.buttonCheckShortNameDup.Location = new System.Drawing.Point(223, 127);
			this.buttonCheckShortNameDup.Name = "buttonCheckShortNameDup";
			this.buttonCheckShortNameDup.Size = new System.Drawing.Size(93, 23);
			this.buttonCheckShortNameDup.TabIndex = 5;
			this.buttonCheckShortNameDup.Text = "检查是否重复";
			this.buttonCheckShortNameDup.UseVisualStyleBackColor = false;
			this.buttonCheckShortNameDup.Click += new System.EventHandler(this.buttonCheckShortNameDup_Click);
			// 
			// textBoxIncomeName
			// 
			this.textBoxIncomeName.Location = new System.Drawing.Point(75, 129);
			this.textBoxIncomeName.Name = "textBoxIncomeName";
			this.textBoxIncomeName.Size = new System.Drawing.Size(142, 21);
			this.textBoxIncomeName.TabIndex = 4;
			this.textBoxIncomeName.TextChanged += new System.EventHandler(this.textBoxIncomeName_TextChanged);
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(8, 128);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(61, 23);
			this.label2.TabIndex = 3;
			this.label2.Text = "二级分类";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// label13
			// 
			this.label13.Location = new System.Drawing.Point(8, 24);
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size(61, 23);
			this.label13.TabIndex = 14;
			this.label13.Text = "说明";
			this.label13.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// buttonCancelQuit
			// 
			this.buttonCancelQuit.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancelQuit.Location = new System.Drawing.Point(371, 357);
			this.buttonCancelQuit.Name = "buttonCancelQuit";
			this.buttonCancelQuit.Size = new System.Drawing.Size(93, 23);
			this.buttonCancelQuit.TabIndex = 17;
			this.buttonCancelQuit.Text = "放弃并退出";
			this.buttonCancelQuit.Click += new System.EventHandler(this.buttonCancelQuit_Click);
			// 
			// buttonSaveQuit
			// 
			this.buttonSaveQuit.Location = new System.Drawing.Point(251, 357);
			this.buttonSaveQuit.Name = "buttonSaveQuit";
			this.buttonSaveQuit.Size = new System.Drawing.Size(93, 23);
			this.buttonSaveQuit.TabIndex = 15;
			this.buttonSaveQuit.Text = "保存并退出";
			this.buttonSaveQuit.Click += new System.EventHandler(this.buttonSaveQuit_Click);
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.richTextBoxMemo);
			this.groupBox2.Controls.Add(this.label13);
			this.groupBox2.Location = new System.Drawing.Point(10, 209);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(572, 133);
			this.groupBox2.TabIndex = 9;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "选填信息";
			// 
			// checkBoxEnable
			// 
			this.checkBoxEnable.AutoSize = true;
			this.checkBoxEnable.Location = new System.Drawing.Point(534, 11);
			this.checkBoxEnable.Name = "checkBoxEnable";
			this.checkBoxEnable.Size = new System.Drawing.Size(48, 16);
			this.checkBoxEnable.TabIndex = 1;
			this.checkBoxEnable.Text = "有效";
			this.checkBoxEnable.UseVisualStyleBackColor = true;
			this.checkBoxEnable.CheckedChanged += new System.EventHandler(this.checkBoxEnable_CheckedChanged);
			// 
			// FormInputIncomeCategory
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.buttonCancelQuit;
			this.ClientSize = new System.Drawing.Size(594, 390);
			this.Controls.Add(this.checkBoxEnable);
			this.Controls.Add(this.buttonSaveNew);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.buttonCancelQuit);
			this.Controls.Add(this.buttonSaveQuit);
			this.Controls.Add(this.groupBox2);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormInputIncomeCategory";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "新增收入分类信息";
			this.Activated += new System.EventHandler(this.FormInputIncomeCategory_Activated);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormInputIncomeCategory_FormClosing);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormInputIncomeCategory_KeyDown);
			this.Load += new System.EventHandler(this.FormInputIncomeCategory_Load);
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.groupBox2.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion		

		private void FormInputIncomeCategory_Load(object sender, System.EventArgs e)
		{
			// Lets the form see key presses before the focused control, which
			// FormInputIncomeCategory_KeyDown relies on.
			this.KeyPreview=true;			
			ClassLibraryCommon.ClassInterface.SetImeToHangul(this.Controls);
		}
		
		//激活程序
		private void FormInputIncomeCategory_Activated(object sender, System.EventArgs e)
		{
			// Activated fires each time the form regains focus, including after every MessageBox
			// it shows; this flag makes the data load run only on the first activation.
			if(FirstActive)
			{
				//激活后修改激活指示变量=false
				FirstActive=false;
				
				// Paints the form before the blocking load so the dialog is not left half-drawn
				// behind the wait message.
				this.Refresh();
				// The wait message is hidden separately in each mode branch, before focus is moved
				// to the first field.
				ClassLibraryCommon.ClassWaitMessage ClassWaitMessage=new ClassLibraryCommon.ClassWaitMessage("正在装载数据，请稍候......");
				ClassWaitMessage.Show();

				// Filling and selecting the combo fires
				// comboBoxSummaryCategory_SelectedIndexChanged, and GetIncomeInfo setting the text
				// boxes fires their TextChanged handlers. Both set DataModified and enable
				// buttons, so the resets at the end of this block are needed: without them an
				// untouched dialog would ask to save on close.
				LoadSummaryCategoryList("收入");
				//默认为一级分类选择列表框中的第一项
				if(comboBoxSummaryCategory.Items.Count>0)
					comboBoxSummaryCategory.SelectedIndex=0;

				//收入分类名称不为空，则是修改
				if(OperatingIncomeCategoryName!="")
				{					
					//修改标题
					this.Text="修改收入分类基本信息";				
					//装载基本信息
					GetIncomeInfo();					
					//收入分类名称不能修改
					textBoxIncomeName.Enabled=false;
					//一级不能修改
					comboBoxSummaryCategory.Enabled=false;
					//收入分类名称、一级分类提示字符颜色设置					
					labelNameTip.ForeColor= System.Drawing.SystemColors.InactiveCaption;					
					// Greys both tips in edit mode, matching the disabled name box and combo they
					// describe.
					labelSummaryCategoryTip.ForeColor= System.Drawing.SystemColors.InactiveCaption;					
					
					ClassWaitMessage.Hide();
					//输入焦点到“说明”文本框
					richTextBoxMemo.Focus();
				}
				else
				{
					//“有效”复选框可用
					checkBoxEnable.Enabled=true;
					//“有效”复选框默认选中
					checkBoxEnable.Checked=true;
					
					ClassWaitMessage.Hide();

					//输入焦点到“收入分类”文本框
					textBoxIncomeName.Focus();					
				}
				
				
				//开始时，无论是新增还是修改，数据均未被修改
				DataModified=false;

				//按钮控制
				//“保存并新增”按钮，无论是新增还是修改，设置为不可用
				buttonSaveNew.Enabled=false;
				//“保存并退出”按钮，无论是新增还是修改，设置为不可用
				buttonSaveQuit.Enabled=false;				
				//“检查是否重复”按钮，无论是新增还是修改，设置为不可用
				buttonCheckShortNameDup.Enabled=false;
			}
		}

		/// <summary>
		/// Refreshes the shared summary list in FormMain.Account first, then fills the combo with
		/// the entries for the given category; the caller passes "收入". On a failed refresh the
		/// combo is left unfilled and the store's error text is shown with an error code appended.
		/// </summary>
		private void LoadSummaryCategoryList(string Category)
		{
			string ErrorString="";
			if(FormMain.Account.LoadSummaryCategoryList(ref ErrorString))
			{				
				FormMain.Account.FillLoadSummaryCategoryComboBox(ref comboBoxSummaryCategory,Category);				
			}
			else
			{				
				ErrorString=ErrorString+"错误代码：0608181740。装载一级分类列表失败。\n";
				MessageBox.Show(this,ErrorString,"装载一级分类列表失败",MessageBoxButtons.OK,MessageBoxIcon.Information);
			}
		}

		//检查收入分类名称是否重复
		private void buttonCheckShortNameDup_Click(object sender, System.EventArgs e)
		{
			// Trimmed so surrounding spaces neither count toward the 20-character limit nor make a
			// name look different from an existing one.
			string ShortName=textBoxIncomeName.Text.Trim();
			
			//检查收入分类名称是否有效
			string ErrorMessage="";
			ClassLibraryCommon.ClassData.CheckStringLength(ShortName,20,"二级分类名称",ref ErrorMessage);
			
			// An empty ErrorMessage means the length check passed; an empty name passes it and is
			// rejected separately below.
			if(ErrorMessage=="")
			{
				//只有当收入分类名称不为空，检查其是否重复
				if(ShortName!="")
				{
					// The wait message is hidden in both outcomes before any MessageBox appears,
					// so it never covers the result dialog.
					ClassLibraryCommon.ClassWaitMessage CheckingWaitMessage=new ClassLibraryCommon.ClassWaitMessage("正在检查数据，请稍候......");					
					CheckingWaitMessage.Show();
					
					//判断输入的收入分类是否重复
					if(DuplicateShortName(ShortName))
					{
						CheckingWaitMessage.Hide();
						MessageBox.Show(this,"您输入的二级分类 “"+ShortName+"” 已经存在，请重新输入。","二级分类重复",System.Windows.Forms.MessageBoxButtons.OK,System.Windows.Forms.MessageBoxIcon.Information);
						
						textBoxIncomeName.Focus();					
					}
					else
					{
						CheckingWaitMessage.Hide();
						MessageBox.Show(this,"您输入的二级分类 “"+ShortName+"” 有效，您可以继续输入其它信息了。","二级分类有效",System.Windows.Forms.MessageBoxButtons.OK,System.Windows.Forms.MessageBoxIcon.Information);
						
						//输入焦点到说明输入框
						richTextBoxMemo.Focus();					
					}
				}
				else
				{
					MessageBox.Show(this,"二级分类不能为空，请您输入二级分类。","二级分类无效",MessageBoxButtons.OK);
					textBoxIncomeName.Focus();
				}
			}
			else
			{
				MessageBox.Show(this,ErrorMessage,"二级分类名称无效",System.Windows.Forms.MessageBoxButtons.OK,System.Windows.Forms.MessageBoxIcon.Information);
				textBoxIncomeName.SelectAll();
				textBoxIncomeName.Focus();
				// Selecting the text lets the user overwrite the too-long name at once.
				return;
			}
		}

		//判断输入的收入分类是否重复
		private bool DuplicateShortName(string IncomeName)
		{
			// Used both by the manual check button and by CheckData in add mode; the actual
			// comparison rules are those of IncomeNameExist.
			return FormMain.IncomeCategory.IncomeNameExist(IncomeName);
		}

		//检查回车是否按下,如果按下则向系统发送一个TAB健
		private void FormInputIncomeCategory_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// Enter moves to the next field like Tab, except in the memo box, where it inserts a
			// line break.
			if((e.KeyCode==Keys.Return)&&this.ActiveControl!=richTextBoxMemo)				
			{
				// Queues a Tab so focus advances in tab order. The Enter key itself is not marked
				// handled.
				SendKeys.Send("{TAB}");
			}		
		}
		
		//获得收入分类信息
		private void GetIncomeInfo()
		{
			bool Found=false;
			// Declared outside the loop so that after the break it still indexes the matching row;
			// when nothing matches it ends at RowCount and Found stays false.
			int i=0;
			for(i=0;i<FormMain.IncomeCategory.RowCount;i++)
			{
				// Both sides are upper-cased, so a stored "Salary" matches a requested "SALARY".
				if(FormMain.IncomeCategory.IncomeCategoryListDS.Tables[0].Rows[i]["收入分类"].ToString().ToUpper()==OperatingIncomeCategoryName.ToUpper())
				{
					Found=true;					
					break;
				}
			}
			
			// Status drives the layout in three ways. "固定" locks the status box, combo and memo
			// with the box checked. "有效" unlocks them. Any other value, such as "无效", leaves the
			// status box editable but locks the combo and memo.
			if(Found)
			{
				//二级分类
				textBoxIncomeName.Text=FormMain.IncomeCategory.IncomeCategoryListDS.Tables[0].Rows[i]["收入分类"].ToString();
				
				//状态
				string Status=FormMain.IncomeCategory.IncomeCategoryListDS.Tables[0].Rows[i]["状态"].ToString();
				
				//根据收入分类状态设置各控件属性
				//收入分类处于固定状态
				if(Status=="固定")
				{
					//将收入分类状态设置为“有效”并将其设置为不可用
					checkBoxEnable.Checked=true;
					checkBoxEnable.Enabled=false;
					
					//“一级分类”不能修改,设置为不可用
					comboBoxSummaryCategory.Enabled=false;
					
					//说明设置为不可用
					richTextBoxMemo.Enabled=false;					
				}
				else
				{
					//收入分类处于“有效”状态
					if(Status=="有效")
					{
						//将收入分类状态设置为“有效”
						checkBoxEnable.Checked=true;
						//将收入分类状态设置为可用
						checkBoxEnable.Enabled=true;
					
						//“一级分类”可用
						comboBoxSummaryCategory.Enabled=true;
				
						//说明设置为可用
						richTextBoxMemo.Enabled=true;					
					}
					else
					{
						//收入分类处于“无效”状态

						//将收入分类状态设置为无效
						checkBoxEnable.Checked=false;
						
						//将收入分类状态设置为可用
						checkBoxEnable.Enabled=true;
						
						//“一级分类”不能修改,设置为不可用
						comboBoxSummaryCategory.Enabled=false;
				
						//说明设置为不可用
						richTextBoxMemo.Enabled=false;					
					
						buttonSaveNew.Enabled=false;
						buttonSaveQuit.Enabled=false;
					}				
				}
				
				//会计核算类别
				string MemberClassName=FormMain.IncomeCategory.IncomeCategoryListDS.Tables[0].Rows[i]["核算类别"].ToString();						
				// Applies the row's 核算类别 value to the combo through ClassData.SetText, after the
				// status branch has set its Enabled state.
				ClassLibraryCommon.ClassData.SetText(ref comboBoxSummaryCategory,MemberClassName);					
				
				//说明
				richTextBoxMemo.Text=FormMain.IncomeCategory.IncomeCategoryListDS.Tables[0].Rows[i]["说明"].ToString();			
			}
			else
			{
				// With no match, the controls keep their defaults and the dialog stays open in
				// edit mode with the name box disabled.
				MessageBox.Show(this,"装载二级分类信息失败，请向管理员报告此错误。","装载二级分类信息失败",MessageBoxButtons.OK,MessageBoxIcon.Information);
			}		
		}
		
		//窗口正在关闭
		private void FormInputIncomeCategory_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
		{
			//判断数据是否已被修改
			if(DataModified)
			{
				string ErrorMessage="";
				switch(MessageBox.Show(this,"数据尚未保存，是否保存对数据的修改？","确认",MessageBoxButtons.YesNoCancel,MessageBoxIcon.Question))
				{
					// Yes runs the same CheckData and SaveIncomeBaseInfo path as the save buttons.
					// A validation failure or a failed save sets e.Cancel, so the dialog stays
					// open for correction instead of losing the input.
					case DialogResult.Yes:
					   //检查数据是否有效
					   ErrorMessage=CheckData();
					   if(ErrorMessage=="")
					   {
						   //等待对话框
						   ClassLibraryCommon.ClassWaitMessage ClassWaitMessage=new ClassLibraryCommon.ClassWaitMessage("正在保存数据，请稍候......");
						   //不能保存数据
						   if(!SaveIncomeBaseInfo(ref ErrorMessage))
						   {
							   ErrorMessage=ErrorMessage+"错误代码：0503140134。保存二级分类信息失败。\n";
							   MessageBox.Show(this,ErrorMessage,"保存二级分类信息失败",MessageBoxButtons.OK,MessageBoxIcon.Information);

							   //不关闭窗口
							   e.Cancel=true;
						   }					   
						   ClassWaitMessage.Hide();					   
					   }
					   else
					   {
						   MessageBox.Show(this,ErrorMessage,"提示",System.Windows.Forms.MessageBoxButtons.OK,System.Windows.Forms.MessageBoxIcon.Information);
						   //不结束关闭窗口
						   e.Cancel=true;
					   }
					   break;
				    
					case DialogResult.No:
						//直接关闭窗口
						break;
				   
					case DialogResult.Cancel:
						//不关闭窗口
						e.Cancel=true;
						break;
				}			
			}			
		}

		//保存数据
		private bool SaveIncomeBaseInfo(ref string ErrorMessage)
		{
			// The mode comes from OperatingIncomeCategoryName alone. After "保存并新增" in add mode it
			// stays empty, so each further save inserts a new row.
			bool CanSave=false;

			//如果OperatingIncomeCategoryName为空则插入
			if(OperatingIncomeCategoryName=="")
			{
				//插入收入分类信息
				if(InsertIncomeInfo(ref ErrorMessage))
				{
					CanSave=true;
				}
			}
			else
			{
				if(UpdateIncomeInfo(ref ErrorMessage))
				{
					CanSave=true;
				}
			}
			// A successful save clears DataModified, so the Close in buttonSaveQuit_Click does not
			// prompt again; a failed save leaves it set, so closing still asks.
			DataModified=!CanSave;
			return(CanSave);
		}

		//检查输入的内容是否符合要求
		private string CheckData()
		{
			// Problems are appended one line each under the header. For example, in add mode with
			// a blank name and the combo still on "- 请选择 -", the result is the header plus the two
			// "不能为空" lines. Focus ends on the combo, because its Focus call runs last.
			string ErrorMessageMiddle="";
			string ErrorMessageTotal="请检查以下项目：\n";

			//收入名称
			string IncomeName=textBoxIncomeName.Text.Trim();
			//只有在新增时才检查收入名称
			if(OperatingIncomeCategoryName=="")
			{
				//收入名称字符长度是否和符合要求
				if(IncomeName!="")
				{
					// Only reached for a non-blank name; a duplicate is checked only once the
					// length passes, so one name yields at most one message.
					ClassLibraryCommon.ClassData.CheckStringLength(IncomeName,20,"二级分类",ref ErrorMessageMiddle);
					if(ErrorMessageMiddle=="")
					{
						//收入名称是否重复
						if(DuplicateShortName(IncomeName))
						{
							ErrorMessageTotal=ErrorMessageTotal+"二级分类 “"+IncomeName+"” 已经存在。"+"\n";
						}
					}
					else
					{
						ErrorMessageTotal=ErrorMessageTotal+ErrorMessageMiddle;
					}	
				}
				else
				{
					ErrorMessageTotal=ErrorMessageTotal+"“二级分类”不能为空。"+"\n";
					textBoxIncomeName.SelectAll();
					textBoxIncomeName.Focus();
				}
			}
			
			//一级分类
			if(comboBoxSummaryCategory.Text.Trim()=="- 请选择 -")
			{
				// The placeholder text "- 请选择 -" counts as no selection.
				ErrorMessageTotal=ErrorMessageTotal+"“一级分类”不能为空。"+"\n";
				comboBoxSummaryCategory.Focus();				
			}				

			//说明是否符合要求
			ErrorMessageMiddle="";
			// The memo is checked against 250 characters untrimmed, while the name is trimmed and
			// limited to 20.
			ClassLibraryCommon.ClassData.CheckStringLength(richTextBoxMemo.Text,250,"说明",ref ErrorMessageMiddle);
			// ErrorMessageMiddle was reset just before, so a leftover name message is not appended
			// a second time here.
			if(ErrorMessageMiddle!="")
			{
				ErrorMessageTotal=ErrorMessageTotal+ErrorMessageMiddle;				
			}	
		
			// Nothing was appended to the header, so an empty string is returned, which callers
			// take to mean the input is valid.
			if(ErrorMessageTotal=="请检查以下项目：\n")
			{
				ErrorMessageTotal="";
			}
			
			return(ErrorMessageTotal);
		}		
	
		//插入收入分类基本信息
		private bool InsertIncomeInfo(ref string ErrorMessage)
		{
			bool CanSave=false;
			
			//二级分类
			string IncomeName=textBoxIncomeName.Text.Trim();
			
			//处理状态
			string IncomeStatus="无效";
			// Only "有效" or "无效" is written, depending on the check box.
			if(checkBoxEnable.Checked)
			{
				IncomeStatus="有效";
			}
			
			//一级分类			
			string StatementCategoryName=comboBoxSummaryCategory.Text;	
				
			//收入分类说明
			string IncomeCategoryMemo=richTextBoxMemo.Text;
			
			//增加收入分类基本信息
			if(FormMain.IncomeCategory.Add(IncomeName,StatementCategoryName,IncomeStatus,IncomeCategoryMemo,ref ErrorMessage))
			{
				//添加DataSet
				ParentWindow.AddDS(IncomeName);				
				
				//重新定位
				ParentWindow.SelectRow(IncomeName);				

				// The parent list is touched only after the store Add succeeds. AddDS runs before
				// SelectRow so the new row exists when it is selected.
				CanSave=true;
			}
			return(CanSave);
		}
		
		//修改收入分类基本信息
		private bool UpdateIncomeInfo(ref string ErrorMessage)
		{
			// The name box is disabled in edit mode, so this name still equals the row being
			// edited, which is why it is passed as both of UpdateDS's first two arguments.
			bool CanSave=false;

			//收入分类名称
			string IncomeName=textBoxIncomeName.Text.Trim();

			//处理状态是否有效					
			string IncomeStatus="无效";
			if(checkBoxEnable.Checked)
			{
				IncomeStatus="有效";
			}	
			
			//一级分类
			string StatementCategoryName=comboBoxSummaryCategory.Text;	
				
			//收入分类说明
			string IncomeMemo=richTextBoxMemo.Text;

			//修改收入分类基本信息
			if(FormMain.IncomeCategory.Update(IncomeName,StatementCategoryName,IncomeStatus,IncomeMemo,ref ErrorMessage))
			{
				//修改DataSet
				ParentWindow.UpdateDS(IncomeName,IncomeName,StatementCategoryName,IncomeStatus,IncomeMemo);				
				
				//重新定位
				ParentWindow.SelectRow(IncomeName);				

				CanSave=true;
			}
			
			return(CanSave);			
		}
		
		//按下“保存并新增”按钮
		private void buttonSaveNew_Click(object sender, System.EventArgs e)
		{
			//检查输入数据的完整性和有效性
			string ErrorMessage=CheckData();
			if(ErrorMessage=="")
			{			
 				//等待窗口 
				ClassLibraryCommon.ClassWaitMessage ClassWaitMessage=new ClassLibraryCommon.ClassWaitMessage("正在保存数据，请稍候......");
				ClassWaitMessage.Show();
				
				//保存数据
				if(SaveIncomeBaseInfo(ref ErrorMessage))
				{
					//隐藏等待窗口
					ClassWaitMessage.Hide();
					
					//清空原有数据
					ClearInfo();
				
					// ClearInfo's text changes fire the TextChanged handlers, which re-enable
					// buttons and set DataModified, so these lines and the reset below must run
					// after it. The combo selection and status box are not cleared and carry over
					// to the next entry.
					buttonCheckShortNameDup.Enabled=false;					
					buttonSaveNew.Enabled=false;					
					buttonSaveQuit.Enabled=false;
					//输入焦点到“收入分类”文本框
					textBoxIncomeName.Focus();

					//修改指示性数据“DataModified”
					DataModified=false;
				}
				else
				{
					//隐藏等待窗口
					ClassWaitMessage.Hide();
					
					// The store's message comes first; the code identifies which save path failed.
					ErrorMessage=ErrorMessage+"错误代码：0503111844。保存二级分类基本信息失败。\n";
					MessageBox.Show(this,ErrorMessage,"保存二级分类基本信息失败",MessageBoxButtons.OK,MessageBoxIcon.Information);
				}				
			}
			else
			{
				MessageBox.Show(this,ErrorMessage,"提示",System.Windows.Forms.MessageBoxButtons.OK,System.Windows.Forms.MessageBoxIcon.Information);
			}
		}

		//清空信息
		private void ClearInfo()
		{
			//收入分类名称
			textBoxIncomeName.Text="";
			//说明
			richTextBoxMemo.Text="";
		}
				
		//按下“保存并退出”按钮
		private void buttonSaveQuit_Click(object sender, System.EventArgs e)
		{
			//检查输入数据的完整性和有效性
			string ErrorMessage=CheckData();
			if(ErrorMessage=="")
			{
 				//等待窗口 
				ClassLibraryCommon.ClassWaitMessage ClassWaitMessage=new ClassLibraryCommon.ClassWaitMessage("正在保存数据，请稍候......");
				// On success, Close raises FormClosing with DataModified already false, so no save
				// prompt appears.
				ClassWaitMessage.Show();
				
				//保存数据
				if(SaveIncomeBaseInfo(ref ErrorMessage))
				{
					//隐藏等待窗口
					ClassWaitMessage.Hide();
					
					//退出程序
					this.Close();
				}
				else
				{
					//隐藏等待窗口
					ClassWaitMessage.Hide();
					
					ErrorMessage=ErrorMessage+"错误代码：0505211558。保存二级分类基本信息失败。\n";
					MessageBox.Show(this,ErrorMessage,"保存二级分类基本信息失败",MessageBoxButtons.OK,MessageBoxIcon.Information);
				}
			}
			else
			{
				MessageBox.Show(this,ErrorMessage,"提示",System.Windows.Forms.MessageBoxButtons.OK,System.Windows.Forms.MessageBoxIcon.Information);
			}
		}

		//按下“取消”按钮
		private void buttonCancelQuit_Click(object sender, System.EventArgs e)
		{			
			//关闭窗口
			this.Close();					
		}

		//收入分类被修改
		private void textBoxIncomeName_TextChanged(object sender, System.EventArgs e)
		{
			// Any change, even one back to the original text, marks the form modified and enables
			// "保存并退出".
			DataModified=true;
			
			//“保存并退出”按钮设置为可用
			buttonSaveQuit.Enabled=true;
			
			//只有当输入名称不是修改的名称时
			if(textBoxIncomeName.Text.Trim().ToUpper()!=OperatingIncomeCategoryName.ToUpper())
			{
				// In add mode OperatingIncomeCategoryName is empty, so any non-blank name enables
				// the check and "保存并新增"; a name of only spaces does not.
				buttonCheckShortNameDup.Enabled=true;				
				
				//“保存并新增”按钮设置为可用
				buttonSaveNew.Enabled=true;
			}
			else
			{
				// "保存并新增" is left in whatever state it already had.
				buttonCheckShortNameDup.Enabled=false;
			}
		}

		//说明被修改
		private void richTextBoxMemo_TextChanged(object sender, System.EventArgs e)
		{
			// In edit mode the disabled name still equals the edited name ignoring case, so memo
			// edits enable only "保存并退出", never "保存并新增". In add mode, a memo edit with a blank name
			// also leaves "保存并新增" off.
			DataModified=true;
			
			//“保存并退出”按钮设置为可用
			buttonSaveQuit.Enabled=true;
	
			//只有当输入名称不是修改的名称时，“保存并新增”按钮设置为可用
			if(textBoxIncomeName.Text.Trim().ToUpper()!=OperatingIncomeCategoryName.ToUpper())
			{
				//“保存并新增”按钮设置为可用
				buttonSaveNew.Enabled=true;
			}
		}

		//一级分类发生变化
		private void comboBoxSummaryCategory_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Runs before the modified flag is set, so the tip also updates for the programmatic
			// selection made during the first activation.
			ShowSummaryCategoryTip();
			
			DataModified=true;
			
			//“保存并退出”按钮设置为可用
			buttonSaveQuit.Enabled=true;

			//只有当输入名称不是修改的名称时，“保存并新增”按钮设置为可用
			if(textBoxIncomeName.Text.Trim().ToUpper()!=OperatingIncomeCategoryName.ToUpper())
			{
				//“保存并新增”按钮设置为可用
				buttonSaveNew.Enabled=true;
			}		
		}

		private void ShowSummaryCategoryTip()
		{
			// Matches the combo text against the "核算类别" column; when no row matches, the tip keeps
			// its previous text.
			for(int i=0;i<FormMain.Account.SummaryCategoryListRowCount;i++)
			{
				// This is an exact, case-sensitive match against the list's 核算类别 column; the
				// placeholder entry matches no row.
				if(comboBoxSummaryCategory.Text==FormMain.Account.SummaryCategoryListDS.Tables[0].Rows[i]["核算类别"].ToString())
				{
					labelSummaryCategoryTip.Text=FormMain.Account.SummaryCategoryListDS.Tables[0].Rows[i]["说明"].ToString();
					break;
				}
			}
		}

		/// <summary>
		/// Unchecking locks the memo as GetIncomeInfo does for an invalid row; rechecking unlocks
		/// it.
		/// </summary>
		private void checkBoxEnable_CheckedChanged(object sender, System.EventArgs e)
		{
			
			//处理状态为有效
			if(checkBoxEnable.Checked)
			{	
				//说明可用
				richTextBoxMemo.Enabled=true;
			}
			else
			{
				//说明不可用
				richTextBoxMemo.Enabled=false;
			}
			
			// Toggling the box counts as a change even when it ends in its original state.
			DataModified=true;
			
			//“保存并退出”按钮设置为可用
			buttonSaveQuit.Enabled=true;

			//只有当输入名称不是修改的名称时，“保存并新增”按钮设置为可用
			if(textBoxIncomeName.Text.Trim().ToUpper()!=OperatingIncomeCategoryName.ToUpper())
			{
				//“保存并新增”按钮设置为可用
				buttonSaveNew.Enabled=true;
			}		
		}		
	}
}
