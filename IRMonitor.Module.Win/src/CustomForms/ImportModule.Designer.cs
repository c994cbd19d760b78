namespace IRMonitor.Module.Win.CustomForms
{
    partial class ImportModule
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ImportModule));
            this.pp = new DevExpress.XtraWaitForm.ProgressPanel();
            this.pb = new DevExpress.XtraEditors.ProgressBarControl();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.pb.Properties)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // pp
            // 
            this.pp.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.pp.Appearance.Options.UseBackColor = true;
            this.pp.AppearanceCaption.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.pp.AppearanceCaption.Options.UseFont = true;
            this.pp.AppearanceDescription.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.pp.AppearanceDescription.Options.UseFont = true;
            this.pp.Caption = "Načítání nastavení";
            this.pp.Description = "Prosím čekejte...";
            this.pp.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pp.Location = new System.Drawing.Point(20, 20);
            this.pp.LookAndFeel.UseDefaultLookAndFeel = false;
            this.pp.Name = "pp";
            this.pp.Size = new System.Drawing.Size(380, 64);
            this.pp.TabIndex = 0;
            // 
            // pb
            // 
            this.pb.Dock = System.Windows.Forms.DockStyle.Top;
            this.pb.Location = new System.Drawing.Point(40, 0);
            this.pb.Name = "pb";
            this.pb.Size = new System.Drawing.Size(340, 18);
            this.pb.TabIndex = 1;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btnCancel);
            this.panel1.Controls.Add(this.pb);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(20, 84);
            this.panel1.Name = "panel1";
            this.panel1.Padding = new System.Windows.Forms.Padding(40, 0, 0, 0);
            this.panel1.Size = new System.Drawing.Size(380, 52);
            this.panel1.TabIndex = 2;
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(305, 29);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "Storno";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // ImportModule
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(420, 156);
            this.Controls.Add(this.pp);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ImportModule";
            this.Padding = new System.Windows.Forms.Padding(20);
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Import subjektů z IS";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ImportModule_FormClosing);
            this.Shown += new System.EventHandler(this.ImportModule_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.pb.Properties)).EndInit();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private DevExpress.XtraWaitForm.ProgressPanel pp;
        private DevExpress.XtraEditors.ProgressBarControl pb;
        private System.Windows.Forms.Panel panel1;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
    }
}
