/*
 * Exposes the DockManager that owns an implementer's dock panels.
 */
using DevExpress.XtraBars.Docking;

namespace DevExpress.ExpressApp.Win.SystemModule {
    public interface IDockManagerHolder {
        DockManager DockManager { get; }
    }
}
