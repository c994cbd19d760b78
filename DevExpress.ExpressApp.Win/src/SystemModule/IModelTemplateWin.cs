/*
 * Per-template WinForms layout state: navigation panel width, dock side and visibility, plus child
 * nodes for bars, form states and nav bar customization.
 */
using System.ComponentModel;
using DevExpress.ExpressApp.Model;
using DevExpress.XtraBars.Docking;

namespace DevExpress.ExpressApp.Win.SystemModule {
    public interface IModelTemplateWin : IModelNode {
        /// <summary>
        /// Defaults are width 0, docked Left and Visible.
        /// </summary>
        [DefaultValue(0)]
        int NavigationWidth { get; set; }
        [DefaultValue(DockingStyle.Left)]
        DockingStyle NavigationDock { get; set; }
        [DefaultValue(DockVisibility.Visible)]
        DockVisibility NavigationVisibility { get; set; }
        IModelTemplateXtraBarsCustomizations XtraBarsCustomizations { get; }
        IModelTemplateFormStates FormStates { get; }
        IModelTemplateNavBarCustomization NavBarCustomization { get; }
    }
}
