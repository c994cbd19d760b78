// Stand-in for the DevExpress controls (DevExpress.XtraLayout.LayoutControl): arranges the controls of its layout
// items in rows, with their captions in a column of equal width to the left, and scrolls when they do not fit.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraLayout
{
    /// <summary>
    /// This stub only arranges items in rows. It has no run-time customization mode for moving or
    /// hiding items, and it cannot save or restore a layout, as DevExpress LayoutControl can.
    /// </summary>
    public class LayoutControl : Panel, ISupportInitialize
    {
        private const int Margin4 = 4;
        private LayoutControlGroup root;
        private int initCount;
        private bool arranging;
        private int captionWidth;

        public LayoutControl()
        {
            AutoScroll = true;
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true);
            Root = new LayoutControlGroup();
            root.Name = "Root";
        }

        public LayoutControlGroup Root
        {
            get { return root; }
            set
            {
                if (root != null)
                {
                    root.SetOwner(null);
                }
                root = value;
                if (value != null)
                {
                    value.SetOwner(this);
                }
                UpdateLayout();
            }
        }

        public void BeginInit()
        {
            initCount++;
        }

        public void EndInit()
        {
            if (initCount > 0 && --initCount == 0)
            {
                UpdateLayout();
            }
        }

        internal void AdoptControl(Control control)
        {
            if (control != null && control.Parent != this)
            {
                Controls.Add(control);
            }
        }

        internal void UpdateLayout()
        {
            if (initCount == 0 && !arranging)
            {
                PerformLayout();
                Invalidate();
            }
        }

        /// <summary>Scrolling moves the controls only: the items (and their painted captions) follow them.</summary>
        protected override void OnScroll(ScrollEventArgs se)
        {
            base.OnScroll(se);
            UpdateLayout();
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
            UpdateLayout();
        }

        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            if (arranging || initCount > 0 || root == null)
            {
                return;
            }
            arranging = true;
            try
            {
                Arrange();
            }
            finally
            {
                arranging = false;
            }
        }

        private void Arrange()
        {
            using (Graphics g = CreateGraphics())
            {
                captionWidth = MeasureCaptions(g, root);
                int width = Math.Max(1, ClientSize.Width - 2 * Margin4);
                int needed = root.GetHeight(g, width, captionWidth);
                if (needed > ClientSize.Height - 2 * Margin4 && !VerticalScroll.Visible)
                {
                    // Leave room for the vertical scroll bar that is about to appear.
                    width = Math.Max(1, width - SystemInformation.VerticalScrollBarWidth);
                }
                int height = Math.Max(needed, ClientSize.Height - 2 * Margin4);
                Size minSize = needed > ClientSize.Height - 2 * Margin4 ? new Size(0, needed + 2 * Margin4) : Size.Empty;
                if (AutoScrollMinSize != minSize)
                {
                    AutoScrollMinSize = minSize;
                }
                Point offset = AutoScrollPosition;
                ArrangeGroup(g, root, new Rectangle(Margin4 + offset.X, Margin4 + offset.Y, width, height));
                ApplyVisibility(root, true);
            }
        }

        private int MeasureCaptions(Graphics g, LayoutControlGroup group)
        {
            int width = 0;
            foreach (BaseLayoutItem item in group.Items)
            {
                if (!item.IsShown)
                {
                    continue;
                }
                if (item is LayoutControlGroup)
                {
                    width = Math.Max(width, MeasureCaptions(g, (LayoutControlGroup)item));
                }
                else if (item is LayoutControlItem && !(item is SimpleLabelItem))
                {
                    width = Math.Max(width, CaptionWidth(g, item));
                }
            }
            return width;
        }

        private static int CaptionWidth(Graphics g, BaseLayoutItem item)
        {
            int width = 0;
            if (item.TextVisible && item.Text.Length > 0)
            {
                width += TextRenderer.MeasureText(g, item.Text, item.AppearanceItemCaption.Font).Width + 6;
            }
            if (item.Image != null && !IsRightAligned(item.ImageAlignment))
            {
                width += item.Image.Width + item.ImageToTextDistance;
            }
            return width;
        }

        private static bool IsRightAligned(ContentAlignment alignment)
        {
            return alignment == ContentAlignment.TopRight || alignment == ContentAlignment.MiddleRight || alignment == ContentAlignment.BottomRight;
        }

        private void ArrangeGroup(Graphics g, LayoutControlGroup group, Rectangle bounds)
        {
            group.Bounds = bounds;
            Rectangle inner = group.GetInnerBounds(bounds);
            List<List<BaseLayoutItem>> rows = group.GetRows();
            int[] heights = new int[rows.Count];
            int used = 0, stretching = 0;
            for (int i = 0; i < rows.Count; i++)
            {
                heights[i] = LayoutControlGroup.RowHeight(g, rows[i], inner.Width, captionWidth);
                used += heights[i];
                if (rows[i].Exists(delegate(BaseLayoutItem item) { return item.Stretches; }))
                {
                    stretching++;
                }
            }
            // Spare height goes in equal shares to the rows that hold a multi-line editor, list or grid.
            int spare = Math.Max(0, inner.Height - used);
            int y = inner.Y;
            for (int i = 0; i < rows.Count; i++)
            {
                if (stretching > 0 && rows[i].Exists(delegate(BaseLayoutItem item) { return item.Stretches; }))
                {
                    heights[i] += spare / stretching;
                }
                ArrangeRow(g, rows[i], new Rectangle(inner.X, y, inner.Width, heights[i]));
                y += heights[i];
            }
        }

        /// <summary>
        /// Items of a row share its width in proportion to their wanted widths, or equally.
        /// </summary>
        private void ArrangeRow(Graphics g, List<BaseLayoutItem> row, Rectangle bounds)
        {
            int total = 0;
            bool sized = true;
            foreach (BaseLayoutItem item in row)
            {
                total += item.Size.Width;
                sized &= item.Size.Width > 0;
            }
            int x = bounds.X;
            for (int i = 0; i < row.Count; i++)
            {
                BaseLayoutItem item = row[i];
                int width = i == row.Count - 1 ? bounds.Right - x
                    : sized ? bounds.Width * item.Size.Width / total : bounds.Width / row.Count;
                Rectangle itemBounds = new Rectangle(x, bounds.Y, width, bounds.Height);
                x += width;
                if (item is LayoutControlGroup)
                {
                    ArrangeGroup(g, (LayoutControlGroup)item, itemBounds);
                    continue;
                }
                item.Bounds = itemBounds;
                LayoutControlItem controlItem = item as LayoutControlItem;
                if (controlItem != null && controlItem.Control != null)
                {
                    PlaceControl(controlItem, itemBounds);
                }
            }
        }

        private void PlaceControl(LayoutControlItem item, Rectangle bounds)
        {
            Rectangle area = Rectangle.Inflate(bounds, -2, -3);
            int left = area.X + captionWidth;
            int right = area.Right;
            if (item.Image != null && IsRightAligned(item.ImageAlignment))
            {
                right -= item.Image.Width + item.ImageToTextDistance;
            }
            Control control = item.Control;
            if (item.Stretches)
            {
                control.Bounds = new Rectangle(left, area.Y, Math.Max(0, right - left), area.Height);
            }
            else
            {
                control.Bounds = new Rectangle(left, area.Y + (area.Height - control.Height) / 2, Math.Max(0, right - left), control.Height);
            }
        }

        private static void ApplyVisibility(LayoutControlGroup group, bool shown)
        {
            foreach (BaseLayoutItem item in group.Items)
            {
                bool itemShown = shown && item.IsShown;
                if (item is LayoutControlGroup)
                {
                    ApplyVisibility((LayoutControlGroup)item, itemShown);
                }
                else if (item is LayoutControlItem && ((LayoutControlItem)item).Control != null)
                {
                    ((LayoutControlItem)item).Control.Visible = itemShown;
                }
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (root != null)
            {
                PaintGroup(e.Graphics, root);
            }
        }

        private void PaintGroup(Graphics g, LayoutControlGroup group)
        {
            if (group.ShowsBorder)
            {
                Rectangle frame = group.Bounds;
                g.DrawRectangle(SystemPens.ControlDark, frame.X, frame.Y + 8, frame.Width - 1, frame.Height - 9);
                if (group.TextVisible && group.Text.Length > 0)
                {
                    Size textSize = TextRenderer.MeasureText(g, group.Text, Font);
                    Rectangle title = new Rectangle(frame.X + 8, frame.Y, textSize.Width + 4, textSize.Height);
                    using (SolidBrush back = new SolidBrush(BackColor))
                    {
                        g.FillRectangle(back, title);
                    }
                    TextRenderer.DrawText(g, group.Text, Font, title, ForeColor, TextFormatFlags.HorizontalCenter);
                }
            }
            foreach (BaseLayoutItem item in group.Items)
            {
                if (!item.IsShown)
                {
                    continue;
                }
                if (item is LayoutControlGroup)
                {
                    PaintGroup(g, (LayoutControlGroup)item);
                }
                else if (item is SimpleLabelItem)
                {
                    PaintLabel(g, (SimpleLabelItem)item);
                }
                else if (item is LayoutControlItem)
                {
                    PaintCaption(g, (LayoutControlItem)item);
                }
            }
        }

        private Color CaptionColor(BaseLayoutItem item)
        {
            return item.AppearanceItemCaption.Options.UseForeColor ? item.AppearanceItemCaption.ForeColor : ForeColor;
        }

        private void PaintCaption(Graphics g, LayoutControlItem item)
        {
            Rectangle area = Rectangle.Inflate(item.Bounds, -2, -3);
            Rectangle caption = new Rectangle(area.X, area.Y, captionWidth, area.Height);
            item.AppearanceItemCaption.FillBackground(g, caption);
            int x = caption.X;
            if (item.Image != null)
            {
                int imageX = IsRightAligned(item.ImageAlignment) ? area.Right - item.Image.Width : x;
                g.DrawImage(item.Image, imageX, area.Y + (area.Height - item.Image.Height) / 2, item.Image.Width, item.Image.Height);
                if (!IsRightAligned(item.ImageAlignment))
                {
                    x += item.Image.Width + item.ImageToTextDistance;
                }
            }
            if (item.TextVisible)
            {
                TextRenderer.DrawText(g, item.Text, item.AppearanceItemCaption.Font, new Rectangle(x, caption.Y, caption.Right - x, caption.Height),
                    CaptionColor(item), TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
            }
        }

        private void PaintLabel(Graphics g, SimpleLabelItem item)
        {
            Rectangle area = Rectangle.Inflate(item.Bounds, -2, -2);
            item.AppearanceItemCaption.FillBackground(g, area);
            int x = area.X + 4;
            if (item.Image != null)
            {
                g.DrawImage(item.Image, x, area.Y + (area.Height - item.Image.Height) / 2, item.Image.Width, item.Image.Height);
                x += item.Image.Width + item.ImageToTextDistance;
            }
            TextOptions options = item.AppearanceItemCaption.TextOptions;
            HtmlText.Draw(g, item.Text, item.AppearanceItemCaption.Font, CaptionColor(item), new Rectangle(x, area.Y, Math.Max(0, area.Right - x), area.Height),
                item.AllowHtmlStringInCaption, options.WordWrap == WordWrap.Wrap, options.HAlignment,
                options.VAlignment == VertAlignment.Default ? VertAlignment.Center : options.VAlignment);
        }
    }
}
