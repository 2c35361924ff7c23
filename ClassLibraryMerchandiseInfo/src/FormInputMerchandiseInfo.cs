/*
 * Opens a dialog for creating, copying or editing merchandise records, including editing several
 * at once. The record changed depends on the mode string given to the constructor. Each input
 * control's Name is set to a column name of the merchandise DataTable, so Load and SaveData move
 * values between controls and a DataRow by walking Controls and indexing the row by control.Name.
 * On Load, the attribute combo boxes are filled from the parent window's attribute objects, and
 * the fields are prefilled when an existing record is found. Saving checks the input, pushes combo
 * text back into the attribute lists, and builds a detached row. It then either updates every
 * selected item, adds a new record, or updates the current one, and finally refreshes the parent
 * window's list.
 */
using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using ClassLibraryCommon;
using ClassLibraryOperation;

namespace ClassLibraryMerchandiseInfo
{
    // 新增、修改（单个或多行）、新增类似商品基本信息。Mode：新增、新增类似、修改、管理修改、多行修改
    public class FormInputMerchandiseInfo : Form
    {
        FormMerchandiseInfo ParentWindow;
        ClassMerchandiseInfo merchandiseInfo;
        /// <summary>
        /// OperatingMerchandiseID decides the save path: empty means SaveData adds a record,
        /// non-empty means it updates that ID. It is cleared for "新增类似" on Load and after each
        /// "保存新增".
        /// </summary>
        string Mode, CategoryCode, OperatingMerchandiseID = "";
        /// <summary>
        /// NameList and CodeList are parallel lists: entry i of both identifies one item. The
        /// multi-row save looks items up by these pairs, and the caption shows NameList.Count.
        /// </summary>
        ArrayList NameList, CodeList;
        /// <summary>
        /// Guards FormInputMerchandiseInfo_Load so combo filling and prefilling happen only once.
        /// </summary>
        bool FirstActive = true;
        // 文本框：列名 → 控件
        TextBox textBoxCode, textBoxName, textBoxShortName, textBoxStoreCode, textBoxSpellCode, textBoxRefCost, textBoxRetailPrice, textBoxLowPrice, textBoxIntegralPrice, textBoxMemo;
        ComboBox comboBoxUnit, comboBoxSpecification, comboBoxModel, comboBoxSize, comboBoxColor, comboBoxBand, comboBoxVendor;
        CheckBox checkBoxPresent, checkBoxIntegral;
        Button buttonSaveNew, buttonSaveQuit, buttonCancelQuit;
        int Row;

        public FormInputMerchandiseInfo(FormMerchandiseInfo parentWindow, string mode, ArrayList merchandiseNameList, ArrayList merchandiseCodeList,
            string categoryCode, string categoryFullName, string merchandiseName, string merchandiseCode, string apart, bool modifyPermission)
        {
            ParentWindow = parentWindow;
            merchandiseInfo = parentWindow.merchandiseInfo;
            Mode = mode;
            NameList = merchandiseNameList;
            CodeList = merchandiseCodeList;
            CategoryCode = categoryCode;
            string error = "";
            // Only modes that work on one existing item need its ID. "新增" starts blank, and "多行修改"
            // looks up IDs per item at save time.
            if (mode != "新增" && mode != "多行修改")
                OperatingMerchandiseID = merchandiseInfo.GetMerchandiseID(merchandiseName, merchandiseCode, ref error);

            // For example, with 3 names in "多行修改" the caption reads "修改 3 种商品的基本信息…". Modes ending
            // in "修改" get the modify caption, and every other mode gets the add caption.
            Text = mode == "多行修改" ? "修改 " + NameList.Count + " 种商品的基本信息（空白项保持原值）" : (mode.EndsWith("修改") ? "修改商品基本信息" : "新增商品基本信息");
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(600, 380);
            KeyPreview = true;
            Controls.Add(new Label { Text = "商品分类：" + categoryFullName, Location = new Point(12, 12), AutoSize = true });
            Row = 1;
            // These label strings double as control Names, so they must match the DataTable's
            // column names exactly, or the row[control.Name] lookups in Load and SaveData fail.
            textBoxCode = Add<TextBox>("商品编号", 0); textBoxName = Add<TextBox>("商品名称", 1);
            textBoxShortName = Add<TextBox>("简称", 0); textBoxStoreCode = Add<TextBox>("店内码", 1);
            textBoxSpellCode = Add<TextBox>("助记码", 0); comboBoxUnit = Add<ComboBox>("计量单位", 1);
            comboBoxSpecification = Add<ComboBox>("规格", 0); comboBoxModel = Add<ComboBox>("型号", 1);
            comboBoxSize = Add<ComboBox>("尺码", 0); comboBoxColor = Add<ComboBox>("颜色", 1);
            comboBoxBand = Add<ComboBox>("品牌", 0); comboBoxVendor = Add<ComboBox>("厂商", 1);
            textBoxRefCost = Add<TextBox>("参考进价", 0); textBoxRetailPrice = Add<TextBox>("零售价", 1);
            textBoxLowPrice = Add<TextBox>("最低售价", 0); textBoxIntegralPrice = Add<TextBox>("积分单价", 1);
            checkBoxPresent = Add<CheckBox>("是否为赠品", 0); checkBoxIntegral = Add<CheckBox>("是否积分", 1);
            // The memo sits alone in column 0, so Row is not advanced after it.
            textBoxMemo = Add<TextBox>("说明", 0);
            // A width of 470 from x=80 reaches x=550, so the memo box spans both columns.
            textBoxMemo.Width = 470;
            buttonSaveNew = AddButton("保存新增&N", 316, buttonSaveNew_Click);
            buttonSaveQuit = AddButton("保存退出&S", 408, buttonSaveQuit_Click);
            buttonCancelQuit = AddButton("取消&Q", 500, delegate { Close(); });
            CancelButton = buttonCancelQuit;
            // "保存新增" is shown only in the add modes, because it clears the form for another new
            // record.
            buttonSaveNew.Visible = !mode.EndsWith("修改");
            Load += FormInputMerchandiseInfo_Load;
        }

