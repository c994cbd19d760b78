// Stand-in for the control-suite types (Utils, Data, Xtra*) that the 002 fragment
// (DevExpress.ExpressApp.Win) names in its interfaces. Declarations only.
using System;

namespace DevExpress.Utils {
    public class ImageCollection { }
}

namespace DevExpress.Data {
    public enum SummaryType { }
    public enum ColumnSortOrder { }
}

namespace DevExpress.XtraEditors.Repository {
    public class RepositoryItem { }
}

namespace DevExpress.XtraGrid.Views.Grid {
    public class PopupMenuShowingEventArgs : EventArgs { }
}

namespace DevExpress.XtraVerticalGrid.Events {
    public delegate void CustomPropertyDescriptorsEventHandler(object sender, EventArgs e);
    public delegate void FocusedRowChangedEventHandler(object sender, EventArgs e);
}

namespace DevExpress.XtraBars {
    public class BarManager { }
    public class BarLinksHolder { }
    public enum BarDockStyle { Top }
}

namespace DevExpress.XtraBars.Docking {
    public class DockManager { }
    public enum DockingStyle { Left }
    public enum DockVisibility { Visible }
}

namespace DevExpress.XtraBars.Ribbon {
    public enum RibbonControlStyle { Office2010 }
}

namespace DevExpress.XtraLayout {
    public enum TextAlignModeItem { UseParentOptions }
    public enum TextAlignModeGroup { UseParentOptions }
    public enum SizeConstraintsType { Default }
}

namespace DevExpress.XtraTabbedMdi {
    public class XtraTabbedMdiManager { }
}
