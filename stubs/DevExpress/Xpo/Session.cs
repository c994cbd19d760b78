// Stand-in for XPO's Session, UnitOfWork and NestedUnitOfWork over the SQLite data layer. A session keeps
// one instance per stored row (identity map), the new, changed and deleted objects and the many-to-many link
// changes. A Session writes on Save/Delete; a UnitOfWork writes everything at CommitChanges, in one
// transaction (or in the session's explicit transaction). Queries read the table and evaluate the criteria in memory, together with the unsaved objects.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using DevExpress.Data.Filtering;
using DevExpress.Xpo.DB;
using DevExpress.Xpo.Metadata;

namespace DevExpress.Xpo
{
    public partial class Session : IDisposable
    {
        class RefComparer : IEqualityComparer<XPBaseObject>
        {
            public bool Equals(XPBaseObject x, XPBaseObject y) { return ReferenceEquals(x, y); }
            public int GetHashCode(XPBaseObject o) { return RuntimeHelpers.GetHashCode(o); }
        }

        class LinkChange
        {
            public XPMemberInfo Member;
            public XPBaseObject Owner, Other;
            public bool Added;
        }

        static readonly RefComparer refComparer = new RefComparer();
        /// <summary>
        /// The maps hold strong references, so loaded objects stay alive for the session's
        /// lifetime, whereas XPO's default identity map keeps them weakly.
        /// </summary>
        readonly Dictionary<Type, Dictionary<object, XPBaseObject>> identityMap = new Dictionary<Type, Dictionary<object, XPBaseObject>>();
        readonly List<XPBaseObject> newObjects = new List<XPBaseObject>();
        readonly HashSet<XPBaseObject> newSet = new HashSet<XPBaseObject>(refComparer);
        readonly HashSet<XPBaseObject> changed = new HashSet<XPBaseObject>(refComparer);
        readonly List<XPBaseObject> deleted = new List<XPBaseObject>();
        readonly List<LinkChange> linkChanges = new List<LinkChange>();
        int loading;

        public Session() : this(XpoDefault.DataLayer) { }

        public Session(IDataLayer dataLayer)
        {
            DataLayer = dataLayer;
        }

        public IDataLayer DataLayer { get; private set; }
        SqliteDataStore Store { get { return DataLayer.DataStore; } }
        public bool IsObjectsLoading { get { return loading > 0; } }
        protected virtual bool WritesImmediately { get { return true; } }

        internal void RegisterNewObject(XPBaseObject obj)
        {
            newObjects.Add(obj);
            newSet.Add(obj);
        }

        internal void MarkModified(XPBaseObject obj)
        {
            if (!newSet.Contains(obj))
                changed.Add(obj);
            OnObjectModified(obj);
        }

        public bool IsNewObject(object theObject)
        {
            return theObject is XPBaseObject && newSet.Contains((XPBaseObject)theObject);
        }

        public virtual void Save(object theObject)
        {
            MarkModified((XPBaseObject)theObject);
            if (WritesImmediately)
                FlushChanges();
        }

        /// <summary>Deletes the object with its aggregated parts and detaches it from its associations.</summary>
        public virtual void Delete(object theObject)
        {
            var obj = (XPBaseObject)theObject;
            if (obj == null || obj.isDeleted)
                return;
            obj.RaiseDeleting();
            XPClassInfo ci = obj.ClassInfo;
            foreach (XPMemberInfo m in ci.Members.Where(m => m.IsAggregated))
            {
                object value = m.GetValue(obj);
                if (m.IsCollection)
                    foreach (object child in ((IEnumerable)value).Cast<object>().ToList())
                        Delete(child);
                else if (value is XPBaseObject)
                    Delete(value);
            }
            obj.isDeleted = true;
            foreach (XPMemberInfo m in ci.Members.Where(m => m.IsAssociation && m.AssociationPartner != null))
            {
                if (m.IsReference)
                {
                    var owner = m.GetValue(obj) as XPBaseObject;
                    if (owner == null) continue;
                    m.SetValue(obj, null);
                    XPBaseCollection collection = m.AssociationPartner.IsCollection ? owner.FindCollection(m.AssociationPartner.Name) : null;
                    if (collection != null)
                        collection.RemoveLoaded(obj);
                }
                else if (m.IsCollection && !m.IsAggregated)
                {
                    foreach (XPBaseObject other in ((IEnumerable)m.GetValue(obj)).Cast<XPBaseObject>().ToList())
                        RemoveFromAssociation(obj, m, other);
                }
            }
            if (newSet.Remove(obj))
                newObjects.Remove(obj);
            else
                deleted.Add(obj);
            changed.Remove(obj);
            if (WritesImmediately)
                FlushChanges();
            obj.RaiseDeleted();
        }

