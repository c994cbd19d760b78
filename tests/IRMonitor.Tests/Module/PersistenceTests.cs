/*
 * Checks the database layer against a fresh SQLite file for each test: what the module updater
 * seeds, the SQL text the program runs elsewhere, and how references and collections between the
 * business objects behave in memory and after reload. Most tests build data in one object space,
 * commit, and read it back in a new one, so the assertions see only what reached the database.
 * xUnit creates a new instance for every test, so the field's application and its database file
 * never carry over between tests.
 */
using System;
using System.Linq;
using DevExpress.Data.Filtering;
using DevExpress.ExpressApp;
using DevExpress.Persistent.BaseImpl;
using IRMonitor.Module.BusinessObjects;
using Xunit;

namespace IRMonitor.Tests.Module
{
    /// <summary>
    /// The program's own SQL and its associations on the database that the application sets up.
    /// </summary>
    public class PersistenceTests : IDisposable
    {
        private readonly TestApplication app = new TestApplication();

        /// <summary>
        /// Runs after each test and deletes the temporary database through TestApplication.Dispose.
        /// </summary>
        public void Dispose()
        {
            app.Dispose();
        }

        [Fact]
        public void Setup_RunsTheModuleUpdater()
        {
            using (ObjectSpace os = app.CreateObjectSpace())
            {
                // The updater has already run inside Setup in the constructor, so these objects
                // exist before the test writes anything: the administrator, the single service
                // settings row with interval 60, and the start-up settings under a fixed key.
                SimpleUser admin = os.FindObject<SimpleUser>(new DevExpress.Data.Filtering.BinaryOperator("UserName", "Administrator"));
                Assert.NotNull(admin);
                Assert.True(admin.ComparePassword("administrator"));
                Assert.Equal(60, os.GetObjects<IRMonitorServiceSettings>().Single().IntervalOvereni);
                Assert.NotNull(os.GetObjectByKey<ApplicationStartUpSettings>(new Guid(1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11)));
            }
        }

        [Fact]
        public void AnySubjectExists_CountsTheSubjectTable()
        {
            // A new database has no subjects. The second call must come after CommitChanges,
            // because AnySubjectExists sees only rows already stored.
            Assert.False(ApplicationCore.ApplicationCore.AnySubjectExists());
            using (ObjectSpace os = app.CreateObjectSpace())
            {
                os.CreateObject<Subjekt>().NazevPrijmeni = "Novák";
                os.CommitChanges();
            }
            Assert.True(ApplicationCore.ApplicationCore.AnySubjectExists());
        }

        [Fact]
        public void SqlOfTheStartupAndDashboard_AnswersAsSqlServer()
        {
            // The added 1234567 ticks give the value a fractional second down to tick precision,
            // so the equality check below fails if the stored Mod loses any part of it.
            DateTime mod = new DateTime(2012, 5, 6, 7, 8, 9).AddTicks(1234567);
            using (ObjectSpace os = app.CreateObjectSpace())
            {
                // IRMStartupActions: an empty table gives null, not DBNull.
                Assert.Null(os.Session.ExecuteScalar("SELECT MAX(Mod) FROM JournalSubjekt"));

                // There is one journal subject with that Mod, one subject with a last-check date
                // and one without. After commit, each of the two SubjektZaznamType values queried
                // below matches exactly one subject.
                os.CreateObject<JournalSubjekt>().Mod = mod;
                Subjekt subjekt = os.CreateObject<Subjekt>();
                subjekt.DatumPosledniKontroly = mod;
                os.CreateObject<Subjekt>();
                os.CommitChanges();

                // The casts require the scalars to come back as DateTime and int, not as some
                // other provider type.
                Assert.Equal(mod, (DateTime)os.Session.ExecuteScalar("SELECT MAX(Mod) FROM JournalSubjekt"));
                // ChartUserControl and PosledniAktualizaceUserControl
                Assert.Equal(1, (int)os.Session.ExecuteScalar("SELECT COUNT(1) FROM Subjekt WHERE SubjektZaznamType=10"));
                Assert.Equal(1, (int)os.Session.ExecuteScalar("SELECT COUNT(1) FROM Subjekt WHERE SubjektZaznamType=0"));
                Assert.Equal(mod, (DateTime)os.Session.ExecuteScalar("SELECT MAX(DatumPosledniKontroly) FROM Subjekt"));
            }
        }

