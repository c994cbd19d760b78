/*
 * Runs the program's startup actions against a fresh database, the test application having the
 * journal-sync and subject-check modules loaded, and checks what they leave in it. Each test
 * writes its input files through Create, which records every file and every directory it had to
 * make in `created`. Dispose walks that list backwards, so files go before the directories that
 * held them. The first test drops a dump file into the data directory and expects it consumed,
 * with the sync stamp taken from its row. The second places an old-version data file under a
 * redirected config home, drives the modal import wizard from a timer and runs the import twice.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Data.Filtering;
using DevExpress.ExpressApp;
using DevExpress.XtraWizard;
using IRMonitor.JournalSync;
using IRMonitor.Module.BusinessObjects;
using IRMonitor.Module.Win.CustomForms;
using IRMonitor.SubjectCheck;
using IRMonitor.Tests.Module;
using IRMonitor.Win;
using Xunit;

namespace IRMonitor.Tests.Win
{
    /// <summary>
    /// Akce po startu programu (Program.StartupActions, IRMStartupActions) nad novou databazi.
    /// </summary>
    public class StartupTests : IDisposable
    {
        /// <summary>
        /// Object spaces opened from this application read what the startup actions wrote, and its
        /// SplashTexts list is counted by the import test.
        /// </summary>
        private readonly TestApplication app = new TestApplication(new JournalSyncModule(), new SubjectCheckModule());
        /// <summary>
        /// Paths in creation order: a directory is always added before the files made inside it,
        /// which the reverse walk in Dispose relies on.
        /// </summary>
        private readonly List<string> created = new List<string>();

        public void Dispose()
        {
            // Example: appData, then its old-version subdirectory, then data.xml are recorded;
            // reversed, the file is deleted first, leaving both directories empty so each is
            // removed. A directory that still has entries is left in place.
            foreach (string path in created.AsEnumerable().Reverse())
                if (File.Exists(path)) File.Delete(path);
                else if (Directory.Exists(path) && !Directory.EnumerateFileSystemEntries(path).Any()) Directory.Delete(path);
            app.Dispose();
        }

        /// <summary>
        /// Creates the directory only when it is missing and records it only then, so a directory
        /// that already existed is never queued for deletion; the file itself is overwritten and
        /// always recorded.
        /// </summary>
        private string Create(string directory, string name, string text)
        {
            if (!Directory.Exists(directory))
            {
                Directory.CreateDirectory(directory);
                created.Add(directory);
            }
            string file = Path.Combine(directory, name);
            File.WriteAllText(file, text);
            created.Add(file);
            return file;
        }

        /// <summary>
        /// A unique name with the .dup extension in the data directory makes the startup actions
        /// treat the file as a dump to apply; the row's two modification fields both carry mod.
        /// </summary>
        [Fact]
        public void StartupActions_ApplyTheDumpBeforeCheckSettingsSeedsTheSyncStamps()
        {
            DateTime mod = new DateTime(2012, 3, 4, 5, 6, 7);
            string dump = Create(ApplicationCore.ApplicationCore.DataDirectory, "winstart-" + Guid.NewGuid().ToString("N") + ".dup",
                "##TABLE:Subjekt\r\n" + string.Join("\t", Guid.NewGuid(), "Jan", "Novák", "NULL", "NULL", "00012345", "NULL", "NULL",
                new DateTime(1970, 5, 6).Ticks, "P", "ID1", "0", mod.Ticks, mod.Ticks, 0) + "\r\n");
            // SyncSettings zapise nastaveni klienta aktualizaci; po testu se vrati, jak bylo
            string usSettings = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "TorvoVan.US.Client", "settings.dat");
            // Snapshot of the client settings file, or null when absent, taken because the startup
            // actions rewrite it.
            byte[] usSettingsBefore = File.Exists(usSettings) ? File.ReadAllBytes(usSettings) : null;
            // The directory is recorded only if it did not exist yet, so Dispose can remove it
            // once empty.
            if (!Directory.Exists(Path.GetDirectoryName(usSettings))) created.Add(Path.GetDirectoryName(usSettings));
            try
            {
                Program.StartupActions();
            }
            finally
            {
                // Restores the original bytes, or removes a file that did not exist before; Reload
                // makes the in-memory client settings match the file again for later tests.
                if (usSettingsBefore != null) File.WriteAllBytes(usSettings, usSettingsBefore);
                else File.Delete(usSettings);
                TorvoVan.US.Client.Helpers.ClientSettingsHelper.Reload();
            }

            // The dump is deleted once applied.
            Assert.False(File.Exists(dump));
            // Single fails on zero or several stamps; the one stamp must equal the row's
            // modification time, which shows the dump was applied before the sync settings were
            // checked.
            using (IObjectSpace os = app.Application.CreateObjectSpace())
                Assert.Equal(mod, os.GetObjects<JournalSynchronizerStamp>(CriteriaOperator.Parse("TableName=?", "JournalSubjekt")).Single().Stamp);
        }

        [Fact]
        public void ImportZeStareVerze_ImportsTheOldSubjectsThroughTheWizardOnce()
        {
            // A unique temporary config home keeps the old-version data file out of the real user
            // profile; the previous value is restored in finally.
            string appData = Path.Combine(Path.GetTempPath(), "winstart-appdata-" + Guid.NewGuid().ToString("N"));
            string xdgConfigHome = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", appData);
            created.Add(appData);
            // One person with a slashed birth number and one company, in the old program's dataset
            // format.
            Create(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "TorvoVan.ISIR"), "data.xml",
                "<?xml version=\"1.0\" standalone=\"yes\"?>\r\n<ISIRDataSet xmlns=\"http://tempuri.org/ISIRDataSet.xsd\">\r\n" +
                "  <Subject><ID>1</ID><Jmeno>Jan</Jmeno><Prijmeni>Novák</Prijmeni><RC>700101/1234</RC><Mesto>Brno</Mesto></Subject>\r\n" +
                "  <Subject><ID>2</ID><IC>27182818</IC><Nazev>Firma s.r.o.</Nazev><Ulice>Dlouhá</Ulice><PSC>11000</PSC></Subject>\r\n" +
                "</ISIRDataSet>\r\n");
            List<string> shown = new List<string>();
            // The Windows Forms timer ticks on this thread inside the modal loop that the import
            // opens, so it can click through the wizard while ImportZeStareVerze is blocked.
            Timer timer = new Timer { Interval = 100 };
            timer.Tick += delegate
            {
                Form form = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && f.Modal);
                if (form == null) return;
                // Stopping the timer while the buttons are clicked keeps a tick from re-entering
                // during the nested message processing; it is restarted at the end.
                timer.Stop();
                shown.Add(form.Text);
                try
                {
                    // Records the form title, clicks Next, records the page reached, then clicks
                    // Finish; any failure is recorded as its message and the form is closed so the
                    // import cannot hang.
                    WizardControl wizard = (WizardControl)form.Controls.Find("wizardControl", true).Single();
                    wizard.Controls.OfType<Button>().Single(b => b.Text == "&Další >").PerformClick();
                    shown.Add(wizard.SelectedPage.Text);
                    wizard.Controls.OfType<Button>().Single(b => b.Text == "&Dokončit").PerformClick();
                }
                catch (Exception e)
                {
                    shown.Add(e.Message);
                    form.Close();
                }
                timer.Start();
            };
            try
            {
                timer.Start();
                // Run twice: the expected list allows the wizard only once, while the splash count
                // expects the check message on both calls.
                IRMStartupActions.ImportZeStareVerze();
                IRMStartupActions.ImportZeStareVerze();
            }
            finally
            {
                timer.Dispose();
                Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", xdgConfigHome);
            }

            Assert.Equal(new[] { "Import dat z aplikace ISIR", "Import dokončen" }, shown);
            Assert.Equal(2, app.SplashTexts.Count(t => t == "Ověřování předchozí verze ISIR Monitor..."));
            using (IObjectSpace os = app.Application.CreateObjectSpace())
            {
                Subjekt osoba = os.GetObjects<Subjekt>().Single(s => s.DruhOsoby == DruhOsobySubjektEnum.FyzickaOsoba);
                // The birth number is stored without its slash: "700101/1234" becomes
                // "7001011234".
                Assert.Equal(new[] { "Jan", "Novák", "7001011234", "Brno" }, new[] { osoba.Jmeno, osoba.NazevPrijmeni, osoba.Rc, osoba.SubjektAdresa.Mesto });
                Subjekt firma = os.GetObjects<Subjekt>().Single(s => s.DruhOsoby == DruhOsobySubjektEnum.PravnickaOsoba);
                Assert.Equal(new[] { "27182818", "Firma s.r.o.", "Dlouhá", "11000" }, new[] { firma.Ic, firma.NazevPrijmeni, firma.SubjektAdresa.Ulice, firma.SubjektAdresa.Psc });
                // The completion flag in the single settings object must be set after the import.
                Assert.True(os.GetObjects<ApplicationSettings>().Single().ImportZeStareVerzeDokoncen);
            }
        }
    }
}
