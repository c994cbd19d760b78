/*
 * Declares an XAF module that loads its model differences from an embedded resource and requires
 * the IRMonitor module and the conditional-appearance module to be loaded with it.
 */
using System.ComponentModel;
using DevExpress.ExpressApp;
using DevExpress.ExpressApp.DC;

namespace IRMonitor.JournalSync
{
    public sealed class JournalSyncModule : ModuleBase
    {
        private IContainer components;

        public JournalSyncModule()
        {
            this.ModelDifferenceResourceName = "IRMonitor.JournalSync.Model.DesignedDiffs";
            
            InitializeComponent();
        }
        protected override void Dispose(bool disposing)
        {
            if(disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
            this.RequiredModuleTypes.Add(typeof(IRMonitor.Module.IRMonitorModule));
            this.RequiredModuleTypes.Add(typeof(DevExpress.ExpressApp.ConditionalAppearance.ConditionalAppearanceModule));
        }
	}
}
