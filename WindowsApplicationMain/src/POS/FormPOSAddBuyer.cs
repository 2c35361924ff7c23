/*
 * Shows a dialog for adding a customer record under a name passed in by the caller, or for editing
 * that record if it already exists. On first activation, GetBargainerInfo searches the shared
 * FormMain.Bargainer list case-insensitively. A match fills the fields and switches the form from
 * insert to update mode. Saving goes through CheckData, then SaveBargainerBaseInfo, which writes
 * through FormMain.Bargainer and then mirrors the row into the local OleDb table 往来单位基本信息. Field
 * TextChanged handlers set DataModified, and FormClosing uses it to offer a save. The chosen name
 * is handed back to the caller through FormMain.ChoosedBargainerName, which is set on a successful
 * save or restore and cleared on cancel or load failure.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data.OleDb;
using ClassLibraryCommon;
using ClassLibraryUserInfo;

namespace WindowsApplicationMain.POS
{
	/// <summary>
	/// POS新增客户窗口
	/// </summary>
	public class FormPOSAddBuyer : System.Windows.Forms.Form
	{
		#region 变量
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.ComboBox comboBoxBank;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.Button buttonManagmentBank;
		private System.Windows.Forms.TextBox textBoxMSN;
		private System.Windows.Forms.RichTextBox richTextBoxMemo;
		private System.Windows.Forms.Label label29;
		private System.Windows.Forms.TextBox textBoxPostCode;
		private System.Windows.Forms.Label label30;
		private System.Windows.Forms.TextBox textBoxQQ;
		private System.Windows.Forms.TextBox textBoxEmail;
		private System.Windows.Forms.Label label31;
		private System.Windows.Forms.Label label15;
		private System.Windows.Forms.Label label13;
		private System.Windows.Forms.Label label20;
		private System.Windows.Forms.Label label16;
		private System.Windows.Forms.TextBox textBoxFax;
		private System.Windows.Forms.TextBox textBoxPhone;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label18;
		private System.Windows.Forms.TextBox textBoxLeader;
		private System.Windows.Forms.TextBox textBoxAddress;
		private System.Windows.Forms.TextBox textBoxHTTP;
		private System.Windows.Forms.Label label21;
		private System.Windows.Forms.TextBox textBoxTaxID;
		private System.Windows.Forms.Label label17;
		private System.Windows.Forms.TextBox textBoxAccountID;
		private System.Windows.Forms.TextBox textBoxAidCode;
		private System.Windows.Forms.CheckBox checkBoxIsVendor;
		private System.Windows.Forms.CheckBox checkBoxIsDueMoney;
		private System.Windows.Forms.CheckBox checkBoxIsBuyer;
		private System.Windows.Forms.CheckBox checkBoxIsDueMerchandise;
		private System.Windows.Forms.Label label26;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.TextBox textBoxBuyerName;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button buttonCancelQuit;
		private System.Windows.Forms.Button buttonSaveQuit;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label labelKeyTip;
		/// <summary>
		/// Pointer position in form coordinates, recorded by the buttons' MouseMove handlers so the
		/// hover handlers can place labelKeyTip next to the cursor.
		/// </summary>
		private int MouseX, MouseY;
		/// <summary>
		/// Makes the Activated handler load data only once; later activations, such as returning
		/// from a message box, leave the fields alone.
		/// </summary>
		private bool FirstActived = true;
		/// <summary>
		/// 正在操作的往来单位名称，这个名称可能不全
		/// </summary>
		private string OperatingBuyerName = "";

		/// <summary>
		/// Set by every editable field's change handler and cleared after the initial fill and
		/// after a successful save; FormClosing prompts to save only while it is true.
		/// </summary>
		private bool DataModified;
		/// <summary>
		/// True until GetBargainerInfo finds an existing record with this name; it decides between
		/// insert and update in SaveBargainerBaseInfo and whether CheckData rejects an existing
		/// name.
		/// </summary>
		private bool InsertMode = true;
		#endregion
		#region 窗体
		/// <summary>
		/// POS新增客户窗口构造函数
		/// </summary>
		public FormPOSAddBuyer(string BuyerName)
		{
			// The name is only stored here; it is copied into the text box on first activation,
			// after the bank list and the record lookup are ready.
			InitializeComponent();

			this.OperatingBuyerName = BuyerName;
		}
		#endregion
		#region 清理资源
		/// <summary>
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion
		#region 窗体设计器生成的代码

		/// <summary>
		/// Designer layout for the dialog. The name box and all four relation check boxes are
		/// disabled, so the user cannot edit them here. The bank-management button is disabled and
		/// hidden, and Cancel is also the form's CancelButton.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormPOSAddBuyer));
			this.label9 = new System.Windows.Forms.Label();
			this.label10 = new System.Windows.Forms.Label();
			this.label8 = new System.Windows.Forms.Label();
			this.comboBoxBank = new System.Windows.Forms.ComboBox();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.label4 = new System.Windows.Forms.Label();
			this.textBoxMSN = new System.Windows.Forms.TextBox();
			this.textBoxPhone = new System.Windows.Forms.TextBox();
			this.label18 = new System.Windows.Forms.Label();
			this.richTextBoxMemo = new System.Windows.Forms.RichTextBox();
			this.textBoxFax = new System.Windows.Forms.TextBox();
			this.textBoxLeader = new System.Windows.Forms.TextBox();
			this.label29 = new System.Windows.Forms.Label();
			this.label16 = new System.Windows.Forms.Label();
			this.textBoxAddress = new System.Windows.Forms.TextBox();
			this.textBoxPostCode = new System.Windows.Forms.TextBox();
			this.label20 = new System.Windows.Forms.Label();
			this.textBoxHTTP = new System.Windows.Forms.TextBox();
			this.label30 = new System.Windows.Forms.Label();
			this.label13 = new System.Windows.Forms.Label();
			this.label21 = new System.Windows.Forms.Label();
			this.label15 = new System.Windows.Forms.Label();
			this.textBoxAidCode = new System.Windows.Forms.TextBox();
			this.textBoxTaxID = new System.Windows.Forms.TextBox();
			this.textBoxQQ = new System.Windows.Forms.TextBox();
			this.label31 = new System.Windows.Forms.Label();
			this.label17 = new System.Windows.Forms.Label();
			this.textBoxEmail = new System.Windows.Forms.TextBox();
			this.textBoxAccountID = new System.Windows.Forms.TextBox();
			this.buttonManagmentBank = new System.Windows.Forms.Button();
			this.checkBoxIsVendor = new System.Windows.Forms.CheckBox();
			this.checkBoxIsDueMoney = new System.Windows.Forms.CheckBox();
			this.checkBoxIsBuyer = new System.Windows.Forms.CheckBox();
			this.checkBoxIsDueMerchandise = new System.Windows.Forms.CheckBox();
			this.label26 = new System.Windows.Forms.Label();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.textBoxBuyerName = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.buttonCancelQuit = new System.Windows.Forms.Button();
			this.buttonSaveQuit = new System.Windows.Forms.Button();
			this.label2 = new System.Windows.Forms.Label();
			this.labelKeyTip = new System.Windows.Forms.Label();
			this.groupBox2.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// label9
			// 
			this.label9.Location = new System.Drawing.Point(219, 17);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(45, 23);
			this.label9.TabIndex = 10;
			this.label9.Text = "负责人";
			this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// label10
			// 
			this.label10.Location = new System.Drawing.Point(8, 160);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(57, 23);
			this.label10.TabIndex = 11;
			this.label10.Text = "地址";
			this.label10.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// label8
			// 
			this.label8.Location = new System.Drawing.Point(8, 136);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(57, 23);
			this.label8.TabIndex = 9;
			this.label8.Text = "电话";
			this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// comboBoxBank
			// 
			this.comboBoxBank.FormattingEnabled = true;
			this.comboBoxBank.Location = new System.Drawing.Point(70, 42);
			this.comboBoxBank.Name = "comboBoxBank";
			this.comboBoxBank.Size = new System.Drawing.Size(342, 20);
			this.comboBoxBank.TabIndex = 21;
			this.comboBoxBank.SelectedIndexChanged += new System.EventHandler(this.comboBoxBank_SelectedIndexChanged);
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.label4);
			this.groupBox2.Controls.Add(this.label8);
			this.groupBox2.Controls.Add(this.textBoxMSN);
			this.groupBox2.Controls.Add(this.textBoxPhone);
			this.groupBox2.Controls.Add(this.label18);
			this.groupBox2.Controls.Add(this.richTextBoxMemo);
			this.groupBox2.Controls.Add(this.textBoxFax);
			this.groupBox2.Controls.Add(this.textBoxLeader);
			this.groupBox2.Controls.Add(this.label29);
			this.groupBox2.Controls.Add(this.label16);
			this.groupBox2.Controls.Add(this.textBoxAddress);
			this.groupBox2.Controls.Add(this.textBoxPostCode);
			this.groupBox2.Controls.Add(this.label20);
			this.groupBox2.Controls.Add(this.textBoxHTTP);
			this.groupBox2.Controls.Add(this.label30);
			this.groupBox2.Controls.Add(this.label13);
			this.groupBox2.Controls.Add(this.label21);
			this.groupBox2.Controls.Add(this.label10);
			this.groupBox2.Controls.Add(this.label15);
			this.groupBox2.Controls.Add(this.textBoxAidCode);
			this.groupBox2.Controls.Add(this.textBoxTaxID);
			this.groupBox2.Controls.Add(this.textBoxQQ);
			this.groupBox2.Controls.Add(this.label31);
			this.groupBox2.Controls.Add(this.comboBoxBank);
			this.groupBox2.Controls.Add(this.label17);
			this.groupBox2.Controls.Add(this.label9);
			this.groupBox2.Controls.Add(this.textBoxEmail);
			this.groupBox2.Controls.Add(this.textBoxAccountID);
			this.groupBox2.Location = new System.Drawing.Point(8, 180);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(420, 266);
			this.groupBox2.TabIndex = 110;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "选填信息";
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(8, 17);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(57, 23);
			this.label4.TabIndex = 15;
			this.label4.Text = "助记码";
			this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// textBoxMSN
			// 
			this.textBoxMSN.Location = new System.Drawing.Point(70, 113);
			this.textBoxMSN.Name = "textBoxMSN";
			this.textBoxMSN.Size = new System.Drawing.Size(145, 21);
			this.textBoxMSN.TabIndex = 29;
			this.textBoxMSN.TextChanged += new System.EventHandler(this.textBoxMSN1_TextChanged);
			// 
			// textBoxPhone
			// 
			this.textBoxPhone.Location = new System.Drawing.Point(70, 137);
			this.textBoxPhone.Name = "textBoxPhone";
			this.textBoxPhone.Size = new System.Drawing.Size(145, 21);
			this.textBoxPhone.TabIndex = 33;
			this.textBoxPhone.TextChanged += new System.EventHandler(this.textBoxPhone_TextChanged);
			// 
			// label18
			// 
			this.label18.Location = new System.Drawing.Point(219, 136);
			this.label18.Name = "label18";
			this.label18.Size = new System.Drawing.Size(45, 23);
			this.label18.TabIndex = 33;
			this.label18.Text = "传真";
			this.label18.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// richTextBoxMemo
			// 
			this.richTextBoxMemo.Location = new System.Drawing.Point(70, 208);
			this.richTextBoxMemo.Name = "richTextBoxMemo";
			this.richTextBoxMemo.Size = new System.Drawing.Size(342, 43);
			this.richTextBoxMemo.TabIndex = 47;
			this.richTextBoxMemo.Text = "";
			this.richTextBoxMemo.TextChanged += new System.EventHandler(this.richTextBoxMemo_TextChanged);
			// 
			// textBoxFax
			// 
			this.textBoxFax.Location = new System.Drawing.Point(267, 137);
			this.textBoxFax.Name = "textBoxFax";
			this.textBoxFax.Size = new System.Drawing.Size(145, 21);
			this.textBoxFax.TabIndex = 35;
			this.textBoxFax.TextChanged += new System.EventHandler(this.textBoxFax_TextChanged);
			// 
			// textBoxLeader
			// 
			this.textBoxLeader.Location = new System.Drawing.Point(267, 18);
			this.textBoxLeader.Name = "textBoxLeader";
			this.textBoxLeader.Size = new System.Drawing.Size(145, 21);
			this.textBoxLeader.TabIndex = 19;
			this.textBoxLeader.TextChanged += new System.EventHandler(this.textBoxLeader_TextChanged);
			// 
			// label29
			// 
			this.label29.Location = new System.Drawing.Point(8, 112);
			this.label29.Name = "label29";
			this.label29.Size = new System.Drawing.Size(57, 23);
			this.label29.TabIndex = 137;
			this.label29.Text = "MSN";
			this.label29.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// label16
			// 
			this.label16.Location = new System.Drawing.Point(8, 64);
			this.label16.Name = "label16";
			this.label16.Size = new System.Drawing.Size(57, 23);
			this.label16.TabIndex = 28;
			this.label16.Text = "账号";
			this.label16.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// textBoxAddress
			// 
			this.textBoxAddress.Location = new System.Drawing.Point(70, 161);
			this.textBoxAddress.Name = "textBoxAddress";
			this.textBoxAddress.Size = new System.Drawing.Size(342, 21);
			this.textBoxAddress.TabIndex = 41;
			this.textBoxAddress.TextChanged += new System.EventHandler(this.textBoxAddress_TextChanged);
			// 
			// textBoxPostCode
			// 
			this.textBoxPostCode.Location = new System.Drawing.Point(70, 185);
			this.textBoxPostCode.Name = "textBoxPostCode";
			this.textBoxPostCode.Size = new System.Drawing.Size(145, 21);
			this.textBoxPostCode.TabIndex = 43;
			this.textBoxPostCode.TextChanged += new System.EventHandler(this.textBoxPostCode_TextChanged);
			// 
			// label20
			// 
			this.label20.Location = new System.Drawing.Point(219, 183);
			this.label20.Name = "label20";
			this.label20.Size = new System.Drawing.Size(45, 23);
			this.label20.TabIndex = 36;
			this.label20.Text = "网址";
			this.label20.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// textBoxHTTP
			// 
			this.textBoxHTTP.Location = new System.Drawing.Point(267, 185);
			this.textBoxHTTP.Name = "textBoxHTTP";
			this.textBoxHTTP.Size = new System.Drawing.Size(145, 21);
			this.textBoxHTTP.TabIndex = 45;
			this.textBoxHTTP.TextChanged += new System.EventHandler(this.textBoxHTTP_TextChanged);
			// 
			// label30
			// 
			this.label30.Location = new System.Drawing.Point(8, 88);
			this.label30.Name = "label30";
			this.label30.Size = new System.Drawing.Size(57, 23);
			this.label30.TabIndex = 135;
			this.label30.Text = "Email";
			this.label30.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// label13
			// 
			this.label13.Location = new System.Drawing.Point(8, 208);
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size(57, 23);
			this.label13.TabIndex = 14;
			this.label13.Text = "说明";
			this.label13.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// label21
			// 
			this.label21.Location = new System.Drawing.Point(8, 184);
			this.label21.Name = "label21";
			this.label21.Size = new System.Drawing.Size(57, 23);
			this.label21.TabIndex = 38;
			this.label21.Text = "邮编";
			this.label21.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// label15
			// 
			this.label15.Location = new System.Drawing.Point(8, 41);
			this.label15.Name = "label15";
			this.label15.Size = new System.Drawing.Size(57, 23);
			this.label15.TabIndex = 27;
			this.label15.Text = "开户行";
			this.label15.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// textBoxAidCode
			// 
			this.textBoxAidCode.Location = new System.Drawing.Point(70, 18);
			this.textBoxAidCode.Name = "textBoxAidCode";
			this.textBoxAidCode.Size = new System.Drawing.Size(145, 21);
			this.textBoxAidCode.TabIndex = 17;
			this.textBoxAidCode.TextChanged += new System.EventHandler(this.textBoxAidCode_TextChanged);
			// 
			// textBoxTaxID
			// 
			this.textBoxTaxID.Location = new System.Drawing.Point(267, 65);
			this.textBoxTaxID.Name = "textBoxTaxID";
			this.textBoxTaxID.Size = new System.Drawing.Size(145, 21);
			this.textBoxTaxID.TabIndex = 25;
			this.textBoxTaxID.TextChanged += new System.EventHandler(this.textBoxTaxID_TextChanged);
			// 
			// textBoxQQ
			// 
			this.textBoxQQ.Location = new System.Drawing.Point(267, 114);
			this.textBoxQQ.Name = "textBoxQQ";
			this.textBoxQQ.Size = new System.Drawing.Size(145, 21);
			this.textBoxQQ.TabIndex = 31;
			this.textBoxQQ.TextChanged += new System.EventHandler(this.textBoxQQ2_TextChanged);
			// 
			// label31
			// 
			this.label31.Location = new System.Drawing.Point(219, 113);
			this.label31.Name = "label31";
			this.label31.Size = new System.Drawing.Size(45, 23);
			this.label31.TabIndex = 136;
			this.label31.Text = "QQ号";
			this.label31.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// label17
			// 
			this.label17.Location = new System.Drawing.Point(219, 64);
			this.label17.Name = "label17";
			this.label17.Size = new System.Drawing.Size(45, 23);
			this.label17.TabIndex = 30;
			this.label17.Text = "税号";
			this.label17.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// textBoxEmail
			// 
			this.textBoxEmail.Location = new System.Drawing.Point(70, 89);
			this.textBoxEmail.Name = "textBoxEmail";
			this.textBoxEmail.Size = new System.Drawing.Size(342, 21);
			this.textBoxEmail.TabIndex = 27;
			this.textBoxEmail.TextChanged += new System.EventHandler(this.textBoxEmail1_TextChanged);
			// 
			// textBoxAccountID
			// 
			this.textBoxAccountID.Location = new System.Drawing.Point(70, 65);
			this.textBoxAccountID.Name = "textBoxAccountID";
			this.textBoxAccountID.Size = new System.Drawing.Size(145, 21);
			this.textBoxAccountID.TabIndex = 23;
			this.textBoxAccountID.TextChanged += new System.EventHandler(this.textBoxAccountID_TextChanged);
			// 
			// buttonManagmentBank
			// 
			this.buttonManagmentBank.Enabled = false;
			this.buttonManagmentBank.Font = new System.Drawing.Font("宋体", 3.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(134)));
			this.buttonManagmentBank.Location = new System.Drawing.Point(395, 466);
			this.buttonManagmentBank.Name = "buttonManagmentBank";
			this.buttonManagmentBank.Size = new System.Drawing.Size(21, 20);
			this.buttonManagmentBank.TabIndex = 22;
			this.buttonManagmentBank.Text = "...";
			this.buttonManagmentBank.Visible = false;
			// 
			// checkBoxIsVendor
			// 
			this.checkBoxIsVendor.Enabled = false;
			this.checkBoxIsVendor.Location = new System.Drawing.Point(16, 59);
			this.checkBoxIsVendor.Name = "checkBoxIsVendor";
			this.checkBoxIsVendor.Size = new System.Drawing.Size(392, 20);
			this.checkBoxIsVendor.TabIndex = 5;
			this.checkBoxIsVendor.Text = "是我的供货商（进货功能中使用）";
			// 
			// checkBoxIsDueMoney
			// 
			this.checkBoxIsDueMoney.Enabled = false;
			this.checkBoxIsDueMoney.Location = new System.Drawing.Point(16, 99);
			this.checkBoxIsDueMoney.Name = "checkBoxIsDueMoney";
			this.checkBoxIsDueMoney.Size = new System.Drawing.Size(392, 20);
			this.checkBoxIsDueMoney.TabIndex = 9;
			this.checkBoxIsDueMoney.Text = "和我有资金债务关系（资金借入/借出功能中使用）";
			// 
			// checkBoxIsBuyer
			// 
			this.checkBoxIsBuyer.Checked = true;
			this.checkBoxIsBuyer.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBoxIsBuyer.Enabled = false;
			this.checkBoxIsBuyer.Location = new System.Drawing.Point(16, 79);
			this.checkBoxIsBuyer.Name = "checkBoxIsBuyer";
			this.checkBoxIsBuyer.Size = new System.Drawing.Size(392, 20);
			this.checkBoxIsBuyer.TabIndex = 7;
			this.checkBoxIsBuyer.Text = "是我的客户（销售功能中使用）";
			// 
			// checkBoxIsDueMerchandise
			// 
			this.checkBoxIsDueMerchandise.Enabled = false;
			this.checkBoxIsDueMerchandise.Location = new System.Drawing.Point(16, 119);
			this.checkBoxIsDueMerchandise.Name = "checkBoxIsDueMerchandise";
			this.checkBoxIsDueMerchandise.Size = new System.Drawing.Size(392, 20);
			this.checkBoxIsDueMerchandise.TabIndex = 11;
			this.checkBoxIsDueMerchandise.Text = "和我有商品债务关系（商品借入/借出功能中使用）";
			// 
			// label26
			// 
			this.label26.Location = new System.Drawing.Point(8, 27);
			this.label26.Name = "label26";
			this.label26.Size = new System.Drawing.Size(57, 22);
			this.label26.TabIndex = 8;
			this.label26.Text = "客户名称";
			this.label26.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.checkBoxIsDueMerchandise);
			this.groupBox1.Controls.Add(this.label26);
			this.groupBox1.Controls.Add(this.textBoxBuyerName);
			this.groupBox1.Controls.Add(this.checkBoxIsVendor);
			this.groupBox1.Controls.Add(this.checkBoxIsDueMoney);
			this.groupBox1.Controls.Add(this.checkBoxIsBuyer);
			this.groupBox1.Location = new System.Drawing.Point(8, 29);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(420, 143);
			this.groupBox1.TabIndex = 106;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "必填信息";
			// 
			// textBoxBuyerName
			// 
			this.textBoxBuyerName.Enabled = false;
			this.textBoxBuyerName.Location = new System.Drawing.Point(70, 28);
			this.textBoxBuyerName.Name = "textBoxBuyerName";
			this.textBoxBuyerName.Size = new System.Drawing.Size(342, 21);
			this.textBoxBuyerName.TabIndex = 2;
			// 
			// label1
			// 
			this.label1.BackColor = System.Drawing.SystemColors.Control;
			this.label1.Location = new System.Drawing.Point(146, 4);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(144, 23);
			this.label1.TabIndex = 111;
			this.label1.Text = "客户基本信息";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// buttonCancelQuit
			// 
			this.buttonCancelQuit.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancelQuit.Location = new System.Drawing.Point(228, 468);
			this.buttonCancelQuit.Name = "buttonCancelQuit";
			this.buttonCancelQuit.Size = new System.Drawing.Size(93, 23);
			this.buttonCancelQuit.TabIndex = 114;
			this.buttonCancelQuit.Text = "放弃并退出&C";
			this.buttonCancelQuit.MouseLeave += new System.EventHandler(this.buttonCancelQuit_MouseLeave);
			this.buttonCancelQuit.Click += new System.EventHandler(this.buttonCancelQuit_Click);
			this.buttonCancelQuit.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonCancelQuit_MouseMove);
			this.buttonCancelQuit.MouseHover += new System.EventHandler(this.buttonCancelQuit_MouseHover);
			// 
			// buttonSaveQuit
			// 
			this.buttonSaveQuit.Location = new System.Drawing.Point(115, 468);
			this.buttonSaveQuit.Name = "buttonSaveQuit";
			this.buttonSaveQuit.Size = new System.Drawing.Size(93, 23);
			this.buttonSaveQuit.TabIndex = 113;
			this.buttonSaveQuit.Text = "保存并退出&S";
			this.buttonSaveQuit.MouseLeave += new System.EventHandler(this.buttonSaveQuit_MouseLeave);
			this.buttonSaveQuit.Click += new System.EventHandler(this.buttonSaveQuit_Click);
			this.buttonSaveQuit.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonSaveQuit_MouseMove);
			this.buttonSaveQuit.MouseHover += new System.EventHandler(this.buttonSaveQuit_MouseHover);
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(6, 449);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(197, 12);
			this.label2.TabIndex = 116;
			this.label2.Text = "注：使用本功能时必须连通互联网。";
			// 
			// labelKeyTip
			// 
			this.labelKeyTip.BackColor = System.Drawing.SystemColors.Info;
			this.labelKeyTip.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.labelKeyTip.Location = new System.Drawing.Point(36, 466);
			this.labelKeyTip.Name = "labelKeyTip";
			this.labelKeyTip.Size = new System.Drawing.Size(56, 16);
			this.labelKeyTip.TabIndex = 249;
			this.labelKeyTip.Text = "Ctrl+Z";
			this.labelKeyTip.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.labelKeyTip.Visible = false;
			// 
			// FormPOSAddBuyer
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.buttonCancelQuit;
			this.ClientSize = new System.Drawing.Size(439, 498);
			this.Controls.Add(this.labelKeyTip);
			this.Controls.Add(this.buttonManagmentBank);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.buttonCancelQuit);
			this.Controls.Add(this.buttonSaveQuit);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormPOSAddBuyer";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "新增客户";
			this.Activated += new System.EventHandler(this.FormPOSAddBuyer_Activated);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormPOSAddBuyer_FormClosing);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormPOSAddBuyer_KeyDown);
			this.Load += new System.EventHandler(this.FormPOSAddBuyer_Load);
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
		#region 窗体加载、激活
		private void FormPOSAddBuyer_Load(object sender, System.EventArgs e)
		{
			ClassInterface.SetImeToHangul(this.Controls);
			// KeyPreview lets FormPOSAddBuyer_KeyDown see keys before the focused control does,
			// which the Enter-to-Tab handling depends on.
			this.KeyPreview=true;
		}

		private void FormPOSAddBuyer_Activated(object sender, System.EventArgs e)
		{
			if(FirstActived)
			{
				this.FirstActived=false;

				// textBoxBuyerName has no TextChanged handler, so this assignment does not mark
				// the data as modified.
				this.textBoxBuyerName.Text=this.OperatingBuyerName;

				this.LoadBankList();
				if(this.comboBoxBank.Items.Count>0)
				{
					// The first entry is selected before GetBargainerInfo runs; an existing record
					// then replaces this selection with its stored bank.
					this.comboBoxBank.SelectedIndex=0;
				}

				// A true result means a record with this name already exists; later saves then
				// take the update path instead of inserting a duplicate.
				if(GetBargainerInfo()==true)
				{
					this.InsertMode=false;
				}

				// Forced on after the lookup, so the customer flag is set even if the stored
				// record had 是否为顾客 other than 是; the box is disabled and cannot be cleared by the
				// user.
				this.checkBoxIsBuyer.Checked = true;

				//根据名称自动生成助记码
				string AidString = ClassLibraryCommon.ClassData.MakeSpellCode(this.textBoxBuyerName.Text, false, false, true);
				// Caps the generated code at 20 characters, matching the 20-character limit
				// CheckData applies to 助记码. For example, a 25-character spell code keeps its first
				// 20 characters, and a 6-character code is kept whole. This runs after
				// GetBargainerInfo, so in update mode it also replaces the aid code loaded from
				// the record.
				int tint = 20;
				if (AidString.Length < tint)
				{
					tint = AidString.Length;
				}
				this.textBoxAidCode.Text = AidString.Substring(0, tint);

				// Must come after every programmatic fill above, since each of those assignments
				// fires a TextChanged or SelectedIndexChanged handler that sets DataModified to
				// true.
				this.DataModified=false;

				this.textBoxLeader.SelectAll();
				this.textBoxLeader.Focus();
			}
		}

		/// <summary>
		/// 获取往来单位信息
		/// </summary>
		/// <returns></returns>
		private bool GetBargainerInfo()
		{
			string ErrorMessage="";
			bool FindIt=false;

			// Reloads the shared list through FormMain.Bargainer before searching it, so the
			// result reflects the current list held by that object.
			if(FormMain.Bargainer.Load("%","是","%","%",ref ErrorMessage))
			{
				int tindex=0;
				for(int i=0;i<FormMain.Bargainer.RowCount;i++)
				{
					// Compares with ToUpper on both sides, so "abc" matches "ABC". The loop stops
					// at the first matching row.
					if(this.OperatingBuyerName.ToUpper()==FormMain.Bargainer.BargainerListDS.Tables[0].Rows[i]["往来单位名称"].ToString().ToUpper())
					{
						FindIt=true;
						tindex=i;
						break;
					}
				}

				if(FindIt==true)
				{
					// The name is taken from the stored row, so its stored capitalisation replaces
					// what the caller passed in.
					this.textBoxBuyerName.Text=FormMain.Bargainer.BargainerListDS.Tables[0].Rows[tindex]["往来单位名称"].ToString();
					this.textBoxAidCode.Text=FormMain.Bargainer.BargainerListDS.Tables[0].Rows[tindex]["往来单位助记码"].ToString();
					this.textBoxLeader.Text=FormMain.Bargainer.BargainerListDS.Tables[0].Rows[tindex]["负责人"].ToString();
					this.textBoxAccountID.Text=FormMain.Bargainer.BargainerListDS.Tables[0].Rows[tindex]["账号"].ToString();
					this.textBoxTaxID.Text=FormMain.Bargainer.BargainerListDS.Tables[0].Rows[tindex]["税号"].ToString();
					this.textBoxPhone.Text=FormMain.Bargainer.BargainerListDS.Tables[0].Rows[tindex]["联系电话"].ToString();
					this.textBoxFax.Text=FormMain.Bargainer.BargainerListDS.Tables[0].Rows[tindex]["传真"].ToString();
					this.textBoxEmail.Text=FormMain.Bargainer.BargainerListDS.Tables[0].Rows[tindex]["Email"].ToString();
					this.textBoxHTTP.Text=FormMain.Bargainer.BargainerListDS.Tables[0].Rows[tindex]["网址"].ToString();
					this.textBoxAddress.Text=FormMain.Bargainer.BargainerListDS.Tables[0].Rows[tindex]["邮政地址"].ToString();
					this.textBoxPostCode.Text=FormMain.Bargainer.BargainerListDS.Tables[0].Rows[tindex]["邮政编码"].ToString();
					this.richTextBoxMemo.Text=FormMain.Bargainer.BargainerListDS.Tables[0].Rows[tindex]["说明"].ToString();

					string tname=FormMain.Bargainer.BargainerListDS.Tables[0].Rows[tindex]["开户行"].ToString();
					// If the stored bank is not in the loaded list, it is appended and selected so
					// the record's value still shows. An empty stored value goes through the same
					// lookup.
					int tindex1 = ClassData.GetItemIndex(this.comboBoxBank, tname);
					if(tindex1>=0)
					{
						this.comboBoxBank.SelectedIndex=tindex1;
					}
					else
					{
						this.comboBoxBank.Items.Add(tname);
						int mtemp=this.comboBoxBank.Items.Count;
						this.comboBoxBank.SelectedIndex=mtemp-1;
					}

					string tstring=FormMain.Bargainer.BargainerListDS.Tables[0].Rows[tindex]["是否为供货商"].ToString();
					// Only the exact string 是 checks a box; any other stored value, including
					// empty, clears it. The same rule applies to the three flags that follow.
					if(tstring=="是")
					{
						this.checkBoxIsVendor.Checked=true;
					}
					else
					{
						this.checkBoxIsVendor.Checked=false;
					}

					tstring=FormMain.Bargainer.BargainerListDS.Tables[0].Rows[tindex]["是否为顾客"].ToString();
					if(tstring=="是")
					{
						this.checkBoxIsBuyer.Checked=true;
					}
					else
					{
						this.checkBoxIsBuyer.Checked=false;
					}

					tstring=FormMain.Bargainer.BargainerListDS.Tables[0].Rows[tindex]["是否有资金往来"].ToString();
					if(tstring=="是")
					{
						this.checkBoxIsDueMoney.Checked=true;
					}
					else
					{
						this.checkBoxIsDueMoney.Checked=false;
					}

					tstring=FormMain.Bargainer.BargainerListDS.Tables[0].Rows[tindex]["是否有商品往来"].ToString();
					if(tstring=="是")
					{
						this.checkBoxIsDueMerchandise.Checked=true;
					}
					else
					{
						this.checkBoxIsDueMerchandise.Checked=false;
					}

					this.textBoxQQ.Text=FormMain.Bargainer.BargainerListDS.Tables[0].Rows[tindex]["QQ"].ToString();
					this.textBoxMSN.Text=FormMain.Bargainer.BargainerListDS.Tables[0].Rows[tindex]["MSN"].ToString();
				}
			}
			else
			{
				//装载往来单位基本信息失败
				MessageBox.Show(this, ErrorMessage, "装载往来单位基本信息失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
				// When loading fails, the caller gets an empty chosen name and the form closes.
				// FindIt is still false, so InsertMode stays true.
				FormMain.ChoosedBargainerName="";
				this.Close();
			}

			return FindIt;
		}

		/// <summary>
		/// 从总数据库中装载银行列表
		/// </summary>
		private void LoadBankList()
		{
			string ErrorMessage="";
			if(FormMain.Bank.Load(ref ErrorMessage)==true)
			{
				// Fills comboBoxBank from the shared bank list. A load failure only shows a
				// message, leaving the combo box empty, and the form keeps working.
				FormMain.Bank.FillComboBox(ref this.comboBoxBank,1);
			}
			else
			{
				ErrorMessage=ErrorMessage+"错误代码：0702132221。装载金融机构列表失败。\n";
				MessageBox.Show(this, ErrorMessage, "装载金融机构列表失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
		}

		#endregion
		#region 窗体输入事件
		private void FormPOSAddBuyer_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// Enter is turned into Tab through SendKeys, moving focus to the next control in tab
			// order for keyboard data entry.
			if(e.KeyCode==Keys.Return)
			{
				SendKeys.Send("{TAB}");
			}
		}
		private void textBoxAidCode_TextChanged(object sender, System.EventArgs e)
		{
			// This handler and the identical ones below mark unsaved changes for FormClosing; each
			// is wired to one editable field in InitializeComponent.
			this.DataModified=true;
		}

		private void textBoxLeader_TextChanged(object sender, System.EventArgs e)
		{
			this.DataModified=true;
		}

		private void comboBoxBank_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			this.DataModified=true;
		}

		private void textBoxAccountID_TextChanged(object sender, System.EventArgs e)
		{
			this.DataModified=true;
		}

		private void textBoxTaxID_TextChanged(object sender, System.EventArgs e)
		{
			this.DataModified=true;
		}

		private void textBoxEmail1_TextChanged(object sender, System.EventArgs e)
		{
			this.DataModified=true;
		}

		private void textBoxMSN1_TextChanged(object sender, System.EventArgs e)
		{
			this.DataModified=true;
		}

		private void textBoxQQ2_TextChanged(object sender, System.EventArgs e)
		{
			this.DataModified=true;
		}

		private void textBoxPhone_TextChanged(object sender, System.EventArgs e)
		{
			this.DataModified=true;
		}

		private void textBoxFax_TextChanged(object sender, System.EventArgs e)
		{
			this.DataModified=true;
		}

		private void textBoxAddress_TextChanged(object sender, System.EventArgs e)
		{
			this.DataModified=true;
		}

		private void textBoxPostCode_TextChanged(object sender, System.EventArgs e)
		{
			this.DataModified=true;
		}

		private void textBoxHTTP_TextChanged(object sender, System.EventArgs e)
		{
			this.DataModified=true;
		}

		private void richTextBoxMemo_TextChanged(object sender, System.EventArgs e)
		{
			this.DataModified=true;
		}
		#endregion
		#region 窗体按钮事件

		/// <summary>
		/// 保存数据并退出窗口
		/// </summary>
		private void buttonSaveQuit_Click(object sender, System.EventArgs e)
		{
			// CheckData returns one of three things. The sentinel "ActivedBargainer" means an old
			// record was restored and nothing needs saving. An empty string means the input is
			// valid. Any other value is the list of problems to show.
			string rString=CheckData();
			if(rString=="ActivedBargainer")
			{//如果恢复了一个曾经使用过的货单位，那么关闭本窗口就可以了,恢复的往来单位作为操作对象
				FormMain.ChoosedBargainerName=this.textBoxBuyerName.Text.Trim();
				// CheckData already cleared DataModified on a successful restore, so this Close
				// does not trigger the save prompt in FormClosing.
				this.Close();
			}
			else
			{
				if(rString=="")
				{
					ClassWaitMessage cwm=new ClassWaitMessage("正在保存数据，请稍候......");
					cwm.Show();

					if(this.SaveBargainerBaseInfo(ref rString))
					{//保存基本信息成功，退出
						cwm.Hide();
						FormMain.ChoosedBargainerName=this.textBoxBuyerName.Text.Trim();
						// SaveBargainerBaseInfo cleared DataModified on success, so FormClosing
						// lets this Close through without asking.
						this.Close();
					}
					else
					{
						cwm.Hide();
						rString=rString+"错误代码：0702132237。保存往来单位基本信息失败。\n";
						// On failure the form stays open with its data intact, so the user can
						// correct it and save again.
						MessageBox.Show(this,rString , "保存往来单位基本信息失败",MessageBoxButtons.OK, MessageBoxIcon.Information);
					}
				}
				else
				{
					MessageBox.Show(this,rString , "提示",MessageBoxButtons.OK, MessageBoxIcon.Information);
				}
			}
		}

		/// <summary>
		/// 保存往来单位的基本信息：插入或更新
		/// </summary>
		/// <returns></returns>
		private bool SaveBargainerBaseInfo(ref string ErrorMessage)
		{
			bool rBoolean=false;

			// InsertMode is decided once on first activation by whether GetBargainerInfo found the
			// name.
			if(this.InsertMode==true)
			{//插入模式
				if(this.InsertBargainerInfo(ref ErrorMessage)==true)
				{
					rBoolean=true;
				}
			}
			else
			{
				if(this.UpdateBargainerInfo(ref ErrorMessage)==true)
				{
					rBoolean=true;
				}
			}

			if(rBoolean==true)
			{
				//更新带插入的金融机构名称
				string ErrorMessage1="";
				// The bank list is maintained only after the record itself was saved. A failure
				// here only shows a message and does not change the method's result.
				if(FormMain.Bank.UpdateList(ref this.comboBoxBank, ref ErrorMessage1)==false)
				{
					ErrorMessage1=ErrorMessage1+"错误代码：0702132238。自动插入金融机构名称失败\n";
					MessageBox.Show(this,ErrorMessage1 , "自动维护金融机构列表失败",MessageBoxButtons.OK, MessageBoxIcon.Information);
				}
			}

			// A successful save clears the unsaved flag. A failed save sets it to true, so closing
			// afterwards still offers to save.
			this.DataModified=!rBoolean;
			return rBoolean;

		}

		/// <summary>
		/// 插入往来单位的基本信息
		/// </summary>
		/// <param name="ErrorMessage"></param>
		/// <returns></returns>
		private bool InsertBargainerInfo(ref string ErrorMessage)
		{
			bool rBoolean=false;

			string bBargainerName=this.textBoxBuyerName.Text.Trim();
			// Flags are stored as the strings 是 and 否, not as booleans; the local table and
			// GetBargainerInfo use the same strings.
			string bIsVendor="否";
			string bIsBuyer="否";
			string bIsDueMoney="否";
			string bIsDueMerchandise="否";
			if (this.checkBoxIsVendor.Checked == true)
			{
				bIsVendor = "是";
			}
			if(this.checkBoxIsBuyer.Checked==true)
			{
				bIsBuyer="是";
			}
			if(this.checkBoxIsDueMoney.Checked==true)
			{
				bIsDueMoney="是";
			}
			if(this.checkBoxIsDueMerchandise.Checked==true)
			{
				bIsDueMerchandise="是";
			}
			
			string bName="";
			string bSex="";
			// This dialog has no fields for personal data, so name, sex and ID go in empty and
			// both dates are the current time.
			DateTime bJoinDate=System.DateTime.Now;
			DateTime bBirthday=System.DateTime.Now;
			string bID="";
			string bEmail=this.textBoxEmail.Text;
			string bMSN=this.textBoxMSN.Text;	
			string bQQ =this.textBoxQQ.Text;
			string bAidCode=this.textBoxAidCode.Text;
			string bLeader=this.textBoxLeader.Text;
			string bBank=this.comboBoxBank.Text;
			// A placeholder prompt left in the combo box is stored as an empty bank name rather
			// than as text.
			if(bBank=="- 请选择 -" || bBank=="- 请输入或选择 -")
			{
				bBank="";
			}
			string bAccountID=this.textBoxAccountID.Text;
			string bTaxID=this.textBoxTaxID.Text;	
			string bPhone=this.textBoxPhone.Text;
			string bFax=this.textBoxFax.Text;
			string bAddress=this.textBoxAddress.Text;
			string bPostCode=this.textBoxPostCode.Text;
			string bHTTP=this.textBoxHTTP.Text;
			string bMemo=this.richTextBoxMemo.Text;

			// The record is written through FormMain.Bargainer first and to the local database
			// only if that succeeds. If the local insert then fails, the method returns false
			// while the first write remains.
			if(FormMain.Bargainer.Add(bBargainerName,bIsVendor,bIsBuyer,bIsDueMoney,bIsDueMerchandise
				,bName,bSex,bJoinDate,bBirthday,bID
				,bEmail,bMSN,bQQ ,bAidCode,bLeader
				,bBank,bAccountID,bTaxID,bPhone,bFax
				,bAddress,bPostCode,bHTTP,bMemo,ref ErrorMessage)==true)
			{
				//在本地数据库中插入往来单位基本信息
				if(this.InsertBuyerBaseInfoIntoLocalDatabase(FormMain.SystemParameter.UserInfoString, bBargainerName,bIsVendor,bIsBuyer,bIsDueMoney,bIsDueMerchandise
					,bName,bSex,bJoinDate,bBirthday,bID
					,bEmail,bMSN,bQQ ,bAidCode,bLeader
					,bBank,bAccountID,bTaxID,bPhone,bFax
					,bAddress,bPostCode,bHTTP,bMemo,
					ref ErrorMessage)==true)
				{
					rBoolean=true;
				}
			}

			return rBoolean;
		}

		/// <summary>
		/// 向命令添加一个按位置绑定的参数
		/// </summary>
		private static void AddParameter(OleDbCommand cmd, object value)
		{
			// OleDb binds "?" placeholders by position, not by name, so callers must add
			// parameters in the exact order the placeholders appear. A null value is sent as an
			// empty string.
			cmd.Parameters.AddWithValue("?", value == null ? (object)"" : value);
		}

		/// <summary>
		/// 在本地数据库中插入往来单位基本信息
		/// </summary>
		/// <param name="ErrorMessage"></param>
		/// <returns></returns>
		public bool InsertBuyerBaseInfoIntoLocalDatabase(string UserInfoString, string BargainerName,string IsVendor,string IsBuyer,string IsDueMoney,string IsDueMerchandise
			,string Name,string Sex,DateTime JoinDate,DateTime Birthday,string ID
			,string Email,string MSN,string QQ ,string AidCode,string Leader
			,string Bank,string AccountID,string TaxID,string Phone,string Fax
			,string Address,string PostCode,string HTTP,string Memo,
			ref string ErrorMessage)
		{
			bool rBoolean=false;

			ClassLibraryUserInfo.ClassUserInfo tUserInfo=new ClassLibraryUserInfo.ClassUserInfo(UserInfoString);
            OleDbConnection con;
			string dirsql;
			OleDbCommand cmd;
			//插入往来单位基本信息
			try
			{
				// The 32-column list has 27 "?" placeholders. The four initial-balance columns are
				// the literal 0 and 有效 is the literal '是'.
				con = new OleDbConnection(FormMain.LocalConnectionString);
				dirsql = "INSERT INTO 往来单位基本信息 ( 用户编号, 往来单位名称, 往来单位简称, 往来单位编号, 往来单位助记码, " +
					"是否为供货商, 应付账款初始化余额, 是否为顾客, 应收账款初始化余额, 是否有资金往来, " +
					"资金往来初始化余额, 是否有商品往来, 商品往来初始化余额, 负责人, 开户行, " +
					"账号, 税号, 联系电话, 传真, Email, " +
					"网址, 邮政地址, 邮政编码, 说明, 姓名, " +
					"性别, 入会日期, 生日, 身份证号, MSN, QQ, 有效) VALUES ( ?, ?, ?, ?, ?, " +
					"?, 0, ?, 0, ?, " +
					"0, ?, 0, ?, ?, " +
					"?, ?, ?, ?, ?, " +
					"?, ?, ?, ?, ?, " +
					"?, ?, ?, ?, ?, ?, '是')";

				cmd = new OleDbCommand( dirsql, con );
				AddParameter(cmd, tUserInfo.UserID);
				// The same name is written to 往来单位名称, 往来单位简称 and 往来单位编号, which is why it is added
				// three times.
				AddParameter(cmd, BargainerName);
				AddParameter(cmd, BargainerName);
				AddParameter(cmd, BargainerName);
				AddParameter(cmd, AidCode);
				AddParameter(cmd, IsVendor);
				AddParameter(cmd, IsBuyer);
				AddParameter(cmd, IsDueMoney);
				AddParameter(cmd, IsDueMerchandise);
				AddParameter(cmd, Leader);
				AddParameter(cmd, Bank);
				AddParameter(cmd, AccountID);
				AddParameter(cmd, TaxID);
				AddParameter(cmd, Phone);
				AddParameter(cmd, Fax);
				AddParameter(cmd, Email);
				AddParameter(cmd, HTTP);
				AddParameter(cmd, Address);
				AddParameter(cmd, PostCode);
				AddParameter(cmd, Memo);
				AddParameter(cmd, Name);
				AddParameter(cmd, Sex);
				// Both dates are sent with the time part removed and typed as OleDbType.Date, not
				// through AddParameter's inferred type.
				cmd.Parameters.Add("?", OleDbType.Date).Value = JoinDate.Date;
				cmd.Parameters.Add("?", OleDbType.Date).Value = Birthday.Date;
				AddParameter(cmd, ID);
				AddParameter(cmd, MSN);
				AddParameter(cmd, QQ);
				cmd.Connection.Open();
				cmd.ExecuteNonQuery();
				cmd.Connection.Close();
				rBoolean=true;
			}
            catch (OleDbException ep)
			{
                    // Each provider error is appended to ErrorMessage with its index, message and
                    // source. Only OleDbException is caught here.
                    for (int i = 0; i < ep.Errors.Count; i++)
                    {
                        ErrorMessage = ErrorMessage + "Index #" + i + "\nMessage: " +
                            ep.Errors[i].Message + "\nSource: " +
                            ep.Errors[i].Source + "\n";
                    }
                    ErrorMessage=ErrorMessage+"错误代码：0702141120。在本地数据库新增往来单位基本信息失败。\n";
			}

			return rBoolean;
		}

		/// <summary>
		/// 更新往来单位基本信息
		/// </summary>
		/// <param name="ErrorMessage"></param>
		/// <returns></returns>
		private bool UpdateBargainerInfo(ref string ErrorMessage)
		{
			bool rBoolean=false;

			string bBargainerName=this.textBoxBuyerName.Text.Trim();
			string bIsVendor="否";
			string bIsBuyer="否";
			string bIsDueMoney="否";
			string bIsDueMerchandise="否";
			if (this.checkBoxIsVendor.Checked == true)
			{
				bIsVendor = "是";
			}
			if(this.checkBoxIsBuyer.Checked==true)
			{
				bIsBuyer="是";
			}
			if(this.checkBoxIsDueMoney.Checked==true)
			{
				bIsDueMoney="是";
			}
			if(this.checkBoxIsDueMerchandise.Checked==true)
			{
				bIsDueMerchandise="是";
			}
			
			string bName="";
			string bSex="";
			DateTime bJoinDate=System.DateTime.Now;
			DateTime bBirthday=System.DateTime.Now;
			string bID="";
			string bEmail=this.textBoxEmail.Text;
			string bMSN=this.textBoxMSN.Text;	
			string bQQ =this.textBoxQQ.Text;
			string bAidCode=this.textBoxAidCode.Text;
			string bLeader=this.textBoxLeader.Text;
			string bBank=this.comboBoxBank.Text;
			if(bBank=="- 请选择 -" || bBank=="- 请输入或选择 -")
			{
				bBank="";
			}
			string bAccountID=this.textBoxAccountID.Text;
			string bTaxID=this.textBoxTaxID.Text;	
			string bPhone=this.textBoxPhone.Text;
			string bFax=this.textBoxFax.Text;
			string bAddress=this.textBoxAddress.Text;
			string bPostCode=this.textBoxPostCode.Text;
			string bHTTP=this.textBoxHTTP.Text;
			string bMemo=this.richTextBoxMemo.Text;

			// ChangeName is a local set to false just above, so the update branch below is the
			// only one ever taken.
			bool ChangeName=false;
			if(ChangeName==false)
			{
				// The record is updated through FormMain.Bargainer first, then mirrored locally.
				// If the local update fails, the method returns false.
				if(FormMain.Bargainer.Update(bBargainerName,bIsVendor,bIsBuyer,bIsDueMoney,bIsDueMerchandise
					,bName,bSex,bJoinDate,bBirthday,bID
					,bEmail,bMSN,bQQ ,bAidCode,bLeader
					,bBank,bAccountID,bTaxID,bPhone,bFax
					,bAddress,bPostCode,bHTTP,bMemo,ref ErrorMessage)==true)
				{
					//更新本地数据库中的往来单位基本信息
					if(this.UpdateBuyerBaseInfoIntoLocalDatabase(FormMain.SystemParameter.UserInfoString, bBargainerName,bIsVendor,bIsBuyer,bIsDueMoney,bIsDueMerchandise
						,bName,bSex,bJoinDate,bBirthday,bID
						,bEmail,bMSN,bQQ ,bAidCode,bLeader
						,bBank,bAccountID,bTaxID,bPhone,bFax
						,bAddress,bPostCode,bHTTP,bMemo,
						ref ErrorMessage)==true)
					{
						rBoolean=true;
					}
				}
			}

			return rBoolean;
		}

		/// <summary>
		/// 更新本地数据库中的往来单位基本信息
		/// </summary>
		/// <param name="ErrorMessage"></param>
		/// <returns></returns>
		public bool UpdateBuyerBaseInfoIntoLocalDatabase(string UserInfoString, string BargainerName,string IsVendor,string IsBuyer,string IsDueMoney,string IsDueMerchandise
			,string Name,string Sex,DateTime JoinDate,DateTime Birthday,string ID
			,string Email,string MSN,string QQ ,string AidCode,string Leader
			,string Bank,string AccountID,string TaxID,string Phone,string Fax
			,string Address,string PostCode,string HTTP,string Memo,
			ref string ErrorMessage)
		{
			bool rBoolean=false;

			ClassLibraryUserInfo.ClassUserInfo tUserInfo=new ClassLibraryUserInfo.ClassUserInfo(UserInfoString);
			OleDbConnection con;
			string dirsql;
			OleDbCommand cmd;
			//更新往来单位基本信息
			try
			{
				con = new OleDbConnection(FormMain.LocalConnectionString);
				dirsql = "UPDATE 往来单位基本信息 SET 往来单位简称=?" +
					", 往来单位编号=?, 往来单位助记码=?" + 
					", 是否为供货商=?, 是否为顾客=?" + 
					", 是否有资金往来=?, 是否有商品往来=?" + 
					", 负责人=?, 开户行=?" + 
					", 账号=?, 税号=?, 联系电话=?" + 
					", 传真=?, Email=?" + 
					", 网址=?, 邮政地址=?, 邮政编码=?" + 
					", 说明=?" + 
					", MSN=?" +
					", QQ=?, 有效='是' WHERE 用户编号=?" +
					" AND 往来单位名称=?";

				// Parameters follow the SET list and then the WHERE clause, so 用户编号 and 往来单位名称
				// must be added last. Every update also sets 有效 to '是'; the initial balances and
				// personal fields are left as stored.
				cmd = new OleDbCommand( dirsql, con );
				AddParameter(cmd, BargainerName);
				AddParameter(cmd, BargainerName);
				AddParameter(cmd, AidCode);
				AddParameter(cmd, IsVendor);
				AddParameter(cmd, IsBuyer);
				AddParameter(cmd, IsDueMoney);
				AddParameter(cmd, IsDueMerchandise);
				AddParameter(cmd, Leader);
				AddParameter(cmd, Bank);
				AddParameter(cmd, AccountID);
				AddParameter(cmd, TaxID);
				AddParameter(cmd, Phone);
				AddParameter(cmd, Fax);
				AddParameter(cmd, Email);
				AddParameter(cmd, HTTP);
				AddParameter(cmd, Address);
				AddParameter(cmd, PostCode);
				AddParameter(cmd, Memo);
				AddParameter(cmd, MSN);
				AddParameter(cmd, QQ);
				AddParameter(cmd, tUserInfo.UserID);
				AddParameter(cmd, BargainerName);
				cmd.Connection.Open();
				// The affected-row count is not read, so the result depends only on whether an
				// OleDbException was thrown.
				cmd.ExecuteNonQuery();
				cmd.Connection.Close();
				rBoolean=true;
			}
            catch (OleDbException ep)
			{
                    for (int i = 0; i < ep.Errors.Count; i++)
                    {
                        ErrorMessage = ErrorMessage + "Index #" + i + "\nMessage: " +
                            ep.Errors[i].Message + "\nSource: " +
                            ep.Errors[i].Source + "\n";
                    }
                    ErrorMessage=ErrorMessage+"错误代码：0702141210。更新本地数据库中的往来单位基本信息失败。\n";
			}

			return rBoolean;
		}

		/// <summary>
		/// 放弃并退出窗口
		/// </summary>
		private void buttonCancelQuit_Click(object sender, System.EventArgs e)
		{
			// Clearing the chosen name tells the caller nothing was picked. Close still goes
			// through FormClosing, which asks to save if DataModified is set.
			FormMain.ChoosedBargainerName="";
			this.Close();
		}
		#endregion
		#region 窗口关闭

		private void FormPOSAddBuyer_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
		{
			if (this.DataModified)
			{//形成单据修改的条件
				DialogResult tDialogResult;
				tDialogResult= MessageBox.Show(this, "数据尚未保存，是否保存对数据的修改？","确认",MessageBoxButtons.YesNoCancel,MessageBoxIcon.Question);
				switch(tDialogResult)
				{
					// No closes without saving. Yes runs the same check-and-save path as the save
					// button, with these outcomes: a restore lets the form close, a failed save or
					// invalid input cancels the close, and a successful save lets it close. Cancel
					// always keeps the form open.
					case DialogResult.No:
						break;
					case DialogResult.Yes:
						string rString=CheckData();
						if(rString=="ActivedBargainer")
						{//如果恢复了一个曾经使用过的货单位，那么关闭本窗口就可以了,恢复的往来单位作为操作对象
							return;
						}
						else
						{
							if(rString=="")
							{
								ClassWaitMessage cwm=new ClassWaitMessage("正在保存数据，请稍候......");
								cwm.Show();

								if(this.SaveBargainerBaseInfo(ref rString)==false)
								{//保存基本信息失败
									rString=rString+"错误代码：0702132241。保存往来单位基本信息失败。\n";
									MessageBox.Show(this,rString , "保存往来单位基本信息失败",MessageBoxButtons.OK, MessageBoxIcon.Information);
									e.Cancel=true;
								}
								cwm.Hide();
							}
							else
							{
								MessageBox.Show(this,rString , "提示",MessageBoxButtons.OK, MessageBoxIcon.Information);
								e.Cancel=true;
							}
						}
						break;
					case DialogResult.Cancel:
						e.Cancel=true;
						break;
				}
			}
		}
		#endregion
		#region 输入检查
		/// <summary>
		/// 检查用户输入的往来单位基本信息有效性
		/// </summary>
		private string CheckData()
		{
			string ErrorMessage="";

			// Problems are appended after this header. If nothing is appended, the header alone
			// remains and is turned into an empty string at the end.
			string rString="请检查以下项目：\n";

			//检查名称
			string bBargainerName=this.textBoxBuyerName.Text.Trim();
			if(bBargainerName!="")
			{
				// These two names are reserved and rejected outright, before any database lookup.
				if(bBargainerName!="一般往来单位" && bBargainerName!="POS零售客户")
				{
					if(this.IsValidMID(bBargainerName))
					{
						// An empty state means the name is free. A state containing 失效 means a
						// previously used, inactive record that can be restored. Any other
						// non-empty state means the name is in use, which is rejected only in
						// insert mode, because in update mode that record is the one being edited.
						string BargainerNameState=FormMain.Bargainer.BargainerNameState(bBargainerName, ref ErrorMessage);
						if(ErrorMessage=="")
						{
							if(BargainerNameState != "")
							{//显示名称无效信息
								if(BargainerNameState.IndexOf("失效")>=0)
								{//曾经使用过
									if (MessageBox.Show(this,"您输入的客户名称 “" + bBargainerName + "” 是一个曾经使用过的客户名称。如果您现在输入的往来单位就是以前曾经使用过的那个往来单位，系统可以为您恢复该往来单位的所有信息。如果您现在输入的往来单位是一个新的往来单位，请您重新输入一个客户名称。\n\n您是否需要恢复以前的往来单位信息？","客户名称无效",MessageBoxButtons.YesNo,MessageBoxIcon.Question)==DialogResult.Yes)
									{
										ClassWaitMessage cwm=new ClassWaitMessage("正在激活数据，请稍候......");
										cwm.Show();
										if(this.ActiveBargainer(bBargainerName,ref ErrorMessage))
										{//成功
											cwm.Hide();
											MessageBox.Show(this,"恢复往来单位基本信息成功。" , "恢复数据成功",MessageBoxButtons.OK, MessageBoxIcon.Information);
											// Returns at once with the sentinel, skipping the
											// length checks, because the restored record is used
											// as it is stored.
											rString="ActivedBargainer";
											this.DataModified=false;
											return rString;
										}
										else
										{//也没有恢复成功
											cwm.Hide();
											rString=rString+"恢复往来单位基本信息失败。\n";
											return rString;
										}
									}
									else
									{//不想要恢复名称
										rString=rString+"您输入的客户名称 “" + bBargainerName + "” 曾经被使用过，系统中存在该往来单位的业务数据。您不能再使用这个客户名称，您需要输入另外的一个客户名称，以区别以前的客户。\n";
									}
								}
								else
								{//其他原因（系统保留名称）无效
									if(this.InsertMode==true)
									{
										rString=rString+"您输入的客户名称 “"+bBargainerName+"” 已经存在，请您重新输入一个客户名称。\n";
									}
								}
							}
						}
						else
						{//检查出错
							// The lookup error is moved into the result and cleared, so the check
							// at 1421 does not append it a second time.
							rString=rString+ErrorMessage;
							ErrorMessage="";
						}
					}
					else
					{
						rString = rString+"\n您输入的客户姓名与系统保留的会员编号冲突，请重新输入客户姓名。\n\n请不要使用编号形式来表示客户姓名，这种表示方法和系统的会员功能冲突。\n如果您现在就是想使用会员功能，需要先向浩莲公司申请一组会员卡号（免费）。详情咨询生财宝客服。QQ：123456789 或 MSN：service@mail.example。\n\n";
					}
				}
				else
				{
					rString=rString+ "“"+bBargainerName+"”是系统保留的客户名称，您不能输入这个客户名称，请您重新输入客户名称。\n";
				}
			}
			else
			{
				rString=rString+"“客户名称”不能为空。\n";
			}

			//往来关系
			if(this.checkBoxIsBuyer.Checked==false && this.checkBoxIsDueMoney.Checked==false && this.checkBoxIsVendor.Checked==false && this.checkBoxIsDueMerchandise.Checked==false)
			{
				rString=rString+"往来关系为空，您至少选择一种往来关系（是我的供货商、是我的客户、和我有资金债务关系或者和我有商品债务关系）。\n";
			}

			//客户名称
			ClassLibraryCommon.ClassData.CheckStringLength(bBargainerName,100,"客户名称",ref ErrorMessage);
			//Email
			ClassLibraryCommon.ClassData.CheckStringLength(this.textBoxEmail.Text,100,"Email",ref ErrorMessage);
			//MSN
			ClassLibraryCommon.ClassData.CheckStringLength(this.textBoxMSN.Text,100,"MSN",ref ErrorMessage);
			//QQ
			ClassLibraryCommon.ClassData.CheckStringLength(this.textBoxQQ.Text,25,"QQ号",ref ErrorMessage);
			//助记码
			ClassLibraryCommon.ClassData.CheckStringLength(this.textBoxAidCode.Text,20,"助记码",ref ErrorMessage);
			//负责人
			ClassLibraryCommon.ClassData.CheckStringLength(this.textBoxLeader.Text,20,"负责人",ref ErrorMessage);
			//开户行
			ClassLibraryCommon.ClassData.CheckStringLength(this.comboBoxBank.Text,50,"开户行",ref ErrorMessage);
			//账号
			ClassLibraryCommon.ClassData.CheckStringLength(this.textBoxAccountID.Text,50,"账号",ref ErrorMessage);
			//税号
			ClassLibraryCommon.ClassData.CheckStringLength(this.textBoxTaxID.Text,50,"税号",ref ErrorMessage);
			//电话
			ClassLibraryCommon.ClassData.CheckStringLength(this.textBoxPhone.Text,100,"电话",ref ErrorMessage);
			//传真
			ClassLibraryCommon.ClassData.CheckStringLength(this.textBoxFax.Text,50,"传真",ref ErrorMessage);
			//邮政地址
			ClassLibraryCommon.ClassData.CheckStringLength(this.textBoxAddress.Text,100,"邮政地址",ref ErrorMessage);
			//邮政编码
			ClassLibraryCommon.ClassData.CheckStringLength(this.textBoxPostCode.Text,10,"邮政编码",ref ErrorMessage);
			//网址
			ClassLibraryCommon.ClassData.CheckStringLength(this.textBoxHTTP.Text,100,"网址",ref ErrorMessage);
			//说明
			ClassLibraryCommon.ClassData.CheckStringLength(this.richTextBoxMemo.Text,200,"说明",ref ErrorMessage);

			if(ErrorMessage!="")
			{
				rString=rString+ErrorMessage;
			}

			// No problem was appended, so an empty result signals valid input to both callers.
			if(rString=="请检查以下项目：\n")
			{
				rString="";
			}
            
			return rString;
		}

		/// <summary>
		/// 检查往来单位名称是否与会员卡号冲突
		/// </summary>
		/// <param name="BargainerName"></param>
		/// <returns></returns>
		private bool IsValidMID(string BargainerName)
		{
			bool rBoolean=false;
			bool NeedCheck=false;
			// Names of four or more characters are looked up only if they contain four consecutive
			// ASCII digits. For example, "ab1234" has a window at i=2 and is looked up, while
			// "abc123" has only three digits in a row and passes without a lookup.
			if(BargainerName.Length>3)
			{//长度大于3，需要检查名称中是否含有连续数字
				// The bound Length-3 makes the last window start at Length-4, so every run of four
				// characters is covered without reading past the end.
				for(int i=0;i<(BargainerName.Length-3);i++)
				{
					if(BargainerName[i]>='0' && BargainerName[i]<='9' && BargainerName[i+1]>='0' && BargainerName[i+1]<='9' && BargainerName[i+2]>='0' && BargainerName[i+2]<='9' && BargainerName[i+3]>='0' && BargainerName[i+3]<='9')
					{
						NeedCheck=true;
						break;
					}
				}

				if(NeedCheck)
				{
					string ErrorMessage="";
					ClassWaitMessage cwm=new ClassWaitMessage("正在检查数据，请稍候......");
					cwm.Show();
					if(FormMain.MemberBaseInfo.IsValidMID(BargainerName,ref ErrorMessage))
					{
						rBoolean=true;
					}
					else
					{
						// A false result with an empty ErrorMessage is a plain conflict, and
						// CheckData reports it. A non-empty ErrorMessage means the check itself
						// failed, which is shown here. Both cases return false.
						if(ErrorMessage!="")
						{
							cwm.Hide();
							MessageBox.Show(this,ErrorMessage , "检查会员卡号段失败",MessageBoxButtons.OK, MessageBoxIcon.Information);
						}
					}
					cwm.Hide();
				}
				else
				{
					rBoolean=true;
				}
			}
			else
			{
				rBoolean=true;
			}

			return rBoolean;
		}

		/// <summary>
		/// 检查纯数字的往来单位名称是否与会员卡号冲突
		/// </summary>
		/// <param name="BargainerName"></param>
		/// <returns></returns>
		private bool IsValidMID2(string BargainerName)
		{
			bool rBoolean=false;
			// Only names made entirely of ASCII digits go to the member-ID lookup; the first
			// non-digit stops the scan.
			bool NeedCheck=true;
			if(BargainerName.Length>0)
			{//长度大于零，需要检查名称是否可用
				for(int i=0;i<(BargainerName.Length);i++)
				{
					if(BargainerName[i]<'0' || BargainerName[i]>'9')
					{
						NeedCheck=false;
						break;
					}
				}

				if(NeedCheck)
				{
					string ErrorMessage="";
					ClassWaitMessage cwm=new ClassWaitMessage("正在检查数据，请稍候......");
					cwm.Show();
					if(FormMain.MemberBaseInfo.IsValidMID(BargainerName,ref ErrorMessage))
					{
						rBoolean=true;
					}
					else
					{
						cwm.Hide();
						if(ErrorMessage!="")
						{
							MessageBox.Show(this,ErrorMessage , "检查会员卡号段失败",MessageBoxButtons.OK, MessageBoxIcon.Information);
						}
					}
					cwm.Hide();
				}
			}
			else
			{
				rBoolean=true;
			}

			return rBoolean;
		}

		/// <summary>
		/// 恢复曾经使用过的往来单位
		/// </summary>
		private bool ActiveBargainer(string BargainerName, ref string ErrorMessage)
		{
			bool rBoolean=false;
			// On success, the restored name becomes the operating name and the Loaded flag on the
			// shared FormMain.Bargainer object is cleared.
			if(FormMain.Bargainer.ActiveBargainer(BargainerName, ref ErrorMessage))
			{
				//成功激活往来单位
				this.OperatingBuyerName=BargainerName;
				FormMain.Bargainer.Loaded=false;
				rBoolean=true;
			}
			else
			{
				rBoolean=false;
				ErrorMessage=ErrorMessage+"错误代码：0702141038。恢复往来单位基本信息失败。\n";
			}
			
			return rBoolean;
		}
		#endregion
		#region 按钮键鼠标悬停处理
		private void buttonSaveQuit_MouseHover(object sender, System.EventArgs e)
		{
			// The tip appears 20 pixels to the right of the last recorded pointer position and
			// shows the button's Alt shortcut.
			labelKeyTip.Left=this.MouseX+20;
			labelKeyTip.Top=this.MouseY;
			labelKeyTip.Text="Alt+S";
			labelKeyTip.Show();
		}

		private void buttonSaveQuit_MouseLeave(object sender, System.EventArgs e)
		{
			labelKeyTip.Hide();
		}

		private void buttonSaveQuit_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// e.X and e.Y are relative to the button, so the button's Left and Top are added to
			// get form coordinates, the space labelKeyTip is placed in. For example, Left 115 plus
			// e.X 10 gives MouseX 125, and the tip is placed at Left 145.
			MouseX=e.X+this.buttonSaveQuit.Left;
			MouseY=e.Y+this.buttonSaveQuit.Top;
		}

		private void buttonCancelQuit_MouseHover(object sender, System.EventArgs e)
		{
			labelKeyTip.Left=this.MouseX+20;
			labelKeyTip.Top=this.MouseY;
			labelKeyTip.Text="Alt+C";
			labelKeyTip.Show();
		}

		private void buttonCancelQuit_MouseLeave(object sender, System.EventArgs e)
		{
			labelKeyTip.Hide();
		}

		private void buttonCancelQuit_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			MouseX=e.X+this.buttonCancelQuit.Left;
			MouseY=e.Y+this.buttonCancelQuit.Top;
		}
		#endregion
	}
}
