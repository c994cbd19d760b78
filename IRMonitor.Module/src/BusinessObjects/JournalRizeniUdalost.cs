/*
 * Stores one published event of an insolvency proceeding as an XPO object whose Guid key and
 * display text come from IRBaseObject. Each event belongs to one JournalRizeni through a named
 * association and carries its type, section, order, publication time, document link and an
 * optional creditor. Most properties are set through SetPropertyValue, so a change raises a
 * notification and marks the object modified. JRID and Precteno are plain fields instead.
 * Appearance rules hide the creditor item in two detail views when it is empty.
 */
using System;
using DevExpress.Xpo;
using DevExpress.Persistent.Base;
using DevExpress.Persistent.BaseImpl;
using System.ComponentModel;
using DevExpress.ExpressApp.ConditionalAppearance;
using DevExpress.ExpressApp.Editors;
using DevExpress.ExpressApp.SystemModule;
using DevExpress.ExpressApp.Actions;
using System.Security;
using DevExpress.ExpressApp.Security;

namespace IRMonitor.Module.BusinessObjects
{
    /// <summary>
    /// Events published in a proceeding. The grey style marks secondary documents only in the
    /// section list views, and the filters split main from secondary documents.
    /// </summary>
    [ImageName("BO_List")]
    [Appearance("VedlejsiDokument2", Context="JournalRizeni_UdalostiInsolvencnihoRizeni_Oddil_A_ListView;JournalRizeni_UdalostiInsolvencnihoRizeni_Oddil_B_ListView;JournalRizeni_UdalostiInsolvencnihoRizeni_Oddil_C_ListView;JournalRizeni_UdalostiInsolvencnihoRizeni_Oddil_D_ListView;JournalRizeni_UdalostiInsolvencnihoRizeni_Oddil_P_ListView", FontColor="Gray", TargetItems="*", Criteria="VedlejsiDokument", Priority = 1)]
    [Appearance("HideVeritel", AppearanceItemType = "LayoutItem", TargetItems = "Veritel", Visibility = ViewItemVisibility.Hide, Criteria = "Veritel IS NULL", Context = "JournalRizeniUdalost_DetailView")]
    [Appearance("HideVeritel2", AppearanceItemType = "LayoutItem", TargetItems = "Veritel", Visibility = ViewItemVisibility.Hide, Criteria = "Veritel IS NULL", Context = "SubjektZaznamUdalost_DetailView")]
    [ListViewFilter("Všechny dokumenty", "", true, Index = 0)]
    [ListViewFilter("Pouze hlavní", "(VedlejsiDokument IS NULL) OR (!VedlejsiDokument)", Index = 1)]
    [ListViewFilter("Pouze vedlejší", "VedlejsiDokument", Index = 2)]
    [System.ComponentModel.DisplayName("Událost insolvenčního řízení")]
    public class JournalRizeniUdalost : IRBaseObject
    {
        /// <summary>
        /// Backs UDID, which is indexed and hidden in both list and detail views, so it never shows
        /// in the UI.
        /// </summary>
        private int uDID;
        private JournalTypUdalosti typUdalosti;
        private int poradiVOddilu;
        private DateTime cas;
        /// <summary>
        /// The section letter without a number; the section lists in JournalRizeni filter on this
        /// value, not on Oddil, so it must hold just A, B, C, D or P.
        /// </summary>
        private string oddilFixed = string.Empty;
        private string oddil = string.Empty;
        private string dokumentURI = string.Empty;
        /// <summary>
        /// Backs Cre, hidden in both views; like the other DateTime fields it holds
        /// DateTime.MinValue until assigned.
        /// </summary>
        private DateTime cre;
        /// <summary>
        /// Reference end of the JournalRizeni-JournalRizeniUdalost association; XPO pairs it with
        /// the collection that carries the same association name in JournalRizeni.
        /// </summary>
        private JournalRizeni journalRizeni;
        private Guid jrID;
        private bool precteno;
        private JournalSubjekt veritel;
        private bool vedlejsiDokument;
        private DateTime datumPravniMoci;

        /// <summary>
        /// XPO uses this constructor to create and load instances in a session; the key is then
        /// assigned by IRBaseObject, either on the first save or at construction.
        /// </summary>
        public JournalRizeniUdalost(Session session) : base(session) { }

