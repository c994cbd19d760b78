using System;
using DevExpress.ExpressApp.Actions;
using System.ComponentModel;
using IRMonitor.Module.BusinessObjects;
using DevExpress.ExpressApp;
using IRMonitor.Module.Win.CustomEditors;
using DevExpress.ExpressApp.SystemModule;
using DevExpress.XtraSplashScreen;

namespace IRMonitor.Module.Win.Controllers
{
    public class SubjektZaznamUdalostListViewController : ViewController
    {
        IContainer components; // Required designer variable.

        SimpleAction saOznacitJakoPrectene;
        SimpleAction saOpenDocumentSZ;
        SimpleAction saOznacitJakoNeprectene;
        SimpleAction saOdstranitVseUd;

        public SubjektZaznamUdalostListViewController()
        {
            InitializeComponent();
            RegisterActions(components);
        }

        private void saOznacitJakoPrectene_Execute(object sender, SimpleActionExecuteEventArgs e)
        {
            foreach (SubjektZaznamUdalost objekt in e.SelectedObjects)
            {
                objekt.Precteno = true;
                objekt.Save();
                objekt.SubjektZaznam.Subjekt.UpdateZaznamType();
                objekt.SubjektZaznam.Subjekt.Save();
            }
            ObjectSpace.CommitChanges();
            UpdateActionVisibility();
        }

        private void saOpenDocumentSZ_Execute(object sender, SimpleActionExecuteEventArgs e)
        {
            HyperLinkGridListViewController.ShowHyperLinkBrowser(((SubjektZaznamUdalost)View.CurrentObject).JournalRizeniUdalost.Oid);
        }

        private void saOznacitJakoNeprectene_Execute(object sender, SimpleActionExecuteEventArgs e)
        {
            foreach (SubjektZaznamUdalost objekt in e.SelectedObjects)
            {
                objekt.Precteno = false;
                objekt.Save();
                objekt.SubjektZaznam.Subjekt.UpdateZaznamType();
                objekt.SubjektZaznam.Subjekt.Save();
                UpdateActionVisibility();
            }
            ObjectSpace.CommitChanges();
        }

        private void saOdstranitVse_Execute(object sender, SimpleActionExecuteEventArgs e)
        {
            using (SplashScreenManager splashScreenManager = new SplashScreenManager(typeof(DevExpress.XtraWaitForm.DemoWaitForm), new SplashFormProperties(null, false, true)))
            {
                splashScreenManager.ShowWaitForm();
                splashScreenManager.SetWaitFormCaption("Mazání událostí");
                splashScreenManager.SetWaitFormDescription("Prosím čekejte...");
                try
                {
                    using (ObjectSpace os = (ObjectSpace)ApplicationCore.ApplicationCore.Instance.CreateObjectSpace())
                    {
                        os.Session.ExecuteQuery("DELETE FROM SubjektZaznamUdalost");
                        os.Session.ExecuteQuery("DELETE FROM JournalRizeniUdalost");
                        os.CommitChanges();
                    }
                }
                finally
                {
                    // Close the wait form.
                    splashScreenManager.CloseWaitForm();
                }
            }
            RefreshController refreshController = Frame.GetController<RefreshController>();
            if (refreshController != null && refreshController.RefreshAction.Active && refreshController.RefreshAction.Enabled)
                refreshController.RefreshAction.DoExecute();
        }
        
        private void UpdateActionVisibility()
        {
            if (View == null || View.CurrentObject == null) return;
            if (((SubjektZaznamUdalost)View.CurrentObject).Precteno)
            {
                saOznacitJakoPrectene.Active.SetItemValue("", false);
                saOznacitJakoNeprectene.Active.Clear();
            }
            else
            {
                saOznacitJakoNeprectene.Active.SetItemValue("", false);
                saOznacitJakoPrectene.Active.Clear();
            }
        }

        private void SubjektZaznamUdalostListViewController_Activated(object sender, EventArgs e)
        {
            UpdateActionVisibility();
            View.CurrentObjectChanged += View_CurrentObjectChanged;
        }

        private void View_CurrentObjectChanged(object sender, EventArgs e)
        {
            UpdateActionVisibility();
        }

        private void SubjektZaznamUdalostListViewController_Deactivated(object sender, EventArgs e)
        {
            View.CurrentObjectChanged -= View_CurrentObjectChanged;
        }

        #region Component Designer generated code
        
