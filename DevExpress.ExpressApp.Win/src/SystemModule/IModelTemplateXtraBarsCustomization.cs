/*
 * A customization node holds a list of Bar nodes and a LargeIcons flag that defaults to false.
 */
using System.ComponentModel;
using DevExpress.ExpressApp.Model;

namespace DevExpress.ExpressApp.Win.SystemModule {
    [ModelPersistentName("XtraBarsCustomization")]
    public interface IModelTemplateXtraBarsCustomization : IModelTemplateCustomization, IModelNode, IModelList<IModelTemplateBar> {
        [DefaultValue(false)]
        bool LargeIcons { get; set; }
    }
    /// <summary>
    /// The plural node is a list of the customization nodes above.
    /// </summary>
    public interface IModelTemplateXtraBarsCustomizations : IModelNode, IModelList<IModelTemplateXtraBarsCustomization> { }
}
