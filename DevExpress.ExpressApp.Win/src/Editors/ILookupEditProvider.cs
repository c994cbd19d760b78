/*
 * Raises events when a lookup edit control is created and when it is hidden, passing
 * LookupEditProviderEventArgs.
 */
using System;
using DevExpress.XtraEditors;
namespace DevExpress.ExpressApp.Win.Editors {
    public interface ILookupEditProvider {
        event EventHandler<LookupEditProviderEventArgs> ControlCreated;
        event EventHandler<LookupEditProviderEventArgs> HideControl;
    }
}
