// Stand-in for the control-suite types (DevExpress.Data) that the DevExpress.ExpressApp.Win fragment
// names in its interfaces. Declarations only.
using System;

namespace DevExpress.Data {
    public enum SummaryType { }
    public enum ColumnSortOrder { }
}
