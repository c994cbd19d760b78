/*
 * Flat data contract that returns Message and Code together with identifiers, a name and address
 * parts for one entity, all as strings except the RcAuto flag. With no Order set,
 * DataContractSerializer writes the members alphabetically. Reordering the properties here
 * therefore leaves the XML unchanged, while renaming one changes its element name.
 */
using System.Runtime.Serialization;

namespace TorvoVan.IRM.SyncService.DataContracts
{
    [DataContract(Namespace = Constants.Namespace)]
    public class WSARESResult
    {
        private string message = string.Empty;
        [DataMember]
        public string Message
        {
            get { return message; }
            set { message = value; }
        }

        private int code;
        [DataMember]
        public int Code
        {
            get { return code; }
            set { code = value; }
        }

        /// <summary>
        /// Stored as a string, so the exact characters, including any leading zeros, pass through;
        /// nothing here checks length or format.
        /// </summary>
        private string ic = string.Empty;
        [DataMember]
        public string Ic
        {
            get { return ic; }
            set { ic = value; }
        }

        private string nazev = string.Empty;
        [DataMember]
        public string Nazev
        {
            get { return nazev; }
            set { nazev = value; }
        }

        private string okres = string.Empty;
        [DataMember]
        public string Okres
        {
            get { return okres; }
            set { okres = value; }
        }

        private string obec = string.Empty;
        [DataMember]
        public string Obec
        {
            get { return obec; }
            set { obec = value; }
        }

        private string ulice = string.Empty;
        [DataMember]
        public string Ulice
        {
            get { return ulice; }
            set { ulice = value; }
        }

        private string cislo = string.Empty;
        [DataMember]
        public string Cislo
        {
            get { return cislo; }
            set { cislo = value; }
        }

        /// <summary>
        /// Psc and Stat are free strings like the other address parts; Obec, Ulice and Cislo are
        /// not combined anywhere here.
        /// </summary>
        private string psc = string.Empty;
        [DataMember]
        public string Psc
        {
            get { return psc; }
            set { psc = value; }
        }

        private string stat = string.Empty;
        [DataMember]
        public string Stat
        {
            get { return stat; }
            set { stat = value; }
        }

        private string dic = string.Empty;
        [DataMember]
        public string Dic
        {
            get { return dic; }
            set { dic = value; }
        }

        /// <summary>
        /// Starts false and is set independently of Rc; nothing here derives one from the other.
        /// </summary>
        private bool rcAuto = false;
        [DataMember]
        public bool RcAuto
        {
            get { return rcAuto; }
            set { rcAuto = value; }
        }

        private string rc = string.Empty;
        [DataMember]
        public string Rc
        {
            get { return rc; }
            set { rc = value; }
        }
    }
}
