/*
 * Read-only, scrollable display of a message text passed in by the caller, with one button that
 * closes the dialog with OK.
 */
using System.Windows.Forms;

namespace WindowsApplicationMain.Member
{
    // Lists the merchandise whose member price was raised to its lowest price (商品会员价).
    public class FormSkipMerchandiseList : Form
    {
        public FormSkipMerchandiseList(string Message)
        {
            Name = "FormSkipMerchandiseList";
            Text = "提示";
            TextBox textBoxMessage = new TextBox();
            textBoxMessage.Multiline = true;
            textBoxMessage.ReadOnly = true;
            textBoxMessage.ScrollBars = ScrollBars.Vertical;
            // A multi-line TextBox breaks lines only on "\r\n", so bare "\n" separators are
            // converted.
            textBoxMessage.Text = Message.Replace("\n", "\r\n");
            textBoxMessage.SetBounds(12, 12, 336, 230);
            Controls.Add(textBoxMessage);
            // The button row is placed at layout index 8, below the tall text box.
            ClassDialogLayout.Buttons(this, 8, delegate { DialogResult = DialogResult.OK; });
        }
    }
}
