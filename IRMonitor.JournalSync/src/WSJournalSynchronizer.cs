using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Net;
using System.Reflection;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.Threading;
using System.Windows.Forms;

using DevExpress.ExpressApp;
using DevExpress.Persistent.Base;
using DevExpress.Persistent.BaseImpl;
using DevExpress.Utils;
using DevExpress.Xpo;
using DevExpress.XtraBars.Alerter;

using TorvoVan.IRM.SyncService.DataContracts;
using TorvoVan.IRM.SyncService.Utilities;
using TorvoVan.LS.Client.Helpers;
using IRMonitor.ApplicationCore;
using IRMonitor.JournalSync.BusinessObjects;
using IRMonitor.JournalSync.CustomForms;
using IRMonitor.JournalSync.IRMSyncServiceClient;
using IRMonitor.JournalSync.Properties;
using IRMonitor.Module.BusinessObjects;

namespace IRMonitor.JournalSync {
    /// <summary>
    /// Single shared instance that owns one channel to the sync service. The static Sync* methods
    /// run their work on a BackgroundWorker and block the caller until it completes.
    /// </summary>
    public class WSJournalSynchronizer {
        public event EventHandler SyncFinished;

        private static WSJournalSynchronizer instance;
        public static WSJournalSynchronizer Instance {
            get {
                if (instance == null) {
                    // instance is assigned only after ConfigureClient returns, so InstanceCreated
                    // stays false while the client is being configured or if configuration throws.
                    WSJournalSynchronizer created = new WSJournalSynchronizer();
                    created.ConfigureClient();
                    instance = created;
                }
                return instance;
            }
        }

        public static bool InstanceCreated {
            get { return instance != null; }
        }

        /// <summary>
        /// The caller's session is used only to read the proxy settings. If an instance already
        /// exists, this does nothing and the session is ignored. Here instance is assigned before
        /// ConfigureClient runs.
        /// </summary>
        public static void CreateInstance(Session session) {
            if (instance == null) {
                instance = new WSJournalSynchronizer();
                instance.ConfigureClient(session);
            }
        }

        /// <summary>
        /// Does nothing when no channel exists. Reading Instance may create the instance on first
        /// use.
        /// </summary>
        public static void SendMail(string adr, string subj, string body) {
            if (Instance != null && Instance.client != null) {
                Instance.client.SendMail(GetAuthToken(), adr, subj, body);
            }
        }


        
        private ISyncService client;
        /// <summary>
        /// Reads the first JournalSyncModuleProxySettings row. Without a session, it opens and
        /// disposes its own object space.
        /// </summary>
        private void ConfigureClient(Session session = null) {
            JournalSyncModuleProxySettings settings = null;
            if (session == null) {
                using (IObjectSpace os = ApplicationCore.ApplicationCore.Instance.CreateObjectSpace()) {
                    settings = new XPCollection<JournalSyncModuleProxySettings>(((ObjectSpace)os).Session).FirstOrDefault();
                }
            } else {
                settings = new XPCollection<JournalSyncModuleProxySettings>(session).FirstOrDefault();
            }
            
            if (settings != null && settings.PouzitProxyServer) {
                var proxyObject = new WebProxy(settings.Adresa, settings.Port);
                proxyObject.BypassProxyOnLocal = settings.NepouzivatProxyProLokalniAdresy;
                // If a user name is set, explicit credentials are used, with the domain only when
                // one is given. Otherwise the current Windows credentials are used.
                if (!String.IsNullOrEmpty(settings.Jmeno)) {
                    NetworkCredential myCredentials;
                    if (String.IsNullOrEmpty(settings.Domena)) {
                        myCredentials = new NetworkCredential(settings.Jmeno, settings.Heslo);
                    } else {
                        myCredentials = new NetworkCredential(settings.Jmeno, settings.Heslo, settings.Domena);
                    }
                    proxyObject.UseDefaultCredentials = false;
                    proxyObject.Credentials = myCredentials;
                } else {
                    proxyObject.UseDefaultCredentials = true;
                }

                // This is process-wide, so it affects every later WebRequest and the HTTP binding
                // below. When no proxy is configured, the existing default is left as it is.
                WebRequest.DefaultWebProxy = proxyObject;
            }

            // Plain HTTP with no transport or message security.
            BasicHttpBinding binding = new BasicHttpBinding(BasicHttpSecurityMode.None);

            // Limits are raised to Int32.MaxValue so large payloads are not rejected by the
            // default WCF quotas. In buffered mode, MaxBufferSize must match
            // MaxReceivedMessageSize.
            binding.MaxReceivedMessageSize = Int32.MaxValue;
            binding.ReceiveTimeout = new TimeSpan(0, 30, 0);
            binding.SendTimeout = new TimeSpan(0, 10, 0);
            binding.MaxBufferSize = Int32.MaxValue;
            binding.MaxReceivedMessageSize = Int32.MaxValue;
            binding.ReaderQuotas.MaxArrayLength = Int32.MaxValue;

            EndpointAddress address = new EndpointAddress("http://ws.syncservice.example/1.2.0.0/SyncService.svc");

            var factory = new ChannelFactory<IRMonitor.JournalSync.IRMSyncServiceClient.ISyncService>(binding, address);
            // The serializer's object-graph limit is set per operation, so large event lists can
            // be deserialized.
            foreach (OperationDescription op in factory.Endpoint.Contract.Operations) {
                
                var dataContractBehavior = op.Behaviors.Find<System.ServiceModel.Description.DataContractSerializerOperationBehavior>();
                if (dataContractBehavior != null) {
                    dataContractBehavior.MaxItemsInObjectGraph = Int32.MaxValue;
                }
            }

            // One channel is created and reused for every call made through this instance.
            client = factory.CreateChannel();
        }

