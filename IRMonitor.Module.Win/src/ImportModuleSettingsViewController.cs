/*
 * Replaces the standard New and open behaviour of the root list view of ImportModuleSettings with
 * a custom settings dialog. On activation it hooks the list view's selected-item processing and
 * the New action. Opening a row or pressing New shows the dialog, then refreshes the object space
 * so the list reflects changes made there. Deactivation removes the same handlers, so they stay
 * attached only while this view is active.
 */
using System;
using DevExpress.ExpressApp;
using DevExpress.Persistent.Base;
using DevExpress.ExpressApp.Actions;
using DevExpress.ExpressApp.SystemModule;
using DevExpress.ExpressApp.Model;
using IRMonitor.Module.BusinessObjects;
using IRMonitor.Module.Win.CustomForms;

namespace IRMonitor.Module.Win {
    public class ImportModuleSettingsViewController : ViewController {
        private System.ComponentModel.IContainer components;

        public ImportModuleSettingsViewController() {
            InitializeComponent();
            RegisterActions(components);
        }

        /// <summary>
        /// Either controller may be absent from the frame, hence the null checks; handlers attach
        /// only to the controllers that are found.
        /// </summary>
        private void ImportModuleSettingsViewController_Activated(object sender, EventArgs e) {
            ListViewProcessCurrentObjectController listViewController = Frame.GetController<ListViewProcessCurrentObjectController>();
            if (listViewController != null) {
                listViewController.CustomProcessSelectedItem += new EventHandler<CustomProcessListViewSelectedItemEventArgs>(processCurrentObjectController_CustomProcessSelectedItem);
            }
            NewObjectViewController newObjectController = Frame.GetController<NewObjectViewController>();
            if (newObjectController != null) {
                newObjectController.NewObjectAction.Executing += new System.ComponentModel.CancelEventHandler(NewObjectAction_Executing);
                newObjectController.NewObjectAction.ExecuteCanceled += new EventHandler<ActionBaseEventArgs>(NewObjectAction_ExecuteCanceled);
            }
        }

        /// <summary>
        /// Runs after NewObjectAction_Executing has cancelled the action. It passes Guid.Empty
        /// instead of the key of an existing row, then refreshes the object space so the list picks
        /// up any change.
        /// </summary>
        private void NewObjectAction_ExecuteCanceled(object sender, ActionBaseEventArgs e) {
            ImportModuleSettingsForm.ShowImportModuleSettingsDialog(Guid.Empty);
            ObjectSpace.Refresh();
        }

        /// <summary>
        /// Cancelling here stops the framework from creating and showing a new object, which leaves
        /// the cancel handler to show the custom dialog instead.
        /// </summary>
        private void NewObjectAction_Executing(object sender, System.ComponentModel.CancelEventArgs e) {
            e.Cancel = true;
        }

        /// <summary>
        /// Handled = true suppresses the default detail view. The dialog receives the Oid of the
        /// current row, and ObjectSpace.Refresh runs after the dialog call returns, so the list is
        /// reloaded.
        /// </summary>
        void processCurrentObjectController_CustomProcessSelectedItem(object sender, CustomProcessListViewSelectedItemEventArgs e) {
            e.Handled = true;
            ImportModuleSettingsForm.ShowImportModuleSettingsDialog((View.CurrentObject as ImportModuleSettings).Oid);
            ObjectSpace.Refresh();
        }

        /// <summary>
        /// The new delegate instances here still remove the ones added in Activated, because
        /// delegates compare equal when they wrap the same method on the same target.
        /// </summary>
        private void ImportModuleSettingsViewController_Deactivated(object sender, EventArgs e) {
            ListViewProcessCurrentObjectController listViewController = Frame.GetController<ListViewProcessCurrentObjectController>();
            if (listViewController != null) {
                listViewController.CustomProcessSelectedItem -= new EventHandler<CustomProcessListViewSelectedItemEventArgs>(processCurrentObjectController_CustomProcessSelectedItem);
            }
            NewObjectViewController newObjectController = Frame.GetController<NewObjectViewController>();
            if (newObjectController != null) {
                newObjectController.NewObjectAction.Executing -= new System.ComponentModel.CancelEventHandler(NewObjectAction_Executing);
                newObjectController.NewObjectAction.ExecuteCanceled -= new EventHandler<ActionBaseEventArgs>(NewObjectAction_ExecuteCanceled);
            }
        }

        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.TargetObjectType = typeof(ImportModuleSettings);
            this.TargetViewNesting = DevExpress.ExpressApp.Nesting.Root;
            this.TargetViewType = DevExpress.ExpressApp.ViewType.ListView;
            this.TypeOfView = typeof(ListView);
            this.Activated += new System.EventHandler(ImportModuleSettingsViewController_Activated);
            this.Deactivated += new System.EventHandler(ImportModuleSettingsViewController_Deactivated);
        }

        #endregion
    }
}
