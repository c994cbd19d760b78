/*
 * Adds an EnableHtmlFormatting switch to the model options. It is listed under Appearance and
 * defaults to false.
 */
using System;
using DevExpress.ExpressApp.Model;
using DevExpress.ExpressApp.Editors;
using System.ComponentModel;

namespace DevExpress.ExpressApp.Win.SystemModule {
    public interface IModelOptionsEnableHtmlFormatting {
        [DevExpressExpressAppWinLocalizedDescription("IModelOptionsEnableHtmlFormattingEnableHtmlFormatting")]
        [Category("Appearance")]
        [DefaultValue(false)]
        Boolean EnableHtmlFormatting { get; set; }
    }
}
