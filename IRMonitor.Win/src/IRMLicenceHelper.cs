/*
 * Checks the licence at startup while keeping the splash screen responsive, then brings stored
 * module settings in line with what the licence allows, and finally turns the validation result
 * into a yes/no answer. HandleLicence starts a BackgroundWorker whose DoWork handler calls
 * ClientLicenseHelper.CheckLicenceStatus. It pumps Windows messages until that worker ends, and
 * only then calls UpdateSettings and reads IsLicenceValid, so both see the status the check left
 * behind. Every result other than Valid opens a LicenseForm dialog, and only an OK from that
 * dialog lets the method return true.
 */
using System.Linq;
using TorvoVan.LS.Client.Helpers;
using System.ComponentModel;
using System.Windows.Forms;
using TorvoVan.LS.Client.CustomForms;

namespace IRMonitor.Win
{
    internal class IRMLicenceHelper
    {
        /// <summary>
        /// Returns true when the licence is Valid or when the user closes a LicenseForm with OK.
        /// Returns false for every other outcome, including a result not listed in the switch. Must
        /// run on the UI thread, because it calls Application.DoEvents and shows modal dialogs.
        /// </summary>
        public static bool HandleLicence()
        {
            // The splash text and wait image are set before the background check starts, so they
            // are visible during the wait loop below.
            IRMonitor.ApplicationCore.ApplicationCore.Instance.SplashScreen.SetDisplayText(
                "Ověřování licence...");
            (IRMonitor.ApplicationCore.ApplicationCore.Instance.SplashScreen
                as IRMonitor.Module.Win.CustomForms.CustomSplashForm).ShowWaitImage();

            // The status check runs on a worker thread so the UI thread stays free to repaint the
            // splash. No RunWorkerCompleted handler is attached; the loop below polls IsBusy
            // instead.
            BackgroundWorker bw = new BackgroundWorker();
            bw.DoWork += new DoWorkEventHandler(bw_DoWork);
            bw.RunWorkerAsync();

            // Every 20 ms the loop processes pending window messages, and the method goes no
            // further until DoWork has finished. An exception thrown in DoWork is captured by the
            // BackgroundWorker and is not rethrown here.
            while (bw.IsBusy)
            {
                System.Threading.Thread.Sleep(20);
				Application.DoEvents();
            }

            // Runs whatever the validation result is, so settings are adjusted even when the
            // method later returns false.
            UpdateSettings();

            LicenceValidationResult lvr = ClientLicenseHelper.IsLicenceValid;

            switch (lvr)
            {
                case LicenceValidationResult.Valid:

                    return true;

                // NotActivated goes straight to the activation form. Each of the other failing
                // cases first shows an error message explaining why the licence is rejected.
                case LicenceValidationResult.NotActivated:

                    using (LicenseForm form = new LicenseForm())
                    {
                        if (form.ShowDialog() == DialogResult.OK)
                            return true;
                    }

                    // A cancelled form falls out of the switch to the final return false.
                    break;

                case LicenceValidationResult.Expired:

                    DevExpress.XtraEditors.XtraMessageBox.Show(
                        "Platnost licence již vypršela, nebo byla pozastavena její platnost. Prosím proveďte novou aktivaci produktu.",
                        "Platnost licence vypršela",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error
                        );

                    using (var form = new LicenseForm())
                    {
                        if (form.ShowDialog() == DialogResult.OK)
                            return true;
                    }

                    break;

                case LicenceValidationResult.Suspended:

                    DevExpress.XtraEditors.XtraMessageBox.Show(
                        "Platnost licence byla pozastavena (např. z důvodu neuhrazení faktury, nebo administrátorem). Prosím proveďte novou aktivaci produktu.",
                        "Neplatná licence",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error
                        );

                    using (LicenseForm form = new LicenseForm())
                    {
                        if (form.ShowDialog() == DialogResult.OK)
                            return true;
                    }

                    break;

                case LicenceValidationResult.Invalid:

                    // Explains that the licence could not be verified recently and that Internet
                    // access is needed to verify it.
                    DevExpress.XtraEditors.XtraMessageBox.Show(
                        "Licenci nebylo možné ověřit během posledních 5 dnů. Aplikace vyžaduje pro ověření licence přístup k síti Internet. Ověřte, že je připojení funkční a proveďte aktivaci vaší licence.",
                        "Licenci nelze ověřit",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error
                        );

                    using (LicenseForm form = new LicenseForm())
                    {
                        if (form.ShowDialog() == DialogResult.OK)
                            return true;
                    }

                    break;

                case LicenceValidationResult.InvalidUser:

                    DevExpress.XtraEditors.XtraMessageBox.Show(
                        "Licence není určena pro tento počítač / uživatele. Licence již byla aktivována na jiném PC nebo jiným uživatelem a proto ji není možné použít. Proveďte novou registraci produktu.",
                        "Neplatná licence",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error
                        );

                    using (LicenseForm form = new LicenseForm())
                    {
                        if (form.ShowDialog() == DialogResult.OK)
                            return true;
                    }

                    break;
            }

            // Reached when a dialog was not closed with OK, or when the result matched no case.
            return false;
        }

