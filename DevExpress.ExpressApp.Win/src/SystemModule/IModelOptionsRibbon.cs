/*
 * Ribbon appearance node, reached from IModelOptionsWin.RibbonOptions and
 * ISupportClassicToRibbonTransform.RibbonOptions.
 */
using System.ComponentModel;
using DevExpress.ExpressApp.Model;
using DevExpress.ExpressApp.Editors;
using DevExpress.XtraBars.Ribbon;
using DevExpress.ExpressApp.Win.Templates;
using DevExpress.ExpressApp.Win.SystemModule;

namespace DevExpress.ExpressApp.Win.SystemModule
{
    [DevExpressExpressAppWinLocalizedDescription("SystemModuleIModelOptionsRibbon")]
    public interface IModelOptionsRibbon : IModelNode {

        /// <summary>
        /// RibbonControlStyle defaults to Office2010 and MinimizeRibbon to false; values equal to
        /// these defaults count as unchanged.
        /// </summary>
        [DevExpressExpressAppWinLocalizedDescription("IModelOptionsRibbonRibbonControlStyle")]
        [Category(AttributeCategoryNameProvider.Appearance)
        , DefaultValue(RibbonControlStyle.Office2010)]
        RibbonControlStyle RibbonControlStyle { get; set; }

        [DevExpressExpressAppWinLocalizedDescription("IModelOptionsRibbonMinimizeRibbon")]
        [Category(AttributeCategoryNameProvider.Appearance)
        , DefaultValue(false)
        ]
        bool MinimizeRibbon { get; set; }
    }
}
