using DevExpress.ExpressApp;

namespace IRMonitor.JournalSync.Controllers
{
    /// <summary>
    /// S hlavním oknem aplikace spustí automatickou aktualizaci dat.
    /// </summary>
    public class JournalSyncWindowController : WindowController
    {
        public JournalSyncWindowController()
        {
            TargetWindowType = WindowType.Main;
        }

        protected override void OnActivated()
        {
            base.OnActivated();
            WSJournalSynchronizer.Instance.StartAutoSync();
        }
    }
}
