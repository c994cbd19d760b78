/*
 * Fills a dashboard panel with the app version, how fresh the last subject check is, whether a
 * newer release exists, license owner, edition and expiry, and how many subjects the database
 * holds against the license limit. RefreshData reads the database through a new object space and
 * the license and version helpers, then writes HTML-formatted text and status images into the
 * labels laid out in the designer part. RefreshData stores the usage percentage in
 * pnlProgress.Tag, and pictureBox2_Resize reads it to size the usage bar, so the bar only changes
 * when pictureBox2 raises Resize or SizeChanged. The link handlers start a subject check, change
 * or show the license, or launch a new version and then end the application's processes.
 */
namespace IRMonitor.Module.Win.CustomListEditors.Dashboard {
    using System;
    using DevExpress.XtraEditors;
    using System.Windows.Forms;
    using System.Drawing;
    using System.Diagnostics;
    using System.Reflection;
    using IRMonitor.ApplicationCore;
    using IRMonitor.SubjectCheck;
    using IRMonitor.Module.Utilities;
    using IRMonitor.Module.Win.Properties;
    using IRMonitor.Module.Win.CustomForms;

    public partial class PosledniAktualizaceUserControl : XtraUserControl, IUserControlHostEditor {
        public PosledniAktualizaceUserControl() {
            InitializeComponent();
        }

