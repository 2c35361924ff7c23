/*
 * Routes keyboard shortcuts on the POS main form to the matching button click handlers, loads an
 * existing sale bill into the form, and starts new sales. FormPOSMain_KeyDown picks a handler from
 * the modifier (Ctrl, Alt or none) and the key, and Up/Down move through the detail grid with
 * wrap-around. RefreshBillDetail reads the bill's header columns from the local database and sets
 * the return and credit labels. If the bill is open it enables editing through SetButtonsState; if
 * it is checked out it shows the totals and locks editing. NewCustom, NextCustom and
 * SetNewCustomState reset the shared member, discount and mode fields before a new sell ID is
 * used, and GetPOSID loads the terminal's parameters from the server or from the XML config.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ClassLibraryCommon;
using ClassLibraryOperation;

namespace WindowsApplicationMain.POS
{
	public partial class FormPOSMain : System.Windows.Forms.Form
	{	
		#region 快捷键

		/// <summary>
		/// Ctrl+F1..F12 and Alt+F1..F8 each fire one button, and the plain keys cover the left and
		/// right button groups and grid navigation; the same F-key means something different in
		/// each modifier group.
		/// </summary>
		private void FormPOSMain_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// The comparison is exact, so only Ctrl with no other modifier enters this group.
			if (e.Modifiers == Keys.Control)
			{
				switch (e.KeyCode)
				{
					
					// * 右上快捷键。 *
					// 整单折扣
					case Keys.F1:
						// Every shortcut case follows this pattern: it acts only if the button is
						// enabled, marks the key handled, and focuses the button before calling
						// its click handler, because handlers such as buttonSystemParameter_Click
						// and buttonNewCustom_Click do nothing unless their button has focus.
						if (buttonBillDiscount.Enabled == true)
						{
							e.Handled = true;
							buttonBillDiscount.Focus();
							buttonBillDiscount_Click(sender, e);
						}
						break;
					// 系统参数
					case Keys.F2:
						if (buttonSystemParameter.Enabled == true)
						{
							e.Handled = true;
							buttonSystemParameter.Focus();
							buttonSystemParameter_Click(sender, e);
						}
						break;
					// 下载销售用数据
					case Keys.F3:
						if (buttonDownloadBaseInfo.Enabled == true)
						{
							e.Handled = true;
							buttonDownloadBaseInfo.Focus();
							buttonDownloadBaseInfo_Click(sender, e);
						}
						break;
					// 上传数据
					case Keys.F4:
						if (buttonUpload.Enabled == true)
						{
							e.Handled = true;
							buttonUpload.Focus();
							buttonUpload_Click(sender, e);
						}
						break;
                    // 赊账
                    case Keys.F5:
						if (buttonOnCredit.Enabled == true)
						{
							e.Handled = true;
							buttonOnCredit.Focus();
							buttonOnCredit_Click(sender, e);
						}
						break;
                    // 收应收款
                    case Keys.F6:
						if (buttonRecivableGather.Enabled == true)
						{
							e.Handled = true;
							buttonRecivableGather.Focus();
							buttonRecivableGather_Click(sender, e);
						}
						break;
                    // 退货
                    case Keys.F7:
						if (buttonReturn.Enabled == true)
						{
							e.Handled = true;
							buttonReturn.Focus();
							buttonReturn_Click(sender, e);
						}
						break;
                    // 客户账户
                    case Keys.F8:
						if (buttonBuyer.Enabled == true)
						{
							e.Handled = true;
							buttonBuyer.Focus();
							buttonBuyer_Click(sender, e);
						}
						break;
                    // 收银日结
                    case Keys.F9:
						if (buttonDailyCollect.Enabled == true)
						{
							e.Handled = true;
							buttonDailyCollect.Focus();
							buttonDailyCollect_Click(sender, e);
						}
						break;
                    // 练习
                    case Keys.F10:
						if (buttonPractice.Enabled == true)
						{
							e.Handled = true;
							buttonPractice.Focus();
							buttonPractice_Click(sender, e);
						}
						break;
                    // 门店期初
                    case Keys.F11:
						if (buttonInitStorageBalance.Enabled == true)
                        {
							e.Handled = true;
                            buttonInitStorageBalance.Focus();
                            buttonInitStorageBalance_Click(sender, e);
                        }
                        break;
                    // 销售单查询
                    case Keys.F12:
						if (buttonBillList.Enabled == true)
                        {
							e.Handled = true;
                            buttonBillList.Focus();
                            buttonBillList_Click(sender, e);
                        }
						break;
				}
				// Returning here keeps a Ctrl+F-key from also reaching the plain F-key switch
				// below, which maps the same key codes to other actions.
				return;
			}

			// Alt combinations select the lower-right group; the return at the end of this block
			// keeps them out of the plain-key switches.
			if (e.Modifiers == Keys.Alt)
			{
				switch (e.KeyCode)
				{
					// * 右下快捷键。 *
					// 积分兑现
					case Keys.F1:
						if (this.buttonIntegral.Enabled == true)
						{
							e.Handled = true;
							this.buttonIntegral.Focus();
							this.buttonIntegral_Click(sender, e);
						}
						break;
					// 价格查询
					case Keys.F2:
						if (this.buttonCheckPrice.Enabled == true)
						{
							e.Handled = true;
							this.buttonCheckPrice.Focus();
							this.buttonCheckPrice_Click(sender, e);
						}
						break;
					// 赠品
					case Keys.F3:
						if (this.buttonPresent.Enabled == true)
						{
							e.Handled = true;
							this.buttonPresent.Focus();
							this.buttonPresent_Click(sender, e);
						}
						break;
					// 小计
					case Keys.F4:
						if (this.buttonPOSSummary.Enabled == true)
						{
							e.Handled = true;
							this.buttonPOSSummary.Focus();
							this.buttonPOSSummary_Click(sender, e);
						}
						break;
					// 锁定收款机
					case Keys.F5:
						if (this.buttonLock.Enabled == true)
						{
							e.Handled = true;
							this.buttonLock.Focus();
							this.buttonLock_Click(sender, e);
						}
						break;
					// 查询库存余额
					case Keys.F6:
						if (this.buttonCheckMerchandiseStorage.Enabled == true)
						{
							e.Handled = true;
							this.buttonCheckMerchandiseStorage.Focus();
							this.buttonCheckMerchandiseStorage_Click(sender, e);
						}
						break;

					// 打开钱箱
					case Keys.F7:
						if (this.buttonOpenMoneyBox.Enabled == true)
						{
							e.Handled = true;
							this.buttonOpenMoneyBox.Focus();
							this.buttonOpenMoneyBox_Click(sender, e);
						}
						break;

					// 切换用户
					case Keys.F8:
						if (this.buttonChangeUser.Enabled == true)
						{
							e.Handled = true;
							this.buttonChangeUser.Focus();
							this.buttonChangeUser_Click(sender, e);
						}
						break;
				}
				return;
			}

			// Escape quits, and Prior/Next (PageUp/PageDown) step to the previous or next bill;
			// any key that does not match still goes on to the checks below.
			switch (e.KeyCode)
			{
				// * 左侧快捷键。 *

				// Esc 退出
				case Keys.Escape:
					if (this.buttonQuit.Enabled == true)
					{
						e.Handled = true;
						this.buttonQuit.Focus();
						this.buttonQuit_Click(sender, e);
					}
					break;

				// PageUp 上一单
				case Keys.Prior:
					if (this.buttonPreBill.Enabled == true)
					{
						e.Handled = true;
						this.buttonPreBill.Focus();
						this.buttonPreBill_Click(sender, e);
					}
					break;

				// PageDown 下一单
				case Keys.Next:
					if (this.buttonNextBill.Enabled == true)
					{
						e.Handled = true;
						this.buttonNextBill.Focus();
						this.buttonNextBill_Click(sender, e);
					}
					break;
			}

			// Up and Down move the current row of the detail grid and are marked handled, so the
			// focused control does not also act on them.
			if (e.KeyCode == Keys.Up)
			{
				// 上一条
				this.PressKeyUp();
				e.Handled = true;
			}

			// The else belongs only to the Down test, so Up also reaches the right-side switch,
			// which has no Up case.
			if (e.KeyCode == Keys.Down)
			{
				// 下一条
				this.PressKeyDown();
				e.Handled = true;
			}
			else
			{
				// * 右侧快捷键。 *	
				switch (e.KeyCode)
				{
					// Plain F1 starts a new sale, the same action as buttonNewCustom.
					case Keys.F1:
						// 新建客户
						if (this.buttonNewCustom.Enabled == true)
						{
							e.Handled = true;
							this.buttonNewCustom.Focus();
							this.buttonNewCustom_Click(sender, e);
						}
						break;

					// F2 has no Enabled check; SelectAll before Focus makes the next typed text
					// replace the customer entry.
					case Keys.F2:
						// 焦点至交易单位
						e.Handled = true;
						this.textBoxCustom.SelectAll();
						this.textBoxCustom.Focus();
						break;

					case Keys.F3:
						// 焦点至折扣率
						if (this.textBoxDiscount.Enabled == true)
						{
							e.Handled = true;
							this.textBoxDiscount.SelectAll();
							this.textBoxDiscount.Focus();
						}
						break;

					// textBoxPrice is disabled by SetButtonsState either when AllowModifyPrice is
					// off or when the loaded bill is checked out, and the message box appears in
					// both cases.
					case Keys.F4:
						// 焦点至单价
						if (this.textBoxPrice.Enabled == true)
						{
							e.Handled = true;
							this.textBoxPrice.SelectAll();
							this.textBoxPrice.Focus();
						}
						else
						{
							MessageBox.Show(this, "您现在的系统设置不允许您修改单价。", "不允许修改单价",
								MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
						}
						break;

                    // 结账
					case Keys.F5:
						// 结账
						if (this.buttonCheckOut.Enabled == true)
						{
							e.Handled = true;
							this.buttonCheckOut.Focus();
							this.buttonCheckOut_Click(sender, e);
						}
						break;

					// F6 and F7 call their handlers without first testing the button's Enabled
					// state.
					case Keys.F6:
						// 输入商品
						e.Handled = true;
						this.buttonInputMerchandise.Focus();
						this.buttonInputMerchandise_Click(sender, e);
						break;

					case Keys.F7:
						// 输入数量
						e.Handled = true;
						this.buttonInputAmount.Focus();
						this.buttonInputAmount_Click(sender, e);
						break;

					// 选择商品
					case Keys.F8:
						if (this.buttonSelectMerchandise.Enabled == true)
						{
							e.Handled = true;
							this.buttonSelectMerchandise.Focus();
							this.buttonSelectMerchandise_Click(sender, e);
						}
						break;

					// 挂单
					case Keys.F9:
						if (this.buttonResume.Enabled == true)
						{
							e.Handled = true;
							this.buttonResume.Focus();
							this.buttonResume_Click(sender, e);
						}
						break;

					// 删行
					case Keys.F10:
						if (this.buttonDeleteRow.Enabled == true)
						{
							e.Handled = true;
							this.buttonDeleteRow.Focus();
							this.buttonDeleteRow_Click(sender, e);
						}
						break;

					// 删单
					case Keys.F11:
						if (this.buttonDeleteBill.Enabled == true)
						{
							e.Handled = true;
							this.buttonDeleteBill.Focus();
							this.buttonDeleteBill_Click(sender, e);
						}
						break;

					// 小票
					case Keys.F12:
						if (this.buttonPrint.Enabled == true)
						{
							e.Handled = true;
							this.buttonPrint.Focus();
							this.buttonPrint_Click(sender, e);
						}
						break;

					// 右
					case Keys.Right:
						// Right is listed but does nothing and is not marked handled.
						break;
				}

			}
		}
		//设置上键
		private void PressKeyUp()
		{
			// Moves to the previous grid row in the current column and wraps to the last row from
			// the top, then reloads the line's data through RefreshSellData.
			if (this.dataGridViewDetail.RowCount > 0)
			{
				Point currentPoint = this.dataGridViewDetail.CurrentCellAddress;
				// Example: with 5 rows and the current row at 0, the else branch moves to row 4;
				// from row 3 it moves to row 2.
				if (currentPoint.Y > 0)
				{
					this.dataGridViewDetail.CurrentCell = this.dataGridViewDetail[
						this.dataGridViewDetail.CurrentCellAddress.X, 
						this.dataGridViewDetail.CurrentCellAddress.Y - 1];

					this.RefreshSellData();
				}
				else
				{
					this.dataGridViewDetail.CurrentCell = this.dataGridViewDetail[
						this.dataGridViewDetail.CurrentCellAddress.X, 
						this.dataGridViewDetail.RowCount - 1];
					this.RefreshSellData();
				}


				// After the row changes, the focused entry box has its text selected again, so
				// typing replaces the value instead of appending to it.
				if (this.ActiveControl == this.textBoxMerchandiseCode)
				{
					this.textBoxMerchandiseCode.SelectAll();
				}
				else if (this.ActiveControl == textBoxPrice)
				{
					this.textBoxPrice.SelectAll();
				}
				else if (this.ActiveControl == textBoxDiscount)
				{
					this.textBoxDiscount.SelectAll();
				}
			}
		}

		//设置下键
		private void PressKeyDown()
		{
			// Mirror of PressKeyUp: moves to the next row and wraps from the last row back to row
			// 0.
			if (this.dataGridViewDetail.RowCount > 0)
			{
				Point currentPoint = this.dataGridViewDetail.CurrentCellAddress;
				
				// Example: with 5 rows, row 2 moves to row 3, and row 4 (RowCount - 1) wraps to
				// row 0.
				if (currentPoint.Y < this.dataGridViewDetail.RowCount - 1) 
				{
					this.dataGridViewDetail.CurrentCell = this.dataGridViewDetail[
						this.dataGridViewDetail.CurrentCellAddress.X, 
						this.dataGridViewDetail.CurrentCellAddress.Y + 1];
					this.RefreshSellData();
				}
				else
				{
					this.dataGridViewDetail.CurrentCell = this.dataGridViewDetail[
						this.dataGridViewDetail.CurrentCellAddress.X, 0];
					this.RefreshSellData();
				}

				if (this.ActiveControl == this.textBoxMerchandiseCode)
				{
					this.textBoxMerchandiseCode.SelectAll();
				}
				else if (this.ActiveControl == textBoxPrice)
				{
					this.textBoxPrice.SelectAll();
				}
				else if (this.ActiveControl == textBoxDiscount)
				{
					this.textBoxDiscount.SelectAll();
				}
			}
		}
		#endregion

		/// <summary>
		/// Enter runs the same bill reload as leaving the box.
		/// </summary>
		private void textBoxSellID_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Enter)
			{
				textBoxSellID_Leave(sender,e);
			}
		}

		private void textBoxSellID_Leave(object sender, System.EventArgs e)
		{
			RefreshBillDetail();
		}

		/// <summary>
		/// Loads the bill named in textBoxSellID and sets the labels, operating mode and button
		/// states to match its stored header. The same ErrorMessage variable is passed through
		/// every lookup, so whatever one call leaves in it is what the next empty-string test sees.
		/// </summary>
		private void RefreshBillDetail()
		{
			string ErrorMessage = "";
			string sellID = this.textBoxSellID.Text.Trim();

			// Sell IDs are limited to 20 characters; a longer or otherwise invalid ID takes the
			// final else branch and focus goes back to the ID box.
			ClassData.CheckStringLength(sellID, 20, "销售单编号", ref ErrorMessage);

			if (ErrorMessage == "")
			{
				// SellBaseInfoSaved records whether a header row already exists for this ID; it is
				// false for an ID that has not been saved yet.
				bool SellBaseInfoExist = this.SellBaseInfoExist(sellID, ref ErrorMessage);
				if (ErrorMessage == "")
				{			
					if (SellBaseInfoExist == true)
					{
						this.SellBaseInfoSaved = true;
					}
					else
					{
						this.SellBaseInfoSaved = false;
					}
					
					{
						// The detail grid is loaded and the ID box made read-only before the state
						// checks, so the loaded bill's ID cannot be edited from here on.
						this.RefreshDetail(sellID.Trim());
						
						this.textBoxSellID.ReadOnly = true; 
						
						//检查是否为退货
						if (IsReturnSell(sellID,ref ErrorMessage) == true)
						{
							//退货
							labelReturn.Visible = true;
							// A return bill shows the return label and a red total, and sets
							// OperatingMode, which later decides between the 实收 and 实退 wording.
							this.OperatingMode = "退货";
							labelSum.ForeColor = Color.Red;
						}
						else
						{
							labelSum.ForeColor = Color.Black;
							
							// When the return check fails, the error is shown and OperatingMode
							// and labelReturn keep their previous values.
							if (ErrorMessage == "")
							{
								labelReturn.Visible = false;
								this.OperatingMode = "销售";
							}
							else
							{
								MessageBox.Show(this, ErrorMessage, "获得业务类型失败",
									MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
							}
						}

						//显示应收还是赊账
						this.labelOnCer.Visible = false;
						this.labelGather.Visible = false;
						// Both state labels are hidden first, then at most one is shown: the
						// gather label for "收应收款" or the credit label for "已赊账".
						string checkState = this.GetCheckState(sellID, ref ErrorMessage);
						if (checkState == "收应收款")
						{
							this.labelGather.Visible = true;
						}
						else
						{
							if (checkState == "已赊账")
							{
								this.labelOnCer.Visible = true;
							}
							else
							{
								if (ErrorMessage != "")
								{
									MessageBox.Show(this, ErrorMessage, "获得结账状态失败",
										MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
								}
							}
						}

						// CheckedOut treats "已结账", "已赊账" and "收应收款" as closed; an open bill gets
						// editable controls and focus on the merchandise code box.
						if (this.CheckedOut(sellID) == false)
						{
							this.SetButtonsState(true);
							this.textBoxMerchandiseCode.SelectAll();
							this.textBoxMerchandiseCode.Focus();
						}
						else
						{
							decimal SumMoney = this.GetSumMoneyInBaseInfo(sellID,ref ErrorMessage);
							decimal SumIntegral = this.GetSumIntegralInBaseInfo(sellID, ref ErrorMessage);
							
							// Outside receivable collection, totals are shown unsigned: a stored
							// total of -35.50 is displayed as "总金额：35.50元".
							if (checkState != "收应收款")
							{
								SumMoney = Math.Abs(SumMoney);
							}

							this.labelSum.Text = "总金额：" + SumMoney.ToString("0.00") + "元";
							// The points line is added only when the value is non-zero;
							// "0.#######" drops trailing zeros, so 12.50 prints as "12.5".
							if (SumIntegral != 0)
							{
								this.labelSum.Text += "\n获得积分：" + SumIntegral.ToString("0.#######");
							}

							if (ErrorMessage == "")
							{
								decimal GatherMoney = this.GetGatherInBaseInfo(sellID,ref ErrorMessage);

								if (checkState != "收应收款")
								{
									GatherMoney = Math.Abs(GatherMoney);
								}
								
								if (ErrorMessage == "")
								{
									// The collected amount appears only when it differs from the
									// total after the same Abs step; for example, a total of 35.50
									// with 40.00 collected adds a 实收 line of 40.00 for a sale or a
									// 实退 line for a return.
									if (SumMoney != GatherMoney)
									{

										if (OperatingMode == "销售")
										{
											this.labelSum.Text += "\n实收金额：" + GatherMoney.ToString("0.00") + "元";
										}
										else
										{
											this.labelSum.Text += "\n实退金额：" + GatherMoney.ToString("0.00") + "元";
										}
									}
								}
								else
								{
									MessageBox.Show(this, ErrorMessage, "获得实收金额失败",
										MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
								}
							}
							else
							{
								MessageBox.Show(this, ErrorMessage, "获得总金额失败",
									MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
							}

							// A closed bill gets focus on the print button; SetButtonsState(false)
							// enables printing and disables every editing control.
							this.buttonPrint.Focus();
							this.SetButtonsState(false);
							this.textBoxDiscount.Text = "";
						}
						
						// 显示买方基本信息
						this.ShowBuyerInfo();

						// 检查是否存在挂单
						if (this.ExistHungUp(ref ErrorMessage) == true)
						{
							this.buttonResume.ForeColor = Color.Red;
						}
						else
						{
							this.buttonResume.ForeColor = Color.Black;
						}
					}
				}
				else
				{
					// Reached when SellBaseInfoExist reported an error; the error code is appended
					// to that message before it is shown.
					ErrorMessage += "错误代码：0504111034。检查销售信息失败。\n";
					MessageBox.Show(this, ErrorMessage, "检查销售信息失败",
						MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				}

			}
			else
			{
				MessageBox.Show(this, ErrorMessage, "销售单编号无效",
					MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				this.textBoxSellID.SelectAll();
				this.textBoxSellID.Focus();
			}
		}

		/// <summary>
		/// Shows the bill's buyer. The raw code from GetCustom goes into the text box first and is
		/// replaced by the customer name if one is found. A member code sets the member label and
		/// the member fields instead.
		/// </summary>
		private void ShowBuyerInfo()
		{
			string custom = GetCustom();
			this.textBoxCustom.Text = custom;

			if (custom != "")
			{
				// 客户名称
				string CustomName = "";
				// 会员姓名
				string MemberName = "";
				// 会员等级
				string MemberLevel = "";
				
				// The lookup fills at most one meaningful path: a customer name, or a member name
				// and level.
				GetCustomOrMemberName(custom, ref CustomName, ref MemberName, ref MemberLevel);
				
				// A regular customer clears all member state, so member pricing from an earlier
				// bill does not carry over.
				if (CustomName != "")
				{
					this.textBoxCustom.Text = CustomName;

					labelMemberInfo.Hide();
					this.IsMemberBuying = false;
					this.CurrentMemberID = "";
					this.CurrentMemberLevel = "";
				}
				else
				{
					// If neither name is found, the text box keeps the raw code and the member
					// fields are left unchanged.
					if (MemberName != "")
					{
						this.labelMemberInfo.Text = MemberName + "[" + MemberLevel + "]";
						this.labelMemberInfo.Show();
					
						if (textBoxCustom.Enabled == true)
						{
							// The label background follows the enabled look of textBoxCustom, so
							// it matches the box it sits over.
							this.labelMemberInfo.BackColor = SystemColors.Window;
						}
						else
						{
							this.labelMemberInfo.BackColor = SystemColors.ButtonFace;
						}

						this.IsMemberBuying = true;
						this.CurrentMemberID = custom;
						this.CurrentMemberLevel = MemberLevel;
					}
				}
			}
			else
			{
				labelMemberInfo.Hide();
			}
		}

		/// <summary>
		/// Reads the 总金额 column of the header row keyed by the current user ID and the sell ID; the
		/// next two methods read other columns of the same row.
		/// </summary>
		private decimal GetSumMoneyInBaseInfo(string SellID,ref string ErrorMessage)
		{
			decimal SumMoney = ClassDatabase.LocalSelectDecimalData(FormMain.LocalConnectionString, "POS销售单基本信息", 
				"用户编号", POSRunningState.UserID,
				"销售单编号", SellID,
				"总金额", ref ErrorMessage);

			return SumMoney;
		}

		private decimal GetSumIntegralInBaseInfo(string SellID, ref string ErrorMessage)
		{
			decimal SumIntegral = ClassDatabase.LocalSelectDecimalData(FormMain.LocalConnectionString, "POS销售单基本信息",
				"用户编号", POSRunningState.UserID,
				"销售单编号", SellID,
				"获得积分", ref ErrorMessage);

			return SumIntegral;
		}

		/// <summary>
		/// Reads 销售收入, the amount actually collected, which RefreshBillDetail compares with the
		/// total.
		/// </summary>
		private decimal GetGatherInBaseInfo(string SellID, ref string ErrorMessage)
		{
			decimal GatherMoney = ClassDatabase.LocalSelectDecimalData(FormMain.LocalConnectionString, "POS销售单基本信息", 
				"用户编号", POSRunningState.UserID,
				"销售单编号", SellID,
				"销售收入", ref ErrorMessage);
			return GatherMoney;
		}

		/// <summary>
		/// Switches the form between editing an open bill (true) and viewing a closed one (false);
		/// printing is enabled only in the second state.
		/// </summary>
		private void SetButtonsState(bool state)
		{
			this.buttonCheckOut.Enabled = state;

			// Credit sale needs both the terminal parameter and an open bill.
			if (POSParameters.AllowOnCredit == true && state != false)
			{
				this.buttonOnCredit.Enabled = true;
			}
			else
			{
				this.buttonOnCredit.Enabled = false;
			}

			this.buttonDeleteRow.Enabled = state;

			this.buttonDeleteBill.Enabled = state;

			this.buttonInputMerchandise.Enabled = state;

			this.buttonInputAmount.Enabled = state;

			this.buttonSelectMerchandise.Enabled = state;

			this.buttonRecivableGather.Enabled = state;

			this.textBoxMerchandiseCode.Enabled = state;

			this.textBoxCustom.Enabled = state;

			// When price changes are not allowed, discount and price stay disabled even for an
			// open bill, which overrides any earlier Enabled = true.
			if (POSParameters.AllowModifyPrice == true)
			{
				this.textBoxDiscount.Enabled = state;
				this.textBoxPrice.Enabled = state;
			}
			else
			{
				this.textBoxDiscount.Enabled = false;
				this.textBoxPrice.Enabled = false;
			}

			this.buttonPrint.Enabled = !state;

			this.buttonBillDiscount.Enabled = state;
		}




		/// <summary>
		/// Returns true when the stored 结账状态 is one of the three closed states, and false
		/// otherwise.
		/// </summary>
		private bool CheckedOut(string SellID)
		{
			bool back = false;
			string ErrorMessage = "";

			string checkState = ClassDatabase.LocalSelectData(FormMain.LocalConnectionString, "POS销售单基本信息",
				"用户编号", POSRunningState.UserID,
				"销售单编号", SellID,
				"结账状态", ref ErrorMessage);

			// On a lookup error the result stays false, so the bill is treated as still open.
			if (ErrorMessage == "")
			{
				if (checkState == "已结账" || checkState == "已赊账" || checkState == "收应收款")
				{
					back = true;
				}
			}
			else
			{
				ErrorMessage += "错误代码：0504052137。检查结账状态失败。\n";
			}
			
			return back;
		}

		/// <summary>
		/// Acts only while the button has focus; keyboard shortcuts and other handlers focus it
		/// before calling this.
		/// </summary>
		private void buttonNewCustom_Click(object sender, System.EventArgs e)
		{
			if (this.buttonNewCustom.Focused == true)
			{
				NewCustom();
			}
		}

		#region 返回顾客显示屏内容

		/// <summary>
		/// A sale cannot start without the cash receiving account; if it is missing, the user is
		/// told to set it in the management client, ForceQuit is set, and the form is closed.
		/// </summary>
		private void NewCustom()
		{
			if (POSParameters.POSSellToAccount == "" || POSParameters.POSSellToAccount == null)
			{
				MessageBox.Show(this, "您尚未设置本收款机(POS)的现金收入收款账户。\n\n这可能是由于您在第二十三次升级之后没有进行本收款机(POS)的参数设置，请您使用管理端的基本信息管理菜单" +
					"中的收款机(POS)基本信息管理功能对本收款机(POS)的各项参数进行正确设置，然后重新启动本功能。", "参数无效",
					MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				this.ForceQuit = true;
				this.Close();
			}
			else
			{
				NextCustom();
			}
		}

		/// <summary>
		/// Does nothing when no display port is configured or the port is "无顾显"; if the port fails
		/// to open, the screen is left as it is.
		/// </summary>
		private void ClearCustomMonitor()
		{
			if (this.POSParameters.CustomMonitorPort != "" && this.POSParameters.CustomMonitorPort != "无顾显")
			{	
				ClassLibraryOperation.POSLED.ClassPOSLED classPOSLED = new ClassLibraryOperation.POSLED.ClassPOSLED(this.POSParameters.CustomMonitorPort);
				
				if (classPOSLED.Open() == true)
				{
					classPOSLED.ClearScreen();
					classPOSLED.Close();
				}
			}
		}
		
		/// <summary>
		/// Resets per-sale state (the low-price password flag, the customer display and the member
		/// fields) before a new sell ID is requested.
		/// </summary>
		private void NextCustom()
		{
			POSRunningState.lowPricePasswordInputted = false;
			this.CustomMonitorUsing = false;
			this.ClearCustomMonitor();
			
			this.labelMemberInfo.Text = "";
			this.labelMemberInfo.BackColor = this.textBoxCustom.BackColor;
			this.IsMemberBuying = false;

			this.CurrentMemberID = "";
			this.CurrentMemberLevel = "";
			
			this.buttonOnCredit.Enabled = POSParameters.AllowOnCredit;

			// With no POS ID or warehouse, SetPOSID runs instead of creating a bill, so no sell ID
			// is generated for an unconfigured terminal.
			if (this.POSParameters.POSID == "" || this.POSParameters.Warehouse == "")
			{						
				SetPOSID();
			}
			else
			{							
				
				string ErrorMessage = "";
				string SellID = FormMain.POS.GetNewSellID(FormMain.LocalConnectionString, POSRunningState.UserID, this.POSParameters.POSID,
					ref ErrorMessage);

				if (ErrorMessage == "")
				{
					this.SetNewCustomState(SellID, ref ErrorMessage);
				}
				else
				{
					ErrorMessage += "错误代码：0504060836。自动生成销售单编号失败。\n";
					MessageBox.Show(this, ErrorMessage, "自动生成销售单编号失败",
						MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					// On failure focus returns to the new-customer button, so pressing it again
					// retries.
					this.buttonNewCustom.Focus();

				}
			}
		}

		/// <summary>
		/// Puts the form into the state of a blank new sale for the given ID. RefreshDetail loads
		/// that ID's grid, and SetButtonsState(true) then applies the permission rules.
		/// </summary>
		private void SetNewCustomState(string sellID, ref string errorMessage)
		{
			this.CurrentDiscount = 100;
			this.textBoxDiscount.Text = "100";
			// This Enabled = true is overridden by SetButtonsState below when AllowModifyPrice is
			// off.
			this.textBoxDiscount.Enabled = true;
			
			this.textBoxSellID.Text = sellID;
			this.textBoxSellID.Enabled = true;
			
			this.textBoxCustom.Text = "POS零售客户";
			this.textBoxCustom.Enabled = true;

			this.textBoxPrice.Text = "";

			// The new bill has no header row yet, which RefreshBillDetail would find as
			// SellBaseInfoExist = false.
			this.SellBaseInfoSaved = false;
			this.labelSum.Text = "总金额：0.00元";
			this.labelSum.ForeColor = Color.Black;

			this.RefreshDetail(this.textBoxSellID.Text.Trim());

			this.SetButtonsState(true);
			
			this.labelReturn.Visible = false;
			this.labelOnCer.Visible = false;
			this.labelGather.Visible = false;
			this.OperatingMode = "销售";

			// A red resume button signals that suspended bills exist.
			if (this.ExistHungUp(ref errorMessage) == true)
			{
				this.buttonResume.ForeColor = Color.Red;
			}
			else
			{
				this.buttonResume.ForeColor = Color.Black;
			}

			this.textBoxMerchandiseCode.Text = "";
			this.textBoxMerchandiseCode.Focus();

		}

		#endregion


		#region 设置POS参数

		/// <summary>
		/// Changes the POS number. It requires focus on the button, no unuploaded sales and a
		/// confirmed user, then runs the parameter dialog, refreshes the ID ranges and starts a new
		/// sale.
		/// </summary>
		private void buttonSystemParameter_Click(object sender, System.EventArgs e)
		{
			if (this.buttonSystemParameter.Focused == true)
			{
				string ErrorMessage = "";

				bool existUnuploadData = this.ExistUnuploadData(ref ErrorMessage);

				if (ErrorMessage == "")
				{
					// Changing the terminal number is refused while any sale is still unposted,
					// and focus moves to the upload button.
					if (existUnuploadData == false)
					{
						FormConfirmUser formConfirmUser = new FormConfirmUser("设置收款机编号");

						if (formConfirmUser.ShowDialog(this) == DialogResult.OK)
						{
							// 设置收款机编号
							FormPOSSystemParameter formPOSSystemParameter = new FormPOSSystemParameter(this);
							formPOSSystemParameter.ShowDialog(this);
							
							this.labelPOSID.Text = "本机编号：" + this.POSParameters.POSID;
							this.labelWarehouse.Text = this.POSParameters.Warehouse;

							if (ErrorMessage == "")
							{
								// 下载新的号码段
								this.SynchronizationDailyCollectID(ref ErrorMessage);
								this.SynchronizationPOSSellID(ref ErrorMessage);
								
								if (ErrorMessage != "")
								{
									MessageBox.Show(this, "使用新的收款机（POS）编号时需要重新设定系统参数，系统在下载这些参数是发生错误" +
										"，请参看以下信息：\n\n" + ErrorMessage + "\n\n为了确保账目准确，您必须在正确设置这些参数之后才能" +
										"开始使用收款机（POS）进行销售。\n\n您可以使用“下载销售用数据”（Ctrl+F3）功能进行设置，也可以" +
										"退出后重新登录以便系统能够自动的进行设置。", "下载收款机（POS）参数失败",
										MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
									this.buttonDownloadBaseInfo.Focus();
								}
							}
							else
							{
								ErrorMessage += "错误代码：0504071653。获得本收款机所属仓库失败。\n";
								MessageBox.Show(this, ErrorMessage, "获得本收款机所属仓库失败",
									MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
								this.buttonSystemParameter.Focus();
							}

							// After the dialog, a new sale is started through the focused-button
							// path so buttonNewCustom_Click's focus check passes.
							this.buttonNewCustom.Focus();
							this.buttonNewCustom_Click(sender, e);
						}
					}
					else
					{
						MessageBox.Show(this, "在设置本机的收款机编号之前，需要将本机中的销售数据全部上传。目前本机中还有尚未上传的数据，您现在还不能设置本机的收款机编号。", "设置收款机编号失败",
							MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
						this.buttonUpload.Focus();
					}
				}
				else
				{
					MessageBox.Show(this, ErrorMessage, "检查销售数据失败",
						MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				}
			}
		}

		/// <summary>
		/// 检查是否还有尚未上传的数据
		/// </summary>
		private bool ExistUnuploadData(ref string ErrorMessage)
		{
			// 如果存在是否已记账为否的销售单则返回真
			bool existUnuploadData = ClassDatabase.LocalDataExist(FormMain.LocalConnectionString, "POS销售单基本信息",
				"用户编号", POSRunningState.UserID, "是否已记账", "否",
				ref ErrorMessage);

			return existUnuploadData;
		}

		/// <summary>
		/// Fills the terminal parameters through ref arguments. When logged in they come from the
		/// server, keyed by this computer's serial number; otherwise they come from the XML app
		/// config. In both cases the money-box button is set at the end.
		/// </summary>
		private bool GetPOSID(ref string POSID, ref string warehouseName, ref string printerMode, ref string printPort, ref string customMonitorPort, ref string openBoxCommandString
			, ref string POSBillHeader1, ref string POSBillHeader2, ref string POSBillHeader3, ref string POSBillHeader4, ref string POSBillTail1
			, ref string POSBillTail2, ref bool AllowOnCredit, ref bool AllowModifyPrice, ref bool AutoPrintList
			, ref bool POSOnline, ref bool POSShowSummary, ref string POSSellToAccount, ref bool POSNotChangeFocus
			, ref bool sumAmount, ref string lowPricePassword, ref string POSBillMode)
		{
			bool back = false;
			String ErrorMessage = "";

			// Online, the result is true only when the server lookup succeeds; empty printer mode
			// and port then fall back to "58" and "LPT1".
			if (FormMain.loginState == "已登录")
			{
				string computerSN = ClassData.GetComputerSN();
				if (FormMain.POS.GetPOSID(computerSN, ref POSID, ref warehouseName, 
					ref printerMode, ref printPort,ref customMonitorPort, ref openBoxCommandString
					, ref POSBillHeader1, ref POSBillHeader2, ref POSBillHeader3, ref POSBillHeader4
					, ref POSBillTail1, ref POSBillTail2, ref AllowOnCredit
					, ref AllowModifyPrice, ref AutoPrintList, ref POSOnline
					, ref POSShowSummary, ref POSSellToAccount, ref POSNotChangeFocus, 
					ref sumAmount, ref lowPricePassword, ref POSBillMode, ref ErrorMessage) == true)
				{
					//如果参数尚未设置则设为默认
					if (printerMode == "")
					{
						printerMode = "58";
					}

					// The port default, like the printer mode, is tested against the value just
					// read, so "LPT1" is used only when the server returned no port.
					if (printPort == "")
					{
						printPort = "LPT1";
					}
		

					back = true;
				}
			}
			else
			{
				// Offline, each value is read by key from the app config file, and the result is
				// true whatever the reads report.
				ClassXML.Read(FormMain.AppConfigFileName, "POSID", ref POSID, ref ErrorMessage);
				ClassXML.Read(FormMain.AppConfigFileName, "Warehouse", ref warehouseName, ref ErrorMessage);
				ClassXML.Read(FormMain.AppConfigFileName, "OpenCommandString", ref openBoxCommandString, ref ErrorMessage);
				ClassXML.Read(FormMain.AppConfigFileName, "POSPrinterMode", ref printerMode, ref ErrorMessage);
				ClassXML.Read(FormMain.AppConfigFileName, "POSPrinterPort", ref printPort, ref ErrorMessage);
				ClassXML.Read(FormMain.AppConfigFileName, "CustomMonitorPort", ref customMonitorPort, ref ErrorMessage);
				ClassXML.Read(FormMain.AppConfigFileName, "POSBillHeader1", ref POSBillHeader1, ref ErrorMessage);
				ClassXML.Read(FormMain.AppConfigFileName, "POSBillHeader2", ref POSBillHeader2, ref ErrorMessage);
				ClassXML.Read(FormMain.AppConfigFileName, "POSBillHeader3", ref POSBillHeader3, ref ErrorMessage);
				ClassXML.Read(FormMain.AppConfigFileName, "POSBillHeader4", ref POSBillHeader4, ref ErrorMessage);
				ClassXML.Read(FormMain.AppConfigFileName, "POSBillTail1", ref POSBillTail1, ref ErrorMessage);
				ClassXML.Read(FormMain.AppConfigFileName, "POSBillTail2", ref POSBillTail2, ref ErrorMessage);
				ClassXML.Read(FormMain.AppConfigFileName, "AllowOnCredit", ref AllowOnCredit, ref ErrorMessage);
				ClassXML.Read(FormMain.AppConfigFileName, "AllowModifyPrice", ref AllowModifyPrice, ref ErrorMessage);
				ClassXML.Read(FormMain.AppConfigFileName, "AutoPrintList", ref AutoPrintList, ref ErrorMessage);
				ClassXML.Read(FormMain.AppConfigFileName, "POSOnline", ref POSOnline, ref ErrorMessage);
				ClassXML.Read(FormMain.AppConfigFileName, "POSShowSummary", ref POSShowSummary, ref ErrorMessage);
				ClassXML.Read(FormMain.AppConfigFileName, "POSSellToAccount", ref POSSellToAccount, ref ErrorMessage);
				ClassXML.Read(FormMain.AppConfigFileName, "POSNotChangeFocus", ref POSNotChangeFocus, ref ErrorMessage);
				ClassXML.Read(FormMain.AppConfigFileName, "SumAmount", ref sumAmount, ref ErrorMessage);
				ClassXML.Read(FormMain.AppConfigFileName, "POSBillMode", ref POSBillMode, ref ErrorMessage);
				// The low-price password is not read offline and is always cleared.
				lowPricePassword = "";

				back = true;
			}

			// 设置钱箱按钮
			if (openBoxCommandString == "")
			{
				// The money-box button is enabled only when an open command string exists; this
				// runs in both branches and after a failed server lookup too.
				this.buttonOpenMoneyBox.Enabled = false;
			}
			else
			{
				this.buttonOpenMoneyBox.Enabled = true;
			}

			return back;
		}
		#endregion
	}

}
