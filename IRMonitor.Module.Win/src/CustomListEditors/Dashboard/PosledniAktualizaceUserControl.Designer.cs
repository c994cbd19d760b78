using IRMonitor.Module.Win.CustomControls;

namespace IRMonitor.Module.Win.CustomListEditors.Dashboard {
    partial class PosledniAktualizaceUserControl {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PosledniAktualizaceUserControl));
            this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
            this.panel5 = new System.Windows.Forms.Panel();
            this.lblShowLic = new System.Windows.Forms.LinkLabel();
            this.lblZmenitLicenci = new System.Windows.Forms.LinkLabel();
            this.panel6 = new System.Windows.Forms.Panel();
            this.pnlProgressBackground = new System.Windows.Forms.Panel();
            this.pnlProgress = new System.Windows.Forms.Panel();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.lblPocetPolozek = new DevExpress.XtraEditors.LabelControl();
            this.lblLicPlatnost = new DevExpress.XtraEditors.LabelControl();
            this.lblLicEdice = new DevExpress.XtraEditors.LabelControl();
            this.lblLicVlastnik = new DevExpress.XtraEditors.LabelControl();
            this.lblLic = new IRMonitor.Module.Win.CustomControls.LinkLabelControl();
            this.panel4 = new System.Windows.Forms.Panel();
            this.lblAppVer = new IRMonitor.Module.Win.CustomControls.LinkLabelControl();
            this.panel3 = new System.Windows.Forms.Panel();
            this.lblCheck = new IRMonitor.Module.Win.CustomControls.LinkLabelControl();
            this.panel1 = new System.Windows.Forms.Panel();
            this.lblIRMon = new IRMonitor.Module.Win.CustomControls.LinkLabelControl();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
            this.groupControl1.SuspendLayout();
            this.panel5.SuspendLayout();
            this.panel6.SuspendLayout();
            this.pnlProgressBackground.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // groupControl1
            // 
            this.groupControl1.CaptionImage = ((System.Drawing.Image)(resources.GetObject("groupControl1.CaptionImage")));
            this.groupControl1.Controls.Add(this.panel5);
            this.groupControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupControl1.Location = new System.Drawing.Point(5, 5);
            this.groupControl1.Name = "groupControl1";
            this.groupControl1.Size = new System.Drawing.Size(531, 592);
            this.groupControl1.TabIndex = 9;
            this.groupControl1.Text = "IR Monitor";
            // 
            // panel5
            // 
            this.panel5.AutoScroll = true;
            this.panel5.BackColor = System.Drawing.Color.White;
            this.panel5.Controls.Add(this.lblShowLic);
            this.panel5.Controls.Add(this.lblZmenitLicenci);
            this.panel5.Controls.Add(this.panel6);
            this.panel5.Controls.Add(this.lblPocetPolozek);
            this.panel5.Controls.Add(this.lblLicPlatnost);
            this.panel5.Controls.Add(this.lblLicEdice);
            this.panel5.Controls.Add(this.lblLicVlastnik);
            this.panel5.Controls.Add(this.lblLic);
            this.panel5.Controls.Add(this.panel4);
            this.panel5.Controls.Add(this.lblAppVer);
            this.panel5.Controls.Add(this.panel3);
            this.panel5.Controls.Add(this.lblCheck);
            this.panel5.Controls.Add(this.panel1);
            this.panel5.Controls.Add(this.lblIRMon);
            this.panel5.Controls.Add(this.pictureBox1);
            this.panel5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel5.Location = new System.Drawing.Point(2, 24);
            this.panel5.Name = "panel5";
            this.panel5.Padding = new System.Windows.Forms.Padding(5);
            this.panel5.Size = new System.Drawing.Size(527, 566);
            this.panel5.TabIndex = 1;
            // 
            // lblShowLic
            // 
            this.lblShowLic.AutoSize = true;
            this.lblShowLic.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblShowLic.Location = new System.Drawing.Point(5, 359);
            this.lblShowLic.Name = "lblShowLic";
            this.lblShowLic.Padding = new System.Windows.Forms.Padding(15, 2, 0, 0);
            this.lblShowLic.Size = new System.Drawing.Size(115, 15);
            this.lblShowLic.TabIndex = 14;
            this.lblShowLic.TabStop = true;
            this.lblShowLic.Text = "Ukázat licenční číslo";
            this.lblShowLic.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lblShowLic_LinkClicked);
            // 
            // lblZmenitLicenci
            // 
            this.lblZmenitLicenci.AutoSize = true;
            this.lblZmenitLicenci.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblZmenitLicenci.Location = new System.Drawing.Point(5, 328);
            this.lblZmenitLicenci.Name = "lblZmenitLicenci";
            this.lblZmenitLicenci.Padding = new System.Windows.Forms.Padding(15, 18, 0, 0);
            this.lblZmenitLicenci.Size = new System.Drawing.Size(85, 31);
            this.lblZmenitLicenci.TabIndex = 13;
            this.lblZmenitLicenci.TabStop = true;
            this.lblZmenitLicenci.Text = "Změnit licenci";
            this.lblZmenitLicenci.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lblZmenitLicenci_LinkClicked);
            // 
            // panel6
            // 
            this.panel6.Controls.Add(this.pnlProgressBackground);
            this.panel6.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel6.Location = new System.Drawing.Point(5, 318);
            this.panel6.Name = "panel6";
            this.panel6.Padding = new System.Windows.Forms.Padding(42, 0, 10, 0);
            this.panel6.Size = new System.Drawing.Size(517, 10);
            this.panel6.TabIndex = 16;
            // 
            // pnlProgressBackground
            // 
            this.pnlProgressBackground.BackColor = System.Drawing.Color.Gray;
            this.pnlProgressBackground.Controls.Add(this.pnlProgress);
            this.pnlProgressBackground.Controls.Add(this.pictureBox2);
            this.pnlProgressBackground.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlProgressBackground.Location = new System.Drawing.Point(42, 0);
            this.pnlProgressBackground.Name = "pnlProgressBackground";
            this.pnlProgressBackground.Padding = new System.Windows.Forms.Padding(1);
            this.pnlProgressBackground.Size = new System.Drawing.Size(465, 10);
            this.pnlProgressBackground.TabIndex = 0;
            // 
            // pnlProgress
            // 
            this.pnlProgress.BackColor = System.Drawing.Color.White;
            this.pnlProgress.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlProgress.Location = new System.Drawing.Point(0, 1);
            this.pnlProgress.Name = "pnlProgress";
            this.pnlProgress.Size = new System.Drawing.Size(464, 8);
            this.pnlProgress.TabIndex = 1;
            // 
            // pictureBox2
            // 
            this.pictureBox2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pictureBox2.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox2.Image")));
            this.pictureBox2.Location = new System.Drawing.Point(1, 1);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(463, 8);
            this.pictureBox2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox2.TabIndex = 0;
            this.pictureBox2.TabStop = false;
            this.pictureBox2.SizeChanged += new System.EventHandler(this.pictureBox2_Resize);
            this.pictureBox2.Resize += new System.EventHandler(this.pictureBox2_Resize);
            // 
            // lblPocetPolozek
            // 
            this.lblPocetPolozek.AllowHtmlString = true;
            this.lblPocetPolozek.Appearance.ForeColor = System.Drawing.Color.Black;
            this.lblPocetPolozek.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.lblPocetPolozek.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblPocetPolozek.ImageAlignToText = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
            this.lblPocetPolozek.Location = new System.Drawing.Point(5, 298);
            this.lblPocetPolozek.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.lblPocetPolozek.LookAndFeel.UseDefaultLookAndFeel = false;
            this.lblPocetPolozek.Name = "lblPocetPolozek";
            this.lblPocetPolozek.Padding = new System.Windows.Forms.Padding(15, 5, 0, 2);
            this.lblPocetPolozek.Size = new System.Drawing.Size(517, 20);
            this.lblPocetPolozek.TabIndex = 15;
            this.lblPocetPolozek.Text = " ";
            // 
            // lblLicPlatnost
            // 
            this.lblLicPlatnost.AllowHtmlString = true;
            this.lblLicPlatnost.Appearance.ForeColor = System.Drawing.Color.Black;
            this.lblLicPlatnost.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.lblLicPlatnost.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblLicPlatnost.ImageAlignToText = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
            this.lblLicPlatnost.Location = new System.Drawing.Point(5, 278);
            this.lblLicPlatnost.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.lblLicPlatnost.LookAndFeel.UseDefaultLookAndFeel = false;
            this.lblLicPlatnost.Name = "lblLicPlatnost";
            this.lblLicPlatnost.Padding = new System.Windows.Forms.Padding(15, 5, 0, 2);
            this.lblLicPlatnost.Size = new System.Drawing.Size(517, 20);
            this.lblLicPlatnost.TabIndex = 12;
            this.lblLicPlatnost.Text = " ";
            // 
            // lblLicEdice
            // 
            this.lblLicEdice.AllowHtmlString = true;
            this.lblLicEdice.Appearance.ForeColor = System.Drawing.Color.Black;
            this.lblLicEdice.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.lblLicEdice.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblLicEdice.ImageAlignToText = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
            this.lblLicEdice.Location = new System.Drawing.Point(5, 258);
            this.lblLicEdice.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.lblLicEdice.LookAndFeel.UseDefaultLookAndFeel = false;
            this.lblLicEdice.Name = "lblLicEdice";
            this.lblLicEdice.Padding = new System.Windows.Forms.Padding(15, 5, 0, 2);
            this.lblLicEdice.Size = new System.Drawing.Size(517, 20);
            this.lblLicEdice.TabIndex = 11;
            this.lblLicEdice.Text = " ";
            // 
            // lblLicVlastnik
            // 
            this.lblLicVlastnik.AllowHtmlString = true;
            this.lblLicVlastnik.Appearance.ForeColor = System.Drawing.Color.Black;
            this.lblLicVlastnik.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.lblLicVlastnik.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblLicVlastnik.ImageAlignToText = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
            this.lblLicVlastnik.Location = new System.Drawing.Point(5, 238);
            this.lblLicVlastnik.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.lblLicVlastnik.LookAndFeel.UseDefaultLookAndFeel = false;
            this.lblLicVlastnik.Name = "lblLicVlastnik";
            this.lblLicVlastnik.Padding = new System.Windows.Forms.Padding(15, 5, 0, 2);
            this.lblLicVlastnik.Size = new System.Drawing.Size(517, 20);
            this.lblLicVlastnik.TabIndex = 10;
            this.lblLicVlastnik.Text = " ";
            // 
            // lblLic
            // 
            this.lblLic.AllowHtmlString = true;
            this.lblLic.Appearance.BackColor = System.Drawing.Color.WhiteSmoke;
            this.lblLic.Appearance.BackColor2 = System.Drawing.Color.White;
            this.lblLic.Appearance.ForeColor = System.Drawing.Color.Black;
            this.lblLic.Appearance.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.lblLic.Appearance.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblLic.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.lblLic.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblLic.ImageAlignToText = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
            this.lblLic.Location = new System.Drawing.Point(5, 208);
            this.lblLic.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.lblLic.LookAndFeel.UseDefaultLookAndFeel = false;
            this.lblLic.Name = "lblLic";
            this.lblLic.Padding = new System.Windows.Forms.Padding(0, 20, 0, 10);
            this.lblLic.Size = new System.Drawing.Size(517, 30);
            this.lblLic.TabIndex = 9;
            // 
            // panel4
            // 
            this.panel4.BackColor = System.Drawing.Color.Gainsboro;
            this.panel4.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel4.Location = new System.Drawing.Point(5, 207);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(517, 1);
            this.panel4.TabIndex = 8;
            // 
            // lblAppVer
            // 
            this.lblAppVer.AllowHtmlString = true;
            this.lblAppVer.Appearance.BackColor = System.Drawing.Color.WhiteSmoke;
            this.lblAppVer.Appearance.BackColor2 = System.Drawing.Color.White;
            this.lblAppVer.Appearance.ForeColor = System.Drawing.Color.Black;
            this.lblAppVer.Appearance.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.lblAppVer.Appearance.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblAppVer.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.lblAppVer.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblAppVer.ImageAlignToText = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
            this.lblAppVer.Location = new System.Drawing.Point(5, 167);
            this.lblAppVer.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.lblAppVer.LookAndFeel.UseDefaultLookAndFeel = false;
            this.lblAppVer.Name = "lblAppVer";
            this.lblAppVer.Padding = new System.Windows.Forms.Padding(0, 20, 0, 20);
            this.lblAppVer.Size = new System.Drawing.Size(517, 40);
            this.lblAppVer.TabIndex = 7;
            this.lblAppVer.LinkClicked += new IRMonitor.Module.Win.CustomControls.LinkLabelControl.OnLinkClicked(this.lblAppVer_LinkClicked);
            // 
            // panel3
            // 
            this.panel3.BackColor = System.Drawing.Color.Gainsboro;
            this.panel3.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel3.Location = new System.Drawing.Point(5, 166);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(517, 1);
            this.panel3.TabIndex = 6;
            // 
            // lblCheck
            // 
            this.lblCheck.AllowHtmlString = true;
            this.lblCheck.Appearance.BackColor = System.Drawing.Color.WhiteSmoke;
            this.lblCheck.Appearance.BackColor2 = System.Drawing.Color.White;
            this.lblCheck.Appearance.ForeColor = System.Drawing.Color.Black;
            this.lblCheck.Appearance.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.lblCheck.Appearance.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblCheck.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.lblCheck.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblCheck.ImageAlignToText = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
            this.lblCheck.Location = new System.Drawing.Point(5, 126);
            this.lblCheck.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.lblCheck.LookAndFeel.UseDefaultLookAndFeel = false;
            this.lblCheck.Name = "lblCheck";
            this.lblCheck.Padding = new System.Windows.Forms.Padding(0, 20, 0, 20);
            this.lblCheck.Size = new System.Drawing.Size(517, 40);
            this.lblCheck.TabIndex = 5;
            this.lblCheck.LinkClicked += new IRMonitor.Module.Win.CustomControls.LinkLabelControl.OnLinkClicked(this.lblCheck_LinkClicked);
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.Gainsboro;
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(5, 125);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(517, 1);
            this.panel1.TabIndex = 2;
            // 
            // lblIRMon
            // 
            this.lblIRMon.AllowHtmlString = true;
            this.lblIRMon.Appearance.ForeColor = System.Drawing.Color.Black;
            this.lblIRMon.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.lblIRMon.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.lblIRMon.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblIRMon.Location = new System.Drawing.Point(5, 75);
            this.lblIRMon.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.lblIRMon.LookAndFeel.UseDefaultLookAndFeel = false;
            this.lblIRMon.Name = "lblIRMon";
            this.lblIRMon.Padding = new System.Windows.Forms.Padding(0, 0, 0, 50);
            this.lblIRMon.Size = new System.Drawing.Size(517, 50);
            this.lblIRMon.TabIndex = 1;
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = System.Drawing.Color.White;
            this.pictureBox1.Dock = System.Windows.Forms.DockStyle.Top;
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(5, 5);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(517, 70);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            // 
            // PosledniAktualizaceUserControl
            // 
            this.Appearance.ForeColor = System.Drawing.Color.Black;
            this.Appearance.Options.UseForeColor = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.Controls.Add(this.groupControl1);
            this.Name = "PosledniAktualizaceUserControl";
            this.Padding = new System.Windows.Forms.Padding(5);
            this.Size = new System.Drawing.Size(541, 602);
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
            this.groupControl1.ResumeLayout(false);
            this.panel5.ResumeLayout(false);
            this.panel5.PerformLayout();
            this.panel6.ResumeLayout(false);
            this.pnlProgressBackground.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.GroupControl groupControl1;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.PictureBox pictureBox1;
        private LinkLabelControl lblIRMon;
        private System.Windows.Forms.Panel panel1;
        private LinkLabelControl lblCheck;
        private LinkLabelControl lblAppVer;
        private System.Windows.Forms.Panel panel3;
        private LinkLabelControl lblLic;
        private System.Windows.Forms.Panel panel4;
        private DevExpress.XtraEditors.LabelControl lblLicVlastnik;
        private System.Windows.Forms.LinkLabel lblZmenitLicenci;
        private DevExpress.XtraEditors.LabelControl lblLicPlatnost;
        private DevExpress.XtraEditors.LabelControl lblLicEdice;
        private System.Windows.Forms.LinkLabel lblShowLic;
        private System.Windows.Forms.Panel panel6;
        private System.Windows.Forms.Panel pnlProgressBackground;
        private DevExpress.XtraEditors.LabelControl lblPocetPolozek;
        private System.Windows.Forms.Panel pnlProgress;
        private System.Windows.Forms.PictureBox pictureBox2;
    }
}
