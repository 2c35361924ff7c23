/*
 * Provides one list window shape for every merchandise attribute kind. The abstract base builds a
 * read-only grid with the attribute column and "说明", plus New, Modify, Delete and Close buttons.
 * Each subclass binds it to its own attribute data object through ListDS, LoadList, DeleteItem and
 * InputForm. On first activation the window maximises, loads the list and binds a copy of the
 * DataSet to the grid. New and Modify open the subclass's input dialog, with "" meaning a new
 * item. Delete asks for confirmation, then rebinds. AddDS, UpdateDS and SelectRow are public so
 * input dialogs can refresh and reselect after saving.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using ClassLibraryOperation;

namespace ClassLibraryMerchandiseInfo
{
    // 商品属性列表窗口（计量单位、尺码、颜色、规格、型号、厂商、品牌）：列表、新增、修改、删除，新增和修改用各自的输入窗口
    public abstract class FormMerchandiseAttributeInfo : Form
    {
        /// <summary>
        /// Kept for subclasses and their input dialogs, which need the same server settings.
        /// </summary>
        protected ClassSystemParameter currentSystemParameter;
        /// <summary>
        /// Column is both the grid column Name used for cell lookups and the text shown in captions
        /// and messages.
        /// </summary>
        protected string Column;                                   //属性列名
        /// <summary>
        /// Without permission, Modify and Delete are disabled, which also turns off double-click
        /// editing. New stays enabled.
        /// </summary>
        bool ModifyPermission;
        bool FirstActive = true;
        protected DataGridView dataGridViewList = new DataGridView();
        protected Button buttonNew, buttonModify, buttonDelete, buttonClose;

        protected FormMerchandiseAttributeInfo(ClassSystemParameter systemParameter, bool modifyPermission, string column)
        {
            currentSystemParameter = systemParameter;
            ModifyPermission = modifyPermission;
            Column = column;
            // Each subclass window gets its runtime type name as its Name, so the windows are told
            // apart by type.
            Name = GetType().Name;
            Text = column + "信息";
            ClientSize = new Size(520, 420);
            dataGridViewList.SetBounds(8, 8, 504, 366);
            dataGridViewList.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            // With automatic columns off, only the two columns added below are shown, whatever the
            // bound table contains.
            dataGridViewList.AutoGenerateColumns = false;
            dataGridViewList.ReadOnly = true;
            dataGridViewList.AllowUserToAddRows = false;
            dataGridViewList.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dataGridViewList.MultiSelect = false;
            dataGridViewList.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            // The column's Name equals Column, so CurrentName and SelectRow can read cells by
            // Column. DataPropertyName binds it to the table column of the same name.
            dataGridViewList.Columns.Add(new DataGridViewTextBoxColumn { Name = column, HeaderText = column, DataPropertyName = column });
            dataGridViewList.Columns.Add(new DataGridViewTextBoxColumn { Name = "说明", HeaderText = "说明", DataPropertyName = "说明" });
            // RowIndex >= 0 excludes header double-clicks. Editing is reached only when the Modify
            // button is enabled.
            dataGridViewList.CellDoubleClick += delegate (object s, DataGridViewCellEventArgs e) { if (e.RowIndex >= 0 && buttonModify.Enabled) buttonModify_Click(s, e); };
            Controls.Add(dataGridViewList);
            buttonNew = AddButton("新增&N", 8, buttonNew_Click);
            buttonModify = AddButton("修改&M", 100, buttonModify_Click);
            buttonDelete = AddButton("删除&D", 192, buttonDelete_Click);
            buttonClose = AddButton("关闭&Q", 427, delegate { Close(); });
            buttonModify.Enabled = buttonDelete.Enabled = ModifyPermission;
            Activated += FormMerchandiseAttributeInfo_Activated;
        }

        Button AddButton(string text, int left, EventHandler click)
        {
            // Anchoring bottom-left keeps the buttons below the grid when the window is resized or
            // maximised.
            Button button = new Button { Text = text, Location = new Point(left, 384), Size = new Size(85, 25), Anchor = AnchorStyles.Bottom | AnchorStyles.Left };
            button.Click += click;
            Controls.Add(button);
            return button;
        }

        /// <summary>
        /// The subclass contract: the DataSet whose first table holds the list, a loader, a delete
        /// by name, and a dialog factory where "" means add.
        /// </summary>
        protected abstract DataSet ListDS { get; }
        protected abstract bool LoadList(ref string ErrorMessage);
        protected abstract bool DeleteItem(string Name, ref string ErrorMessage);
        protected abstract Form InputForm(string Name);

        /// <summary>
        /// Activated fires every time the window regains focus. FirstActive limits the maximise and
        /// server load to the first time.
        /// </summary>
        protected void FormMerchandiseAttributeInfo_Activated(object sender, EventArgs e)
        {
            if (FirstActive)
            {
                FirstActive = false;
                WindowState = FormWindowState.Maximized;
                string ErrorMessage = "";
                if (LoadList(ref ErrorMessage))
                    AddDS("");
                else
                    MessageBox.Show(this, ErrorMessage, "装载" + Column + "信息失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// An empty result is the "no selection" signal checked by Modify and Delete.
        /// </summary>
        private string CurrentName()
        {
            return dataGridViewList.CurrentRow == null ? "" : dataGridViewList.CurrentRow.Cells[Column].Value.ToString();
        }

        protected void buttonNew_Click(object sender, EventArgs e)
        {
            // Passing "" asks the subclass for an input dialog in add mode. ShowDialog blocks
            // until it closes.
            InputForm("").ShowDialog(this);
        }

        private void buttonModify_Click(object sender, EventArgs e)
        {
            if (CurrentName() == "")
                MessageBox.Show(this, "请先选择需要修改的" + Column + "。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            else
                InputForm(CurrentName()).ShowDialog(this);
        }

        protected void buttonDelete_Click(object sender, EventArgs e)
        {
            string name = CurrentName();
            if (name == "")
                MessageBox.Show(this, "请先选择需要删除的" + Column + "。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            else if (MessageBox.Show(this, "是否删除" + Column + "“" + name + "”？", "确认", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                string ErrorMessage = "";
                // After a successful delete the grid is rebound from ListDS.
                if (DeleteItem(name, ref ErrorMessage))
                    AddDS("");
                else
                    MessageBox.Show(this, ErrorMessage, "删除" + Column + "失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        //输入窗口保存后刷新列表
        public void AddDS(string Name)
        {
            // The grid is bound to a copy, so it shows a snapshot and must be rebound through
            // AddDS after ListDS changes. DataMember selects the first table by name.
            dataGridViewList.DataSource = ListDS.Copy();
            dataGridViewList.DataMember = ListDS.Tables[0].TableName;
        }

        /// <summary>
        /// Edits are not applied to a single grid row. The whole list is rebound from ListDS.
        /// </summary>
        public void UpdateDS(string OldName, string Name, string Memo)
        {
            AddDS(Name);
        }

        /// <summary>
        /// Matching ignores case through ToUpper. The loop does not stop, so when several rows
        /// match, the last one becomes current. Setting CurrentCell to the first cell selects the
        /// whole row, because selection is full-row.
        /// </summary>
        public void SelectRow(string Name)
        {
            foreach (DataGridViewRow row in dataGridViewList.Rows)
                if (row.Cells[Column].Value.ToString().ToUpper() == Name.ToUpper())
                    dataGridViewList.CurrentCell = row.Cells[0];
        }
    }

    public class FormMerchandiseUnitInfo : FormMerchandiseAttributeInfo
    {
        public ClassMerchandiseUnit MerchandiseUnit;
        /// <summary>
        /// The base constructor runs first and does not touch the abstract members, so creating the
        /// attribute object afterwards is in time for Activated.
        /// </summary>
        public FormMerchandiseUnitInfo(ClassSystemParameter systemParameter, bool modifyPermission) : base(systemParameter, modifyPermission, "商品计量单位") { MerchandiseUnit = new ClassMerchandiseUnit(systemParameter); }
        protected override DataSet ListDS { get { return MerchandiseUnit.ListDS; } }
        protected override bool LoadList(ref string ErrorMessage) { return MerchandiseUnit.Load(ref ErrorMessage); }
        protected override bool DeleteItem(string Name, ref string ErrorMessage) { return MerchandiseUnit.Delete(Name, ref ErrorMessage); }
        protected override Form InputForm(string Name) { return new FormInputMerchandiseUnitInfo(this, Name); }
    }

    public class FormMerchandiseColorInfo : FormMerchandiseAttributeInfo
    {
        public ClassMerchandiseColor MerchandiseColor;
        public FormMerchandiseColorInfo(ClassSystemParameter systemParameter, bool modifyPermission) : base(systemParameter, modifyPermission, "商品颜色") { MerchandiseColor = new ClassMerchandiseColor(systemParameter); }
        protected override DataSet ListDS { get { return MerchandiseColor.ListDS; } }
        protected override bool LoadList(ref string ErrorMessage) { return MerchandiseColor.Load(ref ErrorMessage); }
        protected override bool DeleteItem(string Name, ref string ErrorMessage) { return MerchandiseColor.Delete(Name, ref ErrorMessage); }
        protected override Form InputForm(string Name) { return new FormInputMerchandiseColorInfo(this, Name); }
    }

    public class FormMerchandiseSpecificationInfo : FormMerchandiseAttributeInfo
    {
        public ClassMerchandiseSpecification MerchandiseSpecification;
        public FormMerchandiseSpecificationInfo(ClassSystemParameter systemParameter, bool modifyPermission) : base(systemParameter, modifyPermission, "商品规格") { MerchandiseSpecification = new ClassMerchandiseSpecification(systemParameter); }
        protected override DataSet ListDS { get { return MerchandiseSpecification.ListDS; } }
        protected override bool LoadList(ref string ErrorMessage) { return MerchandiseSpecification.Load(ref ErrorMessage); }
        protected override bool DeleteItem(string Name, ref string ErrorMessage) { return MerchandiseSpecification.Delete(Name, ref ErrorMessage); }
        protected override Form InputForm(string Name) { return new FormInputMerchandiseSpecificationInfo(this, Name); }
    }

    public class FormMerchandiseModelInfo : FormMerchandiseAttributeInfo
    {
        public ClassMerchandiseModel MerchandiseModel;
        public FormMerchandiseModelInfo(ClassSystemParameter systemParameter, bool modifyPermission) : base(systemParameter, modifyPermission, "商品型号") { MerchandiseModel = new ClassMerchandiseModel(systemParameter); }
        protected override DataSet ListDS { get { return MerchandiseModel.ListDS; } }
        protected override bool LoadList(ref string ErrorMessage) { return MerchandiseModel.Load(ref ErrorMessage); }
        protected override bool DeleteItem(string Name, ref string ErrorMessage) { return MerchandiseModel.Delete(Name, ref ErrorMessage); }
        protected override Form InputForm(string Name) { return new FormInputMerchandiseModelInfo(this, Name); }
    }

    public class FormMerchandiseBandInfo : FormMerchandiseAttributeInfo
    {
        public ClassMerchandiseBand MerchandiseBand;
        public FormMerchandiseBandInfo(ClassSystemParameter systemParameter, bool modifyPermission) : base(systemParameter, modifyPermission, "商品品牌") { MerchandiseBand = new ClassMerchandiseBand(systemParameter); }
        protected override DataSet ListDS { get { return MerchandiseBand.ListDS; } }
        protected override bool LoadList(ref string ErrorMessage) { return MerchandiseBand.Load(ref ErrorMessage); }
        protected override bool DeleteItem(string Name, ref string ErrorMessage) { return MerchandiseBand.Delete(Name, ref ErrorMessage); }
        protected override Form InputForm(string Name) { return new FormInputMerchandiseBandInfo(this, Name); }
    }

    public class FormMerchandiseSizeInfo : FormMerchandiseAttributeInfo
    {
        public ClassMerchandiseSize MerchandiseSize;
        public FormMerchandiseSizeInfo(ClassSystemParameter systemParameter, bool modifyPermission) : base(systemParameter, modifyPermission, "商品尺码") { MerchandiseSize = new ClassMerchandiseSize(systemParameter); }
        /// <summary>
        /// The size object exposes its list as MerchandiseSizeListDS rather than ListDS.
        /// </summary>
        protected override DataSet ListDS { get { return MerchandiseSize.MerchandiseSizeListDS; } }
        protected override bool LoadList(ref string ErrorMessage) { return MerchandiseSize.Load(ref ErrorMessage); }
        protected override bool DeleteItem(string Name, ref string ErrorMessage) { return MerchandiseSize.Delete(Name, ref ErrorMessage); }
        protected override Form InputForm(string Name) { return new FormInputMerchandiseSizeInfo(this, Name); }
    }

    public class FormMerchandiseVendorInfo : FormMerchandiseAttributeInfo
    {
        public ClassMerchandiseVendor MerchandiseVendor;
        public FormMerchandiseVendorInfo(ClassSystemParameter systemParameter, bool modifyPermission) : base(systemParameter, modifyPermission, "商品厂商") { MerchandiseVendor = new ClassMerchandiseVendor(systemParameter); }
        /// <summary>
        /// The vendor object likewise exposes MerchandiseVendorListDS.
        /// </summary>
        protected override DataSet ListDS { get { return MerchandiseVendor.MerchandiseVendorListDS; } }
        protected override bool LoadList(ref string ErrorMessage) { return MerchandiseVendor.Load(ref ErrorMessage); }
        protected override bool DeleteItem(string Name, ref string ErrorMessage) { return MerchandiseVendor.Delete(Name, ref ErrorMessage); }
        protected override Form InputForm(string Name) { return new FormInputMerchandiseVendorInfo(this, Name); }
    }
}
