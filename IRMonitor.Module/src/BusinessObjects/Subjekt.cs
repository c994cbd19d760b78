/*
 * Persists a subject record through XPO and configures how the application shows it. Class
 * attributes hide detail-view layout items according to the numeric value of DruhOsoby. They also
 * colour list-view rows and offer predefined list filters according to SubjektZaznamType. Before
 * each save, OnSaving recomputes SubjektZaznamType from DatumPosledniKontroly and the aggregated
 * Zaznamy collection, refreshes the normalized name fields, and rebuilds UnikatniJmeno from
 * FullName plus Ic, or Rc when Ic is empty. Setters for names and identifiers strip whitespace and
 * separators before storing. Two non-persistent boolean properties act as save-time validation
 * rules, one for the birth date and one for the licensed subject count.
 */
using System;
using System.ComponentModel;
using DevExpress.ExpressApp;
using DevExpress.ExpressApp.Editors;
using DevExpress.ExpressApp.ConditionalAppearance;
using DevExpress.ExpressApp.SystemModule;
using DevExpress.Xpo;
using DevExpress.Data.Filtering;
using DevExpress.Persistent.Base;
using DevExpress.Persistent.Base.General;
using DevExpress.Persistent.Validation;
using DevExpress.Persistent.BaseImpl;
using IRMonitor.Module.Utilities;
using DisplayNameAttribute = DevExpress.Xpo.DisplayNameAttribute;

using TorvoVan.LS.Client.Helpers;

