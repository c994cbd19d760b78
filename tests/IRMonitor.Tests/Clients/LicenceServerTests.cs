/*
 * Runs the licence client against StandInServices by pointing the client's proxy setting at the
 * port the services listen on. Each test gets its own licence file through a
 * ClientLicenseHelperTests instance. Dispose stops the services, restores the system proxy,
 * reloads the client settings and finally disposes that instance. The tests cover a refused status
 * check, an unreachable server and the activation form's messages.
 */
using System;
using System.Net;
using System.Windows.Forms;
using TorvoVan.LS.Client.CustomForms;
using TorvoVan.LS.Client.Helpers;
using Xunit;

namespace IRMonitor.Tests.Clients
{
    /// <summary>
    /// Klient licencniho serveru proti zastupci, ktery kazdou zadost odmitne.
    /// </summary>
    public class LicenceServerTests : IDisposable
    {
        /// <summary>
        /// Creating this instance runs its constructor, which gives the test a process-specific
        /// licence file and an empty helper.
        /// </summary>
        private readonly ClientLicenseHelperTests licence = new ClientLicenseHelperTests();
        private readonly IWebProxy defaultProxy = WebRequest.DefaultWebProxy;
        private readonly StandInServices services = new StandInServices(".");

        public LicenceServerTests()
        {
            UseProxyPort(services.Port);
        }

        public void Dispose()
        {
            services.Dispose();
            WebRequest.DefaultWebProxy = defaultProxy;
            ClientSettingsHelper.Reload();
            licence.Dispose();
        }

        /// <summary>
        /// Changes the in-memory settings only, without Save; the Reload in Dispose drops the
        /// change.
        /// </summary>
        private static void UseProxyPort(int port)
        {
            ClientSettingsHelper.ProxySettings.PouzivatProxyServer = true;
            ClientSettingsHelper.ProxySettings.Adresa = "127.0.0.1";
            ClientSettingsHelper.ProxySettings.Port = port;
            ClientSettingsHelper.ProxySettings.Jmeno = string.Empty;
        }

        [Fact]
        public void CheckLicenceStatus_Refused_RemovesTheLicenceAndRecordsTheCheck()
        {
            // A valid licence last checked three days ago after four starts; the first assert
            // confirms the check starts from Valid.
            ClientLicenseHelperTests.SaveLicence(0, DateTime.Now.AddDays(30), DateTime.Now.AddDays(-3), 4);
            Assert.Equal(LicenceValidationResult.Valid, ClientLicenseHelper.IsLicenceValid);

            // After a refusal, the helper is expected to remove the licence along with its client
            // and edition rows, reset the start counter to 1 and record the check time. All of
            // this must survive Reload.
            ClientLicenseHelper.CheckLicenceStatus();
            ClientLicenseHelper.Reload();

            Assert.False(ClientLicenseHelper.IsAnyLicence);
            Assert.Equal(0, ClientLicenseHelper.Licenses.Klient.Rows.Count);
            Assert.Equal(0, ClientLicenseHelper.Licenses.ProduktEdice.Rows.Count);
            Assert.Equal(1, ClientLicenseHelper.Licenses.CheckCounter[0].AppStartCounter);
            Assert.InRange(ClientLicenseHelper.Licenses.CheckCounter[0].LastCheck, DateTime.Now.AddMinutes(-1), DateTime.Now);
            Assert.Equal(LicenceValidationResult.NoAnyLicence, ClientLicenseHelper.IsLicenceValid);
        }

        [Fact]
        public void CheckLicenceStatus_ServerUnreachable_KeepsTheLicenceAndCountsTheFailure()
        {
            ClientLicenseHelperTests.SaveLicence(0, DateTime.Now.AddDays(30), DateTime.Now.AddDays(-3), 4);
            // Stopping the services before the check makes the server unreachable. The licence
            // must then stay, and the counter must go from 4 to 5.
            services.Dispose();

            ClientLicenseHelper.CheckLicenceStatus();
            ClientLicenseHelper.Reload();

            Assert.True(ClientLicenseHelper.IsAnyLicence);
            Assert.Equal(5, ClientLicenseHelper.Licenses.CheckCounter[0].AppStartCounter);
        }

        [Fact]
        public void LicenseForm_Activation_EndsInTheRefusalMessage()
        {
            using (LicenseForm form = new LicenseForm())
            {
                form.Show();
                Application.DoEvents();
                Label zprava = (Label)form.Controls.Find("lblZprava", true)[0];
                Button aktivovat = (Button)form.Controls.Find("btnAktivovat", true)[0];
                Assert.Equal("Licenční server nenabízí žádnou edici produktu.", zprava.Text);

                // Clicking with an empty licence number gives only a prompt. After IRM-0002 is
                // entered, the refusal must leave the dialog without OK and with no licence saved.
                aktivovat.PerformClick();
                Assert.Equal("Zadejte číslo licence.", zprava.Text);

                form.Controls.Find("txtCisloLicence", true)[0].Text = "IRM-0002";
                aktivovat.PerformClick();

                Assert.Equal("Licenční server licenci číslo IRM-0002 neaktivoval.", zprava.Text);
                Assert.NotEqual(DialogResult.OK, form.DialogResult);
                Assert.False(ClientLicenseHelper.IsAnyLicence);
            }
        }
    }
}
