/*
 * Modal options dialog that exposes a source language code as a read-only string.
 */
namespace DevExpress.ExpressApp.Win.Core.ModelEditor {
    public interface ITranslationOptions : IShowDialog {
        string SourceLanguageCode { get;}
    }
}
