/*
 * A modal dialog lists the balances still owed to each supplier and lets the user pick one. On
 * first activation LoadBalanceList fetches the list through the overridable LoadList, copies it,
 * drops rows whose 余额 is not a valid number or is zero, and binds the rest to the grid. Choosing a
 * row by button or double-click stores its 供货商简称 and 余额 in FormMain's static fields and closes
 * with Yes, while the close button closes with No. A header click saves the current row's key, and
 * the Sorted handler reselects that row.
 */
namespace WindowsApplicationMain.DuePayout
{
    using ClassLibraryCommon;
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Globalization;
    using System.Resources;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;

    public class FormDueBalanceList : Form
    {
        private Button buttonClose;
        private Button buttonOK;
        private IContainer components = null;
        /// <summary>
        /// The grid's binding source, replaced by a fresh copy on each load.
        /// </summary>
        private DataSet DS = new DataSet();
        /// <summary>
        /// Empty until a header click saves a key, so a sort before any click matches no row.
        /// </summary>
        private string CurrentKeyValue = "";
        private DataGridView dataGridViewList;
        protected DataGridViewTextBoxColumn 供货商简称;
        /// <summary>
        /// Protected so that a subclass overriding LoadList can change the word used in the
        /// no-selection message.
        /// </summary>
        protected string BargainerWord = "供货商";
        private DataGridViewTextBoxColumn 余额;
        private bool FirstActive = true;
        /// <summary>
        /// True only while ResizeDataGridView runs.
        /// </summary>
        private bool Layoutting;

        public FormDueBalanceList()
        {
            this.InitializeComponent();
        }

        private void buttonClose_Click(object sender, EventArgs e)
        {
            // Escape also arrives here through CancelButton, so the caller gets No rather than the
            // button's Cancel.
            base.DialogResult = System.Windows.Forms.DialogResult.No;
            base.Close();
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            // Y is -1 when there is no current cell, for example when every row was filtered out.
            if (this.dataGridViewList.CurrentCellAddress.Y >= 0)
            {
                base.DialogResult = System.Windows.Forms.DialogResult.Yes;
                // Cells are read by column name from the current row, and the value is trimmed
                // before it is stored.
                string str = this.dataGridViewList["供货商简称", this.dataGridViewList.CurrentCellAddress.Y].Value.ToString().Trim();
                FormMain.ChoosedBargainerName = str;
                // The raw 余额 value is converted to text, so it must be in a form decimal.Parse
                // accepts under the current culture.
                string s = this.dataGridViewList["余额", this.dataGridViewList.CurrentCellAddress.Y].Value.ToString();
                // This parses the raw cell value, not the C2 text shown in the grid.
                decimal num = decimal.Parse(s);
                FormMain.CurrentBalance = num;
                base.Close();
            }
            else
            {
                // The dialog stays open, and DialogResult is left unset on this path.
                MessageBox.Show(this, "请您现在列表中选择您需要的" + this.BargainerWord + "。", "选择无效", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                this.dataGridViewList.Focus();
            }
        }

        private void dataGridViewList_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // A RowIndex of -1 means the column header was double-clicked.
            if (e.RowIndex >= 0)
            {
                this.buttonOK_Click(sender, e);
            }
        }

        private void dataGridViewList_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            // The flag blocks re-entry, since resizing can change a column width and raise this
            // event again.
            if (!this.Layoutting)
            {
                this.Layoutting = true;
                ClassInterface.ResizeDataGridView(ref this.dataGridViewList);
                this.Layoutting = false;
            }
        }