        /// <summary>
        /// The current cursor is saved and restored in the finally block, so the wait cursor is
        /// reset even when a query or helper throws.
        /// </summary>
        public void RefreshData() {
            Cursor currentCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            try {
                using (DevExpress.ExpressApp.ObjectSpace os = (DevExpress.ExpressApp.ObjectSpace)ApplicationCore.Instance.CreateObjectSpace()) {
                    lblIRMon.Text = "Verze aplikace: <b>" + Assembly.GetEntryAssembly().GetName().Version.ToString() + "</b>";
                    // Pumps the message queue so the version text can paint before the slower
                    // database queries below run.
                    Application.DoEvents();

                    DateTime kontrolaDat = DateTime.MinValue;
                    {//nejoovější datum aktualizace IR
                        object datObj = os.Session.ExecuteScalar("SELECT MAX(DatumPosledniKontroly) FROM Subjekt");
                        // A missing date or one with year 2000 or earlier leaves kontrolaDat at
                        // MinValue, which the next branch reports as never checked.
                        if (datObj != null && Convert.ToDateTime(datObj).Year > 2000) {
                            kontrolaDat = Convert.ToDateTime(datObj);
                        }
                        // Branches run from oldest to newest, so each date lands in exactly one
                        // case; a check made three days ago fails the seven-day test, passes the
                        // one-day test and gets the yellow shield.
                        if (kontrolaDat == DateTime.MinValue) {
                            lblCheck.Text = "<b>Subjekty zatím nebyly ověřeny.</b><br><br><link=check>Ověřit subjekty</link>";
                            lblCheck.Appearance.Image = Resources.dash_shield_red;
                        } else if (kontrolaDat < DateTime.Now.AddDays(-7)) {
                            lblCheck.Text = "<b>Poslední ověření subjektů proběhlo před více než týdnem. Aktuální stav se mezitím mohl změnit, proto proveďte ověření subjektů co nejdříve.</b><br><br>Poslední ověření: " + kontrolaDat.ToString("g") + "<br><br><link=check>Ověřit subjekty</link>";
                            lblCheck.Appearance.Image = Resources.dash_shield_red;
                        } else if (kontrolaDat < DateTime.Now.AddDays(-1)) {
                            lblCheck.Text = "<b>Poslední výsledky ověření subjektů jsou starší než den. Aktuální stav se mezitím mohl změnit, proto proveďte ověření subjektů co nejdříve.</b><br><br>Poslední ověření: " + kontrolaDat.ToString("g") + "<br><br><link=check>Ověřit subjekty</link>";
                            lblCheck.Appearance.Image = Resources.dash_shield_yellow;
                        } else {
                            lblCheck.Text = "<b>Stav subjektů je aktuální.</b><br>Poslední ověření: " + kontrolaDat.ToString("g") + "<br><br><link=check>Znovu ověřit subjekty</link>";
                            lblCheck.Appearance.Image = Resources.dash_shield_green;
                        }
                    }
                    // The new version text is shown only when version info has been loaded and
                    // reports a newer release; otherwise the control reports that the current
                    // version is in use.
                    if (TorvoVan.US.Client.Helpers.VersionInfoHelper.ApplicationVersionInfo != null &&
                        TorvoVan.US.Client.Helpers.VersionInfoHelper.ApplicationVersionInfo.VersionInfo.NovaVerze) {
                        lblAppVer.Text = "<b>Je k dispozici nová verze IR Monitoru</b>" + "<br>Verze: " + TorvoVan.US.Client.Helpers.VersionInfoHelper.ApplicationVersionInfo.VersionInfo.NovaVerzeVersion.ToString() + " ze dne " + TorvoVan.US.Client.Helpers.VersionInfoHelper.ApplicationVersionInfo.VersionInfo.DatumZverejneni.ToShortDateString() + "<br><br><link=info>Detailní informace o nové verzi</link>";
                        lblAppVer.Appearance.Image = Resources.dash_lic_err;
                    } else {
                        lblAppVer.Text = "Používáte aktuální verzi IR Monitoru.";
                        lblAppVer.Appearance.Image = Resources.Flag2_Green;
                    }
                    // The br and b tags render because the designer sets AllowHtmlString on these
                    // labels.
                    lblLicVlastnik.Text = string.Format("  Vlastník licence:<br>  <b>{0}</b>", TorvoVan.LS.Client.Helpers.ClientLicenseHelper.Licence.KlientRow.Nazev);
                    lblLicVlastnik.Appearance.Image = Resources.Vlastnik;
                    lblLicEdice.Text = string.Format("  Edice produktu:<br>  <b>{0}</b>", TorvoVan.LS.Client.Helpers.ClientLicenseHelper.Licence.ProduktEdiceRow.Nazev);
                    lblLicEdice.Appearance.Image = Resources.Produkt;
                    lblLic.Appearance.Image = Resources.Licence;
                    lblLic.Text = "Detaily licence:";

                    // The defaults black on white are used unless the expiry date is close; the
                    // chosen colors are written into the label as RGB numbers in color and
                    // backcolor tags.
                    Color textColor = Color.Black, backColor = Color.White;
                    // An edition whose validity period in days is zero or less is shown as having
                    // unlimited validity, and no expiry date is printed.
                    if (TorvoVan.LS.Client.Helpers.ClientLicenseHelper.Licence.ProduktEdiceRow.PocetDniPlatnostLicence <= 0) {
                        lblLicPlatnost.Text = "  Platnost licence do:<br>  <b>Neomezená platnost</b>";
                        lblLicPlatnost.Appearance.Image = Resources.flag_green;
                    } else {
                        Image imgFlag = Resources.flag_green;
                        // The 14-day test comes first, so the one-month test only catches later
                        // dates; a license expiring in 20 days gets the yellow flag and yellow
                        // background with black text, while one expiring in 10 days also gets dark
                        // red text and the error image.
                        if (TorvoVan.LS.Client.Helpers.ClientLicenseHelper.Licence.PlatnostDo < DateTime.Now.AddDays(14)) {
                            imgFlag = Resources.flag_red;
                            lblLic.Appearance.Image = Resources.dash_lic_err;
                            textColor = Color.FromArgb(153, 0, 0);
                            backColor = Color.Yellow;
                        } else if (TorvoVan.LS.Client.Helpers.ClientLicenseHelper.Licence.PlatnostDo < DateTime.Now.AddMonths(1)) {
                            imgFlag = Resources.flag_yellow;
                            lblLic.Appearance.Image = Resources.dash_lic_warn;
                            backColor = Color.Yellow;
                        }
                        lblLicPlatnost.Text = string.Format("  Platnost licence do:<br>  <b><color={0},{1},{2}><backcolor={3},{4},{5}>{6}</backcolor></color></b>", textColor.R, textColor.G, textColor.B, backColor.R, backColor.G, backColor.B, TorvoVan.LS.Client.Helpers.ClientLicenseHelper.Licence.PlatnostDo.ToShortDateString());
                        lblLicPlatnost.Appearance.Image = imgFlag;
                    }

                    int pocetMaximalne = MaxRecordsHelper.GetMaxSubjectCount();
                    int pocetSubjektu = MaxRecordsHelper.SubjektCount(os.Session);
                    // Integer arithmetic rounds down: 300 subjects against a limit of 1000 gives
                    // 30.
                    int procentVyuziti = 100 * pocetSubjektu / pocetMaximalne;
                    // A limit of one million or more is treated as having no practical limit: the
                    // count is shown alone, the bar is hidden, and the percentage is forced to 0
                    // so the flag stays green.
                    if (pocetMaximalne >= 1000000) {
                        lblPocetPolozek.Text = string.Format("  Počet subjektů v DB:<br>  <b>{0}</b>", pocetSubjektu);
                        procentVyuziti = 0;
                        panel6.Visible = false;
                    } else {
                        lblPocetPolozek.Text = string.Format("  Počet subjektů v DB:<br>  <b>{0}</b> z <b>{1}</b>", pocetSubjektu, pocetMaximalne);
                    }
                    pnlProgress.Tag = procentVyuziti;
                    // Below 50 percent is green, 50 to 74 is yellow, and 75 or more is red.
                    if (procentVyuziti < 50) {
                        lblPocetPolozek.Appearance.Image = Resources.flag_green;
                    } else if (procentVyuziti < 75) {
                        lblPocetPolozek.Appearance.Image = Resources.flag_yellow;
                    } else {
                        lblPocetPolozek.Appearance.Image = Resources.flag_red;
                    }
                }
            } finally {
                Cursor.Current = currentCursor;
            }
        }

