using System;
using System.Diagnostics;
using System.Net;
using System.Windows.Forms;
using DevExpress.ExpressApp;
using DevExpress.XtraEditors;
using IRMonitor.Module.BusinessObjects;
using IRMonitor.Module.Win.CustomForms;

namespace IRMonitor.Module.Win.CustomEditors
{
    public static class HyperLinkGridListViewController
    {
        /// <summary>
        /// Stáhne dokument události do adresáře pro přílohy, označí ji jako přečtenou a otevře ho v prohlížeči systému.
        /// </summary>
        public static void ShowHyperLinkBrowser(Guid journalRizeniUdalostOid)
        {
            string soubor;
            using (IObjectSpace os = ApplicationCore.ApplicationCore.Instance.CreateObjectSpace())
            {
                try
                {
                    soubor = PDFMultiDownloader.StahnoutDokument(os, os.GetObjectByKey<JournalRizeniUdalost>(journalRizeniUdalostOid));
                }
                catch (WebException ex)
                {
                    XtraMessageBox.Show("Dokument se nepodařilo stáhnout.\r\n" + ex.Message, "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                os.CommitChanges();
            }
            if (Environment.OSVersion.Platform == PlatformID.Unix)
                Process.Start("xdg-open", "\"" + soubor + "\"");
            else
                Process.Start(soubor);
        }
    }
}
