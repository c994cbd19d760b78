/*
 * Persistent insolvency proceeding with its case number, last-change time, state, originating
 * person, hidden timestamps, and links to subjects in three roles. Its events live in one
 * aggregated collection. Five non-persistent properties expose that collection split by section
 * letter A, B, C, D and P, each built on first read and cached on the instance. Three Appearance
 * rules hide subject tabs in the detail view depending on the linked subject record.
 */
using System;
using DevExpress.Xpo;
using DevExpress.Persistent.Base;
using DevExpress.Persistent.BaseImpl;
using System.ComponentModel;
using DevExpress.ExpressApp.ConditionalAppearance;
using DevExpress.ExpressApp.Editors;
using IRMonitor.SubjectCheck.BusinessObjects;

namespace IRMonitor.Module.BusinessObjects
{
    [ImageName("BO_Resume")]
    [Appearance("HidePropojenaOsobaTab", AppearanceItemType = "LayoutItem", TargetItems = "SBJ", Visibility = ViewItemVisibility.Hide, Criteria = "SubjektZaznam IS NULL", Context = "JournalRizeni_DetailView")]
    [Appearance("IRHideOsobaTab", AppearanceItemType = "LayoutItem", TargetItems = "SBJOsoba", Visibility = ViewItemVisibility.Hide, Criteria = "SubjektZaznam.Subjekt.DruhOsoby IN (10)", Context = "JournalRizeni_DetailView")]
    [Appearance("IRHideFirmaTab", AppearanceItemType = "LayoutItem", TargetItems = "SBJSubjekt", Visibility = ViewItemVisibility.Hide, Criteria = "SubjektZaznam.Subjekt.DruhOsoby IN (0,20)", Context = "JournalRizeni_DetailView")]
    [DefaultProperty("SpisovaZnacka")]
    [System.ComponentModel.DisplayName("Insolvenční řízení")]
    public class JournalRizeni : IRBaseObject
    {
        private string spisovaZnacka;
        private DateTime casPosledniZmeny;
        private DateTime cre;
        private DateTime mod;
        private JournalStavRizeni stavRizeni;
        private JournalOsobaPuvodce osobaPuvodce;
        private bool zapisUkoncen;

        /// <summary>
        /// Cache fields for the section views. Each stays null until its property is first read and
        /// is then reused for the life of this instance.
        /// </summary>
        private XPCollection<JournalRizeniUdalost> rizeni_A;

        private XPCollection<JournalRizeniUdalost> rizeni_B;

        private XPCollection<JournalRizeniUdalost> rizeni_C;

        private XPCollection<JournalRizeniUdalost> rizeni_D;

        private XPCollection<JournalRizeniUdalost> rizeni_P;
        public JournalRizeni(Session session) : base(session) { }

        /// <summary>
        /// Not shown in views, so only code changes it, as with Cre and Mod.
        /// </summary>
        [Browsable(false)]
        public bool ZapisUkoncen
        {
            get { return zapisUkoncen; }
            set { SetPropertyValue<bool>("ZapisUkoncen", ref zapisUkoncen, value); }
        }

        /// <summary>
        /// Indexed, as are CasPosledniZmeny and StavRizeni, so the database keeps an index on these
        /// columns for lookups and sorting.
        /// </summary>
        [DevExpress.Xpo.DisplayName("Spisová značka")]
        [Indexed]
        public string SpisovaZnacka
        {
            get { return spisovaZnacka; }
            set { SetPropertyValue<string>("SpisovaZnacka", ref spisovaZnacka, value); }
        }

        [DevExpress.Xpo.DisplayName("Čas poslední změny")]
        [Custom("DisplayFormat", "G")]
        [Indexed]
        public DateTime CasPosledniZmeny
        {
            get { return casPosledniZmeny; }
            set { SetPropertyValue("CasPosledniZmeny", ref casPosledniZmeny, value); }
        }

        [Browsable(false)]
        public DateTime Cre
        {
            get { return cre; }
            set { SetPropertyValue("Cre", ref cre, value); }
        }

        [Browsable(false)]
        public DateTime Mod
        {
            get { return mod; }
            set { SetPropertyValue("Mod", ref mod, value); }
        }

        [Indexed]
        [DevExpress.Xpo.DisplayName("Stav řízení")]
        public JournalStavRizeni StavRizeni
        {
            get { return stavRizeni; }
            set { SetPropertyValue<JournalStavRizeni>("StavRizeni", ref stavRizeni, value); }
        }

        [DevExpress.Xpo.DisplayName("Osoba původce")]
        public JournalOsobaPuvodce OsobaPuvodce
        {
            get { return osobaPuvodce; }
            set { SetPropertyValue<JournalOsobaPuvodce>("OsobaPuvodce", ref osobaPuvodce, value); }
        }