        //Called by the Form's Dispose() method. Performs application-defined tasks associated with freeing, releasing, or resetting unmanaged resources.
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        
        //Required by Windows Form Designer. InitializeComponent initializes all settings.
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.saOznacitJakoPrectene = new DevExpress.ExpressApp.Actions.SimpleAction(this.components);
            this.saOpenDocumentSZ = new DevExpress.ExpressApp.Actions.SimpleAction(this.components);
            this.saOznacitJakoNeprectene = new DevExpress.ExpressApp.Actions.SimpleAction(this.components);
            this.saOdstranitVseUd = new DevExpress.ExpressApp.Actions.SimpleAction(this.components);
            // 
            // saOznacitJakoPrectene
            // 
            this.saOznacitJakoPrectene.Caption = "Označit jako přečtené";
            this.saOznacitJakoPrectene.Category = "Edit";
            this.saOznacitJakoPrectene.ConfirmationMessage = null;
            this.saOznacitJakoPrectene.Id = "saOznacitJakoPrectene";
            this.saOznacitJakoPrectene.ImageName = "green_check";
            this.saOznacitJakoPrectene.PaintStyle = DevExpress.ExpressApp.Templates.ActionItemPaintStyle.Image;
            this.saOznacitJakoPrectene.SelectionDependencyType = DevExpress.ExpressApp.Actions.SelectionDependencyType.RequireMultipleObjects;
            this.saOznacitJakoPrectene.Shortcut = null;
            this.saOznacitJakoPrectene.Tag = null;
            this.saOznacitJakoPrectene.TargetObjectsCriteria = "Precteno=0";
            this.saOznacitJakoPrectene.TargetObjectsCriteriaMode = DevExpress.ExpressApp.Actions.TargetObjectsCriteriaMode.TrueForAll;
            this.saOznacitJakoPrectene.TargetObjectType = typeof(IRMonitor.Module.BusinessObjects.SubjektZaznamUdalost);
            this.saOznacitJakoPrectene.TargetViewId = "";
            this.saOznacitJakoPrectene.ToolTip = "Označit vybrané záznamy jako přečtené";
            this.saOznacitJakoPrectene.TypeOfView = null;
            this.saOznacitJakoPrectene.Execute += new DevExpress.ExpressApp.Actions.SimpleActionExecuteEventHandler(this.saOznacitJakoPrectene_Execute);
            //
            // saOpenDocumentSZ
            //
            this.saOpenDocumentSZ.Caption = "Stáhnout dokument";
            this.saOpenDocumentSZ.Category = "Edit";
            this.saOpenDocumentSZ.ConfirmationMessage = null;
            this.saOpenDocumentSZ.Id = "saOpenDocumentSZ";
            this.saOpenDocumentSZ.ImageName = "doc_pdf_down";
            this.saOpenDocumentSZ.PaintStyle = DevExpress.ExpressApp.Templates.ActionItemPaintStyle.Image;
            this.saOpenDocumentSZ.SelectionDependencyType = DevExpress.ExpressApp.Actions.SelectionDependencyType.RequireSingleObject;
            this.saOpenDocumentSZ.Shortcut = null;
            this.saOpenDocumentSZ.Tag = null;
            this.saOpenDocumentSZ.TargetObjectsCriteria = "JournalRizeniUdalost.DokumentURI != ''";
            this.saOpenDocumentSZ.TargetObjectType = typeof(IRMonitor.Module.BusinessObjects.SubjektZaznamUdalost);
            this.saOpenDocumentSZ.TargetViewId = null;
            this.saOpenDocumentSZ.ToolTip = null;
            this.saOpenDocumentSZ.TypeOfView = null;
            this.saOpenDocumentSZ.Execute += new DevExpress.ExpressApp.Actions.SimpleActionExecuteEventHandler(this.saOpenDocumentSZ_Execute);
            //
            // saOznacitJakoNeprectene
            // 
            this.saOznacitJakoNeprectene.Caption = "Označit jako nepřečtené";
            this.saOznacitJakoNeprectene.Category = "Edit";
            this.saOznacitJakoNeprectene.ConfirmationMessage = null;
            this.saOznacitJakoNeprectene.Id = "saOznacitJakoNeprectene";
            this.saOznacitJakoNeprectene.ImageName = "red_warning";
            this.saOznacitJakoNeprectene.PaintStyle = DevExpress.ExpressApp.Templates.ActionItemPaintStyle.Image;
            this.saOznacitJakoNeprectene.SelectionDependencyType = DevExpress.ExpressApp.Actions.SelectionDependencyType.RequireMultipleObjects;
            this.saOznacitJakoNeprectene.Shortcut = null;
            this.saOznacitJakoNeprectene.Tag = null;
            this.saOznacitJakoNeprectene.TargetObjectsCriteria = "Precteno=1";
            this.saOznacitJakoNeprectene.TargetObjectsCriteriaMode = DevExpress.ExpressApp.Actions.TargetObjectsCriteriaMode.TrueForAll;
            this.saOznacitJakoNeprectene.TargetObjectType = typeof(IRMonitor.Module.BusinessObjects.SubjektZaznamUdalost);
            this.saOznacitJakoNeprectene.TargetViewId = "";
            this.saOznacitJakoNeprectene.ToolTip = "Označit vybrané záznamy jako nepřečtené";
            this.saOznacitJakoNeprectene.TypeOfView = null;
            this.saOznacitJakoNeprectene.Execute += new DevExpress.ExpressApp.Actions.SimpleActionExecuteEventHandler(this.saOznacitJakoNeprectene_Execute);
            // 
            // saOdstranitVseUd
            // 
            this.saOdstranitVseUd.Caption = "Odstranit události";
            this.saOdstranitVseUd.Category = "Edit";
            this.saOdstranitVseUd.ConfirmationMessage = "Opravdu chcete odstranit všchny události insolvenčních řízení? Události budou př" +
                "i novém ověření subjektů opět staženy ze serveru.";
            this.saOdstranitVseUd.Id = "saOdstranitVseUd";
            this.saOdstranitVseUd.ImageName = "Action_Deny_Set";
            this.saOdstranitVseUd.PaintStyle = DevExpress.ExpressApp.Templates.ActionItemPaintStyle.Image;
            this.saOdstranitVseUd.Shortcut = null;
            this.saOdstranitVseUd.Tag = null;
            this.saOdstranitVseUd.TargetObjectsCriteria = null;
            this.saOdstranitVseUd.TargetViewId = null;
            this.saOdstranitVseUd.ToolTip = null;
            this.saOdstranitVseUd.TypeOfView = null;
            this.saOdstranitVseUd.Execute += new DevExpress.ExpressApp.Actions.SimpleActionExecuteEventHandler(this.saOdstranitVse_Execute);
            // 
            // SubjektZaznamUdalostListViewController
            // 
            this.TargetObjectType = typeof(SubjektZaznamUdalost);
            this.Activated += new System.EventHandler(this.SubjektZaznamUdalostListViewController_Activated);
            this.Deactivated += new System.EventHandler(this.SubjektZaznamUdalostListViewController_Deactivated);
        }

        #endregion
    }
}
