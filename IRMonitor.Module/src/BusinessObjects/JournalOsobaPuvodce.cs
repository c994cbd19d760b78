/*
 * Persistent lookup record for the originating person of a proceeding, holding a display name and
 * a hidden external identifier. It inherits the Guid key and the name-based ToString from
 * IRBaseObject.
 */
using System.ComponentModel;
using DevExpress.ExpressApp;
using DevExpress.ExpressApp.DC;
using DevExpress.Persistent.BaseImpl;
using DevExpress.Xpo;
using DevExpress.Persistent.Base;

namespace IRMonitor.Module.BusinessObjects
{
    [System.ComponentModel.DisplayName("Osoba původce")]
    [DefaultProperty("Nazev")]
    public class JournalOsobaPuvodce : IRBaseObject
    {
        private string nazev = string.Empty;
        [DevExpress.Xpo.DisplayName("Název")]
        public string Nazev
        {
            get { return nazev; }
            set { SetPropertyValue<string>("Nazev", ref nazev, value); }
        }
        /// <summary>
        /// Starts as an empty string rather than null and is hidden from views.
        /// </summary>
        private string externalID = string.Empty;
        [Browsable(false)]
        public string ExternalID
        {
            get { return externalID; }
            set { SetPropertyValue<string>("ExternalID", ref externalID, value); }
        }
        public JournalOsobaPuvodce(Session session) : base(session) { }
    }
}