        #region Reading
        public T FindObject<T>(CriteriaOperator criteria)
        {
            return (T)FindObject(typeof(T), criteria);
        }

        public object FindObject(Type classType, CriteriaOperator criteria)
        {
            return GetObjects(XPClassInfo.GetClassInfo(classType), criteria).FirstOrDefault();
        }

        public T GetObjectByKey<T>(object id)
        {
            return (T)GetObjectByKey(typeof(T), id);
        }

        public object GetObjectByKey(Type classType, object id)
        {
            if (id == null || id is DBNull)
                return null;
            XPClassInfo ci = XPClassInfo.GetClassInfo(classType);
            object key = SqliteDataStore.FromDb(SqliteDataStore.ToDb(id), ci.KeyProperty.MemberType);
            XPBaseObject found = FindInIdentityMap(ci.ClassType, key)
                ?? newObjects.FirstOrDefault(o => classType.IsInstanceOfType(o) && Equals(o.ClassInfo.GetKey(o), key));
            if (found == null && ci.IsPersistent)
                found = Load(ci, " WHERE " + ci.KeyProperty.MappingField + " = @p0", key).FirstOrDefault();
            return found == null || found.isDeleted ? null : found;
        }

        XPBaseObject FindInIdentityMap(Type type, object key)
        {
            Dictionary<object, XPBaseObject> map;
            XPBaseObject obj;
            return identityMap.TryGetValue(type, out map) && map.TryGetValue(key, out obj) ? obj : null;
        }

        /// <summary>The stored objects of the class and the unsaved ones that fit the criteria.</summary>
        internal List<XPBaseObject> GetObjects(XPClassInfo ci, CriteriaOperator criteria)
        {
            var result = ci.IsPersistent ? Load(ci, null) : new List<XPBaseObject>();
            var seen = new HashSet<XPBaseObject>(result, refComparer);
            result.AddRange(newObjects.Where(o => ci.ClassType.IsInstanceOfType(o) && seen.Add(o)));
            return result.Where(o => !o.isDeleted && CriteriaOperator.Fit(criteria, o)).ToList();
        }

        /// <summary>Reads rows into objects; rows already in the session keep their object as it is.</summary>
        List<XPBaseObject> Load(XPClassInfo ci, string where, params object[] args)
        {
            Store.UpdateSchema(ci);
            List<XPMemberInfo> columns = ci.PersistentProperties.ToList();
            int keyIndex = columns.IndexOf(ci.KeyProperty);
            List<object[]> rows = Store.Select("SELECT " + string.Join(", ", columns.Select(c => c.MappingField)) + " FROM " + ci.TableName + where, args);
            var result = new List<XPBaseObject>();
            var fresh = new List<KeyValuePair<XPBaseObject, object[]>>();
            loading++;
            try
            {
                Dictionary<object, XPBaseObject> map;
                if (!identityMap.TryGetValue(ci.ClassType, out map))
                    identityMap[ci.ClassType] = map = new Dictionary<object, XPBaseObject>();
                foreach (object[] row in rows)
                {
                    object key = SqliteDataStore.FromDb(row[keyIndex], ci.KeyProperty.MemberType);
                    XPBaseObject obj;
                    if (!map.TryGetValue(key, out obj))
                    {
                        obj = (XPBaseObject)Activator.CreateInstance(ci.ClassType, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic, null, new object[] { this }, null);
                        map[key] = obj;
                        fresh.Add(new KeyValuePair<XPBaseObject, object[]>(obj, row));
                    }
                    result.Add(obj);
                }
                foreach (var item in fresh)
                    for (int i = 0; i < columns.Count; i++)
                    {
                        XPMemberInfo c = columns[i];
                        object value = c.IsReference
                            ? GetObjectByKey(c.MemberType, item.Value[i] is DBNull ? null : item.Value[i])
                            : SqliteDataStore.FromDb(item.Value[i], c.MemberType);
                        c.SetValue(item.Key, value);
                    }
            }
            finally
            {
                loading--;
            }
            return result;
        }
        #endregion

