// Stand-in for the DevExpress XAF framework (not available here): the standard controllers the program
// reaches for: New, Delete, Save, Refresh, opening the focused object, list filters, the window's caption and
// status messages, the navigation, dialogs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using DevExpress.Data.Filtering;
using DevExpress.ExpressApp.Actions;
using DevExpress.ExpressApp.Editors;
using DevExpress.ExpressApp.Model;
using DevExpress.ExpressApp.Templates;

namespace DevExpress.ExpressApp.SystemModule
{
    /// <summary>Opens a view of an object: in a new window for root views, on the same object space for nested ones.</summary>
    internal static class ViewOpener
    {
        public static void ShowDetailView(View sourceView, object obj, ShowViewParameters parameters)
        {
            XafApplication application = sourceView.Application;
            if (sourceView.IsRoot)
            {
                IObjectSpace objectSpace = application.CreateObjectSpace();
                object target = objectSpace.GetObject(obj);
                parameters.CreatedView = application.CreateDetailView(objectSpace, application.FindDetailViewId(target.GetType()), true, target);
                RefreshAfterCommit(objectSpace, sourceView);
            }
            else
            {
                parameters.CreatedView = application.CreateDetailView(sourceView.ObjectSpace, application.FindDetailViewId(obj.GetType()), false, obj);
            }
            parameters.TargetWindow = TargetWindow.NewWindow;
        }

        /// <summary>After the detail view's object space saves, the source list shows the saved state.</summary>
        public static void RefreshAfterCommit(IObjectSpace objectSpace, View sourceView)
        {
            objectSpace.Committed += delegate
            {
                if (sourceView.IsDisposed) return;
                sourceView.ObjectSpace.Refresh();
                sourceView.Refresh();
            };
        }
    }

    public class NewObjectViewController : ViewController
    {
        public NewObjectViewController()
        {
            NewObjectAction = new SingleChoiceAction(this, "New", "ObjectsCreation");
            NewObjectAction.Caption = "Nový";
            NewObjectAction.ImageName = "MenuBar_New";
            NewObjectAction.Execute += NewObjectAction_Execute;
            TypeOfView = typeof(ObjectView);
            RegisterActions(NewObjectAction);
        }

        public SingleChoiceAction NewObjectAction { get; private set; }

        protected override void OnActivated()
        {
            base.OnActivated();
            NewObjectAction.Items.Clear();
            // Only the view's own type is offered. XAF's New action also lists the creatable
            // descendants of that type.
            NewObjectAction.Items.Add(new ChoiceActionItem(View.ObjectType.Name, ModelAttributes.GetClassCaption(View.ObjectType), View.ObjectType));
            UpdateAllowNew();
            View.AllowNew.ResultValueChanged += AllowNew_ResultValueChanged;
        }

        protected override void OnDeactivated()
        {
            View.AllowNew.ResultValueChanged -= AllowNew_ResultValueChanged;
            base.OnDeactivated();
        }

        private void AllowNew_ResultValueChanged(object sender, EventArgs e) { UpdateAllowNew(); }

        private void UpdateAllowNew()
        {
            NewObjectAction.Active.SetItemValue("AllowNew", View.AllowNew.ResultValue);
        }

        /// <summary>
        /// A root view gets a new object in a new object space, shown in its own window; a nested list gets it
        /// in the master's object space and collection.
        /// </summary>
        private void NewObjectAction_Execute(object sender, SingleChoiceActionExecuteEventArgs e)
        {
            Type type = (e.SelectedChoiceActionItem != null ? e.SelectedChoiceActionItem.Data as Type : null) ?? View.ObjectType;
            if (View.IsRoot)
            {
                IObjectSpace objectSpace = Application.CreateObjectSpace();
                object obj = objectSpace.CreateObject(type);
                e.ShowViewParameters.CreatedView = Application.CreateDetailView(objectSpace, Application.FindDetailViewId(type), true, obj);
                if (View is ListView) ViewOpener.RefreshAfterCommit(objectSpace, View);
            }
            else
            {
                object obj = ObjectSpace.CreateObject(type);
                ListView listView = View as ListView;
                if (listView != null) listView.CollectionSource.Add(obj);
                e.ShowViewParameters.CreatedView = Application.CreateDetailView(ObjectSpace, Application.FindDetailViewId(type), false, obj);
            }
            e.ShowViewParameters.TargetWindow = TargetWindow.NewWindow;
        }
    }

