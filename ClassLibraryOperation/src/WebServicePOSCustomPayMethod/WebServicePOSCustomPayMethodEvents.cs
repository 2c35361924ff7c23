// Completed-event delegates and EventArgs of the WebServicePOSCustomPayMethod proxy.
namespace ClassLibraryOperation.WebServicePOSCustomPayMethod {
    /// <summary>
    /// The shared base keeps the results array in the public readonly field Results, so a handler
    /// reads returned values by index; readonly stops the field from being reassigned but not its
    /// elements from being changed, and the public constructor lets any code build one.
    /// </summary>
    public class POSPayMethodCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs { public readonly object[] Results; public POSPayMethodCompletedEventArgs(object[] r, System.Exception e, bool c, object u) : base(e, c, u) { Results = r; } }
    /// <summary>
    /// Each derived args class below only forwards all four arguments to this base, so every one of
    /// them exposes Results, Error, Cancelled and UserState in the same way.
    /// </summary>
    public delegate void AllowDeletePOSPayMethodCategoryCompletedEventHandler(object sender, AllowDeletePOSPayMethodCategoryCompletedEventArgs e);
    public class AllowDeletePOSPayMethodCategoryCompletedEventArgs : POSPayMethodCompletedEventArgs { public AllowDeletePOSPayMethodCategoryCompletedEventArgs(object[] r, System.Exception e, bool c, object u) : base(r, e, c, u) { } }
    public delegate void DeletePOSPayMethodInfoCompletedEventHandler(object sender, DeletePOSPayMethodInfoCompletedEventArgs e);
    public class DeletePOSPayMethodInfoCompletedEventArgs : POSPayMethodCompletedEventArgs { public DeletePOSPayMethodInfoCompletedEventArgs(object[] r, System.Exception e, bool c, object u) : base(r, e, c, u) { } }
    public delegate void InsertPOSPayMethodInfoCompletedEventHandler(object sender, InsertPOSPayMethodInfoCompletedEventArgs e);
    public class InsertPOSPayMethodInfoCompletedEventArgs : POSPayMethodCompletedEventArgs { public InsertPOSPayMethodInfoCompletedEventArgs(object[] r, System.Exception e, bool c, object u) : base(r, e, c, u) { } }
    public delegate void POSPayMethodExistCompletedEventHandler(object sender, POSPayMethodExistCompletedEventArgs e);
    /// <summary>
    /// A method whose second parameter is POSPayMethodCompletedEventArgs can be bound to any of
    /// these five delegates, because delegate binding accepts a less derived parameter type.
    /// </summary>
    public class POSPayMethodExistCompletedEventArgs : POSPayMethodCompletedEventArgs { public POSPayMethodExistCompletedEventArgs(object[] r, System.Exception e, bool c, object u) : base(r, e, c, u) { } }
    public delegate void UpdatePOSPayMethodInfoCompletedEventHandler(object sender, UpdatePOSPayMethodInfoCompletedEventArgs e);
    public class UpdatePOSPayMethodInfoCompletedEventArgs : POSPayMethodCompletedEventArgs { public UpdatePOSPayMethodInfoCompletedEventArgs(object[] r, System.Exception e, bool c, object u) : base(r, e, c, u) { } }
}
