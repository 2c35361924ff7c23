/*
 * Entry of the initial price and amount for one merchandise. Save parses both fields, adds or
 * updates the merchandise in the shared detail for the given row, then tells the parent window to
 * add or update its display row.
 */
using System.Windows.Forms;
using ClassLibraryOperation.MerchandiseStorage;

namespace WindowsApplicationMain.MerchandiseStorage
{
    /// <summary>
    /// 输入一个商品的初始化单价和数量
    /// </summary>
    public class FormInputInitStorageBalanceAmount : FormStorageInput
    {
        private FormInputInitStorageBalance ParentWindow;
        private ClassInitStorageBalanceDetail Detail;
        public TextBox textBoxPrice, textBoxAmount;

        public FormInputInitStorageBalanceAmount(FormInputInitStorageBalance parentWindow, int Row, string Warehouse, string merchandiseID, string merchandiseName, string unit, decimal Price, decimal Amount) : base("初始化库存 - " + merchandiseName)
        {
            ParentWindow = parentWindow;
            // The detail is taken by row index from the shared FormMain.InitStorageBalance list
            // and cast to ClassInitStorageBalanceDetail.
            Detail = (ClassInitStorageBalanceDetail)FormMain.InitStorageBalance.InitStorageBalanceDetail[Row];
            MerchandiseID = merchandiseID;
            MerchandiseName = merchandiseName;
            Unit = unit;
            textBoxPrice = AddText("单价", Price.ToString("0.####"));
            textBoxAmount = AddText("数量(" + unit + ")", Amount.ToString("0.####"));
        }

        protected override bool Save(ref string ErrorMessage)
        {
            // Both fields are parsed before checking, so errors for both are reported together.
            decimal Price = Number(textBoxPrice, "单价", false, ref ErrorMessage);
            decimal Amount = Number(textBoxAmount, "数量", false, ref ErrorMessage);
            if (ErrorMessage != "")
                return false;
            // This is computed before Add, because afterwards the merchandise is always in the
            // list.
            bool New = !Detail.MerchandiseInDetailList(MerchandiseID);
            if (!Detail.Add(MerchandiseID, MerchandiseName, Unit, Price, Amount, ref ErrorMessage))
                return false;
            // A new merchandise adds a display row; an existing one updates its row.
            if (New)
                ParentWindow.AddDS(MerchandiseName);
            else
                ParentWindow.UpdateDS(MerchandiseID, MerchandiseName, Price, Amount);
            return true;
        }
    }
}
