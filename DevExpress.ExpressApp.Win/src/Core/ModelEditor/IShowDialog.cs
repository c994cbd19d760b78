/*
 * Common base of the model editor's modal question dialogs, returning a WinForms DialogResult.
 */
using System.Windows.Forms;

namespace DevExpress.ExpressApp.Win.Core.ModelEditor {
    public interface IShowDialog {
        DialogResult ShowDialog();
    }
}
