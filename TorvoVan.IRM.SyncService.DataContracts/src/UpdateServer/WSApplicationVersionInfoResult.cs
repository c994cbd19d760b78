/*
 * Wraps one WSApplicationVersionInfo together with Message and Code. VersionInfo starts as a fresh
 * empty instance, so a locally built result holds no null there unless a caller sets one.
 * DataContractSerializer skips that initializer, so a received result without the member holds
 * null.
 */
using System.Runtime.Serialization;

namespace TorvoVan.IRM.SyncService.DataContracts.UpdateServer
{
    [DataContract(Namespace = Constants.Namespace)]
    public class WSApplicationVersionInfoResult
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

        private WSApplicationVersionInfo versionInfo = new WSApplicationVersionInfo();
        [DataMember]
        public WSApplicationVersionInfo VersionInfo
        {
            get { return versionInfo; }
            set { versionInfo = value; }
        }
    }
}
