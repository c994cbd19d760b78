/*
 * Holds the data-update settings as an XPO/XAF business object: the automatic download period,
 * progress and result display, and where and how downloaded PDF attachments are named.
 * Non-persistent boolean properties serve as save-time checks through RuleFromBoolProperty:
 * license mode, an existing folder and a writable name mask. GetPrilohaFileName builds a file path
 * from a mask with [SZ], [ODD], [UD], [DAT] and [SUBJ] tokens, stripping diacritics and replacing
 * disallowed characters. The folder, mask and naming-mode setters call it with sample values to
 * refresh the read-only preview PrilohaNazevFN.
 */
using System;
using System.Linq;
using System.Text;
using DevExpress.Xpo;
using System.ComponentModel;
using DevExpress.Persistent.Base;
using DevExpress.Persistent.BaseImpl;
using DevExpress.ExpressApp.ConditionalAppearance;
using TorvoVan.LS.Client.Helpers;
using DevExpress.Persistent.Validation;
using System.Globalization;
using DisplayNameAttribute = DevExpress.Xpo.DisplayNameAttribute;

namespace IRMonitor.JournalSync.BusinessObjects
{
    /// <summary>
    /// Three appearance rules disable an editor while its controlling flag makes it irrelevant:
    /// Minuty while automatic download is off, VysledekDelkaZobrazeni while the result is hidden,
    /// and NazevPrilohy while automatic naming is on. ImmediatePostData on those flags makes the
    /// editors toggle at once.
    /// </summary>
    [System.ComponentModel.DisplayName("Nastavení aktualizace dat")]
    [ImageName("system-software-update")]
    [Appearance("DisableMin", TargetItems = "Minuty", Enabled = false, Criteria = "!AutomatickyStahovat")]
    [Appearance("DisableVys", TargetItems = "VysledekDelkaZobrazeni", Enabled = false, Criteria = "NezobrazovatVysledek")]
    [Appearance("DisableFNBox", TargetItems = "NazevPrilohy", Enabled = false, Criteria = "AutomatickyNazevPrilohy")]
    public class JournalSyncModuleSettings : BaseObject // Inherit from a different class to provide a custom primary key, concurrency and deletion behavior, etc. (http://www.devexpress.com/scripts/Documentation/Help/html/113146.htm).
    {
        public JournalSyncModuleSettings(Session session)
            : base(session)
        {
        }

        bool automatickyStahovat;

        [DisplayName("Automaticky stahovat nová data")]
        [ImmediatePostData]
        public bool AutomatickyStahovat
        {
            get { return automatickyStahovat; }
            set { SetPropertyValue("AutomatickyStahovat", ref automatickyStahovat, value); }
        }

        /// <summary>
        /// Save fails only when the license parameter USE_SIMPLE_MODE equals "0" and automatic
        /// download is on. Any other value, or automatic download off, passes. The property is
        /// hidden from all views, so it appears only as the validation message.
        /// </summary>
        [RuleFromBoolProperty(null, DefaultContexts.Save, CustomMessageTemplate = "Používáte serverovou aktualizaci dat, která běží automaticky na straně serveru. V aplikaci tak není možné provádět automatickou aktualizaci subjektů.", UsedProperties = "AutomatickyStahovat,Minuty")]
        [NonPersistent]
        [VisibleInDetailView(false)]
        [VisibleInListView(false)]
        [VisibleInLookupListView(false)]
        public bool CheckLicenceType
        {
            get
            {
                return ClientLicenseHelper.GetParameterValue("USE_SIMPLE_MODE") != "0" || !AutomatickyStahovat;
            }
        }

        /// <summary>
        /// Starts at 0, below the 15-minute floor, so turning automatic download on requires
        /// choosing a period before saving.
        /// </summary>
        int minuty = 0;

        /// <summary>
        /// Checked on save while automatic download is on: automatic refresh needs 15 to 1440
        /// minutes (a full day at most).
        /// </summary>
        [DisplayName("Perioda aktualizace dat")]
        [RuleRange(null, DefaultContexts.Save, 15, 1440, CustomMessageTemplate = "Perioda aktualizace musí být v rozsahu 15 - 1440 minut.", TargetCriteria = "AutomatickyStahovat")]
        public int Minuty
        {
            get { return minuty; }
            set { SetPropertyValue("Minuty", ref minuty, value); }
        }

        bool nezobrazovatPrubeh;

        [DisplayName("Nezobrazovat průběh stahovaní")]
        public bool NezobrazovatPrubeh
        {
            get { return nezobrazovatPrubeh; }
            set { SetPropertyValue("NezobrazovatPrubeh", ref nezobrazovatPrubeh, value); }
        }

        bool nezobrazovatVysledek;

