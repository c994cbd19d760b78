/*
 * Lets the user open a map search for one proceeding subject's address. Both actions need a single
 * selected address whose Mesto or Ulice is not empty, and both handlers pass the current object to
 * PerformAction. PerformAction joins the non-empty address parts with ", ", hands the text to
 * SubjektAdresaViewController.GetQuery and starts the result as a process.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using DevExpress.ExpressApp;
using DevExpress.ExpressApp.Actions;
using DevExpress.ExpressApp.Editors;
using DevExpress.Persistent.Base;
using DevExpress.Persistent.BaseImpl;
using DevExpress.Xpo;
using IRMonitor.Module.BusinessObjects;
using IRMonitor.Module.Utilities;

namespace IRMonitor.Module.Win.Controllers
{
	/// <summary>
	/// Opens a proceeding subject's address in a map query, from both the Edit and popup menus.
	/// </summary>
	public class JournalSubjektAdresaViewController : ViewController
	{
		private IContainer components;
		private SimpleAction saJSAUkazatNaMape;
		private SimpleAction saJSAPopupUkazatNaMape;

		public JournalSubjektAdresaViewController()
		{
			InitializeComponent();
			// components is created in InitializeComponent, so the actions can only be registered
			// after that call.
			RegisterActions(components);
		}

		private void saJSAUkazatNaMape_Execute(object sender, SimpleActionExecuteEventArgs e)
		{
			PerformAction((JournalSubjektAdresa)e.CurrentObject);
		}

		private void saJSAPopupUkazatNaMape_Execute(object sender, SimpleActionExecuteEventArgs e)
		{
			PerformAction((JournalSubjektAdresa)e.CurrentObject);
		}

		/// <summary>
		/// Builds "Street Number, City, Postcode", leaving out empty parts; e.g. Ulice "Dlouhá",
		/// CisloPopisne "5", Mesto "Praha", Psc "110 00" gives "Dlouhá 5, Praha, 11000".
		/// </summary>
		static void PerformAction(JournalSubjektAdresa sa)
		{
			if (sa != null)
			{
				// Parts are added in street, city, postcode order; if all are empty, the joined
				// text is an empty string.
				List<string> dataContainer = new List<string>();
				if (!StringHelper.IsNullOrEmpty(sa.Ulice)) {
					// The house number is used only together with a street.
					if (!StringHelper.IsNullOrEmpty(sa.CisloPopisne))
						dataContainer.Add(sa.Ulice + " " + sa.CisloPopisne);
					else
						dataContainer.Add(sa.Ulice);
				}
				if (!StringHelper.IsNullOrEmpty(sa.Mesto)) dataContainer.Add(sa.Mesto);
				// Spaces are removed from the postcode.
				if (!StringHelper.IsNullOrEmpty(sa.Psc)) dataContainer.Add(sa.Psc.Replace(" ", string.Empty));
				// On Unix the query goes to xdg-open, wrapped in quotes so it stays one argument;
				// elsewhere the query string itself is started.
				if (Environment.OSVersion.Platform == PlatformID.Unix)
					Process.Start("xdg-open", "\"" + SubjektAdresaViewController.GetQuery(String.Join(", ", dataContainer.ToArray())) + "\"");
				else
					Process.Start(SubjektAdresaViewController.GetQuery(String.Join(", ", dataContainer.ToArray())));
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// The two actions differ only in Category, Id and handler, and in the popup action having
		/// no PaintStyle set.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.saJSAUkazatNaMape = new DevExpress.ExpressApp.Actions.SimpleAction(this.components);
			this.saJSAPopupUkazatNaMape = new DevExpress.ExpressApp.Actions.SimpleAction(this.components);
			// 
			// saJSAUkazatNaMape
			// 
			this.saJSAUkazatNaMape.Caption = "Ukázat na mapě";
			this.saJSAUkazatNaMape.Category = "Edit";
			this.saJSAUkazatNaMape.ConfirmationMessage = null;
			this.saJSAUkazatNaMape.Id = "saJSAUkazatNaMape";
			this.saJSAUkazatNaMape.ImageName = "map";
			this.saJSAUkazatNaMape.PaintStyle = DevExpress.ExpressApp.Templates.ActionItemPaintStyle.CaptionAndImage;
			this.saJSAUkazatNaMape.SelectionDependencyType = DevExpress.ExpressApp.Actions.SelectionDependencyType.RequireSingleObject;
			this.saJSAUkazatNaMape.Shortcut = null;
			this.saJSAUkazatNaMape.Tag = null;
			this.saJSAUkazatNaMape.TargetObjectsCriteria = "Mesto != '' OR Ulice != ''";
			this.saJSAUkazatNaMape.TargetObjectType = typeof(IRMonitor.Module.BusinessObjects.JournalSubjektAdresa);
			this.saJSAUkazatNaMape.TargetViewId = null;
			this.saJSAUkazatNaMape.ToolTip = null;
			this.saJSAUkazatNaMape.TypeOfView = null;
			this.saJSAUkazatNaMape.Execute += new DevExpress.ExpressApp.Actions.SimpleActionExecuteEventHandler(this.saJSAUkazatNaMape_Execute);
			// 
			// saJSAPopupUkazatNaMape
			// 
			this.saJSAPopupUkazatNaMape.Caption = "Ukázat na mapě";
			this.saJSAPopupUkazatNaMape.Category = "PopupActions";
			this.saJSAPopupUkazatNaMape.ConfirmationMessage = null;
			this.saJSAPopupUkazatNaMape.Id = "saJSAPopupUkazatNaMape";
			this.saJSAPopupUkazatNaMape.ImageName = "map";
			this.saJSAPopupUkazatNaMape.SelectionDependencyType = DevExpress.ExpressApp.Actions.SelectionDependencyType.RequireSingleObject;
			this.saJSAPopupUkazatNaMape.Shortcut = null;
			this.saJSAPopupUkazatNaMape.Tag = null;
			this.saJSAPopupUkazatNaMape.TargetObjectsCriteria = "Mesto != '' OR Ulice != ''";
			this.saJSAPopupUkazatNaMape.TargetObjectType = typeof(IRMonitor.Module.BusinessObjects.JournalSubjektAdresa);
			this.saJSAPopupUkazatNaMape.TargetViewId = null;
			this.saJSAPopupUkazatNaMape.ToolTip = null;
			this.saJSAPopupUkazatNaMape.TypeOfView = null;
			this.saJSAPopupUkazatNaMape.Execute += new DevExpress.ExpressApp.Actions.SimpleActionExecuteEventHandler(this.saJSAPopupUkazatNaMape_Execute);
			// 
			// JournalSubjektAdresaViewController
			// 
			this.TargetObjectType = typeof(IRMonitor.Module.BusinessObjects.JournalSubjektAdresa);
		}
	}
}
