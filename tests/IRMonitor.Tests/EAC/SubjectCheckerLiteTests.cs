/*
 * Builds a journal through the default data layer and runs SubjectCheckerLite against it. The
 * constructor commits three proceedings: the debtor with IČ 27182818 and an address appears in one
 * watched and one unwatched proceeding, and a creditor with the same IČ appears in another watched
 * one. Only one state is listed in the module settings' StavyRizeni. Check starts the checker,
 * waits up to 10 s for CheckFinished and then reads Result, so each test asserts on a finished
 * check.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using DevExpress.Xpo;
using IRMonitor.EAC;
using IRMonitor.Module.BusinessObjects;
using IRMonitor.SubjectCheck.BusinessObjects;
using Xunit;

namespace IRMonitor.Tests.EAC
{
    /// <summary>
    /// SubjectCheckerLite on a journal with a debtor in a watched state, a creditor with the same IČ and a proceeding in an unwatched state.
    /// </summary>
    public class SubjectCheckerLiteTests : IDisposable
    {
        /// <summary>
        /// Field initializers run before the constructor body, so the UnitOfWork there already
        /// writes to this fresh database.
        /// </summary>
        private readonly EacDatabase db = new EacDatabase();

        public SubjectCheckerLiteTests()
        {
            using (UnitOfWork os = new UnitOfWork())
            {
                JournalStavRizeni upadek = new JournalStavRizeni(os);
                upadek.Nazev = "V úpadku";
                JournalStavRizeni vyrizena = new JournalStavRizeni(os);
                vyrizena.Nazev = "Vyřízená věc";
                // Only "V úpadku" is watched; "Vyřízená věc" is never added to the settings.
                new SubjectCheckModuleSettings(os).StavyRizeni.Add(upadek);
                JournalOsobaPuvodce soud = new JournalOsobaPuvodce(os);
                soud.Nazev = "Krajský soud v Brně";

                JournalSubjekt dluznik = Subjekt(os, false);
                JournalSubjektAdresa adresa = new JournalSubjektAdresa(os);
                adresa.Ulice = "Cejl";
                adresa.Mesto = "Brno";
                dluznik.Adresy.Add(adresa);
                Rizeni(os, "KSBR 24 INS 3003/2013", upadek, soud).Subjekty.Add(dluznik);
                Rizeni(os, "KSBR 24 INS 1/2010", vyrizena, soud).Subjekty.Add(dluznik);
                // The creditor's proceeding is in the watched state too, so only the Veritel flag
                // can keep it out of the result.
                Rizeni(os, "KSBR 24 INS 2/2011", upadek, soud).Subjekty.Add(Subjekt(os, true));
                os.CommitChanges();
            }
        }

        private static JournalSubjekt Subjekt(UnitOfWork os, bool veritel)
        {
            JournalSubjekt subjekt = new JournalSubjekt(os);
            subjekt.Ic = "27182818";
            subjekt.NazevOsoby = "Stavby Morava s.r.o.";
            subjekt.Veritel = veritel;
            return subjekt;
        }

        private static JournalRizeni Rizeni(UnitOfWork os, string znacka, JournalStavRizeni stav, JournalOsobaPuvodce soud)
        {
            JournalRizeni rizeni = new JournalRizeni(os);
            rizeni.SpisovaZnacka = znacka;
            rizeni.StavRizeni = stav;
            rizeni.OsobaPuvodce = soud;
            rizeni.CasPosledniZmeny = new DateTime(2014, 3, 2);
            return rizeni;
        }

        public void Dispose()
        {
            db.Dispose();
        }

        private static List<SubjectCheckerSbjResultItem> Check(string ic)
        {
            SubjectCheckerLite checker = new SubjectCheckerLite();
            // Check blocks on this event instead of polling; WaitOne returns false after 10 s and
            // fails the test.
            ManualResetEvent finished = new ManualResetEvent(false);
            checker.CheckFinished += delegate { finished.Set(); };
            checker.StartCheck(ic);
            Assert.True(finished.WaitOne(10000));
            checker.Dispose();
            return checker.Result;
        }

        [Fact]
        public void StartCheck_FindsTheDebtorsProceedingsInTheWatchedStates()
        {
            // Leading, inner and no-break spaces in the input still match 27182818.
            List<SubjectCheckerSbjResultItem> result = Check(" 27\u00A0182 818");

            SubjectCheckerSbjResultItem subjekt = Assert.Single(result);
            Assert.Equal("Stavby Morava s.r.o.", subjekt.NazevSpolecnosti);
            Assert.Contains("Brno", subjekt.Adresa);
            // Only one proceeding is expected: INS 1/2010 is in an unwatched state, and INS 2/2011
            // holds the IČ only as a creditor.
            SubjectCheckerResultItem rizeni = Assert.Single(subjekt.Items);
            Assert.Equal("KSBR 24 INS 3003/2013", rizeni.SpisovaZnacka);
            Assert.Equal("V úpadku", rizeni.StavRizeni);
            Assert.Equal("Krajský soud v Brně", rizeni.OsobaPuvodce);
            Assert.StartsWith("http://redir.example?a=", rizeni.Url);
        }

        /// <summary>
        /// An IČ absent from the journal and an empty string both finish with an empty list.
        /// </summary>
        [Theory]
        [InlineData("66778899")]
        [InlineData("")]
        public void StartCheck_GivesAnEmptyResultForAnIcNotInTheJournal(string ic)
        {
            Assert.Empty(Check(ic));
        }
    }
}
