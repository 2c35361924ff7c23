// Typed data sets of the stock, member and POS-day reports: one table each, the columns the screens copy
// (some by position, in the order the server stand-in returns them).
namespace WindowsApplicationMain.Report
{
    /// <summary>
    /// Makes Visual Studio open this file as code rather than in the component designer.
    /// </summary>
    [System.ComponentModel.DesignerCategory("code")]
    public class DataSetStockMember : System.Data.DataSet, System.ComponentModel.ISupportInitialize
    {
        /// <summary>
        /// Splits Columns on single spaces, so no column name may contain a space; two spaces in a
        /// row yield an empty name, which the column collection replaces with a default ColumnN
        /// name. Every column gets the default string type.
        /// </summary>
        protected DataSetStockMember(string Name, string Table, string Columns)
        {
            DataSetName = Name;
            System.Data.DataTable T = Tables.Add(Table);
            foreach (string C in Columns.Split(' '))
                T.Columns.Add(C);
        }

        /// <summary>
        /// Activator needs a public parameterless constructor, which each subclass here has; the
        /// clone is then the runtime subclass with its schema and no rows.
        /// </summary>
        public override System.Data.DataSet Clone()
        {
            return (System.Data.DataSet)System.Activator.CreateInstance(GetType());
        }

        void System.ComponentModel.ISupportInitialize.BeginInit() { }
        void System.ComponentModel.ISupportInitialize.EndInit() { }
    }
}

namespace WindowsApplicationMain.Report.BELDATIXReport.DS
{
    // 库存汇总表：每个商品的期初、本期收入/发出和期末
    public class DataSetStorageSum : DataSetStockMember
    {
        /// <summary>
        /// Fifteen columns, with 商品类别编号 last, at index 14.
        /// </summary>
        public DataSetStorageSum() : base("DataSetStorageSum", "库存汇总表", "商品类别 商品名称 业务发生日期 业务分类 票据编号 计量单位 上期结存数量 上期结存金额 本期发出数量 本期发出金额 本期收入数量 本期收入金额 本期结存数量 本期结存金额 商品类别编号") { }
    }
}

namespace WindowsApplicationMain.Report.BELDATIXReport.WinForm
{
    // 库存数量汇总表用这个名字
    public class DataSetStorageSum : DS.DataSetStorageSum { }

    // 库存数量表：库存明细（列序同 GetStorageChangeWithNameList）
    public class DataSetStorageChange : DataSetStockMember
    {
        /// <summary>
        /// FormStorageDetailPrint binds its data source as DataSetStorageChange_库存数量表, matching
        /// this set's name and table.
        /// </summary>
        public DataSetStorageChange() : base("DataSetStorageChange", "库存数量表", "业务分类 业务发生日期 记账日期 票据编号 仓库 商品内码 商品名称 计量单位 商品类别编号 商品类别 数量 金额 单价 成本价") { }
    }

    // 其他仓库库存表：调拨、盘点、变幻、拆借单的商品行（列序同 GetOtherStorageList）
    public class DataSetDiaobo : DataSetStockMember
    {
        public DataSetDiaobo() : base("DataSetDiaobo", "其他仓库库存表", "单据类型 单据编号 日期 仓库 品名规格 计量单位 数量 单价 金额 经手人") { }
    }
}

namespace WindowsApplicationMain.Report.TALREFENReport.DS
{
    // 会员积分汇总：每个会员的期初、本期收入/发出和期末积分
    public class DataSetMemberIntegralSummay : DataSetStockMember
    {
        public DataSetMemberIntegralSummay() : base("DataSetMemberIntegralSummay", "会员积分汇总", "会员编号 会员姓名 期初结存可用积分 期初结存总积分 本期收入可用积分 本期收入总积分 本期发出可用积分 本期发出总积分 本期结存可用积分 本期结存总积分") { }
    }

    // 会员积分明细：每个会员一行期初结存、各笔积分、一行期末结存（列序同 GetMemberIntegralDetail）
    public class DataSetMemberIntegralDetail : DataSetStockMember
    {
        public DataSetMemberIntegralDetail() : base("DataSetMemberIntegralDetail", "会员积分明细", "会员编号 会员姓名 日期 业务类型 单号 摘要 增加可用积分 减少可用积分 可用积分余额 增加总积分 减少总积分 总积分余额") { }
    }

    // 商品赠送明细：会员赠品单的商品行（列序同 GetMemberPresentDetail）
    public class DataSetMemberPresentReport : DataSetStockMember
    {
        /// <summary>
        /// The table name ends in LQPReport; any report data source name has to use it unchanged.
        /// </summary>
        public DataSetMemberPresentReport() : base("DataSetMemberPresentReport", "商品赠送明细LQPReport", "赠品单编号 赠送日期 会员编号 会员姓名 仓库 商品名称 计量单位 单品抵扣积分 数量 抵扣积分小计 经手人") { }
    }

    // POS营业日报表汇总：每天每台收款机的营业额
    public class DataSetPOSDayBusinessSummary : DataSetStockMember
    {
        public DataSetPOSDayBusinessSummary() : base("DataSetPOSDayBusinessSummary", "POS营业日报表汇总", "日期 POSID 仓库 单据数 销售金额 退货金额 免收金额 赊账金额 收应收款 实收金额") { }
    }

    // 商品拆分组合单打印的数据：拆分信息含计量单位
    public class DataSetCFZH : DataSetStockMember
    {
        /// <summary>
        /// 21 columns, from 用户编号 at 0 to 备注 at 20.
        /// </summary>
        public DataSetCFZH() : base("DataSetCFZH", "拆分信息含计量单位", "用户编号 拆分单编号 商品名称 计量单位 单内序号 商品内码 规格 型号 数量 颜色 尺码 品牌 厂商 单价 金额 建议价 仓库 日期 经手人 类型 备注") { }
    }
}