    public class DeleteObjectsViewController : ViewController
    {
        public DeleteObjectsViewController()
        {
            DeleteAction = new SimpleAction(this, "Delete", "Edit");
            DeleteAction.Caption = "Odstranit";
            DeleteAction.ImageName = "MenuBar_Delete";
            DeleteAction.ConfirmationMessage = "Opravdu chcete odstranit vybrané objekty?";
            DeleteAction.SelectionDependencyType = SelectionDependencyType.RequireMultipleObjects;
            DeleteAction.Execute += DeleteAction_Execute;
            TypeOfView = typeof(ObjectView);
            RegisterActions(DeleteAction);
        }

        public SimpleAction DeleteAction { get; private set; }

        protected override void OnActivated()
        {
            base.OnActivated();
            DeleteAction.Active.SetItemValue("AllowDelete", View.AllowDelete.ResultValue);
        }

        private void DeleteAction_Execute(object sender, SimpleActionExecuteEventArgs e)
        {
            List<object> objects = e.SelectedObjects.Cast<object>().ToList();
            ListView listView = View as ListView;
            foreach (object obj in objects)
            {
                if (listView != null) listView.CollectionSource.Remove(obj);
                ObjectSpace.Delete(obj);
            }
            if (View.IsRoot)
            {
                ObjectSpace.CommitChanges();
                if (View is DetailView && Frame is Window) ((Window)Frame).Close();
                else View.Refresh();
            }
        }
    }

    /// <summary>Save, Save and Close and Cancel of a root detail view; saving validates the rules first.</summary>
    public class ModificationsController : ViewController
    {
        public ModificationsController()
        {
            SaveAction = new SimpleAction(this, "Save", "Save");
            SaveAction.Caption = "Uložit";
            SaveAction.ImageName = "MenuBar_Save";
            SaveAction.Execute += delegate { Save(); };
            SaveAndCloseAction = new SimpleAction(this, "SaveAndClose", "Save");
            SaveAndCloseAction.Caption = "Uložit a zavřít";
            SaveAndCloseAction.ImageName = "MenuBar_SaveAndClose";
            SaveAndCloseAction.Execute += delegate
            {
                Save();
                Window window = Frame as Window;
                if (window != null && !window.IsMain) window.Close();
            };
            CancelAction = new SimpleAction(this, "Cancel", "Edit");
            CancelAction.Caption = "Zrušit změny";
            CancelAction.ImageName = "MenuBar_Cancel";
            CancelAction.Execute += delegate
            {
                ObjectSpace.Rollback();
                View.Refresh();
            };
            TargetViewType = ViewType.DetailView;
            TargetViewNesting = Nesting.Root;
            RegisterActions(SaveAction, SaveAndCloseAction, CancelAction);
        }

        public SimpleAction SaveAction { get; private set; }
        public SimpleAction SaveAndCloseAction { get; private set; }
        public SimpleAction CancelAction { get; private set; }

        protected override void OnActivated()
        {
            base.OnActivated();
            ObjectSpace.ModifiedChanged += ObjectSpace_ModifiedChanged;
            UpdateEnabled();
        }

        protected override void OnDeactivated()
        {
            ObjectSpace.ModifiedChanged -= ObjectSpace_ModifiedChanged;
            base.OnDeactivated();
        }

        private void ObjectSpace_ModifiedChanged(object sender, EventArgs e) { UpdateEnabled(); }

