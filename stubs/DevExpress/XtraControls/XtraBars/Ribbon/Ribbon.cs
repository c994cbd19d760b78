// Stand-in for the DevExpress controls (DevExpress.XtraBars.Ribbon): a form with a ribbon whose status bar shows
// bar item links along the bottom edge. The ribbon's own pages and galleries are not rebuilt.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraBars.Ribbon
{
    /// <summary>
    /// Only three styles are listed here, while the DevExpress enum has further values for later
    /// Office looks.
    /// </summary>
    public enum RibbonControlStyle { Default, Office2007, Office2010 }

    public class RibbonForm : Form
    {
        /// <summary>
        /// The ribbon itself is never added to the form's controls, so no ribbon appears at the top
        /// in this stub, unlike DevExpress, where the RibbonControl draws its pages and tabs along
        /// the top of the form.
        /// </summary>
        private readonly RibbonControl ribbon = new RibbonControl();

        public RibbonForm()
        {
            // Every RibbonForm here gets a status bar from its constructor; in DevExpress a
            // RibbonStatusBar is a separate control that is placed on the form and linked to the
            // ribbon, and a ribbon can have none.
            Controls.Add(ribbon.StatusBar);
        }

        public RibbonControl Ribbon
        {
            get { return ribbon; }
        }

        /// <summary>
        /// Keeps the status bar docked first, so a control added later to fill the form leaves it room.
        /// </summary>
        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            if (e.Control != ribbon.StatusBar)
            {
                ribbon.StatusBar.SendToBack();
            }
        }
    }

    public class RibbonControl : Control
    {
        private readonly RibbonStatusBar statusBar = new RibbonStatusBar();

        public RibbonStatusBar StatusBar
        {
            get { return statusBar; }
        }
    }

    /// <summary>
    /// A bar along the bottom of the form. Each visible item shows its glyph and caption (a picture
    /// editor item shows its image), links that begin a group get a separator, the hint is the
    /// tooltip and a click raises the item's ItemClick.
    /// </summary>
    public class RibbonStatusBar : Control
    {
        private readonly BarItemLinkCollection itemLinks = new BarItemLinkCollection();
        private readonly ToolTip toolTip = new ToolTip();
        private readonly List<KeyValuePair<Rectangle, BarItemLink>> areas = new List<KeyValuePair<Rectangle, BarItemLink>>();
        private BarItemLink hovered;

        public RibbonStatusBar()
        {
            Dock = DockStyle.Bottom;
            Height = 24;
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint, true);
            itemLinks.Changed += delegate
            {
                if (IsHandleCreated && InvokeRequired)
                {
                    BeginInvoke((MethodInvoker)Invalidate);
                }
                else
                {
                    Invalidate();
                }
            };
        }

        public BarItemLinkCollection ItemLinks
        {
            get { return itemLinks; }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            using (System.Drawing.Drawing2D.LinearGradientBrush brush = new System.Drawing.Drawing2D.LinearGradientBrush(
                new Rectangle(0, 0, Math.Max(1, Width), Math.Max(1, Height)), SystemColors.ControlLightLight, SystemColors.Control,
                System.Drawing.Drawing2D.LinearGradientMode.Vertical))
            {
                g.FillRectangle(brush, ClientRectangle);
            }
            g.DrawLine(SystemPens.ControlDark, 0, 0, Width, 0);
            areas.Clear();
            List<BarItemLink> shown = new List<BarItemLink>();
            int fixedWidth = 0, springs = 0;
            foreach (BarItemLink link in itemLinks)
            {
                if (link.Item.Visibility == BarItemVisibility.Never || link.Item.Visibility == BarItemVisibility.OnlyInCustomizing)
                {
                    continue;
                }
                shown.Add(link);
                fixedWidth += MeasureLink(g, link) + (link.BeginGroup ? 9 : 0);
                if (link.Item.Spring)
                {
                    springs++;
                }
            }
            int spare = springs > 0 ? Math.Max(0, Width - 4 - fixedWidth) / springs : 0;
            int x = 4;
            for (int i = 0; i < shown.Count; i++)
            {
                BarItemLink link = shown[i];
                if (link.BeginGroup && i > 0)
                {
                    g.DrawLine(SystemPens.ControlDark, x + 4, 4, x + 4, Height - 4);
                    x += 9;
                }
                int width = MeasureLink(g, link) + (link.Item.Spring ? spare : 0);
                Rectangle bounds = new Rectangle(x, 1, width, Height - 1);
                DrawLink(g, link, bounds);
                areas.Add(new KeyValuePair<Rectangle, BarItemLink>(bounds, link));
                x += width;
            }
        }

        private static Image GetEditImage(BarItem item)
        {
            BarEditItem editItem = item as BarEditItem;
            return editItem != null && editItem.Edit is RepositoryItemPictureEdit ? editItem.EditValue as Image : null;
        }

        private static bool ShowsGlyph(BarItem item)
        {
            return item.Glyph != null && item.PaintStyle != BarItemPaintStyle.Caption;
        }

        private int MeasureLink(Graphics g, BarItemLink link)
        {
            BarItem item = link.Item;
            if (item is BarEditItem)
            {
                return ((BarEditItem)item).Width + 4;
            }
            int width = item.IndentLeft + item.IndentRight + 4;
            if (ShowsGlyph(item))
            {
                width += 19;
            }
            if (item.Caption.Length > 0)
            {
                width += TextRenderer.MeasureText(g, item.Caption, item.Appearance.Font).Width;
            }
            return width;
        }

        private void DrawLink(Graphics g, BarItemLink link, Rectangle bounds)
        {
            BarItem item = link.Item;
            if (item is BarEditItem)
            {
                Image image = GetEditImage(item);
                if (image != null)
                {
                    g.DrawImage(image, new Rectangle(bounds.X + 2, bounds.Y + (bounds.Height - 16) / 2, Math.Min(16, bounds.Width - 4), 16));
                }
                return;
            }
            int x = bounds.X + item.IndentLeft + 2;
            if (link == hovered && link.Item is BarButtonItem)
            {
                g.DrawRectangle(SystemPens.Highlight, bounds.X, bounds.Y + 1, bounds.Width - 1, bounds.Height - 3);
            }
            if (ShowsGlyph(item))
            {
                g.DrawImage(item.Glyph, new Rectangle(x, bounds.Y + (bounds.Height - 16) / 2, 16, 16));
                x += 19;
            }
            Color color = item.Appearance.Options.UseForeColor ? item.Appearance.ForeColor : ForeColor;
            TextFormatFlags flags = TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine;
            if (item.Appearance.TextOptions.Trimming != DevExpress.Utils.Trimming.Default)
            {
                flags |= TextFormatFlags.EndEllipsis;
            }
            TextRenderer.DrawText(g, item.Caption, item.Appearance.Font,
                new Rectangle(x, bounds.Y, Math.Max(0, bounds.Right - item.IndentRight - x), bounds.Height), color, flags);
        }

        private BarItemLink LinkAt(Point point)
        {
            foreach (KeyValuePair<Rectangle, BarItemLink> area in areas)
            {
                if (area.Key.Contains(point))
                {
                    return area.Value;
                }
            }
            return null;
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            BarItemLink link = LinkAt(e.Location);
            if (link != hovered)
            {
                hovered = link;
                toolTip.SetToolTip(this, link == null ? null : link.Item.Hint);
                Invalidate();
            }
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            hovered = null;
            Invalidate();
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            BarItemLink link = LinkAt(e.Location);
            if (link != null && e.Button == MouseButtons.Left)
            {
                link.Item.PerformClick(link);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                toolTip.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
