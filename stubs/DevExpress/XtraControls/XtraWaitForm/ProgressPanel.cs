// Stand-in for the DevExpress controls (DevExpress.XtraWaitForm): a panel with a turning wait indicator, a caption
// and a description, and the wait form built from it.
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;

namespace DevExpress.XtraWaitForm
{
    public class ProgressPanel : Control
    {
        private readonly Timer timer = new Timer();
        private readonly AppearanceObject appearance = new AppearanceObject();
        private readonly AppearanceObject appearanceCaption = new AppearanceObject();
        private readonly AppearanceObject appearanceDescription = new AppearanceObject();
        private string caption = "Please Wait";
        private string description = "Loading ...";
        private int angle;

        public ProgressPanel()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer
                | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint, true);
            // This look-and-feel object is created but never read while painting in this stub,
            // unlike DevExpress, where the panel's LookAndFeel decides the skin it is drawn with.
            LookAndFeel = new UserLookAndFeel();
            appearance.Changed += delegate
            {
                if (appearance.Options.UseBackColor)
                {
                    BackColor = appearance.BackColor;
                }
                Invalidate();
            };
            appearanceCaption.Changed += delegate { Invalidate(); };
            appearanceDescription.Changed += delegate { Invalidate(); };
            timer.Interval = 80;
            timer.Tick += delegate
            {
                angle = (angle + 30) % 360;
                Invalidate();
            };
        }

        public AppearanceObject Appearance
        {
            get { return appearance; }
        }

        public AppearanceObject AppearanceCaption
        {
            get { return appearanceCaption; }
        }

        public AppearanceObject AppearanceDescription
        {
            get { return appearanceDescription; }
        }

        public UserLookAndFeel LookAndFeel { get; private set; }

        public string Caption
        {
            get { return caption; }
            set { caption = value; Invalidate(); Update(); }
        }

        public string Description
        {
            get { return description; }
            set { description = value; Invalidate(); Update(); }
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            timer.Enabled = Visible;
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            timer.Enabled = Visible;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                timer.Dispose();
            }
            base.Dispose(disposing);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            g.SmoothingMode = SmoothingMode.AntiAlias;
            int size = Math.Min(32, Math.Max(8, ClientSize.Height - 8));
            Rectangle wheel = new Rectangle(6, (ClientSize.Height - size) / 2, size, size);
            // Twelve spokes; the one at the current angle is darkest and the rest fade behind it.
            for (int i = 0; i < 12; i++)
            {
                int alpha = 255 - 18 * ((angle / 30 - i + 12) % 12);
                double radians = (i * 30 - 90) * Math.PI / 180;
                float cx = wheel.X + size / 2f, cy = wheel.Y + size / 2f;
                using (Pen pen = new Pen(Color.FromArgb(alpha, Color.SteelBlue), Math.Max(2, size / 10f)))
                {
                    pen.StartCap = LineCap.Round;
                    pen.EndCap = LineCap.Round;
                    g.DrawLine(pen, cx + (float)Math.Cos(radians) * size / 4f, cy + (float)Math.Sin(radians) * size / 4f,
                        cx + (float)Math.Cos(radians) * size / 2f, cy + (float)Math.Sin(radians) * size / 2f);
                }
            }
            int x = wheel.Right + 10;
            Font captionFont = appearanceCaption.Options.UseFont ? appearanceCaption.Font : new Font(Font.FontFamily, 12F);
            Font descriptionFont = appearanceDescription.Options.UseFont ? appearanceDescription.Font : Font;
            try
            {
                int captionHeight = captionFont.Height, descriptionHeight = descriptionFont.Height;
                int top = (ClientSize.Height - captionHeight - descriptionHeight - 4) / 2;
                // Both texts are drawn in the control's ForeColor, and neither appearance supplies
                // a text color in this stub, unlike DevExpress, where AppearanceCaption and
                // AppearanceDescription also set the color of the caption and the description.
                TextRenderer.DrawText(g, caption, captionFont, new Point(x, top), ForeColor);
                TextRenderer.DrawText(g, description, descriptionFont, new Point(x, top + captionHeight + 4), ForeColor);
            }
            finally
            {
                if (!appearanceCaption.Options.UseFont)
                {
                    captionFont.Dispose();
                }
            }
        }
    }

    /// <summary>
    /// A small borderless form that shows that work is in progress.
    /// </summary>
    public class WaitForm : Form
    {
        public WaitForm()
        {
            FormBorderStyle = FormBorderStyle.None;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.Manual;
            ClientSize = new Size(246, 73);
            BackColor = SystemColors.Window;
        }

        public virtual void SetCaption(string caption)
        {
        }

        public virtual void SetDescription(string description)
        {
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            e.Graphics.DrawRectangle(SystemPens.ControlDark, 0, 0, ClientSize.Width - 1, ClientSize.Height - 1);
        }
    }

    public class DemoWaitForm : WaitForm
    {
        private readonly ProgressPanel progressPanel = new ProgressPanel();

        public DemoWaitForm()
        {
            progressPanel.Dock = DockStyle.Fill;
            Padding = new Padding(2);
            Controls.Add(progressPanel);
        }

        public override void SetCaption(string caption)
        {
            progressPanel.Caption = caption;
        }

        public override void SetDescription(string description)
        {
            progressPanel.Description = description;
        }
    }
}
