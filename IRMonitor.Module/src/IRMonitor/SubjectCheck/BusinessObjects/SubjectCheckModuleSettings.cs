/*
 * Holds one persistent XPO settings record for subject checks, bound to the Session passed to its
 * constructor. It covers automatic checking and its interval, progress and result display, and one
 * flag with one score for each compared field. Name and address each switch between a normalized
 * check and per-field checks. It also holds linked event types and proceeding states, e-mail
 * alerts and update download. Setters go through SetPropertyValue, whose change notification lets
 * XAF re-run the class-level Appearance criteria and the save rules. CustomAttribute AllowDelete
 * False stops the record being deleted from the UI.
 */
using DevExpress.Xpo;
using DevExpress.Data.Filtering;
using DevExpress.Persistent.Base;
using DevExpress.Persistent.BaseImpl;
using DevExpress.Persistent.Validation;
using System.ComponentModel;
using TorvoVan.LS.Client.Helpers;
using DevExpress.ExpressApp.ConditionalAppearance;
using DisplayNameAttribute = DevExpress.Xpo.DisplayNameAttribute;

namespace IRMonitor.SubjectCheck.BusinessObjects
{
    // Settings object for automatic subject checks. The Appearance rules below only disable
    // editors, they never clear values, so a disabled score keeps whatever was stored and the
    // checking code must test the matching flag itself.
    [ImageName("system-software-update")]
    [System.ComponentModel.DisplayName("Nastavení kontroly subjektů")]
    [Appearance("DisableMins", TargetItems = "Minuty", Enabled = false, Criteria = "!AutomatickyKontrolovat")]
    [Appearance("DisableDZ", TargetItems = "VysledekDelkaZobrazeni", Enabled = false, Criteria = "NezobrazovatVysledek")]
    [Appearance("DisableIC", TargetItems = "KontrolaIcRcScore", Enabled = false, Criteria = "!KontrolaIcRc")]
    [Appearance("DisableJM", TargetItems = "KontrolaJmeno,KontrolaJmenoScore,KontrolaNazev,KontrolaNazevScore", Enabled = false, Criteria = "KontrolaJmenoNazevNorm")]
    [Appearance("DisableJM2", TargetItems = "KontrolaJmenoNazevNormScore", Enabled = false, Criteria = "!KontrolaJmenoNazevNorm")]

    [Appearance("DisableJmeno", TargetItems = "KontrolaJmenoScore", Enabled = false, Criteria = "!KontrolaJmeno")]
    [Appearance("DisableNazev", TargetItems = "KontrolaNazevScore", Enabled = false, Criteria = "!KontrolaNazev")]
    [Appearance("DisableDatum", TargetItems = "KontrolaDatumNarozeniScore", Enabled = false, Criteria = "!KontrolaDatumNarozeni")]

    [Appearance("DisableAdresa", TargetItems = "KontrolaAdresyNorm,KontrolaAdresyNormScore", Enabled = false, Criteria = "!KontrolaAdresy")]
    [Appearance("DisableAdresa2", TargetItems = "KontrolaAdresyNormScore", Enabled = false, Criteria = "!KontrolaAdresyNorm")]
    [Appearance("DisableUlice", TargetItems = "KontrolaUliceScore", Enabled = false, Criteria = "!KontrolaUlice")]
    [Appearance("DisableMesto", TargetItems = "KontrolaMestoScore", Enabled = false, Criteria = "!KontrolaMesto")]
    [Appearance("DisablePsc", TargetItems = "KontrolaPscScore", Enabled = false, Criteria = "!KontrolaPsc")]
    [Appearance("DisableCP", TargetItems = "KontrolaCpScore", Enabled = false, Criteria = "!KontrolaCp")]

    [Appearance("DisableAddr", TargetItems = "KontrolaUlice,KontrolaUliceScore,KontrolaMesto,KontrolaMestoScore,KontrolaPsc,KontrolaPscScore,KontrolaCp,KontrolaCpScore", Enabled = false, Criteria = "!KontrolaAdresy")]
    [Appearance("DisableAddr2", TargetItems = "KontrolaUlice,KontrolaUliceScore,KontrolaMesto,KontrolaMestoScore,KontrolaPsc,KontrolaPscScore,KontrolaCp,KontrolaCpScore", Enabled = false, Criteria = "KontrolaAdresyNorm")]

