/*
 * Follows the same pattern as the POS form but for warehouse records: WOS sets the caption words
 * and picks which FormMain.Warehouse list is shown, and restoring goes through
 * FormMain.Warehouse.ActiveWarehouse.
 */
using System.Data;

namespace WindowsApplicationMain.WarehouseInfo
{
    /// <summary>
    /// 查看已删除的店铺或仓库（WOS）并恢复
    /// </summary>
    public class FormActiveWarehouse : FormActiveList
    {
        private string WOS;

        public FormActiveWarehouse(string WOS) : base("已删除" + WOS, "仓库简称", "仓库简称", "仓库全称", "负责人", "联系电话", "说明")
        {
            this.WOS = WOS;
            // With a WOS of 店铺, the first column reads 店铺名称.
            dataGridViewList.Columns[0].HeaderText = WOS + "名称";
        }

        protected override DataSet LoadDeletedList(ref string ErrorMessage)
        {
            FormMain.Warehouse.Loaded = false;
            bool Is = FormMain.Warehouse.Load("否", ref ErrorMessage);
            FormMain.Warehouse.Loaded = false;
            // A WOS equal to 仓库 selects WListDS; any other value selects SListDS.
            return Is ? (WOS == "仓库" ? FormMain.Warehouse.WListDS : FormMain.Warehouse.SListDS).Copy() : null;
        }

        protected override bool Active(string Name, ref string ErrorMessage)
        {
            // FormMain.ChoosedWarehouseName is set before the restore call, whether or not that
            // call succeeds.
            FormMain.ChoosedWarehouseName = Name;
            return FormMain.Warehouse.ActiveWarehouse(Name, ref ErrorMessage);
        }
    }
}
