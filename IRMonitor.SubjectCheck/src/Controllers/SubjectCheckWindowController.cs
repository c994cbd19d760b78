/*
 * Ties automatic subject checking to the main window: activation starts the shared SubjectChecker
 * timer, and deactivation stops it.
 */
using DevExpress.ExpressApp;

namespace IRMonitor.SubjectCheck.Controllers
{
    /// <summary>
    /// S hlavním oknem aplikace spustí automatickou kontrolu subjektů.
    /// </summary>
    public class SubjectCheckWindowController : WindowController
    {
        public SubjectCheckWindowController()
        {
            // Limits the controller to the main window, so other windows never start or stop the
            // timer.
            TargetWindowType = WindowType.Main;
        }

        protected override void OnActivated()
        {
            base.OnActivated();
            SubjectChecker.Instance.StartAutomaticCheck();
        }

        protected override void OnDeactivated()
        {
            SubjectChecker.Instance.StopAutomaticCheck();
            base.OnDeactivated();
        }
    }
}
