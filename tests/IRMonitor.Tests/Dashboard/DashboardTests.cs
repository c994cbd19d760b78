using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using DevExpress.ExpressApp;
using DevExpress.ExpressApp.SystemModule;
using DevExpress.ExpressApp.Win.Templates;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using IRMonitor.Module.BusinessObjects;
using IRMonitor.Module.Win;
using IRMonitor.Module.Win.CustomControls;
using IRMonitor.SubjectCheck.BusinessObjects;
using IRMonitor.Tests.Clients;
using IRMonitor.Tests.JournalSync;
using IRMonitor.Tests.Win;
using TorvoVan.US.Client;
using TorvoVan.US.Client.CustomForms;
using TorvoVan.US.Client.Helpers;
using Xunit;
using Timer = System.Windows.Forms.Timer;

namespace IRMonitor.Tests.Dashboard
{
    /// <summary>
    /// Nastenka (pohled Dashboard), stavovy radek hlavniho okna a akce "Odeslat log emailem", "Napoveda" a "Udrzba
    /// systemu" v bezicim programu (ProgramRunner) za kontrolou licence (licence PRO firmy Novák s.r.o., IRM-0001), se
    /// zastupcem serveru s ukazkovymi daty. Postovni program a prohlizec zastupuji skripty xdg-email a xdg-open, ktere
    /// zapisi sve argumenty (oddelene znakem NUL) a prilohu zkopiruji.
    /// </summary>
    public class DashboardTests : IDisposable
    {
        /// <summary>
        /// Another test class is reused as a fixture. It is created with this instance, used by
        /// SaveLicence in the constructor, and disposed in Dispose.
        /// </summary>
        private readonly ClientLicenseHelperTests licence = new ClientLicenseHelperTests();
        private readonly IWebProxy defaultProxy = WebRequest.DefaultWebProxy;
        /// <summary>
        /// Holds the original PATH, which Dispose restores after the script folder has been put in
        /// front of it.
        /// </summary>
        private readonly string path = Environment.GetEnvironmentVariable("PATH");
        private readonly string folder = Path.Combine(Path.GetTempPath(), "dashboard-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Field initializers run before the constructor body, so the process is already running
        /// and its Port is known when the proxies are set.
        /// </summary>
        private readonly StandInServices services = new StandInServices(JournalSyncTests.SampleData);
        /// <summary>
        /// Collects the message boxes that WithDialogs closed, each as "caption: text", for the
        /// tests to assert on.
        /// </summary>
        private readonly List<string> messages = new List<string>();

        public DashboardTests()
        {
            // The expiry 30 days ahead is the date that the dashboard and status bar tests expect
            // in short date form.
            ClientLicenseHelperTests.SaveLicence(0, DateTime.Now.AddDays(30), DateTime.Now, 1);
            WebRequest.DefaultWebProxy = new WebProxy("127.0.0.1", services.Port);
            // nastaveni klienta aktualizaci z drivejsiho spusteni programu muze ukazovat jinam
            ClientSettingsHelper.ProxySettings.PouzivatProxyServer = true;
            ClientSettingsHelper.ProxySettings.Adresa = "127.0.0.1";
            ClientSettingsHelper.ProxySettings.Port = services.Port;
            ClientSettingsHelper.ProxySettings.Jmeno = string.Empty;
            Directory.CreateDirectory(Path.Combine(folder, "bin"));
            // xdg-open only records its arguments and does nothing else.
            Script("xdg-open", "");
            // The loop walks the arguments, and after --attach it copies the next one to priloha.
            // The send-log test checks that the attachment itself is gone afterwards, so only this
            // copy can be read.
            Script("xdg-email", "while [ $# -gt 0 ]; do [ \"$1\" = --attach ] && cp \"$2\" \"" + folder + "/priloha\"; shift; done\n");
            // Because the script folder is prepended, these scripts are found before any installed
            // xdg tools when the program starts them.
            Environment.SetEnvironmentVariable("PATH", Path.Combine(folder, "bin") + ":" + path);
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("PATH", path);
            services.Dispose();
            WebRequest.DefaultWebProxy = defaultProxy;
            ClientSettingsHelper.Reload();
            // The static sync info is cleared so the next test's status bar does not begin with
            // this run's data update times.
            ApplicationCore.ApplicationCore.SyncInfoItem = null;
            ApplicationCore.ApplicationCore.NextSyncInfoItem = null;
            licence.Dispose();
            Directory.Delete(folder, true);
        }

        /// <summary>Program v bin/, ktery sve argumenty zapise do souboru stejneho jmena, pak provede prikazy.</summary>
        private void Script(string name, string commands)
        {
            // The script writes each argument followed by a NUL into a file of the same name in
            // the folder root. For example, xdg-open "a b" writes "a b\0". NUL is used because
            // arguments such as an email body can contain spaces and line breaks.
            File.WriteAllText(Path.Combine(folder, "bin", name), "#!/bin/sh\nprintf '%s\\0' \"$@\" > \"" + Path.Combine(folder, name) + "\"\n" + commands);
            // The script is made executable so the shell can run it when it is found on PATH.
            System.Diagnostics.Process.Start("chmod", "+x \"" + Path.Combine(folder, "bin", name) + "\"").WaitForExit();
        }

        private string[] Arguments(string name)
        {
            // The script runs as a separate process, so this waits for its file to appear. The
            // wait result is not asserted; if the file never appears, ReadAllText throws.
            ProgramApplication.WaitFor(() => File.Exists(Path.Combine(folder, name)));
            // The trailing NUL is trimmed before splitting so there is no empty last element. For
            // example, "a\0b\0" becomes ["a", "b"].
            return File.ReadAllText(Path.Combine(folder, name)).TrimEnd('\0').Split('\0');
        }

        private static T Find<T>(Control root) where T : Control
        {
            // Searches depth first: the root is checked, then each child subtree in Controls
            // order. It returns the first match, or null when nothing matches.
            return root is T ? (T)root : root.Controls.Cast<Control>().Select(Find<T>).FirstOrDefault(c => c != null);
        }

        private static T Item<T>(Control root, string name) where T : Control
        {
            // Single throws when the name is missing or appears more than once, so a renamed or
            // duplicated control makes the test fail at once.
            return (T)root.Controls.Find(name, true).Single();
        }

        private static List<string> Status(ProgramApplication app)
        {
            // Returns the captions of status bar items whose visibility is not Never, in link
            // order. The status bar test depends on this order.
            return app.MainForm.Ribbon.StatusBar.ItemLinks.Where(l => l.Item.Visibility != BarItemVisibility.Never).Select(l => l.Item.Caption).ToList();
        }

        /// <summary>Ukaze nastenku v hlavnim okne a pocka na statistiky rejstriku a stavovy radek.</summary>
        private static Control OpenDashboard(ProgramApplication app)
        {
            // The dashboard view is created in a new object space and set on the main window.
            app.MainWindow.SetView(app.CreateDashboardView(app.CreateObjectSpace(), "Dashboard", true));
            WaitForDashboard(app);
            return app.MainForm;
        }

        private static void WaitForDashboard(ProgramApplication app)
        {
            // A visible pnlStats together with the licence caption in the status bar marks the
            // dashboard as loaded. The WaitFor result is asserted, so a timeout fails the test.
            Assert.True(ProgramApplication.WaitFor(() => Item<Panel>(app.MainForm, "pnlStats").Visible && Status(app).Contains("Informace o licenci:")));
        }

        /// <summary>
        /// Provede akci; okna, ktera se mezitim otevrou modalne, preda dialogu, hlaseni zaznamena a zavre (casovac bezi
        /// i v modalni smycce).
        /// </summary>
        private void WithDialogs(Action action, Action<Form> dialog = null)
        {
            // The WinForms timer ticks inside the modal loops of message boxes and dialogs that
            // the action opens on this thread. Disposing it at the end of the using block stops
            // it.
            using (Timer timer = new Timer { Interval = 100 })
            {
                timer.Tick += delegate
                {
                    // The open forms are copied with ToList because closing one changes
                    // Application.OpenForms while it is being iterated.
                    foreach (Form open in Application.OpenForms.Cast<Form>().Where(f => f.Visible && f.Modal).ToList())
                        if (open.GetType().FullName == "System.Windows.Forms.MessageBox+MessageBoxForm")
                        {
                            // Message boxes are recognised by the type name of the WinForms
                            // message box form, and their text is read from its private
                            // msgbox_text field.
                            messages.Add(open.Text + ": " + open.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(open));
                            open.Close();
                        }
                        else if (dialog != null) dialog(open);
                };
                timer.Start();
                action();
            }
        }

        private static void Execute(Controller controller, string actionId)
        {
            // The action is looked up by its id and executed the way the toolbar would execute it.
            ActionToolbar.Execute(controller.Actions[actionId], null);
        }

        /// <summary>
        /// Kliká myší po celé ploše ovladače (do vyvolání odkazu until) a vrátí vyvolané odkazy v pořadí prvního vyvolání.
        /// </summary>
        internal static List<string> ClickLinks(LinkLabelControl label, string until = null)
        {
            List<string> clicked = new List<string>();
            // Only the first click on each link is recorded, because one link covers many grid
            // points.
            LinkLabelControl.OnLinkClicked record = (s, l) => { if (!clicked.Contains(l)) clicked.Add(l); };
            label.LinkClicked += record;
            label.Refresh();
            // OnMouseClick is called through reflection to simulate clicks at given coordinates
            // without real input.
            MethodInfo onMouseClick = typeof(Control).GetMethod("OnMouseClick", BindingFlags.NonPublic | BindingFlags.Instance);
            // The grid starts at (1, 1) and steps 3 px down and 4 px across. It stops once the
            // until link has been raised. With until null, the whole surface is swept.
            for (int y = 1; y < label.Height && !clicked.Contains(until); y += 3)
                for (int x = 1; x < label.Width && !clicked.Contains(until); x += 4)
                    onMouseClick.Invoke(label, new object[] { new MouseEventArgs(MouseButtons.Left, 1, x, y, 0) });
            // The handler is removed so later clicks are not recorded into this list.
            label.LinkClicked -= record;
            return clicked;
        }

        private static void ClickLink(LinkLabelControl label, string link)
        {
            // The exact list is asserted, so the wanted link must be the only one hit, meaning no
            // other link lies before it in sweep order.
            Assert.Equal(new[] { link }, ClickLinks(label, link));
        }

        private static void ClickLink(LinkLabel label)
        {
            // Raises LinkClicked for the label's first link by calling the protected OnLinkClicked
            // through reflection.
            typeof(LinkLabel).GetMethod("OnLinkClicked", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(label, new object[] { new LinkLabelLinkClickedEventArgs(label.Links[0]) });
        }

        [Fact]
        public void Dashboard_ShowsTheSubjectsRegisterAndLicence_AfterACheckFromItsLinkAndADataUpdate()
        {
            ProgramApplication.Run(app =>
            {
                // The second delegate passed to Run seeds the single subject that this part later
                // counts as unchecked.
                Control dashboard = OpenDashboard(app);
                LinkLabelControl check = Item<LinkLabelControl>(dashboard, "lblCheck");
                Assert.StartsWith("<b>Subjekty zatím nebyly ověřeny.</b>", check.Text);
                Assert.Equal("Nezkontrolovaných: <b>1</b>", Item<LabelControl>(dashboard, "lblNezkontrolovanych").Text);
                Assert.False(Item<LabelControl>(dashboard, "lblBezZaznamu").Visible);
                Assert.Equal("Insolvenčních řízení: <b>3</b>", Item<LabelControl>(dashboard, "lblRizeni").Text);
                Assert.Equal("Událostí insolvenčních řízení: <b>10</b>", Item<LabelControl>(dashboard, "lblUdalost").Text);
                Assert.Contains("<b>Novák s.r.o.</b>", Item<LabelControl>(dashboard, "lblLicVlastnik").Text);
                Assert.Contains("<b>Profi</b>", Item<LabelControl>(dashboard, "lblLicEdice").Text);
                Assert.Contains(DateTime.Now.AddDays(30).ToShortDateString(), Item<LabelControl>(dashboard, "lblLicPlatnost").Text);
                Assert.Contains("<b>1</b> z <b>1000</b>", Item<LabelControl>(dashboard, "lblPocetPolozek").Text);
                // The label's protected OnClick is invoked. The program then opens the link
                // through xdg-open, whose captured argument is checked next.
                typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Item<LabelControl>(dashboard, "lblNoveRizeni1"), new object[] { EventArgs.Empty });
                Assert.StartsWith("http://redir.example?a=", Arguments("xdg-open").Single());

                // The check link starts the subject check. The test then waits for the last-update
                // caption, and refreshes so the dashboard labels read the new state.
                ClickLink(check, "check");
                Assert.True(ProgramApplication.WaitFor(() => Status(app).Any(s => s.StartsWith("Poslední aktualizace dat:"))));
                ActionToolbar.Execute(app.MainWindow.GetController<RefreshController>().RefreshAction, null);
                // WaitForDashboard is called again because the refresh rebuilds the statistics
                // before the labels are read.
                WaitForDashboard(app);

                Assert.StartsWith("<b>Stav subjektů je aktuální.</b>", check.Text);
                Assert.Equal("Bez záznamu v IR: <b>1</b>", Item<LabelControl>(dashboard, "lblBezZaznamu").Text);
                Assert.False(Item<LabelControl>(dashboard, "lblNezkontrolovanych").Visible);
                Assert.Equal("Insolvenčních řízení: <b>3</b>", Item<LabelControl>(dashboard, "lblRizeni").Text);
                Assert.Contains("Poslední aktualizace dat:", string.Join("|", Status(app)));
                Assert.Empty(app.Errors);
            }, app =>
            {
                using (IObjectSpace os = app.CreateObjectSpace())
                {
                    // Commits one subject with an IC and a name, and module settings with
                    // NezobrazovatVysledek set.
                    os.CreateObject<SubjectCheckModuleSettings>().NezobrazovatVysledek = true;
                    Subjekt subjekt = os.CreateObject<Subjekt>();
                    subjekt.Ic = "11111111";
                    subjekt.NazevPrijmeni = "Alfa";
                    os.CommitChanges();
                }
            });
        }

        [Fact]
        public void NewVersionLink_OpensTheNewVersionForm_ClosedItLeavesTheProgramRunning()
        {
            ProductInfo.ApplicationCode = "IRM";
            ProductInfo.ApplicationVersion = new Version(1, 1, 0, 0);
            VersionInfoHelper.CheckNewVersion();
            ProductInfo.ApplicationVersion = new Version();
            ProgramApplication.Run(app =>
            {
                LinkLabelControl appVer = Item<LinkLabelControl>(OpenDashboard(app), "lblAppVer");
                Assert.StartsWith("<b>Je k dispozici nová verze IR Monitoru</b><br>Verze: " + VersionInfoHelper.ApplicationVersionInfo.VersionInfo.NovaVerzeVersion, appVer.Text);
                string shown = null;
                // The info link opens NewVersionForm modally. The callback records the form's
                // caption and presses its cancel button.
                WithDialogs(() => ClickLink(appVer, "info"), form =>
                {
                    shown = form.Text;
                    ((NewVersionForm)form).CancelButton.PerformClick();
                });
                Assert.Equal("Nová verze aplikace", shown);
                // Cancelling the dialog must leave the main window open.
                Assert.False(app.MainForm.IsDisposed);
            });
        }

        [Fact]
        public void LicenceLinks_ChangeLicenceOpensTheLicenceForm_ShowNumberShowsIt()
        {
            ProgramApplication.Run(app =>
            {
                Control dashboard = OpenDashboard(app);
                // The current context is saved so it can be restored after the licence windows
                // close.
                SynchronizationContext context = SynchronizationContext.Current;
                List<string> shown = new List<string>();
                // Okno licence se pri nacteni pta licencniho serveru (WCF); Mono by odpoved poslalo kontextu vlakna
                // UI, ktere na ni ceka, proto okno bezi bez kontextu.
                SynchronizationContext.SetSynchronizationContext(null);
                // Both links are clicked in one action. Each opens a modal form that the callback
                // records and closes, so the order in shown follows the order of the clicks.
                WithDialogs(() =>
                {
                    ClickLink(Item<LinkLabel>(dashboard, "lblZmenitLicenci"));
                    ClickLink(Item<LinkLabel>(dashboard, "lblShowLic"));
                }, form =>
                {
                    // Records the form's type name and the text of its first TextBox, where the
                    // licence number is expected.
                    shown.Add(form.GetType().Name + ": " + Find<TextBox>(form).Text);
                    form.Close();
                });
                SynchronizationContext.SetSynchronizationContext(context);
                Assert.Equal(new[] { "LicenseForm: IRM-0001", "ShowLicNoForm: IRM-0001" }, shown);
                Assert.Empty(messages);
            });
        }

        [Fact]
        public void StatusBar_ShowsTheLicenceAndTheDataUpdate_OnceAfterEachRefresh()
        {
            ProgramApplication.Run(app =>
            {
                // Waits for the first data update caption before forcing the status updates.
                Assert.True(ProgramApplication.WaitFor(() => Status(app).Any(s => s.StartsWith("Poslední aktualizace dat:"))));
                WindowTemplateController controller = app.MainWindow.GetController<WindowTemplateController>();
                // The status message is updated twice so the count below can show that repeated
                // updates add no duplicate items.
                controller.UpdateWindowStatusMessage();
                controller.UpdateWindowStatusMessage();
                Assert.True(ProgramApplication.WaitFor(() => Status(app).Contains("Informace o licenci:")));
                // A condition that never succeeds, with 1 as the second argument, gives pending
                // status updates time to settle before the bar is read.
                ProgramApplication.WaitFor(() => false, 1);

                List<string> status = Status(app);
                // The expected layout has four licence items, then the next data update, then the
                // last data update. A count of 6 shows the double update added nothing.
                Assert.Equal(new[] { "Informace o licenci:", "Novák s.r.o.", "Platnost do:", DateTime.Now.AddDays(30).ToShortDateString() }, status.Take(4));
                Assert.StartsWith("Příští aktualizace dat:", status[4]);
                Assert.StartsWith("Poslední aktualizace dat:", status[5]);
                Assert.Equal(6, status.Count);
            });
        }

        [Fact]
        public void SendLog_HandsTheMessageAndTheCompressedLogToTheMailComposer()
        {
            // log zalozi uz start aplikace, jako v Program.Main
            string log = Path.Combine(folder, "IRMonitor.log");
            // The log path is set for both the application core and DevExpress tracing before Run,
            // so program startup writes into this file.
            ApplicationCore.ApplicationCore.LogFileName = DevExpress.Persistent.Base.Tracing.LogFileName = log;
            ProgramApplication.Run(app =>
            {
                WithDialogs(() => Execute(app.MainWindow.GetController<LicenceStatusWindowController>(), "saSendLog"));
                Assert.Empty(messages);
            });
            // Both paths are cleared after Run so later tests do not log into this folder.
            ApplicationCore.ApplicationCore.LogFileName = DevExpress.Persistent.Base.Tracing.LogFileName = null;

            // The arguments are laid out as --utf8, --subject, the subject, --body, the body,
            // --attach, the attachment path and the recipient.
            string[] args = Arguments("xdg-email");
            Assert.Equal(new[] { "--utf8", "--subject", "IRM - Log (Novák s.r.o.)", "--body" }, args.Take(4));
            Assert.Contains("Licence:   IRM-0001", args[4]);
            Assert.Equal("--attach", args[5]);
            Assert.EndsWith(".gz", args[6]);
            // The compressed temporary file no longer exists, which is why the script copied it to
            // priloha.
            Assert.False(File.Exists(args[6]));
            Assert.Equal("support@helpdesk.example", args[7]);
            // Decompressing the copy and finding the startup marker line shows that the attachment
            // is the gzipped log.
            using (GZipStream gzip = new GZipStream(File.OpenRead(Path.Combine(folder, "priloha")), CompressionMode.Decompress))
                Assert.Contains("\t==================== Application startup ====================", new StreamReader(gzip).ReadToEnd());
        }

        [Fact]
        public void SendLog_TheComposerFails_SaysWhy()
        {
            // The script is replaced with one that writes a line to stderr and exits with code 3.
            Script("xdg-email", "echo 'xdg-email: no method available for opening mailto:' >&2\nexit 3\n");
            ApplicationCore.ApplicationCore.LogFileName = Path.Combine(folder, "IRMonitor.log");
            // An empty log file is created so the action reaches the mail composer step.
            File.WriteAllText(ApplicationCore.ApplicationCore.LogFileName, "");
            ProgramApplication.Run(app =>
                WithDialogs(() => Execute(app.MainWindow.GetController<LicenceStatusWindowController>(), "saSendLog")));
            ApplicationCore.ApplicationCore.LogFileName = null;

            // The recorded message joins the caption and the text, and the text carries both the
            // exit code and the script's stderr line.
            Assert.Equal("Odeslání emailu: Email se nepodařilo předat poštovnímu programu:\r\nxdg-email skončil s kódem 3. xdg-email: no method available for opening mailto:", messages.Single());
        }

        [Fact]
        public void Help_OpensTheHelpPage()
        {
            ProgramApplication.Run(app =>
            {
                Execute(app.MainWindow.GetController<LicenceStatusWindowController>(), "ShowHelp");
                Assert.Empty(app.Errors);
            });

            // Arguments waits for the file after Run has returned, then checks that the help page
            // address was the only argument.
            Assert.Equal(new[] { "http://www.helpdesk.example/napoveda" }, Arguments("xdg-open"));
        }

        [Fact]
        public void Maintenance_RemovesTheRecordOfACheckLeftByACrash_AndRefreshesTheView()
        {
            ProgramApplication.Run(app =>
            {
                OpenDashboard(app);
                // pnlStats is hidden so that WaitForDashboard below succeeds only after the view
                // is refreshed and the panel is shown again.
                Item<Panel>(app.MainForm, "pnlStats").Visible = false;
                bool clicked = false;
                // The maintenance action is executed by its GUID id.
                WithDialogs(() => Execute(app.MainWindow.GetController<LicenceStatusWindowController>(), "4e40c4fe-9696-409c-b56e-a4f24e477884"), form =>
                {
                    // On the first tick the first button is clicked through BeginInvoke, so the
                    // click and any box it opens run after this tick handler returns. On later
                    // ticks the form is closed once a message has been recorded.
                    if (!clicked) form.BeginInvoke((Action)form.Controls.OfType<SimpleButton>().First().PerformClick);
                    else if (messages.Count > 0) form.Close();
                    clicked = true;
                });
                WaitForDashboard(app);

                Assert.Equal(new[] { "Údržba systému: Záznam o probíhající kontrole subjektů byl odstraněn." }, messages);
                using (IObjectSpace os = app.CreateObjectSpace())
                    Assert.Empty(os.GetObjects<SubjectCheckModuleActivity>());
            }, app =>
            {
                using (IObjectSpace os = app.CreateObjectSpace())
                {
                    // Seeds one activity record, which the maintenance action must remove.
                    os.CreateObject<SubjectCheckModuleActivity>();
                    os.CommitChanges();
                }
            });
        }

        [Fact]
        public void LinkLabelControl_ShowsTheLinksOfItsText_AClickOnOneRaisesLinkClickedWithItsLink()
        {
            using (Form form = new Form())
            {
                // Vertical autosize with Dock Top gives the label the form's width and a height
                // that fits its text, so the click sweep covers every link.
                LinkLabelControl label = new LinkLabelControl { AllowHtmlString = true, AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical, Dock = DockStyle.Top };
                form.Controls.Add(label);
                label.Text = "<b>Stav</b><br><link=check>Ověřit subjekty</link> nebo <link=info>Informace</link>";
                form.Show();

                // The links come back in the order the top-down sweep first meets them.
                Assert.Equal(new[] { "check", "info" }, ClickLinks(label));
            }
        }
    }
}
