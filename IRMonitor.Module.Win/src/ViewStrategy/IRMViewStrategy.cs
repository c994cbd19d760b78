/*
 * View strategy that shows views in multiple windows and only passes the application to its base.
 */
using System.Windows.Forms;
using DevExpress.ExpressApp;
using DevExpress.ExpressApp.Win;
using DevExpress.XtraBars;
using DevExpress.ExpressApp.Templates;

namespace IRMonitor.Module.Win.ViewStrategy
{
    public class IRMViewStrategy : ShowInMultipleWindowsStrategy
    {
        public IRMViewStrategy(XafApplication application) : base(application)
        { }
    }
}
