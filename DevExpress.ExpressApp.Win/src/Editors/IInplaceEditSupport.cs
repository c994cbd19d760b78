/*
 * Implemented by editors that can produce a RepositoryItem for in-place editing in container
 * controls.
 */
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.ExpressApp.Win.Editors {
    public interface IInplaceEditSupport {
        RepositoryItem CreateRepositoryItem();
    }
}
