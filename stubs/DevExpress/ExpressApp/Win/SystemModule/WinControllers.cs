// Stand-in for the DevExpress XAF framework (not available here): the Windows Forms system module and its
// controllers: opening the object of a reference editor, and the model editor and dashboard organiser
// actions, which the stand-in keeps inactive because it has neither of them.
using System;
using System.Linq;
using DevExpress.ExpressApp.Actions;
using DevExpress.ExpressApp.Editors;
using DevExpress.ExpressApp.SystemModule;

namespace DevExpress.ExpressApp.Win.SystemModule
{
    public sealed class SystemWindowsFormsModule : ModuleBase
    {
    }

    /// <summary>Opens the object that the focused reference editor of a detail view points to.</summary>
    public class OpenObjectController : ViewController
    {
        public OpenObjectController()
        {
            OpenObjectAction = new SimpleAction(this, "OpenObject", "OpenObject");
            OpenObjectAction.Caption = "Otevřít objekt";
            OpenObjectAction.ImageName = "Action_Open_Object";
            OpenObjectAction.Execute += OpenObjectAction_Execute;
            TargetViewType = ViewType.DetailView;
            RegisterActions(OpenObjectAction);
        }

        public SimpleAction OpenObjectAction { get; private set; }

        /// <summary>The reference editor last focused, else the first with a value.</summary>
        private object FindReferencedObject()
        {
            DetailView view = (DetailView)View;
            Editors.LookupPropertyEditor editor = Editors.LookupPropertyEditor.LastFocused;
            if (editor == null || editor.View != view)
                editor = view.GetItems<Editors.LookupPropertyEditor>().FirstOrDefault(e => e.PropertyValue != null);
            return editor != null ? editor.PropertyValue : null;
        }

        protected override void OnActivated()
        {
            base.OnActivated();
            OpenObjectAction.Active.SetItemValue("HasReferences", ((DetailView)View).GetItems<Editors.LookupPropertyEditor>().Any());
        }

        private void OpenObjectAction_Execute(object sender, SimpleActionExecuteEventArgs e)
        {
            object obj = FindReferencedObject();
            if (obj == null) return;
            IObjectSpace objectSpace = Application.CreateObjectSpace();
            object target = objectSpace.GetObject(obj);
            e.ShowViewParameters.CreatedView = Application.CreateDetailView(objectSpace, Application.FindDetailViewId(target.GetType()), true, target);
            e.ShowViewParameters.TargetWindow = TargetWindow.NewWindow;
        }
    }

    public class EditModelController : WindowController
    {
        public EditModelController()
        {
            EditModelAction = new SimpleAction(this, "EditModel", "Tools");
            EditModelAction.Caption = "Upravit model";
            EditModelAction.Active.SetItemValue("No model editor", false);
            RegisterActions(EditModelAction);
        }

        public SimpleAction EditModelAction { get; private set; }
    }

    public class DashboardCustomizationController : ViewController
    {
        public DashboardCustomizationController()
        {
            OrganizeDashboardAction = new SimpleAction(this, "OrganizeDashboard", "View");
            OrganizeDashboardAction.Caption = "Uspořádat";
            OrganizeDashboardAction.Active.SetItemValue("No dashboard organiser", false);
            RegisterActions(OrganizeDashboardAction);
        }

        public SimpleAction OrganizeDashboardAction { get; private set; }
    }
}
