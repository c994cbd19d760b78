/*
 * Actions a model property editor can run: reset a property, or navigate to a node or a calculated
 * property.
 */
namespace DevExpress.ExpressApp.Win.Core.ModelEditor {
    public enum ModelPropertyEditorAction {
        ResetProperty,
        NavigateToNode,
        NavigateToCalculatedProperty
    }
}