        public class LogItem {
            public DateTime Date { get; set; }
            public String Message { get; set; }
            public MessageBoxIcon Icon { get; set; }
        }

        private AlertControl alertControl = new AlertControl();

        private List<LogItem> log = new List<LogItem>();
        private List<LogItem> oldLog = new List<LogItem>();

        private bool cancelled;
        private int totalItems;

        /// <summary>
        /// waitTime is in milliseconds and is slept on the worker thread. Errors are logged, not
        /// rethrown. SyncFinished is raised from the completion handler, which runs on the calling
        /// thread's synchronization context.
        /// </summary>
        public void StartSync(int waitTime = 0) {
            BackgroundWorker worker = new BackgroundWorker();
            worker.WorkerReportsProgress = true;
            worker.DoWork += delegate(object s, DoWorkEventArgs args) {
                if (waitTime > 0) {
                    Thread.Sleep(waitTime);
                }
                var data = client.GetRawData(GetAuthToken(), "FirmyRemove", "}|{", String.Empty, String.Empty, "50");
                if (data.Code == 0 && !String.IsNullOrEmpty(data.Data1)) {
                    var decompressed = GZipHelper.Decompress(Convert.FromBase64String(data.Data1));
                    var list = decompressed.Split(new string[] { "}|{" }, StringSplitOptions.None).ToList();
                }
            };
            worker.RunWorkerCompleted += delegate (object s, RunWorkerCompletedEventArgs args) {
                if (args.Error != null) {
                    Tracing.Tracer.LogError(args.Error);
                }
                if (SyncFinished != null) {
                    SyncFinished(this, EventArgs.Empty);
                }
            };
            worker.RunWorkerAsync();
        }

        /// <summary>
        /// Any failure, including a non-zero result code, returns an empty string. Data1 holds gzip
        /// data encoded as base64.
        /// </summary>
        public static string GetStatistics() {
            try {
                WSRawDataResult result = Instance.client.GetRawData(GetAuthToken(), "StatsGet", String.Empty, String.Empty, String.Empty, String.Empty);
                if (result.Code == 0) {
                    return GZipHelper.Decompress(Convert.FromBase64String(result.Data1));
                } else {
                    return String.Empty;
                }
            } catch {
                return String.Empty;
            }
        }

        /// <summary>
        /// Builds a new token on every call. "ver" is the version of the executing assembly.
        /// </summary>
        private static String GetAuthToken() {
            Dictionary<String, String> d = new Dictionary<string, string>();
            d.Add("token", KeyGenerator.CreateKey());
            d.Add("lic", ClientLicenseHelper.Licence.CisloLicence);
            d.Add("reg", ClientLicenseHelper.Licence.KlientRow.Nazev);
            d.Add("ver", Assembly.GetExecutingAssembly().GetName().Version.ToString());
            return DataExchange.DictionaryToString(d);
        }