        private void lblCheck_LinkClicked(object sender, string link) {
            SubjectChecker.Instance.StartCheckAllSubjects(true);
        }

        private void lblAktualizace_LinkClicked(object sender, string link) {
        }

        /// <summary>
        /// Only an OK result from the license dialog leads to the warning and the restart;
        /// cancelling leaves the running license unchanged.
        /// </summary>
        private void lblZmenitLicenci_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) {
            using (TorvoVan.LS.Client.CustomForms.LicenseForm frm = new TorvoVan.LS.Client.CustomForms.LicenseForm()) {
                if (frm.ShowDialog() == DialogResult.OK) {
                    XtraMessageBox.Show("Aby se změna licence projevila, bude nutné restartovat aplikaci.", "Restart aplikace", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Application.Restart();
                }
            }
        }

        private void lblShowLic_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) {
            ShowLicNoForm.DisplayMessage(TorvoVan.LS.Client.Helpers.ClientLicenseHelper.Licence.CisloLicence);
        }

        private void lblAppVer_LinkClicked(object sender, string link) {
            string url = string.Empty;
            // ShowNewVersionForm fills url through the ref parameter, and nothing runs unless it
            // returns true.
            if (TorvoVan.US.Client.CustomForms.NewVersionForm.ShowNewVersionForm(ref url)) {
                if (url.EndsWith(".exe", StringComparison.CurrentCultureIgnoreCase)) {
                    //když nemáme verzi obsluhovanou aktualizérem, tak prostě spustíme stažený setup
                    Process.Start(url);
                } else {
                    //spustíme aktualizér a budeme se těšit na update :)
                    string updater = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(Application.ExecutablePath), @"TorvoVan.US.Updater.exe");
                    // Quotes are removed from the url before it is wrapped in quotes, so it
                    // reaches the updater as a single argument.
                    Process.Start(updater, string.Format("\"{0}\"", url.Replace("\"", string.Empty)));
                }
                // Runs after either the setup or the updater has been started.
                ApplicationCore.KillAllIRMProcesses(true);
            }
        }

        /// <summary>
        /// pnlProgress is a white panel docked right over the stretched bar image, and its width
        /// hides the unused part; with a 463 pixel image and 30 percent, 30 × 463 / 100 = 138, so
        /// 325 pixels stay covered.
        /// </summary>
        private void pictureBox2_Resize(object sender, EventArgs e) {
            // No stored percentage counts as 0, which covers the whole image.
            int procentVyuziti = pnlProgress.Tag == null ? 0 : (int)pnlProgress.Tag;
            if (procentVyuziti >= 100) {
                pnlProgress.Width = 0;
            } else {
                pnlProgress.Width = pictureBox2.Width - procentVyuziti * pictureBox2.Width / 100;
            }
        }
    }
}