        /// <summary>
        /// All three role collections hold JournalSubjekt. Each DataSourceCriteria limits the
        /// objects offered when linking by the InsolvencniSpravce and Veritel flags. For example, a
        /// subject with Veritel true and InsolvencniSpravce false is offered only for Veritele, and
        /// one with both flags true is offered for none of them.
        /// </summary>
        [Association("JournalRizeni-InsolvencniSpravce"), DevExpress.Xpo.DisplayName("Insolvenční správci"), DataSourceCriteria("InsolvencniSpravce AND !Veritel")]
        public XPCollection<JournalSubjekt> InsolvencniSpravci
        {
            get { return GetCollection<JournalSubjekt>("InsolvencniSpravci"); }
        }

        [Association("JournalRizeni-Veritel"), DevExpress.Xpo.DisplayName("Věřitelé"), DataSourceCriteria("!InsolvencniSpravce AND Veritel")]
        public XPCollection<JournalSubjekt> Veritele
        {
            get { return GetCollection<JournalSubjekt>("Veritele"); }
        }

        [Association("JournalRizeni-Subjekt")]
        [DataSourceCriteria("!InsolvencniSpravce AND !Veritel")]
        public XPCollection<JournalSubjekt> Subjekty
        {
            get { return GetCollection<JournalSubjekt>("Subjekty"); }
        }

        /// <summary>
        /// Aggregated means the events are owned by the proceeding, so they are edited with it and
        /// deleted when it is deleted.
        /// </summary>
        [Association("JournalRizeni-JournalRizeniUdalost"), Aggregated]
        [DevExpress.Xpo.DisplayName("Události insolvenčního řízení")]
        public XPCollection<JournalRizeniUdalost> UdalostiInsolvencnihoRizeni
        {
            get { return GetCollection<JournalRizeniUdalost>("UdalostiInsolvencnihoRizeni"); }
        }

        [NonPersistent]
        [DevExpress.Xpo.DisplayName("Oddíl A - řízení do úpadku")]
        public XPCollection<JournalRizeniUdalost> UdalostiInsolvencnihoRizeni_Oddil_A 
        {
            get 
            {
                // Builds a filtered collection over UdalostiInsolvencnihoRizeni that keeps only
                // events whose OddilFixed equals the section letter and whose DokumentURI is not
                // empty. For example, an event in section A with an empty DokumentURI appears in
                // none of the five section views.
                if (this.rizeni_A == null)
                    rizeni_A = new XPCollection<JournalRizeniUdalost>(UdalostiInsolvencnihoRizeni, DevExpress.Data.Filtering.CriteriaOperator.Parse("OddilFixed=? And DokumentURI != ?", "A", String.Empty));
                return this.rizeni_A;
            }
        }

        [NonPersistent]
        [DevExpress.Xpo.DisplayName("Oddíl B - řízení po úpadku")]
        public XPCollection<JournalRizeniUdalost> UdalostiInsolvencnihoRizeni_Oddil_B
        {
            get
            {
                // Same filter as section A with letter B. Later reads return the cached collection
                // instead of building a new one.
                if (this.rizeni_B == null)
                    rizeni_B = new XPCollection<JournalRizeniUdalost>(UdalostiInsolvencnihoRizeni, DevExpress.Data.Filtering.CriteriaOperator.Parse("OddilFixed=? And DokumentURI != ?", "B",  String.Empty));
                return this.rizeni_B;
            }
        }

        [NonPersistent]
        [DevExpress.Xpo.DisplayName("Oddíl C - incidenční spory")]
        public XPCollection<JournalRizeniUdalost> UdalostiInsolvencnihoRizeni_Oddil_C
        {
            get
            {
                if (this.rizeni_C == null)
                    rizeni_C = new XPCollection<JournalRizeniUdalost>(UdalostiInsolvencnihoRizeni, DevExpress.Data.Filtering.CriteriaOperator.Parse("OddilFixed=? And DokumentURI != ?", "C", String.Empty));
                return this.rizeni_C;
            }
        }

        [NonPersistent]
        [DevExpress.Xpo.DisplayName("Oddíl D - ostatní")]
        public XPCollection<JournalRizeniUdalost> UdalostiInsolvencnihoRizeni_Oddil_D
        {
            get
            {
                if (this.rizeni_D == null)
                    rizeni_D = new XPCollection<JournalRizeniUdalost>(UdalostiInsolvencnihoRizeni, DevExpress.Data.Filtering.CriteriaOperator.Parse("OddilFixed=? And DokumentURI != ?", "D", String.Empty));
                return this.rizeni_D;
            }
        }

        [NonPersistent]
        [DevExpress.Xpo.DisplayName("Oddíl P - přihlášky")]
        public XPCollection<JournalRizeniUdalost> UdalostiInsolvencnihoRizeni_Oddil_P
        {
            get
            {
                // Section P uses the same filter with letter P, so an event whose OddilFixed is
                // not one of A, B, C, D or P is visible only in the full collection.
                if (this.rizeni_P == null)
                    rizeni_P = new XPCollection<JournalRizeniUdalost>(UdalostiInsolvencnihoRizeni, DevExpress.Data.Filtering.CriteriaOperator.Parse("OddilFixed=? And DokumentURI != ?",  "P", String.Empty));
                return this.rizeni_P;
            }
        }
    }
}
