/*
 * Declares a factory mode enum and two provider contracts that build action bar items.
 */
using System;
using System.ComponentModel;
using DevExpress.ExpressApp.Utils;

namespace DevExpress.ExpressApp.Win.Templates {
    public enum BarActionItemsFactoryMode {
        Default,
        Menu
    }
    /// <summary>
    /// Current contract: it creates the factory from a BarManager.
    /// </summary>
    public interface IBarActionItemsFactoryProvider {
         BarActionItemsFactory CreateBarActionItemsFactory(DevExpress.XtraBars.BarManager barManager);
    }
    /// <summary>
    /// Marked Obsolete and hidden from the designer and IntelliSense; unlike its replacement, it
    /// takes a BarLinksHolder rather than a BarManager.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    [Obsolete("Use IBarActionItemsFactoryProvider instead.")]
    [Browsable(false)]
    public interface IDefaultBarActionItemsFactoryProvider {
        DefaultBarActionItemsFactory CreateDefaultBarActionItemsFactory(DevExpress.XtraBars.BarLinksHolder managerHolder);
    }
}
