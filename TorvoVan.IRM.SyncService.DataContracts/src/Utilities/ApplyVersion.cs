using System;

namespace TorvoVan.IRM.SyncService.Utilities
{
    /// <summary>
    /// Oznaceni verze produktu, pro kterou je trida urcena.
    /// </summary>
    [AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
    public class ApplyVersion : Attribute
    {
        public ApplyVersion(string product, int major, int minor, int build, int revision)
        {
        }
    }
}
