/*
 * Links one JournalRizeniUdalost to the SubjektZaznam that owns it, with a read flag and an e-mail
 * flag for that link. Changing Precteno outside loading makes the owning record recompute its own
 * flag, which keeps the two levels consistent. The appearance rules grey out secondary documents
 * and highlight unread ones in two list contexts.
 */
using System.ComponentModel;
using System.Xml.Serialization;
using DevExpress.ExpressApp;
using DevExpress.ExpressApp.ConditionalAppearance;
using DevExpress.Xpo;
using DevExpress.Data.Filtering;
using DevExpress.Persistent.Base;
using DevExpress.Persistent.BaseImpl;
using DevExpress.Persistent.Validation;
using DisplayNameAttribute = DevExpress.Xpo.DisplayNameAttribute;

namespace IRMonitor.Module.BusinessObjects {
    /// <summary>
    /// Within each context, a higher Priority wins where rules set the same attribute. An unread
    /// secondary document matches all three rules, and priority 3 gives it the pink background with
    /// grey text instead of the black text from priority 2.
    /// </summary>
    [DeferredDeletion(false), System.ComponentModel.DisplayName("Záznam události subjektu"), ImageName("BO_List")]
    [Appearance("VedlejsiDokument", Context = "JournalRizeni_UdalostiInsolvencnihoRizeni_Oddil_X_SZ", FontColor = "Gray", Criteria = "JournalRizeniUdalost.VedlejsiDokument", Priority = 1, TargetItems = "*")]
    [Appearance("NeprecteneZaznamy", Context = "JournalRizeni_UdalostiInsolvencnihoRizeni_Oddil_X_SZ", BackColor = "#FFDCDC", FontColor = "Black", Criteria = "Precteno == 0", Priority = 2, TargetItems = "*")]
    [Appearance("NeprecteneZaznamyVedlejsi", Context = "JournalRizeni_UdalostiInsolvencnihoRizeni_Oddil_X_SZ", BackColor = "#FFDCDC", FontColor = "Gray", Criteria = "Precteno == 0 AND JournalRizeniUdalost.VedlejsiDokument", Priority = 3, TargetItems = "*")]
    [Appearance("NeprecteneZaznamy2Vedlejsi2", Context = "SubjektZaznamUdalost_ListView", FontColor = "Gray", Criteria = "JournalRizeniUdalost.VedlejsiDokument", Priority = 1, TargetItems = "*")]
    [Appearance("NeprecteneZaznamy2", Context = "SubjektZaznamUdalost_ListView", BackColor = "#FFDCDC", FontColor = "Black", Criteria = "Precteno == 0", Priority = 2, TargetItems = "*")]
    [Appearance("NeprecteneZaznamy2Vedlejsi", Context = "SubjektZaznamUdalost_ListView", BackColor = "#FFDCDC", FontColor = "Gray", Criteria = "Precteno == 0 AND JournalRizeniUdalost.VedlejsiDokument", Priority = 3, TargetItems = "*")]
    public class SubjektZaznamUdalost : BaseObject {
        private JournalRizeniUdalost journalRizeniUdalost;
        private SubjektZaznam subjektZaznam;
        private bool precteno;
        private bool emailOdeslan;

        public SubjektZaznamUdalost(Session session) : base(session) { }
        /// <summary>
        /// As in SubjektZaznam, this runs only for new objects, so only they start with
        /// EmailOdeslan false.
        /// </summary>
        public override void AfterConstruction() {
            base.AfterConstruction();
            // Place here your initialization code.
            EmailOdeslan = false;
        }

        /// <summary>
        /// Read-only in the UI. ExpandObjectMembers shows the event's own fields inline in the
        /// detail view.
        /// </summary>
        [DisplayName("Událost insolvenčního řízení"), CustomAttribute("AllowEdit", "False"), ExpandObjectMembers(ExpandObjectMembers.InDetailView)]
        public JournalRizeniUdalost JournalRizeniUdalost {
            get { return journalRizeniUdalost; }
            set { SetPropertyValue<JournalRizeniUdalost>("JournalRizeniUdalost", ref journalRizeniUdalost, value); }
        }

        /// <summary>
        /// Indexed, which supports the lookups by owner done through the association and by
        /// SubjektZaznam.EmailUdalostiZaznamu.
        /// </summary>
        [Association("SubjektZaznam-SubjektZaznamUdalost"), DisplayName("Záznam v IR subjektu"), Indexed]
        public SubjektZaznam SubjektZaznam {
            get { return subjektZaznam; }
            set { SetPropertyValue<SubjektZaznam>("SubjektZaznam", ref subjektZaznam, value); }
        }

        [DisplayName("Přečteno")]
        public bool Precteno {
            get { return precteno; }
            set {
                SetPropertyValue<bool>("Precteno", ref precteno, value);
                // Skipped while XPO loads the object, so reading from the database does not
                // trigger a recalculation. Each change outside loading rescans all of the owner's
                // events, so marking n events read costs n scans.
                if (!IsLoading && SubjektZaznam != null) {
                    SubjektZaznam.UpdatePrectenoFlag();
                }
            }
        }

        [VisibleInDetailView(false), VisibleInListView(false), VisibleInLookupListView(false)]
        [DisplayName("Email odeslán")]
        public bool EmailOdeslan {
            get { return emailOdeslan; }
            set { SetPropertyValue<bool>("EmailOdeslan", ref emailOdeslan, value); }
        }
    }
}
