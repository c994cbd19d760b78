using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using IRMonitor.SubjectCheck;

namespace IRMonitor.Module.Win.CustomForms {
    /// <summary>
    /// Údržba systému: nabízí jen údržbu, kterou program má, tj. odstranění záznamu o probíhající kontrole
    /// subjektů, který v databázi zůstal po pádu aplikace (SubjectChecker.CleanSyncActivity; bez něj kontrola
    /// hlásí "Kontrola subjektů již probíhá").
    /// </summary>
    public class UdrzbaForm : XtraForm {
        private SimpleButton btnVycistitKontrolu;

        public UdrzbaForm() {
            Text = "Údržba systému";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = MaximizeBox = false;
            ClientSize = new Size(470, 130);
            LabelControl popis = new LabelControl();
            popis.Text = "Zůstane-li po pádu aplikace v databázi záznam o probíhající kontrole\r\nsubjektů, nová kontrola se nespustí. Tlačítkem záznam odstraníte.";
            popis.Location = new Point(12, 12);
            btnVycistitKontrolu = new SimpleButton();
            btnVycistitKontrolu.Text = "Odstranit záznam o probíhající kontrole subjektů";
            btnVycistitKontrolu.Bounds = new Rectangle(12, 60, 446, 25);
            btnVycistitKontrolu.Click += btnVycistitKontrolu_Click;
            SimpleButton btnZavrit = new SimpleButton();
            btnZavrit.Text = "Zavřít";
            btnZavrit.DialogResult = DialogResult.OK;
            btnZavrit.Bounds = new Rectangle(383, 95, 75, 25);
            Controls.AddRange(new Control[] { popis, btnVycistitKontrolu, btnZavrit });
            CancelButton = btnZavrit;
        }

        private void btnVycistitKontrolu_Click(object sender, EventArgs e) {
            SubjectChecker.CleanSyncActivity();
            XtraMessageBox.Show("Záznam o probíhající kontrole subjektů byl odstraněn.", Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
    }
}
