// Completed-event delegates and EventArgs of the WebServicePOS proxy.
namespace ClassLibraryOperation.WebServicePOS {
    public class POSCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs { public readonly object[] Results; public POSCompletedEventArgs(object[] r, System.Exception e, bool c, object u) : base(e, c, u) { Results = r; } }
    public delegate void ActivePOSCompletedEventHandler(object sender, ActivePOSCompletedEventArgs e);
    public class ActivePOSCompletedEventArgs : POSCompletedEventArgs { public ActivePOSCompletedEventArgs(object[] r, System.Exception e, bool c, object u) : base(r, e, c, u) { } }
    public delegate void BindingPOSIDCompletedEventHandler(object sender, BindingPOSIDCompletedEventArgs e);
    public class BindingPOSIDCompletedEventArgs : POSCompletedEventArgs { public BindingPOSIDCompletedEventArgs(object[] r, System.Exception e, bool c, object u) : base(r, e, c, u) { } }
    public delegate void DataExistCompletedEventHandler(object sender, DataExistCompletedEventArgs e);
    public class DataExistCompletedEventArgs : POSCompletedEventArgs { public DataExistCompletedEventArgs(object[] r, System.Exception e, bool c, object u) : base(r, e, c, u) { } }
    public delegate void DeletePOSInfoCompletedEventHandler(object sender, DeletePOSInfoCompletedEventArgs e);
    public class DeletePOSInfoCompletedEventArgs : POSCompletedEventArgs { public DeletePOSInfoCompletedEventArgs(object[] r, System.Exception e, bool c, object u) : base(r, e, c, u) { } }
    public delegate void GetDailyCollectDetailCompletedEventHandler(object sender, GetDailyCollectDetailCompletedEventArgs e);
    public class GetDailyCollectDetailCompletedEventArgs : POSCompletedEventArgs { public GetDailyCollectDetailCompletedEventArgs(object[] r, System.Exception e, bool c, object u) : base(r, e, c, u) { } }
    public delegate void GetDailyCollectListCompletedEventHandler(object sender, GetDailyCollectListCompletedEventArgs e);
    public class GetDailyCollectListCompletedEventArgs : POSCompletedEventArgs { public GetDailyCollectListCompletedEventArgs(object[] r, System.Exception e, bool c, object u) : base(r, e, c, u) { } }
    public delegate void GetPOSComputerSNCompletedEventHandler(object sender, GetPOSComputerSNCompletedEventArgs e);
    public class GetPOSComputerSNCompletedEventArgs : POSCompletedEventArgs { public GetPOSComputerSNCompletedEventArgs(object[] r, System.Exception e, bool c, object u) : base(r, e, c, u) { } }
    public delegate void GetPOSIDCompletedEventHandler(object sender, GetPOSIDCompletedEventArgs e);
    public class GetPOSIDCompletedEventArgs : POSCompletedEventArgs { public GetPOSIDCompletedEventArgs(object[] r, System.Exception e, bool c, object u) : base(r, e, c, u) { } }
    public delegate void GetPOSListCompletedEventHandler(object sender, GetPOSListCompletedEventArgs e);
    public class GetPOSListCompletedEventArgs : POSCompletedEventArgs { public GetPOSListCompletedEventArgs(object[] r, System.Exception e, bool c, object u) : base(r, e, c, u) { } }
    public delegate void GetPOSPrinterListCompletedEventHandler(object sender, GetPOSPrinterListCompletedEventArgs e);
    public class GetPOSPrinterListCompletedEventArgs : POSCompletedEventArgs { public GetPOSPrinterListCompletedEventArgs(object[] r, System.Exception e, bool c, object u) : base(r, e, c, u) { } }
    public delegate void GetPOSSellAllDataListCompletedEventHandler(object sender, GetPOSSellAllDataListCompletedEventArgs e);
    public class GetPOSSellAllDataListCompletedEventArgs : POSCompletedEventArgs { public GetPOSSellAllDataListCompletedEventArgs(object[] r, System.Exception e, bool c, object u) : base(r, e, c, u) { } }
    public delegate void GetUnaccountingDailyCollectIDCompletedEventHandler(object sender, GetUnaccountingDailyCollectIDCompletedEventArgs e);
    public class GetUnaccountingDailyCollectIDCompletedEventArgs : POSCompletedEventArgs { public GetUnaccountingDailyCollectIDCompletedEventArgs(object[] r, System.Exception e, bool c, object u) : base(r, e, c, u) { } }
    public delegate void InsertOpenMoneyBoxCommandCompletedEventHandler(object sender, InsertOpenMoneyBoxCommandCompletedEventArgs e);
    public class InsertOpenMoneyBoxCommandCompletedEventArgs : POSCompletedEventArgs { public InsertOpenMoneyBoxCommandCompletedEventArgs(object[] r, System.Exception e, bool c, object u) : base(r, e, c, u) { } }
    public delegate void InsertPOSInfoCompletedEventHandler(object sender, InsertPOSInfoCompletedEventArgs e);
    public class InsertPOSInfoCompletedEventArgs : POSCompletedEventArgs { public InsertPOSInfoCompletedEventArgs(object[] r, System.Exception e, bool c, object u) : base(r, e, c, u) { } }
    public delegate void POSIDExistCompletedEventHandler(object sender, POSIDExistCompletedEventArgs e);
    public class POSIDExistCompletedEventArgs : POSCompletedEventArgs { public POSIDExistCompletedEventArgs(object[] r, System.Exception e, bool c, object u) : base(r, e, c, u) { } }
    public delegate void POSSellAccountingCompletedEventHandler(object sender, POSSellAccountingCompletedEventArgs e);
    public class POSSellAccountingCompletedEventArgs : POSCompletedEventArgs { public POSSellAccountingCompletedEventArgs(object[] r, System.Exception e, bool c, object u) : base(r, e, c, u) { } }
    public delegate void POSUsedCompletedEventHandler(object sender, POSUsedCompletedEventArgs e);
    public class POSUsedCompletedEventArgs : POSCompletedEventArgs { public POSUsedCompletedEventArgs(object[] r, System.Exception e, bool c, object u) : base(r, e, c, u) { } }
    public delegate void UpdatePOSIDCompletedEventHandler(object sender, UpdatePOSIDCompletedEventArgs e);
    public class UpdatePOSIDCompletedEventArgs : POSCompletedEventArgs { public UpdatePOSIDCompletedEventArgs(object[] r, System.Exception e, bool c, object u) : base(r, e, c, u) { } }
    public delegate void UpdatePOSInfoCompletedEventHandler(object sender, UpdatePOSInfoCompletedEventArgs e);
    public class UpdatePOSInfoCompletedEventArgs : POSCompletedEventArgs { public UpdatePOSInfoCompletedEventArgs(object[] r, System.Exception e, bool c, object u) : base(r, e, c, u) { } }
}
