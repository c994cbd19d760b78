using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.ExpressApp;
using DevExpress.ExpressApp.Actions;
using DevExpress.Persistent.Base;
namespace IRMonitor.Module.Win.Controllers
{
    partial class SubjektDetailViewController
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;
        private DevExpress.ExpressApp.Actions.SimpleAction saARES;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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
            this.components = new System.ComponentModel.Container();
            this.saARES = new DevExpress.ExpressApp.Actions.SimpleAction(this.components);
            // 
            // saARES
            // 
            this.saARES.Caption = "Stáhnout údaje z ARES";
            this.saARES.Category = "Edit";
            this.saARES.ConfirmationMessage = null;
            this.saARES.Id = "saARES";
            this.saARES.ImageName = "ares_update";
            this.saARES.SelectionDependencyType = DevExpress.ExpressApp.Actions.SelectionDependencyType.RequireSingleObject;
            this.saARES.Shortcut = null;
            this.saARES.Tag = null;
            this.saARES.TargetObjectsCriteria = "DruhOsoby == 10";
            this.saARES.TargetObjectsCriteriaMode = DevExpress.ExpressApp.Actions.TargetObjectsCriteriaMode.TrueForAll;
            this.saARES.TargetObjectType = typeof(IRMonitor.Module.BusinessObjects.Subjekt);
            this.saARES.TargetViewId = "";
            this.saARES.TargetViewType = DevExpress.ExpressApp.ViewType.DetailView;
            this.saARES.ToolTip = "Stáhne údaje o subjektu z Administrativního registru ekonomických subjektů";
            this.saARES.TypeOfView = typeof(DevExpress.ExpressApp.DetailView);
            this.saARES.Execute += new DevExpress.ExpressApp.Actions.SimpleActionExecuteEventHandler(this.saARES_Execute);
            // 
            // SubjektDetailViewController
            // 
            this.TargetObjectType = typeof(IRMonitor.Module.BusinessObjects.Subjekt);
            this.TargetViewType = DevExpress.ExpressApp.ViewType.DetailView;
            this.TypeOfView = typeof(DevExpress.ExpressApp.DetailView);

        }

        #endregion
    }
}
