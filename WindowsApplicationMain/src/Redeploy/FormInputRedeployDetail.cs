/*
 * Edits one line of a redeploy order. The constructor loads the line's values when NumberRow is
 * not negative, and fills an empty price from the source warehouse's cost when the merchandise box
 * loses focus. Save writes the line into the order's detail object and then tells the parent
 * window to add or update its row.
 */
using System;
using System.Data;
using System.Windows.Forms;
using ClassLibraryOperation.Redeploy;
using WindowsApplicationMain.MerchandiseStorage;

namespace WindowsApplicationMain.Redeploy
{
    /// <summary>
    /// 新增（Number 为 -1）或修改调拨单的一个商品；单价默认为调出仓库的成本价
    /// </summary>
    public class FormInputRedeployDetail : FormStorageInput
    {
        private FormInputRedeploy ParentWindow;
        private ClassRedeployDetail Detail;
        private int OperatingNumber;
        private string FromWarehouse;
        private DateTime RedeployDate;
        public TextBox textBoxAmount, textBoxPrice;

        public FormInputRedeployDetail(FormInputRedeploy parentWindow, string RedeployID, int RedeployRow, int Number, int NumberRow, string fromWarehouse, DateTime redeployDate) : base("调拨商品")
        {
            ParentWindow = parentWindow;
            OperatingNumber = Number;
            FromWarehouse = fromWarehouse;
            RedeployDate = redeployDate;
            Detail = (ClassRedeployDetail)FormMain.Redeploy.RedeployDetail[RedeployRow];
            // A negative NumberRow means a new line with empty fields.
            DataRow Row = NumberRow >= 0 ? Detail.RedeployDetailListDS.Tables[0].Rows[NumberRow] : null;
            AddMerchandise(Row == null ? "" : Row["商品内码"].ToString());
            // "0.####" keeps up to four decimals and drops trailing zeros, so 2.5000 shows as 2.5.
            textBoxAmount = AddText("调拨数量", Row == null ? "" : Convert.ToDecimal(Row["调拨数量"]).ToString("0.####"));
            textBoxPrice = AddText("调拨单价", Row == null ? "" : Convert.ToDecimal(Row["调拨单价"]).ToString("0.####"));
            textBoxMerchandise.Leave += delegate
            {
                string ErrorMessage = "";
                decimal Cost = 0, Amount = 0;
                // Only an empty price is filled, so a price typed in or loaded from the line is
                // kept. The cost is read as of the redeploy date.
                if (textBoxPrice.Text == "" && Decode(ref ErrorMessage) && FormMain.MerchandiseStorage.GetOneMerchandiseStorageBalance(FromWarehouse, MerchandiseID, RedeployDate, ref Cost, ref Amount, ref ErrorMessage))
                    textBoxPrice.Text = Cost.ToString("0.####");
            };
        }

        protected override bool Save(ref string ErrorMessage)
        {
            decimal Amount = Number(textBoxAmount, "调拨数量", true, ref ErrorMessage);
            decimal Price = Number(textBoxPrice, "调拨单价", false, ref ErrorMessage);
            // Both Number calls run first and add to ErrorMessage, so any message or a failed
            // Decode stops the save.
            if (!Decode(ref ErrorMessage) || ErrorMessage != "")
                return false;
            bool New = OperatingNumber < 0;
            int No = New ? Detail.NewNumber() : OperatingNumber;
            // The line amount is rounded to two places. For example, 3.3333 × 3 = 9.9999 is stored
            // as 10.00.
            if (!Detail.Add(No, MerchandiseID, MerchandiseName, Unit, Price, Amount, Math.Round(Price * Amount, 2), ref ErrorMessage))
                return false;
            // The parent adds a row for a new line and updates the existing row otherwise, both
            // keyed by No.
            if (New)
                ParentWindow.AddDS(No);
            else
                ParentWindow.UpdateDS(No);
            return true;
        }
    }
}
