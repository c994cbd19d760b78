/*
 * Flat data contract of version and download details, carried inside
 * WSApplicationVersionInfoResult. Versions are plain strings, so nothing here parses or compares
 * them, and no member constrains another.
 */
using System;
using System.Runtime.Serialization;

namespace TorvoVan.IRM.SyncService.DataContracts.UpdateServer
{
    [DataContract(Namespace = Constants.Namespace)]
    public class WSApplicationVersionInfo
    {
        private string currentVersion = string.Empty;
        [DataMember]
        public string CurrentVersion
        {
            get { return currentVersion; }
            set { currentVersion = value; }
        }

        /// <summary>
        /// Aktivni and NovaVerze start false, so a new instance reports neither flag until a setter
        /// runs.
        /// </summary>
        private bool aktivni = false;
        [DataMember]
        public bool Aktivni
        {
            get { return aktivni; }
            set { aktivni = value; }
        }

        private bool novaVerze = false;
        [DataMember]
        public bool NovaVerze
        {
            get { return novaVerze; }
            set { novaVerze = value; }
        }

        /// <summary>
        /// Kept apart from CurrentVersion; nothing here requires it to be filled when NovaVerze is
        /// true.
        /// </summary>
        private string novaVerzeVersion = string.Empty;
        [DataMember]
        public string NovaVerzeVersion
        {
            get { return novaVerzeVersion; }
            set { novaVerzeVersion = value; }
        }

        /// <summary>
        /// No initializer, so until assigned it holds DateTime.MinValue with Kind Unspecified.
        /// </summary>
        private DateTime datumZverejneni;
        [DataMember]
        public DateTime DatumZverejneni
        {
            get { return datumZverejneni; }
            set { datumZverejneni = value; }
        }

        private string popisRtf = string.Empty;
        [DataMember]
        public string PopisRtf
        {
            get { return popisRtf; }
            set { popisRtf = value; }
        }
    
    
        /// <summary>
        /// Plain string; nothing here checks that it forms a valid URI.
        /// </summary>
        private string downloadUrl = string.Empty;
        [DataMember]
        public string DownloadUrl
        {
            get { return downloadUrl; }
            set { downloadUrl = value; }
        }

        /// <summary>
        /// An int, so a value above int.MaxValue (2,147,483,647) cannot be carried; zero is the
        /// default.
        /// </summary>
        private int velikost = 0;
        [DataMember]
        public int Velikost
        {
            get { return velikost; }
            set { velikost = value; }
        }

        private string nazevSouboru = string.Empty;
        [DataMember]
        public string NazevSouboru
        {
            get { return nazevSouboru; }
            set { nazevSouboru = value; }
        }
    }
}