        [DisplayName("Nezobrazovat výsledek stahovaní")]
        [ImmediatePostData]
        public bool NezobrazovatVysledek
        {
            get { return nezobrazovatVysledek; }
            set { SetPropertyValue("NezobrazovatVysledek", ref nezobrazovatVysledek, value); }
        }

        int vysledekDelkaZobrazeni;

        /// <summary>
        /// Checked on save only while the result is shown; NezobrazovatVysledek disables the editor.
        /// </summary>
        [DisplayName("Délka zobrazení výsledku")]
        [RuleRange(null, DefaultContexts.Save, 1, 60, CustomMessageTemplate = "Délka zobrazení musí být v rozsahu 1 - 60 sekund.", TargetCriteria = "!NezobrazovatVysledek")]
        public int VysledekDelkaZobrazeni
        {
            get { return vysledekDelkaZobrazeni; }
            set { SetPropertyValue("VysledekDelkaZobrazeni", ref vysledekDelkaZobrazeni, value); }
        }

        int automatickyStahovatPocetDni;

        [DisplayName("Automaticky stáhnout aktualizace pokud jsou starší než")]
        public int AutomatickyStahovatPocetDni
        {
            get { return automatickyStahovatPocetDni; }
            set { SetPropertyValue("AutomatickyStahovatPocetDni", ref automatickyStahovatPocetDni, value); }
        }

        string cestaKPriloham;

        [DisplayName("Adresář pro stažené PDF dokumenty")]
        [ImmediatePostData]
        [Size(SizeAttribute.Unlimited)]
        public string CestaKPriloham
        {
            get { return cestaKPriloham; }
            set
            {
                SetPropertyValue("CestaKPriloham", ref cestaKPriloham, value);
                // Refreshes the preview with fixed sample values and the current time. The
                // naming-mode and mask setters make the same call, so the preview tracks all three
                // inputs.
                this.PrilohaNazevFN = GetPrilohaFileName("INS 1234/2012", "Nazev subjektu", "A1", "Insolvenční návrh", DateTime.Now);
            }
        }

        [RuleFromBoolProperty(null, DefaultContexts.Save, "Adresář pro stažené PDF dokumenty neexistuje.", UsedProperties = "CestaKPriloham")]
        [NonPersistent]
        public bool CheckDownloadPath
        {
            get
            {
                // Save is blocked when the folder is empty or does not exist on disk at validation
                // time.
                return !string.IsNullOrEmpty(this.CestaKPriloham) && System.IO.Directory.Exists(this.CestaKPriloham);
            }
        }

        bool automatickyNazevPrilohy;

        [DisplayName("Automaticky pojmenovat přílohu")]
        [ImmediatePostData]
        public bool AutomatickyNazevPrilohy
        {
            get { return automatickyNazevPrilohy; }
            set
            {
                SetPropertyValue("AutomatickyNazevPrilohy", ref automatickyNazevPrilohy, value);
                this.PrilohaNazevFN = GetPrilohaFileName("INS 1234/2012", "Nazev subjektu", "A1", "Insolvenční návrh", DateTime.Now);
            }
        }

        string nazevPrilohy;

        [DisplayName("Název přílohy")]
        [ImmediatePostData]
        [Size(1024)]
        public string NazevPrilohy
        {
            get { return nazevPrilohy; }
            set
            {
                SetPropertyValue("NazevPrilohy", ref nazevPrilohy, value);
                this.PrilohaNazevFN = GetPrilohaFileName("INS 1234/2012", "Nazev subjektu", "A1", "Insolvenční návrh", DateTime.Now); 
            }
        }

