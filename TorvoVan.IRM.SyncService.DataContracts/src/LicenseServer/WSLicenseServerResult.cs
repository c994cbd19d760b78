/*
 * Data contract that pairs Message and Code with a raw byte[] Data that nothing here interprets.
 * Message starts empty and Data starts null; DataContractSerializer skips constructors and
 * initializers, so members missing from a received message stay null.
 */
using System.Runtime.Serialization;

namespace TorvoVan.IRM.SyncService.DataContracts.LicenseServer
{
    [DataContract(Namespace = Constants.Namespace)]
    public class WSLicenseServerResult
    {
        public WSLicenseServerResult()
        {
            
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
