/*
 * Adds a per-class default for showing the find panel in list views.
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
    public interface IModelClassShowFindPanel {
        /// <summary>
        /// IModelListViewShowFindPanel.ShowFindPanel names this property in its
        /// ModelValueCalculator, so a list view takes its value from here until the list view sets
        /// its own.
        /// </summary>
        [DevExpressExpressAppWinLocalizedDescription("IModelClassShowFindPanelDefaultListViewShowFindPanel")]
        [Category(AttributeCategoryNameProvider.Behavior)]
        bool DefaultListViewShowFindPanel { get; set; }
    }
}
