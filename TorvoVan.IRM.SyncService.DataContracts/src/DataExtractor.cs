/*
 * Rebuilds a WSDataResult from a WSCompressedDataResult. ExtractData hands the gzip bytes in Data
 * to DecompressToBytes, wraps the inflated bytes in a MemoryStream and lets XmlSerializer build
 * the object. XmlSerializer ignores the DataContract attributes, so the inflated bytes must be XML
 * in XmlSerializer's own layout for WSDataResult.
 */
using TorvoVan.IRM.SyncService.DataContracts;
using System.IO;
using System.IO.Compression;
using System.Xml.Serialization;

namespace TorvoVan.IRM.SyncService.DataContracts
{
    public class DataExtractor
    {
        public static WSDataResult ExtractData(WSCompressedDataResult cdr)
        {
            WSDataResult result;
            using (MemoryStream resMs = new MemoryStream(DecompressToBytes(cdr.Data)))
            {
                XmlSerializer resSer = new XmlSerializer(typeof(WSDataResult));
                result = (WSDataResult)resSer.Deserialize(resMs);
            }
            return result;
        }

        private static byte[] DecompressToBytes(byte[] value)
        {
            if (value == null)
                return null;

            using (MemoryStream inMs = new MemoryStream(value))
            using (MemoryStream outMs = new MemoryStream())
            {
                using (GZipStream zipped = new GZipStream(inMs, CompressionMode.Decompress))
                {
                    byte[] buffer = new byte[4096];
                    int bytesRead;

                    // Read returns 0 only at the end of the inflated data, and it may return fewer
                    // than 4096 bytes before then. For example, 10,000 bytes can arrive as 4096,
                    // 4096 and 1808, each copied in order.
                    while ((bytesRead = zipped.Read(buffer, 0, buffer.Length)) != 0)
                    {
                        outMs.Write(buffer, 0, bytesRead);
                    }

                    zipped.Close();
                }

                return outMs.ToArray();
            }
        }
    }
}
