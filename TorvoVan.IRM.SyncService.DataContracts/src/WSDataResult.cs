/*
 * Bundle that DataExtractor deserializes: Message and Code plus six lists of records. Records in
 * one list carry Guid fields named after another list's type, such as StavRizeniID or TypID.
 * Nothing here resolves those fields, so keeping the lists consistent rests with whoever fills
 * them.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace TorvoVan.IRM.SyncService.DataContracts
{
    [DataContract(Namespace = Constants.Namespace)]
    public class WSDataResult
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
        /// Every list starts empty, so a result built locally or by XmlSerializer can be iterated
        /// at once. The setters accept null, and DataContractSerializer skips initializers, so a
        /// list absent from a received message is null.
        /// </summary>
        private List<WSSubjekt> subjekty = new List<WSSubjekt>();
        [DataMember]
        public List<WSSubjekt> Subjekty
        {
            get { return subjekty; }
            set { subjekty = value; }
        }

        private List<WSInsolvencniRizeni> insolvencniRizeni = new List<WSInsolvencniRizeni>();
        [DataMember]
        public List<WSInsolvencniRizeni> InsolvencniRizeni
        {
            get { return insolvencniRizeni; }
            set { insolvencniRizeni = value; }
        }

        private List<WSOsobaPuvodce> osobyPuvodce = new List<WSOsobaPuvodce>();
        [DataMember]
        public List<WSOsobaPuvodce> OsobyPuvodce
        {
            get { return osobyPuvodce; }
            set { osobyPuvodce = value; }
        }

        private List<WSTypUdalosti> typyUdalosti = new List<WSTypUdalosti>();
        [DataMember]
        public List<WSTypUdalosti> TypyUdalosti
        {
            get { return typyUdalosti; }
            set { typyUdalosti = value; }
        }

        private List<WSStavRizeni> stavyRizeni = new List<WSStavRizeni>();
        [DataMember]
        public List<WSStavRizeni> StavyRizeni
        {
            get { return stavyRizeni; }
            set { stavyRizeni = value; }
        }

        /// <summary>
        /// Each WSInsolvencniRizeniUdalost holds its own InsolvencniRizeniID instead of being
        /// nested under WSInsolvencniRizeni, so grouping them by that field is left to callers.
        /// </summary>
        private List<WSInsolvencniRizeniUdalost> udalosti = new List<WSInsolvencniRizeniUdalost>();
        [DataMember]
        public List<WSInsolvencniRizeniUdalost> Udalosti
        {
            get { return udalosti; }
            set { udalosti = value; }
        }
    }
}
