using System;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Reflection;
using TorvoVan.IRM.SyncService.Utilities;
using TorvoVan.US.Client.Datasets;
using Xunit;
using LS = TorvoVan.LS.Client.Helpers;
using US = TorvoVan.US.Client.Helpers;

namespace IRMonitor.Tests.Clients
{
    /// <summary>
    /// Nastaveni proxy klienta licencniho (LS) i aktualizacniho (US) serveru.
    /// </summary>
    public class ClientSettingsHelperTests : IDisposable
    {
        private readonly IWebProxy defaultProxy = WebRequest.DefaultWebProxy;
        /// <summary>
        /// Holds the LS file's bytes at index 0 and the US file's at index 1, or null where no file
        /// existed. Dispose uses the null to choose between writing the bytes back and deleting the
        /// file.
        /// </summary>
        private readonly byte[][] original = new byte[2][];

        public ClientSettingsHelperTests()
        {
            for (int i = 0; i < 2; i++)
            {
                string file = SettingsFile(i == 0 ? "LS" : "US");
                if (File.Exists(file))
                {
                    original[i] = File.ReadAllBytes(file);
                    File.Delete(file);
                }
            }
            // A fixed proxy gives the defaults a known address and port.
            // WebRequest.DefaultWebProxy is process-wide, so Dispose must restore it.
            WebRequest.DefaultWebProxy = new WebProxy("127.0.0.1", 3128);
        }

        public void Dispose()
        {
            for (int i = 0; i < 2; i++)
            {
                string file = SettingsFile(i == 0 ? "LS" : "US");
                if (original[i] != null)
                    File.WriteAllBytes(file, original[i]);
                else
                    File.Delete(file);
            }
            WebRequest.DefaultWebProxy = defaultProxy;
            // Reloading after the files are back stops the helpers' static data from carrying this
            // test's values into other tests.
            LS.ClientSettingsHelper.Reload();
            US.ClientSettingsHelper.Reload();
        }

        private static string SettingsFile(string client)
        {
            return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "TorvoVan." + client + ".Client", "settings.dat");
        }

        /// <summary>
        /// Returns the proxy row after Reload. The LS helper's row is returned as the same
        /// ClientSettingsDS row type as the US one.
        /// </summary>
        private static ClientSettingsDS.ProxyServerSettingsRow Reload(string client)
        {
            if (client == "LS")
            {
                LS.ClientSettingsHelper.Reload();
                return LS.ClientSettingsHelper.ProxySettings;
            }
            US.ClientSettingsHelper.Reload();
            return US.ClientSettingsHelper.ProxySettings;
        }

        private static void Save(string client)
        {
            if (client == "LS")
                LS.ClientSettingsHelper.Save();
            else
                US.ClientSettingsHelper.Save();
        }

        [Theory]
        [InlineData("LS")]
        [InlineData("US")]
        public void Defaults_TakeTheSystemProxy(string client)
        {
            // With no file, the helper is expected to turn the proxy on, take the address and port
            // from the system proxy and leave the user name empty.
            ClientSettingsDS.ProxyServerSettingsRow settings = Reload(client);

            Assert.True(settings.PouzivatProxyServer);
            Assert.Equal("127.0.0.1", settings.Adresa);
            Assert.Equal(3128, settings.Port);
            Assert.Equal(string.Empty, settings.Jmeno);
        }

        [Theory]
        [InlineData("LS")]
        [InlineData("US")]
        public void Defaults_WithoutSystemProxy_AreOff(string client)
        {
            // An empty WebProxy has no address, so the defaults are expected to have the proxy off
            // with port 8080.
            WebRequest.DefaultWebProxy = new WebProxy();

            ClientSettingsDS.ProxyServerSettingsRow settings = Reload(client);

            Assert.False(settings.PouzivatProxyServer);
            Assert.Equal(8080, settings.Port);
        }

        [Theory]
        [InlineData("LS")]
        [InlineData("US")]
        public void Save_ThenReload_KeepsTheValues(string client)
        {
            ClientSettingsDS.ProxyServerSettingsRow settings = Reload(client);
            // Every field is changed from its default, so after Save and Reload the asserts can
            // only pass if the values came from the file.
            settings.Adresa = "proxy.firma.example";
            settings.Port = 8888;
            settings.Jmeno = "novak";
            settings.Heslo = "tajne";
            settings.Domena = "FIRMA";
            Save(client);

            settings = Reload(client);

            Assert.True(settings.PouzivatProxyServer);
            Assert.Equal("proxy.firma.example", settings.Adresa);
            Assert.Equal(8888, settings.Port);
            Assert.Equal("novak", settings.Jmeno);
            Assert.Equal("tajne", settings.Heslo);
            Assert.Equal("FIRMA", settings.Domena);
            // The file must not contain the address as plain text.
            Assert.DoesNotContain("proxy.firma.example", File.ReadAllText(SettingsFile(client)));
        }

        [Fact]
        public void SerializeDataset_StoresJustTheCompressedData()
        {
            // data that compresses to several blocks
            System.Data.DataSet ds = new System.Data.DataSet();
            ds.Tables.Add("t").Columns.Add("c");
            for (int i = 0; i < 300; i++)
                ds.Tables[0].Rows.Add(Guid.NewGuid().ToString());
            byte[] data = US.DatasetSerializer.SerializeDataset(ds);

            // a gzip stream ends with the length it unpacks to
            object encryption = typeof(US.DatasetSerializer).GetMethod("PrepareEncryption", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);
            // PrepareEncryption is private and static, so it is invoked by reflection to get the
            // serializer's own RijndaelEncryption. Decrypting with it should leave only the gzip
            // stream.
            byte[] compressed = ((RijndaelEncryption)encryption).DecryptToBytes(data);
            using (GZipStream zip = new GZipStream(new MemoryStream(compressed), CompressionMode.Decompress))
            using (MemoryStream xml = new MemoryStream())
            {
                zip.CopyTo(xml);
                // The last four bytes of a gzip stream hold the unpacked length. For this to
                // match, the decrypted bytes must end exactly where the gzip data ends, with
                // nothing after it.
                Assert.Equal(xml.Length, BitConverter.ToInt32(compressed, compressed.Length - 4));
            }
        }

        [Theory]
        [InlineData("LS")]
        [InlineData("US")]
        public void DamagedFile_FallsBackToDefaults(string client)
        {
            // Saving first makes sure a real file exists. It is then overwritten with five bytes
            // that are not valid settings, and Reload must give the system-proxy defaults instead
            // of throwing.
            Reload(client);
            Save(client);
            File.WriteAllBytes(SettingsFile(client), new byte[] { 1, 2, 3, 4, 5 });

            ClientSettingsDS.ProxyServerSettingsRow settings = Reload(client);

            Assert.True(settings.PouzivatProxyServer);
            Assert.Equal(3128, settings.Port);
        }
    }
}
