using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.ExpressApp;
using DevExpress.ExpressApp.SystemModule;
using DevExpress.ExpressApp.Win.Templates;
using IRMonitor.Module.BusinessObjects;
using IRMonitor.Tests.Clients;
using IRMonitor.Tests.Host;
using IRMonitor.Tests.JournalSync;
using TorvoVan.LS.Client.Datasets;
using TorvoVan.LS.Client.Helpers;
using Xunit;
using ListView = DevExpress.ExpressApp.ListView;
using Timer = System.Windows.Forms.Timer;

namespace IRMonitor.Tests.Win
{
    /// <summary>
    /// Akce kontroleru modulu IRMonitor.Module.Win v bezicim programu (za kontrolou licence); hlaseni se zaznamenaji
    /// a zavrou, potvrzeni se odpovi Ano.
    /// </summary>
    public class ControllerTests : IDisposable
    {
        /// <summary>
        /// This fixture is disposed in Dispose. The program under test runs only behind a valid
        /// licence.
        /// </summary>
        private readonly ClientLicenseHelperTests licence = new ClientLicenseHelperTests();
        private readonly List<string> messages = new List<string>();

        public ControllerTests()
        {
            // The licence is valid from now for 30 days.
            ClientLicenseHelperTests.SaveLicence(0, DateTime.Now.AddDays(30), DateTime.Now, 1);
        }

        public void Dispose()
        {
            licence.Dispose();
        }

