/*
 * Runs the whole program through ProgramApplication.Run and drives the Win module via its actions,
 * controllers, editors and layout items. Every test gets a freshly saved licence in the
 * constructor; Parametr adds licence parameters, and must be called before Run so the program sees
 * them when it starts. Seed data is passed as the beforeStart callback, written after Setup and
 * before Start. Show selects a navigation item in the main window, Open opens a list object in its
 * own ViewForm, and LayoutItem looks up layout items of a detail. Actions that open modal forms
 * block in Execute until the form closes, so those tests find and close the form from a timer.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Net;
using DevExpress.ExpressApp;
using DevExpress.ExpressApp.Actions;
using DevExpress.ExpressApp.SystemModule;
using DevExpress.ExpressApp.Win.Layout;
using DevExpress.ExpressApp.Win.Templates;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Utils;
using IRMonitor.Module.BusinessObjects;
using IRMonitor.Module.Win.Controllers;
using IRMonitor.Module.Win.CustomListEditors;
using IRMonitor.Tests.Clients;
using IRMonitor.Tests.JournalSync;
using TorvoVan.LS.Client.Datasets;
using TorvoVan.LS.Client.Helpers;
using Xunit;
using ListView = DevExpress.ExpressApp.ListView;

namespace IRMonitor.Tests.Win
{
    /// <summary>
    /// Modul IRMonitor.Module.Win v bezicim programu: navigace podle licence, moje filtry, udalosti rizeni ze serveru,
    /// vlajka skore a informacni poznamky nastaveni, vse pres akce a udalosti kontroleru.
    /// </summary>
    public class WinModuleTests : IDisposable
    {
        /// <summary>
        /// Key given to the seeded proceeding in the detail test, which then opens and reloads it
        /// by this key.
        /// </summary>
        static readonly Guid R1 = new Guid("a6000000-0000-0000-0000-000000000001");

        /// <summary>
        /// Its Dispose runs from this class's Dispose after each test.
        /// </summary>
        private readonly ClientLicenseHelperTests licence = new ClientLicenseHelperTests();

        public WinModuleTests()
        {
            // The program starts only after checking its licence, so every test saves one first;
            // the date arguments are computed from the current time so they stay relative to the
            // run.
            ClientLicenseHelperTests.SaveLicence(0, DateTime.Now.AddDays(30), DateTime.Now, 1);
        }

        public void Dispose()
        {
            licence.Dispose();
        }

        /// <summary>Prida parametr s hodnotou edici PRO ulozene licence.</summary>
        private static void Parametr(string kod, string hodnota)
        {
            // Adds the parameter under the first product, with the code used for both of its text
            // fields, and gives it a value for the edition of the saved licence; Save then Reload
            // makes the helper re-read the stored licence.
            LicensesDS ds = ClientLicenseHelper.Licenses;
            LicensesDS.ProduktParametrRow parametr = ds.ProduktParametr.AddProduktParametrRow(Guid.NewGuid(), kod, kod, (LicensesDS.ProduktRow)ds.Produkt.Rows[0]);
            ds.ProduktEdiceHodnotaParametru.AddProduktEdiceHodnotaParametruRow(Guid.NewGuid(), ClientLicenseHelper.Licence.ProduktEdiceRow, parametr, hodnota);
            ClientLicenseHelper.Save();
            ClientLicenseHelper.Reload();
        }

        private static void Execute(ActionBase action, string item = null)
        {
            // For a single-choice action the item is picked by caption and Single fails when no
            // item or several match; passing an item for any other action type leaves choice null.
            SingleChoiceAction choice = action as SingleChoiceAction;
            ActionToolbar.Execute(action, item != null ? choice.Items.Single(i => i.Caption == item) : null);
        }

        /// <summary>Zobrazi v hlavnim okne seznam polozky navigace.</summary>
        private static ListView Show(ProgramApplication app, string navigationItem)
        {
            // Executes the navigation item by its ID; the cast fails if the item shows something
            // other than a list view.
            ShowNavigationItemController navigation = app.MainWindow.GetController<ShowNavigationItemController>();
            ActionToolbar.Execute(navigation.ShowNavigationItemAction, navigation.ShowNavigationItemAction.Items.FindItemByID(navigationItem));
            return (ListView)app.MainWindow.View;
        }

        /// <summary>Otevre objekt seznamu hlavniho okna v detailu (vlastni okno strategie zobrazeni).</summary>
        private static DetailView Open(ProgramApplication app, Func<object, bool> which)
        {
            // First fails when no object matches; the newest ViewForm is taken as the detail just
            // opened.
            ListView list = (ListView)app.MainWindow.View;
            list.CurrentObject = list.CollectionSource.List.Cast<object>().First(which);
            Execute(app.MainWindow.GetController<ListViewProcessCurrentObjectController>().ProcessCurrentObjectAction);
            return (DetailView)System.Windows.Forms.Application.OpenForms.OfType<ViewForm>().Last().Window.View;
        }

        private static BaseLayoutItem LayoutItem(DetailView detail, string name)
        {
            return ((WinLayoutManager)detail.LayoutManager).FindItem(name);
        }

        /// <summary>
        /// One subject with two records, scores 5 and 30, each with its own proceeding and one
        /// event; only the event of the score-30 record is marked read. Two saved filters are
        /// added: records with score above 20, events not yet read.
        /// </summary>
        private static void Zaznamy(ProgramApplication app)
        {
            using (IObjectSpace os = app.CreateObjectSpace())
            {
                Subjekt subjekt = os.CreateObject<Subjekt>();
                subjekt.NazevPrijmeni = "Novák";
                foreach (int score in new[] { 5, 30 })
                {
                    SubjektZaznam zaznam = os.CreateObject<SubjektZaznam>();
                    zaznam.JournalRizeni = os.CreateObject<JournalRizeni>();
                    zaznam.Score = score;
                    subjekt.Zaznamy.Add(zaznam);
                    SubjektZaznamUdalost udalost = os.CreateObject<SubjektZaznamUdalost>();
                    udalost.JournalRizeniUdalost = os.CreateObject<JournalRizeniUdalost>();
                    udalost.JournalRizeniUdalost.JournalRizeni = zaznam.JournalRizeni;
                    udalost.Precteno = score > 20;
                    zaznam.UdalostiZaznamu.Add(udalost);
                }
                FilteringCriterionSubjektZaznam vysoke = os.CreateObject<FilteringCriterionSubjektZaznam>();
                vysoke.Description = "Vysoké skóre";
                vysoke.Criterion = "[Score] > 20";
                FilteringCriterionSubjektZaznamUdalost neprectene = os.CreateObject<FilteringCriterionSubjektZaznamUdalost>();
                neprectene.Description = "Nepřečtené";
                neprectene.Criterion = "[Precteno] = False";
                os.CommitChanges();
            }
        }

        [Fact]
        public void Navigation_HidesAndKeepsItemsByTheLicence()
        {
            // Written before Run so the program reads them at start; the test expects the
            // organisational-unit item shown and the user list hidden.
            Parametr("OU_ENABLED", "1");
            Parametr("USER_MANAGEMENT_ENABLED", "0");
            ProgramApplication.Run(app =>
            {
                ChoiceActionItemCollection groups = app.MainWindow.GetController<ShowNavigationItemController>().ShowNavigationItemAction.Items;
                // Flattens the navigation groups into one list of item IDs.
                string[] items = groups.SelectMany(g => g.Items).Select(i => i.Id).ToArray();
                Assert.Contains("OrganizacniJednotka_ListView", items);
                Assert.Contains("EACSettings_ListView", items);
                Assert.DoesNotContain("IRMonitorServiceSettings_ListView", items);
                Assert.DoesNotContain("User_ListView", items);
                Assert.DoesNotContain("MyDetails", items);
                Assert.Equal("Dashboard", app.MainWindow.View.Id);
            });
        }

        [Fact]
        public void MojeFiltry_FilterRecordsAndEvents_RefreshClearsThem()
        {
            ProgramApplication.Run(app =>
            {
                ListView zaznamy = Show(app, "SubjektZaznam_ListView");
                ActionBase filtry = app.MainWindow.GetController<SubjektZaznamFilterViewController>().Actions["filterAction"];
                // The record filter menu lists the no-filter item and only the saved record
                // filter, not the event filter.
                Assert.Equal(new[] { "(žádný filtr)", "Vysoké skóre" }, ((SingleChoiceAction)filtry).Items.Select(i => i.Caption));
                // Of scores 5 and 30 only 30 passes "[Score] > 20", so exactly one record stays.
                Execute(filtry, "Vysoké skóre");
                Assert.Equal(30, ((SubjektZaznam)Assert.Single(zaznamy.CollectionSource.List)).Score);
                // Refresh drops the filter, bringing both records back.
                Execute(app.MainWindow.GetController<RefreshController>().RefreshAction);
                Assert.Equal(2, zaznamy.CollectionSource.List.Count);

                // "Spravovat moje filtry": v modalnim seznamu filtru neni overeni subjektu (J14)
                bool overeniSkryto = false;
                // The manage-filters action opens a modal list and Execute returns only after it
                // closes, so the timer finds that list, reads whether the subject check action is
                // active there and closes it; disposing the timer in the tick stops further ticks.
                System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 };
                timer.Tick += delegate
                {
                    ViewForm form = System.Windows.Forms.Application.OpenForms.OfType<ViewForm>().LastOrDefault(f => f.Window.View.Id == "FilteringCriterionSubjektZaznam_ListView");
                    if (form == null) return;
                    timer.Dispose();
                    overeniSkryto = !form.Window.GetController<SubjektListViewController>().Actions["saCheckSubjects"].Active;
                    form.Close();
                };
                timer.Start();
                Execute(app.MainWindow.GetController<SubjektZaznamFilterViewController>().Actions["mojeFiltry"]);
                Assert.True(overeniSkryto);

                ListView udalosti = Show(app, "SubjektZaznamUdalost_ListView");
                // Only the event of the score-5 record is unread, so the filter leaves a single
                // event.
                Execute(app.MainWindow.GetController<SubjektZaznamUdalostFilterViewController>().Actions["filterActionSZO"], "Nepřečtené");
                Assert.False(((SubjektZaznamUdalost)Assert.Single(udalosti.CollectionSource.List)).Precteno);
                Assert.Empty(app.Errors);
            }, Zaznamy);
        }

        [Fact]
        public void ProceedingDetail_FetchesItsEventsFromTheSyncService()
        {
            IWebProxy defaultProxy = WebRequest.DefaultWebProxy;
            using (StandInServices services = new StandInServices(JournalSyncTests.SampleData))
            {
                WebRequest.DefaultWebProxy = new WebProxy("127.0.0.1", services.Port);
                try
                {
                    ProgramApplication.Run(app =>
                    {
                        Show(app, "JournalRizeni_ListView");
                        DetailView detail = Open(app, o => ((JournalRizeni)o).Oid == R1);
                        Assert.Equal(4, ((JournalRizeni)detail.CurrentObject).UdalostiInsolvencnihoRizeni.Count);
                        Assert.Equal(LayoutVisibility.Never, LayoutItem(detail, "DownloadLabel").Visibility);
                        // Closes the detail so the second part starts from the main window only.
                        System.Windows.Forms.Application.OpenForms.OfType<ViewForm>().Last().Close();
                        Assert.Empty(app.Errors);

                        // a proceeding put into a detail before its layout exists is fetched once the layout is created
                        IObjectSpace os = app.CreateObjectSpace();
                        // The detail is built with a new object and switched to the stored
                        // proceeding before its controls exist, so the fetch has to happen when
                        // CreateControls builds the layout.
                        DetailView pozdni = app.CreateDetailView(os, os.CreateObject<JournalRizeni>(), true);
                        Window okno = app.CreateWindow(TemplateContext.View, null, true, false);
                        okno.SetView(pozdni);
                        pozdni.CurrentObject = os.GetObjectByKey<JournalRizeni>(R1);
                        pozdni.CreateControls();
                        Assert.Equal(LayoutVisibility.Never, LayoutItem(pozdni, "DownloadLabel").Visibility);
                        // Detaches the view from the window at the end.
                        okno.SetView(null);
                    }, app =>
                    {
                        // Seeds the proceeding under R1 with a case number before Start, so the
                        // list has it to open.
                        using (IObjectSpace os = app.CreateObjectSpace())
                        {
                            JournalRizeni rizeni = os.CreateObject<JournalRizeni>();
                            rizeni.Oid = R1;
                            rizeni.SpisovaZnacka = "INS 1001/2012";
                            os.CommitChanges();
                        }
                    });
                }
                finally
                {
                    WebRequest.DefaultWebProxy = defaultProxy;
                }
            }
        }

        [Fact]
        public void RecordDetail_ShowsTheScoreFlagRightOfTheScore()
        {
            ProgramApplication.Run(app =>
            {
                Show(app, "SubjektZaznam_ListView");
                // The score-5 record; the flag image must exist and sit right of the score value.
                DetailView detail = Open(app, o => ((SubjektZaznam)o).Score == 5);
                LayoutControlItem score = (LayoutControlItem)LayoutItem(detail, "Score");
                Assert.NotNull(score.Image);
                Assert.Equal(ContentAlignment.MiddleRight, score.ImageAlignment);
                System.Windows.Forms.Application.OpenForms.OfType<ViewForm>().Last().Close();
            }, Zaznamy);
        }

        [Fact]
        public void SettingsScreens_ShowTheirNotesAsInfoLabels()
        {
            ProgramApplication.Run(app =>
            {
                // Both settings screens go through the same checks; each list holds one settings
                // object, so Open with an always-true predicate opens it.
                foreach (string nastaveni in new[] { "JournalSyncModuleSettings_ListView", "SubjectCheckModuleSettings_ListView" })
                {
                    Show(app, nastaveni);
                    DetailView detail = Open(app, o => true);
                    SimpleLabelItem info = (SimpleLabelItem)LayoutItem(detail, "Info");
                    // The info label starts with a non-breaking-space line before its text,
                    // carries an image and has a fixed minimum size.
                    Assert.StartsWith("\u00A0\r\nPři zapnut", info.Text);
                    Assert.NotNull(info.Image);
                    Assert.Equal(new Size(250, 60), info.MinSize);
                    if (nastaveni.StartsWith("JournalSync"))
                        Assert.IsType<DirectoryPickerEditor>(detail.FindItem("CestaKPriloham"));
                }
                Assert.Empty(app.Errors);
            }, app =>
            {
                // nastaveni kontroly zaklada pri startu IRMStartupActions
                using (IObjectSpace os = app.CreateObjectSpace())
                {
                    // Without this object the subject check settings list would be empty and Open
                    // would fail.
                    os.CreateObject<IRMonitor.SubjectCheck.BusinessObjects.SubjectCheckModuleSettings>();
                    os.CommitChanges();
                }
            });
        }

        /// <summary>Polozky rozvrzeni detailu, ktere jsou skryte.</summary>
        private static string[] Hidden(DetailView detail)
        {
            // Order follows detail.Items, so the expected arrays in the person test are in that
            // order.
            return detail.Items.Where(i => LayoutItem(detail, i.Id).Visibility == LayoutVisibility.Never).Select(i => i.Id).ToArray();
        }

        private static void Druh(DetailView detail, string druh)
        {
            System.Windows.Forms.ComboBox combo = (System.Windows.Forms.ComboBox)detail.FindItem("DruhOsoby").Control;
            // The item is chosen by its displayed text; an unknown text gives index -1, which
            // clears the selection.
            combo.SelectedIndex = combo.Items.Cast<object>().ToList().FindIndex(i => i.ToString() == druh);
        }

        [Fact]
        public void PersonDetail_SavesSurnameAndAddressThroughThePersonsItems_CompanyItemsHidden()
        {
            ProgramApplication.Run(app =>
            {
                Show(app, "Subjekt_ListView");
                // The new subject opens in its own form; with the default kind, the company items,
                // the address and the organisational unit are hidden.
                Execute(app.MainWindow.GetController<NewObjectViewController>().NewObjectAction);
                Window window = System.Windows.Forms.Application.OpenForms.OfType<ViewForm>().Last().Window;
                DetailView detail = (DetailView)window.View;
                Assert.Equal(new[] { "NazevPrijmeni", "Ic", "Dic", "PO_RC", "SubjektAdresa", "OrganizacniJednotka" }, Hidden(detail));
                // An employee additionally hides the person's IC and DIC items.
                Druh(detail, "Zaměstnanec");
                Assert.Equal(new[] { "NazevPrijmeni", "Ic", "Dic", "PO_RC", "FO_IC", "FO_DIC", "SubjektAdresa", "OrganizacniJednotka" }, Hidden(detail));
                Druh(detail, "Právnická osoba");
                // A company hides the person's name, birth and address items and shows the company
                // items instead.
                Assert.Equal(new[] { "Jmeno", "ODPrijmeni", "Titul", "TitulZa", "Rc", "DatumNarozeni", "FO_IC", "FO_DIC", "ODAdresa", "OrganizacniJednotka" }, Hidden(detail));
                Druh(detail, "Fyzická osoba");

                ((DevExpress.XtraEditors.TextEdit)detail.FindItem("Jmeno").Control).EditValue = "Jan";
                ((DevExpress.XtraEditors.TextEdit)detail.FindItem("ODPrijmeni").Control).EditValue = "Novák";
                // The address is edited through the nested detail view of the person's address
                // item.
                DetailView adresa = (DetailView)((DevExpress.ExpressApp.Win.Editors.DetailPropertyEditor)detail.FindItem("ODAdresa")).Frame.View;
                ((DevExpress.XtraEditors.TextEdit)adresa.FindItem("Mesto").Control).EditValue = "Brno";
                // Saves and closes the new subject's form before its data is read back.
                Execute(window.GetController<ModificationsController>().SaveAndCloseAction);

                using (IObjectSpace os = app.CreateObjectSpace())
                {
                    // The name and city typed into the person's items must end up in the subject's
                    // surname-based full name and in SubjektAdresa.
                    Subjekt subjekt = os.GetObjects<Subjekt>().Single();
                    Assert.Equal(new[] { "Novák Jan", "Brno" }, new[] { subjekt.FullName, subjekt.SubjektAdresa.Mesto });
                }
                Assert.Empty(app.Errors);
            });
        }

        [Fact]
        public void RecordAndEventLists_ShowTheSubjectsNameAndTheEventsTypeSectionAndDocument()
        {
            ProgramApplication.Run(app =>
            {
                // The first grid row shows the subject's full name and the proceeding's case
                // number.
                System.Windows.Forms.DataGridViewRow zaznam = ((DevExpress.ExpressApp.Win.Editors.GridListEditor)Show(app, "SubjektZaznam_ListView").Editor).Grid.Rows[0];
                Assert.Equal(new object[] { "Novák Jan", "INS 1/2013" }, new[] { zaznam.Cells["Subjekt"].Value, zaznam.Cells["JournalRizeni"].Value });

                // The nested events list of the record detail and the standalone events list are
                // checked with the same expected columns and values.
                DetailView detail = Open(app, o => true);
                ListView vnorene = ((DevExpress.ExpressApp.Win.Editors.ListPropertyEditor)detail.FindItem("UdalostiZaznamu")).ListView;
                foreach (ListView udalosti in new[] { vnorene, Show(app, "SubjektZaznamUdalost_ListView") })
                {
                    System.Windows.Forms.DataGridView grid = ((DevExpress.ExpressApp.Win.Editors.GridListEditor)udalosti.Editor).Grid;
                    Assert.Equal(new[] { "Záznam v IR subjektu", "Přečteno", "Datum zveřejnění", "Typ události", "Oddíl", "Dokument" },
                        grid.Columns.Cast<System.Windows.Forms.DataGridViewColumn>().Select(c => c.HeaderText));
                    // The date is expected in the current culture's "G" format and the unread flag
                    // as "Ne".
                    Assert.Equal(new object[] { "INS 1/2013", "Ne", new DateTime(2013, 5, 2, 10, 30, 0).ToString("G"), "Vyhláška o zahájení", "A-1", "http://isir.justice.example/doc/A-1.pdf" },
                        grid.Rows[0].Cells.Cast<System.Windows.Forms.DataGridViewCell>().Select(c => c.Value));
                }
                System.Windows.Forms.Application.OpenForms.OfType<ViewForm>().Last().Close();
                Assert.Empty(app.Errors);
            }, app =>
            {
                using (IObjectSpace os = app.CreateObjectSpace())
                {
                    // One subject with one record and one fully filled event, the values that the
                    // grid assertions expect.
                    Subjekt subjekt = os.CreateObject<Subjekt>();
                    subjekt.Jmeno = "Jan";
                    subjekt.NazevPrijmeni = "Novák";
                    SubjektZaznam zaznam = os.CreateObject<SubjektZaznam>();
                    zaznam.JournalRizeni = os.CreateObject<JournalRizeni>();
                    zaznam.JournalRizeni.SpisovaZnacka = "INS 1/2013";
                    subjekt.Zaznamy.Add(zaznam);
                    SubjektZaznamUdalost udalost = os.CreateObject<SubjektZaznamUdalost>();
                    udalost.JournalRizeniUdalost = os.CreateObject<JournalRizeniUdalost>();
                    udalost.JournalRizeniUdalost.JournalRizeni = zaznam.JournalRizeni;
                    udalost.JournalRizeniUdalost.TypUdalosti = os.CreateObject<JournalTypUdalosti>();
                    udalost.JournalRizeniUdalost.TypUdalosti.Popis = "Vyhláška o zahájení";
                    udalost.JournalRizeniUdalost.Oddil = "A-1";
                    udalost.JournalRizeniUdalost.Cas = new DateTime(2013, 5, 2, 10, 30, 0);
                    udalost.JournalRizeniUdalost.DokumentURI = "http://isir.justice.example/doc/A-1.pdf";
                    zaznam.UdalostiZaznamu.Add(udalost);
                    os.CommitChanges();
                }
            });
        }
    }
}
