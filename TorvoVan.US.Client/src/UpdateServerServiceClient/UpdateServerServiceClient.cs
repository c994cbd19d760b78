/*
 * A WCF client for the update service contract: it derives from ClientBase over
 * IUpdateServerService and forwards each operation to the channel. The constructors pass an
 * endpoint configuration name, an address or a binding straight to ClientBase.
 */
namespace TorvoVan.US.Client.UpdateServerServiceClient {
    using TorvoVan.IRM.SyncService.DataContracts.UpdateServer;
    
    
    /// <summary>
    ///Třída reprezentant sdílející jednotné rozhraní (IUpdateServerService) s koncovým bodem pro WCF.
    ///</summary>
    [global::System.Diagnostics.DebuggerStepThrough()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class UpdateServerServiceClient : System.ServiceModel.ClientBase<TorvoVan.US.Client.UpdateServerServiceClient.IUpdateServerService>, TorvoVan.US.Client.UpdateServerServiceClient.IUpdateServerService {
        
        /// <summary>
        /// With no arguments, ClientBase looks up the endpoint for this contract in the application
        /// configuration.
        /// </summary>
        public UpdateServerServiceClient() {
        }
        
        public UpdateServerServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public UpdateServerServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public UpdateServerServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        /// <summary>
        /// VersionInfoHelper uses this overload, so it needs no configuration entry.
        /// </summary>
        public UpdateServerServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public WSApplicationVersionInfoResult GetApplicationInfo(string authToken, string productCode, string edice, string version) {
            // Communication and service faults surface here as exceptions to the caller.
            return base.Channel.GetApplicationInfo(authToken, productCode, edice, version);
        }
    }
}
