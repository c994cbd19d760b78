/*
 * Tests run the whole program through ProgramApplication.Run. Every step that may open a modal
 * window goes through Drive. Drive's timer stores the text of each message box in messages and
 * answers it. It also runs the script registered with When for a form's exact type, once per form
 * instance. Private controls of the wizard and the other forms are reached by field name through
 * F. Source data comes from CSV files in a temp folder made for each test, a SQLite file, and
 * MariaDB and Firebird servers at 127.0.0.1. In most tests the second delegate given to
 * ProgramApplication.Run creates the settings and subjects that the first delegate then works on.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using DevExpress.ExpressApp;
using DevExpress.ExpressApp.SystemModule;
using DevExpress.ExpressApp.Win.Templates;
using DevExpress.XtraEditors;
using DevExpress.XtraWizard;
using IRMonitor.Module.BusinessObjects;
using IRMonitor.Module.Win.CustomForms;
using IRMonitor.Tests.Clients;
using IRMonitor.Tests.Win;
using Xunit;
using Timer = System.Windows.Forms.Timer;

namespace IRMonitor.Tests.Import
{
    /// <summary>
    /// Import subjektu v bezicim programu (za kontrolou licence): pruvodce nastavenim importu, expresni import,
    /// import ze souboru a akce seznamu subjektu. Modalni okna obsluhuje casovac: hlaseni zaznamena a zavre,
    /// na kazde nove okno s pripravenym skriptem ten skript jednou spusti.
    /// </summary>
    public class ImportTests : IDisposable
    {
        private readonly ClientLicenseHelperTests licence = new ClientLicenseHelperTests();
        /// <summary>
        /// A folder with a random name for each test instance. Dispose deletes it recursively
        /// together with the files written into it.
        /// </summary>
        private readonly string folder = Path.Combine(Path.GetTempPath(), "import-" + Guid.NewGuid().ToString("N"));
        private readonly List<string> messages = new List<string>();
        /// <summary>
        /// Keyed by exact runtime type, so a later When for the same form type replaces the earlier
        /// script. Forms of subclasses get no script.
        /// </summary>
        private readonly Dictionary<Type, Action<Form>> scripts = new Dictionary<Type, Action<Form>>();
        /// <summary>
        /// Holds the first exception thrown by any form script, and Drive rethrows it once its
        /// action has returned.
        /// </summary>
        private Exception failure;

        public ImportTests()
        {
            // The licence is saved before the program starts, and the helper instance is disposed
            // in Dispose.
            ClientLicenseHelperTests.SaveLicence(0, DateTime.Now.AddDays(30), DateTime.Now, 1);
            Directory.CreateDirectory(folder);
        }

        public void Dispose()
        {
            licence.Dispose();
            Directory.Delete(folder, true);
        }

        private void When<T>(Action<T> script) where T : Form
        {
            // Wraps the typed script so it can be stored under typeof(T) and cast back to T when
            // the matching form appears.
            scripts[typeof(T)] = f => script((T)f);
        }

        /// <summary>Spusti akci (nebo jiny kod, ktery otevira modalni okna) s obsluhou oken.</summary>
        private void Drive(Action action)
        {
            // Created fresh for every Drive call, so a form type's script runs once per new form
            // instance, including forms opened again in a later Drive.
            HashSet<Form> handled = new HashSet<Form>();
            // A Windows Forms timer raises Tick only while a message loop runs on this thread,
            // such as the modal loop of a dialog that action() opens. Every form handled here is
            // therefore handled on the UI thread.
            using (Timer timer = new Timer { Interval = 100 })
            {
                timer.Tick += delegate
                {
                    // The open forms are copied into a list first, because answering a box or
                    // running a script can close or open forms during the loop. Hidden forms are
                    // ignored.
                    foreach (Form open in Application.OpenForms.Cast<Form>().Where(f => f.Visible).ToList())
                        if (open.GetType().FullName == "System.Windows.Forms.MessageBox+MessageBoxForm")
                        {
                            // The box text is read from the private field msgbox_text, so every
                            // message box seen here is recorded before it is answered.
                            string text = (string)open.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(open);
                            messages.Add(text);
                            // Example: "Opravdu chcete odstranit všechny subjekty v databázi?"
                            // starts with "Opravdu" and is answered Yes. Any other box is closed.
                            if (text.StartsWith("Opravdu")) open.DialogResult = DialogResult.Yes;
                            else open.Close();
                        }
                        else if (scripts.ContainsKey(open.GetType()) && handled.Add(open))
                        {
                            Action<Form> script = scripts[open.GetType()];
                            // BeginInvoke posts the script to the form's message queue instead of
                            // running it inside Tick. The script can then open nested dialogs,
                            // which the same timer keeps handling.
                            open.BeginInvoke((Action)(() =>
                            {
                                try { script(open); }
                                catch (Exception e) { failure = failure ?? e; open.Close(); }
                            }));
                        }
                };
                timer.Start();
                // Runs synchronously. The using block disposes the timer as soon as the action
                // returns.
                action();
            }
            // The script's exception is wrapped as the inner exception, so the test fails with the
            // original cause.
            if (failure != null) throw new Exception("Skript okna selhal", failure);
        }

        private static T F<T>(object form, string name)
        {
            // Reads a private instance field by name. A wrong name makes GetField return null, so
            // the call throws instead of returning a default.
            return (T)form.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        /// <summary>Tlacitko Dalsi (na posledni strance Dokoncit) pruvodce; vrati stranku, na ktere pruvodce zustal.</summary>
        private static string Next(ImportModuleSettingsForm form)
        {
            WizardControl wizard = F<WizardControl>(form, "wizardControl1");
            // The second Button among the wizard's child controls is the one that advances.
            wizard.Controls.OfType<Button>().ElementAt(1).PerformClick();
            // Returns null once Finish has closed or hidden the form. Otherwise it returns the
            // current page's name, which lets callers detect a click that did not advance.
            return form.IsDisposed || !form.Visible ? null : wizard.SelectedPage.Name;
        }

        private static void Execute(Frame frame, Func<Frame, DevExpress.ExpressApp.Actions.ActionBase> action)
        {
            ActionToolbar.Execute(action(frame), null);
        }

        /// <summary>Stranky prirazeni sloupcu, nastaveni importu a nazvu: IC = sloupec 1, nazev = 2, mesto = 3.</summary>
        private static void MapAndFinish(ImportModuleSettingsForm f, string nazev, int duplicitaAkce)
        {
            // Expects to start on the page before column mapping, so callers must bring the wizard
            // to the data preview page first.
            Assert.Equal("wpColumnMapping", Next(f));
            F<ComboBoxEdit>(f, "cbIC").SelectedIndex = 1;
            F<ComboBoxEdit>(f, "cbNazev").SelectedIndex = 2;
            F<ComboBoxEdit>(f, "cbMesto").SelectedIndex = 3;
            Assert.Equal("wpImportSettings", Next(f));
            F<CheckEdit>(f, "ceCheckDuplicity").Checked = true;
            F<CheckEdit>(f, "ceByIC").Checked = true;
            // duplicitaAkce is the combo's index: the first test and the database wizards pass 0,
            // and the file import test passes 1.
            F<ComboBoxEdit>(f, "cbSkipType").SelectedIndex = duplicitaAkce;
            Assert.Equal("wpName", Next(f));
            F<TextEdit>(f, "teNazev").Text = nazev;
            Assert.Equal("completionWizardPage1", Next(f));
            // The click on the completion page closes the wizard, so Next returns null.
            Assert.Null(Next(f));
        }

        [Fact]
        public void Wizard_TextFile_FromTheSettingsList_AsksForTheFileOnceAndSavesTheSettings()
        {
            string soubor = Path.Combine(folder, "firmy.csv");
            // The first line is a header, and the first IČ is quoted and contains spaces.
            File.WriteAllText(soubor, "IČ;Název;Město\n\"00 123 456\";Alfa s.r.o.;Praha\n27182818;Beta a.s.;Brno\n", Encoding.UTF8);
            When<ImportModuleSettingsForm>(f =>
            {
                Assert.Equal("wpProvider", Next(f));
                F<RadioGroup>(f, "rgDataSource").SelectedIndex = 6;
                Assert.Equal("wpProviderSettings", Next(f));
                Assert.Equal("wpProviderSettings", Next(f));
                F<TextEdit>(f, "teExcelNazevSouboru").Text = soubor;
                F<CheckEdit>(f, "ceExcelPrvniRadek").Checked = true;
                F<ComboBoxEdit>(f, "ceExcelKodovani").SelectedIndex = 1;
                Assert.Equal("wpDataPreview", Next(f));
                // Two rows, not three, because ceExcelPrvniRadek is checked and the header line is
                // not counted as data.
                Assert.Equal(2, ((System.Data.DataTable)F<DevExpress.XtraGrid.GridControl>(f, "gcData").DataSource).Rows.Count);
                MapAndFinish(f, "Firmy", 0);
            });
            ProgramApplication.Run(app =>
            {
                Window main = app.MainWindow;
                ShowNavigationItemController navigation = main.GetController<ShowNavigationItemController>();
                ActionToolbar.Execute(navigation.ShowNavigationItemAction, navigation.ShowNavigationItemAction.Items.FindItemByID("ImportModuleSettings_ListView"));
                // NewObjectAction on the settings list opens the wizard modally, so it runs
                // through Drive, which runs the script registered above.
                Drive(() => Execute(main, m => m.GetController<NewObjectViewController>().NewObjectAction));

                Assert.Equal(new[] { "Zadejte název existujícího souboru." }, messages);
                ImportModuleSettings saved = ((DevExpress.ExpressApp.ListView)main.View).CollectionSource.List.Cast<ImportModuleSettings>().Single();
                Assert.Equal("Firmy", saved.Nazev);
                Assert.True(saved.KonfiguraceDokoncena && saved.OverovatDuplicitu && saved.OverovatDuplicituIC);
                Assert.Equal(6, saved.AktivniProvider);
                ImportModuleProviderSettings ips = saved.ProviderSettings.Single();
                // The stored provider row is compared field by field: provider, file, first-line
                // flag, separator, encoding, and then the IC, name, city and ID column indexes.
                Assert.Equal(new object[] { 6, soubor, true, ";", "utf-8", 1, 2, 3, 0 },
                    new object[] { ips.ProviderID, ips.XlsSoubor, ips.XlsPrvniRadek, ips.XlsSeparator, ips.XlsEncoding, ips.IcIndex, ips.NazevIndex, ips.MestoIndex, ips.IdIndex });

                // otevreni ulozeneho nastaveni ze seznamu: pruvodce je nacte (LoadData) a Storno nic nezmeni
                When<ImportModuleSettingsForm>(f =>
                {
                    // Trace: the wizard opened on the saved setting shows source index 6 and the
                    // saved column indexes 1, 2, 3 and 0 without any input.
                    Assert.Equal(6, F<RadioGroup>(f, "rgDataSource").SelectedIndex);
                    Assert.Equal("wpProvider", Next(f));
                    Assert.Equal("wpProviderSettings", Next(f));
                    Assert.Equal("wpDataPreview", Next(f));
                    Assert.Equal("wpColumnMapping", Next(f));
                    Assert.Equal(new[] { 1, 2, 3, 0 }, new[] { "cbIC", "cbNazev", "cbMesto", "cbID" }.Select(c => F<ComboBoxEdit>(f, c).SelectedIndex));
                    F<WizardControl>(f, "wizardControl1").Controls.OfType<Button>().Last().PerformClick();
                });
                ((DevExpress.ExpressApp.ListView)main.View).CurrentObject = saved;
                Drive(() => Execute(main, m => m.GetController<ListViewProcessCurrentObjectController>().ProcessCurrentObjectAction));
                Assert.Equal("Firmy", ((DevExpress.ExpressApp.ListView)main.View).CollectionSource.List.Cast<ImportModuleSettings>().Single().Nazev);
                Assert.Empty(app.Errors);
            });
        }

        /// <summary>Zdroj MariaDB pro testy (.ci/run jej zaklada): databaze irmonitor_import, uzivatel irmonitor.</summary>
        internal static string MariaDb(string sql)
        {
            // Each call opens its own data layer without creating a schema, so the database and
            // user must already exist on the server.
            using (var dl = DevExpress.Xpo.XpoDefault.GetDataLayer(DevExpress.Xpo.DB.MySqlConnectionProvider.GetConnectionString("127.0.0.1", "irmonitor", "irmonitor", "irmonitor_import"), DevExpress.Xpo.DB.AutoCreateOption.None))
            using (var session = new DevExpress.Xpo.Session(dl))
                foreach (string statement in sql.Split(';'))
                    session.ExecuteQuery(statement);
            return "irmonitor_import";
        }

        /// <summary>Pruvodce (od uvodu nebo od volby zdroje) pro databazovy zdroj: vyplni pripojeni, SQL dotaz a prirazeni sloupcu.</summary>
        private static void DbWizard(ImportModuleSettingsForm f, int zdroj, Action fill, string nazev)
        {
            if (F<WizardControl>(f, "wizardControl1").SelectedPage.Name == "welcomeWizardPage1")
                Assert.Equal("wpProvider", Next(f));
            F<RadioGroup>(f, "rgDataSource").SelectedIndex = zdroj;
            Assert.Equal("wpProviderSettings", Next(f));
            fill();
            // For database sources an extra SQL query page comes between the connection settings
            // and the data preview. Every source is given the same query on table firmy.
            Assert.Equal("wpSQLQuery", Next(f));
            F<MemoEdit>(f, "meSQLQuery").Text = "SELECT ic, nazev, mesto FROM firmy";
            Assert.Equal("wpDataPreview", Next(f));
            MapAndFinish(f, nazev, 0);
        }

        /// <summary>Zdroj Firebird pro testy (server na 127.0.0.1, SYSDBA s heslem, ktere .ci/run nastavuje): nova databaze.</summary>
        internal static string Firebird(params string[] sql)
        {
            // A path on the Firebird server machine, not in the test folder.
            const string fdb = "/var/lib/firebird/3.0/data/irmonitor_import.fdb";
            // overwrite: true replaces the file on every call, so each test gets a new empty
            // database.
            FirebirdSql.Data.FirebirdClient.FbConnection.CreateDatabase("DataSource=127.0.0.1;Database=" + fdb + ";User=SYSDBA;Password=masterkey;Charset=UTF8", overwrite: true);
            // Drops pooled connections to the replaced file, so the data layer below opens a new
            // connection.
            FirebirdSql.Data.FirebirdClient.FbConnection.ClearAllPools();
            using (var dl = DevExpress.Xpo.XpoDefault.GetDataLayer(DevExpress.Xpo.DB.FirebirdConnectionProvider.GetConnectionString("127.0.0.1", "SYSDBA", "masterkey", fdb, "UTF8"), DevExpress.Xpo.DB.AutoCreateOption.None))
            using (var session = new DevExpress.Xpo.Session(dl))
                foreach (string statement in sql)
                    session.ExecuteQuery(statement);
            return fdb;
        }

        [Fact]
        public void Wizard_SQLiteFileMariaDbAndFirebirdTables_AreReadThroughTheirProviders_AndImported()
        {
            string sqlite = Path.Combine(folder, "zdroj.db");
            // DatabaseAndSchema lets the data layer create the SQLite file, which does not exist
            // yet in the test folder.
            using (var dl = DevExpress.Xpo.XpoDefault.GetDataLayer("XpoProvider=SQLite;Data Source=" + sqlite, DevExpress.Xpo.DB.AutoCreateOption.DatabaseAndSchema))
            using (var session = new DevExpress.Xpo.Session(dl))
                session.ExecuteNonQuery("CREATE TABLE firmy (ic TEXT, nazev TEXT, mesto TEXT); INSERT INTO firmy SELECT '1111' || '1111', 'Gama s.r.o.', 'Ostrava'");
            string db = MariaDb("DROP TABLE IF EXISTS firmy; CREATE TABLE firmy (ic VARCHAR(20), nazev VARCHAR(100), mesto VARCHAR(100)); INSERT INTO firmy VALUES ('22222222', 'Delta a.s.', 'Plzeň')");
            string fdb = Firebird("CREATE TABLE firmy (ic VARCHAR(20), nazev VARCHAR(100), mesto VARCHAR(100))", "INSERT INTO firmy VALUES ('33333333', 'Epsilon s.r.o.', 'Zlín')");
            ProgramApplication.Run(app =>
            {
                // Source index 2 is set up with Firebird connection fields, 4 with the SQLite file
                // and 3 with MySQL fields. Index 0, tried below, uses the MS SQL fields.
                When<ImportModuleSettingsForm>(f => DbWizard(f, 2, () =>
                {
                    F<TextEdit>(f, "teFirebirdServerName").Text = "127.0.0.1";
                    F<TextEdit>(f, "teFirebirdDbName").Text = fdb;
                    F<TextEdit>(f, "teFirebirdUid").Text = "SYSDBA";
                    F<TextEdit>(f, "teFirebirdPwd").Text = "masterkey";
                    F<TextEdit>(f, "teFirebirdCharset").Text = "UTF8";
                }, "Firebird"));
                // Guid.Empty opens the wizard for a new setting. Each of the three calls saves one
                // setting named after its source.
                Drive(() => ImportModuleSettingsForm.ShowImportModuleSettingsDialog(Guid.Empty));
                When<ImportModuleSettingsForm>(f => DbWizard(f, 4, () => F<TextEdit>(f, "teSQLiteDbName").Text = sqlite, "SQLite"));
                Drive(() => ImportModuleSettingsForm.ShowImportModuleSettingsDialog(Guid.Empty));
                When<ImportModuleSettingsForm>(f =>
                {
                    // MS SQL Server tu neni: pokus o pripojeni konci hlasenim pruvodce
                    Assert.Equal("wpProvider", Next(f));
                    F<RadioGroup>(f, "rgDataSource").SelectedIndex = 0;
                    Assert.Equal("wpProviderSettings", Next(f));
                    F<TextEdit>(f, "teMSSQLServerName").Text = "127.0.0.1";
                    F<TextEdit>(f, "teMSSQLDbName").Text = db;
                    Assert.Equal("wpProviderSettings", Next(f));
                    // Clicks the first wizard button. DbWizard then continues from the page that
                    // click leaves, pressing Next first only if that page is the welcome page.
                    F<WizardControl>(f, "wizardControl1").Controls.OfType<Button>().First().PerformClick();
                    DbWizard(f, 3, () =>
                    {
                        F<TextEdit>(f, "teMySQLServerName").Text = "127.0.0.1";
                        F<TextEdit>(f, "teMySQLDbName").Text = db;
                        F<TextEdit>(f, "teMySQLUid").Text = "irmonitor";
                        F<TextEdit>(f, "teMySQLPwd").Text = "irmonitor";
                    }, "MariaDB");
                });
                Drive(() => ImportModuleSettingsForm.ShowImportModuleSettingsDialog(Guid.Empty));

                // Only the failed MS SQL attempt produced a message; the Firebird, SQLite and
                // MariaDB wizards ran without one.
                Assert.StartsWith("Připojení k databázi se nezdařilo.", Assert.Single(messages));
                Assert.Contains("MSSqlServer", messages[0]);
                using (IObjectSpace os = app.CreateObjectSpace())
                {
                    foreach (ImportModuleSettings im in os.GetObjects<ImportModuleSettings>())
                        Drive(() => Assert.True(ImportModule.ExecuteImport(im.Oid, true)));
                    // Sorted text makes the check independent of the order in which the settings
                    // were saved and imported.
                    Assert.Equal(new[] { "11111111 Gama s.r.o. Ostrava", "22222222 Delta a.s. Plzeň", "33333333 Epsilon s.r.o. Zlín" },
                        os.GetObjects<Subjekt>().Select(x => x.Ic + " " + x.NazevPrijmeni + " " + x.SubjektAdresa.Mesto).OrderBy(x => x));
                }
                Assert.Empty(app.Errors);
            });
        }

        /// <summary>Ulozene dokoncene nastaveni importu textoveho souboru (oddelovac ",", UTF-8).</summary>
        private static Guid Nastaveni(IObjectSpace os, string nazev, string soubor, bool prvniRadek, int akce, params int[] sloupce)
        {
            // Creates and commits a finished text file setting in one call, then returns its Oid.
            // Tests can pass that Oid to ExecuteImport or look the setting up again.
            ImportModuleSettings im = os.CreateObject<ImportModuleSettings>();
            im.Nazev = nazev;
            im.AktivniProvider = 6;
            im.KonfiguraceDokoncena = true;
            // All three duplicate checks are turned on. akce decides what happens to a row whose
            // IC or RC matches a stored subject.
            im.OverovatDuplicitu = im.OverovatDuplicituIC = im.OverovatDuplicituRC = true;
            im.DuplicitaAkce = akce;
            ImportModuleProviderSettings ips = os.CreateObject<ImportModuleProviderSettings>();
            ips.ProviderID = 6;
            ips.XlsSoubor = soubor;
            ips.XlsPrvniRadek = prvniRadek;
            ips.XlsSeparator = ",";
            ips.XlsEncoding = "utf-8";
            // sloupce gives the column indexes in this order: IC, name, city, then optionally
            // country and RC.
            ips.IcIndex = sloupce[0];
            ips.NazevIndex = sloupce[1];
            ips.MestoIndex = sloupce[2];
            // The country and RC indexes are set only when more than three columns are given.
            // Example: 1, 2, 3, 4, 5 maps country to 4 and RC to 5.
            if (sloupce.Length > 3) { ips.StatIndex = sloupce[3]; ips.RcIndex = sloupce[4]; }
            im.ProviderSettings.Add(ips);
            os.CommitChanges();
            return im.Oid;
        }

        private static Subjekt Subjekt(IObjectSpace os, string ic, string rc, string nazev)
        {
            // Not committed here; each caller commits all objects it created in one CommitChanges.
            Subjekt subjekt = os.CreateObject<Subjekt>();
            subjekt.Ic = ic;
            subjekt.Rc = rc;
            subjekt.NazevPrijmeni = nazev;
            return subjekt;
        }

        private static string[] Subjekty(ProgramApplication app)
        {
            using (IObjectSpace os = app.CreateObjectSpace())
                return os.GetObjects<Subjekt>().Select(x => x.Ic + " " + x.NazevPrijmeni + " " + (x.SubjektAdresa == null ? "" : x.SubjektAdresa.Mesto)).OrderBy(x => x).ToArray();
        }

        /// <summary>Zobrazi v hlavnim okne seznam subjektu (program zacina nastenkou).</summary>
        private static void SeznamSubjektu(ProgramApplication app)
        {
            ShowNavigationItemController navigation = app.MainWindow.GetController<ShowNavigationItemController>();
            // The subject list is opened by the navigation item's ID, and later steps need it as
            // the main window's view.
            ActionToolbar.Execute(navigation.ShowNavigationItemAction, navigation.ShowNavigationItemAction.Items.FindItemByID("Subjekt_ListView"));
        }

        private static DevExpress.ExpressApp.Actions.ActionBase Akce(ProgramApplication app, string id)
        {
            // Actions are looked up by ID in SubjektListViewController of the main window, so the
            // subject list must be open first.
            return app.MainWindow.GetController<IRMonitor.Module.Win.Controllers.SubjektListViewController>().Actions[id];
        }

        [Fact]
        public void ExpressImport_OfAChosenSetting_SkipsOrUpdatesTheSubjectsFoundByIC()
        {
            string soubor = Path.Combine(folder, "firmy.csv");
            File.WriteAllText(soubor, "IČ,Název,Město\n00 123 456,Alfa s.r.o.,Praha\n27182818,Beta a.s.,Brno\n");
            int volba = 1;
            When<ImportModuleSettingsSelectionForm>(f =>
            {
                F<ListBoxControl>(f, "lbNastaveni").SelectedIndex = volba;
                // Choosing an item and pressing the accept button starts the import of that
                // setting.
                f.AcceptButton.PerformClick();
            });
            ProgramApplication.Run(app =>
            {
                SeznamSubjektu(app);
                Assert.Equal("Subjekt_ListView", app.MainWindow.View.Id);
                Drive(() => ActionToolbar.Execute(Akce(app, "a3f64a41-abd3-4941-afec-154a7dcb2a7f"), null));
                // Trace of the first run: Alfa is new and is stored with IC 123456, taken from "00
                // 123 456". Beta 27182818 is found by IC and keeps "Beta Ostrava", so nothing is
                // updated. The subject without an IC is never matched.
                Assert.Equal(new[] { " Beta Ostrava", "123456 Alfa s.r.o. Praha", "27182818 Beta Ostrava" }, Subjekty(app));
                volba = 0;
                Drive(() => ActionToolbar.Execute(Akce(app, "a3f64a41-abd3-4941-afec-154a7dcb2a7f"), null));

                // Trace of the second run: both file rows find subjects by IC and update them.
                // Alfa gets the same values again and Beta gets "Beta a.s." and Brno, so the
                // counts are 2 updated and 0 new.
                Assert.Equal(new[] { " Beta Ostrava", "123456 Alfa s.r.o. Praha", "27182818 Beta a.s. Brno" }, Subjekty(app));
                Assert.Equal(new[] { "Import subjektů byl úspěšně dokončen.\r\n\r\nPočet aktualizovaných subjektů: 0\r\nPočet nových subjektů: 1",
                    "Import subjektů byl úspěšně dokončen.\r\n\r\nPočet aktualizovaných subjektů: 2\r\nPočet nových subjektů: 0" }, messages);
                // The open list view shows all three subjects after the imports, without a manual
                // refresh.
                Assert.Equal(3, ((DevExpress.ExpressApp.ListView)app.MainWindow.View).CollectionSource.List.Count);
                Assert.Empty(app.Errors);
            }, app =>
            {
                using (IObjectSpace os = app.CreateObjectSpace())
                {
                    // Two finished settings that differ only in DuplicitaAkce: 1 in the first and
                    // 0 in the second. Both map IC, name and city to columns 1, 2 and 3.
                    Nastaveni(os, "Aktualizovat", soubor, true, 1, 1, 2, 3);
                    Nastaveni(os, "Přeskočit", soubor, true, 0, 1, 2, 3);
                    Subjekt(os, "27182818", null, "Beta").SubjektAdresa = os.CreateObject<SubjektAdresa>();
                    Subjekt(os, null, null, "Beta").SubjektAdresa = os.CreateObject<SubjektAdresa>();
                    // Both subjects got an address just above, so setting Mesto on every subject
                    // cannot meet a null address.
                    foreach (Subjekt x in os.GetObjects<Subjekt>()) x.SubjektAdresa.Mesto = "Ostrava";
                    os.CommitChanges();
                }
            });
        }

        [Fact]
        public void ExpressImport_OfAnIncompleteSetting_OpensThatSettingInTheWizard()
        {
            string nazev = null;
            // Accepts whatever item the selection form selects by default. The only stored setting
            // is the incomplete one.
            When<ImportModuleSettingsSelectionForm>(f => f.AcceptButton.PerformClick());
            When<ImportModuleSettingsForm>(f =>
            {
                nazev = F<TextEdit>(f, "teNazev").Text;
                // The name is recorded before closing the form, which shows that the wizard opened
                // on the stored setting.
                f.Close();
            });
            ProgramApplication.Run(app =>
            {
                SeznamSubjektu(app);
                Drive(() => ActionToolbar.Execute(Akce(app, "a3f64a41-abd3-4941-afec-154a7dcb2a7f"), null));

                Assert.Equal("Rozpracovaný", nazev);
                Assert.Empty(messages);
                // The wizard was closed without finishing, so no import ran and no message box
                // appeared.
                Assert.Empty(Subjekty(app));
            }, app =>
            {
                using (IObjectSpace os = app.CreateObjectSpace())
                {
                    // Nastaveni commits the setting as finished. Clearing KonfiguraceDokoncena and
                    // committing again stores it as incomplete.
                    ImportModuleSettings im = os.GetObjectByKey<ImportModuleSettings>(Nastaveni(os, "Rozpracovaný", "/neni.csv", true, 0, 1, 2, 3));
                    im.KonfiguraceDokoncena = false;
                    os.CommitChanges();
                }
            });
        }

        [Fact]
        public void FileImport_SavesTheFileAsASettingDoneInTheWizard_AndImportsIt()
        {
            string soubor = Path.Combine(folder, "subjekty.csv");
            // The file is written in code page 1250, and the wizard script does not change the
            // encoding on the way through.
            File.WriteAllText(soubor, "IČ;Název;Město\n22222222;Delta a.s.;Plzeň\n", Encoding.GetEncoding(1250));
            When<ImportForm>(f =>
            {
                F<TextEdit>(f, "teSoubor").Text = soubor;
                // The import button is found by its text among the form's direct child controls.
                f.Controls.OfType<SimpleButton>().Single(b => b.Text == "Importovat").PerformClick();
            });
            When<ImportModuleSettingsForm>(f =>
            {
                Assert.Equal("wpProvider", Next(f));
                Assert.Equal("wpProviderSettings", Next(f));
                Assert.Equal("wpDataPreview", Next(f));
                // The wizard is opened without the welcome-page step the other tests perform, and
                // it passes through the pages up to the preview unchanged, which then maps the
                // columns and saves the setting as "Subjekty".
                MapAndFinish(f, "Subjekty", 1);
            });
            ProgramApplication.Run(app =>
            {
                SeznamSubjektu(app);
                Drive(() => ActionToolbar.Execute(Akce(app, "saImport"), null));

                Assert.Equal(new[] { "22222222 Delta a.s. Plzeň" }, Subjekty(app));
                Assert.Single(((DevExpress.ExpressApp.ListView)app.MainWindow.View).CollectionSource.List);
                using (IObjectSpace os = app.CreateObjectSpace())
                    Assert.Equal("Subjekty", os.GetObjects<ImportModuleSettings>().Single().Nazev);
                Assert.Empty(app.Errors);
            });
        }

        /// <summary>
        /// Pravidla importu textoveho souboru: bez radku zahlavi, uvozovky a mezery kolem hodnot pryc, delsi radek pridava
        /// sloupce, kratsi nechava bunky prazdne; IC s mezerami a RC s lomitkem najdou ulozeny subjekt, prazdny klic (i IC
        /// ze samych nul) zadny, pak se zkousi dalsi klic; subjekt z drivejsiho radku tehoz importu se najde; dlouhy nazev
        /// se zkrati na 255 znaku.
        /// </summary>
        [Fact]
        public void ImportRules_TextFileAndColumnMapping()
        {
            string soubor = Path.Combine(folder, "pravidla.csv");
            string dlouhy = new string('x', 300);
            // Rows: a doubly quoted IC with spaces; an empty IC with country and RC; a row with
            // only a 300-character name; an all-zero IC; and IC 33333333 twice, with a different
            // name and city each time.
            File.WriteAllText(soubor, "\" \"00 123 456\" \", Alfa s.r.o. ,Praha\n,Novák,Kolín,CZ,800101/1234\n," + dlouhy + "\n"
                + "00000000,Nula s.r.o.,Brno\n33333333,Gama,Brno\n33333333,Gama a.s.,Olomouc\n");
            Guid oid = Guid.Empty;
            ProgramApplication.Run(app =>
            {
                SeznamSubjektu(app);
                // oid is assigned in the second delegate, which has to have run by this point for
                // the import to find the setting.
                Drive(() => Assert.True(ImportModule.ExecuteImport(oid, true)));

                using (IObjectSpace os = app.CreateObjectSpace())
                {
                    Subjekt[] s = os.GetObjects<Subjekt>().OrderBy(x => x.NazevPrijmeni).ToArray();
                    // Trace: 123456 finds the stored Alfa and renames it, and RC 800101/1234 finds
                    // Novak as 8001011234. Nula keeps an empty IC and becomes a new subject. The
                    // second 33333333 row finds the first one and leaves Gama a.s. Olomouc.
                    Assert.Equal(new[] { "123456 Alfa s.r.o. Praha   PravnickaOsoba", "33333333 Gama a.s. Olomouc   PravnickaOsoba",
                        " Novák Kolín CZ 8001011234 FyzickaOsoba", " Nula s.r.o. Brno   PravnickaOsoba" },
                        s.Take(4).Select(x => x.Ic + " " + x.NazevPrijmeni + " " + x.SubjektAdresa.Mesto + " " + x.SubjektAdresa.Zeme + " " + x.Rc + " " + x.DruhOsoby));
                    // Sorting by name puts the long run of x last, at index 4. Its name is the
                    // first 255 characters.
                    Assert.Equal(dlouhy.Substring(0, 255), s[4].NazevPrijmeni);
                    Assert.Equal("", s[4].SubjektAdresa.Mesto);
                    Assert.Equal(5, s.Length);
                }
                Assert.Empty(messages);
            }, app =>
            {
                using (IObjectSpace os = app.CreateObjectSpace())
                {
                    // With false, the first line is treated as data. DuplicitaAkce is 1, and the
                    // columns are IC 1, name 2, city 3, country 4 and RC 5.
                    oid = Nastaveni(os, "Pravidla", soubor, false, 1, 1, 2, 3, 4, 5);
                    Subjekt(os, "123456", null, "Alfa");
                    Subjekt(os, null, "8001011234", "Novak");
                    os.CommitChanges();
                }
            });
        }

        /// <summary>Import, ktery subjekty nejdriv smaze a pak na radku selze (sloupec RC v souboru chybi), je necha.</summary>
        [Fact]
        public void Import_DeletingTheSubjectsFirst_KeepsThemWhenARowFails()
        {
            string soubor = Path.Combine(folder, "kratky.csv");
            File.WriteAllText(soubor, "11111111,Alfa,Praha\n");
            Guid oid = Guid.Empty;
            ProgramApplication.Run(app =>
            {
                SeznamSubjektu(app);
                // ExecuteImport returns false, and the error is shown as one message box, which
                // Drive records and closes.
                Drive(() => Assert.False(ImportModule.ExecuteImport(oid, true)));

                Assert.StartsWith("Během importu subjektů nastala chyba:", Assert.Single(messages));
                // Beta has no address, so its line ends with a space, and it is still there after
                // the failed import.
                Assert.Equal(new[] { "27182818 Beta " }, Subjekty(app));
            }, app =>
            {
                using (IObjectSpace os = app.CreateObjectSpace())
                {
                    oid = Nastaveni(os, "Smazat", soubor, false, 1, 1, 2, 3, 4, 9);
                    // Set on the setting returned by Nastaveni and saved by the CommitChanges
                    // below.
                    os.GetObjectByKey<ImportModuleSettings>(oid).SmazatSubjekty = true;
                    Subjekt(os, "27182818", null, "Beta");
                    os.CommitChanges();
                }
            });
        }

        /// <summary>Oznaci v seznamu subjektu (hlavni okno) radky subjektu, ktere vyhovuji podmince.</summary>
        private static void Oznacit(ProgramApplication app, Func<Subjekt, bool> oznacit)
        {
            DevExpress.ExpressApp.ListView view = (DevExpress.ExpressApp.ListView)app.MainWindow.View;
            DataGridView grid = ((DevExpress.ExpressApp.Win.Editors.GridListEditor)view.Editor).Grid;
            // The first subject that matches becomes current, and then each grid row is selected
            // or deselected by the same condition. Rows are mapped to subjects through their Tag.
            view.CurrentObject = grid.Rows.Cast<DataGridViewRow>().Select(r => r.Tag).OfType<Subjekt>().First(oznacit);
            foreach (DataGridViewRow row in grid.Rows)
                row.Selected = oznacit((Subjekt)row.Tag);
        }

        [Fact]
        public void CheckSubjects_FindsTheSubjectInTheJournal()
        {
            ProgramApplication.Run(app =>
            {
                SeznamSubjektu(app);
                // Executed without Drive, so no timer answers dialogs here, and the settings below
                // have to let the check finish without a modal window.
                ActionToolbar.Execute(Akce(app, "saCheckSubjects"), null);

                using (IObjectSpace os = app.CreateObjectSpace())
                    Assert.Equal(100, os.GetObjects<Subjekt>().Single().Zaznamy.Single().Score);
                Assert.Empty(app.Errors);
            }, app =>
            {
                using (IObjectSpace os = app.CreateObjectSpace())
                {
                    // An existing settings object is reused, and one is created only if none
                    // exists yet.
                    var settings = os.GetObjects<IRMonitor.SubjectCheck.BusinessObjects.SubjectCheckModuleSettings>().FirstOrDefault()
                        ?? os.CreateObject<IRMonitor.SubjectCheck.BusinessObjects.SubjectCheckModuleSettings>();
                    settings.ZkontrolovatSubjektyPoStartu = settings.AutomatickyKontrolovat = false;
                    settings.NezobrazovatVysledek = true;
                    settings.Score = 50;
                    settings.KontrolaIcRc = true;
                    settings.KontrolaIcRcScore = 100;
                    JournalStavRizeni stav = os.CreateObject<JournalStavRizeni>();
                    // The journal proceeding has this state, and the state is listed in the
                    // settings, so it connects the proceeding to the check.
                    settings.StavyRizeni.Add(stav);
                    JournalSubjekt js = os.CreateObject<JournalSubjekt>();
                    js.Ic = "27182818";
                    JournalRizeni rizeni = os.CreateObject<JournalRizeni>();
                    rizeni.StavRizeni = stav;
                    rizeni.Subjekty.Add(js);
                    Subjekt(os, "27182818", null, "Beta");
                    os.CommitChanges();
                }
            });
        }

        [Fact]
        public void DeleteAllSubjects_AfterConfirmation_EmptiesTheSubjectsTheirRecordsAndAddresses()
        {
            ProgramApplication.Run(app =>
            {
                SeznamSubjektu(app);
                // The single seeded subject has to be in the list before the action runs.
                Assert.Single(((DevExpress.ExpressApp.ListView)app.MainWindow.View).CollectionSource.List);
                Drive(() => ActionToolbar.Execute(Akce(app, "saDeleteAllSubjects"), null));

                // The confirmation starts with "Opravdu", so Drive answered it Yes, and it is the
                // only message.
                Assert.Equal(new[] { "Opravdu chcete odstranit všechny subjekty v databázi?" }, messages);
                using (IObjectSpace os = app.CreateObjectSpace())
                    Assert.Equal(new[] { 0, 0, 0 }, new[] { os.GetObjects<Subjekt>().Count, os.GetObjects<SubjektZaznam>().Count, os.GetObjects<SubjektAdresa>().Count });
                Assert.Empty(((DevExpress.ExpressApp.ListView)app.MainWindow.View).CollectionSource.List);
                Assert.Empty(app.Errors);
            }, app =>
            {
                using (IObjectSpace os = app.CreateObjectSpace())
                {
                    Subjekt subjekt = Subjekt(os, "27182818", null, "Beta");
                    subjekt.SubjektAdresa = os.CreateObject<SubjektAdresa>();
                    subjekt.Zaznamy.Add(os.CreateObject<SubjektZaznam>());
                    os.CommitChanges();
                }
            });
        }

        [Fact]
        public void AresForSelectedSubjects_UpdatesTheFoundOnes_AndListsTheMissing()
        {
            // The process-wide default proxy is saved and restored in the finally block, so later
            // tests are not routed to the port used here.
            System.Net.IWebProxy defaultProxy = System.Net.WebRequest.DefaultWebProxy;
            using (StandInServices services = new StandInServices(IRMonitor.Tests.JournalSync.JournalSyncTests.SampleData))
            {
                // Web requests made through WebRequest are sent to the local services on
                // services.Port.
                System.Net.WebRequest.DefaultWebProxy = new System.Net.WebProxy("127.0.0.1", services.Port);
                try
                {
                    ProgramApplication.Run(app =>
                    {
                        SeznamSubjektu(app);
                        // Every subject except 12345678 is selected, so Gama must stay as it was.
                        Oznacit(app, x => x.Ic != "12345678");
                        Drive(() => ActionToolbar.Execute(Akce(app, "saARESForAllSubjects"), null));

                        // 99999999 is selected but not found, and it is reported in the only
                        // message box.
                        Assert.Equal(new[] { "- IČO: 99999999 v databázi ARES neexistuje." }, messages);
                        // Trace: 66778899 gets name, city and country from the downloaded data,
                        // which Aresy shows with its IC left out. Delta and Gama keep their names
                        // and have no address.
                        Assert.Equal(new[] { " Petr Svoboda Praha Česká republika", "12345678 Gama  ", "99999999 Delta  " }, Aresy(app));
                        // radek seznamu ukazuje stazene udaje hned, bez Obnovit
                        System.Windows.Forms.DataGridViewRow radek = ((DevExpress.ExpressApp.Win.Editors.GridListEditor)((DevExpress.ExpressApp.ListView)app.MainWindow.View).Editor)
                            .Grid.Rows.Cast<System.Windows.Forms.DataGridViewRow>().Single(r => ((Subjekt)r.Tag).Ic == "66778899");
                        // The grid row already shows the downloaded DIC and address text, with no
                        // refresh of the view.
                        Assert.Equal(new object[] { "CZ7504121234", "Vinohradská 1200, Praha, 13000, Česká republika" }, new[] { radek.Cells["Dic"].Value, radek.Cells["SubjektAdresa"].Value });
                        Assert.Empty(app.Errors);
                    }, app =>
                    {
                        using (IObjectSpace os = app.CreateObjectSpace())
                        {
                            Subjekt(os, "66778899", null, "Svoboda");
                            Subjekt(os, "99999999", null, "Delta");
                            Subjekt(os, "12345678", null, "Gama");
                            os.CommitChanges();
                        }
                    });
                }
                finally
                {
                    System.Net.WebRequest.DefaultWebProxy = defaultProxy;
                }
            }
        }

        /// <summary>IC (u subjektu z ARES vynechane), nazev, mesto a zeme subjektu.</summary>
        private static string[] Aresy(ProgramApplication app)
        {
            using (IObjectSpace os = app.CreateObjectSpace())
                return os.GetObjects<Subjekt>().Select(x => (x.Ic == "66778899" ? "" : x.Ic) + " " + x.NazevPrijmeni + " " + (x.SubjektAdresa == null ? " " : x.SubjektAdresa.Mesto + " " + x.SubjektAdresa.Zeme)).OrderBy(x => x).ToArray();
        }
    }
}
