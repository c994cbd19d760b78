/*
 * Seeds one database with check settings, journal proceedings and the user's subjects, runs
 * SubjectChecker.Instance.StartCheckAllSubjects, and reads the outcome in a fresh object space.
 * Scores add per matching criterion, and only proceedings in a selected state yield records. A
 * record takes only the events of a selected type. The fixture therefore yields two records: one
 * for the company and one for the person with matching name and birth date. Other tests cover
 * repeated checks, a leftover activity row that blocks checking, and the notification mail sent
 * through the StandInServices server.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using DevExpress.ExpressApp;
using IRMonitor.Module.BusinessObjects;
using IRMonitor.SubjectCheck;
using IRMonitor.SubjectCheck.BusinessObjects;
using IRMonitor.Tests.Clients;
using IRMonitor.Tests.Module;
using Xunit;

namespace IRMonitor.Tests.SubjectCheck
{
    /// <summary>
    /// The check of the user's subjects against the journal, started as the program starts it, in an
    /// application with the SubjectCheck module. Journal: a company (IČ 00012345) and a person (Jan Novák,
    /// born 2. 1. 1970) in proceedings of a selected state, and IČ 999 in a proceeding of another state.
    /// </summary>
    public class SubjectCheckerTests : IDisposable
    {
        private readonly TestApplication app = new TestApplication(new SubjectCheckModule());
        /// <summary>
        /// These are kept from the constructor's object space only for their Oid; tests load their
        /// own copies by key.
        /// </summary>
        private readonly JournalTypUdalosti typ;
        private readonly JournalRizeni rizeniFirmy;

        public SubjectCheckerTests()
        {
            using (ObjectSpace os = app.CreateObjectSpace())
            {
                JournalStavRizeni vybrany = os.CreateObject<JournalStavRizeni>();
                JournalStavRizeni jiny = os.CreateObject<JournalStavRizeni>();
                typ = os.CreateObject<JournalTypUdalosti>();
                SubjectCheckModuleSettings settings = os.CreateObject<SubjectCheckModuleSettings>();
                // The threshold is 50, against per-criterion scores of 100 for IČ/RČ, 30 for name
                // and 30 for birth date.
                settings.Score = 50;
                settings.KontrolaIcRc = true;
                settings.KontrolaIcRcScore = 100;
                settings.KontrolaJmenoNazevNorm = true;
                settings.KontrolaJmenoNazevNormScore = 30;
                settings.KontrolaDatumNarozeni = true;
                settings.KontrolaDatumNarozeniScore = 30;
                settings.NezobrazovatVysledek = true;
                // Only vybrany and typ are selected; jiny and the other event type exist to be
                // skipped.
                settings.StavyRizeni.Add(vybrany);
                settings.TypyUdalosti.Add(typ);

                // The journal IČ keeps its leading zeros, while the matching user subject below is
                // given 12345. The score of 100 asserted later shows the two compare equal.
                rizeniFirmy = Rizeni(os, vybrany, "00012345", null, null, DateTime.MinValue);
                Udalost(rizeniFirmy, os.CreateObject<JournalTypUdalosti>());
                Udalost(rizeniFirmy, typ);
                Rizeni(os, vybrany, null, "Jan", "Novák", new DateTime(1970, 1, 2));
                Rizeni(os, jiny, "999", null, null, DateTime.MinValue);

                Subjekt(os, "ic", "12345", "Firma", null, DateTime.MinValue);
                // Name and birth date score 30 + 30 = 60, above 50. The same name without a birth
                // date scores only 30.
                Subjekt(os, "jmeno a datum", null, "Novák", "Jan", new DateTime(1970, 1, 2));
                Subjekt(os, "jmeno", null, "Novák", "Jan", DateTime.MinValue);
                // IČ 999 is also in the journal, but only in the proceeding of the unselected
                // state.
                Subjekt(os, "jiny stav", "999", "Beta", null, DateTime.MinValue);
                os.CommitChanges();
            }
        }

        public void Dispose()
        {
            app.Dispose();
        }

        private static JournalRizeni Rizeni(ObjectSpace os, JournalStavRizeni stav, string ic, string jmeno, string nazev, DateTime narozeni)
        {
            JournalSubjekt js = os.CreateObject<JournalSubjekt>();
            js.Ic = ic;
            js.Jmeno = jmeno;
            js.NazevOsoby = nazev;
            js.DatumNarozeni = narozeni;
            JournalRizeni rizeni = os.CreateObject<JournalRizeni>();
            rizeni.StavRizeni = stav;
            rizeni.Subjekty.Add(js);
            return rizeni;
        }

        private static void Udalost(JournalRizeni rizeni, JournalTypUdalosti typUdalosti)
        {
            // The event is created in the proceeding's own session, so the helper also works on a
            // proceeding loaded in another object space.
            JournalRizeniUdalost udalost = new JournalRizeniUdalost(rizeni.Session);
            udalost.TypUdalosti = typUdalosti;
            rizeni.UdalostiInsolvencnihoRizeni.Add(udalost);
        }

        private static void Subjekt(ObjectSpace os, string kod, string ic, string nazev, string jmeno, DateTime narozeni)
        {
            Subjekt subjekt = os.CreateObject<Subjekt>();
            subjekt.Kod = kod;
            subjekt.Ic = ic;
            subjekt.NazevPrijmeni = nazev;
            subjekt.Jmeno = jmeno;
            subjekt.DatumNarozeni = narozeni;
        }

        private static Subjekt Najdi(ObjectSpace os, string kod)
        {
            // Single throws if the code is missing or repeated, so each code is used once.
            return os.GetObjects<Subjekt>().Single(s => s.Kod == kod);
        }

        [Fact]
        public void StartCheckAllSubjects_RecordsMatchesOfSelectedStatesFromTheScore()
        {
            // The results are read right after the call, so the check must have finished when it
            // returns.
            SubjectChecker.Instance.StartCheckAllSubjects(false);

            using (ObjectSpace os = app.CreateObjectSpace())
            {
                SubjektZaznam firma = Najdi(os, "ic").Zaznamy.Single();
                Assert.Equal(rizeniFirmy.Oid, firma.JournalRizeni.Oid);
                Assert.Equal(100, firma.Score);
                Assert.Equal(typ.Oid, firma.UdalostiZaznamu.Single().JournalRizeniUdalost.TypUdalosti.Oid);
                Assert.Equal(SubjektZaznamTypeEnum.MaZaznamNovaUdalost, firma.Subjekt.SubjektZaznamType);

                Assert.Equal(60, Najdi(os, "jmeno a datum").Zaznamy.Single().Score);

                // name alone scores 30 < 50; IČ 999 matches but its proceeding's state is not selected
                foreach (Subjekt subjekt in new[] { Najdi(os, "jmeno"), Najdi(os, "jiny stav") })
                {
                    Assert.Empty(subjekt.Zaznamy);
                    Assert.Equal(SubjektZaznamTypeEnum.NemaZaznam, subjekt.SubjektZaznamType);
                }
                // A finished check leaves no activity row behind.
                Assert.Empty(os.GetObjects<SubjectCheckModuleActivity>());
            }
        }

        [Fact]
        public void CheckAgain_AddsNothing_ANewEventMakesTheReadRecordNew()
        {
            SubjectChecker.Instance.StartCheckAllSubjects(false);
            // A second check over unchanged data must not duplicate records.
            SubjectChecker.Instance.StartCheckAllSubjects(false);
            using (ObjectSpace os = app.CreateObjectSpace())
            {
                Assert.Equal(2, os.GetObjects<SubjektZaznam>().Count);
                Subjekt firma = Najdi(os, "ic");
                firma.Zaznamy.Single().UdalostiZaznamu.Single().Precteno = true;
                firma.Save();
                // A new event of the selected type goes into the journal after the record's only
                // event was read. Until the next check it is not in the record, so the type stays
                // MaZaznam.
                Udalost(os.GetObjectByKey<JournalRizeni>(rizeniFirmy.Oid), os.GetObjectByKey<JournalTypUdalosti>(typ.Oid));
                os.CommitChanges();
                Assert.Equal(SubjektZaznamTypeEnum.MaZaznam, firma.SubjektZaznamType);
            }

            SubjectChecker.Instance.StartCheckAllSubjects(false);

            using (ObjectSpace os = app.CreateObjectSpace())
            {
                Subjekt firma = Najdi(os, "ic");
                Assert.Equal(2, firma.Zaznamy.Single().UdalostiZaznamu.Count);
                Assert.Equal(SubjektZaznamTypeEnum.MaZaznamNovaUdalost, firma.SubjektZaznamType);
                // There are two event links in total, both on the company record, because the
                // person's proceeding has no events. So nothing was duplicated.
                Assert.Equal(2, os.GetObjects<SubjektZaznamUdalost>().Count);
            }
        }

        [Fact]
        public void CleanSyncActivity_RemovesTheMarkOfACrashedCheck_ThatBlocksChecks()
        {
            using (ObjectSpace os = app.CreateObjectSpace())
            {
                // This is an activity row of the kind a crashed check would leave; while it
                // exists, the check adds nothing.
                os.CreateObject<SubjectCheckModuleActivity>();
                os.CommitChanges();
            }
            SubjectChecker.Instance.StartCheckAllSubjects(false);
            using (ObjectSpace os = app.CreateObjectSpace())
            {
                Assert.Empty(os.GetObjects<SubjektZaznam>());
            }

            // Once CleanSyncActivity removes the row, the same check produces the usual two
            // records.
            SubjectChecker.CleanSyncActivity();
            SubjectChecker.Instance.StartCheckAllSubjects(false);
            using (ObjectSpace os = app.CreateObjectSpace())
            {
                Assert.Equal(2, os.GetObjects<SubjektZaznam>().Count);
            }
        }
    
        [Fact]
        public void Check_MailsTheRecordsThroughTheSyncService_Once()
        {
            using (ObjectSpace os = app.CreateObjectSpace())
            {
                SubjectCheckModuleSettings settings = os.GetObjects<SubjectCheckModuleSettings>().Single();
                settings.OdeslatUpozorneniEmailem = true;
                // Two recipients are separated by a semicolon, and the mail's To line must keep
                // them exactly as written.
                settings.EmailoveAdresy = "kontrola@firma.example; vedeni@firma.example";
                os.CommitChanges();
            }
            string folder = Path.Combine(Path.GetTempPath(), "irm-mail-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            IWebProxy defaultProxy = WebRequest.DefaultWebProxy;
            using (new ClientLicenseHelperTests())
            using (StandInServices services = new StandInServices(folder))
            {
                try
                {
                    ClientLicenseHelperTests.SaveLicence(0, DateTime.Now.AddDays(30), DateTime.Now, 1);
                    // The check's requests reach the local services through the default proxy,
                    // which the finally block restores even if a check throws.
                    WebRequest.DefaultWebProxy = new WebProxy("127.0.0.1", services.Port);

                    SubjectChecker.Instance.StartCheckAllSubjects(false);
                    // The second check finds nothing new, so exactly one mail file is expected.
                    SubjectChecker.Instance.StartCheckAllSubjects(false);
                }
                finally
                {
                    WebRequest.DefaultWebProxy = defaultProxy;
                }
            }

            // one mail for both checks; the SOAP message carries the body's line ends as "\n"
            string mail = File.ReadAllText(Directory.GetFiles(Path.Combine(folder, "mail")).Single()).Replace("\r\n", "\n");
            // The folder is deleted before asserting; the mail text is already in memory.
            Directory.Delete(folder, true);
            Assert.Contains("To: kontrola@firma.example; vedeni@firma.example\n", mail);
            Assert.Contains("\nSubjekt: Firma\n", mail);
            Assert.Contains("\nSubjekt: Novák Jan\n", mail);
            Assert.Contains("Skóre: 100\nŘízení v insolvenčním rejstříku: http://redir.example?a=", mail);
            // The events were created without a date, so their line shows DateTime.MinValue in the
            // general format.
            Assert.Contains("Nové události:\n  " + DateTime.MinValue.ToString("G") + "  \n\n", mail);
        }
    }
}