namespace IRMonitor.Module.BusinessObjects 
{
    // Three detail-view rules hide different sets of layout items when DruhOsoby equals 10, 0 or
    // 20. The list-view rules colour whole rows for SubjektZaznamType 0, 20 and 30, and the higher
    // value has the higher priority. The list filters select rows by the same SubjektZaznamType
    // values.
    [DefaultClassOptions, DefaultProperty("FullName")]
    [System.ComponentModel.DisplayName("Subjekt")]
    [ImageName("BO_Person")]
    [Appearance("HideOsobaTab", AppearanceItemType = "LayoutItem", Context = "Subjekt_DetailView", Visibility = ViewItemVisibility.Hide, Criteria = "DruhOsoby = 10",
        TargetItems = "Jmeno,ODAdresa,ODPrijmeni,Rc,DatumNarozeni,Titul,TitulZa,ESI2,FO_IC,FO_DIC")]
    [Appearance("HideFirmaTab", AppearanceItemType = "LayoutItem", Context = "Subjekt_DetailView", Visibility = ViewItemVisibility.Hide, Criteria = "DruhOsoby = 0",
        TargetItems = "NazevPrijmeni,Ic,Dic,SubjektAdresa,ESI1,PO_RC")]
    [Appearance("HideFirmaTab2", AppearanceItemType = "LayoutItem", Context = "Subjekt_DetailView", Visibility = ViewItemVisibility.Hide, Criteria = "DruhOsoby = 20",
        TargetItems = "NazevPrijmeni,Ic,Dic,SubjektAdresa,ESI1,PO_RC,FO_IC,FO_DIC")]
    [Appearance("NezkontrolovanySubjekt", Context = "Subjekt_ListView", Criteria = "SubjektZaznamType == 0",
        BackColor = "#DCFFFF", FontColor = "Black", Priority = 10, TargetItems = "*")]
    [Appearance("SubjektSeZaznamem_v_IR", Context = "Subjekt_ListView", Criteria = "SubjektZaznamType == 20",
        BackColor = "#FFFFDC", FontColor = "Black", Priority = 20, TargetItems = "*")]
    [Appearance("SubjektSeZaznamem_v_IR_NovaUdalost", Context = "Subjekt_ListView", Criteria = "SubjektZaznamType == 30",
        BackColor = "#FFDCDC", FontColor = "Black", Priority = 30, TargetItems = "*")]
    [ListViewFilterAttribute("Všechny subjekty", "", true, Index = 10, ImageName = "users_list")]
    [ListViewFilterAttribute("Pouze subjekty bez záznamu v IR", "SubjektZaznamType == 10", Index = 20, ImageName = "tick_circle")]
    [ListViewFilterAttribute("Pouze subjekty s jakýmkoliv záznamem v IR", "SubjektZaznamType == 20 OR SubjektZaznamType == 30", Index = 20, ImageName = "blue_warning")]
    [ListViewFilterAttribute("Pouze subjekty se záznamem v IR s novou událostí", "SubjektZaznamType == 30", Index = 30, ImageName = "red_warning")]
    [ListViewFilterAttribute("Pouze subjekty se záznamem v IR bez nové události", "SubjektZaznamType == 20", Index = 35, ImageName = "warning_yellow")]
    [ListViewFilterAttribute("Pouze nezkontrolované subjekty", "SubjektZaznamType == 0", Index = 40, ImageName = "question")]
    [DeferredDeletion(false)]
    public class Subjekt : BaseObject 
    {
        /// <summary>
        /// XPO passes the session in both when it creates a new object and when it loads a stored
        /// one, so this constructor holds no initialization logic.
        /// </summary>
        public Subjekt(Session session)
            : base(session)
        {
        }
        /// <summary>
        /// The status is recomputed first so that the stored SubjektZaznamType matches the state of
        /// Zaznamy at save time. base.OnSaving runs last, after all derived fields are set.
        /// </summary>
        protected override void OnSaving()
        {
            UpdateZaznamType();
            // A null name becomes an empty string, its diacritics are removed and then its invalid
            // characters are removed. The company/surname field goes through the firm-name cleaner
            // instead, with no separate diacritics step here.
            JmenoNorm = StringHelper.RemoveInvalidChars(StringHelper.RemoveDiacritics(StringHelper.ValueOrEmptyString(Jmeno)));
            NazevPrijmeniNorm = StringHelper.RemoveInvalidCharsFromFirmName(StringHelper.ValueOrEmptyString(NazevPrijmeni));
            string fullName = FullName;
            string ic = StringHelper.ValueOrEmptyString(Ic);
            // Ic is preferred as the identifier. When Ic is empty, the code falls back to Rc and
            // switches the label to "RČ".
            string id = "IČ";
            if (ic == string.Empty)
            {
                ic = StringHelper.ValueOrEmptyString(Rc);
                id = "RČ";
            }
            // Example: NazevPrijmeni "Alfa", Jmeno empty, Ic "12345" gives "Alfa (IČ: 12345)".
            // With no name it gives "IČ: 12345". With neither Ic nor Rc, the value is just
            // FullName, which may be empty.
            if (ic != string.Empty)
            {
                if (fullName != string.Empty)
                    fullName += " (" + id + ": " + ic + ")";
                else
                    fullName = id + ": " + ic;
            }
            // UnikatniJmeno is overwritten on every save, so any value assigned to it directly
            // does not survive a save.
            UnikatniJmeno = fullName;

            base.OnSaving();
        }
        /// <summary>
        /// XPO calls AfterConstruction only for newly created objects, not for loaded ones. The
        /// last-check date of year 2000 makes UpdateZaznamType treat the subject as unchecked.
        /// </summary>
        public override void AfterConstruction()
        {
            base.AfterConstruction();
            DruhOsoby = DruhOsobySubjektEnum.FyzickaOsoba;
            SubjektZaznamType = SubjektZaznamTypeEnum.Nezkontrolovan;
            DatumPosledniKontroly = new DateTime(2000, 1, 1);
        }
        private string kod;
        //---------------------------------------------------------------------
        [DisplayName("Kód")]
        public string Kod
        {
            get { return kod; }
            set { SetPropertyValue<string>("Kod", ref kod, value); }
        }
        //---------------------------------------------------------------------
        [DisplayName("Celé jméno")]
        [VisibleInDetailView(false)]
        [VisibleInListView(false)]
        [NonPersistent]
        public string FullName
        {
            get
            {
                // NazevPrijmeni comes first, then Jmeno, and nulls become empty strings. Trim
                // removes the separating space when either part is missing, so with both missing
                // the result is an empty string, which OnSaving checks for.
                return (StringHelper.ValueOrEmptyString(NazevPrijmeni) + " " + StringHelper.ValueOrEmptyString(Jmeno)).Trim();
            }
        }
        private string jmeno;
        [DisplayName("Jméno")]
        [Size(255)]
        [Indexed()]
        public string Jmeno
        {
            get { return jmeno; }
            set
            {
                // Only leading whitespace is removed; trailing whitespace is kept. Null or empty
                // values are stored unchanged.
                if(!string.IsNullOrEmpty(value))
                    value = value.TrimStart();
                SetPropertyValue<string>("Jmeno", ref jmeno, value);
            }
        }
        //---------------------------------------------------------------------
        private string nazevPrijmeni;
        [DisplayName("Název společnosti / příjmení")]
        [Size(255)]
        [Indexed()]
        public string NazevPrijmeni
        {
            // The setter below removes only leading whitespace, in the same way as Jmeno.
            get { return nazevPrijmeni; }
            set
            {
                if (!string.IsNullOrEmpty(value))
                    value = value.TrimStart();
                SetPropertyValue<string>("NazevPrijmeni", ref nazevPrijmeni, value);
            }
        }
        //---------------------------------------------------------------------
        private string titul;
        [DisplayName("Titul")]
        public string Titul
        {
            get { return titul; }
            set { SetPropertyValue<string>("Titul", ref titul, value); }
        }
        //---------------------------------------------------------------------
        private string titulZa;
        [DisplayName("Titul za jménem")]
        public string TitulZa
        {
            get { return titulZa; }
            set { SetPropertyValue<string>("TitulZa", ref titulZa, value); }
        }
        //---------------------------------------------------------------------
        private string ic;
        [DisplayName("IČ")]
        [Indexed()]
        public string Ic
        {
            get { return ic; }
            set
            {
                if (!string.IsNullOrEmpty(value))
                    value = value.Replace(" ", "").Replace("\u00A0", "").TrimStart('0').Trim();
                SetPropertyValue<string>("Ic", ref ic, value);
            }
        }
        //---------------------------------------------------------------------
        private string dic;
        [DisplayName("DIČ")]
        public string Dic
        {
            get { return dic; }
            set { SetPropertyValue<string>("Dic", ref dic, value); }
        }
        //---------------------------------------------------------------------
        private string rc;
        [DisplayName("RČ")]
        [Indexed()]
        public string Rc
        {
            get { return rc; }
            set
            {
                // Spaces, no-break spaces and slashes are removed, so "800101/1234" becomes
                // "8001011234". Unlike Ic, leading zeros are kept.
                if (!string.IsNullOrEmpty(value))
                    value = value.Replace(" ", "").Replace("\u00A0", "").Replace("/", "").Trim();
                SetPropertyValue<string>("Rc", ref rc, value);
            }
        }
        //---------------------------------------------------------------------
        private DateTime datumNarozeni;
        [DisplayName("Datum narození")]
        public DateTime DatumNarozeni
        {
            get { return datumNarozeni; }
            set { SetPropertyValue("DatumNarozeni", ref datumNarozeni, value); }
        }
        //---------------------------------------------------------------------
        private DruhOsobySubjektEnum druhOsoby;
        /// <summary>
        /// ImmediatePostData sends the value to the object as soon as the user changes it. The
        /// detail-view appearance rules that depend on DruhOsoby then re-evaluate at once.
        /// </summary>
        [DisplayName("Druh osoby")]
        [ImmediatePostData()]
        [Indexed()]
        public DruhOsobySubjektEnum DruhOsoby
        {
            get { return druhOsoby; }
            set { SetPropertyValue<DruhOsobySubjektEnum>("DruhOsoby", ref druhOsoby, value); }
        }
        //---------------------------------------------------------------------
        private string poznamka;
        [DisplayName("Poznámka")]
        [Size(SizeAttribute.Unlimited)]
        public string Poznamka
        {
            get { return poznamka; }
            set { SetPropertyValue<string>("Poznamka", ref poznamka, value); }
        }

