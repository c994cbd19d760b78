// Stand-in for the XAF object space: IObjectSpace and ObjectSpace over one XPO UnitOfWork.
using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.Data.Filtering;
using DevExpress.Xpo;

namespace DevExpress.ExpressApp
{
    public partial interface IObjectSpace : IDisposable
    {
        T CreateObject<T>();
        IList<T> GetObjects<T>();
        IList<T> GetObjects<T>(CriteriaOperator criteria);
        T GetObjectByKey<T>(object key);
        T FindObject<T>(CriteriaOperator criteria);
        T FindObject<T>(CriteriaOperator criteria, bool inTransaction);
        void CommitChanges();
    }

    public partial class ObjectSpace : IObjectSpace
    {
        public ObjectSpace(UnitOfWork session)
        {
            Session = session;
            AttachSession();
        }

        public UnitOfWork Session { get; private set; }

        public virtual T CreateObject<T>()
        {
            return (T)Activator.CreateInstance(typeof(T), Session);
        }

        public virtual IList<T> GetObjects<T>()
        {
            return GetObjects<T>(null);
        }

        public virtual IList<T> GetObjects<T>(CriteriaOperator criteria)
        {
            return new XPCollection<T>(Session, criteria).ToList();
        }

        public virtual T GetObjectByKey<T>(object key)
        {
            return Session.GetObjectByKey<T>(key);
        }

        public virtual T FindObject<T>(CriteriaOperator criteria)
        {
            return FindObject<T>(criteria, false);
        }

        /// <summary>As in XAF, the objects created in this object space and not yet saved are found only in transaction.</summary>
        public virtual T FindObject<T>(CriteriaOperator criteria, bool inTransaction)
        {
            return GetObjects<T>(criteria).FirstOrDefault(o => inTransaction || !Session.IsNewObject(o));
        }

        /// <summary>
        /// Only commits the unit of work and then raises Committed. XAF's object space raises
        /// Committing first, and its validation checks the Save rules there, so here nothing
        /// validates unless the caller does it first.
        /// </summary>
        public virtual void CommitChanges()
        {
            Session.CommitChanges();
            OnCommitted();
        }

        public virtual void Dispose()
        {
            Session.Dispose();
        }
    }
}
