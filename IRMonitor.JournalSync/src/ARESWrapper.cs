/*
 * Fetches a basic registry record for one IC over HTTP and flattens the XML answer into a
 * dictionary of string fields. DownloadByIC can show a DevExpress wait form, starts bw1_DoWork on
 * a BackgroundWorker and blocks on mre1 until the worker signals. The worker writes into the
 * shared result field, and DownloadByIC filters it before returning. Errors on either side come
 * back as an EX entry holding the exception message rather than as a thrown exception. A response
 * with no ICO value yields an empty dictionary.
 */
using System;
using System.Xml;
using System.Net;
using System.ComponentModel;
using System.Threading;
using System.Collections.Generic;
using DevExpress.XtraSplashScreen;
using DevExpress.XtraWaitForm;
using DevExpress.Xpo;

namespace IRMonitor.JournalSync
{
    public class ARESWrapper
    {
        /// <summary>
        /// Created fresh by each DownloadByIC call and set by bw1_DoWork once result is filled; the
        /// caller waits on it without a timeout, so every worker path must reach Set.
        /// </summary>
        private ManualResetEvent mre1;

        /// <summary>
        /// Used both in the request URL and in the wait-form description; it is fixed for the life
        /// of the wrapper.
        /// </summary>
        private String ic;
        private Session session;

        /// <summary>
        /// Shared between the calling thread and the worker: bw1_DoWork fills it, and DownloadByIC
        /// reads it only after mre1 is signalled, so no lock is taken.
        /// </summary>
        private Dictionary<string, string> result = new Dictionary<string, string>();

        public ARESWrapper(String ic, Session session)
        {
            this.ic = ic;
            this.session = session;
        }

        /// <summary>
        /// Synchronous for the caller: the calling thread stays blocked until the worker finishes.
        /// Returns only non-blank fields, or on failure a dictionary whose key is EX.
        /// </summary>
        public Dictionary<string, string> DownloadByIC(bool showWaitForm = false)
        {
            using (SplashScreenManager sm = new SplashScreenManager(
                typeof(DemoWaitForm),
                new SplashFormProperties()))
            {
                // When showWaitForm is false the manager is still created but nothing is shown,
                // and the IsSplashFormVisible checks below then skip closing.
                if (showWaitForm)
                {
                    // je nutne zobrazit WaitFormu
                    sm.ShowWaitForm();
                    sm.SetWaitFormCaption("Stahování z ARES...");
                    sm.SetWaitFormDescription("IČ: " + ic);
                }

                try
                {
                    // A new event and a new dictionary on every call keep state from an earlier
                    // run out of this one.
                    mre1 = new ManualResetEvent(false);
                    result = new Dictionary<string, string>();

                    using (BackgroundWorker bw1 = new BackgroundWorker())
                    {
                        // spousteni nove vlakna
                        bw1.DoWork += new DoWorkEventHandler(bw1_DoWork);
                        bw1.RunWorkerAsync(ic);

                        // cekani na konec
                        mre1.WaitOne();
                        mre1.Close();
                    }

                    // vyfiltrovani udaju, abysme nepreomezeli existujici data
                    Dictionary<string, string> res = new Dictionary<string, string>();
                    // Drops null, empty and whitespace-only values; for example, OBEC "" and NAZEV
                    // "  " are left out, while PSC "11000" is kept.
                    foreach (string key in result.Keys)
                    {
                        if (!string.IsNullOrEmpty(result[key]) && result[key].Trim() != String.Empty)
                        {
                            res.Add(key, result[key]);
                        }
                    }

                    // The form is closed before returning on both the success and the error path;
                    // the using block then disposes the manager.
                    if (sm.IsSplashFormVisible) sm.CloseWaitForm();

                    return res;
                }
                catch (Exception ex)
                {
                    // Replaces whatever the worker produced, so the caller sees only the error,
                    // unfiltered.
                    result = new Dictionary<string, string>();
                    result.Add("EX", ex.Message);
                    if (sm.IsSplashFormVisible) sm.CloseWaitForm();
                    return result;
                }
            }
        }

