/*
 * Lets the user enter the counted quantity for one item during a stocktake, working through a
 * parent FormInputCheckStorage2 window that owns the item list and the saved counts. Text in the
 * name box is resolved to an item ID by decoding or a tree pick. SetBalanceAndFoucs then selects
 * that item in the parent, offers to clear an earlier count and loads the recorded balance into a
 * read-only box. Enter in the amount box or OK saves through the parent. Depending on the chosen
 * radio mode, the dialog then closes, loads the parent's next item, or clears itself for a new
 * pick. currentMerchandiseID is the shared state behind every lookup and save.
 * merchandiseNameState decides whether the name box must be decoded again.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;

using ClassLibraryCommon;
using ClassLibraryMerchandiseInfo;

namespace WindowsApplicationMain.MerchandiseStorage
{
	/// <summary>
	/// 输入商品盘点数量
	/// </summary>
	public class FormInputCheckStorageAmount2 : System.Windows.Forms.Form
	{
		/// <summary>
		/// Set to false on the first Activated event so the initial item setup runs once.
		/// </summary>
		private bool firstActived = true;
		//引用窗口
		private FormInputCheckStorage2 parentWindow;
		/// <summary>
		/// The item the balance lookup and save act on. It is set by the constructor, Decode, a
		/// tree pick or the parent's GetNextMerchandise. A failed decode leaves it as it was.
		/// </summary>
		private string currentMerchandiseID = "";
		private string currentCheckStorageID = "";
		/// <summary>
		/// Shown in the warehouse label and passed to the balance lookup for every item.
		/// </summary>
		private string currentWarehouseName = "";
		/// <summary>
		/// Set only by the constructor, and passed to every save and tip message in this dialog.
		/// </summary>
		private string currentUnitName = "";

		/// <summary>
		/// Holds one of "空", "无效" or "有效". Any edit to the name box sets "无效". Only a successful
		/// decode or a tree pick sets "有效", and that lets SetBalanceAndFoucs skip decoding.
		/// </summary>
		private string merchandiseNameState = "空";
		/// <summary>
		/// Category code of the last item picked in the tree; it is passed to the next tree dialog.
		/// </summary>
		private string DefaultCategory = "";
		private System.Windows.Forms.TextBox textBoxMerchandiseName;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Button buttonSelectMerchandise;
		private System.Windows.Forms.Label label2;
		/// <summary>
		/// The save step reads the recorded balance back from this box's text. An empty box makes
		/// the save refuse to run.
		/// </summary>
		private System.Windows.Forms.TextBox textBoxStorageBalance;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.TextBox textBoxAmount;
		private System.Windows.Forms.Label labelAmount;
		private System.Windows.Forms.RichTextBox richTextBoxLog;
		private System.Windows.Forms.Button buttonOK;
		private System.Windows.Forms.Button buttonQuit;
		private System.Windows.Forms.Label labelWarehouseName;
		private System.Windows.Forms.RadioButton radioButtonClose;
		private System.Windows.Forms.RadioButton radioButtonSelectMerchandise;
		private System.Windows.Forms.RadioButton radioButtonNextMerchandise;

		private System.ComponentModel.IContainer components;


		/// <summary>
		/// An empty merchandiseID starts the dialog with no item, ready for a new choice.
		/// </summary>
		public FormInputCheckStorageAmount2(FormInputCheckStorage2 parentWindowHandle, string checkStorageID, string warehouseName, string merchandiseID, string unitName)
		{
			// Windows 窗体设计器支持所必需的
			InitializeComponent();

			//添加构造函数代码
			parentWindow = parentWindowHandle;
			currentMerchandiseID = merchandiseID;
			currentCheckStorageID = checkStorageID;
			currentWarehouseName = warehouseName;
			currentUnitName = unitName;
		}

		//清理所有正在使用的资源。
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

		#region Windows 窗体设计器生成的代码
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormInputCheckStorageAmount2));
			this.textBoxMerchandiseName = new System.Windows.Forms.TextBox();
			this.label6 = new System.Windows.Forms.Label();
			this.buttonSelectMerchandise = new System.Windows.Forms.Button();
			this.label2 = new System.Windows.Forms.Label();
			this.textBoxStorageBalance = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.textBoxAmount = new System.Windows.Forms.TextBox();
			this.labelAmount = new System.Windows.Forms.Label();
			this.richTextBoxLog = new System.Windows.Forms.RichTextBox();
			this.buttonOK = new System.Windows.Forms.Button();
			this.buttonQuit = new System.Windows.Forms.Button();
			this.labelWarehouseName = new System.Windows.Forms.Label();
			this.radioButtonClose = new System.Windows.Forms.RadioButton();
			this.radioButtonSelectMerchandise = new System.Windows.Forms.RadioButton();
			this.radioButtonNextMerchandise = new System.Windows.Forms.RadioButton();
			this.SuspendLayout();
			// 
			// textBoxMerchandiseName
			// 
			this.textBoxMerchandiseName.Location = new System.Drawing.Point(79, 148);
			this.textBoxMerchandiseName.Multiline = true;
			this.textBoxMerchandiseName.Name = "textBoxMerchandiseName";
			this.textBoxMerchandiseName.Size = new System.Drawing.Size(175, 48);
			this.textBoxMerchandiseName.TabIndex = 10;
			this.textBoxMerchandiseName.Leave += new System.EventHandler(this.textBoxMerchandiseName_Leave);
			this.textBoxMerchandiseName.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxMerchandiseName_KeyPress);
			this.textBoxMerchandiseName.TextChanged += new System.EventHandler(this.textBoxMerchandiseName_TextChanged);
			// 
			// label6
			// 
			this.label6.ForeColor = System.Drawing.SystemColors.ActiveCaption;
			this.label6.Location = new System.Drawing.Point(79, 199);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(202, 42);
			this.label6.TabIndex = 65;
			this.label6.Text = "您可以在这里输入商品编号、名称，也可以在这里输入商品的条形码、店内码或助记码等编码";
			// 
			// buttonSelectMerchandise
			// 
			this.buttonSelectMerchandise.Font = new System.Drawing.Font("宋体", 3.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(134)));
			this.buttonSelectMerchandise.Location = new System.Drawing.Point(258, 162);
			this.buttonSelectMerchandise.Name = "buttonSelectMerchandise";
			this.buttonSelectMerchandise.Size = new System.Drawing.Size(21, 20);
			this.buttonSelectMerchandise.TabIndex = 20;
			this.buttonSelectMerchandise.Text = "...";
			this.buttonSelectMerchandise.Click += new System.EventHandler(this.buttonSelectMerchandise_Click);
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(10, 161);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(62, 23);
			this.label2.TabIndex = 66;
			this.label2.Text = "商品";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// textBoxStorageBalance
			// 
			this.textBoxStorageBalance.Location = new System.Drawing.Point(79, 244);
			this.textBoxStorageBalance.Name = "textBoxStorageBalance";
			this.textBoxStorageBalance.ReadOnly = true;
			this.textBoxStorageBalance.Size = new System.Drawing.Size(200, 21);
			this.textBoxStorageBalance.TabIndex = 72;
			this.textBoxStorageBalance.TabStop = false;
			this.textBoxStorageBalance.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(10, 245);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(62, 18);
			this.label3.TabIndex = 73;
			this.label3.Text = "账面库存";
			this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// textBoxAmount
			// 
			this.textBoxAmount.Location = new System.Drawing.Point(79, 271);
			this.textBoxAmount.Name = "textBoxAmount";
			this.textBoxAmount.Size = new System.Drawing.Size(200, 21);
			this.textBoxAmount.TabIndex = 30;
			this.textBoxAmount.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.textBoxAmount.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxAmount_KeyPress);
			// 
			// labelAmount
			// 
			this.labelAmount.Location = new System.Drawing.Point(10, 272);
			this.labelAmount.Name = "labelAmount";
			this.labelAmount.Size = new System.Drawing.Size(62, 18);
			this.labelAmount.TabIndex = 74;
			this.labelAmount.Text = "实际库存";
			this.labelAmount.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// richTextBoxLog
			// 
			this.richTextBoxLog.Location = new System.Drawing.Point(2, 3);
			this.richTextBoxLog.Name = "richTextBoxLog";
			this.richTextBoxLog.ReadOnly = true;
			this.richTextBoxLog.Size = new System.Drawing.Size(298, 111);
			this.richTextBoxLog.TabIndex = 79;
			this.richTextBoxLog.TabStop = false;
			this.richTextBoxLog.Text = "";
			// 
			// buttonOK
			// 
			this.buttonOK.Location = new System.Drawing.Point(57, 382);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(75, 23);
			this.buttonOK.TabIndex = 70;
			this.buttonOK.Text = "确定";
			this.buttonOK.UseVisualStyleBackColor = true;
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			// 
			// buttonQuit
			// 
			this.buttonQuit.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonQuit.Location = new System.Drawing.Point(168, 382);
			this.buttonQuit.Name = "buttonQuit";
			this.buttonQuit.Size = new System.Drawing.Size(75, 23);
			this.buttonQuit.TabIndex = 80;
			this.buttonQuit.Text = "退出";
			this.buttonQuit.UseVisualStyleBackColor = true;
			this.buttonQuit.Click += new System.EventHandler(this.buttonQuit_Click);
			// 
			// labelWarehouseName
			// 
			this.labelWarehouseName.Location = new System.Drawing.Point(12, 122);
			this.labelWarehouseName.Name = "labelWarehouseName";
			this.labelWarehouseName.Size = new System.Drawing.Size(273, 18);
			this.labelWarehouseName.TabIndex = 82;
			this.labelWarehouseName.Text = "店铺/仓库";
			this.labelWarehouseName.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// radioButtonClose
			// 
			this.radioButtonClose.AutoSize = true;
			this.radioButtonClose.Location = new System.Drawing.Point(12, 306);
			this.radioButtonClose.Name = "radioButtonClose";
			this.radioButtonClose.Size = new System.Drawing.Size(239, 16);
			this.radioButtonClose.TabIndex = 40;
			this.radioButtonClose.TabStop = true;
			this.radioButtonClose.Text = "输入完当前商品的实际库存后关闭本窗口";
			this.radioButtonClose.UseVisualStyleBackColor = true;
			this.radioButtonClose.CheckedChanged += new System.EventHandler(this.radioButtonClose_CheckedChanged);
			// 
			// radioButtonSelectMerchandise
			// 
			this.radioButtonSelectMerchandise.AutoSize = true;
			this.radioButtonSelectMerchandise.Location = new System.Drawing.Point(12, 328);
			this.radioButtonSelectMerchandise.Name = "radioButtonSelectMerchandise";
			this.radioButtonSelectMerchandise.Size = new System.Drawing.Size(251, 16);
			this.radioButtonSelectMerchandise.TabIndex = 50;
			this.radioButtonSelectMerchandise.TabStop = true;
			this.radioButtonSelectMerchandise.Text = "输入完当前商品的实际库存后重新选择商品";
			this.radioButtonSelectMerchandise.UseVisualStyleBackColor = true;
			this.radioButtonSelectMerchandise.CheckedChanged += new System.EventHandler(this.radioButtonSelectMerchandise_CheckedChanged);
			// 
			// radioButtonNextMerchandise
			// 
			this.radioButtonNextMerchandise.AutoSize = true;
			this.radioButtonNextMerchandise.Location = new System.Drawing.Point(12, 350);
			this.radioButtonNextMerchandise.Name = "radioButtonNextMerchandise";
			this.radioButtonNextMerchandise.Size = new System.Drawing.Size(287, 16);
			this.radioButtonNextMerchandise.TabIndex = 60;
			this.radioButtonNextMerchandise.TabStop = true;
			this.radioButtonNextMerchandise.Text = "输入完当前商品实际库存后输入列表中的下一商品";
			this.radioButtonNextMerchandise.UseVisualStyleBackColor = true;
			this.radioButtonNextMerchandise.CheckedChanged += new System.EventHandler(this.radioButtonNextMerchandise_CheckedChanged);
			// 
			// FormInputCheckStorageAmount2
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.buttonQuit;
			this.ClientSize = new System.Drawing.Size(302, 424);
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
			this.Name = "FormInputCheckStorageAmount2";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "输入商品盘点数量";
			this.Activated += new System.EventHandler(this.FormInputCheckStorageAmount2_Activated);
			this.Load += new System.EventHandler(this.FormInputCheckStorageAmount2_Load);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		/// <summary>
		/// Only turns on key preview and shows the warehouse name; item lookups wait for the first
		/// activation.
		/// </summary>
		private void FormInputCheckStorageAmount2_Load(object sender, System.EventArgs e)
		{
			this.KeyPreview = true;

			labelWarehouseName.Text = currentWarehouseName;			
		}

		private void FormInputCheckStorageAmount2_Activated(object sender, System.EventArgs e)
		{
			// Activated fires again every time the dialog regains focus, for example after a
			// message box or the tree dialog. This flag keeps the setup to the first activation.
			if (firstActived)
			{
				firstActived = false;
				// Repaints before the blocking lookups that follow.
				Refresh();

				// Next-item mode is the default when an item is passed in. Without one, the dialog
				// switches to select mode below.
				radioButtonNextMerchandise.Checked = true;
				if (currentMerchandiseID != "")
				{
					// Assigning Text fires TextChanged, which sets the state to "无效".
					// SetBalanceAndFoucs therefore decodes this display name back into an ID
					// rather than trusting the passed one.
					string merchandiseName = FormMain.MerchandiseInfo.GetMerchandiseShowName(currentMerchandiseID);
					textBoxMerchandiseName.Text = merchandiseName;

					SetBalanceAndFoucs();
				}
				else
				{
					radioButtonSelectMerchandise.Checked = true;

					textBoxMerchandiseName.Focus();
				}
			}
		}

		private void SetBalanceAndFoucs()
		{
			// Each failure path below clears this flag and leaves focus in the name box, so later
			// steps are skipped.
			bool refreshBalance = true;
			
			string errorMessage = "";
			// When the state is "有效", a tree pick or an earlier decode has already set
			// currentMerchandiseID, so decoding is skipped.
			if (this.merchandiseNameState != "有效")
			{
				Refresh();

				string merchandiseName = textBoxMerchandiseName.Text.Trim();
				if (merchandiseName != "")
				{
					// Names or codes longer than 200 characters are rejected before decoding.
					if (ClassData.CheckStringLength(merchandiseName, 200, "商品名称或编码", ref errorMessage))
					{
						// Decode shows its own message on failure, so only the flag is cleared
						// here.
						if (!Decode())
						{
							refreshBalance = false;
						}
					}
					else
					{
						refreshBalance = false;

						MessageBox.Show(this, errorMessage, "商品名称或编码无效", MessageBoxButtons.OK, MessageBoxIcon.Information);
						textBoxMerchandiseName.SelectAll();
						textBoxMerchandiseName.Focus();
					}
				}
				else
				{
					refreshBalance = false;

					MessageBox.Show(this, "“商品”不能为空，请输入商品名称或编码。", "商品名称或编码无效", MessageBoxButtons.OK, MessageBoxIcon.Information);
					textBoxMerchandiseName.SelectAll();
					textBoxMerchandiseName.Focus();
				}
			}

			if (refreshBalance)
			{
				// The item is selected in the parent list before its earlier count is checked or
				// cleared.
				parentWindow.SelectMerchandise(currentMerchandiseID);

				// A previous count exists for this item. Yes deletes it before the balance is read
				// again; No closes the dialog.
				if (parentWindow.MerchandiseChecked(currentMerchandiseID))
				{
					if (MessageBox.Show(this, "该商品已经盘点过了，如果您想要重新盘点此商品，系统将清除以前的盘点结果。\n\n您是否要清除以前的盘点结果？", "该商品已经盘点", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
					{
						Refresh();

						// A failed delete keeps the old result and skips the balance lookup.
						if (!parentWindow.DeleteCheckStorageMerchandise(currentMerchandiseID, ref errorMessage))
						{
							MessageBox.Show(this, errorMessage, "清除盘点结果失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
							textBoxMerchandiseName.SelectAll();
							textBoxMerchandiseName.Focus();

							refreshBalance = false;
						}
					}
					else
					{
						// Declining to clear the earlier result closes the dialog.
						Close();
					}
				}

				if (refreshBalance)
				{
					Cursor tmpCursor = Cursor;
					// The previous cursor is restored once the balance lookup returns.
					Cursor = Cursors.WaitCursor;
					// The returned value is only meaningful when errorMessage comes back empty.
					decimal currentBalance = GetBalance(this.currentWarehouseName, this.currentMerchandiseID, ref errorMessage);
					Cursor = tmpCursor;
					// An empty message means success. GetBalance clears it first, so earlier text
					// from this method cannot count as a failure.
					if (errorMessage == "")
					{
						// "0.######" keeps up to 6 decimals and drops trailing zeros, so 12.500000
						// shows as "12.5".
						this.textBoxStorageBalance.Text = currentBalance.ToString("0.######");
						// The amount box is cleared so the new count starts empty and the cursor
						// waits there.
						this.textBoxAmount.Text = "";
						this.textBoxAmount.Focus();
					}
					else
					{
						// Blanking the balance means SaveCheckStorageDetail will refuse to save
						// until a balance loads.
						this.textBoxStorageBalance.Text = "";
						MessageBox.Show(this, errorMessage, "获得账面数量失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
						textBoxMerchandiseName.SelectAll();
						textBoxMerchandiseName.Focus();
					}
				}
			}
		}

		/// <summary>
		/// Returns true only when the trimmed name-box text matches an item. On a match it stores
		/// the ID, replaces the text with the item's display name and marks the state valid. If
		/// loading the list fails or nothing matches, it shows a message, refocuses the name box
		/// and leaves currentMerchandiseID unchanged.
		/// </summary>
		private bool Decode()
		{
			bool resultDecode = false;
			string errorMessage = "";
			
			string merchandiseCode = textBoxMerchandiseName.Text.Trim();
			if (FormMain.MerchandiseInfo.MerchandiseListLoad("是", ref errorMessage))
			{
				System.Data.DataRow dataRowDecodeResult = FormMain.MerchandiseInfo.MerchandiseListDS.Tables[0].NewRow();
				Refresh();
				dataRowDecodeResult = FormMain.MerchandiseInfo.MerchandiseListDecode(merchandiseCode, false);
				Refresh();
				// A null row means no item matched the typed name or code.
				if (dataRowDecodeResult != null)
				{
					// The "商品内码" column of the decoded row holds the item ID used everywhere else
					// in this dialog.
					this.currentMerchandiseID = dataRowDecodeResult["商品内码"].ToString();
					this.textBoxMerchandiseName.Text = FormMain.MerchandiseInfo.GetMerchandiseShowName(this.currentMerchandiseID);

					// This must follow the Text assignment above, because TextChanged has just set
					// the state to "无效"; swapping the two lines would force a second decode.
					this.merchandiseNameState = "有效";

					resultDecode = true;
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
				MessageBox.Show(this, errorMessage, "装载商品基本信息列表失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
				textBoxMerchandiseName.SelectAll();
				textBoxMerchandiseName.Focus();
			}

			return resultDecode;
		}

		private void textBoxMerchandiseName_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			// 13 is the Enter key.
			if (e.KeyChar == 13)
			{
				// Marking Enter as handled stops it inserting a newline into this multiline box.
				e.Handled = true;

				SetBalanceAndFoucs();
			}
		}

		/// <summary>
		/// Asks storage for this item's balance as of the current time. The sum output is discarded
		/// and only the quantity is returned. errorMessage is cleared first, so any text left
		/// afterwards came from the lookup.
		/// </summary>
		private decimal GetBalance(string warehouseName, string merchandiseID, ref string errorMessage)
		{
			decimal balanceAmount = 0;
			decimal balanceSum = 0;
			errorMessage = "";

			FormMain.MerchandiseStorage.GetOneMerchandiseStorageBalance(warehouseName, merchandiseID, System.DateTime.Now, ref balanceSum, ref balanceAmount, ref errorMessage);

			return balanceAmount;
		}

		private void textBoxMerchandiseName_TextChanged(object sender, System.EventArgs e)
		{
			// This also fires for the Text assignments made in this class, which is why the "有效"
			// assignments must follow them.
			merchandiseNameState = "无效";
		}

		private void textBoxAmount_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			if (e.KeyChar == 13)
			{
				// Enter here saves the count the same way the OK button does.
				e.Handled = true;
				buttonOK_Click(sender, e);
			}
		}

		private void radioButtonNextMerchandise_CheckedChanged(object sender, System.EventArgs e)
		{
			// CheckedChanged fires for the button losing the check as well as the one gaining it.
			// This guard lets only the newly checked mode write its help text.
			if (radioButtonNextMerchandise.Checked)
			{
				richTextBoxLog.Text = "当前输入模式为：\n您在“实际库存”输入框中输入盘点得到的实际库存数量之后，按回车键，系统立即用您输入的实际库存数量更新商品库存明细账。同时自动装载该商品分类的商品列表中的下一种商品，您可以继续输入下一种商品的盘点数量。";
			}
		}

		private void radioButtonSelectMerchandise_CheckedChanged(object sender, System.EventArgs e)
		{
			if (radioButtonSelectMerchandise.Checked)
			{
				richTextBoxLog.Text = "当前输入模式为：\n您在“实际库存”输入框中输入盘点得到的实际库存数量之后，按回车键，系统立即用您输入的实际库存数量更新商品库存明细账。然后光标返回商品输入框，等待您输入下一种需要盘点的商品。";
			}
		}

		private void radioButtonClose_CheckedChanged(object sender, System.EventArgs e)
		{
			if (radioButtonClose.Checked)
			{
				richTextBoxLog.Text = "当前输入模式为：\n您在“实际库存”输入框中输入盘点得到的实际库存数量之后，按回车键，系统立即用您输入的实际库存数量更新商品库存明细账，然后关闭本窗口。";
			}
		}

		/// <summary>
		/// After a successful save the radio mode picks what happens next. On failure the
		/// accumulated message is shown and all fields stay as they were.
		/// </summary>
		private void buttonOK_Click(object sender, System.EventArgs e)
		{
			string errorMessage = "";
			if (SaveCheckStorageDetail(ref errorMessage))
			{
				if (radioButtonClose.Checked)
				{
					Close();
				}
				else if (radioButtonNextMerchandise.Checked)
				{
					// An empty ID means the parent list has no further item, so the dialog closes.
					currentMerchandiseID = parentWindow.GetNextMerchandise();
					// Assigning the next item's name fires TextChanged, so SetBalanceAndFoucs
					// decodes it like a typed entry before loading its balance.
					if (this.currentMerchandiseID != "")
					{
						string merchandiseName = FormMain.MerchandiseInfo.GetMerchandiseShowName(currentMerchandiseID);
						textBoxMerchandiseName.Text = merchandiseName;

						SetBalanceAndFoucs();
					}
					else
					{
						Close();
					}
				}
				else
				{
					// Select mode: every field is emptied so the next item can be typed or picked
					// from scratch.
					textBoxAmount.Text = "";
					textBoxStorageBalance.Text = "";
					textBoxMerchandiseName.Text = "";
					textBoxMerchandiseName.Focus();

					// Clearing the box above sets the state to "无效" through TextChanged; it is
					// then reset to "空" here.
					merchandiseNameState = "空";
				}
			}
			else
			{
				MessageBox.Show(this, errorMessage, "保存盘点信息失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
		}

		/// <summary>
		/// Messages are appended to errorMessage, not overwritten. It checks that a balance is
		/// loaded, then that the amount passes IsValidNumber, then converts both texts and hands
		/// them to the parent. For example, " 8 " trims to "8" and is saved as 8 against the
		/// recorded balance. saveResult stays false on any failure, including a refusal by the
		/// parent.
		/// </summary>
		private bool SaveCheckStorageDetail(ref string errorMessage)
		{
			bool saveResult = false;

			decimal currentAmount = 0;
					
			string amount = textBoxAmount.Text.Trim();
			// An empty balance box means no item has been resolved and loaded for this count.
			if (this.textBoxStorageBalance.Text.Trim() == "")
			{
				errorMessage = errorMessage + "“账面库存”为空，请先选择商品。\n";
				textBoxMerchandiseName.SelectAll();
				textBoxMerchandiseName.Focus();
			}
			else if (ClassLibraryCommon.ClassData.IsValidNumber(amount))
			{
				currentAmount = Convert.ToDecimal(amount);
				// The recorded figure is read back from the display text, so SetBalanceAndFoucs
				// must have filled it for the current item.
				decimal balanceOnAccount = Convert.ToDecimal(this.textBoxStorageBalance.Text.Trim());

				string merchandiseShowName = FormMain.MerchandiseInfo.GetMerchandiseShowName(this.currentMerchandiseID);

				if (parentWindow.SaveCheckStorageDetail(this.currentMerchandiseID, merchandiseShowName, this.currentUnitName, balanceOnAccount, currentAmount, ref errorMessage))
				{
					// On success the log box is replaced by a summary of the count just saved, so
					// the mode help text disappears until a radio button changes.
					richTextBoxLog.Text = CreateTipMessage(this.currentMerchandiseID, this.currentUnitName, balanceOnAccount, currentAmount);

					saveResult = true;
				}
			}
			else
			{
				errorMessage = errorMessage + "“实际库存”必须为不大于14位的数字（不含正负号和小数点，小数点后最多支持6位）。\n";
				textBoxAmount.SelectAll();
				textBoxAmount.Focus();
			}

			return saveResult;
		}

		/// <summary>
		/// Builds a multi-line summary with the item's display name, the recorded and counted
		/// quantities and the result. All numbers use the same trailing-zero-free format as the
		/// balance box.
		/// </summary>
		private string CreateTipMessage(string merchandiseID, string currentUnitName, decimal balanceOnAccount, decimal currentAmount)
		{
			string tipMessage = "上一商品盘点信息：\n\n";

			string merchandiseShowName = FormMain.MerchandiseInfo.GetMerchandiseShowName(merchandiseID);

			// This is counted minus recorded. Recorded 10 and counted 8 gives -2, shown as a
			// shortfall (亏) of 2. Counted 12 gives +2, shown as a surplus (盈).
			decimal badget = currentAmount - balanceOnAccount;

			tipMessage = tipMessage + "商品名称：" + merchandiseShowName + "\n";
			tipMessage = tipMessage + "账面数量：" + balanceOnAccount.ToString("0.######") + "\n";
			tipMessage = tipMessage + "实际数量：" + currentAmount.ToString("0.######") + "\n";
			tipMessage = tipMessage + "盘点结果：";
			// Only an exact match counts as no difference. For example, 10 recorded and 10.000
			// counted gives 0.
			if (badget == 0)
			{
				tipMessage = tipMessage + "数量相符，无盈亏";
			}
			else if (badget > 0)
			{
				tipMessage = tipMessage + "数量不符， 盈 " + badget.ToString("0.######") + " " + currentUnitName;
			}
			else
			{
				// The value is negated so the shortfall prints as a positive quantity.
				badget = 0 - badget;
				tipMessage = tipMessage + "数量不符， 亏 " + badget.ToString("0.######") + " " + currentUnitName;
			}
			
			return tipMessage;
		}

		/// <summary>
		/// It opens the tree chooser and, on a pick, resolves the item and loads its balance. A
		/// cancelled pick puts the previous ID back.
		/// </summary>
		private void buttonSelectMerchandise_Click(object sender, System.EventArgs e)
		{
			string errorMessage = "";
			// A cancelled tree pick returns an empty ID. The previous item is then restored below.
			string recordMerchandiseID = this.currentMerchandiseID;
			// The chooser returns an empty ID when nothing was picked, and also when loading the
			// list fails.
			this.currentMerchandiseID = ChooseMerchandiseInTree(DefaultCategory, ref errorMessage);

			if (errorMessage == "")
			{
				if (this.currentMerchandiseID != "")
				{
					this.textBoxMerchandiseName.Text = FormMain.MerchandiseInfo.GetMerchandiseShowName(this.currentMerchandiseID);
					// This must come after the Text assignment for the same reason: TextChanged
					// would otherwise overwrite "有效" with "无效".
					merchandiseNameState = "有效";

					// The category is remembered so the next tree dialog opens in it.
					DefaultCategory = FormMain.MerchandiseInfo.GetMerchandiseCategoryCode(this.currentMerchandiseID);

					SetBalanceAndFoucs();
				}
				else
				{
					this.currentMerchandiseID = recordMerchandiseID;
					
					this.textBoxMerchandiseName.SelectAll();
					this.textBoxMerchandiseName.Focus();
				}
			}
			else
			{
				MessageBox.Show(this, errorMessage, "选择商品失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
		}

		/// <summary>
		/// Loads the item list, then shows the tree dialog modally with the parent's detail dataset
		/// and two colours. It reads the pick after the dialog closes. A failed list load appends a
		/// coded message and returns an empty ID.
		/// </summary>
		private string ChooseMerchandiseInTree(string DefaultCategoryName, ref string ErrorMessage)
		{
			string merchandiseID = "";

			if (FormMain.MerchandiseInfo.MerchandiseListLoad("是", ref ErrorMessage))
			{
				FormChooseMerchandiseInTree windowChooseMerchandiseInTree = new FormChooseMerchandiseInTree(DefaultCategoryName, parentWindow.checkStorageDetailDS, Color.Green, Color.Black);
				windowChooseMerchandiseInTree.ShowDialog(this);

				// The pick comes back through a FormMain field rather than the dialog object, so
				// it is read right after ShowDialog returns.
				merchandiseID = FormMain.ChoosedMerchandiseID;
				if (merchandiseID != "")
				{
					string categoryCode = FormMain.MerchandiseInfo.GetMerchandiseCategoryCode(merchandiseID);
					// The parent list is refreshed to the chosen item's category.
					parentWindow.RefreshMerchandiseList(categoryCode);
				}
			}
			else
			{
				ErrorMessage = ErrorMessage + "错误代码：0712072336。装载商品基本信息列表失败。\n";
			}

			return merchandiseID;
		}

		private void buttonQuit_Click(object sender, System.EventArgs e)
		{
			buttonQuit.Focus();
			// Close runs only if focus really reached the button. If a Leave handler pulls focus
			// back, the dialog stays open.
			if (buttonQuit.Focused)
			{
				Close();
			}
		}

		/// <summary>
		/// Tabbing or clicking away from an unresolved name, for example into the amount box, runs
		/// the full decode and balance load. An empty box shows the "不能为空" message.
		/// </summary>
		private void textBoxMerchandiseName_Leave(object sender, System.EventArgs e)
		{
			// Leaving towards the quit button skips validation, so the user can quit with an
			// unresolved name.
			if (this.ActiveControl != buttonQuit && this.merchandiseNameState != "有效")
			{
				this.SetBalanceAndFoucs();
			}
		}
	}
}
