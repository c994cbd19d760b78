/*
 * Supplies the caption of the focused element, typed as Object rather than string.
 */
using System;

namespace DevExpress.ExpressApp.Win.Editors {
    public interface IFocusedElementCaptionProvider {
        Object FocusedElementCaption { get;}
    }
}
