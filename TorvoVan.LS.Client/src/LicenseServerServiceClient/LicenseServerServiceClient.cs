/*
 * Gives the application typed calls to the license server over WCF. Each operation method hands
 * its arguments unchanged to ClientBase's Channel and returns the WSLicenseServerResult the server
 * sends back, with no checking, caching or retry. The constructors only decide where ClientBase
 * takes the endpoint from: a configuration entry by name, that entry with another address, or an
 * explicit binding and address. Every operation takes authToken first and passes it through
 * untouched.
 */
namespace TorvoVan.LS.Client.LicenseServerServiceClient
{
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class LicenseServerServiceClient : System.ServiceModel.ClientBase<TorvoVan.LS.Client.LicenseServerServiceClient.ILicenseServerService>, TorvoVan.LS.Client.LicenseServerServiceClient.ILicenseServerService
    {
        
        /// <summary>
        /// Reads the one endpoint configured for this contract; with none or several such entries,
        /// ClientBase throws at construction.
        /// </summary>
        public LicenseServerServiceClient()
        {
        }
        
        public LicenseServerServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName)
        {
        }
        
        /// <summary>
        /// The address replaces only the configured address; binding and behaviors still come from
        /// the named entry.
        /// </summary>
        public LicenseServerServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress)
        {
        }
        
        public LicenseServerServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress)
        {
        }
        
        /// <summary>
        /// Needs no configuration entry at all, since the binding and address define the whole
        /// endpoint.
        /// </summary>
        public LicenseServerServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress)
        {
        }
        
        public TorvoVan.IRM.SyncService.DataContracts.LicenseServer.WSLicenseServerResult CreateLicense(string authToken, string dic, string email, string firma, string ic, string jmeno, string mesto, string nazev, string psc, string telefon, string ulice, System.Guid produktEdiceID, System.Guid[] modulyEdiceID)
        {
            // The first Channel access opens the channel; transport errors and server faults
            // arrive as exceptions, not in the returned result.
            return base.Channel.CreateLicense(authToken, dic, email, firma, ic, jmeno, mesto, nazev, psc, telefon, ulice, produktEdiceID, modulyEdiceID);
        }
        
        public TorvoVan.IRM.SyncService.DataContracts.LicenseServer.WSLicenseServerResult ExtendLicense(string authToken, string licenceNo)
        {
            return base.Channel.ExtendLicense(authToken, licenceNo);
        }
        
        public TorvoVan.IRM.SyncService.DataContracts.LicenseServer.WSLicenseServerResult GetLicenseInfo(string authToken, string licenceNo, string computerName, string userName, string userHash, string computerHash)
        {
            return base.Channel.GetLicenseInfo(authToken, licenceNo, computerName, userName, userHash, computerHash);
        }
        
        public TorvoVan.IRM.SyncService.DataContracts.LicenseServer.WSLicenseServerResult CreateLicenseInfoWithoutProcessing(string authToken, System.Guid licenseOid)
        {
            return base.Channel.CreateLicenseInfoWithoutProcessing(authToken, licenseOid);
        }
        
        public TorvoVan.IRM.SyncService.DataContracts.LicenseServer.WSLicenseServerResult GetProductInfo(string authToken, string productCode, bool downloadActiveLicenses, string computerName)
        {
            return base.Channel.GetProductInfo(authToken, productCode, downloadActiveLicenses, computerName);
        }
    }
}
