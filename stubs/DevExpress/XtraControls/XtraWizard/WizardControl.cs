// Stand-in for the DevExpress controls (DevExpress.XtraWizard.WizardControl): shows its pages one at a time with
// Back, Next/Finish and Cancel buttons. Moving on validates the page (PageValidating), then raises
// SelectedPageChanging (which may redirect or cancel) and, once the page shows, SelectedPageChanged.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.XtraWizard
{
    public class WizardPageCollection : IEnumerable<BaseWizardPage>
    {
        private readonly List<BaseWizardPage> pages = new List<BaseWizardPage>();
        private readonly WizardControl owner;

        internal WizardPageCollection(WizardControl owner)
        {
            this.owner = owner;
        }

        public int Count
        {
            get { return pages.Count; }
        }

        public BaseWizardPage this[int index]
        {
            get { return pages[index]; }
        }

        public void AddRange(BaseWizardPage[] newPages)
        {
            foreach (BaseWizardPage page in newPages)
            {
                if (!pages.Contains(page))
                {
                    pages.Add(page);
                    owner.AttachPage(page);
                }
            }
        }

        public int IndexOf(BaseWizardPage page)
        {
            return pages.IndexOf(page);
        }

        public IEnumerator<BaseWizardPage> GetEnumerator()
        {
            return pages.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return pages.GetEnumerator();
        }
    }

    public class WizardControl : Control, ISupportInitialize
    {
        private const int HeaderHeight = 62;
        private const int ButtonBarHeight = 46;

        private readonly WizardPageCollection pages;
        private readonly Button backButton = new Button();
        private readonly Button nextButton = new Button();
        private readonly Button cancelButton = new Button();
        private BaseWizardPage selectedPage;
        private string nextText = "&Next >";
        private string previousText = "< &Back";
        private string finishText = "&Finish";
        private string cancelText = "Cancel";

        public WizardControl()
        {
            pages = new WizardPageCollection(this);
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint, true);
            foreach (Button button in new Button[] { backButton, nextButton, cancelButton })
            {
                button.Size = new Size(85, 25);
                Controls.Add(button);
            }
            backButton.Click += delegate { MoveBack(); };
            nextButton.Click += delegate { MoveNextOrFinish(); };
            cancelButton.Click += delegate { CancelWizard(); };
            UpdateButtons();
        }

        public event WizardPageChangingEventHandler SelectedPageChanging;

        public event WizardPageChangedEventHandler SelectedPageChanged;

        public event CancelEventHandler FinishClick;

        public event CancelEventHandler CancelClick;

        public WizardPageCollection Pages
        {
            get { return pages; }
        }

        public string NextText
        {
            get { return nextText; }
            set { nextText = value; UpdateButtons(); }
        }

        public string PreviousText
        {
            get { return previousText; }
            set { previousText = value; UpdateButtons(); }
        }

        public string FinishText
        {
            get { return finishText; }
            set { finishText = value; UpdateButtons(); }
        }

        public string CancelText
        {
            get { return cancelText; }
            set { cancelText = value; UpdateButtons(); }
        }

        /// <summary>
        /// Setting a page from code changes to it without validating the current page; the changing and
        /// changed events are raised as for the buttons.
        /// </summary>
        public BaseWizardPage SelectedPage
        {
            get { return selectedPage; }
            set
            {
                if (value == null || value == selectedPage)
                {
                    return;
                }
                Direction direction = pages.IndexOf(value) >= pages.IndexOf(selectedPage) ? Direction.Forward : Direction.Backward;
                ChangePage(value, direction);
            }
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        internal void AttachPage(BaseWizardPage page)
        {
            page.Owner = this;
            if (!Controls.Contains(page))
            {
                Controls.Add(page);
            }
            if (selectedPage == null)
            {
                ShowPage(page);
            }
            else
            {
                page.Visible = false;
                UpdateButtons();
            }
        }

        private bool IsLastPage
        {
            get { return selectedPage != null && pages.IndexOf(selectedPage) == pages.Count - 1; }
        }

        /// <summary>
        /// Next and Finish raise no NextClick event in this stub, and Back raises no PrevClick
        /// event, unlike DevExpress, where handlers of those events can set Handled to stop the
        /// button's move.
        /// </summary>
        private void MoveNextOrFinish()
        {
            if (selectedPage == null || !ValidatePage(Direction.Forward))
            {
                return;
            }
            if (IsLastPage)
            {
                CancelEventArgs e = new CancelEventArgs();
                if (FinishClick != null)
                {
                    FinishClick(this, e);
                }
                if (!e.Cancel)
                {
                    CloseForm();
                }
                return;
            }
            ChangePage(pages[pages.IndexOf(selectedPage) + 1], Direction.Forward);
        }

        private void MoveBack()
        {
            int index = pages.IndexOf(selectedPage);
            if (index <= 0 || !ValidatePage(Direction.Backward))
            {
                return;
            }
            ChangePage(pages[index - 1], Direction.Backward);
        }

        private void CancelWizard()
        {
            CancelEventArgs e = new CancelEventArgs();
            if (CancelClick != null)
            {
                CancelClick(this, e);
            }
            if (!e.Cancel)
            {
                CloseForm();
            }
        }

        private void CloseForm()
        {
            Form form = FindForm();
            if (form != null)
            {
                form.Close();
            }
        }

        /// <summary>
        /// Asks the current page; a refused page stays and its error text is shown.
        /// </summary>
        private bool ValidatePage(Direction direction)
        {
            WizardPageValidatingEventArgs e = selectedPage.RaisePageValidating(direction);
            if (!e.Valid && !string.IsNullOrEmpty(e.ErrorText))
            {
                MessageBox.Show(FindForm(), e.ErrorText, selectedPage.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            return e.Valid;
        }

        private void ChangePage(BaseWizardPage target, Direction direction)
        {
            BaseWizardPage previous = selectedPage;
            WizardPageChangingEventArgs changing = new WizardPageChangingEventArgs(previous, target, direction);
            if (SelectedPageChanging != null)
            {
                SelectedPageChanging(this, changing);
            }
            if (changing.Cancel || changing.Page == null)
            {
                return;
            }
            ShowPage(changing.Page);
            if (SelectedPageChanged != null)
            {
                SelectedPageChanged(this, new WizardPageChangedEventArgs(previous, changing.Page, direction));
            }
        }

        private void ShowPage(BaseWizardPage page)
        {
            BaseWizardPage previous = selectedPage;
            selectedPage = page;
            page.Bounds = GetPageBounds(page);
            page.Visible = true;
            page.BringToFront();
            if (previous != null && previous != page)
            {
                previous.Visible = false;
            }
            UpdateButtons();
            Invalidate();
            // Paint the new page now: the code behind a page often works on the UI thread right after.
            Update();
        }

        internal void UpdateButtons()
        {
            backButton.Text = previousText;
            cancelButton.Text = cancelText;
            nextButton.Text = IsLastPage ? finishText : nextText;
            int index = selectedPage == null ? -1 : pages.IndexOf(selectedPage);
            backButton.Visible = index > 0;
            backButton.Enabled = index > 0 && selectedPage.AllowBack;
            nextButton.Enabled = selectedPage != null && selectedPage.AllowNext;
            cancelButton.Enabled = selectedPage == null || selectedPage.AllowCancel;
        }

        internal Rectangle GetPageBounds(BaseWizardPage page)
        {
            int top = page is WizardPage ? HeaderHeight : 0;
            return new Rectangle(0, top, ClientSize.Width, Math.Max(0, ClientSize.Height - ButtonBarHeight - top));
        }

        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            foreach (BaseWizardPage page in pages)
            {
                page.Bounds = GetPageBounds(page);
            }
            int y = ClientSize.Height - ButtonBarHeight + (ButtonBarHeight - cancelButton.Height) / 2;
            cancelButton.Location = new Point(ClientSize.Width - cancelButton.Width - 12, y);
            nextButton.Location = new Point(cancelButton.Left - nextButton.Width - 12, y);
            backButton.Location = new Point(nextButton.Left - backButton.Width - 6, y);
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            PerformLayout();
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            PerformLayout();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            int barTop = ClientSize.Height - ButtonBarHeight;
            g.DrawLine(SystemPens.ControlDark, 0, barTop, ClientSize.Width, barTop);
            WizardPage page = selectedPage as WizardPage;
            if (page == null)
            {
                return;
            }
            g.FillRectangle(SystemBrushes.Window, 0, 0, ClientSize.Width, HeaderHeight);
            g.DrawLine(SystemPens.ControlDark, 0, HeaderHeight - 1, ClientSize.Width, HeaderHeight - 1);
            using (Font bold = new Font(Font, FontStyle.Bold))
            {
                TextRenderer.DrawText(g, page.Text, bold, new Rectangle(15, 10, ClientSize.Width - 30, 18), SystemColors.WindowText,
                    TextFormatFlags.EndEllipsis);
            }
            TextRenderer.DrawText(g, page.DescriptionText, Font, new Rectangle(30, 30, ClientSize.Width - 45, HeaderHeight - 32),
                SystemColors.WindowText, TextFormatFlags.WordBreak);
        }
    }
}
