/*
 * Links a Subjekt to a JournalRizeni and owns the SubjektZaznamUdalost records of that link, along
 * with a score and read and e-mail flags. The per-section collections split the owned events by
 * the OddilFixed letter of their JournalRizeniUdalost. EmailUdalostiZaznamu queries the events
 * whose e-mail has not been sent. Read state flows upward: each event's Precteno setter calls
 * UpdatePrectenoFlag, which recomputes this record's Precteno from all its events, and the list
 * appearance rule highlights records whose flag is false.
 */
using System.ComponentModel;
using System.Text;
using System.Web;
using System.Xml.Serialization;
using DevExpress.ExpressApp;
using DevExpress.ExpressApp.ConditionalAppearance;
using DevExpress.ExpressApp.Editors;
using DevExpress.Xpo;
using DevExpress.Data.Filtering;
using DevExpress.Persistent.Base;
using DevExpress.Persistent.BaseImpl;
using DevExpress.Persistent.Validation;
using DisplayNameAttribute = DevExpress.Xpo.DisplayNameAttribute;

namespace IRMonitor.Module.BusinessObjects {
    /// <summary>
    /// DeferredDeletion(false) makes XPO delete rows physically instead of only marking them. The
    /// appearance rules colour unread records in two list views and hide a detail tab based on the
    /// Subjekt's DruhOsoby number: 10 hides SbjTab, while 0 or 20 hides FirmaTab. These criteria
    /// compare raw numbers, so they must stay in step with the values that property stores.
    /// </summary>
    [DeferredDeletion(false), System.ComponentModel.DisplayName("Záznam subjektu v IR"), ImageName("BO_Task")]
    [DefaultProperty("CisloRizeni")]
    [Appearance("NovaUdalost", Context = "Subjekt_Zaznamy_ListView,SubjektZaznam_ListView", BackColor = "#FFDCDC", FontColor = "Black", Criteria = "Precteno == 0", Priority = 10, TargetItems = "*")]
    [Appearance("SZHideOsobaTab", AppearanceItemType = "LayoutItem", Context = "SubjektZaznam_DetailView", Criteria = "Subjekt.DruhOsoby IN (10)", Visibility = ViewItemVisibility.Hide, TargetItems = "SbjTab")]
    [Appearance("SZHideFirmaTab", AppearanceItemType = "LayoutItem", Context = "SubjektZaznam_DetailView", Criteria = "Subjekt.DruhOsoby IN (0,20)", Visibility = ViewItemVisibility.Hide, TargetItems = "FirmaTab")]
    public class SubjektZaznam : BaseObject {
        private Subjekt subjekt;
        private JournalRizeni journalRizeni;
        private int score;
        private bool precteno;
        private bool ignorovat;
        private bool emailOdeslan;
        private JournalStavRizeni emailOdeslanStavRizeni;
        private bool emailNaplnitUdalosti;

        /// <summary>
        /// Cached filtered views, each created on the first read of its Oddil property and reused
        /// for the life of this object instance.
        /// </summary>
        private XPCollection<SubjektZaznamUdalost> rizeni_A;
        private XPCollection<SubjektZaznamUdalost> rizeni_B;
        private XPCollection<SubjektZaznamUdalost> rizeni_C;
        private XPCollection<SubjektZaznamUdalost> rizeni_D;
        private XPCollection<SubjektZaznamUdalost> rizeni_P;

        public SubjektZaznam(Session session) : base(session) { }
        /// <summary>
        /// AfterConstruction runs only for newly created objects, not for ones loaded from the
        /// database, so only new records start with EmailOdeslan false.
        /// </summary>
        public override void AfterConstruction() {
            base.AfterConstruction();
            // Place here your initialization code.
            EmailOdeslan = false;
        }
        protected override void OnSaving() {
            base.OnSaving();
        }


