using System;
using System.Collections.Generic;
using System.Linq;

namespace TorvoVan.IRM.SyncService.Utilities
{
    /// <summary>
    /// Prevod slovniku parametru na retezec predavany sluzbam (klic=hodnota oddelene &amp;).
    /// </summary>
    public class DataExchange
    {
        public static string DictionaryToString(Dictionary<string, string> dictionary)
        {
            return string.Join("&", dictionary.Select(p => Uri.EscapeDataString(p.Key) + "=" + Uri.EscapeDataString(p.Value ?? string.Empty)).ToArray());
        }
    }
}
