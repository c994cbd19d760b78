using System;
using System.Collections.Generic;
using System.ComponentModel;
using DevExpress.Xpo;
using DevExpress.Persistent.Base;

namespace IRMonitor.Module.BusinessObjects
{
    /// <summary>
    /// An address of a register subject, filled from the register dump; Mod decides whether an
    /// incoming row is newer.
    /// </summary>
    [ImageName("BO_Address")]
    [System.ComponentModel.DisplayName("Adresa subjektu insolvenčního rejstříku")]
    public class JournalSubjektAdresa : IRBaseObject
    {
        private JournalSubjekt journalSubjekt;
        private DruhAdresyEnum druhAdresy;
        private string mesto;
        private string ulice;
        private string cisloPopisne;
        private string okres;
        private string zeme;
        private string psc;
        private string telefon;
        private string fax;
        private string idAdresy;
        private DateTime cre;
        private DateTime mod;

        public JournalSubjektAdresa(Session session) : base(session) { }

        [Association("JournalSubjekt-JournalSubjektAdresa")]
        [DevExpress.Xpo.DisplayName("Subjekt")]
        public JournalSubjekt JournalSubjekt
        {
            get { return journalSubjekt; }
            set { SetPropertyValue<JournalSubjekt>("JournalSubjekt", ref journalSubjekt, value); }
        }

        [DevExpress.Xpo.DisplayName("Druh adresy")]
        public DruhAdresyEnum DruhAdresy
        {
            get { return druhAdresy; }
            set { SetPropertyValue<DruhAdresyEnum>("DruhAdresy", ref druhAdresy, value); }
        }

        [DevExpress.Xpo.DisplayName("Město")]
        public string Mesto
        {
            get { return mesto; }
            set { SetPropertyValue<string>("Mesto", ref mesto, value); }
        }

        [DevExpress.Xpo.DisplayName("Ulice")]
        public string Ulice
        {
            get { return ulice; }
            set { SetPropertyValue<string>("Ulice", ref ulice, value); }
        }

        [DevExpress.Xpo.DisplayName("Číslo popisné")]
        public string CisloPopisne
        {
            get { return cisloPopisne; }
            set { SetPropertyValue<string>("CisloPopisne", ref cisloPopisne, value); }
        }

        [DevExpress.Xpo.DisplayName("Okres")]
        public string Okres
        {
            get { return okres; }
            set { SetPropertyValue<string>("Okres", ref okres, value); }
        }

        [DevExpress.Xpo.DisplayName("Země")]
        public string Zeme
        {
            get { return zeme; }
            set { SetPropertyValue<string>("Zeme", ref zeme, value); }
        }

        [DevExpress.Xpo.DisplayName("PSČ")]
        public string Psc
        {
            get { return psc; }
            set { SetPropertyValue<string>("Psc", ref psc, value); }
        }

        [DevExpress.Xpo.DisplayName("Telefon")]
        public string Telefon
        {
            get { return telefon; }
            set { SetPropertyValue<string>("Telefon", ref telefon, value); }
        }

        [DevExpress.Xpo.DisplayName("Fax")]
        public string Fax
        {
            get { return fax; }
            set { SetPropertyValue<string>("Fax", ref fax, value); }
        }

        [Browsable(false)]
        public string IdAdresy
        {
            get { return idAdresy; }
            set { SetPropertyValue<string>("IdAdresy", ref idAdresy, value); }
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

        /// <summary>
        /// "Ulice CP, Mesto, Psc, okres Okres, Zeme" with the empty parts left out.
        /// </summary>
        public override string ToString()
        {
            List<string> items = new List<string>();
            string street = ((Ulice ?? string.Empty) + " " + (CisloPopisne ?? string.Empty)).Trim();
            if (street != string.Empty)
                items.Add(street);
            if (!string.IsNullOrEmpty(Mesto))
                items.Add(Mesto);
            if (!string.IsNullOrEmpty(Psc))
                items.Add(Psc);
            if (!string.IsNullOrEmpty(Okres))
                items.Add("okres " + Okres);
            if (!string.IsNullOrEmpty(Zeme))
                items.Add(Zeme);
            return string.Join(", ", items.ToArray());
        }
    }
}
