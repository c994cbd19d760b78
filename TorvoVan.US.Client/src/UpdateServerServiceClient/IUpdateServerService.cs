namespace TorvoVan.US.Client.UpdateServerServiceClient {
    using TorvoVan.IRM.SyncService.DataContracts.UpdateServer;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://ws.updates.example/1.2.0.0", ConfigurationName="UpdateServerServiceClient.IUpdateServerService")]
    public interface IUpdateServerService {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://ws.updates.example/1.2.0.0/IUpdateServerService/GetApplicationInfo", ReplyAction="http://ws.updates.example/1.2.0.0/IUpdateServerService/GetApplicationInfoResponse")]
        WSApplicationVersionInfoResult GetApplicationInfo(string authToken, string productCode, string edice, string version);
    }
}
