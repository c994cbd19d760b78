/*
 * Customises the main window's ribbon status bar with the logged-in user, licence owner and
 * expiry, data-sync items and the state of the server service. It also provides actions to email
 * the compressed log, open online help and run a maintenance form. A rebuild starts from the
 * template controller's status-message event, which runs a background worker whose completion
 * calls UpdateStatusBar. While the service block is shown, a 15-second timer requests another
 * status update, which repeats that cycle. The two sync items are created once and kept in static
 * fields of ApplicationCore, so they outlive each rebuild.
 */
using System;
using System.Linq;
using DevExpress.ExpressApp;
using System.ComponentModel;
using System.IO;
using System.IO.Compression;
using DevExpress.ExpressApp.Actions;
using DevExpress.ExpressApp.SystemModule;
using DevExpress.ExpressApp.Xpo;
using DevExpress.Persistent.BaseImpl;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using TorvoVan.LS.Client.Helpers;
using IRMonitor.ApplicationCore;
using IRMonitor.Module.BusinessObjects;
using IRMonitor.Module.Win.CustomForms;
using IRMonitor.Module.Win.Properties;
using IRMonitor.Module.Win.Utilities;

namespace IRMonitor.Module.Win {
    public class LicenceStatusWindowController : WindowController {
        private SimpleAction SendLog;
        private SimpleAction saShowHelp;
        private SimpleAction ShowUdrzbaForm;
        /// <summary>
        /// Captured on activation; timer_Tick uses it to request another status update.
        /// </summary>
        private DevExpress.ExpressApp.SystemModule.WindowTemplateController controller;
        /// <summary>
        /// Exists only while the service block is displayed, and is null otherwise.
        /// </summary>
        private System.Windows.Forms.Timer timer;
        private System.ComponentModel.IContainer components;

        public LicenceStatusWindowController() {
            InitializeComponent();
            RegisterActions(components);
        }

        /// <summary>
        /// Keeps the template controller for later use and subscribes to its status-message event,
        /// which is where every status bar rebuild starts.
        /// </summary>
        private void LicenceStatusWindowController_Activated(object sender, EventArgs e) {
            controller = Frame.GetController<DevExpress.ExpressApp.SystemModule.WindowTemplateController>();
            controller.CustomizeWindowStatusMessages += new EventHandler<DevExpress.ExpressApp.SystemModule.CustomizeWindowStatusMessagesEventArgs>(controller_CustomizeWindowStatusMessages);
            Window.ProcessActionContainer += new EventHandler<ProcessActionContainerEventArgs>(Window_ProcessActionContainer);
        }

        /// <summary>
        /// Clears the framework's own status messages so it adds no text of its own. It then starts
        /// a background worker, and the rebuild happens in the worker's completion handler after
        /// this event has returned.
        /// </summary>
        void controller_CustomizeWindowStatusMessages(object sender, DevExpress.ExpressApp.SystemModule.CustomizeWindowStatusMessagesEventArgs e) {
            e.StatusMessages.Clear();
            var bw = new BackgroundWorker();
            bw.DoWork += bw_DoWork;
            bw.RunWorkerCompleted += bw_RunWorkerCompleted;
            bw.RunWorkerAsync();
        }

        /// <summary>
        /// RunWorkerCompleted is raised on the synchronization context that was current at
        /// RunWorkerAsync, here the UI thread, so UpdateStatusBar can touch controls. Each status
        /// event creates a new worker, so this one is disposed here.
        /// </summary>
        void bw_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e) {
            (sender as BackgroundWorker).Dispose();
            UpdateStatusBar();
        }

        void bw_DoWork(object sender, DoWorkEventArgs e) {
        }