        /// <summary>
        /// V nazvu souboru lze uzit retezce: [SZ] -> spisova znacka, [ODD] -> oddil insolvencniho rejstriku, [UD] -> udalost, [DAT] - datum ve tvaru ddmmrrrr, [SUBJ] -> nazvu subjektu
        /// </summary>
        /// <param name="spisovaZnacka">The spisova znacka.</param>
        /// <param name="nazevSubjektu">The nazev subjektu.</param>
        /// <param name="oddil">The oddil.</param>
        /// <param name="udalost">The udalost.</param>
        /// <returns></returns>
        public string GetPrilohaFileName(string spisovaZnacka, string nazevSubjektu, string oddil, string udalost, DateTime datumZverejneni)
        {
            // Falls back to the default mask when automatic naming is on or the user's mask is
            // null or empty, so an empty mask never yields a bare ".pdf".
            string maska = this.NazevPrilohy;
            if (this.AutomatickyNazevPrilohy || string.IsNullOrEmpty(maska))
            {
                maska = "[SZ]_[ODD]_[UD]_[DAT]_IRMonitor";
            }
            // With the default mask and the sample values used in this class, "INS 1234/2012"
            // becomes "INS_1234_2012", "A1" stays "A1" and "Insolvenční návrh" becomes
            // "Insolvencni_navrh". Joined, these give "INS_1234_2012_A1_Insolvencni_navrh_", then
            // the eight-digit ddMMyyyy date and "_IRMonitor". Arguments must not be null, since
            // Normalize is called on them.
            string nazev = maska.Replace("[SZ]", NormalizeString(RemoveDiacritics(spisovaZnacka))).Replace("[ODD]", NormalizeString(RemoveDiacritics(oddil))).Replace("[UD]", NormalizeString(RemoveDiacritics(udalost))).Replace("[DAT]", datumZverejneni.ToString("ddMMyyyy")).Replace("[SUBJ]", NormalizeString(RemoveDiacritics(nazevSubjektu)));
            // Sanitizes the whole result a second time, so literal text in the mask is also
            // cleaned. Spaces, dots and slashes become "_", and an unknown token such as [X] ends
            // up as _X_.
            nazev = RemoveDiacritics(nazev);
            nazev = NormalizeString(nazev);
            // With no folder set, Path.Combine with an empty first part returns just the file
            // name.
            return System.IO.Path.Combine(string.IsNullOrEmpty(this.CestaKPriloham) ? string.Empty : this.CestaKPriloham, nazev + ".pdf"); 
        }

        /// <summary>
        /// Odstrani diakritiku.
        /// </summary>
        /// <param name="s">The s.</param>
        /// <returns></returns>
        private static string RemoveDiacritics(string s) 
        {
            // FormD splits each accented letter into a base letter plus a combining mark, for
            // example "č" into "c" and a caron. The loop then drops the NonSpacingMark characters.
            s = s.Normalize(NormalizationForm.FormD);
            
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < s.Length; i++)
            {
                if (CharUnicodeInfo.GetUnicodeCategory(s[i]) != UnicodeCategory.NonSpacingMark)
                {
                    sb.Append(s[i]);
                }
            }

            return sb.ToString();
        }

        /// <summary>
        /// Normalizuje retezec pro ucely nazvu souboru
        /// </summary>
        /// <param name="s"></param>
        /// <returns></returns>
        private static string NormalizeString(string s) 
        {
            // Only ASCII letters, digits, underscore and hyphen are kept. Everything else,
            // including dots, spaces and path separators, becomes "_".
            string alowedChars = "0123456789abcdefghijklmnopqrstuvwxyzABCDEFGHIJKLMNOPQRSTUVWXYZ_-";
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < s.Length; i++)
            {
                if (alowedChars.IndexOf(s[i]) > -1)
                {
                    sb.Append(s[i]);
                }
                else 
                {
                    sb.Append("_");
                }
            }

            // Replace makes one non-overlapping pass. Two spaces give "a__b" and then "a_b", but a
            // run of three underscores becomes two.
            return sb.ToString().Replace("__", "_");
        }


        [RuleFromBoolProperty(null, DefaultContexts.Save, CustomMessageTemplate = "Maska pro název přílohy není správně zadaná nebo adresář pro ukládání příloh neexistuje.", UsedProperties = "NazevPrilohy")]
        [NonPersistent]
        [VisibleInDetailView(false)]
        [VisibleInListView(false)]
        [VisibleInLookupListView(false)]
        public bool CheckNazevPrilohy
        {
            get
            {
                // An empty mask fails only while the user's mask is in use; automatic naming uses
                // the default mask.
                if (!this.AutomatickyNazevPrilohy && string.IsNullOrEmpty(this.NazevPrilohy))
                {
                    return false;
                }
                // Directory.Exists returns false for a null or empty path, so an unset folder
                // fails here as well.
                if (!System.IO.Directory.Exists(this.CestaKPriloham))
                {
                    return false;
                }
                // Builds a real path from sample values, then proves it is usable by writing a
                // one-character file and deleting it. Any exception, such as access denied or an
                // overlong path, makes the rule fail.
                string tmp = this.GetPrilohaFileName("INS 1234/2012", "Nazev subjektu", "A1", "Insolvenční návrh", DateTime.Now);
                try
                {
                    System.IO.File.WriteAllText(tmp, "1");
                    System.IO.File.Delete(tmp);
                    return true;
                }
                catch
                {
                    return false;
                }

            }
        }

        string prilohaNazevFN;

        /// <summary>
        /// Preview only: it is not stored and not editable in the UI, and it is set by the three
        /// setters that call GetPrilohaFileName.
        /// </summary>
        [NonPersistent]
        [VisibleInListView(false)]
        [CustomAttribute("AllowEdit", "False")]
        public string PrilohaNazevFN
        {
            get { return prilohaNazevFN; }
            set { SetPropertyValue("PrilohaNazevFN", ref prilohaNazevFN, value); }
        }
        
    }

}
