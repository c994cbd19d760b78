namespace IRMonitor.Module.Win.CustomForms
{
    partial class ImportModuleSettingsForm
    {
        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.wizardControl1 = new DevExpress.XtraWizard.WizardControl();
            this.welcomeWizardPage1 = new DevExpress.XtraWizard.WelcomeWizardPage();
            this.wpProvider = new DevExpress.XtraWizard.WizardPage();
            this.wpProviderSettings = new DevExpress.XtraWizard.WizardPage();
            this.wpSQLProviderSettings = new DevExpress.XtraWizard.WizardPage();
            this.wpSQLQuery = new DevExpress.XtraWizard.WizardPage();
            this.wpDataPreview = new DevExpress.XtraWizard.WizardPage();
            this.wpColumnMapping = new DevExpress.XtraWizard.WizardPage();
            this.wpImportSettings = new DevExpress.XtraWizard.WizardPage();
            this.wpName = new DevExpress.XtraWizard.WizardPage();
            this.completionWizardPage1 = new DevExpress.XtraWizard.CompletionWizardPage();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.rgDataSource = new DevExpress.XtraEditors.RadioGroup();
            this.pictureBox6 = new System.Windows.Forms.PictureBox();
            this.label2 = new System.Windows.Forms.Label();
            this.tcDBSettings = new DevExpress.XtraTab.XtraTabControl();
            this.xtraTabPage1 = new DevExpress.XtraTab.XtraTabPage();
            this.xtraTabPage2 = new DevExpress.XtraTab.XtraTabPage();
            this.tpFirebird = new DevExpress.XtraTab.XtraTabPage();
            this.xtraTabPage3 = new DevExpress.XtraTab.XtraTabPage();
            this.xtraTabPage4 = new DevExpress.XtraTab.XtraTabPage();
            this.xtraTabPage5 = new DevExpress.XtraTab.XtraTabPage();
            this.xtraTabPage6 = new DevExpress.XtraTab.XtraTabPage();
            this.layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.teMSSQLServerName = new DevExpress.XtraEditors.TextEdit();
            this.layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
            this.teMSSQLDbName = new DevExpress.XtraEditors.TextEdit();
            this.layoutControlItem5 = new DevExpress.XtraLayout.LayoutControlItem();
            this.ceMSSQLIntegratedSecurity = new DevExpress.XtraEditors.CheckEdit();
            this.layoutControlItem3 = new DevExpress.XtraLayout.LayoutControlItem();
            this.teMSSQLUid = new DevExpress.XtraEditors.TextEdit();
            this.layoutControlItem4 = new DevExpress.XtraLayout.LayoutControlItem();
            this.teMSSQLPwd = new DevExpress.XtraEditors.TextEdit();
            this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlItem22 = new DevExpress.XtraLayout.LayoutControlItem();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.emptySpaceItem2 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControl2 = new DevExpress.XtraLayout.LayoutControl();
            this.layoutControlGroup2 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem6 = new DevExpress.XtraLayout.LayoutControlItem();
            this.teAccessDbName = new DevExpress.XtraEditors.TextEdit();
            this.layoutControlItem7 = new DevExpress.XtraLayout.LayoutControlItem();
            this.teAccessPassword = new DevExpress.XtraEditors.TextEdit();
            this.layoutControlItem23 = new DevExpress.XtraLayout.LayoutControlItem();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.layoutControl3 = new DevExpress.XtraLayout.LayoutControl();
            this.layoutControlGroup3 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem8 = new DevExpress.XtraLayout.LayoutControlItem();
            this.teFirebirdServerName = new DevExpress.XtraEditors.TextEdit();
            this.layoutControlItem12 = new DevExpress.XtraLayout.LayoutControlItem();
            this.teFirebirdDbName = new DevExpress.XtraEditors.TextEdit();
            this.layoutControlItem9 = new DevExpress.XtraLayout.LayoutControlItem();
            this.teFirebirdUid = new DevExpress.XtraEditors.TextEdit();
            this.layoutControlItem10 = new DevExpress.XtraLayout.LayoutControlItem();
            this.teFirebirdPwd = new DevExpress.XtraEditors.TextEdit();
            this.layoutControlItem11 = new DevExpress.XtraLayout.LayoutControlItem();
            this.teFirebirdCharset = new DevExpress.XtraEditors.TextEdit();
            this.layoutControlItem24 = new DevExpress.XtraLayout.LayoutControlItem();
            this.pictureBox3 = new System.Windows.Forms.PictureBox();
            this.layoutControl4 = new DevExpress.XtraLayout.LayoutControl();
            this.layoutControlGroup4 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem13 = new DevExpress.XtraLayout.LayoutControlItem();
            this.teMySQLServerName = new DevExpress.XtraEditors.TextEdit();
            this.layoutControlItem14 = new DevExpress.XtraLayout.LayoutControlItem();
            this.teMySQLDbName = new DevExpress.XtraEditors.TextEdit();
            this.layoutControlItem15 = new DevExpress.XtraLayout.LayoutControlItem();
            this.teMySQLUid = new DevExpress.XtraEditors.TextEdit();
            this.layoutControlItem17 = new DevExpress.XtraLayout.LayoutControlItem();
            this.teMySQLPwd = new DevExpress.XtraEditors.TextEdit();
            this.layoutControlItem25 = new DevExpress.XtraLayout.LayoutControlItem();
            this.pictureBox4 = new System.Windows.Forms.PictureBox();
            this.layoutControl5 = new DevExpress.XtraLayout.LayoutControl();
            this.layoutControlGroup5 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem16 = new DevExpress.XtraLayout.LayoutControlItem();
            this.teSQLiteDbName = new DevExpress.XtraEditors.TextEdit();
            this.layoutControlItem18 = new DevExpress.XtraLayout.LayoutControlItem();
            this.teSQLitePwd = new DevExpress.XtraEditors.TextEdit();
            this.layoutControlItem26 = new DevExpress.XtraLayout.LayoutControlItem();
            this.pictureBox5 = new System.Windows.Forms.PictureBox();
            this.layoutControl6 = new DevExpress.XtraLayout.LayoutControl();
            this.layoutControlGroup6 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem19 = new DevExpress.XtraLayout.LayoutControlItem();
            this.teOracleServerName = new DevExpress.XtraEditors.TextEdit();
            this.layoutControlItem20 = new DevExpress.XtraLayout.LayoutControlItem();
            this.teOracleUid = new DevExpress.XtraEditors.TextEdit();
            this.layoutControlItem21 = new DevExpress.XtraLayout.LayoutControlItem();
            this.teOraclePwd = new DevExpress.XtraEditors.TextEdit();
            this.layoutControlItem27 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControl10 = new DevExpress.XtraLayout.LayoutControl();
            this.layoutControlGroup10 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem51 = new DevExpress.XtraLayout.LayoutControlItem();
            this.teExcelNazevSouboru = new DevExpress.XtraEditors.TextEdit();
            this.layoutControlItem52 = new DevExpress.XtraLayout.LayoutControlItem();
            this.ceExcelPrvniRadek = new DevExpress.XtraEditors.CheckEdit();
            this.layoutControlItem53 = new DevExpress.XtraLayout.LayoutControlItem();
            this.teExcelSeparator = new DevExpress.XtraEditors.TextEdit();
            this.layoutControlItem55 = new DevExpress.XtraLayout.LayoutControlItem();
            this.ceExcelKodovani = new DevExpress.XtraEditors.ComboBoxEdit();
            this.layoutControlItem54 = new DevExpress.XtraLayout.LayoutControlItem();
            this.pictureBox7 = new System.Windows.Forms.PictureBox();
            this.layoutControl7 = new DevExpress.XtraLayout.LayoutControl();
            this.layoutControlGroup7 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem28 = new DevExpress.XtraLayout.LayoutControlItem();
            this.cbID = new DevExpress.XtraEditors.ComboBoxEdit();
            this.layoutControlItem29 = new DevExpress.XtraLayout.LayoutControlItem();
            this.cbIC = new DevExpress.XtraEditors.ComboBoxEdit();
            this.layoutControlItem30 = new DevExpress.XtraLayout.LayoutControlItem();
            this.cbDIC = new DevExpress.XtraEditors.ComboBoxEdit();
            this.layoutControlItem31 = new DevExpress.XtraLayout.LayoutControlItem();
            this.cbRC = new DevExpress.XtraEditors.ComboBoxEdit();
            this.layoutControlItem32 = new DevExpress.XtraLayout.LayoutControlItem();
            this.cbJmeno = new DevExpress.XtraEditors.ComboBoxEdit();
            this.layoutControlItem33 = new DevExpress.XtraLayout.LayoutControlItem();
            this.cbNazev = new DevExpress.XtraEditors.ComboBoxEdit();
            this.layoutControlItem34 = new DevExpress.XtraLayout.LayoutControlItem();
            this.cbDatumNarozeni = new DevExpress.XtraEditors.ComboBoxEdit();
            this.layoutControlItem35 = new DevExpress.XtraLayout.LayoutControlItem();
            this.cbUlice = new DevExpress.XtraEditors.ComboBoxEdit();
            this.layoutControlItem36 = new DevExpress.XtraLayout.LayoutControlItem();
            this.cbCP = new DevExpress.XtraEditors.ComboBoxEdit();
            this.layoutControlItem37 = new DevExpress.XtraLayout.LayoutControlItem();
            this.cbMesto = new DevExpress.XtraEditors.ComboBoxEdit();
            this.layoutControlItem38 = new DevExpress.XtraLayout.LayoutControlItem();
            this.cbPSC = new DevExpress.XtraEditors.ComboBoxEdit();
            this.layoutControlItem39 = new DevExpress.XtraLayout.LayoutControlItem();
            this.cbStat = new DevExpress.XtraEditors.ComboBoxEdit();
            this.layoutControlItem48 = new DevExpress.XtraLayout.LayoutControlItem();
            this.cbKod = new DevExpress.XtraEditors.ComboBoxEdit();
            this.layoutControlItem49 = new DevExpress.XtraLayout.LayoutControlItem();
            this.cbKodOJ = new DevExpress.XtraEditors.ComboBoxEdit();
            this.layoutControlItem50 = new DevExpress.XtraLayout.LayoutControlItem();
            this.cbNazevOJ = new DevExpress.XtraEditors.ComboBoxEdit();
            this.layoutControl8 = new DevExpress.XtraLayout.LayoutControl();
            this.layoutControlGroup8 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem40 = new DevExpress.XtraLayout.LayoutControlItem();
            this.ceCheckDuplicity = new DevExpress.XtraEditors.CheckEdit();
            this.layoutControlItem41 = new DevExpress.XtraLayout.LayoutControlItem();
            this.ceByID = new DevExpress.XtraEditors.CheckEdit();
            this.layoutControlItem42 = new DevExpress.XtraLayout.LayoutControlItem();
            this.ceByIC = new DevExpress.XtraEditors.CheckEdit();
            this.layoutControlItem43 = new DevExpress.XtraLayout.LayoutControlItem();
            this.ceByRC = new DevExpress.XtraEditors.CheckEdit();
            this.layoutControlItem44 = new DevExpress.XtraLayout.LayoutControlItem();
            this.cbSkipType = new DevExpress.XtraEditors.ComboBoxEdit();
            this.emptySpaceItem3 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlItem46 = new DevExpress.XtraLayout.LayoutControlItem();
            this.ceDeleteAllSubjects = new DevExpress.XtraEditors.CheckEdit();
            this.emptySpaceItem5 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.emptySpaceItem6 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControl9 = new DevExpress.XtraLayout.LayoutControl();
            this.layoutControlGroup9 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem45 = new DevExpress.XtraLayout.LayoutControlItem();
            this.teNazev = new DevExpress.XtraEditors.TextEdit();
            this.layoutControlItem47 = new DevExpress.XtraLayout.LayoutControlItem();
            this.memPopis = new DevExpress.XtraEditors.MemoEdit();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.cbMSSQLDataSource = new DevExpress.XtraEditors.ComboBoxEdit();
            this.tcSQLDataSource = new DevExpress.XtraTab.XtraTabControl();
            this.tpMSSQLTable = new DevExpress.XtraTab.XtraTabPage();
            this.tpMSSQLView = new DevExpress.XtraTab.XtraTabPage();
            this.tpMSSQLSQL = new DevExpress.XtraTab.XtraTabPage();
            this.lbMSSQLTables = new DevExpress.XtraEditors.ListBoxControl();
            this.lbMSSQLViews = new DevExpress.XtraEditors.ListBoxControl();
            this.meMSSQLSQL = new DevExpress.XtraEditors.MemoEdit();
            this.meSQLQuery = new DevExpress.XtraEditors.MemoEdit();
            this.gcData = new DevExpress.XtraGrid.GridControl();
            this.gvData = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.panelControl2 = new DevExpress.XtraEditors.PanelControl();
            this.lblOverlay = new DevExpress.XtraEditors.PanelControl();
            this.gcWait = new DevExpress.XtraEditors.GroupControl();
            this.lblWaitMessage = new DevExpress.XtraEditors.LabelControl();
            this.marqueeProgressBarControl1 = new DevExpress.XtraEditors.MarqueeProgressBarControl();
            ((System.ComponentModel.ISupportInitialize)(this.wizardControl1)).BeginInit();
            this.wizardControl1.SuspendLayout();
            this.welcomeWizardPage1.SuspendLayout();
            this.wpProvider.SuspendLayout();
            this.wpProviderSettings.SuspendLayout();
            this.wpSQLProviderSettings.SuspendLayout();
            this.wpSQLQuery.SuspendLayout();
            this.wpDataPreview.SuspendLayout();
            this.wpColumnMapping.SuspendLayout();
            this.wpImportSettings.SuspendLayout();
            this.wpName.SuspendLayout();
            this.completionWizardPage1.SuspendLayout();
            this.SuspendLayout();
            // 
            // wizardControl1
            // 
            this.wizardControl1.CancelText = "Storno";
            this.wizardControl1.Controls.Add(this.welcomeWizardPage1);
            this.wizardControl1.Controls.Add(this.wpProvider);
            this.wizardControl1.Controls.Add(this.wpProviderSettings);
            this.wizardControl1.Controls.Add(this.wpSQLProviderSettings);
            this.wizardControl1.Controls.Add(this.wpSQLQuery);
            this.wizardControl1.Controls.Add(this.wpDataPreview);
            this.wizardControl1.Controls.Add(this.wpColumnMapping);
            this.wizardControl1.Controls.Add(this.wpImportSettings);
            this.wizardControl1.Controls.Add(this.wpName);
            this.wizardControl1.Controls.Add(this.completionWizardPage1);
            this.wizardControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.wizardControl1.FinishText = "&Dokončit";
            this.wizardControl1.Location = new System.Drawing.Point(0, 0);
            this.wizardControl1.Name = "wizardControl1";
            this.wizardControl1.NextText = "&Další >";
            this.wizardControl1.Pages.AddRange(new DevExpress.XtraWizard.BaseWizardPage[] {
            this.welcomeWizardPage1,
            this.wpProvider,
            this.wpProviderSettings,
            this.wpSQLProviderSettings,
            this.wpSQLQuery,
            this.wpDataPreview,
            this.wpColumnMapping,
            this.wpImportSettings,
            this.wpName,
            this.completionWizardPage1});
            this.wizardControl1.PreviousText = "< &Zpět";
            this.wizardControl1.Size = new System.Drawing.Size(640, 480);
            this.wizardControl1.SelectedPageChanging += new DevExpress.XtraWizard.WizardPageChangingEventHandler(this.wizardControl1_SelectedPageChanging);
            this.wizardControl1.SelectedPageChanged += new DevExpress.XtraWizard.WizardPageChangedEventHandler(this.wizardControl1_SelectedPageChanged);
            this.wizardControl1.FinishClick += new System.ComponentModel.CancelEventHandler(this.wizardControl1_FinishClick);
            this.wizardControl1.CancelClick += new System.ComponentModel.CancelEventHandler(this.wizardControl1_CancelClick);
            // 
            // welcomeWizardPage1
            // 
            this.welcomeWizardPage1.IntroductionText = "Průvodce nastaví datový zdroj pro import subjektů z vašeho informačního systému: odkud se data načtou, které sloupce obsahují údaje o subjektech a jak naložit se subjekty, které již v IR Monitoru existují.";
            this.welcomeWizardPage1.Name = "welcomeWizardPage1";
            this.welcomeWizardPage1.ProceedText = "Pokračujte kliknutím na Další.";
            this.welcomeWizardPage1.Size = new System.Drawing.Size(608, 398);
            this.welcomeWizardPage1.Text = "Nastavení importu subjektů";
            // 
            // wpProvider
            // 
            this.wpProvider.Controls.Add(this.rgDataSource);
            this.wpProvider.Controls.Add(this.labelControl1);
            this.wpProvider.Controls.Add(this.pictureBox6);
            this.wpProvider.Controls.Add(this.label2);
            this.wpProvider.DescriptionText = "Vyberte, odkud se budou subjekty načítat.";
            this.wpProvider.Name = "wpProvider";
            this.wpProvider.Size = new System.Drawing.Size(608, 336);
            this.wpProvider.Text = "Zdroj dat";
            this.wpProvider.PageValidating += new DevExpress.XtraWizard.WizardPageValidatingEventHandler(this.wpProvider_PageValidating);
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(20, 10);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Text = "Datový zdroj vašeho informačního systému:";
            // 
            // rgDataSource
            // 
            this.rgDataSource.Location = new System.Drawing.Point(20, 32);
            this.rgDataSource.Name = "rgDataSource";
            this.rgDataSource.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "Microsoft SQL Server"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "Microsoft Access"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "Firebird"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "MySQL"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "SQLite"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "Oracle"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "Textový soubor (CSV)")});
            this.rgDataSource.Size = new System.Drawing.Size(300, 200);
            this.rgDataSource.TabIndex = 0;
            // 
            // pictureBox6
            // 
            this.pictureBox6.Location = new System.Drawing.Point(20, 246);
            this.pictureBox6.Name = "pictureBox6";
            this.pictureBox6.Size = new System.Drawing.Size(32, 32);
            this.pictureBox6.TabStop = false;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(60, 246);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(520, 60);
            this.label2.Text = "Pokud nevíte, jaký datový zdroj váš informační systém používá, požádejte o konfiguraci vašeho administrátora.";
            // 
            // wpProviderSettings
            // 
            this.wpProviderSettings.Controls.Add(this.tcDBSettings);
            this.wpProviderSettings.DescriptionText = "Zadejte údaje pro připojení ke zdroji dat.";
            this.wpProviderSettings.Name = "wpProviderSettings";
            this.wpProviderSettings.Size = new System.Drawing.Size(608, 336);
            this.wpProviderSettings.Text = "Nastavení připojení";
            this.wpProviderSettings.PageValidating += new DevExpress.XtraWizard.WizardPageValidatingEventHandler(this.wpProviderSettings_PageValidating);
            // 
            // tcDBSettings
            // 
            this.tcDBSettings.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tcDBSettings.Name = "tcDBSettings";
            this.tcDBSettings.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.xtraTabPage1,
            this.xtraTabPage2,
            this.tpFirebird,
            this.xtraTabPage3,
            this.xtraTabPage4,
            this.xtraTabPage5,
            this.xtraTabPage6});
            // 
            // xtraTabPage1
            // 
            this.xtraTabPage1.Controls.Add(this.layoutControl1);
            this.xtraTabPage1.Name = "xtraTabPage1";
            this.xtraTabPage1.Text = "MS SQL Server";
            // 
            // xtraTabPage2
            // 
            this.xtraTabPage2.Controls.Add(this.layoutControl2);
            this.xtraTabPage2.Name = "xtraTabPage2";
            this.xtraTabPage2.Text = "MS Access";
            // 
            // tpFirebird
            // 
            this.tpFirebird.Controls.Add(this.layoutControl3);
            this.tpFirebird.Name = "tpFirebird";
            this.tpFirebird.Text = "Firebird";
            // 
            // xtraTabPage3
            // 
            this.xtraTabPage3.Controls.Add(this.layoutControl4);
            this.xtraTabPage3.Name = "xtraTabPage3";
            this.xtraTabPage3.Text = "MySQL";
            // 
            // xtraTabPage4
            // 
            this.xtraTabPage4.Controls.Add(this.layoutControl5);
            this.xtraTabPage4.Name = "xtraTabPage4";
            this.xtraTabPage4.Text = "SQLite";
            // 
            // xtraTabPage5
            // 
            this.xtraTabPage5.Controls.Add(this.layoutControl6);
            this.xtraTabPage5.Name = "xtraTabPage5";
            this.xtraTabPage5.Text = "Oracle";
            // 
            // xtraTabPage6
            // 
            this.xtraTabPage6.Controls.Add(this.layoutControl10);
            this.xtraTabPage6.Name = "xtraTabPage6";
            this.xtraTabPage6.Text = "Textový soubor";
            // 
            // layoutControl1
            // 
            this.layoutControl1.Controls.Add(this.teMSSQLServerName);
            this.layoutControl1.Controls.Add(this.teMSSQLDbName);
            this.layoutControl1.Controls.Add(this.ceMSSQLIntegratedSecurity);
            this.layoutControl1.Controls.Add(this.teMSSQLUid);
            this.layoutControl1.Controls.Add(this.teMSSQLPwd);
            this.layoutControl1.Controls.Add(this.pictureBox1);
            this.layoutControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl1.Name = "layoutControl1";
            this.layoutControl1.Root = this.layoutControlGroup1;
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem1,
            this.layoutControlItem2,
            this.layoutControlItem5,
            this.layoutControlItem3,
            this.layoutControlItem4,
            this.emptySpaceItem1,
            this.layoutControlItem22,
            this.emptySpaceItem2});
            this.layoutControlGroup1.Name = "layoutControlGroup1";
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Control = this.teMSSQLServerName;
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Text = "Server:";
            // 
            // teMSSQLServerName
            // 
            this.teMSSQLServerName.Name = "teMSSQLServerName";
            // 
            // layoutControlItem2
            // 
            this.layoutControlItem2.Control = this.teMSSQLDbName;
            this.layoutControlItem2.Name = "layoutControlItem2";
            this.layoutControlItem2.Text = "Databáze:";
            // 
            // teMSSQLDbName
            // 
            this.teMSSQLDbName.Name = "teMSSQLDbName";
            // 
            // layoutControlItem5
            // 
            this.layoutControlItem5.Control = this.ceMSSQLIntegratedSecurity;
            this.layoutControlItem5.Name = "layoutControlItem5";
            this.layoutControlItem5.TextVisible = false;
            // 
            // ceMSSQLIntegratedSecurity
            // 
            this.ceMSSQLIntegratedSecurity.Name = "ceMSSQLIntegratedSecurity";
            this.ceMSSQLIntegratedSecurity.Properties.Caption = "Integrované zabezpečení Windows";
            this.ceMSSQLIntegratedSecurity.CheckedChanged += new System.EventHandler(this.ceMSSQLIntegratedSecurity_CheckedChanged);
            // 
            // layoutControlItem3
            // 
            this.layoutControlItem3.Control = this.teMSSQLUid;
            this.layoutControlItem3.Name = "layoutControlItem3";
            this.layoutControlItem3.Text = "Uživatel:";
            // 
            // teMSSQLUid
            // 
            this.teMSSQLUid.Name = "teMSSQLUid";
            // 
            // layoutControlItem4
            // 
            this.layoutControlItem4.Control = this.teMSSQLPwd;
            this.layoutControlItem4.Name = "layoutControlItem4";
            this.layoutControlItem4.Text = "Heslo:";
            // 
            // teMSSQLPwd
            // 
            this.teMSSQLPwd.Name = "teMSSQLPwd";
            this.teMSSQLPwd.Properties.PasswordChar = '*';
            // 
            // emptySpaceItem1
            // 
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.TextVisible = false;
            // 
            // layoutControlItem22
            // 
            this.layoutControlItem22.Control = this.pictureBox1;
            this.layoutControlItem22.Name = "layoutControlItem22";
            this.layoutControlItem22.TextVisible = false;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(32, 32);
            this.pictureBox1.TabStop = false;
            // 
            // emptySpaceItem2
            // 
            this.emptySpaceItem2.Name = "emptySpaceItem2";
            this.emptySpaceItem2.TextVisible = false;
            // 
            // layoutControl2
            // 
            this.layoutControl2.Controls.Add(this.teAccessDbName);
            this.layoutControl2.Controls.Add(this.teAccessPassword);
            this.layoutControl2.Controls.Add(this.pictureBox2);
            this.layoutControl2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl2.Name = "layoutControl2";
            this.layoutControl2.Root = this.layoutControlGroup2;
            // 
            // layoutControlGroup2
            // 
            this.layoutControlGroup2.GroupBordersVisible = false;
            this.layoutControlGroup2.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem6,
            this.layoutControlItem7,
            this.layoutControlItem23});
            this.layoutControlGroup2.Name = "layoutControlGroup2";
            // 
            // layoutControlItem6
            // 
            this.layoutControlItem6.Control = this.teAccessDbName;
            this.layoutControlItem6.Name = "layoutControlItem6";
            this.layoutControlItem6.Text = "Soubor databáze:";
            // 
            // teAccessDbName
            // 
            this.teAccessDbName.Name = "teAccessDbName";
            // 
            // layoutControlItem7
            // 
            this.layoutControlItem7.Control = this.teAccessPassword;
            this.layoutControlItem7.Name = "layoutControlItem7";
            this.layoutControlItem7.Text = "Heslo:";
            // 
            // teAccessPassword
            // 
            this.teAccessPassword.Name = "teAccessPassword";
            this.teAccessPassword.Properties.PasswordChar = '*';
            // 
            // layoutControlItem23
            // 
            this.layoutControlItem23.Control = this.pictureBox2;
            this.layoutControlItem23.Name = "layoutControlItem23";
            this.layoutControlItem23.TextVisible = false;
            // 
            // pictureBox2
            // 
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(32, 32);
            this.pictureBox2.TabStop = false;
            // 
            // layoutControl3
            // 
            this.layoutControl3.Controls.Add(this.teFirebirdServerName);
            this.layoutControl3.Controls.Add(this.teFirebirdDbName);
            this.layoutControl3.Controls.Add(this.teFirebirdUid);
            this.layoutControl3.Controls.Add(this.teFirebirdPwd);
            this.layoutControl3.Controls.Add(this.teFirebirdCharset);
            this.layoutControl3.Controls.Add(this.pictureBox3);
            this.layoutControl3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl3.Name = "layoutControl3";
            this.layoutControl3.Root = this.layoutControlGroup3;
            // 
            // layoutControlGroup3
            // 
            this.layoutControlGroup3.GroupBordersVisible = false;
            this.layoutControlGroup3.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem8,
            this.layoutControlItem12,
            this.layoutControlItem9,
            this.layoutControlItem10,
            this.layoutControlItem11,
            this.layoutControlItem24});
            this.layoutControlGroup3.Name = "layoutControlGroup3";
            // 
            // layoutControlItem8
            // 
            this.layoutControlItem8.Control = this.teFirebirdServerName;
            this.layoutControlItem8.Name = "layoutControlItem8";
            this.layoutControlItem8.Text = "Server:";
            // 
            // teFirebirdServerName
            // 
            this.teFirebirdServerName.Name = "teFirebirdServerName";
            // 
            // layoutControlItem12
            // 
            this.layoutControlItem12.Control = this.teFirebirdDbName;
            this.layoutControlItem12.Name = "layoutControlItem12";
            this.layoutControlItem12.Text = "Databáze:";
            // 
            // teFirebirdDbName
            // 
            this.teFirebirdDbName.Name = "teFirebirdDbName";
            // 
            // layoutControlItem9
            // 
            this.layoutControlItem9.Control = this.teFirebirdUid;
            this.layoutControlItem9.Name = "layoutControlItem9";
            this.layoutControlItem9.Text = "Uživatel:";
            // 
            // teFirebirdUid
            // 
            this.teFirebirdUid.Name = "teFirebirdUid";
            // 
            // layoutControlItem10
            // 
            this.layoutControlItem10.Control = this.teFirebirdPwd;
            this.layoutControlItem10.Name = "layoutControlItem10";
            this.layoutControlItem10.Text = "Heslo:";
            // 
            // teFirebirdPwd
            // 
            this.teFirebirdPwd.Name = "teFirebirdPwd";
            this.teFirebirdPwd.Properties.PasswordChar = '*';
            // 
            // layoutControlItem11
            // 
            this.layoutControlItem11.Control = this.teFirebirdCharset;
            this.layoutControlItem11.Name = "layoutControlItem11";
            this.layoutControlItem11.Text = "Znaková sada:";
            // 
            // teFirebirdCharset
            // 
            this.teFirebirdCharset.Name = "teFirebirdCharset";
            // 
            // layoutControlItem24
            // 
            this.layoutControlItem24.Control = this.pictureBox3;
            this.layoutControlItem24.Name = "layoutControlItem24";
            this.layoutControlItem24.TextVisible = false;
            // 
            // pictureBox3
            // 
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.Size = new System.Drawing.Size(32, 32);
            this.pictureBox3.TabStop = false;
            // 
            // layoutControl4
            // 
            this.layoutControl4.Controls.Add(this.teMySQLServerName);
            this.layoutControl4.Controls.Add(this.teMySQLDbName);
            this.layoutControl4.Controls.Add(this.teMySQLUid);
            this.layoutControl4.Controls.Add(this.teMySQLPwd);
            this.layoutControl4.Controls.Add(this.pictureBox4);
            this.layoutControl4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl4.Name = "layoutControl4";
            this.layoutControl4.Root = this.layoutControlGroup4;
            // 
            // layoutControlGroup4
            // 
            this.layoutControlGroup4.GroupBordersVisible = false;
            this.layoutControlGroup4.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem13,
            this.layoutControlItem14,
            this.layoutControlItem15,
            this.layoutControlItem17,
            this.layoutControlItem25});
            this.layoutControlGroup4.Name = "layoutControlGroup4";
            // 
            // layoutControlItem13
            // 
            this.layoutControlItem13.Control = this.teMySQLServerName;
            this.layoutControlItem13.Name = "layoutControlItem13";
            this.layoutControlItem13.Text = "Server:";
            // 
            // teMySQLServerName
            // 
            this.teMySQLServerName.Name = "teMySQLServerName";
            // 
            // layoutControlItem14
            // 
            this.layoutControlItem14.Control = this.teMySQLDbName;
            this.layoutControlItem14.Name = "layoutControlItem14";
            this.layoutControlItem14.Text = "Databáze:";
            // 
            // teMySQLDbName
            // 
            this.teMySQLDbName.Name = "teMySQLDbName";
            // 
            // layoutControlItem15
            // 
            this.layoutControlItem15.Control = this.teMySQLUid;
            this.layoutControlItem15.Name = "layoutControlItem15";
            this.layoutControlItem15.Text = "Uživatel:";
            // 
            // teMySQLUid
            // 
            this.teMySQLUid.Name = "teMySQLUid";
            // 
            // layoutControlItem17
            // 
            this.layoutControlItem17.Control = this.teMySQLPwd;
            this.layoutControlItem17.Name = "layoutControlItem17";
            this.layoutControlItem17.Text = "Heslo:";
            // 
            // teMySQLPwd
            // 
            this.teMySQLPwd.Name = "teMySQLPwd";
            this.teMySQLPwd.Properties.PasswordChar = '*';
            // 
            // layoutControlItem25
            // 
            this.layoutControlItem25.Control = this.pictureBox4;
            this.layoutControlItem25.Name = "layoutControlItem25";
            this.layoutControlItem25.TextVisible = false;
            // 
            // pictureBox4
            // 
            this.pictureBox4.Name = "pictureBox4";
            this.pictureBox4.Size = new System.Drawing.Size(32, 32);
            this.pictureBox4.TabStop = false;
            // 
            // layoutControl5
            // 
            this.layoutControl5.Controls.Add(this.teSQLiteDbName);
            this.layoutControl5.Controls.Add(this.teSQLitePwd);
            this.layoutControl5.Controls.Add(this.pictureBox5);
            this.layoutControl5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl5.Name = "layoutControl5";
            this.layoutControl5.Root = this.layoutControlGroup5;
            // 
            // layoutControlGroup5
            // 
            this.layoutControlGroup5.GroupBordersVisible = false;
            this.layoutControlGroup5.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem16,
            this.layoutControlItem18,
            this.layoutControlItem26});
            this.layoutControlGroup5.Name = "layoutControlGroup5";
            // 
            // layoutControlItem16
            // 
            this.layoutControlItem16.Control = this.teSQLiteDbName;
            this.layoutControlItem16.Name = "layoutControlItem16";
            this.layoutControlItem16.Text = "Soubor databáze:";
            // 
            // teSQLiteDbName
            // 
            this.teSQLiteDbName.Name = "teSQLiteDbName";
            // 
            // layoutControlItem18
            // 
            this.layoutControlItem18.Control = this.teSQLitePwd;
            this.layoutControlItem18.Name = "layoutControlItem18";
            this.layoutControlItem18.Text = "Heslo:";
            // 
            // teSQLitePwd
            // 
            this.teSQLitePwd.Name = "teSQLitePwd";
            this.teSQLitePwd.Properties.PasswordChar = '*';
            // 
            // layoutControlItem26
            // 
            this.layoutControlItem26.Control = this.pictureBox5;
            this.layoutControlItem26.Name = "layoutControlItem26";
            this.layoutControlItem26.TextVisible = false;
            // 
            // pictureBox5
            // 
            this.pictureBox5.Name = "pictureBox5";
            this.pictureBox5.Size = new System.Drawing.Size(32, 32);
            this.pictureBox5.TabStop = false;
            // 
            // layoutControl6
            // 
            this.layoutControl6.Controls.Add(this.teOracleServerName);
            this.layoutControl6.Controls.Add(this.teOracleUid);
            this.layoutControl6.Controls.Add(this.teOraclePwd);
            this.layoutControl6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl6.Name = "layoutControl6";
            this.layoutControl6.Root = this.layoutControlGroup6;
            // 
            // layoutControlGroup6
            // 
            this.layoutControlGroup6.GroupBordersVisible = false;
            this.layoutControlGroup6.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem19,
            this.layoutControlItem20,
            this.layoutControlItem21,
            this.layoutControlItem27});
            this.layoutControlGroup6.Name = "layoutControlGroup6";
            // 
            // layoutControlItem19
            // 
            this.layoutControlItem19.Control = this.teOracleServerName;
            this.layoutControlItem19.Name = "layoutControlItem19";
            this.layoutControlItem19.Text = "Server:";
            // 
            // teOracleServerName
            // 
            this.teOracleServerName.Name = "teOracleServerName";
            // 
            // layoutControlItem20
            // 
            this.layoutControlItem20.Control = this.teOracleUid;
            this.layoutControlItem20.Name = "layoutControlItem20";
            this.layoutControlItem20.Text = "Uživatel:";
            // 
            // teOracleUid
            // 
            this.teOracleUid.Name = "teOracleUid";
            // 
            // layoutControlItem21
            // 
            this.layoutControlItem21.Control = this.teOraclePwd;
            this.layoutControlItem21.Name = "layoutControlItem21";
            this.layoutControlItem21.Text = "Heslo:";
            // 
            // teOraclePwd
            // 
            this.teOraclePwd.Name = "teOraclePwd";
            this.teOraclePwd.Properties.PasswordChar = '*';
            // 
            // layoutControlItem27
            // 
            this.layoutControlItem27.Name = "layoutControlItem27";
            this.layoutControlItem27.TextVisible = false;
            // 
            // layoutControl10
            // 
            this.layoutControl10.Controls.Add(this.teExcelNazevSouboru);
            this.layoutControl10.Controls.Add(this.ceExcelPrvniRadek);
            this.layoutControl10.Controls.Add(this.teExcelSeparator);
            this.layoutControl10.Controls.Add(this.ceExcelKodovani);
            this.layoutControl10.Controls.Add(this.pictureBox7);
            this.layoutControl10.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl10.Name = "layoutControl10";
            this.layoutControl10.Root = this.layoutControlGroup10;
            // 
            // layoutControlGroup10
            // 
            this.layoutControlGroup10.GroupBordersVisible = false;
            this.layoutControlGroup10.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem51,
            this.layoutControlItem52,
            this.layoutControlItem53,
            this.layoutControlItem55,
            this.layoutControlItem54});
            this.layoutControlGroup10.Name = "layoutControlGroup10";
            // 
            // layoutControlItem51
            // 
            this.layoutControlItem51.Control = this.teExcelNazevSouboru;
            this.layoutControlItem51.Name = "layoutControlItem51";
            this.layoutControlItem51.Text = "Soubor:";
            // 
            // teExcelNazevSouboru
            // 
            this.teExcelNazevSouboru.Name = "teExcelNazevSouboru";
            // 
            // layoutControlItem52
            // 
            this.layoutControlItem52.Control = this.ceExcelPrvniRadek;
            this.layoutControlItem52.Name = "layoutControlItem52";
            this.layoutControlItem52.TextVisible = false;
            // 
            // ceExcelPrvniRadek
            // 
            this.ceExcelPrvniRadek.Name = "ceExcelPrvniRadek";
            this.ceExcelPrvniRadek.Properties.Caption = "První řádek obsahuje názvy sloupců";
            // 
            // layoutControlItem53
            // 
            this.layoutControlItem53.Control = this.teExcelSeparator;
            this.layoutControlItem53.Name = "layoutControlItem53";
            this.layoutControlItem53.Text = "Oddělovač:";
            // 
            // teExcelSeparator
            // 
            this.teExcelSeparator.Name = "teExcelSeparator";
            this.teExcelSeparator.Text = ";";
            // 
            // layoutControlItem55
            // 
            this.layoutControlItem55.Control = this.ceExcelKodovani;
            this.layoutControlItem55.Name = "layoutControlItem55";
            this.layoutControlItem55.Text = "Kódování:";
            // 
            // ceExcelKodovani
            // 
            this.ceExcelKodovani.Name = "ceExcelKodovani";
            this.ceExcelKodovani.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.ceExcelKodovani.Properties.Items.AddRange(new object[] {
            "windows-1250",
            "utf-8",
            "iso-8859-2",
            "ibm852"});
            this.ceExcelKodovani.SelectedIndex = 0;
            // 
            // layoutControlItem54
            // 
            this.layoutControlItem54.Control = this.pictureBox7;
            this.layoutControlItem54.Name = "layoutControlItem54";
            this.layoutControlItem54.TextVisible = false;
            // 
            // pictureBox7
            // 
            this.pictureBox7.Name = "pictureBox7";
            this.pictureBox7.Size = new System.Drawing.Size(32, 32);
            this.pictureBox7.TabStop = false;
            // 
            // wpSQLProviderSettings
            // 
            this.wpSQLProviderSettings.Controls.Add(this.tcSQLDataSource);
            this.wpSQLProviderSettings.Controls.Add(this.panel1);
            this.wpSQLProviderSettings.DescriptionText = "Vyberte tabulku nebo pohled, nebo zadejte SQL dotaz, ze kterého se budou data načítat.";
            this.wpSQLProviderSettings.Name = "wpSQLProviderSettings";
            this.wpSQLProviderSettings.Size = new System.Drawing.Size(608, 336);
            this.wpSQLProviderSettings.Text = "Zdroj dat v databázi";
            this.wpSQLProviderSettings.PageValidating += new DevExpress.XtraWizard.WizardPageValidatingEventHandler(this.wpSQLProviderSettings_PageValidating);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.cbMSSQLDataSource);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(608, 34);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(3, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(120, 16);
            this.label1.Text = "Načítat data z:";
            // 
            // cbMSSQLDataSource
            // 
            this.cbMSSQLDataSource.Location = new System.Drawing.Point(130, 6);
            this.cbMSSQLDataSource.Name = "cbMSSQLDataSource";
            this.cbMSSQLDataSource.Properties.Items.AddRange(new object[] {
            "Tabulka",
            "Pohled (view)",
            "SQL dotaz"});
            this.cbMSSQLDataSource.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbMSSQLDataSource.Size = new System.Drawing.Size(200, 20);
            this.cbMSSQLDataSource.SelectedIndexChanged += new System.EventHandler(this.cbMSSQLDataSource_SelectedIndexChanged);
            this.cbMSSQLDataSource.SelectedIndex = 0;
            // 
            // tcSQLDataSource
            // 
            this.tcSQLDataSource.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tcSQLDataSource.Name = "tcSQLDataSource";
            this.tcSQLDataSource.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tpMSSQLTable,
            this.tpMSSQLView,
            this.tpMSSQLSQL});
            // 
            // tpMSSQLTable
            // 
            this.tpMSSQLTable.Controls.Add(this.lbMSSQLTables);
            this.tpMSSQLTable.Name = "tpMSSQLTable";
            this.tpMSSQLTable.Text = "Tabulka";
            // 
            // lbMSSQLTables
            // 
            this.lbMSSQLTables.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbMSSQLTables.Name = "lbMSSQLTables";
            // 
            // tpMSSQLView
            // 
            this.tpMSSQLView.Controls.Add(this.lbMSSQLViews);
            this.tpMSSQLView.Name = "tpMSSQLView";
            this.tpMSSQLView.Text = "Pohled";
            // 
            // lbMSSQLViews
            // 
            this.lbMSSQLViews.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbMSSQLViews.Name = "lbMSSQLViews";
            // 
            // tpMSSQLSQL
            // 
            this.tpMSSQLSQL.Controls.Add(this.meMSSQLSQL);
            this.tpMSSQLSQL.Name = "tpMSSQLSQL";
            this.tpMSSQLSQL.Text = "SQL dotaz";
            // 
            // meMSSQLSQL
            // 
            this.meMSSQLSQL.Dock = System.Windows.Forms.DockStyle.Fill;
            this.meMSSQLSQL.Name = "meMSSQLSQL";
            // 
            // wpSQLQuery
            // 
            this.wpSQLQuery.Controls.Add(this.meSQLQuery);
            this.wpSQLQuery.DescriptionText = "Zadejte SQL dotaz, kterým se z databáze načtou subjekty.";
            this.wpSQLQuery.Name = "wpSQLQuery";
            this.wpSQLQuery.Size = new System.Drawing.Size(608, 336);
            this.wpSQLQuery.Text = "SQL dotaz";
            this.wpSQLQuery.PageValidating += new DevExpress.XtraWizard.WizardPageValidatingEventHandler(this.wpSQLQuery_PageValidating);
            // 
            // meSQLQuery
            // 
            this.meSQLQuery.Dock = System.Windows.Forms.DockStyle.Fill;
            this.meSQLQuery.Name = "meSQLQuery";
            // 
            // wpDataPreview
            // 
            this.wpDataPreview.Controls.Add(this.gcData);
            this.wpDataPreview.DescriptionText = "Zkontrolujte načtená data.";
            this.wpDataPreview.Name = "wpDataPreview";
            this.wpDataPreview.Size = new System.Drawing.Size(608, 336);
            this.wpDataPreview.Text = "Náhled dat";
            this.wpDataPreview.PageValidating += new DevExpress.XtraWizard.WizardPageValidatingEventHandler(this.wpDataPreview_PageValidating);
            // 
            // gcData
            // 
            this.gcData.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gcData.MainView = this.gvData;
            this.gcData.Name = "gcData";
            // 
            // gvData
            // 
            this.gvData.GridControl = this.gcData;
            // 
            // wpColumnMapping
            // 
            this.wpColumnMapping.Controls.Add(this.panelControl1);
            this.wpColumnMapping.DescriptionText = "Vyberte, ve kterém sloupci zdroje dat je který údaj subjektu.";
            this.wpColumnMapping.Name = "wpColumnMapping";
            this.wpColumnMapping.Size = new System.Drawing.Size(608, 336);
            this.wpColumnMapping.Text = "Přiřazení sloupců";
            this.wpColumnMapping.PageValidating += new DevExpress.XtraWizard.WizardPageValidatingEventHandler(this.wpColumnMapping_PageValidating);
            // 
            // panelControl1
            // 
            this.panelControl1.Controls.Add(this.layoutControl7);
            this.panelControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelControl1.Name = "panelControl1";
            // 
            // layoutControl7
            // 
            this.layoutControl7.Controls.Add(this.cbID);
            this.layoutControl7.Controls.Add(this.cbIC);
            this.layoutControl7.Controls.Add(this.cbDIC);
            this.layoutControl7.Controls.Add(this.cbRC);
            this.layoutControl7.Controls.Add(this.cbJmeno);
            this.layoutControl7.Controls.Add(this.cbNazev);
            this.layoutControl7.Controls.Add(this.cbDatumNarozeni);
            this.layoutControl7.Controls.Add(this.cbUlice);
            this.layoutControl7.Controls.Add(this.cbCP);
            this.layoutControl7.Controls.Add(this.cbMesto);
            this.layoutControl7.Controls.Add(this.cbPSC);
            this.layoutControl7.Controls.Add(this.cbStat);
            this.layoutControl7.Controls.Add(this.cbKod);
            this.layoutControl7.Controls.Add(this.cbKodOJ);
            this.layoutControl7.Controls.Add(this.cbNazevOJ);
            this.layoutControl7.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl7.Name = "layoutControl7";
            this.layoutControl7.Root = this.layoutControlGroup7;
            // 
            // layoutControlGroup7
            // 
            this.layoutControlGroup7.GroupBordersVisible = false;
            this.layoutControlGroup7.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem28,
            this.layoutControlItem29,
            this.layoutControlItem30,
            this.layoutControlItem31,
            this.layoutControlItem32,
            this.layoutControlItem33,
            this.layoutControlItem34,
            this.layoutControlItem35,
            this.layoutControlItem36,
            this.layoutControlItem37,
            this.layoutControlItem38,
            this.layoutControlItem39,
            this.layoutControlItem48,
            this.layoutControlItem49,
            this.layoutControlItem50});
            this.layoutControlGroup7.Name = "layoutControlGroup7";
            // 
            // layoutControlItem28
            // 
            this.layoutControlItem28.Control = this.cbID;
            this.layoutControlItem28.Name = "layoutControlItem28";
            this.layoutControlItem28.Text = "ID v informačním systému:";
            // 
            // cbID
            // 
            this.cbID.Name = "cbID";
            this.cbID.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbID.EditValueChanged += new System.EventHandler(this.cbID_EditValueChanged);
            // 
            // layoutControlItem29
            // 
            this.layoutControlItem29.Control = this.cbIC;
            this.layoutControlItem29.Name = "layoutControlItem29";
            this.layoutControlItem29.Text = "IČ:";
            // 
            // cbIC
            // 
            this.cbIC.Name = "cbIC";
            this.cbIC.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbIC.EditValueChanged += new System.EventHandler(this.cbID_EditValueChanged);
            // 
            // layoutControlItem30
            // 
            this.layoutControlItem30.Control = this.cbDIC;
            this.layoutControlItem30.Name = "layoutControlItem30";
            this.layoutControlItem30.Text = "DIČ:";
            // 
            // cbDIC
            // 
            this.cbDIC.Name = "cbDIC";
            this.cbDIC.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbDIC.EditValueChanged += new System.EventHandler(this.cbID_EditValueChanged);
            // 
            // layoutControlItem31
            // 
            this.layoutControlItem31.Control = this.cbRC;
            this.layoutControlItem31.Name = "layoutControlItem31";
            this.layoutControlItem31.Text = "Rodné číslo:";
            // 
            // cbRC
            // 
            this.cbRC.Name = "cbRC";
            this.cbRC.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbRC.EditValueChanged += new System.EventHandler(this.cbID_EditValueChanged);
            // 
            // layoutControlItem32
            // 
            this.layoutControlItem32.Control = this.cbJmeno;
            this.layoutControlItem32.Name = "layoutControlItem32";
            this.layoutControlItem32.Text = "Jméno:";
            // 
            // cbJmeno
            // 
            this.cbJmeno.Name = "cbJmeno";
            this.cbJmeno.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbJmeno.EditValueChanged += new System.EventHandler(this.cbID_EditValueChanged);
            // 
            // layoutControlItem33
            // 
            this.layoutControlItem33.Control = this.cbNazev;
            this.layoutControlItem33.Name = "layoutControlItem33";
            this.layoutControlItem33.Text = "Název / příjmení:";
            // 
            // cbNazev
            // 
            this.cbNazev.Name = "cbNazev";
            this.cbNazev.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbNazev.EditValueChanged += new System.EventHandler(this.cbID_EditValueChanged);
            // 
            // layoutControlItem34
            // 
            this.layoutControlItem34.Control = this.cbDatumNarozeni;
            this.layoutControlItem34.Name = "layoutControlItem34";
            this.layoutControlItem34.Text = "Datum narození:";
            // 
            // cbDatumNarozeni
            // 
            this.cbDatumNarozeni.Name = "cbDatumNarozeni";
            this.cbDatumNarozeni.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbDatumNarozeni.EditValueChanged += new System.EventHandler(this.cbID_EditValueChanged);
            // 
            // layoutControlItem35
            // 
            this.layoutControlItem35.Control = this.cbUlice;
            this.layoutControlItem35.Name = "layoutControlItem35";
            this.layoutControlItem35.Text = "Ulice:";
            // 
            // cbUlice
            // 
            this.cbUlice.Name = "cbUlice";
            this.cbUlice.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbUlice.EditValueChanged += new System.EventHandler(this.cbID_EditValueChanged);
            // 
            // layoutControlItem36
            // 
            this.layoutControlItem36.Control = this.cbCP;
            this.layoutControlItem36.Name = "layoutControlItem36";
            this.layoutControlItem36.Text = "Číslo popisné:";
            // 
            // cbCP
            // 
            this.cbCP.Name = "cbCP";
            this.cbCP.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbCP.EditValueChanged += new System.EventHandler(this.cbID_EditValueChanged);
            // 
            // layoutControlItem37
            // 
            this.layoutControlItem37.Control = this.cbMesto;
            this.layoutControlItem37.Name = "layoutControlItem37";
            this.layoutControlItem37.Text = "Město:";
            // 
            // cbMesto
            // 
            this.cbMesto.Name = "cbMesto";
            this.cbMesto.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbMesto.EditValueChanged += new System.EventHandler(this.cbID_EditValueChanged);
            // 
            // layoutControlItem38
            // 
            this.layoutControlItem38.Control = this.cbPSC;
            this.layoutControlItem38.Name = "layoutControlItem38";
            this.layoutControlItem38.Text = "PSČ:";
            // 
            // cbPSC
            // 
            this.cbPSC.Name = "cbPSC";
            this.cbPSC.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbPSC.EditValueChanged += new System.EventHandler(this.cbID_EditValueChanged);
            // 
            // layoutControlItem39
            // 
            this.layoutControlItem39.Control = this.cbStat;
            this.layoutControlItem39.Name = "layoutControlItem39";
            this.layoutControlItem39.Text = "Stát:";
            // 
            // cbStat
            // 
            this.cbStat.Name = "cbStat";
            this.cbStat.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbStat.EditValueChanged += new System.EventHandler(this.cbID_EditValueChanged);
            // 
            // layoutControlItem48
            // 
            this.layoutControlItem48.Control = this.cbKod;
            this.layoutControlItem48.Name = "layoutControlItem48";
            this.layoutControlItem48.Text = "Kód subjektu:";
            // 
            // cbKod
            // 
            this.cbKod.Name = "cbKod";
            this.cbKod.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbKod.EditValueChanged += new System.EventHandler(this.cbID_EditValueChanged);
            // 
            // layoutControlItem49
            // 
            this.layoutControlItem49.Control = this.cbKodOJ;
            this.layoutControlItem49.Name = "layoutControlItem49";
            this.layoutControlItem49.Text = "Kód organizační jednotky:";
            // 
            // cbKodOJ
            // 
            this.cbKodOJ.Name = "cbKodOJ";
            this.cbKodOJ.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbKodOJ.EditValueChanged += new System.EventHandler(this.cbID_EditValueChanged);
            // 
            // layoutControlItem50
            // 
            this.layoutControlItem50.Control = this.cbNazevOJ;
            this.layoutControlItem50.Name = "layoutControlItem50";
            this.layoutControlItem50.Text = "Název organizační jednotky:";
            // 
            // cbNazevOJ
            // 
            this.cbNazevOJ.Name = "cbNazevOJ";
            this.cbNazevOJ.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbNazevOJ.EditValueChanged += new System.EventHandler(this.cbID_EditValueChanged);
            // 
            // wpImportSettings
            // 
            this.wpImportSettings.Controls.Add(this.panelControl2);
            this.wpImportSettings.DescriptionText = "Zvolte, jak naložit se subjekty, které již v databázi IR Monitoru existují.";
            this.wpImportSettings.Name = "wpImportSettings";
            this.wpImportSettings.Size = new System.Drawing.Size(608, 336);
            this.wpImportSettings.Text = "Nastavení importu";
            this.wpImportSettings.PageValidating += new DevExpress.XtraWizard.WizardPageValidatingEventHandler(this.wpImportSettings_PageValidating);
            // 
            // panelControl2
            // 
            this.panelControl2.Controls.Add(this.layoutControl8);
            this.panelControl2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelControl2.Name = "panelControl2";
            // 
            // layoutControl8
            // 
            this.layoutControl8.Controls.Add(this.ceCheckDuplicity);
            this.layoutControl8.Controls.Add(this.ceByID);
            this.layoutControl8.Controls.Add(this.ceByIC);
            this.layoutControl8.Controls.Add(this.ceByRC);
            this.layoutControl8.Controls.Add(this.cbSkipType);
            this.layoutControl8.Controls.Add(this.ceDeleteAllSubjects);
            this.layoutControl8.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl8.Name = "layoutControl8";
            this.layoutControl8.Root = this.layoutControlGroup8;
            // 
            // layoutControlGroup8
            // 
            this.layoutControlGroup8.GroupBordersVisible = false;
            this.layoutControlGroup8.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem40,
            this.layoutControlItem41,
            this.layoutControlItem42,
            this.layoutControlItem43,
            this.layoutControlItem44,
            this.emptySpaceItem3,
            this.layoutControlItem46,
            this.emptySpaceItem5,
            this.emptySpaceItem6});
            this.layoutControlGroup8.Name = "layoutControlGroup8";
            // 
            // layoutControlItem40
            // 
            this.layoutControlItem40.Control = this.ceCheckDuplicity;
            this.layoutControlItem40.Name = "layoutControlItem40";
            this.layoutControlItem40.TextVisible = false;
            // 
            // ceCheckDuplicity
            // 
            this.ceCheckDuplicity.Name = "ceCheckDuplicity";
            this.ceCheckDuplicity.Properties.Caption = "Ověřovat, zda subjekt již v databázi IR Monitoru existuje";
            this.ceCheckDuplicity.CheckedChanged += new System.EventHandler(this.ceCheckDuplicity_CheckedChanged);
            // 
            // layoutControlItem41
            // 
            this.layoutControlItem41.Control = this.ceByID;
            this.layoutControlItem41.Name = "layoutControlItem41";
            this.layoutControlItem41.TextVisible = false;
            // 
            // ceByID
            // 
            this.ceByID.Name = "ceByID";
            this.ceByID.Properties.Caption = "podle identifikátoru informačního systému (ID)";
            this.ceByID.Enabled = false;
            // 
            // layoutControlItem42
            // 
            this.layoutControlItem42.Control = this.ceByIC;
            this.layoutControlItem42.Name = "layoutControlItem42";
            this.layoutControlItem42.TextVisible = false;
            // 
            // ceByIC
            // 
            this.ceByIC.Name = "ceByIC";
            this.ceByIC.Properties.Caption = "podle IČ";
            this.ceByIC.Enabled = false;
            // 
            // layoutControlItem43
            // 
            this.layoutControlItem43.Control = this.ceByRC;
            this.layoutControlItem43.Name = "layoutControlItem43";
            this.layoutControlItem43.TextVisible = false;
            // 
            // ceByRC
            // 
            this.ceByRC.Name = "ceByRC";
            this.ceByRC.Properties.Caption = "podle rodného čísla";
            this.ceByRC.Enabled = false;
            // 
            // layoutControlItem44
            // 
            this.layoutControlItem44.Control = this.cbSkipType;
            this.layoutControlItem44.Name = "layoutControlItem44";
            this.layoutControlItem44.Text = "Existující subjekt:";
            // 
            // cbSkipType
            // 
            this.cbSkipType.Name = "cbSkipType";
            this.cbSkipType.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbSkipType.Properties.Items.AddRange(new object[] {
            "Přeskočit",
            "Aktualizovat"});
            this.cbSkipType.SelectedIndex = 0;
            this.cbSkipType.Enabled = false;
            // 
            // emptySpaceItem3
            // 
            this.emptySpaceItem3.Name = "emptySpaceItem3";
            this.emptySpaceItem3.TextVisible = false;
            // 
            // layoutControlItem46
            // 
            this.layoutControlItem46.Control = this.ceDeleteAllSubjects;
            this.layoutControlItem46.Name = "layoutControlItem46";
            this.layoutControlItem46.TextVisible = false;
            // 
            // ceDeleteAllSubjects
            // 
            this.ceDeleteAllSubjects.Name = "ceDeleteAllSubjects";
            this.ceDeleteAllSubjects.Properties.Caption = "Před importem odstranit všechny subjekty z databáze IR Monitoru";
            // 
            // emptySpaceItem5
            // 
            this.emptySpaceItem5.Name = "emptySpaceItem5";
            this.emptySpaceItem5.TextVisible = false;
            // 
            // emptySpaceItem6
            // 
            this.emptySpaceItem6.Name = "emptySpaceItem6";
            this.emptySpaceItem6.TextVisible = false;
            // 
            // wpName
            // 
            this.wpName.Controls.Add(this.layoutControl9);
            this.wpName.DescriptionText = "Pojmenujte nastavení importu, pod tímto názvem jej vyberete pro expresní import.";
            this.wpName.Name = "wpName";
            this.wpName.Size = new System.Drawing.Size(608, 336);
            this.wpName.Text = "Název importu";
            this.wpName.PageValidating += new DevExpress.XtraWizard.WizardPageValidatingEventHandler(this.wpName_PageValidating);
            // 
            // layoutControl9
            // 
            this.layoutControl9.Controls.Add(this.teNazev);
            this.layoutControl9.Controls.Add(this.memPopis);
            this.layoutControl9.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl9.Name = "layoutControl9";
            this.layoutControl9.Root = this.layoutControlGroup9;
            // 
            // layoutControlGroup9
            // 
            this.layoutControlGroup9.GroupBordersVisible = false;
            this.layoutControlGroup9.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem45,
            this.layoutControlItem47});
            this.layoutControlGroup9.Name = "layoutControlGroup9";
            // 
            // layoutControlItem45
            // 
            this.layoutControlItem45.Control = this.teNazev;
            this.layoutControlItem45.Name = "layoutControlItem45";
            this.layoutControlItem45.Text = "Název:";
            // 
            // teNazev
            // 
            this.teNazev.Name = "teNazev";
            // 
            // layoutControlItem47
            // 
            this.layoutControlItem47.Control = this.memPopis;
            this.layoutControlItem47.Name = "layoutControlItem47";
            this.layoutControlItem47.Text = "Popis:";
            // 
            // memPopis
            // 
            this.memPopis.Name = "memPopis";
            this.memPopis.Size = new System.Drawing.Size(400, 120);
            // 
            // completionWizardPage1
            // 
            this.completionWizardPage1.FinishText = "Nastavení importu je připraveno.";
            this.completionWizardPage1.Name = "completionWizardPage1";
            this.completionWizardPage1.ProceedText = "Nastavení uložíte kliknutím na Dokončit.";
            this.completionWizardPage1.Size = new System.Drawing.Size(608, 398);
            this.completionWizardPage1.Text = "Dokončení nastavení importu";
            // 
            // lblOverlay
            // 
            this.lblOverlay.Controls.Add(this.gcWait);
            this.lblOverlay.Name = "lblOverlay";
            this.lblOverlay.Size = new System.Drawing.Size(608, 336);
            this.lblOverlay.Visible = false;
            this.lblOverlay.Resize += new System.EventHandler(this.lblOverlay_Resize);
            // 
            // gcWait
            // 
            this.gcWait.Controls.Add(this.marqueeProgressBarControl1);
            this.gcWait.Controls.Add(this.lblWaitMessage);
            this.gcWait.Name = "gcWait";
            this.gcWait.Size = new System.Drawing.Size(300, 90);
            this.gcWait.Text = "Prosím čekejte";
            // 
            // lblWaitMessage
            // 
            this.lblWaitMessage.Location = new System.Drawing.Point(12, 30);
            this.lblWaitMessage.Name = "lblWaitMessage";
            // 
            // marqueeProgressBarControl1
            // 
            this.marqueeProgressBarControl1.Location = new System.Drawing.Point(12, 56);
            this.marqueeProgressBarControl1.Name = "marqueeProgressBarControl1";
            this.marqueeProgressBarControl1.Size = new System.Drawing.Size(276, 18);
            // 
            // ImportModuleSettingsForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(640, 480);
            this.Controls.Add(this.lblOverlay);
            this.Controls.Add(this.wizardControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ImportModuleSettingsForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Datový zdroj importu";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ImportModuleSettingsForm_FormClosing);
            this.Resize += new System.EventHandler(this.ImportModuleSettingsForm_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.wizardControl1)).EndInit();
            this.welcomeWizardPage1.ResumeLayout(false);
            this.wpProvider.ResumeLayout(false);
            this.wpProviderSettings.ResumeLayout(false);
            this.wpSQLProviderSettings.ResumeLayout(false);
            this.wpSQLQuery.ResumeLayout(false);
            this.wpDataPreview.ResumeLayout(false);
            this.wpColumnMapping.ResumeLayout(false);
            this.wpImportSettings.ResumeLayout(false);
            this.wpName.ResumeLayout(false);
            this.completionWizardPage1.ResumeLayout(false);
            this.wizardControl1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
