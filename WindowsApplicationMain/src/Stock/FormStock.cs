/*
 * Runs the purchase-bill window: it lists purchase and return bills for a date range, lets the
 * user add, modify or delete them, and filters them through a side search panel. The grid shows
 * DS, a private copy of FormMain.Stock.StockListDS. Searches read a separate set, DSAll, which
 * carries line-level columns and is cached per date range until any edit or refresh clears Loaded.
 * Modify and delete first find the bill's index in the shared list with GetRowNumber and load the
 * matching StockDetail entry. They then pass warehouse, supplier and account checks, which may
 * restore deleted records once the user agrees. Hover tips show button shortcuts and each bill's
 * detail lines.
 */
using System;
using System.Drawing;
using System.Data;
using System.Globalization;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;

namespace WindowsApplicationMain.Stock
{
  #region FormStock 类定义

  /// <summary>
  /// 商品进货管理
  /// </summary>
  public class FormStock : System.Windows.Forms.Form
  {

    #region 变量

    #region 界面窗口变量
    /// <summary>
    /// 窗口的原始宽度
    /// </summary>
    int WindowWidth;
    /// <summary>
    /// 窗口的原始高度
    /// </summary>
    int WindowHeight;
    #endregion

    #region 界面操作变量
    /// <summary>
    /// 窗口第一次激活
    /// </summary>
    private bool FirstActive = true;
    /// <summary>
    /// 是否已经装载了所有查找依赖的基本信息
    /// </summary>
    bool FinderBaseInfoLoaded;
    /// <summary>
    /// DataGridView 的 Left
    /// </summary>
    int DX;
    /// <summary>
    /// 是否正在重新布置窗口
    /// </summary>
    bool Layoutting;
    /// <summary>
    /// 鼠标的位置
    /// </summary>
    int MouseX;
    /// <summary>
    /// 鼠标的位置
    /// </summary>
    int MouseY;
    #endregion

    #region 查找结果
    /// <summary>
    /// 是否已经查找过满足列表日期要求的进货单列表
    /// </summary>
    private bool Loaded;
    /// <summary>
    /// 在查找窗口指定的条件查找到的进货单
    /// </summary>
    private DataSet DS = new DataSet();
    /// <summary>
    /// 列表排序前当前行的进货单编号
    /// </summary>
    private string CurrentKeyValue = "";
    /// <summary>
    /// 查找到的指定日期范围内的所有进货单列表
    /// </summary>
    private DataSet DSAll = new DataSet();
    /// <summary>
    ///  列表中数据的起始日期
    /// </summary>
    private DateTime DataDateFrom = DateTime.Now;
    /// <summary>
    /// 列表中数据的终止日期
    /// </summary>
    private DateTime DataDateTo = DateTime.Now;
    /// <summary>
    /// 在查找时，列表 operatingMerchandiseID 商品全称输入框中正在操作的商品的内码
    /// </summary>
    private string operatingMerchandiseID = "";

    #endregion

    #region 查找依赖的基本信息
    /// <summary>
    /// 默认大类或商品的名称
    /// </summary>
    private string DefaultCategory = "";
    /// <summary>
    /// 商品全称是否有效
    /// </summary>
    private string merchandiseNameState = "空";
    #endregion

    #endregion

    #region 构造函数

    /// <summary>
    /// 构造函数
    /// </summary>
    public FormStock()
    {

      // InitializeComponent must run first, so the Width and Height captured below are the
      // designer's values.
      InitializeComponent();
      //实现窗体的缩放
      WindowWidth = this.Width;
      // WindowWidth and WindowHeight keep the designer size, read here before FormStock_Activated
      // maximizes the window.
      WindowHeight = this.Height;
    }

    #endregion

    #region 窗口初始化或关闭

    /// <summary>
    /// 窗口装载
    /// </summary>
    /// <param name="sender">事件发出者</param>
    /// <param name="e">事件</param>
    private void FormStock_Load(object sender, System.EventArgs e)
    {
      ClassLibraryCommon.ClassInterface.SetImeToHangul(this.Controls);
      // KeyPreview lets FormStock_KeyDown see each key before the focused control does. This is
      // how Alt+Enter runs a find and plain Enter moves focus from any field.
      KeyPreview = true;
      this.Refresh();

      //设置默认日期范围
      DateTime today = DateTime.Now;
      int year = today.Year;
      int month = DateTime.Now.Month;
      // Builds the first day of the current month as a year/month/01 string and parses it back, so
      // the From picker starts on that day at midnight.
      string sFrom = year.ToString("0000") + "/" + month.ToString("00") + "/01";
      DateTime dFrom = DateTime.Parse(sFrom);
      dateTimePickerFrom.Value = dFrom;

      // The To date is the first of the next month minus one day, i.e. the last day of this month.
      // For December, month 12 + 1 = 13 wraps to 1 and the year goes up by one, so the first of
      // next January minus a day gives the 31st of this December.
      month += 1;
      if (month > 12)
      {
        month = 1;
        year += 1;
      }
      string sTo = year.ToString("0000") + "/" + month.ToString("00") + "/01";
      DateTime dTo = DateTime.Parse(sTo);
      Calendar cal = CultureInfo.InvariantCulture.Calendar;
      DateTime dTo2 = cal.AddDays(dTo, -1);

      dateTimePickerTo.Value = dTo2;

      //重新刷新数据
      FormMain.MerchandiseInfo.MerchandiseListLoaded = false;
      // Clears the shared merchandise-list and category-list loaded flags on
      // FormMain.MerchandiseInfo when this window opens. MerchandiseListLoad is later called by
      // the merchandise chooser and by the name lookup.
      FormMain.MerchandiseInfo.CategoryListLoaded = false;

      // Without modify permission, both buttons and the matching context-menu items stay disabled
      // for the window's life. EnableButtons rechecks the same permission, so it never turns them
      // back on.
      if (!FormMain.currentStaffModifyPermission)
      {
        buttonModify.Enabled = false;
        buttonDelete.Enabled = false;
        删除ToolStripMenuItem.Enabled = false;
        修改ToolStripMenuItem.Enabled = false;
      }
    }

    /// <summary>
    /// 窗口激活
    /// </summary>
    /// <param name="sender">事件发出者</param>
    /// <param name="e">事件</param>
    private void FormStock_Activated(object sender, System.EventArgs e)
    {
      // Activated fires each time the window regains focus. FirstActive limits the maximize and
      // the first list load to the first activation only.
      if (FirstActive)
      {
        FirstActive = false;

        // 设置初始的运行参数
        WindowState = FormWindowState.Maximized;
        this.Refresh();

        // The buttons stay off while the wait message is up and the list loads, so no edit starts
        // on a half-filled grid.
        EnableButtons(false);

        //打开等候指示
        ClassLibraryCommon.ClassWaitMessage classWaitMessage = new ClassLibraryCommon.ClassWaitMessage("正在装载数据，请稍候......");
        classWaitMessage.Show();

        // 装载进货单列表
        RefreshStockList();

        //关闭等候指示
        classWaitMessage.Hide();

        EnableButtons(true);

        // 设置输入焦点
        dataGridViewList.Focus();
      }
    }

    #endregion

    #region 装载进货单列表

    #region RefreshStockList 调用类对象装载进货单信息列表