        /// <summary>
        /// Blocks until the worker finishes and rethrows its exception on the calling thread. The
        /// exception has already been logged, so the original stack trace is preserved in the log.
        /// </summary>
        public static void SyncAllIRs(IWaitFormStatus waitForm) {
            bool processing = true;
            Exception error = null;
            BackgroundWorker bw = new BackgroundWorker();
            bw.WorkerReportsProgress = true;
            bw.DoWork += (object sender, DoWorkEventArgs e) => {
                List<KeyValuePair<Guid, DateTime>> ulist = new List<KeyValuePair<Guid, DateTime>>();
                using (IObjectSpace os = ApplicationCore.ApplicationCore.Instance.CreateObjectSpace()) {
                    // Returns one row per tracked proceeding with the newest stored Cre, or
                    // 2000-01-01 when it has no events. The service then returns only events newer
                    // than that value.
                    foreach (var result in ((ObjectSpace)os).Session.ExecuteQuery(
                        "SELECT A.JournalRizeni, COALESCE(MAX(B.Cre), '20000101') AS UDID FROM SubjektZaznam AS A LEFT JOIN JournalRizeniUdalost AS B ON (B.JournalRizeni = A.JournalRizeni) GROUP BY A.JournalRizeni"
                    ).ResultSet[0].Rows) {                        
                        ulist.Add(new KeyValuePair<Guid, DateTime>((Guid)result.Values[0], (DateTime)result.Values[1]));
                    }
                    // With no tracked proceedings, no request is sent, but the commit below still
                    // runs.
                    if (ulist.Count > 0) {
                        var data = Instance.client.GetIRSUdalostiDateTimeCompressed(GetAuthToken(), ulist);
                        // A non-zero service code becomes an exception. That exception reaches
                        // RunWorkerCompleted and is rethrown after the wait loop.
                        if (data.Code != 0) {
                            throw new Exception(data.Message);
                        }

                        if (waitForm != null) {
                            bw.ReportProgress(0, "Rozbalování dat...");
                            bw.ReportProgress(1, " ");
                        }
                        var container = DataExtractor.ExtractData(data);
                        // If extraction returns a non-zero code, nothing is saved and no error is
                        // reported.
                        if (container.Code == 0) {
                            ProcessUdalosti(container.Udalosti, os, waitForm, bw);
                        }
                    }
                    os.CommitChanges();
                }
            };
            bw.RunWorkerCompleted += (object sender, RunWorkerCompletedEventArgs e) => {
                if (e.Error != null) {
                    Tracing.Tracer.LogError(e.Error);
                }
                error = e.Error;
                processing = false;
            };
            // Progress protocol: 0 sets the status text, 1 sets the description, and any other
            // value carries a percentage in UserState.
            bw.ProgressChanged += (object sender, ProgressChangedEventArgs e) => {
                if (waitForm != null) {
                    if (e.ProgressPercentage == 0) {
                        waitForm.SetStatus(e.UserState.ToString());
                    } else if (e.ProgressPercentage == 1) {
                        waitForm.SetDescription(e.UserState.ToString());
                    } else {
                        // Convert.ToInt32 rounds the double. For example, 100 * 50 / 120 = 41.67
                        // becomes 42.
                        waitForm.SetPercentage(Convert.ToInt32(e.UserState));
                    }
                }
            };            
            bw.RunWorkerAsync();
            // When called on the UI thread, RunWorkerCompleted is delivered through the message
            // queue pumped here. Only then does processing become false, so this loop must keep
            // pumping.
            while (processing) {
                System.Windows.Forms.Application.DoEvents();
                Thread.Sleep(50);
            }
            if (error != null) {
                throw error;
            }
        }

