/*
 * Keeps conditional appearance rules from being applied to rows that are currently selected in a
 * list view. OnActivated subscribes to the frame's AppearanceController event and OnDeactivated
 * unsubscribes, so the handler only runs while this list view is active. For each appearance
 * request, the handler checks whether the target object is among the view's selected objects.
 */
using System;
using System.Windows.Forms;
using System.Linq;
using DevExpress.Utils;
using DevExpress.ExpressApp;
using DevExpress.ExpressApp.Actions;
using DevExpress.ExpressApp.Editors;
using DevExpress.ExpressApp.Model;
using DevExpress.ExpressApp.Xpo;
using DevExpress.ExpressApp.DC;
using DevExpress.ExpressApp.Utils;
using DevExpress.ExpressApp.Win.Editors;
using DevExpress.ExpressApp.ConditionalAppearance;
using IRMonitor.Module.BusinessObjects;
using DevExpress.Xpo;

namespace IRMonitor.Module.Win.Controllers
{
    public class AppearanceViewController : ViewController<DevExpress.ExpressApp.ListView>
    {
        protected override void OnActivated()
        {
            base.OnActivated();
            // Removal in OnDeactivated works with a new delegate instance because delegates
            // compare equal by target and method.
            this.Frame.GetController<AppearanceController>().CustomApplyAppearance += new EventHandler<ApplyAppearanceEventArgs>(AppearanceController_CustomApplyAppearance);
        }
        protected override void OnDeactivated()
        {
            this.Frame.GetController<AppearanceController>().CustomApplyAppearance -= new EventHandler<ApplyAppearanceEventArgs>(AppearanceController_CustomApplyAppearance);
            base.OnDeactivated();
        }
        private void AppearanceController_CustomApplyAppearance(object sender, ApplyAppearanceEventArgs e)
        {
            // The guard skips requests that carry no context object. Only the first context object
            // is tested. Handled is assigned on every call, so an unselected object sets it back
            // to false.
            if (e.ContextObjects.Length > 0)
                e.Handled = this.View.SelectedObjects.Contains(e.ContextObjects[0]);
        }
    }
}
