/*
 * Asks for a template name when a transform document is saved as a template; Save rejects a blank
 * name and otherwise stores it in the parent's SaveModelName.
 */
using System.Windows.Forms;
using WindowsApplicationMain.MerchandiseStorage;

namespace WindowsApplicationMain.MerchandiseTransform
{
    /// <summary>
    /// 输入把变幻单保存为模板时的模板名称
    /// </summary>
    public class FormModel : FormStorageInput
    {
        private FormInputMerchandiseTransform ParentWindow;
        public TextBox textBoxModelName;

        public FormModel(FormInputMerchandiseTransform parentWindow, string ModelName) : base("保存为模板")
        {
            ParentWindow = parentWindow;
            // A name starting with "-" is shown blank, so the user must type a new one.
            textBoxModelName = AddText("模板名称", ModelName.StartsWith("-") ? "" : ModelName);
        }

        protected override bool Save(ref string ErrorMessage)
        {
            if (textBoxModelName.Text.Trim() == "")
            {
                ErrorMessage = "“模板名称”不能为空。\n";
                return false;
            }
            // The parent reads this value after the dialog closes with OK.
            ParentWindow.SaveModelName = textBoxModelName.Text.Trim();
            return true;
        }
    }
}