        [Association("Subjekt-SubjektZaznam"), DisplayName("Subjekt")]
        public Subjekt Subjekt {
            get { return subjekt; }
            // When a deleted record is detached from its Subjekt, the setter remembers the old
            // owner and clears the reference first. Only then does it call UpdateZaznamType on
            // that former Subjekt, so the call runs after this record is unlinked. Every other
            // assignment just sets the value.
            set {
                if (this.Subjekt != null && this.IsDeleted && value == null) {
                    Subjekt oldsubjekt = this.Subjekt;
                    SetPropertyValue<Subjekt>("Subjekt", ref subjekt, value);
                    oldsubjekt.UpdateZaznamType();
                    return;
                }
                SetPropertyValue<Subjekt>("Subjekt", ref subjekt, value);
            }
        }

        [DisplayName("Insolvenční řízení"), Indexed, ExpandObjectMembers(ExpandObjectMembers.InDetailView)]
        public JournalRizeni JournalRizeni {
            get { return journalRizeni; }
            set { SetPropertyValue<JournalRizeni>("JournalRizeni", ref journalRizeni, value); }
        }
        
        [DisplayName("Skóre")]
        public int Score {
            get { return score; }
            set { SetPropertyValue("Score", ref score, value); }
        }

        /// <summary>
        /// Not editable in the UI; the value is set through UpdatePrectenoFlag.
        /// </summary>
        [DisplayName("Přečteno"), CustomAttribute("AllowEdit", "False")]
        public bool Precteno {
            get { return precteno; }
            set { SetPropertyValue<bool>("Precteno", ref precteno, value); }
        }

        [DisplayName("Ignorovat")]
        [VisibleInDetailView(false), VisibleInListView(false)]
        public bool Ignorovat {
            get { return ignorovat; }
            set { SetPropertyValue<bool>("Ignorovat", ref ignorovat, value); }
        }
        
        [Aggregated, DisplayName("Události záznamu subjektu"), Association("SubjektZaznam-SubjektZaznamUdalost")]
        public XPCollection<SubjektZaznamUdalost> UdalostiZaznamu {
            // Aggregated means the events are owned by this record and are deleted together with
            // it.
            get { return GetCollection<SubjektZaznamUdalost>("UdalostiZaznamu"); }
        }

        [NonPersistent, DisplayName("Oddíl A - řízení do úpadku")]
        public XPCollection<SubjektZaznamUdalost> UdalostiZaznamu_Oddil_A {
            get {
                // Built once, on first read, over UdalostiZaznamu. It keeps events whose
                // OddilFixed is "A" and whose DokumentURI is not empty. The B, C, D and P
                // properties below repeat this with their own letter.
                if (rizeni_A == null) {
                    rizeni_A = new XPCollection<SubjektZaznamUdalost>(UdalostiZaznamu,
                        CriteriaOperator.Parse("JournalRizeniUdalost.OddilFixed=? AND JournalRizeniUdalost.DokumentURI != ?", "A", string.Empty));
                }
                return rizeni_A;
            }
        }

        [NonPersistent, DisplayName("Oddíl B - řízení po úpadku")]
        public XPCollection<SubjektZaznamUdalost> UdalostiZaznamu_Oddil_B {
            get {
                if (rizeni_B == null) {
                    rizeni_B = new XPCollection<SubjektZaznamUdalost>(UdalostiZaznamu,
                        CriteriaOperator.Parse("JournalRizeniUdalost.OddilFixed=? AND JournalRizeniUdalost.DokumentURI != ?", "B", string.Empty));
                }
                return rizeni_B;
            }
        }

        [NonPersistent, DisplayName("Oddíl C - incidenční spory")]
        public XPCollection<SubjektZaznamUdalost> UdalostiZaznamu_Oddil_C {
            get {
                if (rizeni_C == null) {
                    rizeni_C = new XPCollection<SubjektZaznamUdalost>(UdalostiZaznamu,
                        CriteriaOperator.Parse("JournalRizeniUdalost.OddilFixed=? AND JournalRizeniUdalost.DokumentURI != ?", "C", string.Empty));
                }
                return rizeni_C;
            }
        }

        [NonPersistent, DisplayName("Oddíl D - ostatní")]
        public XPCollection<SubjektZaznamUdalost> UdalostiZaznamu_Oddil_D {
            get {
                if (rizeni_D == null) {
                    rizeni_D = new XPCollection<SubjektZaznamUdalost>(UdalostiZaznamu,
                        CriteriaOperator.Parse("JournalRizeniUdalost.OddilFixed=? AND JournalRizeniUdalost.DokumentURI != ?", "D", string.Empty));
                }
                return rizeni_D;
            }
        }