        [DevExpress.Xpo.DisplayName("Insolvenční řízení")]
        [Association("JournalRizeni-JournalRizeniUdalost")]
        public JournalRizeni JournalRizeni
        {
            get { return journalRizeni; }
            set
            {
                // Setting this reference through SetPropertyValue lets XPO keep the proceeding's
                // associated collection in step, adding or removing this event there.
                SetPropertyValue<JournalRizeni>("JournalRizeni", ref journalRizeni, value);
            }
        }

        [DevExpress.Xpo.DisplayName("Typ události")]
        public JournalTypUdalosti TypUdalosti
        {
            get { return typUdalosti; }
            set { SetPropertyValue<JournalTypUdalosti>("TypUdalosti", ref typUdalosti, value); }
        }

        [VisibleInListView(false)]
        [VisibleInDetailView(false)]
        [Indexed]
        public int UDID
        {
            get { return uDID; }
            // Only a changed value is assigned and reported; setting the same number again leaves
            // the object unmodified.
            set { SetPropertyValue("UDID", ref uDID, value); }
        }

        [VisibleInListView(false)]
        [VisibleInDetailView(false)]
        [DevExpress.Xpo.DisplayName("Oddíl bez čísla")]
        public string OddilFixed
        {
            get { return oddilFixed; }
            set { SetPropertyValue<string>("OddilFixed", ref oddilFixed, value); }
        }

        [DevExpress.Xpo.DisplayName("Oddíl")]
        public string Oddil
        {
            get { return oddil; }
            // Shown to the user; the section lists filter on OddilFixed, so changing only this
            // value does not move the event to another list.
            set { SetPropertyValue<string>("Oddil", ref oddil, value); }
        }

        [DevExpress.Xpo.DisplayName("Pořadí v oddílu")]
        public int PoradiVOddilu
        {
            get { return poradiVOddilu; }
            set { SetPropertyValue("PoradiVOddilu", ref poradiVOddilu, value); }
        }

        [DevExpress.Xpo.DisplayName("Datum zveřejnění")]
        [Indexed]
        [Custom("DisplayFormat", "G")]
        public DateTime Cas
        {
            get { return cas; }
            set { SetPropertyValue("Cas", ref cas, value); }
        }


        [DevExpress.Xpo.DisplayName("Dokument")]
        [Size(2000)]
        public string DokumentURI
        {
            get { return dokumentURI; }
            set { SetPropertyValue<string>("DokumentURI", ref dokumentURI, value); }
        }


        [VisibleInDetailView(false)]
        [VisibleInListView(false)]
        public DateTime Cre
        {
            get { return cre; }
            set { SetPropertyValue("Cre", ref cre, value); }
        }

        [DevExpress.Xpo.DisplayName("Vedlejší dokument")]
        public bool VedlejsiDokument
        {
            get { return vedlejsiDokument; }
            set { SetPropertyValue<bool>("VedlejsiDokument", ref vedlejsiDokument, value); }
        }

        [DevExpress.Xpo.DisplayName("Datum právní moci")]
        public DateTime DatumPravniMoci
        {
            get { return datumPravniMoci; }
            set { SetPropertyValue("DatumPravniMoci", ref datumPravniMoci, value); }
        }

        /// <summary>
        /// Plain field without change notification, so setting it does not mark the object as
        /// modified.
        /// </summary>
        [Indexed]
        [Browsable(false)]
        public Guid JRID
        {
            get { return jrID; }
            set { jrID = value; }
        }

        /// <summary>
        /// Not stored and reset for each loaded instance; the read state has to be kept elsewhere.
        /// </summary>
        [NonPersistent]
        [DevExpress.Xpo.DisplayName("Přečteno")]
        public bool Precteno
        {
            get { return precteno; }
            set { precteno = value; }
        }

        [DevExpress.Xpo.DisplayName("Věřitel")]
        [Custom("AllowEdit", "False")]
        public JournalSubjekt Veritel
        {
            get { return veritel; }
            set { SetPropertyValue<JournalSubjekt>("Veritel", ref veritel, value); }
        }
    }
}
