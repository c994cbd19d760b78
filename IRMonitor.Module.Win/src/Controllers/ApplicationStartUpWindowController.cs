/*
 * Applies stored start-up settings to the main application form. OnActivated subscribes to
 * TemplateChanged and also calls the handler at once, because the window may already have its
 * form. The handler reads one ApplicationStartUpSettings record by a fixed key through a
 * short-lived object space. It may then create a tray icon and hook the form's Resize event, and
 * may minimize the form. The trayIcon field is shared by the handler's lambdas and Dispose.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using DevExpress.Utils;
using DevExpress.ExpressApp;
using DevExpress.ExpressApp.Actions;
using DevExpress.ExpressApp.Editors;
using DevExpress.ExpressApp.Model;
using DevExpress.ExpressApp.Xpo;
using DevExpress.ExpressApp.DC;
using DevExpress.ExpressApp.Utils;
using DevExpress.ExpressApp.SystemModule;
using DevExpress.Xpo.DB.Exceptions;
using DevExpress.Xpo;
using IRMonitor.Module.BusinessObjects;
using System.Reflection;
using DevExpress.ExpressApp.Layout;
using DevExpress.ExpressApp.Utils.Localization;
using TorvoVan.LS.Client.Helpers;
using DevExpress.Xpo.DB;
using IRMonitor.ApplicationCore;

namespace IRMonitor.Module.Win.Controllers
{
    /// <summary>
    /// Targets only the main window, set in InitializeComponent. When the main window gets its form,
    /// it applies ApplicationStartUpSettings: the form starts minimized, and minimizing hides it to a
    /// tray icon whose double click brings it back.
    /// </summary>
    public class ApplicationStartUpWindowController : WindowController
    {
        /// <summary>
        /// Never assigned here, so Dispose normally finds it null.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Non-null once tray behaviour has been set up. The handler uses this to avoid adding a
        /// second icon and duplicate Resize handlers on later template changes.
        /// </summary>
        private NotifyIcon trayIcon;

        public ApplicationStartUpWindowController()
        {
            InitializeComponent();
            RegisterActions(components);
        }

        protected override void OnActivated()
        {
            base.OnActivated();
            Window.TemplateChanged += Window_TemplateChanged;
            // This handles the case where the template was assigned before activation and so no
            // TemplateChanged event will arrive for it.
            Window_TemplateChanged(this, EventArgs.Empty);
        }

        protected override void OnDeactivated()
        {
            Window.TemplateChanged -= Window_TemplateChanged;
            base.OnDeactivated();
        }

        private void Window_TemplateChanged(object sender, EventArgs e)
        {
            Form form = Window.Template as Form;
            // The handler needs a WinForms form. If tray mode was never enabled, trayIcon stays
            // null, so each later template change reads the settings again.
            if (form == null || trayIcon != null)
                return;
            ApplicationStartUpSettings settings;
            // The object space is disposed right after the lookup. Only the two flags are read
            // afterwards.
            using (IObjectSpace os = Application.CreateObjectSpace())
            {
                settings = os.GetObjectByKey<ApplicationStartUpSettings>(new Guid(0x1, 0x2, 0x3, 0x4, 0x5, 0x6, 0x7, 0x8, 0x9, 0xa, 0xb));
            }
            // With no settings record, the form keeps its default behaviour.
            if (settings == null)
                return;
            if (settings.MinimalizovatDoTray)
            {
                trayIcon = new NotifyIcon();
                trayIcon.Icon = form.Icon;
                trayIcon.Text = "IR Monitor";
                // Restoring shows the form before setting Normal state, and hides the icon, so the
                // form and the icon are never visible together.
                trayIcon.DoubleClick += (a, b) =>
                {
                    form.Show();
                    form.WindowState = FormWindowState.Normal;
                    trayIcon.Visible = false;
                };
                // Any resize that ends in Minimized hides the form. This includes the minimize
                // applied below when start-up minimization is also on, so the app then starts in
                // the tray.
                form.Resize += (a, b) =>
                {
                    if (form.WindowState == FormWindowState.Minimized)
                    {
                        form.Hide();
                        trayIcon.Visible = true;
                    }
                };
            }
            if (settings.SpoustetMinimalizovane)
                form.WindowState = FormWindowState.Minimized;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // Disposing the NotifyIcon removes it from the notification area. Clearing the field
            // makes a repeated Dispose call harmless.
            if (disposing && trayIcon != null)
            {
                trayIcon.Dispose();
                trayIcon = null;
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() 
        {
            this.TargetWindowType = DevExpress.ExpressApp.WindowType.Main;
        }
        #endregion

    }
}