        private void UpdateEnabled()
        {
            bool modified = ObjectSpace.IsModified;
            SaveAction.Enabled.SetItemValue("Modified", modified);
            SaveAndCloseAction.Enabled.SetItemValue("Modified", modified);
            CancelAction.Enabled.SetItemValue("Modified", modified);
        }

        /// <summary>Validates the object space's changed objects against the Save rules, then commits.</summary>
        public void Save()
        {
            // Validation runs only through this direct call. In XAF it hangs on the object space's
            // Committing event, so every commit is checked, not just a commit made by these
            // actions.
            Validation.Validator.ValidateForSave(ObjectSpace, View.CurrentObject);
            ObjectSpace.CommitChanges();
            View.Refresh();
        }
    }

    public class RefreshController : ViewController
    {
        public RefreshController()
        {
            RefreshAction = new SimpleAction(this, "Refresh", "View");
            RefreshAction.Caption = "Obnovit";
            RefreshAction.ImageName = "MenuBar_Refresh";
            RefreshAction.Execute += delegate
            {
                if (View.ObjectSpace != null) View.ObjectSpace.Refresh();
                View.Refresh();
            };
            TargetViewNesting = Nesting.Root;
            RegisterActions(RefreshAction);
        }

        public SimpleAction RefreshAction { get; private set; }
    }

    public class CustomProcessListViewSelectedItemEventArgs : HandledEventArgs
    {
        public CustomProcessListViewSelectedItemEventArgs(SimpleActionExecuteEventArgs innerArgs) { InnerArgs = innerArgs; }
        public SimpleActionExecuteEventArgs InnerArgs { get; private set; }
    }

    /// <summary>Opens the focused object of a list view (double click, Enter or the action).</summary>
    public class ListViewProcessCurrentObjectController : ViewController
    {
        public ListViewProcessCurrentObjectController()
        {
            ProcessCurrentObjectAction = new SimpleAction(this, "ListViewShowObject", "ListView");
            ProcessCurrentObjectAction.Caption = "Otevřít";
            ProcessCurrentObjectAction.ImageName = "MenuBar_Open";
            ProcessCurrentObjectAction.SelectionDependencyType = SelectionDependencyType.RequireSingleObject;
            ProcessCurrentObjectAction.Execute += ProcessCurrentObjectAction_Execute;
            TargetViewType = ViewType.ListView;
            RegisterActions(ProcessCurrentObjectAction);
        }

        public SimpleAction ProcessCurrentObjectAction { get; private set; }
        public event EventHandler<CustomProcessListViewSelectedItemEventArgs> CustomProcessSelectedItem;

        protected override void OnActivated()
        {
            base.OnActivated();
            ((ListView)View).Editor.ProcessSelectedItem += Editor_ProcessSelectedItem;
        }

        protected override void OnDeactivated()
        {
            ((ListView)View).Editor.ProcessSelectedItem -= Editor_ProcessSelectedItem;
            base.OnDeactivated();
        }

        private void Editor_ProcessSelectedItem(object sender, EventArgs e)
        {
            if (ProcessCurrentObjectAction.Active.ResultValue && ProcessCurrentObjectAction.Enabled.ResultValue)
                ProcessCurrentObjectAction.DoExecute();
        }

        private void ProcessCurrentObjectAction_Execute(object sender, SimpleActionExecuteEventArgs e)
        {
            CustomProcessListViewSelectedItemEventArgs args = new CustomProcessListViewSelectedItemEventArgs(e);
            if (CustomProcessSelectedItem != null) CustomProcessSelectedItem(this, args);
            if (args.Handled || View.CurrentObject == null) return;
            ViewOpener.ShowDetailView(View, View.CurrentObject, e.ShowViewParameters);
        }
    }

    /// <summary>The [ListViewFilter] filters of the list's class as a choice; the chosen criterion is kept under "ListViewFilter".</summary>
    public class FilterController : ViewController
    {
        public const string FilterKey = "ListViewFilter";

