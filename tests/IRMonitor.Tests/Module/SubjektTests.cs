/*
 * Tests how a Subjekt keeps its derived values. Setters normalise identification numbers at once,
 * saving fills the normalised and display fields, and UpdateZaznamType derives SubjektZaznamType
 * from the last-check date and from its records' read, ignored and deleted state.
 */
using System;
using System.Linq;
using DevExpress.ExpressApp;
using IRMonitor.Module.BusinessObjects;
using Xunit;

namespace IRMonitor.Tests.Module
{
    /// <summary>
    /// The watched subject's rules: number normalisation, the values written on save, and the record
    /// type derived from its records and their events.
    /// </summary>
    public class SubjektTests : IDisposable
    {
        private readonly TestApplication app = new TestApplication();

        public void Dispose()
        {
            app.Dispose();
        }

        [Fact]
        public void IcAndRc_AreNormalisedWhenSet()
        {
            using (ObjectSpace os = app.CreateObjectSpace())
            {
                Subjekt subjekt = os.CreateObject<Subjekt>();
                // Ordinary spaces, non-breaking spaces and leading zeros are dropped on
                // assignment. The IČ loses its spaces to 00123456 and then its zeros to 123456,
                // and the RČ loses its slash.
                subjekt.Ic = " 00 123\u00A0456";
                subjekt.Rc = "123456/7890";

                Assert.Equal("123456", subjekt.Ic);
                Assert.Equal("1234567890", subjekt.Rc);
            }
        }

        [Fact]
        public void Save_WritesNormalisedNamesUniqueNameAndAddress()
        {
            using (ObjectSpace os = app.CreateObjectSpace())
            {
                Subjekt subjekt = os.CreateObject<Subjekt>();
                subjekt.Jmeno = "  Jiří";
                subjekt.NazevPrijmeni = "Nováková";
                subjekt.Rc = "805512/1234";
                subjekt.SubjektAdresa = os.CreateObject<SubjektAdresa>();
                subjekt.SubjektAdresa.Ulice = "Dlouhá";
                subjekt.SubjektAdresa.CisloPopisne = "12";
                subjekt.SubjektAdresa.Mesto = "Praha";
                subjekt.SubjektAdresa.Psc = "11000";
                os.CommitChanges();
            }
            using (ObjectSpace os = app.CreateObjectSpace())
            {
                Subjekt subjekt = os.GetObjects<Subjekt>().Single();

                // These values are read in a second object space, so they were written during the
                // commit. Normalising trims, lower-cases and strips diacritics. The unique name
                // puts the surname first and appends the RČ without its slash, and the address
                // joins its parts with commas.
                Assert.Equal("jiri", subjekt.JmenoNorm);
                Assert.Equal("novakova", subjekt.NazevPrijmeniNorm);
                Assert.Equal("Nováková Jiří (RČ: 8055121234)", subjekt.UnikatniJmeno);
                Assert.Equal("Dlouhá 12, Praha, 11000", subjekt.SubjektAdresa.FullAddress);
            }
        }

        [Fact]
        public void UpdateZaznamType_FollowsRecordsAndTheirEvents()
        {
            using (ObjectSpace os = app.CreateObjectSpace())
            {
                Subjekt subjekt = os.CreateObject<Subjekt>();
                // A committed subject without a last-check date counts as not checked. Setting the
                // date alone moves it to having no record.
                os.CommitChanges();
                Assert.Equal(SubjektZaznamTypeEnum.Nezkontrolovan, subjekt.SubjektZaznamType);

                subjekt.DatumPosledniKontroly = DateTime.Now;
                os.CommitChanges();
                Assert.Equal(SubjektZaznamTypeEnum.NemaZaznam, subjekt.SubjektZaznamType);

                SubjektZaznam zaznam = os.CreateObject<SubjektZaznam>();
                subjekt.Zaznamy.Add(zaznam);
                SubjektZaznamUdalost udalost = os.CreateObject<SubjektZaznamUdalost>();
                zaznam.UdalostiZaznamu.Add(udalost);
                // The new record holds one unread event, which gives the new-event state after
                // commit.
                subjekt.Save();
                os.CommitChanges();
                Assert.Equal(SubjektZaznamTypeEnum.MaZaznamNovaUdalost, subjekt.SubjektZaznamType);

                // Reading the last unread event marks the record read (as the list controller does).
                udalost.Precteno = true;
                // Called directly without a commit, it updates the record's read flag as well as
                // the type.
                subjekt.UpdateZaznamType();
                Assert.True(zaznam.Precteno);
                Assert.Equal(SubjektZaznamTypeEnum.MaZaznam, subjekt.SubjektZaznamType);

                // An ignored record stops counting although it still exists.
                zaznam.Ignorovat = true;
                subjekt.UpdateZaznamType();
                Assert.Equal(SubjektZaznamTypeEnum.NemaZaznam, subjekt.SubjektZaznamType);

                // A deleted record leaves its subject, which then counts again.
                zaznam.Ignorovat = false;
                udalost.Precteno = false;
                // Delete changes the type immediately, with no UpdateZaznamType call or commit,
                // even though the event is unread again.
                zaznam.Delete();
                Assert.Equal(SubjektZaznamTypeEnum.NemaZaznam, subjekt.SubjektZaznamType);
            }
        }
    }
}
