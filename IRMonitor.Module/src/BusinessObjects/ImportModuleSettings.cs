/*
 * Persistent description of an import data source. It stores a name and description, a completion
 * flag and provider selection, duplicate-detection switches by ID, IC and RC, the action to take
 * on a duplicate, and a flag for deleting subjects. Provider-specific settings hang off it as a
 * one-to-many collection of ImportModuleProviderSettings. The class only stores these values and
 * does not act on them.
 */
using DevExpress.Xpo;
using DevExpress.Persistent.BaseImpl;
using DevExpress.Persistent.Base;

namespace IRMonitor.Module.BusinessObjects
{
    /// <summary>
    /// DefaultProperty Nazev makes the name the caption of this object in lists and lookups.
    /// </summary>
    [ImageName("server")]
    [System.ComponentModel.DefaultProperty("Nazev")]
    [System.ComponentModel.DisplayName("Datový zdroj importu")]
    public class ImportModuleSettings : BaseObject
    {
        public ImportModuleSettings(Session session) : base(session){}

        private string nazev;
        private string popis;
        private bool konfiguraceDokoncena;
        /// <summary>
        /// AktivniProvider and DuplicitaAkce are plain integers with no range or enum enforced
        /// here, and 0 is their value on a new object.
        /// </summary>
        private int aktivniProvider;

        /// <summary>
        /// OverovatDuplicitu and the three per-key flags are independent booleans. Nothing here
        /// ties the per-key flags to the master switch.
        /// </summary>
        private bool overovatDuplicitu;
        private bool overovatDuplicituID;
        private bool overovatDuplicituIC;
        private bool overovatDuplicituRC;
        private int duplicitaAkce;
        
        private bool smazatSubjekty;
        

        [DisplayName("Název")]
        [Size(255)]
        public string Nazev
        {
            get { return nazev; }
            set { SetPropertyValue("Nazev", ref nazev, value); }
        }

        [DisplayName("Popis")]
        [Size(SizeAttribute.Unlimited)]
        public string Popis
        {
            get { return popis; }
            set { SetPropertyValue("Popis", ref popis, value); }
        }

        public int AktivniProvider
        {
            get { return aktivniProvider; }
            set { SetPropertyValue("AktivniProvider", ref aktivniProvider, value); }
        }

        [DisplayName("KonfiguraceDokoncena")]
        public bool KonfiguraceDokoncena
        {
            get { return konfiguraceDokoncena; }
            set { SetPropertyValue("KonfiguraceDokoncena", ref konfiguraceDokoncena, value); }
        }

        [DisplayName("OverovatDuplicitu")]
        public bool OverovatDuplicitu
        {
            get { return overovatDuplicitu; }
            set { SetPropertyValue("OverovatDuplicitu", ref overovatDuplicitu, value); }
        }

        [DisplayName("OverovatDuplicituID")]
        public bool OverovatDuplicituID
        {
            get { return overovatDuplicituID; }
            set { SetPropertyValue("OverovatDuplicituID", ref overovatDuplicituID, value); }
        }

        [DisplayName("OverovatDuplicituIC")]
        public bool OverovatDuplicituIC
        {
            get { return overovatDuplicituIC; }
            set { SetPropertyValue("OverovatDuplicituIC", ref overovatDuplicituIC, value); }
        }

        [DisplayName("OverovatDuplicituRC")]
        public bool OverovatDuplicituRC
        {
            get { return overovatDuplicituRC; }
            set { SetPropertyValue("OverovatDuplicituRC", ref overovatDuplicituRC, value); }
        }

        [DisplayName("DuplicitaAkce")]
        public int DuplicitaAkce
        {
            get { return duplicitaAkce; }
            set { SetPropertyValue("DuplicitaAkce", ref duplicitaAkce, value); }
        }

        [DisplayName("SmazatSubjekty")]
        public bool SmazatSubjekty
        {
            get { return smazatSubjekty; }
            set { SetPropertyValue("SmazatSubjekty", ref smazatSubjekty, value); }
        }

        /// <summary>
        /// GetCollection loads the provider settings through the named association, which the
        /// ImportModuleProviderSettings side must declare with the same string.
        /// </summary>
        [Association("ImportModuleSettings-ImportModuleProviderSettings")]
        public XPCollection<ImportModuleProviderSettings> ProviderSettings
        {
            get { return GetCollection<ImportModuleProviderSettings>("ProviderSettings"); }
        }
    }
}
