// Stand-in for the DevExpress controls (DevExpress.XtraBars.Docking and DevExpress.XtraTabbedMdi): the program
// only names these types, so they hold nothing.
using System.ComponentModel;

namespace DevExpress.XtraBars.Docking
{
    public enum DockingStyle { Float, Top, Bottom, Left, Right, Fill }

    public enum DockVisibility { Visible, Hidden, AutoHide }

    public class DockManager : Component
    {
    }
}

namespace DevExpress.XtraTabbedMdi
{
    public class XtraTabbedMdiManager : Component
    {
    }
}