        public FilterController()
        {
            SetFilterAction = new SingleChoiceAction(this, "SetFilter", "Filters");
            SetFilterAction.Caption = "Filtr";
            SetFilterAction.ImageName = "Action_Filter";
            SetFilterAction.Execute += SetFilterAction_Execute;
            TargetViewType = ViewType.ListView;
            RegisterActions(SetFilterAction);
        }

        public SingleChoiceAction SetFilterAction { get; private set; }

        protected override void OnActivated()
        {
            base.OnActivated();
            SetFilterAction.Items.Clear();
            ChoiceActionItem defaultItem = null;
            var filters = ModelAttributes.Find(View.ObjectType, "ListViewFilterAttribute")
                .Select((data, order) => new { Data = data, Order = order, Index = ModelAttributes.Named(data, "Index") as int? ?? 0 })
                .OrderBy(f => f.Index).ThenBy(f => f.Order);
            foreach (var filter in filters)
            {
                string caption = (string)ModelAttributes.Arg(filter.Data, 0);
                ChoiceActionItem item = new ChoiceActionItem(caption, ModelAttributes.Arg(filter.Data, 1) as string);
                item.ImageName = ModelAttributes.Named(filter.Data, "ImageName") as string;
                SetFilterAction.Items.Add(item);
                if (Equals(ModelAttributes.Arg(filter.Data, 2), true) && defaultItem == null) defaultItem = item;
            }
            SetFilterAction.Active.SetItemValue("HasFilters", SetFilterAction.Items.Count > 0);
            if (SetFilterAction.Items.Count > 0) ApplyFilter(defaultItem ?? SetFilterAction.Items[0]);
        }

        private void SetFilterAction_Execute(object sender, SingleChoiceActionExecuteEventArgs e)
        {
            ApplyFilter(e.SelectedChoiceActionItem);
        }

        private void ApplyFilter(ChoiceActionItem item)
        {
            SetFilterAction.SelectedItem = item;
            ((ListView)View).CollectionSource.Criteria[FilterKey] = CriteriaOperator.Parse(item.Data as string);
        }
    }

    public class CustomizeWindowStatusMessagesEventArgs : EventArgs
    {
        public CustomizeWindowStatusMessagesEventArgs(List<string> statusMessages) { StatusMessages = statusMessages; }
        public List<string> StatusMessages { get; private set; }
    }

    /// <summary>Keeps the window's caption (view caption - application title) and its status messages.</summary>
    public class WindowTemplateController : WindowController
    {
        public event EventHandler<CustomizeWindowStatusMessagesEventArgs> CustomizeWindowStatusMessages;

        protected override void OnActivated()
        {
            base.OnActivated();
            Window.ViewChanged += Window_ViewChanged;
            Window.TemplateChanged += Window_ViewChanged;
        }

        protected override void OnDeactivated()
        {
            Window.ViewChanged -= Window_ViewChanged;
            Window.TemplateChanged -= Window_ViewChanged;
            base.OnDeactivated();
        }

        private void Window_ViewChanged(object sender, EventArgs e)
        {
            UpdateWindowCaption();
            UpdateWindowStatusMessage();
        }

        public void UpdateWindowCaption()
        {
            IWindowTemplate template = Window.Template as IWindowTemplate;
            if (template == null) return;
            string title = Application.ApplicationName;
            template.SetCaption(Window.View != null && !string.IsNullOrEmpty(Window.View.Caption)
                ? Window.View.Caption + (string.IsNullOrEmpty(title) ? "" : " - " + title) : title);
        }

        /// <summary>The handlers may change the messages; the template shows them in its status bar.</summary>
        public void UpdateWindowStatusMessage()
        {
            IWindowTemplate template = Window.Template as IWindowTemplate;
            if (template == null) return;
            List<string> messages = new List<string>();
            CustomizeWindowStatusMessagesEventArgs args = new CustomizeWindowStatusMessagesEventArgs(messages);
            template.SetStatus(new string[0]);
            if (CustomizeWindowStatusMessages != null) CustomizeWindowStatusMessages(this, args);
            template.SetStatus(args.StatusMessages);
        }
    }

