/*
 * Variant of the POS base form constructed with null as its first argument; its five-argument
 * UpdateDS ignores the merchandise ID and forwards to the base four-argument overload.
 */
namespace WindowsApplicationMain.MerchandiseStorage
{
    /// <summary>
    /// 根据当前库存初始化商品库存（非POS）：同POS窗体，数量窗体按商品内码更新
    /// </summary>
    public class FormInputInitStorageBalanceByCurrentBalance : FormInputInitStorageBalanceByCurrentBalancePOS
    {
        public bool AllDataSaved = true;

        public FormInputInitStorageBalanceByCurrentBalance(string warehouseName, string staff) : base(null, warehouseName, staff) { }

        public void UpdateDS(string MerchandiseID, string MerchandiseName, decimal Price, decimal InitAmount, decimal CurrentAmount)
        {
            UpdateDS(MerchandiseName, Price, InitAmount, CurrentAmount);
        }
    }
}
