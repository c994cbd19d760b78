/*
 * Model node for a static text item in a view layout.
 */
using System.ComponentModel;
using DevExpress.ExpressApp.Model;

namespace DevExpress.ExpressApp.Win.SystemModule {
    /// <summary>
    /// Persisted under the name LabelItem; Text is marked Localizable, so it can be translated.
    /// </summary>
    [DevExpressExpressAppWinLocalizedDescription("SystemModuleIModelLabel")]
    [ModelPersistentName("LabelItem")]
    public interface IModelLabel : IModelLayoutItemBase, IModelViewLayoutElement, IModelNode, ISupportControlAlignment {
        [Category("Data")]
        [DevExpressExpressAppWinLocalizedDescription("IModelLabelText")]
        [Localizable(true)]
        string Text { get; set; }
    }
}
