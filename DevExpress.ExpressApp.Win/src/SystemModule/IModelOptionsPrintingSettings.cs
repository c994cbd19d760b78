/*
 * Adds a PrintingSettings child node; PrintingSettingsVisibilityCalculator decides whether it
 * shows in the model editor.
 */
using DevExpress.ExpressApp.Editors;
using DevExpress.ExpressApp.Model;

namespace DevExpress.ExpressApp.Win.SystemModule {
    public interface IModelOptionsPrintingSettings : IModelNode {
        [ModelBrowsable(typeof(PrintingSettingsVisibilityCalculator))]
        IModelPrintingSettings PrintingSettings { get; }
    }
}
