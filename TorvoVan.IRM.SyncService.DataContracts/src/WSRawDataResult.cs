/*
 * Message and Code reply with five untyped string slots, Data1 to Data5; nothing here gives those
 * slots a format or fixes which of them are filled.
 */
using System.Runtime.Serialization;

namespace TorvoVan.IRM.SyncService.DataContracts
{
    [DataContract(Namespace = Constants.Namespace)]
    public class WSRawDataResult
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
        /// Data1 to Data5 have no initializer, so each starts null while Message starts empty. A
        /// reader must test every slot for null, since an empty string and a missing value are
        /// distinct.
        /// </summary>
        private string data1;
        [DataMember]
        public string Data1
        {
            get { return data1; }
            set { data1 = value; }
        }

        private string data2;
        [DataMember]
        public string Data2
        {
            get { return data2; }
            set { data2 = value; }
        }

        private string data3;
        [DataMember]
        public string Data3
        {
            get { return data3; }
            set { data3 = value; }
        }

        private string data4;
        [DataMember]
        public string Data4
        {
            get { return data4; }
            set { data4 = value; }
        }

        private string data5;
        [DataMember]
        public string Data5
        {
            get { return data5; }
            set { data5 = value; }
        }
    }
}
