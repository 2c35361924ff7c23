/*
 * Fills the FormActiveList base with POS records loaded with the "否" flag and restores one by ID
 * through FormMain.POS.ActivePOS.
 */
using System.Data;

namespace WindowsApplicationMain.WarehouseInfo
{
    /// <summary>
    /// 查看已删除收款机并恢复
    /// </summary>
    public class FormActivePOSID : FormActiveList
    {
        public FormActivePOSID() : base("已删除收款机", "POS机编号", "POS机编号", "仓库", "负责人", "说明") { }

        protected override DataSet LoadDeletedList(ref string ErrorMessage)
        {
            FormMain.POS.Loaded = false;
            bool Is = FormMain.POS.Load("否", ref ErrorMessage);
            FormMain.POS.Loaded = false;
            // Null signals a failed load, with ErrorMessage filled in by FormMain.POS.Load.
            return Is ? FormMain.POS.POSListDS.Copy() : null;
        }

        protected override bool Active(string Name, ref string ErrorMessage)
        {
            // The ID is stored in FormMain.ChoosedPOSID before the restore call, whether or not
            // that call succeeds.
            FormMain.ChoosedPOSID = Name;
            return FormMain.POS.ActivePOS(Name, ref ErrorMessage);
        }
    }
}
