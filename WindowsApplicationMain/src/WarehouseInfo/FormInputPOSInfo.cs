/*
 * Dialog that adds a POS terminal (empty POSID) or edits one, for the list window FormPOSInfo. The
 * constructor stacks labelled rows down the left and seven option boxes on the right. The Load
 * handler fills the lookup combo boxes from FormMain and, when editing, copies the terminal's row
 * from FormMain.POS.POSListDS. The save handler validates, checks a new or changed ID for clashes
 * and saves through FormMain.POS, then updates and selects the row in the parent's list without a
 * reload.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using ClassLibraryCommon;

namespace WindowsApplicationMain.WarehouseInfo
{
    /// <summary>
    /// 新增（POSID 为空）或修改收款机信息：所在店铺、资金账户、负责人、小票打印机与票头票尾、收银选项
    /// </summary>
    public class FormInputPOSInfo : Form
    {
        private FormPOSInfo ParentWindow;
        /// <summary>
        /// Empty for a new terminal, otherwise the ID as stored; the save handler compares the
        /// typed ID with it to detect a rename.
        /// </summary>
        private string OperatingPOSID;
        private TextBox textBoxPOSID = new TextBox();
        private ComboBox comboBoxWarehouse = new ComboBox();
        private ComboBox comboBoxAccount = new ComboBox();
        private ComboBox comboBoxStaff = new ComboBox();
        private ComboBox comboBoxPrinter = new ComboBox();
        private ComboBox comboBoxPrinterPort = new ComboBox();
        private ComboBox comboBoxMonitorPort = new ComboBox();
        private ComboBox comboBoxBillMode = new ComboBox();
        private TextBox textBoxLowPricePassword = new TextBox();
        private TextBox textBoxMemo = new TextBox();
        /// <summary>
        /// Indexes 0 to 3 are ticket headers and 4 and 5 are ticket footers, in the order of
        /// HeadTail.
        /// </summary>
        private TextBox[] textBoxHeadTail = new TextBox[6];
        private CheckBox[] checkBoxOption = new CheckBox[7];
        /// <summary>
        /// Each entry is both a checkbox label and the POS column read on load; stored values are
        /// "是" or "否".
        /// </summary>
        private static readonly string[] Options = { "允许赊账", "允许修改零售价", "自动打印小票", "在线模式", "允许显示销售汇总", "不转焦点", "合并数量" };
        private static readonly string[] HeadTail = { "H1", "H2", "H3", "H4", "T1", "T2" };
        private Button buttonOK = new Button();
        private Button buttonCancel = new Button();

        public FormInputPOSInfo(FormPOSInfo WIW, string POSID)
        {
            ParentWindow = WIW;
            OperatingPOSID = POSID;
            Text = POSID == "" ? "新增收款机信息" : "修改收款机信息";
            ClientSize = new Size(560, 470);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = MinimizeBox = false;
            // Each Row call adds 26 pixels. The ten rows below start at y 12, 38 … 246, which
            // leaves y at 272 for the six header and footer rows; those end at 428, just above the
            // buttons at 430.
            int y = 12;
            Row("收款机编号：", textBoxPOSID, ref y);
            Row("所在店铺：", comboBoxWarehouse, ref y);
            Row("对应资金账户：", comboBoxAccount, ref y);
            Row("负责人：", comboBoxStaff, ref y);
            Row("小票打印机：", comboBoxPrinter, ref y);
            Row("打印机端口：", comboBoxPrinterPort, ref y);
            Row("顾显端口：", comboBoxMonitorPort, ref y);
            Row("票据格式：", comboBoxBillMode, ref y);
            Row("低价销售密码：", textBoxLowPricePassword, ref y);
            Row("说明：", textBoxMemo, ref y);
            // The two port boxes stay editable drop-downs, so a port that is not in their lists
            // can be typed or loaded.
            comboBoxWarehouse.DropDownStyle = comboBoxAccount.DropDownStyle = comboBoxPrinter.DropDownStyle = comboBoxBillMode.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBoxPrinterPort.Items.AddRange(new object[] { "LPT1", "LPT2", "COM1", "COM2", "USB" });
            comboBoxMonitorPort.Items.AddRange(new object[] { "无", "COM1", "COM2", "COM3", "COM4" });
            comboBoxBillMode.Items.AddRange(new object[] { "POS", "A4" });
            comboBoxPrinterPort.Text = "LPT1";
            comboBoxMonitorPort.Text = "无";
            comboBoxBillMode.SelectedIndex = 0;
            for (int i = 0; i < 6; i++)
            {
                textBoxHeadTail[i] = new TextBox();
                // i 0..3 gives 票头1..票头4; i 4 and 5 give 票尾1 and 票尾2 through i - 3.
                Row((i < 4 ? "票头" + (i + 1) : "票尾" + (i - 3)) + "：", textBoxHeadTail[i], ref y);
            }
            for (int i = 0; i < 7; i++)
            {
                // The boxes start at x 400, y 12 and step down by 28, so the last one sits at y
                // 180.
                checkBoxOption[i] = new CheckBox { Text = Options[i], AutoSize = true, Location = new Point(400, 12 + i * 28) };
                Controls.Add(checkBoxOption[i]);
            }
            // Index 3 is 在线模式, which is on by default for a new terminal.
            checkBoxOption[3].Checked = true;
            buttonOK.Text = "保存(&S)";
            buttonCancel.Text = "取消(&C)";
            buttonOK.Location = new Point(380, 430);
            buttonCancel.Location = new Point(470, 430);
            buttonOK.Click += buttonOK_Click;
            buttonCancel.Click += delegate { Close(); };
            CancelButton = buttonCancel;
            Controls.AddRange(new Control[] { buttonOK, buttonCancel });
            Load += FormInputPOSInfo_Load;
        }

        /// <summary>
        /// Puts a label at x 12, nudged down 4 pixels to line up with the control at x 110 (270
        /// wide), then moves y down one row.
        /// </summary>
        private void Row(string Label, Control Box, ref int y)
        {
            Controls.Add(new Label { Text = Label, Location = new Point(12, y + 4), AutoSize = true });
            Box.Location = new Point(110, y);
            Box.Width = 270;
            Controls.Add(Box);
            y += 26;
        }

        private void FormInputPOSInfo_Load(object sender, EventArgs e)
        {
            // All four loads share this message, which is shown once after them; a list whose load
            // fails is left unfilled.
            string ErrorMessage = "";
            if (FormMain.Warehouse.Load(ref ErrorMessage))
            {
                comboBoxWarehouse.Items.Add("- 请选择 -");
                foreach (DataRow Row in FormMain.Warehouse.SListDS.Tables[0].Rows)
                {
                    comboBoxWarehouse.Items.Add(Row["仓库简称"].ToString());
                }
            }
            if (FormMain.Account.Load(ref ErrorMessage))
            {
                FormMain.Account.FillComboBox(ref comboBoxAccount);
            }
            if (FormMain.Staff.Load(ref ErrorMessage))
            {
                FormMain.Staff.FillComboBox(ref comboBoxStaff, 1);
            }
            if (FormMain.POS.LoadPOSPrinterList(ref ErrorMessage))
            {
                FormMain.POS.FillPOSPrinterComboBox(ref comboBoxPrinter);
            }
            if (ErrorMessage != "")
            {
                MessageBox.Show(this, ErrorMessage, "装载数据失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            // Picks the first entry of each list. For the warehouse that is the "- 请选择 -"
            // placeholder, which the save handler rejects. The staff list may be empty, so it gets
            // -1 in that case.
            comboBoxWarehouse.SelectedIndex = comboBoxAccount.SelectedIndex = comboBoxPrinter.SelectedIndex = 0;
            comboBoxStaff.SelectedIndex = comboBoxStaff.Items.Count > 0 ? 0 : -1;
            // A new terminal, or one whose list cannot be loaded, keeps the defaults set above.
            if (OperatingPOSID == "" || !FormMain.POS.Load(ref ErrorMessage))
            {
                return;
            }
            // Quotes are doubled for the DataTable filter, so an ID a'b is matched as 'a''b'.
            foreach (DataRow Row in FormMain.POS.POSListDS.Tables[0].Select("POS机编号='" + OperatingPOSID.Replace("'", "''") + "'"))
            {
                textBoxPOSID.Text = OperatingPOSID;
                ClassData.SetText(ref comboBoxWarehouse, Row["仓库"].ToString());
                ClassData.SetText(ref comboBoxAccount, Row["对应资金账户"].ToString());
                ClassData.SetText(ref comboBoxStaff, Row["负责人"].ToString());
                ClassData.SetText(ref comboBoxPrinter, Row["打印机型号"].ToString());
                ClassData.SetText(ref comboBoxBillMode, Row["票据格式"].ToString());
                // Set as plain text because these editable boxes may hold a port that is not in
                // their item list.
                comboBoxPrinterPort.Text = Row["打印机端口"].ToString();
                comboBoxMonitorPort.Text = Row["顾显端口"].ToString();
                textBoxLowPricePassword.Text = Row["低价密码"].ToString();
                textBoxMemo.Text = Row["说明"].ToString();
                for (int i = 0; i < 6; i++)
                {
                    textBoxHeadTail[i].Text = Row[HeadTail[i]].ToString();
                }
                for (int i = 0; i < 7; i++)
                {
                    checkBoxOption[i].Checked = Row[Options[i]].ToString() == "是";
                }
            }
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            string POSID = textBoxPOSID.Text.Trim();
            string Warehouse = comboBoxWarehouse.Text;
            string Account = comboBoxAccount.Text;
            string ErrorMessage = "";
            if (POSID == "")
            {
                ErrorMessage += "收款机编号不能为空。\n";
            }
            // The empty check and the 20-character limit add to the same message, so every problem
            // shows in one box.
            ClassData.CheckStringLength(POSID, 20, "收款机编号", ref ErrorMessage);
            // The placeholder text or an empty box means nothing was chosen.
            if (Warehouse == "- 请选择 -" || Warehouse == "")
            {
                ErrorMessage += "请选择收款机所在的店铺。\n";
            }
            if (Account == "- 请选择 -" || Account == "")
            {
                ErrorMessage += "请选择收款机对应的资金账户。\n";
            }
            if (ErrorMessage != "")
            {
                MessageBox.Show(this, ErrorMessage, "输入的数据无效", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            // The clash check runs for every new ID, since OperatingPOSID is then empty. On edit
            // it runs only when the ID changes other than in case: pos1 to POS2 is checked, but
            // pos1 to POS1 is not.
            if (POSID.ToUpper() != OperatingPOSID.ToUpper())
            {
                string State = FormMain.POS.POSIDExist(POSID, ref ErrorMessage);
                // POSIDExist returns "" for a free ID, "失效" for a deleted terminal that can be
                // restored, and any other value for a live one. A failed check also lands here
                // through ErrorMessage.
                if (State != "" || ErrorMessage != "")
                {
                    MessageBox.Show(this, ErrorMessage + (State == "失效" ? "收款机编号“" + POSID + "”是一台已删除收款机的编号，您可以在“查看已删除收款机”中恢复它，或者重新输入一个编号。" : "收款机编号“" + POSID + "”已经存在，请您重新输入一个编号。"),
                        "收款机编号无效", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    textBoxPOSID.Focus();
                    return;
                }
            }
            if (!FormMain.Staff.CheckAndMaintenanceList(ref comboBoxStaff, ref ErrorMessage))
            {
                MessageBox.Show(this, ErrorMessage, "自动新增员工信息失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            // The staff placeholder is saved as an empty 负责人.
            string Staff = comboBoxStaff.Text.Trim() == "- 请输入或选择 -" ? "" : comboBoxStaff.Text.Trim();
            // o holds the seven options as "是"/"否" in Options order. Add and Update take
            // o[0]..o[4], then Account, then o[5] and o[6].
            string[] o = new string[7];
            for (int i = 0; i < 7; i++)
            {
                o[i] = checkBoxOption[i].Checked ? "是" : "否";
            }
            string[] h = new string[6];
            for (int i = 0; i < 6; i++)
            {
                h[i] = textBoxHeadTail[i].Text;
            }
            bool Is;
            if (OperatingPOSID == "")
            {
                Is = FormMain.POS.Add(POSID, Warehouse, o[0], o[1], o[2], o[3], o[4], Account, o[5], o[6], Staff, comboBoxPrinter.Text, comboBoxPrinterPort.Text, comboBoxMonitorPort.Text,
                    textBoxMemo.Text, h[0], h[1], h[2], h[3], h[4], h[5], textBoxLowPricePassword.Text, comboBoxBillMode.Text, ref ErrorMessage);
            }
            else
            {
                // A changed ID is first renamed with UpdatePOSID, and Update runs only if that
                // succeeds. This comparison is case-sensitive, so pos1 to POS1 still goes through
                // the rename.
                Is = (POSID == OperatingPOSID || FormMain.POS.UpdatePOSID(OperatingPOSID, POSID, ref ErrorMessage))
                    && FormMain.POS.Update(POSID, Warehouse, o[0], o[1], o[2], o[3], o[4], Account, o[5], o[6], Staff, comboBoxPrinter.Text, comboBoxPrinterPort.Text, comboBoxMonitorPort.Text,
                    textBoxMemo.Text, h[0], h[1], h[2], h[3], h[4], h[5], textBoxLowPricePassword.Text, comboBoxBillMode.Text, ref ErrorMessage);
            }
            if (Is)
            {
                // The parent list is adjusted in place with AddDS or UpdateDS instead of being
                // reloaded; then the saved ID becomes its current row.
                if (OperatingPOSID == "")
                {
                    ParentWindow.AddDS(POSID);
                }
                else
                {
                    ParentWindow.UpdateDS(OperatingPOSID, POSID, Warehouse, Staff, comboBoxPrinter.Text, comboBoxPrinterPort.Text, textBoxMemo.Text);
                }
                ParentWindow.SelectRow(POSID);
                Close();
            }
            else
            {
                // On failure the form stays open with the input kept for another try.
                MessageBox.Show(this, ErrorMessage, "保存收款机信息失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }
    }
}
