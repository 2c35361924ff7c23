/*
 * Dialog for adding or changing one merchandise line of a profit/loss sheet. The constructor picks
 * the sheet's detail object by PALRow from FormMain.PAL.PALDetail and, when NumberRow is 0 or
 * more, fills the fields from that row. Save validates the input and writes the line through
 * Detail.Add under a new or the existing number. It then has the parent window add or update its
 * matching row.
 */
using System;
using System.Data;
using System.Windows.Forms;
using ClassLibraryOperation.PAL;
using WindowsApplicationMain.MerchandiseStorage;

namespace WindowsApplicationMain.PAL
{
    /// <summary>
    /// 新增（Number 为 -1）或修改盈亏单的一个商品
    /// </summary>
    public class FormInputPALDetail : FormStorageInput
    {
        private FormInputPAL ParentWindow;
        private ClassPALDetail Detail;
        private int OperatingNumber;
        public ComboBox comboBoxType, comboBoxReason;
        public TextBox textBoxAmount;

        public FormInputPALDetail(FormInputPAL parentWindow, string PALID, int PALRow, int Number, int NumberRow) : base("盈亏商品")
        {
            ParentWindow = parentWindow;
            OperatingNumber = Number;
            Detail = (ClassPALDetail)FormMain.PAL.PALDetail[PALRow];
            // A negative NumberRow means a new line with empty fields.
            DataRow Row = NumberRow >= 0 ? Detail.PALDetailListDS.Tables[0].Rows[NumberRow] : null;
            AddMerchandise(Row == null ? "" : Row["商品内码"].ToString());
            comboBoxType = AddCombo("盈亏种类", "报盈", "报亏");
            textBoxAmount = AddText("数量", "");
            string ErrorMessage = "";
            comboBoxReason = AddCombo("盈亏原因");
            if (FormMain.PALReason.Load(ref ErrorMessage))
                FormMain.PALReason.FillComboBox(ref comboBoxReason, 0);
            if (Row != null)
            {
                comboBoxType.Text = Row["盈亏种类"].ToString();
                // Save stores the quantity in one column and 0 in the other, so their sum shows
                // it: 报亏 2.5 reads back as 2.5, with up to four decimals.
                textBoxAmount.Text = (Convert.ToDecimal(Row["报盈数量"]) + Convert.ToDecimal(Row["报亏数量"])).ToString("0.####");
                comboBoxReason.Text = Row["盈亏原因"].ToString();
            }
        }

        protected override bool Save(ref string ErrorMessage)
        {
            decimal Amount = Number(textBoxAmount, "数量", true, ref ErrorMessage);
            // Fails when Decode fails or when Number has left a message.
            if (!Decode(ref ErrorMessage) || ErrorMessage != "")
                return false;
            bool New = OperatingNumber < 0;
            int No = New ? Detail.NewNumber() : OperatingNumber;
            // Any type text other than 报盈 is saved as 报亏.
            bool Gain = comboBoxType.Text == "报盈";
            if (!Detail.Add(No, Gain ? "报盈" : "报亏", MerchandiseID, MerchandiseName, Unit, Gain ? Amount : 0, Gain ? 0 : Amount, comboBoxReason.Text.Trim(), ref ErrorMessage))
                return false;
            if (New)
                ParentWindow.AddDS(No);
            else
                ParentWindow.UpdateDS(No);
            return true;
        }
    }
}
