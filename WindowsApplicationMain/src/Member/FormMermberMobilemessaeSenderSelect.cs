/*
 * Shows a member picker for the window that sends messages to members, and writes the chosen
 * member numbers back into that window's ReceiveMemberArray before closing. On its first
 * activation the form builds an empty ten-column table in DS. Search and show-all both copy rows
 * into that same table and bind the grid to it, so the table must exist before either runs.
 * Selection can be confirmed by the select button, the context menu or a double-click, and all
 * three go through BtSelect_Click. The mouse-move handlers record the pointer position, and the
 * hover handlers use it to place the shortcut hint label.
 */
using System;
using System.Data;
using System.Windows.Forms;
using ClassLibraryMonitor;
using ClassLibraryCommon;
using System.Xml.Serialization;
using System.Runtime.Serialization;

namespace WindowsApplicationMain.Member
{
    public partial class FormMermberMobilemessaeSenderSelect : Form
    {
        /// <summary>
        /// Guards the one-time table setup in the Activated handler, which otherwise runs every
        /// time the form regains focus.
        /// </summary>
        private bool firstActived = true;
        /// <summary>
        /// Set while the grid is being re-laid out, so the column-width handler does not re-enter
        /// the resize it caused.
        /// </summary>
        private bool Layoutting = false;
        /// <summary>
        /// Holds the single table the grid binds to; later searches refill its rows and keep its
        /// columns.
        /// </summary>
        private DataSet DS = new DataSet();
        private FormMemberMessageSender ParentWindow;
        /// <summary>
        /// Pointer position in form coordinates for X, but button-relative for Y, as set by the
        /// MouseMove handlers.
        /// </summary>
        private int MouseX,MouseY;

        public FormMermberMobilemessaeSenderSelect(FormMemberMessageSender paraParentWindow)
        {
            this.InitializeComponent();
            ParentWindow = paraParentWindow;
        }

        private void FormMermberMobilemessaeSenderSelect_Load(object sender, EventArgs e)
        {
        }

        private void FormMermberMobilemessaeSenderSelect_Activated(object sender, EventArgs e)
        {
            if (firstActived)
            {
                firstActived = false;

                // Column names and types here must match the grid columns' DataPropertyName values
                // and the names FindMember and ShowAllMember copy; a missing name throws when a
                // row is filled.
                DataTable DT = new DataTable();
                DataColumn DC = new DataColumn("往来单位名称", System.Type.GetType("System.String"));
                DT.Columns.Add(DC);
                DC = new DataColumn("姓名", System.Type.GetType("System.String"));
                DT.Columns.Add(DC);
                DC = new DataColumn("称谓", System.Type.GetType("System.String"));
                DT.Columns.Add(DC);
                DC = new DataColumn("入会日期", System.Type.GetType("System.DateTime"));
                DT.Columns.Add(DC);
                DC = new DataColumn("QQ", System.Type.GetType("System.String"));
                DT.Columns.Add(DC);
                DC = new DataColumn("MSN", System.Type.GetType("System.String"));
                DT.Columns.Add(DC);
                DC = new DataColumn("手机电话", System.Type.GetType("System.String"));
                DT.Columns.Add(DC);
                DC = new DataColumn("当前总积分", System.Type.GetType("System.Decimal"));
                DT.Columns.Add(DC);
                DC = new DataColumn("当前可用积分", System.Type.GetType("System.Decimal"));
                DT.Columns.Add(DC);
                DC = new DataColumn("当前等级", System.Type.GetType("System.String"));
                DT.Columns.Add(DC);
                DS.Tables.Add(DT);
                // The grid is not bound yet, so it stays empty until a search or show-all.
                this.Refresh();

                textBoxKeyword.Focus();
            }
        }

        private void dataGridViewList_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            // ResizeDataGridView 会再次触发 dataGridViewList_ColumnWidthChanged事件
            // 会造成无限循环,所以通过Layoutting来阻止再次事件循环
            if (Layoutting == false)
            {
                Layoutting = true;
                ClassInterface.ResizeDataGridView(ref dataGridViewList);
                Layoutting = false;
            }
        }

