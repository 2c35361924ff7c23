/*
 * Edits one line of a merchandise loan slip in a modal dialog opened from
 * FormInputMerchandiseLoan, either adding a new line (Number -1) or changing an existing one. On
 * first activation it loads the item and warehouse lists, then fills the controls from the slip's
 * LoanDetailListDS row or prepares a fresh line number. Item text is decoded against
 * FormMain.MerchandiseInfo on Leave or picked in a tree dialog, after which unit, price and
 * storage balance are filled in, and price times quantity gives the subtotal. Saving runs
 * CheckData, then adds or updates the line in the shared ClassMerchandiseLoanDetail and refreshes
 * the parent's list and total. The fields DataModified and merchandiseNameState, changed by the
 * TextChanged handlers, decide whether closing asks to save and whether the name must be decoded
 * again.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using System.Data;

namespace WindowsApplicationMain.MerchandiseLoan
{
	/// <summary>
	/// FormInputMerchandiseLoanDetail 的摘要说明。
	/// </summary>
	public class FormInputMerchandiseLoanDetail : System.Windows.Forms.Form
	{
		/// <summary>
		/// Parent form that shows the slip's lines. Saves push row changes, the slip total and the
		/// selected row back through it.
		/// </summary>
		private WindowsApplicationMain.MerchandiseLoan.FormInputMerchandiseLoan ParentWindow;

		/// <summary>
		/// Set by the TextChanged and SelectedIndexChanged handlers and cleared after loading or
		/// saving. FormClosing asks to save only while it is true.
		/// </summary>
		private bool DataModified;
		/// <summary>
		/// Guards the one-time load in the Activated handler.
		/// </summary>
		private bool FirstActive=true;
		
		private string OperatingMerchandiseLoanID="";
		private int OperatingMerchandiseLoanRow=-1;
		private int OperatingNumber=-1;
		private int OperatingNumberRow=-1;
		/// <summary>
		/// Internal code of the item on this line. It is set by SetDetailInfo, the tree chooser or
		/// Decode, and is passed to Add, Update and the storage lookups.
		/// </summary>
		private string operatingMerchandiseID="";

		private bool AllowDecode=true;
		/// <summary>
		/// Category code of the last item chosen in the tree. The chooser opens at this category
		/// the next time.
		/// </summary>
		private string DefaultCategory="";
		/// <summary>
		/// Storage balances per warehouse for operatingMerchandiseID.
		/// GetMerchandiseStorageBalanceList refills it, and GetBalance and the total-stock loops
		/// read its 仓库 and 数量余额 columns.
		/// </summary>
		private DataSet MerchandiseStorageDS=new DataSet();
		/// <summary>
		/// Return state from the edited row's 归还状态 column. It stays empty for a new line, and once
		/// anything has been returned it locks the item and price.
		/// </summary>
		private string ReturnState="";

		/// <summary>
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Button buttonSaveClose;
		private System.Windows.Forms.Button buttonCancel;
		private System.Windows.Forms.Button buttonSaveNew;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label labelPrice;
		private System.Windows.Forms.Label labelAmount;
		private System.Windows.Forms.Label labelMoney;
		private System.Windows.Forms.Label labelWarehouse;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button buttonSelectMerchandise;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.ComboBox comboBoxWarehouse;
		private System.Windows.Forms.TextBox textBoxNumber;
		private System.Windows.Forms.TextBox textBoxShortName;
		private System.Windows.Forms.TextBox textBoxPrice;
		private System.Windows.Forms.TextBox textBoxAmount;
		private System.Windows.Forms.TextBox textBoxMoney;
		private System.Windows.Forms.TextBox textBoxUnit;
		private System.Windows.Forms.Button buttonManagmentWarehouse;
		private System.Windows.Forms.TextBox textBoxStorageBalance;
		private System.Windows.Forms.Label label3;
		/// <summary>
		/// True only when the last storage lookup succeeded. The warehouse handler shows a
		/// per-warehouse balance only then.
		/// </summary>
		private bool MerchandiseStorageLoaded=false;
		/// <summary>
		/// Typing sets 尚未检查. A successful decode or choice sets 有效, a failed choice or an overlong
		/// name sets 无效, and leaving an empty box sets 空.
		/// </summary>
		private string merchandiseNameState="空";//[空,有效,无效,尚未检查]

		/// <summary>
		/// 输入借出单详细信息
		/// </summary>
		/// <param name="ISW">父窗口</param>
		public FormInputMerchandiseLoanDetail(FormInputMerchandiseLoan ISW,string MerchandiseLoanID,int MerchandiseLoanRow,
			int Number,int NumberRow)
		{
			// Controls are created here, but no data is read until the first activation. The
			// constructor only stores the indexes it needs later.
			InitializeComponent();
			ParentWindow=ISW;

			// MerchandiseLoanRow indexes FormMain.MerchandiseLoan.LoanDetail. NumberRow is the
			// edited line's row in its LoanDetailListDS table. Number is -1 when adding.
			OperatingMerchandiseLoanID=MerchandiseLoanID;
			OperatingMerchandiseLoanRow=MerchandiseLoanRow;
			OperatingNumber=Number;
			OperatingNumberRow=NumberRow;
		}

		private void FormInputMerchandiseLoanDetail_Load(object sender, System.EventArgs e)
		{
		    // Applies the common library's IME setting to every control. KeyPreview lets the
		    // form's KeyDown see keys before the focused control does.
		    ClassLibraryCommon.ClassInterface.SetImeToHangul(this.Controls);
			KeyPreview=true;
		}

		private void FormInputMerchandiseLoanDetail_Activated(object sender, System.EventArgs e)
		{
			// Activated fires every time the dialog regains focus, so loading runs only on the
			// first activation.
			if(FirstActive)
			{
				// Paints the dialog before the slow load below.
				this.Refresh();
				// Cleared before loading starts, so a message box shown during the load does not
				// start a second load when this form is activated again.
				FirstActive=false;
				// The wait message stays up while the item list, the warehouse list and the
				// controls are filled.
				ClassLibraryCommon.ClassWaitMessage CWMsg=new ClassLibraryCommon.ClassWaitMessage("正在装载数据，请稍候......");
				CWMsg.Show();

				//装载已经经营的商品信息列表
				LoadMerchandiseInfoList();

				//装载仓库信息
				LoadWarehouseList();

				//装载明细数据
				ClassLibraryOperation.MerchandiseLoan.ClassMerchandiseLoanDetail ML
					=(ClassLibraryOperation.MerchandiseLoan.ClassMerchandiseLoanDetail)
					FormMain.MerchandiseLoan.LoanDetail[OperatingMerchandiseLoanRow];

				// A non-negative number means an existing line is edited. -1 means a new line is
				// being added.
				if(OperatingNumber>=0)
				{
					// In edit mode the title changes and the stored row fills every control.
					this.Text="修改借出商品信息";

					//装载要修改的信息
					SetDetailInfo();
				}
				else
				{
					// GetNewNumber supplies the new line's number. The number box is read-only, so
					// SaveMerchandiseLoanDetail later parses exactly this value.
					int Number=ML.GetNewNumber();
					textBoxNumber.Text=Number.ToString();

					//设置默认仓库
					if(Number>1)
					{
						// A new line defaults to the warehouse of the previous line. The first
						// line falls back to the choices below.
						int ONumber2=Number-1;
						string WarehouseShortName=GetWarehouseShortName(ONumber2);
						comboBoxWarehouse.Text=WarehouseShortName;
					}
					else
					{
						// With exactly one warehouse, index 1 is selected, skipping the leading
						// entry at index 0. With several, index 0 stays and the user must choose.
						if(FormMain.Warehouse.RowCount==1)
						{
							comboBoxWarehouse.SelectedIndex=1;
						}
						else
						{
							comboBoxWarehouse.SelectedIndex=0;
						}
					}	
				}
				// Filling the controls above fires their TextChanged and SelectedIndexChanged
				// handlers, which set DataModified and enable the save buttons. Both are reset
				// here so that opening the dialog alone does not prompt to save on close.
				DataModified=false;
				CWMsg.Hide();

				//设置控件状态
				buttonSaveNew.Enabled=false;
				buttonSaveClose.Enabled=false;

				//设置光标焦点
				textBoxShortName.Focus();
			}
		}

		//取仓库简称，根据相对应于店内序号的Number
		private string GetWarehouseShortName(int Number)
		{
	
			ClassLibraryOperation.MerchandiseLoan.ClassMerchandiseLoanDetail ML
				=(ClassLibraryOperation.MerchandiseLoan.ClassMerchandiseLoanDetail)
				FormMain.MerchandiseLoan.LoanDetail[OperatingMerchandiseLoanRow];
			// Reads row Number-1, so this relies on line N sitting at row index N-1 of the detail
			// table.
			string WarehouseShortName=ML.LoanDetailListDS.Tables[0].Rows[Number-1]["仓库"].ToString();
			return WarehouseShortName;

		}

		//装载要修改的信息
		private void SetDetailInfo()
		{
			ClassLibraryOperation.MerchandiseLoan.ClassMerchandiseLoanDetail ML
				=(ClassLibraryOperation.MerchandiseLoan.ClassMerchandiseLoanDetail)
				FormMain.MerchandiseLoan.LoanDetail[OperatingMerchandiseLoanRow];

			//赋值
			int index=OperatingNumberRow;
			// index is the row position passed in as NumberRow, not the line number shown in the
			// box.
			textBoxNumber.Text=ML.LoanDetailListDS.Tables[0].Rows[index]["单内序号"].ToString();

			operatingMerchandiseID=ML.LoanDetailListDS.Tables[0].Rows[index]["商品内码"].ToString();
			textBoxShortName.Text=
				FormMain.MerchandiseInfo.GetMerchandiseShowName(operatingMerchandiseID);
			// Assigning the text above fires TextChanged, which marks the name 尚未检查. The state is
			// set to 有效 only afterwards, so the loaded item is not decoded again on Leave.
			merchandiseNameState="有效";//[空,有效,无效,尚未检查]

			textBoxUnit.Text=ML.LoanDetailListDS.Tables[0].Rows[index]["计量单位"].ToString();
			// Values are parsed from their string form. The price shows at least two and at most
			// six decimals, so 12.5 appears as "12.50".
			decimal LoanPrice=decimal.Parse(ML.LoanDetailListDS.Tables[0].Rows[index]["借出单价"].ToString());
			textBoxPrice.Text=LoanPrice.ToString("0.00####");
			// The stored quantity is shown as its absolute value, so a negative stored quantity
			// appears positive.
			decimal LoanAmount=Math.Abs(decimal.Parse(ML.LoanDetailListDS.Tables[0].Rows[index]["借出数量"].ToString()));
			// Format 0.###### drops trailing zeros, so a stored 3.000000 appears as "3".
			textBoxAmount.Text=LoanAmount.ToString("0.######");
			decimal Money=decimal.Parse(ML.LoanDetailListDS.Tables[0].Rows[index]["金额"].ToString());
			// Example: 1234.5 appears as "1,234.50". CheckData later parses this grouped text back
			// into a number.
			textBoxMoney.Text=Money.ToString("#,##0.00####");
			
			ReturnState=ML.LoanDetailListDS.Tables[0].Rows[index]["归还状态"].ToString();
			// Once any quantity has been returned, the item and price are locked.
			// buttonSelectMerchandise_Click checks the same state.
			if(ReturnState.Equals("部分归还")||
				ReturnState.Equals("全部归还"))
			{
				textBoxShortName.Enabled=false;
				textBoxPrice.Enabled=false;
			}

			//仓库信息
			string WarehouseName=ML.LoanDetailListDS.Tables[0].Rows[index]["仓库"].ToString();
			// Relies on LoadWarehouseList having filled the combo, and the Activated handler runs
			// that before SetDetailInfo.
			ClassLibraryCommon.ClassData.SetText(ref comboBoxWarehouse,WarehouseName);
		}

		private void FormInputMerchandiseLoanDetail_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
		}

		private void LoadMerchandiseInfoList()
		{
			string ErrorString="";
			// On failure only a message is shown, and loading continues with the warehouse list.
			if(!FormMain.MerchandiseInfo.MerchandiseListLoad("是",ref ErrorString))
			{
				ErrorString+="错误代码：0710181040。"
					+"装载正在经营的商品列表失败。\n";
				MessageBox.Show(this,ErrorString,"装载正在经营的商品列表失败",
					MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
			}
		}
		
		private void LoadWarehouseList()
		{
			string ErrorString="";
			// On success the combo is filled from FormMain.Warehouse. On failure only an error is
			// shown.
			if(FormMain.Warehouse.Load(ref ErrorString))
			{
				FormMain.Warehouse.FillComboBox(ref comboBoxWarehouse);				
			}
			else
			{
				ErrorString+="错误代码：0710181041。"
					+"装载店铺/仓库信息列表失败。\n";
				MessageBox.Show(this,ErrorString,"装载店铺/仓库信息列表失败",
					MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
			}	
		}

		private void textBoxShortName_TextChanged(object sender, System.EventArgs e)
		{
			// Save-and-new is offered only when adding a line.
			if(OperatingNumber==-1)
			{
				buttonSaveNew.Enabled=true;
			}

			buttonSaveClose.Enabled=true;
			DataModified=true;

			// Any edit of the name invalidates the earlier decode, so both Leave and CheckData
			// decode the text again.
			merchandiseNameState="尚未检查";//[空,有效,无效,尚未检查]
		}

		private void textBoxPrice_TextChanged(object sender, System.EventArgs e)
		{
			// Price, quantity and warehouse edits enable only save-and-close. Save-and-new is
			// enabled only from the name box.
			buttonSaveClose.Enabled=true;
			DataModified=true;
		}

		private void textBoxAmount_TextChanged(object sender, System.EventArgs e)
		{
			buttonSaveClose.Enabled=true;
			DataModified=true;
		}

		private void comboBoxWarehouse_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			buttonSaveClose.Enabled=true;
			DataModified=true;

			//装载库存数据表
			string ErrorString="";
			// Reloaded on every warehouse change. operatingMerchandiseID stays empty until an item
			// is chosen or decoded.
			if(FormMain.MerchandiseStorage.GetMerchandiseStorageBalanceList(
				operatingMerchandiseID,ref MerchandiseStorageDS,ref ErrorString))
			{
				MerchandiseStorageLoaded=true;
			}
			else
			{
				MerchandiseStorageLoaded=false;
				textBoxStorageBalance.Text="未能获得当前库存数量";
			}

			//显示仓库库存
			if(MerchandiseStorageLoaded&&comboBoxWarehouse.Text!="- 请选择 -"&&comboBoxWarehouse.Text!="")
			{
				// Example: a balance of 1234.5 appears as "1,234.5".
				decimal Balance=GetBalance(comboBoxWarehouse.Text.Trim());
				textBoxStorageBalance.Text=Balance.ToString("#,##0.########");
			}
		}

		private void richTextBoxMemo_TextChanged(object sender, System.EventArgs e)
		{
			buttonSaveClose.Enabled=true;
			DataModified=true;
		}

		private void FormInputMerchandiseLoanDetail_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
		{
			if(DataModified)
			{
				DialogResult Result=MessageBox.Show(this,"数据尚未保存，是否保存对数据的修改？","确认",
					MessageBoxButtons.YesNoCancel,MessageBoxIcon.Question);
				// Yes closes only if saving succeeds. No closes and discards the changes. Cancel
				// keeps the dialog open.
				switch(Result)
				{
					case DialogResult.Yes:
						String ErrorString="";
						if(SaveMerchandiseLoanDetail(ref ErrorString))
						{				
							//合计金额
							ClassLibraryOperation.MerchandiseLoan.ClassMerchandiseLoanDetail ML
								=(ClassLibraryOperation.MerchandiseLoan.ClassMerchandiseLoanDetail)
								FormMain.MerchandiseLoan.LoanDetail[OperatingMerchandiseLoanRow];
							// SaveMerchandiseLoanDetail has already added or updated the parent's
							// row, so only the total and the selection are refreshed here.
							ParentWindow.SetMoneyText(ML.TotalMoney().ToString("#,##0.00"));

							//定位
							int Number=int.Parse(textBoxNumber.Text);
							ParentWindow.SelectRow(Number);

							DataModified=false;
						}
						else
						{
							MessageBox.Show(this,ErrorString,"保存借出单详细信息失败",
								MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
							e.Cancel=true;
						}
						break;
					case DialogResult.No:
						break;
					case DialogResult.Cancel:
						e.Cancel=true;
						break;
				}
			}
		}

		private void textBoxPrice_Enter(object sender, System.EventArgs e)
		{
			// Selecting the whole text on entry lets a typed value replace the old one.
			textBoxPrice.SelectAll();
		}

		private void textBoxAmount_Enter(object sender, System.EventArgs e)
		{
			textBoxAmount.SelectAll();
		}

		private void textBoxPrice_Leave(object sender, System.EventArgs e)
		{
			// Leaving toward Cancel skips validation, so an invalid price does not block
			// cancelling.
			if(this.ActiveControl!=buttonCancel)
			{
				// SetMoney also recomputes the subtotal box, so leaving either numeric field keeps
				// 小计金额 in step with the inputs.
				if(!SetMoney())
				{
					//避免由于Leave的原因造成此处的Focus()被调用，导致另外一个Focus()也被调用
					if(this.ActiveControl!=textBoxAmount&&this.ActiveControl!=buttonCancel)
					{
						textBoxPrice.Focus();
					}
				}
			}
		}

		private void textBoxAmount_Leave(object sender, System.EventArgs e)
		{
			if(this.ActiveControl!=buttonCancel)
			{
				// Same flow as textBoxPrice_Leave, with the two numeric boxes swapped.
				if(!SetMoney())
				{
					//避免由于Leave的原因造成此处的Focus()被调用，导致另外一个Focus()也被调用
					if(this.ActiveControl!=textBoxPrice&&this.ActiveControl!=buttonCancel)
					{
						textBoxAmount.Focus();
					}
				}
			}
		}

		//设置小计金额
		private bool SetMoney()
		{
			// Starts false and becomes true only when both inputs parse and the product stays
			// within fourteen digits.
			bool AllValidFlag=false;

			if(textBoxPrice.Text=="")
			{
				// Empty fields are treated as zero. Writing them back fires TextChanged and marks
				// the data modified.
				textBoxPrice.Text="0.00";
			}
			if(textBoxAmount.Text=="")
			{
				textBoxAmount.Text="0";
			}

			// Price is checked first, so when both are invalid only the price error is reported.
			if(ClassLibraryCommon.ClassData.IsValidNumber(textBoxPrice.Text.Trim(),true))
			{
				if(ClassLibraryCommon.ClassData.IsValidNumber(textBoxAmount.Text.Trim(),true))
				{
					try
					{
						decimal Price=decimal.Parse(textBoxPrice.Text.Trim());
						decimal Quantity=decimal.Parse(textBoxAmount.Text.Trim());
						// Rounded to 6 decimals with Math.Round's default banker's rounding.
						// Example: 12.5 × 3 = 37.5, shown as "37.50". A result above fourteen 9s
						// is rejected below.
						decimal Money=Math.Round(Price*Quantity,6);
						textBoxMoney.Text=Money.ToString("#,##0.00####");

						//检查用户输入的小计金额
						if(Money>99999999999999m)
						{
							// The message is skipped when focus went to Cancel, but the subtotal
							// box still shows the oversized value.
							if(this.ActiveControl!=buttonCancel)
							{
								MessageBox.Show(this,"您输入的借出单价、借出数量以及计算得到的小计金额"
									+"都必须是不大于14位的数字，现在小计金额已经超过14位。"
									+"如果您这笔借出的小计金额确实超过了14位数字，"
									+"请将这笔借出分成多笔借出输入，"
									+"避免小计金额的数值过大。",
									"小计金额无效",MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
							}
						}
						else
						{
							AllValidFlag=true;
						}
					}
					catch
					{
						// Reached when parsing or Price*Quantity overflows decimal, so it shows
						// the same message as the 14-digit limit.
						MessageBox.Show(this,"您输入的借出单价、借出数量以及计算得到的小计金额"
							+"都必须是不大于14位的数字，现在小计金额已经超过14位。"
							+"如果您这笔借出的小计金额确实超过了14位数字，"
							+"请将这笔借出分成多笔借出输入，"
							+"避免小计金额的数值过大。",
							"小计金额无效",MessageBoxButtons.OK,MessageBoxIcon.Asterisk);	
					}
				}
				else
				{
					MessageBox.Show(this,"您输入的借出数量无效。"
						+"借出数量必须是不大于14位的数字，并且不能小于0"
						+"（小数点后最多支持6位）。",
						"借出数量无效",MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
					// Focus moves here, and the Leave handlers skip their own Focus call when
					// focus already sits on the other numeric box.
					textBoxAmount.SelectAll();
					textBoxAmount.Focus();
				}
			}
			else
			{
				MessageBox.Show(this,"您输入的借出单价无效。"
					+"借出单价必须是不大于14位的数字，并且不能小于0"
					+"（小数点后最多支持6位）。",
					"借出单价无效",MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
				textBoxPrice.SelectAll();
				textBoxPrice.Focus();
			}

			return AllValidFlag;
		}

		private void ClearAll()
		{
			// Clears the input boxes for save-and-new, but keeps the number and the warehouse, so
			// the next line starts with the same warehouse. Clearing the name sets
			// merchandiseNameState to 尚未检查 through TextChanged. operatingMerchandiseID keeps the
			// previous item until a new one is decoded or chosen.
			textBoxShortName.Text="";
			textBoxUnit.Text="";
			textBoxStorageBalance.Text="";
			textBoxPrice.Text="";
			textBoxAmount.Text="";
			textBoxMoney.Text="";
		}

		private string CheckData()
		{
			// CheckData returns an empty string when nothing failed, detected by comparing against
			// this exact header at the end. Change both places together.
			String ErrorString="请检查以下项目：\n";

			//商品简称
			string ShortName=textBoxShortName.Text.Trim();
			// Collects CheckStringLength's message. An empty value means the text is within the
			// length limit.
			string ErrorTemp="";
			if(ShortName=="")
			{
				ErrorString+="“商品”不能为空。\n";
			}
			else
			{
				ClassLibraryCommon.ClassData.CheckStringLength(ShortName,200,"商品名称",ref ErrorTemp);
				if(ErrorTemp=="")
				{
					// Only an unchecked or invalid name is verified. The typed text is decoded,
					// which also sets operatingMerchandiseID when it matches.
					if(merchandiseNameState!="有效")
					{
						if(!Decode())
						{
							ErrorString+="无此商品，商品名称或编码不存在。\n";
						}
					}
				}
				else
				{
					ErrorString+=ErrorTemp;
				}
			}

			//借出单价
			if(textBoxPrice.Text=="")
			{
				ErrorString+="“借出单价”不能为空。\n";
			}
			else
			{
				// The number format is checked first, so decimal.Parse below runs only on text
				// that passed.
				if(!ClassLibraryCommon.ClassData.IsValidNumber(textBoxPrice.Text.Trim()))
				{
					ErrorString+="“借出单价”无效。“借出单价”必须是不大于14位的数字"
						+"（不含正负号和小数点，小数点后最多支持6位）。\n";
				}
				else
				{
					// A zero price is accepted, while the quantity below must be greater than
					// zero.
					if(decimal.Parse(textBoxPrice.Text.Trim())<0)
					{
						ErrorString+="“借出单价”无效。“借出单价”不能为负数。\n";
					}
				}
			}
			
			//借出数量
			if(textBoxAmount.Text=="")
			{
				ErrorString+="“借出数量”不能为空。\n";
			}
			else
			{
				if(!ClassLibraryCommon.ClassData.IsValidNumber(textBoxAmount.Text.Trim()))
				{
					ErrorString+="“借出数量”无效。“借出数量”必须是不大于14位的数字"
						+"（不含正负号和小数点，小数点后最多支持6位）。\n";
				}
				else
				{
					// Example: a quantity of 0 or -2 adds this message, while 0.5 passes.
					if(decimal.Parse(textBoxAmount.Text.Trim())<=0)
					{
						ErrorString+="“借出数量”无效。“借出数量”不能为负数或零。\n";
					}
				}
			}

			//小计金额
			decimal Money=0;
			if(textBoxMoney.Text.Trim()!="")
			{
				// The box holds the value formatted with group separators, e.g. "1,234.50".
				// decimal.Parse with its default number style accepts the commas.
				Money=decimal.Parse(textBoxMoney.Text);
				if(Money>99999999999999m)
				{
					ErrorString+="您输入的借出单价、借出数量以及计算得到的小计金额"
						+"都必须是不大于14位的数字，现在小计金额已经超过14位。"
						+"如果您这笔借出的小计金额确实超过了14位数字，"
						+"请将这笔借出分成多笔借出输入，"
						+"避免小计金额的数值过大。\n";
				}
			}

			//检查借出仓库
			if(comboBoxWarehouse.Text=="- 请选择 -"||comboBoxWarehouse.Text=="")
			{
				ErrorString+="“借出仓库”不能为空。您需要选择一个借出仓库。\n";
			}
			// Reset because it may still hold the item-name length message that was already
			// appended above.
			ErrorTemp="";
			// Runs even when the placeholder is selected. The warehouse name is limited to 50
			// characters and the item name above to 200.
			ClassLibraryCommon.ClassData.CheckStringLength(
				comboBoxWarehouse.Text.Trim(),50,
				"借出仓库",ref ErrorTemp);
			if(ErrorTemp!="")
			{
				ErrorString+=ErrorTemp;
			}

			if(ErrorString=="请检查以下项目：\n")
			{
				ErrorString="";
			}
			return ErrorString;
		}

		private bool SaveMerchandiseLoanDetail(ref String ErrorString)
		{
			// Returns true only after Add or Update succeeds. Otherwise ErrorString carries
			// CheckData's message or the library's message.
			bool Succeed=false;

			decimal Money=0;
			int Number=0;

			// CheckData may decode the name, which updates operatingMerchandiseID before it is
			// saved below.
			ErrorString=CheckData();
			if(ErrorString=="")
			{
				//基本项目
				Number=int.Parse(textBoxNumber.Text);
				string ShortName=textBoxShortName.Text.Trim();
				string Unit=textBoxUnit.Text;
				decimal Price=0;
				if(textBoxPrice.Text!="")
				{
					Price=decimal.Parse(textBoxPrice.Text);
				}
				decimal Quantity=0;
				if(textBoxAmount.Text!="")
				{
					Quantity=decimal.Parse(textBoxAmount.Text);
				}
				// The subtotal is recomputed from the two inputs rather than read back from the
				// formatted money box.
				Money=Math.Round(Price*Quantity,6);
				// The warehouse is saved by its displayed name, not by a combo index.
				string Warehouse=comboBoxWarehouse.Text.Trim();

				//写基本信息
				ClassLibraryCommon.ClassWaitMessage CWMsg=new ClassLibraryCommon.ClassWaitMessage("正在保存数据，请稍候......");
				CWMsg.Show();

				ClassLibraryOperation.MerchandiseLoan.ClassMerchandiseLoanDetail MerchandiseLoan
					=(ClassLibraryOperation.MerchandiseLoan.ClassMerchandiseLoanDetail)
					FormMain.MerchandiseLoan.LoanDetail[OperatingMerchandiseLoanRow];
				// Whether the line is added or updated depends on its number already existing in
				// the slip, not on the edit mode passed to the constructor.
				if(!MerchandiseLoan.NumberExist(Number))
				{
					// A new line starts with return state 尚未归还.
					if(MerchandiseLoan.Add(Number,operatingMerchandiseID,ShortName,Unit,Price,Quantity,Money,Warehouse,"尚未归还",0,ref ErrorString))
					{
						//更新DataSet中的元素
						ParentWindow.AddDS(Number);
						//定位
						ParentWindow.SelectRow(Number);
						Succeed=true;
					}
					else
					{
						// The library's message comes first, and the code identifying this step is
						// appended after it.
						ErrorString=ErrorString
							+"错误代码：0710182324。"
							+"新增借出单详细信息失败。\n";
					}
				}
				else
				{
					// Unlike Add, Update is given no return state or returned quantity.
					if(MerchandiseLoan.Update(Number,operatingMerchandiseID,ShortName,Unit,Price,Quantity,Money,Warehouse,ref ErrorString))
					{
						//更新DataSet中的元素
						ParentWindow.UpdateDS(Number);
						//定位
						ParentWindow.SelectRow(Number);
						Succeed=true;
					}
					else if(ErrorString.Equals("您修改的借出数量已小于商品的归还数量，数据有误，请核实！\n"))
					{

					}
					else
					{
						ErrorString=ErrorString
							+"错误代码：0710182325。"
							+"更新借出单详细信息失败。\n";
					}
				}

				// Reached only when validation passed. When CheckData fails, the wait message is
				// never shown.
				CWMsg.Hide();
			}

			return Succeed;
		}
		
		private void buttonSaveNew_Click(object sender, System.EventArgs e)
		{
			//保存修改的数据
			string ErrorString="";

			// Kept for selecting the saved row, because the box is overwritten with the next
			// number below.
			int Number=int.Parse(textBoxNumber.Text);
			if(SaveMerchandiseLoanDetail(ref ErrorString))
			{
				//清除
				ClearAll();

				//合计金额
				ClassLibraryOperation.MerchandiseLoan.ClassMerchandiseLoanDetail ML
					=(ClassLibraryOperation.MerchandiseLoan.ClassMerchandiseLoanDetail)
					FormMain.MerchandiseLoan.LoanDetail[OperatingMerchandiseLoanRow];
				// Math.Abs shows the slip total as a positive amount. Example: a TotalMoney of
				// -1234.5 appears as "1,234.50".
				decimal TM=Math.Abs(ML.TotalMoney());
				ParentWindow.SetMoneyText(TM.ToString("#,##0.00"));

				//设置列表颜色
				ParentWindow.SetListColor();

				//定位在刚输入的行
				ParentWindow.SelectRow(Number);

				//取用户下一个输入的次序序号
				Number=ML.GetNewNumber();
				// ClearAll's TextChanged has already re-enabled both save buttons, so the next
				// line can be saved straight away.
				textBoxNumber.Text=Number.ToString();

				//设置光标焦点
				textBoxShortName.Focus();

				// ClearAll fires TextChanged, which sets DataModified again. This reset undoes
				// that.
				DataModified=false;
			}
			else
			{
				MessageBox.Show(this,ErrorString,"保存借出单详细信息失败",
					MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
			}
		}

		private void buttonSaveClose_Click(object sender, System.EventArgs e)
		{
			//保存修改的数据
			string ErrorString="";
			if(SaveMerchandiseLoanDetail(ref ErrorString))
			{				
				//合计金额
				ClassLibraryOperation.MerchandiseLoan.ClassMerchandiseLoanDetail ML
					=(ClassLibraryOperation.MerchandiseLoan.ClassMerchandiseLoanDetail)
					FormMain.MerchandiseLoan.LoanDetail[OperatingMerchandiseLoanRow];
				// Flags the parent's DataModified so the slip records that one of its lines
				// changed.
				ParentWindow.DataModified=true;
				decimal TM=Math.Abs(ML.TotalMoney());
				ParentWindow.SetMoneyText(TM.ToString("#,##0.00"));

				//设置列表颜色
				ParentWindow.SetListColor();

				//定位
				int Number=int.Parse(textBoxNumber.Text);
				ParentWindow.SelectRow(Number);

				//关闭窗口
				DataModified=false;
				Close();
			}
			else
			{
				MessageBox.Show(this,ErrorString,"保存借出单详细信息失败",
					MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
			}
		}

		private void buttonSelectMerchandise_Click(object sender, System.EventArgs e)
		{
			string ErrorString="";

			// An empty state means a new line with no stored return state.
			if(ReturnState.Equals("尚未归还")||ReturnState.Equals(""))
			{
				//选择商品
				string TempMerchandiseID=ChooseMerchandiseInTree(DefaultCategory,ref ErrorString);
				// Only a non-empty ID is taken. ChooseMerchandiseInTree returns an empty string
				// when the item list fails to load.
				if(TempMerchandiseID!="")
				{
					operatingMerchandiseID=TempMerchandiseID;
					if(ErrorString=="")
					{
						//刷新
						this.Refresh();

						//显示
						textBoxShortName.Text=FormMain.MerchandiseInfo.GetMerchandiseShowName(operatingMerchandiseID);
						merchandiseNameState="有效";//[空,有效,无效,尚未检查]

						//设置可用缺省商品
						DefaultCategory=FormMain.MerchandiseInfo.GetMerchandiseCategoryCode(operatingMerchandiseID);

						string Unit="";
						decimal REFCost=0;
						GetMerchandiseDetail(operatingMerchandiseID,
							ref Unit,ref REFCost);
						textBoxUnit.Text=Unit;
						// Picking from the tree always fills the price with the list's 零售价 and
						// replaces any typed price.
						textBoxPrice.Text=REFCost.ToString("0.00####");

						//装载库存数据表
						string ErrorString2="";
						if(FormMain.MerchandiseStorage.GetMerchandiseStorageBalanceList(
							operatingMerchandiseID,ref MerchandiseStorageDS,ref ErrorString2))
						{
							MerchandiseStorageLoaded=true;

							//显示仓库库存
							if(comboBoxWarehouse.Text=="- 请选择 -"||comboBoxWarehouse.Text=="")
							{
								//取出总库存	
								decimal Balance=new decimal(0);
								for(int i=0;i<MerchandiseStorageDS.Tables[0].Rows.Count;i++)
								{					
									decimal Amount=decimal.Parse(MerchandiseStorageDS.Tables[0].Rows[i]["数量余额"].ToString());
									Balance=Balance+Amount;
								}
								textBoxStorageBalance.Text=Balance.ToString("0.######")+" [总库存]";					
							}
							else
							{
								decimal Balance=GetBalance(comboBoxWarehouse.Text.Trim());
								textBoxStorageBalance.Text=Balance.ToString("0.######");					
							}
						}
						else
						{
							MerchandiseStorageLoaded=false;
							textBoxStorageBalance.Text="未能获得当前库存数量";
						}
						
						//设置光标焦点
						textBoxPrice.SelectAll();
						textBoxPrice.Focus();
					}
					else
					{					
						MessageBox.Show(this,ErrorString,"选择商品失败",MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
						// The state 无效 makes CheckData decode the text again before saving.
						merchandiseNameState="无效";
					}
				}
			}
			else
			{
				MessageBox.Show(this,"该商品已经"+ReturnState+"，此时不允许更换借出商品。","提示",
					MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
			}
		}

		private void buttonCancel_Click(object sender, System.EventArgs e)
		{
			Close();
		}

		//取出某确定商品的计量单位和零售价
		private void GetMerchandiseDetail(string merchandiseID,ref string Unit,ref decimal REFCost)
		{
			// Linear scan of the loaded item list for the given internal code.
			for(int j=0;j<FormMain.MerchandiseInfo.MerchandiseListDS.Tables[0].Rows.Count;j++)
			{
				// The match is trimmed and case-insensitive. If no row matches, Unit and REFCost
				// keep the caller's values.
				if(FormMain.MerchandiseInfo.MerchandiseListDS.Tables[0].Rows[j]["商品内码"].ToString().Trim().ToUpper()
					==merchandiseID.Trim().ToUpper())
				{					
					Unit=FormMain.MerchandiseInfo.MerchandiseListDS.Tables[0].Rows[j]["计量单位"].ToString();
					// This takes 零售价, while Decode falls back to 参考进价 when the price box is empty.
					REFCost=decimal.Parse(FormMain.MerchandiseInfo.MerchandiseListDS.Tables[0].Rows[j]["零售价"].ToString());
					break;
				}
			}
		}

		private string ChooseMerchandiseInTree(string DefaultCategoryName,ref string ErrorMessage)
		{
			// Returns FormMain.ChoosedMerchandiseID as the chooser dialog left it, or an empty
			// string when the item list fails to load.
			string ReturnValue="";

			if(FormMain.MerchandiseInfo.MerchandiseListLoad("是",ref ErrorMessage))
			{
				FormChooseMerchandiseInTree FCM=new FormChooseMerchandiseInTree(DefaultCategoryName,"");
				FCM.ShowDialog(this);

				ReturnValue=FormMain.ChoosedMerchandiseID;
				// Disposed explicitly because a form shown with ShowDialog is not disposed when it
				// closes.
				FCM.Dispose();
			}	
			else
			{
				ErrorMessage=ErrorMessage+"错误代码：0508102352。"
					+"装载商品基本信息列表失败。\n";
			}

			return ReturnValue;
		}

		private void buttonManagmentWarehouse_Click(object sender, System.EventArgs e)
		{
			//选择一个模式
			FormMain.ChoosedWarehouseMode="";
			WarehouseInfo.FormChooseMode FCM=new WarehouseInfo.FormChooseMode();
			FCM.ShowDialog(this);
			
			//验证已选择一个模式
			if(FormMain.ChoosedWarehouseMode!="")
			{
				//进入仓库信息
				WarehouseInfo.FormWarehouseInfo WHI=new WarehouseInfo.FormWarehouseInfo(
					FormMain.ChoosedWarehouseMode,"选择");
				// Shown as a normal, centered window with no minimize button while it runs modally
				// over this dialog.
				WHI.MinimizeBox=false;
				WHI.WindowState=FormWindowState.Normal;
				WHI.StartPosition=FormStartPosition.CenterScreen;
				WHI.ShowDialog(this);
				
				//装载仓库信息
				LoadWarehouseList();
				
				//定位
				ShowWarehouseInList(FormMain.ChoosedWarehouseName);
			}
		}

		private void ShowWarehouseInList(string WarehouseName)
		{
			// Trimmed, case-insensitive match. Selecting the first match fires
			// SelectedIndexChanged and reloads the storage balance. If nothing matches, the
			// selection stays unchanged.
			for(int i=0;i<comboBoxWarehouse.Items.Count;i++)
			{
				if(comboBoxWarehouse.Items[i].ToString().Trim().ToUpper()
					==WarehouseName.Trim().ToUpper())
				{
					comboBoxWarehouse.SelectedIndex=i;
					return;
				}
			}
		}

		private void textBoxShortName_Leave(object sender, System.EventArgs e)
		{
			//排除‘取消’、‘选择’按钮
			Control ActiveC=this.ActiveControl;
			// Leaving toward Cancel or the chooser button skips decoding, so the chooser can
			// replace the text without a lookup error first.
			if(ActiveC!=buttonCancel/*不是‘取消’键*/
				&&ActiveC!=buttonSelectMerchandise/*不是‘选择’键*/)
			{
				//解码
				if(merchandiseNameState=="尚未检查")//[空,有效,无效,尚未检查]
				{
					string ErrorString="";
					// The trimmed text is length-checked first, using the same 200-character limit
					// as CheckData.
					string Name=textBoxShortName.Text.Trim();
					ClassLibraryCommon.ClassData.CheckStringLength(Name,200,"商品名称或编码",ref ErrorString);
					if(ErrorString=="")
					{
						if(Name!="")
						{
							// A successful Decode replaces the name and unit from the matched row,
							// and fills the price from the row only if the price box is empty.
							if(AllowDecode)
							{
								if(Decode())
								{
									//获取商品资料
									string Unit="";
									decimal REFCost=0;
									GetMerchandiseDetail(operatingMerchandiseID,
										ref Unit,ref REFCost);
									textBoxUnit.Text=Unit;
									// This replaces any price Decode just set, so after decoding
									// the price box shows the list's 零售价.
									textBoxPrice.Text=REFCost.ToString("0.00####");

									//显示库存
									if(FormMain.MerchandiseStorage.GetMerchandiseStorageBalanceList(
										operatingMerchandiseID,ref MerchandiseStorageDS,ref ErrorString))
									{
										MerchandiseStorageLoaded=true;

										//显示仓库库存
										if(comboBoxWarehouse.Text=="- 请选择 -"||comboBoxWarehouse.Text=="")
										{
											//取出总库存	
											decimal Balance=new decimal(0);
											for(int i=0;i<MerchandiseStorageDS.Tables[0].Rows.Count;i++)
											{					
												decimal Amount=decimal.Parse(MerchandiseStorageDS.Tables[0].Rows[i]["数量余额"].ToString());
												Balance=Balance+Amount;
											}
											textBoxStorageBalance.Text=Balance.ToString("0.######")+" [总库存]";					
										}
										else
										{
											decimal Balance=GetBalance(comboBoxWarehouse.Text.Trim());
											textBoxStorageBalance.Text=Balance.ToString("0.######");					
										}
									}
									else
									{
										MerchandiseStorageLoaded=false;
										textBoxStorageBalance.Text="未能获得当前库存数量";
									}
								}
							}
						}
						else
						{
							// Leaving toward a save button skips the message because CheckData
							// reports the empty item itself.
							if(ActiveC!=buttonSaveClose/*不是‘保存并退出’键*/
								&&ActiveC!=buttonSaveNew/*不是‘保存并新增’键*/)
							{
								MessageBox.Show(this,"“商品”不能为空，请输入商品名称或编码。","商品名称或编码无效",
									MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
							}
							// 空 is not 尚未检查, so leaving again does not repeat this message, and
							// CheckData still rejects the empty name.
							merchandiseNameState="空";//[空,有效,无效,尚未检查]
							textBoxShortName.SelectAll();
							textBoxShortName.Focus();
						}
					}
					else
					{
						MessageBox.Show(this,ErrorString,"商品名称或编码无效",
							MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
						// 无效 stops repeated decoding on Leave, while CheckData still decodes the
						// text before saving.
						merchandiseNameState="无效";

						textBoxShortName.SelectAll();
						textBoxShortName.Focus();
					}
				}
			}
		}

		private bool Decode()
		{
			// Returns true when the typed name or code matches an item. On a match it also sets
			// operatingMerchandiseID and replaces the text with the item's display name.
			bool Succeed=false;

			string ErrorString="";

			//装载商品信息列表
			if(FormMain.MerchandiseInfo.MerchandiseListLoad("是",ref ErrorString))
			{
				//解码
				DataRow drow=FormMain.MerchandiseInfo.MerchandiseListDS.Tables[0].NewRow();
				drow=FormMain.MerchandiseInfo.MerchandiseListDecode(textBoxShortName.Text.Trim(),false);
				// Null means no item matched the typed name or code.
				if(drow!=null)
				{
					//显示
					operatingMerchandiseID=drow["商品内码"].ToString();
					// The typed text is replaced by the item's display name.
					textBoxShortName.Text=FormMain.MerchandiseInfo.GetMerchandiseShowName(operatingMerchandiseID);
					merchandiseNameState="有效";//[空,有效,无效,尚未检查]

					textBoxUnit.Text=drow["计量单位"].ToString();
					// The reference cost is used only when no price has been entered yet.
					if(textBoxPrice.Text=="")
					{
						decimal REFCost=decimal.Parse(drow["参考进价"].ToString());
						// Format 0.00 keeps two decimals here, while the other price fills use
						// 0.00####.
						textBoxPrice.Text=REFCost.ToString("0.00");
					}

					Succeed=true;
				}
				else
				{
					// On no match the state stays 尚未检查 from TextChanged, and focus returns to the
					// name box.
					MessageBox.Show(this,"无此商品，请核对后重新输入。","商品名称或编码无效",
						MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
					textBoxShortName.SelectAll();
					textBoxShortName.Focus();
				}
			}
			else
			{
				ErrorString+="错误代码：0504090900。"
					+"装载商品基本信息列表失败。\n";
				MessageBox.Show(this,ErrorString,"装载商品基本信息列表失败",
					MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
			}

			return Succeed;
		}

		private void comboBoxWarehouse_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if(e.KeyCode==Keys.Enter)
			{
				// Enter goes to save-and-new when adding, otherwise to save-and-close.
				if(buttonSaveNew.Enabled==true)
				{
					buttonSaveNew.Focus();					
				}
				else
				{
					buttonSaveClose.Focus();
				}
			}
		}

		private void textBoxPrice_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if(e.KeyCode==Keys.Enter)
			{
				// Enter moves from price to quantity, from quantity to warehouse, and from the
				// warehouse on to a save button.
				textBoxAmount.SelectAll();
				textBoxAmount.Focus();
			}
		}

		private void textBoxAmount_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if(e.KeyCode==Keys.Enter)
			{
				comboBoxWarehouse.SelectAll();
				comboBoxWarehouse.Focus();
			}
		}

		/// <summary>
		/// Returns 0 when no row matches, so a warehouse without a storage record shows 0. The name
		/// match is exact and case-sensitive.
		/// </summary>
		private decimal GetBalance(string WarehouseName)
		{
			decimal Amount=new decimal(0);

			// Stops at the first row whose 仓库 equals the name.
			for(int i=0;i<MerchandiseStorageDS.Tables[0].Rows.Count;i++)
			{
				string Name=MerchandiseStorageDS.Tables[0].Rows[i]["仓库"].ToString();
				if(WarehouseName==Name)
				{
					Amount=decimal.Parse(MerchandiseStorageDS.Tables[0].Rows[i]["数量余额"].ToString());
					break;
				}
			}

			return Amount;
		}

		private void textBoxShortName_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			if(e.KeyChar=='\r')//回车
			{
				// The box is multiline. Marking Enter handled stops it from inserting a line
				// break, and focus moves on to the price.
				e.Handled=true;

				//转到“价格”
				textBoxPrice.SelectAll();
				textBoxPrice.Focus();
			}
		}

		#region Windows 窗体设计器生成的代码
		/// <summary>
		/// 重写dispose以清理组件列表。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Designer components are disposed only on explicit disposal, then the base form
			// releases its controls.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion

		#region Windows 窗体设计器生成的代码
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormInputMerchandiseLoanDetail));
            this.buttonSaveClose = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonSaveNew = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.labelPrice = new System.Windows.Forms.Label();
            this.labelAmount = new System.Windows.Forms.Label();
            this.labelMoney = new System.Windows.Forms.Label();
            this.labelWarehouse = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.buttonSelectMerchandise = new System.Windows.Forms.Button();
            this.label6 = new System.Windows.Forms.Label();
            this.comboBoxWarehouse = new System.Windows.Forms.ComboBox();
            this.textBoxNumber = new System.Windows.Forms.TextBox();
            this.textBoxShortName = new System.Windows.Forms.TextBox();
            this.textBoxPrice = new System.Windows.Forms.TextBox();
            this.textBoxAmount = new System.Windows.Forms.TextBox();
            this.textBoxMoney = new System.Windows.Forms.TextBox();
            this.textBoxUnit = new System.Windows.Forms.TextBox();
            this.buttonManagmentWarehouse = new System.Windows.Forms.Button();
            this.textBoxStorageBalance = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // buttonSaveClose
            // 
            this.buttonSaveClose.Location = new System.Drawing.Point(106, 291);
            this.buttonSaveClose.Name = "buttonSaveClose";
            this.buttonSaveClose.Size = new System.Drawing.Size(81, 23);
            this.buttonSaveClose.TabIndex = 120;
            this.buttonSaveClose.Text = "保存并退出";
            this.buttonSaveClose.Click += new System.EventHandler(this.buttonSaveClose_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(198, 291);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(80, 23);
            this.buttonCancel.TabIndex = 130;
            this.buttonCancel.Text = "取消";
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // buttonSaveNew
            // 
            this.buttonSaveNew.Location = new System.Drawing.Point(16, 291);
            this.buttonSaveNew.Name = "buttonSaveNew";
            this.buttonSaveNew.Size = new System.Drawing.Size(80, 23);
            this.buttonSaveNew.TabIndex = 110;
            this.buttonSaveNew.Text = "保存并新增";
            this.buttonSaveNew.Click += new System.EventHandler(this.buttonSaveNew_Click);
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(10, 45);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(62, 23);
            this.label2.TabIndex = 44;
            this.label2.Text = "商品";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelPrice
            // 
            this.labelPrice.Location = new System.Drawing.Point(8, 181);
            this.labelPrice.Name = "labelPrice";
            this.labelPrice.Size = new System.Drawing.Size(62, 18);
            this.labelPrice.TabIndex = 45;
            this.labelPrice.Text = "借出单价";
            this.labelPrice.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelAmount
            // 
            this.labelAmount.Location = new System.Drawing.Point(8, 206);
            this.labelAmount.Name = "labelAmount";
            this.labelAmount.Size = new System.Drawing.Size(62, 18);
            this.labelAmount.TabIndex = 46;
            this.labelAmount.Text = "借出数量";
            this.labelAmount.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelMoney
            // 
            this.labelMoney.Location = new System.Drawing.Point(8, 231);
            this.labelMoney.Name = "labelMoney";
            this.labelMoney.Size = new System.Drawing.Size(62, 18);
            this.labelMoney.TabIndex = 47;
            this.labelMoney.Text = "小计金额";
            this.labelMoney.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelWarehouse
            // 
            this.labelWarehouse.Location = new System.Drawing.Point(8, 256);
            this.labelWarehouse.Name = "labelWarehouse";
            this.labelWarehouse.Size = new System.Drawing.Size(62, 18);
            this.labelWarehouse.TabIndex = 49;
            this.labelWarehouse.Text = "借出仓库";
            this.labelWarehouse.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label8
            // 
            this.label8.Location = new System.Drawing.Point(8, 131);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(62, 18);
            this.label8.TabIndex = 50;
            this.label8.Text = "计量单位";
            this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(10, 5);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(62, 23);
            this.label1.TabIndex = 43;
            this.label1.Text = "序号";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // buttonSelectMerchandise
            // 
            this.buttonSelectMerchandise.Font = new System.Drawing.Font("宋体", 3.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonSelectMerchandise.Location = new System.Drawing.Point(258, 46);
            this.buttonSelectMerchandise.Name = "buttonSelectMerchandise";
            this.buttonSelectMerchandise.Size = new System.Drawing.Size(21, 20);
            this.buttonSelectMerchandise.TabIndex = 30;
            this.buttonSelectMerchandise.Text = "...";
            this.buttonSelectMerchandise.Click += new System.EventHandler(this.buttonSelectMerchandise_Click);
            // 
            // label6
            // 
            this.label6.ForeColor = System.Drawing.SystemColors.ActiveCaption;
            this.label6.Location = new System.Drawing.Point(77, 85);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(202, 42);
            this.label6.TabIndex = 42;
            this.label6.Text = "您可以在这里输入商品编号、名称，也可以在这里输入商品的条形码、店内码或助记码等编码";
            // 
            // comboBoxWarehouse
            // 
            this.comboBoxWarehouse.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxWarehouse.FormattingEnabled = true;
            this.comboBoxWarehouse.Location = new System.Drawing.Point(77, 255);
            this.comboBoxWarehouse.Name = "comboBoxWarehouse";
            this.comboBoxWarehouse.Size = new System.Drawing.Size(175, 20);
            this.comboBoxWarehouse.TabIndex = 90;
            this.comboBoxWarehouse.SelectedIndexChanged += new System.EventHandler(this.comboBoxWarehouse_SelectedIndexChanged);
            this.comboBoxWarehouse.KeyDown += new System.Windows.Forms.KeyEventHandler(this.comboBoxWarehouse_KeyDown);
            // 
            // textBoxNumber
            // 
            this.textBoxNumber.Location = new System.Drawing.Point(79, 6);
            this.textBoxNumber.Name = "textBoxNumber";
            this.textBoxNumber.ReadOnly = true;
            this.textBoxNumber.Size = new System.Drawing.Size(200, 21);
            this.textBoxNumber.TabIndex = 10;
            this.textBoxNumber.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // textBoxShortName
            // 
            this.textBoxShortName.Location = new System.Drawing.Point(79, 32);
            this.textBoxShortName.Multiline = true;
            this.textBoxShortName.Name = "textBoxShortName";
            this.textBoxShortName.Size = new System.Drawing.Size(175, 48);
            this.textBoxShortName.TabIndex = 20;
            this.textBoxShortName.Leave += new System.EventHandler(this.textBoxShortName_Leave);
            this.textBoxShortName.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxShortName_KeyPress);
            this.textBoxShortName.TextChanged += new System.EventHandler(this.textBoxShortName_TextChanged);
            // 
            // textBoxPrice
            // 
            this.textBoxPrice.Location = new System.Drawing.Point(77, 180);
            this.textBoxPrice.Name = "textBoxPrice";
            this.textBoxPrice.Size = new System.Drawing.Size(200, 21);
            this.textBoxPrice.TabIndex = 60;
            this.textBoxPrice.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.textBoxPrice.Enter += new System.EventHandler(this.textBoxPrice_Enter);
            this.textBoxPrice.Leave += new System.EventHandler(this.textBoxPrice_Leave);
            this.textBoxPrice.TextChanged += new System.EventHandler(this.textBoxPrice_TextChanged);
            this.textBoxPrice.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxPrice_KeyDown);
            // 
            // textBoxAmount
            // 
            this.textBoxAmount.Location = new System.Drawing.Point(77, 205);
            this.textBoxAmount.Name = "textBoxAmount";
            this.textBoxAmount.Size = new System.Drawing.Size(200, 21);
            this.textBoxAmount.TabIndex = 70;
            this.textBoxAmount.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.textBoxAmount.Enter += new System.EventHandler(this.textBoxAmount_Enter);
            this.textBoxAmount.Leave += new System.EventHandler(this.textBoxAmount_Leave);
            this.textBoxAmount.TextChanged += new System.EventHandler(this.textBoxAmount_TextChanged);
            this.textBoxAmount.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxAmount_KeyDown);
            // 
            // textBoxMoney
            // 
            this.textBoxMoney.Location = new System.Drawing.Point(77, 230);
            this.textBoxMoney.Name = "textBoxMoney";
            this.textBoxMoney.ReadOnly = true;
            this.textBoxMoney.Size = new System.Drawing.Size(200, 21);
            this.textBoxMoney.TabIndex = 80;
            this.textBoxMoney.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // textBoxUnit
            // 
            this.textBoxUnit.Location = new System.Drawing.Point(77, 130);
            this.textBoxUnit.Name = "textBoxUnit";
            this.textBoxUnit.ReadOnly = true;
            this.textBoxUnit.Size = new System.Drawing.Size(200, 21);
            this.textBoxUnit.TabIndex = 40;
            this.textBoxUnit.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // buttonManagmentWarehouse
            // 
            this.buttonManagmentWarehouse.Font = new System.Drawing.Font("宋体", 3.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonManagmentWarehouse.Location = new System.Drawing.Point(256, 255);
            this.buttonManagmentWarehouse.Name = "buttonManagmentWarehouse";
            this.buttonManagmentWarehouse.Size = new System.Drawing.Size(21, 20);
            this.buttonManagmentWarehouse.TabIndex = 100;
            this.buttonManagmentWarehouse.Text = "...";
            this.buttonManagmentWarehouse.Click += new System.EventHandler(this.buttonManagmentWarehouse_Click);
            // 
            // textBoxStorageBalance
            // 
            this.textBoxStorageBalance.Location = new System.Drawing.Point(77, 155);
            this.textBoxStorageBalance.Name = "textBoxStorageBalance";
            this.textBoxStorageBalance.ReadOnly = true;
            this.textBoxStorageBalance.Size = new System.Drawing.Size(200, 21);
            this.textBoxStorageBalance.TabIndex = 50;
            this.textBoxStorageBalance.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(8, 156);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(62, 18);
            this.label3.TabIndex = 53;
            this.label3.Text = "当前库存";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // FormInputMerchandiseLoanDetail
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(300, 321);
            this.ControlBox = false;
            this.Controls.Add(this.textBoxStorageBalance);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.buttonSaveClose);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonSaveNew);
            this.Controls.Add(this.buttonManagmentWarehouse);
            this.Controls.Add(this.textBoxUnit);
            this.Controls.Add(this.textBoxMoney);
            this.Controls.Add(this.textBoxAmount);
            this.Controls.Add(this.textBoxPrice);
            this.Controls.Add(this.textBoxShortName);
            this.Controls.Add(this.textBoxNumber);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.comboBoxWarehouse);
            this.Controls.Add(this.labelWarehouse);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.buttonSelectMerchandise);
            this.Controls.Add(this.labelMoney);
            this.Controls.Add(this.labelAmount);
            this.Controls.Add(this.labelPrice);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormInputMerchandiseLoanDetail";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "输入借出商品信息";
            this.Activated += new System.EventHandler(this.FormInputMerchandiseLoanDetail_Activated);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormInputMerchandiseLoanDetail_FormClosing);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormInputMerchandiseLoanDetail_KeyDown);
            this.Load += new System.EventHandler(this.FormInputMerchandiseLoanDetail_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion
	}
}
