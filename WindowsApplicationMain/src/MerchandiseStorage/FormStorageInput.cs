/*
 * Base dialog for storage entries. Subclasses add label-and-input rows to a two-column table
 * through Add, AddText, AddCombo and AddMerchandise, then override Save. OK calls Save: on true
 * the dialog closes with OK, otherwise it shows the accumulated ErrorMessage and stays open. The
 * merchandise helpers keep MerchandiseID, MerchandiseName and Unit in sync with the merchandise
 * text box; editing that text clears the ID so Decode resolves it again.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace WindowsApplicationMain.MerchandiseStorage
{
    /// <summary>
    /// 库存单据的输入对话框：一列“标签－输入框”，确定时调用 Save，失败时显示错误信息
    /// </summary>
    public class FormStorageInput : Form
    {
        public TableLayoutPanel tableLayoutPanel = new TableLayoutPanel();
        public Button buttonOK = new Button();
        public Button buttonCancel = new Button();
        public TextBox textBoxMerchandise;
        protected string MerchandiseID = "", MerchandiseName = "", Unit = "";

        public FormStorageInput(string Title)
        {
            Text = Title;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new System.Drawing.Size(360, 60);
            tableLayoutPanel.Dock = DockStyle.Top;
            tableLayoutPanel.AutoSize = true;
            tableLayoutPanel.ColumnCount = 2;
            // The label column is a fixed 90 px and the input column takes the remaining width.
            tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 90));
            tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
            Controls.Add(tableLayoutPanel);
            buttonOK.Text = "确定(&O)";
            buttonCancel.Text = "取消(&C)";
            buttonCancel.DialogResult = DialogResult.Cancel;
            FlowLayoutPanel Buttons = new FlowLayoutPanel();
            Buttons.Dock = DockStyle.Bottom;
            Buttons.FlowDirection = FlowDirection.RightToLeft;
            Buttons.Height = 34;
            // With right-to-left flow, Cancel, added first, sits at the far right and OK sits to
            // its left.
            Buttons.Controls.AddRange(new Control[] { buttonCancel, buttonOK });
            Controls.Add(Buttons);
            AcceptButton = buttonOK;
            CancelButton = buttonCancel;
            buttonOK.Click += buttonOK_Click;
        }

        protected T Add<T>(string Label, T Box) where T : Control
        {
            Box.Dock = DockStyle.Fill;
            tableLayoutPanel.Controls.Add(new Label { Text = Label, AutoSize = true, Anchor = AnchorStyles.Left });
            tableLayoutPanel.Controls.Add(Box);
            // Height grows with the control count; each field adds two controls, so two fields
            // give 4*15+50 = 110.
            ClientSize = new System.Drawing.Size(360, tableLayoutPanel.Controls.Count * 15 + 50);
            return Box;
        }

        protected TextBox AddText(string Label, string Text) { return Add(Label, new TextBox { Text = Text }); }

        protected ComboBox AddCombo(string Label, params string[] Items)
        {
            ComboBox CB = Add(Label, new ComboBox());
            CB.Items.AddRange(Items);
            // An empty list leaves nothing selected.
            if (Items.Length > 0)
                CB.SelectedIndex = 0;
            return CB;
        }

        // 商品编码或名称输入框；MerchandiseID 不为空时显示该商品
        protected TextBox AddMerchandise(string ID)
        {
            string ErrorMessage = "";
            FormMain.MerchandiseInfo.MerchandiseListLoad("是", ref ErrorMessage);
            // A blank ID leaves the box empty; otherwise the box shows the merchandise's show
            // name.
            textBoxMerchandise = AddText("商品", ID == "" ? "" : FormMain.MerchandiseInfo.GetMerchandiseShowName(ID));
            if (ID != "")
                SetMerchandise(FormMain.MerchandiseInfo.GetMerchandiseInfo(ID));
            // The handler is attached after the initial text is set, so prefilling does not clear
            // the ID; later edits do, forcing Decode to look the text up again.
            textBoxMerchandise.TextChanged += delegate { MerchandiseID = ""; };
            return textBoxMerchandise;
        }

        void SetMerchandise(DataRow Row)
        {
            MerchandiseID = Row["商品内码"].ToString();
            MerchandiseName = Row["商品名称"].ToString();
            Unit = Row["计量单位"].ToString();
        }

        // 按输入的编码或名称确定商品
        protected bool Decode(ref string ErrorMessage)
        {
            if (MerchandiseID == "")
            {
                // Blank text counts as invalid without a lookup.
                DataRow Row = textBoxMerchandise.Text.Trim() == "" ? null : FormMain.MerchandiseInfo.MerchandiseListDecode(textBoxMerchandise.Text.Trim());
                if (Row == null)
                {
                    ErrorMessage = ErrorMessage + "“商品”无效，请输入正确的商品编码或名称。\n";
                    return false;
                }
                // Once resolved, the ID stays set until the text changes, so later calls return
                // true without looking up again.
                SetMerchandise(Row);
            }
            return true;
        }

        /// <summary>
        /// Appends a message for non-numeric text, and when Positive is set, for values of zero or
        /// less. It still returns Value, which is 0 when parsing failed, so callers must check
        /// ErrorMessage. For example, "abc" returns 0 with "必须是数字".
        /// </summary>
        protected decimal Number(TextBox Box, string Name, bool Positive, ref string ErrorMessage)
        {
            decimal Value;
            if (!decimal.TryParse(Box.Text.Trim(), out Value))
                ErrorMessage = ErrorMessage + "“" + Name + "”必须是数字。\n";
            else if (Positive && Value <= 0)
                ErrorMessage = ErrorMessage + "“" + Name + "”必须大于零。\n";
            return Value;
        }

        /// <summary>
        /// The default accepts everything; subclasses override it to validate and store.
        /// </summary>
        protected virtual bool Save(ref string ErrorMessage) { return true; }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            string ErrorMessage = "";
            if (Save(ref ErrorMessage))
            {
                DialogResult = DialogResult.OK;
                Close();
            }
            else
                MessageBox.Show(this, ErrorMessage, "输入无效", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
    }
}
