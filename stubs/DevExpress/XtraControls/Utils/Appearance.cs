// Stand-in for the DevExpress controls (DevExpress.Utils appearance objects): only the members this program calls.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace DevExpress.Utils
{
    public enum DefaultBoolean { True, False, Default }

    public enum WordWrap { Default, Wrap, NoWrap }

    public enum HorzAlignment { Default, Near, Center, Far }

    public enum VertAlignment { Default, Top, Center, Bottom }

    public enum Trimming { Default, None, Character, Word, EllipsisCharacter, EllipsisWord, EllipsisPath }

    /// <summary>
    /// Colours, font, image and text options of a control part. Changed tells the owner to repaint.
    /// </summary>
    public class AppearanceObject
    {
        private Color backColor = Color.Empty;
        private Color backColor2 = Color.Empty;
        private Color foreColor = Color.Empty;
        private Font font;
        private LinearGradientMode gradientMode = LinearGradientMode.Horizontal;
        private Image image;
        private ContentAlignment imageAlign = ContentAlignment.MiddleLeft;

        public AppearanceObject()
        {
            Options = new AppearanceOptions();
            TextOptions = new TextOptions();
            TextOptions.Changed += delegate { OnChanged(); };
        }

        public event EventHandler Changed;

        public AppearanceOptions Options { get; private set; }

        public TextOptions TextOptions { get; private set; }

        public Color BackColor
        {
            get { return backColor; }
            set { backColor = value; Options.UseBackColor = true; OnChanged(); }
        }

        public Color BackColor2
        {
            get { return backColor2; }
            set { backColor2 = value; OnChanged(); }
        }

        public Color ForeColor
        {
            get { return foreColor; }
            set { foreColor = value; Options.UseForeColor = true; OnChanged(); }
        }

        /// <summary>
        /// Never null: an unset font reads as the default control font, so callers can derive a bold
        /// font from it.
        /// </summary>
        public Font Font
        {
            get { return font ?? System.Windows.Forms.Control.DefaultFont; }
            set { font = value; Options.UseFont = value != null; OnChanged(); }
        }

        public LinearGradientMode GradientMode
        {
            get { return gradientMode; }
            set { gradientMode = value; OnChanged(); }
        }

        public Image Image
        {
            get { return image; }
            set { image = value; OnChanged(); }
        }

        public ContentAlignment ImageAlign
        {
            get { return imageAlign; }
            set { imageAlign = value; OnChanged(); }
        }

        /// <summary>
        /// Fills the rectangle with BackColor, or with a gradient to BackColor2 when that is set.
        /// </summary>
        internal void FillBackground(Graphics g, Rectangle bounds)
        {
            if (bounds.Width <= 0 || bounds.Height <= 0 || backColor.IsEmpty || backColor == Color.Transparent)
            {
                return;
            }
            if (backColor2.IsEmpty)
            {
                using (SolidBrush brush = new SolidBrush(backColor))
                {
                    g.FillRectangle(brush, bounds);
                }
            }
            else
            {
                using (LinearGradientBrush brush = new LinearGradientBrush(bounds, backColor, backColor2, gradientMode))
                {
                    g.FillRectangle(brush, bounds);
                }
            }
        }

        protected void OnChanged()
        {
            if (Changed != null)
            {
                Changed(this, EventArgs.Empty);
            }
        }
    }

    public class AppearanceOptions
    {
        public bool UseBackColor { get; set; }
        public bool UseForeColor { get; set; }
        public bool UseFont { get; set; }
    }

    public class TextOptions
    {
        private WordWrap wordWrap;
        private HorzAlignment hAlignment;
        private VertAlignment vAlignment;
        private Trimming trimming;

        internal event EventHandler Changed;

        public WordWrap WordWrap
        {
            get { return wordWrap; }
            set { wordWrap = value; OnChanged(); }
        }

        public HorzAlignment HAlignment
        {
            get { return hAlignment; }
            set { hAlignment = value; OnChanged(); }
        }

        public VertAlignment VAlignment
        {
            get { return vAlignment; }
            set { vAlignment = value; OnChanged(); }
        }

        public Trimming Trimming
        {
            get { return trimming; }
            set { trimming = value; OnChanged(); }
        }

        private void OnChanged()
        {
            if (Changed != null)
            {
                Changed(this, EventArgs.Empty);
            }
        }
    }

    /// <summary>
    /// A list of images shared by controls; the program only names the type.
    /// </summary>
    public class ImageCollection : Component
    {
    }
}
