/*
 * Shows merchandise rows from a DataSet supplied by the caller and writes the picked DataRow back
 * to the caller's MerchandiseListSelectedRow before closing. The choose button, a double-click on
 * a data row and Enter in the grid all go through buttonChoose_Click, while cancel stores null.
 * Column width changes re-run ResizeDataGridView, with the Layoutting flag blocking re-entry. A
 * left mouse-down on a column header records the current row's code and name, and after the grid
 * sorts, the current cell is moved back to the matching row.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using ClassLibraryCommon;

namespace ClassLibraryOperation.MerchandiseInfo
{
    public partial class FormChooseMerchandiseInMultiCode : Form
    {
        private DataSet DS = new DataSet();
        /// <summary>
        /// Held true around each ResizeDataGridView call so that width changes made by the resize
        /// itself do not start another resize.
        /// </summary>
        private bool Layoutting = false;
        private ClassMerchandiseInfo ParentObject; //主表对象
        /// <summary>
        /// Together with CurrentKeyValueName, identifies the row to reselect after a sort; both
        /// stay empty until a header is clicked with a current row.
        /// </summary>
        private string CurrentKeyValueCode = "";
        private string CurrentKeyValueName = "";
        /// <summary>
        /// Last pointer position in form coordinates, set by the buttons' MouseMove and read by
        /// MouseHover to place the tip label.
        /// </summary>
        private int MouseX = 0, MouseY = 0;
        /// <summary>
        /// Rows come from the first table of FoundDS, and the selection is written to CMF.
        /// </summary>
        public FormChooseMerchandiseInMultiCode(ClassMerchandiseInfo CMF, DataSet FoundDS)
        {
            InitializeComponent();
            ParentObject = CMF;
            DS = FoundDS;
        }
        private void FormChooseMerchandiseInMultiCode_Load(object sender, EventArgs e)
        {
            this.KeyPreview = true;
            // Only the nine designer columns are shown, each bound through its DataPropertyName;
            // Load needs DS to hold at least one table.
            dataGridViewList.AutoGenerateColumns = false;
            dataGridViewList.DataSource = DS;
            dataGridViewList.DataMember = DS.Tables[0].TableName;
            Layoutting = true;
            ClassInterface.ResizeDataGridView(ref dataGridViewList);
            Layoutting = false;
        }
        private void buttonChoose_Click(object sender, EventArgs e)
        {
            string 商品编号 = "";
            string 商品名称 = "";
            if (dataGridViewList.CurrentRow != null)
            {
                // The row is found by matching both code and name instead of by grid index, since
                // sorting can reorder grid rows relative to DS.Tables[0].Rows. If nothing matches,
                // MerchandiseListSelectedRow is left unchanged.
                商品编号 = dataGridViewList["商品编号", dataGridViewList.CurrentCellAddress.Y].Value as string;
                商品名称 = dataGridViewList["商品名称", dataGridViewList.CurrentCellAddress.Y].Value as string;
                for (int i = 0; i < dataGridViewList.RowCount; i++)
                {
                    if (DS.Tables[0].Rows[i]["商品编号"].ToString() == 商品编号 && DS.Tables[0].Rows[i]["商品名称"].ToString() == 商品名称)
                    {
                        ParentObject.MerchandiseListSelectedRow = DS.Tables[0].Rows[i];
                        break;
                    }
                }
            }
            else 
            {
                // With no current row the first table row is taken, which needs the table to have
                // at least one row.
                ParentObject.MerchandiseListSelectedRow = DS.Tables[0].Rows[0];
            }
            this.Close();

        }
        private void dataGridViewList_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0)
            {
                buttonChoose_Click(sender, e);
            }
        }
        private void dataGridViewList_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                buttonChoose_Click(sender, e);
                return;
            }
            // Arrow keys wrap around: with 5 rows, Up on row 0 moves to row 4 and Down on row 4
            // moves to row 0, keeping the column. Handled stops the grid's own move.
            if (e.KeyCode == Keys.Up)
            {
                Point cell = this.dataGridViewList.CurrentCellAddress;
                int row = cell.Y;
                if (this.dataGridViewList.RowCount > 0 && row == 0)
                {
                    row = this.dataGridViewList.RowCount - 1;
                    this.dataGridViewList.CurrentCell = this.dataGridViewList[this.dataGridViewList.CurrentCellAddress.X, row];
                    e.Handled = true;
                    return;
                }
            }
            else if (e.KeyCode == Keys.Down)
            {
                Point cell = this.dataGridViewList.CurrentCellAddress;
                int row = cell.Y;
                if (this.dataGridViewList.RowCount > 0 && row == this.dataGridViewList.RowCount - 1)
                {
                    row = 0;
                    this.dataGridViewList.CurrentCell = this.dataGridViewList[this.dataGridViewList.CurrentCellAddress.X, row];
                    e.Handled = true;
                }
            }
        }
        private void buttoncancel_Click(object sender, EventArgs e)
        {
            // A null row tells the caller that nothing was chosen.
            ParentObject.MerchandiseListSelectedRow = null;
            this.Close();
        }
        private void dataGridViewList_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            // Only a change made by the user triggers a resize; changes made during the resize are
            // ignored.
            if (!Layoutting)
            {
                Layoutting = true;
                ClassInterface.ResizeDataGridView(ref dataGridViewList);
                Layoutting = false;
            }
        }
        private void buttonChoose_MouseHover(object sender, EventArgs e)
        {
            // The tip appears 20 pixels right of the last pointer position and shows this button's
            // Alt shortcut.
            labelKeyTip.Left = MouseX + 20;
            labelKeyTip.Top = MouseY;
            labelKeyTip.Text = "Alt+S";
            labelKeyTip.Show();
        }
        private void buttonChoose_MouseLeave(object sender, EventArgs e)
        {
            labelKeyTip.Hide();
        }
        private void buttonChoose_MouseMove(object sender, MouseEventArgs e)
        {
            MouseX = e.X + buttonChoose.Left;
            MouseY = e.Y + buttonChoose.Top;
        }

        private void buttoncancel_MouseHover(object sender, EventArgs e)
        {
            labelKeyTip.Left = MouseX + 20;
            labelKeyTip.Top = MouseY;
            labelKeyTip.Text = "Alt+Q";
            labelKeyTip.Show();
        }
        private void buttoncancel_MouseLeave(object sender, EventArgs e)
        {
            labelKeyTip.Hide();
        }
        private void buttoncancel_MouseMove(object sender, MouseEventArgs e)
        {
            MouseX = e.X + buttoncancel.Left;
            MouseY = e.Y + buttoncancel.Top;
        }

        private void dataGridViewList_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                DataGridView.HitTestInfo hti = dataGridViewList.HitTest(e.X, e.Y);
                if (hti.Type == DataGridViewHitTestType.ColumnHeader && dataGridViewList.CurrentRow != null)
                {
                    // Captured before the header click sorts the grid, so SetListFoucs can find
                    // the same record afterward.
                    CurrentKeyValueCode = dataGridViewList["商品编号", dataGridViewList.CurrentCellAddress.Y].Value.ToString();
                    CurrentKeyValueName = dataGridViewList["商品名称", dataGridViewList.CurrentCellAddress.Y].Value.ToString();
                }
            }
        }
        private void dataGridViewList_Sorted(object sender, EventArgs e)
        {
            SetListFoucs();
        }
        /// <summary>
        /// Selects the first row whose code and name equal the saved pair, keeping the current
        /// column; if no row matches, the current cell stays where the sort left it.
        /// </summary>
        private void SetListFoucs()
        {
            for (int i = 0; i < dataGridViewList.RowCount; i++)
            {
                string CurrentListKeyValueCode = dataGridViewList["商品编号", i].Value.ToString();
                string CurrentListKeyValueName = dataGridViewList["商品名称", i].Value.ToString();
                if (CurrentListKeyValueCode == CurrentKeyValueCode && CurrentListKeyValueName == CurrentKeyValueName)
                {
                    dataGridViewList.CurrentCell = dataGridViewList[dataGridViewList.CurrentCellAddress.X, i];
                    break;
                }
            }
        }
    }
}