        private void dataGridViewList_Resize(object sender, EventArgs e)
        {
            // Raises the flag so column-width events fired by ResizeDataGridView are ignored while
            // it runs.
            Layoutting = true;
            ClassInterface.ResizeDataGridView(ref dataGridViewList);
            Layoutting = false;
        }

        private void BtSelect_Click(object sender, EventArgs e)
        {
            // Any earlier choice is discarded, so confirming with no rows selected leaves the
            // parent's list empty.
            ParentWindow.ReceiveMemberArray.Clear();
            for (int i = 0; i < dataGridViewList.SelectedRows.Count; i++)
            {
                // The 会员编号 grid column is bound to the 往来单位名称 field, so this collects that field's
                // text, trimmed.
                ParentWindow.ReceiveMemberArray.Add(dataGridViewList.SelectedRows[i].Cells["会员编号"].Value.ToString().Trim());
            }
            Close();
        }

        private void BtSelect_MouseHover(object sender, EventArgs e)
        {
            // Shows the hint 20 pixels right of and below the pointer. For example, a pointer at
            // (10, 5) inside BtSelect, whose Left is 724, gives MouseX 734 and puts the tip at
            // (754, 25).
            labelKeyTip.Left = MouseX + 20;
            labelKeyTip.Top = MouseY + 20;
            labelKeyTip.Text = "Alt+S";
            labelKeyTip.Show();
        }

        private void BtSelect_MouseLeave(object sender, EventArgs e)
        {
            labelKeyTip.Hide();
        }

        private void BtSelect_MouseMove(object sender, MouseEventArgs e)
        {
            MouseX = e.X + BtSelect.Left;
            MouseY = e.Y;
        }

        private void BtClose_MouseHover(object sender, EventArgs e)
        {
            // Places the hint 20 pixels to the left of the pointer instead, because this button
            // sits at the form's right edge.
            labelKeyTip.Left = MouseX - 20;
            labelKeyTip.Top = MouseY + 20;
            labelKeyTip.Text = "Alt+Q";
            labelKeyTip.Show();
        } 
        
        private void BtClose_MouseLeave(object sender, EventArgs e)
        {
            labelKeyTip.Hide();
        }

        private void BtClose_MouseMove(object sender, MouseEventArgs e)
        {
            // Adds the button's Left so the X value can position labelKeyTip, which sits on the
            // form rather than the button.
            MouseX = e.X + BtClose.Left;
            MouseY = e.Y;
        }