    /// <summary>The main window's navigation: an item per navigation item of the model; executing one shows its view.</summary>
    public class ShowNavigationItemController : WindowController
    {
        public ShowNavigationItemController()
        {
            ShowNavigationItemAction = new SingleChoiceAction(this, "ShowNavigationItem", "ViewsNavigation");
            ShowNavigationItemAction.Caption = "Navigace";
            ShowNavigationItemAction.Execute += ShowNavigationItemAction_Execute;
            TargetWindowType = WindowType.Main;
            RegisterActions(ShowNavigationItemAction);
        }

        public SingleChoiceAction ShowNavigationItemAction { get; private set; }
        public event EventHandler ItemsInitialized;

        protected override void OnActivated()
        {
            base.OnActivated();
            ShowNavigationItemAction.Items.Clear();
            foreach (IModelNavigationItem item in Application.Model.NavigationItems)
                ShowNavigationItemAction.Items.Add(CreateItem(item));
            OnItemsInitialized();
        }

        private ChoiceActionItem CreateItem(IModelNavigationItem model)
        {
            ChoiceActionItem item = new ChoiceActionItem(model.Id, model.Caption, model.ViewId);
            item.ImageName = model.ImageName;
            foreach (IModelNavigationItem child in model.Items)
                item.Items.Add(CreateItem(child));
            return item;
        }

        protected virtual void OnItemsInitialized()
        {
            if (ItemsInitialized != null) ItemsInitialized(this, EventArgs.Empty);
        }

        private void ShowNavigationItemAction_Execute(object sender, SingleChoiceActionExecuteEventArgs e)
        {
            string viewId = e.SelectedChoiceActionItem != null ? e.SelectedChoiceActionItem.Data as string : null;
            if (string.IsNullOrEmpty(viewId)) return;
            e.ShowViewParameters.CreatedView = Application.CreateView(viewId);
            e.ShowViewParameters.TargetWindow = TargetWindow.Current;
        }

        /// <summary>The first item that shows a view (the start-up view of the main window).</summary>
        public ChoiceActionItem FindStartupItem()
        {
            // Takes the first active item that has a view. XAF instead starts with the navigation
            // item that the model names as its startup item.
            return FindFirst(ShowNavigationItemAction.Items);
        }

        private static ChoiceActionItem FindFirst(IEnumerable<ChoiceActionItem> items)
        {
            foreach (ChoiceActionItem item in items)
            {
                if (item.Active.ResultValue && !string.IsNullOrEmpty(item.Data as string)) return item;
                ChoiceActionItem child = FindFirst(item.Items);
                if (child != null) return child;
            }
            return null;
        }
    }

    /// <summary>OK and Cancel of a dialog window; created on request, not for every frame.</summary>
    public class DialogController : WindowController
    {
        public DialogController()
        {
            AcceptAction = new SimpleAction(this, "DialogOK", "PopupActions");
            AcceptAction.Caption = "OK";
            // Only closes the window with OK. XAF's dialog controller by default (SaveOnAccept)
            // also commits the dialog view's object space on accept, which this stub never does.
            AcceptAction.Execute += delegate { CloseWindow(System.Windows.Forms.DialogResult.OK); };
            CancelAction = new SimpleAction(this, "DialogCancel", "PopupActions");
            CancelAction.Caption = "Storno";
            CancelAction.Execute += delegate { CloseWindow(System.Windows.Forms.DialogResult.Cancel); };
            RegisterActions(AcceptAction, CancelAction);
        }

        public SimpleAction AcceptAction { get; private set; }
        public SimpleAction CancelAction { get; private set; }

        private void CloseWindow(System.Windows.Forms.DialogResult result)
        {
            if (Window.Form != null) Window.Form.DialogResult = result;
            Window.Close();
        }
    }
}
