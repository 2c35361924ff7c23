/*
 * Shows the customer-level list in a read-only grid and handles new, modify and delete for it. The
 * grid is bound to a private copy of FormMain.BuyerLevel's list. That copy is reloaded on Load and
 * after each successful delete. FormInputBuyerLevel is given this form as its owner, and AddDS,
 * UpdateDS and SelectRow patch the copy and the selection without a full reload. Columns bind by
 * the names 等级名称 and 说明, so the loaded table must carry both.
 */
using System;
using System.Data;
using System.Windows.Forms;

using ClassLibraryCommon;

namespace WindowsApplicationMain.BargainerInfo
{
	/// <summary>
	/// 客户等级管理：等级列表，新增、修改在FormInputBuyerLevel中进行
	/// </summary>
	public class FormBuyerLevel : Form
	{
		/// <summary>
		/// The grid's data source. Because it is a Copy of the shared data set, ImportRow and
		/// UpdateDS change only what this form shows, not FormMain.BuyerLevel's data.
		/// </summary>
		private DataSet DS = new DataSet();
		private DataGridView dataGridViewList = new DataGridView();
		private Button buttonNew = new Button(), buttonModify = new Button(), buttonDelete = new Button(), buttonClose = new Button();

		public FormBuyerLevel()
		{
			this.Name = "FormBuyerLevel";
			this.Text = "客户等级";
			this.ClientSize = new System.Drawing.Size(520, 360);
			dataGridViewList.SetBounds(8, 8, 504, 304);
			dataGridViewList.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			dataGridViewList.ReadOnly = true;
			dataGridViewList.AllowUserToAddRows = false;
			dataGridViewList.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
			// With auto-generation off, only the two columns added below appear. Each column's
			// Name, header and DataPropertyName are the same string, which must match a column in
			// the table.
			dataGridViewList.AutoGenerateColumns = false;
			foreach (string Column in new string[] { "等级名称", "说明" })
			{
				dataGridViewList.Columns.Add(new DataGridViewTextBoxColumn { Name = Column, HeaderText = Column, DataPropertyName = Column });
			}
			this.Controls.Add(dataGridViewList);
			// Holds button and caption pairs, so the loop steps by two. i / 2 is the button index,
			// and x = 8 + index * 100; for example, the delete button (i = 4) sits at x = 208.
			object[] Buttons = { buttonNew, "新增(&N)", buttonModify, "修改(&M)", buttonDelete, "删除(&D)", buttonClose, "关闭(&X)" };
			for (int i = 0; i < Buttons.Length; i += 2)
			{
				Button Button = (Button)Buttons[i];
				Button.Text = (string)Buttons[i + 1];
				Button.SetBounds(8 + i / 2 * 100, 324, 90, 26);
				Button.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
				this.Controls.Add(Button);
			}
			// The second argument is a 1-based row number: one past the last level for a new entry
			// here, or the selected row's position for a change. A new entry passes an empty name.
			buttonNew.Click += delegate { new FormInputBuyerLevel(this, FormMain.BuyerLevel.RowCount + 1, "").ShowDialog(this); };
			buttonModify.Click += delegate
			{
				// With no row selected, the modify button does nothing.
				if (dataGridViewList.CurrentRow != null)
					new FormInputBuyerLevel(this, dataGridViewList.CurrentRow.Index + 1, dataGridViewList.CurrentRow.Cells[0].Value.ToString()).ShowDialog(this);
			};
			buttonDelete.Click += new EventHandler(buttonDelete_Click);
			buttonClose.Click += delegate { Close(); };
			this.Load += delegate { RefreshBuyerLevelList(); };
		}

		public void RefreshBuyerLevelList()
		{
			string ErrorMessage = "";
			// On success the grid is rebound to a fresh copy, which discards any rows patched in
			// by AddDS or UpdateDS. On failure the old grid contents stay.
			if (FormMain.BuyerLevel.Load(ref ErrorMessage))
			{
				DS = FormMain.BuyerLevel.BuyerLevelListDS.Copy();
				dataGridViewList.DataSource = DS.Tables[0];
			}
			else
			{
				MessageBox.Show(this, ErrorMessage, "装载客户等级列表失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			}
		}

		private void buttonDelete_Click(object sender, EventArgs e)
		{
			if (dataGridViewList.CurrentRow == null)
				return;
			// The first column (等级名称) holds the level name, and that name is the key passed to
			// Delete.
			string Name = dataGridViewList.CurrentRow.Cells[0].Value.ToString();
			string ErrorMessage = "";
			if (MessageBox.Show(this, "您确定要删除客户等级“" + Name + "”吗？", "确认删除", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
			{
				if (FormMain.BuyerLevel.Delete(Name, ref ErrorMessage))
					RefreshBuyerLevelList();
				else
					MessageBox.Show(this, ErrorMessage, "删除客户等级失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			}
		}

		// FormInputBuyerLevel保存后调用以下方法刷新列表
		public void AddDS(string BuyerLevelName)
		{
			// Single quotes are doubled for the filter, so a name like A'B becomes 'A''B'. Only
			// the first match is imported, and no match adds nothing.
			DataRow[] Rows = FormMain.BuyerLevel.BuyerLevelListDS.Tables[0].Select("等级名称='" + BuyerLevelName.Replace("'", "''") + "'");
			if (Rows.Length > 0)
				DS.Tables[0].ImportRow(Rows[0]);
		}

		public void UpdateDS(string OldBuyerLevelName, string BuyerLevelName, string Memo)
		{
			foreach (DataRow Row in DS.Tables[0].Rows)
			{
				// Matching ignores case and surrounding spaces. Only the first matching row is
				// changed, and with no match nothing changes.
				if (Row["等级名称"].ToString().Trim().ToUpper() == OldBuyerLevelName.Trim().ToUpper())
				{
					Row["等级名称"] = BuyerLevelName;
					Row["说明"] = Memo;
					break;
				}
			}
		}

		public void SelectRow(string BuyerLevelName)
		{
			for (int Row = 0; Row < dataGridViewList.RowCount; Row++)
			{
				// Uses the same comparison as UpdateDS, so a renamed row can be found by its new
				// name. Setting CurrentCell moves the selection; with no match the selection stays
				// where it was.
				if (dataGridViewList[0, Row].Value.ToString().Trim().ToUpper() == BuyerLevelName.Trim().ToUpper())
				{
					dataGridViewList.CurrentCell = dataGridViewList[0, Row];
					break;
				}
			}
		}
	}
}
