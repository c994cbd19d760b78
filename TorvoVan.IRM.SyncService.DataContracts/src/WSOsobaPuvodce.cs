/*
 * Lookup record listed in WSDataResult.OsobyPuvodce, with a Guid ID, a Nazev and a string
 * ExternalID. ExternalID is independent of ID and both strings start empty;
 * WSInsolvencniRizeni.OsobaPuvodceID holds a Guid of the same kind.
 */
using System;
using System.Runtime.Serialization;

namespace TorvoVan.IRM.SyncService.DataContracts
{
    [DataContract(Namespace = Constants.Namespace)]
    public class WSOsobaPuvodce
    {
        private Guid id;
        [DataMember]
        public Guid ID
        {
            get { return id; }
            set { id = value; }
        }

        private string nazev = string.Empty;
        [DataMember]
        public string Nazev
        {
            get { return nazev; }
            set { nazev = value; }
        }

        private string externalID = string.Empty;
        [DataMember]
        public string ExternalID
        {
            get { return externalID; }
            set { externalID = value; }
        }
    }
}
