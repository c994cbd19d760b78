/*
 * Offers an action that opens a list view of Klient objects in a new modal window, with its own
 * object space and with a dialog controller attached. The action is deactivated as soon as the
 * controller is built, so it stays inactive until that Active entry is set back to true.
 */
using DevExpress.ExpressApp;
using DevExpress.ExpressApp.Actions;
using DevExpress.Persistent.Base;

namespace IRMonitor.Module.Win.Controllers
{
    public partial class KlientListViewController : ViewController
    {
        public KlientListViewController()
        {
            InitializeComponent();

            // Target required Views (via the TargetXXX properties) and create their Actions.
            RegisterActions(components);
            ShowModalListView.Active.SetItemValue("", false);
        }

        private void ShowModalListView_Execute(object sender, SimpleActionExecuteEventArgs e)
        {
            // A separate object space keeps the objects of the modal list apart from the calling
            // view's objects.
            IObjectSpace os = Application.CreateObjectSpace();
            e.ShowViewParameters.CreatedView = Application.CreateListView(os, typeof(BusinessObjects.Klient), true);
            e.ShowViewParameters.TargetWindow = TargetWindow.NewModalWindow;
            e.ShowViewParameters.Context = TemplateContext.View;
            e.ShowViewParameters.CreateAllControllers = true;

            // The dialog controller gives the modal window its accept and cancel handling.
            DevExpress.ExpressApp.SystemModule.DialogController dc = Application.CreateController<DevExpress.ExpressApp.SystemModule.DialogController>();
            e.ShowViewParameters.Controllers.Add(dc);
            
        }
    }
}