        private Klient klient;
        [DisplayName("Klient")]
        public Klient Klient
        {
            get { return klient; }
            set { SetPropertyValue<Klient>("Klient", ref klient, value); }
        }
        private string telefon;
        [DisplayName("Telefon")]
        public string Telefon
        {
            get { return telefon; }
            set { SetPropertyValue<string>("Telefon", ref telefon, value); }
        }
        //---------------------------------------------------------------------
        private string fax;
        [DisplayName("Fax")]
        public string Fax
        {
            get { return fax; }
            set { SetPropertyValue<string>("Fax", ref fax, value); }
        }
        //---------------------------------------------------------------------
        private string jmenoNorm;
        /// <summary>
        /// This field is hidden from the UI and written only by OnSaving. It holds the
        /// diacritics-free, cleaned form of Jmeno.
        /// </summary>
        [Browsable(false)]
        [Size(255)]
        [DisplayName("Normalizované jméno")]
        public string JmenoNorm
        {
            get { return jmenoNorm; }
            set { SetPropertyValue<string>("JmenoNorm", ref jmenoNorm, value); }
        }
        //---------------------------------------------------------------------
        private string nazevPrijmeniNorm;
        /// <summary>
        /// This field is hidden and written only by OnSaving, from NazevPrijmeni through the
        /// firm-name cleaner.
        /// </summary>
        [Browsable(false)]
        [Size(255)]
        [DisplayName("Normalizovaný název subjektu")]
        public string NazevPrijmeniNorm
        {
            get { return nazevPrijmeniNorm; }
            set { SetPropertyValue<string>("NazevPrijmeniNorm", ref nazevPrijmeniNorm, value); }
        }
        //---------------------------------------------------------------------
        private SubjektAdresa subjektAdresa;
        /// <summary>
        /// Aggregated makes the address part of the subject in XPO. It is saved and deleted
        /// together with the subject rather than being shared.
        /// </summary>
        [DevExpress.Xpo.Aggregated]
        [ExpandObjectMembers(ExpandObjectMembers.Never)]
        [DisplayName("Adresa")]
        [ExplicitLoading()]
        public SubjektAdresa SubjektAdresa
        {
            get { return subjektAdresa; }
            set { SetPropertyValue<SubjektAdresa>("SubjektAdresa", ref subjektAdresa, value); }
        }
        //---------------------------------------------------------------------
        private DateTime datumPosledniKontroly;
        /// <summary>
        /// This date is read-only in the UI. If its year is 2000 or earlier, UpdateZaznamType
        /// reports the subject as unchecked whatever its records are.
        /// </summary>
        [DisplayName("Datum poslední kontroly")]
        [Custom("AllowEdit", "False")]
        [Custom("DisplayFormat", "G")]
        public DateTime DatumPosledniKontroly
        {
            get { return datumPosledniKontroly; }
            set { SetPropertyValue("DatumPosledniKontroly", ref datumPosledniKontroly, value); }
        }
        //---------------------------------------------------------------------
        [NonPersistent]
        [Browsable(false)]
        [RuleFromBoolProperty(null, DefaultContexts.Save, "Datum narození zřejmě není správně. Prosím zadejte správné datum.", UsedProperties = "DatumNarozeni")]
        public bool CheckDatumNarozeni
        {
            get
            {
                // An unset birth date, DateTime.MinValue, passes the rule, so the field stays
                // optional.
                if (DatumNarozeni == DateTime.MinValue)
                    return true;
                // The date must lie more than 3650 days before now. For example, a date five years
                // back gives about 1826 days and fails the save validation. A future date gives a
                // negative span and also fails.
                return DateTime.Now.Subtract(DatumNarozeni).TotalDays > 3650;
            }
        }
        //---------------------------------------------------------------------
        private OrganizacniJednotka organizacniJednotka;
        [DisplayName("Organizační jednotka")]
        public OrganizacniJednotka OrganizacniJednotka
        {
            get { return organizacniJednotka; }
            set { SetPropertyValue<OrganizacniJednotka>("OrganizacniJednotka", ref organizacniJednotka, value); }
        }
        //---------------------------------------------------------------------
        [Aggregated]
        [Association("Subjekt-SubjektZaznam")]
        [DisplayName("Záznamy v IR")]
        [Custom("AllowNew", "False")]
        [Custom("AllowDelete", "False")]
        public XPCollection<SubjektZaznam> Zaznamy
        {
            // The collection is aggregated through the association with SubjektZaznam. The UI may
            // not add or delete items, and UpdateZaznamType scans it to derive the status.
            get { return GetCollection<SubjektZaznam>("Zaznamy"); }
        }
        //---------------------------------------------------------------------
        private SubjektZaznamTypeEnum subjektZaznamType;

