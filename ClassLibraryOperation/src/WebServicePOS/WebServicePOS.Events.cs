// The event types of WebServicePOS (its generated file lacks them).
namespace ClassLibraryOperation.WebServicePOS {
    /// <summary>
    /// Each delegate is the handler type for the completion of one asynchronous web call and pairs
    /// with the args class of the same stem below; a subscribing method must take the sender as
    /// object and that exact args type.
    /// </summary>
    public delegate void ActivePOSCompletedEventHandler(object sender, ActivePOSCompletedEventArgs e);
    /// <summary>
    /// The stem before CompletedEventHandler matches the stem before CompletedEventArgs, so
    /// renaming one side means renaming its partner and every handler signature that names it.
    /// </summary>
    public delegate void BindingPOSIDCompletedEventHandler(object sender, BindingPOSIDCompletedEventArgs e);
    public delegate void DataExistCompletedEventHandler(object sender, DataExistCompletedEventArgs e);
    public delegate void DeletePOSInfoCompletedEventHandler(object sender, DeletePOSInfoCompletedEventArgs e);
    public delegate void GetDailyCollectDetailCompletedEventHandler(object sender, GetDailyCollectDetailCompletedEventArgs e);
    public delegate void GetDailyCollectListCompletedEventHandler(object sender, GetDailyCollectListCompletedEventArgs e);
    public delegate void GetPOSComputerSNCompletedEventHandler(object sender, GetPOSComputerSNCompletedEventArgs e);
    public delegate void GetPOSIDCompletedEventHandler(object sender, GetPOSIDCompletedEventArgs e);
    public delegate void GetPOSListCompletedEventHandler(object sender, GetPOSListCompletedEventArgs e);
    public delegate void GetPOSPrinterListCompletedEventHandler(object sender, GetPOSPrinterListCompletedEventArgs e);
    public delegate void GetPOSSellAllDataListCompletedEventHandler(object sender, GetPOSSellAllDataListCompletedEventArgs e);
    public delegate void GetUnaccountingDailyCollectIDCompletedEventHandler(object sender, GetUnaccountingDailyCollectIDCompletedEventArgs e);
    public delegate void InsertOpenMoneyBoxCommandCompletedEventHandler(object sender, InsertOpenMoneyBoxCommandCompletedEventArgs e);
    public delegate void InsertPOSInfoCompletedEventHandler(object sender, InsertPOSInfoCompletedEventArgs e);
    public delegate void POSIDExistCompletedEventHandler(object sender, POSIDExistCompletedEventArgs e);
    public delegate void POSSellAccountingCompletedEventHandler(object sender, POSSellAccountingCompletedEventArgs e);
    public delegate void POSUsedCompletedEventHandler(object sender, POSUsedCompletedEventArgs e);
    /// <summary>
    /// UpdatePOSID and UpdatePOSInfo are separate pairs with separate handler types, so a handler
    /// written for one cannot be attached where the other is expected.
    /// </summary>
    public delegate void UpdatePOSIDCompletedEventHandler(object sender, UpdatePOSIDCompletedEventArgs e);
    public delegate void UpdatePOSInfoCompletedEventHandler(object sender, UpdatePOSInfoCompletedEventArgs e);
    /// <summary>
    /// The constructor accepts the call's results array but forwards only the exception, the
    /// cancelled flag and the user state to AsyncCompletedEventArgs, so a handler sees Error,
    /// Cancelled and UserState and no returned value.
    /// </summary>
    public class ActivePOSCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs { internal ActivePOSCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { } }
    /// <summary>
    /// Because this constructor is internal, only code inside this assembly can create the args,
    /// while code elsewhere can still receive them in a handler.
    /// </summary>
    public class BindingPOSIDCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs { internal BindingPOSIDCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { } }
    public class DataExistCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs { internal DataExistCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { } }
    public class DeletePOSInfoCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs { internal DeletePOSInfoCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { } }
    /// <summary>
    /// Error holds the exception when the call failed and is null otherwise, and Cancelled tells
    /// whether the operation was cancelled; these two are the only outcome a handler of this class
    /// can read.
    /// </summary>
    public class GetDailyCollectDetailCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs { internal GetDailyCollectDetailCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { } }
    public class GetDailyCollectListCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs { internal GetDailyCollectListCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { } }
    public class GetPOSComputerSNCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs { internal GetPOSComputerSNCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { } }
    /// <summary>
    /// UserState returns, unchanged, the token supplied when the asynchronous call started, which
    /// lets one handler tell apart several calls of the same kind that are in flight together.
    /// </summary>
    public class GetPOSIDCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs { internal GetPOSIDCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { } }
    public class GetPOSListCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs { internal GetPOSListCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { } }
    public class GetPOSPrinterListCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs { internal GetPOSPrinterListCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { } }
    public class GetPOSSellAllDataListCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs { internal GetPOSSellAllDataListCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { } }
    public class GetUnaccountingDailyCollectIDCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs { internal GetUnaccountingDailyCollectIDCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { } }
    /// <summary>
    /// Every args class here derives directly from AsyncCompletedEventArgs, so a method taking that
    /// base type as its second parameter can be bound to any of these delegates through parameter
    /// contravariance, though it sees only the base members.
    /// </summary>
    public class InsertOpenMoneyBoxCommandCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs { internal InsertOpenMoneyBoxCommandCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { } }
    public class InsertPOSInfoCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs { internal InsertPOSInfoCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { } }
    public class POSIDExistCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs { internal POSIDExistCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { } }
    /// <summary>
    /// A null exception with cancelled false marks a successful completion, and a non-null
    /// exception marks a failure; the base class stores whichever values it is given.
    /// </summary>
    public class POSSellAccountingCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs { internal POSSellAccountingCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { } }
    public class POSUsedCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs { internal POSUsedCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { } }
    public class UpdatePOSIDCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs { internal UpdatePOSIDCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { } }
    /// <summary>
    /// Like the eighteen classes above it, this one adds no members to its base class, and the
    /// results array passed in is not kept after the constructor returns.
    /// </summary>
    public class UpdatePOSInfoCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs { internal UpdatePOSInfoCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { } }
}