        private void 选择ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            BtSelect_Click(sender, e);
        }

        private void dataGridViewList_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // A double-click on the column header arrives with RowIndex -1 and is ignored.
            if (e.RowIndex >= 0)
            {
                EventArgs ea = new EventArgs();
                BtSelect_Click(sender, ea);
            }
        }

        private void buttonShowAllMember_Click(object sender, EventArgs e)
        {
            // Clears the keyword so the box does not suggest that the full list is a filtered
            // result.
            this.textBoxKeyword.Text = "";
            ShowAllMember();
            dataGridViewList.Focus();
        }

        private void buttonFind_Click(object sender, EventArgs e)
        {
            FindMember();
        }

        private void FindMember()
        {
            string Keyword = textBoxKeyword.Text.Trim();
            // A blank or whitespace-only keyword never reaches the search and only shows a prompt.
            if (Keyword != "")
            {
                string strResult = "";

                // An empty strResult means success; any text in it is the error message shown in
                // the else branch.
                DataSet SearchResultDS = FormMain.MemberBaseInfo.FindMember(Keyword, ref strResult);
                if (strResult == "")
                {
                    // 清空列表
                    DS.Clear();

                    // Rows are copied field by field into DS, so only the ten named columns reach
                    // the grid, and a source table missing any of them throws here.
                    for (int i = 0; i < SearchResultDS.Tables[0].Rows.Count; i++)
                    {
                        DataRow DR = DS.Tables[0].NewRow();
                        DR["往来单位名称"] = SearchResultDS.Tables[0].Rows[i]["往来单位名称"];
                        DR["姓名"] = SearchResultDS.Tables[0].Rows[i]["姓名"];
                        DR["称谓"] = SearchResultDS.Tables[0].Rows[i]["称谓"];
                        DR["入会日期"] = SearchResultDS.Tables[0].Rows[i]["入会日期"];
                        DR["QQ"] = SearchResultDS.Tables[0].Rows[i]["QQ"];
                        DR["MSN"] = SearchResultDS.Tables[0].Rows[i]["MSN"];
                        DR["手机电话"] = SearchResultDS.Tables[0].Rows[i]["手机电话"];
                        DR["当前总积分"] = SearchResultDS.Tables[0].Rows[i]["当前总积分"];
                        DR["当前可用积分"] = SearchResultDS.Tables[0].Rows[i]["当前可用积分"];
                        DR["当前等级"] = SearchResultDS.Tables[0].Rows[i]["当前等级"];
                        DS.Tables[0].Rows.Add(DR);
                    }

                    // Rebinding after every refill makes the grid show the current contents of the
                    // shared table.
                    dataGridViewList.DataSource = DS;
                    dataGridViewList.DataMember = DS.Tables[0].TableName;

                    // RowCount counts bound rows only, because AllowUserToAddRows is false, so
                    // zero here means the search matched nothing.
                    if (dataGridViewList.RowCount == 0)
                    {
                        MessageBox.Show(this, "没有符合条件的任何数据。", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        this.textBoxKeyword.SelectAll();
                        this.textBoxKeyword.Focus();
                        return;
                    }

                }
                else
                {
                    MessageBox.Show(this, strResult, "查找会员失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    this.textBoxKeyword.SelectAll();
                    this.textBoxKeyword.Focus();
                    return;
                }
            }
            else
            {
                MessageBox.Show(this, "请您输入需要查找的关键字。", "关键字无效", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                this.textBoxKeyword.SelectAll();
                this.textBoxKeyword.Focus();
            }
        } 

        private void ShowAllMember()
        {
            string strResult = "";
            // Load reports failure by returning false and filling strResult, which is then shown
            // to the user.
            if (FormMain.MemberBaseInfo.Load(ref strResult))
            {
                // Copy duplicates both structure and data, so the loop below reads from a snapshot
                // rather than the shared member list.
                DataSet SearchResultDS = FormMain.MemberBaseInfo.MemberBaseInfoListDS.Copy();

                // 清空列表
                DS.Clear();

                for (int i = 0; i < SearchResultDS.Tables[0].Rows.Count; i++)
                {
                    DataRow DR = DS.Tables[0].NewRow();
                    DR["往来单位名称"] = SearchResultDS.Tables[0].Rows[i]["往来单位名称"];
                    DR["姓名"] = SearchResultDS.Tables[0].Rows[i]["姓名"];
                    DR["称谓"] = SearchResultDS.Tables[0].Rows[i]["称谓"];
                    DR["入会日期"] = SearchResultDS.Tables[0].Rows[i]["入会日期"];
                    DR["QQ"] = SearchResultDS.Tables[0].Rows[i]["QQ"];
                    DR["MSN"] = SearchResultDS.Tables[0].Rows[i]["MSN"];
                    DR["手机电话"] = SearchResultDS.Tables[0].Rows[i]["手机电话"];
                    DR["当前总积分"] = SearchResultDS.Tables[0].Rows[i]["当前总积分"];
                    DR["当前可用积分"] = SearchResultDS.Tables[0].Rows[i]["当前可用积分"];
                    DR["当前等级"] = SearchResultDS.Tables[0].Rows[i]["当前等级"];
                    DS.Tables[0].Rows.Add(DR);
                }

                dataGridViewList.DataSource = DS;
                dataGridViewList.DataMember = DS.Tables[0].TableName;
            }
            else
            {
                MessageBox.Show(this, strResult, "显示所有会员信息失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                this.textBoxKeyword.SelectAll();
                this.textBoxKeyword.Focus();
            }
        }

        private void textBoxKeyword_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter runs the same path as the find button, including the blank-keyword prompt.
            if (e.KeyCode == Keys.Enter)
            {
                buttonFind_Click(sender, e);
            }
        }
    }
}
