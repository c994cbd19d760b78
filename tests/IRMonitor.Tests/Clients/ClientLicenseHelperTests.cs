/*
 * Tests the licence helper against a licence file of its own. The constructor switches the static
 * product code to one built from the process ID, deletes that file and reloads the helper. Dispose
 * deletes the file again and restores the previous code. SaveLicence builds a PRO licence whose
 * edition falls back to FREE, saves it through the helper and reloads it, so every assert reads
 * what the helper persisted. The tests check validation results, the chosen edition, parameter
 * values and active modules, and LicenceServerTests reuses SaveLicence.
 */
using System;
using System.IO;
using TorvoVan.LS.Client;
using TorvoVan.LS.Client.Datasets;
using TorvoVan.LS.Client.Helpers;
using Xunit;

namespace IRMonitor.Tests.Clients
{
    public class ClientLicenseHelperTests : IDisposable
    {
        /// <summary>
        /// Code in force before the test. ProductInfo.ProductCode is static, so without restoring
        /// it in Dispose the test code would leak into later tests.
        /// </summary>
        private readonly string productCode = ProductInfo.ProductCode;

        public ClientLicenseHelperTests()
        {
            // vlastni soubor lic.<kod> kazdeho behu testu, at testy nesahaji na lic.LS ani na soubor jineho behu
            ProductInfo.ProductCode = "IRMTest" + System.Diagnostics.Process.GetCurrentProcess().Id;
            // Clearing the file first means the helper starts with no licence, even if an earlier
            // run with the same process ID left one behind.
            File.Delete(LicenceFile);
            // Reload must come after the product code changes, so the helper reads the file for
            // the new code and drops data loaded under the old one.
            ClientLicenseHelper.Reload();
        }

        /// <summary>
        /// The file is deleted before the code is restored because LicenceFile is built from the
        /// current code. Reversing the order would leave the test file behind and delete the file
        /// of the restored code instead.
        /// </summary>
        public void Dispose()
        {
            File.Delete(LicenceFile);
            ProductInfo.ProductCode = productCode;
            ClientLicenseHelper.Reload();
        }

        /// <summary>
        /// Expected file path: the common application data folder, subfolder TorvoVan.LS.Client,
        /// file lic plus the current code, for example lic.IRMTest1234 for process 1234. It is
        /// computed on each access, so it follows whatever code is currently set.
        /// </summary>
        internal static string LicenceFile
        {
            get { return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "TorvoVan.LS.Client", "lic." + ProductInfo.ProductCode); }
        }

        [Fact]
        public void IsLicenceValid_WithoutLicenceFile_IsNotActivated()
        {
            // The property is read twice. The first read is expected to give NoAnyLicence and the
            // second NotActivated, so the result depends on earlier reads since Reload. Removing
            // the first assert changes what the second one sees.
            Assert.Equal(LicenceValidationResult.NoAnyLicence, ClientLicenseHelper.IsLicenceValid);
            Assert.Equal(LicenceValidationResult.NotActivated, ClientLicenseHelper.IsLicenceValid);
            Assert.Null(ClientLicenseHelper.ProduktEdice);
        }

        /// <summary>
        /// Row values are licence state, days from now to expiry, days from now of the last check,
        /// start count and expected result. Against a check today, 30 days left and one start: 11
        /// starts gives Invalid, and so does a last check one day ahead or six days back. Expiry
        /// yesterday gives Expired. State 10 is Valid, while 50 and 20 give InvalidUser and
        /// Suspended.
        /// </summary>
        [Theory]
        [InlineData(10, 30, 0, 1, LicenceValidationResult.Valid)]
        [InlineData(0, -1, 0, 1, LicenceValidationResult.Expired)]
        [InlineData(0, 30, 0, 11, LicenceValidationResult.Invalid)]
        [InlineData(0, 30, 1, 1, LicenceValidationResult.Invalid)]
        [InlineData(0, 30, -6, 1, LicenceValidationResult.Invalid)]
        [InlineData(50, 30, 0, 1, LicenceValidationResult.InvalidUser)]
        [InlineData(20, 30, 0, 1, LicenceValidationResult.Suspended)]
        public void IsLicenceValid_ReadsTheSavedLicence(int stav, int platnostDni, int posledniKontrolaDni, int pocetSpusteni, LicenceValidationResult expected)
        {
            SaveLicence(stav, DateTime.Now.AddDays(platnostDni), DateTime.Now.AddDays(posledniKontrolaDni), pocetSpusteni);

            Assert.Equal(expected, ClientLicenseHelper.IsLicenceValid);
        }

