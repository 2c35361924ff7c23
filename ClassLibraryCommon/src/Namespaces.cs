// 这些子命名空间只在 using 中出现，没有类型。
namespace ClassLibraryCommon.Db { }
namespace ClassLibraryCommon.Log { }
namespace ClassLibraryCommon.File { }
namespace ClassLibraryCommon.Common { }
namespace ClassLibraryCommon.ReconciliationAS { }
namespace ClassLibraryCommon.DBHelper { }
namespace ClassLibraryCommon.CheckState { }
