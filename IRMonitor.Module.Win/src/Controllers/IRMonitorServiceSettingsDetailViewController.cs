/*
 * Keeps the window status message in step with saved IRMonitorServiceSettings. While a detail view
 * of that type is active, every commit of its object space asks the frame's window template
 * controller to rebuild the status message. The handler is attached on activation and removed on
 * deactivation, so commits made after the view closes are not tracked.
 */
using System;
using DevExpress.ExpressApp;
using DevExpress.ExpressApp.Actions;
using DevExpress.ExpressApp.Editors;
using DevExpress.ExpressApp.Model;
using DevExpress.ExpressApp.SystemModule;
using DevExpress.ExpressApp.Utils;
using DevExpress.ExpressApp.Xpo;
using DevExpress.Utils;
using DevExpress.Xpo;
using IRMonitor.ApplicationCore;
using IRMonitor.Module.BusinessObjects;

namespace IRMonitor.Module.Win.Controllers
{
    /// <summary>
    /// Limited to detail views of IRMonitorServiceSettings.
    /// </summary>
    public class IRMonitorServiceSettingsDetailViewController : ViewController
    {
        private System.ComponentModel.IContainer components;

        public IRMonitorServiceSettingsDetailViewController()
        {
            InitializeComponent();
            RegisterActions(components);
        }

        private void IRMonitorServiceSettingsDetailViewController_Activated(object sender, EventArgs e)
        {
            // Each commit of the settings refreshes the window status message.
            ObjectSpace.Committed += new EventHandler(ObjectSpace_Committed);
        }

        private void IRMonitorServiceSettingsDetailViewController_Deactivated(object sender, EventArgs e)
        {
            // Removing a new delegate instance works because it matches the handler added in
            // Activated by target and method.
            ObjectSpace.Committed -= new EventHandler(ObjectSpace_Committed);
        }

        private void ObjectSpace_Committed(object sender, EventArgs e)
        {
            // Runs after the commit, so the status message reads the saved settings.
            Frame.GetController<WindowTemplateController>().UpdateWindowStatusMessage();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Type, view kind and view class together restrict activation to IRMonitorServiceSettings
        /// detail views.
        /// </summary>
        private void InitializeComponent()
        {
            this.TargetObjectType = typeof(IRMonitorServiceSettings);
            this.TargetViewType = ViewType.DetailView;
            this.TypeOfView = typeof(DetailView);
            this.Activated += new EventHandler(this.IRMonitorServiceSettingsDetailViewController_Activated);
            this.Deactivated += new EventHandler(this.IRMonitorServiceSettingsDetailViewController_Deactivated);
        }
    }
}
