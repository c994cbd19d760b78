using System;

namespace DevExpress.ExpressApp.Win.Core.ModelEditor {
    /// <summary>
    /// Possible properties to be added to a cell displayed in a ModelEditor property editor.
    /// </summary>
    [Flags]
    public enum ModelPropertyEditorCellProperty {
        /// <summary>
        /// The cell value represents a default property value.
        /// </summary>
        Default = 1,
        /// <summary>
        /// The cell value represents the translated node value (LocalizationModel).
        /// </summary>
        Localization = 2,
        /// <summary>
        /// The cell value is a calculated property value (ModelValueCalculator).
        /// </summary>
        CalculateProperty = 4,
        /// <summary>
        /// Displays an asterisk in the cell image to indicate whether the value is required.
        /// </summary>
        Required = 8,
        /// <summary>
        /// The cell value is a property value that exists on a higher model level.
        /// </summary>
        RefProperty = 16,
        /// <summary>
        /// The cell value has been changed.
        /// </summary>
        ModifiedProperty = 32,
        /// <summary>
        /// The cell is read-only.
        /// </summary>
        ReadOnly = 64
    }
}