        /// <summary>
        /// Same flow, limited to the proceedings of one subject. Errors are logged only and never
        /// reach the caller.
        /// </summary>
        public static void SyncSubject(Subjekt subjekt) {
            bool processing = true;
            BackgroundWorker bw = new BackgroundWorker();            
            // This worker does not report progress, so ProcessUdalosti gets null for both waitForm
            // and bw. ReportProgress would throw on this worker.
            bw.DoWork += (object sender, DoWorkEventArgs e) => {
                List<KeyValuePair<Guid, DateTime>> ulist = new List<KeyValuePair<Guid, DateTime>>();
                using (IObjectSpace os = ApplicationCore.ApplicationCore.Instance.CreateObjectSpace()) {
                    foreach (var result in ((ObjectSpace)os).Session.ExecuteQuery(
                        "SELECT A.JournalRizeni, COALESCE(MAX(B.Cre), '20000101') AS UDID FROM SubjektZaznam AS A LEFT JOIN JournalRizeniUdalost AS B ON (B.JournalRizeni = A.JournalRizeni) WHERE A.Subjekt = '" + subjekt.Oid.ToString() + "' GROUP BY A.JournalRizeni"
                    ).ResultSet[0].Rows) {                        
                        ulist.Add(new KeyValuePair<Guid, DateTime>((Guid)result.Values[0], (DateTime)result.Values[1]));
                    }
                    var data = Instance.client.GetIRSUdalostiDateTimeCompressed(GetAuthToken(), ulist);
                    var container = DataExtractor.ExtractData(data);
                    if (container.Code == 0) {
                        ProcessUdalosti(container.Udalosti, os, null, null);
                    }
                    os.CommitChanges();
                }
            };
            bw.RunWorkerCompleted += (object sender, RunWorkerCompletedEventArgs e) => {
                                
                processing = false;

                if (e.Error != null) {
                    Tracing.Tracer.LogError(e.Error);
                }                
            };
            bw.RunWorkerAsync();
            while (processing) {
                System.Windows.Forms.Application.DoEvents();
                Thread.Sleep(50);
            }
        }

        /// <summary>
        /// Inserts only events whose proceeding exists locally and whose ID is not stored yet.
        /// Re-downloading overlapping ranges therefore adds no duplicates. bw may be null only when
        /// waitForm is null.
        /// </summary>
        private static void ProcessUdalosti(List<WSInsolvencniRizeniUdalost> udalosti, IObjectSpace os, IWaitFormStatus waitForm, BackgroundWorker bw) {
            int count = udalosti.Count;
            int i = 0;

            if (waitForm != null) {
                bw.ReportProgress(0, "Ukládání nových událostí insolvenčních řízení...");
                bw.ReportProgress(1, " ");
            }

            foreach (var udalost in udalosti) {

                i++;
                // Reports every 50 items. For example, item 50 of 200 reports 25.
                if (waitForm != null && i % 50 == 0) {                    
                    bw.ReportProgress(2, 100d * (i)/count);
                }

                // Commits every 1000 items to keep the unit of work bounded. Items after the last
                // multiple are committed by the caller.
                if (i % 1000 == 0) {
                    os.CommitChanges();
                }
                
                JournalRizeni ir = os.GetObjectByKey<JournalRizeni>(udalost.InsolvencniRizeniID);
                if (ir != null && os.GetObjectByKey<JournalRizeniUdalost>(udalost.ID) == null) {
                    JournalRizeniUdalost novaUdalost = os.CreateObject<JournalRizeniUdalost>();
                    // The local key is the server's event ID, which is what the duplicate check
                    // above looks up.
                    novaUdalost.Oid = udalost.ID;
                    ir.UdalostiInsolvencnihoRizeni.Add(novaUdalost);
                    // Uses the static instance field. It is non-null here because every caller
                    // reads Instance.client first.
                    instance.totalItems++;

                    novaUdalost.JRID = udalost.InsolvencniRizeniID;
                    novaUdalost.Cas = udalost.Cas;
                    novaUdalost.Cre = udalost.Cre;
                    novaUdalost.DokumentURI = udalost.DokumentUri;
                    novaUdalost.Oddil = udalost.Oddil;
                    novaUdalost.OddilFixed = udalost.OddilFixed;
                    novaUdalost.PoradiVOddilu = udalost.PoradiVOddilu;
                    novaUdalost.UDID = udalost.Udid;
                    novaUdalost.TypUdalosti = os.GetObjectByKey<JournalTypUdalosti>(udalost.TypID);
                    // Guid.Empty means the event has no creditor.
                    if (udalost.VeritelID != Guid.Empty) {
                        novaUdalost.Veritel = os.GetObjectByKey<JournalSubjekt>(udalost.VeritelID);
                    } else {
                        novaUdalost.Veritel = null;
                    }
                    novaUdalost.VedlejsiDokument = udalost.VedlejsiDokument;
                    novaUdalost.DatumPravniMoci = udalost.DatumPravniMoci;

                    novaUdalost.Save();
                    ir.Save();
                }
            }
        }

