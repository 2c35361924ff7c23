/*
 * Dialog for entering a new stock transfer bill or editing an existing one; the constructor
 * chooses the mode by whether the bill number it receives is empty. On first activation it loads
 * the warehouse and staff lists. In edit mode it then fills the header and the detail grid from
 * FormMain.Redeploy at OperatingRedeployRow and copies them into the Backup fields; in new mode it
 * generates a bill number instead. Header edits set DataModified and clear RedeployBaseInfoSaved,
 * and an unsaved header is validated and saved (insert or update) before the detail dialog opens
 * or a new bill starts. The grid shows a private copy of the detail list, refreshed through AddDS,
 * UpdateDS and DeleteDS. Closing without saving deletes an abandoned new bill's auto-saved header,
 * or deletes an edited bill and rebuilds it from the snapshot.
 */
using System;
using System.Data;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using ClassLibraryCommon;
using ClassLibraryUserInfo;
using ClassLibraryOperation.Redeploy;

#pragma warning disable 0162
#pragma warning disable 0219
#pragma warning disable 0429

namespace WindowsApplicationMain.Redeploy
{
    /// <summary>
    /// FormInputRedeploy 的摘要说明。
    /// </summary>
    public class FormInputRedeploy : System.Windows.Forms.Form
    {
        /// <summary>
        /// Raised by every header control's change handler and cleared after a successful header
        /// save or once loading ends. FormClosing reads it, together with DetailModified in edit
        /// mode or the grid row count in new mode, to decide whether to prompt.
        /// </summary>
        public bool DataModified;//设置数据被修改标志的全局变量
        /// <summary>
        /// An empty value means new-bill mode. InsertRedeployBaseInfo fills it after the first
        /// save, and from then on CheckData no longer tests the number for duplicates, since the
        /// saved number would otherwise match itself.
        /// </summary>
        public string OperatingRedeployID;//当该调拨单被修改时，自动保存所操作调拨单的调拨单编号
        /// <summary>
        /// Activated fires again whenever the dialog regains focus, for example after a modal
        /// detail dialog closes, so this flag limits the loading block to the first activation.
        /// </summary>
        private bool FirstActive = true;//标识窗体是否第一次被激活
        /// <summary>
        /// True means the database header matches the controls. It starts true for edit mode; new
        /// mode sets it false, and any header change clears it. Detail actions and Save-and-new
        /// save the header first whenever it is false.
        /// </summary>
        private bool RedeployBaseInfoSaved = true;//标识新增的调拨单基本信息是否已经被自动保存到数据库中
        /// <summary>
        /// Set only by buttonSaveClose_Click just before Close, so FormClosing skips both the
        /// discard prompt and the cleanup.
        /// </summary>
        private bool AllDataSaved;//标识是否已经保存了所有数据（包括调拨单的基本信息和明细信息）
        private FormRedeploy ParentWindow;//该窗体的父窗体
        /// <summary>
        /// Re-entry guard around ClassInterface.ResizeDataGridView, so a width change made while
        /// resizing does not start another resize.
        /// </summary>
        private bool Layoutting;//该窗体是否正在被自动调整
        /// <summary>
        /// Form-relative pointer position written by the buttons' MouseMove handlers and read by
        /// their MouseHover handlers to place labelKeyTip.
        /// </summary>
        private int MouseX;//鼠标的横坐标
        private int MouseY;//鼠标的纵坐标
        /// <summary>
        /// Row index into FormMain.Redeploy.RedeployListDS and RedeployDetail for the bill in hand.
        /// A value of -1 means no saved bill yet, and generateFrmDBD then builds the report without
        /// detail rows.
        /// </summary>
        public int OperatingRedeployRow = -1;//当该调拨单被修改时，自动保存所操作调拨单的序号
        /// <summary>
        /// Holds 修改 or 新增, set in Activated and compared in FormClosing to pick the discard path.
        /// </summary>
        private string RunningMode = "";//设置修改该调拨单的方式（修改/新增）
        /// <summary>
        /// Detail table bound to dataGridView. Each reload replaces it with a fresh Copy(), so grid
        /// rows never share a table with the detail object.
        /// </summary>
        private System.Data.DataSet DS = new System.Data.DataSet();//专门存储调拨单详细列表的数据集
                
        //开始设置用于确保退出窗口时确实放弃了调拨新增/修改的变量
        private DateTime BackupRedeployDate;//备份的调拨日期
        /// <summary>
        /// These Backup fields are filled by BackupRedeploy in edit mode. RestoreStore reads them
        /// to rebuild the bill when edits are discarded.
        /// </summary>
        private string BackupRedeployID = "";//备份的调拨编号
        private string BackupFromWarehouse = "";//备份的转出店铺/仓库编号
        private string BackupToWarehouse = "";//备份的转入店铺/仓库编号
        private string BackupStaff = "";//备份的销售员
        private decimal BackupMoney = 0;//备份的调拨总值
        /// <summary>
        /// Only RowCount and a copied RedeployDetailListDS are set on this object; DetailModified
        /// compares the live list against it.
        /// </summary>
        private ClassRedeployDetail BackupRedeployDetailItem = new ClassRedeployDetail();//备份的调拨详细清单
        //结束设置用于确保退出窗口时确实放弃了调拨新增/修改的变量

        private string CurrentKeyValue = "";//用于保存数据表的关键字值（序号）
        /// <summary>
        /// Number of the header last saved by SaveRedeployBaseInfo. FormClosing deletes this bill
        /// when a new entry is abandoned, and Save-and-new clears it so the finished bill is kept.
        /// </summary>
        private string SavedRedeployID = "";//用于保存在自动生成调拨编号后已经获得存盘许可的有效调拨编号      
        /// <summary>
        /// Report form built by generateFrmDBD. buttonPrint_Click prints from its LocalReport
        /// without showing it; buttonPrintPreview_Click shows it modally.
        /// </summary>
        private Report.TALREFENReport.WinForm.FrmDBDPrint frmDBD;//声明打印报表的窗体实例


        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Button buttonCheckRedeployIDDup;
        private System.Windows.Forms.Label label4;
        public System.Windows.Forms.ComboBox comboBoxFromWarehouse;
        private System.Windows.Forms.DateTimePicker dateTimePickerRedeployDate;
        private System.Windows.Forms.Label label1;
        public System.Windows.Forms.TextBox textBoxMoney;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.ComboBox comboBoxStaff;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox textBoxRedeployID;
        private System.Windows.Forms.Button buttonNewRedeployID;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Button buttonDeleteDetail;
        private System.Windows.Forms.Button buttonModifyDetail;
        private System.Windows.Forms.Button buttonNewDetail;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Button buttonSaveClose;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.ComboBox comboBoxToWarehouse;
        private System.Windows.Forms.Button buttonSaveNew;
        private System.Windows.Forms.DataGridView dataGridView;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem 新增进货商品ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 修改进货商品ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 删除进货商品ToolStripMenuItem;
        private System.Windows.Forms.Button buttonManagementStaff;
        private System.Windows.Forms.Button buttonManagementWarehouse1;
        private System.Windows.Forms.Button buttonManagementWarehouse2;
        private System.Windows.Forms.Button buttonPrintPreview;
        private System.Windows.Forms.Button buttonPrint;
        private System.Windows.Forms.Label labelKeyTip;
        /// <summary>
        /// Column 0 holds the in-bill sequence number. SelectRow, SetListFoucs, the modify and
        /// delete handlers and the mouse handler all read it as dataGridView[0,row].
        /// </summary>
        private System.Windows.Forms.DataGridViewTextBoxColumn 单内序号;
        private System.Windows.Forms.DataGridViewTextBoxColumn 商品名称;
        private System.Windows.Forms.DataGridViewTextBoxColumn 计量单位;
        private System.Windows.Forms.DataGridViewTextBoxColumn 调拨单价;
        private System.Windows.Forms.DataGridViewTextBoxColumn 调拨数量;
        /// <summary>
        /// Headed 金额 but bound to the 调拨金额 field of the detail table.
        /// </summary>
        private System.Windows.Forms.DataGridViewTextBoxColumn 金额;

        /// <summary>
        /// 所有调拨单时调用的构造函数
        /// </summary>
        /// <param name="SW">父窗体对象</param>
        /// <param name="RedeployID">调拨编号</param>
        public FormInputRedeploy(FormRedeploy SW,string RedeployID)
        {
            //
            // Windows 窗体设计器支持所必需的
            //
            InitializeComponent();

            // An empty RedeployID selects new-bill mode. Any other value must match a row of
            // FormMain.Redeploy.RedeployListDS; Load looks that row up.
            ParentWindow=SW;
            OperatingRedeployID=RedeployID;
        }

        private void FormInputRedeploy_Load(object sender, System.EventArgs e)
        {
            ClassInterface.SetImeToHangul(this.Controls);//设置窗口中所有文本框控件的输入法为中文输入法
            // KeyPreview lets FormInputRedeploy_KeyDown see Enter before the focused control does,
            // so Enter can be turned into Tab.
            this.KeyPreview=true;//必须将系统的KeyPreview属性设置成TRUE，否则会报错

            if (this.OperatingRedeployID!="")//说明是修改一个已经存在的调拨单而调用该窗口，需要准备该调拨单的数据
            {
                // Looked up before Activated runs, because ShowRedeployBaseInfo, RefreshDetail and
                // BackupRedeploy all index by this row. GetRowNumber returns -1 and shows a
                // message if the number is not found.
                this.OperatingRedeployRow=GetRowNumber(this.OperatingRedeployID);//得到该调拨单所对应的数据集的行数
            }

            // The flag stops dataGridView_ColumnWidthChanged from starting a second resize while
            // this one runs.
            this.Layoutting=true;
            ClassInterface.ResizeDataGridView(ref this.dataGridView);//设置表格的大小和表头高度与内容的表头高度一致
            this.Layoutting=false;
        }

        private void FormInputRedeploy_Activated(object sender, System.EventArgs e)
        {            
            if (this.FirstActive)
            {
                this.FirstActive=false;//由第一次激活设置为不再是第一次激活

                #region 在激活后再装载存储信息的原因
                //以前曾经尝试在Load事件中装载存储信息，但发现会产生在查询条件窗口下面会有显示当前窗口框，
                //根本原因是啥也不知道，就是在Load事件中装载存储信息会带来这个问题，所以就将需要在Load事
                //件中装载的存储信息放到了激活事件中，没想到一装载该窗口问题就没了。恶心。
                #endregion

                if (!FormMain.currentSelectStaffPermission)
                {
                    // Without the select-staff permission, both the staff picker button and the
                    // staff box are disabled. EnableButtons never touches either control, so they
                    // stay disabled.
                    this.buttonManagementStaff.Enabled=false;
                    this.comboBoxStaff.Enabled=false;
                }



                this.Refresh();//刷新窗体，以免看到那个奇怪的外框
                // The wait message stays up while the warehouse and staff lists load, and it is
                // hidden before the mode-specific setup below.
                ClassWaitMessage Wm=new ClassWaitMessage("正在装载数据，请稍候......");
                Wm.Show();
                
                #region 设置调拨日期是否可修改
                //如果没有日期修改权限，那么不能修改
                if (!FormMain.currentStaffModifyDatePermission)
                {
                    this.dateTimePickerRedeployDate.Enabled=false;
                }
                #endregion
                
                #region 防止用户在装载期间单击界面上的按钮导致出错
                // The ten action buttons are off while the lists load and are turned back on after
                // the wait message hides. Mode-specific disabling has to come after that, or
                // EnableButtons(true) would undo it.
                this.EnableButtons(false);
                
                //装入店铺/仓库列表和员工列表
                this.LoadWarehouseList();
                this.LoadStaffList();

                Wm.Hide();
                this.EnableButtons(true);
                #endregion
                
                //核查调拨对话窗口操作的模式（新增/修改）
                if (this.OperatingRedeployID!="")//说明是修改一个已经存在的调拨单而调用该窗口
                {
                    // Edit mode locks the bill number, its two helper buttons and Save-and-new.
                    // These settings follow EnableButtons(true) so they are not reset.
                    this.RunningMode="修改";
                    this.Text="修改调拨单";                    
                    this.textBoxRedeployID.Enabled=false;//不能修改调拨单编号
                    this.buttonCheckRedeployIDDup.Enabled=false;//此时该功能对修改不需要处理
                    this.buttonNewRedeployID.Enabled=false;//此时该功能对修改不需要处理
                    this.buttonSaveNew.Enabled=false;//此时该功能对修改不需要处理                    
                    //显示调拨单基本信息
                    this.ShowRedeployBaseInfo();
                    //显示调拨单详细信息
                    this.RefreshDetail();
                    // The snapshot is taken after the controls are filled and the detail list is
                    // loaded, so it reflects the database before any user edit.
                    this.BackupRedeploy();//备份调拨数据
                    this.RedeployBaseInfoSaved=true;
                    // Filling the controls fired their change handlers and set DataModified.
                    // Resetting it here lets an untouched edit close without a prompt.
                    this.DataModified=false;
                    this.comboBoxFromWarehouse.Focus();
                }
                else//说明是新增调拨单而调用该窗口
                {
                    this.RunningMode="新增";

                    ClassUserInfo CUI=new ClassUserInfo(FormMain.SystemParameter.UserInfoString);
                    // The default staff is the logged-in user's staff name, read from the stored
                    // user info string. Setting the text also fires comboBoxStaff_TextChanged.
                    this.comboBoxStaff.Text=CUI.StaffName;//将在线使用该软件的用户设置为默认经手人

                    //自动生成一个调拨单编号
                    this.buttonNewRedeployID_Click(sender,e);
                    // Generating the number already clears this flag through
                    // textBoxRedeployID_TextChanged. It is set explicitly because nothing has been
                    // saved yet.
                    this.RedeployBaseInfoSaved=false;
                    // With exactly one warehouse row, both boxes select index 1; otherwise both
                    // start at index 0. Each selection fires SelectedIndexChanged, which is why
                    // DataModified is reset afterwards.
                    if (FormMain.Warehouse.RowCount==1)
                    {
                        this.comboBoxFromWarehouse.SelectedIndex=1;
                        comboBoxToWarehouse.SelectedIndex=1;
                    }
                    else
                    {
                        this.comboBoxFromWarehouse.SelectedIndex=0;
                        comboBoxToWarehouse.SelectedIndex=0;
                    }
                    this.dateTimePickerRedeployDate.Focus();
                    // Clears the flag raised by the programmatic changes above, so closing an
                    // untouched new bill needs no confirmation.
                    this.DataModified=false;
                }//结束核查调拨对话窗口操作的模式（新增/修改）的判断
            }//结束关于是否第一次激活该窗体的判断
        }

        /// <summary>
        /// 自动生成一个新的调拨单编号
        /// </summary>
        private void buttonNewRedeployID_Click(object sender, System.EventArgs e)
        {
            string ErrorMessage="";

            //自动生成调拨单编号
            ClassWaitMessage Wm=new ClassWaitMessage("正在生成数据，请稍候......");//生成数据的过程必须显示一个让使用者等待的消息
            Wm.Show();
            // GetNewRedeployID returns the number, or an empty string with ErrorMessage filled.
            // The wait message is hidden before any message box appears.
            string NewRedeployID=FormMain.Redeploy.GetNewRedeployID(ref ErrorMessage);
            Wm.Hide();
            // Setting the text fires textBoxRedeployID_TextChanged, which marks the header as
            // modified and unsaved.
            this.textBoxRedeployID.Text=NewRedeployID;
            // An empty result means generation failed. The error is shown and focus returns to the
            // number box so the user can type a number.
            if (this.textBoxRedeployID.Text=="")
            {
                MessageBox.Show(this,ErrorMessage,"自动生成调拨单编号失败",MessageBoxButtons.OK,MessageBoxIcon.Information);
                this.textBoxRedeployID.Focus();
            }
        }