        /// <summary>
        /// Places a label and control on the current grid line. top = 12 + 28 * Row, the label x is
        /// 12 or 307, and the control x is 80 or 375 for columns 0 and 1. For example, Row = 1 with
        /// column 1 gives top 40, a label at (307, 43) and a control at (375, 40). Row advances
        /// only after column 1, so each pair of calls shares a line. Check boxes are narrowed to 20
        /// because their text sits in the separate label.
        /// </summary>
        T Add<T>(string label, int column) where T : Control, new()
        {
            int top = 12 + 28 * Row;
            Controls.Add(new Label { Text = label, Location = new Point(12 + 295 * column, top + 3), AutoSize = true });
            T control = new T { Name = label, Location = new Point(80 + 295 * column, top), Width = 200 };
            if (control is CheckBox) control.Width = 20;
            Controls.Add(control);
            if (column == 1) Row++;
            return control;
        }

        Button AddButton(string text, int left, EventHandler click)
        {
            Button button = new Button { Text = text, Location = new Point(left, 344), Size = new Size(88, 25) };
            button.Click += click;
            Controls.Add(button);
            return button;
        }

        // 属性下拉框与其数据对象
        ComboBox[] Combos { get { return new ComboBox[] { comboBoxUnit, comboBoxSpecification, comboBoxModel, comboBoxSize, comboBoxColor, comboBoxBand, comboBoxVendor }; } }

