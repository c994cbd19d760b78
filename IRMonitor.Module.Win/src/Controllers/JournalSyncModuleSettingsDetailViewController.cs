/*
 * Turns plain label items whose text starts with "#" in JournalSyncModuleSettings detail views
 * into styled info boxes. When the Win layout manager creates such an item, it gets a pale
 * gradient, an info icon and wrapped text that allows HTML. The "#" marker is replaced by padding,
 * and a minimum size is set.
 */
using System;
using System.ComponentModel;
using DevExpress.ExpressApp;
using DevExpress.ExpressApp.Win.Layout;
using DevExpress.Persistent.Base;
using DevExpress.Persistent.BaseImpl;
using DevExpress.Xpo;
using IRMonitor.JournalSync.BusinessObjects;
using IRMonitor.Module.Win.Properties;
using System.Drawing;
using DevExpress.XtraLayout;
using DevExpress.Utils;

namespace IRMonitor.Module.Win.Controllers
{
	public class JournalSyncModuleSettingsDetailViewController : ViewController
	{
		private IContainer components;

		public JournalSyncModuleSettingsDetailViewController()
		{
			InitializeComponent();
			RegisterActions(components);
		}

		/// <summary>
		/// This subscribes the handler on activation only.
		/// </summary>
		private void JournalSyncModuleSettingsDetailViewController_Activated(object sender, EventArgs e)
		{
			(((DetailView)this.View).LayoutManager as WinLayoutManager).ItemCreated += new EventHandler<ItemCreatedEventArgs>(lm_ItemCreated);
		}

		private void lm_ItemCreated(object sender, ItemCreatedEventArgs e)
		{
			if (e.Item is SimpleLabelItem)
			{
				SimpleLabelItem item = e.Item as SimpleLabelItem;

				if (item.Text.StartsWith("#"))
				{
					item.AppearanceItemCaption.BackColor = Color.FromArgb(255, 255, 240);
					item.AppearanceItemCaption.BackColor2 = Color.FromArgb(255, 255, 220);
					item.AppearanceItemCaption.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
					item.AppearanceItemCaption.ForeColor = Color.Black;
					item.Image = Resources.info_icon_2;
					item.ImageAlignment = ContentAlignment.MiddleLeft;
					item.AppearanceItemCaption.TextOptions.VAlignment = VertAlignment.Center;

					item.AppearanceItemCaption.TextOptions.WordWrap = WordWrap.Wrap;
					item.AllowHtmlStringInCaption = true;
					item.ImageToTextDistance = 10;

					// Example: "# Note" becomes a non-breaking space line, then "Note" followed by
					// four non-breaking spaces, then another non-breaking space line, which pads
					// the box above and below.
					item.Text = "\u00A0\r\n" + item.Text.Substring(1).Trim() + "\u00A0\u00A0\u00A0\u00A0\r\n" + "\u00A0";

					item.SizeConstraintsType = SizeConstraintsType.Custom;
					// A zero MaxSize leaves the maximum unrestricted, while MinSize keeps the box
					// at least 250 by 60 pixels.
					item.MaxSize = new Size(0, 0);
					item.MinSize = new Size(250, 60);
					item.Update();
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
			this.TargetObjectType = typeof(JournalSyncModuleSettings);
			this.TargetViewType = ViewType.DetailView;
			this.TypeOfView = typeof(DetailView);
			this.Activated += new EventHandler(JournalSyncModuleSettingsDetailViewController_Activated);
		}
	}
}
