/*
 * Applies update files from the application data directory to the database. ProcessData first runs
 * every *.sup file as raw SQL in name order, then passes the *.dup files to ProcessFiles, which
 * applies each one through ProcessFile and deletes it afterwards. ProcessFile reads a
 * tab-separated text format whose ## header lines set the target table, the row total and the
 * update mode. It routes each data row to an Import method, which finds or creates the matching
 * persistent object by Guid key in an object space owned by the current table section. A file is
 * deleted only after it succeeds, so a failed file stays in the directory for the next ProcessData
 * call.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.ExpressApp;
using IRMonitor.ApplicationCore;
using IRMonitor.Module.BusinessObjects;

namespace IRMonitor.DataDump.Client
{
    /// <summary>
    /// All members are static, so the class keeps no state of its own; the object space and
    /// counters live inside ProcessFile and reach the Import methods as arguments.
    /// </summary>
    public class DataHelper
    {
        /// <summary>
        /// Target of the current ##TABLE section in ProcessFile; Unknown means data rows are
        /// counted but not imported.
        /// </summary>
        enum TableType
        {
            Unknown,
            TypUdalosti,
            OsobaPuvodce,
            StavRizeni,
            Subjekt,
            SubjektAdresa,
            InsolvencniRizeni,
            InsolvencniRizeniSpravce,
            InsolvencniRizeniSubjekt,
            InsolvencniRizeniUdalost,
            SubjektUzivatel,
            InsolvencniRizeniVeritel
        }

        /// <summary>
        /// Does nothing when the data directory is missing. The two phases run in a fixed order:
        /// every *.sup script finishes before any *.dup file is read.
        /// </summary>
        public static void ProcessData()
        {
            if (Directory.Exists(ApplicationCore.ApplicationCore.DataDirectory))
            {
                // Sorting gives a name order, so scripts named 001.sup and 002.sup run in that
                // sequence; with three files the splash text reports phase 2 of 3 for the second
                // one.
                List<string> sqlFiles = new List<string>(Directory.GetFiles(ApplicationCore.ApplicationCore.DataDirectory, "*.sup"));
                sqlFiles.Sort();
                for (int i = 0; i < sqlFiles.Count; i++)
                {
                    ApplicationCore.ApplicationCore.Instance.SplashScreen.SetDisplayText(String.Format("Aktualizace databáze (fáze {0} z {1})...", i + 1, sqlFiles.Count));
                    ProcessSQLFile(sqlFiles[i]);
                }

                // Data files are taken in the order Directory.GetFiles returns them, without
                // sorting.
                string[] files = Directory.GetFiles(ApplicationCore.ApplicationCore.DataDirectory, "*.dup");

                // Without data files the method returns before the splash text changes.
                if (files.Length == 0)
                    return;
                ApplicationCore.ApplicationCore.Instance.SplashScreen.SetDisplayText("Aktualizace dat...");
                ProcessFiles(files);
            }
        }

        /// <summary>
        /// Each file is handled on its own: a failure shows an error box and processing moves on to
        /// the next file, leaving the failed file in place.
        /// </summary>
        static void ProcessFiles(string[] files)
        {            
            foreach (string f in files)
            {
                try
                {
                    ProcessFile(f);
                    // Deletion happens only after ProcessFile returns normally, so a file is
                    // removed only once it has been fully read and committed.
                    File.Delete(f);
                }
                catch (Exception exc)
                {
                    XtraMessageBox.Show("Při aktualizaci dat nastala chyba:\r\n" + exc.Message, "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// Runs the whole file as one SQL batch through the persistence Session behind a new object
        /// space. Any failure, including an object space that fails the cast to ObjectSpace, is
        /// only logged. The file is then not deleted and runs again on the next ProcessData call.
        /// </summary>
        static void ProcessSQLFile(string file) 
        {
            try
            {
                // The true flag lets the reader detect the encoding from a byte order mark.
                using (StreamReader reader = new StreamReader(file, true))
                {
                    using (IObjectSpace os = ApplicationCore.ApplicationCore.Instance.CreateObjectSpace())
                    {
                        ((ObjectSpace)os).Session.ExecuteNonQuery(reader.ReadToEnd());
                        os.CommitChanges();
                    }
                }
                File.Delete(file);
            }
            catch (Exception e)
            {
                DevExpress.Persistent.Base.Tracing.Tracer.LogError(e);
            }
        }

        /// <summary>
        /// Streams a .dup file line by line. Lines starting with ## are directives; every other
        /// line is a tab-separated data row for the table named by the last ##TABLE directive. Each
        /// table section gets its own object space, which is committed and disposed when the next
        /// section starts or the file ends, so later sections can look up objects written by
        /// earlier ones. Referenced tables such as Subjekt must therefore come before the rows that
        /// point to them.
        /// </summary>
        static void ProcessFile(string file)
        {
            using (ProcessingForm p = new ProcessingForm())
            {
                // Show followed by DoEvents paints the progress form before the blocking read loop
                // starts; the later DoEvents calls keep it repainting.
                p.Show();
                Application.DoEvents();

                // processedRows counts data lines across all sections of the file, including rows
                // of unknown tables, and is shown on the progress bar against the ##TOTALROWS
                // value.
                int totalRows = 0;
                int processedRows = 0;

                TableType tbl = TableType.Unknown;
                int rows = 0;
                IObjectSpace spc = null;

                // Once a ##ALWAYSUPDATE line appears it stays set for the rest of the file, so the
                // timestamp-guarded imports overwrite records even when the stored timestamp is
                // not older.
                bool alwaysUpdate = false;

                using (StreamReader reader = new StreamReader(file, true))
                {
                    string sLine;

                    while ((sLine = reader.ReadLine()) != null)
                    {
                        if (sLine.StartsWith("##TOTALROWS:"))
                        {
                            // Remove(0, 12) strips the 12-character prefix, so ##TOTALROWS:1200
                            // yields 1200; an unparsable value leaves totalRows at 0.
                            int.TryParse(sLine.Remove(0, 12), out totalRows);
                            p.ProgressBar.Properties.Maximum = totalRows;
                            Application.DoEvents();
                        }
                        else if (sLine.StartsWith("##ALWAYSUPDATE"))
                        {
                            alwaysUpdate = true;
                        }
                        else if (sLine.StartsWith("##TABLE:"))
                        {
                            // The 8-character ##TABLE: prefix is removed, so ##TABLE:Subjekt gives
                            // the name Subjekt.
                            string name = sLine.Remove(0, 8);

                            // The previous section is committed before a new object space starts,
                            // so its objects are in the database for lookups in later sections.
                            if (spc != null)
                            {
                                spc.CommitChanges();
                                spc.Dispose();
                                spc = null;
                            }

                            spc = ApplicationCore.ApplicationCore.Instance.CreateObjectSpace();

                            string status = "Prosím čekejte...";

                            // Names are matched case-insensitively, and only TypUdalosti is
                            // matched with the core. prefix. A name that matches nothing leaves
                            // the section Unknown, with the generic status text.
                            tbl = TableType.Unknown;
                            if (String.Compare(name, "core.TypUdalosti", true) == 0)
                            {
                                status = "Typy událostí insolvenčních řízení";
                                tbl = TableType.TypUdalosti;
                            }
                            if (String.Compare(name, "OsobaPuvodce", true) == 0)
                            {
                                status = "Osoby původce";
                                tbl = TableType.OsobaPuvodce;
                            }
                            if (String.Compare(name, "StavRizeni", true) == 0)
                            {
                                status = "Stavy insolvenčních řízení";
                                tbl = TableType.StavRizeni;
                            }
                            if (String.Compare(name, "Subjekt", true) == 0)
                            {
                                status = "Subjekty";
                                tbl = TableType.Subjekt;
                            }
                            if (String.Compare(name, "SubjektAdresa", true) == 0)
                            {
                                status = "Adresy subjektů";
                                tbl = TableType.SubjektAdresa;
                            }
                            if (String.Compare(name, "InsolvencniRizeni", true) == 0)
                            {
                                status = "Insolvenční řízení";
                                tbl = TableType.InsolvencniRizeni;
                            }
                            if (String.Compare(name, "InsolvencniRizeniSpravce", true) == 0)
                            {
                                status = "Správci insolvenčních řízení";
                                tbl = TableType.InsolvencniRizeniSpravce;
                            }
                            if (String.Compare(name, "InsolvencniRizeniVeritel", true) == 0)
                            {
                                status = "Věřitelé insolvenčních řízení";
                                tbl = TableType.InsolvencniRizeniVeritel;
                            }
                            if (String.Compare(name, "InsolvencniRizeniSubjekt", true) == 0)
                            {
                                status = "Subjekty insolvenčních řízení";
                                tbl = TableType.InsolvencniRizeniSubjekt;
                            }
                            if (String.Compare(name, "InsolvencniRizeniUdalost", true) == 0)
                            {
                                status = "Události insolvenčních řízení";
                                tbl = TableType.InsolvencniRizeniUdalost;
                            }
                            // A Subjekt section also runs UpdateSubjektUzivatel on the fresh
                            // object space before any of its rows are imported. Its status text
                            // then stays on screen for the whole section, because the status
                            // assignment below writes the same text again.
                            if (String.Compare(name, "Subjekt", true) == 0)
                            {
                                status = "Subjekty uživatele";
                                p.Status.Text = status;
                                p.ProgressBar.EditValue = processedRows;
                                Application.DoEvents();
                                UpdateSubjektUzivatel(spc);
                            }

                            p.Status.Text = status;
                            p.ProgressBar.EditValue = processedRows;
                            Application.DoEvents();
                        }
                        else if (sLine.StartsWith("##ROWS:"))
                        {
                            // The 7-character ##ROWS: prefix is removed before the rest is parsed
                            // into rows.
                            int.TryParse(sLine.Remove(0, 7), out rows);
                        }
                        else
                        {
                            // Any non-directive line, including an empty one, counts as a data
                            // row.
                            processedRows++;

                            // Every 50th data row refreshes the progress bar and commits the
                            // pending changes, so work is saved in batches of about 50 rows. Rows
                            // committed this way stay in the database even if a later line throws.
                            // Before the first ##TABLE line there is no object space, hence the
                            // null check.
                            if (processedRows % 50 == 0)
                            {
                                p.ProgressBar.EditValue = processedRows;
                                Application.DoEvents();
                                if (spc != null)
                                    spc.CommitChanges();
                            }

                            // Fields are split on real tab characters. A field containing the
                            // two-character escape backslash-t then has it turned back into a tab,
                            // so a\tb read as four characters becomes a, tab, b.
                            string[] elements = sLine.Split('\t');

                            for (int i = 0; i < elements.Length; i++)
                            {
                                if (elements[i].IndexOf("\\t") > -1)
                                    elements[i] = elements[i].Replace("\\t", "\t");
                            }

                            // Unknown has no case, so its rows are skipped after being counted.
                            switch (tbl)
                            {
                                case TableType.TypUdalosti:
                                    ImportTypUdalosti(elements, spc, alwaysUpdate);
                                    break;
                                case TableType.OsobaPuvodce:
                                    ImportOsobaPuvodce(elements, spc, alwaysUpdate);
                                    break;
                                case TableType.StavRizeni:
                                    ImportStavRizeni(elements, spc, alwaysUpdate);
                                    break;
                                case TableType.Subjekt:
                                    ImportSubjekt(elements, spc, alwaysUpdate);
                                    break;
                                case TableType.SubjektAdresa:
                                    ImportSubjektAdresa(elements, spc, alwaysUpdate);
                                    break;
                                case TableType.InsolvencniRizeni:
                                    ImportInsolvencniRizeni(elements, spc, alwaysUpdate);
                                    break;
                                case TableType.InsolvencniRizeniSpravce:
                                    ImportInsolvencniRizeniSpravce(elements, spc, alwaysUpdate);
                                    break;
                                case TableType.InsolvencniRizeniVeritel:
                                    ImportInsolvencniRizeniVeritel(elements, spc, alwaysUpdate);
                                    break;
                                case TableType.InsolvencniRizeniSubjekt:
                                    ImportInsolvencniRizeniSubjekt(elements, spc, alwaysUpdate);
                                    break;
                                case TableType.InsolvencniRizeniUdalost:
                                    ImportInsolvencniRizeniUdalost(elements, spc, alwaysUpdate);
                                    break;
                            }
                        }
                    }
                }
                // Commits the last section; a file with no ##TABLE line never creates an object
                // space.
                if (spc != null)
                {
                    spc.CommitChanges();
                    spc.Dispose();
                    spc = null;
                }
            }
        }

        /// <summary>
        /// Only the exact, case-sensitive literal NULL marks a missing value; null and empty
        /// strings are not treated as NULL.
        /// </summary>
        static bool IsNull(string s)
        {
            return (s == "NULL");
        }

        /// <summary>
        /// Maps the NULL marker to null and returns every other string, including an empty one,
        /// unchanged.
        /// </summary>
        static string GetValueStr(string s)
        {
            return (s != null && IsNull(s) ? null : s);
        }

        /// <summary>
        /// Finds or creates the record by the Guid in field 0. It writes fields 1 to 3 only when
        /// the incoming creation time, given as DateTime ticks, is later than the stored Cre, or
        /// when alwaysUpdate is set. With stored and incoming ticks both 630000000000000000 the row
        /// is skipped, because the comparison is strict.
        /// </summary>
        static void ImportTypUdalosti(string[] elements, IObjectSpace os, bool alwaysUpdate)
        {
            Guid oid = new Guid(elements[0]);
            JournalTypUdalosti o = os.GetObjectByKey<JournalTypUdalosti>(oid);
            if (o == null)
            {
                o = os.CreateObject<JournalTypUdalosti>();
                o.Oid = oid;
            }
            // Field 3 must hold a tick count; fields 1 and 3 are parsed without a NULL check.
            if (o.Cre < new DateTime(long.Parse(elements[3])) || alwaysUpdate)
            {
                o.Kod = int.Parse(elements[1]);
                o.Popis = GetValueStr(elements[2]);
                o.Cre = new DateTime(long.Parse(elements[3]));
                o.Save();
            }
        }

        /// <summary>
        /// Unlike the timestamped imports, this always overwrites ExternalID and Nazev of the found
        /// or created record, so the last row for a key wins.
        /// </summary>
        static void ImportOsobaPuvodce(string[] elements, IObjectSpace os, bool alwaysUpdate)
        {
            Guid oid = new Guid(elements[0]);
            JournalOsobaPuvodce o = os.GetObjectByKey<JournalOsobaPuvodce>(oid);
            if (o == null)
            {
                o = os.CreateObject<JournalOsobaPuvodce>();
                o.Oid = oid;
            }
            o.ExternalID = GetValueStr(elements[1]);
            o.Nazev = GetValueStr(elements[2]);
            o.Save();
        }

        /// <summary>
        /// Same find-or-create and unconditional overwrite as ImportOsobaPuvodce, here for
        /// JournalStavRizeni.
        /// </summary>
        static void ImportStavRizeni(string[] elements, IObjectSpace os, bool alwaysUpdate)
        {
            Guid oid = new Guid(elements[0]);
            JournalStavRizeni o = os.GetObjectByKey<JournalStavRizeni>(oid);
            if (o == null)
            {
                o = os.CreateObject<JournalStavRizeni>();
                o.Oid = oid;
            }
            o.ExternalID = GetValueStr(elements[1]);
            o.Nazev = GetValueStr(elements[2]);
            o.Save();
        }

        /// <summary>
        /// Loads every Subjekt in the object space and blanks NazevPrijmeniNorm, JmenoNorm and the
        /// linked address's FullAddress. It commits at once, so this pass is saved even if the
        /// Subjekt rows that follow fail.
        /// </summary>
        static void UpdateSubjektUzivatel(IObjectSpace os)
        {
            foreach (Subjekt subj in os.GetObjects<Subjekt>())
            {
                subj.NazevPrijmeniNorm = String.Empty;
                subj.JmenoNorm = String.Empty;
                if (subj.SubjektAdresa != null)
                {
                    subj.SubjektAdresa.FullAddress = String.Empty;
                    subj.SubjektAdresa.Save();
                }
                subj.Save();
            }
            os.CommitChanges();
        }

        /// <summary>
        /// Row layout: Guid key in field 0, text fields 1 to 7, birth date ticks in 8, enum text in
        /// 9, IdOsoby in 10, 1/0 flags in 11 and 14, and Cre and Mod ticks in 12 and 13. The record
        /// is rewritten only when field 13 is later than the stored Mod, or when alwaysUpdate is
        /// set.
        /// </summary>
        static void ImportSubjekt(string[] elements, IObjectSpace os, bool alwaysUpdate)
        {
            Guid oid = new Guid(elements[0]);
            JournalSubjekt o = os.GetObjectByKey<JournalSubjekt>(oid);
            if (o == null)
            {
                o = os.CreateObject<JournalSubjekt>();
                o.Oid = oid;
            }
            if (o.Mod < new DateTime(long.Parse(elements[13])) || alwaysUpdate)
            {
                o.Jmeno = GetValueStr(elements[1]);
                o.NazevOsoby = GetValueStr(elements[2]);
                o.TitulPred = GetValueStr(elements[3]);
                o.TitulZa = GetValueStr(elements[4]);
                o.Ic = GetValueStr(elements[5]);
                o.Dic = GetValueStr(elements[6]);
                o.Rc = GetValueStr(elements[7]);

                // A NULL birth date leaves the existing value untouched rather than clearing it.
                if (!IsNull(elements[8]))
                    o.DatumNarozeni = new DateTime(long.Parse(elements[8]));

                o.DruhOsoby = DruhOsobyEnumConverter.FromString(elements[9]);
                o.IdOsoby = GetValueStr(elements[10]);
                // Any value other than the exact string 1, including NULL, sets the flag to false.
                o.InsolvencniSpravce = (elements[11] == "1");
                o.Cre = new DateTime(long.Parse(elements[12]));
                o.Mod = new DateTime(long.Parse(elements[13]));
                o.Veritel = (elements[14] == "1");
                o.Save();
            }
        }

        /// <summary>
        /// Field 1 names the owning JournalSubjekt; if that subject isn't in the database the row
        /// is dropped, even for an address that already exists. A new address joins the subject's
        /// Adresy collection once, when it is created. Updates follow the same Mod tick rule as
        /// ImportSubjekt, using field 13.
        /// </summary>
        static void ImportSubjektAdresa(string[] elements, IObjectSpace os, bool alwaysUpdate)
        {
            Guid oid = new Guid(elements[0]);
            JournalSubjektAdresa o = os.GetObjectByKey<JournalSubjektAdresa>(oid);
            JournalSubjekt p = os.GetObjectByKey<JournalSubjekt>(new Guid(elements[1]));

            if (p != null)
            {
                if (o == null)
                {
                    o = os.CreateObject<JournalSubjektAdresa>();
                    o.Oid = oid;
                    p.Adresy.Add(o);
                }
                if (o.Mod < new DateTime(long.Parse(elements[13])) || alwaysUpdate)
                {
                    o.DruhAdresy = DruhAdresyEnumConverter.FromString(elements[2]);
                    o.Mesto = GetValueStr(elements[3]);
                    o.Ulice = GetValueStr(elements[4]);
                    o.CisloPopisne = GetValueStr(elements[5]);
                    o.Okres = GetValueStr(elements[6]);
                    o.Zeme = GetValueStr(elements[7]);
                    o.Psc = GetValueStr(elements[8]);
                    o.Telefon = GetValueStr(elements[9]);
                    o.Fax = GetValueStr(elements[10]);
                    o.IdAdresy = GetValueStr(elements[11]);
                    o.Cre = new DateTime(long.Parse(elements[12]));
                    o.Mod = new DateTime(long.Parse(elements[13]));
                    o.Save();
                    p.Save();
                }
            }
        }

        /// <summary>
        /// Rows whose field 1 or field 4 is NULL are skipped before any lookup. Updates are guarded
        /// by the Mod ticks in field 6. Fields 2 and 3 are resolved by key to the origin and status
        /// records, and a key that isn't found gives a null reference.
        /// </summary>
        static void ImportInsolvencniRizeni(string[] elements, IObjectSpace os, bool alwaysUpdate)
        {
            if (IsNull(elements[1]) || IsNull(elements[4]))
                return;

            Guid oid = new Guid(elements[0]);
            JournalRizeni o = os.GetObjectByKey<JournalRizeni>(oid);
            if (o == null)
            {
                o = os.CreateObject<JournalRizeni>();
                o.Oid = oid;
            }
            if (o.Mod < new DateTime(long.Parse(elements[6])) || alwaysUpdate)
            {
                o.SpisovaZnacka = GetValueStr(elements[1]);
                o.CasPosledniZmeny = new DateTime(long.Parse(elements[4]));
                o.OsobaPuvodce = os.GetObjectByKey<JournalOsobaPuvodce>(new Guid(elements[2]));
                o.StavRizeni = os.GetObjectByKey<JournalStavRizeni>(new Guid(elements[3]));
                o.Cre = new DateTime(long.Parse(elements[5]));
                o.Mod = new DateTime(long.Parse(elements[6]));
                o.Save();
            }
        }

        /// <summary>
        /// Links an existing subject to an existing proceeding in InsolvencniSpravci. The row is
        /// ignored when the proceeding in field 1 is missing, when the subject in field 2 is
        /// already linked, or when the subject isn't found. Re-importing the same row therefore
        /// adds nothing, and the collection keeps no duplicates.
        /// </summary>
        static void ImportInsolvencniRizeniSpravce(string[] elements, IObjectSpace os, bool alwaysUpdate)
        {
            Guid insolvencniRizeniOid = new Guid(elements[1]);

            JournalRizeni rizeni = os.GetObjectByKey<JournalRizeni>(insolvencniRizeniOid);

            if (rizeni == null)
                return;


            Guid spravceOid = new Guid(elements[2]);

            if (rizeni.InsolvencniSpravci.Where(a => a.Oid == spravceOid).Any())
                return;

            JournalSubjekt spravce = os.GetObjectByKey<JournalSubjekt>(spravceOid);

            if (spravce != null)
            {
                rizeni.InsolvencniSpravci.Add(spravce);
                rizeni.Save();
            }
        }

        /// <summary>
        /// Same rule as ImportInsolvencniRizeniSpravce, applied to the Veritele collection.
        /// </summary>
        static void ImportInsolvencniRizeniVeritel(string[] elements, IObjectSpace os, bool alwaysUpdate)
        {
            Guid insolvencniRizeniOid = new Guid(elements[1]);

            JournalRizeni rizeni = os.GetObjectByKey<JournalRizeni>(insolvencniRizeniOid);

            if (rizeni == null)
                return;


            Guid veritelOid = new Guid(elements[2]);

            if (rizeni.Veritele.Where(a => a.Oid == veritelOid).Any())
                return;

            JournalSubjekt veritel = os.GetObjectByKey<JournalSubjekt>(veritelOid);

            if (veritel != null)
            {
                rizeni.Veritele.Add(veritel);
                rizeni.Save();
            }
        }

        /// <summary>
        /// Same rule again for the Subjekty collection; as in the other link imports, field 0 is
        /// not read.
        /// </summary>
        static void ImportInsolvencniRizeniSubjekt(string[] elements, IObjectSpace os, bool alwaysUpdate)
        {
            var irid = new Guid(elements[1]);
            var rizeni = os.GetObjectByKey<JournalRizeni>(irid);

            if (rizeni == null)
                return;

            Guid subjektOid = new Guid(elements[2]);

            if (rizeni.Subjekty.Where(a => a.Oid == subjektOid).Any())
                return;

            JournalSubjekt subjekt = os.GetObjectByKey<JournalSubjekt>(subjektOid);

            if (subjekt != null)
            {
                rizeni.Subjekty.Add(subjekt);
                rizeni.Save();
            }
        }

        /// <summary>
        /// Insert-only: an event whose Guid already exists is left as it is, so later rows for that
        /// key never change it. Optional fields 2, 6, 7, 9, 10, 11 and 12 are set only when not
        /// NULL; otherwise the new object keeps its defaults. Fields 1 and 3 must be Guids, and an
        /// unknown proceeding or event type key gives a null reference.
        /// </summary>
        static void ImportInsolvencniRizeniUdalost(string[] elements, IObjectSpace os, bool alwaysUpdate)
        {
            Guid oid = new Guid(elements[0]);
            JournalRizeniUdalost o = os.GetObjectByKey<JournalRizeniUdalost>(oid);

            if (o != null)
                return;

            o = os.CreateObject<JournalRizeniUdalost>();
            o.Oid = oid;
            o.JournalRizeni = os.GetObjectByKey<JournalRizeni>(new Guid(elements[1]));
            if (!IsNull(elements[2]))
                o.UDID = int.Parse(elements[2]);
            o.TypUdalosti = os.GetObjectByKey<JournalTypUdalosti>(new Guid(elements[3]));
            o.OddilFixed = GetValueStr(elements[4]);
            o.Oddil = GetValueStr(elements[5]);
            if (!IsNull(elements[6]))
                o.PoradiVOddilu = int.Parse(elements[6]);
            if (!IsNull(elements[7]))
                o.Cas = new DateTime(long.Parse(elements[7]));
            o.DokumentURI = GetValueStr(elements[8]);
            if (!IsNull(elements[9]))
                o.Cre = new DateTime(long.Parse(elements[9]));
            if (!IsNull(elements[10]))
                o.Veritel = os.GetObjectByKey<JournalSubjekt>(new Guid(elements[10]));
            // The flag becomes true only for the exact string 1; any other non-NULL value sets it
            // to false.
            if (!IsNull(elements[11]))
                o.VedlejsiDokument = (elements[11] == "1");
            if (!IsNull(elements[12]))
                o.DatumPravniMoci = new DateTime(long.Parse(elements[12]));

            o.Save();
        }
    }
}
