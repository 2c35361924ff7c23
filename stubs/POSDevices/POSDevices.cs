// Stand-ins for the POS devices (ClassLibraryOperation.POSPrinter.POSPrinter, the receipt printer on a
// port, and ClassLibraryOperation.POSLED.ClassPOSLED, the customer price display): no device is
// driven; the printer keeps the text it was given in Printed.
namespace ClassLibraryOperation.POSPrinter
{
    public class POSPrinter
    {
        public static System.Text.StringBuilder Printed = new System.Text.StringBuilder();
        public POSPrinter(string Port, int LineWidth, string PrinterMode) { }
        public void Open() { }
        public void Close() { }
        public void Feed() { Printed.AppendLine(); }
        public void Print(string Text) { Printed.AppendLine(Text); }
        public void PrintHeader(bool WithPrice) { }
        public void PrintSplitter(int Width) { Printed.AppendLine(new string('-', Width)); }
        public void SetDoubleWidth() { }
        public void ClearDoubleWidth() { }
        public void PrintSellItem(string Name, decimal Price, decimal Amount, decimal Money) { Printed.AppendLine(Name + " " + Price + " x " + Amount + " = " + Money); }
        public void PrintSellItem(string Name, decimal RetailPrice, decimal Price, decimal Amount, decimal Money) { PrintSellItem(Name, Price, Amount, Money); }
    }
}

namespace ClassLibraryOperation.POSLED
{
    public class ClassPOSLED
    {
        public ClassPOSLED(string Port) { }
        public bool Open() { return true; }
        public void Close() { }
        public void ClearScreen() { }
        public void ShowPrice(decimal Price) { }
        public void ShowNumber(string Number) { }
    }
}
