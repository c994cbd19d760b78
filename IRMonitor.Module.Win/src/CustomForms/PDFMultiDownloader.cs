using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Windows.Forms;
using DevExpress.Data.Filtering;
using DevExpress.ExpressApp;
using DevExpress.XtraEditors;
using DevExpress.XtraSplashScreen;
using IRMonitor.JournalSync;
using IRMonitor.JournalSync.BusinessObjects;
using IRMonitor.JournalSync.Utilities;
using IRMonitor.Module.BusinessObjects;

namespace IRMonitor.Module.Win.CustomForms
{
    public static class PDFMultiDownloader
    {
        /// <summary>
        /// Aktualizuje události zadaných insolvenčních řízení ze serveru.
        /// </summary>
        public static void DownloadUdalosti(List<Guid> journalRizeniOids)
        {
            using (SplashScreenManager splashScreenManager = new SplashScreenManager(typeof(DevExpress.XtraWaitForm.DemoWaitForm), new SplashFormProperties(null, false, true)))
            {
                splashScreenManager.ShowWaitForm();
                splashScreenManager.SetWaitFormCaption("Aktualizace událostí řízení");
                try
                {
                    using (IObjectSpace os = ApplicationCore.ApplicationCore.Instance.CreateObjectSpace())
                    {
                        for (int i = 0; i < journalRizeniOids.Count; i++)
                        {
                            splashScreenManager.SetWaitFormDescription(String.Format("Řízení {0} z {1}", i + 1, journalRizeniOids.Count));
                            WSJournalSynchronizer.SyncRizeni(os.GetObjectByKey<JournalRizeni>(journalRizeniOids[i]));
                        }
                    }
                }
                finally
                {
                    splashScreenManager.CloseWaitForm();
                }
            }
        }

        /// <summary>
        /// Stáhne dokumenty zadaných událostí do adresáře pro přílohy a ohlásí výsledek.
        /// </summary>
        public static void DownloadPDF(List<Guid> journalRizeniUdalostOids)
        {
            int pocet = 0, velikost = 0;
            List<string> chyby = new List<string>();
            string adresar;
            using (SplashScreenManager splashScreenManager = new SplashScreenManager(typeof(DevExpress.XtraWaitForm.DemoWaitForm), new SplashFormProperties(null, false, true)))
            {
                splashScreenManager.ShowWaitForm();
                splashScreenManager.SetWaitFormCaption("Stahování příloh");
                try
                {
                    using (IObjectSpace os = ApplicationCore.ApplicationCore.Instance.CreateObjectSpace())
                    {
                        adresar = os.GetObjects<JournalSyncModuleSettings>().First().CestaKPriloham;
                        foreach (Guid oid in journalRizeniUdalostOids)
                        {
                            JournalRizeniUdalost udalost = os.GetObjectByKey<JournalRizeniUdalost>(oid);
                            splashScreenManager.SetWaitFormDescription(String.Format("Příloha {0} z {1} ({2})", pocet + chyby.Count + 1, journalRizeniUdalostOids.Count, FormatUtils.FormatFileSize(velikost)));
                            try
                            {
                                velikost += (int)new FileInfo(StahnoutDokument(os, udalost)).Length;
                                pocet++;
                            }
                            catch (WebException ex)
                            {
                                chyby.Add(udalost.JournalRizeni.SpisovaZnacka + " " + udalost.Oddil + ": " + ex.Message);
                            }
                        }
                        os.CommitChanges();
                    }
                }
                finally
                {
                    splashScreenManager.CloseWaitForm();
                }
            }
            string zprava = String.Format("Staženo příloh: {0} ({1}) do adresáře {2}.", pocet, FormatUtils.FormatFileSize(velikost), adresar);
            if (chyby.Count > 0)
                zprava += "\r\n\r\nNepodařilo se stáhnout:\r\n" + String.Join("\r\n", chyby);
            XtraMessageBox.Show(zprava, "Dokončeno", MessageBoxButtons.OK, chyby.Count > 0 ? MessageBoxIcon.Warning : MessageBoxIcon.Information);
        }

        /// <summary>
        /// Stáhne dokument události pod názvem z nastavení příloh a označí záznamy této události u subjektů jako
        /// přečtené (bez uložení object space). Vrací cestu ke staženému souboru.
        /// </summary>
        internal static string StahnoutDokument(IObjectSpace os, JournalRizeniUdalost udalost)
        {
            JournalRizeni rizeni = udalost.JournalRizeni;
            JournalSubjekt dluznik = rizeni.Subjekty.FirstOrDefault();
            string soubor = os.GetObjects<JournalSyncModuleSettings>().First().GetPrilohaFileName(rizeni.SpisovaZnacka ?? string.Empty,
                dluznik == null ? string.Empty : (dluznik.NazevOsoby + " " + dluznik.Jmeno).Trim(), udalost.Oddil,
                udalost.TypUdalosti == null ? string.Empty : udalost.TypUdalosti.Popis, udalost.Cas);
            using (ExtendedWebClient client = new ExtendedWebClient())
                File.WriteAllBytes(soubor, client.DownloadData(udalost.DokumentURI));
            foreach (SubjektZaznamUdalost zaznam in os.GetObjects<SubjektZaznamUdalost>(CriteriaOperator.Parse("JournalRizeniUdalost.Oid = ?", udalost.Oid)))
            {
                zaznam.Precteno = true;
                zaznam.Save();
                zaznam.SubjektZaznam.Subjekt.UpdateZaznamType();
                zaznam.SubjektZaznam.Subjekt.Save();
            }
            return soubor;
        }
    }
}
