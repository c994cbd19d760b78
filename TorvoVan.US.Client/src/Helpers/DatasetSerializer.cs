using System;
using System.Data;
using System.IO;
using System.Linq;
using System.IO.Compression;
using System.Xml.Serialization;
using Ver = TorvoVan.IRM.SyncService.Utilities.ApplyVersion;

using TorvoVan.IRM.SyncService.Utilities;


namespace TorvoVan.US.Client.Helpers
{
    /// <summary>
    /// Trida pro serializaci a deserializaci datasetu.
    /// Vsechny serializace a deserializace datasetu jsou odted pres tuto tridu,
    /// coz ma tu vyhodu, ze se serializovana data jednak zkomprimuji a take
    /// se pri serializaci, respektive deserializaci, zasifruji resp. desifruji.
    /// </summary>
    /// <remarks>
    /// Zminene sifrovani nikdy nebyla treba od chvile, kdy se pro produkty
    /// podporujici datasety vytvari jednotne rozhrani IUpdateServerService,
    /// ktere resi autentizaci a integritu prenesenych dat.
    /// Nicmene se ukazalo, ze je treba umoznit zpetnou kompatibilitu, pokud
    /// k ni v budoucnu obecne muze dojit.
    /// </remarks>
    public class DatasetSerializer
    {
        /// <summary>
        /// Serialization and deserialization both build the cipher from these two constants, so
        /// they must match on both sides of any stored or transferred data.
        /// </summary>
        private const string COPYRIGHT_TEXT = "ENCRYPTION_PASSWORD_PLACEHOLDER";
        private const string COPYRIGHT_TEXT_URL = "ENCRYPTION_SALT_PLACEHOLDER";

        /// <summary>
        /// Serializuje dataset do pole byte.
        /// Prisnou soucasti metody je fakt, ze se nejdrive serializuje dataset
        /// a nasledne se vysledek zkomprimuje a zasifruje.
        /// Pri deserializaci je to naopak, takze se nejdrive rozsifruje a
        /// nasledne se dekomprimuje a deserializuje.
        /// </summary>
        /// <param name="ds">Dataset specializujici tridu DataSet.</param>
        /// <returns>Pole bytu s inf. o serializovanem datasetu.</returns>
        public static byte[] SerializeDataset(DataSet ds)
        {
            byte[] xmlData;

            using (MemoryStream memoryStream = new MemoryStream())
            {
                XmlSerializer serializer = new XmlSerializer(ds.GetType());
                serializer.Serialize(memoryStream, ds);
                xmlData = memoryStream.ToArray();
            }

            using (MemoryStream compressedStream = new MemoryStream())
            {
                // The GZipStream must be disposed before compressedStream.ToArray() so the last
                // compressed block is flushed; reading inside this using would give truncated
                // data.
                using (GZipStream gZipStream = new GZipStream(compressedStream, CompressionMode.Compress))
                {
                    gZipStream.Write(xmlData, 0, xmlData.Length);
                }

                // The order is XML, then compress, then encrypt; DeserializeDataset undoes it in
                // reverse, so both methods must change together.
                return PrepareEncryption().EncryptToBytes(compressedStream.ToArray());
            }
        }

        /// <summary>
        /// Deserializuje dataset.
        /// </summary>
        /// <param name="data">Pole bytu s informacemi o serializovanem datasetu.</param>
        /// <param name="datasetType">Skutecny typ datasetu</param>
        /// <returns></returns>
        public static object DeserializeDataset(byte[] data, Type datasetType)
        {
            // This is the exact reverse of SerializeDataset: decrypt, then decompress, then
            // XML-deserialize.
            using (MemoryStream memoryStreamIn = new MemoryStream(PrepareEncryption().DecryptToBytes(data)))
            {
                using (MemoryStream memoryStreamOut = new MemoryStream())
                {
                    byte[] buffer = new byte[4096];

                    using (GZipStream gZipStream = new GZipStream(memoryStreamIn, CompressionMode.Decompress))
                    {
                        int len;

                        // Read returns 0 only at the end of the stream; a shorter read is normal,
                        // so only len bytes are copied.
                        while ((len = gZipStream.Read(buffer, 0, buffer.Length)) != 0)
                        {
                            memoryStreamOut.Write(buffer, 0, len);
                        }
                    }

                    // Rewind after writing; otherwise Deserialize starts at the end and finds no
                    // XML.
                    memoryStreamOut.Position = 0;
                    // datasetType must be the concrete type that was serialized, and the cast
                    // throws InvalidCastException for a type that is not a DataSet.
                    XmlSerializer serializer = new XmlSerializer(datasetType);
                    return (DataSet)serializer.Deserialize(memoryStreamOut);
                }
            }
        }

        /// <summary>
        /// Vytvoreni objektu pro sifrovani/desifrovani.
        /// </summary>
        /// <returns></returns>
        private static RijndaelEncryption PrepareEncryption()
        {
            return new RijndaelEncryption(COPYRIGHT_TEXT, COPYRIGHT_TEXT_URL);
        }
    }
}
