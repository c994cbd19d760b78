using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Windows.Forms;
using TorvoVan.US.Client;
using TorvoVan.US.Client.CustomForms;
using TorvoVan.US.Client.Helpers;
using Xunit;

namespace IRMonitor.Tests.Clients
{
    /// <summary>
    /// Kontrola nove verze a jeji stazeni proti zastupci aktualizacniho serveru.
    /// </summary>
    public class UpdateServerTests : IDisposable
    {
        /// <summary>
        /// The folder name is unique for each test instance, so runs never share versions.txt or
        /// the downloads folder.
        /// </summary>
        private readonly string data = Path.Combine(Path.GetTempPath(), "irm-update-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Saved here so Dispose can put the process-wide default proxy back.
        /// </summary>
        private readonly IWebProxy defaultProxy = WebRequest.DefaultWebProxy;
        private readonly StandInServices services;
        /// <summary>
        /// Holds the path returned by the download dialog. It stays null unless a test downloads,
        /// and Dispose deletes the file only when it is set.
        /// </summary>
        private string downloaded;

        public UpdateServerTests()
        {
            Directory.CreateDirectory(Path.Combine(data, "downloads"));
            File.WriteAllLines(Path.Combine(data, "versions.txt"), new[]
            {
                "IRM;*;2.0.0.0;0;2013-01-01;irm-2.0.zip;{\\rtf1 Stara verze.}",
                "IRM;*;2.1.0.0;1;2013-06-01;irm-2.1.zip;{\\rtf1 Opravy.}",
                "IRM;PRO;2.2.0.0;1;2014-02-03;irm-2.2.zip;{\\rtf1 Nova verze.}",
                "ISIR;*;9.0.0.0;1;2014-02-03;isir-9.0.zip;{\\rtf1 Jiny produkt.}"
            });
            // The package text has 17 characters: 5 + 1 + 7 + 1 + 3. This is the Velikost the
            // theory asserts for version 2.2.
            File.WriteAllText(Path.Combine(data, "downloads", "irm-2.2.zip"), "obsah balicku 2.2");
            services = new StandInServices(data);

            ClientSettingsHelper.ProxySettings.PouzivatProxyServer = true;
            ClientSettingsHelper.ProxySettings.Adresa = "127.0.0.1";
            ClientSettingsHelper.ProxySettings.Port = services.Port;
            ClientSettingsHelper.ProxySettings.Jmeno = string.Empty;
            ProductInfo.ApplicationCode = "IRM";
            ProductInfo.EdiceCode = "PRO";
        }

        public void Dispose()
        {
            services.Dispose();
            WebRequest.DefaultWebProxy = defaultProxy;
            ClientSettingsHelper.Reload();
            Directory.Delete(data, true);
            if (downloaded != null)
                File.Delete(downloaded);
        }

        /// <summary>
        /// Worked cases: version 2.1 sees the newer PRO 2.2 row, so NovaVerze is true. Version 2.2
        /// equals the newest row, so NovaVerze is false. The 2.0 row has a 0 flag, so Aktivni is
        /// false, while 2.2 is still newer. In every case the newest version reported is 2.2.0.0.
        /// </summary>
        [Theory]
        [InlineData("2.1.0.0", true, true)]
        [InlineData("2.2.0.0", true, false)]
        [InlineData("2.0.0.0", false, true)]
        public void CheckNewVersion_ComparesWithTheVersionsFile(string verze, bool aktivni, bool novaVerze)
        {
            ProductInfo.ApplicationVersion = new Version(verze);

            VersionInfoHelper.CheckNewVersion();

            Assert.Equal(0, VersionInfoHelper.ApplicationVersionInfo.Code);
            Assert.Equal(aktivni, VersionInfoHelper.ApplicationVersionInfo.VersionInfo.Aktivni);
            Assert.Equal(novaVerze, VersionInfoHelper.ApplicationVersionInfo.VersionInfo.NovaVerze);
            Assert.Equal("2.2.0.0", VersionInfoHelper.ApplicationVersionInfo.VersionInfo.NovaVerzeVersion);
            Assert.Equal(new DateTime(2014, 2, 3), VersionInfoHelper.ApplicationVersionInfo.VersionInfo.DatumZverejneni);
            Assert.Equal(17, VersionInfoHelper.ApplicationVersionInfo.VersionInfo.Velikost);
        }

        [Fact]
        public void CheckNewVersion_OtherEdition_DoesNotSeeThatEditionsVersion()
        {
            ProductInfo.ApplicationVersion = new Version("2.1.0.0");
            ProductInfo.EdiceCode = "FREE";

            VersionInfoHelper.CheckNewVersion();

            Assert.False(VersionInfoHelper.ApplicationVersionInfo.VersionInfo.NovaVerze);
            Assert.Equal("2.1.0.0", VersionInfoHelper.ApplicationVersionInfo.VersionInfo.NovaVerzeVersion);
        }

        [Theory]
        [InlineData("btnStahnout", true)]
        [InlineData("btnZavrit", false)]
        public void NewVersionForm_DownloadsWhenAsked(string tlacitko, bool stazeno)
        {
            ProductInfo.ApplicationVersion = new Version("2.1.0.0");
            // The check fills ApplicationVersionInfo before the dialog is shown.
            VersionInfoHelper.CheckNewVersion();

            // az se dialog otevre, stiskne tlacitko
            Timer timer = new Timer();
            // ShowNewVersionForm blocks in a modal loop on this thread. A WinForms timer still
            // ticks inside that loop, so it can find the form and press the button named by the
            // case.
            timer.Interval = 200;
            timer.Tick += delegate
            {
                NewVersionForm form = Application.OpenForms.OfType<NewVersionForm>().FirstOrDefault();
                // A tick that comes before the form is open simply returns, and the timer tries
                // again 200 ms later.
                if (form == null)
                    return;
                // The timer is stopped before the click so the button is pressed only once.
                timer.Stop();
                ((Button)form.Controls.Find(tlacitko, true)[0]).PerformClick();
            };
            timer.Start();

            string fileName = null;
            // Clicking btnStahnout returns true with fileName set to the downloaded package.
            // Clicking btnZavrit returns false and leaves fileName null.
            bool result = NewVersionForm.ShowNewVersionForm(ref fileName);
            timer.Dispose();
            // The path is stored before the assertions so that Dispose deletes the file even when
            // an assertion fails.
            downloaded = fileName;

            Assert.Equal(stazeno, result);
            if (stazeno)
                Assert.Equal("obsah balicku 2.2", File.ReadAllText(fileName));
            else
                Assert.Null(fileName);
        }
    }
}
