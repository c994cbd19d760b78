/*
 * Deactivates the model editor action and the dashboard organize action in every frame where this
 * controller is active. Both controllers are looked up in the same frame.
 */
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.ExpressApp;
using DevExpress.ExpressApp.Actions;
using DevExpress.ExpressApp.Editors;
using DevExpress.ExpressApp.Model;
using DevExpress.ExpressApp.Xpo;
using DevExpress.ExpressApp.DC;
using DevExpress.ExpressApp.Utils;
using IRMonitor.Module.BusinessObjects;
using DevExpress.Xpo;
using DevExpress.XtraEditors;
using DevExpress.Xpo.DB;
using DevExpress.ExpressApp.SystemModule;
using DevExpress.ExpressApp.Win;
using DevExpress.ExpressApp.Win.SystemModule;

namespace IRMonitor.Module.Win.Controllers
{
    public class DisableEditModelController : ViewController
    {
        protected override void OnActivated()
        {
            base.OnActivated();
            // Active is a list of boolean reasons, and any false entry keeps the action inactive.
            // The entry is added under an empty key and is not removed when the controller
            // deactivates.
            Frame.GetController<EditModelController>().EditModelAction.Active.SetItemValue("", false);
            Frame.GetController<DashboardCustomizationController>().OrganizeDashboardAction.Active.SetItemValue("", false);
        }
    }
}
