using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using IRMonitor.ApplicationCore;

namespace IRMonitor.JournalSync.CustomForms {
    /// <summary>
    /// Průběh automatické aktualizace dat: stav, popis a procenta, jak je hlásí WSJournalSynchronizer.SyncAllIRs.
    /// </summary>
    public class SyncWaitForm : XtraForm, IWaitFormStatus {
        private LabelControl lblStatus = new LabelControl();
        private LabelControl lblDescription = new LabelControl();
        private ProgressBarControl pbProgress = new ProgressBarControl();

        public SyncWaitForm() {
            this.Text = "Aktualizace dat";
            this.ClientSize = new Size(384, 90);
            this.ControlBox = false;
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.TopMost = true;
            lblStatus.Location = new Point(12, 12);
            lblStatus.AutoSize = true;
            lblStatus.Text = "Stahování nových událostí insolvenčních řízení...";
            lblDescription.Location = new Point(12, 34);
            lblDescription.AutoSize = true;
            pbProgress.Location = new Point(12, 58);
            pbProgress.Size = new Size(360, 20);
            this.Controls.AddRange(new Control[] { lblStatus, lblDescription, pbProgress });
        }

        public void SetStatus(string s) {
            lblStatus.Text = s;
        }

        public void SetDescription(string s) {
            lblDescription.Text = s;
        }

        public void SetPercentage(int value) {
            pbProgress.EditValue = value;
        }
    }
}
