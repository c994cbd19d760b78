/*
 * Checks MaxRecordsHelper and the Subjekt limit properties, both with and without a licence. The
 * constructor switches ProductInfo.ProductCode to a test code, deletes the licence file for that
 * code and reloads ClientLicenseHelper, so each test starts unlicensed. Dispose deletes the file
 * again, restores the code and reloads. SaveLicence adds rows for an edition carrying a
 * MAX_ITEMS_COUNT value to the helper's dataset, then saves and reloads it. CheckMaxSubjektCount
 * on a Subjekt tells whether that subject, counting itself, still fits within the limit.
 */
using System;
using System.IO;
using DevExpress.ExpressApp;
using IRMonitor.Module.BusinessObjects;
using IRMonitor.Module.Utilities;
using TorvoVan.LS.Client;
using TorvoVan.LS.Client.Datasets;
using TorvoVan.LS.Client.Helpers;
using Xunit;

namespace IRMonitor.Tests.Module
{
    /// <summary>
    /// The licence limit on the number of subjects: MAX_ITEMS_COUNT of the licence, or 20 without it.
    /// </summary>
    public class MaxRecordsHelperTests : IDisposable
    {
        private readonly string productCode = ProductInfo.ProductCode;
        private readonly TestApplication app = new TestApplication();

        public MaxRecordsHelperTests()
        {
            // vlastni soubor lic.<kod>, at testy nesahaji na lic.LS
            ProductInfo.ProductCode = "IRMTestMax";
            // File.Delete does not throw when the file is absent, so the clean start works whether
            // or not a licence file exists.
            File.Delete(LicenceFile);
            ClientLicenseHelper.Reload();
        }

        public void Dispose()
        {
            File.Delete(LicenceFile);
            ProductInfo.ProductCode = productCode;
            ClientLicenseHelper.Reload();
            app.Dispose();
        }

        /// <summary>
        /// The path depends on the current ProductCode, so the constructor must change the code
        /// before deleting, and Dispose must delete before restoring the code.
        /// </summary>
        private static string LicenceFile
        {
            get { return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "TorvoVan.LS.Client", "lic." + ProductInfo.ProductCode); }
        }

        [Fact]
        public void WithoutLicence_TwentySubjectsAreAllowed()
        {
            using (ObjectSpace os = app.CreateObjectSpace())
            {
                // The 19 committed subjects plus one new uncommitted subject make 20, equal to the
                // default limit, so the check passes. Once the 20th is committed, a 21st fails.
                for (int i = 0; i < 19; i++)
                    os.CreateObject<Subjekt>();
                os.CommitChanges();

                Assert.Equal(20, MaxRecordsHelper.GetMaxSubjectCount());
                Assert.True(os.CreateObject<Subjekt>().CheckMaxSubjektCount);
                os.CommitChanges();
                Assert.False(os.CreateObject<Subjekt>().CheckMaxSubjektCount);
            }
        }

        [Fact]
        public void LicenceParameter_SetsTheLimit()
        {
            SaveLicence("1");
            using (ObjectSpace os = app.CreateObjectSpace())
            {
                Subjekt first = os.CreateObject<Subjekt>();
                Assert.True(first.CheckMaxSubjektCount);
                os.CommitChanges();

                // With MAX_ITEMS_COUNT "1", the committed first subject uses the whole limit. It
                // still passes its own check, but CanInsertNewSubject and any further subject
                // fail.
                Assert.Equal(1, first.MaxSubjectCount);
                Assert.True(first.CheckMaxSubjektCount);
                Assert.False(MaxRecordsHelper.CanInsertNewSubject(os.Session));
                Assert.False(os.CreateObject<Subjekt>().CheckMaxSubjektCount);
            }
        }

        /// <summary>
        /// Platna licence edice s parametrem MAX_ITEMS_COUNT, zapsana pres helper.
        /// </summary>
        private static void SaveLicence(string maxItemsCount)
        {
            // Edits the dataset that ClientLicenseHelper holds, then saves and reloads it, so the
            // limit is read back from the stored licence.
            LicensesDS ds = ClientLicenseHelper.Licenses;
            // The first CheckCounter row must already exist, because the typed indexer throws when
            // the table is empty.
            ds.CheckCounter[0].LastCheck = DateTime.Now;
            ds.CheckCounter[0].AppStartCounter = 1;
            LicensesDS.ProduktRow produkt = ds.Produkt.AddProduktRow(Guid.NewGuid(), "IR Monitor", "IRM");
            LicensesDS.ProduktParametrRow maxItems = ds.ProduktParametr.AddProduktParametrRow(Guid.NewGuid(), "MAX_ITEMS_COUNT", "Počet subjektů", produkt);
            Guid edice = Guid.NewGuid();
            LicensesDS.ProduktEdiceRow pro = ds.ProduktEdice.AddProduktEdiceRow(edice, "PRO", "Profi", "", produkt, 1000m, edice, 365, 0, true);
            // This row links the PRO edition to the MAX_ITEMS_COUNT parameter and stores the limit
            // as text.
            ds.ProduktEdiceHodnotaParametru.AddProduktEdiceHodnotaParametruRow(Guid.NewGuid(), pro, maxItems, maxItemsCount);
            LicensesDS.KlientRow klient = ds.Klient.AddKlientRow(Guid.NewGuid(), "Jan Novák", "Novák s.r.o.", "12345678", "CZ12345678", "Dlouhá 1", "Praha", "11000", "jan@novak.example", "777123456", "Novák s.r.o.");
            // The licence runs from 30 days ago to 30 days ahead, so it is valid whenever the test
            // reads it.
            ds.Licence.AddLicenceRow(Guid.NewGuid(), "IRM-0001", DateTime.Now.AddDays(-30), DateTime.Now.AddDays(30), pro, klient, 0, "", DateTime.Now.AddDays(-30), "PC", "127.0.0.1", "uzivatel", DateTime.Now, 1500m);
            ClientLicenseHelper.Save();
            ClientLicenseHelper.Reload();
        }
    }
}
