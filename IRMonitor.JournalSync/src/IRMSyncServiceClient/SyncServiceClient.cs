using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.ServiceModel;
using System.ServiceModel.Channels;
using TorvoVan.IRM.SyncService.DataContracts;

namespace IRMonitor.JournalSync.IRMSyncServiceClient {


    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class SyncServiceClient : System.ServiceModel.ClientBase<ISyncService>, ISyncService {
        
        public SyncServiceClient() {
        }
        
        public SyncServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public SyncServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public SyncServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public SyncServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public WSARESResult GetAresInfo(string authToken, string ic) {
            return base.Channel.GetAresInfo(authToken, ic);
        }
        
        public WSDataResult GetData(string authToken, System.DateTime insolvencniRizeniStamp, System.DateTime subjektStamp) {
            return base.Channel.GetData(authToken, insolvencniRizeniStamp, subjektStamp);
        }

        public WSCompressedDataResult GetDataCompressed(string authToken, System.DateTime insolvencniRizeniStamp, System.DateTime subjektStamp) {
            return base.Channel.GetDataCompressed(authToken, insolvencniRizeniStamp, subjektStamp);
        }

        public WSDataResult GetIRUdalosti(string authToken ,Guid insolvencniRizeniID, int maxUDID) {
            return base.Channel.GetIRUdalosti(authToken, insolvencniRizeniID, maxUDID);
        }

        public WSDataResult GetIRUdalostiDateTime(string authToken, System.Guid insolvencniRizeniID, System.DateTime cre) {
            return base.Channel.GetIRUdalostiDateTime(authToken, insolvencniRizeniID, cre);
        }

        public WSCompressedDataResult GetIRUdalostiDateTimeCompressed(string authToken, System.Guid insolvencniRizeniID, System.DateTime cre) {
            return base.Channel.GetIRUdalostiDateTimeCompressed(authToken, insolvencniRizeniID, cre);
        }

        public WSDataResult GetIRSUdalosti(String authToken, List<KeyValuePair<Guid, int>> insolvencniRizeni) {
            return base.Channel.GetIRSUdalosti(authToken, insolvencniRizeni);
        }

        public WSDataResult GetIRSUdalostiDateTime(String authToken, List<KeyValuePair<Guid, DateTime>> insolvencniRizeni) {
            return base.Channel.GetIRSUdalostiDateTime(authToken, insolvencniRizeni);
        }

        public WSRawDataResult GetRawData(string authToken, string data1, string data2, string data3, string data4, string data5) {
            return base.Channel.GetRawData(authToken, data1, data2, data3, data4, data5);
        }

        public WSCompressedDataResult GetIRSUdalostiDateTimeCompressed(string authToken, List<KeyValuePair<Guid, DateTime>> insolvencniRizeni) {
            return base.Channel.GetIRSUdalostiDateTimeCompressed(authToken, insolvencniRizeni);
        }

        public void SendMail(string authToken, String addr, String subj, String text) {
            base.Channel.SendMail(authToken, addr, subj, text);
        }
    }
}