        #region Associations
        /// <summary>Objects of an association collection: stored ones and unsaved changes of this session.</summary>
        internal IEnumerable<object> LoadAssociation(XPBaseObject owner, XPMemberInfo member)
        {
            XPMemberInfo partner = member.AssociationPartner;
            if (partner == null)
                throw new InvalidOperationException("Asociace " + member.AssociationName + " nemá druhý konec (" + member + ").");
            XPClassInfo otherCi = XPClassInfo.GetClassInfo(member.CollectionElementType);
            bool stored = !IsNewObject(owner) && owner.ClassInfo.IsPersistent;
            if (partner.IsReference)
            {
                var candidates = new List<XPBaseObject>();
                if (stored)
                    candidates.AddRange(Load(otherCi, " WHERE " + partner.MappingField + " = @p0", owner.ClassInfo.GetKey(owner)));
                // Unchanged loaded objects are as stored; only new and changed ones can differ from the rows.
                candidates.AddRange(newObjects.Concat(changed).Where(o => otherCi.ClassType.IsInstanceOfType(o)));
                return candidates.Distinct(refComparer).Where(o => !o.isDeleted && ReferenceEquals(partner.GetValue(o), owner)).ToList();
            }
            var result = new List<XPBaseObject>();
            if (stored)
            {
                Store.UpdateSchema(owner.ClassInfo);
                foreach (object[] row in Store.Select("SELECT " + partner.Name + " FROM " + member.IntermediateTableName + " WHERE " + member.Name + " = @p0", owner.ClassInfo.GetKey(owner)))
                {
                    var other = (XPBaseObject)GetObjectByKey(otherCi.ClassType, row[0] is DBNull ? null : row[0]);
                    if (other != null)
                        result.Add(other);
                }
            }
            foreach (LinkChange c in linkChanges)
            {
                XPBaseObject other = c.Member == member && c.Owner == owner ? c.Other : c.Member == partner && c.Other == owner ? c.Owner : null;
                if (other == null) continue;
                if (c.Added && !result.Contains(other)) result.Add(other);
                if (!c.Added) result.Remove(other);
            }
            return result.Where(o => !o.isDeleted).ToList();
        }

        /// <summary>Keeps the loaded collections of the old and new owner in step with a reference end.</summary>
        internal void AssociationReferenceChanged(XPBaseObject child, XPMemberInfo reference, XPBaseObject oldOwner, XPBaseObject newOwner)
        {
            XPMemberInfo partner = reference.AssociationPartner;
            if (partner == null || !partner.IsCollection)
                return;
            XPBaseCollection collection;
            if (oldOwner != null && (collection = oldOwner.FindCollection(partner.Name)) != null)
                collection.RemoveLoaded(child);
            if (newOwner != null && (collection = newOwner.FindCollection(partner.Name)) != null)
                collection.AddLoaded(child);
        }

