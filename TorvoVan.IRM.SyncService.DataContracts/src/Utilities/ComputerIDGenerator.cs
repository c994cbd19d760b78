/*
 * Builds SHA-1 fingerprints of the current user and machine and compares them with stored IDs.
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace TorvoVan.IRM.SyncService.Utilities
{
    /// <summary>
    /// Otisky uzivatele a pocitace, ke kterym se vaze licence.
    /// </summary>
    public class ComputerIDGenerator
    {
        public static string GenerateUserHash()
        {
            // Includes the machine, domain and user name, so another account on the same computer
            // gives a different hash, while GenerateMachineHash depends on the machine name alone.
            return Hash(Environment.MachineName + "|" + Environment.UserDomainName + "\\" + Environment.UserName);
        }

        public static string GenerateMachineHash()
        {
            return Hash(Environment.MachineName);
        }

        public static bool CheckUserHash(string computerId)
        {
            return GenerateUserHash() == computerId;
        }

        public static bool CheckMachineHash(string computerId)
        {
            return GenerateMachineHash() == computerId;
        }

        private static string Hash(string text)
        {
            using (SHA1 sha = SHA1.Create())
            {
                // The result is 40 uppercase hex characters without dashes; the Check methods
                // compare with ==, which is case-sensitive, so stored IDs must have exactly this
                // form.
                return BitConverter.ToString(sha.ComputeHash(Encoding.UTF8.GetBytes(text))).Replace("-", string.Empty);
            }
        }
    }
}
