/*
 * Extends the navigation controller so that license parameters can remove navigation entries.
 * After the base class builds the navigation items, OnItemsInitialized queries ClientLicenseHelper
 * and removes items whose condition is false. Removal is one-way: a true result leaves an item as
 * it is and never restores one.
 */
using System;
using System.ComponentModel;
using DevExpress.ExpressApp;
using DevExpress.ExpressApp.Actions;
using DevExpress.ExpressApp.Editors;
using DevExpress.ExpressApp.Model;
using DevExpress.ExpressApp.SystemModule;
using DevExpress.ExpressApp.Utils;
using DevExpress.Utils;
using TorvoVan.LS.Client.Helpers;
using TorvoVan.US.Client;
using IRMonitor.ApplicationCore;

namespace IRMonitor.Module.Win.Controllers
{
    public class HideItemWindowController : ShowNavigationItemController
    {
        private System.ComponentModel.IContainer components;

        public HideItemWindowController()
        {
            InitializeComponent();
            RegisterActions(components);
        }

        protected override void OnActivated()
        {
            // Wrapping the base activation in BeginUpdate and EndUpdate batches the item rebuild
            // and the removals that OnItemsInitialized makes during it.
            ShowNavigationItemAction.BeginUpdate();
            base.OnActivated();
            ShowNavigationItemAction.EndUpdate();
        }

        protected override void OnItemsInitialized()
        {
            base.OnItemsInitialized();

            // The comparisons are exact strings. The settings list stays only when USE_SIMPLE_MODE
            // is "0", so any other value, including a missing one, hides it.
            SetNavigationTabItemVisibility("IRMonitorServiceSettings_ListView", ClientLicenseHelper.GetParameterValue("USE_SIMPLE_MODE") == "0");
            // Here the test is inverted. User management entries are removed only when the
            // parameter is exactly "0", and any other value keeps them.
            SetNavigationTabItemVisibility("User_ListView", ClientLicenseHelper.GetParameterValue("USER_MANAGEMENT_ENABLED") != "0");
            SetNavigationTabItemVisibility("MyDetails", ClientLicenseHelper.GetParameterValue("USER_MANAGEMENT_ENABLED") != "0");
            // This item stays if either of the two named modules is active.
            SetNavigationTabItemVisibility("EACSettings_ListView", ClientLicenseHelper.IsModuleActive("S3") || ClientLicenseHelper.IsModuleActive("POHODA2011"));
            // The item needs OU_ENABLED to be exactly "1", so a missing parameter hides it.
            SetNavigationTabItemVisibility("OrganizacniJednotka_ListView", ClientLicenseHelper.GetParameterValue("OU_ENABLED") == "1");
        }

        /// <summary>
        /// This works on the top-level items, removing the first one whose Id matches tabID
        /// ignoring case. Passing true does nothing.
        /// </summary>
        private void SetNavigationTabVisibility(string tabID, bool visible)
        {
            if (!visible)
            {
                for (int i = 0; i < ShowNavigationItemAction.Items.Count; i++)
                {
                    if (String.Compare(tabID, ShowNavigationItemAction.Items[i].Id, true) == 0)
                    {
                        ShowNavigationItemAction.Items.RemoveAt(i);
                        break;
                    }
                }
            }
        }

        private void SetNavigationTabItemVisibility(string itemID, bool visible)
        {
            if (!visible)
            {
                for (int i = 0; i < ShowNavigationItemAction.Items.Count; i++)
                {
                    // Only the children of each top-level item are searched. Iterating backwards
                    // keeps the indexes valid when an item is removed.
                    for (int j = ShowNavigationItemAction.Items[i].Items.Count - 1; j >= 0; j--)
                    {
                        ChoiceActionItem cai = ShowNavigationItemAction.Items[i].Items[j];
                        if (String.Compare(itemID, cai.Id, true) == 0)
                        {
                            ShowNavigationItemAction.Items[i].Items.Remove(cai);
                            // The break stops the search in this group only. A matching id under
                            // another top-level item is removed as well.
                            break;
                        }
                    }
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
    }
}
