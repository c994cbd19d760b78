// Stand-in: namespaces that the program only imports (a using with no type from it). Each needs one type to
// exist; these internal markers are that type. Remove a marker once the namespace holds a real type.
namespace DevExpress.Xpo.Metadata.Helpers { internal static class XpoMetadataHelpersNamespace { } }
namespace DevExpress.Xpo.Helpers { internal static class XpoHelpersNamespace { } }
namespace DevExpress.Xpo.DB.Helpers { internal static class XpoDBHelpersNamespace { } }
namespace DevExpress.ExpressApp.DC.Xpo { internal static class DCXpoNamespace { } }
namespace DevExpress.Utils { internal static class UtilsNamespace { } }
namespace DevExpress.Data.Filtering.Exceptions { internal static class FilteringExceptionsNamespace { } }
namespace DevExpress.Data.Helpers { internal static class DataHelpersNamespace { } }
namespace DevExpress.ExpressApp.Filtering { internal static class ExpressAppFilteringNamespace { } }
namespace DevExpress.ExpressApp.Security.Strategy { internal static class SecurityStrategyNamespace { } }
namespace DevExpress.Persistent.Base.General { internal static class PersistentBaseGeneralNamespace { } }
namespace DevExpress.ExpressApp.Xpo { internal static class ExpressAppXpoNamespace { } }
namespace DevExpress.Xpo.DB.Exceptions { internal static class XpoDBExceptionsNamespace { } }
namespace DevExpress.ExpressApp.Utils.Localization { internal static class UtilsLocalizationNamespace { } }
namespace DevExpress.ExpressApp.Win.Reports { internal static class WinReportsNamespace { } }
namespace DevExpress.ExpressApp.Security.Authentication { internal static class SecurityAuthenticationNamespace { } }
namespace DevExpress.Data.Filtering.Helpers { internal static class FilteringHelpersNamespace { } }
