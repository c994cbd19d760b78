using System;
using System.ComponentModel;
using DevExpress.Xpo;
using DevExpress.Persistent.Base;
using IRMonitor.SubjectCheck.BusinessObjects;

namespace IRMonitor.Module.BusinessObjects
{
    /// <summary>
    /// Type of an event in a proceeding, filled from the register dump; Cre decides whether an
    /// incoming row is newer.
    /// </summary>
    [System.ComponentModel.DisplayName("Typ události")]
    [DefaultProperty("Popis")]
    public class JournalTypUdalosti : IRBaseObject
    {
        private int kod;
        [DevExpress.Xpo.DisplayName("Kód")]
        public int Kod
        {
            get { return kod; }
            set { SetPropertyValue("Kod", ref kod, value); }
        }

        private string popis = string.Empty;
        [DevExpress.Xpo.DisplayName("Popis"), Size(512)]
        public string Popis
        {
            get { return popis; }
            set { SetPropertyValue<string>("Popis", ref popis, value); }
        }

        private DateTime cre;
        [Browsable(false)]
        public DateTime Cre
        {
            get { return cre; }
            set { SetPropertyValue("Cre", ref cre, value); }
        }

        /// <summary>
        /// Many-to-many with the check module settings, the other end of their TypyUdalosti.
        /// </summary>
        [Association("SubjectCheckModuleSettings-JournalTypUdalosti")]
        [Browsable(false)]
        public XPCollection<SubjectCheckModuleSettings> SubjectCheckModuleSettings
        {
            get { return GetCollection<SubjectCheckModuleSettings>("SubjectCheckModuleSettings"); }
        }

        public JournalTypUdalosti(Session session) : base(session) { }
    }
}
