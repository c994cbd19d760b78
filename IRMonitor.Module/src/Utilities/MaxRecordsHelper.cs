/*
 * Caps the number of Subjekt rows at a limit taken from the MAX_ITEMS_COUNT license parameter,
 * counting rows with raw SQL through the given session.
 */
using TorvoVan.LS.Client.Helpers;
using DevExpress.Xpo;

namespace IRMonitor.Module.Utilities
{
    public class MaxRecordsHelper
    {

        public static int SubjektCount(Session s)
        {
            return (int)s.ExecuteScalar("SELECT COUNT(1) FROM Subjekt");
        }

        public static bool CanInsertNewSubject(Session s)
        {
            // The comparison is strict: with a limit of 20, a count of 19 allows an insert and a
            // count of 20 does not.
            return SubjektCount(s) < GetMaxSubjectCount();
        }

        public static int GetMaxSubjectCount()
        {
            int maxItemsCount;
            // A missing or non-numeric parameter falls back to 20.
            if (!int.TryParse(ClientLicenseHelper.GetParameterValue("MAX_ITEMS_COUNT"), out maxItemsCount))
                maxItemsCount = 20;
            return maxItemsCount;
        }
    }
}