        [DisplayName("Má záznam")]
        [VisibleInDetailView(false)]
        [Custom("AllowEdit", "False")]
        public SubjektZaznamTypeEnum SubjektZaznamType
        {
            get { return subjektZaznamType; }
            set { SetPropertyValue<SubjektZaznamTypeEnum>("SubjektZaznamType", ref subjektZaznamType, value); }
        }
        //---------------------------------------------------------------------
        public void UpdateZaznamType()
        {
            // Rules are checked in order: an old check date gives the unchecked state, an empty
            // collection gives NemaZaznam, and otherwise the records are scanned.
            if (DatumPosledniKontroly.Year <= 2000)
                this.SubjektZaznamType = SubjektZaznamTypeEnum.Nezkontrolovan;
            else if (this.Zaznamy.Count == 0)
                this.SubjektZaznamType = SubjektZaznamTypeEnum.NemaZaznam;
            else
            {
                // In vypocet, 0 means every record is ignored and 1 means there is at least one
                // non-ignored record and all of them are read. 2 means a non-ignored unread record
                // was found, and at that point the loop stops early.
                int vypocet = 0;
                foreach (SubjektZaznam zaznam in this.Zaznamy)
                {
                    if (!zaznam.Ignorovat)
                    {
                        vypocet = 1;
                        if (!zaznam.Precteno)
                        {
                            vypocet = 2;
                            break;
                        }
                    }
                }
                // Example: records {ignored, unread} and {not ignored, read} give 1, so the status
                // is MaZaznam. Adding a non-ignored unread record gives 2, MaZaznamNovaUdalost.
                if (vypocet == 0)
                    this.SubjektZaznamType = SubjektZaznamTypeEnum.NemaZaznam;
                else
                    this.SubjektZaznamType = vypocet == 2 ? SubjektZaznamTypeEnum.MaZaznamNovaUdalost : SubjektZaznamTypeEnum.MaZaznam;
            }
        }
        //---------------------------------------------------------------------
        private string unikatniJmeno;
        [VisibleInDetailView(false)]
        [Custom("AllowEdit", "False")]
        [DisplayName("Unikátní jméno")]
        [Size(512)]
        public string UnikatniJmeno
        {
            get { return unikatniJmeno; }
            set { SetPropertyValue<string>("UnikatniJmeno", ref unikatniJmeno, value); }
        }
        //---------------------------------------------------------------------
        #region Min Max Record
        [NonPersistent]
        [VisibleInLookupListView(false)]
        [VisibleInListView(false)]
        [VisibleInDetailView(false)]
        [RuleFromBoolProperty(null, DefaultContexts.Save, "Subjekt není možné vložit protože byl překročen maximální počet subjektů vaší licence ({MaxSubjectCount} subjektů).")]
        public bool CheckMaxSubjektCount
        {
            get
            {
                // Only new objects are checked against the limit, so saving edits to existing
                // subjects is never blocked by it.
                if (!this.Session.IsNewObject(this)) return true; //Pouze pokud je nový záznam
                // The helper receives the session and decides whether one more subject may be
                // inserted.
                return MaxRecordsHelper.CanInsertNewSubject(this.Session);
            }
        }
        [NonPersistent]
        [VisibleInLookupListView(false)]
        [VisibleInListView(false)]
        [VisibleInDetailView(false)]
        public int MaxSubjectCount
        {
            get
            {
                // This property supplies the {MaxSubjectCount} placeholder in the validation
                // message of CheckMaxSubjektCount.
                return MaxRecordsHelper.GetMaxSubjectCount();
            }
        }
        #endregion
        //---------------------------------------------------------------------
        [Size(512)]
        [DisplayName("Identifikátor v externím systému")]
        [VisibleInLookupListView(false)]
        [VisibleInListView(false)]
        [VisibleInDetailView(false)]
        public string ExternalSystemID
        {
            // This value is hidden in every view, so it can be set only from code, not edited in
            // the UI.
            get { return externalSystemID; }
            set { SetPropertyValue<string>("ExternalSystemID", ref externalSystemID, value); }
        }
        private string externalSystemID;
        //---------------------------------------------------------------------
        [Appearance("LicCheckMethod", AppearanceItemType = "ViewItem", TargetItems = "OrganizacniJednotka", Context = "ListView,DetailView", Visibility = ViewItemVisibility.Hide)]
        public static bool LicCheckMethod()
        {
            // The Appearance attribute on this static method hides OrganizacniJednotka in list and
            // detail views whenever the method returns true. That happens when the license
            // parameter "OU_ENABLED" is anything other than "1".
            return ClientLicenseHelper.GetParameterValue("OU_ENABLED") != "1";
        }
        //---------------------------------------------------------------------
    }
}
