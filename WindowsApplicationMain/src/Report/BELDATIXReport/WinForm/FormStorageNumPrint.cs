/*
 * Shows stock quantities by product category for a date range and warehouse, and lets the user
 * drill from that summary into one product's stock movements and from there into the document
 * behind a movement. Work is spread over event handlers that must run in order: Load sets default
 * dates and header parameters on an empty report, the first Activated loads the partner and
 * warehouse lists, and the view button fetches the summary and rebinds it through the binding
 * source. Drillthrough reads which parameters the target report declares, loads the matching rows
 * through the report library, copies them into a typed dataset and binds them by a fixed name.
 * Back, Resize and each drill step read and write grade and currentReport to pick viewer and
 * window widths, and every layout change ends in setposition.
 */
using System;
using System.Windows.Forms;
using System.Data;
using Microsoft.Reporting.WinForms;
using System.Globalization;
namespace WindowsApplicationMain.Report.BELDATIXReport.WinForm
{
    /// <summary>
    /// Stock-quantity-by-category window. The summary report drills into one product's stock
    /// movements (level 1), and those rows drill into the source document (level 2). The
    /// ReportViewer keeps the drill history itself. grade and currentReport mirror where in that
    /// history the user is, and the layout code reads them to choose the viewer and window widths.
    /// </summary>
    public class FormStorageNumPrint : Form
    { 
        /// <summary>
        /// Designer container that owns the binding source; Dispose releases it when the form is
        /// disposed explicitly.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button btnprint;
        private System.Windows.Forms.Label label1;
        /// <summary>
        /// Start of the date range. FormStockPrint_Load sets it to the first day of the current
        /// month at midnight, and every load passes its Value unchanged as the lower bound.
        /// </summary>
        private System.Windows.Forms.DateTimePicker DT1;
        private System.Windows.Forms.Label label2;
        /// <summary>
        /// End of the date range. Loads never use its Value directly: each one passes midnight
        /// after its date, so the whole end day counts.
        /// </summary>
        private System.Windows.Forms.DateTimePicker DT2;
        /// <summary>
        /// The view button. Its Click rebuilds the summary and is the only thing that enables the
        /// viewer.
        /// </summary>
        private System.Windows.Forms.Button button1;
        /// <summary>
        /// Its LocalReport holds the summary report. Drilled reports arrive as e.Report in
        /// reportViewer_Drillthrough and are filled there, not through this field.
        /// </summary>
        private Microsoft.Reporting.WinForms.ReportViewer reportViewer;
        private System.Windows.Forms.Button buttonHelp;
        /// <summary>
        /// Typed dataset behind the summary. InitializeComponent creates an empty one, and
        /// button1_Click swaps in a filled copy on each load.
        /// </summary>
        private DataSetStorageChange dataSetStorageChange;
        /// <summary>
        /// The summary report reads its rows through this binding source. button1_Click points its
        /// DataSource at a new DataSetStorageChange on every load, so references to the previous
        /// dataSetStorageChange instance go stale.
        /// </summary>
        private System.Windows.Forms.BindingSource 库存数量表BindingSource;
        /// <summary>
        /// One tip label shared by all four hover buttons. Each MouseHover handler sets its text
        /// and position, and each MouseLeave hides it.
        /// </summary>
        private System.Windows.Forms.Label labelKeyTip;
        /// <summary>
        /// Also the form's CancelButton, so Esc reaches the same Click handler.
        /// </summary>
        private System.Windows.Forms.Button buttonClose;
        /// <summary>
        /// Warehouse filter. Its text is passed, trimmed, to LoadStorageChangeList and
        /// LoadStorageDetailList. FormStockPrint_Activated replaces item 0 with 全部仓库.
        /// </summary>
        private System.Windows.Forms.ComboBox CB1;

        /// <summary>
        /// Rows picked out of DS1 for the last drill: the lines of one product (level 1) or of one
        /// purchase document (level 2).
        /// </summary>
        private DataRow[] tempDRS;              
        /// <summary>
        /// Drill level of the report on screen: 0 summary, 1 one product's stock detail, 2 a source
        /// document. reportViewer_Drillthrough sets it, reportViewer_Back lowers it by one, and
        /// button1_Click resets it to 0. btnprint_Click and the Back layout both branch on the
        /// value 1, so it must stay in step with the viewer's drill history.
        /// </summary>
        private int grade;                          
        /// <summary>
        /// Last pointer position over a button with a hover tip. X is converted to form coordinates
        /// by adding the button's Left; Y is the offset inside the button. The MouseHover handlers
        /// place labelKeyTip 20 px right of and below this point.
        /// </summary>
        private int MouseX;
        private int MouseY;
        private bool isPOS=false;

        /// <summary>
        /// Tables bound to drilled reports: [0] holds the level-1 product detail, and [1] holds the
        /// table of whichever document was opened last. They live in fields, so they stay reachable
        /// after reportViewer_Drillthrough returns.
        /// </summary>
        private DataSet[] tempDS = new DataSet[2];

        /// <summary>
        /// Receivers for the ref loads. DS0 gets the summary. DS1 gets the stock detail and also
        /// the purchase lines, so a purchase drill overwrites the detail rows held there; the
        /// detail report reads its copy in tempDS[0]. DS3 gets transfers, DS4 assembly and
        /// splitting, DS6 gains and losses, DS7 till sales and DS8 gifts.
        /// </summary>
        private DataSet DS0 = new DataSet();
        private DataSet DS1 = new DataSet();
        private DataSet DS2 = new DataSet();
        private DataSet DS3 = new DataSet();
        private DataSet DS4 = new DataSet();
        private DataSet DS5 = new DataSet();
        private DataSet DS6 = new DataSet();
        private DataSet DS7 = new DataSet();
        private DataSet DS8 = new DataSet();
        /// <summary>
        /// Summary rows mapped into the DataSetStorageChange schema; button1_Click copies them into
        /// dataSetStorageChange.
        /// </summary>
        private DataSet DS = new DataSet();

        /// <summary>
        /// Guards the one-time load in FormStockPrint_Activated, because Activated fires again each
        /// time the window regains focus.
        /// </summary>
        private bool FirstActived = true;           
        private bool FirstActive = true;

        /// <summary>
        /// Name of the report on screen: 库存数量 for the summary, 库存明细 for one product's detail,
        /// 管理端销售单 or POS端销售单 for a document. FormStockPrint_Resize keeps the window 1020 wide for
        /// 库存明细 and POS端销售单. reportViewer_Back treats every value other than 库存明细 as a document
        /// level.
        /// </summary>
        private string currentReport = "库存数量";

