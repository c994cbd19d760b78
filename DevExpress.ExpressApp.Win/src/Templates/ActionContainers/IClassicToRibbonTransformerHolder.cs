/*
 * Exposes the ClassicToRibbonTransformer that an implementer uses for ribbon conversion.
 */
namespace DevExpress.ExpressApp.Win.Templates.ActionContainers
{
    public interface IClassicToRibbonTransformerHolder
    {
        ClassicToRibbonTransformer RibbonTransformer { get;}
    }
}