        /// <summary>
        /// Syncs a single proceeding from its newest stored Cre. Failures are logged only and never
        /// reach the caller.
        /// </summary>
        public static void SyncRizeni(JournalRizeni jour) {
            bool processing = true;
            BackgroundWorker bw = new BackgroundWorker();
            bw.DoWork += (object sender, DoWorkEventArgs e) => {
                List<KeyValuePair<Guid, DateTime>> ulist = new List<KeyValuePair<Guid, DateTime>>();
                using (IObjectSpace os = ApplicationCore.ApplicationCore.Instance.CreateObjectSpace()) {
                    Object max_cre = ((ObjectSpace)os).Session.ExecuteScalar("SELECT MAX(Cre) FROM JournalRizeniUdalost WHERE JournalRizeni = '" + jour.Oid.ToString() + "'");
                    // MAX over zero rows yields NULL, so a proceeding without events starts from
                    // 2000-01-01.
                    DateTime filter_stamp = max_cre == null || max_cre == DBNull.Value ? new DateTime(2000, 01, 01) : (DateTime)max_cre;
                    var data = Instance.client.GetIRUdalostiDateTimeCompressed(GetAuthToken(), jour.Oid, filter_stamp);
                    if (data.Code != 0) {
                        throw new Exception(data.Message);
                    }
                    var container = DataExtractor.ExtractData(data);
                    if (container.Code == 0) {
                        ProcessUdalosti(container.Udalosti, os, null, null);
                    }
                    os.CommitChanges();
                }
            };
            bw.RunWorkerCompleted += (object sender, RunWorkerCompletedEventArgs e) => {
                
                processing = false;
                if (e.Error != null) {
                    Tracing.Tracer.LogError(e.Error);
                }                
            };
            bw.RunWorkerAsync();
            while (processing) {
                System.Windows.Forms.Application.DoEvents();
                Thread.Sleep(50);
            }
        }

        /// <summary>
        /// seconds becomes AutoFormDelay in milliseconds; 10 gives 10000. The message is also
        /// written to log, which AutoSync then moves to oldLog.
        /// </summary>
        private void ShowAlertInfo(String error, int seconds) {
            alertControl.AutoHeight = true;
            AlertInfo info;
            if (!String.IsNullOrEmpty(error)) {
                info = new AlertInfo("Chyba aktualizace", "\r\nV průběhu aktualizace dat nastala chyba:\r\n\r\n" + error + "\r\n\u00A0" , Resources.shield_red);
                WriteToLog("V průběhu aktualizace dat nastala chyba:\r\n" + error, MessageBoxIcon.Error);
            } else {
                if (totalItems > 0) {
                    info = new AlertInfo("Aktualizace dokončena", "\r\nAktualizace dat z insolvenčního rejstříku byla úspěšně dokončena.\r\nZpracováno\u00A0" + totalItems.ToString() + " záznamů." + "\r\n ", Resources.shield_green);
                } else {
                    info = new AlertInfo("Aktualizace dokončena", "\r\nAktualizace dat z insolvenčního rejstříku byla úspěšně dokončena.\r\n\u00A0" , Resources.shield_blue);
                }
                WriteToLog("Aktualizace dat z insolvenčního rejstříku byla úspěšně dokončena.", MessageBoxIcon.None);
            }

            alertControl.AutoFormDelay = seconds * 1000;
            alertControl.Show(null, info);
        }

        private System.Windows.Forms.Timer timer;

        /// <summary>
        /// Automatická aktualizace dat (spouští se s hlavním oknem): každou minutu ověří nastavení a je-li čas, aktualizuje.
        /// </summary>
        public void StartAutoSync() {
            if (timer == null) {
                timer = new System.Windows.Forms.Timer();
                // The first tick fires after 1 s, so the first check happens right after start.
                // After that the interval is 60 s.
                timer.Interval = 1000;
                timer.Tick += delegate {
                    timer.Interval = 60 * 1000;
                    AutoSync();
                };
                timer.Start();
            }
        }

        public void StopAutoSync() {
            if (timer != null) {
                // Disposing stops the timer. A later StartAutoSync creates a new one.
                timer.Dispose();
                timer = null;
            }
        }

