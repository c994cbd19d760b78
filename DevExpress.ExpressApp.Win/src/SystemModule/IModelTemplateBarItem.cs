/*
 * Model nodes for a saved toolbar layout. A Bar is a list of bar items, and each item is itself a
 * list of items, so customizations can nest.
 */
using System.ComponentModel;
using DevExpress.ExpressApp.Model;
using DevExpress.XtraBars;

namespace DevExpress.ExpressApp.Win.SystemModule {
    /// <summary>
    /// Persisted as Bar; Offset, DockRow and DockCol default to -1, the float location defaults to
    /// (0, 0), and DockStyle defaults to Top.
    /// </summary>
    [ModelPersistentName("Bar")]
    public interface IModelTemplateBar : IModelTemplateBarItemBase, IModelTemplateCustomization, IModelNode, IModelList<IModelTemplateBarItem> {
        [DefaultValue(-1)]
        int Offset { get; set; }
        [DefaultValue(BarDockStyle.Top)]
        BarDockStyle DockStyle { get; set; }
        [DefaultValue(-1)]
        int DockRow { get; set; }
        [DefaultValue(-1)]
        int DockCol { get; set; }
        [DefaultValue(0)]
        int FloatLocationX { get; set; }
        [DefaultValue(0)]
        int FloatLocationY { get; set; }
    }
    /// <summary>
    /// IsNew and IsDeleted have no DefaultValue; Width defaults to -1 and IsVisible to true.
    /// </summary>
    public interface IModelTemplateBarItemBase : IModelTemplateCustomization, IModelNode, IModelList<IModelTemplateBarItem> {
        bool IsNew { get; set; }
        bool IsDeleted { get; set; }
        [DefaultValue(-1)]
        int Width { get; set; }
        [DefaultValue(true)]
        bool IsVisible { get; set; }
    }
    /// <summary>
    /// Marker type with no members of its own, letting IModelList&lt;IModelTemplateBarItem&gt; hold
    /// items that inherit everything from IModelTemplateBarItemBase.
    /// </summary>
    public interface IModelTemplateBarItem : IModelTemplateBarItemBase { }
}
