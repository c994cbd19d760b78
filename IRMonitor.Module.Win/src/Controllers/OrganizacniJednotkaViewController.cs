/*
 * Allows editing and creating OrganizacniJednotka objects only while the client license parameter
 * OU_ENABLED equals "1". On activation the controller subscribes to the view's current-object
 * change and also evaluates once at that moment. This way the "License" entries of AllowEdit and
 * AllowNew are set for the first object and refreshed for each one selected afterwards.
 */
using System;
using System.ComponentModel;
using DevExpress.ExpressApp;
using DevExpress.ExpressApp.Actions;
using DevExpress.Persistent.Base;
using TorvoVan.LS.Client.Helpers;

namespace IRMonitor.Module.Win.Controllers
{
    public partial class OrganizacniJednotkaViewController : ViewController
    {
        public OrganizacniJednotkaViewController()
        {
            InitializeComponent();

            // Target required Views (via the TargetXXX properties) and create their Actions.
            RegisterActions(components);
        }
        private void OrganizacniJednotkaViewController_Activated(object sender, EventArgs e)
        {
            this.View.CurrentObjectChanged += new EventHandler(UpdateViewStateEventHandler);
            UpdateViewStateEventHandler(sender, e);
        }

        private void UpdateViewStateEventHandler(object sender, EventArgs e)
        {
            View.AllowEdit.SetItemValue("License", ClientLicenseHelper.GetParameterValue("OU_ENABLED") == "1");
            View.AllowNew.SetItemValue("License", ClientLicenseHelper.GetParameterValue("OU_ENABLED") == "1");
        }
    }
}
