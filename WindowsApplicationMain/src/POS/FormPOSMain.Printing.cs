/*
 * Prints sales receipts and credit-collection slips for the POS form, and drives the customer
 * display. Thermal receipts are laid out as text 32 columns wide, or 42 when printerMode is "80".
 * Full-page, half-page and third-page bills are instead filled as report parameters and sent to a
 * report printer, and PrintBill() picks between the two by POSBillMode. Both receipt routines call
 * SetHeaderTailInfo first, so empty header and tail settings are filled before printing. Once an
 * item price is shown on the customer display, CustomMonitorUsing is set and the clock timer stops
 * writing the time there.
 */
#pragma warning disable 1591

namespace WindowsApplicationMain.POS
{
	public partial class FormPOSMain : System.Windows.Forms.Form
	{
		/// <summary>
		/// Sums payments and change for one sale from the payment table, and item quantities from
		/// the detail table, for the current user. Outputs are only overwritten when a sum is not
		/// null, so a sale with no rows keeps the caller's values, usually 0. Any exception appends
		/// its message to errorMessage and returns false, and outputs set before the failure keep
		/// their new values.
		/// </summary>
		private bool GetPayMoneyInfo(string SellID, ref decimal fkMoney, ref decimal returnMoney, ref decimal amountTotal, ref string errorMessage)
		{
			bool boolOperationResult = false;
			try
			{
				string connectionString = FormMain.LocalConnectionString;
				System.Data.OleDb.OleDbConnection connection = new System.Data.OleDb.OleDbConnection(connectionString);
				System.Data.OleDb.OleDbCommand SelectMoneyCmd = new System.Data.OleDb.OleDbCommand();
				SelectMoneyCmd.Connection = connection;
				// The placeholders are positional, so the user ID must be added before the sale
				// ID.
				SelectMoneyCmd.CommandText = "select sum(顾客付款), sum(找零金额) from POS销售单付款信息 where 用户编号=? and 销售单编号=?";
				SelectMoneyCmd.Parameters.AddWithValue("@UserID", "" + POSRunningState.UserID);
				SelectMoneyCmd.Parameters.AddWithValue("@SellID", SellID ?? "");
				SelectMoneyCmd.Connection.Open();
				System.Data.OleDb.OleDbDataReader TempDataReader = SelectMoneyCmd.ExecuteReader();
				if (TempDataReader.Read())
				{
					if (!TempDataReader.IsDBNull(0))
					{
						// The direct cast needs the provider to return the sum as decimal; any
						// other type throws and is reported through the catch.
						fkMoney = (decimal)TempDataReader.GetValue(0);
					}
					if (!TempDataReader.IsDBNull(1))
					{
						returnMoney = (decimal)TempDataReader.GetValue(1);
					}
				}
				TempDataReader.Close();

				// The same command and its two parameters are reused, so the second query is
				// filtered by the same user and sale.
				SelectMoneyCmd.CommandText = "select sum(销售数量) from POS销售单详细信息 where 用户编号=? and 销售单编号=?";
				object TempObject = SelectMoneyCmd.ExecuteScalar();
				// SUM over no rows gives DBNull rather than null, so both checks are needed before
				// parsing.
				if (TempObject != null && !System.Convert.IsDBNull(TempObject))
				{
					string strTempObject = TempObject.ToString();
					amountTotal = decimal.Parse(strTempObject);
				}
				SelectMoneyCmd.Connection.Close();
				boolOperationResult = true;
			}
			catch (System.Exception e)
			{

				errorMessage = errorMessage + e.Message;
			}
			return boolOperationResult;
		}

