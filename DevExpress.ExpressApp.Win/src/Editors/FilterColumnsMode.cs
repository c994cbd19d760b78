/*
 * Chooses whether filtering offers all properties or only the displayed columns.
 */
namespace DevExpress.ExpressApp.Win.Editors
{
    public enum FilterColumnsMode {
        AllProperties,
        ColumnsOnly
    }
}
