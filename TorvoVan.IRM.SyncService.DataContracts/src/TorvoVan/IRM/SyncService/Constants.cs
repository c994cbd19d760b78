/*
 * Contract namespace for these data contracts; changing it changes their XML names.
 */
namespace TorvoVan.IRM.SyncService
{
    public class Constants
    {
        public const string Namespace = "http://ws.insolvency-sync.example/1.1.0.0";
    }
}
