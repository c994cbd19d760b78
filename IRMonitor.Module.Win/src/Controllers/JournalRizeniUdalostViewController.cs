/*
 * Offers a "Stáhnout dokument" action on a single JournalRizeniUdalost whose DokumentURI is not
 * empty. The action passes that record's Oid to
 * HyperLinkGridListViewController.ShowHyperLinkBrowser.
 */
using System.ComponentModel;
using DevExpress.ExpressApp;
using DevExpress.ExpressApp.Actions;
using DevExpress.ExpressApp.Editors;
using DevExpress.Persistent.Base;
using DevExpress.Persistent.BaseImpl;
using DevExpress.Xpo;
using IRMonitor.Module.BusinessObjects;
using IRMonitor.Module.Win.CustomEditors;

namespace IRMonitor.Module.Win.Controllers
{
	public class JournalRizeniUdalostViewController : ViewController
	{
		private IContainer components;
		private SimpleAction saOpenDocument;

		public JournalRizeniUdalostViewController()
		{
			InitializeComponent();
			RegisterActions(components);
		}

		private void saOpenDocument_Execute(object sender, SimpleActionExecuteEventArgs e)
		{
			// The cast depends on the action's target type, single-object requirement and
			// DokumentURI criteria set in InitializeComponent.
			HyperLinkGridListViewController.ShowHyperLinkBrowser(((JournalRizeniUdalost)View.CurrentObject).Oid);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.saOpenDocument = new DevExpress.ExpressApp.Actions.SimpleAction(this.components);
			// 
			// saOpenDocument
			// 
			this.saOpenDocument.Caption = "Stáhnout dokument";
			this.saOpenDocument.Category = "Edit";
			this.saOpenDocument.ConfirmationMessage = null;
			this.saOpenDocument.Id = "saOpenDocument";
			this.saOpenDocument.ImageName = "doc_pdf_down";
			this.saOpenDocument.PaintStyle = DevExpress.ExpressApp.Templates.ActionItemPaintStyle.CaptionAndImage;
			this.saOpenDocument.SelectionDependencyType = DevExpress.ExpressApp.Actions.SelectionDependencyType.RequireSingleObject;
			this.saOpenDocument.Shortcut = null;
			this.saOpenDocument.Tag = null;
			this.saOpenDocument.TargetObjectsCriteria = "DokumentURI != ''";
			this.saOpenDocument.TargetObjectType = typeof(IRMonitor.Module.BusinessObjects.JournalRizeniUdalost);
			this.saOpenDocument.TargetViewId = null;
			this.saOpenDocument.ToolTip = null;
			this.saOpenDocument.TypeOfView = null;
			this.saOpenDocument.Execute += new DevExpress.ExpressApp.Actions.SimpleActionExecuteEventHandler(this.saOpenDocument_Execute);
			// 
			// JournalRizeniUdalostViewController
			// 
			this.TargetObjectType = typeof(IRMonitor.Module.BusinessObjects.JournalRizeniUdalost);
		}
	}
}
