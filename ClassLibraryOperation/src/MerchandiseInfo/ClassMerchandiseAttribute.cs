/*
 * Client-side cache of a merchandise attribute list (unit, color, model, brand, specification)
 * held in ListDS. Load fills it once. Add, Update and Delete call the server first and then patch
 * the cached table and RowCount, so the cache stays in step without a reload. The four protected
 * virtual server calls go through ServiceMerchandiseInfo, and ClassMerchandiseSpecification
 * overrides all four to use ServiceMerchandiseSpecification. FillComboBox and UpdateList tie the
 * cache to a WinForms ComboBox, adding typed names the list lacks.
 */
using System;
using System.Data;
using System.Windows.Forms;
using ClassLibraryOperation.MerchandiseInfo;
using ClassLibraryOperation.MerchandiseSpecification;

namespace ClassLibraryOperation
{
    // 商品属性列表（计量单位、颜色、规格、型号、品牌）：与 ClassMerchandiseSize 同样的缓存和操作，列名即属性名
    public class ClassMerchandiseAttribute
    {
        protected string ServerAddress = "";
        protected string UserInfoString = "";
        protected string Attribute;                                 //属性名称，即数据表和列名
        /// <summary>
        /// Count of cached rows that Find and FillComboBox scan; Load, Add and Delete keep it equal
        /// to the table's row count.
        /// </summary>
        public int RowCount;
        /// <summary>
        /// Once true, Load returns at once without asking the server again.
        /// </summary>
        public bool Loaded;
        public DataSet ListDS = new DataSet();

        public ClassMerchandiseAttribute(ClassSystemParameter SystemParameter, string attribute)
        {
            ServerAddress = SystemParameter.ServerAddress;
            UserInfoString = SystemParameter.UserInfoString;
            Attribute = attribute;
        }

        /// <summary>
        /// Creates a new proxy per call, aimed at ServerAddress via ClassData.SetUrl.
        /// </summary>
        protected ServiceMerchandiseInfo Service()
        {
            ServiceMerchandiseInfo service = new ServiceMerchandiseInfo();
            string strtemp = service.Url;
            ClassLibraryCommon.ClassData.SetUrl(ref strtemp, ServerAddress);
            service.Url = strtemp;
            return service;
        }

        /// <summary>
        /// The four server calls are virtual so a subclass can route them to another service while
        /// reusing the caching logic below.
        /// </summary>
        protected virtual DataSet Get(ref string ErrorMessage) { return Service().GetMerchandiseAttribute(UserInfoString, Attribute, ref ErrorMessage); }
        protected virtual bool Insert(string Name, string Memo, ref string ErrorMessage) { return Service().InsertMerchandiseAttribute(UserInfoString, Attribute, Name, Memo, ref ErrorMessage); }
        protected virtual bool Change(string OldName, string Name, string Memo, ref string ErrorMessage) { return Service().UpdateMerchandiseAttribute(UserInfoString, Attribute, OldName, Name, Memo, ref ErrorMessage); }
        protected virtual bool Remove(string Name, ref string ErrorMessage) { return Service().DeleteMerchandiseAttribute(UserInfoString, Attribute, Name, ref ErrorMessage); }

        //装载
        public bool Load(ref string ErrorMessage)
        {
            if (Loaded) return true;
            try
            {
                // Clear empties the rows of the existing tables before Merge copies in the fetched
                // data, so a repeated load does not keep old rows.
                ListDS.Clear();
                ListDS.Merge(Get(ref ErrorMessage));
                // Success is judged only by ErrorMessage being empty after the call, and RowCount
                // is taken from the first table.
                if (ErrorMessage == "")
                {
                    RowCount = ListDS.Tables[0].Rows.Count;
                    Loaded = true;
                    return true;
                }
                ErrorMessage = ErrorMessage + "装载" + Attribute + "信息失败。\n";
            }
            catch (Exception e)
            {
                ErrorMessage = ErrorMessage + e.Message + "连接服务器失败。\n";
            }
            // Any failure leaves Loaded false, so the next Load asks the server again.
            Loaded = false;
            return false;
        }