        /// <summary>
        /// Disposes the designer components only for an explicit Dispose (disposing true), then
        /// lets the base Form release its handle and child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The ReportDataSource name DataSetStorageChange_库存数量表 must match the dataset name inside
        /// ReportStorageChange.rdlc. button1_Click repeats this binding and the embedded resource
        /// name after reportViewer.Reset, so a change here has to be made there as well.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Microsoft.Reporting.WinForms.ReportDataSource reportDataSource1 = new Microsoft.Reporting.WinForms.ReportDataSource();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormStorageNumPrint));
            this.库存数量表BindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.dataSetStorageChange = new DataSetStorageChange();
            this.btnprint = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.DT1 = new System.Windows.Forms.DateTimePicker();
            this.label2 = new System.Windows.Forms.Label();
            this.DT2 = new System.Windows.Forms.DateTimePicker();
            this.button1 = new System.Windows.Forms.Button();
            this.reportViewer = new Microsoft.Reporting.WinForms.ReportViewer();
            this.buttonHelp = new System.Windows.Forms.Button();
            this.labelKeyTip = new System.Windows.Forms.Label();
            this.buttonClose = new System.Windows.Forms.Button();
            this.CB1 = new System.Windows.Forms.ComboBox();
            ((System.ComponentModel.ISupportInitialize)(this.库存数量表BindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataSetStorageChange)).BeginInit();
            this.SuspendLayout();
            // 
            // 库存数量表BindingSource
            // 
            this.库存数量表BindingSource.DataMember = "库存数量表";
            this.库存数量表BindingSource.DataSource = this.dataSetStorageChange;
            // 
            // dataSetStorageChange
            // 
            this.dataSetStorageChange.DataSetName = "DataSetStorageChange";
            this.dataSetStorageChange.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // btnprint
            // 
            this.btnprint.Location = new System.Drawing.Point(461, 15);
            this.btnprint.Name = "btnprint";
            this.btnprint.Size = new System.Drawing.Size(88, 22);
            this.btnprint.TabIndex = 10;
            this.btnprint.Text = "打印&P";
            this.btnprint.UseVisualStyleBackColor = true;
            this.btnprint.MouseLeave += new System.EventHandler(this.btnprint_MouseLeave);
            this.btnprint.Click += new System.EventHandler(this.btnprint_Click);
            this.btnprint.MouseMove += new System.Windows.Forms.MouseEventHandler(this.btnprint_MouseMove);
            this.btnprint.MouseHover += new System.EventHandler(this.btnprint_MouseHover);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(32, 20);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(17, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "从";
            // 
            // DT1
            // 
            this.DT1.Location = new System.Drawing.Point(55, 16);
            this.DT1.Name = "DT1";
            this.DT1.Size = new System.Drawing.Size(112, 21);
            this.DT1.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(182, 20);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(17, 12);
            this.label2.TabIndex = 0;
            this.label2.Text = "到";
            // 
            // DT2
            // 
            this.DT2.Location = new System.Drawing.Point(205, 16);
            this.DT2.Name = "DT2";
            this.DT2.Size = new System.Drawing.Size(134, 21);
            this.DT2.TabIndex = 2;
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(345, 15);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(88, 22);
            this.button1.TabIndex = 3;
            this.button1.Text = "查看&R";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.MouseLeave += new System.EventHandler(this.button1_MouseLeave);
            this.button1.Click += new System.EventHandler(this.button1_Click);
            this.button1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.button1_MouseMove);
            this.button1.MouseHover += new System.EventHandler(this.button1_MouseHover);
            // 
            // reportViewer
            // 
            reportDataSource1.Name = "DataSetStorageChange_库存数量表";
            reportDataSource1.Value = this.库存数量表BindingSource;
            this.reportViewer.LocalReport.DataSources.Add(reportDataSource1);
            this.reportViewer.LocalReport.ReportEmbeddedResource = "WindowsApplicationMain.Report.BELDATIXReport.Report.ReportStorageChange.rdlc";
            this.reportViewer.Location = new System.Drawing.Point(12, 62);
            this.reportViewer.Name = "reportViewer";
            this.reportViewer.ShowPrintButton = false;
            this.reportViewer.Size = new System.Drawing.Size(722, 352);
            this.reportViewer.TabIndex = 0;
            this.reportViewer.Load += new System.EventHandler(this.reportViewer_Load);
            this.reportViewer.Back += new Microsoft.Reporting.WinForms.BackEventHandler(this.reportViewer_Back);
            this.reportViewer.Drillthrough += new Microsoft.Reporting.WinForms.DrillthroughEventHandler(this.reportViewer_Drillthrough);
            // 
            // buttonHelp
            // 
            this.buttonHelp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonHelp.BackColor = System.Drawing.SystemColors.Control;
            this.buttonHelp.Location = new System.Drawing.Point(568, 15);
            this.buttonHelp.Name = "buttonHelp";
            this.buttonHelp.Size = new System.Drawing.Size(88, 22);
            this.buttonHelp.TabIndex = 11;
            this.buttonHelp.Tag = "40";
            this.buttonHelp.Text = "帮助&H";
            this.buttonHelp.UseVisualStyleBackColor = false;
            this.buttonHelp.MouseLeave += new System.EventHandler(this.buttonHelp_MouseLeave);
            this.buttonHelp.Click += new System.EventHandler(this.buttonHelp_Click);
            this.buttonHelp.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonHelp_MouseMove);
            this.buttonHelp.MouseHover += new System.EventHandler(this.buttonHelp_MouseHover);
            // 
            // labelKeyTip
            // 
            this.labelKeyTip.AutoSize = true;
            this.labelKeyTip.BackColor = System.Drawing.SystemColors.Info;
            this.labelKeyTip.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelKeyTip.Location = new System.Drawing.Point(679, 45);
            this.labelKeyTip.Name = "labelKeyTip";
            this.labelKeyTip.Size = new System.Drawing.Size(55, 14);
            this.labelKeyTip.TabIndex = 473;
            this.labelKeyTip.Text = "提示信息";
            this.labelKeyTip.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.labelKeyTip.Visible = false;
            // 
            // buttonClose
            // 
            this.buttonClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonClose.Location = new System.Drawing.Point(662, 7);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(88, 22);
            this.buttonClose.TabIndex = 474;
            this.buttonClose.Tag = "60";
            this.buttonClose.Text = "关闭&Q";
            this.buttonClose.MouseLeave += new System.EventHandler(this.buttonClose_MouseLeave);
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            this.buttonClose.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonClose_MouseMove);
            this.buttonClose.MouseHover += new System.EventHandler(this.buttonClose_MouseHover);
            // 
            // CB1
            // 
            this.CB1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CB1.FormattingEnabled = true;
            this.CB1.Location = new System.Drawing.Point(331, 45);
            this.CB1.Name = "CB1";
            this.CB1.Size = new System.Drawing.Size(150, 20);
            this.CB1.TabIndex = 496;
            // 
            // FormStorageNumPrint
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.CancelButton = this.buttonClose;
            this.ClientSize = new System.Drawing.Size(762, 438);
            this.Controls.Add(this.CB1);
            this.Controls.Add(this.buttonClose);
            this.Controls.Add(this.labelKeyTip);
            this.Controls.Add(this.buttonHelp);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.DT2);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.DT1);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnprint);
            this.Controls.Add(this.reportViewer);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(770, 0);
            this.Name = "FormStorageNumPrint";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "FormStorageNumPrint";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Resize += new System.EventHandler(this.FormStockPrint_Resize);
            this.Activated += new System.EventHandler(this.FormStockPrint_Activated);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormStock_KeyDown);
            this.Load += new System.EventHandler(this.FormStockPrint_Load);
            ((System.ComponentModel.ISupportInitialize)(this.库存数量表BindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataSetStorageChange)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Shows a fixed notice in a message box; nothing else happens.
        /// </summary>
        private void buttonHelp_Click(object sender, EventArgs e)
        {
            MessageBox.Show("帮助文档正在制作中，请随时关注浩莲网站。");
        }

        /// <summary>
        /// Closes the window; because this button is the CancelButton, Esc takes the same path.
        /// </summary>
        private void buttonClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Records where the pointer is so that a later MouseHover can place the tip next to it.
        /// </summary>
        private void btnprint_MouseMove(object sender, MouseEventArgs e)
        {
            // Adding Left turns the button-relative X into a form X, because labelKeyTip is a
            // child of the form.
            MouseX = e.X + btnprint.Left;
            MouseY = e.Y;
        }

        /// <summary>
        /// Shows the Alt shortcut that the &amp; in the button text (打印&amp;P) creates.
        /// </summary>
        private void btnprint_MouseHover(object sender, EventArgs e)
        {
            // MouseHover fires only after the pointer rests, so MouseX and MouseY hold the last
            // MouseMove over this button. Example: the pointer 30 px into btnprint at Left 480
            // gives MouseX 510 and the tip at Left 530.
            labelKeyTip.Left = MouseX + 20;
            labelKeyTip.Top = MouseY + 20;
            labelKeyTip.Text = "Alt+P";
            // The text matches the &P in the button caption 打印&P.
            labelKeyTip.Show();
        }

        private void btnprint_MouseLeave(object sender, EventArgs e)
        {
            // Any hover button's leave hides the shared tip, whatever text it was showing.
            labelKeyTip.Hide();
        }

        /// <summary>
        /// Same placement rule as btnprint_MouseHover, using the position recorded by
        /// buttonHelp_MouseMove.
        /// </summary>
        private void buttonHelp_MouseHover(object sender, EventArgs e)
        {
            labelKeyTip.Left = MouseX + 20;
            labelKeyTip.Top = MouseY + 20;
            // Matches the &H in 帮助&H.
            labelKeyTip.Text = "Alt+H";
            labelKeyTip.Show();
        }

        private void buttonHelp_MouseLeave(object sender, EventArgs e)
        {
            // Hides the shared tip label.
            labelKeyTip.Hide();
        }

        /// <summary>
        /// Records the pointer for buttonHelp_MouseHover.
        /// </summary>
        private void buttonHelp_MouseMove(object sender, MouseEventArgs e)
        {
            // buttonHelp.Left changes whenever setposition runs, so the conversion uses its
            // current value rather than the designer position.
            MouseX = e.X + buttonHelp.Left;
            MouseY = e.Y;
        }

        /// <summary>
        /// Uses the position recorded by buttonClose_MouseMove, which already includes the 64 px
        /// left shift.
        /// </summary>
        private void buttonClose_MouseHover(object sender, EventArgs e)
        {
            labelKeyTip.Left = MouseX + 20;
            labelKeyTip.Top = MouseY + 20;
            // Matches the &Q in 关闭&Q.
            labelKeyTip.Text = "Alt+Q";
            labelKeyTip.Show();
        }

        private void buttonClose_MouseLeave(object sender, EventArgs e)
        {
            // Hides the shared tip label.
            labelKeyTip.Hide();
        }

        private void buttonClose_MouseMove(object sender, MouseEventArgs e)
        {
            // The close button sits at the right end of the row, so the tip is moved 64 px left
            // and starts 44 px left of the pointer. With the designer position (Left 662) and the
            // pointer 80 px into the button, the unshifted tip would start at 762, the right edge
            // of the 762 px client area.
            MouseX = e.X + buttonClose.Left - 64;
            MouseY = e.Y;
        }

        /// <summary>
        /// 将按钮居中
        /// </summary>
        private void setposition()
        {
            // Close, Help and Print are chained right to left from the viewer's right edge with 6
            // px gaps. The date row is chained left to right from the viewer's left edge.
            // Everything follows reportViewer.Left and Width, so those must be set before this is
            // called. With viewer Left 6 and Width 750: Close at 6 + 750 - 88 = 668, Help at 668 -
            // 88 - 6 = 574, Print at 574 - 88 - 6 = 480.
            buttonClose.Left = reportViewer.Left + (reportViewer.Width - buttonClose.Width);
            // Top 4 puts the button row above the filter row, which sits at Top 32 and 33.
            buttonClose.Top = 4;
            buttonHelp.Left = buttonClose.Left - buttonHelp.Width - 6;
            buttonHelp.Top = 4;
            // Print ends up leftmost of the three; with a narrow viewer it may overlap the date
            // row, because the two chains are placed independently.
            btnprint.Left = buttonHelp.Left - btnprint.Width - 6;
            btnprint.Top = 4;
            // Labels sit 5 px lower than the pickers, so the 12 px text is centred on the 21 px
            // picker: 32 + (21 - 12) / 2 ≈ 37.
            label1.Top = 37;
            // The filter row starts 6 px inside the viewer's left edge, so it lines up with the
            // report below it.
            label1.Left = reportViewer.Left + 6;
            DT1.Top = 32;
            // label1 and label2 use AutoSize, so the chain follows their real text widths.
            DT1.Left = label1.Left + label1.Width + 6;
            label2.Left = DT1.Left + DT1.Width + 6;
            label2.Top = label1.Top;
            DT2.Top = 32;
            DT2.Left = label2.Left + label2.Width + 6;
            // CB1 follows DT2 in the same row, 6 px to its right.
            CB1.Left = DT2.Left + DT2.Width + 6;
            // Top 33 with height 20 puts CB1's bottom at 53, the same as a picker at Top 32 with
            // height 21.
            CB1.Top = 33;
            // button1 is placed from CB1's right edge, so CB1 has to be positioned first.
            button1.Left = CB1.Left + CB1.Width + 6;
            // button1 joins the filter row at Top 32, unlike the three buttons at Top 4.
            button1.Top = 32;
        }

        /// <summary>
        /// Lets Enter move between the filter controls.
        /// </summary>
        private void FormStock_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter moves focus like Tab. The form sees Enter pressed inside child controls only
            // because FormStockPrint_Load sets KeyPreview.
            if (e.KeyCode == Keys.Enter)
            {
                // SendKeys queues a Tab, so focus moves on in TabIndex order. e.Handled is not
                // set, so the Enter also goes on to the focused control.
                SendKeys.Send("{TAB}");
            }
        }

        //keypreview=true
        public FormStorageNumPrint()
        {
            // Must come first: the layout below reads the controls that InitializeComponent
            // creates.
            InitializeComponent();
            // Replaces the designer title.
            this.Text = "库存数量分类表";
            // The viewer is 750 px wide and centred. Top 60 leaves room for the button and filter
            // rows. Height is the window height less 98 px, of which 60 is that top margin. A 1020
            // px window puts the viewer at (1020 - 750) / 2 = 135.
            reportViewer.Width = 750;
            // this.Width here is the size the designer gives the form; FormStockPrint_Resize
            // centres the viewer again whenever the size changes later.
            reportViewer.Left = (this.Width - reportViewer.Width) / 2;
            reportViewer.Top = 60;
            reportViewer.Height = this.Height - 98;
            // Runs after the viewer's Left and Width are set, which setposition needs.
            setposition();
        }
        /// <summary>
        /// Called when the user steps back through the viewer's drill history. The viewer restores
        /// the previous report with its own data; only currentReport, grade and the layout follow
        /// it here. From 库存明细 the step goes to the summary. From any document the step goes to
        /// 库存明细, which needs the 1020 px window.
        /// </summary>
        private void reportViewer_Back(object sender, BackEventArgs e)
        {
            // The name shows which report is being left, and the step is decided from it.
            if (currentReport == "库存明细")
            {
                currentReport = "库存数量";
            }
            else
            {
                currentReport = "库存明细";
                // Changing Width raises FormStockPrint_Resize, which centres the viewer at its old
                // width; the lines below centre it again at the new width.
                this.Width = 1020;
            }
            // grade must fall by one on every Back. After the step, level 1 gets the 1010 px
            // viewer and every other level gets 750 px.
            grade--;
            // Example: Back from a document at grade 2 leaves grade 1 and a 1010 px viewer; Back
            // from the detail at grade 1 leaves grade 0 and 750 px.
            if (grade == 1)
            {
                this.reportViewer.Width = 1010;
            }
            else
            {
                this.reportViewer.Width = 750;
            }
            // Re-centres against the current window width; a 1020 px window with the 1010 px
            // viewer gives Left 5.
            this.reportViewer.Left = (this.Width - this.reportViewer.Width) / 2;
            // Top and Height are set again so the viewer fills the window below the 60 px control
            // area: a 600 px high window gives a 502 px viewer.
            this.reportViewer.Top = 60;
            this.reportViewer.Height = this.Height - 98;
            // Called last, because the button and filter rows are placed from the viewer's final
            // Left and Width.
            setposition();
        }

        /// <summary>
        /// Runs once before the window is first shown: it sets default dates and header parameters
        /// and shows an empty, disabled report.
        /// </summary>
        private void FormStockPrint_Load(object sender, EventArgs e)
        {
            // Needed by FormStock_KeyDown to receive Enter from child controls.
            this.KeyPreview = true;
            FirstActive = true;

            int year;
            int month; 
            string temp;
            DateTime tempDate;
            int tempInt;
            string end;
            DateTime endDate;
            // Used only to subtract one day from the first of the next month.
            Calendar oCalendar = CultureInfo.InvariantCulture.Calendar;

            //日期范围
            year = DateTime.Now.Year;
            month = DateTime.Now.Month;
            // The default range is the current calendar month. The start is built as yyyy/MM/01
            // and parsed with the current culture.
            temp = year.ToString("0000") + "/" + month.ToString("00") + "/01";
            tempDate = DateTime.Parse(temp);
            // Midnight of the first day, so the whole first day is inside the range.
            this.DT1.Value = tempDate;

            // The end is the first of the next month minus one day. In month 12 the month wraps to
            // 1 and the year goes up, so the end is 31 December. In February it comes out as the
            // 28th or 29th without any month-length table.
            tempInt = month + 1;
            if (tempInt > 12)
            {
                tempInt = 1;
                // Only the year of the end date moves; the start keeps the current year.
                year += 1;
            }
            end = year.ToString("0000") + "/" + tempInt.ToString("00") + "/01";
            endDate = DateTime.Parse(end);
            // Example: in month 4 the string is built for the first of month 5, and one day back
            // gives the 30th of month 4.
            endDate = oCalendar.AddDays(endDate, -1);
            // Both pickers now hold the current calendar month; the user can change them before
            // pressing the view button.
            this.DT2.Value = endDate;

            // While disabled, the viewer also blocks printing: btnprint_Click does nothing until
            // the view button has been pressed once.
            reportViewer.Enabled = false;//不要图形效果

            // Header values for the summary report, set now so that the empty report shows them.
            ReportParameter[] rptParams;
            // Parameters are matched by name to those declared in ReportStorageChange.rdlc, not by
            // array position, so index 0 may be filled last. Every slot of the fixed-size array is
            // filled before SetParameters, so adding a parameter means growing the array.
            rptParams = new ReportParameter[4];
            // Company name from the shared FormMain settings.
            rptParams[1] = new ReportParameter("编制单位", FormMain.SystemParameter.CompanyName);
            // Built from the same user string that is sent with every load; only StaffName is read
            // from it.
            ClassLibraryUserInfo.ClassUserInfo classUserInfo = new ClassLibraryUserInfo.ClassUserInfo(FormMain.SystemParameter.UserInfoString);
            rptParams[2] = new ReportParameter("操作员", classUserInfo.StaffName);
            // Date parts are not zero-padded: month 3 and day 5 print as -3-5.
            rptParams[3] = new ReportParameter("日期段", "起始日期：" + this.DT1.Value.Year + "-" + this.DT1.Value.Month + "-" + this.DT1.Value.Day + " 终止日期：" + this.DT2.Value.Year + "-" + this.DT2.Value.Month + "-" + this.DT2.Value.Day);
            rptParams[0] = new ReportParameter("打印日期", System.DateTime.Today.Year.ToString() + "-" + System.DateTime.Today.Month.ToString() + "-" + System.DateTime.Today.Day.ToString());
            // These parameters belong to the summary report. Drilled reports get their own set
            // through e.Report in reportViewer_Drillthrough.
            reportViewer.LocalReport.SetParameters(rptParams);

            // Renders the header with no rows; data arrives only when button1_Click runs.
            reportViewer.RefreshReport();
        }

        /// <summary>
        /// Prints only after the view button has enabled the viewer; otherwise the click is ignored
        /// without a message.
        /// </summary>
        private void btnprint_Click(object sender, EventArgs e)
        {
            if (reportViewer.Enabled)
            {
                // A new PrintReport helper is made for each click and gets the viewer's
                // LocalReport.
                ClassLibraryCommon.PrintReport printReport = new ClassLibraryCommon.PrintReport();
                // The product-detail level uses the overload with an extra byte argument of 0.
                // Every other level uses the one-argument overload.
                if (grade == 1)
                {
                    // grade must match the report on screen, because this choice of overload
                    // depends on it alone.
                    printReport.printReport(this.reportViewer.LocalReport, Convert.ToByte(0));
                }
                else
                {
                    printReport.printReport(this.reportViewer.LocalReport);
                }
            }
        }

        /// <summary>
        /// Re-centres the viewer on every size change. While the product detail or a till sale is
        /// shown, the window width is forced to 1020.
        /// </summary>
        private void FormStockPrint_Resize(object sender, EventArgs e)
        {
            // Only these two names need the wider window; the summary and the other documents
            // accept any width.
            if (currentReport == "POS端销售单" || currentReport == "库存明细")
            {
                // Only in normal state; a maximized or minimized window keeps its size. Setting
                // Width here raises Resize again, and that second pass finds 1020 already set and
                // changes nothing, so it stops.
                if (this.WindowState == FormWindowState.Normal) this.Width = 1020;
            }
            // Example: a 1020 px window with the 1010 px viewer gives Left 5; a 1280 px window
            // with the 750 px viewer gives Left 265.
            this.reportViewer.Left = (this.Width - this.reportViewer.Width) / 2;
            this.reportViewer.Top = 60;
            // The viewer's height follows the window: 98 px less than it, of which 60 px is the
            // top margin.
            this.reportViewer.Height = this.Height - 98;
            // Runs after the viewer is placed, as setposition needs.
            setposition();
        }

        /// <summary>
        /// Raised when a drillthrough link is clicked. e.Report is the target report, not yet
        /// rendered, and this handler gives it parameter values and data sources. The parameter
        /// names the target report declares decide the level. 商品名 opens one product's stock detail
        /// (level 1); 单号 and 单类型 open a source document (level 2). Their values come from the link
        /// in the parent report.
        /// </summary>
        private void reportViewer_Drillthrough(object sender, DrillthroughEventArgs e)
        {
            // Receives the error text from whichever ref load runs below.
            string message = "";
            // paraValue is the product name on level 1 and the document number on level 2;
            // paraValue1 is the document type.
            string paraValue = "";
            string paraValue1 = "";
            // The target is a LocalReport because the viewer runs in local processing mode;
            // parameters and data sources are added to it directly.
            LocalReport localReport = (LocalReport)e.Report;
            //传递给钻取报表的参数
            ReportParameterInfoCollection reportParameterInfoCollection = localReport.GetParameters();
            // One wait message serves every path below. Each branch that shows it also hides it
            // before showing a message box or leaving.
            ClassLibraryCommon.ClassWaitMessage classWaitMessage = new ClassLibraryCommon.ClassWaitMessage("正在装载数据，请稍候......");
            // Only the parameter names the target declares are read. Their values were already
            // filled in by the link in the parent report.
            foreach (ReportParameterInfo p in reportParameterInfoCollection)
            {
                // Level-1 parameters are set on the target report here, before its rows are loaded
                // below. paraValue carries the product name for level 1 and the document number
                // for level 2; paraValue1 carries the document type.
                if (p.Name == "商品名" && p.Values.Count > 0)
                {
                    // grade switches to 1 as soon as the product parameter is found, so the switch
                    // below loads the detail.
                    grade = 1;
                    // Only the first value is used.
                    paraValue = p.Values[0];

                    // Five slots, each filled below before SetParameters.
                    ReportParameter[] rptParams = new ReportParameter[5];
                    rptParams[0] = new ReportParameter("商品名", paraValue);
                    // The detail report gets the same header values as the summary, plus 商品名.
                    rptParams[1] = new ReportParameter("编制单位", FormMain.SystemParameter.CompanyName);
                    ClassLibraryUserInfo.ClassUserInfo classUserInfo = new ClassLibraryUserInfo.ClassUserInfo(FormMain.SystemParameter.UserInfoString);
                    rptParams[2] = new ReportParameter("操作员", classUserInfo.StaffName);
                    // The date range text comes from the pickers as they are now, in the same
                    // unpadded form as on the summary.
                    rptParams[3] = new ReportParameter("日期段", "起始日期：" + this.DT1.Value.Year + "-" + this.DT1.Value.Month + "-" + this.DT1.Value.Day + " 终止日期：" + this.DT2.Value.Year + "-" + this.DT2.Value.Month + "-" + this.DT2.Value.Day);
                    rptParams[4] = new ReportParameter("打印日期", System.DateTime.Today.Year.ToString() + "-" + System.DateTime.Today.Month.ToString() + "-" + System.DateTime.Today.Day.ToString());
                    // Set before the data source is added; the viewer renders e.Report with both
                    // once this handler returns.
                    localReport.SetParameters(rptParams);

                    // The detail report needs the 1020 px window. reportViewer_Back and
                    // FormStockPrint_Resize rely on this name.
                    currentReport = "库存明细";
                    // Changing Width raises FormStockPrint_Resize at once, and that handler now
                    // sees 库存明细.
                    this.Width = 1020;
                }
                // A document link may carry the number, the type or both; either one alone
                // switches grade to 2.
                if (p.Name == "单号")
                {
                    grade = 2;
                    // The document number, later used to filter or load the document.
                    paraValue = p.Values[0];
                }
                if (p.Name == "单类型")
                {
                    grade = 2;
                    // The document type picks the branch in the inner switch below; when it is
                    // missing, the gift branch is used.
                    paraValue1 = p.Values[0];
                }
            }
            // Dispatches on the level found above; level 0 loads nothing.
            switch (grade)
            {
                #region  0
                // Reached only when grade was already 0 and the target declares none of the three
                // names.
                case 0:
                    break;
                #endregion
                #region 1
                case 1:
                    DateTime begin = new DateTime();
                    DateTime end = new DateTime();

                    // The pickers are read at drill time, so changing the dates after viewing the
                    // summary changes what the detail loads.
                    begin = DT1.Value;
                    end = DT2.Value;
                    // The end becomes midnight after the chosen end day, so the whole end day is
                    // included. A start on day 10 at 14:00 with an end on day 10 gives an end of
                    // day 11, 00:00, and passes. An end on day 9 gives day 10, 00:00, which is
                    // earlier than the start, and is rejected.
                    end = end.Date.AddDays(1);
                    if (end < begin)
                    {
                        // On a rejected range the target report gets no data source.
                        this.reportViewer.LocalReport.DataSources.Clear();
                        MessageBox.Show(this, "结束日期应该大于等于起始日期，请重新输入。", "日期范围无效", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                    else
                    {
                        // Shown only after the range check passes, so a rejected range never
                        // displays it.
                        classWaitMessage.Show();
                        // The detail of every product in the range and warehouse is loaded, then
                        // narrowed locally to the drilled product.
                        if (ClassLibraryOperation.Report.ClassReport.LoadStorageDetailList(FormMain.SystemParameter.ServerAddress, FormMain.SystemParameter.UserInfoString, begin, end, ref DS1, CB1.Text.Trim(), ref message))
                        {
                            // Single quotes are doubled, so a name such as A'B becomes the literal
                            // 'A''B' in the filter expression instead of ending it early.
                            tempDRS = DS1.Tables[0].Select("商品名称='" + paraValue.Replace("'", "''") + "'");
                            if (tempDRS.Length >= 0)
                            {
                                // ds only provides the schema; its Clone is what gets filled.
                                DataSetStorageChange ds = new DataSetStorageChange();
                                // Clone copies the DataSetStorageChange schema without rows.
                                tempDS[0] = ds.Clone();

                                // One detail row per matching line. With no match the loop adds
                                // nothing and an empty table is bound, so the detail report shows
                                // only its header.
                                for (int i = 0; i < tempDRS.Length; i++)
                                {
                                    DataRow dr = tempDS[0].Tables[0].NewRow();
                                    // Columns are copied by position. The detail result must have
                                    // at least as many columns as 库存数量表, in the same order.
                                    for (int j = 0; j < tempDS[0].Tables[0].Columns.Count; j++)
                                    {
                                        dr[j] = tempDRS[i][j];
                                    }
                                    // Rows are added to the table in tempDS[0], which outlives
                                    // this handler as the existing field comment describes.
                                    tempDS[0].Tables[0].Rows.Add(dr);
                                }
                                // The name must match the dataset name inside the drilled report.
                                localReport.DataSources.Add(new ReportDataSource("DataSetStorageChange_库存数量表", tempDS[0].Tables[0]));
                                // Hidden before the handler returns, so the wait message does not
                                // stay over the rendered detail.
                                classWaitMessage.Hide();
                            }
                            else
                            {
                                classWaitMessage.Hide();
                                // No rows: a message is shown and no data source is added.
                                MessageBox.Show(this, "没有符合条件的数据。", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            }
                        }
                        else
                        {
                            classWaitMessage.Hide();
                            // A failed load shows a fixed text; the load's own message is not
                            // shown here, unlike in the document branches.
                            MessageBox.Show(this, "装载库存明细失败", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }
                        // The 1010 px viewer in the 1020 px window gives Left 5.
                        reportViewer.Width = 1010;
                        // Same centring as in reportViewer_Back; the window is 1020 wide by now.
                        this.reportViewer.Left = (this.Width - this.reportViewer.Width) / 2;
                        this.reportViewer.Top = 60;
                        this.reportViewer.Height = this.Height - 98;
                        // Runs only when the range check passes.
                        setposition();
                    }
                    break;
                #endregion
                #region 2
                // Level 2: the document type picks which loader and which typed dataset are used.
                case 2:
                    // Every document level is marked 管理端销售单 unless the till-sale branch overrides
                    // it. reportViewer_Back only needs to know that it is not 库存明细.
                    currentReport = "管理端销售单";
                    if (paraValue1.Equals(""))//如果为空,默认为赠品
                    {
                        // An empty type, for example a link that carries only 单号, is treated as a
                        // gift issue.
                        paraValue1 = "赠品出库";
                    }
                    // These type strings must match the 单类型 values passed by the detail report
                    // exactly. An unknown type falls to default and loads nothing.
                    switch (paraValue1)
                    {
                        #region 进销
                        case "进货入库":
                        case "退货出库":
                            DateTime begin1 = new DateTime();
                            DateTime end1 = new DateTime();

                            // Same rule as level 1: the end becomes midnight after DT2's date, so
                            // the whole end day counts.
                            begin1 = DT1.Value;
                            end1 = DT2.Value;
                            end1 = end1.Date.AddDays(1);
                            if (end1 < begin1)
                            {
                                // The range is checked again here because the pickers may have
                                // changed since the detail was shown.
                                this.reportViewer.LocalReport.DataSources.Clear();
                                MessageBox.Show(this, "结束日期应该大于等于起始日期，请重新输入。", "日期范围无效", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                // Returning skips the shared 750 px layout after the inner switch,
                                // so the viewer keeps its width.
                                return;
                            }
                            else
                            {
                                // 19 parameters, matched by name to the purchase document report.
                                // Every slot is filled below before SetParameters.
                                ReportParameter[] parameters = new ReportParameter[19];
                                // Shown only after the range check passes.
                                classWaitMessage.Show();
                                // Purchases are loaded for the whole date range, and the document
                                // is then picked out by number. A purchase dated outside DT1 to
                                // DT2 is therefore reported as not found. The other document kinds
                                // load by number, where the date check only decides whether the
                                // load runs at all.
                                if (ClassLibraryOperation.Report.ClassReport.LoadStockDetailt(FormMain.SystemParameter.ServerAddress, FormMain.SystemParameter.UserInfoString, begin1, end1, ref DS1, ref message))
                                {
                                    // Quotes in the number are doubled as in the product filter.
                                    // Every line of the document is selected, in table order.
                                    tempDRS = DS1.Tables[0].Select("进货单编号='" + paraValue.Replace("'", "''") + "'");
                                    // Parameters are set only when a line exists, because the
                                    // header is read from tempDRS[0].
                                    if (tempDRS.Length > 0)
                                    {
                                        #region
                                        parameters[0] = new ReportParameter("商户名", FormMain.SystemParameter.CompanyName);
                                        // Header fields are read from the first line; the lines of
                                        // one document share them.
                                        parameters[1] = new ReportParameter("单类型", (string)tempDRS[0]["业务类型"]);
                                        // The cast needs 进货日期 to hold a DateTime. The format gives
                                        // a four-digit year and a zero-padded month and day.
                                        parameters[2] = new ReportParameter("开单日期", ((System.DateTime)(tempDRS[0]["进货日期"])).ToString("yyyy-MM-dd"));
                                        // ToString turns DBNull into an empty string, so a missing
                                        // account prints blank.
                                        parameters[3] = new ReportParameter("付款账户", tempDRS[0]["货款支出账户"].ToString());
                                        // Unlike 开单日期, the print date is not zero-padded.
                                        parameters[4] = new ReportParameter("打印日期", System.DateTime.Today.Year.ToString() + "-" + System.DateTime.Today.Month.ToString() + "-" + System.DateTime.Today.Day.ToString());

                                        // The cast needs a non-null string in 供货商; the lookup
                                        // below uses ToString of the same column.
                                        parameters[5] = new ReportParameter("供货商名称", (string)tempDRS[0]["供货商"]);
                                        // Supplier phone and address come from the shared
                                        // FormMain.Bargainer list. With no matching name, both are
                                        // blank.
                                        DataRow[] tempDataRows = FormMain.Bargainer.BargainerListDS.Tables[0].Select("往来单位名称='" + tempDRS[0]["供货商"].ToString().Replace("'", "''") + "'");
                                        if (tempDataRows.Length > 0)
                                        {
                                            // Each field is tested for DBNull on its own, so a
                                            // supplier with only an address still prints the
                                            // address.
                                            if (tempDataRows[0]["联系电话"] == System.DBNull.Value)
                                            {
                                                parameters[6] = new ReportParameter("供货商电话", "");
                                            }
                                            else
                                            {
                                                parameters[6] = new ReportParameter("供货商电话", (string)tempDataRows[0]["联系电话"]);
                                            }
                                            if (tempDataRows[0]["邮政地址"] == System.DBNull.Value)
                                            {
                                                parameters[7] = new ReportParameter("供货商地址", "");
                                            }
                                            else
                                            {
                                                parameters[7] = new ReportParameter("供货商地址", (string)tempDataRows[0]["邮政地址"]);
                                            }
                                        }
                                        else
                                        {
                                            // No match in the partner list leaves phone and
                                            // address blank.
                                            parameters[6] = new ReportParameter("供货商电话", "");
                                            parameters[7] = new ReportParameter("供货商地址", "");
                                        }
                                        // Only numeric total text reaches GetCnString; anything
                                        // else gets the fallbacks in the else branch.
                                        if (ClassLibraryCommon.ClassData.IsValidNumber(tempDRS[0]["总金额"].ToString()))
                                        {
                                            parameters[8] = new ReportParameter("金额大写", ClassLibraryCommon.Money.GetCnString(tempDRS[0]["总金额"].ToString()));
                                            if (tempDRS[0]["金额"] == System.DBNull.Value)
                                            {
                                                parameters[9] = new ReportParameter("金额", "0");
                                            }
                                            else
                                            {
                                                parameters[9] = new ReportParameter("金额", tempDRS[0]["总金额"].ToString());
                                            }
                                        }
                                        else
                                        {
                                            // A total that is not a number gives a blank uppercase
                                            // amount and 0.
                                            parameters[8] = new ReportParameter("金额大写", "");
                                            parameters[9] = new ReportParameter("金额", "0");
                                        }
                                        // statusString is the settlement text. totalMoneyValue and
                                        // processingValue hold the unsigned total and paid amount,
                                        // and stay empty when their column is DBNull.
                                        string statusString = "";
                                        string totalMoneyValue = "";
                                        string processingValue = "";
                                        if (tempDRS[0]["总金额"] != System.DBNull.Value)
                                        {
                                            // The total may carry a minus sign, which is dropped
                                            // so that amount and payment are compared as
                                            // magnitudes.
                                            if (tempDRS[0]["总金额"].ToString().Substring(0, 1).Equals("-"))//如果为负数
                                            {
                                                // Example: -500.00 becomes 500.00 before formatting.
                                                totalMoneyValue = tempDRS[0]["总金额"].ToString().Substring(1, tempDRS[0]["总金额"].ToString().Length - 1);
                                            }
                                            else
                                            {
                                                totalMoneyValue = tempDRS[0]["总金额"].ToString();
                                            }
                                            totalMoneyValue = ClassLibraryCommon.Money.getMoneyFormatString(totalMoneyValue);//去掉前导零之类的冗赘信息
                                        }
                                        // The paid amount gets the same sign removal and
                                        // formatting as the total.
                                        if (tempDRS[0]["付款金额"] != System.DBNull.Value)
                                        {
                                            if (tempDRS[0]["付款金额"].ToString().Substring(0, 1).Equals("-"))
                                            {
                                                processingValue = tempDRS[0]["付款金额"].ToString().Substring(1, tempDRS[0]["付款金额"].ToString().Length - 1);
                                            }
                                            else
                                            {
                                                processingValue = tempDRS[0]["付款金额"].ToString();
                                            }
                                            // After this, both strings are formatted magnitudes
                                            // and are parsed as decimals below.
                                            processingValue = ClassLibraryCommon.Money.getMoneyFormatString(processingValue);//去掉前导零之类的冗赘信息
                                        }
                                        // Outstanding equals total minus paid. On a purchase,
                                        // total 500 and paid 300 give 200, shown as 实付货款: 300
                                        // 未付货款: 200. A negative result is flipped and shown as
                                        // overpaid (多付 or 多收). Zero shows 已结算.
                                        decimal tempD = Decimal.Parse(totalMoneyValue) - Decimal.Parse(processingValue);
                                        if (tempD == 0)
                                        {
                                            // Zero outstanding: the document is marked settled.
                                            statusString = "已结算";
                                        }
                                        else if (tempD > 0)
                                        {
                                            // Only the business type 进货 uses paying wording; any
                                            // other type uses receiving wording. The same test
                                            // chooses 付款 or 收款 for 账户类型 below.
                                            if (tempDRS[0]["业务类型"].ToString().Equals("进货"))
                                            {
                                                // Both figures are formatted by
                                                // getMoneyFormatString; the paid part reuses
                                                // processingValue, which is already formatted.
                                                statusString = "实付货款: " + processingValue + "  未付货款: " + ClassLibraryCommon.Money.getMoneyFormatString(tempD.ToString());
                                            }
                                            else
                                            {
                                                statusString = "已收货款: " + processingValue + "  未收货款: " + ClassLibraryCommon.Money.getMoneyFormatString(tempD.ToString());
                                            }
                                        }
                                        else
                                        {
                                            // Example: total 300 and paid 500 give -200, flipped
                                            // to 200, so a 进货 document shows 实付货款: 300 多付货款: 200.
                                            tempD *= -1;
                                            if (tempDRS[0]["业务类型"].ToString().Equals("进货"))
                                            {
                                                statusString = "实付货款: " + processingValue + "  多付货款: " + ClassLibraryCommon.Money.getMoneyFormatString(tempD.ToString());
                                            }
                                            else
                                            {
                                                statusString = "已收货款: " + processingValue + " 多收货款: " + ClassLibraryCommon.Money.getMoneyFormatString(tempD.ToString());
                                            }
                                        }

                                        // The settlement text is one parameter; the report shows
                                        // it as given.
                                        parameters[10] = new ReportParameter("结算状态", statusString);
                                        // The cast needs 备注 to be a non-null string.
                                        parameters[11] = new ReportParameter("备注", (string)tempDRS[0]["备注"]);
                                        // Company phone and address come from the shared FormMain
                                        // settings, not from the document.
                                        parameters[12] = new ReportParameter("电话", FormMain.SystemParameter.CompanyTel);
                                        parameters[13] = new ReportParameter("地址", FormMain.SystemParameter.CompanyAddress);
                                        ClassLibraryUserInfo.ClassUserInfo classUserInfo = new ClassLibraryUserInfo.ClassUserInfo(FormMain.SystemParameter.UserInfoString);
                                        // 制单人 is the logged-in user's staff name, not a field of
                                        // the document.
                                        parameters[14] = new ReportParameter("制单人", classUserInfo.StaffName);
                                        // The placeholder 未知经手人 is printed as a blank handler.
                                        if (tempDRS[0]["经手人"].ToString().Trim().Equals("未知经手人"))
                                        {
                                            parameters[15] = new ReportParameter("经手人", "");
                                        }
                                        else
                                        {
                                            // The cast needs 经手人 to be a non-null string.
                                            parameters[15] = new ReportParameter("经手人", (string)tempDRS[0]["经手人"]);
                                        }
                                        // 单号类型 repeats the business type shown in 单类型.
                                        parameters[16] = new ReportParameter("单号类型", (string)tempDRS[0]["业务类型"]);
                                        // The number printed is the one from the link, which
                                        // matched the selection above.
                                        parameters[17] = new ReportParameter("单号", paraValue);
                                        if (tempDRS[0]["业务类型"].ToString().Equals("进货"))
                                        {
                                            parameters[18] = new ReportParameter("账户类型", "付款");
                                        }
                                        else
                                        {
                                            parameters[18] = new ReportParameter("账户类型", "收款");
                                        }
                                        // All 19 slots are filled by this point, because each if
                                        // above that sets a slot has an else that sets it too.
                                        localReport.SetParameters(parameters);
                                        #endregion
                                        //datatable
                                        WindowsApplicationMain.Report.TALREFENReport.DS.DataSetJHD tempDS0 = new WindowsApplicationMain.Report.TALREFENReport.DS.DataSetJHD();
                                        // Clone gives the empty DataSetJHD schema; lines are
                                        // copied by column name.
                                        tempDS[1] = tempDS0.Clone();
                                        // One report line per selected purchase line.
                                        for (int i = 0; i < tempDRS.Length; i++)
                                        {
                                            DataRow dr = tempDS[1].Tables[0].NewRow();
                                            dr["用户编号"] = tempDRS[i]["用户编号"];
                                            // Each line keeps its document number, so every row
                                            // names the same document.
                                            dr["进货单编号"] = tempDRS[i]["进货单编号"];
                                            // A missing 单内序号 is replaced by the 1-based position
                                            // in the selection.
                                            if (tempDRS[i]["单内序号"] == System.DBNull.Value)
                                            {
                                                // Example: the third selected line with no 单内序号 gets
                                                // 3.
                                                dr["单内序号"] = i + 1;
                                            }
                                            else
                                            {
                                                dr["单内序号"] = tempDRS[i]["单内序号"];
                                            }
                                            dr["商品名称"] = tempDRS[i]["商品名称"];
                                            dr["计量单位"] = tempDRS[i]["计量单位"];
                                            dr["进货单价"] = tempDRS[i]["进货单价"];
                                            dr["进货数量"] = tempDRS[i]["进货数量"];
                                            // 金额 is copied from each line, unlike the header
                                            // amount, which came from 总金额.
                                            dr["金额"] = tempDRS[i]["金额"];
                                            dr["仓库"] = tempDRS[i]["仓库"];
                                            dr["备注"] = tempDRS[i]["备注"];
                                            tempDS[1].Tables[0].Rows.Add(dr);
                                        }
                                        // The name must match the dataset inside the purchase
                                        // document report.
                                        localReport.DataSources.Add(new ReportDataSource("DataSetJHD_进货单详细信息", tempDS[1].Tables[0]));
                                    }
                                    else
                                    {
                                        // Without rows, neither parameters nor a data source are
                                        // set on e.Report.
                                        MessageBox.Show(this, "没有符合条件的数据。", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                    }
                                    // Hidden on both outcomes of the row check.
                                    classWaitMessage.Hide();
                                }
                                else
                                {
                                    classWaitMessage.Hide();
                                    this.reportViewer.LocalReport.DataSources.Clear();
                                    // Here the load's own message is shown, and the title names
                                    // what failed.
                                    MessageBox.Show(this, message, "装载商品进货明细失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                }
                            }
                            break;
                        #endregion
                        #region 销售退货
                        case "销售出库":
                        case "退货入库":
                            // Sales and customer returns go through drillToManageSaleBill, which
                            // sets its own parameters and shows its own messages.
                            drillToManageSaleBill(localReport, paraValue);
                            // drillToManageSaleBill shows no wait message, and none was shown on
                            // this path; the call only makes sure it is hidden.
                            classWaitMessage.Hide();
                            break;
                        #endregion
                        #region 调拨
                        case "调拨入库":
                        case "调拨出库":
                            DateTime begin2 = new DateTime();
                            DateTime end2 = new DateTime();

                            // The range is checked again for transfers; the load itself is by
                            // number.
                            begin2 = DT1.Value;
                            end2 = DT2.Value;
                            end2 = end2.Date.AddDays(1);
                            if (end2 < begin2)
                            {
                                this.reportViewer.LocalReport.DataSources.Clear();
                                MessageBox.Show(this, "结束日期应该大于等于起始日期，请重新输入。", "日期范围无效", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                return;
                            }
                            else
                            {
                                // Shown after the range check, hidden on every outcome below.
                                classWaitMessage.Show();
                                // The transfer result is read by position: 0 date, 1 source
                                // warehouse, 2 target warehouse, 3 handler, and 4 to 8 the line
                                // fields, with 8 the amount. A change in the load's column order
                                // changes what these parameters show.
                                if (ClassLibraryOperation.Report.ClassReport.LoadDiaoboByID(FormMain.SystemParameter.ServerAddress, FormMain.SystemParameter.UserInfoString, paraValue, ref DS3, ref message))
                                {
                                    // An empty result leaves e.Report without parameters or data
                                    // and shows a message.
                                    if (DS3.Tables[0].Rows.Count > 0)
                                    {
                                        // 11 slots, each filled before SetParameters.
                                        ReportParameter[] parameters = new ReportParameter[11];
                                        parameters[0] = new ReportParameter("商号名称", FormMain.SystemParameter.CompanyName);
                                        // Column 0 goes through ToString, so a DateTime prints in
                                        // the current culture's format.
                                        parameters[1] = new ReportParameter("开单日期", DS3.Tables[0].Rows[0][0].ToString());
                                        parameters[2] = new ReportParameter("打印日期", System.DateTime.Today.Year.ToString() + "-" + System.DateTime.Today.Month.ToString() + "-" + System.DateTime.Today.Day.ToString());
                                        parameters[3] = new ReportParameter("调出仓库", DS3.Tables[0].Rows[0][1].ToString());
                                        // The source and target warehouses are taken from the
                                        // first line; the lines of one transfer share them.
                                        parameters[4] = new ReportParameter("调入仓库", DS3.Tables[0].Rows[0][2].ToString());
                                        // The total sums column 8 over all lines and skips DBNull,
                                        // so 30, null and 12.5 give 42.5. A zero total shows an
                                        // empty uppercase amount and 0.
                                        decimal allMoney = 0;
                                        for (int i = 0; i < DS3.Tables[0].Rows.Count; i++)
                                        {
                                            if (DS3.Tables[0].Rows[i][8] != System.DBNull.Value)
                                            {
                                                // decimal.Parse of the cell text depends on the
                                                // current culture's decimal separator.
                                                allMoney += decimal.Parse(DS3.Tables[0].Rows[i][8].ToString());
                                            }
                                        }
                                        // Zero, whether from no amounts or from amounts that
                                        // cancel out, takes the else branch.
                                        if (allMoney != 0)
                                        {
                                            parameters[5] = new ReportParameter("金额大写", ClassLibraryCommon.Money.GetCnString(allMoney.ToString()));
                                            // allMoney.ToString keeps the decimal scale, so the
                                            // sum 42.5 prints as 42.5.
                                            parameters[6] = new ReportParameter("金额", allMoney.ToString());
                                        }
                                        else
                                        {
                                            parameters[5] = new ReportParameter("金额大写", "");
                                            parameters[6] = new ReportParameter("金额", "0");
                                        }
                                        ClassLibraryUserInfo.ClassUserInfo classUserInfo = new ClassLibraryUserInfo.ClassUserInfo(FormMain.SystemParameter.UserInfoString);
                                        parameters[7] = new ReportParameter("制单人", classUserInfo.StaffName);
                                        // The cast needs column 3 to be a non-null string.
                                        parameters[8] = new ReportParameter("经手人", (string)DS3.Tables[0].Rows[0][3]);
                                        // The full type, inbound or outbound, is printed.
                                        parameters[9] = new ReportParameter("单类型", paraValue1);
                                        parameters[10] = new ReportParameter("单号", paraValue);
                                        // The parameters are set before the table is built; both
                                        // must be on e.Report before the handler returns.
                                        localReport.SetParameters(parameters);
                                        //对象本身的属性绑定
                                        WindowsApplicationMain.Report.TALREFENReport.DS.DataSetDBD tempDS0 = new WindowsApplicationMain.Report.TALREFENReport.DS.DataSetDBD();
                                        // Clone gives the empty DataSetDBD schema.
                                        tempDS[1] = tempDS0.Clone();
                                        for (int i = 0; i < DS3.Tables[0].Rows.Count; i++)
                                        {
                                            DataRow dr = tempDS[1].Tables[0].NewRow();
                                            // The first two columns are left empty, and column 2
                                            // numbers the lines from 1.
                                            dr[0] = "";
                                            dr[1] = "";
                                            dr[2] = i + 1;
                                            // Columns 4 to 8 of each line go to report columns 3
                                            // to 7.
                                            dr[3] = DS3.Tables[0].Rows[i][4];
                                            dr[4] = DS3.Tables[0].Rows[i][5];
                                            dr[5] = DS3.Tables[0].Rows[i][6];
                                            dr[6] = DS3.Tables[0].Rows[i][7];
                                            dr[7] = DS3.Tables[0].Rows[i][8];
                                            tempDS[1].Tables[0].Rows.Add(dr);
                                        }
                                        // The name must match the dataset inside the transfer
                                        // report.
                                        localReport.DataSources.Add(new ReportDataSource("DataSetDBD_调拨单详细信息", tempDS[1].Tables[0]));
                                    }
                                    else
                                    {
                                        classWaitMessage.Hide();
                                        MessageBox.Show(this, "没有符合条件的数据。", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                    }
                                    // Hidden on both outcomes of the row check.
                                    classWaitMessage.Hide();
                                }
                                else
                                {
                                    classWaitMessage.Hide();
                                    this.reportViewer.LocalReport.DataSources.Clear();
                                    // The load's message is shown under a transfer-specific title.
                                    MessageBox.Show(this, message, "装载商品调拨明细失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                }
                            }
                            break;
                        #endregion
                        #region 组合拆分
                        case "组合入库":
                        case "组合出库":
                        case "拆分入库":
                        case "拆分出库":
                            DateTime begin3 = new DateTime();
                            DateTime end3 = new DateTime();

                            // The range is checked again for assembly and splitting; the load is
                            // by number and kind.
                            begin3 = DT1.Value;
                            end3 = DT2.Value;
                            end3 = end3.Date.AddDays(1);
                            if (end3 < begin3)
                            {
                                this.reportViewer.LocalReport.DataSources.Clear();
                                MessageBox.Show(this, "结束日期应该大于等于起始日期，请重新输入。", "日期范围无效", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                return;
                            }
                            else
                            {
                                // Shown after the range check, hidden on every outcome below.
                                classWaitMessage.Show();
                                // Only the first two characters of the type (组合 or 拆分) are passed.
                                // The inbound and outbound variants of one kind therefore load the
                                // same document.
                                if (ClassLibraryOperation.Report.ClassReport.LoadCFZHByID(FormMain.SystemParameter.ServerAddress, FormMain.SystemParameter.UserInfoString, paraValue, paraValue1.Substring(0, 2), ref DS4, ref message))
                                {
                                    // An empty result shows a message and leaves e.Report without
                                    // parameters or data.
                                    if (DS4.Tables[0].Rows.Count > 0)
                                    {
                                        // The header comes from the first row by position: 0 date,
                                        // 1 warehouse, 2 product, 3 handler, 4 quantity, 5 unit.
                                        // Lines take columns 6 to 8.
                                        ReportParameter[] parameters = new ReportParameter[13];
                                        parameters[0] = new ReportParameter("商户名", FormMain.SystemParameter.CompanyName);
                                        // Column 0 goes through ToString, so its format follows
                                        // the value's type and culture.
                                        parameters[1] = new ReportParameter("开单日期", DS4.Tables[0].Rows[0][0].ToString());
                                        parameters[2] = new ReportParameter("打印日期", System.DateTime.Today.Year.ToString() + "-" + System.DateTime.Today.Month.ToString() + "-" + System.DateTime.Today.Day.ToString());
                                        parameters[3] = new ReportParameter("仓库", DS4.Tables[0].Rows[0][1].ToString());
                                        parameters[4] = new ReportParameter("商品名", DS4.Tables[0].Rows[0][2].ToString());
                                        // Quantity and unit describe the product of row 0, the one
                                        // being assembled or split.
                                        parameters[5] = new ReportParameter("数量", DS4.Tables[0].Rows[0][4].ToString());
                                        parameters[6] = new ReportParameter("电话", FormMain.SystemParameter.CompanyTel);
                                        parameters[7] = new ReportParameter("地址", FormMain.SystemParameter.CompanyAddress);
                                        parameters[8] = new ReportParameter("单位", DS4.Tables[0].Rows[0][5].ToString());
                                        ClassLibraryUserInfo.ClassUserInfo classUserInfo = new ClassLibraryUserInfo.ClassUserInfo(FormMain.SystemParameter.UserInfoString);
                                        parameters[9] = new ReportParameter("制单人", classUserInfo.StaffName);
                                        // The cast needs column 3 to be a non-null string.
                                        parameters[10] = new ReportParameter("经手人", (string)DS4.Tables[0].Rows[0][3]);
                                        // The full type is printed, though only its first two
                                        // characters were sent to the load.
                                        parameters[11] = new ReportParameter("单类型", paraValue1);
                                        parameters[12] = new ReportParameter("单号", paraValue);
                                        // All 13 slots are filled at this point.
                                        localReport.SetParameters(parameters);
                                        //对象本身的属性绑定
                                        WindowsApplicationMain.Report.TALREFENReport.DS.DataSetCFZH tempDS0 = new WindowsApplicationMain.Report.TALREFENReport.DS.DataSetCFZH();
                                        // Clone gives the empty DataSetCFZH schema with its 21
                                        // columns.
                                        tempDS[1] = tempDS0.Clone();
                                        for (int i = 0; i < DS4.Tables[0].Rows.Count; i++)
                                        {
                                            DataRow dr = tempDS[1].Tables[0].NewRow();
                                            // Columns of DataSetCFZH that the load does not supply
                                            // are filled with empty strings or 0 rather than left
                                            // null.
                                            dr[0] = "";//用户编号
                                            dr[1] = "";
                                            // Only columns 6, 7 and 8 of each line reach the
                                            // report, at report columns 2, 3 and 8.
                                            dr[2] = DS4.Tables[0].Rows[i][6];
                                            dr[3] = DS4.Tables[0].Rows[i][7];
                                            dr[4] = 0;
                                            dr[5] = "";
                                            dr[6] = "";
                                            dr[7] = "";
                                            dr[8] = DS4.Tables[0].Rows[i][8];
                                            dr[9] = "";
                                            dr[10] = "";
                                            dr[11] = "";
                                            dr[12] = "";
                                            dr[13] = 0;
                                            dr[14] = 0;
                                            dr[15] = 0;
                                            dr[16] = "";
                                            dr[17] = "";
                                            dr[18] = "";
                                            dr[19] = "";
                                            dr[20] = "";
                                            tempDS[1].Tables[0].Rows.Add(dr);
                                        }
                                        // The name must match the dataset inside the assembly and
                                        // splitting report.
                                        localReport.DataSources.Add(new ReportDataSource("DataSetCFZH_拆分信息含计量单位", tempDS[1].Tables[0]));
                                    }
                                    else
                                    {
                                        classWaitMessage.Hide();
                                        MessageBox.Show(this, "没有符合条件的数据。", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                    }
                                    // Hidden on both outcomes of the row check.
                                    classWaitMessage.Hide();
                                }
                                else
                                {
                                    classWaitMessage.Hide();
                                    this.reportViewer.LocalReport.DataSources.Clear();
                                    // The load's message is shown under its own title.
                                    MessageBox.Show(this, message, "装载商品拆分组合明细失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                }
                            }
                            break;
                        #endregion
                        #region 变幻
                        case "变幻入库":
                        case "变幻出库":
                            // Transform documents are built in drillToBHD. The viewer layout is
                            // set here because drillToBHD does not touch it.
                            drillToBHD(localReport, paraValue);
                            // The helper shows no wait message; this only hides the one created
                            // above.
                            classWaitMessage.Hide();
                            reportViewer.Width = 750;
                            reportViewer.Left = (this.Width - reportViewer.Width) / 2;
                            reportViewer.Top = 60;
                            reportViewer.Height = this.Height - 98;
                            // Runs after the viewer width is set, so the rows follow the 750 px
                            // viewer.
                            setposition();
                            break;
                        #endregion
                        #region 借入
                        case "借入商品入库":
                            // Each loan kind has its own helper with the same structure. The
                            // layout steps after it are the same as for transform documents.
                            drillToSPJRD(localReport, paraValue);
                            classWaitMessage.Hide();
                            reportViewer.Width = 750;
                            reportViewer.Left = (this.Width - reportViewer.Width) / 2;
                            reportViewer.Top = 60;
                            reportViewer.Height = this.Height - 98;
                            setposition();
                            break;
                        #endregion
                        #region 还出
                        case "还出商品出库":
                            // Return-out documents are built by drillToSPHCD.
                            drillToSPHCD(localReport, paraValue);
                            // Hides the wait message that was created but not shown on this path.
                            classWaitMessage.Hide();
                            reportViewer.Width = 750;
                            reportViewer.Left = (this.Width - reportViewer.Width) / 2;
                            reportViewer.Top = 60;
                            reportViewer.Height = this.Height - 98;
                            setposition();
                            break;
                        #endregion
                        #region 还入
                        case "还入商品入库":
                            // Return-in documents are built by drillToSPHRD.
                            drillToSPHRD(localReport, paraValue);
                            classWaitMessage.Hide();
                            reportViewer.Width = 750;
                            reportViewer.Left = (this.Width - reportViewer.Width) / 2;
                            reportViewer.Top = 60;
                            reportViewer.Height = this.Height - 98;
                            setposition();
                            break;
                        #endregion
                        #region 借出
                        case "借出商品出库":
                            // Loan-out documents are built by drillToSPJCD.
                            drillToSPJCD(localReport, paraValue);
                            classWaitMessage.Hide();
                            reportViewer.Width = 750;
                            reportViewer.Left = (this.Width - reportViewer.Width) / 2;
                            reportViewer.Top = 60;
                            reportViewer.Height = this.Height - 98;
                            setposition();
                            break;
                        #endregion
                        #region 报盈报亏
                        case "报亏出库":
                        case "报盈入库":
                            DateTime begin4 = new DateTime();
                            DateTime end4 = new DateTime();

                            // The range is checked again for gains and losses; the load itself is
                            // by number.
                            begin4 = DT1.Value;
                            end4 = DT2.Value;
                            end4 = end4.Date.AddDays(1);
                            if (end4 < begin4)
                            {
                                this.reportViewer.LocalReport.DataSources.Clear();
                                MessageBox.Show(this, "结束日期应该大于等于起始日期，请重新输入。", "日期范围无效", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                return;
                            }
                            else
                            {
                                // Shown after the range check, hidden on every outcome below.
                                classWaitMessage.Show();
                                // Loaded by number. The header is read by position: 0 date, 1
                                // warehouse, 2 handler, 3 description. Lines are copied by column
                                // name.
                                if (ClassLibraryOperation.Report.ClassReport.LoadPALByID(FormMain.SystemParameter.ServerAddress, FormMain.SystemParameter.UserInfoString, paraValue, ref DS6, ref message))
                                {
                                    // An empty result shows a message and leaves e.Report without
                                    // parameters or data.
                                    if (DS6.Tables[0].Rows.Count > 0)
                                    {
                                        // 11 slots, each filled below.
                                        ReportParameter[] parameters = new ReportParameter[11];
                                        parameters[0] = new ReportParameter("商户名", FormMain.SystemParameter.CompanyName);
                                        parameters[1] = new ReportParameter("开单日期", DS6.Tables[0].Rows[0][0].ToString());
                                        parameters[2] = new ReportParameter("打印日期", System.DateTime.Today.Year.ToString() + "-" + System.DateTime.Today.Month.ToString() + "-" + System.DateTime.Today.Day.ToString());
                                        parameters[3] = new ReportParameter("仓库", DS6.Tables[0].Rows[0][1].ToString());
                                        // Column 3 is the description; column 2 is used for 经手人
                                        // below.
                                        parameters[4] = new ReportParameter("说明", DS6.Tables[0].Rows[0][3].ToString());
                                        parameters[5] = new ReportParameter("电话", FormMain.SystemParameter.CompanyTel);
                                        parameters[6] = new ReportParameter("地址", FormMain.SystemParameter.CompanyAddress);
                                        ClassLibraryUserInfo.ClassUserInfo classUserInfo = new ClassLibraryUserInfo.ClassUserInfo(FormMain.SystemParameter.UserInfoString);
                                        parameters[7] = new ReportParameter("制单人", classUserInfo.StaffName);
                                        // The cast needs column 2 to be a non-null string.
                                        parameters[8] = new ReportParameter("经手人", (string)DS6.Tables[0].Rows[0][2]);
                                        // The full type, gain or loss, is printed.
                                        parameters[9] = new ReportParameter("单类型", paraValue1);
                                        parameters[10] = new ReportParameter("单号", paraValue);
                                        localReport.SetParameters(parameters);
                                        //对象本身的属性绑定
                                        WindowsApplicationMain.Report.TALREFENReport.DS.DataSetPAL tempDS0 = new WindowsApplicationMain.Report.TALREFENReport.DS.DataSetPAL();
                                        // Clone gives the empty DataSetPAL schema.
                                        tempDS[1] = tempDS0.Clone();
                                        for (int i = 0; i < DS6.Tables[0].Rows.Count; i++)
                                        {
                                            DataRow dr = tempDS[1].Tables[0].NewRow();
                                            dr[0] = "";
                                            dr[1] = "";
                                            // Line numbers start at 1.
                                            dr[2] = i + 1;
                                            dr[3] = "";
                                            // Named columns have to exist in both the loaded table
                                            // and DataSetPAL.
                                            dr["商品名称"] = DS6.Tables[0].Rows[i]["商品名称"];
                                            dr["计量单位"] = DS6.Tables[0].Rows[i]["计量单位"];
                                            // Both the gain and the loss quantity are copied for
                                            // each line.
                                            dr["报盈数量"] = DS6.Tables[0].Rows[i]["报盈数量"];
                                            dr["报亏数量"] = DS6.Tables[0].Rows[i]["报亏数量"];
                                            dr["盈亏原因"] = DS6.Tables[0].Rows[i]["盈亏原因"];
                                            tempDS[1].Tables[0].Rows.Add(dr);
                                        }
                                        // The name must match the dataset inside the gain and loss
                                        // report.
                                        localReport.DataSources.Add(new ReportDataSource("DataSetPAL_商品盈亏单详细信息", tempDS[1].Tables[0]));
                                    }
                                    else
                                    {
                                        classWaitMessage.Hide();
                                        MessageBox.Show(this, "没有符合条件的数据。", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                    }
                                    // Hidden on both outcomes of the row check.
                                    classWaitMessage.Hide();
                                }
                                else
                                {
                                    classWaitMessage.Hide();
                                    this.reportViewer.LocalReport.DataSources.Clear();
                                    // The load's message is shown under its own title.
                                    MessageBox.Show(this, message, "装载商品盈亏明细失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                }
                            }
                            break;
                        #endregion
                        #region 会员赠品单
                        case "赠品出库":
                            DateTime begin5 = new DateTime();
                            DateTime end5 = new DateTime();

                            // The range is checked again for gifts; the load itself is by number.
                            begin5 = DT1.Value;
                            end5 = DT2.Value;
                            end5 = end5.Date.AddDays(1);
                            if (end5 < begin5)
                            {
                                this.reportViewer.LocalReport.DataSources.Clear();
                                MessageBox.Show(this, "结束日期应该大于等于起始日期，请重新输入。", "日期范围无效", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                return;
                            }
                            else
                            {
                                // Shown after the range check; hidden once after the outcome
                                // below.
                                classWaitMessage.Show();
                                // Gift documents are loaded by number; header and lines are read
                                // by column name.
                                if (ClassLibraryOperation.Report.ClassReport.LoadMemberPresentBillBYID(FormMain.SystemParameter.ServerAddress, FormMain.SystemParameter.UserInfoString, paraValue, ref DS8, ref message))
                                {
                                    // Both outcomes set every parameter and bind a table; only the
                                    // values differ.
                                    if (DS8.Tables[0].Rows.Count > 0)
                                    {
                                        ReportParameter[] parameters = new ReportParameter[13];
                                        parameters[0] = new ReportParameter("商户名", FormMain.SystemParameter.CompanyName);
                                        // These fields go through ToString, so DBNull prints blank
                                        // instead of failing a cast.
                                        parameters[1] = new ReportParameter("开单日期", DS8.Tables[0].Rows[0]["赠送日期"].ToString());
                                        parameters[2] = new ReportParameter("会员ID", DS8.Tables[0].Rows[0]["会员编号"].ToString());
                                        parameters[3] = new ReportParameter("会员姓名", DS8.Tables[0].Rows[0]["会员姓名"].ToString());
                                        parameters[4] = new ReportParameter("会员等级", DS8.Tables[0].Rows[0]["当前等级"].ToString());
                                        parameters[5] = new ReportParameter("仓库", DS8.Tables[0].Rows[0]["仓库"].ToString());
                                        // Points are printed as loaded: the member's current
                                        // balance and the document's total deduction.
                                        parameters[6] = new ReportParameter("可用积分", DS8.Tables[0].Rows[0]["当前可用积分"].ToString());
                                        parameters[7] = new ReportParameter("抵扣积分", DS8.Tables[0].Rows[0]["抵扣积分总数"].ToString());
                                        parameters[8] = new ReportParameter("电话", FormMain.SystemParameter.CompanyTel);
                                        parameters[9] = new ReportParameter("地址", FormMain.SystemParameter.CompanyAddress);
                                        ClassLibraryUserInfo.ClassUserInfo classUserInfo = new ClassLibraryUserInfo.ClassUserInfo(FormMain.SystemParameter.UserInfoString);
                                        parameters[10] = new ReportParameter("制单人", classUserInfo.StaffName);
                                        // ToString here, not a cast, so a DBNull handler prints
                                        // blank.
                                        parameters[11] = new ReportParameter("经手人", DS8.Tables[0].Rows[0]["经手人"].ToString());
                                        // The printed number is the one from the link.
                                        parameters[12] = new ReportParameter("单号", paraValue);
                                        // All 13 slots are filled at this point.
                                        localReport.SetParameters(parameters);

                                        WindowsApplicationMain.Report.TALREFENReport.DS.DataSetMemberPresent tempDS0 = new WindowsApplicationMain.Report.TALREFENReport.DS.DataSetMemberPresent();
                                        // Rows go straight into a new DataSetMemberPresent, which
                                        // starts empty.
                                        for (int i = 0; i < DS8.Tables[0].Rows.Count; i++)
                                        {
                                            DataRow dr = tempDS0.Tables[0].NewRow();
                                            dr["用户编号"] = DS8.Tables[0].Rows[i]["用户编号"];
                                            dr["赠品单编号"] = DS8.Tables[0].Rows[i]["赠品单编号"];
                                            // 单内序号 is copied as is; unlike the purchase branch,
                                            // DBNull is not replaced by a position.
                                            dr["单内序号"] = DS8.Tables[0].Rows[i]["单内序号"];
                                            dr["商品名称"] = DS8.Tables[0].Rows[i]["商品名称"];
                                            dr["计量单位"] = DS8.Tables[0].Rows[i]["计量单位"];
                                            dr["单品抵扣积分"] = DS8.Tables[0].Rows[i]["单品抵扣积分"];
                                            dr["数量"] = DS8.Tables[0].Rows[i]["数量"];
                                            // The subtotal is copied from the load, not worked out
                                            // from points and quantity.
                                            dr["抵扣积分小计"] = DS8.Tables[0].Rows[i]["抵扣积分小计"];
                                            tempDS0.Tables[0].Rows.Add(dr);

                                        }
                                        // The name must match the dataset inside the gift report.
                                        localReport.DataSources.Add(new ReportDataSource("DataSetMemberPresent_会员赠品单详细信息", tempDS0.Tables[0]));
                                    }
                                    else//报表也要求至少1行
                                    {
                                        // Not found: every parameter still gets a value and an
                                        // empty table is bound. The viewer then has a value for
                                        // each parameter and a data source instance for the
                                        // report's dataset.
                                        ReportParameter[] parameters = new ReportParameter[13];
                                        parameters[0] = new ReportParameter("商户名", FormMain.SystemParameter.CompanyName);
                                        // The current time is printed as the document date.
                                        parameters[1] = new ReportParameter("开单日期", DateTime.Now.ToString());
                                        parameters[2] = new ReportParameter("会员ID", "");
                                        parameters[3] = new ReportParameter("会员姓名", "");
                                        parameters[4] = new ReportParameter("会员等级", "");
                                        parameters[5] = new ReportParameter("仓库", "");
                                        parameters[6] = new ReportParameter("可用积分", "");
                                        parameters[7] = new ReportParameter("抵扣积分", "");
                                        parameters[8] = new ReportParameter("电话", FormMain.SystemParameter.CompanyTel);
                                        parameters[9] = new ReportParameter("地址", FormMain.SystemParameter.CompanyAddress);
                                        // 制单人 is blank here, unlike on the found path.
                                        parameters[10] = new ReportParameter("制单人", "");
                                        parameters[11] = new ReportParameter("经手人", "");
                                        // The requested number is still printed, so the user sees
                                        // which document was not found.
                                        parameters[12] = new ReportParameter("单号", paraValue);
                                        localReport.SetParameters(parameters);

                                        WindowsApplicationMain.Report.TALREFENReport.DS.DataSetMemberPresent tempDS0 = new WindowsApplicationMain.Report.TALREFENReport.DS.DataSetMemberPresent();
                                        // A new DataSetMemberPresent starts with an empty table,
                                        // which is bound as is.
                                        localReport.DataSources.Add(new ReportDataSource("DataSetMemberPresent_会员赠品单详细信息", tempDS0.Tables[0]));

                                        // The message follows the binding, so the report on screen
                                        // is already complete.
                                        MessageBox.Show(this, "未找到该赠品单，请确认该单是否已删除！\n", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                    }
                                }
                                else
                                {
                                    // A failed load only shows the message; the target report gets
                                    // no parameters or data.
                                    MessageBox.Show(this, "错误代码：0704162333。获取赠品单单失败！\n" + message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                }
                                // Hides the wait message after every outcome that showed it.
                                classWaitMessage.Hide();
                            }
                            break;
                        #endregion
                        #region POS
                        case "POS销售出库":
                        case "POS退货入库":
                            DateTime begin6 = new DateTime();
                            DateTime end6 = new DateTime();

                            // The range is checked again for till sales; the load itself is by
                            // number.
                            begin6 = DT1.Value;
                            end6 = DT2.Value;
                            end6 = end6.Date.AddDays(1);
                            if (end6 < begin6)
                            {
                                this.reportViewer.LocalReport.DataSources.Clear();
                                MessageBox.Show(this, "结束日期应该大于等于起始日期，请重新输入。", "日期范围无效", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                return;
                            }
                            else
                            {
                                // Shown after the range check, hidden on every outcome below.
                                classWaitMessage.Show();
                                if (ClassLibraryOperation.Report.ClassReport.LoadPOSSaleDetailByID(FormMain.SystemParameter.ServerAddress, FormMain.SystemParameter.UserInfoString, paraValue, ref DS7, ref message))
                                {
                                    // Set as soon as the load succeeds, even when no rows come
                                    // back. FormStockPrint_Resize then keeps the window 1020 wide.
                                    currentReport = "POS端销售单";
                                    if (DS7.Tables[0].Rows.Count > 0)
                                    {
                                        // Nine slots, each filled before SetParameters.
                                        ReportParameter[] parameters = new ReportParameter[9];
                                        // The header is read by position: 0 date, 1 till number, 2
                                        // warehouse, 3 settlement state, 4 salesperson, 5
                                        // customer, 6 member card. Lines are columns 7 to 14,
                                        // copied into columns 2 to 9.
                                        parameters[0] = new ReportParameter("收款机编号", DS7.Tables[0].Rows[0][1].ToString());
                                        // Column 1 is the till number; columns 0 and 2 to 6 are
                                        // read the same way.
                                        parameters[1] = new ReportParameter("仓库名称", DS7.Tables[0].Rows[0][2].ToString());
                                        parameters[2] = new ReportParameter("结算状态", DS7.Tables[0].Rows[0][3].ToString());
                                        parameters[3] = new ReportParameter("会员卡", DS7.Tables[0].Rows[0][6].ToString());
                                        parameters[4] = new ReportParameter("客户", DS7.Tables[0].Rows[0][5].ToString());
                                        parameters[5] = new ReportParameter("售货员", DS7.Tables[0].Rows[0][4].ToString());
                                        parameters[6] = new ReportParameter("日期", DS7.Tables[0].Rows[0][0].ToString());
                                        // billType marks returns; a till sale prints an empty
                                        // type.
                                        string billType = "";
                                        if (paraValue1.Equals("POS退货入库"))
                                        {
                                            billType = "(退货)";
                                        }
                                        parameters[7] = new ReportParameter("单类型", billType);
                                        // The printed number is the one from the link.
                                        parameters[8] = new ReportParameter("单号", paraValue);
                                        // The member card is shown only if it has at least 8
                                        // characters and is a valid number. The loan and sale
                                        // helpers below use the same test to decide that a
                                        // counterpart is a member.
                                        if (DS7.Tables[0].Rows[0][6].ToString().Length < 8)
                                        {
                                            parameters[3] = new ReportParameter("会员卡", "");
                                        }
                                        // Either test alone blanks the card; a seven-character
                                        // card fails the length test whatever its digits.
                                        if (!ClassLibraryCommon.ClassData.IsValidNumber(DS7.Tables[0].Rows[0][6].ToString()))
                                        {
                                            parameters[3] = new ReportParameter("会员卡", "");
                                        }
                                        // Set after the card checks, so only their final value of
                                        // 会员卡 is sent.
                                        localReport.SetParameters(parameters);
                                        //对象本身的属性绑定
                                        DataSetPOSSaleDetail tempDS0 = new DataSetPOSSaleDetail();
                                        // Clone gives the empty DataSetPOSSaleDetail schema.
                                        tempDS[1] = tempDS0.Clone();
                                        for (int i = 0; i < DS7.Tables[0].Rows.Count; i++)
                                        {
                                            // Columns 0 and 1 are left as empty strings; each
                                            // line's columns 7 to 14 fill report columns 2 to 9.
                                            DataRow dr = tempDS[1].Tables[0].NewRow();
                                            dr[0] = "";
                                            dr[1] = "";
                                            dr[2] = DS7.Tables[0].Rows[i][7];
                                            dr[3] = DS7.Tables[0].Rows[i][8];
                                            dr[4] = DS7.Tables[0].Rows[i][9];
                                            dr[5] = DS7.Tables[0].Rows[i][10];
                                            dr[6] = DS7.Tables[0].Rows[i][11];
                                            dr[7] = DS7.Tables[0].Rows[i][12];
                                            dr[8] = DS7.Tables[0].Rows[i][13];
                                            dr[9] = DS7.Tables[0].Rows[i][14];
                                            tempDS[1].Tables[0].Rows.Add(dr);
                                        }
                                        // The name must match the dataset inside the till sale
                                        // report.
                                        localReport.DataSources.Add(new ReportDataSource("DataSetPOSSaleDetail_POS销售详细信息", tempDS[1].Tables[0]));
                                        reportViewer.Width = 1010;
                                        isPOS = true;
                                    }
                                    else
                                    {
                                        classWaitMessage.Hide();
                                        MessageBox.Show(this, "没有符合条件的数据。", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                    }
                                    // Hidden on both outcomes of the row check.
                                    classWaitMessage.Hide();
                                }
                                else
                                {
                                    classWaitMessage.Hide();
                                    this.reportViewer.LocalReport.DataSources.Clear();
                                    // The load's message is shown under its own title.
                                    MessageBox.Show(this, message, "装载商品POS销售明细失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                }
                            }
                            break;
                        #endregion
                        #region 无效case
                        default:
                            break;
                        #endregion
                    }
                    // Every document level ends with the 750 px viewer, centred. A rejected date
                    // range returns before this point, so the layout stays as it was.
                    reportViewer.Width = 750;
                    // Centred against the current window width, which may still be 1020 from the
                    // detail level.
                    reportViewer.Left = (this.Width - reportViewer.Width) / 2;
                    reportViewer.Top = 60;
                    reportViewer.Height = this.Height - 98;
                    isPOS = false;
                    // Runs last, so the button and filter rows follow the 750 px viewer.
                    setposition();
                    break;
                #endregion
                #region default
                default:
                    break;
                #endregion
            }
        }

        /// <summary>
        /// Opens a transform document by number on the drilled report. The load counts as
        /// successful only when it returns true and leaves message empty. A successful load must
        /// return at least one row, because the header is read from Rows[0].
        /// </summary>
        private void drillToBHD(LocalReport localReport, string paraValue)
        {
            // message must start empty: success needs the load to return true and leave it empty.
            string message = "";
            // A fresh DataSet for each call; the load fills it through ref.
            DataSet dataSet = new DataSet();
            bool invaild = false;
            //加载详细信息
            if (ClassLibraryOperation.Report.ClassReport.LoadBHDByID(FormMain.SystemParameter.ServerAddress, FormMain.SystemParameter.UserInfoString, paraValue, ref dataSet, ref message) && message == "")
            {
                // invaild becomes true after a successful load. The block below runs while it
                // stays false.
                invaild = true;
                // Ten slots on success and nine on failure; only this path sends 单类型.
                ReportParameter[] rptParams = new ReportParameter[10];
                // The company name comes from FormMain settings, not from the document.
                rptParams[0] = new ReportParameter("商户名", FormMain.SystemParameter.CompanyName);//单号	 	 	 表头

                // On success the printed number comes from the loaded row; the failure path prints
                // the requested number instead.
                rptParams[1] = new ReportParameter("单号", dataSet.Tables[0].Rows[0]["变幻单编号"].ToString());
                rptParams[2] = new ReportParameter("仓库", dataSet.Tables[0].Rows[0]["仓库"].ToString());
                // ToString of the date column, so its format follows the current culture.
                rptParams[3] = new ReportParameter("开单日期", dataSet.Tables[0].Rows[0]["变幻日期"].ToString());
                rptParams[4] = new ReportParameter("备注", dataSet.Tables[0].Rows[0]["备注"].ToString());
                rptParams[5] = new ReportParameter("电话", FormMain.SystemParameter.CompanyTel);
                rptParams[6] = new ReportParameter("地址", FormMain.SystemParameter.CompanyAddress);
                ClassLibraryUserInfo.ClassUserInfo classUserInfo = new ClassLibraryUserInfo.ClassUserInfo(FormMain.SystemParameter.UserInfoString);
                // 制单人 is the logged-in user's staff name.
                rptParams[7] = new ReportParameter("制单人", classUserInfo.StaffName);
                rptParams[8] = new ReportParameter("经手人", dataSet.Tables[0].Rows[0]["经手人"].ToString());
                // 单类型 is sent blank for transform documents.
                rptParams[9] = new ReportParameter("单类型", "");
                // Set before the table is built; both have to be on localReport when the caller
                // returns.
                localReport.SetParameters(rptParams);
                //对象本身的属性绑定
                WindowsApplicationMain.Report.TALREFENReport.DS.DataSetBHD dsHeader = new WindowsApplicationMain.Report.TALREFENReport.DS.DataSetBHD();
                // Each loaded row becomes one report row.
                for (int i = 0; i < dataSet.Tables[0].Rows.Count; i++)
                {
                    DataRow dr = dsHeader.Tables[0].NewRow();
                    // Every column of the DataSetBHD table is filled from the result column of the
                    // same name, so the load must return each of those names.
                    for (int j = 0; j < dsHeader.Tables[0].Columns.Count; j++)
                    {
                        // A column that DataSetBHD has but the load lacks makes this indexer
                        // throw, so the two schemas must agree by name.
                        dr[dsHeader.Tables[0].Columns[j].ColumnName] = dataSet.Tables[0].Rows[i][dsHeader.Tables[0].Columns[j].ColumnName];
                    }
                    dsHeader.Tables[0].Rows.Add(dr);
                }
                // The name must match the dataset inside the transform report.
                localReport.DataSources.Add(new ReportDataSource("DataSetBHD_商品变幻单详细信息", dsHeader.Tables[0]));
            }
            //加载详细信息出错，报表要求必须1行，不合格
            if (!invaild)
            {
                // When loading fails, the document's own fields are blank and the date is now. An
                // empty table is still bound, so the report renders, and then the load message is
                // shown.
                ReportParameter[] rptParams = new ReportParameter[9];
                rptParams[0] = new ReportParameter("商户名", FormMain.SystemParameter.CompanyName);
                rptParams[1] = new ReportParameter("单号", paraValue);
                rptParams[2] = new ReportParameter("仓库", "");
                // DateTime.Now.ToString uses the current culture's general date and time format.
                rptParams[3] = new ReportParameter("开单日期", System.DateTime.Now.ToString());
                rptParams[4] = new ReportParameter("备注", "");
                rptParams[5] = new ReportParameter("电话", FormMain.SystemParameter.CompanyTel);
                rptParams[6] = new ReportParameter("地址", FormMain.SystemParameter.CompanyAddress);
                ClassLibraryUserInfo.ClassUserInfo classUserInfo = new ClassLibraryUserInfo.ClassUserInfo(FormMain.SystemParameter.UserInfoString);
                rptParams[7] = new ReportParameter("制单人", classUserInfo.StaffName);
                rptParams[8] = new ReportParameter("经手人", "");
                // Nine values; 单类型 is not among them on this path.
                localReport.SetParameters(rptParams);

                WindowsApplicationMain.Report.TALREFENReport.DS.DataSetBHD dsHeader = new WindowsApplicationMain.Report.TALREFENReport.DS.DataSetBHD();
                // An empty table is bound under the same name as on success.
                localReport.DataSources.Add(new ReportDataSource("DataSetBHD_商品变幻单详细信息", dsHeader.Tables[0]));

                // The fixed text comes first, then the load's message after a line break.
                MessageBox.Show(this, "错误代码：0712121600，加载详细信息失败。\n" + message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// Opens a borrowing-in document by number. A successful load fills 15 parameters and
        /// copies lines by column name. Otherwise blank parameters and an empty table are bound and
        /// a message is shown. drillToSPHCD, drillToSPJCD and drillToSPHRD follow the same steps.
        /// </summary>
        private void drillToSPJRD(LocalReport localReport, string paraValue)
        {
            // Once the document load succeeds, message is reused for the partner and member loads;
            // its text is not shown on that path.
            string message = "";
            DataSet dataSet = new DataSet();
            bool invaild = false;
            // Set only when the counterpart passes the member test; it decides how the phone text
            // is built.
            bool isMember = false;
            //加载详细信息
            if (ClassLibraryOperation.Report.ClassReport.LoadSPJRDByID(FormMain.SystemParameter.ServerAddress, FormMain.SystemParameter.UserInfoString, paraValue, ref dataSet, ref message) && message == "")
            {
                invaild = true;
                // Fifteen slots, the same count as the failure path, so the report gets every
                // parameter either way.
                ReportParameter[] rptParams = new ReportParameter[15];

                rptParams[0] = new ReportParameter("商户名", FormMain.SystemParameter.CompanyName);
                // The date column differs by document kind; here it is 借入日期.
                rptParams[1] = new ReportParameter("开单日期", dataSet.Tables[0].Rows[0]["借入日期"].ToString());
                // ToShortDateString follows the current culture, unlike the dash-joined dates in
                // the drill handler.
                rptParams[2] = new ReportParameter("打印日期", System.DateTime.Now.ToShortDateString());
                // 债务人 holds the counterpart, either a partner name or a member card.
                rptParams[3] = new ReportParameter("往来单位名称", dataSet.Tables[0].Rows[0]["债务人"].ToString());
                // Reloads the shared FormMain.Bargainer list with a different filter than
                // FormStockPrint_Activated uses. Lookups elsewhere, such as the purchase
                // document's supplier, read whatever list was loaded last. Both lists must load
                // before the phone and address are looked up.
                if (FormMain.Bargainer.Load("%", "是", "%", "%", ref message) && FormMain.MemberBaseInfo.Load(ref message))
                {
                    DataRow[] tempDataRows = null;
                    // A counterpart of 8 or more characters that is a valid number is treated as a
                    // member card and looked up in the member list. Anything else is looked up in
                    // the business partner list. Both lists are matched on 往来单位名称.
                    if (dataSet.Tables[0].Rows[0]["债务人"].ToString().Length >= 8 && ClassLibraryCommon.ClassData.IsValidNumber(dataSet.Tables[0].Rows[0]["债务人"].ToString()))
                    {
                        isMember = true;
                        // Members are matched on the same 往来单位名称 column as partners, so the member
                        // list must have that column.
                        tempDataRows = FormMain.MemberBaseInfo.MemberBaseInfoListDS.Tables[0].Select("往来单位名称='" + dataSet.Tables[0].Rows[0]["债务人"].ToString().Replace("'", "''") + "'");
                    }
                    else
                    {
                        tempDataRows = FormMain.Bargainer.BargainerListDS.Tables[0].Select("往来单位名称='" + dataSet.Tables[0].Rows[0]["债务人"].ToString().Replace("'", "''") + "'");
                    }

                    // No match in the chosen list leaves phone and address blank.
                    if (tempDataRows.Length > 0)
                    {
                        if (isMember)//如果债务人为会员，贴上固定电话+移动电话作为往来单位联系电话
                        {
                            // Landline and mobile are joined with a space. With only the landline
                            // the text ends in a space; with neither it is empty.
                            string tempString = "";
                            if (tempDataRows[0]["联系电话"] != System.DBNull.Value)
                            {
                                tempString += tempDataRows[0]["联系电话"].ToString() + " ";
                            }
                            if (tempDataRows[0]["手机电话"] != System.DBNull.Value)
                            {
                                tempString += tempDataRows[0]["手机电话"].ToString();
                            }

                            // Example: landline present and mobile DBNull give the landline
                            // followed by a space.
                            rptParams[4] = new ReportParameter("往来单位电话", tempString);
                        }
                        else
                        {
                            if (tempDataRows[0]["联系电话"] == System.DBNull.Value)
                            {
                                rptParams[4] = new ReportParameter("往来单位电话", "");
                            }
                            else
                            {
                                // Partners show only their landline.
                                rptParams[4] = new ReportParameter("往来单位电话", tempDataRows[0]["联系电话"].ToString());
                            }
                        }
                        // Both kinds take the address from 邮政地址.
                        if (tempDataRows[0]["邮政地址"] == System.DBNull.Value)
                        {
                            rptParams[5] = new ReportParameter("往来单位地址", "");
                        }
                        else
                        {
                            rptParams[5] = new ReportParameter("往来单位地址", tempDataRows[0]["邮政地址"].ToString());
                        }
                    }
                    else
                    {
                        rptParams[4] = new ReportParameter("往来单位电话", "");
                        rptParams[5] = new ReportParameter("往来单位地址", "");
                    }
                }
                else
                {
                    // A failed partner or member load also leaves phone and address blank, with no
                    // message.
                    rptParams[4] = new ReportParameter("往来单位电话", "");
                    rptParams[5] = new ReportParameter("往来单位地址", "");
                }
                // ToString turns a DBNull total into an empty string before the number check.
                String totalMoneyString = dataSet.Tables[0].Rows[0]["总金额"].ToString();
                // A valid total is shown in uppercase and formatted; otherwise the amount is blank
                // and 0.00.
                if (ClassLibraryCommon.ClassData.IsValidNumber(totalMoneyString))
                {
                    rptParams[6] = new ReportParameter("金额大写", ClassLibraryCommon.Money.GetCnString(totalMoneyString));
                    // MoneyFormat is applied only to a total that passed the check; the else
                    // branch prints 0.00.
                    rptParams[7] = new ReportParameter("金额", ClassLibraryCommon.ClassData.MoneyFormat(totalMoneyString));
                }
                else
                {
                    rptParams[6] = new ReportParameter("金额大写", "");
                    rptParams[7] = new ReportParameter("金额", "0.00");
                }
                // ToString, so a DBNull remark prints blank.
                rptParams[8] = new ReportParameter("备注", dataSet.Tables[0].Rows[0]["备注"].ToString());
                rptParams[9] = new ReportParameter("电话", FormMain.SystemParameter.CompanyTel);
                rptParams[10] = new ReportParameter("地址", FormMain.SystemParameter.CompanyAddress);
                ClassLibraryUserInfo.ClassUserInfo classUserInfo = new ClassLibraryUserInfo.ClassUserInfo(FormMain.SystemParameter.UserInfoString);
                rptParams[11] = new ReportParameter("制单人", classUserInfo.StaffName);
                // The handler is printed as loaded; the 未知经手人 check used for purchases is not made
                // here.
                rptParams[12] = new ReportParameter("经手人", dataSet.Tables[0].Rows[0]["经手人"].ToString());
                // The number from the link, not from the loaded row.
                rptParams[13] = new ReportParameter("单号", paraValue);
                // 单类型 is sent blank.
                rptParams[14] = new ReportParameter("单类型", "");
                localReport.SetParameters(rptParams);
                //对象本身的属性绑定
                WindowsApplicationMain.Report.TALREFENReport.DS.DataSetSPJRD dsHeader = new WindowsApplicationMain.Report.TALREFENReport.DS.DataSetSPJRD();
                // Lines are copied by column name as in drillToBHD; every DataSetSPJRD column must
                // exist in the load.
                for (int i = 0; i < dataSet.Tables[0].Rows.Count; i++)
                {
                    DataRow dr = dsHeader.Tables[0].NewRow();
                    for (int j = 0; j < dsHeader.Tables[0].Columns.Count; j++)
                    {
                        dr[dsHeader.Tables[0].Columns[j].ColumnName] = dataSet.Tables[0].Rows[i][dsHeader.Tables[0].Columns[j].ColumnName];
                    }
                    dsHeader.Tables[0].Rows.Add(dr);
                }
                // The name must match the dataset inside the borrowing-in report.
                localReport.DataSources.Add(new ReportDataSource("DataSetSPJRD_商品借入单详细信息", dsHeader.Tables[0]));
            }
            //加载详细信息出错，报表要求必须1行，不合格
            if (!invaild)
            {
                // Fifteen blank-or-default values, so the report gets every parameter when the
                // load fails.
                ReportParameter[] rptParams = new ReportParameter[15];

                rptParams[0] = new ReportParameter("商户名", FormMain.SystemParameter.CompanyName);
                // The current time is printed as the document date.
                rptParams[1] = new ReportParameter("开单日期", System.DateTime.Now.ToString());
                rptParams[2] = new ReportParameter("打印日期", System.DateTime.Now.ToShortDateString());
                rptParams[3] = new ReportParameter("往来单位名称", "");
                rptParams[4] = new ReportParameter("往来单位电话", "");
                rptParams[5] = new ReportParameter("往来单位地址", "");
                rptParams[6] = new ReportParameter("金额大写", "");
                rptParams[7] = new ReportParameter("金额", "0.00");
                rptParams[8] = new ReportParameter("备注", "");
                rptParams[9] = new ReportParameter("电话", FormMain.SystemParameter.CompanyTel);
                rptParams[10] = new ReportParameter("地址", FormMain.SystemParameter.CompanyAddress);
                ClassLibraryUserInfo.ClassUserInfo classUserInfo = new ClassLibraryUserInfo.ClassUserInfo(FormMain.SystemParameter.UserInfoString);
                rptParams[11] = new ReportParameter("制单人", classUserInfo.StaffName);
                rptParams[12] = new ReportParameter("经手人", "");
                rptParams[13] = new ReportParameter("单号", paraValue);
                rptParams[14] = new ReportParameter("单类型", "");
                localReport.SetParameters(rptParams);

                WindowsApplicationMain.Report.TALREFENReport.DS.DataSetSPJRD dsHeader = new WindowsApplicationMain.Report.TALREFENReport.DS.DataSetSPJRD();
                // An empty table is bound under the same name as on success.
                localReport.DataSources.Add(new ReportDataSource("DataSetSPJRD_商品借入单详细信息", dsHeader.Tables[0]));

                // The fixed text comes first, then the load's message.
                MessageBox.Show(this, "错误代码：0712121601，加载详细信息失败。\n" + message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// Return-out document. Same steps as drillToSPJRD, with the date column 还出日期 and
        /// DataSetSPHCD.
        /// </summary>
        private void drillToSPHCD(LocalReport localReport, string paraValue)
        {
            // Must start empty: success needs the load to leave it empty.
            string message = "";
            DataSet dataSet = new DataSet();
            bool invaild = false;
            bool isMember = false;
            //加载详细信息
            if (ClassLibraryOperation.Report.ClassReport.LoadSPHCDByID(FormMain.SystemParameter.ServerAddress, FormMain.SystemParameter.UserInfoString, paraValue, ref dataSet, ref message) && message == "")
            {
                invaild = true;
                ReportParameter[] rptParams = new ReportParameter[15];

                rptParams[0] = new ReportParameter("商户名", FormMain.SystemParameter.CompanyName);
                // The date column for return-out documents is 还出日期.
                rptParams[1] = new ReportParameter("开单日期", dataSet.Tables[0].Rows[0]["还出日期"].ToString());
                rptParams[2] = new ReportParameter("打印日期", System.DateTime.Now.ToShortDateString());
                rptParams[3] = new ReportParameter("往来单位名称", dataSet.Tables[0].Rows[0]["债务人"].ToString());
                // Reloads the shared partner and member lists as drillToSPJRD does, replacing
                // whatever they held.
                if (FormMain.Bargainer.Load("%", "是", "%", "%", ref message) && FormMain.MemberBaseInfo.Load(ref message))
                {
                    DataRow[] tempDataRows = null;
                    // Same member test: at least 8 characters and a valid number.
                    if (dataSet.Tables[0].Rows[0]["债务人"].ToString().Length >= 8 && ClassLibraryCommon.ClassData.IsValidNumber(dataSet.Tables[0].Rows[0]["债务人"].ToString()))
                    {
                        isMember = true;
                        tempDataRows = FormMain.MemberBaseInfo.MemberBaseInfoListDS.Tables[0].Select("往来单位名称='" + dataSet.Tables[0].Rows[0]["债务人"].ToString().Replace("'", "''") + "'");
                    }
                    else
                    {
                        tempDataRows = FormMain.Bargainer.BargainerListDS.Tables[0].Select("往来单位名称='" + dataSet.Tables[0].Rows[0]["债务人"].ToString().Replace("'", "''") + "'");
                    }

                    // No match leaves phone and address blank.
                    if (tempDataRows.Length > 0)
                    {
                        if (isMember)
                        {
                            string tempString = "";
                            if (tempDataRows[0]["联系电话"] != System.DBNull.Value)
                            {
                                tempString += tempDataRows[0]["联系电话"].ToString() + " ";
                            }
                            if (tempDataRows[0]["手机电话"] != System.DBNull.Value)
                            {
                                tempString += tempDataRows[0]["手机电话"].ToString();
                            }

                            // Members get landline and mobile joined, as in drillToSPJRD.
                            rptParams[4] = new ReportParameter("往来单位电话", tempString);
                        }
                        else
                        {
                            if (tempDataRows[0]["联系电话"] == System.DBNull.Value)
                            {
                                rptParams[4] = new ReportParameter("往来单位电话", "");
                            }
                            else
                            {
                                rptParams[4] = new ReportParameter("往来单位电话", tempDataRows[0]["联系电话"].ToString());
                            }
                        }
                        if (tempDataRows[0]["邮政地址"] == System.DBNull.Value)
                        {
                            rptParams[5] = new ReportParameter("往来单位地址", "");
                        }
                        else
                        {
                            rptParams[5] = new ReportParameter("往来单位地址", tempDataRows[0]["邮政地址"].ToString());
                        }
                    }
                    else
                    {
                        rptParams[4] = new ReportParameter("往来单位电话", "");
                        rptParams[5] = new ReportParameter("往来单位地址", "");
                    }
                }
                else
                {
                    rptParams[4] = new ReportParameter("往来单位电话", "");
                    rptParams[5] = new ReportParameter("往来单位地址", "");
                }
                // ToString turns a DBNull total into an empty string before the check.
                String totalMoneyString = dataSet.Tables[0].Rows[0]["总金额"].ToString();
                if (ClassLibraryCommon.ClassData.IsValidNumber(totalMoneyString))
                {
                    rptParams[6] = new ReportParameter("金额大写", ClassLibraryCommon.Money.GetCnString(totalMoneyString));
                    rptParams[7] = new ReportParameter("金额", ClassLibraryCommon.ClassData.MoneyFormat(totalMoneyString));
                }
                else
                {
                    rptParams[6] = new ReportParameter("金额大写", "");
                    rptParams[7] = new ReportParameter("金额", "0.00");
                }
                rptParams[8] = new ReportParameter("备注", dataSet.Tables[0].Rows[0]["备注"].ToString());
                rptParams[9] = new ReportParameter("电话", FormMain.SystemParameter.CompanyTel);
                rptParams[10] = new ReportParameter("地址", FormMain.SystemParameter.CompanyAddress);
                ClassLibraryUserInfo.ClassUserInfo classUserInfo = new ClassLibraryUserInfo.ClassUserInfo(FormMain.SystemParameter.UserInfoString);
                rptParams[11] = new ReportParameter("制单人", classUserInfo.StaffName);
                // The handler is printed as loaded.
                rptParams[12] = new ReportParameter("经手人", dataSet.Tables[0].Rows[0]["经手人"].ToString());
                rptParams[13] = new ReportParameter("单号", paraValue);
                rptParams[14] = new ReportParameter("单类型", "");
                localReport.SetParameters(rptParams);
                //对象本身的属性绑定
                WindowsApplicationMain.Report.TALREFENReport.DS.DataSetSPHCD dsHeader = new WindowsApplicationMain.Report.TALREFENReport.DS.DataSetSPHCD();
                // Copied by column name; every DataSetSPHCD column must exist in the load.
                for (int i = 0; i < dataSet.Tables[0].Rows.Count; i++)
                {
                    DataRow dr = dsHeader.Tables[0].NewRow();
                    for (int j = 0; j < dsHeader.Tables[0].Columns.Count; j++)
                    {
                        dr[dsHeader.Tables[0].Columns[j].ColumnName] = dataSet.Tables[0].Rows[i][dsHeader.Tables[0].Columns[j].ColumnName];
                    }
                    dsHeader.Tables[0].Rows.Add(dr);
                }
                // The name must match the dataset inside the return-out report.
                localReport.DataSources.Add(new ReportDataSource("DataSetSPHCD_商品还出单详细信息", dsHeader.Tables[0]));
            }
            //加载详细信息出错，报表要求必须1行，不合格
            if (!invaild)
            {
                // Fifteen defaults so that every parameter gets a value when the load fails.
                ReportParameter[] rptParams = new ReportParameter[15];

                rptParams[0] = new ReportParameter("商户名", FormMain.SystemParameter.CompanyName);
                rptParams[1] = new ReportParameter("开单日期", System.DateTime.Now.ToString());
                rptParams[2] = new ReportParameter("打印日期", System.DateTime.Now.ToShortDateString());
                rptParams[3] = new ReportParameter("往来单位名称", "");
                rptParams[4] = new ReportParameter("往来单位电话", "");
                rptParams[5] = new ReportParameter("往来单位地址", "");
                rptParams[6] = new ReportParameter("金额大写", "");
                rptParams[7] = new ReportParameter("金额", "0.00");
                rptParams[8] = new ReportParameter("备注", "");
                rptParams[9] = new ReportParameter("电话", FormMain.SystemParameter.CompanyTel);
                rptParams[10] = new ReportParameter("地址", FormMain.SystemParameter.CompanyAddress);
                ClassLibraryUserInfo.ClassUserInfo classUserInfo = new ClassLibraryUserInfo.ClassUserInfo(FormMain.SystemParameter.UserInfoString);
                rptParams[11] = new ReportParameter("制单人", classUserInfo.StaffName);
                rptParams[12] = new ReportParameter("经手人", "");
                rptParams[13] = new ReportParameter("单号", paraValue);
                rptParams[14] = new ReportParameter("单类型", "");
                localReport.SetParameters(rptParams);

                WindowsApplicationMain.Report.TALREFENReport.DS.DataSetSPHCD dsHeader = new WindowsApplicationMain.Report.TALREFENReport.DS.DataSetSPHCD();
                // An empty table is bound under the same name as on success.
                localReport.DataSources.Add(new ReportDataSource("DataSetSPHCD_商品还出单详细信息", dsHeader.Tables[0]));

                // The fixed text comes first, then the load's message.
                MessageBox.Show(this, "错误代码：0712121602，加载详细信息失败。\n" + message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// Loan-out document. Same steps as drillToSPJRD, with the date column 借出日期 and
        /// DataSetSPJCD.
        /// </summary>
        private void drillToSPJCD(LocalReport localReport, string paraValue)
        {
            // Must start empty: success needs the load to leave it empty.
            string message = "";
            DataSet dataSet = new DataSet();
            bool invaild = false;
            bool isMember = false;
            //加载详细信息
            if (ClassLibraryOperation.Report.ClassReport.LoadSPJCDByID(FormMain.SystemParameter.ServerAddress, FormMain.SystemParameter.UserInfoString, paraValue, ref dataSet, ref message) && message == "")
            {
                invaild = true;
                ReportParameter[] rptParams = new ReportParameter[15];

                rptParams[0] = new ReportParameter("商户名", FormMain.SystemParameter.CompanyName);
                // The date column for loan-out documents is 借出日期.
                rptParams[1] = new ReportParameter("开单日期", dataSet.Tables[0].Rows[0]["借出日期"].ToString());
                rptParams[2] = new ReportParameter("打印日期", System.DateTime.Now.ToShortDateString());
                rptParams[3] = new ReportParameter("往来单位名称", dataSet.Tables[0].Rows[0]["债务人"].ToString());
                // Reloads the shared partner and member lists, replacing whatever they held.
                if (FormMain.Bargainer.Load("%", "是", "%", "%", ref message) && FormMain.MemberBaseInfo.Load(ref message))
                {
                    DataRow[] tempDataRows = null;
                    // Same member test as the other loan helpers.
                    if (dataSet.Tables[0].Rows[0]["债务人"].ToString().Length >= 8 && ClassLibraryCommon.ClassData.IsValidNumber(dataSet.Tables[0].Rows[0]["债务人"].ToString()))
                    {
                        isMember = true;
                        tempDataRows = FormMain.MemberBaseInfo.MemberBaseInfoListDS.Tables[0].Select("往来单位名称='" + dataSet.Tables[0].Rows[0]["债务人"].ToString().Replace("'", "''") + "'");
                    }
                    else
                    {
                        tempDataRows = FormMain.Bargainer.BargainerListDS.Tables[0].Select("往来单位名称='" + dataSet.Tables[0].Rows[0]["债务人"].ToString().Replace("'", "''") + "'");
                    }

                    // No match leaves phone and address blank.
                    if (tempDataRows.Length > 0)
                    {
                        if (isMember)
                        {
                            string tempString = "";
                            if (tempDataRows[0]["联系电话"] != System.DBNull.Value)
                            {
                                tempString += tempDataRows[0]["联系电话"].ToString() + " ";
                            }
                            if (tempDataRows[0]["手机电话"] != System.DBNull.Value)
                            {
                                tempString += tempDataRows[0]["手机电话"].ToString();
                            }

                            rptParams[4] = new ReportParameter("往来单位电话", tempString);
                        }
                        else
                        {
                            if (tempDataRows[0]["联系电话"] == System.DBNull.Value)
                            {
                                rptParams[4] = new ReportParameter("往来单位电话", "");
                            }
                            else
                            {
                                rptParams[4] = new ReportParameter("往来单位电话", tempDataRows[0]["联系电话"].ToString());
                            }
                        }
                        if (tempDataRows[0]["邮政地址"] == System.DBNull.Value)
                        {
                            rptParams[5] = new ReportParameter("往来单位地址", "");
                        }
                        else
                        {
                            rptParams[5] = new ReportParameter("往来单位地址", tempDataRows[0]["邮政地址"].ToString());
                        }
                    }
                    else
                    {
                        rptParams[4] = new ReportParameter("往来单位电话", "");
                        rptParams[5] = new ReportParameter("往来单位地址", "");
                    }
                }
                else
                {
                    rptParams[4] = new ReportParameter("往来单位电话", "");
                    rptParams[5] = new ReportParameter("往来单位地址", "");
                }
                // ToString turns a DBNull total into an empty string before the check.
                String totalMoneyString = dataSet.Tables[0].Rows[0]["总金额"].ToString();
                if (ClassLibraryCommon.ClassData.IsValidNumber(totalMoneyString))
                {
                    rptParams[6] = new ReportParameter("金额大写", ClassLibraryCommon.Money.GetCnString(totalMoneyString));
                    rptParams[7] = new ReportParameter("金额", ClassLibraryCommon.ClassData.MoneyFormat(totalMoneyString));
                }
                else
                {
                    rptParams[6] = new ReportParameter("金额大写", "");
                    rptParams[7] = new ReportParameter("金额", "0.00");
                }
                rptParams[8] = new ReportParameter("备注", dataSet.Tables[0].Rows[0]["备注"].ToString());
                rptParams[9] = new ReportParameter("电话", FormMain.SystemParameter.CompanyTel);
                rptParams[10] = new ReportParameter("地址", FormMain.SystemParameter.CompanyAddress);
                ClassLibraryUserInfo.ClassUserInfo classUserInfo = new ClassLibraryUserInfo.ClassUserInfo(FormMain.SystemParameter.UserInfoString);
                rptParams[11] = new ReportParameter("制单人", classUserInfo.StaffName);
                rptParams[12] = new ReportParameter("经手人", dataSet.Tables[0].Rows[0]["经手人"].ToString());
                rptParams[13] = new ReportParameter("单号", paraValue);
                rptParams[14] = new ReportParameter("单类型", "");
                localReport.SetParameters(rptParams);
                //对象本身的属性绑定
                WindowsApplicationMain.Report.TALREFENReport.DS.DataSetSPJCD dsHeader = new WindowsApplicationMain.Report.TALREFENReport.DS.DataSetSPJCD();
                // Copied by column name; every DataSetSPJCD column must exist in the load.
                for (int i = 0; i < dataSet.Tables[0].Rows.Count; i++)
                {
                    DataRow dr = dsHeader.Tables[0].NewRow();
                    for (int j = 0; j < dsHeader.Tables[0].Columns.Count; j++)
                    {
                        dr[dsHeader.Tables[0].Columns[j].ColumnName] = dataSet.Tables[0].Rows[i][dsHeader.Tables[0].Columns[j].ColumnName];
                    }
                    dsHeader.Tables[0].Rows.Add(dr);
                }
                // The name must match the dataset inside the loan-out report.
                localReport.DataSources.Add(new ReportDataSource("DataSetSPJCD_商品借出单详细信息", dsHeader.Tables[0]));
            }
            //加载详细信息出错，报表要求必须1行，不合格
            if (!invaild)
            {
                // Fifteen defaults so that every parameter gets a value when the load fails.
                ReportParameter[] rptParams = new ReportParameter[15];

                rptParams[0] = new ReportParameter("商户名", FormMain.SystemParameter.CompanyName);
                rptParams[1] = new ReportParameter("开单日期", System.DateTime.Now.ToString());
                rptParams[2] = new ReportParameter("打印日期", System.DateTime.Now.ToShortDateString());
                rptParams[3] = new ReportParameter("往来单位名称", "");
                rptParams[4] = new ReportParameter("往来单位电话", "");
                rptParams[5] = new ReportParameter("往来单位地址", "");
                rptParams[6] = new ReportParameter("金额大写", "");
                rptParams[7] = new ReportParameter("金额", "0.00");
                rptParams[8] = new ReportParameter("备注", "");
                rptParams[9] = new ReportParameter("电话", FormMain.SystemParameter.CompanyTel);
                rptParams[10] = new ReportParameter("地址", FormMain.SystemParameter.CompanyAddress);
                ClassLibraryUserInfo.ClassUserInfo classUserInfo = new ClassLibraryUserInfo.ClassUserInfo(FormMain.SystemParameter.UserInfoString);
                rptParams[11] = new ReportParameter("制单人", classUserInfo.StaffName);
                rptParams[12] = new ReportParameter("经手人", "");
                rptParams[13] = new ReportParameter("单号", paraValue);
                rptParams[14] = new ReportParameter("单类型", "");
                localReport.SetParameters(rptParams);

                WindowsApplicationMain.Report.TALREFENReport.DS.DataSetSPJCD dsHeader = new WindowsApplicationMain.Report.TALREFENReport.DS.DataSetSPJCD();
                // An empty table is bound under the same name as on success.
                localReport.DataSources.Add(new ReportDataSource("DataSetSPJCD_商品借出单详细信息", dsHeader.Tables[0]));

                // The fixed text comes first, then the load's message.
                MessageBox.Show(this, "错误代码：0712121603，加载详细信息失败。\n" + message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// Return-in document. Same steps as drillToSPJRD, with the date column 还入日期 and
        /// DataSetSPHRD.
        /// </summary>
        private void drillToSPHRD(LocalReport localReport, string paraValue)
        {
            // Must start empty: success needs the load to leave it empty.
            string message = "";
            DataSet dataSet = new DataSet();
            bool invaild = false;
            bool isMember = false;
            //加载详细信息
            if (ClassLibraryOperation.Report.ClassReport.LoadSPHRDByID(FormMain.SystemParameter.ServerAddress, FormMain.SystemParameter.UserInfoString, paraValue, ref dataSet, ref message) && message == "")
            {
                invaild = true;
                ReportParameter[] rptParams = new ReportParameter[15];

                rptParams[0] = new ReportParameter("商户名", FormMain.SystemParameter.CompanyName);
                // The date column for return-in documents is 还入日期.
                rptParams[1] = new ReportParameter("开单日期", dataSet.Tables[0].Rows[0]["还入日期"].ToString());
                rptParams[2] = new ReportParameter("打印日期", System.DateTime.Now.ToShortDateString());
                rptParams[3] = new ReportParameter("往来单位名称", dataSet.Tables[0].Rows[0]["债务人"].ToString());
                // Reloads the shared partner and member lists, replacing whatever they held.
                if (FormMain.Bargainer.Load("%", "是", "%", "%", ref message) && FormMain.MemberBaseInfo.Load(ref message))
                {
                    DataRow[] tempDataRows = null;
                    // Same member test as the other loan helpers.
                    if (dataSet.Tables[0].Rows[0]["债务人"].ToString().Length >= 8 && ClassLibraryCommon.ClassData.IsValidNumber(dataSet.Tables[0].Rows[0]["债务人"].ToString()))
                    {
                        isMember = true;
                        tempDataRows = FormMain.MemberBaseInfo.MemberBaseInfoListDS.Tables[0].Select("往来单位名称='" + dataSet.Tables[0].Rows[0]["债务人"].ToString().Replace("'", "''") + "'");
                    }
                    else
                    {
                        tempDataRows = FormMain.Bargainer.BargainerListDS.Tables[0].Select("往来单位名称='" + dataSet.Tables[0].Rows[0]["债务人"].ToString().Replace("'", "''") + "'");
                    }

                    // No match leaves phone and address blank.
                    if (tempDataRows.Length > 0)
                    {
                        if (isMember)
                        {
                            string tempString = "";
                            if (tempDataRows[0]["联系电话"] != System.DBNull.Value)
                            {
                                tempString += tempDataRows[0]["联系电话"].ToString() + " ";
                            }
                            if (tempDataRows[0]["手机电话"] != System.DBNull.Value)
                            {
                                tempString += tempDataRows[0]["手机电话"].ToString();
                            }

                            rptParams[4] = new ReportParameter("往来单位电话", tempString);
                        }
                        else
                        {
                            if (tempDataRows[0]["联系电话"] == System.DBNull.Value)
                            {
                                rptParams[4] = new ReportParameter("往来单位电话", "");
                            }
                            else
                            {
                                rptParams[4] = new ReportParameter("往来单位电话", tempDataRows[0]["联系电话"].ToString());
                            }
                        }
                        if (tempDataRows[0]["邮政地址"] == System.DBNull.Value)
                        {
                            rptParams[5] = new ReportParameter("往来单位地址", "");
                        }
                        else
                        {
                            rptParams[5] = new ReportParameter("往来单位地址", tempDataRows[0]["邮政地址"].ToString());
                        }
                    }
                    else
                    {
                        rptParams[4] = new ReportParameter("往来单位电话", "");
                        rptParams[5] = new ReportParameter("往来单位地址", "");
                    }
                }
                else
                {
                    rptParams[4] = new ReportParameter("往来单位电话", "");
                    rptParams[5] = new ReportParameter("往来单位地址", "");
                }
                // ToString turns a DBNull total into an empty string before the check.
                String totalMoneyString = dataSet.Tables[0].Rows[0]["总金额"].ToString();
                if (ClassLibraryCommon.ClassData.IsValidNumber(totalMoneyString))
                {
                    rptParams[6] = new ReportParameter("金额大写", ClassLibraryCommon.Money.GetCnString(totalMoneyString));
                    rptParams[7] = new ReportParameter("金额", ClassLibraryCommon.ClassData.MoneyFormat(totalMoneyString));
                }
                else
                {
                    rptParams[6] = new ReportParameter("金额大写", "");
                    rptParams[7] = new ReportParameter("金额", "0.00");
                }
                rptParams[8] = new ReportParameter("备注", dataSet.Tables[0].Rows[0]["备注"].ToString());
                rptParams[9] = new ReportParameter("电话", FormMain.SystemParameter.CompanyTel);
                rptParams[10] = new ReportParameter("地址", FormMain.SystemParameter.CompanyAddress);
                ClassLibraryUserInfo.ClassUserInfo classUserInfo = new ClassLibraryUserInfo.ClassUserInfo(FormMain.SystemParameter.UserInfoString);
                rptParams[11] = new ReportParameter("制单人", classUserInfo.StaffName);
                rptParams[12] = new ReportParameter("经手人", dataSet.Tables[0].Rows[0]["经手人"].ToString());
                rptParams[13] = new ReportParameter("单号", paraValue);
                rptParams[14] = new ReportParameter("单类型", "");
                localReport.SetParameters(rptParams);
                //对象本身的属性绑定
                WindowsApplicationMain.Report.TALREFENReport.DS.DataSetSPHRD dsHeader = new WindowsApplicationMain.Report.TALREFENReport.DS.DataSetSPHRD();
                // Copied by column name; every DataSetSPHRD column must exist in the load.
                for (int i = 0; i < dataSet.Tables[0].Rows.Count; i++)
                {
                    DataRow dr = dsHeader.Tables[0].NewRow();
                    for (int j = 0; j < dsHeader.Tables[0].Columns.Count; j++)
                    {
                        dr[dsHeader.Tables[0].Columns[j].ColumnName] = dataSet.Tables[0].Rows[i][dsHeader.Tables[0].Columns[j].ColumnName];
                    }
                    dsHeader.Tables[0].Rows.Add(dr);
                }
                // The name must match the dataset inside the return-in report.
                localReport.DataSources.Add(new ReportDataSource("DataSetSPHRD_商品还入单详细信息", dsHeader.Tables[0]));
            }
            //加载详细信息出错，报表要求必须1行，不合格
            if (!invaild)
            {
                // Fifteen defaults so that every parameter gets a value when the load fails.
                ReportParameter[] rptParams = new ReportParameter[15];

                rptParams[0] = new ReportParameter("商户名", FormMain.SystemParameter.CompanyName);
                rptParams[1] = new ReportParameter("开单日期", System.DateTime.Now.ToString());
                rptParams[2] = new ReportParameter("打印日期", System.DateTime.Now.ToShortDateString());
                rptParams[3] = new ReportParameter("往来单位名称", "");
                rptParams[4] = new ReportParameter("往来单位电话", "");
                rptParams[5] = new ReportParameter("往来单位地址", "");
                rptParams[6] = new ReportParameter("金额大写", "");
                rptParams[7] = new ReportParameter("金额", "0.00");
                rptParams[8] = new ReportParameter("备注", "");
                rptParams[9] = new ReportParameter("电话", FormMain.SystemParameter.CompanyTel);
                rptParams[10] = new ReportParameter("地址", FormMain.SystemParameter.CompanyAddress);
                ClassLibraryUserInfo.ClassUserInfo classUserInfo = new ClassLibraryUserInfo.ClassUserInfo(FormMain.SystemParameter.UserInfoString);
                rptParams[11] = new ReportParameter("制单人", classUserInfo.StaffName);
                rptParams[12] = new ReportParameter("经手人", "");
                rptParams[13] = new ReportParameter("单号", paraValue);
                rptParams[14] = new ReportParameter("单类型", "");
                localReport.SetParameters(rptParams);

                WindowsApplicationMain.Report.TALREFENReport.DS.DataSetSPHRD dsHeader = new WindowsApplicationMain.Report.TALREFENReport.DS.DataSetSPHRD();
                // An empty table is bound under the same name as on success.
                localReport.DataSources.Add(new ReportDataSource("DataSetSPHRD_商品还入单详细信息", dsHeader.Tables[0]));

                // The fixed text comes first, then the load's message.
                MessageBox.Show(this, "错误代码：0712121604，加载详细信息失败。\n" + message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// Opens a sale or customer-return document on the drilled report. Unlike the loan helpers,
        /// a failed load only shows a message and supplies no parameters or data. An empty result
        /// gets blanks with sale wording and an empty table.
        /// </summary>
        private void drillToManageSaleBill(LocalReport localReport, string paraValue)
        {
            // Holds the load's error text, which is shown only when the load fails.
            string message = "";
            DataSet dataSet = new DataSet();
            //加载详细信息
            if (ClassLibraryOperation.Report.ClassReport.LoadSaleBillBYID(FormMain.SystemParameter.ServerAddress, FormMain.SystemParameter.UserInfoString, paraValue, ref dataSet, ref message))
            {
                // Success needs only a true return here; message is not checked, unlike the loan
                // helpers.
                if (dataSet.Tables[0].Rows.Count > 0)
                {
                    // 23 slots, filled on both the sale and the return path.
                    ReportParameter[] parameters = new ReportParameter[23];
                    parameters[0] = new ReportParameter("商户名", FormMain.SystemParameter.CompanyName);
                    // ToString of the date column, so its format follows the current culture.
                    parameters[1] = new ReportParameter("开单日期", dataSet.Tables[0].Rows[0]["销售日期"].ToString());
                    // The receiving account 货款收款账户 is printed for both sales and returns.
                    parameters[2] = new ReportParameter("收款账户", dataSet.Tables[0].Rows[0]["货款收款账户"].ToString());
                    parameters[3] = new ReportParameter("打印日期", System.DateTime.Today.Year.ToString() + "-" + System.DateTime.Today.Month.ToString() + "-" + System.DateTime.Today.Day.ToString());
                    parameters[4] = new ReportParameter("出货仓库", dataSet.Tables[0].Rows[0]["仓库"].ToString());
                    // 顾客 holds the customer name or a member card, tested below.
                    parameters[5] = new ReportParameter("购货单位名称", dataSet.Tables[0].Rows[0]["顾客"].ToString());
                    // Cleared so that the partner and member loads below start with an empty
                    // message.
                    message = "";
                    // Reloads the shared partner and member lists, replacing whatever they held.
                    if (FormMain.Bargainer.Load("%", "是", "%", "%", ref message) && FormMain.MemberBaseInfo.Load(ref message))
                    {
                        bool isMember = false;
                        DataRow[] tempDataRows = null;
                        // Same member test as in drillToSPJRD, applied to the customer.
                        if (dataSet.Tables[0].Rows[0]["顾客"].ToString().Length >= 8 && ClassLibraryCommon.ClassData.IsValidNumber(dataSet.Tables[0].Rows[0]["顾客"].ToString()))
                        {
                            isMember = true;
                            tempDataRows = FormMain.MemberBaseInfo.MemberBaseInfoListDS.Tables[0].Select("往来单位名称='" + dataSet.Tables[0].Rows[0]["顾客"].ToString().Replace("'", "''") + "'");
                        }
                        else
                        {
                            tempDataRows = FormMain.Bargainer.BargainerListDS.Tables[0].Select("往来单位名称='" + dataSet.Tables[0].Rows[0]["顾客"].ToString().Replace("'", "''") + "'");
                        }

                        // No match leaves phone and address blank.
                        if (tempDataRows.Length > 0)
                        {
                            if (isMember)//如果顾客为会员，贴上固定电话+移动电话作为购货单位联系电话
                            {
                                string tempString = "";
                                if (tempDataRows[0]["联系电话"] != System.DBNull.Value)
                                {
                                    tempString += tempDataRows[0]["联系电话"].ToString() + " ";
                                }
                                if (tempDataRows[0]["手机电话"] != System.DBNull.Value)
                                {
                                    tempString += tempDataRows[0]["手机电话"].ToString();
                                }

                                parameters[6] = new ReportParameter("购货单位电话", tempString);
                            }
                            else
                            {
                                if (tempDataRows[0]["联系电话"] == System.DBNull.Value)
                                {
                                    parameters[6] = new ReportParameter("购货单位电话", "");
                                }
                                else
                                {
                                    // Partners show only their landline.
                                    parameters[6] = new ReportParameter("购货单位电话", tempDataRows[0]["联系电话"].ToString());
                                }
                            }
                            if (tempDataRows[0]["邮政地址"] == System.DBNull.Value)
                            {
                                parameters[7] = new ReportParameter("购货单位地址", "");
                            }
                            else
                            {
                                parameters[7] = new ReportParameter("购货单位地址", tempDataRows[0]["邮政地址"].ToString());
                            }
                        }
                        else
                        {
                            parameters[6] = new ReportParameter("购货单位电话", "");
                            parameters[7] = new ReportParameter("购货单位地址", "");
                        }
                    }
                    else
                    {
                        // A failed partner or member load leaves phone and address blank without a
                        // message.
                        parameters[6] = new ReportParameter("购货单位电话", "");
                        parameters[7] = new ReportParameter("购货单位地址", "");
                    }
                    // The uppercase amount needs a numeric total; otherwise it is blank and 金额 is
                    // 0.
                    if (ClassLibraryCommon.ClassData.IsValidNumber(dataSet.Tables[0].Rows[0]["总金额"].ToString()))
                    {
                        parameters[8] = new ReportParameter("金额大写", ClassLibraryCommon.Money.GetCnString(dataSet.Tables[0].Rows[0]["总金额"].ToString()));
                        if (dataSet.Tables[0].Rows[0]["总金额"] == System.DBNull.Value)
                        {
                            parameters[9] = new ReportParameter("金额", "0");
                        }
                        else
                        {
                            parameters[9] = new ReportParameter("金额", dataSet.Tables[0].Rows[0]["总金额"].ToString());
                        }
                    }
                    else
                    {
                        parameters[8] = new ReportParameter("金额大写", "");
                        parameters[9] = new ReportParameter("金额", "0");
                    }

                    // temp is the settlement text; temp1 and temp2 hold the unsigned total and
                    // received amount, empty when the column is DBNull.
                    String temp = "";
                    String temp1 = "";
                    String temp2 = "";
                    if (dataSet.Tables[0].Rows[0]["总金额"] != System.DBNull.Value)
                    {
                        if (dataSet.Tables[0].Rows[0]["总金额"].ToString().Substring(0, 1).Equals("-"))
                        {
                            // Example: -200 becomes 200 before formatting.
                            temp1 = dataSet.Tables[0].Rows[0]["总金额"].ToString().Substring(1, dataSet.Tables[0].Rows[0]["总金额"].ToString().Length - 1);
                        }
                        else
                        {
                            temp1 = dataSet.Tables[0].Rows[0]["总金额"].ToString();
                        }
                        temp1 = ClassLibraryCommon.Money.getMoneyFormatString(temp1);
                    }
                    // The received amount gets the same sign removal and formatting as the total.
                    if (dataSet.Tables[0].Rows[0]["收款金额"] != System.DBNull.Value)
                    {
                        if (dataSet.Tables[0].Rows[0]["收款金额"].ToString().Substring(0, 1).Equals("-"))
                        {
                            temp2 = dataSet.Tables[0].Rows[0]["收款金额"].ToString().Substring(1, dataSet.Tables[0].Rows[0]["收款金额"].ToString().Length - 1);
                        }
                        else
                        {
                            temp2 = dataSet.Tables[0].Rows[0]["收款金额"].ToString();
                        }
                        temp2 = ClassLibraryCommon.Money.getMoneyFormatString(temp2);
                    }
                    // Empty amounts count as 0 here, so a DBNull total or received amount still
                    // parses. Example: total 200 with DBNull received gives 200 outstanding.
                    decimal tempD = Decimal.Parse(temp1 == "" ? "0" : temp1) - Decimal.Parse(temp2 == "" ? "0" : temp2);
                    // Returns use paying wording (实付, 未付, 多付); sales use receiving wording (实收,
                    // 未收, 多收). On a sale, total 200 and received 150 give 实收货款: 150 未收货款: 50.
                    if (dataSet.Tables[0].Rows[0]["业务类型"].ToString().Equals("退货"))//退货
                    {
                        if (tempD == 0)
                        {
                            // Settled documents show 已结清, where purchases show 已结算.
                            temp = "已结清";
                        }
                        else if (tempD > 0)
                        {
                            temp = "实付货款: " + temp2 + " 未付货款: " + ClassLibraryCommon.Money.getMoneyFormatString(tempD.ToString());
                        }
                        else
                        {
                            // Example: a return with total 100 and 150 paid out gives -50, shown
                            // as 多付货款: 50.
                            tempD *= -1;
                            temp = "实付货款: " + temp2 + " 多付货款: " + ClassLibraryCommon.Money.getMoneyFormatString(tempD.ToString());
                        }
                    }
                    else//销售
                    {
                        if (tempD == 0)
                        {
                            temp = "已结清";
                        }
                        else if (tempD > 0)
                        {
                            temp = "实收货款: " + temp2 + " 未收货款: " + ClassLibraryCommon.Money.getMoneyFormatString(tempD.ToString());
                        }
                        else
                        {
                            // Example: a sale with total 100 and 120 received gives -20, shown as
                            // 多收货款: 20.
                            tempD *= -1;
                            temp = "实收货款: " + temp2 + " 多收货款: " + ClassLibraryCommon.Money.getMoneyFormatString(tempD.ToString());
                        }
                    }
                    // One parameter carries the whole settlement text.
                    parameters[10] = new ReportParameter("结算状态", temp);
                    parameters[11] = new ReportParameter("备注", dataSet.Tables[0].Rows[0]["备注"].ToString());
                    parameters[12] = new ReportParameter("电话", FormMain.SystemParameter.CompanyTel);
                    parameters[13] = new ReportParameter("地址", FormMain.SystemParameter.CompanyAddress);
                    ClassLibraryUserInfo.ClassUserInfo classUserInfo = new ClassLibraryUserInfo.ClassUserInfo(FormMain.SystemParameter.UserInfoString);
                    parameters[14] = new ReportParameter("制单人", classUserInfo.StaffName);
                    // 经手人 comes from the 收款员 column of the first line.
                    parameters[15] = new ReportParameter("经手人", dataSet.Tables[0].Rows[0]["收款员"].ToString());
                    if (dataSet.Tables[0].Rows[0]["业务类型"].ToString().Equals("退货"))//退货
                    {
                        parameters[16] = new ReportParameter("单类型", "(退货)");
                        parameters[17] = new ReportParameter("单号类型", "退货");
                        parameters[18] = new ReportParameter("单号", paraValue);
                        // A return pays money out and puts stock back in, so it gets 付款 and 入库 and
                        // prints (退货) as its type.
                        parameters[19] = new ReportParameter("账户类型", "付款");
                        parameters[20] = new ReportParameter("仓库类型", "入库");
                        // Returns show no discount text.
                        parameters[21] = new ReportParameter("折扣信息", "");

                    }
                    else//销售
                    {
                        parameters[16] = new ReportParameter("单类型", "");
                        parameters[17] = new ReportParameter("单号类型", "销售");
                        parameters[18] = new ReportParameter("单号", paraValue);
                        // A sale takes money in and stock out, so it gets 收款 and 出库.
                        parameters[19] = new ReportParameter("账户类型", "收款");
                        parameters[20] = new ReportParameter("仓库类型", "出库");
                        // The discount base is the sum of 零售价 × 销售数量 over all lines, with DBNull
                        // counted as 0. A zero sum shows 商品原价无效 instead of dividing by zero.
                        decimal MoneySum1 = 0;
                        decimal MoneySum2 = 0;
                        decimal MoneySum3 = 0;
                        for (int i = 0; i < dataSet.Tables[0].Rows.Count; i++)
                        {
                            if (dataSet.Tables[0].Rows[i]["零售价"] != System.DBNull.Value)
                            {
                                // MoneySum1 and MoneySum2 hold one line's price and quantity and
                                // are reset on each pass; only MoneySum3 adds up.
                                MoneySum1 = decimal.Parse(dataSet.Tables[0].Rows[i]["零售价"].ToString());
                            }
                            else
                            {
                                MoneySum1 = 0;
                            }
                            if (dataSet.Tables[0].Rows[i]["销售数量"] != System.DBNull.Value)
                            {
                                MoneySum2 = decimal.Parse(dataSet.Tables[0].Rows[i]["销售数量"].ToString());
                            }
                            else
                            {
                                MoneySum2 = 0;
                            }
                            // Example: lines of 10 × 3 and 5 × 4 give a base of 50.
                            MoneySum3 += MoneySum1 * MoneySum2;
                        }
                        String discountString = "";
                        if (MoneySum3 != 0)
                        {
                            // The unsigned total times 10 over the base gives a ten-point discount
                            // rating. Example: total 45 against a base of 50 gives 9, printed as
                            // 9折.
                            decimal discountd = Decimal.Parse(temp1 == "" ? "0" : temp1) * 10 / MoneySum3;
                            // #.# rounds to one decimal and drops a trailing zero, so 8.46 prints
                            // as 8.5 and 8 prints as 8.
                            discountString = "商品总折扣：" + discountd.ToString("#.#") + "折";
                        }
                        else
                        {
                            discountString = "商品原价无效";
                        }
                        parameters[21] = new ReportParameter("折扣信息", discountString);
                    }
                    //表尾
                    parameters[22] = new ReportParameter("表尾", FormMain.ReportTailMessage);

                    // The footer comes from FormMain.ReportTailMessage on both the found and
                    // not-found paths.
                    localReport.SetParameters(parameters);
                    //对象本身的属性绑定
                    WindowsApplicationMain.Report.TALREFENReport.DS.DataSetXSD dsHeader = new WindowsApplicationMain.Report.TALREFENReport.DS.DataSetXSD();
                    // One report row per loaded line.
                    for (int i = 0; i < dataSet.Tables[0].Rows.Count; i++)
                    {
                        DataRow dr = dsHeader.Tables[0].NewRow();
                        dr["用户编号"] = dataSet.Tables[0].Rows[i]["用户编号"];
                        dr["销售单编号"] = dataSet.Tables[0].Rows[i]["销售单编号"];
                        // A missing line number becomes 0 here, not a position.
                        if (dataSet.Tables[0].Rows[i]["单内序号"] != System.DBNull.Value)
                        {
                            dr["单内序号"] = dataSet.Tables[0].Rows[i]["单内序号"];
                        }
                        else
                        {
                            dr["单内序号"] = 0;
                        }
                        dr["商品名称"] = dataSet.Tables[0].Rows[i]["商品名称"];
                        dr["计量单位"] = dataSet.Tables[0].Rows[i]["计量单位"];
                        dr["销售单价"] = dataSet.Tables[0].Rows[i]["销售单价"];
                        dr["销售数量"] = dataSet.Tables[0].Rows[i]["销售数量"];
                        dr["金额"] = dataSet.Tables[0].Rows[i]["金额"];
                        dr["备注"] = dataSet.Tables[0].Rows[i]["备注"];
                        dsHeader.Tables[0].Rows.Add(dr);
                    }
                    // The name must match the dataset inside the sale document report.
                    localReport.DataSources.Add(new ReportDataSource("DataSetXSD_销售单详细信息", dsHeader.Tables[0]));
                }
                else
                {
                    // Not found: every parameter gets a sale default, with the requested number
                    // and an empty table.
                    ReportParameter[] parameters = new ReportParameter[23];
                    parameters[0] = new ReportParameter("商户名", FormMain.SystemParameter.CompanyName);
                    parameters[1] = new ReportParameter("开单日期", "");
                    parameters[2] = new ReportParameter("收款账户", "");
                    parameters[3] = new ReportParameter("打印日期", System.DateTime.Today.Year.ToString() + "-" + System.DateTime.Today.Month.ToString() + "-" + System.DateTime.Today.Day.ToString());
                    parameters[4] = new ReportParameter("出货仓库", "");
                    parameters[5] = new ReportParameter("购货单位名称", "");
                    parameters[6] = new ReportParameter("购货单位电话", "");
                    parameters[7] = new ReportParameter("购货单位地址", "");
                    parameters[8] = new ReportParameter("金额大写", "");
                    parameters[9] = new ReportParameter("金额", "0");
                    parameters[10] = new ReportParameter("结算状态", "");
                    parameters[11] = new ReportParameter("备注", "");
                    parameters[12] = new ReportParameter("电话", FormMain.SystemParameter.CompanyTel);
                    parameters[13] = new ReportParameter("地址", FormMain.SystemParameter.CompanyAddress);
                    ClassLibraryUserInfo.ClassUserInfo classUserInfo = new ClassLibraryUserInfo.ClassUserInfo(FormMain.SystemParameter.UserInfoString);
                    parameters[14] = new ReportParameter("制单人", classUserInfo.StaffName);
                    parameters[15] = new ReportParameter("经手人", "");
                    parameters[16] = new ReportParameter("单类型", "");
                    parameters[17] = new ReportParameter("单号类型", "销售");
                    parameters[18] = new ReportParameter("单号", paraValue);
                    parameters[19] = new ReportParameter("账户类型", "收款");
                    parameters[20] = new ReportParameter("仓库类型", "出库");
                    parameters[21] = new ReportParameter("折扣信息", "");
                    parameters[22] = new ReportParameter("表尾", FormMain.ReportTailMessage);

                    localReport.SetParameters(parameters);

                    WindowsApplicationMain.Report.TALREFENReport.DS.DataSetXSD dsHeader = new WindowsApplicationMain.Report.TALREFENReport.DS.DataSetXSD();
                    // An empty table is bound under the same name as on the found path.
                    localReport.DataSources.Add(new ReportDataSource("DataSetXSD_销售单详细信息", dsHeader.Tables[0]));

                    MessageBox.Show(this, "未找到该销售单，请确认该单是否已删除！\n", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            else
            {
                // The fixed text comes first, then the load's message; nothing is set on
                // localReport.
                MessageBox.Show(this, "错误代码：0704162042。获取管理端销售单失败！\n" + message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// Reloads the summary for the chosen range and warehouse and returns to level 0.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            // Back to the summary level, so btnprint_Click and the Back layout read 0.
            grade = 0;
            // Reset clears the viewer. The data source and the embedded report are therefore set
            // again below, exactly as in InitializeComponent.
            this.reportViewer.Reset();

            // A fresh data source for the reset viewer.
            ReportDataSource rds = new ReportDataSource();

            ((System.ComponentModel.ISupportInitialize)(this.库存数量表BindingSource)).BeginInit();
            // BeginInit and EndInit bracket the rebinding, as in InitializeComponent.
            this.dataSetStorageChange.BeginInit();
            this.SuspendLayout();

            // The binding source is pointed at the table again, on the dataset now held in the
            // field.
            this.库存数量表BindingSource.DataMember = "库存数量表";
            this.库存数量表BindingSource.DataSource = this.dataSetStorageChange;
            // 
            // dataSetStorageChange
            // 
            this.dataSetStorageChange.DataSetName = "DataSetStorageChange";
            this.dataSetStorageChange.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;

            // Same name as in InitializeComponent; it must match the dataset inside
            // ReportStorageChange.rdlc.
            rds.Name = "DataSetStorageChange_库存数量表";
            // The binding source, not the dataset, is bound, so repointing its DataSource later
            // reaches the report.
            rds.Value = 库存数量表BindingSource;

            this.reportViewer.LocalReport.DataSources.Add(rds);
            // The embedded resource name must match the .rdlc's full resource path in the
            // assembly.
            this.reportViewer.LocalReport.ReportEmbeddedResource = "WindowsApplicationMain.Report.BELDATIXReport.Report.ReportStorageChange.rdlc";

            ((System.ComponentModel.ISupportInitialize)(库存数量表BindingSource)).EndInit();
            dataSetStorageChange.EndInit();
            // Layout is resumed without forcing a layout pass; the placement at the end of this
            // method follows.
            this.ResumeLayout(false);

            // Enabling here also unlocks btnprint_Click, even when the date check or the load
            // below fails.
            this.reportViewer.Enabled = true;//要图形效果

            // Same header parameters as FormStockPrint_Load, set before the data is loaded.
            ReportParameter[] rptParams;
            rptParams = new ReportParameter[4];
            rptParams[1] = new ReportParameter("编制单位", FormMain.SystemParameter.CompanyName);
            ClassLibraryUserInfo.ClassUserInfo classUserInfo = new ClassLibraryUserInfo.ClassUserInfo(FormMain.SystemParameter.UserInfoString);
            rptParams[2] = new ReportParameter("操作员", classUserInfo.StaffName);
            rptParams[3] = new ReportParameter("日期段", "起始日期：" + this.DT1.Value.Year + "-" + this.DT1.Value.Month + "-" + this.DT1.Value.Day + " 终止日期：" + this.DT2.Value.Year + "-" + this.DT2.Value.Month + "-" + this.DT2.Value.Day);
            rptParams[0] = new ReportParameter("打印日期", System.DateTime.Today.Year.ToString() + "-" + System.DateTime.Today.Month.ToString() + "-" + System.DateTime.Today.Day.ToString());
            // Set on the reset report before the load, so the header is in place even if the load
            // fails.
            this.reportViewer.LocalReport.SetParameters(rptParams);

            // Receives the load's error text, shown if the load fails.
            string message = "";
            DateTime beginDate = new DateTime();
            DateTime endOfDate = new DateTime();

            // The start is passed as picked; only the end gets the whole-day rule.
            beginDate = DT1.Value;
            endOfDate = DT2.Value;
            // The end day is included in full, as in the drill levels.
            endOfDate = endOfDate.Date.AddDays(1);
            // Example: a start on day 10 and an end on day 9 gives day 10, 00:00, before the
            // start, and the range is rejected.
            if (endOfDate < beginDate)
            {
                this.reportViewer.LocalReport.DataSources.Clear();
                MessageBox.Show(this, "结束日期应该大于等于起始日期，请重新输入。", "日期范围无效", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                // Returning skips the layout block at the end of this method.
                return;
            }
            else
            {
                // Shown only after the range check passes.
                ClassLibraryCommon.ClassWaitMessage classWaitMessage = new ClassLibraryCommon.ClassWaitMessage("正在装载数据，请稍候......");
                classWaitMessage.Show();
                // The warehouse text is passed verbatim after trimming; with item 0 selected, that
                // text is 全部仓库.
                if (ClassLibraryOperation.Report.ClassReport.LoadStorageChangeList(FormMain.SystemParameter.ServerAddress, FormMain.SystemParameter.UserInfoString, beginDate, endOfDate, ref DS0, CB1.Text.Trim(), ref message))
                {
                    if (DS0.Tables[0].Rows.Count >= 0)
                    {
                        // ds only provides the schema.
                        DataSetStorageChange ds = new DataSetStorageChange();
                        // Clone gives DS the typed schema with no rows, replacing the rows of any
                        // earlier load.
                        DS = ds.Clone();
                        //填充表格
                        for (int i = 0; i < DS0.Tables[0].Rows.Count; i++)
                        {
                            DataRow dr = DS.Tables[0].NewRow();
                            #region 列值对应
                            // The summary result is read by position: 0 category, 1 product, 2
                            // unit, 3 business category, 4 quantity, 5 amount, plus 商品类别编号 by
                            // name. Date, document number and unit price stay DBNull on summary
                            // rows.
                            dr["商品类别"] = DS0.Tables[0].Rows[i][0];
                            dr["商品名称"] = DS0.Tables[0].Rows[i][1];
                            dr["业务分类"] = DS0.Tables[0].Rows[i][3];
                            // Date, document number and unit price are DBNull for each summary
                            // row.
                            dr["业务发生日期"] = System.DBNull.Value;
                            dr["票据编号"] = System.DBNull.Value;
                            dr["计量单位"] = DS0.Tables[0].Rows[i][2];
                            dr["数量"] = DS0.Tables[0].Rows[i][4];
                            dr["金额"] = DS0.Tables[0].Rows[i][5];
                            dr["单价"] = System.DBNull.Value;
                            // 商品类别编号 is read by name while the other fields are read by position,
                            // so the load must keep both its column order and this column name.
                            dr["商品类别编号"] = DS0.Tables[0].Rows[i]["商品类别编号"];
                            #endregion
                            // The filled row joins DS, which is copied into the field below.
                            DS.Tables[0].Rows.Add(dr);
                        }
                        // The filled copy replaces the designer dataset, and the binding source is
                        // repointed. The report's data source reads through 库存数量表BindingSource, so
                        // it sees the new rows. The cast holds because DS was cloned from a
                        // DataSetStorageChange.
                        this.dataSetStorageChange = (DataSetStorageChange)DS.Copy();
                        this.库存数量表BindingSource.DataSource = this.dataSetStorageChange;
                        // Renders the summary with the new rows and the parameters set above.
                        this.reportViewer.RefreshReport();
                        // Hidden after the report is refreshed.
                        classWaitMessage.Hide();
                    }
                    else
                    {
                        classWaitMessage.Hide();
                        this.reportViewer.LocalReport.DataSources.Clear();
                        MessageBox.Show(this, "没有符合条件的数据。", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                }
                else
                {
                    classWaitMessage.Hide();
                    this.reportViewer.LocalReport.DataSources.Clear();
                    // The load's message is shown under its own title.
                    MessageBox.Show(this, message, "装载库存数量信息失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            // After a load, whether it succeeded or not, the summary uses the 750 px viewer. A
            // rejected date range returns before this point.
            reportViewer.Width = 750;
            reportViewer.Left = (this.Width - reportViewer.Width) / 2;
            reportViewer.Top = 60;
            reportViewer.Height = this.Height - 98;
            // Runs last, so the button and filter rows follow the viewer.
            setposition();
        }

        /// <summary>
        /// Runs its body once, on first activation, so the partner and warehouse lists load after
        /// the window is on screen.
        /// </summary>
        private void FormStockPrint_Activated(object sender, EventArgs e)
        {
            if (FirstActived)
            {
                string errorInfo = "";
                // Cleared before any load, so an Activated raised while the wait message or a
                // message box is up does not run the loads again.
                FirstActived = false;
                ClassLibraryCommon.ClassWaitMessage classWaitMessage = new ClassLibraryCommon.ClassWaitMessage("正在装载数据，请稍候......");
                // Paints the form before the wait message appears and the loads hold the UI
                // thread.
                this.Refresh();
                // The wait message covers both list loads below. The partner list is loaded with 是
                // as its first filter argument, while the loan and sale helpers reload it with 是
                // as the second.
                classWaitMessage.Show();
                //装载基本信息以供标注过往
                if (!FormMain.Bargainer.Load("是", "%", "%", "%", ref errorInfo))
                {
                    classWaitMessage.Hide();
                    // A failed partner load is reported, and the warehouse list still loads after
                    // it.
                    MessageBox.Show(this, errorInfo, "装载供货商基本信息失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                // Fills CB1 before item 0 is replaced below.
                LoadWarehouseList();
                // Item 0, if any (none when the list failed to load), is replaced with 全部仓库 and
                // selected. The loads receive that text when no single warehouse is chosen.
                if (CB1.Items.Count > 0)
                    CB1.Items.RemoveAt(0);
                // Insert runs whether or not an item was removed, so CB1 always has 全部仓库 at index
                // 0.
                CB1.Items.Insert(0, "全部仓库");
                // Selecting index 0 makes CB1.Text 全部仓库 until the user picks a warehouse.
                CB1.SelectedIndex = 0;
                // Hidden after both lists are loaded or have failed.
                classWaitMessage.Hide();
            }
        }
        /// <summary>
        /// Fills CB1 from the shared FormMain.Warehouse list. On failure, CB1 keeps whatever it
        /// held and the error is shown.
        /// </summary>
        private void LoadWarehouseList()
        {
            string message;
            message = "";
            // Loads the shared warehouse list into FormMain.Warehouse before CB1 is filled from
            // it.
            if (FormMain.Warehouse.Load(ref message))
            {
                // CB1 is passed by ref to the shared helper, which fills it from the list just
                // loaded.
                FormMain.Warehouse.FillComboBox(ref this.CB1);
            }
            else
            {
                // The fixed text is appended after the load's own message.
                message += "错误代码：0701311637。装载店铺/仓库信息列表失败。\n";
                MessageBox.Show(this, message, "装载店铺/仓库信息列表失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        private void button1_MouseHover(object sender, EventArgs e)
        {
            labelKeyTip.Left = MouseX + 20;
            labelKeyTip.Top = MouseY + 20;
            // Matches the &R in 查看&R.
            labelKeyTip.Text = "Alt+R";
            labelKeyTip.Show();
        }

        private void button1_MouseLeave(object sender, EventArgs e)
        {
            // Hides the shared tip label.
            labelKeyTip.Hide();
        }

        private void button1_MouseMove(object sender, MouseEventArgs e)
        {
            // Same conversion as btnprint_MouseMove.
            MouseX = e.X + button1.Left;
            // Y stays relative to the button, as for the other hover buttons.
            MouseY = e.Y;
        }

        /// <summary>
        /// Wired to the viewer's Load event in InitializeComponent; its body is empty.
        /// </summary>
        private void reportViewer_Load(object sender, EventArgs e)
        {

        }
    }
}