        internal void AddToAssociation(XPBaseObject owner, XPMemberInfo member, XPBaseObject item)
        {
            XPMemberInfo partner = member.AssociationPartner;
            if (partner.IsReference)
            {
                partner.SetValue(item, owner);
                MarkModified(item);
                return;
            }
            linkChanges.Add(new LinkChange { Member = member, Owner = owner, Other = item, Added = true });
            XPBaseCollection other = item.FindCollection(partner.Name);
            if (other != null)
                other.AddLoaded(owner);
        }

        internal void RemoveFromAssociation(XPBaseObject owner, XPMemberInfo member, XPBaseObject item)
        {
            XPMemberInfo partner = member.AssociationPartner;
            if (partner.IsReference)
            {
                if (ReferenceEquals(partner.GetValue(item), owner))
                    partner.SetValue(item, null);
                MarkModified(item);
                var own = owner.FindCollection(member.Name);
                if (own != null) own.RemoveLoaded(item);
                return;
            }
            linkChanges.Add(new LinkChange { Member = member, Owner = owner, Other = item, Added = false });
            var mine = owner.FindCollection(member.Name);
            if (mine != null) mine.RemoveLoaded(item);
            XPBaseCollection other = item.FindCollection(partner.Name);
            if (other != null)
                other.RemoveLoaded(owner);
        }
        #endregion

        #region Writing
        /// <summary>Writes the new, changed and deleted objects and the link changes in one transaction.</summary>
        protected void FlushChanges()
        {
            var saving = new List<XPBaseObject>();
            var seen = new HashSet<XPBaseObject>(refComparer);
            bool more = true;
            while (more)
            {
                more = false;
                foreach (XPBaseObject obj in newObjects.Concat(changed).ToList())
                    if (!obj.isDeleted && seen.Add(obj))
                    {
                        obj.RaiseSaving();
                        saving.Add(obj);
                        more = true;
                    }
            }
            saving.RemoveAll(o => o.isDeleted || !o.ClassInfo.IsPersistent);
            foreach (XPBaseObject obj in saving)
            {
                XPMemberInfo key = obj.ClassInfo.KeyProperty;
                if (key.MemberType == typeof(Guid) && Guid.Empty.Equals(key.GetValue(obj)) && IsNewObject(obj))
                    key.SetValue(obj, XpoDefault.NewGuid());
            }
            Store.InTransaction(() =>
            {
                foreach (XPBaseObject obj in deleted)
                {
                    XPClassInfo ci = obj.ClassInfo;
                    if (!ci.IsPersistent) continue;
                    Store.UpdateSchema(ci);
                    object key = ci.GetKey(obj);
                    // The row is physically removed here, whereas XPO's default for XPObject and
                    // XPCustomObject descendants is deferred deletion, which only fills a GCRecord
                    // column and keeps the row.
                    Store.Execute("DELETE FROM " + ci.TableName + " WHERE " + ci.KeyProperty.MappingField + " = @p0", key);
                    foreach (XPMemberInfo m in ci.Members.Where(m => m.IsManyToMany))
                        Store.Execute("DELETE FROM " + m.IntermediateTableName + " WHERE " + m.Name + " = @p0", key);
                }
                foreach (XPBaseObject obj in saving)
                {
                    XPClassInfo ci = obj.ClassInfo;
                    Store.UpdateSchema(ci);
                    List<XPMemberInfo> columns = ci.PersistentProperties.ToList();
                    object[] values = columns.Select(c => c.GetValue(obj)).ToArray();
                    // The UPDATE matches on the key alone, with no check of an OptimisticLockField
                    // such as XPO performs for XPCustomObject descendants.
                    if (IsNewObject(obj))
                        Store.Execute("INSERT INTO " + ci.TableName + " (" + string.Join(", ", columns.Select(c => c.MappingField)) + ") VALUES ("
                            + string.Join(", ", columns.Select((c, i) => "@p" + i)) + ")", values);
                    else
                        Store.Execute("UPDATE " + ci.TableName + " SET " + string.Join(", ", columns.Select((c, i) => c.MappingField + " = @p" + i))
                            + " WHERE " + ci.KeyProperty.MappingField + " = @p" + columns.Count, values.Concat(new[] { ci.GetKey(obj) }).ToArray());
                }
                foreach (LinkChange c in linkChanges.Where(c => !c.Owner.isDeleted && !c.Other.isDeleted))
                {
                    Store.UpdateSchema(c.Owner.ClassInfo);
                    string table = c.Member.IntermediateTableName, mine = c.Member.Name, theirs = c.Member.AssociationPartner.Name;
                    if (c.Added)
                        Store.Execute("INSERT OR IGNORE INTO " + table + " (" + mine + ", " + theirs + ") VALUES (@p0, @p1)", c.Owner, c.Other);
                    else
                        Store.Execute("DELETE FROM " + table + " WHERE " + mine + " = @p0 AND " + theirs + " = @p1", c.Owner, c.Other);
                }
            });
            foreach (XPBaseObject obj in deleted)
            {
                Dictionary<object, XPBaseObject> map;
                if (identityMap.TryGetValue(obj.GetType(), out map))
                    map.Remove(obj.ClassInfo.GetKey(obj));
            }
            foreach (XPBaseObject obj in newObjects.Where(o => o.ClassInfo.IsPersistent))
            {
                Dictionary<object, XPBaseObject> map;
                if (!identityMap.TryGetValue(obj.GetType(), out map))
                    identityMap[obj.GetType()] = map = new Dictionary<object, XPBaseObject>();
                map[obj.ClassInfo.GetKey(obj)] = obj;
            }
            newObjects.Clear();
            newSet.Clear();
            changed.Clear();
            deleted.Clear();
            linkChanges.Clear();
            foreach (XPBaseObject obj in saving)
                obj.RaiseSaved();
        }
        #endregion

