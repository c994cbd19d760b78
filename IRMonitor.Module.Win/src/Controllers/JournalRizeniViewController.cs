/*
 * Downloads PDF attachments for several selected JournalRizeni records. The user first sets
 * options in PDFMultiDownloaderForm. On OK, PDFMultiDownloader.DownloadUdalosti fetches the events
 * of the selected proceedings and the view's object space is refreshed. The events are then read
 * through a separate object space and filtered by the form's options. The matching event Oids go
 * to PDFMultiDownloader.DownloadPDF, or a message is shown when none match.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using DevExpress.ExpressApp;
using DevExpress.ExpressApp.Actions;
using DevExpress.ExpressApp.Editors;
using DevExpress.Persistent.Base;
using DevExpress.Persistent.BaseImpl;
using DevExpress.Xpo;
using IRMonitor.Module.BusinessObjects;
using IRMonitor.Module.Utilities;
using IRMonitor.Module.Win.CustomForms;
using DevExpress.XtraEditors;
using System.Windows.Forms;

namespace IRMonitor.Module.Win.Controllers
{
	public class JournalRizeniViewController : ViewController
	{
		private IContainer components;
		private SimpleAction saDownloadAll;

		public JournalRizeniViewController()
		{
			InitializeComponent();
			RegisterActions(components);
		}

		private void saDownloadAll_Execute(object sender, SimpleActionExecuteEventArgs e)
		{
			using (PDFMultiDownloaderForm form = new PDFMultiDownloaderForm())
			{
				form.AllowChangeDownloadType = false;
				if (form.ShowDialog() == DialogResult.OK)
				{
					List<Guid> oids = new List<Guid>();
					List<Guid> sledovanaRizeni = new List<Guid>();
					List<Guid> sledovanaRizeniIn = new List<Guid>();

					foreach (JournalRizeni rizeni in e.SelectedObjects)
						sledovanaRizeniIn.Add(rizeni.Oid);

					foreach (JournalRizeni rizeni in e.SelectedObjects)
						sledovanaRizeni.Add(rizeni.Oid);

					// Events are downloaded before filtering, so the filter below reads the
					// records as they stand after this step.
					PDFMultiDownloader.DownloadUdalosti(sledovanaRizeni);

					this.ObjectSpace.Refresh();

					// This object space exists only for reading the events and is disposed once
					// the Oids are collected.
					using (IObjectSpace os = this.Application.CreateObjectSpace())
					{
						foreach (Guid sledovaneRizeniOid in sledovanaRizeniIn)
						{
							JournalRizeni rizeni = os.GetObjectByKey<JournalRizeni>(sledovaneRizeniOid);
							foreach (JournalRizeniUdalost udalost in rizeni.UdalostiInsolvencnihoRizeni)
							{
								if (!string.IsNullOrEmpty(udalost.DokumentURI))
								{
									if (!form.DateFilter)
									{
										// This keeps an event when (StahovatVedlejsi or it is not
										// a VedlejsiDokument) and (DownloadAll or it is not
										// Precteno). For example, with both options off, an unread
										// main document is kept, while a read event or a side
										// document is skipped.
										if ((form.StahovatVedlejsi || ((!form.StahovatVedlejsi) && (!udalost.VedlejsiDokument))) && (form.DownloadAll || ((!form.DownloadAll) && (!udalost.Precteno))))
											oids.Add(udalost.Oid);
									}
									else
									{
										// Both date bounds are inclusive. Only events inside
										// Od..Do then go through the same two checks as the branch
										// above.
										if ((udalost.Cas >= form.Od) && (udalost.Cas <= form.Do))
										{
											if (form.StahovatVedlejsi || ((!form.StahovatVedlejsi) && (!udalost.VedlejsiDokument)))
											{
												if (form.DownloadAll || ((!form.DownloadAll) && (!udalost.Precteno)))
													oids.Add(udalost.Oid);
											}
										}
									}
								}
							}
						}
					}

					// An empty result shows a notice and starts no download.
					if (oids.Count == 0)
						XtraMessageBox.Show("Zadaným podmínkám neodpovídá žádná příloha.", "Dokončeno", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					else
						PDFMultiDownloader.DownloadPDF(oids);
				}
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

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.saDownloadAll = new DevExpress.ExpressApp.Actions.SimpleAction(this.components);
			// 
			// saDownloadAll
			// 
			this.saDownloadAll.Caption = "Stáhnout přílohy";
			this.saDownloadAll.ConfirmationMessage = null;
			this.saDownloadAll.Id = "bf0a714f-ff8a-490d-81f1-3c6586b9643e";
			this.saDownloadAll.ImageName = "docs";
			this.saDownloadAll.PaintStyle = DevExpress.ExpressApp.Templates.ActionItemPaintStyle.CaptionAndImage;
			this.saDownloadAll.SelectionDependencyType = DevExpress.ExpressApp.Actions.SelectionDependencyType.RequireMultipleObjects;
			this.saDownloadAll.Shortcut = null;
			this.saDownloadAll.Tag = null;
			this.saDownloadAll.TargetObjectsCriteria = null;
			this.saDownloadAll.TargetViewId = null;
			this.saDownloadAll.ToolTip = "Stáhnout všechny PDF přílohy označených řízení";
			this.saDownloadAll.TypeOfView = null;
			this.saDownloadAll.Execute += new DevExpress.ExpressApp.Actions.SimpleActionExecuteEventHandler(this.saDownloadAll_Execute);
			// 
			// JournalRizeniViewController
			// 
			this.TargetObjectType = typeof(IRMonitor.Module.BusinessObjects.JournalRizeni);
		}
	}
}