        private void FormInputMerchandiseInfo_Load(object sender, EventArgs e)
        {
            // Load can be raised again if the form is reshown. The flag stops the combos being
            // refilled and user edits being overwritten.
            if (!FirstActive) return;
            FirstActive = false;
            string ErrorMessage = "";
            // All seven attribute objects share one ErrorMessage, so every load failure
            // accumulates and is reported together in the single message box below.
            ParentWindow.merchandiseUnit.Load(ref ErrorMessage); ParentWindow.merchandiseUnit.FillComboBox(ref comboBoxUnit, 0);
            ParentWindow.merchandiseSpecification.Load(ref ErrorMessage); ParentWindow.merchandiseSpecification.FillComboBox(ref comboBoxSpecification, 0);
            ParentWindow.merchandiseModel.Load(ref ErrorMessage); ParentWindow.merchandiseModel.FillComboBox(ref comboBoxModel, 0);
            ParentWindow.merchandiseSize.Load(ref ErrorMessage); ParentWindow.merchandiseSize.FillComboBox(ref comboBoxSize, 0);
            ParentWindow.merchandiseColor.Load(ref ErrorMessage); ParentWindow.merchandiseColor.FillComboBox(ref comboBoxColor, 0);
            ParentWindow.merchandiseBand.Load(ref ErrorMessage); ParentWindow.merchandiseBand.FillComboBox(ref comboBoxBand, 0);
            ParentWindow.merchandiseVendor.Load(ref ErrorMessage); ParentWindow.merchandiseVendor.FillComboBox(ref comboBoxVendor, 0);
            if (ErrorMessage != "")
                MessageBox.Show(this, ErrorMessage, "装载商品属性失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            // When a record comes back, every TextBox and ComboBox takes the value of the column
            // named by its Name.
            DataRow row = merchandiseInfo.GetMerchandiseInfo(OperatingMerchandiseID);
            if (row != null)
            {
                foreach (Control control in Controls)
                    if (control is TextBox || control is ComboBox)
                        control.Text = row[control.Name].ToString();
                checkBoxPresent.Checked = row["是否为赠品"].ToString() == "是";
                // "是否积分" is checked unless the stored value is exactly "否", so an empty value
                // counts as checked. "是否为赠品", by contrast, needs an exact "是".
                checkBoxIntegral.Checked = row["是否积分"].ToString() != "否";
                if (Mode == "新增类似")
                {
                    // Clears the codes and the ID so the copy is saved through the add path and
                    // does not carry the source item's codes.
                    textBoxCode.Text = textBoxStoreCode.Text = "";
                    OperatingMerchandiseID = "";
                }
            }
            else if (Mode != "多行修改")
            {
                // A fresh record starts with zero prices and points enabled. Multi-row mode leaves
                // the fields blank so that unedited fields keep each item's own values.
                textBoxRefCost.Text = textBoxRetailPrice.Text = textBoxLowPrice.Text = textBoxIntegralPrice.Text = "0";
                checkBoxIntegral.Checked = true;
            }
            // Name and code identify each item, so they cannot be edited when many items are
            // changed at once. Focus moves to the first editable field.
            textBoxName.Enabled = textBoxCode.Enabled = Mode != "多行修改";
            (Mode == "多行修改" ? (Control)textBoxShortName : textBoxCode).Focus();
        }

        //检查输入：商品名称必须输入，价格必须是不小于零的数字
        private bool CheckData(ref string ErrorMessage)
        {
            // This is the first possible message, so it can assign instead of append. Multi-row
            // mode allows a blank name because name and code are disabled there.
            if (Mode != "多行修改" && textBoxName.Text.Trim() == "")
                ErrorMessage = "请输入商品名称。\n";
            // A blank price passes only in multi-row mode, where blank means "leave unchanged".
            // Each failing price adds its own line, so all problems show in one message.
            foreach (TextBox price in new TextBox[] { textBoxRefCost, textBoxRetailPrice, textBoxLowPrice, textBoxIntegralPrice })
                if (!(Mode == "多行修改" && price.Text.Trim() == "") && !ClassData.IsValidNumber(price.Text.Trim(), true))
                    ErrorMessage += "“" + price.Name + "”必须是不小于零的数字。\n";
            // Every text and combo value is length-checked: 200 for the memo and 50 for the
            // others. control.Name supplies the field label used in the message.
            foreach (Control control in Controls)
                if (control is TextBox || control is ComboBox)
                    ClassData.CheckStringLength(control.Text.Trim(), control == textBoxMemo ? 200 : 50, control.Name, ref ErrorMessage);
            return ErrorMessage == "";
        }

        private bool SaveData(ref string ErrorMessage)
        {
            if (!CheckData(ref ErrorMessage)) return false;
            // Five of the seven attribute lists are matched to their combo by object reference.
            // Size and vendor are updated separately just after.
            foreach (ClassMerchandiseAttribute list in new ClassMerchandiseAttribute[] { ParentWindow.merchandiseUnit, ParentWindow.merchandiseSpecification, ParentWindow.merchandiseModel, ParentWindow.merchandiseColor, ParentWindow.merchandiseBand })
            {
                ComboBox combo = list == ParentWindow.merchandiseUnit ? comboBoxUnit : list == ParentWindow.merchandiseSpecification ? comboBoxSpecification
                    : list == ParentWindow.merchandiseModel ? comboBoxModel : list == ParentWindow.merchandiseColor ? comboBoxColor : comboBoxBand;
                // The ref parameter needs a variable, so the combo chosen by the conditional is
                // held in a local first.
                list.UpdateList(ref combo, ref ErrorMessage);
            }
            ParentWindow.merchandiseSize.UpdateList(ref comboBoxSize, ref ErrorMessage);
            ParentWindow.merchandiseVendor.UpdateList(ref comboBoxVendor, ref ErrorMessage);
            // Messages from the attribute-list updates are discarded here, so they neither stop
            // the save nor appear in its error text.
            ErrorMessage = "";

            // NewRow gives a row with the table's schema without adding it to the table. It only
            // carries values into MerchandiseListAdd or MerchandiseListUpdate.
            DataRow row = merchandiseInfo.MerchandiseListDS.Tables[0].NewRow();
            foreach (Control control in Controls)
                if ((control is TextBox || control is ComboBox) && !(Mode == "多行修改" && control.Text.Trim() == ""))
                    row[control.Name] = control.Text.Trim();
            // In multi-row mode both flags are written only when the gift box is not
            // Indeterminate. The state of the points box alone does not decide this.
            if (Mode != "多行修改" || checkBoxPresent.CheckState != CheckState.Indeterminate)
            {
                row["是否为赠品"] = checkBoxPresent.Checked ? "是" : "否";
                row["是否积分"] = checkBoxIntegral.Checked ? "是" : "否";
            }
            if (Mode == "多行修改")
            {
                // The same row object is reused for each item, with only "商品内码" changed. The loop
                // returns at the first failed update, and items already updated stay changed.
                for (int i = 0; i < NameList.Count; i++)
                {
                    row["商品内码"] = merchandiseInfo.GetMerchandiseID(NameList[i].ToString(), CodeList[i].ToString(), ref ErrorMessage);
                    if (!merchandiseInfo.MerchandiseListUpdate(row, ref ErrorMessage)) return false;
                }
                return true;
            }
            bool saved;
            // An empty ID means a new record, which is filed under the current category and marked
            // "主".
            if (OperatingMerchandiseID == "")
            {
                row["商品类别"] = CategoryCode;
                row["主子类别"] = "主";
                saved = merchandiseInfo.MerchandiseListAdd(row, ref ErrorMessage);
            }
            else
            {
                row["商品内码"] = OperatingMerchandiseID;
                saved = merchandiseInfo.MerchandiseListUpdate(row, ref ErrorMessage);
            }
            if (saved)
            {
                // Records the saved name and code on the shared merchandiseInfo so the parent
                // window can find the item.
                merchandiseInfo.ChoosedMerchandiseName = row["商品名称"].ToString();
                merchandiseInfo.ChoosedMerchandiseCode = row["商品编号"].ToString();
            }
            return saved;
        }

        /// <summary>
        /// Wraps SaveData with user feedback. On success it refreshes the parent list, using the
        /// category tree's selected node Name when the tree is visible and CategoryCode when no
        /// node is selected. When the tree is hidden, the whole list is refreshed.
        /// </summary>
        private bool Save()
        {
            string ErrorMessage = "";
            bool saved = SaveData(ref ErrorMessage);
            if (!saved)
                MessageBox.Show(this, ErrorMessage, "保存商品基本信息失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            else if (ParentWindow.Controls.Find("treeViewCategory", true)[0].Visible)
                ParentWindow.RefreshMerchandiseList(ParentWindow.Controls.Find("treeViewCategory", true)[0] is TreeView tree && tree.SelectedNode != null ? tree.SelectedNode.Name : CategoryCode);
            else
                ParentWindow.RefreshMerchandiseList();
            return saved;
        }

        private void buttonSaveQuit_Click(object sender, EventArgs e)
        {
            if (Save()) Close();
        }

        /// <summary>
        /// After a successful save the identity fields are cleared, while attributes, prices and
        /// flags are kept for the next similar item. The ID is reset so the next save adds a new
        /// record.
        /// </summary>
        private void buttonSaveNew_Click(object sender, EventArgs e)
        {
            if (!Save()) return;
            foreach (TextBox text in new TextBox[] { textBoxCode, textBoxName, textBoxShortName, textBoxStoreCode, textBoxSpellCode, textBoxMemo })
                text.Text = "";
            OperatingMerchandiseID = "";
            textBoxCode.Focus();
        }
    }
}
