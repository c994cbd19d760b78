/*
 * Restyles informational labels on the detail view of SubjectCheckModuleSettings. While the
 * controller is active, it listens to the ItemCreated event of the Windows layout manager. Each
 * created simple label whose text begins with "#" gets a gradient caption background, an icon,
 * wrapped HTML-enabled text and a custom minimum size. Deactivation removes the same handler, so
 * it does not stay attached to the layout manager.
 */
using System;
using DevExpress.ExpressApp;
using DevExpress.ExpressApp.Actions;
using DevExpress.ExpressApp.Win.Layout;
using DevExpress.Persistent.Base;
using DevExpress.XtraLayout;
using System.Drawing;

namespace IRMonitor.Module.Win.Controllers
{
    public partial class SubjectCheckModuleSettingsDetailViewController : ViewController
    {
        public SubjectCheckModuleSettingsDetailViewController()
        {
            InitializeComponent();

            // Target required Views (via the TargetXXX properties) and create their Actions.
            RegisterActions(components);
        }
        private void SubjectCheckModuleSettingsDetailViewController_Activated(object sender, EventArgs e)
        {
            (((DetailView)View).LayoutManager as WinLayoutManager).ItemCreated += new EventHandler<ItemCreatedEventArgs>(lm_ItemCreated);
        }

        private void SubjectCheckModuleSettingsDetailViewController_Deactivated(object sender, EventArgs e)
        {
            (((DetailView)View).LayoutManager as WinLayoutManager).ItemCreated -= new EventHandler<ItemCreatedEventArgs>(lm_ItemCreated);
        }

        private void lm_ItemCreated(object sender, ItemCreatedEventArgs e)
        {
            if (e.Item is SimpleLabelItem)
            {
                SimpleLabelItem SLI = e.Item as SimpleLabelItem;
                // Only labels marked with a leading "#" are changed, and all other labels keep
                // their layout defaults.
                if (SLI.Text.StartsWith("#"))
                {
                    SLI.AppearanceItemCaption.BackColor = Color.FromArgb(255, 255, 240);
                    SLI.AppearanceItemCaption.BackColor2 = Color.FromArgb(255, 255, 220);
                    SLI.AppearanceItemCaption.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
                    SLI.AppearanceItemCaption.ForeColor = Color.Black;

                    SLI.Image = Properties.Resources.info_icon_2;
                    SLI.ImageAlignment = ContentAlignment.MiddleLeft;

                    SLI.AppearanceItemCaption.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
                    SLI.AppearanceItemCaption.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
                    SLI.AllowHtmlStringInCaption = true;

                    SLI.ImageToTextDistance = 10;
                    // The "#" is dropped and the rest is trimmed. The text is then padded with a
                    // non-breaking-space line above and below and four non-breaking spaces after
                    // it, so "# Note" becomes NBSP, newline, "Note" plus four NBSPs, newline,
                    // NBSP.
                    SLI.Text = "\u00A0\r\n" + SLI.Text.Substring(1).Trim() + "\u00A0\u00A0\u00A0\u00A0\r\n\u00A0";


                    // Custom constraints make the MaxSize and MinSize below take effect. With
                    // MaxSize 0 by 0 the size has no upper bound, while MinSize keeps the item at
                    // least 250 by 60.
                    SLI.SizeConstraintsType = SizeConstraintsType.Custom;

                    SLI.MaxSize = new Size(0, 0);
                    SLI.MinSize = new Size(250, 60);
                    // Update applies the new appearance and size to the item, which already exists
                    // at this point.
                    SLI.Update();
                }
            }
        }
    }
}
