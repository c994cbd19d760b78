/*
 * Persistent settings object holding flags for PohodaAktivni and MoneyS3Aktivni, for inserting
 * subjects and downloading their data from ARES, and for autostart of a companion executable.
 * Appearance rules enable or disable editors from two licence flags and from the insertion flag.
 * The licence flags are computed on every read through ClientLicenseHelper. Saving the object also
 * rewrites the current user's Windows Run entry, so the autostart checkbox takes effect only after
 * a commit.
 */
using System;
using DevExpress.Xpo;
using DevExpress.ExpressApp.ConditionalAppearance;
using DevExpress.Persistent.Base;
using TorvoVan.LS.Client.Helpers;
using DevExpress.Persistent.BaseImpl;
using Microsoft.Win32;
using System.IO;
using System.Reflection;

namespace IRMonitor.Module.BusinessObjects
{
    // DisableAll greys out every item when neither licence flag is true. The other rules disable
    // single checkboxes. For example, with Licence_S3 true and Licence_Pohoda false, only
    // PohodaAktivni stays disabled. StahovatZARES is editable only while
    // VkladatSubjektyDoAplikaceIRMonitor is set.
    [ImageName("eac")]
    [System.ComponentModel.DisplayName("Nastavení kontroly externích systémů")]
    [Appearance("DisableAll", TargetItems = "*", Enabled = false, Criteria = "!(Licence_S3 OR Licence_Pohoda)")]
    [Appearance("DisableS3", TargetItems = "MoneyS3Aktivni", Enabled = false, Criteria = "!Licence_S3")]
    [Appearance("DisablePohoda", TargetItems = "PohodaAktivni", Enabled = false, Criteria = "!Licence_Pohoda")]
    [Appearance("DisableARES", TargetItems = "StahovatZARES", Enabled = false, Criteria = "!VkladatSubjektyDoAplikaceIRMonitor")]

    #region Class EACSettings
    public class EACSettings : BaseObject
    {
        #region Konstruktor
        public EACSettings(Session session) : base(session) { }

        #endregion

        #region Overrides
        /// <summary>
        /// Runs after every successful save, whichever property changed. It opens HKCU Run with
        /// write access and creates the key if it is absent.
        /// </summary>
        protected override void OnSaved()
        {
            using (RegistryKey registryKey = Registry.CurrentUser.CreateSubKey(@"Software\Microsoft\Windows\CurrentVersion\Run", RegistryKeyPermissionCheck.ReadWriteSubTree))
            {
                if (spoustetAutomatickyPoStartuWindows)
                {
                    // The executable is looked for in the directory of the assembly running this
                    // code. Quoting the path keeps a directory containing spaces as one command
                    // when Windows runs it at logon.
                    string directory = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
                    string filename = Path.Combine(directory, @"IRMonitor.EAC.Client.exe");
                    registryKey.SetValue("IRMonitorEAC", "\"" + filename + "\"", RegistryValueKind.String);
                }
                else
                {
                    // Reading with an empty default guards DeleteValue, which throws when the
                    // named value does not exist.
                    if (registryKey.GetValue("IRMonitorEAC", string.Empty).ToString() != string.Empty)
                    {
                        registryKey.DeleteValue("IRMonitorEAC");
                    }
                }
            }

            base.OnSaved();
        }
        #endregion
        #region Properties

        private bool spoustetAutomatickyPoStartuWindows;
        [DisplayName("Spouštět podpůrnou aplikaci automaticky po startu Windows")]
        public bool SpoustetAutomatickyPoStartuWindows
        {
            get { return spoustetAutomatickyPoStartuWindows; }
            set { SetPropertyValue("SpoustetAutomatickyPoStartuWindows", ref spoustetAutomatickyPoStartuWindows, value); }
        }

        private bool pohodaAktivni;
        [DisplayName("Sledování v ekonomickém systému POHODA 2011/2012")]
        public bool PohodaAktivni
        {
            get { return pohodaAktivni; }
            set { SetPropertyValue("PohodaAktivni", ref pohodaAktivni, value); }
        }

        private bool moneyS3Aktivni;
        [DisplayName("Sledování v ekonomickém systému Money S3")]
        public bool MoneyS3Aktivni
        {
            get { return moneyS3Aktivni; }
            set { SetPropertyValue("MoneyS3Aktivni", ref moneyS3Aktivni, value); }
        }

        private bool vkladatSubjektyDoAplikaceIRMonitor;
        [DisplayName("Vkládat subjekty do aplikace IR Monitor")]
        [ImmediatePostData()]
        public bool VkladatSubjektyDoAplikaceIRMonitor
        {
            get { return vkladatSubjektyDoAplikaceIRMonitor; }
            set { SetPropertyValue("VkladatSubjektyDoAplikaceIRMonitor", ref vkladatSubjektyDoAplikaceIRMonitor, value); }
        }

        private bool vkladatDoIRMPokudNeniVARES;
        [DisplayName("Vložit subjekt do IR Monitoru i přesto, že v ARES pro IČ neexistuje žádný záznam")]
        public bool VkladatDoIRMPokudNeniVARES
        {
            get { return vkladatDoIRMPokudNeniVARES; }
            set { SetPropertyValue("VkladatDoIRMPokudNeniVARES", ref vkladatDoIRMPokudNeniVARES, value); }
        }


        private bool stahovatZARES;
        [DisplayName("Stahovat data o subjektu z ARES")]
        public bool StahovatZARES
        {
            get { return stahovatZARES; }
            set { SetPropertyValue("StahovatZARES", ref stahovatZARES, value); }
        }

        /// <summary>
        /// Computed on each read, never stored and hidden from all views; its only use here is to
        /// feed the Appearance criteria.
        /// </summary>
        [NonPersistent]
        [VisibleInDetailView(false)]
        [VisibleInListView(false)]
        [VisibleInLookupListView(false)]
        public bool Licence_S3
        {
            get
            {
                return ClientLicenseHelper.IsModuleActive("S3");
            }
        }

        /// <summary>
        /// Same pattern as Licence_S3, keyed on a different module name.
        /// </summary>
        [NonPersistent]
        [VisibleInDetailView(false)]
        [VisibleInListView(false)]
        [VisibleInLookupListView(false)]
        public bool Licence_Pohoda
        {
            get
            {
                return ClientLicenseHelper.IsModuleActive("POHODA2011");
            }
        }

        #endregion
    } 
    #endregion
}
