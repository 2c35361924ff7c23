/*
 * Builds the print schemas of five stock-bill data sets through one constructor, which splits a
 * space-separated list into string columns. Each subclass has one table. Clone recreates the
 * runtime subclass with the same schema and no rows.
 */
using System.Data;

namespace WindowsApplicationMain.Report.TALREFENReport.DS
{
    // 库存单据打印的数据集：每个一张表，列同单据详细信息（FrmPALPrint 按位置复制，列序同 PALDetailListDS）
    [System.ComponentModel.DesignerCategory("code")]
    public class DataSetStorageBill : DataSet
    {
        protected DataSetStorageBill(string Name, string Table, string Columns)
        {
            DataSetName = Name;
            DataTable T = Tables.Add(Table);
            // Unlike DataSetFlowReport, there are no type markers: every token becomes a string
            // column named exactly as written, so the list must use single spaces.
            foreach (string C in Columns.Split(' '))
                T.Columns.Add(C);
        }

        /// <summary>
        /// Activator relies on the public parameterless constructor that each subclass declares.
        /// </summary>
        public override DataSet Clone()
        {
            return (DataSet)System.Activator.CreateInstance(GetType());
        }
    }

    public class DataSetPAL : DataSetStorageBill
    {
        public DataSetPAL() : base("DataSetPAL", "商品盈亏单详细信息", "用户编号 盈亏单编号 单内序号 盈亏种类 商品内码 商品名称 计量单位 报盈数量 报亏数量 盈亏原因 仓库 日期 经手人 说明") { }
    }

    public class DataSetDBD : DataSetStorageBill
    {
        public DataSetDBD() : base("DataSetDBD", "调拨单详细信息", "用户编号 调拨单编号 单内序号 商品内码 商品名称 计量单位 调拨单价 调拨数量 调拨金额 调拨日期 调出仓库 调入仓库 经手人") { }
    }

    public class DataSetBHD : DataSetStorageBill
    {
        public DataSetBHD() : base("DataSetBHD", "商品变幻单详细信息", "用户编号 变幻单编号 单内序号 变幻类型 商品内码 商品名称 计量单位 单价 数量 金额 建议价 仓库 变幻日期 经手人 备注") { }
    }

    public class DataSetStockTaking : DataSetStorageBill
    {
        public DataSetStockTaking() : base("DataSetStockTaking", "商品盘点表信息", "类别编号 分类全称 商品序号 商品内码 商品名称 账面数量 盘点数量 盈亏数量 仓库 盘点日期 经手人") { }
    }

    public class DataSetStorageInit : DataSetStorageBill
    {
        public DataSetStorageInit() : base("DataSetStorageInit", "商品库存初始化信息", "仓库 商品内码 商品名称 计量单位 单价 数量") { }
    }
}
