/*
 * A bar manager holder that can be turned into a ribbon, with a settable FormStyle and ribbon
 * options read from the model.
 */
using DevExpress.ExpressApp.Win.Controls;
using DevExpress.XtraBars.Ribbon;
using DevExpress.ExpressApp.Win.SystemModule;


namespace DevExpress.ExpressApp.Win.Templates.ActionContainers
{
    public interface ISupportClassicToRibbonTransform : IBarManagerHolder
    {
        RibbonFormStyle FormStyle { get; set; }
        IModelOptionsRibbon RibbonOptions { get; }
    }
}