        /// <summary>
        /// Při zapnuté automatické aktualizaci, uplynulo-li od poslední aktualizace Minuty minut, stáhne nové události
        /// sledovaných řízení, zapíše ji do historie a ukáže její průběh a výsledek podle nastavení.
        /// </summary>
        public void AutoSync() {
            JournalSyncModuleSettings settings;
            DateTime posledni;
            using (IObjectSpace os = ApplicationCore.ApplicationCore.Instance.CreateObjectSpace()) {
                settings = os.GetObjects<JournalSyncModuleSettings>().FirstOrDefault();
                JournalSyncModuleHistory history = os.GetObjects<JournalSyncModuleHistory>().FirstOrDefault();
                // With no history row, MinValue makes the first check sync at once.
                posledni = history == null ? DateTime.MinValue : history.DatumPosledniSynchronizace;
            }
            if (settings == null || !settings.AutomatickyStahovat) {
                ApplicationCore.ApplicationCore.SetNextSyncInfo(String.Empty);
                return;
            }
            // Skips the run if the last sync is newer than Minuty minutes. For example, with the
            // last sync at 10:00 and Minuty 30, at 10:20 it returns and shows 10:30.
            if (posledni > DateTime.Now.AddMinutes(-settings.Minuty)) {
                ApplicationCore.ApplicationCore.SetNextSyncInfo("Příští aktualizace dat: " + posledni.AddMinutes(settings.Minuty).ToString("g"), Resources.hourglass);
                return;
            }

            // SyncAllIRs pumps messages with DoEvents, which could deliver another Tick and
            // re-enter AutoSync. The timer is stopped until the run ends.
            if (timer != null) {
                timer.Stop();
            }
            ApplicationCore.ApplicationCore.SetSyncInfo("Probíhá aktualizace dat z insolvenčního rejstříku...", Resources.downloading);
            String error = null;
            totalItems = 0;
            SyncWaitForm waitForm = settings.NezobrazovatPrubeh ? null : new SyncWaitForm();
            try {
                if (waitForm != null) {
                    waitForm.Show();
                }
                SyncAllIRs(waitForm);
            } catch (Exception ex) {
                error = ex.Message;
            } finally {
                if (waitForm != null) {
                    waitForm.Dispose();
                }
            }

            // The time is recorded even when the sync failed, so a failed run also waits a full
            // interval before retrying.
            DateTime ted = DateTime.Now;
            using (IObjectSpace os = ApplicationCore.ApplicationCore.Instance.CreateObjectSpace()) {
                // A single history row is created on the first run and reused after that.
                JournalSyncModuleHistory history = os.GetObjects<JournalSyncModuleHistory>().FirstOrDefault() ?? os.CreateObject<JournalSyncModuleHistory>();
                history.DatumPosledniSynchronizace = ted;
                os.CommitChanges();
            }
            if (error == null) {
                ApplicationCore.ApplicationCore.SetSyncInfo("Poslední aktualizace dat: " + ted.ToString("g"), Resources.tick_circle);
            } else {
                ApplicationCore.ApplicationCore.SetSyncInfo("Aktualizace dat " + ted.ToString("g") + " selhala", error, Resources.error);
            }
            ApplicationCore.ApplicationCore.SetNextSyncInfo("Příští aktualizace dat: " + ted.AddMinutes(settings.Minuty).ToString("g"), Resources.hourglass);
            if (!settings.NezobrazovatVysledek) {
                ShowAlertInfo(error, settings.VysledekDelkaZobrazeni);
            }
            // Moves this run's entries to oldLog, which ShowLogForm displays.
            oldLog.AddRange(log);
            log.Clear();
            if (timer != null) {
                timer.Start();
            }
        }

        public void Cancel() {
            cancelled = true;
        }

        /// <summary>
        /// Makes sure the instance exists, using the given session for the proxy settings on first
        /// use.
        /// </summary>
        public static WSARESResult GetAresInfo(String ic, Session session) {
            CreateInstance(session);
            return Instance.client.GetAresInfo(GetAuthToken(), ic);
        }

        public void ShowLogForm() {
            LogDetailForm.ShowLogDetailForm(oldLog);
        }

        private void WriteToLog(String message, MessageBoxIcon icon = MessageBoxIcon.Information) {
            log.Add(new LogItem() { Date = DateTime.Now, Message = message, Icon = icon });            
        }
    }
}
