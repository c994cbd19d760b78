/*
 * Named string constants; each value equals its name except ORGANIZATION_UNIT_ENABLED, whose value
 * is "OU_ENABLED".
 */
using DevExpress.Xpo;

namespace IRMonitor.ApplicationCore.Constants
{
    public class LSConstants
    {
        public const string MAX_ITEMS_COUNT = "MAX_ITEMS_COUNT";
        public const string USE_SIMPLE_MODE = "USE_SIMPLE_MODE";
        public const string USER_MANAGEMENT_ENABLED = "USER_MANAGEMENT_ENABLED";
        public const string ORGANIZATION_UNIT_ENABLED = "OU_ENABLED";
    }
}
