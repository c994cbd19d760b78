/*
 * Modal dialog given an item count and a default-language value; ShowDialogAgain reports whether
 * it should be shown again.
 */
using System.Windows.Forms;

namespace DevExpress.ExpressApp.Win.Core.ModelEditor {
    public interface IReplaceQuestion : IShowDialog {
        bool ShowDialogAgain { get; }
        void SetValues(int itemsCount, string defaultLanguageValue);
    }
}