    [Appearance("DisableMails", TargetItems = "EmailoveAdresy", Enabled = false, Criteria = "!OdeslatUpozorneniEmailem")]

    [CustomAttribute("AllowDelete","False")]    
    public class SubjectCheckModuleSettings : BaseObject
    {
        // XPO creates and loads the object through this Session constructor. Without an
        // AfterConstruction override, a new record starts with every flag false, every number 0
        // and EmailoveAdresy null. For example, a new record saves with Minuty 0, because the
        // RuleRange only applies when AutomatickyKontrolovat is true.
        public SubjectCheckModuleSettings(Session session)
            : base(session)
        {
        }


        // ImmediatePostData on the flags sends each change at once, so the Appearance criteria
        // that depend on it are evaluated again without waiting for the editor to lose focus.
        private bool automatickyKontrolovat;
        // This one flag drives three things: DisableMins greys Minuty, the RuleRange on Minuty
        // applies only while it is true, and CheckLicenceType reads it. Example: if
        // USE_SIMPLE_MODE returns "0" and this is true, CheckLicenceType is false and the save is
        // rejected.
        [DisplayName("Automaticky kontrolovat")]
        [ImmediatePostData]
        public bool AutomatickyKontrolovat
        {
            get { return automatickyKontrolovat; }
            // SetPropertyValue stores the value in the field and raises the change notification,
            // which XPO uses to mark the object modified and ImmediatePostData uses to refresh
            // appearance.
            set { SetPropertyValue("AutomatickyKontrolovat", ref automatickyKontrolovat, value); }
        }
        private bool zkontrolovatSubjektyPoStartu;
        // No Appearance rule, validation or ImmediatePostData refers to this flag, so it can be
        // true while AutomatickyKontrolovat is false; this class does not link the two.
        [DisplayName("Automaticky zkontrolovat subjekty po spuštění aplikace")]
        public bool ZkontrolovatSubjektyPoStartu
        {
            get { return zkontrolovatSubjektyPoStartu; }
            set { SetPropertyValue("ZkontrolovatSubjektyPoStartu", ref zkontrolovatSubjektyPoStartu, value); }
        }

        // Validation on save fails when this returns false: the licence parameter USE_SIMPLE_MODE
        // equals "0" and automatic checking is enabled. UsedProperties marks both editors when the
        // rule fails.
        [RuleFromBoolProperty(null, DefaultContexts.Save, UsedProperties = "AutomatickyKontrolovat,Minuty", CustomMessageTemplate = "Používáte serverovou kontrolu subjektů, která běží automaticky na straně serveru. V aplikaci tak není možné provádět automatickou kontrolu subjektů.")]
        [NonPersistent, VisibleInDetailView(false), VisibleInListView(false), VisibleInLookupListView(false)]
        public bool CheckLicenceType
        {
            // Any USE_SIMPLE_MODE value other than "0" passes, as does switching automatic
            // checking off.
            get { return (ClientLicenseHelper.GetParameterValue("USE_SIMPLE_MODE") != "0" || !AutomatickyKontrolovat); }
        }


        // The interval is in minutes and must be 15 to 100000 when saved with automatic checking
        // on; while it is off, the interval is not used and not checked.
        private int minuty;
        // Example with automatic checking on: 14 fails on save and 15 passes. When the flag is off
        // the editor is greyed, but a number entered earlier stays stored.
        [DisplayName("Minuty")]
        [RuleRange(null, DefaultContexts.Save, 15, 100000, CustomMessageTemplate = "Perioda kontroly subjektů musí být minimálně 15 minut.", TargetCriteria = "AutomatickyKontrolovat")]
        public int Minuty
        {
            get { return minuty; }
            set { SetPropertyValue("Minuty", ref minuty, value); }
        }

        private bool nezobrazovatPrubeh;
        // Nothing in this class reacts to this flag; it has no ImmediatePostData and no Appearance
        // rule.
        [DisplayName("Nezobrazovat průběh")]
        public bool NezobrazovatPrubeh
        {
            get { return nezobrazovatPrubeh; }
            set { SetPropertyValue("NezobrazovatPrubeh", ref nezobrazovatPrubeh, value); }
        }

