/*
 * A wizard dialog for the settings of one import source. The user picks a source kind in
 * rgDataSource, where index 6 is a file source and the other indexes are database providers. The
 * user then fills in the tab page with the same index, and page-validation handlers check each
 * step before the wizard moves forward. Database connection tests and schema reads run on a worker
 * thread while the UI thread pumps messages behind a wait overlay. The shared waitMessageDisplayed
 * flag blocks user closing and drives overlay resizing meanwhile. GetConnectionString turns the
 * selected index and field values into an XPO provider connection string.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Menu;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Popup;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraLayout;
using DevExpress.XtraTab;
using DevExpress.XtraWizard;
using DevExpress.Xpo;
using DevExpress.Xpo.DB;

namespace IRMonitor.Module.Win.CustomForms
{
    public partial class ImportModuleSettingsForm : XtraForm
    {
        /// <summary>
        /// Static entry point: builds the form, stores the settings identifier, calls LoadData and
        /// shows the dialog modally. The using block disposes the form once the dialog returns.
        /// </summary>
        public static void ShowImportModuleSettingsDialog(Guid settingsID)
        {
            using (ImportModuleSettingsForm form = new ImportModuleSettingsForm())
            {
                // The identifier is assigned before LoadData runs, so it is already set when
                // LoadData is called.
                form.oid = settingsID;
                form.LoadData();
                form.ShowDialog();
            }
        }

        /// <summary>
        /// Settings identifier handed in by ShowImportModuleSettingsDialog.
        /// </summary>
        private Guid oid;
        /// <summary>
        /// True between ShowWaitMessage and HideWaitMessage. FormClosing reads it to refuse user
        /// closes, and Resize reads it to keep the overlay aligned.
        /// </summary>
        private bool waitMessageDisplayed;
        private List<string> columnValues = new List<string>();

        private IContainer components;
        private WizardControl wizardControl1;
        private WelcomeWizardPage welcomeWizardPage1;
        private CompletionWizardPage completionWizardPage1;
        private WizardPage wpProvider;
        /// <summary>
        /// Its SelectedIndex is the single switch for the whole wizard. It picks the visible
        /// tcDBSettings page, the required-field checks and the provider in GetConnectionString, so
        /// the radio items, the tab page order and the switch cases must stay in the same order.
        /// </summary>
        private RadioGroup rgDataSource;
        private LabelControl labelControl1;
        private WizardPage wpProviderSettings;
        private XtraTabControl tcDBSettings;
        private XtraTabPage xtraTabPage1;
        private XtraTabPage xtraTabPage2;
        private LayoutControl layoutControl1;
        private TextEdit teMSSQLDbName;
        private TextEdit teMSSQLServerName;
        private LayoutControlGroup layoutControlGroup1;
        private LayoutControlItem layoutControlItem1;
        private LayoutControlItem layoutControlItem2;
        private TextEdit teMSSQLUid;
        private TextEdit teMSSQLPwd;
        private LayoutControlItem layoutControlItem3;
        private LayoutControlItem layoutControlItem4;
        private CheckEdit ceMSSQLIntegratedSecurity;
        private LayoutControlItem layoutControlItem5;
        private EmptySpaceItem emptySpaceItem1;
        private EmptySpaceItem emptySpaceItem2;
        private LayoutControl layoutControl2;
        private TextEdit teAccessPassword;
        private TextEdit teAccessDbName;
        private LayoutControlGroup layoutControlGroup2;
        private LayoutControlItem layoutControlItem6;
        private LayoutControlItem layoutControlItem7;
        private XtraTabPage tpFirebird;
        private LayoutControl layoutControl3;
        private LayoutControlGroup layoutControlGroup3;
        private TextEdit teFirebirdCharset;
        private TextEdit teFirebirdPwd;
        private TextEdit teFirebirdUid;
        private TextEdit teFirebirdServerName;
        private LayoutControlItem layoutControlItem8;
        private LayoutControlItem layoutControlItem9;
        private LayoutControlItem layoutControlItem10;
        private LayoutControlItem layoutControlItem11;
        private XtraTabPage xtraTabPage3;
        private TextEdit teFirebirdDbName;
        private LayoutControlItem layoutControlItem12;
        private LayoutControl layoutControl4;
        private TextEdit teMySQLDbName;
        private TextEdit teMySQLPwd;
        private TextEdit teMySQLUid;
        private TextEdit teMySQLServerName;
        private LayoutControlGroup layoutControlGroup4;
        private LayoutControlItem layoutControlItem13;
        private LayoutControlItem layoutControlItem14;
        private LayoutControlItem layoutControlItem15;
        private LayoutControlItem layoutControlItem17;
        private XtraTabPage xtraTabPage4;
        private LayoutControl layoutControl5;
        private TextEdit teSQLitePwd;
        private TextEdit teSQLiteDbName;
        private LayoutControlGroup layoutControlGroup5;
        private LayoutControlItem layoutControlItem16;
        private LayoutControlItem layoutControlItem18;
        private XtraTabPage xtraTabPage5;
        private LayoutControl layoutControl6;
        private TextEdit teOraclePwd;
        private TextEdit teOracleUid;
        private TextEdit teOracleServerName;
        private LayoutControlGroup layoutControlGroup6;
        private WizardPage wpSQLProviderSettings;
        private XtraTabControl tcSQLDataSource;
        private XtraTabPage tpMSSQLTable;
        private XtraTabPage tpMSSQLView;
        private XtraTabPage tpMSSQLSQL;
        private System.Windows.Forms.Panel panel1;
        /// <summary>
        /// Index 0, 1 or 2 shows the table, view or SQL tab of tcSQLDataSource respectively.
        /// </summary>
        private ComboBoxEdit cbMSSQLDataSource;
        private System.Windows.Forms.Label label1;
        /// <summary>
        /// Items are strings of the form schema.&lt;b&gt;name&lt;/b&gt;, built during
        /// provider-settings validation. The control's Tag may hold a plain schema.name to
        /// preselect.
        /// </summary>
        private ListBoxControl lbMSSQLTables;
        private ListBoxControl lbMSSQLViews;
        private MemoEdit meMSSQLSQL;
        private GroupControl gcWait;
        private LabelControl lblWaitMessage;
        private MarqueeProgressBarControl marqueeProgressBarControl1;
        /// <summary>
        /// Panel laid over the current wizard page while work is in progress; gcWait sits centred
        /// inside it.
        /// </summary>
        private PanelControl lblOverlay;
        private WizardPage wpSQLQuery;
        private MemoEdit meSQLQuery;
        private WizardPage wpDataPreview;
        private GridControl gcData;
        private GridView gvData;
        private System.Windows.Forms.PictureBox pictureBox2;
        private LayoutControlItem layoutControlItem23;
        private System.Windows.Forms.PictureBox pictureBox1;
        private LayoutControlItem layoutControlItem22;
        private System.Windows.Forms.PictureBox pictureBox3;
        private LayoutControlItem layoutControlItem24;
        private System.Windows.Forms.PictureBox pictureBox4;
        private LayoutControlItem layoutControlItem25;
        private System.Windows.Forms.PictureBox pictureBox5;
        private LayoutControlItem layoutControlItem26;
        private System.Windows.Forms.PictureBox pictureBox6;
        private System.Windows.Forms.Label label2;
        private WizardPage wpColumnMapping;
        private LayoutControl layoutControl7;
        private ComboBoxEdit cbMesto;
        private ComboBoxEdit cbCP;
        private ComboBoxEdit cbUlice;
        private ComboBoxEdit cbDatumNarozeni;
        private ComboBoxEdit cbNazev;
        private ComboBoxEdit cbJmeno;
        private ComboBoxEdit cbRC;
        private ComboBoxEdit cbDIC;
        private ComboBoxEdit cbIC;
        private ComboBoxEdit cbID;
        private LayoutControlGroup layoutControlGroup7;
        private LayoutControlItem layoutControlItem28;
        private LayoutControlItem layoutControlItem29;
        private LayoutControlItem layoutControlItem30;
        private LayoutControlItem layoutControlItem31;
        private LayoutControlItem layoutControlItem32;
        private LayoutControlItem layoutControlItem33;
        private LayoutControlItem layoutControlItem34;
        private LayoutControlItem layoutControlItem35;
        private LayoutControlItem layoutControlItem36;
        private LayoutControlItem layoutControlItem37;
        private PanelControl panelControl1;
        private ComboBoxEdit cbStat;
        private ComboBoxEdit cbPSC;
        private LayoutControlItem layoutControlItem38;
        private LayoutControlItem layoutControlItem39;
        private WizardPage wpImportSettings;
        private PanelControl panelControl2;
        private LayoutControl layoutControl8;
        private ComboBoxEdit cbSkipType;
        private CheckEdit ceByRC;
        private CheckEdit ceByIC;
        private CheckEdit ceByID;
        private CheckEdit ceCheckDuplicity;
        private CheckEdit ceDeleteAllSubjects;
        private LayoutControlGroup layoutControlGroup8;
        private LayoutControlItem layoutControlItem40;
        private LayoutControlItem layoutControlItem41;
        private LayoutControlItem layoutControlItem42;
        private EmptySpaceItem emptySpaceItem3;
        private LayoutControlItem layoutControlItem43;
        private LayoutControlItem layoutControlItem44;
        private EmptySpaceItem emptySpaceItem5;
        private LayoutControlItem layoutControlItem46;
        private EmptySpaceItem emptySpaceItem6;
        private WizardPage wpName;
        private LayoutControl layoutControl9;
        private MemoEdit memPopis;
        private TextEdit teNazev;
        private LayoutControlGroup layoutControlGroup9;
        private LayoutControlItem layoutControlItem45;
        private LayoutControlItem layoutControlItem47;
        private ComboBoxEdit cbNazevOJ;
        private ComboBoxEdit cbKodOJ;
        private ComboBoxEdit cbKod;
        private LayoutControlItem layoutControlItem48;
        private LayoutControlItem layoutControlItem49;
        private LayoutControlItem layoutControlItem50;
        private LayoutControlItem layoutControlItem19;
        private LayoutControlItem layoutControlItem20;
        private LayoutControlItem layoutControlItem21;
        private LayoutControlItem layoutControlItem27;
        private XtraTabPage xtraTabPage6;
        private LayoutControl layoutControl10;
        private CheckEdit ceExcelPrvniRadek;
        private System.Windows.Forms.PictureBox pictureBox7;
        private TextEdit teExcelNazevSouboru;
        private LayoutControlGroup layoutControlGroup10;
        private LayoutControlItem layoutControlItem51;
        private LayoutControlItem layoutControlItem54;
        private LayoutControlItem layoutControlItem52;
        private TextEdit teExcelSeparator;
        private LayoutControlItem layoutControlItem53;
        private ComboBoxEdit ceExcelKodovani;
        private LayoutControlItem layoutControlItem55;

        /// <summary>
        /// Only builds the designer controls; data is loaded separately through LoadData by the
        /// static entry point.
        /// </summary>
        public ImportModuleSettingsForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// With integrated security the user name and password fields are disabled, and
        /// GetConnectionString then uses the overload without credentials.
        /// </summary>
        private void ceMSSQLIntegratedSecurity_CheckedChanged(object sender, EventArgs e)
        {
            teMSSQLPwd.Enabled = teMSSQLUid.Enabled = !ceMSSQLIntegratedSecurity.Checked;
        }

        /// <summary>
        /// Exactly one of the three tabs is visible for indexes 0 to 2; with no selection (-1) all
        /// three are hidden.
        /// </summary>
        private void cbMSSQLDataSource_SelectedIndexChanged(object sender, EventArgs e)
        {
            tpMSSQLTable.PageVisible = cbMSSQLDataSource.SelectedIndex == 0;
            tpMSSQLView.PageVisible = cbMSSQLDataSource.SelectedIndex == 1;
            tpMSSQLSQL.PageVisible = cbMSSQLDataSource.SelectedIndex == 2;
        }

        /// <summary>
        /// Covers the selected wizard page with the overlay panel, disables the wizard, sets the
        /// wait cursor and raises the flag. SuspendLayout and ResumeLayout batch the repositioning,
        /// and the final DoEvents lets the overlay paint before the caller continues. Each call
        /// must be paired with HideWaitMessage, or the wizard stays disabled and the user cannot
        /// close the form.
        /// </summary>
        private void ShowWaitMessage(string message)
        {
            this.SuspendLayout();
            lblOverlay.Left = wizardControl1.SelectedPage.Location.X;
            lblOverlay.Top = wizardControl1.SelectedPage.Location.Y;
            lblOverlay.Width = wizardControl1.SelectedPage.ClientRectangle.Width;
            lblOverlay.Height = wizardControl1.SelectedPage.ClientRectangle.Height;
            lblOverlay.Visible = true;
            lblOverlay.BringToFront();
            lblWaitMessage.Text = message;
            wizardControl1.Enabled = false;
            waitMessageDisplayed = true;
            Cursor.Current = Cursors.WaitCursor;
            this.ResumeLayout();
            Application.DoEvents();
        }

        /// <summary>
        /// Reverses ShowWaitMessage; calling it when no overlay is shown is harmless, because it
        /// only resets the same properties.
        /// </summary>
        private void HideWaitMessage()
        {
            lblOverlay.Visible = false;
            wizardControl1.Enabled = true;
            Cursor.Current = Cursors.Default;
            waitMessageDisplayed = false;
        }

        /// <summary>
        /// While the overlay is up, the message-pumping loops still let the user press the close
        /// button, so only user-initiated closes are cancelled; other close reasons such as
        /// application exit proceed.
        /// </summary>
        private void ImportModuleSettingsForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = waitMessageDisplayed;
            }
        }

        /// <summary>
        /// Returns true when an XPO session can connect with the current settings, and false after
        /// showing an error otherwise. With hideMessage false the overlay stays up on both
        /// outcomes, so the caller can chain further work and must hide it itself. For index 6 no
        /// connection is attempted and the result is true.
        /// </summary>
        private bool CheckDatabaseConnection(bool hideMessage = true)
        {
            ShowWaitMessage("Ověřování připojení k databázi...");
            Exception ex = null;
            // Index 6 is the file source, which has no database to connect to.
            if (rgDataSource.SelectedIndex != 6)
            {
                // The connect runs on a separate thread. The UI thread waits on the event in 100
                // ms slices and calls DoEvents between them, so the form keeps repainting while
                // the call blocks.
                ManualResetEvent syncEvent = new ManualResetEvent(false);
                Thread syncThread = new Thread(delegate()
                {
                    try
                    {
                        using (IDataLayer dl = XpoDefault.GetDataLayer(GetConnectionString(), AutoCreateOption.None))
                        {
                            using (Session session = new Session(dl))
                            {
                                session.Connect();
                            }
                        }
                        // Only on success is the signal delayed by a fixed 500 ms, so the overlay
                        // stays visible at least that long; a failure signals immediately.
                        Thread.Sleep(500);
                    }
                    catch (Exception x)
                    {
                        // The exception is captured through the closure and read by the UI thread
                        // only after the event has been set.
                        ex = x;
                    }
                    // Set is outside the try, so the event is signalled on both success and
                    // failure; without it the waiting loop below would never end.
                    syncEvent.Set();
                });
                syncThread.Start();
                while (!syncEvent.WaitOne(100))
                {
                    Application.DoEvents();
                }
                // The worker has already signalled, so the event handle is no longer needed and is
                // released.
                syncEvent.Close();
            }
            if (hideMessage)
            {
                HideWaitMessage();
            }
            // When hideMessage is false, this error box appears while the overlay is still shown.
            if (ex != null)
            {
                XtraMessageBox.Show("Připojení k databázi se nezdařilo. Prosím ověřte zadané údaje.\r\nPokud nevíte, jaký datový zdroj váš informační systém používá, nebo si nejste jisti, které hodnoty zadat, požádajte o konfiguraci vašeho administrátora.\r\n\r\nChyba: " + ex.Message, "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return ex == null;
        }

        /// <summary>
        /// Maps the selected source index to an XPO connection string, trimming server, user and
        /// database fields. For example, index 2 with an empty charset uses the four-argument
        /// Firebird overload, and any other charset value is passed as a fifth argument. Index 6
        /// and any unmatched index, including -1, yield an empty string.
        /// </summary>
        private string GetConnectionString()
        {
            switch (rgDataSource.SelectedIndex)
            {
                // Integrated security passes only server and database; the credential fields are
                // ignored.
                case 0: if (ceMSSQLIntegratedSecurity.Checked)
                        {
                            return MSSqlConnectionProvider.GetConnectionString(teMSSQLServerName.Text.Trim(), teMSSQLDbName.Text.Trim());
                        }
                        else
                        {
                            return MSSqlConnectionProvider.GetConnectionString(teMSSQLServerName.Text.Trim(), teMSSQLUid.Text.Trim(), teMSSQLPwd.Text, teMSSQLDbName.Text.Trim());
                        }
                // Uses the ACE variant of the Access provider, with the file name trimmed and the
                // password as typed.
                case 1: return AccessConnectionProvider.GetConnectionStringACE(teAccessDbName.Text.Trim(), teAccessPassword.Text);
                case 2: if (teFirebirdCharset.Text.Trim() == string.Empty)
                        {
                            return FirebirdConnectionProvider.GetConnectionString(teFirebirdServerName.Text.Trim(), teFirebirdUid.Text.Trim(), teFirebirdPwd.Text, teFirebirdDbName.Text.Trim());
                        }
                        else
                        {
                            return FirebirdConnectionProvider.GetConnectionString(teFirebirdServerName.Text.Trim(), teFirebirdUid.Text.Trim(), teFirebirdPwd.Text, teFirebirdDbName.Text.Trim(), teFirebirdCharset.Text.Trim());
                        }
                case 3: return MySqlConnectionProvider.GetConnectionString(teMySQLServerName.Text.Trim(), teMySQLUid.Text.Trim(), teMySQLPwd.Text.Trim(), teMySQLDbName.Text.Trim());
                case 4: return SQLiteConnectionProvider.GetConnectionString(teSQLiteDbName.Text.Trim(), teSQLitePwd.Text);
                case 5: return OracleConnectionProvider.GetConnectionString(teOracleServerName.Text.Trim(), teOracleUid.Text.Trim(), teOraclePwd.Text);
                // The file source has no connection string.
                case 6: return string.Empty;
            }
            return string.Empty;
        }

        /// <summary>
        /// Backward moves are always allowed. Going forward, the fields required for the chosen
        /// source are checked, stopping at the first missing one. Next the connection is tested
        /// with the overlay kept up. For MS SQL, the table and view lists are then refilled from
        /// the database before the next page is reached.
        /// </summary>
        private void wpProviderSettings_PageValidating(object sender, WizardPageValidatingEventArgs e)
        {
            if (e.Direction == Direction.Backward)
            {
                e.Valid = true;
                return;
            }
            if (e.Direction == Direction.Forward)
            {
                switch (rgDataSource.SelectedIndex)
                {
                    case 0:
                        // The e.Valid guard on the following check means only the first missing
                        // field sets the error text and receives focus.
                        if (teMSSQLServerName.Text.Trim() == string.Empty)
                        {
                            e.Valid = false;
                            e.ErrorText = "Zadejte název serveru.";
                            teMSSQLServerName.Focus();
                        }
                        if (e.Valid && teMSSQLDbName.Text.Trim() == string.Empty)
                        {
                            e.Valid = false;
                            e.ErrorText = "Zadejte název databáze.";
                            teMSSQLDbName.Focus();
                        }
                        break;
                    case 1: if (teAccessDbName.Text.Trim() == string.Empty)
                        {
                            e.Valid = false;
                            e.ErrorText = "Zadejte název databáze.";
                            teAccessDbName.Focus();
                        }
                        break;
                    case 2: if (teFirebirdServerName.Text.Trim() == string.Empty)
                        {
                            e.Valid = false;
                            e.ErrorText = "Zadejte název serveru.";
                            teFirebirdServerName.Focus();
                        }
                        if (e.Valid && teFirebirdDbName.Text.Trim() == string.Empty)
                        {
                            e.Valid = false;
                            e.ErrorText = "Zadejte název databáze.";
                            teFirebirdDbName.Focus();
                        }
                        break;
                    // For MySQL only the database name is required here; an empty server name
                    // still reaches the connection test.
                    case 3: if (teMySQLDbName.Text.Trim() == string.Empty)
                        {
                            e.Valid = false;
                            e.ErrorText = "Zadejte název databáze.";
                            teMySQLDbName.Focus();
                        }
                        break;
                    case 4: if (teSQLiteDbName.Text.Trim() == string.Empty)
                        {
                            e.Valid = false;
                            e.ErrorText = "Zadejte název databáze.";
                            teSQLiteDbName.Focus();
                        }
                        break;
                    case 5: if (teOracleServerName.Text.Trim() == string.Empty)
                        {
                            e.Valid = false;
                            e.ErrorText = "Zadejte název serveru.";
                            teOracleServerName.Focus();
                        }
                        break;
                    // The path is tested as typed, without trimming; an empty or nonexistent path
                    // fails.
                    case 6: if (!File.Exists(teExcelNazevSouboru.Text))
                        {
                            e.Valid = false;
                            e.ErrorText = "Zadejte název existujícího souboru.";
                            teExcelNazevSouboru.Focus();
                        }
                        break;
                }
                if (!e.Valid)
                {
                    return;
                }
                // Passing false keeps the overlay up so the MS SQL schema read can follow under
                // the same overlay. On failure it is hidden here, because CheckDatabaseConnection
                // left it visible.
                e.Valid = CheckDatabaseConnection(false);
                if (!e.Valid)
                {
                    HideWaitMessage();
                    return;
                }
                // Only MS SQL gets the table and view listing; every other source simply drops the
                // overlay.
                if (rgDataSource.SelectedIndex == 0)
                {
                    // Headers are hidden so the tab is chosen only through cbMSSQLDataSource.
                    tcSQLDataSource.ShowTabHeader = DefaultBoolean.False;
                    Exception ex = null;
                    List<string> tables = new List<string>();
                    List<string> views = new List<string>();
                    // The overlay is already visible, so this call mainly replaces the message
                    // text.
                    ShowWaitMessage("Načítání obsahu databáze...");
                    ManualResetEvent syncEvent = new ManualResetEvent(false);
                    Thread syncThread = new Thread(delegate()
                    {
                        try
                        {
                            using (IDataLayer dl = XpoDefault.GetDataLayer(GetConnectionString(), AutoCreateOption.None))
                            {
                                using (Session session = new Session(dl))
                                {
                                    // Reads base tables and then views from INFORMATION_SCHEMA,
                                    // ordered by name. Each row becomes schema.<b>name</b>, so
                                    // schema dbo and table Orders give dbo.<b>Orders</b>.
                                    // GetIndexFromTag strips these tags again before comparing.
                                    foreach (SelectStatementResultRow o in session.ExecuteQuery(@"SELECT TABLE_SCHEMA, TABLE_NAME FROM INFORMATION_SCHEMA.TABLES where TABLE_TYPE='BASE TABLE' order by TABLE_NAME").ResultSet[0].Rows)
                                    {
                                        tables.Add(string.Format("{0}.<b>{1}</b>", o.Values[0], o.Values[1]));
                                    }
                                    foreach (SelectStatementResultRow o in session.ExecuteQuery(@"SELECT TABLE_SCHEMA, TABLE_NAME FROM INFORMATION_SCHEMA.TABLES where TABLE_TYPE = 'VIEW' order by TABLE_NAME").ResultSet[0].Rows)
                                    {
                                        views.Add(string.Format("{0}.<b>{1}</b>", o.Values[0], o.Values[1]));
                                    }
                                }
                            }
                            // A successful read holds the signal for a fixed second, as the
                            // connection test does with half a second.
                            Thread.Sleep(1000);
                        }
                        catch (Exception x)
                        {
                            ex = x;
                        }
                        syncEvent.Set();
                    });
                    syncThread.Start();
                    while (!syncEvent.WaitOne(100))
                    {
                        Application.DoEvents();
                    }
                    syncEvent.Close();
                    HideWaitMessage();
                    if (ex != null)
                    {
                        XtraMessageBox.Show("Načtení dat se nezdařilo. Prosím ověřte zadané údaje.\r\n\r\nChyba: " + ex.Message, "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        // Marking the page invalid keeps the user on the settings page after the
                        // error box.
                        e.Valid = false;
                        return;
                    }
                    // The earlier index is used only as a test: the Tag-based preselection is
                    // applied just when nothing was selected before the refill.
                    int selIdx = lbMSSQLTables.SelectedIndex;
                    // BeginUpdate batches the clear and refill into one repaint, and EndUpdate in
                    // finally unlocks the list even if AddRange throws.
                    lbMSSQLTables.Items.BeginUpdate();
                    try
                    {
                        lbMSSQLTables.Items.Clear();
                        lbMSSQLTables.Items.AddRange(tables.ToArray());
                        if (selIdx == -1)
                        {
                            lbMSSQLTables.SelectedIndex = GetIndexFromTag(lbMSSQLTables);
                        }
                    }
                    finally
                    {
                        lbMSSQLTables.Items.EndUpdate();
                    }
                    selIdx = lbMSSQLViews.SelectedIndex;
                    lbMSSQLViews.Items.BeginUpdate();
                    try
                    {
                        lbMSSQLViews.Items.Clear();
                        lbMSSQLViews.Items.AddRange(views.ToArray());
                        if (selIdx == -1)
                        {
                            lbMSSQLViews.SelectedIndex = GetIndexFromTag(lbMSSQLViews);
                        }
                    }
                    finally
                    {
                        lbMSSQLViews.Items.EndUpdate();
                    }

                }
                else
                {
                    HideWaitMessage();
                }
            }
        }

        /// <summary>
        /// Returns the index of the first item whose text, with the &lt;b&gt; and &lt;/b&gt; tags
        /// removed, equals the Tag text ignoring case; otherwise -1. For example, Tag dbo.orders
        /// matches item dbo.&lt;b&gt;Orders&lt;/b&gt;, because stripping the tags gives dbo.Orders.
        /// A null Tag returns -1 at once.
        /// </summary>
        private static int GetIndexFromTag(ListBoxControl lb)
        {
            if (lb.Tag == null)
            {
                return -1;
            }
            for (int i = 0; i <= lb.Items.Count - 1; i++)
            {
                if (string.Compare(lb.Items[i].ToString().Replace("<b>", string.Empty).Replace("</b>", string.Empty), lb.Tag.ToString(), true) == 0)
                {
                    return i;
                }
            }
            return -1;
        }

        /// <summary>
        /// Keeps the overlay covering the selected page while it is shown; the overlay's own Resize
        /// handler then re-centres the wait box.
        /// </summary>
        private void ImportModuleSettingsForm_Resize(object sender, EventArgs e)
        {
            if (waitMessageDisplayed)
            {
                lblOverlay.Left = wizardControl1.SelectedPage.Location.X;
                lblOverlay.Top = wizardControl1.SelectedPage.Location.Y;
                lblOverlay.Width = wizardControl1.SelectedPage.ClientRectangle.Width;
                lblOverlay.Height = wizardControl1.SelectedPage.ClientRectangle.Height;
            }
        }

        /// <summary>
        /// Centres gcWait inside the overlay. For example, an overlay 600 wide with a 200-wide box
        /// gives Left (600 - 200) / 2 = 200; a box larger than the overlay gets a negative offset.
        /// </summary>
        private void lblOverlay_Resize(object sender, EventArgs e)
        {
            gcWait.Left = (lblOverlay.Width - gcWait.Width) / 2;
            gcWait.Top = (lblOverlay.Height - gcWait.Height) / 2;
        }

        /// <summary>
        /// Backward is always allowed. Going forward requires a source selection, then shows only
        /// the settings tab whose index equals the selected index and hides the headers, so the
        /// user cannot switch to another provider's tab.
        /// </summary>
        private void wpProvider_PageValidating(object sender, WizardPageValidatingEventArgs e)
        {
            if (e.Direction == Direction.Backward)
            {
                e.Valid = true;
            }
            else if (e.Direction == Direction.Forward)
            {
                if (rgDataSource.SelectedIndex >= 0)
                {
                    tcDBSettings.ShowTabHeader = DefaultBoolean.False;
                    for (int i = 0; i <= tcDBSettings.TabPages.Count - 1; i++)
                    {
                        tcDBSettings.TabPages[i].PageVisible = i == rgDataSource.SelectedIndex;
                    }
                    e.Valid = true;
                }
                else
                {
                    e.Valid = false;
                    e.ErrorText = "Vyberte zdroj dat.";
                }
            }
        }
    }
}
