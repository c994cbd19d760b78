/*
 * Holds the proxy settings that the licence client uses to build its server connection. They sit
 * in a static dataset that is loaded lazily from settings.dat in the common application data
 * folder and written back by Save. When no readable file exists, defaults are derived from the
 * system's default proxy, and ProxySettings hands out row 0 of the ProxyServerSettings table.
 */
using System;
using System.IO;
using TorvoVan.US.Client.Datasets;
using TorvoVan.US.Client.Helpers;
using System.Net;

namespace TorvoVan.LS.Client.Helpers
{
    /// <summary>
    /// Pomocna trida pro praci s konfiguraci licencovaciho serveru.
    /// </summary>
    public class ClientSettingsHelper
    {
        private static ClientSettingsDS ds;

        /// <summary>
        /// Pokud neexistuje instance drive nactenych nastaveni, nactou se.
        /// </summary>
        private static void CreateInstance()
        {
            // Loads at most once until Reload disposes and clears the cached dataset.
            if (ds == null) Load();
        }

        /// <summary>
        /// Znovunacte datovou sadu z disku.
        /// </summary>
        public static void Reload()
        {
            if (ds != null)
            {
                ds.Dispose();
                ds = null;
            }
            CreateInstance();
        }


        /// <summary>
        /// Vrati jmeno souboru s nastavenim.
        /// </summary>
        /// <returns></returns>
        private static string GetConfigurationFileName()
        {
            string foldName = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "TorvoVan.LS.Client");
            // Unlike the licence file, this name does not depend on the product code, so all
            // products share these settings.
            string result = Path.Combine(foldName, "settings.dat");
            if (!Directory.Exists(foldName))
            {
                Directory.CreateDirectory(foldName);
            }
            return result;
        }

        /// <summary>
        /// Vytvori defaultni nastaveni.
        /// </summary>
        private static void CreateDefaultSettings()
        {
            ds = new ClientSettingsDS();
            try
            {
                Uri testUri = new Uri("http://system.licensing.example");
                // The system proxy is asked about a sample URI. GetProxy returns that same URI
                // when requests would go direct, and that case stores a proxy-off row with port
                // 8080.
                Uri proxy = WebRequest.DefaultWebProxy.GetProxy(testUri);

                // Otherwise the proxy's host and port are stored with proxy use switched on and
                // empty credentials.
                if (proxy == testUri)
                    ds.ProxyServerSettings.AddProxyServerSettingsRow(false, string.Empty, 8080, string.Empty, string.Empty, string.Empty);
                else
                    ds.ProxyServerSettings.AddProxyServerSettingsRow(true, proxy.Host, proxy.Port, string.Empty, string.Empty, string.Empty);
            }
            catch
            {
                // Any failure, for example a null DefaultWebProxy, falls back to the proxy-off row
                // so that row 0 exists.
                ds.ProxyServerSettings.AddProxyServerSettingsRow(false, string.Empty, 8080, string.Empty, string.Empty, string.Empty);
            }
        }

        /// <summary>
        /// Nacte instanci nastaveni z disku.
        /// </summary>
        private static void Load()
        {
            try
            {
                // A missing file and an unreadable file both end with the defaults.
                if (!File.Exists(GetConfigurationFileName()))
                {
                    CreateDefaultSettings();
                }
                else
                {
                    using (FileStream fs = new FileStream(GetConfigurationFileName(), FileMode.Open, FileAccess.Read))
                    {
                        byte[] buffer = new byte[fs.Length];
                        fs.Read(buffer, 0, buffer.Length);
                        ds = (ClientSettingsDS)DatasetSerializer.DeserializeDataset(buffer, typeof(ClientSettingsDS));
                    }
                }
            }
            catch
            {
                CreateDefaultSettings();
            }
        }


        /// <summary>
        /// Ulozi nastaveni na disk.
        /// </summary>
        public static void Save()
        {
            CreateInstance();
            
            byte[] buffer = DatasetSerializer.SerializeDataset(ds);
            string fileName = GetConfigurationFileName();

            // The read-only flag is cleared first because opening with FileMode.Create would fail
            // otherwise. The XOR flips only that bit, which is known to be set here.
            if (File.Exists(fileName) && (File.GetAttributes(fileName) & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
            {
                File.SetAttributes(fileName, File.GetAttributes(fileName) ^ FileAttributes.ReadOnly);
            }
            using (FileStream fs = new FileStream(fileName, FileMode.Create, FileAccess.Write))
            {
                fs.Write(buffer, 0, buffer.Length);
            }


        }

        /// <summary>
        /// Vrati nastaveni proxy serveru.
        /// </summary>
        public static ClientSettingsDS.ProxyServerSettingsRow ProxySettings
        {
            get
            {
                CreateInstance();
                // Defaults always add this row; a loaded file is used as it was stored.
                return ds.ProxyServerSettings[0];
            }
        }



    }
}
