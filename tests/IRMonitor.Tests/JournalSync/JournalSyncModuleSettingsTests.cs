/*
 * Checks the JournalSyncModuleSettings record that the module seeds into a fresh TestApplication,
 * and the "Save" validation rules on it. The constructor opens one ObjectSpace and loads the
 * single settings object. Each test then edits that instance in memory and never commits. Dispose
 * releases the object space before the application. Broken rules are read as messages through
 * Validator.GetBrokenRuleMessages, and GetPrilohaFileName builds attachment paths from
 * CestaKPriloham and either the automatic name or a mask.
 */
using System;
using System.IO;
using System.Linq;
using DevExpress.ExpressApp;
using DevExpress.ExpressApp.Validation;
using IRMonitor.JournalSync;
using IRMonitor.JournalSync.BusinessObjects;
using IRMonitor.Tests.Module;
using Xunit;

namespace IRMonitor.Tests.JournalSync
{
    /// <summary>
    /// Nastaveni aktualizace dat, jak je zalozi Updater modulu, a jejich pravidla pri ulozeni.
    /// </summary>
    public class JournalSyncModuleSettingsTests : IDisposable
    {
        private readonly TestApplication app = new TestApplication(new JournalSyncModule());
        private readonly ObjectSpace os;
        private readonly JournalSyncModuleSettings settings;

        public JournalSyncModuleSettingsTests()
        {
            os = app.CreateObjectSpace();
            // Single() throws if seeding produced no settings row or more than one, so every test
            // also proves that exactly one exists.
            settings = os.GetObjects<JournalSyncModuleSettings>().Single();
        }

        public void Dispose()
        {
            os.Dispose();
            app.Dispose();
        }

        [Fact]
        public void Updater_SeedsSettingsThatPassTheRules()
        {
            Assert.True(settings.AutomatickyStahovat);
            Assert.Equal(60, settings.Minuty);
            Assert.Equal(Environment.GetFolderPath(Environment.SpecialFolder.Personal), settings.CestaKPriloham);
            Assert.Single(os.GetObjects<JournalSyncModuleProxySettings>());
            Assert.Empty(Validator.GetBrokenRuleMessages(settings, "Save"));
        }

        [Fact]
        public void Rules_OutOfRangeValuesAndMissingFolder_FailWithTheirMessages()
        {
            // Each value sits just outside its range: 14 is one below the 15-minute minimum, 61 is
            // one above the 60-second maximum, and the folder is a fresh GUID name under the temp
            // path that does not exist.
            settings.Minuty = 14;
            settings.VysledekDelkaZobrazeni = 61;
            settings.CestaKPriloham = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));

            // Both sides are sorted because the order of the messages is not asserted. The missing
            // folder breaks two rules: the folder rule and the attachment mask rule.
            Assert.Equal(new[] {
                "Perioda aktualizace musí být v rozsahu 15 - 1440 minut.",
                "Délka zobrazení musí být v rozsahu 1 - 60 sekund.",
                "Adresář pro stažené PDF dokumenty neexistuje.",
                "Maska pro název přílohy není správně zadaná nebo adresář pro ukládání příloh neexistuje."
            }.OrderBy(m => m), Validator.GetBrokenRuleMessages(settings, "Save").OrderBy(m => m));
        }

        [Fact]
        public void Rules_SkipTheValuesOfSwitchedOffFeatures()
        {
            // automatic download off, no result shown, automatic naming: their disabled editors are not checked
            settings.AutomatickyStahovat = false;
            settings.Minuty = 0;
            settings.NezobrazovatVysledek = true;
            settings.VysledekDelkaZobrazeni = 0;
            settings.NazevPrilohy = string.Empty;

            Assert.Empty(Validator.GetBrokenRuleMessages(settings, "Save"));
        }

        [Fact]
        public void GetPrilohaFileName_FillsTheMaskOrTheDefault()
        {
            settings.CestaKPriloham = "prilohy";
            DateTime datum = new DateTime(2012, 3, 5);

            // With automatic naming, the space and slash of the file mark become underscores, the
            // document name loses its diacritics and gets underscores for spaces, and the date is
            // written as ddMMyyyy before a fixed suffix. The subject name is not used here.
            Assert.Equal(Path.Combine("prilohy", "INS_1234_2012_A1_Insolvencni_navrh_05032012_IRMonitor.pdf"),
                settings.GetPrilohaFileName("INS 1234/2012", "Nazev subjektu", "A1", "Insolvenční návrh", datum));

            settings.AutomatickyNazevPrilohy = false;
            // Traced through the mask, [SUBJ] gives "Zluty_kun" and [SZ] gives the file mark.
            // Spaces, slashes, dots and square brackets become underscores and parentheses are
            // dropped. The unknown [X] therefore survives as "_X_".
            settings.NazevPrilohy = "[SUBJ] ([SZ]).[X]";

            Assert.Equal(Path.Combine("prilohy", "Zluty_kun_INS_1234_2012__X_.pdf"),
                settings.GetPrilohaFileName("INS 1234/2012", "Žlutý kůň", "A1", "Insolvenční návrh", datum));
        }
    }
}
