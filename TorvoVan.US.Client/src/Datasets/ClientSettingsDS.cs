using System.Windows;
using Ver = TorvoVan.IRM.SyncService.Utilities.ApplyVersion;

namespace TorvoVan.US.Client.Datasets
{
    /// <summary>
    /// Dataset reprezentujici konfiguraci klienta.
    /// </summary>
    [Ver("TorvoVan.US.Client", 1, 2, 0, 0)]
    [Ver("TorvoVan.IRM.SyncService.Library", 1, 2, 0, 0)]
    partial class ClientSettingsDS
    {
    }
}
