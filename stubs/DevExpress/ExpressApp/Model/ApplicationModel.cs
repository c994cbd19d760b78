// Stand-in for the DevExpress XAF framework (not available here): the application model in its plainest form.
// Views and navigation items are generated from the business classes the modules export and then changed by
// the modules' model differences (an embedded "<ModelDifferenceResourceName>.xafml": NavigationItems and Views
// with the attributes the program needs). No model editor, no user differences.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml;

namespace DevExpress.ExpressApp.Model
{
    public interface IModelNode { string Id { get; } }

    public interface IModelView : IModelNode
    {
        string Caption { get; set; }
        string ImageName { get; set; }
    }

    public interface IModelMemberViewItem : IModelNode
    {
        string PropertyName { get; }
        string Caption { get; set; }
        Type MemberType { get; }
        Type PropertyEditorType { get; set; }
        bool AllowEdit { get; set; }
        string DisplayFormat { get; set; }
        /// <summary>The list view shown for a collection property.</summary>
        string ViewId { get; set; }
    }

    public interface IModelObjectView : IModelView
    {
        Type ObjectType { get; }
        bool AllowEdit { get; set; }
        bool AllowNew { get; set; }
        bool AllowDelete { get; set; }
    }

    public interface IModelListView : IModelObjectView
    {
        IList<IModelMemberViewItem> Columns { get; }
        Type EditorType { get; set; }
        string Criteria { get; set; }
        string DetailViewId { get; set; }
    }

    public interface IModelDetailView : IModelObjectView
    {
        IList<IModelMemberViewItem> Items { get; }
        /// <summary>Static texts (Id, Text) shown as label items in the layout.</summary>
        IList<KeyValuePair<string, string>> StaticTexts { get; }
    }

    public interface IModelDashboardView : IModelView
    {
        /// <summary>Item id and the id of the view it shows.</summary>
        IList<KeyValuePair<string, string>> Items { get; }
    }

    public interface IModelNavigationItem : IModelNode
    {
        string Caption { get; set; }
        string ViewId { get; set; }
        string ImageName { get; set; }
        int Index { get; set; }
        IList<IModelNavigationItem> Items { get; }
    }

    internal class ModelMemberViewItem : IModelMemberViewItem
    {
        /// <summary>An item with an id of its own over a member or a member path ("Reference.Member"; property is its last member).</summary>
        public ModelMemberViewItem(PropertyInfo property, string id, string propertyName)
        {
            Id = id;
            PropertyName = propertyName;
            MemberType = property.PropertyType;
            Caption = ModelAttributes.GetDisplayName(property) ?? ModelAttributes.SplitName(property.Name);
            AllowEdit = property.CanWrite && ModelAttributes.GetCustom(property, "AllowEdit") != "False";
            DisplayFormat = ModelAttributes.GetCustom(property, "DisplayFormat");
        }
        public string Id { get; private set; }
        public string PropertyName { get; private set; }
        public Type MemberType { get; private set; }
        public string Caption { get; set; }
        public Type PropertyEditorType { get; set; }
        public bool AllowEdit { get; set; }
        public string DisplayFormat { get; set; }
        public string ViewId { get; set; }
    }

    internal class ModelObjectView : IModelListView, IModelDetailView
    {
        public ModelObjectView(string id, Type objectType)
        {
            Id = id;
            ObjectType = objectType;
            Columns = new List<IModelMemberViewItem>();
            Items = new List<IModelMemberViewItem>();
            StaticTexts = new List<KeyValuePair<string, string>>();
            AllowEdit = AllowNew = AllowDelete = true;
        }
        public string Id { get; private set; }
        public Type ObjectType { get; private set; }
        public string Caption { get; set; }
        public string ImageName { get; set; }
        public bool AllowEdit { get; set; }
        public bool AllowNew { get; set; }
        public bool AllowDelete { get; set; }
        public IList<IModelMemberViewItem> Columns { get; private set; }
        public Type EditorType { get; set; }
        public string Criteria { get; set; }
        public string DetailViewId { get; set; }
        public IList<IModelMemberViewItem> Items { get; private set; }
        public IList<KeyValuePair<string, string>> StaticTexts { get; private set; }
        public bool IsDetailView { get; set; }
    }

    internal class ModelDashboardView : IModelDashboardView
    {
        public ModelDashboardView(string id) { Id = id; Items = new List<KeyValuePair<string, string>>(); }
        public string Id { get; private set; }
        public string Caption { get; set; }
        public string ImageName { get; set; }
        public IList<KeyValuePair<string, string>> Items { get; private set; }
    }