        /// <summary>Spusti akci s danym Id z kontroleru okna jako klik uzivatele; hlaseni mezitim vyridi casovac.</summary>
        private void Execute(Frame frame, string id)
        {
            // An action that shows a modal message box blocks Execute. The timer's Tick still runs
            // in the box's message loop, where it records the box and closes it.
            using (Timer timer = new Timer { Interval = 100 })
            {
                timer.Tick += delegate
                {
                    // The box is found by its nested type name and its text is read from a private
                    // field; both are reachable only through reflection. ToList copies the list,
                    // because closing a box changes OpenForms.
                    foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.Visible && f.GetType().FullName == "System.Windows.Forms.MessageBox+MessageBoxForm").ToList())
                    {
                        // Each message is recorded as "caption: text".
                        messages.Add(box.Text + ": " + box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box));
                        // Setting DialogResult closes the box. Yes accepts confirmations, and a
                        // plain message box simply closes.
                        box.DialogResult = DialogResult.Yes;
                    }
                };
                timer.Start();
                // Single requires the Id to belong to exactly one action among the frame's
                // controllers.
                ActionToolbar.Execute(frame.Controllers.SelectMany(c => c.Actions).Single(a => a.Id == id), null);
            }
        }

        /// <summary>Otevre detail objektu ze seznamu v okne.</summary>
        private static Window Open(Frame frame, object obj)
        {
            // The object comes from the setup's object space, so it is fetched into the view's own
            // space before it becomes current.
            frame.View.CurrentObject = frame.View.ObjectSpace.GetObject(obj);
            ActionToolbar.Execute(frame.GetController<ListViewProcessCurrentObjectController>().ProcessCurrentObjectAction, null);
            // Processing the current object shows its detail in a new window, which is the last
            // one opened.
            return HostApplication.LastViewWindow();
        }

        /// <summary>Otevre seznam z navigace v hlavnim okne.</summary>
        private static Window Navigate(Window main, string id)
        {
            ShowNavigationItemController navigation = main.GetController<ShowNavigationItemController>();
            // The navigation item replaces the main window's view, so the main window itself is
            // returned.
            ActionToolbar.Execute(navigation.ShowNavigationItemAction, navigation.ShowNavigationItemAction.Items.FindItemByID(id));
            return main;
        }

        /// <summary>Vnoreny seznam kolekce v detailu; oznaci v nem objekty, ktere vyhovuji podmince.</summary>
        private static Frame Nested<T>(Window detail, string property, Func<T, bool> select)
        {
            // The editor's frame holds the nested list view. Its actions act on the rows selected
            // here.
            Frame frame = ((DevExpress.ExpressApp.Win.Editors.ListPropertyEditor)((DetailView)detail.View).FindItem(property)).Frame;
            DataGridView grid = ((DevExpress.ExpressApp.Win.Editors.GridListEditor)((ListView)frame.View).Editor).Grid;
            foreach (DataGridViewRow row in grid.Rows)
                row.Selected = select((T)row.Tag);
            return frame;
        }

        [Fact]
        public void Ares_WithoutIcAsksForIt_FillsTheSubjectFromAres_OrSaysItIsNotThere()
        {
            IWebProxy proxy = WebRequest.DefaultWebProxy;
            using (StandInServices services = new StandInServices(JournalSyncTests.SampleData))
            {
                WebRequest.DefaultWebProxy = new WebProxy("127.0.0.1", services.Port);
                try
                {
                    Subjekt subjekt = null;
                    // The second delegate fills the database and runs first. The body then opens
                    // the subject it stored in subjekt.
                    ProgramApplication.Run(app =>
                    {
                        Window detail = Open(Navigate(app.MainWindow, "Subjekt_ListView"), subjekt);
                        // The subject has no IČ yet, so the user is asked to enter one.
                        Execute(detail, "saARES");
                        Assert.Equal(new[] { "Zadejte IČ: Zadejte IČ subjektu." }, messages);

                        Subjekt s = (Subjekt)detail.View.CurrentObject;
                        s.Ic = "27182818";
                        Execute(detail, "saARES");
                        Assert.Equal("Údaje zaktualizovány: Údaje subjektu byly úspěšně zaktualizovány.", messages[1]);
                        Assert.Equal("Stavby Morava s.r.o.", s.NazevPrijmeni);
                        Assert.Equal("CZ27182818", s.Dic);
                        Assert.Equal("Cejl 12/4, Brno, 60200", s.SubjektAdresa.Ulice + ", " + s.SubjektAdresa.Mesto + ", " + s.SubjektAdresa.Psc);
                        // editory detailu i vnorena adresa ukazuji stazene udaje jeste pred ulozenim
                        DetailView view = (DetailView)detail.View;
                        DetailView adresa = (DetailView)((DevExpress.ExpressApp.Win.Editors.DetailPropertyEditor)view.FindItem("SubjektAdresa")).Frame.View;
                        Assert.Equal(new object[] { "Stavby Morava s.r.o.", "CZ27182818", "Cejl 12/4", "Brno" }, new[] { view.FindItem("NazevPrijmeni"), view.FindItem("Dic"),
                            adresa.FindItem("Ulice"), adresa.FindItem("Mesto") }.Select(i => ((DevExpress.XtraEditors.TextEdit)i.Control).EditValue));
                        // The downloaded data is shown but not saved.
                        Assert.True(view.ObjectSpace.IsModified);

                        // For an unknown IČ the user is told so, and the values from the previous
                        // query remain.
                        s.Ic = "99999999";
                        Execute(detail, "saARES");
                        Assert.Equal("Subjekt neexistuje: Subjekt s tímto IČ v databázi ARES neexistuje.", messages[2]);
                        Assert.Equal("Stavby Morava s.r.o.", s.NazevPrijmeni);
                        Assert.Empty(app.Errors);
                        // Discards the unsaved ARES data.
                        detail.View.ObjectSpace.Rollback();
                    }, app =>
                    {
                        using (IObjectSpace os = app.CreateObjectSpace())
                        {
                            subjekt = os.CreateObject<Subjekt>();
                            subjekt.DruhOsoby = DruhOsobySubjektEnum.PravnickaOsoba;
                            subjekt.NazevPrijmeni = "Stavby";
                            os.CommitChanges();
                        }
                    });
                }
                finally
                {
                    WebRequest.DefaultWebProxy = proxy;
                }
            }
        }

        [Fact]
        public void AddSubject_AddsTheNewOnesWithAddressUpToTheLicenceLimit()
        {
            // A limit of 4 subjects. The one already stored plus the three added by the first
            // action fill it.
            ChangeLicence("MAX_ITEMS_COUNT", "4");
            JournalRizeni rizeni = null;
            ProgramApplication.Run(app =>
            {
                Window detail = Open(Navigate(app.MainWindow, "JournalRizeni_ListView"), rizeni);
                // Everyone except Dvořák is selected. Novák is already stored and Svoboda appears
                // twice, so 3 of the 5 rows are new.
                Execute(Nested<JournalSubjekt>(detail, "Subjekty", js => js.NazevOsoby != "Dvořák"), "saAddSubject");
                // Dvořák would be the fifth subject, so this run only reports the reached limit.
                Execute(Nested<JournalSubjekt>(detail, "Subjekty", js => js.NazevOsoby == "Dvořák"), "saAddSubject");

                Assert.Equal(new[] { "Subjekty přidány: Vybrané subjekty byly přidány.\r\n\r\nPočet nově přidaných: 3", "Subjekty přidány: Některé nebo všechny vybrané subjekty nebylo možné přidat mezi sledované subjekty, protože vaše licence umožňuje vložit maximálně 4 subjektů. Tento limit byl naplněn." }, messages);
                using (IObjectSpace os = app.CreateObjectSpace())
                {
                    // "Bez RČ a IČ" has neither RČ nor IČ and is still added.
                    Assert.Equal(new[] { "Bez RČ a IČ", "Novák", "Stavby Morava s.r.o.", "Svoboda" }, os.GetObjects<Subjekt>().Select(s => s.NazevPrijmeni).OrderBy(n => n));
                    Subjekt firma = os.FindObject<Subjekt>(DevExpress.Data.Filtering.CriteriaOperator.Parse("Ic = '27182818'"));
                    Assert.Equal(DruhOsobySubjektEnum.PravnickaOsoba, firma.DruhOsoby);
                    // The company's address is copied from its journal subject as street, number
                    // and city.
                    Assert.Equal("Cejl 12, Brno", firma.SubjektAdresa.Ulice + " " + firma.SubjektAdresa.CisloPopisne + ", " + firma.SubjektAdresa.Mesto);
                }
            }, app =>
            {
                using (IObjectSpace os = app.CreateObjectSpace())
                {
                    Subjekt novak = os.CreateObject<Subjekt>();
                    novak.NazevPrijmeni = "Novák";
                    // The journal lists this RČ as "700101/1234". The count of 3 new subjects
                    // shows the form with the slash still matches this stored subject.
                    novak.Rc = "7001011234";
                    novak.Ic = string.Empty;
                    rizeni = os.CreateObject<JournalRizeni>();
                    rizeni.SpisovaZnacka = "INS 1/2013";
                    // Svoboda is in the proceeding twice and is added once
                    foreach (string[] osoba in new[] { new[] { "Novák", "700101/1234", null }, new[] { "Stavby Morava s.r.o.", null, "27182818" },
                        new[] { "Bez RČ a IČ", null, null }, new[] { "Svoboda", "7504121234", null }, new[] { "Svoboda", "7504121234", null },
                        new[] { "Dvořák", "8001011234", null } })
                    {
                        JournalSubjekt js = os.CreateObject<JournalSubjekt>();
                        js.NazevOsoby = osoba[0];
                        js.Rc = osoba[1];
                        js.Ic = osoba[2];
                        // Rows with an IČ are legal persons, and the added subject keeps that
                        // kind, as asserted above.
                        js.DruhOsoby = osoba[2] != null ? DruhOsobyEnum.PravnickaOsoba : DruhOsobyEnum.FyzickaOsoba;
                        rizeni.Subjekty.Add(js);
                    }
                    JournalSubjektAdresa adresa = os.CreateObject<JournalSubjektAdresa>();
                    adresa.Ulice = "Cejl";
                    adresa.CisloPopisne = "12";
                    adresa.Mesto = "Brno";
                    // Only the company gets an address.
                    rizeni.Subjekty.Single(js => js.Ic == "27182818").Adresy.Add(adresa);
                    os.CommitChanges();
                }
            });
        }

        /// <summary>Sledovany subjekt (zkontrolovany) se zaznamem rizeni a jeho neprectenymi udalostmi.</summary>
        private static Subjekt Zaznam(IObjectSpace os, params string[] oddily)
        {
            Subjekt subjekt = os.CreateObject<Subjekt>();
            subjekt.NazevPrijmeni = "Novák";
            // The subject counts as already checked.
            subjekt.DatumPosledniKontroly = DateTime.Now;
            SubjektZaznam zaznam = os.CreateObject<SubjektZaznam>();
            zaznam.JournalRizeni = os.CreateObject<JournalRizeni>();
            subjekt.Zaznamy.Add(zaznam);
            foreach (string oddil in oddily)
            {
                SubjektZaznamUdalost udalost = os.CreateObject<SubjektZaznamUdalost>();
                udalost.JournalRizeniUdalost = os.CreateObject<JournalRizeniUdalost>();
                // Each event belongs to the record's proceeding and is not marked read.
                udalost.JournalRizeniUdalost.JournalRizeni = zaznam.JournalRizeni;
                udalost.JournalRizeniUdalost.Oddil = oddil;
                zaznam.UdalostiZaznamu.Add(udalost);
            }
            os.CommitChanges();
            return subjekt;
        }

        [Fact]
        public void MarkRead_MarksTheSelectedEventsAndTheSubject_MarkUnreadTurnsItBack()
        {
            ProgramApplication.Run(app =>
            {
                Window main = Navigate(app.MainWindow, "SubjektZaznamUdalost_ListView");
                ListView list = (ListView)main.View;
                DataGridView grid = ((DevExpress.ExpressApp.Win.Editors.GridListEditor)list.Editor).Grid;
                foreach (DataGridViewRow row in grid.Rows)
                    row.Selected = true;
                Execute(main, "saOznacitJakoPrectene");

                Subjekt subjekt = list.CollectionSource.List.Cast<SubjektZaznamUdalost>().First().SubjektZaznam.Subjekt;
                Assert.True(list.CollectionSource.List.Cast<SubjektZaznamUdalost>().All(u => u.Precteno));
                Assert.Equal(SubjektZaznamTypeEnum.MaZaznam, subjekt.SubjektZaznamType);
                // With nothing unread left in the selection, marking read is no longer offered.
                Assert.False(main.GetController<IRMonitor.Module.Win.Controllers.SubjektZaznamUdalostListViewController>().Actions["saOznacitJakoPrectene"].Active.ResultValue);

                // Only the first event is marked unread again; the second stays read.
                grid.Rows[1].Selected = false;
                Execute(main, "saOznacitJakoNeprectene");
                Assert.Equal(SubjektZaznamTypeEnum.MaZaznamNovaUdalost, subjekt.SubjektZaznamType);
                Assert.Equal(1, list.CollectionSource.List.Cast<SubjektZaznamUdalost>().Count(u => u.Precteno));
                using (IObjectSpace os = app.CreateObjectSpace())
                    Assert.Equal(1, os.GetObjects<SubjektZaznamUdalost>().Count(u => u.Precteno));
                Assert.Empty(app.Errors);
            }, app =>
            {
                using (IObjectSpace os = app.CreateObjectSpace())
                    Zaznam(os, "A-1", "A-2");
            });
        }

        [Fact]
        public void DeleteEvents_AfterConfirmationDeletesEveryEventAndRefreshesTheList()
        {
            ProgramApplication.Run(app =>
            {
                Window main = Navigate(app.MainWindow, "SubjektZaznamUdalost_ListView");
                Assert.Equal(2, ((ListView)main.View).CollectionSource.List.Count);
                // The timer in Execute answers the confirmation Yes.
                Execute(main, "saOdstranitVseUd");

                Assert.Equal(new[] { "Odstranit události: Opravdu chcete odstranit všchny události insolvenčních řízení? Události budou při novém ověření subjektů opět staženy ze serveru." }, messages);
                Assert.Empty(((ListView)main.View).CollectionSource.List);
                using (IObjectSpace os = app.CreateObjectSpace())
                {
                    Assert.Empty(os.GetObjects<JournalRizeniUdalost>());
                    // Only the events are removed; the subject's record stays.
                    Assert.Single(os.GetObjects<SubjektZaznam>());
                }
                Assert.Empty(app.Errors);
            }, app =>
            {
                using (IObjectSpace os = app.CreateObjectSpace())
                    Zaznam(os, "A-1", "A-2");
            });
        }

        [Fact]
        public void ShowOnMap_OpensTheAddressOfTheSubjectAndOfTheJournalSubjectInTheBrowser()
        {
            string folder = Path.Combine(Path.GetTempPath(), "wintests-map-" + Guid.NewGuid().ToString("N"));
            string path = Environment.GetEnvironmentVariable("PATH");
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, "xdg-open"), "#!/bin/sh\necho \"$1\" >> \"" + Path.Combine(folder, "otevreno") + "\"\n");
            System.Diagnostics.Process.Start("chmod", "+x \"" + Path.Combine(folder, "xdg-open") + "\"").WaitForExit();
            // PATH is process-wide and is restored in finally. The ':' separator and chmod assume
            // a Unix-like system.
            Environment.SetEnvironmentVariable("PATH", folder + ":" + path);
            try
            {
                Subjekt subjekt = null;
                JournalRizeni rizeni = null;
                ProgramApplication.Run(app =>
                {
                    Window detail = Open(Navigate(app.MainWindow, "Subjekt_ListView"), subjekt);
                    Execute(((DevExpress.ExpressApp.Win.Editors.DetailPropertyEditor)((DetailView)detail.View).FindItem("SubjektAdresa")).Frame, "saUkazatNaMape");
                    Window journalDetail = Open(Navigate(app.MainWindow, "JournalRizeni_ListView"), rizeni);
                    Window journalSubjekt = Open(Nested<JournalSubjekt>(journalDetail, "Subjekty", js => true), rizeni.Subjekty[0]);
                    Execute(Nested<JournalSubjektAdresa>(journalSubjekt, "Adresy", a => true), "saJSAPopupUkazatNaMape");

                    string otevreno = Path.Combine(folder, "otevreno");
                    // The URL is opened in a separate process, so the file is polled until both
                    // URLs are in it.
                    Assert.True(ProgramApplication.WaitFor(() => File.Exists(otevreno) && File.ReadAllLines(otevreno).Length == 2));
                    // The address is street and number, city, then the postal code without its
                    // space, encoded as UTF-8 with "+" for spaces. The journal address has no
                    // postal code.
                    Assert.Equal(new[] { "http://maps.google.cz?q=Na+Po%c5%99%c3%ad%c4%8d%c3%ad+8%2c+Praha%2c+11000&t=k&z=18",
                        "http://maps.google.cz?q=Cejl+12%2c+Brno&t=k&z=18" }, File.ReadAllLines(otevreno));
                    Assert.Empty(app.Errors);
                }, app =>
                {
                    using (IObjectSpace os = app.CreateObjectSpace())
                    {
                        subjekt = os.CreateObject<Subjekt>();
                        subjekt.DruhOsoby = DruhOsobySubjektEnum.PravnickaOsoba;
                        subjekt.SubjektAdresa = os.CreateObject<SubjektAdresa>();
                        subjekt.SubjektAdresa.Ulice = "Na Poříčí";
                        subjekt.SubjektAdresa.CisloPopisne = "8";
                        subjekt.SubjektAdresa.Mesto = "Praha";
                        subjekt.SubjektAdresa.Psc = "110 00";
                        rizeni = os.CreateObject<JournalRizeni>();
                        JournalSubjekt js = os.CreateObject<JournalSubjekt>();
                        rizeni.Subjekty.Add(js);
                        JournalSubjektAdresa adresa = os.CreateObject<JournalSubjektAdresa>();
                        adresa.Ulice = "Cejl";
                        adresa.CisloPopisne = "12";
                        adresa.Mesto = "Brno";
                        js.Adresy.Add(adresa);
                        os.CommitChanges();
                    }
                });
            }
            finally
            {
                Environment.SetEnvironmentVariable("PATH", path);
                Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void WithoutOuInLicence_UnitsCannotBeEditedOrAdded()
        {
            ProgramApplication.Run(app =>
            {
                Window main = app.MainWindow;
                main.SetView(app.CreateListView(app.CreateObjectSpace(), typeof(OrganizacniJednotka), true));
                // The licence saved in the constructor carries no Ou parameter, so units are
                // read-only.
                Assert.False(main.View.AllowEdit.ResultValue);
                Assert.False(main.View.AllowNew.ResultValue);
                Assert.Empty(app.Errors);
            });
        }

        [Fact]
        public void UnreadEvents_AreColouredExceptTheSelectedRow()
        {
            ProgramApplication.Run(app =>
            {
                ListView list = (ListView)Navigate(app.MainWindow, "SubjektZaznamUdalost_ListView").View;
                DataGridView grid = ((DevExpress.ExpressApp.Win.Editors.GridListEditor)list.Editor).Grid;
                // Both events are unread, and only row 0 stays unselected.
                grid.Rows[1].Selected = true;
                grid.Rows[0].Selected = false;

                // The unselected unread row gets the colour, while the selected one keeps the
                // default Color.Empty.
                Assert.Equal(new[] { System.Drawing.Color.FromArgb(0xFF, 0xDC, 0xDC), System.Drawing.Color.Empty },
                    grid.Rows.Cast<DataGridViewRow>().Select(r => r.DefaultCellStyle.BackColor));
            }, app =>
            {
                using (IObjectSpace os = app.CreateObjectSpace())
                    Zaznam(os, "A-1", "A-2");
            });
        }

        /// <summary>Zmeni nebo prida parametr edice PRO ulozene licence.</summary>
        private static void ChangeLicence(string parameter, string value)
        {
            LicensesDS ds = ClientLicenseHelper.Licenses;
            // Only the PRO edition is changed. A missing parameter is added as a new parameter of
            // the first product.
            LicensesDS.ProduktEdiceRow pro = ds.ProduktEdice.Cast<LicensesDS.ProduktEdiceRow>().Single(e => e.Kod == "PRO");
            LicensesDS.ProduktEdiceHodnotaParametruRow row = pro.GetProduktEdiceHodnotaParametruRows().SingleOrDefault(r => r.ProduktParametrRow.Kod == parameter);
            if (row != null)
                row["Hodnota"] = value;
            else
                ds.ProduktEdiceHodnotaParametru.AddProduktEdiceHodnotaParametruRow(Guid.NewGuid(), pro, ds.ProduktParametr.AddProduktParametrRow(Guid.NewGuid(), parameter, parameter, (LicensesDS.ProduktRow)ds.Produkt.Rows[0]), value);
            // Save writes the changed licence, and Reload makes the helper read it back before the
            // program starts.
            ClientLicenseHelper.Save();
            ClientLicenseHelper.Reload();
        }
    }
}
