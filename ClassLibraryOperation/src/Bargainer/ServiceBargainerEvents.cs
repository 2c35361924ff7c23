// Completed-event delegates and EventArgs of the ServiceBargainer and WebServiceBuyerLevel proxies.
namespace ClassLibraryOperation.Bargainer {
    /// <summary>
    /// This is the common base of every completion argument in this namespace. It keeps the raw
    /// result array of an asynchronous call, and its base class carries Error, Cancelled and
    /// UserState. Results is a plain public field with no check of its own, so a handler should
    /// test Error and Cancelled before reading it.
    /// </summary>
    public class BargainerCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs { public readonly object[] Results; public BargainerCompletedEventArgs(object[] r, System.Exception e, bool c, object u) : base(e, c, u) { Results = r; } }
    /// <summary>
    /// Each delegate below is paired with an argument class of the same stem. The pair lets a proxy
    /// event for one web method be raised with its own argument type, while the data itself lives
    /// in the shared Results field.
    /// </summary>
    public delegate void GetBargainerListCompletedEventHandler(object sender, GetBargainerListCompletedEventArgs e);
    /// <summary>
    /// This class adds no members. It only forwards the four constructor values (results, error,
    /// cancelled flag, user state) to the base, as every subclass in this namespace does.
    /// </summary>
    public class GetBargainerListCompletedEventArgs : BargainerCompletedEventArgs { public GetBargainerListCompletedEventArgs(object[] r, System.Exception e, bool c, object u) : base(r, e, c, u) { } }
    public delegate void BargainerExistCompletedEventHandler(object sender, BargainerExistCompletedEventArgs e);
    /// <summary>
    /// This is the completion of the existence check. If the array is built like the one Invoke
    /// returns in ServiceBackup, the return value is at index 0 and the ref values follow in
    /// declaration order.
    /// </summary>
    public class BargainerExistCompletedEventArgs : BargainerCompletedEventArgs { public BargainerExistCompletedEventArgs(object[] r, System.Exception e, bool c, object u) : base(r, e, c, u) { } }
    public delegate void OtherBargainerExistCompletedEventHandler(object sender, OtherBargainerExistCompletedEventArgs e);
    public class OtherBargainerExistCompletedEventArgs : BargainerCompletedEventArgs { public OtherBargainerExistCompletedEventArgs(object[] r, System.Exception e, bool c, object u) : base(r, e, c, u) { } }
    public delegate void SetVendorCompletedEventHandler(object sender, SetVendorCompletedEventArgs e);
    /// <summary>
    /// The SetVendor and SetBuyer completions have identical content. Because the delegate types
    /// differ, the compiler rejects a handler written for one event being attached to the other.
    /// </summary>
    public class SetVendorCompletedEventArgs : BargainerCompletedEventArgs { public SetVendorCompletedEventArgs(object[] r, System.Exception e, bool c, object u) : base(r, e, c, u) { } }
    public delegate void SetBuyerCompletedEventHandler(object sender, SetBuyerCompletedEventArgs e);
    public class SetBuyerCompletedEventArgs : BargainerCompletedEventArgs { public SetBuyerCompletedEventArgs(object[] r, System.Exception e, bool c, object u) : base(r, e, c, u) { } }
    public delegate void SetDebtMoneyCompletedEventHandler(object sender, SetDebtMoneyCompletedEventArgs e);
    /// <summary>
    /// SetDebtMoney and SetDebtMerchandise are another identical pair, kept as separate types for
    /// the same reason.
    /// </summary>
    public class SetDebtMoneyCompletedEventArgs : BargainerCompletedEventArgs { public SetDebtMoneyCompletedEventArgs(object[] r, System.Exception e, bool c, object u) : base(r, e, c, u) { } }
    public delegate void SetDebtMerchandiseCompletedEventHandler(object sender, SetDebtMerchandiseCompletedEventArgs e);
    public class SetDebtMerchandiseCompletedEventArgs : BargainerCompletedEventArgs { public SetDebtMerchandiseCompletedEventArgs(object[] r, System.Exception e, bool c, object u) : base(r, e, c, u) { } }
    public delegate void SystemAutoInsertBargainerCompletedEventHandler(object sender, SystemAutoInsertBargainerCompletedEventArgs e);
    /// <summary>
    /// This pairs with SystemAutoInsertBargainer, which ClassBargainer.SystemAutoAdd calls
    /// synchronously. An asynchronous caller receives the outcome through Results instead of
    /// through a return value and a ref ErrorMessage.
    /// </summary>
    public class SystemAutoInsertBargainerCompletedEventArgs : BargainerCompletedEventArgs { public SystemAutoInsertBargainerCompletedEventArgs(object[] r, System.Exception e, bool c, object u) : base(r, e, c, u) { } }
    public delegate void SystemAutoInsertOtherBargainerCompletedEventHandler(object sender, SystemAutoInsertOtherBargainerCompletedEventArgs e);
    public class SystemAutoInsertOtherBargainerCompletedEventArgs : BargainerCompletedEventArgs { public SystemAutoInsertOtherBargainerCompletedEventArgs(object[] r, System.Exception e, bool c, object u) : base(r, e, c, u) { } }
    public delegate void DeleteBargainerInfoCompletedEventHandler(object sender, DeleteBargainerInfoCompletedEventArgs e);
    /// <summary>
    /// ClassBargainer's synchronous Delete reloads its cached list after success. A handler of this
    /// event gets no such reload from this class.
    /// </summary>
    public class DeleteBargainerInfoCompletedEventArgs : BargainerCompletedEventArgs { public DeleteBargainerInfoCompletedEventArgs(object[] r, System.Exception e, bool c, object u) : base(r, e, c, u) { } }
    public delegate void DeleteOtherBargainerInfoCompletedEventHandler(object sender, DeleteOtherBargainerInfoCompletedEventArgs e);
    public class DeleteOtherBargainerInfoCompletedEventArgs : BargainerCompletedEventArgs { public DeleteOtherBargainerInfoCompletedEventArgs(object[] r, System.Exception e, bool c, object u) : base(r, e, c, u) { } }
    public delegate void InsertBargainerInfoCompletedEventHandler(object sender, InsertBargainerInfoCompletedEventArgs e);
    public class InsertBargainerInfoCompletedEventArgs : BargainerCompletedEventArgs { public InsertBargainerInfoCompletedEventArgs(object[] r, System.Exception e, bool c, object u) : base(r, e, c, u) { } }
    public delegate void UpdateBargainerInfoCompletedEventHandler(object sender, UpdateBargainerInfoCompletedEventArgs e);
    public class UpdateBargainerInfoCompletedEventArgs : BargainerCompletedEventArgs { public UpdateBargainerInfoCompletedEventArgs(object[] r, System.Exception e, bool c, object u) : base(r, e, c, u) { } }
    public delegate void UpdateBargainerNameCompletedEventHandler(object sender, UpdateBargainerNameCompletedEventArgs e);
    public class UpdateBargainerNameCompletedEventArgs : BargainerCompletedEventArgs { public UpdateBargainerNameCompletedEventArgs(object[] r, System.Exception e, bool c, object u) : base(r, e, c, u) { } }
    public delegate void BargainerCanBeDeletedCompletedEventHandler(object sender, BargainerCanBeDeletedCompletedEventArgs e);
    /// <summary>
    /// This is the completion of the check of whether a bargainer may be deleted. Its payload, like
    /// every other, is only the untyped Results array.
    /// </summary>
    public class BargainerCanBeDeletedCompletedEventArgs : BargainerCompletedEventArgs { public BargainerCanBeDeletedCompletedEventArgs(object[] r, System.Exception e, bool c, object u) : base(r, e, c, u) { } }
    public delegate void GetNewMemberIDCompletedEventHandler(object sender, GetNewMemberIDCompletedEventArgs e);
    /// <summary>
    /// The synchronous GetNewMemberID in ClassBargainer returns a string. Here the value arrives as
    /// an object inside Results, so a handler must cast it.
    /// </summary>
    public class GetNewMemberIDCompletedEventArgs : BargainerCompletedEventArgs { public GetNewMemberIDCompletedEventArgs(object[] r, System.Exception e, bool c, object u) : base(r, e, c, u) { } }
    public delegate void ActiveBargainerCompletedEventHandler(object sender, ActiveBargainerCompletedEventArgs e);
    public class ActiveBargainerCompletedEventArgs : BargainerCompletedEventArgs { public ActiveBargainerCompletedEventArgs(object[] r, System.Exception e, bool c, object u) : base(r, e, c, u) { } }
    public delegate void BargainerNameStateCompletedEventHandler(object sender, BargainerNameStateCompletedEventArgs e);
    public class BargainerNameStateCompletedEventArgs : BargainerCompletedEventArgs { public BargainerNameStateCompletedEventArgs(object[] r, System.Exception e, bool c, object u) : base(r, e, c, u) { } }
    public delegate void BargainerStateCompletedEventHandler(object sender, BargainerStateCompletedEventArgs e);
    public class BargainerStateCompletedEventArgs : BargainerCompletedEventArgs { public BargainerStateCompletedEventArgs(object[] r, System.Exception e, bool c, object u) : base(r, e, c, u) { } }
    public delegate void InitDueMoneyCompletedEventHandler(object sender, InitDueMoneyCompletedEventArgs e);
    /// <summary>
    /// InitDueMoney, InitReceivableMoney and InitBLMoney share one shape.
    /// ClassBargainer.SaveInitMoney chooses among their synchronous forms by a book code of 0, 1 or
    /// 2.
    /// </summary>
    public class InitDueMoneyCompletedEventArgs : BargainerCompletedEventArgs { public InitDueMoneyCompletedEventArgs(object[] r, System.Exception e, bool c, object u) : base(r, e, c, u) { } }
    public delegate void InitReceivableMoneyCompletedEventHandler(object sender, InitReceivableMoneyCompletedEventArgs e);
    public class InitReceivableMoneyCompletedEventArgs : BargainerCompletedEventArgs { public InitReceivableMoneyCompletedEventArgs(object[] r, System.Exception e, bool c, object u) : base(r, e, c, u) { } }
    public delegate void InitBLMoneyCompletedEventHandler(object sender, InitBLMoneyCompletedEventArgs e);
    public class InitBLMoneyCompletedEventArgs : BargainerCompletedEventArgs { public InitBLMoneyCompletedEventArgs(object[] r, System.Exception e, bool c, object u) : base(r, e, c, u) { } }
    public delegate void GetOtherBargainerListCompletedEventHandler(object sender, GetOtherBargainerListCompletedEventArgs e);
    /// <summary>
    /// This is the completion of loading the other-bargainer list. ClassBargainer replaces
    /// OtherBargainerListDS only after the synchronous form succeeds.
    /// </summary>
    public class GetOtherBargainerListCompletedEventArgs : BargainerCompletedEventArgs { public GetOtherBargainerListCompletedEventArgs(object[] r, System.Exception e, bool c, object u) : base(r, e, c, u) { } }
    public delegate void InsertOtherBargainerInfoCompletedEventHandler(object sender, InsertOtherBargainerInfoCompletedEventArgs e);
    public class InsertOtherBargainerInfoCompletedEventArgs : BargainerCompletedEventArgs { public InsertOtherBargainerInfoCompletedEventArgs(object[] r, System.Exception e, bool c, object u) : base(r, e, c, u) { } }
    public delegate void UpdateOtherBargainerInfoCompletedEventHandler(object sender, UpdateOtherBargainerInfoCompletedEventArgs e);
    public class UpdateOtherBargainerInfoCompletedEventArgs : BargainerCompletedEventArgs { public UpdateOtherBargainerInfoCompletedEventArgs(object[] r, System.Exception e, bool c, object u) : base(r, e, c, u) { } }
    public delegate void UpdateOtherBargainerNameCompletedEventHandler(object sender, UpdateOtherBargainerNameCompletedEventArgs e);
    public class UpdateOtherBargainerNameCompletedEventArgs : BargainerCompletedEventArgs { public UpdateOtherBargainerNameCompletedEventArgs(object[] r, System.Exception e, bool c, object u) : base(r, e, c, u) { } }
    public delegate void GetCustomTotalMoneyCompletedEventHandler(object sender, GetCustomTotalMoneyCompletedEventArgs e);
    public class GetCustomTotalMoneyCompletedEventArgs : BargainerCompletedEventArgs { public GetCustomTotalMoneyCompletedEventArgs(object[] r, System.Exception e, bool c, object u) : base(r, e, c, u) { } }
    public delegate void GetCustomLargessCompletedEventHandler(object sender, GetCustomLargessCompletedEventArgs e);
    public class GetCustomLargessCompletedEventArgs : BargainerCompletedEventArgs { public GetCustomLargessCompletedEventArgs(object[] r, System.Exception e, bool c, object u) : base(r, e, c, u) { } }
    public delegate void LoadCustomPriceListCompletedEventHandler(object sender, LoadCustomPriceListCompletedEventArgs e);
    public class LoadCustomPriceListCompletedEventArgs : BargainerCompletedEventArgs { public LoadCustomPriceListCompletedEventArgs(object[] r, System.Exception e, bool c, object u) : base(r, e, c, u) { } }
    public delegate void IsValidMIDCompletedEventHandler(object sender, IsValidMIDCompletedEventArgs e);
    /// <summary>
    /// This is the completion of the member-ID validity check. Handling follows the same Results
    /// rules as the classes above.
    /// </summary>
    public class IsValidMIDCompletedEventArgs : BargainerCompletedEventArgs { public IsValidMIDCompletedEventArgs(object[] r, System.Exception e, bool c, object u) : base(r, e, c, u) { } }
    public delegate void GetBuyerNameListCompletedEventHandler(object sender, GetBuyerNameListCompletedEventArgs e);
    public class GetBuyerNameListCompletedEventArgs : BargainerCompletedEventArgs { public GetBuyerNameListCompletedEventArgs(object[] r, System.Exception e, bool c, object u) : base(r, e, c, u) { } }
    public delegate void UpdateBargainerInfoPartCompletedEventHandler(object sender, UpdateBargainerInfoPartCompletedEventArgs e);
    /// <summary>
    /// This is the completion of the partial update that ClassBargainer's short Update overload
    /// issues synchronously before reloading its list.
    /// </summary>
    public class UpdateBargainerInfoPartCompletedEventArgs : BargainerCompletedEventArgs { public UpdateBargainerInfoPartCompletedEventArgs(object[] r, System.Exception e, bool c, object u) : base(r, e, c, u) { } }
    public delegate void GetBargainerBalanceCompletedEventHandler(object sender, GetBargainerBalanceCompletedEventArgs e);
    /// <summary>
    /// The synchronous GetBargainerBalance has two ref parameters, Balance and ErrorMessage. A
    /// handler therefore has to read both among the entries of Results, not just a single value.
    /// </summary>
    public class GetBargainerBalanceCompletedEventArgs : BargainerCompletedEventArgs { public GetBargainerBalanceCompletedEventArgs(object[] r, System.Exception e, bool c, object u) : base(r, e, c, u) { } }
}
namespace ClassLibraryOperation.WebServiceBuyerLevel {
    /// <summary>
    /// This is a separate base for the buyer-level completions. It has the same Results field and
    /// constructor shape as BargainerCompletedEventArgs but no inheritance link, so an argument
    /// from one family cannot be passed where the other base is expected.
    /// </summary>
    public class BuyerLevelCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs { public readonly object[] Results; public BuyerLevelCompletedEventArgs(object[] r, System.Exception e, bool c, object u) : base(e, c, u) { Results = r; } }
    public delegate void GetBuyerLevelCompletedEventHandler(object sender, GetBuyerLevelCompletedEventArgs e);
    public delegate void InsertBuyerLevelCompletedEventHandler(object sender, InsertBuyerLevelCompletedEventArgs e);
    /// <summary>
    /// This class adds no members and forwards the results, error, cancelled flag and user state
    /// unchanged.
    /// </summary>
    public class InsertBuyerLevelCompletedEventArgs : BuyerLevelCompletedEventArgs { public InsertBuyerLevelCompletedEventArgs(object[] r, System.Exception e, bool c, object u) : base(r, e, c, u) { } }
    public delegate void UpdateBuyerLevelCompletedEventHandler(object sender, UpdateBuyerLevelCompletedEventArgs e);
    public class UpdateBuyerLevelCompletedEventArgs : BuyerLevelCompletedEventArgs { public UpdateBuyerLevelCompletedEventArgs(object[] r, System.Exception e, bool c, object u) : base(r, e, c, u) { } }
    public delegate void MoveUpCompletedEventHandler(object sender, MoveUpCompletedEventArgs e);
    /// <summary>
    /// The MoveUp and MoveDown completions have the same content, but each event keeps its own
    /// handler type.
    /// </summary>
    public class MoveUpCompletedEventArgs : BuyerLevelCompletedEventArgs { public MoveUpCompletedEventArgs(object[] r, System.Exception e, bool c, object u) : base(r, e, c, u) { } }
    public delegate void MoveDownCompletedEventHandler(object sender, MoveDownCompletedEventArgs e);
    public class MoveDownCompletedEventArgs : BuyerLevelCompletedEventArgs { public MoveDownCompletedEventArgs(object[] r, System.Exception e, bool c, object u) : base(r, e, c, u) { } }
    public delegate void DeleteBuyerLevelCompletedEventHandler(object sender, DeleteBuyerLevelCompletedEventArgs e);
    /// <summary>
    /// This is the delete completion for buyer levels. As with the others, a handler should check
    /// Error and Cancelled before using Results.
    /// </summary>
    public class DeleteBuyerLevelCompletedEventArgs : BuyerLevelCompletedEventArgs { public DeleteBuyerLevelCompletedEventArgs(object[] r, System.Exception e, bool c, object u) : base(r, e, c, u) { } }
}
