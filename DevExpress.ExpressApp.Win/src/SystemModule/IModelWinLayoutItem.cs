using DevExpress.ExpressApp.Model;
using DevExpress.XtraLayout;
using System.ComponentModel;

namespace DevExpress.ExpressApp.Win.SystemModule {
    /// <summary>
    /// Allows you to specify settings which define text align mode of a layout item's caption in the XAF WinForms UI.
    /// </summary>
    public interface IModelWinLayoutItem : IModelLayoutElementWithCaptionOptions, IModelNode {
        /// <summary>
        /// Gets or sets the default align mode of layout item captions.
        /// </summary>
        [DefaultValue(TextAlignModeItem.UseParentOptions)]
        [DevExpressExpressAppWinLocalizedDescription("IModelWinLayoutItemTextAlignMode")]
        [Category("Behavior")]
        TextAlignModeItem TextAlignMode { get; set; }
    }
}
