/*
 * Whether a version compatibility mismatch is ignored or shown as a warning.
 */
namespace DevExpress.ExpressApp.Win.SystemModule
{
    public enum VersionsCompatibilitySeverity
    {
        None,
        ShowWarning
    }
}
