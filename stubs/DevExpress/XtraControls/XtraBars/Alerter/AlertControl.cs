// Stand-in for the DevExpress controls (DevExpress.XtraBars.Alerter): small notice windows that appear above the
// taskbar corner and close by themselves after AutoFormDelay milliseconds or when clicked.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.XtraBars.Alerter
{
    public class AlertInfo
    {
        public AlertInfo(string caption, string text, Image image)
        {
            Caption = caption;
            Text = text;
            Image = image;
        }

        public string Caption { get; set; }

        public string Text { get; set; }

        public Image Image { get; set; }
    }

    public class AlertControl : Component
    {
        public AlertControl()
        {
            AutoFormDelay = 7000;
        }

        /// <summary>
        /// With true the window grows to fit the whole text.
        /// </summary>
        public bool AutoHeight { get; set; }

        public int AutoFormDelay { get; set; }

        public void Show(Form owner, AlertInfo info)
        {
            AlertForm form = new AlertForm(info, AutoHeight, AutoFormDelay);
            if (owner != null)
            {
                form.Owner = owner;
            }
            form.Show();
        }

        private class AlertForm : Form
        {
            private const int FormWidth = 300;
            private static readonly List<AlertForm> Open = new List<AlertForm>();
            private readonly AlertInfo info;
            private readonly Timer timer = new Timer();

            public AlertForm(AlertInfo info, bool autoHeight, int delay)
            {
                this.info = info;
                FormBorderStyle = FormBorderStyle.None;
                ShowInTaskbar = false;
                TopMost = true;
                StartPosition = FormStartPosition.Manual;
                BackColor = SystemColors.Info;
                SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint, true);
                int height = 90;
                if (autoHeight)
                {
                    using (Graphics g = CreateGraphics())
                    {
                        height = Math.Max(height, 34 + TextRenderer.MeasureText(g, info.Text ?? string.Empty, Font,
                            new Size(TextWidth, int.MaxValue), TextFormatFlags.WordBreak).Height + 10);
                    }
                }
                Size = new Size(FormWidth, height);
                Rectangle area = Screen.PrimaryScreen.WorkingArea;
                int bottom = area.Bottom - 8;
                foreach (AlertForm other in Open)
                {
                    bottom = Math.Min(bottom, other.Top - 6);
                }
                Location = new Point(area.Right - FormWidth - 8, Math.Max(area.Top, bottom - height));
                Open.Add(this);
                timer.Interval = Math.Max(1, delay);
                timer.Tick += delegate { Close(); };
                timer.Start();
                // A click anywhere on the window closes it in this stub, and AlertControl here
                // exposes no events at all; the DevExpress AlertControl raises events such as
                // AlertClick when an alert is clicked.
                Click += delegate { Close(); };
            }

            private static int TextWidth
            {
                get { return FormWidth - 56; }
            }

            protected override bool ShowWithoutActivation
            {
                get { return true; }
            }

            protected override void OnPaint(PaintEventArgs e)
            {
                base.OnPaint(e);
                Graphics g = e.Graphics;
                g.DrawRectangle(SystemPens.ControlDark, 0, 0, Width - 1, Height - 1);
                if (info.Image != null)
                {
                    g.DrawImage(info.Image, new Rectangle(10, 10, 32, 32));
                }
                using (Font bold = new Font(Font, FontStyle.Bold))
                {
                    TextRenderer.DrawText(g, info.Caption, bold, new Rectangle(48, 8, TextWidth, 20), SystemColors.InfoText,
                        TextFormatFlags.EndEllipsis);
                }
                TextRenderer.DrawText(g, info.Text, Font, new Rectangle(48, 28, TextWidth, Height - 34), SystemColors.InfoText,
                    TextFormatFlags.WordBreak);
            }

            protected override void OnFormClosed(FormClosedEventArgs e)
            {
                Open.Remove(this);
                timer.Dispose();
                base.OnFormClosed(e);
            }
        }
    }
}
