using System.ComponentModel;
using DevExpress.ExpressApp.Model;
using DevExpress.ExpressApp.Editors;
using DevExpress.XtraLayout;
using DevExpress.Persistent.Base;

namespace DevExpress.ExpressApp.Win.SystemModule {
    /// <summary>
    /// Defines common options of layout managers.
    /// </summary>
    public interface IModelWinLayoutManagerOptions : IModelNode {
        /// <summary>
        /// Gets or sets an indent used to space controls horizontally, in relation to each other.
        /// </summary>
        [DefaultValue(10)]
        [DevExpressExpressAppWinLocalizedDescription("IModelWinLayoutManagerOptionsItemToItemHorizontalDistance")]
        [Category(AttributeCategoryNameProvider.Layout)]
        int ItemToItemHorizontalDistance { get; set; }
        /// <summary>
        /// Gets or sets an indent used to space controls vertically, in relation to each other.
        /// </summary>
        [DefaultValue(4)]
        [DevExpressExpressAppWinLocalizedDescription("IModelWinLayoutManagerOptionsItemToItemVerticalDistance")]
        [Category(AttributeCategoryNameProvider.Layout)]
        int ItemToItemVerticalDistance { get; set; }
        /// <summary>
        /// Gets or sets an indent used to restrict controls verticaly, in relation to the layout control borders.
        /// </summary>
        [DefaultValue(10)]
        [DevExpressExpressAppWinLocalizedDescription("IModelWinLayoutManagerOptionsItemToBorderVerticalDistance")]
        [Category(AttributeCategoryNameProvider.Layout)]
        int ItemToBorderVerticalDistance { get; set; }
        /// <summary>
        /// Gets or sets an indent used to restrict controls horizontally, in relation to the associated layout control borders.
        /// </summary>
        [DefaultValue(10)]
        [DevExpressExpressAppWinLocalizedDescription("IModelWinLayoutManagerOptionsItemToBorderHorizontalDistance")]
        [Category(AttributeCategoryNameProvider.Layout)]
        int ItemToBorderHorizontalDistance { get; set; }
        /// <summary>
        /// Gets or sets the distance between Detail View invisible groups.
        /// </summary>
        [DevExpressExpressAppWinLocalizedDescription("IModelWinLayoutManagerOptionsInvisibleGroupVerticalDistance")]
        [Category(AttributeCategoryNameProvider.Layout)]
        [DefaultValue(10)]
        int InvisibleGroupVerticalDistance { get; set; }
        /// <summary>
        /// Gets or sets the distance between Tab page header and its child layout items.
        /// </summary>
        [DefaultValue(2)]
        [DevExpressExpressAppWinLocalizedDescription("IModelWinLayoutManagerOptionsItemToTabBorderDistance")]
        [Category(AttributeCategoryNameProvider.Layout)]
        int ItemToTabBorderDistance { get; set; }
        /// <summary>
        /// Gets or sets the distance between the Detail View layout item control and its label.
        /// </summary>
        [DefaultValue(5)]
        [DevExpressExpressAppWinLocalizedDescription("IModelWinLayoutManagerOptionsTextToControlDistance")]
        [Category(AttributeCategoryNameProvider.Layout)]
        int TextToControlDistance { get; set; }
        /// <summary>
        /// Represents a default align mode of layout item captions.
        /// </summary>
        [DefaultValue(TextAlignModeItem.UseParentOptions)]
        [DevExpressExpressAppWinLocalizedDescription("IModelWinLayoutManagerOptionsTextAlignModeItem")]
        [Category(AttributeCategoryNameProvider.Layout)]
        TextAlignModeItem TextAlignModeItem { get; set; }
        /// <summary>
        /// Represents a default align mode of layout group captions.
        /// </summary>
        [DefaultValue(TextAlignModeGroup.UseParentOptions)]
        [DevExpressExpressAppWinLocalizedDescription("IModelWinLayoutManagerOptionsTextAlignModeGroup")]
        [Category(AttributeCategoryNameProvider.Layout)]
        TextAlignModeGroup TextAlignModeGroup { get; set; }
        /// <summary>
        /// Gets or sets whether the customization sheet is enabled.
        /// </summary>
        [DefaultValue(true)]
        [DevExpressExpressAppWinLocalizedDescription("IModelWinLayoutManagerOptionsCustomizationEnabled")]
        [Category(AttributeCategoryNameProvider.Behavior)]
        bool CustomizationEnabled { get; set; }
    }
}
