// Stand-in for XPO collections: XPCollection<T> as a session query (criteria, sorting), as an association
// collection of an object (one-to-many or many-to-many, kept in step with the reference end), or as a
// filtered copy of another collection (copied when first read).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using DevExpress.Data.Filtering;
using DevExpress.Xpo.DB;
using DevExpress.Xpo.Metadata;

namespace DevExpress.Xpo
{
    public class SortProperty
    {
        public SortProperty(string propertyName, SortingDirection direction) { PropertyName = propertyName; Direction = direction; }
        public string PropertyName { get; set; }
        public SortingDirection Direction { get; set; }
    }

    public class SortingCollection : List<SortProperty> { }

    public abstract class XPBaseCollection : IEnumerable, IDisposable
    {
        internal abstract IList Items { get; }
        public int Count { get { return Items.Count; } }
        public IEnumerator GetEnumerator() { return Items.GetEnumerator(); }
        internal abstract void AddLoaded(object item);
        internal abstract void RemoveLoaded(object item);
        internal abstract bool IsLoaded { get; }
        public virtual void Dispose() { }
    }

    public class XPCollection<T> : XPBaseCollection, IEnumerable<T>
    {
        readonly XPBaseObject owner;
        readonly XPMemberInfo member;
        readonly XPBaseCollection source;
        List<T> items;

        public XPCollection(Session session) : this(session, (CriteriaOperator)null) { }

        public XPCollection(Session session, CriteriaOperator criteria)
        {
            Session = session;
            Criteria = criteria;
            Sorting = new SortingCollection();
        }

        /// <summary>A copy of the objects of the original collection that fit the filter.</summary>
        public XPCollection(XPBaseCollection originalCollection, CriteriaOperator filter)
        {
            source = originalCollection;
            Criteria = filter;
            Sorting = new SortingCollection();
        }

        internal XPCollection(Session session, XPBaseObject owner, XPMemberInfo member) : this(session, (CriteriaOperator)null)
        {
            this.owner = owner;
            this.member = member;
        }

        public Session Session { get; private set; }
        /// <summary>
        /// Setting a new criteria does not change items already read until Reload is called. XPO
        /// reloads the collection when Criteria is set.
        /// </summary>
        public CriteriaOperator Criteria { get; set; }
        /// <summary>
        /// Sort properties added after the first read do not reorder the loaded items until Reload.
        /// XPO resorts the collection when Sorting changes.
        /// </summary>
        public SortingCollection Sorting { get; private set; }

        internal override bool IsLoaded { get { return items != null; } }

        List<T> List
        {
            get
            {
                if (items == null)
                    items = Load();
                return items;
            }
        }

        internal override IList Items { get { return List; } }

        List<T> Load()
        {
            IEnumerable<object> loaded;
            if (owner != null)
                loaded = Session.LoadAssociation(owner, member);
            else if (source != null)
                loaded = source.Cast<object>().Where(o => CriteriaOperator.Fit(Criteria, o));
            else
                loaded = Session.GetObjects(XPClassInfo.GetClassInfo(typeof(T)), Criteria);
            List<T> result = loaded.Cast<T>().ToList();
            if (Sorting.Count > 0)
                result.Sort(CompareItems);
            return result;
        }

        int CompareItems(T a, T b)
        {
            foreach (SortProperty sort in Sorting)
            {
                object va = CriteriaEvaluator.GetPathValue(a, sort.PropertyName), vb = CriteriaEvaluator.GetPathValue(b, sort.PropertyName);
                int c = va == null ? (vb == null ? 0 : -1) : vb == null ? 1 : (CriteriaEvaluator.Compare(va, vb) ?? 0);
                if (c != 0)
                    return sort.Direction == SortingDirection.Descending ? -c : c;
            }
            return 0;
        }

        public T this[int index] { get { return List[index]; } }

        public new int Count { get { return List.Count; } }

        /// <summary>For an association collection, adding sets the reference end or records the link.</summary>
        public void Add(T item)
        {
            if (List.Contains(item))
                return;
            if (owner != null)
                Session.AddToAssociation(owner, member, (XPBaseObject)(object)item);
            if (!List.Contains(item))
                List.Add(item);
        }

        public void AddRange(IEnumerable<T> newItems)
        {
            foreach (T item in newItems)
                Add(item);
        }

        public bool Remove(T item)
        {
            if (!List.Contains(item))
                return false;
            List.Remove(item);
            if (owner != null)
                Session.RemoveFromAssociation(owner, member, (XPBaseObject)(object)item);
            return true;
        }

        /// <summary>Reads the objects again on next access.</summary>
        public void Reload() { items = null; }

        internal override void AddLoaded(object item)
        {
            if (items != null && !items.Contains((T)item))
                items.Add((T)item);
        }

        internal override void RemoveLoaded(object item)
        {
            if (items != null)
                items.Remove((T)item);
        }

        public new IEnumerator<T> GetEnumerator() { return List.GetEnumerator(); }
    }
}
