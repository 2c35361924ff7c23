/*
 * Builds, in code, a DataSet holding one table whose columns and their types come from the Columns
 * array.
 */
using System.Data;

namespace ClassLibraryMerchandiseInfo
{
    // 商品编码表的数据集：一张“商品基本信息”表，列与 ClassMerchandiseInfo.MerchandiseListDS 相同
    [System.ComponentModel.DesignerCategory("code")]
    public class DataSetMerchandiseCodeList : DataSet
    {
        public static readonly string[] Columns = { "商品内码", "商品编号", "商品名称", "简称", "店内码", "助记码", "商品类别", "主子类别", "计量单位", "规格", "型号", "尺码",
            "颜色", "品牌", "厂商", "参考进价", "零售价", "最低售价", "是否为赠品", "抵扣积分", "是否积分", "积分单价", "是否正在经营", "说明" };

        public DataSetMerchandiseCodeList()
        {
            DataSetName = "DataSetMerchandiseCodeList";
            DataTable table = Tables.Add("商品基本信息");
            foreach (string column in Columns)
                table.Columns.Add(column, column.EndsWith("价") || column == "抵扣积分" ? typeof(decimal) : typeof(string));
        }

        public override DataSet Clone()
        {
            // Returns a fresh instance, which already has the full schema and no rows, just as
            // DataSet.Clone copies schema without data.
            return new DataSetMerchandiseCodeList();
        }
    }
}
