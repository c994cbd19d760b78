using System.ComponentModel;
namespace IRMonitor.Module.Win.Controllers
{
    partial class KlientListViewController
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;
        private DevExpress.ExpressApp.Actions.SimpleAction ShowModalListView;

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
            this.ShowModalListView = new DevExpress.ExpressApp.Actions.SimpleAction(this.components);
            // 
            // ShowModalListView
            // 
            this.ShowModalListView.Caption = "-";
            this.ShowModalListView.Category = "About";
            this.ShowModalListView.ConfirmationMessage = null;
            this.ShowModalListView.Id = "ShowModalListView";
            this.ShowModalListView.ImageName = null;
            this.ShowModalListView.Shortcut = null;
            this.ShowModalListView.Tag = null;
            this.ShowModalListView.TargetObjectsCriteria = null;
            this.ShowModalListView.TargetViewId = null;
            this.ShowModalListView.ToolTip = null; 
            this.ShowModalListView.TypeOfView = null;
            this.ShowModalListView.Execute += new DevExpress.ExpressApp.Actions.SimpleActionExecuteEventHandler(this.ShowModalListView_Execute);
            // 
            // KlientListViewController
            // 
            this.TargetViewNesting = DevExpress.ExpressApp.Nesting.Root;

        }

        #endregion
    }
}
