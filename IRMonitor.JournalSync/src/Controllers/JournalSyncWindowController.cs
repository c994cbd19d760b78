using DevExpress.ExpressApp;

namespace IRMonitor.JournalSync.Controllers
{
    /// <summary>
    /// Automatická aktualizace dat běží, dokud je otevřené hlavní okno aplikace.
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

        protected override void OnDeactivated()
        {
            WSJournalSynchronizer.Instance.StopAutoSync();
            base.OnDeactivated();
        }
    }
}
