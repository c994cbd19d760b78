// Stand-in for the DevExpress XAF framework (not available here): the part of XafApplication that creates
// views, frames and controllers. Controller, list editor and property editor types are found in the
// assemblies of the application's modules; the model is built from their business classes on first use.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using DevExpress.ExpressApp.Editors;
using DevExpress.ExpressApp.Model;
using DevExpress.ExpressApp.Security;

namespace DevExpress.ExpressApp
{
    public partial class XafApplication
    {
        private ApplicationModel model;
        private List<Type> controllerTypes;
        private List<Type> editorTypes;

        public ShowViewStrategyBase ShowViewStrategy { get; set; }
        public ISecurityStrategyBase Security { get; set; }
        public Window MainWindow { get; protected set; }

        /// <summary>The assemblies of the modules, the framework's own first.</summary>
        protected IEnumerable<Assembly> GetModuleAssemblies()
        {
            List<Assembly> assemblies = new List<Assembly> { typeof(XafApplication).Assembly };
            foreach (ModuleBase module in Modules)
                if (!assemblies.Contains(module.GetType().Assembly)) assemblies.Add(module.GetType().Assembly);
            return assemblies;
        }

        private static IEnumerable<Type> GetLoadableTypes(Assembly assembly)
        {
            try { return assembly.GetTypes(); }
            catch (ReflectionTypeLoadException e) { return e.Types.Where(t => t != null); }
        }

        public ApplicationModel Model
        {
            get
            {
                if (model == null)
                    model = new ApplicationModel(ExportedTypes, Modules, EditorTypes);
                return model;
            }
        }

        private List<Type> EditorTypes
        {
            get
            {
                if (editorTypes == null)
                    editorTypes = GetModuleAssemblies().SelectMany(GetLoadableTypes).Where(t => !t.IsAbstract
                        && (t.IsDefined(typeof(ListEditorAttribute), false) || t.IsDefined(typeof(PropertyEditorAttribute), false))).ToList();
                return editorTypes;
            }
        }

        /// <summary>
        /// Every public controller type of the modules' assemblies. A type that another found type derives
        /// from is left out, so a descendant replaces its base in the frames. Dialog controllers are only
        /// created on request.
        /// </summary>
        protected IList<Type> ControllerTypes
        {
            get
            {
                if (controllerTypes == null)
                {
                    List<Type> found = GetModuleAssemblies().SelectMany(GetLoadableTypes).Where(t => t.IsPublic && !t.IsAbstract && !t.ContainsGenericParameters
                        && typeof(Controller).IsAssignableFrom(t) && !typeof(SystemModule.DialogController).IsAssignableFrom(t)
                        && t.GetConstructor(Type.EmptyTypes) != null).ToList();
                    controllerTypes = found.Where(t => !found.Any(other => other != t && t.IsAssignableFrom(other))).ToList();
                }
                return controllerTypes;
            }
        }

        public T CreateController<T>() where T : Controller, new()
        {
            return new T();
        }

        public IList<Controller> CreateControllers()
        {
            return ControllerTypes.Select(t => (Controller)Activator.CreateInstance(t)).ToList();
        }

        public Window CreateWindow(TemplateContext context, IEnumerable<Controller> controllers, bool createAllControllers, bool isMain)
        {
            List<Controller> list = createAllControllers ? CreateControllers().ToList() : new List<Controller>();
            if (controllers != null) list.AddRange(controllers);
            return new Window(this, context, list, isMain);
        }

        public NestedFrame CreateNestedFrame(ViewItem viewItem, TemplateContext context)
        {
            return new NestedFrame(this, context, CreateControllers(), viewItem);
        }

        public string FindListViewId(Type type) { return ApplicationModel.GetListViewId(type); }
        public string FindDetailViewId(Type type) { return ApplicationModel.GetDetailViewId(type); }

        /// <summary>
        /// The list view id is ignored in this stub, so every list gets a plain CollectionSource of
        /// the type alone; XAF's own CreateCollectionSource uses the list view id to read that
        /// view's model settings.
        /// </summary>
        public CollectionSourceBase CreateCollectionSource(IObjectSpace objectSpace, Type type, string listViewId)
        {
            return new CollectionSource(objectSpace, type);
        }

        public ListView CreateListView(IObjectSpace objectSpace, Type type, bool isRoot)
        {
            string id = FindListViewId(type);
            return CreateListView(id, CreateCollectionSource(objectSpace, type, id), isRoot);
        }

        public ListView CreateListView(string listViewId, CollectionSourceBase collectionSource, bool isRoot)
        {
            IModelListView listModel = (IModelListView)Model.FindView(listViewId);
            return new ListView(listModel, collectionSource, CreateListEditor(listModel), this, isRoot);
        }