    internal class ModelNavigationItem : IModelNavigationItem
    {
        public ModelNavigationItem(string id) { Id = id; Items = new List<IModelNavigationItem>(); }
        public string Id { get; private set; }
        public string Caption { get; set; }
        public string ViewId { get; set; }
        public string ImageName { get; set; }
        public int Index { get; set; }
        public IList<IModelNavigationItem> Items { get; private set; }
    }

    public class ApplicationModel
    {
        private readonly Dictionary<string, IModelView> views = new Dictionary<string, IModelView>();
        private readonly List<IModelNavigationItem> navigationItems = new List<IModelNavigationItem>();
        private readonly List<Type> businessClasses = new List<Type>();
        private readonly List<Type> editorTypes = new List<Type>();

        public IList<IModelNavigationItem> NavigationItems { get { return navigationItems; } }
        public IEnumerable<IModelView> Views { get { return views.Values; } }
        public IList<Type> BusinessClasses { get { return businessClasses; } }

        public IModelView FindView(string id)
        {
            IModelView view;
            return id != null && views.TryGetValue(id, out view) ? view : null;
        }

        public static string GetListViewId(Type type) { return type.Name + "_ListView"; }
        public static string GetDetailViewId(Type type) { return type.Name + "_DetailView"; }
        public static string GetNestedListViewId(Type type, string member) { return type.Name + "_" + member + "_ListView"; }

        /// <summary>
        /// Builds the views of the given business classes, a navigation item for each class marked
        /// [DefaultClassOptions], then applies each module's model differences in module order.
        /// </summary>
        public ApplicationModel(IEnumerable<Type> classes, IEnumerable<ModuleBase> modules, IEnumerable<Type> editors)
        {
            editorTypes.AddRange(editors);
            foreach (Type type in classes)
                if (!businessClasses.Contains(type)) businessClasses.Add(type);
            foreach (Type type in businessClasses)
                AddClassViews(type);
            ModelNavigationItem defaultGroup = new ModelNavigationItem("Default") { Caption = "Default" };
            foreach (Type type in businessClasses)
            {
                if (!ModelAttributes.Has(type, "DefaultClassOptionsAttribute")) continue;
                defaultGroup.Items.Add(new ModelNavigationItem(GetListViewId(type))
                {
                    Caption = ((IModelView)views[GetListViewId(type)]).Caption,
                    ViewId = GetListViewId(type),
                    ImageName = ModelAttributes.GetImageName(type),
                    Index = 100 + defaultGroup.Items.Count
                });
            }
            navigationItems.Add(defaultGroup);
            foreach (ModuleBase module in modules)
            {
                if (string.IsNullOrEmpty(module.ModelDifferenceResourceName)) continue;
                Assembly assembly = module.GetType().Assembly;
                using (Stream stream = assembly.GetManifestResourceStream(module.ModelDifferenceResourceName + ".xafml"))
                {
                    if (stream == null) continue;
                    XmlDocument document = new XmlDocument();
                    document.Load(stream);
                    ApplyDifferences(document.DocumentElement);
                }
            }
            foreach (IModelNavigationItem group in navigationItems)
                SortItems(group);
        }

        private static void SortItems(IModelNavigationItem item)
        {
            List<IModelNavigationItem> sorted = item.Items.OrderBy(i => i.Index).ToList();
            item.Items.Clear();
            foreach (IModelNavigationItem child in sorted)
            {
                item.Items.Add(child);
                SortItems(child);
            }
        }

