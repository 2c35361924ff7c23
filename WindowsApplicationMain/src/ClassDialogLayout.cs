/*
 * Two helpers build fixed-size input dialogs on a 30-pixel row grid. Field adds a label and a new
 * control at a given row and returns the control. Buttons adds the OK and Cancel buttons at its
 * row, then sizes and styles the owner form. Since ClientSize is derived from Buttons' row, that
 * row should be at least one past the last field row.
 */
using System;
using System.Windows.Forms;

namespace WindowsApplicationMain
{
    // Lays out the plain input dialogs written for this program: a label and a control per row, 确定/取消 below.
    public static class ClassDialogLayout
    {
        /// <summary>
        /// T needs a public parameterless constructor. For row n the label sits at y = 15 + 30n and
        /// the control at y = 12 + 30n; for example, row 2 gives 75 and 72.
        /// </summary>
        public static T Field<T>(Form Owner, string Label, string Name, int Row) where T : Control, new()
        {
            Label label = new Label();
            label.Text = Label;
            label.SetBounds(12, 15 + Row * 30, 110, 20);
            T control = new T();
            control.Name = Name;
            control.SetBounds(125, 12 + Row * 30, 220, 22);
            Owner.Controls.Add(label);
            Owner.Controls.Add(control);
            return control;
        }

        /// <summary>
        /// Cancel sets DialogResult.Cancel, which closes a modal dialog without running a handler.
        /// OK has no DialogResult, so the OK handler must set DialogResult or call Close itself.
        /// Row 3 puts both buttons at y = 105 and makes the client area 360×140. Enter triggers OK
        /// through AcceptButton.
        /// </summary>
        public static void Buttons(Form Owner, int Row, EventHandler OK, string OKText = "确定(&O)")
        {
            Button buttonOK = new Button();
            Button buttonCancel = new Button();
            buttonOK.Name = "buttonOK";
            buttonOK.Text = OKText;
            buttonOK.SetBounds(150, 15 + Row * 30, 90, 25);
            buttonOK.Click += OK;
            buttonCancel.Name = "buttonCancel";
            buttonCancel.Text = "取消(&C)";
            buttonCancel.SetBounds(255, 15 + Row * 30, 90, 25);
            buttonCancel.DialogResult = DialogResult.Cancel;
            Owner.Controls.Add(buttonOK);
            Owner.Controls.Add(buttonCancel);
            Owner.AcceptButton = buttonOK;
            Owner.CancelButton = buttonCancel;
            Owner.ClientSize = new System.Drawing.Size(360, 50 + Row * 30);
            Owner.FormBorderStyle = FormBorderStyle.FixedDialog;
            Owner.StartPosition = FormStartPosition.CenterParent;
            Owner.MaximizeBox = false;
            Owner.MinimizeBox = false;
            Owner.ShowInTaskbar = false;
        }
    }
}
