namespace IRMonitor.JournalSync.IRMSyncServiceClient {
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://ws.sync-service.example/1.1.0.0", ConfigurationName="IRMSyncServiceClient.ISyncService")]
    public interface ISyncService {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://ws.sync-service.example/1.1.0.0/ISyncService/GetAresInfo", ReplyAction="http://ws.sync-service.example/1.1.0.0/ISyncService/GetAresInfoResponse")]
        TorvoVan.IRM.SyncService.DataContracts.WSARESResult GetAresInfo(string authToken, string ic);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://ws.sync-service.example/1.1.0.0/ISyncService/GetData", ReplyAction="http://ws.sync-service.example/1.1.0.0/ISyncService/GetDataResponse")]
        TorvoVan.IRM.SyncService.DataContracts.WSDataResult GetData(string authToken, System.DateTime insolvencniRizeniStamp, System.DateTime subjektStamp);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://ws.sync-service.example/1.1.0.0/ISyncService/GetDataCompressed", ReplyAction="http://ws.sync-service.example/1.1.0.0/ISyncService/GetDataCompressedResponse")]
        TorvoVan.IRM.SyncService.DataContracts.WSCompressedDataResult GetDataCompressed(string authToken, System.DateTime insolvencniRizeniStamp, System.DateTime subjektStamp);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://ws.sync-service.example/1.1.0.0/ISyncService/GetIRUdalosti", ReplyAction="http://ws.sync-service.example/1.1.0.0/ISyncService/GetIRUdalostiResponse")]
        TorvoVan.IRM.SyncService.DataContracts.WSDataResult GetIRUdalosti(string authToken, System.Guid insolvencniRizeniID, int maxUDID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://ws.sync-service.example/1.1.0.0/ISyncService/GetIRUdalostiDateTime", ReplyAction="http://ws.sync-service.example/1.1.0.0/ISyncService/GetIRUdalostiDateTimeResponse")]
        TorvoVan.IRM.SyncService.DataContracts.WSDataResult GetIRUdalostiDateTime(string authToken, System.Guid insolvencniRizeniID, System.DateTime cre);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://ws.sync-service.example/1.1.0.0/ISyncService/GetIRUdalostiDateTimeCompressed", ReplyAction="http://ws.sync-service.example/1.1.0.0/ISyncService/GetIRUdalostiDateTimeCompressedResponse")]
        TorvoVan.IRM.SyncService.DataContracts.WSCompressedDataResult GetIRUdalostiDateTimeCompressed(string authToken, System.Guid insolvencniRizeniID, System.DateTime cre);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://ws.sync-service.example/1.1.0.0/ISyncService/GetIRSUdalosti", ReplyAction="http://ws.sync-service.example/1.1.0.0/ISyncService/GetIRSUdalostiResponse")]
        TorvoVan.IRM.SyncService.DataContracts.WSDataResult GetIRSUdalosti(string authToken, System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<System.Guid, int>> insolvencniRizeni);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://ws.sync-service.example/1.1.0.0/ISyncService/GetIRSUdalostiDateTime", ReplyAction="http://ws.sync-service.example/1.1.0.0/ISyncService/GetIRSUdalostiDateTimeResponse")]
        TorvoVan.IRM.SyncService.DataContracts.WSDataResult GetIRSUdalostiDateTime(string authToken, System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<System.Guid, System.DateTime>> insolvencniRizeni);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://ws.sync-service.example/1.1.0.0/ISyncService/GetRawData", ReplyAction="http://ws.sync-service.example/1.1.0.0/ISyncService/GetRawDataResponse")]
        TorvoVan.IRM.SyncService.DataContracts.WSRawDataResult GetRawData(string authToken, string data1, string data2, string data3, string data4, string data5);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://ws.sync-service.example/1.1.0.0/ISyncService/GetIRSUdalostiDateTimeCompressed", ReplyAction="http://ws.sync-service.example/1.1.0.0/ISyncService/GetIRSUdalostiDateTimeCompressedResponse")]
        TorvoVan.IRM.SyncService.DataContracts.WSCompressedDataResult GetIRSUdalostiDateTimeCompressed(string authToken, System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<System.Guid, System.DateTime>> insolvencniRizeni);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://ws.sync-service.example/1.1.0.0/ISyncService/SendMail", ReplyAction="http://ws.sync-service.example/1.1.0.0/ISyncService/SendMailResponse")]
        void SendMail(string authToken, string addr, string subj, string text);
    }
}
