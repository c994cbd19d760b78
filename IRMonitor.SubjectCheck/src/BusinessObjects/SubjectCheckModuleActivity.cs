using DevExpress.Xpo;
using System.ComponentModel;
using DevExpress.Persistent.BaseImpl;

namespace IRMonitor.SubjectCheck.BusinessObjects
{
    /// <summary>
    /// Záznam o probíhající kontrole subjektů; po pádu aplikace zůstane a start aplikace ho smaže.
    /// </summary>
    [Browsable(false)]
    [DeferredDeletion(false)]
    public class SubjectCheckModuleActivity : BaseObject
    {
        public SubjectCheckModuleActivity(Session session)
            : base(session)
        {
        }
    }
}
