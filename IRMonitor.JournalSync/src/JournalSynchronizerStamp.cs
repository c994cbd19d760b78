/*
 * Persistent XPO record holding a DateTime Stamp and a TableName of up to 255 characters; both
 * setters go through SetPropertyValue, so XPO registers the change and marks the object modified.
 */
using System;
using DevExpress.Xpo;
using DevExpress.Persistent.BaseImpl;

namespace IRMonitor.JournalSync
{
    public class JournalSynchronizerStamp : BaseObject
    {
        public JournalSynchronizerStamp(Session session)
            : base(session)
        {
        }

        DateTime stamp;
        public DateTime Stamp
        {
            get
            {
                return stamp;
            }
            set
            {
                SetPropertyValue("Stamp", ref stamp, value);
            }
        }

        string tableName;
        [Size(255)]
        public string TableName
        {
            get
            {
                return tableName;
            }
            set
            {
                SetPropertyValue<string>("TableName", ref tableName, value);
            }
        }
    }
}