        private bool nezobrazovatVysledek;
        // The sense here is the reverse of most flags: setting it to true greys
        // VysledekDelkaZobrazeni, because the DisableDZ criteria is not negated.
        [DisplayName("Nezobrazovat výsledek")]
        [ImmediatePostData]
        public bool NezobrazovatVysledek
        {
            get { return nezobrazovatVysledek; }
            set { SetPropertyValue("NezobrazovatVysledek", ref nezobrazovatVysledek, value); }
        }

        // Validation sets no range here. The editor is disabled when NezobrazovatVysledek is set,
        // but the stored value stays.
        private int vysledekDelkaZobrazeni;
        [DisplayName("Délka zobrazení výsledku")]
        public int VysledekDelkaZobrazeni
        {
            get { return vysledekDelkaZobrazeni; }
            set { SetPropertyValue("VysledekDelkaZobrazeni", ref vysledekDelkaZobrazeni, value); }
        }

        private int score;
        // No Appearance rule targets Score and no validation bounds it, so it is always editable
        // and accepts any int, negatives included.
        [DisplayName("Score")]
        public int Score
        {
            get { return score; }
            set { SetPropertyValue("Score", ref score, value); }
        }

        private bool kontrolaIcRc;
        // While false, DisableIC greys KontrolaIcRcScore. As with every score below, the number is
        // only disabled, not reset.
        [DisplayName("Kontrola IČ / RČ")]
        [ImmediatePostData]
        public bool KontrolaIcRc
        {
            get { return kontrolaIcRc; }
            set { SetPropertyValue("KontrolaIcRc", ref kontrolaIcRc, value); }
        }

        private int kontrolaIcRcScore;
        [DisplayName("Kontrola IČ / RČ score")]
        public int KontrolaIcRcScore
        {
            get { return kontrolaIcRcScore; }
            set { SetPropertyValue("KontrolaIcRcScore", ref kontrolaIcRcScore, value); }
        }

        private bool kontrolaJmenoNazevNorm;
        // Picks the name-check mode. When true, DisableJM greys KontrolaJmeno, KontrolaNazev and
        // both their scores, and DisableJM2 enables the normalized score. When false, the
        // normalized score is greyed. The per-field flags keep their stored values in either mode,
        // so code reading them must check this flag first.
        [DisplayName("Kontrola jména a názvu společnosti - normalizovaný tvar")]
        [ImmediatePostData]
        public bool KontrolaJmenoNazevNorm
        {
            get { return kontrolaJmenoNazevNorm; }
            set { SetPropertyValue("KontrolaJmenoNazevNorm", ref kontrolaJmenoNazevNorm, value); }
        }

        private int kontrolaJmenoNazevNormScore;
        [DisplayName("Kontrola jména a názvu společnosti score")]
        public int KontrolaJmenoNazevNormScore
        {
            get { return kontrolaJmenoNazevNormScore; }
            set { SetPropertyValue("KontrolaJmenoNazevNormScore", ref kontrolaJmenoNazevNormScore, value); }
        }

        private bool kontrolaJmeno;
        // Two rules act on KontrolaJmenoScore: DisableJmeno when this is false and DisableJM when
        // the normalized mode is on. The score is editable only with KontrolaJmeno true and
        // KontrolaJmenoNazevNorm false.
        [DisplayName("Kontrola jména")]
        [ImmediatePostData]
        public bool KontrolaJmeno
        {
            get { return kontrolaJmeno; }
            set { SetPropertyValue("KontrolaJmeno", ref kontrolaJmeno, value); }
        }

        private int kontrolaJmenoScore;
        [DisplayName("Kontrola jména score")]
        public int KontrolaJmenoScore
        {
            get { return kontrolaJmenoScore; }
            set { SetPropertyValue("KontrolaJmenoScore", ref kontrolaJmenoScore, value); }
        }

        private bool kontrolaNazev;
        // Works the same way as KontrolaJmeno, through DisableNazev and DisableJM, for
        // KontrolaNazevScore.
        [DisplayName("Kontrola názvu společnosti / příjmení")]
        [ImmediatePostData]
        public bool KontrolaNazev
        {
            get { return kontrolaNazev; }
            set { SetPropertyValue("KontrolaNazev", ref kontrolaNazev, value); }
        }

