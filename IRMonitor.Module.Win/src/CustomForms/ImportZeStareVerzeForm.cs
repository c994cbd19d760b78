/*
 * Lets the user carry subjects over from an older application's XML data file into the current
 * database through a three-page wizard. The static helpers decide whether to offer it: one checks
 * that the data file exists and the other reads a "done" flag from the first ApplicationSettings
 * object. ShowImportForm shows the wizard modally and then sets that flag. Selecting the import
 * page triggers StartImport, which reads the file, creates one Subjekt with an address per row and
 * commits everything at the end.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraWizard;
using IRMonitor.Module.BusinessObjects;
using IRMonitor.ApplicationCore;
using DevExpress.ExpressApp;
using DevExpress.Skins;

namespace IRMonitor.Module.Win.CustomForms
{
    public partial class ImportZeStareVerzeForm : XtraForm
    {
        /// <summary>
        /// Looks for data.xml in a fixed subfolder of the user's roaming application-data folder.
        /// </summary>
        public static bool ExistujePuvodniVerze()
        {
            string filePath = Path.Combine(
                Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "TorvoVan.ISIR"),
                "data.xml");

            return File.Exists(filePath);
        }

        public static bool ImportDokoncen()
        {
            using (IObjectSpace os = IRMonitor.ApplicationCore.ApplicationCore.Instance.CreateObjectSpace())
            {
                ApplicationSettings objApplicationSettings 
                    = (from ApplicationSettings o in os.GetObjects(typeof(ApplicationSettings))
                       select o).FirstOrDefault();

                // With no settings object stored yet, the import counts as not done.
                if (objApplicationSettings == null) return false;

                return objApplicationSettings.ImportZeStareVerzeDokoncen;
            }
        }
  
        public ImportZeStareVerzeForm()
        {
            // Form skins are switched off first and then switched back on only outside Vista.
            SkinManager.DisableFormSkins();
            SkinManager.EnableFormSkinsIfNotVista();

            InitializeComponent();
        }

        public static void ShowImportForm()
        {
            using (ImportZeStareVerzeForm form = new ImportZeStareVerzeForm())
            {
                // The flag below is set however the dialog closes, including Cancel or an import
                // error.
                form.ShowDialog();

                // ulozeni informace do databaze o tom ze byl import dokoncen
                using (IObjectSpace os = IRMonitor.ApplicationCore.ApplicationCore.Instance.CreateObjectSpace())
                {
                    ApplicationSettings objApplicationSettings
                        = (from ApplicationSettings o in os.GetObjects(typeof(ApplicationSettings))
                           select o).FirstOrDefault();
                    // Creates the settings object when none exists, so the next ImportDokoncen
                    // call finds it and returns true.
                    if (objApplicationSettings == null) objApplicationSettings = os.CreateObject<ApplicationSettings>();        

                    objApplicationSettings.ImportZeStareVerzeDokoncen = true;
                    objApplicationSettings.Save();
                    os.CommitChanges();           
                }
            }
        }

        private void wizardControl_SelectedPageChanged(object sender, WizardPageChangedEventArgs e)
        {
            // The import page disables Back, Next and Cancel, so only the last line of StartImport
            // moves the wizard on.
            if (e.Page == this.wpImport) StartImport();
        }

        private void StartImport()
        {
            try
            {
                string filePath = Path.Combine(
                    Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "TorvoVan.ISIR"),
                    "data.xml");

                if (File.Exists(filePath))
                {
                    using (ISIRDataSet ds = new ISIRDataSet())
                    {
                        ds.ReadXml(filePath);

                        using (IObjectSpace os = IRMonitor.ApplicationCore.ApplicationCore.Instance.CreateObjectSpace())
                        {
                            // Progress runs from 0 to Count - 1. With 3 rows it shows 0, 1 and 2
                            // against a maximum of 3.
                            progressBarControl.Properties.Maximum = ds.Subject.Count;
                            for (int i = 0; i <= ds.Subject.Count - 1; i++ )
                            {
                                progressBarControl.EditValue = i;
                                // The loop runs on the UI thread, so DoEvents is what lets the
                                // progress bar repaint.
                                Application.DoEvents();

                                Subjekt objSubjekt = os.CreateObject<Subjekt>();
                                SubjektAdresa objSubjektAdresa = os.CreateObject<SubjektAdresa>();
                                objSubjekt.SubjektAdresa = objSubjektAdresa;

                                // A null or whitespace-only IC makes the row a natural person,
                                // filled from name, surname and RC. Any other IC makes it a legal
                                // entity filled from Nazev.
                                if (ds.Subject[i].IsICNull() || ds.Subject[i].IC.Trim() == String.Empty)
                                {
                                    if (!ds.Subject[i].IsJmenoNull()) objSubjekt.Jmeno = ds.Subject[i].Jmeno;
                                    if (!ds.Subject[i].IsPrijmeniNull()) objSubjekt.NazevPrijmeni = ds.Subject[i].Prijmeni;
                                    if (!ds.Subject[i].IsRCNull()) objSubjekt.Rc = ds.Subject[i].RC;
                                    objSubjekt.DruhOsoby = DruhOsobySubjektEnum.FyzickaOsoba;
                                }
                                else
                                {
                                    objSubjekt.Ic = ds.Subject[i].IC;
                                    if (!ds.Subject[i].IsNazevNull()) objSubjekt.NazevPrijmeni = ds.Subject[i].Nazev;
                                    objSubjekt.DruhOsoby = DruhOsobySubjektEnum.PravnickaOsoba;
                                }

                                // Address fields are copied the same way for both kinds of
                                // subject, skipping null columns.
                                if (!ds.Subject[i].IsMestoNull()) objSubjektAdresa.Mesto = ds.Subject[i].Mesto;
                                if (!ds.Subject[i].IsPSCNull()) objSubjektAdresa.Psc = ds.Subject[i].PSC;
                                if (!ds.Subject[i].IsUliceNull()) objSubjektAdresa.Ulice = ds.Subject[i].Ulice;

                                objSubjekt.Save();
                            }

                            // All rows are committed together in one call. An exception before
                            // this point skips the commit for this object space.
                            os.CommitChanges();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The error is only shown to the user, and execution continues to the completion
                // page.
                XtraMessageBox.Show("Při importu dat nastala chyba:\r\n\r\n" + ex.Message, "Chyba",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            // Reached after success, after an error, or when the file is missing. The completion
            // page then shows its fixed success text in every case.
            wizardControl.SelectedPage = this.completionWizardPage1;
        }
    }
}