		/// <summary>
		/// Writes one sale receipt line by line to the receipt printer. When operationType contains
		/// 退货, quantities, line amounts, paid money and item total are printed with their signs
		/// flipped, and the savings line is left out. NotShowRetailPrice selects the shorter item
		/// layout without the retail price column.
		/// </summary>
		private void PrintList(System.Data.DataSet POSSellDS, bool NotShowRetailPrice, string operationType, string billID, string staffName, decimal paiedMoney, decimal changeMoney, decimal amountTotal, string memberInfoString, string customInfoString, string customName)
		{
			bool isReturnOrder = false;
			if (operationType.IndexOf("退货") >= 0)
			{
				isReturnOrder = true;
			}

			SetHeaderTailInfo();

			// Source of padding spaces; Substring takes as many as a line needs to right-align an
			// amount.
			string spaceReplacedString = "                                                            ";
			int PrinterWidthNumber = 32;
			string showDate = System.DateTime.Now.ToString("时间:yyyy-MM-dd HH:mm:ss POS:") + POSParameters.POSID;
			string showBillMan = "单号:" + billID + " 收款:" + staffName;
			if (POSParameters.printerMode == "80")
			{
				PrinterWidthNumber = 42;
				showDate = System.DateTime.Now.ToString("日期/时间:yyyy-MM-dd HH:mm:ss    POSNo:") + POSParameters.POSID;
				showBillMan = "单号:" + billID + "         收款员:" + staffName;
			}

			ClassLibraryOperation.POSPrinter.POSPrinter POSprt = new ClassLibraryOperation.POSPrinter.POSPrinter(POSParameters.printerPort, PrinterWidthNumber, POSParameters.openCommandString);
			POSprt.Open();
			POSprt.SetDoubleWidth();
			POSprt.Print(POSParameters.POSBillHeader1);
			POSprt.ClearDoubleWidth();
			if (operationType != "")
			{
				POSprt.Print(operationType);
			}
			POSprt.Print("");
			POSprt.Print("地址:" + POSParameters.POSBillHeader2);
			POSprt.Print("电话:" + POSParameters.POSBillHeader3);
			POSprt.Print(POSParameters.POSBillHeader4);
			POSprt.Print("");
			POSprt.Print(showDate);
			POSprt.PrintHeader(!NotShowRetailPrice);//打印信息头
			decimal setted = 0;
			decimal showed = 0;
			for (int r = 0; r < POSSellDS.Tables[0].Rows.Count; r++)
			{
				string merchandiseName = POSSellDS.Tables[0].Rows[r]["商品名称"].ToString();
				decimal merchandiseRetailPrice = decimal.Parse(POSSellDS.Tables[0].Rows[r]["零售价"].ToString());
				decimal merchandiseSellPrice = decimal.Parse(POSSellDS.Tables[0].Rows[r]["销售单价"].ToString());
				decimal amount = decimal.Parse(POSSellDS.Tables[0].Rows[r]["销售数量"].ToString());
				decimal money = decimal.Parse(POSSellDS.Tables[0].Rows[r]["金额"].ToString());
				if (isReturnOrder)
				{
					amount = -amount;
					money = -money;
				}
				// setted accumulates retail price × quantity and showed accumulates actual line
				// amounts. Their difference is the saving printed below.
				setted += merchandiseRetailPrice * amount;
				showed += money;
				if (NotShowRetailPrice)
				{
					POSprt.PrintSellItem(merchandiseName, merchandiseSellPrice, amount, money);
				}
				else
				{
					POSprt.PrintSellItem(merchandiseName, merchandiseRetailPrice, merchandiseSellPrice, amount, money);
				}
			}
			POSprt.Print(" ");
			string showedString = showed.ToString("0.00");
			// The total prints at double width, so only half the columns are available. At width
			// 32 with a total of 123.45, the padding is 32/2 - 5 - 6 = 5 spaces. If the amount
			// string is longer than that budget, the length is negative and Substring throws.
			string metMoney = "合计:" + spaceReplacedString.Substring(0, PrinterWidthNumber / 2 - 5 - showedString.Length) + showedString;
			POSprt.SetDoubleWidth();
			POSprt.Print(metMoney);
			POSprt.ClearDoubleWidth();
			POSprt.PrintSplitter(0);
			// Example: retail 10.00, quantity 2, line amount 18.00 gives setted 20, showed 18, and
			// a printed saving of 2.00.
			decimal youSaveDecimal = setted - showed;
			string youSaveString = youSaveDecimal.ToString("0.00");
			if (isReturnOrder)
			{
				// Only paid money and item total are negated here; changeMoney is printed as
				// passed in.
				paiedMoney = -paiedMoney;
				amountTotal = -amountTotal;
			}
			string paiedString = paiedMoney.ToString("0.00");
			// Normal-width line: 9 columns are kept for the label. At width 42 with 50.00 paid, 42
			// - 9 - 5 = 28 spaces are used.
			string payMoneyString = "付款金额:" + spaceReplacedString.Substring(0, PrinterWidthNumber - 9 - paiedString.Length) + paiedString;
			POSprt.Print(payMoneyString);
			string changedString = changeMoney.ToString("0.00");
			string returnString = "找零金额:" + spaceReplacedString.Substring(0, PrinterWidthNumber - 9 - changedString.Length) + changedString;
			POSprt.Print(returnString);
			POSprt.Print(showBillMan);
			POSprt.Print("共" + amountTotal.ToString("0.######") + "个商品");
			// Customer, member and balance lines are printed only for customers other than the
			// default name POS零售客户.
			if (customName != "POS零售客户")
			{
				POSprt.Print(" ");
				POSprt.Print("顾客:" + customName);
				if (memberInfoString != "")
				{
					POSprt.Print(memberInfoString);
				}
				if (customInfoString != "")
				{
					POSprt.Print(customInfoString);
				}
			}
			if (youSaveDecimal != 0)
			{
				if (operationType.IndexOf("退货") < 0)
				{
					string youSaveMessage = "此次消费您节省了" + youSaveString + "元。";
					POSprt.Print(youSaveMessage);
				}
			}
			POSprt.Print(" ");
			POSprt.Print(POSParameters.POSBillTail1);
			POSprt.Print(POSParameters.POSBillTail2);
			POSprt.Feed();
			POSprt.Close();
		}

