using System.Windows.Forms;
using System.ComponentModel;
using DevExpress.Utils;
using DevExpress.ExpressApp;
using DevExpress.ExpressApp.Actions;
using DevExpress.ExpressApp.Editors;
using DevExpress.ExpressApp.Model;
using DevExpress.ExpressApp.Xpo;
using DevExpress.ExpressApp.DC;
using DevExpress.ExpressApp.Utils;
using DevExpress.ExpressApp.SystemModule;
using DevExpress.Xpo.DB.Exceptions;
using DevExpress.Xpo;
using IRMonitor.Module.BusinessObjects;
using System.Reflection;
using DevExpress.ExpressApp.Layout;
using DevExpress.ExpressApp.Utils.Localization;
using TorvoVan.LS.Client.Helpers;
using DevExpress.Xpo.DB;
using IRMonitor.ApplicationCore;

namespace IRMonitor.Module.Win.Controllers
{
    /// <summary>
    /// Targets only the main window, set in InitializeComponent; it declares no actions or handlers
    /// of its own.
    /// </summary>
    public class ApplicationStartUpWindowController : WindowController
    {
        private System.ComponentModel.IContainer components;

        public ApplicationStartUpWindowController()
        {
            // Designer setup runs first so the target window type is set before actions are
            // registered.
            InitializeComponent();
            RegisterActions(components);
        }

        /// <summary>
        /// Standard designer disposal: the container is released only on explicit disposal, never
        /// from a finalizer.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() 
        {
            this.TargetWindowType = DevExpress.ExpressApp.WindowType.Main;
        }
        #endregion

    }
}
