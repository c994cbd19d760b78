/*
 * Each test builds a fresh application over a temporary folder: it saves a licence, sends
 * WebRequest's default proxy to StandInServices on the loopback port, and puts a bin folder first
 * on PATH whose xdg-open script writes its argument into the file otevreno. The constructor
 * commits the settings, two event types and two proceedings, and Udalost adds an event on R1
 * together with a subject record that refers to it. Execute shows a list view in a real ViewForm,
 * selects rows and runs one controller action. A 100 ms timer answers the dialogs that action
 * opens. The tests then check the attachment folder, messages and the database, and Dispose
 * restores PATH and the proxy and deletes the folder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using DevExpress.ExpressApp;
using DevExpress.ExpressApp.Actions;
using DevExpress.ExpressApp.Templates;
using DevExpress.ExpressApp.Win.Editors;
using DevExpress.ExpressApp.Win.Templates;
using DevExpress.XtraEditors;
using IRMonitor.JournalSync;
using IRMonitor.JournalSync.BusinessObjects;
using IRMonitor.Module.BusinessObjects;
using IRMonitor.Module.Win.Controllers;
using IRMonitor.Module.Win.CustomForms;
using IRMonitor.Tests.Clients;
using IRMonitor.Tests.JournalSync;
using IRMonitor.Tests.Module;
using Xunit;
using ListView = DevExpress.ExpressApp.ListView;
using Timer = System.Windows.Forms.Timer;

namespace IRMonitor.Tests.Documents
{
    /// <summary>
    /// Dokumenty udalosti a hromadne stazeni priloh pres akce kontroleru, proti zastupci serveru s ukazkovymi daty
    /// (R1 = INS 1001/2012 s dokumenty A-1 a P-1 z roku 2012, R3 = INS 3003/2013 s dokumentem A-1 z roku 2013).
    /// Prohlizec systemu zastupuje skript xdg-open, ktery zapise, co mel otevrit.
    /// </summary>
    public class DocumentTests : IDisposable
    {
        static readonly Guid R1 = new Guid("a6000000-0000-0000-0000-000000000001");
        static readonly Guid R3 = new Guid("a6000000-0000-0000-0000-000000000003");
        /// <summary>
        /// Udalost appends a file name to this prefix to form DokumentURI; requests made through
        /// WebRequest's default proxy reach services on the port set in the constructor.
        /// </summary>
        const string Dokumenty = "http://isir.justice.example/doc/";

        /// <summary>
        /// Kept only so that its Dispose runs in Dispose, after the application has been disposed.
        /// </summary>
        private readonly ClientLicenseHelperTests licence = new ClientLicenseHelperTests();
        /// <summary>
        /// The proxy and PATH in effect before the test, put back in Dispose.
        /// </summary>
        private readonly IWebProxy defaultProxy = WebRequest.DefaultWebProxy;
        private readonly string path = Environment.GetEnvironmentVariable("PATH");
        /// <summary>
        /// Unique per test instance, so tests never share the bin, prilohy and otevreno entries
        /// created beneath it; Dispose deletes the whole tree.
        /// </summary>
        private readonly string folder = Path.Combine(Path.GetTempPath(), "irm-docs-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Caption and text of each message box the Execute timer closed, as "caption: text", which
        /// the tests match with StartsWith or Equal.
        /// </summary>
        private readonly List<string> messages = new List<string>();
        private readonly TestApplication app;
        private readonly StandInServices services;

        public DocumentTests()
        {
            ClientLicenseHelperTests.SaveLicence(0, DateTime.Now.AddDays(30), DateTime.Now, 1);
            app = new TestApplication(new JournalSyncModule());
            services = new StandInServices(JournalSyncTests.SampleData);
            WebRequest.DefaultWebProxy = new WebProxy("127.0.0.1", services.Port);
            Directory.CreateDirectory(Path.Combine(folder, "bin"));
            // The script writes its first argument and a newline into otevreno, so the open test
            // waits for that file and trims its text.
            File.WriteAllText(Path.Combine(folder, "bin", "xdg-open"), "#!/bin/sh\necho \"$1\" > \"" + Path.Combine(folder, "otevreno") + "\"\n");
            // WaitForExit makes sure the script is executable before any action can run it.
            System.Diagnostics.Process.Start("chmod", "+x \"" + Path.Combine(folder, "bin", "xdg-open") + "\"").WaitForExit();
            // The temporary bin comes first on the colon-separated PATH, so this xdg-open is found
            // before any other.
            Environment.SetEnvironmentVariable("PATH", Path.Combine(folder, "bin") + ":" + path);
            using (ObjectSpace os = app.CreateObjectSpace())
            {
                // Single requires exactly one settings object; documents are saved under prilohy,
                // which the tests list through Prilohy.
                os.GetObjects<JournalSyncModuleSettings>().Single().CestaKPriloham = Path.Combine(folder, "prilohy");
                Directory.CreateDirectory(Path.Combine(folder, "prilohy"));
                // Type descriptions reach file names without diacritics and with underscores:
                // "Insolvenční návrh" becomes "Insolvencni_navrh".
                Typ(os, "a1000000-0000-0000-0000-000000000002", "Insolvenční návrh");
                Typ(os, "a1000000-0000-0000-0000-000000000004", "Přihláška pohledávky");
                // The case number likewise appears in file names as "INS_1001_2012".
                Rizeni(os, R1, "INS 1001/2012");
                Rizeni(os, R3, "INS 3003/2013");
                os.CommitChanges();
            }
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("PATH", path);
            services.Dispose();
            WebRequest.DefaultWebProxy = defaultProxy;
            app.Dispose();
            licence.Dispose();
            Directory.Delete(folder, true);
        }

        private static void Typ(ObjectSpace os, string oid, string popis)
        {
            JournalTypUdalosti typ = os.CreateObject<JournalTypUdalosti>();
            typ.Oid = new Guid(oid);
            typ.Popis = popis;
        }

        private static void Rizeni(ObjectSpace os, Guid oid, string spisovaZnacka)
        {
            JournalRizeni rizeni = os.CreateObject<JournalRizeni>();
            rizeni.Oid = oid;
            rizeni.SpisovaZnacka = spisovaZnacka;
        }

        /// <summary>Udalost rizeni R1 se zaznamem u sledovaneho subjektu (neprectenym).</summary>
        private Guid Udalost(string dokument, string oddil, DateTime cas, bool vedlejsi = false)
        {
            using (ObjectSpace os = app.CreateObjectSpace())
            {
                JournalRizeniUdalost udalost = os.CreateObject<JournalRizeniUdalost>();
                udalost.JournalRizeni = os.GetObjectByKey<JournalRizeni>(R1);
                udalost.DokumentURI = Dokumenty + dokument;
                udalost.Oddil = oddil;
                udalost.Cas = udalost.Cre = cas;
                // The DownloadAll test marks its event secondary, and no file for it is expected
                // among the downloads.
                udalost.VedlejsiDokument = vedlejsi;
                // Every event gets the "Insolvenční návrh" type, hence that part of the expected
                // file name.
                udalost.TypUdalosti = os.GetObjectByKey<JournalTypUdalosti>(new Guid("a1000000-0000-0000-0000-000000000002"));
                // Subject, record and record-event form the chain that the open action marks read
                // and that the SubjektZaznamUdalost list shows; each call adds one of each.
                Subjekt subjekt = os.CreateObject<Subjekt>();
                SubjektZaznam zaznam = os.CreateObject<SubjektZaznam>();
                zaznam.JournalRizeni = udalost.JournalRizeni;
                subjekt.Zaznamy.Add(zaznam);
                SubjektZaznamUdalost zaznamUdalosti = os.CreateObject<SubjektZaznamUdalost>();
                zaznamUdalosti.JournalRizeniUdalost = udalost;
                zaznam.UdalostiZaznamu.Add(zaznamUdalosti);
                os.CommitChanges();
                return udalost.Oid;
            }
        }

        /// <summary>
        /// Spusti akci kontroleru v seznamu objektu T s oznacenymi objekty; hlaseni zaznamena a zavre, okno voleb stazeni
        /// nastavi a potvrdi.
        /// </summary>
        private void Execute<T>(ViewController controller, Func<ViewController, ActionBase> action, Func<T, bool> oznacit, Action<PDFMultiDownloaderForm> volby = null)
        {
            // The window carries only the controller under test, so action(controller) finds its
            // action by id.
            Window window = app.Application.CreateWindow(TemplateContext.View, new Controller[] { controller }, false, false);
            using (ViewForm form = new ViewForm())
            using (Timer timer = new Timer { Interval = 100 })
            {
                window.SetTemplate(form);
                form.SetWindow(window);
                ListView view = app.Application.CreateListView(app.Application.CreateObjectSpace(), typeof(T), true);
                window.SetView(view);
                // Showing the form and pumping messages lets the grid fill its rows, whose Tag
                // holds the business object, before they are read.
                form.Show();
                Application.DoEvents();
                DataGridView grid = ((GridListEditor)view.Editor).Grid;
                // The first matching row becomes the current object; First throws when no row
                // matches.
                view.CurrentObject = grid.Rows.Cast<DataGridViewRow>().Select(r => r.Tag).OfType<T>().First(oznacit);
                // Every row is set, so only rows matching oznacit stay selected.
                foreach (DataGridViewRow row in grid.Rows)
                    row.Selected = oznacit((T)row.Tag);
                // The WinForms timer ticks through this thread's message loop, which keeps running
                // while the action waits in a modal dialog, so every 100 ms the handler deals with
                // dialogs the action opened.
                timer.Tick += delegate
                {
                    // ToList takes a snapshot because closing a form changes OpenForms during the
                    // loop.
                    foreach (Form open in Application.OpenForms.Cast<Form>().Where(f => f.Visible).ToList())
                        if (open is PDFMultiDownloaderForm)
                        {
                            // The options are set before AcceptButton confirms the download form.
                            volby((PDFMultiDownloaderForm)open);
                            ((PDFMultiDownloaderForm)open).AcceptButton.PerformClick();
                        }
                        else if (open.GetType().FullName == "System.Windows.Forms.MessageBox+MessageBoxForm")
                        {
                            // The message box form holds its text in the private field
                            // msgbox_text, read by reflection; Text gives only the caption.
                            messages.Add(open.Text + ": " + open.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(open));
                            open.Close();
                        }
                };
                timer.Start();
                ActionToolbar.Execute(action(controller), null);
                form.Close();
            }
        }

        /// <summary>
        /// Turns on the period filter found by its exact caption, then sets the first
        /// DateTimePicker in control order as the start and the second as the end.
        /// </summary>
        private static void Obdobi(PDFMultiDownloaderForm form, DateTime od, DateTime doDne)
        {
            form.Controls.OfType<CheckEdit>().Single(c => c.Text == "Pouze přílohy zveřejněné v období:").Checked = true;
            DateTimePicker[] data = form.Controls.OfType<DateTimePicker>().ToArray();
            data[0].Value = od;
            data[1].Value = doDne;
        }

        private string[] Prilohy()
        {
            // Sorted by name so assertions can compare a fixed order, A-1 before P-1.
            return Directory.GetFiles(Path.Combine(folder, "prilohy")).Select(Path.GetFileName).OrderBy(n => n).ToArray();
        }

        private static byte[] Dokument(string nazev)
        {
            // Expected content: the sample document of that name, compared byte for byte with the
            // saved file.
            return File.ReadAllBytes(Path.Combine(JournalSyncTests.SampleData, "documents", nazev));
        }

        [Fact]
        public void OpenDocument_SavesItUnderTheSettingsName_MarksTheEventReadAndOpensIt()
        {
            Guid oid = Udalost("KSPH-36-INS-1001-2012-A-1.pdf", "A-1", new DateTime(2012, 3, 5, 9, 0, 0));

            Execute<JournalRizeniUdalost>(new JournalRizeniUdalostViewController(), c => c.Actions["saOpenDocument"], u => u.Oid == oid);

            // Expected name: case number, oddil A-1, type description, the event time as ddMMyyyy
            // (05032012) and the _IRMonitor suffix.
            string soubor = Path.Combine(folder, "prilohy", "INS_1001_2012_A-1_Insolvencni_navrh_05032012_IRMonitor.pdf");
            Assert.Equal(Dokument("KSPH-36-INS-1001-2012-A-1.pdf"), File.ReadAllBytes(soubor));
            using (ObjectSpace os = app.CreateObjectSpace())
            {
                // After a successful open, both the record-event and its parent record must be
                // read.
                SubjektZaznamUdalost zaznam = os.GetObjects<SubjektZaznamUdalost>().Single();
                Assert.True(zaznam.Precteno);
                Assert.True(zaznam.SubjektZaznam.Precteno);
            }
            string otevreno = Path.Combine(folder, "otevreno");
            // The script runs in another process, so the loop waits up to 50 × 100 ms = 5 s for
            // its output.
            for (int i = 0; i < 50 && !File.Exists(otevreno); i++)
                Thread.Sleep(100);
            Assert.Equal(soubor, File.ReadAllText(otevreno).Trim());
            Assert.Empty(messages);
        }

        [Fact]
        public void OpenDocument_FromSubjectRecord_FailedDownloadSaysSoAndMarksNothing()
        {
            // A file name for which the download fails, leading to the error path.
            Udalost("neexistuje.pdf", "A-1", new DateTime(2012, 3, 5, 9, 0, 0));

            // Every row is selected, which here is the single record created above.
            Execute<SubjektZaznamUdalost>(new SubjektZaznamUdalostListViewController(), c => c.Actions["saOpenDocumentSZ"], z => true);

            // Exactly one message box, captioned Chyba; nothing may be saved, marked read or
            // opened.
            Assert.StartsWith("Chyba: Dokument se nepodařilo stáhnout.", Assert.Single(messages));
            Assert.Empty(Prilohy());
            using (ObjectSpace os = app.CreateObjectSpace())
                Assert.False(os.GetObjects<SubjektZaznamUdalost>().Single().Precteno);
            Assert.False(File.Exists(Path.Combine(folder, "otevreno")));
        }

        [Fact]
        public void DownloadAll_UpdatesTheEventsAndDownloadsTheMainDocumentsInTheDateRange()
        {
            // A secondary event inside the range; the expected list has no B-1 file, and the P-1
            // file is dated 01062012, not with this event's time.
            Udalost("KSPH-36-INS-1001-2012-P-1.pdf", "B-1", new DateTime(2012, 1, 1), vedlejsi: true);

            // All proceedings, R1 and R3, are selected; the period covers only 2012.
            Execute<JournalRizeni>(new JournalRizeniViewController(), c => c.Actions["bf0a714f-ff8a-490d-81f1-3c6586b9643e"], r => true,
                form => Obdobi(form, new DateTime(2012, 1, 1), new DateTime(2012, 12, 31)));

            // Only R1's two documents from 2012; R3's A-1 from 2013 falls outside the period.
            Assert.Equal(new[] {
                "INS_1001_2012_A-1_Insolvencni_navrh_05032012_IRMonitor.pdf",
                "INS_1001_2012_P-1_Prihlaska_pohledavky_01062012_IRMonitor.pdf" }, Prilohy());
            // Index 1 is the P-1 file because Prilohy sorts by name.
            Assert.Equal(Dokument("KSPH-36-INS-1001-2012-P-1.pdf"), File.ReadAllBytes(Path.Combine(folder, "prilohy", Prilohy()[1])));
            Assert.StartsWith("Dokončeno: Staženo příloh: 2 ", Assert.Single(messages));
            // No events were seeded for R3, so its four events come from the update the action
            // performs.
            using (ObjectSpace os = app.CreateObjectSpace())
                Assert.Equal(4, os.GetObjectByKey<JournalRizeni>(R3).UdalostiInsolvencnihoRizeni.Count);
        }

        [Fact]
        public void DownloadAll_WithARangeThatLeavesNone_SaysSo()
        {
            // A period in 2011 leaves out every document in the data, so nothing downloads.
            Execute<JournalRizeni>(new JournalRizeniViewController(), c => c.Actions["bf0a714f-ff8a-490d-81f1-3c6586b9643e"], r => true,
                form => Obdobi(form, new DateTime(2011, 1, 1), new DateTime(2011, 12, 31)));

            // The whole message list is compared, so exactly this one box appeared.
            Assert.Equal(new[] { "Dokončeno: Zadaným podmínkám neodpovídá žádná příloha." }, messages);
            Assert.Empty(Prilohy());
        }
    }
}