		/// <summary>
		/// Loads the collection record for the sale number in textBoxSellID and prints its slip. A
		/// missing row or unparsable 总金额 prints 0 instead of failing. Any exception, including one
		/// from the printer, shows the printer-not-installed message.
		/// </summary>
		public void PrintSKD()
		{
			try
			{
				string ErrorMessage = "";
				System.Data.DataSet POSSKDS = new System.Data.DataSet();
				string sellID = textBoxSellID.Text.Trim();
				if (LoadPOSSKInfo(POSRunningState.UserID, sellID, ref POSSKDS, ref ErrorMessage))
				{
					decimal totalMoney = 0;
					try
					{
						totalMoney = decimal.Parse(POSSKDS.Tables[0].Rows[0]["总金额"].ToString());
					}
					catch
					{
						totalMoney = 0;
					}
					ClassLibraryUserInfo.ClassUserInfo userInformation = new ClassLibraryUserInfo.ClassUserInfo(FormMain.SystemParameter.UserInfoString);
					// The customer text box and the member label are joined with a space into one
					// customer line.
					PrintBill(sellID, userInformation.StaffName.Trim(), textBoxCustom.Text.Trim() + " " + labelMemberInfo.Text.Trim(), totalMoney);
				}
				else
				{
					System.Windows.Forms.MessageBox.Show(this, ErrorMessage, "装载POS销售信息失败", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
				}
			}
			catch //打印机无法初始化
			{
				System.Windows.Forms.MessageBox.Show(this, "系统中没有正确安装打印机，请您安装打印机并将其指定为默认打印机。", "打印销售小票失败", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
			}
		}
		/// <summary>
		/// Prints a short slip for a credit collection. It uses the same header block and width
		/// rules as PrintList, but has no item lines and one double-width total taken from
		/// paiedMoney.
		/// </summary>
		private void PrintBill(string billID, string staffName, string customInfo, decimal paiedMoney)
		{
			SetHeaderTailInfo();

			string spaceReplacedString = "                                                            ";
			int PrinterWidthNumber = 32;
			string showDate = System.DateTime.Now.ToString("时间:yyyy-MM-dd HH:mm:ss POS:") + POSParameters.POSID;
			string showBillMan = "单号:" + billID + " 销售:" + staffName;
			if (POSParameters.printerMode == "80")
			{
				PrinterWidthNumber = 42;
				showDate = System.DateTime.Now.ToString("日期/时间:yyyy-MM-dd HH:mm:ss    POSNo:") + POSParameters.POSID;
				showBillMan = "单号:" + billID + "         销售:" + staffName;
			}

			ClassLibraryOperation.POSPrinter.POSPrinter POSprt = new ClassLibraryOperation.POSPrinter.POSPrinter(POSParameters.printerPort, PrinterWidthNumber, POSParameters.openCommandString);
			POSprt.Open();
			POSprt.SetDoubleWidth();
			POSprt.Print(POSParameters.POSBillHeader1);
			POSprt.ClearDoubleWidth();
			POSprt.Print("收赊账款");
			POSprt.Print("");
			POSprt.Print("地址:" + POSParameters.POSBillHeader2);
			POSprt.Print("电话:" + POSParameters.POSBillHeader3);
			POSprt.Print(POSParameters.POSBillHeader4);
			POSprt.Print("");
			POSprt.Print(showDate);
			POSprt.PrintSplitter(0);
			POSprt.Print(customInfo);

			POSprt.SetDoubleWidth();
			string paiedString = paiedMoney.ToString("0.00");
			// Same half-width padding as the sale total. At width 32 with 80.00, 16 - 5 - 5 = 6
			// spaces.
			string metMoney = "合计:" + spaceReplacedString.Substring(0, PrinterWidthNumber / 2 - 5 - paiedString.Length) + paiedString;
			POSprt.Print(metMoney);
			POSprt.ClearDoubleWidth();
			POSprt.PrintSplitter(0);
			POSprt.Print(showBillMan);
			POSprt.Print("");
			POSprt.Print(POSParameters.POSBillTail1);
			POSprt.Print(POSParameters.POSBillTail2);
			POSprt.Feed();
			POSprt.Close();
		}

		/// <summary>
		/// Fills in defaults only when all six header and tail settings are empty. If even one is
		/// set, the others stay empty and print as blank lines. Changes go into POSParameters, so
		/// they last for later receipts.
		/// </summary>
		private void SetHeaderTailInfo()
		{
			if (POSParameters.POSBillHeader1 == ""
				&& POSParameters.POSBillHeader2 == ""
				&& POSParameters.POSBillHeader3 == ""
				&& POSParameters.POSBillHeader4 == ""
				&& POSParameters.POSBillTail1 == ""
				&& POSParameters.POSBillTail2 == "")
			{
				//如果小票格式信息为空，则自动从系统服务参数中获取。
				POSParameters.POSBillHeader1 = FormMain.SystemParameter.CompanyName;
				POSParameters.POSBillHeader2 = FormMain.SystemParameter.CompanyAddress;
				POSParameters.POSBillHeader3 = FormMain.SystemParameter.CompanyTel;
				POSParameters.POSBillHeader4 = "示范生财宝 全心全意为您服务";
				POSParameters.POSBillTail1 = "本系统由示范生财宝提供";
				POSParameters.POSBillTail2 = "www.vendor.example";
			}
		}

		/// <summary>
		/// Returns three lines separated by newlines: level, total points and available points,
		/// each formatted with up to two decimals. It returns an empty string if the member lookup
		/// fails, and the caller then skips the line.
		/// </summary>
		public string GetMemberInfo()
		{
			string ErrorMessage = "";
			string memberInfoString = "";

			string memberName = "";
			string levelName = "";
			decimal totalInt = 0;
			decimal availableInt = 0;
			if (FormMain.MemberBaseInfo.GetMemberIntegralInfo(CurrentMemberID, ref memberName, ref levelName, ref totalInt, ref availableInt, ref ErrorMessage))
			{
				memberInfoString = "会员等级:" + levelName + "\n总 积 分:" + totalInt.ToString("0.##") + "分\n可用积分:" + availableInt.ToString("0.##") + "分";
			}
			return memberInfoString;
		}

		/// <summary>
		/// Looks up the balance of the customer named in textBoxCustom and returns it as one line,
		/// or an empty string if the lookup fails.
		/// </summary>
		public string GetCustomInfo() 
		{
			string ErrorMessage = "";
			string customInfoString = "";
			decimal customBalance = 0;
			if (FormMain.Bargainer.GetBargainerBalance(textBoxCustom.Text.Trim(), ref customBalance, ref ErrorMessage))
			{
				// The sign is flipped for printing, so a stored balance of -150 prints as 150.00.
				customBalance = -customBalance;
				customInfoString = "欠款余额:" + customBalance.ToString("0.00") + "元";
			}
			return customInfoString;
		}

		/// <summary>
		/// Tests the customer display on POSParameters.CustomMonitorPort at 2400 baud, 8 data bits,
		/// no parity, one stop bit. It writes nine digit patterns 100 ms apart, which blocks the
		/// calling thread for about 800 ms. It then starts the clock timer. Any failure, such as a
		/// wrong port, shows a message and leaves the timer as it was.
		/// </summary>
		private void InitPort()
		{
			try
			{
				System.IO.Ports.SerialPort serialPort = new System.IO.Ports.SerialPort(POSParameters.CustomMonitorPort, 2400, System.IO.Ports.Parity.None, 8, System.IO.Ports.StopBits.One);
				serialPort.Open();
				serialPort.WriteLine("00000000");
				System.Threading.Thread.Sleep(100);
				serialPort.WriteLine("11111111");
				System.Threading.Thread.Sleep(100);
				serialPort.WriteLine("22222222");
				System.Threading.Thread.Sleep(100);
				serialPort.WriteLine("33333333");
				System.Threading.Thread.Sleep(100);
				serialPort.WriteLine("44444444");
				System.Threading.Thread.Sleep(100);
				serialPort.WriteLine("55555555");
				System.Threading.Thread.Sleep(100);
				serialPort.WriteLine("66666666");
				System.Threading.Thread.Sleep(100);
				serialPort.WriteLine("77777777");
				System.Threading.Thread.Sleep(100);
				serialPort.WriteLine("88888888");
				serialPort.Close();
				timerCustomMonitorClock.Enabled = true;
			}
			catch
			{
				System.Windows.Forms.MessageBox.Show(this, "初始化顾客显示器失败，请检查顾客显示器的端口设置是否正确。", "连接顾显失败", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
			}
		}

		/// <summary>
		/// Adds one unit of an item to the current sale. If a detail line for the item exists and
		/// SumAmount is on, that line's quantity is raised by 1, or lowered by 1 in 退货 mode,
		/// keeping its old price. Otherwise a new line is inserted, but only if the lookup left
		/// ErrorMessage empty. The display shows SellPrice whether or not the database step
		/// succeeded.
		/// </summary>
		private bool AddSellDetailInfo(string merchandiseID, string merchandiseName, string Unit, decimal RetailPrice, decimal SellPrice, ref string ErrorMessage)
		{
			bool boolOperationResult = false;
			string sellID = textBoxSellID.Text.Trim();
			int billDetailID = 0;
			decimal oldAmount = 0;
			decimal oldPrice = 0;
			// With SumAmount off, an existing line still takes the else branch, so the same item
			// gets a second detail line.
			if (SellDetailExist(sellID, merchandiseID, ref billDetailID, ref oldAmount, ref oldPrice, ref ErrorMessage) && POSParameters.SumAmount)
			{
				if (OperatingMode == "退货")
				{
					oldAmount = oldAmount - 1;
				}
				else
				{
					oldAmount = oldAmount + 1;
				}
				if (UpdateSellDetailInfo(billDetailID, oldPrice, oldAmount, ref ErrorMessage))
				{
					boolOperationResult = true;
				}
			}
			else
			{
				if (ErrorMessage == "")//没有错误
				{
					//没有已经存在的明细信息，添加一个
					if (InsertSellDetail(sellID, merchandiseID, merchandiseName, Unit, RetailPrice, SellPrice, ref ErrorMessage))
					{
						boolOperationResult = true;
					}
				}
			}

			if (POSParameters.CustomMonitorPort != "" && POSParameters.CustomMonitorPort != "无顾显")
			{
				// Set before showing the price so the clock timer stops overwriting the display
				// from now on.
				CustomMonitorUsing = true;

				ClassLibraryOperation.POSLED.ClassPOSLED monitor = new ClassLibraryOperation.POSLED.ClassPOSLED(POSParameters.CustomMonitorPort);
				if (monitor.Open())
				{
					monitor.ShowPrice(SellPrice);
					monitor.Close();
				}
			}

			return boolOperationResult;
		}

		/// <summary>
		/// Writes the current time as HH-mm-ss to the display on every tick, until a price has been
		/// shown. The port is opened and closed on each tick.
		/// </summary>
		private void timerCustomMonitorClock_Tick(object sender, System.EventArgs e)
		{
			if (!CustomMonitorUsing)
			{
				if (POSParameters.CustomMonitorPort != "" 
					&& POSParameters.CustomMonitorPort != "无顾显")
				{
					ClassLibraryOperation.POSLED.ClassPOSLED monitor = new ClassLibraryOperation.POSLED.ClassPOSLED(POSParameters.CustomMonitorPort);
					if (monitor.Open())
					{
						string currentTime = System.DateTime.Now.ToString("HH-mm-ss");
						monitor.ShowNumber(currentTime);
						monitor.Close();
					}
				}
			}
		}

		private void textBoxPrice_TextChanged(object sender, System.EventArgs e)
		{
			// Only reacts while the user is typing in the price box. Text set by code while
			// another control has focus is not sent to the display.
			if (textBoxPrice.Enabled && textBoxPrice.Focused)
			{
				if (POSParameters.CustomMonitorPort != "" 
					&& POSParameters.CustomMonitorPort != "无顾显") 
				{
					string priceString = textBoxPrice.Text.Trim();
					if (ClassLibraryCommon.ClassData.IsValidNumber(priceString)) 
					{
						decimal price = decimal.Parse(priceString);
						CustomMonitorUsing = true;
						
						ClassLibraryOperation.POSLED.ClassPOSLED monitor = new ClassLibraryOperation.POSLED.ClassPOSLED(POSParameters.CustomMonitorPort);
						if (monitor.Open())
						{
							monitor.ShowPrice(price);
							monitor.Close();
						}
					}
				}
			}
		}

		/// <summary>
		/// Applies the percentage in textBoxDiscount. Values outside 0–100, or non-numeric text,
		/// show the invalid-discount message. With an empty grid, the value is stored as
		/// CurrentDiscount and focus moves to the item code box. Otherwise the selected row is
		/// repriced from the catalog retail price. A price below the lowest allowed price is
		/// applied only after the low-price password passes.
		/// </summary>
		void PressEnterInDiscount()
		{
			if (ClassLibraryCommon.ClassData.IsValidNumber(textBoxDiscount.Text.Trim()))
			{
				decimal Discount = decimal.Parse(textBoxDiscount.Text.Trim());
				if (Discount > 100 || Discount < 0)
				{
					InvalidDiscountMessage();
				}
				else
				{

					if (dataGridViewDetail.RowCount == 0)
					{
						CurrentDiscount = Discount;
						textBoxMerchandiseCode.SelectAll();
						textBoxMerchandiseCode.Focus();//得到焦点
					}
					else
					{
						int CurrentRow = dataGridViewDetail.CurrentCellAddress.Y;
						decimal Amount = GetAmount(CurrentRow);
						operatingMerchandiseID = GetMerchandiseID(CurrentRow);
						decimal retailPrice = FormMain.MerchandiseInfo.GetPrice(operatingMerchandiseID);
						// Example: retail 12.50 at discount 80 gives 12.50 × 80 / 100 = 10.000000,
						// rounded to six decimals.
						decimal newPrice = System.Math.Round(retailPrice * Discount / 100, 6);
						if (CheckLowestPrice(operatingMerchandiseID, newPrice))
						{
							SetNewPrice(CurrentRow, newPrice, Amount);
						}
						else
						{
							if (ValidLowPricePassword())
							{
								SetNewPrice(CurrentRow, newPrice, Amount);
							}
							else
							{
								LowPriceMessage();
							}
						}
					}
				}
			}
			else
			{
				InvalidDiscountMessage();
			}
		}

		/// <summary>
		/// Writes a new price for one detail row, keeping its quantity, then refreshes the grid and
		/// the sale total. The price is shown in textBoxPrice with two to six decimals. On update
		/// failure, focus goes back to the discount box.
		/// </summary>
		private void SetNewPrice(int CurrentRow, decimal RetailPrice, decimal Amount)
		{
			string ErrorString = "";

			textBoxMerchandiseCode.Text = FormMain.MerchandiseInfo.GetMerchandiseShowName(operatingMerchandiseID);
			merchandiseNameState = "有效";
			// Assigned while the discount box has focus, so textBoxPrice_TextChanged does not echo
			// it to the display.
			textBoxPrice.Text = RetailPrice.ToString("0.00####");
			int BillDetailID = GetNumber(CurrentRow);
			if (UpdateSellDetailInfo(BillDetailID, RetailPrice, Amount, ref ErrorString))
			{
				RefreshDetail(textBoxSellID.Text.Trim());
				// Reselects the row at index BillDetailID - 1 in the refreshed grid, which matches
				// only when detail numbers count from 1 in grid order.
				SelectRow(BillDetailID - 1);
				decimal totalMoney = GetTotalMoney();
				if (!UpdateTotalMoney(totalMoney, ref ErrorString))
				{
					ErrorString += "错误代码：0604290156。更新销售基本信息总金额失败。\n";
				}
				//无论是否更新成功都进行显示
				textBoxMerchandiseCode.SelectAll();
				textBoxMerchandiseCode.Focus();//得到焦点
			}
			else
			{
				ErrorString += "错误代码：0504102249。更新销售信息失败。\n";
				System.Windows.Forms.MessageBox.Show(this, ErrorString, "更新销售信息失败", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
				textBoxDiscount.SelectAll();
				textBoxDiscount.Focus();//得到焦点
			}
		}

		private void LowPriceMessage()
		{
			System.Windows.Forms.MessageBox.Show(this, "您的系统设置不允许低于最低售价销售，但目前您输入的折扣使该商品的售价低于最低售价，请您修改折扣或售价。", "售价无效", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
			textBoxDiscount.SelectAll();
			textBoxDiscount.Focus();//得到焦点
		}

		private void InvalidDiscountMessage()
		{
			System.Windows.Forms.MessageBox.Show(this, "您输入的折扣无效。折扣只能输入0到100之间的数值，不能包含其它字符。", "折扣无效", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
			textBoxDiscount.SelectAll();
			textBoxDiscount.Focus();//得到焦点
		}

		private void textBoxDiscount_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{

		}

		private void textBoxDiscount_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			// Enter is handled here and marked Handled, so the text box's default processing of
			// the carriage return is suppressed.
			if (e.KeyChar == (char)13)
			{
				e.Handled = true;
				PressEnterInDiscount();
			}
		}

		private void PrintBill()
		{
			// "" and "POS" print the thermal receipt; 整页, 二等分 and 三等分 print the report bill. Any
			// other mode prints nothing.
			switch (POSParameters.POSBillMode)
			{
				case "":
				case "POS":
					string memberInfoString = "";
					// Member and balance lines are fetched only when they will be printed: for
					// member sales, and for customers other than the default.
					if (IsMemberBuying)
					{
						memberInfoString = GetMemberInfo();
					}
					string customInfoString = "";
					if (textBoxCustom.Text.Trim() != "POS零售客户")
					{
						customInfoString = GetCustomInfo();
					}
					// A visible return label selects the 销售单(退货) heading, which contains 退货 and so
					// makes the receipt print with flipped signs.
					if (labelReturn.Visible)
					{
						PrintList("销售单(退货)", memberInfoString, customInfoString, textBoxCustom.Text.Trim());
					}
					else
					{
						PrintList("销售单", memberInfoString, customInfoString, textBoxCustom.Text.Trim());
					}
					break;
				case "整页":
				case "二等分":
				case "三等分":
					printReportBill();
					break;
			}
		}

		#region 收赊账款单
		/// <summary>
		/// Builds the 15 report parameters for a collection slip and sends it to the report printer
		/// in the current POSBillMode. The total falls back to 0 as in PrintSKD. Any exception
		/// shows the printer-not-installed message.
		/// </summary>
		private void PrintSKDReportBill()
		{
			try
			{
				string ErrorMessage = "";
				System.Data.DataSet POSSKDS = new System.Data.DataSet();
				string sellID = textBoxSellID.Text.Trim();
				if (LoadPOSSKInfo(POSRunningState.UserID, sellID, ref POSSKDS, ref ErrorMessage))
				{
					decimal totalMoney = 0;
					try
					{
						totalMoney = decimal.Parse(POSSKDS.Tables[0].Rows[0]["总金额"].ToString());
					}
					catch
					{
						totalMoney = 0;
					}

					Microsoft.Reporting.WinForms.ReportParameter[] paras = new Microsoft.Reporting.WinForms.ReportParameter[15];
					paras[0] = new Microsoft.Reporting.WinForms.ReportParameter("商户名", POSParameters.POSBillHeader1);
					paras[1] = new Microsoft.Reporting.WinForms.ReportParameter("单号", sellID);
					paras[2] = new Microsoft.Reporting.WinForms.ReportParameter("开单日期", System.DateTime.Now.ToString());
					paras[3] = new Microsoft.Reporting.WinForms.ReportParameter("收款账户", "现金");
					paras[4] = new Microsoft.Reporting.WinForms.ReportParameter("打印日期", System.DateTime.Now.ToString());
					string customName = textBoxCustom.Text.Trim();
					if (labelMemberInfo.Text != "") 
					{
						// The member label is expected to contain '['; only the text before it is
						// appended to the customer name.
						customName += "-" + labelMemberInfo.Text.Substring(0, labelMemberInfo.Text.IndexOf("["));
					}
					paras[5] = new Microsoft.Reporting.WinForms.ReportParameter("客户名称", customName);

					string ErrorString = "";
					// Both lists are reloaded so the customer's phone and address reflect current
					// data. Entries 6 and 7 are set only inside this block.
					if (FormMain.Bargainer.Load("%", "是", "%", "%", ref ErrorString) && FormMain.MemberBaseInfo.Load(ref ErrorString)) 
					{
						//从会员表和往来单位表中获取联系电话和地址
						System.Data.DataRow[] dr = null;
						if (!IsMemberBuying) 
						{
							// Single quotes are doubled so the name stays one string literal
							// inside the DataTable filter expression.
							dr = FormMain.Bargainer.BargainerListDS.Tables[0].Select("往来单位名称='" + textBoxCustom.Text.Trim().Replace("'", "''") + "'");
						}
						else 
						{
							dr = FormMain.MemberBaseInfo.MemberBaseInfoListDS.Tables[0].Select("往来单位名称='" + textBoxCustom.Text.Replace("'", "''") + "'");
						}
						if (dr.Length > 0)
						{
							if (!IsMemberBuying)
							{
								if (dr[0]["联系电话"] == System.DBNull.Value)
								{
									paras[6] = new Microsoft.Reporting.WinForms.ReportParameter("客户电话", "");
								}
								else 
								{ 
									paras[6] = new Microsoft.Reporting.WinForms.ReportParameter("客户电话", (string)dr[0]["联系电话"]); 
								}
							}
							else 
							{
								// Member rows can have a landline and a mobile number; each
								// non-null one is added, with a space after the landline.
								string telInfo = "";
								if (dr[0]["联系电话"] != System.DBNull.Value)
								{
									telInfo += dr[0]["联系电话"].ToString() + " ";
								}
								if (dr[0]["手机电话"] != System.DBNull.Value)
								{
									telInfo += dr[0]["手机电话"].ToString();
								}
								paras[6] = new Microsoft.Reporting.WinForms.ReportParameter("客户电话", telInfo);

							}

							if (dr[0]["邮政地址"] == System.DBNull.Value)
							{
								paras[7] = new Microsoft.Reporting.WinForms.ReportParameter("客户地址", "");
							}
							else 
							{ 
								paras[7] = new Microsoft.Reporting.WinForms.ReportParameter("客户地址", (string)dr[0]["邮政地址"]); 
							}
						}
						else
						{
							paras[6] = new Microsoft.Reporting.WinForms.ReportParameter("客户电话", "");
							paras[7] = new Microsoft.Reporting.WinForms.ReportParameter("客户地址", "");
						}
					}
					// Both the amount-in-words and the formatted amount are built from the same
					// two-decimal string of the total.
					paras[8] = new Microsoft.Reporting.WinForms.ReportParameter("金额大写", ClassLibraryCommon.Money.GetCnString(totalMoney.ToString("0.00")));
					paras[9] = new Microsoft.Reporting.WinForms.ReportParameter("金额", ClassLibraryCommon.Money.getMoneyFormatString(totalMoney.ToString("0.00")));
					paras[10] = new Microsoft.Reporting.WinForms.ReportParameter("摘要", "POS机编号:"+POSParameters.POSID);
					paras[11] = new Microsoft.Reporting.WinForms.ReportParameter("电话", POSParameters.POSBillHeader3);
					paras[12] = new Microsoft.Reporting.WinForms.ReportParameter("地址", POSParameters.POSBillHeader2);

					ClassLibraryUserInfo.ClassUserInfo userInformation = new ClassLibraryUserInfo.ClassUserInfo(FormMain.SystemParameter.UserInfoString);
					// The current staff member is used as both maker and handler of the slip.
					paras[13] = new Microsoft.Reporting.WinForms.ReportParameter("制单人", userInformation.StaffName);
					paras[14] = new Microsoft.Reporting.WinForms.ReportParameter("经手人", userInformation.StaffName);

					ClassLibraryCommon.PrintReport printReport = new ClassLibraryCommon.PrintReport();

					frmYSKSKDPrint = new WindowsApplicationMain.Report.TALREFENReport.WinForm.FrmYSKSKDPrint(paras);
					printReport.printReport(frmYSKSKDPrint.reportViewer.LocalReport, POSParameters.POSBillMode);
				}
				else
				{
					System.Windows.Forms.MessageBox.Show(this, ErrorMessage, "装载POS收货款信息失败", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
				}
			}
			catch //打印机无法初始化
			{
				System.Windows.Forms.MessageBox.Show(this, "系统中没有正确安装打印机，请您安装打印机并将其指定为默认打印机。", "打印销售小票失败", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
			}
		}
		#endregion

		#region 专用报表打印
		/// <summary>
		/// Loads the sale and its payment sums, then prints the report bill for the current
		/// POSBillMode. The report with the retail price column is used unless the system
		/// NotShowRetailPrice setting is on. A failure in either load shows its own error message,
		/// and any exception shows the printer message.
		/// </summary>
		public void printReportBill()
		{
			try
			{
				string ErrorMessage = "";
				System.Data.DataSet POSSellDS = new System.Data.DataSet();
				string sellID = textBoxSellID.Text.Trim();
				if (LoadPOSSell(POSRunningState.UserID, sellID, ref POSSellDS, ref ErrorMessage))
				{
					decimal fkMoney = 0;
					decimal returnMoney = 0;
					decimal amountTotal = 0;
					if (GetPayMoneyInfo(sellID, ref fkMoney, ref returnMoney, ref amountTotal, ref ErrorMessage))
					{
						//根据隐藏零售价属性分别设定
						if (!FormMain.SystemParameter.NotShowRetailPrice)
						{
							// Each generate call is paired with the report form printed right
							// after it, so the two must change together.
							generateWithRetailPriceReportParas(POSSellDS, fkMoney, returnMoney);
							ClassLibraryCommon.PrintReport printReport = new ClassLibraryCommon.PrintReport();
							printReport.printReport(frmNewPOSBillWithPricePrint.reportViewer.LocalReport, POSParameters.POSBillMode);
						}
						else 
						{ 
							generateNoRetailPriceReportParas(POSSellDS, fkMoney,returnMoney);
							ClassLibraryCommon.PrintReport printReport = new ClassLibraryCommon.PrintReport();
							printReport.printReport(frmNewPOSBillPrint.reportViewer.LocalReport, POSParameters.POSBillMode);
						}
					}
					else
					{
						System.Windows.Forms.MessageBox.Show(this, ErrorMessage, "获得结账信息失败", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
					}
				}
				else
				{
					System.Windows.Forms.MessageBox.Show(this, ErrorMessage, "装载POS销售信息失败", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
				}
			}
			catch //打印机无法初始化
			{
				System.Windows.Forms.MessageBox.Show(this, "系统中没有正确安装打印机，请您安装打印机并将其指定为默认打印机。", "打印销售小票失败", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
			}
		}
		#endregion
	}
}

#pragma warning restore 1591
