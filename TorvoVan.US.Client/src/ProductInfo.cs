using System;

namespace TorvoVan.US.Client
{
    /// <summary>
    /// These stay empty until the application sets them; if they are never set, "0.0" and empty
    /// codes are sent to the server.
    /// </summary>
    public class ProductInfo
    {
        /// <summary>
        /// Verze aplikace (A.B.C.D).
        /// </summary>
        public static Version ApplicationVersion = new Version();

        /// <summary>
        /// Kód aplikace.
        /// </summary>
        public static string ApplicationCode = String.Empty;

        /// <summary>
        /// Kód edice aplikace.
        /// </summary>
        public static string EdiceCode = String.Empty;
    }
}
