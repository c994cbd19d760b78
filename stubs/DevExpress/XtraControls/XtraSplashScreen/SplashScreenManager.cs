// Stand-in for the DevExpress controls (DevExpress.XtraSplashScreen): shows a wait form while the caller works.
// The form lives on the caller's thread and repaints at each caption or description change.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraWaitForm;

namespace DevExpress.XtraSplashScreen
{
    public class SplashFormProperties
    {
        public SplashFormProperties()
        {
        }

        public SplashFormProperties(Form parentForm, bool useFadeIn, bool useFadeOut)
        {
            ParentForm = parentForm;
            UseFadeIn = useFadeIn;
            UseFadeOut = useFadeOut;
        }

        public Form ParentForm { get; set; }

        /// <summary>
        /// UseFadeIn and UseFadeOut are stored but never read in this stub, so the wait form
        /// appears and closes at once, unlike DevExpress, which fades the form in and out when they
        /// are set.
        /// </summary>
        public bool UseFadeIn { get; set; }

        public bool UseFadeOut { get; set; }
    }

    public class SplashScreenManager : Component
    {
        private readonly Type formType;
        private readonly SplashFormProperties properties;
        private Form form;

        public SplashScreenManager(Type splashFormType, SplashFormProperties properties)
        {
            formType = splashFormType;
            this.properties = properties ?? new SplashFormProperties();
        }

        public bool IsSplashFormVisible
        {
            get { return form != null && !form.IsDisposed && form.Visible; }
        }

        public void ShowWaitForm()
        {
            if (IsSplashFormVisible)
            {
                return;
            }
            form = (Form)Activator.CreateInstance(formType);
            form.TopMost = true;
            form.StartPosition = FormStartPosition.Manual;
            Rectangle area = properties.ParentForm != null && properties.ParentForm.Visible
                ? properties.ParentForm.Bounds
                : Screen.PrimaryScreen.WorkingArea;
            form.Location = new Point(area.Left + (area.Width - form.Width) / 2, area.Top + (area.Height - form.Height) / 2);
            form.Show();
            Refresh();
        }

        public void SetWaitFormCaption(string caption)
        {
            WaitForm waitForm = form as WaitForm;
            if (waitForm != null && !waitForm.IsDisposed)
            {
                waitForm.SetCaption(caption);
                Refresh();
            }
        }

        public void SetWaitFormDescription(string description)
        {
            WaitForm waitForm = form as WaitForm;
            if (waitForm != null && !waitForm.IsDisposed)
            {
                waitForm.SetDescription(description);
                Refresh();
            }
        }

        public void CloseWaitForm()
        {
            if (form != null)
            {
                form.Close();
                form.Dispose();
                form = null;
            }
        }

        private void Refresh()
        {
            if (form != null && !form.IsDisposed)
            {
                form.Refresh();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                CloseWaitForm();
            }
            base.Dispose(disposing);
        }
    }
}
