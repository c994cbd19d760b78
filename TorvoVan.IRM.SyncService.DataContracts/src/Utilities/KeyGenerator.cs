using System;

namespace TorvoVan.IRM.SyncService.Utilities
{
    /// <summary>
    /// Generator jednorazovych klicu pro autentizaci volani sluzeb.
    /// </summary>
    public class KeyGenerator
    {
        public static string CreateKey()
        {
            return Guid.NewGuid().ToString("N") + DateTime.UtcNow.Ticks.ToString("x");
        }
    }
}