        public DetailView CreateDetailView(IObjectSpace objectSpace, object obj, bool isRoot)
        {
            return CreateDetailView(objectSpace, FindDetailViewId(obj.GetType()), isRoot, obj);
        }

        public DetailView CreateDetailView(IObjectSpace objectSpace, string detailViewId, bool isRoot, object obj)
        {
            IModelDetailView detailModel = (IModelDetailView)Model.FindView(detailViewId);
            DetailView view = new DetailView(detailModel, objectSpace, obj, this, isRoot);
            foreach (IModelMemberViewItem item in detailModel.Items)
            {
                ViewItem viewItem = CreatePropertyEditor(view, item);
                if (viewItem != null) view.AddItem(viewItem);
            }
            view.LayoutManager = CreateLayoutManager();
            return view;
        }

        public DashboardView CreateDashboardView(IObjectSpace objectSpace, string dashboardViewId, bool isRoot)
        {
            IModelDashboardView dashboardModel = (IModelDashboardView)Model.FindView(dashboardViewId);
            DashboardView view = new DashboardView(dashboardModel, objectSpace, this, isRoot);
            // In this stub, only items whose view id names a list view get a nested frame and a
            // view, and any other item is added empty; XAF's dashboard items can also show other
            // kinds of view, such as detail views.
            foreach (KeyValuePair<string, string> item in dashboardModel.Items)
            {
                DashboardViewItem viewItem = new DashboardViewItem(item.Key, item.Value);
                viewItem.View = view;
                IModelListView listModel = Model.FindView(item.Value) as IModelListView;
                if (listModel != null)
                {
                    viewItem.Frame = CreateNestedFrame(viewItem, TemplateContext.NestedFrame);
                    viewItem.Frame.SetView(CreateListView(item.Value, CreateCollectionSource(objectSpace, listModel.ObjectType, item.Value), false));
                }
                view.Items.Add(viewItem);
            }
            return view;
        }

        /// <summary>
        /// Any view of the model by its id, in a new object space (used by navigation). A detail view shows the
        /// logged-on user (for the user's class) or the first object of its class, a new one if there is none.
        /// </summary>
        public View CreateView(string viewId)
        {
            IModelView viewModel = Model.FindView(viewId);
            if (viewModel == null) return null;
            IObjectSpace objectSpace = CreateObjectSpace();
            if (viewModel is IModelDashboardView) return CreateDashboardView(objectSpace, viewId, true);
            ModelObjectViewKind kind = GetKind(viewModel);
            if (kind == ModelObjectViewKind.Detail)
            {
                IModelDetailView detailModel = (IModelDetailView)viewModel;
                object user = Security != null ? Security.User : null;
                object obj = user != null && detailModel.ObjectType.IsInstanceOfType(user) ? objectSpace.GetObject(user) : objectSpace.GetObjects(detailModel.ObjectType, null).Cast<object>().FirstOrDefault() ?? objectSpace.CreateObject(detailModel.ObjectType);
                return CreateDetailView(objectSpace, viewId, true, obj);
            }
            IModelListView listModel = (IModelListView)viewModel;
            return CreateListView(viewId, CreateCollectionSource(objectSpace, listModel.ObjectType, viewId), true);
        }

        private enum ModelObjectViewKind { List, Detail }

        private static ModelObjectViewKind GetKind(IModelView viewModel)
        {
            ModelObjectView objectView = viewModel as ModelObjectView;
            return objectView != null && objectView.IsDetailView ? ModelObjectViewKind.Detail : ModelObjectViewKind.List;
        }

        /// <summary>The list editor the model names, else the platform's default.</summary>
        protected ListEditor CreateListEditor(IModelListView listModel)
        {
            if (listModel.EditorType != null)
                return (ListEditor)Activator.CreateInstance(listModel.EditorType, listModel);
            return CreateDefaultListEditor(listModel);
        }

        protected virtual ListEditor CreateDefaultListEditor(IModelListView listModel)
        {
            throw new NotSupportedException("No list editor for " + listModel.Id);
        }

        /// <summary>The property editor the model names (registered by [PropertyEditor]), else the platform's default.</summary>
        protected virtual ViewItem CreatePropertyEditor(DetailView view, IModelMemberViewItem item)
        {
            if (item.PropertyEditorType != null)
                return (ViewItem)Activator.CreateInstance(item.PropertyEditorType, view.ObjectType, item);
            return null;
        }

        protected virtual Layout.LayoutManager CreateLayoutManager()
        {
            throw new NotSupportedException("No layout manager");
        }

        /// <summary>Shows an error to the user (overridden by the platform).</summary>
        public virtual void HandleException(Exception e)
        {
            throw e;
        }
    }
}
