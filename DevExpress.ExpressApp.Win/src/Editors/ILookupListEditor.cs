/*
 * Lookup list editor that signals when customization begins and ends, and toggles single-click
 * selection and mouse tracking.
 */
using System;

namespace DevExpress.ExpressApp.Win.Editors {
    public interface ILookupListEditor {
        event EventHandler BeginCustomization;
        event EventHandler EndCustomization;
        Boolean ProcessSelectedItemBySingleClick { get; set; }
        bool TrackMousePosition { get; set; }
    }
}
