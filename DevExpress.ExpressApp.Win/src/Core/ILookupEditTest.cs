/*
 * Exposes a lookup editor's popup data source, display member, popup state, popup form and
 * per-object display text for inspection.
 */
using System.Collections;

namespace DevExpress.ExpressApp.Win.Core {
    public interface ILookupEditTest {
        IList PopupFormDataSource { get; }
        string DisplayMember { get; }
        bool CanShowPopup { get; }
        ILookupEditPopupForm PopupForm { get; }
        string GetDisplayText(object obj);
    }
}
