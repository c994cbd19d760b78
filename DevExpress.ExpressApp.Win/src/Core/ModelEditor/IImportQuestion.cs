/*
 * Dialog that takes a default-language value and a translated value through SetValues and is shown
 * modally.
 */
using System.Windows.Forms;

namespace DevExpress.ExpressApp.Win.Core.ModelEditor {
    public interface IImportQuestion : IShowDialog {
        void SetValues(string defaultLanguageValue, string translatedValue);
    }
}
