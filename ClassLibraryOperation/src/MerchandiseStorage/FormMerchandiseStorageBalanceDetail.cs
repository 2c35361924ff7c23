/*
 * Shows one merchandise's stock ledger for one warehouse in a read-only grid that fills the
 * dialog. The constructor fetches rows into DS through
 * ClassMerchandiseStorage.GetMerchandiseStorageDetailList. On success it binds the grid; on
 * failure it shows the collected error text and leaves the grid empty.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace ClassLibraryOperation.MerchandiseStorage
{
	/// <summary>
	/// 一个商品在一个仓库的库存明细账（入库、出库、结存）
	/// </summary>
	public class FormMerchandiseStorageBalanceDetail : Form
	{
		public DataGridView dataGridViewList = new DataGridView();
		public DataSet DS = new DataSet();

		public FormMerchandiseStorageBalanceDetail(ClassMerchandiseStorage MerchandiseStorage, string Warehouse, string MerchandiseID, string MerchandiseName)
		{
			Name = "FormMerchandiseStorageBalanceDetail";
			Text = "商品库存明细 - " + Warehouse + " - " + MerchandiseName;
			Size = new System.Drawing.Size(760, 420);
			StartPosition = FormStartPosition.CenterParent;
			dataGridViewList.Dock = DockStyle.Fill;
			dataGridViewList.ReadOnly = true;
			dataGridViewList.AllowUserToAddRows = false;
			Controls.Add(dataGridViewList);
			string ErrorMessage = "";
			if (MerchandiseStorage.GetMerchandiseStorageDetailList(Warehouse, MerchandiseID, ref DS, ref ErrorMessage))
			{
				dataGridViewList.DataSource = DS;
				// The data source is a whole DataSet, so DataMember must name the table to
				// display, here the first one.
				dataGridViewList.DataMember = DS.Tables[0].TableName;
			}
			else
				MessageBox.Show(ErrorMessage, "装载商品库存明细失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
		}
	}
}
