using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace IRMonitor.JournalSync.CustomForms {
    /// <summary>
    /// Detailní log aktualizace dat: čas, ikona a text každé položky logu.
    /// </summary>
    public class LogDetailForm : XtraForm {
        private ListView lvLog = new ListView();

        public LogDetailForm(List<WSJournalSynchronizer.LogItem> items) {
            this.Text = "Detailní log aktualizace dat";
            this.ClientSize = new Size(600, 300);
            this.StartPosition = FormStartPosition.CenterParent;

            lvLog.Dock = DockStyle.Fill;
            lvLog.View = View.Details;
            lvLog.FullRowSelect = true;
            lvLog.SmallImageList = new ImageList();
            lvLog.SmallImageList.Images.Add(MessageBoxIcon.Error.ToString(), SystemIcons.Error);
            lvLog.SmallImageList.Images.Add(MessageBoxIcon.Warning.ToString(), SystemIcons.Warning);
            lvLog.SmallImageList.Images.Add(MessageBoxIcon.Information.ToString(), SystemIcons.Information);
            lvLog.Columns.Add("Čas", 140);
            lvLog.Columns.Add("Zpráva", 440);
            foreach (var item in items) {
                var row = new ListViewItem(item.Date.ToString("G"), item.Icon.ToString());
                row.SubItems.Add(item.Message.Replace("\r\n", " "));
                lvLog.Items.Add(row);
            }
            if (items.Count == 0) {
                lvLog.Items.Add(new ListViewItem(new string[] { String.Empty, "Od spuštění aplikace neproběhla žádná aktualizace dat." }));
            }
            this.Controls.Add(lvLog);
        }

        public static void ShowLogDetailForm(List<WSJournalSynchronizer.LogItem> items) {
            using (LogDetailForm form = new LogDetailForm(items)) {
                form.ShowDialog();
            }
        }
    }
}
