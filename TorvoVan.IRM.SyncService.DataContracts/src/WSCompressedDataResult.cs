/*
 * Carries gzip-compressed bytes in Data, beside Message and Code; DataExtractor.ExtractData
 * inflates those bytes and parses them into a WSDataResult.
 */
using System.Runtime.Serialization;

namespace TorvoVan.IRM.SyncService.DataContracts
{
    [DataContract(Namespace = Constants.Namespace)]
    public class WSCompressedDataResult
    {
        /// <summary>
        /// Needed because a two-argument constructor exists; XmlSerializer and new() constraints
        /// require a parameterless one.
        /// </summary>
        public WSCompressedDataResult()
        {
            
        }

        /// <summary>
        /// Sets only code and message and leaves Data null; passing a null message replaces the
        /// empty default.
        /// </summary>
        public WSCompressedDataResult(int code, string message)
        {
            this.code = code;
            this.message = message;
        }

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

        private byte[] data;
        [DataMember]
        public byte[] Data
        {
            get { return data; }
            set { data = value; }
        }
    }
}