        private void FormInputRedeploy_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            // Once Save-and-close has set AllDataSaved, nothing here runs and the form simply
            // closes.
            if (!this.AllDataSaved)//如果数据还没有被保存则线选择是否保存
            {
                string ErrorMessage="";
                // Read before anything is deleted, because the edit branch passes it to
                // RestoreStore and SelectRow.
                string CurrentRedeployID=this.textBoxRedeployID.Text.Trim();//获把该调拨单编号保存在FormClose中使用
                if (this.RunningMode=="新增")//说明是新增调拨单而调用该窗口
                {
                    // A new bill with no touched controls, no detail rows and no saved header
                    // closes without asking. Example: open the dialog and cancel at once.
                    // DataModified was reset in Activated, RowCount is 0 and RedeployBaseInfoSaved
                    // is false.
                    if (!this.DataModified && this.dataGridView.RowCount==0 && !this.RedeployBaseInfoSaved)
                    {
                        return;
                    }
                    
                    // Yes discards the entry and lets the close go on; No cancels the close.
                    if (MessageBox.Show(this,"是否真的放弃您刚才录入的所有数据？","确认",MessageBoxButtons.YesNo,MessageBoxIcon.Question)==DialogResult.Yes)
                    {
                        //清除由调拨单基本信息保存功能产生的记录。而调拨单详细信息确实不存在，不需处理。试想由于调拨单详细信息不能单独保存，缺少了调拨单基本信息谈何保存调拨单详细信息？而上面的代码确实证实了保存的调拨单详细记录达到了一定数量时才保存调拨单基本信息）
                        bool Result1=this.RedeployBaseInfoExist(this.SavedRedeployID,ref ErrorMessage);
                        // A lookup error blocks the cleanup but not the close. The message tells
                        // the user to delete the bill by hand, and the method returns with Cancel
                        // unset.
                        if (ErrorMessage=="")
                        {
                            // When no header was saved (Result1 false), control falls through and
                            // the form closes with nothing to delete.
                            if (Result1)
                            {
                                // The delete goes through ParentWindow so the parent list stays in
                                // step. Whether it succeeds or fails, the form still closes.
                                if (!this.ParentWindow.DeleteRedeploy(this.SavedRedeployID,ref ErrorMessage))//清除由保存的调拨单基本信息（不并非当前正输入的调拨单的基本信息，而是自动生成后并获准保存在服务器上的调拨单的基本信息）产生的数据
                                {
                                    ErrorMessage=ErrorMessage+"\n\n自动清除作废调拨单失败，建议您使用删除调拨单功能将该作废调拨单手动删除。";
                                    MessageBox.Show(this,ErrorMessage,"自动清理作废调拨单失败",MessageBoxButtons.OK,MessageBoxIcon.Information);
                                    return;
                                }
                                else
                                {
                                    return;
                                }
                            }
                        }
                        else
                        {
                            ErrorMessage=ErrorMessage+"\n\n自动清除作废调拨单失败，建议您使用删除调拨单功能将该作废调拨单手动删除。";
                            MessageBox.Show(this,ErrorMessage,"自动清理作废调拨单失败",MessageBoxButtons.OK,MessageBoxIcon.Information);
                            return;
                        }
                    }//确定放弃已经录入的所有数据
                    else
                    {
                        e.Cancel=true;
                    }
                }//结束核查调拨对话窗口操作的模式（新增/修改）的判断
                else//说明是修改一个已经存在的调拨单而调用该窗口
                {
                    // In edit mode a prompt appears only if a header control changed or the detail
                    // list differs from the snapshot.
                    if (!this.DataModified && !DetailModified())
                    {
                        return;
                    }

                    if (MessageBox.Show(this,"是否真的放弃您刚才修改的所有数据？","确认",MessageBoxButtons.YesNo,MessageBoxIcon.Question)==DialogResult.Yes)
                    {
                        // RestoreStore rebuilds the bill from the Backup fields. On success the
                        // parent list reselects the bill; on failure the error is shown and the
                        // close is cancelled so the user can retry.
                        if (this.RestoreStore(CurrentRedeployID,ref ErrorMessage))
                        {
                            this.ParentWindow.SelectRow(CurrentRedeployID);//让所操作的调拨单所在的行自动选定
                        }
                        else
                        {
                            MessageBox.Show(this,ErrorMessage,"恢复数据失败",MessageBoxButtons.OK,MessageBoxIcon.Information);
                            e.Cancel=true;
                        }
                    }//确定放弃所修改过的数据
                    else
                    {
                        e.Cancel=true;
                    }
                }//结束核查调拨对话窗口操作的模式（新增/修改）的判断
            }//结束关于是否保存数据的判断
        }

