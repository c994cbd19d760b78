/*
 * Registers the Windows Forms layer of the application with the XAF framework. The constructor
 * names the embedded model-differences resource, and InitializeComponent declares which other
 * modules XAF must load with this one.
 */
using DevExpress.ExpressApp;
using System.ComponentModel;
using DevExpress.Utils;
using IRMonitor.ApplicationCore;
using DevExpress.Persistent.Base;
using DevExpress.ExpressApp.SystemModule;
using DevExpress.ExpressApp.Security;
using TorvoVan.LS.Client.Helpers;
using DevExpress.ExpressApp.Security.Authentication;
using DevExpress.ExpressApp.Win.Reports;
using DevExpress.ExpressApp.Win;
using DevExpress.ExpressApp.Win.SystemModule;
using DevExpress.ExpressApp.Reports;

namespace IRMonitor.Module.Win {
    [ToolboxItemFilter("Xaf.Platform.Win")]
    public sealed class IRMonitorWindowsFormsModule : ModuleBase {
        private System.ComponentModel.IContainer components;

        public IRMonitorWindowsFormsModule() {
            base.ModelDifferenceResourceName = "IRMonitor.Module.Win.Model.DesignedDiffs";
            InitializeComponent();
        }
        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// XAF loads each type added to RequiredModuleTypes together with this module, so removing
        /// one drops that module's features from the Windows Forms client.
        /// </summary>
        private void InitializeComponent() {
            this.RequiredModuleTypes.Add(typeof(IRMonitorModule));
            this.RequiredModuleTypes.Add(typeof(DevExpress.ExpressApp.Win.SystemModule.SystemWindowsFormsModule));
            this.RequiredModuleTypes.Add(typeof(IRMonitor.JournalSync.JournalSyncModule));
            this.RequiredModuleTypes.Add(typeof(IRMonitor.SubjectCheck.SubjectCheckModule));
            this.RequiredModuleTypes.Add(typeof(DevExpress.ExpressApp.ConditionalAppearance.ConditionalAppearanceModule));
            this.RequiredModuleTypes.Add(typeof(DevExpress.ExpressApp.Reports.Win.ReportsWindowsFormsModule));
        }
    }
}
