/*
 * Takes opening stock for merchandise in one warehouse, one item at a time, working with the
 * parent FormInputInitStorageBalance2 that owns the detail data. Typed text is resolved by Decode,
 * or an item comes from the tree chooser; either sets currentMerchandiseID and marks
 * merchandiseNameState "有效". SetBalanceAndFoucs then selects the item in the parent, offers to
 * clear an earlier initialization, loads the book balance and moves the cursor to the price box.
 * Enter in the price box moves to the amount box, and Enter there or OK saves through the parent.
 * The checked radio button then decides whether to close, load the parent's next item or clear the
 * form for a new choice.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using System.Data.SqlClient;

using ClassLibraryCommon;

namespace WindowsApplicationMain.MerchandiseStorage
{
	/// <summary>
	/// FormInputInitAmount2 的摘要说明。
	/// </summary>
	public class FormInputInitAmount2 : System.Windows.Forms.Form
	{
		#region 变量定义
		//父窗口
		FormInputInitStorageBalance2 parentWindow;

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.RadioButton radioButtonNextMerchandise;
		private System.Windows.Forms.RadioButton radioButtonSelectMerchandise;
		private System.Windows.Forms.RadioButton radioButtonClose;
		private System.Windows.Forms.Label labelWarehouseName;
		private System.Windows.Forms.Button buttonQuit;
		private System.Windows.Forms.Button buttonOK;
		private System.Windows.Forms.RichTextBox richTextBoxLog;
		private System.Windows.Forms.TextBox textBoxAmount;
		private System.Windows.Forms.Label labelAmount;
		private System.Windows.Forms.TextBox textBoxStorageBalance;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.TextBox textBoxMerchandiseName;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Button buttonSelectMerchandise;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox textBoxPrcie;
		private System.Windows.Forms.Label label1;

		/// <summary>
		/// 第一次激活：
		/// </summary>
		private bool firstActived = true;

		/// <summary>
		/// 保存当前选择的商品代码：
		/// </summary>
		private string currentMerchandiseID = "";
		/// <summary>
		/// 保存当前选择的仓库名称：
		/// </summary>
		private string currentWarehouseName = "";
		/// <summary>
		/// 保存当前选择的商品单位：
		/// </summary>
		private string currentUnitName = "";
		/// <summary>
		/// 保存商品名称状态：空，无效，有效
		/// </summary>
		private string merchandiseNameState = "空";

		/// <summary>
		/// 保存上次选择的商品分类：
		/// </summary>
		private string DefaultCategory = "";
		#endregion

		/// <summary>
		/// merchandiseID may be empty, in which case Activated switches to select mode.
		/// currentUnitName is assigned only here, so every save made from this dialog passes this
		/// unit to the parent.
		/// </summary>
		public FormInputInitAmount2(FormInputInitStorageBalance2 parentWindowHandle,
			string warehouseName, string merchandiseID, string unitName)
		{
			//
			// Windows 窗体设计器支持所必需的
			//
			InitializeComponent();

			parentWindow = parentWindowHandle;
			
			currentMerchandiseID = merchandiseID;
			currentWarehouseName = warehouseName;
			currentUnitName = unitName;
		}

		#region 窗体装载
		private void FormInputInitAmount2_Load(object sender, System.EventArgs e)
		{
			// Lets the form see key presses before the focused control does.
			KeyPreview = true;
			//显示仓库名称：
			labelWarehouseName.Text = currentWarehouseName;
		}
		#endregion

		#region 窗体被激活时第一次做的事情
		private void FormInputInitAmount2_Activated(object sender, System.EventArgs e)
		{
			// Activated also fires each time the form regains focus, for example after a message
			// box or the chooser dialog closes, so this flag limits the setup to the first
			// activation.
			if (firstActived)
			{
				// Cleared before the work below, because message boxes raised by
				// SetBalanceAndFoucs reactivate the form and would otherwise rerun this block.
				firstActived = false;

				this.Refresh();
				//设置输入模式为输入列表中的下一商品：
				radioButtonNextMerchandise.Checked = true;
				// Assigning the name text fires TextChanged, which sets the state to "无效".
				// SetBalanceAndFoucs therefore decodes the shown name again and takes
				// currentMerchandiseID from the decoded row.
				if (currentMerchandiseID != "")
				{
					//设置默认的商品名称或编码：
					string merchandiseName = FormMain.MerchandiseInfo.GetMerchandiseShowName(currentMerchandiseID);
					textBoxMerchandiseName.Text = merchandiseName;
					//设置意光标位置：
					SetBalanceAndFoucs();
				}
				else
				{
					// Checking this button unchecks the other two, and its CheckedChanged handler
					// rewrites the hint text.
					radioButtonSelectMerchandise.Checked = true;
					textBoxMerchandiseName.Focus();
				}
			}
		}
		#endregion

		#region 将光标移动到价格窗口中
		/// <summary>
		/// Every failure path returns focus to the name box, and only full success moves it to the
		/// price box. The name is decoded only when its state is not "有效".
		/// </summary>
		private void SetBalanceAndFoucs()
		{
			bool isValid = true;
			string tempErrorMessage = "";
			if (merchandiseNameState != "有效")
			{
				this.Refresh();
				string mName = textBoxMerchandiseName.Text.Trim();
				if (mName != "")
				{
					// Allows at most 200 characters. On failure the call fills tempErrorMessage,
					// which is then shown to the user.
					if (ClassLibraryCommon.ClassData.CheckStringLength(mName, 200, "商品名称或编码", ref tempErrorMessage))
					{
						//译码：
						if (!this.Decode())
						{
							isValid = false;
						}
					}
					else
					{
						isValid = false;
						MessageBox.Show(this, tempErrorMessage, "商品名称或编码无效", MessageBoxButtons.OK, MessageBoxIcon.Information);
						textBoxMerchandiseName.SelectAll();
						textBoxMerchandiseName.Focus();
					}
				}
				else
				{
					isValid = false;
					MessageBox.Show(this, "“商品”不能为空，请输入商品名称或编码。", "商品名称或编码无效", MessageBoxButtons.OK, MessageBoxIcon.Information);
					textBoxMerchandiseName.SelectAll();
					textBoxMerchandiseName.Focus();
				}
			}

			if (isValid)
			{
				//为父窗口选择商品，以保证父窗口中的存放商品实际库存明细的ＤataＴable的currentrow与本窗口中选择的商品一致：
				parentWindow.SelectMerchandise(currentMerchandiseID);

				// Answering Yes asks the parent to delete the earlier result, and a failed delete
				// stops here. Answering No closes this dialog.
				if (parentWindow.MerchandiseChecked(currentMerchandiseID))
				{
					if (MessageBox.Show(this, "该商品已经初始化过了，如果您想要重新初始化此商品，系统将清除以前的初始化结果。\n\n您是否要清除以前的初始化结果？", "该商品已经初始化", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
					{
						this.Refresh();
						if (!parentWindow.DeleteInitMerchandise(currentMerchandiseID, ref tempErrorMessage))
						{
							MessageBox.Show(this, tempErrorMessage, "清除初始化结果失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
							textBoxMerchandiseName.SelectAll();
							textBoxMerchandiseName.Focus();
							isValid = false;
						}
					}
					else
					{
						this.Close();
					}
				}
			
				if (isValid)
				{

					// The cursor is saved and restored around the storage query so the wait cursor
					// does not remain after it.
					System.Windows.Forms.Cursor tempcur = Cursor;
					Cursor = Cursors.WaitCursor;
					decimal balanceOnAccount = GetBalance(currentWarehouseName, currentMerchandiseID, ref tempErrorMessage);
					Cursor = tempcur;
					// GetBalance clears the message first, so an empty message is the only success
					// signal.
					if (tempErrorMessage == "")
					{
						// For example, 12.500000 is shown as "12.5" and 3 as "3". SaveInitDetail
						// later parses this text back as the book balance.
						textBoxStorageBalance.Text = balanceOnAccount.ToString("0.######");
						textBoxPrcie.SelectAll();
						textBoxPrcie.Focus();
						textBoxAmount.Text = "";
					}
					else
					{
						MessageBox.Show(this, tempErrorMessage, "获得账面数量失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
						textBoxMerchandiseName.SelectAll();
						textBoxMerchandiseName.Focus();
					}
				}
			}
		}
		#endregion

		#region 译码
		/// <summary>
		/// Returns true only when the list loads and the trimmed text matches a row. The match
		/// supplies the ID, the canonical display name and the reference purchase price.
		/// </summary>
		private bool Decode()
		{
			bool isValid = false;
			string tempErrorMessage = "";
			string mName = textBoxMerchandiseName.Text.Trim();
			//装载商品基本信息列表：
			if (FormMain.MerchandiseInfo.MerchandiseListLoad("是", ref tempErrorMessage))
			{
				DataRow merchandiseListDR = FormMain.MerchandiseInfo.MerchandiseListDS.Tables[0].NewRow();
				this.Refresh();
				merchandiseListDR = FormMain.MerchandiseInfo.MerchandiseListDecode(mName, false);
				this.Refresh();
				//如果存在相应的记录：
				if (merchandiseListDR != null)
				{
					currentMerchandiseID = merchandiseListDR["商品内码"].ToString();
					// Setting Text fires TextChanged, which marks the state "无效", so the state
					// must be set to "有效" after this line, as the next line does.
					textBoxMerchandiseName.Text = FormMain.MerchandiseInfo.GetMerchandiseShowName(currentMerchandiseID);
					merchandiseNameState = "有效";
					decimal price;
					price = decimal.Parse(merchandiseListDR["参考进价"].ToString());
					// Shows at least two and at most six decimals, for example 5 as "5.00" and
					// 1.234567 as "1.234567".
					textBoxPrcie.Text = price.ToString("0.00####");
					isValid = true;
				}
				else
				{
					MessageBox.Show(this, "无此商品，请核对后重新输入。", "商品名称或编码无效", MessageBoxButtons.OK, MessageBoxIcon.Information);
					textBoxMerchandiseName.SelectAll();
					textBoxMerchandiseName.Focus();
				}
			}
			else
			{
				MessageBox.Show(this, tempErrorMessage, "装载商品基本信息列表失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
				textBoxMerchandiseName.SelectAll();
				textBoxMerchandiseName.Focus();
			}
			return isValid;
		}
		#endregion

		#region 每一个控件的 KeyPress 事件
		//商品名称或编码：
		private void textBoxMerchandiseName_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			// Key code 13 is Enter. Marking it handled keeps the multiline box from inserting a
			// line break.
			if (e.KeyChar == 13)
			{
				e.Handled = true;
				//光标移动到价格窗口：
				SetBalanceAndFoucs();
			}
		}
		#endregion

		#region 获得账面库存
		/// <summary>
		/// The query runs as of DateTime.Now and writes into amount and totalPrice. This method
		/// returns the totalPrice output.
		/// </summary>
		private decimal GetBalance(string warehouseName, string merchandiseID, ref string errorMessage)
		{
			decimal totalPrice = 0;
			decimal amount = 0;
			errorMessage = "";
			FormMain.MerchandiseStorage.GetOneMerchandiseStorageBalance(warehouseName, merchandiseID, DateTime.Now,
				ref amount, ref totalPrice, ref errorMessage);
			return totalPrice;
		}
		#endregion

		#region textBox 的 KeyPress 事件
		private void textBoxMerchandiseName_TextChanged(object sender, System.EventArgs e)
		{
			// Any change, including text set by code, marks the name "无效", so the next
			// SetBalanceAndFoucs decodes it again.
			merchandiseNameState = "无效";
		}

		private void textBoxAmount_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			//按回车键保存：
			if (e.KeyChar == 13)
			{
				e.Handled = true;
				// Reuses the OK handler, so Enter here and the OK button save in the same way.
				buttonOK_Click(sender, e);
			}
		}
		#endregion

		#region 按 RadioButton 的 Change：

		//包括两个按钮。提醒当前正确的输入方法：
		private void radioButtonNextMerchandise_CheckedChanged(object sender, System.EventArgs e)
		{
			// CheckedChanged fires on both checking and unchecking, so only the newly checked
			// button writes its hint.
			if (radioButtonNextMerchandise.Checked)
			{
				richTextBoxLog.Text
					= "当前输入模式为：\n您在“实际库存”输入框中输入实际库存数量之后，"
					+ "按回车键，系统立即用您输入的实际库存数量计算初始化数量并更新商品"
					+ "库存明细账。同时自动装载该商品分类的商品列表中的下一种商品，"
					+ "您可以继续输入下一种商品的实际库存数量。";
			}
		}

		private void radioButtonSelectMerchandise_CheckedChanged(object sender, System.EventArgs e)
		{
			if (radioButtonSelectMerchandise.Checked)
			{
				richTextBoxLog.Text
					= "当前输入模式为：\n您在“实际库存”输入框中输入实际库存数量之后，"
					+ "按回车键，系统立即用您输入的实际库存数量计算初始化数量并更新"
					+ "商品库存明细账。然后光标返回商品输入框，"
					+ "等待您输入下一种需要初始化的商品。";
			}
		}

		private void radioButtonClose_CheckedChanged(object sender, System.EventArgs e)
		{
			if (radioButtonClose.Checked)
			{
				richTextBoxLog.Text
					= "当前输入模式为：\n您在“实际库存”输入框中输入实际库存数量之后，"
					+ "按回车键，系统立即用您输入的实际库存数量计算初始化数量并更新"
					+ "商品库存明细账，然后关闭本窗口。";
			}
		}
		#endregion

		#region 确定按钮的单击事件
		/// <summary>
		/// The follow-up step runs only after a successful save, and a failed save shows the
		/// collected message.
		/// </summary>
		private void buttonOK_Click(object sender, System.EventArgs e)
		{
			string tempErrorMessage = "";
			//保存初始化数据：
			if (SaveInitDetail(ref tempErrorMessage))
			{
				//根据当前输入方式判断：
				if (radioButtonClose.Checked)
				{
					//退出当前窗口：
					this.Close();
				}
				else
				{
					if (radioButtonNextMerchandise.Checked)
					{
						//链接下一个商品，如果没有了则退出：
						currentMerchandiseID = parentWindow.GetNextMerchandise();
						if (currentMerchandiseID != "")
						{
							// Setting the name fires TextChanged, so SetBalanceAndFoucs decodes it
							// before loading the balance.
							string merchandiseName = FormMain.MerchandiseInfo.GetMerchandiseShowName(currentMerchandiseID); 
							//设置默认的商品名称或编码：
							textBoxMerchandiseName.Text = merchandiseName;
							//设置光标位置：
							SetBalanceAndFoucs();
						}
						else
						{
							this.Close();
						}
					}
					else
					{
						//清除库存单价：
						this.textBoxPrcie.Text = "";
						//清除数量：
						this.textBoxAmount.Text = "";
						//清除账面库存：
						this.textBoxStorageBalance.Text = "";
						//清除商品名称：
						this.textBoxMerchandiseName.Text = "";
						//设置光标位置：
						this.textBoxMerchandiseName.Focus();
						// Set after the text is cleared, because clearing the text fires
						// TextChanged and would otherwise leave the state at "无效".
						merchandiseNameState = "空";

					}
				}
			}
			else
			{
				MessageBox.Show(this, tempErrorMessage, "保存初始化信息失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
		}

		//保存数据到：
		private bool SaveInitDetail(ref string errorMessage)
		{
			// The price is checked before the amount, and only the first invalid field gets focus.
			// Messages are appended to errorMessage, not replacing it.
			bool isSaved = false;
			string strPrice = textBoxPrcie.Text.Trim();
			if (ClassLibraryCommon.ClassData.IsValidNumber(strPrice))
			{
				//得到价格：
				decimal price = Decimal.Parse(strPrice);
				//得到实际库存数量：
				string strAmount = textBoxAmount.Text.Trim();
				//有效（小数点后不超过六位，总计14位）：
				if (ClassLibraryCommon.ClassData.IsValidNumber(strAmount))
				{
					decimal actualAmount = Decimal.Parse(strAmount);
					// This relies on SetBalanceAndFoucs having filled the read-only balance box
					// with a number for the current item.
					decimal balanceOnAccount = Decimal.Parse(textBoxStorageBalance.Text.Trim());
					string merchandiseName = FormMain.MerchandiseInfo.GetMerchandiseShowName(currentMerchandiseID);
					if (parentWindow.SaveInitDetail(currentMerchandiseID,
						merchandiseName, currentUnitName, 
						price, balanceOnAccount, actualAmount, ref errorMessage))
					{
						// The log box is overwritten with a summary of the save.
						richTextBoxLog.Text = CreateTipMessage(currentMerchandiseID, currentUnitName,
							price, balanceOnAccount, actualAmount);
						isSaved = true;
					}
				}
				//无效：
				else
				{
					errorMessage = errorMessage + "“实际库存”必须为不大于14位的数字"
						+ "（不含正负号和小数点，小数点后最多支持6位）。\n";
					textBoxAmount.SelectAll();
					textBoxAmount.Focus();
				}
			}
			//无效：
			else
			{
				errorMessage = errorMessage + "“库存单价”必须为不大于14位的数字"
					+ "（不含正负号和小数点，小数点后最多支持6位）。\n";
				textBoxPrcie.SelectAll();
				textBoxPrcie.Focus();
			}

			return isSaved;
		}

		//用于产生在日志文本位中显示的提醒文本信息：
		private string CreateTipMessage(string merchandiseID, string currentUnitName,
			decimal price, decimal balanceOnAccount, decimal currentAmount)
		{
			string returnValue = "上一商品初始化信息：\n\n";
			string merchandiseName = FormMain.MerchandiseInfo.GetMerchandiseShowName(merchandiseID);
			// The initialization amount is actual minus book, for example book 10 and actual 12.5
			// give 2.5, and book 8 and actual 5 give -3.
			decimal amount = currentAmount - balanceOnAccount;
			returnValue += "商品：" + merchandiseName + "\n";
			returnValue += "当前账面数量：" + balanceOnAccount.ToString("0.######") + "\n";
			returnValue += "当前实际数量：" + currentAmount.ToString("0.######") + "\n";
			returnValue += "初始化数量  ：" + amount.ToString("0.######") + "\n";
			returnValue += "初始化库存单价：" + price.ToString("0.00####") + "\n";
			return returnValue;
		}
		#endregion

		#region 单击选择商品按钮：
		/// <summary>
		/// The chooser returns an empty ID when nothing is picked, and the earlier ID is then
		/// restored.
		/// </summary>
		private void buttonSelectMerchandise_Click(object sender, System.EventArgs e)
		{
			string tempErrorMessage = "";
			//保存当前商品代码，以便在选择商品失败的情况下使用：
			string ChoosenMerchandiseID = currentMerchandiseID;
			currentMerchandiseID = ChooseMerchandiseInTree(DefaultCategory, ref tempErrorMessage);
			if (tempErrorMessage == "")
			{
				if (currentMerchandiseID != "")
				{
					textBoxMerchandiseName.Text = FormMain.MerchandiseInfo.GetMerchandiseShowName(currentMerchandiseID);
					// Set after the Text assignment, because TextChanged marks the state "无效".
					merchandiseNameState = "有效";
                    
					//得到商品所属的分类，以便在下一次选择商品的时候默认选择该分类：
					DefaultCategory = FormMain.MerchandiseInfo.GetMerchandiseCategoryCode(currentMerchandiseID);
					decimal refPrice = FormMain.MerchandiseInfo.GetRefCost(currentMerchandiseID);
					// The price box gets the reference cost from GetRefCost.
					textBoxPrcie.Text = refPrice.ToString("0.00####") ;
					
					//光标切换到价格窗口：
					SetBalanceAndFoucs();
				}
				else
				{
					//否则恢复原来的商品代码：
					currentMerchandiseID = ChoosenMerchandiseID;
					textBoxMerchandiseName.SelectAll();
					textBoxMerchandiseName.Focus();
				}
			}
			else
			{
				MessageBox.Show(this, tempErrorMessage, "选择商品失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
		}

		/// <summary>
		/// 通过商品选择树选择商品，并返回商品代码。
		/// </summary>
		private string ChooseMerchandiseInTree(string DefaultCategoryName, ref string ErrorMessage)
		{
			// Stays empty when the list fails to load or nothing is chosen.
			string choosedMerchandiseID = "";
			if (FormMain.MerchandiseInfo.MerchandiseListLoad("是", ref ErrorMessage))
			{
				// The chooser receives the parent's initDetailDS and two colours, which are likely
				// used to tell initialized items apart.
				FormChooseMerchandiseInTree form3 = new FormChooseMerchandiseInTree(DefaultCategoryName,
					parentWindow.initDetailDS, parentWindow.inittedColor, parentWindow.uninittedColor);
				form3.ShowDialog(this);

				// The modal chooser reports its pick through the static
				// FormMain.ChoosedMerchandiseID, not a return value.
				choosedMerchandiseID = FormMain.ChoosedMerchandiseID;
				//如果已经选择了商品：
				if (choosedMerchandiseID != "")
				{
					//根据记录所属的分类刷新商品列表。
					string ChoosedMerchandiseCategoryID = FormMain.MerchandiseInfo.GetMerchandiseCategoryCode(choosedMerchandiseID);
					// The parent's list is switched to the chosen item's category, so "next item"
					// mode continues from that category.
					parentWindow.RefreshMerchandiseList(ChoosedMerchandiseCategoryID);
				}
			}
			else
			{
				ErrorMessage = ErrorMessage + "错误代码：0712072336。装载商品基本信息列表失败。\n";
			}
			return choosedMerchandiseID;
		}
		#endregion

		#region 单击退出按钮：
		private void buttonQuit_Click(object sender, System.EventArgs e)
		{
			//关闭按钮：
			this.buttonQuit.Focus();
			// The form closes only if the button actually holds focus after Focus(), so a handler
			// that keeps focus elsewhere prevents the close.
			if (this.buttonQuit.Focused)
			{
				this.Close();
			}
		}
		#endregion

		#region TextBoxMerchandiseNameLeave
		private void textBoxMerchandiseName_Leave(object sender, System.EventArgs e)
		{
			// Decoding is skipped when focus moves to the quit or chooser button, so those buttons
			// work without a prompt for an unresolved name.
			if(this.ActiveControl != buttonQuit 
				&& this.ActiveControl != buttonSelectMerchandise 
				&& merchandiseNameState != "有效")
			{
				SetBalanceAndFoucs();
			}
		}
		#endregion

		private void textBoxPrcie_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			// Enter in the price box moves the cursor to the actual-stock box.
			if (e.KeyChar == 13)
			{
				e.Handled = true;
				textBoxAmount.SelectAll();
				textBoxAmount.Focus();
			}
		}

		#region Windows 窗体设计器生成的代码
		/// <summary>
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormInputInitAmount2));
			this.radioButtonNextMerchandise = new System.Windows.Forms.RadioButton();
			this.radioButtonSelectMerchandise = new System.Windows.Forms.RadioButton();
			this.radioButtonClose = new System.Windows.Forms.RadioButton();
			this.labelWarehouseName = new System.Windows.Forms.Label();
			this.buttonQuit = new System.Windows.Forms.Button();
			this.buttonOK = new System.Windows.Forms.Button();
			this.richTextBoxLog = new System.Windows.Forms.RichTextBox();
			this.textBoxAmount = new System.Windows.Forms.TextBox();
			this.labelAmount = new System.Windows.Forms.Label();
			this.textBoxStorageBalance = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.textBoxMerchandiseName = new System.Windows.Forms.TextBox();
			this.label6 = new System.Windows.Forms.Label();
			this.buttonSelectMerchandise = new System.Windows.Forms.Button();
			this.label2 = new System.Windows.Forms.Label();
			this.textBoxPrcie = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// radioButtonNextMerchandise
			// 
			this.radioButtonNextMerchandise.AutoSize = true;
			this.radioButtonNextMerchandise.Location = new System.Drawing.Point(11, 396);
			this.radioButtonNextMerchandise.Name = "radioButtonNextMerchandise";
			this.radioButtonNextMerchandise.Size = new System.Drawing.Size(287, 16);
			this.radioButtonNextMerchandise.TabIndex = 90;
			this.radioButtonNextMerchandise.TabStop = true;
			this.radioButtonNextMerchandise.Text = "输入完当前商品实际库存后输入列表中的下一商品";
			this.radioButtonNextMerchandise.UseVisualStyleBackColor = true;
			this.radioButtonNextMerchandise.CheckedChanged += new System.EventHandler(this.radioButtonNextMerchandise_CheckedChanged);
			// 
			// radioButtonSelectMerchandise
			// 
			this.radioButtonSelectMerchandise.AutoSize = true;
			this.radioButtonSelectMerchandise.Location = new System.Drawing.Point(11, 374);
			this.radioButtonSelectMerchandise.Name = "radioButtonSelectMerchandise";
			this.radioButtonSelectMerchandise.Size = new System.Drawing.Size(251, 16);
			this.radioButtonSelectMerchandise.TabIndex = 80;
			this.radioButtonSelectMerchandise.TabStop = true;
			this.radioButtonSelectMerchandise.Text = "输入完当前商品的实际库存后重新选择商品";
			this.radioButtonSelectMerchandise.UseVisualStyleBackColor = true;
			this.radioButtonSelectMerchandise.CheckedChanged += new System.EventHandler(this.radioButtonSelectMerchandise_CheckedChanged);
			// 
			// radioButtonClose
			// 
			this.radioButtonClose.AutoSize = true;
			this.radioButtonClose.Location = new System.Drawing.Point(11, 352);
			this.radioButtonClose.Name = "radioButtonClose";
			this.radioButtonClose.Size = new System.Drawing.Size(239, 16);
			this.radioButtonClose.TabIndex = 70;
			this.radioButtonClose.TabStop = true;
			this.radioButtonClose.Text = "输入完当前商品的实际库存后关闭本窗口";
			this.radioButtonClose.UseVisualStyleBackColor = true;
			this.radioButtonClose.CheckedChanged += new System.EventHandler(this.radioButtonClose_CheckedChanged);
			// 
			// labelWarehouseName
			// 
			this.labelWarehouseName.Location = new System.Drawing.Point(11, 140);
			this.labelWarehouseName.Name = "labelWarehouseName";
			this.labelWarehouseName.Size = new System.Drawing.Size(273, 18);
			this.labelWarehouseName.TabIndex = 97;
			this.labelWarehouseName.Text = "店铺/仓库";
			this.labelWarehouseName.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// buttonQuit
			// 
			this.buttonQuit.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonQuit.Location = new System.Drawing.Point(167, 428);
			this.buttonQuit.Name = "buttonQuit";
			this.buttonQuit.Size = new System.Drawing.Size(75, 23);
			this.buttonQuit.TabIndex = 110;
			this.buttonQuit.Text = "退出";
			this.buttonQuit.UseVisualStyleBackColor = true;
			this.buttonQuit.Click += new System.EventHandler(this.buttonQuit_Click);
			// 
			// buttonOK
			// 
			this.buttonOK.Location = new System.Drawing.Point(56, 428);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(75, 23);
			this.buttonOK.TabIndex = 100;
			this.buttonOK.Text = "确定";
			this.buttonOK.UseVisualStyleBackColor = true;
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			// 
			// richTextBoxLog
			// 
			this.richTextBoxLog.Location = new System.Drawing.Point(1, 3);
			this.richTextBoxLog.Name = "richTextBoxLog";
			this.richTextBoxLog.ReadOnly = true;
			this.richTextBoxLog.Size = new System.Drawing.Size(298, 134);
			this.richTextBoxLog.TabIndex = 10;
			this.richTextBoxLog.TabStop = false;
			this.richTextBoxLog.Text = "";
			// 
			// textBoxAmount
			// 
			this.textBoxAmount.Location = new System.Drawing.Point(78, 317);
			this.textBoxAmount.Name = "textBoxAmount";
			this.textBoxAmount.Size = new System.Drawing.Size(200, 21);
			this.textBoxAmount.TabIndex = 60;
			this.textBoxAmount.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.textBoxAmount.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxAmount_KeyPress);
			// 
			// labelAmount
			// 
			this.labelAmount.Location = new System.Drawing.Point(9, 318);
			this.labelAmount.Name = "labelAmount";
			this.labelAmount.Size = new System.Drawing.Size(62, 18);
			this.labelAmount.TabIndex = 94;
			this.labelAmount.Text = "实际库存";
			this.labelAmount.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// textBoxStorageBalance
			// 
			this.textBoxStorageBalance.Location = new System.Drawing.Point(78, 290);
			this.textBoxStorageBalance.Name = "textBoxStorageBalance";
			this.textBoxStorageBalance.ReadOnly = true;
			this.textBoxStorageBalance.Size = new System.Drawing.Size(200, 21);
			this.textBoxStorageBalance.TabIndex = 50;
			this.textBoxStorageBalance.TabStop = false;
			this.textBoxStorageBalance.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(9, 291);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(62, 18);
			this.label3.TabIndex = 93;
			this.label3.Text = "账面库存";
			this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// textBoxMerchandiseName
			// 
			this.textBoxMerchandiseName.Location = new System.Drawing.Point(78, 166);
			this.textBoxMerchandiseName.Multiline = true;
			this.textBoxMerchandiseName.Name = "textBoxMerchandiseName";
			this.textBoxMerchandiseName.Size = new System.Drawing.Size(175, 48);
			this.textBoxMerchandiseName.TabIndex = 20;
			this.textBoxMerchandiseName.Leave += new System.EventHandler(this.textBoxMerchandiseName_Leave);
			this.textBoxMerchandiseName.TextChanged += new System.EventHandler(this.textBoxMerchandiseName_TextChanged);
			this.textBoxMerchandiseName.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxMerchandiseName_KeyPress);
			// 
			// label6
			// 
			this.label6.ForeColor = System.Drawing.SystemColors.ActiveCaption;
			this.label6.Location = new System.Drawing.Point(78, 217);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(202, 42);
			this.label6.TabIndex = 89;
			this.label6.Text = "您可以在这里输入商品编号、名称，也可以在这里输入商品的条形码、店内码或助记码等编码";
			// 
			// buttonSelectMerchandise
			// 
			this.buttonSelectMerchandise.Font = new System.Drawing.Font("宋体", 3.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.buttonSelectMerchandise.Location = new System.Drawing.Point(257, 180);
			this.buttonSelectMerchandise.Name = "buttonSelectMerchandise";
			this.buttonSelectMerchandise.Size = new System.Drawing.Size(21, 20);
			this.buttonSelectMerchandise.TabIndex = 30;
			this.buttonSelectMerchandise.Text = "...";
			this.buttonSelectMerchandise.Click += new System.EventHandler(this.buttonSelectMerchandise_Click);
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(9, 179);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(62, 23);
			this.label2.TabIndex = 90;
			this.label2.Text = "商品";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// textBoxPrcie
			// 
			this.textBoxPrcie.Location = new System.Drawing.Point(78, 263);
			this.textBoxPrcie.Name = "textBoxPrcie";
			this.textBoxPrcie.Size = new System.Drawing.Size(200, 21);
			this.textBoxPrcie.TabIndex = 40;
			this.textBoxPrcie.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.textBoxPrcie.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxPrcie_KeyPress);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(9, 264);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(62, 18);
			this.label1.TabIndex = 99;
			this.label1.Text = "库存单价";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// FormInputInitAmount2
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.buttonQuit;
			this.ClientSize = new System.Drawing.Size(300, 462);
			this.Controls.Add(this.textBoxPrcie);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.radioButtonNextMerchandise);
			this.Controls.Add(this.radioButtonSelectMerchandise);
			this.Controls.Add(this.radioButtonClose);
			this.Controls.Add(this.labelWarehouseName);
			this.Controls.Add(this.buttonQuit);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.richTextBoxLog);
			this.Controls.Add(this.textBoxAmount);
			this.Controls.Add(this.labelAmount);
			this.Controls.Add(this.textBoxStorageBalance);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.textBoxMerchandiseName);
			this.Controls.Add(this.label6);
			this.Controls.Add(this.buttonSelectMerchandise);
			this.Controls.Add(this.label2);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormInputInitAmount2";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "输入当前商品数量";
			this.Activated += new System.EventHandler(this.FormInputInitAmount2_Activated);
			this.Load += new System.EventHandler(this.FormInputInitAmount2_Load);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