        //新增
        public bool Add(string Name, string Memo, ref string ErrorMessage)
        {
            try
            {
                // Needs a prior successful Load. After the server insert, the new row goes into
                // the cached Tables[0] with the user ID, the name under the Attribute column, and
                // the memo.
                if (Insert(Name, Memo, ref ErrorMessage))
                {
                    DataRow row = ListDS.Tables[0].NewRow();
                    row["用户编号"] = new ClassLibraryUserInfo.ClassUserInfo(UserInfoString).UserID;
                    row[Attribute] = Name;
                    row["说明"] = Memo;
                    ListDS.Tables[0].Rows.Add(row);
                    RowCount = ListDS.Tables[0].Rows.Count;
                    return true;
                }
                ErrorMessage = ErrorMessage + "新增" + Attribute + "信息失败。\n";
            }
            catch (Exception e)
            {
                ErrorMessage = ErrorMessage + e.Message + "连接服务器失败。\n";
            }
            return false;
        }

        /// <summary>
        /// Case-insensitive linear search over the first RowCount rows; returns -1 when nothing is
        /// loaded, since RowCount is then 0.
        /// </summary>
        int Find(string Name)
        {
            for (int i = 0; i < RowCount; i++)
                if (ListDS.Tables[0].Rows[i][Attribute].ToString().ToUpper() == Name.ToUpper()) return i;
            return -1;
        }

        //修改
        public bool Update(string OldName, string Name, string Memo, ref string ErrorMessage)
        {
            // Names missing from the cache are refused without a server call.
            int line = Find(OldName);
            if (line < 0)
            {
                ErrorMessage = ErrorMessage + "该" + Attribute + "信息不存在。\n";
                return false;
            }
            try
            {
                // Sends the cached spelling, not OldName as typed: OldName "red" matching cached
                // "Red" sends "Red".
                if (Change(ListDS.Tables[0].Rows[line][Attribute].ToString(), Name, Memo, ref ErrorMessage))
                {
                    // The row count is unchanged, so RowCount is not touched.
                    ListDS.Tables[0].Rows[line][Attribute] = Name;
                    ListDS.Tables[0].Rows[line]["说明"] = Memo;
                    return true;
                }
                ErrorMessage = ErrorMessage + "更新" + Attribute + "信息失败。\n";
            }
            catch (Exception e)
            {
                ErrorMessage = ErrorMessage + e.Message + "连接服务器失败。\n";
            }
            return false;
        }

        //删除
        public bool Delete(string Name, ref string ErrorMessage)
        {
            int line = Find(Name);
            if (line < 0)
            {
                ErrorMessage = ErrorMessage + "该" + Attribute + "信息不存在。\n";
                return false;
            }
            try
            {
                // As in Update, the cached spelling is sent, and the row is removed locally only
                // after the server succeeds.
                if (Remove(ListDS.Tables[0].Rows[line][Attribute].ToString(), ref ErrorMessage))
                {
                    ListDS.Tables[0].Rows.RemoveAt(line);
                    RowCount = ListDS.Tables[0].Rows.Count;
                    return true;
                }
                ErrorMessage = ErrorMessage + "删除" + Attribute + "信息失败。\n";
            }
            catch (Exception e)
            {
                ErrorMessage = ErrorMessage + e.Message + "连接服务器失败。\n";
            }
            return false;
        }

        //名称是否已经存在
        public bool UnitNameExist(string Name)
        {
            return Find(Name) >= 0;
        }

        //填充下拉列表,FillMode = 1 增加 请选择，FillMode = 2 增加"请输入"，FillMode = 0,原样填充
        public void FillComboBox(ref ComboBox CB, int FillMode)
        {
            CB.Items.Clear();
            CB.BeginUpdate();
            if (FillMode == 1) CB.Items.Add("- 请选择 -");
            if (FillMode == 2) CB.Items.Add("- 请输入或选择 -");
            for (int i = 0; i < RowCount; i++)
                CB.Items.Add(ListDS.Tables[0].Rows[i][Attribute].ToString());
            CB.EndUpdate();
        }

