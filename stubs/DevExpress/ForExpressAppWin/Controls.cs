// Stand-in for the control-suite types (Utils, Data, Xtra*) that the 002 fragment
// (DevExpress.ExpressApp.Win) names in its interfaces. Declarations only.
using System;

namespace DevExpress.Data {
    public enum SummaryType { }
    public enum ColumnSortOrder { }
}
