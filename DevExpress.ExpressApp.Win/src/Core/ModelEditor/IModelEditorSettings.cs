/*
 * Lets a model editor host save its editor settings through one parameterless call.
 */
namespace DevExpress.ExpressApp.Win.Core.ModelEditor {
    public interface IModelEditorSettings {
        void ModelEditorSaveSettings();
    }
}
