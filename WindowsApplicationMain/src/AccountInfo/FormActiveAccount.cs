/*
 * Restore window for deleted fund accounts built on FormActiveList; it supplies the deleted list
 * from FormMain.Account and performs the restore by account name.
 */
using System.Data;

namespace WindowsApplicationMain.AccountInfo
{
    /// <summary>
    /// 查看已删除资金账户并恢复；恢复的账户名称留在 FormMain.ChoosedAccountName
    /// </summary>
    public class FormActiveAccount : FormActiveList
    {
        public FormActiveAccount() : base("已删除资金账户", "账户名称", "账户名称", "资金账户全称", "开户行", "账号", "说明") { }

        protected override DataSet LoadDeletedList(ref string ErrorMessage)
        {
            return FormMain.Account.GetDeletedList(ref ErrorMessage);
        }

        protected override bool Active(string Name, ref string ErrorMessage)
        {
            // Stored before the restore call, so the name is kept even when restoring fails.
            FormMain.ChoosedAccountName = Name;
            return FormMain.Account.ActiveAccount(Name, ref ErrorMessage);
        }
    }
}
