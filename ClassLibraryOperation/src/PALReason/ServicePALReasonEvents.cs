// Completed-event delegates of the ServicePALReason proxy.
namespace ClassLibraryOperation.PALReason {
    /// <summary>
    /// Each handler receives the raising object and the EventArgs type named after the same
    /// operation, so a handler for one operation cannot be attached to another.
    /// </summary>
    public delegate void GetPALReasonCompletedEventHandler(object sender, GetPALReasonCompletedEventArgs e);
    public delegate void InsertPALReasonCompletedEventHandler(object sender, InsertPALReasonCompletedEventArgs e);
    public delegate void UpdatePALReasonInfoCompletedEventHandler(object sender, UpdatePALReasonInfoCompletedEventArgs e);
    public delegate void DeletePALReasonCompletedEventHandler(object sender, DeletePALReasonCompletedEventArgs e);
}
