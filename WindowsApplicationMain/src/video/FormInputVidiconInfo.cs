/*
 * Dialog that adds or edits one camera for FormVidiconInfo. The constructor builds one row per
 * Fields entry through ClassDialogLayout and fills in defaults. When FormMain.Video.VideoListDS
 * has a row for the ID, its values overwrite those defaults. On OK the inputs are checked and
 * copied into a one-row 摄像机信息 table, which FormMain.Video.Save stores along with the old ID; the
 * parent then reloads and selects the camera.
 */
using System;
using System.Data;
using System.Windows.Forms;
using ClassLibraryCommon;

namespace WindowsApplicationMain.Video
{
    // 新增/修改摄像机 for FormVidiconInfo; VidiconID "" means a new camera, bound to this computer (CPU).
    public class FormInputVidiconInfo : Form
    {
        FormVidiconInfo ParentList;
        string OldVidiconID, CPU;
        public CheckBox checkBoxInv, checkBoxAutoStartRecord;
        // Columns of 摄像机信息 with their label and control; numbers are checked as whole numbers.
        static readonly string[] Fields = { "摄像机机身编号", "摄像机名称", "设备类型", "设备生产厂家", "监控窗口号#", "内网IP", "端口号#", "账户", "密码", "录像模式", "录像时间间隔#", "录像维护方式", "维护时间#", "维护容量#", "保存路径", "摄像机描述" };
        /// <summary>
        /// Inputs[i] belongs to Fields[i]. Several are read by position: 0 is the body ID, 1 the
        /// name, 2 the type, 7 the account and 8 the password.
        /// </summary>
        Control[] Inputs = new Control[Fields.Length];

        public FormInputVidiconInfo(FormVidiconInfo ParentList, string VidiconID, string CPU)
        {
            this.ParentList = ParentList;
            OldVidiconID = VidiconID;
            this.CPU = CPU;
            Name = "FormInputVidiconInfo";
            Text = VidiconID == "" ? "新增摄像机" : "修改摄像机";
            for (int i = 0; i < Fields.Length; i++)
            {
                // A trailing # only marks an integer field: 端口号# becomes the column and control
                // name 端口号.
                string Column = Fields[i].TrimEnd('#');
                // The three columns with fixed choices get combo boxes, which are found again
                // below through Controls by that name. Their default style still accepts any text.
                Inputs[i] = Column == "设备类型" || Column == "录像模式" || Column == "录像维护方式" ? (Control)ClassDialogLayout.Field<ComboBox>(this, Column, Column, i) : ClassDialogLayout.Field<TextBox>(this, Column, Column, i);
            }
            ((ComboBox)Controls["设备类型"]).Items.AddRange(new object[] { "MS系列", "A966", "A968", "ES系列" });
            ((ComboBox)Controls["录像模式"]).Items.AddRange(new object[] { "连续录像", "移动侦测录像" });
            ((ComboBox)Controls["录像维护方式"]).Items.AddRange(new object[] { "按时间", "按容量" });
            // The checkboxes take rows 16 and 17; row 18 holds the test button and the OK buttons.
            checkBoxAutoStartRecord = ClassDialogLayout.Field<CheckBox>(this, "开机自动录像", "checkBoxAutoStartRecord", Fields.Length);
            checkBoxInv = ClassDialogLayout.Field<CheckBox>(this, "翻转图像", "checkBoxInv", Fields.Length + 1);
            // There is one default per Fields entry, in the same order and the same count of 16.
            string[] Defaults = { "", "", "MS系列", "", "1", "", "80", "admin", "", "连续录像", "30", "按时间", "7", "1000", "DataVideo", "" };
            for (int i = 0; i < Fields.Length; i++)
                Inputs[i].Text = Defaults[i];
            // With no table loaded yet, or no row for this ID, the defaults stay.
            DataRow[] Rows = FormMain.Video.VideoListDS.Tables.Count == 0 ? new DataRow[0] : FormMain.Video.VideoListDS.Tables[0].Select("摄像机机身编号 = '" + VidiconID.Replace("'", "''") + "'");
            if (Rows.Length > 0)
            {
                for (int i = 0; i < Fields.Length; i++)
                    Inputs[i].Text = Rows[0][Fields[i].TrimEnd('#')].ToString();
                checkBoxAutoStartRecord.Checked = Rows[0]["开机自动录像"].ToString() == "是";
                checkBoxInv.Checked = Rows[0]["翻转图像"].ToString() == "是";
                // An existing camera keeps its stored CPU binding; the constructor's CPU applies
                // only to a new one.
                this.CPU = Rows[0]["绑定的cpu号"].ToString();
            }
            Button buttonTest = new Button();
            buttonTest.Text = "测试(&T)";
            // Row 18 at 30 pixels per row gives y = 15 + 18 × 30 = 555.
            buttonTest.SetBounds(45, 15 + (Fields.Length + 2) * 30, 90, 25);
            buttonTest.Click += buttonTest_Click;
            Controls.Add(buttonTest);
            ClassDialogLayout.Buttons(this, Fields.Length + 2, buttonOK_Click);
        }

        private void buttonTest_Click(object sender, EventArgs e)
        {
            // The password goes through untrimmed, unlike the other text values.
            new FrmVideoTestWeb(Inputs[2].Text, Inputs[0].Text.Trim(), Inputs[1].Text.Trim(), Inputs[7].Text.Trim(), Inputs[8].Text, this).ShowDialog(this);
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            string Result = "";
            if (Inputs[0].Text.Trim() == "")
                Result += "“摄像机机身编号”不能为空。\n";
            if (Inputs[1].Text.Trim() == "")
                Result += "“摄像机名称”不能为空。\n";
            int Number;
            for (int i = 0; i < Fields.Length; i++)
                if (Fields[i].EndsWith("#") && !int.TryParse(Inputs[i].Text.Trim(), out Number))
                    Result += "“" + Fields[i].TrimEnd('#') + "”必须是整数。\n";
            if (Result != "")
            {
                MessageBox.Show(this, Result, "输入信息无效", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            DataSet VidiconDS = new DataSet();
            DataTable Table = VidiconDS.Tables.Add("摄像机信息");
            for (int i = 0; i < Fields.Length; i++)
                Table.Columns.Add(Fields[i].TrimEnd('#'));
            Table.Columns.Add("开机自动录像");
            Table.Columns.Add("翻转图像");
            Table.Columns.Add("绑定的cpu号");
            DataRow Row = Table.NewRow();
            // Row[i] is filled by position, which works because the first 16 columns were added in
            // Fields order.
            for (int i = 0; i < Fields.Length; i++)
                Row[i] = Inputs[i].Text.Trim();
            Row["开机自动录像"] = checkBoxAutoStartRecord.Checked ? "是" : "否";
            Row["翻转图像"] = checkBoxInv.Checked ? "是" : "否";
            Row["绑定的cpu号"] = CPU;
            Table.Rows.Add(Row);
            string ErrorMessage = "";
            // Save gets the old ID, which is "" for a new camera, along with the new values.
            if (!FormMain.Video.Save(OldVidiconID, VidiconDS, ref ErrorMessage))
            {
                MessageBox.Show(this, ErrorMessage, "保存摄像机信息失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            // The parent reloads its list and selects the camera by its body ID, which may have
            // just changed.
            ParentList.RefreshVidiconIDList();
            ParentList.SelectRow(Inputs[0].Text.Trim());
            DialogResult = DialogResult.OK;
        }
    }
}
