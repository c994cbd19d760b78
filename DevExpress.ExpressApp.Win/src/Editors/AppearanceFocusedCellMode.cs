/*
 * Selects how a focused cell's appearance is applied: Smart, Enabled or Disabled.
 */
namespace DevExpress.ExpressApp.Win.Editors
{
    public enum AppearanceFocusedCellMode
    {
        Smart,
        Enabled,
        Disabled
    }
}
