using DevExpress.ExpressApp.Model;
using DevExpress.Persistent.Base;
using DevExpress.XtraLayout;
using System.ComponentModel;

namespace DevExpress.ExpressApp.Win.SystemModule {
    /// <summary>
    /// Specifies settings that affect layout item rendering in the XAF WinForms UI.
    /// </summary>
    public interface IModelWinLayoutItemBase : IModelNode {
        /// <summary>
        /// Specifies whether a layout item should have its size constraints.
        /// </summary>
        [DefaultValue(SizeConstraintsType.Default)]
        [DevExpressExpressAppWinLocalizedDescription("IModelWinLayoutItemBaseSizeConstraintsType")]
        [Category(AttributeCategoryNameProvider.Behavior)]
        SizeConstraintsType SizeConstraintsType { get; set; }
    }
}
