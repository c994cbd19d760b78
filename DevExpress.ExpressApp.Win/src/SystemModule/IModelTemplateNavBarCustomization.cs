/*
 * Saves navigation bar customization under the name NavBarCustomization.
 */
using System.ComponentModel;
using DevExpress.ExpressApp.Model;

namespace DevExpress.ExpressApp.Win.SystemModule {
    [ModelPersistentName("NavBarCustomization")]
    public interface IModelTemplateNavBarCustomization : IModelTemplateCustomization, IModelNode {
        /// <summary>
        /// Width has no DefaultValue, while NavigationPaneMaxVisibleGroups defaults to -1.
        /// </summary>
        int Width { get; set; }
        [DefaultValue(-1)]
        int NavigationPaneMaxVisibleGroups { get; set; }
    }
}
