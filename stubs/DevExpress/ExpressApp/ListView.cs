// Stand-in for the DevExpress XAF framework (not available here): list views and their collection sources.
// A collection source loads the objects of a class (or of a collection property) that fit all its criteria;
// a list view shows them with its list editor and reports the focused and selected objects.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using DevExpress.Data.Filtering;
using DevExpress.ExpressApp.Editors;
using DevExpress.ExpressApp.Model;

namespace DevExpress.ExpressApp
{
    /// <summary>Named criteria of a collection source; every change reloads the list.</summary>
    public class CriteriaDictionary
    {
        private readonly Dictionary<string, CriteriaOperator> items = new Dictionary<string, CriteriaOperator>();

        public event EventHandler Changed;

        public CriteriaOperator this[string key]
        {
            get { CriteriaOperator value; return items.TryGetValue(key, out value) ? value : null; }
            set { items[key] = value; OnChanged(); }
        }

        public bool ContainsKey(string key) { return items.ContainsKey(key); }
        public void Clear() { items.Clear(); OnChanged(); }
        public ICollection<CriteriaOperator> Values { get { return items.Values; } }

        private void OnChanged() { if (Changed != null) Changed(this, EventArgs.Empty); }
    }

    public abstract class CollectionSourceBase : IDisposable
    {
        private IList list;

        protected CollectionSourceBase(IObjectSpace objectSpace, Type objectType)
        {
            ObjectSpace = objectSpace;
            ObjectType = objectType;
            Criteria = new CriteriaDictionary();
            Criteria.Changed += delegate { Reload(); };
        }

        public IObjectSpace ObjectSpace { get; private set; }
        public Type ObjectType { get; private set; }
        public CriteriaDictionary Criteria { get; private set; }
        public event EventHandler CollectionChanged;

        public IList List
        {
            get
            {
                if (list == null) list = LoadList();
                return list;
            }
        }

        /// <summary>All criteria joined with AND; null when there are none.</summary>
        public CriteriaOperator GetCriteria()
        {
            CriteriaOperator[] operands = Criteria.Values.Where(c => !ReferenceEquals(c, null)).ToArray();
            if (operands.Length == 0) return null;
            return operands.Length == 1 ? operands[0] : new GroupOperator(GroupOperatorType.And, operands);
        }

        public void Reload()
        {
            list = LoadList();
            if (CollectionChanged != null) CollectionChanged(this, EventArgs.Empty);
        }

        /// <summary>Adds a new object that is not saved yet, so the list shows it.</summary>
        public virtual void Add(object obj)
        {
            if (!List.Contains(obj)) List.Add(obj);
            if (CollectionChanged != null) CollectionChanged(this, EventArgs.Empty);
        }

        public virtual void Remove(object obj)
        {
            List.Remove(obj);
            if (CollectionChanged != null) CollectionChanged(this, EventArgs.Empty);
        }

        protected abstract IList LoadList();

        public virtual void Dispose() { }
    }

    /// <summary>The objects of a class in the object space.</summary>
    public class CollectionSource : CollectionSourceBase
    {
        public CollectionSource(IObjectSpace objectSpace, Type objectType) : base(objectSpace, objectType)
        {
            objectSpace.Reloaded += ObjectSpace_Reloaded;
        }

        private void ObjectSpace_Reloaded(object sender, EventArgs e) { Reload(); }

        public override void Dispose() { ObjectSpace.Reloaded -= ObjectSpace_Reloaded; }

        protected override IList LoadList()
        {
            return new ArrayList(ObjectSpace.GetObjects(ObjectType, GetCriteria()));
        }
    }

    /// <summary>The objects of a collection property of a master object (a nested list).</summary>
    public class PropertyCollectionSource : CollectionSourceBase
    {
        public PropertyCollectionSource(IObjectSpace objectSpace, Type masterObjectType, object masterObject, string memberName, Type objectType)
            : base(objectSpace, objectType)
        {
            MasterObjectType = masterObjectType;
            MasterObject = masterObject;
            MemberName = memberName;
        }

        public Type MasterObjectType { get; private set; }
        public object MasterObject { get; private set; }
        public string MemberName { get; private set; }

        /// <summary>The master's collection (an XPCollection: enumerable, with Add and Remove).</summary>
        public IEnumerable Collection
        {
            get { return MasterObject == null ? null : MasterObjectType.GetProperty(MemberName).GetValue(MasterObject, null) as IEnumerable; }
        }

        private void Invoke(string method, object obj)
        {
            IEnumerable collection = Collection;
            if (collection != null) collection.GetType().GetMethod(method, new[] { ObjectType }).Invoke(collection, new[] { obj });
        }

        public void SetMasterObject(object masterObject)
        {
            MasterObject = masterObject;
            Reload();
        }

        protected override IList LoadList()
        {
            ArrayList result = new ArrayList();
            IEnumerable collection = Collection;
            if (collection == null) return result;
            CriteriaOperator criteria = GetCriteria();
            foreach (object obj in collection)
                if (CriteriaOperator.Fit(criteria, obj)) result.Add(obj);
            return result;
        }

        public override void Add(object obj)
        {
            Invoke("Add", obj);
            Reload();
        }

        public override void Remove(object obj)
        {
            Invoke("Remove", obj);
            Reload();
        }
    }

    public class ListView : ObjectView
    {
        public ListView(IModelListView model, CollectionSourceBase collectionSource, ListEditor editor, XafApplication application, bool isRoot)
            : base(application, collectionSource.ObjectSpace, collectionSource.ObjectType, model.Id, isRoot)
        {
            Model = model;
            Caption = model.Caption;
            CollectionSource = collectionSource;
            Editor = editor;
            editor.ListView = this;
            // AllowEdit is always false here and model.AllowEdit is ignored, unlike XAF, where a
            // list view's editability follows the AllowEdit setting of its model node.
            AllowEdit.SetItemValue("Model", false);
            AllowNew.SetItemValue("Model", model.AllowNew);
            AllowDelete.SetItemValue("Model", model.AllowDelete);
            if (!string.IsNullOrEmpty(model.Criteria))
                collectionSource.Criteria["Model"] = CriteriaOperator.Parse(model.Criteria);
            collectionSource.CollectionChanged += CollectionSource_CollectionChanged;
            editor.SelectionChanged += delegate { OnSelectionChanged(); };
            editor.FocusedObjectChanged += delegate { OnCurrentObjectChanged(); };
        }

        public IModelListView Model { get; private set; }
        public CollectionSourceBase CollectionSource { get; private set; }
        public ListEditor Editor { get; private set; }

        private void CollectionSource_CollectionChanged(object sender, EventArgs e)
        {
            if (IsControlCreated) Editor.DataSource = CollectionSource.List;
            OnSelectionChanged();
        }

        protected override object CreateControlsCore()
        {
            Editor.DataSource = CollectionSource.List;
            return Editor.CreateControls();
        }

        public override object CurrentObject
        {
            get { return Editor.FocusedObject; }
            set { Editor.FocusedObject = value; }
        }

        public override IList SelectedObjects { get { return Editor.GetSelectedObjects(); } }

        public override void Refresh()
        {
            CollectionSource.Reload();
            Editor.Refresh();
        }

        public override void Dispose()
        {
            if (IsDisposed) return;
            CollectionSource.CollectionChanged -= CollectionSource_CollectionChanged;
            CollectionSource.Dispose();
            Editor.Dispose();
            base.Dispose();
        }
    }
}
