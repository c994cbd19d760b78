// Stand-in for the DevExpress controls: namespaces that the program's files import without using a member of
// them (DevExpress.Utils.Menu, DevExpress.Utils.Serializing(.Helpers), DevExpress.XtraEditors.Popup,
// DevExpress.XtraTreeList(.Nodes)) need a type each to exist; the vertical grid's two event delegates are named
// by an interface of the ExpressApp.Win fragment.
using System;

namespace DevExpress.Utils.Menu
{
    internal static class NamespaceMarker
    {
    }
}

namespace DevExpress.Utils.Serializing.Helpers
{
    internal static class NamespaceMarker
    {
    }
}

namespace DevExpress.XtraEditors.Popup
{
    internal static class NamespaceMarker
    {
    }
}

namespace DevExpress.XtraTreeList.Nodes
{
    internal static class NamespaceMarker
    {
    }
}

namespace DevExpress.XtraVerticalGrid.Events
{
    public delegate void CustomPropertyDescriptorsEventHandler(object sender, EventArgs e);

    public delegate void FocusedRowChangedEventHandler(object sender, EventArgs e);
}
