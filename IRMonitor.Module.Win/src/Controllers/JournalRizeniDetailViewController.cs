/*
 * Keeps the JournalRizeni shown in a detail view up to date by syncing it through
 * WSJournalSynchronizer. A sync runs when the layout creates its "DownloadLabel..." item and
 * whenever the current object changes. Activation hooks the view's CurrentObjectChanged event and
 * the Win layout manager's ItemCreated event, and deactivation unhooks both. The download label is
 * a loading indicator: it is shown while a sync runs and hidden afterward. A per-object timestamp
 * cache allows at most one sync per record every 30 minutes for the controller's lifetime.
 */
using System;
using System.Collections;
using System.ComponentModel;
using DevExpress.ExpressApp;
using DevExpress.ExpressApp.Actions;
using DevExpress.ExpressApp.Editors;
using DevExpress.Persistent.Base;
using DevExpress.Persistent.BaseImpl;
using DevExpress.Xpo;
using IRMonitor.Module.BusinessObjects;
using IRMonitor.Module.Win.Properties;
using IRMonitor.JournalSync;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Utils;

namespace IRMonitor.Module.Win.Controllers
{
	public class JournalRizeniDetailViewController : ViewController
	{
		private LayoutControlItem downloadItem;
		private IContainer components;
		/// <summary>
		/// Maps a JournalRizeni Oid to the DateTime its last sync started; entries are overwritten
		/// but never removed.
		/// </summary>
		private Hashtable htCache = new Hashtable();

		public JournalRizeniDetailViewController()
		{
			InitializeComponent();
			RegisterActions(components);
		}

		private void JournalRizeniDetailViewController_Activated(object sender, EventArgs e)
		{
			View.CurrentObjectChanged += View_CurrentObjectChanged;

			(((DetailView)this.View).LayoutManager as DevExpress.ExpressApp.Win.Layout.WinLayoutManager).ItemCreated += lm_ItemCreated;
		}

		private void JournalRizeniDetailViewController_Deactivated(object sender, EventArgs e)
		{
			View.CurrentObjectChanged -= View_CurrentObjectChanged;

			(((DetailView)this.View).LayoutManager as DevExpress.ExpressApp.Win.Layout.WinLayoutManager).ItemCreated -= lm_ItemCreated;
		}

		void View_CurrentObjectChanged(object sender, EventArgs e)
		{
			this.DownloadUdalosti();
		}

		private void lm_ItemCreated(object sender, DevExpress.ExpressApp.Win.Layout.ItemCreatedEventArgs e)
		{
			LayoutControlItem item = e.Item as LayoutControlItem;
			if (item == null) return;

			// The item found here is the only place downloadItem is set; until a layout item named
			// "DownloadLabel..." exists, DownloadUdalosti does nothing and the sync starts here.
			if (e.Item.Name.StartsWith("DownloadLabel"))
			{
				this.downloadItem = item;

				downloadItem.Image = Resources.LoadingHourGlass;
				downloadItem.AppearanceItemCaption.BackColor = System.Drawing.Color.FromArgb(255, 255, 190);
				downloadItem.AppearanceItemCaption.BackColor2 = System.Drawing.Color.Transparent;
				downloadItem.AppearanceItemCaption.ForeColor = System.Drawing.Color.Black;

                DownloadUdalosti();
			}
		}

		private void DownloadUdalosti()
		{
			if (this.downloadItem == null)
				return;
			// Throttle example: a record synced at 10:00 and revisited at 10:20 returns here,
			// since 10:30 is still later; at 10:31 the sync runs again.
			if (this.htCache.ContainsKey(((JournalRizeni)this.View.CurrentObject).Oid))
			{
				if (((DateTime)this.htCache[((JournalRizeni)this.View.CurrentObject).Oid]).AddMinutes(30) > DateTime.Now)
					return;
			}

			// The time is stored before the sync, so a record whose sync throws is still skipped
			// for the next 30 minutes.
			this.htCache[((JournalRizeni)this.View.CurrentObject).Oid] = DateTime.Now;
			this.downloadItem.Visibility = LayoutVisibility.Always;

			WSJournalSynchronizer.SyncRizeni(((JournalRizeni)this.View.CurrentObject));
			// The indicator is hidden and the object space refreshed only when ObjectSpace exists,
			// so the view rereads its objects after the sync.
			if (this.ObjectSpace != null)
			{
                this.downloadItem.Visibility = LayoutVisibility.Never;
				this.ObjectSpace.Refresh();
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
			this.TargetObjectType = typeof(IRMonitor.Module.BusinessObjects.JournalRizeni);
			this.TargetViewType = ViewType.DetailView;
			this.TypeOfView = typeof(DetailView);
			this.Activated += new EventHandler(JournalRizeniDetailViewController_Activated);
			this.Deactivated += new EventHandler(JournalRizeniDetailViewController_Deactivated);
		}
	}
}
