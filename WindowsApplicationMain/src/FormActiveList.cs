/*
 * Abstract base for lists of deleted items. Subclasses supply LoadDeletedList and Active, and the
 * base builds the grid and buttons. The list loads on Load. The restore button passes the selected
 * row's key-column value to Active and reloads the list on success.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace WindowsApplicationMain
{
    /// <summary>
    /// 已删除项目列表：选中一项点“恢复”后恢复使用（FormActiveAccount、FormActiveWarehouse、FormActivePOSID 的共同部分）
    /// </summary>
    public abstract class FormActiveList : Form
    {
        protected DataGridView dataGridViewList = new DataGridView();
        protected Button buttonActive = new Button();
        protected Button buttonClose = new Button();
        /// <summary>
        /// Must equal one of the names in Columns, because buttonActive_Click reads the cell by
        /// that column name.
        /// </summary>
        private string KeyColumn;

        protected FormActiveList(string Title, string KeyColumn, params string[] Columns)
        {
            this.KeyColumn = KeyColumn;
            Text = Title;
            ClientSize = new Size(600, 360);
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = false;
            buttonActive.Text = "恢复(&A)";
            buttonClose.Text = "关闭(&C)";
            buttonActive.Location = new Point(8, 8);
            buttonClose.Location = new Point(112, 8);
            buttonActive.Size = buttonClose.Size = new Size(96, 25);
            buttonActive.Click += buttonActive_Click;
            buttonClose.Click += delegate { Close(); };
            dataGridViewList.Location = new Point(8, 40);
            dataGridViewList.Size = new Size(584, 312);
            dataGridViewList.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            dataGridViewList.AutoGenerateColumns = false;
            dataGridViewList.ReadOnly = true;
            dataGridViewList.AllowUserToAddRows = false;
            dataGridViewList.RowHeadersVisible = false;
            dataGridViewList.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dataGridViewList.MultiSelect = false;
            foreach (string c in Columns)
            {
                DataGridViewTextBoxColumn column = new DataGridViewTextBoxColumn();
                // Name, header and DataPropertyName are the same string, so each entry in Columns
                // must equal a column name in the loaded table.
                column.Name = column.HeaderText = column.DataPropertyName = c;
                column.Width = 140;
                dataGridViewList.Columns.Add(column);
            }
            Controls.AddRange(new Control[] { buttonActive, buttonClose, dataGridViewList });
            Load += delegate { RefreshList(); };
        }

        /// <summary>
        /// 已删除项目的列表，失败时返回null
        /// </summary>
        protected abstract DataSet LoadDeletedList(ref string ErrorMessage);

        /// <summary>
        /// Returns true on success. On failure, ErrorMessage is shown exactly as set.
        /// </summary>
        protected abstract bool Active(string Name, ref string ErrorMessage);

        public void RefreshList()
        {
            string ErrorMessage = "";
            DataSet DS = LoadDeletedList(ref ErrorMessage);
            // A null data set means failure. Otherwise the grid binds to the data set's first
            // table through DataMember.
            if (DS != null)
            {
                dataGridViewList.DataSource = DS;
                dataGridViewList.DataMember = DS.Tables[0].TableName;
            }
            else
            {
                // The subclass's ErrorMessage comes first, followed by the generic line.
                MessageBox.Show(this, ErrorMessage + "装载已删除信息列表失败。\n", "装载数据失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        private void buttonActive_Click(object sender, EventArgs e)
        {
            if (dataGridViewList.CurrentRow == null)
            {
                MessageBox.Show(this, "请先选择需要恢复的项目。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            // The value is trimmed, so "A " is passed as "A".
            string Name = dataGridViewList.CurrentRow.Cells[KeyColumn].Value.ToString().Trim();
            string ErrorMessage = "";
            if (Active(Name, ref ErrorMessage))
            {
                MessageBox.Show(this, "“" + Name + "”已经恢复。", "恢复成功", MessageBoxButtons.OK, MessageBoxIcon.Information);
                // Reloads through LoadDeletedList so the grid shows the list as it is after the
                // restore.
                RefreshList();
            }
            else
            {
                MessageBox.Show(this, ErrorMessage, "恢复失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }
    }
}
