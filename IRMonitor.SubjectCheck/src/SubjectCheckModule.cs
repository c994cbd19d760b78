/*
 * Declares the XAF module for this assembly: it loads its model differences from an embedded
 * resource and requires the IRMonitor module and the Windows Forms system module.
 */
using DevExpress.ExpressApp;
using DevExpress.ExpressApp.Win.SystemModule;

namespace IRMonitor.SubjectCheck
{
    public sealed class SubjectCheckModule : ModuleBase
    {
        private System.ComponentModel.IContainer components;

        public SubjectCheckModule()
        {
            ModelDifferenceResourceName = "IRMonitor.SubjectCheck.Model.DesignedDiffs";
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            //
            // SubjectCheckModule
            //
            RequiredModuleTypes.Add(typeof(IRMonitor.Module.IRMonitorModule));
            RequiredModuleTypes.Add(typeof(SystemWindowsFormsModule));
        }
    }
}
