/*
 * Lookup record listed in WSDataResult.TypyUdalosti, with a Guid ID, Popis and Typ strings that
 * start empty, and Cre starting at DateTime.MinValue. WSInsolvencniRizeniUdalost.TypID holds a
 * Guid of this kind, but nothing here resolves it.
 */
using System;
using System.Runtime.Serialization;

namespace TorvoVan.IRM.SyncService.DataContracts
{
    [DataContract(Namespace = Constants.Namespace)]
    public class WSTypUdalosti
    {
        private Guid id;
        [DataMember]
        public Guid ID
        {
            get { return id; }
            set { id = value; }
        }

        private string popis = string.Empty;
        [DataMember]
        public string Popis
        {
            get { return popis; }
            set { popis = value; }
        }

        private string typ = string.Empty;
        [DataMember]
        public string Typ
        {
            get { return typ; }
            set { typ = value; }
        }

        private DateTime cre;
        [DataMember]
        public DateTime Cre
        {
            get { return cre; }
            set { cre = value; }
        }
    }
}
