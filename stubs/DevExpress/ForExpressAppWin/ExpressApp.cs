// Stand-in for XAF types outside the Win assembly that the DevExpress.ExpressApp.Win fragment
// names: attributes, error messages, localization data, the version suffix. Declarations only.
using System;

namespace DevExpress {
    public static class AssemblyInfo {
        public const string VersionSuffix = ".v11.2";
    }
}

namespace DevExpress.ExpressApp {
    public class ErrorMessages { }
}

namespace DevExpress.ExpressApp.Localization {
    public class LocalizationDocumentData { }
}

namespace DevExpress.ExpressApp.Editors {
    [AttributeUsage(AttributeTargets.Property)]
    public class CriteriaOptionsAttribute : Attribute {
        public CriteriaOptionsAttribute(string objectTypeMemberName) { }
    }
}

namespace DevExpress.Persistent.Base {
    [AttributeUsage(AttributeTargets.Property)]
    public class DataSourcePropertyAttribute : Attribute {
        public DataSourcePropertyAttribute(string dataSourceProperty) { }
    }
}
