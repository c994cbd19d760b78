/*
 * Names the ribbon page and page category an element goes to, plus the category color.
 */
using System.Drawing;

namespace DevExpress.ExpressApp.Win.Templates.ActionContainers {
    public interface ITargetRibbonElement {
        Color TargetPageCategoryColor { get; }
        string TargetPageCaption { get; set; }
        string TargetPageCategoryCaption { get; set; }
    }
}
