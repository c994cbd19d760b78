using DevExpress.Xpo;
using System.ComponentModel;
using DevExpress.Persistent.BaseImpl;

namespace IRMonitor.JournalSync.BusinessObjects
{
    /// <summary>
    /// Záznam o probíhající aktualizaci dat; po pádu aplikace zůstane a start aplikace ho smaže.
    /// </summary>
    [Browsable(false)]
    [DeferredDeletion(false)]
    public class JournalSyncModuleActivity : BaseObject
    {
        public JournalSyncModuleActivity(Session session)
            : base(session)
        {
        }
    }
}