        private int kontrolaNazevScore;
        [DisplayName("Kontrola názvu společnosti / příjmení score")]
        public int KontrolaNazevScore
        {
            get { return kontrolaNazevScore; }
            set { SetPropertyValue("KontrolaNazevScore", ref kontrolaNazevScore, value); }
        }

        private bool kontrolaDatumNarozeni;
        // Only DisableDatum depends on this flag; the birth-date check is not affected by the name
        // or address mode switches.
        [DisplayName("Kontrola data narození")]
        [ImmediatePostData]
        public bool KontrolaDatumNarozeni
        {
            get { return kontrolaDatumNarozeni; }
            set { SetPropertyValue("KontrolaDatumNarozeni", ref kontrolaDatumNarozeni, value); }
        }

        private int kontrolaDatumNarozeniScore;
        [DisplayName("Kontrola data narození score")]
        public int KontrolaDatumNarozeniScore
        {
            get { return kontrolaDatumNarozeniScore; }
            set { SetPropertyValue("KontrolaDatumNarozeniScore", ref kontrolaDatumNarozeniScore, value); }
        }

        private bool kontrolaUlice;
        // KontrolaUliceScore is governed by three rules: DisableUlice, DisableAddr and
        // DisableAddr2. Example: with KontrolaAdresy true, KontrolaAdresyNorm false and this flag
        // true, the score is editable. Switching KontrolaAdresyNorm to true greys both this flag
        // and the score.
        [DisplayName("Kontrola ulice")]
        [ImmediatePostData]
        public bool KontrolaUlice
        {
            get { return kontrolaUlice; }
            set { SetPropertyValue("KontrolaUlice", ref kontrolaUlice, value); }
        }
        
        private int kontrolaUliceScore;
        [DisplayName("Kontrola ulice score")]
        public int KontrolaUliceScore
        {
            get { return kontrolaUliceScore; }
            set { SetPropertyValue("KontrolaUliceScore", ref kontrolaUliceScore, value); }
        }

        private bool kontrolaMesto;
        // Follows the KontrolaUlice pattern: DisableMesto, DisableAddr and DisableAddr2 all act on
        // the score.
        [DisplayName("Kontrola města")]
        [ImmediatePostData]
        public bool KontrolaMesto
        {
            get { return kontrolaMesto; }
            set { SetPropertyValue("KontrolaMesto", ref kontrolaMesto, value); }
        }

        private int kontrolaMestoScore;
        [DisplayName("Kontrola města score")]
        public int KontrolaMestoScore
        {
            get { return kontrolaMestoScore; }
            set { SetPropertyValue("KontrolaMestoScore", ref kontrolaMestoScore, value); }
        }

        private bool kontrolaPsc;
        // Follows the KontrolaUlice pattern, with DisablePsc for its own score.
        [DisplayName("Kontrola PSČ")]
        [ImmediatePostData]
        public bool KontrolaPsc
        {
            get { return kontrolaPsc; }
            set { SetPropertyValue("KontrolaPsc", ref kontrolaPsc, value); }
        }

        private int kontrolaPscScore;
        [DisplayName("Kontrola PSČ score")]
        public int KontrolaPscScore
        {
            get { return kontrolaPscScore; }
            set { SetPropertyValue("KontrolaPscScore", ref kontrolaPscScore, value); }
        }

        private bool kontrolaCp;
        // Follows the KontrolaUlice pattern, with DisableCP for its own score.
        [DisplayName("Kontrola čísla domu")]
        [ImmediatePostData]
        public bool KontrolaCp
        {
            get { return kontrolaCp; }
            set { SetPropertyValue("KontrolaCp", ref kontrolaCp, value); }
        }

        private int kontrolaCpScore;
        [DisplayName("Kontrola čísla domu score")]
        public int KontrolaCpScore
        {
            get { return kontrolaCpScore; }
            set { SetPropertyValue("KontrolaCpScore", ref kontrolaCpScore, value); }
        }

        private bool kontrolaAdresy;
        // Master switch for address checks. While false, DisableAdresa greys KontrolaAdresyNorm
        // and its score, and DisableAddr greys all four field flags and their scores. Their stored
        // values remain, so KontrolaAdresyNorm can still read true with this flag off.
        [DisplayName("Kontrola adresy")]
        [ImmediatePostData]
        public bool KontrolaAdresy
        {
            get { return kontrolaAdresy; }
            set { SetPropertyValue("KontrolaAdresy", ref kontrolaAdresy, value); }
        }

