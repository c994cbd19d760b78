/*
 * Adds a WinForms size-constraint setting to action container view items in the application model.
 */
using System.ComponentModel;
using DevExpress.ExpressApp.Model;
using DevExpress.ExpressApp.Win.Templates.ActionContainers;

namespace DevExpress.ExpressApp.Win.SystemModule {
    public interface IModelActionContainerViewItemWin : IModelNode {
        /// <summary>
        /// LockSize equals LockWidth | LockHeight (0x1 | 0x2 = 0x3), so both width and height are
        /// locked by default.
        /// </summary>
        [DefaultValue(SizeConstraints.LockSize)]
        [DevExpressExpressAppWinLocalizedDescription("IModelActionContainerViewItemWinSizeConstraints")]
        [Category("Appearance")]
        SizeConstraints SizeConstraints { get; set; }
    }
}
