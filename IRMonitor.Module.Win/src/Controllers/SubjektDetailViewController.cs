/*
 * Fills a Subjekt with data from the ARES register through an action shown on detail views of a
 * single subject whose DruhOsoby is 10. The handler first requires an IČ. It then asks ARESWrapper
 * for a key-value dictionary for that IČ within the view's session and copies the returned fields
 * into the subject and its address, creating the address when there is none. Message boxes report
 * success, an unknown IČ or a download error, and the wait cursor is reset afterwards in every
 * case.
 */
using System;
using System.Windows.Forms;
using DevExpress.ExpressApp;
using DevExpress.ExpressApp.Actions;
using DevExpress.Persistent.Base;
using IRMonitor.Module.Utilities;

namespace IRMonitor.Module.Win.Controllers
{
    public partial class SubjektDetailViewController : ViewController
    {
        public SubjektDetailViewController()
        {
            InitializeComponent();

            // Target required Views (via the TargetXXX properties) and create their Actions.
            RegisterActions(components);
        }

        private void saARES_Execute(object sender, SimpleActionExecuteEventArgs e)
        {
            // The cast relies on the action's targeting, which limits it to a single Subjekt in a
            // detail view.
            BusinessObjects.Subjekt s = (BusinessObjects.Subjekt)View.CurrentObject;
            if (StringHelper.IsNullOrEmpty(s.Ic))
            {
                DevExpress.XtraEditors.XtraMessageBox.Show("Zadejte IČ subjektu.", "Zadejte IČ", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;

            // The cast to ObjectSpace exposes the session that is handed to the wrapper.
            IRMonitor.JournalSync.ARESWrapper aw = new IRMonitor.JournalSync.ARESWrapper(s.Ic, ((DevExpress.ExpressApp.ObjectSpace)ObjectSpace).Session);
            try
            {
                System.Collections.Generic.Dictionary<string, string> dct = aw.DownloadByIC(true);

                // An IC key marks a found subject. Only keys present in the dictionary overwrite
                // fields, and fields without a returned key keep their current values.
                if (dct.ContainsKey("IC"))
                {
                    if (dct.ContainsKey("DIC"))
                        s.Dic = dct["DIC"];

                    if (dct.ContainsKey("NAZEV"))
                        s.NazevPrijmeni = dct["NAZEV"];

                    // The address is created in the subject's own session before any address field
                    // is written.
                    if (s.SubjektAdresa == null)
                        s.SubjektAdresa = new IRMonitor.Module.BusinessObjects.SubjektAdresa(s.Session);

                    if (dct.ContainsKey("ULICE"))
                        s.SubjektAdresa.Ulice = dct["ULICE"];

                    if (dct.ContainsKey("OBEC"))
                        s.SubjektAdresa.Mesto = dct["OBEC"];

                    if (dct.ContainsKey("PSC"))
                        s.SubjektAdresa.Psc = dct["PSC"];

                    if (dct.ContainsKey("STAT"))
                        s.SubjektAdresa.Zeme = dct["STAT"];

                    s.SubjektAdresa.Zeme = "Česká republika";

                    if (dct.ContainsKey("RC"))
                        s.Rc = dct["RC"];

                    if (dct.ContainsKey("CISLODOMOVNI"))
                        s.SubjektAdresa.CisloPopisne = dct["CISLODOMOVNI"];


                    // When RCAUTO is "1", the success message also asks the user to check the
                    // automatically supplied RC before saving.
                    if (dct.ContainsKey("RCAUTO") && dct["RCAUTO"] == "1")
                        DevExpress.XtraEditors.XtraMessageBox.Show("Údaje subjektu byly úspěšně zaktualizovány.\r\nRodné číslo subjektu bylo strojově doplněno a nemusí odpovídat skutečnosti. Prosím ověřte rodné číslo subjektu před uložením záznamu.", "Údaje zaktualizovány", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    else
                        DevExpress.XtraEditors.XtraMessageBox.Show("Údaje subjektu byly úspěšně zaktualizovány.", "Údaje zaktualizovány", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {
                    // Without an IC key, an EX key carries the error text that is shown to the
                    // user. Without either key, the IČ is reported as not found in ARES.
                    if (!dct.ContainsKey("EX"))
                        DevExpress.XtraEditors.XtraMessageBox.Show("Subjekt s tímto IČ v databázi ARES neexistuje.", "Subjekt neexistuje", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    else
                        DevExpress.XtraEditors.XtraMessageBox.Show("Při stahování dat z ARES došlo k chybě:\r\n\r\n" + dct["EX"], "Chyba při stahování dat", MessageBoxButtons.OK, MessageBoxIcon.Error);

                }
            }
            catch (Exception ex)
            {
                // Exceptions from the download or from copying the fields are shown as a message
                // instead of being passed on.
                DevExpress.XtraEditors.XtraMessageBox.Show(ex.Message, "Chyba při stahování dat", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                System.Windows.Forms.Cursor.Current = Cursors.Default;
            }
        }
    }
}