        private bool kontrolaAdresyNorm;
        // With KontrolaAdresy on, true leaves only KontrolaAdresyNormScore editable, since
        // DisableAddr2 greys the four field checks. False greys that score through DisableAdresa2
        // and enables the field checks.
        [DisplayName("Kontrola adresy v normalizovaném tvaru")]
        [ImmediatePostData]
        public bool KontrolaAdresyNorm
        {
            get { return kontrolaAdresyNorm; }
            set { SetPropertyValue("KontrolaAdresyNorm", ref kontrolaAdresyNorm, value); }
        }

        private int kontrolaAdresyNormScore;
        // Like the other scores, no range rule applies; any int, including 0 or a negative number,
        // is saved as entered.
        [DisplayName("Kontrola adresy v normalizovaném tvaru score")]
        public int KontrolaAdresyNormScore
        {
            get { return kontrolaAdresyNormScore; }
            set { SetPropertyValue("KontrolaAdresyNormScore", ref kontrolaAdresyNormScore, value); }
        }

        // Many-to-many associations; the name strings have to match the Association attribute on
        // the JournalTypUdalosti and JournalStavRizeni side.
        [DisplayName("Typy událostí")]
        [Association("SubjectCheckModuleSettings-JournalTypUdalosti")]
        public XPCollection<IRMonitor.Module.BusinessObjects.JournalTypUdalosti> TypyUdalosti
        {
            // The string passed to GetCollection has to equal the property name, so renaming the
            // property means changing this string too. There is no setter; items are added or
            // removed on the returned collection.
            get { return GetCollection<IRMonitor.Module.BusinessObjects.JournalTypUdalosti>("TypyUdalosti"); }
        }

        [DisplayName("Stavy řízení")]
        [Association("SubjectCheckModuleSettings-JournalStavRizeni")]
        public XPCollection<IRMonitor.Module.BusinessObjects.JournalStavRizeni> StavyRizeni
        {
            // Same pattern as TypyUdalosti. The string must stay "StavyRizeni" to match the
            // property name.
            get { return GetCollection<IRMonitor.Module.BusinessObjects.JournalStavRizeni>("StavyRizeni"); }
        }

        private bool odeslatUpozorneniEmailem;
        // ImmediatePostData makes DisableMails re-evaluate at once. Turning this off greys
        // EmailoveAdresy but keeps its text.
        [DisplayName("Odeslat upozornění emailem")]
        [ImmediatePostData]
        public bool OdeslatUpozorneniEmailem
        {
            get { return odeslatUpozorneniEmailem; }
            set { SetPropertyValue("OdeslatUpozorneniEmailem", ref odeslatUpozorneniEmailem, value); }
        }

        // One string of at most 1024 characters holding every address. This class sets no
        // separator and no format check.
        private string emailoveAdresy;
        // No rule requires a value when OdeslatUpozorneniEmailem is true, so readers must handle
        // null or an empty string here.
        [DisplayName("Emailové adresy")]
        [Size(1024)]
        public string EmailoveAdresy
        {
            get { return emailoveAdresy; }
            set { SetPropertyValue("EmailoveAdresy", ref emailoveAdresy, value); }
        }

        private bool automatickyStahovatAktualizace;
        // Unlike AutomatickyKontrolovat, this flag has no Appearance rule or ImmediatePostData, so
        // AktualizaceMinuty stays editable whatever it is set to.
        [DisplayName("Automaticky stahovat aktualizace")]
        public bool AutomatickyStahovatAktualizace
        {
            get { return automatickyStahovatAktualizace; }
            set { SetPropertyValue("AutomatickyStahovatAktualizace", ref automatickyStahovatAktualizace, value); }
        }

        private int aktualizaceMinuty;
        // No range rule covers this interval, so any int, 0 and negatives included, passes
        // validation on save, unlike Minuty.
        [DisplayName("Aktualizace minuty")]
        public int AktualizaceMinuty
        {
            get { return aktualizaceMinuty; }
            set { SetPropertyValue("AktualizaceMinuty", ref aktualizaceMinuty, value); }
        }
        
        
    }
}
