/*
 * Asks a remote update service about the running product's version and keeps the answer in a
 * static field exposed through ApplicationVersionInfo. CheckNewVersion first applies the stored
 * proxy settings from ClientSettingsHelper to the whole process. It then calls the service over a
 * plain HTTP binding, sending a token and the codes from ProductInfo, so ProductInfo must be
 * filled in beforehand. Failures are not thrown; they become a result with code 501 and the
 * exception text.
 */
using System;
using TorvoVan.IRM.SyncService.DataContracts.UpdateServer;
using ServiceClients = TorvoVan.US.Client.UpdateServerServiceClient;
using Ver = TorvoVan.IRM.SyncService.Utilities.ApplyVersion;
using System.Net;
using TorvoVan.IRM.SyncService.Utilities;
using System.ServiceModel;
using System.Collections.Generic;

namespace TorvoVan.US.Client.Helpers
{
    /// <summary>
    /// Trida reprezentujici obslugu serveru status.
    /// </summary>
    public class VersionInfoHelper
    {
        /// <summary>
        /// Null until CheckNewVersion first runs; each call replaces it with a new result.
        /// </summary>
        private static WSApplicationVersionInfoResult applicationVersionInfo;
        public static WSApplicationVersionInfoResult ApplicationVersionInfo
        {
            get { return applicationVersionInfo; }
        }
        /// <summary>
        /// Ziska informace o novem release.
        /// </summary>
        public static void CheckNewVersion()
        {
            try
            {
                // zde pujde pouzit default binding
                if (ClientSettingsHelper.ProxySettings.PouzivatProxyServer)
                {
                    WebProxy myProxy = new WebProxy(ClientSettingsHelper.ProxySettings.Adresa, ClientSettingsHelper.ProxySettings.Port);
                    // Requests to local addresses go directly, not through the proxy.
                    myProxy.BypassProxyOnLocal = true;
                    // A non-empty name means explicit credentials; otherwise the current process
                    // user's default credentials are sent to the proxy.
                    if (!String.IsNullOrEmpty(ClientSettingsHelper.ProxySettings.Jmeno))
                    {
                        NetworkCredential networkCredential;

                        // The domain is passed only when it is set, choosing the two- or
                        // three-argument NetworkCredential constructor.
                        if (String.IsNullOrEmpty(ClientSettingsHelper.ProxySettings.Domena))
                        {
                            networkCredential = new NetworkCredential(ClientSettingsHelper.ProxySettings.Jmeno, ClientSettingsHelper.ProxySettings.Heslo);
                        }
                        else
                        {
                            networkCredential = new NetworkCredential(ClientSettingsHelper.ProxySettings.Jmeno, ClientSettingsHelper.ProxySettings.Heslo, ClientSettingsHelper.ProxySettings.Domena);
                        }

                        myProxy.UseDefaultCredentials = false;
                        myProxy.Credentials = networkCredential;
                    }
                    else
                    {
                        myProxy.UseDefaultCredentials = true;
                    }
                    // This changes the default proxy for every later web request in the process.
                    // When proxy use is off, nothing is reset, so a proxy set by an earlier call
                    // stays in effect.
                    WebRequest.DefaultWebProxy = myProxy;
                }

                // No transport or message security, matching the plain http address below.
                BasicHttpBinding binding = new BasicHttpBinding(BasicHttpSecurityMode.None);
                // Lifts the default 65536-byte limit on received messages.
                binding.MaxReceivedMessageSize = int.MaxValue;
                binding.ReceiveTimeout = new System.TimeSpan(0, 30, 0);
                binding.SendTimeout = new System.TimeSpan(0, 10, 0);

                // The version segment of the endpoint path is fixed and does not follow
                // ProductInfo.ApplicationVersion.
                var host_server = "http://ws.updates.example/";

                // WCF koncova adresa pro produkt USSystem
                EndpointAddress remoteAddressUpdateServer = new EndpointAddress(host_server + "1.2.0.0/UpdateServerService.svc");

                ServiceClients.UpdateServerServiceClient client = new ServiceClients.UpdateServerServiceClient(binding, remoteAddressUpdateServer);
                // Product code, edition and version are sent both inside the token and as separate
                // arguments.
                applicationVersionInfo = client.GetApplicationInfo(GetAuthToken(), ProductInfo.ApplicationCode, ProductInfo.EdiceCode, ProductInfo.ApplicationVersion.ToString());
                // Reached only on success; any exception above skips straight to the catch.
                client.Close();
            }
            catch (System.Exception ex)
            {
                // Callers detect failure by checking Code for 501 rather than by catching, and
                // Message then holds the full exception text.
                applicationVersionInfo = new WSApplicationVersionInfoResult();
                applicationVersionInfo.Code = 501;
                applicationVersionInfo.Message = ex.ToString();
            }
        }

        /// <summary>
        /// Vytvori token pro odeslani na server.
        /// </summary>
        /// <returns></returns>
        private static string GetAuthToken()
        {
            // Packs four key/value pairs (a generated key plus edition, version and product) into
            // one string using DataExchange's format.
            return DataExchange.DictionaryToString(
                new Dictionary<string, string>
                {
                    {
                        "token",
                        KeyGenerator.CreateKey()
                    },
                    {
                        "edice",
                        ProductInfo.EdiceCode
                    },
                    {
                        "ver",
                        ProductInfo.ApplicationVersion.ToString()
                    },
                    {
                        "produkt",
                        ProductInfo.ApplicationCode
                    }
                });
        }
    }
}
