using System;
using System.ComponentModel;
namespace IRMonitor.Module.Win.Controllers
{
    partial class SubjectCheckModuleSettingsDetailViewController
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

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
            this.TargetObjectType = typeof(SubjectCheck.BusinessObjects.SubjectCheckModuleSettings);
            this.TargetViewType = DevExpress.ExpressApp.ViewType.DetailView;
            this.TypeOfView = typeof(DevExpress.ExpressApp.DetailView);
            this.Activated +=
                new EventHandler(this.SubjectCheckModuleSettingsDetailViewController_Activated);
            this.Deactivated +=
                new EventHandler(this.SubjectCheckModuleSettingsDetailViewController_Deactivated);
        }
        #endregion
    }
}
