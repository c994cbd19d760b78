/*
 * Data contract for one record in WSDataResult.InsolvencniRizeni: a Guid ID, a SpisovaZnacka
 * string, three lists of WSInsolvencniRizeniSubjektLink and Guid fields named after other
 * WSDataResult lists. Value-type members have no initializer, so the Guids start as Guid.Empty,
 * the DateTimes as DateTime.MinValue and ZapisUkoncen as false.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace TorvoVan.IRM.SyncService.DataContracts
{
    [DataContract(Namespace = Constants.Namespace)]
    public class WSInsolvencniRizeni
    {
        private Guid id;
        [DataMember]
        public Guid ID
        {
            get { return id; }
            set { id = value; }
        }

        private string spisovaZnacka = string.Empty;
        [DataMember]
        public string SpisovaZnacka
        {
            get { return spisovaZnacka; }
            set { spisovaZnacka = value; }
        }

        /// <summary>
        /// Subjekty, Veritele and Spravci share one element type, so the list an entry sits in is
        /// the only thing here that separates it from entries in the other two; all three lists
        /// start empty.
        /// </summary>
        private List<WSInsolvencniRizeniSubjektLink> subjekty = new List<WSInsolvencniRizeniSubjektLink>();
        [DataMember]
        public List<WSInsolvencniRizeniSubjektLink> Subjekty
        {
            get { return subjekty; }
            set { subjekty = value; }
        }

        private List<WSInsolvencniRizeniSubjektLink> veritele = new List<WSInsolvencniRizeniSubjektLink>();
        [DataMember]
        public List<WSInsolvencniRizeniSubjektLink> Veritele
        {
            get { return veritele; }
            set { veritele = value; }
        }

        private List<WSInsolvencniRizeniSubjektLink> spravci = new List<WSInsolvencniRizeniSubjektLink>();
        [DataMember]
        public List<WSInsolvencniRizeniSubjektLink> Spravci
        {
            get { return spravci; }
            set { spravci = value; }
        }

        /// <summary>
        /// Holds only a Guid, and nothing here checks it against WSDataResult.OsobyPuvodce;
        /// StavRizeniID and StavyRizeni are handled the same way.
        /// </summary>
        private Guid osobaPuvodceID;
        [DataMember]
        public Guid OsobaPuvodceID
        {
            get { return osobaPuvodceID; }
            set { osobaPuvodceID = value; }
        }

        private Guid stavRizeniID;
        [DataMember]
        public Guid StavRizeniID
        {
            get { return stavRizeniID; }
            set { stavRizeniID = value; }
        }

        /// <summary>
        /// CasPosledniZmeny, Cre and Mod are separate values; nothing here orders or compares them.
        /// </summary>
        private DateTime casPosledniZmeny;
        [DataMember]
        public DateTime CasPosledniZmeny
        {
            get { return casPosledniZmeny; }
            set { casPosledniZmeny = value; }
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

        private bool zapisUkoncen;
        [DataMember]
        public bool ZapisUkoncen
        {
            get { return zapisUkoncen; }
            set { zapisUkoncen = value; }
        }
    }
}
