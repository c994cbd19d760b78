// Stand-in for the XPO persistent object base classes (XPBaseObject, XPCustomObject): property change
// tracking through SetPropertyValue, a value bag for GetPropertyValue/SetPropertyValue(name, value), the
// association collections, and the save/delete hooks that the Session calls.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using DevExpress.Xpo.Metadata;

namespace DevExpress.Xpo
{
    public abstract class XPBaseObject : INotifyPropertyChanged
    {
        readonly Session session;
        readonly Dictionary<string, object> values = new Dictionary<string, object>();
        readonly Dictionary<string, XPBaseCollection> collections = new Dictionary<string, XPBaseCollection>();
        internal bool isDeleted;

        protected XPBaseObject() : this(null) { }

        /// <summary>A new object is registered in the session and gets AfterConstruction; a loaded one does not.</summary>
        protected XPBaseObject(Session session)
        {
            this.session = session ?? XpoDefault.Session;
            if (!this.session.IsObjectsLoading)
            {
                this.session.RegisterNewObject(this);
                AfterConstruction();
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public Session Session { get { return session; } }
        public XPClassInfo ClassInfo { get { return XPClassInfo.GetClassInfo(GetType()); } }
        public bool IsLoading { get { return session.IsObjectsLoading; } }
        public bool IsDeleted { get { return isDeleted; } }

        public virtual void AfterConstruction() { }
        protected virtual void OnSaving() { }
        protected virtual void OnSaved() { }
        protected virtual void OnDeleting() { }
        protected virtual void OnDeleted() { }

        internal void RaiseSaving() { OnSaving(); }
        internal void RaiseSaved() { OnSaved(); }
        internal void RaiseDeleting() { OnDeleting(); }
        internal void RaiseDeleted() { OnDeleted(); }

        public void Save() { session.Save(this); }
        public void Delete() { session.Delete(this); }

        protected virtual void OnChanged(string propertyName, object oldValue, object newValue)
        {
            if (!IsLoading)
            {
                session.MarkModified(this);
                XPMemberInfo member = ClassInfo.FindMember(propertyName);
                if (member != null && member.IsReference && member.IsAssociation)
                    session.AssociationReferenceChanged(this, member, oldValue as XPBaseObject, newValue as XPBaseObject);
            }
            var handler = PropertyChanged;
            if (handler != null)
                handler(this, new PropertyChangedEventArgs(propertyName));
        }

        protected bool SetPropertyValue<T>(string propertyName, ref T propertyValueHolder, T newValue)
        {
            if (EqualityComparer<T>.Default.Equals(propertyValueHolder, newValue))
                return false;
            T oldValue = propertyValueHolder;
            propertyValueHolder = newValue;
            OnChanged(propertyName, oldValue, newValue);
            return true;
        }

        /// <summary>Stores the value in the object's own value bag (properties without a field).</summary>
        protected bool SetPropertyValue(string propertyName, object newValue)
        {
            object oldValue = GetPropertyValue(propertyName);
            if (Equals(oldValue, newValue))
                return false;
            values[propertyName] = newValue;
            OnChanged(propertyName, oldValue, newValue);
            return true;
        }

        protected object GetPropertyValue(string propertyName)
        {
            object value;
            return values.TryGetValue(propertyName, out value) ? value : null;
        }

        protected T GetPropertyValue<T>(string propertyName)
        {
            object value = GetPropertyValue(propertyName);
            return value == null ? default(T) : (T)value;
        }

        /// <summary>
        /// Here this reads the value bag like any other property. XPO instead loads a delayed
        /// member's value from the database only when it is first read.
        /// </summary>
        protected T GetDelayedPropertyValue<T>(string propertyName) { return GetPropertyValue<T>(DelayedMember(propertyName)); }

        protected bool SetDelayedPropertyValue<T>(string propertyName, T newValue) { return SetPropertyValue(DelayedMember(propertyName), newValue); }

        /// <summary>As in XPO, the delayed accessors fail for a member that is not declared [Delayed].</summary>
        string DelayedMember(string propertyName)
        {
            System.Reflection.PropertyInfo property = GetType().GetProperty(propertyName);
            if (property == null || !property.IsDefined(typeof(DelayedAttribute), true))
                throw new InvalidOperationException("'" + GetType().Name + "." + propertyName + "' is not a delayed member.");
            return propertyName;
        }

        /// <summary>The association collection of the property; created once per object.</summary>
        protected XPCollection<T> GetCollection<T>(string propertyName)
        {
            XPBaseCollection collection;
            if (!collections.TryGetValue(propertyName, out collection))
            {
                collection = new XPCollection<T>(session, this, ClassInfo.GetMember(propertyName));
                collections[propertyName] = collection;
            }
            return (XPCollection<T>)collection;
        }

        internal XPBaseCollection FindCollection(string propertyName)
        {
            XPBaseCollection collection;
            return collections.TryGetValue(propertyName, out collection) ? collection : null;
        }
    }

    /// <summary>
    /// Here this adds nothing to XPBaseObject. In XPO, XPCustomObject also brings deferred deletion
    /// and optimistic locking.
    /// </summary>
    public abstract class XPCustomObject : XPBaseObject
    {
        protected XPCustomObject() { }
        protected XPCustomObject(Session session) : base(session) { }
    }
}
