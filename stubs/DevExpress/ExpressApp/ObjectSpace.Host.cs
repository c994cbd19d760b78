// Stand-in for the XAF object space: what the UI host asks of it. Non-generic queries, the state of the
// changes (Modified, new and deleted objects), change and commit notifications, Refresh and Rollback (both
// start over with a fresh unit of work, dropping unsaved changes; views then read their objects again).
using System;
using System.Collections;
using System.Linq;
using DevExpress.Data.Filtering;
using DevExpress.Xpo;
using DevExpress.Xpo.Metadata;

namespace DevExpress.ExpressApp
{
    public class ObjectChangedEventArgs : EventArgs
    {
        public ObjectChangedEventArgs(object obj) { Object = obj; }
        public object Object { get; private set; }
    }

    public partial interface IObjectSpace
    {
        IList GetObjects(Type type);
        IList GetObjects(Type type, CriteriaOperator criteria);
        object GetObject(object obj);
        object CreateObject(Type type);
        void Delete(object obj);
        void Refresh();
        void Rollback();
        bool IsModified { get; }
        bool IsNewObject(object obj);
        bool IsDeletedObject(object obj);
        IList ModifiedObjects { get; }
        IObjectSpace CreateNestedObjectSpace();
        event EventHandler Committed;
        event EventHandler ModifiedChanged;
        event EventHandler<ObjectChangedEventArgs> ObjectChanged;
        event EventHandler Reloaded;
    }

    public partial class ObjectSpace
    {
        bool wasModified;

        public event EventHandler Committed;
        public event EventHandler ModifiedChanged;
        public event EventHandler<ObjectChangedEventArgs> ObjectChanged;
        public event EventHandler Reloaded;

        void AttachSession()
        {
            Session.ObjectModified += Session_ObjectModified;
        }

        void Session_ObjectModified(XPBaseObject obj)
        {
            if (ObjectChanged != null)
                ObjectChanged(this, new ObjectChangedEventArgs(obj));
            UpdateModified();
        }

        void UpdateModified()
        {
            bool modified = IsModified;
            if (modified == wasModified)
                return;
            wasModified = modified;
            if (ModifiedChanged != null)
                ModifiedChanged(this, EventArgs.Empty);
        }

        void OnCommitted()
        {
            UpdateModified();
            if (Committed != null)
                Committed(this, EventArgs.Empty);
        }

        public bool IsModified { get { return Session.HasChanges; } }
        public IList ModifiedObjects { get { return Session.GetModifiedObjects(); } }
        public bool IsNewObject(object obj) { return Session.IsNewObject(obj); }
        public bool IsDeletedObject(object obj) { return obj is XPBaseObject && ((XPBaseObject)obj).IsDeleted; }

        public IList GetObjects(Type type)
        {
            return GetObjects(type, null);
        }

        public IList GetObjects(Type type, CriteriaOperator criteria)
        {
            return Session.GetObjects(XPClassInfo.GetClassInfo(type), criteria);
        }

        /// <summary>The same object in this object space (found by its key), or the object itself if it is here.</summary>
        public object GetObject(object obj)
        {
            XPBaseObject other = obj as XPBaseObject;
            if (other == null || other.Session == Session)
                return obj;
            return Session.GetObjectByKey(obj.GetType(), other.ClassInfo.GetKey(other));
        }

        public object CreateObject(Type type)
        {
            return Activator.CreateInstance(type, Session);
        }

        public void Delete(object obj)
        {
            Session.Delete(obj);
            UpdateModified();
            if (ObjectChanged != null)
                ObjectChanged(this, new ObjectChangedEventArgs(obj));
        }

        /// <summary>Drops the unsaved changes; the objects are read again from the database.</summary>
        public void Refresh()
        {
            Session.ObjectModified -= Session_ObjectModified;
            Session = new UnitOfWork(Session.DataLayer);
            AttachSession();
            UpdateModified();
            if (Reloaded != null)
                Reloaded(this, EventArgs.Empty);
        }

        public void Rollback() { Refresh(); }

        /// <summary>An object space of its own unit of work over the same database.</summary>
        public IObjectSpace CreateNestedObjectSpace()
        {
            return new ObjectSpace(new UnitOfWork(Session.DataLayer));
        }
    }
}
