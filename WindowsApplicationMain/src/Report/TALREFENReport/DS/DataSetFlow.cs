/*
 * Builds the typed, empty schemas that the flow, capital, stock-ledger and receivable/payable
 * reports bind to. Each subclass passes a data set name, one table name and a space-separated
 * column list to the shared constructor, which sets each column's type from the column's last
 * character. Nothing here loads data. Clone hands back a fresh, empty instance of the same
 * subclass.
 */
using System;
using System.Data;

namespace WindowsApplicationMain.Report.TALREFENReport.DS
{
    // 资金、经营状况、库存账、应收应付报表的数据集：每个一张表，列同服务端的结果（报表按列名复制）。
    // 列名后的 @ 为日期列，# 为金额/数量列，% 为整数列，其余为文本列。
    [System.ComponentModel.DesignerCategory("code")]
    public class DataSetFlowReport : DataSet
    {
        /// <summary>
        /// Columns must be separated by single spaces, with no leading or trailing space: an empty
        /// token has no last character, so C[C.Length - 1] would throw. The columns are added in
        /// list order.
        /// </summary>
        protected DataSetFlowReport(string Name, string Table, string Columns)
        {
            DataSetName = Name;
            DataTable T = Tables.Add(Table);
            foreach (string C in Columns.Split(' '))
            {
                char Kind = C[C.Length - 1];
                // Any other last character, including a CJK one, leaves the column a string.
                Type ColumnType = Kind == '@' ? typeof(DateTime) : Kind == '#' ? typeof(decimal) : Kind == '%' ? typeof(int) : typeof(string);
                // Only typed columns lose their marker: "金额#" becomes the decimal column "金额" and
                // "序号%" becomes the int column "序号", while "往来单位" stays a string column under its
                // full name.
                T.Columns.Add(ColumnType == typeof(string) ? C : C.Substring(0, C.Length - 1), ColumnType);
            }
        }

        /// <summary>
        /// Returns a new instance of the runtime subclass through its public parameterless
        /// constructor, so the copy has the same table and columns and no rows; every subclass
        /// below declares such a constructor.
        /// </summary>
        public override DataSet Clone()
        {
            return (DataSet)Activator.CreateInstance(GetType());
        }
    }

    public class DataSetBussinessFlow : DataSetFlowReport
    {
        public DataSetBussinessFlow() : base("DataSetBussinessFlow", "经营状况流水信息", "日期@ 单号 业务类型 往来单位 入库金额# 出库金额# 库存金额余额# 收款金额# 付款金额# 资金账户余额# 应收款# 应付款# 往来款余额#") { }
    }

    public class DataSetCapitalFlowSummary : DataSetFlowReport
    {
        public DataSetCapitalFlowSummary() : base("DataSetCapitalFlowSummary", "现金流汇总表", "分类 一级分类 二级分类 金额#") { }
    }

    public class DataSetCapitalAccountSummary : DataSetFlowReport
    {
        public DataSetCapitalAccountSummary() : base("DataSetCapitalAccountSummary", "资金账户汇总信息", "账户名称 期初金额# 收入金额# 支出金额# 期末金额#") { }
    }

    public class DataSetCapitalAccountDetail : DataSetFlowReport
    {
        public DataSetCapitalAccountDetail() : base("DataSetCapitalAccountDetail", "资金账户明细信息", "日期@ 单号 业务类型 往来单位 收入金额# 支出金额# 余额#") { }
    }

    public class DataSetIncomeExpendFlow : DataSetFlowReport
    {
        public DataSetIncomeExpendFlow() : base("DataSetIncomeExpendFlow", "收入支出流水账", "日期@ 单号 业务类型 往来单位 资金账户 收入金额# 支出金额#") { }
    }

    public class DataSetMerchandiseStorageDetail : DataSetFlowReport
    {
        public DataSetMerchandiseStorageDetail() : base("DataSetMerchandiseStorageDetail", "商品库存明细账均价",
            "日期@ 单号 业务类型 仓库 商品内码 商品名称 计量单位 入库数量# 入库金额# 出库数量# 出库金额# 结存数量# 结存金额# 均价#") { }
    }

    public class DataSetMerchandiseStorageSummary : DataSetFlowReport
    {
        public DataSetMerchandiseStorageSummary() : base("DataSetMerchandiseStorageSummary", "商品库存明细账汇总信息",
            "仓库 商品内码 商品名称 计量单位 期初数量# 期初金额# 入库数量# 入库金额# 出库数量# 出库金额# 结存数量# 结存金额#") { }
    }

    /// <summary>
    /// Uses all three markers: 序号 and 单内序号 are int, 开单日期 is DateTime, the amounts are decimal and
    /// the remaining columns are strings.
    /// </summary>
    public class DataSetAccountReceivableDuePayoutBook : DataSetFlowReport
    {
        public DataSetAccountReceivableDuePayoutBook() : base("DataSetAccountReceivableDuePayoutBook", "应收应付对账单信息",
            "序号% 往来单位名称 开单日期@ 单号 单内序号% 业务类型 商品名称 应收金额# 收款金额# 应收款余额# 应付金额# 付款金额# 应付款余额# 余额#") { }
    }

    public class DataSetAccountReceivableDuePayoutDetail : DataSetFlowReport
    {
        public DataSetAccountReceivableDuePayoutDetail() : base("DataSetAccountReceivableDuePayoutDetail", "应收应付款明细信息",
            "序号% 往来单位名称 记账日期@ 单号 业务类型 应收金额# 收款金额# 应收款余额# 应付金额# 付款金额# 应付款余额# 应收应付款余额#") { }
    }

    public class DataSetAccountReceivableDuePayoutSummary : DataSetFlowReport
    {
        public DataSetAccountReceivableDuePayoutSummary() : base("DataSetAccountReceivableDuePayoutSummary", "应收应付款汇总信息",
            "往来单位名称 期初应收款# 应收金额# 收款金额# 期末应收款# 期初应付款# 应付金额# 付款金额# 期末应付款# 应收应付款余额#") { }
    }
}

// FormBusinessFlow names these namespaces in its usings; nothing in them is used.
namespace WindowsApplicationMain.Report.TALREFENReport.DS.DataSetBussinessFlowTableAdapters { }
namespace WindowsApplicationMain.FormMonitor.FormProcess.FormBillManage.FormSale { }
namespace WindowsApplicationMain.FormMonitor.FormProcess.FormBillManage.FormFinance { }
namespace WindowsApplicationMain.FormMonitor.FormProcess.FormBillManage.FormPurchase { }
namespace WindowsApplicationMain.FormMonitor.FormProcess.FormBillManage.FormGodown.FormGodown { }
namespace ClassLibraryMonitor.FormProcess.FormCurInformation.POS { }
namespace ClassLibraryOperation.BusinessFlow { }
namespace ClassLibraryOperation.HLInfoOperation { }
namespace ClassLibraryOperation.HLOperation { }
