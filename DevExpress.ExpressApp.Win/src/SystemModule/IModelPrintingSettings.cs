/*
 * Page setup stored in the model: paper kind or paper name, orientation, margins, custom paper
 * size and a hidden header and footer string.
 */
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using DevExpress.ExpressApp.DC;
using DevExpress.ExpressApp.Editors;
using DevExpress.ExpressApp.Model;
using DevExpress.Persistent.Base;

namespace DevExpress.ExpressApp.Win.SystemModule {
    public interface IModelPrintingSettings : IModelNode {
        /// <summary>
        /// The defaults are Letter paper and portrait orientation, because Landscape defaults to
        /// false; PaperName and PageHeaderFooter default to empty strings.
        /// </summary>
        [DefaultValue(PaperKind.Letter)]
        [Category("Behavior")]
        PaperKind PaperKind { get; set; }
        [DefaultValue("")]
        [Category("Behavior")]
        string PaperName { get; set; }
        [DefaultValue(false)]
        [Category("Behavior")]
        bool Landscape { get; set; }
        /// <summary>
        /// Margins and CustomPaperSize have no DefaultValue attribute, unlike the other settings
        /// here.
        /// </summary>
        [Category("Layout")]
        Margins Margins { get; set; }
        [Category("Layout")]
        Size CustomPaperSize { get; set; }
        [Browsable(false)]
        [DefaultValue("")]
        [Category("Behavior")]
        string PageHeaderFooter { get; set; }
    }
}
