/*
 * Adds a per-list-view switch for showing the find panel.
 */
using System.ComponentModel;
using DevExpress.ExpressApp.Core;
using DevExpress.ExpressApp.DC;
using DevExpress.ExpressApp.Editors;
using DevExpress.ExpressApp.Model;
using DevExpress.ExpressApp.Model.Core;
using DevExpress.ExpressApp.Model.DomainLogics;
using DevExpress.Persistent.Base;

namespace DevExpress.ExpressApp.Win.SystemModule {
    public interface IModelListViewShowFindPanel {
        /// <summary>
        /// Until the list view sets its own value, ModelValueCalculator reads it from
        /// ModelClass.DefaultListViewShowFindPanel. Changing the class default therefore changes
        /// each list view that has not overridden it.
        /// </summary>
        [DevExpressExpressAppWinLocalizedDescription("IModelListViewShowFindPanelShowFindPanel")]
        [Category(AttributeCategoryNameProvider.Behavior)]
        [ModelValueCalculator("ModelClass", "DefaultListViewShowFindPanel")]
        bool ShowFindPanel { get; set; }
    }
}
