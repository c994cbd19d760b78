// Stand-in for the DevExpress.XtraEditors controls the program uses: each derives from the nearest
// Windows Forms control and does that control's work.
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public class XtraForm : Form { }

    public class LabelControl : Label
    {
        public LabelControl() { AutoSize = true; }
    }

    /// <summary>A progress bar whose EditValue is kept within Minimum..Maximum.</summary>
    public class ProgressBarControl : ProgressBar
    {
        public ProgressBarControl() { Properties = new RepositoryItemProgressBar(this); }

        public RepositoryItemProgressBar Properties { get; private set; }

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
    /// <summary>The settings of a ProgressBarControl.</summary>
    public class RepositoryItemProgressBar
    {
        readonly ProgressBar owner;
        internal RepositoryItemProgressBar(ProgressBar owner) { this.owner = owner; }

        public int Maximum
        {
            get { return owner.Maximum; }
            set { owner.Maximum = Math.Max(value, owner.Minimum); }
        }
    }
}
