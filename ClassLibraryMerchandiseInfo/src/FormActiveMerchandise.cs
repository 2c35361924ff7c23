/*
 * Lists deleted goods in a grid and restores the selected one into the category passed in. Data is
 * loaded on Load through the parent form's merchandiseInfo. After each successful restore, the row
 * is dropped locally, the parent's list is reloaded and the parent redraws that category. The
 * parent window thus serves both as the data source and as the target of the refresh.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using ClassLibraryOperation;

namespace ClassLibraryMerchandiseInfo
{
    // 查看已删除的商品，把选中的商品恢复到当前商品分类
    public class FormActiveMerchandise : Form
    {
        FormMerchandiseInfo ParentWindow;
        string CategoryCode;
        DataSet DS = new DataSet();
        DataGridView dataGridViewList = new DataGridView();

        public FormActiveMerchandise(FormMerchandiseInfo parentWindow, ClassSystemParameter systemParameter, string categoryCode)
        {
            ParentWindow = parentWindow;
            CategoryCode = categoryCode;
            // The title needs parentWindow.merchandiseInfo to be ready at construction, before
            // Load runs.
            Text = "已删除的商品 - 恢复到“" + parentWindow.merchandiseInfo.GetCategoryFullName(categoryCode) + "”";
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(600, 400);
            dataGridViewList.SetBounds(8, 8, 584, 346);
            dataGridViewList.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            // With automatic columns off, only the five columns added below appear, and each
            // DataPropertyName must equal a column name in the loaded table.
            dataGridViewList.AutoGenerateColumns = false;
            dataGridViewList.ReadOnly = true;
            dataGridViewList.AllowUserToAddRows = false;
            dataGridViewList.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dataGridViewList.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            foreach (string column in new string[] { "商品编号", "商品名称", "规格", "计量单位", "零售价" })
                dataGridViewList.Columns.Add(new DataGridViewTextBoxColumn { Name = column, HeaderText = column, DataPropertyName = column });
            Button buttonActive = new Button { Text = "恢复&R", Location = new Point(8, 364), Size = new Size(85, 25), Anchor = AnchorStyles.Bottom | AnchorStyles.Left };
            buttonActive.Click += buttonActive_Click;
            Button buttonClose = new Button { Text = "关闭&Q", Location = new Point(507, 364), Size = new Size(85, 25), Anchor = AnchorStyles.Bottom | AnchorStyles.Right, DialogResult = DialogResult.Cancel };
            CancelButton = buttonClose;
            Controls.AddRange(new Control[] { dataGridViewList, buttonActive, buttonClose });
            Load += delegate
            {
                string ErrorMessage = "";
                // If loading fails, the grid stays unbound, and the restore button then finds no
                // current row.
                if (ParentWindow.merchandiseInfo.DeletedMerchandiseListLoad(ref DS, ref ErrorMessage))
                {
                    dataGridViewList.DataSource = DS;
                    dataGridViewList.DataMember = DS.Tables[0].TableName;
                }
                else
                    MessageBox.Show(this, ErrorMessage, "装载已删除的商品失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            };
        }

        private void buttonActive_Click(object sender, EventArgs e)
        {
            // CurrentRow is null when the grid is empty or unbound.
            if (dataGridViewList.CurrentRow == null)
            {
                MessageBox.Show(this, "请先选择需要恢复的商品。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            // DataBoundItem is a DataRowView because the grid is bound to a DataTable through
            // DataMember.
            DataRow row = ((DataRowView)dataGridViewList.CurrentRow.DataBoundItem).Row;
            string ErrorMessage = "";
            if (ParentWindow.merchandiseInfo.ActiveMerchandise(row["商品内码"].ToString(), CategoryCode, ref ErrorMessage))
            {
                // Removing the row from DS updates the grid through binding, so the same item
                // cannot be restored twice.
                DS.Tables[0].Rows.Remove(row);
                // The parent's list is reloaded before RefreshMerchandiseList, so the redraw can
                // include the restored item.
                ParentWindow.merchandiseInfo.MerchandiseListLoad("是", ref ErrorMessage);
                ParentWindow.RefreshMerchandiseList(CategoryCode);
            }
            else
                MessageBox.Show(this, ErrorMessage, "恢复商品失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }
    }
}
