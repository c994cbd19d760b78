namespace IRMonitor.Module.Win.Controllers
{
    partial class SubjektListViewController
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            this.saCheckSubjects = new DevExpress.ExpressApp.Actions.SimpleAction(this.components);
            this.saDeleteAllSubjects = new DevExpress.ExpressApp.Actions.SimpleAction(this.components);
            this.saImport = new DevExpress.ExpressApp.Actions.SimpleAction(this.components);
            this.saNewImportModule = new DevExpress.ExpressApp.Actions.SimpleAction(this.components);
            this.saARESForAllSubjects = new DevExpress.ExpressApp.Actions.SimpleAction(this.components);
            // 
            // saCheckSubjects
            // 
            this.saCheckSubjects.Caption = "Ověřit všechny subjekty";
            this.saCheckSubjects.ConfirmationMessage = null;
            this.saCheckSubjects.Id = "saCheckSubjects";
            this.saCheckSubjects.ImageName = "check_subjects";
            this.saCheckSubjects.Shortcut = null;
            this.saCheckSubjects.Tag = null;
            this.saCheckSubjects.TargetObjectsCriteria = null;
            this.saCheckSubjects.TargetViewId = null;
            this.saCheckSubjects.TargetViewNesting = DevExpress.ExpressApp.Nesting.Root;
            this.saCheckSubjects.TargetViewType = DevExpress.ExpressApp.ViewType.ListView;
            this.saCheckSubjects.ToolTip = null;
            this.saCheckSubjects.TypeOfView = typeof(DevExpress.ExpressApp.ListView);
            this.saCheckSubjects.Execute += new DevExpress.ExpressApp.Actions.SimpleActionExecuteEventHandler(this.saCheckSubjects_Execute);
            // 
            // saDeleteAllSubjects
            // 
            this.saDeleteAllSubjects.Caption = "Odstranit všechny subjekty";
            this.saDeleteAllSubjects.ConfirmationMessage = "Opravdu chcete odstranit všechny subjekty v databázi?";
            this.saDeleteAllSubjects.Id = "saDeleteAllSubjects";
            this.saDeleteAllSubjects.ImageName = "delete_all";
            this.saDeleteAllSubjects.Shortcut = null;
            this.saDeleteAllSubjects.Tag = null;
            this.saDeleteAllSubjects.TargetObjectsCriteria = null;
            this.saDeleteAllSubjects.TargetViewId = "Subjekt_ListView";
            this.saDeleteAllSubjects.TargetViewNesting = DevExpress.ExpressApp.Nesting.Root;
            this.saDeleteAllSubjects.TargetViewType = DevExpress.ExpressApp.ViewType.ListView;
            this.saDeleteAllSubjects.ToolTip = "Akce hromadně smaže všechny subjekty v databázi";
            this.saDeleteAllSubjects.TypeOfView = typeof(DevExpress.ExpressApp.ListView);
            this.saDeleteAllSubjects.Execute += new DevExpress.ExpressApp.Actions.SimpleActionExecuteEventHandler(this.saDeleteAllSubjects_Execute);
            // 
            // saImport
            // 
            this.saImport.Caption = "Naimportovat subjekty";
            this.saImport.ConfirmationMessage = null;
            this.saImport.Id = "saImport";
            this.saImport.ImageName = "import";
            this.saImport.Shortcut = null;
            this.saImport.Tag = null;
            this.saImport.TargetObjectsCriteria = null;
            this.saImport.TargetObjectType = typeof(IRMonitor.Module.BusinessObjects.Subjekt);
            this.saImport.TargetViewId = "Subjekt_ListView";
            this.saImport.TargetViewNesting = DevExpress.ExpressApp.Nesting.Root;
            this.saImport.TargetViewType = DevExpress.ExpressApp.ViewType.ListView;
            this.saImport.ToolTip = "Naimportovat subjekty ze souboru";
            this.saImport.TypeOfView = typeof(DevExpress.ExpressApp.ListView);
            this.saImport.Execute += new DevExpress.ExpressApp.Actions.SimpleActionExecuteEventHandler(this.saImport_Execute);
            // 
            // saNewImportModule
            // 
            this.saNewImportModule.Caption = "Expresní import";
            this.saNewImportModule.ConfirmationMessage = null;
            this.saNewImportModule.Id = "a3f64a41-abd3-4941-afec-154a7dcb2a7f";
            this.saNewImportModule.ImageName = "dbimport";
            this.saNewImportModule.PaintStyle = DevExpress.ExpressApp.Templates.ActionItemPaintStyle.Image;
            this.saNewImportModule.Shortcut = null;
            this.saNewImportModule.Tag = null;
            this.saNewImportModule.TargetObjectsCriteria = null;
            this.saNewImportModule.TargetViewId = "Subjekt_ListView";
            this.saNewImportModule.ToolTip = "Naimportuje subjekty z informačního systému";
            this.saNewImportModule.TypeOfView = null;
            this.saNewImportModule.Execute += new DevExpress.ExpressApp.Actions.SimpleActionExecuteEventHandler(this.saNewImportModule_Execute);
            // 
            // saARESForAllSubjects
            // 
            this.saARESForAllSubjects.Caption = "Stáhnout údaje z ARES";
            this.saARESForAllSubjects.Category = "Edit";
            this.saARESForAllSubjects.ConfirmationMessage = null;
            this.saARESForAllSubjects.Id = "saARESForAllSubjects";
            this.saARESForAllSubjects.ImageName = "ares_update";
            this.saARESForAllSubjects.SelectionDependencyType = DevExpress.ExpressApp.Actions.SelectionDependencyType.RequireMultipleObjects;
            this.saARESForAllSubjects.Shortcut = null;
            this.saARESForAllSubjects.Tag = null;
            this.saARESForAllSubjects.TargetObjectsCriteria = "(!(Ic IS NULL)) AND (Ic != \'\') ";
            this.saARESForAllSubjects.TargetObjectsCriteriaMode = DevExpress.ExpressApp.Actions.TargetObjectsCriteriaMode.TrueForAll;
            this.saARESForAllSubjects.TargetObjectType = typeof(IRMonitor.Module.BusinessObjects.Subjekt);
            this.saARESForAllSubjects.TargetViewId = "";
            this.saARESForAllSubjects.ToolTip = "Stáhne údaje o subjektu z Administrativního registru ekonomických subjektů pro oznažené subjekty";
            this.saARESForAllSubjects.TypeOfView = typeof(DevExpress.ExpressApp.View);
            this.saARESForAllSubjects.Execute += new DevExpress.ExpressApp.Actions.SimpleActionExecuteEventHandler(this.saARESForAllSubjects_Execute);
            // 
            // SubjektListViewController
            // 
            this.TargetViewType = DevExpress.ExpressApp.ViewType.ListView;
            this.TypeOfView = typeof(DevExpress.ExpressApp.ListView);
            this.Activated += new System.EventHandler(this.SubjektListViewController_Activated);

        }

        #endregion

        private DevExpress.ExpressApp.Actions.SimpleAction saCheckSubjects;
        private DevExpress.ExpressApp.Actions.SimpleAction saImport;
        private DevExpress.ExpressApp.Actions.SimpleAction saDeleteAllSubjects;
        private DevExpress.ExpressApp.Actions.SimpleAction saNewImportModule;
        private DevExpress.ExpressApp.Actions.SimpleAction saARESForAllSubjects;
    }
}
