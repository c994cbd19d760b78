/*
 * Adds the toolbar actions of the subject (Subjekt) list view, whose setup and event wiring sit in
 * the designer part: check all subjects, import from a file, express import, delete all subjects
 * and download register data for the selected subjects. On activation the controller defers UI
 * changes until the view's controls exist, then hides organisational unit columns unless the
 * license allows them and adds group separators to chosen main menu items. Actions that change
 * stored data reload the list afterwards, through ObjectSpace.Refresh or the frame's
 * RefreshAction.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.Data;
using DevExpress.ExpressApp;
using DevExpress.ExpressApp.Actions;
using DevExpress.ExpressApp.Templates;
using DevExpress.ExpressApp.Win.Editors;
using DevExpress.Xpo;
using DevExpress.XtraBars;
using IRMonitor.ApplicationCore;
using IRMonitor.JournalSync;
using IRMonitor.Module.BusinessObjects;
using IRMonitor.Module.Win.Properties;
using IRMonitor.SubjectCheck;
using TorvoVan.LS.Client.Helpers;
using DevExpress.ExpressApp.Win;
using DevExpress.XtraWaitForm;
using DevExpress.XtraSplashScreen;
using IRMonitor.Module.Win.CustomForms;
using DevExpress.ExpressApp.Win.Controls;
using DevExpress.ExpressApp.SystemModule;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;

namespace IRMonitor.Module.Win.Controllers
{
    public partial class SubjektListViewController : ViewController
    {
        public SubjektListViewController()
        {
            InitializeComponent();
            RegisterActions(components);
        }

        private void SubjektListViewController_Activated(object sender, EventArgs e)
        {
            // The grid editor and the bar manager only exist once the view's controls are created,
            // so both UI adjustments wait for this event.
            View.ControlsCreated += View_ControlsCreated;
        }

        private void View_ControlsCreated(object sender, EventArgs e) {
            #region Organizační jednotky
            // Any value other than "1", including a missing parameter, counts as disabled and
            // hides the columns.
            if (ClientLicenseHelper.GetParameterValue("OU_ENABLED") != "1") {
                var gridListEditor = ((ListView)View).Editor as GridListEditor;
                if (gridListEditor != null) {
                    var gridView = gridListEditor.GridView;
                    if (gridView != null) {
                        foreach (GridColumn gridColumn in gridView.Columns) {
                            // A case-insensitive substring match, so nested paths such as
                            // "OrganizacniJednotka.Nazev" are hidden as well as the direct
                            // property.
                            if (gridColumn.FieldName.IndexOf("OrganizacniJednotka", StringComparison.CurrentCultureIgnoreCase) > -1) {
                                gridColumn.Visible                       = false;
                                // Turning off show/hide and the customization form entry keeps the
                                // user from bringing the hidden column back.
                                gridColumn.OptionsColumn.AllowShowHide   = false;
                                gridColumn.OptionsColumn.ShowInCustomizationForm = false;                                
                            }
                        }
                    }
                }
            }
            #endregion

            #region Přejmenování akcí v hlavním menu

            // The template may not expose a bar manager; then only the separators are skipped,
            // since the column hiding above has already run.
            var container = ( Frame.Template as IBarManagerHolder );

            if ( container == null || container.BarManager == null ) {
                return;
            }

            foreach ( BarItem barItem in container.BarManager.Items ) {
                foreach ( BarItemLink barItemLink in barItem.Links ) {
                    // Captions are compared ignoring case; BeginGroup draws a separator in front
                    // of each matching link.
                    if ( String.Compare( barItemLink.Caption, "Aktualizovat data", true ) == 0 || String.Compare( barItemLink.Caption, "Zálohovat databázi", true ) == 0 || String.Compare( barItemLink.Caption, "Odstranit všechny subjekty", true ) == 0 || String.Compare( barItemLink.Caption, "Expresní import", true ) == 0 || String.Compare( barItemLink.Caption, "Nápověda", true ) == 0 || String.Compare( barItemLink.Caption, "Moje filtry", true ) == 0 ) {
                        barItemLink.BeginGroup = true;
                    }

                }       
            }

            #endregion
        }

        private void saCheckSubjects_Execute(object sender, SimpleActionExecuteEventArgs e) {
            SubjectChecker.Instance.StartCheckAllSubjects(true);
        }

        private void saImport_Execute(object sender, SimpleActionExecuteEventArgs e) {
            using (var impF = new ImportForm())
            {
                // The list is reloaded only when the dialog ends with OK, so a cancelled import
                // leaves the view as it was.
                if (impF.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    base.ObjectSpace.Refresh();
                }
            }
        }

        private void saDeleteAllSubjects_Execute(object sender, SimpleActionExecuteEventArgs e) {
            // The wait form stays up during the bulk delete; the finally block closes it even when
            // a query throws.
            using (var splashScreenManager = new SplashScreenManager(typeof(DemoWaitForm), new SplashFormProperties(null, false, true))) {
                splashScreenManager.ShowWaitForm();
                splashScreenManager.SetWaitFormCaption("Mazání událostí");
                splashScreenManager.SetWaitFormDescription("Prosím čekejte...");

                try {
                    // A separate object space runs the raw SQL, so the view's own object space
                    // only sees the result after the refresh below.
                    using (var objectSpace = (ObjectSpace)ApplicationCore.ApplicationCore.Instance.CreateObjectSpace()) {
                        // Tables are emptied as events, records, subjects, then addresses;
                        // addresses go after Subjekt, which references them through SubjektAdresa.
                        objectSpace.Session.ExecuteQuery("DELETE FROM SubjektZaznamUdalost");
                        objectSpace.Session.ExecuteQuery("DELETE FROM SubjektZaznam");
                        splashScreenManager.SetWaitFormCaption("Mazání subjektů");
                        objectSpace.Session.ExecuteQuery("DELETE FROM Subjekt");
                        splashScreenManager.SetWaitFormCaption("Mazání adres");
                        objectSpace.Session.ExecuteQuery("DELETE FROM SubjektAdresa");
                        objectSpace.CommitChanges();
                    }
                }
                finally {
                    splashScreenManager.CloseWaitForm();
                }
            }

            // RefreshAction runs only if it is active and enabled, so the list drops the deleted
            // rows without executing an unavailable action.
            RefreshController refreshController = Frame.GetController<RefreshController>();
            if ( refreshController != null && refreshController.RefreshAction.Active.ResultValue
                && refreshController.RefreshAction.Enabled.ResultValue ) {
                refreshController.RefreshAction.DoExecute();
            }
        }

        private void saARESForAllSubjects_Execute(object sender, SimpleActionExecuteEventArgs e) {            
            List<String> errorList = new List<String>();
            List<string> changeDataList = new List<string>();
            try {
                // The designer limits this action to selections where every object has a non-empty
                // Ic, so each subject here has a value to query.
                foreach ( Subjekt subjekt in e.SelectedObjects ) {
                    var wrapper = new ARESWrapper( subjekt.Ic, ((ObjectSpace)ObjectSpace).Session );
                    Dictionary<String, String> data = wrapper.DownloadByIC( true );

                    // An "EX" entry is an error text; it is collected and processing of the same
                    // subject still continues.
                    if ( data.ContainsKey( "EX" ) ) {
                        errorList.Add( data[ "EX" ] );
                    }
                    // The presence of "IC" decides whether the subject was found; only then are
                    // fields overwritten from the downloaded values.
                    if ( data.ContainsKey( "IC" ) ) {
                        #region Naplnění dat
                        if ( data.ContainsKey( "DIC" ) ) {
                            subjekt.Dic = data[ "DIC" ];
                        }
                        if ( data.ContainsKey( "NAZEV" ) ) {
                            subjekt.NazevPrijmeni = data[ "NAZEV" ];
                        }
                        // An address is created first when missing so the address fields below
                        // always have a target.
                        if ( subjekt.SubjektAdresa == null ) {
                            subjekt.SubjektAdresa = new SubjektAdresa( subjekt.Session );
                        }
                        if ( data.ContainsKey( "ULICE" ) ) {
                            subjekt.SubjektAdresa.Ulice = data[ "ULICE" ];
                        }
                        if ( data.ContainsKey( "OBEC" ) ) {
                            subjekt.SubjektAdresa.Mesto = data[ "OBEC" ];
                        }
                        if ( data.ContainsKey( "PSC" ) ) {
                            subjekt.SubjektAdresa.Psc = data[ "PSC" ];
                        }
                        if ( data.ContainsKey( "STAT" ) ) {
                            subjekt.SubjektAdresa.Zeme = data[ "STAT" ];
                        }
                        subjekt.SubjektAdresa.Zeme = "Česká republika";
                        if ( data.ContainsKey( "RC" )) {
                            subjekt.Rc = data[ "RC" ];
                        }
                        if ( data.ContainsKey("CISLODOMOVNI")) {
                            subjekt.SubjektAdresa.CisloPopisne = data["CISLODOMOVNI"];
                        }
                        // "DZ" marks a ceased company; "DV" is optional and an empty string is
                        // used when absent.
                        if ( data.ContainsKey("DZ") ) {
                            changeDataList.Add( String.Format( "- Společnost {0}, IČO: {1}, Datum zápisu {2} zanikla dne {3}", 
                                                               subjekt.NazevPrijmeni, subjekt.Ic, data.ContainsKey( "DV" ) ? data["DV"] : "", data[ "DZ" ]));
                        }
                        #endregion

                        // Changes are committed per subject, so subjects handled before an
                        // exception stay saved.
                        base.View.ObjectSpace.CommitChanges();
                    }
                    else {
                        // Without "IC" the subject is reported as missing, even when an "EX" error
                        // was also recorded for it.
                        changeDataList.Add( "- IČO: " + subjekt.Ic + " v databázi ARES neexistuje." );
                    }
                }
                #region Výpis výsledku
                // Findings and errors are shown in separate boxes; the success message appears
                // only when both lists are empty. For example, three subjects with one missing
                // give one findings box and no success box.
                if ( changeDataList.Any() ) {
                    DevExpress.XtraEditors.XtraMessageBox.Show( String.Join( Environment.NewLine, changeDataList.ToArray() ),
                                                                "Výsledek ověření v databázi ARES",
                                                                System.Windows.Forms.MessageBoxButtons.OK,
                                                                System.Windows.Forms.MessageBoxIcon.Asterisk );                
                }
                else if (!errorList.Any()){
                    DevExpress.XtraEditors.XtraMessageBox.Show( "Všechny subjekty byly úspěšně ověřeny a zaktualizovány z databáze ARES.",
                                                                "Výsledek ověření v databázi ARES",
                                                                System.Windows.Forms.MessageBoxButtons.OK,
                                                                System.Windows.Forms.MessageBoxIcon.Asterisk);                    
                }

                if ( errorList.Any() ) {
                    DevExpress.XtraEditors.XtraMessageBox.Show( String.Join( Environment.NewLine, errorList.ToArray() ), 
                                                                "Chyby při ověřování v databázi ARES",
                                                                System.Windows.Forms.MessageBoxButtons.OK,
                                                                System.Windows.Forms.MessageBoxIcon.Exclamation );
                }

                #endregion

            }
            catch (Exception exc) {
                // An exception ends the loop, so subjects after the failing one are not processed
                // and the collected lists are not shown.
                DevExpress.XtraEditors.XtraMessageBox.Show(exc.Message,
                                                                "Chyba při stahování dat",
                                                                System.Windows.Forms.MessageBoxButtons.OK,
                                                                System.Windows.Forms.MessageBoxIcon.Error);
            }                                                             
        }

        private void saNewImportModule_Execute(object sender, SimpleActionExecuteEventArgs e) {
            Guid modelId;
            // The list is reloaded only when a settings model was chosen and ExecuteImport returns
            // true.
            if (ImportModuleSettingsSelectionForm.ShowForm(out modelId)) 
            {
                if (ImportModule.ExecuteImport(modelId, false))
                {
                    base.ObjectSpace.Refresh();
                }
            }
        }
    }
}