        private void AddClassViews(Type type)
        {
            string caption = ModelAttributes.GetClassCaption(type);
            ModelObjectView listView = new ModelObjectView(GetListViewId(type), type) { Caption = caption, DetailViewId = GetDetailViewId(type) };
            ModelObjectView detailView = new ModelObjectView(GetDetailViewId(type), type) { Caption = caption, IsDetailView = true };
            foreach (PropertyInfo property in ModelAttributes.GetVisibleProperties(type))
            {
                bool isCollection = ModelAttributes.IsCollection(property.PropertyType);
                if (!isCollection && ModelAttributes.IsVisible(property, "VisibleInListViewAttribute"))
                    listView.Columns.Add(CreateItem(property));
                if (ModelAttributes.IsVisible(property, "VisibleInDetailViewAttribute"))
                {
                    IModelMemberViewItem item = CreateItem(property);
                    if (isCollection)
                    {
                        Type elementType = ModelAttributes.GetElementType(property.PropertyType);
                        ModelObjectView nested = new ModelObjectView(GetNestedListViewId(type, property.Name), elementType)
                        {
                            Caption = item.Caption,
                            DetailViewId = GetDetailViewId(elementType),
                            AllowNew = ModelAttributes.GetCustom(property, "AllowNew") != "False",
                            AllowDelete = ModelAttributes.GetCustom(property, "AllowDelete") != "False"
                        };
                        foreach (PropertyInfo elementProperty in ModelAttributes.GetVisibleProperties(elementType))
                            if (!ModelAttributes.IsCollection(elementProperty.PropertyType) && ModelAttributes.IsVisible(elementProperty, "VisibleInListViewAttribute"))
                                nested.Columns.Add(CreateItem(elementProperty));
                        views[nested.Id] = nested;
                        item.ViewId = nested.Id;
                    }
                    detailView.Items.Add(item);
                }
            }
            views[listView.Id] = listView;
            views[detailView.Id] = detailView;
        }

        private IModelMemberViewItem CreateItem(PropertyInfo property)
        {
            return CreateItem(property, property.Name, property.Name);
        }

        private IModelMemberViewItem CreateItem(PropertyInfo property, string id, string propertyName)
        {
            ModelMemberViewItem item = new ModelMemberViewItem(property, id, propertyName);
            item.PropertyEditorType = FindEditorType(property.PropertyType, true);
            return item;
        }

        /// <summary>The editor registered by [PropertyEditor(type, true)] for the member type, if any.</summary>
        private Type FindEditorType(Type memberType, bool defaultOnly)
        {
            foreach (Type editorType in editorTypes)
                foreach (Editors.PropertyEditorAttribute attribute in editorType.GetCustomAttributes(typeof(Editors.PropertyEditorAttribute), false))
                    if (attribute.DataType == memberType && (attribute.IsDefaultEditor || !defaultOnly)) return editorType;
            return null;
        }

        private Type FindEditorTypeByName(string name)
        {
            foreach (Type editorType in editorTypes)
                if (editorType.FullName == name || editorType.Name == name) return editorType;
            return Type.GetType(name);
        }

        private static string Attr(XmlElement element, string name)
        {
            return element.HasAttribute(name) ? element.GetAttribute(name) : null;
        }

        private void ApplyDifferences(XmlElement root)
        {
            foreach (XmlElement section in root.ChildNodes.OfType<XmlElement>())
            {
                if (section.Name == "NavigationItems")
                    foreach (XmlElement items in section.ChildNodes.OfType<XmlElement>().Where(e => e.Name == "Items"))
                        ApplyNavigationItems(items, navigationItems);
                else if (section.Name == "Views")
                    foreach (XmlElement view in section.ChildNodes.OfType<XmlElement>())
                        ApplyView(view);
            }
        }

        private void ApplyNavigationItems(XmlElement itemsElement, IList<IModelNavigationItem> items)
        {
            foreach (XmlElement element in itemsElement.ChildNodes.OfType<XmlElement>().Where(e => e.Name == "Item"))
            {
                string id = Attr(element, "Id");
                IModelNavigationItem item = items.FirstOrDefault(i => i.Id == id);
                if (Attr(element, "Removed") == "True")
                {
                    if (item != null) items.Remove(item);
                    continue;
                }
                if (item == null)
                {
                    item = new ModelNavigationItem(id) { Caption = id, Index = items.Count };
                    items.Add(item);
                }
                if (Attr(element, "ViewId") != null) item.ViewId = Attr(element, "ViewId");
                if (Attr(element, "Caption") != null) item.Caption = Attr(element, "Caption");
                else if (item.ViewId != null && FindView(item.ViewId) != null && item.Caption == id) item.Caption = FindView(item.ViewId).Caption;
                if (Attr(element, "ImageName") != null) item.ImageName = Attr(element, "ImageName");
                if (Attr(element, "Index") != null) item.Index = int.Parse(Attr(element, "Index"));
                foreach (XmlElement children in element.ChildNodes.OfType<XmlElement>().Where(e => e.Name == "Items"))
                    ApplyNavigationItems(children, item.Items);
            }
        }

