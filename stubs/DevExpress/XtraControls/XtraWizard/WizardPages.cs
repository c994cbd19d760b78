// Stand-in for the DevExpress controls (DevExpress.XtraWizard): the wizard pages and the events of page changes.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.XtraWizard
{
    public enum Direction { Forward, Backward }

    /// <summary>
    /// Valid starts true; a handler that refuses the page sets it false and may give ErrorText.
    /// </summary>
    public class WizardPageValidatingEventArgs : EventArgs
    {
        public WizardPageValidatingEventArgs(Direction direction)
        {
            Direction = direction;
            Valid = true;
        }

        public Direction Direction { get; private set; }

        public bool Valid { get; set; }

        public string ErrorText { get; set; }
    }

    public delegate void WizardPageValidatingEventHandler(object sender, WizardPageValidatingEventArgs e);

    /// <summary>
    /// Page is the page about to be shown; a handler may point it at another page or Cancel the change.
    /// </summary>
    public class WizardPageChangingEventArgs : CancelEventArgs
    {
        public WizardPageChangingEventArgs(BaseWizardPage prevPage, BaseWizardPage page, Direction direction)
        {
            PrevPage = prevPage;
            Page = page;
            Direction = direction;
        }

        public BaseWizardPage PrevPage { get; private set; }

        public BaseWizardPage Page { get; set; }

        public Direction Direction { get; private set; }
    }

    public delegate void WizardPageChangingEventHandler(object sender, WizardPageChangingEventArgs e);

    public class WizardPageChangedEventArgs : EventArgs
    {
        public WizardPageChangedEventArgs(BaseWizardPage prevPage, BaseWizardPage page, Direction direction)
        {
            PrevPage = prevPage;
            Page = page;
            Direction = direction;
        }

        public BaseWizardPage PrevPage { get; private set; }

        public BaseWizardPage Page { get; private set; }

        public Direction Direction { get; private set; }
    }

    public delegate void WizardPageChangedEventHandler(object sender, WizardPageChangedEventArgs e);

    public class BaseWizardPage : Panel
    {
        private bool allowBack = true;
        private bool allowNext = true;
        private bool allowCancel = true;

        public BaseWizardPage()
        {
            SetStyle(ControlStyles.ResizeRedraw, true);
            Visible = false;
        }

        public event WizardPageValidatingEventHandler PageValidating;

        internal WizardControl Owner { get; set; }

        public bool AllowBack
        {
            get { return allowBack; }
            set { allowBack = value; UpdateOwner(); }
        }

        public bool AllowNext
        {
            get { return allowNext; }
            set { allowNext = value; UpdateOwner(); }
        }

        public bool AllowCancel
        {
            get { return allowCancel; }
            set { allowCancel = value; UpdateOwner(); }
        }

        /// <summary>
        /// A page always takes the place its wizard gives it, whatever size designer code sets.
        /// </summary>
        protected override void SetBoundsCore(int x, int y, int width, int height, BoundsSpecified specified)
        {
            if (Owner != null)
            {
                Rectangle bounds = Owner.GetPageBounds(this);
                base.SetBoundsCore(bounds.X, bounds.Y, bounds.Width, bounds.Height, BoundsSpecified.All);
                return;
            }
            base.SetBoundsCore(x, y, width, height, specified);
        }

        internal WizardPageValidatingEventArgs RaisePageValidating(Direction direction)
        {
            WizardPageValidatingEventArgs e = new WizardPageValidatingEventArgs(direction);
            if (PageValidating != null)
            {
                PageValidating(this, e);
            }
            return e;
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            Invalidate();
            UpdateOwner();
        }

        protected void UpdateOwner()
        {
            if (Owner != null)
            {
                Owner.UpdateButtons();
                Owner.Invalidate();
            }
        }

        /// <summary>
        /// Draws a large title and, below it, the page's texts; used by the welcome and completion pages.
        /// </summary>
        protected void PaintTexts(Graphics g, string mainText, string proceedText)
        {
            Rectangle area = ClientRectangle;
            area.Inflate(-20, -15);
            using (Font title = new Font(Font.FontFamily, 14F, FontStyle.Bold))
            {
                TextRenderer.DrawText(g, Text, title, new Rectangle(area.X, area.Y, area.Width, 40), ForeColor, TextFormatFlags.WordBreak);
            }
            TextRenderer.DrawText(g, mainText, Font, new Rectangle(area.X, area.Y + 50, area.Width, area.Height - 100), ForeColor,
                TextFormatFlags.WordBreak);
            TextRenderer.DrawText(g, proceedText, Font, new Rectangle(area.X, area.Bottom - 40, area.Width, 40), ForeColor,
                TextFormatFlags.WordBreak | TextFormatFlags.Bottom);
        }
    }

    /// <summary>
    /// An inner page: the wizard shows its Text and DescriptionText in a header above it.
    /// </summary>
    public class WizardPage : BaseWizardPage
    {
        private string descriptionText;

        public string DescriptionText
        {
            get { return descriptionText; }
            set { descriptionText = value; UpdateOwner(); }
        }
    }

    public class WelcomeWizardPage : BaseWizardPage
    {
        private string introductionText;
        private string proceedText;

        public WelcomeWizardPage()
        {
            BackColor = SystemColors.Window;
        }

        public string IntroductionText
        {
            get { return introductionText; }
            set { introductionText = value; Invalidate(); }
        }

        public string ProceedText
        {
            get { return proceedText; }
            set { proceedText = value; Invalidate(); }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            PaintTexts(e.Graphics, introductionText, proceedText);
        }
    }

    public class CompletionWizardPage : BaseWizardPage
    {
        private string finishText;
        private string proceedText;

        public CompletionWizardPage()
        {
            BackColor = SystemColors.Window;
        }

        public string FinishText
        {
            get { return finishText; }
            set { finishText = value; Invalidate(); }
        }

        public string ProceedText
        {
            get { return proceedText; }
            set { proceedText = value; Invalidate(); }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            PaintTexts(e.Graphics, finishText, proceedText);
        }
    }
}
