/*
 * Stock-count entry for one merchandise, built on FormStorageInput. Save writes the counted amount
 * into the parent's detail. When accounting at once, it either books the difference through
 * MerchandiseCheckStorageAccountting when NeedPAL reports one, or marks the detail's accounting
 * state "是".
 */
using System.Collections;
using System.Windows.Forms;

namespace WindowsApplicationMain.MerchandiseStorage
{
    /// <summary>
    /// 输入一个商品的盘点数量；立即记账时随即为差异生成盈亏单
    /// </summary>
    public class FormInputCheckStorageAmount : FormStorageInput
    {
        private FormInputCheckStorage ParentWindow;
        private bool AccountAtOnce;
        public TextBox textBoxAmount;

        public FormInputCheckStorageAmount(FormInputCheckStorage parentWindow, string merchandiseID, string merchandiseName, string unit, decimal CheckedAmount, bool accountAtOnce) : base("盘点数量 - " + merchandiseName)
        {
            ParentWindow = parentWindow;
            MerchandiseID = merchandiseID;
            MerchandiseName = merchandiseName;
            Unit = unit;
            AccountAtOnce = accountAtOnce;
            // "0.####" drops trailing zeros: 12.5000 shows as "12.5".
            textBoxAmount = AddText("盘点数量(" + unit + ")", CheckedAmount.ToString("0.####"));
        }

        protected override bool Save(ref string ErrorMessage)
        {
            // Positive is false, so any number, including zero or a negative, passes here.
            decimal Amount = Number(textBoxAmount, "盘点数量", false, ref ErrorMessage);
            // The update is skipped when parsing produced an error.
            if (ErrorMessage != "" || !ParentWindow.UpdateDetailAmount(MerchandiseID, MerchandiseName, Unit, Amount, ref ErrorMessage))
                return false;
            if (!AccountAtOnce)
                return true;
            string PALID = "";
            if (ParentWindow.NeedPAL(MerchandiseID, ref ErrorMessage))
                return ParentWindow.MerchandiseCheckStorageAccountting(new ArrayList { MerchandiseID }, new ArrayList { MerchandiseName }, ref PALID, ref ErrorMessage);
            // When NeedPAL returns false but sets an error, the save fails; otherwise the detail
            // is marked accounted.
            return ErrorMessage == "" && ParentWindow.UpdateDetailAccounttingState(MerchandiseID, "是", ref ErrorMessage);
        }
    }
}
