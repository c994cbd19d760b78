/*
 * Identifies the localizable strings of the large-string editor's find form: label, menu item,
 * button and title.
 */
namespace DevExpress.ExpressApp.Win.Localization
{
    public enum LargeStringEditFindFormId
    {
        FindLabelText,
        FindMenuItemText,
        FindNextButtonText,
        FormText
    }
}
