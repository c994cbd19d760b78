/*
 * Persistent lookup of proceeding states, holding a name of up to 512 characters and a hidden
 * external identifier. JournalRizeni.StavRizeni points to it, and it links to the subject-check
 * settings that refer to it.
 */
using System.ComponentModel;
using DevExpress.Xpo;
using DevExpress.ExpressApp;
using DevExpress.ExpressApp.DC;
using DevExpress.Persistent.BaseImpl;
using DevExpress.Persistent.Base;
using IRMonitor.SubjectCheck.BusinessObjects;

namespace IRMonitor.Module.BusinessObjects
{
    [System.ComponentModel.DisplayName("Stav řízení")]
    [DefaultProperty("Nazev")]
    public class JournalStavRizeni : IRBaseObject
    {
        private string nazev = string.Empty;
        [DevExpress.Xpo.DisplayName("Název"), Size(512)]
        public string Nazev
        {
            get { return nazev; }
            set { SetPropertyValue<string>("Nazev", ref nazev, value); }
        }

        private string externalID = string.Empty;
        [Browsable(false)]
        public string ExternalID
        {
            get { return externalID; }
            set { SetPropertyValue<string>("ExternalID", ref externalID, value); }
        }

        /// <summary>
        /// Hidden link to the SubjectCheckModuleSettings objects associated with this state. The
        /// association name must match the one declared on that class for XPO to pair the two ends.
        /// </summary>
        [Association("SubjectCheckModuleSettings-JournalStavRizeni")]
        [Browsable(false)]
        public XPCollection<SubjectCheckModuleSettings> SubjectCheckModuleSettings
        {
            get { return GetCollection<SubjectCheckModuleSettings>("SubjectCheckModuleSettings"); }
        }

        public JournalStavRizeni(Session session) : base(session) { }
    }
}