        [Fact]
        public void InvalidLicence_FallsBackToTheEditionAfterExpiry()
        {
            // Expired yesterday and checked today. The helper is expected to switch to the FREE
            // edition named by the PRO row, so MAX_ITEMS_COUNT reads 20 instead of 1000.
            SaveLicence(0, DateTime.Now.AddDays(-1), DateTime.Now, 1);

            Assert.Equal("FREE", ClientLicenseHelper.ProduktEdice.Kod);
            Assert.Equal("20", ClientLicenseHelper.GetParameterValue("MAX_ITEMS_COUNT"));
            // S3 is expected to stay active after expiry, while POHODA2011, which SaveLicence
            // never adds, is inactive.
            Assert.True(ClientLicenseHelper.IsModuleActive("S3"));
            Assert.False(ClientLicenseHelper.IsModuleActive("POHODA2011"));
        }

        [Fact]
        public void ValidLicence_UsesItsOwnEdition()
        {
            SaveLicence(0, DateTime.Now.AddDays(30), DateTime.Now, 1);

            Assert.Equal("PRO", ClientLicenseHelper.ProduktEdice.Kod);
            Assert.Equal("1000", ClientLicenseHelper.GetParameterValue("MAX_ITEMS_COUNT"));
            // OU_ENABLED is not among the saved parameters, and the helper must give an empty
            // string for it, not null.
            Assert.Equal(string.Empty, ClientLicenseHelper.GetParameterValue("OU_ENABLED"));
        }

        /// <summary>
        /// Zapise licenci (edice PRO, po vyprseni FREE) pres helper do souboru a nacte ji zpet.
        /// </summary>
        internal static void SaveLicence(int stav, DateTime platnostDo, DateTime posledniKontrola, int pocetSpusteni)
        {
            // Fills the helper's loaded dataset in place. Indexing CheckCounter[0] requires the
            // helper to hold a counter row after Reload even when no licence file exists.
            LicensesDS ds = ClientLicenseHelper.Licenses;
            ds.CheckCounter[0].LastCheck = posledniKontrola;
            ds.CheckCounter[0].AppStartCounter = pocetSpusteni;

            LicensesDS.ProduktRow produkt = ds.Produkt.AddProduktRow(Guid.NewGuid(), "IR Monitor", "IRM");
            LicensesDS.ProduktParametrRow maxItems = ds.ProduktParametr.AddProduktParametrRow(Guid.NewGuid(), "MAX_ITEMS_COUNT", "Počet subjektů", produkt);
            LicensesDS.ProduktModulRow s3 = ds.ProduktModul.AddProduktModulRow(Guid.NewGuid(), "S3", "Money S3", produkt);
            Guid freeOid = Guid.NewGuid();
            // Both edition rows pass freeOid as their seventh argument; for PRO this names FREE as
            // the edition it falls back to after expiry.
            LicensesDS.ProduktEdiceRow free = ds.ProduktEdice.AddProduktEdiceRow(freeOid, "FREE", "Free", "", produkt, 0m, freeOid, 0, 0, false);
            LicensesDS.ProduktEdiceRow pro = ds.ProduktEdice.AddProduktEdiceRow(Guid.NewGuid(), "PRO", "Profi", "", produkt, 1000m, freeOid, 365, 0, true);
            ds.ProduktEdiceHodnotaParametru.AddProduktEdiceHodnotaParametruRow(Guid.NewGuid(), free, maxItems, "20");
            ds.ProduktEdiceHodnotaParametru.AddProduktEdiceHodnotaParametruRow(Guid.NewGuid(), pro, maxItems, "1000");
            LicensesDS.ProduktEdiceModulRow proS3 = ds.ProduktEdiceModul.AddProduktEdiceModulRow(Guid.NewGuid(), pro, s3, 500m);
            LicensesDS.KlientRow klient = ds.Klient.AddKlientRow(Guid.NewGuid(), "Jan Novák", "Novák s.r.o.", "12345678", "CZ12345678", "Dlouhá 1", "Praha", "11000", "jan@novak.example", "777123456", "Novák s.r.o.");
            // Licence IRM-0001 for the PRO edition, issued 30 days ago, with the state, expiry and
            // last check taken from the arguments.
            LicensesDS.LicenceRow licence = ds.Licence.AddLicenceRow(Guid.NewGuid(), "IRM-0001", DateTime.Now.AddDays(-30), platnostDo, pro, klient, stav, "", DateTime.Now.AddDays(-30), "PC", "127.0.0.1", "uzivatel", posledniKontrola, 1500m);
            ds.ProduktEdiceModulModuly_LicenceLicence.AddProduktEdiceModulModuly_LicenceLicenceRow(licence, proS3, 1);

            // Without the Reload, the asserts would check the rows in memory rather than whether
            // they survive a write and read of the file.
            ClientLicenseHelper.Save();
            ClientLicenseHelper.Reload();
        }
    }
}
