// Stand-in for XPO's Session: what the UI host asks of a session (the XAF object space's change tracking).
using System;
using System.Collections.Generic;
using System.Linq;

namespace DevExpress.Xpo
{
    public partial class Session
    {
        /// <summary>A property of an object of this session changed, or the object was saved.</summary>
        internal event Action<XPBaseObject> ObjectModified;

        void OnObjectModified(XPBaseObject obj)
        {
            Action<XPBaseObject> handler = ObjectModified;
            if (handler != null)
                handler(obj);
        }

        /// <summary>New, changed or deleted objects or link changes wait to be written.</summary>
        internal bool HasChanges
        {
            get { return newObjects.Count > 0 || changed.Count > 0 || deleted.Count > 0 || linkChanges.Count > 0; }
        }

        internal List<XPBaseObject> GetModifiedObjects()
        {
            return newObjects.Concat(changed).Concat(deleted).ToList();
        }
    }
}
