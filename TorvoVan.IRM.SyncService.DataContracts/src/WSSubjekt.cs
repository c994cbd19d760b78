/*
 * Data contract for one record in WSDataResult.Subjekty: name parts, identifiers, two flags, Cre
 * and Mod timestamps and a nested list of WSSubjektAdresa. Strings start empty, DateTimes start as
 * DateTime.MinValue and the flags start false. Entries in the link lists of WSInsolvencniRizeni
 * hold a SubjektID Guid of the same kind as ID, but nothing here matches the two.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace TorvoVan.IRM.SyncService.DataContracts
{
    [DataContract(Namespace = Constants.Namespace)]
    public class WSSubjekt
    {
        private Guid id;
        [DataMember]
        public Guid ID
        {
            get { return id; }
            set { id = value; }
        }

        /// <summary>
        /// Jmeno, NazevOsoby, TitulPred and TitulZa are stored apart; nothing here joins them into
        /// one display string or requires any of them.
        /// </summary>
        private string jmeno = string.Empty;
        [DataMember]
        public string Jmeno
        {
            get { return jmeno; }
            set { jmeno = value; }
        }

        private string nazevOsoby = string.Empty;
        [DataMember]
        public string NazevOsoby
        {
            get { return nazevOsoby; }
            set { nazevOsoby = value; }
        }

        private string titulPred = string.Empty;
        [DataMember]
        public string TitulPred
        {
            get { return titulPred; }
            set { titulPred = value; }
        }

        private string titulZa = string.Empty;
        [DataMember]
        public string TitulZa
        {
            get { return titulZa; }
            set { titulZa = value; }
        }

        /// <summary>
        /// Ic, Dic and Rc are kept as strings exactly as received, with no format or check-digit
        /// validation here.
        /// </summary>
        private string ic = string.Empty;
        [DataMember]
        public string Ic
        {
            get { return ic; }
            set { ic = value; }
        }

        private string dic = string.Empty;
        [DataMember]
        public string Dic
        {
            get { return dic; }
            set { dic = value; }
        }

        private string rc = string.Empty;
        [DataMember]
        public string Rc
        {
            get { return rc; }
            set { rc = value; }
        }
    
        /// <summary>
        /// Non-nullable, so an unset date reads as DateTime.MinValue.
        /// </summary>
        private DateTime datumNarozeni;
        [DataMember]
        public DateTime DatumNarozeni
        {
            get { return datumNarozeni; }
            set { datumNarozeni = value; }
        }

        /// <summary>
        /// A free string rather than an enum, so any value is accepted.
        /// </summary>
        private string druhOsoby = string.Empty;
        [DataMember]
        public string DruhOsoby
        {
            get { return druhOsoby; }
            set { druhOsoby = value; }
        }

        /// <summary>
        /// A string identifier separate from the Guid ID; nothing here keeps the two in step.
        /// </summary>
        private string idOsoby = string.Empty;
        [DataMember]
        public string IdOsoby
        {
            get { return idOsoby; }
            set { idOsoby = value; }
        }

        /// <summary>
        /// InsolvencniSpravce and Veritel are independent flags, so both can be true at once;
        /// nothing ties them to the Spravci or Veritele lists.
        /// </summary>
        private bool insolvencniSpravce;
        [DataMember]
        public bool InsolvencniSpravce
        {
            get { return insolvencniSpravce; }
            set { insolvencniSpravce = value; }
        }

        private bool veritel;
        [DataMember]
        public bool Veritel
        {
            get { return veritel; }
            set { veritel = value; }
        }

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

        /// <summary>
        /// Starts empty, but DataContractSerializer skips this initializer, so a received record
        /// that lacks the member has a null Adresy.
        /// </summary>
        private List<WSSubjektAdresa> adresy = new List<WSSubjektAdresa>();
        [DataMember]
        public List<WSSubjektAdresa> Adresy
        {
            get { return adresy; }
            set { adresy = value; }
        }
    }
}
