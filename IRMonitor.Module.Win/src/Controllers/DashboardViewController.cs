/*
 * Adds database backup and restore actions to the Dashboard view and keeps the view refreshed when
 * the frame's refresh action runs. Activation attaches a handler to the refresh action and
 * switches both actions off unless the connection type is SQLCE; deactivation detaches the handler
 * again. Each action starts the separate IRMonitor.BackupRestore.exe tool from this assembly's
 * folder with its own switch plus /restart, and this controller does not wait for the tool to
 * finish.
 */
using System;
using System.ComponentModel;
using DevExpress.ExpressApp;
using DevExpress.ExpressApp.Actions;
using DevExpress.ExpressApp.Editors;
using DevExpress.ExpressApp.Model;
using DevExpress.ExpressApp.SystemModule;
using DevExpress.ExpressApp.Utils;
using DevExpress.ExpressApp.Xpo;
using DevExpress.Utils;
using DevExpress.Xpo;
using TorvoVan.US.Client;
using IRMonitor.ApplicationCore;
using System.Diagnostics;
using System.Reflection;
using System.IO;

namespace IRMonitor.Module.Win.Controllers
{
    public partial class DashboardViewController : ViewController
    {
        /// <summary>
        /// Owns both actions, which InitializeComponent creates with this container, so Dispose
        /// releases them together.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private SimpleAction saBackup;
        private SimpleAction saRestore;

        /// <summary>
        /// Activates only for the view with Id "Dashboard", as set in InitializeComponent.
        /// </summary>
        public DashboardViewController()
        {
            InitializeComponent();
            RegisterActions(components);
        }

        private void DashboardViewController_Activated(object sender, EventArgs e)
        {
            // The refresh controller may be absent from the frame; then no handler is attached,
            // and Deactivated repeats the same check.
            RefreshController refreshController = Frame.GetController<RefreshController>();
            if (refreshController != null)
            {
                // Attached on each activation and detached on each deactivation, so the handler
                // never runs twice for one refresh.
                refreshController.RefreshAction.Executed += new EventHandler<ActionBaseEventArgs>(RefreshAction_Executed);
            }
            // Backup and restore stay available only for an SQLCE connection, compared
            // case-insensitively; any other value deactivates both actions.
            if (String.Compare(ApplicationCore.ApplicationCore.ConnectionType, "SQLCE", true) != 0)
            {
                saBackup.Active.SetItemValue(String.Empty, false);
                saRestore.Active.SetItemValue(String.Empty, false);
            }
        }

        private void DashboardViewController_Deactivated(object sender, EventArgs e)
        {
            RefreshController refreshController = Frame.GetController<RefreshController>();
            if (refreshController !=null)
            {
                // A new delegate instance still removes the handler added in Activated, because
                // delegates compare equal when they have the same target and method.
                refreshController.RefreshAction.Executed -= new EventHandler<ActionBaseEventArgs>(RefreshAction_Executed);
            }
        }

        private void RefreshAction_Executed(object sender, ActionBaseEventArgs e)
        {
            // Runs after the standard refresh has finished, so the dashboard items are rebuilt
            // from the refreshed data.
            View.Refresh();
        }

        private void saBackup_Execute(object sender, SimpleActionExecuteEventArgs e)
        {
            // The tool is looked up beside this module's assembly, not in the working directory,
            // so it must ship in the same folder.
            string executePath = Assembly.GetAssembly(this.GetType()).Location;
            // For example, an assembly at C:\App\IRMonitor.Module.Win.dll resolves to
            // C:\App\IRMonitor.BackupRestore.exe.
            executePath = Path.GetDirectoryName(executePath);
            executePath = Path.Combine(executePath, "IRMonitor.BackupRestore.exe");
            // Process.Start returns without waiting for the tool; a missing executable throws
            // Win32Exception.
            Process.Start(executePath, "/backup /restart");
        }

        private void saRestore_Execute(object sender, SimpleActionExecuteEventArgs e)
        {
            // Same launch as backup, differing only in the /restore switch.
            string executePath = Assembly.GetAssembly(this.GetType()).Location;
            executePath = Path.GetDirectoryName(executePath);
            executePath = Path.Combine(executePath, "IRMonitor.BackupRestore.exe");
            Process.Start(executePath, "/restore /restart");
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
        /// Only saRestore names the Dashboard view, but both actions belong to this controller,
        /// which activates only for that view, so both appear there.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.saBackup = new SimpleAction(this.components);
            this.saRestore = new SimpleAction(this.components);
            // 
            // saBackup
            // 
            this.saBackup.Caption = "Zálohovat databázi";
            this.saBackup.ConfirmationMessage = null;
            this.saBackup.Id = "saBackup";
            this.saBackup.ImageName = "backup";
            this.saBackup.Shortcut = null;
            this.saBackup.Tag = null;
            this.saBackup.TargetObjectsCriteria = null;
            this.saBackup.TargetViewId = null;
            this.saBackup.ToolTip = null;
            this.saBackup.TypeOfView = null;
            this.saBackup.Execute += new SimpleActionExecuteEventHandler(this.saBackup_Execute);
            // 
            // saRestore
            // 
            this.saRestore.Caption = "Obnovit databázi";
            this.saRestore.ConfirmationMessage = null;
            this.saRestore.Id = "saRestore";
            this.saRestore.ImageName = "restore";
            this.saRestore.Shortcut = null;
            this.saRestore.Tag = null;
            this.saRestore.TargetObjectsCriteria = null;
            this.saRestore.TargetViewId = "Dashboard";
            this.saRestore.ToolTip = null;
            this.saRestore.TypeOfView = null;
            this.saRestore.Execute += new SimpleActionExecuteEventHandler(this.saRestore_Execute);
            // 
            // DashboardViewController
            // 
            this.TargetViewId = "Dashboard";
            this.Activated += new EventHandler(this.DashboardViewController_Activated);
            this.Deactivated += new EventHandler(this.DashboardViewController_Deactivated);
        }
    }
}