        //输入的不存在则自动增加
        public bool UpdateList(ref ComboBox CB, ref string ErrorMessage)
        {
            // Trims the typed text, so " Blue " becomes "Blue". Empty text, either placeholder, or
            // a name already cached in any letter case returns true with no change.
            string text = CB.Text.Trim();
            if (text == "" || text == "- 请选择 -" || text == "- 请输入或选择 -" || UnitNameExist(text)) return true;
            // New names are saved with the memo "系统自动增加项目" and appended to the combo only after
            // the server insert succeeds.
            if (!Add(text, "系统自动增加项目", ref ErrorMessage)) return false;
            CB.Items.Add(text);
            return true;
        }
    }

    /// <summary>
    /// This subclass and the next three only fix Attribute, used as the server list name and as the
    /// name column, and expose ListDS under their own property name.
    /// </summary>
    public class ClassMerchandiseUnit : ClassMerchandiseAttribute
    {
        public ClassMerchandiseUnit(ClassSystemParameter SystemParameter) : base(SystemParameter, "商品计量单位") { }
        public DataSet MerchandiseUnitListDS { get { return ListDS; } }
    }

    public class ClassMerchandiseColor : ClassMerchandiseAttribute
    {
        public ClassMerchandiseColor(ClassSystemParameter SystemParameter) : base(SystemParameter, "商品颜色") { }
        public DataSet MerchandiseColorListDS { get { return ListDS; } }
    }

    public class ClassMerchandiseModel : ClassMerchandiseAttribute
    {
        public ClassMerchandiseModel(ClassSystemParameter SystemParameter) : base(SystemParameter, "商品型号") { }
        public DataSet MerchandiseModelListDS { get { return ListDS; } }
    }

    public class ClassMerchandiseBand : ClassMerchandiseAttribute
    {
        public ClassMerchandiseBand(ClassSystemParameter SystemParameter) : base(SystemParameter, "商品品牌") { }
        public DataSet MerchandiseBandListDS { get { return ListDS; } }
    }

    // 商品规格使用自己的服务 ServiceMerchandiseSpecification
    public class ClassMerchandiseSpecification : ClassMerchandiseAttribute
    {
        /// <summary>
        /// "商品规格" still names the cached column used by Find, Add and FillComboBox, while the
        /// overrides below leave Attribute out of the server calls.
        /// </summary>
        public ClassMerchandiseSpecification(ClassSystemParameter SystemParameter) : base(SystemParameter, "商品规格") { }
        public DataSet MerchandiseSpecificationListDS { get { return ListDS; } }
        public bool SpecificationNameExist(string Name) { return UnitNameExist(Name); }

        /// <summary>
        /// Same Url rewriting as Service, applied to the specification proxy.
        /// </summary>
        ServiceMerchandiseSpecification Spec()
        {
            ServiceMerchandiseSpecification service = new ServiceMerchandiseSpecification();
            string strtemp = service.Url;
            ClassLibraryCommon.ClassData.SetUrl(ref strtemp, ServerAddress);
            service.Url = strtemp;
            return service;
        }
        protected override DataSet Get(ref string ErrorMessage) { return Spec().GetMerchandiseSpecification(UserInfoString, ref ErrorMessage); }
        protected override bool Insert(string Name, string Memo, ref string ErrorMessage) { return Spec().InsertMerchandiseSpecification(UserInfoString, Name, Memo, ref ErrorMessage); }
        protected override bool Change(string OldName, string Name, string Memo, ref string ErrorMessage) { return Spec().UpdateMerchandiseSpecificationInfo(UserInfoString, OldName, Name, Memo, ref ErrorMessage); }
        protected override bool Remove(string Name, ref string ErrorMessage) { return Spec().DeleteMerchandiseSpecification(UserInfoString, Name, ref ErrorMessage); }
    }
}
