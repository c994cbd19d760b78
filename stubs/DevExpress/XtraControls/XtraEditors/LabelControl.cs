// Stand-in for the DevExpress label (DevExpress.XtraEditors.LabelControl): a Windows Forms label that draws its
// Appearance (colours, gradient, font, image beside the text) and, with AllowHtmlString, the text's markup
// (DevExpress.Utils.HtmlText). AutoSizeMode Vertical keeps the width and fits the height to the wrapped text; without
// AutoSize the text wraps, as a label's does.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;

namespace DevExpress.XtraEditors
{
    public class LabelControl : Label
    {
        private const int ImageGap = 4;
        private readonly AppearanceObject appearance = new AppearanceObject();
        private readonly UserLookAndFeel lookAndFeel = new UserLookAndFeel();
        private List<HtmlLinkArea> links = new List<HtmlLinkArea>();
        private bool allowHtmlString;
        private LabelAutoSizeMode autoSizeMode = LabelAutoSizeMode.Default;
        private ImageAlignToText imageAlignToText = ImageAlignToText.None;

        public LabelControl()
        {
            AutoSize = true;
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true);
            appearance.Changed += delegate
            {
                if (appearance.Options.UseForeColor)
                {
                    ForeColor = appearance.ForeColor;
                }
                if (appearance.Options.UseFont)
                {
                    Font = appearance.Font;
                }
                FitSize();
                Invalidate();
            };
        }

        public AppearanceObject Appearance
        {
            get { return appearance; }
        }

        /// <summary>
        /// The look-and-feel object is kept but painting never reads it, unlike DevExpress, where
        /// it picks the skin or style the label is drawn with.
        /// </summary>
        public UserLookAndFeel LookAndFeel
        {
            get { return lookAndFeel; }
        }

        /// <summary>
        /// This is only stored: nothing here draws a line, unlike DevExpress, where a label with
        /// its line shown draws one at this location.
        /// </summary>
        public LineLocation LineLocation { get; set; }

        public bool AllowHtmlString
        {
            get { return allowHtmlString; }
            set { allowHtmlString = value; FitSize(); Invalidate(); }
        }

        public LabelAutoSizeMode AutoSizeMode
        {
            get { return autoSizeMode; }
            set
            {
                autoSizeMode = value;
                AutoSize = value != LabelAutoSizeMode.None && value != LabelAutoSizeMode.Vertical;
                FitSize();
            }
        }

        public ImageAlignToText ImageAlignToText
        {
            get { return imageAlignToText; }
            set { imageAlignToText = value; FitSize(); Invalidate(); }
        }

        /// <summary>
        /// The value of the link drawn at the point (client coordinates), or null.
        /// </summary>
        protected string GetLinkAt(Point point)
        {
            foreach (HtmlLinkArea area in links)
            {
                if (area.Bounds.Contains(point))
                {
                    return area.Link;
                }
            }
            return null;
        }

        private int ImageWidth
        {
            get { return appearance.Image == null || imageAlignToText == ImageAlignToText.None ? 0 : appearance.Image.Width + ImageGap; }
        }

        private Size MeasureContent(int maxWidth)
        {
            // measured on a bitmap: a control's own graphics fails while its window is hidden
            using (Bitmap bitmap = new Bitmap(1, 1))
            using (Graphics g = Graphics.FromImage(bitmap))
            {
                bool wrap = maxWidth > 0 && appearance.TextOptions.WordWrap != WordWrap.NoWrap;
                SizeF text = HtmlText.Measure(g, Text, Font, wrap ? Math.Max(20, maxWidth - ImageWidth) : 0, allowHtmlString);
                int height = (int)Math.Ceiling(text.Height);
                if (ImageWidth > 0)
                {
                    height = Math.Max(height, appearance.Image.Height);
                }
                return new Size((int)Math.Ceiling(text.Width) + ImageWidth + Padding.Horizontal, height + Padding.Vertical);
            }
        }

        public override Size GetPreferredSize(Size proposedSize)
        {
            return MeasureContent(0);
        }

        private void FitSize()
        {
            if (autoSizeMode == LabelAutoSizeMode.Vertical)
            {
                Height = MeasureContent(ClientSize.Width - Padding.Horizontal).Height;
            }
            else if (AutoSize)
            {
                Size = MeasureContent(0);
            }
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            FitSize();
            Invalidate();
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            if (autoSizeMode == LabelAutoSizeMode.Vertical)
            {
                int height = MeasureContent(ClientSize.Width - Padding.Horizontal).Height;
                if (height != Height)
                {
                    Height = height;
                }
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            appearance.FillBackground(g, ClientRectangle);
            Rectangle area = new Rectangle(Padding.Left, Padding.Top, Math.Max(0, ClientSize.Width - Padding.Horizontal),
                Math.Max(0, ClientSize.Height - Padding.Vertical));
            if (ImageWidth > 0)
            {
                Image image = appearance.Image;
                g.DrawImage(image, new Rectangle(area.X, area.Y + (area.Height - image.Height) / 2, image.Width, image.Height));
                area = new Rectangle(area.X + ImageWidth, area.Y, Math.Max(0, area.Width - ImageWidth), area.Height);
            }
            links = HtmlText.Draw(g, Text, Font, Enabled ? ForeColor : SystemColors.GrayText, area, allowHtmlString,
                appearance.TextOptions.WordWrap != WordWrap.NoWrap && !AutoSize,
                appearance.TextOptions.HAlignment, appearance.TextOptions.VAlignment);
        }
    }
}
