// Stand-in: namespaces that the DevExpress.ExpressApp.Win fragment only imports with `using`.
// A namespace exists for the compiler only when it holds a type, so each gets one empty internal
// class. Drop a placeholder once the stand-in declares a real type in that namespace.
namespace DevExpress.ExpressApp.Controllers { internal class ForExpressAppWinNamespace { } }
namespace DevExpress.ExpressApp.Core { internal class ForExpressAppWinNamespace { } }
namespace DevExpress.ExpressApp.Model.Core { internal class ForExpressAppWinNamespace { } }
namespace DevExpress.ExpressApp.Model.DomainLogics { internal class ForExpressAppWinNamespace { } }
