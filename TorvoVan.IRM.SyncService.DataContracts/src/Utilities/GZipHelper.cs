using System.IO;
using System.IO.Compression;
using System.Text;

namespace TorvoVan.IRM.SyncService.Utilities
{
    /// <summary>
    /// Dekomprese dat gzip na text (UTF-8).
    /// </summary>
    public class GZipHelper
    {
        public static string Decompress(byte[] data)
        {
            using (MemoryStream inMs = new MemoryStream(data))
            using (GZipStream zipped = new GZipStream(inMs, CompressionMode.Decompress))
            using (StreamReader reader = new StreamReader(zipped, Encoding.UTF8))
            {
                return reader.ReadToEnd();
            }
        }
    }
}
