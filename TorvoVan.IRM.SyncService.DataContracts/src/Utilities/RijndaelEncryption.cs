using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace TorvoVan.IRM.SyncService.Utilities
{
    /// <summary>
    /// Symetricke sifrovani (Rijndael) s klicem odvozenym z hesla a soli.
    /// </summary>
    public class RijndaelEncryption
    {
        private readonly byte[] key;
        private readonly byte[] iv;

        public RijndaelEncryption(string password, string salt)
        {
            using (Rfc2898DeriveBytes derive = new Rfc2898DeriveBytes(password, Encoding.UTF8.GetBytes(salt), 1000))
            {
                key = derive.GetBytes(32);
                iv = derive.GetBytes(16);
            }
        }

        public byte[] EncryptToBytes(byte[] data)
        {
            using (RijndaelManaged rijndael = new RijndaelManaged())
            {
                return Transform(rijndael.CreateEncryptor(key, iv), data);
            }
        }

        public byte[] DecryptToBytes(byte[] data)
        {
            using (RijndaelManaged rijndael = new RijndaelManaged())
            {
                return Transform(rijndael.CreateDecryptor(key, iv), data);
            }
        }

        private static byte[] Transform(ICryptoTransform transform, byte[] data)
        {
            using (MemoryStream ms = new MemoryStream())
            {
                using (CryptoStream cs = new CryptoStream(ms, transform, CryptoStreamMode.Write))
                {
                    cs.Write(data, 0, data.Length);
                }
                return ms.ToArray();
            }
        }
    }
}
