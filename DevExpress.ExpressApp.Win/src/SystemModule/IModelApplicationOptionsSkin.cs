using System.Collections.Generic;
using System.ComponentModel;
using DevExpress.ExpressApp.DC;
using DevExpress.ExpressApp.Editors;
using DevExpress.ExpressApp.Model;
using DevExpress.ExpressApp.Model.Core;
using DevExpress.ExpressApp.Model.DomainLogics;
using DevExpress.Persistent.Base;
namespace DevExpress.ExpressApp.Win.SystemModule {
    /// <summary>
    /// Provides access to the Skin property.
    /// </summary>
    public interface IModelApplicationOptionsSkin {
        /// <summary>
        /// Gets the list of skin names that can be assigned to the Skin property.
        /// </summary>
        [Browsable(false)]
        List<string> Skins { get; }
        /// <summary>
        /// Specifies the name of a currently used skin.
        /// </summary>
        [Category(AttributeCategoryNameProvider.Appearance)]
        [DevExpressExpressAppWinLocalizedDescription("IModelApplicationOptionsSkinSkin")]
        [DataSourceProperty("Skins")]
        string Skin { get; set; }
    }
}
