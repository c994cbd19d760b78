// Stand-in for the DevExpress form, progress bar and message box (DevExpress.XtraEditors): each derives
// from the nearest Windows Forms control and does that control's work.
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public class XtraForm : Form
    {
        /// <summary>
        /// A modal form that ends through its DialogResult closes with CloseReason.None, as in Windows Forms (Mono
        /// reports UserClosing).
        /// </summary>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            if (Modal && DialogResult != DialogResult.None && e.CloseReason == CloseReason.UserClosing)
            {
                FormClosingEventArgs args = new FormClosingEventArgs(CloseReason.None, e.Cancel);
                base.OnFormClosing(args);
                e.Cancel = args.Cancel;
                return;
            }
            base.OnFormClosing(e);
        }
    }

    /// <summary>A progress bar whose EditValue is kept within Minimum..Maximum.</summary>
    public class ProgressBarControl : ProgressBar
    {
        private readonly RepositoryItemProgressBar properties = new RepositoryItemProgressBar();

        public ProgressBarControl()
        {
            properties.PropertiesChanged += delegate { Maximum = Math.Max(properties.Maximum, Minimum); };
        }

        public RepositoryItemProgressBar Properties
        {
            get { return properties; }
        }

        public object EditValue
        {
            get { return Value; }
            set { Value = Math.Max(Minimum, Math.Min(Maximum, value == null ? 0 : Convert.ToInt32(value))); }
        }
    }

    public static class XtraMessageBox
    {
        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            return MessageBox.Show(text, caption, buttons, icon);
        }
    }
}

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItemProgressBar : RepositoryItem
    {
        private int maximum = 100;

        public int Maximum
        {
            get { return maximum; }
            set { maximum = value; OnPropertiesChanged(); }
        }
    }
}
