// Stand-in for the DevExpress controls: XtraUserControl, PanelControl, GroupControl, SimpleButton and
// MarqueeProgressBarControl, built on the nearest Windows Forms controls.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors
{
    /// <summary>
    /// A user control whose Appearance colours apply to the control when their Use flags are set.
    /// </summary>
    public class XtraUserControl : UserControl
    {
        private readonly AppearanceObject appearance = new AppearanceObject();

        public XtraUserControl()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            appearance.Changed += delegate
            {
                if (appearance.Options.UseBackColor)
                {
                    BackColor = appearance.BackColor;
                }
                if (appearance.Options.UseForeColor)
                {
                    ForeColor = appearance.ForeColor;
                }
            };
        }

        public AppearanceObject Appearance
        {
            get { return appearance; }
        }
    }

    public class PanelControl : Panel, ISupportInitialize
    {
        private BorderStyles borderStyle;

        public PanelControl()
        {
            base.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        }

        public new BorderStyles BorderStyle
        {
            get { return borderStyle; }
            set
            {
                borderStyle = value;
                base.BorderStyle = value == BorderStyles.NoBorder ? System.Windows.Forms.BorderStyle.None
                    : value == BorderStyles.Style3D ? System.Windows.Forms.BorderStyle.Fixed3D : System.Windows.Forms.BorderStyle.FixedSingle;
            }
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }

    /// <summary>
    /// A panel with a caption bar (CaptionImage and Text) along its top; child controls fill the rest.
    /// </summary>
    public class GroupControl : PanelControl
    {
        private const int CaptionHeight = 22;
        private Image captionImage;

        public GroupControl()
        {
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true);
        }

        public Image CaptionImage
        {
            get { return captionImage; }
            set { captionImage = value; Invalidate(); }
        }

        public override Rectangle DisplayRectangle
        {
            get
            {
                Rectangle area = base.DisplayRectangle;
                return new Rectangle(area.X, area.Y + CaptionHeight, area.Width, Math.Max(0, area.Height - CaptionHeight));
            }
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Rectangle caption = new Rectangle(0, 0, ClientSize.Width, CaptionHeight);
            using (System.Drawing.Drawing2D.LinearGradientBrush brush = new System.Drawing.Drawing2D.LinearGradientBrush(
                caption.Width > 0 ? caption : new Rectangle(0, 0, 1, CaptionHeight), SystemColors.ControlLightLight, SystemColors.Control,
                System.Drawing.Drawing2D.LinearGradientMode.Vertical))
            {
                e.Graphics.FillRectangle(brush, caption);
            }
            int x = 4;
            if (captionImage != null)
            {
                e.Graphics.DrawImage(captionImage, new Rectangle(x, (CaptionHeight - 16) / 2, 16, 16));
                x += 20;
            }
            using (Font bold = new Font(Font, FontStyle.Bold))
            {
                TextRenderer.DrawText(e.Graphics, Text, bold, new Rectangle(x, 0, caption.Width - x, CaptionHeight), ForeColor,
                    TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
            }
            e.Graphics.DrawLine(SystemPens.ControlDark, 0, CaptionHeight - 1, caption.Width, CaptionHeight - 1);
        }
    }

    /// <summary>
    /// This SimpleButton adds nothing to the Windows Forms Button, so DevExpress members such as
    /// Appearance are missing and the button is drawn by Windows Forms, not by a DevExpress skin.
    /// </summary>
    public class SimpleButton : Button
    {
    }

    /// <summary>
    /// A progress bar that runs continuously to show that work is going on.
    /// </summary>
    public class MarqueeProgressBarControl : ProgressBar
    {
        public MarqueeProgressBarControl()
        {
            Style = ProgressBarStyle.Marquee;
            MarqueeAnimationSpeed = 50;
        }
    }
}