    /// <summary>
    /// 装载进货单信息
    /// </summary>
    private void RefreshStockList()
    {
      //确认装载进货单的起止日期
      Calendar cal = CultureInfo.InvariantCulture.Calendar;

      // The picked From date is cut to midnight. The end bound is the day after the picked To
      // date, at midnight: a To value of the 31st at 15:00 becomes the 1st of next month at 00:00,
      // so the whole last picked day lies before the bound.
      DateTime dateFrom = dateTimePickerFrom.Value.Date;
      DateTime dateTo = cal.AddDays(dateTimePickerTo.Value.Date, 1);  //截止日期+1天
      string ErrorMessage = "";

      // On success FormMain.Stock.StockListDS holds the bills for the range. GetRowNumber also
      // searches that list, so the grid rows and that list have to stay in step.
      if (FormMain.Stock.Load(dateFrom, dateTo, ref ErrorMessage))
      {
        //将调入的数据显示在列表中
        DS.Clear();
        // DataSet.Copy duplicates schema and rows, so later changes to DS by AddDS, UpdateDS,
        // DeleteDS and FillDSByFilter do not touch the shared list. The Clear before it empties
        // the old set before it is replaced.
        DS = FormMain.Stock.StockListDS.Copy();
        // With column generation off, only the nine designer columns show, each bound by its
        // DataPropertyName to a same-named column of the first table. Extra columns such as 用户编号
        // stay hidden.
        dataGridViewList.AutoGenerateColumns = false;
        dataGridViewList.DataSource = DS;
        dataGridViewList.DataMember = DS.Tables[0].TableName;
      }
      else
      {
        // On failure the grid keeps what it showed before; the code is appended to the error text
        // from Load, and the text is shown.
        ErrorMessage += "错误代码：0503121745。装载进货单失败。\n";
        MessageBox.Show(this, ErrorMessage, "装载进货单列表失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
      }
    }
    #endregion

    #region EnableButtons 使界面功能按钮暂时失效，以便安全操作

    /// <summary>
    /// 使界面功能按钮暂时失效，以便安全操作
    /// </summary>
    /// <param name="State">按钮是否有效</param>
    private void EnableButtons(bool State)
    {
      // Disabling turns off every control listed. Enabling restores them all, but modify and
      // delete only when FormMain.currentStaffModifyPermission is set, matching the restriction in
      // FormStock_Load.
      buttonNew.Enabled = State;
      if (!State)
      {
        buttonModify.Enabled = State;
        buttonDelete.Enabled = State;
      }
      else if (FormMain.currentStaffModifyPermission)
      {
        buttonModify.Enabled = State;
        buttonDelete.Enabled = State;
      }
      buttonOpenFind.Enabled = State;
      buttonRefreshStockList.Enabled = State;
      buttonHelp.Enabled = State;
      buttonClose.Enabled = State;
      dateTimePickerFrom.Enabled = State;
      dateTimePickerTo.Enabled = State;
    }
    #endregion

    #endregion

    #region 按钮：新增、修改、删除、查找

    #region 新增按钮
    /// <summary>
    /// 新增按钮
    /// </summary>
    /// <param name="sender">事件发出者</param>
    /// <param name="e">事件</param>
    private void buttonNew_Click(object sender, System.EventArgs e)
    {
      // An empty bill number opens FormInputStock for a new bill, with this form passed in. The
      // public AddDS, UpdateDS and SelectRow are not called from within this class.
      FormInputStock formInputStock = new FormInputStock(this, "");
      formInputStock.ShowDialog(this);
      // Clearing Loaded makes the next find reload DSAll through LoadData even for the same date
      // range, so a new bill can appear in search results.
      Loaded = false;
      dataGridViewList.Focus();
    }
    #endregion

    #region 修改按钮
    /// <summary>
    /// 修改按钮
    /// </summary>
    /// <param name="sender">事件发出者</param>
    /// <param name="e">事件</param>
    private void buttonModify_Click(object sender, System.EventArgs e)
    {
      string ErrorMessage = "";

      // 确认是否有选定的列
      if (dataGridViewList.CurrentRow != null)
      {
        //找到当前所选中的进货单，并且进入进货单输入界面
        string StockID = dataGridViewList[0, dataGridViewList.CurrentCellAddress.Y].Value as string;
        // Column 0 is the bill-number column; its value is read as a string and trimmed before the
        // lookup.
        StockID = StockID.Trim();
        int RowNumber = -1;
        string BargainerName = "";
        string AccountName = "";
        // GetRowNumber returns the bill's index in FormMain.Stock.StockListDS plus its supplier
        // and account names. The index is then used on FormMain.Stock.StockDetail, which this code
        // treats as parallel to that list's rows.
        GetRowNumber(StockID, ref RowNumber, ref BargainerName, ref AccountName);

        // 检查此项数据在基础数据列表中是否存在或是否失效，如果已经失效，则重新置为有效
        ClassLibraryOperation.Stock.ClassStockDetail StockDetail = (ClassLibraryOperation.Stock.ClassStockDetail)FormMain.Stock.StockDetail[RowNumber];

        // The detail lines have to load first, because WarehouseExist reads the warehouse names
        // from them.
        if (StockDetail.Load(ref ErrorMessage))
        {
          // The three checks are chained with else-if, so each runs only if the previous one
          // passed. Any of them may ask to restore a deleted warehouse, supplier or account; a
          // refusal or a failed restore stops the edit.
          bool AllLoaded = true;

          // 检查相关的入库信息
          if (!WarehouseExist(StockDetail, ref ErrorMessage))
          {
            AllLoaded = false;
          }

          // 检查往来单位信息
          else if (!BargainerExist(BargainerName, ref ErrorMessage))
          {
            AllLoaded = false;
          }

          // 检查资金账户信息
          else if (!AccountExist(AccountName, ref ErrorMessage))
          {
            AllLoaded = false;
          }

          if (AllLoaded)
          {
            // The input form opens with the bill number so it edits that bill. Loaded is cleared
            // afterwards whatever the dialog result.
            FormInputStock formInputStock = new FormInputStock(this, StockID);
            formInputStock.ShowDialog(this);
            Loaded = false;
          }
        }
        else
        {
          ErrorMessage += "错误代码：0511221808。装载进货单详细列表失败。\n";
          MessageBox.Show(this, ErrorMessage, "装载进货单详细列表失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

      }
      else
      {
        MessageBox.Show(this, "请先选择需要修改的进货单。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
      }
      dataGridViewList.Focus();
    }
    #endregion

    #region SelectRow 在当前列表中定位指定的进货单
    /// <summary>
    /// 在当前列表中定位指定的进货单
    /// </summary>
    public void SelectRow(string StockID)
    {
      // Compares column 0 case-insensitively and makes the first match current. If nothing
      // matches, the current cell is left as it was.
      for (int i = 0; i < dataGridViewList.RowCount; i++)
      {
        if (StockID.ToUpper() == dataGridViewList[0, i].Value.ToString().ToUpper())
        {
          dataGridViewList.CurrentCell = dataGridViewList[0, i];
          break;
        }
      }
    }
    #endregion

    #region 删除进货单
    /// <summary>
    /// 删除进货单
    /// </summary>
    /// <param name="sender">事件发出者</param>
    /// <param name="e">事件</param>
    private void buttonDelete_Click(object sender, System.EventArgs e)
    {
      // 确认是否有选定的列
      if (dataGridViewList.CurrentRow != null)
      {
        //找到当前所选中的进货单
        string StockID = dataGridViewList["进货单编号", dataGridViewList.CurrentCellAddress.Y].Value as string;
        // Cells are read here by column name. This works because each designer column's Name
        // equals its data column name.
        string BusinessType = dataGridViewList["业务类型", dataGridViewList.CurrentCellAddress.Y].Value as string;
        StockID = StockID.Trim();
        DialogResult dlgResult;
        // Only a type of exactly 进货 gets the purchase-bill wording; every other type, such as 退货,
        // gets the return-bill prompt.
        if (BusinessType == "进货")
        {
          dlgResult = MessageBox.Show(this, "是否删除进货单编号为 “" + StockID + "” 的进货单？\n删除进货单时，系统会自动退回和该进货单有关的所有账目。\n删除操作是不可恢复的，请确认是否删除。", "请确认删除",
            MessageBoxButtons.YesNo, MessageBoxIcon.Question);
        }
        else
        {
          dlgResult = MessageBox.Show(this, "是否删除退货单编号为 “" + StockID + "” 的退货单？\n删除退货单时，系统会自动退回和该退货单有关的所有账目。\n删除操作是不可恢复的，请确认是否删除。", "请确认删除",
            MessageBoxButtons.YesNo, MessageBoxIcon.Question);
        }

        if (dlgResult == DialogResult.Yes)
        {
          string ErrorMessage = "";

          // 检查相关的信息是否存在
          int RowNumber = -1;
          string BargainerName = "";
          string AccountName = "";
          // Uses the same lookup and checks as modify: a deleted warehouse, supplier or account
          // must be restored, with the user's consent, before the bill can be deleted.
          GetRowNumber(StockID, ref RowNumber, ref BargainerName, ref AccountName);

          ClassLibraryOperation.Stock.ClassStockDetail StockDetail = (ClassLibraryOperation.Stock.ClassStockDetail)FormMain.Stock.StockDetail[RowNumber];

          if (StockDetail.Load(ref ErrorMessage))
          {
            bool AllLoaded = true;

            // 检查相关的入库信息
            if (!WarehouseExist(StockDetail, ref ErrorMessage))
            {
              AllLoaded = false;
            }

            // 检查往来单位信息
            else if (!BargainerExist(BargainerName, ref ErrorMessage))
            {
              AllLoaded = false;
            }

            // 检查资金账户信息
            else if (!AccountExist(AccountName, ref ErrorMessage))
            {
              AllLoaded = false;
            }

            if (AllLoaded)
            {
              // DeleteStock removes the bill from storage and from DS. Loaded is cleared so DSAll
              // is reloaded on the next find.
              if (DeleteStock(StockID, ref ErrorMessage))
              {
                // 重新装载数据
                Loaded = false;
                dataGridViewList.Focus();
              }
              else
              {
                MessageBox.Show(this, ErrorMessage, "删除进货单失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                dataGridViewList.Focus();
              }
            }
          }
          else
          {
            ErrorMessage += "错误代码：0511141736。装载进货单详细列表失败。\n";
            MessageBox.Show(this, ErrorMessage, "装载进货单详细列表失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
          }
        }
      }
      else
      {
        MessageBox.Show(this, "请先选择需要删除的进货单。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
      }
      dataGridViewList.Focus();
    }
    #endregion

    #region 查找进货单

    #region buttonClose_Click 关闭事件

    /// <summary>
    /// 关闭事件
    /// </summary>
    /// <param name="sender">事件发出者</param>
    /// <param name="e">事件</param>
    private void buttonClose_Click(object sender, System.EventArgs e)
    {
      Close();
    }
    #endregion

    #region DeleteStock 删除指定的商品进货单

    /// <summary>
    /// 删除指定的商品进货单
    /// </summary>
    /// <param name="StockID">商品进货单编号</param>
    /// <param name="ErrorMessage">错误信息</param>
    /// <returns>是否成功</returns>
    public bool DeleteStock(string StockID, ref string ErrorMessage)
    {
      // Success stays false unless FormMain.Stock.Delete returns true. On failure ErrorMessage
      // carries that call's text back to the caller, which shows it.
      bool Success = false;

      // 打开等候指示
      ClassLibraryCommon.ClassWaitMessage classWaitMessage = new ClassLibraryCommon.ClassWaitMessage("正在删除数据，请稍候......");
      classWaitMessage.Show();

      // 调用数据对象将数据删除
      if (FormMain.Stock.Delete(StockID, ref ErrorMessage))
      {
        // The local row is removed only after the storage delete succeeds, which keeps DS in line
        // with the stored bills.
        DeleteDS(StockID);
        Success = true;
        // After the removal, the row at the grid's current cell position, if there is one, is
        // marked selected. A value of -1 means there is no current cell.
        int RowPosition1 = dataGridViewList.CurrentCellAddress.Y;
        if (RowPosition1 >= 0)
          dataGridViewList.Rows[RowPosition1].Selected = true;
      }

      // 关闭等候指示
      classWaitMessage.Hide();

      return Success;
    }
    #endregion

    #region AddDS、UpdateDS、DeleteDS 同步缓存中的进货信息，使之与新设定的一致
    /// <summary>
    /// 同步缓存中的进货信息，新增加的项目
    /// </summary>
    /// <param name="StockID">进货单编号</param>
    public void AddDS(string StockID)
    {
      // Copies a bill already present in the shared list into DS, so the grid shows it without a
      // full reload. If the bill number is not found there, nothing is added.
      DataRow[] drs;
      // The number is quoted with single quotes doubled: a'1 becomes 进货单编号='a''1'.
      string SearchString = "进货单编号='" + EscapeFilterValue(StockID) + "'";
      drs = FormMain.Stock.StockListDS.Tables[0].Select(SearchString);
      if (drs.Length > 0)
      {
        DataRow dr = DS.Tables[0].NewRow();
        // Eleven columns are copied, including 用户编号, which has no grid column.
        dr["用户编号"] = drs[0]["用户编号"];
        dr["进货单编号"] = drs[0]["进货单编号"];
        dr["进货日期"] = drs[0]["进货日期"];
        dr["业务类型"] = drs[0]["业务类型"];
        dr["供货商"] = drs[0]["供货商"];
        dr["总金额"] = drs[0]["总金额"];
        dr["结算状态"] = drs[0]["结算状态"];
        dr["付款金额"] = drs[0]["付款金额"];
        dr["货款支出账户"] = drs[0]["货款支出账户"];
        dr["经手人"] = drs[0]["经手人"];
        dr["备注"] = drs[0]["备注"];

        // 插入的位置
        int Position = -1;
        // The row goes before the first existing row whose number compares greater, which keeps DS
        // in bill-number order if it already was. With A1 and A3 present, A2 is inserted at index
        // 1; A4 finds no greater row and is appended. string.CompareTo compares
        // culture-sensitively.
        for (int i = 0; i < DS.Tables[0].Rows.Count; i++)
        {
          string StockIDItem = DS.Tables[0].Rows[i]["进货单编号"].ToString();
          if (StockIDItem.CompareTo(StockID) > 0)
          {
            Position = i;
            break;
          }
        }

        if (Position >= 0)
          DS.Tables[0].Rows.InsertAt(dr, Position);
        else
          DS.Tables[0].Rows.Add(dr);
      }
    }

    /// <summary>
    /// 同步缓存中的进货信息，所选项目
    /// </summary>
    /// <param name="OldStockID">原来的商品进货单编号</param>
    /// <param name="StockID">商品进货单编号</param>
    /// <param name="StockDate">进货日期</param>
    /// <param name="Type">业务类型</param>
    /// <param name="Vendor">供货商</param>
    /// <param name="Money">总金额</param>
    /// <param name="State">结算状态</param>
    /// <param name="PaiedMoney">付款金额</param>
    /// <param name="Account">货款支出账户</param>
    /// <param name="Staff">经手人</param>
    /// <param name="Memo">备注</param>

    public void UpdateDS(string OldStockID, string StockID, DateTime StockDate, string Type, string Vendor, decimal Money, string State, decimal PaiedMoney, string Account, string Staff, string Memo)
    {
      // Finds the row by the old bill number, trimmed and case-insensitive, and overwrites ten
      // columns, the bill number among them, so a renumbered bill keeps its grid position. Only
      // the first match changes, no match changes nothing, and 用户编号 is left as it was.
      for (int i = 0; i < DS.Tables[0].Rows.Count; i++)
      {
        if ((DS.Tables[0].Rows[i]["进货单编号"].ToString().Trim().ToUpper() == OldStockID.Trim().ToUpper()))
        {
          DS.Tables[0].Rows[i]["进货单编号"] = StockID;
          DS.Tables[0].Rows[i]["进货日期"] = StockDate;
          DS.Tables[0].Rows[i]["业务类型"] = Type;
          DS.Tables[0].Rows[i]["供货商"] = Vendor;
          DS.Tables[0].Rows[i]["总金额"] = Money;
          DS.Tables[0].Rows[i]["结算状态"] = State;
          DS.Tables[0].Rows[i]["付款金额"] = PaiedMoney;
          DS.Tables[0].Rows[i]["货款支出账户"] = Account;
          DS.Tables[0].Rows[i]["经手人"] = Staff;
          DS.Tables[0].Rows[i]["备注"] = Memo;

          break;
        }
      }

    }

    /// <summary>
    /// 删除缓存中的商品进货信息
    /// </summary>
    /// <param name="StockID">要删除的商品进货单编号</param>
    public void DeleteDS(string StockID)
    {
      // Removes only the first row matching the trimmed, case-insensitive bill number; with no
      // match DS is unchanged. Breaking right after RemoveAt means no index is used after the rows
      // shift.
      for (int i = 0; i < DS.Tables[0].Rows.Count; i++)
      {
        if ((DS.Tables[0].Rows[i]["进货单编号"].ToString().Trim().ToUpper() == StockID.Trim().ToUpper()))
        {
          DS.Tables[0].Rows.RemoveAt(i);
          break;
        }
      }
    }
    #endregion

    #region dataGridViewList_CellDoubleClick 双击单元格
    /// <summary>
    /// 双击单元格
    /// </summary>
    /// <param name="sender">事件发出者</param>
    /// <param name="e">事件</param>
    private void dataGridViewList_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
    {
      // A row index of -1 is the header, which is ignored. Checking buttonModify.Enabled makes a
      // double-click obey both the permission and the busy state.
      if (e.RowIndex >= 0)
        if (buttonModify.Enabled)
          buttonModify_Click(sender, e);
    }
    #endregion

    #region FormStock_KeyDown 响应功能键操作快捷键
    /// <summary>
    /// 窗口的键盘响应
    /// </summary>
    /// <param name="sender">事件发出者</param>
    /// <param name="e">事件</param>
    private void FormStock_KeyDown(object sender, KeyEventArgs e)
    {
      // With KeyPreview on, this runs before the focused control's handler. Alt+Enter is marked
      // handled so the control does not also get it, then runs a find with the panel's values.
      if (e.Alt)
      {
        if (e.KeyCode == Keys.Return)
        {
          e.Handled = true;
          buttonFind_Click(sender, e);
        }
      }
      else
      {
        if (e.KeyCode == Keys.Return)
        {
          // Plain Enter queues a Tab so focus moves to the next field. The key is not marked
          // handled, so the focused control's own KeyDown, such as the grid's or a range box's,
          // still runs.
          SendKeys.Send("{TAB}");
        }
      }
    }
    #endregion

    #region buttonRefreshStockList_Click 刷新进货单列表
    /// <summary>
    /// 刷新进货单列表
    /// </summary>
    /// <param name="sender">事件发出者</param>
    /// <param name="e">事件</param>
    private void buttonRefreshStockList_Click(object sender, System.EventArgs e)
    {
      EnableButtons(false);

      //打开等候指示
      ClassLibraryCommon.ClassWaitMessage classWaitMessage = new ClassLibraryCommon.ClassWaitMessage("正在装载数据，请稍候......");
      classWaitMessage.Show();

      // 装载进货单列表
      FormMain.Stock.Loaded = false;
      // Both loaded flags are cleared: the shared stock object's before RefreshStockList calls its
      // Load, and this form's, so the next find reloads DSAll.
      Loaded = false;
      RefreshStockList();

      //关闭等候指示
      classWaitMessage.Hide();

      EnableButtons(true);
    }
    #endregion

    #region 弹出菜单的操作
    /// <summary>
    /// 弹出菜单的“新增”事件
    /// </summary>
    /// <param name="sender">事件发出者</param>
    /// <param name="e">事件</param>
    private void 新增ToolStripMenuItem_Click(object sender, System.EventArgs e)
    {
      buttonNew_Click(sender, e);
    }

    /// <summary>
    /// 弹出菜单的“修改”事件
    /// </summary>
    /// <param name="sender">事件发出者</param>
    /// <param name="e">事件</param>
    private void 修改ToolStripMenuItem_Click(object sender, System.EventArgs e)
    {
      // The context-menu items reuse the button handlers. 修改 and 删除 are disabled in FormStock_Load
      // when modify permission is lacking.
      buttonModify_Click(sender, e);
    }

    /// <summary>
    /// 弹出菜单的“删除”事件
    /// </summary>
    /// <param name="sender">事件发出者</param>
    /// <param name="e">事件</param>
    private void 删除ToolStripMenuItem_Click(object sender, System.EventArgs e)
    {
      buttonDelete_Click(sender, e);
    }
    #endregion

    #region 界面的快捷键提示
    /// <summary>
    /// The tip appears 20 pixels right of and below the last pointer position recorded by the
    /// button's MouseMove. Its text names the Alt shortcut that the &amp; in the button caption
    /// creates; each toolbar button below follows the same pattern.
    /// </summary>
    private void buttonNew_MouseHover(object sender, System.EventArgs e)
    {
      labelKeyTip.Left = MouseX + 20;
      labelKeyTip.Top = MouseY + 20;
      labelKeyTip.Text = "Alt+N";
      labelKeyTip.Show();
    }

    private void buttonNew_MouseLeave(object sender, System.EventArgs e)
    {
      labelKeyTip.Hide();
    }

    /// <summary>
    /// Converts the pointer's X from button to form coordinates by adding the button's Left. Y
    /// stays button-relative, which is close to form coordinates because the top-row buttons sit at
    /// Top 6.
    /// </summary>
    private void buttonNew_MouseMove(object sender, MouseEventArgs e)
    {
      MouseX = e.X + this.buttonNew.Left;
      MouseY = e.Y;
    }

    private void buttonModify_MouseHover(object sender, System.EventArgs e)
    {
      labelKeyTip.Left = MouseX + 20;
      labelKeyTip.Top = MouseY + 20;
      labelKeyTip.Text = "Alt+M";
      labelKeyTip.Show();
    }

    private void buttonModify_MouseLeave(object sender, System.EventArgs e)
    {
      labelKeyTip.Hide();
    }

    private void buttonModify_MouseMove(object sender, MouseEventArgs e)
    {
      MouseX = e.X + this.buttonModify.Left;
      MouseY = e.Y;
    }

    private void buttonDelete_MouseHover(object sender, System.EventArgs e)
    {
      labelKeyTip.Left = MouseX + 20;
      labelKeyTip.Top = MouseY + 20;
      labelKeyTip.Text = "Alt+D";
      labelKeyTip.Show();
    }

    private void buttonDelete_MouseLeave(object sender, System.EventArgs e)
    {
      labelKeyTip.Hide();
    }

    private void buttonDelete_MouseMove(object sender, MouseEventArgs e)
    {
      MouseX = e.X + this.buttonDelete.Left;
      MouseY = e.Y;
    }

    private void buttonOpenFind_MouseHover(object sender, System.EventArgs e)
    {
      labelKeyTip.Left = MouseX + 20;
      labelKeyTip.Top = MouseY + 20;
      labelKeyTip.Text = "Alt+F";
      labelKeyTip.Show();
    }

    private void buttonOpenFind_MouseLeave(object sender, System.EventArgs e)
    {
      labelKeyTip.Hide();
    }

    private void buttonOpenFind_MouseMove(object sender, MouseEventArgs e)
    {
      MouseX = e.X + this.buttonOpenFind.Left;
      MouseY = e.Y;
    }

    private void buttonHelp_MouseHover(object sender, System.EventArgs e)
    {
      labelKeyTip.Left = MouseX + 20;
      labelKeyTip.Top = MouseY + 20;
      labelKeyTip.Text = "Alt+H";
      labelKeyTip.Show();
    }

    private void buttonHelp_MouseLeave(object sender, System.EventArgs e)
    {
      labelKeyTip.Hide();
    }

    private void buttonHelp_MouseMove(object sender, MouseEventArgs e)
    {
      MouseX = e.X + this.buttonHelp.Left;
      MouseY = e.Y;
    }

    private void buttonClose_MouseHover(object sender, System.EventArgs e)
    {
      labelKeyTip.Left = MouseX + 20;
      labelKeyTip.Top = MouseY + 20;
      labelKeyTip.Text = "Alt+Q";
      labelKeyTip.Show();
    }

    private void buttonClose_MouseLeave(object sender, System.EventArgs e)
    {
      labelKeyTip.Hide();
    }

    private void buttonClose_MouseMove(object sender, MouseEventArgs e)
    {
      // The extra -64, the width of labelKeyTip, places the tip further left for this
      // right-anchored button.
      MouseX = e.X + this.buttonClose.Left - 64;
      MouseY = e.Y;
    }

    private void buttonRefreshStockList_MouseHover(object sender, System.EventArgs e)
    {
      labelKeyTip.Left = MouseX + 20;
      labelKeyTip.Top = MouseY + 20;
      labelKeyTip.Text = "Alt+R";
      labelKeyTip.Show();
    }

    private void buttonRefreshStockList_MouseLeave(object sender, System.EventArgs e)
    {
      labelKeyTip.Hide();
    }

    private void buttonRefreshStockList_MouseMove(object sender, MouseEventArgs e)
    {
      MouseX = e.X + this.buttonRefreshStockList.Left;
      // Adds 32 to Y because this button sits at Top 35, below the top row, so the tip lands near
      // it.
      MouseY = e.Y + 32;
    }

    /// <summary>
    /// The search-panel buttons show no shortcut tip; their hover, leave and move handlers are
    /// empty.
    /// </summary>
    private void buttonClear_MouseHover(object sender, System.EventArgs e)
    {
    }

    private void buttonClear_MouseLeave(object sender, System.EventArgs e)
    {
    }

    private void buttonClear_MouseMove(object sender, MouseEventArgs e)
    {
    }

    private void buttonFind_MouseHover(object sender, System.EventArgs e)
    {
    }

    private void buttonFind_MouseLeave(object sender, System.EventArgs e)
    {
    }

    private void buttonFind_MouseMove(object sender, MouseEventArgs e)
    {
    }
    #endregion

    #region 主窗口列表中的快捷键响应
    /// <summary>
    /// 对主窗口列表中键盘按键的响应
    /// </summary>
    /// <param name="sender">事件发出者</param>
    /// <param name="e">事件</param>
    private void dataGridViewList_KeyDown(object sender, KeyEventArgs e)
    {
      // Insert opens a new bill without checking buttonNew. Delete runs only while the delete
      // button is enabled.
      if (e.KeyCode == Keys.Insert)
      {
        buttonNew_Click(sender, e);
      }
      else if (e.KeyCode == Keys.Delete)
      {
        if (buttonDelete.Enabled)
          buttonDelete_Click(sender, e);
      }
      else if (e.KeyCode == Keys.Return)
      {
        // Enter is marked handled, so the grid does not move down a row on its own. It then opens
        // the current bill for modification if allowed.
        e.Handled = true;
        if (buttonModify.Enabled)
          buttonModify_Click(sender, e);
      }
    }
    #endregion

    #region dataGridViewList_MouseDown 对主窗口列表中鼠标按键的响应
    /// <summary>
    /// 对主窗口列表中鼠标按键的响应
    /// </summary>
    /// <param name="sender">事件发出者</param>
    /// <param name="e">事件</param>
    private void dataGridViewList_MouseDown(object sender, MouseEventArgs e)
    {
      // On a right-click over a row, the modify and delete menu items (items 1 and 2) are shown.
      // The clicked row becomes current unless already selected, so the menu acts on the row under
      // the pointer. Over empty space only 新增 remains visible.
      if (e.Button == MouseButtons.Right)
      {
        DataGridView.HitTestInfo hitTest = dataGridViewList.HitTest(e.X, e.Y);
        if (hitTest.RowIndex >= 0)
        {
          contextMenuStrip.Items[1].Visible = true;
          contextMenuStrip.Items[2].Visible = true;

          if (!dataGridViewList.Rows[hitTest.RowIndex].Selected)
            dataGridViewList.CurrentCell = dataGridViewList[0, hitTest.RowIndex];
        }
        else
        {
          contextMenuStrip.Items[1].Visible = false;
          contextMenuStrip.Items[2].Visible = false;
        }
      }
      else if (e.Button == MouseButtons.Left)
      {
        DataGridView.HitTestInfo hitTest = dataGridViewList.HitTest(e.X, e.Y);
        // A left-click on a column header comes before the grid sorts. The current bill number is
        // saved here so SetListFoucs can find it again after the Sorted event.
        if (hitTest.Type == DataGridViewHitTestType.ColumnHeader && dataGridViewList.CurrentRow != null)
        {
          CurrentKeyValue = dataGridViewList[0, dataGridViewList.CurrentCellAddress.Y].Value as string;
        }
      }
    }
    #endregion

    #region SetListFoucs 排序后重新定位到原来的进货单
    private void SetListFoucs()
    {

      // Compares column 0 exactly and case-sensitively with the saved number. If nothing matches,
      // the grid keeps the current cell it chose while sorting.
      for (int i = 0; i < dataGridViewList.RowCount; i++)
      {
        if (dataGridViewList[0, i].Value.ToString() == CurrentKeyValue)
        {
          dataGridViewList.CurrentCell = dataGridViewList[0, i];
          break;
        }
      }
    }
    #endregion

    #region dataGridViewList_Sorted 在右侧界面当前列表发生排序时保证输入焦点自动落在原来改行的位置处

    /// <summary>
    /// 在右侧界面当前列表发生排序时保证输入焦点自动落在原来改行的位置处
    /// </summary>
    /// <param name="sender">事件发出者</param>
    /// <param name="e">事件</param>
    private void dataGridViewList_Sorted(object sender, System.EventArgs e)
    {
      SetListFoucs();
    }
    #endregion

    #region dataGridViewList_ColumnWidthChanged 自动列宽度

    /// <summary>
    /// 界面重新布局
    /// </summary>
    /// <param name="sender">事件发出者</param>
    /// <param name="e">事件</param>
    private void dataGridViewList_Resize(object sender, System.EventArgs e)
    {
      // Layoutting stays raised while the helper resizes columns, so the ColumnWidthChanged events
      // those changes raise skip another resize instead of recursing.
      Layoutting = true;
      ClassLibraryCommon.ClassInterface.ResizeDataGridView(ref dataGridViewList);
      Layoutting = false;
    }

    /// <summary>
    /// 界面重新布局
    /// </summary>
    /// <param name="sender">事件发出者</param>
    /// <param name="e">事件</param>
    private void dataGridViewList_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
    {
      // A user dragging a column edge triggers a full re-layout; width changes made during a
      // layout are ignored.
      if (!Layoutting)
      {
        Layoutting = true;
        ClassLibraryCommon.ClassInterface.ResizeDataGridView(ref dataGridViewList);
        Layoutting = false;
      }
    }
    #endregion

    #endregion

    #endregion

    #region buttonOpenFind_Click 打开或关闭查找框
    /// <summary>
    /// 打开查找框
    /// </summary>
    /// <param name="sender">事件发出者</param>
    /// <param name="e">事件</param>
    private void buttonOpenFind_Click(object sender, System.EventArgs e)
    {
      // The button caption doubles as the open/closed state. The & before F is also the Alt+F
      // mnemonic, so the compared text must match the caption exactly.
      if (buttonOpenFind.Text == "打开查找&F")
      {
        //装载用于查找的往来单位基本信息(操作员，往来单位)
        if (!FinderBaseInfoLoaded)
        {
          //打开等候指示
          ClassLibraryCommon.ClassWaitMessage classWaitMessage = new ClassLibraryCommon.ClassWaitMessage("正在装载数据，请稍候......");
          classWaitMessage.Show();

          //开始装载
          LoadFinderBaseInfo();
          // The staff, supplier and account lists load only on the first open. The flag is set
          // even if a load failed, so they are not retried in this window.
          FinderBaseInfoLoaded = true;

          //关闭等候指示
          classWaitMessage.Hide();
        }

        buttonOpenFind.Text = "关闭查找&F";
        panelFind.Show();
        // DX keeps the grid's Left so that closing can put it back. The grid moves right by the
        // panel width and narrows by the same amount: with designer values, Left 6 becomes 6 + 171
        // = 177 and width 763 becomes 592.
        DX = dataGridViewList.Left;
        this.dataGridViewList.Left = panelFind.Location.X + panelFind.Size.Width;
        this.dataGridViewList.Width -= panelFind.Size.Width;
        this.panelFind.Top = this.dataGridViewList.Top;
        this.panelFind.Height = this.dataGridViewList.Height;

        // The search range starts as the list range. The list pickers and the refresh button are
        // then disabled, because finds use the panel's own pickers.
        dateTimePickerFindFrom.Value = dateTimePickerFrom.Value;
        dateTimePickerFindTo.Value = dateTimePickerTo.Value;

        Layoutting = true;
        ClassLibraryCommon.ClassInterface.ResizeDataGridView(ref dataGridViewList);
        Layoutting = false;

        dateTimePickerFrom.Enabled = false;
        dateTimePickerTo.Enabled = false;
        buttonRefreshStockList.Enabled = false;
        // Conditions are cleared on every open, so a search starts from 全部 and empty boxes.
        buttonClear_Click(sender, e);

        dateTimePickerFindFrom.Focus();
      }
      else
      {
        buttonOpenFind.Text = "打开查找&F";
        panelFind.Hide();
        // Closing reverses the open: the grid's Left comes back from DX, its width grows back by
        // the panel width, and the list controls are enabled again. DS keeps the last search
        // result until the next refresh.
        this.dataGridViewList.Left = this.DX;
        this.dataGridViewList.Width += panelFind.Size.Width;
        this.panelFind.Top = this.dataGridViewList.Top;

        Layoutting = true;
        ClassLibraryCommon.ClassInterface.ResizeDataGridView(ref dataGridViewList);
        Layoutting = false;

        dateTimePickerFrom.Enabled = true;
        dateTimePickerTo.Enabled = true;
        buttonRefreshStockList.Enabled = true;
      }
    }
    #endregion

    #region LoadFinderBaseInfo 装载用于查找的往来单位基本信息(操作员，往来单位)
    /// <summary>
    /// 装载用于查找的往来单位基本信息(操作员，往来单位)
    /// </summary>
    private void LoadFinderBaseInfo()
    {
      // 装载操作员列表信息
      LoadStaffList();  //装载操作员列表信息
      // Each combo starts on its first item, the same index buttonClear later restores.
      comboBoxStaff.SelectedIndex = 0;

      // 装载往来单位列表信息
      LoadVendorList();  //装载往来单位列表信息
      comboBoxVendor.SelectedIndex = 0;

      // 装载往来账户列表
      LoadAccountList();
      comboBoxAccount.SelectedIndex = 0;

      //初始化业务类型
      comboBoxBusinessType.SelectedIndex = 0;
    }
    #endregion

    #region LoadStaffList 装载操作员列表信息
    /// <summary>
    /// 装载操作员列表信息
    /// </summary>
    private void LoadStaffList()
    {
      // 装载操作员信息
      string ErrorMessage = "";
      // The staff and supplier fills pass 1 as a second argument; the account fill is called
      // without it.
      if (FormMain.Staff.Load(ref ErrorMessage))
        FormMain.Staff.FillComboBox(ref comboBoxStaff, 1);
      else
      {
        ErrorMessage += "错误代码：0503142038。装载员工信息列表失败。\n";
        MessageBox.Show(this, ErrorMessage, "装载员工信息列表失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
      }
    }
    #endregion

    #region LoadVendorList 装载往来单位列表信息
    /// <summary>
    /// 装载往来单位列表信息
    /// </summary>
    private void LoadVendorList()
    {
      string ErrorMessage = "";
      // The supplier list loads with the arguments shown. On failure the combo is left unfilled
      // and a code is appended to the message.
      if (FormMain.Bargainer.Load("是", "%", "%", "%", ref ErrorMessage))
        FormMain.Bargainer.FillComboBox(ref comboBoxVendor,1);
      else
      {
        ErrorMessage += "错误代码：0503142040。装载供货商信息列表失败。\n";
        MessageBox.Show(this, ErrorMessage, "装载供货商信息列表失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
      }
    }
    #endregion

    #region LoadAccountList 装载资金账户列表信息
    /// <summary>
    /// 装载资金账户列表信息
    /// </summary>
    private void LoadAccountList()
    {
      string ErrorMessage = "";
      if (FormMain.Account.Load(ref ErrorMessage))
        FormMain.Account.FillComboBox(ref comboBoxAccount);
      else
      {
        ErrorMessage += "错误代码：0503142042。装载资金账户信息列表失败。\n";
        MessageBox.Show(this, ErrorMessage, "装载资金账户信息列表失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
      }
    }
    #endregion

    #region 输入控件事件处理

    #region FormStock_Resize 窗口大小发生变化

    /// <summary>
    /// 窗口大小发生变化
    /// </summary>
    /// <param name="sender">事件发出者</param>
    /// <param name="e">事件</param>
    private void FormStock_Resize(object sender, System.EventArgs e)
    {
    }
    #endregion

    #region 商品全称输入
    /// <summary>
    /// 商品全称文本框的按键事件
    /// </summary>
    /// <param name="sender">事件发出者</param>
    /// <param name="e">事件</param>
    private void textBoxMerchandiseName_KeyDown(object sender, KeyEventArgs e)
    {
    }

    /// <summary>
    /// 商品全称选择按钮
    /// </summary>
    /// <param name="sender">事件发出者</param>
    /// <param name="e">事件</param>
    private void buttonSelectMerchandise_Click(object sender, System.EventArgs e)
    {
      string ErrorMessage = "";

      // operatingMerchandiseID becomes whatever the chooser returned; an empty ErrorMessage is
      // taken as success.
      operatingMerchandiseID = ChooseMerchandiseInTree(DefaultCategory, ref ErrorMessage);

      if (ErrorMessage == "")
      {
        // DefaultCategory is set to the chosen item's category code, so the next chooser opens
        // there. Setting Text fires textBoxMerchandiseName_TextChanged, which marks the name 尚未检查,
        // so 有效 has to be assigned after it.
        DefaultCategory = FormMain.MerchandiseInfo.GetMerchandiseCategoryCode(operatingMerchandiseID);
        textBoxMerchandiseName.Text = FormMain.MerchandiseInfo.GetMerchandiseShowName(operatingMerchandiseID);
        merchandiseNameState = "有效";
      }
      else
      {
        MessageBox.Show(this, ErrorMessage, "选择商品失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        merchandiseNameState = "无效";
      }
    }

    /// <summary>
    /// 按商品选择按钮
    /// </summary>
    /// <param name="DefaultCategoryName">默认选择的商品大类名称</param>
    /// <param name="ErrorMessage">错误信息</param>
    /// <returns>商品内码</returns>
    private string ChooseMerchandiseInTree(string DefaultCategoryName, ref string ErrorMessage)
    {
      string ReturnMerchandiseID = "";

      // 装载商品价格信息列表(只包括有效的)
      if (FormMain.MerchandiseInfo.MerchandiseListLoad("是", ref ErrorMessage))
      {
        // The tree chooser is modal. The selected ID is read from FormMain.ChoosedMerchandiseID
        // after it closes, and the form is then disposed. If the list fails to load, the result is
        // an empty string and a code is added to the error.
        FormChooseMerchandiseInTree formSelectMerchInfoByTree = new FormChooseMerchandiseInTree(DefaultCategoryName, "");
        formSelectMerchInfoByTree.ShowDialog(this);
        ReturnMerchandiseID = FormMain.ChoosedMerchandiseID;
        formSelectMerchInfoByTree.Dispose();
      }
      else
      {
        ErrorMessage += "错误代码：0508102352。装载商品基本信息列表失败。\n";
      }

      return ReturnMerchandiseID;
    }
    #endregion

    #region 总金额范围文本框值正确性检查
    /// <summary>
    /// 总金额范围文本框（从）值正确性检查
    /// </summary>
    /// <param name="sender">事件发出者</param>
    /// <param name="e">事件</param>
    private void textBoxMoneyFrom_KeyDown(object sender, KeyEventArgs e)
    {
      // Acts on Enter only. An empty box is allowed and means no bound. Otherwise the text must
      // pass IsValidNumber; on failure it is selected and focus returns for correction. The other
      // range boxes follow the same pattern.
      if (e.KeyCode == Keys.Return)
      {
        if (textBoxMoneyFrom.Text.Trim() != "")
        {
          if (!ClassLibraryCommon.ClassData.IsValidNumber(textBoxMoneyFrom.Text.Trim()))
          {
            MessageBox.Show(this, "总金额必须是不大于14位的数字（不含正负号和小数点，小数点后最多支持6位），请重新输入。", "金额无效", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            textBoxMoneyFrom.SelectAll();
            textBoxMoneyFrom.Focus();
            e.Handled = true;
          }
        }
      }
    }

    /// <summary>
    /// 总金额范围文本框值（到）正确性检查
    /// </summary>
    /// <param name="sender">事件发出者</param>
    /// <param name="e">事件</param>
    private void textBoxMoneyTo_KeyDown(object sender, KeyEventArgs e)
    {
      if (e.KeyCode == Keys.Return)
      {
        if (textBoxMoneyTo.Text.Trim() != "")
        {
          if (!ClassLibraryCommon.ClassData.IsValidNumber(textBoxMoneyTo.Text.Trim()))
          {
            MessageBox.Show(this, "总金额必须是不大于14位的数字（不含正负号和小数点，小数点后最多支持6位），请重新输入。", "金额无效", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            textBoxMoneyTo.SelectAll();
            textBoxMoneyTo.Focus();
            e.Handled = true;
          }
        }
      }
    }
    #endregion

    #region 商品进货单价范围文本框值正确性检查

    /// <summary>
    /// 商品进货单价范围文本框值（从）正确性检查
    /// </summary>
    /// <param name="sender">事件发出者</param>
    /// <param name="e">事件</param>
    private void textBoxPriceFrom_KeyDown(object sender, KeyEventArgs e)
    {
      if (e.KeyCode == Keys.Return)
      {
        if (textBoxPriceFrom.Text.Trim() != "")
        {
          if (!ClassLibraryCommon.ClassData.IsValidNumber(textBoxPriceFrom.Text.Trim()))
          {
            MessageBox.Show(this, "单价必须是不大于14位的数字（不含正负号和小数点，小数点后最多支持6位），请重新输入。", "单价无效", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            textBoxPriceFrom.SelectAll();
            textBoxPriceFrom.Focus();
            e.Handled = true;
          }
        }
      }
    }

    /// <summary>
    /// 商品进货单价范围文本框值（到）正确性检查
    /// </summary>
    /// <param name="sender">事件发出者</param>
    /// <param name="e">事件</param>
    private void textBoxPriceTo_KeyDown(object sender, KeyEventArgs e)
    {
      if (e.KeyCode == Keys.Return)
      {
        if (textBoxPriceTo.Text.Trim() != "")
        {
          if (!ClassLibraryCommon.ClassData.IsValidNumber(textBoxPriceTo.Text.Trim()))
          {
            MessageBox.Show(this, "单价必须是不大于14位的数字（不含正负号和小数点，小数点后最多支持6位），请重新输入。", "单价无效", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            textBoxPriceTo.SelectAll();
            textBoxPriceTo.Focus();
            e.Handled = true;
          }
        }
      }
    }
    #endregion

    #region 商品进货数量范围文本框值正确性检查

    /// <summary>
    /// 商品进货数量范围文本框值（从）正确性检查
    /// </summary>
    /// <param name="sender">事件发出者</param>
    /// <param name="e">事件</param>
    private void textBoxAmountFrom_KeyDown(object sender, KeyEventArgs e)
    {
      if (e.KeyCode == Keys.Return)
      {
        if (textBoxAmountFrom.Text.Trim() != "")
        {
          if (!ClassLibraryCommon.ClassData.IsValidNumber(textBoxAmountFrom.Text.Trim()))
          {
            MessageBox.Show(this, "数量必须是不大于14位的数字（不含正负号和小数点，小数点后最多支持6位），请重新输入。", "数量无效", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            textBoxAmountFrom.SelectAll();
            textBoxAmountFrom.Focus();
            e.Handled = true;
          }
        }
      }
    }

    /// <summary>
    /// 商品进货数量范围文本框值（到）正确性检查
    /// </summary>
    /// <param name="sender">事件发出者</param>
    /// <param name="e">事件</param>
    private void textBoxAmountTo_KeyDown(object sender, KeyEventArgs e)
    {
      if (e.KeyCode == Keys.Return)
      {
        // As the panel's last field, Enter here first moves focus to the find button; an invalid
        // value then pulls focus back to this box.
        buttonFind.Focus();
        if (textBoxAmountTo.Text.Trim() != "")
        {
          if (!ClassLibraryCommon.ClassData.IsValidNumber(textBoxAmountTo.Text.Trim()))
          {
            MessageBox.Show(this, "数量必须是不大于14位的数字（不含正负号和小数点，小数点后最多支持6位），请重新输入。", "数量无效", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            textBoxAmountTo.SelectAll();
            textBoxAmountTo.Focus();
            e.Handled = true;
          }
        }
      }
    }
    #endregion

    #endregion

    #region 查找按钮 =======================================================================================

    /// <summary>
    /// 查找按钮事件
    /// </summary>
    /// <param name="sender">事件发出者</param>
    /// <param name="e">事件</param>
    private void buttonFind_Click(object sender, System.EventArgs e)
    {
      // The find reads the panel's own date range, not the list pickers.
      string ErrorMessage = "";
      DateTime FindFrom = dateTimePickerFindFrom.Value;
      DateTime FindTo = dateTimePickerFindTo.Value;

      // The find runs three stages in order: load or reuse the detail data, validate every
      // condition box, then filter into DS. An invalid condition leaves the grid as it was.
      if (LoadData(FindFrom, FindTo, ref ErrorMessage))
      {
        if (WhereDataValid(ref ErrorMessage))
        {
          FillDSByFilter();
          // A zero row count after filtering means no bill matched.
          if (dataGridViewList.RowCount == 0)
            MessageBox.Show(this, "没有找到符合条件的任何信息。", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }
        else
        {
          MessageBox.Show(this, ErrorMessage, "指定的条件无效", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }
      }
      else
      {
        ErrorMessage += "错误代码：0512052155。装载进货单详细信息失败。\n";
        MessageBox.Show(this, ErrorMessage, "查找失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        dataGridViewList.Focus();
      }
    }

    #region LoadData 装载进货单详细信息
    /// <summary>
    /// 装载进货单详细信息
    /// </summary>
    /// <param name="DateFrom">调入进货单的日期范围的“从”</param>
    /// <param name="DateTo">调入进货单的日期范围的“到”</param>
    /// <param name="ErrorMessage">错误信息</param>
    /// <returns>是否成功</returns>
    private bool LoadData(DateTime DateFrom, DateTime DateTo, ref string ErrorMessage)
    {
      // The reload is skipped only when the range equals the last successful load and Loaded is
      // still set; any edit, delete or refresh clears Loaded. The cached dates are the unadjusted
      // picker values.
      bool Success = false;

      // 如果这次装载没必要从数据库中重新读取，则立即返回
      if ((DataDateFrom == DateFrom) && (DataDateTo == DateTo) && Loaded)
        Success = true;
      else
      {
        //确认装载进货单的起止日期
        Calendar cal = CultureInfo.InvariantCulture.Calendar;

        DateTime dateFrom = DateFrom;
        // As in RefreshStockList, the end bound is the day after the picked end date. Unlike
        // there, both values keep their time of day.
        DateTime dateTo = cal.AddDays(DateTo, 1);  //截止日期+1天

        //打开等候指示
        ClassLibraryCommon.ClassWaitMessage classWaitMessage = new ClassLibraryCommon.ClassWaitMessage("正在查找数据，请稍候......");
        classWaitMessage.Show();

        //首先同步进货单主信息列表
        if (FormMain.Stock.Load(dateFrom, dateTo, ref ErrorMessage))
        {
          // By this point FormMain.Stock.Load has refreshed the shared list, which GetRowNumber
          // and the hover tip search, to the search range. LoadAllData then fills DSAll with rows
          // carrying line-level columns such as 商品内码 and 进货数量.
          if (FormMain.Stock.LoadAllData(dateFrom, dateTo, ref DSAll, ref ErrorMessage))
          {
  
            // The range and Loaded are recorded only when both loads succeed.
            DataDateFrom = DateFrom;
            DataDateTo = DateTo;
            Loaded = true;

            Success = true;
          }
        }

        //关闭等候指示
        classWaitMessage.Hide();
      }

      return Success;
    }
    #endregion

    #region FillDSByFilter 根据指定的条件，重新填充删选的数据
    /// <summary>
    /// 根据指定的条件，重新填充删选的数据
    /// </summary>
    private void FillDSByFilter()
    {
      //查询前准备查询条件
      DataRow[] drs;
      // Each condition appends "expression AND ". Once all conditions are added, the last five
      // characters, " AND ", are cut off.
      string SQLWhereAdd = "";

      //开始查询
      ///业务类型（等于）
      string BusinessType = comboBoxBusinessType.Text;
      // 全部, the first business type, means no type filter.
      if (BusinessType != "" && BusinessType != "全部")
        SQLWhereAdd += "业务类型 ='" + EscapeFilterValue(BusinessType) + "' AND ";


      ///进货单编号（模式匹配）
      string StockID = textBoxBillID.Text.Trim();
      // Bill number, supplier and memo match anywhere in the text through LIKE '%...%'; account
      // and staff must be equal. The combos' placeholder texts count as no condition.
      if (StockID != "")
        SQLWhereAdd += "进货单编号 LIKE '%" + EscapeLikeValue(StockID) + "%' AND ";

      ///供货商名称（模式匹配）
      string VendorName = comboBoxVendor.Text.Trim();
      if (VendorName != "- 请选择 -" && VendorName != "- 请输入或选择 -" && VendorName != "")
        SQLWhereAdd += "供货商 like '%" + EscapeLikeValue(VendorName) + "%' AND ";

      ///货款支出账户名称（等于）
      string AccountName = comboBoxAccount.Text.Trim();
      if (AccountName != "- 请选择 -" && AccountName != "")
        SQLWhereAdd += "货款支出账户='" + EscapeFilterValue(AccountName) + "' AND ";

      ///经手人名称（等于）
      string StaffName = comboBoxStaff.Text.Trim();
      if (StaffName != "- 请选择 -" && StaffName != "- 请输入或选择 -" && StaffName != "")
        SQLWhereAdd += "经手人='" + EscapeFilterValue(StaffName) + "' AND ";
      
      ///总金额范围（区间）
      string sMoneyFrom = textBoxMoneyFrom.Text.Trim();
      string sMoneyTo = textBoxMoneyTo.Text.Trim();
      // Each numeric range uses equality when only one box is filled, and an inclusive range when
      // both are. Reversed bounds are swapped: From 500 and To 100 give 总金额>=100 AND 总金额<=500. A
      // value failing IsValidNumber adds nothing.
      if ((sMoneyFrom != "") && (sMoneyTo == ""))
      {
        if (ClassLibraryCommon.ClassData.IsValidNumber(sMoneyFrom))
        {
          decimal MoneyFrom = decimal.Parse(sMoneyFrom);
          SQLWhereAdd += "总金额=" + MoneyFrom.ToString() + " AND ";
        }
      }
      else if ((sMoneyFrom == "") && (sMoneyTo != ""))
      {
        if (ClassLibraryCommon.ClassData.IsValidNumber(sMoneyTo))
        {
          decimal MoneyTo = decimal.Parse(sMoneyTo);
          SQLWhereAdd += "总金额=" + MoneyTo.ToString() + " AND ";
        }
      }
      else if ((sMoneyFrom != "") && (sMoneyTo != ""))
      {
        if (ClassLibraryCommon.ClassData.IsValidNumber(sMoneyFrom) &&
          ClassLibraryCommon.ClassData.IsValidNumber(sMoneyTo))
        {
          decimal money1 = decimal.Parse(sMoneyFrom);
          decimal money2 = decimal.Parse(sMoneyTo);
          if (money1 > money2)
          {
            decimal temp = money1;
            money1 = money2;
            money2 = temp;
          }
          SQLWhereAdd += "总金额>="
            + money1.ToString()
            + " AND " +
            "总金额<="
            + money2.ToString() + " AND ";
        }
      }
      
      ///付款金额范围（区间）
      string sPaiedMoneyFrom = textBoxPaiedMoneyFrom.Text.Trim();
      string sPaiedMoneyTo = textBoxPaiedMoneyTo.Text.Trim();
      if ((sPaiedMoneyFrom != "") && (sPaiedMoneyTo == ""))
      {
        if (ClassLibraryCommon.ClassData.IsValidNumber(sPaiedMoneyFrom))
        {
          decimal money1 = decimal.Parse(sPaiedMoneyFrom);
          SQLWhereAdd += "付款金额=" + money1.ToString() + " AND ";
        }
      }
      else if ((sPaiedMoneyFrom == "") && (sPaiedMoneyTo != ""))
      {
        if (ClassLibraryCommon.ClassData.IsValidNumber(sPaiedMoneyTo))
        {
          decimal money2 = decimal.Parse(sPaiedMoneyTo);
          SQLWhereAdd += "付款金额=" + money2.ToString() + " AND ";
        }
      }
      else if ((sPaiedMoneyFrom != "") && (sPaiedMoneyTo != ""))
      {
        if (ClassLibraryCommon.ClassData.IsValidNumber(sPaiedMoneyFrom) &&
          ClassLibraryCommon.ClassData.IsValidNumber(sPaiedMoneyTo))
        {
          decimal money1 = decimal.Parse(sPaiedMoneyFrom);
          decimal money2 = decimal.Parse(sPaiedMoneyTo);
          if (money1 > money2)
          {
            decimal temp = money1;
            money1 = money2;
            money2 = temp;
          }
          SQLWhereAdd += "付款金额>="
            + money1.ToString()
            + " AND " +
            "付款金额<="
            + money2.ToString() + " AND ";
        }
      }

      ///备注信息
      string MemoKeyword = textBoxMemoKeyword.Text.Trim();
      if (MemoKeyword != "")
        SQLWhereAdd += "备注 LIKE '%" + EscapeLikeValue(MemoKeyword) + "%' AND ";

      ///商品全称
      string MerchandiseName = textBoxMerchandiseName.Text.Trim();
      // The text only decides whether the filter applies; the match uses operatingMerchandiseID,
      // set by the chooser button or by Enter in the name box. Text not yet resolved is looked up
      // here first, and after a failed lookup the ID is "".
      if (MerchandiseName != "" && merchandiseNameState != "有效")
        textBoxMerchandiseName_KeyPress(textBoxMerchandiseName, new KeyPressEventArgs((char)Keys.Enter));
      // The ID is matched exactly on 商品内码, a line-level column of DSAll, so this keeps bills that
      // contain the chosen item.
      if (MerchandiseName != "")
        SQLWhereAdd += "商品内码='" + EscapeFilterValue(operatingMerchandiseID) + "' AND ";

      ///商品单价范围（区间）
      string sPriceFrom = textBoxPriceFrom.Text.Trim();
      // Price and quantity conditions also act on line-level columns, so a bill can match through
      // any one of its lines.
      string sPriceTo = textBoxPriceTo.Text.Trim();
      if ((sPriceFrom != "") && (sPriceTo == ""))
      {
        if (ClassLibraryCommon.ClassData.IsValidNumber(sPriceFrom))
        {
          decimal money1 = decimal.Parse(sPriceFrom);
          SQLWhereAdd += "进货单价=" + money1.ToString() + " AND ";
        }
      }
      else if ((sPriceFrom == "") && (sPriceTo != ""))
      {
        if (ClassLibraryCommon.ClassData.IsValidNumber(sPriceTo))
        {
          decimal money2 = decimal.Parse(sPriceTo);
          SQLWhereAdd += "进货单价=" + money2.ToString() + " AND ";
        }
      }
      else if ((sPriceFrom != "") && (sPriceTo != ""))
      {
        if (ClassLibraryCommon.ClassData.IsValidNumber(sPriceFrom) &&
          ClassLibraryCommon.ClassData.IsValidNumber(sPriceTo))
        {
          decimal money1 = decimal.Parse(sPriceFrom);
          decimal money2 = decimal.Parse(sPriceTo);
          if (money1 > money2)
          {
            decimal temp = money1;
            money1 = money2;
            money2 = temp;
          }
          SQLWhereAdd += "进货单价>="
            + money1.ToString()
            + " AND " +
            "进货单价<="
            + money2.ToString() + " AND ";
        }
      }
      
      ///商品进货数量范围（区间）
      string sAmountFrom = textBoxAmountFrom.Text.Trim();
      string sAmountTo = textBoxAmountTo.Text.Trim();
      if ((sAmountFrom != "") && (sAmountTo == ""))
      {
        if (ClassLibraryCommon.ClassData.IsValidNumber(sAmountFrom))
        {
          decimal money1 = decimal.Parse(sAmountFrom);
          SQLWhereAdd += "进货数量=" + money1.ToString() + " AND ";
        }
      }
      else if ((sAmountFrom == "") && (sAmountTo != ""))
      {
        if (ClassLibraryCommon.ClassData.IsValidNumber(sAmountTo))
        {
          decimal money2 = decimal.Parse(sAmountTo);
          SQLWhereAdd += "进货数量=" + money2.ToString() + " AND ";
        }
      }
      else if ((sAmountFrom != "") && (sAmountTo != ""))
      {
        if (ClassLibraryCommon.ClassData.IsValidNumber(sAmountFrom) &&
          ClassLibraryCommon.ClassData.IsValidNumber(sAmountTo))
        {
          decimal money1 = decimal.Parse(sAmountFrom);
          decimal money2 = decimal.Parse(sAmountTo);
          if (money1 > money2)
          {
            decimal temp = money1;
            money1 = money2;
            money2 = temp;
          }
          SQLWhereAdd += "进货数量>="
            + money1.ToString()
            + " AND " +
            "进货数量<="
            + money2.ToString() + " AND ";
        }
      }

      ///查询
      if (SQLWhereAdd.Length > 0)
        SQLWhereAdd = SQLWhereAdd.Substring(0, SQLWhereAdd.Length - 5);

      // DataTable.Select with an empty filter returns every row, so a search with no conditions
      // shows every bill in the loaded range.
      drs = DSAll.Tables[0].Select(SQLWhereAdd);

      //根据查询结果进行显示
      DS.Clear();
      // DSAll can hold several rows for one bill. ExistInDS keeps only the first, and ImportRow
      // copies it into the DS table.
      for (int i = 0; i < drs.Length; i++)
      {
        string StockIDAdd = drs[i]["进货单编号"].ToString();
        if (!ExistInDS(StockIDAdd, DS))
        {
          DS.Tables[0].ImportRow(drs[i]);
        }
      }
    }

    /// <summary>
    /// 过滤条件中的字符串值：单引号加倍
    /// </summary>
    /// <param name="value">原始值</param>
    /// <returns>可用于过滤条件的值</returns>
    private static string EscapeFilterValue(string value)
    {
      // Null becomes an empty string. Otherwise each single quote is doubled, so a'b becomes a''b
      // inside a quoted filter value.
      if (value == null)
        return "";
      return value.Replace("'", "''");
    }

    /// <summary>
    /// LIKE 过滤条件中的字符串值：通配符放入方括号，单引号加倍
    /// </summary>
    /// <param name="value">原始值</param>
    /// <returns>可用于 LIKE 过滤条件的值</returns>
    private static string EscapeLikeValue(string value)
    {
      if (value == null)
        return "";
      // In DataColumn expression LIKE patterns a bracketed character matches literally, so [, ], *
      // and % are each wrapped: 50% becomes 50[%]. Single quotes are doubled, and other characters
      // pass through.
      string escaped = "";
      foreach (char c in value)
      {
        if (c == '[' || c == ']' || c == '*' || c == '%')
          escaped += "[" + c + "]";
        else if (c == '\'')
          escaped += "''";
        else
          escaped += c;
      }
      return escaped;
    }

    private bool ExistInDS(string stockID, DataSet DS)
    {
      // A linear scan with exact, case-sensitive comparison. For n matched rows the whole import
      // makes up to about n²/2 comparisons.
      bool Exist = false;

      for (int i = 0; i < DS.Tables[0].Rows.Count; i++)
      {
        string stockIDInDS = DS.Tables[0].Rows[i]["进货单编号"].ToString();
        if (stockID == stockIDInDS)
        {
          Exist = true;
          break;
        }
      }
      return Exist;
    }
    #endregion

    #region 显示进货单详细对列表
    private void dataGridViewList_CellMouseEnter(object sender, DataGridViewCellEventArgs e)
    {
      // Skips the header row. Each time the pointer enters a row's cell, the bill's detail lines
      // are loaded and written into labelDetailTip. An unknown number makes GetRowNumber show its
      // message, and the tip is left alone.
      if (e.RowIndex >= 0)
      {
        string ErrorMessage = "";
        string StockID = dataGridViewList[0, e.RowIndex].Value as string;
        int RowNumber = -1;
        string BargainerName="";
        string AccountName="";
        GetRowNumber(StockID, ref RowNumber, ref BargainerName, ref AccountName);
        if (RowNumber >= 0)
        {
          ClassLibraryOperation.Stock.ClassStockDetail StockDetail = (ClassLibraryOperation.Stock.ClassStockDetail)FormMain.Stock.StockDetail[RowNumber];

          if (StockDetail.Load(ref ErrorMessage))
          {
            labelDetailTip.Text = CreatDetailTip(StockDetail);
          }
          else
          {
            ErrorMessage += "错误代码：0511141736。装载进货单详细列表失败。\n";
            MessageBox.Show(this, ErrorMessage, "装载进货单详细列表失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
          }

          // An empty tip, as for a bill with no detail lines, keeps the label hidden.
          if (labelDetailTip.Text != "")
          {
            labelDetailTip.Show();
          }
          else
          {
            labelDetailTip.Hide();
          }
        }
      }
    }

    /// <summary>
    /// Leaving any cell hides the tip; entering the next cell shows it again.
    /// </summary>
    private void dataGridViewList_CellMouseLeave(object sender, DataGridViewCellEventArgs e)
    {
      labelDetailTip.Hide();
    }

    private void dataGridViewList_MouseMove(object sender, MouseEventArgs e)
    {
      // The tip is a form control, while e is in grid coordinates. With the search panel open the
      // grid starts further right, so the panel width is added to X. Within 20 pixels of the
      // grid's bottom the tip goes above the pointer: with height 435 and e.Y 420, Top = 420 + 62
      // - 40 = 442.
      int WidthAdd = 0;
      if (panelFind.Visible == true)
        WidthAdd = panelFind.Width;

      labelDetailTip.Left = e.X + WidthAdd + 20;
      if (e.Y > dataGridViewList.Height - 20)
        labelDetailTip.Top = e.Y + dataGridViewList.Top - 40;
      else
        labelDetailTip.Top = e.Y + dataGridViewList.Top + 20;
    }
    #endregion

    #region GetRowNumber 得到当前进货单在进货单序列中的位置
    /// <summary>
    /// 得到当前进货单在进货单序列中的位置
    /// </summary>
    /// <param name="StockID">商品进货单编号</param>
    /// <param name="RowNumber">当前进货单在进货单序列中的位置</param>
    /// <param name="BargainerName">进货单的供货商</param>
    /// <param name="AccountName">进货单的货款支出账户</param>
    private void GetRowNumber(string StockID, ref int RowNumber, ref string BargainerName, ref string AccountName)
    {
      // The outputs are reset first, so a miss returns -1 and empty names. Matching is
      // case-insensitive and stops at the first hit; the supplier name is trimmed, the account
      // name is not.
      bool Find = false;
      RowNumber = -1;
      BargainerName = "";
      AccountName = "";
      for (int i = 0; i < FormMain.Stock.StockListDS.Tables[0].Rows.Count; i++)
      {
        if (StockID.ToUpper() == FormMain.Stock.StockListDS.Tables[0].Rows[i]["进货单编号"].ToString().ToUpper())
        {
          RowNumber = i;
          BargainerName = FormMain.Stock.StockListDS.Tables[0].Rows[i]["供货商"].ToString().Trim();
          AccountName = FormMain.Stock.StockListDS.Tables[0].Rows[i]["货款支出账户"].ToString();
          Find = true;
          break;
        }
      }
      // A miss is reported to the user here with a message box.
      if (!Find)
      {
        MessageBox.Show(this, "准备进货单基本信息失败，请将此问题向管理员汇报。", "准备数据失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
      }
    }
    #endregion

    #region CreatDetailTip 得到进货单详细列表
    /// <summary>
    /// 得到进货单详细列表
    /// </summary>
    /// <param name="StockDetailItem">进货单详细对象</param>
    /// <returns>返回进货单详细信息</returns>
    private string CreatDetailTip(ClassLibraryOperation.Stock.ClassStockDetail StockDetailItem)
    {
      string DetailTip = "";

      // Builds one line per detail row as "number - name / unit / price / quantity / amount /
      // warehouse", each ending in a newline.
      for (int j = 0; j < StockDetailItem.StockDetailListDS.Tables[0].Rows.Count; j++)
      {
        //序号
        string ItemNumber = StockDetailItem.StockDetailListDS.Tables[0].Rows[j]["单内序号"].ToString();

        //商品名称
        string MerchandiseName = StockDetailItem.StockDetailListDS.Tables[0].Rows[j]["商品名称"].ToString();

        //计量单位
        string MeasurementUnit = StockDetailItem.StockDetailListDS.Tables[0].Rows[j]["计量单位"].ToString();

        //单价
        decimal price = decimal.Parse(StockDetailItem.StockDetailListDS.Tables[0].Rows[j]["进货单价"].ToString());
        // "0.00####" gives at least two and at most six decimals: 12.5 shows as 12.50, and
        // 1.2345678 as 1.234568.
        string Price = price.ToString("0.00####");

        //数量
        float amount = float.Parse(StockDetailItem.StockDetailListDS.Tables[0].Rows[j]["进货数量"].ToString());
        // The quantity goes through float and its default ToString, so 3 shows as 3 and 2.5 as
        // 2.5.
        string Amount = amount.ToString();

        //总金额
        decimal money = decimal.Parse(StockDetailItem.StockDetailListDS.Tables[0].Rows[j]["金额"].ToString());
        string Money = money.ToString("0.00####");

        //仓库
        string WarehouseName = StockDetailItem.StockDetailListDS.Tables[0].Rows[j]["仓库"].ToString();

        //备注
        string Memo = StockDetailItem.StockDetailListDS.Tables[0].Rows[j]["备注"].ToString();

        DetailTip += ItemNumber + " - ";
        DetailTip += MerchandiseName + " / ";
        DetailTip += MeasurementUnit + " / ";
        DetailTip += Price + " / ";
        DetailTip += Amount + " / ";
        DetailTip += Money + " / ";
        DetailTip += WarehouseName + "\n";
      }
      return DetailTip;
    }
    #endregion

    #region GetWarehouseNameList 得到当前进货单的仓库名称列表
    /// <summary>
    /// 得到当前进货单的仓库名称列表
    /// </summary>
    /// <param name="StockDetailItem">进货单详细对象</param>
    /// <param name="WarehouseNameList">进货单仓库名称列表</param>
    private void GetWarehouseNameList(ClassLibraryOperation.Stock.ClassStockDetail StockDetailItem, ref ArrayList WarehouseNameList)
    {
      // Collects each distinct warehouse name from the bill's lines, compared case-insensitively,
      // keeping the first spelling in first-seen order.
      for (int j = 0; j < StockDetailItem.StockDetailListDS.Tables[0].Rows.Count; j++)
      {
        //仓库
        string WarehouseName = StockDetailItem.StockDetailListDS.Tables[0].Rows[j]["仓库"].ToString();
        bool Find = false;
        for (int k = 0; k < WarehouseNameList.Count; k++)
        {
          string WarehouseNameAdd = WarehouseNameList[k] as string;
          if (WarehouseName.ToUpper() == WarehouseNameAdd.ToUpper())
          {
            Find = true;
            break;
          }
        }
        if (!Find)
        {
          WarehouseNameList.Add(WarehouseName);
        }
      }
    }
    #endregion

    #region WarehouseExist 检查相关的入库信息
    /// <summary>
    /// 检查相关的入库信息
    /// </summary>
    /// <param name="StockDetailItem">进货单详细对象</param>
    /// <param name="ErrorMessage">错误信息</param>
    /// <returns>操作是否成功</returns>
    private bool WarehouseExist(ClassLibraryOperation.Stock.ClassStockDetail StockDetailItem, ref string ErrorMessage)
    {
      // Each distinct warehouse must have the state 仓库 or 店铺. Any other state asks the user to
      // restore it; No or a failed restore returns false at once. When loading or the state lookup
      // reports an error, the message is shown but the result stays true.
      bool AllLoaded = true;

      // 检查相关的入库信息
      ArrayList WarehouseNameList = new ArrayList();
      GetWarehouseNameList(StockDetailItem, ref WarehouseNameList);

      for (int i = 0; i < WarehouseNameList.Count; i++)
      {
        string WarehouseName = WarehouseNameList[i] as string;
        // FormMain.Warehouse.Load is called once per name, before each state lookup.
        if (FormMain.Warehouse.Load(ref ErrorMessage))
        {
          string State = FormMain.Warehouse.WarehouseNameState(WarehouseName, ref ErrorMessage);
          if (ErrorMessage == "")
            if ((State == "仓库") || (State == "店铺"))
              continue;
            else
            {
              // The prompt wording comes from the grid's current row, so the check relies on that
              // row being the bill being modified or deleted.
              string BusinessType = dataGridViewList["业务类型", dataGridViewList.CurrentCellAddress.Y].Value as string;
              DialogResult dlgResult;
              if (BusinessType == "进货")
              {
                dlgResult = MessageBox.Show(this, "这张进货单中涉及的店铺或仓库 “" + WarehouseName + "” 已被您删除。\n\n若要修改或删除这张进货单，则系统首先会在店铺或仓库的基本信息管理中自动恢复此店铺或仓库的相关信息。\n\n您是否仍要修改或删除这张进货单并同时恢复店铺或仓库 “" + WarehouseName + "” 吗？", "请确认是否恢复已删除数据",
                  MessageBoxButtons.YesNo, MessageBoxIcon.Question);
              }
              else
              {
                dlgResult = MessageBox.Show(this, "这张退货单中涉及的店铺或仓库 “" + WarehouseName + "” 已被您删除。\n\n若要修改或删除这张退货单，则系统首先会在店铺或仓库的基本信息管理中自动恢复此店铺或仓库的相关信息。\n\n您是否仍要修改或删除这张退货单并同时恢复店铺或仓库 “" + WarehouseName + "” 吗？", "请确认是否恢复已删除数据",
                  MessageBoxButtons.YesNo, MessageBoxIcon.Question);
              }

              if (dlgResult == DialogResult.Yes)
              {
                if (FormMain.Warehouse.ActiveWarehouse(WarehouseName, ref ErrorMessage))
                {
                  // After a successful restore, the shared warehouse object's Loaded flag is
                  // cleared and checking moves on to the next name.
                  FormMain.Warehouse.Loaded = false;
                  continue;
                }
                else
                {
                  MessageBox.Show(this, ErrorMessage, "恢复数据失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                  AllLoaded = false;
                  break;
                }
              }
              else
              {
                AllLoaded = false;
                break;
              }
            }
          else
          {
            MessageBox.Show(this, ErrorMessage, "检查入库信息失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
          }
        }
        else
        {
          MessageBox.Show(this, ErrorMessage, "检查入库信息失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }
      }

      return AllLoaded;
    }
    #endregion

    #region BargainerExist 检查供货商信息
    /// <summary>
    /// 检查供货商信息
    /// </summary>
    /// <param name="BargainerName">供货商</param>
    /// <param name="ErrorMessage">错误信息</param>
    /// <returns>操作是否成功</returns>
    private bool BargainerExist(string BargainerName, ref string ErrorMessage)
    {
      bool AllLoaded = true;

      // An empty name or either combo placeholder means there is no supplier to check, which
      // counts as passing.
      if (BargainerName != "" && BargainerName != "- 请选择 -" && BargainerName != "- 请输入或选择 -")
      {
        // 检查供货商信息
        if (FormMain.Bargainer.Load("是", "%", "%", "%", ref ErrorMessage))
        {
          // The name 一般往来单位 is looked up with a leading space, the same spelling
          // comboBoxVendor_Leave writes into the supplier box.
          if (BargainerName.Trim() == "一般往来单位")
            BargainerName = " 一般往来单位";

          string State = FormMain.Bargainer.BargainerNameState(BargainerName, ref ErrorMessage);
          if (ErrorMessage == "")
          {
            // The state text is searched by substring. Containing 供货商 and 失效 asks to restore the
            // deleted supplier; containing 供货商 without 失效 passes silently.
            if (State.IndexOf("供货商") >= 0)
            {
              if (State.IndexOf("失效") >= 0)
              {
                string BusinessType = dataGridViewList["业务类型", dataGridViewList.CurrentCellAddress.Y].Value as string;
                DialogResult dlgResult;
                if (BusinessType == "进货")
                {
                  dlgResult = MessageBox.Show(this, "这张进货单中的供货商 “" + BargainerName + "” 已被您删除。\n\n若要修改或删除这张进货单，则系统首先会在往来单位管理中自动恢复此供货商及其与您的历史往来信息。\n\n您是否仍要修改或删除这张进货单并同时恢复供货商 “" + BargainerName + "” 吗？", "请确认是否恢复已删除数据",
                      MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                }
                else
                {
                  dlgResult = MessageBox.Show(this, "这张退货单中的供货商 “" + BargainerName + "” 已被您删除。\n\n若要修改或删除这张退货单，则系统首先会在往来单位管理中自动恢复此供货商及其与您的历史往来信息。\n\n您是否仍要修改或删除这张退货单并同时恢复供货商 “" + BargainerName + "” 吗？", "请确认是否恢复已删除数据",
                      MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                }

                if (dlgResult == DialogResult.Yes)
                {
                  if (FormMain.Bargainer.ActiveBargainer(BargainerName, ref ErrorMessage))
                    FormMain.Bargainer.Loaded = false;
                  else
                  {
                    MessageBox.Show(this, ErrorMessage, "恢复数据失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    AllLoaded = false;
                  }
                }
                else
                  AllLoaded = false;
              }
            }
            else
            {
              // A state without 供货商 means the party is no longer a supplier. On Yes, SystemAutoAdd
              // is called with false to set it back; only its failure or the user's No fails the
              // check.
              if (MessageBox.Show(this, ("该进货单涉及的供货商 “" + BargainerName + "” 的往来属性已经不是供货商，如果您仍然坚持修改或删除这张进货单，则系统会自动恢复 “" + BargainerName + "” 的往来属性为供货商。\n您现在是否仍想修改或删除这张进货单，并同时恢复 “" + BargainerName + "” 为供货商？")
                , "请确认", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
              {
                if (!FormMain.Bargainer.SystemAutoAdd(BargainerName, false, ref ErrorMessage))
                {
                  MessageBox.Show(this, ErrorMessage, "更新往来单位失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                  AllLoaded = false;
                }
              }
              else
              {
                AllLoaded = false;
              }
            }
          }
          else
          {
            MessageBox.Show(this, ErrorMessage, "检查供货商信息失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
          }
        }
        else
        {
          MessageBox.Show(this, ErrorMessage, "检查供货商信息失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }
      }

      return AllLoaded;
    }
    #endregion

    #region AccountExist 检查资金账户信息
    /// <summary>
    /// 检查资金账户信息
    /// </summary>
    /// <param name="AccountName">资金账户</param>
    /// <param name="ErrorMessage">错误信息</param>
    /// <returns>操作是否成功</returns>
    private bool AccountExist(string AccountName, ref string ErrorMessage)
    {
      bool AllLoaded = true;

      // Uses the same skip rules as BargainerExist. Any state other than 有效 asks to restore the
      // account; No or a failed ActiveAccount returns false, while load or lookup errors are only
      // shown.
      if (AccountName != "" && AccountName != "- 请选择 -" && AccountName != "- 请输入或选择 -")
      {
        // 检查资金账户信息
        if (FormMain.Account.Load(ref ErrorMessage))
        {
          string State = FormMain.Account.AccountNameState(AccountName, ref ErrorMessage);
          if (ErrorMessage == "")
          {
            if (State != "有效")
            {
              string BusinessType = dataGridViewList["业务类型", dataGridViewList.CurrentCellAddress.Y].Value as string;
              DialogResult dlgResult;
              if (BusinessType == "进货")
              {
                dlgResult = MessageBox.Show(this, "这张进货单中的货款支出账户 “" + AccountName + "” 已被您删除。\n\n若要修改或删除这张进货单，则系统首先会在资金账户管理中自动恢复此资金账户及其相关信息。\n\n您是否仍要修改或删除这张进货单并同时恢复资金账户 “" + AccountName + "” 吗？", "请确认是否恢复已删除数据",
                  MessageBoxButtons.YesNo, MessageBoxIcon.Question);
              }
              else
              {
                dlgResult = MessageBox.Show(this, "这张退货单中的货款支出账户 “" + AccountName + "” 已被您删除。\n\n若要修改或删除这张进货单，则系统首先会在资金账户管理中自动恢复此资金账户及其相关信息。\n\n您是否仍要修改或删除这张退货单并同时恢复资金账户 “" + AccountName + "” 吗？", "请确认是否恢复已删除数据",
                  MessageBoxButtons.YesNo, MessageBoxIcon.Question);
              }

              if (dlgResult == DialogResult.Yes)
              {
                if (FormMain.Account.ActiveAccount(AccountName, ref ErrorMessage))
                  FormMain.Account.Loaded = false;
                else
                {
                  MessageBox.Show(this, ErrorMessage, "恢复数据失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                  AllLoaded = false;
                }
              }
              else
                AllLoaded = false;
            }
          }
          else
          {
            MessageBox.Show(this, ErrorMessage, "检查资金账户信息失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
          }
        }
        else
        {
          MessageBox.Show(this, ErrorMessage, "检查资金账户信息失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }
      }

      return AllLoaded;
    }
    #endregion

    #region 付款金额范围文本框值正确性检查
    /// <summary>
    /// 付款金额范围文本框（从）值正确性检查
    /// </summary>
    /// <param name="sender">事件发出者</param>
    /// <param name="e">事件</param>
    private void textBoxPaiedMoneyFrom_KeyDown(object sender, KeyEventArgs e)
    {
      // Applies the same Enter check as the total-amount boxes to the paid-amount range.
      if (e.KeyCode == Keys.Return)
      {
        if (textBoxPaiedMoneyFrom.Text.Trim() != "")
        {
          if (!ClassLibraryCommon.ClassData.IsValidNumber(textBoxPaiedMoneyFrom.Text.Trim()))
          {
            MessageBox.Show(this, "付款金额必须是不大于14位的数字（不含正负号和小数点，小数点后最多支持6位），请重新输入。", "金额无效", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            textBoxPaiedMoneyFrom.SelectAll();
            textBoxPaiedMoneyFrom.Focus();
            e.Handled = true;
          }
        }
      }
    }

    /// <summary>
    /// 付款金额范围文本框值（到）正确性检查
    /// </summary>
    /// <param name="sender">事件发出者</param>
    /// <param name="e">事件</param>
    private void textBoxPaiedMoneyTo_KeyDown(object sender, KeyEventArgs e)
    {
      if (e.KeyCode == Keys.Return)
      {
        if (textBoxPaiedMoneyTo.Text.Trim() != "")
        {
          if (!ClassLibraryCommon.ClassData.IsValidNumber(textBoxPaiedMoneyTo.Text.Trim()))
          {
            MessageBox.Show(this, "付款金额必须是不大于14位的数字（不含正负号和小数点，小数点后最多支持6位），请重新输入。", "金额无效", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            textBoxPaiedMoneyTo.SelectAll();
            textBoxPaiedMoneyTo.Focus();
            e.Handled = true;
          }
        }
      }
    }
    #endregion

    private void textBoxAmountFrom_TextChanged(object sender, EventArgs e)
    {

    }

    /// <summary>
    /// Any change to the name, typed or set in code, marks it unchecked, so FillDSByFilter and the
    /// Enter handler resolve it again before use. Code that sets Text must assign the state
    /// afterwards.
    /// </summary>
    private void textBoxMerchandiseName_TextChanged(object sender, EventArgs e)
    {
      merchandiseNameState = "尚未检查";
    }

    /// <summary>
    /// 得到当前进货单中的拆零序列
    /// </summary>
    /// <param name="StockID">商品进货单编号</param>
    /// <param name="SplitDS">商品拆零序列</param>
    /// <param name="ErrorMessage">错误信息</param>
    /// <returns>是否成功</returns>
    private bool GetSplitIDList(string StockID, ref DataSet SplitDS, ref string ErrorMessage)
    {
      // Returns exactly what GetSplitIDListByStock returns; that call fills SplitDS and
      // ErrorMessage.
      bool Success = false;

      if (FormMain.MerchandiseSplit.GetSplitIDListByStock(StockID, ref SplitDS, ref ErrorMessage))
        Success = true;

      return Success;
    }
    #endregion

    /// <summary>
    /// Shows a fixed notice in a message box with no owner window.
    /// </summary>
    private void buttonHelp_Click(object sender, EventArgs e)
    {
      MessageBox.Show("帮助文档正在制作中，请随时关注浩莲网站。");
    }

    private void comboBoxVendor_Enter(object sender, EventArgs e)
    {
    }

    private void comboBoxStaff_Enter(object sender, EventArgs e)
    {
    }

    #region WhereDataValid 查找条件无效性检查
    /// <summary>
    /// 查找类型还是修改类型时，检查数据的有效性
    /// </summary>
    private bool WhereDataValid(ref string ErrorMessage)
    {
      // ErrorMessage is reset first, so text left from LoadData is dropped. The length limits are:
      // bill number 20, supplier 100, account 20, staff 20, memo 200, item name 200. Each
      // non-empty numeric box must pass IsValidNumber.
      bool Valid = true;

      // 输入有效性检验
      ErrorMessage = "";

      ClassLibraryCommon.ClassData.CheckStringLength(textBoxBillID.Text.Trim(), 20, "进货单编号", ref ErrorMessage);
      ClassLibraryCommon.ClassData.CheckStringLength(comboBoxVendor.Text.Trim(), 100, "供货商", ref ErrorMessage);
      ClassLibraryCommon.ClassData.CheckStringLength(comboBoxAccount.Text.Trim(), 20, "货款支出帐户", ref ErrorMessage);
      ClassLibraryCommon.ClassData.CheckStringLength(comboBoxStaff.Text.Trim(), 20, "经手人", ref ErrorMessage);
      if (textBoxMoneyFrom.Text.Trim() != "" && !ClassLibraryCommon.ClassData.IsValidNumber(textBoxMoneyFrom.Text.Trim()))
        ErrorMessage = ErrorMessage + "总金额范围的最小范围必须为不大于14位的数字（不含正负号和小数点，小数点后最多支持6位）。\n";
      if (textBoxMoneyTo.Text.Trim() != "" && !ClassLibraryCommon.ClassData.IsValidNumber(textBoxMoneyTo.Text.Trim()))
        ErrorMessage = ErrorMessage + "总金额范围的最大范围必须为不大于14位的数字（不含正负号和小数点，小数点后最多支持6位）。\n";
      if (textBoxPaiedMoneyFrom.Text.Trim() != "" && !ClassLibraryCommon.ClassData.IsValidNumber(textBoxPaiedMoneyFrom.Text.Trim()))
        ErrorMessage = ErrorMessage + "付款金额范围的最小范围必须为不大于14位的数字（不含正负号和小数点，小数点后最多支持6位）。\n";
      if (textBoxPaiedMoneyTo.Text.Trim() != "" && !ClassLibraryCommon.ClassData.IsValidNumber(textBoxPaiedMoneyTo.Text.Trim()))
        ErrorMessage = ErrorMessage + "付款金额范围的最大范围必须为不大于14位的数字（不含正负号和小数点，小数点后最多支持6位）。\n";
      ClassLibraryCommon.ClassData.CheckStringLength(textBoxMemoKeyword.Text.Trim(), 200, "备注", ref ErrorMessage);
      ClassLibraryCommon.ClassData.CheckStringLength(textBoxMerchandiseName.Text.Trim(), 200, "商品名称", ref ErrorMessage);
      if (textBoxPriceFrom.Text.Trim() != "" && !ClassLibraryCommon.ClassData.IsValidNumber(textBoxPriceFrom.Text.Trim()))
        ErrorMessage = ErrorMessage + "进货单价范围的最小范围必须为不大于14位的数字（不含正负号和小数点，小数点后最多支持6位）。\n";
      if (textBoxPriceTo.Text.Trim() != "" && !ClassLibraryCommon.ClassData.IsValidNumber(textBoxPriceTo.Text.Trim()))
        ErrorMessage = ErrorMessage + "进货单价范围的最大范围必须为不大于14位的数字（不含正负号和小数点，小数点后最多支持6位）。\n";
      if (textBoxAmountFrom.Text.Trim() != "" && !ClassLibraryCommon.ClassData.IsValidNumber(textBoxAmountFrom.Text.Trim()))
        ErrorMessage = ErrorMessage + "进货数量范围的最小范围必须为不大于14位的数字（不含正负号和小数点，小数点后最多支持6位）。\n";
      if (textBoxAmountTo.Text.Trim() != "" && !ClassLibraryCommon.ClassData.IsValidNumber(textBoxAmountTo.Text.Trim()))
        ErrorMessage = ErrorMessage + "进货数量范围的最大范围必须为不大于14位的数字（不含正负号和小数点，小数点后最多支持6位）。\n";

      // Any collected message makes the conditions invalid. The heading goes in front, so one box
      // lists every problem at once.
      if (ErrorMessage != "")
      {
        ErrorMessage = "请检查以下项目：\n" + ErrorMessage; 
        Valid = false;
      }

      return Valid;
    }
    #endregion 

    #region buttonClear_Click 清除查询条件
    /// <summary>
    /// 清除查询条件
    /// </summary>
    /// <param name="sender">事件发出者</param>
    /// <param name="e">事件</param>
    private void buttonClear_Click(object sender, EventArgs e)
    {
      // Combos go back to their first item and text boxes to empty. Clearing
      // textBoxMerchandiseName fires its TextChanged, which marks the name unchecked, and an empty
      // name turns off the item filter.
      comboBoxAccount.SelectedIndex = 0;
      comboBoxStaff.SelectedIndex = 0;
      this.textBoxBillID.Text = "";
      comboBoxVendor.SelectedIndex = 0;
      textBoxAmountFrom.Text = "";
      textBoxAmountTo.Text = "";
      textBoxMerchandiseName.Text = "";
      textBoxMoneyFrom.Text = "";
      textBoxMoneyTo.Text = "";
      textBoxPaiedMoneyFrom.Text = "";
      textBoxPaiedMoneyTo.Text = "";
      textBoxPriceFrom.Text = "";
      textBoxPriceTo.Text = "";
      comboBoxBusinessType.SelectedIndex = 0;
    }
    #endregion

    #region textBoxMerchandiseName_Leave
    private void textBoxMerchandiseName_Leave(object sender, EventArgs e)
    {
    }
    #endregion

    #region dataGridViewList_CellContentClick
    private void dataGridViewList_CellContentClick(object sender, DataGridViewCellEventArgs e)
    {

    }
    #endregion

    #region comboBoxVendor_Leave
    /// <summary>
    /// 供货商文本编辑框退出事件
    /// </summary>
    /// <param name="sender">事件发出者</param>
    /// <param name="e">事件</param>
    private void comboBoxVendor_Leave(object sender, EventArgs e)
    {
      // Validation is skipped when focus leaves for the clear or close button, so those buttons
      // work without a prompt about the supplier text.
      if (this.ActiveControl != buttonClear && this.ActiveControl != buttonClose)
      {
        // Empty text or the typing placeholder resets the box to its first item.
        if (comboBoxVendor.Text == "" || comboBoxVendor.Text == "- 请输入或选择 -")
        {
          comboBoxVendor.SelectedIndex = 0;
        }
        //检查供货商名称
        string Name = comboBoxVendor.Text.Trim();
        // SelectedIndex below zero means the text matches no list item. It is then decoded as a
        // typed name or code through FormMain.Bargainer.Decode, and a hit replaces the text with
        // the stored name.
        if (comboBoxVendor.SelectedIndex < 0)
        {
          string ErrorMessage = "";
          if (ClassLibraryCommon.ClassData.CheckStringLength(Name, 200, "供货商", ref ErrorMessage))
          {
            DataRow dr = FormMain.Bargainer.BargainerListDS.Tables[0].NewRow();
            dr = FormMain.Bargainer.Decode(Name);
            if (dr != null)
            {
              string Value = dr["往来单位名称"].ToString();
              // POS零售客户 is shown as " 一般往来单位", with the same leading space that BargainerExist
              // uses.
              if (Value.Trim() == "POS零售客户")
              {
                Value = " 一般往来单位";
              }
              comboBoxVendor.Text = Value;
            }
            else
            {
              // An unknown name or code keeps focus in the box with the text selected.
              MessageBox.Show(this, "您输入的供货商名称或编码无效，请您重新选择或输入。", "供货商名称或编码无效", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
              comboBoxVendor.SelectAll();
              comboBoxVendor.Focus();
            }
          }
          else
          {
            MessageBox.Show(this, ErrorMessage, "供货商无效", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            comboBoxVendor.SelectAll();
            comboBoxVendor.Focus();
          }
        }
      }
    }
    #endregion

    private void textBoxBillID_DoubleClick(object sender, EventArgs e)
    {
    }

    #region textBoxMerchandiseName_KeyPress 回车时检查输入的商品全称
    private void textBoxMerchandiseName_KeyPress(object sender, KeyPressEventArgs e)
    {
      // Marking Enter handled here keeps the multiline name box from taking it as input.
      // FillDSByFilter also calls this method directly with a made-up Enter press.
      if (e.KeyChar == (char)Keys.Enter)
      {
        e.Handled = true;

        string ErrorMessage = "";
        //检查商品全称
        string Name = textBoxMerchandiseName.Text.Trim();
        if (Name != "")
        {
          // A name already marked 有效 is not looked up again; any edit resets that state through
          // TextChanged.
          if (merchandiseNameState != "有效") //检查输入状态是否有效
          {
            if (ClassLibraryCommon.ClassData.CheckStringLength(Name, 200, "商品", ref ErrorMessage))
            {
              //从库中取得与查找条件相一致的记录
              if (FormMain.MerchandiseInfo.MerchandiseListLoad("是", ref ErrorMessage))
              {
                DataRow dr = FormMain.MerchandiseInfo.MerchandiseListDS.Tables[0].NewRow();
                // MerchandiseListDecode receives the trimmed text and false. On a hit, its 商品内码
                // becomes operatingMerchandiseID and the box shows the display name; the state is
                // set only after that, because the Text change resets it.
                dr = FormMain.MerchandiseInfo.MerchandiseListDecode(Name, false);
                if (dr != null)  //解码成功
                {
                  operatingMerchandiseID = dr["商品内码"].ToString();
                  textBoxMerchandiseName.Text = FormMain.MerchandiseInfo.GetMerchandiseShowName(operatingMerchandiseID);
                  merchandiseNameState = "有效";
                }
                else //无此记录
                {
                  MessageBox.Show(this, "无此商品，请核对后重新输入。", "商品名称或编码无效", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                  // Every failure path empties operatingMerchandiseID and marks the name 无效, so a
                  // later search filters on an empty ID rather than a stale one.
                  operatingMerchandiseID = "";
                  merchandiseNameState = "无效";
                  textBoxMerchandiseName.SelectAll();
                  textBoxMerchandiseName.Focus();
                }
              }
              else
              {
                ErrorMessage += "错误代码：0504090900。装载商品基本信息列表失败。\n";
                MessageBox.Show(this, ErrorMessage, "装载商品基本信息列表失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                operatingMerchandiseID = "";
                merchandiseNameState = "无效";
                textBoxMerchandiseName.SelectAll();
                textBoxMerchandiseName.Focus();
              }
            }
            else
            {
              MessageBox.Show(this, ErrorMessage, "装载商品基本信息列表失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
              operatingMerchandiseID = "";
              merchandiseNameState = "无效";
              textBoxMerchandiseName.SelectAll();
              textBoxMerchandiseName.Focus();
            }
          }
        }
      }
    }
    #endregion

    #region 窗体的Dispose方法，清除正在使用的资源
    /// <summary> 
    /// 清理所有正在使用的资源。
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      // Only when disposing is the components container, which owns contextMenuStrip, released;
      // the base class then disposes the form and its controls.
      if (disposing)
      {
        if (components != null) 
        {
          components.Dispose();
        }
      }
      base.Dispose(disposing);
    }
    #endregion

    #region 窗体设计器生成的代码
    /// <summary>
    /// 设计器支持所需的方法 - 不要使用代码编辑器修改
    /// 此方法的内容。
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      DataGridViewCellStyle dataGridViewCellStyle7 = new DataGridViewCellStyle();
      DataGridViewCellStyle dataGridViewCellStyle8 = new DataGridViewCellStyle();
      DataGridViewCellStyle dataGridViewCellStyle9 = new DataGridViewCellStyle();
      DataGridViewCellStyle dataGridViewCellStyle10 = new DataGridViewCellStyle();
      DataGridViewCellStyle dataGridViewCellStyle11 = new DataGridViewCellStyle();
      DataGridViewCellStyle dataGridViewCellStyle12 = new DataGridViewCellStyle();
      DataGridViewCellStyle dataGridViewCellStyle13 = new DataGridViewCellStyle();
      DataGridViewCellStyle dataGridViewCellStyle14 = new DataGridViewCellStyle();
      DataGridViewCellStyle dataGridViewCellStyle15 = new DataGridViewCellStyle();
      DataGridViewCellStyle dataGridViewCellStyle16 = new DataGridViewCellStyle();
      DataGridViewCellStyle dataGridViewCellStyle17 = new DataGridViewCellStyle();
      ComponentResourceManager resources = new ComponentResourceManager(typeof(FormStock));
      this.buttonRefreshStockList = new Button();
      this.label2 = new Label();
      this.dateTimePickerTo = new DateTimePicker();
      this.label1 = new Label();
      this.dateTimePickerFrom = new DateTimePicker();
      this.buttonClose = new Button();
      this.buttonDelete = new Button();
      this.buttonModify = new Button();
      this.buttonNew = new Button();
      this.dataGridViewList = new DataGridView();
      this.进货单编号 = new DataGridViewTextBoxColumn();
      this.进货日期 = new DataGridViewTextBoxColumn();
      this.业务类型 = new DataGridViewTextBoxColumn();
      this.供货商 = new DataGridViewTextBoxColumn();
      this.总金额 = new DataGridViewTextBoxColumn();
      this.付款金额 = new DataGridViewTextBoxColumn();
      this.货款支出账户 = new DataGridViewTextBoxColumn();
      this.经手人 = new DataGridViewTextBoxColumn();
      this.备注 = new DataGridViewTextBoxColumn();
      this.contextMenuStrip = new ContextMenuStrip(this.components);
      this.新增ToolStripMenuItem = new ToolStripMenuItem();
      this.修改ToolStripMenuItem = new ToolStripMenuItem();
      this.删除ToolStripMenuItem = new ToolStripMenuItem();
      this.labelKeyTip = new Label();
      this.buttonHelp = new Button();
      this.panelFind = new Panel();
      this.buttonClear = new Button();
      this.groupBox2 = new GroupBox();
      this.textBoxAmountTo = new TextBox();
      this.label15 = new Label();
      this.label16 = new Label();
      this.textBoxAmountFrom = new TextBox();
      this.label14 = new Label();
      this.textBoxPriceTo = new TextBox();
      this.label5 = new Label();
      this.label13 = new Label();
      this.textBoxPriceFrom = new TextBox();
      this.label4 = new Label();
      this.buttonSelectMerchandise = new Button();
      this.textBoxMerchandiseName = new TextBox();
      this.label3 = new Label();
      this.groupBox1 = new GroupBox();
      this.comboBoxBusinessType = new ComboBox();
      this.label24 = new Label();
      this.textBoxMemoKeyword = new TextBox();
      this.label23 = new Label();
      this.textBoxBillID = new TextBox();
      this.label25 = new Label();
      this.label22 = new Label();
      this.label21 = new Label();
      this.dateTimePickerFindTo = new DateTimePicker();
      this.dateTimePickerFindFrom = new DateTimePicker();
      this.label20 = new Label();
      this.textBoxPaiedMoneyTo = new TextBox();
      this.label17 = new Label();
      this.label18 = new Label();
      this.textBoxPaiedMoneyFrom = new TextBox();
      this.label19 = new Label();
      this.textBoxMoneyTo = new TextBox();
      this.label10 = new Label();
      this.label11 = new Label();
      this.textBoxMoneyFrom = new TextBox();
      this.label9 = new Label();
      this.comboBoxStaff = new ComboBox();
      this.label8 = new Label();
      this.comboBoxAccount = new ComboBox();
      this.label7 = new Label();
      this.comboBoxVendor = new ComboBox();
      this.label6 = new Label();
      this.label12 = new Label();
      this.buttonFind = new Button();
      this.buttonOpenFind = new Button();
      this.labelDetailTip = new Label();
      ((ISupportInitialize)(this.dataGridViewList)).BeginInit();
      this.contextMenuStrip.SuspendLayout();
      this.panelFind.SuspendLayout();
      this.groupBox2.SuspendLayout();
      this.groupBox1.SuspendLayout();
      this.SuspendLayout();
      // 
      // buttonRefreshStockList
      // 
      this.buttonRefreshStockList.Location = new System.Drawing.Point(298, 35);
      this.buttonRefreshStockList.Name = "buttonRefreshStockList";
      this.buttonRefreshStockList.Size = new System.Drawing.Size(194, 23);
      this.buttonRefreshStockList.TabIndex = 90;
      this.buttonRefreshStockList.Text = "按照此日期范围刷新进货单列表&R";
      this.buttonRefreshStockList.MouseLeave += new System.EventHandler(this.buttonRefreshStockList_MouseLeave);
      this.buttonRefreshStockList.Click += new System.EventHandler(this.buttonRefreshStockList_Click);
      this.buttonRefreshStockList.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonRefreshStockList_MouseMove);
      this.buttonRefreshStockList.MouseHover += new System.EventHandler(this.buttonRefreshStockList_MouseHover);
      // 
      // label2
      // 
      this.label2.Location = new System.Drawing.Point(148, 35);
      this.label2.Name = "label2";
      this.label2.Size = new System.Drawing.Size(23, 23);
      this.label2.TabIndex = 31;
      this.label2.Text = "到";
      this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      // 
      // dateTimePickerTo
      // 
      this.dateTimePickerTo.Location = new System.Drawing.Point(177, 36);
      this.dateTimePickerTo.Name = "dateTimePickerTo";
      this.dateTimePickerTo.Size = new System.Drawing.Size(110, 21);
      this.dateTimePickerTo.TabIndex = 80;
      // 
      // label1
      // 
      this.label1.Location = new System.Drawing.Point(3, 35);
      this.label1.Name = "label1";
      this.label1.Size = new System.Drawing.Size(23, 23);
      this.label1.TabIndex = 30;
      this.label1.Text = "从";
      this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      // 
      // dateTimePickerFrom
      // 
      this.dateTimePickerFrom.Location = new System.Drawing.Point(32, 36);
      this.dateTimePickerFrom.Name = "dateTimePickerFrom";
      this.dateTimePickerFrom.Size = new System.Drawing.Size(110, 21);
      this.dateTimePickerFrom.TabIndex = 70;
      // 
      // buttonClose
      // 
      this.buttonClose.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
      this.buttonClose.DialogResult = DialogResult.Cancel;
      this.buttonClose.Location = new System.Drawing.Point(686, 6);
      this.buttonClose.Name = "buttonClose";
      this.buttonClose.Size = new System.Drawing.Size(88, 23);
      this.buttonClose.TabIndex = 60;
      this.buttonClose.Text = "关闭&Q";
      this.buttonClose.MouseLeave += new System.EventHandler(this.buttonClose_MouseLeave);
      this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
      this.buttonClose.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonClose_MouseMove);
      this.buttonClose.MouseHover += new System.EventHandler(this.buttonClose_MouseHover);
      // 
      // buttonDelete
      // 
      this.buttonDelete.Location = new System.Drawing.Point(182, 6);
      this.buttonDelete.Name = "buttonDelete";
      this.buttonDelete.Size = new System.Drawing.Size(88, 23);
      this.buttonDelete.TabIndex = 30;
      this.buttonDelete.Text = "删除&D";
      this.buttonDelete.MouseLeave += new System.EventHandler(this.buttonDelete_MouseLeave);
      this.buttonDelete.Click += new System.EventHandler(this.buttonDelete_Click);
      this.buttonDelete.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonDelete_MouseMove);
      this.buttonDelete.MouseHover += new System.EventHandler(this.buttonDelete_MouseHover);
      // 
      // buttonModify
      // 
      this.buttonModify.Location = new System.Drawing.Point(94, 6);
      this.buttonModify.Name = "buttonModify";
      this.buttonModify.Size = new System.Drawing.Size(88, 23);
      this.buttonModify.TabIndex = 20;
      this.buttonModify.Text = "修改&M";
      this.buttonModify.MouseLeave += new System.EventHandler(this.buttonModify_MouseLeave);
      this.buttonModify.Click += new System.EventHandler(this.buttonModify_Click);
      this.buttonModify.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonModify_MouseMove);
      this.buttonModify.MouseHover += new System.EventHandler(this.buttonModify_MouseHover);
      // 
      // buttonNew
      // 
      this.buttonNew.Location = new System.Drawing.Point(6, 6);
      this.buttonNew.Name = "buttonNew";
      this.buttonNew.Size = new System.Drawing.Size(88, 23);
      this.buttonNew.TabIndex = 10;
      this.buttonNew.Text = "新增&N";
      this.buttonNew.MouseLeave += new System.EventHandler(this.buttonNew_MouseLeave);
      this.buttonNew.Click += new System.EventHandler(this.buttonNew_Click);
      this.buttonNew.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonNew_MouseMove);
      this.buttonNew.MouseHover += new System.EventHandler(this.buttonNew_MouseHover);
      // 
      // dataGridViewList
      // 
      this.dataGridViewList.AllowUserToAddRows = false;
      this.dataGridViewList.AllowUserToDeleteRows = false;
      dataGridViewCellStyle7.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
      dataGridViewCellStyle7.FormatProvider = new System.Globalization.CultureInfo("zh-CN");
      this.dataGridViewList.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle7;
      this.dataGridViewList.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) 
            | AnchorStyles.Left) 
            | AnchorStyles.Right)));
      this.dataGridViewList.BackgroundColor = System.Drawing.SystemColors.ActiveCaptionText;
      dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
      dataGridViewCellStyle8.BackColor = System.Drawing.SystemColors.Control;
      dataGridViewCellStyle8.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
      dataGridViewCellStyle8.ForeColor = System.Drawing.SystemColors.WindowText;
      dataGridViewCellStyle8.FormatProvider = new System.Globalization.CultureInfo("zh-CN");
      dataGridViewCellStyle8.SelectionBackColor = System.Drawing.SystemColors.Highlight;
      dataGridViewCellStyle8.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
      dataGridViewCellStyle8.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
      this.dataGridViewList.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle8;
      this.dataGridViewList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
      this.dataGridViewList.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.进货单编号,
            this.进货日期,
            this.业务类型,
            this.供货商,
            this.总金额,
            this.付款金额,
            this.货款支出账户,
            this.经手人,
            this.备注});
      this.dataGridViewList.ContextMenuStrip = this.contextMenuStrip;
      this.dataGridViewList.Location = new System.Drawing.Point(6, 62);
      this.dataGridViewList.MultiSelect = false;
      this.dataGridViewList.Name = "dataGridViewList";
      this.dataGridViewList.ReadOnly = true;
      this.dataGridViewList.RowTemplate.Height = 23;
      this.dataGridViewList.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
      this.dataGridViewList.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
      this.dataGridViewList.Size = new System.Drawing.Size(763, 435);
      this.dataGridViewList.TabIndex = 290;
      this.dataGridViewList.Text = "dataGridView1";
      this.dataGridViewList.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dataGridViewList_MouseDown);
      this.dataGridViewList.CellMouseLeave += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewList_CellMouseLeave);
      this.dataGridViewList.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dataGridViewList_KeyDown);
      this.dataGridViewList.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewList_CellDoubleClick);
      this.dataGridViewList.MouseMove += new System.Windows.Forms.MouseEventHandler(this.dataGridViewList_MouseMove);
      this.dataGridViewList.CellMouseEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewList_CellMouseEnter);
      this.dataGridViewList.Sorted += new System.EventHandler(this.dataGridViewList_Sorted);
      this.dataGridViewList.ColumnWidthChanged += new System.Windows.Forms.DataGridViewColumnEventHandler(this.dataGridViewList_ColumnWidthChanged);
      this.dataGridViewList.Resize += new System.EventHandler(this.dataGridViewList_Resize);
      this.dataGridViewList.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewList_CellContentClick);
      // 
      // 进货单编号
      // 
      this.进货单编号.DataPropertyName = "进货单编号";
      dataGridViewCellStyle9.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
      dataGridViewCellStyle9.FormatProvider = new System.Globalization.CultureInfo("zh-CN");
      this.进货单编号.DefaultCellStyle = dataGridViewCellStyle9;
      this.进货单编号.HeaderText = "进货单编号";
      this.进货单编号.Name = "进货单编号";
      this.进货单编号.ReadOnly = true;
      // 
      // 进货日期
      // 
      this.进货日期.DataPropertyName = "进货日期";
      dataGridViewCellStyle10.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
      dataGridViewCellStyle10.Format = "D";
      dataGridViewCellStyle10.FormatProvider = new System.Globalization.CultureInfo("zh-CN");
      dataGridViewCellStyle10.NullValue = null;
      this.进货日期.DefaultCellStyle = dataGridViewCellStyle10;
      this.进货日期.HeaderText = "进货日期";
      this.进货日期.Name = "进货日期";
      this.进货日期.ReadOnly = true;
      // 
      // 业务类型
      // 
      this.业务类型.DataPropertyName = "业务类型";
      dataGridViewCellStyle11.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
      dataGridViewCellStyle11.FormatProvider = new System.Globalization.CultureInfo("zh-CN");
      this.业务类型.DefaultCellStyle = dataGridViewCellStyle11;
      this.业务类型.HeaderText = "业务类型";
      this.业务类型.Name = "业务类型";
      this.业务类型.ReadOnly = true;
      // 
      // 供货商
      // 
      this.供货商.DataPropertyName = "供货商";
      dataGridViewCellStyle12.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
      dataGridViewCellStyle12.FormatProvider = new System.Globalization.CultureInfo("zh-CN");
      this.供货商.DefaultCellStyle = dataGridViewCellStyle12;
      this.供货商.HeaderText = "供货商";
      this.供货商.Name = "供货商";
      this.供货商.ReadOnly = true;
      // 
      // 总金额
      // 
      this.总金额.DataPropertyName = "总金额";
      dataGridViewCellStyle13.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
      dataGridViewCellStyle13.Format = "C2";
      dataGridViewCellStyle13.FormatProvider = new System.Globalization.CultureInfo("zh-CN");
      dataGridViewCellStyle13.NullValue = null;
      this.总金额.DefaultCellStyle = dataGridViewCellStyle13;
      this.总金额.HeaderText = "总金额";
      this.总金额.Name = "总金额";
      this.总金额.ReadOnly = true;
      // 
      // 付款金额
      // 
      this.付款金额.DataPropertyName = "付款金额";
      dataGridViewCellStyle14.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
      dataGridViewCellStyle14.Format = "C2";
      dataGridViewCellStyle14.FormatProvider = new System.Globalization.CultureInfo("zh-CN");
      dataGridViewCellStyle14.NullValue = null;
      this.付款金额.DefaultCellStyle = dataGridViewCellStyle14;
      this.付款金额.HeaderText = "付款金额";
      this.付款金额.Name = "付款金额";
      this.付款金额.ReadOnly = true;
      // 
      // 货款支出账户
      // 
      this.货款支出账户.DataPropertyName = "货款支出账户";
      dataGridViewCellStyle15.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
      dataGridViewCellStyle15.FormatProvider = new System.Globalization.CultureInfo("zh-CN");
      this.货款支出账户.DefaultCellStyle = dataGridViewCellStyle15;
      this.货款支出账户.HeaderText = "货款支出账户";
      this.货款支出账户.Name = "货款支出账户";
      this.货款支出账户.ReadOnly = true;
      // 
      // 经手人
      // 
      this.经手人.DataPropertyName = "经手人";
      dataGridViewCellStyle16.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
      dataGridViewCellStyle16.FormatProvider = new System.Globalization.CultureInfo("zh-CN");
      this.经手人.DefaultCellStyle = dataGridViewCellStyle16;
      this.经手人.HeaderText = "经手人";
      this.经手人.Name = "经手人";
      this.经手人.ReadOnly = true;
      // 
      // 备注
      // 
      this.备注.DataPropertyName = "备注";
      dataGridViewCellStyle17.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
      this.备注.DefaultCellStyle = dataGridViewCellStyle17;
      this.备注.HeaderText = "备注";
      this.备注.Name = "备注";
      this.备注.ReadOnly = true;
      // 
      // contextMenuStrip
      // 
      this.contextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.新增ToolStripMenuItem,
            this.修改ToolStripMenuItem,
            this.删除ToolStripMenuItem});
      this.contextMenuStrip.Name = "contextMenuStrip";
      this.contextMenuStrip.Size = new System.Drawing.Size(95, 70);
      // 
      // 新增ToolStripMenuItem
      // 
      this.新增ToolStripMenuItem.Name = "新增ToolStripMenuItem";
      this.新增ToolStripMenuItem.Size = new System.Drawing.Size(94, 22);
      this.新增ToolStripMenuItem.Text = "新增";
      this.新增ToolStripMenuItem.Click += new System.EventHandler(this.新增ToolStripMenuItem_Click);
      // 
      // 修改ToolStripMenuItem
      // 
      this.修改ToolStripMenuItem.Name = "修改ToolStripMenuItem";
      this.修改ToolStripMenuItem.Size = new System.Drawing.Size(94, 22);
      this.修改ToolStripMenuItem.Text = "修改";
      this.修改ToolStripMenuItem.Click += new System.EventHandler(this.修改ToolStripMenuItem_Click);
      // 
      // 删除ToolStripMenuItem
      // 
      this.删除ToolStripMenuItem.Name = "删除ToolStripMenuItem";
      this.删除ToolStripMenuItem.Size = new System.Drawing.Size(94, 22);
      this.删除ToolStripMenuItem.Text = "删除";
      this.删除ToolStripMenuItem.Click += new System.EventHandler(this.删除ToolStripMenuItem_Click);
      // 
      // labelKeyTip
      // 
      this.labelKeyTip.BackColor = System.Drawing.SystemColors.Info;
      this.labelKeyTip.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.labelKeyTip.Location = new System.Drawing.Point(522, 6);
      this.labelKeyTip.Name = "labelKeyTip";
      this.labelKeyTip.Size = new System.Drawing.Size(64, 16);
      this.labelKeyTip.TabIndex = 35;
      this.labelKeyTip.Text = "Ctrl+Z";
      this.labelKeyTip.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      this.labelKeyTip.Visible = false;
      // 
      // buttonHelp
      // 
      this.buttonHelp.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
      this.buttonHelp.BackColor = System.Drawing.SystemColors.Control;
      this.buttonHelp.Location = new System.Drawing.Point(592, 6);
      this.buttonHelp.Name = "buttonHelp";
      this.buttonHelp.Size = new System.Drawing.Size(88, 23);
      this.buttonHelp.TabIndex = 50;
      this.buttonHelp.Text = "帮助&H";
      this.buttonHelp.UseVisualStyleBackColor = false;
      this.buttonHelp.MouseLeave += new System.EventHandler(this.buttonHelp_MouseLeave);
      this.buttonHelp.Click += new System.EventHandler(this.buttonHelp_Click);
      this.buttonHelp.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonHelp_MouseMove);
      this.buttonHelp.MouseHover += new System.EventHandler(this.buttonHelp_MouseHover);
      // 
      // panelFind
      // 
      this.panelFind.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Bottom) 
            | AnchorStyles.Left)));
      this.panelFind.AutoScroll = true;
      this.panelFind.BackColor = System.Drawing.SystemColors.ActiveCaptionText;
      this.panelFind.BorderStyle = BorderStyle.FixedSingle;
      this.panelFind.Controls.Add(this.buttonClear);
      this.panelFind.Controls.Add(this.groupBox2);
      this.panelFind.Controls.Add(this.groupBox1);
      this.panelFind.Controls.Add(this.label12);
      this.panelFind.Controls.Add(this.buttonFind);
      this.panelFind.Location = new System.Drawing.Point(6, 62);
      this.panelFind.Name = "panelFind";
      this.panelFind.Size = new System.Drawing.Size(171, 435);
      this.panelFind.TabIndex = 100;
      this.panelFind.Visible = false;
      // 
      // buttonClear
      // 
      this.buttonClear.Location = new System.Drawing.Point(5, 727);
      this.buttonClear.Name = "buttonClear";
      this.buttonClear.Size = new System.Drawing.Size(68, 23);
      this.buttonClear.TabIndex = 270;
      this.buttonClear.Text = "清除条件&C";
      this.buttonClear.MouseLeave += new System.EventHandler(this.buttonClear_MouseLeave);
      this.buttonClear.Click += new System.EventHandler(this.buttonClear_Click);
      this.buttonClear.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonClear_MouseMove);
      this.buttonClear.MouseHover += new System.EventHandler(this.buttonClear_MouseHover);
      // 
      // groupBox2
      // 
      this.groupBox2.Controls.Add(this.textBoxAmountTo);
      this.groupBox2.Controls.Add(this.label15);
      this.groupBox2.Controls.Add(this.label16);
      this.groupBox2.Controls.Add(this.textBoxAmountFrom);
      this.groupBox2.Controls.Add(this.label14);
      this.groupBox2.Controls.Add(this.textBoxPriceTo);
      this.groupBox2.Controls.Add(this.label5);
      this.groupBox2.Controls.Add(this.label13);
      this.groupBox2.Controls.Add(this.textBoxPriceFrom);
      this.groupBox2.Controls.Add(this.label4);
      this.groupBox2.Controls.Add(this.buttonSelectMerchandise);
      this.groupBox2.Controls.Add(this.textBoxMerchandiseName);
      this.groupBox2.Controls.Add(this.label3);
      this.groupBox2.Location = new System.Drawing.Point(5, 495);
      this.groupBox2.Name = "groupBox2";
      this.groupBox2.Size = new System.Drawing.Size(147, 227);
      this.groupBox2.TabIndex = 200;
      this.groupBox2.TabStop = false;
      this.groupBox2.Text = "进货单详细信息";
      // 
      // textBoxAmountTo
      // 
      this.textBoxAmountTo.Location = new System.Drawing.Point(27, 200);
      this.textBoxAmountTo.Name = "textBoxAmountTo";
      this.textBoxAmountTo.Size = new System.Drawing.Size(110, 21);
      this.textBoxAmountTo.TabIndex = 260;
      this.textBoxAmountTo.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
      this.textBoxAmountTo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxAmountTo_KeyDown);
      // 
      // label15
      // 
      this.label15.Location = new System.Drawing.Point(1, 199);
      this.label15.Name = "label15";
      this.label15.Size = new System.Drawing.Size(23, 23);
      this.label15.TabIndex = 66;
      this.label15.Text = "到";
      this.label15.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      // 
      // label16
      // 
      this.label16.Location = new System.Drawing.Point(1, 177);
      this.label16.Name = "label16";
      this.label16.Size = new System.Drawing.Size(23, 23);
      this.label16.TabIndex = 65;
      this.label16.Text = "从";
      this.label16.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      // 
      // textBoxAmountFrom
      // 
      this.textBoxAmountFrom.Location = new System.Drawing.Point(27, 178);
      this.textBoxAmountFrom.Name = "textBoxAmountFrom";
      this.textBoxAmountFrom.Size = new System.Drawing.Size(110, 21);
      this.textBoxAmountFrom.TabIndex = 250;
      this.textBoxAmountFrom.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
      this.textBoxAmountFrom.TextChanged += new System.EventHandler(this.textBoxAmountFrom_TextChanged);
      this.textBoxAmountFrom.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxAmountFrom_KeyDown);
      // 
      // label14
      // 
      this.label14.Location = new System.Drawing.Point(2, 159);
      this.label14.Name = "label14";
      this.label14.Size = new System.Drawing.Size(130, 16);
      this.label14.TabIndex = 63;
      this.label14.Text = "进货数量范围";
      this.label14.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // textBoxPriceTo
      // 
      this.textBoxPriceTo.Location = new System.Drawing.Point(27, 134);
      this.textBoxPriceTo.Name = "textBoxPriceTo";
      this.textBoxPriceTo.Size = new System.Drawing.Size(110, 21);
      this.textBoxPriceTo.TabIndex = 240;
      this.textBoxPriceTo.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
      this.textBoxPriceTo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxPriceTo_KeyDown);
      // 
      // label5
      // 
      this.label5.Location = new System.Drawing.Point(1, 133);
      this.label5.Name = "label5";
      this.label5.Size = new System.Drawing.Size(23, 23);
      this.label5.TabIndex = 61;
      this.label5.Text = "到";
      this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      // 
      // label13
      // 
      this.label13.Location = new System.Drawing.Point(1, 111);
      this.label13.Name = "label13";
      this.label13.Size = new System.Drawing.Size(23, 23);
      this.label13.TabIndex = 60;
      this.label13.Text = "从";
      this.label13.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      // 
      // textBoxPriceFrom
      // 
      this.textBoxPriceFrom.Location = new System.Drawing.Point(27, 112);
      this.textBoxPriceFrom.Name = "textBoxPriceFrom";
      this.textBoxPriceFrom.Size = new System.Drawing.Size(110, 21);
      this.textBoxPriceFrom.TabIndex = 230;
      this.textBoxPriceFrom.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
      this.textBoxPriceFrom.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxPriceFrom_KeyDown);
      // 
      // label4
      // 
      this.label4.Location = new System.Drawing.Point(2, 94);
      this.label4.Name = "label4";
      this.label4.Size = new System.Drawing.Size(130, 16);
      this.label4.TabIndex = 58;
      this.label4.Text = "进货单价范围";
      this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // buttonSelectMerchandise
      // 
      this.buttonSelectMerchandise.Font = new System.Drawing.Font("宋体", 3.75F);
      this.buttonSelectMerchandise.Location = new System.Drawing.Point(116, 14);
      this.buttonSelectMerchandise.Name = "buttonSelectMerchandise";
      this.buttonSelectMerchandise.Size = new System.Drawing.Size(21, 20);
      this.buttonSelectMerchandise.TabIndex = 220;
      this.buttonSelectMerchandise.Text = "...";
      this.buttonSelectMerchandise.Click += new System.EventHandler(this.buttonSelectMerchandise_Click);
      // 
      // textBoxMerchandiseName
      // 
      this.textBoxMerchandiseName.Location = new System.Drawing.Point(27, 37);
      this.textBoxMerchandiseName.Multiline = true;
      this.textBoxMerchandiseName.Name = "textBoxMerchandiseName";
      this.textBoxMerchandiseName.Size = new System.Drawing.Size(110, 54);
      this.textBoxMerchandiseName.TabIndex = 210;
      this.textBoxMerchandiseName.Leave += new System.EventHandler(this.textBoxMerchandiseName_Leave);
      this.textBoxMerchandiseName.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxMerchandiseName_KeyPress);
      this.textBoxMerchandiseName.TextChanged += new System.EventHandler(this.textBoxMerchandiseName_TextChanged);
      this.textBoxMerchandiseName.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxMerchandiseName_KeyDown);
      // 
      // label3
      // 
      this.label3.Location = new System.Drawing.Point(2, 16);
      this.label3.Name = "label3";
      this.label3.Size = new System.Drawing.Size(103, 16);
      this.label3.TabIndex = 55;
      this.label3.Text = "商品";
      this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // groupBox1
      // 
      this.groupBox1.Controls.Add(this.comboBoxBusinessType);
      this.groupBox1.Controls.Add(this.label24);
      this.groupBox1.Controls.Add(this.textBoxMemoKeyword);
      this.groupBox1.Controls.Add(this.label23);
      this.groupBox1.Controls.Add(this.textBoxBillID);
      this.groupBox1.Controls.Add(this.label25);
      this.groupBox1.Controls.Add(this.label22);
      this.groupBox1.Controls.Add(this.label21);
      this.groupBox1.Controls.Add(this.dateTimePickerFindTo);
      this.groupBox1.Controls.Add(this.dateTimePickerFindFrom);
      this.groupBox1.Controls.Add(this.label20);
      this.groupBox1.Controls.Add(this.textBoxPaiedMoneyTo);
      this.groupBox1.Controls.Add(this.label17);
      this.groupBox1.Controls.Add(this.label18);
      this.groupBox1.Controls.Add(this.textBoxPaiedMoneyFrom);
      this.groupBox1.Controls.Add(this.label19);
      this.groupBox1.Controls.Add(this.textBoxMoneyTo);
      this.groupBox1.Controls.Add(this.label10);
      this.groupBox1.Controls.Add(this.label11);
      this.groupBox1.Controls.Add(this.textBoxMoneyFrom);
      this.groupBox1.Controls.Add(this.label9);
      this.groupBox1.Controls.Add(this.comboBoxStaff);
      this.groupBox1.Controls.Add(this.label8);
      this.groupBox1.Controls.Add(this.comboBoxAccount);
      this.groupBox1.Controls.Add(this.label7);
      this.groupBox1.Controls.Add(this.comboBoxVendor);
      this.groupBox1.Controls.Add(this.label6);
      this.groupBox1.Location = new System.Drawing.Point(3, 24);
      this.groupBox1.Name = "groupBox1";
      this.groupBox1.Size = new System.Drawing.Size(148, 465);
      this.groupBox1.TabIndex = 100;
      this.groupBox1.TabStop = false;
      this.groupBox1.Text = "进货单基本信息";
      // 
      // comboBoxBusinessType
      // 
      this.comboBoxBusinessType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.comboBoxBusinessType.FormattingEnabled = true;
      this.comboBoxBusinessType.Items.AddRange(new object[] {
            "全部",
            "进货",
            "退货"});
      this.comboBoxBusinessType.Location = new System.Drawing.Point(28, 106);
      this.comboBoxBusinessType.Name = "comboBoxBusinessType";
      this.comboBoxBusinessType.Size = new System.Drawing.Size(110, 20);
      this.comboBoxBusinessType.TabIndex = 122;
      // 
      // label24
      // 
      this.label24.Location = new System.Drawing.Point(2, 87);
      this.label24.Name = "label24";
      this.label24.Size = new System.Drawing.Size(130, 16);
      this.label24.TabIndex = 196;
      this.label24.Text = "业务类型";
      this.label24.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // textBoxMemoKeyword
      // 
      this.textBoxMemoKeyword.Location = new System.Drawing.Point(29, 437);
      this.textBoxMemoKeyword.Name = "textBoxMemoKeyword";
      this.textBoxMemoKeyword.Size = new System.Drawing.Size(110, 21);
      this.textBoxMemoKeyword.TabIndex = 195;
      this.textBoxMemoKeyword.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
      // 
      // label23
      // 
      this.label23.Location = new System.Drawing.Point(3, 419);
      this.label23.Name = "label23";
      this.label23.Size = new System.Drawing.Size(130, 16);
      this.label23.TabIndex = 195;
      this.label23.Text = "备注";
      this.label23.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // textBoxBillID
      // 
      this.textBoxBillID.Location = new System.Drawing.Point(29, 145);
      this.textBoxBillID.Name = "textBoxBillID";
      this.textBoxBillID.Size = new System.Drawing.Size(110, 21);
      this.textBoxBillID.TabIndex = 125;
      this.textBoxBillID.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
      this.textBoxBillID.DoubleClick += new System.EventHandler(this.textBoxBillID_DoubleClick);
      // 
      // label25
      // 
      this.label25.Location = new System.Drawing.Point(3, 127);
      this.label25.Name = "label25";
      this.label25.Size = new System.Drawing.Size(130, 16);
      this.label25.TabIndex = 191;
      this.label25.Text = "进货单编号";
      this.label25.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // label22
      // 
      this.label22.Location = new System.Drawing.Point(2, 62);
      this.label22.Name = "label22";
      this.label22.Size = new System.Drawing.Size(23, 23);
      this.label22.TabIndex = 55;
      this.label22.Text = "到";
      this.label22.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      // 
      // label21
      // 
      this.label21.Location = new System.Drawing.Point(2, 34);
      this.label21.Name = "label21";
      this.label21.Size = new System.Drawing.Size(23, 23);
      this.label21.TabIndex = 54;
      this.label21.Text = "从";
      this.label21.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      // 
      // dateTimePickerFindTo
      // 
      this.dateTimePickerFindTo.Location = new System.Drawing.Point(28, 63);
      this.dateTimePickerFindTo.Name = "dateTimePickerFindTo";
      this.dateTimePickerFindTo.Size = new System.Drawing.Size(110, 21);
      this.dateTimePickerFindTo.TabIndex = 120;
      // 
      // dateTimePickerFindFrom
      // 
      this.dateTimePickerFindFrom.Location = new System.Drawing.Point(28, 36);
      this.dateTimePickerFindFrom.Name = "dateTimePickerFindFrom";
      this.dateTimePickerFindFrom.Size = new System.Drawing.Size(110, 21);
      this.dateTimePickerFindFrom.TabIndex = 110;
      // 
      // label20
      // 
      this.label20.Location = new System.Drawing.Point(2, 17);
      this.label20.Name = "label20";
      this.label20.Size = new System.Drawing.Size(130, 16);
      this.label20.TabIndex = 57;
      this.label20.Text = "进货日期";
      this.label20.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // textBoxPaiedMoneyTo
      // 
      this.textBoxPaiedMoneyTo.Location = new System.Drawing.Point(29, 395);
      this.textBoxPaiedMoneyTo.Name = "textBoxPaiedMoneyTo";
      this.textBoxPaiedMoneyTo.Size = new System.Drawing.Size(110, 21);
      this.textBoxPaiedMoneyTo.TabIndex = 190;
      this.textBoxPaiedMoneyTo.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
      this.textBoxPaiedMoneyTo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxPaiedMoneyTo_KeyDown);
      // 
      // label17
      // 
      this.label17.Location = new System.Drawing.Point(3, 394);
      this.label17.Name = "label17";
      this.label17.Size = new System.Drawing.Size(23, 23);
      this.label17.TabIndex = 56;
      this.label17.Text = "到";
      this.label17.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      // 
      // label18
      // 
      this.label18.Location = new System.Drawing.Point(3, 372);
      this.label18.Name = "label18";
      this.label18.Size = new System.Drawing.Size(23, 23);
      this.label18.TabIndex = 55;
      this.label18.Text = "从";
      this.label18.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      // 
      // textBoxPaiedMoneyFrom
      // 
      this.textBoxPaiedMoneyFrom.Location = new System.Drawing.Point(29, 373);
      this.textBoxPaiedMoneyFrom.Name = "textBoxPaiedMoneyFrom";
      this.textBoxPaiedMoneyFrom.Size = new System.Drawing.Size(110, 21);
      this.textBoxPaiedMoneyFrom.TabIndex = 180;
      this.textBoxPaiedMoneyFrom.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
      this.textBoxPaiedMoneyFrom.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxPaiedMoneyFrom_KeyDown);
      // 
      // label19
      // 
      this.label19.Location = new System.Drawing.Point(3, 355);
      this.label19.Name = "label19";
      this.label19.Size = new System.Drawing.Size(130, 16);
      this.label19.TabIndex = 54;
      this.label19.Text = "付款金额范围";
      this.label19.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // textBoxMoneyTo
      // 
      this.textBoxMoneyTo.Location = new System.Drawing.Point(29, 333);
      this.textBoxMoneyTo.Name = "textBoxMoneyTo";
      this.textBoxMoneyTo.Size = new System.Drawing.Size(110, 21);
      this.textBoxMoneyTo.TabIndex = 170;
      this.textBoxMoneyTo.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
      this.textBoxMoneyTo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxMoneyTo_KeyDown);
      // 
      // label10
      // 
      this.label10.Location = new System.Drawing.Point(3, 332);
      this.label10.Name = "label10";
      this.label10.Size = new System.Drawing.Size(23, 23);
      this.label10.TabIndex = 51;
      this.label10.Text = "到";
      this.label10.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      // 
      // label11
      // 
      this.label11.Location = new System.Drawing.Point(3, 310);
      this.label11.Name = "label11";
      this.label11.Size = new System.Drawing.Size(23, 23);
      this.label11.TabIndex = 50;
      this.label11.Text = "从";
      this.label11.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      // 
      // textBoxMoneyFrom
      // 
      this.textBoxMoneyFrom.Location = new System.Drawing.Point(29, 311);
      this.textBoxMoneyFrom.Name = "textBoxMoneyFrom";
      this.textBoxMoneyFrom.Size = new System.Drawing.Size(110, 21);
      this.textBoxMoneyFrom.TabIndex = 160;
      this.textBoxMoneyFrom.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
      this.textBoxMoneyFrom.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxMoneyFrom_KeyDown);
      // 
      // label9
      // 
      this.label9.Location = new System.Drawing.Point(3, 293);
      this.label9.Name = "label9";
      this.label9.Size = new System.Drawing.Size(130, 16);
      this.label9.TabIndex = 48;
      this.label9.Text = "总金额范围";
      this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // comboBoxStaff
      // 
      this.comboBoxStaff.FormattingEnabled = true;
      this.comboBoxStaff.Location = new System.Drawing.Point(29, 271);
      this.comboBoxStaff.Name = "comboBoxStaff";
      this.comboBoxStaff.Size = new System.Drawing.Size(110, 20);
      this.comboBoxStaff.TabIndex = 150;
      this.comboBoxStaff.Enter += new System.EventHandler(this.comboBoxStaff_Enter);
      // 
      // label8
      // 
      this.label8.Location = new System.Drawing.Point(3, 253);
      this.label8.Name = "label8";
      this.label8.Size = new System.Drawing.Size(130, 16);
      this.label8.TabIndex = 46;
      this.label8.Text = "经手人";
      this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // comboBoxAccount
      // 
      this.comboBoxAccount.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.comboBoxAccount.FormattingEnabled = true;
      this.comboBoxAccount.Location = new System.Drawing.Point(29, 229);
      this.comboBoxAccount.Name = "comboBoxAccount";
      this.comboBoxAccount.Size = new System.Drawing.Size(110, 20);
      this.comboBoxAccount.TabIndex = 140;
      // 
      // label7
      // 
      this.label7.Location = new System.Drawing.Point(3, 210);
      this.label7.Name = "label7";
      this.label7.Size = new System.Drawing.Size(130, 16);
      this.label7.TabIndex = 44;
      this.label7.Text = "货款支出账户";
      this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // comboBoxVendor
      // 
      this.comboBoxVendor.FormattingEnabled = true;
      this.comboBoxVendor.Location = new System.Drawing.Point(29, 188);
      this.comboBoxVendor.Name = "comboBoxVendor";
      this.comboBoxVendor.Size = new System.Drawing.Size(110, 20);
      this.comboBoxVendor.TabIndex = 130;
      this.comboBoxVendor.Leave += new System.EventHandler(this.comboBoxVendor_Leave);
      this.comboBoxVendor.Enter += new System.EventHandler(this.comboBoxVendor_Enter);
      // 
      // label6
      // 
      this.label6.Location = new System.Drawing.Point(3, 169);
      this.label6.Name = "label6";
      this.label6.Size = new System.Drawing.Size(130, 16);
      this.label6.TabIndex = 42;
      this.label6.Text = "供货商";
      this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // label12
      // 
      this.label12.BackColor = System.Drawing.SystemColors.ButtonFace;
      this.label12.Dock = System.Windows.Forms.DockStyle.Top;
      this.label12.Location = new System.Drawing.Point(0, 0);
      this.label12.Name = "label12";
      this.label12.Size = new System.Drawing.Size(152, 23);
      this.label12.TabIndex = 54;
      this.label12.Text = "查找条件";
      this.label12.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      // 
      // buttonFind
      // 
      this.buttonFind.Location = new System.Drawing.Point(84, 727);
      this.buttonFind.Name = "buttonFind";
      this.buttonFind.Size = new System.Drawing.Size(68, 23);
      this.buttonFind.TabIndex = 280;
      this.buttonFind.Text = "查找&Enter";
      this.buttonFind.MouseLeave += new System.EventHandler(this.buttonFind_MouseLeave);
      this.buttonFind.Click += new System.EventHandler(this.buttonFind_Click);
      this.buttonFind.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonFind_MouseMove);
      this.buttonFind.MouseHover += new System.EventHandler(this.buttonFind_MouseHover);
      // 
      // buttonOpenFind
      // 
      this.buttonOpenFind.Location = new System.Drawing.Point(270, 6);
      this.buttonOpenFind.Name = "buttonOpenFind";
      this.buttonOpenFind.Size = new System.Drawing.Size(88, 23);
      this.buttonOpenFind.TabIndex = 40;
      this.buttonOpenFind.Text = "打开查找&F";
      this.buttonOpenFind.MouseLeave += new System.EventHandler(this.buttonOpenFind_MouseLeave);
      this.buttonOpenFind.Click += new System.EventHandler(this.buttonOpenFind_Click);
      this.buttonOpenFind.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonOpenFind_MouseMove);
      this.buttonOpenFind.MouseHover += new System.EventHandler(this.buttonOpenFind_MouseHover);
      // 
      // labelDetailTip
      // 
      this.labelDetailTip.AutoSize = true;
      this.labelDetailTip.BackColor = System.Drawing.SystemColors.Info;
      this.labelDetailTip.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.labelDetailTip.Location = new System.Drawing.Point(522, 32);
      this.labelDetailTip.Name = "labelDetailTip";
      this.labelDetailTip.Size = new System.Drawing.Size(91, 14);
      this.labelDetailTip.TabIndex = 37;
      this.labelDetailTip.Text = "进货单详细信息";
      this.labelDetailTip.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.labelDetailTip.Visible = false;
      // 
      // FormStock
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.CancelButton = this.buttonClose;
      this.ClientSize = new System.Drawing.Size(780, 506);
      this.Controls.Add(this.labelKeyTip);
      this.Controls.Add(this.labelDetailTip);
      this.Controls.Add(this.buttonOpenFind);
      this.Controls.Add(this.buttonHelp);
      this.Controls.Add(this.panelFind);
      this.Controls.Add(this.label2);
      this.Controls.Add(this.dataGridViewList);
      this.Controls.Add(this.dateTimePickerTo);
      this.Controls.Add(this.label1);
      this.Controls.Add(this.dateTimePickerFrom);
      this.Controls.Add(this.buttonClose);
      this.Controls.Add(this.buttonDelete);
      this.Controls.Add(this.buttonModify);
      this.Controls.Add(this.buttonNew);
      this.Controls.Add(this.buttonRefreshStockList);
      this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
      this.MinimumSize = new System.Drawing.Size(553, 233);
      this.Name = "FormStock";
      this.ShowInTaskbar = false;
      this.StartPosition = FormStartPosition.Manual;
      this.Text = "商品进货管理";
      this.Resize += new System.EventHandler(this.FormStock_Resize);
      this.Activated += new System.EventHandler(this.FormStock_Activated);
      this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormStock_KeyDown);
      this.Load += new System.EventHandler(this.FormStock_Load);
      ((ISupportInitialize)(this.dataGridViewList)).EndInit();
      this.contextMenuStrip.ResumeLayout(false);
      this.panelFind.ResumeLayout(false);
      this.groupBox2.ResumeLayout(false);
      this.groupBox2.PerformLayout();
      this.groupBox1.ResumeLayout(false);
      this.groupBox1.PerformLayout();
      this.ResumeLayout(false);
      this.PerformLayout();

    }
    #endregion

    #region 窗体设计器生成的成员变量

    /// <summary>
    /// The container handed to contextMenuStrip's constructor and disposed in Dispose.
    /// </summary>
    private IContainer components;

    private Button buttonRefreshStockList;
    private Label label2;
    private DateTimePicker dateTimePickerTo;
    private Label label1;
    private DateTimePicker dateTimePickerFrom;
    private Button buttonClose;
    private Button buttonDelete;
    private Button buttonModify;
    private Button buttonNew;
    /// <summary>
    /// A read-only grid with single, full-row selection, bound to DS. Column 0 holds the bill
    /// number, which SelectRow, SetListFoucs and the edit handlers rely on.
    /// </summary>
    private DataGridView dataGridViewList;
    /// <summary>
    /// One tip label shared by every toolbar button; its position and text are set on each hover.
    /// </summary>
    private Label labelKeyTip;
    private Button buttonHelp;
    /// <summary>
    /// Item order matters: index 0 is 新增, 1 is 修改 and 2 is 删除, and dataGridViewList_MouseDown shows
    /// or hides items 1 and 2 by index.
    /// </summary>
    private ContextMenuStrip contextMenuStrip;
    private ToolStripMenuItem 新增ToolStripMenuItem;
    private ToolStripMenuItem 修改ToolStripMenuItem;
    private ToolStripMenuItem 删除ToolStripMenuItem;

    /// <summary>
    /// Hidden until buttonOpenFind_Click opens it and moves the grid aside by this panel's width.
    /// </summary>
    private Panel panelFind;
    /// <summary>
    /// A drop-down list, so only listed accounts can be chosen, while the supplier and staff combos
    /// accept typed text.
    /// </summary>
    private ComboBox comboBoxAccount;
    private Label label7;
    private ComboBox comboBoxVendor;
    private Label label6;
    private TextBox textBoxMoneyTo;
    private Label label10;
    private Label label11;
    private TextBox textBoxMoneyFrom;
    private Label label9;
    private ComboBox comboBoxStaff;
    private Label label8;
    private Button buttonFind;
    private Button buttonOpenFind;

    private Label label12;
    /// <summary>
    /// A multiline box. The chosen or decoded item's ID is kept in operatingMerchandiseID, and
    /// merchandiseNameState tracks whether the text still matches it.
    /// </summary>
    private TextBox textBoxMerchandiseName;
    private Label label3;
    private Button buttonSelectMerchandise;
    private TextBox textBoxAmountTo;
    private Label label15;
    private Label label16;
    private TextBox textBoxAmountFrom;
    private Label label14;
    private TextBox textBoxPriceTo;
    private Label label5;
    private Label label13;
    private TextBox textBoxPriceFrom;
    private Label label4;
    private GroupBox groupBox2;
    private GroupBox groupBox1;
    /// <summary>
    /// Shows the hovered bill's detail lines; it is hidden when the pointer leaves a cell.
    /// </summary>
    private Label labelDetailTip;
    private TextBox textBoxPaiedMoneyTo;
    private Label label17;
    private Label label18;
    private TextBox textBoxPaiedMoneyFrom;
    private Label label19;
    private Label label20;
    private Label label22;
    private Label label21;
    /// <summary>
    /// The search panel's own date range, copied from the list pickers each time the panel opens.
    /// </summary>
    private DateTimePicker dateTimePickerFindTo;
    private DateTimePicker dateTimePickerFindFrom;
    private Button buttonClear;
    /// <summary>
    /// Each column's Name equals its DataPropertyName, so cells can be read by data column name, as
    /// buttonDelete_Click does.
    /// </summary>
    private DataGridViewTextBoxColumn 进货单编号;
    private DataGridViewTextBoxColumn 进货日期;
    private DataGridViewTextBoxColumn 业务类型;
    private DataGridViewTextBoxColumn 供货商;
    private DataGridViewTextBoxColumn 总金额;
    private DataGridViewTextBoxColumn 付款金额;
    private DataGridViewTextBoxColumn 货款支出账户;
    private DataGridViewTextBoxColumn 经手人;
    private DataGridViewTextBoxColumn 备注;
    private TextBox textBoxBillID;
    private Label label25;
    private TextBox textBoxMemoKeyword;
    private Label label23;
    /// <summary>
    /// A drop-down list of 全部, 进货 and 退货; 全部, at index 0, means no type filter.
    /// </summary>
    private ComboBox comboBoxBusinessType;
    private Label label24;
    #endregion
  }

  #endregion
}