        /// <summary>
        /// 让使用者通过单击“Enter”键来切换光标
        /// ，这样同时也达到了在输入调拨单窗体中允许使用者直接单击“Enter”来输入数据的目的
        /// </summary>
        private void FormInputRedeploy_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // Enter becomes Tab so data entry moves from field to field; KeyPreview routes the key
            // here first.
            if (e.KeyCode==Keys.Return)
            {
                System.Windows.Forms.SendKeys.Send("{TAB}");
            }
        }


        /// <summary>
        /// 设置调拨单编号被修改的全局变量以在退出窗体时做出判断
        /// </summary>
        private void textBoxRedeployID_TextChanged(object sender, System.EventArgs e)
        {
            // Each header change handler sets the same two flags. DataModified drives the close
            // prompt, and clearing RedeployBaseInfoSaved forces a header save before the next
            // detail action or Save-and-new.
            this.DataModified=true;
            this.RedeployBaseInfoSaved=false;
        }

        /// <summary>
        /// 设置调拨日期被修改的全局变量以在退出窗体时做出判断
        /// </summary>
        private void dateTimePickerRedeployDate_ValueChanged(object sender, System.EventArgs e)
        {
            this.DataModified=true;
            this.RedeployBaseInfoSaved=false;        
        }
        /// <summary>
        /// 设置调拨出仓库被修改的全局变量以在退出窗体时做出判断
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void comboBoxFromWarehouse_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.DataModified=true;
            this.RedeployBaseInfoSaved=false;
        }

        /// <summary>
        /// 设置调拨入仓库被修改的全局变量以在退出窗体时做出判断
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void comboBoxToWarehouse_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.DataModified=true;
            this.RedeployBaseInfoSaved=false;
        }
        /// <summary>
        /// 设置总价替换被修改的全局变量以在退出窗体时做出判断
        /// </summary>
        private void textBoxMoney_TextChanged(object sender, System.EventArgs e)
        {
            // textBoxMoney is disabled in the designer, so this fires when code writes the total,
            // for example after a detail delete. That marks the header unsaved so the new total is
            // stored on the next save.
            this.DataModified=true;
            this.RedeployBaseInfoSaved=false;
        }


        /// <summary>
        /// 设置使用者在经手人下拉框中选择不同的值时，调拨记录被修改的全局变量以在退出窗体时做出判断
        /// </summary>
        private void comboBoxStaff_SelectedIndexChanged(object sender, EventArgs e)
        {
            DataModified=true;
            this.RedeployBaseInfoSaved=false;
            // Validates the staff name and updates the staff list at once. The same check runs
            // again when the box loses focus.
            this.CheckStaff();
        }

        /// <summary>
        /// 退出窗体且放弃更改
        /// </summary>
        private void buttonCancel_Click(object sender, System.EventArgs e)
        {
            // Cancelling goes through FormInputRedeploy_FormClosing, which asks about unsaved work
            // and undoes it.
            this.Close();
        }

        /// <summary>
        /// 保存并新增一个调拨单。（一个调拨单通常至少包含的调拨商品的详细信息数目）
        /// </summary>
        private void buttonSaveNew_Click(object sender, System.EventArgs e)
        {
            bool HasError=false;

            // If the header is already saved, no check or save is repeated and the form moves
            // straight to a fresh bill.
            if (!this.RedeployBaseInfoSaved)
            {
                string ErrorMessage=this.CheckData(true,true,true);

                if (ErrorMessage=="")
                {
                    ClassWaitMessage Wm=new ClassWaitMessage("正在保存数据，请稍候......");//保存数据的过程必须显示一个让使用者等待的消息
                    Wm.Show();
                    
                    if (!this.SaveRedeployBaseInfo(ref ErrorMessage))
                    {
                        Wm.Hide();
                        HasError=true;
                        ErrorMessage=ErrorMessage+"错误代码：0508200301。保存调拨单基本信息失败！\n";
                        MessageBox.Show(this,ErrorMessage,"保存调拨单信息失败",MessageBoxButtons.OK,MessageBoxIcon.Information);
                    }
                    Wm.Hide();
                }
                else
                {
                    HasError=true;
                    MessageBox.Show(this,ErrorMessage,"提示",MessageBoxButtons.OK,MessageBoxIcon.Information);                
                }
            }
            
            // The form is reset for the next bill only after a successful save, or when nothing
            // needed saving.
            if (!HasError)
            {
                // ClearInfo empties the number, the total and the bound detail rows, and then a
                // new number is generated. The flags are reset after both steps, because their
                // text changes set the flags again.
                ClearInfo();
                buttonNewRedeployID_Click(sender,e);//自动生成一个调拨单编号
                this.DataModified=false;
                this.RedeployBaseInfoSaved=false;
                // Clearing SavedRedeployID keeps FormClosing from deleting the bill just finished.
                // Clearing OperatingRedeployID and OperatingRedeployRow returns CheckData and
                // generateFrmDBD to their new-bill behaviour.
                this.SavedRedeployID="";
                this.OperatingRedeployID="";
                this.OperatingRedeployRow=-1;
            }
        }
        
        /// <summary>
        /// 检查录入的数据的合法性。
        /// </summary>
        /// <returns>如果数据合法则返回一个空字符串，否则返回数据检查失败的原因</returns>
        private string CheckData(bool CheckBuyer,bool CheckWarehouse,bool CheckAccount)
        {
            #region 设置中间变量
            // Messages are appended under a header line, and if nothing is appended the header
            // alone becomes an empty string at the end. Example: an empty number, both warehouses
            // on 请选择 and a valid staff name give the header plus three lines. The same-warehouse
            // test is skipped because the from box still reads 请选择.
            string TempResult="请检查以下项目：\n";
            string TempResult2="";
            #endregion
            
            #region 检查基本信息
            #region 调拨单编号
            // The number is checked only in new mode. After the first save OperatingRedeployID is
            // set, and the saved number would otherwise count as a duplicate of itself.
            if (this.OperatingRedeployID=="")//说明是新增调拨单而调用该窗口
            {
                string ID=this.textBoxRedeployID.Text.Trim();
                if (ID!="")
                {
                    // Numbers longer than 50 characters get the message from CheckStringLength;
                    // only a number of valid length is checked against the database.
                    if (ClassData.CheckStringLength(ID,50,"调拨单编号",ref TempResult2))
                    {
                        bool Result=this.RedeployIDDuplicate(ID);
                        if (Result)
                        {
                            TempResult=TempResult+"调拨单编号 “"+this.textBoxRedeployID.Text+"” 已经存在。\n";
                        }
                    }
                    else
                    {
                        TempResult=TempResult+TempResult2;
                    }
                }
                else
                {
                    TempResult=TempResult+"“调拨单编号”不能为空。\n";
                }
            }
            #endregion

            #region 检查调出仓库
            if (this.comboBoxFromWarehouse.Text==""||this.comboBoxFromWarehouse.Text=="- 请选择 -")
            {
                TempResult=TempResult+"“调出店铺/仓库”不能为空。\n";
            }
            #endregion

            #region 检查调入仓库
            if (this.comboBoxToWarehouse.Text==""||this.comboBoxToWarehouse.Text=="- 请选择 -")
            {
                TempResult=TempResult+"“调入店铺/仓库”不能为空。\n";
            }
            #endregion

            #region 检查调出调入仓库是否是一个仓库
            // Equal names are rejected unless the from box shows the placeholder, which was
            // already reported above.
            if ((this.comboBoxFromWarehouse.Text!="- 请选择 -")&&(this.comboBoxFromWarehouse.Text==this.comboBoxToWarehouse.Text))
            {
                TempResult=TempResult+"不能在同一个店铺/仓库内做商品调拨。\n";
            }
            #endregion
                        
            #region 检查经手人
            TempResult2="";
            // Only the 20-character limit is checked here. Placeholder or empty staff names are
            // replaced with 未知经手人 when the header is saved.
            ClassData.CheckStringLength(this.comboBoxStaff.Text.Trim(),20,"经手人",ref TempResult2);
            if (TempResult2!="")
            {
                TempResult=TempResult+TempResult2;
            }
            #endregion
                        
            if (TempResult=="请检查以下项目：\n") TempResult="";
            #endregion

            return TempResult;
        }

        /// <summary>
        /// 清除输入信息
        /// </summary>
        private void ClearInfo()
        {
            // Clearing the text boxes fires their change handlers. DS.Clear empties the bound
            // table's rows, so the grid empties as well.
            this.textBoxRedeployID.Text="";
            this.textBoxMoney.Text="";
            this.DS.Clear();
        }

        /// <summary>
        /// 检查调拨编号是否重复。
        /// </summary>
        /// <param name="RedeployID">被检查的调拨编号</param>
        /// <returns>如果检查结果为调拨编号已经存在，则返回“真”，否则返回“假”</returns>
        private bool RedeployIDDuplicate(string RedeployID)
        {
            string ErrorMessage="";
            // A lookup error is shown and then treated as not a duplicate, so in that case
            // CheckData reports nothing about the number.
            bool Result=FormMain.Redeploy.RedeployIDExist(RedeployID,ref ErrorMessage);
            if (ErrorMessage!="")
            {
                Result=false;
                ErrorMessage=ErrorMessage+"错误代码：0508200302。检查调拨单编号失败。\n";
                MessageBox.Show(this,ErrorMessage,"检查调拨单编号失败",MessageBoxButtons.OK,MessageBoxIcon.Information);
            }
            return Result;
        }

        /// <summary>
        /// 将经过检查合法的数据保存到数据库中
        /// （使用该函数前，必须保证要保存数据的合法性！）
        /// </summary>
        private bool SaveRedeployBaseInfo(ref string ErrorMessage)
        {
            bool Result=false;

            // Staff list maintenance runs first. If it returns false, the header is not saved and
            // its ErrorMessage is passed back.
            bool Result2=FormMain.Staff.CheckAndMaintenanceList(ref this.comboBoxStaff,ref ErrorMessage);

            string ID=this.textBoxRedeployID.Text;//将该字符串作为一个中间变量是为了在查询数据是否已经存在时使用ErrorMessage

            if (Result2)//经手人自动维护功能没有被取消
            {
                #region 自动记录对应的日期/时间
                //如果没有修改日期权限，则将日期设置为服务器的当前系统日期
                if (! FormMain.currentStaffModifyDatePermission)
                {
                    // Without date permission, the date is replaced with the server time just
                    // before saving. The ValueChanged this raises is undone by the flag reset
                    // after a successful save.
                    this.dateTimePickerRedeployDate.Value=FormMain.GetServerDateTime();
                }
                #endregion
			
                #region 核查该调拨单是否已经存在
                // The database, not RunningMode, decides between insert and update. A new bill is
                // inserted on its first save and updated on later saves, because its number then
                // exists.
                bool Exist=RedeployBaseInfoExist(ID,ref ErrorMessage);
                if (ErrorMessage=="") 
                {
                    if (!Exist)//说明是新增调拨单而调用该窗口
                    {
                        //增加一条新的调拨单记录
                        if (InsertRedeployBaseInfo(ref ErrorMessage))
                        {
                            Result=true;
                        }
                    }
                    else//说明是修改一个已经存在的调拨单而调用该窗口
                    {
                        if (this.UpdateRedeployBaseInfo(ref ErrorMessage))
                        {
                            Result=true;
                        }
                    }
                }
                #endregion
            }

            // On success the saved state points at this number. SavedRedeployID is the bill
            // FormClosing deletes if a new entry is abandoned.
            if (Result)
            {
                this.DataModified=false;
                this.RedeployBaseInfoSaved=true;
                this.SavedRedeployID=ID;
            }
            return Result;
        }

        /// <summary>
        /// 检查某个调拨单记录是否已经存在
        /// </summary>
        /// <param name="RedeployID">用于检查是否已经存在的调拨Redeploy</param>
        /// <returns>存在则返回“真”，否则返回“假”</returns>
        private bool RedeployBaseInfoExist(string RedeployID,ref string ErrorMessage)
        {
            // ErrorMessage is filled when the lookup fails, so callers check it before trusting
            // the returned bool.
            return FormMain.Redeploy.RedeployIDExist(RedeployID,ref ErrorMessage);
        }

        /// <summary>
        /// 在赋货单基本信息表中插入一条新的赋货单记录
        /// </summary>
        /// <returns>成功则返回"真"，否则返回"假"</returns>
        private bool InsertRedeployBaseInfo(ref string ErrorMessage)
        {
            bool Result=false;

            string RedeployID=this.textBoxRedeployID.Text.Trim();
            DateTime RedeployDate=this.dateTimePickerRedeployDate.Value;

            // A placeholder selection is stored as an empty string.
            string FormWarehouse="";
            if (this.comboBoxFromWarehouse.Text.Trim()!="- 请选择 -")
            {
                FormWarehouse=this.comboBoxFromWarehouse.Text.Trim();
            }

            string toWarehouse="";
            if (this.comboBoxToWarehouse.Text.Trim()!="- 请选择 -")
            {
                toWarehouse=this.comboBoxToWarehouse.Text.Trim();                
            }
            
            // An empty total is stored as 0. Any other text must parse as a decimal, or
            // decimal.Parse throws.
            decimal Money=0;
            if (this.textBoxMoney.Text!="")
            {
                Money=decimal.Parse(this.textBoxMoney.Text);
            }

            string Staff=this.comboBoxStaff.Text.Trim();
            // An empty or placeholder staff name is stored as the fixed name 未知经手人, with a leading
            // space.
            if (Staff=="" || Staff=="- 请选择 -" || Staff=="- 请输入或选择 -")
            {
                Staff=" 未知经手人";
            }
            
            // After the database insert, the parent form's list gets the new row and selects it.
            if (FormMain.Redeploy.Add(RedeployID,RedeployDate,FormWarehouse,toWarehouse,Money,Staff,ref ErrorMessage))
            {
                //将新增的商品在调拨单编号输入功能所对应的数据集增加一条记录
                ParentWindow.AddDS(RedeployID);

                //根据调拨单编号让新增的调拨单在父窗体中对应的数据表格控件中自动定位
                ParentWindow.SelectRow(RedeployID);


                #region 为窗体的类变量赋值
                this.OperatingRedeployID=RedeployID;//当该调拨单被修改时，自动保存所操作调拨单的调拨单编号
                // Takes the last index of FormMain.Redeploy as this bill's row; with 8 bills after
                // the insert, the row is 7. Later detail calls index RedeployDetail with this
                // value.
                this.OperatingRedeployRow=FormMain.Redeploy.RowCount-1;//当该调拨单被修改时，自动保存所操作调拨单的序号
                #endregion

                Result=true;
            }
            return Result;
        }

        /// <summary>
        /// 在赋货单基本信息表中修改一条赋货单记录
        /// </summary>
        /// <returns>成功则返回"真"，否则返回"假"</returns>
        private bool UpdateRedeployBaseInfo(ref string ErrorMessage)
        {
            bool Result=false;

            // Fields are normalised the same way as in InsertRedeployBaseInfo, and then the update
            // is keyed by the bill number.
            string RedeployID=this.textBoxRedeployID.Text.Trim();
            DateTime RedeployDate=this.dateTimePickerRedeployDate.Value;

            string FormWarehouse="";
            if (this.comboBoxFromWarehouse.Text.Trim()!="- 请选择 -")
            {
                FormWarehouse=this.comboBoxFromWarehouse.Text.Trim();
            }
            
            string toWarehouse="";
            if (this.comboBoxToWarehouse.Text.Trim()!="- 请选择 -")
            {
                toWarehouse=this.comboBoxToWarehouse.Text.Trim();
            }
            
            decimal Money=0;
            if (this.textBoxMoney.Text.Trim()!="")
            {
                Money=decimal.Parse(this.textBoxMoney.Text.Trim());
            }

            string Staff=this.comboBoxStaff.Text.Trim();
            if (Staff=="" || Staff=="- 请选择 -"|| Staff=="- 请输入或选择 -")
            {
                Staff=" 未知经手人";
            }

            if (FormMain.Redeploy.Update(RedeployID,RedeployDate,FormWarehouse,toWarehouse,Money,Staff,ref ErrorMessage))
            {
                // The parent list receives the old and new numbers, which are the same here, along
                // with the new values.
                ParentWindow.UpdateDS(RedeployID,RedeployID,RedeployDate,FormWarehouse,toWarehouse,Money,Staff);//将编辑的调拨赋单后所产生的记录在欲保存的调拨赋单编号/欲保存的调拨赋单编号/条码/调拨赋单信息编辑功能所对应的数据集中更新第IndexNumber行上的相关信息
                ParentWindow.SelectRow(RedeployID);//根据赋单后单编号使修改了的调拨赋单在父窗体中对应的数据表格控件中自动定位
                Result=true;
            }
            return Result;
        }


        /// <summary>
        /// 将新增/修改的调拨单记录保存到数据库中并关闭该窗口
        /// </summary>
        private void buttonSaveClose_Click(object sender, System.EventArgs e)
        {
            // A validation failure shows the list of problems and leaves the form open.
            string ErrorMessage=this.CheckData(true,true,true);//检查录入的员单信息
            if (ErrorMessage=="")//录入的调拨单信息合法
            {
                ClassWaitMessage Wm=new ClassWaitMessage("正在生成数据，请稍候......");//保存数据的过程必须显示一个让使用者等待的消息
                Wm.Show();

                if (this.SaveRedeployBaseInfo(ref ErrorMessage))//保存调拨单成功
                {
                    Wm.Hide();
                    this.AllDataSaved=true;//由于在保存过调拨单基本信息后，该窗口不再结束，继续录入该调拨单的详细信息，所以需要设置是否已经保存了所有数据的标志
                    this.Close();
                }
                else//保存调拨单失败
                {
                    Wm.Hide();
                    ErrorMessage=ErrorMessage+"错误代码：0602091650。保存调拨单信息失败。\n";
                    MessageBox.Show(this,ErrorMessage,"保存调拨单信息失败",MessageBoxButtons.OK,MessageBoxIcon.Information);                
                }
            }
            else//录入的调拨单信息不合法
            {
                MessageBox.Show(this, ErrorMessage, "提示", MessageBoxButtons.OK,MessageBoxIcon.Information);                
            }
        }

        /// <summary>
        /// 显示调拨单基本信息
        /// </summary>
        private void ShowRedeployBaseInfo()
        {
            #region 显示该调拨单基本信息
            this.textBoxRedeployID.Text=this.OperatingRedeployID;
            this.textBoxRedeployID.Text=this.OperatingRedeployID;//需要输入两次的原因是当第一行之后的不同调拨单之间切换时，文本框得到焦点控件会自动全选，于是第一次的输入会覆盖掉之前的信息
            // Every field reads the list row at OperatingRedeployRow, so that row must be valid; a
            // -1 from GetRowNumber makes the row indexer throw.
            this.dateTimePickerRedeployDate.Value=DateTime.Parse(FormMain.Redeploy.RedeployListDS.Tables[0].Rows[this.OperatingRedeployRow]["调拨日期"].ToString());
            string FromWarehouse=FormMain.Redeploy.RedeployListDS.Tables[0].Rows[this.OperatingRedeployRow]["调出仓库"].ToString();
            ClassData.SetText(ref this.comboBoxFromWarehouse,FromWarehouse);
            string ToWarehouse=FormMain.Redeploy.RedeployListDS.Tables[0].Rows[this.OperatingRedeployRow]["调入仓库"].ToString();
            ClassData.SetText(ref this.comboBoxToWarehouse,ToWarehouse);
            this.comboBoxStaff.Text=FormMain.Redeploy.RedeployListDS.Tables[0].Rows[this.OperatingRedeployRow]["经手人"].ToString();
            this.textBoxMoney.Text=FormMain.Redeploy.RedeployListDS.Tables[0].Rows[this.OperatingRedeployRow]["调拨总金额"].ToString();
            this.textBoxMoney.Text=ClassData.MoneyFormat(this.textBoxMoney.Text);//格式化输出金额
            #endregion
        }

        /// <summary>
        /// 显示调拨单基本信息+显示调拨单详细信息
        /// </summary>
        private bool RefreshDetail()
        {
            bool Result=true;
            string ErrorMessage="";

            // Detail lists are indexed in parallel with the bill list, using the same
            // OperatingRedeployRow.
            ClassRedeployDetail Detail=(ClassRedeployDetail)(FormMain.Redeploy.RedeployDetail[this.OperatingRedeployRow]);            
            if (Detail.Load(ref ErrorMessage))
            {
                #region 显示该调拨单详细信息
                this.DS.Clear();
                // Binding a copy keeps grid sorting and refreshes away from the detail object's
                // own table. DetailModified reads the detail object, not this copy.
                this.DS=Detail.RedeployDetailListDS.Copy();
                this.dataGridView.AutoGenerateColumns=false;//不自动生成列，使用设计器中定义的列
                this.dataGridView.DataSource=this.DS;//将数据表格控件的数据源设置为数据集中的数据表，两者之间是通过接口绑定的
                this.dataGridView.DataMember=this.DS.Tables[0].TableName;
                #endregion
            }
            else
            {
                ErrorMessage=ErrorMessage+"错误代码：0508200306。装载调拨单详细列表失败。\n";
                MessageBox.Show(this,ErrorMessage,"装载调拨单详细列表失败",MessageBoxButtons.OK,MessageBoxIcon.Information);
                Result=false;
            }
            return Result;
        }

        /// <summary>
        /// 修改一条调货单详细信息
        /// </summary>
        private void buttonModifyDetail_Click(object sender, System.EventArgs e)
        {
            // CurrentRow is null when the grid is empty; in that case nothing opens and the user
            // is asked to pick a row.
            if (this.dataGridView.CurrentRow!=null)
            {
                bool HasError=false;

                #region 如果基本信息输入了却没有保存则强制保存之
                // Detail rows exist only under a saved header, so an unsaved header is validated
                // and saved first. Any failure sets HasError, and the detail dialog is not opened.
                if (!this.RedeployBaseInfoSaved)
                {
                    string ErrorMessage=this.CheckData(false,false,false);

                    if (ErrorMessage=="")
                    {
                        ClassWaitMessage Wm=new ClassWaitMessage("正在保存数据，请稍候......");//保存数据的过程必须显示一个让使用者等待的消息
                        Wm.Show();
                        
                        if (this.SaveRedeployBaseInfo(ref ErrorMessage))
                        {
                            Wm.Hide();
                            this.RedeployBaseInfoSaved=true;
                        }
                        else
                        {
                            Wm.Hide();
                            HasError=true;
                            ErrorMessage=ErrorMessage+"错误代码：0508200307。在修改调拨商品之前，系统需要自动保存调拨单的基本信息。自动保存调拨单基本信息失败。\n";
                            MessageBox.Show(this,ErrorMessage,"自动保存失败",MessageBoxButtons.OK,MessageBoxIcon.Information);
                        }
                    }
                    else
                    {
                        HasError=true;
                        ErrorMessage=ErrorMessage+"在修改调拨商品之前，系统需要自动保存调拨单的基本信息。自动保存调拨单基本信息失败。\n";
                        MessageBox.Show(this,ErrorMessage,"自动保存失败",MessageBoxButtons.OK,MessageBoxIcon.Information);                
                    }
                }
                #endregion

                #region 打开调拨单商品选择窗口
                if (!HasError)
                {
                    // The sequence number in column 0 of the current row is passed both as a
                    // number and, minus one, as a zero-based position. For example, sequence 3
                    // gives 3 and 2. The dialog also receives the from-warehouse and the date.
                    int IndexNumber=int.Parse(this.dataGridView[0,this.dataGridView.CurrentCellAddress.Y].Value.ToString());                
                    FormInputRedeployDetail InputRedeployDetail=new FormInputRedeployDetail(this,this.OperatingRedeployID,this.OperatingRedeployRow,IndexNumber,IndexNumber-1,this.comboBoxFromWarehouse.Text.Trim(),this.dateTimePickerRedeployDate.Value);
                    // The dialog is modal, so this handler returns only after it closes. Activated
                    // fires again at that point, but FirstActive stops the loading from repeating.
                    InputRedeployDetail.ShowDialog(this);
                }
                #endregion
            }
            else
            {
                MessageBox.Show(this,"请先选择需要修改的商品。","提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// 新增一条调货单详细信息
        /// </summary>
        private void buttonNewDetail_Click(object sender, System.EventArgs e)
        {
            bool HasError=false;

            #region 如果基本信息输入了却没有保存则强制保存之            
            if (!this.RedeployBaseInfoSaved)
            {
                string ErrorMessage=this.CheckData(false,false,false);

                if (ErrorMessage=="")
                {
                    ClassWaitMessage Wm=new ClassWaitMessage("正在保存数据，请稍候......");//保存数据的过程必须显示一个让使用者等待的消息
                    Wm.Show();
                    
                    if (this.SaveRedeployBaseInfo(ref ErrorMessage))//自动保存成功
                    {
                        ClassRedeployDetail Detail=(ClassRedeployDetail)(FormMain.Redeploy.RedeployDetail[this.OperatingRedeployRow]);
                        // After the first save the grid is rebound to the new bill's detail list.
                        // The number controls are then locked because the bill now exists in the
                        // database.
                        if (this.RefreshDetail())
                        {
                            Wm.Hide();
                            this.RedeployBaseInfoSaved=true;
                        
                            #region 不让修改调拨单编号相关信息
                            this.textBoxRedeployID.Enabled=false;//不能修改调拨单编号
                            this.buttonCheckRedeployIDDup.Enabled=false;//加给该功能的修改提供服务没有意义
                            this.buttonNewRedeployID.Enabled=false;//加给该功能的修改提供服务没有意义
                            #endregion
                        }
                        else
                        {
                            Wm.Hide();
                            // RefreshDetail has already shown its own error message.
                            HasError=true;
                        }
                    }
                    else//自动保存失败
                    {
                        Wm.Hide();
                        HasError=true;
                        ErrorMessage=ErrorMessage+"错误代码：0602091620。自动保存调拨单基本信息失败。\n";
                        ErrorMessage=ErrorMessage+"在新增调拨商品之前，系统需要自动保存调拨单的基本信息。自动保存调拨单基本信息失败。\n";
                        MessageBox.Show(this,ErrorMessage,"自动保存失败",MessageBoxButtons.OK,MessageBoxIcon.Information);
                    }
                }
                else//内容不合法
                {
                    HasError=true;
                    ErrorMessage=ErrorMessage+"在新增调拨商品之前，系统需要自动保存调拨单的基本信息。自动保存调拨单基本信息失败。\n";
                    MessageBox.Show(this, ErrorMessage, "自动保存失败", MessageBoxButtons.OK,MessageBoxIcon.Information);                
                }
            }            
            #endregion

            #region 打开调拨单商品选择窗口
            if (!HasError)
            {
                ClassRedeployDetail Detail=(ClassRedeployDetail)(FormMain.Redeploy.RedeployDetail[this.OperatingRedeployRow]);

                // Passes -1 for both sequence arguments, where the modify handler passes the row's
                // sequence number and position.
                FormInputRedeployDetail InputRedeployDetail=new FormInputRedeployDetail(this,this.OperatingRedeployID,this.OperatingRedeployRow,-1,-1,this.comboBoxFromWarehouse.Text.Trim(),this.dateTimePickerRedeployDate.Value);
                InputRedeployDetail.ShowDialog(this);
            }
            #endregion
        }

    
        /// <summary>
        /// 使控件有效/无效
        /// </summary>
        /// <param name="State"></param>
        private void EnableButtons(bool State)
        {
            // Only these ten action buttons change. The staff and warehouse picker buttons and the
            // input controls are left as they are.
            this.buttonCheckRedeployIDDup.Enabled=State;
            this.buttonNewRedeployID.Enabled=State;
            this.buttonNewDetail.Enabled=State;
            this.buttonModifyDetail.Enabled=State;
            this.buttonDeleteDetail.Enabled=State;
            this.buttonSaveNew.Enabled=State;
            this.buttonSaveClose.Enabled=State;
            this.buttonCancel.Enabled=State;
            this.buttonPrint.Enabled=State;
            this.buttonPrintPreview.Enabled=State;
        }
        
        private void LoadStaffList()
        {
            string ErrorMessage="";
            // The list is reloaded from FormMain.Staff before the box is refilled. On failure the
            // box keeps its current items and an error is shown.
            bool Result=FormMain.Staff.Load(ref ErrorMessage);
            if (Result)
            {
                FormMain.Staff.FillComboBox(ref this.comboBoxStaff,1);
            }
            else
            {
                ErrorMessage=ErrorMessage+"错误代码：0508200309。装载员工信息列表失败。\n";
                MessageBox.Show(this,ErrorMessage,"装载员工信息列表失败",MessageBoxButtons.OK,MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// 移动当前行游标至相应的行上
        /// </summary>
        /// <param name="Number">要选中的行上的序号</param>
        public void SelectRow(int Number)
        {
            // Sequence numbers start at 1, so 0 or a negative number does nothing. Otherwise the
            // first row whose column 0 equals Number becomes current, and no match leaves the
            // cursor where it was.
            if (Number>0)
            {
                for (int i=0;i<this.dataGridView.RowCount;i++)
                {
                    int TempInt=int.Parse(this.dataGridView[0,i].Value.ToString());//得到该行的序号
                    if (TempInt==Number)//该行称为要被选中的行
                    {
                        this.dataGridView.CurrentCell=this.dataGridView[0,i];//让指定的行成为当前行，注意，在DataGrid中为每一行都设立了一个大于0的序号，所以效果会是选中了一行
                        break;
                    }
                }
            }
        }


        /// <summary>
        /// 检查调拨编号是否已经存在
        /// </summary>
        private void buttonCheckRedeployIDDup_Click(object sender, System.EventArgs e)
        {
            #region 设置中间变量
            string ErrorMessage="";
            #endregion

            // Runs the same checks as CheckData's number section, but reports each outcome in its
            // own message box: empty, too long (text reselected), lookup failure, already exists,
            // or free.
            string Temp=this.textBoxRedeployID.Text.Trim();
            if (Temp!="")//调拨单编号不为空
            {
                if (ClassData.CheckStringLength(Temp,50,"调拨单编号",ref ErrorMessage))
                {
                    bool Result=FormMain.Redeploy.RedeployIDExist(Temp,ref ErrorMessage);//检查调拨单编号是否已经存在
                    if (ErrorMessage=="")//判断调拨单编号是否已经存在的方法成功返回
                    {
                        if (Result)//编号已经存在
                        {
                            MessageBox.Show(this,"该调拨单 “"+Temp+"” 已经存在，请重新输入一个调拨单编号，或让系统自动生成一个调拨单编号。","调拨单编号重复",MessageBoxButtons.OK,MessageBoxIcon.Information);
                        }
                        else//编号可以使用
                        {
                            MessageBox.Show(this,"该调拨单编号 “"+Temp+"” 有效，您可以输入调拨单的其它信息了。","调拨单编号有效",MessageBoxButtons.OK,MessageBoxIcon.Information);
                        }
                    }
                    else//判断调拨单编号是否已经存在的方法调用失败
                    {
                        MessageBox.Show(this,ErrorMessage,"检查调拨单编号是否重复失败",MessageBoxButtons.OK,MessageBoxIcon.Information);
                    }
                }
                else
                {
                    MessageBox.Show(this,ErrorMessage,"调拨单编号无效",MessageBoxButtons.OK,MessageBoxIcon.Information);
                    this.textBoxRedeployID.SelectAll();
                    this.textBoxRedeployID.Focus();
                }
            }
            else//调拨单编号为空
            {
                MessageBox.Show(this,"“调拨单编号”不能为空，请重新输入一个调拨单编号，或让系统自动生成一个调拨单编号。","调拨单编号无效",MessageBoxButtons.OK,MessageBoxIcon.Information);
                this.textBoxRedeployID.Focus();
            }
        }

        /// <summary>
        /// 删除一条调拨单详细信息
        /// </summary>
        private void buttonDeleteDetail_Click(object sender, System.EventArgs e)
        {
            if (this.dataGridView.CurrentRow!=null)
            {
                #region 核查用户是否删除了所选择的调拨单详细记录
                // The sequence number and product name of the current row are read for the
                // confirmation text; only Yes goes on to delete.
                int IndexNumber=int.Parse(this.dataGridView[0,this.dataGridView.CurrentCellAddress.Y].Value.ToString());//得到欲删除的调拨商品序号
                string Unit=this.dataGridView[1,this.dataGridView.CurrentCellAddress.Y].Value.ToString();//得到欲删除的调拨商品名称
                if (MessageBox.Show(this,"是否删除第"+IndexNumber.ToString()+"行（商品为 “"+Unit+"” ）调拨信息？","请确认删除",MessageBoxButtons.YesNo,MessageBoxIcon.Question)==DialogResult.Yes)
                {
                    //准备删除调拨单详细记录
                    string ErrorMessage="";//保存执行错误信息的函数参数

                    // DeleteDetail removes the row in the database and then reloads the grid and
                    // the total.
                    if (!this.DeleteDetail(IndexNumber,ref ErrorMessage))//删除调拨单详细记录失败
                    {
                        MessageBox.Show(this,ErrorMessage,"删除失败",MessageBoxButtons.OK,MessageBoxIcon.Information);
                    }
                }
                #endregion
            }
            else
            {
                MessageBox.Show(this,"请先选择需要删除的商品。","提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// 删除一条调拨单详细记录
        /// </summary>
        /// <param name="Number">欲删除的调拨单详细记录的序号</param>
        private bool DeleteDetail(int Number,ref string ErrorMessage)
        {
            bool Result=false;

            ClassRedeployDetail Detail=(ClassRedeployDetail)(FormMain.Redeploy.RedeployDetail[this.OperatingRedeployRow]);//得到该调拨单对应的调拨详细清单对象

            // The database delete comes first. The grid and total are refreshed only when it
            // succeeds, so a failure leaves both unchanged.
            if (Detail.Delete(Number,ref ErrorMessage))//在数据库中删除该记录
            {
                // DeleteDS reloads the whole list and puts the cursor on the same position, or on
                // the last row.
                this.DeleteDS(Number);//从数据集中移除该条记录
                
                // The detail object recomputes the total, which is written with two decimals;
                // 125.5 becomes 125.50. Writing it fires textBoxMoney_TextChanged, which marks the
                // header unsaved so the new total is stored on the next header save.
                this.textBoxMoney.Text=Detail.TotalMoney().ToString("0.00");//将计算出来的调拨总金额显示在相应文本框中
                
                Result=true;
            }
            else
            {
                ErrorMessage=ErrorMessage+"错误代码：0508200312。删除调拨单详细信息失败。\n";
            }
            return Result;
        }


        /// <summary>
        /// 装载仓库/店铺名称列表
        /// </summary>
        private void LoadWarehouseList()
        {
            string ErrorMessage="";
            bool Result=FormMain.Warehouse.Load(ref ErrorMessage);
            if (Result)
            {

                // The current texts are kept before refilling so the same warehouses can be
                // reselected. A name no longer in the list leaves whatever FillComboBox selected.
                string OldString1=this.comboBoxFromWarehouse.Text;
                string OldString2=this.comboBoxToWarehouse.Text;
                
                FormMain.Warehouse.FillComboBox(ref this.comboBoxFromWarehouse);
                FormMain.Warehouse.FillComboBox(ref this.comboBoxToWarehouse);
                
                // Reselecting fires SelectedIndexChanged, which marks the header modified.
                this.ShowWarehouseInList(ref this.comboBoxFromWarehouse,OldString1);
                this.ShowWarehouseInList(ref this.comboBoxToWarehouse,OldString2);

            }
            else
            {
                ErrorMessage=ErrorMessage+"错误代码：0602091640。装载店铺/仓库信息列表失败。\n";
                MessageBox.Show(this,ErrorMessage,"装载店铺/仓库信息列表失败",MessageBoxButtons.OK,MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// 增加从数据库中查询来的一行新的数据
        /// </summary>
        /// <param name="Number">要增加的调拨单详细记录的序号</param>
        public void AddDS(int Number)
        {
            #region 通过过滤器得到数据时
            //查找过滤器（同时指定多个条件时的过滤器的语法是：“PostID=A and HP>50”，指定字段是时间时的过滤器得语法是：“Date=#2001-1-1#”，也就是说日期两边的引号不是单引号而是两边有横线的“#”符号，你可以将所有条件写在同一对引号中，以此可以方便查到形如“XXXX-XX-XX XX:XX:XX.XXX”的日期，但必须注意：DataGrid无法显示日期时间数据中的时分秒的毫秒数据，另外，如果要查看指定日期的所有记录，则需要在年月日的后面放置一个冒号，否则不会通过查询）
            System.Data.DataRow[] TempRows;
            // DataTable.Select filter on the sequence column, for example 单内序号=4. It searches the
            // live detail list, not DS.
            string TempFilter="单内序号="+Number.ToString();
            ClassRedeployDetail Detail=(ClassRedeployDetail)(FormMain.Redeploy.RedeployDetail[this.OperatingRedeployRow]);
            TempRows=Detail.RedeployDetailListDS.Tables[0].Select(TempFilter);
            
            // No match adds nothing, and with several matches only the first is imported.
            // ImportRow copies the row's values and state into DS's first table.
            if (TempRows.Length>0)
            {
                DataRow ObjectRow=TempRows[0];//查到相应的记录
                this.DS.Tables[0].ImportRow(ObjectRow);//将该行添加到数据集中
            }
            #endregion
        }

        /// <summary>
        /// 用新增/修改的数据去更新数据集
        /// </summary>
        public void UpdateDS(int Number)
        {
            #region 设置中间变量
            string ErrorMessage="";
            #endregion

            ClassRedeployDetail Detail=(ClassRedeployDetail)(FormMain.Redeploy.RedeployDetail[this.OperatingRedeployRow]);
            // If loading fails, nothing changes, including the grid, and no message is shown here.
            if (Detail.Load(ref ErrorMessage))
            {
                #region 清空原有数据表格
                this.DS.Clear();
                #endregion

                #region 装载数据
                // DS is replaced by a fresh copy and the grid is rebound to it, so the grid shows
                // the detail list as just loaded.
                this.DS=Detail.RedeployDetailListDS.Copy();//填充数据表格
                this.dataGridView.DataSource=DS;//将数据表格控件的数据源设置为数据集中的数据表，两者之间是通过接口绑定的
                this.dataGridView.DataMember=this.DS.Tables[0].TableName;
                #endregion

                #region 数据定位
                // Number is a 1-based sequence, so row Number-1 becomes current when it exists.
                // Example: Number 5 with 4 rows selects the last row (index 3); with no rows
                // nothing is selected.
                if (Number<=this.dataGridView.RowCount)
                {
                    this.dataGridView.CurrentCell=this.dataGridView[0,Number-1];//让指定的行成为当前行，注意，在DataGrid中为每一行都设立了一个大于0的序号，所以效果会是选中了一行
                }
                else if (this.dataGridView.RowCount>0)//前面要修改的行已经被删除
                {
                    this.dataGridView.CurrentCell=this.dataGridView[0,this.dataGridView.RowCount-1];//让最后一行选中
                }
                #endregion
            }
        }

        /// <summary>
        /// 删除数据集中的一行
        /// </summary>
        /// <param name="Number">欲删除的行</param>
        public void DeleteDS(int Number)
        {
            #region 设置中间变量
            string ErrorMessage="";
            #endregion

            ClassRedeployDetail Detail=(ClassRedeployDetail)(FormMain.Redeploy.RedeployDetail[this.OperatingRedeployRow]);
            // Reloads and places the cursor the same way as UpdateDS. After a delete the cursor
            // lands on the row now at that position, or on the new last row; deleting 4 of 4
            // leaves 3 rows and selects index 2.
            if (Detail.Load(ref ErrorMessage))
            {
                #region 清空原有数据表格
                this.DS.Clear();
                #endregion

                #region 装载数据
                this.DS=Detail.RedeployDetailListDS.Copy();//填充数据表格
                this.dataGridView.DataSource=this.DS;//将数据表格控件的数据源设置为数据集中的数据表，两者之间是通过接口绑定的
                this.dataGridView.DataMember=this.DS.Tables[0].TableName;
                #endregion

                #region 数据定位
                if (Number<=this.dataGridView.RowCount)
                {
                    this.dataGridView.CurrentCell=this.dataGridView[0,Number-1];//让指定的行成为当前行，注意，在DataGrid中为每一行都设立了一个大于0的序号，所以效果会是选中了一行
                }
                else if (this.dataGridView.RowCount>0)//前面要修改的行已经被删除
                {
                    this.dataGridView.CurrentCell=this.dataGridView[0,this.dataGridView.RowCount-1];//让最后一行选中
                }
                #endregion
            }
        }

        /// <summary>
        /// 设置表格的大小和表头高度与内容的表头高度一致
        /// </summary>
        private void dataGridView_ColumnWidthChanged(object sender, System.Windows.Forms.DataGridViewColumnEventArgs e)
        {
            // Skipped while Layoutting is set, so width changes made by the resize itself do not
            // recurse.
            if (!this.Layoutting)
            {
                this.Layoutting=true;
                ClassInterface.ResizeDataGridView(ref this.dataGridView);//设置表格的大小和表头高度与内容的表头高度一致
                this.Layoutting=false;
            }
        }

        /// <summary>
        /// 根据调拨单编号得到数据集中对应的序号
        /// </summary>
        private int GetRowNumber(string RedeployID)
        {
            bool Found=false;//设置是否找到调拨单的全局变量
            int IndexNumber=-1;//找到的调拨单的序号
            for (int i=0;i<FormMain.Redeploy.RedeployListDS.Tables[0].Rows.Count;i++)
            {
                // Compared in upper case so bill numbers match whatever their letter case; the
                // first match wins.
                if (RedeployID.ToUpper()==FormMain.Redeploy.RedeployListDS.Tables[0].Rows[i]["调拨单编号"].ToString().ToUpper())//调拨单编号不区分大小写
                {
                    IndexNumber=i;
                    Found=true;
                    break;
                }
            }

            // When no row matches, the method shows a message and returns -1, and callers then use
            // -1 as the row index.
            if (!Found)//未知错误
            {
                MessageBox.Show(this,"准备调拨单基本信息失败，请将此问题向管理员汇报。","准备数据失败",MessageBoxButtons.OK,MessageBoxIcon.Information);
            }
            return IndexNumber;
        }

        /// <summary>
        /// 装载员工列表
        /// </summary>
        private void buttonManagementStaff_Click(object sender, System.EventArgs e)
        {
            // Access follows the main menu's staff item: when that item is disabled, the picker is
            // refused.
            if (FormMain.MenuStaffInfo.Enabled)
            {
                StaffInfo.FormStaffInfo StaffInfo=new StaffInfo.FormStaffInfo("选择");
                StaffInfo.MinimizeBox=false;
                StaffInfo.WindowState=FormWindowState.Normal;
                StaffInfo.StartPosition=FormStartPosition.CenterScreen;				
                StaffInfo.ShowDialog(this);
                // After the dialog closes, the list is reloaded and the name left in
                // FormMain.ChoosedStaffName is selected. No match leaves the selection unchanged.
                this.LoadStaffList();
                this.ShowStaffInList(FormMain.ChoosedStaffName);
            }
            else
            {
                MessageBox.Show(this,"您没有使用员工基本信息管理功能的权限。","权限不足",MessageBoxButtons.OK,MessageBoxIcon.Information);	
            }
        }

        /// <summary>
        /// 在ComboBox中显示当前插入新员工或修改员工基本磁盘记录自动选定为新员工或修改后的员工
        /// </summary>
        /// <param name="StaffName">欲自动选定的员工的名称</param>
        private void ShowStaffInList(string StaffName)
        {
            for (int i=0;i<this.comboBoxStaff.Items.Count;i++)
            {
                // Trimmed, case-insensitive comparison. Selecting fires
                // comboBoxStaff_SelectedIndexChanged, which marks the header modified and runs
                // CheckStaff.
                if (this.comboBoxStaff.Items[i].ToString().Trim().ToUpper()==StaffName.Trim().ToUpper())
                {
                    this.comboBoxStaff.SelectedIndex=i;
                    break;
                }
            }
        }
        
        /// <summary>
        /// 装载调出店铺/仓库
        /// </summary>
        private void buttonManagementWarehouse1_Click(object sender, System.EventArgs e)
        {
            #region 选择是装载店铺还是装载仓库
            // Cleared first, so an empty value after FormChooseMode closes means no mode was
            // chosen, rather than a value left over from an earlier pick.
            FormMain.ChoosedWarehouseMode="";//清空原始的“已选择方式（店铺/仓库）”
            WindowsApplicationMain.WarehouseInfo.FormChooseMode FC=new WindowsApplicationMain.WarehouseInfo.FormChooseMode();
            FC.ShowDialog(this);
            #endregion

            if (FormMain.ChoosedWarehouseMode!="")//如果选择了某种方式（店铺/仓库）则打开具体的选择方式
            {
                WindowsApplicationMain.WarehouseInfo.FormWarehouseInfo WarehouseInfo=new WindowsApplicationMain.WarehouseInfo.FormWarehouseInfo(FormMain.ChoosedWarehouseMode,"选择");
                WarehouseInfo.MinimizeBox=false;
                WarehouseInfo.WindowState=FormWindowState.Normal;
                WarehouseInfo.StartPosition=FormStartPosition.CenterScreen;				
                WarehouseInfo.ShowDialog(this);
                // LoadWarehouseList restores both earlier selections, and then the chosen name
                // overrides only the from box.
                this.LoadWarehouseList();
                this.ShowWarehouseInList(ref this.comboBoxFromWarehouse,FormMain.ChoosedWarehouseName);
            }
        }

        /// <summary>
        /// 打开调入店铺/仓库的选择窗口
        /// </summary>
        private void buttonManagementWarehouse2_Click(object sender, System.EventArgs e)
        {        
            #region 选择是装载店铺还是装载仓库
            FormMain.ChoosedWarehouseMode="";//清空原始的“已选择方式（店铺/仓库）”
            WindowsApplicationMain.WarehouseInfo.FormChooseMode FC=new WindowsApplicationMain.WarehouseInfo.FormChooseMode();
            FC.ShowDialog(this);
            #endregion

            if (FormMain.ChoosedWarehouseMode!="")//如果选择了某种方式（店铺/仓库）则打开具体的选择方式
            {
                WindowsApplicationMain.WarehouseInfo.FormWarehouseInfo WarehouseInfo=new WindowsApplicationMain.WarehouseInfo.FormWarehouseInfo(FormMain.ChoosedWarehouseMode,"选择");
                WarehouseInfo.MinimizeBox=false;
                WarehouseInfo.WindowState=FormWindowState.Normal;
                WarehouseInfo.StartPosition=FormStartPosition.CenterScreen;				
                WarehouseInfo.ShowDialog(this);
                this.LoadWarehouseList();
                // Same flow as the from-warehouse picker, but the chosen name goes into the to
                // box.
                this.ShowWarehouseInList(ref this.comboBoxToWarehouse,FormMain.ChoosedWarehouseName);
            }
        }

        /// <summary>
        /// 在ComboBox中显示当前插入新仓库或修改仓库基本磁盘记录自动选定为新仓库或修改后的仓库
        /// </summary>
        /// <param name="WarehouseName">欲自动选定的仓库的名称</param>
        private void ShowWarehouseInList(ref ComboBox CB,string WarehouseName)
        {
            for (int i=0;i<CB.Items.Count;i++)
            {
                // Trimmed, case-insensitive match. The first hit is selected, which fires that
                // box's SelectedIndexChanged handler.
                if (CB.Items[i].ToString().Trim().ToUpper()==WarehouseName.Trim().ToUpper())
                {
                    CB.SelectedIndex=i;
                    break;
                }
            }
        }

        /// <summary>
        /// 判断新增的调拨单或修改的调拨单信息中是否包含调拨单详细信息
        /// </summary>
        /// <returns>包含则返回“真”，否则返回“假”</returns>
        private bool DetailModified()
        {
            bool Result=false;

            // The live detail object is compared against the snapshot taken by BackupRedeploy.
            ClassRedeployDetail NewRedeployDetailItem=(ClassRedeployDetail)(FormMain.Redeploy.RedeployDetail[this.OperatingRedeployRow]);//获取现有的调拨详细清单

            // Different row counts mean a change. With equal counts, every cell is compared as a
            // string by position, and the first difference ends both loops. Example: 3 rows each,
            // where one cell reads 2 in the backup and 5 now, returns true.
            if (this.BackupRedeployDetailItem.RowCount==NewRedeployDetailItem.RowCount)//判断增加/修改前后记录的行数是否相同（很明显，如果行数不相同，则一定有修改动作）
            {
                for (int i=0;i<this.BackupRedeployDetailItem.RowCount;i++)//逐条检查行（每条行记录代表一件商品）
                {
                    for (int j=0;j<this.BackupRedeployDetailItem.RedeployDetailListDS.Tables[0].Columns.Count;j++)//逐列检查每一行上的每一列（代表商品信息）
                    {
                        if (this.BackupRedeployDetailItem.RedeployDetailListDS.Tables[0].Rows[i][j].ToString()!=NewRedeployDetailItem.RedeployDetailListDS.Tables[0].Rows[i][j].ToString())//有修改动作
                        {
                            Result=true;
                            break;//发现修改动作后跳出列循环
                        }
                    }
                    if (Result)//在经过上面的列循环后一旦发现了修改动作则结束该行的检查，继续进行下一行的检查，没有发现修改动作则检查下一行上的商品信息
                    {
                        break;//发现修改动作后跳出行循环
                    }   
                }//结束行循环
            }
            else
            {
                Result=true;
            }

            return Result;
        }

        /// <summary>
        /// 恢复调拨单到原来的样子
        /// </summary>
        private bool RestoreStore(string RedeployID,ref string ErrorMessage)
        {
            bool Result=true;

            // Fetched before the deletion and then reused to re-add the detail rows.
            ClassRedeployDetail NewRedeployDetailItem=(ClassRedeployDetail)(FormMain.Redeploy.RedeployDetail[this.OperatingRedeployRow]);//获取现有的调拨详细清单

            // Restores in this order: delete the whole bill through the parent form, re-add each
            // backup detail row with its original sequence number, then re-add the header with the
            // backup values. Any failure stops the remaining steps and returns false with
            // ErrorMessage set.
            if (this.ParentWindow.DeleteRedeploy(RedeployID,ref ErrorMessage))//删除调拨基本信息
            {
                #region 开始恢复调拨单详细列表
                for (int i=0;i<this.BackupRedeployDetailItem.RedeployDetailListDS.Tables[0].Rows.Count;i++)
                {
                    #region 读取数据
                    // Each column is read as text and parsed back, so price, quantity and amount
                    // must parse as decimals.
                    int Number=int.Parse(this.BackupRedeployDetailItem.RedeployDetailListDS.Tables[0].Rows[i]["单内序号"].ToString());
                    string ProductID=this.BackupRedeployDetailItem.RedeployDetailListDS.Tables[0].Rows[i]["商品内码"].ToString();
                    string ProductName=this.BackupRedeployDetailItem.RedeployDetailListDS.Tables[0].Rows[i]["商品名称"].ToString();
                    string unit=this.BackupRedeployDetailItem.RedeployDetailListDS.Tables[0].Rows[i]["计量单位"].ToString();
                    decimal Price=decimal.Parse(this.BackupRedeployDetailItem.RedeployDetailListDS.Tables[0].Rows[i]["调拨单价"].ToString());
                    decimal Amount=decimal.Parse(this.BackupRedeployDetailItem.RedeployDetailListDS.Tables[0].Rows[i]["调拨数量"].ToString());
                    decimal Money=decimal.Parse(this.BackupRedeployDetailItem.RedeployDetailListDS.Tables[0].Rows[i]["调拨金额"].ToString());
                    #endregion

                    if (!NewRedeployDetailItem.Add(Number,ProductID,ProductName,unit,Price,Amount,Money,ref ErrorMessage))
                    {
                        Result=false;
                        break;
                    }
                }
                #endregion


                #region 开始恢复调拨单基本信息列表
                if (Result)//上一个循环果然有执行成功
                {
                    #region 读取数据
                    // The header is rebuilt from the snapshot, and the RedeployID argument is
                    // overwritten with the backed-up number.
                    RedeployID=this.BackupRedeployID;
                    DateTime RedeployDate=this.BackupRedeployDate;
                    string fromWarehouse=this.BackupFromWarehouse;
                    string toWarehouse=this.BackupToWarehouse;
                    decimal Money=this.BackupMoney;
                    string Staff=this.BackupStaff;
                    #endregion

                    #region 开始增加调拨单基本信息
                    // After the header insert, the parent list gets the row back and selects it.
                    if (FormMain.Redeploy.Add(RedeployID,RedeployDate,fromWarehouse,toWarehouse,Money,Staff,ref ErrorMessage))
                    {
                        //将新增的商品在调拨单编号输入功能所对应的数据集增加一条记录
                        this.ParentWindow.AddDS(RedeployID);

                        //根据调拨单编号让新增的调拨单在父窗体中对应的数据表格控件中自动定位
                        this.ParentWindow.SelectRow(RedeployID);
                    }
                    else//插入数据失败
                    {
                        Result=false;
                    }
                    #endregion
                }
                #endregion
            }
            else
            {
                ErrorMessage=ErrorMessage+"错误代码：0602091720。清除临时数据失败。\n";
                Result=false;
            }
            return Result;
        }

        /// <summary>
        /// 备份调拨数据
        /// </summary>
        private void BackupRedeploy()
        {
            this.BackupRedeployID=this.OperatingRedeployID;
            // All header values come from the list row at OperatingRedeployRow, and the total must
            // parse as a decimal.
            this.BackupRedeployDate=DateTime.Parse(FormMain.Redeploy.RedeployListDS.Tables[0].Rows[this.OperatingRedeployRow]["调拨日期"].ToString());
            this.BackupFromWarehouse=FormMain.Redeploy.RedeployListDS.Tables[0].Rows[this.OperatingRedeployRow]["调出仓库"].ToString();
            this.BackupToWarehouse=FormMain.Redeploy.RedeployListDS.Tables[0].Rows[this.OperatingRedeployRow]["调入仓库"].ToString();
            this.BackupMoney=decimal.Parse(FormMain.Redeploy.RedeployListDS.Tables[0].Rows[this.OperatingRedeployRow]["调拨总金额"].ToString());
            this.BackupStaff=FormMain.Redeploy.RedeployListDS.Tables[0].Rows[this.OperatingRedeployRow]["经手人"].ToString();

            ClassRedeployDetail RedeployDetailItem=(ClassRedeployDetail)(FormMain.Redeploy.RedeployDetail[this.OperatingRedeployRow]);//获取现有的调拨详细清单
            this.BackupRedeployDetailItem.RowCount=RedeployDetailItem.RowCount;
            // Copy() gives the snapshot its own table, so later reloads of the live detail list
            // leave it unchanged.
            this.BackupRedeployDetailItem.RedeployDetailListDS=RedeployDetailItem.RedeployDetailListDS.Copy();
        }

        private void 新增进货商品ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The context menu items reuse the button handlers, including the auto-save of an
            // unsaved header.
            buttonNewDetail_Click(sender,e);
        }

        private void 修改进货商品ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            buttonModifyDetail_Click(sender,e);
        }

        private void 删除进货商品ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            buttonDeleteDetail_Click(sender,e);
        }

        private void dataGridView_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // RowIndex is -1 for the column header, so double-clicking a header does not open the
            // detail dialog.
            if (e.RowIndex>=0)
            {
                buttonModifyDetail_Click(sender, e);
            }
        }

        private void dataGridView_KeyDown(object sender, KeyEventArgs e)
        {
            // Insert adds a row, Delete removes the current row, and Enter modifies it.
            if (e.KeyCode==Keys.Insert)
            {
                this.buttonNewDetail_Click(sender,e);
            }
            else if (e.KeyCode==Keys.Delete)
            {
                this.buttonDeleteDetail_Click(sender,e);
            }
            else if (e.KeyCode==Keys.Return)
            {
                // Setting Handled stops the grid acting on Enter itself before the modify dialog
                // opens.
                e.Handled=true;//取消接力
                this.buttonModifyDetail_Click(sender,e);
            }
        }

        private void dataGridView_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button==MouseButtons.Right)//保证对右键单击做出当前行位置的变化
            {
                // A right click first focuses the grid and makes the clicked row current, so the
                // context menu acts on the row under the pointer.
                this.dataGridView.Focus();
                DataGridView.HitTestInfo HTI=this.dataGridView.HitTest(e.X,e.Y);//获取鼠标所在的位置
                if (HTI.RowIndex>=0)//右键在表格中弹出菜单
                {
                    // Items 1 and 2 are modify and delete. They show only when the click is over a
                    // row; over empty space only the add item remains.
                    this.contextMenuStrip.Items[1].Visible=true;
                    this.contextMenuStrip.Items[2].Visible=true;
                    
                    // The current cell moves only when the clicked row is not already selected.
                    if (!this.dataGridView.Rows[HTI.RowIndex].Selected)
                    {
                        this.dataGridView.CurrentCell=this.dataGridView[0,HTI.RowIndex];
                    }
                }
                else
                {
                    this.contextMenuStrip.Items[1].Visible=false;
                    this.contextMenuStrip.Items[2].Visible=false;
                }
            }
            else if (e.Button==MouseButtons.Left)
            {
                DataGridView.HitTestInfo HTI=this.dataGridView.HitTest(e.X,e.Y);//获取鼠标所在的位置
                // A left click on a header comes before the sort. The current row's sequence
                // number is saved so dataGridView_Sorted can find that row again.
                if (HTI.Type==DataGridViewHitTestType.ColumnHeader && this.dataGridView.CurrentRow!=null)//只有在单击了表头时才执行本路代码
                {
                    this.CurrentKeyValue=this.dataGridView[0,this.dataGridView.CurrentCellAddress.Y].Value.ToString();//记录当前的关键字值
                }
            }
        }


        /// <summary>
        /// 检查经手人
        /// </summary>
        private void CheckStaff()
        {
            #region 设置中间变量
            string ErrorMessage="";
            #endregion

            string Temp=this.comboBoxStaff.Text.Trim();

            // Checks the 20-character limit first; FormMain.Staff.UpdateList then maintains the
            // staff list using the name typed.
            if (ClassData.CheckStringLength(Temp,20,"经手人",ref ErrorMessage))
            {
                if (!FormMain.Staff.UpdateList(ref this.comboBoxStaff,ref ErrorMessage))
                {
                    // An error containing 用户取消恢复操作 gets a hint to choose another name instead of
                    // the raw message. In both cases the text is selected and focus returns to the
                    // box.
                    if (ErrorMessage.IndexOf("用户取消恢复操作")>-1)
                    {
                        MessageBox.Show("请您给这个经手人重新起名，以避免与以前的那个经手人重名。","提示信息",MessageBoxButtons.OK,MessageBoxIcon.Information);
                    }
                    else
                    {
                        MessageBox.Show(ErrorMessage,"自动维护经手人列表失败",MessageBoxButtons.OK,MessageBoxIcon.Information);
                    }
                    this.comboBoxStaff.SelectAll();
                    this.comboBoxStaff.Focus();
                    return;
                }
            }
            else
            {
                MessageBox.Show(this,ErrorMessage,"经手人无效",MessageBoxButtons.OK,MessageBoxIcon.Information);
                this.comboBoxStaff.SelectAll();
                this.comboBoxStaff.Focus();
            }

        }

        private void comboBoxStaff_Leave(object sender, System.EventArgs e)
        {
            // The check is skipped when the cancel button is the active control, so moving to
            // Cancel raises no staff messages.
            if (this.ActiveControl!=this.buttonCancel)
            {
                this.CheckStaff();
            }
        }

        private void comboBoxStaff_TextChanged(object sender, System.EventArgs e)
        {
            this.DataModified=true;
            this.RedeployBaseInfoSaved=false;
        }

        private void dataGridView_Sorted(object sender, System.EventArgs e)
        {
            // After sorting, the row recorded on the header click becomes current again.
            SetListFoucs();
        }

        /// <summary>
        /// 根据用户的操作设置数据表格控件游标
        /// </summary>
        private void SetListFoucs()
        {
            for (int i=0;i<this.dataGridView.RowCount;i++)
            {
                // Matches the column 0 text against CurrentKeyValue. If CurrentKeyValue is empty
                // or not found, the cursor stays where it is.
                if (this.dataGridView[0,i].Value.ToString()==this.CurrentKeyValue)
                {
                    this.dataGridView.CurrentCell=this.dataGridView[0,i];//让其成为当前行
                    break;
                }
            }
        }

        /// <summary>
        /// 打印调拨单
        /// </summary>
        private void buttonPrint_Click(object sender, EventArgs e)
        {
            #region 设置各参数值
            generateFrmDBD();
            #endregion

            //打印报表
            ClassLibraryCommon.PrintReport pr=new ClassLibraryCommon.PrintReport();
            // Prints the report's LocalReport directly using FormMain.SystemParameter.BillMode;
            // the report form itself is not shown.
            pr.printReport(frmDBD.reportViewer.LocalReport,FormMain.SystemParameter.BillMode);
        }

        /// <summary>
        /// 打印预览调拨单
        /// </summary>
        private void buttonPrintPreview_Click(object sender, EventArgs e)
        {
            generateFrmDBD();
            // Preview builds the same report form and shows it modally.
            frmDBD.ShowDialog();
        }

        private void generateFrmDBD()
        {
            // Ten parameters are filled by position, and both branches set the same values. Only a
            // bill with a row (OperatingRedeployRow of 0 or more) passes its detail list to the
            // report form.
            Microsoft.Reporting.WinForms.ReportParameter[] rptParams=new Microsoft.Reporting.WinForms.ReportParameter[10];

            if (this.OperatingRedeployRow>=0)//修改时窗口调用
            {
                ClassRedeployDetail CRD=(ClassRedeployDetail)(FormMain.Redeploy.RedeployDetail[this.OperatingRedeployRow]);

                rptParams[0]=new Microsoft.Reporting.WinForms.ReportParameter("商号名称",FormMain.SystemParameter.CompanyName);
                rptParams[1]=new Microsoft.Reporting.WinForms.ReportParameter("开单日期",this.dateTimePickerRedeployDate.Value.ToShortDateString());
                rptParams[2]=new Microsoft.Reporting.WinForms.ReportParameter("打印日期",System.DateTime.Now.ToShortDateString());
                // A placeholder warehouse prints as 未知店铺.
                if (this.comboBoxFromWarehouse.Text.Trim()=="- 请选择 -")
                {
                    rptParams[3]=new Microsoft.Reporting.WinForms.ReportParameter("调出仓库","未知店铺");
                }
                else
                {
                    rptParams[3]=new Microsoft.Reporting.WinForms.ReportParameter("调出仓库",this.comboBoxFromWarehouse.Text.Trim());
                }
                if (this.comboBoxToWarehouse.Text.Trim()=="- 请选择 -")
                {
                    rptParams[4]=new Microsoft.Reporting.WinForms.ReportParameter("调入仓库","未知店铺");
                }
                else
                {
                    rptParams[4]=new Microsoft.Reporting.WinForms.ReportParameter("调入仓库",this.comboBoxToWarehouse.Text.Trim());
                }
                // A valid number prints both in digits and in words through Money.GetCnString;
                // otherwise the words are empty and the amount prints as 0.
                if (ClassData.IsValidNumber(this.textBoxMoney.Text.Trim()))
                {
                    rptParams[5]=new Microsoft.Reporting.WinForms.ReportParameter("金额大写",ClassLibraryCommon.Money.GetCnString(this.textBoxMoney.Text.Trim()));
                    rptParams[6]=new Microsoft.Reporting.WinForms.ReportParameter("金额",this.textBoxMoney.Text.Trim());
                }
                else
                {
                    rptParams[5]=new Microsoft.Reporting.WinForms.ReportParameter("金额大写","");
                    rptParams[6]=new Microsoft.Reporting.WinForms.ReportParameter("金额","0");
                }
                ClassUserInfo CUI=new ClassUserInfo(FormMain.SystemParameter.UserInfoString);
                rptParams[7]=new Microsoft.Reporting.WinForms.ReportParameter("制单人",CUI.StaffName);
                // Only the 请输入或选择 placeholder prints as 未知经手人; any other text prints as typed.
                if (this.comboBoxStaff.Text.Trim()=="- 请输入或选择 -")
                {
                    rptParams[8]=new Microsoft.Reporting.WinForms.ReportParameter("经手人","未知经手人");
                }
                else
                {
                    rptParams[8]=new Microsoft.Reporting.WinForms.ReportParameter("经手人",this.comboBoxStaff.Text.Trim());
                }

                // The bill number parameter is left empty.
                rptParams[9]=new Microsoft.Reporting.WinForms.ReportParameter("单号","");

                frmDBD=new WindowsApplicationMain.Report.TALREFENReport.WinForm.FrmDBDPrint(rptParams,CRD.RedeployDetailListDS);
            }
            else
            {
                //参数赋值
                rptParams[0]=new Microsoft.Reporting.WinForms.ReportParameter("商号名称",FormMain.SystemParameter.CompanyName);
                rptParams[1]=new Microsoft.Reporting.WinForms.ReportParameter("开单日期",this.dateTimePickerRedeployDate.Value.ToShortDateString());
                rptParams[2]=new Microsoft.Reporting.WinForms.ReportParameter("打印日期",System.DateTime.Now.ToShortDateString());
                if (this.comboBoxFromWarehouse.Text.Trim()=="- 请选择 -")
                {
                    rptParams[3]=new Microsoft.Reporting.WinForms.ReportParameter("调出仓库","未知店铺");
                }
                else
                {
                    rptParams[3]=new Microsoft.Reporting.WinForms.ReportParameter("调出仓库",this.comboBoxFromWarehouse.Text.Trim());
                }
                if (this.comboBoxToWarehouse.Text.Trim()=="- 请选择 -")
                {
                    rptParams[4]=new Microsoft.Reporting.WinForms.ReportParameter("调入仓库","未知店铺");
                }
                else
                {
                    rptParams[4]=new Microsoft.Reporting.WinForms.ReportParameter("调入仓库",this.comboBoxToWarehouse.Text.Trim());
                }
                if (ClassData.IsValidNumber(this.textBoxMoney.Text.Trim()))
                {
                    rptParams[5]=new Microsoft.Reporting.WinForms.ReportParameter("金额大写",ClassLibraryCommon.Money.GetCnString(this.textBoxMoney.Text.Trim()));
                    rptParams[6]=new Microsoft.Reporting.WinForms.ReportParameter("金额",this.textBoxMoney.Text.Trim());
                }
                else
                {
                    rptParams[5]=new Microsoft.Reporting.WinForms.ReportParameter("金额大写","");
                    rptParams[6]=new Microsoft.Reporting.WinForms.ReportParameter("金额","0");
                }
                ClassUserInfo CUI=new ClassUserInfo(FormMain.SystemParameter.UserInfoString);
                rptParams[7]=new Microsoft.Reporting.WinForms.ReportParameter("制单人",CUI.StaffName);
                if (this.comboBoxStaff.Text.Trim()=="- 请输入或选择 -")
                {
                    rptParams[8]=new Microsoft.Reporting.WinForms.ReportParameter("经手人","未知经手人");
                }
                else
                {
                    rptParams[8]=new Microsoft.Reporting.WinForms.ReportParameter("经手人",this.comboBoxStaff.Text.Trim());
                }

                rptParams[9]=new Microsoft.Reporting.WinForms.ReportParameter("单号","");
                
                // Without a saved bill, the report form is built from the parameters alone.
                frmDBD=new WindowsApplicationMain.Report.TALREFENReport.WinForm.FrmDBDPrint(rptParams);
            }
        }

        private void buttonCheckRedeployIDDup_MouseHover(object sender, EventArgs e)
        {
            //因为传入Label的位置是绝对位置，所以必须把Label的位置通过计算加到对应控件的绝对位置上
            labelKeyTip.Left=MouseX+20;
            // labelKeyTip belongs to the form, so it is placed 20 pixels right of and below the
            // recorded pointer. A pointer at (217, 49) puts it at (237, 69).
            labelKeyTip.Top=MouseY+20;
            // The text matches the & mnemonic in this button's caption, here V.
            labelKeyTip.Text="Alt+V";
            labelKeyTip.Show();
        }

        private void buttonCheckRedeployIDDup_MouseLeave(object sender, EventArgs e)
        {
            labelKeyTip.Hide();
        }

        private void buttonCheckRedeployIDDup_MouseMove(object sender, MouseEventArgs e)
        {
            // Converts the pointer into form coordinates by adding the button's Left, and its Top
            // plus groupBox1's Top. Example: pointer (10, 5) on this button at (207, 19) inside
            // groupBox1 at Top 25 gives MouseX 217 and MouseY 49.
            MouseX=e.X+this.buttonCheckRedeployIDDup.Left;
            MouseY=e.Y+this.buttonCheckRedeployIDDup.Top+this.groupBox1.Top;
        }

        private void buttonNewRedeployID_MouseHover(object sender, EventArgs e)
        {
            //因为传入Label的位置是绝对位置，所以必须把Label的位置通过计算加到对应控件的绝对位置上
            labelKeyTip.Left=MouseX+20;
            labelKeyTip.Top=MouseY+20;
            labelKeyTip.Text="Alt+A";
            labelKeyTip.Show();
        }

        private void buttonNewRedeployID_MouseLeave(object sender, EventArgs e)
        {
            labelKeyTip.Hide();
        }

        private void buttonNewRedeployID_MouseMove(object sender, MouseEventArgs e)
        {
            MouseX=e.X+this.buttonNewRedeployID.Left;
            // Same conversion as the duplicate-check button, since this button also sits inside
            // groupBox1.
            MouseY=e.Y+this.buttonNewRedeployID.Top+this.groupBox1.Top;
        }

        private void buttonNewDetail_MouseHover(object sender, EventArgs e)
        {
            //因为传入Label的位置是绝对位置，所以必须把Label的位置通过计算加到对应控件的绝对位置上
            labelKeyTip.Left=MouseX+20;
            labelKeyTip.Top=MouseY+20;
            labelKeyTip.Text="Alt+N";
            labelKeyTip.Show();
        }

        private void buttonNewDetail_MouseLeave(object sender, EventArgs e)
        {
            labelKeyTip.Hide();
        }

        private void buttonNewDetail_MouseMove(object sender, MouseEventArgs e)
        {
            MouseX=e.X+this.buttonNewDetail.Left;
            // Buttons inside groupBox2 add that box's Top instead of groupBox1's.
            MouseY=e.Y+this.buttonNewDetail.Top+this.groupBox2.Top;
        }

        private void buttonModifyDetail_MouseHover(object sender, EventArgs e)
        {
            //因为传入Label的位置是绝对位置，所以必须把Label的位置通过计算加到对应控件的绝对位置上
            labelKeyTip.Left=MouseX+20;
            labelKeyTip.Top=MouseY+20;
            labelKeyTip.Text="Alt+M";
            labelKeyTip.Show();
        }

        private void buttonModifyDetail_MouseLeave(object sender, EventArgs e)
        {
            labelKeyTip.Hide();
        }

        private void buttonModifyDetail_MouseMove(object sender, MouseEventArgs e)
        {
            MouseX=e.X+this.buttonModifyDetail.Left;
            MouseY=e.Y+this.buttonModifyDetail.Top+this.groupBox2.Top;
        }

        private void buttonDeleteDetail_MouseHover(object sender, EventArgs e)
        {
            //因为传入Label的位置是绝对位置，所以必须把Label的位置通过计算加到对应控件的绝对位置上
            labelKeyTip.Left=MouseX+20;
            labelKeyTip.Top=MouseY+20;
            labelKeyTip.Text="Alt+D";
            labelKeyTip.Show();
        }

        private void buttonDeleteDetail_MouseLeave(object sender, EventArgs e)
        {
            labelKeyTip.Hide();
        }

        private void buttonDeleteDetail_MouseMove(object sender, MouseEventArgs e)
        {
            MouseX=e.X+this.buttonDeleteDetail.Left;
            MouseY=e.Y+this.buttonDeleteDetail.Top+this.groupBox2.Top;
        }

        private void buttonPrint_MouseHover(object sender, EventArgs e)
        {
            //因为传入Label的位置是绝对位置，所以必须把Label的位置通过计算加到对应控件的绝对位置上
            labelKeyTip.Left=MouseX+20;
            // The bottom-row buttons sit directly on the form, so the tip appears level with the
            // pointer instead of below it.
            labelKeyTip.Top=MouseY;
            labelKeyTip.Text="Alt+P";
            labelKeyTip.Show();
        }

        private void buttonPrint_MouseLeave(object sender, EventArgs e)
        {
            labelKeyTip.Hide();
        }

        private void buttonPrint_MouseMove(object sender, MouseEventArgs e)
        {
            MouseX=e.X+this.buttonPrint.Left;
            // No group box offset is added, because this button is a direct child of the form.
            MouseY=e.Y+this.buttonPrint.Top;
        }

        private void buttonPrintPreview_MouseHover(object sender, EventArgs e)
        {
            //因为传入Label的位置是绝对位置，所以必须把Label的位置通过计算加到对应控件的绝对位置上
            labelKeyTip.Left=MouseX+20;
            labelKeyTip.Top=MouseY;
            labelKeyTip.Text="Alt+W";
            labelKeyTip.Show();
        }

        private void buttonPrintPreview_MouseLeave(object sender, EventArgs e)
        {
            labelKeyTip.Hide();
        }

        private void buttonPrintPreview_MouseMove(object sender, MouseEventArgs e)
        {
            MouseX=e.X+this.buttonPrintPreview.Left;
            MouseY=e.Y+this.buttonPrintPreview.Top;
        }

        private void buttonSaveNew_MouseHover(object sender, EventArgs e)
        {
            //因为传入Label的位置是绝对位置，所以必须把Label的位置通过计算加到对应控件的绝对位置上
            labelKeyTip.Left=MouseX+20;
            labelKeyTip.Top=MouseY;
            labelKeyTip.Text="Alt+S";
            labelKeyTip.Show();
        }

        private void buttonSaveNew_MouseLeave(object sender, EventArgs e)
        {
            labelKeyTip.Hide();
        }

        private void buttonSaveNew_MouseMove(object sender, MouseEventArgs e)
        {
            MouseX=e.X+this.buttonSaveNew.Left;
            MouseY=e.Y+this.buttonSaveNew.Top;
        }

        private void buttonSaveClose_MouseHover(object sender, EventArgs e)
        {
            //因为传入Label的位置是绝对位置，所以必须把Label的位置通过计算加到对应控件的绝对位置上
            labelKeyTip.Left=MouseX+20;
            labelKeyTip.Top=MouseY;
            labelKeyTip.Text="Alt+Q";
            labelKeyTip.Show();
        }

        private void buttonSaveClose_MouseLeave(object sender, EventArgs e)
        {
            labelKeyTip.Hide();
        }

        private void buttonSaveClose_MouseMove(object sender, MouseEventArgs e)
        {
            MouseX=e.X+this.buttonSaveClose.Left;
            MouseY=e.Y+this.buttonSaveClose.Top;
        }

        private void buttonCancel_MouseHover(object sender, EventArgs e)
        {
            //因为传入Label的位置是绝对位置，所以必须把Label的位置通过计算加到对应控件的绝对位置上
            labelKeyTip.Left=MouseX+20;
            labelKeyTip.Top=MouseY;
            labelKeyTip.Text="Alt+C";
            labelKeyTip.Show();
        }

        private void buttonCancel_MouseLeave(object sender, EventArgs e)
        {
            labelKeyTip.Hide();
        }

        private void buttonCancel_MouseMove(object sender, MouseEventArgs e)
        {
            MouseX=e.X+this.buttonCancel.Left;
            MouseY=e.Y+this.buttonCancel.Top;
        }

        #region Windows 窗体设计器生成的代码
        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // Designer components, including the container that owns the context menu, are
            // disposed only on explicit disposal.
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
			this.components = new System.ComponentModel.Container();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormInputRedeploy));
			this.label7 = new System.Windows.Forms.Label();
			this.buttonCheckRedeployIDDup = new System.Windows.Forms.Button();
			this.label4 = new System.Windows.Forms.Label();
			this.comboBoxFromWarehouse = new System.Windows.Forms.ComboBox();
			this.dateTimePickerRedeployDate = new System.Windows.Forms.DateTimePicker();
			this.label1 = new System.Windows.Forms.Label();
			this.textBoxMoney = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.comboBoxStaff = new System.Windows.Forms.ComboBox();
			this.label3 = new System.Windows.Forms.Label();
			this.textBoxRedeployID = new System.Windows.Forms.TextBox();
			this.buttonNewRedeployID = new System.Windows.Forms.Button();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.dataGridView = new System.Windows.Forms.DataGridView();
			this.contextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.新增进货商品ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.修改进货商品ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.删除进货商品ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.buttonDeleteDetail = new System.Windows.Forms.Button();
			this.buttonModifyDetail = new System.Windows.Forms.Button();
			this.buttonNewDetail = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.label5 = new System.Windows.Forms.Label();
			this.buttonSaveClose = new System.Windows.Forms.Button();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.buttonManagementWarehouse2 = new System.Windows.Forms.Button();
			this.buttonManagementWarehouse1 = new System.Windows.Forms.Button();
			this.buttonManagementStaff = new System.Windows.Forms.Button();
			this.comboBoxToWarehouse = new System.Windows.Forms.ComboBox();
			this.buttonSaveNew = new System.Windows.Forms.Button();
			this.buttonPrintPreview = new System.Windows.Forms.Button();
			this.buttonPrint = new System.Windows.Forms.Button();
			this.labelKeyTip = new System.Windows.Forms.Label();
			this.单内序号 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.商品名称 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.计量单位 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.调拨单价 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.调拨数量 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.金额 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.groupBox2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dataGridView)).BeginInit();
			this.contextMenuStrip.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// label7
			// 
			this.label7.AutoSize = true;
			this.label7.Location = new System.Drawing.Point(231, 53);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(83, 12);
			this.label7.TabIndex = 21;
			this.label7.Text = "调入店铺/仓库";
			this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// buttonCheckRedeployIDDup
			// 
			this.buttonCheckRedeployIDDup.BackColor = System.Drawing.SystemColors.Control;
			this.buttonCheckRedeployIDDup.ForeColor = System.Drawing.Color.Blue;
			this.buttonCheckRedeployIDDup.Location = new System.Drawing.Point(207, 19);
			this.buttonCheckRedeployIDDup.Name = "buttonCheckRedeployIDDup";
			this.buttonCheckRedeployIDDup.Size = new System.Drawing.Size(180, 23);
			this.buttonCheckRedeployIDDup.TabIndex = 30;
			this.buttonCheckRedeployIDDup.Text = "检查调拨单编号是否重复&V";
			this.buttonCheckRedeployIDDup.UseVisualStyleBackColor = false;
			this.buttonCheckRedeployIDDup.MouseHover += new System.EventHandler(this.buttonCheckRedeployIDDup_MouseHover);
			this.buttonCheckRedeployIDDup.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonCheckRedeployIDDup_MouseMove);
			this.buttonCheckRedeployIDDup.MouseLeave += new System.EventHandler(this.buttonCheckRedeployIDDup_MouseLeave);
			this.buttonCheckRedeployIDDup.Click += new System.EventHandler(this.buttonCheckRedeployIDDup_Click);
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(618, 53);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(41, 12);
			this.label4.TabIndex = 3;
			this.label4.Text = "总金额";
			this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// comboBoxFromWarehouse
			// 
			this.comboBoxFromWarehouse.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxFromWarehouse.Location = new System.Drawing.Point(91, 49);
			this.comboBoxFromWarehouse.Name = "comboBoxFromWarehouse";
			this.comboBoxFromWarehouse.Size = new System.Drawing.Size(107, 20);
			this.comboBoxFromWarehouse.TabIndex = 60;
			this.comboBoxFromWarehouse.SelectedIndexChanged += new System.EventHandler(this.comboBoxFromWarehouse_SelectedIndexChanged);
			// 
			// dateTimePickerRedeployDate
			// 
			this.dateTimePickerRedeployDate.Location = new System.Drawing.Point(628, 20);
			this.dateTimePickerRedeployDate.Name = "dateTimePickerRedeployDate";
			this.dateTimePickerRedeployDate.Size = new System.Drawing.Size(106, 21);
			this.dateTimePickerRedeployDate.TabIndex = 50;
			this.dateTimePickerRedeployDate.ValueChanged += new System.EventHandler(this.dateTimePickerRedeployDate_ValueChanged);
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(11, 24);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(65, 12);
			this.label1.TabIndex = 0;
			this.label1.Text = "调拨单编号";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// textBoxMoney
			// 
			this.textBoxMoney.Enabled = false;
			this.textBoxMoney.Location = new System.Drawing.Point(665, 49);
			this.textBoxMoney.Name = "textBoxMoney";
			this.textBoxMoney.Size = new System.Drawing.Size(70, 21);
			this.textBoxMoney.TabIndex = 120;
			this.textBoxMoney.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.textBoxMoney.TextChanged += new System.EventHandler(this.textBoxMoney_TextChanged);
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(569, 24);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(53, 12);
			this.label2.TabIndex = 1;
			this.label2.Text = "调拨日期";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// label6
			// 
			this.label6.AutoSize = true;
			this.label6.Location = new System.Drawing.Point(458, 53);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(41, 12);
			this.label6.TabIndex = 5;
			this.label6.Text = "经手人";
			this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// comboBoxStaff
			// 
			this.comboBoxStaff.Location = new System.Drawing.Point(505, 49);
			this.comboBoxStaff.Name = "comboBoxStaff";
			this.comboBoxStaff.Size = new System.Drawing.Size(80, 20);
			this.comboBoxStaff.TabIndex = 100;
			this.comboBoxStaff.SelectedIndexChanged += new System.EventHandler(this.comboBoxStaff_SelectedIndexChanged);
			this.comboBoxStaff.TextChanged += new System.EventHandler(this.comboBoxStaff_TextChanged);
			this.comboBoxStaff.Leave += new System.EventHandler(this.comboBoxStaff_Leave);
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(2, 53);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(83, 12);
			this.label3.TabIndex = 2;
			this.label3.Text = "调出店铺/仓库";
			this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// textBoxRedeployID
			// 
			this.textBoxRedeployID.Location = new System.Drawing.Point(91, 20);
			this.textBoxRedeployID.Name = "textBoxRedeployID";
			this.textBoxRedeployID.Size = new System.Drawing.Size(107, 21);
			this.textBoxRedeployID.TabIndex = 20;
			this.textBoxRedeployID.TextChanged += new System.EventHandler(this.textBoxRedeployID_TextChanged);
			// 
			// buttonNewRedeployID
			// 
			this.buttonNewRedeployID.Location = new System.Drawing.Point(393, 19);
			this.buttonNewRedeployID.Name = "buttonNewRedeployID";
			this.buttonNewRedeployID.Size = new System.Drawing.Size(170, 23);
			this.buttonNewRedeployID.TabIndex = 40;
			this.buttonNewRedeployID.Text = "自动生成一个调拨单编号&A";
			this.buttonNewRedeployID.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonNewRedeployID_MouseMove);
			this.buttonNewRedeployID.Click += new System.EventHandler(this.buttonNewRedeployID_Click);
			this.buttonNewRedeployID.MouseHover += new System.EventHandler(this.buttonNewRedeployID_MouseHover);
			this.buttonNewRedeployID.MouseLeave += new System.EventHandler(this.buttonNewRedeployID_MouseLeave);
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.dataGridView);
			this.groupBox2.Controls.Add(this.buttonDeleteDetail);
			this.groupBox2.Controls.Add(this.buttonModifyDetail);
			this.groupBox2.Controls.Add(this.buttonNewDetail);
			this.groupBox2.Location = new System.Drawing.Point(10, 109);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(740, 262);
			this.groupBox2.TabIndex = 130;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "调拨单详细信息";
			// 
			// dataGridView
			// 
			this.dataGridView.AllowUserToAddRows = false;
			this.dataGridView.AllowUserToDeleteRows = false;
			this.dataGridView.AllowUserToResizeRows = false;
			this.dataGridView.BackgroundColor = System.Drawing.SystemColors.ActiveCaptionText;
			dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
			dataGridViewCellStyle1.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
			dataGridViewCellStyle1.FormatProvider = new System.Globalization.CultureInfo("zh-CN");
			dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.dataGridView.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
			this.dataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.单内序号,
            this.商品名称,
            this.计量单位,
            this.调拨单价,
            this.调拨数量,
            this.金额});
			this.dataGridView.ContextMenuStrip = this.contextMenuStrip;
			this.dataGridView.Location = new System.Drawing.Point(13, 20);
			this.dataGridView.MultiSelect = false;
			this.dataGridView.Name = "dataGridView";
			this.dataGridView.ReadOnly = true;
			this.dataGridView.RowHeadersVisible = false;
			this.dataGridView.RowTemplate.Height = 23;
			this.dataGridView.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.dataGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.dataGridView.Size = new System.Drawing.Size(721, 199);
			this.dataGridView.TabIndex = 140;
			this.dataGridView.Text = "dataGridView1";
			this.dataGridView.ColumnWidthChanged += new System.Windows.Forms.DataGridViewColumnEventHandler(this.dataGridView_ColumnWidthChanged);
			this.dataGridView.Sorted += new System.EventHandler(this.dataGridView_Sorted);
			this.dataGridView.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView_CellDoubleClick);
			this.dataGridView.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dataGridView_KeyDown);
			this.dataGridView.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dataGridView_MouseDown);
			// 
			// contextMenuStrip
			// 
			this.contextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.新增进货商品ToolStripMenuItem,
            this.修改进货商品ToolStripMenuItem,
            this.删除进货商品ToolStripMenuItem});
			this.contextMenuStrip.Name = "contextMenuStrip";
			this.contextMenuStrip.Size = new System.Drawing.Size(143, 70);
			// 
			// 新增进货商品ToolStripMenuItem
			// 
			this.新增进货商品ToolStripMenuItem.Name = "新增进货商品ToolStripMenuItem";
			this.新增进货商品ToolStripMenuItem.Size = new System.Drawing.Size(142, 22);
			this.新增进货商品ToolStripMenuItem.Text = "新增调拨商品";
			this.新增进货商品ToolStripMenuItem.Click += new System.EventHandler(this.新增进货商品ToolStripMenuItem_Click);
			// 
			// 修改进货商品ToolStripMenuItem
			// 
			this.修改进货商品ToolStripMenuItem.Name = "修改进货商品ToolStripMenuItem";
			this.修改进货商品ToolStripMenuItem.Size = new System.Drawing.Size(142, 22);
			this.修改进货商品ToolStripMenuItem.Text = "修改调拨商品";
			this.修改进货商品ToolStripMenuItem.Click += new System.EventHandler(this.修改进货商品ToolStripMenuItem_Click);
			// 
			// 删除进货商品ToolStripMenuItem
			// 
			this.删除进货商品ToolStripMenuItem.Name = "删除进货商品ToolStripMenuItem";
			this.删除进货商品ToolStripMenuItem.Size = new System.Drawing.Size(142, 22);
			this.删除进货商品ToolStripMenuItem.Text = "删除调拨商品";
			this.删除进货商品ToolStripMenuItem.Click += new System.EventHandler(this.删除进货商品ToolStripMenuItem_Click);
			// 
			// buttonDeleteDetail
			// 
			this.buttonDeleteDetail.Location = new System.Drawing.Point(460, 225);
			this.buttonDeleteDetail.Name = "buttonDeleteDetail";
			this.buttonDeleteDetail.Size = new System.Drawing.Size(106, 23);
			this.buttonDeleteDetail.TabIndex = 170;
			this.buttonDeleteDetail.Text = "删除调拨商品&D";
			this.buttonDeleteDetail.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonDeleteDetail_MouseMove);
			this.buttonDeleteDetail.Click += new System.EventHandler(this.buttonDeleteDetail_Click);
			this.buttonDeleteDetail.MouseHover += new System.EventHandler(this.buttonDeleteDetail_MouseHover);
			this.buttonDeleteDetail.MouseLeave += new System.EventHandler(this.buttonDeleteDetail_MouseLeave);
			// 
			// buttonModifyDetail
			// 
			this.buttonModifyDetail.Location = new System.Drawing.Point(320, 225);
			this.buttonModifyDetail.Name = "buttonModifyDetail";
			this.buttonModifyDetail.Size = new System.Drawing.Size(106, 23);
			this.buttonModifyDetail.TabIndex = 160;
			this.buttonModifyDetail.Text = "修改调拨商品&M";
			this.buttonModifyDetail.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonModifyDetail_MouseMove);
			this.buttonModifyDetail.Click += new System.EventHandler(this.buttonModifyDetail_Click);
			this.buttonModifyDetail.MouseHover += new System.EventHandler(this.buttonModifyDetail_MouseHover);
			this.buttonModifyDetail.MouseLeave += new System.EventHandler(this.buttonModifyDetail_MouseLeave);
			// 
			// buttonNewDetail
			// 
			this.buttonNewDetail.Location = new System.Drawing.Point(180, 225);
			this.buttonNewDetail.Name = "buttonNewDetail";
			this.buttonNewDetail.Size = new System.Drawing.Size(106, 23);
			this.buttonNewDetail.TabIndex = 150;
			this.buttonNewDetail.Text = "新增调拨商品&N";
			this.buttonNewDetail.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonNewDetail_MouseMove);
			this.buttonNewDetail.Click += new System.EventHandler(this.buttonNewDetail_Click);
			this.buttonNewDetail.MouseHover += new System.EventHandler(this.buttonNewDetail_MouseHover);
			this.buttonNewDetail.MouseLeave += new System.EventHandler(this.buttonNewDetail_MouseLeave);
			// 
			// buttonCancel
			// 
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Location = new System.Drawing.Point(632, 388);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(118, 23);
			this.buttonCancel.TabIndex = 220;
			this.buttonCancel.Text = "取消&C";
			this.buttonCancel.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonCancel_MouseMove);
			this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
			this.buttonCancel.MouseHover += new System.EventHandler(this.buttonCancel_MouseHover);
			this.buttonCancel.MouseLeave += new System.EventHandler(this.buttonCancel_MouseLeave);
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(318, 2);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(131, 23);
			this.label5.TabIndex = 43;
			this.label5.Text = "调拨单";
			this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// buttonSaveClose
			// 
			this.buttonSaveClose.Location = new System.Drawing.Point(477, 388);
			this.buttonSaveClose.Name = "buttonSaveClose";
			this.buttonSaveClose.Size = new System.Drawing.Size(118, 23);
			this.buttonSaveClose.TabIndex = 210;
			this.buttonSaveClose.Text = "保存并退出&Q";
			this.buttonSaveClose.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonSaveClose_MouseMove);
			this.buttonSaveClose.Click += new System.EventHandler(this.buttonSaveClose_Click);
			this.buttonSaveClose.MouseHover += new System.EventHandler(this.buttonSaveClose_MouseHover);
			this.buttonSaveClose.MouseLeave += new System.EventHandler(this.buttonSaveClose_MouseLeave);
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.buttonManagementWarehouse2);
			this.groupBox1.Controls.Add(this.buttonManagementWarehouse1);
			this.groupBox1.Controls.Add(this.buttonManagementStaff);
			this.groupBox1.Controls.Add(this.comboBoxToWarehouse);
			this.groupBox1.Controls.Add(this.label7);
			this.groupBox1.Controls.Add(this.buttonCheckRedeployIDDup);
			this.groupBox1.Controls.Add(this.label4);
			this.groupBox1.Controls.Add(this.comboBoxFromWarehouse);
			this.groupBox1.Controls.Add(this.dateTimePickerRedeployDate);
			this.groupBox1.Controls.Add(this.label1);
			this.groupBox1.Controls.Add(this.textBoxMoney);
			this.groupBox1.Controls.Add(this.label2);
			this.groupBox1.Controls.Add(this.label6);
			this.groupBox1.Controls.Add(this.comboBoxStaff);
			this.groupBox1.Controls.Add(this.label3);
			this.groupBox1.Controls.Add(this.textBoxRedeployID);
			this.groupBox1.Controls.Add(this.buttonNewRedeployID);
			this.groupBox1.Location = new System.Drawing.Point(10, 25);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(740, 78);
			this.groupBox1.TabIndex = 10;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "调拨单基本信息";
			// 
			// buttonManagementWarehouse2
			// 
			this.buttonManagementWarehouse2.Font = new System.Drawing.Font("宋体", 3.75F);
			this.buttonManagementWarehouse2.Location = new System.Drawing.Point(433, 49);
			this.buttonManagementWarehouse2.Name = "buttonManagementWarehouse2";
			this.buttonManagementWarehouse2.Size = new System.Drawing.Size(21, 20);
			this.buttonManagementWarehouse2.TabIndex = 90;
			this.buttonManagementWarehouse2.Text = "...";
			this.buttonManagementWarehouse2.Click += new System.EventHandler(this.buttonManagementWarehouse2_Click);
			// 
			// buttonManagementWarehouse1
			// 
			this.buttonManagementWarehouse1.Font = new System.Drawing.Font("宋体", 3.75F);
			this.buttonManagementWarehouse1.Location = new System.Drawing.Point(204, 49);
			this.buttonManagementWarehouse1.Name = "buttonManagementWarehouse1";
			this.buttonManagementWarehouse1.Size = new System.Drawing.Size(21, 20);
			this.buttonManagementWarehouse1.TabIndex = 70;
			this.buttonManagementWarehouse1.Text = "...";
			this.buttonManagementWarehouse1.Click += new System.EventHandler(this.buttonManagementWarehouse1_Click);
			// 
			// buttonManagementStaff
			// 
			this.buttonManagementStaff.Font = new System.Drawing.Font("宋体", 3.75F);
			this.buttonManagementStaff.Location = new System.Drawing.Point(591, 49);
			this.buttonManagementStaff.Name = "buttonManagementStaff";
			this.buttonManagementStaff.Size = new System.Drawing.Size(21, 20);
			this.buttonManagementStaff.TabIndex = 110;
			this.buttonManagementStaff.Text = "...";
			this.buttonManagementStaff.Click += new System.EventHandler(this.buttonManagementStaff_Click);
			// 
			// comboBoxToWarehouse
			// 
			this.comboBoxToWarehouse.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxToWarehouse.Location = new System.Drawing.Point(320, 49);
			this.comboBoxToWarehouse.Name = "comboBoxToWarehouse";
			this.comboBoxToWarehouse.Size = new System.Drawing.Size(107, 20);
			this.comboBoxToWarehouse.TabIndex = 80;
			this.comboBoxToWarehouse.SelectedIndexChanged += new System.EventHandler(this.comboBoxToWarehouse_SelectedIndexChanged);
			// 
			// buttonSaveNew
			// 
			this.buttonSaveNew.Location = new System.Drawing.Point(322, 388);
			this.buttonSaveNew.Name = "buttonSaveNew";
			this.buttonSaveNew.Size = new System.Drawing.Size(118, 23);
			this.buttonSaveNew.TabIndex = 200;
			this.buttonSaveNew.Text = "保存并新增调拨单&S";
			this.buttonSaveNew.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonSaveNew_MouseMove);
			this.buttonSaveNew.Click += new System.EventHandler(this.buttonSaveNew_Click);
			this.buttonSaveNew.MouseHover += new System.EventHandler(this.buttonSaveNew_MouseHover);
			this.buttonSaveNew.MouseLeave += new System.EventHandler(this.buttonSaveNew_MouseLeave);
			// 
			// buttonPrintPreview
			// 
			this.buttonPrintPreview.Location = new System.Drawing.Point(167, 388);
			this.buttonPrintPreview.Name = "buttonPrintPreview";
			this.buttonPrintPreview.Size = new System.Drawing.Size(118, 23);
			this.buttonPrintPreview.TabIndex = 190;
			this.buttonPrintPreview.Text = "打印预览&W";
			this.buttonPrintPreview.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonPrintPreview_MouseMove);
			this.buttonPrintPreview.Click += new System.EventHandler(this.buttonPrintPreview_Click);
			this.buttonPrintPreview.MouseHover += new System.EventHandler(this.buttonPrintPreview_MouseHover);
			this.buttonPrintPreview.MouseLeave += new System.EventHandler(this.buttonPrintPreview_MouseLeave);
			// 
			// buttonPrint
			// 
			this.buttonPrint.Location = new System.Drawing.Point(12, 388);
			this.buttonPrint.Name = "buttonPrint";
			this.buttonPrint.Size = new System.Drawing.Size(118, 23);
			this.buttonPrint.TabIndex = 180;
			this.buttonPrint.Text = "打印&P";
			this.buttonPrint.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonPrint_MouseMove);
			this.buttonPrint.Click += new System.EventHandler(this.buttonPrint_Click);
			this.buttonPrint.MouseHover += new System.EventHandler(this.buttonPrint_MouseHover);
			this.buttonPrint.MouseLeave += new System.EventHandler(this.buttonPrint_MouseLeave);
			// 
			// labelKeyTip
			// 
			this.labelKeyTip.BackColor = System.Drawing.SystemColors.Info;
			this.labelKeyTip.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.labelKeyTip.Location = new System.Drawing.Point(24, 6);
			this.labelKeyTip.Name = "labelKeyTip";
			this.labelKeyTip.Size = new System.Drawing.Size(62, 16);
			this.labelKeyTip.TabIndex = 518;
			this.labelKeyTip.Text = "Alt+Enter";
			this.labelKeyTip.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.labelKeyTip.Visible = false;
			// 
			// 单内序号
			// 
			this.单内序号.DataPropertyName = "单内序号";
			dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCellStyle2.FormatProvider = new System.Globalization.CultureInfo("zh-CN");
			this.单内序号.DefaultCellStyle = dataGridViewCellStyle2;
			this.单内序号.HeaderText = "序号";
			this.单内序号.Name = "单内序号";
			this.单内序号.ReadOnly = true;
			this.单内序号.Width = 30;
			// 
			// 商品名称
			// 
			this.商品名称.DataPropertyName = "商品名称";
			dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle3.FormatProvider = new System.Globalization.CultureInfo("zh-CN");
			this.商品名称.DefaultCellStyle = dataGridViewCellStyle3;
			this.商品名称.HeaderText = "商品";
			this.商品名称.Name = "商品名称";
			this.商品名称.ReadOnly = true;
			this.商品名称.Width = 300;
			// 
			// 计量单位
			// 
			this.计量单位.DataPropertyName = "计量单位";
			dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCellStyle4.FormatProvider = new System.Globalization.CultureInfo("zh-CN");
			this.计量单位.DefaultCellStyle = dataGridViewCellStyle4;
			this.计量单位.HeaderText = "单位";
			this.计量单位.Name = "计量单位";
			this.计量单位.ReadOnly = true;
			this.计量单位.Width = 50;
			// 
			// 调拨单价
			// 
			this.调拨单价.DataPropertyName = "调拨单价";
			dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
			dataGridViewCellStyle5.Format = "0.00####";
			dataGridViewCellStyle5.FormatProvider = new System.Globalization.CultureInfo("zh-CN");
			dataGridViewCellStyle5.NullValue = null;
			this.调拨单价.DefaultCellStyle = dataGridViewCellStyle5;
			this.调拨单价.HeaderText = "调拨单价";
			this.调拨单价.Name = "调拨单价";
			this.调拨单价.ReadOnly = true;
			// 
			// 调拨数量
			// 
			this.调拨数量.DataPropertyName = "调拨数量";
			dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCellStyle6.Format = "0.######";
			dataGridViewCellStyle6.FormatProvider = new System.Globalization.CultureInfo("zh-CN");
			this.调拨数量.DefaultCellStyle = dataGridViewCellStyle6;
			this.调拨数量.HeaderText = "调拨数量";
			this.调拨数量.Name = "调拨数量";
			this.调拨数量.ReadOnly = true;
			// 
			// 金额
			// 
			this.金额.DataPropertyName = "调拨金额";
			dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
			dataGridViewCellStyle7.Format = "0.00####";
			dataGridViewCellStyle7.FormatProvider = new System.Globalization.CultureInfo("zh-CN");
			dataGridViewCellStyle7.NullValue = null;
			this.金额.DefaultCellStyle = dataGridViewCellStyle7;
			this.金额.HeaderText = "金额";
			this.金额.Name = "金额";
			this.金额.ReadOnly = true;
			// 
			// FormInputRedeploy
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(762, 426);
			this.ControlBox = false;
			this.Controls.Add(this.labelKeyTip);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.buttonPrintPreview);
			this.Controls.Add(this.buttonSaveNew);
			this.Controls.Add(this.buttonSaveClose);
			this.Controls.Add(this.buttonPrint);
			this.Controls.Add(this.buttonCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormInputRedeploy";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "新增调拨单";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormInputRedeploy_FormClosing);
			this.Load += new System.EventHandler(this.FormInputRedeploy_Load);
			this.Activated += new System.EventHandler(this.FormInputRedeploy_Activated);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormInputRedeploy_KeyDown);
			this.groupBox2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dataGridView)).EndInit();
			this.contextMenuStrip.ResumeLayout(false);
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.ResumeLayout(false);

        }
        #endregion       

    }
}
