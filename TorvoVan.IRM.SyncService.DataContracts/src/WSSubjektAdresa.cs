/*
 * Data contract for one address in WSSubjekt.Adresy: text parts as plain strings that start empty,
 * plus a Guid ID and Cre and Mod timestamps. Nothing here validates the parts, and only that list
 * ties an address back to its WSSubjekt.
 */
using System;
using System.Runtime.Serialization;

namespace TorvoVan.IRM.SyncService.DataContracts
{
    [DataContract(Namespace = Constants.Namespace)]
    public class WSSubjektAdresa
    {
        private Guid id;
        [DataMember]
        public Guid ID
        {
            get { return id; }
            set { id = value; }
        }
        
        /// <summary>
        /// A free string rather than an enum, so any value is accepted, and nothing prevents two
        /// addresses of the same kind within one WSSubjekt's Adresy.
        /// </summary>
        private string druhAdresy = string.Empty;
        [DataMember]
        public string DruhAdresy
        {
            get { return druhAdresy; }
            set { druhAdresy = value; }
        }

        private string mesto = string.Empty;
        [DataMember]
        public string Mesto
        {
            get { return mesto; }
            set { mesto = value; }
        }

        private string ulice = string.Empty;
        [DataMember]
        public string Ulice
        {
            get { return ulice; }
            set { ulice = value; }
        }

        /// <summary>
        /// Address parts stay separate; nothing here formats them into a single line.
        /// </summary>
        private string cisloPopisne = string.Empty;
        [DataMember]
        public string CisloPopisne
        {
            get { return cisloPopisne; }
            set { cisloPopisne = value; }
        }

        private string okres = string.Empty;
        [DataMember]
        public string Okres
        {
            get { return okres; }
            set { okres = value; }
        }

        private string zeme = string.Empty;
        [DataMember]
        public string Zeme
        {
            get { return zeme; }
            set { zeme = value; }
        }

        private string psc = string.Empty;
        [DataMember]
        public string Psc
        {
            get { return psc; }
            set { psc = value; }
        }

        /// <summary>
        /// Telefon and Fax are unvalidated strings, so a number's spacing and prefix pass through
        /// as given.
        /// </summary>
        private string telefon = string.Empty;
        [DataMember]
        public string Telefon
        {
            get { return telefon; }
            set { telefon = value; }
        }
    
        private string fax = string.Empty;
        [DataMember]
        public string Fax
        {
            get { return fax; }
            set { fax = value; }
        }

        /// <summary>
        /// A string identifier kept apart from the Guid ID; nothing here keeps the two in step.
        /// </summary>
        private string idAdresy = string.Empty;
        [DataMember]
        public string IdAdresy
        {
            get { return idAdresy; }
            set { idAdresy = value; }
        }
        
        /// <summary>
        /// Cre and Mod default to DateTime.MinValue; nothing here checks that Mod is not earlier
        /// than Cre.
        /// </summary>
        private DateTime cre;
        [DataMember]
        public DateTime Cre
        {
            get { return cre; }
            set { cre = value; }
        }

        private DateTime mod;
        [DataMember]
        public DateTime Mod
        {
            get { return mod; }
            set { mod = value; }
        }
    }
}
