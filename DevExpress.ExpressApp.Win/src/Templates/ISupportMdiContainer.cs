/*
 * Container whose UI mode is SDI or MDI, with an MDI mode of standard or tabbed windows.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraTabbedMdi;
using System.Collections.Generic;

namespace DevExpress.ExpressApp.Win.Templates {
    public enum MdiMode {
        Standard,
        Tabbed
    }
    public enum UIMode {
        Sdi,
        Mdi
    }

    public interface ISupportMdiContainer {
        /// <summary>
        /// UIModeChanged signals a change of UIMode; FloatForms and TabbedMdiManager expose the
        /// floating forms and the tabbed MDI manager.
        /// </summary>
        event EventHandler<EventArgs> UIModeChanged;
        UIMode UIMode {
            get;
            set;
        }
        MdiMode MdiMode {
            get;
            set;
        }
        ICollection<Form> FloatForms { get; }
        XtraTabbedMdiManager TabbedMdiManager { get; }
    }
}
