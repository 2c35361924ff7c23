/*
 * Builds the system-parameter dialog in code and moves values between its controls and
 * FormMain.SystemParameter. Each parameter name is also its control's Name, so loading and saving
 * find controls through Controls[name], and no name may appear in two of the arrays. Loading reads
 * the parameters again first. Saving checks the integer fields, writes every value, and on success
 * reloads all parameters.
 */
using System;
using System.Windows.Forms;
using ClassLibraryCommon;

namespace WindowsApplicationMain
{
    // 系统参数：是/否参数为复选框，其他为文本框；保存到服务器后重新装载全部参数
    public class FormSystemParameter : Form
    {
        /// <summary>
        /// These are stored as "是" or "否" and shown as check boxes, while the other two arrays
        /// become labelled text boxes.
        /// </summary>
        private static readonly string[] BoolParameters = { "是否允许修改零售价", "是否允许赊账", "允许低于最低售价销售", "销售时不显示商品零售价",
            "自动生成商品编号", "销售单打印结算状态", "自动打印小票", "POS显示汇总信息", "POS在线销售", "POS销售不转焦点", "使用RFID会员卡", "允许用户自行修改POS小票说明文字" };
        private static readonly string[] IntParameters = { "条形码位数", "店内码位数" };
        private static readonly string[] TextParameters = { "票据字号", "票据电话", "票据地址", "票据说明", "管理端票据格式", "POS端票据格式", "参考进价更新模式", "POS销售转入账户" };

        private Button buttonSave = new Button();
        private Button buttonClose = new Button();

        public FormSystemParameter()
        {
            for (int i = 0; i < BoolParameters.Length; i++)
            {
                CheckBox box = new CheckBox();
                box.Name = BoolParameters[i];
                box.Text = BoolParameters[i];
                // Two columns 230 pixels wide and 25 pixels per row: index 0 sits at (20,15), 1 at
                // (250,15), and 2 at (20,40).
                box.SetBounds(20 + i % 2 * 230, 15 + i / 2 * 25, 230, 20);
                Controls.Add(box);
            }
            // Starts the text rows below the check boxes, rounding an odd count up. With 12 boxes,
            // y = 15 + 13/2*25 + 10 = 175, and the ten text rows that follow end at 445.
            int y = 15 + (BoolParameters.Length + 1) / 2 * 25 + 10;
            foreach (string name in IntParameters)
            {
                y = AddTextBox(name, y);
            }
            foreach (string name in TextParameters)
            {
                y = AddTextBox(name, y);
            }
            buttonSave.Text = "保存&S";
            buttonSave.SetBounds(280, y + 10, 80, 25);
            buttonSave.Click += new EventHandler(buttonSave_Click);
            buttonClose.Text = "关闭&Q";
            buttonClose.SetBounds(370, y + 10, 80, 25);
            buttonClose.Click += delegate { Close(); };
            Controls.Add(buttonSave);
            Controls.Add(buttonClose);
            CancelButton = buttonClose;
            Name = "FormSystemParameter";
            Text = "系统参数";
            // The height follows the last row: y = 445 puts the buttons at 455 and gives a client
            // height of 495.
            ClientSize = new System.Drawing.Size(480, y + 50);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            Load += new EventHandler(FormSystemParameter_Load);
        }

        /// <summary>
        /// Places a label and a text box on one row and returns the next free y, 27 pixels lower.
        /// </summary>
        private int AddTextBox(string name, int y)
        {
            Label label = new Label();
            label.Text = name + "：";
            label.SetBounds(20, y + 3, 130, 20);
            TextBox box = new TextBox();
            box.Name = name;
            box.SetBounds(150, y, 300, 21);
            Controls.Add(label);
            Controls.Add(box);
            return y + 27;
        }

        private void FormSystemParameter_Load(object sender, EventArgs e)
        {
            string ErrorMessage = "";
            // Loaded is cleared ahead of Load, the same order these forms use before each reload.
            // If loading fails, the message is shown and the controls stay unchecked and empty.
            FormMain.SystemParameter.Loaded = false;
            if (!FormMain.SystemParameter.Load(ref ErrorMessage))
            {
                MessageBox.Show(this, ErrorMessage, "装载系统参数失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            foreach (string name in BoolParameters)
            {
                ((CheckBox)Controls[name]).Checked = FormMain.SystemParameter.GetSystemParameter(name, "是", ref ErrorMessage);
            }
            foreach (string name in IntParameters)
            {
                Controls[name].Text = FormMain.SystemParameter.GetSystemStringParameter(name, ref ErrorMessage);
            }
            foreach (string name in TextParameters)
            {
                Controls[name].Text = FormMain.SystemParameter.GetSystemStringParameter(name, ref ErrorMessage);
            }
        }

        private void buttonSave_Click(object sender, EventArgs e)
        {
            foreach (string name in IntParameters)
            {
                // A blank integer field passes here and is saved as "0". All checks run before any
                // save, so one bad entry stops the whole save.
                if (Controls[name].Text.Trim() != "" && !ClassData.IsValidInteger(Controls[name].Text.Trim()))
                {
                    MessageBox.Show(this, "“" + name + "”必须是整数，请您重新输入。", "系统参数无效", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    Controls[name].Focus();
                    return;
                }
            }
            string ErrorMessage = "";
            bool IsOK = true;
            foreach (string name in BoolParameters)
            {
                // Because of &&, every later save is skipped once one fails. ErrorMessage then
                // holds that failure, and the values before it have already been sent.
                IsOK = IsOK && FormMain.SystemParameter.SaveSystemParameter(name, ((CheckBox)Controls[name]).Checked ? "是" : "否", ref ErrorMessage);
            }
            foreach (string name in IntParameters)
            {
                IsOK = IsOK && FormMain.SystemParameter.SaveSystemParameter(name, Controls[name].Text.Trim() == "" ? "0" : Controls[name].Text.Trim(), ref ErrorMessage);
            }
            foreach (string name in TextParameters)
            {
                IsOK = IsOK && FormMain.SystemParameter.SaveSystemParameter(name, Controls[name].Text.Trim(), ref ErrorMessage);
            }
            if (IsOK)
            {
                // The reload result is not checked, so the success message reflects only the
                // saves.
                FormMain.SystemParameter.LoadAllParameters(false, ref ErrorMessage);
                MessageBox.Show(this, "系统参数已经保存。", "保存成功", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                MessageBox.Show(this, ErrorMessage, "保存系统参数失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }
    }
}
