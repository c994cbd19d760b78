/*
 * Persists one last-synchronization timestamp as an XPO business object. It is marked
 * non-browsable, and deferred deletion is off, so deleting removes the row instead of marking it.
 */
using System;
using DevExpress.Xpo;
using System.ComponentModel;
using DevExpress.Persistent.BaseImpl;

namespace IRMonitor.JournalSync.BusinessObjects
{
    [Browsable(false)]
    [DeferredDeletion(false)]
    public class JournalSyncModuleHistory : BaseObject
    {
        public JournalSyncModuleHistory(Session session)
            : base(session)
        {
        }

        DateTime datumPosledniSynchronizace;

        public DateTime DatumPosledniSynchronizace
        {
            get { return datumPosledniSynchronizace; }
            // SetPropertyValue stores the value and raises change notification so XPO saves it.
            set { SetPropertyValue("DatumPosledniSynchronizace", ref datumPosledniSynchronizace, value); }
        }
    }
}
