namespace WindowsApplicationMain.MerchandiseLoanReturn
{
    partial class FormInputMerchandiseLoanReturnDetail
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormInputMerchandiseLoanReturnDetail));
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
            this.textBoxNotReturn = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // buttonSaveClose
            // 
            this.buttonSaveClose.Location = new System.Drawing.Point(108, 279);
            this.buttonSaveClose.Name = "buttonSaveClose";
            this.buttonSaveClose.Size = new System.Drawing.Size(81, 23);
            this.buttonSaveClose.TabIndex = 120;
            this.buttonSaveClose.Text = "保存并退出";
            this.buttonSaveClose.Click += new System.EventHandler(this.buttonSaveClose_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(200, 279);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(80, 23);
            this.buttonCancel.TabIndex = 130;
            this.buttonCancel.Text = "取消";
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // buttonSaveNew
            // 
            this.buttonSaveNew.Location = new System.Drawing.Point(18, 279);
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
            this.labelPrice.Location = new System.Drawing.Point(10, 168);
            this.labelPrice.Name = "labelPrice";
            this.labelPrice.Size = new System.Drawing.Size(62, 18);
            this.labelPrice.TabIndex = 45;
            this.labelPrice.Text = "还入单价";
            this.labelPrice.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelAmount
            // 
            this.labelAmount.Location = new System.Drawing.Point(10, 195);
            this.labelAmount.Name = "labelAmount";
            this.labelAmount.Size = new System.Drawing.Size(62, 18);
            this.labelAmount.TabIndex = 46;
            this.labelAmount.Text = "还入数量";
            this.labelAmount.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelMoney
            // 
            this.labelMoney.Location = new System.Drawing.Point(10, 222);
            this.labelMoney.Name = "labelMoney";
            this.labelMoney.Size = new System.Drawing.Size(62, 18);
            this.labelMoney.TabIndex = 47;
            this.labelMoney.Text = "小计金额";
            this.labelMoney.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelWarehouse
            // 
            this.labelWarehouse.Location = new System.Drawing.Point(10, 249);
            this.labelWarehouse.Name = "labelWarehouse";
            this.labelWarehouse.Size = new System.Drawing.Size(62, 18);
            this.labelWarehouse.TabIndex = 49;
            this.labelWarehouse.Text = "还入仓库";
            this.labelWarehouse.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label8
            // 
            this.label8.Location = new System.Drawing.Point(10, 87);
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
            this.buttonSelectMerchandise.Location = new System.Drawing.Point(278, 45);
            this.buttonSelectMerchandise.Name = "buttonSelectMerchandise";
            this.buttonSelectMerchandise.Size = new System.Drawing.Size(21, 20);
            this.buttonSelectMerchandise.TabIndex = 30;
            this.buttonSelectMerchandise.Text = "...";
            this.buttonSelectMerchandise.Visible = false;
            this.buttonSelectMerchandise.Click += new System.EventHandler(this.buttonSelectMerchandise_Click);
            // 
            // label6
            // 
            this.label6.ForeColor = System.Drawing.SystemColors.ActiveCaption;
            this.label6.Location = new System.Drawing.Point(276, 87);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(202, 31);
            this.label6.TabIndex = 42;
            this.label6.Text = "请点击右侧的三点按钮选择相应的借出单商品";
            this.label6.Visible = false;
            // 
            // comboBoxWarehouse
            // 
            this.comboBoxWarehouse.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxWarehouse.FormattingEnabled = true;
            this.comboBoxWarehouse.Location = new System.Drawing.Point(79, 248);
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
            this.textBoxShortName.ReadOnly = true;
            this.textBoxShortName.Size = new System.Drawing.Size(200, 48);
            this.textBoxShortName.TabIndex = 20;
            this.textBoxShortName.Leave += new System.EventHandler(this.textBoxShortName_Leave);
            this.textBoxShortName.TextChanged += new System.EventHandler(this.textBoxShortName_TextChanged);
            this.textBoxShortName.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxShortName_KeyDown);
            // 
            // textBoxPrice
            // 
            this.textBoxPrice.Location = new System.Drawing.Point(79, 167);
            this.textBoxPrice.Name = "textBoxPrice";
            this.textBoxPrice.ReadOnly = true;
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
            this.textBoxAmount.Location = new System.Drawing.Point(79, 194);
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
            this.textBoxMoney.Location = new System.Drawing.Point(79, 221);
            this.textBoxMoney.Name = "textBoxMoney";
            this.textBoxMoney.ReadOnly = true;
            this.textBoxMoney.Size = new System.Drawing.Size(200, 21);
            this.textBoxMoney.TabIndex = 80;
            this.textBoxMoney.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // textBoxUnit
            // 
            this.textBoxUnit.Location = new System.Drawing.Point(79, 86);
            this.textBoxUnit.Name = "textBoxUnit";
            this.textBoxUnit.ReadOnly = true;
            this.textBoxUnit.Size = new System.Drawing.Size(200, 21);
            this.textBoxUnit.TabIndex = 40;
            this.textBoxUnit.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // buttonManagmentWarehouse
            // 
            this.buttonManagmentWarehouse.Font = new System.Drawing.Font("宋体", 3.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonManagmentWarehouse.Location = new System.Drawing.Point(258, 248);
            this.buttonManagmentWarehouse.Name = "buttonManagmentWarehouse";
            this.buttonManagmentWarehouse.Size = new System.Drawing.Size(21, 20);
            this.buttonManagmentWarehouse.TabIndex = 100;
            this.buttonManagmentWarehouse.Text = "...";
            this.buttonManagmentWarehouse.Click += new System.EventHandler(this.buttonManagmentWarehouse_Click);
            // 
            // textBoxStorageBalance
            // 
            this.textBoxStorageBalance.Location = new System.Drawing.Point(79, 113);
            this.textBoxStorageBalance.Name = "textBoxStorageBalance";
            this.textBoxStorageBalance.ReadOnly = true;
            this.textBoxStorageBalance.Size = new System.Drawing.Size(200, 21);
            this.textBoxStorageBalance.TabIndex = 50;
            this.textBoxStorageBalance.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(10, 114);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(62, 18);
            this.label3.TabIndex = 53;
            this.label3.Text = "当前库存";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // textBoxNotReturn
            // 
            this.textBoxNotReturn.Location = new System.Drawing.Point(79, 140);
            this.textBoxNotReturn.Name = "textBoxNotReturn";
            this.textBoxNotReturn.ReadOnly = true;
            this.textBoxNotReturn.Size = new System.Drawing.Size(200, 21);
            this.textBoxNotReturn.TabIndex = 131;
            this.textBoxNotReturn.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(10, 141);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(62, 18);
            this.label4.TabIndex = 132;
            this.label4.Text = "当前拖欠";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // FormInputMerchandiseLoanReturnDetail
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(300, 320);
            this.ControlBox = false;
            this.Controls.Add(this.textBoxNotReturn);
            this.Controls.Add(this.label4);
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
            this.Name = "FormInputMerchandiseLoanReturnDetail";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "输入还入商品信息";
            this.Activated += new System.EventHandler(this.FormInputMerchandiseLoanReturnDetail_Activated);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormInputMerchandiseLoanReturnDetail_FormClosing);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormInputMerchandiseLoanReturnDetail_KeyDown);
            this.Load += new System.EventHandler(this.FormInputMerchandiseLoanReturnDetail_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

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
        private System.Windows.Forms.TextBox textBoxNotReturn;
        private System.Windows.Forms.Label label4;
    }
}
