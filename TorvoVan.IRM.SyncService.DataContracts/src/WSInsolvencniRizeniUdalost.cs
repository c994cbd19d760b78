/*
 * Data contract for one record in WSDataResult.Udalosti. It refers to other records only through
 * the Guid fields InsolvencniRizeniID, TypID and VeritelID, which nothing here resolves, and it
 * keeps its own int Udid beside the Guid ID. Unlike most contracts here, its strings have no
 * initializer and start null.
 */
using System;
using System.Runtime.Serialization;

namespace TorvoVan.IRM.SyncService.DataContracts
{
    [DataContract(Namespace = Constants.Namespace)]
    public class WSInsolvencniRizeniUdalost
    {
        private Guid id;
        [DataMember]
        public Guid ID
        {
            get { return id; }
            set { id = value; }
        }

        private Guid insolvencniRizeniID;
        [DataMember]
        public Guid InsolvencniRizeniID
        {
            get { return insolvencniRizeniID; }
            set { insolvencniRizeniID = value; }
        }

        private int udid;
        [DataMember]
        public int Udid
        {
            get { return udid; }
            set { udid = value; }
        }

        private Guid typID;
        [DataMember]
        public Guid TypID
        {
            get { return typID; }
            set { typID = value; }
        }

        /// <summary>
        /// OddilFixed and Oddil are stored side by side with no rule linking them. A new instance
        /// holds null in both, so readers must test for null before calling string methods.
        /// </summary>
        private string oddilFixed;
        [DataMember]
        public string OddilFixed
        {
            get { return oddilFixed; }
            set { oddilFixed = value; }
        }

        private string oddil;
        [DataMember]
        public string Oddil
        {
            get { return oddil; }
            set { oddil = value; }
        }

        /// <summary>
        /// Defaults to 0; nothing here checks that it is unique or positive.
        /// </summary>
        private int poradiVOddilu;
        [DataMember]
        public int PoradiVOddilu
        {
            get { return poradiVOddilu; }
            set { poradiVOddilu = value; }
        }

        private DateTime cas;
        [DataMember]
        public DateTime Cas
        {
            get { return cas; }
            set { cas = value; }
        }

        /// <summary>
        /// Null until set, and not validated as a URI.
        /// </summary>
        private string dokumentUri;
        [DataMember]
        public string DokumentUri
        {
            get { return dokumentUri; }
            set { dokumentUri = value; }
        }

        private DateTime cre;
        [DataMember]
        public DateTime Cre
        {
            get { return cre; }
            set { cre = value; }
        }

        private Guid veritelID;
        [DataMember]
        public Guid VeritelID
        {
            get { return veritelID; }
            set { veritelID = value; }
        }

        private bool vedlejsiDokument;
        [DataMember]
        public bool VedlejsiDokument
        {
            get { return vedlejsiDokument; }
            set { vedlejsiDokument = value; }
        }

        /// <summary>
        /// Non-nullable, so an unset date is DateTime.MinValue, and a missing date cannot be told
        /// apart from it.
        /// </summary>
        private DateTime datumPravniMoci;
        [DataMember]
        public DateTime DatumPravniMoci
        {
            get { return datumPravniMoci; }
            set { datumPravniMoci = value; }
        }
    }
}