        #region SQL
        public object ExecuteScalar(string sql) { return Store.ExecuteScalar(sql); }

        public int ExecuteNonQuery(string sql) { return Store.ExecuteNonQuery(sql); }

        public SelectedData ExecuteQuery(string sql) { return DataLayer is ProviderDataLayer ? ((ProviderDataLayer)DataLayer).ExecuteQuery(sql) : Store.ExecuteQuery(sql); }

        /// <summary>Opens the connection of the data layer (a SQLite file is open from the start).</summary>
        public void Connect()
        {
            if (DataLayer is ProviderDataLayer)
                ((ProviderDataLayer)DataLayer).Connect();
        }
        #endregion

        #region Explicit transaction
        bool explicitTransaction;

        /// <summary>
        /// Starts a database transaction that the session's SQL and commits join; the store serves only this
        /// thread until the transaction ends. A session disposed inside it rolls it back.
        /// </summary>
        public void ExplicitBeginTransaction()
        {
            Store.BeginExplicitTransaction();
            explicitTransaction = true;
        }

        public void ExplicitCommitTransaction()
        {
            explicitTransaction = false;
            Store.EndExplicitTransaction(true);
        }
        #endregion

        public virtual void Dispose()
        {
            if (explicitTransaction)
            {
                explicitTransaction = false;
                Store.EndExplicitTransaction(false);
            }
        }
    }

    public class UnitOfWork : Session
    {
        public UnitOfWork() { }
        public UnitOfWork(IDataLayer dataLayer) : base(dataLayer) { }

        protected override bool WritesImmediately { get { return false; } }

        public void CommitChanges() { FlushChanges(); }
    }

    /// <summary>A unit of work inside another one.</summary>
    public class NestedUnitOfWork : UnitOfWork
    {
        /// <summary>
        /// In XPO a nested unit of work commits into its parent session, but here it shares only
        /// the parent's data layer, so CommitChanges writes straight to the database and its
        /// objects are separate instances from the parent's.
        /// </summary>
        protected NestedUnitOfWork(Session parent) : base(parent.DataLayer) { Parent = parent; }
        public Session Parent { get; private set; }
    }
}
