namespace TorvoVan.LS.Client.LicenseServerServiceClient {
    using TorvoVan.IRM.SyncService.DataContracts.LicenseServer;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://ws.licensing.example/1.1.0.0", ConfigurationName="LicenseServerServiceClient.ILicenseServerService")]
    public interface ILicenseServerService {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://ws.licensing.example/1.1.0.0/ILicenseServerService/CreateLicense", ReplyAction="http://ws.licensing.example/1.1.0.0/ILicenseServerService/CreateLicenseResponse")]
        WSLicenseServerResult CreateLicense(string authToken, string dic, string email, string firma, string ic, string jmeno, string mesto, string nazev, string psc, string telefon, string ulice, System.Guid produktEdiceID, System.Guid[] modulyEdiceID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://ws.licensing.example/1.1.0.0/ILicenseServerService/ExtendLicense", ReplyAction="http://ws.licensing.example/1.1.0.0/ILicenseServerService/ExtendLicenseResponse")]
        WSLicenseServerResult ExtendLicense(string authToken, string licenceNo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://ws.licensing.example/1.1.0.0/ILicenseServerService/GetLicenseInfo", ReplyAction="http://ws.licensing.example/1.1.0.0/ILicenseServerService/GetLicenseInfoResponse")]
        WSLicenseServerResult GetLicenseInfo(string authToken, string licenceNo, string computerName, string userName, string userHash, string computerHash);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://ws.licensing.example/1.1.0.0/ILicenseServerService/CreateLicenseInfoWithoutProcessing", ReplyAction="http://ws.licensing.example/1.1.0.0/ILicenseServerService/CreateLicenseInfoWithoutProcessingResponse")]
        WSLicenseServerResult CreateLicenseInfoWithoutProcessing(string authToken, System.Guid licenseOid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://ws.licensing.example/1.1.0.0/ILicenseServerService/GetProductInfo", ReplyAction="http://ws.licensing.example/1.1.0.0/ILicenseServerService/GetProductInfoResponse")]
        WSLicenseServerResult GetProductInfo(string authToken, string productCode, bool downloadActiveLicenses, string computerName);
    }
}
