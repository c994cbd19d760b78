/*
 * Keyboard shortcut strings for filtering, sorting and grouping a list view and for moving back
 * and forward through it.
 */
using System.ComponentModel;
using DevExpress.ExpressApp.Core;
using DevExpress.ExpressApp.DC;
using DevExpress.ExpressApp.Model;
using DevExpress.ExpressApp.Model.Core;
using DevExpress.ExpressApp.Model.DomainLogics;
using DevExpress.Persistent.Base;

namespace DevExpress.ExpressApp.Win.SystemModule {
    public interface IModelListViewShortcuts {
        [DevExpressExpressAppWinLocalizedDescription("IModelListViewShortcutsFilterShortcut")]
        [DefaultValue("Control+Alt+F")]
        string FilterShortcut { get; set; }
        [DefaultValue("Control+Alt+I")]
        [DevExpressExpressAppWinLocalizedDescription("IModelListViewShortcutsSortShortcut")]
        string SortShortcut { get; set; }
        [DefaultValue("Control+Alt+T")]
        [DevExpressExpressAppWinLocalizedDescription("IModelListViewShortcutsGroupShortcut")]
        string GroupShortcut { get; set; }
        /// <summary>
        /// The navigation shortcuts use arrow keys, Left for back and Right for forward, instead of
        /// the letter keys used above.
        /// </summary>
        [DefaultValue("Control+Alt+Left")]
        [DevExpressExpressAppWinLocalizedDescription("IModelListViewShortcutsNavigateBackShortcut")]
        string NavigateBackShortcut { get; set; }
        [DefaultValue("Control+Alt+Right")]
        [DevExpressExpressAppWinLocalizedDescription("IModelListViewShortcutsNavigateForwardShortcut")]
        string NavigateForwardShortcut { get; set; }
    }
}
