/*
 * Runs the real Windows Forms application class over a new SQLite file with a real splash form.
 * The windows it opens are handled from a WinForms timer, because the calls under test return only
 * after their window closes. One test points the client's proxy settings at the StandInServices
 * server so the licence form appears. The other saves a valid licence and lets Start log on and
 * open the main window.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Windows.Forms;
using DevExpress.Persistent.BaseImpl;
using IRMonitor.Module.Win.CustomForms;
using IRMonitor.Tests.Clients;
using IRMonitor.Win;
using TorvoVan.LS.Client.CustomForms;
using TorvoVan.LS.Client.Helpers;
using Xunit;

namespace IRMonitor.Tests.Start
{
    /// <summary>
    /// Start programu: aplikace IRMonitorWindowsFormsApplication nad novou databazi s uvodnim oknem.
    /// </summary>
    public class StartTests : IDisposable
    {
        private readonly string databaseFile = Path.Combine(Path.GetTempPath(), "irm-start-" + Guid.NewGuid().ToString("N") + ".db");
        private readonly CustomSplashForm splash = new CustomSplashForm();
        private readonly IRMonitorWindowsFormsApplication application = new IRMonitorWindowsFormsApplication();

        public StartTests()
        {
            IRMonitor.Tests.Win.ProgramApplication.SetEntryAssembly();
            application.ConnectionString = "XpoProvider=SQLite;Data Source=" + databaseFile;
            application.SplashScreen = splash;
            // Here Instance is published before Setup, so it is already set while Setup runs.
            ApplicationCore.ApplicationCore.Instance = application;
            application.Setup();
        }

        public void Dispose()
        {
            ApplicationCore.ApplicationCore.Instance = null;
            splash.Dispose();
            application.Dispose();
            File.Delete(databaseFile);
        }

        /// <summary>Spusti akci, az bude otevrene okno typu T (casovac bezi i v modalni smycce).</summary>
        private static void WhenOpen<T>(Action<T> action) where T : Form
        {
            // A Windows Forms timer ticks on the UI thread's message loop, so it also fires while
            // a modal window's loop runs. Every 100 ms it scans the open forms.
            Timer timer = new Timer();
            timer.Interval = 100;
            timer.Tick += delegate
            {
                foreach (Form form in Application.OpenForms)
                    if (form is T && form.Visible)
                    {
                        // Disposing the timer first makes the action run once. If no matching form
                        // ever becomes visible, the timer keeps ticking.
                        timer.Dispose();
                        action((T)form);
                        return;
                    }
            };
            timer.Start();
        }

        [Fact]
        public void HandleLicence_RefusedByTheServer_ShowsLicenseFormAndEndsWhenItIsCancelled()
        {
            IWebProxy defaultProxy = WebRequest.DefaultWebProxy;
            using (new ClientLicenseHelperTests())
            using (StandInServices services = new StandInServices("."))
            {
                // All client requests now go through the local StandInServices port instead of the
                // real server.
                ClientSettingsHelper.ProxySettings.PouzivatProxyServer = true;
                ClientSettingsHelper.ProxySettings.Adresa = "127.0.0.1";
                ClientSettingsHelper.ProxySettings.Port = services.Port;
                ClientSettingsHelper.ProxySettings.Jmeno = string.Empty;
                bool splashShown = false, formShown = false;
                WhenOpen<LicenseForm>(form =>
                {
                    splashShown = splash.Visible;
                    formShown = true;
                    form.Close();
                });

                bool result = IRMLicenceHelper.HandleLicence();

                // Reload drops the changed proxy settings, and the default proxy is restored
                // before the asserts so the next test starts unchanged.
                ClientSettingsHelper.Reload();
                WebRequest.DefaultWebProxy = defaultProxy;
                Assert.False(result);
                Assert.True(formShown);
                Assert.True(splashShown);
            }
        }

        [Fact]
        public void Start_LogsOnTheAdministratorAndReplacesTheSplashWithTheMainWindow()
        {
            Assert.True(splash.Visible);
            bool mainShown = false, splashClosed = false;
            WhenOpen<DevExpress.ExpressApp.Win.Templates.MainForm>(form =>
            {
                mainShown = true;
                // By the time the main window is visible, the splash must already be disposed.
                splashClosed = splash.IsDisposed;
                // hlavni okno je za kontrolou licence: jeho stavovy radek (LicenceStatusWindowController) ji cte
                IRMonitor.Tests.Win.ProgramApplication.WaitFor(() => form.Ribbon.StatusBar.ItemLinks.Any(l => l.Item.Caption == "Informace o licenci:"));
                form.Close();
            });

            using (new ClientLicenseHelperTests())
            using (IRMonitor.Tests.Win.UiThreadContext context = new IRMonitor.Tests.Win.UiThreadContext())
            {
                // A licence valid for the next 30 days lets Start pass the licence check.
                ClientLicenseHelperTests.SaveLicence(0, DateTime.Now.AddDays(30), DateTime.Now, 1);
                // The context is installed only around Start, then removed so it does not outlive
                // the using block.
                System.Threading.SynchronizationContext.SetSynchronizationContext(context);
                application.Start();
                System.Threading.SynchronizationContext.SetSynchronizationContext(null);
            }

            Assert.True(mainShown);
            Assert.True(splashClosed);
            Assert.Equal("Administrator", ((SimpleUser)application.Security.User).UserName);
        }
    }
}
