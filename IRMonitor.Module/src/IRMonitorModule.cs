/*
 * Defines the application module. Its constructor names the embedded resource that holds the
 * designed model differences, then runs InitializeComponent, which registers SimpleUser as an
 * extra exported type and adds the system, business class library customization and conditional
 * appearance modules as required modules.
 */
using DevExpress.ExpressApp;
using DevExpress.Data.Filtering;
using DevExpress.Persistent.Base;
using DevExpress.ExpressApp.Security;
using DevExpress.ExpressApp.Security.Strategy;
using DevExpress.ExpressApp.Updating;
using DevExpress.Persistent.BaseImpl;
using IRMonitor.Module.BusinessObjects;
using DevExpress.Xpo;
using DevExpress.ExpressApp.Model;
using DevExpress.ExpressApp.SystemModule;
using DevExpress.ExpressApp.Objects;
using DevExpress.ExpressApp.ConditionalAppearance;

namespace IRMonitor.Module
{
    // For more typical usage scenarios, be sure to check out http://documentation.devexpress.com/#Xaf/DevExpressExpressAppModuleBaseTopic.
    public sealed partial class IRMonitorModule : DevExpress.ExpressApp.ModuleBase
    {
        public IRMonitorModule()
        {
            ModelDifferenceResourceName = "IRMonitor.Module.Model.DesignedDiffs";
            InitializeComponent();
        }

    }
}
