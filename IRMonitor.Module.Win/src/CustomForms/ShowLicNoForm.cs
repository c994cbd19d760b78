using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace IRMonitor.Module.Win.CustomForms {
    /// <summary>
    /// Ukáže licenční číslo v poli, odkud jde zkopírovat.
    /// </summary>
    public class ShowLicNoForm : XtraForm {
        public ShowLicNoForm(string cisloLicence) {
            Text = "Licenční číslo";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = MaximizeBox = false;
            ClientSize = new Size(360, 75);
            TextBox txtCislo = new TextBox();
            txtCislo.ReadOnly = true;
            txtCislo.Text = cisloLicence;
            txtCislo.Bounds = new Rectangle(12, 12, 336, 20);
            SimpleButton btnOk = new SimpleButton();
            btnOk.Text = "OK";
            btnOk.DialogResult = DialogResult.OK;
            btnOk.Bounds = new Rectangle(273, 42, 75, 25);
            Controls.AddRange(new Control[] { txtCislo, btnOk });
            AcceptButton = CancelButton = btnOk;
        }

        public static void DisplayMessage(string cisloLicence) {
            using (ShowLicNoForm form = new ShowLicNoForm(cisloLicence)) {
                form.ShowDialog();
            }
        }
    }
}