        /// <summary>
        /// Returns without changes unless there is a main-form template and a logged-in user.
        /// Otherwise it clears all links and adds them again, so the order of the Add calls below
        /// is the display order.
        /// </summary>
        private void UpdateStatusBar() {
            if ((Frame == null) || (Frame.Template == null))
                return;
            if (!(Frame.Template is DevExpress.ExpressApp.Win.Templates.MainForm))
                return;
            if ((Application.Security == null) || (Application.Security.User == null))
                return;
            // The user-name item that follows appears in any window that is not the main one. In
            // the main window it appears only when the licence parameter USER_MANAGEMENT_ENABLED
            // is "1". The user is cast to SimpleUser to read FullName.
            RibbonStatusBar sb = (Frame.Template as RibbonForm).Ribbon.StatusBar;
            // Kazda aktualizace stavoveho radku sklada polozky znovu (zpravy XAF handler vyse maze), jinak by se
            // pri kazde aktualizaci pridaly dalsi.
            sb.ItemLinks.Clear();

            // pridani jmena prihlaseneho uzivatele do status baru
            if (!Window.IsMain || (Window.IsMain && (ClientLicenseHelper.GetParameterValue("USER_MANAGEMENT_ENABLED") == "1")))
                sb.ItemLinks.Add(CreateStatusBarItem((Application.Security.User as SimpleUser).FullName, "Přihlášený uživatel", Resources.LoggedUser, false, 0, 15));

            // The licence, sync and service items are added only in the main window. Passing true
            // as the second Add argument begins a new group, so a separator is drawn before that
            // item.
            if (Window.IsMain) {
                sb.ItemLinks.Add(CreateStatusBarItem("Informace o licenci:", "Informace o aktivní licenci", Resources.Zamek, false, 15, 0), true);
                // pridani jmena klienta do status baru
                sb.ItemLinks.Add(CreateStatusBarItem(ClientLicenseHelper.Licence.KlientRow.Nazev, "Vlastník licence", Resources.Vlastnik, true, 0, 0));
                sb.ItemLinks.Add(CreateStatusBarItem("Platnost do:", "Datum konce platnosti licence", null, false, 15, 0));
                // An edition with zero or negative PocetDniPlatnostLicence counts as unlimited and
                // shows a fixed caption with a green flag instead of a date.
                if (ClientLicenseHelper.Licence.ProduktEdiceRow.PocetDniPlatnostLicence <= 0) {
                    sb.ItemLinks.Add(CreateStatusBarItem("Neomezená platnost", "Datum konce platnosti licence", Properties.Resources.flag_green, true, 0, 15));
                } else {
                    // The flag colour follows the time left. With PlatnostDo 10 days away it is
                    // before now + 14 days, so the flag is red. At 20 days it passes that test but
                    // is before now + 1 month, so it is yellow. At 60 days it stays green.
                    var image = Properties.Resources.flag_green;
                    if (ClientLicenseHelper.Licence.PlatnostDo < DateTime.Now.AddDays(14))
                        image = Resources.flag_red;
                    else if (ClientLicenseHelper.Licence.PlatnostDo < DateTime.Now.AddMonths(1))
                        image = Resources.flag_yellow;
                    sb.ItemLinks.Add(CreateStatusBarItem(ClientLicenseHelper.Licence.PlatnostDo.ToShortDateString(), "Datum konce platnosti licence", image, true, 0, 15));
                }

                // pridani info o datu dalsi synchronizace
                // Polozky aktualizace dat se vytvori jednou a pri dalsich aktualizacich se jen znovu pridaji, aby
                // zustalo, co do nich vepsala aktualizace dat.
                if (ApplicationCore.ApplicationCore.NextSyncInfoItem == null) {
                // Created hidden with an empty caption; this method never sets its caption or
                // visibility after creation.
                ApplicationCore.ApplicationCore.NextSyncInfoItem = CreateStatusBarItem("",
                    "Čas příští aktualizace dat z insolvenčího rejstříku", Properties.Resources.service_status, false, 15, 15);
                ApplicationCore.ApplicationCore.NextSyncInfoItem.Visibility = BarItemVisibility.Never;
                }
                sb.ItemLinks.Add(ApplicationCore.ApplicationCore.NextSyncInfoItem, true);

                if (ApplicationCore.ApplicationCore.SyncInfoItem == null) {
                ApplicationCore.ApplicationCore.SyncInfoItem = CreateStatusBarItem("",
                    "Stav aktualizace dat z insolvenčního rejstříku", Properties.Resources.service_status, false, 15, 5);
                ApplicationCore.ApplicationCore.SyncInfoItem.Visibility = BarItemVisibility.Never;
                // Spring sizing lets this item take the remaining width of the bar, and ellipsis
                // trimming shortens text that does not fit.
                ApplicationCore.ApplicationCore.SyncInfoItem.AutoSize = BarStaticItemSize.Spring;
                ApplicationCore.ApplicationCore.SyncInfoItem.Appearance.TextOptions.Trimming = DevExpress.Utils.Trimming.EllipsisCharacter;

                // pridani tlacitka pro detailni info o synchronizaci
                DevExpress.XtraBars.BarButtonItem btnSyncDetail = new BarButtonItem();
                btnSyncDetail.Caption = "Zobrazit log";
                btnSyncDetail.Hint = "Detailní log aktualizace dat";
                btnSyncDetail.Glyph = Resources.info16x16;
                btnSyncDetail.Visibility = BarItemVisibility.Never;
                // The log button is kept in the item's Tag, so it is created only once with the
                // item. Each rebuild re-adds it by casting Tag back to BarItem.
                ApplicationCore.ApplicationCore.SyncInfoItem.Tag = btnSyncDetail;
                btnSyncDetail.ItemClick += (c, d) => {
                    IRMonitor.JournalSync.WSJournalSynchronizer.Instance.ShowLogForm();
                };
                }
                sb.ItemLinks.Add(ApplicationCore.ApplicationCore.SyncInfoItem, true);
                sb.ItemLinks.Add((BarItem)ApplicationCore.ApplicationCore.SyncInfoItem.Tag);

                // info o stavu sluzby
                using (var os = Application.CreateObjectSpace()) {
                    // A separate object space serves this read and is disposed by the using block.
                    // Only the first IRMonitorServiceSettings object is used, and if there is
                    // none, the service block is skipped.
                    IRMonitorServiceSettings settings = os.GetObjects<IRMonitorServiceSettings>().FirstOrDefault();
                    // The service block needs settings with SluzbaAktivni set and USE_SIMPLE_MODE
                    // returning "0". Any other case takes the else branch, which stops the timer.
                    if (settings != null && settings.SluzbaAktivni && ClientLicenseHelper.GetParameterValue("USE_SIMPLE_MODE") == "0") {
                        sb.ItemLinks.Add(CreateStatusBarItem("Služba IR Monitor:", "Informace o službě IR Monitor běžící na serveru", Resources.service_status, false, 15, 0), true);
                        if (!settings.SluzbaBezi) {
                            sb.ItemLinks.Add(CreateStatusBarItem("Služba je vypnutá", "Stav", Resources.service_stopped, true, 0, 0));
                        } else {
                            sb.ItemLinks.Add(CreateStatusBarItem("Běží", "Stav", Resources.service_running, true, 0, 0));
                            // With none of the three activity flags set, the last verification
                            // time is shown in the general "G" format. Otherwise the first set
                            // flag decides the action, in the order data download, subject
                            // verification, email sending, so a later flag is ignored.
                            if (!settings.SluzbaOverovaniSubjektu && !settings.SluzbaStahovaniDat && !settings.SluzbaOdesilaniEmailu) {
                                sb.ItemLinks.Add(CreateStatusBarItem("Poslední ověření:", "Čas posledního ověření", null, false, 15, 0));
                                sb.ItemLinks.Add(CreateStatusBarItem(settings.CasPoslednihoOvereni.ToString("G"), "Čas posledního ověření", Resources.service_time, true, 0, 0));
                            } else if (settings.SluzbaStahovaniDat) {
                                sb.ItemLinks.Add(CreateStatusBarItem("Akce:", "Aktuální akce", null, false, 15, 0));
                                // A read-only, borderless picture editor with a transparent
                                // background shows the loader image in a bar edit item 16 wide,
                                // followed by the action caption. The next two branches repeat
                                // this construction.
                                RepositoryItemPictureEdit picEdit = new RepositoryItemPictureEdit();
                                picEdit.Appearance.BackColor = System.Drawing.Color.Transparent;
                                picEdit.BorderStyle = BorderStyles.NoBorder;
                                picEdit.ReadOnly = true;
                                BarEditItem loaderItem = new BarEditItem();
                                loaderItem.Hint = "Stav";
                                loaderItem.Edit = picEdit;
                                loaderItem.Width = 16;
                                loaderItem.EditValue = Properties.Resources.loader2;
                                sb.ItemLinks.Add(loaderItem);
                                sb.ItemLinks.Add(CreateStatusBarItem("Stahování dat ze serveru IR Monitor", "Aktuální akce", null, true, 0, 0));
                            } else if (settings.SluzbaOverovaniSubjektu) {
                                sb.ItemLinks.Add(CreateStatusBarItem("Akce:", "Aktuální akce", null, false, 15, 0));
                                RepositoryItemPictureEdit picEdit = new RepositoryItemPictureEdit();
                                picEdit.Appearance.BackColor = System.Drawing.Color.Transparent;
                                picEdit.BorderStyle = BorderStyles.NoBorder;
                                picEdit.ReadOnly = true;
                                BarEditItem loaderItem = new BarEditItem();
                                loaderItem.Hint = "Stav";
                                loaderItem.Edit = picEdit;
                                loaderItem.Width = 16;
                                loaderItem.EditValue = Properties.Resources.loader2;
                                sb.ItemLinks.Add(loaderItem);
                                sb.ItemLinks.Add(CreateStatusBarItem("Ověřování subjektů", "Aktuální akce", null, true, 0, 0));
                            } else if (settings.SluzbaOdesilaniEmailu) {
                                sb.ItemLinks.Add(CreateStatusBarItem("Akce:", "Aktuální akce", null, false, 15, 0));
                                RepositoryItemPictureEdit picEdit = new RepositoryItemPictureEdit();
                                picEdit.Appearance.BackColor = System.Drawing.Color.Transparent;
                                picEdit.BorderStyle = BorderStyles.NoBorder;
                                picEdit.ReadOnly = true;
                                BarEditItem loaderItem = new BarEditItem();
                                loaderItem.Hint = "Stav";
                                loaderItem.Edit = picEdit;
                                loaderItem.Width = 16;
                                loaderItem.EditValue = Properties.Resources.loader2;
                                sb.ItemLinks.Add(loaderItem);
                                sb.ItemLinks.Add(CreateStatusBarItem("Odesílání emailů", "Aktuální akce", null, true, 0, 0));
                            }
                        }
                        // Started once; later rebuilds find it non-null and keep the one already
                        // running.
                        if (timer == null) {
                            timer = new System.Windows.Forms.Timer();
                            timer.Interval = 15000;
                            timer.Tick += timer_Tick;
                            timer.Enabled = true;
                        }
                    } else {
                        // Disposing and clearing the timer stops periodic refreshing until the
                        // service block is shown again.
                        if (timer != null) {
                            timer.Dispose();
                            timer = null;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The timer is disabled during the update and then enabled again, which restarts the
        /// 15-second interval after the update. UpdateWindowStatusMessage leads back to the
        /// status-message handler and so to a new rebuild.
        /// </summary>
        void timer_Tick(object sender, EventArgs e) {
            timer.Enabled = false;
            if (controller != null)
                controller.UpdateWindowStatusMessage();
            timer.Enabled = true;
        }

        /// <summary>
        /// Paints caption and glyph when a glyph is given, and the caption only when it is not.
        /// Bold text gets a new Font derived from the item's current appearance font, and the
        /// indents set the space before and after the item.
        /// </summary>
        private BarStaticItem CreateStatusBarItem(string caption, string hint, System.Drawing.Image glyph, bool boldFont = false, int leftIndent = 0, int rightIndent = 0) {
            BarStaticItem item = new BarStaticItem();
            if (glyph != null) {
                item.PaintStyle = BarItemPaintStyle.CaptionGlyph;
                item.Glyph = glyph;
            } else {
                item.PaintStyle = BarItemPaintStyle.Caption;
            }
            item.Caption = caption;
            if (boldFont)
                item.Appearance.Font = new System.Drawing.Font(item.Appearance.Font, System.Drawing.FontStyle.Bold);
            item.LeftIndent = leftIndent;
            item.RightIndent = rightIndent;
            item.Hint = hint;
            return item;
        }

        private void LicenceStatusWindowController_Deactivated(object sender, EventArgs e) {
            Window.ProcessActionContainer -= new EventHandler<ProcessActionContainerEventArgs>(Window_ProcessActionContainer);
        }

        void Window_ProcessActionContainer(object sender, ProcessActionContainerEventArgs e) {
        }

        /// <summary>
        /// Gzip-compresses source into dest in 4096-byte chunks until Read returns 0, creating or
        /// overwriting dest. FileShare.ReadWrite lets the source be read while another handle still
        /// has it open for writing. The GZipStream is disposed before the destination file, which
        /// flushes the remaining compressed data and the gzip footer into the file before it
        /// closes.
        /// </summary>
        public static void CompressFile(string source, string dest) {
            using (FileStream sourceFile = new FileStream(source, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)) {
                using (FileStream destFile = File.Create(dest)) {
                    using (var compStream = new GZipStream(destFile, CompressionMode.Compress)) {
                        int bytesRead = 0;
                        byte[] buffer = new byte[4096];
                        while ((bytesRead = sourceFile.Read(buffer, 0, buffer.Length)) != 0) {
                            compStream.Write(buffer, 0, bytesRead);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Builds the message body from the assembly version, licence and client details and
        /// environment data. It compresses the application log into a uniquely named .gz file in
        /// the temp folder, then hands the body and the file to the MAPI helper with a subject
        /// containing the client name. The temp file is deleted after SendMailPopup returns.
        /// </summary>
        private void SendLog_Execute(object sender, SimpleActionExecuteEventArgs e) {
            string ver = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString();
            string msgText = string.Format(
@"IR Monitor Log
==============

Popis problemu:
[zde muzete napsat vlastni poznamku]


Informace o produktu:

Verze:     {0}
Edice:     {1}
Licence:   {2}
Platnost:  {3}
Klient:    {4}
Kontakt:   {5}

System:    {6}
Uzivatel:  {7}
Framework: {8}
",
    ver,
    ClientLicenseHelper.ProduktEdice.Nazev,
    ClientLicenseHelper.Licence.CisloLicence,
    ClientLicenseHelper.Licence.PlatnostDo.ToShortDateString(),
    ClientLicenseHelper.Licence.KlientRow.Nazev,
    ClientLicenseHelper.Licence.KlientRow.Telefon,
    Environment.OSVersion.VersionString,
    String.Format("{0}\\{1}", Environment.UserDomainName, Environment.UserName),
    Environment.Version.ToString()
);
            // kompresovani log souboru
            string tempFileName = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString() + ".gz");
            CompressFile(ApplicationCore.ApplicationCore.LogFileName, tempFileName);

            MAPI mapi = new MAPI();
            mapi.AddRecipientTo("support@helpdesk.example");
            mapi.AddAttachment(tempFileName);
            mapi.SendMailPopup("IRM - Log (" + ClientLicenseHelper.Licence.KlientRow.Nazev + ")", msgText);

            if (File.Exists(tempFileName)) {
                File.Delete(tempFileName);
            }
        }

        /// <summary>
        /// On Unix the help page is opened through xdg-open. Elsewhere the URL itself is passed to
        /// Process.Start, which leaves the shell's default handler to open it.
        /// </summary>
        private void saShowHelp_Execute(object sender, SimpleActionExecuteEventArgs e) {
            if (Environment.OSVersion.Platform == PlatformID.Unix)
                System.Diagnostics.Process.Start("xdg-open", "http://www.helpdesk.example/napoveda");
            else
                System.Diagnostics.Process.Start("http://www.helpdesk.example/napoveda");
        }

        /// <summary>
        /// The maintenance form is shown modally and disposed when it closes. The frame is then
        /// refreshed so the current view reloads its data.
        /// </summary>
        private void ShowUdrzbaForm_Execute(object sender, SimpleActionExecuteEventArgs e) {
            using ( UdrzbaForm form = new UdrzbaForm() ) {
                form.ShowDialog();
            }
            RefreshFrame(Frame);
        }

        /// <summary>
        /// The refresh action runs only when its controller exists and the action is both active
        /// and enabled; in any other case nothing happens.
        /// </summary>
        private void RefreshFrame(Frame frame) {
            var controller = frame.GetController<DevExpress.ExpressApp.SystemModule.RefreshController>();
            if ((controller != null) && controller.RefreshAction.Active.ResultValue && controller.RefreshAction.Enabled.ResultValue) {
                controller.RefreshAction.DoExecute();
            }
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            this.SendLog = new DevExpress.ExpressApp.Actions.SimpleAction(this.components);
            this.saShowHelp = new DevExpress.ExpressApp.Actions.SimpleAction(this.components);
            this.ShowUdrzbaForm = new DevExpress.ExpressApp.Actions.SimpleAction(this.components);
            // 
            // SendLog
            // 
            this.SendLog.Caption = "Odeslat log emailem";
            this.SendLog.Category = "About";
            this.SendLog.ConfirmationMessage = null;
            this.SendLog.Id = "saSendLog";
            this.SendLog.ImageName = "email";
            this.SendLog.Shortcut = null;
            this.SendLog.Tag = null;
            this.SendLog.TargetObjectsCriteria = null;
            this.SendLog.TargetViewId = null;
            this.SendLog.ToolTip = null;
            this.SendLog.TypeOfView = null;
            this.SendLog.Execute += new DevExpress.ExpressApp.Actions.SimpleActionExecuteEventHandler(this.SendLog_Execute);
            // 
            // saShowHelp
            // 
            this.saShowHelp.Caption = "Nápověda";
            this.saShowHelp.ConfirmationMessage = null;
            this.saShowHelp.Id = "ShowHelp";
            this.saShowHelp.ImageName = "napoveda";
            this.saShowHelp.Shortcut = null;
            this.saShowHelp.Tag = null;
            this.saShowHelp.TargetObjectsCriteria = null;
            this.saShowHelp.TargetViewId = null;
            this.saShowHelp.ToolTip = null;
            this.saShowHelp.TypeOfView = null;
            this.saShowHelp.Execute += new DevExpress.ExpressApp.Actions.SimpleActionExecuteEventHandler(this.saShowHelp_Execute);
            // 
            // ShowUdrzbaForm
            // 
            this.ShowUdrzbaForm.Caption = "Údržba systému";
            this.ShowUdrzbaForm.Category = "About";
            this.ShowUdrzbaForm.ConfirmationMessage = null;
            this.ShowUdrzbaForm.Id = "4e40c4fe-9696-409c-b56e-a4f24e477884";
            this.ShowUdrzbaForm.ImageName = "ModelEditor_Action_Modules";
            this.ShowUdrzbaForm.Shortcut = null;
            this.ShowUdrzbaForm.Tag = null;
            this.ShowUdrzbaForm.TargetObjectsCriteria = null;
            this.ShowUdrzbaForm.TargetViewId = null;
            this.ShowUdrzbaForm.ToolTip = null;
            this.ShowUdrzbaForm.TypeOfView = null;
            this.ShowUdrzbaForm.Execute += new DevExpress.ExpressApp.Actions.SimpleActionExecuteEventHandler(this.ShowUdrzbaForm_Execute);
            // 
            // LicenceStatusWindowController
            // 
            this.TargetWindowType = DevExpress.ExpressApp.WindowType.Main;
            this.Activated += new System.EventHandler(this.LicenceStatusWindowController_Activated);
            this.Deactivated += new System.EventHandler(this.LicenceStatusWindowController_Deactivated);

        }

        #endregion

        /// <summary>
        /// Disposing the container also disposes the three actions that InitializeComponent created
        /// in it.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