        private void dataGridViewList_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                // HitTest runs before the grid handles the click, so the old current row can still
                // be read.
                DataGridView.HitTestInfo info = this.dataGridViewList.HitTest(e.X, e.Y);
                if ((info.Type == DataGridViewHitTestType.ColumnHeader) && (this.dataGridViewList.CurrentRow != null) && (this.dataGridViewList.CurrentCell != null))
                {
                    // A header click is about to re-sort the list, so the first-column value of
                    // the current row is saved here. The Sorted handler uses it to find and
                    // reselect the same supplier.
                    this.CurrentKeyValue = this.dataGridViewList[0, this.dataGridViewList.CurrentCellAddress.Y].Value as string;
                }
            }
        }

        private void dataGridViewList_Sorted(object sender, EventArgs e)
        {
            // If no row matches the saved key, the current cell stays where the sort left it.
            this.SetListFoucs();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void FormDueBalanceList_Activated(object sender, EventArgs e)
        {
            // Activated fires every time the dialog regains focus. The flag limits loading to the
            // first time.
            if (this.FirstActive)
            {
                this.FirstActive = false;
                // Loading waits until activation, so the wait message and any error box appear
                // over a dialog that is already showing.
                this.LoadBalanceList();
                this.dataGridViewList.Focus();
            }
        }

        private void FormDueBalanceList_Load(object sender, EventArgs e)
        {
            // Load runs before the first Activated, so the columns are sized before any rows are
            // bound.
            this.Layoutting = true;
            ClassInterface.ResizeDataGridView(ref this.dataGridViewList);
            this.Layoutting = false;
        }

        private void InitializeComponent()
        {
            DataGridViewCellStyle style = new DataGridViewCellStyle();
            DataGridViewCellStyle style2 = new DataGridViewCellStyle();
            DataGridViewCellStyle style3 = new DataGridViewCellStyle();
            DataGridViewCellStyle style4 = new DataGridViewCellStyle();
            ComponentResourceManager manager = new ComponentResourceManager(typeof(FormDueBalanceList));
            this.dataGridViewList = new DataGridView();
            this.buttonOK = new Button();
            this.buttonClose = new Button();
            this.供货商简称 = new DataGridViewTextBoxColumn();
            this.余额 = new DataGridViewTextBoxColumn();
            ((ISupportInitialize) this.dataGridViewList).BeginInit();
            base.SuspendLayout();
            this.dataGridViewList.AllowUserToAddRows = false;
            this.dataGridViewList.AllowUserToDeleteRows = false;
            style.BackColor = Color.FromArgb(240, 240, 240);
            style.FormatProvider = new CultureInfo("zh-CN");
            this.dataGridViewList.AlternatingRowsDefaultCellStyle = style;
            this.dataGridViewList.BackgroundColor = SystemColors.ActiveCaptionText;
            style2.Alignment = DataGridViewContentAlignment.MiddleCenter;
            style2.BackColor = SystemColors.Control;
            style2.Font = new Font("宋体", 9f, FontStyle.Regular, GraphicsUnit.Point, 0x86);
            style2.ForeColor = SystemColors.WindowText;
            style2.FormatProvider = new CultureInfo("zh-CN");
            style2.SelectionBackColor = SystemColors.Highlight;
            style2.SelectionForeColor = SystemColors.HighlightText;
            style2.WrapMode = DataGridViewTriState.True;
            this.dataGridViewList.ColumnHeadersDefaultCellStyle = style2;
            this.dataGridViewList.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewList.Columns.AddRange(new DataGridViewColumn[] { this.供货商简称, this.余额 });
            this.dataGridViewList.Location = new Point(1, 0);
            this.dataGridViewList.MultiSelect = false;
            this.dataGridViewList.Name = "dataGridViewList";
            this.dataGridViewList.ReadOnly = true;
            this.dataGridViewList.RowTemplate.Height = 0x17;
            this.dataGridViewList.ScrollBars = ScrollBars.Vertical;
            this.dataGridViewList.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewList.Size = new Size(0x15d, 0x1c5);
            this.dataGridViewList.TabIndex = 0xd3;
            this.dataGridViewList.Text = "dataGridView1";
            this.dataGridViewList.MouseDown += new MouseEventHandler(this.dataGridViewList_MouseDown);
            this.dataGridViewList.CellDoubleClick += new DataGridViewCellEventHandler(this.dataGridViewList_CellDoubleClick);
            this.dataGridViewList.Sorted += new EventHandler(this.dataGridViewList_Sorted);
            this.dataGridViewList.ColumnWidthChanged += new DataGridViewColumnEventHandler(this.dataGridViewList_ColumnWidthChanged);
            this.buttonOK.Location = new Point(0x47, 0x1ce);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new Size(0x5f, 0x17);
            this.buttonOK.TabIndex = 212;
            this.buttonOK.Text = "选择";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new EventHandler(this.buttonOK_Click);
            this.buttonClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonClose.Location = new Point(0xb8, 0x1ce);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new Size(0x5f, 0x17);
            this.buttonClose.TabIndex = 213;
            this.buttonClose.Text = "关闭";
            this.buttonClose.UseVisualStyleBackColor = true;
            this.buttonClose.Click += new EventHandler(this.buttonClose_Click);
            this.供货商简称.DataPropertyName = "供货商简称";
            style3.Alignment = DataGridViewContentAlignment.MiddleLeft;
            this.供货商简称.DefaultCellStyle = style3;
            this.供货商简称.HeaderText = "供货商";
            this.供货商简称.Name = "供货商简称";
            this.供货商简称.ReadOnly = true;
            this.供货商简称.Width = 200;
            this.余额.DataPropertyName = "余额";
            style4.Alignment = DataGridViewContentAlignment.MiddleRight;
            style4.Format = "C2";
            style4.NullValue = null;
            this.余额.DefaultCellStyle = style4;
            this.余额.HeaderText = "欠款金额";
            this.余额.Name = "余额";
            this.余额.ReadOnly = true;
            base.AutoScaleDimensions = new SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.CancelButton = this.buttonClose;
            base.ClientSize = new Size(350, 0x1f1);
            base.ControlBox = false;
            base.Controls.Add(this.buttonClose);
            base.Controls.Add(this.buttonOK);
            base.Controls.Add(this.dataGridViewList);
            base.FormBorderStyle = FormBorderStyle.FixedDialog;
            base.Icon = (Icon) manager.GetObject("$this.Icon");
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "FormDueBalanceList";
            base.ShowIcon = false;
            base.ShowInTaskbar = false;
            base.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "欠供货商的未付进货款汇总表";
            base.Activated += new EventHandler(this.FormDueBalanceList_Activated);
            base.Load += new EventHandler(this.FormDueBalanceList_Load);
            ((ISupportInitialize) this.dataGridViewList).EndInit();
            base.ResumeLayout(false);
        }

        private void LoadBalanceList()
        {
            string s = "";
            // The wait message is hidden on both the failure and success paths before returning.
            ClassWaitMessage message2 = new ClassWaitMessage("正在装载数据，请稍候......");
            message2.Show();
            DataSet list = this.LoadList(ref s);
            if (list == null)
            {
                message2.Hide();
                MessageBox.Show(this, s, "装载余额列表失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                // On failure the dialog closes with no DialogResult set, and the return skips
                // binding an empty grid.
                base.Close();
                return;
            }
            // The old data is cleared before being replaced by the copy.
            this.DS.Clear();
            // The list works on a copy, so removing rows here leaves the shared dataset in
            // FormMain untouched.
            this.DS = list.Copy();
            int count = this.DS.Tables[0].Rows.Count;
            int index = 0;
            // Index only advances when a row is kept, because RemoveAt shifts the later rows down
            // one place. For balances "0", "12.5" and "x", the first pass removes row 0 and
            // rechecks the new row 0, "12.5", which is kept. Then index 1, "x", is removed,
            // leaving one row.
            while (index < count)
            {
                string str2 = this.DS.Tables[0].Rows[index]["余额"].ToString();
                // Rows failing ClassData.IsValidNumber are dropped before decimal.Parse can see
                // them.
                if (!ClassData.IsValidNumber(str2))
                {
                    this.DS.Tables[0].Rows.RemoveAt(index);
                    count = this.DS.Tables[0].Rows.Count;
                }
                else
                {
                    // A zero balance counts as nothing owed, so only nonzero balances stay in the
                    // list.
                    decimal num3 = decimal.Parse(str2);
                    if (num3 == 0M)
                    {
                        this.DS.Tables[0].Rows.RemoveAt(index);
                        count = this.DS.Tables[0].Rows.Count;
                    }
                    else
                    {
                        index++;
                    }
                }
            }
            // Only the two designer columns are shown. They bind through DataPropertyName.
            this.dataGridViewList.AutoGenerateColumns = false;
            this.dataGridViewList.DataSource = this.DS;
            // DataMember must name table 0, the table the filter loop just trimmed.
            this.dataGridViewList.DataMember = this.DS.Tables[0].TableName;
            message2.Hide();
        }

        // The balances to list, fetched afresh; null when loading fails.
        protected virtual DataSet LoadList(ref string ErrorMessage)
        {
            // The loaded flag is cleared before GetDuePayoutBalanceList is called. On success the
            // shared DuePayoutBalanceListDS itself is returned, and LoadBalanceList makes the
            // copy.
            FormMain.DuePayout.BalanceListLoaded = false;
            return FormMain.DuePayout.GetDuePayoutBalanceList(ref ErrorMessage) ? FormMain.DuePayout.DuePayoutBalanceListDS : null;
        }

        private void SetListFoucs()
        {
            for (int i = 0; i < this.dataGridViewList.RowCount; i++)
            {
                // Values are compared as text with the key saved from column 0. A null cell value
                // here would make ToString throw.
                if (this.dataGridViewList[0, i].Value.ToString() == this.CurrentKeyValue)
                {
                    // With FullRowSelect, making this the current cell also selects the whole row.
                    this.dataGridViewList.CurrentCell = this.dataGridViewList[0, i];
                    return;
                }
            }
        }
    }
}
