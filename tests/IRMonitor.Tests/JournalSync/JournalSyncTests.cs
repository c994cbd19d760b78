/*
 * Integration tests for WSJournalSynchronizer run against StandInServices reached through
 * WebRequest.DefaultWebProxy. A licence is saved through ClientLicenseHelperTests, and three
 * JournalRizeni records, R1 to R3, are created up front. Monitor attaches proceedings to a new
 * Subjekt through SubjektZaznam records, which decides what SyncAllIRs and AutoSync update.
 * EventCount reads stored events back in a fresh ObjectSpace. AutoSync writes into the static
 * ApplicationCore bar items and the JournalSyncModuleHistory record, so Dispose clears those
 * statics and restores the proxy before releasing the application and the licence.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Text;
using System.Xml;
using DevExpress.ExpressApp;
using DevExpress.XtraBars;
using IRMonitor.JournalSync;
using IRMonitor.JournalSync.BusinessObjects;
using IRMonitor.Module.BusinessObjects;
using IRMonitor.Tests.Clients;
using IRMonitor.Tests.Module;
using Xunit;

namespace IRMonitor.Tests.JournalSync
{
    /// <summary>
    /// Aktualizace udalosti, statistiky a automaticka aktualizace proti zastupci synchronizacni sluzby, ktery odpovida
    /// z ukazkoveho dumpu stubs/Services/data/journal.dup (rizeni R1 a R3 maji po 4 udalostech, R2 dve).
    /// </summary>
    public class JournalSyncTests : IDisposable
    {
        /// <summary>
        /// Folder of the sample service data next to the test assembly. CodeBase is a URI, so it is
        /// turned into a local path first; AresWrapperTests reuses this value.
        /// </summary>
        internal static readonly string SampleData = Path.Combine(Path.GetDirectoryName(new Uri(Assembly.GetExecutingAssembly().CodeBase).LocalPath), "ServicesData");
        /// <summary>
        /// Keys of the three proceedings the constructor creates. The expected event counts in the
        /// tests show that the dump's events attach to these keys.
        /// </summary>
        static readonly Guid R1 = new Guid("a6000000-0000-0000-0000-000000000001");
        static readonly Guid R2 = new Guid("a6000000-0000-0000-0000-000000000002");
        static readonly Guid R3 = new Guid("a6000000-0000-0000-0000-000000000003");
        /// <summary>
        /// Key given to the event that is stored for R1 before synchronising.
        /// </summary>
        static readonly Guid E1 = new Guid("a7000000-0000-0000-0000-000000000001");

        private readonly ClientLicenseHelperTests licence = new ClientLicenseHelperTests();
        private readonly IWebProxy defaultProxy = WebRequest.DefaultWebProxy;
        private readonly TestApplication app = new TestApplication(new JournalSyncModule());
        private StandInServices services;

        public JournalSyncTests()
        {
            // Saved before the services start and the records are created, so every
            // synchronisation in these tests runs with a licence in place.
            ClientLicenseHelperTests.SaveLicence(0, DateTime.Now.AddDays(30), DateTime.Now, 1);
            StartServices(SampleData);
            using (ObjectSpace os = app.CreateObjectSpace())
            {
                foreach (Guid oid in new[] { R1, R2, R3 })
                    os.CreateObject<JournalRizeni>().Oid = oid;
                os.CommitChanges();
            }
        }

        public void Dispose()
        {
            services.Dispose();
            WebRequest.DefaultWebProxy = defaultProxy;
            IRMonitor.ApplicationCore.ApplicationCore.SyncInfoItem = null;
            IRMonitor.ApplicationCore.ApplicationCore.NextSyncInfoItem = null;
            app.Dispose();
            licence.Dispose();
        }

        private void StartServices(string dataFolder)
        {
            // Disposes a running instance first, so a test can switch to another data folder. The
            // proxy is then repointed to the new instance's port.
            if (services != null)
                services.Dispose();
            services = new StandInServices(dataFolder);
            WebRequest.DefaultWebProxy = new WebProxy("127.0.0.1", services.Port);
        }

        /// <summary>
        /// Creates one Subjekt whose SubjektZaznam entries point at the given proceedings and
        /// commits it. Each call creates a separate subject.
        /// </summary>
        private void Monitor(params Guid[] rizeni)
        {
            using (ObjectSpace os = app.CreateObjectSpace())
            {
                Subjekt subjekt = os.CreateObject<Subjekt>();
                foreach (Guid oid in rizeni)
                {
                    SubjektZaznam zaznam = os.CreateObject<SubjektZaznam>();
                    zaznam.JournalRizeni = os.GetObjectByKey<JournalRizeni>(oid);
                    subjekt.Zaznamy.Add(zaznam);
                }
                os.CommitChanges();
            }
        }

        /// <summary>
        /// Opens its own ObjectSpace so the count shows committed data rather than objects cached
        /// in a caller's space.
        /// </summary>
        private int EventCount(Guid rizeni)
        {
            using (ObjectSpace os = app.CreateObjectSpace())
                return os.GetObjectByKey<JournalRizeni>(rizeni).UdalostiInsolvencnihoRizeni.Count;
        }

        private JournalSyncModuleSettings Settings(ObjectSpace os)
        {
            return os.GetObjects<JournalSyncModuleSettings>().Single();
        }

        [Fact]
        public void SyncRizeni_StoresTheEventsNewerThanTheLastOne_SecondRunAddsNone()
        {
            // Seeds R1 with event UDID 101 as its newest known event. The expected list below
            // contains 101 once, so synchronisation must not store it again and adds only 102 to
            // 104.
            using (ObjectSpace os = app.CreateObjectSpace())
            {
                JournalRizeniUdalost prvni = os.CreateObject<JournalRizeniUdalost>();
                prvni.Oid = E1;
                prvni.UDID = 101;
                prvni.Cre = new DateTime(2012, 3, 5, 9, 0, 0);
                os.GetObjectByKey<JournalRizeni>(R1).UdalostiInsolvencnihoRizeni.Add(prvni);
                os.CommitChanges();
            }

            using (ObjectSpace os = app.CreateObjectSpace())
            {
                // Called twice on the same object. The second call must add nothing, and any
                // duplicate would show up in the UDID list checked below.
                WSJournalSynchronizer.SyncRizeni(os.GetObjectByKey<JournalRizeni>(R1));
                WSJournalSynchronizer.SyncRizeni(os.GetObjectByKey<JournalRizeni>(R1));
            }

            using (ObjectSpace os = app.CreateObjectSpace())
            {
                // Ordered by Cre because the collection's own order is not relied on; after
                // sorting, the last item is the newest event.
                var udalosti = os.GetObjectByKey<JournalRizeni>(R1).UdalostiInsolvencnihoRizeni.OrderBy(u => u.Cre).ToList();
                Assert.Equal(new[] { 101, 102, 103, 104 }, udalosti.Select(u => u.UDID));
                JournalRizeniUdalost prihlaska = udalosti.Last();
                // The stored event keeps the Oid, JRID, section, document link and creation time
                // given in the dump.
                Assert.Equal(new Guid("a7000000-0000-0000-0000-000000000004"), prihlaska.Oid);
                Assert.Equal(R1, prihlaska.JRID);
                Assert.Equal("P", prihlaska.OddilFixed);
                Assert.Equal("http://isir.justice.example/doc/KSPH-36-INS-1001-2012-P-1.pdf", prihlaska.DokumentURI);
                Assert.Equal(new DateTime(2012, 6, 1, 10, 0, 0), prihlaska.Cre);
            }
        }

        [Fact]
        public void SyncAllIRs_UpdatesOnlyTheMonitoredProceedings()
        {
            Monitor(R1, R3);

            // R1 and R3 are monitored, so each gets its 4 events from the dump, while the
            // unmonitored R2 stays at 0.
            WSJournalSynchronizer.SyncAllIRs(null);

            Assert.Equal(4, EventCount(R1));
            Assert.Equal(0, EventCount(R2));
            Assert.Equal(4, EventCount(R3));
        }

        [Fact]
        public void GetStatistics_IsComputedFromTheDump()
        {
            DataSet stats = new DataSet();
            // GetStatistics returns XML text. It is parsed into a DataSet with inferred typed
            // columns, so values are passed through Convert before comparing.
            stats.ReadXml(XmlReader.Create(new MemoryStream(Encoding.UTF8.GetBytes(WSJournalSynchronizer.GetStatistics()))), XmlReadMode.InferTypedSchema);

            Assert.Equal(6, stats.Tables.Count);
            DataRow souhrn = stats.Tables[0].Rows[0];
            // Table 0 has one summary row: five counts, then a time stamp, then two more counts.
            // Table 1 pairs years with counts, table 2 pairs court names with counts, table 4
            // lists a proceeding with its subject and court, and table 5 is one row of 13
            // counters.
            Assert.Equal(new object[] { 3, 10, 6, 1, 1 }, souhrn.ItemArray.Take(5).Select(v => (object)Convert.ToInt32(v)));
            Assert.Equal(new DateTime(2014, 2, 3, 10, 0, 0), Convert.ToDateTime(souhrn[5]));
            Assert.Equal(0, Convert.ToInt32(souhrn[6]));
            Assert.Equal(1, Convert.ToInt32(souhrn[7]));
            Assert.Equal(new[] { "2012:1", "2013:2" }, stats.Tables[1].Rows.Cast<DataRow>().Select(r => r[0] + ":" + r[1]));
            Assert.Equal(new[] { "Krajský soud v Praze:2", "Krajský soud v Brně:1" }, stats.Tables[2].Rows.Cast<DataRow>().Select(r => r[1] + ":" + r[2]));
            Assert.Equal(3, stats.Tables[3].Rows.Count);
            Assert.Equal(new object[] { "KSBR 24 INS 3003/2013", "Stavby Morava s.r.o.", "27182818", "Krajský soud v Brně" }, stats.Tables[4].Rows[0].ItemArray.Select(v => v.ToString()));
            Assert.Equal(new[] { 0, 0, 0, 0, 1, 0, 0, 1, 0, 0, 0, 0, 0 }, stats.Tables[5].Rows[0].ItemArray.Select(v => Convert.ToInt32(v)));
        }

        [Fact]
        public void AutoSync_RunsOnceWhenDue()
        {
            using (ObjectSpace os = app.CreateObjectSpace())
            {
                // Only the result display length changes here. The minutes stay at the seeded 60,
                // which the second half of this test depends on.
                Settings(os).VysledekDelkaZobrazeni = 1;
                os.CommitChanges();
            }
            Monitor(R1);
            // AutoSync writes its captions into these static bar items, so the test installs fresh
            // ones and Dispose sets them back to null.
            BarStaticItem syncInfo = IRMonitor.ApplicationCore.ApplicationCore.SyncInfoItem = new BarStaticItem();
            BarStaticItem nextSyncInfo = IRMonitor.ApplicationCore.ApplicationCore.NextSyncInfoItem = new BarStaticItem();

            WSJournalSynchronizer.Instance.AutoSync();

            DateTime posledni;
            using (ObjectSpace os = app.CreateObjectSpace())
                posledni = os.GetObjects<JournalSyncModuleHistory>().Single().DatumPosledniSynchronizace;
            // The history time must fall within the last minute, which shows it was stamped by
            // this run.
            Assert.InRange(posledni, DateTime.Now.AddMinutes(-1), DateTime.Now);
            Assert.Equal(4, EventCount(R1));
            Assert.Equal("Poslední aktualizace dat: " + posledni.ToString("g"), syncInfo.Caption);
            // The next time shown is the last run plus the 60 seeded minutes; for example, a run
            // at 10:00 shows 11:00.
            Assert.Equal("Příští aktualizace dat: " + posledni.AddMinutes(60).ToString("g"), nextSyncInfo.Caption);

            // not due before the 60 minutes of the seeded settings have passed
            Monitor(R3);
            // Calling again right away falls inside the 60-minute period. R3, monitored only now,
            // therefore gets no events and the history time stays unchanged.
            WSJournalSynchronizer.Instance.AutoSync();

            Assert.Equal(0, EventCount(R3));
            using (ObjectSpace os = app.CreateObjectSpace())
                Assert.Equal(posledni, os.GetObjects<JournalSyncModuleHistory>().Single().DatumPosledniSynchronizace);
        }

        [Fact]
        public void AutoSync_ShowsTheErrorTheServiceReplies()
        {
            // A fresh empty folder under the temp path leaves the services with no dump to answer
            // from.
            string empty = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "irm-sync-" + Guid.NewGuid().ToString("N"))).FullName;
            try
            {
                StartServices(empty);
                using (ObjectSpace os = app.CreateObjectSpace())
                {
                    // Progress and result display are switched off, so the failed run is checked
                    // only through the bar item and the event count.
                    Settings(os).NezobrazovatPrubeh = true;
                    Settings(os).NezobrazovatVysledek = true;
                    os.CommitChanges();
                }
                Monitor(R1);
                BarStaticItem syncInfo = IRMonitor.ApplicationCore.ApplicationCore.SyncInfoItem = new BarStaticItem();
                IRMonitor.ApplicationCore.ApplicationCore.NextSyncInfoItem = new BarStaticItem();

                WSJournalSynchronizer.Instance.AutoSync();

                // The failure ends up in the bar item's caption and hint rather than as an
                // exception reaching the test.
                Assert.EndsWith(" selhala", syncInfo.Caption);
                Assert.Equal("Data insolvenčního rejstříku nejsou k dispozici.", syncInfo.Hint);
                Assert.Equal(0, EventCount(R1));
            }
            finally
            {
                // Deleted recursively in finally so the temp folder is removed even when an
                // assertion fails.
                Directory.Delete(empty, true);
            }
        }
    }
}
