namespace IRMonitor.Module.Win.CustomForms
{
    partial class ImportZeStareVerzeForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ImportZeStareVerzeForm));
            this.wizardControl = new DevExpress.XtraWizard.WizardControl();
            this.welcomeWizardPage1 = new DevExpress.XtraWizard.WelcomeWizardPage();
            this.completionWizardPage1 = new DevExpress.XtraWizard.CompletionWizardPage();
            this.wpImport = new DevExpress.XtraWizard.WizardPage();
            this.progressBarControl = new DevExpress.XtraEditors.ProgressBarControl();
            ((System.ComponentModel.ISupportInitialize)(this.wizardControl)).BeginInit();
            this.wizardControl.SuspendLayout();
            this.wpImport.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.progressBarControl.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // wizardControl
            // 
            this.wizardControl.CancelText = "Zavřít";
            this.wizardControl.Controls.Add(this.welcomeWizardPage1);
            this.wizardControl.Controls.Add(this.completionWizardPage1);
            this.wizardControl.Controls.Add(this.wpImport);
            this.wizardControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.wizardControl.FinishText = "&Dokončit";
            this.wizardControl.Location = new System.Drawing.Point(0, 0);
            this.wizardControl.Name = "wizardControl";
            this.wizardControl.NextText = "&Další >";
            this.wizardControl.Pages.AddRange(new DevExpress.XtraWizard.BaseWizardPage[] {
            this.welcomeWizardPage1,
            this.wpImport,
            this.completionWizardPage1});
            this.wizardControl.PreviousText = "< &Zpět";
            this.wizardControl.Size = new System.Drawing.Size(621, 373);
            this.wizardControl.SelectedPageChanged += new DevExpress.XtraWizard.WizardPageChangedEventHandler(this.wizardControl_SelectedPageChanged);
            // 
            // welcomeWizardPage1
            // 
            this.welcomeWizardPage1.IntroductionText = "Na vašem počítači byla nalezena aplikace ISIR, přejete si provést import subjektů z původní verze do nové aplikace IR Monitor?";
            this.welcomeWizardPage1.Name = "welcomeWizardPage1";
            this.welcomeWizardPage1.ProceedText = "Pokud chcete pokračovat v importu dat z aplikace ISIR, pokračujte tlačítkem Další, v opačném případě průvodce ukončíte tlačítkem Zavřít.";
            this.welcomeWizardPage1.Size = new System.Drawing.Size(404, 240);
            this.welcomeWizardPage1.Text = "Import dat z aplikace ISIR";
            // 
            // completionWizardPage1
            // 
            this.completionWizardPage1.FinishText = "Import subjektů z aplikace ISIR byl úspěšně dokončen.";
            this.completionWizardPage1.Name = "completionWizardPage1";
            this.completionWizardPage1.ProceedText = "Průvodce ukončíte tlačítkem Zavřít";
            this.completionWizardPage1.Size = new System.Drawing.Size(404, 240);
            this.completionWizardPage1.Text = "Import dokončen";
            // 
            // wpImport
            // 
            this.wpImport.AllowBack = false;
            this.wpImport.AllowCancel = false;
            this.wpImport.AllowNext = false;
            this.wpImport.Controls.Add(this.progressBarControl);
            this.wpImport.DescriptionText = "Prosím vyčkejte na dokončení importu subjektů z aplikace ISIR";
            this.wpImport.Name = "wpImport";
            this.wpImport.Padding = new System.Windows.Forms.Padding(50, 70, 50, 0);
            this.wpImport.Size = new System.Drawing.Size(589, 228);
            this.wpImport.Text = "Importují se subjekty";
            // 
            // progressBarControl
            // 
            this.progressBarControl.Dock = System.Windows.Forms.DockStyle.Top;
            this.progressBarControl.Location = new System.Drawing.Point(50, 70);
            this.progressBarControl.Name = "progressBarControl";
            this.progressBarControl.Size = new System.Drawing.Size(489, 18);
            this.progressBarControl.TabIndex = 0;
            // 
            // ImportZeStareVerzeForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(621, 373);
            this.Controls.Add(this.wizardControl);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "ImportZeStareVerzeForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Import dat z aplikace ISIR";
            ((System.ComponentModel.ISupportInitialize)(this.wizardControl)).EndInit();
            this.wizardControl.ResumeLayout(false);
            this.wpImport.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.progressBarControl.Properties)).EndInit();
            this.ResumeLayout(false);
        }

        private DevExpress.XtraWizard.WizardControl wizardControl;
        private DevExpress.XtraWizard.WelcomeWizardPage welcomeWizardPage1;
        private DevExpress.XtraWizard.CompletionWizardPage completionWizardPage1;
        private DevExpress.XtraWizard.WizardPage wpImport;
        private DevExpress.XtraEditors.ProgressBarControl progressBarControl;
    }
}
