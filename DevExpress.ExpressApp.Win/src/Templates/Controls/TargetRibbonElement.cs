/*
 * Selects whether an item targets a ribbon page or a ribbon page group.
 */
namespace DevExpress.ExpressApp.Win.Templates.Controls {
    public enum TargetRibbonElement {
        Page,
        PageGroup
    }
}
