/*
 * Matches the user's subjects against registry subjects and records matching proceedings and their
 * events on each subject. A single shared instance drives a Windows Forms timer from the main
 * window. Each tick reads the settings and may call StartCheckAllSubjects, which blocks
 * overlapping runs with an in-process flag and an activity row in the database. Zkontroluj loads
 * the enabled checks into a HashDataHolder, fills it with registry subjects, then searches it once
 * per user subject and writes records and events, committing in batches. Afterwards OdeslatEmail
 * mails the pending records, and an alert shows the three counts Zkontroluj returns.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using DevExpress.Data.Filtering;
using DevExpress.ExpressApp;
using DevExpress.Persistent.Base;
using DevExpress.XtraBars.Alerter;
using DevExpress.XtraEditors;
using DevExpress.XtraSplashScreen;
using DevExpress.XtraWaitForm;
using IRMonitor.JournalSync;
using IRMonitor.Module.BusinessObjects;
using IRMonitor.Module.Utilities;
using IRMonitor.SubjectCheck.BusinessObjects;

namespace IRMonitor.SubjectCheck
{
    /// <summary>
    /// Kontrola subjektů uživatele proti subjektům insolvenčního rejstříku: nalezená řízení a jejich
    /// události zapisuje do záznamů subjektu, výsledek ukáže a nové záznamy pošle emailem.
    /// </summary>
    public class SubjectChecker
    {
        /// <summary>
        /// Subject line of the single notification email that OdeslatEmail sends per check.
        /// </summary>
        private const string EMAIL_PREDMET = "IR Monitor - upozornění na záznamy v insolvenčním rejstříku";

        /// <summary>
        /// Created lazily on first access of Instance; the window controller and every other caller
        /// share this one object, so the timer and the running flag below are common to all of
        /// them.
        /// </summary>
        private static SubjectChecker instance;
        public static SubjectChecker Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new SubjectChecker();
                }
                return instance;
            }
        }

        /// <summary>
        /// True while StartCheckAllSubjects runs; needed because Application.DoEvents inside the
        /// check lets a timer tick or a user action call it again on the same thread.
        /// </summary>
        private bool probiha;
        /// <summary>
        /// Set when the timer starts and cleared after the first tick that found settings, so the
        /// check-on-start option applies once per start.
        /// </summary>
        private bool kontrolaPoStartu;
        /// <summary>
        /// Starts as the moment this instance is created, so an automatic check is first due Minuty
        /// minutes after that; it is reset at the end of every check attempt, whether or not the
        /// attempt succeeded.
        /// </summary>
        private DateTime posledniKontrola = DateTime.Now;
        /// <summary>
        /// Windows Forms timer, so ticks arrive on the UI thread and never run alongside the check
        /// on another thread; null while automatic checking is stopped.
        /// </summary>
        private Timer timer;
        /// <summary>
        /// One control is reused for every result alert, so when the display-length setting is zero
        /// or less, the AutoFormDelay set by an earlier check stays in effect.
        /// </summary>
        private AlertControl alertControl = new AlertControl();

        // jedna kontrolovana vlastnost: tabulka v HashDataHolder, hodnoty subjektu rejstriku a hledane hodnoty subjektu uzivatele
        private class Kontrola
        {
            public string Tabulka;
            public Func<JournalSubjekt, IEnumerable<object>> HodnotyRejstriku;
            public Func<Subjekt, object[]> HodnotySubjektu;
        }

        /// <summary>
        /// Smaže záznamy o probíhající kontrole, které v databázi zůstaly po pádu aplikace.
        /// </summary>
        public static void CleanSyncActivity()
        {
            // Uses its own object space and commits it, so the deletion is stored whatever the
            // caller's object space holds; every activity row is removed, not only the one this
            // run created.
            using (IObjectSpace os = ApplicationCore.ApplicationCore.Instance.CreateObjectSpace())
            {
                foreach (var activity in os.GetObjects<SubjectCheckModuleActivity>())
                {
                    activity.Delete();
                }
                os.CommitChanges();
            }
        }

        /// <summary>
        /// Spouští se jednou po startu aplikace (z hlavního vlákna): první tik přijde hned a zkontroluje subjekty,
        /// je-li zapnuto ZkontrolovatSubjektyPoStartu; další tiky každou minutu a při AutomatickyKontrolovat
        /// spustí kontrolu, když od poslední kontroly uplynulo Minuty minut. Nastavení se čte při každém tiku.
        /// </summary>
        public void StartAutomaticCheck()
        {
            // A call while the timer exists does nothing, so no second timer is added and the
            // startup check is not re-armed.
            if (timer != null)
            {
                return;
            }
            kontrolaPoStartu = true;
            timer = new Timer();
            // The first tick comes after one second; timer_Tick then switches the interval to one
            // minute.
            timer.Interval = 1000;
            timer.Tick += timer_Tick;
            timer.Start();
        }

        /// <summary>
        /// Zastaví automatickou kontrolu (zavřením hlavního okna).
        /// </summary>
        public void StopAutomaticCheck()
        {
            if (timer != null)
            {
                // Disposing stops the timer; setting it to null lets StartAutomaticCheck create a
                // fresh one and re-arm the startup check.
                timer.Dispose();
                timer = null;
            }
        }

        private void timer_Tick(object sender, EventArgs e)
        {
            // Assigned on every tick but only changes anything on the first one.
            timer.Interval = 60000;
            bool spustit;
            bool zobrazitPrubeh;
            using (IObjectSpace os = ApplicationCore.ApplicationCore.Instance.CreateObjectSpace())
            {
                var settings = os.GetObjects<SubjectCheckModuleSettings>().FirstOrDefault();
                // Without a settings object nothing runs and kontrolaPoStartu stays set, so the
                // startup check can still happen on a later tick once settings exist.
                if (settings == null)
                {
                    return;
                }
                // Example: with Minuty 30, a check that ended 29 minutes ago is not due; the tick
                // a minute later finds 30 minutes passed and starts one. With
                // AutomatickyKontrolovat off, only the startup case can start a check.
                spustit = (kontrolaPoStartu && settings.ZkontrolovatSubjektyPoStartu)
                    || (settings.AutomatickyKontrolovat && DateTime.Now >= posledniKontrola.AddMinutes(settings.Minuty));
                zobrazitPrubeh = !settings.NezobrazovatPrubeh;
            }
            // Cleared after the settings were read, whether or not a check starts.
            kontrolaPoStartu = false;
            if (spustit)
            {
                StartCheckAllSubjects(zobrazitPrubeh);
            }
        }

        /// <summary>
        /// Zkontroluje všechny subjekty uživatele. Běží v hlavním vlákně a mezi subjekty zpracovává zprávy okna;
        /// kontrola spuštěná během jiné kontroly (i v jiné instanci aplikace) se neprovede.
        /// </summary>
        public void StartCheckAllSubjects(bool zobrazitPrubeh)
        {
            // A nested call, such as a tick processed during DoEvents in a running check, returns
            // here before the try, so it leaves posledniKontrola and the flag untouched.
            if (probiha)
            {
                return;
            }
            // From here every exit passes the outer finally, which resets the flag, disposes the
            // wait form and updates posledniKontrola, including the early returns below.
            probiha = true;
            SplashScreenManager prubeh = null;
            try
            {
                using (IObjectSpace os = ApplicationCore.ApplicationCore.Instance.CreateObjectSpace())
                {
                    var settings = os.GetObjects<SubjectCheckModuleSettings>().FirstOrDefault();
                    if (settings == null)
                    {
                        return;
                    }
                    // An activity row means a check is under way in this or another application
                    // instance; the user is told only when progress display is on.
                    if (os.GetObjects<SubjectCheckModuleActivity>().Count > 0)
                    {
                        if (zobrazitPrubeh)
                        {
                            XtraMessageBox.Show("Kontrola subjektů již probíhá.", "Kontrola subjektů", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                        return;
                    }
                    // Committed before any work so that other instances see the row; the inner
                    // finally removes it again even when the check or the email fails.
                    os.CreateObject<SubjectCheckModuleActivity>();
                    os.CommitChanges();

                    try
                    {
                        if (zobrazitPrubeh)
                        {
                            // The wait form is created only when progress is shown; otherwise
                            // prubeh stays null and Zkontroluj skips the progress text.
                            prubeh = new SplashScreenManager(typeof(DemoWaitForm), new SplashFormProperties(null, false, true));
                            prubeh.ShowWaitForm();
                            prubeh.SetWaitFormCaption("Kontrola subjektů");
                            prubeh.SetWaitFormDescription("Prosím čekejte...");
                        }

                        // Returns checked subjects, new records and new events in that order,
                        // matching the three placeholders of the alert text below.
                        int[] pocty = Zkontroluj(os, settings, prubeh);

                        // Mailing comes after Zkontroluj has committed its results, so a failed
                        // email leaves the new records stored and still unsent for the next run.
                        if (settings.OdeslatUpozorneniEmailem && !StringHelper.IsNullOrEmpty(settings.EmailoveAdresy))
                        {
                            OdeslatEmail(os, settings.EmailoveAdresy);
                        }

                        if (!settings.NezobrazovatVysledek)
                        {
                            // The setting is in seconds and the control takes milliseconds: 5
                            // becomes 5000.
                            if (settings.VysledekDelkaZobrazeni > 0)
                            {
                                alertControl.AutoFormDelay = settings.VysledekDelkaZobrazeni * 1000;
                            }
                            alertControl.Show(null, new AlertInfo("Kontrola subjektů dokončena", string.Format(
                                "\r\nZkontrolováno subjektů: {0}\r\nNové záznamy v IR: {1}\r\nNové události: {2}\r\n\u00A0", pocty[0], pocty[1], pocty[2]), null));
                        }
                    }
                    finally
                    {
                        // Runs before the outer catch logs anything, so a failed check does not
                        // leave an activity row that would block later checks.
                        CleanSyncActivity();
                    }
                }
            }
            catch (Exception exc)
            {
                // Errors are always logged but shown only when progress display is on, so quiet
                // automatic checks fail without a dialog.
                Tracing.Tracer.LogError(exc);
                if (zobrazitPrubeh)
                {
                    XtraMessageBox.Show("Při kontrole subjektů nastala chyba:\r\n" + exc.Message, "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            finally
            {
                if (prubeh != null)
                {
                    prubeh.Dispose();
                }
                // Set even after an error or when another instance was running, so the next
                // automatic attempt waits another Minuty minutes.
                posledniKontrola = DateTime.Now;
                probiha = false;
            }
        }

        // vraci pocet zkontrolovanych subjektu, novych zaznamu a novych udalosti
        private int[] Zkontroluj(IObjectSpace os, SubjectCheckModuleSettings settings, SplashScreenManager prubeh)
        {
            // Selected proceeding states and event types, copied once into lists for the Contains
            // tests in the loops below.
            var stavy = settings.StavyRizeni.ToList();
            var typy = settings.TypyUdalosti.ToList();
            int noveZaznamy = 0;
            int noveUdalosti = 0;

            // The holder and its tables exist only for this call; each run rebuilds them from the
            // current registry data.
            using (HashDataHolder holder = new HashDataHolder())
            {
                // prepinace, ktere nastaveni vypina, zustavaji ulozene, proto se testuji i nadrazene prepinace
                var kontroly = new List<Kontrola>();
                if (settings.KontrolaIcRc)
                {
                    // tabulku "icrc" HashDataHolder prohledava sjednocenim: staci shoda IC nebo RC
                    Pridat(holder, kontroly, "icrc", settings.KontrolaIcRcScore,
                        js => new object[] { Cislo(js.Ic), Cislo(js.Rc) }, s => new object[] { Cislo(s.Ic), Cislo(s.Rc) });
                }
                // The combined name check replaces the separate name and surname checks; those run
                // only when it is off.
                if (settings.KontrolaJmenoNazevNorm)
                {
                    // jmeno i nazev v jedne tabulce: subjekt rejstriku musi mit obe hodnoty, v libovolnem poradi
                    Pridat(holder, kontroly, "jmenonazev", settings.KontrolaJmenoNazevNormScore,
                        js => new object[] { NazevNorm(js.NazevOsoby), JmenoNorm(js.Jmeno) }, s => new object[] { s.NazevPrijmeniNorm, s.JmenoNorm });
                }
                else
                {
                    if (settings.KontrolaJmeno)
                    {
                        Pridat(holder, kontroly, "jmeno", settings.KontrolaJmenoScore,
                            js => new object[] { JmenoNorm(js.Jmeno) }, s => new object[] { s.JmenoNorm });
                    }
                    if (settings.KontrolaNazev)
                    {
                        Pridat(holder, kontroly, "nazev", settings.KontrolaNazevScore,
                            js => new object[] { NazevNorm(js.NazevOsoby) }, s => new object[] { s.NazevPrijmeniNorm });
                    }
                }
                if (settings.KontrolaDatumNarozeni)
                {
                    Pridat(holder, kontroly, "datumnarozeni", settings.KontrolaDatumNarozeniScore,
                        js => new object[] { Datum(js.DatumNarozeni) }, s => new object[] { Datum(s.DatumNarozeni) });
                }
                // The whole-address check replaces the four part checks below, which run only when
                // it is off.
                if (settings.KontrolaAdresy && settings.KontrolaAdresyNorm)
                {
                    // vsechny casti adresy subjektu musi byt mezi castmi nektere adresy subjektu rejstriku
                    Pridat(holder, kontroly, "adresa", settings.KontrolaAdresyNormScore,
                        js => StringHelper.GetJournalAddressString(js).Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries),
                        s => StringHelper.GetAddressElements(s).ToArray<object>());
                }
                else if (settings.KontrolaAdresy)
                {
                    if (settings.KontrolaUlice)
                    {
                        PridatCastAdresy(holder, kontroly, "ulice", settings.KontrolaUliceScore, a => a.Ulice, a => a.Ulice);
                    }
                    if (settings.KontrolaMesto)
                    {
                        PridatCastAdresy(holder, kontroly, "mesto", settings.KontrolaMestoScore, a => a.Mesto, a => a.Mesto);
                    }
                    if (settings.KontrolaPsc)
                    {
                        PridatCastAdresy(holder, kontroly, "psc", settings.KontrolaPscScore, a => a.Psc, a => a.Psc);
                    }
                    if (settings.KontrolaCp)
                    {
                        PridatCastAdresy(holder, kontroly, "cp", settings.KontrolaCpScore, a => a.CisloPopisne, a => a.CisloPopisne);
                    }
                }

                // veritele a insolvencni spravci se nekontroluji
                int i = 0;
                foreach (JournalSubjekt js in os.GetObjects<JournalSubjekt>(CriteriaOperator.Parse("Veritel = ? AND InsolvencniSpravce = ?", false, false)))
                {
                    // Every registry subject is added to every enabled table under each of its
                    // values, with the subject itself as the stored key that Search later returns.
                    foreach (Kontrola kontrola in kontroly)
                    {
                        // kazda hodnota jen jednou, aby se skore subjektu nepricitalo vickrat
                        foreach (object hodnota in kontrola.HodnotyRejstriku(js).Distinct())
                        {
                            holder.AddData(kontrola.Tabulka, js, hodnota);
                        }
                    }
                    // Pumps window messages every 500 registry subjects, for example after the
                    // 500th and the 1000th of 1200, so the UI keeps responding while loading.
                    if (++i % 500 == 0)
                    {
                        Application.DoEvents();
                    }
                }

                // Subjects are fetched once; Count gives the total for the progress text and the
                // returned tally.
                var subjekty = os.GetObjects<Subjekt>();
                i = 0;
                foreach (Subjekt subjekt in subjekty)
                {
                    i++;
                    if (prubeh != null)
                    {
                        prubeh.SetWaitFormDescription(string.Format("Subjekt {0} z {1}", i, subjekty.Count));
                    }
                    // Messages are pumped once per user subject, which is why probiha guards
                    // against re-entry.
                    Application.DoEvents();

                    // nejvyssi skore kazdeho nalezeneho rizeni ve vybranem stavu
                    var rizeni = new Dictionary<JournalRizeni, int>();
                    // One search item per enabled check, in the same order the tables were
                    // created, carrying the user subject's values for that table.
                    var hledani = kontroly.Select(k => new HashDataHolder.SearchItem(k.Tabulka, k.HodnotySubjektu(subjekt))).ToArray();
                    // Each result pairs a registry subject with its score, and settings.Score is
                    // passed as the threshold; several registry subjects can lead to the same
                    // proceeding.
                    foreach (var nalez in holder.Search(settings.Score, hledani))
                    {
                        foreach (JournalRizeni r in ((JournalSubjekt)nalez.Key).RizeniSubjektu)
                        {
                            // Keeps the best score per proceeding: if registry subjects scoring 60
                            // and 80 share proceeding R, R ends with 80. Proceedings in unselected
                            // states are skipped.
                            if (stavy.Contains(r.StavRizeni) && (!rizeni.ContainsKey(r) || rizeni[r] < nalez.Value))
                            {
                                rizeni[r] = nalez.Value;
                            }
                        }
                    }

                    foreach (var par in rizeni)
                    {
                        // Records are keyed by proceeding, so a repeated check updates the
                        // existing record instead of adding a second one; records whose proceeding
                        // no longer matches are left untouched.
                        SubjektZaznam zaznam = subjekt.Zaznamy.FirstOrDefault(z => z.JournalRizeni == par.Key);
                        bool novyZaznam = zaznam == null;
                        if (novyZaznam)
                        {
                            zaznam = os.CreateObject<SubjektZaznam>();
                            zaznam.JournalRizeni = par.Key;
                            subjekt.Zaznamy.Add(zaznam);
                            noveZaznamy++;
                        }
                        // Overwritten on every run with the current best score, so it can go down
                        // as well as up.
                        zaznam.Score = par.Value;

                        int nove = 0;
                        foreach (JournalRizeniUdalost udalost in par.Key.UdalostiInsolvencnihoRizeni)
                        {
                            // Only selected event types not yet attached to this record are added,
                            // so each event appears once per record across runs.
                            if (typy.Contains(udalost.TypUdalosti) && !zaznam.UdalostiZaznamu.Any(u => u.JournalRizeniUdalost == udalost))
                            {
                                SubjektZaznamUdalost zaznamUdalost = os.CreateObject<SubjektZaznamUdalost>();
                                zaznamUdalost.JournalRizeniUdalost = udalost;
                                zaznam.UdalostiZaznamu.Add(zaznamUdalost);
                                nove++;
                            }
                        }
                        // nova udalost je neprectena, takze i zaznam bude neprecteny
                        if (novyZaznam || nove > 0)
                        {
                            zaznam.UpdatePrectenoFlag();
                        }
                        noveUdalosti += nove;
                    }

                    // Set for every checked subject, matched or not.
                    subjekt.DatumPosledniKontroly = DateTime.Now;
                    subjekt.UpdateZaznamType();
                    subjekt.Save();
                    // Commits every 50 subjects to keep each commit small; with 120 subjects,
                    // commits happen after 50 and 100, and the final commit stores the last 20.
                    if (i % 50 == 0)
                    {
                        os.CommitChanges();
                    }
                }
                os.CommitChanges();
                // The first count is the number of user subjects, not of matches.
                return new[] { subjekty.Count, noveZaznamy, noveUdalosti };
            }
        }

        private static void Pridat(HashDataHolder holder, List<Kontrola> kontroly, string tabulka, int score,
            Func<JournalSubjekt, IEnumerable<object>> hodnotyRejstriku, Func<Subjekt, object[]> hodnotySubjektu)
        {
            // The table is created with its score before any registry values are added to it, and
            // the list entry pairs its name with the two value projections.
            holder.CreateDataTable(tabulka, score);
            kontroly.Add(new Kontrola { Tabulka = tabulka, HodnotyRejstriku = hodnotyRejstriku, HodnotySubjektu = hodnotySubjektu });
        }

        private static void PridatCastAdresy(HashDataHolder holder, List<Kontrola> kontroly, string tabulka, int score,
            Func<JournalSubjektAdresa, string> castRejstriku, Func<SubjektAdresa, string> castSubjektu)
        {
            // The registry side gives one normalized value per address of the registry subject;
            // the user subject gives a single value, null when it has no address. Both go through
            // Norm, so both sides are normalized the same way.
            Pridat(holder, kontroly, tabulka, score,
                js => js.Adresy.Select(a => (object)Norm(castRejstriku(a))),
                s => new object[] { s.SubjektAdresa == null ? null : Norm(castSubjektu(s.SubjektAdresa)) });
        }

        // IC a RC jako v Subjekt: bez mezer, lomitka a uvodnich nul
        private static string Cislo(string cislo)
        {
            // Example: "012 345/678" loses the space and the slash to become "012345678", then its
            // leading zero to become "12345678"; null stays null.
            return cislo == null ? null : cislo.Replace(" ", "").Replace("\u00A0", "").Replace("/", "").TrimStart('0');
        }

        // jmeno a nazev normalizovane stejne jako Subjekt.JmenoNorm a Subjekt.NazevPrijmeniNorm
        private static string JmenoNorm(string jmeno)
        {
            // Same chain as Norm, but the value first passes through ValueOrEmptyString, which
            // Norm does not use.
            return StringHelper.RemoveInvalidChars(StringHelper.RemoveDiacritics(StringHelper.ValueOrEmptyString(jmeno)));
        }

        private static string NazevNorm(string nazev)
        {
            // Firm names use RemoveInvalidCharsFromFirmName alone, without the RemoveDiacritics
            // step of JmenoNorm.
            return StringHelper.RemoveInvalidCharsFromFirmName(StringHelper.ValueOrEmptyString(nazev));
        }

        private static string Norm(string text)
        {
            // Used for address parts on both sides; the input goes to the helpers as given,
            // without ValueOrEmptyString.
            return StringHelper.RemoveInvalidChars(StringHelper.RemoveDiacritics(text));
        }

        // nevyplnene datum se nehleda
        private static object Datum(DateTime datum)
        {
            // The time part is dropped, so a value with a time of day matches the same day at
            // midnight.
            return datum == DateTime.MinValue ? null : (object)datum.Date;
        }

        /// <summary>
        /// Pošle jeden email se záznamy, které ještě odeslány nebyly, změnily stav řízení nebo mají neodeslané
        /// události; text každého záznamu vyplní MailCompositor podle předlohy. Odeslané záznamy a události označí.
        /// </summary>
        private static void OdeslatEmail(IObjectSpace os, string adresy)
        {
            // Ignored records are excluded in the query, and the rest is filtered in memory: never
            // sent, proceeding state changed since the last email, or anything in
            // EmailUdalostiZaznamu.
            var zaznamy = os.GetObjects<SubjektZaznam>(CriteriaOperator.Parse("!Ignorovat")).Where(z =>
                !z.EmailOdeslan || z.EmailOdeslanStavRizeni != z.JournalRizeni.StavRizeni || z.EmailUdalostiZaznamu.Count > 0).ToList();
            if (zaznamy.Count == 0)
            {
                return;
            }

            string predloha;
            // The template is read from the assembly's embedded resource on each call.
            using (var reader = new StreamReader(typeof(SubjectChecker).Assembly.GetManifestResourceStream("IRMonitor.SubjectCheck.EmailZaznam.txt")))
            {
                predloha = reader.ReadToEnd();
            }
            var text = new StringBuilder();
            foreach (SubjektZaznam zaznam in zaznamy)
            {
                text.Append(MailCompositor.ParseText(predloha, zaznam));
            }

            // Marks are set only after SendMail returns, so if sending throws, nothing is marked
            // and the records qualify again on the next run.
            WSJournalSynchronizer.SendMail(adresy, EMAIL_PREDMET, text.ToString());

            foreach (SubjektZaznam zaznam in zaznamy)
            {
                zaznam.EmailOdeslan = true;
                // Remembering the state that was sent lets the filter above pick the record again
                // when the proceeding state later changes.
                zaznam.EmailOdeslanStavRizeni = zaznam.JournalRizeni.StavRizeni;
                foreach (SubjektZaznamUdalost udalost in zaznam.UdalostiZaznamu)
                {
                    // Every event of the record is marked, not only those added since the last
                    // email.
                    udalost.EmailOdeslan = true;
                }
            }
            // Stores the marks in the same object space the check used.
            os.CommitChanges();
        }
    }
}