        /// <summary>
        /// Calls only CheckLicenceStatus; whatever that stores is read by HandleLicence after
        /// IsBusy turns false.
        /// </summary>
        private static void bw_DoWork(object sender, DoWorkEventArgs e)
        {
            ClientLicenseHelper.CheckLicenceStatus();
        }

        /// <summary>
        /// When the licence parameter USE_SIMPLE_MODE equals "0", the automatic flags of the
        /// SubjectCheck and JournalSync settings are switched off. When POHODA2011 or S3 is not an
        /// active module, the matching EACSettings flags are cleared. Only the first record of each
        /// settings type is read, and a missing record is skipped rather than created.
        /// </summary>
        private static void UpdateSettings()
        {
            // A null value or any value other than "0" skips this whole block.
            if (ClientLicenseHelper.GetParameterValue("USE_SIMPLE_MODE") == "0")
            {
                using (var os = IRMonitor.ApplicationCore.ApplicationCore.Instance.CreateObjectSpace())
                {
                    var scSettings =
                        os.GetObjects<IRMonitor.SubjectCheck.BusinessObjects.SubjectCheckModuleSettings>().FirstOrDefault();
                    
                    if (scSettings != null)
                        if (scSettings.AutomatickyKontrolovat)
                        {
                            scSettings.AutomatickyKontrolovat = false;
                            scSettings.Save();
                        }

                    var jsSettings =
                        os.GetObjects<IRMonitor.JournalSync.BusinessObjects.JournalSyncModuleSettings>().FirstOrDefault();

                    if (jsSettings != null)
                    {
                        if (jsSettings.AutomatickyStahovat)
                        {
                            jsSettings.AutomatickyStahovat = false;
                            // AutomatickyStahovatPocetDni is set to 365 only in the case where
                            // AutomatickyStahovat was on and is being cleared.
                            jsSettings.AutomatickyStahovatPocetDni = 365;
                            jsSettings.Save();
                        }
                    }

                    // The Save calls above take effect in the database only with this commit,
                    // which runs even when no object changed.
                    os.CommitChanges();
                }
            }

            // An object space is opened only when at least one of the two modules is inactive;
            // with both active, nothing is read or written.
            if (!ClientLicenseHelper.IsModuleActive("POHODA2011") || !ClientLicenseHelper.IsModuleActive("S3"))
            {
                using (var os = IRMonitor.ApplicationCore.ApplicationCore.Instance.CreateObjectSpace())
                {
                    var settings = os.GetObjects<IRMonitor.Module.BusinessObjects.EACSettings>().FirstOrDefault();
                    
                    if (settings != null)
                    {
                        // With neither module active, SpoustetAutomatickyPoStartuWindows is
                        // cleared as well. With just one inactive, only that module's flag is
                        // cleared by the checks below; for example, POHODA2011 active and S3
                        // inactive turns off only MoneyS3Aktivni.
                        if (!ClientLicenseHelper.IsModuleActive("POHODA2011") && !ClientLicenseHelper.IsModuleActive("S3"))
                        {
                            if (settings.SpoustetAutomatickyPoStartuWindows || settings.PohodaAktivni || settings.MoneyS3Aktivni)
                            {
                                settings.SpoustetAutomatickyPoStartuWindows = false;
                                settings.PohodaAktivni = false;
                                settings.MoneyS3Aktivni = false;
                                settings.Save();
                            }
                        }

                        if (!ClientLicenseHelper.IsModuleActive("POHODA2011"))
                            if (settings.PohodaAktivni)
                            {
                                settings.PohodaAktivni = false;
                                settings.Save();
                            }

                        if (!ClientLicenseHelper.IsModuleActive("S3"))
                            if (settings.MoneyS3Aktivni)
                            {
                                settings.MoneyS3Aktivni = false;
                                settings.Save();
                            }

                        // The commit sits inside the null check, so without an EACSettings record
                        // nothing is committed.
                        os.CommitChanges();
                    }
                }
            }
        }
    }
}
