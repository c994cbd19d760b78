/*
 * Extends the application model with a node that holds the model editor's settings.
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
    public interface IModelApplicationModelEditor {
        /// <summary>
        /// Browsable(false) keeps this node out of the property grid, and the get-only property
        /// means it is read but never replaced.
        /// </summary>
        [Browsable(false)]
        IModelModelEditorSettings ModelEditorSettings { get; }
    }
}
