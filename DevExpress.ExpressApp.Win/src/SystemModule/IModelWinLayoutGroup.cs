using DevExpress.ExpressApp.Model;
using DevExpress.XtraLayout;
using System.ComponentModel;

namespace DevExpress.ExpressApp.Win.SystemModule {
    /// <summary>
    /// Allows you to specify settings which define how to arrange and align the captions of the underlying layout items of a layout group in the WinForms UI.
    /// </summary>
    public interface IModelWinLayoutGroup : IModelLayoutElementWithCaption, IModelLayoutElementWithCaptionOptions, IModelNode {
        /// <summary>
        /// Gets or sets the Layout Group's text align mode.
        /// </summary>
        [DefaultValue(TextAlignModeGroup.UseParentOptions)]
        [DevExpressExpressAppWinLocalizedDescription("IModelWinLayoutGroupTextAlignMode")]
        [Category("Behavior")]
        TextAlignModeGroup TextAlignMode { get; set; }
    }
}