        private void ApplyView(XmlElement element)
        {
            string id = Attr(element, "Id");
            IModelView view = FindView(id);
            if (element.Name == "DashboardView")
            {
                ModelDashboardView dashboard = view as ModelDashboardView ?? new ModelDashboardView(id) { Caption = id };
                views[id] = dashboard;
                view = dashboard;
                foreach (XmlElement items in element.ChildNodes.OfType<XmlElement>().Where(e => e.Name == "Items"))
                    foreach (XmlElement item in items.ChildNodes.OfType<XmlElement>())
                        dashboard.Items.Add(new KeyValuePair<string, string>(Attr(item, "Id"), Attr(item, "ViewId")));
            }
            else
            {
                ModelObjectView objectView = view as ModelObjectView;
                if (objectView == null)
                {
                    Type type = businessClasses.FirstOrDefault(t => t.FullName == Attr(element, "ClassName"));
                    if (type == null) return;
                    ModelObjectView template = (ModelObjectView)FindView(element.Name == "DetailView" ? GetDetailViewId(type) : GetListViewId(type));
                    objectView = new ModelObjectView(id, type) { Caption = template.Caption, DetailViewId = template.DetailViewId, IsDetailView = template.IsDetailView };
                    foreach (IModelMemberViewItem column in template.Columns) objectView.Columns.Add(column);
                    foreach (IModelMemberViewItem item in template.Items) objectView.Items.Add(item);
                    views[id] = objectView;
                }
                view = objectView;
                if (Attr(element, "EditorTypeName") != null) objectView.EditorType = FindEditorTypeByName(Attr(element, "EditorTypeName"));
                if (Attr(element, "Criteria") != null) objectView.Criteria = Attr(element, "Criteria");
                if (Attr(element, "AllowEdit") != null) objectView.AllowEdit = Attr(element, "AllowEdit") == "True";
                if (Attr(element, "AllowNew") != null) objectView.AllowNew = Attr(element, "AllowNew") == "True";
                if (Attr(element, "AllowDelete") != null) objectView.AllowDelete = Attr(element, "AllowDelete") == "True";
                if (Attr(element, "DetailViewId") != null) objectView.DetailViewId = Attr(element, "DetailViewId");
                foreach (XmlElement items in element.ChildNodes.OfType<XmlElement>().Where(e => e.Name == "Items" || e.Name == "Columns"))
                    foreach (XmlElement item in items.ChildNodes.OfType<XmlElement>())
                        ApplyViewItem(objectView, items.Name == "Columns" ? objectView.Columns : objectView.Items, item);
            }
            if (Attr(element, "Caption") != null) view.Caption = Attr(element, "Caption");
            if (Attr(element, "ImageName") != null) view.ImageName = Attr(element, "ImageName");
        }

        private void ApplyViewItem(ModelObjectView view, IList<IModelMemberViewItem> list, XmlElement element)
        {
            string id = Attr(element, "Id");
            if (element.Name == "StaticText")
            {
                view.StaticTexts.Add(new KeyValuePair<string, string>(id, Attr(element, "Text")));
                return;
            }
            IModelMemberViewItem item = list.FirstOrDefault(i => i.Id == id);
            if (item == null)
            {
                // The item's member is its PropertyName (a path through references), else its id.
                string propertyName = Attr(element, "PropertyName") ?? id;
                PropertyInfo property = null;
                Type type = view.ObjectType;
                foreach (string part in propertyName.Split('.'))
                {
                    property = type != null ? type.GetProperty(part) : null;
                    type = property != null ? property.PropertyType : null;
                }
                if (property == null) return;
                item = CreateItem(property, id, propertyName);
                list.Add(item);
            }
            if (Attr(element, "Removed") == "True") { list.Remove(item); return; }
            if (Attr(element, "Index") != null)
            {
                list.Remove(item);
                // A negative Index, which XAF uses to hide a list column, is not handled here:
                // List.Insert throws for it.
                list.Insert(Math.Min(int.Parse(Attr(element, "Index")), list.Count), item);
            }
            if (Attr(element, "Caption") != null) item.Caption = Attr(element, "Caption");
            if (Attr(element, "PropertyEditorType") != null) item.PropertyEditorType = FindEditorTypeByName(Attr(element, "PropertyEditorType"));
            if (Attr(element, "AllowEdit") != null) item.AllowEdit = Attr(element, "AllowEdit") == "True";
            if (Attr(element, "DisplayFormat") != null) item.DisplayFormat = Attr(element, "DisplayFormat");
            if (Attr(element, "View") != null) item.ViewId = Attr(element, "View");
        }
    }
}
