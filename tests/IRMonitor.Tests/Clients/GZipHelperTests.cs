/*
 * Checks that GZipHelper.Decompress turns gzip bytes back into their UTF-8 text, using Czech text
 * so that characters outside ASCII must survive the round trip.
 */
using System.IO;
using System.IO.Compression;
using System.Text;
using TorvoVan.IRM.SyncService.Utilities;
using Xunit;

namespace IRMonitor.Tests.Clients
{
    public class GZipHelperTests
    {
        [Fact]
        public void Decompress_ReturnsTheCompressedText()
        {
            Assert.Equal("Insolvenční rejstřík", GZipHelper.Decompress(Gzip("Insolvenční rejstřík")));
        }

        internal static byte[] Gzip(string text)
        {
            byte[] data = Encoding.UTF8.GetBytes(text);
            using (MemoryStream ms = new MemoryStream())
            {
                // Disposing the GZipStream writes the trailer and closes the MemoryStream, and
                // ToArray still works on a closed MemoryStream.
                using (GZipStream gz = new GZipStream(ms, CompressionMode.Compress))
                {
                    gz.Write(data, 0, data.Length);
                }
                return ms.ToArray();
            }
        }
    }
}
