using System.ComponentModel;
namespace IRMonitor.Module.Win.Controllers
{
    partial class SubjektAdresaViewController
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;
        private DevExpress.ExpressApp.Actions.SimpleAction saUkazatNaMape;
        private DevExpress.ExpressApp.Actions.SimpleAction popupUkazatNaMape;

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
            this.saUkazatNaMape = new DevExpress.ExpressApp.Actions.SimpleAction(this.components);
            this.popupUkazatNaMape = new DevExpress.ExpressApp.Actions.SimpleAction(this.components);
            // 
            // saUkazatNaMape
            // 
            this.saUkazatNaMape.Caption = "Ukázat na mapě";
            this.saUkazatNaMape.Category = "Edit";
            this.saUkazatNaMape.ConfirmationMessage = null;
            this.saUkazatNaMape.Id = "saUkazatNaMape";
            this.saUkazatNaMape.ImageName = null;
            this.saUkazatNaMape.PaintStyle = DevExpress.ExpressApp.Templates.ActionItemPaintStyle.Image;
            this.saUkazatNaMape.SelectionDependencyType = DevExpress.ExpressApp.Actions.SelectionDependencyType.RequireSingleObject;
            this.saUkazatNaMape.Shortcut = null;
            this.saUkazatNaMape.Tag = null;
            this.saUkazatNaMape.TargetObjectsCriteria = "Mesto != \'\' OR Ulice != \'\'";
            this.saUkazatNaMape.TargetObjectType = typeof(IRMonitor.Module.BusinessObjects.SubjektAdresa);
            this.saUkazatNaMape.TargetViewId = null;
            this.saUkazatNaMape.ToolTip = null;
            this.saUkazatNaMape.TypeOfView = null;
            this.saUkazatNaMape.Execute += new DevExpress.ExpressApp.Actions.SimpleActionExecuteEventHandler(this.saUkazatNaMape_Execute);
            // 
            // popupUkazatNaMape
            // 
            this.popupUkazatNaMape.Caption = "Ukázat na mapě";
            this.popupUkazatNaMape.Category = "PopupActions";
            this.popupUkazatNaMape.ConfirmationMessage = null;
            this.popupUkazatNaMape.Id = "popupUkazatNaMape";
            this.popupUkazatNaMape.ImageName = null;
            this.popupUkazatNaMape.SelectionDependencyType = DevExpress.ExpressApp.Actions.SelectionDependencyType.RequireSingleObject;
            this.popupUkazatNaMape.Shortcut = null;
            this.popupUkazatNaMape.Tag = null;
            this.popupUkazatNaMape.TargetObjectsCriteria = "Ulice != \'\' OR Mesto != \'\'";
            this.popupUkazatNaMape.TargetObjectType = typeof(IRMonitor.Module.BusinessObjects.SubjektAdresa);
            this.popupUkazatNaMape.TargetViewId = null;
            this.popupUkazatNaMape.ToolTip = null;
            this.popupUkazatNaMape.TypeOfView = null;
            this.popupUkazatNaMape.Execute += new DevExpress.ExpressApp.Actions.SimpleActionExecuteEventHandler(this.popupUkazatNaMape_Execute);
            // 
            // SubjektAdresaViewController
            // 
            this.TargetObjectType = typeof(IRMonitor.Module.BusinessObjects.SubjektAdresa);
        }

        #endregion
    }
}
