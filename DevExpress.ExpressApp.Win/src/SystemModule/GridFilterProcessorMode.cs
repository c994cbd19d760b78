/*
 * Direction of a grid filter value conversion between objects and strings.
 */
namespace DevExpress.ExpressApp.Win.SystemModule
{
    public enum GridFilterProcessorMode
    {
        ObjectToString,
        StringToObject,
        ObjectToObject
    }
}