        /// <summary>
        /// Turns a missing element into an empty string, so absent parts of the XML give blank
        /// fields instead of null references.
        /// </summary>
        private static string GetNodeText(XmlNode node)
        {
            if (node == null)
                return string.Empty;
            else
                return node.InnerText;
        }

        /// <summary>
        /// Runs on the worker thread. Set sits after the try/catch so that DownloadByIC is released
        /// on both success and failure.
        /// </summary>
        private void bw1_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                using (WebClient wc = new WebClient())
                {
                    // Sends the current Windows credentials and decodes the reply as UTF-8 so that
                    // non-ASCII text reads correctly.
                    wc.UseDefaultCredentials = true;
                    wc.Encoding = System.Text.Encoding.UTF8;

                    string xmlData = wc.DownloadString(
                        string.Format(
                            "http://wwwinfo.mfcr.cz/cgi-bin/ares/darv_bas.cgi?ico={0}&aktivni=false&xml=0",
                            ic
                            )
                        );

                    XmlDocument xmlDoc = new XmlDocument();
                    // With no resolver, LoadXml does not fetch external DTDs or entities that the
                    // response refers to.
                    xmlDoc.XmlResolver = null;
                    xmlDoc.LoadXml(xmlData);

                    // The XPath queries below depend on these prefixes; if the response uses
                    // different namespace URIs, every query returns null and the record is treated
                    // as absent.
                    XmlNamespaceManager nsmgr = new XmlNamespaceManager(xmlDoc.NameTable);
                    nsmgr.AddNamespace("are", "http://wwwinfo.mfcr.cz/ares/xml_doc/schemas/ares/ares_answer_basic/v_1.0.3");
                    nsmgr.AddNamespace("D", "http://wwwinfo.mfcr.cz/ares/xml_doc/schemas/ares/ares_datatypes/v_1.0.3");
                    nsmgr.AddNamespace("U", "http://wwwinfo.mfcr.cz/ares/xml_doc/schemas/uvis_datatypes/v_1.0.3");

                    string vbasIco = GetNodeText(xmlDoc.SelectSingleNode("are:Ares_odpovedi/are:Odpoved/D:VBAS/D:ICO", nsmgr));
                    string vbasDic = GetNodeText(xmlDoc.SelectSingleNode("are:Ares_odpovedi/are:Odpoved/D:VBAS/D:DIC", nsmgr));
                    string vbasOf = GetNodeText(xmlDoc.SelectSingleNode("are:Ares_odpovedi/are:Odpoved/D:VBAS/D:OF", nsmgr));
                    string vbasPf = GetNodeText(xmlDoc.SelectSingleNode("are:Ares_odpovedi/are:Odpoved/D:VBAS/D:PF/D:KPF", nsmgr));

                    string vbasAaNs = GetNodeText(xmlDoc.SelectSingleNode("are:Ares_odpovedi/are:Odpoved/D:VBAS/D:AA/D:NS", nsmgr));
                    string vbasAaN = GetNodeText(xmlDoc.SelectSingleNode("are:Ares_odpovedi/are:Odpoved/D:VBAS/D:AA/D:N", nsmgr));
                    string vbasAaNu = GetNodeText(xmlDoc.SelectSingleNode("are:Ares_odpovedi/are:Odpoved/D:VBAS/D:AA/D:NU", nsmgr));
                    string vbasAaCd = GetNodeText(xmlDoc.SelectSingleNode("are:Ares_odpovedi/are:Odpoved/D:VBAS/D:AA/D:CD", nsmgr));
                    string vbasAaCo = GetNodeText(xmlDoc.SelectSingleNode("are:Ares_odpovedi/are:Odpoved/D:VBAS/D:AA/D:CO", nsmgr));
                    string vbasAaPsc = GetNodeText(xmlDoc.SelectSingleNode("are:Ares_odpovedi/are:Odpoved/D:VBAS/D:AA/D:PSC", nsmgr));

                    string vbasDv = GetNodeText(xmlDoc.SelectSingleNode("are:Ares_odpovedi/are:Odpoved/D:VBAS/D:DV", nsmgr));
                    string vbasDz = GetNodeText(xmlDoc.SelectSingleNode("are:Ares_odpovedi/are:Odpoved/D:VBAS/D:DZ", nsmgr));

                    // With a missing or empty ICO, the dictionary stays empty and DownloadByIC
                    // returns an empty result.
                    result.Clear();
                    if (vbasIco != string.Empty)
                    {
                        result.Add("IC", GetStrOrEmpty(vbasIco));
                        result.Add("NAZEV", GetStrOrEmpty(vbasOf));
                        result.Add("OBEC", GetStrOrEmpty(vbasAaN));
                        
                        // ULICE combines NU with CD and CO: NU "Main", CD "12", CO "3" gives "Main
                        // 12/3"; only CD "12" gives "Main 12"; neither gives "Main". An empty NU
                        // leaves a leading space, which the caller's filter keeps because the
                        // trimmed text is not empty.
                        if (!string.IsNullOrEmpty(vbasAaCd) && !string.IsNullOrEmpty(vbasAaCo))
                        {
                            result.Add(
                                "ULICE",
                                GetStrOrEmpty(string.Format("{0} {1}/{2}", vbasAaNu, vbasAaCd, vbasAaCo))
                                );
                        }
                        else if (!string.IsNullOrEmpty(vbasAaCd))
                        {
                            result.Add(
                                "ULICE",
                                GetStrOrEmpty(string.Format("{0} {1}", vbasAaNu, vbasAaCd))
                                );
                        }
                        else if (!string.IsNullOrEmpty(vbasAaCo))
                        {
                            result.Add(
                                "ULICE",
                                GetStrOrEmpty(string.Format("{0} {1}", vbasAaNu, vbasAaCo))
                                );
                        }
                        else
                        {
                            result.Add("ULICE", GetStrOrEmpty(vbasAaNu));
                        }
                        
                        result.Add("PSC", GetStrOrEmpty(vbasAaPsc));
                        result.Add("STAT", GetStrOrEmpty(vbasAaNs));

                        DateTime dv;
                        // Parsed and re-formatted with the current culture's short date pattern;
                        // text that TryParse rejects just leaves the key out instead of failing
                        // the whole record.
                        if (!string.IsNullOrEmpty(vbasDv) && DateTime.TryParse(vbasDv, out dv))
                        {
                            result.Add("DV", dv.ToString("d"));
                        }

                        DateTime dz;
                        if (!string.IsNullOrEmpty(vbasDz) && DateTime.TryParse(vbasDz, out dz))
                        {
                            result.Add("DZ", dz.ToString("d"));
                        }

                        if (!string.IsNullOrEmpty(vbasDic))
                        {
                            result.Add("DIC", GetStrOrEmpty(vbasDic));

                            // RC is derived only when KPF is 101. It is the DIC minus its first
                            // two characters, and it must have 9 or 10 characters and parse as a
                            // long. For example, two letters followed by 1234567890 gives RC
                            // "1234567890" and RCAUTO "1". A DIC shorter than two characters makes
                            // Substring throw, and the catch below turns that into an EX result.
                            if (vbasPf == "101")
                            {
                                // jde o fyzicku osobu
                                String rc = vbasDic.Substring(2);
                                if (rc.Length == 9 || rc.Length == 10)
                                {
                                    long rcNumeric;
                                    if (long.TryParse(rc, out rcNumeric))
                                    {
                                        result.Add("RC", GetStrOrEmpty(rc));
                                        result.Add("RCAUTO", "1");
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Discards fields added before the failure, so a partial record never comes back
                // together with EX.
                result.Clear();
                result.Add("EX", ex.Message);
            }
            mre1.Set();
        }

        /// <summary>
        /// Maps null to an empty string so the dictionary values are never null.
        /// </summary>
        private static string GetStrOrEmpty(string s)
        {
            if (string.IsNullOrEmpty(s))
                return string.Empty;
            else
                return s;
        }
    }
}
