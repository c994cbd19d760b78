using System.ComponentModel;
using DevExpress.ExpressApp.Model;
using DevExpress.ExpressApp.Editors;
using DevExpress.XtraBars.Ribbon;
using DevExpress.ExpressApp.Win.Templates;
using DevExpress.ExpressApp.Win.SystemModule;

namespace DevExpress.ExpressApp.Win.SystemModule
{
    /// <summary>
    /// Allows you to access Windows Forms-specific functionality.
    /// </summary>
    public interface IModelOptionsWin : IModelNode {
        /// <summary>
        /// Gets or sets the target XAF Window style.
        /// </summary>
        [DevExpressExpressAppWinLocalizedDescription("IModelOptionsWinFormStyle")]
        [Category(AttributeCategoryNameProvider.Appearance)]
        [DefaultValue(RibbonFormStyle.Ribbon)]
        [RefreshProperties(RefreshProperties.All)]
        RibbonFormStyle FormStyle { get; set; }

        /// <summary>
        /// Ribbon settings that belong with FormStyle.
        /// </summary>
        [DevExpressExpressAppWinLocalizedDescription("IModelOptionsWinRibbonOptions")]
        IModelOptionsRibbon RibbonOptions { get; }

        /// <summary>
        /// Gets or sets the default NewWindowTarget option.
        /// </summary>
        [DevExpressExpressAppWinLocalizedDescription("IModelOptionsWinMdiDefaultNewWindowTarget")]
        [Category(AttributeCategoryNameProvider.Behavior)]
        [DefaultValue(NewWindowTarget.Integrated)]
        NewWindowTarget MdiDefaultNewWindowTarget { get; set; }

        /// <summary>
        /// Gets or sets a fully-qualified name of a messaging service (a class that implements the IMessagingService interface). 
        /// </summary>
        [DevExpressExpressAppWinLocalizedDescription("IModelOptionsWinMessaging")]
        [Category(AttributeCategoryNameProvider.Behavior)]
        [DefaultValue("DevExpress.ExpressApp.Win.Core.Messaging")]
        string Messaging { get; set; }

        /// <summary>
        /// The interface type, which is a single tab by default.
        /// </summary>
        [DevExpressExpressAppWinLocalizedDescription("IModelOptionsWinUIType")]
        [Category(AttributeCategoryNameProvider.Appearance)
        , DefaultValue(UIType.SingleTab)
        ]
        UIType UIType { get; set; }
    }
}
