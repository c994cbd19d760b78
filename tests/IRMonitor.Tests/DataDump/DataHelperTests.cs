/*
 * Checks DataHelper.ProcessData, which reads *.sup SQL scripts and *.dup tab-separated dumps from
 * ApplicationCore.DataDirectory into a fresh TestApplication database. Tests create files with
 * Write, which records them for cleanup, then call ProcessData. They check through a new object
 * space that rows became linked journal objects, that processed files are removed, and that
 * damaged files stay. Tracing goes to a temporary log file that the damaged-file test searches.
 * Dispose removes the files, the directory when this instance created it and it is empty, the log,
 * and the application.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.ExpressApp;
using DevExpress.Persistent.Base;
using IRMonitor.DataDump.Client;
using IRMonitor.Module.BusinessObjects;
using IRMonitor.Tests.Module;
using Xunit;

namespace IRMonitor.Tests.DataDump
{
    /// <summary>
    /// DataHelper.ProcessData on *.sup scripts and *.dup dumps in ApplicationCore.DataDirectory,
    /// imported into a fresh database.
    /// </summary>
    public class DataHelperTests : IDisposable
    {
        /// <summary>
        /// Fixed keys let dump rows refer to each other and let tests fetch objects by key.
        /// </summary>
        static readonly Guid Typ = new Guid("10000000-0000-0000-0000-000000000001");
        static readonly Guid Stav = new Guid("20000000-0000-0000-0000-000000000001");
        static readonly Guid Soud = new Guid("30000000-0000-0000-0000-000000000001");
        static readonly Guid Dluznik = new Guid("40000000-0000-0000-0000-000000000001");
        static readonly Guid Veritel = new Guid("40000000-0000-0000-0000-000000000002");
        static readonly Guid Adresa = new Guid("50000000-0000-0000-0000-000000000001");
        static readonly Guid Rizeni = new Guid("60000000-0000-0000-0000-000000000001");
        static readonly Guid Udalost = new Guid("70000000-0000-0000-0000-000000000001");
        /// <summary>
        /// Cre is a timestamp in ticks used for the time columns. The update test shifts the
        /// modified column by one tick around it.
        /// </summary>
        static readonly long Cre = new DateTime(2012, 1, 2, 3, 4, 5).Ticks;

        private readonly TestApplication app = new TestApplication();
        private readonly List<string> files = new List<string>();
        private readonly string logFile = Path.GetTempFileName();
        /// <summary>
        /// Remembered so Dispose deletes only a directory that this instance created.
        /// </summary>
        private readonly bool createdDirectory;

        public DataHelperTests()
        {
            createdDirectory = !Directory.Exists(ApplicationCore.ApplicationCore.DataDirectory);
            Directory.CreateDirectory(ApplicationCore.ApplicationCore.DataDirectory);
            Tracing.LogFileName = logFile;
        }

        public void Dispose()
        {
            // Files that ProcessData already removed are harmless here, because File.Delete does
            // not throw for a missing file.
            files.ForEach(File.Delete);
            // The directory is removed only if it is empty, so any other content in it is kept.
            if (createdDirectory && !Directory.EnumerateFileSystemEntries(ApplicationCore.ApplicationCore.DataDirectory).Any())
                Directory.Delete(ApplicationCore.ApplicationCore.DataDirectory);
            Tracing.LogFileName = null;
            File.Delete(logFile);
            app.Dispose();
        }

        private string Write(string name, params string[] lines)
        {
            string file = Path.Combine(ApplicationCore.ApplicationCore.DataDirectory, name);
            File.WriteAllLines(file, lines);
            files.Add(file);
            return file;
        }

        private static string Row(params object[] fields)
        {
            // Fields are joined with tabs. For example, Row(1, "x", "y") gives "1\tx\ty", and a
            // null field is written as the literal text NULL.
            return string.Join("\t", fields);
        }

        private static string SubjektRow(Guid oid, string nazev, long mod, int veritel)
        {
            // Only the key, the name, the modified ticks and the veritel value vary. The veritel
            // value is both appended to the ID field and used as the last field.
            return Row(oid, "Jan", nazev, "Ing.", "NULL", "00012345", "NULL", "NULL", new DateTime(1970, 5, 6).Ticks, "P", "ID" + veritel, "0", Cre, mod, veritel);
        }

        private void ImportFirstDump()
        {
            // The script inserts the court row that the InsolvencniRizeni row refers to through
            // Soud.
            Write("01.sup", "INSERT INTO JournalOsobaPuvodce (Oid, Nazev, ExternalID) VALUES ('" + Soud + "', 'Krajský soud v Praze', 'KSPH')");
            // Dumps use ## header lines, with a ##TABLE line starting each table, followed by one
            // tab-separated row per line. The verbatim string puts a backslash and a t into the
            // file so the field is not split. The later assertion expects a real tab in
            // DokumentURI.
            Write("a.dup",
                "##TOTALROWS:9",
                "##TABLE:core.TypUdalosti",
                Row(Typ, "1", "Vyhláška", Cre),
                "##TABLE:StavRizeni",
                Row(Stav, "MORATORIUM", "Moratorium"),
                "##TABLE:Subjekt",
                "##ROWS:2",
                SubjektRow(Dluznik, "Novák", Cre, 0),
                SubjektRow(Veritel, "Banka", Cre, 1),
                "##TABLE:SubjektAdresa",
                Row(Adresa, Dluznik, "SÍDLO FY", "Praha", "Dlouhá", "12", "Praha", "CZ", "11000", "NULL", "NULL", "A1", Cre, Cre),
                "##TABLE:InsolvencniRizeni",
                Row(Rizeni, "KSPH 1 INS 1/2012", Soud, Stav, Cre, Cre, Cre),
                "##TABLE:InsolvencniRizeniSubjekt",
                Row(1, Rizeni, Dluznik),
                "##TABLE:InsolvencniRizeniVeritel",
                Row(2, Rizeni, Veritel),
                Row(3, Rizeni, Veritel),
                "##TABLE:InsolvencniRizeniUdalost",
                Row(Udalost, Rizeni, "5", Typ, "A", "A-1", "1", Cre, @"http://doc.example/1\tx", Cre, Veritel, "0", "NULL"));
            DataHelper.ProcessData();
        }

        [Fact]
        public void ProcessData_RunsTheScriptThenImportsTheDump()
        {
            ImportFirstDump();

            // Every processed script and dump is deleted.
            Assert.True(files.All(f => !File.Exists(f)));
            // The splash shows one script phase followed by the data update.
            Assert.Equal(new[] { "Aktualizace databáze (fáze 1 z 1)...", "Aktualizace dat..." }, app.SplashTexts);
            using (IObjectSpace os = app.Application.CreateObjectSpace())
            {
                JournalSubjekt dluznik = os.GetObjectByKey<JournalSubjekt>(Dluznik);
                Assert.Equal("Novák", dluznik.NazevOsoby);
                Assert.Equal(DruhOsobyEnum.PravnickaOsoba, dluznik.DruhOsoby);
                // The NULL text in a row field is read as null, as TitulZa shows.
                Assert.Null(dluznik.TitulZa);
                // The address kind text SÍDLO FY maps to SidloFirmy.
                Assert.Equal(DruhAdresyEnum.SidloFirmy, dluznik.PrimarniAdresa.DruhAdresy);
                Assert.Equal("Dlouhá 12, Praha, 11000, okres Praha, CZ", dluznik.PrimarniAdresa.ToString());

                JournalRizeni rizeni = os.GetObjectByKey<JournalRizeni>(Rizeni);
                Assert.Equal("Krajský soud v Praze", rizeni.OsobaPuvodce.Nazev);
                Assert.Equal("Moratorium", rizeni.StavRizeni.Nazev);
                // Within one object space both directions of the link resolve to the same
                // instances.
                Assert.Same(dluznik, rizeni.Subjekty.Single());
                Assert.Same(rizeni, dluznik.RizeniSubjektu.Single());
                // Two InsolvencniRizeniVeritel rows with the same proceeding and creditor produce
                // a single creditor.
                Assert.Equal(Veritel, rizeni.Veritele.Single().Oid);
                Assert.Empty(rizeni.InsolvencniSpravci);

                JournalRizeniUdalost udalost = rizeni.UdalostiInsolvencnihoRizeni_Oddil_A.Single();
                Assert.Equal("Vyhláška", udalost.TypUdalosti.Popis);
                Assert.Equal(Veritel, udalost.Veritel.Oid);
                Assert.Equal("http://doc.example/1\tx", udalost.DokumentURI);
            }
        }

        [Fact]
        public void ProcessData_UpdatesOnlyNewerRowsUnlessAlwaysUpdate()
        {
            ImportFirstDump();
            // The debtor row is one tick newer than the stored row, so it replaces it. The
            // creditor row is one tick older, so it is ignored.
            Write("b.dup",
                "##TABLE:Subjekt",
                SubjektRow(Dluznik, "Novák nový", Cre + 1, 0),
                SubjektRow(Veritel, "Banka stará", Cre - 1, 1));
            DataHelper.ProcessData();
            using (IObjectSpace os = app.Application.CreateObjectSpace())
            {
                Assert.Equal("Novák nový", os.GetObjectByKey<JournalSubjekt>(Dluznik).NazevOsoby);
                Assert.Equal("Banka", os.GetObjectByKey<JournalSubjekt>(Veritel).NazevOsoby);
            }

            Write("c.dup",
                "##ALWAYSUPDATE",
                "##TABLE:Subjekt",
                SubjektRow(Veritel, "Banka stará", Cre - 1, 1));
            DataHelper.ProcessData();
            using (IObjectSpace os = app.Application.CreateObjectSpace())
                Assert.Equal("Banka stará", os.GetObjectByKey<JournalSubjekt>(Veritel).NazevOsoby);
        }

        [Fact]
        public void ProcessData_KeepsAndReportsDamagedFiles()
        {
            // The script names a table that does not exist, and the dump row has a key that is not
            // a Guid.
            string script = Write("01.sup", "INSERT INTO Neexistuje VALUES (1)");
            string dump = Write("a.dup", "##TABLE:StavRizeni", Row("poskozeny-radek", "X", "Y"));
            var captions = new List<string>();
            // A WinForms timer ticks during the modal error windows that ProcessData opens, and
            // closes every form captioned Chyba.
            using (var timer = new Timer { Interval = 100 })
            {
                timer.Tick += (s, e) =>
                {
                    foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Text == "Chyba").ToList())
                    {
                        captions.Add(form.Text);
                        form.Close();
                    }
                };
                timer.Start();
                DataHelper.ProcessData();
            }

            // Files that fail to process are left in place.
            Assert.True(File.Exists(script));
            Assert.True(File.Exists(dump));
            // Exactly one error window appears for the two damaged files.
            Assert.Equal(new[] { "Chyba" }, captions);
            // The script error, including the missing table's name, is written to the log.
            Assert.Contains("Neexistuje", File.ReadAllText(logFile));
        }
    }
}
