using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using DevExpress.ExpressApp;
using DevExpress.ExpressApp.Editors;
using DevExpress.ExpressApp.Security;
using DevExpress.ExpressApp.Win;
using DevExpress.ExpressApp.Win.Templates;
using DevExpress.Persistent.BaseImpl;
using IRMonitor.Module;
using IRMonitor.Module.Authentication;

namespace IRMonitor.Tests.Host
{
    /// <summary>
    /// The application with IRMonitorModule over a fresh database, logged on as the seeded administrator,
    /// started (Setup, Start) on a UI thread of its own; the test body runs once the main window is up and
    /// the main window is closed after it. Errors shown to the user are recorded instead of shown.
    /// </summary>
    internal sealed class HostApplication : WinApplication
    {
        public readonly List<string> Errors = new List<string>();

        public override void HandleException(Exception e)
        {
            Errors.Add(e.Message);
        }

        public static void Run(Action<HostApplication> body)
        {
            string databaseFile = Path.Combine(Path.GetTempPath(), "irm-host-" + Guid.NewGuid().ToString("N") + ".db");
            ExceptionDispatchInfo error = null;
            Thread thread = new Thread(() =>
            {
                using (HostApplication application = new HostApplication())
                {
                    application.ConnectionString = "XpoProvider=SQLite;Data Source=" + databaseFile;
                    application.Modules.Add(new IRMonitorModule());
                    application.Security = new SecuritySimple(typeof(SimpleUser),
                        new NoPassAuthenticationModule { DefaultUserName = "Administrator", DefaultPassword = "administrator" });
                    application.Setup();
                    EventHandler idle = null;
                    idle = delegate
                    {
                        System.Windows.Forms.Application.Idle -= idle;
                        try { body(application); }
                        catch (Exception e) { error = ExceptionDispatchInfo.Capture(e); }
                        application.MainForm.Close();
                    };
                    System.Windows.Forms.Application.Idle += idle;
                    application.Start();
                }
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            thread.Join();
            File.Delete(databaseFile);
            if (error != null) error.Throw();
        }

        /// <summary>The window of the view form opened last.</summary>
        public static Window LastViewWindow()
        {
            return System.Windows.Forms.Application.OpenForms.OfType<ViewForm>().Last().Window;
        }

        /// <summary>The control of a detail view's property editor.</summary>
        public static T Editor<T>(Window window, string propertyName) where T : Control
        {
            return (T)((DetailView)window.View).FindItem(propertyName).Control;
        }
    }
}
