using System.Windows.Forms;
using DevExpress.ExpressApp;
using DevExpress.ExpressApp.Win;
using IRMonitor.Module.Properties;
using DevExpress.XtraBars;
using DevExpress.ExpressApp.Templates;
using IRMonitor.Module.Win.FinancialManagement;
using IRMonitor.Module.BusinessLogicLayer;
using IRMonitor.Module.DatabaseLayer;

namespace IRMonitor.Module.Win.ViewStrategy
{
    /// <summary>
    /// Opens each view in its own window by inheriting the framework's multiple-window behaviour
    /// unchanged.
    /// </summary>
    public class IRMViewStrategy : ShowInMultipleWindowsStrategy
    {
        public IRMViewStrategy(XafApplication application) : base(application)
        { }
    }
}
