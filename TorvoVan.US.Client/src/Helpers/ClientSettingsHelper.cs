/*
 * Keeps one process-wide settings dataset in a static field. It is loaded on first use from a file
 * in the machine-wide application data folder and written back only by Save. Load reads the file
 * through DatasetSerializer. If the file is missing or cannot be read, Load builds defaults
 * instead, with a proxy row taken from the system proxy. ProxySettings and Save both call
 * CreateInstance first, so either can be the first call, and Reload drops the cached dataset so
 * the file is read again.
 */
using System;
using System.IO;
using TorvoVan.US.Client.Datasets;
using Ver = TorvoVan.IRM.SyncService.Utilities.ApplyVersion;
using System.Net;

namespace TorvoVan.US.Client.Helpers
{
    /// <summary>
    /// Trida reprezentujici nastaveni produktu.
    /// </summary>
    public class ClientSettingsHelper
    {
        /// <summary>
        /// Null means nothing is loaded yet. Once set, every caller shares the same instance, so
        /// row edits made through ProxySettings stay in memory until Save or Reload.
        /// </summary>
        private static ClientSettingsDS ds;

        /// <summary>
        /// Vytvari instanci.
        /// </summary>
        private static void CreateInstance()
        {
            // Loads only when nothing is cached, so repeated calls return the same dataset.
            if (ds == null)
            {
                Load();
            }
        }

        /// <summary>
        /// Reload
        /// </summary>
        public static void Reload()
        {
            if (ds != null)
            {
                // Disposing and nulling forces CreateInstance to run Load again; unsaved edits to
                // the old dataset are lost.
                ds.Dispose();
                ds = null;
            }

            CreateInstance();
        }

        /// <summary>
        /// Vrati nazev konfiguracniho souboru.
        /// </summary>
        /// <returns></returns>
        private static string GetConfigurationFileName()
        {
            string folderName = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "TorvoVan.US.Client");
            string fileName = Path.Combine(folderName, "settings.dat");

            // Load's existence check also calls this method, so the folder is created even when
            // only reading.
            if (!Directory.Exists(folderName))
            {
                Directory.CreateDirectory(folderName);
            }

            return fileName;
        }

        /// <summary>
        /// Vytvori nove nastaveni.
        /// </summary>
        private static void CreateDefaultSettings()
        {
            ds = new ClientSettingsDS();

            try
            {
                Uri url = new Uri("http://system.updates.example");
                Uri proxy = System.Net.WebRequest.DefaultWebProxy.GetProxy(url);

                // GetProxy returns the same URI when no proxy applies to it, so equality means a
                // direct connection and proxy use is stored as off.
                if (proxy == url)
                {
                    ds.ProxyServerSettings.AddProxyServerSettingsRow(false, String.Empty, 8080, String.Empty, String.Empty, String.Empty);
                }
                else
                {
                    // The detected proxy's host and port are stored with proxy use switched on;
                    // the remaining string fields are left empty.
                    ds.ProxyServerSettings.AddProxyServerSettingsRow(true, proxy.Host, proxy.Port, String.Empty, String.Empty, String.Empty);
                }
            }
            catch
            {
                // If proxy detection throws, the row is still added with proxy use off, so
                // defaults always hold exactly one row.
                ds.ProxyServerSettings.AddProxyServerSettingsRow(false, String.Empty, 8080, String.Empty, String.Empty, String.Empty);
            }
        }

        /// <summary>
        /// Nacte nastaveni.
        /// </summary>
        private static void Load()
        {
            try
            {
                if (!File.Exists(GetConfigurationFileName()))
                {
                    // vytvoreni novych nastaveni
                    CreateDefaultSettings();
                }
                else
                {
                    // An unreadable, corrupted or undecryptable file lands in the catch below; the
                    // bad file stays on disk until the next Save replaces it.
                    using (var file = new FileStream(GetConfigurationFileName(), FileMode.Open, FileAccess.Read))
                    {
                        var data = new byte[file.Length];
                        file.Read(data, 0, data.Length);

                        ds = (ClientSettingsDS)DatasetSerializer.DeserializeDataset(data, typeof(ClientSettingsDS));
                    }
                }
            }
            catch
            {
                CreateDefaultSettings();
            }
        }

        /// <summary>
        /// Serializuje dataset.
        /// </summary>
        public static void Save()
        {
            CreateInstance();
            // Serializing before touching the file means a serialization failure leaves the
            // existing file unchanged.
            byte[] b = DatasetSerializer.SerializeDataset(ds);

            string filename = GetConfigurationFileName();

            if (File.Exists(filename))
            {
                FileAttributes currAtts = File.GetAttributes(filename);

                if ((currAtts & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
                {
                    // The flag is known to be set here, so XOR clears only ReadOnly and keeps the
                    // other attributes.
                    File.SetAttributes(filename, currAtts ^ FileAttributes.ReadOnly);
                }
            }

            // FileMode.Create truncates an existing file before the new bytes are written.
            using (var o = new FileStream(filename, FileMode.Create, FileAccess.Write))
            {
                o.Write(b, 0, b.Length);
            }
        }

        /// <summary>
        /// Vraci nastaveni proxy serveru.
        /// </summary>
        public static ClientSettingsDS.ProxyServerSettingsRow ProxySettings
        {
            get
            {
                CreateInstance();
                // Only the first row is used. Defaults create exactly that one row.
                return ds.ProxyServerSettings[0];
            }
        }
    }
}
