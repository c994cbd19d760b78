/*
 * Imports subjects from an external source into the application's database inside a modal dialog
 * that shows progress and can be cancelled. ExecuteImport opens the dialog for the key of an
 * ImportModuleSettings object, and the Shown event then starts a BackgroundWorker. Its DoWork
 * loads the settings and the active provider's settings, reads the source rows into a DataSet from
 * a delimited text file or from an SQL query, and can first delete the existing subjects. It then
 * finds or creates a Subjekt, with its address and organizational unit, for each row. The worker
 * reaches the form only through ReportProgress, and fields carry counters and flags to the
 * completion handler, which sets DialogResult and so ends the dialog.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using DevExpress.Data.Filtering;
using DevExpress.ExpressApp;
using static DevExpress.Persistent.Base.Tracing;
using IRMonitor.ApplicationCore;
using IRMonitor.Module.BusinessObjects;
using DevExpress.XtraEditors;

namespace IRMonitor.Module.Win.CustomForms
{
    public partial class ImportModule : XtraForm
    {
        /// <summary>
        /// Counts rows that matched an existing subject and updated it. Matched rows that are
        /// skipped are not counted.
        /// </summary>
        private int aktualizovanychSubjektu;
        /// <summary>
        /// Created anew in StartImport and disposed and nulled by its own completion handler.
        /// </summary>
        private BackgroundWorker bw;
        /// <summary>
        /// Set by the cancel button. DoWork never sets Cancel on its event args, so this flag, not
        /// b.Cancelled, is what turns a cancelled run into DialogResult.Cancel.
        /// </summary>
        private bool cancelled;
        /// <summary>
        /// Suppresses only the success message box. Error messages and the settings dialog still
        /// appear.
        /// </summary>
        private bool hideMessage;
        private int novychSubjektu;
        /// <summary>
        /// Key of the ImportModuleSettings object that DoWork loads, and that is passed to the
        /// settings dialog when the configuration is not usable.
        /// </summary>
        private Guid oid;
        /// <summary>
        /// Written on the worker thread before DoWork returns early, and read in the completion
        /// handler on the UI thread.
        /// </summary>
        private bool settingsMissing;

        public ImportModule()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Blocks until the completion handler sets DialogResult. It returns true only when the
        /// import ran to the end without error or cancel.
        /// </summary>
        public static bool ExecuteImport(Guid oid, bool hideMessage = false)
        {
            using (var form = new ImportModule())
            {
                form.oid = oid;
                form.hideMessage = hideMessage;
                return form.ShowDialog() == DialogResult.OK;
            }
        }

        /// <summary>
        /// Copies the first result set of an XPO query into one untyped table. The column count
        /// comes from the first row's values, and the columns get the DataTable default names and
        /// the default string type. With no result set or no rows, the DataSet still holds one
        /// empty table, so ds.Tables[0] exists and the progress maximum becomes 0.
        /// </summary>
        private static DataSet ConvertDataToDataSet(DevExpress.Xpo.DB.SelectedData sd)
        {
            var ds = new DataSet();
            ds.Tables.Add(new DataTable());
            if (sd.ResultSet.Length == 0 || sd.ResultSet[0].Rows.Length == 0)
            {
                return ds;
            }
            for (var i = 0; i <= sd.ResultSet[0].Rows[0].Values.Length - 1; i++)
            {
                ds.Tables[0].Columns.Add();
            }
            for (var i = 0; i <= sd.ResultSet[0].Rows.Length - 1; i++)
            {
                ds.Tables[0].Rows.Add(sd.ResultSet[0].Rows[i].Values);
            }
            return ds;
        }

        /// <summary>
        /// Column indexes are 1-based, and 0 or a negative index means the field is not mapped. For
        /// example, an index of 3 reads dr[2], while an index of 0 or a null cell yields an empty
        /// string.
        /// </summary>
        private static string GetDataRowValue(DataRow dr, int index, int maxLength = int.MaxValue)
        {
            string result;
            if (index <= 0 || dr.IsNull(index - 1))
            {
                result = string.Empty;
            }
            else
            {
                result = Convert.ToString(dr[index - 1], CultureInfo.InvariantCulture);
            }
            // Values longer than maxLength are shortened to maxLength characters.
            if (result.Length > maxLength)
            {
                return result.Substring(0, maxLength);
            }
            return result;
        }

        /// <summary>
        /// Like the overload above, but an unmapped index or a null cell yields the current value
        /// as text, so an existing field keeps its value. A null current value becomes an empty
        /// string through Convert.ToString.
        /// </summary>
        private static string GetDataRowValue(DataRow dr, int index, object currentValue, int maxLength = int.MaxValue)
        {
            string result;
            if (index <= 0 || dr.IsNull(index - 1))
            {
                result = Convert.ToString(currentValue, CultureInfo.InvariantCulture);
            }
            else
            {
                result = Convert.ToString(dr[index - 1], CultureInfo.InvariantCulture);
            }
            if (result.Length > maxLength)
            {
                return result.Substring(0, maxLength);
            }
            return result;
        }

        /// <summary>
        /// Only provider 0 builds the query from DataSourceType, inserting the table or view name
        /// as stored. Every other provider, and any other source type, uses the stored Sql text.
        /// </summary>
        private static string GetSqlQuery(ImportModuleProviderSettings imps)
        {
            if (imps.ProviderID == 0)
            {
                switch ((DataSourceTypeEnum)imps.DataSourceType)
                {
                    case DataSourceTypeEnum.Table:
                        return string.Format("SELECT * FROM {0}", imps.TableName);
                    case DataSourceTypeEnum.View:
                        return string.Format("SELECT * FROM {0}", imps.ViewName);
                    default:
                        return imps.Sql;
                }
            }

            return imps.Sql;
        }

        /// <summary>
        /// CancelAsync only sets CancellationPending, which DoWork checks between delete steps and
        /// before each row. Disabling the button keeps it to one request, and the dialog stays open
        /// until the worker finishes.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            bw.CancelAsync();
            cancelled = true;
            btnCancel.Enabled = false;
        }

        /// <summary>
        /// Returns one table of rows. It comes from the file for active provider 6, and from a
        /// query on the provider's connection string otherwise.
        /// </summary>
        private DataSet GetData(ImportModuleProviderSettings imps)
        {
            if (imps.ImportModuleSettings.AktivniProvider == 6)
            {
                // The whole file is read into memory with the stored encoding. An empty file has
                // no lines[0], so the exception reaches the completion handler as b.Error.
                var lines = File.ReadAllLines(imps.XlsSoubor, Encoding.GetEncoding(imps.XlsEncoding));
                var ds = new DataSet();
                var dt = new DataTable();
                // The first line fixes the starting column count. When XlsPrvniRadek is set, its
                // fields also become the column names, and the loop below skips that line as data.
                foreach (var column in lines[0].Split(new[] {imps.XlsSeparator}, StringSplitOptions.None))
                {
                    var dc = new DataColumn();
                    if (imps.XlsPrvniRadek)
                    {
                        dc.ColumnName = column;
                    }
                    dc.DataType = typeof (string);
                    dt.Columns.Add(dc);
                }
                for (var i = 0; i <= lines.Length - 1; i++)
                {
                    if (imps.XlsPrvniRadek && i == 0)
                    {
                        continue;
                    }
                    // Each field loses spaces and double quotes at both ends. With the separator
                    // ";", the line "Novák" ; 123 gives the fields Novák and 123.
                    var itms = 
                        lines[i].Split(new[] { imps.XlsSeparator }, StringSplitOptions.None)
                        .Select(a => a.TrimStart(' ', '\"').TrimEnd(' ', '\"')).ToArray();
                    // A line with more fields than columns gets extra unnamed columns. A shorter
                    // line leaves its missing cells null, which GetDataRowValue treats as
                    // unmapped.
                    while (itms.Length > dt.Columns.Count)
                    {
                        dt.Columns.Add();
                    }
                    dt.Rows.Add(itms);
                }
                ds.Tables.Add(dt);
                return ds;
            }

            // AutoCreateOption.None keeps XPO from creating any schema in the source database. The
            // query result is copied into the DataSet before the session and data layer are
            // disposed.
            using (var dataLayer = DevExpress.Xpo.XpoDefault.GetDataLayer(imps.ConnectionString, DevExpress.Xpo.DB.AutoCreateOption.None))
            using (var session = new DevExpress.Xpo.Session(dataLayer))
            {
                return ConvertDataToDataSet(session.ExecuteQuery(GetSqlQuery(imps)));
            }
        }

        /// <summary>
        /// Refuses user-initiated closes such as the title-bar button or Alt+F4, so the completion
        /// handler is the only place the dialog ends.
        /// </summary>
        private void ImportModule_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Starting on Shown makes the dialog visible before the work begins.
        /// </summary>
        private void ImportModule_Shown(object sender, EventArgs e)
        {
            StartImport();
        }

        /// <summary>
        /// WorkerReportsProgress must be true, or the Update helpers' ReportProgress calls throw.
        /// </summary>
        private void StartImport()
        {
            bw = new BackgroundWorker();
            bw.WorkerSupportsCancellation = true;
            bw.WorkerReportsProgress = true;
            bw.RunWorkerCompleted += (a, b) =>
                {
                    // Settings are checked first. Opening the settings dialog replaces any
                    // message, and the import reports Cancel.
                    if (settingsMissing)
                    {
                        ImportModuleSettingsForm.ShowImportModuleSettingsDialog(oid);
                        DialogResult = DialogResult.Cancel;
                    }
                    else if (b.Error != null)
                    {
                        // Any exception thrown in DoWork arrives here as b.Error and is shown even
                        // when hideMessage is set.
                        XtraMessageBox.Show("Během importu subjektů nastala chyba:\r\n\r\n" + b.Error.Message, "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        DialogResult = DialogResult.Cancel;
                    }
                    else if (b.Cancelled || cancelled)
                    {
                        DialogResult = DialogResult.Cancel;
                    }
                    else
                    {
                        if (!hideMessage)
                        {
                            XtraMessageBox.Show(string.Format("Import subjektů byl úspěšně dokončen.\r\n\r\nPočet aktualizovaných subjektů: {0}\r\nPočet nových subjektů: {1}", aktualizovanychSubjektu, novychSubjektu), "Import dokončen", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                        DialogResult = DialogResult.OK;
                    }
                    bw.Dispose();
                    bw = null;
                };
            // ProgressPercentage is used as a command code, not a percentage: 0 sets the caption,
            // 1 the description, 2 the bar value and 3 the bar maximum. The handler runs on the UI
            // thread, so the controls can be set directly.
            bw.ProgressChanged += (c, d) =>
                {
                    switch (d.ProgressPercentage)
                    {
                        case 0:
                            pp.Caption = d.UserState.ToString();
                            break;
                        case 1:
                            pp.Description = d.UserState.ToString();
                            break;
                        case 2:
                            // The unboxing cast needs an int in UserState, which the two
                            // progress-bar helpers supply.
                            pb.EditValue = (int)d.UserState;
                            break;
                        case 3:
                            pb.Properties.Maximum = (int)d.UserState;
                            break;
                    }
                };
            bw.DoWork += (e, f) =>
                {
                    // The counters are reset for each run because the completion message reports
                    // them.
                    novychSubjektu = 0;
                    aktualizovanychSubjektu = 0;
                    UpdateCaption("Načítání nastavení");
                    UpdateDescription("Prosím čekejte...");
                    using (var objectSpace = ApplicationCore.ApplicationCore.Instance.CreateObjectSpace())
                    {
                        var ims = objectSpace.GetObjectByKey<ImportModuleSettings>(oid);
                        // A missing settings object, or one whose configuration is not marked
                        // complete, ends DoWork without reading any data.
                        if (ims == null || (ims != null && !ims.KonfiguraceDokoncena))
                        {
                            settingsMissing = true;
                            return;
                        }
                        // Picks the first provider settings entry whose ProviderID equals the
                        // active provider. If none matches, the settings are treated as missing.
                        var imps = ims.ProviderSettings.Where(a => a.ProviderID == ims.AktivniProvider).FirstOrDefault();
                        if (imps == null)
                        {
                            settingsMissing = true;
                            return;
                        }
                        UpdateCaption("Načítání dat z IS");

                        using (var ds = GetData(imps))
                        {
                            // Dependent tables are deleted first: events, then records, then
                            // subjects, then addresses. The deletion and the import are one
                            // database transaction, committed after the rows: a cancel or a failure
                            // before that rolls the deletion back when the object space is disposed.
                            if (ims.SmazatSubjekty)
                            {
                                ((ObjectSpace)objectSpace).Session.ExplicitBeginTransaction();
                                UpdateCaption("Odstraňování subjektů");
                                UpdateDescription("Události subjektů");
                                ((ObjectSpace)objectSpace).Session.ExecuteQuery("DELETE FROM SubjektZaznamUdalost");
                                if (bw.CancellationPending) return;
                                UpdateDescription("Záznamy subjektů");
                                ((ObjectSpace)objectSpace).Session.ExecuteQuery("DELETE FROM SubjektZaznam");
                                if (bw.CancellationPending) return;
                                UpdateDescription("Subjekty");
                                ((ObjectSpace)objectSpace).Session.ExecuteQuery("DELETE FROM Subjekt");
                                if (bw.CancellationPending) return;
                                UpdateDescription("Adresy");
                                ((ObjectSpace)objectSpace).Session.ExecuteQuery("DELETE FROM SubjektAdresa");
                                if (bw.CancellationPending) return;
                                UpdateDescription("Ukládání dat");
                                objectSpace.CommitChanges();
                            }

                            // The maximum is set before any value, so the value never exceeds it.
                            // The row counter is incremented before it is reported, so with 3 rows
                            // the bar goes 1, 2, 3 and ends at the maximum.
                            UpdateProgressBarMaxValue(ds.Tables[0].Rows.Count);
                            UpdateProgressBarValue(0);
                            UpdateCaption("Import subjektů");
                            UpdateDescription("Prosím čekejte...");
                            var subjektIdx = 0;
                            // All new and updated objects are committed once, after the loop. A
                            // cancel returns before that commit. The completed handler then
                            // reports Cancel.
                            foreach (DataRow dr in ds.Tables[0].Rows)
                            {
                                if (bw.CancellationPending)
                                {
                                    return;
                                }
                                Subjekt subjekt = null;
                                subjektIdx++;
                                UpdateProgressBarValue(subjektIdx);
                                // These stripped copies of ic and rc serve only for matching and
                                // for choosing DruhOsoby. The fields below store the raw column
                                // text.
                                var ext = GetDataRowValue(dr, imps.IdIndex);
                                var ic = GetDataRowValue(dr, imps.IcIndex).Replace(" ", "").Replace("\u00A0", "");
                                var rc = GetDataRowValue(dr, imps.RcIndex).Replace(" ", "").Replace("\u00A0", "").Replace("/", "");
                                // Only the first enabled criterion is tried, in the order IC, RC,
                                // external ID; a blank key (an IC of zeros too) passes on to the next one. IC and RC lose spaces (and
                                // RC its slash) as the stored values do, and the IC match also accepts
                                // the value without leading zeros; for example, 00012345 also matches 12345.
                                // The subjects created by earlier rows of this run are matched too.
                                if (ims.OverovatDuplicitu)
                                {
                                    if (ims.OverovatDuplicituIC && ic.TrimStart('0') != string.Empty)
                                    {
                                        subjekt =
                                            objectSpace.FindObject<Subjekt>(
                                                new GroupOperator(GroupOperatorType.Or, new BinaryOperator("Ic", ic),
                                                                  new BinaryOperator("Ic", ic.TrimStart('0'))), true);
                                    }
                                    else if (ims.OverovatDuplicituRC && subjekt == null && rc != string.Empty)
                                    {
                                        subjekt = objectSpace.FindObject<Subjekt>(new BinaryOperator("Rc", rc), true);
                                    }
                                    else if (ims.OverovatDuplicituID && subjekt == null && ext != string.Empty)
                                    {
                                        subjekt = objectSpace.FindObject<Subjekt>(new BinaryOperator("ExternalSystemID", ext), true);
                                    }

                                    if (subjekt != null)
                                    {
                                        // With DuplicitaAkce 0, a matched row is skipped, leaving
                                        // the subject untouched and uncounted, though the progress
                                        // bar still advanced. Any other value updates the matched
                                        // subject.
                                        if (ims.DuplicitaAkce == 0)
                                        {
                                            continue;
                                        }
                                        aktualizovanychSubjektu++;
                                    }
                                }

                                // Reached when matching is off, no criterion applied, or nothing
                                // matched.
                                if (subjekt == null)
                                {
                                    subjekt = objectSpace.CreateObject<Subjekt>();
                                    novychSubjektu++;
                                }

                                // Each field is cut to its stored length, for example an IC read
                                // as 60 characters is kept as its first 50. Unmapped or null cells
                                // keep the subject's current value.
                                subjekt.ExternalSystemID = GetDataRowValue(dr, imps.IdIndex, subjekt.ExternalSystemID, 512);
                                subjekt.Ic = GetDataRowValue(dr, imps.IcIndex, subjekt.Ic, 50);
                                subjekt.Rc = GetDataRowValue(dr, imps.RcIndex, subjekt.Rc, 50);
                                subjekt.Kod = GetDataRowValue(dr, imps.SubjektKodIndex, subjekt.Kod, 100);
                                // Decided from the stripped ic of this row, not from the stored
                                // Ic. An existing subject with an unmapped IC column becomes
                                // FyzickaOsoba, and an IC of zeros counts as non-empty here.
                                if (ic != string.Empty)
                                {
                                    subjekt.DruhOsoby = DruhOsobySubjektEnum.PravnickaOsoba;
                                }
                                else
                                {
                                    subjekt.DruhOsoby = DruhOsobySubjektEnum.FyzickaOsoba;
                                }
                                subjekt.Dic = GetDataRowValue(dr, imps.DicIndex, subjekt.Dic, 50);
                                subjekt.Jmeno = GetDataRowValue(dr, imps.JmenoIndex, subjekt.Jmeno, 255);
                                subjekt.NazevPrijmeni = GetDataRowValue(dr, imps.NazevIndex, subjekt.NazevPrijmeni, 255);

                                // When the cell is null, the subject's own date is formatted and
                                // parsed back. DateTime.TryParse uses the current culture, and a
                                // parsed DateTime.MinValue is not assigned.
                                if (imps.DatumNarozeniIndex > 0)
                                {
                                    string stringDatumNarozeni = subjekt.DatumNarozeni.ToString();
                                    if (!dr.IsNull(imps.DatumNarozeniIndex - 1))
                                    {
                                        stringDatumNarozeni = dr[imps.DatumNarozeniIndex - 1].ToString();
                                    }
                                    Tracer.LogText("Datum narození raw CSV: " + stringDatumNarozeni);
                                    if (stringDatumNarozeni != String.Empty)
                                    {
                                        DateTime datDatumNarozeni;
                                        if (DateTime.TryParse(stringDatumNarozeni, out datDatumNarozeni))
                                        {
                                            Tracer.LogText("Datum narození parsed: " + datDatumNarozeni.ToString() + " / " + datDatumNarozeni.Ticks);
                                            if (datDatumNarozeni != DateTime.MinValue)
                                            {
                                                subjekt.DatumNarozeni = datDatumNarozeni;
                                            }
                                        }
                                        else
                                        {
                                            Tracer.LogText("Datum narození nelze vyparsovat");
                                        }
                                    }
                                }
                
                                // The address is created once per subject and then updated in
                                // place on later imports.
                                if (subjekt.SubjektAdresa == null)
                                {
                                    subjekt.SubjektAdresa = objectSpace.CreateObject<SubjektAdresa>();
                                }
                                subjekt.SubjektAdresa.Ulice = GetDataRowValue(dr, imps.UliceIndex, subjekt.SubjektAdresa.Ulice, 100);
                                subjekt.SubjektAdresa.CisloPopisne = GetDataRowValue(dr, imps.CpIndex, subjekt.SubjektAdresa.CisloPopisne, 100);
                                subjekt.SubjektAdresa.Mesto = GetDataRowValue(dr, imps.MestoIndex, subjekt.SubjektAdresa.Mesto, 100);
                                subjekt.SubjektAdresa.Psc = GetDataRowValue(dr, imps.PscIndex, subjekt.SubjektAdresa.Psc, 100);
                                subjekt.SubjektAdresa.Zeme = GetDataRowValue(dr, imps.StatIndex, subjekt.SubjektAdresa.Zeme, 100);
                                // An index of 0 yields an empty string from GetDataRowValue, so an
                                // organizational unit is assigned only when a mapped code or name
                                // column has text.
                                if (imps.OjNazevIndex > -1 || imps.OjKodIndex > -1)
                                {
                                    var ojKod = GetDataRowValue(dr, imps.OjKodIndex, 100);
                                    if (String.IsNullOrEmpty(ojKod))
                                        ojKod = string.Empty;
                                    var ojNazev = GetDataRowValue(dr, imps.OjNazevIndex, 255);
                                    if (String.IsNullOrEmpty(ojNazev))
                                        ojNazev = string.Empty;
                                    if (ojKod != string.Empty || ojNazev != string.Empty)
                                    {
                                        // Looks up an exact code and name pair. Passing true also
                                        // searches uncommitted objects, so two rows with code A1
                                        // and name Sklad share the unit the first row created.
                                        var oj =
                                            objectSpace.FindObject<OrganizacniJednotka>(
                                                CriteriaOperator.Parse("Kod = ? AND Nazev = ?", ojKod, ojNazev), true);
                                        if (oj == null)
                                        {
                                            oj = objectSpace.CreateObject<OrganizacniJednotka>();
                                            oj.Kod = ojKod;
                                            oj.Nazev = ojNazev;
                                            oj.Save();
                                        }
                                        subjekt.OrganizacniJednotka = oj;
                                    }
                                }

                                // Progress shows the subject's name. Save only marks the object,
                                // and the database write happens at the commit after the loop.
                                UpdateDescription(subjekt.FullName);
                                subjekt.Save();
                            }
                            UpdateCaption("Ukládání dat");
                            UpdateDescription("Prosím čekejte...");
                            // One commit writes all new and changed subjects, addresses and units.
                            // When the deletion opened an explicit transaction, the next line
                            // commits it too.
                            objectSpace.CommitChanges();
                            if (ims.SmazatSubjekty)
                                ((ObjectSpace)objectSpace).Session.ExplicitCommitTransaction();
                        }
                        // These reports come last in DoWork. The completion handler then sets
                        // DialogResult.OK.
                        UpdateCaption("Dokončeno");
                        UpdateDescription(string.Empty);
                    }
                };
            // Returns at once. The work runs on a pool thread, and the completion handler runs
            // back on the UI thread.
            bw.RunWorkerAsync();
        }

        /// <summary>
        /// Code 0 of the ProgressChanged switch, which sets the progress panel caption.
        /// </summary>
        private void UpdateCaption(string msg)
        {
            bw.ReportProgress(0, msg);
        }

        /// <summary>
        /// Code 1 of the ProgressChanged switch, which sets the progress panel description.
        /// </summary>
        private void UpdateDescription(string msg)
        {
            bw.ReportProgress(1, msg);
        }

        /// <summary>
        /// Code 3 of the ProgressChanged switch, which sets the progress bar maximum.
        /// </summary>
        private void UpdateProgressBarMaxValue(int value)
        {
            bw.ReportProgress(3, value);
        }

        /// <summary>
        /// Code 2 of the ProgressChanged switch, which sets the progress bar value.
        /// </summary>
        private void UpdateProgressBarValue(int value)
        {
            bw.ReportProgress(2, value);
        }
    }
}
