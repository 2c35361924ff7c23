/*
 * Handlers and helpers for the POS main window that move sales data between this terminal's local
 * database and the network side, and that drive the bill navigation, practice-mode, return,
 * discount and stock buttons. The download path runs in a fixed order: CanDownloadBaseInfo first
 * clears hung-up bills and uploads pending sales, then DownLoadAllBaseInfo obtains the POS ID and
 * reloads parameters and merchandise. Practice mode swaps POSParameters.POSID for "PRA", keeps the
 * real ID in POSRunningState.SavedPOSID, and ClearPractice later deletes every local row whose key
 * starts with "PRA". Most steps report problems by appending text to a shared ErrorMessage string
 * passed by ref. Callers then test that string for "" to tell success from failure.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using System.Data.OleDb;
using ClassLibraryCommon;
using System.Diagnostics;

namespace WindowsApplicationMain.POS
{
	/// <summary>
	/// POS机主窗口。
	/// </summary>
	public partial class FormPOSMain : System.Windows.Forms.Form
	{
		/// <summary>
		/// 上传销售数据。
		/// </summary>
		/// <param name="ErrorMessage"></param>
		/// <returns></returns>
		private bool UploadSellInfo(ref string ErrorMessage)
		{
			// Result starts true and is only ever cleared. All four uploads run even when an
			// earlier one fails, and each failure appends its own text to ErrorMessage.
			bool Result = true;

			// In practice mode nothing is sent, yet the method still returns true. The caller
			// therefore treats a practice session as uploaded.
			if (POSParameters.POSID == "PRA")
			{
				MessageBox.Show(this, "现在是练习模式，您的操作数据不会被传输到网络服务器上。", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
				return Result;
			}

            if (FormMain.AutoDialInternet)
            {
                // Dialing happens before any upload is attempted, and only when automatic dialing
                // is enabled.
                ClassLibraryCommon.ClassRAS.Connect("");
            }

			// Upload order is sales header, sales detail, sales payment, then daily closing
			// records. The first three tables are keyed by 销售单编号 and the last by POS日结账单编号.
			if (!FormMain.POS.UploadNewRecord(FormMain.LocalConnectionString, POSRunningState.UserID, POSRunningState.StaffName, "POS销售单基本信息", "销售单编号", ref ErrorMessage))
			{
				Result = false;
			}
			if (!FormMain.POS.UploadNewRecord(FormMain.LocalConnectionString, POSRunningState.UserID, POSRunningState.StaffName, "POS销售单详细信息", "销售单编号", ref ErrorMessage))
			{
				Result = false;
			}
			if (!FormMain.POS.UploadNewRecord(FormMain.LocalConnectionString, POSRunningState.UserID, POSRunningState.StaffName, "POS销售单付款信息", "销售单编号", ref ErrorMessage))
			{
				Result = false;
			}
			if (!FormMain.POS.UploadNewRecord(FormMain.LocalConnectionString, POSRunningState.UserID, POSRunningState.StaffName, "POS日结账记录", "POS日结账单编号", ref ErrorMessage))
			{
				Result = false;
			}
			return Result;
		}

		/// <summary>
		/// 记录上传后更新本地数据库。
		/// </summary>
		/// <param name="TableName"></param>
		/// <param name="ErrorMessage"></param>
		/// <returns></returns>
		private bool UpdateUploadState(string TableName, ref string ErrorMessage)
		{
			// Marks rows as posted in the local database by moving the 是否已记账 flag from 否 to 是. The
			// filter depends on the table: the sales header also matches the cashier column 收款员,
			// the daily closing table matches 日结账员工, and any other table matches on the user ID
			// alone.
			bool Result = false;
			if (TableName == "POS销售单基本信息")
			{
				Result = FormMain.POS.LocalUpdate(FormMain.LocalConnectionString, TableName, "用户编号", POSRunningState.UserID, "收款员", POSRunningState.StaffName, "是否已记账", "否", "是否已记账", "是", ref ErrorMessage);
			}
			else if (TableName == "POS日结账记录")
			{
				Result = FormMain.POS.LocalUpdate(FormMain.LocalConnectionString, TableName, "用户编号", POSRunningState.UserID, "日结账员工", POSRunningState.StaffName, "是否已记账", "否", "是否已记账", "是", ref ErrorMessage);
			}
			else
			{
				// Other tables have no staff column in the filter, so every unposted row for this
				// user ID is flagged, whatever staff member created it.
				Result = ClassDatabase.LocalUpdate(FormMain.LocalConnectionString, TableName, "用户编号", POSRunningState.UserID, "是否已记账", "否", "是否已记账", "是", ref ErrorMessage);
			}
			return Result;
		}

		/// <summary>
		/// 同步销售单编号。
		/// </summary>
		/// <param name="ErrorMessage"></param>
		private void SynchronizationPOSSellID(ref string ErrorMessage)
		{
			// Failure is reported only by appending to ErrorMessage. Callers that need to know
			// whether it failed must inspect that string.
			if (!SynchronizationID("POS销售单基本信息", "销售单编号", ref ErrorMessage))
			{
				ErrorMessage += "错误代码：0707051734。同步POS销售单编号失败。\n";
			}
		}

		/// <summary>
		/// 同步交班记录编号。
		/// </summary>
		/// <param name="ErrorMessage"></param>
		private void SynchronizationHandOverID(ref string ErrorMessage)
		{
			if (!SynchronizationID("POS交班记录", "POS交班单编号", ref ErrorMessage))
			{
				ErrorMessage += "错误代码：0505090949。同步POS交班记录编号失败。\n";
			}
		}

		/// <summary>
		/// 同步日结账记录编号。
		/// </summary>
		/// <param name="ErrorMessage"></param>
		private void SynchronizationDailyCollectID(ref string ErrorMessage)
		{
			if (!SynchronizationID("POS日结账记录", "POS日结账单编号", ref ErrorMessage))
			{
				ErrorMessage += "错误代码：0505090951。同步POS日结账记录编号失败。\n";
			}
		}

		/// <summary>
		/// 编号同步。
		/// </summary>
		/// <returns></returns>
		private bool SynchronizationID(string TableName, string KeyColumnName, ref string ErrorMessage)
		{
			// Finds the row with the largest key among keys beginning with this POS ID. Example:
			// POSID "P1" becomes the LIKE pattern "P1%". If that row is not yet in the local
			// table, it is inserted through the same adapter and DataSet that loaded it. An empty
			// result, or a row already present locally, counts as success with nothing to do.
			bool Result = false;
			// The adapter and DataSet are filled by LoadMaxRow through ref and then reused by
			// InsertIntoLocal. The two calls must share these same objects.
			OleDbDataAdapter NewAdapter = new OleDbDataAdapter();
			DataSet NewDataSet = new DataSet();
			// The trailing "%" turns the POS ID into a prefix match for the LIKE-based lookup.
			string POSID = POSParameters.POSID + "%";
			if (FormMain.Backup.LoadMaxRow(FormMain.LocalConnectionString, TableName, KeyColumnName, POSID, ref NewAdapter, ref NewDataSet, ref ErrorMessage))
			{
				if (NewDataSet.Tables[0].Rows.Count > 0)
				{
					// The existence check guards the insert, so running the synchronization twice
					// does not add the same key a second time.
					if (!FormMain.Backup.ExistInLocal(FormMain.LocalConnectionString, TableName, KeyColumnName, NewDataSet, ref ErrorMessage))
					{
						if (FormMain.Backup.InsertIntoLocal(ref NewAdapter, ref NewDataSet, ref ErrorMessage))
						{
							Result = true;
						}
						else
						{
							ErrorMessage += "错误代码：0505091006。更新本地数据库失败。\n";
						}
					}
					else
					{
						//无需更新。
						Result = true;
					}
				}
				else
				{
					//无需同步。
					Result = true;
				}
			}
			else
			{
				ErrorMessage += "错误代码：0505091005。检查网络数据库状态失败。\n";
			}
			return Result;
		}

		/// <summary>
		/// 选择商品。
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void buttonSelectMerchandise_Click(object sender, System.EventArgs e)
		{
			// Acts only while the button has focus. The same focus guard appears on most button
			// handlers here.
			if (buttonSelectMerchandise.Focused)
			{
				FormChooseMerchandiseInTree MyFormChooseMerchandise = new FormChooseMerchandiseInTree(defaultCategoryID, FormMain.LocalConnectionString);
				MyFormChooseMerchandise.ShowDialog(this);
				// The choice comes back through the shared FormMain.ChoosedMerchandiseID rather
				// than from the dialog. An empty string means nothing was chosen and the bill is
				// left unchanged.
				operatingMerchandiseID = FormMain.ChoosedMerchandiseID;
				if (operatingMerchandiseID != "")
				{
					string MerchandiseName = FormMain.MerchandiseInfo.GetMerchandiseShowName(operatingMerchandiseID);
					textBoxMerchandiseCode.Text = MerchandiseName;
					// Setting textBoxMerchandiseCode.Text above raises TextChanged, which marks
					// the name as "无效". This line must follow that assignment, or the valid state
					// would be overwritten.
					merchandiseNameState = "有效";
					// Remembers the chosen item's category, so the next tree dialog opens on it.
					defaultCategoryID = FormMain.MerchandiseInfo.GetMerchandiseCategoryCode(operatingMerchandiseID);
					AddMerchandise(operatingMerchandiseID);
				}
			}
		}

		/// <summary>
		/// 选择最后一行。
		/// </summary>
		private void SelectLastRow()
		{
			if (dataGridViewDetail.RowCount > 0)
			{
				// Moves to the first column of the last grid row. An empty grid is left alone
				// because an index of RowCount - 1 would be -1.
				dataGridViewDetail.CurrentCell = dataGridViewDetail[0, dataGridViewDetail.RowCount - 1];
			}
		}

		/// <summary>
		/// Text值改变之后。
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void textBoxMerchandiseCode_TextChanged(object sender, System.EventArgs e)
		{
			// Any edit, typed or set in code, invalidates the merchandise name. Code that sets a
			// valid name must set the state to "有效" after changing the text.
			merchandiseNameState = "无效";
		}

		/// <summary>
		/// 选择一行。
		/// </summary>
		/// <param name="RowIndex"></param>
		private void SelectRow(int RowIndex)
		{
			// Keeps the current column and moves only the row. Indexes at or past the row count
			// are ignored, but negative indexes are not checked here.
			if (RowIndex < dataGridViewDetail.Rows.Count)
			{
				dataGridViewDetail.CurrentCell = dataGridViewDetail[dataGridViewDetail.CurrentCellAddress.X, RowIndex];
			}
		}


		/// <summary>
		/// 下载基本信息。
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void buttonDownloadBaseInfo_Click(object sender, System.EventArgs e)
		{
			if (buttonDownloadBaseInfo.Focused)
			{
				// The download starts only when no hung-up bills or unuploaded sales remain, or
				// after the user has dealt with them inside CanDownloadBaseInfo.
				if (CanDownloadBaseInfo())
				{
				    DownLoadAllBaseInfo();
				}
			}
		}

        private void DownLoadAllBaseInfo()
        {
            // Runs in order: obtain a usable POS ID, download base data, reload system parameters,
            // apply the online or offline UI state, then reload the merchandise list. A failure in
            // either load step stops the sequence with a message.
            string ErrorMessage = "";
            ClassLibraryCommon.ClassWaitMessage waitMessage = new ClassLibraryCommon.ClassWaitMessage("正在下载网络数据库中的数据，请稍候......");
            waitMessage.Show();
            bool bGotPOSID = false;
            // Loops until GetPOSID succeeds and returns a non-empty POSSellToAccount. On each
            // failure the user picks retry or quit, and quitting sets ForceQuit and closes the
            // form.
            while (!bGotPOSID)
            {
                // Fills the POSParameters fields in place through ref arguments, so a partial
                // result may already be stored even when the call returns false.
                if (GetPOSID(ref POSParameters.POSID, ref POSParameters.Warehouse, ref POSParameters.printerMode, ref POSParameters.printerPort, ref POSParameters.CustomMonitorPort, ref POSParameters.openCommandString, ref POSParameters.POSBillHeader1, ref POSParameters.POSBillHeader2, ref POSParameters.POSBillHeader3, ref POSParameters.POSBillHeader4, ref POSParameters.POSBillTail1, ref POSParameters.POSBillTail2, ref POSParameters.AllowOnCredit, ref POSParameters.AllowModifyPrice, ref POSParameters.AutoPrintList, ref POSParameters.POSOnline, ref POSParameters.POSShowSummary, ref POSParameters.POSSellToAccount, ref POSParameters.POSNotChangeFocus, ref POSParameters.SumAmount, ref POSParameters.lowPricePassword, ref POSParameters.POSBillMode))
                {
                    FormMain.warehouseName = POSParameters.Warehouse;
                    this.labelWarehouse.Text = POSParameters.Warehouse;
                    if (POSParameters.POSSellToAccount == "")
                    {
                        // The wait message is hidden before each modal prompt and shown again on
                        // retry, so it never sits over the question box.
                        waitMessage.Hide();
                        if (MessageBox.Show(this, "在获取新的收款机（POS）编号时没有获得正确的“现金收入收款账户”设置。\n\n系统必须获得正确的设置之后才能继续使用，请解决上面的问题（在管理端对本POS的参数进行设置），并重新获得收款机（POS）编号。\n\n选“是”，再试一次；选“否”退出系统。", "是否再试一次", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                        {
                            ForceQuit = true;
                            this.Close();
                            return;
                        }
                        waitMessage.Show();
                    }
                    else
                    {
                        bGotPOSID = true;
                    }
                }
                else
                {
                    waitMessage.Hide();
                    if (MessageBox.Show(this, "在获取新的收款机（POS）编号时发生错误，请参看一下信息：\n\n" + ErrorMessage + "\n\n系统必须获得正确的收款机（POS）编号之后才能继续使用，请解决上面的问题，并重新获得收款机（POS）编号。\n\n选“是”，再试一次；选“否”退出系统。", "是否再试一次", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                    {
                        ForceQuit = true;
                        this.Close();
                        return;
                    }
                    waitMessage.Show();
                }
            }

            DownLoadBaseInfo();

            // Loaded is cleared before LoadAllParameters, so the parameters are treated as not yet
            // loaded after the new download.
            FormMain.SystemParameter.Loaded = false;
            if (FormMain.SystemParameter.LoadAllParameters(ref ErrorMessage))
            {
                // Account.Loaded is cleared only after the parameters load without error.
                FormMain.Account.Loaded = false;

                // An online terminal cannot run daily closing. Painting the checkout and upload
                // labels in SystemColors.Control, the usual control background color, makes their
                // text blend in.
                if (POSParameters.POSOnline)
                {
                    this.labelOnlineState.Text = "本机当前状态：在线销售";
                    this.buttonDailyCollect.Enabled = false;
                    this.labelCheckOut.ForeColor = SystemColors.Control;
                    this.labelUpLoad.ForeColor = SystemColors.Control;
                }
                else
                {
                    this.labelOnlineState.Text = "本机当前状态：离线销售";
                    this.buttonDailyCollect.Enabled = true;
                    this.labelCheckOut.ForeColor = SystemColors.ControlText;
                    this.labelUpLoad.ForeColor = SystemColors.ControlText;
                }

                if (POSParameters.POSShowSummary)
                {
                    this.buttonPOSSummary.Enabled = true;
                }
                else
                {
                    this.buttonPOSSummary.Enabled = false;
                }

                // Merchandise is reloaded from the local database after the download. Only success
                // re-titles the grid, clears MemberPrice.AllLoaded and starts a new bill.
                if (FormMain.MerchandiseInfo.MerchandiseListLoad("是", FormMain.LocalConnectionString, ref ErrorMessage))
                {
                    this.SetDataGridTitle();
                    FormMain.MemberPrice.AllLoaded = false;

                    waitMessage.Hide();
                    System.Windows.Forms.MessageBox.Show(this, "下载网络数据库中的数据成功，您现在可以开始销售了。", "下载成功", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                    this.NewCustom();
                }
                else
                {
                    waitMessage.Hide();
                    ErrorMessage += "错误代码：0504081714。装载商品基本信息失败。您现在不能进行销售，请重新装载商品基本信息。\n";
                    System.Windows.Forms.MessageBox.Show(this, ErrorMessage, "装载商品基本信息失败", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                    // On failure focus returns to the download button so the user can try again.
                    this.buttonDownloadBaseInfo.Focus();
                }
            }
            else
            {
                waitMessage.Hide();
                System.Windows.Forms.MessageBox.Show(this, ErrorMessage, "装载系统参数失败", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// 检查CanDownloadBaseInfo。
        /// </summary>
        /// <returns></returns>
        private bool CanDownloadBaseInfo()
        {
            // Returns true only when there are no hung-up bills and no unuploaded sales, or when
            // the user agrees to upload and UploadSellData succeeds. Choosing to handle hung-up
            // bills opens them but still returns false, so the download waits for the next press.
            string ErrorMessage = "";
            bool Result = false;
            //检查是否存在挂起的销售单，和未上传的销售数据
            if (ExistHungUp(ref ErrorMessage))
            {
                if (System.Windows.Forms.MessageBox.Show(this, "目前系统中还有挂单的销售单，为了确保账目准确，下载销售用数据之前必须处理这些挂单的销售单（结账、赊账或者删除）。\n\n您现在要处理这些挂单的销售单？", "是否处理挂单的销售单", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes)
                {
                    this.ResumeHungUpBill();
                }
            }
            else if (ErrorMessage == "")
            {
                bool isExist = this.ExistUnuploadData(ref ErrorMessage);
                // The ErrorMessage test decides whether isExist can be trusted. isExist is used
                // only when the check raised no error.
                if (ErrorMessage == "")
                {
                    if (!isExist)
                    {
                        Result = true;
                    }
                    else
                    {
                        if (System.Windows.Forms.MessageBox.Show(this, "系统中还有尚未上传的销售数据，为了确保账目准确，请在下载销售用数据之前将本机中的销售数据全部上传。\n\n您现在要上传这些销售数据吗？", "是否上传销售数据", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes)
                        {
                            // Repaints the form after the prompt closes, before the upload runs.
                            this.Refresh();
                            if (UploadSellData(false))
                            {
                                Result = true;
                            }
                        }
                    }
                }
                else
                {
                    System.Windows.Forms.MessageBox.Show(this, "下载销售用数据之前需要检查是否有尚未上传的销售数据，在检查销售数据时发生错误，请参考以下信息：\n\n" + ErrorMessage + "\n\n为了确保账目准确，您必须解决问题并上传销售数据之后才能下载销售用数据。", "检查数据上传状态失败", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                }
            }
            else
            {
                System.Windows.Forms.MessageBox.Show(this, "下载销售用数据之前需要检查是否有挂单的销售单，在检查挂单时发生错误，请参考以下信息：\n\n" + ErrorMessage + "\n\n为了确保账目准确，您必须先解决问题并处理挂单之后才能下载销售用数据。", "检查挂单失败", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
            }
            return Result;
        }

		/// <summary>
		/// 赊账还款。
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void buttonRecivableGather_Click(object sender, System.EventArgs e)
		{
			if (buttonRecivableGather.Focused)
			{
				string ErrorMessage = "";

				// A credit repayment must use a bill with no merchandise lines, so a non-empty
				// grid sends the user to start a new bill.
				if (dataGridViewDetail.RowCount > 0)
				{
					System.Windows.Forms.MessageBox.Show(this, "收赊账款的单据不能同时进行销售，请使用新的销售单编号收赊账款。", "操作无效", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
					this.buttonNewCustom.Focus();
					return;
				}

				string Custom = this.textBoxCustom.Text.Trim();
				// An empty customer or the default retail customer "POS零售客户" is rejected, since a
				// repayment needs a named customer or member.
				if (Custom != "" && Custom != "POS零售客户")
				{
					//检查和修改销售单编号。
					string SellID = this.textBoxSellID.Text.Trim();
					// Asks for the next unused sell ID. If it differs from the ID on screen, the
					// current ID is taken to be already used and is replaced before the repayment
					// dialog opens.
					string ReadyForUseSellID = FormMain.POS.GetNewSellID(FormMain.LocalConnectionString, POSRunningState.UserID, POSParameters.POSID, ref ErrorMessage);
					if (SellID != ReadyForUseSellID)
					{
						System.Windows.Forms.MessageBox.Show(this, "由于您现在使用的销售单编号已经被使用，系统为您重新生成了一个“" + ReadyForUseSellID + "”。\n\n系统已经为您做好了所有调整工作，您可以使用这个销售单编号进行销售了。", "请注意，销售单编号被自动更改", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
						this.textBoxSellID.Text = ReadyForUseSellID;
						SellID = ReadyForUseSellID;
					}

					// Member details are passed only when the member label is showing. Otherwise
					// an empty string is passed.
					if (this.labelMemberInfo.Visible)
					{
						FormPOSReceivableGather MyFormPOSReceivableGather = new FormPOSReceivableGather(this, Custom, this.labelMemberInfo.Text, SellID);
						MyFormPOSReceivableGather.ShowDialog(this);
					}
					else
					{
						FormPOSReceivableGather MyFormPOSReceivableGather = new FormPOSReceivableGather(this, Custom, "", SellID);
						MyFormPOSReceivableGather.ShowDialog(this);
					}
					this.buttonNewCustom.Focus();
					// After the repayment dialog closes, a new bill is started directly through
					// the new-customer click handler.
					this.buttonNewCustom_Click(sender, e);
				}
				else
				{
					System.Windows.Forms.MessageBox.Show(this, "请您先输入正在还款的客户/会员。", "客户/会员信息无效", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
					this.textBoxCustom.Focus();
				}
			}
		}

		/// <summary>
		/// 改变零售单价。
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void textBoxPrice_Leave(object sender, System.EventArgs e)
		{
			// Leaving the price box with text applies the price. An empty box leaves the line's
			// price unchanged.
			if (this.textBoxPrice.Text.Trim() != "")
			{
				this.PressEnterInPrice();
			}
		}

		/// <summary>
		/// 确定零售单价。
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void textBoxPrice_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Enter)
			{
                // Enter does not apply the price directly. Moving focus to the merchandise box
                // fires textBoxPrice_Leave, which calls PressEnterInPrice.
                this.textBoxMerchandiseCode.SelectAll();
                this.textBoxMerchandiseCode.Focus();
                
			}
		}

		/// <summary>
		/// 练习模式。
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void buttonPractice_Click(object sender, System.EventArgs e)
		{
			if (buttonPractice.Focused)
			{
				//练习模式，销售机ID和设置为“PRA”，区别其它销售记录，记录完整操作及统计分析。
				if (POSRunningState.SavedPOSID == "")
				{
					POSRunningState.SavedPOSID = POSParameters.POSID;
					POSParameters.POSID = "PRA";
					this.labelOperatingMode.Text = "练习模式";
					this.labelOperatingMode.Visible = true;
					this.buttonPractice.Text = "C-F10切换到正常销售模式";
					// Upload, download, initial stock, system parameter, quit and the window
					// control box are all disabled. The session cannot leave practice mode by
					// those routes until it is switched back.
					this.buttonInitStorageBalance.Enabled = false;
					this.buttonUpload.Enabled = false;
					this.buttonDownloadBaseInfo.Enabled = false;
					this.buttonSystemParameter.Enabled = false;
					this.buttonQuit.Enabled = false;
					this.ControlBox = false;
					this.buttonNewCustom.Focus();
					this.buttonNewCustom_Click(sender, e);
				}
				else
				{
					//正常模式，删除练习数据，还原到正常销售模式。
					ClassWaitMessage NewClassWaitMessage = new ClassWaitMessage("正在清理练习模式产生的数据，请稍候......");
					NewClassWaitMessage.Show();
					// Normal mode is restored only when every practice table was cleared. If
					// clearing fails, the terminal stays in practice mode with the real ID still
					// held in SavedPOSID.
					if (ClearPractice())
					{
						NewClassWaitMessage.Hide();
						POSParameters.POSID = POSRunningState.SavedPOSID;
						POSRunningState.SavedPOSID = "";
						this.labelOperatingMode.Visible = false;
						this.buttonPractice.Text = "C-F10打开练习模式";
						this.buttonInitStorageBalance.Enabled = true;
						this.buttonUpload.Enabled = true;
						this.buttonDownloadBaseInfo.Enabled = true;
						this.buttonSystemParameter.Enabled = true;
						this.buttonQuit.Enabled = true;
						this.ControlBox = true;
						this.buttonNewCustom.Focus();
						this.buttonNewCustom_Click(sender, e);

					}
					else
					{
						NewClassWaitMessage.Hide();
						return;
					}
				}
			}
		}

		/// <summary>
		/// 清理练习模式产生的数据。
		/// </summary>
		/// <returns></returns>
		private bool ClearPractice()
		{
			// Deletes practice rows from five local tables by prefix "PRA". Sales detail and
			// payment rows match on 销售单编号 because their sell IDs begin with the POS ID; the other
			// tables match on POS机编号. Every delete runs even after a failure, and all error text
			// is shown in one message.
			string ErrorMessage = "";
			bool Result = true;

			if (!LocalDeleteData(FormMain.LocalConnectionString, "POS销售单基本信息", "POS机编号", "PRA", ref ErrorMessage))
			{
				Result = false;
			}
			if (!LocalDeleteData(FormMain.LocalConnectionString, "POS销售单详细信息", "销售单编号", "PRA", ref ErrorMessage))
			{
				Result = false;
			}
			if (!LocalDeleteData(FormMain.LocalConnectionString, "POS销售单付款信息", "销售单编号", "PRA", ref ErrorMessage))
			{
				Result = false;
			}
			if (!LocalDeleteData(FormMain.LocalConnectionString, "POS交班记录", "POS机编号", "PRA", ref ErrorMessage))
			{
				Result = false;
			}
			if (!LocalDeleteData(FormMain.LocalConnectionString, "POS日结账记录", "POS机编号", "PRA", ref ErrorMessage))
			{
				Result = false;
			}

			if (Result == false)
			{
				System.Windows.Forms.MessageBox.Show(this, ErrorMessage + "清理练习模式产生的数据失败。\n", "清理数据失败", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
			}

			return Result;
		}

		/// <summary>
		/// 在本机上以Like形式删除指定条件的记录。
		/// </summary>
		/// <param name="TableName"></param>
		/// <param name="WhereColumnName"></param>
		/// <param name="ColumnValue"></param>
		/// <returns></returns>
		public static bool LocalDeleteData(string LocalConnectionString, string TableName, string WhereColumnName, string ColumnValue, ref string ErrorMessage)
		{
			// Deletes rows whose column starts with ColumnValue. Example: ColumnValue "PRA"
			// becomes the parameter "PRA%". Only the value is a parameter; the table and column
			// names are joined into the SQL text. Only OleDbException is caught and turned into
			// ErrorMessage text with a false result; any other exception reaches the caller.
			bool Result = false;
			OleDbConnection NewConnection = new OleDbConnection(LocalConnectionString);
			OleDbCommand NewCommand = new OleDbCommand("DELETE FROM " + TableName + " WHERE " + WhereColumnName + " LIKE ?", NewConnection);
			// OleDb binds "?" placeholders by position, not by name, so "@ColumnValue" is only a
			// label.
			NewCommand.Parameters.AddWithValue("@ColumnValue", ColumnValue + "%");

			try
			{
				NewCommand.Connection.Open();
				NewCommand.ExecuteNonQuery();
				NewCommand.Connection.Close();
				Result = true;
			}
			catch (OleDbException EE)
			{
				// Each provider error adds its index, message and source to ErrorMessage.
				for (int i = 0; i < EE.Errors.Count; i++)
				{
					ErrorMessage += "Index #" + i + "\n" +
						"Message: " + EE.Errors[i].Message + "\n" +
						"Source: " + EE.Errors[i].Source + "\n";
				}
			}
			return Result;
		}

		/// <summary>
		/// 上一张销售单。
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void buttonPreBill_Click(object sender, System.EventArgs e)
		{
			if (buttonPreBill.Focused)
			{
				string ErrorMessage = "";
				string SellID = this.textBoxSellID.Text.Trim();
				// An empty result with no error means there is no earlier bill. A non-empty
				// ErrorMessage means the lookup itself failed.
				string PreSellID = this.GetPreSellID(SellID, ref ErrorMessage);

				if (ErrorMessage == "")
				{
					if (PreSellID != "")
					{
						this.textBoxSellID.Text = PreSellID;
						// Loading is done by calling the sell ID box's Leave handler after its
						// text is set.
						this.textBoxSellID_Leave(sender, e);
					}
					else
					{
						MessageBox.Show(this, "这已经是第一张销售单了。", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Information);
					}
				}
				else
				{
					MessageBox.Show(this, ErrorMessage, "装载上一张销售单数据失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
				}
			}
		}

		/// <summary>
		/// 下一张销售单。
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void buttonNextBill_Click(object sender, System.EventArgs e)
		{
			if (buttonNextBill.Focused)
			{
				string ErrorMessage = "";
				string SellID = this.textBoxSellID.Text.Trim();
				string NextSellID = GetNextSellID(SellID, ref ErrorMessage);

				if (ErrorMessage == "")
				{
					if (NextSellID != "")
					{
						this.textBoxSellID.Text = NextSellID;
						this.textBoxSellID_Leave(sender, e);
					}
					else
					{
						// With no later saved bill, the handler checks whether the screen already
						// shows the next unused sell ID. If it does, the user is told this is the
						// last bill; otherwise a new bill is started.
						string ReadyForUseSellID = FormMain.POS.GetNewSellID(FormMain.LocalConnectionString, POSRunningState.UserID, POSParameters.POSID, ref ErrorMessage);

						if (SellID == ReadyForUseSellID)
						{
							MessageBox.Show(this, "这已经是最后一张销售单了。", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Information);
							this.textBoxMerchandiseCode.SelectAll();
							this.textBoxMerchandiseCode.Focus();
						}
						else
						{
							this.buttonNewCustom.Focus();
							this.buttonNewCustom_Click(sender, e);
						}
					}
				}
				else
				{
					MessageBox.Show(this, ErrorMessage, "装载下一张销售单数据失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
				}
			}
		}

		/// <summary>
		/// 销售单清单。
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void buttonBillList_Click(object sender, System.EventArgs e)
		{
			if (buttonBillList.Focused)
			{
				// The chooser receives this form. On Yes the bill is reloaded from the sell ID box
				// through its Leave handler; any other result returns focus to the merchandise
				// box.
				FormChooseSellID NewFormChooseSellID = new FormChooseSellID(POSRunningState.UserID, this, POSRunningState.StaffName);
				if (NewFormChooseSellID.ShowDialog(this) == System.Windows.Forms.DialogResult.Yes)
				{
					this.textBoxSellID_Leave(sender, e);
				}
				else
				{
					this.textBoxMerchandiseCode.SelectAll();
					this.textBoxMerchandiseCode.Focus();
				}
			}
		}

		/// <summary>
		/// 取得上一张销售单编号。
		/// </summary>
		/// <param name="SellID"></param>
		/// <param name="ErrorMessage"></param>
		/// <returns></returns>
		private string GetPreSellID(string SellID, ref string ErrorMessage)
		{
			// Finds the largest sell ID below the current one that has this POS ID prefix and the
			// current cashier. IDs compare as text. Example: with "P1001", "P1002" and "P1003"
			// saved and "P1003" on screen, the result is "P1002"; for "P1001" the MAX is NULL and
			// "" comes back.
			string PreSellID = "";
			OleDbConnection PreSellIDConnection;
			OleDbCommand PreSellIDCommand;
			object Temp;

			try
			{
				PreSellIDConnection = new OleDbConnection(FormMain.LocalConnectionString);
				PreSellIDCommand = new OleDbCommand("SELECT MAX(销售单编号) FROM POS销售单基本信息 WHERE 销售单编号<? AND 销售单编号 LIKE ? AND 收款员=?", PreSellIDConnection);
				// The three parameters must be added in the same order as the "?" marks: ID,
				// prefix pattern, cashier.
				PreSellIDCommand.Parameters.AddWithValue("@SellID", SellID);
				PreSellIDCommand.Parameters.AddWithValue("@POSID", POSParameters.POSID + "%");
				PreSellIDCommand.Parameters.AddWithValue("@StaffName", POSRunningState.StaffName);
				PreSellIDCommand.Connection.Open();
				Temp = PreSellIDCommand.ExecuteScalar();
				PreSellIDCommand.Connection.Close();
				// MAX over no rows returns DBNull, which is mapped to "" just like a null result.
				if (Temp != null && !Convert.IsDBNull(Temp))
				{
					PreSellID = Temp.ToString();
				}
			}
			catch (OleDbException Exp)
			{
				for (int i = 0; i < Exp.Errors.Count; i++)
				{
					ErrorMessage += "Index #" + i + "\n" +
						"Message: " + Exp.Errors[i].Message + "\n" +
						"Source: " + Exp.Errors[i].Source + "\n";
				}
				// The error code is appended after the provider details. Callers test ErrorMessage
				// for "", not the returned ID.
				ErrorMessage += "错误代码：0605091730。获得上一张销售单编号失败。\n";
			}

			return PreSellID;
		}

		/// <summary>
		/// 取得下一张销售单编号。
		/// </summary>
		/// <param name="SellID"></param>
		/// <param name="ErrorMessage"></param>
		/// <returns></returns>
		private string GetNextSellID(string SellID, ref string ErrorMessage)
		{
			// Mirrors GetPreSellID using MIN over IDs greater than the current one. Example: with
			// "P1001" to "P1003" saved and "P1001" shown, the result is "P1002". "" means no later
			// saved bill exists.
			string NextSellID = "";
			OleDbConnection NextSellIDConnection;
			OleDbCommand NextSellIDCommand;
			object Temp;

			try
			{
				NextSellIDConnection = new OleDbConnection(FormMain.LocalConnectionString);
				NextSellIDCommand = new OleDbCommand("SELECT MIN(销售单编号) FROM POS销售单基本信息 WHERE 销售单编号>? AND 销售单编号 LIKE ? AND 收款员=?", NextSellIDConnection);
				NextSellIDCommand.Parameters.AddWithValue("@SellID", SellID);
				NextSellIDCommand.Parameters.AddWithValue("@POSID", POSParameters.POSID + "%");
				NextSellIDCommand.Parameters.AddWithValue("@StaffName", POSRunningState.StaffName);
				NextSellIDCommand.Connection.Open();
				Temp = NextSellIDCommand.ExecuteScalar();
				NextSellIDCommand.Connection.Close();
				if (Temp != null && !Convert.IsDBNull(Temp))
				{
					NextSellID = Temp.ToString();
				}
			}
			catch (OleDbException Exp)
			{
				for (int i = 0; i < Exp.Errors.Count; i++)
				{
					ErrorMessage += "Index #" + i + "\n" +
						"Message: " + Exp.Errors[i].Message + "\n" +
						"Source: " + Exp.Errors[i].Source + "\n";
				}
				ErrorMessage += "错误代码：0605091731。获得下一张销售单编号失败。\n";
			}

			return NextSellID;
		}

		/// <summary>
		/// 退货。
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void buttonReturn_Click(object sender, System.EventArgs e)
		{
			if (buttonReturn.Focused)
			{
				// A fresh bill is started first, and the return mode, red total and return label
				// are set on it afterwards.
				this.buttonNewCustom.Focus();
				this.buttonNewCustom_Click(sender, e);
				OperatingMode = "退货";
				labelSum.ForeColor = System.Drawing.Color.Red;
				labelReturn.Visible = true;
			}
		}

		/// <summary>
		/// 判断是否是退货的销售单
		/// </summary>
		/// <param name="SellID"></param>
		/// <param name="ErrorMessage"></param>
		/// <returns></returns>
		private bool IsReturnSell(string SellID, ref string ErrorMessage)
		{
			//检查该销售记录是否为退货记录。
			string BillType = ClassDatabase.LocalSelectData(FormMain.LocalConnectionString, "POS销售单基本信息", "用户编号", POSRunningState.UserID, "销售单编号", SellID, "业务类型", ref ErrorMessage);
			bool Result = false;
			// A lookup error yields false, even when BillType happens to read "退货".
			if (ErrorMessage == "" && BillType == "退货")
			{
				Result = true;
			}
			return Result;
		}

		/// <summary>
		/// 整单打折。
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void buttonBillDiscount_Click(object sender, System.EventArgs e)
		{
			// This handler has no focus guard, unlike the other buttons, and does nothing on an
			// empty grid.
			if (dataGridViewDetail.RowCount > 0)
			{
				decimal TotalMoney = this.GetTotalMoney();
				// A total of zero is refused, since there is no amount to discount.
				if (TotalMoney != 0)
				{
					// ReturnedTotalMoney is set to 0 before the discount dialog opens; the dialog
					// receives this form.
					this.ReturnedTotalMoney = 0;
					FormBillDiscount NewFormBillDiscount = new FormBillDiscount(this, TotalMoney);
					if (NewFormBillDiscount.ShowDialog(this) == System.Windows.Forms.DialogResult.Yes)
					{
						string SellID = this.textBoxSellID.Text.Trim();
						// On Yes the detail grid is reloaded for the current sell ID to show the
						// discounted lines.
						this.RefreshDetail(SellID);
					}
				}
				else
				{
					MessageBox.Show(this, "总金额为零的销售单不可以整单打折。", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Information);
				}
			}
		}

		/// <summary>
		/// 计算器
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void buttonCal_Click(object sender, System.EventArgs e)
		{
			try
			{
				// Any failure to start the process, of whatever type, ends in the same message.
				System.Diagnostics.Process.Start("calc.exe");
			}
			catch
			{
				MessageBox.Show(this, "当前环境不能启动计算器。", "启动计算器失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
		}

		/// <summary>
		/// 取得结账状态。
		/// </summary>
		/// <param name="SellID"></param>
		/// <param name="ErrorMessage"></param>
		/// <returns></returns>
		private string GetCheckState(string SellID, ref string ErrorMessage)
		{
			// The value of 结账状态 for this user's bill is returned as stored. Callers must check
			// ErrorMessage to tell a failed lookup from a real value.
			string CheckState = ClassDatabase.LocalSelectData(FormMain.LocalConnectionString, "POS销售单基本信息", "用户编号", POSRunningState.UserID, "销售单编号", SellID, "结账状态", ref ErrorMessage);
			return CheckState;
		}

		/// <summary>
		/// 设置界面上的操作状态。
		/// </summary>
		private void SetOperationState()
		{
			string ErrorMessage = "";
			// The display is updated only when the upload check succeeded. Otherwise the error is
			// shown and the labels keep their previous state.
			bool IsUploaded = this.GetUpLoadState(ref ErrorMessage);
			if (ErrorMessage == "")
			{
				if (IsUploaded)
				{
					this.labelUpLoad.Text = "已上传销售数据";
					this.buttonUpload.ForeColor = Color.Black;
				}
				else
				{
					this.labelUpLoad.Text = "未上传销售数据";
					// In practice mode the upload button is never turned red, because practice
					// data is not uploaded.
					if (POSParameters.POSID != "PRA")
					{
						this.buttonUpload.ForeColor = Color.Red;
					}
				}
			}
			else
			{
				MessageBox.Show(this, ErrorMessage, "检查销售数据上传状态失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
		}

		/// <summary>
		/// 取得日结账状态。
		/// </summary>
		/// <param name="ErrorMessage"></param>
		/// <returns></returns>
		private bool GetDailyCheckState(ref string ErrorMessage)
		{
			// Treated as closed when no sales header for this user and cashier still has 是否已日结账 =
			// 否. An error from the lookup can make this read true, so ErrorMessage must be
			// checked.
			bool IsChecked = !ClassDatabase.LocalDataExist(FormMain.LocalConnectionString, "POS销售单基本信息", "用户编号", POSRunningState.UserID, "收款员", POSRunningState.StaffName, "是否已日结账", "否", ref ErrorMessage);
			return IsChecked;
		}

		/// <summary>
		///取得上传状态。
		/// </summary>
		/// <param name="ErrorMessage"></param>
		/// <returns></returns>
		private bool GetUpLoadState(ref string ErrorMessage)
		{
			// Treated as uploaded when no sales header for this user and cashier still has 是否已记账 =
			// 否. UpdateUploadState is what sets that flag to 是.
			bool IsUploaded = !ClassDatabase.LocalDataExist(FormMain.LocalConnectionString, "POS销售单基本信息", "用户编号", POSRunningState.UserID, "收款员", POSRunningState.StaffName, "是否已记账", "否", ref ErrorMessage);
			return IsUploaded;
		}

		/// <summary>
		/// 初始化库存。
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void buttonInitStorageBalance_Click(object sender, System.EventArgs e)
		{
			FormConfirmUser NewFormConfirmUser = new FormConfirmUser("商品库存初始化");
			// The stock entry form opens only after the confirmation dialog returns OK.
			if (NewFormConfirmUser.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
			{
                // The form receives this window, the POS warehouse and the current staff name.
                WindowsApplicationMain.MerchandiseStorage.FormInputInitStorageBalanceByCurrentBalancePOS MyFormInputInitStorageBalanceByCurrentBalance = new WindowsApplicationMain.MerchandiseStorage.FormInputInitStorageBalanceByCurrentBalancePOS(this, POSParameters.Warehouse, POSRunningState.StaffName);
				MyFormInputInitStorageBalanceByCurrentBalance.ShowDialog(this);
			}
		}

		/// <summary>
		/// POS机的商品库存联机记账。
		/// </summary>
		/// <param name="ErrorMessage"></param>
		/// <returns></returns>
		private bool POSAccounting(ref string ErrorMessage)
		{
			// The wait message is shown around the posting call and hidden on both paths before
			// returning.
			bool Result = false;
			ClassWaitMessage MyClassWaitMessage = new ClassWaitMessage("正在整理POS销售数据，请稍候......");
			MyClassWaitMessage.Show();

			//销售单结账，记录商品的库存信息和账户信息。
			if (FormMain.POS.POSSellAccounting(POSParameters.POSID, POSParameters.Warehouse, ref ErrorMessage))
			{
				Result = true;
			}
			else
			{
				ErrorMessage += "错误代码：0505111018。POS销售数据记账失败。\n";
			}
			MyClassWaitMessage.Hide();
			return Result;
		}
    }
}
