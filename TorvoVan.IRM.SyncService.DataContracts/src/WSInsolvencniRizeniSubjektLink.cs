/*
 * Entry in the Subjekty, Veritele and Spravci lists of WSInsolvencniRizeni, joining an int ID to a
 * Guid SubjektID with an int State. State is a bare int with no enum or range check, so any value
 * passes through.
 */
using System;
using System.Runtime.Serialization;

namespace TorvoVan.IRM.SyncService.DataContracts
{
    [DataContract(Namespace = Constants.Namespace)]
    public class WSInsolvencniRizeniSubjektLink
    {
        private int id;
        [DataMember]
        public int ID
        {
            get { return id; }
            set { id = value; }
        }

        private Guid subjektID;
        [DataMember]
        public Guid SubjektID
        {
            get { return subjektID; }
            set { subjektID = value; }
        }

        private int state;
        [DataMember]
        public int State
        {
            get { return state; }
            set { state = value; }
        }
    }
}