        [Fact]
        public void SqlOfTheJournalSync_GivesGuidAndDateForEachProceeding()
        {
            // Only the key is kept, to compare with the query result read in a separate object
            // space.
            Guid rizeniOid;
            using (ObjectSpace os = app.CreateObjectSpace())
            {
                JournalRizeni rizeni = os.CreateObject<JournalRizeni>();
                SubjektZaznam zaznam = os.CreateObject<SubjektZaznam>();
                zaznam.JournalRizeni = rizeni;
                os.CreateObject<Subjekt>().Zaznamy.Add(zaznam);
                os.CommitChanges();
                rizeniOid = rizeni.Oid;
            }
            using (ObjectSpace os = app.CreateObjectSpace())
            {
                // The query groups records by proceeding and takes each proceeding's latest event
                // creation time. When the left join finds no event, it falls back to the literal
                // string. Here no event exists, so the fallback must come back already converted
                // to DateTime.
                var rows = os.Session.ExecuteQuery(
                    "SELECT A.JournalRizeni, COALESCE(MAX(B.Cre), '20000101') AS UDID FROM SubjektZaznam AS A LEFT JOIN JournalRizeniUdalost AS B ON (B.JournalRizeni = A.JournalRizeni) GROUP BY A.JournalRizeni"
                ).ResultSet[0].Rows;

                // A single record means a single group.
                Assert.Single(rows);
                Assert.Equal(rizeniOid, (Guid)rows[0].Values[0]);
                Assert.Equal(new DateTime(2000, 1, 1), (DateTime)rows[0].Values[1]);
            }
        }

        [Fact]
        public void EventRecord_ReferencesAreTrackedAndSaved()
        {
            Guid jina;
            using (ObjectSpace os = app.CreateObjectSpace())
            {
                SubjektZaznam zaznam = os.CreateObject<SubjektZaznam>();
                Assert.Empty(zaznam.UdalostiZaznamu);
                SubjektZaznamUdalost udalost = os.CreateObject<SubjektZaznamUdalost>();
                udalost.SubjektZaznam = zaznam;
                udalost.JournalRizeniUdalost = os.CreateObject<JournalRizeniUdalost>();
                // the record's loaded collection follows the event's reference
                Assert.Same(udalost, zaznam.UdalostiZaznamu.Single());
                os.CommitChanges();
            }
            using (ObjectSpace os = app.CreateObjectSpace())
            {
                JournalRizeniUdalost udalost = os.CreateObject<JournalRizeniUdalost>();
                // Reassigning the reference in a second object space replaces the first event. The
                // third object space confirms that the new key, not the old one, was written.
                os.GetObjects<SubjektZaznamUdalost>().Single().JournalRizeniUdalost = udalost;
                os.CommitChanges();
                jina = udalost.Oid;
            }
            using (ObjectSpace os = app.CreateObjectSpace())
                Assert.Equal(jina, os.GetObjects<SubjektZaznamUdalost>().Single().JournalRizeniUdalost.Oid);
        }

        [Fact]
        public void Associations_SurviveSaveAndReload()
        {
            using (ObjectSpace os = app.CreateObjectSpace())
            {
                Subjekt subjekt = os.CreateObject<Subjekt>();
                subjekt.NazevPrijmeni = "Novák";
                SubjektZaznam zaznam = os.CreateObject<SubjektZaznam>();
                // The record is linked only through its Subjekt reference. After reload, the
                // subject's Zaznamy must still contain it.
                zaznam.Subjekt = subjekt;
                JournalRizeni rizeni = os.CreateObject<JournalRizeni>();
                rizeni.SpisovaZnacka = "KSPH 1 INS 1/2012";
                JournalSubjekt dluznik = os.CreateObject<JournalSubjekt>();
                dluznik.NazevOsoby = "Novák";
                // Adding to Subjekty fills only this side of the association. The reloaded journal
                // subject sees the proceeding in RizeniSubjektu and nothing in RizeniVeritele.
                rizeni.Subjekty.Add(dluznik);
                os.CommitChanges();
            }
            using (ObjectSpace os = app.CreateObjectSpace())
            {
                Subjekt subjekt = os.FindObject<Subjekt>(CriteriaOperator.Parse("NazevPrijmeni = ?", "Novák"));
                Assert.Same(subjekt, subjekt.Zaznamy.Single().Subjekt);
                JournalSubjekt dluznik = os.GetObjects<JournalSubjekt>().Single();
                Assert.Equal("KSPH 1 INS 1/2012", dluznik.RizeniSubjektu.Single().SpisovaZnacka);
                Assert.Same(dluznik, dluznik.RizeniSubjektu.Single().Subjekty.Single());
                Assert.Empty(dluznik.RizeniVeritele);

                // The aggregated records go with the subject.
                subjekt.Delete();
                os.CommitChanges();
                // Counting in SQL rather than through the subject proves the record rows are gone
                // from the table, not merely detached.
                Assert.Equal(0, (int)os.Session.ExecuteScalar("SELECT COUNT(1) FROM SubjektZaznam"));
            }
        }
    }
}