        [NonPersistent, DisplayName("Oddíl P - přihlášky")]
        public XPCollection<SubjektZaznamUdalost> UdalostiZaznamu_Oddil_P {
            get {
                if (rizeni_P == null) {
                    rizeni_P = new XPCollection<SubjektZaznamUdalost>(UdalostiZaznamu,
                        CriteriaOperator.Parse("JournalRizeniUdalost.OddilFixed=? AND JournalRizeniUdalost.DokumentURI != ?", "P", string.Empty));
                }
                return rizeni_P;
            }
        }

        [NonPersistent]
        [DisplayName("Spisová značka")]
        [VisibleInDetailView(false), VisibleInListView(false), VisibleInLookupListView(false)]
        public string CisloRizeni {
            get {
                // Returns an empty string rather than null when no proceeding is linked, so the
                // DefaultProperty caption still gets text.
                if (this.JournalRizeni == null) return string.Empty;
                return this.JournalRizeni.SpisovaZnacka;
            }
        }

        /// <summary>
        /// Sets Precteno true only when every owned event is read, and an empty collection gives
        /// false. Example: with three events where the second is unread, the loop stops at the
        /// second event and the result is false.
        /// </summary>
        public void UpdatePrectenoFlag() {
            if (UdalostiZaznamu.Count == 0) {
                Precteno = false;
                return;
            }
            bool allRead = true;
            foreach (SubjektZaznamUdalost u in UdalostiZaznamu) {
                if (!u.Precteno) {
                    allRead = false;
                    break;
                }
            }
            // Flipping the flag first means the next assignment always differs from the stored
            // value. XPO therefore raises a change and marks the object modified even when allRead
            // equals the old value.
            Precteno = !Precteno;
            Precteno = allRead;
        }

        [VisibleInDetailView(false), VisibleInListView(false), VisibleInLookupListView(false)]
        [DisplayName("Email odeslán")]
        public bool EmailOdeslan {
            get { return emailOdeslan; }
            set { SetPropertyValue<bool>("EmailOdeslan", ref emailOdeslan, value); }
        }

        [VisibleInDetailView(false), VisibleInListView(false), VisibleInLookupListView(false)]
        [DisplayName("Stav řízení")]
        public JournalStavRizeni EmailOdeslanStavRizeni {
            get { return emailOdeslanStavRizeni; }
            set { SetPropertyValue<JournalStavRizeni>("EmailOdeslanStavRizeni", ref emailOdeslanStavRizeni, value); }
        }

        [NonPersistent]
        [VisibleInDetailView(false), VisibleInListView(false), VisibleInLookupListView(false)]
        [DisplayName("Události záznamu")]
        public XPCollection<SubjektZaznamUdalost> EmailUdalostiZaznamu {
            get {
                // Creates a new collection and query on every read, with no caching. It returns
                // events of this record, matched by Oid, whose EmailOdeslan is false or null, with
                // the newest JournalRizeniUdalost.Cas first.
                XPCollection<SubjektZaznamUdalost> xpc = new XPCollection<SubjektZaznamUdalost>(this.Session, 
                    CriteriaOperator.Parse("((!EmailOdeslan) OR (EmailOdeslan IS NULL)) AND (SubjektZaznam.Oid=?)", Oid));
                xpc.Sorting.Add(new SortProperty("JournalRizeniUdalost.Cas", DevExpress.Xpo.DB.SortingDirection.Descending));
                return xpc;
            }
        }

        [NonPersistent]
        [VisibleInDetailView(false), VisibleInListView(false), VisibleInLookupListView(false)]
        [DisplayName("URL adresa řízení")]
        public string RizeniURL {
            get {
                // Prefixes the case number with "IRM|", turns it into bytes with the system
                // default code page, and URL-token-encodes them into the a parameter. It reads
                // JournalRizeni.SpisovaZnacka directly, so JournalRizeni must be set.
                return string.Format("http://redir.example?a={0}", HttpServerUtility.UrlTokenEncode(System.Text.Encoding.Default.GetBytes("IRM|" + JournalRizeni.SpisovaZnacka)));
            }
        }
    }
}
